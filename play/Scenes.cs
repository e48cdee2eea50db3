// The scene table: builds scene n (numbers from HashIDs) as the scripts expect it, the engine's part.
// Objects the scripts find by tag carry those tags; prefab fields get templates carrying the game's own
// script; empty art and sound fields get blank placeholders named after the field.
using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using UnityEngine;

public static class Scenes
{
	public static readonly int[] Numbers = Enumerable.Range(0, 19).ToArray();

	public static bool Build(int scene)
	{
		switch (scene)
		{
			case 0: Make("Intro", "Untagged", typeof(XmlIntroScript)); break;
			case 1: Make("StartScreen", Tags.startscreen, typeof(StartScreenScript)); break;
			case 9: Level(); break;
			case 15: HeroLevel(); break;
			default: if (!Screens(scene)) return false; break;
		}
		FillPlaceholders();
		return true;
	}

	// The menu screens and small scenes: 2-8, 10-14, 16-18.
	static bool Screens(int scene)
	{
		switch (scene)
		{
			case 2: Make("Credits", "Untagged", typeof(TitleScreenControlScript)); break;
			case 3: Make("Settings", "Untagged", typeof(SettingsScript)); break;
			case 4: Map(); break;
			case 8: Make("Honours", "Untagged", typeof(HonorsScript)); break;
			case 10: Make("Controls", "Untagged", typeof(ControlsObjectScript)); break;
			case 11: Make("Title", "Untagged", typeof(TitleScreenControlScript)); break;
			case 13: Make("GameMode", "Untagged", typeof(GameModeScript)); break;
			case 14: Make("Awards", "Untagged", typeof(AwardsScript), typeof(AwardsMasterScript)); break;
			case 5: Make("Chief", "Untagged", typeof(ChiefControlScript)); break;
			case 6: Make("Shopping", Tags.shoppingmaster, typeof(ShoppingScript)); break;
			case 7: Make("Loading", "Untagged", typeof(LoadingScreenScript)); break;
			case 12: Make("TopScores", "Untagged", typeof(TopScoreControlScript)); break;
			case 16: Make("Intro", "Untagged", typeof(TestControlScript)); break;
			case 17:
				Make("Ball", "Untagged", typeof(TestBallControlScript));
				GameObject touchy = Make("Touchy", "Untagged", typeof(TouchyScript));
				touchy.GetComponent<TouchyScript>().touchyObject = touchy;
				break;
			case 18:
				GameObject effectCamera = Make("Camera", Tags.maincamera, typeof(Camera), typeof(SepiaToneEffect), typeof(TwirlEffect), typeof(VortexEffect));
				effectCamera.GetComponent<SepiaToneEffect>().shader = new Shader { name = "Sepiatone" };
				effectCamera.GetComponent<TwirlEffect>().shader = new Shader { name = "Twirl" };
				effectCamera.GetComponent<VortexEffect>().shader = new Shader { name = "Vortex" };
				break;
			default: return false;
		}
		return true;
	}

	// Scene 4, the map: the buttons, the area script with its controller's bunker points (native GUI
	// units, clear of the buttons; only the first open at the start) and a pulsing marker on each point,
	// under a camera looking straight down (31.18 px a unit at height 30).
	static void Map()
	{
		Transform camera = Make("Main Camera", Tags.maincamera, typeof(Camera)).transform;
		camera.position = new Vector3(0f, 30f, 0f);
		camera.rotation = Quaternion.Euler(90f, 0f, 0f);
		GameController4Map map = Make("GameController", Tags.gameController, typeof(GameController4Map)).GetComponent<GameController4Map>();
		map.Level1NewBunkerVectors.AddRange(new[] { new Vector2(520f, 600f), new Vector2(960f, 420f), new Vector2(1300f, 560f) });
		map.Level1NewBunkerSelectors.AddRange(new[] { true, false, false });
		Make("MapObject", "Untagged", typeof(MapObjectControl));
		Make("AreaObject", Tags.areamaster, typeof(AreaObjectScript));
		foreach (Vector2 p in map.Level1NewBunkerVectors)
		{
			Transform marker = Make("BunkerSelector", "Untagged", typeof(BunkerSelectorScript)).transform;
			marker.position = new Vector3((p.x - 960f) / 31.18f, 0f, (540f - p.y) / 31.18f);
			marker.localScale = new Vector3(2f, 0.5f, 2f);
		}
	}

	// Scene 9, the level (the aiming game).
	static void Level()
	{
		GameObject controller = Make("GameController", Tags.gameController, typeof(GameControllerMaster), typeof(HashIDs),
			typeof(HonorUnlockScript), typeof(TaskShowingScript), typeof(LevelOverScript), typeof(LevelFailedScript),
			typeof(CivilianLostScript), typeof(TimerUpScript), typeof(EnvironmentControlScript), typeof(VillianBossScriptMaster));
		controller.GetComponent<HonorUnlockScript>().HonorUnlockPopUpObject = Prefab("HonorPopup", typeof(HonorPopupScript));
		EnvironmentControlScript environment = controller.GetComponent<EnvironmentControlScript>();
		environment.environ1 = Prefab("environ1");
		environment.environ2 = Prefab("environ2");
		Zombies(controller);

		GameObject bullet = Prefab("Bullet", typeof(BulletMovement));
		bullet.GetComponent<BulletMovement>().headShotty = Prefab("HeadShot", typeof(HeadyShotDisplay));
		Make("Player", Tags.player, typeof(PlayerControllerNew)).GetComponent<PlayerControllerNew>().oneBullet = bullet;
		Make("HeroLight", "Untagged", typeof(HeroLightScirpt));
		Make("MainCamera", Tags.maincamera, typeof(Camera), typeof(CameraControlScriptNew));
		LevelKeepers();
		// The civilian waits where the level-1 route ends.
		Make("Civilian", Tags.animcivilian, typeof(CivilianScript), typeof(Animator)).transform.position = new Vector3(10, 56, 4);
	}

	// Scene 15, the hero level (the walking game). The hero is made at the origin facing +z, then stands
	// at the level file's start place that the controller draws; props stand around it, the cage at the
	// level files' cage place, the locker at their prop place.
	static void HeroLevel()
	{
		GameObject controller = Make("GameController", Tags.gameController, typeof(GameControllerMaster), typeof(HashIDs),
			typeof(LevelOverScript), typeof(LevelFailedScript), typeof(CivilianLostScript), typeof(TimerUpScript),
			typeof(VillianBossScriptMaster), typeof(VillianBossScriptMasterSpl), typeof(ExtBomb1Master));
		VilControllerScript zombieScript = Zombies(controller);

		// The special enemies and the boss: spawners that turn into enemies near the hero.
		GameObject splSpawner = Prefab("SpecialSpawner", typeof(SControlScriptSpl));
		GameObject bomb = Prefab("Bomb", typeof(BombControlObject));
		bomb.GetComponent<BombControlObject>().bussFire = Prefab("BombFire", typeof(BombFireScript));
		GameObject spl = Prefab("SpecialEnemy", typeof(VilControlScriptSpl), typeof(Animator));
		spl.tag = Tags.villian;
		VilControlScriptSpl splScript = spl.GetComponent<VilControlScriptSpl>();
		splScript.oneVilBullet = Prefab("VillianBullet", typeof(VillBulletMovement));
		splScript.oneVilBullet.GetComponent<VillBulletMovement>().HeroBloodExplosion = Prefab("HeroBlood", typeof(HeroBloodScript));
		splScript.throwBomb = bomb;
		splScript.staticVillian = splSpawner;
		splScript.villianHurtExplosion = zombieScript.villianHurtExplosion;
		splScript.villianDieExplosion = zombieScript.villianDieExplosion;
		splScript.bloodSplatter = zombieScript.bloodSplatter;
		splSpawner.GetComponent<SControlScriptSpl>().animVillian = spl;

		GameObject bossSpawner = Prefab("BossSpawner", typeof(SVillianControlScriptBoss));
		GameObject boss = Prefab("Boss", typeof(VillControlScriptBoss), typeof(Animator));
		boss.tag = Tags.villian;
		VillControlScriptBoss bossScript = boss.GetComponent<VillControlScriptBoss>();
		bossScript.oneVilBullet = splScript.oneVilBullet;
		bossScript.staticVillian = bossSpawner;
		bossScript.villianHurtExplosion = splScript.villianHurtExplosion;
		bossScript.villianDieExplosion = splScript.villianDieExplosion;
		bossScript.bloodSplatter = splScript.bloodSplatter;
		bossScript.dropObject = Prefab("Drop", typeof(VilDropControlScript));
		bossScript.dropObject.GetComponent<VilDropControlScript>().keyObject = Prefab("Key", typeof(KeyCheckScript));
		bossSpawner.GetComponent<SVillianControlScriptBoss>().animFatVillian = boss;
		controller.GetComponent<VillianBossScriptMasterSpl>().staticVillian = splSpawner;
		controller.GetComponent<VillianBossScriptMasterSpl>().staticFatVillian = bossSpawner;

		GameObject extBomb = Prefab("ExtBomb1", typeof(ExtBomb1Script));
		extBomb.tag = Tags.extbomb1;
		controller.GetComponent<ExtBomb1Master>().extBomb1Sample = extBomb;

		// The hero, its gun's muzzle (a child at chest height, a step ahead) and its light.
		GameObject player = Make("Player", Tags.player, typeof(PlayerMovementMaster), typeof(Animator));
		GameObject muzzle = Make("ShotSpawn", "Untagged");
		muzzle.transform.position = new Vector3(0, 3, 1);
		muzzle.transform.parent = player.transform;
		PlayerMovementMaster hero = player.GetComponent<PlayerMovementMaster>();
		hero.shotSpawnTrans = muzzle.transform;
		hero.oneBullet = Prefab("Bullet", typeof(BulletMovement));
		hero.oneBullet.GetComponent<BulletMovement>().headShotty = Prefab("HeadShot", typeof(HeadyShotDisplay));
		hero.gunFireExplosioion = Prefab("GunShine", typeof(GunShineScript));
		Make("HeroLight", "Untagged", typeof(HeroLightScirpt)).transform.position = new Vector3(0, 8, 0);
		Make("MainCamera", Tags.maincamera, typeof(Camera), typeof(CameraControlLevel2)).transform.position = new Vector3(0, 48, 0);

		LevelKeepers();
		Make("Civilian", Tags.animcivilian, typeof(CivilianScript), typeof(Animator)).transform.position = new Vector3(-10, 0, 10);

		// Props.
		Make("Key", "Untagged", typeof(KeyCheckScript)).transform.position = new Vector3(12, 0, 4);
		GameObject cage = Make("Cage", "Untagged", typeof(CageControlScript));
		cage.transform.position = new Vector3(35, 0, 10);
		cage.GetComponent<CageControlScript>().KeyWarningObject = Prefab("KeyWarning", typeof(KeyNotThereWarningScript));
		Make("Locker", "Untagged", typeof(LockerControlScript)).transform.position = new Vector3(-35, 0, -10);
		GameObject missile = Make("Missile", "Untagged", typeof(MissileControlScript));
		missile.transform.position = new Vector3(-35, 0, 20);
		missile.GetComponent<MissileControlScript>().missionFire = Prefab("MissileFire");
		Make("HeldMissile", "Untagged", typeof(MissileHoldingScript)).transform.position = new Vector3(-20, 0, 35);
		GameObject bus = Make("SchoolBus", "Untagged", typeof(BusSchoolScript));
		bus.transform.position = new Vector3(20, 0, -35);
		bus.GetComponent<BusSchoolScript>().bussFire = Prefab("BusFire");
		Make("ShieldBus", "Untagged", typeof(BusShieldingScript)).transform.position = new Vector3(40, 0, -20);
		Make("Truck", "Untagged", typeof(MilitaryTruckScript)).transform.position = new Vector3(-40, 0, -40);
		GameObject tourists = Make("Tourists", "Untagged", typeof(TouristsGroupScript));
		tourists.transform.position = new Vector3(0, 0, 40);
		tourists.GetComponent<TouristsGroupScript>().ThankYouObject = Prefab("ThankYou", typeof(PopupEnterScript));
		GameObject heli = Make("Helicopter", Tags.helimain, typeof(HeliControlScript));
		heli.transform.position = new Vector3(50, 30, 50);
		HeliControlScript heliScript = heli.GetComponent<HeliControlScript>();
		heliScript.originPosition = heli.transform.position;
		heliScript.targetPosition = new Vector3(30, 10, 30);
		heliScript.heliMainProp = Prefab("HeliMainProp", typeof(MainPropellerScript));
		Make("HealthOrb", "Untagged", typeof(HealthOrbScript)).transform.position = new Vector3(-5, 0, -5);
		GameObject balloon = Make("BloodBaloon", Tags.bloodbaloon, typeof(BloodBaloonScript));
		balloon.transform.position = new Vector3(-20, 3, -20);
		GameObject pool = Prefab("BloodPool", typeof(BloodPoolScript));
		pool.GetComponent<BloodPoolScript>().explosionAtBase = Prefab("PoolFire", typeof(Bloody1Script));
		balloon.GetComponent<BloodBaloonScript>().minBloodPool = pool;
	}

	// The zombies (tag AnimMaleZombie, with their blood effects) and the spawner template that
	// VillianBossScriptMaster places for each.
	static VilControllerScript Zombies(GameObject controller)
	{
		GameObject zombie = Prefab("AnimZombie", typeof(VilControllerScript), typeof(Animator), typeof(Renderer));
		zombie.tag = Tags.animmalezombie;
		VilControllerScript zombieScript = zombie.GetComponent<VilControllerScript>();
		zombieScript.bloodSplatter = Prefab("BloodSpot", typeof(BloodSpotScript));
		zombieScript.villianHurtExplosion = Prefab("MiniBlood", typeof(MiniBloodScript));
		zombieScript.villianDieExplosion = Prefab("MajorBlood", typeof(MajorBloodScript));
		GameObject spawner = Prefab("StaticZombie", typeof(SVillianControlScript), typeof(MeshRenderer));
		spawner.GetComponent<SVillianControlScript>().animVillian = zombie;
		controller.GetComponent<VillianBossScriptMaster>().staticVillian = spawner;
		return zombieScript;
	}

	// The level's helpers found by tag: level file, bonuses, timer and high-score check.
	static void LevelKeepers()
	{
		Make("XMLBossy", Tags.xmlbossy, typeof(XmlBossScript));
		Make("BonusBoss", Tags.bonusboss, typeof(BonusControlObject));
		Make("TimerHero", Tags.timerhero, typeof(TimerObjectScript));
		Make("ScoreDetective", Tags.scoredetective, typeof(HighScoreDetectScript));
	}

	// A scene object with the given tag and scripts.
	static GameObject Make(string name, string tag, params Type[] scripts)
	{
		GameObject o = new GameObject(name) { tag = tag };
		foreach (Type t in scripts) o.AddComponent(t);
		return o;
	}

	// A prefab template (outside the scene) with the given scripts.
	static GameObject Prefab(string name, params Type[] scripts)
	{
		GameObject o = Engine.Template(name);
		foreach (Type t in scripts) o.AddComponent(t);
		return o;
	}

	// Each public Texture2D, Texture, AudioClip or Font field left empty, and each empty slot of such an
	// array, gets a blank asset named after the field (and slot).
	static void FillPlaceholders()
	{
		foreach (Component c in Engine.Objects.Concat(Engine.templates).SelectMany(o => o.GetComponentsInChildren<MonoBehaviour>()))
			foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
			{
				Type asset = f.FieldType.IsArray ? f.FieldType.GetElementType() : f.FieldType;
				if (asset != typeof(Texture2D) && asset != typeof(Texture) && asset != typeof(AudioClip) && asset != typeof(Font)) continue;
				if (!f.FieldType.IsArray)
				{
					if ((UnityEngine.Object)f.GetValue(c) == null) f.SetValue(c, Blank(asset, f.Name));
					continue;
				}
				Array slots = (Array)f.GetValue(c);
				if (slots == null) continue;
				for (int i = 0; i < slots.Length; i++)
					if ((UnityEngine.Object)slots.GetValue(i) == null) slots.SetValue(Blank(asset, f.Name + i), i);
			}
	}

	static UnityEngine.Object Blank(Type asset, string name)
	{
		UnityEngine.Object blank = (UnityEngine.Object)Activator.CreateInstance(asset);
		blank.name = name;
		return blank;
	}
}

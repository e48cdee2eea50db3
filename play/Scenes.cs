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
			default: return false;
		}
		return true;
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
		GameObject zombie = Prefab("AnimZombie", typeof(VilControllerScript), typeof(Animator), typeof(Renderer));
		zombie.tag = Tags.animmalezombie;
		VilControllerScript zombieScript = zombie.GetComponent<VilControllerScript>();
		zombieScript.bloodSplatter = Prefab("BloodSpot", typeof(BloodSpotScript));
		zombieScript.villianHurtExplosion = Prefab("MiniBlood", typeof(MiniBloodScript));
		zombieScript.villianDieExplosion = Prefab("MajorBlood", typeof(MajorBloodScript));
		GameObject spawner = Prefab("StaticZombie", typeof(SVillianControlScript), typeof(MeshRenderer));
		spawner.GetComponent<SVillianControlScript>().animVillian = zombie;
		controller.GetComponent<VillianBossScriptMaster>().staticVillian = spawner;

		GameObject bullet = Prefab("Bullet", typeof(BulletMovement));
		bullet.GetComponent<BulletMovement>().headShotty = Prefab("HeadShot", typeof(HeadyShotDisplay));
		Make("Player", Tags.player, typeof(PlayerControllerNew)).GetComponent<PlayerControllerNew>().oneBullet = bullet;
		Make("HeroLight", "Untagged", typeof(HeroLightScirpt));
		Make("MainCamera", Tags.maincamera, typeof(Camera), typeof(CameraControlScriptNew));
		Make("XMLBossy", Tags.xmlbossy, typeof(XmlBossScript));
		Make("BonusBoss", Tags.bonusboss, typeof(BonusControlObject));
		Make("TimerHero", Tags.timerhero, typeof(TimerObjectScript));
		Make("ScoreDetective", Tags.scoredetective, typeof(HighScoreDetectScript));
		// The civilian waits where the level-1 route ends.
		Make("Civilian", Tags.animcivilian, typeof(CivilianScript), typeof(Animator)).transform.position = new Vector3(10, 56, 4);
	}

	// Scene 15, the hero level (the walking game).
	static void HeroLevel()
	{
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

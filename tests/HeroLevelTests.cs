/*
 * Plays scene 15 through counted frames and simulated clicks on the move pad, fire button and gun
 * button. Start fixes the random seed, runs the first-run frame, applies any save changes and then
 * loads the scene, so each test begins from a level-1 save with the same random draws. OneSpawner
 * clears the special enemies so a test decides which one acts and where it stands. WalkTo and
 * ShootDown repeat presses with frame gaps until a distance or destruction condition is met. Many
 * assertions pin exact frame counts, such as present at 50 and gone at 51.
 */
using System;
using System.Linq;
using UnityEngine;
using Xunit;

// Scene 15, the hero level (the walking game), played through clicks and frames.
public class HeroLevelTests
{
	// Move pad, fire button and gun button centres, in screen pixels.
	public const float PadX = 400, PadY = 800, FireX = 1775, FireY = 775, GunX = 1375, GunY = 775;

	// A new save (level 1) with the given changes, a fixed random draw, then scene 15 and its first frames.
	public static PlayerMovementMaster Start(Action save = null)
	{
		// Seeding before the scene exists makes any Random draw the scene makes come out the same
		// on every run.
		UnityEngine.Random.InitState(1);
		Host.Start(0);
		Host.Frames(1);
		// The changes are applied after the first-run frame has written its defaults, so they
		// replace those values before scene 15 reads the save.
		save?.Invoke();
		Engine.LoadScene(15);
		// Two frames let the scene's scripts finish their first updates before the test acts.
		Host.Frames(2);
		return Host.Find<PlayerMovementMaster>();
	}

	public static int Count<T>() where T : class
	{
		// Objects are counted, not components, so an object carrying two T components counts once.
		return Engine.Objects.Count(o => o.GetComponent<T>() != null);
	}

	// A copy of a prefab the scene's scripts hold, placed in the scene.
	public static GameObject Place(GameObject prefab, float x, float z)
	{
		// The cast is needed because this Instantiate overload returns Object. The copy is always
		// placed at height 0.
		return (GameObject)UnityEngine.Object.Instantiate(prefab, new Vector3(x, 0, z), Quaternion.identity);
	}

	// Removes the special enemies and their spawners, then places one spawner at the given point (its pivot).
	public static SControlScriptSpl OneSpawner(float x, float z)
	{
		foreach (GameObject o in Engine.Objects.Where(o => o.GetComponent<SControlScriptSpl>() != null || o.GetComponent<VilControlScriptSpl>() != null))
			UnityEngine.Object.Destroy(o);
		// Unity's Destroy takes effect at the end of the frame, so one frame passes before the new
		// spawner is placed.
		Host.Frames(1);
		// The spawner prefab is taken from the special boss master's staticVillian field.
		SControlScriptSpl spawner = Place(Host.Find<VillianBossScriptMasterSpl>().staticVillian, x, z).GetComponent<SControlScriptSpl>();
		spawner.pivotKeyPoint = spawner.transform.position;
		return spawner;
	}

	// Pad presses (200 from the centre, toward the point) until the hero is within the given distance.
	public static void WalkTo(PlayerMovementMaster hero, float x, float z, float within)
	{
		// WalkTo stops after at most 30 presses of 40 frames each and returns without failing, so
		// callers must assert where the hero ended up.
		for (int i = 0; i < 30; i++)
		{
			Vector3 way = new Vector3(x, 0, z) - hero.transform.position;
			if (way.magnitude <= within) return;
			// A press 200 from the centre falls in the 150–215 ring that walks the hero (see
			// MovePadRings).
			way = way.normalized * 200;
			// Screen y runs opposite to world z. A target straight ahead gives way (0, 0, 200), so
			// the click lands at (400, 600), above the pad centre.
			Host.Click(PadX + way.x, PadY - way.z);
			Host.Frames(40);
		}
	}

	// Pad presses 100 from the centre turn the hero toward the target; fire presses until it is gone.
	public static void ShootDown(PlayerMovementMaster hero, GameObject target)
	{
		// Unity's overloaded equality makes a destroyed target compare equal to null, which ends
		// the loop early.
		for (int i = 0; i < 20 && target != null; i++)
		{
			// A press 100 from the centre lies in the turn-only ring, so the hero faces the target
			// without moving.
			Vector3 way = (target.transform.position - hero.transform.position).normalized * 100;
			Host.Click(PadX + way.x, PadY - way.z);
			Host.Click(FireX, FireY);
			Host.Frames(29);
		}
	}

	public static GameObject Named(string name)
	{
		return Engine.Objects.FirstOrDefault(o => o.name == name);
	}

	public static GameObject ZombiePrefab()
	{
		// The zombie prefab is reached through the ordinary boss master's spawner prefab, not the
		// special one.
		return Host.Find<VillianBossScriptMaster>().staticVillian.GetComponent<SVillianControlScript>().animVillian;
	}

	[Fact]
	public void PadPressWalksTheHeroThereAndTheCameraFollows()
	{
		PlayerMovementMaster hero = Start();
		Host.Click(PadX + 200, PadY);
		Host.Frames(60);
		Vector3 stop = hero.transform.position;
		// A single pad press 200 to the right carries the hero about 3 units along x and no
		// distance on z.
		Assert.InRange(stop.x, 3f, 3.1f);
		Assert.Equal(0f, stop.z, 2);
		// Thirty more frames show the walk has ended rather than slowed down.
		Host.Frames(30);
		Assert.Equal(stop, hero.transform.position);
		Vector3 camera = Host.Find<CameraControlLevel2>().transform.position;
		Assert.Equal(stop.x, camera.x, 3);
		Assert.Equal(stop.z, camera.z, 3);
		// Engine.log records script failures as lines starting with "Exception".
		Assert.Empty(Engine.log.FindAll(l => l.StartsWith("Exception")));
		// Stopped short of the civilian at (-10, 0, 10), the hero keeps facing it.
		WalkTo(hero, -10, 10, 2);
		// The facing is recorded once the hero has stopped short of the civilian.
		Vector3 facing = hero.transform.forward;
		Host.Frames(60);
		Assert.Equal(facing, hero.transform.forward);
	}

	[Fact]
	public void FireButtonShootsStraightAheadKillsAZombieAndReloads()
	{
		PlayerMovementMaster hero = Start();
		// The single special spawner is parked far off so no special enemy interferes with the
		// shots.
		OneSpawner(-60, 60);
		// The zombie stands 8 straight ahead of the hero, who starts at the origin facing +z.
		VilControllerScript zombie = Place(ZombiePrefab(), 0, 8).GetComponent<VilControllerScript>();
		Host.Click(FireX, FireY);
		Host.Frames(1);
		// One frame after the press, the bullet is 3 above and 1 ahead of the hero.
		Assert.Equal(new Vector3(0, 3, 1), Host.Find<BulletMovement>().transform.position);
		Host.Frames(40);
		// One shot does not kill; the second press, after the first shot's 40 frames, does.
		Host.Click(FireX, FireY);
		Host.Frames(40);
		Assert.Equal(VilControllerScript.vilState.Die, zombie.currentState);
		// The dead zombie is removed 101 frames after it enters the Die state.
		Host.Frames(101);
		Assert.True(zombie == null);
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		Assert.Equal(1, controller.NoOfStaticVilliansKilled);
		Assert.Equal(100, controller.Score);
		// Each press follows the last by 31 frames, past gun 1's 30-frame lock, so all four fire.
		// Six shots in all empty the magazine, and the clips it is refilled from leave 18 drawn.
		for (int i = 0; i < 4; i++) { Host.Click(FireX, FireY); Host.Frames(31); }
		Assert.NotNull(Game.Drawn("\"6/6\""));
		Assert.NotNull(Game.Drawn("\"18\""));
		Assert.Empty(Engine.log.FindAll(l => l.StartsWith("Exception")));
		// Rounds left in the magazine fire though no clip is left.
		Start(() => { PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr, 0); PlayerPrefs.SetInt(HashIDs.Gun1LeftBulletsStr, 3); });
		Host.Click(FireX, FireY);
		Host.Frames(1);
		Assert.Equal(1, Count<BulletMovement>());
		Assert.NotNull(Game.Drawn("\"2/6\""));
	}

	[Fact]
	public void GunShineHeroBloodAndPoolFireRemoveThemselves()
	{
		Start();
		Host.Click(FireX, FireY);
		while (Count<GunShineScript>() == 0) Host.Frames(1);
		// The hero-blood prefab is reached through the special enemy's bullet prefab.
		GameObject bullet = Host.Find<VillianBossScriptMasterSpl>().staticVillian.GetComponent<SControlScriptSpl>().animVillian.GetComponent<VilControlScriptSpl>().oneVilBullet;
		Place(bullet.GetComponent<VillBulletMovement>().HeroBloodExplosion, 0, 0);
		Place(Host.Find<BloodBaloonScript>().minBloodPool.GetComponent<BloodPoolScript>().explosionAtBase, 5, 5);
		Host.Frames(50);
		// Both effects are still present after 50 frames and gone on the next one.
		Assert.Equal(new[] { 1, 1 }, new[] { Count<GunShineScript>(), Count<Bloody1Script>() });
		Host.Frames(1);
		Assert.Equal(new[] { 0, 0 }, new[] { Count<GunShineScript>(), Count<Bloody1Script>() });
		// Hero blood lasts exactly 200 frames from its placement.
		Host.Frames(149);
		Assert.Equal(1, Count<HeroBloodScript>());
		Host.Frames(1);
		Assert.Equal(0, Count<HeroBloodScript>());
	}

	[Fact]
	public void SpecialEnemiesThrowABombShootAsTheHeroNearsAndDieShot()
	{
		PlayerMovementMaster hero = Start();
		// The scene opens with ten special spawners and enemies between them.
		Assert.Equal(10, Count<SControlScriptSpl>() + Count<VilControlScriptSpl>());
		OneSpawner(0, 36);
		Host.Frames(1);
		Assert.Equal(1, Count<VilControlScriptSpl>());
		VilControlScriptSpl enemy = Host.Find<VilControlScriptSpl>();
		Assert.Equal(0, Count<BombControlObject>());
		// Each press straight up on the pad walks the hero toward +z, until it is within 25 of the
		// enemy or ten presses have been used.
		for (int i = 0; i < 10 && Vector3.Distance(hero.transform.position, enemy.transform.position) >= 25; i++)
		{
			Host.Click(PadX, PadY - 200);
			Host.Frames(30);
		}
		Host.Frames(60);
		Assert.Contains(Engine.sounds, s => s.StartsWith("bombThrowSound"));
		Assert.Equal(VilControlScriptSpl.vilState.Attack, enemy.currentState);
		Assert.Equal(1, Count<VillBulletMovement>());
		// After 300 frames the enemy's bullets have hit: one hero-blood effect exists and at least
		// 10 health is gone.
		Host.Frames(300);
		Assert.Equal(1, Count<HeroBloodScript>());
		Assert.True(Host.Find<GameControllerMaster>().Health <= 90);
		ShootDown(hero, enemy.gameObject);
		Assert.True(enemy == null);
		Assert.Contains(Engine.sounds, s => s.StartsWith("vilDieAudio"));
		Assert.Equal(1, Host.Find<GameControllerMaster>().NoOfStaticVilliansKilled);
		// One that comes up within 30 of the hero throws its bomb first too.
		OneSpawner(hero.transform.position.x, hero.transform.position.z + 20);
		Host.Frames(3);
		Assert.Equal(1, Count<BombControlObject>());
		Assert.Empty(Engine.log.FindAll(l => l.StartsWith("Exception")));
	}

	[Fact]
	public void EnemiesTakeTheHerosHealthFailedPopupSavesAndOpensTheMap()
	{
		Start();
		// The zombie takes the two shots that follow, so the level ends with a score of 100.
		Place(ZombiePrefab(), 0, 8);
		Host.Click(FireX, FireY);
		Host.Frames(40);
		Host.Click(FireX, FireY);
		// Left standing among the special enemies, the hero loses its health to their bullets and bombs.
		for (int i = 0; i < 3000 && Game.Drawn("levelFailedButton") == null; i++) Host.Frames(1);
		Assert.Contains("levelFailSound volume 0.5", Engine.sounds);
		Host.Frames(201);
		// The map opens on exactly the 202nd frame after the fail sound.
		Assert.False(LevelTests.MapOpened());
		Host.Frames(1);
		Assert.True(LevelTests.MapOpened());
		Assert.Equal(100, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		// Failing the level leaves the saved level at 1.
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Empty(Engine.log.FindAll(l => l.StartsWith("Exception")));
	}

	[Fact]
	public void ThrownBombFliesToTheHeroBurstsAndItsFireHurtsOnce()
	{
		Start();
		// A spawner 32 ahead is inside the 33 throw distance, so a bomb appears within 3 frames.
		OneSpawner(0, 32);
		VilControllerScript zombie = Place(ZombiePrefab(), 9, 0).GetComponent<VilControllerScript>();
		Host.Frames(3);
		BombControlObject bomb = Host.Find<BombControlObject>();
		// The bomb's target is the hero's position at the moment of the throw, which is the
		// origin.
		Assert.Equal(Vector3.zero, bomb.targetPosition);
		Host.Frames(30);
		Assert.InRange(bomb.transform.position.z, 1f, 31f);
		Host.Frames(60);
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		// The burst lands at the hero, within 4, so the fire takes 25 of the 100 health.
		Assert.Equal(75, controller.Health);
		Assert.Equal(1, Count<BombFireScript>());
		// The zombie near the burst is flung out beyond its reach.
		for (int i = 0; i < 100 && zombie.currentState != VilControllerScript.vilState.Die; i++) Host.Frames(1);
		Assert.True(Vector3.Distance(zombie.transform.position, Vector3.zero) > 10);
		Host.Frames(250);
		Assert.Equal(0, Count<BombControlObject>() + Count<BombFireScript>());
		// Health has not changed after 250 more frames, so the fire hurt only once.
		Assert.Equal(75, controller.Health);
	}

	[Fact]
	public void BossComesAfterAllEnemiesAttacksAndShotDownDropsTheKey()
	{
		// Gun 3 fires two bullets per press and locks for 20 frames, so presses below are 21
		// frames apart.
		PlayerMovementMaster hero = Start(() => { PlayerPrefs.SetString(HashIDs.IsGun3BoughtStr, "True"); PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr, 5); });
		OneSpawner(0, 60);
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		// Ten zombies in the line of fire: gun 3's two-bullet presses kill one each, the level's ten kills.
		for (int i = 0; i < controller.TotalNumberOfVillians; i++) Place(ZombiePrefab(), 0, 8);
		for (int i = 0; i < 10; i++)
		{
			Host.Click(FireX, FireY);
			Host.Frames(21);
		}
		// The boss spawner appears within 300 frames of the last kill.
		for (int i = 0; i < 300 && Count<SVillianControlScriptBoss>() == 0; i++) Host.Frames(1);
		Assert.Equal(10, controller.NoOfStaticVilliansKilled);
		SVillianControlScriptBoss spawner = Host.Find<SVillianControlScriptBoss>();
		// Moving both the transform and the pivot brings the boss up 6 in front of the hero.
		spawner.transform.position = spawner.pivotKeyPoint = new Vector3(0, 0, 6);
		Host.Frames(2);
		VillControlScriptBoss boss = Host.Find<VillControlScriptBoss>();
		Host.Frames(60);
		Assert.Equal(VillControlScriptBoss.vilBossState.Attack, boss.currentState);
		ShootDown(hero, boss.gameObject);
		Assert.True(boss == null);
		Assert.Equal(2, Count<KeyCheckScript>());
		Assert.Equal(1, controller.NOOfStaticMainVilliansKilled);
		Assert.Empty(Engine.log.FindAll(l => l.StartsWith("Exception")));
	}

	[Fact]
	public void WalkingToTheKeyThenTheCageRemovesTheCage()
	{
		PlayerMovementMaster hero = Start();
		OneSpawner(-60, 60);
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		Vector3 key = Named("Key").transform.position, cage = Named("Cage").transform.position;
		// The walk stops within 1.5, inside the key's reach of 2.
		WalkTo(hero, key.x, key.z, 1.5f);
		Assert.True(controller.IsKeyCollected);
		Assert.Null(Named("Key"));
		Assert.NotNull(Named("Cage"));
		// The walk stops within 9 of the cage. The extra frame lets the cage react.
		WalkTo(hero, cage.x, cage.z, 9);
		Host.Frames(1);
		Assert.True(controller.IsCageRemovedByKey);
		Assert.Null(Named("Cage"));
		Assert.Contains(Engine.sounds, s => s.StartsWith("cageVanishSound"));
		// No warning appears because the key is already held.
		Assert.Equal(0, Count<KeyNotThereWarningScript>());
	}

	[Fact]
	public void OutsideBombComesAndGoesWhenBlastedABlastedBalloonLeavesABurningPool()
	{
		PlayerMovementMaster hero = Start();
		OneSpawner(-60, 60);
		// The hero's bullets blast the balloon, then the bomb.
		BloodBaloonScript balloon = Host.Find<BloodBaloonScript>();
		// Shooting the balloon leaves a burning pool where it was.
		ShootDown(hero, balloon.gameObject);
		Assert.True(balloon == null);
		VilControllerScript zombie = Place(ZombiePrefab(), -20, -20).GetComponent<VilControllerScript>();
		Host.Frames(1);
		// The pool sits 3 above the point where the zombie was placed, so it marks that zombie
		// burned.
		Assert.Equal(new Vector3(-20, 3, -20), Host.Find<BloodPoolScript>().transform.position);
		Assert.True(zombie.IsVillanBurned);
		// At level 1 the first outside bomb arrives within 701 frames.
		for (int i = 0; i < 701 && Count<ExtBomb1Script>() == 0; i++) Host.Frames(1);
		ExtBomb1Script bomb = Host.Find<ExtBomb1Script>();
		Assert.Equal(1f, bomb.transform.position.y);
		// The bomb comes down at height 1 within 30 of the hero's start point.
		Assert.InRange(Vector3.Distance(bomb.transform.position, new Vector3(0, 1, 0)), 0f, 30f);
		WalkTo(hero, bomb.transform.position.x, bomb.transform.position.z, 10);
		ShootDown(hero, bomb.gameObject);
		Assert.True(bomb == null);
	}

	[Fact]
	public void HelicopterFliesToItsTargetAndHoversTheOrbHeals()
	{
		PlayerMovementMaster hero = Start();
		HeliControlScript heli = Host.Find<HeliControlScript>();
		Transform prop = Host.Find<MainPropellerScript>().transform;
		// Three thrown bombs take 75 of the hero's health.
		for (int i = 0; i < 3; i++)
		{
			OneSpawner(0, 32);
			Host.Frames(93);
		}
		// A last spawner is parked far off so no further enemy acts near the hero.
		OneSpawner(-60, 60);
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		Assert.Equal(25, controller.Health);
		Host.Frames(150);
		Assert.True(heli.IsReachedPickupPoint);
		Assert.Equal(heli.targetPosition, heli.transform.position);
		// The propeller stays at the helicopter's position.
		Assert.InRange(Vector3.Distance(prop.position, heli.transform.position), 0f, 0.01f);

		GameObject orb = Named("HealthOrb");
		// The orb heals 50, taking 25 health to 75.
		WalkTo(hero, orb.transform.position.x, orb.transform.position.z, 0.5f);
		Assert.True(orb == null);
		Assert.Equal(75, controller.Health);
	}
}

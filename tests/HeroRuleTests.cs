using System.Linq;
using UnityEngine;
using Xunit;
using static HeroLevelTests;

// The rules the hero level rests on.
public class HeroRuleTests
{
	// Under 40 from the pad centre zooms the camera out, 40-150 turns only, 150-215 walks, beyond does nothing.
	[Theory]
	[InlineData(39, false, false, true)]
	[InlineData(40, false, true, false)]
	[InlineData(149, false, true, false)]
	[InlineData(150, true, true, false)]
	[InlineData(214, true, true, false)]
	[InlineData(216, false, false, false)]
	public void MovePadRings(int dx, bool walks, bool turns, bool zooms)
	{
		PlayerMovementMaster hero = Start();
		Host.Click(PadX + dx, PadY);
		Host.Frames(20);
		Assert.Equal(walks, hero.transform.position.x > 0.5f);
		Assert.Equal(turns, hero.transform.forward.x > 0.3f);
		Assert.Equal(zooms, Host.Find<CameraControlLevel2>().IsZoomCanStart);
	}

	// The level file's borders (-55..55 on x and z) hold the hero, and reaching one ends the walk.
	[Theory]
	[InlineData(53, 0, 200, 0, 55, 0)]
	[InlineData(-53, 0, -200, 0, -55, 0)]
	[InlineData(0, 53, 0, -200, 0, 55)]
	[InlineData(0, -53, 0, 200, 0, -55)]
	public void BorderStopsTheHero(float x, float z, int dx, int dy, float endX, float endZ)
	{
		PlayerMovementMaster hero = Start();
		hero.transform.position = new Vector3(x, 0, z);
		Host.Click(PadX + dx, PadY + dy);
		Host.Frames(60);
		Assert.Equal(new Vector3(endX, 0, endZ), hero.transform.position);
		Assert.False(hero.GetComponent<Animator>().GetBool(Animator.StringToHash("IsWalking")));
	}

	// A step into the 2.5-wide box around a civilian is refused and the walk stops short of it.
	[Fact]
	public void CivilianBlocksTheWalk()
	{
		PlayerMovementMaster hero = Start();
		hero.transform.position = new Vector3(-10, 0, 6);
		Host.Click(PadX, PadY - 200);
		Host.Frames(60);
		Assert.InRange(hero.transform.position.z, 7.5f, 8.74f);
		Assert.Equal(-10f, hero.transform.position.x, 3);
		Assert.False(hero.GetComponent<Animator>().GetBool(Animator.StringToHash("IsWalking")));
	}

	// The best bought gun with clips is chosen. A press fires 1 (gun 1, 2) or 2 (gun 3) bullets, then
	// the button is locked for 30 (gun 1) or 20 frames: a press on the last locked frame is lost.
	[Theory]
	[InlineData(0, 1, 30)]
	[InlineData(1, 1, 20)]
	[InlineData(2, 2, 20)]
	public void BurstAndLockoutPerGun(int gun, int shots, int lockout)
	{
		Start(() => BuyGun(gun, 5, 0));
		Host.Click(FireX, FireY);
		Host.Frames(lockout - 1);
		Host.Click(FireX, FireY);
		Host.Frames(5);
		Assert.Equal(shots, Count<BulletMovement>());
		Assert.All(Engine.Objects.Select(o => o.GetComponent<BulletMovement>()).Where(b => b != null), b => Assert.Equal(gun, b.GunType));
		Host.Click(FireX, FireY);
		Host.Frames(5);
		Assert.Equal(2 * shots, Count<BulletMovement>());
	}

	static void BuyGun(int gun, int clips, int rounds)
	{
		if (gun == 0) return;
		PlayerPrefs.SetString(gun == 1 ? HashIDs.IsGun2BoughtStr : HashIDs.IsGun3BoughtStr, "True");
		PlayerPrefs.SetInt(gun == 1 ? HashIDs.Gun2ClipsStr : HashIDs.Gun3ClipsStr, clips);
		PlayerPrefs.SetInt(gun == 1 ? HashIDs.Gun2LeftBulletsStr : HashIDs.Gun3LeftBulletsStr, rounds);
	}

	// The gun button goes to the next usable gun (bought, with a clip or rounds left) after the current
	// one, round to gun 1; gun 2 with rounds but no clip is passed over by the first choice only.
	[Theory]
	[InlineData(false, 0, 0, false, 0, 0)]
	[InlineData(true, 5, 0, false, 1, 0)]
	[InlineData(true, 5, 0, true, 2, 0)]
	[InlineData(true, 0, 4, false, 0, 1)]
	public void GunButtonGivesTheNextUsableGun(bool gun2, int clips2, int rounds2, bool gun3, int first, int next)
	{
		Start(() => { if (gun2) BuyGun(1, clips2, rounds2); if (gun3) BuyGun(2, 5, 0); });
		Assert.Equal(first.ToString(), GunShown());
		Host.Click(GunX, GunY);
		Host.Frames(1);
		Assert.Equal(next.ToString(), GunShown());
	}

	static string GunShown()
	{
		return Engine.drawn.Single(r => r.rect.x == 0 && r.rect.y == 460).content.Trim('"');
	}

	// A special enemy's first look at the hero: under 33 it throws first; once the throw is over, under
	// 30 it walks and under 26 it attacks; at 38 it turns back into a spawner and drops a bomb within 30.
	[Theory]
	[InlineData(34, VilControlScriptSpl.vilState.Idle, VilControlScriptSpl.vilState.Idle)]
	[InlineData(32, VilControlScriptSpl.vilState.Throw, VilControlScriptSpl.vilState.Idle)]
	[InlineData(29, VilControlScriptSpl.vilState.Throw, VilControlScriptSpl.vilState.Walk)]
	[InlineData(25, VilControlScriptSpl.vilState.Throw, VilControlScriptSpl.vilState.Attack)]
	public void SpecialEnemyDistanceThresholds(float distance, VilControlScriptSpl.vilState state, VilControlScriptSpl.vilState then)
	{
		Start();
		GameObject enemy = Place(OneSpawner(0, 60).animVillian, 0, distance);
		Host.Frames(2);
		Assert.Equal(state, enemy.GetComponent<VilControlScriptSpl>().currentState);
		Assert.Equal(state == VilControlScriptSpl.vilState.Throw ? 1 : 0, Count<BombControlObject>());
		Host.Frames(50);
		Assert.Equal(then, enemy.GetComponent<VilControlScriptSpl>().currentState);
	}

	[Fact]
	public void SpecialEnemyAt38BecomesASpawnerAndDropsABomb()
	{
		Start();
		GameObject enemy = Place(OneSpawner(0, 60).animVillian, 0, 38);
		Host.Frames(1);
		Assert.True(enemy == null);
		Assert.Equal(2, Count<SControlScriptSpl>());
		BombControlObject bomb = Host.Find<BombControlObject>();
		Assert.InRange(Vector3.Distance(bomb.targetPosition, new Vector3(0, 0, 38)), 0f, 30f);
	}

	// ReduceHealth to 0 kills: 202 frames later the kill counts, 100 is scored and the enemy goes.
	[Fact]
	public void SpecialEnemyReduceHealthKills()
	{
		Start();
		VilControlScriptSpl enemy = Place(OneSpawner(0, 60).animVillian, 0, 34).GetComponent<VilControlScriptSpl>();
		enemy.ReduceHealth(100);
		Host.Frames(201);
		Assert.Equal(VilControlScriptSpl.vilState.Die, enemy.currentState);
		Host.Frames(1);
		Assert.True(enemy == null);
		Assert.Equal(1, Host.Find<GameControllerMaster>().NoOfStaticVilliansKilled);
		Assert.Equal(100, Host.Find<GameControllerMaster>().Score);
	}

	// A bomb bursting at its target scatters zombies under 10 and kills civilians under 5; its fire
	// hurts the hero once, 25 under 4 and 10 under 7.
	[Theory]
	[InlineData(4.5f, 90, true, true)]
	[InlineData(6, 90, true, false)]
	[InlineData(8, 100, true, false)]
	[InlineData(11, 100, false, false)]
	public void BombRanges(float d, int health, bool scattered, bool civilianKilled)
	{
		PlayerMovementMaster hero = Start();
		GameObject bombPrefab = OneSpawner(0, 60).animVillian.GetComponent<VilControlScriptSpl>().throwBomb;
		Vector3 burst = new Vector3(20, 0, -20);
		hero.transform.position = burst + new Vector3(d, 0, 0);
		VilControllerScript zombie = Place(ZombiePrefab(), burst.x - d, burst.z).GetComponent<VilControllerScript>();
		CivilianScript civilian = Host.Find<CivilianScript>();
		civilian.transform.position = burst + new Vector3(0, 0, d);
		Place(bombPrefab, burst.x, burst.z).GetComponent<BombControlObject>().targetPosition = burst;
		Host.Frames(30);
		Assert.Equal(health, Host.Find<GameControllerMaster>().Health);
		Assert.Equal(scattered, zombie.currentState == VilControllerScript.vilState.DisperseStart);
		Assert.Equal(civilianKilled, civilian.currentState == CivilianScript.CivState.Die);
	}

	// Each prop's reach (distances up to it count): the key is taken within 2; the locker (5), missiles
	// (8), buses (4 and 12) and tourists (10, thank-you pop-up) react only once the key is collected;
	// the truck (4) needs no key.
	[Theory]
	[InlineData("Key", 2, false, true, true)]
	[InlineData("Key", 2, false, false, false)]
	[InlineData("Locker", 5, true, true, true)]
	[InlineData("Locker", 5, true, false, false)]
	[InlineData("Locker", 5, false, true, false)]
	[InlineData("Missile", 8, true, true, true)]
	[InlineData("Missile", 8, true, false, false)]
	[InlineData("HeldMissile", 8, true, true, true)]
	[InlineData("HeldMissile", 8, false, true, false)]
	[InlineData("SchoolBus", 4, true, true, true)]
	[InlineData("SchoolBus", 4, true, false, false)]
	[InlineData("ShieldBus", 12, true, true, true)]
	[InlineData("ShieldBus", 12, true, false, false)]
	[InlineData("Tourists", 10, true, true, true)]
	[InlineData("Tourists", 10, false, true, false)]
	[InlineData("Truck", 4, false, true, true)]
	[InlineData("Truck", 4, false, false, false)]
	public void PropReach(string prop, float reach, bool key, bool inside, bool reacts)
	{
		PlayerMovementMaster hero = Start();
		OneSpawner(-60, 60);
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		controller.IsKeyCollected = key;
		hero.transform.position = Named(prop).transform.position + new Vector3(inside ? reach - 0.1f : reach + 0.1f, 0, 0);
		Host.Frames(2);
		bool reacted = prop == "Key" ? controller.IsKeyCollected : prop == "Tourists" ? Count<PopupEnterScript>() == 1 : controller.IsPropWasFound;
		Assert.Equal(reacts, reacted);
	}

	// Without the key the cage puts up one pulsing warning within 10; the warning goes at 15.
	[Fact]
	public void CageWarnsWithoutTheKey()
	{
		PlayerMovementMaster hero = Start();
		OneSpawner(-60, 60);
		Vector3 cage = Named("Cage").transform.position;
		hero.transform.position = cage + new Vector3(10, 0, 0);
		Host.Frames(2);
		KeyNotThereWarningScript warning = Host.Find<KeyNotThereWarningScript>();
		Host.Frames(20);
		Assert.Equal(1, Count<KeyNotThereWarningScript>());
		Assert.InRange(warning.transform.localScale.x, 0.3f, 0.32f);
		Host.Frames(30);
		Assert.InRange(warning.transform.localScale.x, 0.1f, 0.2f);
		hero.transform.position = cage + new Vector3(14.9f, 0, 0);
		Host.Frames(1);
		Assert.True(warning != null);
		hero.transform.position = cage + new Vector3(15, 0, 0);
		Host.Frames(1);
		Assert.True(warning == null);
		Assert.NotNull(Named("Cage"));
	}

	// At time expiry the missile flies off with its fire and goes after 201 frames; the school bus
	// burns and goes after 121, the shielding bus after 21.
	[Fact]
	public void TimeExpiryLaunchesTheMissileAndBurnsTheBus()
	{
		Start();
		OneSpawner(-60, 60);
		GameObject missile = Named("Missile"), bus = Named("SchoolBus"), shield = Named("ShieldBus");
		Host.Find<GameControllerMaster>().IsTimeLimitExpired = true;
		Host.Frames(20);
		Assert.True(shield != null);
		Host.Frames(1);
		Assert.True(shield == null);
		Assert.InRange(Vector3.Distance(bus.transform.position + new Vector3(0, 8, 0), Named("BusFire(Clone)").transform.position), 0f, 0.1f);
		Host.Frames(100);
		Assert.True(bus == null);
		Assert.Null(Named("BusFire(Clone)"));
		Assert.True(missile.transform.position.y > 5);
		Assert.Equal(missile.transform.position, Named("MissileFire(Clone)").transform.position);
		Host.Frames(79);
		Assert.True(missile != null);
		Host.Frames(1);
		Assert.True(missile == null);
		Assert.Null(Named("MissileFire(Clone)"));
	}

	// Outside bombs come one at a time every 701 frames below level 4, 501 below 10, then 301.
	[Theory]
	[InlineData(1, 701)]
	[InlineData(4, 501)]
	[InlineData(9, 501)]
	[InlineData(10, 301)]
	public void OutsideBombGapByLevel(int level, int gap)
	{
		Start(() => PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level));
		OneSpawner(-60, 60);
		Host.Frames(gap - 4);
		Assert.Equal(0, Count<ExtBomb1Script>());
		Host.Frames(1);
		Assert.Equal(1, Count<ExtBomb1Script>());
		Host.Frames(gap);
		Assert.Equal(1, Count<ExtBomb1Script>());
	}

	// An unblasted balloon goes on its 1001st frame and leaves no pool.
	[Fact]
	public void BalloonGoesAfter1001Frames()
	{
		Start();
		OneSpawner(-60, 60);
		BloodBaloonScript balloon = Host.Find<BloodBaloonScript>();
		Host.Frames(997);
		Assert.True(balloon != null);
		Host.Frames(1);
		Assert.True(balloon == null);
		Assert.Contains(Engine.sounds, s => s.StartsWith("vanishSound"));
		Assert.Equal(0, Count<BloodPoolScript>());
	}

	// The pool marks zombies burned when a point 3 above them is under 4 from it.
	[Theory]
	[InlineData(3.8f, true)]
	[InlineData(4.2f, false)]
	public void PoolBurnsZombiesUnder4(float d, bool burned)
	{
		Start();
		OneSpawner(-60, 60);
		BloodBaloonScript balloon = Host.Find<BloodBaloonScript>();
		Vector3 at = balloon.transform.position;
		VilControllerScript zombie = Place(ZombiePrefab(), at.x - d, at.z).GetComponent<VilControllerScript>();
		balloon.IsBloodBaloonBlasted = true;
		Host.Frames(2);
		Assert.Equal(burned, zombie.IsVillanBurned);
	}

	// The orb heals 50 (up to 100) when the hero is under 1 from it.
	[Theory]
	[InlineData(40, 1, 40)]
	[InlineData(80, 0.5f, 100)]
	public void OrbHealsUnder1(int health, float d, int healed)
	{
		PlayerMovementMaster hero = Start();
		GameControllerMaster controller = Host.Find<GameControllerMaster>();
		controller.Health = health;
		hero.transform.position = Named("HealthOrb").transform.position + new Vector3(0, 0, d);
		Host.Frames(1);
		Assert.Equal(healed, controller.Health);
	}
}

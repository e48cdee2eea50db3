/*
 * Checks the level's rules through the helpers imported from LevelTests. The rules cover the timer
 * per level, kill targets and the ten-zombie cap, level advance and the wrap after 30, the time
 * bonus, the high-score table, awards, gun choice and reload, gun and zoom buttons, body hits,
 * bullet range, breathing sway and recoil. Many tests end the level by setting the kill count to
 * the total, then count frames until the result appears. Drawn GUI text is compared with its
 * surrounding quotes.
 */
using System.Linq;
using UnityEngine;
using Xunit;
using static LevelTests;

// The rules the level rests on.
public class LevelRuleTests
{
	[Theory]
	[InlineData(1, null)]
	[InlineData(2, "05:00")]
	[InlineData(11, "11:50")]
	[InlineData(12, null)]
	[InlineData(14, "12:20")]
	public void TimerPerLevel(int level, string shown)
	{
		Level(level);
		Host.Frames(1);
		// No text is drawn at the timer box on levels without a timer, such as 1 and 12 here.
		Assert.Equal(shown == null ? null : "\"" + shown + "\"", Box(915, 100));
	}

	[Theory]
	[InlineData(30, 68)]
	public void KillTargetSpawnersAndAtMostTenZombies(int level, int target)
	{
		GameControllerMaster gc = Level(level);
		Host.Frames(320);
		Assert.Equal(target, gc.TotalNumberOfVillians);
		Assert.Equal(target, Host.Find<VillianBossScriptMaster>().myStaticVillians.Count);
		// At level 30 the target is 68, so the live zombies are capped at min(68, 10) = 10.
		Assert.Equal(System.Math.Min(target, 10), GameObject.FindGameObjectsWithTag(Tags.animmalezombie).Length);
	}

	[Theory]
	[InlineData(29, 30, 4)]
	[InlineData(30, 1, 1)]
	public void LevelAdvancesAndWrapsAfter30(int level, int next, int scene)
	{
		GameControllerMaster gc = Level(level);
		Host.Frames(1);
		// Setting the kill count to the total completes the level without any shooting.
		gc.NoOfStaticVilliansKilled = gc.TotalNumberOfVillians;
		Host.Frames(401);
		// The next level is saved by frame 401 and the scene loads one frame later. Level 30 wraps
		// to level 1 and scene 1, while level 29 goes to level 30 and scene 4.
		Assert.Equal(next, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Host.Frames(1);
		Assert.Contains(scene, Engine.loads);
	}

	// The bonus is the last two digits of the whole seconds left, times 100.
	[Theory]
	[InlineData(1, 0)]
	[InlineData(2, 9900)]
	public void TimeBonusDigits(int level, int bonus)
	{
		GameControllerMaster gc = Level(level);
		Host.Frames(2);
		gc.NoOfStaticVilliansKilled = gc.TotalNumberOfVillians;
		Host.Frames(1);
		// Level 2 starts at 05:00; with 299 whole seconds left, the last two digits, 99, give
		// 9900. Level 1 has no timer, so it gets no bonus and no bonus button.
		Assert.Equal(bonus > 0, Game.Drawn("timeBonusButton") != null);
		Host.Frames(100);
		Assert.Equal(bonus, gc.Score);
	}

	// The default table is 100000, 70000, 50000, 30000, 20000; a name goes into the first slot beaten,
	// the lower entries one down.
	[Theory]
	[InlineData(60000, 3)]
	[InlineData(20000, 0)]
	public void HighScoreSlot(int score, int slot)
	{
		GameControllerMaster gc = Level();
		gc.Score = score;
		Host.Frames(1);
		gc.NoOfStaticVilliansKilled = gc.TotalNumberOfVillians;
		Host.Frames(1);
		// The name entry shows only when the score beats a slot. A score of 20000 only ties the
		// fifth entry, so nothing is written.
		if (Game.Drawn("enterNameTex") != null)
		{
			Host.Click(960, 600);
			TouchScreenKeyboard.current.Close("Ann");
			Host.Frames(1);
		}
		string[] names = { "Skyler", "Warrior43", "Ocean16", "Soapy", "Wendy" };
		for (int i = 1; i <= 5; i++)
			Assert.Equal(i == slot ? "Ann" : names[slot > 0 && i > slot ? i - 2 : i - 1], PlayerPrefs.GetString("TopScorerName" + i));
		if (slot > 0) Assert.Equal(score, PlayerPrefs.GetInt("TopScore" + slot));
	}

	[Theory]
	[InlineData(11, 0, "1 3")]
	[InlineData(1, 99, "")]
	[InlineData(1, 100, "2")]
	public void AwardConditions(int level, int kills, string unlocked)
	{
		GameControllerMaster gc = Level(level);
		gc.TotalZombiesKilled = kills;
		Host.Frames(30);
		// The award keys 1 to 12 are read back, and each unlocked award must play one pop-up
		// sound.
		Assert.Equal(unlocked, string.Join(" ", Enumerable.Range(1, 12).Where(n => PlayerPrefs.GetString("IsAward" + n + "UnlockedStr") == "True")));
		Assert.Equal(unlocked.Split(' ', System.StringSplitOptions.RemoveEmptyEntries).Length, Engine.sounds.Count(s => s.StartsWith("popUpSound")));
	}

	// Guns 3, 2, 1 (indexes 2, 1, 0): the best bought one with a spare clip; an empty magazine is
	// refilled from a clip.
	[Theory]
	[InlineData(false, 0, false, 0, 0, "4/4", 19)]
	[InlineData(false, 0, false, 0, 3, "3/4", 20)]
	[InlineData(true, 5, false, 0, 0, "10/10", 4)]
	[InlineData(true, 0, true, 2, 0, "8/8", 1)]
	public void GunChoiceAndReload(bool gun3, int clips3, bool gun2, int clips2, int rounds1, string shown, int clips)
	{
		Level(1, () =>
		{
			PlayerPrefs.SetString(HashIDs.IsGun3BoughtStr, gun3.ToString());
			PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr, clips3);
			PlayerPrefs.SetString(HashIDs.IsGun2BoughtStr, gun2.ToString());
			PlayerPrefs.SetInt(HashIDs.Gun2ClipsStr, clips2);
			PlayerPrefs.SetInt(HashIDs.Gun1LeftBulletsStr, rounds1);
		});
		Host.Frames(1);
		// For example, bought gun 3 with 5 clips and an empty magazine is refilled to 10/10,
		// leaving 4 clips.
		Assert.Equal("\"" + shown + "\"", Box(1630, 610));
		Assert.Equal("\"" + clips + "\"", Box(1510, 610));
	}

	[Fact]
	public void GunButtonTakesTheNextUsableGunAndAnEmptyOneWithoutClipsGivesWay()
	{
		Level(1, () =>
		{
			PlayerPrefs.SetString(HashIDs.IsGun2BoughtStr, "True");
			PlayerPrefs.SetInt(HashIDs.Gun2LeftBulletsStr, 2);
		});
		Host.Frames(25);
		// Zoom presses are 25 frames apart. Changing gun resets the zoom to 1, and after that the
		// zoom cycles 2, 3, 4 and back to 1.
		Host.Click(150, 840);
		Assert.Equal(2, Cam.ZoomValue);
		Host.Click(1578, 614);
		Host.Frames(1);
		Assert.Equal(1, Host.Find<PlayerControllerNew>().currentGunNumber);
		Assert.Equal(1, Cam.ZoomValue);
		Assert.Equal("\"2/8\"", Box(1630, 610));
		foreach (int zoom in new[] { 2, 3, 4, 1 })
		{
			Host.Frames(25);
			Host.Click(150, 840);
			Assert.Equal(zoom, Cam.ZoomValue);
		}
		// Two shots use gun 2's only two rounds. With no clips it gives way to gun 1, which shows
		// 4/4.
		Fire();
		Fire();
		Assert.Equal(0, Host.Find<PlayerControllerNew>().currentGunNumber);
		Assert.Equal("\"4/4\"", Box(1630, 610));
	}

	[Fact]
	public void BodyHitTakesTwo()
	{
		Level();
		VilControllerScript zombie = Zombies(1)[0];
		Host.Frames(60);
		// Placing the zombie 2.5 below the shot's point at 12 gives a body hit, not a headshot.
		zombie.transform.position = OnShot(12) - new Vector3(0, 2.5f, 0);
		Fire();
		Assert.NotEqual(VilControllerScript.vilState.Die, zombie.currentState);
		Assert.Equal(0, Host.Find<BonusControlObject>().NoOfHeadShots);
		Fire();
		Assert.Equal(VilControllerScript.vilState.Die, zombie.currentState);
	}

	// Level 1 has building 1's columns just before z 0, levels 2 and 3 a block beyond; over the
	// buildings a bullet goes on until 180 from its start.
	[Theory]
	[InlineData(1, 40, -2.7f, -1)]
	[InlineData(2, 40, 15.8f, 17.5f)]
	[InlineData(3, 40, 13.3f, 15)]
	[InlineData(1, 80, 75, 85)]
	public void WallsStopBulletsAndFarOnesGo(int level, float lookY, float fromZ, float toZ)
	{
		Level(level);
		Aim(0, lookY);
		Host.Frames(300);
		Host.Click(1600, 850);
		Host.Frames(1);
		Vector3 last = Vector3.zero;
		// The loop follows the bullet for up to 200 frames and keeps its last position before the
		// bullet is removed.
		for (int i = 0; i < 200 && Count("Bullet(Clone)") > 0; i++)
		{
			last = Engine.Objects.First(o => o.name == "Bullet(Clone)").transform.position;
			Host.Frames(1);
		}
		Assert.InRange(last.z, fromZ, toZ);
	}

	[Theory]
	[InlineData(false, false)]
	[InlineData(true, false)]
	[InlineData(false, true)]
	public void StillAimSwaysOnlyWithBreathingAndFiringKicksOnlyWithRecoil(bool breathing, bool recoil)
	{
		Level(1, () =>
		{
			PlayerPrefs.SetString(HashIDs.IsBreathingEnabledStr, breathing.ToString());
			PlayerPrefs.SetString(HashIDs.IsRecoilEnabledStr, recoil.ToString());
		});
		float sway = 0;
		for (int i = 0; i < 200; i++)
		{
			Host.Frames(1);
			// Sway is the largest distance of the look height from 40 over 200 still frames.
			// Breathing keeps it between 0.5 and 1.6.
			sway = System.Math.Max(sway, Mathf.Abs(Cam.cameraLookOut.y - 40));
		}
		Assert.Equal(breathing, sway > 0.5f && sway <= 1.6f);
		Host.Click(1600, 850);
		Host.Frames(20);
		// Twenty frames after a shot, recoil leaves the look x below 0.
		Assert.Equal(recoil, Cam.cameraLookOut.x < 0);
	}
}

/*
 * Drives the aiming level through the Host and Engine test helpers. Each test starts the level
 * with Level, which seeds the random generator and writes saved values before the scene loads,
 * then steps frames and clicks while reading the controller, the camera's look point, drawn HUD
 * boxes, spawned clones, sounds and saved preferences. Aim, Fire, Zombies and OnShot build the
 * shots: Zombies freezes spawned zombies in place, OnShot predicts where a bullet will be, and a
 * zombie placed a fixed depth below that point is hit by a bullet fired on that frame. Level
 * clears the scene-load record, so MapOpened sees only loads made after the level began.
 */
using System.Linq;
using UnityEngine;
using Xunit;

// The level (scene 9, the aiming game), played from the scene table.
public class LevelTests
{
	// A new save's first run, then the level at the given saved level number (and other saved values).
	internal static GameControllerMaster Level(int level = 1, System.Action save = null)
	{
		Host.Start(0);
		// Seeding before the scene loads fixes the spawn and start-place draws, so every run of a
		// test sees the same zombies and start place.
		Random.InitState(1);
		Host.Frames(1);
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level);
		// save runs after the level number is written, so it can overwrite that number or any
		// other preference, or reseed the generator, before the load reads them.
		save?.Invoke();
		Engine.LoadScene(HashIDs.FirstLevelSceneNumber);
		// Clearing the load record here means MapOpened reports only scenes opened after this
		// level loaded.
		Engine.loads.Clear();
		return Host.Find<GameControllerMaster>();
	}

	/// <summary>
	/// Looked up on each use, so it follows whichever level Level last loaded.
	/// </summary>
	internal static CameraControlScriptNew Cam { get { return Host.Find<CameraControlScriptNew>(); } }

	// Clicks away from the buttons until the look point is at (x, y): each click moves it by its offset
	// from the screen centre / 200.
	internal static void Aim(float x, float y)
	{
		// Each pass re-reads the look point and clicks at the centre offset by the remaining
		// distance times 200, clamped to the screen half-size, with dy subtracted because screen y
		// grows downward. Example: from look y 0 to target 6.5, dy is 1300, clamped to 540, giving
		// a click at (960, 0); later passes close the rest. The loop stops within a 1-pixel
		// offset, or after 100 clicks whether or not it got there.
		for (int i = 0; i < 100; i++)
		{
			Vector3 look = Cam.cameraLookOut;
			float dx = Mathf.Clamp((x - look.x) * 200, -380, 380), dy = Mathf.Clamp((y - look.y) * 200, -540, 540);
			if (Mathf.Abs(dx) < 1 && Mathf.Abs(dy) < 1) return;
			Host.Click(960 + dx, 540 - dy);
		}
	}

	// The fire button; a press is taken again after gun 1's 31 frames.
	internal static void Fire()
	{
		// Tests that must check state during the 31 frames click this same point directly instead.
		Host.Click(1600, 850);
		Host.Frames(31);
	}

	// The first n zombies released, held still.
	internal static VilControllerScript[] Zombies(int n)
	{
		while (GameObject.FindGameObjectsWithTag(Tags.animmalezombie).Length < n) Host.Frames(1);
		// The wait above has no frame limit. The first n are taken in the order the tag search
		// returns them, and zeroing WalkSpeed keeps each one wherever a test then places it.
		VilControllerScript[] zombies = GameObject.FindGameObjectsWithTag(Tags.animmalezombie).Take(n).Select(o => o.GetComponent<VilControllerScript>()).ToArray();
		foreach (VilControllerScript z in zombies) z.WalkSpeed = 0;
		return zombies;
	}

	// Where a bullet fired now is after its three fast frames and `frames` more (1/60 of the way each).
	internal static Vector3 OnShot(int frames)
	{
		Vector3 cam = Cam.transform.position;
		// The bullet covers half the camera-to-look-point line in its fast frames and 1/60 more
		// each frame after. For frames 12 the factor is 0.5 + 0.2 = 0.7. Tests place a zombie 5
		// below that point for a head shot, or 2.5 below for a lesser hit.
		return cam + (Cam.cameraLookOut - cam) * (0.5f + frames / 60f);
	}

	internal static int Count(string name) { return Engine.Objects.Count(o => o.name == name); }
	internal static bool MapOpened() { return Engine.loads.Contains(HashIDs.MapLevelSceneNumber); }
	/// <summary>
	/// Matches the exact rect corner and returns null when nothing is drawn there this frame; the
	/// content keeps its quote marks, so expected values include them.
	/// </summary>
	internal static string Box(float x, float y) { return Engine.drawn.FirstOrDefault(r => r.kind == "Box" && r.rect.x == x && r.rect.y == y)?.content; }

	[Fact]
	public void LevelStartReadsTheLevelFileThenSetsTargetTimerWallsAndHud()
	{
		GameControllerMaster gc = Level(3);
		// One frame lets the level data load; the controller's villain count matches the file's
		// enemy count of 14.
		Host.Frames(1);
		XmlBossScript levelData = Host.Find<XmlBossScript>();
		Assert.Equal(14, levelData.NoOfEnemiesPresent);
		Assert.Equal(new[] { -55f, 55f, -55f, 55f }, new[] { levelData.PlayerPosMinX, levelData.PlayerPosMaxX, levelData.PlayerPosMinY, levelData.PlayerPosMaxY });
		Assert.Equal(new[] { true, false, false, true }, levelData.lstSingleBirthFlags);
		Assert.Equal(new Vector3(44, 0, 44), levelData.lstLevelBlockVectors[1]);
		Assert.Equal(new Vector3(35, 0, 10), levelData.GameCageLocation);
		Assert.True(gc.IsFirstInfoGotLoaded);
		Assert.Equal(14, gc.TotalNumberOfVillians);
		Assert.False(gc.IsTimerPresentForThisLevel);
		Assert.Equal(2, gc.lstBuilding3Bounds.Count);
		// For this level the HUD boxes at x 340 read 0 and 3, and nothing at all is logged during
		// start.
		Assert.Equal("\"0\"", Box(340, 140));
		Assert.Equal("\"3\"", Box(340, 220));
		Assert.Empty(Engine.log);
		// The player stands at the start place the level file gives and this draw picks, its second.
		Level(3, () => Random.InitState(3));
		// Reseeding inside save replaces the seed of 1 that Level sets, which changes which of the
		// file's start places is drawn.
		Host.Frames(1);
		Assert.Equal(new Vector3(0, 0, -10), Host.Find<PlayerControllerNew>().transform.position);
	}

	[Fact]
	public void ClicksMoveTheClampedAimWhileZoomAndSensitivityCycle()
	{
		Level(1, () => PlayerPrefs.SetString(HashIDs.IsBreathingEnabledStr, "True"));
		// A click at the bottom centre has no x offset and the largest downward one, which moves
		// the look point to y 37.3 with x still 0.
		Host.Click(960, 1080);
		Assert.Equal(new Vector3(0, 37.3f, 0), Cam.cameraLookOut);
		// Thirty clicks toward the top right push past the aim limits, which clamp the look point
		// at x 50 and y 80.
		for (int i = 0; i < 30; i++) Host.Click(1340, 0);
		Assert.Equal(new Vector3(50, 80, 0), Cam.cameraLookOut);
		// The click at (150, 510) changes sensitivity; its mark is drawn at x 192 on the next
		// frame.
		Host.Click(150, 510);
		Host.Frames(1);
		Assert.Equal(192, Game.Drawn("sensitiveMarkTex").rect.x);
		foreach (int zoom in new[] { 2, 3, 1 })
		{
			// Each zoom press follows a 25-frame wait, and three presses cycle ZoomValue through
			// 2, 3 and back to 1.
			Host.Frames(25);
			Host.Click(150, 840);
			Assert.Equal(zoom, Cam.ZoomValue);
		}
		// With breathing on, an aim held still sways about where it was held, and goes on swaying.
		Aim(0, 40);
		// After 350 still frames the look point still changes from one frame to the next, and 250
		// frames later it stays within 1.6 of the held y of 40.
		Host.Frames(350);
		float y = Cam.cameraLookOut.y;
		Host.Frames(1);
		Assert.NotEqual(y, Cam.cameraLookOut.y);
		Host.Frames(250);
		Assert.InRange(Cam.cameraLookOut.y, 38.4f, 41.6f);
	}

	[Fact]
	public void FireButtonShootsOneBulletAndAnEmptyMagazineReloadsFromAClip()
	{
		Level();
		// Thirty frames pass before the first press; the box at (1630, 610) goes from 4/4 to 3/4
		// after one shot.
		Host.Frames(30);
		Assert.Equal("\"4/4\"", Box(1630, 610));
		Host.Click(1600, 850);
		Host.Frames(1);
		Assert.Equal(1, Count("Bullet(Clone)"));
		Assert.Equal("\"3/4\"", Box(1630, 610));
		Host.Frames(30);
		// Three more shots empty the magazine, which refills to 4/4 and uses one clip, 19 to 18
		// (the pause test saves 19 clips after a single shot). Each of the four shots plays a
		// gunAudio1 sound.
		for (int i = 0; i < 3; i++) Fire();
		Assert.Equal("\"4/4\"", Box(1630, 610));
		Assert.Equal("\"18\"", Box(1510, 610));
		Assert.Equal(4, Engine.sounds.Count(s => s.StartsWith("gunAudio1")));
		// Rounds left in the magazine fire though no clip is left.
		Level(1, () => { PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr, 0); PlayerPrefs.SetInt(HashIDs.Gun1LeftBulletsStr, 3); });
		// With zero clips and three rounds saved, one press still fires a bullet and leaves 2/4.
		Host.Frames(30);
		Host.Click(1600, 850);
		Host.Frames(1);
		Assert.Equal(1, Count("Bullet(Clone)"));
		Assert.Equal("\"2/4\"", Box(1630, 610));
	}

	[Fact]
	public void HeadShotKillsShowsTheBannerAndCountsForTheBonus()
	{
		Level();
		VilControllerScript zombie = Zombies(1)[0];
		Host.Frames(60);
		// Placed for a head hit at the bullet's 12th slow frame; 17 frames after the press the hit
		// has been resolved and the bullet removed.
		zombie.transform.position = OnShot(12) - new Vector3(0, 5, 0);
		Host.Click(1600, 850);
		Host.Frames(17);
		Assert.Equal(VilControllerScript.vilState.Die, zombie.currentState);
		Assert.Equal(1, Count("HeadShot(Clone)"));
		Assert.Equal(1, Host.Find<BonusControlObject>().NoOfHeadShots);
		Assert.Equal(0, Count("Bullet(Clone)"));
	}

	[Fact]
	public void ZombiesComeToTheTargetAndADeadOneCountsAfter101Frames()
	{
		GameControllerMaster gc = Level();
		// By frame 320 all ten of level 1's zombies are out and walking, while the static list
		// still holds ten entries and no StaticZombie clone exists.
		Host.Frames(320);
		Assert.Equal(10, Host.Find<VillianBossScriptMaster>().myStaticVillians.Count);
		Assert.Equal(0, Count("StaticZombie(Clone)"));
		VilControllerScript[] zombies = GameObject.FindGameObjectsWithTag(Tags.animmalezombie).Select(o => o.GetComponent<VilControllerScript>()).ToArray();
		Assert.Equal(10, zombies.Length);
		Assert.All(zombies, z => Assert.Equal(VilControllerScript.vilState.Walk, z.currentState));
		// A kill is counted only on the 101st frame after it. It adds 300 to the score, and by
		// then 9 tagged zombies remain.
		zombies[0].ReduceHealth(100, true);
		Host.Frames(100);
		Assert.Equal(0, gc.NoOfStaticVilliansKilled);
		Host.Frames(1);
		Assert.Equal(1, gc.NoOfStaticVilliansKilled);
		Assert.Equal(300, gc.Score);
		Assert.Equal(9, GameObject.FindGameObjectsWithTag(Tags.animmalezombie).Length);
	}

	[Fact]
	public void ZombieAtTheRouteEndKillsTheCivilianAndTheLevelEnds()
	{
		GameControllerMaster gc = Level();
		VilControllerScript zombie = Zombies(1)[0];
		// WalkSpeed 40 speeds the one frozen zombie along its route. The loop waits up to 3000
		// frames for the civilian death, which happens within 1 of the route end (10, 56, 4).
		zombie.WalkSpeed = 40;
		for (int i = 0; i < 3000 && gc.NoOfCiviliansDiedInThisLevel == 0; i++) Host.Frames(1);
		Assert.True(Vector3.Distance(new Vector3(10, 56, 4), zombie.transform.position) <= 1);
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("civilLostTex"));
		Assert.NotNull(Game.Drawn("civilLostButton"));
		// The map opens on the 201st frame after the loss screen is drawn, and the saved level
		// stays 1.
		Host.Frames(200);
		Assert.False(MapOpened());
		Host.Frames(1);
		Assert.True(MapOpened());
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
	}

	[Fact]
	public void NewSaveAimsFiresAndReachesLevelOnesTargetThenTheMapOpensAtLevelTwo()
	{
		GameControllerMaster gc = Level();
		Host.Frames(1);
		// Five kills made; every zombie's route starts from (0, 2, -2) to (0, 2, 4): aimed there, the
		// bullets meet their heads.
		gc.NoOfStaticVilliansKilled = 5;
		Aim(0, 6.5f);
		// Up to 84 shots are fired, each followed by at most 31 frames. Both loops stop on the
		// frame all tasks are done, so the frame counts below are measured from that frame.
		for (int shot = 0; shot < 84 && !gc.IsAllLevelTasksAreDone; shot++)
		{
			Host.Click(1600, 850);
			for (int i = 0; i < 31 && !gc.IsAllLevelTasksAreDone; i++) Host.Frames(1);
		}
		Assert.True(gc.IsAllLevelTasksAreDone);
		Assert.True(gc.Score >= 500);
		// The level-over button appears on the 200th frame after the tasks are done. Within 200
		// more frames the next level number and the score are saved, and the map opens one frame
		// after that.
		Host.Frames(199);
		Assert.Null(Game.Drawn("levelOverButton"));
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("levelOverButton"));
		Host.Frames(200);
		Assert.Equal(2, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal(gc.Score, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Assert.False(MapOpened());
		Host.Frames(1);
		Assert.True(MapOpened());
		// Only lines starting with Exception are ruled out here, so other log lines during play
		// are allowed.
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void TimerCountsDownAndTimeOverEndsTheLevel()
	{
		Level(2);
		Host.Frames(1);
		// Level 2 has a five-minute timer, shown in the box at (915, 100), which reads one second
		// less on the next frame.
		Assert.Equal("\"05:00\"", Box(915, 100));
		Host.Frames(1);
		Assert.Equal("\"04:59\"", Box(915, 100));
		// 300 s in 18 frames, before any zombie is out.
		Time.timeScale = 1000;
		// At timeScale 1000, 18 frames cover 18 × 1000 / 60 = 300 s. timeScale is reset at once
		// because it is shared by every later frame.
		Host.Frames(18);
		Time.timeScale = 1;
		Host.Frames(1);
		// Once time is over the timer box is no longer drawn, and the map opens 202 frames later
		// rather than 201.
		Assert.NotNull(Game.Drawn("timerOverButton"));
		Assert.Null(Box(915, 100));
		Host.Frames(200);
		Assert.False(MapOpened());
		Host.Frames(2);
		Assert.True(MapOpened());
	}

	[Fact]
	public void PauseStopsTheTimerAndBackToMapSavesGearAndScore()
	{
		GameControllerMaster gc = Level(2);
		Host.Frames(30);
		Fire();
		// The button at (1630, 145) toggles pause: timeScale is 0 and the timer text stays the
		// same for 120 frames, and a second press lets it run again.
		Host.Click(1630, 145);
		string shown = Box(915, 100);
		Host.Frames(120);
		Assert.Equal(0, Time.timeScale);
		Assert.Equal(shown, Box(915, 100));
		Host.Click(1630, 145);
		Host.Frames(120);
		Assert.NotEqual(shown, Box(915, 100));
		// With the game paused again, (1630, 295) returns to the map and saves the magazine left
		// after one shot (3), the unused clips (19), the score and the level.
		Host.Click(1630, 145);
		gc.Score = 1200;
		Host.Click(1630, 295);
		Assert.Equal(3, PlayerPrefs.GetInt(HashIDs.Gun1LeftBulletsStr));
		Assert.Equal(19, PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr));
		Assert.Equal(1200, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Assert.Equal(2, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.True(MapOpened());
	}

	[Fact]
	public void TwoHeadShotsInAWindowShowTheDoubleBonusAndAdd400Each()
	{
		GameControllerMaster gc = Level();
		VilControllerScript[] zombies = Zombies(2);
		Host.Frames(60);
		// Placed at the 12th and 18th slow-frame points, each zombie is head-shot by its own
		// bullet; the second press comes 31 frames after the first.
		zombies[0].transform.position = OnShot(12) - new Vector3(0, 5, 0);
		zombies[1].transform.position = OnShot(18) - new Vector3(0, 5, 0);
		Fire();
		Host.Click(1600, 850);
		for (int i = 0; i < 30 && Game.Drawn("doubleHeadButton") == null; i++) Host.Frames(1);
		Assert.NotNull(Game.Drawn("doubleHeadButton"));
		// The double bonus is drawn and plays at volume 0.25; 150 frames later the score holds 300
		// per kill plus 400 per head shot.
		Assert.Contains("doubleHeadBonusSound volume 0.25", Engine.sounds);
		Host.Frames(150);
		Assert.Equal(300 + 300 + 2 * 400, gc.Score);

		// The second head shot 60 frames after the first: the bonus is paid after the window closes.
		zombies = Zombies(2);
		zombies[0].transform.position = OnShot(12) - new Vector3(0, 5, 0);
		zombies[1].transform.position = OnShot(18) - new Vector3(0, 5, 0);
		// Fire's 31 frames plus 29 put the second press 60 frames after the first, and the score
		// still reaches twice the first round's total.
		Fire();
		Host.Frames(29);
		Host.Click(1600, 850);
		Host.Frames(200);
		Assert.Equal(2 * (300 + 300 + 2 * 400), gc.Score);
	}

	[Fact]
	public void HighScoreAsksForANameAndSavesItOnceTheTasksAreDone()
	{
		GameControllerMaster gc = Level();
		Host.Frames(1);
		// A high score alone does not show the name prompt; the prompt appears once all tasks are
		// done, here by setting ten kills.
		gc.Score = 25000;
		Host.Frames(1);
		Assert.Null(Game.Drawn("backGroundTex"));
		gc.NoOfStaticVilliansKilled = 10;
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("backGroundTex"));
		// Clicking the prompt opens the on-screen keyboard. Closing it with a name saves that name
		// and the score into the fifth slot on the next frame.
		Host.Click(960, 600);
		Assert.NotNull(TouchScreenKeyboard.current);
		TouchScreenKeyboard.current.Close("Ann");
		Host.Frames(1);
		Assert.Equal("Ann", PlayerPrefs.GetString(HashIDs.TopScoreNameStr5));
		Assert.Equal(25000, PlayerPrefs.GetInt(HashIDs.TopScoreStr5));
		Host.Frames(200);
		Assert.Null(Game.Drawn("backGroundTex"));
		Assert.False(MapOpened());
		Host.Frames(2);
		Assert.True(MapOpened());

		// A score between the second and third entries goes third and moves the lower ones down.
		gc = Level();
		Host.Frames(1);
		// Level starts from a new save again, so the default table applies: 60000 lands third, the
		// old third score of 50000 moves to fourth, and the fifth slot holds a default name rather
		// than the first run's entry.
		gc.Score = 60000;
		gc.NoOfStaticVilliansKilled = 10;
		Host.Frames(1);
		Host.Click(960, 600);
		TouchScreenKeyboard.current.Close("Bo");
		Host.Frames(1);
		Assert.Equal("Bo", PlayerPrefs.GetString(HashIDs.TopScoreNameStr3));
		Assert.Equal(50000, PlayerPrefs.GetInt(HashIDs.TopScoreStr4));
		Assert.Equal("Soapy", PlayerPrefs.GetString(HashIDs.TopScoreNameStr5));
	}

	[Fact]
	public void ReachingLevelTwoUnlocksTheAwardWithAGrowingPopupOnce()
	{
		GameControllerMaster gc = Level();
		Host.Frames(1);
		gc.NoOfStaticVilliansKilled = 10;
		Host.Frames(1);
		// Reaching level two unlocks only the first award and spawns one popup.
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsAward1UnlockedStr));
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsAward2UnlockedStr));
		Assert.Equal(1, Count("HonorPopup(Clone)"));
		Host.Frames(1);
		// The popup button moves 1 pixel left each frame. The popup is still there 100 frames
		// after it first shows and gone one frame later, having played one popUp sound.
		float x = Game.Drawn("HonorUnlockedButton").rect.x;
		Host.Frames(1);
		Assert.Equal(x - 1, Game.Drawn("HonorUnlockedButton").rect.x);
		Assert.Single(Engine.sounds, s => s.StartsWith("popUpSound"));
		Host.Frames(98);
		Assert.Equal(1, Count("HonorPopup(Clone)"));
		Host.Frames(1);
		Assert.Equal(0, Count("HonorPopup(Clone)"));
		// Reloading the level with the award already saved does not spawn the popup again.
		Engine.LoadScene(HashIDs.FirstLevelSceneNumber);
		Host.Frames(5);
		Assert.Equal(0, Count("HonorPopup(Clone)"));
	}

	[Fact]
	public void TaskButtonOpensThePanelWithTheKillTick()
	{
		GameControllerMaster gc = Level();
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("taskButtonSmall"));
		gc.NoOfStaticVilliansKilled = 10;
		// The task button at (1400, 70) sounds on the press. The big panel and the first tick are
		// drawn on the next frame; the second tick is not.
		Host.Click(1400, 70);
		Assert.Contains("buttonSelSound volume 1", Engine.sounds);
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("taskButtonBig"));
		Assert.NotNull(Game.Drawn("tick1Tex"));
		Assert.Null(Game.Drawn("tick2Tex"));
	}

	[Theory]
	[InlineData(1, "environ1(Clone)")]
	[InlineData(4, "environ2(Clone)")]
	[InlineData(11, "environ1(Clone)")]
	[InlineData(12, "environ2(Clone)")]
	public void EnvironmentFollowsTheLevel(int level, string environment)
	{
		// Levels 1 and 11 load the first environment and levels 4 and 12 the second, with exactly
		// one environment object each time.
		Level(level);
		Assert.Equal(1, Count(environment));
		Assert.Equal(1, Engine.Objects.Count(o => o.name.StartsWith("environ")));
	}

	[Fact]
	public void EffectsRemoveThemselvesAfterTheirFramesAndTheLightFollowsTheHero()
	{
		Level();
		VilControllerScript zombie = Zombies(1)[0];
		Host.Frames(60);
		// A zombie placed 2.5 below the bullet point gives a MiniBlood hit. The effect stays 50
		// frames after it is first seen and is gone on the 51st.
		zombie.transform.position = OnShot(12) - new Vector3(0, 2.5f, 0);
		Host.Click(1600, 850);
		while (Count("MiniBlood(Clone)") == 0) Host.Frames(1);
		Host.Frames(50);
		Assert.Equal(1, Count("MiniBlood(Clone)"));
		Host.Frames(1);
		Assert.Equal(0, Count("MiniBlood(Clone)"));
		// A zombie placed 5 below gives a head hit. Counted from the frame MajorBlood first
		// appears, MajorBlood is gone on the 51st frame, HeadShot on the 101st and BloodSpot on
		// the 301st.
		zombie.transform.position = OnShot(12) - new Vector3(0, 5, 0);
		Host.Click(1600, 850);
		while (Count("MajorBlood(Clone)") == 0) Host.Frames(1);
		Host.Frames(50);
		Assert.Equal(new[] { 1, 1, 1 }, new[] { Count("MajorBlood(Clone)"), Count("HeadShot(Clone)"), Count("BloodSpot(Clone)") });
		Host.Frames(1);
		Assert.Equal(0, Count("MajorBlood(Clone)"));
		Host.Frames(49);
		Assert.Equal(1, Count("HeadShot(Clone)"));
		Host.Frames(1);
		Assert.Equal(0, Count("HeadShot(Clone)"));
		Host.Frames(199);
		Assert.Equal(1, Count("BloodSpot(Clone)"));
		Host.Frames(1);
		Assert.Equal(0, Count("BloodSpot(Clone)"));

		// The hero light follows the player, 8 units above it, within one frame.
		Host.Find<PlayerControllerNew>().transform.position = new Vector3(3, 0, -10);
		Host.Frames(1);
		Assert.Equal(new Vector3(3, 8, -10), Host.Find<HeroLightScirpt>().transform.position);
	}
}

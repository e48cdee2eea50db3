/*
 * Opens each menu scene with Game.NewAt, clicks at fixed screen points, and checks the loaded
 * scene, the single button sound, saved preferences and drawn rects. The volume, honours and
 * map-background tests first open scene 1 and write preferences, then load their scene so it reads
 * those values when it starts.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The menu screens: start menu, credits, title, settings, controls, honours, awards, game mode, map.
public class ScreensTests
{
	/// <summary>
	/// The record a button press leaves in Engine.sounds; Assert.Single also checks that nothing
	/// else sounded.
	/// </summary>
	const string Click = "buttonSelSound volume 1";

	/// <summary>
	/// Start-menu buttons sit at x 1005, 125 pixels apart from y 214, and open scenes 4, 3, 10, 8
	/// and 2.
	/// </summary>
	[Theory]
	[InlineData(214, 4)]
	[InlineData(339, 3)]
	[InlineData(464, 10)]
	[InlineData(589, 8)]
	[InlineData(714, 2)]
	public void StartMenuButtonOpensItsSceneWithClickSound(float y, int scene)
	{
		Game.NewAt(1);
		Host.Click(1005, y);
		Assert.Equal(Click, Assert.Single(Engine.sounds));
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Theory]
	[InlineData(2)]
	[InlineData(10)]
	[InlineData(8)]
	public void BackButtonOpensStartMenu(int scene)
	{
		Game.NewAt(scene);
		// Scenes 2, 10 and 8 share a back button at (980, 945) that leads to scene 1.
		Host.Click(980, 945);
		Assert.Equal(Click, Assert.Single(Engine.sounds));
		Assert.Equal(1, Application.loadedLevel);
	}

	[Fact]
	public void SettingsStepVolumesResetAndGoBack()
	{
		Game.NewAt(3);
		// Each press of (880, 295) raises music by 10, taking it from 50 to 70, and one press of
		// (880, 495) takes sound effects to 60. The music value is drawn at (1100, 270).
		Host.Click(880, 295);
		Host.Click(880, 295);
		Host.Click(880, 495);
		Assert.Equal(new Rect(1100, 270, 300, 90), Game.Drawn("\"70\"").rect);
		Assert.Equal(70, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		Assert.Equal(60, PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr));
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, 5);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr1, "Me");
		// (880, 695) resets the level, the score table and the volumes to their defaults, and both
		// volume boxes show 50 on the next frame.
		Host.Click(880, 695);
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal("Skyler", PlayerPrefs.GetString(HashIDs.TopScoreNameStr1));
		Assert.Equal(50, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		Host.Frames(1);
		Assert.Equal(2, Engine.drawn.Count(r => r.content == "\"50\""));
		// (880, 895) returns to the start menu.
		Host.Click(880, 895);
		Assert.Equal(1, Application.loadedLevel);
	}

	[Theory]
	[InlineData(90, 100)]
	[InlineData(100, 0)]
	public void SettingsVolumeStepWrapsAfter100(int volume, int next)
	{
		Game.NewAt(1);
		PlayerPrefs.SetInt(HashIDs.BgMusicLevelStr, volume);
		PlayerPrefs.SetInt(HashIDs.SFXVolumeLevelStr, volume);
		Engine.LoadScene(3);
		// One press of each volume button shows the wrap: 90 steps to 100, and 100 steps to 0.
		Host.Click(880, 295);
		Host.Click(880, 495);
		Assert.Equal(next, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		Assert.Equal(next, PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr));
	}

	[Fact]
	public void HonoursShowAwardArtWhereUnlockedAndLockArtElsewhere()
	{
		Game.NewAt(1);
		PlayerPrefs.SetString(HashIDs.IsAward1UnlockedStr, "True");
		PlayerPrefs.SetString(HashIDs.IsAward12UnlockedStr, "True");
		Engine.LoadScene(8);
		Host.Frames(1);
		// Twelve slots in a grid, 400 pixels apart in x. Awards 1 and 12 show their art, and the
		// other ten show lock art.
		Assert.Equal(new Rect(200, 150, 250, 250), Game.Drawn("honorsButtons0").rect);
		Assert.Equal(new Rect(1400, 750, 250, 250), Game.Drawn("honorsButtons11").rect);
		Assert.Equal(new Rect(600, 150, 250, 250), Game.Drawn("honorsLockButtons1").rect);
		Assert.Equal(10, Engine.drawn.Count(r => r.content.StartsWith("honorsLockButtons")));
		Assert.Empty(Engine.log);
	}

	[Fact]
	public void AwardArrowsSlideScreensAPixelAPassWithArrowsHidden()
	{
		Game.NewAt(14);
		Host.Frames(1);
		Assert.Null(Game.Drawn("leftButton"));
		// The right arrow slides the screens one pixel per frame and hides both arrows. After 1920
		// frames the second screen sits at x 0 and the left arrow shows again.
		Host.Click(1700, 480);
		Host.Frames(1);
		Assert.Equal(-1, Game.Drawn("awardScreen1").rect.x);
		Assert.Null(Game.Drawn("rightButton"));
		Host.Frames(1919);
		Assert.Equal(0, Game.Drawn("awardScreen2").rect.x);
		Assert.NotNull(Game.Drawn("leftButton"));
		Host.Click(190, 480);
		Host.Frames(1920);
		Assert.Equal(0, Game.Drawn("awardScreen1").rect.x);
		Engine.sounds.Clear();
		// (1300, 900) and (1440, 135) each play the click sound; the awards button is then drawn
		// at its own rect.
		Host.Click(1300, 900);
		Assert.Equal(Click, Assert.Single(Engine.sounds));
		Host.Click(1440, 135);
		Assert.Equal(2, Engine.sounds.Count(s => s == Click));
		Host.Frames(1);
		Assert.Equal(new Rect(1249, 28, 383, 215), Game.Drawn("awardsButton").rect);
	}

	[Theory]
	[InlineData(430, 0)]
	[InlineData(650, 1)]
	public void GameModeSavesModeAndOpensMap(float y, int mode)
	{
		Game.NewAt(13);
		// y 430 saves mode 0 and y 650 saves mode 1; both open the map, scene 4.
		Host.Click(960, y);
		Assert.Equal(mode, PlayerPrefs.GetInt("GameModeNumber"));
		Assert.Equal(4, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1500, 250, 5)]
	[InlineData(300, 840, 6)]
	[InlineData(1500, 840, 1)]
	public void MapButtonsOpenBriefingShopAndMenuWhileMarkersPulse(float x, float y, int scene)
	{
		Game.NewAt(4);
		Transform marker = Host.Find<BunkerSelectorScript>().transform;
		// The marker's x scale reads 5.9 after 39 frames and is back to (2, 0.5, 2) after 40.
		Host.Frames(39);
		Assert.Equal(5.9f, marker.localScale.x, 3);
		Host.Frames(1);
		Assert.Equal(new Vector3(2f, 0.5f, 2f), marker.localScale);
		Assert.Empty(Engine.log);
		Host.Click(x, y);
		Assert.Equal(Click, Assert.Single(Engine.sounds));
		Assert.Equal(scene, Application.loadedLevel);
	}

	[Theory]
	[InlineData(1, "mapBackGround1")]
	[InlineData(2, "mapBackGround2")]
	public void MapBackgroundFollowsLevel(int level, string background)
	{
		Game.NewAt(1);
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level);
		Engine.LoadScene(4);
		Host.Frames(1);
		// The map background fills the 1920 by 1080 screen, and which image is drawn follows the
		// saved level.
		Assert.Equal(new Rect(0, 0, 1920, 1080), Game.Drawn(background).rect);
	}
}

/*
 * Checks the shop, briefing, loading, top-score, intro, test-ball and camera-effect scenes. Each
 * test opens its scene with Game.NewAt or Engine.LoadScene, then clicks, steps frames and reads
 * drawn records, sounds, saved preferences and the scene-load record. Shop and the price theory
 * write money, ownership and clips before the shop loads, so the scene reads them when it starts.
 * The one test that changes the shared screen size restores it in a finally block.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Shop, briefing, loading, top scores, intro animation, test ball and camera effects (scenes 5-7, 12, 16-18).
public class ScreensMoreTests
{
	/// <summary>
	/// Indexed by gun number 0 to 2, in the order the shop's next-gun clicks step through.
	/// </summary>
	static readonly string[] bought = { HashIDs.IsGun1BoughtStr, HashIDs.IsGun2BoughtStr, HashIDs.IsGun3BoughtStr };
	static readonly string[] clips = { HashIDs.Gun1ClipsStr, HashIDs.Gun2ClipsStr, HashIDs.Gun3ClipsStr };

	// A new save, the money given, then the shop.
	static void Shop(int money)
	{
		Game.NewAt(1);
		// The money is saved as the level-end score, which the shop then spends.
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr, money);
		Engine.LoadScene(HashIDs.ShoppingSceneNumber);
		Host.Frames(1);
	}

	// The scene was loaded.
	static bool Opened(int scene)
	{
		return Engine.loads.Contains(scene);
	}

	static void NoExceptions()
	{
		Assert.DoesNotContain(Engine.log, l => l.StartsWith("Exception"));
	}

	[Fact]
	public void ShopBuysGunAndClipsSavesThemAndGoesBackToMap()
	{
		Shop(30000);
		// (1700, 550) steps to the next gun. Two presses of (1500, 340) buy it with clips, leaving
		// 4700 of 30000 and five clips, and (1500, 700) saves and returns to the map.
		Host.Click(1700, 550);
		Host.Click(1500, 340);
		Host.Click(1500, 340);
		Assert.NotNull(Game.Drawn("shoppingScreen2"));
		Assert.NotNull(Game.Drawn("\"4700\""));
		Host.Click(1500, 700);
		Assert.Equal(4700, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
		Assert.Equal(5, PlayerPrefs.GetInt(HashIDs.Gun2ClipsStr));
		Assert.True(Opened(HashIDs.MapLevelSceneNumber));
		NoExceptions();
	}

	// Clips come in fives up to 20 at the full price; a full gun is not charged; too little money only
	// plays the sound a second time.
	[Theory]
	[InlineData(0, 150, 17, true, 50, 20, true, 1)]
	[InlineData(0, 150, 20, true, 150, 20, true, 1)]
	[InlineData(1, 299, 0, true, 299, 0, true, 2)]
	[InlineData(2, 39999, 0, false, 39999, 0, false, 2)]
	public void ShopPricesAndClipCap(int gun, int money, int clipsBefore, bool owned, int moneyAfter, int clipsAfter, bool ownedAfter, int sounds)
	{
		Game.NewAt(1);
		PlayerPrefs.SetString(bought[gun], owned.ToString());
		PlayerPrefs.SetInt(clips[gun], clipsBefore);
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr, money);
		Engine.LoadScene(HashIDs.ShoppingSceneNumber);
		Host.Frames(1);
		// Each (1700, 550) click steps to the next gun. Sounds are cleared so only the buy press
		// is counted. Row one: 17 clips with 150 money buys a five-clip pack for 100, leaving 50,
		// with clips capped at 20 rather than 22.
		for (int i = 0; i < gun; i++) Host.Click(1700, 550);
		Engine.sounds.Clear();
		Host.Click(1500, 340);
		Assert.Equal(moneyAfter, PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr));
		Assert.Equal(clipsAfter, PlayerPrefs.GetInt(clips[gun]));
		Assert.Equal(ownedAfter.ToString(), PlayerPrefs.GetString(bought[gun]));
		Assert.Equal(sounds, Engine.sounds.Count);
	}

	[Fact]
	public void BriefingTogglesBreathingAndRecoilThenOpensLoading()
	{
		Game.NewAt(HashIDs.ChiefSceneNumber);
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("chiefBackgrounds0"));
		// Breathing is switched on once and recoil switched twice, ending off. On the next frame
		// two empty boxes and one ticked box are drawn.
		Host.Click(700, 470);
		Host.Click(700, 620);
		Host.Click(700, 620);
		Host.Frames(1);
		Assert.Equal("True", PlayerPrefs.GetString(HashIDs.IsBreathingEnabledStr));
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsRecoilEnabledStr));
		Assert.Equal(2, Engine.drawn.Count(r => r.content == "checkEmptyBox"));
		Assert.Single(Engine.drawn, r => r.content == "checkBox");
		// (1500, 240) opens the loading scene directly.
		Host.Click(1500, 240);
		Assert.Equal(HashIDs.LoadingSceneNumber, Application.loadedLevel);
		NoExceptions();
	}

	[Theory]
	[InlineData(2, 1, 3)]
	public void BriefingBackgroundByLevel(int level, int lowest, int highest)
	{
		Game.NewAt(1);
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, level);
		Engine.LoadScene(HashIDs.ChiefSceneNumber);
		Host.Frames(1);
		// The first drawn record is the background. The index after its name prefix must fall in
		// the level's range, 1 to 3 for level 2.
		int shown = int.Parse(Engine.drawn[0].content.Substring("chiefBackgrounds".Length));
		Assert.InRange(shown, lowest, highest);
	}

	[Fact]
	public void LoadingCyclesArrowsThenOpensLevelAfter100Passes()
	{
		Game.NewAt(HashIDs.LoadingSceneNumber);
		var arrows = new HashSet<string>();
		for (int i = 0; i < 100; i++)
		{
			Host.Frames(1);
			// Exactly one record is drawn at x 1550 each frame. Over 100 frames it shows seven
			// different images, and the level opens on the 101st frame.
			arrows.Add(Engine.drawn.Single(r => r.rect.x == 1550).content);
		}
		Assert.Equal(7, arrows.Count);
		Assert.Equal(HashIDs.LoadingSceneNumber, Application.loadedLevel);
		Host.Frames(1);
		Assert.True(Opened(HashIDs.FirstLevelSceneNumber));
		NoExceptions();
	}

	[Fact]
	public void TopScoresShowsSavedNamesAndScoresThenGoesBack()
	{
		Game.NewAt(12);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr3, "Zed");
		PlayerPrefs.SetInt(HashIDs.TopScoreStr3, 55555);
		Host.Frames(1);
		// The saved third entry is drawn at y 500, and a default entry further down is drawn at y
		// 700.
		Assert.Equal(500, Game.Drawn("\"Zed\"").rect.y);
		Assert.Equal(500, Game.Drawn("\"55555\"").rect.y);
		Assert.Equal(700, Game.Drawn("\"Wendy\"").rect.y);
		Assert.Equal(700, Game.Drawn("\"20000\"").rect.y);
		Host.Click(1500, 240);
		Assert.Equal(HashIDs.StartScreenSceneNumber, Application.loadedLevel);
		NoExceptions();
	}

	// Runs once: after the cycle nothing more is drawn and nothing throws.
	[Fact]
	public void IntroShowsSixTextThenSixZombieFramesWithItsSounds()
	{
		Game.NewAt(16);
		Engine.sounds.Clear();
		var seen = new List<string>();
		for (int i = 0; i < 180; i++)
		{
			Host.Frames(1);
			// Only the first drawn record per frame is read, and it is kept only when it differs
			// from the last one kept, so seen lists each image once, in order.
			string shown = Engine.drawn.Select(r => r.content).FirstOrDefault();
			if (shown != null && (seen.Count == 0 || seen[seen.Count - 1] != shown)) seen.Add(shown);
		}
		Assert.Equal(Enumerable.Range(0, 6).Select(i => "textTextures" + i).Concat(Enumerable.Range(0, 6).Select(i => "firstZombTexs" + i)), seen);
		Assert.Equal(new[] { "firstEffectSound volume 0.5", "secondEffectSound volume 0.5" }, Engine.sounds);
		Assert.Empty(Engine.drawn);
		NoExceptions();
	}

	[Fact]
	public void TestBallMovesByArrowsAndTouchyFollowsClickInNativeUnits()
	{
		Game.NewAt(17);
		Host.Frames(1);
		// Each arrow key moves the ball on its own frame, and the ball's position is drawn as
		// text.
		Engine.Key(KeyCode.RightArrow);
		Host.Frames(1);
		Engine.Key(KeyCode.UpArrow);
		Host.Frames(1);
		Assert.NotNull(Game.Drawn("\"(0.3, 2.0, 0.5)\""));
		// Screen size is shared static state. It is set to half size for the click and restored in
		// finally, even when the assert fails.
		Screen.width = 960; Screen.height = 540;
		try
		{
			Host.Frames(1);
			Host.Click(240, 405);
			Assert.Equal(new Vector3(480, 270, 0), Host.Find<TouchyScript>().touchyObject.transform.position);
		}
		finally { Screen.width = 1920; Screen.height = 1080; }
		NoExceptions();
	}

	[Fact]
	public void CameraEffectsPassEachFrameThroughTheirMaterials()
	{
		Game.NewAt(18);
		TwirlEffect twirl = Host.Find<TwirlEffect>();
		twirl.angle = 90;
		twirl.center = new Vector2(0.25f, 0.75f);
		Host.Frames(2);
		// Each frame passes through Sepiatone, Twirl and Vortex in that order, and every blit runs
		// from screen to display.
		Assert.Equal(new[] { "Sepiatone", "Twirl", "Vortex", "Sepiatone", "Twirl", "Vortex" }, Graphics.blits.Select(b => b.Split(" -> ")[1]));
		Assert.All(Graphics.blits, b => Assert.Matches("^screen -> .* -> display$", b));
		// The material property is non-public on ImageEffectBase, so it is read by reflection.
		// Twirl's angle and centre reach its material, while the radii and the vortex angle keep
		// their own values.
		PropertyInfo material = typeof(ImageEffectBase).GetProperty("material", BindingFlags.Instance | BindingFlags.NonPublic);
		var twirled = (Material)material.GetValue(twirl);
		var vortexed = (Material)material.GetValue(Host.Find<VortexEffect>());
		Assert.Equal(90f, twirled.properties["_Angle"]);
		Assert.Equal(new Vector2(0.25f, 0.75f), twirled.properties["_Center"]);
		Assert.Equal(new Vector2(0.3f, 0.3f), twirled.properties["_Radius"]);
		Assert.Equal(50f, vortexed.properties["_Angle"]);
		Assert.Equal(new Vector2(0.4f, 0.4f), vortexed.properties["_Radius"]);
		NoExceptions();
	}
}

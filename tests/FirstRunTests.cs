/*
 * Checks that loading scene 0 on an empty save writes first-run defaults to PlayerPrefs, while a
 * save that already has progress keeps its values. Either way the start screen is loaded one frame
 * later. Parallel test runs are turned off because every test drives the same static Host, Engine
 * and PlayerPrefs.
 */
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class FirstRunTests
{
	[Fact]
	public void NewSaveGetsFirstRunValuesThenStartMenuOpens()
	{
		Host.Start(0);
		Host.Frames(1);
		Assert.Equal(1, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal(20, PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr));
		Assert.Equal("False", PlayerPrefs.GetString(HashIDs.IsAward12UnlockedStr));
		Assert.Equal("Wendy", PlayerPrefs.GetString(HashIDs.TopScoreNameStr5));
		Assert.Equal(50, PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr));
		Assert.Equal(HashIDs.StartScreenSceneNumber, Application.loadedLevel);
	}

	[Fact]
	public void SaveWithProgressIsKept()
	{
		// The progress values are written before scene 0 loads, so its first-run check finds a
		// save that already has progress.
		Engine.Reset();
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, 7);
		PlayerPrefs.SetInt(HashIDs.BgMusicLevelStr, 90);
		Engine.SceneBuilder = Scenes.Build;
		Engine.LoadScene(0);
		Host.Frames(1);
		Assert.Equal(7, PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr));
		Assert.Equal(90, PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr));
		// The award key is still empty, which shows the defaults were not written over this save.
		Assert.Equal("", PlayerPrefs.GetString(HashIDs.IsAward1UnlockedStr));
		Assert.Equal(HashIDs.StartScreenSceneNumber, Application.loadedLevel);
	}
}

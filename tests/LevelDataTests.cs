using UnityEngine;
using Xunit;

// The level files: XmlBossScript reads the saved level's file in its Awake.
public class LevelDataTests
{
	[Fact]
	public void SavedLevelsFileIsReadIntoTheLevelValues()
	{
		Engine.Reset();
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, 30);
		XmlBossScript levelData = new GameObject("XMLBossy").AddComponent<XmlBossScript>();
		Assert.True(levelData.IsLevelDataBeenLoaded);
		Assert.Equal(68, levelData.NoOfEnemiesPresent);
		Assert.Equal(new[] { -55f, 55f, -55f, 55f }, new[] { levelData.PlayerPosMinX, levelData.PlayerPosMaxX, levelData.PlayerPosMinY, levelData.PlayerPosMaxY });
		Assert.Equal(new Vector3(-30, 0, -40), levelData.ArenaFreeSpace1Min);
		Assert.Equal(new Vector3(30, 0, -20), levelData.ArenaFreeSpace1Max);
		Assert.Equal(new[] { true, false, false, true }, levelData.lstSingleBirthFlags);
		Assert.Equal(new Vector3(44, 0, 44), levelData.lstLevelBlockVectors[1]);
		Assert.Equal(new Vector3(35, 0, 10), levelData.GameCageLocation);
	}

	[Fact]
	public void NoFileForTheLevelLeavesTheDataNotLoaded()
	{
		Engine.Reset();
		Assert.False(new GameObject("XMLBossy").AddComponent<XmlBossScript>().IsLevelDataBeenLoaded);
		Assert.Equal("Could not find level file", Assert.Single(Engine.log));
	}
}

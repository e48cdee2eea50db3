using UnityEngine;

// First scene: a save with no progress gets the values Settings' Reset stores and locked awards, then the start menu opens.
public class XmlIntroScript : MonoBehaviour 
{
	void Awake()
	{
		// A missing key reads 0; a save with progress holds level 1 to 30 and is left as it is.
		if (PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr) == 0) 
		{
			PlayerPrefs.SetInt (HashIDs.CurrentTrackLevelStr,1);
			PlayerPrefs.SetInt (HashIDs.LevelEndScoreStr, 0);
			PlayerPrefs.SetInt (HashIDs.TotalZombiesKilledStr,0);
			
			PlayerPrefs.SetInt (HashIDs.ScopeCellsNumber, 0);
			PlayerPrefs.SetString(HashIDs.IsScopeBoughtStr,"false");
			
			PlayerPrefs.SetString(HashIDs.IsGun1BoughtStr,"true");
			PlayerPrefs.SetString(HashIDs.IsGun2BoughtStr,"false");
			PlayerPrefs.SetString(HashIDs.IsGun3BoughtStr,"false");
			
			PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr,20);
			PlayerPrefs.SetInt(HashIDs.Gun2ClipsStr,0);
			PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr,0);

			PlayerPrefs.SetInt(HashIDs.Gun1LeftBulletsStr,0);
			PlayerPrefs.SetInt(HashIDs.Gun2LeftBulletsStr,0);
			PlayerPrefs.SetInt(HashIDs.Gun3LeftBulletsStr,0);

			PlayerPrefs.SetString(HashIDs.IsBreathingEnabledStr,"false");
			PlayerPrefs.SetString(HashIDs.IsRecoilEnabledStr,"false");
			
			//Setting the default high scores
			
			PlayerPrefs.SetInt (HashIDs.TopScoreStr1, 100000);
			PlayerPrefs.SetInt (HashIDs.TopScoreStr2, 70000);
			PlayerPrefs.SetInt (HashIDs.TopScoreStr3, 50000);
			PlayerPrefs.SetInt (HashIDs.TopScoreStr4, 30000);
			PlayerPrefs.SetInt (HashIDs.TopScoreStr5, 20000);
			
			PlayerPrefs.SetString(HashIDs.TopScoreNameStr1, "Skyler");
			PlayerPrefs.SetString(HashIDs.TopScoreNameStr2, "Warrior43");
			PlayerPrefs.SetString(HashIDs.TopScoreNameStr3, "Ocean16");
			PlayerPrefs.SetString(HashIDs.TopScoreNameStr4, "Soapy");
			PlayerPrefs.SetString(HashIDs.TopScoreNameStr5, "Wendy");

			//Setting Audio values
			PlayerPrefs.SetInt (HashIDs.BgMusicLevelStr, 50);
			PlayerPrefs.SetInt (HashIDs.SFXVolumeLevelStr, 50);

			//All awards locked, in the form bool.ToString writes
			PlayerPrefs.SetString(HashIDs.IsAward1UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward2UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward3UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward4UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward5UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward6UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward7UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward8UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward9UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward10UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward11UnlockedStr, "False");
			PlayerPrefs.SetString(HashIDs.IsAward12UnlockedStr, "False");
			PlayerPrefs.Save ();
		}
		Application.LoadLevel(HashIDs.StartScreenSceneNumber);
	}
}

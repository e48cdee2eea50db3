using UnityEngine;

// First scene: a save with no progress gets the values Settings' Reset stores and locked awards, then the start menu opens.
public class XmlIntroScript : MonoBehaviour 
{
	void Awake()
	{
		if (!PlayerPrefs.HasKey (HashIDs.CurrentTrackLevelStr)) 
		{
			// The settings screen's Reset stores the progress, gear, top scores and volumes.
			SettingsScript defaultsKeeper = gameObject.AddComponent<SettingsScript> ();
			defaultsKeeper.enabled = false;
			defaultsKeeper.ResetStorageParameters ();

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

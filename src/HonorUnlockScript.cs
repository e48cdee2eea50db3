/*
 * Tracks twelve awards against the game controller's current level and total kills, and saves them
 * through PlayerPrefs. Awake needs an object tagged GameController that carries a
 * GameControllerMaster, and it needs every award key to hold boolean text. Each frame, Update runs
 * a fixed condition for each award. When an award is earned and not yet shown, it spawns the popup
 * prefab and writes all twelve flags back.
 */
using UnityEngine;

public class HonorUnlockScript : MonoBehaviour {

    public GameObject HonorUnlockPopUpObject;

	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
		
	/// <summary>
	/// One counter per award. It counts the frames on which that award's condition held.
	/// </summary>
	private  int[] birthCounter = new int[12];

    private bool[] IsAwardUnlocked = new bool[12];
	
    /// <summary>
    /// Separate from the unlocked flags so that the popup appears at most once for each award.
    /// </summary>
    private bool[] IsAwardUnlockShown = new bool[12];

	void Awake()	{	
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
        ReadTheStoredAwards();
	}
	
	void ReadTheStoredAwards()	{		
        // bool.Parse throws unless the stored text parses as a boolean, so these keys must already
        // be written before this object wakes.
        IsAwardUnlocked[0] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward1UnlockedStr));
        IsAwardUnlocked[1] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward2UnlockedStr));
        IsAwardUnlocked[2] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward3UnlockedStr));
        IsAwardUnlocked[3] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward4UnlockedStr));
        IsAwardUnlocked[4] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward5UnlockedStr));
        IsAwardUnlocked[5] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward6UnlockedStr));
        IsAwardUnlocked[6] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward7UnlockedStr));
        IsAwardUnlocked[7] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward8UnlockedStr));
        IsAwardUnlocked[8] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward9UnlockedStr));
        IsAwardUnlocked[9] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward10UnlockedStr));
        IsAwardUnlocked[10] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward11UnlockedStr));
        IsAwardUnlocked[11] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward12UnlockedStr));

        // Awards that were already saved as unlocked count as shown, so reloading the scene never
        // pops them again.
        for (int i = 0; i < 12; i++)
        {
            if (IsAwardUnlocked[i] == true)
            {
                IsAwardUnlockShown[i] = true;
            }
            else
            {
                IsAwardUnlockShown[i] = false;
            }
        }
    }

	// Update is called once per frame
	void Update ()	{		
        //1st award level one
        UnlockAward(0, true, false, false, 2, 0, 1);

        //2nd award
        UnlockAward(1, false, true, false, 1, 100, 21);
		
        //3rd award
        UnlockAward(2, true, false, false, 11, 0, 1);
		
		//4th award
		UnlockAward(3, false, false, true, 15, 200, 501);
		
		//5th award
		UnlockAward(4, false, true, false, 1, 300, 21);
		
		//6th award
		UnlockAward(5, false, false, true, 26, 400, 1);
		
		//7th award
		UnlockAward(6, true, false, false, 31, 0, 1);
		
		//8th award
		UnlockAward(7, false, true, false, 1, 500, 21);
		
		//9th award
		UnlockAward(8, false, false, true, 41, 700, 501);
		
		//10th award
		UnlockAward(9, true, false, false, 51, 0, 1);
		
		//11th award
		UnlockAward(10, false, true, false, 1, 1000, 501);
		
		//12th award
		UnlockAward(11, true, false, false, 60, 0, 1);
	}
		
	/// <summary>
	/// Rewrites all twelve keys. bool.ToString produces "True" or "False", which bool.Parse reads
	/// back in ReadTheStoredAwards.
	/// </summary>
	void StoreTheAwards()	{		
        PlayerPrefs.SetString(HashIDs.IsAward1UnlockedStr, IsAwardUnlocked[0].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward2UnlockedStr, IsAwardUnlocked[1].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward3UnlockedStr, IsAwardUnlocked[2].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward4UnlockedStr, IsAwardUnlocked[3].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward5UnlockedStr, IsAwardUnlocked[4].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward6UnlockedStr, IsAwardUnlocked[5].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward7UnlockedStr, IsAwardUnlocked[6].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward8UnlockedStr, IsAwardUnlocked[7].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward9UnlockedStr, IsAwardUnlocked[8].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward10UnlockedStr, IsAwardUnlocked[9].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward11UnlockedStr, IsAwardUnlocked[10].ToString());
        PlayerPrefs.SetString(HashIDs.IsAward12UnlockedStr, IsAwardUnlocked[11].ToString());
    }
    
	/// <summary>
	/// Exactly one of the three Is...Enabled flags picks the test: level only, kills only, or both.
	/// birthTop delays the unlock until the award's own counter reaches a multiple of it; with 1
	/// it fires at once.
	/// </summary>
	void UnlockAward(int AwardNumber, bool IsLevelEnabled, bool IsZombiesEnabled, bool IsLevelZombiesEnabled,
		int LevelNumber, int ZombieCount, int birthTop)	{
		
		// A level-only award qualifies once the current level reaches LevelNumber, and stays
		// qualified at any higher level.
		if(IsLevelEnabled && localGameControllerMaster.currentlevelNumber >= LevelNumber)
		{
			// The counter keeps rising every frame the condition holds, even after the award was
			// shown, because it is only reset inside the not-shown branch.
			birthCounter[AwardNumber]++;
			// Each award has its own counter, reset when its popup is shown; a birthTop of 0 would
			// throw a divide-by-zero.
			if(birthCounter[AwardNumber] % birthTop == 0)
			{
				// This flag is set again on every later multiple of birthTop, but that changes
				// nothing once the award is shown.
				IsAwardUnlocked[AwardNumber] = true;
                if (!IsAwardUnlockShown[AwardNumber])
                {
                    // The popup is spawned at the origin, and nothing here sets its on-screen
                    // position.
                    Instantiate(HonorUnlockPopUpObject, Vector3.zero, Quaternion.identity);
                    IsAwardUnlockShown[AwardNumber] = true;
                    
                    //reset the counter
					birthCounter[AwardNumber] = 0;
					// Saving at once means the next Awake treats this award as already shown.
					StoreTheAwards();
				}
			}
		}

		// Kill-only awards use the running total. With birthTop 21 the popup comes on the 21st
		// frame the total is at or above ZombieCount.
		if(IsZombiesEnabled && localGameControllerMaster.TotalZombiesKilled >= ZombieCount)
		{
			birthCounter[AwardNumber]++;
			if(birthCounter[AwardNumber] % birthTop == 0)
			{
				IsAwardUnlocked[AwardNumber] = true;
				if(!IsAwardUnlockShown[AwardNumber])
				{					
                    Instantiate(HonorUnlockPopUpObject, Vector3.zero, Quaternion.identity);
                    IsAwardUnlockShown[AwardNumber] = true;
					
					//reset the counter
					birthCounter[AwardNumber] = 0;
					StoreTheAwards();					
				}
			}
		}
		
		// Both thresholds must hold on the same frame. For example, index 3 needs level 15 or
		// higher and 200 kills for 501 such frames before its popup appears.
		if(IsLevelZombiesEnabled && localGameControllerMaster.currentlevelNumber >= LevelNumber && localGameControllerMaster.TotalZombiesKilled >= ZombieCount)
		{
			birthCounter[AwardNumber]++;
			if(birthCounter[AwardNumber] % birthTop == 0)
			{
				IsAwardUnlocked[AwardNumber] = true;
				if(!IsAwardUnlockShown[AwardNumber])
				{
                    Instantiate(HonorUnlockPopUpObject, Vector3.zero, Quaternion.identity);
                    IsAwardUnlockShown[AwardNumber] = true;
					
					//reset the counter
					birthCounter[AwardNumber] = 0;
					StoreTheAwards();
				}
			}
		}
	}
}

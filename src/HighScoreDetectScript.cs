/*
 * Checks the current game score against a five-entry top-score table and, once the level's tasks
 * are done, takes a name and saves the new entry. Awake loads the names and scores from
 * PlayerPrefs, and Update compares the score with the lowest stored one each frame until one beats
 * it. OnGUI then plays a clip once and shows a panel with a name button that opens the touch
 * keyboard. When the keyboard reports done, it inserts the score and name into the table and
 * writes all ten keys back.
 */
using UnityEngine;

public class HighScoreDetectScript : MonoBehaviour {

	public Texture2D backGroundTex;
	public Texture2D enterNameTex;
	public Texture2D submitTex;
	public AudioClip highScoreSound;

	private Rect backGrndRect;
	private Rect yourNameRect;
	private Rect submitRect;
	private Rect textFieldRect;
	private float currentWidth,currentHeight;
	private float nativeWidth=1920f;
	private float nativeHeight=1080f;

	private Font oneFont;
	private GUIStyle customTextStyle1;
	private GUIStyle textAreaStyle1;
	private Vector2 buttonPosition;

	private bool HasGotAllTheStorageValues;
	private int[] Scores=new int[5];
	private string[] Names=new string[5];
	private int LowStore;
	public bool IsHighScoreDetected;
	private int HighScoreDetected;
	public bool IsHighScoreFinallyStored;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private bool IsHighScoreSoundPlayed;
	private int LowestStoredScore;
	private TouchScreenKeyboard localKeyBoard;
	private bool IsBoardOpen;

	/// <summary>
	/// KeyString is the text the keyboard opens with; NameString is the name that gets saved,
	/// replaced by the keyboard text when it finishes.
	/// </summary>
	private string KeyString="Killer";
	private string NameString="Killer";

	
	
	void Awake()
	{
		oneFont=Resources.Load("AERO",typeof(Font)) as Font;
		customTextStyle1=new GUIStyle();customTextStyle1.font=oneFont;
		customTextStyle1.normal.textColor=Color.white;
		customTextStyle1.fontStyle=FontStyle.Bold;
		customTextStyle1.fontSize=40;
		textAreaStyle1=new GUIStyle();
		textAreaStyle1.normal.textColor=Color.yellow;
		textAreaStyle1.fontStyle=FontStyle.Bold;
		textAreaStyle1.fontSize=100;
		
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
		LowStore=1000000;
		IsHighScoreDetected=false;
		HasGotAllTheStorageValues=false;
		IsHighScoreFinallyStored=false;
		IsHighScoreSoundPlayed=false;
		GetTheValues();

	}

	private void GetTheValues()
	{
		Names[0]=PlayerPrefs.GetString(HashIDs.TopScoreNameStr1);

		Names[1]=PlayerPrefs.GetString(HashIDs.TopScoreNameStr2);

		Names[2]=PlayerPrefs.GetString(HashIDs.TopScoreNameStr3);
		Names[3]=PlayerPrefs.GetString(HashIDs.TopScoreNameStr4);
		Names[4]=PlayerPrefs.GetString(HashIDs.TopScoreNameStr5);
		// Absent score keys read as 0, so on a fresh table any positive score qualifies.
		Scores[0]=PlayerPrefs.GetInt(HashIDs.TopScoreStr1);

		Scores[1]=PlayerPrefs.GetInt(HashIDs.TopScoreStr2);

		Scores[2]=PlayerPrefs.GetInt(HashIDs.TopScoreStr3);
		Scores[3]=PlayerPrefs.GetInt(HashIDs.TopScoreStr4);
		Scores[4]=PlayerPrefs.GetInt(HashIDs.TopScoreStr5);

		HasGotAllTheStorageValues=true;
	}

	// Update is called once per frame
	void Update () 
	{
		
		if(HasGotAllTheStorageValues)
		{
			// Once a high score is found the check stops; the score is read again from the
			// controller at save time.
			if(!IsHighScoreDetected)
				{	
					FindWhetherItIsAHighScore();
				}
		}

	}

	private void FindWhetherItIsAHighScore()
	{
		   // LowStore holds the running minimum in FindLowScore, so it is reset to a large value
		   // before each search, since the search only ever lowers it.
		   LowStore=10000000;

			LowestStoredScore=FindLowScore();
		 
		// The test is strictly greater: a score equal to the lowest entry does not count, e.g.
		// lowest 200 and score 200.
		if(localGameControllerMaster.Score>LowestStoredScore)
		{
			HighScoreDetected=localGameControllerMaster.Score;
			IsHighScoreDetected=true;
		}
	}

	private int FindLowScore()
	{
		for(int i=4;i>=0;i--)
			{
				if(LowStore>Scores[i])
				{
					LowStore=Scores[i];
				}
			}
		
		return LowStore;
	}

	private void NowStoreHighScoreAndName()
	{
		HighScoreDetected=localGameControllerMaster.Score;
		// Takes the first slot, in table order, whose score the new one beats, and moves the lower
		// entries down one: with 500, 400, 300, 200, 100 a score of 350 goes in before the 300 and
		// the 100 drops out. On -10 the table is saved unchanged.
		int recordIndex=FindTheRightRecord();
		if(recordIndex>=0 && recordIndex<=4)
		{
			for(int i=4;i>recordIndex;i--)
			{
				Scores[i]=Scores[i-1];
				Names[i]=Names[i-1];
			}
			Scores[recordIndex]=HighScoreDetected;
			Names[recordIndex]=NameString;
		}
		StoreTheValuesInStorage();
	}

	
	private int FindTheRightRecord()
	{
		for(int i=0;i<5;i++)
		{
			// With a strict comparison, a score that ties an entry is placed after it.
			if(HighScoreDetected>Scores[i])
			{
				return i;
			}
		}

		return -10;
	}

	private void StoreTheValuesInStorage()
	{
		PlayerPrefs.SetInt(HashIDs.TopScoreStr1,Scores[0]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr2,Scores[1]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr3,Scores[2]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr4,Scores[3]);
		PlayerPrefs.SetInt(HashIDs.TopScoreStr5,Scores[4]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr1,Names[0]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr2,Names[1]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr3,Names[2]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr4,Names[3]);
		PlayerPrefs.SetString(HashIDs.TopScoreNameStr5,Names[4]);
		// Save writes the preferences to disk now rather than on quit.
		PlayerPrefs.Save();

	}

	void OnGUI()
	{
		CheckCurrentResolution();
		
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;		
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(rx,ry,1.0f));
		

		if(!IsHighScoreFinallyStored)
			{
				// The panel waits for both a detected high score and the controller's
				// all-tasks-done flag.
				if(IsHighScoreDetected && localGameControllerMaster.IsAllLevelTasksAreDone)
				{
					if(!IsHighScoreSoundPlayed)
					{
						AudioSource.PlayClipAtPoint(highScoreSound,transform.position);
						IsHighScoreSoundPlayed=true;
					}
					GUI.DrawTexture(backGrndRect,backGroundTex,ScaleMode.StretchToFill);

				
				if(GUIButtonNewStyle(yourNameRect,enterNameTex))
				{
					// Each click opens the keyboard again with KeyString as its starting text.
					localKeyBoard=TouchScreenKeyboard.Open(KeyString);
					if(localKeyBoard.active)
						{
						KeyString=localKeyBoard.text;
						}
				}

					
					// This is checked on every GUI event after the first open. The finished text
					// becomes the name, and IsHighScoreFinallyStored closes the panel so the save
					// runs once.
					if(localKeyBoard!=null && localKeyBoard.done)
					{
						NameString=localKeyBoard.text;
						NowStoreHighScoreAndName();
						IsHighScoreFinallyStored=true;
					}
				
				}
		   }
	}

	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex)
	{
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		return GUI.Button(localRect,string.Empty,string.Empty);
	}

	private void CheckCurrentResolution()
	{
		if(currentWidth!=Screen.width || currentHeight!=Screen.height)
		{
			currentWidth=Screen.width;
			currentHeight=Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	/// <summary>
	/// Positions are fixed in 1920x1080 virtual units; the matrix in OnGUI handles the real screen
	/// size.
	/// </summary>
	private void CalculateVariousRectangles()
	{
		backGrndRect=new Rect(760f,200f,400f,400f);
		yourNameRect=new Rect(810f,550f,300f,100f);
		submitRect=new Rect(810f,520f,300f,100f);
	}
}

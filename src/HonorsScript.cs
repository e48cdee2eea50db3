/*
 * Shows a 4 by 3 grid of award images, each drawn unlocked or locked from flags read out of
 * PlayerPrefs once in Awake, plus a back button that returns to the start screen. All layout is
 * written in 1920x1080 coordinates, and a GUI matrix scales it to the real screen on each OnGUI
 * call.
 */
using UnityEngine;

public class HonorsScript : MonoBehaviour {
	
	public Texture2D menuBackground;
	public Texture2D gotomenuButton;
	
	public Texture2D[] honorsButtons = new Texture2D[12];
	public Texture2D[] honorsLockButtons = new Texture2D[12];

	public AudioClip buttonSelSound;

	
	private float currentWidth;
	private float currentHeight;
	
	/// <summary>
	/// Index i matches award key i+1 in HashIDs and texture i in both texture arrays; all three
	/// arrays need at least 12 entries because DrawAllHonors reads indices 0 to 11.
	/// </summary>
	private bool[] IsHonorsUnlocked = new bool[12];
	
	private Rect[] honorsButRect = new	Rect[12];
	private Rect backtomenuRect;

	
	private float nativeWidth = 1920;
	private float nativeHeight = 1080;
	
	private int width = 250;
	private int height = 250;
	
	
	void Awake()
	{
		// here read in the succeeded awards from memory
		
		ReadTheStoredAwardList();
		
	}
	
	private void ReadTheStoredAwardList()
	{

		// Each stored string must be text bool.Parse accepts, such as "True" or "False" in any
		// letter case; other text makes it throw and ends Awake at that line.
		IsHonorsUnlocked[0]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward1UnlockedStr));
		IsHonorsUnlocked[1]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward2UnlockedStr));
		IsHonorsUnlocked[2]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward3UnlockedStr));
		IsHonorsUnlocked[3]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward4UnlockedStr));
		IsHonorsUnlocked[4]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward5UnlockedStr));
		IsHonorsUnlocked[5]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward6UnlockedStr));
		IsHonorsUnlocked[6]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward7UnlockedStr));
		IsHonorsUnlocked[7]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward8UnlockedStr));
		IsHonorsUnlocked[8]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward9UnlockedStr));
		IsHonorsUnlocked[9]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward10UnlockedStr));
		IsHonorsUnlocked[10]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward11UnlockedStr));
		IsHonorsUnlocked[11]=bool.Parse(PlayerPrefs.GetString(HashIDs.IsAward12UnlockedStr));
		
	}
	
	
	void OnGUI()
	{
		
		CheckCurrentResolution();
		
		// Set the GUI matrix so the GUI will be scaled in all screen resolutions
		float rx = Screen.width / nativeWidth;
		// Integer screen size divided by the float native size gives float factors. For example,
		// 1280x720 yields about 0.667 on both axes, so the award at 200,150 with size 250 lands at
		// about 133,100 with size 167.
		float ry = Screen.height / nativeHeight;

		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1)); 
		
		// Drawn before the awards and the back button so they appear on top of it.
		GUI.DrawTexture (new Rect(0,0,nativeWidth,nativeHeight), menuBackground, ScaleMode.StretchToFill);
		
		DrawAllHonors();
				
		if( GUIButtonNewStyle(backtomenuRect , gotomenuButton))
		{
			AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);	
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}	
		
		
	}
	
	private void DrawAllHonors()
	{
		for(int i=0 ; i < 12 ; ++i)
		{
			if(IsHonorsUnlocked[i])
			{
				GUI.DrawTexture(honorsButRect[i],honorsButtons[i],ScaleMode.StretchToFill);
			}
			else
			{
				GUI.DrawTexture(honorsButRect[i],honorsLockButtons[i],ScaleMode.StretchToFill);
			}	
		}
	}
	
	
	/// <summary>
	/// Draws the texture, then places a GUI.Button with no text over the same area to detect the
	/// click; returns true for the GUI event in which that click lands.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect , Texture2D localTex)
	{
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		return GUI.Button(localRect , string.Empty,string.Empty);

	}
	
	
	private void CheckCurrentResolution()
	{
		if(  currentWidth != Screen.width  || currentHeight != Screen.height  )
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			// calculate the requisite rectangles
			CalculateVariousRectangles();
		}			
	}
	
	private void CalculateVariousRectangles()
	{
		
		// Columns start at x 200 and are 400 apart; rows sit at y 150, 450 and 750, 300 apart, all
		// in native coordinates.
		honorsButRect[0] = new Rect( 200,150 , width , height );
		honorsButRect[1] = new Rect( 600,150 , width , height );
		honorsButRect[2] = new Rect( 1000,150 , width , height );
		honorsButRect[3] = new Rect( 1400,150 , width , height );
		
		honorsButRect[4] = new Rect( 200,450 , width , height );
		honorsButRect[5] = new Rect( 600,450 , width , height );
		honorsButRect[6] = new Rect( 1000,450 , width , height );
		honorsButRect[7] = new Rect( 1400,450 , width , height );
		
		honorsButRect[8] = new Rect( 200,750 , width , height );
		honorsButRect[9] = new Rect( 600,750 , width , height );
		honorsButRect[10] = new Rect( 1000,750 , width , height );
		honorsButRect[11] = new Rect( 1400,750 , width , height );
		
		
		// Spans x 800 to 1160 and y 900 to 990 in native space.
		backtomenuRect = new Rect( 800  , 900  , 360 , 90         );
	}

}

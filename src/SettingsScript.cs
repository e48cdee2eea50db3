/*
 * Draws a settings menu with immediate-mode GUI, laid out in a 1920x1080 space that is scaled to
 * the real screen. Two buttons step the music and SFX values, first read from PlayerPrefs in
 * Awake. Another button overwrites saved progress, purchases and high scores with defaults, and
 * the last one saves and loads the start scene. Both volume values are written back to PlayerPrefs
 * on every OnGUI pass.
 */
using UnityEngine;

public class SettingsScript : MonoBehaviour 
{

	public Texture2D menuBackground,bgmusicButton, resetStorageButton,gotomenuButton, sfxvolButton;
	/// <summary>
	/// Design resolution: every rectangle is given in these units.
	/// </summary>
	private float nativeWidth = 1920;
	private float nativeHeight = 1080;
	private GUIStyle customStyle1;
	private float currentWidth;
	private float currentHeight;
	
	private Rect bgmusicButRect, bgmusicValueRect;
	private Rect sfxvolButRect, sfxValueRect;
	private Rect backtomenuRect,resetStorageRect;
	
	public AudioClip buttonSelSound;
	
	private int BGMusicValue,SFXValue;


	void Awake()
	{
		customStyle1 = new GUIStyle ();
		customStyle1.fontSize = 50;
		customStyle1.fontStyle = FontStyle.Bold;
		customStyle1.normal.textColor = Color.red;

		BGMusicValue=PlayerPrefs.GetInt (HashIDs.BgMusicLevelStr);
		SFXValue=PlayerPrefs.GetInt (HashIDs.SFXVolumeLevelStr);
	}
	
	void OnGUI () 
	{
		CheckCurrentResolution ();
		// Example: at 1280x720, rx = ry = 2/3, so a 360x90 button is drawn as 240x60.
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1));
		
		GUI.DrawTexture (new Rect (0f, 0f, nativeWidth, nativeHeight), menuBackground, ScaleMode.StretchToFill);
		
		// Each press adds 10 while the value is 90 or less, so it runs 90, 100 and then wraps to
		// 0.
		if (GUIButtonNewStyle (bgmusicButRect, bgmusicButton)) 
		{
			AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
			
			//For increasing the BG Music Volume

			if(BGMusicValue<=90)
				BGMusicValue+=10;
			else
				BGMusicValue=0;
		}
		GUI.Box (bgmusicValueRect, BGMusicValue.ToString (), customStyle1);
		
		if (GUIButtonNewStyle (sfxvolButRect, sfxvolButton)) 
		{
			AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
			
			//For increasing the SFX Volume

			if(SFXValue<=90)
				SFXValue+=10;
			else
				SFXValue=0;
		}
		GUI.Box (sfxValueRect, SFXValue.ToString (), customStyle1);
		
		if (GUIButtonNewStyle (resetStorageRect, resetStorageButton)) 
		{
			AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
			ResetStorageParameters();
			
		}
		
		
		
		if (GUIButtonNewStyle (backtomenuRect, gotomenuButton)) 
		{
			AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
			
			PlayerPrefs.Save();
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}

		//Setting values in the prefs
		PlayerPrefs.SetInt (HashIDs.BgMusicLevelStr, BGMusicValue);
		PlayerPrefs.SetInt (HashIDs.SFXVolumeLevelStr, SFXValue);
		// OnGUI runs several times per frame, once for each GUI event, so these writes and the
		// save repeat continuously while the menu is open.
		PlayerPrefs.Save ();
	}

	/// <summary>
	/// Writes a default for every saved key. Gun 1 is marked bought with 20 clips, while the other
	/// guns and the scope are not bought. The two volume fields are also reset, so the displayed
	/// values show 50 at once.
	/// </summary>
	public void ResetStorageParameters()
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
		BGMusicValue=50;
		SFXValue=50;
		PlayerPrefs.SetInt (HashIDs.BgMusicLevelStr, BGMusicValue);
		PlayerPrefs.SetInt (HashIDs.SFXVolumeLevelStr, SFXValue);
		PlayerPrefs.Save ();

	}
	
	
	//----------------------------------------------------------------
	// Function which only takes in the button rect and the texture rect
	//
	// returns a bool, which when true means the button has been pressed
	//----------------------------------------------------------------
	
	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
	{
		GUI.DrawTexture (localRect, localTex, ScaleMode.StretchToFill);
		// The texture is drawn first, then a button with empty text and an empty style is placed
		// over the same rect to catch the click.
		return GUI.Button (localRect, string.Empty, string.Empty);
	}
	
	void CheckCurrentResolution()
	{
		// Both fields start at 0, so the first call always builds the rectangles. After that they
		// are rebuilt only when the screen size changes.
		if (currentWidth != Screen.width || currentHeight != Screen.height) 
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
		
	}
	
	/// <summary>
	/// These values are fixed in the 1920x1080 space; GUI.matrix, not this method, adapts them to
	/// the actual resolution.
	/// </summary>
	void CalculateVariousRectangles()
	{
		bgmusicButRect=new Rect(700,250,360,90);
		bgmusicValueRect=new Rect(1100,270,300,90);
		sfxvolButRect=new Rect(700,450,360,90);
		sfxValueRect=new Rect(1100,470,300,90);
		resetStorageRect=new Rect(700,650,360,90);
		backtomenuRect=new Rect(700,850,360,90);
	}
}

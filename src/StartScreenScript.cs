/*
 * Shows the main menu: a full-screen background and five textured buttons, each of which plays a
 * click and loads a scene by a build index from HashIDs. OnGUI refreshes the layout when the
 * window size changes, then scales a 1920x1080 design space onto the screen so the fixed
 * rectangles fit any resolution.
 */
using UnityEngine;

public class StartScreenScript : MonoBehaviour 
{
	public  Texture2D
	menuBackgroundLand,
	
	playButton,
	settingsButton,
	controlsButton,
	creditsButton,
	awardsButton;
	
	//Music and Sound
	public  AudioClip buttonSelSound;
	
	
	private float currentWidth;
	private float currentHeight;
	
	//Normal buttons
	private Rect playButRect;
	private Rect settingButRect;
	private Rect controlsButRect;
	private Rect creditsButRect;
	private Rect awardsButRect;
	
	int 
	SavedHighScore;
	int 
	LevelEndScore;
	int 
	ZeroStringValue;
	GUIStyle customStyle1;
	
	private int
		currentLevelNumber;
	
	bool 
	IsValueStoringHappened;
	int 
	storeValueCounter;
	
	//dynamic GUI resizing
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	
	
	
	
	
	
	
	void Awake()
	{
		customStyle1 = new GUIStyle();
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
		
		// PlayerPrefs returns 0 here if no level has been stored.
		currentLevelNumber =  PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr );
		
		
	}
	void GetTheScoreValues()
	{
		
	}
	void Update () 
	{
	
	}
	bool IsAllScoreValuesRetrieved()
	{
	return true;
	}
	void SaveTheValues()
	{
	}
	
	
	void OnGUI()
	{
		// Must run before the buttons: on the first call currentWidth is 0, so the rectangles get
		// computed; until then they are zero-sized.
		this.CheckCurrentResolution();
		//for dynamic GUI resizing
		
		// compute how much we need to scale the GUI
		float resize = Screen.width  / nativeWidth;
		float resizeY = Screen.height  / nativeHeight;


		// apply the scaling (using a vector for the 3 scaling value and a quaternion for the rotation we don't need here)
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3( resize,  resizeY, 1));
		
		
		
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight), menuBackgroundLand ,ScaleMode.StretchToFill);
		
		
		
		// Buttons are tested top to bottom in one call; loading a scene does not stop the later
		// buttons from being drawn in that call.
		if(this.GUIButtonNewStyle(playButRect, playButton))
		{
			//Sound
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			
			Application.LoadLevel(HashIDs.MapLevelSceneNumber);

		}
		
		if(this.GUIButtonNewStyle(settingButRect, settingsButton))
		{
			//Sound
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.SettingsScreenSceneNumber);
		}
		
		if(this.GUIButtonNewStyle(controlsButRect, controlsButton))
		{
			//Sound
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.ControlsScreenNumber);
		}
		
		if(this.GUIButtonNewStyle(awardsButRect, awardsButton))
		{
			//Sound
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.HonorsScreenNumber);
		}
		
		if(this.GUIButtonNewStyle(creditsButRect, creditsButton))
		{
			//Sound
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			//Credits screen comes up!!!
			Application.LoadLevel(HashIDs.CreditsScreenSceneNumber);
		}
		
	}//end of OnGUI
	
	/// <summary>
	/// Works like GUIButtonNewStyle, but while IsValueStoringHappened is false it only draws the
	/// texture and reports no click.
	/// </summary>
	private bool GUIButtonNewStyleConditional(Rect localRect,Texture2D localTex)
	{
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		if(IsValueStoringHappened)
		return GUI.Button (localRect, string.Empty,string.Empty);
		return false;
	}
	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex)
	{
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		return GUI.Button (localRect, string.Empty,string.Empty);
	}
	
	
	void CheckCurrentResolution()
	{
		if (currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();	
		}
	}
	
	
	/// <summary>
	/// One column at x 825 in the order play, settings, controls, awards, credits, each 125 design
	/// units below the last.
	/// </summary>
	void CalculateVariousRectangles()
	{
		playButRect = new Rect(825, 150, 360,128);
		settingButRect = new Rect(825, 275, 360,128);
		controlsButRect = new Rect(825, 400, 360,128);
		awardsButRect = new Rect(825, 525, 360,128);
		creditsButRect = new Rect(825, 650, 360,128);
		
	}
	
}

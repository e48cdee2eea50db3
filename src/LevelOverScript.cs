/*
 * Level-complete popup: once the controller reports IsLevelReallyDone, each OnGUI call plays the
 * completion sound a single time and draws a texture that expands from a base rectangle placed at
 * 45% by 40% of the screen.
 */
using UnityEngine;

public class LevelOverScript : MonoBehaviour {
	
	public Texture2D levelOverButton;
	public AudioClip levelOverSound;
	
	private Rect loButtNormalRect;
	private Rect loButtRect;
	
	private int counterForEffect;
	
	private float currentWidth;
	private float currentHeight;	

	private bool IsPopupDone;
	
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	
	private bool IsLevelOverSoundPlayed;
	
	private float sfxValue;
	
	void Awake()
	{

		localGameController=GameObject.FindGameObjectWithTag("GameController");
		// Needs a GameController-tagged object with GameControllerMaster in the scene by the time
		// Awake runs.
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
	
		// The SFX setting is kept as a whole percentage, so 40 becomes 0.4 for PlayClipAtPoint's
		// volume.
		sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100.0f;
	
		IsLevelOverSoundPlayed=false;
		
		counterForEffect=0;
		IsPopupDone=false;
	}

	void OnGUI()
	{
	
		if(localGameControllerMaster.IsLevelReallyDone)
		{
			CheckCurrentResolution();
		
			if(!IsLevelOverSoundPlayed)
			{
				AudioSource.PlayClipAtPoint(levelOverSound, transform.position , sfxValue);
				IsLevelOverSoundPlayed=true;
			}
		
			ModifyTheRect();
			GUI.Box(loButtRect,levelOverButton,GUIStyle.none);	
		}
	
	}
	
	private void ModifyTheRect()
	{

		if(!IsPopupDone)
		{
			counterForEffect++;
		
			float tempX=loButtRect.x;
			float tempY=loButtRect.y;
		
			float tempWidth=loButtRect.width;
			float tempHeight=loButtRect.height;	
		
			// Growth is per OnGUI call, and there can be several calls in one frame: 1 left, 1 up,
			// 1 wider and 0.5 taller each time, for 51 calls. At 1280x720 it goes from 576,288 at
			// 230.4x86.4 to 525,237 at 281.4x111.9.
			loButtRect=new Rect( tempX-(1.0f) , tempY-(1.0f)  , tempWidth +(1.0f) , tempHeight +(0.5f)          );	
		
			if(counterForEffect>50)
				IsPopupDone=true;
		}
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
	
		loButtNormalRect = new Rect( (Screen.width * 0.450f) , (Screen.height * 0.400f)  , (Screen.width * 0.180f) , (Screen.height * 0.120f)         );	
		// Resizing the screen puts the popup back to this base rectangle without resetting
		// counterForEffect.
		loButtRect=loButtNormalRect;
	}
	
	
}

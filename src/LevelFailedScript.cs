/*
 * Level-failed popup: while the controller reports IsHealthDeclinedFully, OnGUI plays the fail
 * sound once and draws a texture that grows for a short time from a screen-relative base
 * rectangle.
 */
using UnityEngine;

public class LevelFailedScript : MonoBehaviour 
{
	public Texture2D levelFailedButton;
	public AudioClip levelFailSound;
	
	private Rect lfButtNormalRect;
	private Rect lfButtRect;
	
	private int counterForEffect;
	
	private float currentWidth;
	private float currentHeight;	

	private bool IsPopupDone;
	private bool IsLvlFailSoundPlayed;
	
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;

	private float sfxValue;
	
	void Awake()
	{
	
		// The stored SFX level is an int percentage, so 75 gives volume 0.75; dividing by 100.0f
		// keeps the fraction.
		sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100.0f;
	
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		// Requires an object tagged GameController carrying GameControllerMaster when Awake runs.
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
	
		counterForEffect=0;
		IsPopupDone=false;
		IsLvlFailSoundPlayed=false;
	}

	void OnGUI()
	{
	
		if(localGameControllerMaster.IsHealthDeclinedFully)
		{
			CheckCurrentResolution();
		
			if(!IsLvlFailSoundPlayed)
			{
				AudioSource.PlayClipAtPoint(levelFailSound, transform.position , sfxValue);
				IsLvlFailSoundPlayed=true;
			}
		
			ModifyTheRect();
			GUI.Box(lfButtRect,levelFailedButton,GUIStyle.none);	
		}
	
	}
	
	private void ModifyTheRect()
	{

		if(!IsPopupDone)
		{
			counterForEffect++;
		
			float tempX=lfButtRect.x;
			float tempY=lfButtRect.y;
		
			float tempWidth=lfButtRect.width;
			float tempHeight=lfButtRect.height;	
		
			// Each call moves the box 1 left and 1 up and adds 1 to the width and 0.5 to the
			// height; OnGUI can run more than once per frame, so growth is per call. After 51
			// calls, at 1920x1080, it goes from 864,432 at 345.6x129.6 to 813,381 at 396.6x155.1.
			lfButtRect=new Rect( tempX-(1.0f) , tempY-(1.0f)  , tempWidth +(1.0f) , tempHeight +(0.5f)          );	
		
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
	
		lfButtNormalRect = new Rect( (Screen.width * 0.450f) , (Screen.height * 0.400f)  , (Screen.width * 0.180f) , (Screen.height * 0.120f)         );	
		// A resolution change restarts the popup at the base size, but counterForEffect keeps its
		// count.
		lfButtRect=lfButtNormalRect;
	}
	
}

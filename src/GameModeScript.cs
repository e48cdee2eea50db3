/*
 * Draws the game-mode menu with Unity's immediate-mode GUI: a full-screen background and two
 * texture buttons. Each button plays a click sound, loads the map scene and stores the chosen mode
 * under the GameModeNumber PlayerPrefs key, 0 for the classic button and 1 for time attack. Button
 * rectangles are cached and rebuilt only when the screen size changes.
 */
using UnityEngine;

public class GameModeScript : MonoBehaviour {

	public Texture2D menuBackground;

	public Texture2D classicButton;
	public Texture2D timeattackButton;

	public AudioClip buttonSelSound;

	private float currentWidth;
	private float currentHeight;

	private Rect classicbuttonRect;
	private Rect timeattackbuttonRect;
	
	void OnGUI()
	{
		
		// currentWidth and currentHeight start at 0, so the first call builds the rectangles
		// before the buttons below use them.
		CheckCurrentResolution();
		
		
		GUI.Box(new Rect(0, 0, Screen.width, Screen.height), menuBackground);
		
	 	if ( GUI.Button (classicbuttonRect, classicButton)) 
		{
			AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
			Application.LoadLevel(HashIDs.MapLevelSceneNumber);
			PlayerPrefs.SetInt("GameModeNumber", 0);
		}
		
	 	if ( GUI.Button (timeattackbuttonRect, timeattackButton)) 
		{
			AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
			Application.LoadLevel(HashIDs.MapLevelSceneNumber);
			PlayerPrefs.SetInt("GameModeNumber", 1);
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
		// Both buttons start at 42.5% of the width and are 15% wide, so they are centred. At
		// 1920x1080 they are 816 to 1104 across, with classic at y 378 and time attack at y 594,
		// each 108 high.
		classicbuttonRect = new Rect( (Screen.width * 0.425f) , ((Screen.height * 0.5f) - (Screen.height * 0.15f))  , (Screen.width * 0.150f) , (Screen.height * 0.100f)         );	
		timeattackbuttonRect = new Rect( (Screen.width * 0.425f) , ((Screen.height * 0.5f) + (Screen.height * 0.05f))  , (Screen.width * 0.150f) , (Screen.height * 0.100f)         );	
	}	
	
}

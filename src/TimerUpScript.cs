/*
 * Draws a texture popup once the game controller reports that the time limit has expired, growing
 * it over its first GUI passes. Each pass rebuilds the base rectangle only when the screen size
 * changes, then enlarges the working rectangle until the growth counter passes 50, after which the
 * popup is drawn at its final size. Nothing here sets the expiry flag; it only reads it.
 */
using UnityEngine;

public class TimerUpScript : MonoBehaviour {
	public Texture2D timerOverButton;
	
	private Rect toButtNormalRect;
	private Rect toButtRect;
	
	private int counterForEffect;
	
	//Scaling Variables
	private float currentWidth;
	private float currentHeight;

	private bool IsPopupDone;
	
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	//----------------------------------------------------------------------------------------
	void Awake(){
		localGameController = GameObject.FindGameObjectWithTag("GameController");  
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		
		counterForEffect = 0;
		IsPopupDone = false;
	}
	//----------------------------------------------------------------------------------------
	void OnGUI(){
		if( localGameControllerMaster.IsTimeLimitExpired ){//if time is up then show this butt
			CheckCurrentResolution();
			ModifyTheRect();
			GUI.Box( toButtRect, timerOverButton, GUIStyle.none );
		}

	}
	//----------------------------------------------------------------------------------------
	void ModifyTheRect(){
		// Growth is counted per OnGUI call, not per frame, and Unity can call OnGUI more than once
		// a frame. The counter is raised before the check, so the rectangle grows 51 times.
		if(!IsPopupDone){
			counterForEffect++;
			float oneX = toButtRect.x;
			float oneY = toButtRect.y;
			float oneWidth = toButtRect.width;
			float oneHeight = toButtRect.height;
			// The right edge stays put (x-1 plus width+1) and the bottom edge rises by 0.5, so the
			// popup grows only toward the top-left. Example: (500,300,100,50) becomes
			// (499,299,101,50.5).
			toButtRect = new Rect(oneX-1, oneY-1, oneWidth+1, oneHeight+0.5f);
			
			if(counterForEffect > 50){
				IsPopupDone = true;
			}	
		}
	}
	//----------------------------------------------------------------------------------------
	void CheckCurrentResolution(){
        if(currentWidth != Screen.width || currentHeight != Screen.height){
            currentWidth = Screen.width;
            currentHeight = Screen.height;
            CalculateVariousRectangles();  
		}
	}
	//----------------------------------------------------------------------------------------
	void CalculateVariousRectangles(){
		// These are raw screen pixels with no GUI matrix. At 1920x1080 this gives (864, 561.6,
		// 345.6, 129.6). A resize resets toButtRect, but IsPopupDone stays set, so after a resize
		// the popup stays at its base size.
		toButtNormalRect = new Rect(Screen.width*0.45f, Screen.height*0.52f, Screen.width*0.18f, Screen.height*0.12f );
		toButtRect = toButtNormalRect;
	}	
}

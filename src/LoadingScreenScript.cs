/*
 * Loading screen that reads a target level from PlayerPrefs and cycles arrow textures in Update.
 * From OnGUI it loads the first level scene once more than 100 GUI calls have passed and the
 * target level reports as fully streamed.
 */
using UnityEngine;

public class LoadingScreenScript : MonoBehaviour {
	
	public Texture2D gameBackGround;
	public Texture2D loadingButton;
	
	private Rect loadingButtonRect;
	
	private Rect arrowButtonRect;
	
	private float currentWidth;
	private float currentHeight;
	
	private int NextLevelNumber;

	private int CounterForLoading;
	private	int CounterForArrowTexChange;
	private	int ArrowTexIndex;
	
	private GUIStyle customStyle1; // for font of the numbers

	private float nativeWidth = 1920;
	private float nativeHeight = 1080;
	
	public Texture2D[] arrowButtons = new Texture2D[8];
	
	
	void Awake()
	{

		CounterForLoading=0;
		CounterForArrowTexChange=0;
		ArrowTexIndex=0;
		
		// Read from the NextLevelToBeLoaded key; here it is only used for the stream progress
		// check.
		NextLevelNumber=PlayerPrefs.GetInt("NextLevelToBeLoaded");
		
	
	}	
	
	// Update is called once per frame
	void Update () {
		UpdateArrowTexIndex();
	}
	
	
	private void UpdateArrowTexIndex()
	{
		CounterForArrowTexChange++;
		// Every 11th frame the index advances: 1 at frame 11, up to 6 at frame 66, then back to 0
		// at frame 77, so textures 0 to 6 each show for 11 frames.
		if(CounterForArrowTexChange%11==0)
		{
			if(ArrowTexIndex<6)
			{
				ArrowTexIndex++;
			}
			else
			{
				ArrowTexIndex=0;
			}
		}
		
	}
	
	void OnGUI()
	{
		
		customStyle1=new GUIStyle();
		customStyle1.normal.textColor=Color.white;
		customStyle1.fontSize=60;		
		
		CheckCurrentResolution();
	
		// Set the GUI matrix so the GUI will be scaled in all screen resolutions
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;

		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1)); 
	
		// Counts OnGUI calls, not frames, since Unity can call OnGUI several times per frame.
		CounterForLoading++;
	
		GUI.DrawTexture (new Rect(0,0,nativeWidth,nativeHeight), gameBackGround, ScaleMode.StretchToFill);
		
		DrawArrowTexByIndex();
		
		// CAUTION
		if(CounterForLoading>100 && Application.GetStreamProgressForLevel(NextLevelNumber)==1.0f)
		{
			// Loads HashIDs.FirstLevelSceneNumber rather than NextLevelNumber; NextLevelNumber
			// only gates the load through GetStreamProgressForLevel, which returns 1.0 once that
			// level is available.
			Application.LoadLevel(HashIDs.FirstLevelSceneNumber);		
		}
		
	}
	
	private void DrawArrowTexByIndex()
	{
	
		GUI.DrawTexture(arrowButtonRect,arrowButtons[ArrowTexIndex]);
	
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
	
		loadingButtonRect = new Rect( 700  , 450  , 360 , 90         );	
		// Native 1920x1080 coordinates, scaled to the screen by GUI.matrix.
		arrowButtonRect = new Rect( 1550  , 150  , 90 , 90         );	
	}	
}

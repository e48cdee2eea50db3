using UnityEngine;

/// <summary>
/// Counts a level's time limit down on screen and tells the game controller once the limit has run
/// out.
/// </summary>
public class TimerObjectScript : MonoBehaviour {
	private float startTime;				//Time at the start
	private float currentTime;				//Time now
	private float maxTime;
	private float durationTime;				//Duration of the game time so far
	public float guiTime;
	private string textTime;
	
	public bool IsTimerUp;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	
	private bool IsTheTimerObjectCanStart;
	private bool IsTimerInitialParametersSet;

	private Rect TimerTextrect;
	
	private Font oneFont;
	private GUIStyle customTextStyle1;
	
	//Scaling Variables
	private float nativeWidth = 1920;
	private float nativeHeight = 1080;
	private float rx;
	private float ry;
	
	private float currentWidth;
	private float currentHeight;

	//----------------------------------------------------------------------------------------
	void Awake(){
		localGameController = GameObject.FindGameObjectWithTag("GameController");  
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();  
		
		IsTimerUp = false;
		IsTheTimerObjectCanStart = false;
		IsTimerInitialParametersSet = false;

		oneFont = (Font) Resources.Load("AERO", typeof(Font));

		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontSize= 50; 
	}
	//----------------------------------------------------------------------------------------
	void Update () {
		// Waits for the controller's first load, because maxTime comes from it; until then guiTime
		// stays 0 and no countdown runs.
		if( !IsTimerInitialParametersSet && localGameControllerMaster.IsFirstInfoGotLoaded ){
			SetTheInitialParameters();
			IsTimerInitialParametersSet = true;
			IsTheTimerObjectCanStart = true;	//The timer object can Start now (basically the game has been started)
		}
		
		// The check is a strict "< 0", so expiry is flagged about a second after the display
		// first shows 00:00. It is raised again on every later frame and is never cleared here.
		if( guiTime < 0  && localGameControllerMaster.IsTimerPresentForThisLevel ){
			IsTimerUp = true;
			localGameControllerMaster.IsTimeLimitExpired = true;	//message to gameController that timer is up
		}
	}
	//----------------------------------------------------------------------------------------
	void SetTheInitialParameters(){
		startTime = Time.time;
		// Timing starts when the controller data arrives, not when the scene starts. With a limit
		// of 90, guiTime is 90 - (Time.time - startTime).
		maxTime = localGameControllerMaster.TimerMaxLimit;
	}
	//----------------------------------------------------------------------------------------
	void OnGUI(){
		CalculateVariousRectangles();
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1));//Rescaling stuffs
		
		if( IsTheTimerObjectCanStart ){
			currentTime = Time.time;
			// guiTime is recomputed in OnGUI, which can run several times per frame. Update
			// therefore reads the value from the previous GUI pass.
			durationTime = currentTime - startTime;
			guiTime = maxTime - durationTime;
		}
		
		// The int cast truncates toward zero. For example, 125.7 gives 2 minutes and 5 seconds,
		// shown as 02:05.
		int minutes = (int) (guiTime / 60); 					//Divide the guiTime by sixty to get the minutes.
		int seconds = (int) (guiTime % 60); 					//Use the remainder for the seconds.
		
		textTime = System.String.Format("{0:00}:{1:00}", minutes, seconds); // convert the floats to an integer and create the formatted timer on the string.
		
		// Nothing is drawn once guiTime goes negative, so a value such as -0.4, which would format
		// as 00:00, never appears.
		if( localGameControllerMaster.IsTimerPresentForThisLevel && guiTime >= 0  ){
			GUI.Box (TimerTextrect, textTime , customTextStyle1);
		}
	}
	//----------------------------------------------------------------------------------------
	void CalculateVariousRectangles(){
        // The scale factors are rebuilt only when the screen size changes. The rect is in
        // 1920x1080 units and the GUI matrix stretches it to the screen.
        if(currentWidth != Screen.width || currentHeight != Screen.height){
            currentWidth = Screen.width;
            currentHeight = Screen.height;
            
            rx = Screen.width / nativeWidth;
            ry = Screen.height / nativeHeight;
            
            TimerTextrect = new Rect(915, 100 , 60, 40);			
		}
	}
	//----------------------------------------------------------------------------------------
}

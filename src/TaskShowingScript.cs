/*
 * Shows a small task button; a click opens an enlarged panel with ticks for completed tasks, which
 * closes itself after 500 OnGUI calls. Update copies task flags from the GameControllerMaster on
 * the object tagged GameController. The scene index sets how many ticks may appear.
 */
using UnityEngine;


public class TaskShowingScript : MonoBehaviour
{
	//Tasks Image
	public Texture2D
	tick1Tex,
	tick2Tex,
	tick3Tex,
	tick4Tex,
	taskButtonBlank,
	taskButtonSmall,
	taskButtonBig;
	
	public AudioClip buttonSelSound;

	
	
	GameObject
	localGameController;
	
	GameControllerMaster
	localGameControllerMaster;
	
	
	
	private float currentWidth;
	private float currentHeight;
	
	//Normal buttons
	private Rect taskButtNormalRect;
	private Rect taskButtPopupRect;
	
	
	private Rect taskButtRect;
	
	
	
	bool 
		IsPopUpCanBeDone;
	
	bool 
		IsPopUpStarted;
	
	bool
		IsTask1Done,
		IsTask2Done,
		IsTask3Done,
		IsTask4Done;
	
	private Rect tickRect;
	
	int 
		NoOfTasksForThisLevel;
	
	int 
		localLoadedLevelNumber;
	
	int 
		counterForPopUp;
	
	
	
	
	
	
	void Awake()
	{
		localGameController = GameObject.FindGameObjectWithTag(Tags.gameController);
		// Needs a GameController-tagged object with a GameControllerMaster; otherwise this line or
		// Update throws a NullReferenceException.
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		
		IsPopUpStarted = false;
		IsPopUpCanBeDone = false;
		
		IsTask1Done = false;
		IsTask2Done = false;
		IsTask3Done = false;
		SetTheTasksForLevel();
	}
	
	void SetTheTasksForLevel()
	{
		localLoadedLevelNumber = Application.loadedLevel;
		
		// Keyed on the loaded scene's build index, so on scene 15 only the first tick can appear.
		switch(localLoadedLevelNumber)
		{
		case 9:
			NoOfTasksForThisLevel = 3;
			break;
		
		case 15:
			NoOfTasksForThisLevel = 1;
			break;
			
		default:
			NoOfTasksForThisLevel = 4;
			break;
		}
		
		
	}
	
	void Update ()
	{
		this.UpdateTheTasksDone();
	}
	
	void UpdateTheTasksDone()
	{
		IsTask1Done = localGameControllerMaster.IsLevelTask1Done;
		IsTask2Done = localGameControllerMaster.IsLevelTask2Done;
		
	}//end of Update TheTasksDone
	
	
	void OnGUI()
	{
		this.CheckCurrentResolution();
		this.CorrectRectangleSizeForPopUp();
		
		// The button is offered only while the panel is closed, so a click cannot restart an open
		// popup.
		if(!IsPopUpCanBeDone)
		{
			if(GUI.Button (taskButtRect,taskButtonBlank,GUIStyle.none))
			{
				if(IsPopUpCanBeDone == false)
				{
					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					IsPopUpCanBeDone = true;
					IsPopUpStarted = false;
				}
			}
		}
		
		if(IsPopUpStarted)
		{
			GUI.DrawTexture(taskButtRect,taskButtonBig);
			
			if(IsTask1Done)
			GUI.DrawTexture(tickRect,tick1Tex);
			
			if(NoOfTasksForThisLevel >1 && IsTask2Done)
			GUI.DrawTexture(tickRect,tick2Tex);
			
			if(NoOfTasksForThisLevel >2 && IsTask3Done)
			GUI.DrawTexture(tickRect,tick3Tex);
			
			if(NoOfTasksForThisLevel >3 && IsTask4Done)
			GUI.DrawTexture(tickRect,tick4Tex);
		}
		else
		{
			GUI.DrawTexture(taskButtRect,taskButtonSmall);
		}
		
	}//end of Ongui
	
	
	/// <summary>
	/// The first call after a click swaps in the popup rect and adds 2; each later call adds 1, and
	/// the panel closes when the counter reaches a multiple of 501. The counter never resets, so
	/// from 0 the first popup closes at 501 and the next, starting at 501, closes at 1002, each
	/// after 500 calls.
	/// </summary>
	void CorrectRectangleSizeForPopUp()
	{
		if(IsPopUpCanBeDone)
		{
			if(IsPopUpStarted == false)
			{
				taskButtRect = taskButtPopupRect;
				IsPopUpStarted = true;
				counterForPopUp++;
				
			}
			counterForPopUp++;
			if(counterForPopUp%501==0)
			{
				IsPopUpCanBeDone = false;
				IsPopUpStarted = false;
				taskButtRect = taskButtNormalRect;
			}
		}
		else
		{
			taskButtRect = taskButtNormalRect;
		}
		
	}//end of corerct rectangle size for pop up
	
	 void CheckCurrentResolution()
	{
		if (currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();

		}
	}
	
	
	void CalculateVariousRectangles()
	{
		// These are real pixels, not scaled design units: at 1920x1080 the normal button sits at
		// 1344, 54 with size 345.6 by 129.6.
		taskButtNormalRect = new Rect(Screen.width *0.700f, Screen.height *0.05f, Screen.width*0.180f, Screen.height *0.12f);
		
		taskButtPopupRect = new Rect(Screen.width *0.4f, Screen.height *0.25f, Screen.width*0.38f, Screen.height *0.33f);
		
		// Equal to the popup rect, so each tick image is drawn across the whole open panel.
		tickRect = new Rect(Screen.width *0.4f, Screen.height *0.25f, Screen.width*0.38f, Screen.height *0.33f);
		
		
	}//end of Set The Rectangle Values
	
}//end of Task Showing Script

/*
 * Tracks map input against bunker positions held by the tagged GameController4Map. Awake caches
 * the main camera, the controller and the screen size. OnGUI refreshes rx and ry as the ratio of
 * the current screen to the 1920x1080 native size. MoveByMouse turns a click into native
 * coordinates with y measured from the top. BuildTheBoundingBoxes makes one 20x20 box per bunker
 * vector, and CheckForMatchingBunkerNumber picks the first selectable box that contains a point.
 */
using System;
using UnityEngine;
using System.Collections.Generic;

public class AreaObjectScript : MonoBehaviour 
{
	//Local Game Object
	private GameObject localgameControllerObject;
	private GameController4Map localGameController;

	//Normal Mouse grabber variables
	private GameObject gameCamera;
	private Vector2 onMapClickPoint;

	//Selection box checker
	public bool  IsABunkerGotSelected;
	public int BunkerNumberSelected;

	//--------------------------
	private List<Rect> lstBunkerBounds = new List<Rect>();

	private bool IsBuildingBoundsAssembled;
	private int testCounter;

	public Texture2D testTexture;

	private float currentWidth;
	private float currentHeight;

	//Experiment
	float ScreenWidth;
	float ScreenHeight; 

	//Experiment
	Rect testRectangle = new Rect ( 100f,100f,50f,50f);
	Vector2 boundBoxOffset = new Vector2 (20f,20f);
	//---------------------------

	//Our Native Screen Resolution
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	private float rx;
	private float ry;
	//----------------


	void Awake() 
	{
		gameCamera = GameObject.FindGameObjectWithTag("MainCamera");

		localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");

		if (localgameControllerObject != null)
		{
			localGameController = (GameController4Map)localgameControllerObject.GetComponent(typeof(GameController4Map));
		}

		if (localGameController == null)
		{
			Debug.Log("Could not find game controller");
		}

		ScreenWidth = Screen.width;
		ScreenHeight = Screen.height;
	}

	void BuildTheBoundingBoxes()
	{
		foreach ( Vector2 zVector in localGameController.Level1NewBunkerVectors)
		{
			// Each box is centred on its vector, so box i lines up with index i of
			// Level1NewBunkerVectors.
			lstBunkerBounds.Add(new Rect( zVector.x-10f, zVector.y-10f, 20f, 20f));
		}
	}

	void Update ()
	{
	}
	
	private void MoveByMouse()
	{	
		if ( Input.GetMouseButtonDown(0))
		{
			// This divides by rx and ry, so OnGUI must have run first. At 960x540, rx and ry are
			// 0.5 and a click at (480, 140) becomes (960, 800).
			onMapClickPoint = new Vector2 ( Input.mousePosition.x/rx ,  (ScreenHeight - Input.mousePosition.y)/ry);
		}
	}

	private void MoveByTouch()
	{
		if ( Input.touchCount > 0 )
		{
			if ( Input.GetTouch(0).phase == TouchPhase.Moved)
			{
				// Unlike the mouse path, the touch position stays in screen pixels and is only
				// flipped vertically.
				onMapClickPoint = new Vector2 ( Input.GetTouch(0).position.x,
				                               					ScreenHeight - Input.GetTouch(0).position.y);
			}
		}
	}

	private bool CheckForMatchingBunkerNumber(Vector3 PositionToCheck)
	{
		for ( int i=0; i < lstBunkerBounds.Count; i++)
		{
			// Index i also reads Level1NewBunkerSelectors, so that list must be at least as long
			// as the box list.
			if ( lstBunkerBounds[i].Contains(PositionToCheck) 
			    && localGameController.Level1NewBunkerSelectors[i] == true)
			{
				BunkerNumberSelected = i;
				return true;
			}
		}
		return false;
	}

	private void OnGUI()
	{
		CheckCurrentResolution ();

		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
	}

	private void CheckCurrentResolution()
	{
		if (currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
		}
	}
}

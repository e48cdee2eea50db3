/*
 * Shows four full-screen award pages in a horizontal strip, paged with left and right buttons,
 * plus a buy button that only plays a sound. awardScreenIndex, from 0 to 3, names the page in
 * view. A press changes the index at once and raises a move flag. The move methods then shift
 * every page rect by 1 pixel per OnGUI call until a full screen width is covered. The arrows are
 * hidden while a slide runs, so no new press is taken until it ends.
 */
using UnityEngine;
using System.Collections.Generic;

public class AwardsScript : MonoBehaviour 
{
	public Texture2D gameBackGround;

	public Texture2D leftButton;
	public Texture2D rightButton;
	
	public Texture2D awardScreen1;
	public Texture2D awardScreen2;
	public Texture2D awardScreen3;
	public Texture2D awardScreen4;

	public Texture2D buyButton;
	
	public AudioClip buttonSelSound;
	
	private Rect leftButtonRect;
	private Rect rightButtonRect;
	
	private float currentWidth;
	private float currentHeight;
	
	private Rect buyButtonRect;
	
	private float SlidingDistance;
	
	//Local private variables for award screens 
	private int NoOfAwardScreens = 4;
	
	private List <bool> lstAwardScreensAlive = new List<bool>();
	private List <Rect> lstAwardScreenRect = new List<Rect>();
	
	private int awardScreenIndex;
	
	private bool IsAwardScreensToMoveLeft;
	private bool IsAwardScreensToMoveRight;
	
	private int ScrDecrValue;
	private int ScrIncrValue;
	
	void Awake()
	{
		// There is one flag per page, and only the starting page 0 is marked.
		for (int i = 0; i < NoOfAwardScreens; i++)
		{
			lstAwardScreensAlive.Add(false);
		}
		
		awardScreenIndex = 0;
		
		lstAwardScreensAlive [awardScreenIndex] = true;
		
		IsAwardScreensToMoveLeft = false;
		IsAwardScreensToMoveRight = false;
	}
	
	void Update () 
	{
	
	}
	
	void OnGUI()
	{
		// Must run before drawing: the first OnGUI fills lstAwardScreenRect, which
		// DrawAllAwardScreens and the move methods index.
		CheckCurrentResolution ();
		
		GUI.Box (new Rect(0f, 0f, Screen.width, Screen.height), gameBackGround);
		
		DrawAllAwardScreens ();

		if ( IsAwardScreensToMoveLeft == false && IsAwardScreensToMoveRight == false)
		{
			DrawLeftAndRightButtons();
		}
		
		// Both move methods run on every call, and each does nothing unless its flag is set. They
		// run after the buttons, so the first pixel of a slide is taken in the same call as the
		// press.
		MoveTheScreenRectanglesLeft ();
		MoveTheScreenRectanglesRight ();
		
		// On-screen readouts of the two move flags and the two slide counters.
		GUI.Box( new Rect( 0f, 160f, 150f, 20f), IsAwardScreensToMoveLeft.ToString());
		GUI.Box( new Rect( 0f, 180f, 150f, 20f), IsAwardScreensToMoveRight.ToString());
		
		GUI.Box( new Rect( 0f, 200f, 150f, 20f), ScrIncrValue.ToString());
		GUI.Box( new Rect( 0f, 220f, 150f, 20f), ScrDecrValue.ToString());
	}
	
	private void DrawLeftAndRightButtons()
	{
		// The page index decides which arrows exist: page 0 offers only right, page 3 only left,
		// and pages 1 and 2 both. Each arrow is drawn as a box and again as a button with the same
		// texture and rect.
		switch (awardScreenIndex)
		{
		case 0:
			GUI.Box (rightButtonRect, rightButton);
			
			if ( GUI.Button (rightButtonRect, rightButton))
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				if ( awardScreenIndex < 3)
				{
					awardScreenIndex++;
					
					// A right press brings in the next page, which needs the strip to move toward
					// negative x. So it sets the flag read by MoveTheScreenRectanglesRight.
					IsAwardScreensToMoveRight = true;
					ScrIncrValue = 0;
				}
			}

			break;
		case 1:
			GUI.Box(leftButtonRect, leftButton);
			GUI.Box (rightButtonRect, rightButton);
			
			if ( GUI.Button (leftButtonRect, leftButton))
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				if ( awardScreenIndex > 0)
				{
					awardScreenIndex--;
					
					IsAwardScreensToMoveLeft = true;
					ScrDecrValue = 0;
				}
			}
			if ( GUI.Button (rightButtonRect, rightButton))
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				if ( awardScreenIndex < 3)
				{
					awardScreenIndex++;
					
					IsAwardScreensToMoveRight = true;
					ScrIncrValue = 0;
				}
			}
			
			break;
		case 2:
			GUI.Box(leftButtonRect, leftButton);
			GUI.Box (rightButtonRect, rightButton);
			
			if (GUI.Button (leftButtonRect, leftButton))
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				if ( awardScreenIndex > 0)
				{
					awardScreenIndex--;
					
					IsAwardScreensToMoveLeft = true;
					ScrDecrValue = 0;
				}
			}
			if (GUI.Button (rightButtonRect, rightButton))
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				if ( awardScreenIndex < 3)
				{
					awardScreenIndex++;
					
					IsAwardScreensToMoveRight = true;
					ScrIncrValue = 0;
				}
			}
			
			break;
		case 3:
			GUI.Box(leftButtonRect, leftButton);
			
			if ( GUI.Button (leftButtonRect, leftButton))
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				if ( awardScreenIndex > 0)
				{
					awardScreenIndex--;
					
					IsAwardScreensToMoveLeft = true;
					ScrDecrValue = 0;
				}
			}
			
			break;
		}
		
		//Draw the Buy Button
		if ( GUI.Button (buyButtonRect, buyButton))
		{
			AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
		}
	}
	
	private void MoveTheScreenRectanglesLeft()
	{
		if ( IsAwardScreensToMoveLeft == true)
		{
			ScrDecrValue++;
			
			for ( int i=0; i<NoOfAwardScreens; i++)
			{
				Rect rectTemp = lstAwardScreenRect[i];
				
				// Every page keeps y = 0 and takes the current screen size, so only x changes
				// during a slide.
				lstAwardScreenRect[i] = new Rect ( rectTemp.x + 1f, 0f, currentWidth, currentHeight);
			}
			
			// The int counter is compared with the width in pixels. At 1920 wide the slide stops
			// after 1920 calls, having moved each page exactly one screen.
			if ( ScrDecrValue >= currentWidth)
			{
				IsAwardScreensToMoveLeft = false;
			}
		}
	}

	private void MoveTheScreenRectanglesRight()
	{
		if ( IsAwardScreensToMoveRight == true)
		{
			ScrIncrValue++;
			
			for ( int i=0; i<NoOfAwardScreens; i++)
			{
				Rect rectTemp = lstAwardScreenRect[i];
				
				// Moving 1 pixel per call takes the incoming page from x = currentWidth to x = 0
				// over one width of calls.
				lstAwardScreenRect[i] = new Rect ( rectTemp.x - 1f, 0f, currentWidth, currentHeight);
			}
			
			if ( ScrIncrValue >= currentWidth)
			{
				IsAwardScreensToMoveRight = false;
			}
		}
	}

	private void DrawAllAwardScreens()
	{
		for ( int i = 0; i < NoOfAwardScreens; i++)
		{
			// The switch pairs strip position i with its texture, awardScreen1 to awardScreen4 for
			// positions 0 to 3.
			switch (i)
			{
			case 0:
				GUI.Box( lstAwardScreenRect[i], awardScreen1);
				break;
			
			case 1:
				GUI.Box (lstAwardScreenRect[i], awardScreen2);
				break;
			
			case 2:
				GUI.Box (lstAwardScreenRect[i], awardScreen3);
				break;
			
			case 3:
				GUI.Box (lstAwardScreenRect[i], awardScreen4);
				break;
			}

		}
	}
	
	private void CheckCurrentResolution()
	{
		if (currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			
			CalculateVariousRectangles();
		}
	}
	
	private void CalculateVariousRectangles()
	{
		// At 1920x1080 these give the left arrow (96, 432, 192, 108), the right arrow (1632, 432,
		// 192, 108) and the buy button (1152, 864, 288, 108).
		leftButtonRect = new Rect ( Screen.width * 0.05f, Screen.height * 0.4f,
		                           Screen.width * 0.1f, Screen.height * 0.1f);
		
		rightButtonRect = new Rect (Screen.width * 0.85f, Screen.height * 0.4f,
		                           Screen.width * 0.1f, Screen.height * 0.1f);
		
		buyButtonRect = new Rect (Screen.width * 0.6f, Screen.height * 0.8f,
		                          Screen.width * 0.15f, Screen.height * 0.1f);

		// Screens sit side by side one width apart, the current one at x = 0, so screen k is in
		// view after k right slides. This relies on currentWidth and currentHeight being set
		// first. Every resolution change builds the four entries again at the new width.
		lstAwardScreenRect.Clear();
		lstAwardScreenRect.Add( new Rect( (0f - awardScreenIndex) * currentWidth, 0f, currentWidth, currentHeight));
		lstAwardScreenRect.Add( new Rect( (1f - awardScreenIndex) * currentWidth, 0f, currentWidth, currentHeight));
		lstAwardScreenRect.Add( new Rect( (2f - awardScreenIndex) * currentWidth, 0f, currentWidth, currentHeight));
		lstAwardScreenRect.Add( new Rect( (3f - awardScreenIndex) * currentWidth, 0f, currentWidth, currentHeight));
	}
}

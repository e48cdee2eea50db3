/*
 * Draws an awards button that, when clicked, plays a sound and runs a short pop animation. Each
 * OnGUI call first rebuilds the normal and popup rectangles if the resolution has changed, then
 * steps the animation, then draws the button. Clicks are ignored while the animation runs.
 */
using UnityEngine;

public class AwardsMasterScript : MonoBehaviour 
{
	public Texture2D 	awardsButton;
	public AudioClip 	buttonSelSound;
	
	private float		currentWidth;
	private float		currentHeight;
	
	private Rect 		awardsButtNormalRect;
	private Rect 		awardsButtPopupRect;
	private Rect 		awardsButtRect;
	
	private bool  		IsPopUpCanBeDone;
	private bool		IsPopUpStarted;
	
	private bool		IsAwardsButtonsOn;
	
	void Awake()
	{
		IsPopUpStarted = false;
		IsPopUpCanBeDone = false;
		
		IsAwardsButtonsOn = true;
	}
	
	void OnGUI () 
	{
		CheckCurrentResolution ();
		
		CorrectRectangleSizeForPopUp ();
		
		if (IsAwardsButtonsOn == true)
		{
			if ( GUI.Button (awardsButtRect, awardsButton) && IsPopUpCanBeDone == false)
			{
				AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
				IsPopUpCanBeDone = true;
				IsPopUpStarted = false;
			}
		}
	}
	
	private void CorrectRectangleSizeForPopUp()
	{
		if ( IsPopUpCanBeDone == true)
		{
			if ( IsPopUpStarted == false)
			{
				// The animation starts from the larger popup rect. On each OnGUI call it moves the
				// rect 1 pixel right and down and shrinks it by 1.
				awardsButtRect = awardsButtPopupRect;
				IsPopUpStarted = true;
			}
			
			float xCorrect = awardsButtRect.x;
			float yCorrect = awardsButtRect.y;
			float widthCorrect = awardsButtRect.width;
			float heightCorrect = awardsButtRect.height;
			
			awardsButtRect = new Rect( xCorrect + 1f, yCorrect + 1f, widthCorrect - 1f , heightCorrect - 1f );
			
			// At 1920 wide the popup x is 1248 and the normal x is 1344, so the pop lasts 96 OnGUI
			// calls before the rect snaps back.
			if ( awardsButtRect.x >= awardsButtNormalRect.x)
			{
				IsPopUpCanBeDone = false;
				IsPopUpStarted = false;
				awardsButtRect = awardsButtNormalRect;
			}
		}
		
		else
		{
			awardsButtRect = awardsButtNormalRect;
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
		awardsButtNormalRect = new Rect ( Screen.width*0.7f , Screen.height*0.5f - Screen.height*0.425f,
		                                 Screen.width*0.1f , Screen.height*0.1f );
		
		awardsButtPopupRect = new Rect ( Screen.width*0.65f , Screen.height*0.5f - Screen.height*0.475f,
		                                Screen.width*0.2f , Screen.height*0.2f );
	}
}

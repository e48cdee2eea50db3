/*
 * Shows a one-off unlock popup image and plays a sound once, at the volume saved in settings. It
 * grows the image for a short burst of GUI passes and then destroys its own object after 100
 * frames. The starting rectangle is recalculated only when the screen size changes. The first
 * OnGUI always triggers that calculation, because the stored size starts at zero.
 */
using UnityEngine;

public class HonorPopupScript : MonoBehaviour {

    public Texture2D HonorUnlockedButton;
    public AudioClip popUpSound;

    private Rect huButtNormalRect;
    private Rect huButtRect;

    private int counterForEffect;

    private float currentWidth;
    private float currentHeight;
    private bool IsPopupDone;

    private int birthCounter;

    private float sfxValue;
    private bool IsAwardSoundPlayed;

	void Awake()	{					
		birthCounter = 0;
		counterForEffect = 0;
		IsPopupDone = false;
        IsAwardSoundPlayed = false;
        // The saved volume is an integer percentage, so 75 becomes 0.75, the 0–1 volume that
        // PlayClipAtPoint takes.
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100f;
	}
	
	void Update ()	{		
		birthCounter++;
		// The first Update makes the counter 1, so the 101st is the first to hit a multiple of
		// 101, and the popup lives 100 frames.
		if(birthCounter % 101 == 0)
		{
			Destroy(gameObject);
		}
	}
	
	void OnGUI()	{						
		CheckCurrentResolution();

        if(!IsAwardSoundPlayed)
        {
            AudioSource.PlayClipAtPoint(popUpSound, transform.position, sfxValue);
            IsAwardSoundPlayed = true;
        }

		ModifyTheRect();		
		GUI.Box(huButtRect,HonorUnlockedButton, GUIStyle.none);						
	}
	
	void ModifyTheRect()	{		
		if(!IsPopupDone)
		{
			counterForEffect++;
			float x = huButtRect.x;
			float y = huButtRect.y;
			float wid = huButtRect.width;
			float hei = huButtRect.height;
			// Moving the corner back by 1 while adding 1 to the width keeps the right edge fixed,
			// so the image grows left. Height gains only 0.5 while y drops 1, so the bottom edge
			// rises by 0.5 each step.
			huButtRect = new Rect(x - 1.0f, y - 1.0f, wid + 1.0f, hei + 0.5f);
			// Counting starts at 1, so growth stops after 51 calls, 51 units wider in total. The
			// counter follows OnGUI calls, not frames.
			if(counterForEffect > 50)
			{
				IsPopupDone = true;
			}
		}	
	}
	
	void CheckCurrentResolution()	{		
		if(currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	void CalculateVariousRectangles()	{
        // The rectangle is expressed as fractions of the live screen size, so on a 1920x1080
        // screen it is 345.6 wide and 129.6 high.
        huButtNormalRect = new Rect(Screen.width*0.45f, Screen.height*0.52f, Screen.width*0.18f, Screen.height*0.12f);
        huButtRect = huButtNormalRect;
    }	
}

/*
 * Shows a growing bonus badge and adds score for double head-shot and time bonuses. Public flags
 * and counts written into this component start a bonus. Update arms its effect, counts frames and,
 * when a window ends, clears the flags and pays through the scene's GameControllerMaster. OnGUI
 * draws the badge in 1920x1080 virtual units while a bonus is live and plays its clip once per
 * arming. Both bonuses share that rect and sound flag.
 */
using UnityEngine;

public class BonusControlObject : MonoBehaviour {

	public Texture2D doubleHeadButton;
	public Texture2D comboBonusButton;
	public Texture2D timeBonusButton;

	public AudioClip doubleHeadBonusSound;
	public AudioClip timeBonusSound;

	public bool IsHeadShotHappened;
	public int NoOfHeadShots;
	private bool IsDoubleHeadShotHappened;
	private bool IsSingleHeadShotEffectCanStart;
	private bool IsDoubleHeadShotEffectCanStart;

	public bool IsTimeBonusHappened;
	public int TimeBonusValue;
	private bool IsTimerBonusEffectCanStart;
	private int timerBonusCounter;

	private float nativeWidth=1920f;
	private float nativeHeight=1080f;
	private Rect bbButtNormalRect, bbButtRect;
	private int counterForEffect;
	private float currentWidth;
	private float currentHeight;
	private bool IsPopupDone;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private bool IsEffectSoundPlayed;
	private float sfxValue;

	private GUIStyle customStyle1;

	private int headShotCounter;
	private int doubleShotCounter;

	void Awake()
	{
		// The stored level is treated as a percentage: 80 gives 0.8, and clips play at half of
		// that, 0.4.
		sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100f;
		IsEffectSoundPlayed=false;
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
		customStyle1=new GUIStyle();
		customStyle1.fontSize=40;
		customStyle1.fontStyle=FontStyle.Bold;
		customStyle1.normal.textColor=Color.white;
		IsHeadShotHappened=false;
		NoOfHeadShots=0;
		IsSingleHeadShotEffectCanStart=false;
		IsDoubleHeadShotEffectCanStart=false;
		IsDoubleHeadShotHappened=false;
		counterForEffect=0;
	
		IsPopupDone=false;

	}
	
	// Update is called once per frame
	void Update () {

		// Arming runs once per bonus: it restarts the frame count, returns the badge to base size
		// and re-arms the clip.
		if(IsTimeBonusHappened && !IsTimerBonusEffectCanStart)
		{
			timerBonusCounter=0;
			bbButtRect=bbButtNormalRect;
			IsTimerBonusEffectCanStart=true;
			IsEffectSoundPlayed=false;
		}

		if(IsHeadShotHappened)
		{
			// The double bonus latches once per window; NoOfHeadShots is read again only when it
			// pays out.
			if(NoOfHeadShots>=2 && !IsDoubleHeadShotHappened)
			{
				IsDoubleHeadShotHappened=true;
				IsEffectSoundPlayed=false;
			}

			if(!IsSingleHeadShotEffectCanStart)
			{
				headShotCounter=0;
				IsSingleHeadShotEffectCanStart=true;
			}
		}

		DoWhenDoubleHeadShotHappens();
		MakeHeadShotButtonOff();
		MakeTimerBonusButtonOff();
	}

	private void DoWhenDoubleHeadShotHappens()
	{
		if(IsDoubleHeadShotHappened && !IsDoubleHeadShotEffectCanStart)
		{
			doubleShotCounter=0;
			IsEffectSoundPlayed=false;
			bbButtRect=bbButtNormalRect;
			IsDoubleHeadShotEffectCanStart=true;
		}
	}

	private void MakeTimerBonusButtonOff()
	{
		if(IsTimeBonusHappened)
		{
			timerBonusCounter++;
			// On the 101st counted frame the badge ends and TimeBonusValue is paid once.
			if(timerBonusCounter%101==0)
			{
				IsTimeBonusHappened=false;
				IsTimerBonusEffectCanStart=false;
				IsEffectSoundPlayed=false;
				localGameControllerMaster.AddScore(TimeBonusValue);
			}
		}
	}

	private void MakeHeadShotButtonOff()
	{
		if(IsHeadShotHappened)
		{
			headShotCounter++;
			// A head-shot window lasts 151 Update frames, and closing it zeroes NoOfHeadShots unless
			// a double bonus still waits to pay for them.
			if(headShotCounter%151==0)
			{
				IsHeadShotHappened=false;
				if(!IsDoubleHeadShotHappened)
					NoOfHeadShots=0;
				IsSingleHeadShotEffectCanStart=false;
			}
		}

		if(IsDoubleHeadShotHappened)
		{
			doubleShotCounter++;
			// After 101 frames it pays 400 per head shot, so 3 head shots give 1200, then it
			// zeroes the count.
			if(doubleShotCounter%101==0)
			{
				IsDoubleHeadShotHappened=false;
				IsDoubleHeadShotEffectCanStart=false;
				localGameControllerMaster.AddScore(NoOfHeadShots*400);
				NoOfHeadShots=0;
				IsEffectSoundPlayed=false;
			}
		}
	}


	void OnGUI () 
	{

		CheckCurrentResolution();

		
		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;		
		GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(rx,ry,1.0f));
	
		if(IsDoubleHeadShotHappened)
			{
				DrawRightButtonForEvent(doubleHeadButton,doubleHeadBonusSound);
			}

		if(IsTimeBonusHappened)
			{
				DrawRightButtonForEvent(timeBonusButton,timeBonusSound);
			}
	}

	private void DrawRightButtonForEvent(Texture2D localEventButTex,AudioClip localSound)
	{
		if(!IsEffectSoundPlayed)
		{
			// OnGUI runs for several events per frame, so the flag keeps the clip from repeating.
			AudioSource.PlayClipAtPoint(localSound,transform.position,sfxValue/2);
			IsEffectSoundPlayed=true;
		}
		ModifyTheRect();
		GUI.DrawTexture(bbButtRect,localEventButTex,ScaleMode.StretchToFill);	
	}

	
	private void ModifyTheRect()
	{
		// Each call shifts the badge 1 up and 1 left, widens it by 1 and heightens it by 0.5;
		// after 51 calls the 400x400 base sits at (349,149) sized 451x425.5. Nothing here clears
		// IsPopupDone, so later bonuses draw at base size.
		if(!IsPopupDone)
		{
			counterForEffect++;
			float aX=bbButtRect.x;
			float aY=bbButtRect.y;
			float aW=bbButtRect.width;
			float aH=bbButtRect.height;
			bbButtRect=new Rect(aX-1f,aY-1f,aW+1f,aH+0.5f);
			if(counterForEffect>50)
			{
				IsPopupDone=true;
			}
		}
	}

	private void CheckCurrentResolution()
	{
		// The fields start at 0, so the first OnGUI builds the rects; a resize rebuilds them and
		// resets the badge.
		if(currentWidth!=Screen.width || currentHeight!=Screen.height)
		{
			currentWidth=Screen.width;
			currentHeight=Screen.height;
			CalculateVariousRectangles();
		}
	}

	
	private void CalculateVariousRectangles()
	{
		bbButtNormalRect=new Rect(400f,200f,400f,400f);
		bbButtRect=bbButtNormalRect;
	}

}

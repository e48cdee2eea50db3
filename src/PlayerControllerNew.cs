/*
 * Runs the player's shooting. Awake loads owned guns, spare clips (Catridges) and loaded rounds
 * from PlayerPrefs. Each Update fires, selects or reloads a gun, then applies any gun switch
 * requested from the GUI. OnGUI draws a fire button and a gun button in a 1920x1080 layout scaled
 * to the screen. A press near the fire button sets IsPlayerCanFire, which opens a short window
 * that PutPlayerFirinOff closes after a per-gun number of frames.
 */
using UnityEngine;

public class PlayerControllerNew : MonoBehaviour {
	
	public Texture2D fireBulletTex;
	public Texture2D fireBulletOffTex;
	public Texture2D gunTex1;
	public Texture2D gunTex2;
	public Texture2D gunTex3;
	
	public GameObject oneBullet;
	
	public AudioClip gunAudio1;
	public AudioClip gunAudio2;
	public AudioClip gunAudio3;
	public AudioClip reloadAudio;
	
	private Rect fireBulletRect;
	private Rect gunTexRect;
	private Rect gunTexInfoRect;
	private Rect catTexInfoRect;
	
	private GameObject localGameController;
	
	private GameControllerMaster localGameControllerMaster;
	private GameObject gameCamera;
	
	public bool IsPlayerCanFire;
	
	GUIStyle customTextStyle1;
	private Font oneFont;
	
	/// <summary>
	/// Indexed by the HashIDs gun numbers, like the other three-element arrays below;
	/// RecallVariables overwrites these defaults in Awake.
	/// </summary>
	public bool[] IsBoughtGuns = new bool[3]{true, false, false};
	public bool IsScopePurchased;
	public int NoOfScopeCellsPurchased;
	
	/// <summary>
	/// Rounds one clip loads; a reload sets the gun's count to this, e.g. 8 for index 1.
	/// </summary>
	private int[] MaxBullets = new int[3]{4, 8, 10};
	public int[] CurrentBullets = new int[3] {4, 8, 10};
	public int[] Catridges = new int[3] {20, 0, 0};
	
	/// <summary>
	/// Frames per window in which a shot may leave; with 1 for every gun, each window fires at most
	/// one shot.
	/// </summary>
	private int[] FireTimers = new int[3] {1,1,1};
	
	public int currentGunNumber;
	
	/// <summary>
	/// Rounds left in the gun in use; shots and the GUI count read this, and it is copied back into
	/// CurrentBullets after each shot or reload.
	/// </summary>
	private int TotalAvailNumOfBullets;
	
	/// <summary>
	/// Cleared when the gun in use has no rounds and no clips, so LookForPowerfulGun selects again
	/// next frame.
	/// </summary>
	private bool IsGunSelectionDone;
	/// <summary>
	/// Set by the gun button in OnGUI and consumed by ChangeTheGunByForce on the next Update.
	/// </summary>
	private bool IsGunChangedByForce;
	
	private int fireCounter;
	private int firePutOffCounter;
	
	private float bgMusicValue;
	private float sfxValue;
	
	private Vector3 bulletStartPos;
	private Vector3 bulletFianlDirection;
	private Vector2 fireReferencePoint;
	private Vector2 MouseTouchButton;
	private float calcFiringDistance;
	
	private float rx;
	private float ry;
	/// <summary>
	/// Layout units for all GUI rects; rx and ry scale them to the real screen.
	/// </summary>
	private float nativeWidth = 1920f;
	private float nativeHeight = 1080f;
	
	private int gunChangeByForceCounter;
	
	// Use this for initialization
	void Awake () {
		oneFont = (Font) Resources.Load("AERO",typeof(Font));
		customTextStyle1 = new GUIStyle();
		customTextStyle1.font = oneFont;
		customTextStyle1.fontStyle = FontStyle.Bold;
		customTextStyle1.normal.textColor = Color.yellow;
		customTextStyle1.fontSize = 30;
		
		gameCamera = GameObject.FindGameObjectWithTag("MainCamera");
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		// The component is read without a null check, so a GameController-tagged object must
		// exist.
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		fireCounter = 0;
		firePutOffCounter = 0;
		RecallVariables();
		IsGunSelectionDone = false;
		IsGunChangedByForce = false;
		// sfxValue is later divided by 4 as the shot volume, so a stored 4 plays at full volume.
		bgMusicValue = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr);
		sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr);
	}
	
	// Update is called once per frame
	void Update () {
		// A shot spends a round before LookForPowerfulGun checks for an empty gun, so a reload can
		// happen in the same frame.
		FireABullet();
		LookForPowerfulGun();
		ChangeTheGunByForce();
	}
	
	private void RecallVariables()
	{
		// bool.Parse throws unless the stored text reads true or false, so these keys must already
		// hold saved values.
		IsBoughtGuns[HashIDs.Gun1Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));
		IsBoughtGuns[HashIDs.Gun2Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
		IsBoughtGuns[HashIDs.Gun3Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun3BoughtStr));
		
		Catridges[HashIDs.Gun1Number] = PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr);
		Catridges[HashIDs.Gun2Number] = PlayerPrefs.GetInt(HashIDs.Gun2ClipsStr);
		Catridges[HashIDs.Gun3Number] = PlayerPrefs.GetInt(HashIDs.Gun3ClipsStr);
		
		CurrentBullets[HashIDs.Gun1Number] = PlayerPrefs.GetInt(HashIDs.Gun1LeftBulletsStr);
		CurrentBullets[HashIDs.Gun2Number] = PlayerPrefs.GetInt(HashIDs.Gun2LeftBulletsStr);
		CurrentBullets[HashIDs.Gun3Number] = PlayerPrefs.GetInt(HashIDs.Gun3LeftBulletsStr);
		
		IsScopePurchased = bool.Parse(PlayerPrefs.GetString(HashIDs.IsScopeBoughtStr));
		NoOfScopeCellsPurchased = PlayerPrefs.GetInt(HashIDs.ScopeCellsNumber);
	}
	
	private void PutPlayerFirinOff()
	{
		// Counts frames since the press. The window closes when the count passes the gun's limit:
		// frame 31 for Gun1Number, frame 21 for Gun2Number or Gun3Number, and frame 11 otherwise.
		firePutOffCounter++;
		switch(currentGunNumber)
		{
		case HashIDs.Gun1Number:
			if(firePutOffCounter>30)
			{
				IsPlayerCanFire = false;
			}
			break;
		case HashIDs.Gun2Number:
			if(firePutOffCounter>20)
			{
				IsPlayerCanFire = false;
			}
			break;
		case HashIDs.Gun3Number:
			if(firePutOffCounter>20)
			{
				IsPlayerCanFire = false;
			}
			break;
		case HashIDs.Gun4Number:
			if(firePutOffCounter>10)
			{
				IsPlayerCanFire = false;
			}
			break;
		default:
			if(firePutOffCounter>10)
			{
				IsPlayerCanFire = false;
			}
			break;
		}
		
		
	}
	
	private void PlayGunAudio()
	{
		switch(currentGunNumber)
		{
		case HashIDs.Gun1Number:
			AudioSource.PlayClipAtPoint(gunAudio1,transform.position,sfxValue/4f);
			break;
		case HashIDs.Gun2Number:
			AudioSource.PlayClipAtPoint(gunAudio2,transform.position,sfxValue/4f);
			break;
		case HashIDs.Gun3Number:
			AudioSource.PlayClipAtPoint(gunAudio3,transform.position,sfxValue/4f);
			break;
		default:
			AudioSource.PlayClipAtPoint(gunAudio1,transform.position,sfxValue/4f);
			break;
		}
	}
	
	private bool IsThisGunCanBeUsed(int localGunnyNumber)
	{
		// Usable means bought and holding either a spare clip or loaded rounds; an unbought gun is
		// never chosen.
		if(IsBoughtGuns[localGunnyNumber])
		{
			if(Catridges[localGunnyNumber]>0)
			{
				return true;
			}else
			{
				if(CurrentBullets[localGunnyNumber]>0)
				{
					return true;
				}else
				{
					return false;
				}
			}
		}else
		{
			return false;
		}
	}
	
	private int FindFreeGunNumber(int localGunNumber)
	{
		// Tries the other guns in turn after the current one, wrapping around. It falls back to
		// Gun1Number when none is usable or the number is 3 or more. For example, from Gun2Number
		// it tries Gun3Number, then Gun1Number, then Gun2Number itself.
		if(localGunNumber<3)
		{
			switch(localGunNumber)
			{
			case HashIDs.Gun1Number:
				if(IsThisGunCanBeUsed(HashIDs.Gun2Number))
				{
					return HashIDs.Gun2Number;
				}else
				{
					if(IsThisGunCanBeUsed(HashIDs.Gun3Number))
					{
						return HashIDs.Gun3Number;
					}else
					{
						return HashIDs.Gun1Number;
					}
				}
			case HashIDs.Gun2Number:
				if(IsThisGunCanBeUsed(HashIDs.Gun3Number))
				{
					return HashIDs.Gun3Number;
				}else
				{
					if(IsThisGunCanBeUsed(HashIDs.Gun1Number))
					{
						return HashIDs.Gun1Number;
					}else
					{
						if(IsThisGunCanBeUsed(HashIDs.Gun2Number))
						{
							return HashIDs.Gun2Number;
						}else
						{
							return HashIDs.Gun1Number;
						}
					}
				}
			case HashIDs.Gun3Number:
				if(IsThisGunCanBeUsed(HashIDs.Gun1Number))
				{
					return HashIDs.Gun1Number;
				}else
				{
					if(IsThisGunCanBeUsed(HashIDs.Gun2Number))
					{
						return HashIDs.Gun2Number;
					}else
					{
						if(IsThisGunCanBeUsed(HashIDs.Gun3Number))
						{
							return HashIDs.Gun3Number;
						}else
						{
							return HashIDs.Gun1Number;
						}
					}
				}
			default:
				if(IsThisGunCanBeUsed(HashIDs.Gun1Number))
				{
					return HashIDs.Gun1Number;
				}else
				{
					if(IsThisGunCanBeUsed(HashIDs.Gun2Number))
					{
						return HashIDs.Gun2Number;
					}else
					{
						if(IsThisGunCanBeUsed(HashIDs.Gun3Number))
						{
							return HashIDs.Gun3Number;
						}else
						{
							return HashIDs.Gun1Number;
						}
					}
				}
			}
		}
			return HashIDs.Gun1Number;
	}
	
	private void ChangeTheGunByForce()
	{
		if(IsGunChangedByForce)
		{
			// The old gun's rounds stay in CurrentBullets; the new gun's rounds are read from it.
			currentGunNumber = FindFreeGunNumber(currentGunNumber);
			// A chosen gun with clips but no loaded rounds leaves this at zero, so
			// LookForPowerfulGun reloads it on the next Update.
			TotalAvailNumOfBullets = CurrentBullets [ currentGunNumber] ;
			// Zoom resets to 1 on every forced switch, even when the same gun comes back.
			gameCamera.GetComponent<CameraControlScriptNew>().IsZoomButtonSelected = true;
			gameCamera.GetComponent<CameraControlScriptNew>().ZoomValue = 1;
			
			IsGunChangedByForce = false;
		}
	}
	
	private void LookForPowerfulGun()
	{
		// Prefers Gun3Number, then Gun2Number, when bought with a spare clip, else Gun1Number. The
		// chosen gun keeps its loaded rounds, or takes one clip and fills to MaxBullets when
		// empty.
		if(!IsGunSelectionDone)
		{
			int lastGunNumber = currentGunNumber;
			if(IsBoughtGuns[HashIDs.Gun3Number]&&(Catridges[HashIDs.Gun3Number]>0))
			{
				currentGunNumber = HashIDs.Gun3Number;
				if(CurrentBullets[currentGunNumber]<=0)
				{
					Catridges[currentGunNumber] -= 1;
					TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
					CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
				}else
				{
					TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
				}
				AudioSource.PlayClipAtPoint(reloadAudio,transform.position);
			}else
			{
				if(IsBoughtGuns[HashIDs.Gun2Number]&&(Catridges[HashIDs.Gun2Number]>0))
				{
					currentGunNumber = HashIDs.Gun2Number;
					if(CurrentBullets[currentGunNumber]<=0)
					{
						Catridges[currentGunNumber] -= 1;
						TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
						CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
					}else
					{
						TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
					}
					AudioSource.PlayClipAtPoint(reloadAudio,transform.position);
				}else
				{
					// Gun1Number is taken without checking IsBoughtGuns. With no clips and no
					// rounds it stays at zero, so the check below clears IsGunSelectionDone and
					// selection reruns each frame.
					currentGunNumber = HashIDs.Gun1Number;
					TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
					if(Catridges[HashIDs.Gun1Number]>0)
					{
						if(CurrentBullets[currentGunNumber]<=0)
						{
							Catridges[currentGunNumber] -= 1;
							TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
							CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
						}else
						{
							TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
						}
					}
				}
			}
			
			// Zoom goes back to 1 when a gun is taken up; a rerun that finds the same empty gun keeps it.
			if(currentGunNumber != lastGunNumber || TotalAvailNumOfBullets > 0)
			{
				gameCamera.GetComponent<CameraControlScriptNew>().IsZoomButtonSelected = true;
				gameCamera.GetComponent<CameraControlScriptNew>().ZoomValue = 1;
			}
			IsGunSelectionDone = true;
		}
		
		// Runs every frame. For example, an empty gun whose MaxBullets entry is 8, holding 3
		// clips, becomes 8 rounds and 2 clips.
		if(TotalAvailNumOfBullets <=0)
		{
			if(Catridges[currentGunNumber] >0)
			{
				TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
				CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
				Catridges[currentGunNumber] --;
				
				AudioSource.PlayClipAtPoint(reloadAudio,transform.position);
			}else
			{
				// Out of rounds and clips: the next frame selects again and may move to a gun that
				// has clips.
				IsGunSelectionDone = false;
			}
		}
	}
	
	public void FireABullet()
	{
		if(IsPlayerCanFire)
		{
			fireCounter++;
			// fireCounter restarts at 0 on each press, so with FireTimers at 1 the shot leaves on
			// the window's first frame only.
			if((fireCounter<=FireTimers[currentGunNumber])&&(fireCounter%1 ==0))
			{
				if(TotalAvailNumOfBullets>0)
				{
					// The bullet starts at the camera and travels along the vector to
					// cameraLookOut; GunType passes the gun number to BulletMovement.
					bulletStartPos = gameCamera.transform.position;
					bulletFianlDirection = gameCamera.GetComponent<CameraControlScriptNew>().cameraLookOut;
					
					GameObject bullet = (GameObject) Instantiate(oneBullet,bulletStartPos,Quaternion.identity);
					bullet.GetComponent<BulletMovement>().bulletDirection = bulletFianlDirection - bulletStartPos;
					bullet.GetComponent<BulletMovement>().GunType = currentGunNumber;
					
					PlayGunAudio();
					TotalAvailNumOfBullets --;
					CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
				}else
				{
					// An empty gun plays the reload clip instead of firing.
					AudioSource.PlayClipAtPoint(reloadAudio,transform.position);
				}
			}
			
			// Called each frame while the window is open, so its length comes from
			// PutPlayerFirinOff, whether or not a shot left.
			PutPlayerFirinOff();
		}
	}
	
	void MoveByMouseNew()
	{
		// Input.mousePosition counts y from the screen bottom while GUI rects count from the top,
		// so the centre is flipped. Dividing by rx and ry brings the click into layout units. The
		// centre (1600, 850) becomes (1600, 230).
		fireReferencePoint = new Vector2(fireBulletRect.center.x,nativeHeight - fireBulletRect.center.y);
		if(Input.GetMouseButtonDown(0))
		{
			MouseTouchButton = new Vector2(Input.mousePosition.x/rx,Input.mousePosition.y/ry);
			
			calcFiringDistance = Vector2.Distance(MouseTouchButton,fireReferencePoint);
			// A press within 100 layout units of the centre opens the window; a press while it is
			// open does nothing.
			if(calcFiringDistance<100f)
			{
				if(!IsPlayerCanFire)
				{
					IsPlayerCanFire = true;
					fireCounter = 0;
					firePutOffCounter = 0;
				}
			}
		}
	}
	
	void MoveByTouchNew()
	{
		fireReferencePoint = new Vector2(fireBulletRect.center.x,nativeHeight - fireBulletRect.center.y);
		if(Input.touches.Length>0)
		{
			for(int i=0; i<Input.touches.Length;i++)
			{
				Touch touch = Input.GetTouch(i);
				MouseTouchButton = new Vector2(touch.position.x/rx,touch.position.y/ry);
				calcFiringDistance = Vector2.Distance(MouseTouchButton,fireReferencePoint);
				// Unlike the mouse path, any touch inside the radius that has not ended counts on
				// every call, so a held touch reopens the window as soon as PutPlayerFirinOff
				// closes it.
				if((calcFiringDistance<100f)&&(touch.phase != TouchPhase.Ended))
				{
					if(!IsPlayerCanFire)
					{
						IsPlayerCanFire = true;
						fireCounter = 0;
						firePutOffCounter = 0;
					}
				}
			}
		}
	}
	
	void OnGUI()
	{
		// Rects and scale are rebuilt on each GUI call, so a resolution change applies at once;
		// the matrix maps layout units to screen pixels.
		CalculateVariousRectangles();
		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
		
		GUI.matrix = Matrix4x4.TRS(Vector3.zero,Quaternion.identity, new Vector3(rx,ry,1f));
		if(IsPlayerCanFire)
		{
			GUI.DrawTexture(fireBulletRect,fireBulletOffTex);
		}else{
			GUI.DrawTexture(fireBulletRect,fireBulletTex);
		}
		
		DrawGunTextures();
		
		// Input is read here rather than in Update, and ignored while the controller reports the
		// game paused.
		if(!localGameControllerMaster.IsGamePaused)
		{
			MoveByMouseNew();
			MoveByTouchNew();
		}
	}
	
	void DrawGunTextures()
	{
		switch(currentGunNumber)
		{
		case HashIDs.Gun1Number:
			if(GUIButtonNewStyle(gunTexRect,gunTex1))
			{
				// The flag stops a second request before ChangeTheGunByForce consumes the first.
				if(!IsGunChangedByForce)
				{
					IsGunChangedByForce = true;
					gunChangeByForceCounter ++;
				}
			}
			break;
		case HashIDs.Gun2Number:
			if(GUIButtonNewStyle(gunTexRect,gunTex2))
			{
				if(!IsGunChangedByForce)
				{
					IsGunChangedByForce = true;
					gunChangeByForceCounter ++;
				}
			}
			break;
		case HashIDs.Gun3Number:
			if(GUIButtonNewStyle(gunTexRect,gunTex3))
			{
				if(!IsGunChangedByForce)
				{
					IsGunChangedByForce = true;
					gunChangeByForceCounter ++;
				}
			}
			break;
		default:
			if(GUIButtonNewStyle(gunTexRect,gunTex1))
			{
				if(!IsGunChangedByForce)
				{
					IsGunChangedByForce = true;
					gunChangeByForceCounter ++;
				}
			}
			break;
		}
		
		// Shows rounds left over the clip size, e.g. 3/8, with the spare clip count in its own
		// box.
		GUI.Box(gunTexInfoRect,TotalAvailNumOfBullets.ToString()+"/"+MaxBullets[currentGunNumber].ToString(),customTextStyle1);
		GUI.Box(catTexInfoRect,Catridges[currentGunNumber].ToString(),customTextStyle1);
	}
	
	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
	{
		// The texture is drawn first, and a button over the same rect, with no text, supplies the
		// click result.
		GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
		return GUI.Button(localRect,string.Empty, string.Empty);
	}
	void CalculateVariousRectangles()
	{
		// Fixed layout positions; the fire button's 200x200 rect, centred at (1600, 850), matches
		// the 100-unit hit radius in the input methods.
		fireBulletRect = new Rect(1500f,750f,200f,200f);
		gunTexRect = new Rect(1450f,550f,256f,128f);
		gunTexInfoRect = new Rect(1630f,610f,50f,50f);
		catTexInfoRect = new Rect(1510f,610f,50f,50f);
		
	}
}

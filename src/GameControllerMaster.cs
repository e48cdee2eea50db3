/*
 * Runs one level of the game: it holds score, health, kill counts and task flags, decides when the
 * level ends, and draws the on-screen HUD. Awake reads the saved score and settings from
 * PlayerPrefs and finds the tagged scene objects. Update waits until the XmlBossScript reports its
 * level data loaded, then copies start positions, free-space boxes, the villain target, building
 * bounds and timer settings once. After that, each Update derives task flags and latches outcomes
 * (tasks done, civilians lost, timer expired, health gone). It counts frames after each latch
 * before MakeLevelOver saves progress, and the next Update turns that into a scene load. OnGUI
 * draws score, level and pause controls on a 1920x1080 layout scaled to the real screen.
 */
using UnityEngine;
using System.Collections.Generic;

public class GameControllerMaster : MonoBehaviour
{
	/// <summary>
	/// Compared against Score in MakeGameOver; nothing in this class assigns it, so its value must
	/// come from outside, such as the Inspector.
	/// </summary>
	public int StoredHighScore;
	
	public int Score;
	public int Health;
	/// <summary>
	/// Upper limit for Health in AddHealth and AddjustCurrentHealth; DrawHealthTexture draws 3
	/// pixels per point, so a full bar is 300 pixels wide.
	/// </summary>
	private int maxHealth = 100;
	public float healthBarLength;

	public Texture2D HealthBGBar;
	public Texture2D HealthBar;

	public bool IsHealthDeclinedFully;
	public bool IsLevelOver;
	public bool IsLevelFailed;
	public bool IsGameOver;

	private GameObject localXmlBoss = null;
	/// <summary>
	/// Source of the level layout; Update polls its IsLevelDataBeenLoaded flag every frame and
	/// copies its fields once that flag turns true.
	/// </summary>
	private XmlBossScript localXmlBoxxScript;

	public int TotalNumberOfVillians;
	public int NoOfVilliansKilled;

	public Texture2D civilLostTex;
	public Texture2D scoreTex;
	public Texture2D levelTex;
	public Texture2D pauseButton;
	public Texture2D resumeButton;
	public Texture2D backtoMenuButton;
	public Texture2D proceedButton;
	public Texture2D heliCopTex;

	public AudioClip buttonSelSound;

	/// <summary>
	/// Starting widths only; DrawHealthTexture overwrites both widths from maxHealth and Health
	/// each time it runs.
	/// </summary>
	private float HealthBBWidth = 360.0f;
	private float HealthBBHeight = 50.0f;
	private float HealthBWidth = 360.0f;
	private float HealthBHeight = 50.0f;

	private float currentWidth;
	private float currentHeight;


	private Rect civilLostRect;
	private Rect scoreRect;
	private Rect levelRect;
	private Rect pauseRect;
	private Rect resumeRect;
	private Rect backtomenuRect;
	private Rect proceedRect;

	private Rect heliCopTexRect;
	private Rect heliCopTexInfoRect;

	/// <summary>
	/// Two candidate start points, all zero until Update copies them from the XML script;
	/// PlayerPositionSelect picks which one is used.
	/// </summary>
	private Vector3[] PlayerPositions = new Vector3[2];

	private GameObject localPlayer = null;
	private PlayerControllerNew localPlayerController;

	private GameObject localBonusBoss = null;
	private BonusControlObject localBonusBossControl;

	private GameObject localTimerBoss = null;
	private TimerObjectScript localTimerBossControl;

	private GameObject localScoreDetective = null;
	private HighScoreDetectScript localScoreDetectControl;


	public bool IsKeyCollected;

	private List<GameObject> lstMyLocalStaticVillians = new List<GameObject>();
	private List<GameObject> lstMyLocalStaticMainVillians = new List<GameObject>();
	private List<GameObject> lstMyLocalVillians = new List<GameObject>();

	private List<GameObject> lstLocalHeliMains = new List<GameObject>();

	private int bgMusicValue;
	private int sfxValue;

	/// <summary>
	/// Chosen once in Awake as 0 or 1 and reused in Update, so the player keeps the same start slot
	/// when the real positions arrive.
	/// </summary>
	private int PlayerPositionSelect;

	private Vector3 TopExitPosition;
	private Vector3 LevelCagePosition;
	private Vector3 LevelProp1Position;
	private Vector3 LevelProp2Position;
	private Vector3 LevelProp3Position;
	
	public int TotalNumberOfDiamondsCollected;
	private int NoOfDiamondsToBeGenerated;
	private int NoOfDiamondsBorn;

	/// <summary>
	/// Free-space boxes used by GetARandomVectorFromFreeSpaces; only their x and z parts are read,
	/// and those are truncated to whole numbers there.
	/// </summary>
	private Vector3 freeSpace1Min;
	private Vector3 freeSpace1Max;

	private Vector3 freeSpace2Min;
	private Vector3 freeSpace2Max;
	
	private Vector3 freeSpace3Min;
	private Vector3 freeSpace3Max;
	
	/// <summary>
	/// Set once in Update after the XML data arrives; it gates the villain and civilian checks,
	/// whose counts are still zero before then.
	/// </summary>
	public bool IsFirstInfoGotLoaded;

	bool IsCageGotGenerated;
	bool IsPropGotGenerated;

	public int currentlevelNumber;
	private int NoOfHeliFuelsPresent;

	public bool IsTimerPresentForThisLevel;
	public bool IsTimeLimitExpired;
	/// <summary>
	/// Private latch so CheckTimerExpiredWarnings resets TimerExpiredCounter only on the first
	/// frame the public IsTimeLimitExpired is seen true.
	/// </summary>
	private bool IsTimerLimitExpiredInternal;
	
	public float TimerMaxLimit;

	//The assignment of tasks done
	public bool IsPropWasFound;
	public bool IsCageRemovedByKey;

	public bool IsAllStaticVilliansKilled;
	public bool IsMainBossVillianKilled;
	public bool IsAllCiviliansLifted;
	public bool IsLevelTask1Done;
	public bool IsLevelTask2Done;
	public bool IsTestingLevelTaskDone;
	
	public bool IsAllLevelTasksAreDone;
	public bool IsLevelReallyDone;
	public bool IsAllLevelsAreCompleted;


	public int NoOfStaticVilliansKilled;
	public int NOOfStaticMainVilliansKilled;

	public int NoOfCiviliansPresentInThisLevel;
	public int NoOfCiviliansDiedInThisLevel;
	public bool IsAllCiviliansLost;
	public bool IsFuelCompletelyOver;

	/// <summary>
	/// Set from outside; OnGUI draws civilLostTex while it is true, and
	/// MakeTheOneCivilLostTextureOff clears it once oneCivilianLostCounter passes 200.
	/// </summary>
	public bool IsOneCivilianLost;
	public int oneCivilianLostCounter;

	/// <summary>
	/// Frame counters. The method that latches an outcome zeroes the matching counter, and the
	/// matching DoTheLastFew method advances it once per Update. They count frames, not time, so
	/// they keep running while Time.timeScale is 0.
	/// </summary>
	int LevelOverCounter;
	int LevelFailedCounter;
	int CivilianDiedCounter;
	int TimerExpiredCounter;
	int FuelOverCounter;

	public bool IsGamePaused;

	public int TotalZombiesKilled;

	/// <summary>
	/// These vectors are passed as the full size of each Bounds, not half extents; columnSize1
	/// spans 1.5 units either side of its center in x.
	/// </summary>
	private Vector3 fullWindow = new Vector3(4,5,4);
	private Vector3 halfWindow = new Vector3(2, 5, 4);
	private Vector3 fullDoor = new Vector3(5, 8, 4);
	private Vector3 secondFloorHeigh = new Vector3(0, 11, 0);
	private Vector3 columnSize1 = new Vector3(3.0f, 64.0f, 4.0f);
	private Vector3 columnSize2 = new Vector3(4.0f, 56.0f, 4.0f);
	private Vector3 columnSize3 = new Vector3(4.4f, 45.0f, 4.0f);
	private Vector3 columnSize4 = new Vector3(4.0f, 15.0f, 4.0f);
	private Vector3 rowSize1 = new Vector3(16.6f, 5, 4);
	private Vector3 rowSize2 = new Vector3(53, 4, 4);
	private Vector3 rowSize3 = new Vector3(53, 3, 4);
	private Vector3 windowSize1 = new Vector3(2, 6, 4);
	private Vector3 windowSize2 = new Vector3(4, 6, 4);
	private Vector3 pillarSize1 = new Vector3(1, 15, 1);
	private Vector3 longWindowSize = new Vector3(7, 60, 2);

	/// <summary>
	/// Public lists filled once by the LoadBuilding methods after the level data loads; other
	/// objects read them.
	/// </summary>
	public List<Bounds> lstBuilding1Bounds = new List<Bounds>();

	public List<Bounds> lstBuilding2Bounds = new List<Bounds>();

	public List<Bounds> lstBuilding3Bounds = new List<Bounds>();


	private Font oneFont;

	public CapsuleCollider building2Collider;

	private Rect scoreTxtRect = new Rect(0, 0, 100, 100);
	private Rect levelTxtRect = new Rect(0, 200, 100, 100);



	private GUIStyle customStyle;

	/// <summary>
	/// Every GUI rect in this class is written in this 1920x1080 space; OnGUI scales it to the real
	/// screen through GUI.matrix.
	/// </summary>
	private float nativeWidth = 1920.0f;
	private float nativeHeight = 1080.0f;

	private int loopCounter;



	// Use this for initialization

	void Start()
	{
		IsGameOver = false;
		IsLevelOver = false;
		IsLevelFailed = false;
		IsGamePaused = false;
		IsHealthDeclinedFully = false;
		Health = maxHealth;
		// PlayerPrefs.GetInt returns 0 when the key is missing. Level 0 then falls into the
		// default branch of SetTheTimerAccordingToLevel: 0 is even and divisible by 4, so it gets
		// no timer and a 600 limit.
		currentlevelNumber = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);

		IsFirstInfoGotLoaded = false;

		IsCageGotGenerated = false;
		IsPropGotGenerated = false;

		//The assignment of tasks done
		IsCageRemovedByKey = false;
		IsPropWasFound = false;

		IsLevelTask1Done = false;
		IsLevelTask2Done = false;

		IsTestingLevelTaskDone = false;
		IsAllLevelTasksAreDone = false;
		IsLevelReallyDone = false;
		IsAllLevelsAreCompleted = false;

		IsAllCiviliansLost = false;
		IsFuelCompletelyOver = false;

		IsTimeLimitExpired = false;
		IsTimerLimitExpiredInternal = false;

		NoOfStaticVilliansKilled = 0;
		NOOfStaticMainVilliansKilled = 0;

		loopCounter = 0;
	}

	void Awake()
	{
		// Unity runs Awake before Start, so health and the saved score and kill total are ready
		// before Start resets the outcome flags.
		Health = maxHealth;
		Score = PlayerPrefs.GetInt(HashIDs.LevelEndScoreStr);
		TotalZombiesKilled = PlayerPrefs.GetInt(HashIDs.TotalZombiesKilledStr);

		bgMusicValue = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr);
		sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr);

		// A missing PlayerControllerNew is only logged, since SetThePlayerParametersToStorage
		// handles a null controller.
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		if (localPlayer != null)
		{
			localPlayerController = localPlayer.GetComponent<PlayerControllerNew>();
		}
		if (localPlayerController == null)
		{
			Debug.Log("Could not find game controller");
		}

		localXmlBoss = GameObject.FindGameObjectWithTag("XMLBossy");
		if (localXmlBoss != null)
		{
			localXmlBoxxScript = localXmlBoss.GetComponent<XmlBossScript>();
		}

		localBonusBoss = GameObject.FindGameObjectWithTag("BonusBoss");
		localBonusBossControl = localBonusBoss.GetComponent<BonusControlObject>();

		localTimerBoss = GameObject.FindGameObjectWithTag("TimerHero");
		localTimerBossControl = localTimerBoss.GetComponent<TimerObjectScript>();

		localScoreDetective = GameObject.FindGameObjectWithTag("ScoreDetective");
		localScoreDetectControl = localScoreDetective.GetComponent<HighScoreDetectScript>();

		// Time.timeScale is global and survives scene loads. The back-to-menu button loads a scene
		// while paused, so the new level has to unfreeze time here.
		if (Time.timeScale == 0)
		{
			UnpauseGame();
		}

		// The int overload of Random.Range excludes its upper bound, giving 0 or 1.
		PlayerPositionSelect = Random.Range(0, 2);
		// PlayerPositions still holds zero vectors at this point; Update moves the player again
		// once the XML positions are copied.
		localPlayer.transform.position = PlayerPositions[PlayerPositionSelect];

		// The loaded font and this yellow bold style are used for the score and level numbers in
		// OnGUI.
		oneFont = (Font)Resources.Load("AERO", typeof(Font));

		customStyle = new GUIStyle();
		customStyle.font = oneFont;
		customStyle.fontStyle = FontStyle.Bold;
		customStyle.normal.textColor = Color.yellow;
		customStyle.fontSize = 50;
	}

	void LoadBuilding1Bounds()
	{
		// Cleared first so a repeat call doesn't duplicate entries. Each Bounds is a center plus a
		// full size. The first column, centered at (-24.5, 32, 1) with size (3, 64, 4), spans x
		// -26 to -23 and y 0 to 64.
		lstBuilding1Bounds.Clear();
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-24.5f, 32f, 1f), columnSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-16f, 28f, 1f), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-8f, 28f, 1f), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(10f, 28f, 1f), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(18f, 28f, 1f), columnSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(25.5f, 32.0f, 1f), columnSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.8f, 32.5f, 1f), columnSize3));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-4f, 7.5f, 1f), columnSize4));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(6.5f, 7.5f, 1f), columnSize4));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-17.7f, 2.5f, 1f), rowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(19.7f, 2.5f, 1f), rowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 13f, 1f), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 24f, 1f), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 34.2f, 1f), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 45.2f, 1f), rowSize2));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(0.5f, 54.5f, 1f), rowSize2));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-22f, 8f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-22f, 18f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-22f, 50f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-21f, 59f, 1f), windowSize2));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-11f, 18f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-11f, 39f, 1), windowSize1));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-3f, 29f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(-3f, 50f, 1), windowSize1));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(6.4f, 39f, 1), windowSize1));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15f, 8f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15f, 18f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15f, 29f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(13f, 39f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(15f, 50f, 1), windowSize1));
		
		lstBuilding1Bounds.Add(new Bounds(new Vector3(23f, 18f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(23f, 29f, 1), windowSize1));
		lstBuilding1Bounds.Add(new Bounds(new Vector3(23f, 59f, 1), windowSize2));
	}

	void LoadBuilding2Bounds()
	{
		// Six pillars on each of four floors, centered at heights 7.5, 24.5, 41.5 and 57.5. With
		// pillarSize1 at 15 units tall, the lowest row spans y 0 to 15.
		lstBuilding2Bounds.Clear();
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-32.7f, 7.5f, 14.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-23f, 7.5f, 2f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-12.7f, 7.5f, -6.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(2.7f, 7.5f, -6.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(16.2f, 7.5f, -2f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(28.2f, 7.5f, 7.5f), pillarSize1));
		
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-31f, 24.5f, 7.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-19f, 24.5f, -0.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-4.5f, 24.5f, -5.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(10.2f, 24.5f, -4.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(23.4f, 24.5f, 2.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(32.4f, 24.5f, 13.0f), pillarSize1));
		
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-31f, 41.5f, 7.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-24f, 41.5f, 0.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-11.9f, 41.5f, -8.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(2.7f, 41.5f, -8.0f), pillarSize1));

		lstBuilding2Bounds.Add(new Bounds(new Vector3(17f, 41.5f, -2.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(28, 41.5f, 7.5f), pillarSize1));
		
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-29.4f, 57.5f, 9f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-18.6f, 57.5f, -0.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(-4.5f, 57.5f, -5.5f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(10.5f, 57.5f, -4.0f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(23.7f, 57.5f, 3.0f), pillarSize1));
		lstBuilding2Bounds.Add(new Bounds(new Vector3(32.4f, 57.5f, 15f), pillarSize1));
	}

	void LoadBuilding3Bounds()
	{
		// Appends without clearing, so it relies on running once, which the IsFirstInfoGotLoaded
		// guard in Update provides.
		lstBuilding3Bounds.Add(new Bounds(new Vector3(15.5f, 30f, 5f), longWindowSize));
		lstBuilding3Bounds.Add(new Bounds(new Vector3(23.5f, 30f, 7.5f), longWindowSize));
	}

	void SetTheTimerAccordingToLevel()
	{
		// Levels 1 to 10 use a fixed table, with limits written as minutes times 60. Beyond 10,
		// multiples of 4 get no timer and every other level does, each with a limit of 600 plus 10
		// per level. Level 12 gives no timer and 720, level 14 a timer and 740, and level 13 a
		// timer and 730.
		switch (currentlevelNumber)
		{
		case 1:
			IsTimerPresentForThisLevel = false;
			TimerMaxLimit = 30;
			break;
		case 2:
			IsTimerPresentForThisLevel = true;
			TimerMaxLimit = 5 * 60;
			break;
		case 3:
			IsTimerPresentForThisLevel = false;
			TimerMaxLimit = 5 * 60;
			break;
		case 4:
			IsTimerPresentForThisLevel = true;
			TimerMaxLimit = 6 * 60;
			break;
		case 5:
			IsTimerPresentForThisLevel = false;
			TimerMaxLimit = 5 * 60;
			break;
		case 6:
			IsTimerPresentForThisLevel = false;
			TimerMaxLimit = 5 * 60;
			break;
		case 7:
			IsTimerPresentForThisLevel = true;
			TimerMaxLimit = 7 * 60;
			break;
		case 8:
			IsTimerPresentForThisLevel = false;
			TimerMaxLimit = 5 * 60;
			break;
		case 9:
			IsTimerPresentForThisLevel = true;
			TimerMaxLimit = 10 * 60;
			break;
		case 10:
			IsTimerPresentForThisLevel = true;
			TimerMaxLimit = 10 * 60;
			break;
		default:
			if (currentlevelNumber % 2 == 0)
			{
				if(currentlevelNumber % 4 == 0)
				{
					IsTimerPresentForThisLevel = false;
					TimerMaxLimit = 600f + currentlevelNumber * 10f; 
				}
				else
				{
					IsTimerPresentForThisLevel = true;
					TimerMaxLimit = 600f + currentlevelNumber * 10f;
				}
			}
			else
			{
				IsTimerPresentForThisLevel = true;
				TimerMaxLimit = 600f + currentlevelNumber * 10f; 
			}
			break;
		}
	}

	void DecideBirthFlag(ref bool SetThisFlag)
	{
		// Random.Range(0, 2) returns 0 or 1, so this is an even coin flip.
		int localNum = Random.Range(0, 2);

		if (localNum == 0)
		{
			SetThisFlag = true;
		}
		else
		{
			SetThisFlag = false;
		}
	}

	bool GiveRandomBirthFlag()
	{
		int localNum = Random.Range(0, 2);

		if (localNum == 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}
	
	// Update is called once per frame
	void Update()
	{
		// Runs once per level: the IsFirstInfoGotLoaded latch stops the copy on every later frame.
		if (localXmlBoxxScript.IsLevelDataBeenLoaded == true && IsFirstInfoGotLoaded == false)
		{
			PlayerPositions[0] = localXmlBoxxScript.PlayerStartPosition1;
			PlayerPositions[1] = localXmlBoxxScript.PlayerStartPosition2;
			localPlayer.transform.position = PlayerPositions[PlayerPositionSelect];

			freeSpace1Min = localXmlBoxxScript.ArenaFreeSpace1Min;
			freeSpace1Max = localXmlBoxxScript.ArenaFreeSpace1Max;

			freeSpace2Min = localXmlBoxxScript.ArenaFreeSpace2Min;
			freeSpace2Max = localXmlBoxxScript.ArenaFreeSpace2Max;
			
			freeSpace3Min = localXmlBoxxScript.ArenaFreeSpace3Min;
			freeSpace3Max = localXmlBoxxScript.ArenaFreeSpace3Max;

			// Reads the level from PlayerPrefs rather than currentlevelNumber; level 3 needs 8 +
			// 2*3 = 14 kills.
			TotalNumberOfVillians = 8 + 2 * PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
			
			NoOfDiamondsToBeGenerated = localXmlBoxxScript.NoOfDiamondsPresent;
			// With one civilian per level, a single death satisfies the check in
			// CheckAllCiviliansAreKilled.
			NoOfCiviliansPresentInThisLevel = 1;


			loopCounter = 501;
			IsFirstInfoGotLoaded = true;

			// These run after the latch is set and only once; SetTheTimerAccordingToLevel must see
			// the level before CheckAllTheTasksAreDone increments it.
			LoadBuilding1Bounds();
			LoadBuilding2Bounds();
			LoadBuilding3Bounds();

			SetTheTimerAccordingToLevel();
		}

		if (IsGameOver)
		{
			// The flag is never cleared here, so the load request repeats every frame until the
			// scene changes.
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}

		if (IsLevelOver)
		{
			// IsAllLevelsAreCompleted is set when level 30 wraps to 1, sending the player to the
			// start screen instead of the map.
			if (!IsAllLevelsAreCompleted)
			{
				Application.LoadLevel(HashIDs.MapLevelSceneNumber);
			}
			else
			{
				Application.LoadLevel(HashIDs.StartScreenSceneNumber);
			}
		}

		// Order matters. The kill check feeds IsLevelTask1Done, and that feeds
		// CheckAllTheTasksAreDone. The three Check methods reset counters that the DoTheLastFew
		// methods then advance. Reordering them delays each outcome by a frame.
		IsAllStaticVilliansKilled = CheckWhetherStaticVilliansKilled();

		AssigntheTasksDoneToVariables();

		CheckAllTheTasksAreDone();

		CheckTimerExpiredWarnings();

		CheckAllCiviliansAreKilled();

		DoTheLastFewTasksBeforeLevelOver();

		DoTheLastFewTasksBeforeLevelFailed();

		DoTheLastFewTasksAfterCiviliansDied();

		DoTheLastFewTasksBeforeTimerExpiredOver();
	}

	void IncreaseZombiesIfCiviliansAreNotPickedUp()
	{
		if (IsAllCiviliansLifted == false)
		{
			// Raises the kill target by 5 once kills reach 80% of it below level 10, or 90% from
			// level 10 on, using integer division. With a target of 14, 14*4/5 = 11, so the 11th
			// kill lifts it to 19. The next threshold is then 19*4/5 = 15.
			if (currentlevelNumber < 10)
			{
				if (NoOfStaticVilliansKilled >= ((TotalNumberOfVillians * 4) / 5))
				{
					TotalNumberOfVillians += 5;
				}
			}
			else
			{
				if (NoOfStaticVilliansKilled >= ((TotalNumberOfVillians * 9) / 10))
				{
					TotalNumberOfVillians += 5;
				}
			}
		}
	}

	void FindOutTheActiveHeliMains()
	{
		lstLocalHeliMains.Clear();
		
		// FindGameObjectsWithTag returns only active objects, so the list is rebuilt from scratch
		// on each call.
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("HeliMain"))
		{
			if (g != null)
			{
				lstLocalHeliMains.Add(g);
			}
		}
	}

	void SetTheTimerInitialSettingsPerLevel()
	{

	}
	
	void AssigntheTasksDoneToVariables()
	{
		int localCurrentLevel = Application.loadedLevel;

		// Only a default branch exists, so every scene maps task 1 to the static-villain check and
		// task 2 to IsAllCiviliansLifted.
		switch (localCurrentLevel)
		{
		default:
			IsLevelTask1Done = IsAllStaticVilliansKilled;
			IsLevelTask2Done = IsAllCiviliansLifted;
			break;
		}
	}

	void CheckTimerExpiredWarnings()
	{
		if (IsTimeLimitExpired == true && IsTimerLimitExpiredInternal == false)
		{
			// Starts the countdown that DoTheLastFewTasksBeforeTimerExpiredOver advances; the
			// level ends once it passes 200 frames.
			TimerExpiredCounter = 0;
			IsTimerLimitExpiredInternal = true;
		}
	}

	void CheckAllCiviliansAreKilled()
	{
		// The IsFirstInfoGotLoaded guard matters: before loading, both counts are 0, and 0 >= 0
		// would latch the loss on the first frame.
		if (IsFirstInfoGotLoaded && NoOfCiviliansDiedInThisLevel >= NoOfCiviliansPresentInThisLevel && !IsAllCiviliansLost)
		{
			IsAllCiviliansLost = true;
			CivilianDiedCounter = 0;
		}
	}

	/// <summary>
	/// The IsAllLevelTasksAreDone latch makes this run once per level. currentlevelNumber moves to
	/// the next level right away, so MakeLevelOver stores the next level and OnGUI shows
	/// currentlevelNumber-1, or 30 once the count has wrapped. Only task 1 decides success here.
	/// </summary>
	void CheckAllTheTasksAreDone()
	{
		if (IsLevelTask1Done && !IsAllLevelTasksAreDone)
		{
			IsAllLevelTasksAreDone = true;
			if (currentlevelNumber < 30)
			{
				currentlevelNumber++;

				// guiTime belongs to the timer object, and the flag tested is the one set for the
				// level just finished. The bonus takes seconds modulo 100: a guiTime of 257.4
				// gives 57, so the bonus is 5700.
				if ((IsTimerPresentForThisLevel == true) && localTimerBossControl.guiTime > 0f)
				{
					localBonusBossControl.IsTimeBonusHappened = true;
					localBonusBossControl.TimeBonusValue = 100 * (int)(localTimerBossControl.guiTime % 100f);
				}
			}
			else
			{
				// After level 30 the stored level returns to 1, and Update then loads the start
				// screen instead of the map.
				currentlevelNumber = 1;
				IsAllLevelsAreCompleted = true;
			}
			LevelOverCounter = 0;
		}
	}
	
	void DoTheLastFewTasksAfterCiviliansDied()
	{
		if (IsAllCiviliansLost == true)
		{
			CivilianDiedCounter++;
			// counter % 201 first hits 0 on the 201st frame after the latch. MakeLevelOver sets
			// IsLevelOver, so the next Update loads another scene.
			if (CivilianDiedCounter % (200 + 1) == 0)
			{
				MakeLevelOver();
			}
		}
	}
	
	void DoTheLastFewTasksAfterFuelIsOver()
	{
		if (IsFuelCompletelyOver == true)
		{
			FuelOverCounter++;
			if (FuelOverCounter % (200 + 1) == 0)
			{
				MakeLevelOver();
			}
		}
	}
	
	void DoTheLastFewTasksBeforeLevelOver()
	{
		if (IsAllLevelTasksAreDone == true)
		{
			// Without a new high score, IsLevelReallyDone turns on at frame 201 and the level ends
			// at frame 401. With a high score, counting waits until HighScoreDetectScript reports
			// it stored, then uses 101 and 201.
			if (localScoreDetectControl.IsHighScoreDetected == false)
			{
				LevelOverCounter++;
				if (LevelOverCounter % (200 + 1) == 0)
				{
					IsLevelReallyDone = true;
				}
				
				if (LevelOverCounter % (400 + 1) == 0)
				{
					MakeLevelOver();
				}
			}
			else
			{
				if (localScoreDetectControl.IsHighScoreFinallyStored == true)
				{
					LevelOverCounter++;
					if (LevelOverCounter % (100 + 1) == 0)
					{
						IsLevelReallyDone = true;
					}
					
					if (LevelOverCounter % (200 + 1) == 0)
					{
						MakeLevelOver();
					}
				}
			}
		}
	}

	void DoTheLastFewTasksBeforeTimerExpiredOver()
	{
		if (IsTimerLimitExpiredInternal == true)
		{
			TimerExpiredCounter++;
			// Unlike the modulo checks, this is true on every frame from the 201st on, so
			// MakeLevelOver repeats until the scene changes.
			if (TimerExpiredCounter > 200)
			{
				MakeLevelOver();
			}
		}
	}

	void DoTheLastFewTasksBeforeLevelFailed()
	{
		// A health loss ends the level through MakeLevelOver, so progress is saved and the map
		// loads, as on the other paths.
		if (IsHealthDeclinedFully == true)
		{
			LevelFailedCounter++;
			if (LevelFailedCounter % (200 + 1) == 0)
			{
				MakeLevelOver();
			}
		}
	}

	public void AddScore(int newScore)
	{
		Score += newScore;
		// Clamps at zero, so a score of 30 followed by AddScore(-50) leaves 0.
		if (Score < 0)
		{
			Score = 0;
		}
	}



	/// <summary>
	/// Caps at maxHealth. Use ReduceHealth for damage, since only that method sets IsHealthDeclinedFully.
	/// </summary>
	public void AddHealth(int newHealth)
	{
		Health += newHealth;

		if (Health > maxHealth)
		{
			Health = maxHealth;
		}
	}
	
	public void ReduceHealth(int newHealthDecr)
	{
		Health -= newHealthDecr;
		// Only the first drop to zero or below latches the failure and zeroes LevelFailedCounter;
		// later hits don't restart the 201-frame delay.
		if (Health <= 0 && IsHealthDeclinedFully == false)
		{
			Health = 0;
			IsHealthDeclinedFully = true;

			LevelFailedCounter = 0;
		}
	}
	
	void UpdateScore()
	{

	}
	
	void UpdateHealth()
	{

	}
	
	public void MakeGameOver()
	{
		IsGameOver = true;
		
		// The "HighScore" key is written only when Score beats StoredHighScore; IsGameOver makes
		// the next Update load the start screen.
		if (Score > StoredHighScore)
		{
			PlayerPrefs.SetInt("HighScore", Score);
			PlayerPrefs.Save();
		}
	}
	
	public void MakeLevelOver()
	{
		IsLevelOver = true;
		// Saves before the next Update acts on IsLevelOver, so the loaded scene reads the new
		// values.
		SetThePlayerParametersToStorage();
	}

	void SetThePlayerParametersToStorage()
	{
		// After a success, CheckAllTheTasksAreDone has already advanced currentlevelNumber, so the
		// next level is saved. Timer, health and civilian endings save the same level again.
		PlayerPrefs.SetInt(HashIDs.CurrentTrackLevelStr, currentlevelNumber);
		PlayerPrefs.SetInt(HashIDs.LevelEndScoreStr, Score);
		PlayerPrefs.SetInt(HashIDs.TotalZombiesKilledStr, TotalZombiesKilled);
		
		// The walking hero carries no PlayerControllerNew: its level keeps the saved gear.
		if (localPlayerController == null)
		{
			PlayerPrefs.Save();
			return;
		}
		
		// bool.ToString writes "True" or "False"; the arrays are indexed by the gun numbers in
		// HashIDs.
		PlayerPrefs.SetString(HashIDs.IsGun1BoughtStr, localPlayerController.IsBoughtGuns[HashIDs.Gun1Number].ToString());
		PlayerPrefs.SetString(HashIDs.IsGun2BoughtStr, localPlayerController.IsBoughtGuns[HashIDs.Gun2Number].ToString());
		PlayerPrefs.SetString(HashIDs.IsGun3BoughtStr, localPlayerController.IsBoughtGuns[HashIDs.Gun3Number].ToString());
		
		PlayerPrefs.SetInt(HashIDs.Gun1ClipsStr, localPlayerController.Catridges[HashIDs.Gun1Number]);
		PlayerPrefs.SetInt(HashIDs.Gun2ClipsStr, localPlayerController.Catridges[HashIDs.Gun2Number]);
		PlayerPrefs.SetInt(HashIDs.Gun3ClipsStr, localPlayerController.Catridges[HashIDs.Gun3Number]);
		
		PlayerPrefs.SetInt(HashIDs.Gun1LeftBulletsStr, localPlayerController.CurrentBullets[HashIDs.Gun1Number]);
		PlayerPrefs.SetInt(HashIDs.Gun2LeftBulletsStr, localPlayerController.CurrentBullets[HashIDs.Gun2Number]);
		PlayerPrefs.SetInt(HashIDs.Gun3LeftBulletsStr, localPlayerController.CurrentBullets[HashIDs.Gun3Number]);
		
		PlayerPrefs.SetString(HashIDs.IsScopeBoughtStr, localPlayerController.IsScopePurchased.ToString());
		PlayerPrefs.SetInt(HashIDs.ScopeCellsNumber, localPlayerController.NoOfScopeCellsPurchased);
		
		PlayerPrefs.Save();
	}
	
	public void MakeLevelFailed()
	{
		IsLevelFailed = true;
	}

	bool CheckAllCiviliansAreLifted()
	{
		List<GameObject> localObjAnimCivilians = new List<GameObject>();
		
		localObjAnimCivilians.Clear();
		
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("AnimCivilian"))
		{
			if (g != null)
			{
				localObjAnimCivilians.Add(g);
			}
		}

		// True when no active AnimCivilian objects remain, including a level that never had any.
		if (localObjAnimCivilians.Count <= 0)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	bool CheckWhetherStaticVilliansKilled()
	{
		// Guarded like the civilian check: before loading, TotalNumberOfVillians is 0 and 0 kills
		// would already count as all.
		if (IsFirstInfoGotLoaded && NoOfStaticVilliansKilled >= TotalNumberOfVillians)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	bool CheckWhetherStaticMainVilliansKilled()
	{
		// One kill of a main villain is enough.
		if (NOOfStaticMainVilliansKilled >= 1)
		{
			return true;
		}
		else
		{
			return false;
		}
	}

	void FindOutTheActiveStaticVillians()
	{
		lstMyLocalStaticVillians.Clear();

		foreach (GameObject g in GameObject.FindGameObjectsWithTag("StaticMalezombie"))
		{
			if (g != null)
			{
				lstMyLocalStaticVillians.Add(g);
			}
		}
	}

	void FindOutTheActiveStaticMainVillians()
	{
		lstMyLocalStaticMainVillians.Clear();
		
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("StaticMalezombie"))
		{
			if (g != null)
			{
				lstMyLocalStaticMainVillians.Add(g);
			}
		}
	}
	void FindOutTheActiveAnimVillians()
	{
		lstMyLocalVillians.Clear();
		
		foreach (GameObject g in GameObject.FindGameObjectsWithTag("AnimMaleZombie"))
		{
			if (g != null)
			{
				lstMyLocalVillians.Add(g);
			}
		}
	}

	void DoTogglePauseUnPause()
	{
		// Decides from Time.timeScale rather than IsGamePaused; PauseGame and UnpauseGame keep the
		// two in step.
		if (Time.timeScale > 0)
		{
			PauseGame();
		}
		else
		{
			UnpauseGame();
		}
	}
	
	void PauseGame()
	{
		Time.timeScale = 0;
		IsGamePaused = true;
	}
	
	void UnpauseGame()
	{
		Time.timeScale = 1;
		IsGamePaused = false;
	}

	Vector3 GetARandomVectorInArena()
	{
		// The XML script's Y bounds become the z coordinate; the point always sits at height 0.
		float localX = Random.Range(localXmlBoxxScript.PlayerPosMinX, localXmlBoxxScript.PlayerPosMaxX);
		float localZ = Random.Range(localXmlBoxxScript.PlayerPosMinY, localXmlBoxxScript.PlayerPosMaxY);
		
		return new Vector3(localX, 0.0f, localZ);
	}

	Vector3 GetARandomVectorFromFreeSpaces()
	{
		// Picks one of the three free-space boxes with equal odds.
		int whichFreeSpaceToBeUsed = Random.Range(0, 3);
		
		Vector3 localRetVariable = new Vector3();
		
		switch (whichFreeSpaceToBeUsed)
		{
		case 0:
			// Bounds are truncated to ints, and the int Random.Range excludes its maximum. A box
			// from x 3.7 to 10.2 becomes Range(3, 10), giving 3 to 9.
			int localX = Random.Range((int)freeSpace1Min.x, (int)freeSpace1Max.x);
			int localZ = Random.Range((int)freeSpace1Min.z, (int)freeSpace1Max.z);
			localRetVariable = new Vector3(localX, 0.0f, localZ);
			break;
		case 1:
			localX = Random.Range((int)freeSpace2Min.x, (int)freeSpace2Max.x);
			localZ = Random.Range((int)freeSpace2Min.z, (int)freeSpace2Max.z);
			localRetVariable = new Vector3(localX, 0.0f, localZ);
			break;
		case 2:
			localX = Random.Range((int)freeSpace3Min.x, (int)freeSpace3Max.x);
			localZ = Random.Range((int)freeSpace3Min.z, (int)freeSpace3Max.z);
			localRetVariable = new Vector3(localX, 0.0f, localZ);
			break;
		default:
			//anyways the first rect is the safe one
			localX = Random.Range((int)freeSpace1Min.x, (int)freeSpace1Max.x);
			localZ = Random.Range((int)freeSpace1Min.z, (int)freeSpace1Max.z);
			localRetVariable = new Vector3(localX, 0.0f, localZ);
			break;
		}
		
		return localRetVariable;
	}

	void MakeTheOneCivilLostTextureOff()
	{
		if (IsOneCivilianLost == true)
		{
			// Called from OnGUI, which Unity can invoke several times per frame for layout and
			// repaint events, so this counter can advance faster than once per frame. It is never
			// reset here.
			oneCivilianLostCounter++;

			if (oneCivilianLostCounter > 200)
			{
				IsOneCivilianLost = false;
			}
		}
	}

	void DrawCivilLostTexture()
	{
		if (IsOneCivilianLost == true)
		{
			GUI.DrawTexture(civilLostRect, civilLostTex);
		}
	}

	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
	{
		// The texture supplies the look, and the button with an empty style is invisible; it
		// returns true on the click.
		GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button(localRect, string.Empty, string.Empty);
	}
	
	void OnGUI()
	{
		// Rebuilds the layout rects only when the screen size changes.
		CheckCurrentResolution();

		float rx = Screen.width / nativeWidth;
		float ry = Screen.height / nativeHeight;
		
		// Scales native coordinates to the screen. At 1280x720 both factors are about 0.667, so
		// pauseRect's x of 1450 lands near 967 pixels.
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1.0f));

		GUI.DrawTexture(scoreRect, scoreTex, ScaleMode.StretchToFill);
		GUI.Box(scoreTxtRect, Score.ToString(), customStyle);
		
		GUI.DrawTexture(levelRect, levelTex, ScaleMode.StretchToFill);
		if (!IsAllLevelTasksAreDone)
		{
			GUI.Box(levelTxtRect, currentlevelNumber.ToString(), customStyle);
		}
		else
		{
			GUI.Box(levelTxtRect, (IsAllLevelsAreCompleted ? 30 : currentlevelNumber-1).ToString(), customStyle);
		}
		
		
		DrawCivilLostTexture();
		
		MakeTheOneCivilLostTextureOff();


		// A frozen timeScale shows the resume and back-to-menu buttons; otherwise only the pause
		// button appears in the same spot.
		if (Time.timeScale == 0)
		{
			if (GUIButtonNewStyle(resumeRect, resumeButton))
            {
				AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
                DoTogglePauseUnPause();
            }

			if (GUIButtonNewStyle(backtomenuRect, backtoMenuButton))
			{
				AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
				// Saves progress before leaving. The scene loads with time still frozen, which
				// Awake undoes.
				SetThePlayerParametersToStorage();
				Application.LoadLevel(HashIDs.MapLevelSceneNumber);
			}

		}
		else
		{
			if (GUIButtonNewStyle(pauseRect, pauseButton))
			{
				AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
				DoTogglePauseUnPause();
			}
		}
	}
	
	void DrawHealthTexture()
	{
		HealthBBWidth = maxHealth * 3;
		// At 3 pixels per point, Health 40 draws 120 of the 300-pixel background.
		HealthBWidth = Health * 3;
		
		GUI.DrawTexture(new Rect(10, 120, HealthBBWidth, HealthBBHeight), HealthBGBar);
		GUI.DrawTexture(new Rect(10, 120, HealthBWidth, HealthBHeight), HealthBar);
	}

	//also needed to adjustCurrentHealth depending on return value from the item:
	public void AddjustCurrentHealth(int adj)
	{
		Health += adj;
		
		if (Health < 0)
			Health = 0;
		if (Health > maxHealth)
			Health = maxHealth;
		// This adjustment runs after the clamps above, so it affects only later calls.
		if (maxHealth < 1)
			maxHealth = 1;
		
		// Screen.width / 2 is integer division; on a 1920-wide screen, Health 50 gives 960 * 0.5 =
		// 480.
		healthBarLength = (Screen.width / 2) * (Health / (float)maxHealth);
	}

	void CheckCurrentResolution()
	{
		// currentWidth and currentHeight start at 0, so the first OnGUI call always builds the
		// rects.
		if (currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}

	void CalculateVariousRectangles()
	{
		// All values are in the 1920x1080 native space and don't depend on the real screen size;
		// pauseRect and resumeRect share one spot because only one is drawn at a time.
		proceedRect = new Rect(1450, 600, 360, 90);
		
		scoreRect = new Rect(-20, 120, 360, 90);
		scoreTxtRect = new Rect(340, 140, 100, 60);
		
		levelRect = new Rect(-20, 210, 360, 90);
		levelTxtRect = new Rect(340, 220, 100, 60);
		
		heliCopTexRect = new Rect(0, 370, 100, 90);
		heliCopTexInfoRect = new Rect(120, 380, 100, 60);
		
		pauseRect = new Rect(1450, 100, 360, 90);
		resumeRect = new Rect(1450, 100, 360, 90);
		backtomenuRect = new Rect(1450, 250, 360, 90);
		
		civilLostRect = new Rect(1300, 75, 150, 150);
	}
}

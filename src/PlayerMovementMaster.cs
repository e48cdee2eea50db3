/*
 * Drives the player hero: Awake reads saved gun, ammo, scope and volume settings, and each Update
 * walks the hero toward a destination point, fires timed bursts and keeps a loaded gun selected.
 * OnGUI draws the fire pad, move pad and gun button in a 1920 x 1080 virtual layout. It also turns
 * mouse clicks and touches into a destination, a fire request or a forced gun change, scans for
 * nearby enemies and turns the hero toward the destination. The two loops share flags such as
 * IsPlayerToMove, IsPlayerCanFire and IsGunChangedByForce, which OnGUI sets and Update consumes.
 * Steps are refused inside civilian boxes and clamped to a level rectangle read from XmlBossScript
 * once it reports its level data loaded.
 */
using System.Collections.Generic;
using UnityEngine;

public class PlayerMovementMaster : MonoBehaviour {

    /// <summary>
    /// The object tagged Player supplies the Animator and the rotation given to spawned bullets,
    /// while movement and turning act on this component's own transform; both refer to the same
    /// hero only when this component sits on that object.
    /// </summary>
    private GameObject localPlayer;
    private GameObject localGameController;
    /// <summary>
    /// Read for IsCageRemovedByKey and IsGamePaused; while paused, OnGUI skips input, the enemy
    /// scan and turning.
    /// </summary>
    private GameControllerMaster localGameControllerMaster;

    public GameObject gunFireExplosioion;
    public GameObject throwBomb;
    public GameObject blackBomb;


    public GameObject localXmlBoss;
    /// <summary>
    /// Source of the level layout: block vectors and flags, cage and prop locations, and the hero's
    /// position limits. Update polls IsLevelDataBeenLoaded until it turns true.
    /// </summary>
    public XmlBossScript localXmlBossScript;

    private Animator anim;
    /// <summary>
    /// Supplies the Animator parameter ids; the gun numbers and PlayerPrefs keys used below are
    /// constants on HashIDs.
    /// </summary>
    HashIDs hash;

    int testint = 0;

    public float turnSmoothing = 5.0f;
    public float speedDampTime = 0.1f;

    private Vector3 moveDirection = Vector3.zero;
    Vector3 forward = Vector3.zero;
    Vector3 right = Vector3.zero;

    /// <summary>
    /// Walking speed in world units per second, passed to MoveTowards and to the Animator's speed
    /// float. A walk command raises it to 3 if it is lower, each moving frame adds 0.1 until it
    /// reaches 10.5, and every stop sets it to 0.
    /// </summary>
    float PlayerSpeed = 2.0f;

    private GameObject gameCamera;

    /// <summary>
    /// Holds one 21 x 5 x 21 box per flagged level block, built once. Only
    /// CheckAnyObstructionForPlayer tests these boxes.
    /// </summary>
    public List<Bounds> obstructionBounds = new List<Bounds>();
    private List<GameObject> lstMyLocalExtBomb1s = new List<GameObject>();
    private List<GameObject> lstMyLocalBloodBaloons = new List<GameObject>();
    private List<GameObject> lstMyLocalVillians = new List<GameObject>();
    private List<GameObject> lstMyLocalCvls = new List<GameObject>();
    /// <summary>
    /// Rebuilt from the scene on each civilian check, so it holds boxes only for the civilians
    /// present at that moment.
    /// </summary>
    private List<Bounds> lstMyCvlBounds = new List<Bounds>();
    private Vector3 cvlBoundSize = new Vector3(2.5f, 6.0f, 2.5f);

    private List<Animator> lstAliveAnimators = new List<Animator>();

    /// <summary>
    /// Managing The Guns Active By SelfManage/AutoManage
    /// </summary>
    private Vector3 targetDirection = Vector3.zero;
    private Vector3 OnScreenTouchPosition;
    private bool IsPlayerCanFire = false;
    private bool IsPlayerToMove = false;
    private bool IsRotationRequestedToChange = false;
    private bool IsAnyEnemyNearby = false;

    public GameObject oneBullet;
    public Transform shotSpawnTrans;
    public GameObject playerShield;
    private GameObject onePlayerShield;

    /// <summary>
    /// IsBoughtGuns, MaxBullets, CurrentBullets, Catridges and FireTimers are parallel arrays
    /// indexed by the HashIDs gun numbers. CurrentBullets is the loaded magazine, Catridges the
    /// spare clips, MaxBullets the magazine size a clip refills to, and FireTimers how many shots
    /// one burst fires.
    /// </summary>
    public bool[] IsBoughtGuns = new bool[5] {true, false, false, false, false};
    private int[] MaxBullets = new int[5] { 6, 10, 15, 0, 0 };
    public int[] CurrentBullets = new int[5] { 6, 10, 15, 0, 0 };
    public int[] Catridges = new int[5] { 10, 0, 0, 0, 0 };
    private int[] FireTimers = new int[5] { 1, 1, 2, 0, 0 };

    private Vector3 NearbyEnemyPosition;

    private float ClosedEnemeryDistance;

    /// <summary>
    /// The point the hero walks to and turns toward. Mouse, touch and key input set it, and a
    /// refused step resets it to the hero's position.
    /// </summary>
    private Vector3 moveToDestinationPoint;
    private Vector3 lastKnownRotation;

    private Vector3 WithFiringLastKnownVillianPos;

    /// <summary>
    /// Frames since the current burst began; a shot is spawned while this is at most the gun's
    /// FireTimers entry.
    /// </summary>
    private int fireCounter = 0;
    /// <summary>
    /// Frames since the current burst began, compared with a per-gun limit in PutPlayerFirinOff to
    /// end the burst.
    /// </summary>
    private int firePutOffCounter = 0;

    public AudioClip gunAudio1;
    public AudioClip gunAudio2;
    public AudioClip gunAudio3;
    public AudioClip reloadAudio;

    private Vector3 newDestinationPoint;

    private Bounds cageBoxBounds;
    private Vector3 CageObstructionBoxSize = new Vector3(11.0f, 5.0f, 11.0f);

    private Bounds missleBounds;
    private Vector3 MissileBoxSize = new Vector3(6.0f, 5.0f, 6.0f);

    private Bounds truckBounds;
    private Vector3 TruckBoxSize = new Vector3(18.0f, 5.0f, 12.0f);

    private Bounds busBounds;
    private Vector3 BusBoxSize = new Vector3(24.0f, 5.0f, 12.0f);

    private Bounds lockerBounds;
    private Vector3 LockerBoxSize = new Vector3(6.0f, 5.0f, 6.0f);

    private Bounds bombgodownBounds;
    private Vector3 BombGoDownBoxSize = new Vector3(12.0f, 5.0f, 12.0f);

    private Vector3 SingleObstructionBoxSize = new Vector3(21.0f, 5.0f, 21.0f);

    /// <summary>
    /// Makes Update build the obstruction boxes and position limits only once.
    /// </summary>
    private bool IsObstructionBoundsLoaded = false;

    private bool IsCollided = false;
    private bool IsNotCollided = false;

    private float currentWidth;
    private float currentHeight;

    public Texture2D fireOffButton;
    public Texture2D fireButton;
    public Texture2D moveButton;
    public Texture2D scopeButton;
    public Texture2D gunTex1;
    public Texture2D gunTex2;
    public Texture2D gunTex3;

    private Rect fireButRect;
    private Rect moveButRect;
    private Rect scopeButRect;
    private Rect scopeCellCountRect;
    private Rect gunTexRect;
    private Rect gunTexInfoRect;
    private Rect catTexRect;
    private Rect catTexInfoRect;

    public int NoOfScopeCellsPresent = 0;
    public bool IsScopePurchased = false;

    /// <summary>
    /// Index into the gun arrays for the gun in hand. TotalAvailNumOfBullets mirrors that gun's
    /// CurrentBullets entry and is what firing, reloading and the ammo label read.
    /// </summary>
    int currentGunNumber = 0;
    int TotalAvailNumOfBullets = 0;

    /// <summary>
    /// While false, LookForPowerfulGun searches for the best loaded gun on its next run. It is
    /// false at start and again whenever the gun in hand runs dry with no clips left.
    /// </summary>
    private bool IsGunSelectionDone = false;
    /// <summary>
    /// Set by the gun button in OnGUI and cleared by ChangeTheGunByForce in Update, so at most one
    /// switch happens per Update, however many GUI events report the click.
    /// </summary>
    private bool IsGunChangedByForce = false;

    private GUIStyle customTextStyle1;

    public static Vector3 BombExplodingPoint;
    public static Vector3 BlackbombSuckingPoint;

    private float bgMusicValue;
    private float sfxValue;

    private Font oneFont;

    private Vector2 fromVec2Point;
    private Vector2 toVec2Point;
    private float angleYCalc;

    Vector3 newDDPosition = Vector3.zero;
    Vector3 newDDPositionIncr = Vector3.zero;

    /// <summary>
    /// The position at the start of the current step, restored when that step lands in a civilian's
    /// box.
    /// </summary>
    private Vector3 lastSafePosition = Vector3.zero;
    private bool IsLastSafePositionFrozen = false;

    /// <summary>
    /// The rectangle the hero is clamped to on x and z. All four limits are 0 until the level data
    /// loads, so any walk before then is clamped to the origin and stops.
    /// </summary>
    private float PlayerMinX;
    private float PlayerMaxX;
    private float PlayerMinZ;
    private float PlayerMaxZ;

    private bool IsPlayerDied = false;

    private float currentY;
    private bool IsPlayerDied4Rotation = false;

    private int counterForRotationRequest = 0;

    /// <summary>
    /// Each tag lookup except the camera's is dereferenced at once. The scene must therefore hold
    /// objects tagged Player, XMLBossy and GameController carrying Animator, XmlBossScript, HashIDs
    /// and GameControllerMaster, or Awake throws.
    /// </summary>
    private void Awake()
    {
        gameCamera = GameObject.FindGameObjectWithTag("MainCamera");

        localPlayer = GameObject.FindGameObjectWithTag("Player");
        localXmlBoss = GameObject.FindGameObjectWithTag("XMLBossy");
        localXmlBossScript = localXmlBoss.GetComponent<XmlBossScript>();

        anim = localPlayer.GetComponent<Animator>();
        hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();

        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

        // The hero starts standing and alive, which PlayerMove and AdjustRotation check before
        // they act.
        anim.SetBool(hash.walkingBool, false);
        anim.SetBool(hash.dyingBool, false);

        IsObstructionBoundsLoaded = false;

        fireCounter = 0;
        firePutOffCounter = 0;

        // Restores the purchases of the first three guns. Each key must hold text that bool.Parse
        // accepts, or Awake throws; indices other than Gun1Number to Gun3Number keep their
        // initializer values.
        IsBoughtGuns[HashIDs.Gun1Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun1BoughtStr));

        IsBoughtGuns[HashIDs.Gun2Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun2BoughtStr));
        
        IsBoughtGuns[HashIDs.Gun3Number] = bool.Parse(PlayerPrefs.GetString(HashIDs.IsGun3BoughtStr));
     
        // Spare clips and loaded rounds come back from PlayerPrefs. GetInt returns 0 for a key
        // that was never saved, so such a gun starts with no clips and no rounds.
        Catridges[HashIDs.Gun1Number] = PlayerPrefs.GetInt(HashIDs.Gun1ClipsStr);
        Catridges[HashIDs.Gun2Number] = PlayerPrefs.GetInt(HashIDs.Gun2ClipsStr);
        Catridges[HashIDs.Gun3Number] = PlayerPrefs.GetInt(HashIDs.Gun3ClipsStr);

        CurrentBullets[HashIDs.Gun1Number] = PlayerPrefs.GetInt(HashIDs.Gun1LeftBulletsStr);
        CurrentBullets[HashIDs.Gun2Number] = PlayerPrefs.GetInt(HashIDs.Gun2LeftBulletsStr);
        CurrentBullets[HashIDs.Gun3Number] = PlayerPrefs.GetInt(HashIDs.Gun3LeftBulletsStr);

        IsScopePurchased = bool.Parse(PlayerPrefs.GetString(HashIDs.IsScopeBoughtStr));

        NoOfScopeCellsPresent = PlayerPrefs.GetInt(HashIDs.ScopeCellsNumber);

        // The style for the gun number and ammo labels is built once here, not on every OnGUI
        // call.
        oneFont = (Font)Resources.Load("AERO", typeof(Font));
        customTextStyle1 = new GUIStyle();
        customTextStyle1.font = oneFont;
        customTextStyle1.normal.textColor = Color.yellow;
        customTextStyle1.fontSize = 40;

        IsGunSelectionDone = false;
        IsGunChangedByForce = false;


        // Both levels are stored as ints and held as floats; sfxValue / 4 becomes the gunshot
        // volume.
        bgMusicValue = PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr);
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr);
    }

    // Update is called once per frame
    private void Update()
    {
        // Waits for XmlBossScript to finish loading before reading level geometry, and the flag
        // keeps this to a single run. The level's Y limits become the hero's z limits.
        if (localXmlBossScript.IsLevelDataBeenLoaded && !IsObstructionBoundsLoaded) {
            CreateTheObstructionBoxesFromRowsForPlayer();
            PlayerMinX = localXmlBossScript.PlayerPosMinX;
            PlayerMaxX = localXmlBossScript.PlayerPosMaxX;
            PlayerMinZ = localXmlBossScript.PlayerPosMinY;
            PlayerMaxZ = localXmlBossScript.PlayerPosMaxY;
            IsObstructionBoundsLoaded = true;
        }

        // Order matters. Movement and firing run first, then LookForPowerfulGun reloads or
        // reselects after a shot fired this frame, and a forced change from the GUI is applied
        // last, so a gun switched to with an empty magazine is reloaded on the next Update.
        PlayerMove();

        FireABullet();

        LookForPowerfulGun();//Very Very Important Function To Change The Gun

        ChangeTheGunByForce();
    }

    /// <summary>
    /// A gun is usable when it is bought and has either a spare clip or rounds still loaded. For
    /// example, a bought gun with 0 clips and 3 rounds gives true, and one with 0 clips and 0
    /// rounds gives false.
    /// </summary>
    private bool IsThisGunCanBeUsed(int localGunnyNumber)
    {
        if (IsBoughtGuns[localGunnyNumber])
        {
            if (Catridges[localGunnyNumber] > 0)
            {
                return true;//we can use this gun freely
            }
            else
            {
                if (CurrentBullets[localGunnyNumber] > 0)
                {
                    return true;//we can use this gun freely
                }
            }
        }
        return false;
    }

    /// <summary>
    /// Returns the next usable gun after the given one, in the cycle Gun1, Gun2, Gun3, Gun4,
    /// special, wrapping around. Gun1 is returned when nothing qualifies. For example, from Gun2
    /// with Gun3, Gun4 and the special gun unusable but Gun1 usable, the result is Gun1. The Gun1
    /// case never tests Gun1 itself and returns it as the fallback.
    /// </summary>
    private int FindFreeGunNumber(int localGunNumber)
    {
        switch (localGunNumber)
        {
            case HashIDs.Gun1Number:
                {
                    if (IsThisGunCanBeUsed(HashIDs.Gun2Number))
                    {
                        return HashIDs.Gun2Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun3Number))
                    {
                        return HashIDs.Gun3Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun4Number))
                    {
                        return HashIDs.Gun4Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.SpecialGunNumber))
                    {
                        return HashIDs.SpecialGunNumber;
                    }
                    else
                        return HashIDs.Gun1Number;
                }
            case HashIDs.Gun2Number:
                {
                    if (IsThisGunCanBeUsed(HashIDs.Gun3Number))
                    {
                        return HashIDs.Gun3Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun4Number))
                    {
                        return HashIDs.Gun4Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.SpecialGunNumber))
                    {
                        return HashIDs.SpecialGunNumber;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun1Number))
                    {
                        return HashIDs.Gun1Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun2Number))
                    {
                        return HashIDs.Gun2Number;
                    }
                    else
                        return HashIDs.Gun1Number;
                }
            case HashIDs.Gun3Number:
                {
                    if (IsThisGunCanBeUsed(HashIDs.Gun4Number))
                    {
                        return HashIDs.Gun4Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.SpecialGunNumber))
                    {
                        return HashIDs.SpecialGunNumber;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun1Number))
                    {
                        return HashIDs.Gun1Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun2Number))
                    {
                        return HashIDs.Gun2Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun3Number))
                    {
                        return HashIDs.Gun3Number;
                    }
                    else
                        return HashIDs.Gun1Number;
                }
            case HashIDs.Gun4Number:
                {
                    if (IsThisGunCanBeUsed(HashIDs.SpecialGunNumber))
                    {
                        return HashIDs.SpecialGunNumber;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun1Number))
                    {
                        return HashIDs.Gun1Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun2Number))
                    {
                        return HashIDs.Gun2Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun3Number))
                    {
                        return HashIDs.Gun3Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun4Number))
                    {
                        return HashIDs.Gun4Number;
                    } else
                        return HashIDs.Gun1Number;
                }
            case HashIDs.SpecialGunNumber:
                {
                    if (IsThisGunCanBeUsed(HashIDs.Gun1Number))
                    {
                        return HashIDs.Gun1Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun2Number))
                    {
                        return HashIDs.Gun2Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun3Number))
                    {
                        return HashIDs.Gun3Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun4Number))
                    {
                        return HashIDs.Gun4Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.SpecialGunNumber))
                    {
                        return HashIDs.SpecialGunNumber;
                    }
                    else
                        return HashIDs.Gun1Number;
                }
            // Any number outside the five gun numbers starts the search at Gun1.
            default:
                {
                    if (IsThisGunCanBeUsed(HashIDs.Gun1Number))
                    {
                        return HashIDs.Gun1Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun2Number))
                    {
                        return HashIDs.Gun2Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun3Number))
                    {
                        return HashIDs.Gun3Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.Gun4Number))
                    {
                        return HashIDs.Gun4Number;
                    }
                    else
                    if (IsThisGunCanBeUsed(HashIDs.SpecialGunNumber))
                    {
                        return HashIDs.SpecialGunNumber;
                    }
                    else
                        return HashIDs.Gun1Number;
                }
        }
    }

    /// <summary>
    /// Applies a switch requested by the gun button. Only the magazine count is copied and no clip
    /// is used here; if the new gun's magazine is empty, LookForPowerfulGun loads a clip on the
    /// next Update.
    /// </summary>
    private void ChangeTheGunByForce()
    {
        if (IsGunChangedByForce)
        {
            currentGunNumber = FindFreeGunNumber(currentGunNumber);
            TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
            IsGunChangedByForce = false;
        }
    }

    /// <summary>
    /// Works in two stages. While no gun is selected, it picks the first bought gun with a spare
    /// clip in the order special, Gun4, Gun3, Gun2, falling back to Gun1; it loads a clip into an
    /// empty magazine and plays the reload sound. Guns with rounds loaded but no spare clip are
    /// skipped by this search, unlike in IsThisGunCanBeUsed.
    /// </summary>
    private void LookForPowerfulGun()
    {
        if (!IsGunSelectionDone)
        {
            if (IsBoughtGuns[HashIDs.SpecialGunNumber]
                                   &&
                                   Catridges[HashIDs.SpecialGunNumber] > 0)
            {
                currentGunNumber = HashIDs.SpecialGunNumber;
                // For example, 2 clips and an empty magazine leave 1 clip and a full magazine of
                // MaxBullets rounds. A magazine that still has rounds is kept as it is, and no
                // clip is used.
                if (CurrentBullets[currentGunNumber] <= 0)
                {
                    Catridges[currentGunNumber] -= 1;
                    TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
                    CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                }
                else
                {
                    TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
                }
                AudioSource.PlayClipAtPoint(reloadAudio, transform.position);
            }
            else
                if (IsBoughtGuns[HashIDs.Gun4Number]
                                       &&
                                       Catridges[HashIDs.Gun4Number] > 0)
            {
                currentGunNumber = HashIDs.Gun4Number;
                if (CurrentBullets[currentGunNumber] <= 0)
                {
                    Catridges[currentGunNumber] -= 1;
                    TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
                    CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                }
                else
                {
                    TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
                }
                AudioSource.PlayClipAtPoint(reloadAudio, transform.position);
            }
            else
                    if (IsBoughtGuns[HashIDs.Gun3Number]
                                           &&
                                           Catridges[HashIDs.Gun3Number] > 0)
            {
                currentGunNumber = HashIDs.Gun3Number;
                if (CurrentBullets[currentGunNumber] <= 0)
                {
                    Catridges[currentGunNumber] -= 1;
                    TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
                    CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                }
                else
                {
                    TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
                }
                AudioSource.PlayClipAtPoint(reloadAudio, transform.position);
            }
            else
                if (IsBoughtGuns[HashIDs.Gun2Number]
                                           &&
                                           Catridges[HashIDs.Gun2Number] > 0)
            {
                currentGunNumber = HashIDs.Gun2Number;
                if (CurrentBullets[currentGunNumber] <= 0)
                {
                    Catridges[currentGunNumber] -= 1;
                    TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
                    CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                }
                else
                {
                    TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
                }
                AudioSource.PlayClipAtPoint(reloadAudio, transform.position);
            }

            else
            {
                // Gun1 is taken even with no clips, and no reload sound plays on this path.
                currentGunNumber = HashIDs.Gun1Number;
                TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
                if (Catridges[currentGunNumber] > 0)
                {
                    if (CurrentBullets[currentGunNumber] <= 0)
                    {
                        Catridges[currentGunNumber] -= 1;
                        TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
                        CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                    }
                    else
                    {
                        TotalAvailNumOfBullets = CurrentBullets[currentGunNumber];
                    }
                }
            }

            IsGunSelectionDone = true;          
        }
        //when this gun's Total bullets goes zero from fire in there

        if (TotalAvailNumOfBullets <= 0)
        {
            // This check runs on every call, not only after a search. When the last round is fired
            // with 3 clips left, the magazine refills to MaxBullets and 2 clips remain. Gun1 with
            // 0 clips and 0 rounds reopens the search every frame, and the search picks Gun1
            // again.
            if (Catridges[currentGunNumber] > 0)
            {
                TotalAvailNumOfBullets = MaxBullets[currentGunNumber];
                CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                Catridges[currentGunNumber]--;
                AudioSource.PlayClipAtPoint(reloadAudio, transform.position);
            }
            else
            {
                IsGunSelectionDone = false;//it is to find another best gun 
            }
        }//end the case when total numbers of bullets goes zero from fire
    }

    /// <summary>
    /// Moves the hero one step per frame toward moveToDestinationPoint while a walk is active and
    /// the dying flag is off. Each step is tested against civilian boxes and then clamped to the
    /// level rectangle. The walk ends when a step is refused, ends on an edge, or comes within 1
    /// unit of the destination.
    /// </summary>
    private void PlayerMove()
    {
        if (IsPlayerToMove)
        {
            IsPlayerDied = anim.GetBool(hash.dyingBool);
            if (!IsPlayerDied)
            {
                // Acceleration is per frame, not per second. From 3.0 it takes about 75 frames to
                // pass 10.5, roughly 1.25 seconds at 60 fps.
                if (PlayerSpeed < 10.5f)
                {
                    PlayerSpeed += 0.1f;
                }
                anim.SetFloat(hash.speedFloat, PlayerSpeed);

                // MoveTowards never overshoots, so a step is at most PlayerSpeed * deltaTime; at
                // speed 6 and 60 fps that is 0.1 units.
                newDestinationPoint = Vector3.MoveTowards(transform.position, moveToDestinationPoint, PlayerSpeed * Time.deltaTime);
                lastSafePosition = transform.position;

                // A step into a civilian's box is refused. The hero stays where the step began, the
                // destination is pulled onto it, and walking stops.
                if (CheckObstructionsAccordinToLevels(newDestinationPoint))
                {
                    // The hero is pinned to y 0 here and again by the clamp below.
                    transform.position = new Vector3(newDestinationPoint.x, 0.0f, newDestinationPoint.z);
                    
                    lastSafePosition = transform.position;
                    IsCollided = false;
                    IsNotCollided = true;
                    IsLastSafePositionFrozen = false;
                }
                else
                {
                    transform.position = lastSafePosition;
                    moveToDestinationPoint = transform.position;

                    IsPlayerToMove = false;
                    anim.SetBool(hash.walkingBool, false);
                    PlayerSpeed = 0.0f;

                    IsCollided = true;
                    IsNotCollided = false;
                    IsLastSafePositionFrozen = true;
                }
                // Clamping keeps x and z inside the level limits. A step that ends on a limit, or
                // is pushed onto one, stops the walk in the two checks that follow.
                transform.position = new Vector3(Mathf.Clamp(transform.position.x, PlayerMinX, PlayerMaxX), 0.0f, Mathf.Clamp(transform.position.z, PlayerMinZ, PlayerMaxZ));

                if (transform.position.x <= PlayerMinX || transform.position.x >= PlayerMaxX)
                {
                    IsPlayerToMove = false;
                    anim.SetBool(hash.walkingBool, false);
                    PlayerSpeed = 0.0f;
                    anim.SetFloat(hash.speedFloat, PlayerSpeed);
                }

                if (transform.position.z <= PlayerMinZ || transform.position.z >= PlayerMaxZ)
                {
                    IsPlayerToMove = false;
                    anim.SetBool(hash.walkingBool, false);
                    PlayerSpeed = 0.0f;
                    anim.SetFloat(hash.speedFloat, PlayerSpeed);
                }

                // Vector2.Angle treats both positions as vectors from the world origin. angleYCalc
                // is therefore the angle between them as seen from the origin, from 0 to 180
                // degrees, not a heading from the hero to the destination.
                fromVec2Point = new Vector2(transform.position.x, transform.position.z);
                toVec2Point = new Vector2(moveToDestinationPoint.x, moveToDestinationPoint.z);
                angleYCalc = Vector2.Angle(fromVec2Point, toVec2Point);

                // The walk ends once the hero is within 1 unit of the target, so it stops up to 1
                // unit short of it.
                if (Vector3.Distance(transform.position, moveToDestinationPoint) <= 1.0f)
                {
                    IsPlayerToMove = false;
                    anim.SetBool(hash.walkingBool, false);
                    PlayerSpeed = 0.0f;
                    anim.SetFloat(hash.speedFloat, PlayerSpeed);
                }
            }
        }
    }

    /// <summary>
    /// Keyboard versions of the controls. Up arrow walks toward a point 10 units ahead. Left and
    /// Right turn by 200 * deltaTime degrees per key press, about 3.3 degrees at 60 fps. Left
    /// Control starts a fire burst. GetKeyDown is true only on the frame of the press, so holding a
    /// key does not repeat any of these.
    /// </summary>
    private void MoveByKeys()
    {
        //player forward one step using keys

        if (Input.GetKeyDown(KeyCode.UpArrow))
        {
            IsPlayerToMove = true;
            if (PlayerSpeed < 3f)
            {
                anim.SetBool(hash.walkingBool, true);
                PlayerSpeed = 3.0f;
            }
            moveToDestinationPoint = GetAVecInCircularDistanceAhead(transform.forward, 10.0f);
        }

        if (Input.GetKeyDown(KeyCode.LeftArrow))
        {
            transform.Rotate(Vector3.up, -200.0f * Time.deltaTime);
        }

        if (Input.GetKeyDown(KeyCode.RightArrow))
        {
            transform.Rotate(Vector3.up, 200.0f * Time.deltaTime);
        }

        // Because of the !IsPlayerCanFire guard, a press during a burst neither restarts nor
        // extends it.
        if (Input.GetKeyDown(KeyCode.LeftControl) && !IsPlayerCanFire)
        {
            IsPlayerCanFire = true;
            fireCounter = 0;
            firePutOffCounter = 0;
        }
    }

    /// <summary>
    /// Builds the static obstruction boxes from the loaded level. A block gets a 21 x 5 x 21 box
    /// only if its birth flag at the same index is set. The five prop boxes share GameProp1Location
    /// and differ only in size. Boxes are appended and never cleared, so this relies on the
    /// single-run guard in Update.
    /// </summary>
    private void CreateTheObstructionBoxesFromRowsForPlayer()
    {
        for (int i = 0; i < localXmlBossScript.lstSingleBirthFlags.Count; i++)
        {
            if (localXmlBossScript.lstSingleBirthFlags[i])
            {
                obstructionBounds.Add(new Bounds(localXmlBossScript.lstLevelBlockVectors[i], SingleObstructionBoxSize));
            }
        }

        cageBoxBounds = new Bounds(localXmlBossScript.GameCageLocation, CageObstructionBoxSize);
        missleBounds = new Bounds(localXmlBossScript.GameProp1Location, MissileBoxSize);
        truckBounds = new Bounds(localXmlBossScript.GameProp1Location, TruckBoxSize);
        busBounds = new Bounds(localXmlBossScript.GameProp1Location, BusBoxSize);
        lockerBounds = new Bounds(localXmlBossScript.GameProp1Location, LockerBoxSize);
        bombgodownBounds = new Bounds(localXmlBossScript.GameProp1Location, BombGoDownBoxSize);
    }

    /// <summary>
    /// Returns true when the position is free to walk into. Only civilian boxes decide the result.
    /// </summary>
    private bool CheckObstructionsAccordinToLevels(Vector3 playerPosLocal)
    {
        if (CheckAnyCivilianObstruction(playerPosLocal)) {
            return false;
        }
        return true;
    }

    /// <summary>
    /// Rebuilds the civilian boxes with a tag search on every call, then reports whether the point
    /// lies in any box. For example, a civilian at (5, 0, 5) covers x and z from 3.75 to 6.25, so
    /// (4, 0, 5) is blocked and (3.5, 0, 5) is not.
    /// </summary>
    private bool CheckAnyCivilianObstruction(Vector3 locPlayPosition)
    {
        FindOutTheActiveCivilians();
        for (int i = 0; i < lstMyCvlBounds.Count; i++)
        {
            if (lstMyCvlBounds[i].Contains(locPlayPosition))
            {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// Tests the point against the level block boxes; an empty list gives false.
    /// </summary>
    private bool CheckAnyObstructionForPlayer(Vector3 positionPlayer)
    {
        for (int i = 0; i < obstructionBounds.Count; i++)
        {
            if (obstructionBounds[i].Contains(positionPlayer)) {
                return true;
            }
        }
        return false;
    }

    /// <summary>
    /// The cage blocks only until GameControllerMaster reports it removed by key.
    /// </summary>
    private bool CheckCageBoxObstructionForPlayer(Vector3 positionPlayer)
    {
        if (cageBoxBounds.Contains(positionPlayer) && !localGameControllerMaster.IsCageRemovedByKey)
        {
            return true;
        }
        return false;
    }

    private bool CheckMissleObstructionForPlayer(Vector3 positionPlayer)
    {
        if (missleBounds.Contains(positionPlayer))
        {
            return true;
        }
        return false;
    }

    private bool CheckTruckObstructionForPlayer(Vector3 positionPlayer)
    {
        if (truckBounds.Contains(positionPlayer))
        {
            return true;
        }
        return false;
    }

    private bool CheckBusObstructionForPlayer(Vector3 positionPlayer)
    {
        if (busBounds.Contains(positionPlayer))
        {
            return true;
        }
        return false;
    }

    private bool CheckBombGodownObstructionForPlayer(Vector3 positionPlayer)
    {
        if (bombgodownBounds.Contains(positionPlayer))
        {
            return true;
        }
        return false;
    }

    private bool CheckLockerObstructionForPlayer(Vector3 positionPlayer)
    {
        if (lockerBounds.Contains(positionPlayer))
        {
            return true;
        }
        return false;
    }



    /// <summary>
    /// Called from OnGUI, which Unity runs once per GUI event, so this turn usually happens several
    /// times per frame. A dying hero stops turning.
    /// </summary>
    public void AdjustRotation()
    {
        IsPlayerDied4Rotation = anim.GetBool(hash.dyingBool);
        if (!IsPlayerDied4Rotation)
        {
            MakeItTurnTowards(moveToDestinationPoint);
        }
    }

    public void AdjustRotationKeys()
    {
        if (IsPlayerToMove)
        {
        
        }
    }

    /// <summary>
    /// Every branch makes the same call, so each call turns the hero toward the destination
    /// whatever the flags hold.
    /// </summary>
    public void AdjustRotationOld()
    {
        if (IsPlayerToMove)
        {
            MakeItTurnTowards(moveToDestinationPoint);
        }
        else
            if(IsRotationRequestedToChange)
        {
            MakeItTurnTowards(moveToDestinationPoint);
        }else
            MakeItTurnTowards(moveToDestinationPoint);
    }

    public void RotateThePlayerByKeys()
    {

    }

    /// <summary>
    /// Turns part of the way toward the point on each call. Lerp with 2 * deltaTime covers about
    /// 3.3% of the remaining rotation at 60 fps. Because Lerp clamps t to 1, a deltaTime of 0.5 or
    /// more snaps the rotation all the way.
    /// </summary>
    public void MakeItTurnTowards(Vector3 lookTowardsVec)
    {
      
        Vector3 target = (lookTowardsVec - transform.position);
        // At the point itself there is no direction to face, so the hero keeps its facing.
        if (target == Vector3.zero)
            return;
        Quaternion finalQuat = Quaternion.LookRotation(target, Vector3.up);
        Quaternion rotationDirection = Quaternion.Lerp(transform.rotation, finalQuat, 2.0f * Time.deltaTime);
        Vector3 rotationDirectionEuler = rotationDirection.eulerAngles;
        // Keeping only the y angle drops pitch and roll, so a target above or below the hero does
        // not tilt it; the same angles are stored in lastKnownRotation.
        rotationDirectionEuler = new Vector3(0, rotationDirectionEuler.y, 0);
        transform.rotation = Quaternion.Euler(rotationDirectionEuler);
        lastKnownRotation = rotationDirectionEuler;//to store last rotation we need to store them
    }

    /// <summary>
    /// Runs one frame of a fire burst. While IsPlayerCanFire is set, the burst's first
    /// FireTimers[currentGunNumber] frames each spawn a muzzle effect and a bullet, or play the
    /// reload sound when the magazine is empty. PutPlayerFirinOff then ends the burst after a
    /// per-gun number of frames.
    /// </summary>
    public void FireABullet()
    {
        if (IsPlayerCanFire)
        {
            fireCounter += 1;

            // fireCounter % 1 is 0 for every integer, so only the FireTimers limit gates shots.
            // For example, an entry of 2 fires on the first and second frames of the burst and on
            // none after.
            if (fireCounter <= FireTimers[currentGunNumber] && fireCounter % 1 == 0)
            {
                if (TotalAvailNumOfBullets > 0)
                {
                    Instantiate(gunFireExplosioion, shotSpawnTrans.position, transform.rotation);
                    GameObject firedBullet = (GameObject)Instantiate(oneBullet, shotSpawnTrans.position, localPlayer.transform.rotation);
                    // The bullet takes the hero's rotation and the local forward direction (0, 0,
                    // 1), and its GunType is set to the current gun number.
                    firedBullet.GetComponent<BulletMovement>().bulletDirection = new Vector3(0.0f, 0.0f, 1f);
                    firedBullet.GetComponent<BulletMovement>().GunType = currentGunNumber;

                    PlayGunAudio();

                    // Decrementing and then copying keeps TotalAvailNumOfBullets equal to the
                    // gun's CurrentBullets entry. When it reaches zero, LookForPowerfulGun reloads
                    // later in the same Update.
                    TotalAvailNumOfBullets -= 1;
                    CurrentBullets[currentGunNumber] = TotalAvailNumOfBullets;
                }
                else
                {
                    AudioSource.PlayClipAtPoint(reloadAudio, transform.position);
                }
            }

            PutPlayerFirinOff();//some delay period after firing
        }
    }

    /// <summary>
    /// Counts the frames of a burst and clears IsPlayerCanFire once the gun's limit is passed: more
    /// than 30 frames for Gun1, more than 20 for Gun2 and Gun3, and more than 10 for Gun4 and any
    /// other number. Since the fire controls only start a burst when none is running, Gun1 blocks a
    /// new burst for 31 Updates, about half a second at 60 fps.
    /// </summary>
    private void PutPlayerFirinOff()
    {
        firePutOffCounter += 1;

        switch (currentGunNumber)
        {
            case HashIDs.Gun1Number: {
                    if (firePutOffCounter > 30)
                    {
                        IsPlayerCanFire = false;
                    }
                    break;
                }
            case HashIDs.Gun2Number: {
                    if (firePutOffCounter > 20)
                    {
                        IsPlayerCanFire = false;
                    }
                    break;
                }
            case HashIDs.Gun3Number: { 
                    if (firePutOffCounter > 20)
                    {
                        IsPlayerCanFire = false;
                    }
                    break; 
                }
            case HashIDs.Gun4Number: { 
                    if (firePutOffCounter > 10)
                    {
                        IsPlayerCanFire = false;
                    }
                    break;
                }
            default: {
                    if (firePutOffCounter > 10)
                    {
                        IsPlayerCanFire = false;
                    }
                    break;
                }
        }
    }

    /// <summary>
    /// Plays the current gun's shot at the hero at volume sfxValue / 4; a stored level of 2 gives
    /// 0.5. Gun4 and any other gun number reuse gunAudio1.
    /// </summary>
    private void PlayGunAudio()
    {
        switch (currentGunNumber)
        {
            case HashIDs.Gun1Number:
                {
                    AudioSource.PlayClipAtPoint(gunAudio1, transform.position, sfxValue/4);
                    break;
                }
            case HashIDs.Gun2Number:
                {
                    AudioSource.PlayClipAtPoint(gunAudio2, transform.position, sfxValue/ 4);
                    break;
                }
            case HashIDs.Gun3Number:
                {
                    AudioSource.PlayClipAtPoint(gunAudio3, transform.position, sfxValue / 4);
                    break;
                }
            default:
                {
                    AudioSource.PlayClipAtPoint(gunAudio1, transform.position, sfxValue / 4);
                    break;
                }
        }
    }


    //For The Purpose Of Mouse Control On PC
    private void MoveByMouseNew()
    {
        // GUI y grows downward and mouse y grows upward, so each rect center is flipped using
        // nativeHeight. fireButRect (1650, 650, 250, 250) gives a fire point of (1775, 305), and
        // moveButRect (150, 550, 500, 500) gives a pad center of (400, 280).
        fireReferencePoint = new Vector2(fireButRect.center.x, (nativeHeight - fireButRect.center.y));
        centerReferencePoint = new Vector2(moveButRect.center.x, (nativeHeight-moveButRect.center.y));

        if (Input.GetMouseButtonDown(0))
        {
            // Dividing by rx and ry maps screen pixels back into the 1920 x 1080 layout. On a 1280
            // x 720 screen, a click at (300, 200) becomes (450, 300), which is 53.9 units from the
            // pad center and lands in the steering band.
            MouseTouchButton = new Vector2(Input.mousePosition.x/rx, Input.mousePosition.y/ry);
            calcRangeDistance = Vector2.Distance(MouseTouchButton, centerReferencePoint);
            distForFire = Vector2.Distance(MouseTouchButton, fireReferencePoint);

            if (distForFire < 110.0f && !IsPlayerCanFire)
            {
                IsPlayerCanFire = true;
                fireCounter = 0;
                firePutOffCounter = 0;
            }

            // Distance from the pad center picks one of three rings. Below 40 sets the camera's
            // zoomOutOnce flag. From 40 to 150 only retargets moveToDestinationPoint, which turns
            // the hero in place through AdjustRotation and steers any walk in progress. From 150
            // to 215 retargets and starts walking at a speed of at least 3. The fire circle is
            // tested separately, so one click can hit both controls.
            if (calcRangeDistance < 215)
            {
                if (calcRangeDistance < 150)
                {
                    if (calcRangeDistance < 40)
                    {
                        if (!gameCamera.GetComponent<CameraControlLevel2>().zoomOutOnce)
                        {
                            gameCamera.GetComponent<CameraControlLevel2>().zoomOutOnce = true;
                        }
                    }
                    else
                    {
                        // The press's offset from the pad center, divided by scalinFactor, becomes
                        // a world offset from the hero on x and z. For example, a press 90 units
                        // right of and 30 units above the center puts the destination 1.8 right
                        // and 0.6 ahead in world z.
                        xDistance = MouseTouchButton.x - centerReferencePoint.x;
                        zDistance = MouseTouchButton.y - centerReferencePoint.y;
                        var differIncr = new Vector3(xDistance / scalinFactor, 0.0f, zDistance / scalinFactor);
                        xDistance = transform.position.x + differIncr.x;
                        zDistance = transform.position.z + differIncr.z;
                        moveToDestinationPoint = new Vector3(xDistance, 0.0f, zDistance);
                    }
                }
                else
                {
                    // For example, a click 160 units left of the pad center puts the destination
                    // 3.2 units toward -x and starts a walk.
                    xDistance = MouseTouchButton.x - centerReferencePoint.x;
                    zDistance = MouseTouchButton.y - centerReferencePoint.y;
                    var differIncr = new Vector3(xDistance / scalinFactor, 0.0f, zDistance / scalinFactor);
                    xDistance = transform.position.x + differIncr.x;
                    zDistance = transform.position.z + differIncr.z;
                    moveToDestinationPoint = new Vector3(xDistance, 0.0f, zDistance);

                    IsPlayerToMove = true;
                    if (PlayerSpeed < 3f)
                    {
                        anim.SetBool(hash.walkingBool, true);
                        PlayerSpeed = 3.0f;
                    }
                }
            }
        }
    }

    /// <summary>
    /// The touch version of the pad and fire circle runs over every active touch, so a thumb can
    /// work each control at once. The walk ring starts at 125 instead of 150. The pad responds to
    /// any touch not in its Ended phase, so a held touch keeps retargeting, while fire needs the
    /// Began phase. With several touches on the pad, the last one in the loop sets the destination.
    /// </summary>
    private void MoveByTouchNew()
    {
        fireReferencePoint = new Vector2(fireButRect.center.x, (nativeHeight - fireButRect.center.y));
        centerReferencePoint = new Vector2(moveButRect.center.x, (nativeHeight - moveButRect.center.y));

        if (Input.touches.Length > 0)
        {
            for (int i = 0; i < Input.touches.Length; i++)
            {
                var oneTouch = Input.GetTouch(i);
                MouseTouchButton = new Vector2(oneTouch.position.x / rx, oneTouch.position.y / ry);

                calcRangeDistance = Vector2.Distance(MouseTouchButton, centerReferencePoint);
                distForFire = Vector2.Distance(MouseTouchButton, fireReferencePoint);
                distForGrenade = Vector2.Distance(MouseTouchButton, grenadeReferencePoint);
                distForBlackbomb = Vector2.Distance(MouseTouchButton, blackBombReferencePoint);

                if (distForFire < 110.0f && oneTouch.phase == TouchPhase.Began && !IsPlayerCanFire)
                {
                    IsPlayerCanFire = true;
                    fireCounter = 0;
                    firePutOffCounter = 0;
                }

                if (calcRangeDistance < 215 && oneTouch.phase != TouchPhase.Ended) {
                    if (calcRangeDistance < 125)
                    {
                        if (calcRangeDistance < 40)
                        {
                            if (!gameCamera.GetComponent<CameraControlLevel2>().zoomOutOnce)
                            {
                                gameCamera.GetComponent<CameraControlLevel2>().zoomOutOnce = true;
                            }
                        }
                        else
                        {
                            xDistance = MouseTouchButton.x - centerReferencePoint.x;
                            zDistance = MouseTouchButton.y - centerReferencePoint.y;
                            var differIncr = new Vector3(xDistance / scalinFactor, 0.0f, zDistance / scalinFactor);
                            xDistance = transform.position.x + differIncr.x;
                            zDistance = transform.position.z + differIncr.z;
                            moveToDestinationPoint = new Vector3(xDistance, 0.0f, zDistance);
                        }
                    }
                    else
                    {
                        xDistance = MouseTouchButton.x - centerReferencePoint.x;
                        zDistance = MouseTouchButton.y - centerReferencePoint.y;
                        var differIncr = new Vector3(xDistance / scalinFactor, 0.0f, zDistance / scalinFactor);
                        xDistance = transform.position.x + differIncr.x;
                        zDistance = transform.position.z + differIncr.z;
                        moveToDestinationPoint = new Vector3(xDistance, 0.0f, zDistance);

                        IsPlayerToMove = true;
                        if (PlayerSpeed < 3f)
                        {
                            anim.SetBool(hash.walkingBool, true);
                            PlayerSpeed = 3.0f;
                        }
                    }
                }
            }
        }
    }

    /// <summary>
    /// Checks three groups in order: an ExtBomb1 within 30 units, a BloodBaloon within 30 units,
    /// and a living zombie. The first match is stored in NearbyEnemyPosition and
    /// WithFiringLastKnownVillianPos and returns true. Each group is gathered with a fresh tag
    /// search on every call.
    /// </summary>
    private bool CheckWhetherAnyEnemyNearBy()
    {
        FindOutTheActiveExtBomb1s();
        for (int i = 0; i < lstMyLocalExtBomb1s.Count; i++)
        {
            if (lstMyLocalExtBomb1s[i] != null && Vector3.Distance(lstMyLocalExtBomb1s[i].transform.position, transform.position) <= 30.0f)
            {
                NearbyEnemyPosition = lstMyLocalExtBomb1s[i].transform.position;
                WithFiringLastKnownVillianPos = lstMyLocalExtBomb1s[i].transform.position;
                return true;
            }
        }

        FindOutTheActiveBloodBaloons();
        for (int j = 0; j < lstMyLocalBloodBaloons.Count; j++)
        {
            if (lstMyLocalBloodBaloons[j] != null && Vector3.Distance(lstMyLocalBloodBaloons[j].transform.position, transform.position) <= 30.0f)
            {
                NearbyEnemyPosition = lstMyLocalBloodBaloons[j].transform.position;
                WithFiringLastKnownVillianPos = lstMyLocalBloodBaloons[j].transform.position;
                return true;
            }
        }

        FindOutTheActiveAnimVillians();
        // The zombie threshold starts at 50 and shrinks to the nearest zombie's distance, so only
        // the nearest zombie, or one tied with it, can match. If that zombie's dying flag is set,
        // the result is false. For example, zombies at 12 and 20 units set the threshold to 12.
        ClosedEnemeryDistance = 50.0f;
        FindOutClosestDistance();
        for (int k = 0; k < lstMyLocalVillians.Count; k++)
        {
            if (lstMyLocalVillians[k] != null
                   &&
                Vector3.Distance(lstMyLocalVillians[k].transform.position, transform.position) <= ClosedEnemeryDistance
                   &&
                !(lstMyLocalVillians[k].GetComponent<Animator>().GetBool(hash.vilDyingBool))
                )
            {
                NearbyEnemyPosition = lstMyLocalVillians[k].transform.position;
                WithFiringLastKnownVillianPos = lstMyLocalVillians[k].transform.position;
                return true;
            }
        }

        return false;
    }

    /// <summary>
    /// Lowers ClosedEnemeryDistance to the smallest distance from the hero to a zombie. It keeps
    /// its starting value when every zombie is farther away or the list is empty.
    /// </summary>
    private void FindOutClosestDistance()
    {
        for (int i = 0; i < lstMyLocalVillians.Count; i++)
        {
            if (Vector3.Distance(transform.position, lstMyLocalVillians[i].transform.position) < ClosedEnemeryDistance)
            {
                ClosedEnemeryDistance = Vector3.Distance(transform.position, lstMyLocalVillians[i].transform.position);
            }
        }
    }

    /// <summary>
    /// Each FindOut method clears its list and refills it with the scene's objects under one tag,
    /// so the list reflects the scene at the moment of the call.
    /// </summary>
    private void FindOutTheActiveExtBomb1s()
    {
        lstMyLocalExtBomb1s.Clear();
        GameObject[] oneTempArray = GameObject.FindGameObjectsWithTag("ExtBomb1");
        for (int i = 0; i < oneTempArray.Length; i++)
        {
            if (oneTempArray[i] != null)
                lstMyLocalExtBomb1s.Add(oneTempArray[i]);
        }
    }

    private void FindOutTheActiveBloodBaloons()
    {
        lstMyLocalBloodBaloons.Clear();
        GameObject[] oneTempArray = GameObject.FindGameObjectsWithTag("BloodBaloon");
        for (int i = 0; i < oneTempArray.Length; i++)
        {
            if (oneTempArray[i] != null)
                lstMyLocalBloodBaloons.Add(oneTempArray[i]);
        }
    }

    /// <summary>
    /// Rebuilds one 2.5 x 6 x 2.5 box around each object tagged AnimCivilian on every call, so
    /// moving civilians are tracked. The hero cannot come within 1.25 units of a civilian's center
    /// on x and z at once. A box blocks only when the civilian's y lies within 3 of the hero's y of 0.
    /// </summary>
    private void FindOutTheActiveCivilians()
    {
        lstMyCvlBounds.Clear();
        GameObject[] oneTempArray = GameObject.FindGameObjectsWithTag("AnimCivilian");
        for (int i = 0; i < oneTempArray.Length; i++)
        {
            if (oneTempArray[i] != null)
                lstMyCvlBounds.Add(new Bounds(oneTempArray[i].transform.position, cvlBoundSize));
        }
    }

    private void FindOutTheActiveAnimVillians()
    {
        lstMyLocalVillians.Clear();
        GameObject[] oneTempArray = GameObject.FindGameObjectsWithTag("AnimMaleZombie");
        for (int i = 0; i < oneTempArray.Length; i++)
        {
            if (oneTempArray[i] != null)
                lstMyLocalVillians.Add(oneTempArray[i]);
        }
    }

    /// <summary>
    /// Lays an invisible, unlabeled button over the rect; it returns true on the GUI event in which
    /// the rect is clicked.
    /// </summary>
    private bool GUIButtonNewStyleNoTexture(Rect localRect)
    {
        return GUI.Button(localRect, string.Empty, string.Empty);
    }

    /// <summary>
    /// Raises the Animator's dying flag, which PlayerMove and AdjustRotation read before moving or
    /// turning the hero.
    /// </summary>
    public void MakeHeroDie()
    {
        anim.SetBool(hash.dyingBool, true);//starting playing die anim
    }

    /// <summary>
    /// Returns the point distance units along the hero's forward direction. For example, at (2, 0,
    /// 0) facing +z with distance 10 it gives (2, 0, 10).
    /// </summary>
    Vector3 GetAVecInCircularDistanceAhead(Vector3 centerPoint, float distance)
    {
        return transform.position + (transform.forward * distance);
    }

    /// <summary>
    /// For Controlls Buttons
    /// </summary>


    float nativeWidth = 1920f;
    /// <summary>
    /// The virtual layout resolution. rx and ry scale it to the real screen, and input positions
    /// are divided by them to map back into it.
    /// </summary>
    float nativeHeight = 1080f;
    float rx;
    float ry;

    Vector2 MouseTouchButton;
    float xDistance;
    float zDistance;
    /// <summary>
    /// The number of GUI units per world unit when a pad offset is turned into a destination
    /// offset.
    /// </summary>
    float scalinFactor = 50.0f;

    Vector2 grenadeReferencePoint;
    Vector2 blackBombReferencePoint;

    float calcRangeDistance;
    float distForFire;
    float distForGrenade;
    float distForBlackbomb;

    bool oneClick;
    float time_of_oneclick;
    bool timer_running;

    /// <summary>
    /// Both Move methods recompute these points from the button rects before using them, so the
    /// initial values are replaced.
    /// </summary>
    private Vector2 centerReferencePoint = new Vector2(148f, 91f);
    private Vector2 fireReferencePoint = new Vector2(634f, 72f);

    private Vector2 centerReferencePoint4Touch = new Vector2(150f, 118f);
    private Vector2 fireReferencePoint4Touch = new Vector2(692f, 111f);

    Vector3 grenadeRandomTargetPosition;
    Vector3 blackbombRandomTargetPosition;

    int gunChangeByForceCounter = 0;

    /// <summary>
    /// Runs once per GUI event, so usually several times per frame. The matrix scales everything
    /// drawn in the 1920 x 1080 layout to the screen; on 1280 x 720, rx and ry are 2/3 and the fire
    /// button at x 1650 draws at x 1100. The fire pad shows fireOffButton while a burst is running.
    /// </summary>
    private void OnGUI()
    {
        CheckCurrentResolution();

        rx = (Screen.width / nativeWidth);
        ry = (Screen.height / nativeHeight);
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1f));


        if (!IsPlayerCanFire)
        {
            GUI.DrawTexture(fireButRect, fireButton);
        }
        else
        {
            GUI.DrawTexture(fireButRect, fireOffButton);
        }
        GUI.DrawTexture(moveButRect, moveButton);

        DrawGunTextures();

        if (!localGameControllerMaster.IsGamePaused)
        {
            // IsAnyEnemyNearby is refreshed here, under the pause check, with new tag searches on
            // every GUI event.
            IsAnyEnemyNearby = CheckWhetherAnyEnemyNearBy();

            MoveByMouseNew();
            MoveByTouchNew();

            AdjustRotation();//At Any Time The Angle Must Be Adjusted
        }
        GUI.Box(new Rect(0, 460, 100, 40), currentGunNumber.ToString(), customTextStyle1);
    }

    /// <summary>
    /// Draws the texture stretched over the rect, then lays an invisible button on it; it returns
    /// true on the event in which that button is clicked.
    /// </summary>
    private bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
    {

        GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);

        return GUI.Button(localRect, string.Empty, string.Empty);
    }

    /// <summary>
    /// Shows the current gun's button, with Gun4 and other numbers reusing gunTex1, and then its
    /// ammo. A click only sets IsGunChangedByForce, and later clicks are ignored until Update
    /// applies the switch. The labels show loaded rounds over magazine size, such as 4/6, followed
    /// by the spare clip count.
    /// </summary>
    private void DrawGunTextures()
    {
        switch (currentGunNumber)
        {
            case HashIDs.Gun1Number:
                {
                    if (GUIButtonNewStyle(gunTexRect, gunTex1))
                    {
                        if (!IsGunChangedByForce)
                        {
                            IsGunChangedByForce = true;
                            gunChangeByForceCounter++;
                        }
                    }
                    break;
                }
            case HashIDs.Gun2Number:
                {
                    if (GUIButtonNewStyle(gunTexRect, gunTex2))
                    {
                        if (!IsGunChangedByForce)
                        {
                            IsGunChangedByForce = true;
                            gunChangeByForceCounter++;
                        }
                    }
                    break;
                }
            case HashIDs.Gun3Number:
                {
                    if (GUIButtonNewStyle(gunTexRect, gunTex3))
                    {
                        if (!IsGunChangedByForce)
                        {
                            IsGunChangedByForce = true;
                            gunChangeByForceCounter++;
                        }
                    }
                    break;
                }
            default:
                {
                    if (GUIButtonNewStyle(gunTexRect, gunTex1))
                    {
                        if (!IsGunChangedByForce)
                        {
                            IsGunChangedByForce = true;
                            gunChangeByForceCounter++;
                        }
                    }
                    break;
                }
        }
      
        GUI.Box(gunTexInfoRect, TotalAvailNumOfBullets.ToString() + "/" + MaxBullets[currentGunNumber].ToString(), customTextStyle1);
        GUI.Box(catTexInfoRect, Catridges[currentGunNumber].ToString(), customTextStyle1);
    }

    private void OnDrawGizmos()
    {
    }

    /// <summary>
    /// Rebuilds the button rects only when the screen size changes. The size fields start at 0, so
    /// the first OnGUI call builds the rects before any input code reads them.
    /// </summary>
    private void CheckCurrentResolution()
    {

        if (currentWidth != Screen.width
                    ||
            currentHeight != Screen.height)
        {
            currentWidth = Screen.width;
            currentHeight = Screen.height;
            CalculateVariousRectangles();
        }
    }

    /// <summary>
    /// The rects use the 1920 x 1080 layout and do not depend on the screen size, because the GUI
    /// matrix does the scaling.
    /// </summary>
    private void CalculateVariousRectangles()
    {
        fireButRect = new Rect(1650, 650, 250, 250);
        moveButRect = new Rect(150, 550, 500, 500);
        gunTexRect = new Rect(1200, 600, 350, 350);
        gunTexInfoRect = new Rect(1250, 850, 50, 50);
        catTexInfoRect = new Rect(1400, 625, 50, 50);
    }
}

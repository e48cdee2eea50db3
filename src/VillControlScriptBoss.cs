/*
 * Drives an active boss enemy through idle, walk, attack and die states, one switch step per
 * frame, and swaps it back to its static form once the player moves away. ReduceHealth only lowers
 * health and spawns short-lived hurt or death effects; Update then sees zero health, enters the
 * die state and drops a pickup once. PutOffExplosionsIfOn, run at the end of each Update, clears
 * those effects, and the die state later reports the kill and score to the game controller.
 */
using UnityEngine;

public class VillControlScriptBoss : MonoBehaviour {

	private GameObject localPlayer;
	private Animator anim;
	private HashIDs hash;
	public vilBossState currentState;
	public GameObject oneVilBullet;
	public GameObject staticVillian;
	public AudioClip vilThrowAudio;
	public AudioClip vilHurtAudio;
	public AudioClip vilDieAudio;
	public GameObject villianHurtExplosion;
	public GameObject villianDieExplosion;
	public GameObject bloodSplatter;
	public GameObject dropObject;
	
	//variables declaration
	private float distanceFromPlayer;
	private Vector3 rotationTowardsPlayer;
	private Vector3 particlesOffset = new Vector3(0f,3f,0f);
	private Vector3 bloodSplatterOffset = new Vector3(0f,1.5f,0f);
	private int TotalNumberOfBullets = 5;
	private int attackFrameCounter;
	private Vector3 walkDestinationPoint;
	private int counterForBullet;
	private float angleToValue;
	private int Health;
	private int deathStateCounter;
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;
	/// <summary>
	/// Set when the boss first walks toward a random spot near its pivot; while it is true, Idle
	/// picks no new walk and only starts an attack once the player is within 20 units.
	/// </summary>
	public bool IsChasedPlayerOnce; 
	private bool IsHurtExplosionIsOn;
	private bool IsDieExplosionIsOn;
	private int hurtExplosionCounter;
	private int dieExplosionCounter;
	private GameObject villianHurtExplosionInstance;
	private GameObject villianDieExplosionInstance;
	public Vector3 pivotKeyPoint;
	private bool IsCarryObjectGotGenerated;
	
	//For editor screen resoultion sake
    float nativeWidth = 1920;
    float nativeHeight = 1080;
	//The scaling factor
    float rx;
    float ry;
	private Font oneFont;
	private GUIStyle customStyle1;
	
	void Awake()
	{
		oneFont = (Font)Resources.Load("AERO", typeof(Font));
		customStyle1 = new GUIStyle();
		customStyle1.font = oneFont;
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;

		localPlayer = GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent<Animator>();
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();
		anim.SetBool(hash.vilAttackingBool,false);
		anim.SetBool(hash.vilDyingBool,false);
		localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		if(localgameControllerObject != null)
		{
			localGameControllerMaster = localgameControllerObject.GetComponent<GameControllerMaster>();
		}
		attackFrameCounter = 0;
		// Health starts at 100 two lines down, so two bullet hits of 50 bring the boss down.
		TotalNumberOfBullets = 1;
		Health = 100;
		currentState = vilBossState.Idle;
		deathStateCounter = 0;
		IsHurtExplosionIsOn = false;
		IsDieExplosionIsOn = false;
		IsCarryObjectGotGenerated = false;
		hurtExplosionCounter = 0;
		dieExplosionCounter = 0;
	}

	void Update () 
	{
		distanceFromPlayer = Vector3.Distance(localPlayer.transform.position,transform.position);
		rotationTowardsPlayer = Vector3.Normalize(localPlayer.transform.position - transform.position);
		
		switch(currentState)
		{
		case vilBossState.Idle:
			// Beyond 26 units the boss is replaced by the static prefab at the same place and
			// facing, which keeps the pivot, and this object is destroyed; between 25 and 26 units
			// Idle changes nothing.
			if(distanceFromPlayer > 26f)
			{
				IsChasedPlayerOnce = false;
				anim.SetBool(hash.vilAttackingBool,false);
				anim.SetBool(hash.vilWalkingBool,false);
				GameObject tmpVilHandle = (GameObject)Instantiate(staticVillian,transform.position,transform.rotation);
				tmpVilHandle.GetComponent<SVillianControlScriptBoss>().pivotKeyPoint = pivotKeyPoint;
				Destroy(gameObject);
			}
			if(distanceFromPlayer < 25f && !IsChasedPlayerOnce)
			{
				// The walk target is a random point within 4 units of the pivot on the ground
				// plane, picked once per chase.
				walkDestinationPoint = GetAVecInCircularDistance(pivotKeyPoint, 4f);
				anim.SetBool(hash.vilWalkingBool,true);
				currentState = vilBossState.Walk;
				IsChasedPlayerOnce = true;
			}
			if(IsChasedPlayerOnce)
			{
				if(distanceFromPlayer < 20f )
				{
					anim.SetBool(hash.vilAttackingBool,true);
					anim.SetBool(hash.vilWalkingBool,false);
					currentState = vilBossState.Attack;
					attackFrameCounter = 0;
				}
			}
			break;
		case vilBossState.Walk:
			transform.position = Vector3.MoveTowards(transform.position, walkDestinationPoint, 5*Time.deltaTime);
			if(Vector3.Distance(transform.position, walkDestinationPoint) <= 0.1f)
			{
				anim.SetBool(hash.vilWalkingBool,false);
				currentState = vilBossState.Idle;
			}
			break;
		case vilBossState.Attack:
			// Leaving takes more than 21 units while entering takes under 20, so the boss does not
			// flicker between states at the edge; the rest of this case still runs on the frame it
			// leaves.
			if(distanceFromPlayer > 21f )
			{
				anim.SetBool(hash.vilAttackingBool,false);
				anim.SetBool(hash.vilWalkingBool,false);
				currentState = vilBossState.Idle;
			}
			// A shot goes out on attack frame 100, and the reset after 150 restarts the cycle, so at
			// 60 fps one shot leaves about every 2.5 seconds.
			attackFrameCounter++;
			if(attackFrameCounter%100 == 0)
			{
				GameObject tmpBullet = (GameObject)Instantiate(oneVilBullet,transform.position+new Vector3(0f,3f,0f),transform.rotation);
				// This is local forward: the shot spawns with the boss's rotation and
				// VillBulletMovement translates in its own space, so it flies the way the boss
				// faces.
				tmpBullet.GetComponent<VillBulletMovement>().bulletDirection = new Vector3(0f,0f,1f);
				AudioSource.PlayClipAtPoint(vilThrowAudio,transform.position);
			}
			if(attackFrameCounter > 150)
			{
				attackFrameCounter = 0;
			}
			MakeItTurnTowards(localPlayer.transform.position);
			break;
		case vilBossState.Die:
			deathStateCounter++;
			// The boss is removed on the 201st Update of dying, about 3.4 seconds at 60 fps;
			// Destroy takes effect at the end of the frame, so AddScore still runs.
			if(deathStateCounter%201 == 0)
			{
				localGameControllerMaster.NOOfStaticMainVilliansKilled++;
				Destroy(gameObject);
				AddScore();
			}
			break;
		default:
			break;
		}
		
		// ReduceHealth clamps health at 0, so this fires on the next Update after the killing hit;
		// the state check stops it from repeating and the flag limits the drop to one.
		if(Health <= 0f && currentState != vilBossState.Die)
		{
			anim.SetBool(hash.vilDyingBool,true);
			currentState = vilBossState.Die;
			if(!IsCarryObjectGotGenerated)
			{
				Instantiate(dropObject,transform.position,Quaternion.identity);
				IsCarryObjectGotGenerated = true;
			}
		}
		PutOffExplosionsIfOn();
	}
	
	/// <summary>
	/// Turns the boss about its vertical axis only: each frame the rotation moves 20 × deltaTime of
	/// the way, about a third at 60 fps, and pitch and roll are then dropped so the boss stays
	/// upright.
	/// </summary>
	private void MakeItTurnTowards(Vector3 lookTowardsVec)
	{
		Vector3 rotationToBeMade = lookTowardsVec-transform.position;
		Quaternion lookRot = Quaternion.LookRotation(rotationToBeMade,Vector3.up);
		Quaternion smoothLookAt = Quaternion.Lerp(transform.rotation,lookRot,20f*Time.deltaTime);
		Vector3 e = smoothLookAt.eulerAngles;
		e = new Vector3(0f,e.y,0f);
		transform.rotation = Quaternion.Euler(e);
	}
	
	public void ReduceHealth(int ReduceBy)
	{
		// Once health has reached 0, further hits are ignored, so the death effects spawn only
		// once.
		if(Health <= 0)
		{
			return;
		}
		Health -= ReduceBy;
		if(Health <= 0)
		{
			Health = 0;
			
			if(!IsDieExplosionIsOn)
			{
				villianDieExplosionInstance = (GameObject)Instantiate(villianDieExplosion,transform.position+particlesOffset, transform.rotation);
				Instantiate(bloodSplatter,transform.position+bloodSplatterOffset,transform.rotation);
				AudioSource.PlayClipAtPoint(vilDieAudio,transform.position);
				dieExplosionCounter = 0; 
				IsDieExplosionIsOn = true;
			}
		}
		else
		{
			if(!IsHurtExplosionIsOn)
			{
				villianHurtExplosionInstance = (GameObject)Instantiate(villianHurtExplosion,transform.position+particlesOffset, transform.rotation);
				AudioSource.PlayClipAtPoint(vilHurtAudio,transform.position);
				hurtExplosionCounter = 0; 
				IsHurtExplosionIsOn = true;
			}
		}
	}
	
	/// <summary>
	/// Each effect counter is reset to 0 when its effect spawns, so the effect is destroyed on the
	/// 20th Update after that; the null check covers an effect that is already gone.
	/// </summary>
	private void PutOffExplosionsIfOn()
	{
		if(IsHurtExplosionIsOn)
		{
			hurtExplosionCounter++;
			if(hurtExplosionCounter % 20 == 0)
			{
				if(villianHurtExplosionInstance != null)
				{
					Destroy(villianHurtExplosionInstance);
				}
				IsHurtExplosionIsOn = false;
			}
		}
		if(IsDieExplosionIsOn)
		{
			dieExplosionCounter++;
			if(dieExplosionCounter %20 == 0)
			{
				if(villianDieExplosionInstance != null)
				{
					Destroy(villianDieExplosionInstance);
				}
				IsDieExplosionIsOn = false;
			}
		}
	}
	
	public enum vilBossState { Idle,Attack,Walk,Die}
	
	/// <summary>
	/// Returns a uniform random point in a disc of the given radius around the centre's x and z, at
	/// y = 0; for centre (10, 5, -2) and radius 4, x lies in 6..14 and z in -6..2.
	/// </summary>
	private Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
	{
		Vector2 startingPoint = new Vector2(centerPoint.x, centerPoint.z);
		Vector2 randomPoint = Random.insideUnitCircle * distance+startingPoint;
		return new Vector3(randomPoint.x, 0, randomPoint.y);
	}
	
	private void AddScore()
	{
		localGameControllerMaster.AddScore(100);
	}
	
	private void OnGUI()
	{
		// Scales the GUI from a 1920 × 1080 layout; on a 1280 × 720 screen both factors are about
		// 0.667, so the box at y 400 draws at about 267 pixels.
		rx = Screen.width / nativeWidth;
        ry = Screen.height / nativeHeight;

        // make sure that the boss rect is the same aspectomparative
        // no matter what resolution we play the game
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity,
		new Vector3(rx, ry, 1));

        GUI.Box(
		 new Rect(0f, 400f, 150f, 20f), 
			walkDestinationPoint.ToString(), customStyle1);
	}
}

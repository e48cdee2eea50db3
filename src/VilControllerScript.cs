/*
 * Drives one enemy through a frame-counted state machine: it walks a fixed route chosen by the
 * stored level and a coin flip, then attacks civilians standing near the route's end, and hunts
 * for another civilian when none are close. Update reads currentState every frame and performs one
 * step of the current state. ReduceHealth, called from outside, lowers Health, and Update turns a
 * Health of 0 into the Die state. The suck and disperse states are never entered by this class
 * itself; once currentState is set to one of them from outside, the enemy is carried toward or
 * away from points in PlayerMovementMaster and dies by blast. Die waits a fixed number of frames,
 * then updates the counts on GameControllerMaster, destroys the object and adds score.
 */
using UnityEngine;
using System.Collections.Generic;

public class VilControllerScript : MonoBehaviour {
	/// <summary>
	/// Idle, Walk and Attack form the normal loop; SuckStart leads to Suck, then Explode, then Die;
	/// DisperseStart leads to Disperse, then Die. Each Start value lasts a single frame and only
	/// prepares the state after it.
	/// </summary>
	public enum vilState{Idle, Attack, Walk, DisperseStart,Disperse,SuckStart,Suck,Explode, Die};
	/// <summary>
	/// Public, and read by other enemies of this kind when they gather nearby enemies that are not
	/// Idle.
	/// </summary>
	public vilState currentState;
	private int TotalNumberOfBullets=5;
	
	private GameObject localPlayer;
	private Animator anim;
	private HashIDs hash;
	private float distanceFromPlayer;
	private Vector3 rotationTowardsPlayer;
	public float WalkSpeed=1f;
	public Texture2D secondModelTexture;

	public GameObject staticVillian;

	public AudioClip vilHurtAudio1;
	public AudioClip vilHurtAudio2;
	public AudioClip vilHurtAudio3;
	
	public AudioClip vilGrowlAudio1;
	public AudioClip vilGrowlAudio2;
	public AudioClip vilGrowlAudio3;
	
	public AudioClip vilAttackAudio1;
	public AudioClip vilAttackAudio2;
	public AudioClip vilAttackAudio3;
	public AudioClip vilDieAudio;
	
	public GameObject villianHurtExplosion;
	public GameObject villianDieExplosion;
	GameObject oneBurningExplosion;
	
	/// <summary>
	/// Public so another component can mark a burn; together with a blast death it drives the
	/// one-time texture swap.
	/// </summary>
	public bool IsVillanBurned;
	private bool IsDiedOfHeadShot;
	private int NoOfBulletsFired;
	
	/// <summary>
	/// Target of the current Walk: a route point, or a civilian's position once the route is done.
	/// </summary>
	private Vector3 walkDestinationPoint;
	private int counterForBullet;
	
	public GameObject bloodSplatter;
	private float angleToValue;
	/// <summary>
	/// Starts at 100, is lowered through ReduceHealth and clamped at 0 there; Update checks it
	/// before the state switch.
	/// </summary>
	private float Health;
	/// <summary>
	/// Frames spent in Die; its count decides when the object is removed.
	/// </summary>
	private int deathStateCounter;
	GameObject localgameControllerObject;
	GameControllerMaster localGameControllerMaster;
	
	private Vector3 particlesOffset=new Vector3(0, 3, 0);
	Vector3 bloodSplatterOffset=new Vector3(0, 1.5f, 0);
	
	public bool IsChasedPlayerOnce;
	
	bool IsHurtExplosionIsOn;
	bool IsDieExplosionIsOn;
	int hurtExplosionCounter;
	int dieExplosionCounter;
	GameObject villianHurtExplosionInstance;
	GameObject villianDieExplosionInstance;
	
	private float nativeWidth=1920f;
	
	private float nativeHeight=1080f;
	
	Vector3 centerOffset=new Vector3(0, 1f, 0);
	Vector3 extentsOne=new Vector3(3, 4f, 3);
	
	public Vector3 pivotKeyPoint;
	Vector3 disperVecPoint;
	Vector3 suckDisperSePoint;
	
	/// <summary>
	/// Frames spent in Suck; reset in SuckStart.
	/// </summary>
	private int suckToexplodeCounter;
	
	private int randomSelectionPlayerToCvl;
	bool IsAttackingPlayer;
	bool IsComingToIdleFromCollisionOfZombie;
	bool IsDiedByBlast;
	
	bool IsTextureChangedInCaseOfFireOrBlast;
	/// <summary>
	/// Set when the enemy reaches the last point of its route; from then on Idle hunts civilians
	/// instead of restarting the route.
	/// </summary>
	bool IsWalkPositionsAreCompleted;
	
	private float bgMusicValue;
	private float sfxValue;
	
	
	private int zombieIdleCounterMax;
	private int zombieIdleCounterValue;
	
	private Renderer[] localRenderers;
	
	int counterForWalkSound;
	int counterForAttackSound;
	int counterForNoCivilianNear;
	int counterForSuckSound;

	int soundIndex;
	/// <summary>
	/// 0 or 1, drawn once in Awake; picks which table of each route pair the enemy follows.
	/// </summary>
	int randomWalkPathSelect;
	
	/// <summary>
	/// Index into the current route table; advanced by Walk and reset to 0 whenever Idle starts the
	/// route.
	/// </summary>
	int walkDesinationIndex;
	
	private GUIStyle customTextStyle1;
	private int localCurrentLevel;
	Vector3 tempVector1;
	Vector3 tempTranspormPosition;
	int zombieIdleCounter;
	Vector3 tempVec1;
	float rx;
	float ry;
	
	/// <summary>
	/// Route tables come in pairs: 11 and 12 hold 13 points, 21 and 22 hold 25, 201 and 202 hold
	/// 18, and 2001 and 2002 hold 11. HasReachedLastWalkDestinationPoint measures only the first
	/// table of each pair, so both tables in a pair must keep the same length.
	/// </summary>
	Vector3[] walkPositions11={new Vector3(0, 2, -2), new Vector3(0, 2, 4), new Vector3(25.7f, 2, 4),
		                       new Vector3(25.7f, 13, 4), new Vector3(-25.7f, 13, 4), new Vector3(-25.7f, 23, 4), 
		                       new Vector3(25.7f, 23, 4), new Vector3(25.7f, 35, 4), new Vector3(-25.7f, 35, 4), 
		                       new Vector3(-25.7f, 46, 4), new Vector3(25.7f, 46, 4), new Vector3(25.7f, 56, 4), 
		                       new Vector3(10, 56, 4)};
	
	Vector3[] walkPositions12={new Vector3(0, 2, -2), new Vector3(0, 2, 4), new Vector3(-25.7f, 2, 4),
		                       new Vector3(-25.7f, 13, 4), new Vector3(25.7f, 13, 4), new Vector3(25.7f, 23, 4), 
		                       new Vector3(-25.7f, 23, 4), new Vector3(-25.7f, 35, 4), new Vector3(25.7f, 35, 4), 
		                       new Vector3(25.7f, 46, 4), new Vector3(-25.7f, 46, 4), new Vector3(-25.7f, 56, 4), 
		                       new Vector3(-10, 56, 4)};
	
	Vector3[] walkPositions21={new Vector3(34f, 2f, 31f), new Vector3(29.5f, 2f, 10), new Vector3(10, 2f, 0.5f),
							   new Vector3(1, 2f, -5.0f), new Vector3(-10.5f, 2f, 0.5f), new Vector3(-29.5f, 2f, 10), 
		                       new Vector3(-34f, 2f, 31f),new Vector3(34f, 18f, 31f), new Vector3(29.5f, 18f, 10), 
		                       new Vector3(10, 18f, 0.5f), new Vector3(1, 18f, -5.0f), new Vector3(-10.5f, 18f, 0.5f), 
		                       new Vector3(-29f, 18f, 10),new Vector3(-34f, 18f, 31f),new Vector3(34f, 34f, 31f), 
		                       new Vector3(29.5f, 34f, 10), new Vector3(10, 34f, 0.5f),new Vector3(1f, 34f, -5.0f),
		                       new Vector3(-10.5f, 34f, 0.5f), new Vector3(-29f, 34f, 10),new Vector3(-34f, 34f, 31f),
		                       new Vector3(34f, 50f, 31f), new Vector3(29.5f, 50f, 10), new Vector3(10, 50f, 0.5f),
		                       new Vector3(3f, 50f, -5.0f)};
	
	Vector3[] walkPositions22={new Vector3(-34f, 2, 31), new Vector3(-29.5f, 2, 10), new Vector3(-10, 2, 0.5f),
							   new Vector3(-1, 2, -5.0f), new Vector3(10.5f, 2, 0.5f), new Vector3(29, 2, 10), 
		                       new Vector3(34f, 2, 31), new Vector3(-34f, 18, 31), new Vector3(-29.5f, 18, 10), 
		                       new Vector3(-10, 18, 0.5f), new Vector3(-1, 18, -5.0f), new Vector3(10.5f, 18, 0.5f), 
		                       new Vector3(29, 18, 10), new Vector3(34f, 18, 31),new Vector3(-34f, 34, 31),
		                       new Vector3(-29.5f, 34, 10), new Vector3(-10, 34f, 0.5f),new Vector3(-1f, 34, -5.0f),
		                       new Vector3(10.5f, 34, 0.5f), new Vector3(29, 34, 10),new Vector3(34f, 34, 31),
		                       new Vector3(-34f, 50, 31), new Vector3(-29.5f, 50, 10), new Vector3(-10, 50, 0.5f),
		                       new Vector3(-2f, 50, -5.0f)};
	
	Vector3[] walkPositions201={new Vector3(34f, 2, 31), new Vector3(29.5f, 2, 10), new Vector3(10, 2, 0.5f),
							   new Vector3(1, 2, -5f), new Vector3(-10.5f, 2, 0.5f), new Vector3(-29.5f, 2, 10), 
		                       new Vector3(-34f, 2, 31),new Vector3(34f, 18, 31), new Vector3(29.5f, 18, 10), 
		                       new Vector3(10, 18, 0.5f), new Vector3(1, 18, -5f), new Vector3(-10.5f, 18, 0.5f), 
		                       new Vector3(-29.5f, 18, 10),new Vector3(-34f, 18, 31),new Vector3(34f, 34, 31), 
		                       new Vector3(29.5f, 34, 10), new Vector3(10, 34, 0.5f),new Vector3(3f, 34, -5f)};
	
	Vector3[] walkPositions202={new Vector3(-34f, 2, 31), new Vector3(-29.5f, 2, 10), new Vector3(-10, 2, 0.5f),
							   new Vector3(-1, 2, -5f), new Vector3(10.5f, 2, 0.5f), new Vector3(29.5f, 2, 10), 
		                       new Vector3(34f, 2, 31), new Vector3(-34f, 18, 31), new Vector3(-29.5f, 18, 10), 
		                       new Vector3(-10, 18, 0.5f), new Vector3(-1, 18, -5f), new Vector3(10.5f, 18, 0.5f), 
		                       new Vector3(29f, 18, 10),new Vector3(34f, 18, 20), new Vector3(-34f, 34, 31), 
		                       new Vector3(-29.5f, 34, 10), new Vector3(-10, 34, 0.5f),new Vector3(-3f, 34, -5f)};
	
	Vector3[] walkPositions2001={new Vector3(34f, 2, 31), new Vector3(29.5f, 2, 10), new Vector3(10, 2, 0.5f),
							   new Vector3(1, 2, -5f), new Vector3(-10.5f, 2, 0.5f), new Vector3(-29.5f, 2, 10), 
		                       new Vector3(-34f, 2, 31),new Vector3(34f, 18, 31), new Vector3(29.5f, 18, 10), 
		                       new Vector3(10, 18, 0.5f), new Vector3(3f, 18, -5.0f)};
	
	Vector3[] walkPositions2002={new Vector3(-34f, 2, 31), new Vector3(-29.5f, 2, 10), new Vector3(-10, 2, 0.5f),
							   new Vector3(-1, 2, -5f), new Vector3(10.5f, 2, 0.5f), new Vector3(29f, 2, 10), 
		                       new Vector3(34f, 2, 31), new Vector3(-34f, 18, 31), new Vector3(-29.5f, 18, 10), 
		                       new Vector3(-10, 18, 0.5f), new Vector3(-3f, 18, -5.0f)};
	
	
	/// <summary>
	/// The scene must contain objects tagged Player and GameController, since both lookups here are
	/// used without a null check, and the GameController object must carry HashIDs.
	/// </summary>
	void Awake()
	{
		customTextStyle1=new GUIStyle();
		customTextStyle1.normal.textColor=Color.white;
		customTextStyle1.fontSize=30;
		localPlayer=GameObject.FindGameObjectWithTag("Player");
		anim=GetComponent<Animator>();
		hash=GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();
		
		anim.SetBool(hash.vilAttackingBool, false);
		anim.SetBool(hash.vilDyingBool, false);
		
		// The level read here fixes which route pair this enemy uses for its whole life.
		localCurrentLevel=PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		
		localgameControllerObject=GameObject.FindGameObjectWithTag("GameController");
		
		if(localgameControllerObject!=null)
		{
			localGameControllerMaster=localgameControllerObject.GetComponent<GameControllerMaster>();
		}
		
		localRenderers=gameObject.GetComponentsInChildren<Renderer>();
		
		counterForAttackSound=0;
		counterForWalkSound=0;
		
		Health=100f;
		
		currentState=vilState.Idle;
		zombieIdleCounter=0;
		
		deathStateCounter=0;
		
		IsHurtExplosionIsOn=false;
		IsDieExplosionIsOn=false;
		
		IsComingToIdleFromCollisionOfZombie=false;
		
		hurtExplosionCounter=0;
		dieExplosionCounter=0;
	
		IsDiedByBlast=false;
		
		IsVillanBurned=false;
		IsDiedOfHeadShot=false;
		IsTextureChangedInCaseOfFireOrBlast=false;
		
		// Volumes are stored as ints in PlayerPrefs; sfxValue is the volume passed to every
		// PlayClipAtPoint call in this class.
		bgMusicValue=PlayerPrefs.GetInt(HashIDs.BgMusicLevelStr);
		sfxValue=PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr);
		sfxValue/=1;

		// Random.Range with int arguments excludes the upper bound, so this yields 0 or 1.
		randomWalkPathSelect=Random.Range(0, 2);

		// 51 to 150 inclusive, for the same reason.
		zombieIdleCounterMax=Random.Range(51, 151);
		
		IsWalkPositionsAreCompleted=false;
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Runs before the switch so a kill from ReduceHealth takes effect this frame. The state
		// check stops it repeating, which also keeps IsDiedByBlast true for an enemy already dying
		// by blast.
		if(Health<=0 && currentState!=vilState.Die)
		{
			anim.SetBool(hash.vilWalkingBool, false);
			anim.SetBool(hash.vilAttackingBool, false);
			
			anim.SetBool(hash.vilDyingBool, true);
			
			IsDiedByBlast=false;
			
			currentState=vilState.Die;
		}
		
		
		distanceFromPlayer=Vector3.Distance(localPlayer.transform.position, transform.position);
		rotationTowardsPlayer=Vector3.Normalize(localPlayer.transform.position-transform.position);
		
		switch(currentState)
		{
			case vilState.Idle:	
			
				// An unfinished route restarts from index 0, so an enemy stopped by a collision
				// mid-route heads back to the first point. Animation speed becomes 0.6, 0.8 or
				// 1.0, since Random.Range(3, 6) gives 3, 4 or 5.
				if(!IsWalkPositionsAreCompleted)
				{
					walkDesinationIndex=0;
					FindNewWalkDestinationPerLevel();
					
					anim.SetBool(hash.vilWalkingBool, true);
				
					currentState=vilState.Walk;
					anim.speed=0.2f*Random.Range(3, 6);
				}
				else
				{
					// After the route, the enemy stays Idle while an idle civilian is within 2
					// units, and otherwise walks toward a civilian.
					if(!CheckAnyCivilianIsNearAttackPlace())
					{
						FindNearByCivilianPosition();
						anim.SetBool(hash.vilWalkingBool, true);
				
						currentState=vilState.Walk;	
						anim.speed=0.2f*Random.Range(3, 6);
					}
				}
				break;
			
			case vilState.Walk:
			
				// counterForWalkSound is not reset on leaving Walk, so the 701-frame growl timer
				// carries across separate walks.
				counterForWalkSound++;
			
				if(counterForWalkSound%701==0)
				{
					soundIndex=Random.Range(0, 3);
					PlayOneGrowlAudio(soundIndex);
					counterForWalkSound=0;
				}
			
				tempTranspormPosition=Vector3.MoveTowards(transform.position, walkDestinationPoint, WalkSpeed*Time.deltaTime);
				
				// A blocked step leaves the enemy where it is and drops it to Idle; the arrival
				// check below still runs this frame from the old position.
				if(!CheckCollisionWithSimilarZombies(tempTranspormPosition))
				{
					transform.position=tempTranspormPosition;
				}
				else
				{
					anim.SetBool(hash.vilWalkingBool, false);
					anim.SetBool(hash.vilAttackingBool, false);
					anim.speed=1f;
					
					currentState=vilState.Idle;	
					
					zombieIdleCounter=0;
					
					IsComingToIdleFromCollisionOfZombie=true;
				}
				
				// Arrival means within 1 unit. On a route point that is not the last, the enemy
				// snaps onto it and targets the next index. Example: on level 3 the 25-point table
				// is used, and reaching index 24 ends the route and starts Attack.
				if(Vector3.Distance(transform.position, walkDestinationPoint)<=1f)
				{
					if(!IsWalkPositionsAreCompleted)
					{
						if(HasReachedLastWalkDestinationPoint())
						{
							anim.SetBool(hash.vilWalkingBool, false);
							anim.SetBool(hash.vilAttackingBool, true);
							// Speed 0 freezes the attack animation; it stays frozen until Attack
							// gives up and sets speed 1 on returning to Idle.
							anim.speed=0;
							
							IsWalkPositionsAreCompleted=true;
							
							counterForAttackSound=0;
							counterForNoCivilianNear=0;
							currentState=vilState.Attack;	
						}
						else
						{
							transform.position=walkDestinationPoint;
							walkDesinationIndex++;
							FindNewWalkDestinationPerLevel();
						}
					}
					else
					{
						// Arriving at a civilian's position after the route also starts Attack.
						anim.SetBool(hash.vilWalkingBool, false);
						anim.SetBool(hash.vilAttackingBool, true);
						anim.speed=0;
					
						IsWalkPositionsAreCompleted=true;
					
						currentState=vilState.Attack;	
						
						counterForAttackSound=0;
						counterForNoCivilianNear=0;
					}
				}
				// Turning runs on every Walk frame, including the frame that switches state.
				MakeItTurnTowards(walkDestinationPoint);
				
				break;
			
			case vilState.Attack:
			
				counterForAttackSound++;
			
				// counterForAttackSound is reset on entering Attack, so the first attack clip
				// plays 201 frames in.
				if(counterForAttackSound%201==0)
				{
					soundIndex=Random.Range(0, 3);
					PlayOneAttackAudio(soundIndex);
					counterForAttackSound=0;
				}
			
				// Only idle civilians within 2 units count. The enemy gives up and returns to Idle
				// after 51 frames with none, counted since the attack began.
				if(!CheckAnyCivilianIsNearAttackPlace())
				{
					counterForNoCivilianNear++;
				
					if(counterForNoCivilianNear%51==0)
					{
						anim.SetBool(hash.vilWalkingBool, false);
						anim.SetBool(hash.vilAttackingBool, false);
						anim.speed=1f;
						
						currentState=vilState.Idle;	
						
						zombieIdleCounter=0;
					}	
				}
				// Runs on every Attack frame, including the frame on which the enemy gives up.
				AffectTheCivilianNearBy();
				break;
			
			case vilState.SuckStart:
			
				anim.SetBool(hash.vilWalkingBool, false);
				anim.SetBool(hash.vilAttackingBool, false);

				// Suck counts frames from here; Explode starts on its 90th frame.
				suckToexplodeCounter=0;
				currentState=vilState.Suck;
				break;
			
			case vilState.Suck:
			
				counterForSuckSound++;
			
				if(counterForSuckSound%201==0)
				{
					soundIndex=Random.Range(0, 3);
					PlayOneHurtAudio(soundIndex);
					counterForSuckSound=0;
				}
			
				// Moves at 15 units per second toward the suck point, read afresh each frame so a
				// moving point is followed.
				transform.position=Vector3.MoveTowards(transform.position, 
					PlayerMovementMaster.BlackbombSuckingPoint, 15f*Time.deltaTime);
			
				suckToexplodeCounter++;
				if(suckToexplodeCounter%90==0)
				{
					// The target lies within 15 units of the suck point in the XZ plane, at height
					// 10 to 19, since the int Random.Range excludes 20; Explode then flies the
					// enemy there.
					suckDisperSePoint=GetAPointOnCircularDistance(PlayerMovementMaster.BlackbombSuckingPoint, 15f);
					suckDisperSePoint+=new Vector3(0, Random.Range(10, 20), 0);
					currentState=vilState.Explode;
				}
				break;
			
			case vilState.DisperseStart:
			
				// The offset is normalised, scaled by 4 to 7 and added to the enemy's position, so it
				// is flung outward from the bomb. For example, an offset of (6, 0, 8) becomes
				// (0.6, 0, 0.8), and a roll of 5 gives a target 5 units farther out.
				disperVecPoint=transform.position-PlayerMovementMaster.BombExplodingPoint;
			
				float offsetLength=disperVecPoint.magnitude;
			
				disperVecPoint/=offsetLength;

				disperVecPoint=transform.position+disperVecPoint*Random.Range(4, 8);

				anim.SetBool(hash.vilWalkingBool, false);
				anim.SetBool(hash.vilAttackingBool, false);
			
				currentState=vilState.Disperse;
			
				break;
		
			case vilState.Disperse:
		
				// Disperse, Suck and Explode share counterForSuckSound, so the hurt-clip timer
				// carries across them.
				counterForSuckSound++;
			
				if(counterForSuckSound%201==0)
				{
					soundIndex=Random.Range(0, 3);
					PlayOneHurtAudio(soundIndex);
					counterForSuckSound=0;
				}
			
				transform.position=Vector3.MoveTowards(transform.position, 
				disperVecPoint, 15f*Time.deltaTime);
			
				// Same 1-unit arrival test as Walk; reaching the flung target ends in a blast
				// death.
				if(Vector3.Distance(transform.position, disperVecPoint)<=1f)
				{
					anim.SetBool(hash.vilWalkingBool, false);
					anim.SetBool(hash.vilAttackingBool, false);
			
					anim.SetBool(hash.vilDyingBool, true);

					IsDiedByBlast=true;
					currentState=vilState.Die;
				}
				// The enemy keeps facing the bomb while it moves away from it.
				MakeItTurnTowards(PlayerMovementMaster.BombExplodingPoint);

			break;
		
			case vilState.Explode:
		
				counterForSuckSound++;
				if(counterForSuckSound%201==0)
				{
					soundIndex=Random.Range(0, 3);
					PlayOneHurtAudio(soundIndex);
					counterForSuckSound=0;
				}
		
				transform.position=Vector3.MoveTowards(transform.position, 
					suckDisperSePoint, 15f*Time.deltaTime);
			
				if(Vector3.Distance(transform.position, suckDisperSePoint)<=1f)
				{
					anim.SetBool(hash.vilWalkingBool, false);
					anim.SetBool(hash.vilAttackingBool, false);
			
					anim.SetBool(hash.vilDyingBool, true);

					IsDiedByBlast=true;
					currentState=vilState.Die;
				}
				MakeItTurnTowards(PlayerMovementMaster.BlackbombSuckingPoint);
				break;
			
			case vilState.Die:
			
				// Blast deaths are removed on the 11th frame in Die, other deaths on the 101st.
				// Destroy takes effect at the end of the frame, so AddScore after it still runs on
				// this object.
				deathStateCounter++;
			
				if(IsDiedByBlast)
				{
					if(deathStateCounter%11==0)
					{
						localGameControllerMaster.NoOfStaticVilliansKilled+=1;
						localGameControllerMaster.TotalZombiesKilled+=1;
						Destroy(gameObject);
						AddScore();
					}
				}
				else
				{
					if(deathStateCounter%101==0)
					{
						localGameControllerMaster.NoOfStaticVilliansKilled+=1;
						localGameControllerMaster.TotalZombiesKilled+=1;
						Destroy(gameObject);
						AddScore();
					}
				}
				break;
			}
	}

	/// <summary>
	/// Uses the same level split as FindNewWalkDestinationPerLevel. Example: level 14 falls to
	/// default, is even and between 10 and 20, so the route ends at index 17 of the 18-point table;
	/// level 22 ends at index 10 of the 11-point table; odd levels above 10 end at index 12.
	/// </summary>
	bool HasReachedLastWalkDestinationPoint()
	{
		switch(localCurrentLevel)
		{
			case 1:
			case 2:
			case 5:
			case 7:
			case 9:
			if(walkDesinationIndex>=walkPositions11.Length-1)
			{
				return true;
			}
			break;
			
			case 3:
			case 4:
			case 6:
			case 8:
			case 10:
			if(walkDesinationIndex>=walkPositions21.Length-1)
			{
				return true;
			}
			break;
			
			default:
			
			if(localCurrentLevel%2==0)
			{
				if(localCurrentLevel>10 && localCurrentLevel<20)
				{
					if(walkDesinationIndex>=walkPositions201.Length-1)
					{
						return true;
					}
				}
				else
				{
					if(walkDesinationIndex>=walkPositions2001.Length-1)
					{
						return true;
					}
				}
			}
			else
			{
				if(walkDesinationIndex>=walkPositions11.Length-1)
				{
					return true;
				}
			}
			break;
		}
		return false;
	}

	/// <summary>
	/// Odd levels up to 9 and odd levels above 10 use the 13-point pair, even levels up to 10 the
	/// 25-point pair, even levels 12 to 18 the 18-point pair and the remaining even levels the
	/// 11-point pair.
	/// </summary>
	void FindNewWalkDestinationPerLevel()
	{
		switch(localCurrentLevel)
		{
			case 1:
				FindNewWalkDestination1();
			break;
			
			case 2:
				FindNewWalkDestination1();
			break;
			
			case 3:
				FindNewWalkDestination2();
			break;
			
			case 4:
				FindNewWalkDestination2();
			break;
			
			case 5:
				FindNewWalkDestination1();
			break;
			
			case 6:
				FindNewWalkDestination2();
			break;
			
			case 7:
				FindNewWalkDestination1();
			break;
			
			case 8:
				FindNewWalkDestination2();
			break;
			
			case 9:
				FindNewWalkDestination1();
			break;
			
			case 10:
				FindNewWalkDestination2();
			break;
			
			default:
			
				if(localCurrentLevel%2==0)
				{
					if(localCurrentLevel>10 && localCurrentLevel<20)
					{
						FindNewWalkDestination201();
					}
					else
					{
						FindNewWalkDestination2001();
					}
				}
				else
				{
					FindNewWalkDestination1();
				}
			break;
		}
	}

	/// <summary>
	/// Reads walkDesinationIndex without a bounds check; Walk keeps it in range by stopping at the
	/// last index HasReachedLastWalkDestinationPoint reports. The other three pickers below work
	/// the same way.
	/// </summary>
	void FindNewWalkDestination1()
	{
		if(randomWalkPathSelect==0)
		{
			walkDestinationPoint=walkPositions11[walkDesinationIndex];
		}
		else
		{
			walkDestinationPoint=walkPositions12[walkDesinationIndex];
		}
	}
	
	void FindNewWalkDestination2()
	{
		if(randomWalkPathSelect==0)
		{
			walkDestinationPoint=walkPositions21[walkDesinationIndex];
		}
		else
		{
			walkDestinationPoint=walkPositions22[walkDesinationIndex];
		}
	}
	
	void FindNewWalkDestination201()
	{
		if(randomWalkPathSelect==0)
		{
			walkDestinationPoint=walkPositions201[walkDesinationIndex];
		}
		else
		{
			walkDestinationPoint=walkPositions202[walkDesinationIndex];
		}
	}
	
	void FindNewWalkDestination2001()
	{
		if(randomWalkPathSelect==0)
		{
			walkDestinationPoint=walkPositions2001[walkDesinationIndex];
		}
		else
		{
			walkDestinationPoint=walkPositions2002[walkDesinationIndex];
		}
	}
	
	
	/// <summary>
	/// Picks a uniform random point inside, not on the edge of, a disc of the given radius around
	/// centerPoint in the XZ plane, with y set to 0.
	/// </summary>
	Vector3 GetAPointOnCircularDistance(Vector3 centerPoint, float distance)
	{
		Vector2 centerPointVec2=new Vector2(centerPoint.x, centerPoint.z);
		Vector2 randomPoint=Random.insideUnitCircle*distance+centerPointVec2;
		return new Vector3(randomPoint.x, 0, randomPoint.y);
	}
	
	/// <summary>
	/// Covers a fraction 20 * deltaTime of the remaining turn each frame, so at 60 frames per
	/// second about a third of the gap closes per frame, and at 20 or fewer the turn completes at
	/// once because Lerp clamps to 1. Only yaw is kept, so the enemy stays upright when the target
	/// is above or below it.
	/// </summary>
	void MakeItTurnTowards(Vector3 lookTowardsVec)
	{
		Vector3 lookAt=lookTowardsVec-transform.position;
		Quaternion lookAtTo=Quaternion.LookRotation(lookAt, Vector3.up);
		Quaternion differential=Quaternion.Lerp(transform.rotation, lookAtTo, 20f*Time.deltaTime);
		Vector3 angleAlter=differential.eulerAngles;
		angleAlter=new Vector3(0, angleAlter.y, 0);
		transform.rotation=Quaternion.Euler(angleAlter);
	}
	
	/// <summary>
	/// Targets the first civilian in the order FindGameObjectsWithTag returns, not the nearest.
	/// With no civilian found, walkDestinationPoint keeps its old value and Walk resumes toward
	/// that.
	/// </summary>
	void FindNearByCivilianPosition()
	{
		List<GameObject> activeCivilians=new List<GameObject>();
	
		activeCivilians.Clear();
		GameObject[] allActiveCivilians=GameObject.FindGameObjectsWithTag("AnimCivilian");
	
		foreach(GameObject civilian in allActiveCivilians)
		{
			if(civilian!=null)
			{
				activeCivilians.Add(civilian);
			}
		}
	
		if(activeCivilians.Count>0)
		{
			walkDestinationPoint=activeCivilians[0].transform.position;
		}
	}
	
	/// <summary>
	/// Takes 1 health per frame from every civilian within 2 units, whatever that civilian's state;
	/// each must carry CivilianScript.
	/// </summary>
	void AffectTheCivilianNearBy()
	{
		List<GameObject> activeCivilians=new List<GameObject>();
	
		activeCivilians.Clear();
		GameObject[] allActiveCivilians=GameObject.FindGameObjectsWithTag("AnimCivilian");
	
		foreach(GameObject civilian in allActiveCivilians)
		{
			if(civilian!=null)
			{
				activeCivilians.Add(civilian);
			}
		}

		if(activeCivilians.Count>0)
		{
			for(int k=0; k<activeCivilians.Count; k++)
			{
				if(Vector3.Distance(activeCivilians[k].transform.position, transform.position)<=2f)
				{
					activeCivilians[k].GetComponent<CivilianScript>().Health--;
				}
			}
		}
	}
	
	/// <summary>
	/// Picks the closer of the player and the nearest civilian. With no civilian,
	/// GiveACivilianDistance gives 200, so the player wins unless farther than that; a tie also
	/// goes to the player.
	/// </summary>
	void DecideWhomToAttack()
	{
		float playerDis=Vector3.Distance(transform.position, localPlayer.transform.position);
		float civilDis=GiveACivilianDistance();
	
		if(civilDis<playerDis)
		{
			IsAttackingPlayer=false;
			walkDestinationPoint=GiveACivilianPosition();
		}
		else
		{
			IsAttackingPlayer=true;
			walkDestinationPoint=localPlayer.transform.position;	
		}
	}

	float distanceFromItsOwn;
	
	List<GameObject> lstMyLocalVillians=new List<GameObject>();
	
	/// <summary>
	/// Fills lstMyLocalVillians with other AnimMaleZombie-tagged enemies that are not Idle and lie
	/// within 5 units; each must carry VilControllerScript. Idle enemies are left out, so one
	/// blocked into Idle stops blocking others.
	/// </summary>
	void FindOutTheActiveSimilarAnimVillians()
	{
		lstMyLocalVillians.Clear();
		GameObject[] lstSimilarZombies=GameObject.FindGameObjectsWithTag("AnimMaleZombie");
	
		foreach(GameObject otherVillian in lstSimilarZombies)
		{
			if(otherVillian!=null)
			{
				if(otherVillian.transform!=transform)
				{
					if(otherVillian.GetComponent<VilControllerScript>().currentState!=vilState.Idle)
					{
						
						distanceFromItsOwn=Vector3.Distance(otherVillian.transform.position, transform.position);
						
						if(distanceFromItsOwn<5f)
						{
							lstMyLocalVillians.Add(otherVillian);
						}
					}
				}		
			}
		}
	}
	
	/// <summary>
	/// Reads the list as last filled by FindOutTheActiveSimilarAnimVillians; a proposed position
	/// within 2 units of any listed enemy counts as blocked, and an empty list blocks nothing.
	/// </summary>
	bool CheckCollisionWithSimilarZombies(Vector3 localWalkPosition)
	{
		for(int i=0; i<lstMyLocalVillians.Count; i++)
		{
			if(Vector3.Distance(lstMyLocalVillians[i].transform.position, localWalkPosition)<2.0f)
			{
				return true;
			}
		}
		return false;
	}
	
	/// <summary>
	/// True only for a civilian that is both within 2 units and in CivilianScript's Idle state; a
	/// nearby civilian in any other state does not count.
	/// </summary>
	bool CheckAnyCivilianIsNearAttackPlace()
	{
		List<GameObject> activeCivilians=new List<GameObject>();
		activeCivilians.Clear();
		GameObject[] allActiveCivilians=GameObject.FindGameObjectsWithTag("AnimCivilian");
		foreach(GameObject civilian in allActiveCivilians)
		{
			if(civilian!=null)
			{
				activeCivilians.Add(civilian);
			}
		}

		if(activeCivilians.Count>0)
		{
			for(int k=0; k<activeCivilians.Count; k++)
			{
				if(Vector3.Distance(activeCivilians[k].transform.position, transform.position)<=2f)
				{
					if(activeCivilians[k].GetComponent<CivilianScript>().currentState==CivilianScript.CivState.Idle)
					{
						return true;
					}
				}
			}
		}
		return false;
	}

	/// <summary>
	/// The first pass finds the smallest distance under 50; the second returns the first civilian
	/// at or within it, flattened to y 0. Example: civilians at 30 and 60 units give 30 and return
	/// the first; with none under 50, a civilian at exactly 50 or else the player's position is
	/// returned.
	/// </summary>
	Vector3 GiveACivilianPosition()
	{
		List<GameObject> activeCivilians=new List<GameObject>();
		activeCivilians.Clear();
		GameObject[] allActiveCivilians=GameObject.FindGameObjectsWithTag("AnimCivilian");
	
		foreach(GameObject civilian in allActiveCivilians)
		{
			if(civilian!=null)
			{
				activeCivilians.Add(civilian);
			}
		}
		float nearestDistance=50;
		for(int k=0; k<activeCivilians.Count; k++)
		{
			if(Vector3.Distance(transform.position, activeCivilians[k].transform.position)<nearestDistance)
			{
				nearestDistance=Vector3.Distance(transform.position, activeCivilians[k].transform.position);
			}
		}
	
		for(int i=0; i<activeCivilians.Count; i++)
		{
			if(Vector3.Distance(transform.position, activeCivilians[i].transform.position)<=nearestDistance)
			{
				tempVec1=activeCivilians[i].transform.position;
				return new Vector3(tempVec1.x, 0, tempVec1.z);
			}
		}
		return localPlayer.transform.position;
	}
	
	/// <summary>
	/// Smallest distance to any civilian, or 200 when there are none or all are farther than 200.
	/// </summary>
	float GiveACivilianDistance()
	{
		float disLocal;
		List<GameObject> activeCivilians=new List<GameObject>();
		activeCivilians.Clear();
		disLocal=200;
		GameObject[] allActiveCivilians=GameObject.FindGameObjectsWithTag("AnimCivilian");
	
		foreach(GameObject civilian in allActiveCivilians)
		{
			if(civilian!=null)
			{
				activeCivilians.Add(civilian);
			}
		}
	
		for(int k=0; k<activeCivilians.Count; k++)
		{
			if(Vector3.Distance(transform.position, activeCivilians[k].transform.position)<=disLocal)
			{
				disLocal=Vector3.Distance(transform.position, activeCivilians[k].transform.position);
			}
		}
		return disLocal;
	}
	
	/// <summary>
	/// The headshot flag is overwritten on every hit, so the killing hit decides the score in
	/// AddScore. Example: at 100, a hit of 40 leaves 60 and plays hurt effects; a later hit of 70
	/// gives -10, clamped to 0, plays the death effects, and Update then sets Die.
	/// </summary>
	public void ReduceHealth(float ReduceBy, bool HasThisGuySufferedHS)
	{
		// A hit on an enemy already down to 0 changes nothing.
		if(Health<=0)
		{
			return;
		}
		IsDiedOfHeadShot=HasThisGuySufferedHS;
		
		Health-=ReduceBy;
		
		{
			if(Health<=0)
			{
				// Clamped at 0.
				Health=0;
				
				Instantiate(villianDieExplosion, transform.position+particlesOffset, transform.rotation);
				Instantiate(bloodSplatter, transform.position+bloodSplatterOffset, transform.rotation);
				AudioSource.PlayClipAtPoint(vilDieAudio, transform.position, sfxValue);
				
				
				dieExplosionCounter=0;
				IsDieExplosionIsOn=true;
				
			}
			else
			{
				// 0, 1 or 2, matching the three hurt clips.
				int localIndex=Random.Range(0, 3);
				
				Instantiate(villianHurtExplosion, transform.position+particlesOffset, transform.rotation);
				PlayOneHurtAudio(localIndex);
			
				
				hurtExplosionCounter=0;
				IsHurtExplosionIsOn=true;
			}
		}
		
	}
	
	
	/// <summary>
	/// Indexes 0 to 2 pick one of three clips and any other value falls back to the first; the
	/// attack and hurt pickers below follow the same pattern.
	/// </summary>
	void PlayOneGrowlAudio(int indexLocal)
	{
		switch(indexLocal)
		{
		case 0:
			AudioSource.PlayClipAtPoint(vilGrowlAudio1, transform.position, sfxValue);
			break;
			
		case 1:
			AudioSource.PlayClipAtPoint(vilGrowlAudio2, transform.position, sfxValue);
			break;
			
		case 2:
			AudioSource.PlayClipAtPoint(vilGrowlAudio3, transform.position, sfxValue);
			break;
			
		default:
			AudioSource.PlayClipAtPoint(vilGrowlAudio1, transform.position, sfxValue);
			break;
		}
	}
	
	void PlayOneAttackAudio(int index)
	{

		switch(index)
		{
		case 0:
			AudioSource.PlayClipAtPoint(vilAttackAudio1, transform.position, sfxValue);
			break;
			
		case 1:
			AudioSource.PlayClipAtPoint(vilAttackAudio2, transform.position, sfxValue);
			break;
			
		case 2:
			AudioSource.PlayClipAtPoint(vilAttackAudio3, transform.position, sfxValue);
			break;
			
		default:
			AudioSource.PlayClipAtPoint(vilAttackAudio1, transform.position, sfxValue);
			break;
		}
	}
	
	void PlayOneHurtAudio(int Index)
	{
		switch(Index)
		{
		
		case 0:
			AudioSource.PlayClipAtPoint(vilHurtAudio1, transform.position, sfxValue);
			break;
			
		case 1:
			AudioSource.PlayClipAtPoint(vilHurtAudio2, transform.position, sfxValue);
			break;
			
		case 2:
			AudioSource.PlayClipAtPoint(vilHurtAudio3, transform.position, sfxValue);
			break;
		
		default:
			AudioSource.PlayClipAtPoint(vilHurtAudio1, transform.position, sfxValue);
			break;
		}	
	}
	
	
	void PutOffExplosionsIfOn()
	{
		if(IsHurtExplosionIsOn)
		{
			hurtExplosionCounter++;
			
			// Each flag is cleared 20 frames after the hit that set it. A new hit restarts the
			// count. ReduceHealth keeps no effect instance here, so the fields stay empty.
			if(hurtExplosionCounter%20==0)
			{
				if(villianHurtExplosionInstance!=null)
				{
					Destroy(villianHurtExplosionInstance);
				}
				
				IsHurtExplosionIsOn=false;
			}
		}
		
		if(IsDieExplosionIsOn)
		{
			dieExplosionCounter++;
			
			if(dieExplosionCounter%20==0)
			{
				if(villianDieExplosionInstance!=null)
				{
					Destroy(villianDieExplosionInstance);
				}
				
				IsDieExplosionIsOn=false;
			}
		}

	}
	
	
	/// <summary>
	/// Same random-disc pick as GetAPointOnCircularDistance, with y set to 0.
	/// </summary>
	Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
	{
		Vector2 centerPointVec2=new Vector2(centerPoint.x, centerPoint.z);
		Vector2 randomPoint=Random.insideUnitCircle*distance+centerPointVec2;
		return new Vector3(randomPoint.x, 0, randomPoint.y);
	}
	
	/// <summary>
	/// Performs its swap at most once, after a blast death or a burn. Reading Renderer.material
	/// gives each renderer its own material instance, so other enemies sharing the material keep
	/// their texture.
	/// </summary>
	void ChangeTextureInCaseOfFireOrBlast()
	{
		if(IsDiedByBlast || IsVillanBurned)
		{
			if(!IsTextureChangedInCaseOfFireOrBlast)
			{
				for(int i=0; i<localRenderers.Length; i++)
				{
					localRenderers[i].material.mainTexture=secondModelTexture;
				}
				
				IsTextureChangedInCaseOfFireOrBlast=true;
			}
		}
	}
	
	void SetFireIfVillanBurned()
	{
		if(IsVillanBurned && oneBurningExplosion==null)
		{
		}
	}
	
	/// <summary>
	/// 300 when the killing hit was a headshot, otherwise 100.
	/// </summary>
	void AddScore()
	{
		if(IsDiedOfHeadShot)
		{
			localGameControllerMaster.AddScore(300);
		}
		else
		{
			localGameControllerMaster.AddScore(100);
		}
	}
	
	/// <summary>
	/// Scales GUI drawing from a 1920 by 1080 layout to the current screen; for 1280 by 720 both
	/// factors are about 0.667. Width and height scale separately, so other aspect ratios stretch
	/// the layout.
	/// </summary>
	void OnGUI()
	{
		Bounds bounds=new Bounds(transform.position+centerOffset, extentsOne);
		
		rx=Screen.width/nativeWidth;
		
		ry=Screen.height/nativeHeight;
		
		GUI.matrix=Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1));
	}
}

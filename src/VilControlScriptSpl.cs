/*
 * Drives one enemy through a per-frame state machine (idle, throw, walk, attack, die) chosen by
 * its distance to the player. From idle it throws one bomb at the player, walks once to a random
 * point near its pivot, then shoots while in range, firing a new bullet only after the last one is
 * gone. At 38 units or more it replaces itself with a static enemy that keeps the pivot, launches
 * a bomb to a random nearby point and destroys itself. ReduceHealth spawns short hurt or death
 * effects that PutOffExplosionsIfOn removes; at zero health the enemy enters Die, then counts a
 * kill and adds score.
 */
using UnityEngine;

public class VilControlScriptSpl : MonoBehaviour {

	private GameObject localPlayer;
	private Animator anim;
	private HashIDs hash;
	
	public GameObject oneVilBullet;
	public GameObject staticVillian;

	public enum vilState{Idle, Attack, Walk, Throw, Die}
	public vilState currentState;
	
	private float distanceFromPlayer;				
	private Vector3 rotationTowardsPlayer;				
	private int NoOfBulletsFired;
	private int TotalNumberOfBullets = 5;
	private Vector3 walkDestinationPoint;
		
	private int counterForBullet;
	
	private float angleToValue;

	private int Health;
	private int deathStateCounter;
	
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;

	public bool IsChasedPlayerOnce;
	public bool IsThrownTheBombOverAll;
	
	public bool IsThrownTheBomb;
	
	public GameObject throwBomb;
	
	
	private int counterForThrowState;
	
	private Vector3 particlesOffset = new Vector3(0, 3, 0);
	
	private Vector3 bloodSplatterOffset = new Vector3(0, 1.5f, 0);
	
	public AudioClip vilThrowAudio;
	public AudioClip vilHurtAudio;
	public AudioClip vilDieAudio;
	
	public GameObject villianHurtExplosion;
	public GameObject villianDieExplosion;
	private bool IsHurtExplosionIsOn;
	private bool IsDieExplosionIsOn;
	private int hurtExplosionCounter;
	private int dieExplosionCounter;
	private GameObject villianHurtExplosionInstance;
	private GameObject villianDieExplosionInstance;
	
	public GameObject bloodSplatter;
	
	public Vector3 pivotKeyPoint;
	
	private int birthCounter;
	
	private Vector3 bombRandomTargetPosition;
	//----------------------------------------------------------------------------------------
	// Use this for initialization
	void Awake () {
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		anim = GetComponent<Animator>();
		// Needs a GameController-tagged object carrying HashIDs, whose fields hold the animator
		// parameter IDs used throughout.
		hash = GameObject.FindGameObjectWithTag("GameController").GetComponent<HashIDs>();
		
		anim.SetBool(hash.vilAttackingBool, false);
		anim.SetBool(hash.vilDyingBool, false);
		
		
		localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");  
		if( localgameControllerObject != null ){
			localGameControllerMaster = localgameControllerObject.GetComponent<GameControllerMaster>();  
		}	
		
		NoOfBulletsFired = 0;	
		TotalNumberOfBullets = 1;	
		Health = 100;
		currentState = vilState.Idle;
		
		deathStateCounter = 0;
		
		IsHurtExplosionIsOn = false;
		IsDieExplosionIsOn = false;
		hurtExplosionCounter = 0;
		dieExplosionCounter = 0;
		
		birthCounter = 0;
	}
	//----------------------------------------------------------------------------------------
	void ToStart(Vector3 pivo){
		// Sets the centre for walk destinations. The same pivot is passed to the static enemy
		// created at the 38-unit swap.
		pivotKeyPoint = pivo;
	}
	//----------------------------------------------------------------------------------------
	void Update () {
		birthCounter++;
		distanceFromPlayer = Vector3.Distance(localPlayer.transform.position, transform.position);	
		rotationTowardsPlayer = Vector3.Normalize(localPlayer.transform.position - transform.position);
		
		switch ( currentState ){
			case vilState.Idle:
			// The distance thresholds are nested: throw below 33, walk below 30, attack below 26.
			// The bomb goes first; after it, walk and attack can fire in the same frame, and the
			// last one that matches sets the state.
			if(distanceFromPlayer < 33 && !IsThrownTheBombOverAll){
				anim.SetBool(hash.vilThrowingBool, true);
				currentState = vilState.Throw;
				IsThrownTheBomb = false;
				counterForThrowState = 0;
				
				IsThrownTheBombOverAll = true;
			}	
			
			else if(distanceFromPlayer < 30 && !IsChasedPlayerOnce){
				// The destination is random within 4 units of the pivot, not of the player, and
				// its height is 0.
				walkDestinationPoint = GetAVecInCircularDistance(pivotKeyPoint, 4);
				anim.SetBool(hash.vilWalkingBool, true);
				currentState = vilState.Walk;
				
				IsChasedPlayerOnce = true;
			}
			
			// This check is not chained to the ones above. IsChasedPlayerOnce stays true until the
			// 38-unit reset, so any Idle frame with the player under 26 units returns the enemy to
			// Attack.
			if(IsChasedPlayerOnce && distanceFromPlayer < 26){
				anim.SetBool(hash.vilAttackingBool, true);
				anim.SetBool(hash.vilWalkingBool, false);
				currentState = vilState.Attack;
			}
			
			// The swap is only checked in Idle, so a walking, throwing or attacking enemy is not
			// replaced until it returns to Idle. Example: a player moving to 40 units during
			// Attack first drops the enemy to Idle (over 26), and the next Idle frame swaps it.
			if(distanceFromPlayer >= 38){
				IsChasedPlayerOnce = false;
				IsThrownTheBombOverAll = false;
				IsThrownTheBomb = false;
				
				anim.SetBool(hash.vilAttackingBool, false);
				anim.SetBool(hash.vilWalkingBool, false);
				
				GameObject staticVillianObj = (GameObject)Instantiate(staticVillian, transform.position, transform.rotation);
				staticVillianObj.GetComponent<SControlScriptSpl>().pivotKeyPoint = pivotKeyPoint;
				
				// This bomb aims at a random point within 30 units of the enemy, at height 0, not
				// at the player.
				bombRandomTargetPosition = GetAVecInCircularDistance(transform.position, 30);
				GameObject bombObj = (GameObject)Instantiate(throwBomb, transform.position, Quaternion.identity);
				bombObj.GetComponent<BombControlObject>().targetPosition = bombRandomTargetPosition;
				
				// Destroy takes effect at the end of the frame, so the health check and effect
				// cleanup below still run this frame.
				Destroy(gameObject);
			}
			break;
		
			case vilState.Throw:
			if(!IsThrownTheBomb){
				// The target is the player's position at the moment of the throw, taken once each
				// time Throw is entered.
				bombRandomTargetPosition = localPlayer.transform.position;
				GameObject thrownBomb = (GameObject)Instantiate(throwBomb, transform.position, Quaternion.identity);
				thrownBomb.GetComponent<BombControlObject>().targetPosition = bombRandomTargetPosition;
				IsThrownTheBomb = true;
			}
			counterForThrowState++;
			// counterForThrowState is reset to 0 on entry, so Throw lasts 50 frames before the
			// enemy returns to Idle.
			if(counterForThrowState % 50 == 0){
				anim.SetBool(hash.vilThrowingBool, false);
				currentState = vilState.Idle;
			}
			break;
		
			case vilState.Walk:
			// Moves 5 units per second. The destination's height is 0, so the enemy is also pulled
			// toward y 0. It arrives when within 0.1 units.
			transform.position = Vector3.MoveTowards(transform.position, walkDestinationPoint, 5 * Time.deltaTime); 
			if(Vector3.Distance(transform.position, walkDestinationPoint)  <= 0.1f){
				anim.SetBool(hash.vilWalkingBool, false);
				currentState = vilState.Idle;
			}
			break;		
			
			case vilState.Attack:
			// There is no break here, so the bullet and turning code below still runs in the frame
			// the enemy drops back to Idle.
			if(distanceFromPlayer > 26){
				anim.SetBool(hash.vilAttackingBool, false);
				anim.SetBool(hash.vilWalkingBool, false);
				currentState = vilState.Idle;
			}
			
			// Unity's null check treats a destroyed bullet as null, so a new bullet is fired only
			// once the previous one is gone. Bullets spawn 3 units above the enemy.
			if( SingleBullet == null ){
				SingleBullet = (GameObject)Instantiate(oneVilBullet, transform.position + new Vector3(0, 3, 0), transform.rotation);
				// Direction is +Z in the bullet's local space; it aims only because the bullet spawns
				// with this enemy's rotation, which faces the player.
				SingleBullet.GetComponent<VillBulletMovement>().bulletDirection = new Vector3(0, 0, 1);
				AudioSource.PlayClipAtPoint(vilThrowAudio, transform.position);
				NoOfBulletsFired ++;
				counterForBullet = 0;
			}
			MakeItTurnTowards(localPlayer.transform.position);
			break;	
			
			case vilState.Die:
			deathStateCounter++;
			// deathStateCounter only rises in Die and starts at 0, so removal happens on the 201st
			// Die frame. AddScore still runs after Destroy because destruction is deferred to the
			// end of the frame.
			if(deathStateCounter % 201 == 0){
				localGameControllerMaster.NoOfStaticVilliansKilled ++;
				Destroy(gameObject);
				AddScore();
			}
			break;
			
			default:
			break;
		}
		
		// This is checked after the switch, so a fatal hit takes over on the next frame, whatever
		// state was active.
		if( Health <= 0 && currentState != vilState.Die){
			anim.SetBool(hash.vilDyingBool, true);
			currentState = vilState.Die;
		}
		
		// Runs in every state, including Die, so effects spawned by a fatal hit are still cleaned
		// up.
		PutOffExplosionsIfOn();
	}
	//----------------------------------------------------------------------------------------
	GameObject SingleBullet;
	
	//----------------------------------------------------------------------------------------
	void MakeItTurnTowards(Vector3 lookTowardsVec){
		// The Lerp factor is 20 times deltaTime. At 60 fps it is about 0.33, a third of the
		// remaining turn per frame; at very low frame rates it exceeds 1 and snaps straight to the
		// target. Only yaw is kept, so the enemy never tilts.
		Vector3 to = lookTowardsVec - transform.position;
		Quaternion quaternionTo = Quaternion.LookRotation(to, Vector3.up);
		Quaternion rotationAngles = Quaternion.Lerp(transform.rotation, quaternionTo, 20 * Time.deltaTime);
		
		Vector3 rotationAnlesEular = rotationAngles.eulerAngles;
		rotationAnlesEular = new Vector3(0, rotationAnlesEular.y, 0);
		transform.rotation = Quaternion.Euler(rotationAnlesEular);
	}	
	//----------------------------------------------------------------------------------------
	public void ReduceHealth(int ReduceBy){
		// A hit on an enemy already down to 0 replays nothing.
		if(Health <= 0){
			return;
		}
		// Example: from 100, a hit of 30 leaves 70 and shows the hurt effect. A later hit of 80
		// gives -10, which is clamped to 0 and triggers the death effects.
		Health -= ReduceBy;
		if(Health <= 0){
			Health = 0;

			// The death effect, blood splatter and sound are created at most once, because later
			// hits return early at 0 health.
			if(!IsDieExplosionIsOn){
				villianDieExplosionInstance = (GameObject)Instantiate(villianDieExplosion, transform.position + particlesOffset, transform.rotation);
				Instantiate(bloodSplatter, transform.position + bloodSplatterOffset, transform.rotation);
				AudioSource.PlayClipAtPoint(vilDieAudio, transform.position);
				dieExplosionCounter = 0;
				IsDieExplosionIsOn = true;
			}
		}
		else {//identify that it gets hurt here
			// While a hurt effect is still showing, further hits lower health silently with no new
			// effect or sound.
			if(!IsHurtExplosionIsOn){
				villianHurtExplosionInstance = (GameObject)Instantiate(villianHurtExplosion, transform.position + particlesOffset, transform.rotation);
				AudioSource.PlayClipAtPoint(vilHurtAudio, transform.position);
				hurtExplosionCounter = 0;
				IsHurtExplosionIsOn = true;
			}
		}
	}
	//----------------------------------------------------------------------------------------
	void PutOffExplosionsIfOn(){
		if(IsHurtExplosionIsOn){
			hurtExplosionCounter++;
			// Each counter is reset to 0 when its effect starts, so the effect instance is
			// destroyed on the 20th Update after it appears.
			if(hurtExplosionCounter % 20 == 0){
				if(villianHurtExplosionInstance != null){
					Destroy(villianHurtExplosionInstance);
				}
				IsHurtExplosionIsOn = false;
			}
		}
		if(IsDieExplosionIsOn){
			dieExplosionCounter++;
			if(dieExplosionCounter % 20 == 0){
				if(villianDieExplosionInstance != null){
					Destroy(villianDieExplosionInstance);
				}
				IsDieExplosionIsOn = false;
			}
		}
	}
	//----------------------------------------------------------------------------------------
	Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance){
		Vector2 centerPoint2D = new Vector2(centerPoint.x, centerPoint.z);
		// The result is a uniform random point in a disc of the given radius around the centre on
		// the XZ plane, with the centre's height dropped. Example: centre (10,5,20) with distance
		// 4 gives x in 6..14, z in 16..24 and y 0.
		Vector2 random2DCirclePosition = Random.insideUnitCircle * distance + centerPoint2D;
		return new Vector3(random2DCirclePosition.x, 0,random2DCirclePosition.y);
	}
	//----------------------------------------------------------------------------------------
	void AddScore(){
		// Each kill through the Die state is worth 100 points.
		localGameControllerMaster.AddScore(100);
	}
	//----------------------------------------------------------------------------------------
	void OnGUI(){
	}
}

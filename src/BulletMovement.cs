using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Bullet that moves along bulletDirection and checks, each frame, against the wall bounds for the
/// current level and then against zombie head and body boxes, the special enemies' and the boss's
/// body boxes, outside bombs and blood balloons.
/// </summary>
public class BulletMovement : MonoBehaviour 
{
	
	public GameObject headShotty;		// head shotty image
	public GameObject b2capuleObject; 	// capsule collider for entire building 2
	private CapsuleCollider b2Capsule; 	// building2 capsule 
	private Bounds b2CenterBounds;		// building2 bounds
	private Bounds b3CenterBounds;		// building3 bounds
	
	public Vector3 bulletDirection;		// bullet direction vector
	public Vector3 targetPosition;		// target position vector
	
	public float speed = 20.0f;			// current speed of bullet
	
										// object references
	private GameObject localGameController; 	// local game contoller object
	private GameControllerMaster localGameControllerMaster; // local gamecontroller object
	
	
	private Vector3 startPosition;			// position from where bullet starts
	
											// lists wrt current loaded level
											// animated villian objects list
	private List<GameObject> lstMyLocalVillians = new List<GameObject>(); 	
											// local inactive explosive bomb object list
	private List<GameObject> lstMyLocalExtBomb1s = new List<GameObject>(); 	
											// local blood balloon object list
	private List<GameObject> lstMyLocalBloodBaloons = new List<GameObject>(); 	
		
											// vector offsets
	private Vector3 bulletOffset = new Vector3 (0.0f,3.0f,0.0f);			// bullet position offset
	private Vector3 AnimVillianHeadPoint = new Vector3 (0.0f,5.0f,0.0f);	// villian head offset
	private Vector3 AnimVillianHeadExts = new Vector3 (1.5f,2.0f,1.5f);		// villian head extends
	private Vector3 AnimVillianMidPoint = new Vector3 (0.0f,3.0f,0.0f);		// villian mid point offset
	private Vector3 AnimVillianCollExts = new Vector3 (2.0f,4.0f,2.0f);		// villian collider extends
	private Vector3 extBombPosOffset = new Vector3 (0.0f,2.0f,0.0f);		// extended bomb position offset
	
	
	
	private int counterForLoop;				// delete counter while loop iterations
	public int GunType;						// type of weapon currently used
	private GUIStyle customStyle1;			// custom font style applied
	private bool IsCollidedWithWindow;		// windows wall collider
	private int WinBoundNumber;				// wall bound number collided
	private GameObject bonusGameObject;				// local bonus object
	private BonusControlObject bonusGameObjectControl;			// local bonus object control script reference
	private int localCurrentLevel;			// level information
	private bool IsStoppedByWall;			// to set the bullet firing status
	
	private float distanceFromStart;		// distance between start and current position
	private float nativeWidth = 1920.0f;	// native width of current screen
	private float nativeHeight = 1080.0f;	// native height of current screen
	
	
	
	
	private int DamageNumber;				// damage caused by the current weapon

	private int tempCounter1;
	
	private float rx, ry;
	
	
	
	void Awake ()
	{
		// get the local game controller object
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		
		// Requires both a "GameController" and a "BonusBoss" object in the scene.
		localGameControllerMaster = localGameController.GetComponent( typeof(GameControllerMaster) ) as GameControllerMaster;
		
		//Check current track and generate wall bounds
		localCurrentLevel = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		
		bonusGameObject = GameObject.FindGameObjectWithTag("BonusBoss");
		bonusGameObjectControl = bonusGameObject.GetComponent( typeof(BonusControlObject) ) as BonusControlObject;
		
		//Store the initial position
		startPosition = this.transform.position;
		
		customStyle1 = new GUIStyle();
		customStyle1.fontSize = 40;
        customStyle1.fontStyle = FontStyle.Bold;
        customStyle1.normal.textColor = Color.white;
		
		
		if (b2capuleObject != null)
		{
			b2Capsule = b2capuleObject.GetComponent<CapsuleCollider>();
			// The capsule on the assigned object is reshaped here, at every bullet spawn, to
			// radius 28 and height 60.
			b2Capsule.center = new Vector3(0.0f, 0.0f ,0.0f);	
			b2Capsule.radius = 28.0f;
			b2Capsule.height = 60.0f;
		}
		
		
		// Bounds take a full size, so this box spans x from -12.5 to 12.5, y from 0 to 60 and z
		// from 17.5 to 42.5.
		b2CenterBounds = new Bounds(
			new Vector3(0.0f, 30.0f, 30.0f),
			new Vector3  (25.0f, 60.0f , 25.0f));		
			
		// This box spans x from -37.5 to 37.5, y from 0 to 60 and z from 15 to 35.
		b3CenterBounds = new Bounds(
			new Vector3(0.0f, 30.0f, 25.0f),
			new Vector3  (75.0f, 60.0f , 20.0f));			
		
		IsStoppedByWall = false;
	}
	
	void SetTheSpeed()
	{
		switch (GunType) 
		{
		 	case HashIDs.Gun1Number:
                speed = 50.0f;
		 		break;
		 	case HashIDs.Gun2Number:
                speed = 50.0f;
		 		break;
		 	case HashIDs.Gun3Number:
                speed = 50.0f;
		 		break;
		 	case HashIDs.Gun4Number:
                speed = 50.0f;
		 		break;
		 	case HashIDs.SpecialGunNumber:
                speed = 50.0f;
		 		break;
		 	default :
                speed = 50.0f;
		 		break;		 		
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		//Move the bullet
		distanceFromStart = Vector3.Distance(startPosition, this.transform.position);
		
		// For the first 50 units the bullet moves 10 times bulletDirection a second, and a tenth
		// of that after; speed is not used here.
		if(distanceFromStart < 50.0f)
		{
			// Translate is in local space, so bulletDirection is relative to the bullet's own
			// rotation.
			this.transform.Translate(bulletDirection*10.0f*Time.deltaTime);
		}
		else
		{
			this.transform.Translate(bulletDirection*1.0f*Time.deltaTime);
		}
		
		
		
		// Wall checks wait until the controller has loaded the building bound lists.
		if(localGameControllerMaster.IsFirstInfoGotLoaded)
		{
		
				if(localCurrentLevel == 1)
				{
					IsCollidedWithWindow = CheckCollisionWithBuilding1Bounds();
				}
				else if(localCurrentLevel == 2)
				{
					IsCollidedWithWindow = CheckCollisionWithBuilding2Bounds();
				}
				else
				{
					// Any level other than 1 or 2 uses the building 3 bounds.
					IsCollidedWithWindow = CheckCollisionWithBuilding3Bounds();
				}
					
				if(IsCollidedWithWindow)
				{
					IsStoppedByWall = true;
					// Destroy takes effect at the end of the frame, so the zombie check below is
					// skipped through the flag rather than by the destroy itself.
					Destroy( gameObject );
				}
			
		}
		
		if(!IsCollidedWithWindow)
		{
		  CheckCollisionWithAnimVillians();
		  CheckCollisionWithSplVillians();
		  CheckCollisionWithExtBomb1s();
		  CheckCollisionWithBloodBaloons();
		}
			

		// forcefull destroying bullet
		if(distanceFromStart>180.0f) 
		{
			// Past 50 units the bullet moves at a tenth of its first pace, so wall or zombie hits
			// usually end it first.
			Destroy( gameObject );
		}
		
	}
	
	
	void CheckCollisionWithAnimVillians()
	{
			
		// get details of animated status of villians
		FindOutTheActiveAnimVillians();
		
		// go through the villian list
		for(int i = 0; ((lstMyLocalVillians.Count) > i); i++)
		{
			// Generate bounds for the head and mid body part of animvillian object
			Bounds HeadBounds = new Bounds( lstMyLocalVillians[i].transform.position + AnimVillianHeadPoint,  
													AnimVillianHeadExts  );	
			
			// Bounds take a full size, so the body box is 2 wide and 4 tall around a point 3 above
			// the zombie's origin; the head box is centred at 5.
			Bounds MidBounds = new Bounds( lstMyLocalVillians[i].transform.position + AnimVillianMidPoint,  
													AnimVillianCollExts  );	
													
			                                       
			// first check head bounds collision. If found do a head-shot damage calculation
			if((HeadBounds.Contains( transform.position)) )
			{
				DamageNumber = 100;   // max head shot damage. Non giver users a tough call
				
				// The head-shot marker is spawned even when the zombie is already dying.
				Instantiate(headShotty, transform.position, Quaternion.identity);
				
				// if the villian is not scheduled for death only then reduce the health
				if((lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState) !=(VilControllerScript.vilState.Die)) 
				{											
					lstMyLocalVillians[i].GetComponent<VilControllerScript>().ReduceHealth(DamageNumber, true);
					// If villian is Headshotty, set the bonus checker flag to game_controller
					bonusGameObjectControl.IsHeadShotHappened = true;
					bonusGameObjectControl.NoOfHeadShots++;

					Destroy(gameObject);					// bullet gets destroyed after collision
					break;
				}
					
			}
			else if((MidBounds.Contains( transform.position)) )
			{
				
				// get appropriate damage number based on the weapon type
				DamageNumber = CalculateDamage();
				
				// if the villian is not scheduled for death only then reduce the health
				if((lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState) !=(VilControllerScript.vilState.Die) )
				{	
					lstMyLocalVillians[i].GetComponent<VilControllerScript>().ReduceHealth(DamageNumber, false);	//No headshot, simple damage calc 
																											
					Destroy(gameObject);					// bullet gets destroyed after collision
					break;
				}
				
			}							
		}		
	}
	
	
	bool CheckCollisionWithBuilding2Bounds()
	{

        // Pillars are tested first, so WinBoundNumber holds a pillar index when both tests would
        // match.
        if(CollisionWithBuilding2Pillars() || CollisionWithBuildin2Collider() )
        {
            return true;
        }
        else
        {
			return false;
		}
	}
	
	bool CheckCollisionWithBuilding3Bounds()
	{
		
		if(CollisionWithBuilding3Pillars() || CollisionWithBuildin3Collider() )
		{
			return true;
		}
		else
		{
			return false;
		}
		
	}	
	
	bool CollisionWithBuilding2Pillars()
	{
		for ( int i = 0; ((localGameControllerMaster.lstBuilding2Bounds.Count) > i); i++)
		   {
			   if(localGameControllerMaster.lstBuilding2Bounds[i].Contains(transform.position))
			   {
					WinBoundNumber = i;
					return true;
			   }
		   }
		   
		   return false;
	}
	
	bool CollisionWithBuildin2Collider()
	{
		if(b2CenterBounds.Contains(transform.position))
		{
			// The values 500 and 510 mark the centre boxes apart from pillar indices, which
			// assumes fewer than 500 pillars.
			WinBoundNumber = 500;
			return true;
		}
		else
		{
			return false;
		}
	}
	
	bool CollisionWithBuilding3Pillars()
	{
		for ( int i = 0; ((localGameControllerMaster.lstBuilding3Bounds.Count) > i); i++)
		   {
			   if(localGameControllerMaster.lstBuilding3Bounds[i].Contains(transform.position))
			   {
					WinBoundNumber = i;
					return true;
			   }
		   }
		   
		   return false;
	}
	
	bool CollisionWithBuildin3Collider()
	{
		if(b3CenterBounds.Contains(transform.position))
		{
			WinBoundNumber = 510;
			return true;
		}
		else
		{
			return false;
		}
	}	
	
	
	
	bool CheckCollisionWithBuilding1Bounds()
	{
		for ( int i = 0; ((localGameControllerMaster.lstBuilding1Bounds.Count) > i); i++)
		   {
			   if(localGameControllerMaster.lstBuilding1Bounds[i].Contains(transform.position))
			   {
					WinBoundNumber = i;
					return true;
			   }
		   }
		   
		   return false;
	}
	
	// check whether bullet is colliding with a special enemy or the boss (body box as the zombies)
	void CheckCollisionWithSplVillians()
	{
		foreach (GameObject Obj in GameObject.FindGameObjectsWithTag(Tags.villian))
		{
			if(new Bounds(Obj.transform.position + AnimVillianMidPoint, AnimVillianCollExts).Contains(transform.position))
			{
				if(Obj.GetComponent<VilControlScriptSpl>() != null)
				{
					Obj.GetComponent<VilControlScriptSpl>().ReduceHealth(CalculateDamage());
				}
				else
				{
					Obj.GetComponent<VillControlScriptBoss>().ReduceHealth(CalculateDamage());
				}
				
				Destroy(gameObject);					// bullet gets destroyed after collision
				break;
			}
		}
	}
	
	// check whether bullet is colliding with an extended bomb
	void CheckCollisionWithExtBomb1s()
	{
		
		// get the total number of exetended bomb objects still active
		FindOutActiveExtBomb1s();
		
		// go thru the list of extended bomb objects
		for(int i = 0; ((lstMyLocalExtBomb1s.Count) > i); i++)
		{
			// if the current bullet position and specific extended bomb 
			// position falls in specific space
			if((Vector3.Distance(transform.position, (lstMyLocalExtBomb1s[i].transform.position + extBombPosOffset)))<2.5f)
			{
				lstMyLocalExtBomb1s[i].GetComponent<ExtBomb1Script>().IsExtBombBlasted = true;
				
				Destroy(gameObject);					// bullet gets destroyed after collision
			}
		}	
	}
	
	// check whether bullet is colliding with higher explosive balloon
	void CheckCollisionWithBloodBaloons()
	{
		
		// get the blood balloon objects still active
		FindOutActiveBloodBaloonss();
		
		// go thru the list of blood balloon objects
		for(int i = 0; ((lstMyLocalBloodBaloons.Count) > i); i++)
		{
			// if the current bullet position and specific balloon 
			// position falls in specific space
			if((Vector3.Distance(transform.position, (lstMyLocalBloodBaloons[i].transform.position)))<2.5f)
			{
				lstMyLocalBloodBaloons[i].GetComponent<BloodBaloonScript>().IsBloodBaloonBlasted = true;
				
				Destroy(gameObject);					// bullet gets destroyed after collision
			}
		}	
	}
	
	// calculate damage based on the weapon
	int CalculateDamage()
	{
		switch (GunType) 
		{

		 	case HashIDs.Gun1Number:
		 		return 50;
		 		
		 	case HashIDs.Gun2Number:
		 		return 50;
		 		
		 	case HashIDs.Gun3Number:
		 		return 50;
		 		
		 	default :
		 		return 50;
		 }
	}
	
	// Find the current list of active animated villian objects
	void FindOutTheActiveAnimVillians()
	{
		lstMyLocalVillians.Clear();
		GameObject[] AnimLocalVills;
		
		AnimLocalVills = GameObject.FindGameObjectsWithTag("AnimMaleZombie");
		
		foreach (GameObject Obj in AnimLocalVills)
		{
			if(Obj !=null)
			{
				lstMyLocalVillians.Add(Obj);
			}
		}
	}
	
	// find the list of extbomb games objects yet to blast off
	void FindOutActiveExtBomb1s()
	{
		lstMyLocalExtBomb1s.Clear();
		GameObject[] LocalExtBomb1s;
		
		LocalExtBomb1s = GameObject.FindGameObjectsWithTag("ExtBomb1");
		
		foreach (GameObject Obj in LocalExtBomb1s)
		{
			if(Obj !=null)
			{
				lstMyLocalExtBomb1s.Add(Obj);
			}
		}
	}
	
	// find the list of blood baloons yet to blast off
	void FindOutActiveBloodBaloonss()
	{
		lstMyLocalBloodBaloons.Clear();
		GameObject[] LocalBloodBallons;
		
		LocalBloodBallons = GameObject.FindGameObjectsWithTag("BloodBaloon");
		
		foreach (GameObject Obj in LocalBloodBallons)
		{
			if(Obj !=null)
			{
				lstMyLocalBloodBaloons.Add(Obj);
			}
		}
	}
	
	//Scale the GUI to the native resolution of the current screen
	void OnGUI ()
	{
		// Scales GUI drawing from a 1920x1080 layout; on a 960x540 screen rx and ry are 0.5.
		rx = Screen.width / nativeWidth;
		ry = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS( Vector3.zero ,  Quaternion.identity , new Vector3 (rx, ry, 1));
	}
}

using UnityEngine;


/// <summary>
/// Obstacle that spins once the player brings the key near, and bursts into fire and rises when the
/// time limit runs out.
/// </summary>
public class BusSchoolScript : MonoBehaviour
{
	
	public GameObject bussFire;				// firey truck object prefab
	
	private GameObject bussFireOne;			// firey truck object instance
	private GameObject localPlayer;			// local player object
	private GameObject localgameControllerObject;	// local game controller object
	private GameControllerMaster localGameControllerMaster; // local game controller script
	
	private bool canDiffuseOff;				// to signal the diffusal of the obstruction object
	private bool canBlastOff;				// to initiate the fire
	
	private int counterAfterBlast;			// to device the fire time manually
	private int counterAfterDiffuse;		// to device the rotation time manually
	
	private Vector3 fireOffset = new Vector3 (0.0f,8.0f,0.0f);	// to accomodate the fire length
	private Vector3 targetPosOffset;		// directional movement of truck blast
	
	
	void Awake ()
	{
		localPlayer = GameObject.FindGameObjectWithTag("Player");		// find the local player
		
		SetTheGameController();											// find the local gamecontroller
		
		canDiffuseOff = false;											// initialize the flags
		canBlastOff = false;
		
		targetPosOffset = new Vector3 (0.0f, 5.0f ,0.0f);
	}
	
	
	// find the local gamecontroller
	void SetTheGameController()
	{
		localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		if(localgameControllerObject != null)
		{
			localGameControllerMaster = localgameControllerObject.GetComponent( typeof(GameControllerMaster) ) as GameControllerMaster;
		}
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// If player is near and has key to diffuse, diffuse off (after some frames. ) then set wishbox environment clear ready flag
		if(((Vector3.Distance(localPlayer.transform.position, (this.transform.position))) <= 4.0f) 
							&& localGameControllerMaster.IsKeyCollected && !canDiffuseOff)
		{
			canDiffuseOff = true;
			counterAfterDiffuse = 0;	// initialising timer
			localGameControllerMaster.IsPropWasFound = true; // for wishbox conditioner
		}
		
		//If times up, start the blast and the fire
		if(localGameControllerMaster.IsTimeLimitExpired && !canBlastOff)
		{
			canBlastOff = true;
			counterAfterBlast = 0;	// initialising timer
			
			//Instantiating fire at same object position
			bussFireOne = (GameObject)Instantiate( bussFire, (transform.position+fireOffset), Quaternion.identity );
		}
		
		// Destroying object after time
		BlastOff();
		// BlastOff runs first; after it destroys the object, ShutOff still runs to the end of this
		// frame.
		ShutOff();
	}
	
	// Rotating the diffused object for a while
	void ShutOff()
	{
		if(canDiffuseOff)
		{
			counterAfterDiffuse = counterAfterDiffuse+1;
			// Spins 0.2 degrees per frame for 99 frames, about 20 degrees in all, and is never
			// destroyed on this path.
			if (counterAfterDiffuse<100)
			{
					this.transform.Rotate(new Vector3(0.0f, 0.2f, 0.0f));
			}
		}
	}
	
	// truck wall move blast
	void BlastOff()
	{
		if(canBlastOff)
		{
			// move transform position upwards by the offset
			transform.position = Vector3.MoveTowards (transform.position, ( transform.position + (targetPosOffset)), 0.1f*Time.deltaTime);
			counterAfterBlast = counterAfterBlast +1;
			if (counterAfterBlast>120)
			{
				//Destroying the firey truck
				Destroy(this.gameObject);
				Destroy(bussFireOne);
			}
		}
	}
	
		
	void OnGUI()
	{
		
	}

}

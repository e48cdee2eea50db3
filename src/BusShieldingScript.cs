using UnityEngine;


/// <summary>
/// Obstacle removed 11 frames after the player brings the key within 12 units, or 21 frames after
/// the time limit runs out.
/// </summary>
public class BusShieldingScript : MonoBehaviour
{

	
	private GameObject localPlayer;	// local player object
	private GameObject localgameControllerObject; 	// local game controller object
	private GameControllerMaster localGameControllerMaster;	// local game controller script
	
	private bool canDiffuseOff;		// to signal the removal of obstruction object
	private bool canBlastOff;		// to initiate the blast
	
	private int counterAfterBlast;	// to device the blast time manually
	private int counterAfterDiffuse; // to device the removal time manually
	
	private Vector3 targetPosOffset; // directional movement of truck blast
	
	
	void Awake ()
	{
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		
		SetTheGameController();
		
		canDiffuseOff = false;
		canBlastOff = false;
		
		targetPosOffset = new Vector3 (0.0f, 5.0f ,0.0f);
	}
	
	
	// find the local game controller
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
		if(((Vector3.Distance(localPlayer.transform.position, (this.transform.position))) <= 12.0f) 
							&& localGameControllerMaster.IsKeyCollected && !canDiffuseOff)
		{
			canDiffuseOff = true;
			counterAfterDiffuse = 0;	// initialising timer
			localGameControllerMaster.IsPropWasFound = true; // for wishbox conditioner
		}

		//If times up, start the blast
		if(localGameControllerMaster.IsTimeLimitExpired && !canBlastOff)
		{
			canBlastOff = true;
			counterAfterBlast = 0;	// initialising timer
		}
		
		// Destroying object after time
		BlastOff();
		// If both timers are running, whichever passes its limit first destroys the object.
		ShutOff();
	}
	
	// Destroying the obstruction object
	void ShutOff()
	{
		if(canDiffuseOff)
		{
			counterAfterDiffuse = counterAfterDiffuse+1;
			if (counterAfterDiffuse>10)
			{
				//Destroying the truck
				Destroy(this.gameObject);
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
			if (counterAfterBlast>20)
			{
				//Destroying the truck
				Destroy(this.gameObject);
			}
		}
	}
	
		

}

using UnityEngine;


/// <summary>
/// Fire left by an explosion; it damages the player once, by distance, and removes itself after 200
/// frames.
/// </summary>
public class BombFireScript : MonoBehaviour 
{
	
	private int counterAfterBirth;			// number for repeat counter
	private bool playerHealthAffected;		// flag set once player health deduction happens
	
	private GameObject localPlayer;			// local player reference object
	private PlayerMovementMaster localPlayerMaster;	// local player reference script object
	
	private GameObject localGameControllerObject;	// local gmae controller reference
	private GameControllerMaster localGameControllerMaster;	// local gmae controller reference script

	private float distanceFromBombFire;		// distance between player and fire
	
	void Awake()
	{
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		localPlayerMaster = localPlayer.GetComponent( typeof(PlayerMovementMaster) ) as PlayerMovementMaster;	
		
		localGameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		if(localGameControllerObject != null)
		{
			localGameControllerMaster = localGameControllerObject.GetComponent( typeof(GameControllerMaster) ) as GameControllerMaster;
		}
		


		counterAfterBirth = 0;
        playerHealthAffected = false;
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		// Throws if the scene has no "Player" object.
		distanceFromBombFire = Vector3.Distance( this.gameObject.transform.position, localPlayer.transform.position);
		
		// The inner ring takes 25 and the outer ring up to 7 units takes 10; the flag stops any
		// further damage even if the player later moves closer.
		if(distanceFromBombFire < 4.0f)
		{
			if(!playerHealthAffected)
			{
				// This throws if no "GameController" object was found in Awake.
				localGameControllerMaster.ReduceHealth(25);
				playerHealthAffected = true;
			}
		}
		else if(distanceFromBombFire < 7.0f)
		{
			if(!playerHealthAffected)
			{
				localGameControllerMaster.ReduceHealth(10);
				playerHealthAffected = true;
			}			
		}
		
		
		for(int i = 0; i < (localPlayerMaster.obstructionBounds.Count); i++)
			{
				if((Vector3.Distance(this.gameObject.transform.position, (localPlayerMaster.obstructionBounds[i].center))) < 15.0f)
				{
				}
			}		
		
		
		// The lifetime counts frames, so at 60 fps 201 frames is about 3.4 s.
		counterAfterBirth = counterAfterBirth + 1;
		if (counterAfterBirth > 200) 
		{
			Destroy(gameObject);
		}		
		
	}
	
	void OnGUI()
	{
		
	}		
	
}

using UnityEngine;


/// <summary>
/// Cage that vanishes when the player arrives within 10 units holding the key; without the key it
/// spawns one warning per approach.
/// </summary>
public class CageControlScript : MonoBehaviour
{
	
	private GameObject localPlayer;	// local player object
	private GameObject localgameControllerObject;	// local game controller object
	private GameControllerMaster localGameControllerMaster;	// local game controller script
	
	public GameObject KeyWarningObject; 
	
	public AudioClip cageVanishSound;	// cage diffusing sound
	
	public bool IsKeyWarningGenerated;
	public bool CanKeyWarningObjectTakeBirth;
	
	private Vector3 KeyWarningObjectPosition;
	
	void Awake ()
	{
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		
		SetTheGameController();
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
		
		
		// If player is near and has key to diffuse, diffuse off
		if(((Vector3.Distance(localPlayer.transform.position, (this.transform.position))) <=10.0f) )
		{
			if(localGameControllerMaster.IsKeyCollected)
			{
				localGameControllerMaster.IsCageRemovedByKey = true;	
				
			
				// The sound uses the transform after Destroy, which works because the destroy only
				// completes at frame end.
				Destroy(this.gameObject);
				AudioSource.PlayClipAtPoint(cageVanishSound, transform.position);
			}
			else
			{
				// The flag keeps the warning sound to one play per approach.
				if(!CanKeyWarningObjectTakeBirth)
				{
					CanKeyWarningObjectTakeBirth = true;
				
					KeyWarningObjectPosition = this.transform.position; 
					AudioSource.PlayClipAtPoint(cageVanishSound, transform.position);
				}
				
			}
		}
		
		// once the player moves away, allow the warning to be generated again
		if( (((Vector3.Distance(localPlayer.transform.position, (this.transform.position))) >=16.0f))
			&& (CanKeyWarningObjectTakeBirth))
		{
			CanKeyWarningObjectTakeBirth = false;
			IsKeyWarningGenerated = false;
		}		

		
		RegenerateAndUpdateKeyWarningObject();
	}
	
		
	
	void RegenerateAndUpdateKeyWarningObject()
	{
		if((CanKeyWarningObjectTakeBirth) && (!IsKeyWarningGenerated))
		{
			// The warning instance is not tracked, so each approach adds a new one without
			// removing the old.
			Instantiate( KeyWarningObject, 
							(KeyWarningObjectPosition), Quaternion.identity );
			IsKeyWarningGenerated = true;
		}
	}
	
}

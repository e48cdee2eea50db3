/*
 * Health pickup that checks each frame whether the Player-tagged object is closer than 1 unit and,
 * if so, adds 50 health through GameControllerMaster and destroys itself.
 */
using UnityEngine;

public class HealthOrbScript : MonoBehaviour {

	private GameObject localPlayer;
	
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameController;
	
	
	void Awake()
	{
	
		localPlayer=GameObject.FindGameObjectWithTag("Player");
	
		localgameControllerObject=GameObject.FindGameObjectWithTag("GameController");
	
		if(localgameControllerObject!=null)
		{
			localGameController=localgameControllerObject.GetComponent<GameControllerMaster>();
		}
	
		if(localGameController==null)
		{
			Debug.Log("Could not find game controller");
		}
	
	}
	

	void OnTriggerTouch(Collider other)
	{
	
	}	
	
		
	// Update is called once per frame
	void Update () {
	
		if(Vector3.Distance(transform.position,localPlayer.transform.position)<1)
		{
	
			// increment health by 50
			localGameController.AddHealth(50);
		
			// Destruction takes effect at the end of the frame, so Update does not run again and
			// the health is added once.
			Destroy(gameObject);
		}
		
	
	}		
	
	
	
}

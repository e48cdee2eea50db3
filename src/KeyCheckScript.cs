/*
 * Pickup for the key: once the Player-tagged object is within 2 units, it removes itself and sets
 * IsKeyCollected on the GameControllerMaster found by tag.
 */
using UnityEngine;

public class KeyCheckScript : MonoBehaviour {
	
	private GameObject localPlayer;
	
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;
	
	void Awake()
	{
		
		localPlayer=GameObject.FindGameObjectWithTag("Player");
		
		SetTheGameController();
	}
	
	private void SetTheGameController()
	{
		localgameControllerObject=GameObject.FindGameObjectWithTag("GameController");
		
		if(localgameControllerObject!=null)
		{
			localGameControllerMaster=localgameControllerObject.GetComponent<GameControllerMaster>();
		}	
	}
	
	// Update is called once per frame
	void Update () {
		
		if(Vector3.Distance(localPlayer.transform.position, transform.position)<=2)
		{
			// Destroy takes effect at the end of the frame, so the flag is still set on the line
			// below.
			Destroy(gameObject);
			SetTheKeyVariable();
		}
		
	}	
	
	
	private void SetTheKeyVariable()
	{
		// make the key boolean true for controller bool
		localGameControllerMaster.IsKeyCollected=true;
	}	
	
	void OnGUI()
	{
		
	}	
}

/*
 * Collectible prop: when the player comes within 4 units, it sets IsPropWasFound on the game
 * controller, plays the collect sound at its position and destroys itself.
 */
using UnityEngine;

public class MilitaryTruckScript : MonoBehaviour {
	
	public AudioClip collectSound;
	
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
		
		if(Vector3.Distance(localPlayer.transform.position, transform.position)<=4)
		{
			localGameControllerMaster.IsPropWasFound=true;
			// PlayClipAtPoint plays through a temporary object of its own, so the sound keeps
			// playing after this object is destroyed on the next line.
			AudioSource.PlayClipAtPoint(collectSound, transform.position);
			Destroy(gameObject);
		}
		
	}	
	
}

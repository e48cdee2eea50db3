/*
 * Spawns one thank-you object at this group's position and plays a popup sound. This happens the
 * first time the player is within 10 units after the controller reports the key collected. Update
 * arms the spawn and GenerateThankYouObject acts on it in the same frame; the two public flags
 * make each step happen once.
 */
using UnityEngine;

public class TouristsGroupScript : MonoBehaviour {

	private GameObject localPlayer;
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;
	
	public GameObject ThankYouObject;
	
	public AudioClip thankYouPopupSound;

	public bool IsTYMsggenerated;
	public bool CanTYMsgObjectTakeBirth;
		
	private Vector3 TYMsgObjectPosition;
	//----------------------------------------------------------------------------------------
	void Awake () {
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		SetTheGameController();
	}
	//----------------------------------------------------------------------------------------
	void SetTheGameController(){
		localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");  
		if( localgameControllerObject != null ){
			localGameControllerMaster = localgameControllerObject.GetComponent<GameControllerMaster>();  
		}		
	}		
	//----------------------------------------------------------------------------------------
	void Update () {
		// The distance test is inclusive (10 units counts). The CanTYMsgObjectTakeBirth guard
		// keeps the sound from replaying every frame while the player stays near.
		if( Vector3.Distance(localPlayer.transform.position, transform.position) <= 10 && localGameControllerMaster.IsKeyCollected && !CanTYMsgObjectTakeBirth ){
			CanTYMsgObjectTakeBirth = true;
			// The spawn point is taken when the spawn is armed, not when the object is created.
			TYMsgObjectPosition = transform.position;
			AudioSource.PlayClipAtPoint(thankYouPopupSound,transform.position);
		}
		
		GenerateThankYouObject();
	}
	//----------------------------------------------------------------------------------------
	void GenerateThankYouObject(){
		if( CanTYMsgObjectTakeBirth && !IsTYMsggenerated ){
			// IsTYMsggenerated is public, so the spawn can also be suppressed or repeated by
			// setting the flags from outside.
			Instantiate(ThankYouObject, TYMsgObjectPosition, Quaternion.identity);
			IsTYMsggenerated = true;
		}
	}	
}

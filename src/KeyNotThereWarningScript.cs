/*
 * Pulsing warning marker that starts at scale 0.1, grows by 0.01 per frame and snaps back, and
 * removes itself once the player is 15 or more units away.
 */
using UnityEngine;

public class KeyNotThereWarningScript : MonoBehaviour {
	
	private GameObject localPlayer;
	
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameControllerMaster;	
	
	private int counterScaleIncr;
	
	void Awake()
	{
		
		localPlayer=GameObject.FindGameObjectWithTag("Player");
		
		SetTheGameController();
		
		transform.localScale=new Vector3( 0.1f , 0.1f , 0.1f );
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
		
		counterScaleIncr++;
		
		transform.localScale+=new Vector3( 0.01f  , 0.01f  , 0.01f  );
		// On the 45th frame the scale reaches 0.55 and is reset to 0.1 in the same frame, so it
		// shows 0.1 to 0.54 in a 45-frame cycle.
		if(counterScaleIncr>=45)
		{
			transform.localScale=new Vector3( 0.1f , 0.1f , 0.1f );
			counterScaleIncr=0;
		}
		
		if(Vector3.Distance(localPlayer.transform.position, transform.position)>=15)	
		{
			Destroy(gameObject);
			SetTheKeyWarningVariable();
		}
		
	}
	
	
	private void SetTheKeyWarningVariable()
	{
	}	
	
	void OnGUI()
	{
	
	}	
}

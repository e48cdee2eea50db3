/*
 * Rotates the missile once the player is within 8 units and the controller reports the key
 * collected. At that moment it flags the prop as found and plays shutOffSound once at the
 * missile's position. After that it tilts 0.5 degrees about z each frame.
 */
using UnityEngine;

public class MissileHoldingScript : MonoBehaviour {


	private GameObject localPlayer;
	
	private GameObject localgameControllerObject;
	
	private GameControllerMaster localGameControllerMaster;

	bool canShutOff;
	
	bool canTakeOff;
	Vector3 targetPos;
	
	int counterAfterLaunch;
	
	int counterAfterShutoff;
	
	GameObject missionFireOne;
	public AudioClip shutOffSound;
	
	Vector3 shutOffRotation = new Vector3(0f,0f,0.5f);
	
	// Use this for initialization
	void Awake () {
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		
		SetTheGameController();
		targetPos = new Vector3(-100f,300f,-100f);
		canTakeOff = false;
	}
	
	private void SetTheGameController()
	{
		localgameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		if(localgameControllerObject != null)
		{
			localGameControllerMaster = localgameControllerObject.GetComponent<GameControllerMaster>();
		}
	}
	
	// Update is called once per frame
	void Update () {
		if((Vector3.Distance(localPlayer.transform.position, transform.position) <= 8f) && (localGameControllerMaster.IsKeyCollected) && (!canShutOff))
		{
			canShutOff = true;
			counterAfterShutoff = 0;
			
			localGameControllerMaster.IsPropWasFound = true;
			AudioSource.PlayClipAtPoint(shutOffSound,transform.position);
		}

		ShutOff();
	}
	
	void ShutOff()
	{
		if(canShutOff)
		{
			// The counter keeps rising after the tilt ends, but only frames 1 to 149 rotate, for a
			// total of 74.5 degrees.
			counterAfterShutoff++;
			if(counterAfterShutoff<150)
			{
				transform.Rotate(shutOffRotation);
			}
		}
	}	
}

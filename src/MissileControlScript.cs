/*
 * Drives one missile through two frame-counted sequences, checked in each Update. When the player
 * comes within 8 units while the controller reports the key collected, the missile flags the prop
 * as found and tilts 0.5 degrees about z per frame. When the controller reports the time limit
 * expired, it spawns missionFire and moves toward a fixed point at 6 units per second, carrying
 * the fire with it. On the 201st frame of that flight it destroys itself and the fire.
 */
using UnityEngine;

public class MissileControlScript : MonoBehaviour {


	private GameObject localPlayer;
	
	private GameObject localgameControllerObject;
	
	private GameControllerMaster localGameControllerMaster;

	bool canShutOff;

	bool canTakeOff;
	Vector3 targetPos;

	int counterAfterLaunch;
	
	int counterAfterShutoff;

	public GameObject missionFire;

	GameObject missionFireOne;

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
		// Each flag latches, so each sequence starts once. Awake must have found both the player
		// and the controller, or these reads fail.
		if((Vector3.Distance(localPlayer.transform.position, transform.position) <= 8f) && (localGameControllerMaster.IsKeyCollected) && (!canShutOff))
		{
			canShutOff = true;
			counterAfterShutoff = 0;
			
			localGameControllerMaster.IsPropWasFound = true;
		}

		if((localGameControllerMaster.IsTimeLimitExpired) && (!canTakeOff))
		{
			canTakeOff = true;
			counterAfterLaunch = 0;
			
			missionFireOne = (GameObject) Instantiate(missionFire,transform.position,Quaternion.identity);
		}
		TakeOff();
		ShutOff();
	}
	
	void ShutOff()
	{
		if(canShutOff)
		{
			counterAfterShutoff++;
			// The counter reaches 1 on the first pass, so 149 frames rotate, a total tilt of 74.5
			// degrees.
			if(counterAfterShutoff<150)
			{
				transform.Rotate(shutOffRotation);
			}
		}
	}

	void TakeOff()
	{
		if(canTakeOff)
		{
			transform.position = Vector3.MoveTowards(transform.position,targetPos,6f*Time.deltaTime);
			counterAfterLaunch++;
			missionFireOne.transform.position = transform.position;
			if(counterAfterLaunch>200)
			{
				Destroy(this.gameObject);
				Destroy(missionFireOne);
			}
		}

	}

}

using UnityEngine;

/// <summary>
/// Locker. Within 5 units, and only after the key flag is set, it marks the prop as found and
/// removes itself.
/// </summary>
public class LockerControlScript : MonoBehaviour {
	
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
		
		if(Vector3.Distance(localPlayer.transform.position, transform.position)<=5 && localGameControllerMaster.IsKeyCollected==true)
		{
			// Destroy is deferred to the end of the frame, so SetThePropFoundVariable still runs.
			Destroy(gameObject);
			SetThePropFoundVariable();
		}
		
	}	
	
	
	private void SetThePropFoundVariable()
	{
		// mark the prop as found for controller bool
		localGameControllerMaster.IsPropWasFound=true;
	}	
	
	void OnGUI()
	{
		
	}	
}

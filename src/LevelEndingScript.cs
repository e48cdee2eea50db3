/*
 * Looks up the GameControllerMaster on the GameController-tagged object in Awake and logs a
 * message if either the object or the component is missing; Start and Update do nothing.
 */
using UnityEngine;

public class LevelEndingScript : MonoBehaviour {
	
	private GameObject localgameControllerObject;
	private GameControllerMaster localGameController;
	
	// Use this for initialization
	void Start () {
	
	}	

	
	void Awake()
	{
	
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
	
	// Update is called once per frame
	void Update () {
	
	}
	
	
}

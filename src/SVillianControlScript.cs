/*
 * Acts as a hidden one-shot spawner. While the game controller reports the game as unpaused, it
 * counts frames, and every birthCounterMax frames it counts the objects tagged AnimMaleZombie. If
 * fewer than 10 exist, it spawns animVillian with a walk speed whose range depends on the level
 * number saved in PlayerPrefs, then destroys itself. Otherwise it resets its counter and waits
 * another period.
 */
using UnityEngine;

public class SVillianControlScript : MonoBehaviour {

	public GameObject animVillian;
	private GameObject localPlayer, localGameController;
	public Vector3 pivotKeyPoint;
	private int birthCounter, birthCounterMax, NoOfActiveVillians, currentLevelNumber;
	private GameControllerMaster localGameControllerMaster;
	private float localWalkSpeed;

	void Awake () 
	{
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		// The integer overload of Random.Range excludes the maximum, so the spawn period is 50 to
		// 299 frames.
		birthCounterMax = Random.Range (50, 300);
		NoOfActiveVillians = 0;
		currentLevelNumber=PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr);

		//Disable the spawner mesh
		this.gameObject.GetComponent<MeshRenderer> ().enabled = false;

		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster> ();
	}

	void Update () 
	{

		if (!localGameControllerMaster.IsGamePaused)
		{
			birthCounter++;
			
			// The counter is raised before this test, so the first check comes after
			// birthCounterMax frames, not on the first frame.
			if (birthCounter % birthCounterMax == 0)
			{
				FindOutTheActiveAnimVillians ();
				
				if (NoOfActiveVillians < 10)
				{
					if (currentLevelNumber < 5)
					{
						// Integer Random.Range(2, 3) always gives 2, so the speed is 2 plus 0.02
						// times an integer. Here 20 to 29 gives 2.40 to 2.58, and later levels
						// raise the upper bound.
						localWalkSpeed = Random.Range (2, 3) + (0.02f * Random.Range (20, 30));
					}
					else if (currentLevelNumber < 12)
					{
						localWalkSpeed = Random.Range (2, 3) + (0.02f * Random.Range (20, 40));
					}
					else if (currentLevelNumber < 18)
					{
						localWalkSpeed = Random.Range (2, 3) + (0.02f * Random.Range (30, 50));
					}
					else
					{
						localWalkSpeed = Random.Range (2, 3) + (0.02f * Random.Range (30, 60));
					}
					
					GameObject localVill = (GameObject)Instantiate(animVillian,this.transform.position,this.transform.rotation);
					
					localVill.GetComponent<VilControllerScript>().WalkSpeed=localWalkSpeed;
					
					// The spawner removes itself after one spawn, so each spawner object yields at
					// most one villain.
					Destroy (gameObject);
				
				}
				else
				{
					//Reset the counter
					birthCounter=0;
				}
			}
		}
	}

	void FindOutTheActiveAnimVillians()
	{
		NoOfActiveVillians = 0;
		
		GameObject[] localAnimarr=GameObject.FindGameObjectsWithTag ("AnimMaleZombie");
		
		foreach (GameObject localAnimGO in localAnimarr)
		{
			if(localAnimGO!=null)
			{
				NoOfActiveVillians++;
			}
		}
	}

	void OnGUI()
	{
	}
}

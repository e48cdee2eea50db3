/*
 * Spawns every static villain of a special level in a single frame once the level data is loaded.
 * It then spawns one fat villain after the game controller reports all static villains killed.
 * Each Update step is guarded by its own flag, so each spawn happens once.
 */
using UnityEngine;
using System.Collections.Generic;

public class VillianBossScriptMasterSpl : MonoBehaviour {

	public GameObject staticVillian;
	public GameObject staticFatVillian;
	public GameObject staticFatVillianOne;
	public List<GameObject> myStaticVillians = new List<GameObject>();
	
	private bool IsStaticVilliansGenerated;
	private bool IsStaticFatVillianGenerated;
	private GameObject localXmlBoss;
	private XmlBossScript localXmlBossCript;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private int TotalNumberOfStaticVillians;
	
	void Awake()
	{
		localXmlBoss = GameObject.FindGameObjectWithTag("XMLBossy");
		localXmlBossCript = localXmlBoss.GetComponent<XmlBossScript>();
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

		IsStaticVilliansGenerated = false;
		IsStaticFatVillianGenerated = false;
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		if(!IsStaticVilliansGenerated)
		{
			if(localXmlBossCript.IsLevelDataBeenLoaded)
			{
				TotalNumberOfStaticVillians = localXmlBossCript.NoOfEnemiesPresent; 
				GenerateStaticVillians();
				IsStaticVilliansGenerated = true;
			}
		}
		if(!IsStaticFatVillianGenerated)
		{
			if(localXmlBossCript.IsLevelDataBeenLoaded)
			{
				if(localGameControllerMaster.IsAllStaticVilliansKilled)
				{
					GenerateStaticFatVillian();
					IsStaticFatVillianGenerated = true;
				}
			}
		}
	}
	
	/// <summary>
	/// Picks one of three bands with x in -70..69: a middle band with z -15..14, a band with z
	/// 52..61, and a third built from bounds -52 and -62.
	/// </summary>
	private Vector3 GetARandomPosition()
	{
		Vector3 randomPosition;
		int randomChoice = Random.Range(0,3);
		if(randomChoice == 0)
		{
			randomPosition = new Vector3(Random.Range(-70,70),0,Random.Range(-15,15));
		}
		else if(randomChoice == 1)
		{
			randomPosition = new Vector3(Random.Range(-70,70),0,Random.Range(52,62));
		}
		else
		{
			randomPosition = new Vector3(Random.Range(-70,70),0,Random.Range(-52,-62));
		}
		return randomPosition;
	}
	
	private Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
	{
		Vector2 startingPoint = new Vector2(centerPoint.x, centerPoint.z);
		Vector2 randomPoint = Random.insideUnitCircle * distance+startingPoint;
		return new Vector3(randomPoint.x, 0, randomPoint.y);
	}
	
	private void GenerateStaticVillians()
	{
		Vector3 randomPosition;
		// Each villain is placed up to 3 units from its band point, and the unjittered point
		// becomes its pivot; for a pivot of (20, 0, 55), the spawn lands inside the radius-3 disc
		// around it.
		for(int counter = 0; counter < TotalNumberOfStaticVillians; counter++)
		{
			randomPosition = GetARandomPosition();
			GameObject tmpCS = (GameObject)Instantiate(staticVillian,
			                                           GetAVecInCircularDistance(randomPosition,3f),
				Quaternion.identity);
			if(tmpCS != null)
			{
				tmpCS.GetComponent<SControlScriptSpl>().pivotKeyPoint = randomPosition;
			}
			myStaticVillians.Add(tmpCS);
			
		}
	}
	
	private void GenerateStaticFatVillian()
	{
		Vector3 tmpPivot = GetARandomPosition();
		staticFatVillianOne = (GameObject)Instantiate(staticFatVillian,
			GetAVecInCircularDistance(tmpPivot, 3f),
			Quaternion.identity);
		// The pivot goes to SVillianControlScriptBoss, the same component type that the active
		// boss script fills when it swaps back to its static form.
		if(staticFatVillianOne != null)
		{
			staticFatVillianOne.GetComponent<SVillianControlScriptBoss>().pivotKeyPoint = tmpPivot;
		}
	}

	private void OnGUI()
	{
	}
}

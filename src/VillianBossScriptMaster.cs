/*
 * Spawns the level's static villains around the map once the game controller reports that its
 * first data is loaded. Update rereads the controller's villain total every frame and records the
 * first total it sees, so a total that grows later yields more spawns. Spawn spots come from
 * PositionAccordingToLevel, which maps the level number saved in PlayerPrefs to one of several
 * rectangular areas. Each villain keeps its spawn spot as its pivot and is kept in
 * myStaticVillians.
 */
using UnityEngine;
using System.Collections.Generic;

public class VillianBossScriptMaster : MonoBehaviour {

	public GameObject staticVillian;
	public List<GameObject> myStaticVillians = new List<GameObject>();
	
	private bool IsStaticVilliansGenerated;
	private bool IsStaticFatVillianGenerated;
	private GameObject localXmlBoss;
	private XmlBossScript localXmlBossCript;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;
	private int TotalNumberOfStaticVillians;
	private int NoOfStaticVilliansGenerated;
	private bool IsVilliansAreInSecondBatch;
	private int InitialNumberOfVillians;
	private bool IsInitialNumberOfVilliansNotedDown;
	private int localCurrentLevel;
	private int randomMaleFemaleChoice;
	private Vector3 randomPosition;
	
	void Awake()
	{
		localXmlBoss = GameObject.FindGameObjectWithTag("XMLBossy");
		localXmlBossCript = localXmlBoss.GetComponent<XmlBossScript>();
		localGameController = GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
		// PlayerPrefs.GetInt returns 0 when the key is missing, and level 0 then goes to the
		// even-level branch of PositionAccordingToLevel.
		localCurrentLevel = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);

		IsStaticVilliansGenerated = false;
		IsStaticFatVillianGenerated = false;
		NoOfStaticVilliansGenerated = 0;
		IsVilliansAreInSecondBatch = false;
		IsInitialNumberOfVilliansNotedDown = false;
	}
	// Use this for initialization
	void Start () 
	{
		
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The check is repeated every frame, so spawning continues for as long as the loaded flag
		// stays set.
		if(localGameControllerMaster.IsFirstInfoGotLoaded)
		{
			TotalNumberOfStaticVillians = localGameControllerMaster.TotalNumberOfVillians; 
			GenerateStaticVillians();
			if(!IsInitialNumberOfVilliansNotedDown)
			{
				InitialNumberOfVillians = TotalNumberOfStaticVillians; 
				IsInitialNumberOfVilliansNotedDown = true;
			}
			IsStaticVilliansGenerated = true;
		}
	}
		
	/// <summary>
	/// Picks one of four quadrants with Random.Range(0, 4), which gives 0 to 3. For choice 1 with
	/// limits 40 and 60, x and z both fall in 40..59, because the integer overload excludes the
	/// maximum.
	/// </summary>
	private Vector3 GetARandomPosition(int lowerLimit, int higherLimit)
	{
		Vector3 randomPosition;
		int randomChoice = Random.Range(0,4);
		if(randomChoice == 0)
		{
			randomPosition = new Vector3(Random.Range(-higherLimit,-lowerLimit),0,Random.Range(-lowerLimit,-higherLimit));
		}
		else if(randomChoice == 1)
		{
			randomPosition = new Vector3(Random.Range(lowerLimit,higherLimit),0,Random.Range(lowerLimit,higherLimit));
		}
		else if(randomChoice == 2)
		{
			randomPosition = new Vector3(Random.Range(-higherLimit,-lowerLimit),0,Random.Range(lowerLimit,higherLimit));
		}
		else
		{
			randomPosition = new Vector3(Random.Range(lowerLimit,higherLimit),0,Random.Range(-higherLimit,-lowerLimit));
		}
		return randomPosition;
	}
		
	/// <summary>
	/// Returns a random point within distance of the centre on the x-z plane, at y = 0.
	/// </summary>
	private Vector3 GetAVecInCircularDistance(Vector3 centerPoint, float distance)
	{
		Vector2 startingPoint = new Vector2(centerPoint.x, centerPoint.z);
		Vector2 randomPoint = Random.insideUnitCircle * distance+startingPoint;
		return new Vector3(randomPoint.x, 0, randomPoint.y);
	}
	
	private void GenerateStaticVillians()
	{
		// Spawns at most one villain per call, so a total of 6 takes six frames to fill.
		if(NoOfStaticVilliansGenerated < TotalNumberOfStaticVillians)
		{
			if(NoOfStaticVilliansGenerated >= InitialNumberOfVillians)
			{
				IsVilliansAreInSecondBatch = true;
			}

			randomMaleFemaleChoice = Random.Range(0,2);
			randomMaleFemaleChoice = 0;
			if(!IsVilliansAreInSecondBatch)
			{
				randomPosition = PositionAccordingToLevel();
			}
			else
			{
				randomPosition = PositionAccordingToLevel();
			}
			
			if(randomMaleFemaleChoice == 0)
			{
				GameObject tmpCS = (GameObject)Instantiate(staticVillian,randomPosition,Quaternion.identity);
				if(tmpCS != null)
				{
					tmpCS.GetComponent<SVillianControlScript>().pivotKeyPoint = randomPosition;
				}
				NoOfStaticVilliansGenerated++;
				myStaticVillians.Add(tmpCS);
			}
			else
			{
				GameObject tmpCS = (GameObject)Instantiate(staticVillian,randomPosition,Quaternion.identity);
				if(tmpCS != null)
				{
					tmpCS.GetComponent<SVillianControlScript>().pivotKeyPoint = randomPosition;
				}
				NoOfStaticVilliansGenerated++;
				myStaticVillians.Add(tmpCS);
			}
		}
	}
	
	private Vector3 PositionAccordingToLevel()
	{
		Vector3 TmpPosition;
		// Drawn before the switch so that levels choosing among areas 2, 5 and 6 get each about a
		// third of the time; Random.Range(0, 3) yields 0, 1 or 2.
		int TmpEnvironmentNumber = Random.Range(0,3);
		switch(localCurrentLevel)
		{
			case 1:
			case 2:
			case 5:
			case 7:
			case 9:
				TmpPosition = PositionAccordingToEnvi(1);
				break;
			case 3:
			case 4:
			case 6:
			case 8:
			case 10:
				if(TmpEnvironmentNumber == 0)
				{
					TmpPosition = PositionAccordingToEnvi(2);
				}
				else if(TmpEnvironmentNumber == 1)
				{
					TmpPosition = PositionAccordingToEnvi(5);
				}
				else
				{
					TmpPosition = PositionAccordingToEnvi(6);
				}
				break;
			// Levels above 10 alternate. Even ones such as 12 use the three-way pick, so a draw of
			// 1 puts the villain in area 5, while odd ones such as 11 use area 1. For even levels
			// the area-1 position computed first is replaced by the pick.
			default:
				if(localCurrentLevel%2 == 0)
				{
					TmpPosition = PositionAccordingToEnvi(1);
					if(TmpEnvironmentNumber == 0)
					{
						TmpPosition = PositionAccordingToEnvi(2);
					}
					else if(TmpEnvironmentNumber == 1)
					{
						TmpPosition = PositionAccordingToEnvi(5);
					}
					else
					{
						TmpPosition = PositionAccordingToEnvi(6);
					}
				}
				else
				{
					TmpPosition = PositionAccordingToEnvi(1);
				}
				break;
		}
		return TmpPosition;
	}
	
	/// <summary>
	/// Maps an area number to x and z bounds and returns a random float point inside them at y = 0.
	/// Areas 3 and 4 and any unknown number share area 2's box of x -10..10 and z 30..40, while
	/// areas 5 and 6 mirror each other at x -50..-30 and 30..50 with z 20..30.
	/// </summary>
	private Vector3 PositionAccordingToEnvi(int EnviNumber)
	{
		float XStartNum, XEndNum, ZStartNum,ZEndNum;
		Vector3 tmpPos;
		switch(EnviNumber)
		{
			case 1:
				XStartNum = -30f;
				XEndNum = 30f;
				ZStartNum = -20f;
				ZEndNum = -40f;
				break;
			case 2:
				XStartNum = -10f;
				XEndNum = 10f;
				ZStartNum = 30f;
				ZEndNum = 40f;
				break;
			case 3:
				XStartNum = -10f;
				XEndNum = 10f;
				ZStartNum = 30f;
				ZEndNum = 40f;
				break;
			case 4:
				XStartNum = -10f;
				XEndNum = 10f;
				ZStartNum = 30f;
				ZEndNum = 40f;
				break;
			case 5:
				XStartNum = -50f;
				XEndNum = -30f;
				ZStartNum = 20f;
				ZEndNum = 30f;
				break;
			case 6:
				XStartNum = 30f;
				XEndNum = 50f;
				ZStartNum = 20f;
				ZEndNum = 30f;
				break;
			default:
				XStartNum = -10f;
				XEndNum = 10f;
				ZStartNum = 30f;
				ZEndNum = 40f;
				break;
		}
		tmpPos = new Vector3(UnityEngine.Random.Range(XStartNum,XEndNum),0f,UnityEngine.Random.Range(ZStartNum,ZEndNum));
		return tmpPos;
	}
	
	/// <summary>
	/// Spawns the whole total in one loop, using quadrant positions 40 to 60 units out, and leaves
	/// NoOfStaticVilliansGenerated unchanged.
	/// </summary>
	private void GenerateStaticVilliansOld()
	{
		Vector3 randomPosition;
		for(int counter = 0; counter < TotalNumberOfStaticVillians; counter++)
		{
			randomMaleFemaleChoice = Random.Range(0,2);
			randomPosition = GetARandomPosition(40,60);
			if(randomMaleFemaleChoice == 0)
			{
				GameObject tmpCS = (GameObject)Instantiate(staticVillian,randomPosition,Quaternion.identity);
				if(tmpCS != null)
				{
					tmpCS.GetComponent<SVillianControlScript>().pivotKeyPoint = randomPosition;
				}
				myStaticVillians.Add(tmpCS);
			}
			else
			{
				GameObject tmpCS = (GameObject)Instantiate(staticVillian,randomPosition,Quaternion.identity);
				if(tmpCS != null)
				{
					tmpCS.GetComponent<SVillianControlScript>().pivotKeyPoint = randomPosition;
				}
				myStaticVillians.Add(tmpCS);
			}
		}
	}
	
	private void OnGUI()
	{
	}
}

/*
 * Spawns bombs one at a time at random spots near this object while the game is not paused, with
 * the spawn gap set by the stored level.
 */
using System.Collections.Generic;
using UnityEngine;

public class ExtBomb1Master : MonoBehaviour 
{
	public GameObject extBomb1Sample;

	private GameObject oneExtBomb1;

	private int NoOfExtBomb1s;
	private int NoOfExtBomb1Generated;
	private int counterForExtBombBirth;
	private int currentLevelNumber,birthGapNumber;
	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;

	private Vector3 bombPosition1;

	void Awake()
	{
		// Random.Range with ints excludes its upper end, so the cap is 100 to 199.
		NoOfExtBomb1s=Random.Range(100,200);
		NoOfExtBomb1Generated=0;
		counterForExtBombBirth=0;
		currentLevelNumber=PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
		localGameController=GameObject.FindGameObjectWithTag("GameController");
		localGameControllerMaster=localGameController.GetComponent<GameControllerMaster>();
		// Frames between spawn attempts: levels below 4 wait 701, levels 4 to 9 wait 501, and 10
		// and up wait 301.
		if(currentLevelNumber<4)
			{
				birthGapNumber=701;
			}	
		else
			{if(currentLevelNumber<10)
				{
					birthGapNumber=501;
				}
			 else
				{
					birthGapNumber=301;
				}
			}	
	}

	// Update is called once per frame
	void Update () 
	{
		if(!localGameControllerMaster.IsGamePaused)
		{
			counterForExtBombBirth++;
			if(counterForExtBombBirth%birthGapNumber==0)
			{
				// A Unity object destroyed elsewhere compares equal to null, so a new bomb appears
				// only once the previous one is gone.
				if(NoOfExtBomb1Generated<NoOfExtBomb1s && oneExtBomb1==null)
				{
					bombPosition1=GetAVecInCircularDistance(transform.position,30f);
					
					ModifyPositionAccordingToCvls();
				
					oneExtBomb1=Instantiate(extBomb1Sample,bombPosition1,Quaternion.identity) as GameObject;
				}
			}	
		}
	}

	private void ModifyPositionAccordingToCvls()
	{
			List<GameObject> localCVLArray=new List<GameObject>();
			localCVLArray.Clear();
			foreach(GameObject oneCVL in GameObject.FindGameObjectsWithTag("AnimCivilian"))
			{
				if(oneCVL!=null)
				{
					localCVLArray.Add(oneCVL);
				}
			}
			if(localCVLArray.Count>0)
			{
					// Each civilian within 2 units pushes the bomb 5 or 6 units along x; civilians
					// checked earlier are not checked again after a push.
					for(int i=0;i<localCVLArray.Count;i++)
					{
						if(Vector3.Distance(localCVLArray[i].transform.position,bombPosition1)<=2f)
						{
							bombPosition1=bombPosition1+new Vector3(Random.Range(5,7),0f,0f);
						}

					}
			}
	
	}

	private Vector3 GetAVecInCircularDistance(Vector3 centerPoint,float distance)
    {
        Vector2 center=new Vector2(centerPoint.x,centerPoint.z);// your x and z values.
        // Picks a random point within distance of the centre on the XZ plane and places it at
        // height 1.
        Vector2 locationVec2 = (Random.insideUnitCircle*distance) + center;
        return new Vector3(locationVec2.x,1f,locationVec2.y);// your values mapped to new position (x and z).
    }

}

/*
 * Spawns one pickup just above this object when it wakes, choosing the prefab by the build index
 * of the loaded scene. Scenes 9, 10, 12 and 13 each get their own item, and every other index,
 * including those below 8 and above 17, gets the key prefab.
 */
using UnityEngine;

public class VilDropControlScript : MonoBehaviour {

	public GameObject keyObject;
	public GameObject fileObject;
	public GameObject missileRemoteObject;
	public GameObject ExplosiveRemoteObject;
	public GameObject VirusObject;
	/// <summary>
	/// Lifts each drop half a unit above this object's pivot, so a drop for an object at (4, 0, 7)
	/// appears at (4, 0.5, 7).
	/// </summary>
	private Vector3 keyHeighOffset = new Vector3(0,.5f,0);
	private int localLoadedLevelNumber;
	
	private void Awake () 
	{
		// Application.loadedLevel is the build-settings index of the current scene; it is read
		// once here, so the drop matches the scene loaded when this object woke.
		localLoadedLevelNumber = Application.loadedLevel;
		
		if (localLoadedLevelNumber == 8)
		{
			//Level 8
			Instantiate(keyObject, transform.position+keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 9)
		{
			//Level 9
			Instantiate(fileObject, transform.position+keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 10)
		{
			//Level 10
			Instantiate(missileRemoteObject, transform.position+keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 11)
		{
			//Level 11
			Instantiate(keyObject, transform.position+keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 12)
		{
			//Level 12
			Instantiate(ExplosiveRemoteObject, transform.position+keyHeighOffset,Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 13)
		{
			//Level 13
			Instantiate(VirusObject,transform.position + keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 14)
		{
			//Level 14
			Instantiate(keyObject,transform.position + keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 15)
		{
			//Level 15
			Instantiate(keyObject,transform.position + keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 16)
		{
			//Level 16
			Instantiate(keyObject,transform.position + keyHeighOffset, Quaternion.identity);
		}
		else if (localLoadedLevelNumber == 17)
		{
			//Level 17
			Instantiate(keyObject,transform.position + keyHeighOffset, Quaternion.identity);
		}
		else
		{
			// Any index not listed above falls back to the key.
			Instantiate(keyObject, transform.position+keyHeighOffset, Quaternion.identity);
		}
	}
}

/*
 * Waits until the tagged Player comes within 37 units, then replaces itself with an animVillian
 * instance and passes its pivotKeyPoint to that instance.
 */
using UnityEngine;

public class SControlScriptSpl : MonoBehaviour {

	public GameObject animVillian;
	private GameObject localPlayer;
	public Vector3 pivotKeyPoint;
	private int AwakeCounter, AwakeMaxLimit;

	void Awake ()
	{
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		AwakeCounter = 0; 
		AwakeMaxLimit = Random.Range (500, 1000);
	}
	
	void Update () 
	{
		if (Vector3.Distance (localPlayer.transform.position, this.transform.position) < 37) 
		{
			GameObject localVill = (GameObject)Instantiate(animVillian,this.transform.position,this.transform.rotation);
			// The spawned prefab needs a VilControlScriptSpl component; without one, GetComponent
			// returns null and this assignment throws.
			localVill.GetComponent<VilControlScriptSpl>().pivotKeyPoint=pivotKeyPoint;
			Destroy (gameObject);
		}
	}

	void OnGUI()
	{
	}
}

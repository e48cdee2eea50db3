/*
 * When the tagged Player comes within 30 units, replaces itself with an animFatVillian instance
 * and hands that instance's VillControlScriptBoss this object's pivotKeyPoint.
 */
using UnityEngine;

public class SVillianControlScriptBoss : MonoBehaviour {

	public GameObject animFatVillian;
	private GameObject localPlayer;
	public Vector3 pivotKeyPoint;


	void Awake ()
	{
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
	}
	
	void Update ()
	{
		if (Vector3.Distance (localPlayer.transform.position, this.transform.position) < 30) 
		{
			GameObject localVill = (GameObject)Instantiate(animFatVillian,this.transform.position,this.transform.rotation);
			localVill.GetComponent<VillControlScriptBoss>().pivotKeyPoint=pivotKeyPoint;
			Destroy (gameObject);
		}
	}

	void OnGUI()
	{
		
	}
}

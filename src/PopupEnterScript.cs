/*
 * Pulses this object's scale and destroys it once the tagged Player is 30 or more units away.
 */
using UnityEngine;

public class PopupEnterScript : MonoBehaviour {

	private GameObject localPlayer;
	private int counterScaleIncr;

	// Use this for initialization
	void Awake () {
		localPlayer = GameObject.FindGameObjectWithTag ("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
		counterScaleIncr++;

		transform.localScale+=new Vector3(0.1f,0.1f,0.1f); 

		// Adding 0.1 a frame and snapping to 1 on the 20th frame makes the scale cycle run from 1
		// up to 2.9.
		if(counterScaleIncr>=20)
		{
			transform.localScale=new Vector3(1,1,1);
			counterScaleIncr=0;
		}

		if(Vector3.Distance (localPlayer.transform.position,transform.position)>=30)
		Destroy(gameObject);
	}
}

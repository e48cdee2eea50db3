using UnityEngine;

public class Bloody1Script : MonoBehaviour {

	private int birthCounter;

	void Awake ()
	{
		birthCounter = 0;
	}
	
	// Update is called once per frame
	void Update ()
	{
		birthCounter ++;

		// Destroyed on the 51st frame. Unlike the pool, this ignores pausing.
		if(birthCounter % 51 == 0){
			Destroy(gameObject);
		}
	}
}

using UnityEngine;

/// <summary>
/// Blood effect that removes itself after 201 frames. Its lifetime follows the frame rate: about
/// 3.4 s at 60 fps.
/// </summary>
public class HeroBloodScript : MonoBehaviour {
	
	private int birthToDeathCounter;
	
	// Use this for initialization
	void Awake () {
		birthToDeathCounter=0;		
	}	

	
	// Update is called once per frame
	void Update () {
	
		birthToDeathCounter++;
		if(birthToDeathCounter>200)
		{
			Destroy(gameObject);
		}		
	
	}
}

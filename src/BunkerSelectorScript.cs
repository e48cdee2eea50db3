using UnityEngine;


/// <summary>
/// Pulsing marker that widens on x and z by 0.1 per frame, then snaps back to 2 x 0.5 x 2 every 40
/// frames.
/// </summary>
public class BunkerSelectorScript : MonoBehaviour
{
	
	private int counterScaleIncr;	// counter for increse of scale
	
	
	void Awake ()
	{
		
	}
	
	// Update is called once per frame
	void Update ()
	{
		
		counterScaleIncr++;
		transform.localScale += new Vector3(0.1f,0,0.1f);
		
		if(counterScaleIncr>=40)
		{
			transform.localScale = new Vector3 (2.0f, 0.5f, 2.0f);
			counterScaleIncr = 0;
		}
	}
}

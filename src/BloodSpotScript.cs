/*
 * Removes its game object on the 301st Update after Awake, since lifeCounter % 301 first reaches 0
 * there.
 */
using UnityEngine;

public class BloodSpotScript : MonoBehaviour 
{
	private int lifeCounter;

	void Awake()
	{
		lifeCounter = 0;
	}

	void Update()
	{
		lifeCounter++;

		if ( lifeCounter % 301 == 0)
		{
			Destroy(gameObject);
		}
	}
}

/*
 * Keeps this object 8 units above the Player-tagged object by repositioning it every frame.
 */
using UnityEngine;

public class HeroLightScirpt : MonoBehaviour {

	private GameObject localPlayer;
	
	private Vector3 lightPositionOffset=new Vector3(0, 8, 0);
	
	void Awake()
	{
	
		localPlayer=GameObject.FindGameObjectWithTag("Player");
	
	}
	
	// Update is called once per frame
	void Update () {
	 
		transform.position=localPlayer.transform.position+lightPositionOffset;
	
	
	}
}

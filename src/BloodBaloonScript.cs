/*
 * Spawns a short-lived blood balloon that plays a birth sound on creation. Each frame it bursts
 * into a blood pool when its blasted flag is true, or it vanishes by itself after 1001 unpaused
 * frames. Volume comes from the stored SFX level, and pausing is read from the tagged game
 * controller.
 */
using System;
using UnityEngine;

public class BloodBaloonScript : MonoBehaviour {

	public GameObject minBloodPool;
	
	public AudioClip birthSound;
	
	public AudioClip blastSound;

	public AudioClip vanishSound;

	/// <summary>
	/// Checked every frame in Update, even while the game is paused, so a burst still happens
	/// during a pause.
	/// </summary>
	public bool IsBloodBaloonBlasted;

	private int NoOfBloodBaloons;
	private int NoOfBloodBaloonsThatGenerated;
	private GUIStyle customStyle1;

	private float sfxValue;
	private int birthCounter;

	GameObject localGameController ;
	GameControllerMaster localGameControllerMaster;
	
	void Awake ()
	{
		IsBloodBaloonBlasted = false;
		NoOfBloodBaloons = UnityEngine.Random.Range (3, 8);
		NoOfBloodBaloonsThatGenerated = 0;
		birthCounter = 0;
		customStyle1 = new GUIStyle();
		customStyle1.fontSize = 40;
		customStyle1.normal.textColor = Color.white;
		
		// The stored level is an integer percentage, so 50 becomes a volume of 0.5.
		sfxValue = (float)PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100;
		
		// Requires an object tagged GameController that has a GameControllerMaster, or the next
		// line throws in Awake.
		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster> ();
		
		AudioSource.PlayClipAtPoint (birthSound, transform.position, sfxValue);
	}
	
	private Vector3 GetAVecInCircularDistance (Vector3 centerPoint, float distance)
	{
		Vector2 centerVec = new Vector2 (centerPoint.x, centerPoint.z);

		Vector2 returnVec2 = UnityEngine.Random.insideUnitCircle * distance + centerVec;

		return new Vector3 (returnVec2.x, 3, returnVec2.y);
	}
	
	void Update ()
	{
		if (IsBloodBaloonBlasted) {
			// The pool spawns at this balloon's position before the balloon is removed.
			Instantiate (minBloodPool, transform.position , Quaternion.identity);

			AudioSource.PlayClipAtPoint (blastSound, transform.position, sfxValue/3); //reducing the sound affect 3 times for appropriate game play
			Destroy (gameObject);	
		} 
		
		//Game Pausing

		if(localGameControllerMaster.IsGamePaused == false){
			// Counts only unpaused frames, so the balloon vanishes on the 1001st unpaused frame
			// after Awake, since 1001 % 1001 is 0.
			birthCounter ++;
			
			if(birthCounter % 1001 == 0)
			{
				AudioSource.PlayClipAtPoint (vanishSound, transform.position, sfxValue/3); //reducing the sound affect 3 times for appropriate game play
				Destroy(gameObject);
			}
		}
	}
	
	void OnGUI ()
	{
	}

}

/*
 * Runs a burning blood pool that spawns an explosion effect at its base when created. While
 * unpaused, it plays a fire sound every 101 frames and marks any living villain within reach as
 * burned. After 1001 unpaused frames it plays a vanish sound and removes both itself and the
 * explosion. All timing stops while the game controller reports a pause.
 */
using UnityEngine;
using System.Collections.Generic;

public class BloodPoolScript : MonoBehaviour
{
	public GameObject explosionAtBase;
	
	public AudioClip birthSound;
	
	public AudioClip vanishSound;

	public AudioClip fireSound;
	
	/// <summary>
	/// Kept so the explosion can be destroyed together with the pool.
	/// </summary>
	private GameObject oneExplosionAtBase;
	
	private float sfxValue;
	private bool IsVanishSoundPlayed;

	private int counterForVanish = 0;
	private int counterForFire = 0;

	GameObject localGameController ;
	GameControllerMaster localGameControllerMaster;

	private List<GameObject> lstMyLocalVillians = new List<GameObject> ();
	private int DamageNumber ;
	private Vector3 villianMidPointOffset;

	void Awake ()
	{
		IsVanishSoundPlayed = false;
		
		oneExplosionAtBase = (GameObject)Instantiate (explosionAtBase, transform.position, Quaternion.identity);
		
		sfxValue = (float)PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)/100;

		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster> ();

		// Each villain's position is raised by 3 units before measuring, so reach is checked
		// against a point above the villain's origin.
		villianMidPointOffset = new Vector3 (0f, 3f, 0f);

	}
	
	void Update ()
	{

		if(localGameControllerMaster.IsGamePaused == false){

			counterForVanish++;
			
			if(counterForVanish % 1001 == 0)
			{
				if(IsVanishSoundPlayed == false){
					AudioSource.PlayClipAtPoint (vanishSound, transform.position, sfxValue/3); //reducing the sound affect 3 times for appropriate game play
					IsVanishSoundPlayed = true;
					
				}
				
				Destroy(gameObject);
				Destroy(oneExplosionAtBase);
			}

			// Fires on frames 101, 202 and so on, so nine fire sounds (the last at 909) play
			// before the pool vanishes at 1001.
			counterForFire ++;
			if(counterForFire % 101 == 0)
			{
				AudioSource.PlayClipAtPoint (fireSound, transform.position	, sfxValue/3); //reducing the sound affect 3 times for appropriate game play
			}

			CheckCollisionWithAnimVillians ();
		}
	}

	private void CheckCollisionWithAnimVillians ()
	{
		// Rebuilt every frame, so villains that appeared or were destroyed since the last check
		// are picked up.
		FindOutTheActiveAnimVillians ();
		
		for (int lstIndex = 0; lstIndex < lstMyLocalVillians.Count ; lstIndex ++) {
			// Villains in the Die state are skipped, so only living ones get burned. Every object
			// tagged AnimMaleZombie needs a VilControllerScript, or this lookup throws.
			if (lstMyLocalVillians [lstIndex].GetComponent<VilControllerScript> ().currentState != VilControllerScript.vilState.Die) {
				
				// A villain is reached when the pool is less than 4 units from its raised point.
				if (Vector3.Distance (transform.position, (lstMyLocalVillians [lstIndex].transform.position + villianMidPointOffset)) < 4) {
					DamageNumber = 100;
					lstMyLocalVillians [lstIndex].GetComponent<VilControllerScript> ().IsVillanBurned = true;
				}
			}
		}
	}
	
	private void FindOutTheActiveAnimVillians ()
	{
		lstMyLocalVillians.Clear ();		
		foreach (GameObject go in GameObject.FindGameObjectsWithTag("AnimMaleZombie")) {
			if (go != null) {
				lstMyLocalVillians.Add (go);
			}
		}
	}
}

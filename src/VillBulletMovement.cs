/*
 * Moves an enemy shot each frame, checks it against the player and removes it on a hit or once it
 * has gone far enough. A hit spawns blood at the player, takes 10 health through the game
 * controller and plays a hurt sound.
 */
using UnityEngine;

public class VillBulletMovement : MonoBehaviour {

	public float speed = 10f;
	public Vector3 bulletDirection;
	public AudioClip playerHurtAudio;
	public GameObject HeroBloodExplosion;
	
	private Vector3 vilBulletOffset = new Vector3(0f,3f,0f);
	private Vector3 startPosition;
	private GameObject localPlayer;
	private PlayerMovementMaster localPlayerMaster;
	private GameObject localGameControllerObject;
	private GameControllerMaster localGameControllerMaster;

	// Use this for initialization
	void Awake () 
	{
		// The 25-unit range limit in Update is measured from this spawn point.
		startPosition = transform.position;
		localPlayer = GameObject.FindGameObjectWithTag("Player");
		localPlayerMaster = localPlayer.GetComponent<PlayerMovementMaster>();
		localGameControllerObject = GameObject.FindGameObjectWithTag("GameController");
		
		if(localGameControllerObject != null)
		{
			localGameControllerMaster = localGameControllerObject.GetComponent<GameControllerMaster>();
		}
	}
	
	// Update is called once per frame
	void Update () 
	{
		// Moves at the public speed, 10 units per second unless the prefab sets another.
		transform.Translate(bulletDirection*speed*Time.deltaTime);
		
		// The target point is 3 units above the player's pivot, and a shot within 1.5 units of it
		// counts as a hit.
		if(Vector3.Distance(transform.position, localPlayer.transform.position+vilBulletOffset) < 1.5f )
		{
			Instantiate(HeroBloodExplosion,localPlayer.transform.position+vilBulletOffset,transform.rotation);
			localGameControllerMaster.ReduceHealth(10);
			AudioSource.PlayClipAtPoint(playerHurtAudio,transform.position);
			Destroy(gameObject);
		}
		// Translate defaults to local space, so the direction is turned by the shot's own
		// rotation; a shot that never comes near the player is removed 25 units from its start.
		if(Vector3.Distance(startPosition,transform.position) > 25f)
		{
			Destroy(gameObject);
		}		
	}
	
	void OnGUI()
	{
		
	}
}

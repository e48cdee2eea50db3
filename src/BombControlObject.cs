using UnityEngine;
using System.Collections.Generic;


/// <summary>
/// Thrown bomb that travels to targetPosition, then explodes, spawns fire and for 50 more frames
/// forces nearby zombies to disperse and civilians to zero health.
/// </summary>
public class BombControlObject : MonoBehaviour 
{
	
											// object references
	public GameObject bussFire;				// fire object prefab
	private GameObject bussFireOne;			// fire object instance
	
											// audio clips
	public AudioClip bombThrowSound;		// bomb throwing sound
	public AudioClip fireExplosionSound;	// bomb explosion sound
		
											// positional vectors
	private Vector3 fireOffset = new Vector3(0.0f,0.0f,0.0f);
											// target position for the bomb
	public Vector3 targetPosition;

											// local player reference
	private GameObject localPlayer;			
											// local reference for player script
	private PlayerMovementMaster localPlayerMaster; 

											// list of local animated villian objects
	private List<GameObject> lstMyLocalVillians = new List<GameObject>(); 	
											// list of local animated civilian objects
	private List<GameObject> lstMyLocalCvls = new List<GameObject>();		
        
											// once the point is reached bomb starts fire
	private bool canFireStart;
											// for timer fire off done by this
	private int counterForBurn;
											// to avoid continuous playig of throw and fire sound 
	private bool isThrowShoundPlayed;
											// current soundfx value
	private float sfxValue;
											// damage number calulation based on the object
			
	
	private int DamageNumber;
	
	
	
	void Awake()
	{
		canFireStart = false;
		isThrowShoundPlayed = false;
		
        // The stored volume is an int percentage, so 80 becomes 0.8 for PlayClipAtPoint.
        sfxValue = (PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr)) / (100.0f);

        localPlayer = GameObject.FindGameObjectWithTag( "Player" );
        // Requires an object tagged "Player" in the scene; Awake throws if none exists.
        localPlayerMaster = localPlayer.GetComponent( typeof(PlayerMovementMaster) ) as PlayerMovementMaster;
	}
	
	// Update is called once per frame
	void Update () {
	
	
		
		// play the throw sound once...
		if(!isThrowShoundPlayed)
		{
			// Played from Update instead of Awake so the clip sounds at the spawn position after
			// it is set.
			AudioSource.PlayClipAtPoint(bombThrowSound, transform.position, sfxValue );
			isThrowShoundPlayed = true;
		}
		
		// move from guns position to target position
		transform.position = Vector3.MoveTowards (transform.position, targetPosition, 25.0f*Time.deltaTime);
		 		
		// once it reaches target position, start fire and explosion sound
		if(((Vector3.Distance (targetPosition, transform.position) )< (1.0f))&&(!canFireStart))
		{
			// set flags
			canFireStart = true;
			
			// save the exploding point of the bomb
            PlayerMovementMaster.BombExplodingPoint = transform.position;
            
			// counter set to 0 for the length of burning
			counterForBurn = 0;
			
			AudioSource.PlayClipAtPoint(fireExplosionSound, transform.position,  sfxValue);
			// instantiate the firey object at bomb explosion position
			bussFireOne = (GameObject)Instantiate( bussFire, (transform.position+fireOffset), Quaternion.identity );
			
		}		
		
		// mass killing of animated civilians and zombies
		if(canFireStart)
		{
		 // Runs on every frame while burning, so targets walking into range later are hit too.
		 CheckCollisionWithAnimVillians();
		}
		
		// Called after the explosion check so the burn counter starts counting on the frame of the
		// explosion.
		FireOff();
			
	}
	
	// turn off fire
	void FireOff()
    {
		if(canFireStart)
		{
			counterForBurn = counterForBurn + 1;
			// The count is in frames, not seconds, so burn time shrinks as the frame rate rises;
			// at 60 fps, 51 frames is about 0.85 s.
			if (counterForBurn>50) 
			{
				Destroy( gameObject );
				// The fire instance is owned by this bomb and is removed with it.
				Destroy ( bussFireOne);
			}
		}
	}
	
	
	
	
	void FindOutActiveCvls()
	{
		lstMyLocalCvls.Clear();
		GameObject[] AnimLocalCvls;
		
		AnimLocalCvls = GameObject.FindGameObjectsWithTag("AnimCivilian");
		
		foreach (GameObject Obj in AnimLocalCvls)
		{
			if(Obj !=null)
			{
				lstMyLocalCvls.Add(Obj);
			}
		}
	}
	
	void FindOutTheActiveAnimVillians()
	{
		lstMyLocalVillians.Clear();
		GameObject[] AnimLocalVills;
		
		AnimLocalVills = GameObject.FindGameObjectsWithTag("AnimMaleZombie");
		
		foreach (GameObject Obj in AnimLocalVills)
		{
			if(Obj !=null)
			{
				lstMyLocalVillians.Add(Obj);
			}
		}
	}
	
	
	
	void CheckCollisionWithAnimVillians()
	{
		
		FindOutTheActiveAnimVillians();
		
		// The list is rebuilt from tags on every call, so objects destroyed since the last frame
		// are never visited.
		for(int i = 0; ((lstMyLocalVillians.Count) > i); i++)
		{
		
			// Zombies are hit within a 10-unit radius and civilians within 5.
			if((Vector3.Distance(transform.position, (lstMyLocalVillians[i].transform.position)))<10.0f)
			{
				DamageNumber = 100;
				
				if(lstMyLocalVillians[i].tag == "AnimMaleZombie")
				{
					lstMyLocalVillians[i].GetComponent<VilControllerScript>().currentState = VilControllerScript.vilState.DisperseStart;
				}
					
			}
		}
		
			
		
		
		FindOutActiveCvls();
		
		for(int j = 0; ((lstMyLocalCvls.Count) > j); j++)
		{
		
			if((Vector3.Distance(transform.position, (lstMyLocalCvls[j].transform.position)))<5.0f)
			{
				
												// if civilian is instantiating then...
				if(lstMyLocalCvls[j].tag == "AnimCivilian")
				{
					lstMyLocalCvls[j].GetComponent<CivilianScript>().Health = 0;
				}
					
			}
		}
	}
	
	
}

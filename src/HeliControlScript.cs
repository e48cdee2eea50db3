/*
 * Flies a helicopter to a pickup target and back, then removes it. On its first frame, paused or
 * not, it spawns a main propeller as its child. Each unpaused frame it moves at 5 units per
 * second, spins 40 degrees per second about world up, and replays the rotor sound on a frame
 * count. IsGoinToPickup picks the leg: while true it flags arrival near the target, and once
 * cleared it returns and destroys itself.
 */
using UnityEngine;

public class HeliControlScript : MonoBehaviour 
{ 
	public GameObject heliMainProp; 
	public GameObject heliMiniProp;
    public AudioClip heliSound;

    private GameObject oneHeliMainProp;
    private GameObject oneHeliMiniProp;

	private Vector3 rotationIncr   = new Vector3(0, 0.1f, 0);
	public Vector3 originPosition;	
	public Vector3 targetPosition;
	Vector3 localRotation;
    bool IsPropellersStarted;
    public bool IsGoinToPickup;
    public bool IsReachedPickupPoint;
    public bool IsCivilianAssigned;
    public int RollNumber;

    private int counterForHeliSound;
    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private float sfxValue;

    void Awake() 
    { 
        IsPropellersStarted = false;
        IsReachedPickupPoint = false;
        IsCivilianAssigned = false;
        IsGoinToPickup = true;

        // The saved effects volume is stored as a whole-number percentage and divided by 100, so a
        // stored 80 plays at 0.8.
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;

        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

        counterForHeliSound = 0;
    }

    void Update ()
    {
        if (!IsPropellersStarted)
        {
            // Spawned at originPosition rather than at the helicopter; the propeller's own script
            // then pulls it toward its parent each frame.
            oneHeliMainProp = (GameObject)Instantiate(heliMainProp, originPosition, Quaternion.identity);   
            oneHeliMainProp.transform.parent = this.transform;

            IsPropellersStarted = true;
        }

        if (!localGameControllerMaster.IsGamePaused)
        {
            counterForHeliSound++;
            
            // Counts frames, not seconds: the clip replays on each 201st unpaused frame, so the
            // gap varies with frame rate.
            if ((counterForHeliSound % 201) == 0)
            {
                AudioSource.PlayClipAtPoint(heliSound, this.transform.position, sfxValue);
                counterForHeliSound = 0;    
            }

            if (IsGoinToPickup)
            {
                transform.position = Vector3.MoveTowards(transform.position, targetPosition, 5*Time.deltaTime);
                transform.Rotate(Vector3.up * 40 * Time.deltaTime, Space.World);

                // Being within 0.5 units counts as arrival, and nothing here clears the flag
                // afterwards.
                if (Vector3.Distance(transform.position, targetPosition) <= 0.5f)
                {
                    IsReachedPickupPoint = true;
                }
            }
            else
            {
                transform.position = Vector3.MoveTowards(transform.position, originPosition, 5 * Time.deltaTime);
                transform.Rotate(Vector3.up * 40 * Time.deltaTime, Space.World);

                if (Vector3.Distance(transform.position, originPosition) < 0.2f)
                {
                    Destroy(oneHeliMainProp);
                    Destroy(this.gameObject);
                }
            }
        }
    } 

    void OnGUI() 
    {
    
    }
}

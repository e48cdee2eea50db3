using UnityEngine;

/// <summary>
/// Same zoom cycle as CameraControl, but following the player from 48 and settling to 40, and
/// frozen while the game is paused.
/// </summary>
public class CameraControlLevel2 : MonoBehaviour 
{
	private Transform player;       // Reference to the player's transform.
    private Vector3 relCameraPos;   // The relative position vector between the camera and the player.
    private float relCameraPosMag;  // The relative position vector's magnitude (distance to the player).
    private Vector3 newPos;         // The position the camera is trying to reach.

										// local gamecontroller objct
	private GameObject localGameController;
										// local gamecontroller script
	private GameControllerMaster localGameControllerMaster;

	
	private Vector3 cameraHeight;	// camera height which changes...
	private Vector3 cameraInitialHeight = new Vector3(0.0f, 48.0f, 0.0f);	// initial camera height
	private Vector3 cameraMiddleHeight = new Vector3(0.0f, 60.0f, 0.0f);	// camera focussing height
	private Vector3 cameraFinalHeight = new Vector3(0.0f, 40.0f, 0.0f);	// final camera height
	private Vector3 cameraHeightDropVec = new Vector3(0.0f, 0.4f, 0.0f);	// bird's like droping down
	private Vector3 cameraHeightRiseVec = new Vector3(0.0f, 0.2f, 0.0f);	// bird's like moving up

	public float smooth = 1.5f;     // How smoothly the camera catches up with it's target movement.
	
	public bool zoomOutOnce;		// zoomout setting capture by gamecontroller
	public bool IsZoomCanStart;		// zoom starting time check
	public bool IsZoomEnded;		// zoom ended time check

	
	
	void Awake ()
	{
		player = GameObject.FindGameObjectWithTag("Player").transform;
		
		localGameController = GameObject.FindGameObjectWithTag("GameController");		// find the local gamecontroller
		localGameControllerMaster = localGameController.GetComponent( typeof(GameControllerMaster) ) as GameControllerMaster;
		
		relCameraPos = transform.position - player.position;
        relCameraPosMag = relCameraPos.magnitude - 0.5f;
		
		cameraHeight = cameraInitialHeight;		// initialize the camera height
		
		zoomOutOnce = false;
		
		IsZoomEnded = true;
		IsZoomCanStart = false;
		

	}

    void Update()
    {
		if(zoomOutOnce && !IsZoomCanStart)
		{
			IsZoomCanStart = true;
			IsZoomEnded = false;
			zoomOutOnce = false;
		}
		
		if(IsZoomCanStart && !localGameControllerMaster.IsGamePaused)
		{
			// Position the camera farther apart till a certain height
			if(cameraHeight.y < cameraMiddleHeight.y)
			{
				// From 48, steps of 0.2 come within 0.3 of 60 after 59 frames, and the stop test
				// then hands over to the drop back to 40.
				cameraHeight = cameraHeight + cameraHeightRiseVec;
			}
			// Stop it
			if(Mathf.Abs(cameraHeight.y - cameraMiddleHeight.y)<0.3f)
			{
				IsZoomCanStart =  false;
				IsZoomEnded = true;
			}

		}
		
		if(IsZoomEnded && !localGameControllerMaster.IsGamePaused)
		{
			// Position the camera in a height till a certain height
			if(cameraHeight.y > cameraFinalHeight.y)
			{
				cameraHeight = cameraHeight - cameraHeightDropVec;
			}
		}
		

        newPos = player.position + cameraHeight;
		
		// The height holds and the move is skipped while paused; LookAt below still turns toward the player.
		if(!localGameControllerMaster.IsGamePaused)
		{
			transform.position = newPos;
		}
        
        SmoothLookAt();
    }
    
    void SmoothLookAt()
    {
		transform.LookAt(player.position);
    }

	
	void OnGUI()
	{
						
	}
	
}

using UnityEngine;

/// <summary>
/// Overhead camera placed above a fixed point at the origin: it starts at height 250 and sinks to 190;
/// zoomOutOnce climbs toward 60 only from below it, so from these heights the zoom ends at once.
/// </summary>
public class CameraControl : MonoBehaviour 
{
	private Transform player;       // Reference to the player's transform.
    private Vector3 relCameraPos;   // The relative position vector between the camera and the player.
    private float relCameraPosMag;  // The relative position vector's magnitude (distance to the player).
    private Vector3 newPos;         // The position the camera is trying to reach.
	
	
	private Vector3 cameraHeight;	// camera height which changes...
	private Vector3 cameraInitialHeight = new Vector3(0.0f, 250.0f, 0.0f);	// initial camera height
	private Vector3 cameraMiddleHeight = new Vector3(0.0f, 60.0f, 0.0f);	// camera focussing height
	private Vector3 cameraFinalHeight = new Vector3(0.0f, 190.0f, 0.0f);	// final camera height
	private Vector3 cameraHeightDropVec = new Vector3(0.0f, 0.4f, 0.0f);	// bird's like droping down
	private Vector3 cameraHeightRiseVec = new Vector3(0.0f, 0.2f, 0.0f);	// bird's like moving up

	public float smooth = 1.5f;     // How smoothly the camera catches up with it's target movement.
	
	public bool zoomOutOnce;		// zoomout setting capture by gamecontroller
	public bool IsZoomCanStart;		// zoom starting time check
	public bool IsZoomEnded;		// zoom ended time check

	//Setting new player position for getting different camera angles
	private Vector3 playerPosition;
	
	
	void Awake ()
	{
		playerPosition = Vector3.zero;
		
		cameraHeight = cameraInitialHeight;		// initialize the camera height
		
		zoomOutOnce = false;
		
		IsZoomEnded = true;
		IsZoomCanStart = false;
	}

    void Update()
    {
		// zoomOutOnce is cleared here, so each request starts one zoom cycle.
		if(zoomOutOnce && !IsZoomCanStart)
		{
			IsZoomCanStart = true;
			IsZoomEnded = false;
			zoomOutOnce = false;
		}
		
		if(IsZoomCanStart)
		{
			// Position the camera farther apart till a certain height
			if(cameraHeight.y < cameraMiddleHeight.y)
			{
				cameraHeight = cameraHeight + cameraHeightRiseVec;
			}
			// Stop it at the focussing height or above it
			if(cameraHeight.y > cameraMiddleHeight.y - 0.3f)
			{
				IsZoomCanStart =  false;
				IsZoomEnded = true;
			}

		}
		
		if(IsZoomEnded)
		{
			// Position the camera in a height till a certain height
			if(cameraHeight.y > cameraFinalHeight.y)
			{
				// Steps of 0.4 stop at the first height at or below 190, which can be up to 0.4
				// below it.
				cameraHeight = cameraHeight - cameraHeightDropVec;
			}
		}
		
		
		newPos = playerPosition + cameraHeight;
		transform.position = newPos;
        
        SmoothLookAt();
    }
    
    void SmoothLookAt()
    {
		transform.LookAt(playerPosition);
    }

	
	void OnGUI()
	{
						
	}
	
}

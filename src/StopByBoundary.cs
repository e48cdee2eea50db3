using UnityEngine;

/// <summary>
/// Has no behaviour; both Unity callbacks are empty.
/// </summary>
public class StopByBoundary : MonoBehaviour
{

	private Vector3
		oldPosition;
	
	private Vector3
		newPosition;
	
	void OnTriggerExit( Collider other )
	{
	}//end of OnTriggerExit
	
	
	
	
	void OnGUI()
	{
	}//end of onGUI
		
}

using UnityEngine;

/// <summary>
/// Moves touchyObject to the last clicked point, converted from screen pixels to native 1920x1080
/// units.
/// </summary>
public class TouchyScript : MonoBehaviour {
	
	public GameObject touchyObject;
	
	
	private float nativeWidth = 1920;
    private float nativeHeight = 1080;	
    private float currentWidth;
    private float currentHeight;
	
	private Vector2 MouseTouchButton;
	private float rx;
	private float ry;
	
	void Update () {
		
		if(Input.GetMouseButtonDown(0))
		{		
			// Dividing by the scale maps to native units, e.g. x 640 on a 1280-wide screen becomes
			// 960. The scale is set here too, as a click can come before the first OnGUI.
			CalculateVariousRectangles();
			MouseTouchButton = new Vector2(Input.mousePosition.x / rx	, Input.mousePosition.y / ry);
		}
		// Position is applied every frame, so the object stays at the last click.
		touchyObject.transform.position = MouseTouchButton;
	}

	void OnGUI()
	{
		CalculateVariousRectangles();
	}
	
	void CalculateVariousRectangles()	{
		
		if(currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			
			rx = Screen.width / nativeWidth;
			ry = Screen.height / nativeHeight;
		}
	}
}

/*
 * Moves its object in fixed steps with the arrow keys and prints the current position on screen in
 * a 1920x1080 layout. The GUI scale is updated only when the screen size changes.
 */
using UnityEngine;

public class TestBallControlScript : MonoBehaviour {
	private Font oneFont;
	private GUIStyle customTextStyle1;
	
	private float nativeWidth = 1920;
    private float nativeHeight = 1080;

    private float currentWidth;
    private float currentHeight;
	private float rx;
	private float ry;
	
	void Start () {
		oneFont = (Font)Resources.Load("AERO",typeof(Font) );
		customTextStyle1 = new GUIStyle();
        customTextStyle1.font = oneFont;
        customTextStyle1.normal.textColor = Color.white;
        customTextStyle1.fontSize = 40;

		// The object starts at a height of 2, centred on x and z.
		transform.position = new Vector3(0, 2f, 0);
	}
	
	// Update is called once per frame
	void Update () {
		// GetKeyDown fires once per press, so holding an arrow key moves the object by one step
		// only.
		if(Input.GetKeyDown(KeyCode.LeftArrow))
		{
			transform.position -= new Vector3(0.3f,0,0);
		}
		if(Input.GetKeyDown(KeyCode.RightArrow))
		{
			transform.position += new Vector3(0.3f,0,0);
		}
		if(Input.GetKeyDown(KeyCode.UpArrow))
		{
			// Up and down move along z (depth), not y.
			transform.position += new Vector3(0,0,0.5f);
		}
		if(Input.GetKeyDown(KeyCode.DownArrow))
		{
			transform.position -= new Vector3(0,0,0.5f);
		}
	}
	
	void OnGUI()
	{
		// currentWidth starts at 0, so the first call always sets rx and ry before the matrix
		// below uses them.
		CalculateVariousRectangles();
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(rx, ry, 1f));
		// The box position is in native units, so it lands at y 520 out of 1080 at any resolution.
		GUI.Box(new Rect(0, 520, 100, 40), transform.position.ToString(), customTextStyle1);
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

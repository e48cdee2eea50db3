/*
 * Draws the controls screen over the whole 1920x1080 virtual space with one image button that
 * plays a click clip and loads the start scene.
 */
using UnityEngine;

public class ControlsObjectScript : MonoBehaviour {

	public Texture2D controlsBackground;
	public Texture2D gotomenuButton;

	public AudioClip buttonSelSound;

	private Rect backtomenuRect;
	private float currentWidth;
	private float currentHeight;
	private float nativeWidth=1920f;
	private float nativeHeight=1080f;

	void OnGUI()
	{
				CheckCurrentResolution();
		
				// Rect values are in 1920x1080 units, and this matrix stretches them to the real
				// screen.
				float rx = Screen.width / nativeWidth;
				float ry = Screen.height / nativeHeight;		
				GUI.matrix=Matrix4x4.TRS(Vector3.zero,Quaternion.identity,new Vector3(rx,ry,1.0f));


				GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),controlsBackground,ScaleMode.StretchToFill);

				if(GUIButtonNewStyle(backtomenuRect,gotomenuButton))
				{
					AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
					Application.LoadLevel(HashIDs.StartScreenSceneNumber);
				}
	}

	
	/// <summary>
	/// Draws the texture, then lays a text-less button over the same rect, so the texture is what
	/// shows and the button reports the click.
	/// </summary>
	private bool GUIButtonNewStyle(Rect localRect,Texture2D localTex)
	{
			GUI.DrawTexture(localRect,localTex,ScaleMode.StretchToFill);
			return GUI.Button(localRect,string.Empty,string.Empty);
	}

	private void CheckCurrentResolution()
	{
		if(currentWidth!=Screen.width || currentHeight!=Screen.height)
		{
			currentWidth=Screen.width;
			currentHeight=Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	private void CalculateVariousRectangles()
	{
		backtomenuRect=new Rect(800f,900f,360f,90f);
	}
}

/*
 * Shows a title background and one textured button that loads the start scene, laid out in a fixed
 * 1920x1080 design space. The scale matrix is recomputed on every GUI pass so everything fits the
 * current screen. The button rectangle is rebuilt only when the resolution changes.
 */
using UnityEngine;

public class TitleScreenControlScript : MonoBehaviour {
	public Texture2D titleScreenBG;
	public Texture2D gotomenuButton;
	public AudioClip buttonSelSound;
	
	private float currentWidth;
	private float currentHeight;
	
	private Rect backtomenuRect;
	
	private float nativeWidth = 1920;
	private float nativeHeight = 1080;
	//----------------------------------------------------------------------------------------
	void OnGUI () {
		CheckCurrentResolution ();
		
		float rx = Screen.width / nativeWidth;//Rescaling stuffs
		float ry = Screen.height / nativeHeight;
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, ry, 1));  
		
		GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight), titleScreenBG, ScaleMode.StretchToFill);
		
		if ( GUIButtonNewStyle(backtomenuRect,gotomenuButton) ) {
			AudioSource.PlayClipAtPoint(buttonSelSound,transform.position);
			Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}	
	}
	//----------------------------------------------------------------------------------------
	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex) {
		// The texture is drawn first, then an invisible button with empty content and style over
		// the same rect. The texture is the visible face, and the button only reports the click,
		// returning true on it.
		GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button(localRect, "", "");
	}
	//----------------------------------------------------------------------------------------
	void CheckCurrentResolution(){
        if (currentWidth != Screen.width || currentHeight != Screen.height) {
            currentWidth = Screen.width;
            currentHeight = Screen.height;

			CalculateVariousRectangles();
         
		}
	}
	//----------------------------------------------------------------------------------------
	void CalculateVariousRectangles(){
		// These are design-space units, scaled by the GUI matrix set in OnGUI. On a 960x540 screen
		// the scale is 0.5, so the button lands at (400,450) and is 180x45 pixels.
		backtomenuRect = new Rect(800, 900, 360, 90 );
	}
}

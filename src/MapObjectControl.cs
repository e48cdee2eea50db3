/*
 * Draws the map screen in a fixed 1920x1080 layout that is scaled to the real screen. It picks one
 * of two backgrounds from the saved track level, read once at wake. It offers three image buttons,
 * each of which plays a click sound and loads a different scene.
 */
using UnityEngine;

public class MapObjectControl : MonoBehaviour {

	public Texture2D mapBackGround1;
	public Texture2D mapBackGround2;
    public Texture2D continueButton;
    public Texture2D shopButton;
    public Texture2D backtoMenuButton;

    private Rect continueRect;
	private Rect shopButRect;
	private Rect backtoMenuRect;

    public AudioClip buttonSelSound;

    private float nativeWidth = 1920;
    private float nativeHeight = 1080;

    private float currentWidth;
    private float currentHeight;

	private int localCurrentLevel;

	void Awake()	{		
		// The level is read only here, so changes to it made while this scene is open are not
		// shown.
		localCurrentLevel = PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
	}

    void OnGUI()	{
			
		CheckCurrentResolution();
		// The scale maps native units to pixels. On a 1280x720 screen both factors are 0.667, so
		// the 1920x1080 layout fills the screen.
		float xMatrix = Screen.width / nativeWidth;
		float yMatrix = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xMatrix, yMatrix, 1f));
		
		// Levels 1 and below, including an unset key read as 0, use the first background. Every
		// higher level uses the second.
		if(localCurrentLevel <= 1)
			GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),mapBackGround1,ScaleMode.StretchToFill);
		else
			GUI.DrawTexture(new Rect(0,0,nativeWidth,nativeHeight),mapBackGround2,ScaleMode.StretchToFill);
			
		if (GUIButtonNewStyle(continueRect, continueButton))
    	{
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.ChiefSceneNumber);
		}
		
		if (GUIButtonNewStyle(shopButRect, shopButton))
    	{
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.ShoppingSceneNumber);
		}
		
		if (GUIButtonNewStyle(backtoMenuRect, backtoMenuButton))
    	{
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.StartScreenSceneNumber);
		}
	}
	
	/// <summary>
	/// The texture is drawn first, then an invisible button with empty text and style is laid over
	/// the same area. The texture serves as the button face, and only the button reports clicks.
	/// </summary>
	bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
	{
		GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button( localRect, "", "");
	}
	
	/// <summary>
	/// The button rectangles are constants in native units, so after the first OnGUI fills them,
	/// recalculating them does not change their values.
	/// </summary>
	void CheckCurrentResolution()	{		
		if(currentWidth != Screen.width || currentHeight != Screen.height)
		{
			currentWidth = Screen.width;
			currentHeight = Screen.height;
			CalculateVariousRectangles();
		}
	}
	
	void CalculateVariousRectangles()	{

		continueRect = new Rect(1400, 200, 360, 90);

		shopButRect = new Rect(150, 800, 360, 90);

		backtoMenuRect = new Rect(1400, 800, 360, 90);
	}
}

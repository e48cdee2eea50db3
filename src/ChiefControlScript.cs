/*
 * Shows a screen with a background image, two toggles for breathing and recoil, and a continue
 * button that plays a sound and loads the loading scene. Awake reads the level number and both
 * toggles from PlayerPrefs. Each OnGUI call writes the toggles back and saves them, so the camera
 * script reads the latest choice when it wakes.
 */
using UnityEngine;

public class ChiefControlScript : MonoBehaviour
{

	public Texture2D[] chiefBackgrounds = new Texture2D[4];
	public Texture2D continueButton;

	public Texture2D enableBreathButton;
	public Texture2D enableRecoilButton;
	public Texture2D checkEmptyBox;
	public Texture2D checkBox;

	public AudioClip buttonSelSound;

	float currentWidth;
	float currentHeight;

	private Rect continueButRect;
	private Rect enableBreathRect;
	private Rect enableRecoilRect;
	private Rect checkBoxRect1;
	private Rect checkBoxRect2;

	private int chiefScreenIndex;
	private int currentLevelNumber;

	private bool IsLocBreathEnabled;
	private bool IsLocRecoilEnabled;

	private float nativeWidth = 1920.0f;
	private float nativeHeight = 1080.0f;

	void Awake ()
	{
	
		currentLevelNumber = PlayerPrefs.GetInt (HashIDs.CurrentTrackLevelStr);

		// Both strings must parse as booleans; this script saves them with ToString, whose output
		// bool.Parse accepts.
		IsLocBreathEnabled = bool.Parse (PlayerPrefs.GetString (HashIDs.IsBreathingEnabledStr));
		IsLocRecoilEnabled = bool.Parse (PlayerPrefs.GetString (HashIDs.IsRecoilEnabledStr));

		// Level 1 or below always shows the first background. Later levels pick one of 1..3, since
		// integer Random.Range excludes its upper bound.
		if (currentLevelNumber <= 1) {

			chiefScreenIndex = 0;

		} else {

			chiefScreenIndex = Random.Range (1, 4);
		
		}


	}

	void OnGUI ()
	{	

		CheckCurrentResolution ();
		
		float rx = Screen.width / nativeWidth; 
		
		float ry = Screen.height / nativeHeight;
		
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, 
		                                                                          ry, 1));
	

		GUI.DrawTexture (new Rect (
			0, 0, 
			nativeWidth, nativeHeight), chiefBackgrounds [chiefScreenIndex], ScaleMode.StretchToFill);

		// The check mark is drawn over the empty box, so both share the same rect.
		if (IsLocBreathEnabled) {
			GUI.DrawTexture (checkBoxRect1, checkEmptyBox);
			GUI.DrawTexture (checkBoxRect1, checkBox);
		} else {
			GUI.DrawTexture (checkBoxRect1, checkEmptyBox);		
		}

		if (GUIButtonNewStyle (enableBreathRect, enableBreathButton)) {

			if (IsLocBreathEnabled) {
				IsLocBreathEnabled = false;
			} else {
				IsLocBreathEnabled = true;
			}


		}

		if (IsLocRecoilEnabled) {
			GUI.DrawTexture (checkBoxRect2, checkEmptyBox);
			GUI.DrawTexture (checkBoxRect2, checkBox);
		} else {
			GUI.DrawTexture (checkBoxRect2, checkEmptyBox);		
		}

		if (GUIButtonNewStyle (enableRecoilRect, enableRecoilButton)) {
			
			if (IsLocRecoilEnabled) {
				IsLocRecoilEnabled = false;
			} else {
				IsLocRecoilEnabled = true;
			}
			
			
		}

		if (GUIButtonNewStyle (continueButRect, continueButton)) {

			// Plays the selection sound and then switches to the loading scene.
			AudioSource.PlayClipAtPoint (buttonSelSound, transform.position);
			
			Application.LoadLevel (HashIDs.LoadingSceneNumber);
		}


		// Saved on every GUI call, not only on change, so the stored flags always match the
		// checkboxes when the next scene reads them.
		PlayerPrefs.SetString (HashIDs.IsRecoilEnabledStr, IsLocRecoilEnabled.ToString ());
		PlayerPrefs.SetString (HashIDs.IsBreathingEnabledStr, IsLocBreathEnabled.ToString ());
		PlayerPrefs.Save ();

	}

	bool GUIButtonNewStyle (Rect localRect, Texture2D localTex)
	{
		GUI.DrawTexture (localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button (localRect, "", string.Empty);
	}

	void CheckCurrentResolution ()
	{
		// currentWidth starts at 0, so the first OnGUI always lays out the rects.
		if (currentWidth != Screen.width || currentHeight != Screen.height) {
			
			currentWidth = Screen.width;
			currentHeight = Screen.height;

			CalculateVariousRectangles ();
		}
	}
	
	/// <summary>
	/// Rects are in 1920x1080 units. Each checkbox sits 10 above its toggle button's top edge and
	/// to the right of it.
	/// </summary>
	void CalculateVariousRectangles ()
	{

		enableBreathRect = new Rect (600f,
		                               450f,
		                               360f,
		                               58f);

		enableRecoilRect = new Rect (600f,
		                             600f,
		                             360f,
		                             58f);

		checkBoxRect1 = new Rect (1000, 440, 80, 80);
		checkBoxRect2 = new Rect (1000, 590, 80, 80);
		
		continueButRect = new Rect (1400f, 200f, 360f, 90f);

	}


	

}

/*
 * Aims and zooms the camera this component sits on, and draws its crosshair, sensitivity bar and
 * zoom button. OnGUI reads clicks and touches and turns their offset from screen centre into small
 * shifts of cameraLookOut. It also cycles ZoomValue and sensitiveValue through buttons laid out in
 * a 1920x1080 space that is scaled to the real screen. Update then points the transform at
 * cameraLookOut and eases it towards the zoom position. It also runs frame counters that release
 * the zoom button after 25 frames and the moved flag after 101, and layers breathing sway and
 * recoil onto cameraLookOut. Every writer of cameraLookOut clamps x to ±50 and y to camBClamp..80,
 * and sets z to 0.
 */
using UnityEngine;

public class CameraControlScriptNew : MonoBehaviour
{

	public Texture2D sensitiveTex;
	public Texture2D sensitiveLineTex;
	public Texture2D sensitiveMarkTex;


	/// <summary>
	/// OnGUI indexes these by localPlayerMaster.currentGunNumber. It picks gunCHTex at ZoomValue 1
	/// and gunCHZTex at any higher zoom, and with three slots the gun number must lie in 0 to 2.
	/// </summary>
	public Texture2D[] gunCHTex = new Texture2D[3];
	public Texture2D[] gunCHZTex = new Texture2D[3];

	public Texture2D zoomTopButton1;
	public Texture2D zoomTopButton2;
	public Texture2D zoomTopButton3;
	public Texture2D zoomTopButton4;
	public Texture2D zoomTopButton5;


	private Rect crossHairsRect;
	private Rect zoomTopRect;
	private Rect sensitiveRect;
	private Rect sensitiveDummyRect;
	private Rect sensitiveLineRect;
	private Rect sensitiveMarkRect;


	/// <summary>
	/// A zoom button click sets this, and MakeZoomButtonOff clears it 25 Update frames later. While
	/// it is set, OnGUI ignores further clicks and AdjustZoom recomputes the zoom target.
	/// </summary>
	public bool IsZoomButtonSelected;
	private bool IsScreenTouchSelected;

	/// <summary>
	/// Runs from 1 up to ZoomMaxValue and wraps back to 1 on the next click; AdjustZoom turns it
	/// into a z offset.
	/// </summary>
	public int ZoomValue;
	private int ZoomMaxValue;


	/// <summary>
	/// Multiplies the tempZ fraction chosen in AdjustZoom, so the largest table entry, 0.535714269,
	/// moves the camera about 40.18 units along +z.
	/// </summary>
	private float maxValue = 75f;

	private float tempZ;

	/// <summary>
	/// Starting camera position. AdjustZoom adds the zoom z offset, the look point's x and its y
	/// less 30 to it.
	/// </summary>
	private Vector3 cameraInitialPos = new Vector3 (0f, 40f, -100f);
	private Vector3 tempCameraZoomPos;
	private Vector3 tempCameraFinalZoomPos;

	private Vector3 cameraInitLookOut = new Vector3 (0f, 40f, 0f);

	private Vector3 cameraZoomInIncr = new Vector3 (0f, 0f, 0.2f);
	private Vector3 cameraZoomOutIncr = new Vector3 (0f, 0f, 0.2f);

	private GameObject localGameController;
	private GameControllerMaster localGameControllerMaster;

	private GameObject localPlayer;
	private PlayerControllerNew localPlayerMaster;

	private GameObject gameCamera;

	public Vector3 cameraLookOut;
	public Vector3 cameraPosition;

	/// <summary>
	/// Left at 0, so the look point's y stays within 0..80 while its x stays within ±50.
	/// </summary>
	private float camBClamp;
	private float camTClamp = 80f;
	private float camLRClamp = 50f;

	private GUIStyle customTextStyle1;
	private Font oneFont;

	public bool IsNVScopeOn;

	private float worldScreenWidth;
	private float worldScreenHeight;

	/// <summary>
	/// All GUI rects are laid out in this size, and rx and ry scale them to the real screen.
	/// </summary>
	private float nativeWidth = 1920.0f;
	private float nativeHeight = 1080.0f;

	private int sensitiveValue;

	/// <summary>
	/// Clicks or touches more than 500 native pixels sideways from screen centre are ignored.
	/// Within 200, touch input uses the softer x divisor.
	/// </summary>
	private float touchLeftRightLimit = 500f;
	private float touchLRCloseLimit = 200f;

	/// <summary>
	/// Divisors for touch offsets, which AdjustSensitiveMarkRect rewrites on every OnGUI. The
	/// initial values equal its sensitivity 3 case, which Awake selects.
	/// </summary>
	private float scalinFactor = 2250f;
	private float scalinSoftFactor = 2500f;

	private bool IsLocalBreathEnabled;
	private bool IsLocalRecoilEnabled;

	private int breatingStartCounter;
	private float yBreathMax = 1.5f;
	private float yBreathMin = -1.5f;

	private bool IsBreathingAdjustCanStart;
	private bool IsBreathingAdjustmentReallyCanStart;
	private bool IsCameraLookOutChanged;

	private int cameraLookOutChangeCounter;
	private bool IsCameraNotMovingAtAll;

	private bool IsPlayerFiredReally;

	int recoilOffCounter;

	private Vector3 storedCameraLookout1;
	private Vector3 storedCameraLookout2;
	private int counterForCameraLookoutChecking;

	private int zoomButtonOnCounter;
	private int screenTouchOnCounter;

	private Vector2 zoomInReferencePoint;
	private Vector2 zoomOutReferencePoint;

	Vector2 MouseTouchButton;
	Vector2 MouseRelativeTouchButton;

	float calcZoomInDistance;
	float calcZoomOutDistance;

	float xDistance;
	float yDistance;

	Vector2 sampPoint;

	Vector3 WheretoLook;
	Touch oneTouch;

	float xRecoil;
	float yRecoil;

	/// <summary>
	/// The look point captured when breathing starts; sway is added to its y and its x is held.
	/// </summary>
	Vector3 pivotCameraLookOut;
	float yBreath;
	bool IsYBreathIncreasing;

	float currentWidth;
	float currentHeight;

	float yValueHere;


	float sensitiveXPos;
	float indexFloat;

	/// <summary>
	/// Scale from native to real screen size. Both stay zero until CalculateVariousRectangles runs
	/// in the first OnGUI.
	/// </summary>
	float rx;
	float ry;


	/// <summary>
	/// Needs objects tagged GameController, Player and MainCamera to exist. Both PlayerPrefs flags
	/// must hold strings that bool.Parse accepts, such as the ToString output ChiefControlScript
	/// saves, or bool.Parse throws.
	/// </summary>
	void Awake ()
	{
		oneFont = (Font)Resources.Load ("AERO", typeof(Font));	

		customTextStyle1 = new GUIStyle ();
		customTextStyle1.font = oneFont;
		customTextStyle1.normal.textColor = Color.white;
		customTextStyle1.fontSize = 40;


		localGameController = GameObject.FindGameObjectWithTag ("GameController");
		localGameControllerMaster = localGameController.GetComponent<GameControllerMaster> ();

		localPlayer = GameObject.FindGameObjectWithTag ("Player");
		localPlayerMaster = localPlayer.GetComponent<PlayerControllerNew> ();

		gameCamera = GameObject.FindGameObjectWithTag ("MainCamera");	

		transform.position = cameraInitialPos;
		cameraLookOut = cameraInitLookOut;

		IsNVScopeOn = false;

		ZoomValue = 1;

		// The zoom base starts at the unzoomed position, so AdjustZoom has a target before any
		// button press.
		tempCameraZoomPos = cameraInitialPos;
		IsScreenTouchSelected = false;
		IsZoomButtonSelected = false;

		sensitiveValue = 3;


		IsLocalBreathEnabled = bool.Parse (PlayerPrefs.GetString (HashIDs.IsBreathingEnabledStr));
		IsLocalRecoilEnabled = bool.Parse (PlayerPrefs.GetString (HashIDs.IsRecoilEnabledStr));


		breatingStartCounter = 0;
		IsBreathingAdjustCanStart = false;
		IsBreathingAdjustmentReallyCanStart = false;

		IsCameraLookOutChanged = false;

		IsCameraNotMovingAtAll = false;

	}

	/// <summary>
	/// Order matters here. LookAt uses the look point left by last frame's breathing and recoil,
	/// and the release counters run before the stability check reads IsCameraLookOutChanged. Recoil
	/// runs after breathing, so its kick lands on the swayed point.
	/// </summary>
	void Update ()
	{

		SmoothLookAt ();
		AdjustZoom ();

		MakeCameraLookOutChangeOff ();
		MakeScreenTouchOff ();
		MakeZoomButtonOff ();
		SetZoomMaxValue ();

		CheckForCameraStableOrNot ();

		AdjustForBreathing ();
		AdjustForRecoil ();

	}

	void CheckForCameraStableOrNot ()
	{

		// Any move from input holds the counter at 0, so the 102-frame check only starts once
		// MakeCameraLookOutChangeOff clears the flag.
		if (!IsCameraLookOutChanged) {

			counterForCameraLookoutChecking += 1;

			// Any integer modulo 1 is 0, so this copy happens on every counted frame.
			if (counterForCameraLookoutChecking % 1 == 0) {
				storedCameraLookout1 = cameraLookOut;
			}

			if (counterForCameraLookoutChecking % 101 == 0) {
				storedCameraLookout2 = cameraLookOut;
			}

			// On frame 102, stored1 holds that frame's look point and stored2 holds the one from
			// frame 101. If they are equal, or only breathing moved it, breathing is armed and the
			// count restarts.
			if (counterForCameraLookoutChecking % 102 == 0) {
				if (storedCameraLookout1 == storedCameraLookout2 || IsBreathingAdjustmentReallyCanStart) {
					IsCameraNotMovingAtAll = true;
					counterForCameraLookoutChecking = 0;

					IsBreathingAdjustCanStart = true;
					breatingStartCounter = 0;

				} else {
					IsCameraNotMovingAtAll = false;
					counterForCameraLookoutChecking = 0;
				}
			}


		} else {
			IsCameraNotMovingAtAll = false;
			counterForCameraLookoutChecking = 0;
		}
	}

	/// <summary>
	/// Runs every frame, so switching guns changes the cap at once. A ZoomValue above the new cap
	/// stays until the next click, which wraps it to 1 because ZoomValue &lt; ZoomMaxValue fails.
	/// </summary>
	void SetZoomMaxValue ()
	{
		switch (localPlayerMaster.currentGunNumber) {

		case HashIDs.Gun1Number:ZoomMaxValue = 3;break;

		case HashIDs.Gun2Number:ZoomMaxValue = 4;break;

		case HashIDs.Gun3Number:ZoomMaxValue = 5;break;

		default:ZoomMaxValue = 3;break;
		}
	}

	/// <summary>
	/// Debounces the zoom button: 25 Update frames after a click the flag drops and the button
	/// accepts clicks again.
	/// </summary>
	void MakeZoomButtonOff ()
	{
		if (IsZoomButtonSelected) {

			zoomButtonOnCounter += 1;

			if (zoomButtonOnCounter % 25 == 0) {
				zoomButtonOnCounter = 0;
				IsZoomButtonSelected = false;
			}
		}
	}

	/// <summary>
	/// Applies the same 25-frame release to IsScreenTouchSelected. While that flag is set,
	/// MoveByTouchNew skips every touch.
	/// </summary>
	void MakeScreenTouchOff ()
	{
		if (IsScreenTouchSelected) {

			screenTouchOnCounter += 1;

			if (screenTouchOnCounter % 25 == 0) {
				screenTouchOnCounter = 0;
				IsScreenTouchSelected = false;
			}
		}
	}

	/// <summary>
	/// MoveByMouseNew and MoveByTouchNew zero the counter on each move, and it is not zeroed here.
	/// The flag therefore clears 101 Update frames after the last move.
	/// </summary>
	void MakeCameraLookOutChangeOff ()
	{
		if (IsCameraLookOutChanged) {

			cameraLookOutChangeCounter += 1;

			if (cameraLookOutChangeCounter % 101 == 0) {

				IsCameraLookOutChanged = false;

			} 
		}
	}

	void SmoothLookAt ()
	{

		transform.LookAt (cameraLookOut);
	}

	/// <summary>
	/// Only recomputes the zoom base while the button flag is set, which is the 25 frames after a
	/// click. For ZoomValue 3, tempZ × 75 ≈ 20.09, so the base becomes (0,40,-79.91).
	/// </summary>
	void AdjustZoom ()
	{

		if (IsZoomButtonSelected) {

			switch (ZoomValue) {

			case 1:tempZ = 0f;break;

			case 2:tempZ = 0.17857143f;break;

			case 3:tempZ = 0.267857131f;break;

			case 4:tempZ = 0.482142866f;break;

			case 5:tempZ = 0.535714269f;break;

			default:tempZ = 0f;break;
			}




			tempCameraZoomPos = cameraInitialPos + new Vector3 (0f, 0f, tempZ * maxValue);
		}

		// The camera follows the look point sideways and stays 10 units above it. From the start
		// look point (0,40,0), the target is (0,50,-100) before zoom.
		tempCameraFinalZoomPos = tempCameraZoomPos + new Vector3 (cameraLookOut.x, cameraLookOut.y - 30, 0f);

		// Moves at 10 units per second and stops once within 1 unit, so the camera can rest up to
		// 1 unit short of the target.
		if (Vector3.Distance (transform.position, tempCameraFinalZoomPos) > 1) {


			transform.position = Vector3.MoveTowards (transform.position, 
														tempCameraFinalZoomPos, 
														10f * Time.deltaTime);


		}
	
	}

	/// <summary>
	/// Acts only on the frame the left button goes down. The mouse point is divided by rx and ry
	/// into native units and compared with the screen centre at (960,540).
	/// </summary>
	void MoveByMouseNew ()
	{
		if (Input.GetMouseButtonDown (0)) {
			MouseTouchButton = new Vector2 (
				Input.mousePosition.x / rx, Input.mousePosition.y / ry);
			Ray ray = gameCamera.camera.ScreenPointToRay (
				MouseTouchButton);
			Plane hPlane = new Plane (Vector3.back, new Vector3 (0,0,0));
			float distance = 0; 
			// The look point only moves when the ray meets the z = 0 plane.
			if (hPlane.Raycast (ray, out distance)) {	
				WheretoLook = ray.GetPoint(distance);
				xDistance = MouseTouchButton.x - zoomInReferencePoint.x;
				yDistance = MouseTouchButton.y - zoomInReferencePoint.y;

				if (Mathf.Abs(xDistance) < touchLeftRightLimit) {
					// For a click at native (1160,640), the offsets 200 and 100 shift the look
					// point by (1,0.5) before clamping.
					sampPoint = new Vector2(xDistance/200, yDistance/200);
					xDistance = cameraLookOut.x+sampPoint.x;
					yDistance = cameraLookOut.y+sampPoint.y;
					cameraLookOut = new Vector3(Mathf.Clamp(xDistance, -camLRClamp,camLRClamp),Mathf.Clamp(yDistance, camBClamp,
						camTClamp),0);
					
					IsCameraLookOutChanged = true;
					cameraLookOutChangeCounter = 0;
				}

			}
		}
	}

	/// <summary>
	/// Runs for every active touch on each OnGUI call, so a held finger keeps steering and each
	/// touch adds its own shift.
	/// </summary>
	void MoveByTouchNew ()
	{

		if (Input.touches.Length > 0) {
			for (int i =0; i < Input.touches.Length; i++) {
				oneTouch = Input.GetTouch (i);
				MouseTouchButton = new Vector2 (
					oneTouch.position.x / rx, oneTouch.position.y / ry);
				if (!IsScreenTouchSelected) {
					Ray ray = gameCamera.camera.ScreenPointToRay (
						MouseTouchButton);
					Plane hPlane = new Plane (Vector3.back, new Vector3 (0,40,0));
					float distance = 0; 
					if (hPlane.Raycast (ray, out distance)) {	
						WheretoLook = ray.GetPoint (distance);
						xDistance = MouseTouchButton.x - zoomInReferencePoint.x;
						yDistance = MouseTouchButton.y - zoomInReferencePoint.y;

						if (Mathf.Abs (xDistance) < touchLeftRightLimit) {

							// At sensitivity 3, a touch 100 right of and 100 above centre shifts
							// by (100/2500, 100/2250) ≈ (0.04, 0.044). At 300 right the x divisor
							// becomes 2250, giving 0.133. Higher sensitivity values pick smaller
							// divisors and so bigger shifts.
							if (Mathf.Abs (xDistance) < touchLRCloseLimit) {
								sampPoint = new Vector2 (xDistance / scalinSoftFactor, yDistance / scalinFactor);
							} else {
								sampPoint = new Vector2 (xDistance / scalinFactor, yDistance / scalinFactor);
							}
						
							xDistance = cameraLookOut.x + sampPoint.x;
							yDistance = cameraLookOut.y + sampPoint.y;
						
							cameraLookOut = new Vector3 (Mathf.Clamp (xDistance, -camLRClamp, camLRClamp), Mathf.Clamp (yDistance, 
							                                                                 camBClamp,
							                                                                 camTClamp), 0);

							IsCameraLookOutChanged = true;
							cameraLookOutChangeCounter = 0;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// While the player can fire, the counter starts again each frame and the look point kicks 0.05
	/// left and up; after that the kick runs on until the counter reaches 11, ten frames more.
	/// </summary>
	void AdjustForRecoil ()
	{

		if (IsLocalRecoilEnabled) {

			if (localPlayerMaster.IsPlayerCanFire) {

				IsPlayerFiredReally = true;

				recoilOffCounter = 0;
			}

			if (IsPlayerFiredReally) {
			
				recoilOffCounter += 1;

				// Each active frame adds 0.05 left and up. One fireable frame followed by the
				// ten-frame tail therefore moves the look point 0.55 each way in total, within the
				// clamps.
				xRecoil = cameraLookOut.x - 0.05f;
				yRecoil = cameraLookOut.y + 0.05f;
				cameraLookOut = new Vector3 (Mathf.Clamp (xRecoil, -camLRClamp, camLRClamp), Mathf.Clamp (yRecoil, 
				                                                         camBClamp,
				                                                                         camTClamp), 0);

				if (recoilOffCounter % 11 == 0) {
					IsPlayerFiredReally = false;
				}

			}

		}
	}

	/// <summary>
	/// Runs only while the stability check holds IsCameraNotMovingAtAll. Any look change from input
	/// drops both flags, so the next stable period captures a fresh pivot.
	/// </summary>
	void AdjustForBreathing ()
	{

		if (IsLocalBreathEnabled) {

			if (IsCameraNotMovingAtAll) {

				// This guard stops the pivot from being recaptured when the stability check
				// re-arms IsBreathingAdjustCanStart every 102 frames during sway.
				if (IsBreathingAdjustCanStart && !IsBreathingAdjustmentReallyCanStart) {
					pivotCameraLookOut = cameraLookOut;
					yBreath = 0f;
					IsBreathingAdjustCanStart = false;
					IsYBreathIncreasing = true;
					IsBreathingAdjustmentReallyCanStart = true;
				}

				if (IsBreathingAdjustmentReallyCanStart) {

					// yBreath climbs 0.04 per frame until it passes 1.5 (about 1.52 after 38
					// steps), then falls to -1.5 and turns again. This makes a triangle wave of
					// roughly 76 frames per sweep.
					if (IsYBreathIncreasing) {
						yBreath += 0.04f;
					} else {
						yBreath -= 0.04f;
					}

					if (yBreath >= yBreathMax) {
						IsYBreathIncreasing = false;		
					}

					if (yBreath <= yBreathMin) {
						IsYBreathIncreasing = true;		
					}

					yValueHere = pivotCameraLookOut.y + yBreath;
					

					// Rebuilds the look point from the pivot each frame, so a recoil kick added
					// later in the same Update lasts only until the next breathing step.
					cameraLookOut = new Vector3 (Mathf.Clamp (pivotCameraLookOut.x, -camLRClamp, camLRClamp), Mathf.Clamp (yValueHere, 
					                                                                                   camBClamp,
					                                                    								camTClamp), 0);

				}

			} else {

				IsBreathingAdjustCanStart = false;
				IsBreathingAdjustmentReallyCanStart = false;
				breatingStartCounter = 0;

			}

		}
	}

	/// <summary>
	/// Takes the main camera's near-plane corners in world space and stores the bottom and right
	/// edge lengths times 1000. The Vector2 conversion drops z.
	/// </summary>
	void CalculateScreenSizeInWorldCoords ()
	{
		
		Vector2 bottomLeft = 
			gameCamera.camera.ViewportToWorldPoint (
				new Vector3 (0, 0, gameCamera.camera.nearClipPlane));
		Vector2 bottomRight = 
			gameCamera.camera.ViewportToWorldPoint (new Vector3 (1, 0, gameCamera.camera.nearClipPlane));
		Vector2 topRight = 
			gameCamera.camera.ViewportToWorldPoint (
				new Vector3 (1, 1, gameCamera.camera.nearClipPlane));

		worldScreenWidth = (bottomRight - bottomLeft).magnitude * 1000;
		worldScreenHeight = (topRight - bottomRight).magnitude * 1000;
		
	}

	/// <summary>
	/// Draws, with Debug lines, a square outline through position in the plane with the given
	/// normal, plus both diagonals and the normal in red.
	/// </summary>
	void DrawPlane (Vector3 position, Vector3 normal)
	{ 
		Vector3 v3;
		
		// Crossing a vector with a parallel one gives zero, so a normal along forward is crossed
		// with up instead to get an in-plane half diagonal.
		if (normal.normalized != Vector3.forward) {
			v3 = Vector3.Cross (normal, Vector3.forward).normalized * normal.magnitude; 
		} else {
			v3 = Vector3.Cross (normal, Vector3.up).normalized * normal.magnitude;
		}		
		
		var corner0 = position + v3;
		var corner2 = position - v3;
		
		var q = Quaternion.AngleAxis (90f, normal);
		v3 = q * v3;
		var corner1 = position + v3;
		var corner3 = position - v3;
		
		Debug.DrawLine (corner0, corner2, Color.green);
		Debug.DrawLine (corner1, corner3, Color.green);
		Debug.DrawLine (corner0, corner1, Color.green);
		Debug.DrawLine (corner1, corner2, Color.green);
		Debug.DrawLine (corner2, corner3, Color.green);
		Debug.DrawLine (corner3, corner0, Color.green);
		Debug.DrawRay (position, normal, Color.red);
	}

	/// <summary>
	/// Maps sensitiveValue 0..5 to the touch divisors and the marker's x position. The line width
	/// is 10 + index × 44, so sensitivity 3 draws a 142-wide line and puts the marker at x 148.
	/// </summary>
	void AdjustSensitiveMarkRect ()
	{
		switch (sensitiveValue) {

		case 0:
			sensitiveXPos = 15f;
			indexFloat = 0f;
			scalinFactor = 2800f;
			scalinSoftFactor = 3000;
			break;
		case 1: 
			scalinFactor = 2600f;
			scalinSoftFactor = 2800f;
			sensitiveXPos = 59f;
			indexFloat = 1f;
			break;
		case 2: 
			scalinFactor = 2400f;
			scalinSoftFactor = 2650f;
			sensitiveXPos = 104f;
			indexFloat = 2f;
			break;
		case 3:
			scalinFactor = 2250f;
			scalinSoftFactor = 2500f;
			sensitiveXPos = 148f;
			indexFloat = 3f;
			break;
		case 4:
			scalinFactor = 2100f;
			scalinSoftFactor = 2300f;
			sensitiveXPos = 192f;
			indexFloat = 4f;
			break;
		case 5: 
			scalinFactor = 2000f;
			scalinSoftFactor = 2150f;
			sensitiveXPos = 235f;
			indexFloat = 5f;
			break;
		default: 
			scalinFactor = 2250f;
			scalinSoftFactor = 2500f;
			sensitiveXPos = 15f;
			indexFloat = 0f;
			break;
		}

		sensitiveMarkRect = new Rect (sensitiveXPos,
		                              500f,
		                              50f,
		                              50f);

		sensitiveLineRect = new Rect (30f,
		                              450f,
		                              10f+indexFloat*44f,
		                              80f);
	}

	/// <summary>
	/// Uses the same table with 200 × currentGunNumber added to both divisors, so higher gun
	/// numbers turn more slowly. Sensitivity 3 with gun number 2 gives 2650 and 2900.
	/// </summary>
	void AdjustSensitiveMarkRectOld ()
	{
		switch (sensitiveValue) {
			
		case 0: 
			sensitiveXPos = 15f;
			indexFloat = 0f;

			scalinFactor = 2800f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 3000f + 200*localPlayerMaster.currentGunNumber;
			break;
		case 1: 
			scalinFactor = 2600f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2800f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 59f;
			indexFloat = 1f;
			break;
		case 2: 
			scalinFactor = 2400f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2650f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 104f;
			indexFloat = 2f;
			break;
		case 3: 
			scalinFactor = 2250f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2500f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 148f;
			indexFloat = 3f;
			break;
		case 4: 
			scalinFactor = 2100f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2300f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 192f;
			indexFloat = 4f;
			break;
		case 5: 
			scalinFactor = 2000f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2150f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 235f;
			indexFloat = 5f;
			break;
		default: 
			
			scalinFactor = 2250f + 200*localPlayerMaster.currentGunNumber;
			scalinSoftFactor = 2500f + 200*localPlayerMaster.currentGunNumber;
			sensitiveXPos = 15f;
			indexFloat = 0f;
			break;
		}
		
		sensitiveMarkRect = new Rect (sensitiveXPos,
		                              500f,
		                              50f,
		                              50f);
		
		sensitiveLineRect = new Rect (30f,
		                              450f,
		                              10f+indexFloat*44f,
		                              80f);
	}

	void OnGUI ()
	{

		// rx and ry must be set here before they build the GUI matrix. AdjustSensitiveMarkRect
		// then runs before drawing, so the bar reflects a click from the previous call.
		CalculateVariousRectangles ();
		
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (rx, 
		                                                                          ry, 1));


		CalculateScreenSizeInWorldCoords ();

		AdjustSensitiveMarkRect ();

		if (ZoomValue == 1) {
			GUI.DrawTexture (crossHairsRect, gunCHTex [localPlayerMaster.currentGunNumber]);
		} else {
			GUI.DrawTexture (crossHairsRect, gunCHZTex [localPlayerMaster.currentGunNumber]);
		}

		GUI.DrawTexture (sensitiveRect, sensitiveTex);

		GUI.DrawTexture (sensitiveLineRect, sensitiveLineTex);
		GUI.DrawTexture (sensitiveMarkRect, sensitiveMarkTex);

		// The dummy rect covers the bar plus 40 more below it. Each click steps sensitivity up to
		// 5 and then wraps back to 0.
		if (GUIButtonNoButtonStyle (sensitiveDummyRect, sensitiveTex)) {
			if (sensitiveValue < 5) {
				sensitiveValue += 1;
			} else {
				sensitiveValue = 0;
			}
		}

		// The texture is drawn for the current ZoomValue before the click changes it. A click
		// during the 25-frame hold still hits the button but changes nothing.
		if (GUIButtonNewStyle (zoomTopRect, RightZoomButtonON ()) && !IsZoomButtonSelected) {

			IsZoomButtonSelected = true;

			if (ZoomValue < ZoomMaxValue) {
					
				ZoomValue += 1;
			} else {
				ZoomValue = 1;
			}

			zoomButtonOnCounter = 0;
		}

		// Look input is read only while the game controller reports no pause.
		if (!localGameControllerMaster.IsGamePaused) {
			MoveByMouseNew ();
			MoveByTouchNew ();
		}
	}

	/// <summary>
	/// Returns the zoom button image for ZoomValue, limited to the current gun's cap. Any value
	/// outside the gun's range falls back to zoomTopButton1.
	/// </summary>
	Texture2D RightZoomButtonON ()
	{
		switch (localPlayerMaster.currentGunNumber) {

		case HashIDs.Gun1Number: switch (ZoomValue) {
			case 1:return zoomTopButton1;
			case 2: return zoomTopButton2;
			case 3: return zoomTopButton3;
			default:return zoomTopButton1;
			}

		case HashIDs.Gun2Number: switch (ZoomValue) {
			case 1:return zoomTopButton1;
			case 2: return zoomTopButton2;
			case 3: return zoomTopButton3;
			case 4: return zoomTopButton4;
			default:return zoomTopButton1;
			}
			
		case HashIDs.Gun3Number: switch (ZoomValue) {
			case 1:return zoomTopButton1;
			case 2: return zoomTopButton2;
			case 3: return zoomTopButton3;
			case 4: return zoomTopButton4;
			case 5: return zoomTopButton5;
			default:return zoomTopButton1;
			}
			
		default: switch (ZoomValue) {
			case 1:return zoomTopButton1;
			case 2: return zoomTopButton2;
			case 3: return zoomTopButton3;
			default:return zoomTopButton1;
			}
		}
	}

	/// <summary>
	/// Draws no texture of its own and returns the GUI.Button click result for the rect.
	/// </summary>
	bool GUIButtonNoButtonStyle (Rect localRect, Texture2D localTex)
	{
		return GUI.Button (localRect, string.Empty, string.Empty);
	}

	/// <summary>
	/// Draws the texture stretched first, then lays the button over it so clicks register on the
	/// image.
	/// </summary>
	bool GUIButtonNewStyle (Rect localRect, Texture2D localTex)
	{
		GUI.DrawTexture (localRect, localTex, ScaleMode.StretchToFill);
		return GUI.Button (localRect, string.Empty, string.Empty);
	}

	void CalculateVariousRectangles ()
	{

		// currentWidth starts at 0, so the first call always computes. Later calls redo the work
		// only on a resolution change.
		if (currentWidth != Screen.width || currentHeight != Screen.height) {
			
			currentWidth = Screen.width;
			currentHeight = Screen.height;

			rx = Screen.width / nativeWidth; 
			ry = Screen.height / nativeHeight;

			// The screen centre in native units, which is (960,540) at any resolution.
			zoomInReferencePoint = 
				new Vector2 ((Screen.width * 0.5f) / rx, 
			             (Screen.height * 0.5f) / ry);
			
			sensitiveRect = new Rect (30f,
			                          450f,
			                          240f,
			                          80f);
			
			sensitiveDummyRect = new Rect (30f,
			                               450f,
			                               240f,
			                               120f);
			
			zoomTopRect = new Rect (60, 750, 180, 180);
			
			crossHairsRect = new Rect (0f, 
			                           0f, 
			                           nativeWidth, 
			                           nativeHeight);
		}
	}

}

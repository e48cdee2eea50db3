/*
 * Derives an animation frame number from the game clock. Text images are shown for frames 0–5 and
 * zombie images for frames 6–11. The last zombie image holds until frame 22, and after that
 * nothing is drawn again. Because the clock counts from startup, the phase at which the scene
 * starts decides which part is seen. For example, at Time.time 1.5 the frame is 15, so only the
 * held last image appears.
 */
using UnityEngine;

/// <summary>
/// Plays a timed sequence once: six text frames, then six zombie frames, with both sounds as the
/// zombie half starts.
/// </summary>
public class TestControlScript : MonoBehaviour {

    public AudioClip firstEffectSound;
    public AudioClip secondEffectSound;
    /// <summary>
    /// Frames index these arrays from 0 to 5, so each must keep at least six entries if resized in
    /// the inspector.
    /// </summary>
    public Texture2D[] textTextures = new Texture2D[6];
    public Texture2D[] firstZombTexs = new Texture2D[6];
    private Rect textureRect;
    private Rect firstZombRect;
    private Rect secondZombRect;
    private GUIStyle customStyle1;
    
	private float nativeWidth = 1920;
    private float nativeHeight = 1080;
    
    private bool IsFullCycleFinished;
    
    void Awake()
    {
        customStyle1 = new GUIStyle();
        customStyle1.fontSize = 40;
        customStyle1.normal.textColor = Color.white;
        
        textureRect = new Rect(0.0f, 0.0f, nativeWidth, nativeHeight);
        firstZombRect = new Rect(0.0f, 0.0f, nativeWidth, nativeHeight);
        // The second rectangle is set up but the drawing code uses only the first two rectangles.
        secondZombRect = new Rect(1100.0f, 300.0f, 200.0f, 80.0f);
        
        IsFullCycleFinished = false; 	
    	IsFirstPartFinished = false; 
    	IsSecondPartFinished = false; 	
    	IsFirstSoundPlayed = false; 
    	IsSecondSoundPlayed = false;
        
    }
    
    private bool IsFirstPartFinished;
    private bool IsSecondPartFinished;
    private bool IsFirstSoundPlayed;
    private bool IsSecondSoundPlayed;

	void OnGUI() {
	
		float xMatrix = Screen.width / nativeWidth;
		float yMatrix = Screen.height / nativeHeight;
		GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xMatrix, yMatrix, 1f));
		
		// Ten frames per second over a 24-frame cycle. At Time.time 3.45, (int)34.5 is 34, and 34
		// % 24 is 10.
		int frame = (int) (Time.time * 10) % 24;
		
		if(!IsFullCycleFinished)
		{
			if ( frame < 6 ) 
			{
				GUI.DrawTexture(textureRect,textTextures[frame]);
			}
			else 
			{
				// The sound only fires on frame 6, so if that frame is skipped it is not played at
				// all.
				if(frame < 7 && !IsFirstSoundPlayed)
				{
					AudioSource.PlayClipAtPoint(firstEffectSound, Vector3.zero, 0.5f);
					IsFirstSoundPlayed = true;
				}
				// Once set this stays true, so the zombie part keeps running even if later frames
				// are small.
				IsFirstPartFinished = true;
				
			}
			
			// On frame 6 this block runs in the same call that set the flag, so the first zombie
			// image appears without a gap.
			if(IsFirstPartFinished)
			{
				if( frame < 12)
				{
					if(!IsSecondSoundPlayed)
					{
						AudioSource.PlayClipAtPoint(secondEffectSound, Vector3.zero, 0.5f);
						IsSecondSoundPlayed = true;
					}
					// Subtracting 6 maps frames 6–11 onto array slots 0–5.
					GUI.DrawTexture(firstZombRect,firstZombTexs[frame - 6]);
				}
				else
				{
					IsSecondPartFinished = true;
					// Frames 12–21 keep showing the final zombie image.
					GUI.DrawTexture(firstZombRect, firstZombTexs[5]);
				}
			}
	
			// Frame 22 ends the cycle for good, since no code clears this flag.
			if(frame >= 22)
				IsFullCycleFinished = true;
		}
	}
}

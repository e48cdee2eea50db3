/*
 * Shows the five stored top names and scores in a fixed 1920x1080 layout, with a button back to
 * the start scene. Start builds the text style and copies the scores from PlayerPrefs once. Every
 * OnGUI pass then sets the screen scale and draws the background, the score rows and the button,
 * in that order, so later items appear on top. The row and button rectangles are rebuilt only when
 * the screen size changes. They are filled on the first pass because the stored size starts at
 * zero.
 */
using UnityEngine;

public class TopScoreControlScript : MonoBehaviour {

    public Texture2D backGround;
    public Texture2D backToMenuButton;

    public AudioClip buttonSelSound;

    private Rect backToMenuRect;

    private float nativeWidth = 1920;
    private float nativeHeight = 1080;

    private float currentWidth;
    private float currentHeight;

    private Font oneFont;
    private GUIStyle customTextStyle1;

    private Rect[] NamesRect = new Rect[5];
    private Rect[] ScoreRect = new Rect[5];

    /// <summary>
    /// OneSet is a struct, so the array already holds five default entries, and writes to
    /// ScoreSets[i].Name change the element in place rather than a copy.
    /// </summary>
    private OneSet[] ScoreSets = new OneSet[5];

    //-----------------------------------------------------------------------
    void Start()
    {
        // The font is looked up by name under a Resources folder.
        oneFont = (Font)Resources.Load("AERO", typeof(Font));
        customTextStyle1 = new GUIStyle();
        customTextStyle1.font = oneFont;
        customTextStyle1.normal.textColor = Color.white;
        customTextStyle1.fontStyle = FontStyle.Bold;
        customTextStyle1.fontSize = 60;

        GetTheValues();
    }

    //-----------------------------------------------------------------------
    void GetTheValues() {

        // Slot 0 is read from the first name and score keys and drawn in the top row. Missing keys
        // read as the PlayerPrefs defaults.
        ScoreSets[0].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr1);
        ScoreSets[0].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr1);

        ScoreSets[1].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr2);
        ScoreSets[1].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr2);

        ScoreSets[2].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr3);
        ScoreSets[2].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr3);

        ScoreSets[3].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr4);
        ScoreSets[3].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr4);

        ScoreSets[4].Name = PlayerPrefs.GetString(HashIDs.TopScoreNameStr5);
        ScoreSets[4].Score = PlayerPrefs.GetInt(HashIDs.TopScoreStr5);
    }

    //-----------------------------------------------------------------------
    void OnGUI()
    {

        CheckCurrentResolution();
        // Scaling by screen over native size lets all rectangles stay in 1920x1080 units. At
        // 960x540 both factors are 0.5.
        float xMatrix = Screen.width / nativeWidth;
        float yMatrix = Screen.height / nativeHeight;
        GUI.matrix = Matrix4x4.TRS(Vector3.zero, Quaternion.identity, new Vector3(xMatrix, yMatrix, 1f));


        GUI.DrawTexture(new Rect(0, 0, nativeWidth, nativeHeight), backGround, ScaleMode.StretchToFill);
        
        DrawAllScoreValues();

        if (GUIButtonNewStyle(backToMenuRect, backToMenuButton))
        {
            AudioSource.PlayClipAtPoint(buttonSelSound, transform.position);
            Application.LoadLevel(HashIDs.StartScreenSceneNumber);
        }
    }

    //-----------------------------------------------------------------------
    void DrawAllScoreValues() {

        // The bound of 5 matches the lengths of the three parallel arrays, whose same index pairs
        // a name with its score.
        for (int i = 0; i < 5; i++) {
            GUI.Box(NamesRect[i], ScoreSets[i].Name, customTextStyle1);
            GUI.Box(ScoreRect[i], ScoreSets[i].Score.ToString(), customTextStyle1);
        }

    }

    //-----------------------------------------------------------------------
    bool GUIButtonNewStyle(Rect localRect, Texture2D localTex)
    {
        GUI.DrawTexture(localRect, localTex, ScaleMode.StretchToFill);
        return GUI.Button(localRect, "", "");
    }

    //-----------------------------------------------------------------------
    void CheckCurrentResolution()
    {
        if (currentWidth != Screen.width || currentHeight != Screen.height)
        {
            currentWidth = Screen.width;
            currentHeight = Screen.height;
            CalculateVariousRectangles();
        }
    }

    //-----------------------------------------------------------------------
    void CalculateVariousRectangles()
    {

        backToMenuRect = new Rect(1400, 200, 360, 90);

        //-----------------
        for (int i = 0; i < 5; i++) { 
            // Rows are 100 units apart from y 300, so the fifth row is at y 700. Names sit at x
            // 500 and scores at x 1000 on the same row.
            NamesRect[i] =  new Rect(500, 300 + i*100, 200, 50); 
            ScoreRect[i] = new Rect(1000, 300 + i*100, 100, 50); 
        }

    }

    //-----------------------------------------------------------------------
    private struct OneSet {
        public string Name;
        public int Score;
    }

}

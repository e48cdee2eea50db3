/*
 * Once the game controller reports that all civilians are lost, draws a popup image on every GUI
 * pass, plays a sound once and grows the image for a short animation. Awake caches the controller
 * and the SFX volume. OnGUI rebuilds the base rectangle whenever the screen size changes, then
 * enlarges it step by step.
 */
using UnityEngine;

public class CivilianLostScript : MonoBehaviour
{
    public Texture2D civilLostButton;
    public AudioClip civilLostSound;

    private Rect clButtNormalRect, clButtRect;
    private int counterForEffect;
    float currentWidth, currentHeight;
    private bool IsPopupDone;

    private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;
    private bool IsCvlLostSoundPlayed;
    private float sfxValue;
    
    void Awake()
    {
        sfxValue = PlayerPrefs.GetInt(HashIDs.SFXVolumeLevelStr) / 100.0f;

        IsCvlLostSoundPlayed = false;
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();

        counterForEffect = 0;
        IsPopupDone = false;
    }
    
    void OnGUI()
    {
        if (localGameControllerMaster.IsAllCiviliansLost)
        {
            CheckCurrentResolution();
            if (!IsCvlLostSoundPlayed)
            {
                AudioSource.PlayClipAtPoint(civilLostSound, this.transform.position, sfxValue / 2.0f);
                IsCvlLostSoundPlayed = true;
            }
            ModifyTheRect();
            GUI.Box(clButtRect, civilLostButton, GUIStyle.none);
        }
    }

    void ModifyTheRect()
    {
        if (!IsPopupDone)
        {
            // Each call shifts the rectangle 1 left and up and adds 1 to its width and 0.5 to its
            // height. Unity may call OnGUI several times per frame, so growth is counted per call.
            counterForEffect++;
            float x = clButtRect.x;
            float y = clButtRect.y;
            float w = clButtRect.width;
            float h = clButtRect.height;
            clButtRect = new Rect((x - (1.0f)), (y - (1.0f)), (w + (1.0f)), (h + (0.5f)));
            if (counterForEffect > 50)
            {
                IsPopupDone = true;
            }
        }
    }
    
    void CheckCurrentResolution()
    {
        // The sizes start at 0, so the first check computes the rectangle.
        if (currentWidth != Screen.width || currentHeight != Screen.height)
        {
            currentWidth = Screen.width;
            currentHeight = Screen.height;
            CalculateVariousRectangles();
        }
    }
    void CalculateVariousRectangles()
    {
        // For example, a 1000x800 screen gives x 450, y 320, width 180 and height 96.
        clButtNormalRect = new Rect(Screen.width * 0.45f, Screen.height * 0.4f, Screen.width * 0.18f, Screen.height * 0.12f);
        clButtRect = clButtNormalRect;
    }
    
}

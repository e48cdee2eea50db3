/*
 * Removes this blood effect on its 51st Update, once the frame counter passes 50.
 */
using UnityEngine;

public class MajorBloodScript : MonoBehaviour 
{ 
    int birthCounter;

    void Awake() 
    {
        birthCounter = 0;
    }

    void Update ()
    {
        birthCounter++;

        if (birthCounter > 50)
        {
            Destroy(this.gameObject);
        }
    } 
}

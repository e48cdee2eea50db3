/*
 * Spins a propeller at 1600 degrees per second about world up and eases it toward its parent's
 * position at 5 units per second, freezing both while the game is paused.
 */
using UnityEngine;

public class MainPropellerScript : MonoBehaviour 
{ 
	private Vector3 rotationIncr   = new Vector3(0, 15, 0);
	Vector3 localRotation;
	
	private GameObject localGameController;
    private GameControllerMaster localGameControllerMaster;

    private Vector3 tempCalcPosition;

    void Awake() 
    {
        localGameController = GameObject.FindGameObjectWithTag("GameController");
        localGameControllerMaster = localGameController.GetComponent<GameControllerMaster>();
    }

    void Update ()
    {
        if (!localGameControllerMaster.IsGamePaused)
        {
            // Needs a parent; the helicopter sets one on spawn, and rereading its position each
            // frame lets the propeller follow the moving body.
            tempCalcPosition = transform.parent.transform.position;
            transform.position = Vector3.MoveTowards(transform.position, tempCalcPosition, 5 * Time.deltaTime);
            transform.Rotate(Vector3.up * 1600 * Time.deltaTime, Space.World);
        }
    } 

    void OnGUI() 
    {
    
    }
}

using UnityEngine;

// A civilian: zombies and bombs lower Health; at 0 it dies once, is counted as lost and goes 101 frames later.
public class CivilianScript : MonoBehaviour 
{
	public enum CivState{Idle, Die};
	public CivState currentState=CivState.Idle;
	public int Health=100;

	private Animator anim;
	private HashIDs hash;
	private GameControllerMaster localGameControllerMaster;
	private int deathStateCounter;

	void Awake()
	{
		anim=GetComponent<Animator>();
		hash=GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<HashIDs>();
		localGameControllerMaster=GameObject.FindGameObjectWithTag(Tags.gameController).GetComponent<GameControllerMaster>();
		deathStateCounter=0;
	}

	void Update()
	{
		if(Health<=0 && currentState!=CivState.Die)
		{
			anim.SetBool(hash.civilDyinBool, true);

			// The controller shows the civilian-lost icon while IsOneCivilianLost is set, and its
			// counter must restart with it.
			localGameControllerMaster.NoOfCiviliansDiedInThisLevel+=1;
			localGameControllerMaster.IsOneCivilianLost=true;
			localGameControllerMaster.oneCivilianLostCounter=0;

			currentState=CivState.Die;
		}

		if(currentState==CivState.Die)
		{
			deathStateCounter++;

			// As for the zombies, the dying animation plays for 101 frames before the object goes.
			if(deathStateCounter%101==0)
			{
				Destroy(gameObject);
			}
		}
	}
}

using UnityEngine;

public class GunShineScript : MonoBehaviour 
{

		private int birthCounter;
		
		void Awake()
		{
			birthCounter=0;
		}

		// Update is called once per frame
		void Update () 
		{
			birthCounter++;
			// The flash is destroyed on its 51st Update frame.
			if(birthCounter%51==0)
			{
				Destroy(this.gameObject);
			}
		}
}

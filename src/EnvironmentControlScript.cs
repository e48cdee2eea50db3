using UnityEngine;

public class EnvironmentControlScript : MonoBehaviour {

			public GameObject environ1;
			public GameObject environ2;
			public GameObject environ3;
			public GameObject environ4;

			private int randomEnvironment;
			private int currentLevelNumber;

			void Awake()
			{
				randomEnvironment=Random.Range(0,3);
				currentLevelNumber=PlayerPrefs.GetInt(HashIDs.CurrentTrackLevelStr);
				GenerateEnvironment();
			}

			private void GenerateEnvironment()
			{
					// Odd levels get environ1 and even levels get environ2. Cases 1 to 10 list
					// them, and the default applies the same parity beyond. A missing level key
					// reads as 0, which takes environ2.
					switch(currentLevelNumber)
					{
						case 1:
						case 2:
						case 5:
						case 7:
						case 9: 
								Instantiate(environ1,Vector3.zero,Quaternion.identity);
							  break;
					
						case 3:
						case 4:
						case 6:
						case 8:
						case 10:
							 	Instantiate(environ2,Vector3.zero,Quaternion.identity);
								break;

						default: if(currentLevelNumber%2==0)
									{
								 		Instantiate(environ2,Vector3.zero,Quaternion.identity);
									}
									else
									{
										Instantiate(environ1,Vector3.zero,Quaternion.identity);
									}
								break;
					}
			}
	
			// Update is called once per frame
			void Update () 
			{
		
		
			}
}

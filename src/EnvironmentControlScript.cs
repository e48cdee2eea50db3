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
					// Cases 1 to 10 follow the zombie routes' level table: levels 1, 2, 5, 7 and 9
					// get environ1, levels 3, 4, 6, 8 and 10 environ2. Beyond 10 odd levels get
					// environ1 and even levels environ2. A missing level key reads as 0, which takes
					// environ2.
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

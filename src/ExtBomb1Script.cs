using UnityEngine;

// Outside bomb: BulletMovement sets IsExtBombBlasted on a hit, and the bomb then removes itself.
public class ExtBomb1Script : MonoBehaviour 
{
	public bool IsExtBombBlasted;

	void Update()
	{
		if ( IsExtBombBlasted)
		{
			Destroy(gameObject);
		}
	}
}

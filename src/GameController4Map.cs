using UnityEngine;
using System.Collections.Generic;

// Map scene's bunker points (native GUI units) and whether each can be selected; the scene sets both lists.
public class GameController4Map : MonoBehaviour 
{
	public List<Vector2> Level1NewBunkerVectors = new List<Vector2>();
	public List<bool> Level1NewBunkerSelectors = new List<bool>();
}

using System.Linq;
using UnityEngine;

// Test helpers: a new save's first run, then the scene asked for.
static class Game
{
	public static void NewAt(int scene)
	{
		Host.Start(0);
		Host.Frames(1);
		Engine.LoadScene(scene);
	}

	// The first thing the last frame's GUI drew with this texture name or "text".
	public static GUIRecord Drawn(string content)
	{
		return Engine.drawn.FirstOrDefault(r => r.content == content);
	}
}

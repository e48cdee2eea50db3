// The start: plays the game as text. Commands come on stdin; saved values go to the file named by
// --save (default game.prefs in the working folder).
using System;
using UnityEngine;

public static class Program
{
	public static void Main(string[] args)
	{
		string save = "game.prefs";
		for (int i = 0; i + 1 < args.Length; i++)
			if (args[i] == "--save") save = args[i + 1];
		Host.Start(0, save);
		Host.Frames(2);
		Host.Print();
		string line;
		while ((line = Console.ReadLine()) != null && Host.Run(line)) { }
		// As on a phone, the saved values are written when the game closes.
		PlayerPrefs.Save();
	}
}

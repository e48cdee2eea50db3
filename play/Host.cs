// The engine's part, shared by the start and the tests: loads scenes from the table in Scenes.cs, runs
// frames, feeds clicks, touches, keys and typing, and prints what happened.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Host
{
	// A fresh engine at the given scene: no objects, empty saved values (or those of the save file).
	public static void Start(int scene, string saveFile = null)
	{
		Engine.Reset();
		Engine.SceneBuilder = Scenes.Build;
		foreach (int n in Scenes.Numbers) Engine.scenes.Add(n);
		if (saveFile != null) PlayerPrefs.LoadFrom(saveFile);
		Engine.LoadScene(scene);
	}

	public static void Frames(int count)
	{
		for (int i = 0; i < count; i++) Engine.Frame();
	}

	// A click lands in the next frame, which runs.
	public static void Click(float x, float y)
	{
		Engine.Click(x, y);
		Engine.Frame();
	}

	public static T Find<T>() where T : class
	{
		return Engine.Objects.Select(o => o.GetComponent<T>()).FirstOrDefault(c => c != null);
	}

	const string Help = "commands: click X Y | touch X Y [Began|Moved|Stationary|Ended] | key KEYCODE | type TEXT | frames N | scene N | prefs | objects | help | quit";

	// Runs one command of the start's language; returns false for quit.
	public static bool Run(string line)
	{
		string[] words = line.Trim().Split(' ', StringSplitOptions.RemoveEmptyEntries);
		if (words.Length == 0) return true;
		try
		{
			switch (words[0])
			{
				case "click": Click(float.Parse(words[1]), float.Parse(words[2])); break;
				case "touch":
					Engine.AddTouch(float.Parse(words[1]), float.Parse(words[2]), Enum.Parse<TouchPhase>(words.Length > 3 ? words[3] : "Began", true));
					Engine.Frame();
					break;
				case "key": Engine.Key(Enum.Parse<KeyCode>(words[1], true)); Engine.Frame(); break;
				case "type":
					if (TouchScreenKeyboard.current == null) Console.WriteLine("no keyboard is open");
					else { TouchScreenKeyboard.current.Close(string.Join(" ", words.Skip(1))); Engine.Frame(); }
					break;
				case "frames": Frames(words.Length > 1 ? int.Parse(words[1]) : 1); break;
				case "scene": Engine.LoadScene(int.Parse(words[1])); Engine.Frame(); break;
				case "prefs": foreach (string l in PlayerPrefs.Lines()) Console.WriteLine(l.Substring(l.IndexOf('\t') + 1)); return true;
				case "objects":
					foreach (GameObject o in Engine.Objects)
						Console.WriteLine(o.name + " [" + o.tag + "] " + o.transform.position + " " + string.Join(", ", o.GetComponentsInChildren<Component>().Skip(1).Select(c => c.GetType().Name)));
					return true;
				case "quit": return false;
				default: Console.WriteLine(Help); return true;
			}
		}
		catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
		{
			// A line that doesn't parse, such as a missing number or an unknown key name.
			Console.WriteLine(Help);
			return true;
		}
		Print();
		return true;
	}

	// What the last frames did: sounds, scene loads, log lines, then what the GUI drew.
	public static void Print()
	{
		foreach (string s in Engine.sounds) Console.WriteLine("sound: " + s);
		foreach (int n in Engine.loads) Console.WriteLine("scene loaded: " + n);
		foreach (string l in Engine.log) Console.WriteLine("log: " + l);
		foreach (var image in Graphics.blits.GroupBy(b => b)) Console.WriteLine("image: " + image.Key + " (" + image.Count() + " frames)");
		Engine.sounds.Clear(); Engine.loads.Clear(); Engine.log.Clear(); Graphics.blits.Clear();
		Console.WriteLine("scene " + Application.loadedLevel + ", time " + Time.time.ToString("0.00") + (Time.timeScale == 0 ? " (paused)" : "") + ", screen:");
		foreach (GUIRecord r in Engine.drawn) Console.WriteLine("  " + r);
	}
}

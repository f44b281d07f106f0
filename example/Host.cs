// The start: plays the part that the Unity engine plays for this game. It builds the scenes
// (Scenes.cs), loads Title, then runs one command a line from standard input.
using System;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

public static class Host {
	public static void Main() {
		Boot(Console.Out);
		string line;
		while ((line = Console.ReadLine()) != null) Do(line, Console.Out);
	}

	public static void Boot(TextWriter output) {
		Scenes.Register();
		Engine.sceneLoaded = name => output.WriteLine("scene loaded: " + name);
		Engine.Start("Title");
	}

	public static void Do(string line, TextWriter output) {
		var words = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
		try {
			switch (words.Length == 0 ? "#" : words[0]) {
			case "press":
				Input.SetButton(words[1], true);
				Engine.Frame();
				Input.SetButton(words[1], false);
				Engine.Frame();
				break;
			case "hold": Input.SetButton(words[1], true); break;
			case "release": Input.SetButton(words[1], false); break;
			case "axis": Input.SetAxis(words[1], float.Parse(words[2], CultureInfo.InvariantCulture)); break;
			case "wait": for (int i = int.Parse(words[1]); i > 0; i--) Engine.Frame(); break;
			case "show":
				if (words.Length > 1) ShowWhere(string.Join(" ", words.Skip(1)), output);
				else Show(output);
				break;
			case "#": break;
			default: throw new FormatException();
			}
		} catch (Exception e) when (e is FormatException || e is IndexOutOfRangeException) {
			output.WriteLine("not a command: " + line + " (press NAME, hold NAME, release NAME, axis NAME VALUE, wait N, show, show NAME)");
		}
	}

	/// <summary>The scene's name, what OnGUI drew in the last frame, the live objects and the sounds since the last show.</summary>
	static void Show(TextWriter output) {
		output.WriteLine("scene: " + Application.loadedLevelName);
		foreach (var item in Engine.drawn) output.WriteLine("  " + item.Replace("\n", " "));
		output.WriteLine("  objects: " + Counted(Engine.world.Select(go => go.name)));
		if (Engine.sounds.Count > 0) output.WriteLine("  sounds: " + Counted(Engine.sounds));
		Engine.sounds.Clear();
	}

	/// <summary>Where each live object of that name stands, and its angles.</summary>
	static void ShowWhere(string name, TextWriter output) {
		foreach (var go in Engine.world.Where(go => go.name == name)) output.WriteLine(name + " at " + go.transform.position.ToString("F2") + " angles " + go.transform.eulerAngles.ToString("F2"));
	}

	static string Counted(System.Collections.Generic.IEnumerable<string> names) {
		return string.Join(", ", names.GroupBy(name => name).Select(g => g.Count() > 1 ? g.Key + " x" + g.Count() : g.Key));
	}
}

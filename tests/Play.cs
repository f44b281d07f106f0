// Helpers that play the game the way a player does: through the host's commands and frames.
using System;
using System.IO;
using System.Linq;
using UnityEngine;

[assembly: Xunit.CollectionBehavior(DisableTestParallelization = true)]

static class Play {
	/// <summary>Starts the host at Title and runs the given commands.</summary>
	public static void Boot(params string[] lines) {
		Host.Boot(TextWriter.Null);
		Do(lines);
	}

	public static void Do(params string[] lines) {
		foreach (var line in lines) Host.Do(line, TextWriter.Null);
	}

	/// <summary>From Title, steps right to the given stage (1 to 10) and enters it.</summary>
	public static void ToStage(int stage) {
		Boot("press Start", "wait 70");
		for (int i = 1; i < stage; i++) Do("axis LeftControler 1", "wait 1", "axis LeftControler 0", "wait 1");
		Do("press Enter", "wait 20", "press Enter", "wait 40");
	}

	/// <summary>The text of the first label drawn in the last frame that starts with the prefix.</summary>
	public static string Label(string prefix) {
		return Engine.drawn.Where(d => d.StartsWith("label")).Select(d => d.Substring(d.IndexOf("): ") + 3)).FirstOrDefault(t => t.StartsWith(prefix));
	}

	/// <summary>The number at the end of that label, with its sign.</summary>
	public static int Number(string prefix) {
		var label = Label(prefix);
		return int.Parse(label.Substring(label.LastIndexOf(' ') + 1).TrimStart('-')) * (label.Contains(": -") ? -1 : 1);
	}

	public static T Get<T>(string name) where T : Component {
		var go = GameObject.Find(name);
		return go == null ? null : (T)go.GetComponent(typeof(T));
	}

	public static int Count(string name) {
		return Engine.world.Count(go => go.name == name);
	}

	/// <summary>Runs frames with the paddle under the ball, launching it again after a miss, until done() or the frames run out.</summary>
	public static void Follow(int frames, Func<bool> done) {
		for (; frames > 0 && !done(); frames--) {
			Input.SetButton("Jump", frames % 2 == 0);
			var ball = GameObject.Find("Ball");
			if (ball != null) Input.SetAxis("Horizontal", Math.Max(-1, Math.Min(1, (ball.transform.position.x - GameObject.Find("BoundBoard").transform.position.x) * 2)));
			Engine.Frame();
		}
		Input.SetAxis("Horizontal", 0);
		Input.SetButton("Jump", false);
	}
}

static class Moves {
	/// <summary>Sets an object where a rule is to be tried, with the velocity its body should have.</summary>
	public static GameObject Put(this GameObject go, float x, float z, float vx = 0, float vz = 0) {
		go.transform.position = new Vector3(x, 1, z);
		if (go.rigidbody != null) go.rigidbody.velocity = new Vector3(vx, 0, vz);
		return go;
	}
}

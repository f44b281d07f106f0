// Stand-in for the Unity engine, not the engine: input, time, screen, GUI drawing, sound,
// cameras and scene loading, as the game's scripts call them. Draws and sounds are recorded in
// Engine for the host to print.
using System.Collections.Generic;

namespace UnityEngine {
	/// <summary>Buttons and axes by name, set by the host between frames.</summary>
	public static class Input {
		static readonly HashSet<string> buttons = new HashSet<string>();
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static HashSet<string> heldBefore = new HashSet<string>();

		public static void SetButton(string buttonName, bool held) {
			if (held) buttons.Add(buttonName); else buttons.Remove(buttonName);
		}

		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }

		internal static void Reset() {
			buttons.Clear();
			axes.Clear();
			heldBefore.Clear();
		}

		internal static void EndFrame() {
			heldBefore = new HashSet<string>(buttons);
			foreach (var axis in axes) if (axis.Value != 0) heldBefore.Add(axis.Key);
		}

		/// <summary>An axis away from 0 also counts as its button held.</summary>
		public static bool GetButton(string buttonName) { return buttons.Contains(buttonName) || GetAxis(buttonName) != 0; }
		public static bool GetButtonDown(string buttonName) { return GetButton(buttonName) && !heldBefore.Contains(buttonName); }
		public static bool GetButtonUp(string buttonName) { return !GetButton(buttonName) && heldBefore.Contains(buttonName); }

		public static float GetAxis(string axisName) {
			float value;
			return axes.TryGetValue(axisName, out value) ? value : 0;
		}

		public static float GetAxisRaw(string axisName) { return GetAxis(axisName); }
	}

	public static class Time {
		/// <summary>The host's fixed frame time, 60 frames a second.</summary>
		public static float deltaTime { get { return 1f / 60; } }
	}

	public static class Screen {
		public static int width { get { return 960; } }
		public static int height { get { return 700; } }
	}

	public class GUIStyle {}

	public class Texture : Object {
		public Texture(string name) { this.name = name; }
	}

	public class AudioClip : Object {
		public AudioClip(string name) { this.name = name; }
	}

	public class AudioSource : Behaviour {
		public void PlayOneShot(AudioClip clip) {
			if (clip != null) Engine.sounds.Add(clip.name);
		}

		public void Stop() { Engine.sounds.Add("(stop)"); }
	}

	public static class GUI {
		public static Matrix4x4 matrix = Matrix4x4.identity;
		public static Color color = Color.white;

		public static void Label(Rect position, string text) {
			Engine.drawn.Add(string.Format("label at ({0},{1}): {2}", position.x, position.y, text));
		}

		public static void Label(Rect position, string text, GUIStyle style) { Label(position, text); }

		public static void DrawTexture(Rect position, Texture image) {
			Engine.drawn.Add(string.Format("texture at ({0},{1}) alpha {2:F2}: {3}", position.x, position.y, color.a, image == null ? "none" : image.name));
		}
	}

	public class Camera : Behaviour {
		/// <summary>The first live object tagged MainCamera that has a Camera.</summary>
		public static Camera main {
			get {
				foreach (var go in GameObject.FindGameObjectsWithTag("MainCamera")) {
					var camera = go.GetComponent(typeof(Camera)) as Camera;
					if (camera != null) return camera;
				}
				return null;
			}
		}
	}

	public static class Application {
		public static string loadedLevelName { get { return Engine.sceneName; } }

		/// <summary>Takes effect at the end of the frame.</summary>
		public static void LoadLevel(string name) { Engine.nextScene = name; }
	}
}

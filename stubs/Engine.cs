// Stand-in for the Unity engine, not the engine: the world of live objects, the frame loop
// (Start, Update, physics, OnGUI), messages, Instantiate, Destroy and scene loads. The host
// example registers a builder for each scene, starts one and runs frames.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
	public static class Engine {
		/// <summary>Live objects, children included, in the order they came into the world.</summary>
		public static readonly List<GameObject> world = new List<GameObject>();
		public static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
		/// <summary>What OnGUI drew in the last frame.</summary>
		public static readonly List<string> drawn = new List<string>();
		/// <summary>Clips played since the host last cleared the list.</summary>
		public static readonly List<string> sounds = new List<string>();
		public static Action<string> sceneLoaded;
		public static string sceneName { get; private set; }
		internal static string nextScene;
		static List<GameObject> placed;
		static readonly List<GameObject> doomed = new List<GameObject>();
		static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();
		static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();

		/// <summary>Clears the world and loads the first scene.</summary>
		public static void Start(string scene) {
			world.Clear();
			doomed.Clear();
			drawn.Clear();
			sounds.Clear();
			Input.Reset();
			nextScene = sceneName = null;
			Load(scene);
		}

		/// <summary>Puts an object and its children in the world; while a scene is built, Awake waits for the whole scene.</summary>
		public static void Place(GameObject root) {
			foreach (var go in root.Family()) {
				go.live = true;
				world.Add(go);
			}
			if (placed != null) placed.Add(root);
			else Awake(root);
		}

		public static void Frame() {
			foreach (var behaviour in Behaviours(world)) if (!behaviour.started) {
				behaviour.started = true;
				Call(behaviour, "Start");
			}
			foreach (var behaviour in Behaviours(world)) if (behaviour.started) Call(behaviour, "Update");
			Step();
			drawn.Clear();
			foreach (var behaviour in Behaviours(world)) {
				GUI.matrix = Matrix4x4.identity;
				GUI.color = Color.white;
				Call(behaviour, "OnGUI");
			}
			Flush();
			Input.EndFrame();
			if (nextScene != null) Load(nextScene);
		}

		static void Load(string name) {
			nextScene = null;
			Action build;
			if (!scenes.TryGetValue(name, out build)) {
				Console.Error.WriteLine("Level '" + name + "' couldn't be loaded because it has not been added to the build settings.");
				return;
			}
			bool first = sceneName == null;
			foreach (var go in world) go.live = go.transform.root.gameObject.kept;
			world.RemoveAll(go => !go.live);
			touching.Clear();
			sounds.Clear();
			sceneName = name;
			placed = new List<GameObject>();
			build();
			var roots = placed;
			placed = null;
			foreach (var root in roots) Awake(root);
			int level = scenes.Keys.ToList().IndexOf(name);
			if (!first) foreach (var behaviour in Behaviours(world)) Call(behaviour, "OnLevelWasLoaded", level);
			Flush();
			if (sceneLoaded != null) sceneLoaded(name);
		}

		static void Awake(GameObject root) {
			foreach (var behaviour in Behaviours(root.Family())) Call(behaviour, "Awake");
		}

		static List<MonoBehaviour> Behaviours(List<GameObject> objects) {
			return objects.Where(go => go.live).SelectMany(go => go.components.OfType<MonoBehaviour>()).ToList();
		}

		/// <summary>A copy of the object and its children; references into the original point to the copy.</summary>
		internal static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) {
			var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
			var copy = Copy(original, null, map);
			foreach (var pair in map) if (pair.Key is Component && !(pair.Key is Transform))
				foreach (var field in pair.Key.GetType().GetFields(BindingFlags.Instance | BindingFlags.Public))
					field.SetValue(pair.Value, Remap(field.GetValue(pair.Key), map));
			copy.name = original.name + "(Clone)";
			copy.transform.position = position;
			copy.transform.rotation = rotation;
			Place(copy);
			return copy;
		}

		static GameObject Copy(GameObject original, Transform parent, Dictionary<object, object> map) {
			var copy = new GameObject(original.name) { tag = original.tag };
			map[original] = copy;
			map[original.transform] = copy.transform;
			copy.transform.localPosition = original.transform.localPosition;
			copy.transform.localRotation = original.transform.localRotation;
			copy.transform.parent = parent;
			foreach (var component in original.components) if (!(component is Transform))
				map[component] = copy.AddComponent((Component)Activator.CreateInstance(component.GetType()));
			foreach (var child in original.transform.children) Copy(child.gameObject, copy.transform, map);
			return copy;
		}

		static object Remap(object value, Dictionary<object, object> map) {
			object copy;
			if (value != null && map.TryGetValue(value, out copy)) return copy;
			var array = value as Array;
			if (array == null) return value;
			var items = (Array)array.Clone();
			for (int i = 0; i < items.Length; i++) items.SetValue(Remap(array.GetValue(i), map), i);
			return items;
		}

		/// <summary>The object and its children leave the world at the end of the frame.</summary>
		internal static void Destroy(GameObject go) {
			if (!go.live) return;
			foreach (var member in go.Family()) if (!member.destroyed) {
				member.destroyed = true;
				doomed.Add(member);
			}
		}

		static void Flush() {
			foreach (var go in doomed) {
				go.live = false;
				world.Remove(go);
				if (go.transform.parent != null && !go.transform.parent.gameObject.destroyed) go.transform.parent = null;
			}
			doomed.Clear();
		}

		/// <summary>Moves bodies, then reports each pair of boxes that began to overlap.</summary>
		static void Step() {
			float dt = Time.deltaTime;
			foreach (var go in world) {
				var body = go.rigidbody;
				if (body == null) continue;
				if (body.useGravity) body.velocity.y -= 9.81f * dt;
				go.transform.position += body.velocity * dt;
				go.transform.rotation = Quaternion.Euler(body.angularVelocity * (dt * 180 / Mathf.PI)) * go.transform.rotation;
			}
			var colliders = world.SelectMany(go => go.components.OfType<Collider>()).ToList();
			var now = new HashSet<(Collider, Collider)>();
			for (int i = 0; i < colliders.Count; i++) for (int j = i + 1; j < colliders.Count; j++) {
				Collider a = colliders[i], b = colliders[j];
				if (a.gameObject == b.gameObject || !(Moves(a) || Moves(b)) || !a.Overlaps(b)) continue;
				now.Add((a, b));
				// A destroyed object takes part in no new contacts, though it stays until the frame ends.
				if (touching.Contains((a, b)) || a.gameObject.destroyed || b.gameObject.destroyed) continue;
				if (a.isTrigger || b.isTrigger) {
					Send(a.gameObject, "OnTriggerEnter", b, false, SendMessageOptions.DontRequireReceiver);
					Send(b.gameObject, "OnTriggerEnter", a, false, SendMessageOptions.DontRequireReceiver);
				} else {
					Send(a.gameObject, "OnCollisionEnter", new Collision(b), false, SendMessageOptions.DontRequireReceiver);
					Send(b.gameObject, "OnCollisionEnter", new Collision(a), false, SendMessageOptions.DontRequireReceiver);
				}
			}
			touching = now;
		}

		static bool Moves(Collider collider) {
			return collider is CharacterController || collider.gameObject.rigidbody != null;
		}

		internal static void Send(GameObject go, string methodName, object value, bool down, SendMessageOptions options) {
			bool received = false;
			foreach (var behaviour in (down ? go.Family() : new List<GameObject> { go }).SelectMany(member => member.components.OfType<MonoBehaviour>()).ToList())
				received |= Call(behaviour, methodName, value);
			if (!received && options == SendMessageOptions.RequireReceiver)
				Console.Error.WriteLine("SendMessage " + methodName + " has no receiver!");
		}

		/// <summary>Calls the method if the behaviour has it, private or not; an exception is printed and the caller goes on.</summary>
		static bool Call(MonoBehaviour behaviour, string methodName, object value = null) {
			MethodInfo method;
			var key = (behaviour.GetType(), methodName);
			if (!methods.TryGetValue(key, out method)) {
				for (var type = key.Item1; type != typeof(MonoBehaviour) && method == null; type = type.BaseType)
					method = type.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(m => m.Name == methodName);
				methods[key] = method;
			}
			if (method == null) return false;
			try {
				var parameters = method.GetParameters();
				var type = parameters.Length == 0 ? null : parameters[0].ParameterType;
				method.Invoke(behaviour, type == null ? null : new[] { value == null || type.IsInstanceOfType(value) ? value : Convert.ChangeType(value, type) });
			} catch (Exception e) {
				var cause = e is TargetInvocationException ? e.InnerException : e;
				Console.Error.WriteLine(cause.GetType().Name + ": " + cause.Message + "\n  at " + behaviour.GetType().Name + "." + methodName + " ()");
			}
			return true;
		}
	}
}

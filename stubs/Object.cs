// Stand-in for the Unity engine, not the engine: objects, components and the transform
// hierarchy, with only the members that the game's scripts and the host example call.
using System;
using System.Collections.Generic;

namespace UnityEngine {
	public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

	public class Object {
		string ownName;
		public virtual string name { get { return ownName; } set { ownName = value; } }

		public static Object Instantiate(Object original, Vector3 position, Quaternion rotation) {
			return Engine.Instantiate((GameObject)original, position, rotation);
		}

		/// <summary>
		/// Only a GameObject is destroyed in this stub, and a component passed in is ignored.
		/// Unity, by contrast, removes that component from its object.
		/// </summary>
		public static void Destroy(Object obj) {
			if (obj is GameObject) Engine.Destroy((GameObject)obj);
		}

		/// <summary>
		/// A component passed in throws an invalid cast in this stub, unlike Unity, which keeps
		/// that component's object. A child here marks its whole root as kept, whereas Unity
		/// applies this only to root objects.
		/// </summary>
		public static void DontDestroyOnLoad(Object target) {
			((GameObject)target).transform.root.gameObject.kept = true;
		}
	}

	public class Component : Object {
		internal GameObject owner;
		public GameObject gameObject { get { return owner; } }
		public Transform transform { get { return owner.transform; } }
		public Rigidbody rigidbody { get { return owner.rigidbody; } }
		public AudioSource audio { get { return owner.audio; } }
		public string tag { get { return owner.tag; } }
		public override string name { get { return owner.name; } set { owner.name = value; } }

		public Component GetComponent(Type type) {
			return owner.GetComponent(type);
		}
	}

	public class Behaviour : Component {}

	public class MonoBehaviour : Behaviour {
		internal bool started;
	}

	public class GameObject : Object {
		internal readonly List<Component> components = new List<Component>();
		internal bool live, kept, destroyed;
		public string tag { get; set; } = "Untagged";
		public Transform transform { get; }
		public GameObject gameObject { get { return this; } }
		public Rigidbody rigidbody { get { return GetComponent(typeof(Rigidbody)) as Rigidbody; } }
		public AudioSource audio { get { return GetComponent(typeof(AudioSource)) as AudioSource; } }

		public GameObject(string name) {
			this.name = name;
			transform = AddComponent(new Transform());
		}

		/// <summary>For the host: puts a component, its fields already set, on this object.</summary>
		public T AddComponent<T>(T component) where T : Component {
			component.owner = this;
			components.Add(component);
			return component;
		}

		public Component GetComponent(Type type) {
			foreach (var component in components) if (type.IsInstanceOfType(component)) return component;
			return null;
		}

		public static GameObject Find(string name) {
			foreach (var go in Engine.world) if (go.name == name) return go;
			return null;
		}

		public static GameObject FindWithTag(string tag) {
			foreach (var go in Engine.world) if (go.tag == tag) return go;
			return null;
		}

		public static GameObject[] FindGameObjectsWithTag(string tag) {
			return Engine.world.FindAll(go => go.tag == tag).ToArray();
		}

		public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) {
			Engine.Send(this, methodName, value, false, options);
		}

		public void SendMessage(string methodName, SendMessageOptions options) {
			Engine.Send(this, methodName, null, false, options);
		}

		public void BroadcastMessage(string methodName, object value) {
			Engine.Send(this, methodName, value, true, SendMessageOptions.RequireReceiver);
		}

		internal List<GameObject> Family() {
			var family = new List<GameObject> { this };
			foreach (var child in transform.children) family.AddRange(child.gameObject.Family());
			return family;
		}
	}

	public class Transform : Component {
		internal readonly List<Transform> children = new List<Transform>();
		Transform parentTransform;
		public Vector3 localPosition;
		public Quaternion localRotation = Quaternion.identity;

		/// <summary>
		/// Setting a parent here keeps the local position and rotation, so the world position
		/// changes. Unity's parent setter keeps the world position instead.
		/// </summary>
		public Transform parent {
			get { return parentTransform; }
			set {
				if (parentTransform != null) parentTransform.children.Remove(this);
				parentTransform = value;
				if (value != null) value.children.Add(this);
			}
		}

		public Transform root { get { return parentTransform == null ? this : parentTransform.root; } }

		public Vector3 position {
			get { return parentTransform == null ? localPosition : parentTransform.position + parentTransform.rotation * localPosition; }
			set { localPosition = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * (value - parentTransform.position); }
		}

		public Quaternion rotation {
			get { return parentTransform == null ? localRotation : parentTransform.rotation * localRotation; }
			set { localRotation = parentTransform == null ? value : Quaternion.Inverse(parentTransform.rotation) * value; }
		}

		public Vector3 eulerAngles {
			get { return rotation.eulerAngles; }
			set { rotation = Quaternion.Euler(value); }
		}

		public Vector3 localEulerAngles {
			get { return localRotation.eulerAngles; }
			set { localRotation = Quaternion.Euler(value); }
		}
	}
}

// Stand-in for the Unity engine, not the engine: plain box physics. The engine's frame moves
// bodies and reports boxes that begin to overlap (Engine.Step).
namespace UnityEngine {
	public enum ForceMode { Force, Impulse }

	/// <summary>A body of mass 1 moved by the frame's physics step.</summary>
	public class Rigidbody : Component {
		public Vector3 velocity;
		/// <summary>Radians per second about each axis.</summary>
		public Vector3 angularVelocity;
		public bool useGravity = true;

		public void AddForce(float x, float y, float z, ForceMode mode) {
			var force = new Vector3(x, y, z);
			velocity += mode == ForceMode.Impulse ? force : force * Time.deltaTime;
		}

		/// <summary>Bodies in this stand-in never sleep, so there is nothing to wake.</summary>
		public void WakeUp() {}
	}

	/// <summary>A box of the given size centred on its object, not turned with it.</summary>
	public class Collider : Component {
		public Vector3 size = Vector3.one;
		public bool isTrigger;

		internal bool Overlaps(Collider other) {
			Vector3 a = transform.position, b = other.transform.position;
			return System.Math.Abs(a.x - b.x) * 2 < size.x + other.size.x
				&& System.Math.Abs(a.y - b.y) * 2 < size.y + other.size.y
				&& System.Math.Abs(a.z - b.z) * 2 < size.z + other.size.z;
		}
	}

	public class CharacterController : Collider {
		public void Move(Vector3 motion) {
			transform.position += motion;
		}
	}

	public class Collision {
		public Collision(Collider collider) { this.collider = collider; }
		public Collider collider { get; }
		public GameObject gameObject { get { return collider.gameObject; } }
	}
}

/*
 * Sets the rigidbody's angular velocity to spin every frame, overriding changes from collisions.
 */
using UnityEngine;
[System.Serializable]
public class Spin : MonoBehaviour {
	public Vector3 spin;
	public Spin() {}
	public virtual void Start() {
	}
	public virtual void Update() {
		rigidbody.angularVelocity = spin;
	}
}

/*
 * Holds the bullet at height 1 and moves it along z by initialVelocity each frame, so its speed
 * per second scales with frame rate.
 */
using UnityEngine;
[System.Serializable]
public class Bullet_Normal : MonoBehaviour {
	public float initialVelocity;
	public Bullet_Normal() {}
	public virtual void Update() {
		{
			Vector3 position = transform.position;
			position.y = 1;
			transform.position = position;
		}
		float z = transform.position.z + initialVelocity;
		Vector3 movedPosition = transform.position;
		movedPosition.z = z;
		transform.position = movedPosition;
	}
}

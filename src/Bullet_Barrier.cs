/*
 * Holds the bullet at height 1 and moves it along z by initialVelocity each frame; releasing L1
 * swaps it for a barrier at its spot.
 */
using UnityEngine;
[System.Serializable]
public class Bullet_Barrier : MonoBehaviour {
	public GameObject barrierPrefab;
	public float initialVelocity;
	public Bullet_Barrier() {}
	public virtual void Update() {
		{
			Vector3 position = transform.position;
			position.y = 1;
			transform.position = position;
		}
		// The step is per frame, not per second, so its speed depends on frame rate.
		float z = transform.position.z + initialVelocity;
		Vector3 movedPosition = transform.position;
		movedPosition.z = z;
		transform.position = movedPosition;
		if (Input.GetButtonUp("L1")) {
			Instantiate(barrierPrefab, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}

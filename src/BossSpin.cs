/*
 * Spins its object about y at 100 degrees per second and slides it toward negative z at
 * transformSpeed until it passes stopLocationZ.
 */
using UnityEngine;
[System.Serializable]
public class BossSpin : MonoBehaviour {
	public float stopLocationZ;
	public float transformSpeed;
	public GameObject bossTexture;
	public BossSpin() {}
	public virtual void Start() {
	}
	public virtual void Awake() {
		// bossTexture is spawned once, unparented, with the prefab's own rotation, so it does not
		// follow this object.
		Instantiate(bossTexture, transform.position, bossTexture.transform.rotation);
	}
	public virtual void Update() {
		float eulerY = transform.eulerAngles.y + 100 * Time.deltaTime;
		Vector3 angles = transform.eulerAngles;
		angles.y = eulerY;
		transform.eulerAngles = angles;
		// The last step may overshoot stopLocationZ by up to one frame's movement before motion
		// stops.
		if (!(transform.position.z <= stopLocationZ)) {
			float z = transform.position.z - (Time.deltaTime * transformSpeed);
			Vector3 position = transform.position;
			position.z = z;
			transform.position = position;
		}
	}
}

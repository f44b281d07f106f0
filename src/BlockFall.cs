/*
 * Pulls its object toward negative z faster the longer it lives, damages a Player it touches, and
 * is removed on reaching a Wall_B.
 */
using UnityEngine;
[System.Serializable]
public class BlockFall : MonoBehaviour {
	public float grav;
	public float damage;
	private float t;
	public BlockFall() {
		grav = 9.8f;
		damage = 10f;
	}
	public virtual void Update() {
		float currentZ = transform.position.z;
		t += Time.deltaTime;
		// The step is t * 0.1 per frame and is not scaled by deltaTime, so at t = 2 each frame
		// moves it 0.2 units.
		float z = currentZ - (t * 0.1f);
		Vector3 position = transform.position;
		position.z = z;
		transform.position = position;
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Player") other.gameObject.SendMessage("Damaged", damage);
		if (other.gameObject.tag == "Wall_B") Destroy(gameObject);
		// A Bullet that touches it is destroyed, but the falling block stays.
		if (other.gameObject.tag == "Bullet") Destroy(other.gameObject);
	}
}

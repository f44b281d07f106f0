/*
 * Destroys any object tagged Bullet that enters this trigger.
 */
using UnityEngine;

public class Wall : MonoBehaviour {
	
	void OnTriggerEnter (Collider other) {
		if (other.gameObject.tag == "Bullet") {
			Destroy(other.gameObject);
		}
	}
}

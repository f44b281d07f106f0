/*
 * Wakes its rigidbody every frame. It sends Failed to a Ball that enters this trigger, and it
 * destroys objects whose name is exactly Block_fall.
 */
using UnityEngine;

public class Wall_B : MonoBehaviour {
	

	void Update () {
		 this.rigidbody.WakeUp();
	}
	
	void OnTriggerEnter (Collider other) {

		if (other.gameObject.tag == "Ball") {//ボール落下
			other.gameObject.SendMessage("Failed");
		}
		
		if (other.gameObject.name == "Block_fall") {//ブロック落下

			Destroy(other.gameObject);
		}
		
	}
}

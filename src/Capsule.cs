/*
 * Plays its appear sound on start and, on touching an object named Floor, turns into an Enemy
 * instance at the same pose.
 */
using UnityEngine;
[System.Serializable]
public class Capsule : MonoBehaviour {
	public GameObject Enemy;
	public AudioClip appearSE;
	public Capsule() {}
	public virtual void Start() {
		audio.PlayOneShot(appearSE);
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.name == "Floor") {
			Instantiate(Enemy, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
}

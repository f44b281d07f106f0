/*
 * Plays its appear sound on start, then destroys its object once exitTime, ten seconds by default,
 * falls below zero.
 */
using UnityEngine;
[System.Serializable]
public class Barrier : MonoBehaviour {
	public float exitTime;
	public AudioClip appearSE;
	public Barrier() {
		exitTime = 10f;
	}
	public virtual void Start() {
		audio.PlayOneShot(appearSE);
	}
	public virtual void Update() {
		exitTime -= Time.deltaTime;
		if (exitTime < 0) Destroy(gameObject);
	}
}

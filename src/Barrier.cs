using UnityEngine;
[System.Serializable]
public class Barrier : MonoBehaviour {
	public float exitTime;
	public AudioClip appearSE;
	public Barrier() {
		exitTime = 10f;
	}
	public virtual void Update() {
		// Called every frame, so the sound restarts each frame while the barrier lives.
		audio.PlayOneShot(appearSE);
		exitTime -= Time.deltaTime;
		// The barrier lasts exitTime seconds, 10 by default.
		if (exitTime < 0) Destroy(gameObject);
	}
}

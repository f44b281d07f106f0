/*
 * Passes each Ball touch to its root object as BlockEnter, which Block_3 uses to lower life;
 * gameobj just stores the root at start.
 */
using UnityEngine;
[System.Serializable]
public class Side_ver3 : MonoBehaviour {
	public GameObject gameobj;
	public Side_ver3() {}
	public virtual void Start() {
		gameobj = transform.root.gameObject;
	}
	public virtual void Update() {
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Ball") transform.root.gameObject.SendMessage("BlockEnter");
	}
}

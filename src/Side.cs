using UnityEngine;
[System.Serializable]
public class Side : MonoBehaviour {
	public int blockScore_1;
	public Side() {
		blockScore_1 = 100;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	public virtual void OnTriggerEnter(Collider other) {
		GameObject gameobj = GameObject.FindWithTag("GameController");
		if (other.gameObject.tag == "Ball") {
			other.gameObject.SendMessage("GoodsGet", blockScore_1);
			gameobj.SendMessage("BlockBroken", 1);
			// Destroying the root removes the whole block, not just this side.
			Destroy(transform.root.gameObject);
		}
	}
}

/*
 * A side part of a block: a Ball touch scores through the ball, reports BlockBroken with type 2
 * and sends Delete to the root object.
 */
using UnityEngine;
[System.Serializable]
public class Side_ver2 : MonoBehaviour {
	public int blockScore_1;
	public Side_ver2() {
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
			gameobj.SendMessage("BlockBroken", 2);
			// Block_2's Delete drops a falling piece and destroys the whole block.
			transform.root.gameObject.SendMessage("Delete");
		}
	}
}

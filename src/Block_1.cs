/*
 * A block broken by one Ball or Bullet hit. A Ball hit scores blockScore_1 through the ball and
 * starts the cooldown on all blocks, a Bullet hit costs penaltyPoint, and both report BlockBroken
 * with type 1.
 */
using UnityEngine;
[System.Serializable]
public class Block_1 : MonoBehaviour {
	public int blockScore_1;
	public int penaltyPoint;
	/// <summary>
	/// Keeps falling below zero between hits; Ball hits count only once it is at or under zero, 0.5
	/// s after Interval by default.
	/// </summary>
	private float colliderInterval;
	public float intervalTime;
	public Block_1() {
		blockScore_1 = 100;
		penaltyPoint = -300;
		intervalTime = 0.5f;
	}
	public virtual void Interval() {
		colliderInterval = intervalTime;
	}
	public virtual void Update() {
		colliderInterval -= Time.deltaTime;
	}
	public virtual void OnTriggerEnter(Collider other) {
		GameObject gameobj = GameObject.FindWithTag("GameController");
		if ((colliderInterval <= 0) && (other.gameObject.tag == "Ball")) {
			other.gameObject.SendMessage("GoodsGet", blockScore_1);
			gameobj.SendMessage("BlockBroken", 1);
			// Every object with the Block tag gets the cooldown.
			foreach (GameObject block in GameObject.FindGameObjectsWithTag("Block"))
			block.SendMessage("Interval");
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "Bullet") {
			gameobj.SendMessage("BlockBroken", 1);
			gameobj.SendMessage("GetScore", penaltyPoint);
			Destroy(other.gameObject);
			Destroy(gameObject);
		}
	}
}

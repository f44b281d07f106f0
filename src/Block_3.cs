/*
 * A block that needs three hits. Ball hits outside the cooldown, Bullet hits and BlockEnter
 * messages each lower life, and only the hit that takes it to zero scores or penalizes, reports
 * BlockBroken with type 3 and destroys it.
 */
using UnityEngine;
[System.Serializable]
public class Block_3 : MonoBehaviour {
	public int blockScore_1;
	public int penaltyPoint;
	private float colliderInterval;
	public float intervalTime;
	public int life;
	public GameObject gamecontroller;
	public Block_3() {
		blockScore_1 = 300;
		penaltyPoint = -500;
		intervalTime = 0.5f;
		life = 3;
	}
	/// <summary>
	/// Cached for BlockEnter, which Side_ver3 sends from a child part.
	/// </summary>
	public virtual void Awake() {
		gamecontroller = GameObject.FindWithTag("GameController");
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
			// Hits that leave life above zero start no cooldown on the other blocks; only the
			// breaking hit does.
			life--;
			if (life == 0) {
				other.gameObject.SendMessage("GoodsGet", blockScore_1);
				gameobj.SendMessage("BlockBroken", 3);
				foreach (GameObject block in GameObject.FindGameObjectsWithTag("Block"))
				block.SendMessage("Interval");
				Destroy(gameObject);
			}
		}
		if (other.gameObject.tag == "Bullet") {
			life--;
			// The bullet is consumed on every hit, even when the block survives.
			Destroy(other.gameObject);
			if (life == 0) {
				gameobj.SendMessage("BlockBroken", 3);
				gameobj.SendMessage("GetScore", penaltyPoint);
				Destroy(gameObject);
			}
		}
	}
	/// <summary>
	/// Unlike the Ball branch, this ignores the cooldown.
	/// </summary>
	public virtual void BlockEnter() {
		life--;
		if (life == 0) {
			// Needs an object named Ball in the scene; the score goes to it.
			GameObject.Find("Ball").SendMessage("GoodsGet", blockScore_1);
			gamecontroller.SendMessage("BlockBroken", 3);
			Destroy(gameObject);
		}
	}
}

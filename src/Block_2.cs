/*
 * A block broken by one Ball or Bullet hit, reporting BlockBroken with type 2. A Ball hit scores
 * through the ball and starts the cooldown on all blocks, a Bullet hit costs penaltyPoint, and
 * every way of removing it, including a Delete message, leaves a fallblock at its position.
 */
using UnityEngine;
[System.Serializable]
public class Block_2 : MonoBehaviour {
	public GameObject fallblock;
	public int blockScore_1;
	public int penaltyPoint;
	private float colliderInterval;
	public float intervalTime;
	public Block_2() {
		blockScore_1 = 50;
		penaltyPoint = -100;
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
			gameobj.SendMessage("BlockBroken", 2);
			foreach (GameObject block in GameObject.FindGameObjectsWithTag("Block"))
			block.SendMessage("Interval");
			Instantiate(fallblock, transform.position, transform.rotation);
			Destroy(gameObject);
		}
		if (other.gameObject.tag == "Bullet") {
			gameobj.SendMessage("BlockBroken", 2);
			gameobj.SendMessage("GetScore", penaltyPoint);
			Destroy(other.gameObject);
			Instantiate(fallblock, transform.position, transform.rotation);
			Destroy(gameObject);
		}
	}
	/// <summary>
	/// Delete is what Side_ver2 sends to its root, so breaking a side still drops the falling
	/// piece, without the cooldown or scoring done here.
	/// </summary>
	public virtual void Delete() {
		Instantiate(fallblock, transform.position, transform.rotation);
		Destroy(gameObject);
	}
}

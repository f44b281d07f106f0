/*
 * Loses one HP per Bullet hit. Once HP is zero or less, it plays its destroy sound, adds
 * scorePoint through the object named GameController, and destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class EnemyStatus : MonoBehaviour {
	public int enemyHP;
	public float enemyATK;
	public int scorePoint;
	public AudioClip destroySE;
	public AudioClip damagedSE;
	public EnemyStatus() {}
	public virtual void Start() {
	}
	public virtual void Update() {
		// HP is checked here, not in the trigger, so several hits in one step still score only
		// once.
		if (enemyHP <= 0) {
			audio.PlayOneShot(destroySE);
			GameController controller = (GameObject.Find("GameController").GetComponent(typeof(GameController)) as GameController);
			controller.GetScore(scorePoint);
			Destroy(gameObject);
		}
	}
	public virtual void OnTriggerEnter(Collider other) {
		if (other.gameObject.tag == "Bullet") {
			audio.PlayOneShot(damagedSE);
			enemyHP--;
			// Matched by the clone's name, so an invisible bullet deals 5 damage in total.
			if (other.gameObject.name == "bullet_Invisible(Clone)") enemyHP -= 4;
			Destroy(other.gameObject);
		}
	}
}

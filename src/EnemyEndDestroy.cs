/*
 * Finds the GameController once at start and destroys its own object on the first frame that the
 * controller's gamescene is 2.
 */
using UnityEngine;
[System.Serializable]
public class EnemyEndDestroy : MonoBehaviour {
	private GameController controller;
	public EnemyEndDestroy() {}
	public virtual void Start() {
		controller = GameObject.FindWithTag("GameController").GetComponent(typeof(GameController)) as GameController;
	}
	public virtual void Update() {
		if (controller.gamescene == 2) {
            Destroy(gameObject);
        }
	}
}

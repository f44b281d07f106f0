/*
 * Once time passes interval, broadcasts Shoot with damage to this object and all its children,
 * such as BossFannel parts, then restarts the count.
 */
using UnityEngine;
[System.Serializable]
public class BossShootMode : MonoBehaviour {
	public float interval;
	public float time;
	public float damage;
	public EnemyStatus enemyStatus;
	public BossShootMode() {}
	public virtual void Awake() {
		time = 0;
		enemyStatus = transform.GetComponent(typeof(EnemyStatus)) as EnemyStatus;
	}
	public virtual void Update() {
		time += Time.deltaTime;
		if(!(time <= interval)) {
		    gameObject.BroadcastMessage("Shoot", damage);
		    time = 0;
		}
	}
}

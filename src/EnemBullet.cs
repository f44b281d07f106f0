/*
 * Launches with the set velocity, lives destructTime seconds, damages a Player it enters by the
 * amount set through SetDamage, and is removed by a Barrier.
 */
using UnityEngine;
[System.Serializable]
public class EnemBullet : MonoBehaviour {
	public Vector3 velocity;
	public float destructTime;
	private float instanceTime;
	public float damage;
	public EnemBullet() {}
	public virtual void Start() {
		rigidbody.velocity = velocity;
		instanceTime = 0;
	}
	public virtual void Update() {
		instanceTime += Time.deltaTime;
		if(!(instanceTime <= destructTime)) Destroy(gameObject);
	}
	public virtual void SetDamage(float amount) {
		damage = amount;
	}
	public virtual void OnTriggerEnter(Collider other) {
		// Hitting a Player does not destroy the bullet.
		if (other.gameObject.tag == "Player") other.gameObject.SendMessage("Damaged", damage);
		else if (other.gameObject.tag == "Barrier") Destroy(gameObject);
	}
}

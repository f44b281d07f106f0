/*
 * Answers Shoot by firing one enemy bullet with the given damage, but only from parts nearer to z
 * = -16 than the root is.
 */
using UnityEngine;
[System.Serializable]
public class BossFannel : MonoBehaviour {
	public GameObject enemBullet;
	public float bulletOffset;
	public BossFannel() {}
	public virtual void Shoot(float damage) {
		// With the root at z = 4 and the part at z = 0, 16 < 20 and it fires; a part at z = 8
		// gives 24 and stays silent.
		float absZpos = Mathf.Abs(transform.position.z + 16);
		float absBossRootZpos = Mathf.Abs(transform.root.position.z + 16);
		if (absZpos < absBossRootZpos) {
			Vector3 shootPos = transform.position;
			shootPos.z -= bulletOffset;
			shootPos.y = transform.root.position.y;
			GameObject eBullet = Instantiate(enemBullet, shootPos, enemBullet.transform.rotation) as GameObject;
			eBullet.SendMessage("SetDamage", damage);
		}
	}
}

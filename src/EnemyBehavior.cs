/*
 * Moves a bouncing enemy only along x. It reverses every changeVectInterval seconds, is pushed
 * back inside x = ±15, and fires every shootInterval seconds. Touching another enemy, a side wall
 * or a block points its x velocity away from that object, and a flag then blocks further such
 * turns for notCollisionTime seconds. EndGame removes it.
 */
using UnityEngine;
[System.Serializable]
public class EnemyBehavior : MonoBehaviour {
	public int startVelocity;
	public float shootInterval;
	private float moveTime;
	public float changeVectInterval;
	public GameObject enemBullet;
	private float shootTime;
	public float bulletOffset;
	/// <summary>
	/// Set by each bounce and cleared in Update after notCollisionTime; while it is set, both
	/// contact handlers ignore new contacts.
	/// </summary>
	private bool collisionVectChange;
	public float notCollisionTime;
	private float collisionTime;
	public Vector3 enemySpin;
	public float damage;
	public AudioClip fireSE;
	public AudioClip appearSE;
	public EnemyBehavior() {}
	public virtual void Start() {
		audio.PlayOneShot(appearSE);

		Vector3 velocity = rigidbody.velocity;
		velocity.x = startVelocity;
		rigidbody.velocity = velocity;
		moveTime = 0;
		// Starting at 1.5 makes the first shot come about shootInterval - 1.5 seconds after spawn,
		// for example 0.5 s with an interval of 2.
		shootTime = 1.5f;
		rigidbody.angularVelocity = enemySpin;
		collisionVectChange = false;
	}
	public virtual void Update() {
		GameObject eBullet;
		rigidbody.WakeUp();
		// Past x = 15 it is placed at 14 with x velocity flipped; being inside the limit again
		// keeps this from firing on the next frame.
		if (transform.position.x > 15) {
			Vector3 position = transform.position;
			position.x = 14;
			transform.position = position;
			float velX = gameObject.rigidbody.velocity.x * -1;
			Vector3 velocity = gameObject.rigidbody.velocity;
			velocity.x = velX;
			gameObject.rigidbody.velocity = velocity;
		}
		if (transform.position.x < -15) {
			Vector3 position = transform.position;
			position.x = -14;
			transform.position = position;
			float velX = gameObject.rigidbody.velocity.x * -1;
			Vector3 velocity = gameObject.rigidbody.velocity;
			velocity.x = velX;
			gameObject.rigidbody.velocity = velocity;
		}
		moveTime += Time.deltaTime;
		shootTime += Time.deltaTime;
		float velx = rigidbody.velocity.x;
		if(!(moveTime <= changeVectInterval)) {
			float reversedX = -velx;
			Vector3 velocity = rigidbody.velocity;
			velocity.x = reversedX;
			rigidbody.velocity = velocity;
			moveTime = 0;
		}
		if(!(shootTime <= shootInterval)) {
			audio.PlayOneShot(fireSE);
			Vector3 shootPos = transform.position;
			shootPos.z -= bulletOffset;
			eBullet = Instantiate(enemBullet, shootPos, enemBullet.transform.rotation) as GameObject;
            eBullet.SendMessage("SetDamage", damage);
            shootTime = 0;
		}
		if (collisionVectChange == true) collisionTime += Time.deltaTime;
		// collisionTime is reset with the flag, so each bounce gets its full window.
		if(!(collisionTime <= notCollisionTime)) { collisionVectChange = false; collisionTime = 0; }
		{
			// y and z velocity are zeroed each frame, so collisions cannot push it off its line
			// along x.
			Vector3 velocity = rigidbody.velocity;
			velocity.z = 0;
			rigidbody.velocity = velocity;
		}
		{
			Vector3 velocity = rigidbody.velocity;
			velocity.y = 0;
			rigidbody.velocity = velocity;
		}
	}
	public virtual void OnCollisionEnter(Collision other) {
		Vector3 vect;
		if (!collisionVectChange) {
			if ((other.gameObject.tag == "Enemy")) {
				vect = (other.gameObject.transform.position
				 - transform.position);
				vect.y = 0;
				vect.z = 0;
				vect = vect.normalized;
				// With y and z removed, vect.x is ±1, or 0 when both share an x; for startVelocity
				// = -3, this at x = 2 and the other at x = 5, the new x velocity is -3.
				float awayVelX = -vect.x * Mathf.Abs(startVelocity);
				Vector3 velocity = rigidbody.velocity;
				velocity.x = awayVelX;
				rigidbody.velocity = velocity;
				rigidbody.angularVelocity = enemySpin;
				collisionVectChange = true;
			}
		}
	}
	public virtual void OnTriggerEnter(Collider other) {
		Vector3 vect;
		// The else pairs with the inner if, so the Block branch is also skipped while the flag is
		// set.
		if(!collisionVectChange) if ((other.gameObject.name == "Wall_L") || (other.gameObject.name == "Wall_R")) {
		    vect = (other.gameObject.transform.position
		    - transform.position);
		    vect.y = 0;
		    vect.z = 0;
		    vect = vect.normalized;
			float awayVelX = -vect.x * Mathf.Abs(startVelocity);
		    Vector3 velocity = rigidbody.velocity;
		    velocity.x = awayVelX;
		    rigidbody.velocity = velocity;
		    rigidbody.angularVelocity = enemySpin;
		    collisionVectChange = true;
        }
		else if(other.gameObject.tag == "Block") {
		    vect = (other.gameObject.transform.position
		    - transform.position);
		    vect.y = 0;
		    vect.z = 0;
		    vect = vect.normalized;
        	float awayVelX = -vect.x * Mathf.Abs(startVelocity);
		    Vector3 velocity = rigidbody.velocity;
		    velocity.x = awayVelX;
		    rigidbody.velocity = velocity;
		    rigidbody.angularVelocity = enemySpin;
		    collisionVectChange = true;
        }
	}
	public virtual void EndGame() {
        Destroy(gameObject);
    }
}

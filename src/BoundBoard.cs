/*
 * Moves a paddle sideways from the Horizontal axis through its CharacterController, forcing y to
 * initY and z to initZ each frame and clamping x to ±11.5. Damaged starts a stun countdown during
 * which the paddle stays put and wobbles. Update records how far x moved in the frame, and
 * OnTriggerEnter uses that distance to decide whether to accelerate a Ball.
 */
using UnityEngine;

public class BoundBoard : MonoBehaviour {
	
	public float moveSpeed;
	
	
	
	private Vector3 velocity;
	
	public float initY;
	public float initZ;
	


	private float beforex;
	private float deltax;
	/// <summary>
	/// Counts down every frame, and movement is allowed only while it is negative, so the starting
	/// 0 allows movement from the first frame.
	/// </summary>
	private float stopTime = 0;
	
	public AudioClip acceleSE;

	public BoundBoard(){

		initZ = -16;

	}


	void Update () {
		//キャラクター制御
		this.rigidbody.WakeUp();
		
		stopTime -= Time.deltaTime;
		
		beforex = this.transform.position.x;

		//キャラクターｙ位置調整強制
		Vector3 pos = this.transform.position;
		pos.y = initY;
		this.transform.position = pos;
		//キャラクター位置調整強制
		pos = this.transform.position;
		pos.z = initZ;
		this.transform.position = pos;
		
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		velocity = new Vector3(Input.GetAxis("Horizontal"),0,0);
		
		//キャラクターの制御
		
		velocity *= moveSpeed;
		
		//壁の制限
		if(this.transform.position.x > 11.5f){//壁を超えるとき
			pos = this.transform.position;
			pos.x = 11.5f;
			this.transform.position = pos;
		}else if(this.transform.position.x < -11.5f){
			pos = this.transform.position;
			pos.x = -11.5f;
			this.transform.position = pos;
		}
		
		if (stopTime < 0){//本制御
			Quaternion rot = this.transform.rotation;
			rot.y = 0;//キャラクター向き
			this.transform.rotation = rot;
			//オブジェクトの移動
			controller.Move(velocity * Time.deltaTime);
		}else{//止まってるとき
			Quaternion rot = this.transform.rotation;
			// Sine wobble of at most ±0.1 on the rotation's y component; at stopTime 0.05 the
			// argument is 0.5π, giving the 0.1 peak.
			rot.y =(0.1f) * Mathf.Sin(stopTime*10 *Mathf.PI);
			this.transform.rotation = rot;
		}
		
		// Measured after the move: a frame going from 2.0 to 2.4 leaves 0.4, above the 0.3
		// threshold in OnTriggerEnter.
		deltax = Mathf.Abs(this.transform.position.x - beforex );
		
	}
	
	void OnTriggerEnter(Collider other){
		
		if((deltax > 0.3f) && (other.gameObject.tag == "Ball")){
			audio.PlayOneShot(acceleSE);
			other.gameObject.SendMessage("Accelerate",deltax);
		}
		
	}
	
	public void Damaged(float damage){
		
		// A damage of 2 halts the paddle for 1 second.
		stopTime = damage * 0.5f;
		
	}
}

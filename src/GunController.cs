/*
 * Moves a gun carrier sideways from the LeftControler axis through its CharacterController. It
 * forces y and z to initY and initZ each frame and clamps x to between -12 and 13. Damaged sets a
 * stun of half the damage in seconds. While the stun lasts the carrier doesn't move and its
 * rotation's y component wobbles by a sine of up to 0.1.
 */
using UnityEngine;

public class GunController : MonoBehaviour {
	
	public float moveSpeed;
	
	
	
	private Vector3 velocity;
	
	public float initY;
	public float initZ;
	

	
	private float stopTime = 0;
	

	void Update () {
		//キャラクター制御
		this.rigidbody.WakeUp();
		
		// Decremented before the check, so the starting 0 lets the carrier move from the first
		// frame.
		stopTime -= Time.deltaTime;
		
		
		//キャラクターｙ位置調整強制
		Vector3 pos = this.transform.position;
		pos.y = initY;
		this.transform.position = pos;
		//キャラクター位置調整強制
		pos = this.transform.position;
		pos.z = initZ;
		this.transform.position = pos;
		
		CharacterController controller = (CharacterController)GetComponent(typeof(CharacterController));
		velocity = new Vector3(Input.GetAxis("LeftControler"),0,0);
		
		//キャラクターの制御
		
		velocity *= moveSpeed;
		
		//壁の制限
		if(this.transform.position.x > 13){//壁を超えるとき
			pos = this.transform.position;
			pos.x = 13;
			this.transform.position = pos;
		}else if(this.transform.position.x < -12){
			pos = this.transform.position;
			pos.x = -12;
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
			// At stopTime 0.05 the argument is 0.5π, giving the 0.1 peak.
			rot.y =(0.1f)*Mathf.Sin(stopTime*10 *Mathf.PI);
			this.transform.rotation = rot;
		}
		
	}
	
	public void Damaged(float damage){
		
		// A damage of 2 stops the carrier for 1 second.
		stopTime = damage * 0.5f;
		
	}
}

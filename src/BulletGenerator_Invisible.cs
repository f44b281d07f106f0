/*
 * While L1 is held and the gun is not stunned, clears its permission and asks the Gun Generator
 * object to Confirm type 2. That object can reply through Permission to Gun_Invisible(Clone). With
 * permission, an interval timer counts down, firing one bullet and consuming one invisible ammo
 * each time the timer runs out.
 */
using UnityEngine;

public class BulletGenerator_Invisible : MonoBehaviour {//基本と同様に容量を使用するように実装 ただし、連射が可能
	
	public float interval;
	public GameObject bulletPrefab;
	private float intervalTimer = 0.0f;
	
	private bool firePermission;//バレット生成許可

	private float stopTime = 0;
	
	public AudioClip fireSE;
	
	public BulletGenerator_Invisible(){
		interval = 0.5f;
	}
	
	void Update () {
		
		stopTime -= Time.deltaTime;
		
		
		//ガンごと
		if (Input.GetButton("L1")){//発射ボタン//連射可能
			
			
			if(stopTime < 0){
				
				
				
				//ここに生成担当に対し、タイプを伝える処理
				GameObject bulletObserver  = GameObject.Find("Gun Generator");//バレット制御から現在選択ガン確認
				// Reset before asking, so only the reply sent synchronously by SendMessage during
				// this frame's Confirm can enable a shot.
				firePermission = false;
				bulletObserver.SendMessage ("Confirm",2);
				
				if(firePermission == true){
					// The timer runs only on frames that are held and permitted. Starting at 0, it
					// fires on the first such frame and then every 0.5 s by default.
					intervalTimer -= Time.deltaTime;
					if(intervalTimer <= 0){
						Instantiate(bulletPrefab, transform.position, transform.rotation);
						audio.PlayOneShot(fireSE);
						firePermission = false;
				//バレット
					bulletObserver.SendMessage("ComsumeInv",1);
						intervalTimer = interval;
					}
				
				}
			
			}
		}
		
	}
	
	
	
	
	
	void Permission(){
		firePermission = true;
	}
	
	void ChangeGun(){//ガン
		Destroy(this.gameObject);
		
	}
	
	public void Damaged(float damage){
		
		stopTime = damage;
		
	}
}

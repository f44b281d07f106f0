/*
 * On each L1 press, while not stunned, fires one barrier bullet. It asks the Gun Generator object
 * to Confirm type 1, and that object may answer synchronously by sending Permission to
 * Gun_Barrier(Clone). Only with permission does it spawn a bullet and send ComsumeBar.
 */
using UnityEngine;

public class BulletGenerator_Barrier : MonoBehaviour {
	
	public GameObject bulletPrefab;
	
	private bool firePermission;//バレット生成許可

	
	
	private float stopTime = 0;
	
	public AudioClip fireSE;
	
	
	void Update () {
		
		stopTime -= Time.deltaTime;
		
		
		//ガンごと
		if (Input.GetButtonDown("L1")){//発射ボタン
				
			if(stopTime < 0){
				//ここに生成担当に対し、タイプを伝える処理
				GameObject bulletObserver  = GameObject.Find("Gun Generator");//バレット制御から現在選択ガン確認
				bulletObserver.SendMessage ("Confirm",1);
				
				if(firePermission == true){
					//バレット
					Instantiate(bulletPrefab, transform.position, transform.rotation);
					audio.PlayOneShot(fireSE);
				//バレット生成と残り−１
				bulletObserver.SendMessage("ComsumeBar",1);
				
				
				
					// Cleared after each shot, so every later press needs a fresh Permission.
					firePermission = false;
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
		
		// The stun lasts exactly damage seconds.
		stopTime = damage;
		
	}
}

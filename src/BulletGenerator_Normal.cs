/*
 * While L1 is held and the gun is not stunned, asks the Gun Generator object to Confirm type 0,
 * which needs no ammo. With permission it fires at a fixed interval. Each shot plays fireSE,
 * spawns a bullet and resets the timer, and no ammo message is sent.
 */
using UnityEngine;

public class BulletGenerator_Normal : MonoBehaviour {

	public float interval;
	public GameObject bulletPrefab;
	private float intervalTimer = 0.0f;

	private bool firePermission;//バレット生成許可
	

	/// <summary>
	/// Set by Damaged to damage seconds and counted down each frame; firing waits until it is
	/// negative.
	/// </summary>
	private float stopTime = 0;
	
	public AudioClip fireSE;
	
		public BulletGenerator_Normal(){
			interval = 0.1f;
		}
	
	void Update () {
		
		stopTime -= Time.deltaTime;
		
		
		//ガンごと
		if (Input.GetButton("L1")){//発射ボタン

			
			if(stopTime < 0){
				
				
				
				//ここに生成担当に対し、タイプを伝える処理
				GameObject bulletObserver  = GameObject.Find("Gun Generator");//バレット制御から現在選択ガン確認
				// Permission depends only on gameStarted for this type, and is asked afresh each frame.
				firePermission = false;
				bulletObserver.SendMessage ("Confirm",0);
				

				
				if(firePermission == true){
					// Counts down only while the button is held and permission came back, so a
					// first press with the timer at 0 fires at once.
					intervalTimer -= Time.deltaTime;
					if(intervalTimer <= 0){
										
				audio.PlayOneShot(fireSE);
				Instantiate(bulletPrefab, transform.position, transform.rotation);
				firePermission = false;
				
				
						// At the default 0.1 s this gives roughly ten shots per second while held.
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

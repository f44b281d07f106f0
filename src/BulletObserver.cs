/*
 * Keeps invisible and barrier ammo counts, 50 and 5 by default, and a started flag that Jump sets
 * and MissAndStop clears. Confirm answers gun requests by finding the matching gun clone by name
 * and sending it Permission. The normal gun needs only a started game, and the other two also need
 * a count above zero. Supply and Comsume messages change the counts, which OnGUI shows.
 */
using UnityEngine;

public class BulletObserver : MonoBehaviour {
	
	
	//消費バレット管理
	public int remainInvbll;
	public int remainBarbll;
	public bool gameStarted;
	public BulletObserver(){
		remainInvbll = 50;
		remainBarbll = 5;//初期化
	}
	
	void Update () {
		

		
		//ゲーム開始
		if( (Input.GetButton ("Jump"))){
			gameStarted = true;
		}
	}
	
	
	void MissAndStop(){
		gameStarted = false;
	}
	
	
	
	//バレット生成可能を送るメソッド
	void Confirm (int type) {
		

		
		
		switch(type){
			
		case 0://通常
			// Find matches exact object names, so only guns whose clones carry these names get
			// answers. DontRequireReceiver keeps the send quiet when the object has no Permission
			// method.
			GameObject nGun = GameObject.Find("Gun_Normal(Clone)");//無限に使用可
			if(gameStarted == true){
			nGun.SendMessage ("Permission",SendMessageOptions.DontRequireReceiver);
			}
		break;
			
		case 1://アイテム
			GameObject iGun = GameObject.Find("Gun_Barrier(Clone)");
			// With 1 barrier ammo left one permission is granted. After the gun's ComsumeBar the
			// count reaches 0 and later requests get no reply.
			if(remainBarbll >0){//バレット残ってる
				if(gameStarted == true){	
					iGun.SendMessage ("Permission",SendMessageOptions.DontRequireReceiver);}
			}
		break;
			
		case 2:
			GameObject aGun = GameObject.Find("Gun_Invisible(Clone)");
			if(remainInvbll >0){//バレット残ってる
				if(gameStarted == true){	
					aGun.SendMessage ("Permission",SendMessageOptions.DontRequireReceiver);}
			}
		break;
			
		}
	}
	
	void SupplyInv(int num){
		remainInvbll += num;
	}
	void SupplyBar(int num){
		remainBarbll += num;
	}
	
	
	
	
	void ComsumeInv(int num){
		remainInvbll -= num;
	}
	void ComsumeBar(int num){
		remainBarbll -= num;
	}
	
	
		//ここからGUI
	void OnGUI () {
		int w = Screen.width;
		int h = Screen.height;
		
		string invi = "INVI: " + remainInvbll;
		string barr = "BARR: " + remainBarbll;
		
		GUI.Label(new Rect(130,20,(w/2),h/4),invi);
		GUI.Label(new Rect(130,40,(w/2),h/4),barr);
	}
		
}

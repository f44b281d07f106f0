/*
 * Runs one stage. gamescene 0 waits for Jump, 1 is play with a running clock, 2 is cleared and 3
 * is game over. GeneratedBlock adds to a block count and each BlockBroken subtracts one. The break
 * that reaches zero clears the stage, notifies the ball and GameMaster, and banks the time score.
 * EndGame instead subtracts a time penalty. In states 2 and 3, Enter reports the score to
 * GameMaster and loads SceneSelect, while Cancel reloads the scene.
 */
using UnityEngine;

[System.Serializable]
public class GameController : MonoBehaviour {
	
	public float maxTimeScore;
	//gameScene管理
	public int gamescene;

	public int stageNumber;


	private int score  = 0;
	private int blockNum = 0;
	//経過時間
	private float elptime=0;

	private int timeScore=0;

	public AudioClip clearSE;
	public AudioClip gameOverSE;

	public GameController(){
		maxTimeScore = 100f;
		// Starts the displayed time score at maxTimeScore until Update recomputes it.
		timeScore = (int)maxTimeScore;
	}

	public void Update (){
		//ゲーム開始
		if( (Input.GetButton ("Jump")) && (gamescene == 0)){
			gamescene = 1;
		}
		
		if(gamescene == 1){
			// The clock advances only in state 1, so it freezes on clear and on game over.
			elptime += Time.deltaTime;
		}
		
		//スコア計算
		if(gamescene != 3) timeScore = (int)Mathf.Round( (maxTimeScore -elptime)*100 ) ; 
		
		
		//ステージセレクトに進む
		
		if(Input.GetButtonDown ("Enter")){
			if(gamescene==2||gamescene==3){
				
				//最後にスコアをgmに送る
				//gamescene が２とゲームオーバー(3)で送るスコアが違う
				//ゲームオーバーはゲーム経過時間でスコアが減る
				
				
				
				GameObject gameMaster  = GameObject.Find("GameMaster");
				gameMaster.SendMessage ("ReportScore", score);
				
				
				// The score is sent before leaving. Cancel reloads without sending it, so that run
				// adds nothing to the total.
				Application.LoadLevel ("SceneSelect");
			}
		}
		//やり直す
		if(Input.GetButtonDown ("Cancel")){
			if(gamescene == 2||gamescene == 3){
				//やり直す
				Application.LoadLevel (Application.loadedLevelName);
			}
		}
		
		
		
	}
	
	public void GeneratedBlock(int generatedBlockNum){
		blockNum += generatedBlockNum;
	}
	
	public void BlockBroken(int type){
		blockNum--;
		// The clear happens only on the break that brings the count to exactly zero.
		if (blockNum == 0 ){
			audio.PlayOneShot(clearSE);
			
			
			
			gamescene = 2;
			
			GameObject ball  = GameObject.FindWithTag("Ball");
			ball.SendMessage ("Cleared");
			
			
			// Adds the time score as of this moment, which stays fixed because the clock stopped
			// when gamescene left 1.
			score += timeScore;
			
			//gmにメッセージ送る
			GameObject gameMaster  = GameObject.Find("GameMaster");
			gameMaster.SendMessage ("ClearOn");
			
			
			
		}
	}
	public void GetScore(int amount){
		score += amount;
	}
	
	
	public void EndGame(){
		audio.PlayOneShot(gameOverSE);
		
		gamescene = 3;
		//スタートからの経過時間で取得スコアから消費する
		timeScore = (int)Mathf.Round(elptime * 10 );
		score  -= timeScore;
		
		
		//ゲーム終了したら
		GameObject enemy  = GameObject.FindWithTag("Enemy");
		Destroy (enemy.gameObject);
		
	}
	
	//ここからGUI
	public void OnGUI () {
		int w = Screen.width;
		int h = Screen.height;
		
		string strscore = "SCORE: " + score;
		string lastBlock = "BLOCK: " + blockNum;
		string passTime = "Time: "+ elptime + " s";
		string timeS = "TimeScore: "+ timeScore;
		// timeScore holds the penalty only in state 3, and this label is drawn only there.
		string badPoint = "TimePenalty: -"+ timeScore;
		
		switch(gamescene){
			
		case 1://ゲーム中、開始前
		case 0:
			if(gamescene == 0){
			GUI.Label(new Rect(0,h/2,(w/2),h/4)," R1 ボタンでスタートします");
				}else{
			GUI.Label(new Rect(0,h/2,(w/2),h/4)," バグが起こった場合、キャンセルボタンで強制ミスできます");
					
			}
			GUI.Label(new Rect(0,0,(w/2),h/4),strscore);
			GUI.Label(new Rect(130,0,(w/2),h/4),lastBlock);
			
			GUI.Label(new Rect(0,80,(w/2),h/4),timeS);
			GUI.Label(new Rect(0,100,(w/2),h/4),passTime);
			
			break;
			
		case 2://ゲームクリア
			
			GUI.Label(new Rect(w/2-50,h/2,(w/2),h/4),"C l e a r !");
			GUI.Label(new Rect(w/2-50,h/2+20,(w/2),h/4),passTime);
			GUI.Label(new Rect(w/2-50,h/2+40,(w/2),h/4),timeS);
			GUI.Label(new Rect(w/2-50,h/2+60,(w/2),h/4),strscore);
			
			
			GUI.Label(new Rect(0,h/2+20,w/2,h/4),"ステージセレクトに戻る：決定ボタン\nやり直す：キャンセルボタン(今回の取得スコアを破棄します)");
			
			break;
			
			
		case 3:
			GUI.Label(new Rect(w/2,h/2,(w/2),h/4),"G a m e  O v e r");
			GUI.Label(new Rect(w/2,h/2 +20,(w/2),h/4),passTime);
			GUI.Label(new Rect(w/2,h/2+40,(w/2),h/4),badPoint);
			GUI.Label(new Rect(w/2,h/2+60,(w/2),h/4),strscore);
			
			break;
			
		}
		
	}
	
	
	
}

using UnityEngine;

/// <summary>
/// Total score carried across stages; Awake zeroes it when the object is created.
/// </summary>
public class ScoreTotal : MonoBehaviour {
	//このオブジェクトはスコアを保持する
	public int total;
	
	// 本ゲーム開始時にスコアデータを初期化する
	void Awake () {
		total = 0;
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	//game controller から報告された得たスコアを合計
	public void ReportScore(int score){
		total += score;
	}
	
	//Score from ステージキャラクターからゲームマスターのトータルの値を取得
	public int GetScore(){
		return total;
	}
	
	public void OnGUI () {
		int w = Screen.width;
		int h = Screen.height;
		// Total is drawn on every scene except Title.
		if(Application.loadedLevelName !="Title"){
			string strscore = "TOTAL SCORE: \n" + total;
			GUI.Label(new Rect(w - 200,10,(w/2),h/4),strscore);
		}
	}
}

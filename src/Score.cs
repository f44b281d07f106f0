using UnityEngine;

/// <summary>
/// Copies the total from GameMaster once at Start; later changes are not seen.
/// </summary>
public class Score : MonoBehaviour {
	//このスクリプトはnew した時に得点データを受け取る
	public int score;
		
	// Use this for initialization
	void Start () {
		score = ((ScoreTotal)GameObject.Find("GameMaster").GetComponent(typeof(ScoreTotal))).GetScore();//ゲマスのスコアの変数に数値渡し
	}
	
	// Update is called once per frame
	void Update () {
		
	}
}

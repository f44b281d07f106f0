/*
 * Runs the stage-select screen. On level load it picks the first uncleared stage among indices 0–9
 * and finds its marker, or moves to GameClearScene if every stage is cleared. Left and right step
 * through the stages, wrapping around and skipping cleared ones. Enter first zooms the camera in
 * through CameraSample; a second Enter plays decideSE and, after seTime, records the choice in
 * StageCleared and loads that stage's scene. Cancel either leaves the zoom or plays a sound and
 * goes back to Title after seTime.
 */
using UnityEngine;

[System.Serializable]
public class StageSelect : UnityEngine.MonoBehaviour {
	public int selectNum; //現在選んでいるステージ番号　これが更新される以外ステージ番号は変更できない

	private UnityEngine.GameObject[] stages;
	private StageID stageID;
	
	public int totalStage; //総ステージ数
	public UnityEngine.Transform selectObjTrsfrm;
	public CameraSample cameraSample;
	
	private float previousBtnTm;
	public float continueBtnTm;
	private bool btnContinue;
	
	public UnityEngine.GameObject selectParticle;
	private bool particleFlag;
	
	public string[] stageNameStr ;
	
	//SE
	public UnityEngine.AudioClip approachSE;
	public UnityEngine.AudioClip leaveSE;
	public UnityEngine.AudioClip decideSE;
	public UnityEngine.AudioClip cancelSE;
	public UnityEngine.AudioClip selectstageSE;
	private float decidedTime;
	public float seTime;
	private bool decided;
	private float canceledTime;
	private bool canceled;

	
	public virtual void Awake ()
	{
		previousBtnTm = 0;
		particleFlag = false;
		cameraSample = (UnityEngine.Camera.main.GetComponent(typeof(CameraSample)) as CameraSample);
	}
	
	//最初の未クリア(clearFlag == false)ステージに合わせてカメラを移動し、ステージ番号をセットする
	public virtual void OnLevelWasLoaded ()
	{
		selectNum = 0;

		// Finds the first false flag. For example, with flags [true, true, false, …] the loop
		// stops at 2 and looks up that stage's marker.
		var clearFlag =  (UnityEngine.GameObject.Find("GameMaster").GetComponent(typeof(StageCleared)) as StageCleared).stageClear;
		while(true) {
			if(!clearFlag[selectNum]) {
				SearchStage(); //StageIDがマッチするものを抽出
				break;
			}
			selectNum += 1;
			if(selectNum >= 10) {
				break;
			}
		}
		//全ステージクリアの場合はゲームクリアシーンに移行
		if(selectNum >= 10)  UnityEngine.Application.LoadLevel("GameClearScene");

	}
	
	public virtual void Update ()
	{
		// These timers only start once decided or canceled is set, and their thresholds are
		// checked further down.
		if(decided == true) decidedTime += UnityEngine.Time.deltaTime;
		else if(canceled == true) canceledTime += UnityEngine.Time.deltaTime;
	

		
		// This test comes before the zoom-in test. On the frame Enter first zooms in, select mode
		// is still false here, so that single press does not also confirm the stage.
		if(Input.GetButtonDown("Enter") && cameraSample.GetSelectMode() == true) {
			audio.Stop();
			audio.PlayOneShot(decideSE);
			decided = true;
		}
		
		// Once the decide sound has played for seTime, this fires every frame until the scene
		// changes.
		if(decidedTime > seTime) {
			SelectNextStage();
		}
		
		if(Input.GetButtonDown("Enter") && !cameraSample.GetSelectMode()) {
			audio.PlayOneShot(approachSE);
			cameraSample.OnSelectCameraMode(selectObjTrsfrm);
		}

		// Cancel is likewise tested before leaving select mode, so leaving the zoom does not also
		// trigger a return to Title.
		if(Input.GetButtonDown("Cancel") && !cameraSample.GetSelectMode()) {
			audio.Stop();
			audio.PlayOneShot(cancelSE);
			canceled = true;
		}
		
		if(Input.GetButtonDown("Cancel") && cameraSample.GetSelectMode() == true) {
			audio.PlayOneShot(leaveSE);
			cameraSample.OffSelectMode();
		}
				
		if(canceledTime > seTime) {
			UnityEngine.Application.LoadLevel("Title");
		}
		
		//次関数
		if(Input.GetAxisRaw("LeftControler") == 1 && !cameraSample.GetSelectMode()) { 
			// The first frame of a hold moves one stage. While the stick is held, previousBtnTm
			// counts up from 0 and releases the latch after continueBtnTm, so a continueBtnTm of
			// 0.3 repeats a step about every 0.3 s.
			if(!btnContinue){ //トリガー式の移動用
				btnContinue = true;
				audio.PlayOneShot(selectstageSE);
				while(true) {
					// Wraps around: with totalStage 10, stage 9 moves on to 0. The loop keeps
					// stepping while the reached stage is cleared.
					selectNum = (selectNum + 1) % totalStage;
					previousBtnTm = 0; //カメラの移動速度調整用時間を初期化
					SearchStage();
					// Clearing the flag makes Update spawn a new marker particle at the new stage.
					// The old one removes itself when it sees selectNum change.
					particleFlag = false;
					if((UnityEngine.GameObject.Find("SelectData").GetComponent(typeof(ClearFlag)) as ClearFlag).GetStageFlag(selectNum) != true) break;
				}
			}
			if(previousBtnTm > continueBtnTm) btnContinue = false;
			//連打式移動用
			previousBtnTm += UnityEngine.Time.deltaTime;
		}
		
		//前関数
		if(Input.GetAxisRaw("LeftControler") == -1 && !cameraSample.GetSelectMode()) {
			if(!btnContinue){ //トリガー式の移動用
				btnContinue = true;
				audio.PlayOneShot(selectstageSE);
				while(true) {
					// Adding totalStage - 1 steps back one stage without a negative remainder: (0
					// + 9) % 10 = 9.
					selectNum = (selectNum + (totalStage - 1)) % totalStage;
					previousBtnTm = 0; //カメラの移動速度調整用時間を初期化
					SearchStage();
					particleFlag = false;
					if((UnityEngine.GameObject.Find("SelectData").GetComponent(typeof(ClearFlag)) as ClearFlag).GetStageFlag(selectNum) != true) break;
				}
			}
			//連打式移動用
			if(previousBtnTm > continueBtnTm )btnContinue = false;
			previousBtnTm += UnityEngine.Time.deltaTime;
			
		}
		
		// Releasing the stick resets the repeat latch, so the next tilt moves at once.
		if(Input.GetButtonUp("LeftControler")) {
			btnContinue = false;
			previousBtnTm = 0;
		} 
		
		//セレクターパーティクル
		if(!particleFlag) {
			var particleTrans = selectObjTrsfrm.position;
			// The particle is placed 0.5 below the selected marker and 0.5 nearer in z.
			particleTrans.y -= 0.5f;
			particleTrans.z -= 0.5f;
			Instantiate(selectParticle, particleTrans, selectParticle.transform.rotation);
			particleFlag = true;
		}
	}
	
	//選んだステージへ移動し、番号をセーブする
	public virtual void SelectNextStage ()
	{
		(UnityEngine.GameObject.Find("GameMaster").GetComponent(typeof(StageCleared)) as StageCleared).SetSelectStage(selectNum);
		UnityEngine.Application.LoadLevel(stageNameStr[selectNum]);
	}
	
	//それらしいＩＤの検索
	public virtual void SearchStage ()
	{
		// Checks every object tagged Stage. If several match, the last one wins; if none match,
		// selectObjTrsfrm keeps its old value.
		stages = GameObject.FindGameObjectsWithTag("Stage");
		for(var i = 0; i < stages.Length; i ++) {
			stageID = stages[i].GetComponent(typeof(StageID)) as StageID;
			if(selectNum == stageID.stageID) selectObjTrsfrm = stages[i].transform;
		}
	}
}

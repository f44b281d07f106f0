/// <summary>
/// Holds the clear flag of each stage and the index of the stage being played. StageSelect records
/// the index with SetSelectStage before loading a stage, ClearOn marks that index as cleared, and
/// GetCleared hands out the array itself.
/// </summary>
[System.Serializable]
public class StageCleared : UnityEngine.MonoBehaviour {
	
	public bool[] stageClear;
	
	private int selectStage;
	
	public virtual void Awake ()
	{
	}
	
	public virtual void Update ()
	{
	}
	
	//現在いるステージのクリアフラグをオンにする
	public virtual void ClearOn()
	{
		// Uses whatever index SetSelectStage stored last, which is 0 if it was never called.
		stageClear[selectStage] = true;
	}
	
	//クリアフラグの受け渡し
	public virtual bool [] GetCleared()
	{
		return stageClear;
	}
	
	//選択してきたステージをセットする
	public virtual void SetSelectStage(int amount)
	{
		selectStage = amount;
	}
}

/// <summary>
/// Takes the clear-flag array from GameMaster's StageCleared at Start, sharing the same array
/// object, and answers whether the stage at a given index is cleared.
/// </summary>
[System.Serializable]
public class ClearFlag : UnityEngine.MonoBehaviour {
	public bool[] clearFlag;
	
	public virtual void Start ()
	{
		clearFlag = (UnityEngine.GameObject.Find("GameMaster").GetComponent(typeof(StageCleared)) as StageCleared).GetCleared();
	}
	
	public virtual void Update ()
	{
		
	}
	
	
	public virtual bool GetStageFlag(int amount)
	{
		return clearFlag[amount];
	}
}

/// <summary>
/// Places a stage marker on a grid during Awake, and destroys it once SelectData's ClearFlag
/// reports its stage as cleared.
/// </summary>
[System.Serializable]
public class StageID : UnityEngine.MonoBehaviour {
	public int stageID;
		
	public virtual void Awake ()
	{
		//y座標合わせ
		var position = transform.position;
		position.y = 0;
		transform.position = position;
		
		// IDs 0–4 form the front row at z = 0 and IDs 5 and up form the back row at z = 7.
		if(stageID > 4) {
			position = transform.position;
			// The columns are 4 apart, starting at x = -8. ID 7 goes to x = 0, z = 7, and ID 4
			// goes to x = 8, z = 0.
			position.x = -8 + (stageID - 5) * 4;
			transform.position = position;
			position = transform.position;
			position.z = 7;
			transform.position = position;
		} else {
			position = transform.position;
			position.x = -8 + stageID * 4;
			transform.position = position;
			position = transform.position;
			position.z = 0;
			transform.position = position;
		}
	}
	
	public virtual void Update ()
	{
	// SelectData and its ClearFlag are looked up again every frame.
	if((UnityEngine.GameObject.Find("SelectData").GetComponent(typeof(ClearFlag)) as ClearFlag).GetStageFlag(stageID))	Destroy(gameObject);
	}
}

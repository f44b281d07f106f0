[System.Serializable]
public class StageID : UnityEngine.MonoBehaviour {
	public int stageID;
		
	public virtual void Awake ()
	{
		//y座標合わせ
		var num0 = 0;
		var position = transform.position;
		position.y = num0;
		transform.position = position;
		
		// IDs 0 to 4 sit in a front row at z 0 and IDs 5 and up in a back row at z 7, spaced 4
		// apart from x -8; ID 6 goes to x -4.
		if(stageID > 4) {
			var num1 = -8 + (stageID - 5) * 4;
			position = transform.position;
			position.x = num1;
			transform.position = position;
			var num2 = 7;
			position = transform.position;
			position.z = num2;
			transform.position = position;
		} else {
			var num1 = -8 + stageID * 4;
			position = transform.position;
			position.x = num1;
			transform.position = position;
			var num2 = 0;
			position = transform.position;
			position.z = num2;
			transform.position = position;
		}
	}
	
	public virtual void Update ()
	{
	// Cleared stages remove themselves, so the selector can only land on uncleared ones.
	if((UnityEngine.GameObject.Find("SelectData").GetComponent(typeof(ClearFlag)) as ClearFlag).GetStageFlag(stageID))	Destroy(gameObject);
	}
}

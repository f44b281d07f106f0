/// <summary>
/// Notes which stage StageSelect had selected when this object started, and destroys the object as
/// soon as the selection changes. This lets the selection marker vanish when the player moves.
/// </summary>
[System.Serializable]
public class SelectParticle : UnityEngine.MonoBehaviour {
	private StageSelect stageSelect;
	private int enterNum;
	
	public virtual void Start ()
	{
		stageSelect = (UnityEngine.GameObject.Find("StageSelecter").GetComponent(typeof(StageSelect)) as StageSelect);
		enterNum = stageSelect.selectNum;
	}
	
	public virtual void Update ()
	{
		if(enterNum != stageSelect.selectNum) Destroy(gameObject);
	}
}

/// <summary>
/// Shows the total score read from GameMaster's ScoreTotal, then destroys GameMaster. The score
/// text slides up from y = 1400 at textSpeed until it reaches 450, then bobs 30 units around 450.
/// The Start button returns to Title.
/// </summary>
[System.Serializable]
public class GameClear : UnityEngine.MonoBehaviour {
	private int scoreTotal;
	
	public UnityEngine.GUIStyle textStyle;
	public float textPosX;
	public float textPosY;
	public float textSpeed;
	
	private bool startUp;
	
	public float upDownSpeed;
	private bool upDown;
	public float upDownBase;
	
	public UnityEngine.Texture texture;
	public float decidePosX;
	public float decidePosY;
	public float sizeD;
	public float decideBPosX;
	public float decideBPosY;
	
	public virtual void Start ()
	{
		scoreTotal = (UnityEngine.GameObject.FindWithTag("GameMaster").GetComponent(typeof(ScoreTotal)) as ScoreTotal).total;
		UnityEngine.Object.Destroy(UnityEngine.GameObject.FindWithTag("GameMaster"));
		textPosX = 550;
		// Start position in the 1920×1400 GUI space that OnGUI scales to the screen.
		textPosY = 1400;
		startUp = true;
		upDown = false;
		upDownBase = 0;
	}
	
	public virtual void Update ()
	{
		if(startUp == true) {
			textPosY -= textSpeed * UnityEngine.Time.deltaTime;
			if(textPosY <= 450) {
				startUp = false;
				upDown = true;
			}
		}
	
		if(upDown == true) {
			// Sine bob with amplitude 30, so y stays between 420 and 480. upDownSpeed sets how
			// fast it bobs.
			textPosY = 450 + 30 * UnityEngine.Mathf.Sin(upDownBase * upDownSpeed);
			upDownBase += UnityEngine.Time.deltaTime;
		}
		if(UnityEngine.Input.GetButtonDown("Start"))  UnityEngine.Application.LoadLevel("Title");
	}
	
	public virtual void OnGUI ()
	{
		// Draws in a fixed 1920×1400 layout. On a 960×700 screen both scale factors are 0.5.
		UnityEngine.GUI.matrix = UnityEngine.Matrix4x4.TRS(UnityEngine.Vector3.zero, UnityEngine.Quaternion.identity, new UnityEngine.Vector3(UnityEngine.Screen.width / 1920f, UnityEngine.Screen.height / 1400f, 1)); //解像度変更に伴うGUIの座標固定
		string score = "Total Score : " + scoreTotal;
		UnityEngine.GUI.Label(new UnityEngine.Rect(textPosX, textPosY, 1000, 1000), score, textStyle);
		
		// The alpha is |sin|/2, so it pulses between 0 and 0.5. upDownBase stays 0 while the text
		// slides in, so the texture stays invisible until the bobbing starts.
		var alpha = UnityEngine.Mathf.Abs(UnityEngine.Mathf.Sin(UnityEngine.Mathf.Repeat(upDownBase, 360)) / 2);
		
		var color = UnityEngine.GUI.color;
		color.a = alpha;
		UnityEngine.GUI.color = color;
		UnityEngine.GUI.DrawTexture(new UnityEngine.Rect(decidePosX, decidePosY, decideBPosX + sizeD, decideBPosY + sizeD), texture);
	}
}

/*
 * Title-screen start prompt. Pressing Start stops the scene audio, plays startSE and starts a
 * countdown, and SceneSelect loads once seTime seconds have passed. OnGUI draws the texture on a
 * 1920×1400 virtual canvas, fading and bobbing it from the growing upDownBase phase.
 */
using UnityEngine;

public class StartButton : MonoBehaviour {//タイトルシーンのボタン


	public GUIStyle textStyle;
	public string text;

	public float textPosX;
	public float textPosY;
	public float textBPosX;
	public float textBPosY;

	public Texture texture;
	public float size;


	public AudioClip startSE;
	private float time;
	public float seTime;
	private bool started;


	// 透過度計算係数
	public float upDownBase;
	public float upDownSpeed;

	public void Start(){
		upDownBase = 0;
	}

	void Update () {
		
		if(started == true){
			time -= Time.deltaTime;
		}
		
		if( (Input.GetButtonDown("Start")) ){
			//音源止めて、startSEを再生
			audio.Stop();
			audio.PlayOneShot(startSE);
			started = true;
		}
		
		// time starts at 0 and only falls after Start, so with seTime 2 the load comes about 2
		// seconds after the press.
		if(time<-seTime){
			Application.LoadLevel("SceneSelect");
		}

		upDownBase += upDownSpeed * Time.deltaTime;


	}

	//点滅と上下移動

	public void OnGUI () {

		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1920f, Screen.height / 1400f, 1)); 
		// Alpha is |sin|/2, so it ranges from 0 to 0.5. The sine reads the wrapped value as
		// radians.
		float a = Mathf.Abs(Mathf.Sin(Mathf.Repeat(upDownBase,360))/2);
		Color ac =  GUI.color;
		ac.a = a;
		GUI.color= ac;

		// Overwrites textPosY each call, bobbing it between 1138 and 1178 on the virtual canvas.
		textPosY = 1158-20 * Mathf.Sin(Mathf.Repeat(upDownBase * upDownSpeed,360));


		GUI.DrawTexture(new Rect(textPosX, textPosY, textBPosX + size, textBPosY + size), texture);


	}
}

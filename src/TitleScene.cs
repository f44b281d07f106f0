/*
 * Draws the title texture on a virtual 1920×1400 canvas. The scale matrix maps that canvas onto
 * the real screen. Its size is titleBPosX and titleBPosY multiplied by sizeTitle, so sizeTitle 2
 * doubles both dimensions.
 */
using UnityEngine;

public class TitleScene : MonoBehaviour {//タイトルメイン文字
	public Texture titleTexture;
	public float titlePosX;
	public float titlePosY;
	public float titleBPosX;
	public float titleBPosY;
	public float sizeTitle;
	
	public float stringPosX;
	public float stringPosY;
	public float stringBPosX;
	public float stringBPosY;
	public float stringSize;

	public GUIStyle stringStyle;
	
	void OnGUI () {
		GUI.matrix = Matrix4x4.TRS (Vector3.zero, Quaternion.identity, new Vector3 (Screen.width / 1920f, Screen.height / 1400f, 1)); 
		int w = Screen.width;
		int h = Screen.height;

		GUI.DrawTexture(new Rect(titlePosX, titlePosY, titleBPosX*sizeTitle, titleBPosY*sizeTitle), titleTexture);	

	}
}

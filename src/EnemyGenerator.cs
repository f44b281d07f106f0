/*
 * After Jump is first pressed, spawns prefab i at its listed position once the elapsed time
 * reaches generateTime[i], at most one per frame, until enemyNum have appeared.
 */
using UnityEngine;
[System.Serializable]
public class EnemyGenerator : MonoBehaviour {
	public int enemyNum;
	public float[] generateTime;
	public GameObject[] generatePrefab;
	public float[] generatePositionX;
	public float[] generatePositionY;
	public float[] generatePositionZ;
	private bool gameStart;
	private float elptime;
	private int i;
	private bool stopGenerating;
	public EnemyGenerator() {}
	public virtual void Update() {
		if (Input.GetButton("Jump")) gameStart = true;
		if (gameStart == true) elptime += Time.deltaTime;
		// Entries are checked in array order, so one whose time is 0 spawns on the first frame
		// even before Jump, and an earlier time listed later waits for the entries before it.
		if (!stopGenerating && !(generateTime[i] > elptime)) {
		    Instantiate(generatePrefab[i], new Vector3(generatePositionX[i], generatePositionY[i], generatePositionZ[i]), transform.rotation);
		    i++;
		    if (i == enemyNum) stopGenerating = true;
		}
	}
}

/*
 * At start places blockNum blocks from the parallel position arrays, each with an item five units
 * above it, then reports blockNum to the GameController.
 */
using UnityEngine;
[System.Serializable]
public class BlockGenerator2 : MonoBehaviour {
	public int blockNum;
	public GameObject[] blockPrefab;
	public GameObject[] itemPrefab;
	public float[] generatePositionX;
	public float[] generatePositionY;
	public float[] generatePositionZ;
	private int i;
	private bool stopGenerating;
	public BlockGenerator2() {}
	public virtual void Start() {
		// i is checked only after each placement, so blockNum must be at least 1 and no larger
		// than the length of any of the five arrays.
		while (stopGenerating != true) {
			Instantiate(blockPrefab[i], new Vector3(generatePositionX[i], generatePositionY[i], generatePositionZ[i]), transform.rotation);
			Instantiate(itemPrefab[i], new Vector3(generatePositionX[i], generatePositionY[i] + 5, generatePositionZ[i]), transform.rotation);
			i++;
			if (i == blockNum) stopGenerating = true;
		}
		GameObject gameobj = GameObject.FindWithTag("GameController");
		gameobj.SendMessage("GeneratedBlock", blockNum);
	}
}

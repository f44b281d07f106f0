/*
 * Fills a grid of blocks at start, then reports how many it made to the GameController.
 */
using UnityEngine;
[System.Serializable]
public class BlockGenerator : MonoBehaviour {
	public GameObject[] blockPrefab;
	public int[] lineNum;
	public int[] columnNum;
	private int blockNum;
	private int i;
	private int j;
	public BlockGenerator() {}
	public virtual void Start() {
		j = -5;
		while(j < 10) {
			for(i = -2; i < 3; i++) {
				// lineNum needs 15 entries and columnNum 5, and a cell is filled only where both
				// are 1; for i = 1, j = -5 the prefab index is |(-4) % 3| = 1 and the position is
				// (4, 1, -10).
				if ((lineNum[j + 5] == 1) && (columnNum[i + 2] == 1)) {
					Instantiate(blockPrefab[Mathf.Abs((i + j) % 3)], new Vector3(i * 4, 1, j * 2), transform.rotation);
					blockNum++;
				}
			}
			j++;
		}
		GameObject gameobj = GameObject.FindWithTag("GameController");
		gameobj.SendMessage("GeneratedBlock", blockNum);
	}
}

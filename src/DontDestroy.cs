using UnityEngine;
[System.Serializable]
public class DontDestroy : MonoBehaviour {
	public DontDestroy() {}
	public virtual void Awake() {
		GameObject[] gameMasters = GameObject.FindGameObjectsWithTag("GameMaster");
		int gameMasterCount = 0;
		int index = 0;
		GameObject[] masters = gameMasters;
		// This only counts the array, so the count equals gameMasters.Length.
		for(int length = masters.Length; index < length; index++) gameMasterCount++;
		// A second GameMaster destroys itself in Awake, so only the first persists across scene
		// loads.
		if (gameMasterCount > 1) Destroy(gameObject);
	}
	public virtual void Start() {
		Object.DontDestroyOnLoad(gameObject);
	}
	public virtual void Update() {
	}
}

/*
 * Keeps one GameMaster-tagged object alive across scene loads; a copy that finds more than one
 * such object in Awake destroys itself.
 */
using UnityEngine;
[System.Serializable]
public class DontDestroy : MonoBehaviour {
	public DontDestroy() {}
	public virtual void Awake() {
		GameObject[] gameMasters = GameObject.FindGameObjectsWithTag("GameMaster");
		if (gameMasters.Length > 1) Destroy(gameObject);
	}
	public virtual void Start() {
		Object.DontDestroyOnLoad(gameObject);
	}
	public virtual void Update() {
	}
}

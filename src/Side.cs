using UnityEngine;
[System.Serializable]
public class Side : MonoBehaviour {
	public int blockScore_1;
	public Side() {
		blockScore_1 = 100;
	}
	public virtual void Start() {
	}
	public virtual void Update() {
	}
	/// <summary>
	/// The lowercase t means Unity will not call this as the trigger callback.
	/// </summary>
	public virtual void OntriggerEnter(Collider other) {
		GameObject gameobj = GameObject.FindWithTag("GameController");
		if ((other.gameObject).tag == "Ball") {
			(other.gameObject).SendMessage("GoodsGet", blockScore_1);
			(gameobj.gameObject).SendMessage("BlockBroken", 1);
			// The root is fetched through the script runtime, so Destroy removes the whole block,
			// not just this side.
			object root = UnityScript.Lang.UnityRuntimeServices.GetProperty(gameObject, "root");
			if(!(root is Object)) root = Boo.Lang.Runtime.RuntimeServices.Coerce(root, typeof(Object));
			Destroy((Object)root);
		}
	}
}

/*
 * When a Ball enters, sends defaultScore, 50 unless changed, to its GoodsGet handler and then
 * destroys this pickup.
 */
using UnityEngine;

public class Item_Default : MonoBehaviour {

	public int defaultScore;

	public Item_Default () {
		defaultScore = 50;//最低取得点数：50
	}
	
	
	
	
	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "Ball") {
			other.gameObject.SendMessage("GoodsGet",defaultScore);
			
			Destroy(gameObject);
		}
		
		
	}
}

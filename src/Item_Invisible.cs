/*
 * When a Ball enters, passes supplyInv to its ItemGet_Inv handler and removes this pickup.
 */
using UnityEngine;

public class Item_Invisible : MonoBehaviour {
	
	
	public int supplyInv;//アイテムバレット
		
	void OnTriggerEnter (Collider other) {
		
		if (other.gameObject.tag == "Ball") {
			other.gameObject.SendMessage("ItemGet_Inv" , supplyInv);
			Destroy(gameObject);
		}
		

		
	}
}

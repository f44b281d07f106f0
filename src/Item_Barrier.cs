/*
 * When a Ball enters, passes supplyBar to its ItemGet_Bar handler and removes this pickup.
 */
using UnityEngine;

public class Item_Barrier : MonoBehaviour {
	
	public int supplyBar;//バレット
	
	void OnTriggerEnter (Collider other) {

		if (other.gameObject.tag == "Ball") {
			other.gameObject.SendMessage("ItemGet_Bar" , supplyBar);
			Destroy(gameObject);
		}
		

		
	}
}

/*
 * Cycles the current gun through gunPrefab. Start spawns the prefab at GunType. Each L2 press
 * sends ChangeGun to the current gun, which destroys itself, and spawns the next prefab where the
 * old one stood. GunType holds the next index and wraps to 0 when it reaches GunNum.
 */
using UnityEngine;

public class GunGenerator : MonoBehaviour {


	public GameObject[] gunPrefab;
	private GameObject gun;
	
	public int GunNum;
	public int GunType;

	// Use this for initialization
	void Start () {
		//初期銃を生成
		gun = (GameObject)Instantiate(gunPrefab[GunType], transform.position, transform.rotation);
		GunType++;
		// With GunNum 3 the order runs 0, 1, 2, 0. GunNum must not exceed the array length.
		if (GunType == GunNum){
			GunType = 0;
		}
	
	}
	
	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown("L2")){//銃取り回し

			// The position is read before ChangeGun, so the new gun takes over the old one's spot.
			Vector3 gunPosition = gun.transform.position;
			gun.SendMessage("ChangeGun");
			

			gun = (GameObject)Instantiate(gunPrefab[GunType], gunPosition, transform.rotation);
			GunType++;
			//最後の銃まで来たら先頭に戻る
			if (GunType == GunNum){ 
				GunType = 0;
			}
		}

	}
	

}

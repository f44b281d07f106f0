/*
 * Finds the object named "Boss(Clone)" in Awake. Each frame it turns itself about y and z at 100
 * degrees per second and snaps its position onto the boss.
 */
using UnityEngine;

[System.Serializable]
public class Tallano : UnityEngine.MonoBehaviour {
	private Transform boss;
	
	private float y;
	private float z;

	// Use this for initialization
	public virtual void Awake ()
	{
		boss = GameObject.Find("Boss(Clone)").transform;
		y = 0.0f;
	}
	
	// Update is called once per frame
	public virtual void Update ()
	{
		// Each angle is read, increased by 100 degrees per second and written back, one axis at a
		// time.
		y = transform.eulerAngles.y+100*Time.deltaTime;
		var eulerAngles = transform.eulerAngles;
		eulerAngles.y = y;
		transform.eulerAngles = eulerAngles;
		z = transform.eulerAngles.z+100*Time.deltaTime;
		eulerAngles = transform.eulerAngles;
		eulerAngles.z = z;
		transform.eulerAngles = eulerAngles;
		
		// Only the position is copied from the boss, so the spin set above stays this object's
		// own.
		transform.position = boss.position;
	}
}

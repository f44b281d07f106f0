using UnityEngine;

public class PointCalc : MonoBehaviour {
	public int totalPoint;
	
	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}
	
	/// <summary>
	/// Adds the given points to this object's running total.
	/// </summary>
	public void PointCalculate(int point){//指定された点数を、このオブジェクトに加算する
		
		totalPoint += point;
		
	}
}

/*
 * Spins the title camera about its local y axis at 10 degrees per second.
 */
using UnityEngine;

public class CameraWork_Title : MonoBehaviour {

	void Update () {
		float angle = transform.localEulerAngles.y + Time.deltaTime*10;
		Vector3 euler = transform.localEulerAngles;
		euler.y = angle;
		transform.localEulerAngles = euler;

	}
}

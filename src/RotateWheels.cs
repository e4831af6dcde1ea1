/*
 * Each frame, spins two wheels about their own centres in opposite directions by 0.3 degrees.
 */
using UnityEngine;

public class RotateWheels : MonoBehaviour {

	public GameObject Wheel1;
	public GameObject Wheel2;

	void Update()
	{
		Wheel1.transform.RotateAround (Wheel1.transform.position, Vector3.forward, .3f);
		Wheel2.transform.RotateAround (Wheel2.transform.position, Vector3.forward, -.3f);
	}
}

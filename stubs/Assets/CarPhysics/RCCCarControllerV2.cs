// Stand-in for the car physics asset's car controller (plus the project's DoReset): a plain stand-in.
using UnityEngine;

public class RCCCarControllerV2 : MonoBehaviour
{
	public bool canControl = true;
	public float maxspeed = 180f;
	public float steerAngle = 40f;
	public float highspeedsteerAngle = 15f;

	// Puts the car back at the level's last reset point and stops it.
	public void DoReset ()
	{
		Debug.Log ("RCCCarControllerV2: reset");
		Object.FindObjectOfType<ResetCarContrl> ().ResetCar ();
		Rigidbody body = GetComponent<Rigidbody> ();
		if (body != null) body.velocity = Vector3.zero;
	}
}

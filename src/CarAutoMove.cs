/*
 * Drives an NPC car along Curvy spline control points by moving its transform rather than through
 * physics. In run it steers toward target, hugs the ground, steps to the next point when near and
 * slows for barriers; a hit from another rigidbody pauses it for hitSleepTime seconds.
 */
using UnityEngine;
using FluffyUnderware.Curvy;

public class CarAutoMove : MonoBehaviour
{
	public CurvySplineSegment target;

	public Transform ray;
	public float rayDistance = 0.5f;

	public float speed = 5;
	public LayerMask groundLayer;
	public LayerMask barrierLayer;

	public NpcCarState state;
	public float nowSpeed;
	public float hitSleepTime = 5;
	public Transform[] wheels;

	Vector3 point1, point2;
	public enum NpcCarState
	{
		run,
		hit,
		pause,
	}

	void Start ()
	{
		nowSpeed = speed;
	}

	// Update is called once per frame
	void Update ()
	{
		switch (state)
		{
			case NpcCarState.run:
				Run();
				break;
		}
	}

	bool DetectBarrier()
	{
		if (Physics.Raycast(ray.position, ray.forward, rayDistance, barrierLayer))
		{
			return true;
		}

		return false;
	}



	void Pause()
	{

	}

	void Run()
	{
		GetComponent<Rigidbody>().Sleep();

		// Blend factor 2*deltaTime, about 0.033 at 60 fps, turns the nose gradually toward the
		// control point.
		transform.forward = Vector3.Lerp(transform.forward, (target.transform.position - transform.position).normalized, 2 * Time.deltaTime);

		RaycastHit hit;


		// The cast starts 10 units above and reaches 20, so ground up to 10 units below the car is
		// found.
		if (Physics.Raycast(transform.position + transform.up * 10, -transform.up, out hit, 20, groundLayer))
		{
			// Yaw is read before transform.up changes, so the ground-aligned pose keeps the
			// heading; that pose is saved as newQ, then the old rotation is restored and blended
			// toward it while position snaps at once.
			float y = transform.eulerAngles.y;


			Quaternion old = transform.rotation;
			transform.up = hit.normal;
			transform.position = hit.point;
			transform.Rotate(0, y, 0);
			Quaternion newQ = transform.rotation;

			transform.rotation = old;
			transform.rotation = Quaternion.Lerp(transform.rotation, newQ, 5 * Time.deltaTime);
		}

		transform.Translate(0, 0, nowSpeed * Time.deltaTime);


		if (DetectReachTarget())
		{
			if (!target.IsLastControlPoint)
			{
				target = target.NextControlPoint;
			}
		}

		if(DetectBarrier())
		{
			// Braking at 30 units/s stops a car of speed 5 in about 0.17 s; recovering at 3
			// units/s takes about 1.7 s.
			nowSpeed = Mathf.MoveTowards(nowSpeed, 0, 30 * Time.deltaTime);
		}
		else
		{
			nowSpeed = Mathf.MoveTowards(nowSpeed, speed, 3 * Time.deltaTime);	
		}

		for (int i = 0; i < wheels.Length; i++)
		{
			wheels[i].transform.Rotate(nowSpeed * Time.deltaTime * 100 , 0, 0);	
		}

	}

	private bool DetectReachTarget()
	{
		point1 = transform.position;
		point2 = target.transform.position;
		point1.y = 0;
		point2.y = 0;

		// Horizontal distance only; at the last control point target stays fixed.
		if (Vector3.Distance(point1, point2) < 6)
		{
			return true;
		}
		return false;
	}

	void Hit()
	{

	}

	void OnCollisionEnter(Collision collision)
	{
		if (state == NpcCarState.run)
		{
			if (collision.rigidbody != null)
			{
				nowSpeed = 0;
				state = NpcCarState.hit;
				Invoke("ChangeToRun", hitSleepTime);
			}

		}
	}

	void OnDrawGizmos()
	{
		if (ray != null)
		{
			Gizmos.color = Color.red;
			Gizmos.DrawLine(ray.position, ray.position + ray.forward * rayDistance);
		}
	}

	void ChangeToRun()
	{
		state = NpcCarState.run;
	}

	void OnTriggerExit(Collider other)
	{
		if(other.gameObject.name=="CarMainTrigger")
		{
			Destroy(gameObject);
		}
		
	}
}

/*
 * Plays a dance from a random start point. WalkToTarget switches it to walking along the given
 * points, turning toward each in turn, and it deactivates itself after passing the last one.
 */
using UnityEngine;


public class DancePeople : MonoBehaviour {
	
	public string[] danceArray;
	public Transform[] walkPoints;
	
	public int nowPoint;
	public bool walkToTarget;
	
	// Use this for initialization
	void Start () {
		PlayDance ();
	}
	
	void PlayDance() {
		// A random normalized start time between 0 and 0.9 keeps dancers out of step.
		GetComponent<Animator> ().Play("dance",-1,Random.Range(0f,0.9f));
	}
	
	public void WalkToTarget(Transform[] points) {
		walkPoints = points;
		walkToTarget = true;
		GetComponent<Animator>().CrossFade("IdleWalk",0.1f);
		

		// On the positive local x side of the last point, it starts from the second-to-last point.
		// Otherwise it moves to the first point's x and z and snaps down to the ground hit below.
		if (walkPoints [walkPoints.Length - 1].InverseTransformPoint (transform.position).x > 0) {
			nowPoint = walkPoints.Length - 2;
		} else {
			transform.position = new Vector3(walkPoints[0].position.x,transform.position.y,walkPoints[0].position.z);
			RaycastHit hit;
			
			if(Physics.Raycast(transform.position,-transform.up,out hit)) {
				transform.position = hit.point;
			}
		}
	}
	
	void SetSpeed() {
		GetComponent<Animator> ().speed = 1;
	}
	// Update is called once per frame
	void Update () {
		
		if(walkToTarget){

			Quaternion stoQuaternion = transform.rotation;
			// Facing the target is used only to read its yaw; the rotation is then restored and
			// turned toward that yaw at up to 300 degrees per second.
			transform.forward = walkPoints[nowPoint].position - transform.position;
			Vector3 stoEulerAngles = new Vector3 (0f, transform.eulerAngles.y, 0f);
			transform.rotation = stoQuaternion;
			transform.rotation = Quaternion.RotateTowards (transform.rotation, Quaternion.Euler (stoEulerAngles), 300 * Time.deltaTime);
			transform.Translate(0,0,1 * Time.deltaTime);
			if(nowPoint == (walkPoints.Length - 1)){
				transform.Translate(0,0.5f * Time.deltaTime,0);
			}

			// A point counts as reached within 0.3 units horizontally; the final leg also climbs
			// 0.5 units per second.
			if(Vector2.Distance(new Vector2(transform.position.x,transform.position.z),new Vector2(walkPoints[nowPoint].position.x,walkPoints[nowPoint].position.z)) < 0.3f) {
				nowPoint++;
				if(nowPoint == (walkPoints.Length - 1)){
					GetComponent<Animator>().CrossFade("UphillWalk",0.5f);
				}
				if(nowPoint == walkPoints.Length) {
					walkToTarget = false;
					gameObject.SetActive(false);
				}
			}
		}
	}
}

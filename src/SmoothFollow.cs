using UnityEngine;

/// <summary>
/// The game camera: stays behind and above its target and looks at it. nowCameraName is the
/// camera view the game asked for last.
/// </summary>
public class SmoothFollow : MonoBehaviour {

	public Transform target;

	public float distance = 10f;

	public float height = 5f;

	public float damping = 3f;

	public string nowCameraName;

	private string pendingCameraName;

	void LateUpdate () {
		if (target == null) {
			return;
		}
		transform.position = Vector3.Lerp (transform.position, WantedPosition (), damping * Time.deltaTime);
		LookAtTarget ();
	}

	public void ChangeTarget (Transform newTarget) {
		target = newTarget;
	}

	/// <summary>
	/// Without smooth the camera jumps to its place behind the target.
	/// </summary>
	public void ChangeCameraByName (string name, bool smooth) {
		nowCameraName = name;
		Debug.Log ("camera " + name);
		if (!smooth && target != null) {
			transform.position = WantedPosition ();
			LookAtTarget ();
		}
	}

	/// <summary>
	/// The view changes at the dark middle of a fade that starts after delay.
	/// </summary>
	public void ChangeCameraByNameWithFade (string name, float fade, float delay) {
		pendingCameraName = name;
		FadeEffect.DoFade (fade, gameObject, "ApplyPendingCamera", delay);
	}

	private void ApplyPendingCamera () {
		if (pendingCameraName != null) {
			ChangeCameraByName (pendingCameraName, false);
			pendingCameraName = null;
		}
	}

	Vector3 WantedPosition () {
		return target.position - target.forward * distance + Vector3.up * height;
	}

	void LookAtTarget () {
		Vector3 look = target.position - transform.position;
		if (look.magnitude > 0.001f) {
			transform.rotation = Quaternion.LookRotation (look);
		}
	}
}

using UnityEngine;

/// <summary>
/// A crash area: in free mode the car stops and the save-me panel opens, else the level fails.
/// </summary>
public class DeadZone : MonoBehaviour {

	void OnTriggerEnter (Collider other) {
		CarParkGameRule rule = CarParkGameRule.single;
		if (other.tag != "Player" || rule == null || rule.gameState != CarParkGameRule.GameState.running) {
			return;
		}
		if (ModeInfo.GetSington ().IsInFreeMode ()) {
			rule.userCar.canControl = false;
			Rigidbody body = rule.userCar.GetComponent<Rigidbody> ();
			if (body != null) {
				body.velocity = Vector3.zero;
			}
			SaveMePanel._instace.ShowSaveMe ();
		} else {
			rule.EneterDeadZone ();
		}
	}
}

using UnityEngine;

/// <summary>
/// The player's car; its driver shows only while driving.
/// </summary>
public class PartyBus : MonoBehaviour {

	public GameObject driver;

	public void HideDrive () {
		if (driver != null) {
			driver.SetActive (false);
		}
	}

	public void ShowDrive () {
		if (driver != null) {
			driver.SetActive (true);
		}
	}
}

/*
 * Help screen: shows its tween when enabled, goes back to Cover, or starts play, going in-game on
 * first launch and to the garage otherwise.
 */
using UnityEngine;

public class HelpCtrl : MonoBehaviour {

	// Use this for initialization
	void OnEnable () {
		UITween.ShowTween ("Help");
	}

	public void OnBack() {
		ChangeScene.StartChange ("Cover", 2);
	}

	public void OnPlay() {
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {
			PlayerPrefs.SetInt("FristTime", 1);
			Loading.LoadScene("ingame","Loading");
		} else {
			Loading.LoadScene("Garage","Loading");
		}
	}
}

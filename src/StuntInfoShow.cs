/*
 * Writes a stunt's name and score into one Text; for example "Flip" and 50 give "Flip +50", and
 * each call replaces the last text.
 */
using UnityEngine;
using UnityEngine.UI;

public class StuntInfoShow : MonoBehaviour {

	public Text text;

	public void AddNewSuntInfo (string name, int score) {
		text.text = name + " +" + score;
	}
}

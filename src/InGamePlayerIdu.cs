using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;

/// <summary>
/// The player's car card during the intro: its level and its score bonus.
/// </summary>
public class InGamePlayerIdu : MonoBehaviour {

	public Text levelText;

	public Text scoreText;

	public void LoadData (GDECarData car) {
		levelText.text = "Lv." + car.nowLevel;
		scoreText.text = "x" + car.scoreAd;
	}
}

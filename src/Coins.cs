/*
 * Shows the user's money, refreshed every half second, and opens the shop scene.
 */
using UnityEngine;
using UnityEngine.UI;

public class Coins : MonoBehaviour {
	public Text text;

	void Start(){
		InvokeRepeating ("FreashCoins",0.01f,0.5f);
	}

	void FreashCoins(){
		text.text = Main.Sington().GetUserData().money.ToString();
	}

	public void OnShop(){
        ChangeScene.StartChange("Shop", 2f);
	}

}

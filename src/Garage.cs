using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// The car choice before a level. Its Awake runs before CarListView's, which builds one button
/// per car from the list handed over here.
/// </summary>
public class Garage : MonoBehaviour {

	public List<GDECarData> cars = new List<GDECarData> ();

	public int nowCar;

	public CarListView carListView;

	void Awake () {
		Dictionary<string, object> data = Main.Sington ().GetGameDate ();
		string userCar = Main.Sington ().GetUserData ().nowcar;
		List<string> keys;
		cars = new List<GDECarData> ();
		if (GDEDataManager.GetAllDataKeysBySchema ("Car", out keys)) {
			for (int i = 0; i < keys.Count; i++) {
				GDECarData car;
				if (data.TryGetCustom (keys [i], out car)) {
					if (keys [i] == userCar) {
						nowCar = cars.Count;
					}
					cars.Add (car);
				}
			}
		}
		if (carListView != null) {
			carListView.cars = cars;
		}
	}

	void Start () {
		FreashPage ();
	}

	public GDECarData GetNowCar () {
		return cars [nowCar];
	}

	/// <summary>
	/// Moves the car list to the page of the chosen car.
	/// </summary>
	public void FreashPage () {
		if (carListView != null && carListView.carButtonDrag != null) {
			carListView.carButtonDrag.nowPage = nowCar;
		}
	}

	public void OnPlay () {
		GDECarData car = GetNowCar ();
		if (car.isunlcok) {
			Main.Sington ().GetUserData ().nowcar = car.Key;
			Loading.LoadScene ("ingame", "Loading");
		} else {
			UnlockAnimate unlockAnimate = FindObjectOfType<UnlockAnimate> ();
			if (unlockAnimate != null) {
				unlockAnimate.shake ();
			}
		}
	}
}

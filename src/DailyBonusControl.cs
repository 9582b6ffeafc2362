using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// The row of daily bonus tiles. Today's tile pays once per calendar day, normally or after a
/// reward video, and the next claim day moves to the next tile (back to the first after the last).
/// </summary>
public class DailyBonusControl : MonoBehaviour {

	public List<OneDayItem> dayList = new List<OneDayItem> ();

	/// <summary>
	/// PlayerPrefs key of the tile index to claim next.
	/// </summary>
	public string DayNumber = "DayNumber";

	/// <summary>
	/// PlayerPrefs key of the date of the last claim.
	/// </summary>
	public string LastGetDay = "DailyBonusLastDay";

	public RewardWatchAdButton adButton;

	void Start () {
		if (adButton != null) {
			adButton.finishWatchAdAction = OnAdFinished;
			adButton.availableActionButton = OnClickWatchVideo;
		}
		if (dayList.Count == 0) {
			return;
		}
		int today = TodayIndex ();
		for (int i = 0; i < today; i++) {
			dayList [i].SetToHasGet ();
		}
		dayList [today].SetTodayChoosed ();
		if (HasGetToday ()) {
			dayList [today].SetToHasGet ();
		}
	}

	public void OnGetReward () {
		if (CanGet ()) {
			dayList [Claim ()].GetNomalReward ();
		}
	}

	public void OnWatchAd () {
		if (adButton != null) {
			adButton.OnClick ();
		}
	}

	void OnClickWatchVideo (RewardWatchAdButton button) {
		if (CanGet ()) {
			ZallalinSDK.Instance ().WatchRewardUnityVideoAd (button);
		}
	}

	void OnAdFinished () {
		if (CanGet ()) {
			dayList [Claim ()].GetADsReward ();
		}
	}

	public bool CanGet () {
		return dayList.Count > 0 && !HasGetToday ();
	}

	bool HasGetToday () {
		return PlayerPrefs.GetString (LastGetDay, string.Empty) == Today ();
	}

	/// <summary>
	/// Today's tile: the one to claim next, or the one claimed today.
	/// </summary>
	int TodayIndex () {
		int day = PlayerPrefs.GetInt (DayNumber, 0);
		if (HasGetToday ()) {
			day = (day == 0 ? dayList.Count : day) - 1;
		}
		return day >= 0 && day < dayList.Count ? day : 0;
	}

	/// <summary>
	/// Records today's claim at once (the tile pays after its animation) and returns the tile.
	/// </summary>
	int Claim () {
		int day = TodayIndex ();
		PlayerPrefs.SetString (LastGetDay, Today ());
		PlayerPrefs.SetInt (DayNumber, day + 1 < dayList.Count ? day + 1 : 0);
		return day;
	}

	static string Today () {
		return DateTime.Now.Date.ToString ("yyyy-MM-dd");
	}
}

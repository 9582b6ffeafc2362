using System;
using UnityEngine;

/// <summary>
/// One day's tile of the daily bonus. A claim pays its coins into the user's money, marks the
/// tile got and calls the callback.
/// </summary>
public class OneDayItem : MonoBehaviour {

	public int nomalCoin;

	public int adCoin;

	public bool hasGet;

	public virtual void Int () {
		hasGet = false;
	}

	public virtual void GetNomalReward (Action callBack = null) {
		Pay (nomalCoin, true, callBack);
	}

	public virtual void GetADsReward (Action callBack = null) {
		Pay (adCoin, false, callBack);
	}

	void Pay (int coins, bool nomal, Action callBack) {
		Main.Sington ().GetUserData ().money += coins;
		SetToHasGet ();
		InvokeRewardEvent (nomal, !nomal);
		if (callBack != null) {
			callBack ();
		}
	}

	public virtual void SetGetNomalReward (bool isNomal = true) {
	}

	public virtual void SetWatchAds () {
	}

	public virtual void SetToHasGet () {
		hasGet = true;
	}

	public virtual void SetTodayChoosed () {
	}

	public virtual void InvokeRewardEvent (bool nomalReward = true, bool watchAdsReward = false) {
	}
}

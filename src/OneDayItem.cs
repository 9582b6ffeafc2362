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

	/// <summary>
	/// Told after each payment: (normal claim, ad claim).
	/// </summary>
	public Action<bool, bool> rewardEvent;

	public virtual void Int () {
		hasGet = false;
	}

	public virtual void GetNomalReward (Action callBack = null) {
		Main.Sington ().GetUserData ().money += nomalCoin;
		SetToHasGet ();
		InvokeRewardEvent (true, false);
		if (callBack != null) {
			callBack ();
		}
	}

	public virtual void GetADsReward (Action callBack = null) {
		Main.Sington ().GetUserData ().money += adCoin;
		SetToHasGet ();
		InvokeRewardEvent (false, true);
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
		if (rewardEvent != null) {
			rewardEvent (nomalReward, watchAdsReward);
		}
	}
}

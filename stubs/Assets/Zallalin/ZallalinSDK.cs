// Stand-in for the ads and billing SDK: a plain stand-in (no ads, no payments).
using UnityEngine;

public class ZallalinSDK
{
	static ZallalinSDK instance = new ZallalinSDK ();
	const string NoInterstitial = "CloseAdMobeInterstitialAllTheTime";

	// Purchases stay unpaid unless a test sets this.
	public bool testBuySucceeds;

	public static ZallalinSDK Instance () { return instance; }

	public void change_priority (int priority) { Debug.Log ("ZallalinSDK: ad priority " + priority); }

	public void ShowInterstisialAdmob (string place)
	{
		if (PlayerPrefs.GetInt (NoInterstitial) == 0) Debug.Log ("ZallalinSDK: interstitial ad");
	}

	public void BillItem (ZallalinComponent buyer, string key)
	{
		Debug.Log ("ZallalinSDK: bill " + key + (testBuySucceeds ? ", paid" : ", unpaid"));
		if (testBuySucceeds) buyer.BuySucceeded ();
	}

	public void CloseAdMobeInterstitialAllTheTime () { PlayerPrefs.SetInt (NoInterstitial, 1); }
	public void CloseAdMobeBannerAllTheTime () { PlayerPrefs.SetInt ("CloseAdMobeBannerAllTheTime", 1); }

	// The video ends at once.
	public void WatchRewardUnityVideoAd (RewardWatchAdButton button)
	{
		Debug.Log ("ZallalinSDK: reward video");
		button.finishWatchAdAction ();
	}
}

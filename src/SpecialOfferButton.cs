/*
 * ClickBuy asks the ZallalinSDK singleton to buy the product named by key. On BuySucceeded the
 * user's money grows by AddCoin, and if removeAd is set the interstitial and banner ads are
 * switched off. The "SpecialPanel" tween is then hidden.
 */
using UnityEngine;



public class SpecialOfferButton : ZallalinComponent
{

    public string key;
    /// <summary>
    /// 额外增加的金钱
    /// </summary>
    public int AddCoin;

    /// <summary>
    /// 是否移除广告
    /// </summary>
    public bool removeAd = false;

    public void ClickBuy()
    {
        ZallalinSDK.Instance().BillItem(this, key);
    }


    public override void BuySucceeded()
    {
        Main.Sington().GetUserData().money += AddCoin;
        Debug.Log("BuyOK");
        if (removeAd)
        {
            ZallalinSDK.Instance().CloseAdMobeInterstitialAllTheTime();
            ZallalinSDK.Instance().CloseAdMobeBannerAllTheTime();
        }
        UITween.HideTween("SpecialPanel");
    }

}

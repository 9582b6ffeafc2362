/*
 * Turns one day's coin reward slot into a presentation layer over OneDayItem. It toggles reward,
 * watch-ads and claimed panels, marks today's slot, and plays a sound when a reward fires. Int
 * runs from Awake: it caches the GetRewardAnim components and hides the claimed, ad and today
 * visuals. Claim calls play the matching animation and pass control to the base class only after
 * that animation's length has elapsed.
 */
using DG.Tweening;
using System;
using UnityEngine;
using UnityEngine.UI;

public class CoinItem : OneDayItem {
    [Header("一般奖励显示")]
    public GameObject nomalRewardShow;

    [Header("广告奖励显示")]
    public GameObject ADRewardShow;

    [Header("已经领取显示")]
    public GameObject hasGotRewardShow;

    [Header("奖励时播放的音效")] public AudioClip sound;
    private AudioSource getRewardsAudio;
    public Text nomalReward;
    public Text ADReward;

    public Image icon;
    public Image icon2;

    private GetRewardAnim nomalRewardAnim;
    private GetRewardAnim ADsRewardAnim;

    public Text dayText;

    public Image todayText;
    public Image dayImage;

    // Use this for initialization
    void Awake() {
        Int();
    }
    public override void Int() {
        base.Int();

        nomalRewardAnim = nomalReward.GetComponent<GetRewardAnim>();
        ADsRewardAnim = ADReward.GetComponent<GetRewardAnim>();

        hasGotRewardShow.SetActive(false);
        ADRewardShow.SetActive(false);

        todayText.enabled = false;
        // The AudioSource is created at runtime, so the prefab needs only the clip; it is set not
        // to loop or play on awake, so it sounds only through PlaySound.
        getRewardsAudio = this.gameObject.AddComponent<AudioSource>();
        getRewardsAudio.clip = sound;
        getRewardsAudio.loop = false;
        getRewardsAudio.playOnAwake = false;
    }

    /// <summary>
    /// Today is marked before the animation starts, but the base reward and callBack run only after
    /// animTime seconds, through a DOTween delayed call.
    /// </summary>
    public override void GetNomalReward(Action callBack = null) {
        SetTodayChoosed();
        SetGetNomalReward(false);
        float animtime = nomalRewardAnim.animTime;
        nomalRewardAnim.PlayAnim();

        DOVirtual.DelayedCall(animtime, () => {
            base.GetNomalReward(callBack);
        });
    }
    /// <summary>
    /// Same delay pattern as the normal reward, but it does not mark today, since SetWatchAds and
    /// SetToHasGet drive those visuals.
    /// </summary>
    public override void GetADsReward(Action callBack = null) {
        float animtime = ADsRewardAnim.animTime;
        ADsRewardAnim.PlayAnim();

        DOVirtual.DelayedCall(animtime, () => {
            base.GetADsReward(callBack);
        });
    }
    /// <summary>
    /// Empty body, so the base class's behavior for this call does not run for coin items.
    /// </summary>
    public override void SetGetNomalReward(bool isNomal = true) {
    }
    public override void SetWatchAds() {
        base.SetWatchAds();
        ADRewardShow.SetActive(true);
    }
    public override void SetToHasGet() {
        base.SetToHasGet();
        hasGotRewardShow.SetActive(true);
        ADRewardShow.SetActive(false);
    }
    public override void SetTodayChoosed() {
        base.SetTodayChoosed();
        dayText.text = "Today";
        todayText.enabled = true;
        dayImage.enabled = false;
    }

    /// <summary>
    /// The sound plays after the base class has raised the reward event.
    /// </summary>
    public override void InvokeRewardEvent(bool nomalReward = true, bool watchAdsReward = false) {
        base.InvokeRewardEvent(nomalReward, watchAdsReward);
        PlaySound();
    }
    public void PlaySound () {
        getRewardsAudio.Play();

    }
}

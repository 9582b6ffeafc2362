/*
 * Runs a repeating offer cycle kept in PlayerPrefs. There is a hidden wait of waitTime seconds
 * (3600 by default), then a visible window of showTime seconds (1800). SpecialOfferShowFlag picks
 * the phase: 0 counts down to _lastRemainTime, and 1 counts down to the futureTime_30min value.
 * The deadlines are absolute seconds stored as strings, so the cycle carries on across restarts.
 * The panel is shown and hidden through localScale.
 */
using UnityEngine;
using System;
using UnityEngine.UI;

/// <summary>
/// 超值礼包显示倒计时
/// </summary>
public class SpecialOfferTime : MonoBehaviour
{
    /// <summary>
    /// In-memory copy of the wait deadline, parsed from PlayerPrefs and reset each time that key is
    /// rewritten.
    /// </summary>
    private double _lastRemainTime=0;

    private string lastRemainTime = "lastRemainTime";

    private double futureTime_24Hour;
    private string futureTime_30min = "futureTime_30min";

    private string SpecialOfferShowFlag = "SpecialOfferShowFlag";

    public float waitTime = 60 * 60;
    /// <summary>
    /// 显示时间,从倒计时完成后算起
    /// </summary>
    public float showTime = 30 * 60;
    public Text remainTime;
    public Text remainTime2;
    public Text remainShowTime;

    public GameObject special;

    void Start()
    {
        special.GetComponent<UITween>().SetHide();
        hideSpecialOffer();
        // Only the first launch seeds the flag and both deadlines; later launches just read the
        // stored wait deadline back.
        if (PlayerPrefs.GetInt("fristStart_SpecialOffer", 0) == 0)
        {//第一次启动超值礼包
            PlayerPrefs.SetInt("fristStart_SpecialOffer", 1);
            PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
            // Times are seconds since the year 1, so they keep counting across New Year.
            PlayerPrefs.SetString(lastRemainTime, (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond+waitTime).ToString());
            PlayerPrefs.SetString(futureTime_30min, (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond + showTime).ToString());
        }

        _lastRemainTime = Double.Parse(PlayerPrefs.GetString(lastRemainTime)); ;
    }

    void Update()
    {
        if (CanUpdateTime())
        {
            hideSpecialOffer();
            // Seconds left until the wait deadline; zero or less means the wait is over.
            float tempTotalTime = (float)(_lastRemainTime - (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond));

            if (remainShowTime != null)
            {
                SetTime(remainShowTime, tempTotalTime);
            }
            if (tempTotalTime <= 0)
            {//倒计时完毕
                PlayerPrefs.SetInt(SpecialOfferShowFlag, 1);
                // If the wait ends at time T, the next wait deadline becomes T+1800+3600 = T+5400
                // and the show deadline becomes T+1800. The next wait therefore starts counting
                // only after the window closes.
                PlayerPrefs.SetString(lastRemainTime, (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond+showTime+waitTime).ToString());
                _lastRemainTime = Double.Parse(PlayerPrefs.GetString(lastRemainTime));

                PlayerPrefs.SetString(futureTime_30min, (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond + showTime).ToString());

                
            }
        }
        else
        {//显示
            showSpecialOffer();
            // The show deadline is read back from PlayerPrefs on every frame.
            float tempRemainTime = (float)(Double.Parse(PlayerPrefs.GetString(futureTime_30min)) - (DateTime.Now.Ticks / (double)TimeSpan.TicksPerSecond));
            SetTime(remainTime, tempRemainTime);
            SetTime(remainTime2, tempRemainTime);
            if (tempRemainTime <= 0)
            {
                PlayerPrefs.SetInt(SpecialOfferShowFlag, 0);
                hideSpecialOffer();

            }
        }
    }

	public void OnShow()
	{
		special.GetComponent<UITween>().ShowAllThisName();
	}

	public void OnClose()
	{
		special.GetComponent<UITween>().HideAllThisName();
	}

    /// <summary>
    /// 是否应该更新时间
    /// </summary>
    /// <returns></returns>
    public bool CanUpdateTime()
    {
        // A flag of 1 means the offer window is open.
        if (PlayerPrefs.GetInt(SpecialOfferShowFlag) == 1)
        {//是否正在显示，如果正在显示就不用更新了
            return false;
        }
        return true;
    }

    public void showSpecialOffer()
    {
        // Showing only restores the scale, while hiding also calls OnClose to run the hide tween.
        if (transform.localScale != Vector3.one)
        {
            transform.localScale = Vector3.one;//UP
           
        }
    }

    public void hideSpecialOffer()
    {
        if (transform.localScale != Vector3.zero)
        {
            transform.localScale =Vector3.zero;
			OnClose();
        }
    }

    public void SetTime(Text text, float time)
    {

        // Under an hour the format is mm:ss, so 1799.5 s shows as 29:59; otherwise it is hh:mm:ss.
        // TimeSpan.Hours drops whole days.
        if (time < 60 * 60)
        {
            int nMinute = (int)(time / 60);
            int nSecond = (int)(time - nMinute * 60);
            text.text = nMinute.ToString("00") + ":" + nSecond.ToString("00");
        }
        else
        {
            TimeSpan span = TimeSpan.FromSeconds(time);//时间戳
            text.text = string.Format("{0:D2}:{1:D2}:{2:D2}", span.Hours, span.Minutes, span.Seconds);//时间格式化
        }


    }
}

/*
 * Runs the save-me countdown panel. ShowSaveMe opens it. While it is open and the game is not
 * stopped, Update holds TimeManager.scale at zero and counts TimeLeft down on unscaled time. Every
 * frame it shows either the ad or the cash button, depending on the ad button's flag. At zero it
 * schedules HidePanel, which ends free mode. SaveHide instead closes the panel after a paid or ad
 * save and gives control back to the car.
 */
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

public class SaveMePanel : MonoBehaviour
{
    public static SaveMePanel _instace;
    public int TimeLeft = 5;
    public bool hasShow;
    public bool hasAd;
    public float timer;
    public Image countImage;
    public Text SavemeLeft;
    public bool isShowFail;
    public RewardWatchAdButton watchad;
    public Transform adSave;
    public Transform cashSave;
    void Awake()
    {
        _instace = this;
    }

    void Start()
    {
    }

    private void Update()
    {
        if (hasShow && CarParkGameRule.single.gameState!=CarParkGameRule.GameState.stop )
        {
            CountMunites();
        }
        hasAd = watchad.adStateFlag;
        if(hasAd)
        {
            adSave.localScale = Vector3.one;
            cashSave.localScale = Vector3.zero;
        }
        else
        {
            adSave.localScale = Vector3.zero;
            cashSave.localScale = Vector3.one;
        }
    }
    public void CountMunites()
    {
        TimeManager.scale = 0;
        // Unscaled time keeps the countdown running while the panel has set TimeManager.scale to
        // zero.
        timer += Time.unscaledDeltaTime;
        countImage.transform.Rotate(new Vector3(0f,0f,1),360f*Time.unscaledDeltaTime);
        // Each step needs 0.95 s, so counting down from 5 takes about 4.75 s; the spinner rotation
        // resets at every step.
        if (timer >= 0.95f && TimeLeft >= 1)
        {
            TimeLeft--;

            SavemeLeft.text = TimeLeft.ToString();
            countImage.transform.rotation = Quaternion.identity;
            timer = 0;
        }

        // The isShowFail flag ensures HidePanel is scheduled only once, not on every frame while
        // TimeLeft stays at 0.
        if (TimeLeft == 0 && !isShowFail)
        {
            DOVirtual.DelayedCall(0.9f, () => { HidePanel(); });
            isShowFail = true;
            
        }

    }

    public void HidePanel()
    {
        TimeManager.scale = 1f;
        UITween.HideTween("saveme");
        TimeLeft = 5;
        SavemeLeft.text = 5 + (string.Empty);
        CarParkGameRule.single.FreeModeComplete();
    }

    public void SaveHide()
    {
        CarParkGameRule.single.userCar.canControl = true;
        TimeManager.scale = 1f;
        UITween.HideTween("saveme");
        hasShow = false;
        TimeLeft = 5;
        SavemeLeft.text = 5 + (string.Empty);
    }

    [ContextMenu("ShowSaveme")]
    public void ShowSaveMe()
    {
        UITween.ShowTween("saveme");
        hasShow = true;
    }
    
   
}

/*
 * Holds the in-game HUD and panel references and displays state owned by CarParkGameRule. Update
 * redraws the clock from gameRule.time every frame, and the game rule calls the open, close and
 * setter methods as play moves through pause, fail and win.
 */
using UnityEngine;
using UnityEngine.UI;
using GameDataEditor;
using DG.Tweening;

public class CarParkUICtrl : MonoBehaviour {
	public CarParkGameRule gameRule;

	public StuntInfoShow suntShow;

	public InGamePlayerIdu playerInfo;

	public Text gameTimeText;

	public Text infoText;

	public Text starText;

	public Text needScoreText;

	public Text nowScoreText;

	public GameObject pause;

	public GameObject win;

    public GameObject fail;

	public Text starBonue;

	public Text timeBonus;

	public Text totalBonus;

	public Text starInfo;

	public Text timeInfo;

    public Text FailText; 

    public Text showText;

	public Transform effextMovetarget;

	public GameObject blackmask;

    public bool isShowFail;

    public GameObject[] ctrls;

	void Start(){
		
		// The black cover is removed after 0.5 s, and the saved control scheme is shown.
		Destroy (blackmask, 0.5f);
		FreashCtrl ();

	}

	public void OpenPause(){
		pause.SetActive (true);
        UITween.ShowTween("Pause");

	}

	public void ClosePause(){
		// Re-applies the saved control type, then deactivates the panel after the 0.5 s hide
		// tween.
		FreashCtrl ();
        UITween.HideTween("Pause");
        DOVirtual.DelayedCall(0.5f, () =>
       {
           pause.SetActive(false);
       });
	}

    public void OpenFail()
    {
        // Once isShowFail is set, later calls do nothing, so the fail panel opens only once.
        if (!isShowFail)
        {
            fail.SetActive(true);
            UITween.ShowTween("Fail");
            isShowFail = true;
        }
    }

    public void FreashCtrl()
    {
        for (int i = 0; i < ctrls.Length; i++)
        {
            ctrls[i].SetActive(false);
        }

        // The index comes from PlayerPrefs CtrlType, default 0, and must be a valid index into
        // ctrls.
        ctrls[PlayerPrefs.GetInt("CtrlType",0)].SetActive(true);

    }
    public Text failText;
	public void OpenWin(){
		win.SetActive (true);
        UITween.ShowTween("win");
	}

	public void SetWinInfo(int starB,int timeB,string starsinfoB,string timeinfoB){
		starBonue.text=starB+string.Empty;
		timeBonus.text = timeB+string.Empty;
		// The integers are added before string concatenation, so bonuses of 50 and 30 show "80".
		totalBonus.text = starB + timeB + string.Empty;
		starInfo.text = starsinfoB;
		timeInfo.text = timeinfoB;
	}

	void Update(){
		FreashTime ();
	}

	public void ShowInfo(string info){
		infoText.text = info;
        failText.text = info;
        UITween.ShowTween("ShowInfo");
	}

	public void SetScoreText(int fScore){
		nowScoreText.text = fScore + string.Empty;
	}

	public void SetStartText(int fStart){
		starText.text = fStart + string.Empty;
	}

	void FreashTime(){
        // For example, 125.9 s gives min 2 and sec 5, shown as "02:05".
        int min = (int)(gameRule.time / 60);
        int sec = (int)(gameRule.time - (min * 60));
        gameTimeText.text = min.ToString("00") + ":" + sec.ToString("00");
        showText.text = min.ToString("00") + ":" + sec.ToString("00");
	}

    public Text TotalNum;
    public Text NowNum;
    public Image fillAmount;
    public Text rigidSpeed;

    public Text boxTarget;
    public Text boxNow;
    public Text HouseTarget;
    public Text HouseNow;
    public Text WaterTarget;
    public Text WaterNow;

    public GameObject boxInfo;
    public GameObject houseInfo;
    public GameObject WaterInfo;
    
}

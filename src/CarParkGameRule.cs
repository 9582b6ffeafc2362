/*
 * Runs one level of the driving game. Awake registers the static instance and chooses free or
 * normal mode. Start spawns the level prefab and the selected bus, then the CameraDeal intro hands
 * over to StarRacing, which sets the state to running and gives the player control. Update moves
 * the clock down, or up in free mode and editor levels, and ends the run on timeout; crashes,
 * reaching the item target and the finish trigger lead to ShowFail, the free-mode result or
 * ShowWin. ShowWin counts stars from the score thresholds, may play the end camera sequence, and
 * then ShowWinUI pays bonuses into the user data and unlocks the next level. gameState is the
 * shared gate: control, pause, skipping, the timeout and the finish trigger all check it.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.SceneManagement;
using DG.Tweening;
using GameDataEditor;
/// <summary>
/// Other scripts reach this through the static single, which Awake assigns.
/// </summary>
public class CarParkGameRule : MonoBehaviour {

	public SmoothFollow followCamera;

	public GameObject player;

	public RCCCarControllerV2 userCar;

	public string[] cameraList;

	public CarParkUICtrl uiCtrl;

	/// <summary>
	/// Index into cameraList for the in-play camera; CameraNextChange wraps it and BackToNormal
	/// restores it.
	/// </summary>
	public int nowCameraIndex;

	/// <summary>
	/// Seconds on the clock: the level limit counted down in normal mode, or counted up from 1 in
	/// free mode and editor levels; on a win the whole seconds left are multiplied into the time
	/// bonus.
	/// </summary>
	public float time=100;

	public bool loadExcelData;

	public int level=1;

    public bool isFail;

    public bool EditorLevel;

	public int nowMoney;

	public int nowScore;

	public int nowStars;

	/// <summary>
	/// Set from the car data's scoreAd in Start.
	/// </summary>
	public float scoreScale=1;

	/// <summary>
	/// Cleared on finish, so the clock freezes and the seconds left become the time bonus.
	/// </summary>
	public bool decreaseTime=true;

	public enum GameState{
		starting,
		running,
		pause,
		stop,
	}

	public GameState gameState;

    public static CarParkGameRule single;

    private GameObject levelroot;


    void Awake()
    {
   
        // Assigned first, so scripts that look up single in their own Start find this instance.
        single = this;
       
        Tips.SetActive(false);
        anim.transform.localScale = Vector3.zero;
        uiCtrl.fillAmount.fillAmount = 0;
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        GDECarData _awakeCarData;
        GameDataEditor.DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), Main.Sington().GetUserData().nowcar, out _awakeCarData);
        // Free mode hides the normal-mode HUD and shows the stunt display by scaling them rather
        // than deactivating them.
        if (ModeInfo.GetSington().IsInFreeMode())
        {
            normalMode.localScale = Vector3.zero;
            stunaShow.localScale = Vector3.one;
            isFreeMode = true;
        }
        else
        {
            stunaShow.localScale = Vector3.zero;
            isFreeMode = false;
        }
    }


	void Start(){

        if (!isFreeMode)
        {
            level = Main.Sington().GetUserData().nowlevel;
            Invoke("PlayMusic", 0.1f);
            if (!EditorLevel)
            {
                // Level prefabs load by name, "Level/Level" plus the level number; for example,
                // level 5 loads Level/Level5.
                levelroot = (GameObject)Instantiate(Resources.Load("Level/Level" + Main.Sington().GetUserData().nowlevel));
                time = Main.Sington().GetNowLevelData(level).Time;
                uiCtrl.TotalNum.text = "/" + Main.Sington().GetNowLevelData(level).item.ToString();
                uiCtrl.NowNum.text = NowNum.ToString();
                uiCtrl.boxTarget.text = "/" + Main.Sington().GetNowLevelData(level).box;
                // A zero target hides that counter's row.
                if (Main.Sington().GetNowLevelData(level).box == 0)
                {
                    uiCtrl.boxInfo.SetActive(false);
                }
                uiCtrl.HouseTarget.text = "/" + Main.Sington().GetNowLevelData(level).house;
                if (Main.Sington().GetNowLevelData(level).house == 0)
                {
                    uiCtrl.houseInfo.SetActive(false);
                }
                uiCtrl.WaterTarget.text = "/" + Main.Sington().GetNowLevelData(level).water;
                if (Main.Sington().GetNowLevelData(level).water == 0)
                {
                    uiCtrl.WaterInfo.SetActive(false);
                }
                CheckStars.single.InitStars();
                // DeadZone objects are collected one second later, with a DOTween delay that does
                // not ignore time scale; until then deadzone holds whatever was serialized.
                DOVirtual.DelayedCall(1, () =>
                {
                    deadzone = FindObjectsOfType<DeadZone>();

                }, false);
            }
            else
            {
                // Editor levels start the clock at 1 and Update counts it up, so the timeout check
                // never fires there.
                time = 1;
            }

        }
        else
        {
            // Free mode has no star tracking, so the parent of the needed-score widget is hidden.
            uiCtrl.needScoreText.transform.parent.gameObject.SetActive(false);
            Invoke("PlayMusic",0.1f);
            levelroot = (GameObject)Instantiate(Resources.Load("Level/Level41"));
            // Marks free mode as visited; CheckTips shows its hint only while this flag is 0.
            if (PlayerPrefs.GetInt("Hasinfreemode") == 0)
            {
                PlayerPrefs.SetInt("Hasinfreemode",1);
            }
             time = 1;
        }

		GameObject car = GameObject.Find ("StartCameraPointCar");
        // The selected bus prefab, "Bus/" plus nowcar, spawns at the intro marker; StarRacing
        // later moves it to CarCreatPoint.
        GameObject BUS = (GameObject)Instantiate(Resources.Load("Bus/" + Main.Sington().GetUserData().nowcar), car.transform.position, car.transform.rotation);

		userCar = BUS.GetComponent<RCCCarControllerV2> ();
		// The driver stays hidden during the intro; StarRacing shows it.
		userCar.GetComponent<PartyBus>().HideDrive();

        GDECarData _carData;
        GameDataEditor.DictionaryExtensions.TryGetCustom(Main.Sington().GetGameDate(), Main.Sington().GetUserData().nowcar, out _carData);
        uiCtrl.playerInfo.LoadData(_carData);
        scoreScale = _carData.scoreAd;

		// Started by string name so that SkipOpenning can stop it with
		// StopCoroutine("CameraDeal").
		StartCoroutine ("CameraDeal");
        if (!isFreeMode)
        {
            // Star progress tracking runs only in normal mode.
            StartCoroutine(DetactTime());
        }
	}

    public DeadZone[] deadzone;

    /// <summary>
    /// Deactivates every DeadZone found by the delayed search in Start.
    /// </summary>
    public void DeadZoneEnable()
    {
        for (int i = 0; i < deadzone.Length; i++)
        {
            deadzone[i].gameObject.SetActive(false);
        }
    }

	IEnumerator CameraDeal(){

        // The skip button is targeted only after level 3 or in free mode.
        UITween.SetTweenHide("UIRoot");
        if (Main.Sington().GetUserData().nowlevel > 3||isFreeMode)
        {
            UITween.SetTweenTarget("SkipButton");
        }
                // The starting state is what SkipOpenning reads to treat a skip as skipping the
                // intro.
                gameState = GameState.starting;
		userCar.canControl = false;
		followCamera.ChangeTarget (GameObject.Find ("StartCameraPoint1").transform);
        followCamera.ChangeCameraByName("StartCamera1", false);

    
		// The intro holds 5 s on the first shot and 3 s on the second before handing over.
		yield return new WaitForSeconds (5);

		followCamera.ChangeTarget (GameObject.Find ("StartCameraPoint3").transform);
        followCamera.ChangeCameraByNameWithFade("StartCamera3", 0.5f, 0.1f);

		yield return new WaitForSeconds (3);

        // The state is still starting here, so this call goes on to StarRacing exactly as a player
        // skip would.
        SkipOpenning();
	}


    public void resetCar()
    {
        userCar.DoReset();
    }
    public void SkipOpenning()
    {
        // Any state other than starting is taken as a skip of the end sequence.
        if (gameState == GameState.starting)
        {
            StopCoroutine("CameraDeal");
            StartCoroutine(StarRacing());
        }
        else
        {
            StopCoroutine("EndCameraDeal");
            skipEndAnimation();
        }

    }

    public bool isOver;
    /// <summary>
    /// Waits frame by frame for the score to pass each star threshold in order, as the win screen
    /// counts stars, and updates the target text;
    /// thresholds are assumed rising, since a lower later one is only checked after the earlier is
    /// passed.
    /// </summary>
    IEnumerator DetactTime()
    {
        float s1Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st;
        float s2Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st;
        float s3Time = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st;
        uiCtrl.needScoreText.text = "" + (int)s1Time;

        while (nowScore <= s1Time)
        {
            yield return null;
        }
        UITween.ShowTween("NowStar1");
        uiCtrl.needScoreText.text = "" + (int)s2Time;

        while (nowScore <= s2Time)
        {
            yield return null;
        }
        UITween.ShowTween("NowStar2");
        uiCtrl.needScoreText.text = "" + (int)s3Time;

        while (nowScore <= s3Time)
        {
            yield return null;
        }
        UITween.ShowTween("NowStar3");
        uiCtrl.needScoreText.text = "" + (int)s3Time;
    }
    public Transform stunaShow;
    /// <summary>
    /// Moves the car to the start point, plays the countdown, and after 4.5 s hands control to the
    /// player.
    /// </summary>
    IEnumerator StarRacing(){
        GameObject.Find("ProFlareSetup").SetActive(false);
        if (Main.Sington().GetUserData().nowlevel > 3||isFreeMode)
        {
            UITween.SetTweenShow("SkipButton");
        }


        followCamera.ChangeTarget (userCar.transform);
        followCamera.ChangeCameraByNameWithFade ("StartCamera4", 0.5f, 1f);

		// The car is swapped in and repositioned only after the 0.5 s camera fade.
		yield return new WaitForSeconds (0.5f);

        UITween.HideTween("PlayerInfo");
		GameObject startpoint = GameObject.Find ("CarCreatPoint");
		GameObject.Find ("Playerguy").SetActive (false);
		userCar.GetComponent<PartyBus>().ShowDrive();

		userCar.transform.position = startpoint.transform.position;
		userCar.transform.rotation = startpoint.transform.rotation;

        
        MasterAudio.StartPlaylist("InGame");


        // Normal mode uses the StartTime tween and the countdown sound. Free mode shows ready and
        // go instead, plays their voice lines at 2.5 s and 3.5 s, and hides both tweens again at
        // 3.5 s.
        if (!isFreeMode)
        {
            MasterAudio.PlaySound("time", 1, 1, 2, null, false,false);
            UITween.ShowTween("StartTime");
        }else{
            UITween.ShowTween("ready");
            DOVirtual.DelayedCall(2.5f,()=>{
                MasterAudio.PlaySound("ready", 1, null, 0f, null,false,false);
            });
            UITween.ShowTween("go");
            DOVirtual.DelayedCall(3.5f, () =>
            {
                MasterAudio.PlaySound("go", 1, null, 0f, null,false,false);
            });
            DOVirtual.DelayedCall(3.5f, () =>
            {
                UITween.HideTween("ready");
                UITween.HideTween("go");
            });
        }
		MasterAudio.PlaySound ("EngineStart", 1, 1, 1, null,false,false);
		yield return new WaitForSeconds (4.5f);

        followCamera.ChangeCameraByName("Cam1", true);
        UITween.HideTween("StartTime");
        UITween.ShowTween("UIRoot");
		// From this point Update runs the clock and ShowPause is allowed.
		gameState = GameState.running;
		userCar.canControl = true;//游戏开始，开始控制玩家

        yield return new WaitForSeconds(1f);
        // On level 1 a tutorial prefab spawns one second after control is given: Tip2 in free
        // mode, Tip1 otherwise.
        if (level==1)
        {
            if (!ModeInfo.GetSington().IsInFreeMode())
            {
                ShowTip1();
            }else
            {
                ShowTip2();
            }
        }
        
	}
    public GameObject Tips;
    public void CheckTips()
    {
        // Shows the hint once the total star count reaches 36 and free mode has not yet been
        // visited.
        if (ModeInfo.GetSington().NowStarNumber() >= 36 && PlayerPrefs.GetInt("Hasinfreemode") == 0)
        {
            Tips.SetActive(true);
        }
    }
	public void AddStar(){
		nowStars++;
		uiCtrl.SetStartText(nowStars);
	}


    private void ShowTip1()
    {
        Instantiate(Resources.Load("Tip1"));
    }
    private void ShowTip2()
    {
        Instantiate(Resources.Load("Tip2"));
    }

    private void PlayMusic()
    {
        
        nowCameraIndex = 0;
        MasterAudio.StartPlaylist("Openning");
        MasterAudio.PlaySound("CrowdLoopBig", 1f, null, 0f,  null,false,false);
    }

	/// <summary>
	/// Unlike AddScore, this also posts the stunt name and its points to the stunt feed.
	/// </summary>
	public void AddNewStunt(string sname,int addscore){
		nowScore+=addscore;
		uiCtrl.SetScoreText (nowScore);
		uiCtrl.suntShow.AddNewSuntInfo (sname, addscore);
	}

	public void AddScore(int addscore){
		nowScore+=addscore;
		uiCtrl.SetScoreText (nowScore);
	}

	void Update(){
		if (gameState == GameState.running) {
            if (!EditorLevel)
            {
                // Free mode counts up without limit; normal mode counts down only while
                // decreaseTime holds and time is positive.
                if (ModeInfo.GetSington().IsInFreeMode())
                {
                    time += Time.deltaTime;
                }
                else if (time > 0 && decreaseTime)
                {
                    time -= Time.deltaTime;
                }
            }
            else
            {
                time+=Time.deltaTime;
            }
            		// Setting the state to stop first makes this branch run once. Normal mode goes
            		// through ShowFail after 3 s; free mode goes straight to the free-mode result
            		// after 0.5 s.
            		if (time <= 0 && gameState == GameState.running) {
                        if (!isFreeMode)
                        {
                            gameState = GameState.stop;
                            takePictures.DisableTakePictureFunction();
                            followCamera.ChangeCameraByNameWithFade("GameOver", 0.5f, 0);
                            DOVirtual.DelayedCall(3, ShowFail);
                            MasterAudio.PlaySound("TimeOut", 1f, null, 0f, null,false,false);
                            uiCtrl.ShowInfo("TIME OUT!");
                        }
                        else
                        {
                            gameState = GameState.stop;
                            takePictures.DisableTakePictureFunction();
                            followCamera.ChangeCameraByNameWithFade("GameOver", 0.5f, 0);
                            uiCtrl.ShowInfo("TIME OUT!");
                            uiCtrl.FailText.text = "Time Out !!";
                            DOVirtual.DelayedCall(0.5f, () =>
                            {
                                showFreeModeComplete();

                            });
                        }
            }
		}
	}


    /// <summary>
    /// Crash ending: the same path as a normal-mode timeout, but with a different message.
    /// </summary>
    public void EneterDeadZone()
    {
        gameState = GameState.stop;
        takePictures.DisableTakePictureFunction();
        followCamera.ChangeCameraByNameWithFade("GameOver", 0.5f, 0);
        DOVirtual.DelayedCall(3, ShowFail);
        MasterAudio.PlaySound("TimeOut", 1f, null, 0f, null,false,false);
        uiCtrl.ShowInfo("Crashed!!!");
    }
    /// <summary>
    /// Ends a free-mode run after a crash; time scale is restored to 1 before the result screen
    /// drops it to 0.5.
    /// </summary>
    public void FreeModeComplete()
    {
        gameState = GameState.stop;
        TimeManager.scale = 1;
        takePictures.DisableTakePictureFunction();
        followCamera.ChangeCameraByNameWithFade("GameOver", 0.5f, 0);
        uiCtrl.ShowInfo("Crashed!");
        DOVirtual.DelayedCall(0.5f, () =>
        {
            showFreeModeComplete();
        });
    }

    /// <summary>
    /// Free mode pays a tenth of the score as money, truncated: 1234 points give 123.
    /// </summary>
    public void showFreeModeComplete()
    {
        uiCtrl.ClosePause();
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete", 1f, null, 0f, null,false,false);
        TimeManager.scale = 0.5f;
        userCar.canControl = false;
        ZallalinSDK.Instance().change_priority(1);
        ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        freeModePanel.SetActive(true);
        NowScoreText.text = nowScore + string.Empty;
        Debug.Log("total money is "+nowScore*0.1f);
        totalMoney.text = ((int)(0.1f * nowScore)).ToString();
        Main.Sington().GetUserData().money += (int)(0.1f * nowScore);
        UITween.ShowTween("FreeModeComplete");
    }
    
    /// <summary>
    /// The stop guard means repeated finish triggers, or CheckWIn after a crash or timeout, do
    /// nothing.
    /// </summary>
    public void OnFinishTrigger()
    {
        if (gameState == GameState.stop)
            return;
        gameState = GameState.stop;
        takePictures.DisableTakePictureFunction();

        decreaseTime=false;
        followCamera.ChangeCameraByName("GameOver2",true);

        DetactGameWin();
    }

    /// <summary>
    /// Ends the level once the collected count NowNum reaches the level's item target.
    /// </summary>
    public void CheckWIn()
    {
        if (NowNum >= Main.Sington().GetNowLevelData(level).item)
        {
            OnFinishTrigger();
        }
    }

    public void DetactGameWin()
    {
        // The win screen follows one second after the finish.
        Invoke("ShowWin", 1f);
    }
    /// <summary>
    /// Requests an ad and slows time to half, then 3 s later opens the fail panel and sets the
    /// scale to 0.
    /// </summary>
    private void ShowFail(){
        ShowAD();
        MasterAudio.StopAllOfSound("CrowdLoopBig");
        UITween.SetTweenHide("ShowInfo");
        UITween.SetTweenHide("OverHide");
        TimeManager.scale = 0.5f;
        DOVirtual.DelayedCall(3, () =>
        {
            uiCtrl.OpenFail();
            TimeManager.scale = 0;
            
        });
    }

	/// <summary>
	/// Notification handler; the sender is taken as the SellGoodMission the car parked at.
	/// </summary>
	private void ParkComplete(NotificationCenter.Notification note){
		followCamera.ChangeCameraByName ("SendGood", true);
		userCar.canControl = false;

		SellGoodMission mission = note.sender as SellGoodMission;

		// The needed goods are looked up on the car's GoodTriger by the mission's goodName.
		GameObject currentNeedGoods = userCar.GetComponentInChildren<GoodTriger> ().FingNeedGoods (mission.goodName);

		if (currentNeedGoods) {
			// The sell button is wired to the goods, the mission, the price from GoodItem and the
			// trigger.
			GameObject uiCtrl = (GameObject)Instantiate (Resources.Load ("SellGoodsButton"));
			uiCtrl.GetComponent<SceneUIItem> ().target = currentNeedGoods.transform;
			uiCtrl.GetComponent<SellGoodsUICtrl> ().goods = currentNeedGoods;
			uiCtrl.GetComponent<SellGoodsUICtrl> ().mission = mission;
			uiCtrl.GetComponent<SellGoodsUICtrl> ().money = currentNeedGoods.GetComponent<GoodItem> ().money;
			uiCtrl.GetComponent<SellGoodsUICtrl> ().goodTriger = userCar.GetComponentInChildren<GoodTriger> ();
			MasterAudio.PlaySound ("How_much", 1, null, 0f, null,false,false);
        }else{
			// With no goods, a NoGoods popup shows for 2 s and the mission is marked; after the
			// same 2 s, BackToNormal restores the camera and control.
			GameObject nogoods = (GameObject)Instantiate (Resources.Load ("NoGoods"));
			nogoods.GetComponent<SceneUIItem> ().target = userCar.GetComponentInChildren<GoodTriger> ().transform; 
			mission.SetNoGetGood ();
			Destroy (nogoods, 2f);
			MasterAudio.PlaySound ("Damn_It", 1, 1, 1, null,false,false);
			MasterAudio.PlaySound ("TimeOut", 1f, null, 0f, null,false,false);
			Invoke ("BackToNormal", 2f);
		}
	}

    public void ShowWin()
    {
        decreaseTime = false;

        // startNum gains one for each threshold beaten, strictly above it: with thresholds 100,
        // 200 and 300, a score of 250 gives 2, and a score of exactly 100 gives 0.
        if (nowScore > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st)
        {
            startNum++;
        }
        if (nowScore > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st)
        {
            startNum++;
        }
        if (nowScore > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st)
        {
            startNum++;
        }


        // With at least one star, the end camera sequence starts after a 1 s fade; with none, the
        // result UI opens directly.
        if (startNum >= 1)
        {
            FadeEffect.DoFade(1f, null, string.Empty,1f);
            DOVirtual.DelayedCall(1f, () =>
            {
                StartCoroutine("EndCameraDeal");
               
            });

        }
        else
        {
			MasterAudio.StopAllPlaylists();
			MasterAudio.PlaySound ("LevelComplete", 1f, null, 0f, null,false,false);

            TimeManager.scale = 0.5f;
            ShowWinUI();
        }
    }

	/// <summary>
	/// The level and the bus are destroyed before the end animation, and GameWinAnimation receives
	/// the star count.
	/// </summary>
	IEnumerator EndCameraDeal(){
        UITween.SetTweenHide("UIRoot");
        if (Main.Sington().GetUserData().nowlevel > 3)
        {
            UITween.SetTweenTarget("SkipButton");
        }
		Destroy (levelroot);
		Destroy (userCar.gameObject);
        showwinCompleteAnimation();
        followCamera.ChangeTarget (GameObject.Find ("EndCameraPoint1").transform);
		followCamera.ChangeCameraByName ("EndAnimationCamera",false);
		MasterAudio.PlaySound ("Cheer", 1f, null, 0f, null,false,false);

		yield return new WaitForSeconds (7);//等待结果动画

        // After the 7 s, the sequence finishes through the same method the skip button uses.
        skipEndAnimation();
	}

    public void skipEndAnimation()
    {
        if (Main.Sington().GetUserData().nowlevel > 3)
        {
            UITween.SetTweenShow("SkipButton");
        }
        UITween.ShowTween("UIRoot");
        StopCoroutine("EndCameraDeal");
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete", 1f, null, 0f, null,false,false);
        TimeManager.scale = 0.5f;
        UITween.ShowTween("win");
        ShowWinUI();
    }

	/// <summary>
	/// Restores the in-play camera chosen by nowCameraIndex and gives control back after the sell
	/// or no-goods view.
	/// </summary>
	void BackToNormal(){
		followCamera.ChangeCameraByName (cameraList [nowCameraIndex], true);
		userCar.canControl = true;
    }

    void MissionComplete()
    {
        TimeManager.scale = 0.5f;
        MasterAudio.StopAllPlaylists();
        MasterAudio.PlaySound("LevelComplete", 1f, null, 0f, null,false,false);
        DOVirtual.DelayedCall(2, ShowWinUI);
    }

    void showwinCompleteAnimation()
    {
        FindObjectOfType<GameWinAnimation>().setManPosition(startNum);
    }
    void ShowWinUI(){
        ShowAD();
        UITween.SetTweenHide("ShowInfo");
        UITween.SetTweenHide("OverHide");
        // Time is frozen while the win panel is shown.
        TimeManager.scale = 0f;
		uiCtrl.OpenWin ();
        CheckTips();
        UITween.SetTweenHide("winOver");
        UITween.SetTweenHide("winOverButton");
        UITween.SetTweenHide("Star1");
        UITween.SetTweenHide("Star2");
        UITween.SetTweenHide("Star3");
        // Stars are recounted from the score with the same strict thresholds. delete starts at 1 s
        // and adds 0.3 s per star, so the menu appears 1.6 s later for two stars.
        int startnum = 0;
        float delete = 1f;
        if(nowScore > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g1st){
            delete += 0.3f;
            UITween.ShowTween("Star1");
            startnum++;
        } 
        if( nowScore > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g2st){
            UITween.ShowTween("Star2");
            delete += 0.3f;
            startnum++;
        } 
        if( nowScore > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).g3st){
            UITween.ShowTween("Star3");
            delete += 0.3f;
            startnum++;
        } 
        int startbouns = 0;
        int starnum =0;
        // Only stars above the level's stored best pay money. With a best of 1 and 3 stars now,
        // starnum is 2 and the bonus is 2 times the level's money; the stored best is then raised
        // to 3.
        if (startnum > Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars)
        {
            starnum = startnum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars;
            startbouns = (startnum - Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars) * Main.Sington().GetNowLevelData(level).money;
            Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel).nowStars = startnum;
        }
        // The next level unlocks whenever its data exists, even with zero stars.
        var nextLevelData = Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1);
        if (nextLevelData != null)
        {
            nextLevelData.isunlcok = true;
        }
        // The time bonus is the whole seconds left times itemmoney, because (int) applies to time
        // alone: 42.7 s left with itemmoney 5 gives 42 × 5 = 210.
        uiCtrl.SetWinInfo(startbouns, (int)time * Main.Sington().GetNowLevelData(level).itemmoney,"x"+starnum+"   x"+Main.Sington().GetNowLevelData(level).money,"x"+ (int)time+"   x"+Main.Sington().GetNowLevelData(level).itemmoney);
        // Both bonuses are added to the user's money here.
        Main.Sington().GetUserData().money += startbouns + (int)time * Main.Sington().GetNowLevelData(level).itemmoney;
        DOVirtual.DelayedCall(delete, () =>
        {
            ShowWinInfoMenu();
        });
    }

    public void ShowWinInfoMenu()
    {
        Debug.Log("ShowWinInfoMenu");
        UITween.ShowTween("winOver");

        DOVirtual.DelayedCall(0.5f, () =>
        {
            // The win buttons appear only when the level-completion rating handler calls back.
            WelbeVel.Rateme.RatemeLevelHandler.GetInstance().CompleteLevel(Main.Sington().GetUserData().nowlevel.ToString(), () =>
            {
                UITween.ShowTween("winOverButton");
            });
        });
    }

    private void HitSomeThing(NotificationCenter.Notification note){
    }

	/// <summary>
	/// Ignored while the player has no control. The index wraps to 0 past the last entry and is
	/// saved under NowCamera.
	/// </summary>
	public void CameraNextChange(){

		if (!userCar.canControl)
			return;
		nowCameraIndex++;

		if (nowCameraIndex == cameraList.Length)
			nowCameraIndex = 0;
		
		PlayerPrefs.SetInt ("NowCamera", nowCameraIndex);

		followCamera.ChangeCameraByName (cameraList [nowCameraIndex], true);
	}

	/// <summary>
	/// Pause works only while driving; it sets time scale to 0 until HidePause restores 1.
	/// </summary>
	public void ShowPause(){

		if (!userCar.canControl)
			return;

		if (gameState != GameState.running)
			return;

		TimeManager.scale = 0f;
		uiCtrl.OpenPause ();
	}

	public void HidePause(){
		TimeManager.scale = 1f;
		uiCtrl.ClosePause ();
	}

	/// <summary>
	/// Each scene change stops all audio and resets time scale to 1, since the pause and result
	/// screens leave it at 0 or 0.5.
	/// </summary>
	public void OnMenu(){
		MasterAudio.StopEverything ();
		TimeManager.scale = 1;
        Loading.LoadScene("Cover", "Loading");
	}

	public void OnExit(){
		DOVirtual.DelayedCall(0.5f, () =>
		{
			showFreeModeComplete();
		});
	}

	public void OnLevelSelect(){
		MasterAudio.StopEverything ();
		TimeManager.scale = 1;
        Loading.LoadScene("Garage", "Loading");
	}

	public void OnReset(){
		MasterAudio.StopEverything ();
		TimeManager.scale = 1;
        Loading.LoadScene(Application.loadedLevelName, "Loading");
	}

	/// <summary>
	/// Past the last level, when there is no data for nowlevel + 1, this returns to Cover without
	/// advancing; otherwise it advances the level and loads Garage.
	/// </summary>
	public void OnNextLevel(){
		MasterAudio.StopEverything ();
        if (Main.Sington().GetNowLevelData(Main.Sington().GetUserData().nowlevel + 1) == null)
        {
            Loading.LoadScene("Cover", "Loading");
            return;
        }
        Main.Sington().GetUserData().nowlevel++;
        Loading.LoadScene("Garage", "Loading");

           
	}

	public bool isFreeMode;

    /// <summary>
    /// Level 1 uses priority 3 and every other level uses 1 before the interstitial is requested.
    /// </summary>
    public void ShowAD()
    {
        if (Main.Sington().GetUserData().nowlevel == 1)
        {
            ZallalinSDK.Instance().change_priority(3);
            ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        }
        else
        {
            ZallalinSDK.Instance().change_priority(1);
            ZallalinSDK.Instance().ShowInterstisialAdmob(string.Empty);
        }
    }




    /// <summary>
    /// Items collected so far; CheckWIn compares this with the level's item target.
    /// </summary>
    public int NowNum;
    public GetRewardAnim anim;
    public Text SocreText;

    public int nowBox;
    public int nowHouse;
    public int nowWater;
    public Transform normalMode;
    public TakePictures takePictures;
    public Text NowScoreText;

    public Transform textReady;
    public Transform textGo;

    private bool hasShowTip;

    public Text totalMoney;
    public GameObject freeModePanel;

    public float freeModeScoreMoney = 10f;

    /// <summary>
    /// Star count built by ShowWin and passed to the win animation.
    /// </summary>
    private int startNum;
}

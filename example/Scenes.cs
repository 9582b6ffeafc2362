// The scenes and prefabs of the game, as a scene author sets them up in the editor.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using FluffyUnderware.Curvy;
using GameDataEditor;

public static class Scenes
{
	/// <summary>
	/// The parent that Obj gives each new object, set by In. Null means the scene root. It persists
	/// between calls, so Build, Car and Level first reset it.
	/// </summary>
	static Transform parent;

	/// <summary>
	/// Prefabs are registered and the builder is assigned before the first level load.
	/// </summary>
	public static void Start ()
	{
		Engine.Build (Prefabs);
		Engine.SceneBuilder = Build;
		SceneManager.LoadScene ("Cover");
	}

	static GameObject Obj (string name, params Type[] types)
	{
		GameObject go = new GameObject (name, types);
		// Passing false keeps the new object's local position, rotation and scale as they were and
		// does not adjust them to the parent.
		go.transform.SetParent (parent, false);
		return go;
	}

	static T Add<T> (string name) where T : Component
	{
		return Obj (name, typeof(T)).GetComponent<T> ();
	}

	static Text Label (string name, string text = "")
	{
		Text t = Add<Text> (name);
		t.text = text;
		return t;
	}

	/// <summary>
	/// "shown" controls the scale (one or zero) and "active" controls SetActive. Pause, Fail and
	/// win start both shrunk and inactive; the other hidden panels only shrink.
	/// </summary>
	static GameObject Panel (string name, bool shown = true, bool active = true)
	{
		GameObject go = Obj (name, typeof(UITween));
		go.transform.localScale = shown ? Vector3.one : Vector3.zero;
		go.SetActive (active);
		return go;
	}

	/// <summary>
	/// A null component returns to the root; otherwise later objects go under that component's
	/// object.
	/// </summary>
	static void In (Component c)
	{
		parent = c == null ? null : c.transform;
	}

	/// <summary>
	/// A scene name not matched here builds nothing.
	/// </summary>
	static void Build (string scene)
	{
		parent = null;
		switch (scene) {
		case "Cover":
			Cover ();
			break;
		case "Help":
			Panel ("Help", false).AddComponent<HelpCtrl> ();
			break;
		case "Pokedex":
			CtrlChoose choose = Add<CtrlChoose> ("CtrlChoose");
			In (choose);
			// The three ticks are children of CtrlChoose. In(null) then puts Back at the root.
			choose.yess = new GameObject[] { Obj ("Tick1"), Obj ("Tick2"), Obj ("Tick3") };
			In (null);
			Add<HelpCtrl> ("Back");
			break;
		case "Garage":
			Garage ();
			break;
		case "Shop":
			Coins ();
			SpecialOfferButton pack = Add<SpecialOfferButton> ("CoinPack");
			// The coin pack's key and its amount of 5000 coins.
			pack.key = "coin_pack";
			pack.AddCoin = 5000;
			Add<HelpCtrl> ("Back");
			break;
		case "Loading":
			Add<Loading> ("Loading");
			break;
		case "ingame":
			InGame ();
			break;
		}
	}

	static void Cover ()
	{
		// The Cover panel starts at zero scale, and its Cover fields point at the toggles, labels
		// and images created inside it.
		GameObject panel = Panel ("Cover", false);
		Cover cover = panel.AddComponent<Cover> ();
		In (cover);
		cover.music = Add<Toggle> ("Music");
		cover.sound = Add<Toggle> ("Sound");
		cover.nowStar2 = Label ("NowStars");
		cover.destStar2 = Label ("StarsToUnlock");
		cover.freeModeFriceText = Label ("Price");
		cover.nomalFreemodeImage = Obj ("FreeModeOpen");
		cover.noNormalFreemodeImage = Obj ("FreeModeLocked");
		cover.noNormalText = Label ("FreeModeStars");
		In (null);
		Panel ("Setting", false);
		Panel ("FreeModePanel", false);
		SpecialOfferTime offer = Add<SpecialOfferTime> ("SpecialOffer");
		// OfferCountdown is created before In(offer), so it sits at the root beside SpecialOffer.
		// OfferTime goes inside the offer.
		offer.remainShowTime = Label ("OfferCountdown");
		In (offer);
		offer.remainTime = Label ("OfferTime");
		offer.special = Panel ("SpecialPanel", false);
		// The offer's own time label and the buy button go inside the hidden SpecialPanel. The buy
		// grants 10000 coins and sets removeAd.
		In (offer.special.transform);
		offer.remainTime2 = Label ("OfferTimeLeft");
		SpecialOfferButton buy = Add<SpecialOfferButton> ("SpecialOfferButton");
		buy.key = "special_offer";
		buy.AddCoin = 10000;
		buy.removeAd = true;
		In (null);
		// The daily bonus object also carries a ScrollRect, and DayLayoutMove is added to the same
		// object.
		DailyBonusControl daily = Obj ("DailyBonus", typeof(DailyBonusControl), typeof(ScrollRect)).GetComponent<DailyBonusControl> ();
		DayLayoutMove move = daily.gameObject.AddComponent<DayLayoutMove> ();
		In (daily);
		daily.adButton = Add<RewardWatchAdButton> ("DailyAd");
		move.LayoutRoot = (RectTransform)Obj ("DayRow", typeof(RectTransform), typeof(HorizontalLayoutGroup)).transform;
		// The row starts with 10 left padding, and offset_XX is 410.
		move.LayoutRoot.GetComponent<HorizontalLayoutGroup> ().padding.left = 10;
		move.offset_XX = 410;
		for (int i = 0; i < 7; i++) {
			// The parent is set again on each pass because In(tile) further down moves it into the
			// previous tile.
			In (move.LayoutRoot);
			CoinItem tile = Obj ("Day" + (i + 1), typeof(RectTransform), typeof(CoinItem)).GetComponent<CoinItem> ();
			((RectTransform)tile.transform).anchoredPosition = new Vector2 (10 + 200 * i, 0);
			// Rewards grow with the day: Day 3 pays 300 normally and 900 after an ad.
			tile.nomalCoin = 100 * (i + 1);
			tile.adCoin = 300 * (i + 1);
			In (tile);
			tile.nomalRewardShow = Obj ("Normal");
			tile.ADRewardShow = Obj ("Ad");
			tile.hasGotRewardShow = Obj ("Got");
			tile.nomalReward = Obj ("NormalReward", typeof(Text), typeof(GetRewardAnim)).GetComponent<Text> ();
			tile.nomalReward.text = tile.nomalCoin.ToString ();
			tile.ADReward = Obj ("AdReward", typeof(Text), typeof(GetRewardAnim)).GetComponent<Text> ();
			tile.ADReward.text = tile.adCoin.ToString ();
			tile.icon = Add<Image> ("Icon");
			tile.icon2 = Add<Image> ("Icon2");
			tile.dayText = Label ("DayText", "Day " + (i + 1));
			tile.todayText = Add<Image> ("Today");
			tile.dayImage = Add<Image> ("DayImage");
			// Tiles go into dayList in day order. DailyBonusControl indexes that list from 0 and
			// wraps to the first tile after the seventh.
			daily.dayList.Add (tile);
		}
		In (null);
		Add<ExitGame> ("ExitGame");
		Add<FaceBookButton> ("FaceBookButton");
		Add<SetScreen> ("SetScreen");
		// ThreeStateButton gets a RedPoint and an inactive SelectedImage child. Reset is sent only
		// after both exist.
		GameObject button = Obj ("ThreeStateButton", typeof(Button), typeof(ThreeStateButton));
		In (button.transform);
		Add<Image> ("RedPoint");
		Obj ("SelectedImage").SetActive (false);
		button.SendMessage ("Reset");
	}

	/// <summary>
	/// Shared by Shop and Garage. Coins sits at the root and leaves the parent there.
	/// </summary>
	static void Coins ()
	{
		Coins coins = Add<Coins> ("Coins");
		In (coins);
		coins.text = Label ("CoinText");
		In (null);
	}

	static void Garage ()
	{
		Garage garage = Add<Garage> ("Garage");
		// The car list view is at the root. The button maker and the drag area go inside it.
		garage.carListView = Add<CarListView> ("CarListView");
		In (garage.carListView);
		LevelListMaker maker = Add<LevelListMaker> ("CarButtons");
		CarButtonDrag drag = Obj ("CarButtonDrag", typeof(RectTransform), typeof(CarButtonDrag)).GetComponent<CarButtonDrag> ();
		// The object is built with a RectTransform, so the cast holds.
		drag.rectTransfrom = (RectTransform)drag.transform;
		drag.useSendMessageUpwards = true;
		drag.fixLimit = true;
		garage.carListView.carButtonsMaker = maker;
		garage.carListView.carButtonDrag = drag;
		In (drag);
		maker.root = drag.transform;
		// The template button carries the CarPreviewButton. Its Lock, hidden Choosed image and
		// CarView are its children, and it points back to the garage.
		maker.template = Obj ("CarButton", typeof(Button), typeof(CarPreviewButton));
		CarPreviewButton preview = maker.template.GetComponent<CarPreviewButton> ();
		preview.garage = garage;
		preview.clickButton = maker.template.GetComponent<Button> ();
		In (preview);
		preview.lockObj = Obj ("Lock");
		preview.choosedImage = Add<Image> ("Choosed");
		preview.choosedImage.gameObject.SetActive (false);
		preview.carView = Add<Image> ("CarView");
		In (null);
		// The unlock check has four hint objects, each a child of it.
		GarageUnlockCheck check = Add<GarageUnlockCheck> ("GarageUnlockCheck");
		check.targetGarage = garage;
		In (check);
		check.paintUnlockAvailable = Obj ("PaintHint");
		check.tyreUnlockAvailable = Obj ("TyreHint");
		check.upgradeAvailable = Obj ("UpgradeHint");
		check.buyCarAvailable = Obj ("BuyCarHint");
		In (null);
		Coins ();
		Add<UnlockAnimate> ("UnlockAnimate");
		SelectType1 select = Obj ("SelectType1", typeof(RectTransform), typeof(SelectType1)).GetComponent<SelectType1> ();
		select.rectTransfrom = (RectTransform)select.transform;
		select.fixLimit = true;
		// Paging is limited to four pages.
		select.maxPage = 4;
		LevelEasyHard difficulty = Add<LevelEasyHard> ("LevelEasyHard");
		In (difficulty);
		difficulty.text = Label ("Difficulty");
		In (null);
	}

	static void InGame ()
	{
		GameObject camera = Obj ("Camera", typeof(Camera), typeof(SmoothFollow), typeof(HighlightingSystem.HighlightingRenderer), typeof(HighLightCheck));
		Camera pictureCamera = Add<Camera> ("PictureCamera");
		// Only StartCameraPointCar is moved, to (10, 0, -10). The other markers keep their default
		// position.
		Obj ("StartCameraPointCar").transform.position = new Vector3 (10, 0, -10);
		foreach (string point in new string[] { "StartCameraPoint1", "StartCameraPoint3", "CarCreatPoint", "EndCameraPoint1", "ProFlareSetup", "Playerguy" })
			Obj (point);
		CarParkGameRule rule = Add<CarParkGameRule> ("CarParkGameRule");
		rule.followCamera = camera.GetComponent<SmoothFollow> ();
		// The camera list holds names only.
		rule.cameraList = new string[] { "Cam1", "Cam2", "Cam3" };
		rule.Tips = Obj ("Tips");
		rule.anim = Add<GetRewardAnim> ("RewardAnim");
		Add<CheckStars> ("CheckStars");
		// UIRoot is a visible panel, and the game UI lives under it.
		In (Panel ("UIRoot").transform);
		CarParkUICtrl ui = Add<CarParkUICtrl> ("UI");
		rule.uiCtrl = ui;
		ui.gameRule = rule;
		In (ui);
		ui.gameTimeText = Label ("Timer");
		ui.showText = Label ("FailTimer");
		ui.nowScoreText = Label ("Score");
		ui.starText = Label ("StarCount");
		ui.fillAmount = Add<Image> ("Fill");
		// Three control sets, Ctrl1 to Ctrl3.
		ui.ctrls = new GameObject[] { Obj ("Ctrl1"), Obj ("Ctrl2"), Obj ("Ctrl3") };
		ui.suntShow = Add<StuntInfoShow> ("StuntShow");
		rule.stunaShow = ui.suntShow.transform;
		In (ui.suntShow);
		ui.suntShow.text = Label ("Stunt");
		In (ui);
		// Targets holds the normal-mode display. Its NowStar1 to NowStar3 panels start visible,
		// and CheckStars.InitStars hides them by these names.
		rule.normalMode = Obj ("Targets").transform;
		In (rule.normalMode);
		for (int i = 1; i <= 3; i++)
			Panel ("NowStar" + i);
		ui.TotalNum = Label ("ItemTarget");
		ui.NowNum = Label ("Items");
		// NeedScore is made inside Targets, and its label goes inside NeedScore before the parent
		// returns to Targets.
		In (Obj ("NeedScore").transform);
		ui.needScoreText = Label ("NeedScoreText");
		In (rule.normalMode);
		// Box, house and water rows each hold one target label.
		ui.boxInfo = Obj ("BoxRow");
		ui.houseInfo = Obj ("HouseRow");
		ui.WaterInfo = Obj ("WaterRow");
		In (ui.boxInfo.transform);
		ui.boxTarget = Label ("BoxTarget");
		In (ui.houseInfo.transform);
		ui.HouseTarget = Label ("HouseTarget");
		In (ui.WaterInfo.transform);
		ui.WaterTarget = Label ("WaterTarget");
		In (ui);
		TakePictures pictures = Add<TakePictures> ("TakePictures");
		rule.takePictures = pictures;
		In (pictures);
		pictures.timeText = Label ("Clock");
		pictures.takePictureButton = Add<Button> ("TakePicture");
		pictures.picturesViewButton = Add<Button> ("ViewPictures");
		// The main camera comes first, then the picture camera.
		pictures.cameraList = new List<Camera> { camera.GetComponent<Camera> (), pictureCamera };
		In (null);
		Panel ("SkipButton", false);
		In (Panel ("PlayerInfo").transform);
		ui.playerInfo = Add<InGamePlayerIdu> ("CarInfo");
		In (ui.playerInfo);
		ui.playerInfo.levelText = Label ("CarLevel");
		ui.playerInfo.scoreText = Label ("CarScore");
		In (null);
		// These panels start hidden at the root.
		foreach (string name in new string[] { "StartTime", "ready", "go", "OverHide" })
			Panel (name, false);
		In (Panel ("ShowInfo", false).transform);
		ui.infoText = Label ("Info");
		In (null);
		// Pause, Fail and win start both shrunk and inactive.
		ui.pause = Panel ("Pause", false, false);
		ui.fail = Panel ("Fail", false, false);
		In (ui.fail.transform);
		ui.failText = Label ("FailReason");
		ui.FailText = Label ("FailTitle");
		In (null);
		ui.win = Panel ("win", false, false);
		In (ui.win.transform);
		ui.starBonue = Label ("StarBonus");
		ui.timeBonus = Label ("TimeBonus");
		ui.totalBonus = Label ("TotalBonus");
		ui.starInfo = Label ("StarInfo");
		ui.timeInfo = Label ("TimeInfo");
		// Star and end-of-win panels start hidden inside win.
		foreach (string name in new string[] { "Star1", "Star2", "Star3", "winOver", "winOverButton" })
			Panel (name, false);
		In (null);
		// The free mode completion panel is inactive and holds the free-mode score and coin
		// labels.
		rule.freeModePanel = Panel ("FreeModeComplete", false, false);
		In (rule.freeModePanel.transform);
		rule.NowScoreText = Label ("FreeScore");
		rule.totalMoney = Label ("FreeCoins");
		In (null);
		ui.blackmask = Obj ("BlackMask");
		// The save-me panel starts hidden. Its counter label starts at "5", and WatchAdToSave on
		// the same panel uses the panel's ad button.
		GameObject saveme = Panel ("saveme", false);
		SaveMePanel save = saveme.AddComponent<SaveMePanel> ();
		In (save);
		save.countImage = Add<Image> ("Count");
		save.SavemeLeft = Label ("SaveMeLeft", "5");
		save.watchad = Add<RewardWatchAdButton> ("AdSave");
		save.adSave = save.watchad.transform;
		save.cashSave = Add<CashSaveButton> ("CashSave").transform;
		saveme.AddComponent<WatchAdToSave> ().saveButton = save.watchad;
		In (null);
		GameWinAnimation podium = Add<GameWinAnimation> ("Podium");
		In (podium);
		podium.pos1 = Obj ("Place1").transform;
		podium.pos2 = Obj ("Place2").transform;
		podium.pos3 = Obj ("Place3").transform;
		// The driver and the podium block start inactive.
		podium.Man = Add<Animator> ("Driver");
		podium.Man.gameObject.SetActive (false);
		podium.cube = Obj ("PodiumBlock");
		podium.cube.SetActive (false);
		podium.star = Obj ("PodiumStar");
		// The two audio sources are children of the SoundOpenClose object.
		In (Add<SoundOpenClose> ("SoundSources"));
		Add<AudioSource> ("Crowd");
		Add<AudioSource> ("Fireworks");
		In (null);
	}

	static void Prefabs ()
	{
		List<string> keys;
		// Main.Sington() is called before the Game Data Editor keys are read.
		Main.Sington ();
		GDEDataManager.GetAllDataKeysBySchema ("Car", out keys);
		foreach (string key in keys)
			Engine.Prefab ("Bus/" + key, Car (key));
		Engine.Prefab ("CarTriggerPoint", Obj ("CarTriggerPoint", typeof(BoxCollider), typeof(ResetPointTrigger)));
		// One Level object is shared by every LevelData key, and Level41 is registered again by
		// name.
		GameObject level = Level ();
		GDEDataManager.GetAllDataKeysBySchema ("LevelData", out keys);
		foreach (string key in keys)
			Engine.Prefab ("Level/" + key, level);
		Engine.Prefab ("Level/Level41", level);
	}

	static GameObject Car (string key)
	{
		// The parent is reset, so each car starts at the root whatever was built before.
		parent = null;
		GameObject car = Obj (key, typeof(BoxCollider), typeof(Rigidbody), typeof(RCCCarControllerV2), typeof(PartyBus), typeof(RCCAIControl), typeof(CurvyWaypointProgressTracker), typeof(AICarComponentCollect));
		// DeadZone reacts only to colliders tagged "Player".
		car.tag = "Player";
		AICarComponentCollect parts = car.GetComponent<AICarComponentCollect> ();
		// The collector's fields point at components on the car itself.
		parts.rCCAIControl = car.GetComponent<RCCAIControl> ();
		parts.curvyWaypointProgressTracker = car.GetComponent<CurvyWaypointProgressTracker> ();
		parts.rCCCarControllerV2 = car.GetComponent<RCCCarControllerV2> ();
		In (car.transform);
		car.GetComponent<PartyBus> ().driver = Obj ("BusDriver");
		In (null);
		return car;
	}

	/// <summary>
	/// Builds a spline with one segment child per point, named name plus index, placed at the
	/// point.
	/// </summary>
	static CurvySpline Spline (string name, params Vector3[] points)
	{
		CurvySpline spline = Add<CurvySpline> (name);
		for (int i = 0; i < points.Length; i++) {
			In (spline);
			Transform point = Obj (name + i, typeof(CurvySplineSegment)).transform;
			point.position = points [i];
			// Each point faces from its previous point to its next, clamped at the ends. For
			// Road's (0,0,0), (0,0,50) and (50,0,100), the facings are (0,0,50), (50,0,100) and
			// (50,0,50).
			point.forward = points [Math.Min (i + 1, points.Length - 1)] - points [Math.Max (i - 1, 0)];
		}
		// The parent goes back to the spline's own parent, so the caller carries on where it was.
		In (spline.transform.parent);
		return spline;
	}

	/// <summary>
	/// Builds one level prefab; everything in it goes under the Level root.
	/// </summary>
	static GameObject Level ()
	{
		parent = null;
		GameObject level = Obj ("Level");
		In (level.transform);
		GameObject ground = Obj ("Ground", typeof(BoxCollider));
		// Layer 8 is the ground. The NPC's groundLayer mask 1 << 8 = 256 matches it.
		ground.layer = 8;
		ground.GetComponent<BoxCollider> ().size = new Vector3 (1000, 1, 1000);
		// A 1000 by 1 box centred at y -0.5, so its top face lies at y 0.
		ground.transform.position = new Vector3 (0, -0.5f, 0);
		In (Add<ResetCarContrl> ("Roads"));
		// After In, parent is the Roads transform, so this reads Roads' own ResetCarContrl.
		parent.GetComponent<ResetCarContrl> ().roads = new CurvySpline[] { Spline ("Road", Vector3.zero, new Vector3 (0, 0, 50), new Vector3 (50, 0, 100)) };
		In (level.transform);
		// All three boxes are triggers. DeadZone and SpeedArea are then found by name and given
		// their behaviour.
		foreach (string name in new string[] { "DeadZone", "SpeedArea", "CarMainTrigger" })
			Obj (name, typeof(BoxCollider)).GetComponent<BoxCollider> ().isTrigger = true;
		level.transform.FindChild ("DeadZone").gameObject.AddComponent<DeadZone> ();
		level.transform.FindChild ("SpeedArea").gameObject.AddComponent<SpeedArea> ();
		AutoMoveControl auto = Add<AutoMoveControl> ("AutoMove");
		In (auto);
		// The auto path runs from z 200 to z 300.
		auto.path = Spline ("AutoPath", new Vector3 (0, 0, 200), new Vector3 (0, 0, 300));
		auto.areaTrigger = Add<AutoMoveTrigger> ("AutoArea");
		// Both broadcasters send named messages to AutoMove: AutoStart on entering, AutoEnd on
		// leaving.
		TriggerEventBroadcaster start = Add<TriggerEventBroadcaster> ("AutoStart");
		start.target = auto.gameObject;
		start._OnTriggerEnter = "OnTriggerEnter_Start";
		TriggerEventBroadcaster end = Add<TriggerEventBroadcaster> ("AutoEnd");
		end.target = auto.gameObject;
		end._OnTriggerExit = "OnTriggerExit_End";
		In (level.transform);
		CurvySpline npcPath = Spline ("NpcPath", new Vector3 (20, 0, 0), new Vector3 (20, 0, 40), new Vector3 (60, 0, 80));
		CarAutoMove npc = Obj ("NpcCar", typeof(Rigidbody), typeof(BoxCollider), typeof(CarAutoMove)).GetComponent<CarAutoMove> ();
		npc.transform.position = new Vector3 (20, 0, -10);
		// GetChild(0) is NpcPath0, the first point of the NPC path.
		npc.target = npcPath.transform.GetChild (0).GetComponent<CurvySplineSegment> ();
		npc.groundLayer = 1 << 8;
		// Barriers are layer 9, so the mask is 1 << 9 = 512.
		npc.barrierLayer = 1 << 9;
		In (npc);
		npc.ray = Obj ("Ray").transform;
		// The ray origin sits half a unit up and two units ahead of the NPC car.
		npc.ray.localPosition = new Vector3 (0, 0.5f, 2);
		In (Add<rigidbodyCheck> ("Breakables"));
		// Here parent is the Breakables transform, which holds two crates.
		parent.GetComponent<rigidbodyCheck> ().childGameObjects = new GameObject[] { Obj ("Crate1"), Obj ("Crate2") };
		In (level.transform);
		Obj ("ColorDoor", typeof(Renderer), typeof(ColorDoor));
		Add<AdScroll> ("Billboard").adMatrial = new Material ();
		Add<SpectrumController> ("Spectrum");
		Obj ("Dancer", typeof(Animator), typeof(DancePeople));
		GoUpTriger ride = Add<GoUpTriger> ("Ride");
		In (ride);
		ride.car = Obj ("RideCar", typeof(VehicleController));
		// The ride car's VehicleController starts with isCanUse off.
		ride.car.GetComponent<VehicleController> ().isCanUse = false;
		// The parent returns to the root so that later builders start clean.
		In (null);
		return level;
	}
}

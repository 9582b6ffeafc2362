/*
 * Plays the car park game end to end through the Play and Engine host and checks the rules of a
 * level: the intro, timer, score and stars, payouts, time-outs, free mode, save-me, pause menus,
 * reset points, pictures, sound and highlighting. Each test starts the game through Play.Start,
 * directly or through a helper, then drives it by clicking named handlers on named objects and by
 * advancing game time with Play.Wait. It then reads back shown text, visibility, money, saved
 * level data and Time.timeScale. The scripted waits rely on the intro timing that
 * LevelStartsWithIntroAndSkip pins down, so a change to that timing moves many tests at once.
 */
using System.Linq;
using GameDataEditor;
using UnityEngine;
using Xunit;

public class InGameTests
{
	/// <summary>
	/// A property rather than a stored field, so each use reads CarParkGameRule.single again and
	/// sees whatever instance it holds after a reset or scene load.
	/// </summary>
	static CarParkGameRule Rule { get { return CarParkGameRule.single; } }

	static GDELevelDataData Data (int n = 1)
	{
		// ItemsWinAndTheLastLevelLeadsBackToCover counts levels by calling this until it gives
		// null.
		return Main.Sington ().GetNowLevelData (n);
	}

	// The first play from the Cover, at the saved level, into the running race.
	static void Race (int level = 1)
	{
		Play.Start ();
		// Set after Start and before the OnPlayer click, so the Cover's play button starts this
		// level.
		Main.Sington ().GetUserData ().nowlevel = level;
		Play.Click ("Cover", "OnPlayer");
		// 14.5 seconds outlasts the unskipped intro, so the car is under control when the test
		// body runs; PauseCameraAndMenus shows that a pause at 3 seconds is still refused.
		Play.Wait (14.5f);
	}

	// Free mode unlocked by a purchase the billing stand-in is set to pay.
	static void Free ()
	{
		Play.Start ();
		// Must be set before OnRealMoneyBuy is clicked, because that click makes the purchase.
		ZallalinSDK.Instance ().testBuySucceeds = true;
		Play.Click ("Cover", "OnRealMoneyBuy");
		Play.Click ("Cover", "OnFreeMode");
		// The one-second wait lets the switch to the Garage scene finish before its OnPlay handler
		// is clicked.
		Play.Wait (1);
		Play.Click ("Garage", "OnPlay");
		Play.Wait (14.5f);
	}

	static void Click (string method, object arg = null)
	{
		Play.Click ("CarParkGameRule", method, arg);
	}

	static void Enter (Component trigger)
	{
		// Sends OnTriggerEnter with the player car's collider, as a real collision would; the
		// short wait lets the game advance so that any later reaction takes place.
		trigger.SendMessage ("OnTriggerEnter", Rule.userCar.GetComponent<Collider> ());
		Play.Wait (0.02f);
	}

	static string Camera ()
	{
		// The name of the camera view the follow script uses at this moment.
		return Play.Find<SmoothFollow> ("Camera").nowCameraName;
	}

	[Fact]
	public void LevelStartsWithIntroAndSkip ()
	{
		Play.Start ();
		Main.Sington ().GetUserData ().nowlevel = 4;
		GDELevelDataData d = Data (4);
		Play.Click ("Cover", "OnPlayer");
		Play.Wait (1);
		Assert.NotNull (Play.Find ("Level"));
		Assert.Equal (Main.Sington ().GetUserData ().nowcar, Rule.userCar.name);
		// Timer text is mm:ss of the level's seconds: for example, Time 125 gives 125 / 60 = 2 and
		// 125 % 60 = 5, so "02:05".
		Assert.Equal (((int)d.Time / 60).ToString ("00") + ":" + ((int)d.Time % 60).ToString ("00"), Play.Text ("Timer"));
		Assert.Equal ("/" + d.item, Play.Text ("ItemTarget"));
		Assert.Equal ("/" + d.house, Play.Text ("HouseTarget"));
		// The equality checks both ways: the water row exists exactly when the level has a water
		// target.
		Assert.Equal (d.water > 0, Play.Find ("WaterRow") != null);
		Assert.Equal ("StartCamera1", Camera ());
		Play.Wait (5.5f);
		Assert.Equal ("StartCamera3", Camera ());
		Assert.True (Play.Visible ("SkipButton"));
		// Skipping jumps to the last intro camera with the car already on its start point, but
		// control and the race UI stay off for a few more seconds.
		Click ("SkipOpenning");
		Play.Wait (1.5f);
		Assert.Equal ("StartCamera4", Camera ());
		Assert.True (Play.Find ("CarCreatPoint").transform.position == Rule.userCar.transform.position);
		Assert.False (Rule.userCar.canControl || Play.Visible ("UIRoot"));
		Play.Wait (3.6f);
		Assert.Equal ("Cam1", Camera ());
		Assert.True (Rule.userCar.canControl && Play.Visible ("UIRoot"));
	}

	[Fact]
	public void TimerScoreAndStarsWhileRunning ()
	{
		Race ();
		GDELevelDataData d = Data ();
		string time = Play.Text ("Timer");
		Play.Wait (2);
		Assert.Matches ("^\\d\\d:\\d\\d$", time);
		// The race clock counts down, so the later text sorts lower; the zero-padded two-digit
		// fields make ordinal string order match time order.
		Assert.True (string.CompareOrdinal (Play.Text ("Timer"), time) < 0);
		Assert.Equal ("" + (int)d.g1st, Play.Text ("NeedScoreText"));
		// Exactly g1st plus the one-point Flip stunt puts the score one above the first threshold:
		// for example, g1st 100 gives 101, enough for the first star only.
		Click ("AddScore", (int)d.g1st);
		Rule.AddNewStunt ("Flip", 1);
		Play.Wait (0.5f);
		Assert.Equal ((int)d.g1st + 1 + "", Play.Text ("Score"));
		Assert.Equal ("Flip +1", Play.Text ("Stunt"));
		Assert.True (Play.Visible ("NowStar1"));
		Assert.False (Play.Visible ("NowStar2"));
		Assert.Equal ("" + (int)d.g2st, Play.Text ("NeedScoreText"));
		Assert.NotNull (Play.Find ("Tip1"));
	}

	[Fact]
	public void WinPaysStarsAndTimeAfterThePodium ()
	{
		Race ();
		GDELevelDataData d = Data ();
		int money = Play.Money ();
		// One above g3st, because a score equal to a threshold does not earn its star (see
		// StarsNeedMoreThanTheThresholdAndOnlyNewOnesPay).
		Click ("AddScore", (int)d.g3st + 1);
		Click ("OnFinishTrigger");
		// The finish is sent twice; the exact money check below shows that the second one pays
		// nothing more.
		Click ("OnFinishTrigger");
		Play.Wait (3);
		// Three seconds after the finish the level is gone and the driver stands on the first
		// podium place, while the win panel is still hidden.
		Assert.Null (Play.Find ("Level"));
		Assert.Same (Play.Find ("Place1").transform, Play.Find ("Driver").transform.parent);
		Assert.False (Play.Visible ("win"));
		Play.Wait (9);
		// Three stars times the per-star money, plus Rule.time cut to whole seconds times
		// itemmoney: for example, money 100, time 40.7 and itemmoney 5 give 300 + 200 = 500.
		int bonus = 3 * d.money + (int)Rule.time * d.itemmoney;
		Assert.Equal (money + bonus, Play.Money ());
		Assert.Equal (bonus + "", Play.Text ("TotalBonus"));
		Assert.True (Play.Visible ("Star3") && Play.Visible ("winOverButton"));
		Assert.Equal (3, Data ().nowStars);
		Assert.True (Data (2).isunlcok);
		Click ("OnNextLevel");
		Play.Wait (1);
		Assert.Equal ("Garage", Application.loadedLevelName);
		// Next level moves the saved level on to 2 and leaves timeScale at 1 in the Garage.
		Assert.Equal (2, Main.Sington ().GetUserData ().nowlevel);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void TimeOutFails ()
	{
		Race ();
		// Waiting for the level's full time runs the clock out; the fail panel then follows 6.5
		// seconds later, with the game frozen at timeScale 0.
		Play.Wait (Data ().Time);
		Assert.Equal ("TIME OUT!", Play.Text ("Info"));
		Assert.False (Play.Visible ("Fail"));
		Play.Wait (6.5f);
		Assert.True (Play.Visible ("Fail"));
		Assert.Equal (0, Time.timeScale);
	}

	[Fact]
	public void FreeModeCountsUpAndPaysATenthOfTheScore ()
	{
		Free ();
		// In free mode the targets are hidden and the clock counts up, so the later text sorts
		// higher.
		Assert.False (Play.Visible ("Targets"));
		Assert.True (Play.Visible ("StuntShow"));
		string time = Play.Text ("Timer");
		Click ("AddScore", 1234);
		Play.Wait (2);
		Assert.True (string.CompareOrdinal (Play.Text ("Timer"), time) > 0);
		int money = Play.Money ();
		Enter (Play.Find<DeadZone> ("DeadZone"));
		Play.Wait (2.2f);
		Assert.False (Rule.userCar.canControl);
		Assert.True (Play.Visible ("saveme"));
		Assert.Equal ("3", Play.Text ("SaveMeLeft"));
		// Although timeScale is 0, the save-me offer runs out within 4.5 more seconds and the run
		// ends as a crash.
		Assert.Equal (0, Time.timeScale);
		Play.Wait (4.5f);
		Assert.Equal ("Crashed!", Play.Text ("Info"));
		Assert.Equal ("1234", Play.Text ("FreeScore"));
		// Pays a tenth of the score by integer division: 1234 / 10 = 123.
		Assert.Equal (money + 1234 / 10, Play.Money ());
	}

	[Fact]
	public void SaveMeByCashOrByAd ()
	{
		Free ();
		Transform car = Rule.userCar.transform;
		Vector3 point = Play.Find ("CarTriggerPoint").transform.position;
		int money = Play.Money ();
		// The car is moved away first, so that the checks below show the save bringing it back to
		// CarTriggerPoint.
		car.position = new Vector3 (5, 0, 80);
		Enter (Play.Find<DeadZone> ("DeadZone"));
		Assert.True (Play.Visible ("AdSave") && !Play.Visible ("CashSave"));
		RewardWatchAdButton ad = Play.Find<RewardWatchAdButton> ("AdSave");
		// With no ad available, the cash click swaps in the cash button and, made before money is
		// set, charges nothing.
		ad.adStateFlag = false;
		Play.Click ("CashSave", "OnCashSave");
		Assert.True (Play.Visible ("CashSave") && !Play.Visible ("AdSave"));
		Assert.Equal (money, Play.Money ());
		Main.Sington ().GetUserData ().money = 3000;
		Play.Click ("CashSave", "OnCashSave");
		Play.Wait (0.5f);
		// With 3000 set, the cash save leaves 0, puts the car on CarTriggerPoint and gives back
		// control.
		Assert.Equal (0, Play.Money ());
		Assert.True (car.position == point && Rule.userCar.canControl);
		Assert.False (Play.Visible ("saveme"));
		car.position = new Vector3 (5, 0, 80);
		ad.adStateFlag = true;
		Enter (Play.Find<DeadZone> ("DeadZone"));
		// The ad save restores the car the same way and brings timeScale back to 1.
		Play.Click ("AdSave", "OnClick");
		Play.Wait (0.5f);
		Assert.True (car.position == point && Rule.userCar.canControl);
		Assert.False (Play.Visible ("saveme"));
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void PauseCameraAndMenus ()
	{
		Play.Start ();
		Play.Click ("Cover", "OnPlayer");
		Play.Wait (3);
		Click ("ShowPause");
		// Refused during the intro, 3 seconds in.
		Assert.False (Play.Visible ("Pause"));
		Play.Wait (11.5f);
		Click ("ShowPause");
		Assert.True (Play.Visible ("Pause") && Time.timeScale == 0);
		Click ("CameraNextChange");
		Assert.Equal ("Cam2", Camera ());
		// Choosing Cam2 saves 1 under NowCamera.
		Assert.Equal (1, PlayerPrefs.GetInt ("NowCamera"));
		PlayerPrefs.SetInt ("CtrlType", 2);
		Click ("HidePause");
		Play.Wait (0.5f);
		Assert.False (Play.Visible ("Pause"));
		// A control type of 2 set while paused takes effect on resume, with Ctrl3 shown in place
		// of Ctrl1.
		Assert.True (Play.Find ("Ctrl3") != null && Play.Find ("Ctrl1") == null);
		Assert.Equal (1, Time.timeScale);
		Click ("ShowPause");
		Click ("OnReset");
		Play.Wait (1);
		// Reset restarts the intro and sets timeScale back to 1 even though the game was paused.
		Assert.Equal ("StartCamera1", Camera ());
		Assert.Equal (1, Time.timeScale);
		// 14 more seconds let the restarted intro finish before the next pause.
		Play.Wait (14);
		Click ("ShowPause");
		Click ("OnLevelSelect");
		Play.Wait (1);
		Assert.Equal ("Garage", Application.loadedLevelName);
		Play.Click ("Garage", "OnPlay");
		Play.Wait (14.5f);
		Click ("ShowPause");
		Click ("OnMenu");
		Play.Wait (1);
		Assert.Equal ("Cover", Application.loadedLevelName);
		Assert.Equal (1, Time.timeScale);
	}

	[Fact]
	public void ResetPointsAlongATurnedRoad ()
	{
		Race ();
		ResetCarContrl roads = Play.Find<ResetCarContrl> ("Roads");
		ResetPointTrigger[] points = roads.GetComponentsInChildren<ResetPointTrigger> ();
		// One reset trigger is made for each control point of the first road, and no object named
		// Road remains.
		Assert.Equal (roads.roads [0].ControlPointCount, points.Length);
		Assert.Null (Play.Find ("Road"));
		Transform car = Rule.userCar.transform, p = points [1].transform;
		Assert.True (roads.roads [0].ControlPoints [1].transform.forward == p.forward);
		car.position = new Vector3 (9, 0, 9);
		Click ("resetCar");
		// Before any trigger is entered, reset brings the car to the first point.
		Assert.True (car.position == points [0].transform.position);
		// The whole road set is turned 90 degrees about y, so the checks below use the points'
		// turned positions and directions.
		roads.transform.eulerAngles = new Vector3 (0, 90, 0);
		foreach (int way in new[] { 1, -1 }) {
			Vector3 f = car.forward = p.forward * way;
			Enter (p);
			car.position = new Vector3 (9, 0, 9);
			car.forward = Vector3.right;
			Click ("resetCar");
			Assert.True (car.position == p.position);
			// Whether the car entered facing with or against the point, reset puts it on the point
			// facing the way it faced on entry, within 0.1 degrees.
			Assert.InRange (Vector3.Angle (f, car.forward), 0, 0.1f);
		}
	}

	[Fact]
	public void PicturesClockAndEscape ()
	{
		Race ();
		Assert.Matches ("  \\d{3}$", Play.Text ("Clock"));
		var shots = MobileScreenshot.MobileScreenshotManager.Instance ().screenshots;
		int n = shots.Count;
		Play.Click ("TakePictures", "GetScreenshot");
		Play.Click ("TakePictures", "GetScreenshotWithSingleCamera", 1);
		Play.Click ("TakePictures", "GetScreenshotWithCameraList");
		// Skip(n) ignores earlier records; the three calls add four: one with no camera, one for
		// PictureCamera given 1, then Camera and PictureCamera from the list.
		Assert.Equal (new string[] { null, "PictureCamera", "Camera", "PictureCamera" }, shots.Skip (n).Select (s => s.camera == null ? null : s.camera.name));
		Play.Click ("TakePictures", "ClearAllScreenshots");
		Assert.Empty (shots);
		Enter (Play.Find<DeadZone> ("DeadZone"));
		// After a crash both picture buttons are disabled.
		Assert.False (Play.Find<UnityEngine.UI.Button> ("TakePicture").enabled || Play.Find<UnityEngine.UI.Button> ("ViewPictures").enabled);
		Engine.Tap (KeyCode.Escape);
		Play.Wait (0.1f);
		Assert.True (Engine.quit);
	}

	[Fact]
	public void SoundSourcesFollowTheSoundSetting ()
	{
		Play.Start ();
		Play.Click ("Cover", "OnSound", false);
		Play.Click ("Cover", "OnPlayer");
		Play.Wait (1.2f);
		AudioSource crowd = Play.Find<AudioSource> ("Crowd");
		Assert.True (crowd.enabled);
		Play.Wait (1);
		// With sound off, the crowd source is on at 1.2 seconds but off by 2.2 seconds, and the
		// two notifications switch it directly.
		Assert.False (crowd.enabled);
		NotificationCenter.DefaultCenter.PostNotification (null, "OpenAudioSource");
		Assert.True (crowd.enabled);
		NotificationCenter.DefaultCenter.PostNotification (null, "CloseAudioSource");
		Assert.False (crowd.enabled);
	}

	[Fact]
	public void HighlightOffInFreeModeAndSpectrumCycles ()
	{
		Free ();
		// The highlighting renderer is off in free mode.
		Assert.False (Play.Find<HighlightingSystem.HighlightingRenderer> ("Camera").enabled);
		HighlightingSystem.Highlighter h = Play.Find<HighlightingSystem.Highlighter> ("Spectrum");
		float[] lo = { 1, 1, 1 }, hi = { 0, 0, 0 };
		// Samples the Spectrum colour every 0.1 seconds for 8 seconds; lo starts at 1 and hi at 0,
		// so the first sample sets both, and every channel must reach exactly 0 and 1.
		for (int i = 0; i < 80; i++) {
			Play.Wait (0.1f);
			Color c = h.constantColor;
			float[] v = { c.r, c.g, c.b };
			for (int k = 0; k < 3; k++) {
				lo [k] = Mathf.Min (lo [k], v [k]);
				hi [k] = Mathf.Max (hi [k], v [k]);
			}
		}
		Assert.Equal (new float[] { 0, 0, 0 }, lo);
		Assert.Equal (new float[] { 1, 1, 1 }, hi);
	}

	// Rules the jobs rest on.

	[Fact]
	public void StarsNeedMoreThanTheThresholdAndOnlyNewOnesPay ()
	{
		Race ();
		GDELevelDataData d = Data ();
		Click ("AddScore", (int)d.g2st);
		Click ("OnFinishTrigger");
		Play.Wait (12);
		// A score of exactly g2st earns only one star, and the bonus is one star's money.
		Assert.Equal (1, Data ().nowStars);
		Assert.False (Play.Visible ("Star2"));
		Assert.Equal (d.money + "", Play.Text ("StarBonus"));
		Click ("OnReset");
		// 15 seconds cover the restarted intro.
		Play.Wait (15);
		Click ("AddScore", (int)d.g2st + 1);
		Click ("OnFinishTrigger");
		Play.Wait (12);
		Assert.Equal (2, Data ().nowStars);
		// g2st + 1 earns two stars, yet the bonus is still one star's money, because only the
		// newly earned star pays.
		Assert.Equal (d.money + "", Play.Text ("StarBonus"));
	}

	[Fact]
	public void ItemsWinAndTheLastLevelLeadsBackToCover ()
	{
		int last = 1;
		while (Data (last + 1) != null)
			last++;
		Race (last);
		Click ("CheckWIn");
		// CheckWIn with no items collected leaves the race running; setting NowNum to the item
		// target then wins.
		Assert.Equal (CarParkGameRule.GameState.running, Rule.gameState);
		Rule.NowNum = Data (last).item;
		Click ("CheckWIn");
		Play.Wait (2);
		Assert.True (Play.Visible ("win"));
		Click ("OnNextLevel");
		Play.Wait (1);
		Assert.Equal ("Cover", Application.loadedLevelName);
		// On the last level, Next Level goes back to the Cover and the saved level stays on the
		// last one.
		Assert.Equal (last, Main.Sington ().GetUserData ().nowlevel);
		Play.NoException ();
	}

	[Fact]
	public void DeadZoneFailPanelOpensOnce ()
	{
		Race ();
		Enter (Play.Find<DeadZone> ("DeadZone"));
		// In a race the crash text is "Crashed!!!", unlike the "Crashed!" that ends a free run.
		Assert.Equal ("Crashed!!!", Play.Text ("Info"));
		Play.Wait (6.5f);
		Assert.True (Play.Visible ("Fail"));
		UITween.HideTween ("Fail");
		Click ("EneterDeadZone");
		Play.Wait (6.5f);
		// Once the panel has been hidden, a second dead-zone entry does not open it again.
		Assert.False (Play.Visible ("Fail"));
	}
}

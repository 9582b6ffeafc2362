/*
 * Exercises the Cover, Help, Garage and Shop menus through the Play helper. Each test starts a
 * fresh game, sends UI messages by object name, waits simulated time, then asserts on the loaded
 * scene name, visibility, texts, money and PlayerPrefs keys. Go pairs a click with a three-second
 * wait so a scene change completes before Scene is read. Visibility means the object exists and
 * neither it nor any parent has an x scale of zero, so panels hidden by scale count as hidden.
 * Several flows depend on a first-play state shared by Cover and Help and on star totals that
 * unlock free mode; the last group of tests checks those rules directly.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.EventSystems;
using DarkTonic.MasterAudio;
using Xunit;

public class MenuTests
{
	/// <summary>
	/// Name of the currently loaded scene, read fresh on each call.
	/// </summary>
	static string Scene { get { return Application.loadedLevelName; } }

	static void Go (string name, string method)
	{
		Play.Click (name, method);
		// Three seconds is the time these tests allow for a scene change.
		Play.Wait (3);
	}

	static void Stars (int missing)
	{
		// Walks level numbers from 1 until GetNowLevelData returns null. Every level gets 3 stars
		// except level 1, which gets 3 - missing, so Stars(1) leaves the total one star short.
		// Cover is then reloaded so it reads the new totals.
		for (int n = 1; Main.Sington ().GetNowLevelData (n) != null; n++)
			Main.Sington ().GetNowLevelData (n).nowStars = n == 1 ? 3 - missing : 3;
		Play.Load ("Cover");
	}

	// Seconds shown by an mm:ss or hh:mm:ss text.
	static double Left (string name)
	{
		string t = Play.Text (name);
		// A five-character text such as "04:59" gets an hour prefix, becoming "00:04:59", so
		// TimeSpan.Parse reads minutes and seconds and returns 299.
		return TimeSpan.Parse (t.Length == 5 ? "00:" + t : t).TotalSeconds;
	}

	// Seconds since the year 1, as SpecialOfferTime stores its deadlines.
	static string Clock (DateTime time)
	{
		// Ticks count 100-nanosecond steps, so dividing by TicksPerSecond as a double gives
		// seconds with any fraction kept.
		return (time.Ticks / (double)TimeSpan.TicksPerSecond).ToString ();
	}

	[Fact]
	public void CoverMenu ()
	{
		Play.Start ();
		// Two stars on level 1 are set before reloading Cover, so its star texts show 2 against
		// unlockStarsNumber and free mode stays locked.
		Main.Sington ().GetNowLevelData (1).nowStars = 2;
		Play.Load ("Cover");
		UITween.ShowTween ("Setting");
		Play.Wait (0.5f);
		string all = "/" + Main.Sington ().GetUserData ().unlockStarsNumber;
		Assert.True (Play.Visible ("Cover"));
		Assert.Equal ("2", Play.Text ("NowStars"));
		Assert.Equal (all, Play.Text ("StarsToUnlock"));
		Assert.Equal ("2" + all, Play.Text ("FreeModeStars"));
		Assert.True (Play.Visible ("FreeModeLocked") && !Play.Visible ("FreeModeOpen"));
		Assert.Equal (Play.Find<Cover> ("Cover").freeModePrice, Play.Text ("Price"));
		Play.Click ("Cover", "OnCloseSetting");
		// Sound and music are turned off in Cover. After a trip to ingame and back, the toggles
		// are still off, so the choice outlives the scene change.
		Play.Click ("Cover", "OnSound", false);
		Play.Click ("Cover", "OnMusic", false);
		Play.Wait (0.5f);
		Assert.False (Play.Visible ("Setting"));
		// The first OnPlayer goes straight to ingame; the later one at the end goes to Garage.
		Go ("Cover", "OnPlayer");
		Assert.Equal ("ingame", Scene);
		Go ("CarParkGameRule", "OnMenu");
		Assert.False (Play.Find<Toggle> ("Sound").isOn || Play.Find<Toggle> ("Music").isOn);
		Play.Click ("Cover", "OnSound", true);
		// Turning sound back on sets the persistent mixer volume to 1.
		Assert.Equal (1, PersistentAudioSettings.MixerVolume);
		Go ("Cover", "OnPlayer");
		Assert.Equal ("Garage", Scene);
	}

	[Fact]
	public void FreeModeUnlocksWithAllStars ()
	{
		Play.Start ();
		// With every star earned, free mode is open. Entering it loads Garage, switches to free
		// mode and saves 1 under HaveEnteredFreeMode.
		Stars (0);
		Assert.True (Play.Visible ("FreeModeOpen"));
		Go ("Cover", "OnFreeMode");
		Assert.Equal ("Garage", Scene);
		Assert.True (ModeInfo.GetSington ().IsInFreeMode ());
		Assert.Equal (1, PlayerPrefs.GetInt (ModeInfo.GetSington ().HaveEnteredFreeMode));
	}

	[Fact]
	public void HelpPlaysGarageAfterCoverFirstPlay ()
	{
		Play.Start ();
		Go ("Cover", "OnPlayer");
		Assert.Equal ("ingame", Scene);
		Go ("CarParkGameRule", "OnMenu");
		// Cover's first play is already used here. Help's back button returns to Cover, and Help's
		// play button opens Garage.
		Go ("Cover", "OnHelp");
		Assert.True (Play.Visible ("Help"));
		Go ("Help", "OnBack");
		Assert.Equal ("Cover", Scene);
		Go ("Cover", "OnHelp");
		Go ("Help", "OnPlay");
		Assert.Equal ("Garage", Scene);
	}

	[Fact]
	public void ControlChoice ()
	{
		Play.Start ();
		Go ("Cover", "OnSetting");
		Assert.True (Play.Visible ("Tick1"));
		// Choice 3 is remembered: reopening Setting shows Tick3 and not Tick1, and the first
		// play's game scene builds Ctrl3 instead of Ctrl1.
		Play.Click ("CtrlChoose", "Choose3");
		Go ("Back", "OnBack");
		Go ("Cover", "OnSetting");
		Assert.True (Play.Visible ("Tick3"));
		Assert.False (Play.Visible ("Tick1"));
		Go ("Back", "OnBack");
		Go ("Cover", "OnPlayer");
		Assert.NotNull (Play.Find ("Ctrl3"));
		Assert.Null (Play.Find ("Ctrl1"));
	}

	[Fact]
	public void GarageCarList ()
	{
		Play.Start ("Garage");
		Garage garage = Play.Find<Garage> ("Garage");
		Transform shake = Play.Find ("UnlockAnimate").transform;
		// Each car button's lock object is active exactly when the matching car is not unlocked.
		for (int i = 0; i < garage.cars.Count; i++)
			Assert.Equal (!garage.cars [i].isunlcok, Play.Find<CarPreviewButton> ("CarButton" + i).lockObj.activeSelf);
		// The same pointer is reused, so every OnDrag moves by -150. Ten of them, then release,
		// leave car 1 selected.
		PointerEventData pointer = new PointerEventData { dragging = true, delta = new Vector2 (-150, 0) };
		CarButtonDrag drag = Play.Find<CarButtonDrag> ("CarButtonDrag");
		drag.OnPointerDown (pointer);
		for (int i = 0; i < 10; i++)
			drag.OnDrag (pointer);
		drag.OnEndDrag (pointer);
		Assert.Equal (1, garage.nowCar);
		Play.Wait (0.5f);
		// Playing a car that cannot be used scales UnlockAnimate above 1 and stays in Garage.
		Play.Click ("Garage", "OnPlay");
		Assert.True (shake.localScale.x > 1);
		Assert.Equal ("Garage", Scene);
		// Clicking button 0 selects car 0 and shows only that button's chosen image.
		Play.Click ("CarButton0", "OnClick");
		Assert.True (Chosen (0) && !Chosen (1) && garage.nowCar == 0);
		Play.Wait (0.5f);
		// A short flick left goes one page on, and the garage selects that page's car.
		pointer.delta = new Vector2 (-60, 0);
		drag.OnPointerDown (pointer);
		drag.OnDrag (pointer);
		drag.OnEndDrag (pointer);
		Assert.Equal (1, garage.nowCar);
		Play.Click ("CarButton1", "OnClick");
		Assert.True (shake.localScale.x > 1);
		// Once car 1 is unlocked, OnPlay loads ingame and stores car 1's Key as the user's current
		// car.
		garage.cars [1].isunlcok = true;
		Go ("Garage", "OnPlay");
		Assert.Equal ("ingame", Scene);
		Assert.Equal (garage.cars [1].Key, Main.Sington ().GetUserData ().nowcar);
	}

	static bool Chosen (int car)
	{
		return Play.Find<CarPreviewButton> ("CarButton" + car).choosedImage.gameObject.activeSelf;
	}

	static bool On (string name)
	{
		return Play.Find (name) != null;
	}

	[Fact]
	public void GarageHints ()
	{
		Play.Start ("Garage");
		Main.Sington ().GetUserData ().money = 0;
		Play.Wait (0.3f);
		// With no money no hint shows; with plenty, all four do. The 0.3 s waits let the hints
		// update.
		Assert.False (On ("PaintHint") || On ("TyreHint") || On ("UpgradeHint") || On ("BuyCarHint"));
		Main.Sington ().GetUserData ().money = 99999;
		Play.Wait (0.3f);
		Assert.True (On ("PaintHint") && On ("TyreHint") && On ("UpgradeHint") && On ("BuyCarHint"));
		// Level 5 on the current car removes the upgrade hint.
		Play.Find<Garage> ("Garage").GetNowCar ().nowLevel = 5;
		Play.Wait (0.3f);
		Assert.False (On ("UpgradeHint"));
		// After car 1 is selected, the paint and tyre hints are gone and only the buy-car hint
		// remains.
		Play.Click ("CarButton1", "OnClick");
		Play.Wait (0.3f);
		Assert.False (On ("PaintHint") || On ("TyreHint"));
		Assert.True (On ("BuyCarHint"));
	}

	[Fact]
	public void CoinsFollowMoney ()
	{
		Play.Start ("Garage");
		Main.Sington ().GetUserData ().money = 1234;
		Play.Wait (0.5f);
		// The coin text follows the money value after half a second and shows the same amount in
		// the Shop scene.
		Assert.Equal ("1234", Play.Text ("CoinText"));
		Go ("Coins", "OnShop");
		Assert.Equal ("Shop", Scene);
		Assert.Equal ("1234", Play.Text ("CoinText"));
	}

	[Fact]
	public void DifficultyLabel ()
	{
		Play.Start ("Garage");
		SelectType1 select = Play.Find<SelectType1> ("SelectType1");
		Text text = Play.Find<Text> ("Difficulty");
		string[] names = { "easy", "hard", "nightmare", "hell" };
		Color[] colors = { Color.white, Color.green, Color.yellow, Color.red };
		// Rounds 1 to 3 move one page with a short flick left. Round 4 drags far right and returns
		// to page 0, so names[i % 4] maps i = 4 back to "easy" and white.
		for (int i = 1; i <= 4; i++) {
			// A short flick left goes one page on; a long drag right goes back to the first page.
			PointerEventData pointer = new PointerEventData { dragging = true, delta = new Vector2 (i < 4 ? -60 : 600, 0) };
			select.OnPointerDown (pointer);
			for (int j = 0; j < (i < 4 ? 1 : 10); j++)
				select.OnDrag (pointer);
			select.OnEndDrag (pointer);
			Play.Wait (0.32f);
			Assert.Equal (names [i % 4], text.text);
			Assert.Equal (colors [i % 4], text.color);
			// At 0.32 s the label is still in its pop animation, so its scale differs from one.
			// The later 0.5 s wait lets it settle before the next round.
			Assert.True (text.transform.localScale != Vector3.one);
			Play.Wait (0.5f);
		}
		// Paged vertically, a slight drag up on page 1 stays there.
		select.moveX = false;
		select.moveY = true;
		select.nowPage = 1;
		// Three seconds lets the select settle on page 1 before the small drag.
		Play.Wait (3);
		PointerEventData up = new PointerEventData { dragging = true, delta = new Vector2 (0, 5) };
		select.OnPointerDown (up);
		select.OnDrag (up);
		select.OnEndDrag (up);
		Play.Wait (0.5f);
		Assert.Equal (1, select.nowPage);
		// A label that starts on page 1 pops back to its own scale.
		Text late = new GameObject ("Late", typeof (Text)).GetComponent<Text> ();
		late.gameObject.AddComponent<LevelEasyHard> ().text = late;
		Play.Wait (1);
		Assert.Equal ("hard", late.text);
		Assert.Equal (Vector3.one, late.transform.localScale);
	}

	[Fact]
	public void SpecialOfferCycle ()
	{
		Play.Start ();
		SpecialOfferTime offer = Play.Find<SpecialOfferTime> ("SpecialOffer");
		Assert.False (Play.Visible ("SpecialOffer"));
		// On a fresh start the offer is hidden and its countdown reads about waitTime, within a
		// few seconds either way.
		Assert.InRange (Left ("OfferCountdown"), offer.waitTime - 3, offer.waitTime + 2);
		// A countdown that ended last New Year's Eve is over now.
		PlayerPrefs.SetString ("lastRemainTime", Clock (new DateTime (DateTime.Now.Year - 1, 12, 31, 23, 30, 0)));
		Play.Load ("Cover");
		// Once shown, the panel counts down about showTime.
		Play.Click ("SpecialOffer", "OnShow");
		Play.Wait (0.3f);
		Assert.True (Play.Visible ("SpecialPanel"));
		Assert.InRange (Left ("OfferTimeLeft"), offer.showTime - 3, offer.showTime + 2);
		Play.Click ("SpecialOffer", "OnClose");
		Play.Wait (0.3f);
		Assert.False (Play.Visible ("SpecialPanel"));
		// With futureTime_30min set to the current time, the offer hides within 0.1 s and the
		// countdown reads about showTime + waitTime.
		PlayerPrefs.SetString ("futureTime_30min", Clock (DateTime.Now));
		Play.Wait (0.1f);
		Assert.False (Play.Visible ("SpecialOffer"));
		Assert.InRange (Left ("OfferCountdown"), offer.showTime + offer.waitTime - 3, offer.showTime + offer.waitTime + 2);
	}

	[Fact]
	public void DailyBonusAdClaimPaysAdCoins ()
	{
		Play.Start ();
		DailyBonusControl daily = Play.Find<DailyBonusControl> ("DailyBonus");
		CoinItem day = (CoinItem)daily.dayList [0];
		int money = Play.Money ();
		Assert.Equal ("Today", day.dayText.text);
		// The ad reward is not paid at once. After 0.6 s the day's adCoin is added and its
		// received mark shows.
		Play.Click ("DailyBonus", "OnWatchAd");
		Assert.Equal (money, Play.Money ());
		Play.Wait (0.6f);
		Assert.Equal (money + day.adCoin, Play.Money ());
		Assert.True (day.hasGotRewardShow.activeSelf);
		// Moving LastGetDay back by one day means that, after a reload, day 0 shows as claimed and
		// day 1 is labelled Today.
		PlayerPrefs.SetString (daily.LastGetDay, DateTime.Now.AddDays (-1).ToString ("yyyy-MM-dd"));
		Play.Load ("Cover");
		daily = Play.Find<DailyBonusControl> ("DailyBonus");
		Assert.True (((CoinItem)daily.dayList [0]).hasGotRewardShow.activeSelf);
		Assert.Equal ("Today", ((CoinItem)daily.dayList [1]).dayText.text);
	}

	[Fact]
	public void ExitDialogAndLinks ()
	{
		Play.Start ();
		Play.Find<FaceBookButton> ("FaceBookButton").OnPointerUp (null);
		Assert.Contains ("OpenURL https://www.facebook.com/example.studio", Play.log);
		// Each choice in the exit dialog removes it, so Cover is reloaded to bring it back. Only
		// Yes sets Engine.quit.
		Play.Click ("ExitGame", "ShowMoreGame");
		Assert.Contains ("MoreGamesManager: show more games", Play.log);
		Assert.Null (Play.Find ("ExitGame"));
		Play.Load ("Cover");
		Play.Click ("ExitGame", "No");
		Assert.Null (Play.Find ("ExitGame"));
		Play.Load ("Cover");
		Assert.False (Engine.quit);
		Play.Click ("ExitGame", "Yes");
		Assert.True (Engine.quit);
	}

	[Fact]
	public void ScreenSize ()
	{
		Screen.currentResolution = new Resolution { width = 2340, height = 1080 };
		Play.Start ();
		// A 2340x1080 display gives a 1665x768 full-screen window.
		Assert.Equal (new[] { 1665, 768 }, new[] { Screen.width, Screen.height });
		Assert.True (Screen.fullScreen);
		Play.Find<SetScreen> ("SetScreen").setType = SetScreen.SetScreenType.SetDesignResolutionScale;
		// Under SetDesignResolutionScale, a 2000x600 screen becomes 1000x600 after Set.
		Screen.SetResolution (2000, 600, true);
		Play.Click ("SetScreen", "Set");
		Assert.Equal (new[] { 1000, 600 }, new[] { Screen.width, Screen.height });
		// Puts back 1280x768 windowed so the next test starts from that size. Tests run one at a
		// time, so no other test sees the changed screen.
		Screen.currentResolution = new Resolution { width = 1280, height = 768 };
		Screen.SetResolution (1280, 768, false);
	}

	[Fact]
	public void ThreeStateButton ()
	{
		Play.Start ();
		Image dot = Play.Find<ThreeStateButton> ("ThreeStateButton").redPoint;
		// Choosing shows the selected image and disables the red dot image. SetLight then makes
		// RedPoint visible or hidden.
		Play.Click ("ThreeStateButton", "SetChoosed", true);
		Assert.True (Play.Visible ("SelectedImage"));
		Assert.False (dot.enabled);
		Play.Click ("ThreeStateButton", "SetResPoint", false);
		Assert.False (Play.Visible ("RedPoint"));
		Play.Click ("ThreeStateButton", "SetLight", true);
		Assert.True (Play.Visible ("RedPoint"));
		Play.Click ("ThreeStateButton", "SetLight", false);
		Assert.False (Play.Visible ("RedPoint"));
	}

	// Rules the jobs rest on.

	[Fact]
	public void FirstPlayIsSharedByHelpAndCover ()
	{
		Play.Start ();
		// A first play started from Help also uses up Cover's first play, so OnPlayer then opens
		// Garage outside free mode.
		Go ("Cover", "OnHelp");
		Go ("Help", "OnPlay");
		Assert.Equal ("ingame", Scene);
		Go ("CarParkGameRule", "OnMenu");
		Go ("Cover", "OnPlayer");
		Assert.Equal ("Garage", Scene);
		Assert.False (ModeInfo.GetSington ().IsInFreeMode ());
	}

	[Fact]
	public void OneStarShortKeepsFreeModeLocked ()
	{
		Play.Start ();
		// One star short, OnFreeMode stays in Cover and opens the locked free-mode panel, which
		// HideFreePanel closes.
		Stars (1);
		Play.Click ("Cover", "OnFreeMode");
		Play.Wait (2);
		Assert.Equal ("Cover", Scene);
		Assert.True (Play.Visible ("FreeModePanel") && Play.Visible ("FreeModeLocked"));
		Play.Click ("Cover", "HideFreePanel");
		Play.Wait (0.5f);
		Assert.False (Play.Visible ("FreeModePanel"));
	}

	[Fact]
	public void PurchasesPayOnlyWhenPaid ()
	{
		Play.Start ();
		int money = Play.Money ();
		// Purchases fail until testBuySucceeds is set, so neither buy changes money or unlocks
		// free mode.
		Play.Click ("Cover", "OnRealMoneyBuy");
		Play.Click ("SpecialOfferButton", "ClickBuy");
		Assert.False (ModeInfo.GetSington ().UnlockFreeMode ());
		Assert.Equal (money, Play.Money ());
		// Play.Start resets this flag to false, so it is set here to let the following buys
		// succeed.
		ZallalinSDK.Instance ().testBuySucceeds = true;
		Play.Click ("Cover", "OnFreeMode");
		Play.Click ("Cover", "OnRealMoneyBuy");
		Play.Wait (0.5f);
		Assert.True (Play.Visible ("FreeModeOpen") && ModeInfo.GetSington ().UnlockFreeMode ());
		Assert.False (Play.Visible ("FreeModePanel"));
		// The free-mode purchase sets the interstitial flag to 1. The flag is deleted so the
		// special offer's own two flags can be counted.
		Assert.Equal (1, PlayerPrefs.GetInt ("CloseAdMobeInterstitialAllTheTime"));
		PlayerPrefs.DeleteKey ("CloseAdMobeInterstitialAllTheTime");
		Play.Click ("SpecialOffer", "OnShow");
		Play.Click ("SpecialOfferButton", "ClickBuy");
		Play.Wait (0.5f);
		// The special offer pays AddCoin, hides its panel by scaling it to zero and sets both ad
		// flags, giving a sum of 2.
		Assert.Equal (money + Play.Find<SpecialOfferButton> ("SpecialOfferButton").AddCoin, Play.Money ());
		Assert.Equal (0, Play.Find ("SpecialPanel").transform.localScale.x);
		Assert.Equal (2, PlayerPrefs.GetInt ("CloseAdMobeInterstitialAllTheTime") + PlayerPrefs.GetInt ("CloseAdMobeBannerAllTheTime"));
	}

	[Fact]
	public void DailyBonusPaysOnceADay ()
	{
		Play.Start ();
		// The expected total is one nomalCoin. The second claim, the ad watch and the claim after
		// the reload must add nothing.
		int money = Play.Money () + Play.Find<DailyBonusControl> ("DailyBonus").dayList [0].nomalCoin;
		Play.Click ("DailyBonus", "OnGetReward");
		Play.Wait (1);
		Play.Click ("DailyBonus", "OnGetReward");
		Play.Click ("DailyBonus", "OnWatchAd");
		Play.Load ("Cover");
		CoinItem day = (CoinItem)Play.Find<DailyBonusControl> ("DailyBonus").dayList [0];
		Assert.True (day.hasGotRewardShow.activeSelf && day.dayText.text == "Today");
		Play.Click ("DailyBonus", "OnGetReward");
		Play.Wait (1);
		Assert.Equal (money, Play.Money ());
	}

	[Fact]
	public void DayRowScrollsOnlyWhenTooMany ()
	{
		Play.Start ();
		// DayNumber 4 makes dayList[4] today. After 1.5 s the row has scrolled so that today sits
		// offset_XX from the left padding.
		PlayerPrefs.SetInt (Play.Find<DailyBonusControl> ("DailyBonus").DayNumber, 4);
		Play.Load ("Cover");
		Play.Wait (1.5f);
		DayLayoutMove move = Play.Find<DayLayoutMove> ("DailyBonus");
		RectTransform today = (RectTransform)move.dailyBonusControl.dayList [4].transform;
		Assert.Equal (move.offset_XX, move.LayoutRoot.anchoredPosition.x + today.anchoredPosition.x - move.horizontalLayoutGroup.padding.left);
		Play.Load ("Cover");
		// Setting showNumber to 7 leaves no days to scroll through, so the scroll rect is
		// disabled.
		Play.Find<DayLayoutMove> ("DailyBonus").showNumber = 7;
		Play.Wait (0.5f);
		Assert.False (Play.Find<ScrollRect> ("DailyBonus").enabled);
	}
}

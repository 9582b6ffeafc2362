/*
 * Drives the cover menu. On start it sets the sound and music toggles from the stored volumes,
 * fills in the star counters and picks which free-mode button image to show. Button handlers move
 * to other scenes and write volume and mode flags. They can also start a real-money purchase, and
 * BuySucceeded then stores the unlock flag and refreshes the button.
 */
using UnityEngine;
using UnityEngine.UI;

public class Cover : ZallalinComponent {

	public Toggle music, sound;

	private bool isSettingOpen = false;

	public string freeModePrice = "$3.99";
	public string freeModeKey = "FreeModeKey_6";

	public Text destStar2;
	public Text nowStar2;
	public Text freeModeFriceText;

	public GameObject nomalFreemodeImage;
	public GameObject noNormalFreemodeImage;

	public Text noNormalText;

	/// <summary>
	/// Runs in Awake so the mode state is set before any Start reads star numbers from it.
	/// </summary>
	void Awake () {
		ModeInfo.GetSington().GameStartSet ();
	}

	// Use this for initialization
	void Start () {
		UITween.ShowTween ("Cover");
		
		// Only a stored volume of exactly zero turns a toggle off; any other value leaves it as
		// set in the scene.
		if (PersistentAudioSettings.MixerVolume == 0) {
			sound.isOn = false;
		}
		
		if (PersistentAudioSettings.MusicVolume == 0) {
			music.isOn = false;
		}

		// Main.Sington() is called before the methods below read user data through it.
		Main.Sington ();
		setFreeModeBtn ();
		FreshStarNumber ();
	}
	
	public void OnSound(bool ison) {
		if(ison)
			PersistentAudioSettings.MixerVolume = 1;
		else{
			PersistentAudioSettings.MixerVolume = 0;
		}
	}
	
	public void OnMusic(bool ison) {
		if(ison)
			PersistentAudioSettings.MusicVolume = 1;
		else{
			PersistentAudioSettings.MusicVolume = 0;
		}
	}
	
	public void OnSetting() {
		ChangeScene.StartChange ("Pokedex", 2);
	}

	public void OnCloseSetting(){
		UITween.HideTween ("Setting");;
	}

	public void OnHelp() {
		ChangeScene.StartChange ("Help", 2);
	}
	
	public void OnPlayer() {
		// On first launch the flag is absent or 0, so it is set and play goes straight to the
		// in-game scene. Later launches clear the free-mode flag so the garage opens in normal
		// mode.
		if (PlayerPrefs.GetInt ("FristTime", 0) == 0) {
			PlayerPrefs.SetInt("FristTime", 1);
			Loading.LoadScene("ingame","Loading");
		} else {
			PlayerPrefs.SetInt(ModeInfo.GetSington().IsFreeMode, 0);
			Loading.LoadScene ("Garage", "Loading");
		}
	}

	public void OnFreeMode() {
		// Free mode is entered only once unlocked, with both free-mode flags set to 1; otherwise
		// the purchase panel is shown.
		if (ModeInfo.GetSington ().UnlockFreeMode ()) {
			Loading.LoadScene("Garage","Loading");
			PlayerPrefs.SetInt (ModeInfo.GetSington ().IsFreeMode, 1);
			PlayerPrefs.SetInt(ModeInfo.GetSington ().HaveEnteredFreeMode, 1);
		}else{
			UITween.ShowTween ("FreeModePanel");
		}
	}

	public void setFreeModeBtn(){
		noNormalText.text = ModeInfo.GetSington().NowStarNumber().ToString() + "/" + Main.Sington().GetUserData().unlockStarsNumber;
		// Counts as unlocked at 36 or more stars, or when the purchase flag is 1. For example, 20
		// stars and no purchase shows the locked image with text "20/" followed by
		// unlockStarsNumber.
		if (ModeInfo.GetSington ().NowStarNumber () >= 36 || PlayerPrefs.GetInt(ModeInfo.GetSington().FreeModeIsUnLock) == 1) {
			nomalFreemodeImage.SetActive(true);
			noNormalFreemodeImage.SetActive(false);
		} else {
			nomalFreemodeImage.SetActive(false);
			noNormalFreemodeImage.SetActive(true);
		}
	}

	public void HideFreePanel(){
		UITween.HideTween ("FreeModePanel");
	}

	public void FreshStarNumber() {
		destStar2.text = "/"+Main.Sington().GetUserData().unlockStarsNumber.ToString ();
		nowStar2.text = ModeInfo.GetSington().NowStarNumber().ToString();
		freeModeFriceText.text = freeModePrice;
	}

	public void OnRealMoneyBuy() {
		// This component is handed to BillItem; BuySucceeded is its override for a completed
		// purchase.
		ZallalinSDK.Instance().BillItem (this, freeModeKey);
	}
	
	public override void BuySucceeded() {
		PlayerPrefs.SetInt (ModeInfo.GetSington ().FreeModeIsUnLock,1);

		HideFreePanel ();
		setFreeModeBtn ();
		ZallalinSDK.Instance ().CloseAdMobeInterstitialAllTheTime ();
    }	

	public void OnTestBuy() {
		// Sets the same unlock flag as BuySucceeded, but leaves the button images as they were.
		PlayerPrefs.SetInt (ModeInfo.GetSington ().FreeModeIsUnLock,1);
		HideFreePanel ();
	}

}

/*
 * Shows one car's preview with its lock overlay and selection highlight; a click selects the car
 * in the garage, refreshes the page and shakes the unlock prompt if the car is locked.
 */
using UnityEngine;
using GameDataEditor;
using UnityEngine.UI;

public class CarPreviewButton : MonoBehaviour
{

	public Image carView;
	public GameObject lockObj;
	public Image choosedImage;
	public GDECarData data;
	public Button clickButton;
	public Garage garage;
	public int number;

	void Start()
	{
		NotificationCenter.DefaultCenter.AddObserver(this, "SetUnChoosed");
		LoadIcon();
		NotificationCenter.DefaultCenter.AddObserver(this, "FreshButtonState");

	}

	public void LoadData(GDECarData _data)
	{
		data = _data;
		// The lock overlay is shown when isunlcok is false.
		SetLock(!data.isunlcok);
	}

	public void OnClick()
	{
		SetChoosed();
		MasterAudio.PlaySound("Menu_Click01");
		if (data.isunlcok == true)
		{
			garage.nowCar = number;
			garage.FreashPage();
		}
		else
		{
			garage.nowCar = number;
			garage.FreashPage();
			FindObjectOfType<UnlockAnimate>().shake();
		}
		NotificationCenter.DefaultCenter.PostNotification(this, "SetUnChoosed");
		// Reselected after the broadcast, since this button also registered for SetUnChoosed in
		// Start.
		SetChoosed();
	}


	[ContextMenu("SetChoosed")]
	public void SetChoosed()
	{
		choosedImage.gameObject.SetActive(true);
	}

	public void SetUnChoosed()
	{
		choosedImage.gameObject.SetActive(false);
	}


	void SetLock(bool setLock)
	{
		lockObj.SetActive(setLock);
	}



	public void LoadIcon()
	{

	}
}

/*
 * Builds one preview button per car record, sizes the drag pager to the car count and refreshes
 * button lock states on a FreshButtonState notification; DragEnd selects the car at the page index
 * the pager sends.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;
using eeGames.Widget;

public class CarListView : Widget
{
	public List<GDECarData> cars = new List<GDECarData>();

	public LevelListMaker carButtonsMaker;
	public CarButtonDrag carButtonDrag;
	public List<GameObject> ButtonList;

	Garage garage;


	protected override void Awake()
	{
		CreatCarView();
		garage = FindObjectOfType<Garage>();

		carButtonDrag.maxPage = cars.Count;
		NotificationCenter.DefaultCenter.AddObserver(this, "FreshButtonState");
	}

	void OnDestroy()
	{
		DestroyWidget();
	}



	public void CreatCarView()
	{
		ButtonList = carButtonsMaker.MakeList(cars.Count);
		for (int i = 0; i< ButtonList.Count; i++)
		{
			// Button i is paired with cars[i], so MakeList must return no more buttons than there
			// are cars.
			ButtonList[i].GetComponent<CarPreviewButton>().number = i;
			ButtonList[i].GetComponent<CarPreviewButton>().LoadData(cars[i]);
		}
	}

	public void FreshButtonState()
	{
		for (int i = 0; i < ButtonList.Count; i++)
		{
			ButtonList[i].GetComponent<CarPreviewButton>().LoadData(cars[i]);
		}
	}

	public void DragEnd(int number)
	{
		MasterAudio.PlaySound("Menu_Click01");
		if (cars[number].isunlcok == true)
		{
			garage.nowCar = number;
		}
		else
		{
			// Locked cars are still selected; they also trigger the unlock shake.
			garage.nowCar = number;
			FindObjectOfType<UnlockAnimate>().shake();
		}
	}


}

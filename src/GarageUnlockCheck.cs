/*
 * Every freshInterval seconds it reads the garage's current car and the user's money, and switches
 * four hint objects on or off. The paint, tyre and upgrade hints come on only when the current car
 * is unlocked and something on it can be paid for. The buy-car hint comes on when any locked car
 * in the garage can be paid for. Update counts freshLeftTime down and calls FreshState, and
 * FreshState resets that timer, so the check repeats on its own.
 */
using UnityEngine;
using System.Collections.Generic;
using GameDataEditor;

/// <summary>
/// 检测车队是否解锁
/// </summary>
public class GarageUnlockCheck : MonoBehaviour
{

    /// <summary>
    /// 检测目标
    /// </summary>
    public Garage targetGarage;

    /// <summary>
    /// 涂装解锁提示
    /// </summary>
    public GameObject paintUnlockAvailable;

    /// <summary>
    /// 橡胶轮胎解锁提示
    /// </summary>
    public GameObject tyreUnlockAvailable;

    /// <summary>
    /// 车辆升级提示
    /// </summary>
    public GameObject upgradeAvailable;

    /// <summary>
    /// 购买新车提示
    /// </summary>
    public GameObject buyCarAvailable;


    /// <summary>
    /// Countdown to the next FreshState call. It starts at 0, so the first Update already
    /// refreshes. Update skips the countdown whenever this is negative.
    /// </summary>
    public float freshLeftTime = 0;
    /// <summary>
    /// 刷新间隔
    /// </summary>
    public float freshInterval = 0.2f;


    /// <summary>
    /// Snapshots taken by FreshState; preCoinCount stays -1 until the first refresh.
    /// </summary>
    public GDEUserDataData userData;
    public GDECarData preCarData;
    public int preCoinCount = -1;


    public void FreshState()
    {
        // Resetting the timer here is what makes Update call this method again after another
        // interval.
        freshLeftTime = freshInterval;

        userData = Main.Sington().GetUserData();
        preCarData = targetGarage.GetNowCar();
        preCoinCount = userData.money;

        // An affordable item alone is not enough; the current car must be unlocked too, so a
        // locked car shows no paint, tyre or upgrade hint.
        paintUnlockAvailable.SetActive(CheckItemUnlock(preCarData.paint_list, preCoinCount) && preCarData.isunlcok);

        tyreUnlockAvailable.SetActive(CheckItemUnlock(preCarData.wheel_list, preCoinCount) && preCarData.isunlcok);

        upgradeAvailable.SetActive(CheckUpgrade(preCarData, preCoinCount) && preCarData.isunlcok);

        // Unlike the other three hints, this one does not depend on the current car's own unlock
        // state.
        buyCarAvailable.SetActive(CheckBuyCar(targetGarage.cars, preCoinCount));
    }

    /// <summary>
    /// 检测：升级
    /// </summary>
    /// <param name="targetCar"></param>
    /// <param name="coinCount"></param>
    /// <returns></returns>
    public bool CheckUpgrade(GDECarData targetCar, int coinCount)
    {
        bool result = false;
        // Level 5 is treated as the top level. Money equal to the price counts: nowLevel 3,
        // upDateMoney 500, coinCount 500 gives true.
        if (targetCar.nowLevel != 5 && coinCount >= targetCar.upDateMoney)
        {
            result = true;
        }
        return result;
    }

    /// <summary>
    /// 检测：购买新车
    /// </summary>
    /// <param name="carList"></param>
    /// <param name="coinCount"></param>
    /// <returns></returns>
    public bool CheckBuyCar(List<GDECarData> carList, int coinCount)
    {
        bool result = false;
        // The loop has no early exit. It yields true if any car is locked and its price is at most
        // coinCount; an empty list yields false.
        for (int i = 0; i < carList.Count; i++)
        {
            if (!carList[i].isunlcok && (coinCount >= carList[i].money))
            {
                result = true;
            }
        }
        return result;
    }

    /// <summary>
    /// 检测：解锁物品
    /// </summary>
    /// <param name="itemList"></param>
    /// <param name="coinCount"></param>
    /// <returns></returns>
    private bool CheckItemUnlock(List<GDEItemData> itemList, int coinCount)
    {
        bool result = false;
        // Same rule as CheckBuyCar, applied to paint or wheel items: any locked item with money at
        // or below coinCount makes this true.
        for (int i = 0; i < itemList.Count; i++)
        {
            if (!itemList[i].isunlcok && (coinCount >= itemList[i].money))
            {
                result = true;
            }
        }
        return result;
    }




    // Use this for initialization
    void Start()
    {

    }

    void Update()
    {
        if (freshLeftTime >= 0)
        {
            freshLeftTime -= Time.deltaTime;
            if (freshLeftTime <= 0)
            {
                FreshState();
            }
        }
    }
}

/*
 * Spends priceNumber money to continue: if the player can afford it, it plays a sound, deducts the
 * money, resets the car and hides the save panel.
 */
using DarkTonic.MasterAudio;
using UnityEngine;

public class CashSaveButton : MonoBehaviour
{
    public int priceNumber = 3000;
    public void OnCashSave()
    {
        if (Main.Sington().GetUserData().money >= priceNumber)
        {
            MasterAudio.PlaySound("Buy");
            Main.Sington().GetUserData().money -= priceNumber;
            CarParkGameRule.single.resetCar();
            SaveMePanel._instace.SaveHide();
        }
    }
}

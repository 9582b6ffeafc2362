/*
 * Holds references to goods, a SellGoodMission and a GoodTriger, plus a money amount, with no
 * logic.
 */
using UnityEngine;

public class SellGoodsUICtrl : MonoBehaviour {

	public GameObject goods;

	public SellGoodMission mission;

	public int money;

	public GoodTriger goodTriger;
}

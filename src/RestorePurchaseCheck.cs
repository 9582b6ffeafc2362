using UnityEngine;
using System.Collections.Generic;
using DG.Tweening;
using GameDataEditor;

/// <summary>
/// 用于检测IosCheckBought
/// </summary>
public class RestorePurchaseCheck : MonoBehaviour {


    private List<GDECarData> carDatas;

	// Use this for initialization
	void Start ()
	{
	}

    /// <summary>
    /// Can be run by hand from the inspector context menu.
    /// </summary>
    [ContextMenu("RestorePurchase")]
    public void RestorePurchase()
    {
    }
}

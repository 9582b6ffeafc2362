using UnityEngine;

/// <summary>
/// A delivery spot asking for goods; part of the goods selling that nothing starts.
/// </summary>
public class SellGoodMission : MonoBehaviour {

	public string goodName;

	public bool noGetGood;

	public void SetNoGetGood () {
		noGetGood = true;
	}
}

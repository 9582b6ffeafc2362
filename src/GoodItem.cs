/*
 * A component that only stores a whole-number money amount.
 */
using UnityEngine;

public class GoodItem : MonoBehaviour {

	public int money;
}

using UnityEngine;

/// <summary>
/// The goods the car carries, one child object each.
/// </summary>
public class GoodTriger : MonoBehaviour {

	public GameObject FingNeedGoods (string name) {
		Transform goods = transform.FindChild (name);
		return goods != null ? goods.gameObject : null;
	}
}

using UnityEngine;
using DG.Tweening;

public class GetRewardAnim : MonoBehaviour {

	public float animTime = 0.5f;

	/// <summary>
	/// Pops from nothing to full size over animTime, in unscaled time.
	/// </summary>
	public void PlayAnim () {
		transform.localScale = Vector3.zero;
		transform.DOScale (Vector3.one, animTime).SetEase (Ease.OutElastic).SetUpdate (true);
	}
}

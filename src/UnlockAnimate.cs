using UnityEngine;
using DG.Tweening;

/// <summary>
/// Shakes the unlock hint when a locked car is chosen.
/// </summary>
public class UnlockAnimate : MonoBehaviour {

	private Vector3 baseScale;

	private Tween tween;

	void Awake () {
		baseScale = transform.localScale;
	}

	public void shake () {
		if (tween != null) {
			tween.Kill ();
		}
		transform.localScale = baseScale * 1.2f;
		tween = transform.DOScale (baseScale, 0.3f).SetEase (Ease.OutElastic).SetUpdate (true);
	}
}

using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;

/// <summary>
/// A panel that scales in and out; its object's name is the tween name, and every active panel
/// of that name follows the static calls. Tweens run in unscaled time, so panels still open while
/// the game is frozen.
/// </summary>
public class UITween : MonoBehaviour {

	public float duration = 0.3f;

	private Tween tween;

	public static void ShowTween (string name) {
		foreach (UITween panel in FindAll (name)) {
			panel.PlayTo (Vector3.one);
		}
	}

	public static void HideTween (string name) {
		foreach (UITween panel in FindAll (name)) {
			panel.PlayTo (Vector3.zero);
		}
	}

	public static void SetTweenHide (string name) {
		foreach (UITween panel in FindAll (name)) {
			panel.SetScale (Vector3.zero);
		}
	}

	/// <summary>
	/// At the start of the show tween: not visible yet.
	/// </summary>
	public static void SetTweenShow (string name) {
		SetTweenHide (name);
	}

	/// <summary>
	/// At the end of the show tween: visible.
	/// </summary>
	public static void SetTweenTarget (string name) {
		foreach (UITween panel in FindAll (name)) {
			panel.SetScale (Vector3.one);
		}
	}

	public void SetHide () {
		SetTweenHide (gameObject.name);
	}

	public void ShowAllThisName () {
		ShowTween (gameObject.name);
	}

	public void HideAllThisName () {
		HideTween (gameObject.name);
	}

	static List<UITween> FindAll (string name) {
		var found = new List<UITween> ();
		foreach (UITween panel in FindObjectsOfType<UITween> ()) {
			if (panel.gameObject.name == name) {
				found.Add (panel);
			}
		}
		return found;
	}

	void PlayTo (Vector3 scale) {
		KillTween ();
		tween = transform.DOScale (scale, duration).SetUpdate (true);
	}

	void SetScale (Vector3 scale) {
		KillTween ();
		transform.localScale = scale;
	}

	void KillTween () {
		if (tween != null) {
			tween.Kill ();
			tween = null;
		}
	}

	void OnDestroy () {
		KillTween ();
	}
}

using UnityEngine;
using DG.Tweening;

/// <summary>
/// A screen fade: after delay it fades out and in over time; things change at its dark middle.
/// Counted in unscaled time, so it also runs while the game is frozen.
/// </summary>
public class FadeEffect {

	/// <summary>
	/// At the middle of the fade sends method to target, when both are given.
	/// </summary>
	public static void DoFade (float time, GameObject target, string method, float delay) {
		DoFade (time, delay, () => {
			if (target != null && !string.IsNullOrEmpty (method)) {
				target.SendMessage (method, SendMessageOptions.DontRequireReceiver);
			}
		});
	}

	public static void DoFade (float time, float delay, TweenCallback atMiddle) {
		DOVirtual.DelayedCall (delay + time / 2f, atMiddle, true);
	}
}

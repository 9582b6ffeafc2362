// Stand-in for DOTween's per-frame driver: a small working replacement.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public class TweenRunner : MonoBehaviour
	{
		static TweenRunner instance;
		List<Tween> tweens = new List<Tween> ();

		internal static T Add<T> (T tween) where T : Tween
		{
			if (instance == null) {
				GameObject go = new GameObject ("[DOTween]");
				DontDestroyOnLoad (go);
				instance = go.AddComponent<TweenRunner> ();
			}
			instance.tweens.Add (tween);
			return tween;
		}

		void Update ()
		{
			foreach (Tween tween in tweens.ToArray ()) {
				try {
					if (tween.killed || tween.sequenced || tween.Step (tween.unscaled ? Time.unscaledDeltaTime : Time.deltaTime))
						tweens.Remove (tween);
				} catch (Exception e) {
					tweens.Remove (tween);
					Debug.LogException (e);
				}
			}
		}
	}
}

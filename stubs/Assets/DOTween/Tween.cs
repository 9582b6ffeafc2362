// Stand-in for the DOTween tweening asset: a small working replacement.
using System;
using UnityEngine;

namespace DG.Tweening
{
	public enum Ease { Linear, OutElastic, InOutBack }

	public delegate void TweenCallback ();

	public class Tween
	{
		internal float duration, position;
		internal int loops = 1, loop;
		internal Ease ease;
		internal bool unscaled, killed, sequenced, begun;
		internal Action begin;
		internal Action<float> apply;
		TweenCallback onUpdate, onComplete;

		public Tween SetEase (Ease ease) { this.ease = ease; return this; }
		public Tween OnUpdate (TweenCallback callback) { onUpdate = callback; return this; }
		public Tween OnComplete (TweenCallback callback) { onComplete = callback; return this; }
		public Tween SetLoops (int loops) { this.loops = loops; return this; }
		public Tween SetUpdate (bool isIndependentUpdate) { unscaled = isIndependentUpdate; return this; }
		public void Kill () { killed = true; }

		// True once the last loop is complete.
		internal bool Step (float dt)
		{
			position += dt;
			bool done = position >= duration && loops >= 0 && ++loop >= loops;
			if (position >= duration && !done) position -= duration;
			Set (done || duration <= 0 ? 1 : position / duration);
			if (onUpdate != null) onUpdate ();
			if (done && onComplete != null) onComplete ();
			return done;
		}

		internal void Set (float t)
		{
			if (!begun && begin != null) begin ();
			begun = true;
			if (apply != null) apply (Evaluate (t));
		}

		float Evaluate (float t)
		{
			if (ease == Ease.OutElastic)
				return t <= 0 || t >= 1 ? t : Mathf.Pow (2, -10 * t) * Mathf.Sin ((t - 0.075f) * 2 * Mathf.PI / 0.3f) + 1;
			if (ease == Ease.InOutBack) {
				float s = 1.70158f * 1.525f;
				t *= 2;
				if (t < 1) return t * t * ((s + 1) * t - s) / 2;
				t -= 2;
				return (t * t * ((s + 1) * t + s) + 2) / 2;
			}
			// Tweens with no SetEase run linear in this stub, unlike DOTween, whose default ease
			// is OutQuad.
			return t;
		}
	}
}

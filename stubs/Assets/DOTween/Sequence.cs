// Stand-in for DOTween's Sequence: a small working replacement.
using System.Collections.Generic;
using UnityEngine;

namespace DG.Tweening
{
	public class Sequence : Tween
	{
		List<Tween> tweens = new List<Tween> ();

		internal Sequence () { apply = Place; }

		public Sequence Append (Tween tween)
		{
			tween.sequenced = true;
			tweens.Add (tween);
			duration += tween.duration;
			return this;
		}

		// One after another; t is the eased fraction of the whole length.
		void Place (float t)
		{
			float time = t * duration, start = 0;
			foreach (Tween tween in tweens) {
				if (time < start) break;
				tween.Set (tween.duration > 0 ? Mathf.Min (1, (time - start) / tween.duration) : 1);
				start += tween.duration;
			}
		}
	}
}

// Stand-in for DOTween's entry point: a small working replacement.
using System;

namespace DG.Tweening
{
	public static class DOTween
	{
		public static Sequence Sequence ()
		{
			return TweenRunner.Add (new Sequence ());
		}

		public static Tween To (Func<float> getter, Action<float> setter, float endValue, float duration)
		{
			float start = 0;
			return TweenRunner.Add (new Tween { duration = duration, begin = () => start = getter (), apply = t => setter (start + (endValue - start) * t) });
		}
	}
}

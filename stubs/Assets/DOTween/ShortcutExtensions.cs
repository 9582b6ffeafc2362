// Stand-in for DOTween's Material/Transform shortcuts: a small working replacement.
using UnityEngine;

namespace DG.Tweening
{
	public static class ShortcutExtensions
	{
		public static Tween DOColor (this Material target, Color endValue, float duration)
		{
			Color start = target.color;
			return TweenRunner.Add (new Tween { duration = duration, begin = () => start = target.color, apply = t => target.color = Color.Lerp (start, endValue, t) });
		}

		public static Tween DOScale (this Transform target, Vector3 endValue, float duration)
		{
			Vector3 start = target.localScale;
			return TweenRunner.Add (new Tween { duration = duration, begin = () => start = target.localScale, apply = t => target.localScale = start + (endValue - start) * t });
		}
	}
}

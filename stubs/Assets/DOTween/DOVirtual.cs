// Stand-in for DOTween's delayed calls: a small working replacement.
namespace DG.Tweening
{
	public static class DOVirtual
	{
		public static Tween DelayedCall (float delay, TweenCallback callback, bool ignoreTimeScale = true)
		{
			return TweenRunner.Add (new Tween { duration = delay }).SetUpdate (ignoreTimeScale).OnComplete (callback);
		}
	}
}

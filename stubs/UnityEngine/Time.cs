// Stand-in for the game engine's Time: frame time, scaled by timeScale, and unscaled time.
namespace UnityEngine
{
	public static class Time
	{
		public static float timeScale = 1;

		public static float deltaTime { get; internal set; }

		public static float unscaledDeltaTime { get; internal set; }

		public static float time { get; internal set; }

		public static float unscaledTime { get; internal set; }
	}
}

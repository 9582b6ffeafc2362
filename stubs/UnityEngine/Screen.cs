// Stand-in for the game engine's Screen: the device resolution and the one the game sets.
namespace UnityEngine
{
	public static class Screen
	{
		public static Resolution currentResolution = new Resolution { width = 1280, height = 768 };
		public static int width = 1280, height = 768;
		public static bool fullScreen;

		public static void SetResolution(int w, int h, bool full)
		{
			width = w;
			height = h;
			fullScreen = full;
		}
	}
}

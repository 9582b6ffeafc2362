// Stand-in for the game engine's Random: random numbers in a range.
namespace UnityEngine
{
	public static class Random
	{
		static System.Random random = new System.Random();

		public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }

		public static int Range(int min, int max) { return max > min ? random.Next(min, max) : min; }
	}
}

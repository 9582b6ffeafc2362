// Stand-in for the game engine's Input: keys tapped by the host for one frame.
namespace UnityEngine
{
	public static class Input
	{
		public static bool GetKeyDown(KeyCode key) { return Engine.down.Contains(key); }

		public static bool GetKeyUp(KeyCode key) { return Engine.up.Contains(key); }
	}
}

// Stand-in for the game engine's Application: quitting, links, the loaded scene and the log.
namespace UnityEngine
{
	public static class Application
	{
		public delegate void LogCallback(string condition, string stackTrace, LogType type);

		public static LogCallback logMessageReceived;

		public static string loadedLevelName { get; internal set; }

		public static void Quit() { Engine.quit = true; }

		public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
	}
}

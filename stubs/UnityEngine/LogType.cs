// Stand-in for the game engine's LogType: the kind of a log line.
namespace UnityEngine
{
	public enum LogType
	{
		Error,
		Warning,
		Log,
		Exception,
	}
}

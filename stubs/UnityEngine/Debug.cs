// Stand-in for the game engine's Debug: log lines handed to Application.logMessageReceived.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>
		/// Lines only reach logMessageReceived; Unity also prints them to its console.
		/// </summary>
		static void Send(object message, string stackTrace, LogType type) { if (Application.logMessageReceived != null) Application.logMessageReceived(message + "", stackTrace, type); }

		public static void Log(object message) { Send(message, "", LogType.Log); }

		public static void LogWarning(object message) { Send(message, "", LogType.Warning); }

		public static void LogError(object message) { Send(message, "", LogType.Error); }

		public static void LogException(Exception exception) { Send(exception.GetType().Name + ": " + exception.Message, exception.StackTrace, LogType.Exception); }
	}
}

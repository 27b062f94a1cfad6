// Stand-in for the Unity engine: Debug, writing to the console.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		/// <summary>When false nothing is printed (the lines still reach Application.logMessageReceived).</summary>
		public static bool ToConsole = true;

		public static void Log(object message) { Write(message, LogType.Log, ""); }
		public static void LogWarning(object message) { Write(message, LogType.Warning, ""); }
		public static void LogError(object message) { Write(message, LogType.Error, ""); }

		public static void LogException(Exception exception)
		{
			Write(exception.GetType().Name + ": " + exception.Message, LogType.Exception, exception.StackTrace ?? "");
		}

		static void Write(object message, LogType type, string stackTrace)
		{
			string text = message == null ? "Null" : message.ToString();
			if (ToConsole)
			{
				string line = type == LogType.Log ? text : type + ": " + text;
				if (type == LogType.Exception) line += Environment.NewLine + stackTrace;
				Console.WriteLine(line);
			}
			Application.Logged(text, stackTrace, type);
		}
	}
}

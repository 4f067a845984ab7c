// Stand-in for the engine (UnityEngine): Debug (each log line goes to EngineHost.Out) and
// UnityException.
using System;

namespace UnityEngine
{
	public static class Debug
	{
		static string Text(object message) { return message == null ? "Null" : message.ToString(); }

		public static void Log(object message) { EngineHost.Out.WriteLine(Text(message)); }

		public static void LogError(object message) { EngineHost.Out.WriteLine("Error: " + Text(message)); }

		public static void DrawLine(Vector3 start, Vector3 end, Color color) { EngineHost.Out.WriteLine("DrawLine " + start + " -> " + end); }
	}

	public class UnityException : Exception
	{
		public UnityException(string message) : base(message) { }
	}
}

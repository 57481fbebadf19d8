// Stand-in of the Unity engine: Debug, writing logs to the console (Log to stdout, warnings and errors to stderr).
using System;

namespace UnityEngine
{
	public enum LogType
	{
		Error = 0,
		Assert = 1,
		Warning = 2,
		Log = 3,
		Exception = 4
	}

	public static class Debug
	{
		/// <summary>
		/// Always false in this stub, whereas Unity reports true in the Editor and in development
		/// builds.
		/// </summary>
		public static bool isDebugBuild
		{
			get { return false; }
		}

		static void Write(LogType type, object message, Object context)
		{
			string text = message == null ? "Null" : message.ToString();
			switch (type)
			{
				case LogType.Log:
					Console.Out.WriteLine(text);
					break;
				case LogType.Warning:
					Console.Error.WriteLine("Warning: " + text);
					break;
				default:
					Console.Error.WriteLine(type + ": " + text);
					break;
			}
		}

		public static void Log(object message)
		{
			Write(LogType.Log, message, null);
		}

		public static void Log(object message, Object context)
		{
			Write(LogType.Log, message, context);
		}

		public static void LogFormat(string format, params object[] args)
		{
			Write(LogType.Log, string.Format(format, args), null);
		}

		public static void LogWarning(object message)
		{
			Write(LogType.Warning, message, null);
		}

		public static void LogWarning(object message, Object context)
		{
			Write(LogType.Warning, message, context);
		}

		public static void LogWarningFormat(string format, params object[] args)
		{
			Write(LogType.Warning, string.Format(format, args), null);
		}

		public static void LogError(object message)
		{
			Write(LogType.Error, message, null);
		}

		public static void LogError(object message, Object context)
		{
			Write(LogType.Error, message, context);
		}

		public static void LogErrorFormat(string format, params object[] args)
		{
			Write(LogType.Error, string.Format(format, args), null);
		}

		public static void LogException(Exception exception)
		{
			Write(LogType.Exception, exception, null);
		}

		public static void LogException(Exception exception, Object context)
		{
			Write(LogType.Exception, exception, context);
		}

		public static void Assert(bool condition)
		{
			if (!condition)
			{
				Write(LogType.Assert, "Assertion failed", null);
			}
		}

		public static void Assert(bool condition, object message)
		{
			if (!condition)
			{
				Write(LogType.Assert, message, null);
			}
		}

		/// <summary>
		/// Break has an empty body here, as do both DrawLine overloads below. In Unity, Break
		/// pauses the Editor and DrawLine draws into the Scene view.
		/// </summary>
		public static void Break()
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end)
		{
		}

		public static void DrawLine(Vector3 start, Vector3 end, Color color, float duration = 0f)
		{
		}
	}
}

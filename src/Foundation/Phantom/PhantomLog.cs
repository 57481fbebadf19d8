/*
 * Sends messages from the Phantom layer to Unity's console at info, warning or error level, and
 * passes exceptions straight to LogException. Debug logs at info level, while DebugWarning and
 * Warning both log as warnings. Format applies string.Format only when arguments are given, and
 * never lets a bad format string throw.
 */
using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The Phantom layer's log: messages go to the engine's log. A message with arguments is a
	/// format string.
	/// </summary>
	public static class PhantomLog
	{
		private static string Format(string message, object[] args)
		{
			// With no arguments the message is logged as it stands, so braces in plain text are
			// safe.
			if (args == null || args.Length == 0 || message == null)
			{
				return message;
			}
			try
			{
				return string.Format(message, args);
			}
			catch (FormatException)
			{
				// A bad format string still logs its values. For example, "a {1}" with one
				// argument x becomes "a {1} x".
				return message + " " + string.Join(" ", args);
			}
		}

		public static void Debug(string message, params object[] args)
		{
			UnityEngine.Debug.Log(Format(message, args));
		}

		public static void DebugWarning(string message, params object[] args)
		{
			UnityEngine.Debug.LogWarning(Format(message, args));
		}

		public static void Warning(string message, params object[] args)
		{
			UnityEngine.Debug.LogWarning(Format(message, args));
		}

		public static void Error(string message, params object[] args)
		{
			UnityEngine.Debug.LogError(Format(message, args));
		}

		public static void Exception(Exception e)
		{
			UnityEngine.Debug.LogException(e);
		}
	}
}

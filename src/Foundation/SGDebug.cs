using UnityEngine;

namespace SGDebug
{
	/// <summary>
	/// The project's log front: info and warnings go to the Unity log (Kronos files alias it as
	/// Debug; logging calls of other files sit behind ENABLE_SG_LOG / UNITY_EDITOR).
	/// </summary>
	public static class SGDebug
	{
		public static void LogInfo(string message)
		{
			Debug.Log(message);
		}

		public static void LogWarningFormat(Object context, string format, params object[] args)
		{
			Debug.LogWarning(string.Format(format, args), context);
		}
	}
}

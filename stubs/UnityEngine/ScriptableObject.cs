// Stand-in of the Unity engine: ScriptableObject, a data object outside the scene. Made with CreateInstance or with new
// (as in Unity, where the constructor creates the native object), it gets Awake and OnEnable at once.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		// Set while Resources reads an asset, whose fields are set before Awake and OnEnable, as Unity's loader does.
		[ThreadStatic] internal static bool s_Loading;

		public ScriptableObject()
		{
			if (!s_Loading)
			{
				Engine.CallMessage(this, "Awake");
				Engine.CallMessage(this, "OnEnable");
			}
		}

		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			return (ScriptableObject)Activator.CreateInstance(type, true);
		}

		public static ScriptableObject CreateInstance(string className)
		{
			Type t = TypeFinder.Find(className);
			return t != null ? CreateInstance(t) : null;
		}
	}
}

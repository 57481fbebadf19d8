// Stand-in of the Unity engine: ScriptableObject, a data object outside the scene. CreateInstance calls Awake and OnEnable.
using System;

namespace UnityEngine
{
	public class ScriptableObject : Object
	{
		public static T CreateInstance<T>() where T : ScriptableObject
		{
			return (T)CreateInstance(typeof(T));
		}

		public static ScriptableObject CreateInstance(Type type)
		{
			ScriptableObject o = (ScriptableObject)Activator.CreateInstance(type, true);
			Engine.CallMessage(o, "Awake");
			Engine.CallMessage(o, "OnEnable");
			return o;
		}

		public static ScriptableObject CreateInstance(string className)
		{
			Type t = TypeFinder.Find(className);
			return t != null ? CreateInstance(t) : null;
		}
	}
}

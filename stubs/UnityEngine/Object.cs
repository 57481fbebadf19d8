// Stand-in of the Unity engine: the object model (Object, Component, Behaviour, MonoBehaviour, GameObject, Transform, ScriptableObject).
namespace UnityEngine
{
	public class Object
	{
		public string name { get; set; }
	}

	public class Component : Object
	{
	}

	public class Behaviour : Component
	{
	}

	public class MonoBehaviour : Behaviour
	{
	}

	public sealed class GameObject : Object
	{
	}

	public class Transform : Component
	{
	}

	public class ScriptableObject : Object
	{
	}
}

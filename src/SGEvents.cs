using System;
using UnityEngine.Events;

namespace RENNOTIA
{
	/// <summary>
	/// A UnityEvent carrying an int, concrete so it can be a serialized field.
	/// </summary>
	[Serializable]
	public class SGIntEvent : UnityEvent<int>
	{
	}

	/// <summary>
	/// A UnityEvent carrying a string, concrete so it can be a serialized field.
	/// </summary>
	[Serializable]
	public class SGStringEvent : UnityEvent<string>
	{
	}
}

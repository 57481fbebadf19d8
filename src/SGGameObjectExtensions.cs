using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	/// GameObject helpers of the client.
	/// </summary>
	public static class SGGameObjectExtensions
	{
		/// <summary>
		/// The first component of the object that is a T, where T may be an interface; null when
		/// none is.
		/// </summary>
		public static T GetIComponent<T>(this GameObject gameObject) where T : class
		{
			foreach (Component component in gameObject.GetComponents<Component>())
			{
				T found = component as T;
				if (found != null)
				{
					return found;
				}
			}
			return null;
		}
	}
}

using UnityEngine;

namespace RENNOTIA
{
	/// <summary>
	/// Parents a transform under the object that carries a given tag (for instance the managers'
	/// root tagged "Managers"). Nothing happens when no object has the tag.
	/// </summary>
	public static class SGTransformTagSnap
	{
		public static void Snap(this Transform transform, string tag, bool worldPositionStays)
		{
			if (transform == null)
			{
				return;
			}

			GameObject parent = GameObject.FindWithTag(tag);
			if (parent == null || parent.transform == transform)
			{
				return;
			}

			transform.SetParent(parent.transform, worldPositionStays);
		}
	}
}

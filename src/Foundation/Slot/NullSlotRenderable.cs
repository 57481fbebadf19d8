using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	public sealed class NullSlotRenderable : ISlotRenderable
	{
		//	Since this object is immutable, we can have a global Null Object with it.
		private static readonly NullSlotRenderable _instance;
		/// <summary>
		/// Built once in the static constructor, so every reset renderable shares this instance.
		/// </summary>
		static NullSlotRenderable()
		{
			_instance = new NullSlotRenderable();
		}

		private NullSlotRenderable()
		{}

		public static NullSlotRenderable Instance
		{
			get {return _instance;}
		}

		public void OnReelStateChanged(ReelStates iReelState)
		{}

		public void Draw(float xMid, float yMid, RenderTransform renderTrans)
		{}

		public Vector3 GetLastDrawnScreenPosition()
		{ return Vector3.zero; }
	}
}

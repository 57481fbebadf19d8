using UnityEngine;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Base of the renderer-side objects: keeps position, scale and the screen size the object was
	/// laid out for. Subclasses draw; PostDraw hands the object to the renderer to draw after the
	/// current pass.
	/// </summary>
	public abstract class PhantomRenderable : IPhantomRenderable
	{
		private Vector3 m_localPosition = Vector3.zero;
		private Vector3 m_localScale = Vector3.one;
		private Vector2 m_screenSize;

		protected PhantomRenderable(Vector2 screenSize)
		{
			m_screenSize = screenSize;
			Reset();
		}

		public Vector3 LocalPosition { get { return m_localPosition; } set { m_localPosition = value; } }
		public Vector3 LocalScale { get { return m_localScale; } set { m_localScale = value; } }
		public Vector2 ScreenSize { get { return m_screenSize; } }

		public abstract void Draw(Vector2? pos, RenderTransform rt);

		/// <summary>
		/// Draws at LocalPosition.
		/// </summary>
		public void Draw(RenderTransform rt = null)
		{
			Draw(null, rt);
		}

		/// <summary>
		/// Queues this object with the renderer, which draws it after the current pass with the
		/// given clip rect.
		/// </summary>
		public virtual void PostDraw(Vector2? pos, RenderTransform rt, PhantomRect? newClipRect)
		{
			GameRenderer renderer = DrawUtils.GetGameRenderer();
			if (renderer != null)
			{
				renderer.PostDraw(this, pos, rt, newClipRect);
			}
		}

		/// <summary>
		/// Puts position and scale back to their defaults.
		/// </summary>
		protected virtual void Reset()
		{
			m_localPosition = Vector3.zero;
			m_localScale = Vector3.one;
		}

		protected virtual void Initialize()
		{
		}

		public virtual void Destroy()
		{
		}
	}
}

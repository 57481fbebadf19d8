// Stand-in of the Unity engine: RectTransform, a Transform with anchors, pivot and size as used by UI.
// The rectangle follows Unity's rules: size = parent size × (anchorMax − anchorMin) + sizeDelta;
// localPosition = the anchor reference point in the parent's rectangle + anchoredPosition.
namespace UnityEngine
{
	/// <summary>
	/// Keeps anchors, pivot and sizeDelta as plain fields and works out rect, anchoredPosition and
	/// the offsets from them and the parent's rect on every read, so setting an anchor or the pivot
	/// moves localPosition to keep anchoredPosition; a parent that is not a RectTransform counts as
	/// a zero-size rectangle.
	/// </summary>
	public sealed class RectTransform : Transform
	{
		public enum Axis
		{
			Horizontal = 0,
			Vertical = 1
		}

		/// <summary>
		/// No method in this stub takes Edge, whereas Unity's RectTransform uses it in
		/// SetInsetAndSizeFromParentEdge.
		/// </summary>
		public enum Edge
		{
			Left = 0,
			Right = 1,
			Top = 2,
			Bottom = 3
		}

		Vector2 m_AnchorMin = new Vector2(0.5f, 0.5f);
		Vector2 m_AnchorMax = new Vector2(0.5f, 0.5f);
		Vector2 m_SizeDelta = new Vector2(100f, 100f);
		Vector2 m_Pivot = new Vector2(0.5f, 0.5f);

		internal RectTransform()
		{
		}

		internal override void CopyTo(Transform t)
		{
			base.CopyTo(t);
			RectTransform r = t as RectTransform;
			if (r != null)
			{
				r.m_AnchorMin = m_AnchorMin;
				r.m_AnchorMax = m_AnchorMax;
				r.m_SizeDelta = m_SizeDelta;
				r.m_Pivot = m_Pivot;
			}
		}

		Rect ParentRect
		{
			get
			{
				RectTransform p = m_Parent as RectTransform;
				return p != null ? p.rect : new Rect(0f, 0f, 0f, 0f);
			}
		}

		Vector2 AnchorReference
		{
			get
			{
				Rect pr = ParentRect;
				float ax = m_AnchorMin.x + (m_AnchorMax.x - m_AnchorMin.x) * m_Pivot.x;
				float ay = m_AnchorMin.y + (m_AnchorMax.y - m_AnchorMin.y) * m_Pivot.y;
				return new Vector2(pr.x + pr.width * ax, pr.y + pr.height * ay);
			}
		}

		public Rect rect
		{
			get
			{
				Rect pr = ParentRect;
				float w = pr.width * (m_AnchorMax.x - m_AnchorMin.x) + m_SizeDelta.x;
				float h = pr.height * (m_AnchorMax.y - m_AnchorMin.y) + m_SizeDelta.y;
				return new Rect(-m_Pivot.x * w, -m_Pivot.y * h, w, h);
			}
		}

		public Vector2 anchoredPosition
		{
			get
			{
				Vector2 a = AnchorReference;
				return new Vector2(m_LocalPosition.x - a.x, m_LocalPosition.y - a.y);
			}
			set
			{
				Vector2 a = AnchorReference;
				m_LocalPosition = new Vector3(value.x + a.x, value.y + a.y, m_LocalPosition.z);
			}
		}

		public Vector3 anchoredPosition3D
		{
			get
			{
				Vector2 p = anchoredPosition;
				return new Vector3(p.x, p.y, m_LocalPosition.z);
			}
			set
			{
				anchoredPosition = new Vector2(value.x, value.y);
				m_LocalPosition = new Vector3(m_LocalPosition.x, m_LocalPosition.y, value.z);
			}
		}

		public Vector2 anchorMin
		{
			get { return m_AnchorMin; }
			set
			{
				Vector2 ap = anchoredPosition;
				m_AnchorMin = value;
				anchoredPosition = ap;
			}
		}

		public Vector2 anchorMax
		{
			get { return m_AnchorMax; }
			set
			{
				Vector2 ap = anchoredPosition;
				m_AnchorMax = value;
				anchoredPosition = ap;
			}
		}

		public Vector2 sizeDelta
		{
			get { return m_SizeDelta; }
			set { m_SizeDelta = value; }
		}

		public Vector2 pivot
		{
			get { return m_Pivot; }
			set
			{
				Vector2 ap = anchoredPosition;
				m_Pivot = value;
				anchoredPosition = ap;
			}
		}

		public Vector2 offsetMin
		{
			get
			{
				Vector2 p = anchoredPosition;
				return new Vector2(p.x - m_SizeDelta.x * m_Pivot.x, p.y - m_SizeDelta.y * m_Pivot.y);
			}
			set
			{
				Vector2 old = offsetMin;
				float dx = value.x - old.x;
				float dy = value.y - old.y;
				m_SizeDelta = new Vector2(m_SizeDelta.x - dx, m_SizeDelta.y - dy);
				Vector2 p = anchoredPosition;
				anchoredPosition = new Vector2(p.x + dx * (1f - m_Pivot.x), p.y + dy * (1f - m_Pivot.y));
			}
		}

		public Vector2 offsetMax
		{
			get
			{
				Vector2 p = anchoredPosition;
				return new Vector2(p.x + m_SizeDelta.x * (1f - m_Pivot.x), p.y + m_SizeDelta.y * (1f - m_Pivot.y));
			}
			set
			{
				Vector2 old = offsetMax;
				float dx = value.x - old.x;
				float dy = value.y - old.y;
				m_SizeDelta = new Vector2(m_SizeDelta.x + dx, m_SizeDelta.y + dy);
				Vector2 p = anchoredPosition;
				anchoredPosition = new Vector2(p.x + dx * m_Pivot.x, p.y + dy * m_Pivot.y);
			}
		}

		public void SetSizeWithCurrentAnchors(Axis axis, float size)
		{
			Rect pr = ParentRect;
			if (axis == Axis.Horizontal)
			{
				m_SizeDelta = new Vector2(size - pr.width * (m_AnchorMax.x - m_AnchorMin.x), m_SizeDelta.y);
			}
			else
			{
				m_SizeDelta = new Vector2(m_SizeDelta.x, size - pr.height * (m_AnchorMax.y - m_AnchorMin.y));
			}
		}
	}
}

using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A rect in normalised screen space: x, y is the top-left corner, w and h grow right and down.
	/// </summary>
	public struct PhantomRect
	{
		public float x;
		public float y;
		public float w;
		public float h;

		public PhantomRect(float x, float y, float w, float h)
		{
			this.x = x;
			this.y = y;
			this.w = w;
			this.h = h;
		}

		public PhantomRect(PhantomRect other) : this(other.x, other.y, other.w, other.h)
		{
		}

		public static implicit operator UnityEngine.Rect(PhantomRect r)
		{
			return new UnityEngine.Rect(r.x, r.y, r.w, r.h);
		}

		public static implicit operator PhantomRect(UnityEngine.Rect r)
		{
			return new PhantomRect(r.x, r.y, r.width, r.height);
		}

		public void Init(float newX, float newY, float newW, float newH)
		{
			x = newX;
			y = newY;
			w = newW;
			h = newH;
		}

		public PhantomPoint UpperLeft { get { return new PhantomPoint(x, y); } }
		public PhantomPoint UpperRight { get { return new PhantomPoint(x + w, y); } }
		public PhantomPoint LowerLeft { get { return new PhantomPoint(x, y + h); } }
		public PhantomPoint LowerRight { get { return new PhantomPoint(x + w, y + h); } }

		public PhantomPoint Center()
		{
			return new PhantomPoint(x + w / 2.0f, y + h / 2.0f);
		}

		/// <summary>
		/// Moves the rect so its centre is at p; the size is kept.
		/// </summary>
		public void SetCenter(PhantomPoint p)
		{
			x = p.x - w / 2.0f;
			y = p.y - h / 2.0f;
		}

		/// <summary>
		/// Returns a new rect of the given size centred on (centerX, centerY); this rect is unchanged.
		/// </summary>
		public PhantomRect CreateRectFromCenterCoord(float centerX, float centerY, float width, float height)
		{
			return new PhantomRect(centerX - width / 2.0f, centerY - height / 2.0f, width, height);
		}

		public PhantomRect CreateRectFromCenterCoord(PhantomPoint center, float width, float height)
		{
			return CreateRectFromCenterCoord(center.x, center.y, width, height);
		}

		/// <summary>
		/// Edges count as inside, as in PhantomUtil.IsPointInRect.
		/// </summary>
		public bool Contains(PhantomPoint p)
		{
			return Contains(p.x, p.y);
		}

		public bool Contains(float px, float py)
		{
			return px >= x && py >= y && px <= x + w && py <= y + h;
		}

		/// <summary>
		/// True when the two rects overlap; rects that only touch at an edge also count.
		/// </summary>
		public bool IntersectsWithRect(PhantomRect other)
		{
			return x <= other.x + other.w && other.x <= x + w && y <= other.y + other.h && other.y <= y + h;
		}

		/// <summary>
		/// The overlapping area; width and height are 0 when the rects do not overlap.
		/// </summary>
		public PhantomRect Intersection(PhantomRect other)
		{
			float left = Math.Max(x, other.x);
			float top = Math.Max(y, other.y);
			float right = Math.Min(x + w, other.x + other.w);
			float bottom = Math.Min(y + h, other.y + other.h);
			return new PhantomRect(left, top, Math.Max(0.0f, right - left), Math.Max(0.0f, bottom - top));
		}

		/// <summary>
		/// The smallest rect holding both.
		/// </summary>
		public PhantomRect Union(PhantomRect other)
		{
			float left = Math.Min(x, other.x);
			float top = Math.Min(y, other.y);
			float right = Math.Max(x + w, other.x + other.w);
			float bottom = Math.Max(y + h, other.y + other.h);
			return new PhantomRect(left, top, right - left, bottom - top);
		}

		public PhantomRect Offset(float dx, float dy)
		{
			return new PhantomRect(x + dx, y + dy, w, h);
		}

		public bool IsSame(PhantomRect other)
		{
			return x == other.x && y == other.y && w == other.w && h == other.h;
		}

		public PhantomRect Clone()
		{
			return new PhantomRect(x, y, w, h);
		}

		public T Clone<T>()
		{
			return (T)(object)Clone();
		}

		public override bool Equals(object obj)
		{
			return obj is PhantomRect && IsSame((PhantomRect)obj);
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2) ^ (w.GetHashCode() >> 2) ^ (h.GetHashCode() << 4);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ", " + w + ", " + h + ")";
		}
	}
}

using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A colour with float channels in 0..1.
	/// </summary>
	public struct PhantomColor
	{
		public float r;
		public float g;
		public float b;
		public float a;

		public PhantomColor(float r, float g, float b, float a)
		{
			this.r = r;
			this.g = g;
			this.b = b;
			this.a = a;
		}

		/// <summary>
		/// Opaque colour.
		/// </summary>
		public PhantomColor(float r, float g, float b) : this(r, g, b, 1.0f)
		{
		}

		/// <summary>
		/// A colour packed as 0xAARRGGBB. A zero alpha byte means the colour was stored without
		/// alpha, so it is opaque.
		/// </summary>
		public PhantomColor(int iPackedColor)
		{
			uint c = unchecked((uint)iPackedColor);
			uint alpha = (c >> 24) & 0xFF;
			r = ((c >> 16) & 0xFF) / 255.0f;
			g = ((c >> 8) & 0xFF) / 255.0f;
			b = (c & 0xFF) / 255.0f;
			a = alpha == 0 ? 1.0f : alpha / 255.0f;
		}

		public void Init(float newR, float newG, float newB, float newA)
		{
			r = newR;
			g = newG;
			b = newB;
			a = newA;
		}

		public PhantomColor Clone()
		{
			return new PhantomColor(r, g, b, a);
		}

		/// <summary>
		/// Channel-wise product, as when a tint is applied on top of another.
		/// </summary>
		public PhantomColor Multiply(PhantomColor other)
		{
			return new PhantomColor(r * other.r, g * other.g, b * other.b, a * other.a);
		}

		/// <summary>
		/// t is clamped to 0..1; 0 gives from, 1 gives to.
		/// </summary>
		public static PhantomColor Lerp(PhantomColor from, PhantomColor to, float t)
		{
			if (t < 0.0f) t = 0.0f;
			if (t > 1.0f) t = 1.0f;
			return new PhantomColor(from.r + (to.r - from.r) * t, from.g + (to.g - from.g) * t,
				from.b + (to.b - from.b) * t, from.a + (to.a - from.a) * t);
		}

		public override bool Equals(object obj)
		{
			if (!(obj is PhantomColor))
			{
				return false;
			}
			PhantomColor o = (PhantomColor)obj;
			return r == o.r && g == o.g && b == o.b && a == o.a;
		}

		public override int GetHashCode()
		{
			return r.GetHashCode() ^ (g.GetHashCode() << 2) ^ (b.GetHashCode() >> 2) ^ (a.GetHashCode() << 4);
		}

		public override string ToString()
		{
			return "(" + r + ", " + g + ", " + b + ", " + a + ")";
		}
	}
}

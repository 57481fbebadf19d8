using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A point in normalised screen space (0..1, y grows downwards).
	/// </summary>
	public struct PhantomPoint
	{
		public float x;
		public float y;

		public PhantomPoint(float x, float y)
		{
			this.x = x;
			this.y = y;
		}

		public void Init(float newX, float newY)
		{
			x = newX;
			y = newY;
		}

		public PhantomPoint Clone()
		{
			return new PhantomPoint(x, y);
		}

		/// <summary>
		/// Returns the sum; this point is left unchanged.
		/// </summary>
		public PhantomPoint Add(PhantomPoint other)
		{
			return new PhantomPoint(x + other.x, y + other.y);
		}

		/// <summary>
		/// Returns this point minus the other one.
		/// </summary>
		public PhantomPoint Difference(PhantomPoint other)
		{
			return new PhantomPoint(x - other.x, y - other.y);
		}

		public float Length()
		{
			return (float)Math.Sqrt(x * x + y * y);
		}

		/// <summary>
		/// The unit vector in the same direction; a zero point stays zero.
		/// </summary>
		public PhantomPoint Normalized()
		{
			float len = Length();
			if (len <= 0.0f)
			{
				return new PhantomPoint(0.0f, 0.0f);
			}
			return new PhantomPoint(x / len, y / len);
		}

		/// <summary>
		/// Rotates around center by fRadians. x is first stretched by the aspect ratio so the
		/// rotation is round on a non-square screen, then brought back.
		/// </summary>
		public PhantomPoint RotateAroundPointWithAspectRatio(PhantomPoint center, float fRadians, float fAspectRatio)
		{
			if (fAspectRatio == 0.0f)
			{
				fAspectRatio = 1.0f;
			}
			float dx = (x - center.x) * fAspectRatio;
			float dy = y - center.y;
			float cos = (float)Math.Cos(fRadians);
			float sin = (float)Math.Sin(fRadians);
			float rx = dx * cos - dy * sin;
			float ry = dx * sin + dy * cos;
			return new PhantomPoint(center.x + rx / fAspectRatio, center.y + ry);
		}

		/// <summary>
		/// The angle in degrees of the line from one to two, measured from the x axis.
		/// </summary>
		public static float GetAngleOfLineBetweenTwoPoints(PhantomPoint one, PhantomPoint two)
		{
			return (float)(Math.Atan2(two.y - one.y, two.x - one.x) * 180.0 / Math.PI);
		}

		public bool Equals(PhantomPoint other)
		{
			return x == other.x && y == other.y;
		}

		public override bool Equals(object obj)
		{
			return obj is PhantomPoint && Equals((PhantomPoint)obj);
		}

		public override int GetHashCode()
		{
			return x.GetHashCode() ^ (y.GetHashCode() << 2);
		}

		public override string ToString()
		{
			return "(" + x + ", " + y + ")";
		}
	}
}

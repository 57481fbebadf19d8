namespace RENNOTIA.Foundation
{
	/// <summary>
	/// How a drawable is drawn: rotation in degrees, tint and fade, scales, flips and pivot.
	/// </summary>
	public class RenderTransform
	{
		public float rotate;
		public PhantomColor color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		public float globalScale = 1.0f;
		public float xScale = 1.0f;
		public float yScale = 1.0f;
		public bool horizFlip;
		public bool vertFlip;
		public bool bAdditive;
		public bool usePivot;
		public PhantomPoint pivot = new PhantomPoint(0.5f, 0.5f);

		/// <summary>
		/// Rotation in degrees (the same value as rotate).
		/// </summary>
		public float angle
		{
			get { return rotate; }
			set { rotate = value; }
		}

		/// <summary>
		/// Overall scale (the same value as globalScale).
		/// </summary>
		public float scale
		{
			get { return globalScale; }
			set { globalScale = value; }
		}

		public RenderTransform()
		{
		}

		public RenderTransform(float rotate, PhantomColor color, float globalScale)
		{
			this.rotate = rotate;
			this.color = color;
			this.globalScale = globalScale;
		}

		/// <summary>
		/// Copies every value into other; a null target is ignored.
		/// </summary>
		public void CopyTo(RenderTransform other)
		{
			if (other == null)
			{
				return;
			}
			other.rotate = rotate;
			other.color = color;
			other.globalScale = globalScale;
			other.xScale = xScale;
			other.yScale = yScale;
			other.horizFlip = horizFlip;
			other.vertFlip = vertFlip;
			other.bAdditive = bAdditive;
			other.usePivot = usePivot;
			other.pivot = pivot;
		}
	}
}

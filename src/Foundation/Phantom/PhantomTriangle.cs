namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Three corners, used as a hit region (see PhantomUtil.IsPointInTriangle).
	/// </summary>
	public struct PhantomTriangle
	{
		public PhantomPoint a;
		public PhantomPoint b;
		public PhantomPoint c;

		public PhantomTriangle(PhantomPoint a, PhantomPoint b, PhantomPoint c)
		{
			this.a = a;
			this.b = b;
			this.c = c;
		}

		public bool Contains(PhantomPoint p)
		{
			return PhantomUtil.IsPointInTriangle(p, this);
		}
	}
}

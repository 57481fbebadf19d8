namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Four corners of a drawn quad, in the order given (bottom-left, bottom-right, top-right,
	/// top-left for payline segments). The corners can be moved in place.
	/// </summary>
	public class Quad
	{
		public PhantomPoint[] points = new PhantomPoint[4];

		public Quad()
		{
		}

		public Quad(PhantomPoint p0, PhantomPoint p1, PhantomPoint p2, PhantomPoint p3)
		{
			points[0] = p0;
			points[1] = p1;
			points[2] = p2;
			points[3] = p3;
		}
	}
}

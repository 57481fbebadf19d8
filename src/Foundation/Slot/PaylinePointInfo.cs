/*
 * Plain data holder for one point of a drawn payline. It stores a middle coordinate, top and
 * bottom coordinates, adjusted copies of the top and bottom, and a slope with top and bottom
 * intercepts. It has no behavior.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
	//------------------------------------------------------------------
	public class PaylinePointInfo
	{
		public PhantomPoint middleCoord = default(PhantomPoint);
		public PhantomPoint topCoord    = default(PhantomPoint);
		public PhantomPoint bottomCoord = default(PhantomPoint);

		public PhantomPoint adjustedTopCoord    = default(PhantomPoint);
		public PhantomPoint adjustedBottomCoord = default(PhantomPoint);

		public float slope;
		public float topIntercept;
		public float bottomIntercept;
	}
}

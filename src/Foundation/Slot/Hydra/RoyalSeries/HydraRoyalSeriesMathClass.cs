/*
 * Base for Royal Series math models. It starts with one reel set of probabilities and three
 * progressive reset values, and reads both by direct array index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public abstract class HydraRoyalSeriesMathClass : LegacyMathModel
	{
		protected int[] iProgressiveResetValues = new int[3];

		public HydraRoyalSeriesMathClass()
		{
			ReelProbs = new int[1][][];
		}

		public int[][] GetReelProbsForSet(int iReelSetID)
		{
			return ReelProbs[iReelSetID];
		}

		public int GetProgressiveResetValue(int iProgressiveType)
		{
			return iProgressiveResetValues[iProgressiveType];
		}
	}
}

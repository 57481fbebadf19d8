/*
 * Allocates reel probabilities for two reel sets and returns one set's reel tables by index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.HotHotPenny
{
	public abstract class HydraHotHotPennyMathClass : LegacyMathModel
	{

		public HydraHotHotPennyMathClass() : base()
		{
			ReelProbs				= new int [2] [] [] ;
		}

		public int[][] GetReelProbsForSet(int iReelSetID)
		{
			return ReelProbs[iReelSetID];
		}
	}
}

/*
 * Sets up two reel-probability tables, one per reel set, and hands either out by set ID.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus
{
	public abstract class HydraGPlusMathClass : LegacyMathModel
	{
		public HydraGPlusMathClass()
		{
			ReelProbs = new int[2][][];
		}
		public int[][] GetReelProbsForSet(int iReelSetID)
		{
			// IDs other than 0 or 1 throw IndexOutOfRangeException.
			return ReelProbs[iReelSetID];
		}
		
		public override void InitMathVars()
		{
			SavedReelProbs 	= new int[2][][];
			
			base.InitMathVars();
		}
	}
}

/*
 * Abstract math model base that sizes ReelProbs for one reel set and hands out that set's table
 * and the three progressive reset values by index. The reset values stay zero unless a subclass
 * sets them.
 */
using System;

using P31RestKit.PhantomREST;

using Integer	= System.Int32;
using Boolean	= System.Boolean;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public abstract class HydraRoyalSeriesMathClassHD : PhantomMathModel
	{
		protected int[] iProgressiveResetValues = new int[3];
		

		public HydraRoyalSeriesMathClassHD()
		{
			ReelProbs					= new int[1][][];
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

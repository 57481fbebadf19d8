/*
 * Sizes the reel-probability table for the two reel sets, main and free, and returns one set's
 * table by its index.
 */
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
	public abstract class HydraHHSRMathClass : LegacyMathModel
	{

    	public HydraHHSRMathClass ()
    	{
    		ReelProbs = new int[HydraHHSRSlotEnums.REEL_SET_COUNT][][] ;
    		SavedReelProbs = new int[HydraHHSRSlotEnums.REEL_SET_COUNT][][] ;
    	}

    	public int[][] GetReelProbsForSet(int iReelSetID)
    	{
    		// There is no range check here, so iReelSetID must be REEL_SET_MAIN or REEL_SET_FREE.
    		return ReelProbs[iReelSetID] ;
    	}
    }
}

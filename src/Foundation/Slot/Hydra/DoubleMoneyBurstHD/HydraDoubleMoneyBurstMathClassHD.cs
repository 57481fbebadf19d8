/*
 * Allocates two empty reel-set slots for the inherited reel probability tables and returns the
 * table for a given set index.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD {
    public abstract class HydraDoubleMoneyBurstMathClassHD : LegacyMathModel
    {
        public HydraDoubleMoneyBurstMathClassHD() {
            ReelProbs = new int[2][][];
            SavedReelProbs = new int[2][][];   
        }
        
        public int[][] GetReelProbsForSet(int iReelSetID) {
            return ReelProbs[iReelSetID];
        }
    }
}

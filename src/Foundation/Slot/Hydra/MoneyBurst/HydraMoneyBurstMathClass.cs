/*
 * Holds reel probability tables for three reel sets and returns one set's table by id.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurst
{
    public abstract class HydraMoneyBurstMathClass : LegacyMathModel
    {
        public HydraMoneyBurstMathClass()
        {
            ReelProbs = new int[ 3 ][][ ];
            SavedReelProbs = new int[ 3 ][][ ];
        }

        public int[ ][ ] GetReelProbsForSet( int iReelSetID )
        {
            // Ids outside 0–2 throw.
            return ReelProbs[ iReelSetID ];
        }
    }
}

/*
 * Data for one generated train: its row, its stop index, its symbols and the number of bonus
 * symbols it lands.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
    public class MonopolyReelRailroadsMathCarts
    {
        public int iRow;
        public int iTrainStopIndex;
        public int iBonusSymbolsLandingFromTrain;
        public int[] iTrainSymbols;
    }
}

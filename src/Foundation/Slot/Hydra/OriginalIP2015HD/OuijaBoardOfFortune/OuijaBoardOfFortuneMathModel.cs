/*
 * Supplies the game's random outcomes. Each getter draws one ID from a single named weight table,
 * and GetWildPositions scatters a requested number of distinct wild positions over a five-by-four
 * grid. The constructor adds the reel-probability keys and the six weight-table names to base
 * lists. These are the same constants that the getters later pass to GetWeightTable.
 */
#region

using System.Collections.Generic;
using GameModule.HydraSlots;
using Unity.IL2CPP.CompilerServices;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class OuijaBoardOfFortuneMathModel : HydraPhantomMathModel
    {

        #region Constants and static Readonly

        /// <summary>
        /// Weight-table names. Each is added to WeightKeys in the constructor and looked up by
        /// exactly one getter.
        /// </summary>
        private const string STR_CONST_MAIN_HIGH_SYMBOL_WEIGHTS = "MainHighSymbolWeights";
        private const string STR_CONST_MAIN_WILD_ADDED_WEIGHTS = "MainWildAddedWeights";
        private const string STR_CONST_FREE_FIRST_WILDS = "FreeFirstWilds";
        private const string STR_CONST_FREE_SECOND_WILDS = "FreeSecondWilds";
        private const string STR_CONST_FREE_THIRD_WILDS = "FreeThirdWilds";
        private const string STR_CONST_SPINS_BETWEEN_CHANGE = "SpinsBetweenChange";

        #endregion

        #region Constructors and Destructors

        public OuijaBoardOfFortuneMathModel()
        {
            // The reel probability keys are added in the same order as REEL_SET_MAIN (0) and
            // REEL_SET_FREE (1).
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");

            WeightKeys.Add(STR_CONST_MAIN_HIGH_SYMBOL_WEIGHTS);
            WeightKeys.Add(STR_CONST_MAIN_WILD_ADDED_WEIGHTS);
            WeightKeys.Add(STR_CONST_FREE_FIRST_WILDS);
            WeightKeys.Add(STR_CONST_FREE_SECOND_WILDS);
            WeightKeys.Add(STR_CONST_FREE_THIRD_WILDS);
            WeightKeys.Add(STR_CONST_SPINS_BETWEEN_CHANGE);
        }

        #endregion

        #region Public Methods and Operators

        public int GetPlanchetteSymbolDestination()
        {
            return GetWeightTable(STR_CONST_MAIN_HIGH_SYMBOL_WEIGHTS).GetWeightedRandomID();
        }

        public int GetNumberOfSpinsBeforePlanchetteSymbolChange()
        {
            return GetWeightTable(STR_CONST_SPINS_BETWEEN_CHANGE).GetWeightedRandomID();
        }

        public int GetPlanchetteNumberDestination()
        {
            return GetWeightTable(STR_CONST_MAIN_WILD_ADDED_WEIGHTS).GetWeightedRandomID();
        }

        public int GetFreeSpinsWildFirstSet()
        {
            return GetWeightTable(STR_CONST_FREE_FIRST_WILDS).GetWeightedRandomID();
        }

        public int GetFreeSpinsWildSecondSet()
        {
            return GetWeightTable(STR_CONST_FREE_SECOND_WILDS).GetWeightedRandomID();
        }

        public int GetFreeSpinsWildThirdSet()
        {
            return GetWeightTable(STR_CONST_FREE_THIRD_WILDS).GetWeightedRandomID();
        }

        /// <summary>
        /// A new array is built on every call, so a caller that changes its copy affects no other
        /// caller.
        /// </summary>
        public int[] GetHighestSymbolPay()
        {
            int[] wilds = { 0, 0, 50, 100, 200 };
            return wilds;
        }

        /// <summary>
        /// Returns iNum distinct positions. A zero or negative iNum skips the loop and gives an
        /// empty list.
        /// </summary>
        public List<SlotSymbolPosition> GetWildPositions(int iNum)
        {
            var numReels = 5;
            var numRows = 4;
            var posMinX = 0;
            var posMaxX = numReels;
            var posMinY = 1;
            var posMaxY = numRows;

            List<SlotSymbolPosition> newPos = new List<SlotSymbolPosition>();

            for (int i = 0; i < iNum; i++)
            {
                // x is drawn with bounds 0 and numReels, and y with bounds 1 and numRows + 1, so
                // the lowest row asked for is 1. The grid sizes are local literals, not the enum
                // constants.
                int x = SDRandomSingleton.Instance.IntRange(posMinX, posMaxX);
                int y = SDRandomSingleton.Instance.IntRange(posMinY, posMaxY + 1);
                var checkPos = new SlotSymbolPosition(x, y);
                // Duplicates are judged by SlotSymbolPosition's equality. On a repeat, i is
                // stepped back so that slot is drawn again, and the list ends with iNum entries.
                if (newPos.Contains(checkPos))
                {
                    i--;
                    continue;
                }

                newPos.Add(checkPos);
            }

            return newPos;
        }

        #endregion
    }
}

/*
 * Supplies the random outcomes for the VegasHits game: reel stops, bonus wheel results and the
 * initial free-spin count. The constructor registers reel-probability, weight, value and free-spin
 * keys with the base model, and the methods then fetch those tables by the same key strings. For
 * the main and free reel sets, a reel stop comes from a per-reel weight table and is shifted back
 * two positions around the strip; other reel sets use the base behaviour. The wheel methods draw
 * from weight tables, and the upper wheel's stop is turned into a prize by a separate lookup call.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    using UnityEngine;
    using RENNOTIA.Lib;
    using RENNOTIA.Foundation.Desktop.Slot.Hydra.VegasHits;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;

    using Wager;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsMathModel : HydraPhantomMathModel
    {

        #region CONSTANTS

        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_FREE = "Free";
        private const string STR_CONST_A_THROUGH_D_ONLY = "AThroughDOnly";
        private const string STR_CONST_CHIPS_ONLY = "ChipsOnly";



        /// <summary>
        /// One weight table name per reel, in reel order. GetNextReelStop indexes this array with
        /// the reel number, so it must hold an entry for each of the five reels.
        /// </summary>
        private string[] str_Main_Weights = new string[]
        {
            "MainWeightedReel1",
            "MainWeightedReel2",
            "MainWeightedReel3",
            "MainWeightedReel4",
            "MainWeightedReel5"
        };
        private string[] str_Free_Weights = new string[]
        {
            "FreeWeightedReel1",
            "FreeWeightedReel2",
            "FreeWeightedReel3",
            "FreeWeightedReel4",
            "FreeWeightedReel5"
        };

        /// <summary>
        /// Weight tables for the two wheels. Their weighted IDs are returned directly as the lower
        /// wheel prize and the upper wheel stop.
        /// </summary>
        private const string STR_CONST_LOWER_WHEEL_WEIGHTS = "LowerWheelWeights";
        private const string STR_CONST_UPPER_WHEEL_WEIGHTS = "UpperWheelWeights";

        /// <summary>
        /// Value list read by GetUpperWheelPrize and indexed by an upper wheel stop. The
        /// constructor uses the same constant to register it, so registration and lookup share one
        /// key.
        /// </summary>
        private const string STR_CONST_UPPER_WHEEL_PRIZES = "UpperWheelPrizes ";

        /// <summary>
        /// Value list read at indexes 0 to 4 by GetNumberOfInitialFreeSpins, so it needs at least
        /// five entries.
        /// </summary>
        private const string STR_CONST_FREE_SPINS_AWARDED = "FreeSpinsAwarded";

        #endregion

        #region CONSTRUCTOR

        public VegasHitsMathModel()
            : base()
        {
            int i = 0;

            // Registered in the order main, free, A-through-D, chips only, which is the same order
            // as the REEL_SET_ ids 0 to 3 in VegasHitsSlotEnums.
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);
            ReelProbKeys.Add(STR_CONST_A_THROUGH_D_ONLY);
            ReelProbKeys.Add(STR_CONST_CHIPS_ONLY);

            // Main and free keys are added alternately: reel 1 main, reel 1 free, and so on. The
            // bound of 5 matches the length of both name arrays.
            for (i = 0; i < 5; i++)
            {
                WeightKeys.Add(str_Main_Weights[i]);
                WeightKeys.Add(str_Free_Weights[i]);
            }
            WeightKeys.Add(STR_CONST_LOWER_WHEEL_WEIGHTS);
            WeightKeys.Add(STR_CONST_UPPER_WHEEL_WEIGHTS);

            ValueKeys.Add(STR_CONST_UPPER_WHEEL_PRIZES);
            ValueKeys.Add(STR_CONST_FREE_SPINS_AWARDED);

            FreeSpinKeys.Add(STR_CONST_FREE_SPINS_AWARDED);
            FreeSpinKeys.Add(STR_CONST_FREE_SPINS_AWARDED);
        }

        #endregion

        #region EXPOSED METHODS

        /// <summary>
        /// The weighted ID is shifted back two positions with wrap-around. Adding nSymbols before
        /// subtracting keeps the sum from going negative before the modulo. For a strip of 20
        /// symbols, ID 5 gives (5 + 20 - 2) % 20 = 3, and ID 0 gives 18.
        /// </summary>
        public override int GetNextReelStop(int iReelSetId, int iReel)
        {
            int nSymbols = ReelProbs[iReelSetId][iReel].Length;
            int magicNumber = 2;
            if (iReelSetId == VegasHitsSlotEnums.REEL_SET_MAIN)
            {
                PhantomWeightTable reelWeight = GetWeightTable(str_Main_Weights[iReel]);
                int iStop = reelWeight.GetWeightedRandomID();
                return ((iStop + nSymbols - magicNumber))%nSymbols;
            }
            else if (iReelSetId == VegasHitsSlotEnums.REEL_SET_FREE)
            {
                PhantomWeightTable reelWeight = GetWeightTable(str_Free_Weights[iReel]);
                int iStop = reelWeight.GetWeightedRandomID();
                return ((iStop + nSymbols - magicNumber))%nSymbols;
            }
            // Reel sets other than main and free, such as A-through-D and chips only, keep the
            // base stop logic.
            return base.GetNextReelStop(iReelSetId, iReel);
        }

        public int GetLowerWheelPrize()
        {
            return GetWeightTable(STR_CONST_LOWER_WHEEL_WEIGHTS).GetWeightedRandomID();
        }

        /// <summary>
        /// The result is only a wheel position; pass it to GetUpperWheelPrize to get the prize.
        /// </summary>
        public int GetUpperWheelStop()
        {
            int iStop = GetWeightTable(STR_CONST_UPPER_WHEEL_WEIGHTS).GetWeightedRandomID();
            return iStop; 
        }

        public int GetUpperWheelPrize(int iWheelStop)
        {
            return GetArrayListValueAt(STR_CONST_UPPER_WHEEL_PRIZES, iWheelStop);
        }

        /// <summary>
        /// Maps the bonus symbol count to one of five free-spin entries. For example, 13 reads
        /// entry 1, 1 reads entry 3 and 5 reads entry 4. Counts 0 to 15 other than 9 are listed; 9
        /// and any other count return 0 without reading the table.
        /// </summary>
        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            switch (nBonusSymbols)
            {
                case 15:
                case 11:
                case 10:
                case 7:
                case 3:
                    return GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 0);
                case 13:
                    return GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 1);
                case 14:
                case 12:
                case 8:
                case 6:
                case 4:
                case 2:
                case 0:
                    return GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 2);
                case 1:
                    return GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 3);
                case 5:
                    return GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 4);
                default:
                    return 0;

            }
            
        }

        #endregion
    }
}

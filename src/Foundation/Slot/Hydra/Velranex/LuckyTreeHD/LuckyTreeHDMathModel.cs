/*
 * Supplies the math for a five-column, three-row slot. Named reel, weight and value data are
 * registered by key, then read back to build pick-em prize lists, decide on and place random
 * wilds, scale pick-em pays by the bet, and look up free-spin awards. InitMathVars builds the pick
 * symbol pay table, which GetCalculatedPayoutAmounts needs, so it must run first. IDs drawn from
 * weight tables either index value lists or, for wild drops, become a 15-position mask.
 */
using HydraDLL;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD
{
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]
    public class LuckyTreeHDMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Each key is filed under its kind: reel probabilities, weight tables or value lists.
        /// Every key the methods below read is registered here.
        /// </summary>
        public LuckyTreeHDMathModel ()
        {
            this.ReelProbKeys.Add (STR_CONST_MAIN);
            this.ReelProbKeys.Add (STR_CONST_FREE);
            this.WeightKeys.Add (STR_CONST_LOW_PICKEM_WEIGHTS);
            this.WeightKeys.Add (STR_CONST_HIGH_PICKEM_WEIGHTS);
            this.WeightKeys.Add (STR_CONST_PICKEM_SYMBOL_WEIGHTS);
            this.WeightKeys.Add (STR_CONST_BASE_RANDOM_WILD);
            this.WeightKeys.Add (STR_CONST_BASE_RANDOM_WILD_DISTRIBUTION);
            this.WeightKeys.Add (STR_CONST_FS_RANDOM_WILD_DISTRIBUTION);
            this.ValueKeys.Add (STR_CONST_FS_AWARDED);
            this.ValueKeys.Add (STR_CONST_PICK_SYMBOL_A_PAYS);
            this.ValueKeys.Add (STR_CONST_PICK_SYMBOL_B_PAYS);
            this.ValueKeys.Add (STR_CONST_PICK_SYMBOL_C_PAYS);
            this.ValueKeys.Add (STR_CONST_PICK_SYMBOL_D_PAYS);
            this.ValueKeys.Add (STR_CONST_PICK_SYMBOL_E_PAYS);
            this.ValueKeys.Add (STR_CONST_MIXED_WILD_PAYS);
            this.ValueKeys.Add (STR_CONST_LOW_PICK_VALUES);
            this.ValueKeys.Add (STR_CONST_HIGH_PICK_VALUES);
        }

        public override void InitMathVars ()
        {
            base.InitMathVars ();
            // This must run before GetCalculatedPayoutAmounts, which reads the table it fills.
            InitPickemPayoutTable ();
        }

        /// <summary>
        /// Builds three sphere prizes, all of prize type 0. One comes from HighPickValues at the ID
        /// drawn from the high table, and two come from LowPickValues at IDs drawn from the low
        /// table. The list is shuffled so the high prize is not always first.
        /// </summary>
        public PhantomPickemPrizeList GetPickemSphereScript ()
        {
            PhantomPickemPrizeList pPickemPrizeList = new PhantomPickemPrizeList ();
            PhantomWeightTable weightTable = this.Loader.GetWeightTable (STR_CONST_LOW_PICKEM_WEIGHTS);
            pPickemPrizeList.AddPrize (GetArrayListValueAt (STR_CONST_HIGH_PICK_VALUES, GetWeightTable (STR_CONST_HIGH_PICKEM_WEIGHTS).GetWeightedRandomID ()), 0);
            int weightedRandomID = weightTable.GetWeightedRandomID ();
            pPickemPrizeList.AddPrize (GetArrayListValueAt (STR_CONST_LOW_PICK_VALUES, weightedRandomID), 0);
            // The first low ID's weight is removed from the same table before the second low draw.
            weightTable.RemoveWeight (weightedRandomID);
            weightedRandomID = weightTable.GetWeightedRandomID ();
            pPickemPrizeList.AddPrize (GetArrayListValueAt (STR_CONST_LOW_PICK_VALUES, weightedRandomID), 0);
            pPickemPrizeList.Shuffle ();
            return pPickemPrizeList;
        }

        /// <summary>
        /// Adds each symbol ID as many times as its weight, all as prize type 1, then shuffles.
        /// With weights {3, 2, 0} the list before shuffling is 0, 0, 0, 1, 1. Its length is the
        /// weight sum, and a zero-weight symbol never appears.
        /// </summary>
        public PhantomPickemPrizeList GetSymbolPickemScript ()
        {
            int symbolID = 0;
            int i = 0;
            PhantomPickemPrizeList pPickemPrizeList = new PhantomPickemPrizeList ();
            PhantomWeightTable weightTable = GetWeightTable (STR_CONST_PICKEM_SYMBOL_WEIGHTS);
            symbolID = 0;
            while (symbolID < weightTable.GetNumberOfItems ())
            {
                int weightForUniqueID = weightTable.GetWeightForUniqueID (symbolID);
                for (i = 0; i < weightForUniqueID; i++)
                {
                    pPickemPrizeList.AddPrize (symbolID, 1);
                }
                symbolID++;
            }
            pPickemPrizeList.Shuffle ();
            return pPickemPrizeList;
        }

        /// <summary>
        /// Row i holds the raw pays for pick symbol E at 0 through A at 4. That makes five rows,
        /// matching PICKEM_SYM_COUNT.
        /// </summary>
        private void InitPickemPayoutTable ()
        {
            this.PickemPayOutCalculated = new PhantomArrayList<LuckyTreeHDPickemPayObject> ();
            this.PickemPayOutTable = new int[5][];
            this.PickemPayOutTable[0] = GetArrayList (STR_CONST_PICK_SYMBOL_E_PAYS).ToArray ();
            this.PickemPayOutTable[1] = GetArrayList (STR_CONST_PICK_SYMBOL_D_PAYS).ToArray ();
            this.PickemPayOutTable[2] = GetArrayList (STR_CONST_PICK_SYMBOL_C_PAYS).ToArray ();
            this.PickemPayOutTable[3] = GetArrayList (STR_CONST_PICK_SYMBOL_B_PAYS).ToArray ();
            this.PickemPayOutTable[4] = GetArrayList (STR_CONST_PICK_SYMBOL_A_PAYS).ToArray ();
        }

        /// <summary>
        /// Builds one bet-scaled pay object per table row. The same list instance is cleared and
        /// refilled on every call, so a list returned earlier changes with the next call.
        /// </summary>
        public PhantomArrayList<LuckyTreeHDPickemPayObject> GetCalculatedPayoutAmounts (long betAmount)
        {
            this.PickemPayOutCalculated.Clear ();
            for (int i = 0; i < this.PickemPayOutTable.Length; i++)
            {
                this.PickemPayOutCalculated.Add (new LuckyTreeHDPickemPayObject (this.PickemPayOutTable[i], betAmount));
            }
            return this.PickemPayOutCalculated;
        }

        public bool ShouldDoRandomWildDrop ()
        {
            // A drawn ID of 0 means no drop, and any other ID means a drop.
            return GetWeightTable (STR_CONST_BASE_RANDOM_WILD).GetWeightedRandomID () != 0;
        }

        /// <summary>
        /// Draws an ID from the base or free-spin distribution table and turns it into a 15-entry
        /// mask, one entry per visible position. Each true entry becomes a wild at that position.
        /// </summary>
        public PhantomArrayList<SlotSymbolPosition> GetListOfRandomWildDrops (bool bDoingFreeSpins)
        {
            PhantomArrayList<SlotSymbolPosition> listOfRandomWildDrops = new PhantomArrayList<SlotSymbolPosition> ();

            string key = (!bDoingFreeSpins) ? STR_CONST_BASE_RANDOM_WILD_DISTRIBUTION : STR_CONST_FS_RANDOM_WILD_DISTRIBUTION;
            List<bool> wildMask = IntToBoolVector (GetWeightTable (key).GetWeightedRandomID (), 15, true);
            // Position idx maps to column idx % 5 and to a 1-based row. For example, idx 7 gives
            // column 2, row 2, and idx 14 gives column 4, row 3.
            for (int idx = 0; idx < 15; idx++)
            {
                int symbolIndex = idx % 5;
                int rowFromConfigIndex = GetVisibleRowFromConfigIndex (idx);
                if (wildMask[idx])
                {
                    listOfRandomWildDrops.Add (new SlotSymbolPosition (symbolIndex, rowFromConfigIndex));
                }
            }
            return listOfRandomWildDrops;
        }

        /// <summary>
        /// Maps 0–4 to row 1, 5–9 to row 2, and every other value, negatives included, to row 3.
        /// The initial -1 is always overwritten.
        /// </summary>
        private int GetVisibleRowFromConfigIndex (int index)
        {
            int result = -1;
            if (index >= 0 && index <= 4)
            {
                result = 1;
            }
            else if (index >= 5 && index <= 9)
            {
                result = 2;
            }
            else
            {
                result = 3;
            }
            return result;
        }

        public int[] GetMixedWildPay ()
        {
            return GetArrayList (STR_CONST_MIXED_WILD_PAYS).ToArray ();
        }

        public override int GetNumberOfInitialFreeSpins (int nBonusSymbols)
        {
            // Reads the FreeSpinsAwarded entry at index nBonusSymbols, so three bonus symbols read
            // entry 3.
            return GetArrayListValueAt (STR_CONST_FS_AWARDED, nBonusSymbols);
        }

        public override int GetNumberOfRetriggerFreeSpins (int nBonusSymbols)
        {
            // A retrigger awards the same count as an initial trigger with the same number of
            // bonus symbols.
            return GetNumberOfInitialFreeSpins (nBonusSymbols);
        }

        /// <summary>
        /// These keys are the only link between the methods and their data, and the constructor
        /// registers each one.
        /// </summary>
        private const string STR_CONST_MAIN = "Main";

        private const string STR_CONST_FREE = "Free";

        private const string STR_CONST_LOW_PICKEM_WEIGHTS = "LowPickWeightTable";

        private const string STR_CONST_HIGH_PICKEM_WEIGHTS = "HighPickWeightTable";

        private const string STR_CONST_PICKEM_SYMBOL_WEIGHTS = "PickSymbolWeights";

        private const string STR_CONST_BASE_RANDOM_WILD = "BaseRandomWildWillHappen";

        private const string STR_CONST_BASE_RANDOM_WILD_DISTRIBUTION = "BaseRandomWildDistribution";

        private const string STR_CONST_FS_RANDOM_WILD_DISTRIBUTION = "FSRandomWildDistribution";

        private const string STR_CONST_FS_AWARDED = "FreeSpinsAwarded";

        private const string STR_CONST_PICK_SYMBOL_A_PAYS = "PickSymbolAPays";

        private const string STR_CONST_PICK_SYMBOL_B_PAYS = "PickSymbolBPays";

        private const string STR_CONST_PICK_SYMBOL_C_PAYS = "PickSymbolCPays";

        private const string STR_CONST_PICK_SYMBOL_D_PAYS = "PickSymbolDPays";

        private const string STR_CONST_PICK_SYMBOL_E_PAYS = "PickSymbolEPays";

        private const string STR_CONST_MIXED_WILD_PAYS = "MixedWildPays";

        private const string STR_CONST_LOW_PICK_VALUES = "LowPickValues";

        private const string STR_CONST_HIGH_PICK_VALUES = "HighPickValues";

        /// <summary>
        /// Raw pays per pick symbol in E-to-A row order, filled by InitPickemPayoutTable.
        /// </summary>
        private int[][] PickemPayOutTable;

        /// <summary>
        /// The one list instance that GetCalculatedPayoutAmounts refills and returns.
        /// </summary>
        private PhantomArrayList<LuckyTreeHDPickemPayObject> PickemPayOutCalculated;
    }
}

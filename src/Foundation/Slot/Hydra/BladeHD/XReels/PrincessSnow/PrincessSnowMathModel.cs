/*
 * Registers the game's reel-probability, weight-table, value and free-spin keys with the base math
 * model, then answers game queries by drawing from those weight tables or reading values by index.
 * ResetReelProbs has to run before GetRevealSymbols on each spin, because it is what sets the two
 * mystery picks that GetRevealSymbols returns. The other getters look tables up by key and keep no
 * state of their own.
 */
using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;
using Object = UnityEngine.Object;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.XReels.PrincessSnow
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PrincessSnowMathModel : HydraPhantomMathModel
    {
        private const string REEL_SET_MAIN = "Main";
        private const string REEL_SET_FREE = "Free";
        private const string STR_CONST_MYST1_SWAP_BASE = "MYST1_Swap_Base";
        private const string STR_CONST_MYST2_SWAP_BASE = "MYST2_Swap_Base";
        private const string STR_CONST_MYST1_SWAP_FS = "MYST1_Swap_FS";
        private const string STR_CONST_CASHOUT_MULT9 = "Cashout_Mult9";
        private const string STR_CONST_CASHOUT_MULT5 = "Cashout_Mult5";
        private const string STR_CONST_CASHOUT_MULT3 = "Cashout_Mult3";
        private const string STR_CONST_CASHOUT_MULT1 = "Cashout_Mult1";
        private const string STR_CONST_CASHOUT_PREFIX = "Cashout_Mult";
        private const string STR_CONST_BONUS_PAY = "Bonus_Pay";
        private const string STR_CONST_FS_COUNT = "FS_Count";

        private const string STR_CONST_MULTIPLIER_INCREMENT = "Multiplier_Increment";
        private const string STR_CONST_BONUS_GUARANTEE = "BonusGuarantee";
        private const string STR_CONST_FREESPIN_MULTIPLIER = "FreeSpin_Multiplier";

        /// <summary>
        /// Symbol IDs drawn in ResetReelProbs. They keep their last values until the next call and
        /// are zero before the first call.
        /// </summary>
        private int _iMysteryPick1;
        private int _iMysteryPick2;

        public PrincessSnowMathModel()
        {
            // The base model can only find a table whose name is added to these key lists. The
            // getters below use the same constants, so renaming a key here means changing it in
            // both places.
            ReelProbKeys.Add(REEL_SET_MAIN);
            ReelProbKeys.Add(REEL_SET_FREE);

            WeightKeys.Add(STR_CONST_MYST1_SWAP_BASE);
            WeightKeys.Add(STR_CONST_MYST2_SWAP_BASE);
            WeightKeys.Add(STR_CONST_MYST1_SWAP_FS);

            WeightKeys.Add(STR_CONST_CASHOUT_MULT9);
            WeightKeys.Add(STR_CONST_CASHOUT_MULT5);
            WeightKeys.Add(STR_CONST_CASHOUT_MULT3);
            WeightKeys.Add(STR_CONST_CASHOUT_MULT1);

            ValueKeys.Add(STR_CONST_MULTIPLIER_INCREMENT);
            ValueKeys.Add(STR_CONST_BONUS_GUARANTEE);

            FreeSpinKeys.Add(STR_CONST_FS_COUNT);
            FreeSpinKeys.Add(STR_CONST_FS_COUNT);
        }

        public override void ResetReelProbs(bool bDoingFreeSpins)
        {
            base.ResetReelProbs(bDoingFreeSpins);

            // In free spins a single table decides both picks, so both mystery symbols reveal as
            // the same symbol.
            if (bDoingFreeSpins)
            {
                _iMysteryPick1 = this.GetWeightTable(STR_CONST_MYST1_SWAP_FS).GetWeightedRandomID();
                _iMysteryPick2 = _iMysteryPick1; 
            }
            else
            {
                // In the base game each mystery symbol is drawn from its own table, so the two
                // picks may differ.
                _iMysteryPick1 = GetWeightTable(STR_CONST_MYST1_SWAP_BASE).GetWeightedRandomID();
                _iMysteryPick2 = GetWeightTable(STR_CONST_MYST2_SWAP_BASE).GetWeightedRandomID();

                // if 2nd pick is this ID just pick 1 mystery symbol
                if (_iMysteryPick2 == PrincessSnowSlotEnums.SYMBOL_MYST1)
                {
                    // For example, a first pick of 4 and a second pick of SYMBOL_MYST1 (14) leave
                    // both picks at 4.
                    _iMysteryPick2 = _iMysteryPick1;
                }
            }
        }

        public int[] GetRevealSymbols()
        {
            // Index 0 holds the first mystery pick and index 1 the second. A new array is built on
            // each call.
            int[] revealSym = new int[] { _iMysteryPick1, _iMysteryPick2 };
            return revealSym;
        }

        public int GetMultiplierForNextSpin(int iSymbolID)
        {
            // Reads the increment stored at the symbol's ID and adds one. A stored 2 gives a
            // multiplier of 3, and a stored 0 gives 1.
            return GetArrayListValueAt(STR_CONST_MULTIPLIER_INCREMENT, iSymbolID) + 1;
        }

        public int GetFreeSpinMultiplier()
        {
            return GetArrayListValueAt(STR_CONST_FREESPIN_MULTIPLIER, 0);
        }

        public int GetBonusGuarantee()
        {
            return GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE, 0);
        }

        public int GetCashoutMultiplier(int iMultipler)
        {
            // The table name is built by appending the number to the prefix, so 9 reads
            // Cashout_Mult9. Only 9, 5, 3 and 1 match tables registered in the constructor.
            return GetWeightTable(STR_CONST_CASHOUT_PREFIX + iMultipler).GetWeightedRandomID();
        }

        public int GetBonusPay(int iNumberOfBonusSymbols)
        {
            // The bonus symbol count is used directly as the index into the Bonus_Pay list.
            return GetArrayListValueAt(STR_CONST_BONUS_PAY, iNumberOfBonusSymbols);
        }

        public int[] GetBonusPays()
        {
            // Returns the whole Bonus_Pay list as an array, indexed the same way as GetBonusPay.
            return GetArrayList(STR_CONST_BONUS_PAY).ToArray();
        }
    }
}

/*
 * Extends the shared math model with a weighted mystery jackpot and a fixed free-spin bonus pay
 * table. The constructor registers the reel, weight, value and free-spin keys the base class
 * reads. Before the mystery symbols of each base-game spin are set, a jackpot type is rolled from
 * the MysteryJackpots weights, or taken from the cheat field, and kept for later pay lookups.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers
{
    public partial class BlazingPeppersMathModel : HydraPhantomMathModel
    {
        public const int    JACKPOT_TYPE_INVALID = -1;
        public const int    JACKPOT_TYPE_NONE    = 0;
        public const int    JACKPOT_TYPE_MINOR   = 1;
        public const int    JACKPOT_TYPE_MAJOR   = 2;
        public const int    JACKPOT_TYPE_LAST    = 2;
        public int          CHEAT_iJackpotType   = JACKPOT_TYPE_INVALID;
        /// <summary>
        /// Holds 0 (JACKPOT_TYPE_NONE) until the first roll.
        /// </summary>
        int                 iJackpotType;
        const string        JACKPOT_WEIGHT_TABLE = "MysteryJackpots";
        const string        JACKPOT_VALUES       = "JackpotValues";
         public BlazingPeppersMathModel()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");
            WeightKeys.Add(JACKPOT_WEIGHT_TABLE);
            ValueKeys.Add(JACKPOT_VALUES);
            FreeSpinKeys.Add("FSCount"); //FS add bonus = index 0
            FreeSpinKeys.Add("FSCount"); //FS retrigger = index 1
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // Free spins do not reroll, so they keep the jackpot type from the last base-game
            // roll.
            if (!bDoingFreeSpins) { //mystery jackpots don't change in FS
                RollForMysteryJackpot();
            }
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected void RollForMysteryJackpot()
        {
            iJackpotType = CHEAT_iJackpotType == JACKPOT_TYPE_INVALID ? GetWeightTable(JACKPOT_WEIGHT_TABLE).GetWeightedRandomID() : CHEAT_iJackpotType;
        }
        public int GetMysteryJackpotType()
        {
            return iJackpotType;
        }
        public int GetJackpotPay(int iJackpotID)
        {
            // iJackpotID indexes the JackpotValues list directly, so JACKPOT_TYPE_NONE reads entry
            // 0.
            return GetArrayListValueAt(JACKPOT_VALUES, iJackpotID);
        }
        public int GetCurrentJackpotPay()
        {
            return GetJackpotPay(iJackpotType);
        }
        public int GetCurrentFreeSpinBonusPay(int iBonusSymbolsLanded)
        {
            // Three bonus symbols pay 3, four pay 10, and five or more pay 25; fewer than three
            // pay 0.
            if (iBonusSymbolsLanded < 3)
            {
                return 0;
            }
            else if (iBonusSymbolsLanded == 3)
            {
                return 3;
            }
            else if (iBonusSymbolsLanded == 4)
            {
                return 10;
            }
            else
            {
                return 25;
            }
        }
    }
}

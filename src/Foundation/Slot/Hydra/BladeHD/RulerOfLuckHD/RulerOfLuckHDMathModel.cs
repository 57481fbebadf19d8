/*
 * Supplies this game's random draws on top of HydraPhantomMathModel: the constructor registers the
 * table keys, and the overrides steer feature reel stops and bonus symbol replacement.
 * SetMysteryReplacementSymbols draws a jackpot flag once per call, and GetMysteryReplacementSymbol
 * reads that flag to turn BONUS clumps into FC_BONUS. For the feature reel set, stops come from a
 * weighted prize table shifted onto the feature strip. Public getters expose the feature strip,
 * jackpot prizes, the bonus guarantee value and per-reel wild multipliers.
 */
using UnityEngine;
using UnityEngine.SceneManagement;
using P31.Debug;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.RulerOfLuckHD
{
    public class RulerOfLuckHDMathModel : HydraPhantomMathModel
    {
        // weight keys
        private const string STR_MAIN = "Main"; // base and FS use a single reelset, with weights keyed "Main"
        private const string STR_CONST_NUM_FS = "NumFreeSpins";
        private const string STR_CONST_NUM_RETRIGGER_FS = "NumRetriggeredSpins";
        private const string STR_CONST_BONUS_WATERMARK_WEIGHT = "BonusWatermark";
        private const string STR_CONST_WEIGHTED_REEL_PRIZE = "WeightedReelPrize";
        private const string STR_CONST_BONUS_GUARANTEE = "BonusGuarantee";
        private const string STR_CONST_FEATURE_REEL_STRIP = "FeatureReelStrip";
        private const string STR_CONST_JACKPOT_VALUES = "JackpotValues";

        // sym generation constants
        private string[] strBaseWildMultiplier = new string[] { "Wild_Mult_Reel_1", "Wild_Mult_Reel_2", "Wild_Mult_Reel_3", "Wild_Mult_Reel_4", "Wild_Mult_Reel_5", "Wild_Mult_Reel_6" };
        private string[] strFSWildMultiplier = new string[] { "Wild_Mult_Reel_1_FS", "Wild_Mult_Reel_2_FS", "Wild_Mult_Reel_3_FS", "Wild_Mult_Reel_4_FS", "Wild_Mult_Reel_5_FS", "Wild_Mult_Reel_6_FS" };

        /// <summary>
        /// Written by SetMysteryReplacementSymbols and read by GetMysteryReplacementSymbol; it
        /// keeps its value between calls.
        /// </summary>
        private bool bCanTriggerJackpotThisSpin;
        #region structure
        public RulerOfLuckHDMathModel()
		{
            ReelProbKeys.Add(STR_MAIN);
            ReelProbKeys.Add(STR_MAIN);
            FreeSpinKeys.Add(STR_CONST_NUM_FS);
            FreeSpinKeys.Add(STR_CONST_NUM_RETRIGGER_FS);

            // Registers six base and six free-spin wild multiplier keys, one per reel, which
            // GetWildMultiplier later picks by reel index.
            foreach (string s in strBaseWildMultiplier)
            {
                WeightKeys.Add(s);
            }
            foreach (string s in strFSWildMultiplier)
            {
                WeightKeys.Add(s);
            }
            WeightKeys.Add(STR_CONST_BONUS_WATERMARK_WEIGHT);
            WeightKeys.Add(STR_CONST_WEIGHTED_REEL_PRIZE);

            ValueKeys.Add(STR_CONST_BONUS_GUARANTEE);
            ValueKeys.Add(STR_CONST_FEATURE_REEL_STRIP);
            ValueKeys.Add(STR_CONST_JACKPOT_VALUES);
        }
        #endregion

        #region overrides
        //override so we can ask the feature reelstrip weights for the JP
        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
            if (iReelSetId == RulerOfLuckHDSlotEnums.REEL_SET_FC)
            {
                int iFeatureSymbolID = GetWeightTable(STR_CONST_WEIGHTED_REEL_PRIZE).GetWeightedRandomID();
                int iNumOfGridSlot = GetArrayList(STR_CONST_FEATURE_REEL_STRIP).Count;

                //the J symbol is 3 rows after the Major, but the first symbol in the array has been changed to show the Major above visibly 
                // so we have to do -3 to the value
                int iOffSetValue = -3;

                // Adding iNumOfGridSlot before % keeps the result non-negative, since C# % keeps
                // the sign of the left operand. Example with a 20-slot strip: prize ID 1 gives (1
                // - 3 + 20) % 20 = 18. An empty strip makes the count 0, and the % then throws
                // DivideByZeroException.
                return (iFeatureSymbolID + iOffSetValue + iNumOfGridSlot) % iNumOfGridSlot;                
            }
            else
            {
                return base.GetRandomStopForReel(iReelSetId, iReel);
            }
        }

        //change BONUS to FC_BONUS
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            // True only when the BonusWatermark draw returns 1 outside free spins; it is set
            // before the base call so that replacements made afterwards read this draw.
            bCanTriggerJackpotThisSpin = ((GetWeightTable(STR_CONST_BONUS_WATERMARK_WEIGHT).GetWeightedRandomID() == 1)
            && (!bDoingFreeSpins));

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            // occassionaly, we will drop an extra FC bonus
            if (RulerOfLuckHDSlotEnums.SYMBOL_BONUS == iClumpIndex && bCanTriggerJackpotThisSpin)
            {
                return RulerOfLuckHDSlotEnums.SYMBOL_FC_BONUS;
            }
            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }
        #endregion

        #region public functions
        public int[] GetJackpotFeatureReelProbs()
        {
            return GetArrayList(STR_CONST_FEATURE_REEL_STRIP).ToArray();
        }

        public int GetJackpotFeaturePrize(int iFeatureSymbolID)
        {
            return GetArrayListValueAt(STR_CONST_JACKPOT_VALUES, iFeatureSymbolID);
        }

        public int GetBonusGuaranteeCredits()
        {
            return GetArrayListValueAt(STR_CONST_BONUS_GUARANTEE, 0);
        }

        public int GetWildMultiplier(int iReel, bool bDoingFreeSpins)
        {
            // iReel must be 0 to 5; the weighted random ID itself is the multiplier, and each call
            // makes a new draw.
            return (bDoingFreeSpins) ? GetWeightTable(strFSWildMultiplier[iReel]).GetWeightedRandomID() : GetWeightTable(strBaseWildMultiplier[iReel]).GetWeightedRandomID();
        }
        #endregion
    }
}

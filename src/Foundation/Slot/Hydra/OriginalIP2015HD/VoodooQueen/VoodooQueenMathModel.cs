/*
 * Sets up the game's math. The constructor registers the reel, free-spin, value and weight keys
 * the base model uses, and InitMathVars copies the FreeSpins_TrigPay list into an array.
 * SetMysteryReplacementSymbols makes one weighted draw and stores a small and a large symbol pick
 * in iTempClump before handing off to the base. GetMysteryReplacementSymbol then turns each clump
 * index into a concrete symbol id from those picks, so InitMathVars must run before any
 * replacement pass.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.VoodooQueen
{
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VoodooQueenMathModel : HydraPhantomMathModel
    {
        private const string CONST_STR_REEL_KEY_MAIN = "Main";
        private const string CONST_STR_REEL_KEY_FREE = "Free";
        private const string CONST_STR_NUM_FREE_SPINS = "FreeSpins";
        private const string CONST_STR_FREE_SPINS_LARGE_ARRAY_MULT = "FS_LargeArray_Mult";
        private const string CONST_STR_FREE_SPINS_TRIG_PAY = "FreeSpins_TrigPay";
        private const string CONST_STR_SMALL_ARRAY_SYMBOL = "SmallArray_Symbol";
        private const string CONST_STR_LARGE_ARRAY_SYMBOL = "LargeArray_Symbol";
        private const string CONST_STR_FS_SMALL_ARRAY_SYMBOL = "FSSmallArray_Symbol";
        private const string CONST_STR_FS_LARGE_ARRAY_SYMBOL = "FSLargeArray_Symbol";
        private const string CONST_STR_SYMBOL_CHOICE_INDEX = "SymbolChoice_Index";
        private const string CONST_STR_FS_SYMBOL_CHOICE_INDEX = "FSSymbolChoice_Index";
        /// <summary>
        /// Two picks: [0] serves reels below 5 and [1] serves reel 5 and up. Written by
        /// SetMysteryReplacementSymbols and read by GetMysteryReplacementSymbol.
        /// </summary>
        private int[] iTempClump;
        /// <summary>
        /// Copy of the FreeSpins_TrigPay list, built in InitMathVars and returned as-is by
        /// GetScatterPayout.
        /// </summary>
        private int[] iTriggerPay;

        public VoodooQueenMathModel()
        {
            this.ReelProbKeys.Add("Main");
            this.ReelProbKeys.Add("Free");
            this.FreeSpinKeys.Add("FreeSpins");
            this.FreeSpinKeys.Add("FreeSpins");
            this.ValueKeys.Add("FS_LargeArray_Mult");
            this.ValueKeys.Add("FreeSpins_TrigPay");
            this.ValueKeys.Add("SmallArray_Symbol");
            this.ValueKeys.Add("LargeArray_Symbol");
            this.ValueKeys.Add("FSSmallArray_Symbol");
            this.ValueKeys.Add("FSLargeArray_Symbol");
            this.WeightKeys.Add("SymbolChoice_Index");
            this.WeightKeys.Add("FSSymbolChoice_Index");
        }

        public override void InitMathVars()
        {
            // Allocated here, so SetMysteryReplacementSymbols must not be called before
            // InitMathVars has run.
            this.iTempClump = new int[2];
            base.InitMathVars();
            List<int> listTriggerPay = base.GetArrayList("FreeSpins_TrigPay");
            this.iTriggerPay = new int[listTriggerPay.Count];
            for (int i = 0; i < listTriggerPay.Count; i++)
            {
                this.iTriggerPay[i] = listTriggerPay[i];
            }
        }

        /// <summary>
        /// Reads only entry 0 of FS_LargeArray_Mult.
        /// </summary>
        public int GetFreeSpinsColossalMultiplier() => 
            base.GetArrayListValueAt("FS_LargeArray_Mult", 0);

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            int iReplacementSymbol;
            int iPickIndex = 0;
            // Reel 5 and above read the large pick, and lower reels read the small pick.
            if (iReel >= 5)
            {
                iPickIndex = 1;
            }
            if (this.IsClumpSymbol(iClumpIndex))
            {
                iReplacementSymbol = this.iTempClump[iPickIndex];
                // Small picks 1 and 5 are shifted by the clump index minus 19, so clumps 19–22 map
                // to 1–4 or 5–8. For example, pick 5 at clump 21 gives 5 + 21 - 19 = 7.
                if ((iReplacementSymbol == 1) || (iReplacementSymbol == 5))
                {
                    iReplacementSymbol = (iReplacementSymbol + iClumpIndex) - 0x13;
                    return iReplacementSymbol;
                }
                // Large picks 24 and 32 are shifted by the clump index minus 50, so clumps 50–57
                // map to 24–31 or 32–39. For example, pick 24 at clump 53 gives 27. Any other pick
                // is returned unchanged.
                if ((iReplacementSymbol == 0x18) || (iReplacementSymbol == 0x20))
                {
                    iReplacementSymbol = (iReplacementSymbol + iClumpIndex) - 0x32;
                }
                return iReplacementSymbol;
            }
            // An index that is not a clump comes back as itself.
            iReplacementSymbol = iClumpIndex;
            return iReplacementSymbol;
        }

        /// <summary>
        /// Ignores iSymbolID and returns the shared iTriggerPay array itself, so a caller that
        /// writes into it changes what every later call returns.
        /// </summary>
        public int[] GetScatterPayout(int iSymbolID) => 
            this.iTriggerPay;

        public bool IsBonusSymbol(int iSymbolID) => 
            (this.IsMainBonusSymbol(iSymbolID) || this.IsColossalBonusSymbol(iSymbolID));

        protected bool IsClumpSymbol(int iClumpIndex) => 
            (this.IsMainClumpSymbol(iClumpIndex) || this.IsColossalClumpSymbol(iClumpIndex));

        /// <summary>
        /// Only ids 48 and 49 count.
        /// </summary>
        protected bool IsColossalBonusSymbol(int iSymbolID)
        {
            bool bIsBonus = false;
            if ((iSymbolID == 0x30) || (iSymbolID == 0x31))
            {
                bIsBonus = true;
            }
            return bIsBonus;
        }

        /// <summary>
        /// Accepts the eight ids 50 through 57.
        /// </summary>
        protected bool IsColossalClumpSymbol(int iClumpIndex) => 
            ((((iClumpIndex == 50) || (iClumpIndex == 0x33)) || ((iClumpIndex == 0x34) || (iClumpIndex == 0x35))) || (((iClumpIndex == 0x36) || (iClumpIndex == 0x37)) || ((iClumpIndex == 0x38) || (iClumpIndex == 0x39))));

        /// <summary>
        /// Only ids 17 and 18 count.
        /// </summary>
        protected bool IsMainBonusSymbol(int iSymbolID)
        {
            bool bIsBonus = false;
            if ((iSymbolID == 0x11) || (iSymbolID == 0x12))
            {
                bIsBonus = true;
            }
            return bIsBonus;
        }

        /// <summary>
        /// Accepts ids 19 through 22.
        /// </summary>
        protected bool IsMainClumpSymbol(int iClumpIndex) => 
            (((iClumpIndex == 0x13) || (iClumpIndex == 20)) || ((iClumpIndex == 0x15) || (iClumpIndex == 0x16)));

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            string key = bDoingFreeSpins ? "FSSymbolChoice_Index" : "SymbolChoice_Index";
            // One weighted draw picks a row, and that same index reads both the small and the
            // large symbol list, so the two picks always come from the same row.
            int weightedRandomID = base.GetWeightTable(key).GetWeightedRandomID();
            this.iTempClump[0] = bDoingFreeSpins ? base.GetArrayListValueAt("FSSmallArray_Symbol", weightedRandomID) : base.GetArrayListValueAt("SmallArray_Symbol", weightedRandomID);
            this.iTempClump[1] = bDoingFreeSpins ? base.GetArrayListValueAt("FSLargeArray_Symbol", weightedRandomID) : base.GetArrayListValueAt("LargeArray_Symbol", weightedRandomID);
            // The picks are kept in iTempClump and read per symbol by GetMysteryReplacementSymbol
            // as the base rebuilds the strips.
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }
    }
}

using System;

using UnityEngine;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD.GreatWall2
{
    /// <summary>
    /// Great wall2 math model.
    /// Used to handle the creation of game outcomes in math time
    /// 
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GreatWall2MathModel : HydraPhantomMathModel
    {
        private const  String   STR_CONST_MAIN              = "Main";
        private const  String   STR_CONST_FREE              = "Free";

        private const  String   STR_CONST_BASE_CLUMP_CHOICE = "BaseClumpChoice";

        /// <summary>
        /// This key ends with a trailing space, and the lookup must match the configured name
        /// exactly.
        /// </summary>
        private const  String   STR_CONST_FREE_SPINS_AWARDED = "FreeSpinsAwarded ";

        /// <summary> whether or not a symbol has been locked from trigger </summary>
        private Boolean     bIsSymbolLocked;
        /// <summary> the symbol chosen for the mystery symbol </summary>
        private Int32       iClumpChoice                = -1;
        /// <summary> the specific symbol that the mystery symbol would lock onto </summary>
        private Int32       iLockedSymbol               = -1;


        //METHODS
        public GreatWall2MathModel()
        {
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);
            // "Free" is added twice, so the reel-probability keys hold three entries, one main and
            // two free.
            ReelProbKeys.Add(STR_CONST_FREE);
            
            WeightKeys.Add( STR_CONST_BASE_CLUMP_CHOICE );

            ValueKeys.Add(STR_CONST_FREE_SPINS_AWARDED);
        }


        /// <summary>
        /// Returns -1 whenever no symbol is locked.
        /// </summary>
        private Int32 GetLockedSymbol( Boolean IsSymbolLocked )
        {
            return (IsSymbolLocked) ? iLockedSymbol : -1;
        }


        /// <summary>
        /// Sets the locked symbol.
        /// </summary>
        /// <param name="iLockedSymbolToSet">I locked symbol to set.</param>
        public void SetLockedSymbol(Int32 iLockedSymbolToSet)
        {
            iLockedSymbol = iLockedSymbolToSet;
            if (iLockedSymbol < 0)
            {
                bIsSymbolLocked = false;
            }
            else
            {
                bIsSymbolLocked = true;
            }
        }
        
        
        /// <summary>
        /// Gets the number of free spins awarded.
        /// </summary>
        /// <returns>The number of free spins awarded.</returns>
        /// <param name="iFreeSpinType">I free spin type.</param>
        public int GetNumberOfFreeSpinsAwarded(int iFreeSpinType)
        {
            // Types 1 to 3 read entries 0 to 2 of the award table. Any other type awards 0 spins.
            switch (iFreeSpinType)
            {
                case 1:
                    return this.GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 0);

                case 2:
                    return this.GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 1);

                case 3:
                    return this.GetArrayListValueAt(STR_CONST_FREE_SPINS_AWARDED, 2);

                default:
                    return 0;
            }
        }

        protected override Int32[][][] SetMysteryReplacementSymbols( Boolean bDoingFreeSpins )
        {
            // The locked symbol is used only in free spins with a lock set. Otherwise the clump
            // choice is drawn from the BaseClumpChoice weights, which happens before the base
            // class performs the replacements.
            if (bDoingFreeSpins && bIsSymbolLocked)
            {
                //force lock
                iClumpChoice = GetLockedSymbol( bIsSymbolLocked );
            }
            else
            {
                iClumpChoice = GetWeightTable( STR_CONST_BASE_CLUMP_CHOICE ).GetWeightedRandomID();
            }

            return base.SetMysteryReplacementSymbols( bDoingFreeSpins );
        }



        /// <summary> Handles the replacement of the mystery symbol in the gameboard during math build </summary>
        /// <param name="iClumpIndex"> Random selection of the 2x2 clump anchored by the mystery symbol (not in use for this game) </param>
        /// <param name="iReelSetId"> The currently selected base or free spin reel set id </param>
        /// <param name="iReel"> the current reel width index that we would be replacing a new symbol with </param>
        /// <returns> the symbol value to replace the mystery symbol with </returns>
        protected override Int32 GetMysteryReplacementSymbol( Int32 iClumpIndex, Int32 iReelSetId, Int32 iReel )
        {
            Int32 iReplacementSymbol    = -1;

            // -1 (SYMBOL_CLUMP) means use the clump choice picked for this spin. Any other index
            // is returned unchanged as the symbol.
            if ( iClumpIndex == -1 )
            {
                iReplacementSymbol = iClumpChoice;
            }
            else
            {
                iReplacementSymbol = iClumpIndex;
            }

            return iReplacementSymbol;
        }
    }
}

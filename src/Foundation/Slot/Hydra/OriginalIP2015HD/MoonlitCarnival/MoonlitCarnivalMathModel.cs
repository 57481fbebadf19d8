/*
 * Drives the MoonlitCarnival slot's random outcomes on top of HydraPhantomMathModel. It registers
 * its reel-set, weight-table and value keys, then on each mystery draw picks a wild reel mask and,
 * outside free spins, which of two features fills the negative clump placeholders.
 * MapClumpSymbolToFeatureSymbol replaces those negative clump indexes with Strongman or Swallower
 * symbols. Setting the public _bDoingRespins flag makes SetReelProbs rebuild the active strips
 * from the saved respin sets, and ResetReelProbsAfterRespins rebuilds them from all keys. Two
 * debug settings, a forced clump feature and a forced sword count, live in fields and are read
 * during later draws.
 */
using System;
using Com.RenmeRex.RestKit.CoreData;
using Com.ZaldaZa.LoungeKit.Debug;
using Com.ZaldaZa.LoungeKit.Utils;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MoonlitCarnival {
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class MoonlitCarnivalMathModel : HydraPhantomMathModel {

        // ReelProbKeys
        private const string _STR_REEL_MAIN                       = "Main";
        private const string _STR_REEL_MAIN_RESPIN                = "Respin_Reels";
        private const string _STR_REEL_FREE                       = "FS_Reels";
        private const string _STR_REEL_FREE_RESPIN                = "FS_Respin_Reels";

        // WeightKeys
        private const string _STR_WEIGHT_BASE_CLUMP_CHOICE        = "FeatureClumpChoice";
        private const string _STR_WEIGHT_BASE_WILD_REEL_WEIGHTS   = "BaseWildReelWeights";
        private const string _STR_WEIGHT_FREE_WILD_REEL_WEIGHTS   = "FreeSpinWildReelWeights";

        // ValueKeys
        private const string _STR_VALUE_FS_MULT                   = "FreeSpinTallSymbolMultiplier";
        private const string _STR_VALUE_FS_AWARDED                = "FreeSpinsAwarded";
        private const string _STR_VALUE_FS_AWARDED_STRONGMAN      = "StrongManFreeSpinsAwarded";


        //...........................................................

        private int  _iFeatureChoice  = -1;
        public int _iCheatWildReelConfig = -1;
        private int  _iWildReelConfig = -1;
        private bool _bCheatingNumberOfSwords = false;
        private int _iForceClumpBonusID = -1;
        private int _iSwordCount = 0;

        public bool _bDoingRespins = false;

        public MoonlitCarnivalMathModel () : base() {
            // The respin code addresses reel sets by ids 0 to 3, which line up with this order and
            // with the REEL_SET_* constants.
            this.ReelProbKeys.Add(_STR_REEL_MAIN);
            this.ReelProbKeys.Add(_STR_REEL_MAIN_RESPIN);
            this.ReelProbKeys.Add(_STR_REEL_FREE);
            this.ReelProbKeys.Add(_STR_REEL_FREE_RESPIN);

            this.WeightKeys.Add(_STR_WEIGHT_BASE_CLUMP_CHOICE);
            this.WeightKeys.Add(_STR_WEIGHT_BASE_WILD_REEL_WEIGHTS);
            this.WeightKeys.Add(_STR_WEIGHT_FREE_WILD_REEL_WEIGHTS);

            this.ValueKeys.Add(_STR_VALUE_FS_MULT);
            this.ValueKeys.Add(_STR_VALUE_FS_AWARDED);
            this.ValueKeys.Add(_STR_VALUE_FS_AWARDED_STRONGMAN);
        }

        //...........................................................

        protected override void SetReelProbs(bool bDoingFreeSpins) {
          // While the public respin flag is set, the strips come from the saved respin sets
          // instead of the base setup.
          if (_bDoingRespins) {
            SetReelProbsForRespin(bDoingFreeSpins);
            return;
          }

          base.SetReelProbs(bDoingFreeSpins);
        }
        
        protected override int[][][] SetMysteryReplacementSymbols ( bool bDoingFreeSpins ) {
            // The feature is redrawn only outside free spins, so the choice made when free spins
            // trigger stays fixed for every free spin, respins included.
            if ( !bDoingFreeSpins ) {
                // select 1 of 2 Features for this bonus.
                this._iFeatureChoice = GetWeightTable ( _STR_WEIGHT_BASE_CLUMP_CHOICE ).GetWeightedRandomID();
            }
            // The wild reel mask is redrawn on every call, from the free-spin table in free spins
            // and the base table otherwise. GetFullWildReelsForSwordSwallowerFeature later decodes
            // it.
            _iWildReelConfig = bDoingFreeSpins ? GetWeightTable ( _STR_WEIGHT_FREE_WILD_REEL_WEIGHTS ).GetWeightedRandomID() : GetWeightTable ( _STR_WEIGHT_BASE_WILD_REEL_WEIGHTS ).GetWeightedRandomID();
            return base.SetMysteryReplacementSymbols ( bDoingFreeSpins );
        }

        protected override int GetMysteryReplacementSymbol ( int iClumpIndex, int iReelSetId, int iReel ) {
            // Negative values on the strips are clump placeholders resolved by the feature choice.
            // Zero and above go through the base replacement.
            if ( iClumpIndex < 0 ) {
                return MapClumpSymbolToFeatureSymbol ( iClumpIndex );
            }
            return base.GetMysteryReplacementSymbol ( iClumpIndex, iReelSetId, iReel );
        }

        //...........................................................

        public override int GetNumberOfInitialFreeSpins ( int nBonusSymbols ) {
            // The bonus-symbol count does not change the award. A feature choice of 1 reads the
            // first FreeSpinsAwarded entry. Any other choice, including the initial -1, reads the
            // Strongman entry. The forced clump override is not consulted here.
            return ( _iFeatureChoice == 1 ) ? GetArrayListValueAt ( _STR_VALUE_FS_AWARDED, 0 ) : GetArrayListValueAt ( _STR_VALUE_FS_AWARDED_STRONGMAN, 0 );
        }

        public override int GetNumberOfRetriggerFreeSpins ( int nBonusSymbols ) {
            // Retriggers during free spins add no spins.
            return 0;
        }

        public int GetFSMultiplierForTallSymbol () {
            return GetArrayListValueAt ( _STR_VALUE_FS_MULT, 0 );
        }

        //...........................................................

        // SwordSwallower fills every selected reel with a wild stack.

        public bool[] GetFullWildReelsForSwordSwallowerFeature ( bool m_bDoingFreeSpins ) {
            // read the bits of the reel config id into a bool array, one per reel, so we can show the correct sequence of tall wild reels.
            // eg reel config id 30 = 11110 places a wild reel on each of the first four reels
            bool[] arr = new bool[5];
                
            int iPos = 0;
            // The base game decodes only four reels, so arr[4] stays false there, while free spins
            // decode all five. Example: id 5 = 00101 gives wilds at indexes 2 and 4 in free spins
            // but only index 2 in the base game.
            int iLen = m_bDoingFreeSpins ? 5 : 4;
            int iCounter = 0;
            for ( iPos = 0; iPos < iLen; ++iPos) {
                // Dividing by 2^(4-iPos) and taking the result mod 2 reads bit 4-iPos, so the
                // highest of five bits maps to reel index 0.
                arr[iPos] = (( (int) ( this._iWildReelConfig / System.Math.Pow ( 2, ( 4 - iPos ) ) ) ) % 2) == 1;
                iCounter += arr[iPos] ? 1 : 0;
            }
        
            if ( _bCheatingNumberOfSwords ) {
                // Redraws until the mask shows exactly _iSwordCount reels, capped at the reels read
                // in this mode. With a table that cannot give the count, this loop never ends.
                while ( iCounter != System.Math.Min ( this._iSwordCount, iLen ) ) {
                    iCounter = 0;
                    this._iWildReelConfig = m_bDoingFreeSpins ? GetWeightTable ( _STR_WEIGHT_FREE_WILD_REEL_WEIGHTS ).GetWeightedRandomID() : GetWeightTable ( _STR_WEIGHT_BASE_WILD_REEL_WEIGHTS ).GetWeightedRandomID();
                    for ( iPos = 0; iPos < iLen; ++iPos) {
                        arr[iPos] = (( (int) ( this._iWildReelConfig / System.Math.Pow ( 2, ( 4 - iPos ) ) ) ) % 2) == 1;
                        iCounter += arr[iPos] ? 1 : 0;
                    }
                }
            }
            // The forced count applies to one call only. Both fields are cleared whether or not
            // forcing was active.
            this._bCheatingNumberOfSwords = false;
            this._iSwordCount = 0;
            return arr;
        }

        public int ToggleForceClumpSymbol () {
            // Cycles the forced feature from -1 (off) to 1 (Swallower), then to 0 (Strongman),
            // then back to off, and returns the new state.
            switch ( this._iForceClumpBonusID ) {
                case -1 : this._iForceClumpBonusID = 1;
                    break;
                case 1 : this._iForceClumpBonusID = 0;
                    break;
                case 0 : this._iForceClumpBonusID = -1;
                    break;
            }
            return this._iForceClumpBonusID;
        }

        // for cheating the number of tall reels required for SwordSwallower feature: each call steps from 1 up to 5 tall wild reels, then turns it off
        public int SetSwordCountForCheating () {
            if ( !_bCheatingNumberOfSwords ) {
                this._bCheatingNumberOfSwords = true;
                this._iSwordCount = 1;
                return this._iSwordCount;
            }
            if ( this._iSwordCount < 5 ) {
                this._iSwordCount = this._iSwordCount + 1;
                return this._iSwordCount;
            }
            this._bCheatingNumberOfSwords = false;
            this._iSwordCount = 0;
            return this._iSwordCount;
        }

        public void ResetReelProbsAfterRespins ( bool bDoingFreeSpins ) {
            // Rebuilds ReelProbs from every registered key, replacing the substituted strips that
            // SetReelProbsForRespin wrote.
            this.CreateHydraReelProbs ( this.ReelProbKeys );
        }

        //...........................................................

        private void SetReelProbsForRespin ( bool bDoingFreeSpins ) {

            // Free spins read saved set 3 and write into set 2. The base game reads saved set 1
            // and writes into set 0. Either way, the respin strips take the place of the normal
            // strips in ReelProbs.
            int iSavedProbsId   = bDoingFreeSpins ? 3 : 1;
            int iReelProbsId = bDoingFreeSpins ? 2 : 0;

            // Runs first so the feature choice and wild reel mask are current before clumps are
            // mapped. Its returned array is not used here.
            SetMysteryReplacementSymbols(bDoingFreeSpins);

            int r = 0;
            while ( r < this.SavedReelProbs[iReelProbsId].Length ) {

              // This first assigns a copy of the saved array, then overwrites its entries, so
              // SavedReelProbs keeps its clump indexes for later respins.
              this.ReelProbs[iReelProbsId][r] = (int[]) this.SavedReelProbs[iSavedProbsId][r].Clone();

              int s = 0;
              while ( s < this.SavedReelProbs[iSavedProbsId][r].Length ) {

                // Each saved entry passes through GetMysteryReplacementSymbol. Clump placeholders
                // -1 to -4 become the feature's symbols, and other entries go to the base
                // replacement for saved set iSavedProbsId.
                ReelProbs[iReelProbsId][r][s] = GetMysteryReplacementSymbol ( this.SavedReelProbs[iSavedProbsId][r][s], iSavedProbsId, r );
                s = s + 1;
              }
              r = r + 1;
            }
        }

        private int MapClumpSymbolToFeatureSymbol ( int iClumpIndex ) {
            // When the forced feature is not -1, it overrides the drawn one. A choice of 0 yields
            // Strongman parts; any other value, including -1 before any draw, yields Swallower
            // parts. Example: clump -3 with choice 1 gives SYMBOL_SWALLOWER_C (16).
            int iFeatureChoice = (this._iForceClumpBonusID == -1) ? this._iFeatureChoice : this._iForceClumpBonusID;
            if (iClumpIndex == -1) {
                return (iFeatureChoice == 0) ? MoonlitCarnivalSlotEnums.SYMBOL_STRONGMAN_A : MoonlitCarnivalSlotEnums.SYMBOL_SWALLOWER_A;
            }
            if (iClumpIndex == -2) {
                return (iFeatureChoice == 0) ? MoonlitCarnivalSlotEnums.SYMBOL_STRONGMAN_B : MoonlitCarnivalSlotEnums.SYMBOL_SWALLOWER_B;
            }
            if (iClumpIndex == -3) {
                return (iFeatureChoice == 0) ? MoonlitCarnivalSlotEnums.SYMBOL_STRONGMAN_C : MoonlitCarnivalSlotEnums.SYMBOL_SWALLOWER_C;
            }
            if (iClumpIndex == -4) {
                return (iFeatureChoice == 0) ? MoonlitCarnivalSlotEnums.SYMBOL_STRONGMAN_D : MoonlitCarnivalSlotEnums.SYMBOL_SWALLOWER_D;
            }
            // Indexes below -4 are returned unchanged.
            return iClumpIndex;
        }
    }
}

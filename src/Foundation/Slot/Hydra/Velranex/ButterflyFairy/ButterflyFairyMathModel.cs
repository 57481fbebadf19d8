/*
 * Builds the reel strips for a slot game with two reel sets, where some strip entries are mystery
 * symbols and free spins add extra wilds. In the base game, each spin draws a pattern index from a
 * weight table and turns the packed decimal value for that index into one digit per reel. The same
 * spin draws one row of three mystery symbols. Each free spin draws one mystery symbol and raises
 * a capped counter that sets how many wild entries go on the end of each free-game reel. In free
 * spins, SetReelProbs copies the saved strips into ReelProbs and passes every entry through
 * GetMysteryReplacementSymbol; in both modes it then clears the one-shot override.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
    public class ButterflyFairyMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// SetReelProbs adds wilds only to reel set index 1, which is REEL_SET_FREE in
        /// ButterflyFairySlotEnums.
        /// </summary>
        const string _STR_REEL_MAIN                         = "Main";
        const string _STR_REEL_FREE                         = "Free";

        const string _STR_VALUE_INITIAL_NUM_OF_FREE_SPINS   = "InitialFreeGames";
        const string _STR_VALUE_RETRIGGER_NUM_OF_FREE_SPINS = "RetriggerFreeGames";
        const string _STR_VALUE_PATTERN_ARRAY               = "PatternArray";
        const string _STR_VALUE_BG_SYMBOL_PREFIX            = "BGSymbol";
        const string _STR_VALUE_MAX_FREE_GAMES              = "MaxFreeGames";
        const string _STR_VALUE_MAX_ADDED_WILDS             = "MaxAddedWilds";
        const string _STR_VALUE_ADDED_WILDS_PER_FG_REEL     = "AddedWildsPerSpin";

        const string _STR_WEIGHT_SYMBOL_INDEX_PREFIX        = "SymbolIndex";
        const string _STR_WEIGHT_PATTERN_INDEX              = "PatternIndex";
        const string _STR_WEIGHT_FS_SYMBOL                  = "FGSymbol";

        /// <summary>
        /// One weight table is registered for each pattern index, SymbolIndex0 to SymbolIndex64, so
        /// a drawn pattern index must be in 0..64 for SetBGMysterySymbols to find a table.
        /// </summary>
        const int BG_MS_PATTERN_COUNT                       = 65;
        /// <summary>
        /// Number of base-game mystery symbol lists, BGSymbol1 to BGSymbol3; the digit for a reel
        /// picks which of the three drawn symbols that reel uses.
        /// </summary>
        const int MAX_CLUMP_COUNT                           = 3;

        /// <summary>
        /// Set by the last base-game draw and not redrawn in free spins, so during free spins the
        /// main reel set is still remapped with this pattern.
        /// </summary>
        int _iBGPatternIndex;
        int[] _iBGPatternArray;
        
        /// <summary>
        /// Base-game mystery symbols for digit 1, digit 2 and any other digit; all three come from
        /// the same row of the BGSymbol lists.
        /// </summary>
        int _iMysterySymbol1; 
        int _iMysterySymbol2; 
        int _iMysterySymbol3; 
        /// <summary>
        /// The one mystery symbol used by every non-main reel set during free spins; it is redrawn
        /// on each free spin.
        /// </summary>
        int _iMysterySymbolFS;

        /// <summary>
        /// Free spins counted since the last base-game draw, capped by
        /// GetMaxFreeSpinsWithExtraWilds; it multiplies the number of appended wilds.
        /// </summary>
        int _iFSCount;
        /// <summary>
        /// -1 means no override; any other value replaces every mystery entry on all reel sets
        /// until SetReelProbs clears it.
        /// </summary>
        int _iCheatForMsReplacementSymbol;

        
        /// <summary>
        /// Registers every key name that the later lookups use. The loops generate the 65
        /// SymbolIndex weight keys and the BGSymbol1 to BGSymbol3 value keys.
        /// </summary>
        public ButterflyFairyMathModel() : base()
        {
            _iCheatForMsReplacementSymbol = -1;
            
            ReelProbKeys.Add(_STR_REEL_MAIN);
            ReelProbKeys.Add(_STR_REEL_FREE);
            
            FreeSpinKeys.Add( _STR_VALUE_INITIAL_NUM_OF_FREE_SPINS );
            FreeSpinKeys.Add( _STR_VALUE_RETRIGGER_NUM_OF_FREE_SPINS );

            WeightKeys.Add( _STR_WEIGHT_PATTERN_INDEX );
            WeightKeys.Add( _STR_WEIGHT_FS_SYMBOL );
            for ( int i = 0; i < BG_MS_PATTERN_COUNT; ++i )
            {
                WeightKeys.Add( _STR_WEIGHT_SYMBOL_INDEX_PREFIX + i );
            }

            ValueKeys.Add( _STR_VALUE_PATTERN_ARRAY );
            ValueKeys.Add( _STR_VALUE_MAX_FREE_GAMES );
            ValueKeys.Add( _STR_VALUE_MAX_ADDED_WILDS );
            ValueKeys.Add( _STR_VALUE_ADDED_WILDS_PER_FG_REEL );
            // Runs from 1 to 3 inclusive so the names match BGSymbol1..3 as read in
            // SetBGMysterySymbols.
            for ( int i = 1; i < MAX_CLUMP_COUNT + 1; ++i )
            {
                ValueKeys.Add( _STR_VALUE_BG_SYMBOL_PREFIX + i );
            }
        }

        /// <summary>
        /// Reads the first entry of the MaxFreeGames list.
        /// </summary>
        public int GetMaxNumberOfFreeSpins()
        {
            return GetArrayListValueAt(_STR_VALUE_MAX_FREE_GAMES, 0);
        }

        /// <summary>
        /// In free spins, the new mystery symbols are drawn first, so _iFSCount has already been
        /// raised when the wild count is read; the first free spin therefore appends one spin's
        /// worth of wilds. The base game goes straight to the base class.
        /// </summary>
        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            if (bDoingFreeSpins)
            {
                SetMysteryReplacementSymbols(bDoingFreeSpins);
                
                for (int iReelSetIndex = 0; iReelSetIndex < SavedReelProbs.Length; ++iReelSetIndex)
                {
                    // Free reel set: each strip is reallocated with extra room, e.g. a 40-entry
                    // saved strip with 2 wilds per spin on the third counted free spin becomes 46
                    // entries, and the last 6 are wilds.
                    if (iReelSetIndex == 1)
                    {
                        for (int iReelIndex = 0; iReelIndex < SavedReelProbs[iReelSetIndex].Length; ++iReelIndex)
                        {
                            ReelProbs[iReelSetIndex][iReelIndex] = new int[SavedReelProbs[iReelSetIndex][iReelIndex].Length + GetNumWildsToAddToReel(bDoingFreeSpins)];

                            for (int iSymbolIndex = 0; iSymbolIndex < SavedReelProbs[iReelSetIndex][iReelIndex].Length; ++iSymbolIndex)
                            {
                                ReelProbs[iReelSetIndex][iReelIndex][iSymbolIndex] = GetMysteryReplacementSymbol(SavedReelProbs[iReelSetIndex][iReelIndex][iSymbolIndex], iReelSetIndex, iReelIndex);
                            }

                            for (int iSymbolIndex = SavedReelProbs[iReelSetIndex][iReelIndex].Length; 
                                        iSymbolIndex < SavedReelProbs[iReelSetIndex][iReelIndex].Length + GetNumWildsToAddToReel(bDoingFreeSpins);
                                        ++iSymbolIndex)
                            {
                                // 12 is SYMBOL_FG_WILD in ButterflyFairySlotEnums.
                                ReelProbs[iReelSetIndex][iReelIndex][iSymbolIndex] = 12; //fg wild
                            }
                        }
                    }
                    else
                    {
                        // These strips are not reallocated but rewritten in place, so each
                        // ReelProbs strip must already be at least as long as its saved strip.
                        for (int iReelIndex = 0; iReelIndex < SavedReelProbs[iReelSetIndex].Length; ++iReelIndex)
                        {
                            for (int iSymbolIndex = 0; iSymbolIndex < SavedReelProbs[iReelSetIndex][iReelIndex].Length; ++iSymbolIndex)
                            {
                                ReelProbs[iReelSetIndex][iReelIndex][iSymbolIndex] = GetMysteryReplacementSymbol(SavedReelProbs[iReelSetIndex][iReelIndex][iSymbolIndex], iReelSetIndex, iReelIndex);
                            }
                        }
                    }
                }
            }
            else
            {
                base.SetReelProbs(bDoingFreeSpins);
            }

            // reset the cheat field for ms symbol replacement
            _iCheatForMsReplacementSymbol = -1;
        }

        /// <summary>
        /// A saved entry of -1 marks a mystery position and gets the current mystery symbol; every
        /// other entry goes to the base class. On the main set the digit for the reel picks the
        /// symbol: pattern 12312 gives [1,2,3,1,2], so reel 2 (zero-based) uses _iMysterySymbol3.
        /// Other sets use the free-spin symbol. An override other than -1 takes precedence on both.
        /// </summary>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if (iReelSetId == 0)
            {
                if (_iCheatForMsReplacementSymbol == -1)
                {
                    // iReel indexes the digit array, so the pattern value needs at least one digit
                    // per reel.
                    switch (_iBGPatternArray[iReel])
                    {
                        case 1: return (iClumpIndex == -1) ? _iMysterySymbol1 : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
                        case 2: return (iClumpIndex == -1) ? _iMysterySymbol2 : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
                        default: return (iClumpIndex == -1) ? _iMysterySymbol3 : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
                    }
                }
                 // cheat        
                 return (iClumpIndex == -1) ? _iCheatForMsReplacementSymbol : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
            else
            {
                if (_iCheatForMsReplacementSymbol == -1)
                {
                    return (iClumpIndex == -1) ? _iMysterySymbolFS : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
                }
                 // cheat
                 return (iClumpIndex == -1)  ? _iCheatForMsReplacementSymbol : base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
        }

        /// <summary>
        /// Base game: draws the pattern index, decodes it, draws the symbol row and resets the
        /// free-spin counter. Free spins: draws the single symbol and adds one to the counter until
        /// it reaches the cap. Both paths then return the base result.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            if ( !bDoingFreeSpins )
            {
                _iBGPatternIndex = GetWeightTable(_STR_WEIGHT_PATTERN_INDEX).GetWeightedRandomID();
                _iBGPatternArray = GetPatternArrayFromIndex(_iBGPatternIndex);
                SetBGMysterySymbols(_iBGPatternIndex);
                _iFSCount = 0;
            }
            else
            {
                _iMysterySymbolFS = GetWeightTable(_STR_WEIGHT_FS_SYMBOL).GetWeightedRandomID();
                // Example: 30 max wilds, 2 per spin and 5 reels give a cap of 3, so the counter
                // goes 1, 2, 3, 3 and the wilds per reel stop growing at 6.
                _iFSCount += (_iFSCount < GetMaxFreeSpinsWithExtraWilds()) ? 1 : 0;
            }

            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Calling it with no argument clears the override; any value set here lasts only until the
        /// next SetReelProbs call.
        /// </summary>
        public void CheatMysteryReplacementSymbol(int msReplacementSymbol = -1)
        {
            _iCheatForMsReplacementSymbol = msReplacementSymbol;
        }
        
        /// <summary>
        /// Each pattern is stored as one decimal integer with one digit per reel.
        /// </summary>
        int[] GetPatternArrayFromIndex(int iIndex)
        {
            int val = GetArrayListValueAt(_STR_VALUE_PATTERN_ARRAY, iIndex);  // multiple values ie 2232323
            return IntToList(val).ToArray();
        }

        /// <summary>
        /// Splits a positive integer into its decimal digits, most significant first, e.g. 2232323
        /// gives [2,2,3,2,3,2,3]. Zero or a negative value gives an empty list, and a leading zero
        /// digit cannot be stored.
        /// </summary>
        List<int> IntToList(int iToBeConverted)
        {
            List<int> digits = new List<int>();
            while ( iToBeConverted > 0 )
            {
                digits.Add( iToBeConverted % 10 );
                iToBeConverted /= 10;
            }
            digits.Reverse();
            
            return digits;
        }

        /// <summary>
        /// The pattern's weight table gives one row index shared by the three BGSymbol lists, so
        /// the three symbols are drawn together as one combination.
        /// </summary>
        void SetBGMysterySymbols(int iPatternIndex)
        {
            int val = GetWeightTable( _STR_WEIGHT_SYMBOL_INDEX_PREFIX + iPatternIndex.ToString() ).GetWeightedRandomID();
            _iMysterySymbol1 = GetArrayListValueAt( _STR_VALUE_BG_SYMBOL_PREFIX + 1, val );
            _iMysterySymbol2 = GetArrayListValueAt( _STR_VALUE_BG_SYMBOL_PREFIX + 2, val );
            _iMysterySymbol3 = GetArrayListValueAt( _STR_VALUE_BG_SYMBOL_PREFIX + 3, val );
        }

        /// <summary>
        /// Free-spin count after which the wilds stop growing: max wilds divided by wilds per spin
        /// across all 5 reels, rounded down, e.g. 32/(5*2)=3. The reel count here equals
        /// NUM_OF_REELS.
        /// </summary>
        int GetMaxFreeSpinsWithExtraWilds()
        {
            int maxWildsAdded = GetArrayListValueAt( _STR_VALUE_MAX_ADDED_WILDS, 0 );
            int wildsAddedPerReel = GetArrayListValueAt(_STR_VALUE_ADDED_WILDS_PER_FG_REEL, 0);
            int reelCount = 5;
            return maxWildsAdded / (reelCount * wildsAddedPerReel);
        }

        /// <summary>
        /// Per-spin amount times the counted free spins; always zero outside free spins.
        /// </summary>
        int GetNumWildsToAddToReel(bool bDoingFreeSpins)
        {
            if ( bDoingFreeSpins )
            {
                int wildsAddedPerReel = GetArrayListValueAt(_STR_VALUE_ADDED_WILDS_PER_FG_REEL, 0);

                return wildsAddedPerReel * _iFSCount;
            }
            else
            {
                return 0;
            }
        }
    }
}

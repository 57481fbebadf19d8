using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class DeviliciousMathModel : HydraPhantomMathModel
    {
        const string _STR_CONST_MAIN = "Main";
        const string _STR_CONST_HOTZONE = "HotZone";
        const string _STR_CONST_MYST_LAYOUT_WEIGHTS = "MystLayout";
        const string _STR_CONST_BG_HOTZONE_WEIGHTS = "BGHotZoneStopID";
        const string _STR_CONST_FS_HOTZONE_WEIGHTS = "FGHotZoneStopID";
        const string _STR_CONST_CRED_WHEEL_WEIGHTS = "CreditWheelWeights";
        const string _STR_CONST_MULT_WHEEL_WEIGHTS = "MultiplierWheelWeights";
        const string _STR_CONST_FS_MYST_WEIGHTS = "FSMystReplacement";
        const string _STR_CONST_FS_PICK_WEIGHTS = "FSPickField";

        const string _STR_CONST_WHEEL_CRED_VALUES = "WheelCreditValues";
        const string _STR_CONST_WHEEL_MULT_VALUES = "WheelMultiplierValues";
        const string _STR_CONST_FS_AWARDED = "FSAwarded";
        const string _STR_CONST_FS_HOTZONE_CREDITS = "FSHotZoneSymbolCredits";

        const string _STR_CONST_CLUMP_LAYOUTS = "MystLayoutConfigs";

        //these keys to access layouts are selected by the _STR_CONST_MYST_LAYOUT_WEIGHTS table.
        string[] _strings_MystConfigWeights = new string[]
        {
            "MystReplacements_Pattern0",
            "MystReplacements_Pattern1",
            "MystReplacements_Pattern2",
            "MystReplacements_Pattern3",
            "MystReplacements_Pattern4",
            "MystReplacements_Pattern5",
            "MystReplacements_Pattern6",
            "MystReplacements_Pattern7",
            "MystReplacements_Pattern8",
            "MystReplacements_Pattern9",
            "MystReplacements_Pattern10",
            "MystReplacements_Pattern11",
            "MystReplacements_Pattern12",
            "MystReplacements_Pattern13",
            "MystReplacements_Pattern14",
            "MystReplacements_Pattern15"
        };

        bool _bCheatWheelClumps = false;
        bool _bCheatBonusClumps = false;
        bool _bCheatRepeatClumps = false;
        
        bool _bNeedToResetClumps = false;

        
        int _iHotZoneReelStop = -1;
        int[] _iClumpChoices = new int[] { -1, -1, -1, -1, -1 };
        /// <summary>
        /// Every hot-zone strip stop is shifted by this offset, so the hot-zone symbol lands two
        /// positions away from the chosen stop ID.
        /// </summary>
        int _iHotZoneOffset = -2; //the appearance of the hotzone appears at -2 relative to the metames; it's just how they did the art.

        //the cheat clump index associated with this clump structure
        int _iCheatClumpLayoutForSpecialSymbols = 9;
        //each string stored here represents a list of clumps. The toolbox cheat allows us to force one of these:
        int[] _iCheatClumpConfigsForWheelSymbols = new int[] { 27, 43, 59, 75, 91,107, 123, 139, 155, 171 };
        /// <summary>
        /// These stay index-aligned with the wheel list; each entry is one step above its wheel
        /// counterpart (27→28, 43→44).
        /// </summary>
        int[] _iCheatClumpConfigsForBonusSymbols = new int[] { 28, 44, 60, 76, 92, 108, 124, 140, 156, 172 };

        public DeviliciousMathModel() : base() 
        {

            // The order gives reel-set IDs 0 to 3: 0 and 2 read "Main", 1 and 3 read "HotZone".
            // GetRandomStopForReel depends on this order.
            ReelProbKeys.Add(_STR_CONST_MAIN);
            ReelProbKeys.Add(_STR_CONST_HOTZONE);
            ReelProbKeys.Add(_STR_CONST_MAIN);
            ReelProbKeys.Add(_STR_CONST_HOTZONE);

            WeightKeys.Add(_STR_CONST_MYST_LAYOUT_WEIGHTS);
            WeightKeys.Add(_STR_CONST_BG_HOTZONE_WEIGHTS);
            WeightKeys.Add(_STR_CONST_FS_HOTZONE_WEIGHTS);
            WeightKeys.Add(_STR_CONST_CRED_WHEEL_WEIGHTS);
            WeightKeys.Add(_STR_CONST_MULT_WHEEL_WEIGHTS);
            WeightKeys.Add(_STR_CONST_FS_MYST_WEIGHTS);
            WeightKeys.Add(_STR_CONST_FS_PICK_WEIGHTS);

            // The pattern tables are registered here so that GetWeightTable can later find them by
            // the index drawn from the MystLayout table.
            foreach ( string s in _strings_MystConfigWeights ) {
                WeightKeys.Add(s);
            }

            ValueKeys.Add(_STR_CONST_WHEEL_CRED_VALUES);
            ValueKeys.Add(_STR_CONST_WHEEL_MULT_VALUES);
            ValueKeys.Add(_STR_CONST_FS_AWARDED);
            ValueKeys.Add(_STR_CONST_FS_HOTZONE_CREDITS);

            ValueKeys.Add(_STR_CONST_CLUMP_LAYOUTS);
        }

        //to be set by the pyro machinery on cheat opertunities
        public bool IsCheatingEnabled { get; set; }

        public bool CheatWheelClumps
        {
            // A cheat flag takes effect only while IsCheatingEnabled is also true, so toggles made
            // outside a cheat window do nothing.
            get { return _bCheatWheelClumps && IsCheatingEnabled;  }
            set { _bCheatWheelClumps = value;  }
        }
        public bool CheatBonusClumps
        {
            get { return _bCheatBonusClumps && IsCheatingEnabled; }
            set { _bCheatBonusClumps = value; }
        }
        public bool CheatRepeatClumps
        {
            get { return _bCheatRepeatClumps && IsCheatingEnabled; }
            set { _bCheatRepeatClumps = value; }
        }


        //devilicious uses two seperate hotzone weight tables depending on whether it's FS or BG so we select it here.
        public override void HandleSpinStarted(SlotEvent e)
        {
            base.HandleSpinStarted(e);

            // The hot-zone stop is drawn once per spin, here, so every hot-zone reel in that spin
            // uses the same stop.
            if ( ((SlotEventSpinStarted)e).bFreeSpin )
            {
                _iHotZoneReelStop = GetWeightTable(_STR_CONST_FS_HOTZONE_WEIGHTS).GetWeightedRandomID();
            }
            else
            {
                _iHotZoneReelStop = GetWeightTable(_STR_CONST_BG_HOTZONE_WEIGHTS).GetWeightedRandomID();
            }
        }

        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
            int i = 0;

            /*	Free Spins Replacement Symbols use a weight table to determine the symbol, which replaces the mystery,
                when the "normal" blacked out symbol land in mid screen */

            //so this causes us to pull a single new replacement symbol for the spin, and it all works out.
            int iFreeSpinReplacementStop = GetWeightTable(_STR_CONST_FS_MYST_WEIGHTS).GetWeightedRandomID();

            // Either clump cheat forces layout 9; its pattern keys are the ones the cheat config
            // arrays are built to index.
            int iMysteryPattern = (CheatBonusClumps || CheatWheelClumps) ? _iCheatClumpLayoutForSpecialSymbols : GetWeightTable(_STR_CONST_MYST_LAYOUT_WEIGHTS).GetWeightedRandomID();

            // Wheel cheats take priority over bonus cheats. IntRange takes an upper bound equal to
            // Length, so the pick covers every entry of the array.
            int iClumpPatternNum = CheatWheelClumps
              ? _iCheatClumpConfigsForWheelSymbols[SDRandomSingleton.Instance.IntRange(0, _iCheatClumpConfigsForWheelSymbols.Length)]
              : (CheatBonusClumps ? _iCheatClumpConfigsForBonusSymbols[SDRandomSingleton.Instance.IntRange(0, _iCheatClumpConfigsForBonusSymbols.Length)]
                                  : GetWeightTable(_strings_MystConfigWeights[iMysteryPattern]).GetWeightedRandomID());


            //we can directly index into a clump pattern (which is defined via bit-packed ints that work as structs) ;
            //when it's free-spins
            List<bool> clumpLayout = IntToBoolVector(GetArrayListValueAt(_STR_CONST_CLUMP_LAYOUTS, iMysteryPattern), 5, true);

            // When repeat-clumps is on, the last spin's choices are kept so the same mystery
            // replacements show again.
            if ( ! CheatRepeatClumps )
            {
                //initialize the clump choices.
                for (i = 0; i< clumpLayout.Count; ++i)
                {

                    if (bDoingFreeSpins)
                    {
                        _iClumpChoices[i] = iFreeSpinReplacementStop;
                    }
                    else
                    {   //so we want to extract the ith element of the stack; how do we do the ith when they're laid onto
                        //an int as a struct? ...
                        //Posterchild cheating row;             # symbol  
                                                        //    1 - Wheel Of Misfortune 
                                                        //    2 - HotZone 
                                                        //    3 - Mystery 
                                                        //    4 - Credit Meter 
                                                        //    5 - Multiplier Meter

                        //shift it right (i);  $10000;
                        _iClumpChoices[i] = ((iClumpPatternNum / (int)Mathf.Pow(16, (clumpLayout[i] ? 1 : 0))) % 16);
                        //so then for the ith, we want the ith-bits which we would achieve via pattern % (16^(i+1)) / 16^i
                        //we could just as well apply % 16 to our 16^i term which would reduce it ti just the clump pattern 
                        //index for the layout number.
                    }
                }
            }

            // In repeat mode the free-spin replacement is still applied. After a free spin the
            // flag stays set, so the next spin can reset again; after a base spin it clears.
            if ( CheatRepeatClumps && _bNeedToResetClumps )
            {
                // The flag is cleared only on base spins, so while free spins continue it stays
                // set.
                _bNeedToResetClumps = ! bDoingFreeSpins;

                for ( i = 0; i < clumpLayout.Count; ++i )
                {

                    if ( bDoingFreeSpins )
                    {
                        _iClumpChoices[i] = iFreeSpinReplacementStop;
                    }
                }
            }

            // The base call runs after _iClumpChoices is filled, because it reads the choices back
            // through GetMysteryReplacementSymbol.
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            //Ok; interface backtrack outside; we're going look at pulling the choices we made for the layout via CLUMPS? this is to give proper win display;

            if ( iClumpIndex == -1 ) {
                // Index -1 means "use this spin's per-reel choice", so iReel must be in the range
                // 0..4.
                return _iClumpChoices[iReel];
            } else {
                return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
            }
        }

        //like buffalo; if it's NOT a cheat; then we're going to FORCE the hotzone symbol's position in the view/stopid for the hotzone strip
        //only if it's the HotZone strips we're asked about of course. (reelset 1 or 3)
        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
            //regular or cheat reel sets
            if ( iReelSetId == 0 || iReelSetId == 2 ) {
                return base.GetRandomStopForReel(iReelSetId, iReel);
            }

            //not regular nor cheat rs; (either 1 or 3) we want to manipulate the stopID selection to enforce hotzone symbols being -2 relative to our
            //boosted symbols.

            //Look to buffalo for direction:
            if ( SpinIsCheated ) {
                return base.GetRandomStopForReel(iReelSetId, iReel);
            } else {
                //ReelProbs [ReelKeys]{ -> ReelStops; { set of probabilites for the strip }} - the strip metadata.
                return (_iHotZoneReelStop + _iHotZoneOffset + ReelProbs[iReelSetId][iReel].Length) % ReelProbs[iReelSetId][iReel].Length;
            }
        }

        /* <summary>  The wheels in the cred/multi feature are pulled from a pair of weight tables to determine the resulting prize </summary> */
        public int GetNextWheelStop(bool bIsCreditWheel, int iDesiredCheatStop = -1)
        {
            string szStop = bIsCreditWheel ? _STR_CONST_CRED_WHEEL_WEIGHTS : _STR_CONST_MULT_WHEEL_WEIGHTS;

            // An out-of-range cheat stop, including the default -1, falls back to a weighted
            // random draw.
            if ( iDesiredCheatStop >= 0 && iDesiredCheatStop < GetWeightTable(szStop).GetNumberOfItems() ) {
                return iDesiredCheatStop;
            } else {
                return GetWeightTable(szStop).GetWeightedRandomID();
            }
        }

        /* <summary>  The Wheels in the cred/multi feature provide values that are pulled from a pair array lists </summary> */
        public int GetValueForWheelStop(bool bIsCreditWheel, int iStop)
        {
            string szStop = bIsCreditWheel ? _STR_CONST_WHEEL_CRED_VALUES : _STR_CONST_WHEEL_MULT_VALUES;
            // iStop is an index into the matching values list, so the wheel weight tables and
            // value lists must have the same length.
            return GetArrayListValueAt(szStop, iStop);
        }

        public PhantomPickemPrizeList GetFSPickField() 
        {
            int i = 0;
            int j = 0;

            PhantomWeightTable weightTable = GetWeightTable(_STR_CONST_FS_PICK_WEIGHTS);
            PhantomPickemPrizeList clsPickObjPrizes = new PhantomPickemPrizeList( );

            //weight table? eg: 3:3, 4:1 for 4 free, 6 free.
            for ( i = 0; i< weightTable.GetNumberOfItems(); ++i)
            {
                //if i is selected, we add GetArrayListValueAt(_STR_CONST_FS_AWARDED, i) free spins
                for ( j = 0; j< weightTable.GetWeightForUniqueID(i); ++j )
                {
                    // Each scenario i is added once per unit of weight. With weights 3 and 1 the
                    // field holds four prizes, three of them scenario 0.
                    clsPickObjPrizes.AddPrize( i,GetArrayListValueAt(_STR_CONST_FS_AWARDED, i) );
                }
            }

            //add a shuffle
            clsPickObjPrizes.Shuffle();

            return clsPickObjPrizes;
        }

        //one of these credit values arrays is selected from the indicies provided by the prize list.
        public int[] GetHotZoneCredits(int iPickedFreeSpinScenario)
        {
            int i = 0;
            // There are 15 fixed entries, each a multiple of the scenario's base credit: with base
            // 50 the values are 50, 100, up to 750.
            int[] iHotZoneCredits = new int[15];

            for (i = 0; i < 15; ++i)
            {
                iHotZoneCredits[i] = (i + 1) * GetArrayListValueAt(_STR_CONST_FS_HOTZONE_CREDITS, iPickedFreeSpinScenario);
            }

            return iHotZoneCredits;
        }

        //we still need to use this to know how many wild appear
        public override int GetNumberOfInitialFreeSpins(int iPickedFreeSpinScenario)
        {
            return GetArrayListValueAt(_STR_CONST_FS_AWARDED, iPickedFreeSpinScenario);
        }
    }
}

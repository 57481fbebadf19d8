/*
 * Supplies this game's random draws on top of GigMathModel. The constructor registers the reel
 * set, weight and value keys. Each spin, SetMysteryReplacementSymbols picks a background clump
 * layout, the symbols that fill it, a free spin clump symbol and a wheel wedge, and
 * GetMysteryReplacementSymbol turns those into a symbol per reel. Locked wild positions and their
 * bitmask carry across free spins and are cleared only on a base game spin, while exploding wilds
 * are cleared every spin.
 */
using UnityEngine;
using System.Collections.Generic;
using Assets.Plugins.SG.Foundation.SG.Foundation.Slot.MathFoundation;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public partial class HotShotRevolutionFireAndIceHDMathModel : GigMathModel
	{
        // Reel Set Keys
        string[] sMainReelSetNames;
        string[] sGiGReelSetNames;

        // Weights
        const string BG_MS_STATE_WEIGHT_TABLE = "BG_MS_State_Select";
        const string BG_MS_SYMBOL_SELECT_FOR_STATE_PREFIX = "BG_MS_Symbol_Select_";
        const int BG_MS_NUM_STATES = 16;
        /// <summary>
        /// Each reel's layout digit is binary: 0 fills that reel's mystery cells from background
        /// clump 0, and 1 fills them from clump 1.
        /// </summary>
        const int BG_MS_STATE_BASE = 2;
        const int BG_MS_SYMBOL_PAIR_BASE = 10;

        const string FS_WHEEL_WEIGHT_TABLE = "Wheel_Weights";
        const string FS_MS_SYMBOL_SELECT_TABLE = "FS_MS_Symbol_Select";

        const string EW_WILD_PATTERN_PREFIX = "EW_Pattern_";
        const int EW_NUM_WILD_PATTERNS = 15;
        const int EW_WILD_PATTERN_BASE = 2;

        // Values
        const string FS_WHEEL_VALUE_TABLE = "Wheel_Values";
        const string BG_MS_PATTERNS_TABLE = "BG_MS_Patterns";

        // Other Private Members
        Dictionary<int, int> iMultiDataIndices;

        /// <summary>
        /// Entries 0 and 1 are the two background clump symbols and entry 2 is the free spin clump
        /// symbol; a negative entry stands for the GiG symbol of whichever reel it fills.
        /// </summary>
        List<int> iClumpSymbols;
        List<int> iBGClumpPattern;
        int iWheelIndex;
        List<SlotSymbolPosition> positions_LockedWilds, positions_AllExplodingWilds;
        /// <summary>
        /// Bitmask of locked wild cells using bit reel + NUM_REELS * row; SetLockedWildsCode sets
        /// bits and each base game spin zeroes it.
        /// </summary>
        int iLockedWildsCode;

        const int GAME_STATE_MAIN = 0, GAME_STATE_FS_FIRE = 1, GAME_STATE_FS_ICE = 2, GAME_STATE_FS_BOTH = 3;

        // cheat support below
        private int _iCheatWheelValue, _iCheatWheelIndex, _iCheatMysteryStackSymbol;
        private bool _bCheatGiGStacks;

        public bool IsCheatingEnabled { get; set; }
        public int[] GiGSymbols { get; private set; }
        public int GameState { get; set; }

        /// <summary>
        /// Reads -1, meaning no cheat, while cheating is off, and writes are ignored then;
        /// CheatMysterySymbolStack applies it once and resets it to -1.
        /// </summary>
        public int iCheatMysteryStackSymbol
        {
            get
            {
                return IsCheatingEnabled ? _iCheatMysteryStackSymbol : -1;
            }
            set
            {
                if ( IsCheatingEnabled )
                {
                    _iCheatMysteryStackSymbol = value;
                }
            }
        }

        public int GetCurrentCheatWheelIndex()
        {
            return _iCheatWheelIndex;
        }

        /// <summary>
        /// Setting a wheel value also picks its wedge in reverse order: values 1, 2 and 3 give
        /// wedges 2, 1 and 0, and any other value gives -1.
        /// </summary>
        public int iCheatWheelValue
        {
            get
            {
                return IsCheatingEnabled ? _iCheatWheelValue : 0;
            }
            set
            {
                if ( IsCheatingEnabled )
                {
                    _iCheatWheelValue = value;

                    // convert the value to index (based on Wheel_Values weighting table)
                    switch ( _iCheatWheelValue )
                    {
                        case 1:
                            _iCheatWheelIndex = 2;
                            break;
                        case 2:
                            _iCheatWheelIndex = 1;
                            break;
                        case 3:
                            _iCheatWheelIndex = 0;
                            break;
                        default:
                            _iCheatWheelIndex = -1;
                            break;
                    }
                }
            }
        }

        /// <summary>
        /// The setter stores the flag whatever IsCheatingEnabled is, but the getter reports it only
        /// while cheating is on; SetMysteryReplacementSymbols clears it on every spin either way.
        /// </summary>
        public bool bCheatGiGStacks
        {
            get
            {
                return IsCheatingEnabled && _bCheatGiGStacks;
            }

            set
            {
                _bCheatGiGStacks = value;
            }
        }

		/// <summary>
		/// Registration order fixes the reel set IDs: starting from an empty ReelProbKeys, Main,
		/// FSFire, FSIce and FSFireIce take IDs 0 to 3, and each GiG set follows three times,
		/// filling IDs 4 to 18.
		/// </summary>
		public HotShotRevolutionFireAndIceHDMathModel ()
		{
			sMainReelSetNames = new string[] { "Main", "FSFire", "FSIce", "FSFireIce" };
			sGiGReelSetNames = new string[] { "Blazing7s", "DiamondLine", "DblJPTplBlazing7s", "TplJPTplBlazing7s", "Blazing7s7xPay" };
			_iCheatWheelIndex = -1; _iCheatMysteryStackSymbol = -1;
			iMultiDataIndices = new Dictionary<int, int> ();

			positions_LockedWilds = new List<SlotSymbolPosition> (); positions_AllExplodingWilds = new List<SlotSymbolPosition> ();

			// Register reel sets
			for (int i = 0; i < sMainReelSetNames.Length; i ++) {
				ReelProbKeys.Add (sMainReelSetNames [i]);
				iMultiDataIndices.Add (ReelProbKeys.Count - 1, 0);
			}

			for (int i = 0; i < sGiGReelSetNames.Length; i ++) {
				for (int j = 0; j < 3; j ++)
				{
					ReelProbKeys.Add (sGiGReelSetNames [i]);
					// Main sets map to multi payout slot 0 and GiG sets to 1 to 5 in list order,
					// so all three DiamondLine copies map to 2.
					iMultiDataIndices.Add (ReelProbKeys.Count - 1, i + 1);
				}
			}

			// Register Weights
			WeightKeys.Add (FS_WHEEL_WEIGHT_TABLE);
			WeightKeys.Add (FS_MS_SYMBOL_SELECT_TABLE);

			WeightKeys.Add (BG_MS_STATE_WEIGHT_TABLE);
			for (int i = 0; i < BG_MS_NUM_STATES; i ++) {
				WeightKeys.Add (BG_MS_SYMBOL_SELECT_FOR_STATE_PREFIX + i.ToString ());
			}

			for (int i = 0; i < EW_NUM_WILD_PATTERNS; i ++) {
				WeightKeys.Add (EW_WILD_PATTERN_PREFIX + i.ToString ());
			}

			// Register Values
			ValueKeys.Add (FS_WHEEL_VALUE_TABLE);
			ValueKeys.Add (BG_MS_PATTERNS_TABLE);


			// GiG icon symbol IDs
			GameState = GAME_STATE_MAIN;
			// Indexed by reel, so a negative clump entry shows 8 on reel 0 through 12 on reel 4;
			// the payline renderer treats 8 to 12 as GiG symbols too.
			GiGSymbols = new int[] {8, 9, 10, 11, 12};
		}

        public override void InitMathVars()
        {
            base.InitMathVars();

            // The as cast gives null for any other loader type, so this needs a
            // CombinationMathLoader.
            MultiData = (Loader as CombinationMathLoader).GetMultiPayoutData();
        }

		public override int GetNumberOfInitialFreeSpins (int nBonusSymbols)
		{
			return 10;
		}

		protected override int[][][] SetMysteryReplacementSymbols (bool bDoingFreeSpins)
		{
			// Only a base game spin resets the state and locked wilds, so locked wild positions
			// and their mask persist through a run of free spins.
			if (!bDoingFreeSpins) {
				GameState = GAME_STATE_MAIN;
				positions_LockedWilds.Clear (); iLockedWildsCode = 0;
			}
			positions_AllExplodingWilds.Clear ();

			// Pick clump from [0,MaxBGClumpSelect)
			// This will be mapped to number of clumps using the iBGClumpSymbols table
			int iClumpSelect = bCheatGiGStacks ? 0 : GetWeightTable (BG_MS_STATE_WEIGHT_TABLE).GetWeightedRandomID ();

			// Converts the BG_MS number into the bits used for the clump layout,
			// which allows multiple large clumps.
			iBGClumpPattern = ParseIntegerToNAryArray (GetArrayListValueAt (BG_MS_PATTERNS_TABLE, iClumpSelect), BG_MS_STATE_BASE, NUM_REELS);

			// Pick background clump symbols as 10s digit, fire clump symbol as 1s digit
			int iPairSelect = bCheatGiGStacks ? 1 : GetWeightTable (BG_MS_SYMBOL_SELECT_FOR_STATE_PREFIX + iClumpSelect).GetWeightedRandomID ();
			bCheatGiGStacks = false;
			// E.g. pair 57 gives [5, 7], shifted below to [3, 5]; the GiG cheat's pair 1 gives [0,
			// 1], shifted to [-2, -1], so both background clumps become GiG symbols.
			iClumpSymbols = ParseIntegerToNAryArray (iPairSelect, BG_MS_SYMBOL_PAIR_BASE, 2); // Dealing with bases, should return in order of highest base (for us always 2)

			// Without the keys, the CMS can't grab values for the BG_MS_PATTERN table! Using 2 as key is a quick fix.
			for (int i = 0; i < 2; i ++) {
				// The shift turns digits 0 and 1 negative, which GetMysteryReplacementSymbol reads
				// as GiG symbols.
				iClumpSymbols [i] -= 2;
			}

			// FS clump
			iClumpSymbols.Add (GetWeightTable (FS_MS_SYMBOL_SELECT_TABLE).GetWeightedRandomID ());
			// The wedge the wheel of free games lands on if this spin starts it (GetWinningWheelWedge).
			iWheelIndex = GetWeightTable (FS_WHEEL_WEIGHT_TABLE).GetWeightedRandomID ();

			// cheat mystery symbol stack if present
			if ( IsCheatingEnabled && GameState == GAME_STATE_MAIN )
			{
				CheatMysterySymbolStack();
			}

			return base.SetMysteryReplacementSymbols (bDoingFreeSpins);
		}

        /// <summary>
        /// Replaces every non-negative clump symbol with the cheat symbol and leaves GiG entries
        /// alone, then clears the cheat so it applies to one spin.
        /// </summary>
        private void CheatMysterySymbolStack()
        {
            if ( iCheatMysteryStackSymbol != -1 )
            {
                for (int i = 0; i < iClumpSymbols.Count; i ++)
                {
                    if (iClumpSymbols[i] >= 0) {
                        iClumpSymbols[i] = iCheatMysteryStackSymbol;
                    }
                }

                iCheatMysteryStackSymbol = -1;
            }
        }

		/// <summary>
		/// A negative clump index marks a mystery cell: reel set 0 takes clump 0 or 1 by the reel's
		/// layout digit, and other sets take entry 2. With layout [0, 0, 1, 1, 0] and clumps [3, 5,
		/// 6], reels 2 and 3 show 5.
		/// </summary>
		protected override int GetMysteryReplacementSymbol (int iClumpIndex, int iReelSetId, int iReel)
		{
			if (iClumpIndex < 0) {
				int iMysteryIndex = iClumpSymbols [(iReelSetId == 0) ? iBGClumpPattern [iReel] : 2];
				if (iMysteryIndex < 0) {
					// It's actually a GiG symbol being represented by a mystery symbol
					return GiGSymbols [iReel];
				} else {
					return iMysteryIndex;
				}
			} else {
				return base.GetMysteryReplacementSymbol (iClumpIndex, iReelSetId, iReel);
			}
		} 

		/// <summary>
		/// Throws KeyNotFoundException for an ID not registered in the constructor.
		/// </summary>
		public int GetMultiDataIndexForReelSet (int iReelSet)
		{
			return iMultiDataIndices [iReelSet];
		}
			
		/// <summary>
		/// Splits a number into iNumValues base digits, most significant first, inserting each new
		/// digit at the front and dropping higher digits. E.g. 6 in base 2 with 5 values gives [0,
		/// 0, 1, 1, 0].
		/// </summary>
		public List<int> ParseIntegerToNAryArray (int iEncodedInteger, int iBase, int iNumValues) {
			List<int> lResults = new List<int> ();

			int iBasePower = 1;
			int iValue = iEncodedInteger;
			for (int i = 0; i < iNumValues; i ++) {
				iValue = (iEncodedInteger / iBasePower) % iBase;
				lResults.Insert (0, iValue);
				iBasePower *= iBase;
			}

			return lResults;
		}

		/// <summary>
		/// IDs run across the reels, then down; with 5 reels, ID 7 maps to reel 2, row 2.
		/// </summary>
		public SlotSymbolPosition WindowIDToSymbolPosition (int iWindowID) {
			// The first elements in the window list are the top elements on the screen
			return new SlotSymbolPosition (iWindowID % NUM_REELS, (iWindowID / NUM_REELS) + 1);
		}

		/// <summary>
		/// GiG reel sets take the controller's cheated stops when gigSpinCheated is set, and
		/// otherwise a random stop per reel.
		/// </summary>
		public override int[] SetReelStops(int iReelSet)
		{
            // Main and free spin reel sets use the default stops
            if ( iReelSet <= 3 ) return base.SetReelStops( iReelSet );

			int iNumReels = ReelProbs [iReelSet].Length;
			int[] iStops = new int[iNumReels];

			// look for cheat stops specified by the gig controller
			if ( gigSpinCheated )
			{
				return GetCheatedReelStops( iReelSet );
			}

			// Pure random (default behaviour)
			for (int i = 0; i < iNumReels; i ++) {
				iStops [i] = GetRandomStopForReel (iReelSet, i);
			}
			return iStops;
		}

		public int[] GetWheelWedgeValues () {
			return GetArrayList (FS_WHEEL_VALUE_TABLE).ToArray ();
		}

		public int GetWinningWheelWedge () {
			return iWheelIndex;
		}

		public void SetWheelIndex (int index) {
			iWheelIndex = index;
		}

		public void AddToLockedWildPositions (SlotSymbolPosition pos) {
			positions_LockedWilds.Add (pos);
		}

		/// <summary>
		/// Returns the model's own list, so the caller's changes reach the model;
		/// GetExplodingWildLocations returns clones instead.
		/// </summary>
		public List<SlotSymbolPosition> GetCurrentLockedWildPositions () {
			return positions_LockedWilds;
		}

		public void AddToExplodingWildPositions (SlotSymbolPosition pos) {
			positions_AllExplodingWilds.Add (pos);
		}

		/// <summary>
		/// Repeats are harmless since bits are ORed in; e.g. reel 2, row 1 with 5 reels sets bit 7,
		/// adding 128.
		/// </summary>
		public void SetLockedWildsCode (int iReel, int iRow) {
			iLockedWildsCode |= (int)(Mathf.Pow (2, iReel + NUM_REELS * iRow));
		}

		/// <summary>
		/// Every bit is set except the locked cells; with none locked this is -1.
		/// </summary>
		public int GetNOTOfLockedWildsCode () {
			return ~iLockedWildsCode;
		}

		public List<SlotSymbolPosition> GetExplodingWildLocations () {
			List<SlotSymbolPosition> lPositions = new List<SlotSymbolPosition> ();
			for (int i = 0; i < positions_AllExplodingWilds.Count; i ++) {
				lPositions.Add (positions_AllExplodingWilds [i].Clone ());
			}
			return lPositions;
		}
	}
}

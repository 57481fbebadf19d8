/*
 * A slot math model that adds a mystery symbol, a column-clone feature, chip respins on four
 * shelves, gold and black chip prize draws, and a card-dealing bonus on top of its base model. The
 * constructor registers every reel-set, weight-table and value key the base model should load, and
 * InitMathVars then allocates the per-game arrays. At each base-game spin,
 * SetMysteryReplacementSymbols resets the clone state and draws the mystery symbol, the cloned
 * columns, a shelf index and a shuffled mapping of the 25 positions to chip-colour tables.
 * SetReelProbs and GetRandomStopForReel then read that state. The public respin, upgrade and prize
 * calls all build their table keys from the shelf letter chosen at that point, so they depend on
 * that spin setup having run first.
 */
using System.Collections.Generic;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.JamesBondCasinoRoyale
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public partial class JamesBondCasinoRoyaleMathModel : HydraPhantomMathModel
    {
		// Reel probability keys
		private const string _STR_REELSET_MAIN          							= "Main";
		private const string _STR_REELSET_LE_CHAFFE     							= "Le_Chaffe";
		private const string _STR_REELSET_FELIX         							= "Felix";
		private const string _STR_REELSET_BOND          							= "Bond";
		private const string _STR_REELSET_CLONE         							= "Clone";
		private const string _STR_REELSET_BONUSRESPIN								= "BonusRespin";
		/// <summary>
		/// Holds the same key text as _STR_REELSET_BOND, so both constants name the same reel
		/// weights.
		/// </summary>
		private const string _STR_REELSET_CASINO_BONUS								= "Bond";
		private const string _STR_REELSET_CHIP_RESPIN_B								= "ChipRespin_B";
		private const string _STR_REELSET_CHIP_RESPIN_M								= "ChipRespin_M";
		private const string _STR_REELSET_CHIP_RESPIN_T								= "ChipRespin_T";
		private const string _STR_REELSET_CHIP_RESPIN_F								= "ChipRespin_F";

		// Weight keys
		private const string _STR_WEIGHT_CHIP_SHELF 								= "ChipShelf_Enhanced";

		/// <summary>
		/// Keys are built as prefix, position table index, suffix, then shelf letter. For example,
		/// table index 7 on shelf index 0 gives "ChipMyst_Initial_7_B".
		/// </summary>
		private const string _STR_WEIGHT_CHIP_COLOR_PREFIX							= "ChipMyst_Initial_";
		private const string _STR_WEIGHT_CHIP_COLOR_SUFFIX							= "_";

		/// <summary>
		/// Built the same way as the chip-colour keys, and registered for every table index 0 to 24
		/// on every shelf. The white branch of GetChipUpgrades therefore normally finds a table.
		/// </summary>
		private const string _STR_WEIGHT_WHITE_UPGRADE_PREFIX 						= "WhiteUpgrade_";
		private const string _STR_WEIGHT_WHITE_UPGRADE_SUFFIX						= "_";

		/// <summary>
		/// The red upgrade lookup joins this prefix, a table index and the shelf letter. Only the
		/// explicit red keys listed below are registered, so other combinations fail the
		/// WeightKeys.Contains test in GetChipUpgrades and leave the chip unchanged.
		/// </summary>
		private const string _STR_WEIGHT_RED_UPGRADE_PREFIX							= "RedUpgrade_";
		private const string _STR_WEIGHT_RED_UPGRADE_SUFFIX							= "_";

		/// <summary>
		/// Registered red upgrade tables: indices 0 to 5 on shelf B, 0 to 8 on M, 0 to 9 on T and
		/// only 0 on F.
		/// </summary>
		private const string _STR_WEIGHT_RED_UPGRADE_0_B							= "RedUpgrade_0_B";
		private const string _STR_WEIGHT_RED_UPGRADE_1_B							= "RedUpgrade_1_B";
		private const string _STR_WEIGHT_RED_UPGRADE_2_B							= "RedUpgrade_2_B";
		private const string _STR_WEIGHT_RED_UPGRADE_3_B							= "RedUpgrade_3_B";
		private const string _STR_WEIGHT_RED_UPGRADE_4_B							= "RedUpgrade_4_B";
		private const string _STR_WEIGHT_RED_UPGRADE_5_B							= "RedUpgrade_5_B";

		private const string _STR_WEIGHT_RED_UPGRADE_0_M							= "RedUpgrade_0_M";
		private const string _STR_WEIGHT_RED_UPGRADE_1_M							= "RedUpgrade_1_M";
		private const string _STR_WEIGHT_RED_UPGRADE_2_M							= "RedUpgrade_2_M";
		private const string _STR_WEIGHT_RED_UPGRADE_3_M							= "RedUpgrade_3_M";
		private const string _STR_WEIGHT_RED_UPGRADE_4_M							= "RedUpgrade_4_M";
		private const string _STR_WEIGHT_RED_UPGRADE_5_M							= "RedUpgrade_5_M";
		private const string _STR_WEIGHT_RED_UPGRADE_6_M							= "RedUpgrade_6_M";
		private const string _STR_WEIGHT_RED_UPGRADE_7_M							= "RedUpgrade_7_M";
		private const string _STR_WEIGHT_RED_UPGRADE_8_M							= "RedUpgrade_8_M";

		private const string _STR_WEIGHT_RED_UPGRADE_0_T							= "RedUpgrade_0_T";
		private const string _STR_WEIGHT_RED_UPGRADE_1_T							= "RedUpgrade_1_T";
		private const string _STR_WEIGHT_RED_UPGRADE_2_T							= "RedUpgrade_2_T";
		private const string _STR_WEIGHT_RED_UPGRADE_3_T							= "RedUpgrade_3_T";
		private const string _STR_WEIGHT_RED_UPGRADE_4_T							= "RedUpgrade_4_T";
		private const string _STR_WEIGHT_RED_UPGRADE_5_T							= "RedUpgrade_5_T";
		private const string _STR_WEIGHT_RED_UPGRADE_6_T							= "RedUpgrade_6_T";
		private const string _STR_WEIGHT_RED_UPGRADE_7_T							= "RedUpgrade_7_T";
		private const string _STR_WEIGHT_RED_UPGRADE_8_T							= "RedUpgrade_8_T";
		private const string _STR_WEIGHT_RED_UPGRADE_9_T							= "RedUpgrade_9_T";

		private const string _STR_WEIGHT_RED_UPGRADE_0_F							= "RedUpgrade_0_F";

		/// <summary>
		/// Black upgrade tables cover fewer indices than red ones, and shelf T starts at index 2.
		/// The same Contains test decides whether a black chip can be upgraded.
		/// </summary>
		private const string _STR_WEIGHT_BLACK_UPGRADE_0_B							= "BlackUpgrade_0_B";
		private const string _STR_WEIGHT_BLACK_UPGRADE_1_B							= "BlackUpgrade_1_B";

		private const string _STR_WEIGHT_BLACK_UPGRADE_0_M							= "BlackUpgrade_0_M";
		private const string _STR_WEIGHT_BLACK_UPGRADE_1_M							= "BlackUpgrade_1_M";
		private const string _STR_WEIGHT_BLACK_UPGRADE_2_M							= "BlackUpgrade_2_M";

		private const string _STR_WEIGHT_BLACK_UPGRADE_2_T							= "BlackUpgrade_2_T";
		private const string _STR_WEIGHT_BLACK_UPGRADE_3_T							= "BlackUpgrade_3_T";

		private const string _STR_WEIGHT_BLACK_UPGRADE_0_F							= "BlackUpgrade_0_F";

		/// <summary>
		/// Used only when GetChipUpgrades builds black upgrade lookups dynamically.
		/// </summary>
		private const string _STR_WEIGHT_BLACK_UPGRADE_PREFIX						= "BlackUpgrade_";
		private const string _STR_WEIGHT_BLACK_UPGRADE_SUFFIX						= "_";

		/// <summary>
		/// Per-shelf prize tables. White, red and gold progressive names are rebuilt from their
		/// prefixes plus the shelf letter. The non-progressive gold names are picked with a switch
		/// on the shelf index instead.
		/// </summary>
		private const string _STR_WEIGHT_WHITE_CHIP_PRIZE_B							= "ChipValue_White_Enhanced_B";
		private const string _STR_WEIGHT_RED_CHIP_PRIZE_B							= "ChipValue_Red_Enhanced_B";
		private const string _STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_B					= "GoldChip_ProgressivePrize_B";
		private const string _STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_B				= "WheelCodes_Enhanced_sB_d1_b1";

		private const string _STR_WEIGHT_WHITE_CHIP_PRIZE_PREFIX					= "ChipValue_White_Enhanced_";
		private const string _STR_WEIGHT_RED_CHIP_PRIZE_PREFIX						= "ChipValue_Red_Enhanced_";

		private const string _STR_WEIGHT_WHITE_CHIP_PRIZE_M							= "ChipValue_White_Enhanced_M";
		private const string _STR_WEIGHT_RED_CHIP_PRIZE_M							= "ChipValue_Red_Enhanced_M";
		private const string _STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_M					= "GoldChip_ProgressivePrize_M";
		private const string _STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_M				= "WheelCodes_Enhanced_sM_d1_b1";

		private const string _STR_WEIGHT_WHITE_CHIP_PRIZE_T							= "ChipValue_White_Enhanced_T";
		private const string _STR_WEIGHT_RED_CHIP_PRIZE_T							= "ChipValue_Red_Enhanced_T";
		private const string _STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_T					= "GoldChip_ProgressivePrize_T";
		private const string _STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_T				= "WheelCodes_Enhanced_sT_d1_b1";

		private const string _STR_WEIGHT_WHITE_CHIP_PRIZE_F							= "ChipValue_White_Enhanced_F";
		private const string _STR_WEIGHT_RED_CHIP_PRIZE_F							= "ChipValue_Red_Enhanced_F";
		private const string _STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_F					= "GoldChip_ProgressivePrize_F";
		private const string _STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_F				= "WheelCodes_Enhanced_sF_d1_b1";

		/// <summary>
		/// One table per shelf, registered in the constructor loop. Its drawn ID is both an index
		/// into the black chip value list and the unwrapped reel stop.
		/// </summary>
		private const string _STR_WEIGHT_BLACK_PRIZE_STOP_PREFIX					= "BlackChip_Prize_Stop_";

		private const string _STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_PREFIX				= "GoldChip_ProgressivePrize_";

		/// <summary>
		/// Forms keys such as "Natural_8_Enhanced_M", where the number is the count of chips
		/// already locked. The constructor registers only counts 6 through 24.
		/// </summary>
		private const string _STR_WEIGHT_NUMBER_OF_CHIPS_TO_LAND_PREFIX				= "Natural_";
		private const string _STR_WEIGHT_NUMBER_OF_CHIPS_TO_LAND_SUFFIX				= "_Enhanced_";

		/// <summary>
		/// Card table for the bonus deal. GetHandForCasinoBonus treats ID -1 as a multiplier card
		/// and IDs 0, 1, 3 and 4 as the cards ReelSetUnlock checks.
		/// </summary>
		private const string _STR_WEIGHT_CASINO_BONUS_HAND							= "CardValue_FS";
        /// <summary>
        /// The drawn ID is a code that GetColumnsToBeCloned decodes into one flag per column. Zero
        /// means no column is cloned.
        /// </summary>
        private const string _STR_WEIGHT_CLONE_REELS_CODE       					= "CloneState";
		private const string _STR_WEIGHT_MYSTERY_REPLACEMENT        				= "MystB_Replacement";
        /// <summary>
        /// Its drawn ID is the number of distinct overlay positions GetOverlaySymbolPostions
        /// chooses.
        /// </summary>
        private const string _STR_WEIGHT_NUMBER_OF_OVERLAY_SYMBOLS					= "SymbolsDistributed_FS";

		/// <summary>
		/// Shelf letter is appended; supplies reel stops for positions where no new chip lands
		/// during a chip respin.
		/// </summary>
		private const string _STR_WEIGHT_CHIP_RESPIN_POSITIONS_BLANK_PREFIX			= "ChipRespin_ReelPositions_BLANK_";

		/// <summary>
		/// Respin stop tables keyed by colour name, chip-colour table index and shelf.
		/// GetStopsForChipRespin uses the indexed form below a per-shelf threshold and the
		/// un-indexed form at or above it.
		/// </summary>
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_0_B						= "ChipRespin_ReelPositions_BLACK_0_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_0_B						= "ChipRespin_ReelPositions_GOLD_0_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_1_B						= "ChipRespin_ReelPositions_RED_1_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_1_B						= "ChipRespin_ReelPositions_BLACK_1_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_1_B						= "ChipRespin_ReelPositions_GOLD_1_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_2_B						= "ChipRespin_ReelPositions_WHITE_2_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_2_B						= "ChipRespin_ReelPositions_RED_2_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_2_B						= "ChipRespin_ReelPositions_BLACK_2_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_3_B						= "ChipRespin_ReelPositions_WHITE_3_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_3_B						= "ChipRespin_ReelPositions_RED_3_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_3_B						= "ChipRespin_ReelPositions_BLACK_3_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_4_B						= "ChipRespin_ReelPositions_WHITE_4_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_4_B						= "ChipRespin_ReelPositions_RED_4_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_4_B						= "ChipRespin_ReelPositions_BLACK_4_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_B						= "ChipRespin_ReelPositions_WHITE_B";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_B							= "ChipRespin_ReelPositions_RED_B";

		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_0_M						= "ChipRespin_ReelPositions_BLACK_0_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_0_M						= "ChipRespin_ReelPositions_GOLD_0_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_1_M						= "ChipRespin_ReelPositions_RED_1_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_1_M						= "ChipRespin_ReelPositions_BLACK_1_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_1_M						= "ChipRespin_ReelPositions_GOLD_1_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_2_M						= "ChipRespin_ReelPositions_GOLD_2_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_2_M						= "ChipRespin_ReelPositions_RED_2_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_2_M						= "ChipRespin_ReelPositions_BLACK_2_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_3_M						= "ChipRespin_ReelPositions_RED_3_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_3_M						= "ChipRespin_ReelPositions_BLACK_3_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_4_M						= "ChipRespin_ReelPositions_RED_4_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_4_M						= "ChipRespin_ReelPositions_BLACK_4_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_5_M						= "ChipRespin_ReelPositions_RED_5_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_5_M						= "ChipRespin_ReelPositions_BLACK_5_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_6_M						= "ChipRespin_ReelPositions_WHITE_6_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_6_M						= "ChipRespin_ReelPositions_RED_6_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_6_M						= "ChipRespin_ReelPositions_BLACK_6_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_7_M						= "ChipRespin_ReelPositions_WHITE_7_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_7_M						= "ChipRespin_ReelPositions_RED_7_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_7_M						= "ChipRespin_ReelPositions_BLACK_7_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_M						= "ChipRespin_ReelPositions_WHITE_M";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_M							= "ChipRespin_ReelPositions_RED_M";

		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_0_T						= "ChipRespin_ReelPositions_BLACK_0_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_0_T						= "ChipRespin_ReelPositions_GOLD_0_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_1_T						= "ChipRespin_ReelPositions_BLACK_1_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_1_T						= "ChipRespin_ReelPositions_GOLD_1_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_2_T						= "ChipRespin_ReelPositions_BLACK_2_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_2_T						= "ChipRespin_ReelPositions_GOLD_2_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_3_T						= "ChipRespin_ReelPositions_BLACK_3_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_3_T						= "ChipRespin_ReelPositions_GOLD_3_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_4_T						= "ChipRespin_ReelPositions_RED_4_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_4_T						= "ChipRespin_ReelPositions_BLACK_4_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_5_T						= "ChipRespin_ReelPositions_RED_5_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_5_T						= "ChipRespin_ReelPositions_BLACK_5_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_6_T						= "ChipRespin_ReelPositions_WHITE_6_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_6_T						= "ChipRespin_ReelPositions_RED_6_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_6_T						= "ChipRespin_ReelPositions_BLACK_6_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_7_T						= "ChipRespin_ReelPositions_WHITE_7_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_7_T						= "ChipRespin_ReelPositions_RED_7_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_7_T						= "ChipRespin_ReelPositions_BLACK_7_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_8_T						= "ChipRespin_ReelPositions_WHITE_8_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_8_T						= "ChipRespin_ReelPositions_RED_8_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_8_T						= "ChipRespin_ReelPositions_BLACK_8_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_9_T						= "ChipRespin_ReelPositions_WHITE_9_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_9_T						= "ChipRespin_ReelPositions_RED_9_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_9_T						= "ChipRespin_ReelPositions_BLACK_9_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_T						= "ChipRespin_ReelPositions_WHITE_T";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_T							= "ChipRespin_ReelPositions_RED_T";

		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_0_F						= "ChipRespin_ReelPositions_WHITE_0_F";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_0_F						= "ChipRespin_ReelPositions_RED_0_F";
		private const string _STR_WEIGHT_CHIP_RESPIN_BLACK_0_F						= "ChipRespin_ReelPositions_BLACK_0_F";
		private const string _STR_WEIGHT_CHIP_RESPIN_GOLD_0_F						= "ChipRespin_ReelPositions_GOLD_0_F";
		private const string _STR_WEIGHT_CHIP_RESPIN_WHITE_F						= "ChipRespin_ReelPositions_WHITE_F";
		private const string _STR_WEIGHT_CHIP_RESPIN_RED_F							= "ChipRespin_ReelPositions_RED_F";

		/// <summary>
		/// GetStopsForChipRespin joins this prefix, a colour name, an optional table index and the
		/// shelf letter.
		/// </summary>
		private const string _STR_WEIGHT_CHIP_RESPIN_PREFIX							= "ChipRespin_ReelPositions_";
		private const string _STR_WEIGHT_CHIP_RESPIN_SUFFIX							= "_";

		// Value keys
		private const string _STR_VALUE_RESPIN_REEL_WEIGHT_ID						= "RespinReelWeightIDs";
		/// <summary>
		/// Indexed by a progressive pick of 0 or 1 to give the jackpot amount.
		/// </summary>
		private const string _STR_VALUE_JACKPOT_VALUES								= "Jackpot_Values";
		/// <summary>
		/// Indexed by the drawn black prize stop to give the prize value.
		/// </summary>
		private const string _STR_VALUE_BLACK_CHIP_PRIZE_REELPROB					= "BlackChip_Prize_ReelProb";
		/// <summary>
		/// Index 0 is returned when not every reel set is unlocked and index 1 when all are.
		/// </summary>
		private const string _STR_VALUE_CASINO_BONUS_MULT							= "CasinoBonus_Multiplier";

		// FreeSpin keys
		private const string _STR_VALUE_CASINO_BONUS_HANDS							= "CasinoBonus_Hands";

        /// <summary>
        /// Drawn each base spin and returned for clump value -1 by GetMysteryReplacementSymbol.
        /// </summary>
        private int _iMysterySymbolReplacement;
        /// <summary>
        /// One flag per column of the 5x5 grid. A set flag makes that column use reel set 4's
        /// strips and the clone weights on the main reel set.
        /// </summary>
        private bool[] _bClonedColumns;
        /// <summary>
        /// Cached stop per cloned column, where -1 means not drawn yet. All five reels of a cloned
        /// column therefore share one stop.
        /// </summary>
        private int[] _iCloneFeatureStops;

		/// <summary>
		/// Permutation of 0..24 from RandomizeReelChipColorWeightTables. Position i uses
		/// chip-colour and upgrade tables with index mapping[i], and in chip respins it shows saved
		/// reel mapping[i].
		/// </summary>
		private int[] _iChipColorReelMapping;
		/// <summary>
		/// Unwrapped stops for the chip respin reel sets. GetRandomStopForReel subtracts 1 and
		/// wraps them.
		/// </summary>
		private int[] _iChipRespinStops;

		/// <summary>
		/// Values 0..3 select letters B, M, T and F through _strShelf_Bin and reel sets 6..9
		/// through GetChipRespinReelSet.
		/// </summary>
		private int _iShelfIndex;
		private bool _bDoingRespins;
		/// <summary>
		/// Set only when a nonzero clone code is drawn, and cleared by ResetVariables at the start
		/// of every SetMysteryReplacementSymbols call.
		/// </summary>
		private bool _bDoingCloneFeature;
		/// <summary>
		/// Index into the BonusRespin weight tables for each reel, which may differ from reel %
		/// NUM_COLUMNS.
		/// </summary>
		private int[] _iBonusRespinReelWeightIDs;

		/// <summary>
		/// Number of new chips to place on the next respin: the drawn total minus the chips already
		/// locked.
		/// </summary>
		private int _iNumberOfChipsToLand;
		/// <summary>
		/// Positions 0..24 that already hold a chip; GetPositionsForChipsToLand never chooses them.
		/// </summary>
		private List<int> _ints_LockedChipPositions;

		/// <summary>
		/// Only row 0 is filled, in InitMathVars. Its length of 5 serves as the reel size when
		/// black prize stops are wrapped.
		/// </summary>
		private int[][] _iBlackChipReelProb;
		/// <summary>
		/// Test override set through bCheatCloneReelSet. When true, GetColumnsToBeCloned returns
		/// _bCheatCloneColumns instead of decoding the drawn code.
		/// </summary>
		private bool _bCheatCloneReelSet;
		private bool[] _bCheatCloneColumns;
		/// <summary>
		/// Forced upgrade symbol per position, with -1 meaning none. GetChipUpgrades honours an
		/// entry only when it is at least the chip's current symbol.
		/// </summary>
		public int[] CHEAT_iUpgradeIDs;

        /// <summary>
        /// Cards left after a deal, rebuilt by GetShuffledUnPickedCards and returned by
        /// GetUnPickedCards.
        /// </summary>
        private PhantomPickemPrizeList _pppl_UnPickedCards;
        /// <summary>
        /// Replaced on each GetBlackChipPrizeStops call; reel set 10 returns the prize type of its
        /// first entry as its stop.
        /// </summary>
        private List<PhantomPickemPrize> _ppp_BlackChipStops;

		/// <summary>
		/// Order must match _iShelfIndex: index 0 is "B", 1 "M", 2 "T" and 3 "F".
		/// </summary>
		private string[] _strShelf_Bin;
		/// <summary>
		/// Drawn colour ID per position, which GetMysteryReplacementSymbol turns into a symbol from
		/// 13 to 16.
		/// </summary>
		private int[] _iChipColor = new int[NUM_REELS];

		/// <summary>
		/// Counts all cells of the 5x5 grid, with each cell handled as its own reel. NUM_REELS - 15
		/// gives 10, the reel set id used for black chip collection.
		/// </summary>
		private const int NUM_REELS										= 25;
		private const int NUM_SHELVES									= 4;
		private const int NUM_COLUMNS									= 5;

        /// <summary>
        /// Registers every key the base model should load, so a table that is not registered here
        /// cannot be fetched later or passes no WeightKeys.Contains check.
        /// </summary>
        public JamesBondCasinoRoyaleMathModel()
        {
            // Reel Probs keys
            ReelProbKeys.Add(_STR_REELSET_MAIN);
            // The order of these adds fixes the reel set ids: 0 main, 1 to 3 the free-spin sets, 4
            // clone, 5 BonusRespin and 6 to 9 the chip respin sets for shelves B, M, T and F.
            ReelProbKeys.Add(_STR_REELSET_LE_CHAFFE);
            ReelProbKeys.Add(_STR_REELSET_FELIX);
            ReelProbKeys.Add(_STR_REELSET_BOND);
            ReelProbKeys.Add(_STR_REELSET_CLONE);
			ReelProbKeys.Add(_STR_REELSET_BONUSRESPIN);
            ReelProbKeys.Add(_STR_REELSET_CHIP_RESPIN_B);
            ReelProbKeys.Add(_STR_REELSET_CHIP_RESPIN_M);
            ReelProbKeys.Add(_STR_REELSET_CHIP_RESPIN_T);
			ReelProbKeys.Add(_STR_REELSET_CHIP_RESPIN_F);

            // Weight keys
			WeightKeys.Add(_STR_WEIGHT_CHIP_SHELF);

			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_0_B);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_1_B);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_2_B);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_3_B);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_4_B);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_5_B);

			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_0_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_1_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_2_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_3_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_4_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_5_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_6_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_7_M);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_8_M);

			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_0_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_1_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_2_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_3_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_4_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_5_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_6_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_7_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_8_T);
			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_9_T);

			WeightKeys.Add(_STR_WEIGHT_RED_UPGRADE_0_F);

			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_0_B);
			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_1_B);

			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_2_M);
			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_0_M);
			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_1_M);

			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_2_T);
			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_3_T);

			WeightKeys.Add(_STR_WEIGHT_BLACK_UPGRADE_0_F);

			WeightKeys.Add(_STR_WEIGHT_WHITE_CHIP_PRIZE_B);
			WeightKeys.Add(_STR_WEIGHT_RED_CHIP_PRIZE_B);
			WeightKeys.Add(_STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_B);
			WeightKeys.Add(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_B);

			WeightKeys.Add(_STR_WEIGHT_WHITE_CHIP_PRIZE_M);
			WeightKeys.Add(_STR_WEIGHT_RED_CHIP_PRIZE_M);
			WeightKeys.Add(_STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_M);
			WeightKeys.Add(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_M);

			WeightKeys.Add(_STR_WEIGHT_WHITE_CHIP_PRIZE_T);
			WeightKeys.Add(_STR_WEIGHT_RED_CHIP_PRIZE_T);
			WeightKeys.Add(_STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_T);
			WeightKeys.Add(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_T);

			WeightKeys.Add(_STR_WEIGHT_WHITE_CHIP_PRIZE_F);
			WeightKeys.Add(_STR_WEIGHT_RED_CHIP_PRIZE_F);
			WeightKeys.Add(_STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_F);

			WeightKeys.Add(_STR_WEIGHT_CASINO_BONUS_HAND);
			WeightKeys.Add(_STR_WEIGHT_CLONE_REELS_CODE);
			WeightKeys.Add(_STR_WEIGHT_MYSTERY_REPLACEMENT);

			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_0_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_0_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_1_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_1_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_1_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_2_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_2_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_2_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_3_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_3_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_3_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_4_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_4_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_4_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_B);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_B);

			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_0_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_0_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_1_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_1_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_1_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_2_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_2_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_2_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_3_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_3_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_4_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_4_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_5_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_5_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_6_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_6_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_6_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_7_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_7_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_7_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_M);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_M);

			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_0_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_0_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_1_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_1_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_2_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_2_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_3_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_3_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_4_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_4_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_5_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_5_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_6_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_6_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_6_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_7_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_7_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_7_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_8_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_8_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_8_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_9_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_9_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_9_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_T);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_T);

			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_0_F);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_0_F);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_BLACK_0_F);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_GOLD_0_F);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_WHITE_F);
			WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_RED_F);

            WeightKeys.Add(_STR_WEIGHT_NUMBER_OF_OVERLAY_SYMBOLS);

            WeightKeys.Add(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_F);

			// Per shelf, registers the blank-stop table, the black prize stop table, and one
			// chip-colour and one white-upgrade table per table index. That comes to 4 × (2 + 25 ×
			// 2) = 208 keys.
			_strShelf_Bin = new string[]{"B", "M", "T", "F"};
			for (int i = 0; i < NUM_SHELVES; i++)
			{
				WeightKeys.Add(_STR_WEIGHT_CHIP_RESPIN_POSITIONS_BLANK_PREFIX + _strShelf_Bin[i]);
				WeightKeys.Add(_STR_WEIGHT_BLACK_PRIZE_STOP_PREFIX + _strShelf_Bin[i]);
				for (int j = 0; j < NUM_REELS; j++)
				{
					WeightKeys.Add(_STR_WEIGHT_CHIP_COLOR_PREFIX + j + _STR_WEIGHT_CHIP_COLOR_SUFFIX + _strShelf_Bin[i]);

					WeightKeys.Add(_STR_WEIGHT_WHITE_UPGRADE_PREFIX + j + _STR_WEIGHT_WHITE_UPGRADE_SUFFIX + _strShelf_Bin[i]);
				}
			}

			for (int i = 0; i < NUM_SHELVES; i++)
			{
				// Starting at NUM_COLUMNS + 1 registers lock counts 6 to 24 only. With 6 locked
				// chips on shelf M, the respin lookup uses "Natural_6_Enhanced_M".
				for (int j = NUM_COLUMNS+1; j < NUM_REELS; j++)
				{
					WeightKeys.Add(_STR_WEIGHT_NUMBER_OF_CHIPS_TO_LAND_PREFIX + j + _STR_WEIGHT_NUMBER_OF_CHIPS_TO_LAND_SUFFIX + _strShelf_Bin[i]);
				}
			}

            // Value keys
			ValueKeys.Add(_STR_VALUE_RESPIN_REEL_WEIGHT_ID);
			ValueKeys.Add(_STR_VALUE_JACKPOT_VALUES);
			ValueKeys.Add(_STR_VALUE_BLACK_CHIP_PRIZE_REELPROB);
			ValueKeys.Add(_STR_VALUE_CASINO_BONUS_MULT);

            // Free Spin keys
			FreeSpinKeys.Add(_STR_VALUE_CASINO_BONUS_HANDS);
            FreeSpinKeys.Add(_STR_VALUE_CASINO_BONUS_HANDS);
        }

        /// <summary>
        /// Write-only switch that GetColumnsToBeCloned reads on each base spin.
        /// </summary>
        public bool bCheatCloneReelSet
        {
            set { _bCheatCloneReelSet = value; }
        }

        /// <summary>
        /// Array returned as the cloned-column flags while the override is on; it should hold
        /// NUM_COLUMNS entries.
        /// </summary>
        public bool[] bCheatSetCloneColumns
        {
            set { _bCheatCloneColumns = value; }
        }

        /// <summary>
        /// These arrays must exist before the first spin, because ResetVariables writes into them
        /// without allocating.
        /// </summary>
        public override void InitMathVars()
        {
            _bClonedColumns = new bool[NUM_COLUMNS];
			_iChipColorReelMapping = new int[NUM_REELS];
			_iChipRespinStops = new int[NUM_REELS];
            // Every column starts as "no stop drawn yet".
            _iCloneFeatureStops = new int[]{-1,-1,-1,-1,-1};
			_ints_LockedChipPositions = new List<int>();

            _bCheatCloneColumns = new bool[5];

            _pppl_UnPickedCards = new PhantomPickemPrizeList();

            base.InitMathVars();

			// Read after base.InitMathVars, and indexed later by reel number in the BonusRespin
			// branch.
			_iBonusRespinReelWeightIDs = GetArrayList(_STR_VALUE_RESPIN_REEL_WEIGHT_ID).ToArray();
			_iBlackChipReelProb = new int[3][];
			_iBlackChipReelProb[0] = new int[]{17,19,21,18,20};

			// All entries start at -1, so no upgrade is forced until a caller writes this public
			// array.
			CHEAT_iUpgradeIDs = new int[NUM_REELS];
			for (int i = 0; i < NUM_REELS; i++)
			{
				CHEAT_iUpgradeIDs[i] = -1;
			}
        }
        
        /// <summary>
        /// Runs at the start of each reel setup. ResetVariables comes first so clone flags, cached
        /// clone stops and locked chips from the previous spin do not carry over.
        /// </summary>
        protected override int[][][] SetMysteryReplacementSymbols(bool bDoingFreeSpins)
        {
			ResetVariables();
            // In free spins nothing is redrawn, so the mystery symbol, shelf, mapping and chip
            // colours from the last base spin stay in effect.
            if (!bDoingFreeSpins)
            {
                _iMysterySymbolReplacement = GetWeightTable(_STR_WEIGHT_MYSTERY_REPLACEMENT).GetWeightedRandomID();
				// Also sets _bDoingCloneFeature when a nonzero code is drawn, which SetReelProbs
				// reads right after.
				_bClonedColumns = GetColumnsToBeCloned();
				_iShelfIndex = GetWeightTable(_STR_WEIGHT_CHIP_SHELF).GetWeightedRandomID();

				// The mapping must be drawn before SetChipColorsForEachReel, which keys each
				// position's colour table by mapping[i] and the shelf letter.
				_iChipColorReelMapping = RandomizeReelChipColorWeightTables();

				SetChipColorsForEachReel();
            }
            
            return base.SetMysteryReplacementSymbols(bDoingFreeSpins);
        }

        /// <summary>
        /// Resolves a saved reel entry to a symbol. Value -1 gives the drawn mystery symbol. Value
        /// -2 on reel set 0 or 4 gives a chip symbol from that reel's drawn colour: 0 gives 13, 1
        /// gives 14, 2 gives 15 and anything else 16. Every other value, including -2 on other reel
        /// sets, goes to the base model.
        /// </summary>
        protected override int GetMysteryReplacementSymbol(int iClumpIndex, int iReelSetId, int iReel)
        {
            if (iClumpIndex == -1)
            {
                return _iMysterySymbolReplacement;
            }
			else if (iClumpIndex == -2)
			{
				if (iReelSetId == 0 || iReelSetId == 4)
				{
					int iChipColor = _iChipColor[iReel];
					if (iChipColor == 0) { return 13; }
					else if (iChipColor == 1) { return 14; }
					else if (iChipColor == 2) { return 15; }
					else { return 16; }
				}
			}
            return base.GetMysteryReplacementSymbol(iClumpIndex, iReelSetId, iReel);
        }

        /// <summary>
        /// Rebuilds every live reel strip from the saved strips on each call, resolving mystery
        /// entries through GetMysteryReplacementSymbol.
        /// </summary>
        protected override void SetReelProbs(bool bDoingFreeSpins)
        {
            SetMysteryReplacementSymbols(bDoingFreeSpins);

            for (int i = 0; i < SavedReelProbs.Length; i++)
            {
                for (int j = 0; j < SavedReelProbs[i].Length; j++)
                {
                    for (int k = 0; k < SavedReelProbs[i][j].Length; k++)
                    {
                        // On the main set during a clone spin, reel j reads column j % 5's flag.
                        // For example, reel 7 is column 2, and if that column is cloned it takes
                        // reel set 4's saved strip at the same reel and stop. Set 4 must therefore
                        // be at least as large as set 0.
                        if (_bDoingCloneFeature && i == 0)
                        {
                            if (_bClonedColumns[j % NUM_COLUMNS])
                            {
                                ReelProbs[i][j][k] = GetMysteryReplacementSymbol(SavedReelProbs[4][j][k], i, j);
                            }
                            else
                            {
                                ReelProbs[i][j][k] = GetMysteryReplacementSymbol(SavedReelProbs[i][j][k], i, j);
                            }
                        }
                        else
                        {
                            ReelProbs[i][j][k] = GetMysteryReplacementSymbol(SavedReelProbs[i][j][k], i, j);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Returns the stop for one reel. Most branches draw a weighted index and wrap it with (id
        /// + RowOffset + size) % size; for example, id 0 with offset -1 on a 30-stop reel gives 29.
        /// Adding size first keeps the result non-negative when the offset is negative.
        /// </summary>
        protected override int GetRandomStopForReel(int iReelSetId, int iReel)
        {
            string sReelKey;
            WeightedReelInfo wInfo;
            int iSizeOfReel;
            int iRowOffset;
            int iReelInSet = iReel % NUM_COLUMNS;

            // Reel set 10 ignores weights and returns the first black chip stop.
            // GetBlackChipPrizeStops must have run first, or the list is null or empty.
            if (iReelSetId == NUM_REELS - 15)       // During Black Chip Collection Round
            {
                return _ppp_BlackChipStops[0].iPrizeType;
            }

            sReelKey = ReelProbKeys[iReelSetId];

            if (iReelSetId == 0)        // Main Reel Set
            {
                if (_bDoingCloneFeature)
                {
                    if (_bClonedColumns[iReelInSet])
                    {
                        // The first reel of a cloned column draws and caches the stop, and later
                        // reels in that column reuse it. ResetVariables sets the cache back to -1
                        // for the next spin.
                        if (_iCloneFeatureStops[iReelInSet] < 0)
                        {
                            wInfo = ReelWeights[_STR_REELSET_CLONE];
                            iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
                            iRowOffset = wInfo.RowOffset;
                            _iCloneFeatureStops[iReelInSet] = (wInfo.Weights[iReelInSet].GetWeightedRandomID() + iRowOffset + iSizeOfReel) % iSizeOfReel;

                            return _iCloneFeatureStops[iReelInSet];
                        }
                        else
                        {
                            return _iCloneFeatureStops[iReelInSet];
                        }
                    }
                    else
                    {
                        wInfo = ReelWeights[_STR_REELSET_MAIN];
                        iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
                        iRowOffset = wInfo.RowOffset;
                        return (wInfo.Weights[iReelInSet].GetWeightedRandomID() + iRowOffset + iSizeOfReel) % iSizeOfReel;
                    }
                }
                else
                {
                    wInfo = ReelWeights[_STR_REELSET_MAIN];
                    iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
                    iRowOffset = wInfo.RowOffset;
                    return (wInfo.Weights[iReelInSet].GetWeightedRandomID() + iRowOffset + iSizeOfReel) % iSizeOfReel;
                }
            }
            else if (iReelSetId >= 1 && iReelSetId <= 3)        // Le Chaffe, Felix, Bond Reel Sets in Freespins
            {
                wInfo = ReelWeights[sReelKey];
                iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
                iRowOffset = wInfo.RowOffset;
                return (wInfo.Weights[iReelInSet].GetWeightedRandomID() + iRowOffset + iSizeOfReel) % iSizeOfReel;
            }
			else if (iReelSetId == 5)	// BonusRespin Reel Set
			{
				wInfo = ReelWeights[_STR_REELSET_BONUSRESPIN];
				iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
				iRowOffset = wInfo.RowOffset;
				// The weight table is chosen per reel through _iBonusRespinReelWeightIDs, not by
				// column, so that array needs an entry for every reel.
				return (wInfo.Weights[_iBonusRespinReelWeightIDs[iReel]].GetWeightedRandomID() + iRowOffset + iSizeOfReel) % iSizeOfReel;
			}
			else if (iReelSetId <= 9 && iReelSetId >= 6)	// Chip Respin Reel Sets
			{
                // Chip respin sets use the stops precomputed by GetStopsForChipRespin with a fixed
                // offset of -1. For example, stop 0 on a 20-stop reel gives 19.
                iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
                iRowOffset = -1;
				return (_iChipRespinStops[iReel] + iRowOffset + iSizeOfReel) % iSizeOfReel;
			}
			else	// Clone/ Casino Bonus Reel Set, anything else
            {
                // Reel set 4 and any id not matched above use the clone weights by column.
                wInfo = ReelWeights[_STR_REELSET_CLONE];
                iSizeOfReel = ReelProbs[iReelSetId][iReel].Length;
                iRowOffset = wInfo.RowOffset;
                return (wInfo.Weights[iReelInSet].GetWeightedRandomID() + iRowOffset + iSizeOfReel) % iSizeOfReel;
            }
        }

		/// <summary>
		/// Prepares one chip respin and returns its reel set id. The weighted ID from the table for
		/// the current lock count is taken as the total chip count afterward; for example, 7 locked
		/// and a pick of 9 gives 2 new chips. Stops are drawn before the strips are reassigned, and
		/// both read the shelf and mapping set at the last base spin.
		/// </summary>
		public int GetChipRespinReelSetAndSetUpForNextRespin(List<int> ints_LockedChipPositions)
		{
			int iNumberOfCurrentChips = ints_LockedChipPositions.Count;
			int iPickValue = GetWeightTable(_STR_WEIGHT_NUMBER_OF_CHIPS_TO_LAND_PREFIX + iNumberOfCurrentChips + _STR_WEIGHT_NUMBER_OF_CHIPS_TO_LAND_SUFFIX + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
			int iPick = iPickValue - iNumberOfCurrentChips;

			_iNumberOfChipsToLand = iPick;
			// The field keeps the caller's list object, so ResetVariables at the next base spin
			// clears that same list.
			_ints_LockedChipPositions = ints_LockedChipPositions;

			_iChipRespinStops = GetStopsForChipRespin();

			int iReelSetID = GetChipRespinReelSet();
			SetUpReelAssignmentsForChipRespin(iReelSetID);

			return iReelSetID;
		}

		/// <summary>
		/// Returns a 25-entry array of upgraded symbols. Entries of -1 stay -1; 13, 14 and 15 use
		/// the white, red or black upgrade table for that position's mapped index and the shelf;
		/// any other symbol becomes 16. Positions past the input's length stay 0.
		/// </summary>
		public int[] GetChipUpgrades(int[] iEligibleChipUpgradePositions)
		{
			int[] iUpgradePositions = new int[NUM_REELS];
			int[] iPositionsAvailableForUpgrade = new int[]{13, 14, 15, 16};
			int iUpgradeID;

			for (int i = 0; i < iEligibleChipUpgradePositions.Length; i++)
			{
				if (iEligibleChipUpgradePositions[i] == -1)
				{
					iUpgradePositions[i] = iEligibleChipUpgradePositions[i];
				}
				else
				{
					// The table's drawn ID indexes {13, 14, 15, 16}. For a red chip at mapped
					// index 4 on shelf M, "RedUpgrade_4_M" drawing ID 2 yields 15. A missing table
					// leaves the chip as it is.
					if (iEligibleChipUpgradePositions[i] == 13)
					{
						// A forced ID applies only if it does not lower the chip, so a forced 13
						// is ignored for a red chip.
						if (CHEAT_iUpgradeIDs[i] >= 13)
						{
							iUpgradePositions[i] = CHEAT_iUpgradeIDs[i];
						}
						else if (WeightKeys.Contains(_STR_WEIGHT_WHITE_UPGRADE_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]))
						{
							iUpgradeID = GetWeightTable(_STR_WEIGHT_WHITE_UPGRADE_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
							iUpgradePositions[i] = iPositionsAvailableForUpgrade[iUpgradeID];
						}
						else
						{
							iUpgradePositions[i] = iEligibleChipUpgradePositions[i];
						}
					}
					else if (iEligibleChipUpgradePositions[i] == 14)
					{
						if (CHEAT_iUpgradeIDs[i] >= 14)
						{
							iUpgradePositions[i] = CHEAT_iUpgradeIDs[i];
						}
						else if (WeightKeys.Contains(_STR_WEIGHT_RED_UPGRADE_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]))
						{
							iUpgradeID = GetWeightTable(_STR_WEIGHT_RED_UPGRADE_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
							iUpgradePositions[i] = iPositionsAvailableForUpgrade[iUpgradeID];
						}
						else
						{
							iUpgradePositions[i] = iEligibleChipUpgradePositions[i];
						}
					}
					else if (iEligibleChipUpgradePositions[i] == 15)
					{
						if (CHEAT_iUpgradeIDs[i] >= 15)
						{
							iUpgradePositions[i] = CHEAT_iUpgradeIDs[i];
						}
						else if (WeightKeys.Contains(_STR_WEIGHT_BLACK_UPGRADE_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]))
						{
							iUpgradeID = GetWeightTable(_STR_WEIGHT_BLACK_UPGRADE_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
							iUpgradePositions[i] = iPositionsAvailableForUpgrade[iUpgradeID];
						}
						else
						{
							iUpgradePositions[i] = iEligibleChipUpgradePositions[i];
						}
					}
					else
					{
						iUpgradePositions[i] = 16;
					}
				}
			}
			return iUpgradePositions;
		}

		/// <summary>
		/// Returns the internal array itself, whose rows 1 and 2 are not filled by InitMathVars.
		/// </summary>
		public int[][] GetBlackChipReelProb()
		{
			return _iBlackChipReelProb;
		}

        /// <summary>
        /// Draws the requested number of black prize stops from the current shelf's table. Each
        /// prize takes its value from the black chip value list at the drawn index and stores the
        /// wrapped stop in its type field. With size 5 and offset -2, index 0 becomes 3 and index 4
        /// becomes 2.
        /// </summary>
        public List<PhantomPickemPrize> GetBlackChipPrizeStops(int iNumberOfBlackChipPrizeStops)
        {
            int iReelOffSet = -2;
           
            int iTotalReelSize = _iBlackChipReelProb[0].Length;
            // The list is replaced on every call, and GetRandomStopForReel reads only its first
            // entry.
            _ppp_BlackChipStops = new List<PhantomPickemPrize>();
            int iBlackChipStop;
            for (int i = 0; i < iNumberOfBlackChipPrizeStops; i++)
            {
                iBlackChipStop = GetWeightTable(_STR_WEIGHT_BLACK_PRIZE_STOP_PREFIX + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
				_ppp_BlackChipStops.Add(new PhantomPickemPrize(GetArrayListValueAt(_STR_VALUE_BLACK_CHIP_PRIZE_REELPROB, iBlackChipStop), (iBlackChipStop + iReelOffSet + iTotalReelSize) % iTotalReelSize));
            }
            return _ppp_BlackChipStops;
        }

		/// <summary>
		/// Draws one prize per gold chip from the shelf's progressive table. IDs 0 and 1 are
		/// jackpots with type equal to the ID. Other IDs draw from the shelf's non-progressive
		/// table: a positive result gives type 2, and zero or a negative result gives type 3 with
		/// the value negated.
		/// </summary>
		public List<PhantomPickemPrize> GetGoldChipPrizes(int iNumberOfGoldChips)
		{
			List<PhantomPickemPrize> ppp_GoldChipPrizes= new List<PhantomPickemPrize>();
			int iGoldChipPickValue;
			int iGoldChipValue;

			for (int i = 0; i < iNumberOfGoldChips; i++)
			{
				iGoldChipPickValue = GetWeightTable(_STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_PREFIX + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();

				if (iGoldChipPickValue < 2)
				{
					// It is a Jackpot win
					iGoldChipValue = GetArrayListValueAt(_STR_VALUE_JACKPOT_VALUES, iGoldChipPickValue);
					ppp_GoldChipPrizes.Add(new PhantomPickemPrize(iGoldChipValue, iGoldChipPickValue));
				}
				else
				{
					// It is not a Jackpot win
                    switch (_iShelfIndex)
					{
						case 0:
							// The switch sends shelf index 3, or any value past 2, to the F table.
							iGoldChipValue = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_B).GetWeightedRandomID();
							break;
						case 1:
							iGoldChipValue = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_M).GetWeightedRandomID();
							break;
						case 2:
							iGoldChipValue = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_T).GetWeightedRandomID();
							break;
						default:
							iGoldChipValue = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_F).GetWeightedRandomID();
							break;
					}

					if (iGoldChipValue > 0)
					{
						ppp_GoldChipPrizes.Add(new PhantomPickemPrize(iGoldChipValue, 2));
					}
					else
					{
						// Black Cards
						ppp_GoldChipPrizes.Add(new PhantomPickemPrize(iGoldChipValue * -1, 3));
					}
				}
			}

			return ppp_GoldChipPrizes;
		}

		/// <summary>
		/// Builds two extra cards that differ from the won prize and from each other. Both tables
		/// are cloned so removals do not change the shared tables, and each pick removes its ID so
		/// the same card cannot appear twice.
		/// </summary>
		public PhantomPickemPrize[] GetLeftAndRightPrize(int iGoldChipPrizeType, int iGoldChipValue)
		{
			PhantomWeightTable pwt_NonProgressive;
			PhantomWeightTable pwt_Progressive;
			PhantomPickemPrize[] ppp_AllowableCards = new PhantomPickemPrize[2];

			switch(_iShelfIndex)
			{
				case 0:
					pwt_NonProgressive = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_B).Clone();
					break;
				case 1:
					pwt_NonProgressive = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_M).Clone();
					break;
				case 2:
					pwt_NonProgressive = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_T).Clone();
					break;
				default:
					pwt_NonProgressive = GetWeightTable(_STR_WEIGHT_GOLD_NONPROGRESSIVE_PRIZE_F).Clone();
					break;
			}

			pwt_Progressive = GetWeightTable(_STR_WEIGHT_GOLD_PROGRESSIVE_PRIZE_PREFIX + _strShelf_Bin[_iShelfIndex]).Clone();

			// Types 2 and 3 remove the won non-progressive ID; type 3 values were negated when
			// stored, so a value of 5 removes ID -5. Any other type is treated as a jackpot and
			// removes progressive ID 1 when the value equals jackpot 1, otherwise ID 0.
			if (iGoldChipPrizeType == 2 || iGoldChipPrizeType == 3)
			{
				pwt_NonProgressive.RemoveWeight(iGoldChipPrizeType == 3 ? iGoldChipValue * -1 : iGoldChipValue);
			}
			else
			{
				if (iGoldChipValue == GetArrayListValueAt(_STR_VALUE_JACKPOT_VALUES, 1))
				{
					pwt_Progressive.RemoveWeight(1);
				}
				else
				{
					pwt_Progressive.RemoveWeight(0);
				}
			}

			int iPick;
			int iPrizeValue;
			for (int i = 0; i < ppp_AllowableCards.Length; i++)
			{
				iPick = pwt_Progressive.GetWeightedRandomID();
				// A progressive pick below 2 is a jackpot card, and removing it means the second
				// card cannot repeat that jackpot.
				if (iPick < 2)
				{
					pwt_Progressive.RemoveWeight(iPick);
					ppp_AllowableCards[i] = new PhantomPickemPrize(GetArrayListValueAt(_STR_VALUE_JACKPOT_VALUES, iPick), iPick);
				}
				else
				{
					iPrizeValue = pwt_NonProgressive.GetWeightedRandomID();
					pwt_NonProgressive.RemoveWeight(iPrizeValue);

					if (iPrizeValue > 0)
					{
						ppp_AllowableCards[i] = new PhantomPickemPrize(iPrizeValue, 2);
					}
					else
					{
						ppp_AllowableCards[i] = new PhantomPickemPrize(iPrizeValue * -1, 3);
					}
				}

			}

			return ppp_AllowableCards;
		}

		/// <summary>
		/// Returns 25 entries. Symbol 13 draws from the shelf's white value table and 14 from the
		/// red one; all other positions get -1, and positions past the input's length stay 0.
		/// </summary>
		public int[] GetRedAndWhiteChipPrizes(int[] iChipPositions)
		{
			int[] iChipValues = new int[NUM_REELS];
			int iChipType;
			for (int i = 0; i < iChipPositions.Length; i++)
			{
				iChipType = iChipPositions[i];
				if (iChipType == 13)
				{
					iChipValues[i] = GetWeightTable(_STR_WEIGHT_WHITE_CHIP_PRIZE_PREFIX + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
				}
				else if (iChipType == 14)
				{
					iChipValues[i] = GetWeightTable(_STR_WEIGHT_RED_CHIP_PRIZE_PREFIX + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
				}
				else
				{
					iChipValues[i] = -1;
				}
			}
			
			return iChipValues;
		}

        /// <summary>
        /// Deals the bonus hand without replacement from a clone of the card table, with each dealt
        /// card valued 0. A -1 card sets a multiplier flag and does not advance the reel set. Each
        /// other card tests whether it unlocks reel set iHandStart and then advances it. If
        /// ShouldReshuffle fires, replacement cards valued 1 are appended and the unpicked list is
        /// set inside GetShuffledPicks; otherwise the remaining cards become the unpicked list.
        /// </summary>
        public PhantomPickemPrizeList GetHandForCasinoBonus()
        {
            int iCard;
            int iCardIndex;
            int iHandStart = 1;
            bool[] bCardsPicked = new bool[5];
			bool[] bIsReelSetUnlocked = new bool[3];
            bool bMultiplierIsActive = false;
            bool bMultiplierHasBeenPicked = false;

            PhantomWeightTable pwt_DealHand = GetWeightTable(_STR_WEIGHT_CASINO_BONUS_HAND).Clone();
            PhantomPickemPrizeList ppp_DealHand = new PhantomPickemPrizeList();

            // There will always be 3 cards dealt to the player, first pick is a free pick -> next two are reelset picks
            for (int i = (pwt_DealHand.GetNumberOfItems()-1), k = 1; k <= i; k++)
            {
                iCard = pwt_DealHand.GetWeightedRandomID();
                pwt_DealHand.RemoveWeight(iCard);
                ppp_DealHand.Add(new PhantomPickemPrize(0,iCard));

                iCardIndex = GetCardIndex(iCard);
                bCardsPicked[iCardIndex] = true;

                if (iCard == -1)
                {
                    bMultiplierIsActive = true;
                    continue;
                }

                if (ReelSetUnlock(iCard, iHandStart))
                {
					bIsReelSetUnlocked[iHandStart-1] = true;
                }

                // Marks the multiplier as used only when a -1 card came immediately before a card
                // that unlocks the current reel set.
                if (bMultiplierIsActive && bIsReelSetUnlocked[iHandStart - 1] && !bMultiplierHasBeenPicked)
                {
                    bMultiplierHasBeenPicked = true;
                }

                bMultiplierIsActive = false;
                iHandStart++;

                // The reshuffle test runs only on pick 2 or 3 when the second reel-set card has
                // just been dealt (iHandStart == 3). Other picks keep dealing until iHandStart
                // passes 3.
                if (!((k == 2 && iHandStart == 3) || (k == 3 && iHandStart == 3)))
                {
                    if (iHandStart > 3)
                        break;
                    continue;
                }

                if (ShouldReshuffle(iHandStart, bCardsPicked, k))
                {
                    PhantomPickemPrizeList ppp_ShuffledCards = GetShuffledPicks(k, bMultiplierHasBeenPicked);
                    int iPrizeType;
                    long iPrizeValue;
                    for (int j = 0; j < ppp_ShuffledCards.iPrizeCount; j++)
                    {
                        iPrizeType = ppp_ShuffledCards.prizes[j].iPrizeType;
						iPrizeValue = ppp_ShuffledCards.prizes[j].iPrizeValue;
                        ppp_DealHand.Add(new PhantomPickemPrize(iPrizeValue, iPrizeType));
                    }

                    return ppp_DealHand;
                }
            }

            _pppl_UnPickedCards = GetShuffledUnPickedCards(pwt_DealHand, false);

            return ppp_DealHand;
        }

        public PhantomPickemPrizeList GetUnPickedCards()
        {
            return _pppl_UnPickedCards;
        }

        /// <summary>
        /// Picks value-list index 1 when every reel set is unlocked and index 0 otherwise.
        /// </summary>
        public int GetCasinoBonusMultiplier(bool bAllReelSetsUnlocked)
        {
            return bAllReelSetsUnlocked ? GetArrayListValueAt(_STR_VALUE_CASINO_BONUS_MULT, 1) : GetArrayListValueAt(_STR_VALUE_CASINO_BONUS_MULT, 0);
        }

        /// <summary>
        /// Card 0 unlocks any reel set. Otherwise reel set 1 needs card 3, reel set 2 needs card 4,
        /// and any other reel set needs card 1.
        /// </summary>
        private bool ReelSetUnlock(int iCardPicked, int iReelSet)
        {
            if (iReelSet == 1)
            {
                return iCardPicked == 0 || iCardPicked == 3;
            }
            else if (iReelSet == 2)
            {
                return iCardPicked == 0 || iCardPicked == 4;
            }

            return iCardPicked == 0 || iCardPicked == 1;
        }

        /// <summary>
        /// Draws replacement cards valued 1 from a fresh clone of the card table. On pick 3 with
        /// the multiplier already used, -1 is removed first so exactly one card is drawn. Otherwise
        /// a drawn -1 is followed by one more card. Either way, the remaining cards become the new
        /// unpicked list.
        /// </summary>
        private PhantomPickemPrizeList GetShuffledPicks(int iPick, bool bMultiplierIsActive)
        {
            PhantomPickemPrizeList pppl_HandReshuffle = new PhantomPickemPrizeList();
            PhantomWeightTable pwt_DealHand = GetWeightTable(_STR_WEIGHT_CASINO_BONUS_HAND).Clone();

            int iCard;
            if (iPick == 3 && bMultiplierIsActive)
            {
                pwt_DealHand.RemoveWeight(-1);
                iCard = pwt_DealHand.GetWeightedRandomID();
                pwt_DealHand.RemoveWeight(iCard);
                pppl_HandReshuffle.Add(new PhantomPickemPrize(1, iCard));

                _pppl_UnPickedCards = GetShuffledUnPickedCards(pwt_DealHand, true);
            }
            else
            {
                iCard = pwt_DealHand.GetWeightedRandomID();
                pwt_DealHand.RemoveWeight(iCard);
                pppl_HandReshuffle.Add(new PhantomPickemPrize(1, iCard));

                if (iCard == -1)
                {
                    iCard = pwt_DealHand.GetWeightedRandomID();
                    pwt_DealHand.RemoveWeight(iCard);
                    pppl_HandReshuffle.Add(new PhantomPickemPrize(1, iCard));
                }

                _pppl_UnPickedCards = GetShuffledUnPickedCards(pwt_DealHand, true);
            }

            return pppl_HandReshuffle;
        }

        /// <summary>
        /// Empties the given table, drawing every remaining card in weighted random order. The
        /// caller's table is left with no items. Cards are valued 1 after a reshuffle and 0
        /// otherwise.
        /// </summary>
        private PhantomPickemPrizeList GetShuffledUnPickedCards(PhantomWeightTable pwtDealHand, bool IsReShuffle)
        {
            PhantomPickemPrizeList pwlFiveCardDeck = new PhantomPickemPrizeList();

            int iCard;
            long iCardValue = IsReShuffle ? 1 : 0;
            int iNumberOfCardsToDealt = pwtDealHand.GetNumberOfItems();

            for (int i = 0; i < iNumberOfCardsToDealt; i++)
            {
                iCard = pwtDealHand.GetWeightedRandomID();
                pwtDealHand.RemoveWeight(iCard);
                pwlFiveCardDeck.Add(new PhantomPickemPrize(iCardValue, iCard));
            }

            return pwlFiveCardDeck;
        }

        /// <summary>
        /// Maps cards 0, 1, 3 and 4 to slots 0 to 3. Every other card, including -1 and 2, shares
        /// slot 4.
        /// </summary>
        private int GetCardIndex(int iCard)
        {
            if (iCard == 0)
                return 0;
            if (iCard == 1)
                return 1;
            if (iCard == 3)
                return 2;
            if (iCard == 4)
                return 3;
            return 4;
        }

        /// <summary>
        /// The result depends only on the picked flags and the pick number. Pick 2 reshuffles once
        /// cards 0 and 1 are both out; pick 3 also needs slot 4 to be out.
        /// </summary>
        private bool ShouldReshuffle(int iReelSet, bool[] bCardsPicked, int iPick)
        {
            if (bCardsPicked[0] && bCardsPicked[1] && iPick == 2)
                return true;
            if (bCardsPicked[0] && bCardsPicked[1] && bCardsPicked[4] && iPick == 3)
                return true;
            return false;
        }

        /// <summary>
        /// Chooses a drawn number of distinct cells from 0..24 with equal weights, removing each
        /// one after it is picked, and turns each into a reel and row. For example, cell 12 becomes
        /// reel 2, row 3.
        /// </summary>
        public List<SlotSymbolPosition> GetOverlaySymbolPostions()
        {
			PhantomWeightTable pwt_TempPositions = new PhantomWeightTable(null);
            List<SlotSymbolPosition> pwlSymbolLocations = new List<SlotSymbolPosition>();

            int iNumberOfLuckyCars = GetWeightTable(_STR_WEIGHT_NUMBER_OF_OVERLAY_SYMBOLS).GetWeightedRandomID();

            for (int i = 0; i < NUM_REELS; i++)
            {
                pwt_TempPositions.AddWeightPair(i, 1);
            }

            int iPosID;
            for (int i = 0; i < iNumberOfLuckyCars; i++)
            {
                iPosID = pwt_TempPositions.GetWeightedRandomID();
                pwt_TempPositions.RemoveWeight(iPosID);
                pwlSymbolLocations.Add(new SlotSymbolPosition(GetReel(iPosID), GetRow(iPosID)));
            }

            return pwlSymbolLocations;
        }

        /// <summary>
        /// Rows are counted from 1, so cells 0 to 4 are on row 1 and cells 20 to 24 on row 5.
        /// </summary>
        private int GetRow(int iPosID)
        {
            return (iPosID / NUM_COLUMNS) + 1;
        }

        private int GetReel(int iPosID)
        {
            return (iPosID % NUM_COLUMNS);
        }

		/// <summary>
		/// Shelf 0 to 2 map to reel sets 6 to 8, and any other shelf value to 9.
		/// </summary>
		private int GetChipRespinReelSet()
		{
			if (_iShelfIndex == 0)
			{
				return 6;
			}
			else if (_iShelfIndex == 1)
			{
				return 7;
			}
			else if (_iShelfIndex == 2)
			{
				return 8;
			}
			else
			{
				return 9;
			}
		}

		/// <summary>
		/// Builds one unwrapped stop per position for the coming chip respin. A position where a
		/// new chip lands draws a colour from its chip-colour table, then a stop from that colour's
		/// respin table; every other position draws from the shelf's blank table. The colour ID
		/// indexes {"WHITE", "RED", "BLACK", "GOLD"}, so it must be 0 to 3.
		/// </summary>
		private int[] GetStopsForChipRespin()
		{
			int[] iChipRespinStop;
			string[] strChipBinName;
			int[] iColorID;
			int iChipUpgradeID;
			int iReelWeightTableOffset;

			iColorID = new int[]{5, 8, 10, 1};

			iChipRespinStop = new int[SavedReelProbs[6].Length];
			int[] iChipPositions = GetPositionsForChipsToLand();
			strChipBinName = new string[]{"WHITE", "RED", "BLACK", "GOLD"};

			for (int i = 0; i < NUM_REELS; i++)
			{
				if (iChipPositions.Contains(i))
				{
					iChipUpgradeID = GetWeightTable(_STR_WEIGHT_CHIP_COLOR_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
					// The threshold per shelf comes from {5, 8, 10, 1}. On shelf M, mapped index 3
					// drawing RED uses "ChipRespin_ReelPositions_RED_3_M", while mapped index 8
					// drawing WHITE uses "ChipRespin_ReelPositions_WHITE_M".
					if (_iChipColorReelMapping[i] >= iColorID[_iShelfIndex])
					{
						iReelWeightTableOffset = GetWeightTable(_STR_WEIGHT_CHIP_RESPIN_PREFIX + strChipBinName[iChipUpgradeID] + "_" + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
					}
					else
					{
						iReelWeightTableOffset = GetWeightTable(_STR_WEIGHT_CHIP_RESPIN_PREFIX + strChipBinName[iChipUpgradeID] + "_" + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
					}
					iChipRespinStop[i] = iReelWeightTableOffset;
				}
				else
				{
					iReelWeightTableOffset = GetWeightTable(_STR_WEIGHT_CHIP_RESPIN_POSITIONS_BLANK_PREFIX + _strShelf_Bin[_iShelfIndex]).GetWeightedRandomID();
					iChipRespinStop[i] = iReelWeightTableOffset;
				}
			}
			return iChipRespinStop;
		}

		/// <summary>
		/// Each reel i of the chosen respin set copies saved reel mapping[i]. The strip then
		/// matches the colour tables keyed by mapping[i], and all saved reels of that set must be
		/// at least as long as reel i.
		/// </summary>
		private void SetUpReelAssignmentsForChipRespin(int iReelSet)
		{
			for (int i = 0; i < SavedReelProbs[iReelSet].Length; i++)
			{
				for (int j = 0; j < SavedReelProbs[iReelSet][i].Length; j++)
				{
					ReelProbs[iReelSet][i][j] = SavedReelProbs[iReelSet][_iChipColorReelMapping[i]][j];
				}
			}
		}

		/// <summary>
		/// Picks _iNumberOfChipsToLand distinct positions, each with equal weight, from the cells
		/// not already locked. A count of zero returns an empty array, and a negative count throws
		/// when the array is allocated.
		/// </summary>
		private int[] GetPositionsForChipsToLand()
		{
			PhantomWeightTable pwt_TempPositions = new PhantomWeightTable(null);
			int[] iPositionsChosen = new int[_iNumberOfChipsToLand];

			// Setting up positions where chips may land
			for (int i = 0; i < NUM_REELS; i++)
			{
				if (!_ints_LockedChipPositions.Contains(i))
				{
					pwt_TempPositions.AddWeightPair(i, 1);
				}
			}

			// Choosing positions where chips land on reel
			int iPosition;
			for (int i = 0; i < _iNumberOfChipsToLand; i++)
			{
				iPosition = pwt_TempPositions.GetWeightedRandomID();
				pwt_TempPositions.RemoveWeight(iPosition);
				iPositionsChosen[i] = iPosition;
			}
			
			return iPositionsChosen;
		}

        /// <summary>
        /// The clone code is drawn before the override check, so the override still consumes one
        /// random draw. The override path returns its own array and does not set
        /// _bDoingCloneFeature. A code of 0 gives all columns false. Any other code is split into
        /// five column flags by IntToBoolVector.
        /// </summary>
        private bool[] GetColumnsToBeCloned()
        {
            int iBitWiseCode = GetWeightTable(_STR_WEIGHT_CLONE_REELS_CODE).GetWeightedRandomID();

            bool[] bCloners = new bool[5];

            if (_bCheatCloneReelSet)
            {
                return _bCheatCloneColumns;
            }
            else if (iBitWiseCode == 0)
            {
                return bCloners;
            }

            _bDoingCloneFeature = true;
            List<bool> bColumnsToBeCloned = IntToBoolVector(iBitWiseCode, NUM_COLUMNS, true);
            return bColumnsToBeCloned.ToArray();
        }

        /// <summary>
        /// Builds the identity sequence 0..24 and shuffles it in place with HydraUtil.Shuffle, so
        /// each table index is used by exactly one position.
        /// </summary>
        private int[] RandomizeReelChipColorWeightTables()
        {
			int[] reels = new int[NUM_REELS];
			for (int i = 0; i < reels.Length; i++)
			{
				reels[i] = i;
			}
			HydraUtil.Shuffle(reels, true);
			return reels;
        }

		/// <summary>
		/// Writes into arrays allocated in InitMathVars and clears the locked-chip list. It must
		/// run before new clone flags and stops are drawn.
		/// </summary>
		private void ResetVariables()
		{
			for (int i = 0; i < NUM_COLUMNS; i++)
			{
				_bClonedColumns[i] = false;
				_iCloneFeatureStops[i] = -1;
			}
			_bDoingCloneFeature = false;
			_ints_LockedChipPositions.Clear();
		}

		/// <summary>
		/// Draws a colour ID for each position from its mapped table on the current shelf. The
		/// shelf and mapping must already be drawn for this spin.
		/// </summary>
		private void SetChipColorsForEachReel()
		{
			for( int i=0; i < _iChipColor.Length; i++ )
			{
				_iChipColor[i] = GetWeightTable( _STR_WEIGHT_CHIP_COLOR_PREFIX + _iChipColorReelMapping[i] + "_" + _strShelf_Bin[_iShelfIndex] ).GetWeightedRandomID();
			}
		}
    }
}

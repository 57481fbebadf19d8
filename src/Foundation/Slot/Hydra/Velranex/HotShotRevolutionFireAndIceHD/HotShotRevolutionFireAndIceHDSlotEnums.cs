/*
 * Holds the integer indices and counts this slot game uses for reel sets, free-game modes,
 * symbols, bonus states, wheel parts, animation and sound slots, and screen coordinates. The class
 * has no methods or state. Every member is a compile-time constant, so nothing here runs at
 * runtime and callers receive the literal values. Most groups start at zero, and a trailing COUNT
 * constant, where one exists, is one past the group's highest index, so it can size an array
 * indexed by that group. Several groups reuse the same small numbers, so a bare value only has
 * meaning together with the group it came from.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
    // Enums for HotShotRevolutionFireAndIceHD
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class HotShotRevolutionFireAndIceHDSlotEnums
    {
        // ----------------------------------------
        // SCRIPT
        // ----------------------------------------

        #region script



        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// The free-game reel sets follow the main set at 1 to 3, each one higher than the matching
        /// FREE_ mode below. For example, FREE_ICE (1) pairs with REEL_SET_FREE_ICE (2).
        /// </summary>
        public const int REEL_SET_FREE_FIRE = 1;
        public const int REEL_SET_FREE_ICE = 2;
        public const int REEL_SET_FREE_FIREICE = 3;

        /// <summary>
        /// These are the free-game mode indices, and FREEGAME_COUNT (3) is one past FREE_FIREICE
        /// (2).
        /// </summary>
        public const int FREE_FIRE = 0;
        public const int FREE_ICE = 1;
        public const int FREE_FIREICE = 2;

        public const int FREEGAME_COUNT = 3;

        /// <summary>
        /// Each bonus reel kind takes three consecutive reel sets, one per row, from 4 through 18.
        /// Row r of a kind whose first set is b is b + r - 1, so Diamond Line row 3 is 7 + 2 = 9.
        /// </summary>
        public const int REEL_SET_GIG_BLAZING_SEVENS_ROW_1 = 4;
        public const int REEL_SET_GIG_BLAZING_SEVENS_ROW_2 = 5;
        public const int REEL_SET_GIG_BLAZING_SEVENS_ROW_3 = 6;

        public const int REEL_SET_GIG_DIAMOND_LINE_ROW_1 = 7;
        public const int REEL_SET_GIG_DIAMOND_LINE_ROW_2 = 8;
        public const int REEL_SET_GIG_DIAMOND_LINE_ROW_3 = 9;

        public const int REEL_SET_GIG_DOUBLE_JACKPOT_ROW_1 = 10;
        public const int REEL_SET_GIG_DOUBLE_JACKPOT_ROW_2 = 11;
        public const int REEL_SET_GIG_DOUBLE_JACKPOT_ROW_3 = 12;

        public const int REEL_SET_GIG_TRIPLE_JACKPOT_ROW_1 = 13;
        public const int REEL_SET_GIG_TRIPLE_JACKPOT_ROW_2 = 14;
        public const int REEL_SET_GIG_TRIPLE_JACKPOT_ROW_3 = 15;

        public const int REEL_SET_GIG_SEVEN_TIMES_PAY_ROW_1 = 16;
        public const int REEL_SET_GIG_SEVEN_TIMES_PAY_ROW_2 = 17;
        public const int REEL_SET_GIG_SEVEN_TIMES_PAY_ROW_3 = 18;
        
        /// <summary>
        /// This is one past the last reel set (18), so it can size an array holding one entry per
        /// reel set, including the main and free-game sets.
        /// </summary>
        public const int REEL_SET_COUNT                     = 19;

        /// <summary>
        /// This equals five bonus reel kinds times three rows, which is the number of row reel sets
        /// from 4 to 18.
        /// </summary>
        public const int TOTAL_NUM_GIGS = 15;

        public const int NUM_REELS = 5;
        public const int NUM_VISIBLE_ROWS = 3;
        /// <summary>
        /// Both row counts are 3, so code that reads either one gets the same grid height.
        /// </summary>
        public const int NUM_ROWS = 3;

        /// <summary>
        /// The bonus grid is 3 reels by 3 rows, while the main grid above is 5 by 3.
        /// </summary>
        public const int NUM_REELS_GIG = 3;
        public const int NUM_ROWS_GIG = 3;

        public const int NUM_OF_PAYCHARTS = 7;

        /// <summary>
        /// The five bonus reel kinds are listed in the same order as the REEL_SET_GIG_ groups
        /// above. A kind's first reel set is 4 + 3 * kind, so GIG_REEL_TRIPLE (3) starts at 13.
        /// </summary>
        public const int GIG_REEL_BLAZING_7s = 0;
        public const int GIG_REEL_DIAMOND = 1;
        public const int GIG_REEL_REEL_DOUBLE = 2;
        public const int GIG_REEL_TRIPLE = 3;
        public const int GIG_REEL_BLAZING_7x = 4;
        public const int GIG_REEL_COUNT = 5;
        /// <summary>
        /// Main-game symbols run from 0 to 15, and SYMBOL_COUNT (16) is one past the last.
        /// </summary>
        public const int SYMBOL_WILD = 0;
        public const int SYMBOL_PURPLE_SEVEN = 1;
        public const int SYMBOL_RED_SEVEN = 2;
        public const int SYMBOL_BLUE_SEVEN = 3;
        public const int SYMBOL_FIVE_BAR = 4;
        public const int SYMBOL_SINGLE_BAR = 5;
        public const int SYMBOL_BELL = 6;
        public const int SYMBOL_CHERRY = 7;
        public const int SYMBOL_SCATTER_BLAZING_SEVENS = 8;
        public const int SYMBOL_SCATTER_DIAMOND_LINE = 9;
        public const int SYMBOL_SCATTER_DOUBLE_JP_TRIPLE_BLAZING_SEVENS = 10;
        public const int SYMBOL_SCATTER_TRIPLE_JP_TRIPLE_BLAZING_SEVENS = 11;
        public const int SYMBOL_SCATTER_BLAZING_SEVENS_SEVEN_TIMES_PAY = 12;
        public const int SYMBOL_BONUS = 13;
        public const int SYMBOL_EXPLODING_WILD = 14;
        public const int SYMBOL_LOCKING_WILD = 15;

        public const int SYMBOL_COUNT = 16;

        /// <summary>
        /// Each bonus reel kind has its own symbol table that restarts at 0, so these values
        /// overlap the main symbols and one another. An index only identifies a symbol together
        /// with the reel kind it belongs to.
        /// </summary>
        public const int SYMBOL_B7S_TRIPLE_BLAZING_7S = 0;
        public const int SYMBOL_B7S_DOUBLE_BLAZING_7S = 1;
        public const int SYMBOL_B7S_SINGLE_BLAZING_7 = 2;
        public const int SYMBOL_B7S_JACKPOT_BAR_5 = 3;
        public const int SYMBOL_B7S_JACKPOT_BAR_1 = 4;
        public const int SYMBOL_B7S_BLANK = 5;

        public const int SYMBOL_DL_BLAZING_SEVEN = 0;
        public const int SYMBOL_DL_RED_SEVEN = 1;
        public const int SYMBOL_DL_TRIPLE_BAR = 2;
        public const int SYMBOL_DL_DOUBLE_BAR = 3;
        public const int SYMBOL_DL_SINGLE_BAR = 4;
        public const int SYMBOL_DL_SEVEN_BLANK = 5;
        public const int SYMBOL_DL_RED_SEVEN_BLANK = 6;
        public const int SYMBOL_DL_B7_R7_BLANK = 7;
        public const int SYMBOL_DL_BLANK = 8;

        public const int SYMBOL_DJ_DOUBLE_JACKPOT = 0;
        public const int SYMBOL_DJ_TRIPLE_BLAZING_7S = 1;
        public const int SYMBOL_DJ_DOUBLE_BLAZING_7S = 2;
        public const int SYMBOL_DJ_SINGLE_BLAZING_7 = 3;
        public const int SYMBOL_DJ_JACKPOT_BAR_5 = 4;
        public const int SYMBOL_DJ_JACKPOT_BAR_1 = 5;
        public const int SYMBOL_DJ_BLANK = 6;

        public const int SYMBOL_TJ_TRIPLE_JACKPOT = 0;
        public const int SYMBOL_TJ_TRIPLE_BLAZING_7S = 1;
        public const int SYMBOL_TJ_DOUBLE_BLAZING_7S = 2;
        public const int SYMBOL_TJ_SINGLE_BLAZING_7 = 3;
        public const int SYMBOL_TJ_JACKPOT_BAR_5 = 4;
        public const int SYMBOL_TJ_JACKPOT_BAR_1 = 5;
        public const int SYMBOL_TJ_BLANK = 6;

        public const int SYMBOL_7X_SEVEN_TIMES_PAY = 0;
        public const int SYMBOL_7X_SINGLE_BLAZING_7 = 1;
        public const int SYMBOL_7X_TRIPLE_BAR = 2;
        public const int SYMBOL_7X_DOUBLE_BAR = 3;
        public const int SYMBOL_7X_SINGLE_BAR = 4;
        public const int SYMBOL_7X_CHERRY = 5;
        public const int SYMBOL_7X_BLANK = 6;

        public const int SYMBOL_TOTAL_COUNT = 51;


        /// <summary>
        /// These are the bonus and transition state indices from 0 to 11. Unlike the other groups,
        /// this one has no count constant.
        /// </summary>
        public const int BONUS_FREE_SPINS = 0;
        public const int BONUS_WHEEL = 1;
        public const int BONUS_GIG = 2;
        public const int BONUS_FIVE_OF_A_KIND = 3;
        public const int BONUS_TRANS_IN = 4;
        public const int BONUS_TRANS_OUT = 5;
        public const int BONUS_RETRIGGER = 6;
        public const int BONUS_BIG_WIN = 7;
        public const int BONUS_EXPLODING_TRANSIN = 8;
        public const int BONUS_EXPLODING_TRANSOUT = 9;
        public const int BONUS_LOCKING_TRANSIN = 10;
        public const int BONUS_LOCKING_TRANSOUT = 11;

		/// <summary>
		/// The wheel kinds run from 0 to 2, and WHEEL_COUNT (3) is one past the last.
		/// </summary>
		public const int WHEEL_CREDIT = 0;
		public const int WHEEL_FS_COUNT = 1;
		public const int WHEEL_FS_MULTI = 2;

		public const int WHEEL_COUNT = 3;

		/// <summary>
		/// The multiplier sets (8 entries) and the wheel multiplier assets (6 entries) are separate
		/// index ranges. This class declares no mapping between them.
		/// </summary>
		public const int WHEEL_MULTI_SET_5 = 0;
        public const int WHEEL_MULTI_SET_7 = 1;
        public const int WHEEL_MULTI_SET_10 = 2;
		public const int WHEEL_MULTI_SET_12 = 3;
		public const int WHEEL_MULTI_SET_15 = 4;
		public const int WHEEL_MULTI_SET_20 = 5;
		public const int WHEEL_MULTI_SET_25 = 6;
		public const int WHEEL_MULTI_SET_50 = 7;
		public const int WHEEL_MULTI_SET_COUNT = 8;
		
		public const int WHEEL_ASSET_MULTI_V5_7 = 0;
		public const int WHEEL_ASSET_MULTI_V10 = 1;
		public const int WHEEL_ASSET_MULTI_V12 = 2;
		public const int WHEEL_ASSET_MULTI_V15_20 = 3;
		public const int WHEEL_ASSET_MULTI_V25 = 4;
		public const int WHEEL_ASSET_MULTI_V50 = 5;
		public const int WHEEL_ASSET_MULTI_COUNT = 6;

		/// <summary>
		/// The wheel point slots run from 0 to 5, and POINT_WHEEL_COUNT (6) is one past the last.
		/// </summary>
		public const int POINT_WHEEL_LEFT_START = 0;
		public const int POINT_WHEEL_LEFT_MOVE = 1;
		public const int POINT_WHEEL_RIGHT_START = 2;
		public const int POINT_WHEEL_RIGHT_MOVE = 3;
		public const int POINT_WHEEL_LEFT_BOT = 4;
		public const int POINT_WHEEL_RIGHT_BOT = 5;
		public const int POINT_WHEEL_COUNT = 6;

		public const int AE_BIGWIN = 0;
        public const int AE_BIGWIN_INTRO = 1;
        public const int AE_BIGWIN_OUTRO = 2;
		public const int AE_BIGWIN_COUNT = 3;
		
		/// <summary>
		/// These wheel animation indices are declared out of numeric order but use each value from
		/// 0 to 10 exactly once. AE_WHEEL_COUNT (11) therefore still sizes a table for all of them,
		/// and a new entry would take 11 and raise the count to 12.
		/// </summary>
		public const int AE_WHEEL_1_BACK = 0;
        public const int AE_WHEEL_1_OVERLAY_CREDIT = 5;
        public const int AE_WHEEL_1_OVERLAY_FS = 3;
		public const int AE_WHEEL_2_BACK = 2;
		public const int AE_WHEEL_2_OVERLAY_MULTI = 9;
		public const int AE_WHEEL_POINTER = 1;
        public const int AE_WHEEL_2_REVEAL = 6;
        public const int AE_WHEEL_SPINTRIGGER_A = 7;
        public const int AE_WHEEL_SPINTRIGGER_B = 8;
        public const int AE_WHEEL_WIN = 4;
        public const int AE_WHEEL_PLT_FS_AWARDED = 10;
		public const int AE_WHEEL_COUNT = 11;

		/// <summary>
		/// The bonus-reel sounds run from 0 to 10 with a count of 11. The wheel sounds below
		/// restart at 0 and run to 13 with a count of 14, so the two sound groups index separate
		/// tables.
		/// </summary>
		public const int SND_GIG_INTRO = 0;
        public const int SND_GIG_LOOP = 1;
        public const int SND_GIG_OUTRO = 2;
        public const int SND_GIG_PAYUP = 3;
        public const int SND_GIG_THUMP_A = 4;
        public const int SND_GIG_THUMP_B = 5;
        public const int SND_GIG_THUMP_C = 6;
        public const int SND_GIG_BANGUP = 7;
        public const int SND_GIG_STINGER = 8;
        public const int SND_GIG_REEL_SPIN = 9;
        public const int SND_GIG_REEL_SPIN_STOP = 10;
		public const int SND_GIG_COUNT = 11;

		public const int SND_WHEEL_TOUCH1 = 0;
		public const int SND_WHEEL_TOUCH2 = 1;
		public const int SND_WHEEL_LOOP_CREDIT = 2;
		public const int SND_WHEEL_SPIN_CREDIT = 3;
		public const int SND_WHEEL_HIT_CREDIT = 4;
		public const int SND_WHEEL_CREDIT_MOVE_1 = 5;
		public const int SND_WHEEL_CREDIT_MOVE_2 = 6;
		public const int SND_WHEEL_CREDIT_MOVE_3 = 7;
		public const int SND_WHEEL_LOOP_FS = 8;
		public const int SND_WHEEL_SPIN_FS = 9;
		public const int SND_WHEEL_HIT_FS = 10;
		public const int SND_WHEEL_BEEP = 11;
		public const int SND_WHEEL_BANGUP = 12;
		public const int SND_WHEEL_STINGER = 13;
		public const int SND_WHEEL_COUNT = 14;

		/// <summary>
		/// The reel coordinate slots run backwards. Reel n sits at index 6 - n, so COORDS_Reel_01
		/// is 5 and COORDS_Reel_05 is 1.
		/// </summary>
		public const int COORDS_GameWindow = 0;
        public const int COORDS_Reel_05 = 1;
        public const int COORDS_Reel_04 = 2;
        public const int COORDS_Reel_03 = 3;
        public const int COORDS_Reel_02 = 4;
        public const int COORDS_Reel_01 = 5;
        public const int COORDS_Symbol = 6;
        public const int COORDS_Trans_In = 7;
        public const int COORDS_JP_TallyBlazing7 = 8;
        public const int COORDS_BigWinner_coords = 9;
        public const int COORDS_BigWinner_Tally = 10;
        public const int COORDS_JP_TallyDiamondLine = 11;
        public const int COORDS_JP_TallyDblJP = 12;
        public const int COORDS_JP_TallyTrplJP = 13;
        public const int COORDS_JP_Tally7timesPay = 14;
        public const int COORDS_GIG_window = 15;
        public const int COORDS_GIG_Reel_1 = 16;
        public const int COORDS_GIG_Reel_2 = 17;
        public const int COORDS_GIG_Reel_3 = 18;
        public const int COORDS_GIG_Symbol = 19;
        public const int COORDS_GIG_Logo = 20;
        public const int COORDS_GIGWinMeter = 21;
        public const int COORDS_WinmeterTally = 22;
        public const int COORDS_Trans_out_TallyCoords = 23;
        public const int COORDS_5copy = 24;
        public const int COORDS_Fire_JPMeter_Blazing7TimesPay = 25;
        public const int COORDS_Fire_JPMeter_TripleJackpot = 26;
        public const int COORDS_Fire_JPMeter_DoubleJackpot = 27;
        public const int COORDS_Fire_JPMeter_DiamondLine = 28;
        public const int COORDS_Fire_JPMeter_Blazing = 29;
        public const int COORDS_Blazing7_Fire_Coord = 30;
        public const int COORDS_DiamondLine_Fire_Coord = 31;
        public const int COORDS_DoubleJackpot_Fire_Coord = 32;
        public const int COORDS_BlazingSevenPay_Fire_Coord = 33;
        public const int COORDS_TripleJackpot_Fire_Coord = 34;

        /// <summary>
        /// This is one past COORDS_TripleJackpot_Fire_Coord (34), so it covers every coordinate
        /// slot from 0 up.
        /// </summary>
        public const int COORDS_COUNT = 35;
        /// <summary>
        /// The layer constants do not form a zero-based run. One is 10, and the other two share 0,
        /// so code that reads either of those two gets the same index.
        /// </summary>
        public const int LAYERS_CEL_Congrats_Attach = 10;
        public const int LAYERS_HSR_SYMANIM_Blue7_ATTACH_Blue7 = 0;
        public const int LAYERS_HSR_SYMANIM_Red7_ATTACH_Red7 = 0;


        #endregion
    }
}

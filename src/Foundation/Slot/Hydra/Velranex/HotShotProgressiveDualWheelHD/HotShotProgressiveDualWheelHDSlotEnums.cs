/*
 * Integer constants used as indices across this game: reel sets, grid sizes, symbol ids, bonus and
 * wheel ids, screen points, composition slots, sound slots and coordinate slots. Most groups are
 * chains in which each value is the previous one plus 1, ending in a _COUNT equal to the number of
 * entries. Inserting an entry therefore shifts every later value in that chain and its count. The
 * symbol ids form one continuous range: main-reel symbols 0 to 14 and gig-reel symbols 15 to 50.
 * The payline renderer reads the scatter ids from here and the celebrations read the AE_BIGWIN
 * slots.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotProgressiveDualWheelHD
{
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// Every member is a C# const, so the values are compiled into the code that uses them, and
    /// changing one means rebuilding all of its users.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class HotShotProgressiveDualWheelHDSlotEnums
    {
        // Reel Sets
        public const int REEL_SET_MAIN = 0;
        /// <summary>
        /// MAIN is 0, FREE is 1, the five gig reel sets are 2 to 6, and REEL_SET_COUNT is 7.
        /// </summary>
        public const int REEL_SET_FREE = (REEL_SET_MAIN + 1);
        /// <summary>
        /// The gig reel sets follow the same order as the GIG_REEL indices and the scatter symbols.
        /// A gig set is its GIG_REEL index plus 2: DIAMOND_LINE is 3, from GIG_REEL_DIAMOND 1 + 2.
        /// </summary>
        public const int REEL_SET_GIG_BLAZING_SEVENS = (REEL_SET_FREE + 1);
        public const int REEL_SET_GIG_DIAMOND_LINE = (REEL_SET_GIG_BLAZING_SEVENS + 1);
        public const int REEL_SET_GIG_DOUBLE_JACKPOT = (REEL_SET_GIG_DIAMOND_LINE + 1);
        public const int REEL_SET_GIG_TRIPLE_JACKPOT = (REEL_SET_GIG_DOUBLE_JACKPOT + 1);
        public const int REEL_SET_GIG_SEVEN_TIMES_PAY = (REEL_SET_GIG_TRIPLE_JACKPOT + 1);
        public const int REEL_SET_COUNT = (REEL_SET_GIG_SEVEN_TIMES_PAY + 1);

        // Reels
        public const int NUM_REELS = 5;
        /// <summary>
        /// The main grid is 5 by 3, so 15 symbol positions.
        /// </summary>
        public const int NUM_ROWS = 3;

        // Gig Reels
        public const int NUM_REELS_GIG = 3;
        /// <summary>
        /// The gig grid is 3 by 3, so 9 positions.
        /// </summary>
        public const int NUM_ROWS_GIG = 3;

        // Gig Reel PayCharts
        public const int NUM_OF_PAYCHARTS = 7;

        // Gig Reels
        public const int GIG_REEL_BLAZING_7s = (0);
        /// <summary>
        /// The gig reels run 0 to 4 with GIG_REEL_COUNT 5. NUM_OF_PAYCHARTS is a separate literal 7
        /// and does not follow this count.
        /// </summary>
        public const int GIG_REEL_DIAMOND = (GIG_REEL_BLAZING_7s + 1);
        public const int GIG_REEL_REEL_DOUBLE = (GIG_REEL_DIAMOND + 1);
        public const int GIG_REEL_TRIPLE = (GIG_REEL_REEL_DOUBLE + 1);
        public const int GIG_REEL_BLAZING_7x = (GIG_REEL_TRIPLE + 1);
        public const int GIG_REEL_COUNT = (GIG_REEL_BLAZING_7x + 1);

        // Core Reel Main
        public const int SYMBOL_WILD = 0;
        /// <summary>
        /// Main-reel ids run 0 (WILD) to 7 (CHERRY) before the scatters.
        /// </summary>
        public const int SYMBOL_TRIPLE_SEVENS = (SYMBOL_WILD + 1);
        public const int SYMBOL_DOUBLE_SEVENS = (SYMBOL_TRIPLE_SEVENS + 1);
        public const int SYMBOL_SINGLE_SEVENS = (SYMBOL_DOUBLE_SEVENS + 1);
        public const int SYMBOL_FIVE_BAR = (SYMBOL_SINGLE_SEVENS + 1);
        public const int SYMBOL_SINGLE_BAR = (SYMBOL_FIVE_BAR + 1);
        public const int SYMBOL_BELL = (SYMBOL_SINGLE_BAR + 1);
        public const int SYMBOL_CHERRY = (SYMBOL_BELL + 1);
        /// <summary>
        /// The five scatters are 8 to 12, in gig-reel order, so each is its GIG_REEL index plus 8.
        /// These are the ids IsGIGSymbol tests.
        /// </summary>
        public const int SYMBOL_SCATTER_BLAZING_SEVENS = (SYMBOL_CHERRY + 1);
        public const int SYMBOL_SCATTER_DIAMOND_LINE = (SYMBOL_SCATTER_BLAZING_SEVENS + 1);
        public const int SYMBOL_SCATTER_DOUBLE_JP_TRIPLE_BLAZING_SEVENS = (SYMBOL_SCATTER_DIAMOND_LINE + 1);
        public const int SYMBOL_SCATTER_TRIPLE_JP_TRIPLE_BLAZING_SEVENS = (SYMBOL_SCATTER_DOUBLE_JP_TRIPLE_BLAZING_SEVENS + 1);
        public const int SYMBOL_SCATTER_BLAZING_SEVENS_SEVEN_TIMES_PAY = (SYMBOL_SCATTER_TRIPLE_JP_TRIPLE_BLAZING_SEVENS + 1);
        /// <summary>
        /// BONUS_A is 13 and BONUS_B is 14. SYMBOL_COUNT is 15 and counts main-reel symbols only.
        /// </summary>
        public const int SYMBOL_BONUS_A = (SYMBOL_SCATTER_BLAZING_SEVENS_SEVEN_TIMES_PAY + 1);
        public const int SYMBOL_BONUS_B = (SYMBOL_BONUS_A + 1);
        public const int SYMBOL_COUNT = (SYMBOL_BONUS_B + 1);
        // Gig Reels
        public const int SYMBOL_B7S_TRIPLE_BLAZING_7S = (SYMBOL_COUNT + 0);
        /// <summary>
        /// Gig-reel ids start at SYMBOL_COUNT + 0 = 15, so they never collide with main ids. The
        /// B7S group takes 15 to 20.
        /// </summary>
        public const int SYMBOL_B7S_DOUBLE_BLAZING_7S = (SYMBOL_B7S_TRIPLE_BLAZING_7S + 1);
        public const int SYMBOL_B7S_SINGLE_BLAZING_7 = (SYMBOL_B7S_DOUBLE_BLAZING_7S + 1);
        public const int SYMBOL_B7S_JACKPOT_BAR_5 = (SYMBOL_B7S_SINGLE_BLAZING_7 + 1);
        public const int SYMBOL_B7S_JACKPOT_BAR_1 = (SYMBOL_B7S_JACKPOT_BAR_5 + 1);
        public const int SYMBOL_B7S_BLANK = (SYMBOL_B7S_JACKPOT_BAR_1 + 1);
        /// <summary>
        /// The DL group takes 21 to 29, nine entries.
        /// </summary>
        public const int SYMBOL_DL_BLAZING_SEVEN = (SYMBOL_B7S_BLANK + 1);
        public const int SYMBOL_DL_RED_SEVEN = (SYMBOL_DL_BLAZING_SEVEN + 1);
        public const int SYMBOL_DL_TRIPLE_BAR = (SYMBOL_DL_RED_SEVEN + 1);
        public const int SYMBOL_DL_DOUBLE_BAR = (SYMBOL_DL_TRIPLE_BAR + 1);
        public const int SYMBOL_DL_SINGLE_BAR = (SYMBOL_DL_DOUBLE_BAR + 1);
        public const int SYMBOL_DL_SEVEN_BLANK = (SYMBOL_DL_SINGLE_BAR + 1);
        public const int SYMBOL_DL_RED_SEVEN_BLANK = (SYMBOL_DL_SEVEN_BLANK + 1);
        public const int SYMBOL_DL_B7_R7_BLANK = (SYMBOL_DL_RED_SEVEN_BLANK + 1);
        public const int SYMBOL_DL_BLANK = (SYMBOL_DL_B7_R7_BLANK + 1);
        /// <summary>
        /// The DJ group takes 30 to 36.
        /// </summary>
        public const int SYMBOL_DJ_DOUBLE_JACKPOT = (SYMBOL_DL_BLANK + 1);
        public const int SYMBOL_DJ_TRIPLE_BLAZING_7S = (SYMBOL_DJ_DOUBLE_JACKPOT + 1);
        public const int SYMBOL_DJ_DOUBLE_BLAZING_7S = (SYMBOL_DJ_TRIPLE_BLAZING_7S + 1);
        public const int SYMBOL_DJ_SINGLE_BLAZING_7 = (SYMBOL_DJ_DOUBLE_BLAZING_7S + 1);
        public const int SYMBOL_DJ_JACKPOT_BAR_5 = (SYMBOL_DJ_SINGLE_BLAZING_7 + 1);
        public const int SYMBOL_DJ_JACKPOT_BAR_1 = (SYMBOL_DJ_JACKPOT_BAR_5 + 1);
        public const int SYMBOL_DJ_BLANK = (SYMBOL_DJ_JACKPOT_BAR_1 + 1);
        /// <summary>
        /// The TJ group takes 37 to 43.
        /// </summary>
        public const int SYMBOL_TJ_TRIPLE_JACKPOT = (SYMBOL_DJ_BLANK + 1);
        public const int SYMBOL_TJ_TRIPLE_BLAZING_7S = (SYMBOL_TJ_TRIPLE_JACKPOT + 1);
        public const int SYMBOL_TJ_DOUBLE_BLAZING_7S = (SYMBOL_TJ_TRIPLE_BLAZING_7S + 1);
        public const int SYMBOL_TJ_SINGLE_BLAZING_7 = (SYMBOL_TJ_DOUBLE_BLAZING_7S + 1);
        public const int SYMBOL_TJ_JACKPOT_BAR_5 = (SYMBOL_TJ_SINGLE_BLAZING_7 + 1);
        public const int SYMBOL_TJ_JACKPOT_BAR_1 = (SYMBOL_TJ_JACKPOT_BAR_5 + 1);
        public const int SYMBOL_TJ_BLANK = (SYMBOL_TJ_JACKPOT_BAR_1 + 1);
        /// <summary>
        /// The 7X group takes 44 to 50.
        /// </summary>
        public const int SYMBOL_7X_SEVEN_TIMES_PAY = (SYMBOL_TJ_BLANK + 1);
        public const int SYMBOL_7X_SINGLE_BLAZING_7 = (SYMBOL_7X_SEVEN_TIMES_PAY + 1);
        public const int SYMBOL_7X_TRIPLE_BAR = (SYMBOL_7X_SINGLE_BLAZING_7 + 1);
        public const int SYMBOL_7X_DOUBLE_BAR = (SYMBOL_7X_TRIPLE_BAR + 1);
        public const int SYMBOL_7X_SINGLE_BAR = (SYMBOL_7X_DOUBLE_BAR + 1);
        public const int SYMBOL_7X_CHERRY = (SYMBOL_7X_SINGLE_BAR + 1);
        public const int SYMBOL_7X_BLANK = (SYMBOL_7X_CHERRY + 1);
        /// <summary>
        /// 51 in total: 15 main ids plus 36 gig ids (6 + 9 + 7 + 7 + 7).
        /// </summary>
        public const int SYMBOL_TOTAL_COUNT = (SYMBOL_7X_BLANK + 1);

        // Bonus Features
        public const int BONUS_FREE_SPINS = 0;
        /// <summary>
        /// Bonus ids run 0 to 6 and the group has no COUNT entry.
        /// </summary>
        public const int BONUS_WHEEL = (BONUS_FREE_SPINS + 1);
        public const int BONUS_GIG = (BONUS_WHEEL + 1);
        public const int BONUS_FIVE_OF_A_KIND = (BONUS_GIG + 1);
        public const int BONUS_TRANS_IN = (BONUS_FIVE_OF_A_KIND + 1);
        public const int BONUS_TRANS_OUT = (BONUS_TRANS_IN + 1);
        public const int BONUS_RETRIGGER = (BONUS_TRANS_OUT + 1);

        // Wheel
        public const int WHEEL_CREDIT = (0);
        /// <summary>
        /// CREDIT is 0, FS_COUNT is 1, FS_MULTI is 2, and WHEEL_COUNT is 3.
        /// </summary>
        public const int WHEEL_FS_COUNT = (WHEEL_CREDIT + 1);
        public const int WHEEL_FS_MULTI = (WHEEL_FS_COUNT + 1);
        public const int WHEEL_COUNT = (WHEEL_FS_MULTI + 1);

        // Live Multi Sets (multipliers selected from paytable all share the same position)
        public const int WHEEL_MULTI_SET_5 = (0);
        /// <summary>
        /// Eight multi-set indices, 0 to 7, with WHEEL_MULTI_SET_COUNT 8.
        /// </summary>
        public const int WHEEL_MULTI_SET_7 = (WHEEL_MULTI_SET_5 + 1);
        public const int WHEEL_MULTI_SET_10 = (WHEEL_MULTI_SET_7 + 1);
        public const int WHEEL_MULTI_SET_12 = (WHEEL_MULTI_SET_10 + 1);
        public const int WHEEL_MULTI_SET_15 = (WHEEL_MULTI_SET_12 + 1);
        public const int WHEEL_MULTI_SET_20 = (WHEEL_MULTI_SET_15 + 1);
        public const int WHEEL_MULTI_SET_25 = (WHEEL_MULTI_SET_20 + 1);
        public const int WHEEL_MULTI_SET_50 = (WHEEL_MULTI_SET_25 + 1);
        public const int WHEEL_MULTI_SET_COUNT = (WHEEL_MULTI_SET_50 + 1);

        // Live Multi Sets (multipliers selected from paytable each have their own backing aecomp)
        public const int WHEEL_ASSET_MULTI_V5_7 = (0);
        /// <summary>
        /// There are only six asset indices, 0 to 5, against eight multi sets. A multi-set index is
        /// not a valid asset index: WHEEL_MULTI_SET_50 (7) is out of range here.
        /// </summary>
        public const int WHEEL_ASSET_MULTI_V10 = (WHEEL_ASSET_MULTI_V5_7 + 1);
        public const int WHEEL_ASSET_MULTI_V12 = (WHEEL_ASSET_MULTI_V10 + 1);
        public const int WHEEL_ASSET_MULTI_V15_20 = (WHEEL_ASSET_MULTI_V12 + 1);
        public const int WHEEL_ASSET_MULTI_V25 = (WHEEL_ASSET_MULTI_V15_20 + 1);
        public const int WHEEL_ASSET_MULTI_V50 = (WHEEL_ASSET_MULTI_V25 + 1);
        public const int WHEEL_ASSET_MULTI_COUNT = (WHEEL_ASSET_MULTI_V50 + 1);

        //	Point Types
        public const int POINT_WHEEL_LEFT_START = 0;
        /// <summary>
        /// Six points, 0 to 5. The left and right start and move entries alternate before the two
        /// bottom points.
        /// </summary>
        public const int POINT_WHEEL_LEFT_MOVE = (POINT_WHEEL_LEFT_START + 1);
        public const int POINT_WHEEL_RIGHT_START = (POINT_WHEEL_LEFT_MOVE + 1);
        public const int POINT_WHEEL_RIGHT_MOVE = (POINT_WHEEL_RIGHT_START + 1);
        public const int POINT_WHEEL_LEFT_BOT = (POINT_WHEEL_RIGHT_MOVE + 1);
        public const int POINT_WHEEL_RIGHT_BOT = (POINT_WHEEL_LEFT_BOT + 1);
        public const int POINT_WHEEL_COUNT = (POINT_WHEEL_RIGHT_BOT + 1);

        //	AE Compositions
        public const int AE_BIGWIN = 0;
        /// <summary>
        /// INTRO is 1, OUTRO is 2, and AE_BIGWIN_COUNT is 3. These index the array passed to
        /// SetBigWinAssets.
        /// </summary>
        public const int AE_BIGWIN_INTRO = (AE_BIGWIN + 1);
        public const int AE_BIGWIN_OUTRO = (AE_BIGWIN_INTRO + 1);
        public const int AE_BIGWIN_COUNT = (AE_BIGWIN_OUTRO + 1);


        /// <summary>
        /// The wheel compositions restart at 0 and run to PLT_FS_AWARDED 10, with AE_WHEEL_COUNT
        /// 11, so they index a separate array from the big-win slots.
        /// </summary>
        public const int AE_WHEEL_1_BACK = 0;
        public const int AE_WHEEL_1_OVERLAY_CREDIT = (AE_WHEEL_1_BACK + 1);
        public const int AE_WHEEL_1_OVERLAY_FS = (AE_WHEEL_1_OVERLAY_CREDIT + 1);
        public const int AE_WHEEL_2_BACK = (AE_WHEEL_1_OVERLAY_FS + 1);
        public const int AE_WHEEL_2_OVERLAY_MULTI = (AE_WHEEL_2_BACK + 1);
        public const int AE_WHEEL_POINTER = (AE_WHEEL_2_OVERLAY_MULTI + 1);
        public const int AE_WHEEL_2_REVEAL = (AE_WHEEL_POINTER + 1);
        public const int AE_WHEEL_SPINTRIGGER_A = (AE_WHEEL_2_REVEAL + 1);
        public const int AE_WHEEL_SPINTRIGGER_B = (AE_WHEEL_SPINTRIGGER_A + 1);
        public const int AE_WHEEL_WIN = (AE_WHEEL_SPINTRIGGER_B + 1);
        public const int AE_WHEEL_PLT_FS_AWARDED = (AE_WHEEL_WIN + 1);
        public const int AE_WHEEL_COUNT = (AE_WHEEL_PLT_FS_AWARDED + 1);

        //  Sounds
        public const int SND_GIG_INTRO = 0;
        /// <summary>
        /// The gig sounds are literals 0 to 9, not a chain, so SND_GIG_COUNT 10 has to be raised by
        /// hand when a sound is added.
        /// </summary>
        public const int SND_GIG_LOOP = 1;
        public const int SND_GIG_OUTRO = 2;
        public const int SND_GIG_PAYUP = 3;
        public const int SND_GIG_THUMP_A = 4;
        public const int SND_GIG_THUMP_B = 5;
        public const int SND_GIG_THUMP_C = 6;
        public const int SND_GIG_BANGUP = 7;
        public const int SND_GIG_STINGER = 8;
        public const int SND_GIG_REEL_SPIN = 9;
        public const int SND_GIG_COUNT = 10;

        /// <summary>
        /// The wheel sounds run 0 to 13, with SND_WHEEL_COUNT 14.
        /// </summary>
        public const int SND_WHEEL_TOUCH1 = (0);
        public const int SND_WHEEL_TOUCH2 = (SND_WHEEL_TOUCH1 + 1);
        public const int SND_WHEEL_LOOP_CREDIT = (SND_WHEEL_TOUCH2 + 1);
        public const int SND_WHEEL_SPIN_CREDIT = (SND_WHEEL_LOOP_CREDIT + 1);
        public const int SND_WHEEL_HIT_CREDIT = (SND_WHEEL_SPIN_CREDIT + 1);
        public const int SND_WHEEL_CREDIT_MOVE_1 = (SND_WHEEL_HIT_CREDIT + 1);
        public const int SND_WHEEL_CREDIT_MOVE_2 = (SND_WHEEL_CREDIT_MOVE_1 + 1);
        public const int SND_WHEEL_CREDIT_MOVE_3 = (SND_WHEEL_CREDIT_MOVE_2 + 1);
        public const int SND_WHEEL_LOOP_FS = (SND_WHEEL_CREDIT_MOVE_3 + 1);
        public const int SND_WHEEL_SPIN_FS = (SND_WHEEL_LOOP_FS + 1);
        public const int SND_WHEEL_HIT_FS = (SND_WHEEL_SPIN_FS + 1);
        public const int SND_WHEEL_BEEP = (SND_WHEEL_HIT_FS + 1);
        public const int SND_WHEEL_BANGUP = (SND_WHEEL_BEEP + 1);
        public const int SND_WHEEL_STINGER = (SND_WHEEL_BANGUP + 1);
        public const int SND_WHEEL_COUNT = (SND_WHEEL_STINGER + 1);


        // COORDS

		public const int COORDS_GameWindow = 0;
		/// <summary>
		/// The reel strips are numbered in reverse: ReelStrip05 is 2 and ReelStrip01 is 6.
		/// </summary>
		public const int COORDS_GiGPay_Rect = (COORDS_GameWindow + 1);
		public const int COORDS_ReelStrip05 = (COORDS_GiGPay_Rect + 1);
		public const int COORDS_ReelStrip04 = (COORDS_ReelStrip05 + 1);
		public const int COORDS_ReelStrip03 = (COORDS_ReelStrip04 + 1);
		public const int COORDS_ReelStrip02 = (COORDS_ReelStrip03 + 1);
		public const int COORDS_ReelStrip01 = (COORDS_ReelStrip02 + 1);
		/// <summary>
		/// SYM is 7, followed by the mini-reel and win templates at 8 to 10.
		/// </summary>
		public const int COORDS_SYM = (COORDS_ReelStrip01 + 1);
		public const int COORDS_MiniReelTemplate_Base = (COORDS_SYM + 1);
		public const int COORDS_MiniReelTemplate_blankReel = (COORDS_MiniReelTemplate_Base + 1);
		public const int COORDS_WinTemplate = (COORDS_MiniReelTemplate_blankReel + 1);
		public const int COORDS_MiniFRM_Win_B0_00_Rect = (COORDS_WinTemplate + 1);
		public const int COORDS_MiniTally_Win_B0_00_Rect = (COORDS_MiniFRM_Win_B0_00_Rect + 1);
		/// <summary>
		/// The mini frame and symbol pairs run in descending suffix order: 02 at 13 and 14, 01 at
		/// 15 and 16, 00 at 17 and 18.
		/// </summary>
		public const int COORDS_MiniFRM_B0_02_Rect = (COORDS_MiniTally_Win_B0_00_Rect + 1);
		public const int COORDS_MiniSYM_B0_02_Rect = (COORDS_MiniFRM_B0_02_Rect + 1);
		public const int COORDS_MiniFRM_B0_01_Rect = (COORDS_MiniSYM_B0_02_Rect + 1);
		public const int COORDS_MiniSYM_B0_01_Rect = (COORDS_MiniFRM_B0_01_Rect + 1);
		public const int COORDS_MiniFRM_B0_00_Rect = (COORDS_MiniSYM_B0_01_Rect + 1);
		public const int COORDS_MiniSYM_B0_00_Rect = (COORDS_MiniFRM_B0_00_Rect + 1);
		/// <summary>
		/// The five info backgrounds are 19 to 23, in gig-reel order, so each is its GIG_REEL index
		/// plus 19.
		/// </summary>
		public const int COORDS_INF_BG_Rect_Blazing = (COORDS_MiniSYM_B0_00_Rect + 1);
		public const int COORDS_INF_BG_Rect_DiamondLine = (COORDS_INF_BG_Rect_Blazing + 1);
		public const int COORDS_INF_BG_Rect_DoubleJackpot = (COORDS_INF_BG_Rect_DiamondLine + 1);
		public const int COORDS_INF_BG_Rect_TripleJackpot = (COORDS_INF_BG_Rect_DoubleJackpot + 1);
		public const int COORDS_INF_BG_Rect_BlazingSevenTimes = (COORDS_INF_BG_Rect_TripleJackpot + 1);
		/// <summary>
		/// The five small-flame slots are 24 to 28, followed by the two tallies at 29 and 30.
		/// </summary>
		public const int COORDS_CEL_Part_SmallFlames_0 = (COORDS_INF_BG_Rect_BlazingSevenTimes + 1);
		public const int COORDS_CEL_Part_SmallFlames_1 = (COORDS_CEL_Part_SmallFlames_0 + 1);
		public const int COORDS_CEL_Part_SmallFlames_2 = (COORDS_CEL_Part_SmallFlames_1 + 1);
		public const int COORDS_CEL_Part_SmallFlames_3 = (COORDS_CEL_Part_SmallFlames_2 + 1);
		public const int COORDS_CEL_Part_SmallFlames_4 = (COORDS_CEL_Part_SmallFlames_3 + 1);
		public const int COORDS_CEL_BigWin_Tally = (COORDS_CEL_Part_SmallFlames_4 + 1);
		public const int COORDS_CEL_Congrats_Tally = (COORDS_CEL_BigWin_Tally + 1);
		/// <summary>
		/// Bonus_Wheel_2 is 31, which comes before Bonus_Wheel_1 at 32.
		/// </summary>
		public const int COORDS_Bonus_Wheel_2 = (COORDS_CEL_Congrats_Tally + 1);
		public const int COORDS_Bonus_Wheel_1 = (COORDS_Bonus_Wheel_2 + 1);
		public const int COORDS_GiG_PayOutFont_Tally = (COORDS_Bonus_Wheel_1 + 1);
		public const int COORDS_GiG_MainTallyFont_Tally = (COORDS_GiG_PayOutFont_Tally + 1);
		/// <summary>
		/// 35 coordinate slots, 0 to 34. LAYERS_CEL_Congrats_Attach below is a separate literal and
		/// is not part of this chain.
		/// </summary>
		public const int COORDS_COUNT = (COORDS_GiG_MainTallyFont_Tally + 1);

        //	Specific layers
		public const int LAYERS_CEL_Congrats_Attach = 10;
    }
}

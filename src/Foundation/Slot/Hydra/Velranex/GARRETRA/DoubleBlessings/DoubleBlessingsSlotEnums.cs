/*
 * Holds the integer constants for the Double Blessings game: reel-set and row-layout ids, reel and
 * symbol counts, symbol ids, jackpot tiers, big-win trail layers, state and sub-state codes, event
 * codes, coordinate slots and a rows table. Several groups run from zero up to a *_COUNT entry one
 * past their last member, so that count can size an array indexed by the group. The class has only
 * constants and one static array, so nothing needs creating or calling in any order.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings 
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DoubleBlessingsSlotEnums
    {
		/// <summary>
		/// The two reel sets are 0 and 1, so REEL_SET_COUNT of 2 sizes an array holding one entry
		/// per set.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;
		
		/// <summary>
		/// Layout ids 0 to 2 stand for three, five and seven rows, and TOTAL_LAYER counts these
		/// three layouts.
		/// </summary>
		public const int THREE_ROWS = 0;
            public const int FIVE_ROWS  = 1;
            public const int SEVEN_ROWS = 2;
        
        public const int TOTAL_LAYER = 3;

		/// <summary>
		/// Five reels, matching the A to E reel rectangles in each coordinate group below.
		/// </summary>
		public const int NUM_OF_REELS = 5;
		public const int MAX_NUM_OF_MINI_SYM = 8;
		
		/// <summary>
		/// Single symbols take ids 0 to 12 and combined symbols continue from 13.
		/// </summary>
		public const int SYMBOL_WILD = 0;							// Wild
		public const int SYMBOL_S01_GOLD = 1;						// Gold Small Symbol 01
		public const int SYMBOL_S02_GOLD = 2;						// Gold Small Symbol 02
		public const int SYMBOL_S03_GOLD = 3;						// Gold Small Symbol 03
		public const int SYMBOL_S04_GOLD = 4;						// Gold Small Symbol 04
		public const int SYMBOL_S05_GOLD = 5;						// Gold Small Symbol 05
		public const int SYMBOL_S06 = 6;							// Small Symbol 06
		public const int SYMBOL_S07 = 7;							// Small Symbol 07
		public const int SYMBOL_S08 = 8;							// Small Symbol 08
		public const int SYMBOL_S09 = 9;							// Small Symbol 09
		public const int SYMBOL_S10 = 10;							// Small Symbol 10
		public const int SYMBOL_S11 = 11;							// Small Symbol 11
		public const int SYMBOL_BONUS = 12;							// Bonus

		/// <summary>
		/// Combined ids go through the gold symbols in order, with small symbols 06, 07 and 08
		/// inside each: id = 13 + 3 × (gold − 1) + (small − 6). For example, S07 with gold 03 gives
		/// 13 + 6 + 1 = 20.
		/// </summary>
		public const int SYMBOL_S06_S01_GOLD = 13;					// Small Symbol 06 Gold Small Symbol 01
		public const int SYMBOL_S07_S01_GOLD = 14;					// Small Symbol 07 Gold Small Symbol 01		
		public const int SYMBOL_S08_S01_GOLD = 15;					// Small Symbol 08 Gold Small Symbol 01
		public const int SYMBOL_S06_S02_GOLD = 16;					// Small Symbol 06 Gold Small Symbol 02
		public const int SYMBOL_S07_S02_GOLD = 17;					// Small Symbol 07 Gold Small Symbol 02
		public const int SYMBOL_S08_S02_GOLD = 18;					// Small Symbol 08 Gold Small Symbol 02
		public const int SYMBOL_S06_S03_GOLD = 19;					// Small Symbol 06 Gold Small Symbol 03
		public const int SYMBOL_S07_S03_GOLD = 20;					// Small Symbol 07 Gold Small Symbol 03
		public const int SYMBOL_S08_S03_GOLD = 21;					// Small Symbol 08 Gold Small Symbol 03
		public const int SYMBOL_S06_S04_GOLD = 22;					// Small Symbol 06 Gold Small Symbol 04
		public const int SYMBOL_S07_S04_GOLD = 23;					// Small Symbol 07 Gold Small Symbol 04
		public const int SYMBOL_S08_S04_GOLD = 24;					// Small Symbol 08 Gold Small Symbol 04
		public const int SYMBOL_S06_S05_GOLD = 25;					// Small Symbol 06 Gold Small Symbol 05		
		public const int SYMBOL_S07_S05_GOLD = 26;					// Small Symbol 07 Gold Small Symbol 05		
		public const int SYMBOL_S08_S05_GOLD = 27;					// Small Symbol 08 Gold Small Symbol 05				
		/// <summary>
		/// One past the last combined id, 27, so it sizes per-symbol arrays.
		/// </summary>
		public const int SYMBOL_COUNT = 28;

		/// <summary>
		/// Tier ids 0 to 3, with JACKPOT_COUNT one past the last; the meter coordinate groups below
		/// follow this same order.
		/// </summary>
		public const int JACKPOT_GRAND = 0;
		public const int JACKPOT_MAJOR = 1;
		public const int JACKPOT_MINOR = 2;
		public const int JACKPOT_MINI  = 3;
		public const int JACKPOT_COUNT = 4;

		/// <summary>
		/// Twelve picks, the same number as the coin coordinate slots 21 to 32.
		/// </summary>
		public const int NUM_OF_JACKPOT_PICKS = 12;

        public const int BANGUP_SOUND_COUNT = 18;

        #region Layer
        /// <summary>
        /// Trail numbers fall as the index rises: index = 10 − trail number, so Trail07 is 3.
        /// </summary>
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail10_EFX_0 = 0;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail09_EFX_1 = 1;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail08_EFX_2 = 2;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail07_EFX_3 = 3;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail06_EFX_4 = 4;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail05_EFX_5 = 5;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail04_EFX_6 = 6;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail03_EFX_7 = 7;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail02_EFX_8 = 8;
        public const int LAYERS_BigWin_Trails_ATTACH_BigWinTrail01_EFX_9 = 9;
        #endregion

        #region State and substate constants

        // Pending and Pay states
        // PICKEM
        public const int PICKEM_INIT = 201;
		/// <summary>
		/// Pickem states 201 to 207, extending sub-states 101 to 104 and pay sub-states 0 to 7 lie
		/// in separate ranges, so no value is shared across these groups.
		/// </summary>
		public const int PICKEM_PLAYER_PICKS = 202;
		public const int PICKEM_DOANYMATCH = 203;
		public const int PICKEM_MATCH_THREE = 204;
		public const int PICKEM_TALLY = 205;
		public const int PICKEM_TRANSOUT = 206;
		public const int PICKEM_END = 207;
		
		//BASE GAME, Pay sub states
		public const int BONUS_WILD_DELAY = 0;
		public const int BONUS_FREE_SPINS = 2;
		public const int BONUS_BABY_PICKEM = 3;
		public const int BONUS_TRANSITION_IN = 4;
		public const int BONUS_TRANSITION_OUT = 5;
		public const int BONUS_FS_TRIGGERED = 6;
		public const int BONUS_EXTENDING_REELS = 7;
        
		// Extending sub states
		public const int SUBSTATE_EXTENDING_INIT = 101;
		public const int SUBSTATE_EXTENDING_MOVE = 102;
		public const int SUBSTATE_EXTENDING_REPLACE = 103;
		public const int SUBSTATE_EXTENDING_CHECKOUT = 104;
		

		/// <summary>
		/// At -1, it is below every other constant here and cannot equal any of them.
		/// </summary>
		public const int PRIZE_NULL_VALUE = -1;

		// Event constants
		public const int EVENT_BABY_PICKEM_BEGIN = 0;
		public const int EVENT_BABY_PICKEM_END = 1;

		#endregion

        #region COORDS
        /// <summary>
        /// Coordinate slots run from 0 to 53 with no gaps, and COORDS_COUNT is one past the last.
        /// </summary>
        public const int COORDS_Game_Window = 0;
        public const int COORDS_Help_Page = 1;

        /// <summary>
        /// Reel i in the 5x3 layout uses slot 2 + i, so reel 3 maps to 5, the D rectangle.
        /// </summary>
        public const int COORDS_ReelRect_5x3_A = 2;
        public const int COORDS_ReelRect_5x3_B = 3;
        public const int COORDS_ReelRect_5x3_C = 4;
        public const int COORDS_ReelRect_5x3_D = 5;
        public const int COORDS_ReelRect_5x3_E = 6;

        public const int COORDS_BG_Fu_Baby_Grand_5X3 = 7;
        public const int COORDS_BG_Fu_Baby_Major_5X3 = 8;
        public const int COORDS_ReelFrame_PotBase5X3 = 9;

        /// <summary>
        /// Background meters sit at 10 plus a JACKPOT_* tier, so Grand is 10 and Mini is 13.
        /// </summary>
        public const int COORDS_BG_Rect_Grand_Meter_5x3 = 10;
        public const int COORDS_BG_Rect_Major_Meter_5x3 = 11;
        public const int COORDS_BG_Rect_Minor_Meter_5x3 = 12;
        public const int COORDS_BG_Rect_Mini_Meter_5x3 = 13;

        public const int COORDS_Fu_bet_Pot_5X3 = 14;

        /// <summary>
        /// Meter slots are 15 plus the tier, so JACKPOT_MINOR (2) maps to 17.
        /// </summary>
        public const int COORDS_Rect_Grand_Meter_5x3 = 15;
        public const int COORDS_Rect_Major_Meter_5x3 = 16;
        public const int COORDS_Rect_Minor_Meter_5x3 = 17;
        public const int COORDS_Rect_Mini_Meter_5x3 = 18;
        public const int COORDS_Sym_Rect = 19;
        public const int COORDS_Mini_Sym = 20;

        /// <summary>
        /// Coin n uses slot 20 + n, so coins 1 to 12 fill slots 21 to 32.
        /// </summary>
        public const int COORDS_FuBabies_Coin1 = 21;
        public const int COORDS_FuBabies_Coin2 = 22;
        public const int COORDS_FuBabies_Coin3 = 23;
        public const int COORDS_FuBabies_Coin4 = 24;
        public const int COORDS_FuBabies_Coin5 = 25;
        public const int COORDS_FuBabies_Coin6 = 26;
        public const int COORDS_FuBabies_Coin7 = 27;
        public const int COORDS_FuBabies_Coin8 = 28;
        public const int COORDS_FuBabies_Coin9 = 29;
        public const int COORDS_FuBabies_Coin10 = 30;
        public const int COORDS_FuBabies_Coin11 = 31;
        public const int COORDS_FuBabies_Coin12 = 32;

        public const int COORDS_FUBat_Tally_jackpot = 33;
        public const int COORDS_FUBat_Tally = 34;

        public const int COORDS_Winner_Text_01 = 35;
        public const int COORDS_Winner_Text_02 = 36;
        public const int COORDS_Winner_Text_03 = 37;

        /// <summary>
        /// In the 5x5 layout, reel i uses slot 38 + i.
        /// </summary>
        public const int COORDS_ReelRect_5x5_A = 38;
        public const int COORDS_ReelRect_5x5_B = 39;
        public const int COORDS_ReelRect_5x5_C = 40;
        public const int COORDS_ReelRect_5x5_D = 41;
        public const int COORDS_ReelRect_5x5_E = 42;

        /// <summary>
        /// In the 5x7 layout, reel i uses slot 43 + i.
        /// </summary>
        public const int COORDS_ReelRect_5x7_A = 43;
        public const int COORDS_ReelRect_5x7_B = 44;
        public const int COORDS_ReelRect_5x7_C = 45;
        public const int COORDS_ReelRect_5x7_D = 46;
        public const int COORDS_ReelRect_5x7_E = 47;

        /// <summary>
        /// The seven-row layout is the only one with a clip rectangle.
        /// </summary>
        public const int COORDS_Clip_Rect_5X7 = 48;

        /// <summary>
        /// In the 5x7 layout, meters are 49 plus the tier, so Grand is 49 and Mini is 52.
        /// </summary>
        public const int COORDS_Rect_Grand_Meter_5x7 = 49;
        public const int COORDS_Rect_Major_Meter_5x7 = 50;
        public const int COORDS_Rect_Minor_Meter_5x7 = 51;
        public const int COORDS_Rect_Mini_Meter_5x7 = 52;

        public const int COORDS_Fu_bet_Pot_5x7 = 53;

        public const int COORDS_COUNT = 54;
        #endregion	

        /// <summary>
        /// Holds row counts 3 and 7, with as many entries as REEL_SET_COUNT.
        /// </summary>
        public static readonly int[] NUM_OF_ROWS_IN_GAME = new int[2] { 3, 7};
    }
}

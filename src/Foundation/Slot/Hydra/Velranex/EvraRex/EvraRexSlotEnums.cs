/*
 * Holds the compile-time constants of a five-reel game with three reel sets: grid sizes, symbol,
 * bonus and pickem ids, layer indexes, timings, wheel and moon award codes, and screen-coordinate
 * indexes. Being const, each value is copied into calling code when it compiles. The *_COUNT
 * values here are literals one past the last id of their group, so adding an id means raising the
 * matching count by hand. Layer constants from different layouts reuse the same numbers, so a
 * value only has meaning beside the layout its name refers to.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
	/// <summary>
	/// A struct with no instance fields; the constants are reached through the type name and an
	/// instance carries no data.
	/// </summary>
	public struct EvraRexSlotEnums
    {
		// Reel Set Constants
		public const int REELSET_MAIN		   = 0; 
		/// <summary>
		/// REELSET_COUNT (3) counts MAIN, METEOR_WILDS and MOON_GODDESS, ids 0 to 2.
		/// </summary>
		public const int REELSET_METEOR_WILDS   = 1;
		public const int REELSET_MOON_GODDESS  = 2;
		public const int REELSET_COUNT      = 3;
        public const int NUM_ROWS = 4; // 3 visible rows + 1 "inner region row" used in special win cases.
        public const int NUM_REELS = 5;
        public const int MAX_NUM_SCATTER_SYMBOLS = 12; // 12 sticky symbols to track.
        public const int MAX_NUM_MYSTERY_WILDS = 10;
        /// <summary>
        /// With MAX_NUM_MYSTERY_WILDS this gives the range 4 to 10 for a count of mystery wilds.
        /// </summary>
        public const int MIN_NUM_MYSTERY_WILDS = 4;
        
		// Symbol Constants
		public const int SYMBOL_WILD = 0;
		/// <summary>
		/// A and B are each split into TOP and BOTTOM ids, 1–2 and 3–4, with TOP first.
		/// </summary>
		public const int SYMBOL_A_TOP = 1;
		public const int SYMBOL_A_BOTTOM = 2;
		public const int SYMBOL_B_TOP = 3;
		public const int SYMBOL_B_BOTTOM = 4;
		public const int SYMBOL_C = 5;
		public const int SYMBOL_C_WHEEL = 6;
		public const int SYMBOL_D = 7;
		public const int SYMBOL_E = 8;
		public const int SYMBOL_E_WHEEL = 9;
		public const int SYMBOL_F = 10;
		public const int SYMBOL_G = 11;
		public const int SYMBOL_G_WHEEL = 12;
		public const int SYMBOL_H = 13;
		public const int SYMBOL_H_WHEEL = 14;
		public const int SYMBOL_I = 15;
		public const int SYMBOL_J = 16;
		public const int SYMBOL_J_WHEEL = 17;
		public const int SYMBOL_SCATTER = 18;
		public const int SYMBOL_SCATTER_WILD = 19;
		public const int SYMBOL_WHEEL = 20;
		public const int SYMBOL_WHEEL_WILD = 21;
		public const int SYMBOL_MYSTERY_WILD = 22;
		public const int SYMBOL_METEOR_WILD = 23;
		public const int SYMBOL_BONUS_MOON = 24;					// Moon symbol is a sticky symbol that appears on reel 1 during the moon goddess bonus feature.
        /// <summary>
        /// 25 is one past SYMBOL_BONUS_MOON (24).
        /// </summary>
        public const int SYMBOL_COUNT        = 25;
        
        // Bonus Constants
        public const int BONUS_JACKPOT           = 0;
        public const int BONUS_WHEEL             = 1;
        public const int BONUS_TRANSITION        = 2;
        public const int BONUS_MOON_GODDESS      = 3;
        public const int BONUS_METEOR_WILDS      = 4;
        public const int BONUS_PICKEM			 = 5;
        public const int BONUS_CREDITS_TALLY     = 6;
        public const int BONUS_MOON_GODDESS_MOONS= 7; // Animates to the bonus that Moon Goddess wheel stops on.
        public const int BONUS_VAL				 = 8; // Volatility announce lights bonus (AKA flickers/flashes)
		public const int BONUS_BIGWIN			 = 9; // Big win
		public const int BONUS_HUGE_WIN 		 = 10; // Huge win

        /// <summary>
        /// 11 is one past BONUS_HUGE_WIN (10).
        /// </summary>
        public const int BONUS_COUNT             = 11;
        
        // Substate Constants
        public const int SUBSTATE_PICKEM_LEVEL_ONE   = 0;
        public const int SUBSTATE_PICKEM_LEVEL_TWO   = 1;
        public const int SUBSTATE_PICKEM_LEVEL_THREE = 2;
        public const int SUBSTATE_PICKEM_LEVEL_FOUR  = 3;
        /// <summary>
        /// Pickem levels are 0 to 3; the picks per level, 4, 4, 4 and 6, add up to 18, matching the
        /// 18 COORDS_PB_Lvl_*_Pick_* indexes below.
        /// </summary>
        public const int SUBSTATE_PICKEM_LEVEL_COUNT = 4;        
        public const int NUM_PICKS_LEVEL_ONE         = 4;
        public const int NUM_PICKS_LEVEL_TWO         = 4;
        public const int NUM_PICKS_LEVEL_THREE       = 4; 
        public const int NUM_PICKS_LEVEL_FOUR        = 6;
        
        // Layer Constants
        public const int LAYERS_PB_Meter_Award_PB_Meter_Collect_0      = 0;
        public const int LAYERS_PB_Meter_Award_PB_Meter_Arrow_1        = 1;
        public const int LAYERS_PB_Meter_Award_PB_Meter_LvlUp_2        = 2;
        public const int LAYERS_PB_Meter_Award_PB_Meter_3              = 3;
        public const int LAYERS_PB_Meter_Award_ATTACH_Wheel_TallyFont_4= 4;
        /// <summary>
        /// 5 is one past the last PB_Meter_Award layer, covering the unbroken indexes 0 to 4.
        /// </summary>
        public const int LAYERS_PB_Meter_Award_COUNT                   = 5;

        public const int LAYERS_BG_Sym_BNS_Trigger_ATTACH_BG_Sym_BNS_Trigger02_EFX_4 = 4;
        public const int LAYERS_BG_Sym_BNS_Trigger_ATTACH_BG_Sym_BNS_Trigger01_EFX_6 = 6;
        public const int LAYERS_BG_Sym_BNS_Trigger_ATTACH_BG_MYST_Wild_Pay_10       = 10;
        
        public const int LAYERS_Sym_LowPay_ATTACH_Sym01_0                           = 0;
        public const int LAYERS_Sym_LowPay_ATTACH_Sym02_1                           = 1;
        
        public const int LAYERS_BG_Sym_JP_Trigger_ATTACH_JPSym_triggerEFX_2         = 2;
        public const int LAYERS_BG_Tally_JP_ATTACH_JackpotTallyFont_2               = 2;
        public const int LAYERS_BG_Tally_JP_ATTACH_BG_Tally_JPEFX_3                 = 3;
        public const int LAYERS_BG_Sym_JP_Land_ATTACH_JPSym_LandEFX_4               = 4;

        public const int ATTACH_Wheel_Transition_EFX_0                              = 0;
        
        public const int LAYERS_Wheel_Glow_Wheel_AwardGlow_1                        = 0;

        /// <summary>
        /// Award n of this wheel layout sits at layer n + 4, so AWARD2 is 6 and AWARD9 is 13; no
        /// AWARD1 is listed.
        /// </summary>
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD2                        = 6;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD3                        = 7;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD4                        = 8;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD5                        = 9;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD6                        = 10;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD7                        = 11;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD8                        = 12;
        public const int LAYERS_WHEEL_CW_LAYOUT_WHEEL_AWARD9                        = 13;
        
        public const int LAYERS_Wheel_UniversalTally_ATTACH_Wheel_TallyFont_10     = 8;
        public const int LAYERS_Wheel_UniversalTally_ATTACH_Wheel_YW_TallyFont_11  = 9;

        public const int LAYERS_MG_Sym_Pay_ATTACH_MG_Sym_Text_14                    = 14;
        public const int LAYERS_MG_Sym_Pay_ATTACH_MG_Sym_Value_15                   = 15;
        
        public const int LAYERS_FG_LFG_ATTACH_FG_LFGEFX_10                          = 11;
        
        public const int LAYERS_Sym_Watermark_ATTACH_Watermark_0                    = 0;
        public const int LAYERS_Sym_Watermark_ATTACH_Watermark_1                    = 1;
        
        public const int LAYERS_MG_WILD_TOP                                         = 1;
        public const int LAYERS_MG_WILD_BOTTOM                                      = 2;

		public const int LAYERS_BW_VAL_BNS_ATTACH_BW_VAL_BNSEFX_0					= 0;
		public const int LAYERS_CEL_EXC_ATTACH_CEL_ExcEFX_1							= 1;
		public const int LAYERS_CEL_FAN_ATTACH_CEL_FanEFX_2							= 2;

        // Timing constants.
        public const float DEFAULT_REEL_STOP_DELAY = 375.0f; // milliseconds delay between reel stops.
        /// <summary>
        /// The values marked ms are milliseconds held as float, from 375 up to 4790.
        /// </summary>
        public const float DEFAULT_ANTICIPATION_DELAY = 2000.0f; // milliseconds to wait on anticipation.
        public const float DEFAULT_SHORT_FADE_DURATION = 500.0f; // ms
        public const float DEFAULT_LONG_FADE_DURATION = 1000.0f; // ms
        public const float DEFAULT_STORY_BOARD_FADEOUT = 4000.0f; // ms
        public const float DEFAULT_JACKPOT_DURATION = 4790.0f; // ms
        /// <summary>
        /// These two durations carry no unit note, unlike the values above them.
        /// </summary>
        public const float MYSTERY_WILDS_DURATION = 5750.0f;
        public const float METEOR_WILDS_MOVIE_DURATION = 2750.0f;

        // Wheel constants.
        public const int WHEEL_CREDITS_STOP = 0;
        /// <summary>
        /// WHEEL_CREDITS_STOP is 0 and the other stops take distinct negative values −1 to −4, so
        /// all five codes differ.
        /// </summary>
        public const int WHEEL_RESPIN_N_WIN_STOP = -1;
        public const int WHEEL_PICKEM_STOP = -2;
        public const int WHEEL_FREE_METEOR_WILDS_STOP = -3;
        public const int WHEEL_FREE_MOON_GODDESS_STOP = -4;
        
        // Pickem constants
        public const int PICKEM_CONTINUE = 0;
        /// <summary>
        /// CONTINUE and COLLECT are the two pickem choices, 0 and 1.
        /// </summary>
        public const int PICKEM_COLLECT	 = 1;
        
        // Moon constants.
        public const int MOON_AWARD_ADDITIONAL_FREE_SPINS = 0;
        /// <summary>
        /// Moon award ids run 0 to 2 with no count constant.
        /// </summary>
        public const int MOON_AWARD_ADDITIONAL_LINE_MULT = 1;
        public const int MOON_AWARD_CREDITS = 2;
        
        // Coords constants.
        public const int COORDS_CenterScreen = 0;
		public const int COORDS_GameScreen = 1;
		public const int COORDS_BG_MovieWindow = 2;
		public const int COORDS_HelpPage = 3;
		public const int COORDS_SampleSymSize = 4;
		public const int COORDS_PB_MovieWindow = 5;
		/// <summary>
		/// Pick coordinates are not evenly spaced: level one picks are 6–9; level two picks are 11,
		/// 12, 14 and 15, with ClickRect at 10 and Meter at 13 between them; level three picks are
		/// 16, 18, 19 and 20, with ClickRect at 17; level four picks are 21–26. For levels two and
		/// three a pick index therefore cannot be found as a level base plus pick number.
		/// </summary>
		public const int COORDS_PB_Lvl_One_Pick_01 = 6;
		public const int COORDS_PB_Lvl_One_Pick_02 = 7;
		public const int COORDS_PB_Lvl_One_Pick_03 = 8;
		public const int COORDS_PB_Lvl_One_Pick_04 = 9;
		public const int COORDS_PB_Lvl_Two_Pick_01_ClickRect = 10;
		public const int COORDS_PB_Lvl_Two_Pick_01 = 11;
		public const int COORDS_PB_Lvl_Two_Pick_02 = 12;
		public const int COORDS_PB_Lvl_Two_Pick_02_Meter = 13;
		public const int COORDS_PB_Lvl_Two_Pick_03 = 14;
		public const int COORDS_PB_Lvl_Two_Pick_04 = 15;
		public const int COORDS_PB_Lvl_Three_Pick_01 = 16;
		public const int COORDS_PB_Lvl_Three_Pick_02_ClickRect = 17;
		public const int COORDS_PB_Lvl_Three_Pick_02 = 18;
		public const int COORDS_PB_Lvl_Three_Pick_03 = 19;
		public const int COORDS_PB_Lvl_Three_Pick_04 = 20;
		public const int COORDS_PB_Lvl_Four_Pick_01 = 21;
		public const int COORDS_PB_Lvl_Four_Pick_02 = 22;
		public const int COORDS_PB_Lvl_Four_Pick_03 = 23;
		public const int COORDS_PB_Lvl_Four_Pick_04 = 24;
		public const int COORDS_PB_Lvl_Four_Pick_05 = 25;
		public const int COORDS_PB_Lvl_Four_Pick_06 = 26;
		public const int COORDS_MG_Counter = 27;
		public const int COORDS_MG_CounterFont_FontRect = 28;
		public const int COORDS_MG_SymFont_Rect = 29;
		/// <summary>
		/// Helix start for reel n (1 to 5) is at 29 + n.
		/// </summary>
		public const int COORDS_MW_Helix_Start_Reel_01 = 30;
		public const int COORDS_MW_Helix_Start_Reel_02 = 31;
		public const int COORDS_MW_Helix_Start_Reel_03 = 32;
		public const int COORDS_MW_Helix_Start_Reel_04 = 33;
		public const int COORDS_MW_Helix_Start_Reel_05 = 34;
		public const int COORDS_Wheel_Respin_Font_Rect = 35;
		public const int COORDS_Wheel = 36;
		public const int COORDS_Wheel_Pointer = 37;
		public const int COORDS_BG_Sym_A_PayClipped = 38;
		/// <summary>
		/// Reel n (1 to 5) is at 38 + n, so COORDS_Reel_03 is 41.
		/// </summary>
		public const int COORDS_Reel_01 = 39;
		public const int COORDS_Reel_02 = 40;
		public const int COORDS_Reel_03 = 41;
		public const int COORDS_Reel_04 = 42;
		public const int COORDS_Reel_05 = 43;
        /// <summary>
        /// 44 is one past COORDS_Reel_05 (43).
        /// </summary>
        public const int COORDS_COUNT = 44;
	}
}

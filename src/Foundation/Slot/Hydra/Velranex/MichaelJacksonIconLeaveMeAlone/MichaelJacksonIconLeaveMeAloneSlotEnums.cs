/*
 * Defines the shared integer ids for a slot game: reel sets and symbols, reel and row counts,
 * indices into a coordinate table, bonus and rollup states, wheel wedges, prize and sound kinds,
 * asset bundle slots, cheat windows and animation layer numbers. Almost every member is a
 * compile-time const, so its value is built into each caller, and changing a number means
 * rebuilding every caller. A few static readonly arrays gather consts into per-reel or
 * per-reel-set lookups. The static initializer builds these arrays, and that initializer is the
 * only executable code here. Many groups reuse the same small numbers, so an int's meaning depends
 * on which group it is checked against. The class is partial, and its IL2CPP attributes turn off
 * null, array-bounds and divide-by-zero checks for its code.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public partial class MichaelJacksonIconLeaveMeAloneSlotEnums
	{
        // Settings
	    public const int REEL_SET_BASE = 0;
	    /// <summary>
	    /// Reel-set ids run 0 to 2 and index SYMBOL_COUNT_FOR_REEL_SET, so REEL_SET_COUNT (3) must
	    /// equal that array's length.
	    /// </summary>
	    public const int REEL_SET_LEAVE_ME_ALONE = 1;
	    public const int REEL_SET_BOOM_BOX = 2;
	    public const int REEL_SET_COUNT = 3;
	    public const int NUM_OF_BONUS_SOUND_HIT = 3;
	    /// <summary>
	    /// A reel holds NUM_OF_TOTAL_ROWS (6) rows, of which NUM_OF_VISIBLE_ROWS (3) are on screen,
	    /// across NUM_OF_REELS (5) reels.
	    /// </summary>
	    public const int NUM_OF_VISIBLE_ROWS = 3;
	    public const int	NUM_OF_TOTAL_ROWS = 6;
	    public const int	NUM_OF_REELS = 5;
	    public const int	DEFAULT_FIRST_VISIBLE_ROW = 4;


	    // Base Game
	    public const int SYMBOL_WILD = 0;
	    /// <summary>
	    /// Symbol ids run 0 to 14 with no gaps. Ids 0 to 12 are grouped under the base game, and 13
	    /// and 14 under the alternate wild set.
	    /// </summary>
	    public const int SYMBOL_A = 1;
	    public const int SYMBOL_B = 2;
	    public const int SYMBOL_C = 3;
	    public const int SYMBOL_D = 4;
	    public const int SYMBOL_E = 5;
	    public const int SYMBOL_F = 6;
	    public const int SYMBOL_G = 7;
	    public const int SYMBOL_H = 8;
	    public const int SYMBOL_I = 9;
	    public const int SYMBOL_J = 10;
	    public const int SYMBOL_BONUS_WH = 11; //Base
	    public const int SYMBOL_BONUS_FG = 12; //Base

	    // Leave Me Alone
	    public const int SYMBOL_WILD_ALT = 13;
	    public const int SYMBOL_WILD_EXT = 14;

	    /// <summary>
	    /// Equals one past the highest symbol id (14 + 1) and matches SYMBOL_COUNT_BASE.
	    /// </summary>
	    public const int SYMBOL_COUNT = 15;
	    /// <summary>
	    /// Indexed by a REEL_SET_* id, this gives the symbol count for that set; for example,
	    /// REEL_SET_BOOM_BOX (2) reads 13. It can name consts declared further down because const
	    /// values are fixed at compile time. Readonly fixes only the array reference, so elements
	    /// can still be overwritten at run time.
	    /// </summary>
	    public static readonly int[] SYMBOL_COUNT_FOR_REEL_SET = new int[] {SYMBOL_COUNT, SYMBOL_COUNT_LEAVE_ME_ALONE, SYMBOL_COUNT_BOOM_BOX};
	    public const int SYMBOL_COUNT_BASE = 15;
	    public const int SYMBOL_COUNT_LEAVE_ME_ALONE = 11;
	    public const int SYMBOL_COUNT_BOOM_BOX = 13;

	    /// <summary>
	    /// The wild-type and equalizer-reel ids below are both 0/1 pairs. A bare 0 or 1 is
	    /// therefore ambiguous without its group.
	    /// </summary>
	    public const int		BASE_WILD_TRIGGERING_ROW = 5;
	    public const int		BASE_WILD_TYPE_EQUALIZER = 0;
	    public const int		BASE_WILD_TYPE_BAD = 1;

	    /// <summary>
	    /// These two values pick the top or bottom variant among the equalizer wild coordinate
	    /// groups and lists further down.
	    /// </summary>
	    public const int EQUALIZER_REEL_TOP = 0;
	    public const int EQUALIZER_REEL_BOT = 1;

	    /// <summary>
	    /// COORDS ids cover every number from 0 to 144 exactly once. COORDS_COUNT (145) can
	    /// therefore size a table with one slot per id. A new id must take the next free number and
	    /// raise COORDS_COUNT with it.
	    /// </summary>
	    public const int COORDS_GameScreen 				= 0;
	    public const int COORDS_CenterScreen 			= 1;
	    public const int COORDS_Help_Rect					= 2;

	    public const int COORDS_LMA_Sym_SampleSize		= 3;
	    public const int COORDS_BG_Sym_SampleSize		= 4;
	    public const int COORDS_BB_Sym_SampleSize		= 5;

	    public const int COORDS_Sym_Wild_ClipRect 				= 6;
	    public const int COORDS_LMA_WhooHoo_ClipRect 			= 7;
   	    public const int COORDS_LMA_Sym_A_ClipRect				= 8;
   	    public const int COORDS_LMA_Sym_A_EFX_ClipRect			= 9;

	    /// <summary>
	    /// These four ids run from letter E down to A as the numbers rise, from 10 to 13.
	    /// </summary>
	    public const int COORDS_LMA_Wild_E_Coord		= 10;
	    public const int COORDS_LMA_Wild_D_Coord		= 11;
	    public const int COORDS_LMA_Wild_B_Coord		= 12;
	    public const int COORDS_LMA_Wild_A_Coord		= 13;

	    /// <summary>
	    /// The A to E rects here are consecutive (14 to 18), so the A id plus a 0-based reel offset
	    /// reaches each one. The Ext rects (19 to 23) and clip rects (24 to 28) follow the same
	    /// pattern.
	    /// </summary>
	    public const int COORDS_LMA_Reel_A_Rect		= 14;
	    public const int COORDS_LMA_Reel_B_Rect		= 15;
	    public const int COORDS_LMA_Reel_C_Rect		= 16;
	    public const int COORDS_LMA_Reel_D_Rect		= 17;
	    public const int COORDS_LMA_Reel_E_Rect		= 18;

	    public const int COORDS_LMA_Reel_Ext_A_Rect	= 19;
	    public const int COORDS_LMA_Reel_Ext_B_Rect	= 20;
	    public const int COORDS_LMA_Reel_Ext_C_Rect	= 21;
	    public const int COORDS_LMA_Reel_Ext_D_Rect	= 22;
	    public const int COORDS_LMA_Reel_Ext_E_Rect	= 23;

	    public const int COORDS_LMA_Reel_A_ClipRect	= 24;
	    public const int COORDS_LMA_Reel_B_ClipRect	= 25;
	    public const int COORDS_LMA_Reel_C_ClipRect	= 26;
	    public const int COORDS_LMA_Reel_D_ClipRect	= 27;
	    public const int COORDS_LMA_Reel_E_ClipRect	= 28;

	    /// <summary>
	    /// Here the numbers run A, C, B, D, E, so A's id plus 1 yields the C rect, not B. The cheat
	    /// rects below (34 to 38) repeat that order.
	    /// </summary>
	    public const int COORDS_BG_Reel_A_Rect	= 29;
	    public const int COORDS_BG_Reel_C_Rect	= 30;
	    public const int COORDS_BG_Reel_B_Rect	= 31;
	    public const int COORDS_BG_Reel_D_Rect	= 32;
	    public const int COORDS_BG_Reel_E_Rect	= 33;

	    public const int COORDS_BG_Reel_Cheat_A_Rect	= 34;
	    public const int COORDS_BG_Reel_Cheat_C_Rect	= 35;
	    public const int COORDS_BG_Reel_Cheat_B_Rect	= 36;
	    public const int COORDS_BG_Reel_Cheat_D_Rect	= 37;
	    public const int COORDS_BG_Reel_Cheat_E_Rect	= 38;

	    /// <summary>
	    /// Unlike the two groups above, the Ext rects (39 to 43) and Ext cheat rects (44 to 48) run
	    /// A to E in consecutive numbers.
	    /// </summary>
	    public const int COORDS_BG_Reel_Ext_A_Rect	= 39;
	    public const int COORDS_BG_Reel_Ext_B_Rect	= 40;
	    public const int COORDS_BG_Reel_Ext_C_Rect	= 41;
	    public const int COORDS_BG_Reel_Ext_D_Rect	= 42;
	    public const int COORDS_BG_Reel_Ext_E_Rect	= 43;

	    public const int COORDS_BG_Reel_Ext_Cheat_A_Rect= 44;
	    public const int COORDS_BG_Reel_Ext_Cheat_B_Rect= 45;
	    public const int COORDS_BG_Reel_Ext_Cheat_C_Rect= 46;
	    public const int COORDS_BG_Reel_Ext_Cheat_D_Rect= 47;
	    public const int COORDS_BG_Reel_Ext_Cheat_E_Rect= 48;

	    /// <summary>
	    /// The BB reel rects (49 to 53) and BB Ext rects (54 to 58) are each consecutive from A to
	    /// E.
	    /// </summary>
	    public const int COORDS_BB_Reel_A_Rect	= 49;
	    public const int COORDS_BB_Reel_B_Rect	= 50;
	    public const int COORDS_BB_Reel_C_Rect	= 51;
	    public const int COORDS_BB_Reel_D_Rect	= 52;
	    public const int COORDS_BB_Reel_E_Rect	= 53;

	    public const int COORDS_BB_Reel_Ext_A_Rect	= 54;
	    public const int COORDS_BB_Reel_Ext_B_Rect	= 55;
	    public const int COORDS_BB_Reel_Ext_C_Rect	= 56;
	    public const int COORDS_BB_Reel_Ext_D_Rect	= 57;
	    public const int COORDS_BB_Reel_Ext_E_Rect	= 58;

	    public const int COORDS_BB_Multi_Rect		= 59;
	    public const int COORDS_BB_TwoX_Rect		= 60;
	    public const int COORDS_BB_ThreeX_Rect		= 61;
	    public const int COORDS_BB_FiveX_Rect		= 62;
	    public const int COORDS_BB_Scrub_25_Rect	= 63;
	    public const int COORDS_BB_Scrub_1_Rect	= 64;

	    //Free Game Meters

	    public const int COORDS_BB_ClipRect		= 65;
	    public const int COORDS_BB_ScrubBar_Rect	= 66;
	    public const int COORDS_Wheel_Pointer_Rect	= 67;
	    public const int COORDS_Wheel_Rect	        = 68;

	    /// <summary>
	    /// These four shape rects are numbered 3x2, 3x3, 4x2, 2x3. The matching
	    /// BUNDLE_INDEX_MOVIE_BAD_WILD_* ids are numbered 2x3, 3x2, 3x3, 4x2. An offset cannot
	    /// convert one group into the other, so each id has to be matched by name.
	    /// </summary>
	    public const int COORDS_BadWild_3x2_Rect	= 69;
	    public const int COORDS_BadWild_3x3_Rect	= 70;
	    public const int COORDS_BadWild_4x2_Rect	= 71;
	    public const int COORDS_BadWild_2x3_Rect	= 72;

	    //Bad Wild Wilds in bad wild path order
	    public const int COORDS_BG_Wild_EQ_Bot_E_Rect	= 73;
	    public const int COORDS_BG_Wild_EQ_Bot_D_Rect	= 74;
	    public const int COORDS_BG_Wild_EQ_Bot_C_Rect	= 75;
	    public const int COORDS_BG_Wild_EQ_Bot_B_Rect	= 76;
	    public const int COORDS_BG_Wild_EQ_Bot_A_Rect	= 77;

	    public const int COORDS_BG_Wild_EQ_Bot_Two_E	= 78;
	    public const int COORDS_BG_Wild_EQ_Bot_Two_D	= 79;
	    public const int COORDS_BG_Wild_EQ_Bot_Two_C	= 80;
	    public const int COORDS_BG_Wild_EQ_Bot_Two_B	= 81;
	    public const int COORDS_BG_Wild_EQ_Bot_Two_A	= 82;

	    public const int COORDS_BG_Wild_EQ_Bot_One_E	= 83;
	    public const int COORDS_BG_Wild_EQ_Bot_One_D	= 84;
	    public const int COORDS_BG_Wild_EQ_Bot_One_C	= 85;
	    public const int COORDS_BG_Wild_EQ_Bot_One_B	= 86;
	    public const int COORDS_BG_Wild_EQ_Bot_One_A	= 87;

	    //Top Row Order Reversed for the path
	    public const int COORDS_BG_Wild_EQ_Top_Two_E	= 88;
	    public const int COORDS_BG_Wild_EQ_Top_Two_D	= 89;
	    public const int COORDS_BG_Wild_EQ_Top_Two_C	= 90;
	    public const int COORDS_BG_Wild_EQ_Top_Two_B	= 91;
	    public const int COORDS_BG_Wild_EQ_Top_Two_A	= 92;

	    public const int COORDS_BG_Wild_EQ_Top_One_E	= 93;
	    public const int COORDS_BG_Wild_EQ_Top_One_D	= 94;
	    public const int COORDS_BG_Wild_EQ_Top_One_C	= 95;
	    public const int COORDS_BG_Wild_EQ_Top_One_B	= 96;
	    public const int COORDS_BG_Wild_EQ_Top_One_A	= 97;

	    /// <summary>
	    /// The top rects also count down from E = 98 to A = 102, ending the five top and bottom
	    /// blocks that span 73 to 102.
	    /// </summary>
	    public const int COORDS_BG_Wild_EQ_Top_E_Rect	= 98;
	    public const int COORDS_BG_Wild_EQ_Top_D_Rect	= 99;
	    public const int COORDS_BG_Wild_EQ_Top_C_Rect	= 100;
	    public const int COORDS_BG_Wild_EQ_Top_B_Rect	= 101;
	    public const int COORDS_BG_Wild_EQ_Top_A_Rect	= 102;

	    //Transitions
        public const int COORDS_BG_Wild_Trans_Out_Coord	= 103;

	    /// <summary>
	    /// Entries are in letter order A to E, which reverses the numeric order. The top list reads
	    /// 123, 121, 119, 117, 115, and the bottom list reads 113, 111, 107, 109, 105, with C and D
	    /// out of step. A per-reel lookup must go through these lists rather than arithmetic on a
	    /// single id.
	    /// </summary>
	    public static readonly int[] COORD_LIST_BG_WILD_EQ_TOP_MAX = new int[] {COORDS_BG_Wild_EQ_Top_Max_A, COORDS_BG_Wild_EQ_Top_Max_B, COORDS_BG_Wild_EQ_Top_Max_C, COORDS_BG_Wild_EQ_Top_Max_D, COORDS_BG_Wild_EQ_Top_Max_E};
	    public static readonly int[] COORD_LIST_BG_WILD_EQ_BOT_MAX = new int[] {COORDS_BG_Wild_EQ_Bot_Max_A, COORDS_BG_Wild_EQ_Bot_Max_B, COORDS_BG_Wild_EQ_Bot_Max_C, COORDS_BG_Wild_EQ_Bot_Max_D, COORDS_BG_Wild_EQ_Bot_Max_E};


	    /// <summary>
	    /// Each Min id is followed by its Max at Min + 1. The bottom pairs are numbered in the
	    /// order E, C, D, B, A.
	    /// </summary>
	    public const int COORDS_BG_Wild_EQ_Bot_Min_E	= 104;
	    public const int COORDS_BG_Wild_EQ_Bot_Max_E	= 105;

	    public const int COORDS_BG_Wild_EQ_Bot_Min_C	= 106;
	    public const int COORDS_BG_Wild_EQ_Bot_Max_C	= 107;

	    public const int COORDS_BG_Wild_EQ_Bot_Min_D	= 108;
	    public const int COORDS_BG_Wild_EQ_Bot_Max_D	= 109;

	    public const int COORDS_BG_Wild_EQ_Bot_Min_B	= 110;
	    public const int COORDS_BG_Wild_EQ_Bot_Max_B	= 111;

	    public const int COORDS_BG_Wild_EQ_Bot_Min_A	= 112;
	    public const int COORDS_BG_Wild_EQ_Bot_Max_A	= 113;

	    /// <summary>
	    /// The top pairs run E, D, C, B, A from 114 to 123, again with Max = Min + 1.
	    /// </summary>
	    public const int COORDS_BG_Wild_EQ_Top_Min_E	= 114;
	    public const int COORDS_BG_Wild_EQ_Top_Max_E	= 115;

	    public const int COORDS_BG_Wild_EQ_Top_Min_D	= 116;
	    public const int COORDS_BG_Wild_EQ_Top_Max_D	= 117;

	    public const int COORDS_BG_Wild_EQ_Top_Min_C	= 118;
	    public const int COORDS_BG_Wild_EQ_Top_Max_C	= 119;

	    public const int COORDS_BG_Wild_EQ_Top_Min_B	= 120;
	    public const int COORDS_BG_Wild_EQ_Top_Max_B	= 121;

	    public const int COORDS_BG_Wild_EQ_Top_Min_A	= 122;
	    public const int COORDS_BG_Wild_EQ_Top_Max_A	= 123;
	    //Bottom Row Guard Extension coords
	    public static readonly int[] COORD_LIST_BG_WILD_EQ_BOT_REVEAL_TWO = new int[] {COORDS_BG_Wild_EQ_Bot_Two_A, COORDS_BG_Wild_EQ_Bot_Two_B, COORDS_BG_Wild_EQ_Bot_Two_C, COORDS_BG_Wild_EQ_Bot_Two_D, COORDS_BG_Wild_EQ_Bot_Two_E,};
	    public static readonly int[] COORD_LIST_BG_WILD_EQ_BOT_REVEAL_ONE = new int[] {COORDS_BG_Wild_EQ_Bot_One_A, COORDS_BG_Wild_EQ_Bot_One_B, COORDS_BG_Wild_EQ_Bot_One_C, COORDS_BG_Wild_EQ_Bot_One_D, COORDS_BG_Wild_EQ_Bot_One_E,};
	    //Top Row Guard Extension coords
	    public static readonly int[] COORD_LIST_BG_WILD_EQ_TOP_REVEAL_TWO = new int[] {COORDS_BG_Wild_EQ_Top_Two_A, COORDS_BG_Wild_EQ_Top_Two_B, COORDS_BG_Wild_EQ_Top_Two_C, COORDS_BG_Wild_EQ_Top_Two_D, COORDS_BG_Wild_EQ_Top_Two_E,};
	    public static readonly int[] COORD_LIST_BG_WILD_EQ_TOP_REVEAL_ONE = new int[] {COORDS_BG_Wild_EQ_Top_One_A, COORDS_BG_Wild_EQ_Top_One_B, COORDS_BG_Wild_EQ_Top_One_C, COORDS_BG_Wild_EQ_Top_One_D, COORDS_BG_Wild_EQ_Top_One_E,};

	    /// <summary>
	    /// The ids from 124 to 144 are single-use screen positions, buttons, meters, font rects and
	    /// clip rects.
	    /// </summary>
	    public const int COORDS_LMA_Movie_Coord		= 124;
	    public const int COORDS_BG_Precog_Movie_Coord	= 125;
	    public const int COORDS_PickEm_Left_Coord		= 126;
	    public const int COORDS_PickEm_Mid_Coord		= 127;
	    public const int COORDS_PickEm_Right_Coord	= 128;
	    public const int COORDS_PickEm_Left_Button	= 129;
	    public const int COORDS_PickEm_Mid_Button		= 130;
	    public const int COORDS_PickEm_Right_Button	= 131;
	    public const int COORDS_PickEm_Wheel_Trans_FG_Coord = 132;
	    public const int COORDS_PickEm_Meter_Credit_Coord = 133;
	    public const int COORDS_PickEm_Meter_PickEm_Coord = 134;
	    public const int COORDS_Celebration_Meter_Coord	= 135;
	    public const int COORDS_PickEm_Font_Celebration_Rect		= 136;
	    public const int COORDS_BG_dot_font_Rect			= 137;
	    public const int COORDS_BB_Font_Max_Rect			= 138;
	    public const int COORDS_BB_Font_Current_Rect		= 139;
	    public const int COORDS_PickEm_Font_Credit_Rect		= 140;
	    public const int COORDS_PickEm_Font_PickEm_Rect		= 141;
	    public const int COORDS_BB_Reel_ClipRect			= 142;
	    public const int COORDS_BG_Reel_Ext_ClipRect		= 143;
	    public const int COORDS_BG_Reel_ClipRect			= 144;
	    /// <summary>
	    /// One past the highest COORDS id (144).
	    /// </summary>
	    public const int COORDS_COUNT	= 145;

        //  Initial Reveal or Special Condition
	    public const int BONUS_EQUALIZER							= 100;
	    public const int BONUS_FREE_SPINS_LEAVE_ME_ALONE			= 101;
	    public const int BONUS_FREE_SPINS_BOOM_BOX					= 102;
	    public const int BONUS_WHEEL 								= 103;

	    // Transitions
	    public const int BONUS_FREE_SPINS_TRANS_IN                        = 104;
	    public const int BONUS_CREDITS_TRANS_IN                           = 105;
	    public const int BONUS_FREE_SPINS_TRANS_OUT                       = 106;
	    public const int BONUS_FREE_SPINS_LMA_WILD_PLACEMENT              = 107;
	    public const int BONUS_FREE_SPINS_BB_PLUS_ONE_FREE_GAME           = 108;
	    public const int BONUS_BAD_WILDS = 109;
	    public const int BONUS_FREE_SPINS_BB_SWITCH_MULTIPLIER  		  = 110;


	    /// <summary>
	    /// The rollup ids run 0 to 4, one for each win-counting context named here.
	    /// </summary>
	    public const int ROLLUP_BASE				= 0;
	    public const int ROLLUP_EQUALIZER_WILDS 	= 1;
	    public const int ROLLUP_BAD_WILDS			= 2;
	    public const int ROLLUP_LEAVE_ME_ALONE		= 3;
	    public const int ROLLUP_BOOM_BOX				= 4;

        //Types
	    public const int LEAVE_ME_ALONE_INVISIBLE_REEL_ID = 2;

        /// <summary>
        /// Starting free-spin count. The boom box feature is capped separately by
        /// BOOM_BOX_MAX_NUM_FREE_SPINS.
        /// </summary>
        public const int NUM_INITIAL_FREE_SPINS = 10;

        // LMA GAME
        public const int WHEEL_PRIZE_JACKPOT            = 0;
        /// <summary>
        /// Wedge ids run 0 to 9 in wheel order, not prize order, and MAINWHEEL_NUM_WEDGES (10) is
        /// one past the last. Two wedges, 2 and 5, share the boom box prize.
        /// </summary>
        public const int WHEEL_PRIZE_200                = 1;
        public const int WHEEL_PRIZE_BOOM_BOX_1         = 2;
        public const int WHEEL_PRIZE_1000               = 3;
        public const int WHEEL_PRIZE_400                = 4;
        public const int WHEEL_PRIZE_BOOM_BOX_2         = 5;
        public const int WHEEL_PRIZE_750                = 6;
        public const int WHEEL_PRIZE_500                = 7;
        public const int WHEEL_PRIZE_LEAVE_ME_ALONE     = 8;
        public const int WHEEL_PRIZE_300                = 9;
        public const int MAINWHEEL_NUM_WEDGES           = 10;

        /// <summary>
        /// Free-game types and the first sound-bang-up group both use 0 and 1 for the same two
        /// features, but they are separate groups.
        /// </summary>
        public const int FREE_GAMES_TYPE_LEAVE_ME_ALONE = 0;
        public const int FREE_GAMES_TYPE_BOOM_BOX = 1;

        public const int SOUNDS_LEAVE_ME_ALONE = 0;
        public const int SOUNDS_BOOM_BOX = 1;
        public const int SOUNDS_NUM_BANGUP_TYPES = 2;

        /// <summary>
        /// Prize types are a separate numbering from wedge ids. For example,
        /// WHEEL_PRIZE_LEAVE_ME_ALONE is 8 but LMA_PRIZE_TYPE is 1, so a wedge must be mapped to
        /// its type by name.
        /// </summary>
        public const int JACKPOT_PRIZE_TYPE = 0;
        public const int LMA_PRIZE_TYPE = 1;
        public const int BOOMBOX_PRIZE_TYPE = 2;
        public const int CREDIT_PRIZE_TYPE = 3;
	    /// <summary>
	    /// Bundle slots run 0 to 6. Slot 0 is named after the game itself, and slots 1 to 6 are
	    /// movie bundles.
	    /// </summary>
	    public const int BUNDLE_INDEX_MICHAEL_JACKSON_ICON_LEAVE_ME_ALONE	= 0;
	    public const int BUNDLE_INDEX_MOVIE_LMA = 1;
	    public const int BUNDLE_INDEX_MOVIE_PRECOG = 2;
	    public const int BUNDLE_INDEX_MOVIE_BAD_WILD_2X3 = 3;
	    public const int BUNDLE_INDEX_MOVIE_BAD_WILD_3X2 = 4;
	    public const int BUNDLE_INDEX_MOVIE_BAD_WILD_3X3 = 5;
	    public const int BUNDLE_INDEX_MOVIE_BAD_WILD_4X2 = 6;
        /// <summary>
        /// WHOO_HOO_TYPE_COUNT (2) is one past the last type id.
        /// </summary>
        public const int LEAVE_ME_ALONE_WHOO_HOO_TYPE_DOG = 0;
        public const int LEAVE_ME_ALONE_WHOO_HOO_TYPE_ROCKET = 1;
        public const int LEAVE_ME_ALONE_WHOO_HOO_TYPE_COUNT = 2;
        /// <summary>
        /// This second sound group runs 0 to 3, with SOUNDS_NUM_BANGUPS (4) as its count. It is
        /// independent of the two-entry SOUNDS_NUM_BANGUP_TYPES group above.
        /// </summary>
        public const int SOUNDS_LOW = 0;
        public const int SOUNDS_MED = 1;
        public const int SOUNDS_HIGH = 2;
        public const int SOUNDS_COLOSSAL = 3;
        public const int SOUNDS_NUM_BANGUPS = 4;

	    /// <summary>
	    /// These are indices, not multipliers. Index 3 stands for 5x, so index + 1 does not give
	    /// the multiplier value. BOOM_BOX_MULTIPLIER_INDEX_COUNT (4) is one past the last index.
	    /// </summary>
	    public const int BOOM_BOX_MULTIPLIER_INDEX_1X = 0;
	    public const int BOOM_BOX_MULTIPLIER_INDEX_2X = 1;
	    public const int BOOM_BOX_MULTIPLIER_INDEX_3X = 2;
	    public const int BOOM_BOX_MULTIPLIER_INDEX_5X = 3;
	    public const int BOOM_BOX_MULTIPLIER_INDEX_COUNT = 4;
	    /// <summary>
	    /// The boom box free-spin count tops out at 25, compared with the 10 initial spins in
	    /// NUM_INITIAL_FREE_SPINS.
	    /// </summary>
	    public const int BOOM_BOX_MAX_NUM_FREE_SPINS = 25;
	    /// <summary>
	    /// The values 1 and 3 bound a span of middle reels out of the 0 to 4 reel indices given by
	    /// NUM_OF_REELS.
	    /// </summary>
	    public const int BOOM_BOX_FIRST_REEL_WITH_PLUS_ONE = 1;
	    public const int BOOM_BOX_LAST_REEL_WITH_PLUS_ONE = 3;
	    public const int BOOM_BOX_LAST_SPIN_WITH_BILLIE_JEAN = 10;

	    //Cheats
	    public const int CHEAT_WINDOW_WHEEL = 0;
	    /// <summary>
	    /// The cheat-window ids are declared out of numeric order, but they still cover 0, 1 and 2
	    /// once each, matching CHEAT_WINDOW_COUNT (3).
	    /// </summary>
	    public const int CHEAT_WINDOW_CREDIT_PICKEM = 2;
	    public const int CHEAT_WINDOW_BAD_WILDS = 1;
	    public const int CHEAT_WINDOW_COUNT = 3;

	    //  Base MJ
	    public const int LAYERS_LMA_Sym_C_ATTACH_LMA_Sym_CEFX_2 = 2;
	    public const int LAYERS_LMA_Sym_B_ATTACH_LMA_Sym_BEFX_3 = 3;
	    public const int LAYERS_LMA_Sym_A_ATTACH_EFX_6 = 6;
	    public const int LAYERS_LMA_Sym_A_ATTACH_LMA_Sym_A_BkgEFX_1 = 1;
	    public const int LAYERS_LMA_WhooHoo_Dog_ATTACH_LMA_DogSparksEFX_5 = 5;
	    public const int LAYERS_LMA_WhooHoo_Rocket_ATTACH_LMA_WhooHoo_RocketEFX_0 = 0;

	    /// <summary>
	    /// Two attach layers share the BG_Sym_Bonus_Land name (9 and 4), and two share
	    /// BG_Sym_Bonus_Pay (16 and 9).
	    /// </summary>
	    public const int LAYERS_BG_Sym_Bonus_Land_ATTACH_EFX_9 = 9;
        public const int LAYERS_BG_Sym_Bonus_Land_ATTACH_BG_Sym_Bonus_Land_EFX_4 = 4;
        public const int LAYERS_BG_Bkg_ATTACH_BG_BKG_AmbientEFX_4 = 4;
        public const int LAYERS_BG_Bkg_Ext_ATTACH_EFX_3 = 3;
        public const int LAYERS_BG_Logo_ATTACH_BG_Logo_3 = 3;
        public const int LAYERS_BG_Meter_BG_MJ_4 = 4;
        public const int LAYERS_BG_Sym_Bonus_Pay_ATTACH_EFX_16 = 16;
        public const int LAYERS_BG_Sym_Bonus_Pay_ATTACH_BG_Sym_Bonus_Pay_EFX_9 = 9;
        public const int LAYERS_BG_Sym_Wild_ATTACH_Wild_0 = 0;
        public const int LAYERS_BG_Sym_Wild_ATTACH_EFX_8 = 8;
        public const int LAYERS_BG_Sym_A_ATTACH_BG_Sym_A_MidEFX_3 = 3;
        public const int LAYERS_BG_Sym_A_ATTACH_EFX_7 = 7;
        public const int LAYERS_BG_Sym_B_ATTACH_BG_Sym_B_MidEFX_6 = 6;
        public const int LAYERS_BG_Sym_B_ATTACH_EFX_10 = 10;
        public const int LAYERS_BG_Sym_C_ATTACH_BG_Sym_C_MidEFX_3 = 3;
        public const int LAYERS_BG_Sym_C_ATTACH_EFX_7 = 7;
        public const int LAYERS_BG_Sym_D_ATTACH_BG_Sym_EFX_1 = 1;
        public const int LAYERS_BG_Sym_D_ATTACH_EFX_13 = 13;
        public const int LAYERS_BG_Sym_E_ATTACH_BG_Sym_EFX_1 = 1;
        public const int LAYERS_BG_Sym_F_ATTACH_BG_Sym_EFX_1 = 1;
        public const int LAYERS_BG_Sym_Wild_Alt_Pay_ATTACH_EFX_14 = 14;

	    //  Base BB
        public const int LAYERS_BB_Multiplier_BB_3x_0 = 0;
        public const int LAYERS_BB_Multiplier_BB_2x_1 = 1;
        public const int LAYERS_BB_Multiplier_BB_5x_2 = 2;

        public const int LAYERS_BB_Sym_PlusOne_ATTACH_EFX_0 = 0;
        public const int LAYERS_BB_Sym_Wild_ATTACH_Sym_Wild_EFX_1 = 1;

	    /// <summary>
	    /// The celebration entry layers skip 3, 4 and 6 in this list, so the five numbers shown are
	    /// not a contiguous range.
	    /// </summary>
	    public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterBehindStatue_EFX_0 = 0;
        public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterYellowTrail01_EFX_1 = 1;
        public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterYellowTrail03_EFX_2 = 2;
        public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterYellowTrail02_EFX_5 = 5;
        public const int LAYERS_Celebration_Enter_ATTACH_PcikEm_Meter_7 = 7;

        public const int LAYERS_PickEm_Wheel_Center_Wheel_Text_1 = 1;
	    public const int LAYERS_PickEm_Wheel_Center_Idle_ATTACH_Wheel_Center_IdleEFX_2 = 2;

        /// <summary>
        /// The record-picks group mixes attach layers (3 to 6) with the three record layers at 0 to
        /// 2.
        /// </summary>
        public const int LAYERS_PickEm_Record_Picks_ATTACH_PickEm_Record_Picks_EFX_5 = 5;
        public const int LAYERS_PickEm_Record_Picks_ATTACH_EFX_3 = 3;
        public const int LAYERS_PickEm_Record_Picks_ATTACH_EFX_6 = 6;
        public const int LAYERS_PickEm_Record_Picks_ATTACH_Pick_4 = 4;
        public const int LAYERS_PickEm_Record_Picks_PickEm_Record_Plat_0= 0;
        public const int LAYERS_PickEm_Record_Picks_PickEm_Record_Gold_1 = 1;
        public const int LAYERS_PickEm_Record_Picks_PickEm_Record_Bronze_2 = 2;

        public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_Intro_EFX_0 = 0;
        public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_EFX_Trail_1 = 1;
        public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_EFX_Trail_2 = 2;
        public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_EFX_Trail_3 = 3;

        public const int LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In02_EFX_2 = 2;
        public const int LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In01_EFX_7 = 7;
        public const int LAYERS_PickEm_Trans_In_ATTACH_Speaker_12 = 12;
        public const int LAYERS_PickEm_Trans_In_ATTACH_Speaker_13 = 13;
        public const int LAYERS_PickEm_Trans_In_ATTACH_Record_10 = 10;
        public const int LAYERS_PickEm_Trans_In_PickEm_Bkg_MJ_8 = 8;
        public const int LAYERS_PickEm_Trans_In_PickEm_Bkg_Shadow_14 = 14;

        /// <summary>
        /// The credit-win and free-game-win attach layers both use 0 to 3, one for each of the four
        /// Win_EFX entries in each group.
        /// </summary>
        public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_0 = 0;
        public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_1 = 1;
        public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_2 = 2;
        public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_3 = 3;

        public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_0 = 0;
        public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_1 = 1;
        public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_2 = 2;
        public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_3 = 3;

	    public const int LAYERS_PickEm_Credit_Text_ATTACH_GoldBurst_EFX_2 = 2;
        public const int LAYERS_PickEm_Credit_Text_ATTACH_GoldBurst_EFX_3 = 3;

        /// <summary>
        /// The PickEm meter attach layers are 14 and the two record layers at 0 and 1, again
        /// matching the numbers at the end of each name.
        /// </summary>
        public const int LAYERS_PickEm_Meter_ATTACH_EFX_14 = 14;
        public const int LAYERS_PickEm_Meter_ATTACH_RECORD_0 = 0;
        public const int LAYERS_PickEm_Meter_ATTACH_RECORD_1 = 1;

        public const int LAYERS_PickEm_Bonus_Text_ATTACH_GoldBurst_EFX_8 = 8;
        public const int LAYERS_PickEm_Bonus_Text_ATTACH_GoldBurst_EFX_9 = 9;
	}
}

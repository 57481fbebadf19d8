/*
 * Holds the fixed numbers that one slot game shares across its code. These cover reel-set ids,
 * symbol ids and per-reel-set symbol counts, reel and row sizes, prize, wheel and bonus ids,
 * indices into a coordinate table, and layer numbers for animated assets. Every member is a
 * compile-time constant except ten static readonly int arrays, each of which maps an index such as
 * a reel set or a reel (0 to 4) to one of those constants. Several groups number their entries out
 * of name order, so callers should use the named constant or a lookup array rather than arithmetic
 * on a neighbouring value.
 */
using UnityEngine;

using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite
{
	/// <summary>
	/// These IL2CPP options turn off the null, array-bounds and divide-by-zero checks that IL2CPP
	/// would otherwise emit for this class's own code, which is only the static initializer that
	/// fills the arrays; they do not change how other classes index those arrays.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class MichaelJacksonIconBlackOrWhiteSlotEnums
	{
		//
		// reelset defines
		//
		public const int REEL_SET_BASE = 0;
		/// <summary>
		/// Reel-set ids 0 to 5 are contiguous and double as indices into SYMBOL_COUNT_FOR_REEL_SET;
		/// the four black-or-white sets take 1 to 4 in a row.
		/// </summary>
		public const int REEL_SET_BLACK_OR_WHITE_1 = 1;
		public const int REEL_SET_BLACK_OR_WHITE_2 = 2;
		public const int REEL_SET_BLACK_OR_WHITE_3 = 3;
		public const int REEL_SET_BLACK_OR_WHITE_4 = 4;
		public const int REEL_SET_BOOM_BOX = 5;
		/// <summary>
		/// This count equals the number of reel-set ids above and the length of
		/// SYMBOL_COUNT_FOR_REEL_SET, so adding a reel set means raising this value and adding a
		/// matching array entry in the same position.
		/// </summary>
		public const int REEL_SET_COUNT = 6;	// not a reel set, just count

		//
		// reel related
		//
		public const int NUM_OF_BONUS_SOUND_HIT = 3;
		public const int NUM_OF_VISIBLE_ROWS = 3;
		/// <summary>
		/// BASE_WILD_TRIGGERING_ROW is computed from this value as 6 - 1 = 5, the last 0-based row,
		/// so changing the row total moves that row as well.
		/// </summary>
		public const int NUM_OF_TOTAL_ROWS = 6;
		public const int NUM_OF_REELS = 5;
		public const int DEFAULT_FIRST_VISIBLE_ROW = 4;

		//
		// symbol related
		//
		public const int SYMBOL_WILD = 0;
		/// <summary>
		/// Symbol ids run 0 to 14 with no gaps and wild at 0, so SYMBOL_COUNT (15) is one past the
		/// largest id and can size a per-symbol array.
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
		public const int SYMBOL_BONUS_WH = 11;
		public const int SYMBOL_BONUS_FG = 12;
		/// <summary>
		/// The two extra wild ids, 13 and 14, come after the bonus symbols rather than next to
		/// SYMBOL_WILD, so a range test such as id &lt;= SYMBOL_J takes in plain wild and A to J
		/// but not these.
		/// </summary>
		public const int SYMBOL_WILD_ALT = 13;
		public const int SYMBOL_WILD_EXT = 14;
		public const int SYMBOL_COUNT = 15;

		/// <summary>
		/// Indexed by reel-set id, each entry giving that set's symbol count. It names constants
		/// declared further down, which works only because const values are fixed at compile time;
		/// if those counts became static readonly fields, this initializer would run first in text
		/// order and read 0 for them.
		/// </summary>
		public static readonly int[] SYMBOL_COUNT_FOR_REEL_SET =
		{
			SYMBOL_COUNT,						//REEL_SET_BASE
			SYMBOL_COUNT_BLACK_OR_WHITE,		//REEL_SET_BLACK_OR_WHITE_1
			SYMBOL_COUNT_BLACK_OR_WHITE,		//REEL_SET_BLACK_OR_WHITE_2
			SYMBOL_COUNT_BLACK_OR_WHITE,		//REEL_SET_BLACK_OR_WHITE_3
			SYMBOL_COUNT_BLACK_OR_WHITE,		//REEL_SET_BLACK_OR_WHITE_4
			SYMBOL_COUNT_BOOM_BOX,				//REEL_SET_BOOM_BOX
		};

		/// <summary>
		/// This value equals SYMBOL_COUNT (both 15), but the base entry of
		/// SYMBOL_COUNT_FOR_REEL_SET uses SYMBOL_COUNT, so editing only this constant leaves that
		/// entry unchanged.
		/// </summary>
		public const int SYMBOL_COUNT_BASE = 15;//15
		/// <summary>
		/// 11 equals SYMBOL_J + 1 and 13 equals SYMBOL_BONUS_FG + 1.
		/// </summary>
		public const int SYMBOL_COUNT_BLACK_OR_WHITE = 11;//11
		public const int SYMBOL_COUNT_BOOM_BOX = 13;//13

		//
		// Wild related
		//
		public const int BASE_WILD_TRIGGERING_ROW = NUM_OF_TOTAL_ROWS - 1;
		/// <summary>
		/// The two base wild types, 0 and 1, form an index space separate from the symbol ids, even
		/// though SYMBOL_WILD is also 0.
		/// </summary>
		public const int BASE_WILD_TYPE_EQUALIZER = 0;
		public const int BASE_WILD_TYPE_BAD = 1;

		// equalizer wild related
		public const int EQUALIZER_REEL_TOP = 0;
		/// <summary>
		/// Top is 0 and bottom is 1; the equalizer coordinates and lists below come in matching top
		/// and bottom sets.
		/// </summary>
		public const int EQUALIZER_REEL_BOT = 1;

		// prize related
		public const int JACKPOT_PRIZE_TYPE = 0;
		/// <summary>
		/// Prize types 0 to 3 form their own id space, distinct from the wheel prize indices below
		/// even where both name jackpot or boom box.
		/// </summary>
		public const int BOW_PRIZE_TYPE = 1;
		public const int BOOMBOX_PRIZE_TYPE = 2;
		public const int CREDIT_PRIZE_TYPE = 3;

		// black or white wild related
		public const int BLACK_OR_WHITE_INVISIBLE_REEL_ID = 2;											// the reel hidden by default which is revealed after wild turns black or white

		/// <summary>
		/// The boom box feature has its own, larger limit in BOOM_BOX_MAX_NUM_FREE_SPINS (25).
		/// </summary>
		public const int NUM_INITIAL_FREE_SPINS = 10;

		// wheel prize indices
		public const int WHEEL_PRIZE_JACKPOT = 0;
		/// <summary>
		/// Wheel prize indices 0 to 9 are not grouped by kind: the jackpot is 0, the two boom box
		/// prizes are 2 and 5, black or white is 8, and the entries named with numbers fill the
		/// rest. There are ten of them, matching MAINWHEEL_NUM_WEDGES.
		/// </summary>
		public const int WHEEL_PRIZE_200 = 1;
		public const int WHEEL_PRIZE_BOOM_BOX_1 = 2;
		public const int WHEEL_PRIZE_1000 = 3;
		public const int WHEEL_PRIZE_400 = 4;
		public const int WHEEL_PRIZE_BOOM_BOX_2 = 5;
		public const int WHEEL_PRIZE_750 = 6;
		public const int WHEEL_PRIZE_500 = 7;
		public const int WHEEL_PRIZE_BLACK_OR_WHITE = 8;
		public const int WHEEL_PRIZE_300 = 9;

		// wheel related
		public const int MAINWHEEL_NUM_WEDGES = 10;														// the number of wedges ( prizes ) on the main wheel contained in the wheel prefab

		// free game types
		public const int FREE_GAMES_TYPE_BLACK_OR_WHITE = 0;
		/// <summary>
		/// Free-game types 0 and 1 are separate from the bonus ids (100 and up) that also name
		/// black or white and boom box.
		/// </summary>
		public const int FREE_GAMES_TYPE_BOOM_BOX = 1;

		// movie adapter related
		public const int BUNDLE_INDEX_MICHAEL_JACKSON_ICON_BLACK_OR_WHITE = 0;
		/// <summary>
		/// The bad wild movie indices 3 to 6 follow a different layout order from the bad wild
		/// coordinates 58 to 61, so one cannot be turned into the other by a fixed offset: 2x3 is
		/// bundle 3 but coordinate 61, while 3x2 is bundle 4 but coordinate 58.
		/// </summary>
		public const int BUNDLE_INDEX_MOVIE_PRECOG = 1;
		public const int BUNDLE_INDEX_MOVIE_BAD_WILD_2X3 = 3;
		public const int BUNDLE_INDEX_MOVIE_BAD_WILD_3X2 = 4;
		public const int BUNDLE_INDEX_MOVIE_BAD_WILD_3X3 = 5;
		public const int BUNDLE_INDEX_MOVIE_BAD_WILD_4X2 = 6;

		// black or white winning related
		public const int BLACK_OR_WHITE_WHOO_HOO_TYPE_DOG = 0;
		/// <summary>
		/// Dog is 0 and rocket is 1, with the count of 2 to size arrays indexed by type.
		/// </summary>
		public const int BLACK_OR_WHITE_WHOO_HOO_TYPE_ROCKET = 1;
		public const int BLACK_OR_WHITE_WHOO_HOO_TYPE_COUNT = 2;

		// boom box multiplier
		public const int BOOM_BOX_MULTIPLIER_INDEX_1X = 0;
		/// <summary>
		/// These are positions, not multipliers: index 3 is the 5x entry, and
		/// BOOM_BOX_MULTIPLIER_INDEX_COUNT (4) sizes arrays over indices 0 to 3.
		/// </summary>
		public const int BOOM_BOX_MULTIPLIER_INDEX_2X = 1;
		public const int BOOM_BOX_MULTIPLIER_INDEX_3X = 2;
		public const int BOOM_BOX_MULTIPLIER_INDEX_5X = 3;
		public const int BOOM_BOX_MULTIPLIER_INDEX_COUNT = 4;
		public const int BOOM_BOX_MAX_NUM_FREE_SPINS = 25;
		/// <summary>
		/// With reels numbered 0 to NUM_OF_REELS - 1, that is 0 to 4, the range 1 to 3 lies
		/// strictly inside and leaves out the outer reels 0 and 4.
		/// </summary>
		public const int BOOM_BOX_FIRST_REEL_WITH_PLUS_ONE = 1;
		public const int BOOM_BOX_LAST_REEL_WITH_PLUS_ONE = 3;
		public const int BOOM_BOX_LAST_SPIN_WITH_BILLIE_JEAN = 10;

		// COORDS
		public const int COORDS_Background = 0;
		/// <summary>
		/// Coordinate indices run 0 to 135 with no gaps, and COORDS_COUNT (136) is one past the
		/// last, so a table sized by it covers every entry.
		/// </summary>
		public const int COORDS_GameScreen = 1;
		public const int COORDS_CenterScreen = 2;
		public const int COORDS_Help_Rect = 3;
		public const int COORDS_BW_Sym_SampleSize = 4;
		public const int COORDS_BG_Sym_SampleSize = 5;
		public const int COORDS_BB_Sym_SampleSize = 6;
		public const int COORDS_Sym_Wild_ClipRect = 7;
		public const int COORDS_BW_Reel_A_Rect = 8;
		public const int COORDS_BW_Reel_B_Rect = 9;
		public const int COORDS_BW_Reel_C_Rect = 10;
		public const int COORDS_BW_Reel_D_Rect = 11;
		public const int COORDS_BW_Reel_E_Rect = 12;
		public const int COORDS_BW_Reel_Ext_A_Rect = 13;
		public const int COORDS_BW_Reel_Ext_B_Rect = 14;
		public const int COORDS_BW_Reel_Ext_C_Rect = 15;
		public const int COORDS_BW_Reel_Ext_D_Rect = 16;
		public const int COORDS_BW_Reel_Ext_E_Rect = 17;
		public const int COORDS_BG_Reel_A_Rect = 18;
		/// <summary>
		/// Reels B and C are swapped in value here (C is 19, B is 20), and the same holds for the
		/// cheat rects at 24 and 25. For this reason the index of one reel cannot be found by
		/// adding one to its neighbour.
		/// </summary>
		public const int COORDS_BG_Reel_C_Rect = 19;
		public const int COORDS_BG_Reel_B_Rect = 20;
		public const int COORDS_BG_Reel_D_Rect = 21;
		public const int COORDS_BG_Reel_E_Rect = 22;
		public const int COORDS_BG_Reel_Cheat_A_Rect = 23;
		public const int COORDS_BG_Reel_Cheat_C_Rect = 24;
		public const int COORDS_BG_Reel_Cheat_B_Rect = 25;
		public const int COORDS_BG_Reel_Cheat_D_Rect = 26;
		public const int COORDS_BG_Reel_Cheat_E_Rect = 27;
		public const int COORDS_BG_Reel_Ext_A_Rect = 28;
		public const int COORDS_BG_Reel_Ext_B_Rect = 29;
		public const int COORDS_BG_Reel_Ext_C_Rect = 30;
		public const int COORDS_BG_Reel_Ext_D_Rect = 31;
		public const int COORDS_BG_Reel_Ext_E_Rect = 32;
		public const int COORDS_BG_Reel_Ext_Cheat_A_Rect = 33;
		public const int COORDS_BG_Reel_Ext_Cheat_B_Rect = 34;
		public const int COORDS_BG_Reel_Ext_Cheat_C_Rect = 35;
		public const int COORDS_BG_Reel_Ext_Cheat_D_Rect = 36;
		public const int COORDS_BG_Reel_Ext_Cheat_E_Rect = 37;
		public const int COORDS_BB_Reel_A_Rect = 38;
		public const int COORDS_BB_Reel_B_Rect = 39;
		public const int COORDS_BB_Reel_C_Rect = 40;
		public const int COORDS_BB_Reel_D_Rect = 41;
		public const int COORDS_BB_Reel_E_Rect = 42;
		public const int COORDS_BB_Reel_Ext_A_Rect = 43;
		public const int COORDS_BB_Reel_Ext_B_Rect = 44;
		public const int COORDS_BB_Reel_Ext_C_Rect = 45;
		public const int COORDS_BB_Reel_Ext_D_Rect = 46;
		public const int COORDS_BB_Reel_Ext_E_Rect = 47;
		public const int COORDS_BB_Multi_Rect = 48;
		public const int COORDS_BB_TwoX_Rect = 49;
		public const int COORDS_BB_ThreeX_Rect = 50;
		public const int COORDS_BB_FiveX_Rect = 51;
		public const int COORDS_BB_Scrub_25_Rect = 52;
		public const int COORDS_BB_Scrub_1_Rect = 53;
		public const int COORDS_BB_ClipRect = 54;
		public const int COORDS_BB_ScrubBar_Rect = 55;
		public const int COORDS_Wheel_Pointer_Rect = 56;
		public const int COORDS_Wheel_Rect = 57;
		public const int COORDS_BadWild_3x2_Rect = 58;
		public const int COORDS_BadWild_3x3_Rect = 59;
		public const int COORDS_BadWild_4x2_Rect = 60;
		public const int COORDS_BadWild_2x3_Rect = 61;
		/// <summary>
		/// The bottom equalizer rects run from reel E down to reel A (62 to 66), as do the Two, One
		/// and top groups; the coord lists further down restore reel A-to-E order.
		/// </summary>
		public const int COORDS_BG_Wild_EQ_Bot_E_Rect = 62;
		public const int COORDS_BG_Wild_EQ_Bot_D_Rect = 63;
		public const int COORDS_BG_Wild_EQ_Bot_C_Rect = 64;
		public const int COORDS_BG_Wild_EQ_Bot_B_Rect = 65;
		public const int COORDS_BG_Wild_EQ_Bot_A_Rect = 66;
		public const int COORDS_BG_Wild_EQ_Bot_Two_E = 67;
		public const int COORDS_BG_Wild_EQ_Bot_Two_D = 68;
		public const int COORDS_BG_Wild_EQ_Bot_Two_C = 69;
		public const int COORDS_BG_Wild_EQ_Bot_Two_B = 70;
		public const int COORDS_BG_Wild_EQ_Bot_Two_A = 71;
		public const int COORDS_BG_Wild_EQ_Bot_One_E = 72;
		public const int COORDS_BG_Wild_EQ_Bot_One_D = 73;
		public const int COORDS_BG_Wild_EQ_Bot_One_C = 74;
		public const int COORDS_BG_Wild_EQ_Bot_One_B = 75;
		public const int COORDS_BG_Wild_EQ_Bot_One_A = 76;
		public const int COORDS_BG_Wild_EQ_Top_Two_E = 77;
		public const int COORDS_BG_Wild_EQ_Top_Two_D = 78;
		public const int COORDS_BG_Wild_EQ_Top_Two_C = 79;
		public const int COORDS_BG_Wild_EQ_Top_Two_B = 80;
		public const int COORDS_BG_Wild_EQ_Top_Two_A = 81;
		public const int COORDS_BG_Wild_EQ_Top_One_E = 82;
		public const int COORDS_BG_Wild_EQ_Top_One_D = 83;
		public const int COORDS_BG_Wild_EQ_Top_One_C = 84;
		public const int COORDS_BG_Wild_EQ_Top_One_B = 85;
		public const int COORDS_BG_Wild_EQ_Top_One_A = 86;
		public const int COORDS_BG_Wild_EQ_Top_E_Rect = 87;
		public const int COORDS_BG_Wild_EQ_Top_D_Rect = 88;
		public const int COORDS_BG_Wild_EQ_Top_C_Rect = 89;
		public const int COORDS_BG_Wild_EQ_Top_B_Rect = 90;
		public const int COORDS_BG_Wild_EQ_Top_A_Rect = 91;
		public const int COORDS_BG_Wild_Trans_Out_Coord = 92;
		/// <summary>
		/// Min and max come in adjacent pairs per reel, with max one above min, but the reels are
		/// ordered E, C, D, B, A in the bottom set and E, D, C, B, A in the top set.
		/// </summary>
		public const int COORDS_BG_Wild_EQ_Bot_Min_E = 93;
		public const int COORDS_BG_Wild_EQ_Bot_Max_E = 94;
		public const int COORDS_BG_Wild_EQ_Bot_Min_C = 95;
		public const int COORDS_BG_Wild_EQ_Bot_Max_C = 96;
		public const int COORDS_BG_Wild_EQ_Bot_Min_D = 97;
		public const int COORDS_BG_Wild_EQ_Bot_Max_D = 98;
		public const int COORDS_BG_Wild_EQ_Bot_Min_B = 99;
		public const int COORDS_BG_Wild_EQ_Bot_Max_B = 100;
		public const int COORDS_BG_Wild_EQ_Bot_Min_A = 101;
		public const int COORDS_BG_Wild_EQ_Bot_Max_A = 102;
		public const int COORDS_BG_Wild_EQ_Top_Min_E = 103;
		public const int COORDS_BG_Wild_EQ_Top_Max_E = 104;
		public const int COORDS_BG_Wild_EQ_Top_Min_D = 105;
		public const int COORDS_BG_Wild_EQ_Top_Max_D = 106;
		public const int COORDS_BG_Wild_EQ_Top_Min_C = 107;
		public const int COORDS_BG_Wild_EQ_Top_Max_C = 108;
		public const int COORDS_BG_Wild_EQ_Top_Min_B = 109;
		public const int COORDS_BG_Wild_EQ_Top_Max_B = 110;
		public const int COORDS_BG_Wild_EQ_Top_Min_A = 111;
		public const int COORDS_BG_Wild_EQ_Top_Max_A = 112;
		public const int COORDS_BG_Precog_Movie_Coord = 113;
		/// <summary>
		/// Positions (114 to 116) and buttons (117 to 119) share the left, middle, right order, so
		/// the position and button for the same slot differ by 3.
		/// </summary>
		public const int COORDS_PickEm_Left_Coord = 114;
		public const int COORDS_PickEm_Mid_Coord = 115;
		public const int COORDS_PickEm_Right_Coord = 116;
		public const int COORDS_PickEm_Left_Button = 117;
		public const int COORDS_PickEm_Mid_Button = 118;
		public const int COORDS_PickEm_Right_Button = 119;
		public const int COORDS_PickEm_Wheel_Trans_FG_Coord = 120;
		public const int COORDS_PickEm_Meter_Credit_Coord = 121;
		public const int COORDS_PickEm_Meter_PickEm_Coord = 122;
		public const int COORDS_Celebration_Meter_Coord = 123;
		public const int COORDS_PickEm_Font_Celebration_Rect = 124;
		public const int COORDS_BG_dot_font_Rect = 125;
		public const int COORDS_BB_Font_Max_Rect = 126;
		public const int COORDS_BB_Font_Current_Rect = 127;
		public const int COORDS_PickEm_Font_Credit_Rect = 128;
		public const int COORDS_PickEm_Font_PickEm_Rect = 129;
		public const int COORDS_BW_Wild_Retrigger_ClipRect = 130;
		public const int COORDS_BW_Reel_ClipRect = 131;
		public const int COORDS_BW_Reel_Exit_ClipRect = 132;
		public const int COORDS_BB_Reel_ClipRect = 133;
		public const int COORDS_BG_Reel_Ext_ClipRect = 134;
		public const int COORDS_BG_Reel_ClipRect = 135;
		/// <summary>
		/// This must stay one above the highest index; adding a coordinate at the end means giving
		/// it 136 and raising this to 137.
		/// </summary>
		public const int COORDS_COUNT = 136;

		// equalizer wild coord lists, ordered by reel A to E
		public static readonly int[] COORD_LIST_BG_WILD_EQ_TOP_MAX = {
			COORDS_BG_Wild_EQ_Top_Max_A,
			COORDS_BG_Wild_EQ_Top_Max_B,
			COORDS_BG_Wild_EQ_Top_Max_C,
			COORDS_BG_Wild_EQ_Top_Max_D,
			COORDS_BG_Wild_EQ_Top_Max_E
		};
		/// <summary>
		/// Like the top list above, this one is in reel order A to E and can be indexed by reel
		/// number 0 to 4. Index 0 gives 102 (bottom max A) and index 4 gives 94 (bottom max E), the
		/// reverse of the constants' numeric order.
		/// </summary>
		public static readonly int[] COORD_LIST_BG_WILD_EQ_BOT_MAX = {
			COORDS_BG_Wild_EQ_Bot_Max_A,
			COORDS_BG_Wild_EQ_Bot_Max_B,
			COORDS_BG_Wild_EQ_Bot_Max_C,
			COORDS_BG_Wild_EQ_Bot_Max_D,
			COORDS_BG_Wild_EQ_Bot_Max_E
		};
		/// <summary>
		/// The reveal lists pair by side and level, a Two and a One list for top and for bottom,
		/// and each gives reel A at index 0; for example, index 2 here gives 79, top Two C.
		/// </summary>
		public static readonly int[] COORD_LIST_BG_WILD_EQ_TOP_REVEAL_TWO = {
			COORDS_BG_Wild_EQ_Top_Two_A,
			COORDS_BG_Wild_EQ_Top_Two_B,
			COORDS_BG_Wild_EQ_Top_Two_C,
			COORDS_BG_Wild_EQ_Top_Two_D,
			COORDS_BG_Wild_EQ_Top_Two_E
		};
		public static readonly int[] COORD_LIST_BG_WILD_EQ_TOP_REVEAL_ONE = {
			COORDS_BG_Wild_EQ_Top_One_A,
			COORDS_BG_Wild_EQ_Top_One_B,
			COORDS_BG_Wild_EQ_Top_One_C,
			COORDS_BG_Wild_EQ_Top_One_D,
			COORDS_BG_Wild_EQ_Top_One_E
		};
		/// <summary>
		/// Here index 0 gives 71 (bottom Two A) and index 4 gives 67 (bottom Two E).
		/// </summary>
		public static readonly int[] COORD_LIST_BG_WILD_EQ_BOT_REVEAL_TWO = {
			COORDS_BG_Wild_EQ_Bot_Two_A,
			COORDS_BG_Wild_EQ_Bot_Two_B,
			COORDS_BG_Wild_EQ_Bot_Two_C,
			COORDS_BG_Wild_EQ_Bot_Two_D,
			COORDS_BG_Wild_EQ_Bot_Two_E
		};
		public static readonly int[] COORD_LIST_BG_WILD_EQ_BOT_REVEAL_ONE = {
			COORDS_BG_Wild_EQ_Bot_One_A,
			COORDS_BG_Wild_EQ_Bot_One_B,
			COORDS_BG_Wild_EQ_Bot_One_C,
			COORDS_BG_Wild_EQ_Bot_One_D,
			COORDS_BG_Wild_EQ_Bot_One_E
		};

		// bonus game type
		public const int BONUS_EQUALIZER = 100;
		/// <summary>
		/// Bonus ids run 100 to 110 with no gaps, clear of the small 0-based id spaces above, so a
		/// bonus id never equals a reel-set, symbol or prize id.
		/// </summary>
		public const int BONUS_FREE_SPINS_BLACK_OR_WHITE = 101;
		public const int BONUS_FREE_SPINS_BOOM_BOX = 102;
		public const int BONUS_WHEEL = 103;
		public const int BONUS_FREE_SPINS_TRANS_IN = 104;
		public const int BONUS_CREDITS_TRANS_IN = 105;
		public const int BONUS_FREE_SPINS_TRANS_OUT = 106;
		public const int BONUS_FREE_SPINS_BOW_WILD_PLACEMENT = 107;
		public const int BONUS_FREE_SPINS_BB_PLUS_ONE_FREE_GAME = 108;
		public const int BONUS_BAD_WILDS = 109;
		public const int BONUS_FREE_SPINS_BB_SWITCH_MULTIPLIER = 110;

		// rollup
		public const int ROLLUP_BASE = 0;
		/// <summary>
		/// Rollup kinds run 0 to 4, with base at 0 and one per feature after it.
		/// </summary>
		public const int ROLLUP_EQUALIZER_WILDS = 1;
		public const int ROLLUP_BAD_WILDS = 2;
		public const int ROLLUP_BLACK_OR_WHITE = 3;
		public const int ROLLUP_BOOM_BOX = 4;

		// sounds
		public const int SOUNDS_BLACK_OR_WHITE = 0;
		/// <summary>
		/// There are two independent index spaces, bangup type (0 or 1, SOUNDS_NUM_BANGUP_TYPES =
		/// 2) and level (0 to 3, SOUNDS_NUM_BANGUPS = 4). A table over both has 2 × 4 = 8 cells;
		/// for example, boom box at colossal is type 1, level 3.
		/// </summary>
		public const int SOUNDS_BOOM_BOX = 1;
		public const int SOUNDS_NUM_BANGUP_TYPES = 2;

		public const int SOUNDS_LOW = 0;
		public const int SOUNDS_MED = 1;
		public const int SOUNDS_HIGH = 2;
		public const int SOUNDS_COLOSSAL = 3;
		public const int SOUNDS_NUM_BANGUPS = 4;


		//
		// layers
		//
	
		// button layers
		// BB
		public const int LAYERS_BB_Multiplier_BB_3x_0 = 0;
		/// <summary>
		/// Layer numbers are local to their group, and the same number recurs across groups. The
		/// multiplier art is ordered 3x at 0, 2x at 1, 5x at 2, unlike BOOM_BOX_MULTIPLIER_INDEX,
		/// so one cannot stand in for the other.
		/// </summary>
		public const int LAYERS_BB_Multiplier_BB_2x_1 = 1;
		public const int LAYERS_BB_Multiplier_BB_5x_2 = 2;

		//
		// BB_Sym_PlusOne
		//
		public const int LAYERS_BB_Sym_PlusOne_ATTACH_EFX_0 = 0;

		//
		// BB_Sym_Wild
		//
		public const int LAYERS_BB_Sym_Wild_ATTACH_Sym_Wild_EFX_1 = 1;

		//
		// BG_Bkg
		//
		public const int LAYERS_BG_Bkg_ATTACH_BG_BKG_AmbientEFX_4 = 4;
		public const int LAYERS_BG_Bkg_Ext_ATTACH_EFX_3 = 3;

		//
		// BG_Logo
		//
		public const int LAYERS_BG_Logo_ATTACH_BG_Logo_3 = 3;

		//
		// BG_Meter
		//
		public const int LAYERS_BG_Meter_BG_MJ_4 = 4;

		//
		// BG_Sym
		//
		public const int LAYERS_BG_Sym_A_ATTACH_BG_Sym_A_MidEFX_3 = 3;
		/// <summary>
		/// A and C share layers 3 and 7, B uses 6 and 10, and D, E and F share 1, so a layer number
		/// alone does not identify which symbol it belongs to.
		/// </summary>
		public const int LAYERS_BG_Sym_A_ATTACH_EFX_7 = 7;
		public const int LAYERS_BG_Sym_B_ATTACH_BG_Sym_B_MidEFX_6 = 6;
		public const int LAYERS_BG_Sym_B_ATTACH_EFX_10 = 10;
		public const int LAYERS_BG_Sym_C_ATTACH_BG_Sym_C_MidEFX_3 = 3;
		public const int LAYERS_BG_Sym_C_ATTACH_EFX_7 = 7;
		public const int LAYERS_BG_Sym_D_ATTACH_BG_Sym_EFX_1 = 1;
		public const int LAYERS_BG_Sym_D_ATTACH_EFX_13 = 13;
		public const int LAYERS_BG_Sym_E_ATTACH_BG_Sym_EFX_1 = 1;
		public const int LAYERS_BG_Sym_F_ATTACH_BG_Sym_EFX_1 = 1;
		public const int LAYERS_BG_Sym_Bonus_Pay_ATTACH_EFX_16 = 16;
		public const int LAYERS_BG_Sym_Bonus_Pay_ATTACH_BG_Sym_Bonus_Pay_EFX_9 = 9;
		public const int LAYERS_BG_Sym_Wild_ATTACH_Wild_0 = 0;
		public const int LAYERS_BG_Sym_Wild_ATTACH_EFX_8 = 8;
		public const int LAYERS_BG_Sym_Wild_Alt_Pay_ATTACH_EFX_14 = 14;

		//
		// BW_Bkg
		//
		public const int LAYERS_BW_Bkg_ATTACH_Bkg_EFX_3 = 3;

		//
		// BW_Sym
		//
		public const int LAYERS_BW_Sym_A_ATTACH_BG_Sym_A_MidEFX_4 = 4;
		/// <summary>
		/// These differ from the BG symbol layers for the same letter (A uses 4 and 8 here against
		/// 3 and 7 there), so the two sets are not interchangeable.
		/// </summary>
		public const int LAYERS_BW_Sym_A_ATTACH_BG_SymFrontEFX_8 = 8;
		public const int LAYERS_BW_Sym_B_ATTACH_BG_Sym_B_MidEFX_6 = 6;
		public const int LAYERS_BW_Sym_B_ATTACH_BG_SymFrontEFX_10 = 10;
		public const int LAYERS_BW_Sym_C_ATTACH_BG_Sym_C_MidEFX_2 = 2;
		public const int LAYERS_BW_Sym_C_ATTACH_BG_SymFrontEFX_6 = 6;
		public const int LAYERS_BW_Sym_D_ATTACH_EFX_5 = 5;
		public const int LAYERS_BW_Sym_E_ATTACH_EFX_5 = 5;
		public const int LAYERS_BW_Sym_F_ATTACH_EFX_5 = 5;

		//
		// BW_Wild_Enter 
		//
		public const int LAYERS_BW_Wild_Enter_ATTACH_ReelFrame_EFX_31 = 31;
		/// <summary>
		/// The enter layers skip 35, 39, 43 and 47, giving five runs of three (32-34, 36-38, 40-42,
		/// 44-46, 48-50); 31 stays out of the list below.
		/// </summary>
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_32 = 32;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_33 = 33;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_34 = 34;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_36 = 36;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_37 = 37;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_38 = 38;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_40 = 40;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_41 = 41;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_42 = 42;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_44 = 44;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_45 = 45;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_46 = 46;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_48 = 48;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_49 = 49;
		public const int LAYERS_BW_Wild_Enter_ATTACH_Wild_50 = 50;
		/// <summary>
		/// Holds those 15 numbers in ascending order. That is the same count as 5 reels times 3
		/// visible rows and as LAYERS_BW_Wild_Retrigger_COUNT.
		/// </summary>
		public static readonly int[] LAYER_LIST_BW_WILD_ENTER = {
			LAYERS_BW_Wild_Enter_ATTACH_Wild_32,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_33,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_34,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_36,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_37,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_38,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_40,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_41,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_42,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_44,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_45,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_46,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_48,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_49,
			LAYERS_BW_Wild_Enter_ATTACH_Wild_50
		};

		//
		// BW_Wild_Exit
		//
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_31 = 31;
		/// <summary>
		/// Exit layers alternate runs of three: effects at 31-33, 38-40, 45-47, 52-54 and 59-61,
		/// and wilds at 34-36, 41-43, 48-50, 55-57 and 62-64, with 37, 44, 51 and 58 not named.
		/// </summary>
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_32 = 32;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_33 = 33;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_34 = 34;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_35 = 35;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_36 = 36;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_38 = 38;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_39 = 39;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_40 = 40;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_41 = 41;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_42 = 42;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_43 = 43;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_45 = 45;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_46 = 46;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_47 = 47;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_48 = 48;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_49 = 49;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_50 = 50;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_52 = 52;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_53 = 53;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_54 = 54;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_55 = 55;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_56 = 56;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_57 = 57;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_59 = 59;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_60 = 60;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_61 = 61;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_62 = 62;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_63 = 63;
		public const int LAYERS_BW_Wild_Exit_ATTACH_Wild_64 = 64;
		/// <summary>
		/// Takes the fifteen wild layers in ascending order except that 49 comes before 48, so a
		/// loop over it visits them in that order.
		/// </summary>
		public static readonly int[] LAYER_LIST_BW_WILD_EXIT_AECOMPS = {
			LAYERS_BW_Wild_Exit_ATTACH_Wild_34,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_35,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_36,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_41,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_42,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_43,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_49,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_48,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_50,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_55,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_56,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_57,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_62,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_63,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_64
		};
		/// <summary>
		/// Takes the fifteen effect layers in ascending order; entry i here sits in the run just
		/// before entry i of the wild list, for example 31 here against 34 there at index 0.
		/// </summary>
		public static readonly int[] LAYER_LIST_BW_WILD_EXIT_PARTICLES = {
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_31,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_32,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_33,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_38,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_39,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_40,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_45,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_46,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_47,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_52,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_53,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_54,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_59,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_60,
			LAYERS_BW_Wild_Exit_ATTACH_Wild_Exit_EFX_61
		};

		//
		// BW_Wild_Retrigger 
		//
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_0 = 0;
		/// <summary>
		/// The retrigger layers are exactly 0 to 14, each constant's value equal to its suffix, and
		/// the count of 15 bounds a loop over all of them.
		/// </summary>
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_1 = 1;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_2 = 2;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_3 = 3;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_4 = 4;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_5 = 5;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_6 = 6;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_7 = 7;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_8 = 8;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_9 = 9;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_10 = 10;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_11 = 11;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_12 = 12;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_13 = 13;
		public const int LAYERS_BW_Wild_Retrigger_BG_Sym_Wild_14 = 14;
		public const int LAYERS_BW_Wild_Retrigger_COUNT = 15;

		//
		// Celebration_Enter
		//
		public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterBehindStatue_EFX_0 = 0;
		/// <summary>
		/// The trail numbered 03 in its name is layer 2 and the one numbered 02 is layer 5, so name
		/// order does not follow layer order.
		/// </summary>
		public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterYellowTrail01_EFX_1 = 1;
		public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterYellowTrail03_EFX_2 = 2;
		public const int LAYERS_Celebration_Enter_ATTACH_Celebration_EnterYellowTrail02_EFX_5 = 5;
		public const int LAYERS_Celebration_Enter_ATTACH_PcikEm_Meter_7 = 7;

		//
		// BG_Sym_Bonus_Land 
		//
		public const int LAYERS_BG_Sym_Bonus_Land_ATTACH_EFX_9 = 9;
		public const int LAYERS_BG_Sym_Bonus_Land_ATTACH_BG_Sym_Bonus_Land_EFX_4 = 4;

		//
		// PickEm_Wheel_Center
		//
		public const int LAYERS_PickEm_Wheel_Center_Wheel_Text_1 = 1;

		//
		// PickEm_Wheel_Center_Idle
		//
		public const int LAYERS_PickEm_Wheel_Center_Idle_ATTACH_Wheel_Center_IdleEFX_2 = 2;

		//
		// PickEm_Wheel_Intro_EFX
		//
		public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_Intro_EFX_0 = 0;
		public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_EFX_Trail_1 = 1;
		public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_EFX_Trail_2 = 2;
		public const int LAYERS_PickEm_Wheel_Intro_EFX_ATTACH_EFX_Trail_3 = 3;

		//
		// PickEm_Trans_In
		//
		public const int LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In02_EFX_2 = 2;
		/// <summary>
		/// These are listed out of numeric order (2, 7, 12, 13, 10, 8, 14); the two speaker layers
		/// are adjacent at 12 and 13.
		/// </summary>
		public const int LAYERS_PickEm_Trans_In_ATTACH_PickEm_Trans_In01_EFX_7 = 7;
		public const int LAYERS_PickEm_Trans_In_ATTACH_Speaker_12 = 12;
		public const int LAYERS_PickEm_Trans_In_ATTACH_Speaker_13 = 13;
		public const int LAYERS_PickEm_Trans_In_ATTACH_Record_10 = 10;
		public const int LAYERS_PickEm_Trans_In_PickEm_Bkg_MJ_8 = 8;
		public const int LAYERS_PickEm_Trans_In_PickEm_Bkg_Shadow_14 = 14;

		//
		// PickEm_Wheel_Win_Credit
		//
		public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_0 = 0;
		/// <summary>
		/// The credit and FG win groups both use layers 0 to 3 for their four effects.
		/// </summary>
		public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_1 = 1;
		public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_2 = 2;
		public const int LAYERS_PickEm_Wheel_Win_Credit_ATTACH_Win_EFX_3 = 3;

		//
		// PickEm_Wheel_Win_FG
		//
		public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_0 = 0;
		public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_1 = 1;
		public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_2 = 2;
		public const int LAYERS_PickEm_Wheel_Win_FG_ATTACH_Win_EFX_3 = 3;

		//
		// PickEm_Record_Picks
		//
		public const int LAYERS_PickEm_Record_Picks_ATTACH_PickEm_Record_Picks_EFX_5 = 5;
		public const int LAYERS_PickEm_Record_Picks_ATTACH_EFX_3 = 3;
		public const int LAYERS_PickEm_Record_Picks_ATTACH_EFX_6 = 6;
		public const int LAYERS_PickEm_Record_Picks_ATTACH_Pick_4 = 4;
		/// <summary>
		/// The record tiers take layers 0, 1 and 2 in Plat, Gold, Bronze order, below the effect
		/// and pick layers at 3 to 6.
		/// </summary>
		public const int LAYERS_PickEm_Record_Picks_PickEm_Record_Plat_0 = 0;
		public const int LAYERS_PickEm_Record_Picks_PickEm_Record_Gold_1 = 1;
		public const int LAYERS_PickEm_Record_Picks_PickEm_Record_Bronze_2 = 2;

		//
		// PickEm_Credit_Text
		//
		public const int LAYERS_PickEm_Credit_Text_ATTACH_GoldBurst_EFX_2 = 2;
		public const int LAYERS_PickEm_Credit_Text_ATTACH_GoldBurst_EFX_3 = 3;

		//
		// PickEm_Meter
		//
		public const int LAYERS_PickEm_Meter_ATTACH_EFX_14 = 14;

		//
		// PickEm_BonusText
		//
		public const int LAYERS_PickEm_Bonus_Text_ATTACH_GoldBurst_EFX_8 = 8;
		public const int LAYERS_PickEm_Bonus_Text_ATTACH_GoldBurst_EFX_9 = 9;

		//
		// BG_PickEm_Meter
		//
		public const int LAYERS_PickEm_Meter_ATTACH_RECORD_0 = 0;
		/// <summary>
		/// Both the EFX_14 constant above and these RECORD constants carry the prefix
		/// LAYERS_PickEm_Meter_ATTACH but sit under different headings, so the heading rather than
		/// the prefix tells the groups apart.
		/// </summary>
		public const int LAYERS_PickEm_Meter_ATTACH_RECORD_1 = 1;

		/// <summary>
		/// These are declared out of value order (wheel 0, credit pick-em 2, bad wilds 1), and
		/// CHEAT_WINDOW_COUNT (3) is one past the highest id.
		/// </summary>
		public const int CHEAT_WINDOW_WHEEL = 0;
		public const int CHEAT_WINDOW_CREDIT_PICKEM = 2;
		public const int CHEAT_WINDOW_BAD_WILDS = 1;
		public const int CHEAT_WINDOW_COUNT = 3;		// not a window, just count

	}
}

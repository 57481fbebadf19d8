/*
 * Defines the fixed numbering this slot's code shares: index constants for reels, rows, sub-reels,
 * gigs, reel sets, symbols, bonuses, layers and coordinate slots, plus timing values and three
 * static tables. The index families line up by fixed offsets, so one can be worked out from
 * another. For example, a gig's reel set is its GIG_ index plus one, and its main-set symbol is
 * its GIG_ index plus ten. The static tables use the same counts: the two symbol-count arrays hold
 * one entry per gig, and the reel-stop table holds one entry per reel set. Changing any value
 * means checking every offset and count built on it.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
	using System;
	using RENNOTIA.Foundation.Slot;
	using UnityEngine;
	using Object = UnityEngine.Object;
	using Unity.IL2CPP.CompilerServices;

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class LightningJackpotsSlotEnums
	{
		/// <summary>
		/// With NUMBER_ROWS 4, NUMBER_VISIBLE_ROWS 3 and the visible range starting at row 1, the
		/// visible row indexes are 1, 2 and 3, which leaves row 0 outside the visible range.
		/// </summary>
		public const int FIRST_VISIBLE_ROW = 1;
		public const int VISIBLE_ROWS_PER_STACKED_REEL = 1;
		public const int GIG_SYMBOL_COUNT_PER_ROW = 5;
		/// <summary>
		/// REEL_ONE to REEL_FIVE below are the zero-based indexes 0 to 4 within this count of five.
		/// </summary>
		public const int NUMBER_REELS = 5;
		public const int NUMBER_ROWS = 4;
		public const int NUMBER_VISIBLE_ROWS = 3;
		public const int NUMBER_HELP_PAGES = 8;
		/// <summary>
		/// SUB_REEL_ZERO to SUB_REEL_TWO below are the zero-based indexes 0 to 2 within this count
		/// of three.
		/// </summary>
		public const int NUMBER_SUBREELS_PER_REEL = 3;
		public const int NUMBER_BANGUP_AND_STINGER_SAMPLES = 5;
		public const int NUMBER_REELSPIN_SAMPLES = 6;
		public const int NUMBER_WINBELL_SAMPLES = 5;
		/// <summary>
		/// The anticipation threshold is one gig symbol below
		/// NUMBER_GIG_SYMBOLS_NEEDED_TO_START_GIG_BONUS, 2 against 3. Keep it below that trigger if
		/// either value changes.
		/// </summary>
		public const int NUMBER_GIG_SYMBOLS_NEEDED_TO_START_ANTICIPATING_REELS = 2;
		public const int NUMBER_GIG_SYMBOLS_NEEDED_TO_START_GIG_BONUS = 3;
		public const int NUMBER_GIG_ACCUMULATORS = 5;
		public const int NUMBER_OF_PAYLINES = 40;
		public const int NUMBER_OF_SPECIAL_BLANKS = 3;
		public const int REEL_ONE = 0;
		public const int REEL_TWO = 1;
		public const int REEL_THREE = 2;
		public const int REEL_FOUR = 3;
		public const int REEL_FIVE = 4;
		public const int SUB_REEL_ZERO = 0;
		public const int SUB_REEL_ONE = 1;
		public const int SUB_REEL_TWO = 2;
		public const float REEL_SPIN_SPEED = 0.00215f;
		public const float GIG_LARGE_TALLY_DISPLAY_DURATION = 1000f;
		public const float WAIT_TIME_BEFORE_SPIN = 1000f;
		public const float LIGHTNING_CONNECTION_WAIT_TIME = 1000f;
		public const float STANDARD_GFX_FADE = 250f;
		public const float STANDARD_SFX_FADE = 250f;
		public const float SHORT_SFX_FADE = 100f;
		/// <summary>
		/// The first reel, standard reels and anticipated reels each have their own duration, so
		/// they can be tuned apart. With these values an anticipated reel runs 2000 against 70 for
		/// a standard one.
		/// </summary>
		public const float FIRST_REEL_SPIN_DURATION = 250f;
		public const float STANDARD_REEL_SPIN_DURATION = 70f;
		public const float ANTICIPATED_REEL_SPIN_DURATION = 2000f;
		public const float FADE_OUT_INTRO_MUSIC = 500f;
		/// <summary>
		/// These generator indexes are not contiguous: value 2 is not assigned. A loop from 0 to a
		/// count would therefore hit an index with no named generator and miss
		/// PLASMA_GENERATOR_BOT_RIGHT.
		/// </summary>
		public const int PLASMA_GENERATOR_TOP_LEFT = 0;
		public const int PLASMA_GENERATOR_BOT_LEFT = 1;
		public const int PLASMA_GENERATOR_CENTER = 3;
		public const int PLASMA_GENERATOR_TOP_RIGHT = 4;
		public const int PLASMA_GENERATOR_BOT_RIGHT = 5;
		/// <summary>
		/// The value equals NUMBER_REELS times NUMBER_VISIBLE_ROWS, 5 × 3 = 15.
		/// </summary>
		public const int COLLECTIBLES_NUMBER_OF_SYMBOL_SPOTS = 15;
		public const int FINAL_SYMBOL_INDEX_FOR_DIAMOND_GIGS = 4;
		/// <summary>
		/// The glow colours group gigs in fives, so a gig's colour index equals its GIG_ index
		/// divided by 5 with integer division. For example, GIG_H is 7 and 7 / 5 = 1, which gives
		/// COLOR_ReelFrameGlow_GigF_GigJ.
		/// </summary>
		public const int COLOR_ReelFrameGlow_GigA_GigE = 0;
		public const int COLOR_ReelFrameGlow_GigF_GigJ = 1;
		public const int COLOR_ReelFrameGlow_GigK_GigO = 2;
		/// <summary>
		/// Gig indexes run contiguously from 0 to 14. GIG_COUNT is one past the last index, so
		/// loops run from 0 to GIG_COUNT - 1. The two per-gig symbol-count arrays below list their
		/// 15 entries in this same order.
		/// </summary>
		public const int GIG_A = 0;
		public const int GIG_B = 1;
		public const int GIG_C = 2;
		public const int GIG_D = 3;
		public const int GIG_E = 4;
		public const int GIG_F = 5;
		public const int GIG_G = 6;
		public const int GIG_H = 7;
		public const int GIG_I = 8;
		public const int GIG_J = 9;
		public const int GIG_K = 10;
		public const int GIG_L = 11;
		public const int GIG_M = 12;
		public const int GIG_N = 13;
		public const int GIG_O = 14;
		public const int GIG_COUNT = 15;
		/// <summary>
		/// These index the three reels of a gig. GIG_REEL_COUNT matches the three stops held by
		/// each gig entry of INTS_GIG_INITIAL_REEL_STOPS.
		/// </summary>
		public const int GIG_REEL_0 = 0;
		public const int GIG_REEL_1 = 1;
		public const int GIG_REEL_2 = 2;
		public const int GIG_REEL_COUNT = 3;
		public const int GIG_VISIBLE_ROW_COUNT = 5;
		/// <summary>
		/// The main set takes 0, so each gig's reel set is its GIG_ index plus one. For example,
		/// GIG_F is 5 and REEL_SET_GIG_F is 6. REEL_SET_COUNT is GIG_COUNT + 1, which is 16.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_GIG_A = 1;
		public const int REEL_SET_GIG_B = 2;
		public const int REEL_SET_GIG_C = 3;
		public const int REEL_SET_GIG_D = 4;
		public const int REEL_SET_GIG_E = 5;
		public const int REEL_SET_GIG_F = 6;
		public const int REEL_SET_GIG_G = 7;
		public const int REEL_SET_GIG_H = 8;
		public const int REEL_SET_GIG_I = 9;
		public const int REEL_SET_GIG_J = 10;
		public const int REEL_SET_GIG_K = 11;
		public const int REEL_SET_GIG_L = 12;
		public const int REEL_SET_GIG_M = 13;
		public const int REEL_SET_GIG_N = 14;
		public const int REEL_SET_GIG_O = 15;
		public const int REEL_SET_COUNT = 16;
		/// <summary>
		/// Main-set symbols are the wild at 0, nine regular symbols at 1 to 9, and the gig symbols
		/// at 10 to 24. Each gig symbol is its GIG_ index plus ten; for example, GIG_M is 12 and
		/// SYMBOL_BASE_GIG_M is 22. SYMBOL_COUNT_MAIN is one past the last index.
		/// </summary>
		public const int SYMBOL_BASE_WILD = 0;
		public const int SYMBOL_BASE_SYM_A_BLIMP = 1;
		public const int SYMBOL_BASE_SYM_B_TOWER = 2;
		public const int SYMBOL_BASE_SYM_C_KITE = 3;
		public const int SYMBOL_BASE_SYM_D_JAR = 4;
		public const int SYMBOL_BASE_SYM_E_FLY = 5;
		public const int SYMBOL_BASE_SYM_F_BULB = 6;
		public const int SYMBOL_BASE_SYM_G_SWITCH = 7;
		public const int SYMBOL_BASE_SYM_H_KEY = 8;
		public const int SYMBOL_BASE_SYM_I_BELL = 9;
		public const int SYMBOL_BASE_GIG_A = 10;
		public const int SYMBOL_BASE_GIG_B = 11;
		public const int SYMBOL_BASE_GIG_C = 12;
		public const int SYMBOL_BASE_GIG_D = 13;
		public const int SYMBOL_BASE_GIG_E = 14;
		public const int SYMBOL_BASE_GIG_F = 15;
		public const int SYMBOL_BASE_GIG_G = 16;
		public const int SYMBOL_BASE_GIG_H = 17;
		public const int SYMBOL_BASE_GIG_I = 18;
		public const int SYMBOL_BASE_GIG_J = 19;
		public const int SYMBOL_BASE_GIG_K = 20;
		public const int SYMBOL_BASE_GIG_L = 21;
		public const int SYMBOL_BASE_GIG_M = 22;
		public const int SYMBOL_BASE_GIG_N = 23;
		public const int SYMBOL_BASE_GIG_O = 24;
		public const int SYMBOL_COUNT_MAIN = 25;
		/// <summary>
		/// Each gig's symbol indexes restart at 0, so they index within that gig's own symbol set
		/// and never into the main set. Each of these per-gig lists declares exactly one more index
		/// than its entry in INTS_GIG_SYMBOL_COUNTS_MATH_EDITION. For example, GIGA names six
		/// symbols while entry 0 there is 5.
		/// </summary>
		public const int SYMBOL_GIGA_SYM_A = 0;
		public const int SYMBOL_GIGA_SYM_B = 1;
		public const int SYMBOL_GIGA_SYM_C = 2;
		public const int SYMBOL_GIGA_SYM_D = 3;
		public const int SYMBOL_GIGA_SYM_E = 4;
		public const int SYMBOL_GIGA_SYM_F = 5;
		/// <summary>
		/// GIGB names nine symbols, A to I, against 8 at index 1 of the math-edition counts and 5
		/// at index 1 of INTS_GIG_SYMBOL_COUNTS. GIGG and GIGL follow the same pattern at indexes 6
		/// and 11.
		/// </summary>
		public const int SYMBOL_GIGB_SYM_A = 0;
		public const int SYMBOL_GIGB_SYM_B = 1;
		public const int SYMBOL_GIGB_SYM_C = 2;
		public const int SYMBOL_GIGB_SYM_D = 3;
		public const int SYMBOL_GIGB_SYM_E = 4;
		public const int SYMBOL_GIGB_SYM_F = 5;
		public const int SYMBOL_GIGB_SYM_G = 6;
		public const int SYMBOL_GIGB_SYM_H = 7;
		public const int SYMBOL_GIGB_SYM_I = 8;
		public const int SYMBOL_GIGC_SYM_A = 0;
		public const int SYMBOL_GIGC_SYM_B = 1;
		public const int SYMBOL_GIGC_SYM_C = 2;
		public const int SYMBOL_GIGC_SYM_D = 3;
		public const int SYMBOL_GIGC_SYM_E = 4;
		public const int SYMBOL_GIGC_SYM_F = 5;
		public const int SYMBOL_GIGC_SYM_G = 6;
		public const int SYMBOL_GIGD_SYM_A = 0;
		public const int SYMBOL_GIGD_SYM_B = 1;
		public const int SYMBOL_GIGD_SYM_C = 2;
		public const int SYMBOL_GIGD_SYM_D = 3;
		public const int SYMBOL_GIGD_SYM_E = 4;
		public const int SYMBOL_GIGD_SYM_F = 5;
		public const int SYMBOL_GIGD_SYM_G = 6;
		public const int SYMBOL_GIGE_SYM_A = 0;
		public const int SYMBOL_GIGE_SYM_B = 1;
		public const int SYMBOL_GIGE_SYM_C = 2;
		public const int SYMBOL_GIGE_SYM_D = 3;
		public const int SYMBOL_GIGE_SYM_E = 4;
		public const int SYMBOL_GIGE_SYM_F = 5;
		public const int SYMBOL_GIGE_SYM_G = 6;
		public const int SYMBOL_GIGF_SYM_A = 0;
		public const int SYMBOL_GIGF_SYM_B = 1;
		public const int SYMBOL_GIGF_SYM_C = 2;
		public const int SYMBOL_GIGF_SYM_D = 3;
		public const int SYMBOL_GIGF_SYM_E = 4;
		public const int SYMBOL_GIGF_SYM_F = 5;
		public const int SYMBOL_GIGG_SYM_A = 0;
		public const int SYMBOL_GIGG_SYM_B = 1;
		public const int SYMBOL_GIGG_SYM_C = 2;
		public const int SYMBOL_GIGG_SYM_D = 3;
		public const int SYMBOL_GIGG_SYM_E = 4;
		public const int SYMBOL_GIGG_SYM_F = 5;
		public const int SYMBOL_GIGG_SYM_G = 6;
		public const int SYMBOL_GIGG_SYM_H = 7;
		public const int SYMBOL_GIGG_SYM_I = 8;
		public const int SYMBOL_GIGH_SYM_A = 0;
		public const int SYMBOL_GIGH_SYM_B = 1;
		public const int SYMBOL_GIGH_SYM_C = 2;
		public const int SYMBOL_GIGH_SYM_D = 3;
		public const int SYMBOL_GIGH_SYM_E = 4;
		public const int SYMBOL_GIGH_SYM_F = 5;
		public const int SYMBOL_GIGH_SYM_G = 6;
		public const int SYMBOL_GIGI_SYM_A = 0;
		public const int SYMBOL_GIGI_SYM_B = 1;
		public const int SYMBOL_GIGI_SYM_C = 2;
		public const int SYMBOL_GIGI_SYM_D = 3;
		public const int SYMBOL_GIGI_SYM_E = 4;
		public const int SYMBOL_GIGI_SYM_F = 5;
		public const int SYMBOL_GIGI_SYM_G = 6;
		public const int SYMBOL_GIGJ_SYM_A = 0;
		public const int SYMBOL_GIGJ_SYM_B = 1;
		public const int SYMBOL_GIGJ_SYM_C = 2;
		public const int SYMBOL_GIGJ_SYM_D = 3;
		public const int SYMBOL_GIGJ_SYM_E = 4;
		public const int SYMBOL_GIGJ_SYM_F = 5;
		public const int SYMBOL_GIGJ_SYM_G = 6;
		public const int SYMBOL_GIGK_SYM_A = 0;
		public const int SYMBOL_GIGK_SYM_B = 1;
		public const int SYMBOL_GIGK_SYM_C = 2;
		public const int SYMBOL_GIGK_SYM_D = 3;
		public const int SYMBOL_GIGK_SYM_E = 4;
		public const int SYMBOL_GIGK_SYM_F = 5;
		public const int SYMBOL_GIGL_SYM_A = 0;
		public const int SYMBOL_GIGL_SYM_B = 1;
		public const int SYMBOL_GIGL_SYM_C = 2;
		public const int SYMBOL_GIGL_SYM_D = 3;
		public const int SYMBOL_GIGL_SYM_E = 4;
		public const int SYMBOL_GIGL_SYM_F = 5;
		public const int SYMBOL_GIGL_SYM_G = 6;
		public const int SYMBOL_GIGL_SYM_H = 7;
		public const int SYMBOL_GIGL_SYM_I = 8;
		public const int SYMBOL_GIGM_SYM_A = 0;
		public const int SYMBOL_GIGM_SYM_B = 1;
		public const int SYMBOL_GIGM_SYM_C = 2;
		public const int SYMBOL_GIGM_SYM_D = 3;
		public const int SYMBOL_GIGM_SYM_E = 4;
		public const int SYMBOL_GIGM_SYM_F = 5;
		public const int SYMBOL_GIGM_SYM_G = 6;
		public const int SYMBOL_GIGN_SYM_A = 0;
		public const int SYMBOL_GIGN_SYM_B = 1;
		public const int SYMBOL_GIGN_SYM_C = 2;
		public const int SYMBOL_GIGN_SYM_D = 3;
		public const int SYMBOL_GIGN_SYM_E = 4;
		public const int SYMBOL_GIGN_SYM_F = 5;
		public const int SYMBOL_GIGN_SYM_G = 6;
		public const int SYMBOL_GIGO_SYM_A = 0;
		public const int SYMBOL_GIGO_SYM_B = 1;
		public const int SYMBOL_GIGO_SYM_C = 2;
		public const int SYMBOL_GIGO_SYM_D = 3;
		public const int SYMBOL_GIGO_SYM_E = 4;
		public const int SYMBOL_GIGO_SYM_F = 5;
		public const int SYMBOL_GIGO_SYM_G = 6;
		/// <summary>
		/// BONUS_COUNT is 4, and BONUS_GIG and the two lightning transitions take 5 to 7, above it.
		/// An array sized by BONUS_COUNT therefore covers only indexes 0 to 3.
		/// </summary>
		public const int BONUS_PLASMA_WILD = 0;
		public const int BONUS_GIG_SCALES_IN = 1;
		public const int BONUS_GIG_SCALES_OUT = 2;
		public const int BONUS_GIG_TALLY = 3;
		public const int BONUS_COUNT = 4;
		public const int BONUS_GIG = 5;
		public const int BONUS_GIG_LIGHTNING_TRANSITION_IN = 6;
		public const int BONUS_GIG_LIGHTNING_TRANSITION_OUT = 7;
		/// <summary>
		/// Two layer constants share index 0, so the names identify a layer's use rather than a
		/// unique slot.
		/// </summary>
		public const int LAYERS_GiG_HelpPage_Attach_HelpGig = 1;
		public const int LAYERS_GiG_ReelFrameGlow_ReelFrameGlow = 0;
		public const int LAYERS_GiG_HelpPage_ReelFrameGlow = 0;
		/// <summary>
		/// Coordinate slots form one contiguous range from 0 to 87. Slots 2 to 16 are the per-gig
		/// reels, where each slot is the GIG_ index plus 2; for example, GIG_C at 2 gives
		/// COORDS_ReelC at 4.
		/// </summary>
		public const int COORDS_CenterCoord = 0;
		public const int COORDS_GameScreen = 1;
		public const int COORDS_ReelA = 2;
		public const int COORDS_ReelB = 3;
		public const int COORDS_ReelC = 4;
		public const int COORDS_ReelD = 5;
		public const int COORDS_ReelE = 6;
		public const int COORDS_ReelF = 7;
		public const int COORDS_ReelG = 8;
		public const int COORDS_ReelH = 9;
		public const int COORDS_ReelI = 10;
		public const int COORDS_ReelJ = 11;
		public const int COORDS_ReelK = 12;
		public const int COORDS_ReelL = 13;
		public const int COORDS_ReelM = 14;
		public const int COORDS_ReelN = 15;
		public const int COORDS_ReelO = 16;
		/// <summary>
		/// Font rectangles 01 to 15 follow gig order, at the GIG_ index plus 17. For example, GIG_O
		/// at 14 gives COORDS_ReelFrameFontRect15 at 31.
		/// </summary>
		public const int COORDS_ReelFrameFontRect01 = 17;
		public const int COORDS_ReelFrameFontRect02 = 18;
		public const int COORDS_ReelFrameFontRect03 = 19;
		public const int COORDS_ReelFrameFontRect04 = 20;
		public const int COORDS_ReelFrameFontRect05 = 21;
		public const int COORDS_ReelFrameFontRect06 = 22;
		public const int COORDS_ReelFrameFontRect07 = 23;
		public const int COORDS_ReelFrameFontRect08 = 24;
		public const int COORDS_ReelFrameFontRect09 = 25;
		public const int COORDS_ReelFrameFontRect10 = 26;
		public const int COORDS_ReelFrameFontRect11 = 27;
		public const int COORDS_ReelFrameFontRect12 = 28;
		public const int COORDS_ReelFrameFontRect13 = 29;
		public const int COORDS_ReelFrameFontRect14 = 30;
		public const int COORDS_ReelFrameFontRect15 = 31;
		public const int COORDS_SampleSymSize = 32;
		public const int COORDS_SampleSymbolClipRect = 33;
		public const int COORDS_Reel01 = 34;
		public const int COORDS_Reel02 = 35;
		public const int COORDS_Reel03 = 36;
		public const int COORDS_GigSampleSymSize = 37;
		public const int COORDS_GigScaleEnd = 38;
		public const int COORDS_WinBoxFontRect = 39;
		public const int COORDS_SymbolCreditBoxFontRect = 40;
		public const int COORDS_CreditBoxFontOffset = 41;
		/// <summary>
		/// Each gig has three consecutive reel slots, at 42 + 3 × GIG_ index + GIG_REEL_ index. For
		/// example, GIG_C at 2 with GIG_REEL_2 gives 42 + 6 + 2 = 50, which is COORDS_GigCReel03.
		/// </summary>
		public const int COORDS_GigAReel01 = 42;
		public const int COORDS_GigAReel02 = 43;
		public const int COORDS_GigAReel03 = 44;
		public const int COORDS_GigBReel01 = 45;
		public const int COORDS_GigBReel02 = 46;
		public const int COORDS_GigBReel03 = 47;
		public const int COORDS_GigCReel01 = 48;
		public const int COORDS_GigCReel02 = 49;
		public const int COORDS_GigCReel03 = 50;
		public const int COORDS_GigDReel01 = 51;
		public const int COORDS_GigDReel02 = 52;
		public const int COORDS_GigDReel03 = 53;
		public const int COORDS_GigEReel01 = 54;
		public const int COORDS_GigEReel02 = 55;
		public const int COORDS_GigEReel03 = 56;
		public const int COORDS_GigFReel01 = 57;
		public const int COORDS_GigFReel02 = 58;
		public const int COORDS_GigFReel03 = 59;
		public const int COORDS_GigGReel01 = 60;
		public const int COORDS_GigGReel02 = 61;
		public const int COORDS_GigGReel03 = 62;
		public const int COORDS_GigHReel01 = 63;
		public const int COORDS_GigHReel02 = 64;
		public const int COORDS_GigHReel03 = 65;
		public const int COORDS_GigIReel01 = 66;
		public const int COORDS_GigIReel02 = 67;
		public const int COORDS_GigIReel03 = 68;
		public const int COORDS_GigJReel01 = 69;
		public const int COORDS_GigJReel02 = 70;
		public const int COORDS_GigJReel03 = 71;
		public const int COORDS_GigKReel01 = 72;
		public const int COORDS_GigKReel02 = 73;
		public const int COORDS_GigKReel03 = 74;
		public const int COORDS_GigLReel01 = 75;
		public const int COORDS_GigLReel02 = 76;
		public const int COORDS_GigLReel03 = 77;
		public const int COORDS_GigMReel01 = 78;
		public const int COORDS_GigMReel02 = 79;
		public const int COORDS_GigMReel03 = 80;
		public const int COORDS_GigNReel01 = 81;
		public const int COORDS_GigNReel02 = 82;
		public const int COORDS_GigNReel03 = 83;
		public const int COORDS_GigOReel01 = 84;
		public const int COORDS_GigOReel02 = 85;
		public const int COORDS_GigOReel03 = 86;
		public const int COORDS_GigScaleOffset = 87;
		/// <summary>
		/// One past the highest slot, COORDS_GigScaleOffset at 87. Adding a slot means moving this
		/// count.
		/// </summary>
		public const int COORDS_COUNT = 88;
		/// <summary>
		/// Holds one symbol count per gig, indexed by GIG_ value. It matches
		/// INTS_GIG_SYMBOL_COUNTS_MATH_EDITION except at indexes 1, 6 and 11, which are GIG_B,
		/// GIG_G and GIG_L, where this array has 5 and that one has 8.
		/// </summary>
		public static readonly int[] INTS_GIG_SYMBOL_COUNTS = new int[] {
			5,
			5,
			6,
			6,
			6,
			5,
			5,
			6,
			6,
			6,
			5,
			5,
			6,
			6,
			6
		};

		/// <summary>
		/// Holds the same 15 gig positions as INTS_GIG_SYMBOL_COUNTS. Indexes 1, 6 and 11 hold 8
		/// here, and every other entry equals the array above.
		/// </summary>
		public static readonly int[] INTS_GIG_SYMBOL_COUNTS_MATH_EDITION = new int[] {
			5,
			8,
			6,
			6,
			6,
			5,
			8,
			6,
			6,
			6,
			5,
			8,
			6,
			6,
			6
		};

		/// <summary>
		/// Indexed by REEL_SET_ value rather than GIG_ value. Entry 0 is REEL_SET_MAIN and is
		/// empty. Each gig entry holds GIG_REEL_COUNT stops, one per gig reel in GIG_REEL_0 to
		/// GIG_REEL_2 order. For example, REEL_SET_GIG_C at 3 gives 13, 14 and 17. Indexing this
		/// array with a GIG_ value would select the previous gig's stops.
		/// </summary>
		public static readonly int[][] INTS_GIG_INITIAL_REEL_STOPS = new int[][] {
			new int[] {},
			new int[] {
				19,
				16,
				17
			},
			new int[] {
				13,
				8,
				21
			},
			new int[] {
				13,
				14,
				17
			},
			new int[] {
				15,
				14,
				15
			},
			new int[] {
				9,
				10,
				9
			},
			new int[] {
				17,
				16,
				19
			},
			new int[] {
				21,
				14,
				13
			},
			new int[] {
				15,
				14,
				21
			},
			new int[] {
				19,
				14,
				17
			},
			new int[] {
				11,
				10,
				7
			},
			new int[] {
				1,
				14,
				11
			},
			new int[] {
				13,
				4,
				15
			},
			new int[] {
				19,
				14,
				17
			},
			new int[] {
				15,
				14,
				21
			},
			new int[] {
				9,
				10,
				9
			}
		};
	}
}

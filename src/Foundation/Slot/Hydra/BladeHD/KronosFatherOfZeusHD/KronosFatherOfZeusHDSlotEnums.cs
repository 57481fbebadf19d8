/*
 * Holds the fixed integer codes a Kronos Father Of Zeus HD slot game uses for its grid sizes, reel
 * sets, symbols, bonus actions, feature substates, animation effects, particles, animation layers
 * and screen coordinates. Every member is a public const int, so callers read them as compile-time
 * values, and the class holds no state and needs no instance or call order. Most groups number
 * their members from zero with no gaps. Several groups end with a COUNT constant one past the last
 * index, which suits sizing arrays indexed by that group. The same numbers repeat across groups,
 * so a value only has meaning together with its prefix.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// Under Unity's IL2CPP build these options turn off the generated divide-by-zero, null and
	/// array bounds checks for code in this class, which here contains only constants.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class KronosFatherOfZeusHDSlotEnums
	{
		/// <summary>
		/// The main grid is REEL_COUNT by ROW_COUNT, 5 × 4 = 20 positions.
		/// </summary>
		public const int REEL_COUNT = 5;
		public const int ROW_COUNT = 4;
		/// <summary>
		/// Anticipation reels use 6 rows against the main grid's 4, so arrays sized from ROW_COUNT
		/// are too short to hold anticipation rows.
		/// </summary>
		public const int ANTICIPATION_ROW_COUNT = 6;
		/// <summary>
		/// The respin grid is 4 by 4, one reel fewer than the main grid, so loops over respin
		/// positions need these bounds rather than REEL_COUNT.
		/// </summary>
		public const int RESPIN_REEL_COUNT = 4;
		public const int RESPIN_ROW_COUNT = 4;
		public const int BONUS_REEL_ROW_COUNT = 6;
		/// <summary>
		/// Reel set indexes run from 0 to 4 without gaps, and REEL_SET_COUNT of 5 is one past the
		/// last, so it can size a per-reel-set array.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_RESPIN = 2;
		public const int REEL_SET_MAIN_ANTICIPATION = 3;
		public const int REEL_SET_FREE_ANTICIPATION = 4;
		public const int REEL_SET_COUNT = 5;
		/// <summary>
		/// Symbol IDs run without gaps from 0 to 18, and SYMBOL_COUNT of 19 is one past
		/// SYMBOL_JACKPOT.
		/// </summary>
		public const int SYMBOL_WILD = 0;
		public const int SYMBOL_J = 1;
		public const int SYMBOL_Q = 2;
		public const int SYMBOL_K = 3;
		public const int SYMBOL_A = 4;
		public const int SYMBOL_BRACELET = 5;
		public const int SYMBOL_THRONE = 6;
		public const int SYMBOL_LION = 7;
		public const int SYMBOL_PEGASUS = 8;
		public const int SYMBOL_KRONOS = 9;
		public const int SYMBOL_BONUS = 10;
		public const int SYMBOL_BOLT = 11;
		public const int SYMBOL_BLANK = 12;
		/// <summary>
		/// IDs 13 to 17 follow SYMBOL_BLANK and are distinct from SYMBOL_KRONOS (9), so a test for
		/// 9 alone does not match any of them.
		/// </summary>
		public const int SYMBOL_RESPIN_KRONOS = 13;
		public const int SYMBOL_KRONOS_1 = 14;
		public const int SYMBOL_KRONOS_2 = 15;
		public const int SYMBOL_KRONOS_3 = 16;
		public const int SYMBOL_KRONOS_4 = 17;
		public const int SYMBOL_JACKPOT = 18;
		public const int SYMBOL_COUNT = 19;
		/// <summary>
		/// Bonus symbol indexes form a numbering separate from the main symbol IDs:
		/// BONUS_SYMBOL_KRONOS is 4 while SYMBOL_KRONOS is 9, and 4 in the main numbering is
		/// SYMBOL_A.
		/// </summary>
		public const int BONUS_SYMBOL_MINI = 0;
		public const int BONUS_SYMBOL_MINOR = 1;
		public const int BONUS_SYMBOL_MAJOR = 2;
		public const int BONUS_SYMBOL_MEGA = 3;
		public const int BONUS_SYMBOL_KRONOS = 4;
		public const int BONUS_SYMBOL_COUNT = 5;
		/// <summary>
		/// Bonus action codes 0 to 2 have no count constant alongside them.
		/// </summary>
		public const int BONUS_DUMMY_ACTION = 0;
		public const int BONUS_RESPIN = 1;
		public const int BONUS_GROW_KRONOS_PREPAY = 2;
		/// <summary>
		/// Substate codes form a single numbering from 0 to 13 without gaps, so each free spin,
		/// respin and retrigger substate has its own value and one variable can hold any of them.
		/// </summary>
		public const int SUBSTATE_FS_BELL_PLAY = 0;
		public const int SUBSTATE_FS_START_ZOOM = 1;
		public const int SUBSTATE_FS_START_GLOW = 2;
		public const int SUBSTATE_FS_PRESS_TO_START = 3;
		public const int SUBSTATE_FS_LIGHTNING_START = 4;
		public const int SUBSTATE_FS_LIGHTNING_DONE = 5;
		public const int SUBSTATE_RESPIN_IN_PROGRESS = 6;
		public const int SUBSTATE_RESPIN_BONUS_START = 7;
		public const int SUBSTATE_RESPIN_BONUS = 8;
		public const int SUBSTATE_RESPIN_BONUS_END = 9;
		public const int SUBSTATE_RESPIN_DONE = 10;
		public const int SUBSTATE_RESPIN_EXIT = 11;
		public const int SUBSTATE_RETRIGGER_SHOW_TEXT = 12;
		public const int SUBSTATE_RETRIGGER_EXIT = 13;
		/// <summary>
		/// BW_START and BW_END reuse 0 and 1, which also name the first members of other groups, so
		/// compare them only with values from this pair.
		/// </summary>
		public const int BW_START = 0;
		public const int BW_END = 1;
		public const int NUM_OF_INFOTEXTS = 4;
		public const int COLOR_BLUE = 0;
		public const int COLOR_GREEN = 1;
		public const int COLOR_PURPLE = 2;
		public const int COLOR_RED = 3;
		public const int COLOR_YELLOW = 4;
		public const int COLOR_COUNT = 6;
		/// <summary>
		/// Animation effect indexes run from 0 to 56 without gaps, and no count constant follows
		/// them, so anything sized from this group needs 57 entries.
		/// </summary>
		public const int AE_BG_SYM_BONUSTRIGGERED = 0;
		public const int AE_BG_SYM_LIGHTNINGTRIGGER = 1;
		public const int AE_BG_SYM_PROGTRIGGERBOLT = 2;
		public const int AE_BG_SYM_WILD = 3;
		public const int AE_BNS_KRONOS_FULLSCREEN_CLOUDS = 4;
		public const int AE_BNS_REEL_KRONOS = 5;
		public const int AE_CEL_ATTACH_COINSPIN = 6;
		public const int AE_FS_ANTICIPATION = 7;
		public const int AE_FG_FIREBOWLS = 8;
		public const int AE_FS_FREESPINSAWARDED = 9;
		public const int AE_FS_FREESPINSAWARDED_CLICKTOSTART = 10;
		public const int AE_FG_REEL_AWARDED = 11;
		public const int AE_FG_REEL_KRONOS = 12;
		public const int AE_FG_REEL_MAJOR = 13;
		public const int AE_FG_REEL_MEGA = 14;
		public const int AE_FG_REEL_MINI = 15;
		public const int AE_FG_REEL_MINOR = 16;
		public const int AE_FG_RESPINMETER = 17;
		public const int AE_FG_SYM_MEGAMINORMAJOR = 18;
		public const int AE_LIGHTNING_FULLSCREEN = 19;
		public const int AE_PLT_BKG_FRAME = 20;
		public const int AE_PLT_FG_BKG_FRAME = 21;
		public const int AE_TRN_INTRO_ENTER = 22;
		public const int AE_BNS_REEL_BCK = 23;
		public const int AE_BNS_REEL_LIGHTNING = 24;
		public const int AE_TRN_LIGHTNING_RESPIN_BNSREEL = 25;
		public const int AE_KRONOS_SYM_A_4HIGH_4_LOOP = 26;
		public const int AE_BKG_PLT_BG_CLOUDS = 27;
		public const int AE_BKG_PLT_GRADIENTCLOUDS = 28;
		public const int AE_BKG_PLT_RESPIN_CLOUDS = 29;
		public const int AE_BG_SYM_MEGAMINORMAJOR_JACKPOTOVERLAY = 30;
		public const int AE_SYM_KRONOS_WINNING_1 = 31;
		public const int AE_SYM_KRONOS_WINNING_2_1 = 32;
		public const int AE_SYM_KRONOS_WINNING_2_2 = 33;
		public const int AE_SYM_KRONOS_WINNING_3_1 = 34;
		public const int AE_SYM_KRONOS_WINNING_3_2 = 35;
		public const int AE_SYM_KRONOS_WINNING_3_3 = 36;
		public const int AE_SYM_KRONOS_WINNING_4_1 = 37;
		public const int AE_SYM_KRONOS_WINNING_4_2 = 38;
		public const int AE_SYM_KRONOS_WINNING_4_3 = 39;
		public const int AE_SYM_KRONOS_WINNING_4_4 = 40;
		public const int AE_SYM_KRONOS_WINNING_1_OVERLAY = 41;
		public const int AE_BG_SYM_KRONOS_GROW_2 = 42;
		public const int AE_BG_SYM_KRONOS_GROW_3 = 43;
		public const int AE_BG_SYM_KRONOS_GROW_4 = 44;
		public const int AE_SYM_KRONOSIDLE = 45;
		public const int AE_SYM_KRONOSIDLE_OVERLAY = 46;
		public const int AE_SYM_KRONOSHIT_00 = 47;
		public const int AE_SYM_KRONOSHIT_01 = 48;
		public const int AE_SYM_KRONOSHIT_02 = 49;
		public const int AE_BG_SYM_WILDOVERLAY = 50;
		public const int AE_FS_FREESPINSAWARDEDZOOM = 51;
		public const int AE_RESPIN_FULLSCREEN_LIGHTNING = 52;
		public const int AE_BNS_REEL_LIGHTNINGINTRO = 53;
		public const int AE_RESPIN_FULLSCREEN_LIGHTNINGEXIT = 54;
		public const int AE_BKG_PLT_BIGWINCLOUDS = 55;
		public const int AE_BG_SYM_BONUSTRIGGERED_HIT = 56;
		/// <summary>
		/// Particle indexes run from 0 to 15 without gaps and, like the animation effects, end
		/// without a count constant.
		/// </summary>
		public const int PARTICLE_ANTICIPATION_SMOKE_LEFT = 0;
		public const int PARTICLE_ANTICIPATION_SMOKE_RIGHT = 1;
		public const int PARTICLE_ANTICIPATINO_SPARKLES = 2;
		public const int PARTICLE_FG_REEL_COINS = 3;
		public const int PARTICLE_CLOUDS_GRADIENT = 4;
		public const int PARTICLE_SYM_FIRE_PARTICLE_KRONOS = 5;
		public const int PARTICLE_ATTACH_COINSPIN = 6;
		public const int PARTICLE_KRONOS_FIREWORKS = 7;
		public const int PARTICLE_FIREWORKS_TRAIL = 8;
		public const int PARTICLE_FG_TALLY_LIGHTNING = 9;
		public const int PARTICLE_LIGHTNING_1REEL = 10;
		public const int PARTICLE_LIGHTNING_4REEL = 11;
		public const int PARTICLE_SYM_BONUS_TRIGGERED_HIT_4SYMBOL = 12;
		public const int PARTICLE_LIGHTNINGHIT_00 = 13;
		public const int PARTICLE_LIGHTNINGHIT_01 = 14;
		public const int PARTICLE_LIGHTNINGHIT_02 = 15;
		/// <summary>
		/// These two layer indexes stand alone rather than starting from zero. 37 and 38 are also
		/// the values of LAYERS_TRN_Intro_Enter_Symbol_3 and _4, so each is only meaningful within
		/// the layer group its prefix names.
		/// </summary>
		public const int LAYERS_FreeSpinsAwarded_FreeSpinsAwarded_FG_FreeSpinsAwarded_INF = 37;
		public const int LAYERS_FreeSpinsAwarded_FreeSpinsAwarded_ReTrigger_MoreSpinsAwarded_INF = 38;
		/// <summary>
		/// Layer indexes in this group run from 0 to 13, and LAYERS_BG_Sym_megaminormajor_COUNT is
		/// 14.
		/// </summary>
		public const int LAYERS_BG_Sym_megaminormajor_BG_Sym_BonusTrigger_Bck_01 = 0;
		public const int LAYERS_BG_Sym_megaminormajor_BG_Sym_BonusTrigger_Bck_02 = 1;
		public const int LAYERS_BG_Sym_megaminormajor_BG_Sym_BonusTrigger_Bck_03 = 2;
		public const int LAYERS_BG_Sym_megaminormajor_BG_Sym_BonusTrigger_Bck_04 = 3;
		public const int LAYERS_BG_Sym_megaminormajor_Sym_MegaMajorMinorReplaceTOP = 4;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_Bck2_01 = 5;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_Bck2_02 = 6;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_Bck_01 = 7;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_Bck_02 = 8;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_MEGA = 9;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_MAJOR = 10;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_MINI = 11;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Reel_MINOR = 12;
		public const int LAYERS_BG_Sym_megaminormajor_FG_Sym_Kronos_Logo = 13;
		public const int LAYERS_BG_Sym_megaminormajor_COUNT = 14;
		/// <summary>
		/// This group repeats the layer names of the group above in a different order and adds four
		/// lightning and shine layers. Sym_MegaMajorMinorReplaceTOP is 4 above but 17 here, and
		/// FG_Reel_MEGA is 9 above but 12 here, so constants from one group must not be used for
		/// the other.
		/// </summary>
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_BG_Sym_BonusTrigger_Bck_01 = 0;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_BG_Sym_BonusTrigger_Bck_02 = 1;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_BG_Sym_BonusTrigger_Bck_03 = 2;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_BG_Sym_BonusTrigger_Bck_04 = 3;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_Bck2_01 = 4;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_Bck2_02 = 5;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_Bck_01 = 6;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_Bck_02 = 7;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_BG_Sym_BonusTrigger_LightningBolt = 8;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Hit_Lightning_Symbol_Frame2_01 = 9;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Hit_Lightning_Symbol_Frame2_02 = 10;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_BG_Sym_BonusTrigger_TopShineOverlay = 11;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MEGA = 12;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MAJOR = 13;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MINI = 14;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Reel_MINOR = 15;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_FG_Sym_Kronos_Logo = 16;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_Sym_MegaMajorMinorReplaceTOP = 17;
		public const int LAYERS_BG_Sym_MegaMinorMajor_Jackpotoverlay_COUNT = 18;
		/// <summary>
		/// Five consecutive layer indexes from 35 to 39, one per intro symbol, so symbol n maps to
		/// 34 + n; for example, symbol 3 is 37.
		/// </summary>
		public const int LAYERS_TRN_Intro_Enter_Symbol_1 = 35;
		public const int LAYERS_TRN_Intro_Enter_Symbol_2 = 36;
		public const int LAYERS_TRN_Intro_Enter_Symbol_3 = 37;
		public const int LAYERS_TRN_Intro_Enter_Symbol_4 = 38;
		public const int LAYERS_TRN_Intro_Enter_Symbol_5 = 39;
		/// <summary>
		/// A single layer index within its own animation, with no count constant alongside.
		/// </summary>
		public const int LAYERS_Lightning_fg_FG_FullScreen_Lightning_BNS_Reel_Flash = 7;
		/// <summary>
		/// The Kronos logo layer is 22 here and 29 in the FG frame below, so the two constants are
		/// not interchangeable.
		/// </summary>
		public const int LAYERS_Bkg_Frame_Kronos_Logo = 22;
		public const int LAYERS_FG_Bkg_Frame_Kronos_Logo = 29;
		/// <summary>
		/// Coordinate indexes run from 0 to 70 without gaps, and COORDS_COUNT of 71 is one past the
		/// last.
		/// </summary>
		public const int COORDS_ReelFrame = 0;
		public const int COORDS_Prog_TriggerBolt_ClipRect = 1;
		public const int COORDS_FG_CEL_Intro_Text = 2;
		/// <summary>
		/// Reel_Anticipation_Coord carries no number, and Coord2 to Coord5 follow it, giving five
		/// consecutive indexes from 3 to 7.
		/// </summary>
		public const int COORDS_Reel_Anticipation_Coord = 3;
		public const int COORDS_Reel_Anticipation_Coord2 = 4;
		public const int COORDS_Reel_Anticipation_Coord3 = 5;
		public const int COORDS_Reel_Anticipation_Coord4 = 6;
		public const int COORDS_Reel_Anticipation_Coord5 = 7;
		/// <summary>
		/// These six indexes rise as the name suffix falls: 5_2 is 8, 5_1 is 9, and so on down to
		/// 3_1, which is 13.
		/// </summary>
		public const int COORDS_Anticipation_Reel_5_2 = 8;
		public const int COORDS_Anticipation_Reel_5_1 = 9;
		public const int COORDS_Anticipation_Reel_4_2 = 10;
		public const int COORDS_Anticipation_Reel_4_1 = 11;
		public const int COORDS_Anticipation_Reel_3_2 = 12;
		public const int COORDS_Anticipation_Reel_3_1 = 13;
		public const int COORDS_BonusTriggered_Rect = 14;
		/// <summary>
		/// Reel rectangles 01 to 05 are indexes 15 to 19, so reel rectangle n is 14 + n.
		/// </summary>
		public const int COORDS_Reel_Rect01 = 15;
		public const int COORDS_Reel_Rect02 = 16;
		public const int COORDS_Reel_Rect03 = 17;
		public const int COORDS_Reel_Rect04 = 18;
		public const int COORDS_Reel_Rect05 = 19;
		public const int COORDS_Mega_SYM_Rect = 20;
		public const int COORDS_MMM_Tally_Rect = 21;
		public const int COORDS_WildSymbol_Rect = 22;
		public const int COORDS_Symbol_Rect = 23;
		public const int COORDS_2Symbol_Rect = 24;
		public const int COORDS_3Symbol_Rect = 25;
		public const int COORDS_FG_Reel_Awarded_Amount = 26;
		public const int COORDS_Winstack_Inf_Coord = 27;
		public const int COORDS_Winstack_Credits_Coord = 28;
		public const int COORDS_Winstack_Bets_Coord = 29;
		public const int COORDS_Winstack_Respin_Coords = 30;
		public const int COORDS_Winstack_Soin_Coords = 31;
		public const int COORDS_Winstack_Win_Coord = 32;
		public const int COORDS_fg_FreeSpinsAwardedTally = 33;
		public const int COORDS_Winstack_Respins_Meter1 = 34;
		public const int COORDS_Winstack_Respins_Meter2 = 35;
		public const int COORDS_BNS_Reel_SpinsRemaining = 36;
		public const int COORDS_BNS_ReelTally = 37;
		public const int COORDS_FG_Reel = 38;
		public const int COORDS_FG_Reel_1 = 39;
		public const int COORDS_CEL_Off_Screen_Right = 40;
		public const int COORDS_CEL_Fire_Left = 41;
		public const int COORDS_CEL_Fire_Right = 42;
		public const int COORDS_Big_Win_Countup = 43;
		public const int COORDS_Winstack_Tally = 44;
		public const int COORDS_FG_Reel_Tally = 45;
		public const int COORDS_Winstack_Coord = 46;
		/// <summary>
		/// The twenty Winstack entries with two-digit suffixes count down from 43 to 00, the same
		/// number as REEL_COUNT × ROW_COUNT, with the first digit running 0 to 4 and the second 0
		/// to 3. The index is 66 − (4 × first + second); for example, Winstack_21 is 66 − 9 = 57.
		/// </summary>
		public const int COORDS_Winstack_43 = 47;
		public const int COORDS_Winstack_42 = 48;
		public const int COORDS_Winstack_41 = 49;
		public const int COORDS_Winstack_40 = 50;
		public const int COORDS_Winstack_33 = 51;
		public const int COORDS_Winstack_32 = 52;
		public const int COORDS_Winstack_31 = 53;
		public const int COORDS_Winstack_30 = 54;
		public const int COORDS_Winstack_23 = 55;
		public const int COORDS_Winstack_22 = 56;
		public const int COORDS_Winstack_21 = 57;
		public const int COORDS_Winstack_20 = 58;
		public const int COORDS_Winstack_13 = 59;
		public const int COORDS_Winstack_12 = 60;
		public const int COORDS_Winstack_11 = 61;
		public const int COORDS_Winstack_10 = 62;
		public const int COORDS_Winstack_03 = 63;
		public const int COORDS_Winstack_02 = 64;
		public const int COORDS_Winstack_01 = 65;
		public const int COORDS_Winstack_00 = 66;
		public const int COORDS_Mini_Grid_Coord = 67;
		public const int COORDS_Logo_Rect = 68;
		public const int COORDS_FreeSpinsAwarded_Rect = 69;
		public const int COORDS_Paychart_Rect = 70;
		/// <summary>
		/// Serves as an array length covering every coordinate index above.
		/// </summary>
		public const int COORDS_COUNT = 71;
	}
}

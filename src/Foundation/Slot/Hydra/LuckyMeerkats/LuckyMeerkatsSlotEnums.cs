/*
 * Holds the integer identifiers that the Lucky Meerkats slot uses for reels, symbols, bonus and
 * feature kinds, state-machine states, animation clip slots, animation layer indices and screen
 * coordinate entries. Every member is a public const int, so the class keeps no state and has no
 * call order. The compiler copies each value into every place that reads it, so changing a value
 * means rebuilding every caller. Most groups start at zero, have no gaps and end in a _COUNT entry
 * one past the last value, which can size a lookup table; the groups that differ are noted where
 * they occur.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.LuckyMeerkats
{
	/// <summary>
	/// These attributes tell IL2CPP to leave divide-by-zero, null and array-bounds checks out of
	/// the native code it generates for this class.
	/// </summary>
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class LuckyMeerkatsSlotEnums
	{
		/// <summary>
		/// REEL_SET_MAIN is the only reel set, so REEL_SET_COUNT is 1.
		/// </summary>
		public const int REEL_SET_MAIN = 0;

		public const int REEL_SET_COUNT = 1;

		/// <summary>
		/// The grid has NUM_REELS columns and NUM_ROWS rows, 5 × 3 = 15 symbol positions; the five
		/// COORDS_Reel_rect entries further down give one entry per reel.
		/// </summary>
		public const int NUM_REELS = 5;

		public const int NUM_ROWS = 3;

		/// <summary>
		/// Symbol ids run from 0 to 10 with no gaps, so SYMBOL_COUNT of 11 can size a per-symbol
		/// table, and each id from 0 to SYMBOL_COUNT - 1 indexes it.
		/// </summary>
		public const int SYMBOL_WILD = 0;

		public const int SYMBOL_WILD2X = 1;

		public const int SYMBOL_A_MEERKO = 2;

		public const int SYMBOL_B_MEERKAT = 3;

		public const int SYMBOL_C_WHALE = 4;

		public const int SYMBOL_D_CROC = 5;

		public const int SYMBOL_E_FLAMINGO = 6;

		public const int SYMBOL_F_FLOWER = 7;

		public const int SYMBOL_G_BEEHIVE = 8;

		public const int SYMBOL_SCATTER = 9;

		public const int SYMBOL_BONUS = 10;

		public const int SYMBOL_COUNT = 11;

		/// <summary>
		/// BONUS_LUCKYMEERKATS, FEATURE_PICKACRATE and PICKACRATE_BASE all equal 0, as do many
		/// other first entries. Because every group is a plain int, nothing stops a value from one
		/// group being passed where another group is expected, so callers must keep the groups
		/// apart themselves.
		/// </summary>
		public const int BONUS_LUCKYMEERKATS = 0;

		public const int FEATURE_PICKACRATE = 0;

		public const int FEATURE_WHALEBELLY = 1;

		/// <summary>
		/// STATE_LIMBO is -1, below the block of states from 0 to 26, so a state used as an array
		/// index has to be checked against STATE_LIMBO first.
		/// </summary>
		public const int STATE_LIMBO = -1;

		public const int STATE_PICKACRATE_INIT = 0;

		public const int STATE_PICKACRATE_WAIT = 1;

		public const int STATE_MEERKAT_INIT = 2;

		public const int STATE_MEERKAT_JUMP_DOWN = 3;

		public const int STATE_MEERKAT_MULT_BOUNCE = 4;

		public const int STATE_MEERKAT_JUMP_FAIL = 5;

		/// <summary>
		/// The four hit states are consecutive, so hit n (1 to 4) is 5 + n; for example,
		/// STATE_MEERKAT_JUMP_HIT3 is 5 + 3 = 8.
		/// </summary>
		public const int STATE_MEERKAT_JUMP_HIT1 = 6;

		public const int STATE_MEERKAT_JUMP_HIT2 = 7;

		public const int STATE_MEERKAT_JUMP_HIT3 = 8;

		public const int STATE_MEERKAT_JUMP_HIT4 = 9;

		public const int STATE_MEERKAT_HIT_BOUNCE = 10;

		/// <summary>
		/// Grab n is likewise 10 + n, from 11 to 14, and STATE_MEERKAT_HIT_BOUNCE at 10 sits
		/// between the hit run and the grab run.
		/// </summary>
		public const int STATE_MEERKAT_JUMP_GRAB1 = 11;

		public const int STATE_MEERKAT_JUMP_GRAB2 = 12;

		public const int STATE_MEERKAT_JUMP_GRAB3 = 13;

		public const int STATE_MEERKAT_JUMP_GRAB4 = 14;

		public const int STATE_MEERKAT_FALL_IN_HOLE = 15;

		public const int STATE_MEERKAT_FALL_IN_SPLASH = 16;

		public const int STATE_WHALE_INIT = 17;

		public const int STATE_WHALE_WAIT = 18;

		public const int STATE_FEATURE_INIT = 19;

		public const int STATE_FEATURE_WAIT = 20;

		public const int STATE_MOTOMADNESS_INIT = 21;

		public const int STATE_JUMP_ARC_TOP = 22;

		public const int STATE_JUMP_ARC_MID = 23;

		public const int STATE_JUMP_ARC_BOT = 24;

		public const int STATE_MEERKAT_GRAB_SWING_UP = 25;

		public const int STATE_MEERKAT_GRAB_FALL_DOWN = 26;

		/// <summary>
		/// The tally and finish states jump to 98, 99 and 100 and leave 27 to 97 unused. There is
		/// no state count, and a table indexed by state up to STATE_FINISH would need 101 entries.
		/// </summary>
		public const int STATE_TALLY = 98;

		public const int STATE_TALLY_WAIT = 99;

		public const int STATE_FINISH = 100;

		/// <summary>
		/// Bonus kinds run from 0 to 6 and have no count constant, so a table holding one entry per
		/// kind needs 7 entries.
		/// </summary>
		public const int BURROW = 0;

		public const int HAMMER = 1;

		public const int HOW_HIGH = 2;

		public const int DIVE = 3;

		public const int MOTORCYCLE = 4;

		public const int BELLY_OF_WHALE = 5;

		public const int STRAIGHT_INTO_WATER = 6;

		/// <summary>
		/// The two whale prize kinds are 0 for collect and 1 for credits.
		/// </summary>
		public const int WHALE_PRIZE_COLLECT = 0;

		public const int WHALE_PRIZE_CREDITS = 1;

		/// <summary>
		/// Pick-a-crate clip slots run from 0 to 4, and PICKACRATE_COUNT is 5.
		/// </summary>
		public const int PICKACRATE_BASE = 0;

		public const int PICKACRATE_ANIMATE = 1;

		public const int PICKACRATE_GLOW = 2;

		public const int PICKACRATE_OPEN = 3;

		public const int PICKACRATE_GREY = 4;

		public const int PICKACRATE_COUNT = 5;

		/// <summary>
		/// Lucky meerkat clip slots run from 0 to 20 with no gaps, and LUCKYMEERKATS_COUNT is 21.
		/// </summary>
		public const int LUCKYMEERKATS_MONEY = 0;

		/// <summary>
		/// The multiplier slots are consecutive, so the slot for multiplier m (2 to 4) is m - 1; a
		/// 3x multiplier gives slot 2.
		/// </summary>
		public const int LUCKYMEERKATS_MULTIPLIER_2 = 1;

		public const int LUCKYMEERKATS_MULTIPLIER_3 = 2;

		public const int LUCKYMEERKATS_MULTIPLIER_4 = 3;

		public const int LUCKYMEERKATS_MYSTERY = 4;

		public const int LUCKYMEERKATS_GRAB_HOLD = 5;

		public const int LUCKYMEERKATS_GRAB_UP = 6;

		public const int LUCKYMEERKATS_GRAB_DOWN = 7;

		public const int LUCKYMEERKATS_JUMP_DOWN = 8;

		public const int LUCKYMEERKATS_JUMP_HOLE = 9;

		public const int LUCKYMEERKATS_JUMP_UP_1 = 10;

		public const int LUCKYMEERKATS_JUMP_UP_2 = 11;

		public const int LUCKYMEERKATS_JUMP_MULTIPLIER = 12;

		public const int LUCKYMEERKATS_JUMP_OUT = 13;

		public const int LUCKYMEERKATS_JUMP_BOX = 14;

		public const int LUCKYMEERKATS_SPLASH = 15;

		public const int LUCKYMEERKATS_WALKING = 16;

		public const int LUCKYMEERKATS_JUMP_FAIL = 17;

		public const int LUCKYMEERKATS_BOUNCE = 18;

		public const int LUCKYMEERKATS_TALLY = 19;

		public const int LUCKYMEERKATS_TALLY_WILD2X = 20;

		public const int LUCKYMEERKATS_COUNT = 21;

		/// <summary>
		/// Daring dive slots run from 0 to 7, and DARINGDIVE_COUNT is 8.
		/// </summary>
		public const int DARINGDIVE_JUDGE_APPEAR = 0;

		public const int DARINGDIVE_JUDGE_GRADING = 1;

		public const int DARINGDIVE_JUDGE_DISAPPEAR = 2;

		public const int DARINGDIVE_MEERKAT_APPEAR = 3;

		public const int DARINGDIVE_DIVE_1 = 4;

		public const int DARINGDIVE_DIVE_2 = 5;

		public const int DARINGDIVE_TALLY = 6;

		public const int DARINGDIVE_TITLE_OVERLAY = 7;

		public const int DARINGDIVE_COUNT = 8;

		/// <summary>
		/// How-high slots run from 0 to 19 with no gaps, and HOWHIGHCANYOUFLY_COUNT is 20.
		/// </summary>
		public const int HOWHIGHCANYOUFLY_BLUE_SKY = 0;

		public const int HOWHIGHCANYOUFLY_DARK_SKY = 1;

		public const int HOWHIGHCANYOUFLY_SKY_GRADIENT = 2;

		public const int HOWHIGHCANYOUFLY_BLUE_BIRD = 3;

		public const int HOWHIGHCANYOUFLY_BROWN_BIRD = 4;

		public const int HOWHIGHCANYOUFLY_UFO = 5;

		public const int HOWHIGHCANYOUFLY_ALIEN_INTRO = 6;

		public const int HOWHIGHCANYOUFLY_ALIEN_LOOP = 7;

		public const int HOWHIGHCANYOUFLY_ALIEN_OUTRO = 8;

		public const int HOWHIGHCANYOUFLY_STORK_INTRO = 9;

		public const int HOWHIGHCANYOUFLY_STORK_LOOP = 10;

		public const int HOWHIGHCANYOUFLY_STORK_OUTRO = 11;

		public const int HOWHIGHCANYOUFLY_INTRO = 12;

		public const int HOWHIGHCANYOUFLY_INTRO_JUMPDOWN = 13;

		public const int HOWHIGHCANYOUFLY_FALLING = 14;

		public const int HOWHIGHCANYOUFLY_FLYING = 15;

		public const int HOWHIGHCANYOUFLY_TALLY = 16;

		public const int HOWHIGHCANYOUFLY_TITLE_OVERLAY = 17;

		public const int HOWHIGHCANYOUFLY_CIRCLE_OVERLAY = 18;

		public const int HOWHIGHCANYOUFLY_TALLY_GLOW = 19;

		public const int HOWHIGHCANYOUFLY_COUNT = 20;

		/// <summary>
		/// Can't-touch-this slots run from 0 to 10, and CANTTOUCHTHIS_COUNT is 11.
		/// </summary>
		public const int CANTTOUCHTHIS_SPOTLIGHT = 0;

		public const int CANTTOUCHTHIS_SCOREBOARD_ANIMATE = 1;

		public const int CANTTOUCHTHIS_SCOREBOARD_APPEAR = 2;

		public const int CANTTOUCHTHIS_DANCING_1 = 3;

		public const int CANTTOUCHTHIS_DANCING_2 = 4;

		public const int CANTTOUCHTHIS_DANCING_3 = 5;

		public const int CANTTOUCHTHIS_JUMP = 6;

		public const int CANTTOUCHTHIS_WHIRLWIND_1 = 7;

		public const int CANTTOUCHTHIS_WHIRLWIND_2 = 8;

		public const int CANTTOUCHTHIS_WHIRLWIND_3 = 9;

		public const int CANTTOUCHTHIS_TALLY = 10;

		public const int CANTTOUCHTHIS_COUNT = 11;

		/// <summary>
		/// Moto madness slots run from 0 to 19 and MOTOMADNESS_COUNT is 20, but one value in this
		/// run is shared by two names.
		/// </summary>
		public const int MOTOMADNESS_INTRO = 0;

		public const int MOTOMADNESS_MEERKAT_LAND = 1;

		public const int MOTOMADNESS_MEERKAT_FALL = 2;

		public const int MOTOMADNESS_MEERKAT_FLY = 3;

		public const int MOTOMADNESS_ANIMATION_01 = 4;

		public const int MOTOMADNESS_ANIMATION_02 = 5;

		public const int MOTOMADNESS_MEERKAT_PARACHUTE = 6;

		public const int MOTOMADNESS_SHIELD_TALLY = 7;

		public const int MOTOMADNESS_TALLY = 8;

		/// <summary>
		/// MOTOMADNESS_DRAW_COUNT and MOTOMADNESS_SUCCESS_TALLY share the value 9. The slots from 0
		/// to 8 lie below the draw count, while the success tally and every later slot lie at or
		/// above it.
		/// </summary>
		public const int MOTOMADNESS_DRAW_COUNT = 9;

		public const int MOTOMADNESS_SUCCESS_TALLY = 9;

		/// <summary>
		/// These multiplier slots follow multiplier order, but the multipliers 3, 4, 5, 7, 8 and 10
		/// are not evenly spaced, so the slot cannot be computed from the multiplier; for example,
		/// 7 maps to 13.
		/// </summary>
		public const int MOTOMADNESS_MULTIPLIER_3 = 10;

		public const int MOTOMADNESS_MULTIPLIER_4 = 11;

		public const int MOTOMADNESS_MULTIPLIER_5 = 12;

		public const int MOTOMADNESS_MULTIPLIER_7 = 13;

		public const int MOTOMADNESS_MULTIPLIER_8 = 14;

		public const int MOTOMADNESS_MULTIPLIER_10 = 15;

		public const int MOTOMADNESS_CROC_APPEAR = 16;

		public const int MOTOMADNESS_CROC_EAT = 17;

		public const int MOTOMADNESS_CROC_OUCH = 18;

		public const int MOTOMADNESS_CROC_RIPPLE = 19;

		public const int MOTOMADNESS_COUNT = 20;

		/// <summary>
		/// Whale belly slots start at 1, not 0, so WHALEBELLY_COUNT of 13 is one past the highest
		/// id, 12, and index 0 of a table of that size holds no named slot.
		/// </summary>
		public const int WHALEBELLY_EAT = 1;

		public const int WHALEBELLY_IDLE = 2;

		public const int WHALEBELLY_INTRO = 3;

		public const int WHALEBELLY_LOOK_RIGHT = 4;

		public const int WHALEBELLY_LOOK_DOWNLEFT = 5;

		public const int WHALEBELLY_LOOK_DOWNRIGHT = 6;

		public const int WHALEBELLY_OUTRO = 7;

		public const int WHALEBELLY_PICKEM_01 = 8;

		public const int WHALEBELLY_PICKEM_02 = 9;

		public const int WHALEBELLY_PICKEM_GLOW = 10;

		public const int WHALEBELLY_PICKEM_ANIMATION = 11;

		public const int WHALEBELLY_APPEARS = 12;

		public const int WHALEBELLY_COUNT = 13;

		/// <summary>
		/// LAYERS values are layer indices inside particular animations, not a running sequence.
		/// They are not ordered, have no count, and may repeat; for example, the blue bird and
		/// brown bird attachments both use 9.
		/// </summary>
		public const int LAYERS_LuckyMeerkatsHD_BACKGROUND_Bonus_Outro_End_screen_attachment = 38;

		/// <summary>
		/// Each set of three judge tally attachments is consecutive, so attachment k is 13 + k when
		/// disappearing and 19 + k when grading; attachment 2 while grading is 21.
		/// </summary>
		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_DD_Bonus_Judges_Disappear_JudgeTally_Attachment0 = 13;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_DD_Bonus_Judges_Disappear_JudgeTally_Attachment1 = 14;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_DD_Bonus_Judges_Disappear_JudgeTally_Attachment2 = 15;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_DD_Bonus_JudgesGrading_JudgeTally_Attachment0 = 19;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_DD_Bonus_JudgesGrading_JudgeTally_Attachment1 = 20;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_DD_Bonus_JudgesGrading_JudgeTally_Attachment2 = 21;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_HH_Bonus_BlueBird_HH_Bird_Attachment = 9;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_HH_Bonus_BrownBird_HH_Bird_Attachment = 9;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_HH_Bonus_UFO_HH_UFO_Attachment = 3;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_Infotext_LuckyMeerkats_Disappears_Infotext_LuckyMeerkats_Attachment = 0;

		/// <summary>
		/// The multiplier layer for m is m - 2, so 4x is layer 2, one less than the
		/// LUCKYMEERKATS_MULTIPLIER slot for the same multiplier.
		/// </summary>
		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_LMBonus_Multipliers_Multiplier_2x = 0;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_LMBonus_Multipliers_Multiplier_3x = 1;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_LMBonus_Multipliers_Multiplier_4x = 2;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_MM_Croc_Multipliers_MM_Multiplier_Awarded = 0;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_MM_Meerkat_Successful_Jump_Tally_MM_Final_Multiplier = 0;

		public const int LAYERS_LuckyMeerkatsHD_ANIMATIONS_Whale_Meerkat_Outro_Whale_Attach = 13;

		/// <summary>
		/// Coordinate entries run from 0 to 146 with no gaps.
		/// </summary>
		public const int COORDS_gameWindow = 0;

		public const int COORDS_Background_offscreen_Right = 1;

		public const int COORDS_Background_offscreen_Left = 2;

		public const int COORDS_Base = 3;

		public const int COORDS_Design = 4;

		public const int COORDS_Trim = 5;

		public const int COORDS_HelpScreen = 6;

		public const int COORDS_Tree_Mask = 7;

		/// <summary>
		/// Reel r (0 to 4) uses entry 8 + r onscreen and 13 + r offscreen; for example, reel 2 uses
		/// 10 and 15.
		/// </summary>
		public const int COORDS_Reel_rect_00 = 8;

		public const int COORDS_Reel_rect_01 = 9;

		public const int COORDS_Reel_rect_02 = 10;

		public const int COORDS_Reel_rect_03 = 11;

		public const int COORDS_Reel_rect_04 = 12;

		public const int COORDS_Reel_rect_offscreen_00 = 13;

		public const int COORDS_Reel_rect_offscreen_01 = 14;

		public const int COORDS_Reel_rect_offscreen_02 = 15;

		public const int COORDS_Reel_rect_offscreen_03 = 16;

		public const int COORDS_Reel_rect_offscreen_04 = 17;

		public const int COORDS_Symbol_Rect = 18;

		public const int COORDS_Number_Meerkats_Awarded = 19;

		public const int COORDS_Infotext_Meerkats_Awarded = 20;

		public const int COORDS_Infotext_Pick_A_Crate = 21;

		/// <summary>
		/// Crate entries and spin-count entries alternate in pairs, so crate n (1 to 3) is 20 + 2n
		/// and its spin count is 21 + 2n; crate 3 gives 26 and 27.
		/// </summary>
		public const int COORDS_Crate_01 = 22;

		public const int COORDS_Crate_NumberSpins_01 = 23;

		public const int COORDS_Crate_02 = 24;

		public const int COORDS_Crate_NumberSpins_02 = 25;

		public const int COORDS_Crate_03 = 26;

		public const int COORDS_Crate_NumberSpins_03 = 27;

		public const int COORDS_Meerkat_Jumping_Position = 28;

		public const int COORDS_Bonus_2x_multiplier = 29;

		public const int COORDS_Bonus_2x_multiplier_Whale = 30;

		public const int COORDS_Bonus_2x_multiplier_MotoMadness = 31;

		public const int COORDS_Croc_Position = 32;

		public const int COORDS_HH_UFO_Attachment = 33;

		public const int COORDS_HH_Bird_Attachment = 34;

		/// <summary>
		/// Platforms 1 to 16 also alternate, with the credits entry first: for platform k the
		/// credits entry is 33 + 2k and the platform entry is 34 + 2k, so platform 16 gives 65 and
		/// 66.
		/// </summary>
		public const int COORDS_LM_Credits_Platform_01 = 35;

		public const int COORDS_LM_Platform_01 = 36;

		public const int COORDS_LM_Credits_Platform_02 = 37;

		public const int COORDS_LM_Platform_02 = 38;

		public const int COORDS_LM_Credits_Platform_03 = 39;

		public const int COORDS_LM_Platform_03 = 40;

		public const int COORDS_LM_Credits_Platform_04 = 41;

		public const int COORDS_LM_Platform_04 = 42;

		public const int COORDS_LM_Credits_Platform_05 = 43;

		public const int COORDS_LM_Platform_05 = 44;

		public const int COORDS_LM_Credits_Platform_06 = 45;

		public const int COORDS_LM_Platform_06 = 46;

		public const int COORDS_LM_Credits_Platform_07 = 47;

		public const int COORDS_LM_Platform_07 = 48;

		public const int COORDS_LM_Credits_Platform_08 = 49;

		public const int COORDS_LM_Platform_08 = 50;

		public const int COORDS_LM_Credits_Platform_09 = 51;

		public const int COORDS_LM_Platform_09 = 52;

		public const int COORDS_LM_Credits_Platform_10 = 53;

		public const int COORDS_LM_Platform_10 = 54;

		public const int COORDS_LM_Credits_Platform_11 = 55;

		public const int COORDS_LM_Platform_11 = 56;

		public const int COORDS_LM_Credits_Platform_12 = 57;

		public const int COORDS_LM_Platform_12 = 58;

		public const int COORDS_LM_Credits_Platform_13 = 59;

		public const int COORDS_LM_Platform_13 = 60;

		public const int COORDS_LM_Credits_Platform_14 = 61;

		public const int COORDS_LM_Platform_14 = 62;

		public const int COORDS_LM_Credits_Platform_15 = 63;

		public const int COORDS_LM_Platform_15 = 64;

		public const int COORDS_LM_Credits_Platform_16 = 65;

		public const int COORDS_LM_Platform_16 = 66;

		public const int COORDS_Croc_FlyingPoint = 67;

		/// <summary>
		/// The hit entries count downward, so LM_Hit_n is 72 - n and LM_Hit_01 is 71. The swing
		/// entries that follow count upward, so LM_Swing_n is 71 + n.
		/// </summary>
		public const int COORDS_LM_Hit_04 = 68;

		public const int COORDS_LM_Hit_03 = 69;

		public const int COORDS_LM_Hit_02 = 70;

		public const int COORDS_LM_Hit_01 = 71;

		public const int COORDS_LM_Swing_01 = 72;

		public const int COORDS_LM_Swing_02 = 73;

		public const int COORDS_LM_Swing_03 = 74;

		public const int COORDS_LM_Swing_04 = 75;

		/// <summary>
		/// Dancing meerkat hits also count downward, so DancingMeerkat_Hit_n is 79 - n, and the
		/// edge entry follows at 79.
		/// </summary>
		public const int COORDS_DancingMeerkat_Hit_03 = 76;

		public const int COORDS_DancingMeerkat_Hit_02 = 77;

		public const int COORDS_DancingMeerkat_Hit_01 = 78;

		public const int COORDS_DancingMeerkat_Edge_01 = 79;

		public const int COORDS_Bonus_Meters = 80;

		public const int COORDS_LM_Credits_LineBet = 81;

		public const int COORDS_LM_Credits_tally = 82;

		public const int COORDS_LM_Bonus_tally = 83;

		public const int COORDS_LM_MeerkatsLeft = 84;

		public const int COORDS_MM_Water_Mask = 85;

		public const int COORDS_Infotext_10000_credits = 86;

		public const int COORDS_Infotext_Wild_All_Symbols = 87;

		public const int COORDS_Infotext_Lucky_Meerkat_Bonus = 88;

		public const int COORDS_Bonus_Scoreboard_Tally = 89;

		public const int COORDS_MM_Tally_BigWin = 90;

		public const int COORDS_MM_LineBet_Tally = 91;

		public const int COORDS_MM_Credits_Tally = 92;

		public const int COORDS_MM_Bonus_Tally = 93;

		public const int COORDS_MM_Final_Multiplier = 94;

		public const int COORDS_MM_Landing_Moto = 95;

		public const int COORDS_MM_Moto_Starting_Point = 96;

		/// <summary>
		/// The six croc entries are consecutive, so MM_Croc_n is 96 + n; MM_Croc_06 is 102.
		/// </summary>
		public const int COORDS_MM_Croc_01 = 97;

		public const int COORDS_MM_Croc_02 = 98;

		public const int COORDS_MM_Croc_03 = 99;

		public const int COORDS_MM_Croc_04 = 100;

		public const int COORDS_MM_Croc_05 = 101;

		public const int COORDS_MM_Croc_06 = 102;

		public const int COORDS_Overlay_Clip_rect = 103;

		public const int COORDS_TM_Tally = 104;

		/// <summary>
		/// Judge tally entries count downward, so DD_JudgeTally_n is 108 - n.
		/// </summary>
		public const int COORDS_DD_JudgeTally_03 = 105;

		public const int COORDS_DD_JudgeTally_02 = 106;

		public const int COORDS_DD_JudgeTally_01 = 107;

		public const int COORDS_Whale_BonusTitle = 108;

		public const int COORDS_Whale_CreditsBox = 109;

		public const int COORDS_Whale_CreditsBox_Tally = 110;

		public const int COORDS_Whale_BonusWon_Tally = 111;

		public const int COORDS_Whale_LineBet_Tally = 112;

		/// <summary>
		/// Whale symbols 1 to 10 each take three entries in a row: symbol, credits, then collect.
		/// For symbol k these are 110 + 3k, 111 + 3k and 112 + 3k, so symbol 10 gives 140, 141 and
		/// 142.
		/// </summary>
		public const int COORDS_Whale_sym_01 = 113;

		public const int COORDS_Whale_sym_credits_01 = 114;

		public const int COORDS_Whale_sym_collect_01 = 115;

		public const int COORDS_Whale_sym_02 = 116;

		public const int COORDS_Whale_sym_credits_02 = 117;

		public const int COORDS_Whale_sym_collect_02 = 118;

		public const int COORDS_Whale_sym_03 = 119;

		public const int COORDS_Whale_sym_credits_03 = 120;

		public const int COORDS_Whale_sym_collect_03 = 121;

		public const int COORDS_Whale_sym_04 = 122;

		public const int COORDS_Whale_sym_credits_04 = 123;

		public const int COORDS_Whale_sym_collect_04 = 124;

		public const int COORDS_Whale_sym_05 = 125;

		public const int COORDS_Whale_sym_credits_05 = 126;

		public const int COORDS_Whale_sym_collect_05 = 127;

		public const int COORDS_Whale_sym_06 = 128;

		public const int COORDS_Whale_sym_credits_06 = 129;

		public const int COORDS_Whale_sym_collect_06 = 130;

		public const int COORDS_Whale_sym_07 = 131;

		public const int COORDS_Whale_sym_credits_07 = 132;

		public const int COORDS_Whale_sym_collect_07 = 133;

		public const int COORDS_Whale_sym_08 = 134;

		public const int COORDS_Whale_sym_credits_08 = 135;

		public const int COORDS_Whale_sym_collect_08 = 136;

		public const int COORDS_Whale_sym_09 = 137;

		public const int COORDS_Whale_sym_credits_09 = 138;

		public const int COORDS_Whale_sym_collect_09 = 139;

		public const int COORDS_Whale_sym_10 = 140;

		public const int COORDS_Whale_sym_credits_10 = 141;

		public const int COORDS_Whale_sym_collect_10 = 142;

		public const int COORDS_End_Screen_Tally = 143;

		public const int COORDS_Whale_Final_Credits = 144;

		public const int COORDS_Whale_Final_Tally = 145;

		public const int COORDS_Big_Win_Tally = 146;

		/// <summary>
		/// COORDS_COUNT is one past COORDS_Big_Win_Tally at 146, so a new entry added at the end
		/// takes 147 and this count must rise to 148.
		/// </summary>
		public const int COORDS_COUNT = 147;
	}
}

/*
 * Integer constants that index the Dragons Fire arrays, states and asset tables. Each indexed
 * group runs from zero upward without gaps, and where a group ends in a COUNT it equals the
 * group's size, so it can size an array that the group indexes. The reel set uses ROW_COUNT to
 * turn a winning line's symbol count into reels. It also sizes its multiplier and frame sprite
 * arrays with the two PAYLINE counts and picks entries with the matching constants.
 */
using UnityEngine;
using IL2CPP = Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
	/// <summary>
	/// Enums used by Dragons Fire for readable coding practices.
	/// </summary>
	[IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.NullChecks, false)]
	[IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.ArrayBoundsChecks, false)]
	[IL2CPP.Il2CppSetOptionAttribute(IL2CPP.Option.DivideByZeroChecks, false)]
	public class DragonsFireHDSlotEnums
	{
      
		// --- APPWIDE DEFAULTS ---//
		public const int REEL_COUNT = 5;        // Number of reels in the slot.
		/// <summary>
		/// ShowExtraAnimation divides a line's symbol count by this to get the reels it spans: 12 /
		/// 4 = 3, 16 / 4 = 4, 20 / 4 = 5, matching the three frame cases; a full 5 x 4 grid is 20
		/// symbols, the count a Picture Pay requires.
		/// </summary>
		public const int ROW_COUNT = 4;         // Number of rows in the slot.

        public const int REEL_SET_COUNT = 4;
		/// <summary>
		/// Each overlay set sits 2 above its base set: MAIN 0 to MAIN_OVERLAY 2, FREE 1 to
		/// FREE_OVERLAY 3.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_MAIN_OVERLAY = 2;
		public const int REEL_SET_FREE_OVERLAY = 3;

		// --- Symbols --- //
		public const int SYMBOL_COUNT = 24;
		/// <summary>
		/// Dragons come in three colour blocks of four, A to D: orange 0-3, green 4-7, purple 8-11,
		/// so a colour's first symbol is 4 times its PICTURE_DRAGON value (green: 4 x 1 = 4).
		/// </summary>
		public const int SYMBOL_DRAGON_ORANGE_A = 0;
		public const int SYMBOL_DRAGON_ORANGE_B = 1;
		public const int SYMBOL_DRAGON_ORANGE_C = 2;
		public const int SYMBOL_DRAGON_ORANGE_D = 3;
		public const int SYMBOL_DRAGON_GREEN_A = 4;
		public const int SYMBOL_DRAGON_GREEN_B = 5;
		public const int SYMBOL_DRAGON_GREEN_C = 6;
		public const int SYMBOL_DRAGON_GREEN_D = 7;
		public const int SYMBOL_DRAGON_PURPLE_A = 8;
		public const int SYMBOL_DRAGON_PURPLE_B = 9;
		public const int SYMBOL_DRAGON_PURPLE_C = 10;
		public const int SYMBOL_DRAGON_PURPLE_D = 11;
		public const int SYMBOL_RING = 12;
		public const int SYMBOL_SILVER_DRAGON = 13;
		public const int SYMBOL_SWORD = 14;
		public const int SYMBOL_SCATTER = 15;
		public const int SYMBOL_BLANK = 16;
		/// <summary>
		/// The reel set compares GetSymbolImageIndex(4, 1) against this value when choosing between
		/// the plain and sparkle five-reel frames.
		/// </summary>
		public const int SYMBOL_BONUS_A = 17;
		public const int SYMBOL_BONUS_B = 18;
		public const int SYMBOL_BONUS_C = 19;
		public const int SYMBOL_BONUS_D = 20;
		/// <summary>
		/// These keep the orange, green, purple order, so subtracting 21 gives the matching
		/// PICTURE_DRAGON or MULTIPER_SYMBOL value (purple: 23 - 21 = 2).
		/// </summary>
		public const int SYMBOL_DRAGON_ORANGE_D_MULTIPLIER = 21;
		public const int SYMBOL_DRAGON_GREEN_D_MULTIPLIER = 22;
		public const int SYMBOL_DRAGON_PURPLE_D_MULTIPLIER = 23;

		// --- State ---//
		public const int STATE_PICTURE_OR_MIXED_PAY = 0;
		/// <summary>
		/// The bonus substates take 0-6 and the Picture or mixed pay substates continue at 7
		/// instead of restarting at 0.
		/// </summary>
		public const int SUBSTATE_BONUS_BELL_PLAY = 0;
		public const int SUBSTATE_BONUS_COUNTUP = 1;
		public const int SUBSTATE_BONUS_CLICK_TO_CONTINUE = 2;
		public const int SUBSTATE_BONUS_ANIMATION_DONE = 3;
		public const int SUBSTATE_BONUS_TRANS_OUT = 4;
		public const int SUBSTATE_BONUS_GUARANTEE = 5;
		public const int SUBSTATE_BONUS_TRANS_OUT_DONE = 6;

		public const int SUBSTATE_PICTURE_OR_MIXED_PAY_WAIT = 7;
		public const int SUBSTATE_PICTURE_OR_MIXED_PAY_START = 8;
		/// <summary>
		/// DONE has its own value, distinct from START, so a switch on substates can hold both cases,
		/// and an equality check on one does not match the other.
		/// </summary>
		public const int SUBSTATE_PICTURE_OR_MIXED_PAY_DONE = 9;

		// --- Bonus Pays ---//
		public const int PICTURE_DRAGON_ORANGE = 0;
		/// <summary>
		/// The reel set indexes its three dragon and flame sprites with these values, and with the
		/// same value picks ae_DragonTransitions when starting a transition; a dragon id of -1
		/// there means no Picture Pay dragon.
		/// </summary>
		public const int PICTURE_DRAGON_GREEN = 1;
		public const int PICTURE_DRAGON_PURPLE = 2;
		public const int PICTURE_TOTAL = 3;

		// --- Payline Types --- //
		public const int PAYLINE_MULTIPLIER_2X = 0;
		/// <summary>
		/// ShowPicturePayDragon maps a fifth-reel multiplier of 2, 3, 5, 10 or 100 to these
		/// indexes. Any other multiplier, including the default 1, has no entry, so no multiplier
		/// sprite fades in.
		/// </summary>
		public const int PAYLINE_MULTIPLIER_3X = 1;
		public const int PAYLINE_MULTIPLIER_5X = 2;
		public const int PAYLINE_MULTIPLIER_10X = 3;
		public const int PAYLINE_MULTIPLIER_100X = 4;
		public const int PAYLINE_MULTIPIER_COUNT = 5;

		/// <summary>
		/// ShowPaylineFrame takes 3REELS or 4REELS from the reel count. Five reels use
		/// 5REELS_SPARKLE only when there is no Picture Pay and that symbol is not BONUS_A, and
		/// 5REELS otherwise.
		/// </summary>
		public const int PAYLINE_FRAME_3REELS = 0;
		public const int PAYLINE_FRAME_4REELS = 1;
		public const int PAYLINE_FRAME_5REELS = 2;
		public const int PAYLINE_FRAME_5REELS_SPARKLE = 3;
		public const int PAYLINE_FRAME_COUNT = 4;

		// --- Bonus Select Bottom --- //
		public const int BOTTOM_BONUS_BOX_COUNT = 4;

		// --- Bonus Select Top --- //
		public const int MULTIPER_SYMBOL_DRAGON_ORANGE = 0;
		public const int MULTIPER_SYMBOL_DRAGON_GREEN = 1;
		public const int MULTIPER_SYMBOL_DRAGON_PURPLE = 2;

		// --- Cheating --- //
		public const int CHEAT_SYMBOL_OFF = 0;
		/// <summary>
		/// Cheat values start at 1 after OFF, so each dragon colour here is its PICTURE_DRAGON
		/// value plus 1 (green: 1 + 1 = 2).
		/// </summary>
		public const int CHEAT_SYMBOL_DRAGON_ORANGE = 1;
		public const int CHEAT_SYMBOL_DRAGON_GREEN = 2;
		public const int CHEAT_SYMBOL_DRAGON_PURPLE = 3;
		public const int CHEAT_SYMBOL_CASTLE = 4;
		public const int CHEAT_SYMBOL_BLANK = 5;
		public const int CHEAT_SYMBOL_COUNT = 6;

		// --- AE ---//
		public const int AE_BG_REELPLATE = 0;
		public const int AE_FS_REELPLATE = 1;
		public const int AE_HELP_00 = 2;
		public const int AE_HELP_01 = 3;
		public const int AE_HELP_02 = 4;
		public const int AE_HELP_03 = 5;
		public const int AE_SYM_BG_NO_X = 6;
		/// <summary>
		/// Subtracting 7 from a multiplier background gives its PAYLINE_MULTIPLIER index (2X: 7 - 7
		/// = 0, 100X: 11 - 7 = 4); NO_X at 6 has no such index.
		/// </summary>
		public const int AE_SYM_BG_2X = 7;
		public const int AE_SYM_BG_3X = 8;
		public const int AE_SYM_BG_5X = 9;
		public const int AE_SYM_BG_10X = 10;
		public const int AE_SYM_BG_100X = 11;
		/// <summary>
		/// Subtracting 12 gives the PICTURE_DRAGON value, and for the Picture Pay multipliers
		/// below, subtracting 15 gives the PAYLINE_MULTIPLIER index (10X: 18 - 15 = 3).
		/// </summary>
		public const int AE_PICTURE_DRAGON_ORANGE = 12;
		public const int AE_PICTURE_DRAGON_GREEN = 13;
		public const int AE_PICTURE_DRAGON_PURPLE = 14;
		public const int AE_PICTURE_PAY_2X = 15;
		public const int AE_PICTURE_PAY_3X = 16;
		public const int AE_PICTURE_PAY_5X = 17;
		public const int AE_PICTURE_PAY_10X = 18;
		public const int AE_PICTURE_PAY_100X = 19;
		public const int AE_REEL_ANTICIPATION = 20;
		public const int AE_TOP_BONUSES = 21;
		public const int AE_TOP_BONUSES_NOSCATTER = 22;
		public const int AE_TOP_BONUSES_SHINE = 23;
		public const int AE_SWIPE_DRAGON_ORANGE = 24;
		public const int AE_SWIPE_DRAGON_GREEN = 25;
		public const int AE_SWIPE_DRAGON_PURPLE = 26;
		public const int AE_TOUCH_TO_START = 27;
		public const int AE_BONUS_BOTTOM_MULTIPLIER = 28;
		public const int AE_BONUS_BOTTOM_SCATTER = 29;
		public const int AE_BONUS_BOTTOM_SPINS = 30;

		// --- Samples --- //
		public const int SND_INTRO = 0;
		public const int SND_DRAGON_ANTICIPATION_1 = 1;
		public const int SND_REEL_5_HIT = 2;
		public const int SND_REEL_5_MULTI = 3;
		public const int SND_BONUS_BANGUP_SPARKLE_LOOP = 4;
		public const int SND_BONUS_BANGUP_SPARKLE_STINGER = 5;
		public const int SND_DRAGONS_FIRE_FS_INTRO_LOOP2 = 6;
		public const int SND_DRAGONS_FIRE_FS_TUNE = 7;
		public const int SND_DRAGONS_FIRE_OUTRO = 8;
		public const int SND_DRAGON_AWARD_1A = 9;
		public const int SND_DRAGON_AWARD_1B = 10;
		public const int SND_DRAGON_AWARD_2A = 11;
		public const int SND_DRAGON_AWARD_2B = 12;
		public const int SND_DRAGON_AWARD_3A = 13;
		public const int SND_DRAGON_AWARD_3B = 14;
		public const int SND_DRAGON_AWARD_4A = 15;
		public const int SND_DRAGON_AWARD_4B = 16;
		public const int SND_DRAGON_ANTICIPATION_STOP_HIT = 17;
		public const int SND_CYMBAL_CRASH = 18;
		public const int SND_REEL_5_EXPANDED_PAY = 19;
		public const int SND_BOXING_BELL = 20;


		// --- Particles --- //
		public const int PARTICLE_FLAMES_ORANGE = 0;
		/// <summary>
		/// Flame particles 0-2 line up with PICTURE_DRAGON values, and frame particles 3-6 are
		/// PAYLINE_FRAME values plus 3 (5REELS_SPARKLE: 3 + 3 = 6).
		/// </summary>
		public const int PARTICLE_FLAMES_GREEN = 1;
		public const int PARTICLE_FLAMES_PURPLE = 2;

		public const int PARTICLE_FRAME_3REELS = 3;
		public const int PARTICLE_FRAME_4REELS = 4;
		public const int PARTICLE_FRAME_5REELS = 5;
		public const int PARTICLE_FRAME_5REELS_SPARKLE = 6;

        /// <summary>
        /// Firework particles go reel by reel, three per reel over four reels: index = 7 + 3 x
        /// (reel - 1) + (n - 1), so REEL3x2 = 7 + 6 + 1 = 14.
        /// </summary>
        public const int PARTICLE_FIREWORK_REEL1x1 = 7;
		public const int PARTICLE_FIREWORK_REEL1x2 = 8;
		public const int PARTICLE_FIREWORK_REEL1x3 = 9;

		public const int PARTICLE_FIREWORK_REEL2x1 = 10;
		public const int PARTICLE_FIREWORK_REEL2x2 = 11;
		public const int PARTICLE_FIREWORK_REEL2x3 = 12;

		public const int PARTICLE_FIREWORK_REEL3x1 = 13;
		public const int PARTICLE_FIREWORK_REEL3x2 = 14;
		public const int PARTICLE_FIREWORK_REEL3x3 = 15;

		public const int PARTICLE_FIREWORK_REEL4x1 = 16;
		public const int PARTICLE_FIREWORK_REEL4x2 = 17;
		public const int PARTICLE_FIREWORK_REEL4x3 = 18;

		// --- Asset Map --- //
		public const int LAYERS_SYM_BG_Fire_v2_Comp_1_SYM_BG_OrangeDragon_4 = 0;
		public const int LAYERS_SYM_BG_Fire_v2_Comp_1_SYM_Bonus_Number_Animation_Shine_01 = 1;
		public const int LAYERS_SYM_BG_Fire_v2_Comp_1_SYM_Bonus_Number_Animation_Shine_02 = 2;
		public const int LAYERS_SYM_BG_Fire_v2_Comp_1_SYM_Bonus_Number_Animation_Shine_03 = 3;
		public const int LAYERS_SYM_BG_Fire_v2_Comp_1_XX_SYM_X2 = 4;
		public const int LAYERS_SYM_BG_Fire_v2_Comp_1_COUNT = 5;

		public const int COORDS_gameWindow = 0;
		public const int COORDS_Coord_CEL_XX_Winstack = 1;
		public const int COORDS_Winstack_Logo = 2;
		/// <summary>
		/// The reel set reads this rectangle at construction as its first flame clip rect.
		/// </summary>
		public const int COORDS_Coord_ReelFrame = 3;
		/// <summary>
		/// The reel coordinates run backwards, so reel n sits at 9 - n (Reel_05 = 4), and the
		/// FRM_XX_ALT entries below at 14 - n (ALT_01 = 13).
		/// </summary>
		public const int COORDS_Coord_Reel_05 = 4;
		public const int COORDS_Coord_Reel_04 = 5;
		public const int COORDS_Coord_Reel_03 = 6;
		public const int COORDS_Coord_Reel_02 = 7;
		public const int COORDS_Coord_Reel_01 = 8;
		public const int COORDS_FRM_XX_ALT_05 = 9;
		public const int COORDS_FRM_XX_ALT_04 = 10;
		public const int COORDS_FRM_XX_ALT_03 = 11;
		public const int COORDS_FRM_XX_ALT_02 = 12;
		public const int COORDS_FRM_XX_ALT_01 = 13;
		public const int COORDS_Winstack_Bonus_Guarentee_Coord = 14;
		public const int COORDS_SYM_Rect = 15;
		public const int COORDS_Coord_SYM1 = 16;
		public const int COORDS_BNS_TRN_INF_Multiplier = 17;
		public const int COORDS_BNS_TRN_INF_Scatter = 18;
		public const int COORDS_BNS_TRN_INF_Spins = 19;
		public const int COORDS_Coord_MiniReelFrame = 20;
		/// <summary>
		/// Mini reel n sits at 20 + n and mini symbol n at 25 + n (SYM3 = 28).
		/// </summary>
		public const int COORDS_Coord_MiniReel_Reel1 = 21;
		public const int COORDS_Coord_MiniReel_Reel2 = 22;
		public const int COORDS_Coord_MiniReel_Reel3 = 23;
		public const int COORDS_Coord_MiniReel_Reel4 = 24;
		public const int COORDS_Coord_MiniReel_Reel5 = 25;
		public const int COORDS_Coord_MiniReel_SYM1 = 26;
		public const int COORDS_Coord_MiniReel_SYM2 = 27;
		public const int COORDS_Coord_MiniReel_SYM3 = 28;
		public const int COORDS_Coord_MiniReel_SYM4 = 29;
		public const int COORDS_Coord_MiniReel_SYM5 = 30;
		public const int COORDS_Coord_MiniReel_ScatterPay = 31;
		public const int COORDS_Coord_Winstack_PaysTally = 32;
		public const int COORDS_Coord_Winstack_Pays = 33;
		public const int COORDS_Coord_Winstack_MiniSYM1 = 34;
		public const int COORDS_Coord_Winstack_MiniSYM2 = 35;
		public const int COORDS_Coord_Winstack_MiniSYM3 = 36;
		public const int COORDS_Coord_Winstack_MiniSYM4 = 37;
		public const int COORDS_Coord_Winstack_MiniSYM5 = 38;
		public const int COORDS_Coord_Winstack_FreeSpinsText = 39;
		public const int COORDS_Coord_Winstack_FS_Tally = 40;
		public const int COORDS_Winstack_Line = 41;
		public const int COORDS_Winstack_number = 42;
		public const int COORDS_Coord_Winstack_BonusTriggered = 43;
		public const int COORDS_Coord_Winstack_TouchToStart = 44;
		/// <summary>
		/// These are out of numeric order, 04 and 05 first and then 03 down to 01, so no simple
		/// formula maps a symbol number to its index.
		/// </summary>
		public const int COORDS_Mini_Symbol_Coord_04 = 45;
		public const int COORDS_Mini_Symbol_Coord_05 = 46;
		public const int COORDS_Mini_Symbol_Coord_03 = 47;
		public const int COORDS_Mini_Symbol_Coord_02 = 48;
		public const int COORDS_Mini_Symbol_Coord_01 = 49;
		public const int COORDS_Mini_Symbol_Single_Coord = 50;
		public const int COORDS_BNS_TRN_Top_Multiplier = 51;
		public const int COORDS_BNS_TRN_Top_Scatter = 52;
		public const int COORDS_BNS_TRN_Top_Multiplier_Text = 53;
		public const int COORDS_BNS_TRN_Top_Scatter_Text = 54;
		public const int COORDS_BNS_TRN_Top_Spins_Text = 55;
		public const int COORDS_BNS_TRN_Top_Spins = 56;
		public const int COORDS_Winstack_BonusTriggered_Coord = 57;
		public const int COORDS_BNS_TRN_Bottom_bonus_Reel1 = 58;
		public const int COORDS_BNS_TRN_Bottom_bonus_Reel2 = 59;
		public const int COORDS_BNS_TRN_Bottom_bonus_Reel3 = 60;
		public const int COORDS_BNS_TRN_Bottom_bonus_Reel4 = 61;
		/// <summary>
		/// Equals the highest coordinate index plus one, 61 + 1, so it can size an array indexed by
		/// every COORDS value.
		/// </summary>
		public const int COORDS_COUNT = 62;
	}
}

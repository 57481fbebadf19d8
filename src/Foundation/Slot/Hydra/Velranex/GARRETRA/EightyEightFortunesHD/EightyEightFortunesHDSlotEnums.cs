/*
 * Holds the integer ids this slot uses for reel sets, bonuses, pick'em states, symbols, jackpot
 * levels, bat transitions, events, animations, sounds, art layers and screen rectangles. Most
 * groups count up from zero, and several end with a COUNT constant one past the last entry, usable
 * as an array size or loop bound. Values repeat across groups, so an id only means something
 * together with the table or call it is passed to. Every member is a compile-time constant, so the
 * class holds no state.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class EightyEightFortunesHDSlotEnums
	{
		//Physical Slot Machine Variables
		public const int REEL_COUNT = 5;
		/// <summary>
		/// These match the reel set constants the math class declares itself, where they index
		/// ReelProbs, SavedReelProbs and iStops. REEL_COUNT matches its NUM_REELS of 5, the length
		/// of each iStops row, so changing one side without the other makes the indices disagree.
		/// </summary>
		public const int REEL_SET_MAIN = 0;
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		// Bonus Ids
		public const int BONUS_FREE_SPINS = 0;
		/// <summary>
		/// Bonus ids run from 0 to BONUS_BABY_PICKEM = 4 with no COUNT entry, so nothing here marks
		/// the end of the range when a bonus is added.
		/// </summary>
		public const int BONUS_TRANS_IN = 1;
		public const int BONUS_CLICK_TO_CONTINUE = 2;
		public const int BONUS_RETRIGGER = 3;
		public const int BONUS_BABY_PICKEM = 4;

		//Baby Pickem states
		public const int PICKEM_INIT = 0;
		/// <summary>
		/// The numbering follows the listed order from 0 to 5 with no COUNT entry; PICKEM_END is
		/// the last value, so a table with one slot per state needs six.
		/// </summary>
		public const int PICKEM_PLAYER_PICKS = 1;
		public const int PICKEM_DOANYMATCH = 2;			// Reveal the AI Picks
		public const int PICKEM_MATCH_THREE = 3;        // Matching significance
		public const int PICKEM_TALLY = 4;              // Tally up prizes
		public const int PICKEM_END = 5;

		//Symbols
		public const int SYMBOL_WILD = 0;
		/// <summary>
		/// Ids 0 to 12 cover one wild, four gold symbols, the coin, six card ranks and the gong
		/// bonus; SYMBOL_COUNT = 13 is one past SYMBOL_GONG_BONUS.
		/// </summary>
		public const int SYMBOL_GOLD_PHOENIX = 1;
		public const int SYMBOL_GOLD_SHIP = 2;
		public const int SYMBOL_GOLD_TURTLE = 3;
		public const int SYMBOL_GOLD_INGOT = 4;
		public const int SYMBOL_COIN = 5;
		public const int SYMBOL_ACE = 6;
		public const int SYMBOL_KING = 7;
		public const int SYMBOL_QUEEN = 8;
		public const int SYMBOL_JACK = 9;
		public const int SYMBOL_TEN = 10;
		public const int SYMBOL_NINE = 11;
		public const int SYMBOL_GONG_BONUS = 12;
		public const int SYMBOL_COUNT = 13;

		//Progress Overlay Indices
		public const int PROGRESS_METER_MINI = 0;
		/// <summary>
		/// Meters run mini, minor, major, grand from 0 to 3, the same four values as the
		/// PRIZE_VALUE group below. MathClass.GetBabyPickemPrize returns a number in this same
		/// range.
		/// </summary>
		public const int PROGRESS_METER_MINOR = 1;      // Little
		public const int PROGRESS_METER_MAJOR = 2;      // Big
		public const int PROGRESS_METER_GRAND = 3;
		public const int PROGRESS_METER_COUNT = 4;

		// Transition
		// Fu Bat Flying
		public const int FU_BAT_FLYING_Reel1Row1 = 0;
		/// <summary>
		/// Nine positions cover three reels by three rows, numbered reel by reel as (reel - 1) * 3
		/// + (row - 1), so Reel2Row3 is 1 * 3 + 2 = 5. AE_FU_BAT_ANIM_00 to 08 below also has nine
		/// entries.
		/// </summary>
		public const int FU_BAT_FLYING_Reel1Row2 = 1;
		public const int FU_BAT_FLYING_Reel1Row3 = 2;
		public const int FU_BAT_FLYING_Reel2Row1 = 3;
		public const int FU_BAT_FLYING_Reel2Row2 = 4;
		public const int FU_BAT_FLYING_Reel2Row3 = 5;
		public const int FU_BAT_FLYING_Reel3Row1 = 6;
		public const int FU_BAT_FLYING_Reel3Row2 = 7;
		public const int FU_BAT_FLYING_Reel3Row3 = 8;
		public const int FU_BAT_FLYING_COUNT = 9;

		//Prize values, these should corrospond with the indicies of the Progress Overlay indices
		//this enumeration would be used for adding the appropriate value to the player balance.
		public const int PRIZE_VALUE_MINI = 0;
		public const int PRIZE_VALUE_MINOR = 1;
		public const int PRIZE_VALUE_MAJOR = 2;
		public const int PRIZE_VALUE_GRAND = 3;
		public const int PRIZE_VALUE_COUNT = 4;
		/// <summary>
		/// At -1 this lies outside 0 to PRIZE_VALUE_COUNT - 1, so it can mark no prize without
		/// clashing with a real level; it is not a valid index into a four-entry prize table.
		/// </summary>
		public const int PRIZE_NULL_VALUE = -1;

		// Specific Event Ids
		public const int EVENT_BABY_PICKEM_BEGIN = 0;
		/// <summary>
		/// These share the values 0 and 1 with many other groups, so they only make sense where an
		/// event id is expected.
		/// </summary>
		public const int EVENT_BABY_PICKEM_END = 1;

		// Animation Ids
		public const int AE_BG_REELPLATE = 0;
		/// <summary>
		/// Animation ids run from 0 to AE_JACKPOT_B = 32 with no COUNT entry. The coin flip, coin
		/// flip pulse and prize reveal groups each list mini, minor, major, grand in order, so the
		/// offset from each group's MINI entry equals the matching PRIZE_VALUE index:
		/// AE_PRIZE_REVEAL_MAJOR is 18 + 2 = 20.
		/// </summary>
		public const int AE_FS_REELPLATE = 1;
		public const int AE_SYM_WILD = 2;
		public const int AE_SYM_GONG_OVERLAY = 3;
		public const int AE_COIN_FLIP_MINI = 4;
		public const int AE_COIN_FLIP_MINOR = 5;
		public const int AE_COIN_FLIP_MAJOR = 6;
		public const int AE_COIN_FLIP_GRAND = 7;
		public const int AE_COIN_FLIP_PULSE_MINI = 8;
		public const int AE_COIN_FLIP_PULSE_MINOR = 9;
		public const int AE_COIN_FLIP_PULSE_MAJOR = 10;
		public const int AE_COIN_FLIP_PULSE_GRAND = 11;
		public const int AE_COIN_SELECT = 12;
		public const int AE_FREE_GAMES_LOOP = 13;
		public const int AE_FREE_GAMES_BACKGROUND = 14;
		public const int AE_FREE_GAMES_INTRO = 15;
		public const int AE_POT_IDLE = 16;
		public const int AE_POT_EXPLOSION = 17;
		public const int AE_PRIZE_REVEAL_MINI = 18;
		public const int AE_PRIZE_REVEAL_MINOR = 19;
		public const int AE_PRIZE_REVEAL_MAJOR = 20;
		public const int AE_PRIZE_REVEAL_GRAND = 21;
		public const int AE_FU_BAT_ANIM_00 = 22;
		public const int AE_FU_BAT_ANIM_01 = 23;
		public const int AE_FU_BAT_ANIM_02 = 24;
		public const int AE_FU_BAT_ANIM_03 = 25;
		public const int AE_FU_BAT_ANIM_04 = 26;
		public const int AE_FU_BAT_ANIM_05 = 27;
		public const int AE_FU_BAT_ANIM_06 = 28;
		public const int AE_FU_BAT_ANIM_07 = 29;
		public const int AE_FU_BAT_ANIM_08 = 30;
		public const int AE_JACKPOT_A = 31;
		public const int AE_JACKPOT_B = 32;

		// Sounds
		public const int SND_88F_SLOT_INTRO = 0;
		/// <summary>
		/// Sound ids follow a case-insensitive alphabetical order of the names, not the number in
		/// their suffix. SND_win1 = 29 is followed by SND_win10 to SND_win16 (30 to 36), and
		/// SND_win2 comes only at 37, so a win sound cannot be found by adding to SND_win1.
		/// </summary>
		public const int SND_alarm = 1;
		public const int SND_allup = 2;
		public const int SND_Bat_flying = 3;
		public const int SND_Bat_flying_gong_reel_1 = 4;
		public const int SND_Bat_flying_gong_reel_2 = 5;
		public const int SND_Bat_flying_gong_reel_3 = 6;
		public const int SND_Bat_flying_gong_reel_4 = 7;
		public const int SND_Bat_flying_gong_reel_5 = 8;
		public const int SND_Bat_flying_reel_stop = 9;
		public const int SND_coin_burst = 10;
		public const int SND_Coin_select = 11;
		public const int SND_coins_feature_sound = 12;
		public const int SND_countdown = 13;
		public const int SND_feature_trigger = 14;
		public const int SND_feature_wait = 15;
		public const int SND_gong_reel_1 = 16;
		public const int SND_gong_reel_2 = 17;
		public const int SND_gong_reel_3 = 18;
		public const int SND_gong_reel_4 = 19;
		public const int SND_gong_reel_5 = 20;
		public const int SND_grand_jackpot = 21;
		public const int SND_jackpot_hit = 22;
		public const int SND_lid_closing_long = 23;
		public const int SND_major_jackpot = 24;
		public const int SND_mini_jackpot = 25;
		public const int SND_minor_jackpot = 26;
		public const int SND_reel_stop = 27;
		public const int SND_ServiceButton_Click = 28;
		public const int SND_win1 = 29;
		public const int SND_win10 = 30;
		public const int SND_win11 = 31;
		public const int SND_win12 = 32;
		public const int SND_win13 = 33;
		public const int SND_win14 = 34;
		public const int SND_win15 = 35;
		public const int SND_win16 = 36;
		public const int SND_win2 = 37;
		public const int SND_win3 = 38;
		public const int SND_win4 = 39;
		public const int SND_win5 = 40;
		public const int SND_win6 = 41;
		public const int SND_win7 = 42;
		public const int SND_win8 = 43;
		public const int SND_win9 = 44;

		// Layers: idle pot animation
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Bottom = 0;
		/// <summary>
		/// Coins_n sits at 2 + n, and the shine layers run in reverse, from Shine_02 = 12 to
		/// Shine_00 = 14; COUNT = 15 is one past the last.
		/// </summary>
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_B0_Pot_Bottom_Sides = 1;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_00 = 2;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_01 = 3;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_02 = 4;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_03 = 5;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_04 = 6;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_05 = 7;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_06 = 8;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_07 = 9;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Coins_08 = 10;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Top = 11;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Shine_02 = 12;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Shine_01 = 13;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_BG_Pot_Shine_00 = 14;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Idle_Pot_Anim_COUNT = 15;

		// Layers: pot explosion
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Bottom = 0;
		/// <summary>
		/// Indices 0 to 11 repeat the idle pot's part names. After them, Yellow_Star_n sits at 15 +
		/// n, so star 16 is 31, and Coin_Select_n sits at 31 + n, so select 24 is 55. The coin glow
		/// at 56 is last, with COUNT = 57.
		/// </summary>
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_B0_Pot_Bottom_Sides = 1;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_00 = 2;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_01 = 3;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_02 = 4;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_03 = 5;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_04 = 6;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_05 = 7;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_06 = 8;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_07 = 9;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Coins_08 = 10;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_BG_Pot_Top = 11;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_B0_Pot_Top = 12;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_PLT_B0_Coin_Flip_Background_01 = 13;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_PLT_B0_Coin_Flip_Background_02 = 14;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_PLT_B0_Coin_Flip_Text = 15;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_01 = 16;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_02 = 17;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_03 = 18;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_04 = 19;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_05 = 20;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_06 = 21;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_07 = 22;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_08 = 23;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_09 = 24;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_10 = 25;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_11 = 26;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_12 = 27;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_13 = 28;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_14 = 29;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_15 = 30;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_XX_Yellow_Star_16 = 31;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_01 = 32;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_02 = 33;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_03 = 34;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_04 = 35;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_05 = 36;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_06 = 37;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_07 = 38;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_08 = 39;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_09 = 40;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_10 = 41;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_11 = 42;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_12 = 43;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_13 = 44;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_14 = 45;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_15 = 46;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_16 = 47;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_17 = 48;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_18 = 49;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_19 = 50;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_20 = 51;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_21 = 52;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_22 = 53;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_23 = 54;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_BG_Coin_Select_24 = 55;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_CEL_B0_Pot_Coin_Glow = 56;
		public const int LAYERS_Layouts_and_Pot_CEL_BG_Pot_Explosion_COUNT = 57;

		// Layers: jackpot meter
		public const int LAYERS_JackpotMeter_PLT_XX_Background_ATTACH_JackpotFont1 = 26;
		/// <summary>
		/// These two belong to the jackpot meter's own layer list and overlap the pot explosion's
		/// star indices 26 and 27, so each layer id is only valid against its own asset.
		/// </summary>
		public const int LAYERS_JackpotMeter_PLT_XX_Background_ATTACH_JackpotFont2 = 27;

		// Coordinates
		public const int COORDS_FRM_XX_04 = 0;
		/// <summary>
		/// The frame and coin rectangles are numbered against their suffix: FRM_XX_nn is 4 - nn and
		/// CEL_Coin_Rect_nn is 18 - nn, so Coin_Rect_11 is 7 and Coin_Rect_00 is 18.
		/// </summary>
		public const int COORDS_FRM_XX_03 = 1;
		public const int COORDS_FRM_XX_02 = 2;
		public const int COORDS_FRM_XX_01 = 3;
		public const int COORDS_FRM_XX_00 = 4;
		public const int COORDS_Symbol_Rect = 5;
		public const int COORDS_Gong_Symbol_Rect = 6;
		public const int COORDS_CEL_Coin_Rect_11 = 7;
		public const int COORDS_CEL_Coin_Rect_10 = 8;
		public const int COORDS_CEL_Coin_Rect_09 = 9;
		public const int COORDS_CEL_Coin_Rect_08 = 10;
		public const int COORDS_CEL_Coin_Rect_07 = 11;
		public const int COORDS_CEL_Coin_Rect_06 = 12;
		public const int COORDS_CEL_Coin_Rect_05 = 13;
		public const int COORDS_CEL_Coin_Rect_04 = 14;
		public const int COORDS_CEL_Coin_Rect_03 = 15;
		public const int COORDS_CEL_Coin_Rect_02 = 16;
		public const int COORDS_CEL_Coin_Rect_01 = 17;
		public const int COORDS_CEL_Coin_Rect_00 = 18;
		public const int COORDS_Prize_Font_Rect = 19;
		/// <summary>
		/// No constant here takes 20 or 21, so FullScreen_Rect is 22, and COORDS_COUNT = 23 still
		/// counts both unnamed slots.
		/// </summary>
		public const int COORDS_FullScreen_Rect = 22;
		public const int COORDS_COUNT = 23;
	}
}

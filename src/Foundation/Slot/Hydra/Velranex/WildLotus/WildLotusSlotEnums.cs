/*
 * Holds the integer and float constants of this slot game: reel, symbol, coordinate and bonus
 * indexes, celebration indexes and timings, and layer numbers inside animation compositions. The
 * celebration code uses CELEBRATIONS_COUNT to size its sprite arrays, indexes them with
 * CELEBRATIONS_BIG and CELEBRATIONS_HUGE, and adds the delay constants to PhantomGetTimeMS times.
 * The class has no state and is only read through its const members.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
	public class WildLotusSlotEnums
	{
		// reel sets
		public const int REEL_SET_MAIN = 0;
		/// <summary>
		/// REEL_SET_COUNT is one past the last reel-set index, so it can size arrays indexed by
		/// these sets.
		/// </summary>
		public const int REEL_SET_FREE = 1;
		public const int REEL_SET_COUNT = 2;

		// reel indexes
		public const int FIRST_REEL = 0;
		/// <summary>
		/// The reel indexes run 0 to 4, so LAST_REEL equals NUM_OF_REELS - 1.
		/// </summary>
		public const int SECOND_REEL = 1;
		public const int CENTER_REEL = 2;
		public const int FOURTH_REEL = 3;
		public const int LAST_REEL = 4;

		public const int NUM_VISIBLE_ROWS = 4;
		public const int NUM_OF_REELS = 5;

		// symbols
		public const int SYMBOL_WILD = 0;
		/// <summary>
		/// Symbols are consecutive from 0 to 12. SYMBOL_COUNT (13) is one past SYMBOL_BONUS and
		/// sizes per-symbol arrays.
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
		public const int SYMBOL_K = 11;
		public const int SYMBOL_BONUS = 12;
		public const int SYMBOL_COUNT = 13;

		//Game Coords
		public const int COORDS_CenterScreen = 0;
		/// <summary>
		/// These coordinate indexes are passed to the asset map's Coords lookup.
		/// COORDS_CenterScreen supplies the midpoint where every celebration sprite is placed.
		/// </summary>
		public const int COORDS_Trans_Doors_ClipRectCoord = 1;
		public const int COORDS_GameScreen = 2;
		public const int COORDS_SampleSymbolSize = 3;
		public const int COORDS_Reel_Rect_01 = 4;
		public const int COORDS_Reel_Rect_02 = 5;
		public const int COORDS_Reel_Rect_03 = 6;
		public const int COORDS_Reel_Rect_04 = 7;
		public const int COORDS_Reel_Rect_05 = 8;
		public const int COORDS_Infotext = 9;
		public const int COORDS_FontRect = 10;
		public const int COORDS_PaylineClipRectCoord = 11;
		public const int COORDS_Cel_CreditTallyRect = 12;
		public const int COORDS_FG_Trans_DoorsClipRect = 13;

		// Number of paylines
		public const int NUM_PAYLINES = 50;

		// Celebrations
		public const int CELEBRATIONS_COUNT = 2;
		/// <summary>
		/// Index into the celebration sprite arrays, which have CELEBRATIONS_COUNT entries. Index 0
		/// also selects the big-win column texture and sound, and any other index selects the huge
		/// ones.
		/// </summary>
		public const int CELEBRATIONS_BIG = 0;
		public const int CELEBRATIONS_HUGE = 1;

		public const float CELEBRATIONS_LEVEL_ONE = 10.0f;
		public const float CELEBRATIONS_LEVEL_TWO = 20.0f;
		public const float CELEBRATIONS_LEVEL_THREE = 40.0f;

		/// <summary>
		/// Must equal the length of the layer-order table in the celebration setup and the number
		/// of Scroll layers (2 to 10) below.
		/// </summary>
		public const int CELEBRATIONS_BIG_HUGE_WIN_TEXTURE_COUNT = 9;
		public const int CELEBRATIONS_COLUMN_COUNT = 2;
		public const float CELEBRATIONS_TIME_UNITL_EXIT = 2.0f;

		/// <summary>
		/// The reverse banner starts this long after the forward one, for example at T + 2500 for a
		/// trigger at T.
		/// </summary>
		public const float CELEBRATIONS_DELAY_BEFORE_REVERSE_PLAYS = 2500.0f;
		public const float CELEBRATIONS_DELAY_BEFORE_COINS = 1000.0f;
		/// <summary>
		/// Added to both the countup start and the paying-out sound time for celebration levels 1
		/// to 3, so the two stay aligned.
		/// </summary>
		public const float CELEBRATION_DELAY_FOR_SOUND = 4000.0f;

		// Bonus features
		public const int BONUS_FEATURE_WILD = 0;
		/// <summary>
		/// Bonus feature identifiers are consecutive from 0 to 6.
		/// </summary>
		public const int BONUS_FREE_SPINS_INTRO_ENTER = 1;
		public const int BONUS_FREE_SPINS_INTRO_EXIT = 2;
		public const int BONUS_FREE_SPINS = 3;
		public const int BONUS_FREE_SPINS_OUTRO_ENTER = 4;
		public const int BONUS_FREE_SPINS_OUTRO_EXIT = 5;
		public const int BONUS_BANNER = 6;

		// Transitions
		public const int NUM_TRANSITIONS = 2;

		//Royal
		public const float ROYAL_SYMBOL_SCALE_UP_TIME = 800.0f;
		public const float ROYAL_SYMBOL_SCALE_DOWN_TIME = 400.0f;
		public const float ROYAL_SYMBOL_SCALE_UP_AMOUNT = 1.2f;

		//Paylines
		public const float PAYLINE_CYCLE_TIME = 1500.0f;

		//Layers
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll01_2 = 2;
		/// <summary>
		/// Layer numbers are per composition. The Scroll layers 2 to 10 receive the celebration
		/// texture sprites in order, and Column 11 and 12 each receive their own column texture
		/// sprite.
		/// </summary>
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll02_3 = 3;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll03_4 = 4;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll04_5 = 5;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll05_6 = 6;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll06_7 = 7;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll07_8 = 8;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll08_9 = 9;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Scroll09_10 = 10;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Column_11 = 11;
		public const int LAYERS_Cel_Wins_ATTACH_Cel_Column_12 = 12;

		public const int LAYERS_Sym_FeatWild_Intro_ATTACH_SymFeatWild_Multiplier_17 = 17;
		public const int LAYERS_Sym_FeatWild_Intro_ATTACH_SymFeatWild_Multiplier_18 = 18;

		public const int LAYERS_Sym_FeatWild_Pay_ATTACH_SymFeatWild_Multiplier_4 = 4;
		public const int LAYERS_Sym_FeatWild_Pay_ATTACH_SymFeatWild_Multiplier_5 = 5;

		public const int LAYERS_Tran_In_ATTACH_FG_Bkg_0 = 0;
		/// <summary>
		/// Values repeat across groups, so choose a layer constant by the composition its group
		/// names rather than by its number.
		/// </summary>
		public const int LAYERS_Tras_In_ATTACH_FG_FeatOverlay_1 = 1;
		public const int LAYERS_Trans_In_ATTACH_DoorsInStatic_2 = 2;
		public const int LAYERS_Trans_In_ATTACH_BG_Bkg_10 = 10;
		public const int LAYERS_Trans_In_ATTACH_PressToStartStatic_11 = 11;
		public const int LAYERS_Trans_In_ATTACH_Leaves_12 = 12;
		public const int LAYERS_Trans_In_FG_Trigger_Infotext_13 = 13;

		public const int LAYERS_Trans_Out_ATTACH_FG_Bkg_0 = 0;
		public const int LAYERS_Trans_Out_ATTACH_FG_FeatOverlay_1 = 1;
		public const int LAYERS_Trans_Out_ATTACH_TallyStatic_2 = 2;
		public const int LAYERS_Trans_Out_ATTACH_BG_Bkg_10 = 10;
		public const int LAYERS_Trans_Out_ATTACH_PressToStartStatic_11 = 11;
		public const int LAYERS_Trans_Out_Attach_BG_FeatOverlay_12 = 12;
		public const int LAYERS_Trans_Out_ATTACH_DoorsInStatic_13 = 13;
		public const int LAYERS_Trans_Out_ATTACH_Leaves_14 = 14;
		public const int LAYERS_Trans_Out_BG_Infotext_15 = 15;
		public const int LAYERS_Trans_Out_FG_Trigger_Infotext_16 = 16;

		public const int LAYERS_Trans_PressToStart_Cel_TallyDoorLeft_7 = 7;
		public const int LAYERS_Trans_PressToStart_Cel_TallyDoorLeft_9 = 9;
		public const int LAYERS_Trans_PressToStart_Cel_TallyDoorRight_10 = 10;

		public const int LAYERS_Transitions_PressToStartStatic_Attach_BG_FeatOverlay = 0;
		public const int LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_10 = 10;
		public const int LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_11 = 11;
		public const int LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_12 = 12;
		public const int LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_13 = 13;
		public const int LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_14 = 14;
		public const int LAYERS_Transitions_PressToStartStatic_Cel_TallyLeaves_15 = 15;
		public const int LAYERS_Transitions_PressToStartStatic_Infotext = 16;

		public const int LAYERS_Trans_TallySatic_Cel_TallyDoorLeft_6 = 6;
		public const int LAYERS_Trans_TallySatic_Cel_TallyDoorLeft_8 = 8;
		public const int LAYERS_Trans_TallySatic_Cel_TallyDoorRight_9 = 9;

		public const int LAYERS_Cel_Cel_Tally_Tally_CreditsText_2 = 2;

		public const float MIN_TIME_FOR_INTRO_ENTER = 3000.0f;
		public const int LIMIT_VALUE_TO_PLAY_PRECOG = 7;
		public const float TIME_FOR_PRECOG_ANIMATION = 4000.0f;
		public const float ALPHA_LEVEL_FOR_BACKDROP = .35f;
		public const float BACKDROP_FADE_TIME = 500;
		public const float FREE_SPINS_ANTICIPATION_TIME = 1500.0f;

		public const int FEAT_WILD_REELS_TOTAL = 3;
		/// <summary>
		/// The middle of FEAT_WILD_REELS_TOTAL reels, indexed 0 to 2.
		/// </summary>
		public const int FEAT_WILD_REELS_CENTER_INDEX = 1;
		public const int FEAT_WILD_TOTAL_MULTIPLIERS = 5;

		public const float DELAY_TO_START_FREE_SPINS_ANTICIPATION = 2000.0f;
		public const float DELAY_BETWEEN_FG_INTRO_ANIMATION = 250.0f;
		public const float DELAY_BETWEEN_ANTICIPATION_PARTICLES = 500.0f;

		public const int FINAL_INTRO_FRAME = 59;

		public const int NUM_SPRITES_FOR_FIVE_OAK = 2;

		// Banner playback directions
		public const int BANNER_FORWARD = 0;
		/// <summary>
		/// The two values match the forward and flipped banner copies used by the celebrations.
		/// </summary>
		public const int BANNER_REVERSE = 1;

		public const int NUM_BONUS_SYMBOLS_FOR_FEATURE = 3;
		public const int NUM_SYMBOLS_FOR_FIVE_OAK = 5;
		public const int NUM_FREE_SPINS_AWARDED = 10;
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
	/// <summary>
	/// The names LightningJackpotsSlotGame reads, given by the values of this class that they stand
	/// for: the base game is reel set 0 of five stacked reels with three one-row sub-reels each
	/// (sub-reel id reel + 5 * row, one strip per window cell as the math model reads them), its
	/// symbols 0 to 9 are the wild and the nine pay symbols and 10 to 24 the game-in-game symbols;
	/// the fifteen game-in-game sets 1 to 15 have three reels of five rows, five gigs per
	/// jackpot colour, every fifth one from gig 1 paying on the diamond payline.
	/// </summary>
	public partial class LightningJackpotsSlotEnums
	{
		// Reel sets, reels and sub-reels of the base game.
		public const int BASE_GAME_SET_ID = REEL_SET_MAIN;
		public const int REEL_SET_ID_BASE_GAME = REEL_SET_MAIN;
		public const int INT_BASE_GAME_INDEX = REEL_SET_MAIN;
		public const int BASE_GAME_REEL_ID = REEL_ONE;
		public const int BASE_GAME_SUBREEL_ID = SUB_REEL_ZERO;
		public const int INT_LAST_SUBREEL_ID = SUB_REEL_TWO;
		public const int INT_NUM_REELS_LIGHTNING_BASE_GAME = NUMBER_REELS;
		public const int INT_NUM_SUBREELS_LIGHTNING = NUMBER_SUBREELS_PER_REEL;
		public const int INT_NUM_STACKED_REELS_LIGHTNING = NUMBER_SUBREELS_PER_REEL;
		public const int INT_SYMBOLS_PER_REEL_PER_SUBREEL = VISIBLE_ROWS_PER_STACKED_REEL;
		/// <summary>The row of a one-row sub-reel that shows its symbol.</summary>
		public const int INT_SYMBOL_POSITION_CENTER = FIRST_VISIBLE_ROW;
		/// <summary>Sub-reels stop top to bottom, so the last one ends the reel's landing.</summary>
		public const int INT_GIG_REEL_NUM_FINAL_LANDING_BASE_GAME_REEL = SUB_REEL_TWO;
		public const float INT_BASE_GAME_REEL_SPIN_SPEED = REEL_SPIN_SPEED;
		public const float INT_SLOW_DOWN_REELS_TIME = ANTICIPATED_REEL_SPIN_DURATION;
		public const int INT_HOW_SYMBLS_NEEDED_TO_LAND_FOR_LAST_REEL_TO_STOP_EARLY = NUMBER_GIG_SYMBOLS_NEEDED_TO_START_GIG_BONUS;
		public const int INT_NUM_PAYLINE_CONFIGS = REEL_SET_COUNT;
		public const int INT_TOTAL_NUM_SYMBOLS_IN_ALL_REEL_SETS = COLLECTIBLES_NUMBER_OF_SYMBOL_SPOTS;

		// Symbols of the base game.
		public const int INT_NUM_SYMBOLS_IN_BASE_GAME = SYMBOL_COUNT_MAIN;
		public const int INT_NUM_SYMBOLS_ANIMATING_OR_FIRST_GIG = SYMBOL_BASE_GIG_A;
		public const int INDEX_OF_SYMBOL_WILD = SYMBOL_BASE_WILD;
		/// <summary>A landed wild is the plasma generator the plasma wild bonus spreads from.</summary>
		public const int INDEX_OF_SYMBOL_PLASMA_GEN = SYMBOL_BASE_WILD;
		public const int INDEX_OF_SYMBOL_BLIMP = SYMBOL_BASE_SYM_A_BLIMP;
		public const int INDEX_OF_SYMBOL_TOWER = SYMBOL_BASE_SYM_B_TOWER;
		public const int INDEX_OF_SYMBOL_KITE = SYMBOL_BASE_SYM_C_KITE;
		public const int INDEX_OF_SYMBOL_JAR = SYMBOL_BASE_SYM_D_JAR;
		public const int INDEX_OF_SYMBOL_LBUG = SYMBOL_BASE_SYM_E_FLY;
		public const int INDEX_OF_SYMBOL_LIGHTBULB = SYMBOL_BASE_SYM_F_BULB;
		public const int INDEX_OF_SYMBOL_SW = SYMBOL_BASE_SYM_G_SWITCH;
		public const int INDEX_OF_SYMBOL_KEY = SYMBOL_BASE_SYM_H_KEY;
		public const int INDEX_OF_SYMBOL_BELL_WITHOUT_LIGHTNING = SYMBOL_BASE_SYM_I_BELL;

		// Bonus rounds.
		public const int ID_PLASMA_WILD_BONUS_ROUND = BONUS_PLASMA_WILD;
		public const int ID_GIG_TRANSITION_TO_GAME_IN_GAME = BONUS_GIG_SCALES_IN;
		public const int ID_GAME_IN_GAME_TALLY = BONUS_GIG_TALLY;
		public const int ID_GIG_ROUND = BONUS_GIG;
		public const int ID_GIG_TRANSITION_IN = BONUS_GIG_LIGHTNING_TRANSITION_IN;
		public const int ID_GIG_TRANSITION_OUT = BONUS_GIG_LIGHTNING_TRANSITION_OUT;

		// The game-in-game sets.
		public const int INT_FIRST_GIG_REEL_SET_INDEX = REEL_SET_GIG_A;
		public const int INT_NUM_GIG_REELS_PLUS_BASE_GAME = REEL_SET_COUNT;
		public const int INT_NUM_REELS_ON_GIG = GIG_REEL_COUNT;
		public const int INT_NUM_SYMBOLS_PER_GIG_REEL = GIG_VISIBLE_ROW_COUNT;
		public const int INT_NUM_PAYLINES_PLAYED_ON_GIG = 1;
		public const int INT_NUM_GIGS_PER_DENOM = GIG_SYMBOL_COUNT_PER_ROW;
		public const int INT_GIG_LEVEL_INDEX_MOD_PERCENT_OF_DIAMOND_PAYLINES = 1;
		/// <summary>
		/// A gig's id is its reel + 5 * its row: ids of one reel differ by a multiple of five, and
		/// SortTheGigList moves the lower of them ahead, looking one and two places on.
		/// </summary>
		public const int INT_NUM_GIG_REELS = GIG_SYMBOL_COUNT_PER_ROW;
		public const int INT_GIG_REEL_NUM_ROW_ADJACENT_UNDER = 0;
		public const int INT_SECOND_REEL_TO_SORT_GIG_IDS_FROM = 1;
		public const int INT_THIRD_REEL_TO_SORT_GIG_IDS_FROM = 2;
		/// <summary>
		/// Rows of a gig reel (the five visible rows are 1 to 5): the middle row is the star
		/// payline, the rows above and below it on the middle reel the diamond's points. Symbol 0
		/// pays most; a diamond gig's symbols past FINAL_SYMBOL_INDEX_FOR_DIAMOND_GIGS are blanks.
		/// </summary>
		public const int INT_STAR_INDEX_POS_FOR_CHECKING_HIGHEST_PAYING_SYMBOLS_LANDING = 3;
		public const int INT_DIAMOND_INDEX_POS_FOR_CHECKING_HIGHEST_PAYING_SYMBOLS_LANDING = 2;
		public const int INT_DIAMOND_INDEX_POS_FOR_CHECKING_HIGHEST_PAYING_SYMBOLS_LANDING_2 = 4;
		public const int INT_POSITION_OF_SYMBOL_ON_DIAMOND_PAYLINE = 3;
		public const int INT_0_SYMBOLS_AS_INDEX_NUMB = 0;
		public const int INT_LOWEST_VALUED_SYMBOL_IN_GIG = FINAL_SYMBOL_INDEX_FOR_DIAMOND_GIGS;
		/// <summary>Counts of landed gig reels: the middle one, the wind-up before the last, all three.</summary>
		public const int INT_NUM_ACTIVE_GIG_REELS_BEFORE_MOST_RIGHT_STOPS = GIG_REEL_COUNT - 1;
		public const int INT_PLAY_GIG_WINDUP_ON_HIGHEST_PAYING_REEL_LAND_NUM = GIG_REEL_COUNT - 1;
		public const int INT_PLAY_GIG_BANGUP_ON_HIGHEST_PAYING_SYMBOL_LAND_NUM = GIG_REEL_COUNT;
		public const int INT_END_STOPPING_GIG_TIMER = GIG_REEL_COUNT;
		public const int INT_GIG_HELP_PAGE_AECOMP_LAYER_TO_REP_WITH_HELP_PAGE = LAYERS_GiG_HelpPage_Attach_HelpGig;
		public const int INT_GIG_HELP_PAGE_AECOMP_LAYER_TO_SET_COLOR_OF = LAYERS_GiG_HelpPage_ReelFrameGlow;

		// Durations in milliseconds.
		public const float INT_DELAY_BEFORE_GIG_HELP_PAGES_SHOW = STANDARD_GFX_FADE;
		public const float INT_DEFAULT_GIG_TALLY_DURATION = GIG_LARGE_TALLY_DISPLAY_DURATION;
		public const float INT_GIG_TALLY_IDLE_TO_IDLE_DURATION = STANDARD_SFX_FADE;
		public const float INT_INTRO_FADE_OUT_DURATION = FADE_OUT_INTRO_MUSIC;
	}
}

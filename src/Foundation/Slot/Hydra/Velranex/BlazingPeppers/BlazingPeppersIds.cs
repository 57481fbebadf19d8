namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BlazingPeppers
{
	// Names the game reads; the values are the numbers of BlazingPeppersSlotEnums where it names
	// the same thing.

	public partial class BlazingPeppersSlotGame
	{
		// Bonus ids (the BONUS_ numbers). FREE_GAMES is the feature won in the base game,
		// MORE_FREE_GAMES the one won during free spins.
		public const int BONUS_TYPE_FIVE_OF_A_KIND = BlazingPeppersSlotEnums.BONUS_FIVE_OF_A_KIND;
		public const int BONUS_TYPE_FREE_SPINS = BlazingPeppersSlotEnums.BONUS_FREE_SPINS;
		public const int BONUS_TYPE_TRANS_IN_A = BlazingPeppersSlotEnums.BONUS_TRANS_IN_A;
		public const int BONUS_TYPE_TRANS_OUT_A = BlazingPeppersSlotEnums.BONUS_TRANS_OUT_A;
		public const int BONUS_TYPE_TRANS_IN_B = BlazingPeppersSlotEnums.BONUS_TRANS_IN_B;
		public const int BONUS_TYPE_TRANS_OUT_B = BlazingPeppersSlotEnums.BONUS_TRANS_OUT_B;
		public const int BONUS_TYPE_FREE_GAMES_TOUCH_TO_START = BlazingPeppersSlotEnums.BONUS_TOUCH_TO_START;
		public const int BONUS_TYPE_JACKPOT = BlazingPeppersSlotEnums.BONUS_JACKPOT;
		public const int BONUS_TYPE_MORE_FREE_GAMES = BlazingPeppersSlotEnums.BONUS_FREE_SPIN_FEATURE;
		public const int BONUS_TYPE_FREE_GAMES = BlazingPeppersSlotEnums.BONUS_FREE_SPIN_FEATURE_FROM_MAIN;

		// Celebration tiers, as InitCelebrations sets their thresholds (10 and 75).
		public const int CELEBRATION_TYPE_BASE_HOT_WIN = 1;
		public const int CELEBRATION_TYPE_BASE_BIG_WIN = 2;
	}

	public partial class BlazingPeppersBonus
	{
		/// <summary>
		/// Bullseyes on each wild-reel meter; the meter's bullseye coordinates are the ones just
		/// before its frame.
		/// </summary>
		public const int NUM_METER_BULLSEYES = BlazingPeppersSlotEnums.BULLSEYES_TO_LOCK_A_REEL;
	}

	public partial class BlazingPeppersMathModel
	{
		/// <summary>
		/// Mystery jackpot result when no jackpot block was hit; the minor and major follow.
		/// </summary>
		public const int MYSTERY_BLOCK_POSITION_NOT_HIT = BlazingPeppersSlotEnums.MATH_NO_JACKPOT;

		// Transition timings (milliseconds).
		public const float TRANS_OUT_A_TIME = 1500f;
		public const float TRANS_OUT_B_TIME = 500f;
		public const float START_FREE_SPIN_MUSIC_FROM_TRANS_OUT_A_TIME = 1000f;
	}

	public partial class BlazingPeppersAssetMap
	{
		// Layers of the wild symbol composition that get the pooled wild sprites.
		public const int AE_COMP_LAYER_SYM_WILD_A = BlazingPeppersSlotEnums.LAYERS_BG_Sym_WILD_ATTACH_Sym_WildA;
		public const int AE_COMP_LAYER_SYM_WILD_B = BlazingPeppersSlotEnums.LAYERS_BG_Sym_WILD_ATTACH_Sym_WildB;
	}

	/// <summary>
	/// Symbol ids handled by name. M, the other unclipped (oversized) symbol beside A, has no
	/// name in the SYMBOL_ table; it is taken as B, the next picture symbol.
	/// </summary>
	public static class BlazingPeppersSymbol
	{
		public const int WILD = BlazingPeppersSlotEnums.SYMBOL_WILD;
		public const int A = BlazingPeppersSlotEnums.SYMBOL_A;
		public const int M = BlazingPeppersSlotEnums.SYMBOL_B;
		public const int BONUS = BlazingPeppersSlotEnums.SYMBOL_BONUS;
		public const int NUM_TYPES = BlazingPeppersSlotEnums.SYMBOL_COUNT;
	}

	/// <summary>
	/// Coordinate slots and reel dimensions. The four lockable reels lock from the right: the
	/// first lock uses meter 1 and the last reel, the fourth meter 4 and the second reel.
	/// </summary>
	public static class BlazingPeppersCoords
	{
		public const int NUM_REELS = BlazingPeppersSlotEnums.NUM_OF_REELS;
		public const int NUM_VISIBLE_ROWS = BlazingPeppersSlotEnums.NUM_OF_VISIBLE_ROWS;
		public const int REEL_SYMBOLS = BlazingPeppersSlotEnums.COORDS_SymbolSize;
		public const int REEL_PLATE = BlazingPeppersSlotEnums.COORDS_AllReelsRect;
		public const int PROGRESSIVE_MAJOR = BlazingPeppersSlotEnums.COORDS_BG_MajorJackpot_Fontrect;
		public const int PROGRESSIVE_MINOR = BlazingPeppersSlotEnums.COORDS_BG_MinorJackpot_Fontrect;
		public const int HOT_BIG_COUNTUP = BlazingPeppersSlotEnums.COORDS_Tally_Fontrect;
		public const int BUTTON_CREDIT_0 = BlazingPeppersSlotEnums.COORDS_GameScreen;
		public const int LOGO_FREEGAME = BlazingPeppersSlotEnums.COORDS_FullScreen;
		public const int BONUS_METER_REEL6 = BlazingPeppersSlotEnums.COORDS_FG_Meter1_Frame;
		public const int BONUS_METER_REEL5 = BlazingPeppersSlotEnums.COORDS_FG_Meter2_Frame;
		public const int BONUS_METER_REEL4 = BlazingPeppersSlotEnums.COORDS_FG_Meter3_Frame;
		public const int BONUS_METER_REEL3 = BlazingPeppersSlotEnums.COORDS_FG_Meter4_Frame;
		public const int REEL_NEXT_6 = BlazingPeppersSlotEnums.COORDS_Reel5;
		public const int REEL_NEXT_5 = BlazingPeppersSlotEnums.COORDS_Reel4;
		public const int REEL_NEXT_4 = BlazingPeppersSlotEnums.COORDS_Reel3;
		public const int REEL_NEXT_3 = BlazingPeppersSlotEnums.COORDS_Reel2;
	}

	/// <summary>
	/// Asset sets of the asset map: Main is the base game ("BG_" assets), the other the free
	/// games ("FG_").
	/// </summary>
	public enum PhantomAssetMapTypes
	{
		Main,
		Free
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSilentPack
{
	/// <summary>
	/// Sizes and symbol ids the slot game reads from the math model: those of TheSilentPackSlotEnums
	/// (a 5 by 4 grid, the 40 lines of UNIT_LINE_BET, the wild, A and bonus symbols) and its
	/// payline cycle time.
	/// </summary>
	public partial class TheSilentPackMathModel
	{
		public const int NUM_REELS = TheSilentPackSlotEnums.REELS_COUNT;
		public const int REEL_HEIGHT = TheSilentPackSlotEnums.ROWS_COUNT;
		public const int NUM_LINES = TheSilentPackSlotEnums.UNIT_LINE_BET;
		public const int NUM_SYMS = TheSilentPackSlotEnums.SYMBOL_COUNT;
		public const int SYM_WILD = TheSilentPackSlotEnums.SYMBOL_WILD;
		public const int SYM_A = TheSilentPackSlotEnums.SYMBOL_A;
		public const int BONUS = TheSilentPackSlotEnums.SYMBOL_BONUS;
		public const float SPIN_TIME_PER_PAYLINE = TheSilentPackSlotEnums.PAYLINE_CYCLE_DURATION;
	}

	/// <summary>
	/// Coordinate and layer indices the slot game reads from the asset map. Coordinates are those of
	/// TheSilentPackSlotEnums (the payglass covers the game screen, the world's mid point is the
	/// screen centre); each layer index is the LAYERS_ constant of the particle or font the game
	/// puts on that layer (TEXT the *_02EFX particle, LIGHTING the *_01EFX one, SPACING the tally
	/// font); the free-spin wild's 1X layers are its "Two" art and first sparks, hidden for the top
	/// multiplier, its 2X layers the "Three" art and second sparks, hidden for the 2X multiplier.
	/// </summary>
	public partial class TheSilentPackAssetMap
	{
		public const int POINT_SYMBOLREELAREA = TheSilentPackSlotEnums.COORDS_CenterScreen;
		public const int RECT_PAYGLASS = TheSilentPackSlotEnums.COORDS_GameScreen;
		public const int RECT_REEL_01 = TheSilentPackSlotEnums.COORDS_Reel_01;
		public const int RECT_SYMBOL_TILE = TheSilentPackSlotEnums.COORDS_SampleSymbolSize;

		public const int IM_INDEX_INDWIND_3 = TheSilentPackSlotEnums.LAYERS_IntroMovie_IntroMovie_ATTACH_IM_01EFX_4;
		public const int IM_INDEX_INDWIND_7 = TheSilentPackSlotEnums.LAYERS_IntroMovie_IntroMovie_ATTACH_IM_02EFX_12;

		public const int FG_INTRO_ENTER_INDEX_TEXT = TheSilentPackSlotEnums.LAYERS_FG_Intro_Enter_ATTACH_IntroEnter_02EFX_1;
		public const int FG_INTRO_ENTER_INDEX_LIGHTING = TheSilentPackSlotEnums.LAYERS_FG_Intro_Enter_ATTACH_IntroEnter_01EFX_3;
		public const int FG_INTRO_IDLE_INDEX_TEXT = TheSilentPackSlotEnums.LAYERS_FG_Intro_Idle_ATTACH_IntroIdle_02EFX_1;
		public const int FG_INTRO_IDLE_INDEX_LIGHTING = TheSilentPackSlotEnums.LAYERS_FG_Intro_Idle_ATTACH_IntroIdle_01EFX_4;
		public const int FG_INTRO_EXIT_INDEX_TEXT = TheSilentPackSlotEnums.LAYERS_FG_Intro_Exit_ATTACH_IntroExit_02EFX_1;
		public const int FG_INTRO_EXIT_INDEX_LIGHTING = TheSilentPackSlotEnums.LAYERS_FG_Intro_Exit_ATTACH_IntroExit_01EFX_3;

		public const int FG_OUTRO_ENTER_INDEX_TEXT = TheSilentPackSlotEnums.LAYERS_FG_Outro_Enter_ATTACH_OutroEnter_02EFX_7;
		public const int FG_OUTRO_ENTER_INDEX_LIGHTING = TheSilentPackSlotEnums.LAYERS_FG_Outro_Enter_ATTACH_OutroEnter_01EFX_1;
		public const int FG_OUTRO_ENTER_INDEX_SPACING = TheSilentPackSlotEnums.LAYERS_FG_Outro_Enter_ATTACH_Font_8;
		public const int FG_OUTRO_IDLE_INDEX_TEXT = TheSilentPackSlotEnums.LAYERS_FG_Outro_Idle_ATTACH_OutroIdle_02EFX_8;
		public const int FG_OUTRO_IDLE_INDEX_LIGHTING = TheSilentPackSlotEnums.LAYERS_FG_Outro_Idle_ATTACH_OutroIdle_01EFX_1;
		public const int FG_OUTRO_IDLE_INDEX_SPACING = TheSilentPackSlotEnums.LAYERS_FG_Outro_Idle_ATTACH_Font_9;
		public const int FG_OUTRO_EXIT_INDEX_TEXT = TheSilentPackSlotEnums.LAYERS_FG_Outro_Exit_ATTACH_OutroExit_02EFX_8;
		public const int FG_OUTRO_EXIT_INDEX_LIGHTING = TheSilentPackSlotEnums.LAYERS_FG_Outro_Exit_ATTACH_OutroExit_01EFX_1;
		public const int FG_OUTRO_EXIT_INDEX_SPACING = TheSilentPackSlotEnums.LAYERS_FG_Outro_Exit_ATTACH_Font_9;

		public const int FG_RETRIGGER_INDEX_BACKGROUND = TheSilentPackSlotEnums.LAYERS_FG_Retrigger_ATTACH_Retrigger_01EFX_0;
		public const int FG_RETRIGGER_INDEX_LASER = TheSilentPackSlotEnums.LAYERS_FG_Retrigger_ATTACH_Retrigger_02EFX_6;

		public const int FG_SYM_WILD_PAY_1_INDEX_1X = TheSilentPackSlotEnums.LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_Two_1;
		public const int FG_SYM_WILD_PAY_1_INDEX_2X = TheSilentPackSlotEnums.LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_Three_2;
		public const int FG_SYM_WILD_PAY_1_INDEX_SPARKS_1X = TheSilentPackSlotEnums.LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_01_3;
		public const int FG_SYM_WILD_PAY_1_INDEX_SPARKS_2X = TheSilentPackSlotEnums.LAYERS_FG_Sym_Wild_Pay_FG_Sym_Wild_02_4;
	}

	/// <summary>
	/// The two reel sets (main and free spins) as the slot game counts them.
	/// </summary>
	public enum PayMode
	{
		Main = TheSilentPackSlotEnums.REEL_SET_MAIN,
		Free = TheSilentPackSlotEnums.REEL_SET_FREE,
		Total = TheSilentPackSlotEnums.REEL_SET_COUNT
	}

	public static class Constants
	{
		public const int MAX_PAYMODES = (int)PayMode.Total;
	}

	/// <summary>
	/// Bonus unique ids: the BONUS_ values of TheSilentPackSlotEnums, which are the ids the game
	/// gives each bonus it queues.
	/// </summary>
	public enum Bonuses
	{
		WildMultiplier = TheSilentPackSlotEnums.BONUS_WILD_MULTIPLIER,
		FreeSpinsTransInA = TheSilentPackSlotEnums.BONUS_FREE_SPINS_TRANS_IN_A,
		FreeSpinsTransInB = TheSilentPackSlotEnums.BONUS_FREE_SPINS_TRANS_IN_B,
		FreeSpinsTransOutA = TheSilentPackSlotEnums.BONUS_FREE_SPINS_TRANS_OUT_A,
		FreeSpinsTransOutB = TheSilentPackSlotEnums.BONUS_FREE_SPINS_TRANS_OUT_B,
		FreeSpins = TheSilentPackSlotEnums.BONUS_FREE_SPINS,
		Retrigger = TheSilentPackSlotEnums.BONUS_RETRIGGER
	}

	/// <summary>
	/// Free-spin wild multipliers, by value (the cheat shows the value with an "X"); the top one is
	/// the highest of TheSilentPackSlotEnums' multipliers, whose wild art is "Three".
	/// </summary>
	public enum PickType
	{
		OneXWild = TheSilentPackSlotEnums.MULTIPLIER_1X,
		TwoXWild = TheSilentPackSlotEnums.MULTIPLIER_2X,
		FourXWild = TheSilentPackSlotEnums.MULTIPLIER_3X
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitUltraPaysSunDragon
{
	// Id sets the game reads as enums; the values are the numbers of
	// QuickHitUltraPaysSunDragonSlotEnums where it names the same thing.

	internal partial class QuickHitUltraPaysSunDragonSlotEnums
	{
		/// <summary>
		/// Event ids of the pick'em buttons, one per button.
		/// </summary>
		public const int BONUS_GUESS_LOWER = 0;
		public const int BONUS_GUESS_UPPER = NUM_PICK_EM_BUTTONS - 1;
	}

	/// <summary>
	/// The six pick'em prize kinds (the PICKEM_TYPE_ numbers, in the order of the box colours);
	/// WILD is the wild pick.
	/// </summary>
	public enum QuickHitUltraPaysSunDragonPrizeTypes
	{
		WILD = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_WILD,
		GOLDEN_SUN = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_A,
		HOT_MOJO = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_B,
		MIGHTY_MOONBOW = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_C,
		GUARDIAN_PEARL = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_D,
		BLESSED_JADE = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_E,
		SACRED_DRAGON = QuickHitUltraPaysSunDragonSlotEnums.PICKEM_TYPE_F
	}

	public enum QuickHitUltraPaysSunDragonConstants
	{
		/// <summary>
		/// A prize kind picked this many times is won.
		/// </summary>
		THREE_IN_A_ROW = 3,
		PICKEM_WINDOW_ID_BASE_CURTAINS = QuickHitUltraPaysSunDragonSlotEnums.CHEAT_WINDOW_BASE_CURTAIN,
		PICKEM_WINDOW_ID_WAYS_BUCKET = QuickHitUltraPaysSunDragonSlotEnums.CHEAT_WINDOW_WAYS_PICKEM,
		/// <summary>
		/// The window after the last pick'em cheat window, where the walk wraps to 0.
		/// </summary>
		NEUTRAL_PICKEM_WINDOW_ID = 2,
		NUMBER_OF_CHEATING_BUTTONS = 3,
		/// <summary>
		/// Title, prompt, the 25 base curtain configurations and reset.
		/// </summary>
		NUMBER_OF_CURTAINS_FOR_PICKEM = 28,
		/// <summary>
		/// Title, prompt, buckets 0 to 15, eight blanks, wild and reset.
		/// </summary>
		NUMBER_OF_BUTTONS_FOR_WAYS_CHEATING = 28,
		NUMBER_OF_PICKEM_BUTTONS = QuickHitUltraPaysSunDragonSlotEnums.NUM_PICK_EM_BUTTONS
	}

	/// <summary>
	/// Bonus ids and pick'em sub-states of the bonus state machine.
	/// </summary>
	public enum BonusIDs
	{
		FREE_SPINS = QuickHitUltraPaysSunDragonSlotEnums.BONUS_FREE_SPINS,
		JACKPOT = QuickHitUltraPaysSunDragonSlotEnums.BONUS_JACKPOT,
		PICKEM = QuickHitUltraPaysSunDragonSlotEnums.BONUS_PICK_EM,
		RETRIGGER = QuickHitUltraPaysSunDragonSlotEnums.BONUS_RETRIGGER,
		PICKEM_TRANS_IN = QuickHitUltraPaysSunDragonSlotEnums.SUBSTATE_PICK_EM_TRANS_IN,
		PICKEM_WAIT_FOR_INPUT = QuickHitUltraPaysSunDragonSlotEnums.SUBSTATE_PICK_EM_WAIT_FOR_USER_INPUT,
		PICKEM_REVEAL_SELECTION = QuickHitUltraPaysSunDragonSlotEnums.SUBSTATE_PICK_EM_REVEAL_SELECTION,
		PICKEM_REVEAL_UNSELECTED = QuickHitUltraPaysSunDragonSlotEnums.SUBSTATE_PICK_EM_REVEAL_UNSELECTED,
		PICKEM_YOU_WON = QuickHitUltraPaysSunDragonSlotEnums.SUBSTATE_PICK_EM_YOU_WON,
		TRANS_OUT = QuickHitUltraPaysSunDragonSlotEnums.SUBSTATE_TRANS_OUT
	}

	public enum QuickHitUltraPaysSunDragonSymbols
	{
		WILD = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_WILD,
		BONUS_DRAGON = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_BONUS,
		QUICK_PAY_SUN_DRAGON = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_QUICK_HIT,
		NUM_SYMS = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_COUNT,
		/// <summary>
		/// Symbols seen per spin for the collectables: the always-visible 5 x 3 window.
		/// </summary>
		COLLECT_SEEN = QuickHitUltraPaysSunDragonSlotEnums.NUM_OF_REELS * QuickHitUltraPaysSunDragonSlotEnums.NUM_ROWS_ALWAYS_VISIBLE
	}

	/// <summary>
	/// Symbol ids in the order of the asset map's name list.
	/// </summary>
	public enum SYMID
	{
		SYM_A = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_A,
		SYM_C = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_C,
		SYM_BONUS = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_BONUS,
		SYM_QUICKPAY = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_QUICK_HIT,
		NUM_SYMIDS = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_COUNT
	}

	public enum QuickHitUltraPaysSunDragonReelSetTypes
	{
		BASE_1 = QuickHitUltraPaysSunDragonSlotEnums.REEL_SET_BASE,
		BONUS = QuickHitUltraPaysSunDragonSlotEnums.REEL_SET_FREE_SPINS,
		NUM_REEL_SETS = QuickHitUltraPaysSunDragonSlotEnums.REEL_SET_COUNT
	}

	/// <summary>
	/// Curtain configurations give each reel 3 to 6 open rows; this is the lowest.
	/// </summary>
	public enum QuickHitUltraPaysSunDragonReelStops
	{
		CURTAIN_3_ROWS = 3
	}

	public enum QuickHitUltraPaysSunDragonDimensions
	{
		IMPLIED_NUM_COLUMNS = QuickHitUltraPaysSunDragonSlotEnums.NUM_OF_REELS,
		IMPLIED_NUM_ROWS_TOTAL = QuickHitUltraPaysSunDragonSlotEnums.NUM_TOTAL_ROWS,
		IMPLIED_NUM_ROWS_PER_REEL = QuickHitUltraPaysSunDragonSlotEnums.NUM_TOTAL_ROWS,
		IMPLIED_MIN_ROWS = QuickHitUltraPaysSunDragonSlotEnums.NUM_ROWS_ALWAYS_VISIBLE,
		IMPLIED_MAX_ROWS = QuickHitUltraPaysSunDragonSlotEnums.NUM_TOTAL_ROWS
	}

	public static class qqQuickHitUltraPaysSunDragonGlobal
	{
		/// <summary>
		/// Payline animations by symbol id: the pay box (the first symbol's) and the bonus-symbol
		/// curtain; SIZE is the symbol count, as the payline renderer keeps one list per symbol.
		/// </summary>
		public enum LineSymbol
		{
			PAY_BOX,
			PAY_BON_CUR = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_BONUS,
			SIZE = QuickHitUltraPaysSunDragonSlotEnums.SYMBOL_COUNT
		}
	}

	/// <summary>
	/// Row filters of the collectables filter table.
	/// </summary>
	public enum CollectibleFilters
	{
		COLLECTIBLES,
		BONUS
	}

	public enum AssetMapCoord
	{
		REEL_ROW_RECT = QuickHitUltraPaysSunDragonSlotEnums.COORDS_5x6ReelSetCoord
	}

	public enum QuickHitUltraPaysSunDragonRectEnums
	{
		/// <summary>
		/// First of the 30 pick'em button rects (the firework coordinates, one per button).
		/// </summary>
		PICKEM_BUTTON_0_BASE = QuickHitUltraPaysSunDragonSlotEnums.COORDS_Firework_Coord1
	}
}

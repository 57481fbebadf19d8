namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone
{
	/// <summary>
	/// Id sets the game reads as enums; where a flat constant above names the same thing, the enum
	/// takes its value.
	/// </summary>
	public partial class MichaelJacksonIconLeaveMeAloneSlotEnums
	{
		/// <summary>
		/// Rows searched by GetSymbolRow from the first rendered row: the visible rows.
		/// </summary>
		public const int ITERATIONS_TALL = NUM_OF_VISIBLE_ROWS;

		public enum REEL_SET_TYPE
		{
			TALL_LOGO = REEL_SET_BASE,
			LMA = REEL_SET_LEAVE_ME_ALONE,
			BOOM_BOX = REEL_SET_BOOM_BOX
		}

		/// <summary>
		/// Symbol ids; the song symbols are the paying symbols from A on, BONUS and
		/// ADD_ONE_FREE_GAME the two bonus symbols, BOOM_BOX and LEAVE_ME_ALONE the two extra wilds.
		/// </summary>
		public enum SYMBOL_ID
		{
			WILD_BASE = SYMBOL_WILD,
			REMIX = SYMBOL_A,
			DUET = SYMBOL_B,
			THRILLER = SYMBOL_C,
			BEAT_IT = SYMBOL_D,
			BILLIE_JEAN = SYMBOL_E,
			SMOOTH_CRIMINAL = SYMBOL_F,
			BONUS = SYMBOL_BONUS_WH,
			ADD_ONE_FREE_GAME = SYMBOL_BONUS_FG,
			BOOM_BOX = SYMBOL_WILD_ALT,
			LEAVE_ME_ALONE = SYMBOL_WILD_EXT
		}

		/// <summary>
		/// Highest symbol a bad-wild cheat bin may name.
		/// </summary>
		public enum SYMBOL_CHEAT
		{
			HIGHEST = SYMBOL_J
		}

		/// <summary>
		/// Reels of the cheat probability tables: the three reels the feature uses, then the two
		/// others.
		/// </summary>
		public enum REEL_ID
		{
			FIRST = 0,
			MIDDLE = 1,
			LAST = 2,
			EXTRA0 = 3,
			EXTRA1 = 4,
			NUMBER_REELS = NUM_OF_REELS
		}

		public enum REEL_LIST_ID
		{
			FIRST = 0,
			NUMBER_REEL_PROB_LIST = 1
		}

		/// <summary>
		/// Visible rows, top to bottom, numbered as the reels number their rows (the first visible
		/// one is DEFAULT_FIRST_VISIBLE_ROW, the first rendered row of a reel of six rows).
		/// </summary>
		public enum ROW_ID
		{
			FIRST = DEFAULT_FIRST_VISIBLE_ROW,
			CENTER = DEFAULT_FIRST_VISIBLE_ROW + 1,
			LAST = DEFAULT_FIRST_VISIBLE_ROW + NUM_OF_VISIBLE_ROWS - 1
		}

		public enum FREE_GAME_TYPE
		{
			LEAVE_ME_ALONE = FREE_GAMES_TYPE_LEAVE_ME_ALONE,
			BOOM_BOX = FREE_GAMES_TYPE_BOOM_BOX,
			// The free-games cheat table (GenerateFreeSpinsCheatingTrigger) holds a third
			// trigger after the two kinds, at index 2.
			NUMBER_FREE_GAME_TYPES = 3
		}

		public enum BONUS_ID
		{
			LMA_BASE = BONUS_FREE_SPINS_LEAVE_ME_ALONE,
			BOOM_BOX_BASE = BONUS_FREE_SPINS_BOOM_BOX
		}

		public enum PICK_EM_CHEAT_WINDOW
		{
			WHEEL = CHEAT_WINDOW_WHEEL,
			BAD_WILD = CHEAT_WINDOW_BAD_WILDS,
			CREDIT_PICKEM = CHEAT_WINDOW_CREDIT_PICKEM,
			NUMBER_WINDOWS = CHEAT_WINDOW_COUNT
		}
	}
}

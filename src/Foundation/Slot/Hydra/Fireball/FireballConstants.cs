namespace RENNOTIA.Foundation.Slot.Hydra.Fireball
{
	/// <summary>
	/// Numbers of the Fireball slot: the main reel set and the eight game-in-game reel sets that
	/// follow it, main-game symbols, bonus states of the fireball bonus, and timings. The ids are the
	/// ones of FireballSlotEnums where both name the same thing.
	/// </summary>
	public static class FireballConstants
	{
		public const int REEL_SET_GAME = FireballSlotEnums.REEL_SET_MAIN;
		public const int REEL_SET_BLAZING_SEVENS = FireballSlotEnums.REEL_SET_GIG_BLAZING_7S;
		public const int REEL_SET_BONUS_FRENZY = FireballSlotEnums.REEL_SET_GIG_BONUS_FRENZY;
		public const int REEL_SET_DIAMOND_LINE = FireballSlotEnums.REEL_SET_GIG_DIAMOND_LINE;
		public const int REEL_SET_DOUBLE_JACKPOT = FireballSlotEnums.REEL_SET_GIG_DOUBLE_JACKPOT;
		public const int REEL_SET_TRIPLE_BONUS_FRENZY = FireballSlotEnums.REEL_SET_GIG_TRIPLE_BONUS_FRENZY;
		public const int REEL_SET_TRIPLE_JACKPOT = FireballSlotEnums.REEL_SET_GIG_TRIPLE_JACKPOT;
		public const int REEL_SET_FIREBALL_FRENZY = FireballSlotEnums.REEL_SET_GIG_FIREBALL_FRENZY;
		public const int REEL_SET_SEVEN_TIMES_PAY = FireballSlotEnums.REEL_SET_GIG_7X;

		/// <summary>
		/// Game-in-game reel sets are 1 to MINIGAMES_COUNT; MINIGAME_START_INDEX is one past the
		/// last of them.
		/// </summary>
		public const int MINIGAMES_COUNT = 8;
		public const int MINIGAME_START_INDEX = REEL_SET_GAME + MINIGAMES_COUNT + 1;

		public const int REEL_COUNT = FireballSlotEnums.NUM_OF_REELS;
		public const int MAIN_GAME_REEL_COUNT = FireballSlotEnums.NUM_OF_REELS;
		public const int MAIN_GAME_REEL_ROWS = FireballSlotEnums.NUM_OF_VISIBLE_ROWS;

		/// <summary>
		/// Every symbol of the main game and the mini reels shares one id space.
		/// </summary>
		public const int SYMBOLS_GAME_COUNT = FireballSlotEnums.SYMBOL_COUNT;

		public const int SYMBOL_ROUND_WILD = FireballSlotEnums.SYMBOL_WILD;
		public const int SYMBOL_7 = FireballSlotEnums.SYMBOL_A;
		public const int SYMBOL_BAR = FireballSlotEnums.SYMBOL_B;
		public const int SYMBOL_BELL = FireballSlotEnums.SYMBOL_C;
		public const int SYMBOL_FIREBALL = FireballSlotEnums.SYMBOL_FEATURE;

		/// <summary>
		/// Fireball symbols needed on the main reels to start the game-in-game bonus.
		/// </summary>
		public const int MIN_SYMBOLS_ON_REELS_IN_GAME_IN_GAME = 3;

		public const float FADE_TIME_BG_MUSIC = 1000f;
		public const float FB_GIG_PAYTABLE_TRANSITION_TIME = 750f;

		public enum RoundID
		{
			FIREBALL_BONUS = FireballSlotEnums.BONUS_FIREBALL
		}

		/// <summary>
		/// In the order the bonus runs through them, as the FIREBALL_BONUS_ states of
		/// FireballSlotEnums.
		/// </summary>
		public enum BonusStates
		{
			IDLE_STATE = FireballSlotEnums.FIREBALL_BONUS_NONE,
			TRANS_IN_STATE = FireballSlotEnums.FIREBALL_BONUS_TRANSIN,
			GIG_TRANS_IN_STATE = FireballSlotEnums.FIREBALL_BONUS_GIG_TRANSIN,
			GIG_PAYTABLE_TRANS_IN_STATE = FireballSlotEnums.FIREBALL_BONUS_GIG_PAY_TRANSIN,
			GIG_SPIN_STATE = FireballSlotEnums.FIREBALL_BONUS_GIG_SPIN,
			GIG_WIN_STATE = FireballSlotEnums.FIREBALL_BONUS_GIG_PAY,
			GIG_RESPIN_STATE = FireballSlotEnums.FIREBALL_BONUS_GIG_RESPIN,
			GIG_PAYTABLE_TRANS_OUT_STATE = FireballSlotEnums.FIREBALL_BONUS_GIG_PAY_TRANSOUT,
			TRANS_OUT_STATE = FireballSlotEnums.FIREBALL_BONUS_TRANSOUT
		}

		public enum PaylineIndex
		{
			PAYLINE_40 = 40
		}

		/// <summary>
		/// The free-spin cheat stops hold one reel set, the main one.
		/// </summary>
		public enum FreeSpins
		{
			REEL_SET_INDEX = 0,
			COUNT = 1
		}
	}
}

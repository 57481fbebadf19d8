namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
	/// <summary>
	/// What a train cart carries, as the math model writes it into a train: -1 an open (empty)
	/// cart, or the symbol the cart drops, which the slot game and the asset map's carried-symbol
	/// pools know by its symbol id (13 the locked wild a free-spin train drops, 14 the bonus wild
	/// whose drops the game counts towards free spins). The community chest a cart drops is that
	/// bonus wild too, and a reel cell that already shows one takes no second.
	/// </summary>
	public partial class MonopolyReelRailroadsMathModel
	{
		private const int SYMBOL_OPEN = (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.EMPTY_CART;
		private const int SYMBOL_WILD = (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_LOCKED;
		private const int SYMBOL_BACKGROUND_BONUS = (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_BONUS;
		private const int SYMBOL_COMMUNITY_CHEST = (int)MonopolyReelRailroadsAssetMap.CONNECTABLE_TYPES.WILD_BONUS;
	}

	public partial class MonopolyReelRailroadsAssetMap
	{
		/// <summary>
		/// Reel symbol ids of MonopolyReelRailroadsSlotEnums, in the order of the asset map's tile
		/// map names.
		/// </summary>
		public enum SYMBOL_NAMES
		{
			LP_WILD = MonopolyReelRailroadsSlotEnums.SYMBOL_WILD,
			LP_BONUS = MonopolyReelRailroadsSlotEnums.SYMBOL_BONUS,
			LP_SPECIAL = MonopolyReelRailroadsSlotEnums.SYMBOL_SPECIAL,
			LP_WILD_LOCKED = MonopolyReelRailroadsSlotEnums.SYMBOL_STICKY_WILD,
			LP_WILD_BONUS = MonopolyReelRailroadsSlotEnums.SYMBOL_BONUS_WILD
		}

		/// <summary>
		/// What a cart is or carries: the symbols the carried-symbol pools hold (0, 13, 14), an
		/// open cart (-1, which carries nothing and takes a plain cart from the pool) and the engine
		/// cart type.
		/// </summary>
		public enum CONNECTABLE_TYPES
		{
			EMPTY_CART = -1,
			WILD = MonopolyReelRailroadsSlotEnums.SYMBOL_WILD,
			WILD_LOCKED = MonopolyReelRailroadsSlotEnums.SYMBOL_STICKY_WILD,
			WILD_BONUS = MonopolyReelRailroadsSlotEnums.SYMBOL_BONUS_WILD,
			ENGINE = MonopolyReelRailroadsSlotEnums.TRAIN_CART_TYPE_ENGINE
		}
	}

	public partial class MonopolyReelRailroadsBonusManager
	{
		/// <summary>
		/// Bonus unique ids, the BONUS_*_ID values of MonopolyReelRailroadsSlotEnums.
		/// </summary>
		public enum BONUS_TYPES
		{
			TRANSITION_IN_ENTER = MonopolyReelRailroadsSlotEnums.BONUS_FREE_SPINS_TRANS_IN_ENTER_ID,
			TRANSITION_IN_EXIT = MonopolyReelRailroadsSlotEnums.BONUS_FREE_SPINS_TRANS_IN_EXIT_ID,
			FREE_SPINS = MonopolyReelRailroadsSlotEnums.BONUS_FREE_SPINS_ID,
			TRANSITION_OUT_ENTER = MonopolyReelRailroadsSlotEnums.BONUS_FREE_SPINS_TRANS_OUT_ENTER_ID,
			TRANSITION_OUT_EXIT = MonopolyReelRailroadsSlotEnums.BONUS_FREE_SPINS_TRANS_OUT_EXIT_ID,
			RETRIGGER = MonopolyReelRailroadsSlotEnums.BONUS_FREE_SPINS_RETRIGGER_ID,
			SPECIAL_TRAIN_CART = MonopolyReelRailroadsSlotEnums.BONUS_SPECIAL_SYMBOL_FEATURE_ID
		}
	}

	/// <summary>
	/// The base and free-spin reel sets.
	/// </summary>
	public enum GAMESET_IDS
	{
		BASE = MonopolyReelRailroadsSlotEnums.REEL_SET_MAIN,
		FREE = MonopolyReelRailroadsSlotEnums.REEL_SET_FREE
	}

	/// <summary>
	/// Celebration levels 1 to 9 in the order the game adds its samples, as the sibling games
	/// (TheSlotSyndicate, OuijaBoardOfFortune) number them.
	/// </summary>
	public enum CELEBRATION_TYPES
	{
		REGULAR = 1,
		BIG_WIN = 2,
		HUGE_WIN = 3,
		EPIC_WIN = 4,
		MONSTER_WIN = 5,
		SMALL_JACKPOT = 6,
		BIG_JACKPOT = 7,
		HUGE_JACKPOT = 8,
		MEGA_JACKPOT = 9
	}
}

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	// Ids the pieces of GameOfLifePayDaySlotGame name. The sub-state ids are the SUBSTATE_ ids of
	// GameOfLifePayDaySlotEnums, which key the enter, update and exit tables (InitPreAssetVariables
	// pairs each name with the state method of its step); a name the tables don't hold follows
	// from the step its caller moves on to. The bonus ids are the BONUS_ ids, as the bonus switch
	// of UpdateBonus lists them.

	/// <summary>
	/// Bonus sub-states as the tables name them.
	/// </summary>
	public enum MessageType
	{
		GameOfLife_GameBoardIntro = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_INTRO,
		GameOfLife_GameBoardSpace = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_DISPLAY,
		GameOfLife_GameBoardMove = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_MOVE_CAR,
		GameOfLife_GameBoardBillboard = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_BILLBOARD,
		GameOfLife_GameBoardOutro = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_OUTRO,
		GameOfLife_GreatPeggini = GameOfLifePayDaySlotEnums.SUBSTATE_PEGGINI_INTRO,
		GameOfLife_FirstClassMail = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_INTRO,
		GameOfLife_FirstClassUpgradeCounter = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMPER_UP,
		GameOfLife_FirstClassUpgradeCounterReset = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMPER_DOWN,
		GameOfLife_FirstClassCardFlip = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_CARD_FLIP_START,
		GameOfLife_FirstClassUpgrade = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_CHANGE_SYMBOLS,
		GameOfLife_FirstClassMailOutro = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_CARD_FLIP_END,
		GameOfLife_FreeThrow = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_INTRO,
		GameOfLife_FreeThrowShoot = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_SHOOTING_ANIMATION,
		GameOfLife_FreeThrowWild = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_SHOW_WILD_REEL_OVERLAY,
		GameOfLife_FreeThrowUpgrade = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_CHANGE_SYMBOLS,
		GameOfLife_FreeThrowOutro = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_OUTRO,
		GameOfLife_CareerDayPicker = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_LIFE_TRANSITION,
		GameOfLife_CareerUpgradeStart = GameOfLifePayDaySlotEnums.SUBSTATE_POST_FREE_SPINS_CAREER_UPGRADE_START_ANIMATION,
		GameOfLife_CareerUpgrade = GameOfLifePayDaySlotEnums.SUBSTATE_POST_FREE_SPINS_CAREER_UPGRADE_CHANGE_CAREER_LEVEL
	}

	/// <summary>
	/// Sub-states the game board, Peggini and first class steps switch to. After the car has
	/// moved the billboard follows (CHOOSE_CHIT); after the last stamp the card flip starts
	/// (FLASH_UPGRADED_SYMBOLS_REPLACE).
	/// </summary>
	public static class GameOfLifePayDaySubstate
	{
		public const int INVALID = GameOfLifePayDaySlotEnums.SUBSTATE_INVALID;
		public const int BOARD_GAME_INTRO = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_INTRO;
		public const int BOARD_GAME_DISPLAY = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_DISPLAY;
		public const int BOARD_GAME_MOVE_CAR = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_MOVE_CAR;
		public const int BOARD_GAME_CHOOSE_CHIT = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_BILLBOARD;
		public const int BOARD_GAME_OUTRO = GameOfLifePayDaySlotEnums.SUBSTATE_GAMEBOARD_OUTRO;
		public const int PEGGINI_GAME_INTRO = GameOfLifePayDaySlotEnums.SUBSTATE_PEGGINI_INTRO;
		public const int FIRST_CLASS_INTRO = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_INTRO;
		public const int FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMP_UP = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMPER_UP;
		public const int FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMP_DOWN = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMPER_DOWN;
		public const int FIRST_CLASS_FLASH_UPGRADED_SYMBOLS_REPLACE = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_CARD_FLIP_START;
	}

	/// <summary>
	/// Sub-states the first class, free throw and career day steps switch to. The card flip start
	/// moves on to the change-symbols step (CARD_FLIP_TO_END), which leads to the per-reel flash
	/// of the card flip end (CHANGE_SYMBOL_ON_SCREEN, entered once per reel). The free throw waits
	/// after the wild overlay in its change-symbols step. The career day bonus starts with the
	/// pegs (CAREER_DAY_ENTER, also where the life transition leads on entry) and leaves through
	/// its trans out (LEAVE_BONUS, where the life transition leads on exit).
	/// </summary>
	public static class Substates
	{
		public const int PACK_FIRST_CLASS_CARD_FLIP_TO_END = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_CHANGE_SYMBOLS;
		public const int PACK_FIRST_CLASS_CHANGE_SYMBOL_ON_SCREEN = GameOfLifePayDaySlotEnums.SUBSTATE_FIRST_CLASS_CARD_FLIP_END;
		public const int FREE_THROW_INTRO = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_INTRO;
		public const int FREE_THROW_SHOOT_ANIMATION = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_SHOOTING_ANIMATION;
		public const int FREE_THROW_SHOW_WILD_OVERLAY = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_SHOW_WILD_REEL_OVERLAY;
		public const int FREE_THROW_WAIT_AFTER_OVERLAY = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_CHANGE_SYMBOLS;
		public const int FREE_THROW_MOVE_PEG = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_MOVE_PEG;
		public const int FREE_THROW_OUTRO_START = GameOfLifePayDaySlotEnums.SUBSTATE_FREE_THROW_OUTRO;
		public const int CAREER_DAY_ENTER = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_PEGS_ENTER;
		public const int CAREER_DAY_WAIT_FOR_PICK = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_WAIT_FOR_PICK;
		public const int CAREER_DAY_REVEAL_PICK = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_ANIMATE_PICK;
		public const int LEAVE_BONUS = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_TRANS_OUT;
	}

	/// <summary>
	/// Sub-states the career day end and the post-free-spins career upgrade switch to. After the
	/// pick the life transition runs with bTransOut set (TransOut); Finished is "no sub-state".
	/// </summary>
	public enum iCurrentBonusSubstate
	{
		Finished = GameOfLifePayDaySlotEnums.SUBSTATE_INVALID,
		TransOut = GameOfLifePayDaySlotEnums.SUBSTATE_CAREER_DAY_LIFE_TRANSITION,
		PostFreeSpinsCareerUpgradeStart = GameOfLifePayDaySlotEnums.SUBSTATE_POST_FREE_SPINS_CAREER_UPGRADE_START_ANIMATION,
		PostFreeSpinsCareerUpgradeChangeCareerLevel = GameOfLifePayDaySlotEnums.SUBSTATE_POST_FREE_SPINS_CAREER_UPGRADE_CHANGE_CAREER_LEVEL
	}

	/// <summary>
	/// Bonus unique ids. The board features run in wheel result order from GREAT_PEGGINI;
	/// GAME_OF_LIFE is the wheel spinner.
	/// </summary>
	public enum BonusSubState
	{
		BOARD = GameOfLifePayDaySlotEnums.BONUS_GAME_BOARD,
		GREAT_PEGGINI = GameOfLifePayDaySlotEnums.BONUS_PEGGINI,
		FIRST_CLASS = GameOfLifePayDaySlotEnums.BONUS_FIRST_CLASS,
		FREE_THROW = GameOfLifePayDaySlotEnums.BONUS_FREE_THROW,
		ALL_BRIDGE_BUNNIES = GameOfLifePayDaySlotEnums.BONUS_ALL_BUNNIES,
		CAREER_DAY = GameOfLifePayDaySlotEnums.BONUS_CAREER_DAY,
		BIG_WIN_DRUMMIN = GameOfLifePayDaySlotEnums.BONUS_BIGWIN,
		FREE_SPINS = GameOfLifePayDaySlotEnums.BONUS_FREE_SPINS,
		TRANS_IN = GameOfLifePayDaySlotEnums.BONUS_TRANS_IN,
		TRANS_OUT = GameOfLifePayDaySlotEnums.BONUS_TRANS_OUT,
		RETRIGGER = GameOfLifePayDaySlotEnums.BONUS_RETRIGGER,
		PAYDAY_AWARDS = GameOfLifePayDaySlotEnums.BONUS_PAYDAYAWARD,
		GAME_OF_LIFE = GameOfLifePayDaySlotEnums.BONUS_WHEEL_SPINNER,
		BROADCAST_SPECIAL_EVENT = GameOfLifePayDaySlotEnums.BONUS_BROADCAST_SPECIAL_AWARD,
		POST_FREE_SPINS_CAREER_UPGRADE = GameOfLifePayDaySlotEnums.BONUS_POST_FREE_SPINS_CAREER_UPGRADE,
		MYSTERY_AWARDS = GameOfLifePayDaySlotEnums.BONUS_DISPLAY_MYSTERY_AWARD
	}

	/// <summary>
	/// Board space bonus: the career day space (105), which belongs to no career and has no
	/// billboard.
	/// </summary>
	public enum GameOfLifePayDayBoardBonus
	{
		SPOTLIGHT = GameOfLifePayDaySlotEnums.BONUS_CAREER_DAY
	}

	/// <summary>
	/// Wheel results the cheats force (the WHEEL_RESULT_ ids).
	/// </summary>
	public enum WheelOutcome
	{
		GreatPeggini = GameOfLifePayDaySlotEnums.WHEEL_RESULT_PEGGINI,
		FirstClass = GameOfLifePayDaySlotEnums.WHEEL_RESULT_FIRST_CLASS
	}

	/// <summary>
	/// Symbol ids of the free throw and break time steps: the arrow is the pay day symbol on reel
	/// 0 (the arrow animation plays where it lands), a reel turned wild takes the wild symbol.
	/// </summary>
	public enum GOL_SYMBOL_TYPES
	{
		WILD_SHINE = GameOfLifePayDaySlotEnums.SYMBOL_WILD,
		ARROW = GameOfLifePayDaySlotEnums.SYMBOL_PAYDAY,
		BREAK_TIME = GameOfLifePayDaySlotEnums.SYMBOL_BREAKTIME
	}

	/// <summary>
	/// Symbol ids the pay day symbol move sets on the arrow's cell of a wild reel 0: during the
	/// move it shows the arrow again (ChangeCoveredArrowFromWildToArrowTemporarily), and the
	/// arrow stays there afterwards.
	/// </summary>
	public enum GameOfLifePayDayReelSymbolIds
	{
		ARROW = GameOfLifePayDaySlotEnums.SYMBOL_PAYDAY,
		ARROWWILD = GameOfLifePayDaySlotEnums.SYMBOL_PAYDAY
	}

	/// <summary>
	/// Coordinate ids of the career day cards: the first card; the others follow every second id.
	/// </summary>
	public enum GOL_FIELD_IDS
	{
		PAYDAY_FIELD = GameOfLifePayDaySlotEnums.COORDS_Pick_Bonus_Card_01
	}
}

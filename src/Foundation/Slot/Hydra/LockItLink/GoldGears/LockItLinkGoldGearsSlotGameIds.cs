namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
	/// <summary>
	/// The names the pieces of LockItLinkGoldGearsSlotGame read, given by the values of
	/// LockItLinkGoldGearsSlotEnums they stand for: symbols 0..2 the top, middle and bottom of the
	/// three-tall wild, 12 the free-spin bonus, 13 the feature symbol and 14..17 its grand, major,
	/// minor and mini forms; reel sets main, free and lock-it; the bonus ids SetupBonusInformationObjects
	/// gives; and the lock-it feature's substates in the SUBSTATE_LOCK_IT_ order (the numbers the
	/// other pieces set and test: 3 starts a linking cycle, 7 the tally, 9 adds credits, 13 respins,
	/// 14 waits on the respin, 16 holds a cheat).
	/// </summary>
	public partial class LockItLinkGoldGearsSlotGame
	{
		private enum LakitaSymbols
		{
			WILD_TOP = LockItLinkGoldGearsSlotEnums.SYMBOL_WILD_01,
			WILD1 = LockItLinkGoldGearsSlotEnums.SYMBOL_WILD_02,
			WILD_BOTTOM = LockItLinkGoldGearsSlotEnums.SYMBOL_WILD_03,
			BONUS_FREE_SPIN = LockItLinkGoldGearsSlotEnums.SYMBOL_BONUS
		}

		private enum OrignalIPOIP2015Symbol
		{
			BonusCan = LockItLinkGoldGearsSlotEnums.SYMBOL_BONUS
		}

		/// <summary>The feature symbols: WILD1 is the lowest, every symbol from it up is one.</summary>
		private enum LockItFeatureEnums
		{
			WILD1 = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE,
			WILD2 = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE_JACKPOT_GRAND
		}

		private enum OIPOIP2015HDSymbol
		{
			BonusTime = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE_JACKPOT_MINOR,
			PrimaryScatter = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE_JACKPOT_MINI
		}

		private enum GameReelSetID
		{
			Base = LockItLinkGoldGearsSlotEnums.REEL_SET_MAIN,
			FreeSpins = LockItLinkGoldGearsSlotEnums.REEL_SET_FREE,
			LockItLink = LockItLinkGoldGearsSlotEnums.REEL_SET_LOCKIT
		}

		private enum BonusIDs
		{
			BonusIDFreeSpins = LockItLinkGoldGearsSlotEnums.BONUS_FREE_SPINS,
			BonusIDLockItLink = LockItLinkGoldGearsSlotEnums.BONUS_LOCK_IT_FEATURE
		}

		private enum BonusTypes
		{
			MAIN_BONUS_AT_ANY_SPIN = LockItLinkGoldGearsSlotEnums.BONUS_LOCK_IT_LINK_ANYTIME,
			FREE_SPIN_TRANSITION_IN = LockItLinkGoldGearsSlotEnums.BONUS_ID_FREE_SPINS_TRANS_IN_ENTER
		}

		private enum FeatureCoords
		{
			eReelClipRect = LockItLinkGoldGearsSlotEnums.COORDS_Reel_All,
			ePaycharts = LockItLinkGoldGearsSlotEnums.COORDS_HelpPage
		}

		// Symbols
		private const int FEATURE_SYMBOL = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE;
		private const int FEATURE_SYMBOL_P1_1 = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE;
		private const int JACKPOT_MINOR_SYMBOL_PAGE_1 = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE_JACKPOT_MINOR;
		private const int JACKPOT_MINOR_SYMBOL_PAGE_2 = LockItLinkGoldGearsSlotEnums.SYMBOL_FEATURE_JACKPOT_MINI;
		/// <summary>The wild's top and bottom, which nudge the wild up or down onto the reel.</summary>
		private const int UPPER_SYMBOL_ID = LockItLinkGoldGearsSlotEnums.SYMBOL_WILD_01;
		private const int LOWER_SYMBOL_ID = LockItLinkGoldGearsSlotEnums.SYMBOL_WILD_03;

		// Reel sets and grid
		private const int MAIN_REELSET = LockItLinkGoldGearsSlotEnums.REEL_SET_MAIN;
		private const int FREE_SPINS_REELSET = LockItLinkGoldGearsSlotEnums.REEL_SET_FREE;
		private const int LOCK_IT_SPINNING_REELSET = LockItLinkGoldGearsSlotEnums.REEL_SET_LOCKIT;
		private const int REEL_COUNT = LockItLinkGoldGearsSlotEnums.NUM_OF_REELS;
		private const int REEL_MAX = LockItLinkGoldGearsSlotEnums.NUM_OF_REELS;
		private const int STACKED_REEL_COUNT = LockItLinkGoldGearsSlotEnums.NUM_OF_VISIBLE_ROWS;
		/// <summary>Feature symbols in one row that start the lock-it feature, as the other Lock It Link games take three.</summary>
		private const int NUM_INITIAL_FEATURE_SYMBOLS_NEEDED_FOR_BONUS = 3;
		private const int ADDD_TO_LOCK_IT_LINK_BONUS_PRIORITY = 3;
		/// <summary>The credits a feature symbol holds when it first lands.</summary>
		private const int NUM_CREDITS_TO_GIVE_PER_UPDATE = 1;

		// Bonus ids
		private const int NUDGE_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_NUDGE_ANIM;
		private const int INTEGRATED_FEATURE_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_LOCK_IT_LINK_ANYTIME;
		private const int JACKPOT_MAJOR_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_ID_GRAND_JACKPOT;
		private const int JACKPOT_MINOR_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_ID_MAJOR_JACKPOT;
		private const int FG_TRIGGER_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_ID_FREE_SPINS_TRANS_IN_ENTER;
		private const int FG_END_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_ID_FREE_SPINS_TRANS_OUT_ENTER;
		private const int FG_TRIGGER2_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_ID_FREE_SPINS_TRANS_IN_EXIT;
		private const int FG_END2_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_ID_FREE_SPINS_TRANS_OUT_EXIT;
		private const int LOCK_IT_LINK_RESEED_BONUS_ID = LockItLinkGoldGearsSlotEnums.BONUS_RETRIGGER;

		// Lock-it feature substates
		private const int MAIN_BONUS_SUBSTATE_INIT_FEATURE_FROM_BASE_WAIT = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_LINK_ANYTIME_UPDATE;
		private const int MAIN_BONUS_SUBSTATE_INIT_GRID_STUFF = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_LINKING_SETUP_INIT;
		private const int MAIN_BONUS_SUBSTATE_INIT_GRID_AFTER_FIRST_SPIN = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_LINKING_SETUP_UPDATE;
		private const int MAIN_BONUS_SUBSTATE_JACKPOT = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_TALLY_INIT;
		private const int MAIN_BONUS_SUBSTATE_JACKPOT_AFTER_BANNER_INIT = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_TALLY_UPDATE;
		private const int MAIN_BONUS_SUBSTATE_ADD_CREDITS = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_UPDATE_CREDIT_INIT;
		private const int MAIN_BONUS_SUBSTATE_ADD_CREDITS_AFTER_COUNT = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_UPDATE_CREDIT_UPDATE;
		private const int MAIN_BONUS_SUBSTATE_END = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_DELAY_INIT;
		private const int MAIN_BONUS_SUBSTATE_END_AFTER_PAUSE = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_DELAY_UPDATE;
		private const int MAIN_BONUS_SUBSTATE_INIT_RESPIN_AFTER_ADD_CREDITEND_JACKPOT_TALLY = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_SPINREELS_INIT;
		private const int MAIN_BONUS_SUBSTATE_WAIT_FOR_CURRENT_RESPIN_TO_FINISH = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_SPINREELS_UPDATE;
		private const int MAIN_BONUS_SUBSTATE_BUSY_WAIT_ON_PREVIOUS_REEL_RESPIN = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_STOPREELS;
		private const int CHEAT_GAFF_LOCK_IT_LINK_UPDATE_BUSY_WAIT = LockItLinkGoldGearsSlotEnums.SUBSTATE_LOCK_IT_GAFF_REELS;
		private const int MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN = LockItLinkGoldGearsSlotEnums.MINI_SUBSTATE_LOCKIT_INITIAL_CLUPMING;
		private const int MINI_BONUS_SUBSTATE_INIT_LOCK_IT_LINK_GRID_INTERNAL_BONUS_WAIT_BUSY_READY_SPIN_NO_INIT = LockItLinkGoldGearsSlotEnums.MINI_SUBSTATE_LOCKIT_UPDATE;
		private const int MINI_BONUS_SUBSTATE_WAIT_UPDATE_CREDIT = LockItLinkGoldGearsSlotEnums.MINI_SUBSTATE_LOCKIT_UPDATECREDIT_DELAY;

		// Timings in milliseconds of the feature's animations
		private const float BLANK_REELSET_SYMBOL_UPDATE_TIME = LockItLinkGoldGearsSlotEnums.fDelayBeforeScale;
		private const float EXISTING_HEART_SHRINK_TIME = LockItLinkGoldGearsSlotEnums.BOUNCE_DURATION_FOR_SOUND;
		private const float CHANGE_TEXT_TIME = LockItLinkGoldGearsSlotEnums.BOUNCE_DURATION_FOR_SOUND;
		private const float HEART_SYMBOL_FEATURE_SCALE_IN_TIME = LockItLinkGoldGearsSlotEnums.BOUNCE_DURATION_FOR_SOUND;
		private const float HEART_SHADOW_DELAY = LockItLinkGoldGearsSlotEnums.BOUNCE_DURATION_FOR_SOUND;
		private const float EXISTING_HEART_ANIM_TO_UPDATE_TIME = LockItLinkGoldGearsSlotEnums.fDelayBetweenKeySymbolTally;
		private const float CONSECUTIVE_CONNECT_WAIT_TIME = LockItLinkGoldGearsSlotEnums.fDelayBetweenKeySymbolTally;
		private const float INITAL_BONUS_FADE_TIME = LockItLinkGoldGearsSlotEnums.fDelayFadeOutBannerSprite;
		private const float SPIN_METER_POP_IN_TIME = LockItLinkGoldGearsSlotEnums.fDelayFadeSpinMeterHighLight;
	}
}

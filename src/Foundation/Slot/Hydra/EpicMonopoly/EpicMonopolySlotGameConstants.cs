namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	public partial class EpicMonopolySlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Wheel stop values of the two multiplier wedges ("WheelBonusValue" of the math): landing
		/// on one doubles the wheel multiplier and adds a spin. EpicMonopolyMathModel replaces them
		/// with their "Wheel_201/202_ReplacementValue" after the first hit.
		/// </summary>
		protected const int WHEEL_PRIZE_0_MULT = EpicMonopolySlotEnums.PICK_AGAIN_2X_LOW;
		protected const int WHEEL_PRIZE_1_MULT = EpicMonopolySlotEnums.PICK_AGAIN_2X_HIGH;

		/// <summary>
		/// Wheel stops that start another bonus. The three board stops are negative roll counts
		/// offset by 100 and are only ever tested together.
		/// </summary>
		protected const int WHEEL_PRIZE_1X = EpicMonopolySlotEnums.ROLLS_2;
		protected const int WHEEL_PRIZE_3_MULT = EpicMonopolySlotEnums.ROLLS_5;
		protected const int WHEEL_PRIZE_4X = EpicMonopolySlotEnums.ROLLS_10;
		protected const int WHEEL_PRIZE_EPIC_CHANCE = EpicMonopolySlotEnums.EPIC_CHANCE;
		protected const int WHEEL_PRIZE_5 = EpicMonopolySlotEnums.FREE_SPINS_5;
		protected const int WHEEL_PRIZE_10 = EpicMonopolySlotEnums.FREE_SPINS_10;
		protected const int WHEEL_PRIZE_25 = EpicMonopolySlotEnums.FREE_SPINS_25;

		/// <summary>
		/// Bonus unique ids as the queue builders set them: the per-bonus ids 0 to 5 and the flow
		/// ids from 93 up.
		/// </summary>
		protected const int CONST_BONUS_EPIC_WHEEL_INTRO = EpicMonopolySlotEnums.BONUS_EPIC_WHEEL;
		protected const int CONST_BONUS_EPIC_CHANCE = EpicMonopolySlotEnums.BONUS_EPIC_CHANCE;
		protected const int CONST_BONUS_AROUND_THE_BOARD = EpicMonopolySlotEnums.BONUS_AROUND_THE_BOARD;
		protected const int CONST_BONUS_PAYOUT = EpicMonopolySlotEnums.BONUS_PAYOUT;
		protected const int CONST_BONUS_FREE_SPINS_INTRO = EpicMonopolySlotEnums.BONUS_FREE_SPINS_INTRO;
		protected const int CONST_BONUS_FREE_SPINS_FADE_IN = EpicMonopolySlotEnums.BONUS_TRANS_OUT;
		protected const int CONST_BONUS_FREE_SPINS_RETRIGGER = EpicMonopolySlotEnums.BONUS_RETRIGGER;
		protected const int CONST_BONUS_FREE_SPINS_TALLY = EpicMonopolySlotEnums.BONUS_TALLY;
		protected const int CONST_BONUS_AFTER_TRANSITION = EpicMonopolySlotEnums.BONUS_AFTER_TRANSITION;

		protected const float CONST_FLOAT_HALF_SECOND = 500.0f;

		/// <summary>
		/// The five reel sets (main, free spins and the three small sets) of five reels each.
		/// Rows are counted from 1, so CONST_NUM_VISIBLE_ROWS_PER_REEL bounds the loops from row 1
		/// over the three visible rows.
		/// </summary>
		protected const int CONST_NUM_REEL_SETS = EpicMonopolySlotEnums.REEL_SET_COUNT;
		protected const int CONST_MAX_NUM_REELS_IN_SET = EpicMonopolySlotEnums.NUM_OF_REELS;
		protected const int CONST_NUM_VISIBLE_ROWS_PER_REEL = 4;

		/// <summary>
		/// The free-spin retrigger scans the visible rows as the other row loops do (from row 1 up
		/// to this bound) for the symbol that retriggers: the bonus symbol, which
		/// GetNumberOfRetriggerSpinsAwarded counts.
		/// </summary>
		protected const int iBottomReelIndex = CONST_NUM_VISIBLE_ROWS_PER_REEL;

		protected virtual int GetMultiplierSymbolIndex()
		{
			return HydraIDs.BONUS_SYMBOL;
		}

		/// <summary>
		/// The two slots of a board prize pair of EpicMonopolyMathModel: the value, then its
		/// modifier, which is the prize type.
		/// </summary>
		public enum EPrizeArrayValues
		{
			VALUE = 0,
			TYPE = 1
		}

		/// <summary>
		/// Community chest card types, as the card modifiers of EpicMonopolySlotEnums: the card
		/// that wins all cards is the award-all one (the board adds up every card for it).
		/// </summary>
		public enum EEndGamePrizeType
		{
			EndCredits = EpicMonopolySlotEnums.CARD_MODIFIER_AWARD_ALL,
			Win = EpicMonopolySlotEnums.CARD_MODIFIER_NONE,
			Advance = EpicMonopolySlotEnums.CARD_MODIFIER_EXTRA_ROLL
		}
	}

	/// <summary>
	/// The epic features, with the values of EpicMonopolySlotEnums.EPIC_*.
	/// </summary>
	public enum EpicMonopolyFeatures
	{
		EPIC_WILD_REELS = EpicMonopolySlotEnums.EPIC_WILD_REELS,
		EPIC_MONOPOLY_MONEY = EpicMonopolySlotEnums.EPIC_MONOPOLY_MONEY
	}

	/// <summary>
	/// Steps of the epic wild reels feature, in the order they run.
	/// </summary>
	public enum EpicWildReelsSubstates
	{
		MR_POPUP,
		BUILDUP1,
		BUILDUP2,
		BUILDUP3,
		STOP,
		FINISHED
	}

	/// <summary>
	/// Coordinates of the railroad pick, with the indexes of EpicMonopolySlotEnums.COORDS_*; the
	/// names and prizes of the four railroads follow RR_NAME_1 and RR_PRIZE_1.
	/// </summary>
	public enum EPICMONOPOLY_COORDINATES
	{
		RR_BACKGROUND = EpicMonopolySlotEnums.COORDS_RailroadBG,
		RR_NAME_1 = EpicMonopolySlotEnums.COORDS_RRName_01,
		RR_PRIZE_1 = EpicMonopolySlotEnums.COORDS_RRReveal1,
		RR_PRIZE_1_FONT = EpicMonopolySlotEnums.COORDS_RRReveal_FontRect,
		RR_PICK_TEXT = EpicMonopolySlotEnums.COORDS_RRPickText
	}

	/// <summary>
	/// Ids the reel-landing code reads under these names: the two large reel sets whose symbols
	/// transfer to the small sets (main and free spins) and the bonus symbol.
	/// </summary>
	public static class HydraIDs
	{
		public const int SET_ID_CASCADING_MAIN = EpicMonopolySlotEnums.REEL_SET_MAIN;
		public const int SET_ID_CASCADING_FREESPINS = EpicMonopolySlotEnums.REEL_SET_FREE;
		public const int BONUS_SYMBOL = EpicMonopolySlotEnums.SYMBOL_BONUS;
	}
}

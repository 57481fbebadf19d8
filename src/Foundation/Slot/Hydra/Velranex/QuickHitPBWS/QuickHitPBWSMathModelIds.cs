namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitPBWS
{
	// Id sets the game reads from the math model; the values are the numbers of
	// QuickHitPBWSSlotEnums where it names the same thing.
	public partial class QuickHitPBWSMathModel
	{
		/// <summary>
		/// Symbol ids: the wild, the white seven (which also substitutes), the three sevens and
		/// two bars that pay mixed, the scatter (bonus) and the quick hit scatter.
		/// </summary>
		public enum Symbol
		{
			WILD = QuickHitPBWSSlotEnums.SYMBOL_WILD,
			WHITE_SEVEN = QuickHitPBWSSlotEnums.SYMBOL_A,
			SEVEN1 = QuickHitPBWSSlotEnums.SYMBOL_B,
			SEVEN2 = QuickHitPBWSSlotEnums.SYMBOL_C,
			SEVEN3 = QuickHitPBWSSlotEnums.SYMBOL_D,
			BAR2 = QuickHitPBWSSlotEnums.SYMBOL_E,
			BAR1 = QuickHitPBWSSlotEnums.SYMBOL_F,
			SCATTER = QuickHitPBWSSlotEnums.SYMBOL_BONUS,
			SCATTER_1 = QuickHitPBWSSlotEnums.SYMBOL_QUICK_HIT
		}

		/// <summary>
		/// Symbol sets: the basic symbols of the base game and their upgraded free-spin versions.
		/// </summary>
		public enum ReelSet
		{
			BASIC = QuickHitPBWSSlotEnums.REEL_SET_MAIN,
			BASIC_UPGRADE = QuickHitPBWSSlotEnums.REEL_SET_FREE
		}

		public enum ReelSets
		{
			BASE = QuickHitPBWSSlotEnums.REEL_SET_MAIN,
			FREE_SPINS = QuickHitPBWSSlotEnums.REEL_SET_FREE
		}

		public enum ReelID
		{
			REEL0,
			REEL1,
			REEL2,
			REEL3,
			REEL4,
			NUMBER_OF_REELS = QuickHitPBWSSlotEnums.NUM_REELS
		}

		/// <summary>
		/// Visible rows of a reel (row 0 is the one above the window).
		/// </summary>
		public enum Row
		{
			TOP_ROW = 1,
			BOTTOM_ROW = QuickHitPBWSSlotEnums.NUM_ROWS
		}

		/// <summary>
		/// Bonus ids (the BONUS_ numbers).
		/// </summary>
		public enum Bonus
		{
			TRANSITIONED_INTO_PICKEM_FROM_BASE = QuickHitPBWSSlotEnums.BONUS_PICKEM,
			TRANSITIONED_INTO_FREESPINS = QuickHitPBWSSlotEnums.BONUS_FREESPINS,
			RETRIGGERED = QuickHitPBWSSlotEnums.BONUS_RETRIGGER,
			TRANSOUT_OF_FREESPINS = QuickHitPBWSSlotEnums.BONUS_TRANSOUT
		}

		/// <summary>
		/// Entries of the quick hit pay list (a symbol pay list: the pay for n symbols is entry
		/// n - 1); the paychart shows the 2-symbol pay on a back and a front layer.
		/// </summary>
		public enum MediaOrder
		{
			Quickhit2Back = 1,
			Quickhit2Front = 1,
			QuickHit3 = 2,
			QuickHit4 = 3,
			QuickHit5 = 4
		}
	}
}

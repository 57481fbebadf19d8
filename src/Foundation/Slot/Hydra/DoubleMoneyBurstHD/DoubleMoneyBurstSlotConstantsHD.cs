namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurstHD
{
	/// <summary>
	/// Named ids of the HD double money burst slot, cast to int where used: reel sets, reels,
	/// 1-based rows, 0-based sub-reels of the two stacked reels, and the slots of the coordinate
	/// array (the COORDS_ order of HydraDoubleMoneyBurstSlotEnumsHD).
	/// </summary>
	public static class DoubleMoneyBurstSlotConstantsHD
	{
		public enum ReelSetID
		{
			MAIN_SET = HydraDoubleMoneyBurstSlotEnumsHD.REEL_SET_MAIN,
			FREE_SPIN_SET = HydraDoubleMoneyBurstSlotEnumsHD.REEL_SET_FREE
		}

		/// <summary>
		/// Reels 0 and 1 are the stacked top and bottom reels; 2 to 4 are the large reels.
		/// </summary>
		public enum ReelID
		{
			TOP = 0,
			BOTTOM = 1,
			REEL2 = 2,
			REEL3 = 3,
			REEL4 = 4
		}

		/// <summary>
		/// Rows are counted from 1, as the reel sets count them.
		/// </summary>
		public enum RowID
		{
			FIRST = 1,
			SECOND = 2,
			THIRD = 3,
			FORTH = 4
		}

		/// <summary>
		/// Sub-reels of a stacked reel are counted from 0; row = sub-reel + 1.
		/// </summary>
		public enum SubReelID
		{
			SUB1 = 0,
			SUB2 = 1,
			SUB3 = 2,
			SUB4 = 3
		}

		public enum RectID
		{
			CH5_REEL_PLATE_FREESPINS = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_ReelplateFS,
			REEL_FRAME = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_ReelFrame,
			BURST_LINES_BOTTOM = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_BurstLinesBottom,
			BURST_LINES_TOP = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_BurstLinesTop,
			DARKEN_BURST_LINES_TOP = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_DarkenBurstLines_Top,
			DARKEN_BURST_LINES_BOTTOM = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_DarkenBurstLines_Bottom,
			TEETH_TOP = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TeethTop,
			TEETH_BOTTOM = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TeethBottom,
			TOP_REEL_SQ1 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TopReel_Sqaure1,
			TOP_REEL_SQ2 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TopReel_Sqaure2,
			TOP_REEL_SQ3 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TopReel_Sqaure3,
			TOP_REEL_SQ4 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TopReel_Sqaure4,
			BOTTOM_REEL_SQ1 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_BottomReel_Sqaure1,
			BOTTOM_REEL_SQ2 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_BottomReel_Sqaure2,
			BOTTOM_REEL_SQ3 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_BottomReel_Sqaure3,
			BOTTOM_REEL_SQ4 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_BottomReel_Sqaure4,
			REEL_JUMBO_RECT1 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_JumboRect1,
			REEL_JUMBO_RECT2 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_JumboRect2,
			REEL_JUMBO_RECT3 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_JumboRect3,
			REEL_JUMBO_RECT4 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_JumboRect4,
			REEL_SUBREEL1 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_Reel1,
			REEL_SUBREEL2 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_Reel2,
			REEL_SUBREEL3 = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_Reel3,
			WIN_FONT_RECT = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_WinFontRect,
			MESSAGE_BAR_FONT_RECT = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_MessageBarFontRect,
			MESSAGE_FONT_RECT = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_MessageFontRect,
			INFO_TEXT = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_Infotext,
			TRANS_BACKGROUND = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TransitionBackground,
			TRANS_MESSAGE = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TransitionMessage,
			TALLY_FONT_RECT = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TallyFontRect,
			TRANS_BIG_MESSAGE = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TransMessageBigScale120percent,
			TRANS_ONE_SET_MESSAGE = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TransMessage1SetScale70percent,
			TRANS_BOTH_SET_MESSAGE = HydraDoubleMoneyBurstSlotEnumsHD.COORDS_TransMessageBothSetsScale60percent
		}
	}

	/// <summary>
	/// Bonus ids of the HD double money burst slot, the bonus states of
	/// HydraDoubleMoneyBurstSlotEnumsHD. BUCKETS is queued on every base-game spin and runs the
	/// big-win check.
	/// </summary>
	public static class GameConstants
	{
		public const int BUCKETS = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_BIGWIN_ANIMATION;
		public const int FREE_SPINS = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_FREE_SPINS;
		public const int FREE_SPINS_TRANSITION_IN = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_TRANS_IN_A;
		public const int FREE_SPINS_TRANSITION_IN_B = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_TRANS_IN_B;
		public const int FREE_SPINS_TRANSITION_OUT = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_TRANS_OUT;
		public const int FREE_SPINS_RETRIGGER_PAYOUTS = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_RETRIGGER;
		public const int FREE_SPINS_CLICK_TO_CONTINUE = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_CLICK_TO_CONTINUE;
		public const int FIVE_OF_A_KIND_BONUS_ROUND = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_FIVE_OF_A_KIND;
		public const int FREE_SPINS_AFTER_TRANSITION = HydraDoubleMoneyBurstSlotEnumsHD.BONUS_AFTER_TRANSITION;
	}
}

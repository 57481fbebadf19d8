namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public abstract partial class HydraRoyalSeriesSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Bonus unique ids, the BONUS_ values of HydraRoyalSeriesSlotGameEnums.
		/// </summary>
		public enum UniqueBonusTypes
		{
			FREE_SPINS = HydraRoyalSeriesSlotGameEnums.BONUS_FREE_SPINS,
			FS_RETRIGGER = HydraRoyalSeriesSlotGameEnums.BONUS_RETRIGGER,
			FS_TALLY = HydraRoyalSeriesSlotGameEnums.BONUS_TALLY,
			FS_CLICK_TO_CONTINUE = HydraRoyalSeriesSlotGameEnums.BONUS_CLICK_TO_CONTINUE,
			PROGRESSIVE = HydraRoyalSeriesSlotGameEnums.BONUS_PROGRESSIVE_PAY,
			FS_CLEAR_WINNING_LINES = HydraRoyalSeriesSlotGameEnums.BONUS_CLEAR_FS_WINNING_LINES
		}

		/// <summary>
		/// Progressive levels in the PROGRESSIVE_ order of HydraRoyalSeriesSlotGameEnums; MAX is
		/// their count.
		/// </summary>
		protected enum eProgressiveLevels
		{
			GRAND = HydraRoyalSeriesSlotGameEnums.PROGRESSIVE_GRAND,
			MAJOR = HydraRoyalSeriesSlotGameEnums.PROGRESSIVE_MAJOR,
			MINOR = HydraRoyalSeriesSlotGameEnums.PROGRESSIVE_MINOR,
			MAX = HydraRoyalSeriesSlotGameEnums.PROGRESSIVE_COUNT
		}

		/// <summary>
		/// Reel set ids: the game has the main set only, set 0 (the set the reel-landed handler is
		/// built for).
		/// </summary>
		protected enum eHydraSetIDs
		{
			MAIN = 0
		}
	}
}

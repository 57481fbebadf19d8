namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD
{
	/// <summary>
	/// Celebrations base of the HD GPlus games.
	/// </summary>
	public class HydraGPlusSlotCelebrationsHD : HydraSlotCelebrations
	{
		public HydraGPlusSlotCelebrationsHD(bool showingCash) : base(showingCash)
		{
		}

		/// <summary>
		/// A celebration is possible only when the payout threshold for this bet and win is
		/// non-zero.
		/// </summary>
		public virtual bool IsCelebrationPossible(long betAmount, long winAmount)
		{
			return (this.GetPayoutThreshold(betAmount, winAmount) != 0);
		}
	}
}

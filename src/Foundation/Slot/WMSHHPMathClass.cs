namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Math of the (new) Hot Hot Penny games: free spins awarded by the regular and the red hot
	/// modes and the pick'em prizes. The game's own model supplies the values.
	/// </summary>
	public abstract class WMSHHPMathClass : LegacyMathModel
	{
		/// <summary>
		/// The pick'em prize codes in the order the grid shows them, one per button.
		/// </summary>
		public abstract PhantomArrayList<int> GetRandomOrderOfPickemPrizes();

		public abstract int GetRegularInitialSpins();

		public abstract int GetRegularRetriggerSpins();

		public abstract int GetRedHotRetriggerSpins();

		/// <summary>
		/// Extra free spins of the red hot free spins for the pennies picked so far.
		/// </summary>
		public abstract int GetRedHotFSAdditionalPennyValue(int iNumberOfPenniesPicked);
	}
}

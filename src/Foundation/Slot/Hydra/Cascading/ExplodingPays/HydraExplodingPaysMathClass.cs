namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays
{
	/// <summary>
	/// Math of the exploding pays games: a cascading game whose destroyed symbols pay by tier, the
	/// tier rising with the number of symbols destroyed so far. The game's own model supplies the
	/// pay of each tier.
	/// </summary>
	public abstract class HydraExplodingPaysMathClass : HydraCascadingMathClass
	{
		/// <summary>
		/// The pay (per line bet) of one destroyed symbol at tier iIndex.
		/// </summary>
		public abstract int GetPayPerSymbolForIndex(int iIndex);
	}
}

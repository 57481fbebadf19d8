namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// Math model of the older games, which fill ReelProbs themselves in CreateReelProbs and
	/// SetReelProbs instead of naming tables by key.
	/// </summary>
	public abstract class LegacyMathModel : PhantomMathModel
	{
		protected LegacyMathModel()
		{
			NumberOfReels = 5;
		}

		/// <summary>
		/// Reels of the game's main reel set.
		/// </summary>
		protected int NumberOfReels { get; set; }

		/// <summary>
		/// The line pay of iCount of symbol iSymbol from the pay table.
		/// </summary>
		protected int GetSymbolPay(int iSymbol, int iCount)
		{
			return GetHydraSymbolPay(iSymbol, iCount);
		}
	}
}

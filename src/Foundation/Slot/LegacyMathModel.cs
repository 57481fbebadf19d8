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
		/// The art index of each symbol id of the math (ids the game does not show stay 0).
		/// </summary>
		protected int[] SymbolImageIndices { get; private set; }

		public void SetSymbolImageIndices(int[] iSymbolImageIndices)
		{
			SymbolImageIndices = iSymbolImageIndices;
		}

		/// <summary>
		/// The line pay of iCount of symbol iSymbol from the pay table.
		/// </summary>
		protected int GetSymbolPay(int iSymbol, int iCount)
		{
			return GetHydraSymbolPay(iSymbol, iCount);
		}
	}
}

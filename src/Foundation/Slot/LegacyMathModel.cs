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
		/// Symbol ids the pay table holds, as FiveReelSlotGame sizes the game's own.
		/// </summary>
		protected const int MAX_SYMBOL_COUNT = 256;

		/// <summary>
		/// Sets the line pays of symbol iSymbol (iPays[count - 1]), making the pay table on first use.
		/// </summary>
		protected void AddSymbolPay(int iSymbol, int[] iPays)
		{
			int[][] pays = GetHydraSymbolPayArray();
			if (pays == null)
			{
				pays = new int[MAX_SYMBOL_COUNT][];
				base.InitSymbolPays(pays);
			}
			pays[iSymbol] = iPays;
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

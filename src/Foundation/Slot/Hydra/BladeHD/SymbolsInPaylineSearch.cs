namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Shows every symbol of the winning line as a winstack mini symbol, in payline order; for bonus
	/// and scatter lines whose symbols are not all the winning symbol.
	/// </summary>
	public class SymbolsInPaylineSearch : IWinstackPaylineSymbolSearch
	{
		public PhantomArrayList<HydraSymbol> GetRelevantSymbolsForWinstackMiniSymbols(WinningLineInfo pWinningLine)
		{
			return pWinningLine.GetSymbolsInPayline();
		}
	}
}

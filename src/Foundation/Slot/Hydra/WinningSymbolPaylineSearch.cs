namespace RENNOTIA.Foundation.Slot.Hydra
{
	/// <summary>
	/// Shows the symbols that paid (the winning run of a payline) as the winstack mini symbols;
	/// the default search of NewWinstack.
	/// </summary>
	public class WinningSymbolPaylineSearch : IWinstackPaylineSymbolSearch
	{
		public PhantomArrayList<HydraSymbol> GetRelevantSymbolsForWinstackMiniSymbols(WinningLineInfo pWinningLine)
		{
			return pWinningLine.GetPayingSymbolsInPayline();
		}
	}
}

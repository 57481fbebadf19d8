/*
 * Given one winning line, returns the symbols to show as winstack mini symbols.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IWinstackPaylineSymbolSearch
    {
        PhantomArrayList<HydraSymbol> GetRelevantSymbolsForWinstackMiniSymbols(WinningLineInfo pWinningLine);
    }
}

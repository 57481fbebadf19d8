/*
 * Contract for walking symbols by set, reel, row and symbol ID, advancing with GetNext and
 * filtering either the current symbol or a target row.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface ICollectableFilterIterator
  {
    int iSetID { get; }
    int iReelID { get; }
    int iRowID { get; }
    int iSymbolID { get; }
    bool GetNext();
    void FilterCurrentSymbol();
    void FilterTargetSymbol(int iRowID);
  }
}

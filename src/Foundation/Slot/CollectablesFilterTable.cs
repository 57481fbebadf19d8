/*
 * Separate write and read contracts for a collectables filter table. The controller adds and
 * removes reel, symbol, reel-stop and row filters by set and reel IDs. The checker answers whether
 * a reel, symbol, stop or row is enabled, keyed by uint IDs or by a SymbolInfo.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface ICollectablesFilterTableChecker
  {
    bool ReelEnabled(uint RSUID);
    bool SymbolEnabled(uint SSUID);
    bool StopEnabled(uint SUID);
    bool RowEnabled(uint RRSUID);
    bool SymbolInfoEnabled(SymbolInfo symbolInfo);
  }

  public interface ICollectablesFilterTableController
  {
    /// <summary>
    /// Omitting iSubReelID passes 63 here and in the other reel and reel-stop methods.
    /// </summary>
    void ReelFilterAdd(int iSetID, int iReelID, int iSubReelID = 63);
    void ReelFilterRemove(int iSetID, int iReelID, int iSubReelID = 63);

    void SymbolFilterAdd(int iSetID, int iSymbolID);
    void SymbolFilterRemove(int iSetID, int iSymbolID);

    void ReelStopFilterAdd(int iStopID, int iSetID, int iReelID, int iSubReelID = 63);
    void ReelStopFilterRemove(int iStopID, int iSetID, int iReelID, int iSubReelID = 63);

    void RowFilterAdd(int iSetID, int iReelID, int iRow);
    void RowFilterRemove(int iSetID, int iReelID, int iRow);
  }
}

/*
 * Two collectables manager contracts that receive the same slot events: symbol spawn and despawn,
 * reel state changes with the visible symbols, and slot destruction. Both take an
 * ICollectablesSlotInfo through SetCollectablesSlotInfoObject. The slot-side manager adds an
 * enabled flag and the inherited force-spawning flag. It also exposes the filter table and filter
 * events. SetClientCollectablesManager attaches an ISGCollectablesManager to it.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface ISGCollectablesManager
  {
    ICollectablesSlotInfo collectableSlotInfo { get; }
    void Init();
    void OnSymbolSpawn(SymbolInfo info);
    void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols);
    void OnSymbolDeSpawn(SymbolInfo info);
    void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo);
    void OnSlotDestroy();
  }

  public interface ISGSlotCollectablesManager : ICollectablesCanForceSpawning
  {
    bool bEnabled { get; set; }
    ICollectablesFilterTableController filterTableController { get; }
    ICollectablesFilterTableChecker filterTableChecker { get; }
    ICollectablesFilterEventController filterEventController { get; }
    ICollectablesFilterEventDispatcher filterEventDispatcher { get; }

    void Init();
    void OnSymbolSpawn(SymbolInfo info);
    void OnReelStateChanged(ReelStates iReelState, SymbolInfo[] visableSymbols);
    void OnSymbolDeSpawn(SymbolInfo info);

    void SetCollectablesSlotInfoObject(ICollectablesSlotInfo slotInfo);
    void SetClientCollectablesManager(ISGCollectablesManager clientManager);
    void OnSlotDestroy();
  }
}

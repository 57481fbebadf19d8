/*
 * Splits filter-event handling in two: a controller that registers, removes or clears
 * CollectablesFilter.FilterDelegate handlers, and a dispatcher that raises a filter event with a
 * SymbolInfo array.
 */
namespace RENNOTIA.Foundation.Slot
{
  public interface ICollectablesFilterEventController
  {
    void AddHandleFilterEvent(CollectablesFilter.FilterDelegate handleFilterEvent);
    void RemoveHandleFilterEvent(CollectablesFilter.FilterDelegate handleFilterEvent);
    void ClearHandleFilterEvents();
  }

  public interface ICollectablesFilterEventDispatcher
  {
    void DispatchFilterEvent(SymbolInfo[] infos);
  }
}

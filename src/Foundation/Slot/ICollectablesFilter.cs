namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A collectables filter in all its roles: table controller, table checker, event controller
    /// and event dispatcher.
    /// </summary>
    public interface ICollectablesFilter : ICollectablesFilterTableController, ICollectablesFilterTableChecker,
        ICollectablesFilterEventController, ICollectablesFilterEventDispatcher
    {
    }
}

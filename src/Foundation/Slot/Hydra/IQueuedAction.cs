/*
 * An action that is queued with a time-info value, can read that value back through TimeInfo, and
 * can be stopped.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public interface IQueuedAction
    {
        QueuedActionTimeInfo TimeInfo { get; }

        void QueueAction(QueuedActionTimeInfo _timeInfo);
        void Stop();
    }
}

/*
 * Wraps another queued action and writes a debug line before passing queuing and stopping on to
 * it. TimeInfo passes straight through, so wrapping an action does not change any timing.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class LoggedAction : IQueuedAction
    {
        private IQueuedAction innerAction;
        private string name;

        public LoggedAction(IQueuedAction _innerAction, string _actionName = "")
        {
            this.innerAction = _innerAction;
            name = _actionName;
        }

        public QueuedActionTimeInfo TimeInfo
        {
            get 
            {
                return this.innerAction.TimeInfo;
            }
        }

        public void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            // Logs the name, the inner action's ToString, and the start time and duration in
            // effect at the moment of queuing.
            PhantomLog.Debug(name + " : " + this.innerAction.ToString() + " : " + _timeInfo.ToString());
            this.innerAction.QueueAction(_timeInfo);
        }

        public void Stop()
        {
            PhantomLog.Debug("Stop call received.");
            this.innerAction.Stop();
        }
    }
}

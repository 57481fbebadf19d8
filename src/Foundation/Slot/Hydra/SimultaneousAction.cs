/*
 * Queues every child action at the same start time by passing them one shared
 * QueuedActionTimeInfo.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class SimultaneousAction : IQueuedAction
    {
        List<IQueuedAction> simultaneousActions;
        QueuedActionTimeInfo actionTimeInfo;
        public SimultaneousAction()
        {
            simultaneousActions = new List<IQueuedAction>();
            actionTimeInfo = new QueuedActionTimeInfo(0.0f, 0.0f);
        }

        public void AddAction(IQueuedAction _action, bool _shouldBeUsedToSetDelay = false)
        {
            if (_shouldBeUsedToSetDelay)
            {
                // The group's duration comes from the last action added with this flag set; if no
                // action is flagged, the duration stays 0 however long the children last.
                actionTimeInfo = _action.TimeInfo;
            }

            simultaneousActions.Add(_action);
        }

        public QueuedActionTimeInfo TimeInfo
        {
            get 
            {
                // A new object with start 0 is returned each time, so callers never hold the
                // stored one.
                return new QueuedActionTimeInfo(0, this.actionTimeInfo.Duration);
            }
        }

        public void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            foreach (IQueuedAction action in simultaneousActions)
            {
                // Children get the same object, so a ConsecutiveAction child pops every delay it
                // pushed before the next sibling is queued.
                action.QueueAction(_timeInfo);
            }
        }

        public void Stop()
        {
            foreach (IQueuedAction action in simultaneousActions)
            {
                action.Stop();
            }
        }
    }
}

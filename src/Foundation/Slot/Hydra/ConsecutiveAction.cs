/*
 * Runs a list of queued actions one after another by sharing one QueuedActionTimeInfo between
 * them. Before each next action is queued, the previous action's delay is pushed onto it.
 * Afterwards all pushed delays are popped again. Actions are added with Enqueue and reach their
 * sprites only when QueueAction is called.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class ConsecutiveAction : IQueuedAction
    {
        List<ConsecutiveActionInfo> consecutiveActions;
        public ConsecutiveAction()
        {
            consecutiveActions = new List<ConsecutiveActionInfo>();
        }

        /// <summary>
        /// Returns this so calls can be chained; the delay is the gap between this action's start
        /// and the next action's start.
        /// </summary>
        public ConsecutiveAction Enqueue(IQueuedAction _queuedAction, float _delayBeforeNextAction = 0.0f)
        {
            consecutiveActions.Add(new ConsecutiveActionInfo(_queuedAction, _delayBeforeNextAction));
            return this;
        }

        public QueuedActionTimeInfo TimeInfo
        {
            get 
            {
                QueuedActionTimeInfo returnInfo = new QueuedActionTimeInfo(0.0f, 0.0f);
                // Only the gaps between starts count, not the durations of the earlier actions:
                // with delays 1 and 2 and a last action lasting 5, the duration is 1 + 2 + 5 = 8.
                // An empty list makes the index -1 read below throw.
                for (int i = 0; i < consecutiveActions.Count - 1; i++)
                {
                    ConsecutiveActionInfo action = consecutiveActions[i];
                    returnInfo.Duration += action.DelayUntilNextAction;
                }
                returnInfo.Duration += consecutiveActions[consecutiveActions.Count - 1].Action.TimeInfo.Duration;
                
                return returnInfo;
            }
        }

        public void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
            foreach (ConsecutiveActionInfo action in consecutiveActions)
            {
                // Each action sees the delays pushed so far: with start 100 and delays 1 and 2,
                // the actions start at 100, 101 and 103.
                action.Action.QueueAction(_timeInfo);
                _timeInfo.PushDelay(action.DelayUntilNextAction);
            }

            // Pops exactly as many delays as were pushed, so the caller's time info comes back as
            // it was passed in; a containing sequence relies on that.
            for (int i = 0; i < consecutiveActions.Count; i++)
            {
                _timeInfo.PopDelay();
            }
        }

        public void Stop()
        {
            foreach (ConsecutiveActionInfo action in consecutiveActions)
            {
                action.Action.Stop();
            }
        }
    }

    public class ConsecutiveActionInfo
    {
        public ConsecutiveActionInfo(IQueuedAction _action, float _delayUntilNextAction)
        {
            this.Action = _action;
            this.DelayUntilNextAction = _delayUntilNextAction;
        }
        
        public IQueuedAction Action { get; private set; }
        public float DelayUntilNextAction { get; private set; }
    }
}

/*
 * Adds time to a sequence without queuing anything. Inside a ConsecutiveAction its duration counts
 * only when it is the last action; anywhere else in that list, the enqueue delay sets the gap.
 */
namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class WaitAction : IQueuedAction
    {
        float duration;
        public WaitAction(float _duration)
        {
            duration = _duration;
        }

        public float Duration 
        { 
            set 
            { 
                this.duration = value; 
            } 
        }

        public QueuedActionTimeInfo TimeInfo 
        { 
            get 
            { 
                return new QueuedActionTimeInfo(0.0f, this.duration); 
            } 
        }
        /// <summary>
        /// Nothing is queued here, so Stop has nothing to clear either.
        /// </summary>
        public void QueueAction(QueuedActionTimeInfo _timeInfo)
        {
        }

        public void Stop()
        {
        }
    }
}

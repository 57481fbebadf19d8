using RENNOTIA.Foundation.Hydra;
using RENNOTIA.Foundation.Modules;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    /// <summary>
    /// A playable sequence made of a queued sprite action: Play queues the action from the current
    /// time of the time accessor, and the sequence is finished once the action's duration has
    /// passed. Stop and Interrupt clear what was queued.
    /// </summary>
    public class PhantomSpriteSequence : IPlayableSequence
    {
        IQueuedAction queuedAction;
        ITimeAccessor timeAccessor;
        float fStartTime;
        bool bPlaying;

        public PhantomSpriteSequence(IQueuedAction _queuedAction, ITimeAccessor _timeAccessor)
        {
            queuedAction = _queuedAction;
            timeAccessor = _timeAccessor;
        }

        public void Play()
        {
            fStartTime = timeAccessor.GetTime();
            queuedAction.QueueAction(new QueuedActionTimeInfo(fStartTime));
            bPlaying = true;
        }

        public void Stop()
        {
            if (bPlaying)
            {
                queuedAction.Stop();
                bPlaying = false;
            }
        }

        public void Interrupt()
        {
            Stop();
        }

        /// <summary>
        /// A sequence that is not playing is finished.
        /// </summary>
        public bool IsFinished()
        {
            return !bPlaying || timeAccessor.GetTime() >= fStartTime + queuedAction.TimeInfo.Duration;
        }
    }
}

/*
 * Carries an absolute start time, a stack of delays that containing actions push and pop while
 * queuing their children, and a duration that each action reports about itself.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra
{
    public class QueuedActionTimeInfo
    {
        private float startTime;
        private List<float> accumulatedDelays;
        public QueuedActionTimeInfo(float _startTime, float _duration = 0.0f)
        {
            startTime = _startTime;
            this.Duration = _duration;
            accumulatedDelays = new List<float>();
        }

        public float AccumulatedStartTime
        {
            // The start time plus every pushed delay: a start of 100 with delays 1 and 2 gives
            // 103.
            get 
            {
                float returnTime = startTime;
                foreach (float delay in accumulatedDelays)
                {
                    returnTime += delay;
                }

                return returnTime;
            }
        }
        public float Duration { get; set; }

        public void PushDelay(float _amountToAdd)
        {
            accumulatedDelays.Add(_amountToAdd);
        }

        public void PopDelay()
        {
            // Removes the most recent delay; calling it when no delay has been pushed throws.
            accumulatedDelays.RemoveAt(accumulatedDelays.Count - 1);
        }

        public override string ToString()
        {
            return " StartTime: " + AccumulatedStartTime + " Duration: " + Duration;
        }
    }
}

/*
 * Tracks a one-shot deadline in PhantomGetTimeMS milliseconds, where a start time of 0 means not
 * running. StartTimer sets the start and end times. IsDone reports expiry once and then clears the
 * start, so later calls return false, while IsCompleted only compares the end time and keeps
 * returning true.
 */
namespace RENNOTIA.Foundation
{
    public class PhantomSimpleTimer
    {
        float endTime;
        float startTime;
        bool bIsStarted;

        public PhantomSimpleTimer()
        {
            this.endTime = 0;
            this.startTime = 0;
            this.bIsStarted = false;
        }

        public bool IsStarted()
        {
            return this.bIsStarted;
        }

        public void StartTimer(float timeToElapseInMS)
        {
            startTime = PhantomUtil.PhantomGetTimeMS();
            endTime = startTime + timeToElapseInMS;
            bIsStarted = true;
        }

        /// <summary>
        /// Allows a start in the future: bIsStarted stays false until the clock reaches fStartTime,
        /// after which Update sets it.
        /// </summary>
        public void StartTimer(float fStartTime, float timeToElapseInMS)
        {
            startTime = fStartTime;
            endTime = startTime + timeToElapseInMS;
            bIsStarted = false;

            if (PhantomUtil.PhantomGetTimeMS() >= startTime)
            {
                bIsStarted = true;
            }
        }

        public void Update()
        {
            if (startTime != 0)
            {
                if (PhantomUtil.PhantomGetTimeMS() > startTime && endTime > startTime)
                {
                    bIsStarted = true;
                }
            }
        }

        public void ResetTimer()
        {
            startTime = 0;
            endTime = 0;
            bIsStarted = false;
        }

        public bool IsDone()
        {
            bool bIsDone = false;
            if (startTime != 0)
            {
                if (endTime < PhantomUtil.PhantomGetTimeMS())
                {
                    bIsDone = true;
                    startTime = 0;
                    bIsStarted = false;
                }
            }
            return bIsDone;
        }

        /// <summary>
        /// Ignores startTime, so after ResetTimer, when endTime is 0, this returns true as soon as
        /// the clock is past 0.
        /// </summary>
        public bool IsCompleted()
        {
            bool bIsDone = false;
            if (endTime < PhantomUtil.PhantomGetTimeMS())
            {
                bIsDone = true;
            }
            return bIsDone;
        }
    }
}

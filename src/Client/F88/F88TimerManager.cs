/*
 * Runs countdown timers keyed by GUID tokens. CreateTimer stores an inactive timer and returns its
 * token, StartTimer activates it, and every frame Update pushes each active, unpaused timer's
 * remaining time to its listeners as formatted text and as a TimeSpan. When the end time is
 * reached, the timer is deactivated and its kill signal fires once with the token, but the entry
 * stays in the dictionary. The token is the handle for every later call, and calls with unknown
 * tokens do nothing or return null or 0. The manager installs itself on Client in Awake and drops
 * all timers on the clear-data event or on destroy.
 */
namespace RENNOTIA.Client.F88
{
    using System;
    using System.Collections.Generic;
    using System.Globalization;
    using RENNOTIA.Client.F88.Managers;
    using RENNOTIA.Client.F88;

    using UnityEngine;
    using UnityEngine.Events;

    using Facebook.Unity;

    public class F88TimerManager : F88MonoBehaviour, IF88TimerManager
    {
        public class TimerEvent : UnityEvent<string, string>
        {
        }

        public class TimeSpanEvent : UnityEvent<string, TimeSpan>
        {
        }

        /// <summary>
        /// State of one countdown. It starts inactive and unpaused, so nothing is reported until
        /// StartTimer; Update reports it only while IsActive is true and IsPaused is false.
        /// </summary>
        public class F88Timer
        {
            public F88Timer(DateTime endTimeUtc, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanUpdate = null)
            {
                this.OnUpdate = new TimerEvent();
                this.OnKillSignal = new SGStringEvent();
                this.OnTimeSpanUpdate = new TimeSpanEvent();

                if (updateCallback != null)
                {
                    this.OnUpdate.AddListener(updateCallback);
                }

                if (killSignalCallback != null)
                {
                    this.OnKillSignal.AddListener(killSignalCallback);
                }

                if (timeSpanUpdate != null)
                {
                    this.OnTimeSpanUpdate.AddListener(timeSpanUpdate);
                }

                // A new GUID string per timer serves as the dictionary key, so tokens stay
                // distinct.
                this.Token = System.Guid.NewGuid().ToString();
                this.EndTimeUtc = endTimeUtc;

                this.TimeFormatType = stringFormatType;

                this.IsActive = false;
            }

            public DateTime EndTimeUtc { get; set; }

            public TimerEvent OnUpdate { get; private set; }

            public TimeSpanEvent OnTimeSpanUpdate { get; private set; }

            public SGStringEvent OnKillSignal { get; private set; }

            public string Token { get; private set; }

            public bool IsActive { get; set; }

            public bool IsPaused { get; set; }

            public eTimeFormatType TimeFormatType { get; private set; }

            /// <summary>
            /// Runs only when the garbage collector finalizes a timer that is no longer referenced;
            /// stopping or expiring a timer does not trigger it.
            /// </summary>
            ~F88Timer()
            {
                this.OnUpdate.RemoveAllListeners();
                this.OnKillSignal.RemoveAllListeners();
                this.OnTimeSpanUpdate.RemoveAllListeners();
            }
        }

        public const string ASSET_NAME = "TimerManager";

        /// <summary>
        /// D1 writes at least one digit (7 gives "7"), and D2 pads to two (7 gives "07"); larger
        /// values are not cut, so 120 with D2 is "120".
        /// </summary>
        private const string TIMER_FORMAT_TWO_VALUES = "{0:D1}:{1:D1}";

        private const string TIMER_FORMAT_TWO_VALUES_PADDED = "{0:D2}:{1:D2}";

        private const string TIMER_FORMAT_THREE_VALUES = "{0:D1}:{1:D1}:{2:D1}";

        private const string TIMER_FORMAT_THREE_VALUES_PADDED = "{0:D2}:{1:D2}:{2:D2}";

        private const string TIMER_FORMAT_FOUR_VALUES = "{0:D1}:{1:D1}:{2:D1}:{3:D1}";

        private const string TIMER_FORMAT_FOUR_VALUES_PADDED = "{0:D2}:{1:D2}:{2:D2}:{3:D2}";

        /// <summary>
        /// Caps the hour field of the hour-based formats at two digits: 120 hours left shows as 99.
        /// </summary>
        private const int MAX_NUMBER_OF_HOURS = 99;

        /// <summary>
        /// Created in Awake; PauseTimer, ResumeTimer and GetTimerTimeLeft also accept it being
        /// null.
        /// </summary>
        private Dictionary<string, F88Timer> m_Timers;

        public string CreateTimer(DateTime endTimeUtc, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null)
        {
            F88Timer timer = new F88Timer(endTimeUtc, stringFormatType, updateCallback, killSignalCallback, timeSpanCallback);
            // Dictionary.Add throws on a duplicate key; the fresh GUID token keeps each key new.
            this.m_Timers.Add(timer.Token, timer);

            // The timer is not running yet; pass this token to StartTimer.
            return timer.Token;
        }

        public string CreateTimer(string endTimeUtc, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null)
        {
            string fResult = string.Empty;
            DateTime endTime = DateTime.MinValue;

            // A string without zone information is read as UTC, and one with an offset is
            // converted to UTC. Parsing uses the current culture because the provider is null. On
            // failure no timer is made and the empty string is returned.
            if (DateTime.TryParse(endTimeUtc, null, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out endTime))
            {
                fResult = this.CreateTimer(endTime, stringFormatType, updateCallback, killSignalCallback, timeSpanCallback);
            }

            return fResult;
        }

        public string CreateTimer(long secondsLeft, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null)
        {
            // The end is fixed at creation: with secondsLeft 90, a timer created at 12:00:00 UTC
            // ends at 12:01:30 UTC. Zero or negative values give a timer that expires on its first
            // active frame.
            var endTimeUtc = DateTime.UtcNow;
            endTimeUtc = endTimeUtc.AddSeconds(secondsLeft);
            string token = CreateTimer(endTimeUtc, stringFormatType, updateCallback, killSignalCallback, timeSpanCallback);
            return token;
        }

        public string CreateTimer(long secondsLeft, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null)
        {
            // Defaults to MinutesSeconds, which drops hours: 3700 seconds (1 h 1 min 40 s) shows
            // as "1:40".
            return this.CreateTimer(secondsLeft, eTimeFormatType.MinutesSeconds, null, killSignalCallback, timeSpanCallback);
        }

        public string CreateTimer(long secondsLeft, UnityAction<string, TimeSpan> timeSpanUpdateCallback = null)
        {
            // Defaults to unpadded HoursMinutesSeconds: 3700 seconds shows as "1:1:40".
            return this.CreateTimer(secondsLeft, eTimeFormatType.HoursMinutesSeconds, null, null, timeSpanUpdateCallback);
        }

        /// <summary>
        /// Adds a listener to an existing timer. Unknown tokens and null callbacks are ignored
        /// without error, as in the other Register and Unregister overloads.
        /// </summary>
        public void RegisterTimer(string token, UnityAction<string, string> updateCallback = null)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            if (updateCallback != null)
            {
                this.m_Timers[token].OnUpdate.AddListener(updateCallback);
            }
        }

        public void RegisterTimer(string token, UnityAction<string, TimeSpan> timeSpanCallback)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            if (timeSpanCallback != null)
            {
                this.m_Timers[token].OnTimeSpanUpdate.AddListener(timeSpanCallback);
            }
        }

        public void RegisterTimer(string token, UnityAction<string> killSignalCallback)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            if (killSignalCallback != null)
            {
                this.m_Timers[token].OnKillSignal.AddListener(killSignalCallback);
            }
        }

        public void UnregisterTimer(string token, UnityAction<string, string> updateCallback = null)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            if (updateCallback != null)
            {
                this.m_Timers[token].OnUpdate.RemoveListener(updateCallback);
            }
        }

        public void UnregisterTimer(string token, UnityAction<string, TimeSpan> timeSpanCallback)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            if (timeSpanCallback != null)
            {
                this.m_Timers[token].OnTimeSpanUpdate.RemoveListener(timeSpanCallback);
            }
        }

        public void UnregisterTimer(string token, UnityAction<string> killSignalCallback)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            if (killSignalCallback != null)
            {
                this.m_Timers[token].OnKillSignal.RemoveListener(killSignalCallback);
            }
        }

        /// <summary>
        /// Only sets IsActive; the end time is absolute, so a timer stopped and started again
        /// reports the time left against its original end.
        /// </summary>
        public void StartTimer(string token)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            this.m_Timers[token].IsActive = true;
        }

        public void StopTimer(string token)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            this.m_Timers[token].IsActive = false;
        }

        /// <summary>
        /// Paused and stopped timers are both skipped by Update, but pausing uses its own flag, so
        /// ResumeTimer does not reactivate a timer that was never started or has already expired.
        /// </summary>
        public void PauseTimer(string token)
        {
            if (this.m_Timers == null || !m_Timers.ContainsKey(token))
            {
                return;
            }

            this.m_Timers[token].IsPaused = true;
        }

        public void ResumeTimer(string token)
        {
            if (this.m_Timers == null || !this.m_Timers.ContainsKey(token))
            {
                return;
            }

            this.m_Timers[token].IsPaused = false;
        }

        /// <summary>
        /// Moves the end time without touching IsActive, so a timer that already expired stays
        /// inactive until StartTimer is called again.
        /// </summary>
        public void UpdateTimerEndTime(string token, DateTime endTimeUtc)
        {
            if (!this.m_Timers.ContainsKey(token))
            {
                return;
            }

            this.m_Timers[token].EndTimeUtc = endTimeUtc;
        }

        public void UpdateTimerEndTime(string token, string endTimeUtc)
        {
            DateTime endTime = DateTime.MinValue;
            // Same parsing as the string CreateTimer overload; an unparsable string leaves the
            // timer unchanged.
            if (DateTime.TryParse(endTimeUtc, null, DateTimeStyles.AssumeUniversal | DateTimeStyles.AdjustToUniversal, out endTime))
            {
                this.UpdateTimerEndTime(token, endTime);
            }
        }

        public void UpdateTimerEndTime(string token, long secondsLeft)
        {
            var endTimeUtc = DateTime.UtcNow;
            endTimeUtc = endTimeUtc.AddSeconds(secondsLeft);
            this.UpdateTimerEndTime(token, endTimeUtc);
        }

        public bool TimerTokenExists(string timerToken)
        {
            return m_Timers.ContainsKey(timerToken);
        }

        public string GetTimerTimeLeft(string token)
        {
            F88Timer item = null;
            // A null or unknown token gives null; a past end time formats as zero, for example
            // "0:0:0" for HoursMinutesSeconds.
            if (this.m_Timers == null || token == null || !this.m_Timers.TryGetValue(token, out item))
            {
                return null;
            }
            TimeSpan fTime = item.EndTimeUtc - DateTime.UtcNow;

            string stringFormatType = GetFormattedTime(item.TimeFormatType, fTime);
            return stringFormatType;
        }

        public long GetTimerSecondsLeft(string timerToken)
        {
            if(TimerTokenExists (timerToken)) {
                return m_Timers[timerToken].EndTimeUtc.TotalSeconds() - DateTime.UtcNow.TotalSeconds ();
            } else {
                return 0;
            }
        }

        private void Awake()
        {
            if (this.Client != null)
            {
                // Makes this instance reachable as Client.TimerManager, which F88XpBoostManager
                // uses for its boost countdown.
                this.Client.TimerManager = this;
            }

            this.m_Timers = new Dictionary<string, F88Timer>();
            // Subscribed with priority uint.MaxValue; on the clear-data event, all timers are
            // dropped without firing their kill signals.
            this.Client.Add<RestartGameState.ClearDataEvent>(this.OnClearDataEvent, uint.MaxValue);
        }


        private void Update()
        {
            // Iterates over a copy of the values so callbacks can create or clear timers mid-loop
            // without breaking the enumeration. The ContainsKey check then skips timers removed by
            // an earlier callback in the same frame.
            foreach (F88Timer item in new List<F88Timer>(this.m_Timers.Values))
            {
                if (!item.IsActive || item.IsPaused || !this.m_Timers.ContainsKey(item.Token))
                {
                    continue;
                }

                if (item.OnUpdate == null && item.OnKillSignal == null && item.OnTimeSpanUpdate == null)
                {
                    continue;
                }

                TimeSpan timeLeft = item.EndTimeUtc - DateTime.UtcNow;
                // On expiry the timer is made inactive before the kill signal fires, so the signal
                // fires once and OnUpdate gets no final zero value; the entry stays in the
                // dictionary.
                if (timeLeft <= TimeSpan.Zero)
                {
                    item.IsActive = false;
                    if (item.OnKillSignal != null)
                    {
                        item.OnKillSignal.Invoke(item.Token);
                    }

                    continue;
                }

                if (item.OnUpdate != null)
                {
                    // Formatted on every frame while the timer is active, so listeners receive the
                    // same string many times within one second.
                    string formattedTime = GetFormattedTime(item.TimeFormatType, timeLeft);
                    item.OnUpdate.Invoke(item.Token, formattedTime);
                }

                if (item.OnTimeSpanUpdate != null)
                {
                    item.OnTimeSpanUpdate.Invoke(item.Token, timeLeft);
                }
            }
        }

        private void OnDestroy()
        {
            foreach (F88Timer item in this.m_Timers.Values)
            {
                item.OnUpdate.RemoveAllListeners();
                item.OnKillSignal.RemoveAllListeners();
                item.OnTimeSpanUpdate.RemoveAllListeners();
            }

            this.m_Timers.Clear();
            this.Client.Remove<RestartGameState.ClearDataEvent>(this.OnClearDataEvent);
        }

        public string GetFormattedTime(eTimeFormatType timeFormatType, TimeSpan timespan)
        {
            // Negative spans are clamped, so overdue timers read as zero rather than showing minus
            // signs.
            if (TimeSpan.Compare(timespan, TimeSpan.Zero) < 0)
            {
                timespan = TimeSpan.Zero;
            }

            string fTimerText = string.Empty;
            // Days is whole days and hours comes from TotalHours, so the day formats take the
            // hours left over after the days instead: 1 day 2 hours shows days 1 and hours 2.
            var fDaysValue = timespan.Days;
            // For 1 day 2 h 3 min 4 s, TotalHours gives 26, so HoursMinutesSeconds shows "26:3:4";
            // 5 days gives 120 hours, which is capped to 99.
            var fHoursValue = Math.Min((int)timespan.TotalHours, MAX_NUMBER_OF_HOURS);
            // Minutes and Seconds are components within the hour and the minute, not totals: 1 h 5
            // min 7 s in MinutesSeconds shows "5:7".
            var fTotalMinutes = timespan.Minutes;

            var fTotalSeconds = timespan.Seconds;

            switch (timeFormatType)
            {
                case eTimeFormatType.DaysHoursMinutes:
                {
                    fTimerText = string.Format(TIMER_FORMAT_THREE_VALUES, fDaysValue, timespan.Hours, fTotalMinutes);
                    break;
                }

                case eTimeFormatType.DaysHoursMinutesPadded:
                {
                    fTimerText = string.Format(TIMER_FORMAT_THREE_VALUES_PADDED, fDaysValue, timespan.Hours, fTotalMinutes);
                    break;
                }

                case eTimeFormatType.DaysHoursMinutesSeconds:
                {
                    fTimerText = string.Format(TIMER_FORMAT_FOUR_VALUES, fDaysValue, timespan.Hours, fTotalMinutes, fTotalSeconds);
                    break;
                }

                case eTimeFormatType.DaysHoursMinutesSecondsPadded:
                {
                    fTimerText = string.Format(TIMER_FORMAT_FOUR_VALUES_PADDED, fDaysValue, timespan.Hours, fTotalMinutes, fTotalSeconds);
                    break;
                }

                case eTimeFormatType.HoursMinutes:
                {
                    fTimerText = string.Format(TIMER_FORMAT_TWO_VALUES, fHoursValue, fTotalMinutes);
                    break;
                }

                case eTimeFormatType.HoursMinutesPadded:
                {
                    fTimerText = string.Format(TIMER_FORMAT_TWO_VALUES_PADDED, fHoursValue, fTotalMinutes);
                    break;
                }

                case eTimeFormatType.HoursMinutesSeconds:
                {
                    fTimerText = string.Format(TIMER_FORMAT_THREE_VALUES, fHoursValue, fTotalMinutes, fTotalSeconds);
                    break;
                }

                case eTimeFormatType.HoursMinutesSecondsPadded:
                {
                    fTimerText = string.Format(TIMER_FORMAT_THREE_VALUES_PADDED, fHoursValue, fTotalMinutes, fTotalSeconds);
                    break;
                }

                case eTimeFormatType.MinutesSeconds:
                {
                    fTimerText = string.Format(TIMER_FORMAT_TWO_VALUES, fTotalMinutes, fTotalSeconds);
                    break;
                }

                case eTimeFormatType.MinutesSecondsPadded:
                {
                    fTimerText = string.Format(TIMER_FORMAT_TWO_VALUES_PADDED, fTotalMinutes, fTotalSeconds);
                    break;
                }
            }

            // A format type with no case above yields the empty string.
            return fTimerText;
        }

        private void OnClearDataEvent(RestartGameState.ClearDataEvent eventData)
        {
            // Removes timers without invoking their kill signals or clearing their listeners.
            m_Timers.Clear();
        }
    }
}

/*
 * Token-based timer contract: every CreateTimer overload returns a string token, and each later
 * call names its timer by that token. An end time is given as a UTC DateTime, a string, or seconds
 * left. For example, F88StoreManager creates a store timer from seconds left with a kill callback,
 * starts it at once, matches the token that the kill callback receives against its own, and moves
 * the end time with UpdateTimerEndTime when new data arrives.
 */
using System;
using UnityEngine;
using UnityEngine.Events;

namespace RENNOTIA.Client.F88
{
    public interface IF88TimerManager
    {
        // Use CreateTimer methods to kick off timers with the TimerManager.
        string CreateTimer(DateTime endTimeUtc, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null);
        string CreateTimer(string endTimeUtc, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null);
        string CreateTimer(long secondsLeft, eTimeFormatType stringFormatType, UnityAction<string, string> updateCallback = null, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null);
        /// <summary>
        /// These two overloads take no format and no string update callback.
        /// </summary>
        string CreateTimer(long secondsLeft, UnityAction<string> killSignalCallback = null, UnityAction<string, TimeSpan> timeSpanCallback = null);
        string CreateTimer(long secondsLeft, UnityAction<string, TimeSpan> timeSpanUpdateCallback=null);

        void StartTimer(string token);
        void StopTimer(string token);
        void PauseTimer(string token);
        void ResumeTimer(string token);

        // To keep token but change the timer date/seconds
        void UpdateTimerEndTime(string token, DateTime endTimeUtc);
        void UpdateTimerEndTime(string token, string endTimeUtc);
        void UpdateTimerEndTime(string token, long secondsLeft);

        /// <summary>
        /// Each RegisterTimer form attaches one kind of callback to an existing token and has a
        /// matching UnregisterTimer overload.
        /// </summary>
        void RegisterTimer(string token, UnityAction<string, string> updateCallback);
        void RegisterTimer(string token, UnityAction<string, TimeSpan> timeSpanCallback);
        void RegisterTimer(string token, UnityAction<string> killSignalCallback);

        void UnregisterTimer(string token, UnityAction<string, string> updateCallback);
        void UnregisterTimer(string token, UnityAction<string, TimeSpan> timeSpanCallback);
        void UnregisterTimer(string token, UnityAction<string> killSignalCallback);

        bool TimerTokenExists(string timerToken);

        /// <summary>
        /// The time left comes as a string here and as a long number of seconds below.
        /// </summary>
        string GetTimerTimeLeft(string token);
        long GetTimerSecondsLeft(string timerToken);

        string GetFormattedTime(eTimeFormatType timeFormatType, TimeSpan timespan);
    }

}

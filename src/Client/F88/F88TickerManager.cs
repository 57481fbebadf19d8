/*
 * Keeps named counters that Update advances every frame while active. Linear tickers add a fixed
 * number of ticks per second. Eased tickers move from the value captured at StartTicker to a
 * target value over a duration, shaped by an AnimationCurve. Callers create a ticker by name, set
 * its target if eased, start it, and poll GetTickerValue. Methods other than CreateTicker rely on
 * the dictionary Awake creates and silently ignore unknown names.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Client.F88
{
    public class F88TickerManager : F88MonoBehaviour
    {
        public const string ASSET_NAME = "TickerManager";

        private Dictionary<string, F88Ticker> _tickers;

        /// <summary>
        /// Eased variant. A duplicate name leaves the existing ticker unchanged. With the default
        /// time of -1, the end time falls before the start, so the first active frame jumps
        /// straight to the target.
        /// </summary>
        public void CreateTicker(string groupName, AnimationCurve transitionEase, long initialValue = 0, float time = -1)
        {
            if (_tickers == null)
            {
                _tickers = new Dictionary<string, F88Ticker>();
            }
            if (!_tickers.ContainsKey(groupName))
            {
                _tickers.Add(groupName, new F88Ticker()
                {
                    IsActive = false,
                    CurrentValue = initialValue,
                    Duration = time,
                    TransitionEase = transitionEase
                });
            }
        }

        public void CreateTicker(string groupName, long initialValue = 0, long ticksPerSeconds = -1)
        {
            if (_tickers == null)
            {
                _tickers = new Dictionary<string, F88Ticker>();
            }
            // Null or empty names are ignored, though the dictionary is still created.
            if (string.IsNullOrEmpty(groupName))
            {
                return;
            }

            if (!_tickers.ContainsKey(groupName))
            {
                _tickers.Add(groupName, new F88Ticker()
                {
                    IsActive = false,
                    CurrentValue = initialValue,
                    TicksPerSeconds = ticksPerSeconds,
                    IsLinear = true,
                });
            }
        }

        public void StartTicker(string groupName)
        {
            if (!_tickers.ContainsKey(groupName))
            {
                return;
            }

            // StartTime and PreTransitionValue anchor the eased interpolation. Only eased tickers
            // need an end time. PendingTicks is not reset, so a restarted linear ticker keeps its
            // leftover fraction.
            _tickers[groupName].StartTime = Time.time;

            if (!_tickers[groupName].IsLinear)
            {
                _tickers[groupName].EndTime = Time.time + _tickers[groupName].Duration;
            }

            _tickers[groupName].PreTransitionValue = _tickers[groupName].CurrentValue;
            _tickers[groupName].IsActive = true;
        }

        public void StopTicker(string groupName)
        {
            if (!_tickers.ContainsKey(groupName))
            {
                return;
            }

            _tickers[groupName].IsActive = false;
        }

        public long GetTickerValue(string groupName)
        {
            if (!_tickers.ContainsKey(groupName))
            {
                // -1 means the name is unknown, which cannot be told apart from a ticker whose
                // value is -1.
                return -1;
            }

            return _tickers[groupName].CurrentValue;
        }

        public void SetTickerValue(string groupName, long currentValue)
        {
            if (!_tickers.ContainsKey(groupName))
            {
                return;
            }

            // On an active eased ticker that has not reached its target, the next Update
            // overwrites this value with the interpolated one.
            _tickers[groupName].CurrentValue = currentValue;
        }

        public void SetTickerValue(string groupName, long currentValue, long ticksPerSecond)
        {
            if (!_tickers.ContainsKey(groupName))
            {
                return;
            }

            SetTickerValue(groupName, currentValue);
            // Only linear tickers read the rate, so on an eased ticker this changes nothing
            // visible.
            _tickers[groupName].TicksPerSeconds = ticksPerSecond;
        }

        public void SetTickerTargetValue(string groupName, long targetValue)
        {
            if (!_tickers.ContainsKey(groupName))
            {
                return;
            }

            // Update reads the target every frame, so changing it mid-transition redirects the end
            // point while keeping the same start value and timing.
            _tickers[groupName].TargetValue = targetValue;
        }

        private void Awake()
        {
            _tickers = new Dictionary<string, F88Ticker>();

            if (Client != null)
            {
                // Registers itself with the client so other code can find it.
                Client.TickerManager = this;
            }
        }

        private void Update()
        {            
            foreach (KeyValuePair<string, F88Ticker> ticker in _tickers)
            {
                // F88Ticker is a class, so assigning through theTicker updates the stored entry
                // without writing back to the dictionary.
                F88Ticker theTicker = ticker.Value;

                if (!theTicker.IsActive)
                {
                    continue;
                }

                if (theTicker.IsLinear) 
                {
                    // The fractional part of each frame's increment is carried over, so low
                    // rates still advance at high frame rates.
                    double ticks = theTicker.PendingTicks + theTicker.TicksPerSeconds * (double)Time.deltaTime;
                    long wholeTicks = (long)ticks;
                    theTicker.CurrentValue += wholeTicks;
                    theTicker.PendingTicks = ticks - wholeTicks;
                } else {
                    // A ticker that has reached its target stays active but is skipped until the
                    // target changes.
                    if (theTicker.CurrentValue == theTicker.TargetValue)
                    {
                        continue;
                    }

                    if (Time.time > theTicker.EndTime)
                    {
                        theTicker.CurrentValue = theTicker.TargetValue;
                        continue;
                    }

                    // InverseLerp clamps to 0..1. Example: start 10, end 12, now 11 gives 0.5;
                    // with a linear curve, pre 100 and target 200, the value becomes floor(150) =
                    // 150.
                    float theTime = Mathf.InverseLerp(theTicker.StartTime, theTicker.EndTime, Time.time);
                    float easedValue = theTicker.TransitionEase.Evaluate(theTime);

                    theTicker.CurrentValue = (long)Math.Floor(Mathf.Lerp(theTicker.PreTransitionValue, theTicker.TargetValue, easedValue));
                }
            }
        }

        /// <summary>
        /// Per-name state. Linear tickers use TicksPerSeconds and PendingTicks; eased tickers use
        /// StartTime, EndTime, PreTransitionValue, TargetValue and TransitionEase.
        /// </summary>
        private class F88Ticker
        {
            private bool _isActive;
            private bool _isLinear; //linear or easing incremental

            private long _targetValue;
            private long _currentValue;
            private long _preTransitionValue;

            private float _endTime;
            private float _startTime;

            private AnimationCurve _transitionEase;

            public bool IsActive { get; set; }
            public bool IsLinear { get; set; }

            public long TargetValue { get; set; }
            public long CurrentValue { get; set; }
            public long PreTransitionValue { get; set; }

            public float StartTime { get; set; }
            public float EndTime { get; set; }
            public AnimationCurve TransitionEase { get; set; }
            public float Duration { get; set; }
            public long TicksPerSeconds { get; set; }
            /// <summary>
            /// Fractional tick count carried between frames; for a positive rate it stays in [0,
            /// 1).
            /// </summary>
            public double PendingTicks { get; set; }
        }
    }
}

/*
 * Keeps named floats in one dictionary used two ways. As timers they hold a realtimeSinceStartup
 * stamp and are read back as elapsed seconds; as counters they accumulate additions. Both uses
 * share one key space, so a timer and a counter with the same name overwrite each other.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA;

namespace RENNOTIA.Client
{
  public class F88CountingService
  {
    private Dictionary<string, float> _counters;

    public F88CountingService()
    {
      _counters = new Dictionary<string, float>();
    }

    public void StartNewTimer(string key)
    {
      if (!_counters.ContainsKey(key))
      {
        _counters.Add(key,0.0f);
      }
      // Restarting an existing key overwrites its stamp, so elapsed time counts from the latest
      // call.
      _counters[key] = Time.realtimeSinceStartup;
    }

    /// <summary>
    /// isDeletingTimer, when given, stands for reset. With startNewIfNotFound given, the timer is
    /// only read, and a missing one is started (reading 0) when it is true. showDebug logs the time.
    /// </summary>
    public float GetLoadingTime(string key, bool reset = true, bool showDebug = false, bool? startNewIfNotFound = null, bool? isDeletingTimer = null)
    {
      // isDeletingTimer overrides reset. Any startNewIfNotFound value then forces reset to false,
      // so passing it always reads without removing.
      if (isDeletingTimer.HasValue)
      {
        reset = isDeletingTimer.Value;
      }
      if (startNewIfNotFound.HasValue)
      {
        reset = false;
        if (startNewIfNotFound.Value && !_counters.ContainsKey(key))
        {
          StartNewTimer(key);
        }
      }

      if (!_counters.ContainsKey(key))
      {
        // Unknown keys read as 0 instead of throwing.
        return 0.0f;
      }

      var startTime = _counters[key];

      if (reset)
      {
        // By default a timer is removed when read, so a second read of the same key returns 0.
        _counters.Remove(key);
      }
      // realtimeSinceStartup ignores Time.timeScale, so time spent with the game paused still
      // counts.
      float time = Time.realtimeSinceStartup - startTime;
      if (showDebug)
      {
        Debug.Log(key + " loading time: " + time);
      }
      return time;
    }

    public void StartNewOrUpdateCounter(string key, float startValue = 0.0f, float addition = 1.0f)
    {
        if (!_counters.ContainsKey(key))
        {
            _counters.Add(key, startValue);
        }
        // startValue applies only when the key is created. With the defaults, the first call gives
        // 1 and the second gives 2.
        _counters[key] += addition;
    }

    public float GetCounter(string key, bool reset = false)
    {
        if (!_counters.ContainsKey(key))
        {
            return 0.0f;
        }

        var value = _counters[key];

        if (reset)
        {
            _counters.Remove(key);
        }
        return value;
    }

    public float GetTimeSinceStart()
    {
        return Time.realtimeSinceStartup;
    }
  }
}

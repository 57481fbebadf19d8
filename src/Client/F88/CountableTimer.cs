/*
 * Counts down to a UTC end time on a Text on the same object. StartCounting stores the end time
 * and sets the running flag. Update then rewrites the label as hours:minutes:seconds each frame,
 * and when the time runs out it shows zeros, stops and raises OnTimerDone. StopCounting halts the
 * timer and shows a string supplied by the caller.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88
{
  public class CountableTimer : F88MonoBehaviour
  {
    /// <summary>
    /// Each field is padded to at least two digits, and the hours field can grow past 99.
    /// </summary>
    public const string NUMBER_FORMAT_TIME = "{0:00}:{1:00}:{2:00}";

    private Text _textComponent;
    private bool _isRunning;
    private DateTime _endTime;

    public event Action<CountableTimer> OnTimerDone;

    protected void Awake()
    {
      _textComponent = GetComponent<Text>();
    }

    private void Update()
    {
      if (_isRunning)
      {
        UpdateTime();
      }
    }

    public void StartCounting(DateTime endTime)
    {
      // A start while already running is ignored and the first end time stays, so call
      // StopCounting first to restart.
      if (_isRunning)
      {
        return;
      }

      // The end time is compared with DateTime.UtcNow, so it must be UTC. An end time equal to now
      // passes, and the next Update finishes at once.
      if (endTime - DateTime.UtcNow < TimeSpan.FromSeconds(0))
      {
        throw new ArgumentOutOfRangeException("endTime", "EndTime must be a future time!");
      }
      _isRunning = true;
      _endTime = endTime;
    }

    public void StartCounting(float endTimeSeconds)
    {
      if (endTimeSeconds < 0)
      {
        throw new ArgumentOutOfRangeException("endTime", "EndTime must be a positive number!");
      }

      // Fractional seconds are dropped: 90.7 gives a 90-second countdown.
      var endTimeTimeSpan = new TimeSpan(0,0,Mathf.FloorToInt(endTimeSeconds));
      var dateTime = DateTime.UtcNow.Add(endTimeTimeSpan);
      StartCounting(dateTime);
    }

    public void PauseCounting()
    {
      // This toggles rather than pauses, so calling it on a paused timer resumes it. TimerDone
      // relies on it to stop a running timer.
      _isRunning = !_isRunning;
    }

    public void StopCounting(string value)
    {
      _isRunning = false;
      UpdateTextManual(value);
    }

    //-------------------------------------------------------------------

    private void UpdateTime()
    {
      var timeSpan = _endTime - DateTime.UtcNow;
      if (timeSpan <= TimeSpan.FromSeconds(0))
      {
        UpdateTextLabel(0, 0, 0);
        TimerDone();
        return;
      }
      // Floored TotalHours carries whole days into the hours field, while Minutes and Seconds are
      // the parts within the hour. Example: 1 day, 2 h, 5 m, 9 s shows 26:05:09.
      UpdateTextLabel(Mathf.FloorToInt((float)timeSpan.TotalHours), timeSpan.Minutes, timeSpan.Seconds);
    }

    private void TimerDone()
    {
      PauseCounting();

      if (OnTimerDone != null)
      {
        OnTimerDone(this);
      }
    }

    private void UpdateTextLabel(int hours, int minutes, int seconds)
    {
      var value = String.Format(NUMBER_FORMAT_TIME, hours, minutes, seconds);
      UpdateTextManual(value);      
    }

    private void UpdateTextManual(string value)
    {
      if (_textComponent != null)
      {
        _textComponent.text = value;
      }
      else
      {
        // A missing Text only surfaces here, on the first label update, not in Awake.
        throw new NullReferenceException("No text component exists for countable");
      }
    }
  }
}

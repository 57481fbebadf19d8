/*
 * Animates a UI Text label from its displayed decimal value to a target value, and formats the
 * value into text each frame. UpdateNumber records the start value, the difference and a time
 * window. UpdateCounter does the same and also sets a total. Update then calls UpdateTime every
 * frame, which eases through the AnimationCurve, floors the offset and passes the result to
 * UpdateTextLabel. UpdateTextLabel either fills a format string or, when big-number formatting is
 * on, abbreviates through the static FormatBigNumber helpers.
 */
using System;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88 {
  /// <summary>
  /// This class is designed to be a 'Counting' up/down label that transitions to a new number over time.
  /// </summary>
  public class Countable : F88MonoBehaviour {
    /// <summary>
    /// Chooses the abbreviation scheme: Type1 gives K, M and B with decimals, and Type2 gives comma
    /// grouping that abbreviates only very large values.
    /// </summary>
    public enum BigNumberFormatType {
      Type1 = 0,
      Type2 = 1
    }

    /// <summary>
    /// Mapped to a format string by GetTextFormat; None and any unlisted value give the plain
    /// format.
    /// </summary>
    public enum FormatType {
      None,
      Precent,
      Commas,
      Multiplier,
      Incetive,
      Counter,
      Custom,
      CounterCommas
    }

    /// <summary>
    /// Get the current number that is displayed for this Countable
    /// </summary>
    public decimal CurrentNumber { get; private set; }

    public const string NUMBER_FORMAT_NONE = "{0}";
    public const string NUMBER_FORMAT_PRECENT = "{0}%";
    public const string NUMBER_FORMAT_COMMAS = "{0:n0}";
    public const string INCENTIVE_FORMAT_COMMAS = "+ {0:n0}";
    public const string NUMBER_FORMAT_MULTI = "X{0}";
    /// <summary>
    /// The two Counter formats take the current number and the total, and UpdateTextLabel
    /// recognises them by comparing strings against these constants.
    /// </summary>
    public const string NUMBER_FORMAT_COUNTER = "{0}/{1}";
    public const string NUMBER_FORMAT_COUNTER_COMMAS = "{0:n0}/{1:n0}";

    /// <summary>
    /// Resolved once on first read and then cached, so changing the label format or custom format
    /// afterwards does not change the text.
    /// </summary>
    public string CurrentNumberFormat {
      get {
        if (_textFormatting == null) {
          _textFormatting = GetTextFormat();
        }

        return _textFormatting;
      }
    }

    public AnimationCurve TransitionEase {
      get { return _transitionEase; }
    }

    /// <summary>
    /// The animation curve that determines the easing of the transition
    /// </summary>
    [SerializeField]
    private AnimationCurve _transitionEase;

    /// <summary>
    /// Define if the numbers should use M, B K
    /// </summary>
    [SerializeField]
    private bool _formatBigNumber;

    [SerializeField]
    private BigNumberFormatType _formatBigNumberType;

    /// <summary>
    /// Determines which formatting to use when showing the label
    /// </summary>
    [SerializeField]
    private FormatType _labelFormat;

    /// <summary>
    /// Use this to specify a custom format
    /// i.e. "({0}) Bingo, your score is {1}"
    /// </summary>
    [SerializeField]
    private string _customFormat;

    /// <summary>
    /// Using false will tell the system to show 519k, using true will force the number
    /// to show with x decimal digits if possible (if a skin is limited for space).
    /// </summary>
    [SerializeField]
    private bool _useFixedLength;

    private Text _textComponent;
    private decimal _preTransitionNumber;
    private decimal _targetNumber;
    private string _textFormatting;
    /// <summary>
    /// Second argument for the counter formats, set only through UpdateCounter.
    /// </summary>
    private decimal _totalCountNumber = 0;

    /// <summary>
    /// Fixed when a transition starts, so the eased offset is always measured from
    /// _preTransitionNumber rather than from the last frame.
    /// </summary>
    private decimal _difference;
    private float _transitionStartTime;
    private float _transitionEndTime;

    protected void Awake() {
      _textComponent = GetComponent<Text>();
    }

    void Update() {
      UpdateTime();
    }

    /// <summary>
    /// The total is stored before UpdateNumber runs, so an instant change already renders with the
    /// new total; the total itself is not animated.
    /// </summary>
    public void UpdateCounter(long newCurrent, long newTotal, float time = -1) {
      _totalCountNumber = newTotal;

      UpdateNumber(newCurrent, time);
    }

    /// <summary>
    /// Updates this CountableLabel to display a new number
    /// </summary>
    /// <param name="newNumber">The number to display</param>
    /// <param name="time">Optional time in seconds it takes to reach the new number, use negative values for instant change</param>
    public void UpdateNumber(decimal newNumber, float time = -1f) {
      _targetNumber = newNumber;
      // Starting from the displayed value lets a new target interrupt a running transition without
      // a jump.
      _preTransitionNumber = CurrentNumber;
      _difference = _targetNumber - _preTransitionNumber;
      if (time > 0) {
        _transitionStartTime = UnityEngine.Time.time;
        _transitionEndTime = _transitionStartTime + time;
      } else {
        // A zero or negative time snaps and renders at once; because the value then equals the
        // target, UpdateTime does nothing.
        _transitionEndTime = 0;
        CurrentNumber = _targetNumber;
        UpdateTextLabel(CurrentNumber);
      }
    }

    private void UpdateTime() {
      if (CurrentNumber == _targetNumber) {
        return;
      }

      // Past the end of the window, or for an instant change where the end time is zero, the value
      // is snapped to the target.
      if (UnityEngine.Time.time > _transitionEndTime) {
        CurrentNumber = _targetNumber;
        UpdateTextLabel(CurrentNumber);
        return;
      }

      var transitionLerpT = Mathf.InverseLerp(_transitionStartTime, _transitionEndTime, UnityEngine.Time.time);
      var easeFactor = _transitionEase.Evaluate(transitionLerpT);
      // Example: from 100 to 200 over 2 seconds, at the halfway point a curve value of 0.5 gives
      // Lerp(0, 100, 0.5) = 50, so 150 is shown. Mathf.Lerp clamps the curve value to 0..1, and
      // Floor rounds a falling offset such as -33.3 down to -34.
      decimal delta = (decimal)Math.Floor(Mathf.Lerp(0, (float)_difference, easeFactor));
      CurrentNumber = _preTransitionNumber + delta;
      UpdateTextLabel(CurrentNumber);
    }

    private string GetTextFormat() {
      switch (_labelFormat) {
        case FormatType.Precent:
          return NUMBER_FORMAT_PRECENT;
        case FormatType.Commas:
          return NUMBER_FORMAT_COMMAS;
        case FormatType.Multiplier:
          return NUMBER_FORMAT_MULTI;
        case FormatType.Incetive:
          return INCENTIVE_FORMAT_COMMAS;
        case FormatType.Counter:
          return NUMBER_FORMAT_COUNTER;
        case FormatType.CounterCommas:
          return NUMBER_FORMAT_COUNTER_COMMAS;
        case FormatType.Custom:
          return _customFormat;
        case FormatType.None:
        default:
          return NUMBER_FORMAT_NONE;
      }
    }

    private void UpdateTextLabel(decimal number) {
      if (_textComponent == null) {
        _textComponent = GetComponent<Text>();
        if (_textComponent == null) {
          throw new NullReferenceException("No text component exist for countable");
        }
      }

      // Negative values are shown as 0, and the stored total is clamped in place.
      number = Math.Max(number, 0);
      _totalCountNumber = Math.Max(_totalCountNumber, 0);
      string counterCountString = _formatBigNumber ? FormatBigNumber(_totalCountNumber, _useFixedLength, _formatBigNumberType) : _totalCountNumber.ToString();

      // Counter formats always fill two slots, current then total, and each is abbreviated when
      // big-number formatting is on.
      if (CurrentNumberFormat == NUMBER_FORMAT_COUNTER || CurrentNumberFormat == NUMBER_FORMAT_COUNTER_COMMAS) {
        string counterNumberString = _formatBigNumber ? FormatBigNumber(number, _useFixedLength, _formatBigNumberType) : number.ToString();

        _textComponent.text = string.Format(CurrentNumberFormat, counterNumberString, counterCountString);
      } else {
        // Here big-number formatting replaces the format string entirely, so the percent sign, the
        // X prefix and the plus prefix are not applied.
        _textComponent.text = _formatBigNumber
          ? FormatBigNumber(number, _useFixedLength, _formatBigNumberType)
          : string.Format(CurrentNumberFormat, number);
      }

    }

    public static string FormatBigNumber(decimal value, bool useFixedLength = false, BigNumberFormatType type = BigNumberFormatType.Type1) {
      string returnString = string.Empty;
      switch (type) {
        case BigNumberFormatType.Type1:
          returnString = FormatBigNumber1(value, useFixedLength);
          break;
        case BigNumberFormatType.Type2:
          returnString = FormatBigNumber2(value);
          break;
        default:
          returnString = FormatBigNumber1(value, useFixedLength);
          break;
      }

      return returnString;
    }

    /// <summary>
    /// Picks the divisor and decimal count from the magnitude so that about four significant digits
    /// show. For example, 1,234,567 becomes 1.234567 with #.### and reads 1.235M, and 150,000
    /// becomes 150.0K with fixed length or 150K without. Values below 1000 print as integers. The
    /// value is converted to float before dividing, so large values lose precision.
    /// </summary>
    public static string FormatBigNumber1(decimal value, bool useFixedLength = false) {
      var singleDigitFormat = "#.#";
      var doubleDigitFormat = "#.##";
      var tripleDigitFormat = "#.###";

      if (useFixedLength) {
        singleDigitFormat = "N1";
        doubleDigitFormat = "N2";
        tripleDigitFormat = "N3";
      }

      // From a trillion up, the count of billions is grouped with commas; for example,
      // 1,500,000,000,000 gives 1,500B.
      if (value >= 1000000000000) {
        return ((float)value / 1000000000f).ToString("#,###") + "B";
      }

      if (value >= 100000000000) {
        return ((float)value / 1000000000f).ToString(singleDigitFormat) + "B";
      }

      if (value >= 10000000000) {
        return ((float)value / 1000000000f).ToString(doubleDigitFormat) + "B";
      }
      
      
      if (value >= 1000000000) {
        return ((float)value / 1000000000f).ToString(tripleDigitFormat) + "B";
      }

      if (value >= 100000000) {
        return ((float)value / 1000000f).ToString(singleDigitFormat) + "M";
      }

      if (value >= 10000000) {
        return ((float)value / 1000000f).ToString(doubleDigitFormat) + "M";
      }

      if (value >= 1000000) {
        return ((float)value / 1000000f).ToString(tripleDigitFormat) + "M";
      }

      if (value >= 100000) {
        return ((float)value / 1000f).ToString(singleDigitFormat) + "K";
      }

      if (value >= 10000) {
        return ((float)value / 1000f).ToString(doubleDigitFormat) + "K";
      }

      if (value >= 1000) {
        return ((float)value / 1000f).ToString(tripleDigitFormat) + "K";
      }

      return value.ToString("0");
    }

    /// <summary>
    /// Zero and negatives print plainly, and values up to 99,999,999,999,999 are comma grouped.
    /// Larger values are sorted by their number of integer digits: 15 to 20 digits give whole
    /// millions, so 123,456,789,012,345 gives 123,456,789M, and more than 20 digits give whole
    /// billions.
    /// </summary>
    public static string FormatBigNumber2(decimal value) {
      string returnString = string.Empty;
      if (value <= 0) {
        returnString = value.ToString("0");
      }

      else if (value <= 99999999999999) {
        returnString = value.ToString("#,###");
      }

      else {
        decimal truncValue = Math.Floor(value);
        int length = truncValue.ToString().Length;

        if (length >= 15 && length <= 20) {
          returnString = Math.Floor(truncValue / 1000000).ToString("#,###") + "M";
        }

        else if (length > 20) {
          returnString = Math.Floor(truncValue / 1000000000).ToString("#,###") + "B";
        }
        
        else {
          returnString = value.ToString("0");
        }
      }
      return returnString;
    }
  }
}

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88 {
  /// <summary>
  /// This class holds all the objects needed to provide a fill bar visual.
  /// </summary>
  public class FillableBar : F88MonoBehaviour {
    public bool IsSliderLoadingBar = false;
    public bool ShowSliderAnimation = false;

    [SerializeField]
    public Countable _textLabel;
    [SerializeField]
    private Fillable _fillImage;
    [SerializeField]
    private Slider _Slider;
    [SerializeField]
    private float _totalFillTimeEstimate = 1f;
    private bool _DidFinishSliderAnimation = true;

    /// <summary>
    /// Updates the bar with a new value
    /// </summary>
    /// <param name="value">float value must be between 0f and 1f representing the % amount filled</param>
    /// <param name="time">Optional time with which the change will occur over. Use negative value for instant change</param>
    public virtual void UpdateFill(float value, float time = -1f) {
      // Truncates to whole percent, so 0.567 becomes 0.56.
      value = Mathf.Floor(value * 100) / 100f;

      UpdateNumberLabel(value, time);

      if (IsSliderLoadingBar) {
        if (ShowSliderAnimation) {
          if (_DidFinishSliderAnimation) {
            _DidFinishSliderAnimation = false;
            // Calls made while an animation is running are dropped, not queued.
            StartCoroutine(UpdateFillDelayed(value, _Slider.value));
          }
        }
        else {
          _Slider.value = value;
        }
      }
      else {
        UpdateFillImage(value, time);
      }
    }

    /// <summary>
    /// Updates the bar with a new value
    /// </summary>
    /// <param name="value">int value must be between 0 and 100 representing the % amount filled</param>
    /// <param name="time">Optional time with which the change will occur over. Use negative value for instant change</param>
    public virtual void UpdateFill(int value, float time = -1f) {
      // Maps 0 to 100 onto 0 to 1, so 45 becomes 0.45.
      float newValue = ((float)value + 0f) * 0.01f;
      UpdateFill(newValue, time);
    }

    /// <summary>
    /// Changes to a new sprite image in the Fillable obect
    /// </summary>
    /// <param name="newSprite">The new image to be drawn</param>
    public virtual void ChangeSprite(Sprite newSprite) {
      _fillImage.ChangeSprite(newSprite);
    }

    private void UpdateFillImage(float fillValue, float time = -1f) {
      if (_fillImage == null) {
        return;
      }

      time = GetRelativeFillTime(fillValue, time);

      _fillImage.UpdateFill(fillValue, time);
    }

    /// <summary>
    /// Updates the Countable text label if specified with the number based on 
    /// the total count times specified fill ratio
    /// </summary>
    public virtual void UpdateNumberLabel(float fillValue, float time = -1f) {
      if (_textLabel == null) {
        return;
      }

      time = GetRelativeFillTime(fillValue, time);

      // Rounds up, so 0.56 shown as a percent gives 56. The float error from value*100 can push it
      // to 57.
      int new_value = Mathf.CeilToInt(fillValue * 100);
      _textLabel.UpdateNumber(new_value, time);
    }

    public virtual float GetRelativeFillTime(float fillValue, float time) {
      if (fillValue < 0 || fillValue > 1) {
        fillValue = Mathf.Clamp01(fillValue);
      }

      if (time < 0) {
        // Scales by the change from the image's current fill, both 0 to 1 (from empty without a
        // Fillable image). A lower value gives a negative time, which callers treat as instant.
        time = _totalFillTimeEstimate * (fillValue - (_fillImage != null ? _fillImage.CurrentFill : 0f));
      }

      return time;
    }

    public virtual IEnumerator UpdateFillDelayed(float value, float currentValue) {
      // The step is value/125, so the fill takes about 125 frames no matter how far it has to go.
      float interval = value / 125f;

      // A lower target means the bar wraps. It runs to full in steps of 0.05 per frame, resets to
      // 0, then fills to the target.
      if(currentValue > value)
      {
        UpdateNumberLabel(1f);
        while(currentValue < 1f) {
          _Slider.value = currentValue;
          currentValue = currentValue + .05f;
          yield return null;
        }
        currentValue = 0f;
        _Slider.value = currentValue;
        UpdateNumberLabel(currentValue);
      }

      if(currentValue < value) {
        UpdateNumberLabel(value);
      }
      

      while (currentValue < value) {
        _Slider.value = currentValue;
        currentValue = currentValue + interval;
        yield return null;
      }

      _DidFinishSliderAnimation = true;
      yield return null;
    }
  }
}

/*
 * Spreads a slider value change over a duration. AnimateValue records the start and end values and
 * times, and Update interpolates linearly by game time each frame until the slider holds the
 * target.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88 
{
  public class AnimatedSlider : Slider
  {
    private bool _isAnimating;             

    private float _startValue;     
    private float _targetValue;

    private float _startTime;
    private float _targetTime;
            
    public void AnimateValue(float targetValue,float time)
    {        
        // A time of zero or less skips the animation and sets the value at once.
        _isAnimating = time > 0;              

        if (_isAnimating)
        {
            _startValue = value;
            _startTime = Time.time;

            _targetValue = targetValue;
            _targetTime = Time.time+time;
        }
        else
        {
            value = targetValue;
        }
    }
                
    protected void Update()
    {
      if (!_isAnimating)
      {
        return;
      }
      
      // This stops once the target is reached. After the end time, InverseLerp clamps progress to
      // 1, so Lerp keeps returning the end value.
      if(value == _targetValue)
      {
        _isAnimating = false;
        return;
      }      
      
      // Example: start time 10, target time 12, now 11 gives progress 0.5, so the value is halfway
      // between start and target.
      var progress = Mathf.InverseLerp(_startTime, _targetTime, Time.time);
      this.value = Mathf.Lerp(_startValue,_targetValue,progress);
    }
  }
}

using System.Collections;
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Client.F88 {
  /// <summary>
  /// This class holds all the objects needed to provide a fill bar visual.
  /// </summary>
  public class ParticleFillableBar : FillableBar {
    [SerializeField]
    private Transform xpFire;
    [SerializeField]
    private ParticleSystem xpFireParticleSystem;
    [SerializeField]
    private ParticleSystem xpFireSparksParticleSystem;

    private float m_RelativeXpValue;
    private float m_CurrentMaxValue;
    private float m_PreviousValue;
    
    private ParticleHolderValues xpFireParticles = new ParticleHolderValues() {
      MaxLifeTimeValue = 9.25F,
      MinLifeTimeValue = 0.009f,
      MaxStartSpeedValue = 0.1f,
      MinStartSpeedValue = 0f,
      StartLifeTimeInterval = 0.0875f,
      StartSpeedInterval = 0.00075f
    };

    [SerializeField]
    private float _fillTimeEstimate = 1f;

    private float m_XpTimeFillMultiplier = 1f;

    private Coroutine m_FillCoroutine;

    /// <summary>
    /// Updates the bar with a new value
    /// </summary>
    /// <param name="value">float value must be between 0f and 1f representing the % amount filled</param>
    /// <param name="time">Optional time with which the change will occur over. Use negative value for instant change</param>
    public override void UpdateFill(float value, float time = -1) {
      // Takes half a percent off so a nearly empty bar shows as 0, for example 0.004 becomes 0 and
      // 0.5 becomes 0.495.
      value = value <= 0.005f ? 0.0f: value - 0.005f;
      UpdateNumberLabel(value, time);
      // The current particle lifetime is passed in as currentValue but this override ignores it.
      // Each call stops any earlier fill coroutine before starting a new one.
      if (m_FillCoroutine != null) {
        StopCoroutine(m_FillCoroutine);
      }
      m_FillCoroutine = StartCoroutine(UpdateFillDelayed(value, xpFireParticleSystem.startLifetime));
    }

    /// <summary>
    /// Updates the Countable text label if specified with the number based on 
    /// the total count times specified fill ratio
    /// </summary>
    public override void UpdateNumberLabel(float fillValue, float time = -1) {
      if (_textLabel == null) {
        return;
      }

      time = GetRelativeFillTime(fillValue, time);

      int new_value = Mathf.CeilToInt(fillValue * 100);
      _textLabel.UpdateNumber(new_value, time);
    }

    public override float GetRelativeFillTime(float fillValue, float time) {
      if (fillValue < 0 || fillValue > 1) {
        fillValue = Mathf.Clamp01(fillValue);
      }

      if (time < 0) {
        // The time scales with the absolute fill, not with the change, so 0.5 with an estimate of
        // 1 gives 0.5 s.
        time = _fillTimeEstimate * (fillValue);
      }

      return time;
    }

    public override IEnumerator UpdateFillDelayed(float value, float currentValue) {
      m_RelativeXpValue = GetXpRelativeValue(value);
      // A target below the last value is read as a level up, which holds the effect longer before
      // pausing.
      var didLevelUp = value < m_CurrentMaxValue;

      if(value > 0)
      {
        xpFireParticleSystem.startSize = 0.74f;
        xpFireParticleSystem.startLifetime = xpFireParticles.MinLifeTimeValue;
      }

      else {
        xpFireParticleSystem.startSize = 0;
      }

      // When the value wraps, the wait uses the remaining fill, 1 - value, on the same 0 to 1
      // scale, for example 0.2 gives 0.8 then ×10.
      m_XpTimeFillMultiplier = (value > m_PreviousValue) ? (value - m_PreviousValue) : (1 - value);
      m_XpTimeFillMultiplier = m_XpTimeFillMultiplier * 10;
      // Stored before the waits, so a newer call that stops this coroutine still reads this target.
      m_CurrentMaxValue = value;
      m_PreviousValue = value;

      if (IsXpInClampedArea()) {
        xpFireParticleSystem.Play();
        // Grows the lifetime by 0.0875 per frame until it passes value*8.85+0.91 or the 9.25
        // maximum. WaitForSeconds(0.001) yields at least one frame.
        while (IsXpInClampedArea()) {
          UpdateParticleSystemValues(true);
          yield return new WaitForSeconds(0.001f);
        }

        yield return new WaitForSeconds(didLevelUp ? 10: 0.5f * m_XpTimeFillMultiplier);
        xpFireParticleSystem.Pause();
      }

      yield return null;
    }

    private void UpdateParticleSystemValues(bool isPositive) {
      var isPositiveValue = isPositive ? 1 : -1;
      xpFireParticleSystem.startLifetime += isPositiveValue * xpFireParticles.StartLifeTimeInterval;
      xpFireParticleSystem.startSize = 0.74f;

    }

    private float GetXpRelativeValue(float In_Value) {
      // Maps a fill of 0 to 1 onto a lifetime target of 0.91 to 9.76. The cap of 9.25 stops the
      // loop first near full.
      return (In_Value * 8.85f) + 0.91f;
    }

    private bool IsXpInClampedArea() {
      return (xpFireParticleSystem.startLifetime >= xpFireParticles.MinLifeTimeValue 
        && xpFireParticleSystem.startLifetime <= xpFireParticles.MaxLifeTimeValue && xpFireParticleSystem.startLifetime <= m_RelativeXpValue );
    }

    public struct ParticleHolderValues {
      public float MaxLifeTimeValue;
      public float MinLifeTimeValue;
      public float MaxStartSpeedValue;
      public float MinStartSpeedValue;
      public float StartLifeTimeInterval;
      public float StartSpeedInterval;
    }
  }
}

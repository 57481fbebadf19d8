using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Pulses a sprite's scale between a low and a high value along a sine wave of the given
	/// period (ms), starting at the middle of the range on the way up.
	/// </summary>
	public class PhantomSineScaleModifier
	{
		private readonly float m_fWaveCycleTime;
		private readonly float m_fHighScale;
		private readonly float m_fLowScale;
		private float m_fStartTime = -1.0f;

		public PhantomSineScaleModifier(float fWaveCycleTime, float fHighScale, float fLowScale)
		{
			m_fWaveCycleTime = fWaveCycleTime;
			m_fHighScale = fHighScale;
			m_fLowScale = fLowScale;
		}

		/// <summary>
		/// The scale at fElapsedMS after the wave started.
		/// </summary>
		public float GetScaleAt(float fElapsedMS)
		{
			if (m_fWaveCycleTime <= 0.0f)
			{
				return m_fHighScale;
			}
			double phase = 2.0 * Math.PI * fElapsedMS / m_fWaveCycleTime;
			float mid = (m_fHighScale + m_fLowScale) / 2.0f;
			float amplitude = (m_fHighScale - m_fLowScale) / 2.0f;
			return mid + amplitude * (float)Math.Sin(phase);
		}

		/// <summary>
		/// Sets the sprite's scale for the current time; the first call starts the wave.
		/// </summary>
		public void Update(PhantomSprite sprite)
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			if (m_fStartTime < 0.0f)
			{
				m_fStartTime = now;
			}
			if (sprite != null)
			{
				sprite.SetScale(GetScaleAt(now - m_fStartTime));
			}
		}

		/// <summary>
		/// The next Update starts the wave again.
		/// </summary>
		public void Reset()
		{
			m_fStartTime = -1.0f;
		}
	}
}

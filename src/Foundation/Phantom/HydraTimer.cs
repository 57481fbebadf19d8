using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A one-shot or looping timer in ms of PhantomUtil.PhantomGetTimeMS. Update fires the callback
	/// once the duration has passed; a looping timer then starts again from that moment.
	/// </summary>
	public class HydraTimer
	{
		private Action m_Callback;
		private float m_fStartTime;
		private float m_fDuration;
		private bool m_bLoops;
		private bool m_bRunning;
		private bool m_bFinished = true;

		public HydraTimer()
		{
		}

		public HydraTimer(Action callback)
		{
			m_Callback = callback;
		}

		public void SetCallback(Action callback)
		{
			m_Callback = callback;
		}

		public void StartTimer(float fDurationMS, bool bLoops = false)
		{
			StartAtSpecificTime(PhantomUtil.PhantomGetTimeMS(), fDurationMS, bLoops);
		}

		/// <summary>
		/// Starts as if it had been started at fStartTime.
		/// </summary>
		public void StartAtSpecificTime(float fStartTime, float fDurationMS, bool bLoops)
		{
			m_fStartTime = fStartTime;
			m_fDuration = fDurationMS;
			m_bLoops = bLoops;
			m_bRunning = true;
			m_bFinished = false;
		}

		/// <summary>
		/// Stops without firing; with bFireCallback the callback runs once now.
		/// </summary>
		public void StopTimer(bool bFireCallback = false)
		{
			bool bWasRunning = m_bRunning;
			m_bRunning = false;
			m_bFinished = true;
			if (bFireCallback && bWasRunning && m_Callback != null)
			{
				m_Callback();
			}
		}

		public bool IsRunning()
		{
			return m_bRunning;
		}

		/// <summary>
		/// True once a one-shot timer has fired or been stopped, and before it is first started.
		/// </summary>
		public bool IsFinished()
		{
			return m_bFinished;
		}

		public float GetDuration()
		{
			return m_fDuration;
		}

		public float GetTimeRemaining()
		{
			if (!m_bRunning)
			{
				return 0.0f;
			}
			return Math.Max(0.0f, m_fStartTime + m_fDuration - PhantomUtil.PhantomGetTimeMS());
		}

		public void Update()
		{
			if (!m_bRunning)
			{
				return;
			}
			float now = PhantomUtil.PhantomGetTimeMS();
			if (now < m_fStartTime + m_fDuration)
			{
				return;
			}
			if (m_bLoops)
			{
				m_fStartTime = now;
			}
			else
			{
				m_bRunning = false;
				m_bFinished = true;
			}
			if (m_Callback != null)
			{
				m_Callback();
			}
		}
	}
}

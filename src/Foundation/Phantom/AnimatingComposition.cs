using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Frame timing shared by tile-map and After Effects animations. Frames are picked from the
	/// time since StartAnimating (PhantomUtil.PhantomGetTimeMS, in ms): the first pass plays
	/// start..end; when looping, each later pass shows the hold frame for the loop delay, then
	/// plays loop-back frame..end. Flipped playback mirrors the frames, end to start.
	/// </summary>
	public abstract class AnimatingComposition
	{
		protected int m_iStartFrame;
		protected int m_iEndFrame;
		protected int m_iCurrentFrame;
		protected float m_fFps = 16.0f;
		protected bool m_bLoops;
		/// <summary>
		/// How many times the whole animation plays when looping; -1 loops forever.
		/// </summary>
		protected float m_fNumberOfLoops = -1.0f;
		protected float m_fLoopDelay;
		/// <summary>
		/// Frame shown during the loop delay; -1 shows the end frame.
		/// </summary>
		protected int m_iHoldFrame = -1;
		/// <summary>
		/// Frame the later passes start from; -1 starts from the start frame.
		/// </summary>
		protected int m_iLoopBackToFrame = -1;
		protected bool m_bAnimating;
		protected bool m_bFlipped;
		protected float m_fAnimationStartTime;
		protected int m_iStaticFrame;
		/// <summary>
		/// Plays first..last then back down instead of jumping back to the start.
		/// </summary>
		protected bool m_bPingPong;

		protected float Now()
		{
			return PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Sets the frame range, rate and looping in one call. A hold frame or loop-back frame of
		/// -1 means none.
		/// </summary>
		public virtual void SetPlaybackInfo(int iStartFrame, int iEndFrame, float fFps, bool bLoops = false, float fLoopDelay = 0.0f, int iHoldFrame = -1, int iLoopBackToFrame = -1)
		{
			m_iStartFrame = iStartFrame;
			m_iEndFrame = iEndFrame;
			if (fFps > 0.0f)
			{
				m_fFps = fFps;
			}
			m_bLoops = bLoops;
			m_fLoopDelay = fLoopDelay;
			m_iHoldFrame = iHoldFrame;
			m_iLoopBackToFrame = iLoopBackToFrame;
			if (!m_bAnimating)
			{
				m_iCurrentFrame = m_bFlipped ? m_iEndFrame : m_iStartFrame;
			}
		}

		public void SetLoopFlag(bool bLoopFlag, float fNumberOfLoops = -1.0f)
		{
			m_bLoops = bLoopFlag;
			m_fNumberOfLoops = fNumberOfLoops;
		}

		public void SetLoops(bool bLoops)
		{
			m_bLoops = bLoops;
		}

		public bool Loops()
		{
			return m_bLoops;
		}

		public float GetFrameRate()
		{
			return m_fFps;
		}

		public void SetFrameRate(float fFps)
		{
			if (fFps > 0.0f)
			{
				m_fFps = fFps;
			}
		}

		public int GetStartFrame()
		{
			return m_iStartFrame;
		}

		public void SetStartFrame(int iFrame)
		{
			m_iStartFrame = iFrame;
		}

		public int GetEndFrame()
		{
			return m_iEndFrame;
		}

		public void SetEndFrame(int iFrame)
		{
			m_iEndFrame = iFrame;
		}

		public int GetCurrentFrame()
		{
			return m_iCurrentFrame;
		}

		public virtual void SetCurrentFrame(int iFrame)
		{
			m_iCurrentFrame = iFrame;
		}

		/// <summary>
		/// Stops the animation and shows the given frame.
		/// </summary>
		public void SetStaticFrame(int iFrame)
		{
			m_bAnimating = false;
			m_iStaticFrame = iFrame;
			m_iCurrentFrame = iFrame;
		}

		public void FlipPlayback()
		{
			m_bFlipped = !m_bFlipped;
		}

		public bool IsFlippedPlayback()
		{
			return m_bFlipped;
		}

		public virtual void StartAnimating()
		{
			m_bAnimating = true;
			m_fAnimationStartTime = Now();
			m_iCurrentFrame = m_bFlipped ? m_iEndFrame : m_iStartFrame;
		}

		public virtual void StopAnimating()
		{
			m_bAnimating = false;
		}

		/// <summary>
		/// True while playing; a non-looping animation stops once its last frame has had its time.
		/// </summary>
		public bool IsAnimating()
		{
			if (m_bAnimating)
			{
				UpdateFrame();
			}
			return m_bAnimating;
		}

		public virtual void Update()
		{
			if (m_bAnimating)
			{
				UpdateFrame();
			}
		}

		protected void UpdateFrame()
		{
			bool bFinished;
			m_iCurrentFrame = GetFrameAtTime(Now() - m_fAnimationStartTime, out bFinished);
			if (bFinished)
			{
				m_bAnimating = false;
			}
		}

		/// <summary>
		/// The frame shown fElapsedMS after the start, and whether the animation has ended by then.
		/// </summary>
		public int GetFrameAtTime(float fElapsedMS, out bool bFinished)
		{
			bFinished = false;
			if (fElapsedMS < 0.0f)
			{
				fElapsedMS = 0.0f;
			}
			int iFirst = Math.Min(m_iStartFrame, m_iEndFrame);
			int iLast = Math.Max(m_iStartFrame, m_iEndFrame);
			float fFrameMS = 1000.0f / (m_fFps > 0.0f ? m_fFps : 16.0f);
			int iFirstPassFrames = iLast - iFirst + 1;
			int iFrame;

			int iElapsedFrames = (int)(fElapsedMS / fFrameMS);
			if (m_bPingPong && iLast > iFirst)
			{
				// One cycle is first..last..first+1; without looping it ends back on the first frame.
				int iCycle = 2 * (iLast - iFirst);
				if (!m_bLoops && iElapsedFrames >= iCycle)
				{
					bFinished = true;
					iFrame = iFirst;
				}
				else
				{
					int iPos = iElapsedFrames % iCycle;
					iFrame = iPos <= iLast - iFirst ? iFirst + iPos : iLast - (iPos - (iLast - iFirst));
				}
			}
			else if (iElapsedFrames < iFirstPassFrames)
			{
				iFrame = iFirst + iElapsedFrames;
			}
			else if (!m_bLoops)
			{
				bFinished = true;
				iFrame = iLast;
			}
			else
			{
				int iLoopBack = (m_iLoopBackToFrame >= iFirst && m_iLoopBackToFrame <= iLast) ? m_iLoopBackToFrame : iFirst;
				int iLoopFrames = iLast - iLoopBack + 1;
				float fCycleMS = m_fLoopDelay + iLoopFrames * fFrameMS;
				float fIntoLoops = fElapsedMS - iFirstPassFrames * fFrameMS;
				int iCycle = (int)(fIntoLoops / fCycleMS);
				if (m_fNumberOfLoops > 0.0f && iCycle + 1 >= m_fNumberOfLoops)
				{
					bFinished = true;
					iFrame = iLast;
				}
				else
				{
					float fInCycle = fIntoLoops - iCycle * fCycleMS;
					if (fInCycle < m_fLoopDelay)
					{
						iFrame = m_iHoldFrame >= 0 ? m_iHoldFrame : iLast;
					}
					else
					{
						iFrame = iLoopBack + Math.Min(iLoopFrames - 1, (int)((fInCycle - m_fLoopDelay) / fFrameMS));
					}
				}
			}

			if (m_bFlipped)
			{
				iFrame = iFirst + iLast - iFrame;
			}
			return iFrame;
		}

		/// <summary>
		/// Length in ms of one pass over the frames. Arguments of -1 (or less) use the
		/// animation's own start frame, end frame and rate.
		/// </summary>
		public float GetAnimationDuration(int iStartFrame = -1, int iEndFrame = -1, float fFps = -1.0f)
		{
			int iStart = iStartFrame < 0 ? m_iStartFrame : iStartFrame;
			int iEnd = iEndFrame < 0 ? m_iEndFrame : iEndFrame;
			float fRate = fFps <= 0.0f ? m_fFps : fFps;
			if (fRate <= 0.0f)
			{
				return 0.0f;
			}
			return (Math.Abs(iEnd - iStart) + 1) * 1000.0f / fRate;
		}

		public abstract float GetWidth();
		public abstract float GetHeight();

		public abstract void DrawMid(float x, float y, int tile, RenderTransform trans);

		public void DrawMid(PhantomPoint mid, RenderTransform trans = null)
		{
			DrawMid(mid.x, mid.y, m_iCurrentFrame, trans);
		}

		public void DrawMid(float x, float y, RenderTransform trans = null)
		{
			DrawMid(x, y, m_iCurrentFrame, trans);
		}

		/// <summary>
		/// Draws the current frame while the symbol animates, else its first frame.
		/// </summary>
		public void DrawMid(float x, float y, bool bAnimating, RenderTransform trans)
		{
			DrawMid(x, y, bAnimating ? m_iCurrentFrame : 0, trans);
		}

		public abstract AnimatingComposition Clone();

		/// <summary>
		/// Copies the timing state into a clone.
		/// </summary>
		protected void CopyTimingTo(AnimatingComposition other)
		{
			other.m_iStartFrame = m_iStartFrame;
			other.m_iEndFrame = m_iEndFrame;
			other.m_iCurrentFrame = m_iCurrentFrame;
			other.m_fFps = m_fFps;
			other.m_bLoops = m_bLoops;
			other.m_fNumberOfLoops = m_fNumberOfLoops;
			other.m_fLoopDelay = m_fLoopDelay;
			other.m_iHoldFrame = m_iHoldFrame;
			other.m_iLoopBackToFrame = m_iLoopBackToFrame;
			other.m_bAnimating = m_bAnimating;
			other.m_bFlipped = m_bFlipped;
			other.m_fAnimationStartTime = m_fAnimationStartTime;
			other.m_iStaticFrame = m_iStaticFrame;
			other.m_bPingPong = m_bPingPong;
		}
	}
}

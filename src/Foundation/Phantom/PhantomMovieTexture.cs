using System;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A movie clip played as a texture: play, pause and stop, frame timing from
	/// PhantomUtil.PhantomGetTimeMS at the clip's frame rate, and a loop count. The pictures go to
	/// the renderer.
	/// </summary>
	public class PhantomMovieTexture
	{
		/// <summary>
		/// Where a loose movie file of a bundle is on disk, and whether a bundle is cached; set by
		/// the asset service.
		/// </summary>
		public static Func<string, string> GetAssetBundlePath;
		public static Func<string, bool> IsAssetBundleCachedFunc;

		private string m_sFilename;
		private float m_fFps = 30.0f;
		private int m_iScreenWidth;
		private int m_iScreenHeight;
		private int m_iLoopCount;
		private int m_iFrameCount;
		private bool m_bPlaying;
		private bool m_bPaused;
		private float m_fPlayStartTime;
		private float m_fPausedAt;
		private int m_iCurrentFrame;
		private PhantomColor m_Color = new PhantomColor(1.0f, 1.0f, 1.0f, 1.0f);
		private float m_fXScale = 1.0f;
		private float m_fYScale = 1.0f;
		private PhantomPoint m_LastDrawnMid;

		/// <summary>
		/// When set, a clip that reaches its last frame pauses there instead of stopping.
		/// </summary>
		public bool ShouldPauseOnLastFrame { get; set; }

		public void Init(string filename, float fps, int screenWidth, int screenHeight)
		{
			m_sFilename = filename;
			if (fps > 0.0f)
			{
				m_fFps = fps;
			}
			m_iScreenWidth = screenWidth;
			m_iScreenHeight = screenHeight;
		}

		public string GetFilename()
		{
			return m_sFilename;
		}

		/// <summary>
		/// How many times the clip plays; 0 or less loops forever.
		/// </summary>
		public void SetLoopCount(int loopCount)
		{
			m_iLoopCount = loopCount;
		}

		/// <summary>
		/// Frames in the clip, once known; 0 while unknown (the clip then plays until stopped).
		/// </summary>
		public void SetFrameCount(int frameCount)
		{
			m_iFrameCount = frameCount;
		}

		public void Play(bool bFromStart)
		{
			float now = PhantomUtil.PhantomGetTimeMS();
			if (m_bPaused && !bFromStart)
			{
				m_fPlayStartTime += now - m_fPausedAt;
			}
			else if (!m_bPlaying || bFromStart)
			{
				m_fPlayStartTime = now;
				m_iCurrentFrame = 0;
			}
			m_bPlaying = true;
			m_bPaused = false;
		}

		public void Pause()
		{
			if (m_bPlaying && !m_bPaused)
			{
				m_bPaused = true;
				m_fPausedAt = PhantomUtil.PhantomGetTimeMS();
			}
		}

		public void Stop()
		{
			m_bPlaying = false;
			m_bPaused = false;
			m_iCurrentFrame = 0;
		}

		public bool IsPlaying()
		{
			return m_bPlaying && !m_bPaused;
		}

		public bool IsPaused()
		{
			return m_bPaused;
		}

		public int GetCurrentFrame()
		{
			return m_iCurrentFrame;
		}

		public void Update()
		{
			if (!m_bPlaying || m_bPaused)
			{
				return;
			}
			int elapsedFrames = (int)((PhantomUtil.PhantomGetTimeMS() - m_fPlayStartTime) * m_fFps / 1000.0f);
			if (m_iFrameCount <= 0)
			{
				m_iCurrentFrame = elapsedFrames;
				return;
			}
			int pass = elapsedFrames / m_iFrameCount;
			if (m_iLoopCount > 0 && pass >= m_iLoopCount)
			{
				m_iCurrentFrame = m_iFrameCount - 1;
				if (ShouldPauseOnLastFrame)
				{
					Pause();
				}
				else
				{
					m_bPlaying = false;
				}
				return;
			}
			m_iCurrentFrame = elapsedFrames % m_iFrameCount;
		}

		public void SetColor(PhantomColor color)
		{
			m_Color = color;
		}

		public void SetScale(float xScale, float yScale)
		{
			m_fXScale = xScale;
			m_fYScale = yScale;
		}

		public void DrawMid(float x, float y)
		{
			m_LastDrawnMid = new PhantomPoint(x, y);
		}

		public void Unload()
		{
			Stop();
		}
	}
}

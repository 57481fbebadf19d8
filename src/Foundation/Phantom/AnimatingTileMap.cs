namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A tile-map animation: frames first..last of a tile map played at a frame rate (see
	/// AnimatingComposition), with an optional border animation drawn over it. When stopped it
	/// shows its current (static) frame.
	/// </summary>
	public class AnimatingTileMap : AnimatingComposition
	{
		protected PhantomTileMap m_TileMap;
		protected PhantomTileMap m_BorderTileMap;
		protected float m_fPingPongFadeSpeedAmount;
		protected int m_iDuration;
		protected int m_iDelay;

		public AnimatingTileMap()
		{
		}

		/// <summary>
		/// A last frame at or before the first one (as in 0, 0) plays every frame of the map.
		/// </summary>
		public AnimatingTileMap(PhantomTileMap phantomMap, PhantomTileMap borderAnimationMap = null, int currentAnimationFrameID = 0, int firstAnimationFrameID = 0, int lastAnimationFrameID = 0, float fAnimationFPS = 16.0f, bool bIfLastFrameIsNotLoopedIntoThenPingPong = false, float fPingPongFadeSpeedAmount = 0.0f, int iDuration = 0, int iDelay = 0)
		{
			m_TileMap = phantomMap;
			m_BorderTileMap = borderAnimationMap;
			if (lastAnimationFrameID <= firstAnimationFrameID && phantomMap != null && phantomMap.GetNumFrames() > 1)
			{
				lastAnimationFrameID = phantomMap.GetNumFrames() - 1;
			}
			SetPlaybackInfo(firstAnimationFrameID, lastAnimationFrameID, fAnimationFPS);
			m_bPingPong = bIfLastFrameIsNotLoopedIntoThenPingPong;
			m_fPingPongFadeSpeedAmount = fPingPongFadeSpeedAmount;
			m_iDuration = iDuration;
			m_iDelay = iDelay;
			m_iStaticFrame = currentAnimationFrameID;
			m_iCurrentFrame = currentAnimationFrameID;
		}

		/// <summary>
		/// Every frame of the map at animationSpeed frames per second.
		/// </summary>
		public AnimatingTileMap(PhantomTileMap phantomMap, PhantomTileMap borderAnimationMap, float animationSpeed)
			: this(phantomMap, borderAnimationMap, 0, 0, 0, animationSpeed)
		{
		}

		/// <summary>
		/// Frames iStartFrame..iEndFrame with looping, a hold frame during the loop delay and the
		/// frame later passes start from.
		/// </summary>
		public AnimatingTileMap(PhantomTileMap tileMap, int iStartFrame, int iEndFrame, float fFps, bool bLoops = false, float fLoopDelay = 0.0f, int iHoldFrame = -1, int iLoopBackToFrame = -1)
		{
			m_TileMap = tileMap;
			m_iStaticFrame = iStartFrame;
			SetPlaybackInfo(iStartFrame, iEndFrame, fFps, bLoops, fLoopDelay, iHoldFrame, iLoopBackToFrame);
			m_iCurrentFrame = iStartFrame;
		}

		public PhantomTileMap GetTileMap()
		{
			return m_TileMap;
		}

		public PhantomTileMap GetBorderTileMap()
		{
			return m_BorderTileMap;
		}

		public int GetStaticFrameImageIndex()
		{
			return m_iStaticFrame;
		}

		public override float GetWidth()
		{
			return m_TileMap != null ? m_TileMap.GetDrawWidth() : 0.0f;
		}

		public override float GetHeight()
		{
			return m_TileMap != null ? m_TileMap.GetDrawHeight() : 0.0f;
		}

		public override void DrawMid(float x, float y, int tile, RenderTransform trans)
		{
			int frame = m_bAnimating ? m_iCurrentFrame : tile;
			if (m_TileMap != null)
			{
				m_TileMap.DrawMid(frame, x, y, trans);
			}
			if (m_BorderTileMap != null && m_BorderTileMap.GetNumFrames() > 0)
			{
				m_BorderTileMap.DrawMid(frame % m_BorderTileMap.GetNumFrames(), x, y, trans);
			}
		}

		public void Draw(float x, float y, RenderTransform trans = null)
		{
			DrawMid(x + GetWidth() / 2.0f, y + GetHeight() / 2.0f, m_iCurrentFrame, trans);
		}

		/// <summary>
		/// Takes over another animation's maps and timing.
		/// </summary>
		public void CopyFrom(AnimatingTileMap other)
		{
			if (other == null)
			{
				return;
			}
			other.CopyTimingTo(this);
			m_TileMap = other.m_TileMap;
			m_BorderTileMap = other.m_BorderTileMap;
			m_fPingPongFadeSpeedAmount = other.m_fPingPongFadeSpeedAmount;
			m_iDuration = other.m_iDuration;
			m_iDelay = other.m_iDelay;
		}

		public override AnimatingTileMap Clone()
		{
			AnimatingTileMap copy = new AnimatingTileMap();
			copy.CopyFrom(this);
			return copy;
		}
	}
}

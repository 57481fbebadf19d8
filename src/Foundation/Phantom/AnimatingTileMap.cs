namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A tile-map animation. While animating it draws the animation map's current frame; when
	/// stopped it draws the static map's static frame (or the animation map's current frame when
	/// there is no static map).
	/// </summary>
	public class AnimatingTileMap : AnimatingComposition
	{
		protected PhantomTileMap m_StaticTileMap;
		protected PhantomTileMap m_AnimTileMap;

		public AnimatingTileMap()
		{
		}

		public AnimatingTileMap(PhantomTileMap staticTileMap, PhantomTileMap animTileMap = null, int iStaticFrame = 0, int iStartFrame = 0, int iEndFrame = 0, float fFps = 16.0f, bool bLoops = false, float fLoopDelay = 0.0f, int iHoldFrame = -1, int iLoopBackToFrame = -1)
		{
			m_StaticTileMap = staticTileMap;
			m_AnimTileMap = animTileMap;
			m_iStaticFrame = iStaticFrame;
			SetPlaybackInfo(iStartFrame, iEndFrame, fFps, bLoops, fLoopDelay, iHoldFrame, iLoopBackToFrame);
			m_iCurrentFrame = iStaticFrame;
		}

		/// <summary>
		/// One map used for both the animation and the still frame (the start frame).
		/// </summary>
		public AnimatingTileMap(PhantomTileMap tileMap, int iStartFrame, int iEndFrame, float fFps, bool bLoops = false, float fLoopDelay = 0.0f, int iHoldFrame = -1, int iLoopBackToFrame = -1)
		{
			m_AnimTileMap = tileMap;
			m_iStaticFrame = iStartFrame;
			SetPlaybackInfo(iStartFrame, iEndFrame, fFps, bLoops, fLoopDelay, iHoldFrame, iLoopBackToFrame);
			m_iCurrentFrame = iStartFrame;
		}

		public PhantomTileMap GetStaticTileMap()
		{
			return m_StaticTileMap;
		}

		public PhantomTileMap GetAnimTileMap()
		{
			return m_AnimTileMap;
		}

		public int GetStaticFrameImageIndex()
		{
			return m_iStaticFrame;
		}

		private PhantomTileMap SizeMap()
		{
			return m_AnimTileMap ?? m_StaticTileMap;
		}

		public override float GetWidth()
		{
			PhantomTileMap map = SizeMap();
			return map != null ? map.GetDrawWidth() : 0.0f;
		}

		public override float GetHeight()
		{
			PhantomTileMap map = SizeMap();
			return map != null ? map.GetDrawHeight() : 0.0f;
		}

		public override void DrawMid(float x, float y, int tile, RenderTransform trans)
		{
			if (m_bAnimating || m_StaticTileMap == null)
			{
				if (m_AnimTileMap != null)
				{
					m_AnimTileMap.DrawMid(m_bAnimating ? m_iCurrentFrame : tile, x, y, trans);
				}
			}
			else
			{
				m_StaticTileMap.DrawMid(m_iStaticFrame, x, y, trans);
			}
		}

		public void Draw(float x, float y, RenderTransform trans = null)
		{
			DrawMid(x + GetWidth() / 2.0f, y + GetHeight() / 2.0f, m_iCurrentFrame, trans);
		}

		public override AnimatingTileMap Clone()
		{
			AnimatingTileMap copy = new AnimatingTileMap();
			copy.m_StaticTileMap = m_StaticTileMap;
			copy.m_AnimTileMap = m_AnimTileMap;
			CopyTimingTo(copy);
			return copy;
		}
	}
}

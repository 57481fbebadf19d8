using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// The definition of one layer of an After Effects composition: the art it shows (a packed
	/// frame name, or a tile map of frames) and its transform on each composition frame.
	/// </summary>
	public class PhantomAfterEffectsLayerDef
	{
		private readonly string m_sName;
		private readonly bool m_bUsingTileMap;
		private readonly List<PhantomAfterEffectsFrameInfoDef> m_Frames;

		public PhantomAfterEffectsLayerDef(string name, bool bUsingTileMap, List<PhantomAfterEffectsFrameInfoDef> frames)
		{
			m_sName = name;
			m_bUsingTileMap = bUsingTileMap;
			m_Frames = frames ?? new List<PhantomAfterEffectsFrameInfoDef>();
		}

		public string GetName()
		{
			return m_sName;
		}

		public bool IsUsingTileMap()
		{
			return m_bUsingTileMap;
		}

		public int GetFrameCount()
		{
			return m_Frames.Count;
		}

		/// <summary>
		/// The layer's transform on composition frame i, or null outside the layer's frames.
		/// </summary>
		public PhantomAfterEffectsFrameInfoDef GetFrame(int i)
		{
			if (i < 0 || i >= m_Frames.Count)
			{
				return null;
			}
			return m_Frames[i];
		}
	}
}

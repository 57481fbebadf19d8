using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// A composition exported from After Effects, as stored in an asset bundle: its size, frame
	/// rate and layers. The stored bytes are kept as read; a blank one (no layers) may give its
	/// frame count after the tag, as an Int32, and is one frame long without it.
	/// </summary>
	public class AnimatingAECompositionDef
	{
		private readonly string m_sFilepath;
		private readonly byte[] m_Bytes;
		private readonly List<PhantomAfterEffectsLayerDef> m_Layers = new List<PhantomAfterEffectsLayerDef>();

		public float width = 1.0f;
		public float height = 1.0f;
		public float fps = 30.0f;
		public int frameCount;

		public AnimatingAECompositionDef(string filepath, byte[] bytes)
		{
			m_sFilepath = filepath;
			m_Bytes = bytes;
			if (bytes.Length >= PhantomBinaryUtil.TAG_SIZE_IN_BYTES + 4)
			{
				frameCount = System.BitConverter.ToInt32(bytes, PhantomBinaryUtil.TAG_SIZE_IN_BYTES);
			}
		}

		public string GetFilepath()
		{
			return m_sFilepath;
		}

		public byte[] GetBytes()
		{
			return m_Bytes;
		}

		public List<PhantomAfterEffectsLayerDef> GetLayers()
		{
			return m_Layers;
		}

		public void AddLayer(PhantomAfterEffectsLayerDef layer)
		{
			m_Layers.Add(layer);
			if (layer != null && layer.GetFrameCount() > frameCount)
			{
				frameCount = layer.GetFrameCount();
			}
		}
	}
}

using System.Collections.Generic;

namespace RENNOTIA.Foundation
{
	/// <summary>
	/// Special instructions for a composition: which of its layers are replaced by which asset
	/// (layer index to asset name).
	/// </summary>
	public class AnimatingAECompositionInstructionDef
	{
		private readonly byte[] m_Bytes;

		public Dictionary<int, string> Layers { get; private set; }

		public AnimatingAECompositionInstructionDef(byte[] bytes)
		{
			m_Bytes = bytes;
			Layers = new Dictionary<int, string>();
		}

		public byte[] GetBytes()
		{
			return m_Bytes;
		}
	}
}

// Stand-in of the Unity engine: TextAsset, a text or binary file loaded by Resources or an AssetBundle.
using System.Text;

namespace UnityEngine
{
	public class TextAsset : Object
	{
		readonly byte[] m_Bytes;

		public TextAsset() : this(string.Empty)
		{
		}

		public TextAsset(string text)
		{
			m_Bytes = Encoding.UTF8.GetBytes(text ?? string.Empty);
		}

		internal TextAsset(string name, byte[] bytes)
		{
			this.name = name;
			m_Bytes = bytes ?? new byte[0];
		}

		public string text
		{
			get
			{
				int skip = m_Bytes.Length >= 3 && m_Bytes[0] == 0xEF && m_Bytes[1] == 0xBB && m_Bytes[2] == 0xBF ? 3 : 0;
				return Encoding.UTF8.GetString(m_Bytes, skip, m_Bytes.Length - skip);
			}
		}

		public byte[] bytes
		{
			get { return (byte[])m_Bytes.Clone(); }
		}

		public override string ToString()
		{
			return text;
		}
	}
}

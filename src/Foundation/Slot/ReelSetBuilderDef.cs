using System.IO;

namespace RENNOTIA.Foundation.Slot
{
	/// <summary>
	/// A reel set layout document of an asset bundle (BinaryFileType.ReelSetBuilderDef): the tag,
	/// then the Int32 version; the bundle keeps it by name.
	/// </summary>
	public class ReelSetBuilderDef
	{
		public const int VERSION = 0x10000;

		public ReelSetBuilderDef(byte[] data)
		{
			using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			{
				PhantomBinaryUtil.ReadTag(reader, BinaryFileType.ReelSetBuilderDef);
				int version = reader.ReadInt32();
				if (version != VERSION)
				{
					throw new FileLoadException(string.Format("Invalid file version found \"{0}\", require \"{1}\".", version, VERSION));
				}
			}
		}
	}
}

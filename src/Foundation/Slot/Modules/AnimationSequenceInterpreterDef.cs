using System.IO;

namespace RENNOTIA.Foundation.Slot.Modules
{
	/// <summary>
	/// An animation sequence document of an asset bundle (BinaryFileType.AnimationSequenceInterpreterDef):
	/// the tag, then the Int32 version; the bundle keeps it by name.
	/// </summary>
	public class AnimationSequenceInterpreterDef
	{
		public const int VERSION = 0x10000;

		public AnimationSequenceInterpreterDef(byte[] data)
		{
			using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
			{
				PhantomBinaryUtil.ReadTag(reader, BinaryFileType.AnimationSequenceInterpreterDef);
				int version = reader.ReadInt32();
				if (version != VERSION)
				{
					throw new FileLoadException(string.Format("Invalid file version found \"{0}\", require \"{1}\".", version, VERSION));
				}
			}
		}
	}
}

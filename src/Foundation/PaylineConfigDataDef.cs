/*
 * Deserializes a payline configuration from a tagged binary stream. The constructor wraps a byte
 * array, and Read pulls each field in a fixed order, so the read sequence must match the file
 * layout exactly.
 */
using System.IO;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PaylineConfigDataDef
    {
        public const int VERSION = 0x10000;

        [SerializeField]
        public int[][] paylines;
        [SerializeField]
        public PhantomColor[] paylineColors;
        [SerializeField]
        public int[] payWindowOffset;
        [SerializeField]
        public int[] payWindowSize;
        [SerializeField]
        public int[][][] payWindowPatterns;

        public PaylineConfigDataDef(byte[] data)
        {
            // Disposing the reader also disposes the memory stream it wraps.
            using (BinaryReader reader = new BinaryReader(new MemoryStream(data)))
            {
                Read(reader);
            }
        }

        public void Read(BinaryReader reader)
        {
            PhantomBinaryUtil.ReadTag(reader, BinaryFileType.PaylineConfigDataDef);

            int version = reader.ReadInt32();
            // Any version other than the exact match stops loading with a FileLoadException before
            // any payline data is read.
            if (version != VERSION)
            {
                throw new FileLoadException(string.Format("Invalid file version found \"{0}\", require \"{1}\".", version, VERSION));
            }

            paylines = PhantomBinaryUtil.Read2DIntArrayFromInt16(reader);

            short iNumPaylineColors = reader.ReadInt16();
            // A count of short.MinValue means no colors are stored and leaves paylineColors null.
            // Otherwise that many 32-bit color IDs follow.
            if (iNumPaylineColors != short.MinValue)
            {
                paylineColors = new PhantomColor[iNumPaylineColors];
                for (int i = 0; i < iNumPaylineColors; ++i)
                {
                    int iColorID = reader.ReadInt32();
                    paylineColors[i] = new PhantomColor(iColorID);
                }
            }
            payWindowOffset = PhantomBinaryUtil.ReadIntArrayFromInt16(reader);
            payWindowSize = PhantomBinaryUtil.ReadIntArrayFromInt16(reader);
            payWindowPatterns = PhantomBinaryUtil.Read3DIntArrayFromInt16(reader);
        }

    }
}

/*
 * Serializes slot save state into a base64 string and reads it back. SlotSaveStateSender appends
 * values through a BinaryWriter into memory and is finished once ToBase64String is called.
 * SlotSaveStateReceiver decodes such a string and must read values in the same order and with the
 * same types they were written, since the bytes carry no type or field markers. Both objects are
 * single-use: once the sender is converted or the receiver reaches the end of its data, further
 * calls throw InvalidOperationException.
 */
using System;
using System.Linq;
using System.IO;

namespace RENNOTIA.Foundation.Slot.SaveState
{
    public class SlotSaveStateReceiver
    {
        private MemoryStream _memoryStream;
        private BinaryReader _binaryReader;

        /// <summary>
        /// Convert.FromBase64String throws FormatException for text that is not valid base64. An
        /// empty string gives no bytes, so the first read throws EndOfStreamException.
        /// </summary>
        public SlotSaveStateReceiver(string data)
        {
            byte[] bytes = Convert.FromBase64String(data);
            _memoryStream = new MemoryStream(bytes);
            _binaryReader = new BinaryReader(_memoryStream);
        }

        public bool GetBool()
        {
            CheckState();
            bool value = _binaryReader.ReadBoolean();
            CheckReaderConsumed();
            return value;
        }

        public byte GetByte()
        {
            CheckState();
            byte value = _binaryReader.ReadByte();
            CheckReaderConsumed();
            return value;
        }

        public short GetShort()
        {
            CheckState();
            short value = _binaryReader.ReadInt16();
            CheckReaderConsumed();
            return value;
        }

        /// <summary>
        /// Each getter must match the writer's order: GetInt on data with only two bytes left
        /// throws EndOfStreamException from BinaryReader.
        /// </summary>
        public int GetInt()
        {
            CheckState();
            int value = _binaryReader.ReadInt32();
            CheckReaderConsumed();
            return value;
        }

        public long GetLong()
        {
            CheckState();
            long value = _binaryReader.ReadInt64();
            CheckReaderConsumed();
            return value;
        }

        /// <summary>
        /// The array layout is defined by PhantomBinaryUtil, so arrays must have been written with
        /// the matching PhantomBinaryUtil.Write overload.
        /// </summary>
        public bool[] GetBoolArray()
        {
            CheckState();
            bool[] value = PhantomBinaryUtil.ReadBoolArray(_binaryReader);
            CheckReaderConsumed();
            return value;
        }

        public bool[][] Get2DBoolArray()
        {
            CheckState();
            bool[][] value = PhantomBinaryUtil.Read2DBoolArray(_binaryReader);
            CheckReaderConsumed();
            return value;
        }

        public short[] GetShortArray()
        {
            CheckState();
            short[] value = PhantomBinaryUtil.ReadInt16Array(_binaryReader);
            CheckReaderConsumed();
            return value;
        }

        private void CheckState()
        {
            if (_binaryReader == null)
            {
                throw new InvalidOperationException("Attempted to use consumed SlotSaveStateReceiver object");
            }
        }

        /// <summary>
        /// Closes and drops the reader as soon as the last byte is read, so a read that exactly
        /// ends the data still returns its value and only the next call fails in CheckState.
        /// </summary>
        private void CheckReaderConsumed()
        {
            if (_memoryStream.Position == _memoryStream.Length)
            {
                _binaryReader.Close();
                _binaryReader = null;
            }
        }
    }

    public class SlotSaveStateSender
    {
        private MemoryStream _memoryStream;
        private BinaryWriter _binaryWriter;

        public SlotSaveStateSender()
        {
            _memoryStream = new MemoryStream();
            _binaryWriter = new BinaryWriter(_memoryStream);
        }

        /// <summary>
        /// BinaryWriter writes fixed little-endian sizes: 1 byte for bool or byte, 2 for short, 4
        /// for int and 8 for long. Add(true) followed by Add(5) gives 5 bytes, which encode to 8
        /// base64 characters.
        /// </summary>
        public void Add(bool boolValue)
        {
            CheckState();
            _binaryWriter.Write(boolValue);
        }

        public void Add(byte byteValue)
        {
            CheckState();
            _binaryWriter.Write(byteValue);
        }

        public void Add(short shortValue)
        {
            CheckState();
            _binaryWriter.Write(shortValue);
        }

        public void Add(int intValue)
        {
            CheckState();
            _binaryWriter.Write(intValue);
        }

        public void Add(long longValue)
        {
            CheckState();
            _binaryWriter.Write(longValue);
        }

        public void Add(bool[] boolArrayValue)
        {
            CheckState();
            PhantomBinaryUtil.Write(_binaryWriter, boolArrayValue);
        }

        public void Add(bool[][] boolArrayValue)
        {
            CheckState();
            PhantomBinaryUtil.Write(_binaryWriter, boolArrayValue);
        }

        public void Add(short[] shortArrayValue)
        {
            CheckState();
            PhantomBinaryUtil.Write(_binaryWriter, shortArrayValue);
        }

        /// <summary>
        /// The bytes are taken before the writer is closed. After this call, every Add and any
        /// second ToBase64String throw InvalidOperationException.
        /// </summary>
        public string ToBase64String()
        {
            CheckState();

            byte[] bytes = _memoryStream.ToArray();
            _binaryWriter.Close();
            _binaryWriter = null;

            return Convert.ToBase64String(bytes);
        }

        private void CheckState()
        {
            if (_binaryWriter == null)
            {
                throw new InvalidOperationException("Attempted to use consumed SlotSaveStateSender object");
            }
        }
    }
}

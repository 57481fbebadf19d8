/*
 * Reads and writes binary data made of a three-byte tag ('S', 'G', then a BinaryFileType byte)
 * followed by length-prefixed arrays. Each array starts with a count, and that type's MinValue
 * marks a null array. Nested arrays repeat the prefix for every row. ReadInt16Array and the
 * ReadIntArray, Read2DIntArray, Read3DIntArray and Read4DIntArray readers use Int32 counts, and
 * every other reader uses Int16 counts. The Write overloads for bool[], bool[][] and short[] match
 * ReadBoolArray, Read2DBoolArray and ReadInt16Array. Nothing in the stream records a count's
 * width, so reader and writer must agree on it for each field.
 */
using System.IO;
using System;

namespace RENNOTIA.Foundation
{
    public static class PhantomBinaryUtil
    {
        #region Constants

        /// <summary>
        /// Bytes 0 and 1 of every tag; byte 2 holds the file type.
        /// </summary>
        public static readonly byte S_BYTE = Convert.ToByte( 'S' );
        public static readonly byte G_BYTE = Convert.ToByte( 'G' );

        public const int TAG_SIZE_IN_BYTES = 3;
        public const int TAG_TYPE_OFFSET_IN_BYTES = 2;

        #endregion
        
        #region Tag / Type Validation

        /// <summary>
        /// Checks only the two marker bytes, so a tag of any type passes.
        /// </summary>
        public static bool IsValidTag( byte[] bytes )
        {
            // Requires at least three bytes, so a bare three-byte tag with nothing after it
            // counts as valid.
            return bytes != null && bytes.Length >= TAG_SIZE_IN_BYTES && bytes[0] == S_BYTE && bytes[1] == G_BYTE;
        }

        /// <summary>
        /// Adds the check that byte 2 equals the requested type.
        /// </summary>
        public static bool IsValidTag( byte[] bytes, BinaryFileType type )
        {
            bool rv = IsValidTag( bytes );

            return rv && bytes[TAG_TYPE_OFFSET_IN_BYTES] == Convert.ToByte( type );
        }

        /// <summary>
        /// Builds the exact three bytes that IsValidTag and ReadTag expect for the type.
        /// </summary>
        public static byte[] GetTag( BinaryFileType type )
        {
            return new byte[] { PhantomBinaryUtil.S_BYTE, PhantomBinaryUtil.G_BYTE, Convert.ToByte( type ) };
        }

        /// <summary>
        /// The type byte is cast without range checking, so a byte that matches no member still
        /// yields a BinaryFileType value.
        /// </summary>
        public static BinaryFileType GetBinaryFileType( byte[] bytes )
        {
            if ( !IsValidTag( bytes ) )
            {
                return BinaryFileType.Unsupported;
            }

            return (BinaryFileType)bytes[TAG_TYPE_OFFSET_IN_BYTES];
        }

        public static void ReadTag( BinaryReader reader, BinaryFileType type )
        {
            // Always consumes up to three bytes; a short stream returns fewer bytes, which fails
            // the check.
            byte[] bytes = reader.ReadBytes( TAG_SIZE_IN_BYTES );
            if ( !IsValidTag( bytes, type ) )
            {
                throw new FileLoadException( string.Format( "Invalid file tag found \"{0}\", requires \"{1}\".", bytes, GetTag( type ) ) );
            }
        }

        #endregion

        #region Array Read/Write Functions

        /// <summary>
        /// Counts use Int16 with short.MinValue meaning null, and each string uses BinaryReader's
        /// own length-prefixed form. A count of 3 yields three strings. Any other negative count
        /// makes the array allocation throw.
        /// </summary>
        public static string[] ReadStringArray( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            string[] retVal = new string[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadString();
            }

            return retVal;
        }

        /// <summary>
        /// Pairs with Write(bool[]): an Int16 count, then one byte per bool.
        /// </summary>
        public static bool[] ReadBoolArray( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            bool[] retVal = new bool[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadBoolean();
            }

            return retVal;
        }

        /// <summary>
        /// Reads an Int16 row count, then each row as a bool array with its own count and null
        /// marker, matching Write(bool[][]).
        /// </summary>
        public static bool[][] Read2DBoolArray( this BinaryReader reader )
        {
            short count = reader.ReadInt16(); // Consume it
            if ( count == short.MinValue )
            {
                return null;
            }

            bool[][] retVal = new bool[count][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = ReadBoolArray( reader );
            }

            return retVal;
        }

        /// <summary>
        /// Pairs with Write(short[]): an Int32 count with int.MinValue as the null marker.
        /// </summary>
        public static short[] ReadInt16Array( this BinaryReader reader )
        {
            int count = reader.ReadInt32();
            if ( count == int.MinValue )
            {
                return null;
            }

            short[] retVal = new short[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadInt16();
            }

            return retVal;
        }

        /// <summary>
        /// Int32 count and Int32 elements.
        /// </summary>
        public static int[] ReadIntArray( this BinaryReader reader )
        {
            int count = reader.ReadInt32();
            if ( count == int.MinValue )
            {
                return null;
            }

            int[] retVal = new int[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadInt32();
            }

            return retVal;
        }

        /// <summary>
        /// Elements are stored as Int16 and sign-extended into ints, so a stored -1 reads back as
        /// -1; the count is Int16.
        /// </summary>
        public static int[] ReadIntArrayFromInt16( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[] retVal = new int[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadInt16();
            }

            return retVal;
        }

        /// <summary>
        /// Each element is one unsigned byte, so values read as 0 to 255; the count is Int16.
        /// </summary>
        public static int[] ReadIntArrayFromBytes( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[] retVal = new int[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadByte();
            }

            return retVal;
        }

        /// <summary>
        /// Rows come from ReadIntArray, so both the outer and inner counts are Int32.
        /// </summary>
        public static int[][] Read2DIntArray( this BinaryReader reader )
        {
            int count = reader.ReadInt32();
            if ( count == int.MinValue )
            {
                return null;
            }

            int[][] retVal = new int[count][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadIntArray();
            }

            return retVal;
        }

        /// <summary>
        /// Int16 counts at both levels, with Int16 elements.
        /// </summary>
        public static int[][] Read2DIntArrayFromInt16( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[][] retVal = new int[count][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadIntArrayFromInt16();
            }

            return retVal;
        }

        /// <summary>
        /// Int16 counts at both levels, with byte elements.
        /// </summary>
        public static int[][] Read2DIntArrayFromBytes( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[][] retVal = new int[count][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadIntArrayFromBytes();
            }

            return retVal;
        }

        /// <summary>
        /// Three levels of Int32 counts, through Read2DIntArray.
        /// </summary>
        public static int[][][] Read3DIntArray( this BinaryReader reader )
        {
            int count = reader.ReadInt32();
            if ( count == int.MinValue )
            {
                return null;
            }

            int[][][] retVal = new int[count][][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.Read2DIntArray();
            }

            return retVal;
        }

        /// <summary>
        /// Three levels of Int16 counts with Int16 elements.
        /// </summary>
        public static int[][][] Read3DIntArrayFromInt16( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[][][] retVal = new int[count][][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.Read2DIntArrayFromInt16();
            }

            return retVal;
        }

        /// <summary>
        /// Three levels of Int16 counts with byte elements.
        /// </summary>
        public static int[][][] Read3DIntArrayFromBytes( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[][][] retVal = new int[count][][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.Read2DIntArrayFromBytes();
            }

            return retVal;
        }

        /// <summary>
        /// Four levels of Int32 counts; a null marker can appear at any level.
        /// </summary>
        public static int[][][][] Read4DIntArray( this BinaryReader reader )
        {
            int count = reader.ReadInt32();
            if ( count == int.MinValue )
            {
                return null;
            }

            int[][][][] retVal = new int[count][][][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.Read3DIntArray();
            }

            return retVal;
        }

        public static int[][][][] Read4DIntArrayFromInt16( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[][][][] retVal = new int[count][][][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.Read3DIntArrayFromInt16();
            }

            return retVal;
        }

        public static int[][][][] Read4DIntArrayFromBytes( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            int[][][][] retVal = new int[count][][][];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.Read3DIntArrayFromBytes();
            }

            return retVal;
        }

        /// <summary>
        /// Int16 count with Int64 elements.
        /// </summary>
        public static long[] ReadInt64Array( this BinaryReader reader )
        {
            short count = reader.ReadInt16();
            if ( count == short.MinValue )
            {
                return null;
            }

            long[] retVal = new long[count];
            for ( int i = 0; i < retVal.Length; ++i )
            {
                retVal[i] = reader.ReadInt64();
            }

            return retVal;
        }

        /// <summary>
        /// A null array writes only short.MinValue. Convert.ToInt16 throws OverflowException for a
        /// length above 32767, before anything is written. {true, false} writes count 2, then bytes
        /// 1 and 0.
        /// </summary>
        public static void Write( this BinaryWriter writer, bool[] values )
        {
            short count = ( values == null ? short.MinValue : Convert.ToInt16( values.Length ) );
            writer.Write( count );

            if ( count == short.MinValue )
            {
                return;
            }

            for ( int i = 0; i < count; ++i )
            {
                writer.Write( values[i] );
            }
        }

        /// <summary>
        /// Rows go through the bool[] overload, so a null row is written as its own marker and
        /// reads back as null in Read2DBoolArray.
        /// </summary>
        public static void Write( this BinaryWriter writer, bool[][] values )
        {
            short count = ( values == null ? short.MinValue : Convert.ToInt16( values.Length ) );
            writer.Write( count );

            if ( count == short.MinValue )
            {
                return;
            }

            for ( int i = 0; i < count; ++i )
            {
                writer.Write( values[i] );
            }
        }

        /// <summary>
        /// Int32 count, with int.MinValue for null, then two bytes per element, matching
        /// ReadInt16Array.
        /// </summary>
        public static void Write( this BinaryWriter writer, short[] values )
        {
            int count = ( values == null ? int.MinValue : values.Length );
            writer.Write( count );

            if ( count == int.MinValue )
            {
                return;
            }

            for ( int i = 0; i < count; ++i )
            {
                writer.Write( values[i] );
            }
        }

        #endregion
    }
}

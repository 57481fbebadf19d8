/*
 * Splits interleaved four-byte texels into three byte planes and serves them as a three-channel
 * gradient lookup. The constructor first skips a three-byte header when
 * PhantomBinaryUtil.IsValidTag accepts the data as a Gradient. It then copies the first three
 * bytes of each texel into planes 0, 1 and 2 and drops the fourth. Lookups use the same indexing
 * as the single-channel table, with time selecting the column and the variant selecting the row,
 * and the channel picks the plane.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class Phantom3ChannelGradient : IPhantomGradient
    {
        int mWidth;
        int mHeight;
        int mLookupWidth;
        byte[][] mChannelBytes;

        public Phantom3ChannelGradient(int width, int height, byte[] channelBytes)
        {
            mWidth = width;
            mHeight = height;
            mLookupWidth = width -1;

            // Each plane holds one byte per texel, width*height bytes in all.
            mChannelBytes = new byte[3][];
            mChannelBytes[0] = new byte[mWidth*mHeight];
            mChannelBytes[1] = new byte[mWidth*mHeight];
            mChannelBytes[2] = new byte[mWidth*mHeight];
            int ii = 0;

            var offset = 0;

            if ( PhantomBinaryUtil.IsValidTag( channelBytes, BinaryFileType.Gradient ) )
            {
                offset = 3;
            }

            for ( int i = 0; i < mWidth; ++i)
            {
                for ( int j = 0; j < mHeight; ++j)
                {
                    // Source and planes share one ordering: texel k starts at byte 4*k plus
                    // offset. With height 2, column 1 variant 1 is k = 3, read from bytes 12 to 14
                    // plus offset.
                    int k = i * mHeight + j;
                    mChannelBytes[0][k] = channelBytes[ii+offset];
                    mChannelBytes[1][k] = channelBytes[ii+offset+1];
                    mChannelBytes[2][k] = channelBytes[ii+offset+2];
                    ii+=4;
                }
            }
            
        }
        public int ChannelCount { get { return 3; } }

        public int GetRandomIndex()
        {
            return UnityEngine.Random.Range(0, mHeight);
        }
        public float GetGradientValue(float timeInterp, int referenceIndex, int channel)
        {
            // The time picks column (int)((width-1)*time) and the reference index is the row
            // within that column.
            int x = (int)(mLookupWidth * timeInterp);
            x = x * mHeight + referenceIndex;
            // The channel selects the plane, so it must be 0, 1 or 2.
            return (float)mChannelBytes[channel][x] * PhantomGradient.B2F;

        }


    }
}

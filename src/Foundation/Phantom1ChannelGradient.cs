/*
 * Reads single-channel gradient values from a byte table stored column by column. Each of the
 * width columns is a step in time and holds height variants, so a time in 0..1 picks the column
 * and a reference index picks the variant. When PhantomBinaryUtil.IsValidTag accepts the bytes as
 * a Gradient, the first three bytes are skipped as a header.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class Phantom1ChannelGradient : IPhantomGradient
    {
        int mWidth;
        int mHeight;
        int mLookupWidth;
        byte[] mChannelBytes;
        /// <summary>
        /// Zero unless the tag is recognized, then 3; it is added to every lookup index.
        /// </summary>
        int offset;

        public Phantom1ChannelGradient(int width, int height, byte[] channelBytes)
        {
            mWidth = width;
            mHeight = height;
            mLookupWidth = width -1;
            mChannelBytes = channelBytes;

            if ( PhantomBinaryUtil.IsValidTag( mChannelBytes, BinaryFileType.Gradient ) )
            {
                offset = 3;
            }
        }

        public int GetRandomIndex()
        {
            return UnityEngine.Random.Range(0, mHeight);
        }

        public int ChannelCount { get { return 1; } }
        public float GetGradientValue(float timeInterp, int referenceIndex, int channel)
        {
            // Truncation maps time to a column. For width 5, height 3, time 0.5 and reference 1,
            // the column is (int)(4*0.5) = 2 and the index is 2*3+1 = 7, plus offset. Time 1
            // reaches the last column.
            int x = (int)(mLookupWidth * timeInterp);
            x = x * mHeight + referenceIndex;
            return (float)mChannelBytes[x + offset] * PhantomGradient.B2F;

        }


    }
}

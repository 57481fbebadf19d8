/*
 * Decodes compact base64 strings into Unity AnimationCurves and Gradients and wraps them as
 * IPhantomGradient sources. A string with a comma yields a two-part source whose reference index
 * blends the first and second part; a string without one yields a single-part source. Curve
 * strings are read with BinaryReader, so their multi-byte fields are little-endian. Gradient
 * strings are parsed by hand, with big-endian 16-bit times.
 */
using System;
using System.IO;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    /// <summary>
    /// PhantomGradient decodes gradients and curves from their compact base64 encodings.
    ///                 A gradient is similar to an AnimationCurve and describes values as they change over time.
    /// </summary>
    public static class PhantomGradient
    {
        /// <summary>
        /// Channels 0 to 3 are the indices the color gradients accept in GetGradientValue.
        /// </summary>
        public const int CHANNEL_RED = 0;
        public const int CHANNEL_GREEN = 1;
        public const int CHANNEL_BLUE = 2;
        public const int CHANNEL_ALPHA = 3;
        public const int CHANNEL_POSITION = 4;
        public const int CHANNEL_SCALE = 5;

        /// <summary>
        /// Maps a byte 0..255 onto 0..1: 255 * B2F is about 1.0 and 51 * B2F is about 0.2.
        /// </summary>
        public const float B2F = 0.003921569f; //1.0f/255;
        
        /// <summary>
        /// Divisor applied to each packed tangent before Mathf.Tan in UnPackTangent.
        /// </summary>
        const float TAN_PACK = 20860.121F;

        public static IPhantomGradient DecodeGradientFromString(String encodedString)
        {

            // Parts after the second are ignored, and a string with no comma gives one part.
            String[] keys = encodedString.Split(',');

            if ( keys.Length > 1 )
            {
                return new Phantom2ColorGradient(){myCurve1=DecodeUnityGradient(keys[0]),myCurve2=DecodeUnityGradient(keys[1])};
            }
            else
            {
                return new Phantom1ColorGradient(){myCurve1=DecodeUnityGradient(keys[0])};
            }
            
        }
        public static IPhantomGradient DecodeCurveFromString(String encodedString)
        {

            String[] keys = encodedString.Split(',');

            if ( keys.Length > 1 )
            {
                return new Phantom2CurveGradient(){myCurve1=DecodeUnityCurve(keys[0]),myCurve2=DecodeUnityCurve(keys[1])};
            }
            else
            {
                return new Phantom1CurveGradient(){myCurve1=DecodeUnityCurve(keys[0])};
            }
            
        }
        /// <summary>
        /// Layout: a ushort key count, then for each key a ushort time, a float value and two int16
        /// tangents (in, then out), 10 bytes per key.
        /// </summary>
        public static AnimationCurve DecodeUnityCurve(string str)
        {
            byte[] bytes = Convert.FromBase64String(str);
            AnimationCurve curve = new AnimationCurve();
            using (BinaryReader r = new BinaryReader(new MemoryStream(bytes)))
            {
                int length = r.ReadUInt16();
                Keyframe[] keys = new Keyframe[length];
                // Keyframe is a struct, so reusing kf and storing it copies each key into the
                // array.
                Keyframe kf = new Keyframe();
                for (int i = 0; i < length; i++)
                {
                    kf.time = UnPackTime01(r.ReadUInt16());
                    kf.value = r.ReadSingle();
                    kf.inTangent = UnPackTangent(r.ReadInt16());
                    kf.outTangent = UnPackTangent(r.ReadInt16());
                    keys[i] = kf;
                }
                // Assigning the array replaces all keys on the new curve at once.
                curve.keys = keys;
            }
            return curve;
        }
     
        static float UnPackTangent(short tangent) {
            // 32767, the largest int16, marks an infinite tangent; other values are divided by
            // TAN_PACK and passed to Mathf.Tan.
            if (tangent == 32767) return float.PositiveInfinity;
            return Mathf.Tan(tangent / TAN_PACK);
        }
     
        static float UnPackTime01(ushort time) {
            // Spreads the full ushort range over 0..1: 0 gives 0, 65535 gives 1 and 32768 gives
            // about 0.5.
            return time / 65535.0f;
        }

        /// <summary>
        /// Layout: a byte count of color keys at 5 bytes each (16-bit time, then red, green and
        /// blue bytes), then a byte count of alpha keys at 3 bytes each (16-bit time, then an alpha
        /// byte). Because the counts are single bytes, there are at most 255 keys of each kind.
        /// </summary>
        public static Gradient DecodeUnityGradient(string str) {
            var b = Convert.FromBase64String(str);
            int index = 0;
            int i;
     
            int l = b[index];index++;
     
            var cols = new GradientColorKey[l];
            GradientColorKey col = new GradientColorKey();
     
            for(i=0;i<l;i++) {
                // Time is big-endian: bytes 0x80 0x00 give 32768, a time of about 0.5.
                int intTime = (b[index] << 8) + b[index+1];    // 2 bytes
                col.time = intTime*1.0F/65535;
                col.color.r = b[index+2]*B2F;                  // 3 bytes
                col.color.g = b[index+3]*B2F;
                col.color.b = b[index+4]*B2F;
                cols[i] = col;                                 // 5 bytes total
                index+=5;
            }
     
            // The alpha key count follows immediately after the last color key.
            int l2 = b[index];index++;
            var alphas = new GradientAlphaKey[l2];
            GradientAlphaKey alpha = new GradientAlphaKey();
     
            for(i=0;i<l2;i++) {
                int intTime = (b[index] << 8) + b[index+1];    // 2 bytes
                alpha.time = intTime*1.0F/65535;
                alpha.alpha = b[index+2]*B2F;                  // 3 bytes
                alphas[i] = alpha;
                index+=3;
            }
     
            var gradient = new Gradient();
            // SetKeys installs both key arrays on the new Gradient together.
            gradient.SetKeys(cols,alphas);
            return gradient;
        }
    }
}

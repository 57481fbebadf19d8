/*
 * Blends two AnimationCurves evaluated at the same time, using the reference index 0..255 times
 * B2F as the weight: 0 gives the first curve and 255 the second. Both curves are evaluated on
 * every call with no cache, and the channel is ignored.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class Phantom2CurveGradient : IPhantomGradient
    {

        public AnimationCurve myCurve1;
        public AnimationCurve myCurve2;

        public Phantom2CurveGradient()
        {
            
        }

        public int GetRandomIndex()
        {
            return UnityEngine.Random.Range(0, 256);
        }

        public float GetGradientValue(float timeInterp, int referenceIndex, int channel)
        {
            
            var tempVal1 = myCurve1.Evaluate(timeInterp);
            var tempVal2 = myCurve2.Evaluate(timeInterp);
            
            return (tempVal2 - tempVal1) * (PhantomGradient.B2F * referenceIndex) + tempVal1;
        }

        public int ChannelCount { get { return 1; } }
    }
}

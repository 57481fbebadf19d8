/*
 * Wraps one AnimationCurve as a single-channel source: each call evaluates the curve at the time,
 * ignoring the reference index and channel, and GetRandomIndex returns 0.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class Phantom1CurveGradient : IPhantomGradient
    {

        public AnimationCurve myCurve1;

        public Phantom1CurveGradient()
        {
            
        }

        public int GetRandomIndex()
        {
            return 0;
        }
        public float GetGradientValue(float timeInterp, int referenceIndex, int channel)
        {
            return myCurve1.Evaluate(timeInterp);
        }
        public int ChannelCount { get { return 1; } }

    }
}

/*
 * Blends two Unity Gradients evaluated at the same time, using the reference index in 0..255,
 * scaled by B2F, as the weight. A weight of 0 yields the first gradient's color, 255 yields the
 * second's, and values between interpolate linearly per channel. GetRandomIndex returns values in
 * the same 0..255 range. Both colors are cached by time, so the four channel reads for one time
 * cost two Evaluate calls.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class Phantom2ColorGradient : IPhantomGradient
    {

        public Gradient myCurve1;
        public Gradient myCurve2;

        private Color tempColor1;
        private Color tempColor2;
        /// <summary>
        /// Starts at -1, outside the 0..1 gradient time range, so the first call fills both cached
        /// colors.
        /// </summary>
        private float tempTimeInterp = -1.0f;
        
        public Phantom2ColorGradient()
        {
            
        }
        public int GetRandomIndex()
        {
            return UnityEngine.Random.Range(0, 256);
        }
        public float GetGradientValue(float timeInterp, int referenceIndex, int channel)
        {
            if ( timeInterp != tempTimeInterp )
            {
                tempTimeInterp = timeInterp;
                tempColor1 = myCurve1.Evaluate(timeInterp);
                tempColor2 = myCurve2.Evaluate(timeInterp);
            }
        
            switch (channel)
            {
                case 0:
                    // Example: red 0.2 in the first gradient, 0.8 in the second and reference 51
                    // give weight 51*B2F = 0.2, so the result is 0.6*0.2 + 0.2 = 0.32.
                    return (tempColor2.r - tempColor1.r) * (PhantomGradient.B2F * referenceIndex) + tempColor1.r;
                case 1:
                    return (tempColor2.g - tempColor1.g) * (PhantomGradient.B2F * referenceIndex) + tempColor1.g;
                case 2:
                    return (tempColor2.b - tempColor1.b) * (PhantomGradient.B2F * referenceIndex) + tempColor1.b;
                case 3:
                    return (tempColor2.a - tempColor1.a) * (PhantomGradient.B2F * referenceIndex) + tempColor1.a;
            }
            
            // Channels other than 0 to 3 reach this throw.
            throw new Exception("Bad Channel=" + channel + " Requested!");
        }
        public int ChannelCount { get { return 4; } }


    }

}

/*
 * Presents one Unity Gradient as a four-channel source, where channels 0 to 3 return red, green,
 * blue and alpha at the given time. The reference index is ignored and GetRandomIndex returns 0,
 * so there is one variant. The evaluated color is cached by time, so reading all four channels for
 * one time calls Evaluate once.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class Phantom1ColorGradient : IPhantomGradient
    {

        public Gradient myCurve1;

        private Color tempColor1;
        /// <summary>
        /// Starts at -1, outside the 0..1 range of gradient times, so the first call evaluates.
        /// </summary>
        private float tempTimeInterp = -1.0f;
        
        public Phantom1ColorGradient()
        {
            
        }
        public int GetRandomIndex()
        {
            return 0;
        }

        public float GetGradientValue(float timeInterp, int referenceIndex, int channel)
        {
            
            if ( timeInterp != tempTimeInterp )
            {
                tempTimeInterp = timeInterp;
                tempColor1 = myCurve1.Evaluate(timeInterp);
            }

            switch (channel)
            {
                case 0:
                    return tempColor1.r;
                case 1:
                    return tempColor1.g;
                case 2:
                    return tempColor1.b;
                case 3:
                    return tempColor1.a;
            }

            // Any channel other than 0 to 3 reaches this throw.
            throw new Exception("Bad Channel=" + channel + " Requested!");
        }
        public int ChannelCount { get { return 4; } }

    }
}

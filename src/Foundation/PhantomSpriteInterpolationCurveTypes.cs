using UnityEngine;

namespace RENNOTIA.Foundation
{
    public enum PhantomSpriteInterpolationCurveTypes
    {
        /// <summary>
        /// NONE (0) means linear, uncurved interpolation.
        /// </summary>
        NONE                        = 0,
        EXPONENTIAL                 = 1,
        SWAPPED_EXPONENTIAL         = 2,
        SINUSOIDAL_IN_OUT           = 3,
        QUADRATIC_IN_OUT            = 4,
        /// <summary>
        /// SQUARE and GENTLE have no curve of their own in PhantomSprite: they interpolate linearly.
        /// </summary>
        SQUARE                      = 5,
        GENTLE                      = 6
    }
}

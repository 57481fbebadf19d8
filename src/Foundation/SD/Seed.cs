/*
 * Holds a seed as two 32-bit halves, left and right. The public constructor rejects any half below
 * 1; subclasses change halves through protected setters that turn negatives into MAXIMUM_VALUE.
 * AsLong packs left into the upper 32 bits and right into the lower.
 */
using System;

namespace RENNOTIA.Foundation.SD
{
    public class Seed
    {

        public const int MINIMUM_VALUE      = 1;
        public const int MAXIMUM_VALUE      = 2147483647; // Max signed int 32
        public const int SEED_VALUE_COUNT   = 2;

        public const int LEFT = 0;
        public const int RIGHT = 1;

        private int _iSeedValueLeft;
        private int _iSeedValueRight;

        public Seed(int iLeftValue = MINIMUM_VALUE, int iRightValue = MINIMUM_VALUE)
        {
            if (iLeftValue < MINIMUM_VALUE || iRightValue < MINIMUM_VALUE)
            {
                string sError = string.Format(
                    "Values passed into Seed for iLeftValue({0}) and iRightValue({1}) must be above {2}!",
                         iLeftValue,
                         iRightValue,
                         MINIMUM_VALUE);
               
                throw new ArgumentException(sError);
            }

            _iSeedValueLeft = iLeftValue;
            _iSeedValueRight = iRightValue;
        }

        public static readonly Seed DEFAULT = new Seed(MINIMUM_VALUE, MINIMUM_VALUE);

        /// <summary>
        /// Returns a new array each call, so callers cannot change the seed through it.
        /// </summary>
        public int[] AsIntArray { get { return new[] { _iSeedValueLeft, _iSeedValueRight }; } }

        protected int SeedValueLeft
        {
            set
            {
                _iSeedValueLeft = value;
				// The setters do not check the minimum: zero is stored as given, and only
				// negatives are replaced.
				if (_iSeedValueLeft < 0) {
                    _iSeedValueLeft = MAXIMUM_VALUE;
				}
            }
        }

        protected int SeedValueRight
        {
            set
            {
                _iSeedValueRight = value;
				if (_iSeedValueRight < 0) {
                    _iSeedValueRight = MAXIMUM_VALUE;
				}
            }
        }

        public long AsLong
        {
            get
            {
                // Right is never negative here, so the OR cannot fill the upper bits; Seed(1, 2)
                // gives 4294967298.
                long l = ((long)_iSeedValueLeft) << 32;
                l |= (long)_iSeedValueRight;
                return l;
            }
        }

        public override string ToString()
        {
            return string.Format(
                    "L:{0} R:{1}",
                    _iSeedValueLeft,
                    _iSeedValueRight);
        }
    }
}

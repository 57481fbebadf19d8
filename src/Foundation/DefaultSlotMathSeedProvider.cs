/*
 * Supplies a new random seed on each request and remembers it so the last one can be reported as
 * text.
 */
using RENNOTIA.Foundation.Slot.MathFoundation.RNG;
using RENNOTIA.Foundation.SD;
using System;

namespace RENNOTIA.Foundation {
    public class DefaultSlotMathSeedProvider : ISlotMathSeedProvider {

        private const uint MINIMUM_PERMISSIBLE_SEED = 1;

        private Seed _lastSeed;

        public DefaultSlotMathSeedProvider() {
            _lastSeed = new Seed(1, 1);
        }

        public Seed GetSeedFromPlayerBet(long lPlayerBetPerLine) {
            // Unity's integer Random.Range excludes its maximum, so both halves fall between 1 and
            // int.MaxValue - 1, which passes Seed's minimum check.
            _lastSeed = new Seed(UnityEngine.Random.Range(
                (int)MINIMUM_PERMISSIBLE_SEED, int.MaxValue), 
                UnityEngine.Random.Range(
                    (int)MINIMUM_PERMISSIBLE_SEED, int.MaxValue));
            return _lastSeed;
        }

        public string GetLastSeedUsed() {
            return _lastSeed.ToString();
        }

    }
}

/*
 * Gives a seed for a per-line bet and the last seed used as a string.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public interface ISlotMathSeedProvider
    {
        SD.Seed GetSeedFromPlayerBet (long lPlayerBetPerLine);
        string GetLastSeedUsed();
    }
}

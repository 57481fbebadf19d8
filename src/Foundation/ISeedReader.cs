/*
 * Converts an SD.Seed to and from its string form.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public interface ISeedReader
    {
		SD.Seed GetSeedFromString(string sSeedValue);
		string GetStringFromSeed(SD.Seed seed);
    }
}

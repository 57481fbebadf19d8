/*
 * Converts between seeds and hexadecimal text, returning the default seed when the text does not
 * parse or a half comes out zero.
 */
using System.Globalization;
using RENNOTIA.Foundation.SD;
using UnityEngine;
using Seed = RENNOTIA.Foundation.SD.Seed;

namespace RENNOTIA.Foundation
{
	public class HexStringSeedReader : ISeedReader
	{
		public HexStringSeedReader()
		{
		}

	    public Seed GetSeedFromString(string sSeedValue)
		{
			Seed seed = Seed.DEFAULT;
			string sSeedGuts = sSeedValue;
			int nReadLength = Mathf.Min(sSeedGuts.Length, 16);
			sSeedGuts = sSeedGuts.Substring(0, nReadLength);

			long l;
			if (!long.TryParse(sSeedGuts, NumberStyles.HexNumber, CultureInfo.InvariantCulture, out l))
			{
				seed = Seed.DEFAULT;
			}
			else
			{
				// Only the first 16 digits are read; masking drops bit 63 and bit 31 so both
				// halves are non-negative, e.g. "100000002" gives high 1 and low 2.
				int nHigh = (int) ((l & 0x7FFFFFFF00000000) >> 32);
				int nLow = (int) (l & 0x000000007FFFFFFF);
				seed = (nHigh == 0 || nLow == 0) ? Seed.DEFAULT : new Seed(nHigh, nLow);
			}
			return seed;
		}

		public string GetStringFromSeed(Seed seed)
		{
			return seed.AsLong.ToString("X");
		}
	}
}

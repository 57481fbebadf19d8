using System.Globalization;
using RENNOTIA.Foundation.SD;
using UnityEngine;
using Seed = RENNOTIA.Foundation.SD.Seed;

namespace RENNOTIA.Foundation
{
	public class DecimalStringSeedReader : ISeedReader
	{
		private int nSeedStrLen;

		public DecimalStringSeedReader()
		{
			// This is the length of the serialized seed
			nSeedStrLen = long.MaxValue.ToString().Length;
		}

	    public Seed GetSeedFromString(string sSeedValue)
		{
			Seed seed = Seed.DEFAULT;
			string sSeedGuts = sSeedValue;
			// Input longer than the limit is cut down, not rejected. A null string throws here.
			int nReadLength = Mathf.Min(sSeedGuts.Length, nSeedStrLen);
			sSeedGuts = sSeedGuts.Substring(0, nReadLength);

			long l;
		    if (!long.TryParse(sSeedGuts, NumberStyles.AllowLeadingWhite | NumberStyles.AllowTrailingWhite | NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture, out l))
			{
		        seed = Seed.DEFAULT;
			}
			else
			{
			    // Bit 63 and bit 31 are masked off so each half fits a non-negative int. A half of
			    // 0 would throw in Seed, so the default is used instead.
			    int nHigh = (int) ((l & 0x7FFFFFFF00000000) >> 32);
			    int nLow = (int) (l & 0x000000007FFFFFFF);
			    seed = (nHigh == 0 || nLow == 0) ? Seed.DEFAULT : new Seed(nHigh, nLow);
			}
			return seed;
		}

	    public string GetStringFromSeed(Seed seed)
		{
			return seed.AsLong.ToString();
		}
	}
}

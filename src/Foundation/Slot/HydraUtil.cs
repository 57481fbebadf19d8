using System.Collections.Generic;
using System.Globalization;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Helpers the Hydra games share: money strings, reel-stop arrays for cheats, modulo that stays
    /// positive, shuffles and rectangle interpolation.
    /// </summary>
    public static class HydraUtil
    {
        /// <summary>
        /// From this many pennies (one dollar) a bet shows whole dollars.
        /// </summary>
        public const long PENNIES_TO_TWO_DECS_LIMIT = 100;

        /// <summary>
        /// A money amount given in pennies as text. As cash it reads "$1,234.56" (no cents when
        /// bWholeDollars is set and the amount is whole dollars); otherwise as credits, one credit
        /// a penny ("123,456"). Abbreviated, amounts from a thousand read "1.2K", "3.4M", "5.6B"
        /// with the given decimals; with abbreviateIfOverOneMillion, only amounts over a million are.
        /// </summary>
        public static string GetFormattedNumberStringFromPennies(long lPennies, bool bUseCommas = true, bool bWholeDollars = false,
            bool bAbbreviate = false, int iAbbreviationDecimals = 1, bool bShowAsCash = true, bool abbreviateIfOverOneMillion = false)
        {
            bAbbreviate |= abbreviateIfOverOneMillion && System.Math.Abs(bShowAsCash ? lPennies / 100 : lPennies) > 1000000;
            if (!bShowAsCash)
            {
                return bAbbreviate ? Abbreviate(lPennies, iAbbreviationDecimals) : Group(lPennies, bUseCommas);
            }
            string sSign = lPennies < 0 ? "-" : string.Empty;
            long lAbs = System.Math.Abs(lPennies);
            long lDollars = lAbs / 100;
            long lCents = lAbs % 100;
            if (bAbbreviate && lDollars >= 1000)
            {
                return sSign + "$" + Abbreviate(lDollars, iAbbreviationDecimals);
            }
            string sDollars = Group(lDollars, bUseCommas);
            if (bWholeDollars && lCents == 0)
            {
                return sSign + "$" + sDollars;
            }
            return sSign + "$" + sDollars + "." + lCents.ToString("00", CultureInfo.InvariantCulture);
        }

        /// <summary>
        /// A cents amount as text, as cash ("$12.34", or "$12" for whole dollars when asked) or as
        /// credits ("1,234").
        /// </summary>
        public static string GetFormattedFromCents(long lCents, bool bUseCommas, bool bWholeDollars, bool bShowAsCash)
        {
            return GetFormattedNumberStringFromPennies(lCents, bUseCommas, bWholeDollars, false, 0, bShowAsCash);
        }

        private static string Group(long lValue, bool bUseCommas)
        {
            return lValue.ToString(bUseCommas ? "#,0" : "0", CultureInfo.InvariantCulture);
        }

        private static string Abbreviate(long lValue, int iDecimals)
        {
            string[] suffixes = { "", "K", "M", "B", "T" };
            double dValue = lValue;
            int iSuffix = 0;
            while (System.Math.Abs(dValue) >= 1000 && iSuffix < suffixes.Length - 1)
            {
                dValue /= 1000;
                iSuffix++;
            }
            if (iSuffix == 0)
            {
                return lValue.ToString("#,0", CultureInfo.InvariantCulture);
            }
            string sFormat = iDecimals > 0 ? "0." + new string('#', iDecimals) : "0";
            return dValue.ToString(sFormat, CultureInfo.InvariantCulture) + suffixes[iSuffix];
        }

        /// <summary>
        /// Stops for the reels of one reel set: [reel][sub-reel], one sub-reel per reel.
        /// </summary>
        public static int[][] CreateReelStops(int iNumReels)
        {
            int[][] stops = new int[iNumReels][];
            for (int i = 0; i < iNumReels; i++)
            {
                stops[i] = new int[1];
            }
            return stops;
        }

        /// <summary>
        /// Stops for several reel sets: [reel set][reel][sub-reel].
        /// </summary>
        public static int[][][] CreateActiveReelStops(int iNumReelSets, int iNumReels)
        {
            int[][][] stops = new int[iNumReelSets][][];
            for (int i = 0; i < iNumReelSets; i++)
            {
                stops[i] = CreateReelStops(iNumReels);
            }
            return stops;
        }

        /// <summary>
        /// The remainder that is never negative: Mod(-1, 5) is 4.
        /// </summary>
        public static int Mod(int iValue, int iModulus)
        {
            int r = iValue % iModulus;
            return r < 0 ? r + iModulus : r;
        }

        public static float Mod(float fValue, float fModulus)
        {
            float r = fValue % fModulus;
            return r < 0f ? r + fModulus : r;
        }

        /// <summary>
        /// Shuffles the list in place (Fisher-Yates), with Unity's random numbers or, when asked
        /// not to, with a fresh system random.
        /// </summary>
        public static void Shuffle<T>(IList<T> list, bool bUseUnityRandom = false)
        {
            System.Random random = bUseUnityRandom ? null : new System.Random();
            for (int i = list.Count - 1; i > 0; i--)
            {
                int j = bUseUnityRandom ? UnityEngine.Random.Range(0, i + 1) : random.Next(i + 1);
                T t = list[i];
                list[i] = list[j];
                list[j] = t;
            }
        }

        /// <summary>
        /// The rectangle the given fraction of the way from the first to the second.
        /// </summary>
        public static PhantomRect GetInterpolatedRectangle(PhantomRect from, PhantomRect to, float fAmount)
        {
            return new PhantomRect(
                from.x + (to.x - from.x) * fAmount,
                from.y + (to.y - from.y) * fAmount,
                from.w + (to.w - from.w) * fAmount,
                from.h + (to.h - from.h) * fAmount);
        }
    }
}

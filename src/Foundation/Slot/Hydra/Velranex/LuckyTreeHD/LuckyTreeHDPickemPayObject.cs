/*
 * Holds one pick symbol's pays scaled by the bet and indexed by symbol count. It returns either
 * the step between neighbouring counts or a formatted total.
 */
using HydraDLL;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.LuckyTreeHD
{
    [Il2CppSetOption (Option.NullChecks, false)]
    [Il2CppSetOption (Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption (Option.DivideByZeroChecks, false)]
    public class LuckyTreeHDPickemPayObject
    {
        public LuckyTreeHDPickemPayObject (int[] payout, long betAmount)
        {
            this.iPayoutForSymbolCount = new long[payout.Length];
            for (int i = 0; i < payout.Length; i++)
            {
                // Casting to long before multiplying keeps large bets from overflowing int. Pays
                // {0, 2, 5} at bet 100 become {0, 200, 500}.
                this.iPayoutForSymbolCount[i] = (long)payout[i] * betAmount;
            }
        }

        /// <summary>
        /// Returns the increment from count-1 to count. With {0, 200, 500}, count 2 gives 300,
        /// count 0 gives 0, and a count at or past the length gives 0.
        /// </summary>
        public long GetPayoutForSymbolCount (int symbolCount)
        {
            long result = 0L;
            if (symbolCount < this.iPayoutForSymbolCount.Length)
            {
                if (symbolCount > 0)
                {
                    result = this.iPayoutForSymbolCount[symbolCount] - this.iPayoutForSymbolCount[symbolCount - 1];
                }
                else
                {
                    result = this.iPayoutForSymbolCount[symbolCount];
                }
            }
            return result;
        }

        public string GetPayoutStringForIndex (int index)
        {
            // Shows the total at index + 1, so index 0 shows the one-symbol total. The third
            // argument is true only for amounts of 10000 or more.
            return HydraUtil.GetFormattedNumberStringFromPennies (this.iPayoutForSymbolCount[index + 1], true, this.iPayoutForSymbolCount[index + 1] >= 10000L, false, 1, true);
        }

        private long[] iPayoutForSymbolCount;
    }
}

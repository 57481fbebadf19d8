/*
 * Registers the data keys this game reads from its math data (two reel strip sets, free spin
 * count, one weight table per jackpot and one jackpot prize list), then turns them into jackpot
 * prizes. The constructor must run first so the keys exist before GetJackpotPrizeValueArray looks
 * up its tables and values.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.SpiritOfDragonAndHorse
{
    using UnityEngine;

    using RENNOTIA;
    using RENNOTIA.Foundation;
    using RENNOTIA.Foundation.FeatureManager;
    using RENNOTIA.Foundation.HydraAPI;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.StateManger;
    using RENNOTIA.Streamliner.Phantom;

    public class SpiritOfDragonAndHorseMathModel : HydraPhantomMathModel
    {
        /// <summary>
        /// Drives both the number of jackpot weight keys registered and the length of the prize
        /// array returned.
        /// </summary>
        public const int NUM_JACKPOTS = 3;
        public const int NUM_REELS = 5;
        public const int TOP_PRIZE = 0;

        public const string _STR_REEL_MAIN = "Main";
        public const string _STR_REEL_FREE = "Free";
        public const string _STR_FS_COUNT = "FSCount"; //free spins won.

        public const string _STR_WEIGHT_JACKPOT_PREFIX = "Jackpot_";

        public const string _STR_VALUE_JACKPOTS = "JackpotPrizes";

        public SpiritOfDragonAndHorseMathModel()
        {
            ReelProbKeys.Add(_STR_REEL_MAIN);
            ReelProbKeys.Add(_STR_REEL_FREE);
            FreeSpinKeys.Add(_STR_FS_COUNT);
            FreeSpinKeys.Add(_STR_FS_COUNT);

            for (int i = 0; i < NUM_JACKPOTS; i++)
            {
                // Yields the keys "Jackpot_0", "Jackpot_1" and "Jackpot_2", which
                // GetJackpotPrizeValueArray rebuilds with the same prefix.
                this.WeightKeys.Add(_STR_WEIGHT_JACKPOT_PREFIX + i);
            }

            this.ValueKeys.Add(_STR_VALUE_JACKPOTS);
        }

        public int[] GetJackpotPrizeValueArray()
        {
            int[] retArray = new int[NUM_JACKPOTS];

            for (int i = 0; i < NUM_JACKPOTS; i++)
            {
                // Each prize is a weighted random ID times the matching base value, so an ID of 3
                // and a JackpotPrizes entry of 100 give 300.
                retArray[i] = GetWeightTable(_STR_WEIGHT_JACKPOT_PREFIX + i).GetWeightedRandomID() * GetArrayListValueAt(_STR_VALUE_JACKPOTS, i);
            }

            return retArray;
        }
    }
}

/*
 * Reads free-spin counts and multipliers from keyed value lists, and tells the base model which
 * value and reel-probability keys to load.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPayHD.SilverSword
{
    public class SilverSwordMathModel : HydraPhantomMathModel
    {
        #region Constants
        private const string FS_COUNT = "FS_COUNT";
        private const string FS_BASE_MULT = "FS_BASE_MULT";
        private const string FS_ADDITIONAL_MULT = "FS_ADDITIONAL_MULT";

        private const string MAIN_LEFT = "MAIN_LEFT";
        private const string MAIN_RIGHT = "MAIN_RIGHT";
        private const string FREE = "FREE";
        #endregion

        #region Constructor
        public SilverSwordMathModel()
        {
            // Registers the three value lists that the methods below read.
            ValueKeys.Add(FS_COUNT);
            ValueKeys.Add(FS_BASE_MULT);
            ValueKeys.Add(FS_ADDITIONAL_MULT);

            // Registers five reel-probability keys, matching NUM_OF_REELS in SilverSwordSlotEnums;
            // MAIN_RIGHT is registered three times.
            ReelProbKeys.Add(MAIN_LEFT);
            ReelProbKeys.Add(FREE);
            ReelProbKeys.Add(MAIN_RIGHT);
            ReelProbKeys.Add(MAIN_RIGHT);
            ReelProbKeys.Add(MAIN_RIGHT);
        }
        #endregion

        #region Game Functions
        /// <summary>
        /// Multiplies the first FS_BASE_MULT value by the FS_ADDITIONAL_MULT entry at index
        /// triggeringSets. For example, a base of 2 with additional values 1, 2, 3, 4 and
        /// triggeringSets = 2 gives 2 × 3 = 6. triggeringSets is used directly as the index, so a
        /// value of zero reads the first entry.
        /// </summary>
        public int GetMultiplierForFreeSpins(int triggeringSets)
        {
            return GetArrayListValueAt(FS_BASE_MULT, 0) * GetArrayListValueAt(FS_ADDITIONAL_MULT, triggeringSets);
        }

        /// <summary>
        /// Ignores nBonusSymbols and returns the first FS_COUNT value.
        /// </summary>
        public override int GetNumberOfInitialFreeSpins(int nBonusSymbols)
        {
            return GetArrayListValueAt(FS_COUNT, 0);
        }

        /// <summary>
        /// Returns the same value as GetNumberOfInitialFreeSpins, so a retrigger awards as many
        /// spins as the first trigger.
        /// </summary>
        public override int GetNumberOfRetriggerFreeSpins(int nBonusSymbols)
        {
            return GetArrayListValueAt(FS_COUNT, 0);
        }
        #endregion
    }
}

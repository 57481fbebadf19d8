/*
 * Registers this game's reel, free-spin and weight-table keys with the base math model and
 * supplies wild multipliers. The constructor adds the Main and Free reel keys, the initial and
 * retriggered free-spin counts and the Wild_Multiplier weights. GetWildMultiplier draws from the
 * table stored under that last key.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSilentPack {
    public partial class TheSilentPackMathModel : HydraPhantomMathModel {

        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_FREE = "Free";
        private const string STR_CONST_WILD_MULT_WEIGHTS = "Wild_Multiplier";
        private const int CONST_NUM_REELS = 5;
        private const string STR_CONST_INITIAL_FS_AWARDED = "NumFreeSpins";
        private const string STR_CONST_RETRIGGER_FS_AWARDED = "NumRetriggeredSpins";

        protected PhantomWeightTable pwtWildMultiplier = new PhantomWeightTable(null);

        public int[] iCheatFSWildMultipliers = new int[] { 1,1,1,1,1 };

        /*===============================================================================================
         CONSTRUCTOR
        ===============================================================================================*/
        public TheSilentPackMathModel() : base() {
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);
            FreeSpinKeys.Add(STR_CONST_INITIAL_FS_AWARDED);
            FreeSpinKeys.Add(STR_CONST_RETRIGGER_FS_AWARDED);
            WeightKeys.Add(STR_CONST_WILD_MULT_WEIGHTS);
        }

        /// <summary>
        /// A per-reel override above 1 is used only during free spins. With {1,3,1,1,1}, reel 1
        /// returns 3 while reel 0 draws from the table. The array is read only when bDoingFreeSpins
        /// is true, so only then must reel be within its five entries.
        /// </summary>
        public int GetWildMultiplier(bool bDoingFreeSpins, int reel) {
            return (bDoingFreeSpins && iCheatFSWildMultipliers[reel] > 1) ? iCheatFSWildMultipliers[reel] : GetWeightTable(STR_CONST_WILD_MULT_WEIGHTS).GetWeightedRandomID();

        }
    }
}

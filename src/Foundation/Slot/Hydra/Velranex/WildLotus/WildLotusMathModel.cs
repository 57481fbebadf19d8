/*
 * Supplies wild multipliers for base and free spins. Each value is drawn from a weight table
 * registered in the constructor, unless a cheat value has been set for the matching slot.
 * SetMultiplier and DisableCheat write two three-slot arrays that both getters read, so a cheat
 * stays in force until it is disabled.
 */
using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WildLotus
{
    //================================================================================================================//
    //================================================================================================================//
    public class WildLotusMathModel : HydraPhantomMathModel
    {
        //constants
        
        //weight triples
        private const string BG_WILD_MULTIPLIER = "BG_Wild_Multiplier";
        private  const string FS_WILD_MULTIPLIER_REEL_2 = "FS_Wild_Multiplier_Reel_2";
        private  const string FS_WILD_MULTIPLIER_REEL_3 = "FS_Wild_Multiplier_Reel_3";
        private  const string FS_WILD_MULTIPLIER_REEL_4 = "FS_Wild_Multiplier_Reel_4";
        private  const string FS_WILD_MULTIPLIER_PREFIX = "FS_Wild_Multiplier_Reel_";

        private const string FS_COUNT = "FS_Count";

        //other
        private const int CENTER_REEL_REFERENCE = 1;

        //Model member variables
        //cheats
        private int[] _iCheatMultiplierArray = new int[3];

        /// <summary>
        /// Slots are shared: the base game reads slot 1, and free-spin reels 2 to 4 read slots 0 to
        /// 2. A cheat on slot 1 therefore also fixes free-spin reel 3.
        /// </summary>
        private bool[] _bCheatReelArray = new bool[3];

        //----------------------------------------------------------------------------------------------------------//
        //Constructors
        public WildLotusMathModel()
        {
            ReelProbKeys.Add("Main");
            ReelProbKeys.Add("Free");

            WeightKeys.Add(BG_WILD_MULTIPLIER);
            WeightKeys.Add(FS_WILD_MULTIPLIER_REEL_2);
            WeightKeys.Add(FS_WILD_MULTIPLIER_REEL_3);
            WeightKeys.Add(FS_WILD_MULTIPLIER_REEL_4);

            FreeSpinKeys.Add(FS_COUNT);
            FreeSpinKeys.Add(FS_COUNT);
        }
        public void SetMultiplier(int iMultipler, int iReelReference)
        {
            // iReelReference must be 0 to 2, or the array access throws.
            _iCheatMultiplierArray[iReelReference] = iMultipler;
            _bCheatReelArray[iReelReference] = true;
        }

        public void DisableCheat(int iReelReference)
        {
            // Only the flag is cleared; the stored multiplier stays in the array but is ignored.
            _bCheatReelArray[iReelReference] = false;
        }

        public int GetBaseGameWildMultiplier()
        {
            int result;

            if (_bCheatReelArray[CENTER_REEL_REFERENCE])
            {
                result = _iCheatMultiplierArray[CENTER_REEL_REFERENCE];
            }
            else
            {
                result = GetWeightTable(BG_WILD_MULTIPLIER).GetWeightedRandomID();
            }

            return result;
        }

        public int GetFreeSpinWildMultipliers(int iReelID)
        {
            int result;

                // Reel IDs 2 to 4 map to slots 0 to 2, and other IDs throw. Without a cheat, the
                // table key is built from the ID, e.g. 3 gives "FS_Wild_Multiplier_Reel_3", one of
                // the keys registered in the constructor.
                if (_bCheatReelArray[iReelID - 2])
                {
                    result = _iCheatMultiplierArray[iReelID - 2];
                }
                else
                {
                    result = GetWeightTable(FS_WILD_MULTIPLIER_PREFIX + iReelID).GetWeightedRandomID();
                }
            return result;
        }
    }
}

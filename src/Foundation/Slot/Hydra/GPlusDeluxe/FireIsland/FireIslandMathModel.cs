using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe.FireIsland
{
    public class FireIslandMathModel : HydraPhantomMathModel
    {
        // Key constants
        private const string STR_CONST_REEL_SET_MAIN = "Main";
        private const string STR_CONST_REEL_SET_FREE = "Free";

        private const string STR_CONST_FS_AWARDED = "NumFreeSpins";
        private const string STR_CONST_FS_MULTIPLIER = "FS_Multiplier";

        public FireIslandMathModel()
        {
            ReelProbKeys.Add(STR_CONST_REEL_SET_MAIN);
            ReelProbKeys.Add(STR_CONST_REEL_SET_FREE);
            FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
            // The same key is added twice.
            FreeSpinKeys.Add(STR_CONST_FS_AWARDED);
            ValueKeys.Add(STR_CONST_FS_MULTIPLIER);
        }

        /// <summary>
        /// The count of bonus symbols is used directly as the index into the math list.
        /// </summary>
        public int GetNumberOfFreeSpins(int iNumBonusSymsLanded)
        {
            return GetArrayListValueAt(STR_CONST_FS_AWARDED, iNumBonusSymsLanded);
        }

        public int GetFreeSpinMultiplier(int iNumBonusSymsLanded)
        {
            return GetArrayListValueAt(STR_CONST_FS_MULTIPLIER, iNumBonusSymsLanded);
        }

        //Mixed Wild stuffs. Magic numbers. Eww.
        public int[] GetMixedWildPayArray() // return a hardcoded pay array because there is no infrastructure for mixed wilds in the math model yet
        {
            // Indexed by the count of mixed wilds on a line, from 0 to 4.
            return new int[] { 0, 0, 10, 30, 100 };
        }
    }
}

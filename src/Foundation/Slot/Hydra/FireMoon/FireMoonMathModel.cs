/*
 * Registers this game's reel-set and free-spin key names in lists inherited from
 * HydraPhantomMathModel when an instance is built, and reads the free-spin cap from the list
 * stored under the max-free-spins key.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.FireMoon
{
    /// <summary>
    /// This class contains all of the read-only game properties.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class FireMoonMathModel : HydraPhantomMathModel
    {
        private const string _STR_REEL_SET_MAIN = "Main";
        private const string _STR_REEL_SET_FREE = "Free";



        private const string _STR_INITIAL_FS_AWARDED = "NumFreeSpins";
        private const string _STR_RETRIGGER_FS_AWARDED = "NumRetriggeredSpins";

        private const string _STR_NUM_MAX_FREE_SPINS = "NumMaxFreeSpins";


        public FireMoonMathModel()
            : base()
        {

            // These keys are added after base() has run, so they go after anything the base
            // constructor put in these lists; Main goes in before Free, matching REEL_SET_MAIN = 0
            // and REEL_SET_FREE = 1.
            ReelProbKeys.Add(_STR_REEL_SET_MAIN);
            ReelProbKeys.Add(_STR_REEL_SET_FREE);

            FreeSpinKeys.Add(_STR_INITIAL_FS_AWARDED);
            FreeSpinKeys.Add(_STR_RETRIGGER_FS_AWARDED);

        }

         /// <summary>
        /// This is the max free spins that can be won.
        /// </summary>
        public int GetMaxNumberOfFreeSpins()
        {
            // Only the first entry of the list under that key is read; any later entries are
            // ignored.
            return GetArrayListValueAt(FireMoonMathModel._STR_NUM_MAX_FREE_SPINS, 0);
        }
    }
}

/*
 * Registers the math data keys this game reads and adds a lookup for progressive reset values,
 * plus a fixed free-spin count.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

/// <summary>
/// The game's math model.
/// </summary>
namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries.PandaBear
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PandaBearMathModel : HydraPhantomMathModel
    {
        public PandaBearMathModel()
        {
            ReelProbKeys.Add("Main");
            ValueKeys.Add("Prog_Reset_Values");
            FreeSpinKeys.Add("Free_Spin_Count");
            FreeSpinKeys.Add("Free_Spin_Count");
        }

        public int GetProgressiveResetValue(int iProgressiveType)
        {
            // iProgressiveType is used directly as a position in the "Prog_Reset_Values" list.
            return GetArrayList("Prog_Reset_Values")[iProgressiveType];
        }

        /// <summary>
        /// Returns the constant 4 and does not read the loaded math data.
        /// </summary>
        public int GetNumberOfRandomlyTriggeredFreeSpins()
        {
            return 4;
        }
    }
}

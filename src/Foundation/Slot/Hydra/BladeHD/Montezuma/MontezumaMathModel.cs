/*
 * Supplies the two bonus wheels' results for this slot. The constructor registers the names of the
 * reel, weight and value tables with the base model. GetNextWheelStop draws a weighted random stop
 * from one wheel's weight table, and GetWheelPrize reads the prize at a given stop from that
 * wheel's value list. In both methods a true flag selects the multiplier wheel's tables and false
 * selects the free-spin wheel's.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    /// <summary>
    /// IL2CPP builds of this class leave out the generated null, array bounds and divide-by-zero
    /// checks.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MontezumaMathModel : HydraPhantomMathModel
    {
        const string STR_CONST_MAIN = "Main";
        const string STR_CONST_FREE = "Free";
        const string STR_CONST_FREE_SPIN_WHEEL_STOPS = "FreeSpinWheelStops";
        const string STR_CONST_FS_MULTIPLIER_WHEEL_STOPS = "FSMultiplierWheelStops";
        const string STR_CONST_FREE_SPIN_WHEEL_PRIZES = "FreeSpinWheelPrizes";
        const string STR_CONST_FS_MULTIPLIER_WHEEL_PRIZES = "FSMultiplierWheelPrizes";

        public MontezumaMathModel()
        {
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);

            WeightKeys.Add(STR_CONST_FREE_SPIN_WHEEL_STOPS);
            WeightKeys.Add(STR_CONST_FS_MULTIPLIER_WHEEL_STOPS);
            ValueKeys.Add(STR_CONST_FREE_SPIN_WHEEL_PRIZES);
            ValueKeys.Add(STR_CONST_FS_MULTIPLIER_WHEEL_PRIZES);
        }

        public int GetNextWheelStop(bool bIsMultiplierWheel)
        {
            string weightKey = bIsMultiplierWheel ? STR_CONST_FS_MULTIPLIER_WHEEL_STOPS : STR_CONST_FREE_SPIN_WHEEL_STOPS;
            return GetWeightTable(weightKey).GetWeightedRandomID();
        }

        public int GetWheelPrize(bool bIsMultiplierWheel, int iWheelStop)
        {
            string valueKey = bIsMultiplierWheel ? STR_CONST_FS_MULTIPLIER_WHEEL_PRIZES : STR_CONST_FREE_SPIN_WHEEL_PRIZES;
            // iWheelStop is used as a position in the prize list, so it should come from
            // GetNextWheelStop called with the same flag value.
            return GetArrayListValueAt(valueKey, iWheelStop);
        }
    }
}

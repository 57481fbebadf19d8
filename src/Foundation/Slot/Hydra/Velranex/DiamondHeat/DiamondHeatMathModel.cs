/*
 * Registers the math keys this game reads: reel probabilities for main and free play, wheel wedge
 * weights, free-spin awards and wheel credit values. A wheel stop is a wedge index from 0 to 29.
 * GettWheelStop draws it from the weighted table, or takes a forced index when cheating is on and
 * the index is in range. GetCreditForWheelStop maps an index to its credit value, returning -1 for
 * an index outside 0 to 29. GetWheelValues returns the whole credit list as an array.
 */
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondHeat
{
    public class DiamondHeatMathModel : HydraPhantomMathModel
    {
        private const string STR_CONST_MAIN = "Main";
        private const string STR_CONST_FREE = "Free";
        private const string STR_CONST_WHEEL_WEIGHTS = "WheelWedgeWeights";
        private const string STR_CONST_NUM_FG_SPINS = "FreeSpinsAwarded";
        private const string STR_CONST_WHEEL_CREDITS = "WheelCredits";
        /// <summary>
        /// Upper bound, exclusive, for wedge indices in both the cheat check and the credit lookup.
        /// </summary>
        private const int INT_CONST_WHEEL_WEDGE_COUNT = 30;
        private const int INT_CONST_INVALID = -1;

        private bool _bIsCheatingEnabled;


        public DiamondHeatMathModel()
        {
            ReelProbKeys.Add(STR_CONST_MAIN);
            ReelProbKeys.Add(STR_CONST_FREE);
            WeightKeys.Add(STR_CONST_WHEEL_WEIGHTS);
            FreeSpinKeys.Add(STR_CONST_NUM_FG_SPINS);
            FreeSpinKeys.Add(STR_CONST_NUM_FG_SPINS);
            ValueKeys.Add(STR_CONST_WHEEL_CREDITS);
        }

        public bool IsCheatingEnabled { get { return _bIsCheatingEnabled; } set { _bIsCheatingEnabled = value; } }

        /// <summary>
        /// The forced index is used only when IsCheatingEnabled is true and it is between 0 and 29.
        /// For example, with cheating on, 12 returns 12, while 30 or the default -1 falls back to a
        /// weighted random draw.
        /// </summary>
        public int GettWheelStop(int iCheatWheelWedgeStopIdx = INT_CONST_INVALID)
        {
            var iWheelWedgeStopIndex = IsCheatingEnabled && iCheatWheelWedgeStopIdx > INT_CONST_INVALID &&
                                       iCheatWheelWedgeStopIdx < INT_CONST_WHEEL_WEDGE_COUNT
                ? iCheatWheelWedgeStopIdx
                : GetWeightTable(STR_CONST_WHEEL_WEIGHTS).GetWeightedRandomID();

            return iWheelWedgeStopIndex;
        }

        /// <summary>
        /// An in-range index reads that position of the credit list, so index 5 returns
        /// wheelValues[5]. Anything outside 0 to 29, including -1, returns -1.
        /// </summary>
        public int GetCreditForWheelStop(int iWheelWedgeStopIdx)
        {
            var wheelValues = GetArrayList(STR_CONST_WHEEL_CREDITS).ToArray();
            var iWheelCredits = iWheelWedgeStopIdx > INT_CONST_INVALID && iWheelWedgeStopIdx < INT_CONST_WHEEL_WEDGE_COUNT
                ? wheelValues[iWheelWedgeStopIdx]
                : INT_CONST_INVALID;
            return iWheelCredits;
        }

        public int[] GetWheelValues()
        {
            var wheelValues = GetArrayList(STR_CONST_WHEEL_CREDITS).ToArray();
            return wheelValues;
        }
    }
}

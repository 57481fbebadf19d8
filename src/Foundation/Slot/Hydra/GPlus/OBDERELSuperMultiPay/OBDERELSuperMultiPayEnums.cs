/*
 * Defines six position constants: each is one more than the one before, giving 0 through 5, and
 * POSITION_COUNT is 6. An abstract math model names five reel sets plus a COUNT member and returns
 * the reel probability table for a set id.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay
{
    public class OBDERELSuperMultiPayEnums
    {
        #region Modes List
        public const int POSITION_ROLLUP_SPARKLE = 0;
        public const int POSITION_ROLLUP_FONT = POSITION_ROLLUP_SPARKLE + 1;
        public const int POSITION_ROLLUP_FS_SPARKLE = POSITION_ROLLUP_FONT + 1;
        public const int POSITION_ROLLUP_FS_FONT = POSITION_ROLLUP_FS_SPARKLE + 1;
        public const int POSITION_BIGWIN_OFFSCREEN = POSITION_ROLLUP_FS_FONT + 1;
        public const int POSITION_BIGWIN_FS_OFFSCREEN = POSITION_BIGWIN_OFFSCREEN + 1;
        public const int POSITION_COUNT = POSITION_BIGWIN_FS_OFFSCREEN + 1;
        #endregion
    }  //end class

    public abstract class OBDERELSuperMultiPayMathClass : LegacyMathModel
    {
        protected OBDERELSuperMultiPayMathClass() { }

        /// <summary>
        /// As an int, MAIN is 0 through FREE at 4, and COUNT is 5.
        /// </summary>
        public enum ReelSetEnums
        {
            MAIN,
            MINI_TOP,
            MINI_MID,
            MINI_BOT,
            FREE,
            COUNT
        }

        public int[][] GetReelProbsForSet(int iReelSetID)
        {
            // Indexes ReelProbs directly with no range check.
            return ReelProbs[iReelSetID];
        }
    }
}   // namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay

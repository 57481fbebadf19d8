/*
 * Plain data holders for the bonus. KronosUnleashedBonusBox marks a rectangle of symbol positions
 * by its top-left and bottom-right corners; a reel and row of -1 mean unset, which
 * KronosUnleashedBoxingBonus.InitBonus reads as the end of its box list.
 * KronosUnleashedBonusNudgeSymbol records a reel, a middle row, how many nudges remain and a
 * direction flag.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class KronosUnleashedBonusBox
    {
        public SlotSymbolPosition symbolPosition_TopLeft;
        public SlotSymbolPosition symbolPosition_BottomRight;

        /// <summary>
        /// Both corners start at -1, so a box that is never filled in counts as unset.
        /// </summary>
        public KronosUnleashedBonusBox()
        {
            symbolPosition_TopLeft = new SlotSymbolPosition(-1, -1);
            symbolPosition_BottomRight = new SlotSymbolPosition(-1, -1);
        }

        /// <summary>
        /// Clears both existing corner positions in place back to -1, the unset state.
        /// </summary>
        public void Reset()
        {
            symbolPosition_TopLeft.reel = -1;
            symbolPosition_TopLeft.row = -1;
            symbolPosition_BottomRight.reel = -1;
            symbolPosition_BottomRight.row = -1;
        }
    }



    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class KronosUnleashedBonusNudgeSymbol
    {
        private int _iReel;
        private int _iMidSymbolRow;
        private int _iNumAvailableNudges;
        private bool _bNudgeForward = false;

        public KronosUnleashedBonusNudgeSymbol(int iReel, int iRow, int iNumAvailableNudges, bool bNudgeForward)
        {
            Reel = iReel;
            MidSymbolRow = iRow;
            NumAvailableNudges = iNumAvailableNudges;
            NudgeForward = bNudgeForward;
        }

        // Properties
        public int Reel { get { return _iReel; } set { _iReel = value; } }
        public int MidSymbolRow { get { return _iMidSymbolRow; } set { _iMidSymbolRow = value; } }
        public int NumAvailableNudges { get { return _iNumAvailableNudges; } set { _iNumAvailableNudges = value; } }
        public bool NudgeForward { get { return _bNudgeForward; } set { _bNudgeForward = value; } }

        /// <summary>
        /// True only while at least one nudge remains. A count of zero or below means no nudge is
        /// available.
        /// </summary>
        public bool CanNudge() { return NumAvailableNudges > 0; }
    }
}

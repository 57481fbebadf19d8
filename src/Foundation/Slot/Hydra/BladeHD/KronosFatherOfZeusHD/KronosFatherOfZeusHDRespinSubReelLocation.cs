/*
 * Holds one respin grid cell: its reel, its row and the prize code placed there. A value of -1
 * means no prize, and every cell starts with it.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class KronosFatherOfZeusHDRespinSubReelLocation
    {
        public KronosFatherOfZeusHDRespinSubReelLocation(int reel, int row)
        {
            this.iReel = reel;
            this.iRow = row;
            this.iPrize = -1;
        }

        public int iReel;

        public int iRow;

        public int iPrize;
    }
}

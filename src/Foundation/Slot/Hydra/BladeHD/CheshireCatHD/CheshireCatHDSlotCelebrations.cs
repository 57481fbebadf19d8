/*
 * Celebration class for the Cheshire Cat HD game that adds one method pairing a spoofed free spin
 * countup with the main area and win meter celebrations.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.CheshireCatHD
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheshireCatHDSlotCelebrations : HydraBladeSlotCelebrationsHD
    {
        public CheshireCatHDSlotCelebrations(bool showingCash, bool countupFreeSpinsInstantly): 
            base(showingCash, countupFreeSpinsInstantly)
        {}

        /// <summary>
        /// Starts the offset countup for i64Offset with totalBet at fWhen, then calls the main area
        /// handler and the win meter handler in that order.
        /// </summary>
        public void DoSpoofFreeSpinOffsetCountupWithBigWinAnimations(long i64Offset, long totalBet, float fWhen)
        {
            DoSpoofFreeSpinOffsetCountup(i64Offset, totalBet, fWhen);
            //celebrations
            HandleMainAreaCelebrations();
            HandleWinMeterCelebrations();
        }
    }
}

/*
 * Reel set that, after the base class starts a spin, lengthens earlier reels' spins when a later
 * forward-spinning reel would land on a symbol that cannot be adjusted.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DragonSpin
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    internal class DragonSpinReelSet : HydraReelSet
    {
        public DragonSpinReelSet() : base(true)
        { }

        public override void SpinAllReels(float firstReelSpinDuration, PhantomMathModel mathModel)
        {
            base.SpinAllReels(firstReelSpinDuration, mathModel);
            this.HandleAdjustments();
        }

        /// <summary>
        /// Walks the reels from last to first. For forward reels it checks only the position at
        /// final stop plus visible rows; if that symbol is not adjustable, its adjustment time is
        /// added to the end time of every lower-index reel.
        /// </summary>
        private void HandleAdjustments()
        {
            var reelhumm = 0;
            var hum = 0;
            
            float timeOffset = 0f;
            for (var j = pListReels.Size() - 1; j >= 0; j--)
            {
                reelhumm = pListReels[j].iFinalReelStop;
                var reel = (DragonSpinSlotReel)pListReels[j];
                timeOffset = 0f;
                if (pListReels[j].iSpinDirection == ReelSpinDirections.FORWARDS)
                {
                    hum = GetNumberOfVisibleRowsForReel(j);
                    for (var k = hum; k < hum + 1; k++)
                    {
                        if (!reel.IsSymbolAdjustable(reelhumm + k))
                        {
                            timeOffset = reel.GetTimeOffsetForAdjustment(reel.GetAdjustmentOffset(reelhumm + k));
                            // Offsets add up: delays found on both reel 3 and reel 2 each push
                            // back reel 0.
                            for (int h = 0; h < j; h++)
                            {
                                pListReels[h].fReelSpinEndTime += timeOffset;
                            }
                            break;
                        }
                    }
                }
            }
        }
    }
}

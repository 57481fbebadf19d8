/*
 * Extends the base spin frame with a gig-spin index and a cheated-gig-spin flag, and both
 * constructors set them to 0 and false. Clone builds a new frame from the same settings, gives it
 * its own copy of the reel stops, clones the pay window, passes it to the base GetPaysForClone
 * helper and copies the gig-spin index across.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
    /// <summary>
    /// Under IL2CPP these attributes turn off array bounds, null and divide-by-zero checks, so
    /// callers must supply valid arrays and indices.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FireBallIIAfterBurnSpinFrame : SpinFrame
    {
        public FireBallIIAfterBurnSpinFrame (int iReelSetId, int[] iReelStops, int[] iPayWindowSize, int iFrameType, int iPaylineCount = 0, long lFeatureBet = 0, bool bScatterUsesFeature = false)
        :   base(iReelSetId, iReelStops, iPayWindowSize, iFrameType, iPaylineCount, lFeatureBet, bScatterUsesFeature)
        {
            GiGSpinIndex = 0;
            IsCheatedGigSpin = false;
        }

        public FireBallIIAfterBurnSpinFrame (int iReelSetId, int[] iReelStops, int iFrameType, int iPaylineCount = 0, long lFeatureBet = 0, bool bScatterUsesFeature = false)
        :   base(iReelSetId, iReelStops, iFrameType, iPaylineCount, lFeatureBet, bScatterUsesFeature)
        {
            GiGSpinIndex = 0;
            IsCheatedGigSpin = false;
        }

        public int GiGSpinIndex { get; set; }

        public bool IsCheatedGigSpin { get; set; }

        public override Frame Clone()
        {
            FireBallIIAfterBurnSpinFrame f = new FireBallIIAfterBurnSpinFrame(this.ReelSetId, this.ReelStops, this.FrameTypeId, this.PaylineCount, this.FeatureBet, this.ScatterUsesFeature);

            // Copying into a new array means later changes to either frame's reel stops don't
            // reach the other.
            if (this.ReelStops != null)
            {
                f.ReelStops = new int[this.ReelStops.Length];
                for (int i = 0; i < this.ReelStops.Length; i++)
                {
                    f.ReelStops[i] = this.ReelStops[i];
                }
            }

            // FramePayWindow must be set before Clone is called.
            f.FramePayWindow = this.FramePayWindow.Clone();

            GetPaysForClone(f);

            f.GiGSpinIndex = GiGSpinIndex;

            return f;
        }

        /// <summary>
        /// Overwrites the reel set id that the constructor set.
        /// </summary>
        public void SetReelSetID(int id)
        {
            this.ReelSetId = id;
        }
    }
}

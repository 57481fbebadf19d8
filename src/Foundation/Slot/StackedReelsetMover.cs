using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Slides a reel set of stacked reels: the columns like a <see cref="ReelsetMover"/>, and the
    /// sub-reels of every stacked column (listed column by column) from their start rectangles to
    /// their end rectangles at the same pace.
    /// </summary>
    public class StackedReelsetMover : ReelsetMover
    {
        private readonly List<PhantomRect> pRects_SubReelsFrom;
        private readonly List<PhantomRect> pRects_SubReelsTo;

        public StackedReelsetMover(HydraReelSet reelSet, List<PhantomRect> rects_ColumnsFrom, List<PhantomRect> rects_ColumnsTo,
            List<PhantomRect> rects_SubReelsFrom, List<PhantomRect> rects_SubReelsTo)
            : base(reelSet, rects_ColumnsFrom, rects_ColumnsTo)
        {
            pRects_SubReelsFrom = rects_SubReelsFrom;
            pRects_SubReelsTo = rects_SubReelsTo;
        }

        protected override void MoveTo(float fProgress)
        {
            base.MoveTo(fProgress);
            List<HydraSlotReel> subReels = new List<HydraSlotReel>();
            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                HydraStackedSlotReel stacked = pReelSet.GetReel(i) as HydraStackedSlotReel;
                if (stacked != null)
                {
                    for (int k = 0; k < stacked.GetNumberOfStackedReels(); k++)
                    {
                        subReels.Add(stacked.GetSubReel(k));
                    }
                }
            }
            SetRects(pRects_SubReelsFrom, pRects_SubReelsTo, fProgress, i => subReels[i], subReels.Count);
        }
    }
}

using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// Slides the reels of a reel set from one set of rectangles to another: Start queues the move
    /// (start time and duration in ms), Update moves each reel's clip rectangle along, and the
    /// reels end exactly on the destination rectangles.
    /// </summary>
    public class ReelsetMover
    {
        protected readonly HydraReelSet pReelSet;
        protected readonly List<PhantomRect> pRects_From;
        protected readonly List<PhantomRect> pRects_To;
        protected float fStartTime;
        protected float fDuration;
        protected bool bStarted;

        public ReelsetMover(HydraReelSet reelSet, List<PhantomRect> rects_From, List<PhantomRect> rects_To)
        {
            pReelSet = reelSet;
            pRects_From = rects_From;
            pRects_To = rects_To;
        }

        public bool IsFinished { get; protected set; }

        public void Start(float fStartTime, float fDuration)
        {
            this.fStartTime = fStartTime;
            this.fDuration = fDuration;
            bStarted = true;
            IsFinished = false;
        }

        public virtual void Update()
        {
            if (!bStarted || IsFinished)
            {
                return;
            }
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (fTime < fStartTime)
            {
                return;
            }
            float fProgress = fDuration > 0f ? (fTime - fStartTime) / fDuration : 1f;
            if (fProgress >= 1f)
            {
                fProgress = 1f;
                IsFinished = true;
            }
            MoveTo(fProgress);
        }

        /// <summary>
        /// Stops the move where it is; a later Start moves again.
        /// </summary>
        public void Reset()
        {
            bStarted = false;
            IsFinished = false;
        }

        /// <summary>
        /// Puts the reels back on the starting rectangles.
        /// </summary>
        public void ResetReelsetToStart()
        {
            Reset();
            MoveTo(0f);
        }

        protected virtual void MoveTo(float fProgress)
        {
            SetRects(pRects_From, pRects_To, fProgress, i => pReelSet.GetReel(i), pReelSet.GetNumberOfReels());
        }

        protected static void SetRects(List<PhantomRect> from, List<PhantomRect> to, float fProgress, System.Func<int, HydraSlotReel> reelAt, int iReelCount)
        {
            int iCount = System.Math.Min(iReelCount, System.Math.Min(from.Count, to.Count));
            for (int i = 0; i < iCount; i++)
            {
                PhantomRect a = from[i];
                PhantomRect b = to[i];
                reelAt(i).SetClipRect(new PhantomRect(
                    a.x + (b.x - a.x) * fProgress,
                    a.y + (b.y - a.y) * fProgress,
                    a.w + (b.w - a.w) * fProgress,
                    a.h + (b.h - a.h) * fProgress));
            }
        }
    }
}

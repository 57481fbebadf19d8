using System;

namespace RENNOTIA.Foundation.Slot
{
    /// <summary>
    /// A game in the game: a small reel set of its own inside a slot. Spin starts its reels with
    /// the slot's math; each reel that lands is reported to the reel-landed callback, which returns
    /// how long before the next reel stops (fStopDelay without a callback), and once every reel has
    /// stopped the winning lines are paid and the spin-complete callback runs.
    /// </summary>
    public class NewGameInGame
    {
        protected readonly PhantomMathModel pMathModel;
        protected readonly Action spinCompleteCallback;
        protected readonly Func<HydraSlotReel, float> reelLandedCallBack;
        protected bool bInstaSpinsEnabled;
        protected float fStopDelay;
        protected int[] StartReelFrames;

        /// <summary>
        /// Whether the winning lines of this game are announced to the slot.
        /// </summary>
        public bool bBroadcastWinningLines;

        private bool bSpinning;
        private int iReelsLanded;
        private float fActivationTime = -1f;
        private PhantomPoint pCenter;

        public NewGameInGame(HydraReelSet reelset, PhantomMathModel math, Action spinCompleteCallback, bool bInstaSpinsEnabledIn, float fStopDelay, Func<HydraSlotReel, float> reelLandedCallBack = null)
        {
            ReelSetForGameInGame = reelset;
            pMathModel = math;
            this.spinCompleteCallback = spinCompleteCallback;
            bInstaSpinsEnabled = bInstaSpinsEnabledIn;
            this.fStopDelay = fStopDelay;
            this.reelLandedCallBack = reelLandedCallBack;
        }

        public HydraReelSet ReelSetForGameInGame { get; private set; }

        /// <summary>
        /// Spins the reels; the first reel spins for the given time (ms), each next one fStopDelay longer.
        /// </summary>
        public virtual void Spin(float fFirstReelSpinDuration)
        {
            ReelSetForGameInGame.ClearWinningLines();
            ReelSetForGameInGame.SpinAllReels(bInstaSpinsEnabled ? 0f : fFirstReelSpinDuration, pMathModel);
            bSpinning = true;
            iReelsLanded = 0;
        }

        /// <summary>
        /// Shows and activates the game at the given time (ms of the Phantom clock).
        /// </summary>
        public void QueueActivation(float fTime)
        {
            fActivationTime = fTime;
        }

        public void FadeGameInGame(bool bFadeIn)
        {
            ReelSetForGameInGame.SetIsVisible(bFadeIn);
        }

        public void RepositionWithCenter(PhantomPoint center)
        {
            pCenter = center;
        }

        public void UpdateReelSetOwnedByGameInGame()
        {
            if (fActivationTime >= 0f && PhantomUtil.PhantomGetTimeMS() >= fActivationTime)
            {
                fActivationTime = -1f;
                ReelSetForGameInGame.SetIsActive(true);
                ReelSetForGameInGame.SetIsVisible(true);
            }

            ReelSetForGameInGame.Update();

            // The reels land in turn: the next one is stopped, unless the slot has stopped it already.
            for (; bSpinning && iReelsLanded < ReelSetForGameInGame.GetNumberOfReels() && ReelSetForGameInGame.IsReelDoneSpinning(iReelsLanded); iReelsLanded++)
            {
                float fDelay = reelLandedCallBack != null ? reelLandedCallBack(ReelSetForGameInGame.GetReel(iReelsLanded)) : fStopDelay;
                if (iReelsLanded + 1 < ReelSetForGameInGame.GetNumberOfReels() && !ReelSetForGameInGame.GetReel(iReelsLanded + 1).GetOKToStopSpinning())
                {
                    ReelSetForGameInGame.StopReel(iReelsLanded + 1, fDelay);
                }
            }

            if (bSpinning && ReelSetForGameInGame.AllReelsAreDoneSpinning())
            {
                bSpinning = false;
                ReelSetForGameInGame.DoPaylinePayouts();
                if (spinCompleteCallback != null)
                {
                    spinCompleteCallback();
                }
            }
        }

        public void RenderReelSetOwnedByGameInGame()
        {
            if (ReelSetForGameInGame.GetIsVisible())
            {
                ReelSetForGameInGame.Render();
            }
        }

        public PhantomArrayList<WinningLineInfo> GetCurrentWinningLines()
        {
            return ReelSetForGameInGame.GetCurrentWinningLines();
        }

        /// <summary>
        /// The credits of the current winning lines.
        /// </summary>
        public long CalculateAndGetWinnings()
        {
            long lTotal = 0;
            PhantomArrayList<WinningLineInfo> lines = GetCurrentWinningLines();
            for (int i = 0; i < lines.Size(); i++)
            {
                lTotal += lines[i].creditsWon;
            }
            return lTotal;
        }

        public void ClearWinningLines()
        {
            ReelSetForGameInGame.ClearWinningLines();
        }
    }
}

/*
 * Tailors win celebrations for VegasHits. Celebration level 1 plays the big-win sample and stinger
 * set through SetupBigWinSounds, and the count-up is capped at the chosen sample's length. The
 * current winning lines are handed in by SetCurrentWinningLines, which counts lines of exactly
 * five symbols, and a CLEAR_WINNING_LINES event resets that count. At level 0, a non-zero count
 * starts a flashing main-area texture, which stays flagged until the credit counter loop stops.
 * When paying out in free spins, the free-spin music is adjusted. Otherwise, either a counter loop
 * starts, or the sample plays once while the counters controller is held for the count-up
 * duration.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.VegasHits
{
    using System.Linq;
    using UnityEngine;
    using RENNOTIA.Lib;
    using RENNOTIA.Foundation.Desktop.Slot.Hydra.VegasHits;
    using RENNOTIA.Foundation.Slot;
    using RENNOTIA.Foundation.Slot.Hydra;

    using Wager;
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VegasHitsSlotCelebrations : HydraSlotCelebrations
    {
        /// <summary>
        /// Null until SetCurrentWinningLines is called, and null again after a clear event.
        /// </summary>
        private PhantomArrayList<WinningLineInfo> pList_CurrentWinningLines = null;
        /// <summary>
        /// Set by HandleMainAreaTextures at level 0 when five-of-a-kind lines were counted. It
        /// stays true, keeping the flash active at level 0, until StopCreditCounterLoop.
        /// </summary>
        private bool bIsFiveOfAKindAnimating = false;
        private int iNumberOfFiveOfAKinds = 0;

        private PhantomSample pSample_BigWin;
        private PhantomSample pSample_BigWinStinger;

        /// <summary>
        /// Uncapped base count-up duration from the latest GetCountupDuration call;
        /// PlayPayingOutSound holds the counters controller for this long.
        /// </summary>
        private float fCurrentCountupDuration;

        public VegasHitsSlotCelebrations(bool showingCash)
            : base(showingCash)
        {

        }
        /// <summary>
        /// Picks the sample by the current celebration level, not by the arguments. With a base
        /// duration of 8000 and a sample length of 5000, it returns 5000, yet the field keeps 8000.
        /// With no sample, the base value is returned.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            fCurrentCountupDuration = base.GetCountupDuration(betAmount, totalWinAmount);
            PhantomSample pSample = GetCelebrationSample(iCurrentCelebrationLevel);
            if (pSample == null)
                return fCurrentCountupDuration;
            return Mathf.Min(pSample.GetSampleLength(),
                fCurrentCountupDuration);
        }

        /// <summary>
        /// Level 1 uses the big-win sample, which is null until SetupBigWinSounds is called; other
        /// levels use the base choice.
        /// </summary>
        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            if (iCelebrationLevel == 1)
                return pSample_BigWin;

            return base.GetCelebrationSample(iCelebrationLevel);
        }

        protected override PhantomSample GetCelebrationStinger(int iCelebrationLevel)
        {
            if (iCelebrationLevel == 1)
                return pSample_BigWinStinger;
            return base.GetCelebrationStinger(iCelebrationLevel);
        }

        /// <summary>
        /// The counter loop and stinger are routed through the celebration sample and stinger, so
        /// level 1 uses the big-win sounds for these too.
        /// </summary>
        protected override PhantomSample GetCounterLoop(int iCelebrationLevel)
        {
            return GetCelebrationSample(iCelebrationLevel);
        }

        protected override PhantomSample GetStinger(int iCelebrationLevel)
        {
            return GetCelebrationStinger(iCelebrationLevel);
        }

      

        /// <summary>
        /// Queues three fades, at now, now plus 250 ms and now plus 500 ms, switching the level's
        /// texture on, off and on again. Level 0 flashes only when five-of-a-kind lines were
        /// counted; any other level always flashes if it has a texture.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            float duration = 250;
            float fNowMS = PhantomUtil.PhantomGetTimeMS();
            if (iCurrentCelebrationLevel == 0 && iNumberOfFiveOfAKinds > 0)
            {
                bIsFiveOfAKindAnimating = true;

            }

            if (iCurrentCelebrationLevel != 0 || bIsFiveOfAKindAnimating)
            {
                if (this.pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
                {
                    this.pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();
                    this.pSprite_MainAreaTexture[iCurrentCelebrationLevel].SetMidPosition(this.pRect_MainAreaTexture[iCurrentCelebrationLevel].Center());
                    this.pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fNowMS, 0f, 1f, 0f);
                    this.pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fNowMS + duration, 1f, 0f, 0f);
                    this.pSprite_MainAreaTexture[iCurrentCelebrationLevel].QueueFade(fNowMS + (duration*2), 0f, 1f, 0f);
                }
            }
        }



        /// <summary>
        /// The level's queued fades are dropped before the base stop runs.
        /// </summary>
        protected override void StopMainAreaCelebrations()
        {
            if (this.pSprite_MainAreaTexture[iCurrentCelebrationLevel] != null)
                this.pSprite_MainAreaTexture[iCurrentCelebrationLevel].ClearActionsQueue();

            base.StopMainAreaCelebrations();
        }

        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();
            if (bIsFiveOfAKindAnimating)
            {
                bIsFiveOfAKindAnimating = false;
               
            }
        }

        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.CLEAR_WINNING_LINES, HandleClearWinningLines);
        }

        /// <summary>
        /// Drops the lines and the five-of-a-kind count, so HandleMainAreaTextures no longer sets
        /// the flag for the old wins.
        /// </summary>
        private void HandleClearWinningLines(SlotEvent se)
        {
            pList_CurrentWinningLines = null;
            iNumberOfFiveOfAKinds = 0;
        }

        /// <summary>
        /// Counts lines with exactly five winning symbols; for example, counts of 5, 3 and 5 give
        /// 2. It is called only from SetCurrentWinningLines, right after the list is stored, and
        /// needs that list to be non-null.
        /// </summary>
        private int GetNumberOfFiveOfAKindPaylines()
        {
            int iNumber = 0;
            WinningLineInfo wink = null;
            int i;
            PhantomArrayList<WinningLineInfo> pList_CurrentWinningLines = this.pList_CurrentWinningLines;
            for (i = 0; i < pList_CurrentWinningLines.Size(); i++)
            {
                wink = pList_CurrentWinningLines.At(i);
                if (wink.winningSymbolCount == 5)
                    iNumber ++;
            }
            return iNumber;
        }
        /// <summary>
        /// Must come before HandleMainAreaTextures for the five-of-a-kind count to reflect these
        /// lines.
        /// </summary>
        public void SetCurrentWinningLines(PhantomArrayList<WinningLineInfo> pList_Lines)
        {
            this.pList_CurrentWinningLines = pList_Lines;
            this.iNumberOfFiveOfAKinds = GetNumberOfFiveOfAKindPaylines();
        }

        /// <summary>
        /// Supplies the level 1 sample and stinger used by the celebration, counter-loop and
        /// stinger lookups.
        /// </summary>
        public void SetupBigWinSounds(PhantomSample pSample_BigWin, PhantomSample pSample_BigWinStinger)
        {
            this.pSample_BigWin = pSample_BigWin;
            this.pSample_BigWinStinger = pSample_BigWinStinger;
        }

        /// <summary>
        /// In free spins, the counter sound fades in and the free-spin music fades down to its
        /// count-up volume, cast to int. Otherwise, a counter-loop level starts the loop with its
        /// stinger when both the loop player and the sample exist, and any other level plays its
        /// sample once.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            float time_MS = PhantomUtil.PhantomGetTimeMS();
            if (m_bDoingFreeSpins)
            {
                FadeInFreeSpinMusicCounter(50f);
                FadeOutFreeSpinMusic(500f, (int)GetFreeSpinMusicVolumeDuringCountup());
            }
            else
            {
                if (IsCounterLoop(iCurrentCelebrationLevel))
                {
                    PhantomSample counterLoop = GetCounterLoop(iCurrentCelebrationLevel);
                    PhantomSample pSample_Stinger = GetStinger(this.iCurrentCelebrationLevel);
                    if (m_pSlotCounterLoop != null && counterLoop != null)
                    {

                        m_pSlotCounterLoop.Start(counterLoop, pSample_Stinger, this.GetCounterLoopBeatTime(this.iCurrentCelebrationLevel));
                    }    
                }
                else
                {
                    PhantomSample celebrationLevel = GetCelebrationSample(iCurrentCelebrationLevel);
                    if (celebrationLevel != null)
                    {
                        celebrationLevel.Play();
                        if (this.pSprite_BaseCountersController != null)
                        {
                            this.pSprite_BaseCountersController.ClearActionsQueue();
                            if (this.pSprite_BaseStingersController != null)
                            {
                                this.pSprite_BaseStingersController.ClearActionsQueue();
                            }
                            // Clears both controllers' queues, then holds the counters controller
                            // for fCurrentCountupDuration, the uncapped value from the latest
                            // GetCountupDuration.
                            this.pSprite_BaseCountersController.QueueDummyAction(time_MS, this.fCurrentCountupDuration);
                        }
                    }
                }
            }
        }
    }
}

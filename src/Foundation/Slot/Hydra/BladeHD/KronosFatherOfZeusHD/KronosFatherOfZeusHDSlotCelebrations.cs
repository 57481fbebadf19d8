/*
 * Extends the shared HD slot celebrations with this game's big-win presentation: a countup length
 * chosen from the win-to-bet multiple, a random spoken word with fire bowl and flames, a glowing,
 * bouncing win meter, and staged award animations per celebration level. The Init and Set methods
 * must supply sprites, samples, word lists and the big-win callback before a celebration runs,
 * because the handlers call into them directly. GetCountupDuration stores its chosen duration in
 * fBigWinPauseBeforeElevatingTime, which HandleMainAreaTextures turns into a per-level hold time
 * for its timeline. The start and stop of a celebration are reported to the game through
 * BigWinEventCallback, and StopMainAreaCelebrations clears what the start queued.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public partial class KronosFatherOfZeusHDSlotCelebrations : HydraBladeSlotCelebrationsHD
    {
        public KronosFatherOfZeusHDSlotCelebrations(bool bShowingCash, bool countupFreeSpinsInstantly) : base(bShowingCash, countupFreeSpinsInstantly)
        {
        }

        /// <summary>
        /// Picks iBangupIndex from the whole-number multiple totalWinAmount / GetTotalBetAmount(),
        /// then returns the countup length for that index; betAmount is not read. Thresholds are
        /// strict, so a multiple of 3 or less gives index 1 and anything above 300 gives 20.
        /// Example: a win of 1250 on a bet of 100 gives multiple 12, which is above 10 but not
        /// above 12, so index 9 and case 8, returning 4081.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            long lWinMultiple = totalWinAmount / this.GetTotalBetAmount();
            float result = 0f;
            if (lWinMultiple > 300L)
            {
                this.iBangupIndex = 20;
            }
            else if (lWinMultiple > 200L)
            {
                this.iBangupIndex = 19;
            }
            else if (lWinMultiple > 150L)
            {
                this.iBangupIndex = 18;
            }
            else if (lWinMultiple > 100L)
            {
                this.iBangupIndex = 17;
            }
            else if (lWinMultiple > 75L)
            {
                this.iBangupIndex = 16;
            }
            else if (lWinMultiple > 50L)
            {
                this.iBangupIndex = 15;
            }
            else if (lWinMultiple > 40L)
            {
                this.iBangupIndex = 14;
            }
            else if (lWinMultiple > 30L)
            {
                this.iBangupIndex = 13;
            }
            else if (lWinMultiple > 20L)
            {
                this.iBangupIndex = 12;
            }
            else if (lWinMultiple > 15L)
            {
                this.iBangupIndex = 11;
            }
            else if (lWinMultiple > 12L)
            {
                this.iBangupIndex = 10;
            }
            else if (lWinMultiple > 10L)
            {
                this.iBangupIndex = 9;
            }
            else if (lWinMultiple > 9L)
            {
                this.iBangupIndex = 8;
            }
            else if (lWinMultiple > 8L)
            {
                this.iBangupIndex = 7;
            }
            else if (lWinMultiple > 7L)
            {
                this.iBangupIndex = 6;
            }
            else if (lWinMultiple > 6L)
            {
                this.iBangupIndex = 5;
            }
            else if (lWinMultiple > 5L)
            {
                this.iBangupIndex = 4;
            }
            else if (lWinMultiple > 4L)
            {
                this.iBangupIndex = 3;
            }
            else if (lWinMultiple > 3L)
            {
                this.iBangupIndex = 2;
            }
            else
            {
                this.iBangupIndex = 1;
            }
            // Index 3 or higher, a multiple above 4, raises free-spins music to full volume. This
            // runs before the instant check, so it also happens for an instant countup.
            if (this.m_bDoingFreeSpins && this.pSample_FreeSpinsMusic != null && this.iBangupIndex >= 3)
            {
                this.pSample_FreeSpinsMusic.SetVolume(1f);
            }
            // An instant countup consumes the flag and returns 0 before the coin sample and
            // fBigWinPauseBeforeElevatingTime are touched, so both keep their values from the
            // previous countup.
            if (this.bShouldNextCountupBeInstant)
            {
                this.bShouldNextCountupBeInstant = false;
                return 0f;
            }
            // Coin sound by tier: indices 12 to 14 use the big-win sample, 15 to 16 the super one,
            // 17 and up the mega one. A missing sample leaves pSample_BigWinCoins as it was.
            if (this.pSample_BigWin != null && this.iBangupIndex >= 12 && this.iBangupIndex < 15)
            {
                this.pSample_BigWinCoins = this.pSample_BigWin;
            }
            if (this.pSample_SuperBigWin != null && this.iBangupIndex >= 15 && this.iBangupIndex < 17)
            {
                this.pSample_BigWinCoins = this.pSample_SuperBigWin;
            }
            if (this.pSample_MegaBigWin != null && this.iBangupIndex >= 17)
            {
                this.pSample_BigWinCoins = this.pSample_MegaBigWin;
            }
            // The switch is on index minus 1. Index 1 lands in the first case and index 2 also
            // gives 1100, while index 3 gives the shorter 759.
            switch (this.iBangupIndex - 1)
            {
                case 0:
                default:
                    result = 1100f;
                    break;
                case 1:
                    result = 1100f;
                    break;
                case 2:
                    result = 759f;
                    break;
                case 3:
                    result = 1139f;
                    break;
                case 4:
                    result = 1518f;
                    break;
                case 5:
                    result = 2120f;
                    break;
                case 6:
                    result = 2496f;
                    break;
                case 7:
                    result = 3253f;
                    break;
                case 8:
                    result = 4081f;
                    break;
                case 9:
                    result = 6037f;
                    break;
                case 10:
                    result = 7741f;
                    break;
                case 11:
                    result = 10838f;
                    break;
                case 12:
                    result = 12387f;
                    break;
                case 13:
                    result = 15096f;
                    break;
                case 14:
                    result = 17200f;
                    break;
                case 15:
                    result = 19751f;
                    break;
                case 16:
                    result = 28915f;
                    break;
                case 17:
                    result = 31619f;
                    break;
                case 18:
                    result = 42045f;
                    break;
                case 19:
                    result = 47345f;
                    break;
                case 20:
                    result = 51780f;
                    break;
            }
            // Kept for HandleMainAreaTextures, which derives the celebration level hold time from
            // it.
            this.fBigWinPauseBeforeElevatingTime = result;
            return result;
        }

        /// <summary>
        /// pSample_Words and sBigWin_Words are read with the same random index, so the sample array
        /// must be at least as long as the word array. The word sprite starts with empty text and
        /// gets its word per celebration.
        /// </summary>
        public void InitBigWinWordAssets(PhantomSample[] sample_Word, string[] bigWin_Words, PhantomFont font_BigWin, PhantomPoint point_BWWord)
        {
            this.pSample_Words = sample_Word;
            this.sBigWin_Words = bigWin_Words;
            this.pSprite_Word = PhantomSpriteFactory.CreateFontSprite(font_BigWin, point_BWWord, 0f, string.Empty, 1f);
        }

        /// <summary>
        /// Both sprites sit at _CENTER; HandleMainAreaCelebrations fades them in and
        /// StopMainAreaCelebrations fades them out.
        /// </summary>
        public void InitBigWinFireFlames(AnimatingAEComposition aeFireBowl, PhantomParticleSystem particleFlames)
        {
            this.pSprite_FireBowl = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeFireBowl, this._CENTER, 0f);
            this.pSprite_FireFlames = PhantomSpriteFactory.CreateParticleSprite(particleFlames, this._CENTER, 0f, true, true);
        }

        public void SetBigWinDelegate(KronosFatherOfZeusHDSlotGame.DelegateHandleBigWin bigWinEventCallback)
        {
            this.BigWinEventCallback = bigWinEventCallback;
        }

        public void SetScalingControlSprite(PhantomSprite scaleControl)
        {
            this.pSprite_ScaleControl = scaleControl;
        }

        public void SetKrononsBigWinSounds(PhantomSample sampleLightningTally, PhantomSample sampleFireworksTrail)
        {
            // A blank sprite used only to queue sound starts and stops on the celebration
            // timeline. It must exist before Update, HandleMainAreaTextures or
            // StopMainAreaCelebrations run.
            this.pSprite_SoundController = new PhantomSprite();
            this.pSample_LightningTally = sampleLightningTally;
            this.pSample_FireworkLoop = sampleFireworksTrail;
        }

        public void SetBigWinClearAssetsDelay(float duration)
        {
            this.fBigWinClearAssetsDelay = duration;
        }

        /// <summary>
        /// The slot index is the celebration level. HandleMainAreaTextures reads levels 3 and 4 and
        /// skips a null entry.
        /// </summary>
        public void AddMainParticleSystemSprite(PhantomSprite pSprite, int celebrationLevel)
        {
            this.pMainAreaAward_Sprite[celebrationLevel] = pSprite;
        }

        /// <summary>
        /// Always creates a blank flash sprite. When a glow sprite is given, the single glow slot
        /// holds it, tinted blue, faded out and set to the first glow scale until
        /// CycleBigWinGlowInternal fades it in.
        /// </summary>
        public void InitBigWinMeterGlowAndFlashSprite(PhantomSprite glowLightning)
        {
            this.pSprite_WinMeterFlash = new PhantomSprite();
            if (glowLightning != null)
            {
                this.pSprite_WinMeterGlow = new PhantomSprite[1];
                this.fWinMeterGlowScales[0] = 1f;
                this.fWinMeterGlowScales[1] = 1f;
                for (int i = 0; i < this.pSprite_WinMeterGlow.Length; i++)
                {
                    this.pSprite_WinMeterGlow[i] = glowLightning;
                    this.pSprite_WinMeterGlow[i].SetColor(new PhantomColor(0.007843138f, 0.6627451f, 1f, 1f));
                    this.pSprite_WinMeterGlow[i].SetFadeLevel(0f);
                    this.pSprite_WinMeterGlow[i].SetScale(this.fWinMeterGlowScales[0]);
                }
            }
        }

        /// <summary>
        /// From level 2 up, reports the start to the game with code 0 and queues the word, fire and
        /// scaling timeline. The timeline starts 2980 after now, plus 1000 more from level 3.
        /// Example: level 3 at time T starts at T+3980; the word scales from 5 to 1.3 by T+4980,
        /// settles to 1 by T+7980 and vanishes at T+8480.
        /// </summary>
        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();
            if (this.iCurrentCelebrationLevel >= 2)
            {
                this.BigWinEventCallback(0, this.iCurrentCelebrationLevel);
                float fTime = PhantomUtil.PhantomGetTimeMS();
                if (this.iCurrentCelebrationLevel >= 3)
                {
                    fTime += 1000f;
                }
                fTime += 2980f;
                // Unity's integer Random.Range excludes the upper bound, so any word in the list
                // can be picked.
                int iWordIndex = UnityEngine.Random.Range(0, this.sBigWin_Words.Length);
                this.pSprite_ScaleControl.QueueScale(fTime, 0.4f, 1f, 6000f);
                this.pSprite_FireBowl.QueueFade(fTime, 0f, 1f, 250f);
                this.pSprite_FireFlames.QueueFade(fTime, 0f, 1f, iBigWinTextBounceDuration);
                this.pSprite_FireFlames.QueueStartAnimation(fTime);
                this.pSprite_Word.QueuePlaySound(fTime, this.pSample_Words[iWordIndex]);
                // The text changes at once and becomes visible through the fade queued at fTime.
                this.pSprite_Word.SetText(this.sBigWin_Words[iWordIndex].ToUpper());
                // A fade of length 0 shows the word instantly at fTime; the one queued 4500 later
                // hides it instantly.
                this.pSprite_Word.QueueFade(fTime, 0f, 1f, 0f);
                this.pSprite_Word.QueueScale(fTime, 5f, 1.3f, 1000f);
                this.pSprite_Word.QueueScale(fTime + 1000f, 1.3f, 1f, 3000f);
                fTime += 4500f;
                this.pSprite_Word.QueueFade(fTime, 1f, 0f, 0f);
            }
        }

        /// <summary>
        /// From level 2 up, reports the end with code 1, stops the bounce and delayed payout
        /// timers, and pushes the fade-out back by fBigWinClearAssetsDelay. Every level then clears
        /// the queued actions of the word, fire and scale sprites, so nothing queued by
        /// HandleMainAreaCelebrations plays later, and hides them at fTime.
        /// </summary>
        protected override void StopMainAreaCelebrations()
        {
            base.StopMainAreaCelebrations();
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (this.iCurrentCelebrationLevel >= 2)
            {
                this.BigWinEventCallback(1, this.iCurrentCelebrationLevel);
                HydraTime.StopTimer(this.iBigWinTextTimer, false);
                HydraTime.StopTimer(this.iDelayPayoutSoundTimer, false);
                fTime += this.fBigWinClearAssetsDelay;
            }
            this.pSprite_ScaleControl.ClearActionsQueue();
            // The scale control is reset at once instead of faded.
            this.pSprite_ScaleControl.SetScale(1f);
            this.pSprite_Word.ClearActionsQueue();
            this.pSprite_Word.QueueFadeFromCurrent(fTime, 0f, 0f);
            this.pSprite_FireBowl.ClearActionsQueue();
            this.pSprite_FireBowl.QueueFadeFromCurrent(fTime, 0f, 0f);
            this.pSprite_FireFlames.ClearActionsQueue();
            this.pSprite_FireFlames.QueueFadeFromCurrent(fTime, 0f, 0f);
            this.pSprite_FireFlames.QueueStopAnimation(fTime);
            this.pSprite_SoundController.ClearActionsQueue();
            this.pSprite_SoundController.QueueStopSound(fTime, this.pSample_LightningTally);
            // The firework loop is started only at level 4, so only then is it stopped.
            if (this.iCurrentCelebrationLevel >= 4)
            {
                this.pSprite_SoundController.QueueStopSound(fTime, this.pSample_FireworkLoop);
            }
        }

        public override void Update()
        {
            base.Update();
            this.pSprite_Word.Update();
            this.pSprite_FireBowl.Update();
            this.pSprite_FireFlames.Update();
            this.pSprite_SoundController.Update();
        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            this.pSprite_Word.Draw();
            this.pSprite_FireBowl.Draw();
            this.pSprite_FireFlames.Draw();
        }

        /// <summary>
        /// Free-spins music goes to full volume from index 3 up, as in GetCountupDuration. Without
        /// a free-spins counter sample, level 2 and above delay the payout sound by 3000 through a
        /// HydraTime timer, whose handle is kept so StopMainAreaCelebrations can cancel it. With
        /// that sample, the base call gets true only in free spins at level 0.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins && this.pSample_FreeSpinsMusic != null && this.iBangupIndex >= 3)
            {
                this.pSample_FreeSpinsMusic.SetVolume(1f);
            }
            if (this.pSample_FreeSpinsCounter == null)
            {
                if (this.iCurrentCelebrationLevel >= 2)
                {
                    this.iDelayPayoutSoundTimer = HydraTime.StartTimer(3000f, false, -1, new Action(this.DelayPlayPayingOutSound));
                }
                else
                {
                    base.PlayPayingOutSound(false);
                }
            }
            else
            {
                base.PlayPayingOutSound(m_bDoingFreeSpins && this.iCurrentCelebrationLevel == 0);
            }
        }

        private void DelayPlayPayingOutSound()
        {
            base.PlayPayingOutSound(false);
        }

        /// <summary>
        /// Lays out the meter and award timeline from now, with H as the hold time derived from
        /// fBigWinPauseBeforeElevatingTime. Level 2 starts after H, and the meter branch and both
        /// fallbacks each add 1000 plus 800, so later steps keep the same timing whether or not the
        /// meter is shown. Example at level 4 from time T: the meter fades in at T+H+1800, level 3
        /// starts at T+2H+800 and level 4 at T+3H+800.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fFadeDuration = 400f;
            float fLevelHoldTime = this.GetCelebrationLevelHoldTime(this.fBigWinPauseBeforeElevatingTime);
            if (this.iCurrentCelebrationLevel >= 1)
            {
                fTime += ((this.iCurrentCelebrationLevel >= 2) ? fLevelHoldTime : 0f);
                if (this.iCurrentCelebrationLevel >= 2)
                {
                    if (this.pSprite_WinMeterFlash != null && this.pSprite_BigWinMeterBackground != null && this.pSprite_BigWinCountupText != null)
                    {
                        if (this.bUseWinMeter)
                        {
                            fTime += 1000f;
                            // The flash moves between the two rects' centres over 800 ms, twice
                            // fFadeDuration, while the meter itself fades in after that.
                            this.pSprite_WinMeterFlash.QueueMove(fTime, this.pRects_WinMeterFlashPositions[0].Center(), this.pRects_WinMeterFlashPositions[1].Center(), fFadeDuration * 2f);
                            if (this.pSprite_WinMeterGlow != null && this.bUseWinMeter)
                            {
                                this.CycleBigWinGlowInternal(fTime);
                            }
                            this.pSprite_WinMeterFlash.QueueScale(fTime, this.pSprite_WinMeterFlash.GetScale(), this.fWinMeterFlashScales[1], fFadeDuration * 2f);
                            fTime += fFadeDuration * 2f;
                            this.pSprite_WinMeterFlash.QueueFade(fTime, 1f, 0f, fFadeDuration);
                            this.pSprite_BigWinCountupText.QueueFade(fTime, 0f, 1f, fFadeDuration);
                            this.pSprite_BigWinMeterBackground.QueueFade(fTime, 0f, 1f, fFadeDuration);
                            // Resetting the direction to 0 makes the first bounce grow the text
                            // from 0.8 to 0.95. The repeating timer's period equals the 500 bounce
                            // length, so each bounce starts as the last one ends.
                            this.iBigWinTextBounceDirection = 0;
                            this.iBigWinTextTimer = HydraTime.StartTimer(iBigWinTextBounceDuration, true, -1, new Action(this.BounceBigWinText));
                        }
                        else
                        {
                            fTime += 1000f;
                            fTime += fFadeDuration * 2f;
                        }
                    }
                    else
                    {
                        fTime += 1000f;
                        fTime += fFadeDuration * 2f;
                    }
                    // The level 3 step therefore comes H minus 1000 after the meter fade-in point.
                    fTime += ((this.iCurrentCelebrationLevel >= 3) ? (fLevelHoldTime - 1000f) : 0f);
                    if (this.iCurrentCelebrationLevel >= 3)
                    {
                        if (this.pMainAreaAward_Sprite[3] != null)
                        {
                            this.pMainAreaAward_Sprite[3].QueueStartAnimation(fTime);
                        }
                        if (this.pSample_BigWinCoins != null && this.pSprite_WinMeterFlash != null)
                        {
                            this.pSprite_WinMeterFlash.QueuePlaySound(fTime, this.pSample_BigWinCoins);
                        }
                        fTime += ((this.iCurrentCelebrationLevel >= 4) ? fLevelHoldTime : 0f);
                        if (this.iCurrentCelebrationLevel >= 4)
                        {
                            if (this.pMainAreaAward_Sprite[3] != null)
                            {
                                this.pMainAreaAward_Sprite[3].QueueStopAnimation(fTime);
                            }
                            if (this.pMainAreaAward_Sprite[4] != null)
                            {
                                // The firework loop is queued as looping, and only when the level
                                // 4 award sprite exists.
                                this.pMainAreaAward_Sprite[4].QueueStartAnimation(fTime);
                                this.pSprite_SoundController.QueuePlaySound(fTime, this.pSample_FireworkLoop, true);
                            }
                            this.pSprite_ScreenFader.QueueFade(fTime, 0f, this.fScreenFadeTarget, fFadeDuration);
                            this.CycleLightBeams(fTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Each timer tick queues one 500-long bounce, growing on an even count and shrinking on an
        /// odd one. The text pulses between 0.8 and 0.95 until StopMainAreaCelebrations stops the
        /// timer.
        /// </summary>
        private void BounceBigWinText()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (this.iBigWinTextBounceDirection % 2 == 0)
            {
                this.pSprite_BigWinCountupText.QueueScale(fTime, iBigWinTextScaleA, iBigWinTextScaleB, iBigWinTextBounceDuration);
            }
            else
            {
                this.pSprite_BigWinCountupText.QueueScale(fTime, iBigWinTextScaleB, iBigWinTextScaleA, iBigWinTextBounceDuration);
            }
            this.iBigWinTextBounceDirection++;
        }

        /// <summary>
        /// Sets bCyclingGlow and staggers the glows 350 apart from fTime, each one fading in and
        /// starting its animation. The lightning tally sound and a dummy action on
        /// pSprite_GlowCycleTimer are queued at the time that follows the last step.
        /// </summary>
        private void CycleBigWinGlowInternal(float fTime)
        {
            this.bCyclingGlow = true;
            for (int i = 0; i < this.pSprite_LightBeams.Length; i++)
            {
                float fGlowFadeDuration = 350f;
                this.pSprite_WinMeterGlow[i].QueueFade(fTime, 0f, 1f, fGlowFadeDuration);
                this.pSprite_WinMeterGlow[i].QueueStartAnimation(fTime);
                fTime += fGlowFadeDuration;
            }
            this.pSprite_SoundController.QueuePlaySound(fTime, this.pSample_LightningTally);
            this.pSprite_GlowCycleTimer.QueueDummyAction(fTime, 1f);
        }

        private const float _FLOAT0 = 0f;

        private const float _FLOAT1 = 1f;

        private const float _FLOAT_HALF = 0.5f;

        /// <summary>
        /// Anchor point for the fire bowl and flames.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Replaced through SetScalingControlSprite; zoomed from 0.4 to 1 in
        /// HandleMainAreaCelebrations and reset to 1 in StopMainAreaCelebrations.
        /// </summary>
        private PhantomSprite pSprite_ScaleControl = new PhantomSprite();

        private PhantomSample[] pSample_Words;

        private string[] sBigWin_Words;

        private PhantomSprite pSprite_Word;

        private PhantomSprite pSprite_FireBowl;

        private PhantomSprite pSprite_FireFlames;

        private PhantomSprite pSprite_SoundController;

        private const float iBigWinTextScaleA = 0.8f;

        private const float iBigWinTextScaleB = 0.95f;

        /// <summary>
        /// Also used as the fade-in length of the fire flames.
        /// </summary>
        private const float iBigWinTextBounceDuration = 500f;

        /// <summary>
        /// Handles from HydraTime.StartTimer, kept so StopMainAreaCelebrations can stop the timers.
        /// </summary>
        private int iBigWinTextTimer;

        private int iDelayPayoutSoundTimer;

        /// <summary>
        /// Count of bounces so far; its parity picks the bounce direction.
        /// </summary>
        private int iBigWinTextBounceDirection;

        /// <summary>
        /// Extra wait before StopMainAreaCelebrations hides the big-win assets, applied from level
        /// 2 up.
        /// </summary>
        private float fBigWinClearAssetsDelay;

        private PhantomSample pSample_LightningTally;

        private PhantomSample pSample_FireworkLoop;

        /// <summary>
        /// Called with 0 when a level 2 or higher celebration starts and 1 when it stops, together
        /// with the current level.
        /// </summary>
        private KronosFatherOfZeusHDSlotGame.DelegateHandleBigWin BigWinEventCallback;
    }
}

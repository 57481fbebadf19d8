/*
 * Drives the win celebration for a reel game: it picks a countup length and a matching bangup and
 * stinger sound from the ratio of win to total bet, then queues timed sprite actions that raise a
 * win meter, glow particles, light beams and a screen dimmer as the celebration level climbs.
 * GetCountupDuration sets iBangupIndex and the coin sound, which GetCelebrationSample,
 * PlayPayingOutSound, StopCreditCounterLoop and HandleMainAreaTextures then read, so it must run
 * first for each win. Three mini-set credit accumulators count up staged amounts beside the main
 * accumulator and are updated, finished and reset with it. A spoofed countup runs a free spins
 * offset amount through the main accumulator, which is reset when free spins start. The Init and
 * Add methods must create the beam, glow, fader and meter sprites before Update, Draw or a
 * celebration runs.
 */
using UnityEngine;
using SlotEvent = RENNOTIA.Foundation.Slot.SlotEvent;

namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD
{
    public class HydraSuperChargedReelsCelebrationsHD : HydraSlotCelebrations
    {
        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_SuperBigWin;
        protected PhantomSample pSample_MegaBigWin;

        protected PhantomSample pSample_Bells;
        /// <summary>
        /// Read at iBangupIndex - 1, so with indices 1 to 20 only entries 0 to 19 are used; an
        /// array passed to SetBangups needs at least 20 entries or the top tier throws.
        /// </summary>
        protected PhantomSample[] pSample_Bangups = new PhantomSample[21];
        /// <summary>
        /// Indexed the same way as pSample_Bangups; each stinger plays when StopCreditCounterLoop
        /// cuts off the bangup of the same tier.
        /// </summary>
        protected PhantomSample[] pSample_Stingers = new PhantomSample[21];
        /// <summary>
        /// Not set directly; GetCountupDuration copies one of the big, super big or mega big win
        /// samples in here by tier, and it keeps its last value when the tier is below 12.
        /// </summary>
        protected PhantomSample pSample_BigWinCoins;
        protected PhantomSprite pSprite_WinMeterBackground;
        protected PhantomSprite pSprite_ScreenFader;
        protected PhantomSprite pSprite_BigWinMeterBackground;
        protected PhantomSprite pSprite_BigWinCountupText;
        /// <summary>
        /// Length must match pSprite_LightBeams, because StopMainAreaCelebrations walks both arrays
        /// with the same index; both are built with one entry.
        /// </summary>
        protected PhantomSprite[] pSprite_WinMeterGlow;
        protected PhantomSprite pSprite_WinMeterFlash;
        protected PhantomSprite[] pSprite_LightBeams;

        /// <summary>
        /// Empty sprites used only to hold dummy actions queued by CycleLightBeams and
        /// CycleBigWinGlow; Update advances them every frame.
        /// </summary>
        protected PhantomSprite pSprite_BeamCycleTimer;
        protected PhantomSprite pSprite_GlowCycleTimer;
        protected PhantomSprite[] pSprite_MiniSet_WinAmount;

        /// <summary>
        /// Index 0 is the resting scale the flash returns to in StopMainAreaCelebrations, index 1
        /// the scale it grows to during the level 2 flash.
        /// </summary>
        protected float[] fWinMeterFlashScales = new float[2];
        protected float[] fWinMeterGlowScales = new float[2];
        /// <summary>
        /// Countup tier from 1 to 20 chosen by GetCountupDuration; 0 means no countup has been
        /// sized since the spin started, and then no bangup is played or stopped.
        /// </summary>
        protected int iBangupIndex;
        protected float fScreenFadeTarget;

        protected float fWinMeterTextScale;

        /// <summary>
        /// Duration of the last main countup; HandleMainAreaTextures halves and splits it to space
        /// out the celebration stages.
        /// </summary>
        protected float fBigWinPauseBeforeElevatingTime;

        protected bool bUseFullAnimations;
        protected bool bDoesBangupSyncWithFreeSpinMusic;

        protected PhantomRect[] pRects_CelebrationCountupRects = new PhantomRect[9];

        protected PhantomRect[] pRects_WinMeterGlowPositions = new PhantomRect[2];
        protected PhantomRect[] pRects_WinMeterFlashPositions = new PhantomRect[2];
        protected PhantomRect pRect_BigWinMeterPosition;
        protected PhantomRect pRect_BigWinTextPosition;
        protected PhantomRect pRect_ParticleClipRect;

        protected bool bCyclingBeams;
        protected bool bCyclingGlow;	//for big win meter
        protected bool bCountupFreeSpinsInstantly;

        /// <summary>
        /// One-shot flag set when free spins end; the first call to GetCountupDuration or
        /// GetMiniSetCountupDuration returns 0 and clears it.
        /// </summary>
        protected bool bShouldNextCountupBeInstant;
        protected bool bUseWinMeter = true;
        /// <summary>
        /// True from DoSpoofFreeSpinOffsetCountup until HandleFreeSpinsStarted resets the main
        /// accumulator.
        /// </summary>
        protected bool bIsSpoofingFreeSpinOffsetCountup;

        /// <summary>
        /// Parallel to pSprite_MiniSet_WinAmount and iWinAmountForMiniSet; all three are indexed by
        /// mini-set ID 0 to 2.
        /// </summary>
        protected CreditAccumulator[] pCreditAccumulatorForMiniSets;
        /// <summary>
        /// Amounts staged by SetWinAmountForMiniSetID and added to the mini-set accumulators on
        /// each AddToAccumulator call.
        /// </summary>
        protected long[] iWinAmountForMiniSet;

        public HydraSuperChargedReelsCelebrationsHD(bool showingCash, bool countupFreeSpinsInstantly) : base(showingCash)
        {
            bCountupFreeSpinsInstantly = countupFreeSpinsInstantly;
            bIsSpoofingFreeSpinOffsetCountup = false;

            m_Accumulator_winAmount.ShowAsCash = showingCash;
        }

        /// <summary>
        /// No celebration level uses a looping counter sound here; the bangup samples are chosen by
        /// tier instead.
        /// </summary>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return false;
        }

        protected override void InitVariables()
        {
            base.InitVariables();

            // Gives every countup rect a placeholder so none is null until
            // AddMainAreaCelebrationCountup replaces it.
            for (int i = 0; i < 9; ++i)
            {
                pRects_CelebrationCountupRects[i] = new PhantomRect(1, 1, 1, 1);
            }

            this.pSprite_BeamCycleTimer = new PhantomSprite();
            this.pSprite_GlowCycleTimer = new PhantomSprite();

            pRect_ParticleClipRect = new PhantomRect(1, 1, 0.5f, 0.5f);

            // Each mini-set accumulator is built around the sprite at the same index and takes its
            // cash or credit display from m_bShowWinAsCash.
            pSprite_MiniSet_WinAmount = new PhantomSprite[3];
            pSprite_MiniSet_WinAmount[0] = new PhantomSprite();
            pSprite_MiniSet_WinAmount[1] = new PhantomSprite();
            pSprite_MiniSet_WinAmount[2] = new PhantomSprite();

            pCreditAccumulatorForMiniSets = new CreditAccumulator[3];
            pCreditAccumulatorForMiniSets[0] = new CreditAccumulator(this.pSprite_MiniSet_WinAmount[0]);
            pCreditAccumulatorForMiniSets[1] = new CreditAccumulator(this.pSprite_MiniSet_WinAmount[1]);
            pCreditAccumulatorForMiniSets[2] = new CreditAccumulator(this.pSprite_MiniSet_WinAmount[2]);
            pCreditAccumulatorForMiniSets[0].ShowAsCash = m_bShowWinAsCash;
            pCreditAccumulatorForMiniSets[1].ShowAsCash = m_bShowWinAsCash;
            pCreditAccumulatorForMiniSets[2].ShowAsCash = m_bShowWinAsCash;

            iWinAmountForMiniSet = new long[3];

            iWinAmountForMiniSet[0] = 0;
            iWinAmountForMiniSet[1] = 0;
            iWinAmountForMiniSet[2] = 0;
        }

        protected override void InitThresholdLevels()
        {
            // Fills slots 1 to 6 only; slot 0 keeps whatever the base class set, and slot 6 is so
            // large it works as an upper bound.
            fThresholds[1] = 12.5F;
            fThresholds[2] = 30;
            fThresholds[3] = 75;
            fThresholds[4] = 150;
            fThresholds[5] = 300;
            fThresholds[6] = 1e26F;
        }

        public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
        {
            base.InitCelebrationCountupFont(pCountupFont, pRect);
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // iBangupIndex comes from the last GetCountupDuration call; after a spin starts it is
            // 0 and no sample is returned until a new countup is sized.
            if (this.iBangupIndex > 0 && this.pSample_Bangups[this.iBangupIndex - 1] != null)
                return this.pSample_Bangups[this.iBangupIndex - 1];
            return null;
        }

        public virtual void SetBangups(PhantomSample[] pBangUps)
        {
            this.pSample_Bangups = pBangUps;
        }

        public virtual void SetStingers(PhantomSample[] pStingers)
        {
            this.pSample_Stingers = pStingers;
        }

        public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
        {
            if (pBigWin != null)
                this.pSample_BigWin = pBigWin;
            if (pSuperBigWin != null)
                this.pSample_SuperBigWin = pSuperBigWin;
            if (pMegaBigWin != null)
                this.pSample_MegaBigWin = pMegaBigWin;
        }

        /// <summary>
        /// Picks the same duration table as GetCountupDuration but leaves iBangupIndex and the coin
        /// sound alone, so mini-set countups never change the main sound choice.
        /// </summary>
        protected virtual float GetMiniSetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Integer division, so the ratio is truncated and the total bet must be nonzero. A
            // staged amount of 0 gives ratio 0, tier 1 and a duration of 1327.
            long winRatio = totalWinAmount / GetTotalBetAmount();
            float result = 0f;

            if (bShouldNextCountupBeInstant)
            {
                bShouldNextCountupBeInstant = false;
                return 0f;
            }

            int betIndex;
            if (winRatio > 300)
                betIndex = 20;
            else if (winRatio > 200)
                betIndex = 19;
            else if (winRatio > 150)
                betIndex = 18;
            else if (winRatio > 100)
                betIndex = 17;
            else if (winRatio > 75)
                betIndex = 16;
            else if (winRatio > 50)
                betIndex = 15;
            else if (winRatio > 40)
                betIndex = 14;
            else if (winRatio > 30)
                betIndex = 13;
            else if (winRatio > 20)
                betIndex = 12;
            else if (winRatio > 15)
                betIndex = 11;
            else if (winRatio > 12)
                betIndex = 10;
            else if (winRatio > 10)
                betIndex = 9;
            else if (winRatio > 9)
                betIndex = 8;
            else if (winRatio > 8)
                betIndex = 7;
            else if (winRatio > 7)
                betIndex = 6;
            else if (winRatio > 6)
                betIndex = 5;
            else if (winRatio > 5)
                betIndex = 4;
            else if (winRatio > 4)
                betIndex = 3;
            else if (winRatio > 3)
                betIndex = 2;
            else
                betIndex = 1;

            // Each tier has one fixed duration; ratios of 3 or less share tier 1.
            switch (betIndex)
            {
                case 0:
                default:
                    result = 1327;
                    break;
                case 1:
                    result = 1327;
                    break;
                case 2:
                    result = 2255;
                    break;
                case 3:
                    result = 3189;
                    break;
                case 4:
                    result = 4400;
                    break;
                case 5:
                    result = 4934;
                    break;
                case 6:
                    result = 5603;
                    break;
                case 7:
                    result = 6541;
                    break;
                case 8:
                    result = 7612;
                    break;
                case 9:
                    result = 8950;
                    break;
                case 10:
                    result = 9755;
                    break;
                case 11:
                    result = 11570;
                    break;
                case 12:
                    result = 14409;
                    break;
                case 13:
                    result = 16295;
                    break;
                case 14:
                    result = 18680;
                    break;
                case 15:
                    result = 28510;
                    break;
                case 16:
                    result = 30710;
                    break;
                case 17:
                    result = 39404;
                    break;
                case 18:
                    result = 41170;
                    break;
                case 19:
                    result = 46182;
                    break;
                case 20:
                    result = 55730;
                    break;
            }

            return result;
        }

        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            // Integer division truncates: a win of 399 on a bet of 100 gives ratio 3, which is not
            // above 3, so tier 1 and 1327. A win of 2500 on 100 gives 25, tier 12 and 14409.
            long winRatio = totalWinAmount / GetTotalBetAmount();
            float result = 0f;

            // Returning early also leaves iBangupIndex at its previous value, so the sample and
            // volume choices follow the last sized win.
            if (bShouldNextCountupBeInstant)
            {
                bShouldNextCountupBeInstant = false;
                return 0f;
            }

            if (winRatio > 300)
                iBangupIndex = 20;
            else if (winRatio > 200)
                iBangupIndex = 19;
            else if (winRatio > 150)
                iBangupIndex = 18;
            else if (winRatio > 100)
                iBangupIndex = 17;
            else if (winRatio > 75)
                iBangupIndex = 16;
            else if (winRatio > 50)
                iBangupIndex = 15;
            else if (winRatio > 40)
                iBangupIndex = 14;
            else if (winRatio > 30)
                iBangupIndex = 13;
            else if (winRatio > 20)
                iBangupIndex = 12;
            else if (winRatio > 15)
                iBangupIndex = 11;
            else if (winRatio > 12)
                iBangupIndex = 10;
            else if (winRatio > 10)
                iBangupIndex = 9;
            else if (winRatio > 9)
                iBangupIndex = 8;
            else if (winRatio > 8)
                iBangupIndex = 7;
            else if (winRatio > 7)
                iBangupIndex = 6;
            else if (winRatio > 6)
                iBangupIndex = 5;
            else if (winRatio > 5)
                iBangupIndex = 4;
            else if (winRatio > 4)
                iBangupIndex = 3;
            else if (winRatio > 3)
                iBangupIndex = 2;
            else
                iBangupIndex = 1;

            // Switch the 'Coins' sound to match the size of the win
            if (pSample_BigWin != null && this.iBangupIndex >= 12 && this.iBangupIndex < 15)
            {
                // Tiers 12 to 14 use the big win sample, 15 and 16 the super big win sample, 17
                // and up the mega big win sample; a null sample leaves the previous choice in
                // place.
                pSample_BigWinCoins = pSample_BigWin;
            }
            if (pSample_SuperBigWin != null && this.iBangupIndex >= 15 && this.iBangupIndex < 17)
            {
                pSample_BigWinCoins = pSample_SuperBigWin;
            }
            if (pSample_MegaBigWin != null && this.iBangupIndex >= 17)
            {
                pSample_BigWinCoins = pSample_MegaBigWin;
            }

            // The durations rise with the tier; cases 0 and default share tier 1's value.
            switch (iBangupIndex)
            {
                case 0:
                default:
                    result = 1327;
                    break;
                case 1:
                    result = 1327;
                    break;
                case 2:
                    result = 2255;
                    break;
                case 3:
                    result = 3189;
                    break;
                case 4:
                    result = 4400;
                    break;
                case 5:
                    result = 4934;
                    break;
                case 6:
                    result = 5603;
                    break;
                case 7:
                    result = 6541;
                    break;
                case 8:
                    result = 7612;
                    break;
                case 9:
                    result = 8950;
                    break;
                case 10:
                    result = 9755;
                    break;
                case 11:
                    result = 11570;
                    break;
                case 12:
                    result = 14409;
                    break;
                case 13:
                    result = 16295;
                    break;
                case 14:
                    result = 18680;
                    break;
                case 15:
                    result = 28510;
                    break;
                case 16:
                    result = 30710;
                    break;
                case 17:
                    result = 39404;
                    break;
                case 18:
                    result = 41170;
                    break;
                case 19:
                    result = 46182;
                    break;
                case 20:
                    result = 55730;
                    break;
            }

            // Stored for HandleMainAreaTextures, which spaces the celebration stages from this
            // value; the example win of 2500 on 100 stores 14409.
            fBigWinPauseBeforeElevatingTime = result;
            fCurrentCountUpDuration = fBigWinPauseBeforeElevatingTime;

            return fCurrentCountUpDuration;
        }

        /// <summary>
        /// Cuts off the bangup for the current tier and plays its matching stinger, then restores
        /// the free spins music level lowered by PlayPayingOutSound.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            if (iBangupIndex > 0)
            {
                // Tier 1 bangup is only cut while it is 1100 or less into playback; past that it
                // is left to finish on its own and no stinger plays.
                if (iBangupIndex < 2)
                {
                    if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying() && pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() <= 1100.0f)
                    {
                        pSample_Bangups[iBangupIndex - 1].Stop();

                        if (pSample_Stingers[iBangupIndex - 1] != null)
                        {
                            pSample_Stingers[iBangupIndex - 1].Play();
                        }
                    }
                }
                else if (pSample_Bangups[iBangupIndex - 1] != null)
                {
                    if (pSample_Bangups[iBangupIndex - 1].IsPlaying())
                    {
                        pSample_Bangups[iBangupIndex - 1].Stop();

                        if (pSample_Stingers[iBangupIndex - 1] != null)
                        {
                            pSample_Stingers[iBangupIndex - 1].Play();
                        }
                    }
                    else if (!pSprite_Timer.ActionsComplete())
                    {
                        pSprite_Timer.ClearActionsQueue();
                    }
                }
            }

            // bring music volume back up if free spins were playing
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
                pSample_FreeSpinsMusic.SetVolume(100.0f);
        }

        /// <summary>
        /// The parameter hides the field of the same name. Free spins music is dimmed to 50 for
        /// tier 1 and to 1 for larger tiers before the paying out sound starts.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins && pSample_FreeSpinsMusic != null)
            {
                if( iBangupIndex == 1)
                    pSample_FreeSpinsMusic.SetVolume( 50.0f );	// Lower free spins music for the smallest wins
                else
                    pSample_FreeSpinsMusic.SetVolume( 1.0f );		// Lower free spins music for larger wins
            }

            // The base always receives false here, because GetDoesBangupSyncWithFreeSpinMusic
            // returns false.
            base.PlayPayingOutSound(GetDoesBangupSyncWithFreeSpinMusic());
        }

        protected override void HandleMainAreaParticles()
        {
        }

        /// <summary>
        /// Builds the whole celebration timeline in one pass from now: each stage is queued at a
        /// later time, and higher levels add more stages. With a duration of 14409 at level 4, the
        /// hold time is 2401.5, the flash starts at 3401.5, the meter fades in at 4201.5, the coins
        /// start at 5603 and the level 4 visuals at 8004.5.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            // time-based overlay for 'big win' / 'super big win' text
            float currentTime = PhantomUtil.PhantomGetTimeMS();
            float fActionTime = 400.0f; // animation time for each level of overlay (big win, super big win)
            float fPreCelebrationPause = fBigWinPauseBeforeElevatingTime;
            // One hold time is worked out for the current level and reused for every stage gap
            // below.
            float fHoldTime = GetCelebrationLevelHoldTime(fPreCelebrationPause);

            if (iCurrentCelebrationLevel >= 1)
            {
                currentTime += iCurrentCelebrationLevel >= 2 ? fHoldTime : 0;

                if (iCurrentCelebrationLevel >= 2)
                {
                    // All three meter sprites must exist for the flash sequence; otherwise the
                    // timeline still advances by the same 1800 so later stages keep their timing.
                    if (pSprite_WinMeterFlash != null && pSprite_BigWinMeterBackground != null
                        && pSprite_BigWinCountupText != null)
                    {
                        if (bUseWinMeter)
                        {
                            currentTime += 1000;
                            // The flash moves from the normal to the large position over 800 while
                            // the glow cycle starts at the same moment.
                            pSprite_WinMeterFlash.QueueMove(currentTime, pRects_WinMeterFlashPositions[0].Center(), pRects_WinMeterFlashPositions[1].Center(), fActionTime * 2.0f);

                            if (pSprite_WinMeterGlow != null && bUseWinMeter)
                                CycleBigWinGlow(currentTime);

                            pSprite_WinMeterFlash.QueueScale(currentTime, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[1], fActionTime * 2.0f);

                            currentTime += fActionTime * 2;
                            // As the flash fades out over 400, the big win countup text and its
                            // background fade in over the same span.
                            pSprite_WinMeterFlash.QueueFade(currentTime, 1.0f, 0.0f, fActionTime);
                            pSprite_BigWinCountupText.QueueFade(currentTime, 0.0f, 1.0f, fActionTime);
                            pSprite_BigWinMeterBackground.QueueFade(currentTime, 0.0f, 1.0f, fActionTime);
                        }
                        else   // Player does not want to use WinMeter, use this stream of logic
                        {
                            currentTime += 1000;
                            currentTime += fActionTime * 2;
                        }
                    }
                    else
                    {
                        currentTime += 1000;
                        currentTime += fActionTime * 2;
                    }

                    // The 1000 added before the flash is taken back here, so level 3 starts one
                    // hold time after the level 2 start plus the 800 flash.
                    currentTime += iCurrentCelebrationLevel >= 3 ? fHoldTime - 1000 : 0;
                    if (iCurrentCelebrationLevel >= 3)
                    {
                        if (pMainAreaAward_Sprite[3] != null)
                        {
                            // Award sprite 3 starts its animation at level 3 and the chosen coin
                            // sound is queued on the flash sprite at the same moment.
                            pMainAreaAward_Sprite[3].QueueStartAnimation(currentTime);
                        }

                        // Play Audio for Meter Countup
                        if (pSample_BigWinCoins != null && pSprite_WinMeterFlash != null)
                            pSprite_WinMeterFlash.QueuePlaySound(currentTime, pSample_BigWinCoins);

                        currentTime += iCurrentCelebrationLevel >= 4 ? fHoldTime : 0;
                        if (iCurrentCelebrationLevel >= 4)
                        {
                            if (pMainAreaAward_Sprite[3] != null)
                            {
                                // At level 4 award sprite 3 is stopped and award sprite 4 takes
                                // over, while the screen dims to fScreenFadeTarget and the light
                                // beams start.
                                pMainAreaAward_Sprite[3].QueueStopAnimation(currentTime);
                            }
                            if (pMainAreaAward_Sprite[4] != null)
                            {
                                pMainAreaAward_Sprite[4].QueueStartAnimation(currentTime);
                            }

                            // pSprite_ScreenFader is not null-checked here, so
                            // InitBigWinFaderSprite must have run before a level 4 celebration.
                            pSprite_ScreenFader.QueueFade(currentTime, 0.0f, fScreenFadeTarget, fActionTime);
                            CycleLightBeams(currentTime);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Hides every celebration element at once with zero-length fades, then 200 later brings
        /// the normal win display back and puts the flash back at its resting position and scale.
        /// </summary>
        protected override void StopMainAreaCelebrations()
        {
            float fNow = PhantomUtil.PhantomGetTimeMS();
            float fTransTime = 200.0f;	// custom transition time for each element.

            if (pSample_BigWinCoins != null)
                pSample_BigWinCoins.Stop();

            bCyclingBeams = false;
            bCyclingGlow = false;


            // The glow array is indexed with the beam loop index, so both arrays must have the
            // same length.
            for (int i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i].ClearActionsQueue();
                pSprite_LightBeams[i].QueueKillParticles(fNow);
                pSprite_LightBeams[i].QueueFade(fNow, pSprite_LightBeams[i].GetFadeLevel(), 0.0f, 0.0f);
                if (bUseWinMeter)
                {
                    pSprite_WinMeterGlow[i].ClearActionsQueue();
                    pSprite_WinMeterGlow[i].QueueKillParticles(fNow);
                    pSprite_WinMeterGlow[i].QueueFade(fNow, pSprite_WinMeterGlow[i].GetFadeLevel(), 0.0f, 0.0f);
                }
            }

            if (bUseWinMeter)
            {
                pSprite_BigWinCountupText.ClearActionsQueue();
                pSprite_BigWinMeterBackground.ClearActionsQueue();

                pSprite_BigWinCountupText.QueueFade(fNow, pSprite_BigWinCountupText.GetFadeLevel(), 0.0f, 0.0f);
                pSprite_BigWinMeterBackground.QueueFade(fNow, pSprite_BigWinMeterBackground.GetFadeLevel(), 0.0f, 0.0f);
            }

            if (pMainAreaAward_Sprite[3] != null)
            {
                pMainAreaAward_Sprite[3].ClearActionsQueue();
                pMainAreaAward_Sprite[4].ClearActionsQueue();
            }

            pSprite_ScreenFader.ClearActionsQueue();
            pSprite_ScreenFader.QueueFade(fNow, pSprite_ScreenFader.GetFadeLevel(), 0.0f, 0.0f);

            if (pMainAreaAward_Sprite[4] != null)
            {
                pMainAreaAward_Sprite[3].QueueStopAnimation(fNow);
                pMainAreaAward_Sprite[4].QueueStopAnimation(fNow);
            }

            // The win amount, flash reset and win meter background are queued 200 after the hiding
            // so they return once the celebration has gone.
            fNow += fTransTime;

            if (bUseWinMeter)
            {
                pSprite_WinAmountControl.ClearActionsQueue();
                pSprite_WinAmountControl.QueueFade(fNow, pSprite_WinAmountControl.GetFadeLevel(), 1.0f, 0.0f);

                pSprite_WinMeterFlash.ClearActionsQueue();
                pSprite_WinMeterFlash.QueueFade(fNow, 1.0f, 0.0f, 0.0f);
                // Moving from the current position to index 0 with zero duration snaps the flash
                // back for the next celebration.
                pSprite_WinMeterFlash.QueueMove(fNow, pSprite_WinMeterFlash.GetMidPosition(), pRects_WinMeterFlashPositions[0].Center(), 0.0f);
                pSprite_WinMeterFlash.QueueScale(fNow, pSprite_WinMeterFlash.GetScale(), fWinMeterFlashScales[0], 0.0f);

                if (pSprite_WinMeterBackground != null)
                {
                    pSprite_WinMeterBackground.ClearActionsQueue();
                    // make sure we are back in business for next time..
                    pSprite_WinMeterBackground.QueueFade(fNow, pSprite_WinMeterBackground.GetFadeLevel(), 1.0f, 0.0f);
                }
            }
        }

        public void SetBigWinsUseAnimations(bool bShouldUseAnims)
        {
            bUseFullAnimations = bShouldUseAnims;
        }
        /// <summary>
        /// Always false, so PlayPayingOutSound never passes true to the base.
        /// </summary>
        public bool GetDoesBangupSyncWithFreeSpinMusic() { return false; }

        /// <summary>
        /// The sprite starts fully faded out at the centre of the rect; the rect is stored per
        /// celebration level.
        /// </summary>
        public void AddMainAreaTileMap(PhantomTileMap pTileMap, int celebrationLevel, PhantomRect pRect)
        {
            pRect_MainAreaTexture[celebrationLevel] = pRect;
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pTileMap);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0.0f);
        }

        public void AddMainAreaAnimatingTileMap(AnimatingTileMap pAnimTileMap, int celebrationLevel, PhantomRect pRect)
        {
            pRect_MainAreaTexture[celebrationLevel] = pRect;
            pSprite_MainAreaTexture[celebrationLevel] = new PhantomSprite(pAnimTileMap);
            pSprite_MainAreaTexture[celebrationLevel].SetMidPosition(pRect_MainAreaTexture[celebrationLevel].Center());
            pSprite_MainAreaTexture[celebrationLevel].SetFadeLevel(0.0f);
        }

        public void AddMainAreaCelebrationCountup(int iCelebrationLevel, PhantomRect pRectPosition)
        {
            pRects_CelebrationCountupRects[iCelebrationLevel] = pRectPosition;
        }

        public void AddWinMeterBackgroundTexture(PhantomTexture pBackground, PhantomRect pRect)
        {
            pSprite_WinMeterBackground = new PhantomSprite(pBackground);
            pSprite_WinMeterBackground.SetMidPosition(pRect.Center());
            pSprite_WinMeterBackground.SetFadeLevel(1.0f);
        }

        /// <summary>
        /// A null texture still yields an empty sprite, so the later fades and draws on it work; it
        /// starts hidden until the level 2 stage fades it in.
        /// </summary>
        public void AddBigWinMeterBackgroundTextureAndCountupRect(PhantomTexture pBackground, PhantomRect pRectBigWin, PhantomRect pRectCountup)
        {
            pSprite_BigWinMeterBackground = new PhantomSprite();
            if (pBackground != null)
                pSprite_BigWinMeterBackground = new PhantomSprite(pBackground);

            pSprite_BigWinMeterBackground.SetMidPosition(pRectBigWin.Center());
            pSprite_BigWinMeterBackground.SetFadeLevel(0.0f);
            this.pRect_BigWinMeterPosition = pRectBigWin;
            this.pRect_BigWinTextPosition = pRectCountup;
        }

        /// <summary>
        /// Draw order puts the screen fader first so the meter elements sit above the dimming, with
        /// the flash drawn last on top.
        /// </summary>
        public override void DrawWinMeterCelebrations()
        {
            base.DrawWinMeterCelebrations();

            if (pSprite_ScreenFader != null)
            {
                pSprite_ScreenFader.Draw();
            }

            if (bUseWinMeter)
            {
                // pSprite_WinMeterGlow must be built by InitBigWinMeterGlowAndFlash with a
                // particle system whenever the win meter is in use, as it is not null-checked.
                for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                {
                    pSprite_WinMeterGlow[i].Draw();
                }
                if (pSprite_WinMeterBackground != null)
                    pSprite_WinMeterBackground.Draw();

                if (pSprite_BigWinMeterBackground != null)
                    pSprite_BigWinMeterBackground.Draw();
                if (pSprite_BigWinCountupText != null)
                    pSprite_BigWinCountupText.Draw();
                if (pSprite_WinAmount != null)
                    pSprite_WinAmount.Draw();
                if (pSprite_WinMeterFlash != null)
                    pSprite_WinMeterFlash.Draw();
            }
        }

        /// <summary>
        /// Advances every sprite that carries queued actions; pSprite_LightBeams is not
        /// null-checked, so InitBigWinBeams must run first.
        /// </summary>
        public override void Update()
        {
            base.Update();

            pSprite_BeamCycleTimer.Update();
            pSprite_GlowCycleTimer.Update();

            if (pSprite_ScreenFader != null)
                pSprite_ScreenFader.Update();

            for (int i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i].Update();
            }

            if (bUseWinMeter)
            {
                for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                {
                    pSprite_WinMeterGlow[i].Update();
                }
                if (pSprite_WinMeterBackground != null)
                    pSprite_WinMeterBackground.Update();

                if (pSprite_BigWinMeterBackground != null)
                    pSprite_BigWinMeterBackground.Update();

                if (pSprite_BigWinCountupText != null)
                    pSprite_BigWinCountupText.Update();

                if (pSprite_WinMeterFlash != null)
                    pSprite_WinMeterFlash.Update();
            }

            // Mini-set sprites update whether or not the win meter is used.
            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
            {
                pSprite_MiniSet_WinAmount[i].Update();
            }
        }

        protected override void UpdateWinAmount()
        {
            base.UpdateWinAmount();

            // The big win text only mirrors the main accumulator from celebration level 2, the
            // level at which it is faded in.
            if (iCurrentCelebrationLevel >= 2 && pSprite_BigWinCountupText != null)
            {
                pSprite_BigWinCountupText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash));
            }

            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
            {
                // Each mini-set label shows its own accumulator's current value and uses different
                // formatting arguments from the big win text.
                pSprite_MiniSet_WinAmount[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(pCreditAccumulatorForMiniSets[i].GetCurrentValue(), true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 0, m_bShowWinAsCash));
            }
        }

        public void SetBigWinFont(PhantomFont pFont, PhantomRect pRect)
        {
            // Starts with empty text, limited to the rect's width and hidden; SetBigWinFontScale
            // can change the 0.95 scale later.
            pSprite_BigWinCountupText = new PhantomSprite(string.Empty, pFont);
            pSprite_BigWinCountupText.SetMidPosition(pRect.Center());
            pSprite_BigWinCountupText.SetDrawWithinWidth(pRect.w);
            pSprite_BigWinCountupText.SetFadeLevel(0.0f);
            pSprite_BigWinCountupText.SetScale(0.95f);
        }

        public void SetWinMeterFlashPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
        {
            pRects_WinMeterFlashPositions[0] = pRectNormal;
            pRects_WinMeterFlashPositions[1] = pRectLarge;
        }

        public void SetWinMeterGlowPositions(PhantomRect pRectNormal, PhantomRect pRectLarge)
        {
            pRects_WinMeterGlowPositions[0] = pRectNormal;
            pRects_WinMeterGlowPositions[1] = pRectLarge;
        }

        /// <summary>
        /// The fader is scaled up and centred, starts transparent, and is faded to 0.75 at
        /// celebration level 4.
        /// </summary>
        public void InitBigWinFaderSprite(PhantomTexture pTexture)
        {
            pSprite_ScreenFader = new PhantomSprite(pTexture);
            pSprite_ScreenFader.SetScale(32.0f);
            pSprite_ScreenFader.SetMidPosition(0.5f, 0.5f);
            pSprite_ScreenFader.SetFadeLevel(0.0f);
            fScreenFadeTarget = 0.75f;
        }

        /// <summary>
        /// The flash sprite is always created; the glow array is only built when a particle system
        /// is given and otherwise stays null.
        /// </summary>
        public void InitBigWinMeterGlowAndFlash(PhantomParticleSystem glowParticle)
        {
            pSprite_WinMeterFlash = new PhantomSprite();

            if (glowParticle != null)
            {
                pSprite_WinMeterGlow = new PhantomSprite[1];
                fWinMeterGlowScales[0] = 1f;
                fWinMeterGlowScales[1] = 1f;

                // One glow sprite, additive, centred and hidden until CycleBigWinGlow fades it in;
                // both scale slots are 1, so the glow keeps its size.
                for (int i = 0; i < pSprite_WinMeterGlow.Length; i++)
                {
                    pSprite_WinMeterGlow[i] = new PhantomSprite();
                    pSprite_WinMeterGlow[i].CreateFromParticleSystem(glowParticle);
                    pSprite_WinMeterGlow[i].SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                    pSprite_WinMeterGlow[i].SetFadeLevel(0.0f);
                    pSprite_WinMeterGlow[i].SetAdditive(true);
                    pSprite_WinMeterGlow[i].SetScale(fWinMeterGlowScales[0]);
                }
            }
        }

        public void InitBigWinBeams(PhantomParticleSystem particleSystem)
        {
            // One beam sprite built from the particle system, centred and hidden until
            // CycleLightBeams fades it in.
            pSprite_LightBeams = new PhantomSprite[1];
            for (int i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i] = new PhantomSprite();
                pSprite_LightBeams[i].CreateFromParticleSystem(particleSystem);
                pSprite_LightBeams[i].SetFadeLevel(0.0f);
                pSprite_LightBeams[i].SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            }
        }

        protected override void HandleSlotEvent(SlotEvent e)
        {
            base.HandleSlotEvent(e);

            switch (e.eventType)
            {
                case SlotEventTypes.SPIN_STARTED:

                    // Clearing the tier stops GetCelebrationSample and StopCreditCounterLoop from
                    // acting on the previous spin's bangup.
                    iBangupIndex = 0;

                    bCyclingBeams = false;
                    bCyclingGlow = false;

                    break;
            }
        }

        protected override void HandleFreeSpinsEnded(SlotEvent e)
        {
            base.HandleFreeSpinsEnded(e);

            if (bCountupFreeSpinsInstantly)
            {
                // Makes the next countup after free spins finish at once instead of running its
                // tier duration.
                bShouldNextCountupBeInstant = true;
            }

            // Mini-set counts and staged amounts are cleared when free spins end.
            ResetMiniSetWinnings();
        }

        /// <summary>
        /// Each beam fades in over 500, staggered by 500 per beam; the timer gets a dummy action at
        /// the midpoint of the last beam's fade, which is 250 after fTime with one beam.
        /// </summary>
        protected void CycleLightBeams(float fTime)
        {
            bCyclingBeams = true;

            int i;
            float fSingleCycleDuration = 500.0f;
            for (i = 0; i < pSprite_LightBeams.Length; i++)
            {
                pSprite_LightBeams[i].QueueFade(fTime, 0.0f, 1.0f, fSingleCycleDuration);
                pSprite_LightBeams[i].QueueStartAnimation(fTime);
                fTime += fSingleCycleDuration;
            }

            pSprite_BeamCycleTimer.QueueDummyAction(fTime - fSingleCycleDuration / 2.0f, 1.0f);
        }

        /// <summary>
        /// Each glow sprite fades in over 350, staggered by 350; the timer's dummy action is queued
        /// at the end of the last fade, 350 after fTime with one glow sprite.
        /// </summary>
        protected void CycleBigWinGlow(float fTime)
        {
            bCyclingGlow = true;

            int i;
            float fSingleCycleDuration = 350.0f;
            for (i = 0; i < pSprite_WinMeterGlow.Length; i++)
            {
                pSprite_WinMeterGlow[i].QueueFade(fTime, 0.0f, 1.0f, fSingleCycleDuration);
                pSprite_WinMeterGlow[i].QueueStartAnimation(fTime);
                fTime += fSingleCycleDuration;
            }

            pSprite_GlowCycleTimer.QueueDummyAction(fTime, 1.0f);
        }

        /// <summary>
        /// Input float fHoldTimeMax is the total amount of time the player has to 
        ///   roll, or the fPreCelebrationPause constant (OR the freespins pause)
        /// </summary>
        /// <param name="fHoldTimeMax"></param>
        /// <returns></returns>
        protected float GetCelebrationLevelHoldTime(float fHoldTimeMax)
        {
            // Half the input is split across levels: level 1 gets 0, level 2 a quarter of the
            // input, and higher levels half the input divided by level minus one. For 14409, level
            // 2 and 3 get 3602.25 and level 4 gets 2401.5.
            float fHoldTime = fHoldTimeMax / 2.0f;
            float fHoldTimeThisLevel = 0.0f;

            // schedule the next level (whichever level this is)
            int iHoldStage = iCurrentCelebrationLevel - 1;
            if (iHoldStage == 0)
                fHoldTimeThisLevel = 0.0f;
            else if (iHoldStage == 1)
                fHoldTimeThisLevel = fHoldTime / 2.0f;
            else
                fHoldTimeThisLevel = fHoldTime / iHoldStage;

            return fHoldTimeThisLevel;
        }

        public void SetUsingWinMeter(bool bShouldUseWinMeter)
        {
            bUseWinMeter = bShouldUseWinMeter;
        }

        /// <summary>
        /// Draws up to 10 levels of textures, award sprites and exclamations in level order, then
        /// the countup, with the light beams last on top.
        /// </summary>
        public override void DrawMainAreaCelebrations()
        {
            for (int i = 0; i < 10; i++)
            {
                if (pSprite_MainAreaTexture[i] != null)
                {
                    pSprite_MainAreaTexture[i].Draw();
                }
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].Draw();
                }
                if (pWinTypeExclamation_Sprite[i] != null)
                {
                    pWinTypeExclamation_Sprite[i].Draw();
                }
            }

            if (pSprite_CelebrationCountup != null)
            {
                pSprite_CelebrationCountup.Draw();
            }

            int iNumBeams = this.pSprite_LightBeams.Length;
            for (int i = 0; i < iNumBeams; i++)
            {
                this.pSprite_LightBeams[i].Draw();
            }
        }

        /// <summary>
        /// Adds a pickem win straight to the main accumulator starting now, with the duration the
        /// caller gives.
        /// </summary>
        public void AddPickemWinsToAccumulator(long lAmount, float fCountupDuration)
        {
            this.m_Accumulator_winAmount.Add(lAmount, fCountupDuration, PhantomUtil.PhantomGetTimeMS());
        }

        protected override void HandleFreeSpinsStarted(SlotEvent e)
        {
            // Drops the spoofed offset before free spins start so it is not carried into the free
            // spins total.
            if (bIsSpoofingFreeSpinOffsetCountup)
            {
                this.m_Accumulator_winAmount.Reset();
                this.bIsSpoofingFreeSpinOffsetCountup = false;
            }

            base.HandleFreeSpinsStarted(e);
        }

        /// <summary>
        /// Calls GetCountupDuration, so it also sets iBangupIndex and the coin sound and can use up
        /// the one-shot instant flag.
        /// </summary>
        public float GetSpoofFreeSpinOffsetCountupDuration(long i64TotalBet, long i64OffsetAmount)
        {
            return GetCountupDuration(i64TotalBet, i64OffsetAmount);
        }

        /// <summary>
        /// GetCountupDuration runs before PlayPayingOutSound so the tier it sets picks the music
        /// volume; the celebration level is set straight from the offset and bet.
        /// </summary>
        public void DoSpoofFreeSpinOffsetCountup(long i64Offset, long totalBet, float fWhen)
        {
            this.m_Accumulator_winAmount.Add(i64Offset, GetCountupDuration(totalBet, i64Offset), fWhen);
            this.iCurrentCelebrationLevel = GetPayoutThreshold(totalBet, i64Offset);

            PlayPayingOutSound(this.m_bDoingFreeSpins);

            this.bIsSpoofingFreeSpinOffsetCountup = true;
        }

        public void StopSpoofFreeSpinOffsetCountup()
        {
            // Only acts while a spoof is active; the flag stays set until free spins start and
            // reset the accumulator.
            if (this.bIsSpoofingFreeSpinOffsetCountup)
            {
                this.m_Accumulator_winAmount.AwardRemainingCredits();
                this.StopCreditCounterLoop();
            }
        }

        public bool IsSpoofingFreeSpinOffsetCountup()
        {
            return this.bIsSpoofingFreeSpinOffsetCountup;
        }

        public void SetBigWinFontScale(float fScale)
        {
            if (pSprite_BigWinCountupText != null)
            {
                pSprite_BigWinCountupText.SetScale(fScale);
            }
        }

        public void SetWinMeterScale(float fScale)
        {
            pSprite_WinAmount.SetScale(fScale);
        }

        /// <summary>
        /// After the base adds the main win, each mini-set accumulator adds its staged amount with
        /// its own tier duration from the same start time. Staged amounts stay in place until
        /// ResetMiniSetWinnings or SetWinAmountForMiniSetID changes them.
        /// </summary>
        protected override void AddToAccumulator(long credits, float fDuration, float fStartTime)
        {
            base.AddToAccumulator(credits, fDuration, fStartTime);

            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
            {
                this.pCreditAccumulatorForMiniSets[i].Add(this.iWinAmountForMiniSet[i], GetMiniSetCountupDuration(GetTotalBetAmount(), iWinAmountForMiniSet[i]), fStartTime);
            }
        }

        /// <summary>
        /// The set ID must be 0, 1 or 2; other values throw on the array.
        /// </summary>
        public virtual void SetWinAmountForMiniSetID(long winAmount, int iSetID)
        {
            this.iWinAmountForMiniSet[iSetID] = winAmount;
        }

        public virtual long GetWinAmountForMiniSetID(int iSetID)
        {
            return this.iWinAmountForMiniSet[iSetID];
        }

        public override void UpdateAccumulator()
        {
            base.UpdateAccumulator();

            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
                pCreditAccumulatorForMiniSets[i].Update();
        }

        /// <summary>
        /// Replaces the sprite at that set ID; the set ID must be 0, 1 or 2.
        /// </summary>
        public virtual void SetMiniSetWinFont(PhantomSprite pSprite, int iSetID)
        {
            pSprite_MiniSet_WinAmount[iSetID] = pSprite;
        }

        public virtual void DrawMiniSetWinAmounts()
        {
            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
                this.pSprite_MiniSet_WinAmount[i].Draw();
        }

        /// <summary>
        /// Finishes only mini-set accumulators that hold a positive value and are still counting,
        /// and writes their final text at once instead of waiting for UpdateWinAmount; the main
        /// accumulator is then finished by the base.
        /// </summary>
        public override long AwardRemainingCredits()
        {
            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
            {
                if (pCreditAccumulatorForMiniSets[i].GetCurrentValue() > 0 && pCreditAccumulatorForMiniSets[i].IsAdjusting())
                {
                    this.pCreditAccumulatorForMiniSets[i].AwardRemainingCredits();
                    pSprite_MiniSet_WinAmount[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(pCreditAccumulatorForMiniSets[i].GetCurrentValue(), true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 0, m_bShowWinAsCash));
                }
            }

            return base.AwardRemainingCredits();
        }

        /// <summary>
        /// Resets the accumulators first so the labels are written from the reset values, then
        /// clears the staged amounts so the next AddToAccumulator adds nothing for these sets.
        /// </summary>
        public virtual void ResetMiniSetWinnings()
        {
            for (int i = 0; i < pCreditAccumulatorForMiniSets.Length; i++)
                this.pCreditAccumulatorForMiniSets[i].Reset();

            for (int i = 0; i < pSprite_MiniSet_WinAmount.Length; i++)
                pSprite_MiniSet_WinAmount[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(pCreditAccumulatorForMiniSets[i].GetCurrentValue(), true, m_iBetPerLine >= 100, m_iBetPerLine < 100, 0, m_bShowWinAsCash));

            for (int i = 0; i < iWinAmountForMiniSet.Length; i++)
                this.iWinAmountForMiniSet[i] = 0;
        }
    }
}

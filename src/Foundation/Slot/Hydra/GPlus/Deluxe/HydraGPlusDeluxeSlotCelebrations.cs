/*
 * Runs the deluxe big-win celebration on top of HydraGPlusSlotCelebrations. From the win and bet
 * size it picks a countup length and a matching bang-up sound. Once a celebration level is
 * reached, it swaps in fixed big-win lengths and music and queues a timed show of reels,
 * exclamations, title, meter, chase lights and searchlights. SetupAssets must run first, because
 * it builds almost every sprite from the two asset maps, while the sample setters supply the
 * audio. GetCountupDuration stores iBangupIndex, which GetCelebrationSample, PlayPayingOutSound
 * and StopCreditCounterLoop then read to pick or cut a bang-up or stinger. bFireworksEnabled
 * switches a big win to a fireworks-only show, and both stop methods clear it again.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
    /// <summary>
    /// Uses members not declared here, such as iCurrentCelebrationLevel, pSprite_Timer,
    /// pSprite_CelebrationCountup, pMainAreaAward_Sprite, fThresholds and pSample_FreeSpinsMusic,
    /// which come from the base class.
    /// </summary>
    public class HydraGPlusDeluxeSlotCelebrations : HydraGPlusSlotCelebrations
    {
        /// <summary>
        /// Bang-up samples are indexed by iBangupIndex - 1. SetBangups replaces the whole array,
        /// and the new array's Length then sets the upper clamp in GetCountupDuration.
        /// </summary>
        protected PhantomSample[] pSample_Bangups = new PhantomSample[16];
        /// <summary>
        /// Level music played in place of the bang-up once a celebration level is reached.
        /// GetBigWinSampleForCelebrationLevel chooses it, and StopMainAreaCelebrations stops all
        /// three.
        /// </summary>
        protected PhantomSample pSample_BigWin;
        protected PhantomSample pSample_SuperBigWin;
        protected PhantomSample pSample_MegaBigWin;

        /// <summary>
        /// One stinger per level 1 to 3. StopMainAreaCelebrations plays one only when the
        /// celebration is stopped before the level's countup length has passed.
        /// </summary>
        protected PhantomSample pSample_BigWinStinger;
        protected PhantomSample pSample_SuperBigWinStinger;
        protected PhantomSample pSample_MegaBigWinStinger;

        /// <summary>
        /// Paired by index with pSample_Bangups. StopCreditCounterLoop plays the stinger matching a
        /// cut-off bang-up whose index is 4 or higher.
        /// </summary>
        protected PhantomSample[] pSample_Stingers = new PhantomSample[16];
        /// <summary>
        /// Updated but never drawn. It carries a dummy action as long as the big-win countup, and
        /// StopMainAreaCelebrations checks whether that action has finished. It is created here,
        /// unlike the other sprites, which SetupAssets builds.
        /// </summary>
        protected PhantomSprite pSprite_BigWinSoundTimer = new PhantomSprite();

        /// <summary>
        /// Built in SetupAssets and null until then, so the animation, stop and draw methods need
        /// SetupAssets to have run.
        /// </summary>
        protected PhantomSprite pSprite_BigWinBackground;
        protected PhantomSprite pSprite_SearchlightBaseLeft;
        protected PhantomSprite pSprite_SearchlightBeamLeft;
        protected PhantomSprite pSprite_SearchlightBaseRight;
        protected PhantomSprite pSprite_SearchlightBeamRight;
        protected PhantomSprite pSprite_ExclamationFX;
        protected PhantomSprite pSprite_BigWinMeter;
        protected PhantomSprite pSprite_BigWinTitle;
        protected PhantomSprite pSprite_BigWinChaseLightsLeft;
        protected PhantomSprite pSprite_BigWinChaseLightsRight;
        protected PhantomSprite pSprite_Exclamations;
        protected PhantomSprite pSprite_FireworksParticle;
        /// <summary>
        /// Supplied to SetupAssets by the caller. Its queued moves and scales shrink and lift the
        /// reel area for each wave, and StopMainAreaCelebrations eases it back.
        /// </summary>
        protected PhantomSprite pControlSprite_ReelScaling;


        /// <summary>
        /// Supplies the textures, tile maps, particle systems and the coordinate table that
        /// GetNewMidPoint reads by index.
        /// </summary>
        protected HydraGPlusDeluxeAssetMap assetMap_GPlusDeluxe;
        protected HydraGPlusDeluxeSoundAssetMap assetMap_GPlusDeluxeSounds;

        // There are 16 possible "Bangups", each a sound that the countup runs along with,
        // so the countup finishes when the "bang up" does
        // So depending on the win size, the right sample has to be selected from an array
        // The below records the index of the current sample
        protected int iBangupIndex; 

        /// <summary>
        /// When true, a win at a celebration level shows fireworks only and keeps the bang-up
        /// length and sound. InitVariables, StopCreditCounterLoop and StopMainAreaCelebrations all
        /// reset it to false, so EnableFireworks has to be called again for each win.
        /// </summary>
        protected bool bFireworksEnabled;

        /// <summary>
        /// Added to the countup's start and end y after dividing by 720 in HandleMainAreaTextures:
        /// -5 / 720 is about -0.0069.
        /// </summary>
        private float cfPixelAdjustmentMadeForBigWinCountupFont = -5f; // by design

        public HydraGPlusDeluxeSlotCelebrations(bool showingCash) : base(showingCash) { }

        /// <summary>
        /// Returns false for every celebration level, so the base class never treats the counter as
        /// a loop here.
        /// </summary>
        protected override bool IsCounterLoop(int celebrationLevel)
        {
            return false;
        }

        protected override void InitVariables()
        {
            base.InitVariables();
            // The base reset runs first, then fireworks are turned off so each game starts with
            // the level sequence.
            bFireworksEnabled = false;
        }

        protected override void InitThresholdLevels()
        {
            // Thresholds for levels 1 to 3. Level 4 gets 3e19, far above the others.
            // GetBigWinCountupDuration, the waves and the stinger switch handle only levels 1 to
            // 3.
            fThresholds[1] = 25f;
            fThresholds[2] = 100f;
            fThresholds[3] = 250f;
            fThresholds[4] = 3e+19f;
        }

        public override void InitCelebrationCountupFont(PhantomFont pCountupFont, PhantomRect pRect)
        {
            base.InitCelebrationCountupFont(pCountupFont, pRect);
            // Shrinks the countup sprite to 73% once the base call has set it up.
            pSprite_CelebrationCountup.SetScale(0.73f);
        }

        protected override PhantomSample GetCelebrationSample(int iCelebrationLevel)
        {
            // iBangupIndex is 1-based and is set by GetCountupDuration. Until then it is 0 and
            // there is no sample.
            if (iBangupIndex > 0 && pSample_Bangups[iBangupIndex - 1] != null)
            {
                return pSample_Bangups[iBangupIndex - 1];
            }

            // Null when no bang-up has been chosen yet or when the chosen slot was left empty.
            return null;
        }

        /// <summary>
        /// Replaces the array reference, not its contents. A shorter array lowers the largest index
        /// GetCountupDuration can pick, and the stinger array is read with that same index.
        /// </summary>
        public void SetBangups(PhantomSample[] pBangUps)
        {
            pSample_Bangups = pBangUps;
        }

        public void SetStingers(PhantomSample[] pStingers)
        {
            pSample_Stingers = pStingers;
        }

        /// <summary>
        /// A null argument leaves the current sample in place, so callers can update one level at a
        /// time.
        /// </summary>
        public void SetBigWinSounds(PhantomSample pBigWin, PhantomSample pSuperBigWin, PhantomSample pMegaBigWin)
        {
            if (pBigWin != null)
            {
                pSample_BigWin = pBigWin;
            }

            if (pSuperBigWin != null)
            {
                pSample_SuperBigWin = pSuperBigWin;
            }

            if (pMegaBigWin != null)
            {
                pSample_MegaBigWin = pMegaBigWin;
            }
        }

        /// <summary>
        /// Follows the same null rule as SetBigWinSounds: a null keeps the stinger already set.
        /// </summary>
        public void SetBigWinStingers(PhantomSample pBigWinStinger, PhantomSample pSuperBigWinStinger, PhantomSample pMegaBigWinStinger)
        {
            if (pBigWinStinger != null)
            {
                pSample_BigWinStinger = pBigWinStinger;
            }

            if (pSuperBigWinStinger != null)
            {
                pSample_SuperBigWinStinger = pSuperBigWinStinger;
            }

            if (pMegaBigWinStinger != null)
            {
                pSample_MegaBigWinStinger = pMegaBigWinStinger;
            }
        }

        /// <summary>
        /// Picks a bang-up index from the win counted in bet-per-line units, shifts it by bet size,
        /// clamps it, and maps it to a countup length in ms. At a celebration level without
        /// fireworks, a fixed big-win length replaces that value. The result is also stored in
        /// fCurrentCountUpDuration. Example: a win of 500 at 10 per line gives 50, which is over
        /// 41, so index 6. A bet above two-thirds of the max bet raises it to 7, which gives 2492
        /// ms.
        /// </summary>
        protected override float GetCountupDuration(long betAmount, long totalWinAmount)
        {
            float fCountupDuration = 0f;

            // Integer division rounds down, so 95 / 10 = 9, which is not over 9 and so gets index
            // 1. GetBetPerLine must not return 0, or the long division throws.
            long lNumberOfOriginalWinAmounts = totalWinAmount / GetBetPerLine();

            // Reset before the ladder so each call chooses afresh.
            iBangupIndex = 0;

            // Each branch tests a strictly greater bound from the top down, so a value equal to a
            // bound falls to the next lower index: 800 gives 14 and 801 gives 15.
            if (lNumberOfOriginalWinAmounts > 10000000)
            {
                iBangupIndex = 16;
            }
            else if (lNumberOfOriginalWinAmounts > 800)
            {
                iBangupIndex = 15;
            }
            else if (lNumberOfOriginalWinAmounts > 520)
            {
                iBangupIndex = 14;
            }
            else if (lNumberOfOriginalWinAmounts > 281)
            {
                iBangupIndex = 13;
            }
            else if (lNumberOfOriginalWinAmounts > 241)
            {
                iBangupIndex = 12;
            }
            else if (lNumberOfOriginalWinAmounts > 201)
            {
                iBangupIndex = 11;
            }
            else if (lNumberOfOriginalWinAmounts > 161)
            {
                iBangupIndex = 10;
            }
            else if (lNumberOfOriginalWinAmounts > 129)
            {
                iBangupIndex = 9;
            }
            else if (lNumberOfOriginalWinAmounts > 97)
            {
                iBangupIndex = 8;
            }
            else if (lNumberOfOriginalWinAmounts > 65)
            {
                iBangupIndex = 7;
            }
            else if (lNumberOfOriginalWinAmounts > 41)
            {
                iBangupIndex = 6;
            }
            else if (lNumberOfOriginalWinAmounts > 33)
            {
                iBangupIndex = 5;
            }
            else if (lNumberOfOriginalWinAmounts > 25)
            {
                iBangupIndex = 4;
            }
            else if (lNumberOfOriginalWinAmounts > 17)
            {
                iBangupIndex = 3;
            }
            else if (lNumberOfOriginalWinAmounts > 9)
            {
                iBangupIndex = 2;
            }
            else
            {
                iBangupIndex = 1;
            }

            // Bets above two-thirds of the total max bet raise the index by one, and bets below
            // one-third lower it. Bets in between keep it.
            if (betAmount > GetTotalMaxBet() * 0.6666667f)
            {
                iBangupIndex++;
            }
            else if (betAmount < GetTotalMaxBet() * 0.33333334f)
            {
                iBangupIndex--;
            }

            // Clamps to 1..Length. For example, index 1 lowered to 0 becomes 1, and 16 raised to
            // 17 becomes 16 with the default 16-slot array.
            if (iBangupIndex <= 0)
            {
                iBangupIndex = 1;
            }
            else if ((iBangupIndex) > pSample_Bangups.Length)
            {
                iBangupIndex = (pSample_Bangups.Length);
            }

            // Lengths rise with the index. Case 1 shares the default, so an index above 16,
            // possible only with a longer array, gets 100 ms.
            switch (iBangupIndex)
            {
                case 1:
                default:
                    fCountupDuration = 100f;
                    break;
                case 2:
                    fCountupDuration = 567f;
                    break;
                case 3:
                    fCountupDuration = 754f;
                    break;
                case 4:
                    fCountupDuration = 1126f;
                    break;
                case 5:
                    fCountupDuration = 1500f;
                    break;
                case 6:
                    fCountupDuration = 2123f;
                    break;
                case 7:
                    fCountupDuration = 2492f;
                    break;
                case 8:
                    fCountupDuration = 3244f;
                    break;
                case 9:
                    fCountupDuration = 4074f;
                    break;
                case 10:
                    fCountupDuration = 6037f;
                    break;
                case 11:
                    fCountupDuration = 7441f;
                    break;
                case 12:
                    fCountupDuration = 10838f;
                    break;
                case 13:
                    fCountupDuration = 15483f;
                    break;
                case 14:
                    fCountupDuration = 19741f;
                    break;
                case 15:
                    fCountupDuration = 31562f;
                    break;
                case 16:
                    fCountupDuration = 46562f;
                    break;
            }

            // From level 1 up, the fixed level length replaces the bang-up length. iBangupIndex
            // keeps its value, though, so PlayPayingOutSound can still fade that bang-up out.
            if (iCurrentCelebrationLevel > 0 && bFireworksEnabled == false)
            {
                fCountupDuration = GetBigWinCountupDuration();
            }

            fCurrentCountUpDuration = fCountupDuration;
            return fCurrentCountUpDuration;
        }

        /// <summary>
        /// Fixed countup lengths in ms for levels 1 to 3. Any other level, including 0, gives 0.
        /// HandleMainAreaTextures also uses this value as the length of the BigWinSoundTimer dummy
        /// action.
        /// </summary>
        protected float GetBigWinCountupDuration()
        {
            switch (iCurrentCelebrationLevel)
            {
                case 1: // Big Win
                    {
                        return 15261f;
                    }
                case 2: // Super Big Win;
                    {
                        return 24692f;
                    }
                case 3: // Mega Big Win
                    {
                        return 34128f;
                    }
            }

            return 0;
        }

        /// <summary>
        /// Bang-ups 1 to 3 are stopped only after 850 ms of play; before that they are left to
        /// finish. Longer bang-ups that are still playing are stopped and their paired stinger is
        /// played. The method then restores free-spin music to full volume and clears the fireworks
        /// flag.
        /// </summary>
        public override void StopCreditCounterLoop()
        {
            base.StopCreditCounterLoop();

            // Find out how long has passed on the current Bang!
            if (iBangupIndex > 0)
            {
                if (iBangupIndex < 4)
                {
                    if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying() && pSample_Bangups[iBangupIndex - 1].GetCurrentPosMS() >= 850.0f)
                    {
                        // Stop it!!!
                        pSample_Bangups[iBangupIndex - 1].Stop();
                    }
                }
                else
                {
                    if (pSample_Bangups[iBangupIndex - 1] != null && pSample_Bangups[iBangupIndex - 1].IsPlaying())
                    {
                        // Jumpstart
                        pSample_Bangups[iBangupIndex - 1].Stop();

                        // The stinger uses the bang-up's index, so the stinger array needs at
                        // least as many slots as the bang-up array.
                        if (pSample_Stingers[iBangupIndex - 1] != null)
                        {
                            pSample_Stingers[iBangupIndex - 1].Play();
                        }
                    }
                }
            }

            if (m_bDoingFreeSpins)
            {
                // Undoes the drop to 1.0 that PlayPayingOutSound made during free spins.
                pSample_FreeSpinsMusic.SetVolume(100.0f);
            }

            bFireworksEnabled = false;
        }

        /// <summary>
        /// The parameter carries the free-spin state and hides the field of the same name. At a
        /// celebration level without fireworks, it queues a zero-length fade of the bang-up and the
        /// level music at the same start time. Otherwise it calls the base with false, after this
        /// method has already lowered any free-spin music itself.
        /// </summary>
        protected override void PlayPayingOutSound(bool m_bDoingFreeSpins)
        {
            if (m_bDoingFreeSpins)
            {
                pSample_FreeSpinsMusic.SetVolume(1.0f);
            }
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            if (iCurrentCelebrationLevel > 0 && bFireworksEnabled == false)
            {
                pSprite_Timer.QueueFadeOutSound(fStartTime, 0f, GetCelebrationSample(iCurrentCelebrationLevel), false);
                pSprite_Timer.QueuePlaySound(fStartTime, GetBigWinSampleForCelebrationLevel(), false);
            }
            else
            {
                base.PlayPayingOutSound(false);
            }
        }

        /// <summary>
        /// Draws from UnityEngine.Random.Range(0, 11), which gives 0 to 10 for int bounds, until
        /// the result differs from both previous picks. Passing -1 excludes nothing, since it never
        /// matches. With 11 values and at most two excluded, at least nine picks are accepted.
        /// </summary>
        protected virtual int GetNextRandomExclamation(int iPrevRandomOne, int iPrevRandomTwo)
        {
            int iNewRandomExclamation = 0;

            do
            {
                iNewRandomExclamation = (int)UnityEngine.Random.Range(0, 11);
            }
            while (iNewRandomExclamation == iPrevRandomOne || iNewRandomExclamation == iPrevRandomTwo);
            return iNewRandomExclamation;
        }
        /// <summary>
        /// Schedules the whole big-win show on sprite action queues, with offsets in ms from now.
        /// At a level with fireworks on, it only restarts the fireworks particle and sound, then
        /// returns. Otherwise, from level 1: reels shrink at +900, an exclamation shows at +1462.5
        /// and fades from +2462.5, the big-win layer appears and slides in at +2900, and its
        /// animations start at +3300. The level 2 and level 3 waves follow at +12675 and +22050.
        /// </summary>
        protected override void HandleMainAreaTextures()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            if (iCurrentCelebrationLevel > 0 && bFireworksEnabled)
            {
                pSprite_FireworksParticle.ClearActionsQueue();
                pSprite_FireworksParticle.QueueStartAnimation(fCurrentTime);
                pSprite_Timer.QueuePlaySound(fCurrentTime, assetMap_GPlusDeluxeSounds.pSample_Fireworks);
                return;
            }

            float fReelScaleDuration = 400;
            float fMoveDuration = 9375;
            float fSearchLightTimeAdjustment = 1000;
            // Only slots 1 to 3 are used, one pick per wave, and GetNextRandomExclamation keeps
            // the three distinct.
            int[] iRandomOnes = new int[10];
            iRandomOnes[1] = (int)UnityEngine.Random.Range(0, 11);
            iRandomOnes[2] = GetNextRandomExclamation(iRandomOnes[1], -1);
            iRandomOnes[3] = GetNextRandomExclamation(iRandomOnes[1], iRandomOnes[2]);

            // Each slide's start and end points are read from the coordinate table. Sprites are
            // placed at the start now and moved to the end by queued actions.
            PhantomPoint pBigWinTitleCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(31);
            PhantomPoint pBigWinTitleCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(32);
            PhantomPoint pBigWinMeterTopCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(33);
            PhantomPoint pBigWinMeterTopCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(35);
            PhantomPoint pBigWinCountupCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(34);
            // Both countup points get the same offset, so the slide keeps the vertical shift from
            // start to end.
            pBigWinCountupCenterStart.y += cfPixelAdjustmentMadeForBigWinCountupFont / 720;
            PhantomPoint pBigWinCountupCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(36);
            pBigWinCountupCenterEnd.y += cfPixelAdjustmentMadeForBigWinCountupFont / 720;
            PhantomPoint pBigWinLightsLeftCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(25);
            PhantomPoint pBigWinLightsLeftCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(26);
            PhantomPoint pBigWinLightsRightCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(27);
            PhantomPoint pBigWinLightsRightCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(28);
            PhantomPoint pSearchlightBaseLeftCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(39);
            PhantomPoint pSearchlightBaseLeftCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(40);
            PhantomPoint pSearchlightBaseRightCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(43);
            PhantomPoint pSearchlightBaseRightCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(44);
            PhantomPoint pSearchlightBeamLeftCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(37);
            PhantomPoint pSearchlightBeamLeftCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(38);
            PhantomPoint pSearchlightBeamRightCenterStart = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(41);
            PhantomPoint pSearchlightBeamRightCenterEnd = assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(42);

            // At level 0 nothing is queued beyond the points computed above.
            if (iCurrentCelebrationLevel > 0)
            {
                // Queued at the start, before the +900 wait. StopMainAreaCelebrations plays a
                // stinger only while this action is still running.
                pSprite_BigWinSoundTimer.QueueDummyAction(fCurrentTime, GetBigWinCountupDuration());

                fCurrentTime += 900f; // Wait a moment before easing the reels

                // Moves and scales over 200 ms, half of fReelScaleDuration, from the reels'
                // current place and from scale 1.
                pControlSprite_ReelScaling.QueueMove(fCurrentTime, pControlSprite_ReelScaling.GetMidPosition(), new PhantomPoint(0.5f, 0.45f), fReelScaleDuration / 2);
                pControlSprite_ReelScaling.QueueScale(fCurrentTime, 1f, 0.8f, fReelScaleDuration / 2);

                pSprite_ExclamationFX.ClearActionsQueue();
                // Zero-length fades make a sprite appear or vanish at the queued time.
                // ExclamationFX then runs through its tiles, from 0 to the last.
                pSprite_ExclamationFX.QueueFade(fCurrentTime, 0f, 1f, 0f);
                pSprite_ExclamationFX.QueueTileMapAnimation(fCurrentTime, 0, pSprite_ExclamationFX.GetNumberOfTiles() - 1, 16f);

                // 562.5 ms after the reels start moving, the first exclamation shows with its
                // sound.
                fCurrentTime += 562.5f;
                pSprite_Exclamations.ClearActionsQueue();
                pSprite_Exclamations.QueueFade(fCurrentTime, 0f, 1f, 0f);
                // The tile is set now rather than queued, while the sprite becomes visible only at
                // the queued fade.
                pSprite_Exclamations.SetCurrentTile(iRandomOnes[1]);
                pSprite_Exclamations.QueuePlaySound(fCurrentTime, assetMap_GPlusDeluxeSounds.pSamples_Exclamations[iRandomOnes[1]], false);

                fCurrentTime += 1000f; // Wait a second before killin' them
                pSprite_Exclamations.QueueFade(fCurrentTime, 1f, 0f, 437.5f);

                fCurrentTime += 437.5f;


                // At +2900 the effect is hidden and the whole big-win layer appears at once.
                pSprite_ExclamationFX.QueueFade(fCurrentTime, 1f, 0f, 0f);
                pSprite_BigWinBackground.ClearActionsQueue();
                pSprite_BigWinBackground.QueueFade(fCurrentTime, 0f, 1f, 0f);

                pSprite_BigWinTitle.ClearActionsQueue();
                // Title tile 0 is used for level 1. The later waves switch to tiles 1 and 2.
                pSprite_BigWinTitle.QueueTileMapAnimation(fCurrentTime, 0, 0, 16f);
                pSprite_BigWinTitle.QueueFade(fCurrentTime, 0f, 1f, 0f);
                pSprite_BigWinTitle.SetMidPosition(pBigWinTitleCenterStart);
                pSprite_BigWinTitle.QueueMove(fCurrentTime, pBigWinTitleCenterStart, pBigWinTitleCenterEnd, fReelScaleDuration);

                pSprite_BigWinMeter.ClearActionsQueue();
                pSprite_BigWinMeter.QueueFade(fCurrentTime, 0f, 1f, 0f);
                // The meter and both chase lights are reset to the Big Win tile maps every time,
                // because the later waves switch them to the Super and Mega maps.
                pSprite_BigWinMeter.SetAnimatingTileMap(assetMap_GPlusDeluxe.pAnim_BigWinMeterBigWin);
                pSprite_BigWinMeter.SetMidPosition(pBigWinMeterTopCenterStart);
                pSprite_BigWinMeter.QueueMove(fCurrentTime, pBigWinMeterTopCenterStart, pBigWinMeterTopCenterEnd, fReelScaleDuration);

                pSprite_CelebrationCountup.ClearActionsQueue();
                pSprite_CelebrationCountup.QueueFade(fCurrentTime, 0f, 1f, 0f);
                pSprite_CelebrationCountup.SetMidPosition(pBigWinCountupCenterStart);
                pSprite_CelebrationCountup.QueueMove(fCurrentTime, pBigWinCountupCenterStart, pBigWinCountupCenterEnd, fReelScaleDuration);

                pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
                pSprite_BigWinChaseLightsLeft.QueueFade(fCurrentTime, 0f, 1f, 0f);
                pSprite_BigWinChaseLightsLeft.SetAnimatingTileMap(assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsBigWin);
                pSprite_BigWinChaseLightsLeft.SetMidPosition(pBigWinLightsLeftCenterStart);
                pSprite_BigWinChaseLightsLeft.QueueMove(fCurrentTime, pBigWinLightsLeftCenterStart, pBigWinLightsLeftCenterEnd, fReelScaleDuration);

                pSprite_BigWinChaseLightsRight.ClearActionsQueue();
                pSprite_BigWinChaseLightsRight.QueueFade(fCurrentTime, 0f, 1f, 0f);
                pSprite_BigWinChaseLightsRight.SetAnimatingTileMap(assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsBigWin);
                pSprite_BigWinChaseLightsRight.SetMidPosition(pBigWinLightsRightCenterStart);
                pSprite_BigWinChaseLightsRight.QueueMove(fCurrentTime, pBigWinLightsRightCenterStart, pBigWinLightsRightCenterEnd, fReelScaleDuration);

                // 400 ms after the slide starts, the meter, the lights and the level 1 award begin
                // animating.
                fCurrentTime += fReelScaleDuration;

                pMainAreaAward_Sprite[1].QueueStartAnimation(fCurrentTime);
                pSprite_BigWinMeter.QueueStartAnimation(fCurrentTime);
                pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);
                pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);

                // The level 1 award stops 7375 ms after the animations start, and the next wave
                // begins 2000 ms after that.
                fCurrentTime += fMoveDuration - fSearchLightTimeAdjustment * 2;
                pMainAreaAward_Sprite[1].QueueStopAnimation(fCurrentTime);
                fCurrentTime += fSearchLightTimeAdjustment * 2;

                // From level 2 only: the reels shrink further and a second exclamation sound
                // plays. Only the sound plays, because the exclamation sprite stays faded out. The
                // title, meter and lights switch to the Super set.
                if (iCurrentCelebrationLevel > 1)
                {
                    // Second wave
                    pControlSprite_ReelScaling.QueueMove(fCurrentTime, new PhantomPoint(0.5f, 0.45f), new PhantomPoint(0.5f, 0.48333333f), fReelScaleDuration / 2);
                    pControlSprite_ReelScaling.QueueScale(fCurrentTime, 0.8f, 0.7f, fReelScaleDuration / 2);

                    pSprite_Exclamations.QueuePlaySound(fCurrentTime, assetMap_GPlusDeluxeSounds.pSamples_Exclamations[iRandomOnes[2]], false);

                    pSprite_BigWinTitle.QueueTileMapAnimation(fCurrentTime, 1, 1, 16f);
                    // The title slides again from start to end, this time over 200 ms.
                    pSprite_BigWinTitle.QueueMove(fCurrentTime, pBigWinTitleCenterStart, pBigWinTitleCenterEnd, fReelScaleDuration / 2);

                    pSprite_BigWinMeter.QueueChangeAnimatingTilemap(fCurrentTime, assetMap_GPlusDeluxe.pAnim_BigWinMeterSuperWin);
                    pSprite_BigWinMeter.QueueStartAnimation(fCurrentTime);

                    pSprite_BigWinChaseLightsLeft.QueueChangeAnimatingTilemap(fCurrentTime, assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsSuperWin);
                    pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);

                    pSprite_BigWinChaseLightsRight.QueueChangeAnimatingTilemap(fCurrentTime, assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsSuperWin);
                    pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);

                    pMainAreaAward_Sprite[2].QueueStartAnimation(fCurrentTime);
                    fCurrentTime += fMoveDuration - fSearchLightTimeAdjustment * 2;

                    pMainAreaAward_Sprite[2].QueueStopAnimation(fCurrentTime);
                    fCurrentTime += fSearchLightTimeAdjustment * 2;

                    // At level 3 only, this wave also adds the searchlights.
                    if (iCurrentCelebrationLevel == 3)
                    {
                        // Third and final wave
                        pControlSprite_ReelScaling.QueueMove(fCurrentTime, new PhantomPoint(0.5f, 0.48333333f), new PhantomPoint(0.5f, 0.51597222f), fReelScaleDuration / 2);
                        pControlSprite_ReelScaling.QueueScale(fCurrentTime, 0.7f, 0.6f, fReelScaleDuration / 2);

                        pSprite_Exclamations.QueuePlaySound(fCurrentTime, assetMap_GPlusDeluxeSounds.pSamples_Exclamations[iRandomOnes[3]], false);

                        pSprite_BigWinMeter.QueueChangeAnimatingTilemap(fCurrentTime, assetMap_GPlusDeluxe.pAnim_BigWinMeterMegaWin);
                        pSprite_BigWinMeter.QueueStartAnimation(fCurrentTime);

                        pSprite_BigWinChaseLightsLeft.QueueChangeAnimatingTilemap(fCurrentTime, assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsMegaWin);
                        pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fCurrentTime);

                        pSprite_BigWinChaseLightsRight.QueueChangeAnimatingTilemap(fCurrentTime, assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsMegaWin);
                        pSprite_BigWinChaseLightsRight.QueueStartAnimation(fCurrentTime);

                        pSprite_BigWinTitle.QueueTileMapAnimation(fCurrentTime, 2, 2, 16f);
                        pSprite_BigWinTitle.QueueMove(fCurrentTime, pBigWinTitleCenterStart, pBigWinTitleCenterEnd, fReelScaleDuration / 2);

                        // The searchlights appear and slide in over 200 ms. Their swing starts
                        // once the slide is done.
                        pSprite_SearchlightBaseLeft.ClearActionsQueue();
                        pSprite_SearchlightBaseLeft.QueueFade(fCurrentTime, 0f, 1f, 0f);
                        pSprite_SearchlightBaseLeft.QueueMove(fCurrentTime, pSearchlightBaseLeftCenterStart, pSearchlightBaseLeftCenterEnd, fReelScaleDuration / 2);

                        pSprite_SearchlightBaseRight.ClearActionsQueue();
                        pSprite_SearchlightBaseRight.QueueFade(fCurrentTime, 0f, 1f, 0f);
                        pSprite_SearchlightBaseRight.QueueMove(fCurrentTime, pSearchlightBaseRightCenterStart, pSearchlightBaseRightCenterEnd, fReelScaleDuration / 2);

                        pSprite_SearchlightBeamLeft.ClearActionsQueue();
                        pSprite_SearchlightBeamLeft.QueueFade(fCurrentTime, 0f, 1f, 0f);
                        pSprite_SearchlightBeamLeft.QueueMove(fCurrentTime, pSearchlightBeamLeftCenterStart, pSearchlightBeamLeftCenterEnd, fReelScaleDuration / 2);

                        pSprite_SearchlightBeamRight.ClearActionsQueue();
                        pSprite_SearchlightBeamRight.QueueFade(fCurrentTime, 0f, 1f, 0f);
                        pSprite_SearchlightBeamRight.QueueMove(fCurrentTime, pSearchlightBeamRightCenterStart, pSearchlightBeamRightCenterEnd, fReelScaleDuration / 2);
                        fCurrentTime += fReelScaleDuration / 2;
                        // Ten cycles, each a 1000 ms swing from 0 to 45 degrees and back with a
                        // 250 ms pause after each half, 25000 ms in all.
                        RotateSearchlights(fCurrentTime, 1000, 0f, 45f, 250, 10);

                        // The level 3 award starts with the swing and has no queued stop, so
                        // StopMainAreaCelebrations is what ends it.
                        pMainAreaAward_Sprite[3].QueueStartAnimation(fCurrentTime);
                    }
                }
            }
        }

        /// <summary>
        /// Cancels what HandleMainAreaTextures and the fireworks path queued. It clears queues,
        /// hides each sprite at once, stops the award and fireworks particles and all level and
        /// exclamation sounds, and eases the reels back over 200 ms. pSample_BigWin,
        /// pSample_SuperBigWin and pSample_MegaBigWin are used without null checks, so
        /// SetBigWinSounds must have supplied all three first.
        /// </summary>
        protected override void StopMainAreaCelebrations()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Clears the base timer queue that PlayPayingOutSound and the fireworks path add
            // sounds to.
            pSprite_Timer.ClearActionsQueue();

            pSprite_ExclamationFX.ClearActionsQueue();
            pSprite_ExclamationFX.SetFadeLevel(0f);

            pSprite_Exclamations.ClearActionsQueue();
            pSprite_Exclamations.SetFadeLevel(0f);

            pSprite_BigWinBackground.ClearActionsQueue();
            pSprite_BigWinBackground.SetFadeLevel(0f);

            pSprite_BigWinTitle.ClearActionsQueue();
            pSprite_BigWinTitle.SetFadeLevel(0f);

            pSprite_BigWinMeter.ClearActionsQueue();
            pSprite_BigWinMeter.QueueStopAnimation(fTime);
            pSprite_BigWinMeter.SetFadeLevel(0f);

            pSprite_BigWinChaseLightsLeft.ClearActionsQueue();
            pSprite_BigWinChaseLightsLeft.SetFadeLevel(0f);
            pSprite_BigWinChaseLightsLeft.QueueStartAnimation(fTime);

            pSprite_BigWinChaseLightsRight.ClearActionsQueue();
            pSprite_BigWinChaseLightsRight.SetFadeLevel(0f);
            pSprite_BigWinChaseLightsRight.QueueStartAnimation(fTime);

            pSprite_CelebrationCountup.ClearActionsQueue();
            pSprite_CelebrationCountup.SetFadeLevel(0f);

            pSprite_SearchlightBaseLeft.ClearActionsQueue();
            pSprite_SearchlightBaseLeft.SetFadeLevel(0f);

            pSprite_SearchlightBaseRight.ClearActionsQueue();
            pSprite_SearchlightBaseRight.SetFadeLevel(0f);

            pSprite_SearchlightBeamLeft.ClearActionsQueue();
            pSprite_SearchlightBeamLeft.SetFadeLevel(0f);
            // A zero-length rotation snaps each beam back to 0 degrees, undoing the
            // RotateSearchlights swing.
            pSprite_SearchlightBeamLeft.QueueRotation(fTime, 0f, 0f, 0f);

            pSprite_SearchlightBeamRight.ClearActionsQueue();
            pSprite_SearchlightBeamRight.SetFadeLevel(0f);
            pSprite_SearchlightBeamRight.QueueRotation(fTime, 0f, 0f, 0f);

            // Covers award slots 0 to 3 and skips any empty slot.
            for (int i = 0; i < 4; i++)
            {
                if (pMainAreaAward_Sprite[i] != null)
                {
                    pMainAreaAward_Sprite[i].ClearActionsQueue();
                    pMainAreaAward_Sprite[i].QueueStopAnimation(fTime);
                    pMainAreaAward_Sprite[i].QueueKillParticles(fTime);
                }
            }

            pSample_BigWin.Stop();
            pSample_SuperBigWin.Stop();
            pSample_MegaBigWin.Stop();

            assetMap_GPlusDeluxeSounds.pSample_Fireworks.Stop();

            // The count of 11 matches the 0 to 10 range of the exclamation picks.
            for (int i = 0; i < 11; i++)
            {
                assetMap_GPlusDeluxeSounds.pSamples_Exclamations[i].Stop();
            }

            // The dummy action is still running only if the stop comes before the level's countup
            // length has passed, and then the level's stinger plays. Levels 0 and 4 play no
            // stinger.
            if (pSprite_BigWinSoundTimer.ActionsComplete() == false)
            {
                switch (iCurrentCelebrationLevel)
                {
                    case 1:
                        {
                            pSample_BigWinStinger.Play();
                            break;
                        }
                    case 2:
                        {
                            pSample_SuperBigWinStinger.Play();
                            break;
                        }
                    case 3:
                        {
                            pSample_MegaBigWinStinger.Play();
                            break;
                        }
                }
            }

            pSprite_FireworksParticle.ClearActionsQueue();
            pSprite_FireworksParticle.QueueStopAnimation(fTime);
            pSprite_FireworksParticle.QueueKillParticles(fTime);

            pControlSprite_ReelScaling.ClearActionsQueue();
            // Returns the reels from whatever scale and position they reached to scale 1 at
            // coordinate 1, over 200 ms.
            pControlSprite_ReelScaling.QueueScale(fTime, pControlSprite_ReelScaling.GetScale(), 1, 200);
            pControlSprite_ReelScaling.QueueMove(fTime, pControlSprite_ReelScaling.GetMidPosition(), assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(1), 200);

            bFireworksEnabled = false;
        }

        /// <summary>
        /// Each cycle queues, for both beams, a swing from start to end over fHalfCycleDuration, a
        /// wait of fWaitTime, the swing back, and another wait. A cycle therefore lasts 2 ×
        /// (fHalfCycleDuration + fWaitTime). The right beam uses negated angles to mirror the left.
        /// </summary>
        public virtual void RotateSearchlights(float fTime, float fHalfCycleDuration, float fStartDegrees, float fEndDegrees, float fWaitTime, int iNumberOfCycles)
        {
            int iCount = 0;
            for (iCount = 0; iCount < iNumberOfCycles; iCount++)
            {
                pSprite_SearchlightBeamLeft.QueueRotation(fTime, fHalfCycleDuration, fStartDegrees, fEndDegrees);
                pSprite_SearchlightBeamRight.QueueRotation(fTime, fHalfCycleDuration, -fStartDegrees, -fEndDegrees);
                fTime += fHalfCycleDuration + fWaitTime;
                pSprite_SearchlightBeamLeft.QueueRotation(fTime, fHalfCycleDuration, fEndDegrees, fStartDegrees);
                pSprite_SearchlightBeamRight.QueueRotation(fTime, fHalfCycleDuration, -fEndDegrees, -fStartDegrees);
                fTime += fHalfCycleDuration + fWaitTime;
            }
        }

        /// <summary>
        /// Maps levels 1 to 3 to their music. Any other level falls back to pSample_BigWin.
        /// </summary>
        public PhantomSample GetBigWinSampleForCelebrationLevel()
        {
            if (iCurrentCelebrationLevel == 1)
            {
                return pSample_BigWin;
            }
            else if (iCurrentCelebrationLevel == 2)
            {
                return pSample_SuperBigWin;
            }
            else if (iCurrentCelebrationLevel == 3)
            {
                return pSample_MegaBigWin;
            }

            return pSample_BigWin;
        }
        /// <summary>
        /// Re-centres the level's award sprite after the base adds it. celebrationLevel must be a
        /// valid index into pMainAreaAward_Sprite.
        /// </summary>
        public override void AddMainParticleSystem(PhantomParticleSystem pParticle, int celebrationLevel)
        {
            base.AddMainParticleSystem(pParticle, celebrationLevel);

            pMainAreaAward_Sprite[celebrationLevel].SetMidPositionXY(0.5f, 0.5f); // For whatever reason.. rounding errors.....
        }

        /// <summary>
        /// Must run before any celebration is shown or drawn. It stores the asset maps and the reel
        /// control sprite, then builds each big-win sprite hidden (fade 0) at its starting point.
        /// The right-hand chase lights and searchlights are flipped horizontally to mirror the left
        /// ones.
        /// </summary>
        public void SetupAssets(HydraGPlusDeluxeAssetMap pAssetMap, HydraGPlusDeluxeSoundAssetMap pAssetMapSounds, PhantomSprite pControlSprite)
        {
            assetMap_GPlusDeluxe = pAssetMap;
            assetMap_GPlusDeluxeSounds = pAssetMapSounds;
            pControlSprite_ReelScaling = pControlSprite;

            pSprite_BigWinBackground = new PhantomSprite();
            pSprite_BigWinBackground.CreateFromPhantomTexture(assetMap_GPlusDeluxe.pTexture_BigWinBackground);
            pSprite_BigWinBackground.SetFadeLevel(0f);
            pSprite_BigWinBackground.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(24));

            pSprite_BigWinChaseLightsLeft = new PhantomSprite();
            pSprite_BigWinChaseLightsLeft.CreateFromAnimatingTileMap(assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsBigWin);
            pSprite_BigWinChaseLightsLeft.SetFadeLevel(0f);
            pSprite_BigWinChaseLightsLeft.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(25));

            pSprite_BigWinChaseLightsRight = new PhantomSprite();
            pSprite_BigWinChaseLightsRight.CreateFromAnimatingTileMap(assetMap_GPlusDeluxe.pAnim_BigWinChaseLightsBigWin);
            pSprite_BigWinChaseLightsRight.SetFadeLevel(0f);
            pSprite_BigWinChaseLightsRight.SetHorizontalFlip(true);
            pSprite_BigWinChaseLightsRight.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(27));

            pSprite_BigWinMeter = new PhantomSprite();
            pSprite_BigWinMeter.CreateFromAnimatingTileMap(assetMap_GPlusDeluxe.pAnim_BigWinMeterBigWin);
            pSprite_BigWinMeter.SetFadeLevel(0f);
            pSprite_BigWinMeter.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(33));

            pSprite_BigWinTitle = new PhantomSprite();
            pSprite_BigWinTitle.CreateFromTileMap(assetMap_GPlusDeluxe.pTileMap_BigWinTitle);
            pSprite_BigWinTitle.SetFadeLevel(0f);
            pSprite_BigWinTitle.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(31));

            pSprite_ExclamationFX = new PhantomSprite();
            pSprite_ExclamationFX.CreateFromTileMap(assetMap_GPlusDeluxe.pTileMap_ExclamationFX);
            pSprite_ExclamationFX.SetFadeLevel(0f);
            pSprite_ExclamationFX.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(29));

            pSprite_Exclamations = new PhantomSprite();
            pSprite_Exclamations.CreateFromTileMap(assetMap_GPlusDeluxe.pTileMap_Exclamations);
            pSprite_Exclamations.SetFadeLevel(0f);
            pSprite_Exclamations.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(30));

            pSprite_SearchlightBaseLeft = new PhantomSprite();
            pSprite_SearchlightBaseLeft.CreateFromPhantomTexture(assetMap_GPlusDeluxe.pTexture_SearchlightBase);
            pSprite_SearchlightBaseLeft.SetFadeLevel(0f);
            pSprite_SearchlightBaseLeft.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(39));

            pSprite_SearchlightBeamLeft = new PhantomSprite();
            pSprite_SearchlightBeamLeft.CreateFromPhantomTexture(assetMap_GPlusDeluxe.pTexture_SearchlightBeam);
            pSprite_SearchlightBeamLeft.SetFadeLevel(0f);
            pSprite_SearchlightBeamLeft.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(41));

            pSprite_SearchlightBaseRight = new PhantomSprite();
            pSprite_SearchlightBaseRight.CreateFromPhantomTexture(assetMap_GPlusDeluxe.pTexture_SearchlightBase);
            pSprite_SearchlightBaseRight.SetFadeLevel(0f);
            pSprite_SearchlightBaseRight.SetHorizontalFlip(true);
            pSprite_SearchlightBaseRight.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(43));

            pSprite_SearchlightBeamRight = new PhantomSprite();
            pSprite_SearchlightBeamRight.CreateFromPhantomTexture(assetMap_GPlusDeluxe.pTexture_SearchlightBeam);
            pSprite_SearchlightBeamRight.SetFadeLevel(0f);
            pSprite_SearchlightBeamRight.SetHorizontalFlip(true);
            pSprite_SearchlightBeamRight.SetMidPosition(assetMap_GPlusDeluxe.cl_GPlusDeluxeCoords.GetNewMidPoint(41));

            // The fireworks particle is centred on screen, and unlike the other sprites it gets no
            // fade level here.
            pSprite_FireworksParticle = new PhantomSprite();
            pSprite_FireworksParticle.CreateFromParticleSystem(assetMap_GPlusDeluxe.pParticle_Fireworks);
            pSprite_FireworksParticle.SetMidPositionXY(0.5f, 0.5f);
        }

        /// <summary>
        /// Updates and draws the background and both chase lights, kept apart from
        /// DrawMainAreaCelebrations so a caller can draw them at a different point.
        /// </summary>
        public virtual void DrawBigWinPreReelFrameLayerObjects()
        {
            pSprite_BigWinBackground.Update();
            pSprite_BigWinBackground.Draw();

            pSprite_BigWinChaseLightsLeft.Update();
            pSprite_BigWinChaseLightsLeft.Draw();

            pSprite_BigWinChaseLightsRight.Update();
            pSprite_BigWinChaseLightsRight.Draw();
        }

        public override void DrawMainAreaCelebrations()
        {
            // Updated each frame but not drawn, because it only carries the timing action.
            pSprite_BigWinSoundTimer.Update();

            pSprite_BigWinMeter.Update();
            pSprite_BigWinMeter.Draw();

            pSprite_BigWinTitle.Update();
            pSprite_BigWinTitle.Draw();

            pSprite_Exclamations.Update();
            pSprite_Exclamations.Draw();

            pSprite_ExclamationFX.Update();
            pSprite_ExclamationFX.Draw();

            // The base celebrations are drawn between the exclamation layers and the searchlights.
            // On each side the beam is drawn before its base, and the fireworks come last.
            base.DrawMainAreaCelebrations();

            pSprite_SearchlightBeamLeft.Update();
            pSprite_SearchlightBeamLeft.Draw();

            pSprite_SearchlightBaseLeft.Update();
            pSprite_SearchlightBaseLeft.Draw();

            pSprite_SearchlightBeamRight.Update();
            pSprite_SearchlightBeamRight.Draw();

            pSprite_SearchlightBaseRight.Update();
            pSprite_SearchlightBaseRight.Draw();

            pSprite_FireworksParticle.Update();
            pSprite_FireworksParticle.Draw();
        }

        /// <summary>
        /// Empty so that the base implementation does not run here. Award particles are started and
        /// stopped from HandleMainAreaTextures and StopMainAreaCelebrations instead.
        /// </summary>
        protected override void HandleMainAreaParticles()
        { }

        /// <summary>
        /// Must be set for each win that should show fireworks, before GetCountupDuration and
        /// HandleMainAreaTextures read it, since both stop methods clear it.
        /// </summary>
        public virtual void EnableFireworks(bool bShow)
        {
            bFireworksEnabled = bShow;
        }

        public virtual void SetFreeSpinMusicVolume(float iVolume)
        {
            // Changes the volume only while free spins run and the music sample exists; otherwise
            // it does nothing.
            if (pSample_FreeSpinsMusic != null && m_bDoingFreeSpins)
            {
                pSample_FreeSpinsMusic.SetVolume(iVolume);
            }
        }
    }
}

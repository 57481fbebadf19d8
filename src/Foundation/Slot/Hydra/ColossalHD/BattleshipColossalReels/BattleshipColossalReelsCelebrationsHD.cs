using UnityEngine;
using System;
using System.Collections;
using System.Collections.Generic;
using Series7_Bonus;

// Battleship colossal reels selection celebrations
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class BattleshipColossalReelsCelebrationsHD : HydraSlotCelebrations
    {
        private int NUM_FIREWORKS = 5;

        // PhantomSprites for the animations in the main area
        // BigWin related
        protected BattleshipColossalReelsAssetMap assetMap_BCR;
        private PhantomSprite pSprite_BigWinEnter;
        private PhantomSprite pSprite_BigWinIdle;
        private PhantomSprite pSprite_Font1;
        private PhantomSprite pSprite_Font2;
        private PhantomSprite[] pSprites_FireworksParticles;
        private PhantomSprite pSprite_SoundTimer;

        // Random with no repeat
        private RandomWithoutRepeat rwor_FireworkLaunch_Selector;

        // Audio
        private PhantomSample[] pSamples_FireworkSamples;
        private PhantomSample pSample_FireworkLoop;

        // Index of sample currently playing fireworks
        private int iFireworkSampleIndex;

        // Delay before the big win animation starts
        private float fBigAnimDelay;

        // Are we doing a big win animation
        private bool bBigWinPlaying;
        private bool bHavePlayedBigWinStinger;

        // Constructor
        public BattleshipColossalReelsCelebrationsHD(bool showingCash) : base(showingCash)
        {
            // Big-win count-up and animations start 2000 ms after payout.
            fBigAnimDelay = 2000f;
        }

        // Event handler function for when the player has actually received their payout
        protected override void HandleSlotPaidOut(int gameType, long credits, long betAmount, SlotMachineDenominations denom, bool bDreamWorld, bool bDoingFreeSpins, bool bPaidForSpin)
        {
            // Offsetting the accumulator start lets the big-win enter animation play before the
            // count-up begins.
            iCurrentCelebrationLevel = GetPayoutThreshold(betAmount, credits);

            float fAccumulatorStartTime = PhantomUtil.PhantomGetTimeMS();
            // Delay start of accumulator for bigwin celebration
            if (iCurrentCelebrationLevel >= (int)CelebrationLevel.BigWin)
            {
                fAccumulatorStartTime += fBigAnimDelay;
            }
            // Credits already counted up before payout are subtracted here, so they are not
            // counted twice.
            AddToAccumulator(credits - lPrePayOffset, GetCountupDuration(betAmount, credits - lPrePayOffset), fAccumulatorStartTime);
            // Reset offset, only do it once
            lPrePayOffset = 0;

            // Handle the main area celeration and the win meter celebrations (if sounds / lights enabled)
            if (GetShowCelebrations())
            {
                HandleMainAreaCelebrations(fAccumulatorStartTime);
                HandleWinMeterCelebrations();
            }

            // Handle the 'paying out' sound
            PlayPayingOutSound(bDoingFreeSpins);
        }

        // Setup the 'what we need' from the graphics asset map
        public void SetupAssets(BattleshipColossalReelsAssetMap pGraphicsAssets)
        {
            // Record graphics asset map
            assetMap_BCR = pGraphicsAssets;

            // Colour for the font stroke
            PhantomColor RedColour = new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f);

            // Setup the accumulator countup
            PhantomRect CountupRect = assetMap_BCR.pCoords.GetNewRect((int)CoordIndex.COORD_BONUS_MOVED_CASH_WINNINGS);
            // The count-up uses the same rectangle width that limits both big-win text sprites.
            InitCelebrationCountupFont(assetMap_BCR.pFont_BigWinFont, CountupRect);

            // Get midpoint for the main anims
            PhantomPoint MidPoint = assetMap_BCR.pCoords.GetMidPoint(0);

            // Create big win enter animating ae composition
            AnimatingAEComposition pAEComp_BigWinEnter = assetMap_BCR.pAEComp_BG_CEL_BigWin_Enter_AECompData.Clone();

            // Integer text sprite
            pSprite_Font1 = new PhantomSprite();
            pSprite_Font1.CreateFromText(string.Empty, assetMap_BCR.pFont_BigWinFont);
            pSprite_Font1.SetDrawWithinWidth(assetMap_BCR.pCoords.GetRect((int)CoordIndex.COORD_BONUS_MOVED_CASH_WINNINGS).w);
            // Layer 6 of the enter composition is replaced by the live count text, so the number
            // animates with the composition.
            pAEComp_BigWinEnter.ReplaceLayerWithPhantomSprite(6, pSprite_Font1, false);
            pSprite_BigWinEnter = new PhantomSprite();
            pSprite_BigWinEnter.CreateFromAnimatingAEComposition(pAEComp_BigWinEnter);
            // Layers 2–4 are given a red tint.
            pSprite_BigWinEnter.GetAEComp().GetLayer(2).SetColorForLayer(RedColour);
            pSprite_BigWinEnter.GetAEComp().GetLayer(3).SetColorForLayer(RedColour);
            pSprite_BigWinEnter.GetAEComp().GetLayer(4).SetColorForLayer(RedColour);
            // The sprite starts fully faded out and stays invisible until a big win fades it in.
            pSprite_BigWinEnter.SetFadeLevel(0.0f);
            pSprite_BigWinEnter.SetMidPosition(MidPoint);

            // Create idle animating ae composition
            AnimatingAEComposition pAEComp_BigWinIdle = assetMap_BCR.pAEComp_BG_CEL_BigWin_Idle_AECompData.Clone();

            // Add the fireworks
            pSprites_FireworksParticles = new PhantomSprite[NUM_FIREWORKS];
            int iFireworkIndex = 0;
            int iLayerIndex = 1;
            for (iFireworkIndex = 0; iFireworkIndex < NUM_FIREWORKS; iFireworkIndex++)
            {
                pSprites_FireworksParticles[iFireworkIndex] = new PhantomSprite();
                pSprites_FireworksParticles[iFireworkIndex].CreateFromParticleSystem(assetMap_BCR.pParticle_PegsExplosion.Clone());
                // Idle layers 1–5 are replaced by firework particle sprites, one per firework.
                pAEComp_BigWinIdle.ReplaceLayerWithPhantomSprite(iLayerIndex, pSprites_FireworksParticles[iFireworkIndex], false);
                iLayerIndex++;
            }

            // Integer text
            pSprite_Font2 = new PhantomSprite();
            pSprite_Font2.CreateFromText(string.Empty, assetMap_BCR.pFont_BigWinFont);
            pSprite_Font2.SetDrawWithinWidth(assetMap_BCR.pCoords.GetRect((int)CoordIndex.COORD_BONUS_MOVED_CASH_WINNINGS).w);
            // Layer 17 of the idle composition holds the second copy of the count text.
            pAEComp_BigWinIdle.ReplaceLayerWithPhantomSprite(17, pSprite_Font2, false);
            pSprite_BigWinIdle = new PhantomSprite();
            pSprite_BigWinIdle.CreateFromAnimatingAEComposition(pAEComp_BigWinIdle);
            pSprite_BigWinIdle.GetAEComp().GetLayer(7).SetColorForLayer(RedColour);
            pSprite_BigWinIdle.GetAEComp().GetLayer(8).SetColorForLayer(RedColour);
            pSprite_BigWinIdle.GetAEComp().GetLayer(9).SetColorForLayer(RedColour);
            pSprite_BigWinIdle.SetFadeLevel(0.0f);
            pSprite_BigWinIdle.SetMidPosition(MidPoint);

            // Record firework loop sounds
            pSample_FireworkLoop = assetMap_BCR.pSample_BIGWIN_FIREWORK_LOOP;

            // Record firework sounds + random with no repeat
            pSamples_FireworkSamples = new PhantomSample[2];
            pSamples_FireworkSamples[0] = assetMap_BCR.pSample_BIGWIN_FIREWORK1;
            pSamples_FireworkSamples[1] = assetMap_BCR.pSample_BIGWIN_FIREWORK2;
            // Firework launch sounds are picked without repeating the sound just played.
            rwor_FireworkLaunch_Selector = new RandomWithoutRepeat(0, pSamples_FireworkSamples.Length);

            // Create PhantomSprite to play and stop fireworks sounds
            pSprite_SoundTimer = new PhantomSprite();
        }

        // Update the count up displayed value
        protected override void UpdateWinAmount()
        {
            // Both text sprites get the same value, so the enter and idle compositions show
            // matching numbers.
            pSprite_Font1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash));
            pSprite_Font2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_Accumulator_winAmount.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, m_bShowWinAsCash));
        }

        // Main big win anims
        protected void HandleMainAreaCelebrations(float fAccumulatorStartTime)
        {
            // Base class handles HD ReelGroup splitting
            base.HandleMainAreaCelebrations();

            // Specific effects for big wins
            float fSoundTimerStartTime = PhantomUtil.PhantomGetTimeMS();
            // Big-win animations are skipped during free spins, even when the win reaches big-win
            // level.
            if (iCurrentCelebrationLevel >= (int)CelebrationLevel.BigWin && !m_bDoingFreeSpins)
            {
                bBigWinPlaying = true;

                // Fade in count up
                if (pSprite_CelebrationCountup != null)
                {
                    // Clear queue just to be sure and squash any left over celebration anims
                    pSprite_CelebrationCountup.ClearActionsQueue();

                    // Move into big win position
                    pSprite_CelebrationCountup.SetMidPosition(pList_CelebrationRects[(int)CelebrationItems.BigWinCount].Center());

                    // Fade in
                    pSprite_CelebrationCountup.QueueFade(fAccumulatorStartTime, 0.0f, 1.0f, (int)FadeTimes.BigWinCountupFade);
                }

                // Big win particles play on their own so they won't stop playing if masked out until accumulator finishes
                pSprite_BigWinEnter.ClearActionsQueue();
                // A premature stop leaves the enter animation reversed, so its direction is
                // restored before it plays again.
                if (pSprite_BigWinEnter.IsAnimationPlaybackFlipped())
                {
                    pSprite_BigWinEnter.FlipAnimationPlayback();
                }

                // Set to fully faded in
                pSprite_BigWinEnter.SetFadeLevel(1.0f);

                // Start it playing
                pSprite_BigWinEnter.StartAnimation();

                // Make sure the fonts are fully faded in
                pSprite_Font1.SetFadeLevel(1.0f);
                pSprite_Font2.SetFadeLevel(1.0f);

                // Queue up that we should start the idle AE comp height after the initial fade finishes
                pSprite_BigWinIdle.ClearActionsQueue();
                pSprite_BigWinIdle.QueueFade(fAccumulatorStartTime, 0.0f, 1.0f, 0.0f);
                pSprite_BigWinIdle.QueueStartAnimation(fAccumulatorStartTime);

                // Fade out the enter comp during accumulator
                pSprite_BigWinEnter.QueueFade(fAccumulatorStartTime, 1.0f, 0.0f, 0.0f);

                // Queue up firework bursts
                int i = 0;
                float fFireworkFireTime = (int)FadeTimes.BigWinCountupFade;
                for (i = 0; i < NUM_FIREWORKS; i++)
                {
                    pSprites_FireworksParticles[i].ClearActionsQueue();
                    pSprites_FireworksParticles[i].QueueStartAnimation(fAccumulatorStartTime + fFireworkFireTime);
                    // The gap doubles each time, so bursts fire at F, 2F, 4F, 8F and 16F after the
                    // count-up starts, where F is the count-up fade time.
                    fFireworkFireTime += fFireworkFireTime; // Each burst waits twice as long as the one before
                }

                // Start with the first sound
                iFireworkSampleIndex = rwor_FireworkLaunch_Selector.GetNextIndex();

                // Start fireworks loop sound
                pSprite_SoundTimer.QueuePlaySound(fAccumulatorStartTime, pSample_FireworkLoop, true);

                // Start fireworks sounds
                pSprite_SoundTimer.QueuePlaySound(fAccumulatorStartTime, pSamples_FireworkSamples[iFireworkSampleIndex]);

                // Queue up a dummy for the length of the firework sample so the next firework sample waits
                pSprite_SoundTimer.QueueDummyAction(fSoundTimerStartTime, pSamples_FireworkSamples[iFireworkSampleIndex].GetSampleLength());
            }
        }

        // Stop foreground celebrations on the main area
        protected override void StopMainAreaCelebrations()
        {
            // Base class handles HD ReelGroup splitting
            base.StopMainAreaCelebrations();

            // Stops the big-win effects at any point, whether or not the count-up has finished.
            int i = 0;
            float fStopMainAreaCelebrationsTimeMS = PhantomUtil.PhantomGetTimeMS();
            float fStingerLength = 0.0f;

            // Fade out count
            if (pSprite_CelebrationCountup != null)
            {
                // Fade out over the length the sprite is currently fading
                pSprite_CelebrationCountup.QueueFade(fStopMainAreaCelebrationsTimeMS,
                                                     pSprite_CelebrationCountup.GetFadeLevel(),
                                                     0.0f,
                                                     ((int)FadeTimes.BigWinCountupFade) * pSprite_CelebrationCountup.GetFadeLevel());
            }

            // Handle big win prematurely finishing - only bother if we're actually playing it
            if (bBigWinPlaying)
            {
                // Force play the stinger to account for prematurely finishing
                pSamples_BaseStingers[(int)BGSampleIndices.BIG_WIN].Play();
                fStingerLength = pSamples_BaseStingers[(int)BGSampleIndices.BIG_WIN].GetSampleLength();

                // Record time to elapse before we start the big win out animation
                fStopMainAreaCelebrationsTimeMS += fStingerLength * 0.5f;

                // Make sure the enter ae comp ends faded out and isn't animating
                pSprite_BigWinEnter.ClearActionsQueue();
                pSprite_BigWinEnter.StopAnimation();
                // The enter comp reappears at the idle comp's current fade level, so the switch
                // shows no jump.
                pSprite_BigWinEnter.QueueFade(fStopMainAreaCelebrationsTimeMS, 0.0f, pSprite_BigWinIdle.GetFadeLevel(), 0.0f);

                // Stop fireworks animation and particles (i.e. just make sure they're hidden/won't draw over count)
                for (i = 0; i < NUM_FIREWORKS; i++)
                {
                    pSprites_FireworksParticles[i].ClearActionsQueue();
                    pSprites_FireworksParticles[i].StopAnimation();
                    pSprites_FireworksParticles[i].KillParticles();
                }

                // Fade out the idle ae comp
                pSprite_BigWinIdle.ClearActionsQueue();
                pSprite_BigWinIdle.QueueFade(fStopMainAreaCelebrationsTimeMS, pSprite_BigWinIdle.GetFadeLevel(), 0.0f, 0.0f);

                // Play the enter comp backwards
                pSprite_BigWinEnter.FlipAnimationPlayback();
                pSprite_BigWinEnter.QueueStartAnimation(fStopMainAreaCelebrationsTimeMS);

                // Stop the firework sound timer
                pSprite_SoundTimer.ClearActionsQueue();

                // Stop firework sounds
                pSample_FireworkLoop.Stop();
                for (i = 0; i < pSamples_FireworkSamples.Length; i++)
                {
                    pSamples_FireworkSamples[i].Stop();
                }

                // Not playing fanfare anymore
                bBigWinPlaying = false;

                // Reset played stinger
                bHavePlayedBigWinStinger = false;
            }
        }

        // Draw the foreground celebrations on the main area
        public override void DrawMainAreaCelebrations()
        {
            // Draw the main anims
            pSprite_BigWinEnter.Draw();
            pSprite_BigWinIdle.Draw();

            // Hold the firework sound timer for the stinger's length once the accumulator is done
            if (bBigWinPlaying && !m_Accumulator_winAmount.IsAdjusting() && !bHavePlayedBigWinStinger)
            {
                bHavePlayedBigWinStinger = true;
                pSprite_SoundTimer.QueueDummyAction(HydraTime.Time, pSamples_BaseStingers[(int)BGSampleIndices.BIG_WIN].GetSampleLength());
            }

            // Draw the rest in the base class
            base.DrawMainAreaCelebrations();
        }

        // Wrapper of the base do pre-pay count up
        public void DoPrePayCountup(long lCredits, float fDuration, float fStartTime, bool isBattleBoard)
        {
            DoPrePayCountup(lCredits, fDuration, fStartTime);

            if (!isBattleBoard)
            {
                lPrePayOffset = 0;
            }
        }

        // Update the sprite that handles the sound timer
        public override void Update()
        {
            base.Update();
            pSprite_SoundTimer.Update();
            pSprite_BigWinEnter.Update();
            pSprite_BigWinIdle.Update();

            // Check if sound timer has finished its action queue, if so we must be playing fanfare and should queue up a new firework burst
            if (bBigWinPlaying && pSprite_SoundTimer.ActionsComplete())
            {
                iFireworkSampleIndex = rwor_FireworkLaunch_Selector.GetNextIndex();
                pSprite_SoundTimer.QueuePlaySound(HydraTime.Time, pSamples_FireworkSamples[iFireworkSampleIndex]);
                pSprite_SoundTimer.QueueDummyAction(HydraTime.Time, pSamples_FireworkSamples[iFireworkSampleIndex].GetSampleLength());
            }
        }

        /// <summary>
        /// Hides both compositions and silences all big-win audio immediately, with no reverse exit
        /// animation.
        /// </summary>
        private void ForceStopBigWin()
        {
            // Force it to be faded out
            pSprite_BigWinEnter.ClearActionsQueue();
            pSprite_BigWinEnter.SetFadeLevel(0.0f);
            pSprite_BigWinIdle.ClearActionsQueue();
            pSprite_BigWinIdle.SetFadeLevel(0.0f);
            pSprite_SoundTimer.ClearActionsQueue();

            // Stop stinger + firework sounds
            pSamples_BaseStingers[(int)BGSampleIndices.BIG_WIN].Stop();
            pSamples_FireworkSamples[0].Stop();
            pSamples_FireworkSamples[1].Stop();
            pSample_FireworkLoop.Stop();
        }

        /// <summary>
        /// Finished means the enter sprite has no queued actions left, including the reverse exit
        /// queued on stop.
        /// </summary>
        public bool BigWinIsFinished()
        {
            return pSprite_BigWinEnter.ActionsComplete();
        }
    } // End of class BattleshipColossalReelsCelebrationsHD


} // End of namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels

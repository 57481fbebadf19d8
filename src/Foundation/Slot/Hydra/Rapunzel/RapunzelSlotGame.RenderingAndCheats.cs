/*
 * Drives the per-frame update and layered drawing of the game's feature sprites, queues the
 * big-win celebration and the idle animation, and builds the developer cheat windows.
 * UpdateGameObjects advances each sprite every frame and calls HandleRapunzelIdleAnimation and
 * UpdateMyBonuses while feature flags are set. The Render overrides then draw the same sprites in
 * a fixed order around the base class's drawing, so call order decides what appears on top.
 * HandleWinningSpin and HandleRapunzelIdleAnimation share bShowingIdleAnimation and the spin
 * counters, so a big win switches the idle animation off before the base records the win.
 * InitCheatWindow resets cheat state, registers custom cheats and builds five pickem windows whose
 * button indices the pickem handlers map back to symbol, wheel, respin, wild-count and Gothel
 * choices.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Rapunzel
{
    using RENNOTIA.Foundation.Common;
    using System.Collections.Generic;
    using System;

    /// <summary>
    /// Class RapunzelSlotGame.
    /// Implements the <see cref="RENNOTIA.Foundation.Slot.Hydra.Rapunzel.HydraReelSlotGame" />
    /// </summary>
    /// <seealso cref="RENNOTIA.Foundation.Slot.Hydra.Rapunzel.HydraReelSlotGame" />
    public partial class RapunzelSlotGame : HydraReelSlotGame
    {
        #region Cheating
        /// <summary>
        /// Removes the slot event listeners.
        /// </summary>
        public override void RemoveSlotEventListeners()
        {
            // The base listeners are removed first, then HandleFinishedPayout is detached from
            // FINISHED_PAYOUT so it stops receiving payout-finished events.
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandleFinishedPayout);
        }
        #endregion

        #region General
        #region Win animations
        /// <summary>
        /// Handles the show winning line.
        /// </summary>
        /// <param name="e">The e.</param>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // Call the base
            base.HandleShowWinningLine(e);

            // The cast assumes every event routed here is a SlotEventShowWinningLine; any other
            // event type throws InvalidCastException before any animation starts.
            SlotEventShowWinningLine _showWinEvent = (SlotEventShowWinningLine)e;
            // currentShowingIndex selects the one winning line being shown right now, so each call
            // animates a single line rather than every win at once.
            WinningLineInfo _winningLine = _showWinEvent.winningLines.At(_showWinEvent.currentShowingIndex);
            PlayPayAnimation(PhantomUtil.PhantomGetTimeMS(), _winningLine, _showWinEvent.currentShowingIndex);
        }

        /// <summary>
        /// Plays the pay animation.
        /// </summary>
        /// <param name="fTime">The f time.</param>
        /// <param name="winningLine">The winning line.</param>
        /// <param name="iLineIndex">Index of the i line.</param>
        private void PlayPayAnimation(float fTime, WinningLineInfo winningLine, int iLineIndex)
        {
            // Get the symbols
            PhantomArrayList<HydraSymbol> symbolsOnLine = winningLine.GetSymbolsInPayline();

            // For all the symbols
            for (int i = 0; i < winningLine.winningSymbolCount; i++)
            {
                // Get the current symbol
                HydraSymbol symbol = symbolsOnLine.At(i);
                // If the symbol is wild
                if (symbol.GetIndex() == 4)
                {
                    // Show the mid position of the symbol
                    pDict_ReelIdToWildPaylineAnimation[i].SetMidPosition(symbol.GetMidPosition());
                    // The loop covers only the first winningSymbolCount symbols of the payline,
                    // and the payline position i is the dictionary key. Fade is set to 1 before
                    // starting, so an animation that was faded out earlier shows fully again when
                    // restarted.
                    pDict_ReelIdToWildPaylineAnimation[i].SetFadeLevel(1);
                    pDict_ReelIdToWildPaylineAnimation[i].StartAnimation();
                }
                else if (symbol.GetIndex() == 13)
                {
                    // If the symbol is a bonus, play the bonus trigger animation
                    pDict_ReelIDToBonusSymbolTriggerAnimation[i].SetMidPosition(symbol.GetMidPosition());
                    // Same pattern as the wild branch, using the bonus trigger animation keyed by
                    // the same payline position i; symbols with any other index get no extra
                    // animation.
                    pDict_ReelIDToBonusSymbolTriggerAnimation[i].SetFadeLevel(1);
                    pDict_ReelIDToBonusSymbolTriggerAnimation[i].StartAnimation();
                }
            }
        }
        #endregion
        #region BonusManagement

        /// <summary>
        /// Queues the big-win celebration on top of the normal win handling, then passes the amount
        /// on to the base class.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount)
        {
            // The celebration runs only outside free spins and only when the win is strictly
            // greater than 50 times the total bet. For example, with a total bet of 100 the
            // threshold is 5000: a win of 5000 skips the celebration and a win of 5001 plays it.
            if (!IsDoingFreeSpins && lWinAmount > this.GetTotalBetAmount(true) * 50f)
            {
                // One timestamp is shared by every queued action below, so the idle fade-out and
                // the celebration intro start on the same frame.
                float fTime = PhantomUtil.PhantomGetTimeMS();
                if (bShowingIdleAnimation)
                {
                    // Clearing the flag hands control to the else branch of
                    // HandleRapunzelIdleAnimation. The idle animation fades to 0 over 1000 ms
                    // while its particle is forced to full fade and restarted.
                    bShowingIdleAnimation = false;
                    pSprite_IdleAnimation.QueueFade(fTime, pSprite_IdleAnimation.GetFadeLevel(), 0f, 1000);
                    pSprite_RapunzelIdleParticle.QueueFade(fTime, pSprite_RapunzelIdleParticle.GetFadeLevel(), 1f, 0);
                    pSprite_RapunzelIdleParticle.QueueStartAnimation(fTime);
                }
                // Both idle counters restart from zero, so idle scheduling begins afresh after a
                // big win.
                nNumberOfSpinsWithoutShowingAnimation = 0;
                nNumberOfSpinsShowingAnimation = 0;

                // If the win amount is 50x the bet, we play the 50x+ celebration
                {
                    // The intro fades in instantly and starts at fTime.
                    pSprite_WinnerCelebrationInfotextIntro.QueueFade(fTime, 0f, 1f, 0);
                    pSprite_WinnerCelebrationInfotextIntro.QueueStartAnimation(fTime);
                    // fTime moves forward by the intro's animation length so the intro-to-loop
                    // handoff lands exactly when the intro ends. For example, with a current time
                    // of 10000 ms and a 3000 ms intro, the intro stops and the loop starts at
                    // 13000 ms.
                    fTime += pSprite_WinnerCelebrationInfotextIntro.GetAnimatingAEComp().GetAnimationDuration();
                    pSprite_WinnerCelebrationInfotextIntro.QueueFade(fTime, 1f, 0f, 0);
                    pSprite_WinnerCelebrationInfotextIntro.QueueStopAnimation(fTime);
                    // The loop is faded in and started at the same moment the intro is hidden, so
                    // no frame shows neither text; nothing here stops the loop.
                    pSprite_WinnerCelebrationInfotextLoop.QueueFade(fTime, 0f, 1f, 0);
                    pSprite_WinnerCelebrationInfotextLoop.QueueStartAnimation(fTime);
                }
            }

            // Finally, officially set the win -- we don't want to do this before showing the idle animations, at least for Rapunzel
            // This will do things count meters 
            base.HandleWinningSpin(lWinAmount);
        }
        #endregion
        #endregion
        #region Controlling
        #region Updating
        /// <summary>
        /// Updates the game objects.
        /// </summary>
        public override void UpdateGameObjects()
        {
            // The base objects update first, then this game's sprites, so the game's sprites see
            // the base state for the current frame.
            base.UpdateGameObjects();

            #region GameLayer
            pSprite_ReelFrame.Update();
            pSprite_ReelFrame_Overlay.Update();
            pAmbienceController_Base.Update();
            // Each dictionary is walked by its own Keys and indexed with the same key, so every
            // reel present gets exactly one Update per frame.
            foreach (int iReelID in pDict_ReelIdToWildPaylineAnimation.Keys)
                pDict_ReelIdToWildPaylineAnimation[iReelID].Update();
            pSprite_FGReelPlate.Update();
            pSprite_BonusTimer.Update();
            pSprite_Sounds.Update();
            pSprite_IdleAnimationTimer.Update();
            // The fixed range 0 to 4 requires both bonus-symbol dictionaries to hold keys 0
            // through 4; a missing key throws KeyNotFoundException.
            for (int i = 0; i < 5; ++i)
            {
                pDict_ReelIDToBonusSymbolLandingAnimation[i].Update();
                pDict_ReelIDToBonusSymbolTriggerAnimation[i].Update();
            }
            pSprite_TransitionParticle.Update();
            pSprite_FGYouWonAEComp.Update();
            pSprite_FGYouWonParticle.Update();

            pSprite_Tally.Update();

            // The hair grow dictionary's keys also index the hair flash dictionary, so the flash
            // dictionary must contain every reel the grow dictionary does.
            foreach (int iReelID in pDict_ReelIdToHairGrowSprite.Keys)
            {
                pDict_ReelIdToHairGrowSprite[iReelID].Update();
                pDict_ReelIdToHairFlashSprite[iReelID].Update();
            }

            
            // The anticipation intro dictionary's keys drive the loop and outro dictionaries too,
            // so all three must share the same reel keys.
            foreach (int iReelID in pDict_ReelIdToAnticipationIntroSprite.Keys)
            {
                pDict_ReelIdToAnticipationIntroSprite[iReelID].Update();
                pDict_ReelIdToAnticipationSprite[iReelID].Update();
                pDict_ReelIdToAnticipationOutroSprite[iReelID].Update();
            }

            // Retrigger animation
            pSprite_RetriggerAnimation.Update();
            #endregion
            #region NonLayered
            // Update the sprites
            pSprite_IdleAnimation.Update();
            pSprite_RapunzelIdleParticle.Update();
            // Runs after the idle sprite and particle are updated, so its checks on fade level and
            // animation state see this frame's values.
            HandleRapunzelIdleAnimation();
            pWheel_BigKittyWheel.Update();
            pSprite_WheelArrow.Update();
            pSprite_WheelIntro.Update();
            pSprite_WheelWin.Update();
            pSprite_WheelCat_Spin.Update();
            pSprite_WheelCatChange.Update();
            pSprite_WheelCat_Forward.Update();
            pSprite_BonusSounds.Update();
            pSprite_WheelIntroParticle.Update();
            pSprite_WheelCatIntro.Update();
            // UpdateMyBonuses is called once for each active feature flag here and below, so it
            // can run more than once in a frame when several features overlap.
            if (bBigKittyWheelInProgress)
                UpdateMyBonuses();

            pSprite_RespinReelIntroAnimation.Update();
            pSprite_RespinReelIntroParticle.Update();
            pSprite_RespinBackground.Update();

            foreach (int iReelID in pDict_ReelIdToHairOverlaySymbolsForRespin.Keys)
                foreach (PhantomSprite phanSprite in pDict_ReelIdToHairOverlaySymbolsForRespin[iReelID])
                    phanSprite.Update();

            foreach (PhantomSprite miceSprite in pList_RespinMiceEnter)
                miceSprite.Update();

            foreach (PhantomSprite phanSprite in pList_CatAnimationsAfterMousePicked)
                phanSprite.Update();

            pSprite_RespinPickAMouseTextIntro.Update();
            pSprite_RespinPickAMouseTextIdle.Update();

            foreach (int reelID in pDict_ReelIdToStackHeightToListOfParticleSprites.Keys)
                foreach (int stackHeight in pDict_ReelIdToStackHeightToListOfParticleSprites[reelID].Keys)
                    foreach (PhantomSprite phanSprite in pDict_ReelIdToStackHeightToListOfParticleSprites[reelID][stackHeight])
                        phanSprite.Update();

            foreach (HydraPhantomButton pickemButton in pList_PickemButtonsForBonuses)
                pickemButton.Update();

            // This sprite is only updated while it exists; the same null guard is repeated in
            // RenderGameOverlay.
            if (pSprite_RespinMousePicked != null)
                pSprite_RespinMousePicked.Update();

            foreach (PhantomSprite phanSprite in pList_RespinTwiceInfotexts)
                phanSprite.Update();

            foreach (PhantomSprite phanSprite in pList_RespinUnselectedMouseRevealTextures)
                phanSprite.Update();

            foreach (List<PhantomSprite> phanSpriteList in pList_RespinMouseLeaveParticle)
                foreach (PhantomSprite phanSprite in phanSpriteList)
                    phanSprite.Update();

            foreach (PhantomSprite phanSprite in pList_RespinSymbolOverlaysToPutOnReels)
                phanSprite.Update();

            foreach (PhantomSprite phanSprite in pList_RapunzelWildSprites)
                phanSprite.Update();
            // The swing sprite, the wild particle overlays and UpdateMyBonuses advance only while
            // the Rapunzel wilds feature is in progress. The wild sprites above are updated every
            // frame regardless.
            if (bRapunzelWildsInProgress)
            {
                if (pSprite_RapunzelSwingAnimation != null)
                    pSprite_RapunzelSwingAnimation.Update();
                foreach (PhantomSprite phanSprite in pList_RapunzelWildSpriteParticleOverlays)
                    phanSprite.Update();
                UpdateMyBonuses();
            }

            if (bGothelsInProgress)
            {
                UpdateMyBonuses();
                pSprite_GothelPickText.Update();

                // With insta spins enabled, the Gothel hair intro, particle and grey sprites are
                // neither updated here nor drawn in RenderGameOverlay.
                if (!bInstaSpinsEnabled)
                {
                    foreach (int reelID in pDict_ReelIdToRowIdToGothelsHairIntroParticle.Keys)
                    {
                        foreach (int rowID in pDict_ReelIdToRowIdToGothelsHairIntroParticle[reelID].Keys)
                        {
                            // The particle dictionary's reel and row keys also index the intro and
                            // grey dictionaries, so all three need matching nested keys.
                            pDict_ReelIdToRowIdToGothelsHairIntro[reelID][rowID].Update();
                            pDict_ReelIdToRowIdToGothelsHairIntroParticle[reelID][rowID].Update();
                            pDict_ReelIdToRowIdToGothelsHairGrey[reelID][rowID].Update();
                        }
                    }
                }

                foreach (PhantomSprite phanSprite in pList_GothelsHairPick)
                    phanSprite.Update();

                foreach (PhantomSprite phanSprite in pSprite_GothelRevealGreyTextures)
                    phanSprite.Update();

                if (pSprite_GothelFullReelWildSymbol != null)
                    pSprite_GothelFullReelWildSymbol.Update();
            }
            // The Gothel intro and outro particles keep advancing even when bGothelsInProgress is
            // false.
            pSprite_GothelIntroParticle.Update();
            pSprite_GothelOutroParticle.Update();

            if (pSprite_GothelIntro != null)
                pSprite_GothelIntro.Update();
            if (pSprite_GothelIdle != null)
                pSprite_GothelIdle.Update();

            foreach (PhantomSprite phanSprite in pList_GothelFullReelWildReveals)
                phanSprite.Update();

            foreach (PhantomSprite phanSprite in pList_GothelFullReelWildOverlayForPays)
                phanSprite.Update();

            foreach (PhantomSprite phanSprite in pList_GothelWildParticles)
                phanSprite.Update();
            #endregion
            #region Celebrations
            // Celebration sprites are updated every frame; they become visible only when
            // HandleWinningSpin queues fades on them.
            pSprite_MousePickParticle.Update();
            pSprite_WinnerCelebrationInfotextIntro.Update();
            pSprite_WinnerCelebrationInfotextLoop.Update();
            #endregion
        }

        /// <summary>
        /// Draws back to front: the free-game reel plate and wheel pieces go down before the base
        /// symbols, so the symbols appear on top of them.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            pSprite_FGReelPlate.Draw();
            pWheel_BigKittyWheel.Draw();
            pSprite_WheelIntro.Draw();
            pSprite_WheelWin.Draw();
            pSprite_WheelArrow.Draw();
            pSprite_WheelCat_Spin.Draw();
            pSprite_WheelCat_Forward.Draw();
            pSprite_WheelCatChange.Draw();
            pSprite_WheelCatIntro.Draw();

            pSprite_RespinBackground.Draw();
            // The pick text is drawn only during the Gothel feature, mirroring its update gating.
            if (bGothelsInProgress)
                pSprite_GothelPickText.Draw();

            // The base draws the reel symbols here; everything after this line renders above the
            // symbols.
            base.RenderSymbolsLayer();

            // Render payline animation wilds
            DrawUtils.SetClipRect(pAssetMap_Rapunzel.pCoords.GetRect((int)RapunzelCoords.RAPUNZEL_WILD_PAYLINE_ANIMATION_FRAME));
            foreach (int iReelIndex in pDict_ReelIdToWildPaylineAnimation.Keys)
                pDict_ReelIdToWildPaylineAnimation[iReelIndex].Draw();
            DrawUtils.UnSetClipRect();

            // Render the hair grow sprites
            foreach (int iReelID in pDict_ReelIdToHairGrowSprite.Keys)
            {
                // Clipping to each reel's own rectangle keeps hair grow and flash sprites from
                // spilling onto neighbouring reels; pRects_Reels is indexed by the same reel IDs
                // as the dictionaries.
                DrawUtils.SetClipRect(this.pRects_Reels[iReelID]);
                pDict_ReelIdToHairGrowSprite[iReelID].Draw();
                pDict_ReelIdToHairFlashSprite[iReelID].Draw();
                DrawUtils.UnSetClipRect();
            }

            // Gothels full reel overlay
            foreach (PhantomSprite phanSprite in pList_GothelFullReelWildOverlayForPays)
                phanSprite.Draw();

            #region Render bonus symbol animations
            // Bonus landing and trigger animations draw after the hair and Gothel overlays, with a
            // trigger animation over its landing animation on the same reel.
            for (int i = 0; i < 5; ++i)
            {
                pDict_ReelIDToBonusSymbolLandingAnimation[i].Draw();
                pDict_ReelIDToBonusSymbolTriggerAnimation[i].Draw();
            }
            #endregion

            // Render the frame on top
            pSprite_ReelFrame_Overlay.Draw();
            // The overlay is drawn before the frame, so the reel frame is the topmost element of
            // this layer.
            pSprite_ReelFrame.Draw();
        }

        public override void RenderSymbolOverlayLayer()
        {
            // Base overlay content comes first; the hair tendrils for respins are then drawn over
            // it.
            base.RenderSymbolOverlayLayer();

            // Render tendriels in between the wilds and the frame
            foreach (int iReelID in pDict_ReelIdToHairOverlaySymbolsForRespin.Keys)
                foreach (PhantomSprite phanSprite in pDict_ReelIdToHairOverlaySymbolsForRespin[iReelID])
                    phanSprite.Draw();

            pSprite_RespinReelIntroParticle.Draw();
            pSprite_RespinReelIntroAnimation.Draw();
            pSprite_FGYouWonAEComp.Draw();
            pSprite_RetriggerAnimation.Draw();
            // The idle animation and its particle render in this layer, so they sit below
            // everything RenderGameOverlay draws.
            pSprite_IdleAnimation.Draw();
            pSprite_RapunzelIdleParticle.Draw();
            pSprite_FGYouWonParticle.Draw();
        }

        public override void RenderGameOverlay()
        {
            // RenderGameOverlay is the highest game layer here; the later a call comes in it, the
            // nearer the front the sprite appears.
            base.RenderGameOverlay();

            foreach (PhantomSprite phanSprite in pList_CatAnimationsAfterMousePicked)
                phanSprite.Draw();

            foreach (PhantomSprite phanSprite in pList_RespinMiceEnter)
                phanSprite.Draw();

            if (pSprite_RespinMousePicked != null)
                pSprite_RespinMousePicked.Draw();

            foreach (PhantomSprite phanSprite in pList_RespinUnselectedMouseRevealTextures)
                phanSprite.Draw();

            foreach (List<PhantomSprite> phanSpriteList in pList_RespinMouseLeaveParticle)
                foreach (PhantomSprite phanSprite in phanSpriteList)
                    phanSprite.Draw();

            foreach (PhantomSprite phanSprite in pList_RespinTwiceInfotexts)
                phanSprite.Draw();

            #region Symbol Stack draw calls
            // For each reel, the anticipation loop is drawn under its intro and outro sprites.
            foreach (int reelID in pDict_ReelIdToAnticipationIntroSprite.Keys)
            {
                pDict_ReelIdToAnticipationSprite[reelID].Draw();
                pDict_ReelIdToAnticipationIntroSprite[reelID].Draw();
                pDict_ReelIdToAnticipationOutroSprite[reelID].Draw();
            }

            foreach (int reelID in pDict_ReelIdToStackHeightToListOfParticleSprites.Keys)
                foreach (int stackHeight in pDict_ReelIdToStackHeightToListOfParticleSprites[reelID].Keys)
                    foreach (PhantomSprite phanSprite in pDict_ReelIdToStackHeightToListOfParticleSprites[reelID][stackHeight])
                        phanSprite.Draw();

            pSprite_RespinPickAMouseTextIntro.Draw();
            pSprite_RespinPickAMouseTextIdle.Draw();
            foreach (PhantomSprite phanSprite in pList_RespinSymbolOverlaysToPutOnReels)
                phanSprite.Draw();
            #endregion
            // Rapunzel wild sprites draw first, then Gothel wild particles, then the wild particle
            // overlays, and finally the swing animation on top.
            foreach (PhantomSprite phanSprite in pList_RapunzelWildSprites)
                phanSprite.Draw();
            foreach (PhantomSprite phanSprite in pList_GothelWildParticles)
                phanSprite.Draw();
            foreach (PhantomSprite phanSprite in pList_RapunzelWildSpriteParticleOverlays)
                phanSprite.Draw();

            if (pSprite_RapunzelSwingAnimation != null)
                pSprite_RapunzelSwingAnimation.Draw();

            pSprite_MousePickParticle.Draw();

            #region Gothels
            // Gothel sprite drawing follows the same gating as UpdateGameObjects, so sprites that
            // are not updated are not drawn either.
            if (bGothelsInProgress)
            {
                if (!bInstaSpinsEnabled)
                {
                    foreach (int reelID in pDict_ReelIdToRowIdToGothelsHairIntroParticle.Keys)
                    {
                        foreach (int rowID in pDict_ReelIdToRowIdToGothelsHairIntroParticle[reelID].Keys)
                        {
                            pDict_ReelIdToRowIdToGothelsHairIntro[reelID][rowID].Draw();
                            pDict_ReelIdToRowIdToGothelsHairIntroParticle[reelID][rowID].Draw();
                            pDict_ReelIdToRowIdToGothelsHairGrey[reelID][rowID].Draw();
                        }
                    }
                }

                foreach (PhantomSprite phanSprite in pList_GothelsHairPick)
                    phanSprite.Draw();

                foreach (PhantomSprite phanSprite in pSprite_GothelRevealGreyTextures)
                    phanSprite.Draw();

                if (pSprite_GothelFullReelWildSymbol != null)
                    pSprite_GothelFullReelWildSymbol.Draw();
            }
            // Full reel wild reveals and the Gothel intro and idle sprites draw whether or not the
            // Gothel feature is flagged as in progress.
            foreach (PhantomSprite phanSprite in pList_GothelFullReelWildReveals)
                phanSprite.Draw();

            if (pSprite_GothelIntro != null)
                pSprite_GothelIntro.Draw();
            if (pSprite_GothelIdle != null)
                pSprite_GothelIdle.Draw();
            #endregion

            #region Gothels 2.0 - Particles
            pSprite_GothelIntroParticle.Draw();
            pSprite_GothelOutroParticle.Draw();
            #endregion

            #region Draw tally
            // The tally draws above the feature sprites.
            pSprite_Tally.Draw();
            #endregion

            // Transition and wheel intro particles are drawn last, so they cover everything else
            // in this layer.
            pSprite_TransitionParticle.Draw();

            pSprite_WheelIntroParticle.Draw();
        }

        /// <summary>
        /// Renders the celebrations.
        /// </summary>
        protected override void RenderCelebrations()
        {
            // The celebration infotexts are drawn after the base celebrations, placing them in
            // front.
            base.RenderCelebrations();
            pSprite_WinnerCelebrationInfotextIntro.Draw();
            pSprite_WinnerCelebrationInfotextLoop.Draw();
        }
        #endregion
        #endregion
        public override void RenderBonusRound()
        {
            // The bonus round reuses the normal game layer rendering, so every Render override
            // above also applies during bonuses.
            RenderGameLayers();
        }

        #region Idle Animation
        /// <summary>
        /// Called every frame from UpdateGameObjects and uses the idle timer sprite as a gate for
        /// when to replay the idle animation.
        /// </summary>
        private void HandleRapunzelIdleAnimation()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // While idle showing is on, the animation replays on a cycle. Once HandleWinningSpin
            // clears the flag, the else branch fades it out.
            if (bShowingIdleAnimation)
            {
                // The branch acts only when the timer's queued actions are complete, so the dummy
                // action queued below holds off the next replay until it runs.
                if (pSprite_IdleAnimationTimer.ActionsComplete())
                {
                    if (bAnimationNeedsToAppear)
                    {
                        // The first cycle after appearing fades the particle in instantly and the
                        // idle animation in over 1000 ms, then offsets the start by 2000 ms. For
                        // example, starting at time T the animation starts at T+2000 and the timer
                        // action is queued at T+7000.
                        pSprite_RapunzelIdleParticle.QueueFade(fTime, pSprite_RapunzelIdleParticle.GetFadeLevel(), 1f, 0);
                        pSprite_RapunzelIdleParticle.QueueStartAnimation(fTime);

                        pSprite_IdleAnimation.QueueFade(fTime, pSprite_IdleAnimation.GetFadeLevel(), 1f, 1000);
                        fTime += 2000;
                        bAnimationNeedsToAppear = false;
                    }
                    // With insta spins enabled, nothing is restarted and no timer action is
                    // queued, so this block is checked again every frame without replaying.
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_IdleAnimation.QueueStartAnimation(fTime);
                        // The 5000 ms gap after each start sets when the next replay may begin;
                        // later cycles skip the appear step and start the animation straight away.
                        fTime += 5000;
                        pSprite_IdleAnimationTimer.QueueDummyAction(fTime, 1f);
                    }
                }
            }
            else if (!pSprite_IdleAnimation.GetAEComp().IsAnimating() && pSprite_IdleAnimation.GetFadeLevel().Equals(1f))
            {
                // Runs when idle showing is off, the animation has stopped playing and it is still
                // at exactly full fade. It fades the animation out over 1000 ms and restarts the
                // particle at full fade. The exact Equals(1f) check means a partly faded animation
                // does not enter this branch.
                pSprite_RapunzelIdleParticle.QueueFade(fTime, pSprite_RapunzelIdleParticle.GetFadeLevel(), 1f, 0);
                pSprite_RapunzelIdleParticle.QueueStartAnimation(fTime);

                pSprite_IdleAnimation.QueueFade(fTime, pSprite_IdleAnimation.GetFadeLevel(), 0f, 1000);

                // Resets the counter of spins spent showing the animation once the fade-out is
                // queued.
                nNumberOfSpinsShowingAnimation = 0;
            }
        }
        #endregion
        #region CheatWindow
        /// <summary>
        /// Inits the cheat window.
        /// </summary>
        protected override void InitCheatWindow()
        {
            // Base cheats are set up before the game-specific state and buttons below.
            base.InitCheatWindow();

            // Reset because they can persis through multiple PCSim instances
            cheatMysterySymbolSelected = -1;
            // A value of -1 is the reset value for each selection until its pickem window sets
            // one.
            cheatNumberRandomWilds = -1;

            // The Gothel cheat starts on reel 0 with one row slot per reel for five reels, each
            // set to -1 until a row button stores a 1-based row.
            nCheatCurrentReelSelectingForGothel = 0;
            nCheatRowsToPlaceSingleWilds = new int[5];
            nCheatRowsToPlaceSingleWilds[0] = -1;
            nCheatRowsToPlaceSingleWilds[1] = -1;
            nCheatRowsToPlaceSingleWilds[2] = -1;
            nCheatRowsToPlaceSingleWilds[3] = -1;
            nCheatRowsToPlaceSingleWilds[4] = -1;

            // The five prize lists start as null; GothelPickem creates each one the first time its
            // reel is picked.
            cheatGothelsPickemPrizeLists = new PhantomPickemPrizeList[5];

            // The wheel nudge toggle starts off and no wheel segment is chosen.
            cheatNudgeKittyWheelSelected = false;
            cheatKittyWheelSelected = -1;

            #region Custom Cheats
            // Kill freespins
            pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatKillFreeSpins, true);
            pCheatWindow.AddCustomCheat("Kitty Wheel", CheatKittyWheel, true);
            pCheatWindow.AddCustomCheat("Rapunzel Wild Cheat", CheatRapunzelWilds, false);
            pCheatWindow.AddCustomCheat("Gothel", CheatGothel, false);
            pCheatWindow.AddCustomCheat("Respins Cheat", CheatRespins, false);
            // The index must be read right after the respins button is added, so SetCheatTextColor
            // recolours that button to match the current respin toggle.
            cheatRespinCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(cheatRespinCheatId, cheatDoingRespinCheat);
            pCheatWindow.AddCustomCheat("Clear Wild Overlays", CheatClearWildOverlays, false);

            // Free spins special cheat
            GenerateFreeSpinsCheat();
            #endregion

            // The pickem windows are added after all the custom cheats.
            InitPickemWindow();
        }

        /// <summary>
        /// Cheats the kill free spins.
        /// </summary>
        /// <param name="e"></param>
        private void CheatKillFreeSpins(ButtonEvent e)
        {
            // Has an effect only during free spins, setting the remaining count to 1.
            if (IsDoingFreeSpins)
                SetNumberOfFreeSpins(1);
        }

        /// <summary>
        /// Cheats the kitty wheel.
        /// </summary>
        /// <param name="e">The e.</param>
        private void CheatKittyWheel(ButtonEvent e)
        {
            (this.mathModel as RapunzelMathModel).iCheatFeatureTrigger = 2;
            // The `as` cast above yields null if mathModel is not a RapunzelMathModel, and
            // assigning through it then throws NullReferenceException. This cheat sets trigger
            // value 2; the Gothel and Rapunzel wild cheats use 1 and 3 with the same reel setup.
            SetReelsToWinningSpin();
        }

        /// <summary>
        /// Sets the reels to winning spin.
        /// </summary>
        private void SetReelsToWinningSpin()
        {
            // Applies one fixed value to each of the five reels, with the last argument running 0
            // to 4; the three feature cheats all share this same layout.
            HydraReelSet currReelSet = GetCurrentReelSet();
            CheatIndividualReel(currReelSet, 2, 0);
            CheatIndividualReel(currReelSet, 8, 1);
            CheatIndividualReel(currReelSet, 4, 2);
            CheatIndividualReel(currReelSet, 1, 3);
            CheatIndividualReel(currReelSet, 12, 4);
        }

        /// <summary>
        /// Cheats the respins.
        /// </summary>
        /// <param name="e">The e.</param>
        private void CheatRespins(ButtonEvent e)
        {
            // Each press flips the respin cheat on or off and recolours its button to match, so
            // the button colour always shows the current state.
            cheatDoingRespinCheat = !cheatDoingRespinCheat;
            pCheatWindow.SetCheatTextColor(cheatRespinCheatId, cheatDoingRespinCheat);
        }

        /// <summary>
        /// Cheats the rapunzel wilds.
        /// </summary>
        /// <param name="e">The e.</param>
        private void CheatRapunzelWilds(ButtonEvent e)
        {
            (this.mathModel as RapunzelMathModel).iCheatFeatureTrigger = 3;
            SetReelsToWinningSpin();
        }

        /// <summary>
        /// Cheats the gothel.
        /// </summary>
        /// <param name="e">The e.</param>
        private void CheatGothel(ButtonEvent e)
        {
            (this.mathModel as RapunzelMathModel).iCheatFeatureTrigger = 1;
            SetReelsToWinningSpin();
        }

        /// <summary>
        /// Cheats the clear wild overlays.
        /// </summary>
        /// <param name="e">The e.</param>
        private void CheatClearWildOverlays(ButtonEvent e)
        {
            // Clearing this list removes the full reel wild overlays from both update and drawing;
            // the wild payline animations are switched off as well.
            pList_GothelFullReelWildOverlayForPays.Clear();
            TurnOffWildPaylineAnimations();
        }

        /// <summary>
        /// Generates the free spins cheat.
        /// </summary>
        private void GenerateFreeSpinsCheat()
        {
            // The jagged array is indexed [reel set][reel][stop], holding two reel sets of five
            // reels with one stop each.
            int[][][] array_ParseReelIndex = new int[2][][];

            // For all the reel sets
            for (int i = 0; i < 2; i++)
            {
                // Initialize the reel set on the index
                array_ParseReelIndex[i] = new int[5][];
                // Get the reel set
                HydraReelSet currRS = GetReelSet(i);
                // For all reels
                for (int j = 0; j < array_ParseReelIndex[i].Length; j++)
                {
                    // Set the stop to a random stop that lands the bonus symbol
                    array_ParseReelIndex[i][j] = new int[1];
                    // Each reel gets a random stop that lands the BONUS symbol; the stops are
                    // picked once per InitCheatWindow call, not on every use of the cheat.
                    array_ParseReelIndex[i][j][0] = currRS.GetReel(j).GetRandomReelStopForDesiredLandingSymbol((int)RapunzelHydraSymbol.BONUS);
                }
            }
            pCheatWindow.ActivateFreeSpinCheat(array_ParseReelIndex);
        }

        /// <summary>
        /// Initializes the pickem window.
        /// </summary>
        private void InitPickemWindow()
        {
            // Every pickem window uses the same layout: index 0 is the title, 1 to 3 are blank,
            // and selectable options start at index 4. MysterySymbolPickem depends on this offset.
            sMysterSymbolCheatText = new string[]{"Mystery Symbol",
                                                String.Empty, String.Empty, String.Empty, "Rapunzel", "Wild", "Prince", "Cat",
                                                "Crown", "Brush","A", "K", "Q", "J"};
            // Window numbers 0 to 4 follow the order of AddPickemCheatWindow calls and must match
            // the window argument passed to each button and handler.
            pCheatWindow.AddPickemCheatWindow();
            for (int i = 0; i < sMysterSymbolCheatText.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(sMysterSymbolCheatText[i], MysterySymbolPickem, 0, false);
                // The title and blank buttons at indices 0 to 3 are disabled so they cannot be
                // picked.
                if (i < 4)
                    pCheatWindow.SetPickemButtonActive(0, i, false);
            }

            pCheatWindow.AddPickemCheatWindow();
            // The final entry, Nudge, sits at index Length - 1; KittyWheelPickem treats it as a
            // separate toggle rather than a wheel segment.
            sKittyWheelCheatText = new string[]{"Kitty Wheel", String.Empty, String.Empty, String.Empty, 
                "3x","25x","3x","10x","3x","5x","3x","Bonus","3x","8x","Nudge"};

            for (int i = 0; i < sKittyWheelCheatText.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(sKittyWheelCheatText[i], KittyWheelPickem, 1, false);
                if (i < 4)
                    pCheatWindow.SetPickemButtonActive(1, i, false);
            }

            // Respin options run from index 4 to 8 and map to values 0 to 4 in RespinsPickem.
            sRespinPickemCheatText = new string[]{"Respins",
                                                  String.Empty, String.Empty, String.Empty, "Respin", "Respin + Hair","Respin Twice", "End Wild", "End Rapunzel"};

            pCheatWindow.AddPickemCheatWindow();
            for (int i = 0; i < sRespinPickemCheatText.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(sRespinPickemCheatText[i], RespinsPickem, 2, false);
                // Unlike the other windows, every button in the respin window starts inactive, the
                // options included.
                pCheatWindow.SetPickemButtonActive(2, i, false);
            }

            // RapunzelWildPickem parses the label text as an integer, so only the entries from
            // index 4 onward are numeric and selectable.
            sRapunzelWildCheatText = new string[]
            {
                "Rapunzel Wilds",
                String.Empty, String.Empty, String.Empty,"5","6","7","8","10","15"
            };
            pCheatWindow.AddPickemCheatWindow();
            for (int i = 0; i < sRapunzelWildCheatText.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(sRapunzelWildCheatText[i], RapunzelWildPickem, 3, false);
                if (i < 4)
                    pCheatWindow.SetPickemButtonActive(3, i, false);
            }

            // Gothel layout: 4 is Single Wild, 5 is Full Reel Wild, 8 to 11 are rows 1 to 4, and
            // 14 is Remove. GothelPickem relies on these exact indices.
            sGothelsCheatText = new string[]{"Gothel",
                                             String.Empty, String.Empty, String.Empty, "Single Wild","Full Reel Wild",
                                             String.Empty, String.Empty, 
                                             "Row 1", "Row 2", "Row 3", "Row 4", String.Empty, String.Empty, "Remove"}; // These positions are hard coded for now

            pCheatWindow.AddPickemCheatWindow();
            for (int i = 0; i < sGothelsCheatText.Length; i++)
            {
                // Only the Remove button at index 14 is routed to RemoveReelForGothel; every other
                // button goes to GothelPickem.
                if (i != 14)
                    pCheatWindow.AddPickemCheatButton(sGothelsCheatText[i], GothelPickem, 4, false);
                else
                    pCheatWindow.AddPickemCheatButton(sGothelsCheatText[i], RemoveReelForGothel, 4, false);
                // Only the two mode buttons at 4 and 5 start active; row buttons are enabled later
                // by choosing Single Wild.
                if (i != 4 && i != 5)
                    pCheatWindow.SetPickemButtonActive(4, i, false);
            }

            // Generic buttons for the next side and the set cheat
            pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);
            pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);
        }
        #region PickemButtons
        /// <summary>
        /// Mysteries the symbol pickem.
        /// </summary>
        /// <param name="e">The e.</param>
        private void MysterySymbolPickem(ButtonEvent e)
        {
            // Calculate the index
            int iButtonIndex = e.eventID;
            // The offset removes the title and blank buttons, then options past the first are
            // shifted by 3. Button 4 (Rapunzel) gives 0, button 5 (Wild) gives 4, and button 13
            // (J) gives 12.
            int cheatSelected = iButtonIndex - 4;
            // Have to do some manipulation to the value to align the symbols properly
            if (cheatSelected > 0)
                cheatSelected += 3;
            cheatMysterySymbolSelected = cheatSelected;
            // All buttons up to the label count are re-enabled and then the picked one is
            // disabled, so the current choice shows as the inactive button.
            ToggleAllButtonsOnPickemWindow(0, sMysterSymbolCheatText.Length, true);
            pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), iButtonIndex, false);
        }

        /// <summary>
        /// Kittyes the wheel pickem.
        /// </summary>
        /// <param name="e">The e.</param>
        private void KittyWheelPickem(ButtonEvent e)
        {
            // Calculate the index of the button
            int iButtonIndex = e.eventID;
            // Calculate the cheat index based on the button index
            int cheatSelected = iButtonIndex - 4;

            // The last button toggles the nudge on or off and turns its own button green, leaving
            // the chosen wheel segment unchanged.
            if (e.eventID == sKittyWheelCheatText.Length - 1)
            {
                cheatNudgeKittyWheelSelected = !cheatNudgeKittyWheelSelected;
                pCheatWindow.ToggleButtonGreen(pCheatWindow.GetActiveWindow(), iButtonIndex);
            }
            else
            {
                // Toggle all the buttons on the window
                cheatKittyWheelSelected = cheatSelected;
                // Length - 1 leaves out the Nudge button, so its green toggle state is not reset
                // when a segment is chosen.
                ToggleAllButtonsOnPickemWindow(1, sKittyWheelCheatText.Length - 1, true);
                pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), iButtonIndex, false);
            }
        }

        /// <summary>
        /// Respinses the pickem.
        /// </summary>
        /// <param name="e">The e.</param>
        private void RespinsPickem(ButtonEvent e)
        {
            // Respin options map as button index minus 4, from Respin at button 4 (value 0) to End
            // Rapunzel at button 8 (value 4).
            int iCheatSelected = e.eventID - 4;
            cheatSelectedRespinPickemValue = iCheatSelected;

            string sSelectedText = sRespinPickemCheatText[e.eventID];
            // The previously shown pick text is removed before the new label is added, so only the
            // latest choice is listed.
            pCheatWindow.RemovePickemPickedText(-1);
            pCheatWindow.AddPickemPickedText(sSelectedText);
        }

        /// <summary>
        /// Rapunzels the wild pickem.
        /// </summary>
        /// <param name="e">The e.</param>
        private void RapunzelWildPickem(ButtonEvent e)
        {
            int iButtonIndex = e.eventID;
            string sButtonText = sRapunzelWildCheatText[iButtonIndex];

            // The label itself is the wild count. For example, button 8 reads "10" and sets
            // cheatNumberRandomWilds to 10.
            cheatNumberRandomWilds = Convert.ToInt32(sButtonText);
            ToggleAllButtonsOnPickemWindow(3, sRapunzelWildCheatText.Length, true);
            pCheatWindow.SetPickemButtonActive(pCheatWindow.GetActiveWindow(), iButtonIndex, false);
        }

        /// <summary>
        /// Gothels the pickem.
        /// </summary>
        /// <param name="e">The e.</param>
        private void GothelPickem(ButtonEvent e)
        {
            // Each reel's prize list is created the first time that reel is picked.
            if (cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel] == null)
                cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel] = new PhantomPickemPrizeList();

            int iButtonSelected = e.eventID;
            // Indices below 6 are the Single Wild and Full Reel Wild mode buttons; higher indices
            // come from the row buttons.
            if (iButtonSelected < 6)
            {
                // A mode pick enables Remove and replaces the shown pick text.
                pCheatWindow.SetPickemButtonActive(4, 14, true);
                pCheatWindow.RemovePickemPickedText(-1);
                if (iButtonSelected == 5)
                {
                    pCheatWindow.AddPickemPickedText("Reel" + (nCheatCurrentReelSelectingForGothel + 1) + " : Full Reel Wild");
                    // Each reel pick adds four prizes: -2 first then three -1 for Full Reel Wild,
                    // or -2 second for Single Wild. Full Reel Wild finishes the reel at once
                    // through GetReadyForNextPick.
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -2);
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -1);
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -1);
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -1);
                    GetReadyForNextPick();
                }
                else
                {
                    pCheatWindow.AddPickemPickedText("Reel" + (nCheatCurrentReelSelectingForGothel + 1) + " : Single Wild on Row : ");
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -1);
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -2);
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -1);
                    cheatGothelsPickemPrizeLists[nCheatCurrentReelSelectingForGothel].AddPrize(0, -1);
                    // Single Wild needs a row, so the mode buttons are disabled and the four row
                    // buttons enabled before moving on.
                    pCheatWindow.SetPickemButtonActive(4, 4, false);
                    pCheatWindow.SetPickemButtonActive(4, 5, false);
                    pCheatWindow.SetPickemButtonActive(4, 8, true);
                    pCheatWindow.SetPickemButtonActive(4, 9, true);
                    pCheatWindow.SetPickemButtonActive(4, 10, true);
                    pCheatWindow.SetPickemButtonActive(4, 11, true);
                }
            }
            else
            {
                // Row buttons map as index minus 7, giving 1-based rows: Row 1 at button 8 gives
                // 1, and Row 4 at button 11 gives 4.
                int iRow = iButtonSelected - 7;
                pCheatWindow.RemovePickemPickedText(-1);
                pCheatWindow.AddPickemPickedText("Reel" + (nCheatCurrentReelSelectingForGothel + 1) + " : Single Wild on Row : " + iRow);
                // The row is stored for the current reel, replacing its -1, and the row buttons
                // are disabled before GetReadyForNextPick moves to the next pick.
                nCheatRowsToPlaceSingleWilds[nCheatCurrentReelSelectingForGothel] = iRow;
                pCheatWindow.SetPickemButtonActive(4, 8, false);
                pCheatWindow.SetPickemButtonActive(4, 9, false);
                pCheatWindow.SetPickemButtonActive(4, 10, false);
                pCheatWindow.SetPickemButtonActive(4, 11, false);
                GetReadyForNextPick();
            }
        }
        #endregion
        #endregion
    }
}

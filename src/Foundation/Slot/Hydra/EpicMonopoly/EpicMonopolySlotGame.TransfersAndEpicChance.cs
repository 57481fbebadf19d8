/*
 * Manages the parts of the Epic Monopoly game where transferable symbols move from the large reel
 * set (index 0) into small sets 2 to 4. It also handles the timed transitions out of free spins
 * and between bonuses, the storyboard and intro music, insta spins, developer cheats for the wheel
 * and dice, bonus-queue entries and the Epic Chance card-pick bonus. Most transition states queue
 * a wait on a dummy timer sprite, and each paired Update method calls CheckPayoutStatus only once
 * that timer's actions complete. Epic Chance is a substate machine: its win is computed when it
 * starts, before any card is picked, and each click only reveals the next prize from the math
 * model's pick list.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
    /// <summary>
    /// This is the class that controls all aspects of the Epic Monopoly Slot Machine.
    /// </summary>
    public partial class EpicMonopolySlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Called when the calculate end results for spin event occurs.
        /// </summary>
        protected virtual void CalculateEndResultsForSpin()
        {
            // Only the small sets 2, 3 and 4 receive transfers. Their reel count and visible-row
            // count bound the loops, but the same indices also read set 0's result arrays, so the
            // small sets must not have more reels or rows than set 0.
            for (int iSetIdx = 2; iSetIdx <= 4; ++iSetIdx)
            {
                HydraReelSet pSet = pListReelSets.At(iSetIdx);
                for (int iReelIdx = 0; iReelIdx < pSet.GetNumberOfReels(); ++iReelIdx)
                {
                    // Row indices start at 1 and run through the visible-row count, matching the
                    // row range FindTransferSymbols and TransferReelTo use on set 0.
                    for (int iSymbolIdx = 1; iSymbolIdx < pSet.GetNumberOfVisibleRowsForReel(iReelIdx) + 1; ++iSymbolIdx)
                    {
                        // A position qualifies if set 0's resulting symbol or its final symbol is
                        // transferable. In either case the final set-0 symbol is the one copied.
                        if ((IsTransferrableSymbol(iResultingSpinSymbols[0][iReelIdx][iSymbolIdx].GetIndex())
                            || IsTransferrableSymbol(iFinalSpinSymbols[0][iReelIdx][iSymbolIdx].GetIndex())))
                        {      
                            //Copy the transfer symbol from the big set to the small set.
                            iFinalSpinSymbols[iSetIdx][iReelIdx][iSymbolIdx] = iFinalSpinSymbols[0][iReelIdx][iSymbolIdx];

                            // Records the copied symbol separately as well, so transferred
                            // positions stay distinguishable from symbols the small set landed on
                            // by itself.
                            iTransferredSymbols[iSetIdx][iReelIdx][iSymbolIdx] = iFinalSpinSymbols[0][iReelIdx][iSymbolIdx];

                            // Mirrors the new symbol into that set's dummy reel set so its
                            // displayed symbol type matches the overwritten final result.
                            dummyReelSets[iSetIdx].SetSymbolType(iReelIdx, iSymbolIdx, iFinalSpinSymbols[iSetIdx][iReelIdx][iSymbolIdx].GetIndex());
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Updates the sample pointer bonus tally.
        /// </summary>
        protected void UpdateFSTallyBonus()
        {
            // Waits for any queued dummy-timer delay before handing control back to the payout
            // flow.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Called when the FS trans out mode begins.
        /// </summary>
        protected void InitFSTransOut()
        {
            // All fades below are scheduled relative to this one timestamp, in 500 ms steps. The
            // multiplier fades out at +0, reels and the fake plate change at +1500, and the intro
            // sprite and reel frames change at +2000.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iReelID = 0;

            if (!bInstaSpinsEnabled)
            {
                if (GetMultiplierForFreeSpins() > 1)
                {
                    // The multiplier display is faded only when a multiplier above 1 applies, the
                    // case in which it would be showing.
                    pSprite_FSMultiplierText.QueueFade(fTime, 1.0f, 0.0f, 500.0f);
                    pSprite_FSMultiplierFont.QueueFade(fTime, 1.0f, 0.0f, 500.0f);
                }

                // Music stops over 125 ms (25 × 5), well before the rest of the timeline.
                pSlotCelebrationManager.StopFreeSpinMusic(25.0f * 5.0f);

                assetMap_EpicMonopoly.pSample_Elev_M_Ending.Play();

                pSprite_FreeSpinsIntro.QueueFade(fTime + 500.0f * 4.0f, 1.0f, 0.0f, 500.0f);

                FadeOutBaseReels(bInstaSpinsEnabled ? 5.0f : 500.0f, fTime + 500.0f * 3.0f);

                //Fade in the fake ReelSpin Plate.
                pSprite_FakePlateOnEverything.QueueFade(fTime + 500.0f * 3.0f, 0.0f, 1.0f, 500.0f);

                // Five reel frames are handled here. Pending actions are cleared first so earlier
                // queued fades cannot fight the new ones. Frame 1 fades to hidden and every other
                // frame fades to fully visible, each starting from its current fade level.
                for(iReelID = 0; iReelID < 5; ++iReelID)
                {
                    pSprites_ReelFrame[iReelID].ClearActionsQueue();

                    if(iReelID == 1)
                    {
                        pSprites_ReelFrame[iReelID].QueueFade(fTime + 500.0f * 4.0f, pSprites_ReelFrame[iReelID].GetFadeLevel(), 0.0f, bInstaSpinsEnabled ? 5.0f : 500.0f);
                    }
                    else
                    {
                        pSprites_ReelFrame[iReelID].QueueFade(fTime + 500.0f * 4.0f, pSprites_ReelFrame[iReelID].GetFadeLevel(), 1.0f, bInstaSpinsEnabled ? 5.0f : 500.0f);
                    }
                }

            }

            if (!bInstaSpinsEnabled)
            {
                // Holds UpdateFSTransOut for 2500 ms so the timeline above can play. On an insta
                // spin no wait is queued.
                pSprite_DummyTimer.QueueDummyAction(fTime, 500.0f * 5.0f);
            }

			// The countup starts from the wheel-chain total as it stood before this free-spin
			// round. The round's win is added right after, so the countup call must stay before
			// that addition.
			pSlotCelebrationManager.DoPrePayCountup(lTotalWinFromWheelChain, 500.0f, fTime);

			// Example: a wheel-chain total of 1000 and a free-spin win of 400 counts up from 1000,
			// then stores 1400 for later payouts.
			lTotalWinFromWheelChain += m_i64FreeSpinWinAmount;
        }

        /// <summary>
        /// Updates the FS trans out.
        /// </summary>
        protected void UpdateFSTransOut()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                // Hides the fake plate that InitFSTransOut faded in, once its timeline is over.
                pSprite_FakePlateOnEverything.SetFadeLevel(0.0f);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Called when the after transition bonus mode begins.
        /// </summary>
        protected void InitAfterTransitionBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // A short 250 ms pause between bonuses, skipped on insta spins.
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fTime, 250.0f);
            }
        }

        /// <summary>
        /// Updates the after transition bonus.
        /// </summary>
        protected void UpdateAfterTransitionBonus()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Searches through the reel sets for transferrable symbols.
        /// </summary>
        protected virtual void FindTransferSymbols()
        {
            int iActiveSetID = 0;
            int iReelIdx = 0;
            int iRowIdx = 1;

            // Only the large set 0 is scanned. The flags are indexed by that set's reel and row.
            HydraReelSet pActiveSet = pListReelSets.At(iActiveSetID);

            //Find the wonder icons to transfer.
            for (iReelIdx = 0; iReelIdx < pActiveSet.GetNumberOfReels(); ++iReelIdx)
            {
                // Every visible position is written to true or false, so flags from a previous
                // spin never linger for positions in this range.
                for (iRowIdx = 1; iRowIdx < pActiveSet.GetNumberOfVisibleRowsForReel(iReelIdx) + 1; ++iRowIdx)
                {
                    HydraSymbol pSymbol = pActiveSet.GetHydraSymbolImage(iReelIdx, iRowIdx);

                    if (IsTransferrableSymbol(pSymbol.GetIndex()))
                    {
                        bIsTransferrableSymbol[iReelIdx][iRowIdx] = true;
                    }
                    else
                    {
                        bIsTransferrableSymbol[iReelIdx][iRowIdx] = false;
                    }
                }
            }
        }

        /// <summary>
        /// Transfers the given reel to a smaller set.
        /// </summary>
        /// <param name="fTime">The time to start the actions on the transfer sprites.</param>
        /// <param name="iSetID">The set the reel is being transferred down to.</param>
        /// <param name="iReelID">The reel to transfer down.</param>
        protected virtual void TransferReelTo(float fTime, int iSetID, int iReelID)
        {
            // During a skill stop no transfer sprites are set up at all, so no transfer animation
            // follows.
            if (m_bDoingSkillStop)
                return;

            HydraReelSet pBigSet = pListReelSets.At(0);

            HydraReelSet pSet = pListReelSets.At(iSetID);

            HydraSymbol pSymbol;
            float fScale;

            //Transfer only the wonder icons.
            for (int iRowIdx = 1; iRowIdx < pBigSet.GetNumberOfVisibleRowsForReel(iReelID) + 1; ++iRowIdx)
            {
                pSymbol = pBigSet.GetReel(iReelID).GetReelSymbol(iRowIdx);

                // The scale shrinks the big-set symbol to the target cell's height. Example: a
                // 100-unit target and a 200-unit source give 0.5, and then 0.505 after the 1%
                // enlargement.
                fScale = pSet.GetHydraSymbolImage(iReelID, iRowIdx).GetSymbolHeight() / pSymbol.GetSymbolHeight();

                //1% bigger to hide the seams (just a little). Do this before the transferring animation.
                fScale *= 1.01f;

                // Non-transferable symbols are skipped. Their scale is computed but unused.
                if (IsTransferrableSymbol(pSymbol.GetIndex()))
                {
                    pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].CreateFromAnimatingComposition(pSymbol.GetAnimatingComposition().Clone());

                    if (!bInstaSpinsEnabled)
                    {
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].SetFadeLevel(0.0f);
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].SetMidPosition(pSymbol.GetMidPosition());

                        //Set up the transfer actions queue.
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].QueueFade(fTime, pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].GetFadeLevel(), 1.0f, 0.0f);
                        // The sprite appears at once (a zero-length fade to 1), then moves from
                        // the big-set position to the small-set cell and scales from 1 to fScale,
                        // both over 300 ms starting at fTime.
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].QueueMove(fTime, pSymbol.GetMidPosition(), GetSymbolMidPosition(iSetID, iReelID, iRowIdx), 300.0f);
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].QueueScale(fTime, 1.0f, fScale, 300.0f);
                    }
                    else
                    {
                        //Skip the transfer animation on a InstaSpin, but set the position of the transfer symbol
                        //so that it will be ready for the MC Changed event.
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].SetFadeLevel(1.0f);
                        // On an insta spin the sprite jumps directly to its end state: fully
                        // visible, at the target cell, already scaled.
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].SetMidPosition(GetSymbolMidPosition(iSetID, iReelID, iRowIdx));
                        pSprites_TransferSymbols[iSetID][iReelID][iRowIdx].SetScale(fScale);
                    }
                }
            }
        }

        /// <summary>
        /// Transfers all the reels to a set.
        /// </summary>
        protected virtual void TransferReelsTo(float fTime, int iSetID)
        {
            // Loops over the game-wide reel count, not the target set's own reel count.
            for (int iReelIdx = 0; iReelIdx < iNumberOfReels; ++iReelIdx)
            {
                TransferReelTo(fTime, iSetID, iReelIdx);
            }
        }

        /// <summary>
        /// Selects which small sets the reels need to go down to.
        /// </summary>
        protected virtual void TransferReelsToSmallSets(float fTime)
        {
            // Sets 2 to 4 are the same range CalculateEndResultsForSpin writes transferred symbols
            // into. All of them start transferring at the same fTime.
            for (int iSetID = 2; iSetID <= 4; ++iSetID)
            {
                TransferReelsTo(fTime, iSetID);
            }
        }

        /// <summary>
        /// Plays the transfer sound.
        /// </summary>
        /// <param name="fTime">The time to start the transfer sound.</param>
        protected virtual void PlayTransferSound(float fTime)
        {
            // The sound is queued on the dummy timer, and is skipped for insta spins and skill
            // stops, which also show no transfer animation.
            if (!bInstaSpinsEnabled && !m_bDoingSkillStop)
            {
                pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_EpicMonopoly.pSample_SUPER_SYMBOL_TRANSFER);
            }
        }

        /// <summary>
        /// Starts the storyboard music.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // Storyboard music is left alone during free spins or when no storyboard sample is
            // set. The intro fade-out below still runs in every case.
            if (!IsDoingFreeSpins && m_pSampleStoryBoardMusic != null)
            {
                // Clearing the sound timer cancels a fade-out that StopStoryboardMusic may have
                // queued, so restarting within that delay keeps the music playing.
                pSprite_SoundTimer.ClearActionsQueue();

                // A stopped track fades in to 100. A playing but quieter track fades from its
                // current volume up to 100. A track already at full volume is untouched.
                if(!m_pSampleStoryBoardMusic.IsPlaying())
                {
                    m_pSampleStoryBoardMusic.SetFadeIn(fFadeInTime, 100.0f, 2);
                }
                else
                {
                    if (m_pSampleStoryBoardMusic.GetVolume() < 100)
                    {
                        m_pSampleStoryBoardMusic.SetFade(fFadeInTime, m_pSampleStoryBoardMusic.GetVolume(), 100);
                    }
                }
            }

            FadeOutIntro(fFadeInTime);
        }

        /// <summary>
        /// Fades out the intro music.
        /// </summary>
        /// <param name="fFadeTime">The fade time.</param>
        protected override void FadeOutIntro(float fFadeTime)
        {
            if (bSampleIntroPlaying)
            {
                // The flag is cleared before queuing, so repeated calls queue only one intro
                // fade-out.
                bSampleIntroPlaying = false;
                
                pSprite_IntroMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fFadeTime, m_pSampleIntro, true);
            }
        }

        /// <summary>
        /// Stops the storyboard music.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_pSampleStoryBoardMusic != null &&
                 m_pSampleStoryBoardMusic.IsPlaying(0))
            {
                // The fade-out is delayed by 5 seconds and lasts 500 ms. StartStoryboardMusic
                // clears this queue, so a new spin inside that window cancels it.
                pSprite_SoundTimer.QueueFadeOutSound(fTime + 5000.0f, 500.0f, m_pSampleStoryBoardMusic, true);
            }
        }

        /// <summary>
        /// Call the reel spin function and skip to end
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            // Callers that have already announced the spin pass false to avoid a second
            // SpinStarted event.
            if (bBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount,
                                    m_iNumberOfPaylines,
                                    m_iBetPerLine,
                                    m_iMaxBetPerLine,
                                    GetTotalBetAmount(true),
                                    GetMaxTotalBetAmount(true),
                                    IsDoingFreeSpins || !PaidForSpin(), //bUseCredits
                                    GetTotalFeatureBet(),
                                    m_iLinesPerBet));
            }

            // A 5 ms fade makes the music start almost instantly for insta spins.
            StartStoryboardMusic(5.0f);

            SpinActiveReels();

            // Right after spinning, every reel of every active set is reported as landed, so
            // results resolve without waiting for reel animations. Inactive sets are skipped.
            for(int iR = 0; iR < pListReelSets.Size(); ++iR)
            {
                if (pListReelSets.At(iR).GetIsActive())
                {
                    for (int iReel = 0; iReel < pListReelSets.At(iR).GetNumberOfReels(); ++iReel)
                    {
                        pListReelSets.At(iR).HandleReelLandedEvent(iReel);
                    }
                }
            }

        }

        /// <summary>
        /// Start the music for the free spins.
        /// </summary>
        protected void DoClickToStartClicked()
        {
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        protected HydraPaylineRenderer GetPaylineRenderer()
        {
            // A new renderer is built on each call, using the base asset map's payline and paybox
            // drawables and an 8-unit line thickness.
            HydraPaylineRendererHD pRetVal = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            pRetVal.SetPaylineThickness(8.0f);

            return pRetVal;
        }

        /// <summary>
        /// Returns true if the sample for reel 4 should play.
        /// </summary>
        protected virtual bool ShouldPlaySmallReelStopSound(int iSetID, int iReelID)
        {
            bool bRetVal = false;

            // Any active anticipation flag or a possible bonus enables the stop sound. Set 4
            // always gets it.
            if (bDoingAnticipationOnSet[iSetID] ||
                 bDoingSetAnticipation ||
                 m_bDoingAnticipation ||
                 IsBonusPossible(iSetID, iReelID) ||
                 iSetID == 4)
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        #region Wheel Chain
        /// <summary>
        /// Returns the per-frame rotation change for a wheel that accelerates from rest over the
        /// first half of a stored spin. Halving both distance and time and applying d = ½at² gives
        /// a = 2d/t², which is then scaled by the frame's delta time.
        /// </summary>
        private float GetRotationAcceleration()
        {
            float fChangeInDegrees = fStoredDistance / 2.0f; //These must estimate the intital acceleration
            // Dividing by 2000 takes half the stored time and converts it from milliseconds to
            // seconds.
            float fChangeInTime = fStoredSpinTime / 2000.0f;
            float fIntialAcceleration = 0.0f;
            float fAverageAcceleration = fChangeInDegrees / fChangeInTime;

            // Example: distance 720 and time 4000 give d = 360 and t = 2. Then 360/2 = 180,
            // doubled to 360, divided by 2 gives 180 degrees/s². At a 0.016 delta that is 2.88 per
            // frame.
            fAverageAcceleration *= 2.0f;
            fAverageAcceleration -= fIntialAcceleration;
            fAverageAcceleration /= fChangeInTime; //In degrees / second squared at this point
            fAverageAcceleration *= fGameDeltaTime;

            return fAverageAcceleration;
        }

        /// <summary>
        /// Cheat path that picks the wheel stop from the mouse position, then applies the same
        /// prize and multiplier rules a normal stop would use.
        /// </summary>
        private void GenerateEpicWheelResultsBasedOnCheat()
        {
            // Both points are scaled by the same per-axis factors, so the offset between them is
            // in one consistent coordinate space before taking the angle.
            float xDiff = (PhantomUtil.GetCurrentMouseCoord().x * 2048.0f) - (pSprite_WheelRotator.GetMidPosition().x * 2048.0f);
            float yDiff = (PhantomUtil.GetCurrentMouseCoord().y * 1152.0f) - (pSprite_WheelRotator.GetMidPosition().y * 1152.0f);
            float fMouseAngle = Mathf.Atan2(yDiff, xDiff) * Mathf.Rad2Deg;

            fMouseAngle = ConvertAtanResults(fMouseAngle);

            // Converts the sprite's rotation into an offset in 0–360 (or above, for negative
            // rotations), which the modulo below wraps.
            float fWheelRot = Mathf.Abs((pSprite_WheelRotator.GetRotation() % 360.0f) - 360.0f);

            // Twelve 30-degree segments give indices 0 to 11. Example: a mouse angle of 100 and a
            // wheel rotation of 30 give 100 + 330 = 430, then 70 after the modulo, then index 2.
            iWheelIndices[iSpin] = (int)((fMouseAngle + fWheelRot) % 360.0f / 30.0f);

            iWheelPrizes[iSpin] = (this.mathModel as EpicMonopolyMathModel).GetPrizeForWheelStop(iWheelIndices[iSpin]);

            // Positive math values are credit prizes. -201 and -202 double the multiplier instead.
            // Any other non-positive value changes nothing.
            if (iWheelPrizes[iSpin] > 0)
            {
                // The prize is scaled by the accumulated wheel multiplier and the bet per line
                // before being added to the bonus win.
                iWheelPrizes[iSpin] *= (iWheelMultiplier * this.m_iBetPerLine);
                m_i64BonusWinAmount += iWheelPrizes[iSpin];

                // A credit prize consumes the multiplier built up by earlier doubling stops.
                iWheelMultiplier = 1;
            }
            else if (iWheelPrizes[iSpin] == -201
                     || iWheelPrizes[iSpin] == -202)
            {
                // Doubling compounds: two such stops in a row give ×4 on the next credit prize.
                iWheelMultiplier *= 2;
                ++iMacroSpinsWon;
            }
        }

        /// <summary>
        /// Rotates the -180..180 Atan2 result by 90 degrees into 0..360. Example: -90 becomes (360
        /// - 90 + 90) % 360 = 0, and 45 becomes 135.
        /// </summary>
        private float ConvertAtanResults(float fMouseAngle)
        {
            // Positive inputs top out at 270 after the shift, so only the other branch needs
            // wrapping.
            if (fMouseAngle > 0.0f)
            {
                return fMouseAngle + 90.0f;
            }
            else
            {
                return (360.0f + fMouseAngle + 90.0f) % 360.0f;
            }
        }

        #endregion

        #region Bonus Triggers
        /// <summary>
        /// Cycles the cheat die through 1 to 6 (6 wraps to 1), updates the cheat window label and
        /// re-arms roll cheating.
        /// </summary>
        private void ChangeDiceRollLeft(ButtonEvent e)
        {
            ++iCheatLeftDice;

            if (iCheatLeftDice > 6) iCheatLeftDice = 1;

            pCheatWindow.SetCheatText(iCheatLeftDiceID, "Left Dice: " + iCheatLeftDice.ToString());
            boardController.ActivateRollCheating();
        }

        /// <summary>
        /// Same cycle as the left die, for the right die.
        /// </summary>
        private void ChangeDiceRollRight(ButtonEvent e)
        {
            ++iCheatRightDice;

            if (iCheatRightDice > 6) iCheatRightDice = 1;

            pCheatWindow.SetCheatText(iCheatRightDiceID, "Right Dice: " + iCheatRightDice.ToString());
            boardController.ActivateRollCheating();
        }

        private void HandleSubmitDice(ButtonEvent e)
        {
            // Sends the current cheat dice pair as the next roll. Cheating is then re-armed so
            // later rolls keep using these values.
            boardController.SubmitNextRoll(iCheatLeftDice, iCheatRightDice);
            boardController.ActivateRollCheating(); //Restart with current Cheating numbers after
        }

        /// <summary>
        /// Adds the free spins bonus to queue.
        /// </summary>
        /// <param name="theQueue"></param>
        protected void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Builds two queue entries sharing the stored free-spin count: a FREE_SPINS task (ID
            // 4) and a BONUS task (ID 5).
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonus.iUniqueID = 4;
            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.iFreeSpinCount = iStoredFreeSpins;

            theQueue.PushFront(bonus);

            BonusInformation fsBonus = new BonusInformation();
            fsBonus.bHideHUDItems = false;
            fsBonus.eTaskType = BonusRoundTasks.BONUS;
            fsBonus.iUniqueID = 5;
            fsBonus.fTimeToShowTriggered = 0;
            fsBonus.fTimeToTransitionOutOf = 0;
            fsBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            fsBonus.bNeedsToShowPaylineInfo = false;
            fsBonus.iFreeSpinCount = iStoredFreeSpins;

            // Because both are pushed to the front, the ID 5 bonus ends up ahead of the ID 4
            // free-spins entry and runs first.
            theQueue.PushFront(fsBonus);
        }

        /// <summary>
        /// Adds the retrigger bonus to queue.
        /// </summary>
        /// <param name="theQueue"></param>
        protected void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = 95; //Use 95 so as not to get confused with bonus id 9
            // Timing comes from the per-ID lookups, unlike the other entries in this file, which
            // use zero times.
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // Placement is left to AddBonusToQueue rather than forcing the entry to the front.
            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// Adds the epic chance bonus to queue.
        /// </summary>
        /// <param name="theQueue"></param>
        private void AddEpicChanceBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = 1; //The array index must match the game stop ids
            bonus.fTimeToShowTriggered = 0;
            bonus.fTimeToTransitionOutOf = 0;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            bonus.bNeedsToShowPaylineInfo = true;

            // Pushed to the front so Epic Chance runs before anything already queued.
            theQueue.PushFront(bonus);
        }

        #region Epic Chance Bonus
        private void InitEpicChanceBonus()
        {
            // Five cards: each is made clickable again and reset to its first tile before a new
            // round.
            for (int iCardIdx = 0; iCardIdx < 5; ++iCardIdx)
            {
                pPalette_EpicChanceButtons.SetChildActive(iCardIdx, true);
                pSprites_EpicChanceDisplayingCard[iCardIdx].SetCurrentTile(0);
            }

            // The full payout and any follow-on bonuses are decided here, before the player picks
            // a card.
            SetupEpicChanceBonusPrizesAndWinAmount();

            iEpicChanceSubstate = 1;

            if(bInstaSpinsEnabled)
            {
                // Substate 7 adds the win and pays out once the dummy timer is clear, skipping
                // every animation state.
                iEpicChanceSubstate = 7; //Skip straight to payout during INSTAs
            }
        }

        private void PurgePreviousPrizes()
        {
            // Resets the bonus win and removes saved-queue entries with IDs 2, 4 or 5. IDs 4 and 5
            // are the free-spin entries AddFreeSpinsBonusToQueue creates.
            m_i64BonusWinAmount = 0;

            for (int i = 0; i < theSavedQueue.Size(); ++i)
            {
                BonusInformation info = theSavedQueue.At(i);

                if ((info.iUniqueID == 2) || (info.iUniqueID == 4) ||
                     (info.iUniqueID == 5))
                {
                    theSavedQueue.RemoveAt(i);
                    // Stepping back after a removal keeps the element that shifted into slot i
                    // from being skipped.
                    --i;
                }
            }
        }

        private void SetupEpicChanceBonusPrizesAndWinAmount()
        {
            // The list needs at least five entries. All five become the reveal order, but only the
            // first one or two decide the payout.
            System.Collections.Generic.List<int> chancePicks = (this.mathModel as EpicMonopolyMathModel).GetChancePickList();
            int iMultiplier = chancePicks[0];
            int iCreditPrize = chancePicks[1];
            int iTempPrize = 0;

            iEpicChanceCurrentWinningPrize = -1;

            pList_EpicChancePrizes.Clear();

            for (int i = 0; i < 5; ++i)
            {
                pList_EpicChancePrizes.Add(chancePicks[i]);
            }

            // If the first pick is a pick-again multiplier (2, 3 or 5), the second pick is the
            // real prize. Otherwise the first pick is the prize at ×1.
            if (IsEpicChancePickAgainMultiplierPrize(iMultiplier))
            {
                iEpicChanceBonusMultiplier = iMultiplier;
                iEpicChanceBonusPrize = iCreditPrize;
            }
            else
            {
                iEpicChanceBonusMultiplier = 1;
                iEpicChanceBonusPrize = iMultiplier;
            }

            // Only credit prizes (200, 300 or 500) add credits. A -110 prize queues the
            // around-the-board bonus with 10 rolls. A -5, -10 or -25 prize queues that many free
            // spins.
            if (IsEpicChanceCreditsPrize(iEpicChanceBonusPrize))
            {
                iTempPrize = iEpicChanceBonusPrize;
            }
            else if (iEpicChanceBonusPrize == -110)
            {
                iNumberOfAroundTheBoardRolls = 10;

                boardController.SendNumSpins(iNumberOfAroundTheBoardRolls);

                AddAroundTheBoardBonus(theSavedQueue);
            }
            else if (iEpicChanceBonusPrize == -5 ||
                     iEpicChanceBonusPrize == -10 ||
                     iEpicChanceBonusPrize == -25)
            {
                iStoredFreeSpins = Mathf.Abs(iEpicChanceBonusPrize);

                AddFreeSpinsBonusToQueue(theSavedQueue);
            }

            m_i64BonusWinAmount += iEpicChanceBonusMultiplier * iWheelMultiplier * iTempPrize * m_iBetPerLine;
        }

        private void UpdateEpicChanceBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // The cheat window shows the remaining prize list on every frame, whatever the
            // substate.
            pCheatWindow.SetCheatText(iCheatShowCurrentEpicChancePrizeListID, GetCheatCurrentEpicChancePrizeListString());

            // Each state queues its animation length on the dummy timer. The next state runs only
            // after that wait ends.
            if (pSprite_EpicChanceDummyTimer.ActionsComplete())
            {
                switch (iEpicChanceSubstate)
                {
                    // Substate 3 has no case: it idles until HandleEpicChanceCardClicked sets 4.
                    case 1: //Intro Animation
                        if (!bInstaSpinsEnabled)
                        {
                            // The intro's duration is added to fTime, so the timer holds state 2
                            // until the intro finishes.
                            fTime += PlayEpicChanceIntro(fTime);
                            pSprite_EpicChanceDummyTimer.QueueDummyAction(fTime, 0.0f);
                        }

                        iEpicChanceSubstate = 2;
                        break;
                    case 2: //Invite Player to Select
                        if (!bInstaSpinsEnabled)
                        {
                            if (!pPalette_EpicChanceButtons.GetActive())
                            {
                                pPalette_EpicChanceButtons.SetActive(true);
                            }

                            assetMap_EpicMonopoly.pSample_en_US_ChancePickACard1.Play();
                            assetMap_EpicMonopoly.pSample_ChanceMusic.Loop(100.0f);

                            pSprite_EpicChancePickACard.ClearActionsQueue();
                            pSprite_EpicChancePickACard.QueueFade(fTime, 0.0f, 1.0f, 500.0f);

                            pSprite_EpicChancePickACardADD.ClearActionsQueue();
                            pSprite_EpicChancePickACardADD.SetPulseFade(fTime, 0.0f, 1.0f, 1000.0f);

                            pSprite_EpicChanceDummyTimer.QueueDummyAction(fTime, 0.0f);
                        }

                        iEpicChanceSubstate = 3;
                        break;
                    case 4: //Player Clicked a Prize so play prize animation
                        {
                            // Prizes are revealed in list order, whichever card was clicked.
                            iEpicChanceCurrentWinningPrize = pList_EpicChancePrizes.PopFront();

                            // The clicked card is deactivated, so it cannot be picked again and
                            // the grey reveal in state 5 skips it.
                            pPalette_EpicChanceButtons.SetChildActive(be_EpicChanceWinningCard.eventID, false);

                            fTime += PlayEpicChanceWinningCardAnim(fTime);
                            pSprite_EpicChanceDummyTimer.QueueDummyAction(fTime, 0.0f);

                            // A pick-again reveal returns to the invite state for another pick.
                            // Any other prize ends the picking.
                            if (IsEpicChancePickAgainMultiplierPrize(iEpicChanceCurrentWinningPrize))
                            {
                                iEpicChanceSubstate = 2;
                            }
                            else
                            {
                                pPalette_EpicChanceButtons.SetActive(false);

                                iEpicChanceSubstate = 5;

                                // Counts up the win computed at setup, starting after the winning
                                // card's animation.
                                pSlotCelebrationManager.DoPrePayCountup(m_i64BonusWinAmount, 500.0f, fTime);
                            }
                        }

                        break;
                    case 5: //End, play grey prizes and outro animation
                    {
                        // The grey cards start after a 1-second pause, and their reveal is
                        // followed by a 2-second hold.
                        fTime += 1000.0f;

                        fTime += PlayEpicChanceGreyPrizesAnim(fTime);
                        fTime += 2000.0f;
                        pSprite_EpicChanceDummyTimer.QueueDummyAction(fTime, 0.0f);

                        iEpicChanceSubstate = 6;
                        break;
                    }
                    case 6:
                    {
                        assetMap_EpicMonopoly.pSample_ChanceMusic.Stop();
                        assetMap_EpicMonopoly.pSample_ChanceMusicEnd.Play();

                        fTime += PlayEpicChanceOutro(fTime);

                        pSprite_EpicChanceDummyTimer.QueueDummyAction(fTime, 0.0f);

                        iEpicChanceSubstate = 7;
                        break;
                    }
                    case 7:
                    {
                        // The Epic Chance win joins the wheel-chain total before payout. Substate
                        // 8 has no case, so nothing further runs.
                        lTotalWinFromWheelChain += m_i64BonusWinAmount;

                        CheckPayoutStatus();

                        iEpicChanceSubstate = 8;
                        break;
                    }
                }
            }
        }

        /// <summary>
        /// Returns the intro's length, taken from the cards-intro composition.
        /// </summary>
        private float PlayEpicChanceIntro(float fTime)
        {
            float fStartTime = fTime;

            pSprite_EpicChanceBackground.QueuePlaySound(fTime, assetMap_EpicMonopoly.pSample_ChanceIntroAnimationSFX, false);
            pSprite_EpicChanceBackground.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_EpicChanceIntro.Clone());
            pSprite_EpicChanceBackground.SetMidPosition(pPoint_WorldMid);
            pSprite_EpicChanceBackground.SetFadeLevel(1.0f);
            // The background animation starts at the current time, not at fTime.
            pSprite_EpicChanceBackground.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

            pSprite_EpicChanceCardsIntro.SetFadeLevel(1.0f);
            pSprite_EpicChanceCardsIntro.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
            pSprite_EpicChanceCardsIntro.SetCurrentTile(0);
            pSprite_EpicChanceCardsIntro.Update();
            fTime += pSprite_EpicChanceCardsIntro.GetAnimatingComposition().GetAnimationDuration();

            return fTime - fStartTime;
        }

        private float PlayEpicChanceWinningCardAnim(float fTime)
        {
            PhantomSample pAppropriateSample = null;
            float fStartTime = fTime;

            // The clicked button's event ID doubles as the card index into all the per-card sprite
            // arrays.
            int iWinningCardID = be_EpicChanceWinningCard.eventID;

			pSprites_EpicChanceCardsFont[iWinningCardID].SetFont(assetMap_EpicMonopoly.pFont_ChanceCard);
	        pSprites_EpicChanceCardsFont[iWinningCardID].SetText(GetEpicChanceTextForPrize(iEpicChanceCurrentWinningPrize));

            pSprites_EpicChanceCardPrizes[iWinningCardID].QueueChangeTilemap(fTime, assetMap_EpicMonopoly.pTileMap_ChanceCard);
            pSprites_EpicChanceCardPrizes[iWinningCardID].SetCurrentTile(GetEpicChanceFrameForPrize(iEpicChanceCurrentWinningPrize));

            pSprites_EpicChanceDisplayingCard[iWinningCardID].CreateFromAnimatingAEComposition(pSprites_EpicChanceWinningCard[iWinningCardID].GetAnimatingAEComp());
            pSprites_EpicChanceDisplayingCard[iWinningCardID].QueueStartAnimation(fTime);
            fTime += pSprites_EpicChanceDisplayingCard[iWinningCardID].GetAnimatingComposition().GetAnimationDuration();
            
            if (IsEpicChanceCreditsPrize(iEpicChanceCurrentWinningPrize))
            {
                pAppropriateSample = assetMap_EpicMonopoly.pSample_ChanceNumberReveal;
            }
            else if (IsEpicChancePickAgainMultiplierPrize(iEpicChanceCurrentWinningPrize))
            {
                // Unity's integer Random.Range excludes its upper bound, so only cases 0 to 2
                // occur.
                switch (UnityEngine.Random.Range(0, 3))
                {
                    case 0: pAppropriateSample = assetMap_EpicMonopoly.pSample_en_US_PickAgain1; break;
                    case 1: pAppropriateSample = assetMap_EpicMonopoly.pSample_en_US_PickAgain2; break;
                    case 2: pAppropriateSample = assetMap_EpicMonopoly.pSample_en_US_PickAgain3; break;
                    default: break;
                }
            }
            else if (iEpicChanceCurrentWinningPrize == -25)
            {
                pAppropriateSample = assetMap_EpicMonopoly.pSample_en_US_FreeSpins25;
            }
            else
            {
                pAppropriateSample = assetMap_EpicMonopoly.pSample_en_US_AroundTheBoardRolls10;
            }

            pSprites_EpicChanceDisplayingCard[iWinningCardID].QueuePlaySound(fTime, pAppropriateSample, false);

            // The returned duration covers the card animation, the voice or reveal sample and a
            // 250 ms tail.
            fTime += pAppropriateSample.GetSampleLength() + 250.0f;

            return fTime - fStartTime;
        }

        /// <summary>
        /// Reveals the prizes still in the list on every card left unclicked, in card order, using
        /// the grey font and tilemap.
        /// </summary>
        private float PlayEpicChanceGreyPrizesAnim(float fTime)
        {
            float fStartTime = fTime;

            for (int i = 0; i < 5; ++i)
            {
                if (pPalette_EpicChanceButtons.GetChildActive(i))
                {
                    // Each grey card restarts at the same start time, so they all animate
                    // together. The returned length is that of the last active card, or 0 if none
                    // remain.
                    fTime = fStartTime;

                    int iGreyCardPrize;
                    
                    iGreyCardPrize = pList_EpicChancePrizes.PopFront();

                    pSprites_EpicChanceCardsFont[i].SetFont(assetMap_EpicMonopoly.pFont_ChanceCardGrey);
                    pSprites_EpicChanceCardsFont[i].SetText(GetEpicChanceTextForPrize(iGreyCardPrize));

                    pSprites_EpicChanceCardPrizes[i].QueueChangeTilemap(fTime, assetMap_EpicMonopoly.pTileMap_ChanceCardGrey);
                    pSprites_EpicChanceCardPrizes[i].SetCurrentTile(GetEpicChanceFrameForPrize(iGreyCardPrize));

                    pSprites_EpicChanceDisplayingCard[i].CreateFromAnimatingAEComposition(pSprites_EpicChanceLosingCard[i].GetAnimatingAEComp());
                    pSprites_EpicChanceDisplayingCard[i].QueueStartAnimation(fTime);
                    fTime += pSprites_EpicChanceDisplayingCard[i].GetAnimatingComposition().GetAnimationDuration();
                }
            }

            return fTime - fStartTime;
        }

        /// <summary>
        /// Returns 500 ms of card fade plus the outro composition's length. The outro starts after
        /// the fade.
        /// </summary>
        private float PlayEpicChanceOutro(float fTime)
        {
            float fStart = fTime;
            float fDuration = 500.0f;

            pSprite_EpicChanceCardsIntro.QueueFade(fTime, pSprite_EpicChanceCardsIntro.GetFadeLevel(), 0.0f, fDuration);
            fTime += fDuration;

            pSprite_EpicChanceBackground.CreateFromAnimatingAEComposition(assetMap_EpicMonopoly.aeComp_EpicChanceOutro.Clone());
            pSprite_EpicChanceBackground.SetMidPosition(pPoint_WorldMid);
            pSprite_EpicChanceBackground.SetFadeLevel(1.0f);
            pSprite_EpicChanceBackground.QueueStartAnimation(fTime);

            fTime += pSprite_EpicChanceBackground.GetAnimatingComposition().GetAnimationDuration();

            return fTime - fStart;
        }

        /// <summary>
        /// Advances the timer, background, intro cards, prompt sprites and card buttons each frame.
        /// </summary>
        private void UpdateEpicChanceGFX()
        {
            pSprite_EpicChanceDummyTimer.Update();
            pSprite_EpicChanceBackground.Update();
            pSprite_EpicChanceCardsIntro.Update();
            pSprite_EpicChancePickACard.Update();
            pSprite_EpicChancePickACardADD.Update();
            pPalette_EpicChanceButtons.Update();
        }

        /// <summary>
        /// Draws the background, intro cards and the two prompt sprites, in that order.
        /// </summary>
        private void RenderEpicChanceGFX()
        {
            pSprite_EpicChanceBackground.Draw();
            pSprite_EpicChanceCardsIntro.Draw();
            pSprite_EpicChancePickACard.Draw();
            pSprite_EpicChancePickACardADD.Draw();
        }

        private void HandleEpicChanceCardClicked(ButtonEvent e)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Clicks are ignored while the dummy timer still has queued actions, so a pick cannot
            // land during an animation.
            if (pSprite_EpicChanceDummyTimer.ActionsComplete())
            {
                be_EpicChanceWinningCard = e;

                assetMap_EpicMonopoly.pSample_ChancePick.Play();

                pSprite_EpicChancePickACard.QueueFade(fTime, 1.0f, 0.0f, 500.0f);

                pSprite_EpicChancePickACardADD.EndPulseFade(0.0f);

                // Moves from the idle state 3 to the reveal in the next UpdateEpicChanceBonus
                // pass.
                iEpicChanceSubstate = 4;
            }
        }

        /// <summary>
        /// Maps a prize value to a card tile index. Values outside the four groups, such as -5 or
        /// -10, give -1.
        /// </summary>
        private int GetEpicChanceFrameForPrize(int iPrizeValueFromMath)
        {
            if (iPrizeValueFromMath == -110)  return 0;
            if (iPrizeValueFromMath == -25) return 1;
            if (IsEpicChancePickAgainMultiplierPrize(iPrizeValueFromMath)) return 2;
            if (IsEpicChanceCreditsPrize(iPrizeValueFromMath)) return 3;

            return -1;        
        }

        private string GetEpicChanceTextForPrize(int iPrizeValueFromMath)
        {
            if (IsEpicChancePickAgainMultiplierPrize(iPrizeValueFromMath))
            {
                return iPrizeValueFromMath.ToString() + "x";
            }
            else if (IsEpicChanceCreditsPrize(iPrizeValueFromMath))
            {
                // Credit text includes the wheel multiplier and bet per line, but not the Epic
                // Chance multiplier. Example: 500 × 2 × 10 = 10000 pennies, formatted and
                // abbreviated.
                return HydraUtil.GetFormattedNumberStringFromPennies(iPrizeValueFromMath * iWheelMultiplier * m_iBetPerLine, true, m_iBetPerLine >= 100, bAbbreviate: true, iAbbreviationDecimals: 1, bShowAsCash: ShowAsCash);
            }

            // Prizes other than credits and multipliers show no text, since their card tile
            // carries the meaning.
            return string.Empty;
        }

        /// <summary>
        /// True only for 200, 300 or 500. The setup, frame, text and sample choices all branch on
        /// this test.
        /// </summary>
        private bool IsEpicChanceCreditsPrize(int iPrizeValueFromMath)
        {
            if(iPrizeValueFromMath == 200 || iPrizeValueFromMath == 300 || iPrizeValueFromMath == 500)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for 2, 3 or 5. These values act as multipliers at setup and as pick-again
        /// cards during reveals.
        /// </summary>
        private bool IsEpicChancePickAgainMultiplierPrize(int iPrizeValueFromMath)
        {
            if (iPrizeValueFromMath == 2 || iPrizeValueFromMath == 3 || iPrizeValueFromMath == 5)
            {
                return true;
            }

            return false;
        }

        #endregion

        #endregion

        /// <summary>
        /// Fades in and out of free spins mode.
        /// </summary>
        public override void UpdateTransitionOutOfFreeSpinMode()
        {
			float transitionOutOfFreeSpinModeDuration = GetTransitionOutOfFreeSpinModeDuration();
			// Insta spins shorten the wait to 5 ms.
			if (bInstaSpinsEnabled)
				transitionOutOfFreeSpinModeDuration = 5.0f;
		
            // Elapsed time is measured from m_fStateUpdateTimer, which is not set in this method.
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > transitionOutOfFreeSpinModeDuration)
            {
                // Free-spin mode is cleared before the stats update and the FreeSpinsEnded
                // broadcast run.
                IsDoingFreeSpins = false;

                AdjustFreeSpinStats();

                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));

                ClearWinningLines();
                CalibrateNormalSpins();

                // Clearing the paid-out flag before CheckPayoutStatus lets the normal-spin payout
                // flow run again.
                m_bPaidOutThisSpin = false;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Performs memory cleanup
        /// </summary>
        protected override void Dispose()
        {
            // Base cleanup runs first, then this class's dummy reel sets are disposed and the
            // array is dropped.
            base.Dispose();

            for (int i = 0; i < dummyReelSets.Length; ++i)
            {
                dummyReelSets[i].Dispose();
            }
            dummyReelSets = null;

            // Stops the two looping samples so they do not keep playing after disposal.
            assetMap_EpicMonopoly.pSample_Elev_M_Loop.Stop();
            assetMap_EpicMonopoly.pSample_EpicReelSpinLoop.Stop();
        }
    }
}

using UnityEngine;
using RENNOTIA.Phoenix.Sound;
using TMPro;
using RENNOTIA.Foundation.Slot.Hydra;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay 


{
    public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
	{

        private void EnterCareerDayAnimatePickSubstate(float startTime)
        {
			float currentTime = startTime;

			// flip character animation if not playing right side up
			if (!pSprite_CareerDayCharacter1.IsAnimationPlaybackFlipped())
			{
				pSprite_CareerDayCharacter1.FlipAnimationPlayback();
				pSprite_CareerDayCharacter2.FlipAnimationPlayback();
			}

			// fade down in text bubble
			pSprite_CareerDayTextBubble.QueueFade(currentTime, 1.0f, 0.0f, 0);

            // after a short delay...
            currentTime += 200;

			// start the selected character responding
			pSprite_CareerDayCharacter1.QueueStartAnimation(currentTime);
			pSprite_CareerDayCharacter2.QueueStartAnimation(currentTime);

			// wait till his animation is completed
			currentTime += pSprite_CareerDayCharacter1.GetAnimatingComposition().GetAnimationDuration();

			// fade the character out
			pSprite_CareerDayCharacter1.QueueFade(currentTime, 1.0f, 0.0f, 0);
			pSprite_CareerDayCharacter1.QueueStopAnimation(currentTime);
			pSprite_CareerDayCharacter2.QueueFade(currentTime, 1.0f, 0.0f, 0);
			pSprite_CareerDayCharacter2.QueueStopAnimation(currentTime);

			// set up the cards that weren't selected
			int numBackCards = 1;		// back cards start at 1 to account for selected card font
			// Card coordinate rects start at index 43 and are two apart per card, so card i uses
			// rect 43 + 2i whether or not it was picked.
			int iFontIndex = 43;

			for (int i = 0; i < 4; i++)
			{
				// if this isn't the selected card...
				if (i != nSelectedButtonId)
				{
					PhantomRect rect = new PhantomRect();
					rect = pAssetMap_GOL.coordLoader_Game.GetRect(iFontIndex);
					AnimatingAEComposition newComp = pAssetMap_GOL.pAEComp_PickEmCardShadow_AECompData.Clone();

					// add font for the prize
					PhantomFont fontCash = pAssetMap_GOL.font_PickCreditsWon;
					// Each unpicked card draws the next prize in the list, so the prize list order
					// decides what the other cards show; values are scaled by the bet per line and
					// shown as pennies.
					string stringCash = HydraUtil.GetFormattedNumberStringFromPennies(pPrizeList_CareerDayPrizes.GetNext().iPrizeValue * m_iBetPerLine);

					PhantomRect fontRect = new PhantomRect();
					fontRect = pAssetMap_GOL.coordLoader_Game.GetRect(pInts_CareerDayFontCoords[0]);
					float fontFieldWidth = fontRect.w;

					PhantomSprite pSpriteFont = PhantomSpriteFactory.CreateFontSprite(fontCash, new PhantomPoint(), 1.0f, stringCash, fontFieldWidth);

					newComp.ReplaceLayerWithPhantomSprite(1, pSpriteFont, false);

					// create the object itself with the composition
					pList_CareerDayCardNotPickedAnimation.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(newComp, rect.Center()));
					numBackCards++;
				}

				iFontIndex += 2;
			}

			// add the font to the selected card
			pSprite_CareerDayFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount));
			pList_CareerDayCardPickedAnimation[nSelectedButtonId].GetAEComp().ReplaceLayerWithPhantomSprite(9, pSprite_CareerDayFont, false);
			// The picked card starts at the original start time, alongside the character reaction
			// rather than after it.
			pList_CareerDayCardPickedAnimation[nSelectedButtonId].QueueStartAnimation(startTime);

			startTime += pList_CareerDayCardPickedAnimation[nSelectedButtonId].GetAnimatingComposition().GetAnimationDuration();
			// play crowd reaction sound when card gets flipped
			pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.samples_Alakazam_Crowd_Reaction[3]);
			startTime += 2000;

			// add in not picked cards
			foreach (PhantomSprite pSpriteNotPicked in pList_CareerDayCardNotPickedAnimation)
			{
				pSpriteNotPicked.QueueFade(startTime, 0, 1.0f, 0);
			}

			// play fade out sound for career day and transitioning in/out of bonus
			pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_career_day_bg_music);
			pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.sample_career_day_bg_music_end);

			// this is the end of this substate in insta spins
			startTime += pAssetMap_GOL.sample_career_day_bg_music_end.GetSampleLength() - 2000;

			// With insta spins no timer is queued and the update methods move on at once, since an
			// empty queue counts as complete.
			if (!bInstaSpinsEnabled)
			{
				// transition out of substate
				pSprite_BonusTimer.QueueDummyAction( startTime, 1);
			}
		}

        private void UpdateCareerDayAnimatePickSubstate()
        {
			// if the timer is up
			if (pSprite_BonusTimer.ActionsComplete())
			{
				bTransOut = true;
				SwitchToSubstate((int)iCurrentBonusSubstate.TransOut);
			}
		}

        private void EnterCareerDayTransOutSubstate(float startTime)
        {
			// Trans out only waits for the second half of the life transition before Finished.
			startTime += fLifeTransitionSecondHalfDuration;

			if (!bInstaSpinsEnabled)
			{
				// transition out of substate
				pSprite_BonusTimer.QueueDummyAction(startTime, 1);
			}
		}

        private void UpdateCareerDayTransOutSubstate()
        {
			// if the timer is up
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// exit this state to start the free spins with whatever wheel outcome there is (or this is over)
				SwitchToSubstate((int)iCurrentBonusSubstate.Finished);
			}
		}

        private void ExitCareerDayTransOutSubstate(float startTime)
		{
            if (IsDoingFreeSpins)
            {
                pSlotCelebrationManager.StartFreeSpinMusic();
            }
        }

        // overridden so that the game can use the three multi symbol 
        public override int GetMultiplierForPayout()
        {
            // Any multiplier of 0 or below pays at 1x.
            if (iAllBunniesMultiplier > 0)
            {
                return iAllBunniesMultiplier;
            }
            else
            {
                return 1;
            }
        }

        // so that wheels scatters can payout with multipliers
        public override void SetScatterPayout()
        {
            int i = 0;

            for (; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() == true)
                {
                    // Each active reel set gets the scatter payout with the multiplier already
                    // applied to the total bet.
                    pListReelSets[i].SetScatterPayout(GetTotalBetAmount(DoesScatterIncludeFeatureBet()) * GetMultiplierForPayout(), m_iBetPerLine, IsDoingFreeSpins);
                }
            }

            HydraReelSet set = GetCurrentReelSet();
            PhantomArrayList<WinningLineInfo> paylines = set.GetCurrentWinningLines();
            // if you're doing a multiplier, make the scatter at that multiplier pay
            if (GetMultiplierForPayout() > 1)
            {
                for (i = 0; i < paylines.Size(); i++)
                {
                    WinningLineInfo info = paylines.At(i);
                    // Only two-symbol scatter lines whose text holds "Scatter" are relabelled, so
                    // both the text match and the symbol count must stay in step with how the reel
                    // sets name their scatter lines.
                    if (info.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && info.winningSymbolCount == 2
                        && info.text.Contains("Scatter"))
                    {
                        info.text = "Scatter Pays at " + GetMultiplierForPayout() + "x: " + HydraUtil.GetFormattedNumberStringFromPennies(info.creditsWon);
                        // Here the full multiplier is used rather than (multiplier - 1) as in the
                        // bonus preview; with a 4x multiplier, a break time win of 50 and a bet
                        // per line of 2 this stores 400.
                        lScatterWithMultPay = lBreakTimeWinAmt * m_iBetPerLine * GetMultiplierForPayout();
                    }
                }
            }
        }

        // all bunnies (multiplier value greater than 3)
        private void InitAllBunniesBonus()
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();

			currentTime += fLifeTransitionSecondHalfDuration;

			// start on the topmost layer, and decrement until you reach the proper level (might want a sound cue for each level)
			iAllbunniesCurrentHearLayer = 10;

            float animDuration = pSprite_BunniesParents.GetAEComp().GetAnimationDuration();

            int i, j;

            // when to make the big child bunnies appear and exit
            float[] iEnterTimes = new float[10];
            float[] iExitTimes = new float[10];

            i = 0;
            // Entry and exit times are offsets in milliseconds after the parents' animation, so
            // they move with that animation's length. Bunny i reads entry time i and exit time i.
            iEnterTimes[i++] = 2860 + animDuration;
            iEnterTimes[i++] = 3660 + animDuration;
            iEnterTimes[i++] = 3800 + animDuration;
            iEnterTimes[i++] = 4360 + animDuration;
            iEnterTimes[i++] = 4930 + animDuration;
            iEnterTimes[i++] = 5430 + animDuration;
            iEnterTimes[i++] = 5900 + animDuration;
            iEnterTimes[i++] = 6360 + animDuration;
            iEnterTimes[i++] = 6860 + animDuration;
            iEnterTimes[i++] = 7530 + animDuration;

            i = 0;
            // Only eight exit times are set, so bunnies nine and ten play their exit sound at
            // offset animDuration with nothing added.
            iExitTimes[i++] = 8970 + animDuration;
            iExitTimes[i++] = 9060 + animDuration;
            iExitTimes[i++] = 9120 + animDuration;
            iExitTimes[i++] = 9270 + animDuration;
            iExitTimes[i++] = 9360 + animDuration;
            iExitTimes[i++] = 9470 + animDuration;
            iExitTimes[i++] = 9530 + animDuration;
            iExitTimes[i++] = 10060 + animDuration;
            
            float pegFirstTime = 1060 + animDuration;
			float bunnyFirstTime = 2160 + animDuration;
			float bunnySecondTime = 2360 + animDuration;
			float multiplierFirstTime = 8470 + animDuration;
			float multiplierSecondTime = 8590 + animDuration;

			pSprite_Sounds.QueueFadeInSound(currentTime + animDuration, 10.0f, pAssetMap_GOL.sample_Bunnies_Peg_Enters);
			pSprite_Sounds.QueueFadeInSound(currentTime + pegFirstTime, 10.0f, pAssetMap_GOL.sample_Bunnies_Peg_Question_Mark);
			pSprite_Sounds.QueueFadeInSound(currentTime + bunnyFirstTime, 10.0f, pAssetMap_GOL.sample_Bunnies_Parent_Bunny_Enters);
			pSprite_Sounds.QueueFadeInSound(currentTime + bunnySecondTime, 10.0f, pAssetMap_GOL.sample_Bunnies_Parent_Bunny_Enters);
			pSprite_Sounds.QueueFadeInSound(currentTime + multiplierFirstTime, 10.0f, pAssetMap_GOL.sample_Bunnies_Bunnies_Exit);
			pSprite_Sounds.QueueFadeInSound(currentTime + multiplierSecondTime, 10.0f, pAssetMap_GOL.sample_Bunnies_Bunnies_Exit);
			pSprite_Sounds.QueueFadeInSound(currentTime, 10.0f, pAssetMap_GOL.sample_Bunnies_First_Heart_2);
			pSprite_Sounds.QueueFadeOutSound(currentTime, 10.0f, pAssetMap_GOL.sample_Wheel_Background_Music);

			// initial setup
			int currentIndex = 0;

            // for each bunny...
            for (i = 0; i < iAllBunniesMultiplier; i++)
            {
                // set up the bunny layers
                for (j = AllBunniesStartEndLayers[i].iStartLayer; j <= AllBunniesStartEndLayers[i].iEndlayer; j++)
                {
                    pSprite_Bunnies.GetAEComp().SetLayerDisabled(j, false);
                }

                // fade in the heart layer
                if (!bInstaSpinsEnabled)
                {
                    // shift the heart play with the appearance of the bunnies
                    HydraTime.StartTimer(iEnterTimes[i] + fLifeTransitionSecondHalfDuration, false, -1, this.UpdateAllBunniesHeartLayersCallback);
                }
                else
                {
                    UpdateAllBunniesHeartLayersCallback();
                }
				// play sound for child entering
				if(i > 3)
				{
					currentIndex = 0;
				}
				if(i > 7)
				{
					currentIndex = 3;
				}

				pSprite_Sounds.QueueFadeInSound(currentTime + iEnterTimes[i], 10.0f, pAssetMap_GOL.samples_Bunnies_Child_Bunny_Enters[currentIndex]);

				// play accoustic sound for appearance of the heart
				pSprite_Sounds.QueueFadeInSound(currentTime + iEnterTimes[i], 10.0f, pAssetMap_GOL.sample_Bunnies_Multiplier_2);

				// play sound for bunnies exiting
				pSprite_Sounds.QueueFadeInSound(currentTime + iExitTimes[i], 10.0f, pAssetMap_GOL.sample_Bunnies_Bunnies_Exit);

				currentIndex++;
            }

            // start with starting the animation of the bunnies' parents
            pSprite_Sounds.QueueFadeInSound(currentTime + animDuration, 10.0f, pAssetMap_GOL.sample_Bunnies_BG_Music_3);
            pSprite_Bunnies.QueueFade(currentTime + animDuration, 0, 1.0f, 0);
            pSprite_Bunnies.QueueStartAnimation(currentTime + animDuration);
			pSprite_Sounds.QueueFadeInSound(currentTime + animDuration, 10.0f, pAssetMap_GOL.sample_Bunnies_Making_Bunnies);

			pSprite_BunniesParents.QueueFade(currentTime, 0, 1.0f, 0);
            pSprite_BunniesParents.QueueStartAnimation(currentTime);

            // if we're doing the max multipliers, have the clerk faint
            if (iAllBunniesMultiplier > 6)
            {
                pSprite_Clerk.SetFadeLevel(1.0f);
                pSprite_Clerk.QueueStartAnimation(currentTime + animDuration);
				// play sound for when clerk faints (when he shows up)
				float fDuration = 6660;
				pSprite_Sounds.QueueFadeInSound(currentTime + fDuration + animDuration, 10.0f, pAssetMap_GOL.sample_Bunnies_Peg_Faints);
            }
            else
            {
                pSprite_ClerkWalk.SetFadeLevel(1.0f);
                pSprite_ClerkWalk.QueueStartAnimation(currentTime + animDuration);
            }

            pSprite_BunniesParents.QueueFade(currentTime + animDuration, 1.0f, 0, 0);

            // wait till the bunnies are done
            currentTime += pSprite_Bunnies.GetAEComp().GetAnimationDuration() + animDuration;

			if (!bInstaSpinsEnabled)
			{
				// transition out of the substate
				pSprite_BonusTimer.QueueDummyAction(currentTime, 1);
			}

            // fade out the hearts (quick slide to nothingness?)
            pSprite_HeartMultiplier.QueueFade(currentTime - 300, 1.0f, 0, 0);

			// add in scatter payout if there is one because of a multiplier wild element
			long scatterWinAmt = 0;

			// do sums on the paytables and determine if this will be a bigwin with the new multiplier
			{
				for (int setIndex = 0; setIndex < pListReelSets.Size(); setIndex++)
				{
					if (pListReelSets[setIndex].GetIsActive() == true)
					{
						PhantomArrayList<WinningLineInfo> pPaylines = pListReelSets[setIndex].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

						for (i = 0; i < pPaylines.Size(); i++)
						{
							WinningLineInfo info = pPaylines[i];
							if (info.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && info.winningSymbolCount == 2
							 && info.text.Contains("Scatter"))
							{
								// Inside the bonus preview the multiplier is counted once already
								// by the dummy paylines, so only the extra (multiplier - 1) share
								// of the scatter win is added here; with a 3x multiplier, a break
								// time win of 50 and a bet per line of 2, this adds 50 * 2 * 2 =
								// 200.
								lScatterWithMultPay = lBreakTimeWinAmt * m_iBetPerLine * (GetMultiplierForPayout() - 1);
							}

							scatterWinAmt += info.creditsWon;
						}
					}
				}
			}

            // Big win is flagged when the projected total beats the threshold times the total bet;
            // with a threshold of 20 and a total bet of 100, anything above 2000 triggers it.
            if (GetDummyTotalWinAmount() + lScatterWithMultPay + lCareerMatchAmount > iBigWinThreshold * GetTotalBetAmount(true))
            {
                bShouldDoBigWin = true;
                bBigWinFinished = false;
            }

		}

		private void UpdateAllBunniesHeartLayersCallback()
        {
            // Layer 10 is the first one shown, so there is no layer above it to hide on the first
            // call.
            if (iAllbunniesCurrentHearLayer != 10)
            {
                pSprite_HeartMultiplier.GetAEComp().SetLayerDisabled(iAllbunniesCurrentHearLayer + 1, true);
            }
            pSprite_HeartMultiplier.SetFadeLevel(1.0f);
            // The post-decrement enables the current layer and then steps down, so after the first
            // call the value is 9, which picks the unscaled start branch.
            pSprite_HeartMultiplier.GetAEComp().SetLayerDisabled(iAllbunniesCurrentHearLayer--, false);

            if (iAllbunniesCurrentHearLayer == 9)
            {
                pSprite_HeartMultiplier.StartAnimation();
            }
            else
            {
                pSprite_HeartMultiplier.StopAnimation();

                float newScale = pSprite_HeartMultiplier.GetScale();
                // Each heart after the first grows the sprite by one twentieth of the base heart
                // scale; the update method puts the scale back to fScaleHeart.
                pSprite_HeartMultiplier.SetScale(newScale + fScaleHeart / 20 );

                pSprite_HeartMultiplier.StartAnimation();
            }
        }

        private void UpdateAllBunniesBonus()
        {
			// wait for the bunnies to finish
			if (pSprite_BonusTimer.ActionsComplete())
            {
                // just paytable before seeing the bunnies
                CheckPayoutStatus();

                int i, j;

                // get rid of the bunnies and the clerk
                for (i = 0; i < iAllBunniesMaxMultiplier; i++)
                {
                    for (j = AllBunniesStartEndLayers[i].iStartLayer; j <= AllBunniesStartEndLayers[i].iEndlayer; j++)
                    {
                        pSprite_Bunnies.GetAEComp().SetLayerDisabled(j, true);
                    }
                }
                for (i = 10; i > 0; i--)
                {
                    pSprite_HeartMultiplier.GetAEComp().SetLayerDisabled(i, true);
                }
                pSprite_HeartMultiplier.SetScale(fScaleHeart);
                pSprite_Clerk.SetFadeLevel(0.0f);
                pSprite_ClerkWalk.SetFadeLevel(0.0f);
                pSprite_Bunnies.SetFadeLevel(0.0f);

				float currentTime = PhantomUtil.PhantomGetTimeMS();

				// fade out the sad bunny music
				pSprite_Sounds.QueueFadeOutSound(currentTime, 10.0f, pAssetMap_GOL.sample_Bunnies_BG_Music_3);

				pSprite_MainScreenMultiplierBack.SetFadeLevel(1.0f);
                // Multipliers start at 1, so multiplier n picks display n - 1; a multiplier of 0
                // would index -1.
                pSprite_MainScreenMultiplierNums[iAllBunniesMultiplier - 1].SetFadeLevel(1.0f);

                if (IsDoingFreeSpins)
                {
                    pSlotCelebrationManager.StartFreeSpinMusic();
                }

                // The bunny cheat is cleared only after the bonus has played, so a forced
                // multiplier lasts for one round.
                iCheatBunnieMultiplier = 0;
                bUsingBunniesCheat = false;
            }
        }
        // end all bunnies bonus

        // start custom bigwin bonus
        private void InitBigWin()
        {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            fBigWinStartTime = startTime;
            if (bShouldDoBigWin)
            {
				// disable pay now button
				pButton_ChangeCharacterButton.SetEnabled(false);

				bBigWinFinished = false;
                float duration = 10000;
                float startDelay = ANTICIPATION_DELAY;

                // Every bonus win is folded into the bonus amount before the count-up, so the big
                // win shows the combined total.
                m_i64BonusWinAmount += pegginiWinAmount;
                m_i64BonusWinAmount += careerDayWinAmount;
                m_i64BonusWinAmount += paydayAwardsWinAmount;
                m_i64BonusWinAmount += lCareerMatchAmount;

                long amtForBigWin = m_i64BonusWinAmount + GetDummyTotalWinAmount() + lBreakTimeWinAmtinFreeThrows + lScatterWithMultPay;

                if(IsDoingFreeSpins)
                {
                    // During free spins the tally never counts back below the free spin winnings
                    // already shown; it is raised to that amount before the new win is added.
                    if (pAccum_BigWinTally.GetCurrentValue() < (m_i64FreeSpinWinAmount + iFreeSpinWinOffset))
                    {
                        pAccum_BigWinTally.iCurrentValue = (m_i64FreeSpinWinAmount + iFreeSpinWinOffset);
                    }
                }
                else
                {
                    pAccum_BigWinTally.Reset();
                    // Outside free spins the tally starts at zero, and free spin winnings join the
                    // total that is counted up.
                    amtForBigWin += m_i64FreeSpinWinAmount;
                }

                pSlotCelebrationManager.DoPrePayCountup(amtForBigWin, duration, startTime + startDelay);
                pAccum_BigWinTally.Add(amtForBigWin, duration, startTime + startDelay);

				// fade in the big win
				pSprite_BigWin.SetFadeLevel(1.0f);
                pSprite_BigWin.StartAnimation();

				// fade down free spins screens before we do the count up
				if (IsDoingFreeSpins)
				{
                    pSlotCelebrationManager.StopFreeSpinMusic(10);
				}

                // start big win sound
                pSprite_DummySound.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_GOL_Big_Win, true);

                float animationDuration = pSprite_BigWin.GetAEComp().GetAnimationDuration();

                // add a buffer for the anticipation animation
                if (!bInstaSpinsEnabled)
                {
                    // transition out of substate
                    pSprite_BonusTimer.QueueDummyAction(startTime + animationDuration, 1);
                }
            }
            else
            {
				if (!bInstaSpinsEnabled)
				{
					// transition out of substate
					pSprite_BonusTimer.QueueDummyAction(startTime, 1);
				}

				bBigWinFinished = true;
            }
        }

        private void UpdateBigWin()
        {
            if (bBigWinFinished == false && bShouldDoBigWin == true)
            {
                // update the accumulator for the big win bonus and the freespins
                pAccum_BigWinTally.Update((SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, m_iBetPerLine);
                pSlotCelebrationManager.UpdateAccumulator();

                float currentTime = PhantomUtil.PhantomGetTimeMS();

                if (pSprite_BonusTimer.ActionsComplete())
                {
                    pSprite_BigWin.StopAnimation();
                    pSprite_BigWin.SetFadeLevel(1);
                    bShouldDoBigWin = false;
					pSprite_DummySound.QueueFadeOutSound(currentTime, 10.0f, pAssetMap_GOL.sample_GOL_Big_Win);
					if (!bInstaSpinsEnabled)
					{

						// have the anticipation play for a second length and then have the payables show what they paid with a couple
						// second buffer
						float whenToFadeBackIn = 800;
						HydraTime.StartTimer(whenToFadeBackIn, false, -1, TurnOnChangeButtonCallback);
						// The payout check runs 10 ms after the animation ends and the change
						// button returns at 800 ms, so the payables come up before the player can
						// pay in.
						HydraTime.StartTimer(10, false, -1, CheckPayoutStatusCallback);
					}
					else
					{
						TurnOnChangeButtonCallback();
						CheckPayoutStatusCallback();
					}

				}
                else if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    bShouldDoBigWin = false;

                    // clear the queue of actions so there is no fade going on, if they want to skip
                    pSprite_BonusTimer.ClearActionsQueue();

                    // make sure to set data to the accumulator to reach the end
                    pAccum_BigWinTally.AwardRemainingCredits();
                    pSlotCelebrationManager.AwardRemainingCredits();

					// skip ahead in the animation if less than three quarters of it has played
					float elapsedTime = currentTime - fBigWinStartTime;
					// A skip before three quarters of the big win animation has played jumps to
					// frame 320; later skips let the animation finish from where it is.
					if(elapsedTime < pSprite_BigWin.GetAEComp().GetAnimationDuration() *.75f)
					{
						pSprite_BigWin.StopAnimation();
						// The start frame is set back to 0 in CheckPayoutStatusCallback, so the
						// next big win plays from the beginning.
						pSprite_BigWin.GetAEComp().SetStartFrame(320);
						pSprite_BigWin.StartAnimation();
						
					}
					// let it play longer to finish the anticipation, payables path, and WIN with their buffers
					if (!bInstaSpinsEnabled)
					{
						float fadeDelay = 3500;
						HydraTime.StartTimer(fadeDelay, false, -1, CheckPayoutStatusCallback);
						pSprite_DummySound.QueueFadeOutSound(currentTime + fadeDelay, 10.0f, pAssetMap_GOL.sample_GOL_Big_Win);				
						float turnOnChangeButtonDelay = 800;
						// The button is turned back on 800 ms after the delayed payout check, so
						// it stays off while the skipped big win sound fades.
						HydraTime.StartTimer(fadeDelay + turnOnChangeButtonDelay, false, -1, TurnOnChangeButtonCallback);
					}
					else
					{
						CheckPayoutStatusCallback();	// have to click for the payables path to come up (force it to do it)
						TurnOnChangeButtonCallback();
					}
					
				}
            }
            else if (bBigWinFinished == true && bShouldDoBigWin == false)
            {
                CheckPayoutStatus();
            }
        }


        private void CheckPayoutStatusCallback()
        {
            pSprite_BigWin.StopAnimation();
            pSprite_BigWin.SetFadeLevel(0);
            pSprite_BigWin.GetAEComp().SetStartFrame(0);
            bBigWinFinished = true;

            // make sure to adjust the win level for the bang up
            (pSlotCelebrationManager as GameOfLifePayDayCelebrations).SetQuickBangUp(true);

            // Win amounts and the tally are reset only outside free spins; during free spins they
            // keep adding up and the free spin music starts again.
            if (!IsDoingFreeSpins)
            {
                pSlotCelebrationManager.ResetWinAmount();
                pSlotCelebrationManager.ResetWinOffset();
                pAccum_BigWinTally.Reset();
            }
            else
            {
                pSlotCelebrationManager.StartFreeSpinMusic();
            }

            CheckPayoutStatus();
        }

		private void TurnOnChangeButtonCallback()
		{
			// enable pay now button
			pButton_ChangeCharacterButton.SetEnabled(true);
		}

		protected override float GetTransitionOutOfBonusRoundDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0;
        }


        private void InitPostFreeSpinsCareerUpgradeBonus()
        {
            if (bDoingFreeSpinsUpgrade)
            {
                SwitchToSubstate((int)iCurrentBonusSubstate.PostFreeSpinsCareerUpgradeStart);
            }
            else
            {
                // if this was the last screen, let them pay in, otherwise fade up again
                
                if (!bShouldDoBigWin)
                {
                    pButton_ChangeCharacterButton.SetEnabled(true);

                    pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].ClearActionsQueue();
                    pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].StopAnimation();
                }

                SwitchToSubstate((int)iCurrentBonusSubstate.Finished);
            }

        }

        private void UpdatePostFreeSpinsCareerUpgradeBonus()
        {
            UpdateMyBonuses();
        }

        private void EnterPostFreeSpinsCareerUpgradeStartAnimationSubstate(float startTime)
        {
            // get the length of switching overlay with career state
            float animLength = pSprite_CareerUpgradeOverlay.GetAnimatingComposition().GetAnimationDuration();
            PlayCareerCharacterStandOverlayAnimation(startTime, animLength);

            // wait till it hits the character behind the overlay
            startTime += 335;

            if (!bInstaSpinsEnabled)
            {
                // transition out of substate
                pSprite_BonusTimer.QueueDummyAction(startTime, 1);
            }
        }

        private void UpdatePostFreeSpinsCareerUpgradeStartAnimationSubstate()
        {
            // if the timer is up
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate((int)iCurrentBonusSubstate.PostFreeSpinsCareerUpgradeChangeCareerLevel);
            }
        }

        private void EnterPostFreeSpinsCareerUpgradeChangeCareerLevelSubstate(float startTime)
        {
            // change the stand behind of the character level
            ChangeCharacterStandBehindOverlay();

            // wait till the remainder of the animation finishes
            startTime += pSprite_CareerUpgradeOverlay.GetAnimatingComposition().GetAnimationDuration() - 335;

            if (!bInstaSpinsEnabled)
            {
                // transition out of substate
                pSprite_BonusTimer.QueueDummyAction(startTime, 1);
            }
        }

        private void UpdatePostFreeSpinsCareerUpgradeChangeCareerLevelSubstate()
        {
            // if the timer is up
            if (pSprite_BonusTimer.ActionsComplete())
            {
                // if this was the last screen, let them pay in, otherwise fade up again
                if (!bShouldDoBigWin)
                {
                    pButton_ChangeCharacterButton.SetEnabled(true);

                    pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].ClearActionsQueue();
                    pSprites_BTChangeButtonTextures[iCurrentActiveCareerType].StopAnimation();
                }
                bDoingFreeSpinsUpgrade = false;

                SwitchToSubstate((int)iCurrentBonusSubstate.Finished);
            }
        }

        public override void HandleChangeBetPerLineDecision(SlotEvent e)
        {
            // Changing the bet while payday awards are open closes and resets them first, so
            // awards from the old bet do not carry over.
            if (bPaydayAwardsOpen)
            {
                ShowBreakTimeCloseAnims(PhantomUtil.PhantomGetTimeMS(), true);
                ResetPayDayAwards();
            }
            base.HandleChangeBetPerLineDecision(e);
        }

        public override void HandleMaxBetDecision(SlotEvent e)
        {
            if (bPaydayAwardsOpen)
            {
                ShowBreakTimeCloseAnims(PhantomUtil.PhantomGetTimeMS(), true);
                ResetPayDayAwards();
            }
            // The bet is set to the maximum before the base handler runs, so it sees the new bet.
            SetBetPerLine(m_iMaxBetPerLine);
            base.HandleMaxBetDecision(e);
        }

        protected override void InitChangeBetWarningInterface()
        {
            pSlotChangeBetWarningInterface = new HydraChangeBetWarningInterface(pAssetMap_GOL.pTexture_CashOutCard);
            pSlotChangeBetWarningInterface.ActivatePopupTexture(pAssetMap_GOL.pTexture_CashOutCard);

            PhantomSample[] pSamples = new PhantomSample[3];
            // Only the first sample is a real asset; the other two slots are filled with fresh
            // samples so no entry is null.
            pSamples[ 2 ] = new PhantomSample();
            pSamples[ 1 ] = new PhantomSample();
            pSamples[ 0 ] = pAssetMap_GOL.samples_Bunnies_Child_Bunny_Enters[0];

            pSlotChangeBetWarningInterface.ActivateChoiceButton(0, pAssetMap_GOL.pTexture_Change, pAssetMap_GOL.coordLoader_Game.GetRect(120), pAssetMap_GOL.coordLoader_Game.GetRect(120).Center(), pSamples);
            pSlotChangeBetWarningInterface.ActivateChoiceButton(1, pAssetMap_GOL.pTexture_NoChange, pAssetMap_GOL.coordLoader_Game.GetRect(119), pAssetMap_GOL.coordLoader_Game.GetRect(119).Center(), pSamples);
            pSlotChangeBetWarningInterface.SetPopupMidPosition(GetScreenCenter());
        }

        public override bool WarnOnBetChangeTypeRequest(SlotBetChangeTypes type, long value)
        {
            // A warning is only needed when awards are open outside free spins, after at least one
            // spin, while bets are being placed; cash-out is handled in DoCashOut, and max bet
            // warns only if the bet is not already at the maximum.
            if (type != SlotBetChangeTypes.CASH_OUT && !IsDoingFreeSpins && bPaydayAwardsOpen && _bHasSpunOnce)
            {
                if ((type == SlotBetChangeTypes.MAX_BET && m_iBetPerLine != m_iMaxBetPerLine)
                    || type != SlotBetChangeTypes.MAX_BET)
                {
                    if(m_eGameState == GameStates.PLACING_BETS)
                        return true;
                }
            }

            return false;
        }

        protected override void DoCashOut(bool bForceCashOut)
        {
            if (bForceCashOut)
            {
                for (int i = 0; i < numBreakTimeCareers; i++)
                {
                    // Career i is tested with award index i + 2 but paid from reel i + 1, so these
                    // offsets must move together.
                    if (PayDayAwardOpen(i + 2) > 0)
                    {
                        paydayMysteryAward += ((mathModel as GameOfLifePayDayMathModel).GetPaydayCashoutValueForReel(i + 1) * m_iBetPerLine);
                    }
                }

                // The summed award goes out as one special award before the base cash-out, so it
                // is counted in the cash-out.
                if (paydayMysteryAward > 0)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(paydayMysteryAward));
                }

                base.DoCashOut(bForceCashOut);
            }
            else if (!HasSpecialAwardPending())
            {
                base.DoCashOut(bForceCashOut);
            }
            else if (!pSlotChangeBetWarningInterface.IsActive())
            {
                EndPaylineCycling();
                pSlotChangeBetWarningInterface.Show(SlotBetChangeTypes.BET_PER_LINE, m_iBetPerLine);
                SlotEventDispatcher.Broadcast(new SlotEventVetoHasBeenCalled());
            }
        }

        public override bool HasSpecialAwardPending()
        {
            return bPaydayAwardsOpen;
        }

        // cheats
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            
            // Add free spins and pickem cheats
            pCheatWindow.AddCustomCheat("Set Free Spins to 1", CheatKillFreeSpins, true);
            GenerateFreeSpinsCheat();
            InitPickemMenu();

            // Add Great Peggini cheat
            pCheatWindow.AddCustomCheat("Great Peggini", CheatGreatPeggini, true);
            nGreatPegginiCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nGreatPegginiCheatId, bCheatDoGreatPeggini);

            pCheatWindow.AddCustomCheat("Great Peggini Big Win", CheatGreatPegginiBigWin, true);
            nGreatPegginiBigWinCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nGreatPegginiBigWinCheatId, bCheatDoGreatPegginiBigWin);


            // Add First Class cheat
            pCheatWindow.AddCustomCheat("First Class", CheatFirstClass, true);
            nFirstClassCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nFirstClassCheatId, bCheatDoFirstClass);

            // Add Free Throw cheat
            pCheatWindow.AddCustomCheat("Free Throw", CheatFreeThrow, true);
            nFreeThrowCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nFreeThrowCheatId, bCheatDoFreeThrow);

            // Add empty cheat for spacing
            pCheatWindow.AddCustomCheat(string.Empty, CheatNothing, false);

            // Add Career Day cheat
            pCheatWindow.AddCustomCheat("Career Day", CheatCareerDay, true);
            nCareerDayCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nCareerDayCheatId, bCheatDoCareerDay);

            pCheatWindow.AddCustomCheat("Career Day Big Win", CheatCareerDayBigWin, true);
            nCareerDayBigWinCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nCareerDayBigWinCheatId, bCheatDoCareerDayBigWin);


            // Add All Bunnies cheat
            pCheatWindow.AddCustomCheat("All Bunnies", CheatAllBunnies, true);
            nAllBunniesCheatId = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nAllBunniesCheatId, bCheatAllBunnies);
            // Add a cheat that will cause the next free spins bonus to award +8 stacks
            // that should trigger a bigwin
            pCheatWindow.AddCustomCheat("FG Big Win", CheatFGBigWin, true);

            // We add a cheat that allows Gaff Reels to gaff WILD reels; WILD reels
            // are not gaffable by default
            pCheatWindow.AddCustomCheat("Gaffed WMarked", Cheat_ChangeGaffedReels, true);
            // Gaffing wild reels is turned on as soon as the cheat window exists, and the button
            // colour shows that state.
            bAllowWatermakrReelsToGaff = true;
            nChangeReelsCheatID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(nChangeReelsCheatID, bAllowWatermakrReelsToGaff);

            // Add option to set wheel position
            pCheatWindow.AddCustomCheat("Wheel", CheatSetWheelStop, true);
        }

        private void CheatKillFreeSpins(ButtonEvent e)
        {
            if (IsDoingFreeSpins)
            {
                SetNumberOfFreeSpins(1);
                nNumberOfFreeSpinsLeft = 1;
            }
        }

        private void GenerateFreeSpinsCheat()
        {
            // Create the 3 dimensional array that hold reel information ([Reelset Index][Reel Index][Reel stop])
            int[][][] numbers = new int[4][][];
            for (int set = 0; set < 4; set++)
            {
                numbers[set] = new int[5][];
                HydraReelSet reelSet = GetReelSet(set);
                for (int reel = 0; reel < numbers[set].Length; reel++)
                {
                    // Each reel gets one forced stop that lands symbol 10, across four reel sets
                    // of five reels.
                    numbers[set][reel] = new int[1];

                    // pick a random reel stop that lands the desired symbol
                    numbers[set][reel][0] = reelSet.GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(10);
                }
            }

            // Setup Free Spin Cheat window
            pCheatWindow.ActivateFreeSpinCheat(numbers);
        }

        private void CheatGreatPeggini(ButtonEvent e)
        {
            // Board cheats exclude one another, so the others are cleared before this wheel
            // outcome is forced; the big win variants toggle on their own.
            TurnOffAllBoardCheats();
            bCheatDoGreatPeggini = true;
            (mathModel as GameOfLifePayDayMathModel).iCheatWheelOutcome = (int)WheelOutcome.GreatPeggini;
            pCheatWindow.SetCheatTextColor(nGreatPegginiCheatId, bCheatDoGreatPeggini);
        }

        private void CheatGreatPegginiBigWin(ButtonEvent e)
        {
            bCheatDoGreatPegginiBigWin = !bCheatDoGreatPegginiBigWin;
            pCheatWindow.SetCheatTextColor(nGreatPegginiBigWinCheatId, bCheatDoGreatPegginiBigWin);
        }

        private void CheatFirstClass(ButtonEvent e)
        {
            TurnOffAllBoardCheats();
            bCheatDoFirstClass = true;
            (mathModel as GameOfLifePayDayMathModel).iCheatWheelOutcome = (int)WheelOutcome.FirstClass;
            pCheatWindow.SetCheatTextColor(nFirstClassCheatId, bCheatDoFirstClass);
        }

    }


}

/*
 * Runs the game-specific bonus phases of the slot game. InitBonus and UpdateBonus send the current
 * bonus ID to a matching Init method, which queues timed fades, moves, animations and sounds, and
 * a matching Update method, which is polled until a condition holds and then calls
 * CheckPayoutStatus to move on. Most Update methods wait for the dummy action queued on
 * pSprite_BonusTimer; the transition-in phase waits for a click instead. The phases share fields
 * such as bFinishedShowing, paydayAwardsWinAmount, nNumberOfTimesPayDayValuesIncremented and
 * lPaydayWinAmounts. When bInstaSpinsEnabled is set, timers are skipped and their callbacks run at
 * once.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Phi.Core;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
	/// <summary>
	/// Slotgame functions specific to Game of Life: Pay Day
	/// Generally any method that overrides or extends a base component
	/// </summary>
	public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Runs once when a bonus starts. Each listed ID goes to its own Init method, and any other
		/// ID goes to base.InitBonus. An ID handled here needs a matching case in UpdateBonus,
		/// because the Update method reads the state the Init method set.
		/// </summary>
		public override void InitBonus ()
		{
			switch (GetCurrentBonusID())
			{
				case 100: //* board (board bonus)
					InitBoardGameBonus();
					break;
				
				case 101: //* peggini
					InitPegginiBonus();
					break;

				case 102: //* firstclass
					InitFirstClassBonus();
					break;

				case 106: //* big win
					InitBigWin();
					break;

				case 108: //* base trans IN to fg
					InitTransInBonus();
					break;

				case 109: //* base trans OUT to fg
					InitTransOutBonus();
					break;

				case 110: //* RETRIGGER
					InitRetriggerBonus();
					break;

				case 111: //* SYM-MOVE
					InitSymMoveBonus();
					break;

				case 112: //* PAY-DAY AWARD
					InitPayDayAwardBonus();
					break;

				case 103: //* free throw
					InitFreeThrowBonus();
					break;

				case 104: //* all bunnies
					InitAllBunniesBonus();
					break;

				case 105: //* career day
					InitCareerDayBonus();
					break;

				case 113: //* wheel spinner
					InitWheelSpinnerBonus();
					break;

				case 115: //* career upgrade (post free spin)
					InitPostFreeSpinsCareerUpgradeBonus();
					break;
				
				case 116: //* special award
					InitSpecialAwardBonus();
					break;

				case 114: //* broadcast special award
					InitBroadcastSpecialAward();
					break;

				default:
					base.InitBonus();
					break;
			}
		}

		/// <summary>
		/// Polled while the bonus is active. Any ID without a case here, including 114, goes to
		/// base.UpdateBonus.
		/// </summary>
		public override void UpdateBonus ()
		{
			switch (GetCurrentBonusID())
			{
				case 100: //* board
					UpdateBoardGameBonus();
					break;

				case 101: //* peggini
					UpdatePegginiBonus();
					break;

				case 102: //* firstclass
					UpdateFirstClassBonus();
					break;

				case 106: //* big win
					UpdateBigWin();
					break;

				case 108: //* base trans IN
					UpdateTransInBonus();
					break;

				case 109: //* base trans OUT
					UpdateTransOutBonus();
					break;

				case 110: //* RE-TRIGGER
					UpdateRetriggerBonus();
					break;

				case 111: //* SYM-MOVE
					UpdateSymMoveBonus();
					break;

				case 112: //* Pay-Day Award
					UpdatePayDayAwardBonus();
					break;

				case 103: //* free throw
					UpdateFreeThrowBonus();
					break;

				case 104: //* all bunnies
					UpdateAllBunniesBonus();
					break;

				case 105: //* career day
					UpdateCareerDayBonus();
					break;

				case 113: //* wheel spinner
					UpdateWheelSpinnerBonus();
					break;

				case 115: //* post free spin career upgrade
					UpdatePostFreeSpinsCareerUpgradeBonus();
					break;
				
				case 116: //* special award
					UpdateSpecialAwardBonus();
					break;

				default:
					base.UpdateBonus();
					break;
			}
		}

		/// <summary>
		/// The old substate's exit function runs before nCurrentSubstate changes, and the new
		/// substate's enter function runs after it. Both get the same timestamp. A substate with no
		/// registered function is simply skipped. Switching to the current state runs both its exit
		/// and its enter function.
		/// </summary>
		private void SwitchToSubstate(int nStateToBecome)
		{
			float timeNow = PhantomUtil.PhantomGetTimeMS();

			//* call the state's ending function (if it has one)
			if (bonusExitFuncs.ContainsKey(nCurrentSubstate))
			{
				bonusExitFuncs[nCurrentSubstate].Invoke(timeNow);
			}

			//* update state
			nCurrentSubstate = nStateToBecome;

			//* call the state's starting function (if it has one)
			if (bonusEnterFuncs.ContainsKey(nCurrentSubstate))
			{
				bonusEnterFuncs[nCurrentSubstate].Invoke(timeNow);
			}
		}
		
		private void InitTransInBonus()
		{
			pSlotCelebrationManager.StartFreeSpinMusic();	//* called on this race to synced the music with the "two bunnies" gesture

			// The transfer screen is shown at full fade and animated straight away, while every
			// other free-spin element waits 800 ms before fading in.
			pSprite_TransferScreen.SetFadeLevel(1f);
			pSprite_TransferScreen.StartAnimation();

			float startTime = PhantomUtil.PhantomGetTimeMS();
			// overlayDuration is the transfer animation's length plus 1200 ms. It only sets when
			// the bonus timer's dummy action ends, and it is not used at all in insta mode.
			float overlayDuration = pSprite_TransferScreen.GetAEComp().GetAnimationDuration(-1, -1, -1f) + 1200f;
			float fadeDuration = 800f;

			// Each fade starts at startTime + 800 ms and goes from the second argument to the
			// third. The backdrop rises to fBackDropMaxAlpha while the base reel shadow drops from
			// 1 to 0, so the two frames swap.
			pSprite_BlackBackdrop.QueueFade(startTime + fadeDuration, 0f, fBackDropMaxAlpha, 0f);
			pSprite_FGSpinCounter.QueueFade(startTime + fadeDuration, 0f, 1f, 0f);
			pSprite_BaseReelFrameShadow.QueueFade(startTime + fadeDuration, 1f, 0f, 0f);
			pSprite_FGFrameShadow.QueueFade(startTime + fadeDuration, 0f, 1f, 0f);
			pSprite_FGSpinFont.QueueFade(startTime + fadeDuration, 0f, 1f, 0f);
			// The count is written before the font fades in, so the awarded number is already
			// correct when it appears.
			pSprite_FGSpinFont.SetText(nNumberOfFreeGamesAwarded.ToString());
			pSprite_FGIntroPlaque.QueueFade(startTime + fadeDuration, 0f, 1f, 0f);
			pSprite_FGReelPlate.QueueFade(startTime + fadeDuration, 0f, 1f, 0f);
			
			// In normal mode, both callbacks fire after the same 800 ms as the fades. In insta
			// mode they run now, so UpdateTransInBonus can go ahead on its first poll.
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime + overlayDuration, 1f);
				HydraTime.StartTimer(fadeDuration, false, -1, HideBaseItemsCallback);
				HydraTime.StartTimer(fadeDuration, false, -1, CanBeClickThroughCallback);
			}
			else
			{
				HideBaseItemsCallback();
				CanBeClickThroughCallback();
			}
		}

		/// <summary>
		/// Hides the base info text and the character. ShowBaseItemsCallback reverses this at the
		/// end of the transition out.
		/// </summary>
		private void HideBaseItemsCallback()
		{
			pInfoText_Base.SetEnabled(false);
			SetCharacterFadeLevel(0f);
		}

		private void CanBeClickThroughCallback()
		{
			// This flag lets UpdateTransInBonus accept a click. It is cleared again once that
			// click is handled.
			bFinishedShowing = true;
		}

		private void UpdateTransInBonus()
		{
			// The phase needs a mouse-up, or insta mode, and also bFinishedShowing. A click before
			// the 800 ms timer fires is ignored. This method does not wait for pSprite_BonusTimer.
			if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
			{
				if (bFinishedShowing == true)
				{
					// The queued actions are cleared before fade level 0 is forced, so a fade
					// still in the queue cannot bring the plaque or the backdrop back.
					pSprite_FGIntroPlaque.ClearActionsQueue();
					pSprite_FGIntroPlaque.SetFadeLevel(0f);
					pSprite_BlackBackdrop.ClearActionsQueue();
					pSprite_BlackBackdrop.SetFadeLevel(0f);
					pSprite_TransferScreen.StopAnimation();

					CheckPayoutStatus();
					// Reset so that the next transition in is gated again until its own timer
					// fires.
					bFinishedShowing = false;
				}
			}
		}

		/// <summary>
		/// Plays the return from free spins to the base game. The tally appears now, the transfer
		/// overlay starts 3200 ms later, and the free-spin frame, counter and reel plate fade out
		/// at overlayDuration, when the base items also come back.
		/// </summary>
		private void InitTransOutBonus()
		{
			float startTime = PhantomUtil.PhantomGetTimeMS();

			EndPaylineCycling();

			pSprite_FGTally.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_FGTally.StartAnimation();
			// The tally shows the free-spin win plus iFreeSpinWinOffset. The third formatting flag
			// depends on whether m_iBetPerLine is at least 100.
			pSprite_FGTallyFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, (m_iBetPerLine >= 100L), false, 1, true) );

			// Worked example: if fLifeTransitionHideTime is 1000, the overlay starts at 3200 ms,
			// the frames swap at 4200 ms, and the bonus timer completes at 4600 ms, 400 ms after
			// the swap.
			float overlayStartTime = 3200f;
			float overlayDuration = fLifeTransitionHideTime + overlayStartTime;

			pSprite_TransferScreen.QueueFade(startTime + overlayStartTime, 0f, 1f, 0f);
			pSprite_TransferScreen.QueueStartAnimation(startTime + overlayStartTime);
			pSprite_BaseReelFrameShadow.QueueFade(startTime + overlayDuration, 0f, 1f, 0f);
			pSprite_FGFrameShadow.QueueFade(startTime + overlayDuration, 1f, 0f, 0f);
			pSprite_FGSpinCounter.QueueFade(startTime + overlayDuration, 1f, 0f, 0f);
			pSprite_FGSpinFont.QueueFade(startTime + overlayDuration, 1f, 0f, 0f);
			pSprite_FGReelPlate.QueueFade(startTime + overlayDuration, 1f, 0f, 0f);
			
			// The music stops when the overlay starts, and the base items return when the frames
			// swap. In insta mode both run now.
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime + overlayDuration + 400f, 1f);
				HydraTime.StartTimer(overlayDuration, false, -1, ShowBaseItemsCallback);
				HydraTime.StartTimer(overlayStartTime, false, -1, StopFreeSpinMusicCallback);
			}
			else
			{
				ShowBaseItemsCallback();
				StopFreeSpinMusicCallback();
			}

			// Compares the total free-spin win in pennies with iBigWinThreshold times the total
			// bet, and the test is strictly greater. With a threshold of 10 and a total bet of 50,
			// a win of 501 sets the flags but a win of 500 does not.
			if (m_i64FreeSpinWinAmount + iFreeSpinWinOffset > iBigWinThreshold * GetTotalBetAmount(true))
			{
				bShouldDoBigWin = true;
				bBigWinFinished = false;
			}
		}

		private void ShowBaseItemsCallback()
		{
			pInfoText_Base.SetEnabled(true);
			SetCharacterFadeLevel(1f);
		}

		private void StopFreeSpinMusicCallback()
		{
			pSlotCelebrationManager.StopFreeSpinMusic(300f);
		}

		/// <summary>
		/// Waits for the dummy action queued by InitTransOutBonus, then clears the per-round
		/// pay-day state before the payout check.
		/// </summary>
		private void UpdateTransOutBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete() == true)
			{
				paydayAwardsWinAmount = 0;
				bWheelChanged = false;

				//* disable the tally item
				pSprite_FGTally.SetFadeLevel(0f);

				//* Before payout takes place, swap in the original reels
				if (bAllowWatermakrReelsToGaff == false)
				{
					Cheat_ChangeGaffedReels(null);
				}

				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The retrigger phase is only a pause of ANTICIPATION_DELAY ms before the payout check,
		/// and in insta mode it has no pause at all.
		/// </summary>
		private void InitRetriggerBonus()
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + ANTICIPATION_DELAY, 1f);
			}
		}
		
		private void UpdateRetriggerBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete() == true)
			{
				CheckPayoutStatus();
				// The fade-out of sample_BonusTriggered is queued to start at the same moment the
				// payout check runs.
				pSprite_DummySound.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 200f, pAssetMap_GOL.sample_BonusTriggered, false);
			}
		}

		/// <summary>
		/// Finds pay-day award wins on the evaluated paylines. Per line, k counts symbols with
		/// image index 0, 1, 2, 11 or 12 and records their positions by column, index 13 raises
		/// nBreaktimeDum, and any other symbol raises l. A line with no other symbols and at least
		/// two counted symbols pays PayDayAwardOpen for its highest open count and for every lower
		/// open count down to 2. It also plays particles and sounds, and adds everything to
		/// paydayAwardsWinAmount.
		/// </summary>
		private void InitPayDayAwardBonus()
		{	
			int i, j, k = 0, l = 0, minCombination = 2;
			
			WinningLineInfo potentialLine;
			
			float timeNow = PhantomUtil.PhantomGetTimeMS();
			
			float animationDelay = 300f;

			// Indexed by reel column, so the positions recorded for one payline line up with the
			// column each symbol came from.
			PhantomPoint[] coinParticlesPositions = new PhantomPoint[numBreakTimeCareers+1];

			int coinParticlesSizeThisFilm = 0;
			
			bool addedExpireWin = false;

			// Starts from nNumBreakTimeSymsThatWereChanged. Once it exceeds 1, no further lines
			// are scanned, and the break-time close animations play at the end.
			int nBreaktimeDum = nNumBreakTimeSymsThatWereChanged;

			int extraRetriggers = 0;
			
			HydraReelSet currentReelSet = GetCurrentReelSet();

			PhantomArrayList<HydraSymbol> winningSyms = new PhantomArrayList<HydraSymbol>();
			
			PhantomArrayList<WinningLineInfo> winningCombinations;
			
			// Paylines are evaluated on the current reel set using the total bet, the bet per line
			// and whether free spins are running.
			winningCombinations = currentReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
			
			//* Go Through all of the current payout list
			for (i = 0; i < winningCombinations.Size(); i++)
			{
				// k and l are counts for this line only, so they are reset for each line.
				k = 0;
				l = 0;
				
				if (nBreaktimeDum > 1)
				{
					break;
				}

				potentialLine = winningCombinations[i];
				int[][] paylineShapes = pPaylineConfigData.GetPaylineShapes();
				int amountOfWinningSymbols = potentialLine.winningSymbolCount;
				
				//* For each winning symbol in the payline
				for (j = 0; j < amountOfWinningSymbols; j++)
				{
					if (potentialLine.GetSymbolsInPayline().At(j).GetIndex() == 1 || potentialLine.GetSymbolsInPayline().At(j).GetIndex() == 2 || potentialLine.GetSymbolsInPayline().At(j).GetIndex() == 0 || potentialLine.GetSymbolsInPayline().At(j).GetIndex() == 11 || potentialLine.GetSymbolsInPayline().At(j).GetIndex() == 12)
					{
						coinParticlesPositions[j] = potentialLine.GetSymbolsInPayline()[j].GetMidPosition();
						k++;
					}
					else if (potentialLine.GetSymbolsInPayline().At(j).GetIndex() == 13)
					{
						// This break only leaves the symbol loop. The check at the top of the
						// outer loop stops the remaining lines, and the award loop below does not
						// look at nBreaktimeDum.
						nBreaktimeDum++;
						
						if (nBreaktimeDum > 1)
						{
							break;
						}

					}
					else
					{
						l++;	//* For other symbols
					}
				}

				// winningSyms is rebuilt for each line from a clone of that line, so the symbols
				// it lists are the ones this line's payout entries will show.
				WinningLineInfo LineClone = winningCombinations[i].Clone();
				winningSyms = LineClone.GetSymbolsInPayline().CreateCopy();

				// A line of three or four winning symbols with no other symbols can be extended by
				// one column. The payline shape gives the row, and if the symbol there has image
				// index 1 or 2, k goes up and that symbol is added. Example: 3 winners on payline
				// p are extended when reel 3, row paylineShapes[p][3], holds index 1 or 2. A line
				// of two symbols is never extended.
				if (amountOfWinningSymbols < 5 && l <= 0 && nBreaktimeDum <= 1)
				{
					if (amountOfWinningSymbols == 4)
					{
						if (currentReelSet.GetSymbolImageIndex(4, paylineShapes[potentialLine.paylineIndex][4]) == 1 || currentReelSet.GetSymbolImageIndex(4, paylineShapes[potentialLine.paylineIndex][4]) == 2)
						{
							k++;
							coinParticlesPositions[4] = currentReelSet.GetSymbolMidPosition(4, paylineShapes[potentialLine.paylineIndex][4]);
							winningSyms.Add(currentReelSet.GetHydraSymbolImage(4, paylineShapes[potentialLine.paylineIndex][4]));
						}
					}
					else if (amountOfWinningSymbols == 3)
					{
						if (currentReelSet.GetSymbolImageIndex(3, paylineShapes[potentialLine.paylineIndex][3]) == 1 || currentReelSet.GetSymbolImageIndex(3, paylineShapes[potentialLine.paylineIndex][3]) == 2)
						{
							k++;
							coinParticlesPositions[3] = currentReelSet.GetSymbolMidPosition(3, paylineShapes[potentialLine.paylineIndex][3]);
							winningSyms.Add(currentReelSet.GetHydraSymbolImage(3, paylineShapes[potentialLine.paylineIndex][3]));
						}
					}
				}

				// Tries the highest count first. If PayDayAwardOpen(k) is 0, the for loop tries
				// k-1. Once an open count is found, the inner while adds payout lines for the
				// lower open counts, and at the end k is set to dum, which is then 2, so the loop
				// ends after the decrement. Example: with k=4 and all counts open, it adds lines
				// for 4, 3 and 2 and then stops.
				for (; k >= minCombination; k--)
				{
					if (k >= minCombination && l == 0 && !addedExpireWin)
					{
						int dum = k;

						if (PayDayAwardOpen(k) > 0)
						{
							// The symbol particles are only redrawn when this line reaches a
							// larger count than any earlier line. Sprite n-1 goes to column n and
							// starts n*300 ms from now, so k=4 uses sprites 0 to 2 at 300, 600 and
							// 900 ms.
							if (k > coinParticlesSizeThisFilm)
							{
								coinParticlesSizeThisFilm = k;

								//* for the filters, not for the specific payline, use all symbols that could spawn the film
								for(int n = 1; n < k; n++)
								{
									pSprite_SymbolParticles[n-1].ClearActionsQueue();         
									pSprite_SymbolParticles[n-1].SetMidPosition(coinParticlesPositions[n]);
									pSprite_SymbolParticles[n-1].QueueFade(timeNow + animationDelay*n, 0f, 1f, 10f);												
									pSprite_SymbolParticles[n-1].QueueStartAnimation(timeNow + animationDelay*n);
								}

								pSprite_DummySound.QueuePlaySound((timeNow + animationDelay * 1) ,pAssetMap_GOL.sample_Opportunity_Sparkle_Animation_2);
							}

							if (k >= 2)
							{
								WinningLineInfo payoutLine = winningCombinations[i].Clone();
								
								// Credits are the open award value times GetMultiplierForPayout.
								// The same amount is added to paydayAwardsWinAmount, which the
								// big-win check below uses.
								payoutLine.creditsWon = PayDayAwardOpen(k) * GetMultiplierForPayout();
								paydayAwardsWinAmount += PayDayAwardOpen(k) * GetMultiplierForPayout();
								
								payoutLine.winningSymbolCount = dum;
								payoutLine.SetSymbolsInPayline(winningSyms);
								
								// The payline text names the multiplier only when it is above 1.
								if (GetMultiplierForPayout() > 1)
								{
									payoutLine.text = "PayDay Award at " + GetMultiplierForPayout() + "x: " + HydraUtil.GetFormattedNumberStringFromPennies(PayDayAwardOpen(dum) * GetMultiplierForPayout(), true, (m_iBetPerLine >= 100L), false, 1, true);
								}
								else
								{
									payoutLine.text = "PayDay Award: " + HydraUtil.GetFormattedNumberStringFromPennies(PayDayAwardOpen(dum), true, (m_iBetPerLine >= 100L), false, 1, true);
								}
									
								currentReelSet.AddWinningLine(payoutLine);
								
								while (dum > 2)
								{
									dum--;
									
									if (PayDayAwardOpen(dum) > 0)
									{
										payoutLine = winningCombinations[i].Clone();

										//* for the reel overlay, we don't need the last symbol in line as it's the WILD/Opportunity Icon
										PhantomArrayList<HydraSymbol> tempLine = winningSyms.CreateCopy();
										tempLine.PopBack();
										
										payoutLine.SetSymbolsInPayline(tempLine);
										payoutLine.creditsWon = PayDayAwardOpen(dum) * GetMultiplierForPayout();
										paydayAwardsWinAmount += PayDayAwardOpen(dum) * GetMultiplierForPayout();

										if (GetMultiplierForPayout() > 1)
										{
											payoutLine.text = "PayDay Award at " + GetMultiplierForPayout() + "x: " + HydraUtil.GetFormattedNumberStringFromPennies(PayDayAwardOpen(dum) * GetMultiplierForPayout(), true, (m_iBetPerLine >= 100L), false, 1, true);
										}
										else
										{
											payoutLine.text = "PayDay Award: " + HydraUtil.GetFormattedNumberStringFromPennies(PayDayAwardOpen(dum), true, (m_iBetPerLine >= 100L), false, 1, true);
										}

										payoutLine.winningSymbolCount = dum;
										currentReelSet.AddWinningLine(payoutLine);

										// Maps an award count to the effect index used by the reel
										// particles, the pay box particles and
										// samples_Opportunity_Pay_: count 2 gives index 0. The
										// coordinate point is 6 + index + 1, so count 3 uses index
										// 1, point 8, and starts 300 ms from now.
										extraRetriggers = dum-2;

										pSprite_ReelParticles[extraRetriggers].ClearActionsQueue();         
										pSprite_ReelParticles[extraRetriggers].SetMidPosition(pAssetMap_GOL.coordLoader_Game.GetMidPoint(6 + extraRetriggers + 1));
										pSprite_ReelParticles[extraRetriggers].QueueFade(timeNow + animationDelay*extraRetriggers, 0f, 1f, 10f);												
										pSprite_ReelParticles[extraRetriggers].QueueStartAnimation(timeNow + animationDelay*extraRetriggers);

										pSprite_DummySound.QueuePlaySound((timeNow + animationDelay * extraRetriggers) ,pAssetMap_GOL.sample_Opportunity_Cash_Register);

										// The pay box fades in 200 ms after its reel particle
										// starts and begins animating 480 ms after it.
										pSprite_PayBoxParticles[extraRetriggers].ClearActionsQueue();         
										pSprite_PayBoxParticles[extraRetriggers].QueueFade(timeNow + animationDelay*extraRetriggers + 200f, 0f, 1f, 10f);												
										pSprite_PayBoxParticles[extraRetriggers].QueueStartAnimation(timeNow + animationDelay*extraRetriggers + 480f);

										pSprite_DummySound.QueuePlaySound((timeNow + animationDelay * extraRetriggers) ,pAssetMap_GOL.samples_Opportunity_Pay_[extraRetriggers]);
									}
								}
							}

							// The same effects are played for the highest count k, using index
							// k-2.
							extraRetriggers = k-2;
							pSprite_ReelParticles[extraRetriggers].ClearActionsQueue();         
							pSprite_ReelParticles[extraRetriggers].SetMidPosition(pAssetMap_GOL.coordLoader_Game.GetMidPoint(6 + extraRetriggers + 1));
							pSprite_ReelParticles[extraRetriggers].QueueFade(timeNow + animationDelay*extraRetriggers, 0f, 1f, 10f);												
							pSprite_ReelParticles[extraRetriggers].QueueStartAnimation(timeNow + animationDelay*extraRetriggers);

							pSprite_DummySound.QueuePlaySound((timeNow + animationDelay * extraRetriggers) ,pAssetMap_GOL.sample_Opportunity_Cash_Register);

							pSprite_PayBoxParticles[extraRetriggers].ClearActionsQueue();         
							pSprite_PayBoxParticles[extraRetriggers].QueueFade(timeNow + animationDelay*extraRetriggers + 200f, 0f, 1f, 10f);												
							pSprite_PayBoxParticles[extraRetriggers].QueueStartAnimation(timeNow + animationDelay*extraRetriggers + 480f);

							pSprite_DummySound.QueuePlaySound((timeNow + animationDelay * extraRetriggers) ,pAssetMap_GOL.samples_Opportunity_Pay_[extraRetriggers]);

							k = dum;
						}
					}
				}
			}

			// The big-win test adds m_i64BonusWinAmount, this phase's pay-day awards and
			// GetDummyTotalWinAmount, and compares the total with iBigWinThreshold times the total
			// bet.
			if (m_i64BonusWinAmount + paydayAwardsWinAmount + GetDummyTotalWinAmount() > iBigWinThreshold * GetTotalBetAmount(true))
			{
				bShouldDoBigWin = true;
				bBigWinFinished = false;
			}
			
			// Passes false, so the covers and wobbles play and the awards reset, but no mystery
			// award is added up or queued.
			if(nBreaktimeDum>1)
			{
				ShowBreakTimeCloseAnims(timeNow, false);
			}
			
			// The bonus timer ends at timeNow + 2 * 300 = 600 ms.
			coinParticlesSizeThisFilm=2;
			
			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(timeNow + (coinParticlesSizeThisFilm*animationDelay), 1f);
			}
		}
		
		/// <summary>
		/// For each break-time career, places the cover and both wobble sprites at coordinate point
		/// 21+i. An open award for count i+2 shows the cover, with the whistle played only once;
		/// any other career gets a random wobble. If the pay-day value was ever incremented, the
		/// career meter and level are reset first. With bCalcMysteryAward set, the cashout values
		/// of the open reels are added to paydayMysteryAward, shown on the tally, and queued as a
		/// bonus.
		/// </summary>
		private void ShowBreakTimeCloseAnims(float fTime, bool bCalcMysteryAward)
		{
			bool bPlayedSound = false;

			_bHasSpunOnce = false;

			bool bResetCareer = nNumberOfTimesPayDayValuesIncremented > 0;
			
			for(int i = 0; i < numBreakTimeCareers; i++)
			{
				// Random.Range with int bounds excludes the upper bound, so shakeRight is 0 or 1,
				// and shakeLeft is always the other wobble index.
				int shakeRight = UnityEngine.Random.Range(0, 2);
				int shakeLeft = (shakeRight == 1) ? shakeRight - 1 : shakeRight + 1;

				//* reset the career back to the lowest level
				if (bResetCareer == true)
				{
					// bResetCareer is cleared inside this block, so the reset runs only on the
					// first career.
					SetBreakTimeSelectedToLowestCareer();

					//* make it 0 and run backwards
					pSprite_CareerMeterAEComp.GetAEComp().SetStartFrame(0);
					pSprite_CareerMeterAEComp.FlipAnimationPlayback();
					pSprite_CareerMeterAEComp.StartAnimation();

					//* reset local set up
					nNumberOfTimesPayDayValuesIncremented = 0;
					nCurrentActiveCareerLevel = 0;
					ChangeCareerSymOnReels( iCurrentActiveCareerType, nCurrentActiveCareerLevel);
					bResetCareer = false;
				}

				PhantomPoint wirePoint = pAssetMap_GOL.coordLoader_Game.GetMidPoint(21 + i);
				pSprite_BreakTimecovers[i].SetMidPosition(wirePoint);
				pDict_BreakTimeWobbleAnimations[0][i].SetMidPosition(wirePoint);
				pDict_BreakTimeWobbleAnimations[1][i].SetMidPosition(wirePoint);

				//* if the award is open show the cover animation, otherwise show a wobble
				if(PayDayAwardOpen(i+2) > 0)
				{
					if (bPlayedSound == false)
					{
						pAssetMap_GOL.sample_Break_Time_Whistle.Play();
						bPlayedSound = true;
					}
					pSprite_BreakTimecovers[i].ClearActionsQueue();
					pSprite_BreakTimecovers[i].SetFadeLevel(1f);
					pSprite_BreakTimecovers[i].StartAnimation();

					pDict_BreakTimeWobbleAnimations[0][i].ClearActionsQueue();
					pDict_BreakTimeWobbleAnimations[0][i].SetFadeLevel(0f);

					pDict_BreakTimeWobbleAnimations[1][i].ClearActionsQueue();
					pDict_BreakTimeWobbleAnimations[1][i].SetFadeLevel(0f);

					if (bCalcMysteryAward)
					{
						// The math model's cashout value for reel i+1 is multiplied by the bet per
						// line and added to paydayMysteryAward.
						paydayMysteryAward += ((GameOfLifePayDayMathModel)mathModel).GetPaydayCashoutValueForReel(i+1, -1)* m_iBetPerLine;
					}
				}
				else
				{
					pDict_BreakTimeWobbleAnimations[shakeRight][i].ClearActionsQueue();
					pDict_BreakTimeWobbleAnimations[shakeRight][i].SetFadeLevel(1f);
					pDict_BreakTimeWobbleAnimations[shakeRight][i].StartAnimation();

					pDict_BreakTimeWobbleAnimations[shakeLeft][i].ClearActionsQueue();
					pDict_BreakTimeWobbleAnimations[shakeLeft][i].SetFadeLevel(0f);

					pSprite_BreakTimecovers[i].ClearActionsQueue();
					pSprite_BreakTimecovers[i].SetFadeLevel(0f);
				}

				float r = 600f;
				// Every career's pay-day font fades in 600 ms after fTime, whether it showed a
				// cover or a wobble.
				payDayFonts[i].QueueFade(fTime + r, 0f, 1f, 10f);

			}
			
			// Runs after every career's cover or wobble has been chosen.
			ResetPayDayAwards();
			ResetReelOverlayColors(iCurrentActiveCareerType);

			if (bCalcMysteryAward)
			{
				// Input is disabled and bAwardingPaydayMysteryPrize is set before the mystery
				// award bonus is queued. That flag makes ShouldBroadcastReadyForNewSpin return
				// false while the prize is awarded.
				SlotEventDispatcher.Broadcast(new SlotEventDisableInput());
				pSprite_FGTally.StopAnimation();
				pSprite_FGTally.SetFadeLevel(1f);
				pSprite_FGTally.StartAnimation();
				pSprite_FGTallyFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies(paydayMysteryAward, true, (m_iBetPerLine >= 100L), false, 1, true) );

				bAwardingPaydayMysteryPrize = true;
				EndPaylineCycling();
				AddMysteryAwardBonusToQueue(GetRelevantTaskQueue());
				CheckPayoutStatus();
			}
		}
		
		private void MysteryAwardTallyCallback()
		{
		}
		
		/// <summary>
		/// While a pay-day mystery prize is being awarded, the ready-for-new-spin broadcast is held
		/// back. Otherwise the base class decides.
		/// </summary>
		protected override bool ShouldBroadcastReadyForNewSpin()
		{
			if (bAwardingPaydayMysteryPrize == true)
			{
				return false;
			}
			
			return base.ShouldBroadcastReadyForNewSpin();
		}

		/// <summary>
		/// Waits for the dummy action queued at the end of InitPayDayAwardBonus.
		/// </summary>
		private void UpdatePayDayAwardBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete() == true)
			{
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// For each break-time career i, checks reel i+1 of the watermark reel set for symbol 14+i.
		/// Each hit sends a letter up to point 17+i, nudges the cover sprites, adds
		/// GetPaydayIncrement times the bet per line to lPaydayWinAmounts[i], and raises the
		/// pay-day counter, up to 12, and the career level on every fourth step. Timeline from
		/// timeNow: letters rise at 500 ms over 700 ms, covers move and callbacks fire at 1200 ms,
		/// and the meter and upgrade overlay play at 1800 ms.
		/// </summary>
		private void InitSymMoveBonus()
		{
			float timeNow = PhantomUtil.PhantomGetTimeMS();
			int i, arrow = 0;
			
			//How fast the symbols slide down
			float secondsUntilRest = 700f;
			float introDelay = 500f;
			float animationDelay = 600f;				

			bool arrowPositionChange = false;
			float arrowDuration = 0f;
			
			int row = -1;

			// Uses the tracked arrow row when there is one; otherwise it looks for symbol 11 on
			// reel 0. Pay box 0 is anchored on that cell.
			if (nRowForArrowSymbolToKeepTrackOf > -1)
			{
				row = nRowForArrowSymbolToKeepTrackOf;
			}
			else
			{
				row = ReelHasSymbol(GetCurrentReelSet(), 0, 11);
			}

			HydraSymbol arrivalPoint = GetCurrentReelSet().GetHydraSymbolImage(0, row);
			pSprite_LetterPayBoxes[0].SetMidPosition(arrivalPoint.GetMidPosition());

			// A snapshot taken before any increments, so the meter animation can run from the old
			// value to the new one.
			int originalDPV = nNumberOfTimesPayDayValuesIncremented;

			List<int> visibleMovingCareers = new List<int>();
			List<HydraSymbol> visibleMovingArrivalLocations = new List<HydraSymbol>();

			for (i = 0; i < numBreakTimeCareers; i++)
			{	
				row = ReelHasSymbol (GetReelSet(GetCurrentWatermarkReelSetID()), i+1, (14+i));
				if (row > -1)
				{
					HydraSymbol target = GetReelSet(GetCurrentWatermarkReelSetID()).GetHydraSymbolImage(i+1, row);
					visibleMovingArrivalLocations.Add(target);	//* keep a list of the syms that moved, we will need to know where they are for the pay boxes

					arrow++;

					//* Do this only when the cover needs to be removed
					if (nNumberOfTimesPayDayValuesIncremented < 12)
					{
						nNumberOfTimesPayDayValuesIncremented ++;

						//* The career level overlay only plays in base game
						if (!IsDoingFreeSpins)
						{
							//* display the super cool look
							if(nNumberOfTimesPayDayValuesIncremented%4 == 0)
							{
								nCurrentActiveCareerLevel++;
								arrowDuration = pSprite_CareerUpgradeOverlay.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);

								PlayCareerCharacterStandOverlayAnimation(timeNow + secondsUntilRest + introDelay + animationDelay, arrowDuration);
								HydraTime.StartTimer(secondsUntilRest + introDelay + animationDelay + 335f, false, -1, ChangeCharacterStandBehindOverlay);

								arrowPositionChange = true;
							}
							else if(!arrowPositionChange)
							{
								arrowDuration = 0f;
							}
						}
						else //* but stores how many times it's happened in this particular round of free spins
						{
							// In free spins there is no overlay. The level-ups are counted
							// instead, and ChangeCharacterStandBehindOverlay later moves the
							// layers by that count when bDoingFreeSpinsUpgrade is set.
							if(nNumberOfTimesPayDayValuesIncremented%4 == 0)
							{
								if (bDoingFreeSpinsUpgrade == false)
								{
									bDoingFreeSpinsUpgrade = true;
								}

								nNumberOfIncrementedCareerLevelsInFreeSpins++;
							    nCurrentActiveCareerLevel++;
							}
						}
					}
					
					visibleMovingCareers.Add(i+1);

					pSprite_MovingLetters[i].SetMidPosition(target.GetMidPosition());
					pSprite_MovingLetters[i].SetFadeLevel(1f);
					pSprite_MovingLetters[i].StartAnimation();

					pAssetMap_GOL.sample_Opportunity_Landing_Hit.Play();

					pSprite_DummySound.QueuePlaySound((timeNow + introDelay), pAssetMap_GOL.sample_Opportunity_Letter_Ascend_1);
					
					//* send them upwards
					pSprite_MovingLetters[i].QueueMove(timeNow + introDelay, target.GetMidPosition(), pAssetMap_GOL.coordLoader_Game.GetMidPoint(17+i), secondsUntilRest);

					// The target is the cover's point with y reduced by 1. The cover and both
					// wobble sprites all move to that same point over 1000 ms.
					PhantomPoint currentCoverPos = pSprite_BreakTimecovers[i].GetMidPosition();
					currentCoverPos.y-=1;
					PhantomPoint prevCoverPos = pSprite_BreakTimecovers[i].GetMidPosition();

					// move covers
					pSprite_BreakTimecovers[i].QueueMove(timeNow + secondsUntilRest + introDelay, prevCoverPos, currentCoverPos, 1000f);

					prevCoverPos = pDict_BreakTimeWobbleAnimations[0][i].GetMidPosition();

					pDict_BreakTimeWobbleAnimations[0][i].QueueMove(timeNow + secondsUntilRest + introDelay, prevCoverPos, currentCoverPos, 1000f);

					prevCoverPos = pDict_BreakTimeWobbleAnimations[1][i].GetMidPosition();

					pDict_BreakTimeWobbleAnimations[1][i].QueueMove(timeNow + secondsUntilRest + introDelay, prevCoverPos, currentCoverPos, 1000f);

					//* award the winnings
					lPaydayWinAmounts[i] += ((GameOfLifePayDayMathModel)mathModel).GetPaydayIncrement(i+1) * m_iBetPerLine;
					bPaydayAwardsOpen = true;

					// These timers start once per hit. TurnOnReelOverlaysCallback goes through
					// every career, so repeated calls cover all hits.
					if (!bInstaSpinsEnabled)
					{
						HydraTime.StartTimer(secondsUntilRest + introDelay, false, -1, TurnOnReelOverlaysCallback);
						HydraTime.StartTimer(secondsUntilRest + introDelay, false, -1, PayDayMeterUpdateCallback);
					}
					else
					{
						TurnOnReelOverlaysCallback();
						PayDayMeterUpdateCallback();
					}

					float f = payDayFonts[i].GetFadeLevel();
					payDayFonts[i].QueueFade(timeNow + introDelay + secondsUntilRest, f, 1f, 10f);
				}
			}

			if (!bInstaSpinsEnabled)
			{
				if (arrow > 0)
				{
					// Example with two hits and no level-up: 700 + 500 + 600 * 3 = 3000 ms. This
					// matches the moment the last pay box fades out, 1200 + 600 * (2 + 1).
					pSprite_BonusTimer.QueueDummyAction(timeNow + secondsUntilRest + introDelay + animationDelay*(arrow+1) + arrowDuration, 1f);
				}
				else
				{
					// With no hits, the timer completes at once, so UpdateSymMoveBonus moves on at
					// its next poll.
					pSprite_BonusTimer.QueueDummyAction(timeNow, 1f);
				}
			}

			//* Play the Animation for the front cover (Meter Up)
			if (originalDPV != nNumberOfTimesPayDayValuesIncremented)
			{
				// Each increment covers 4 meter frames, so going from 3 to 5 plays frames 12 to
				// 20, starting at 1800 ms.
				pSprite_CareerMeterAEComp.GetAEComp().SetStartFrame(originalDPV*4);
				pSprite_CareerMeterAEComp.GetAEComp().SetEndFrame(nNumberOfTimesPayDayValuesIncremented*4);
				pSprite_CareerMeterAEComp.QueueStartAnimation(timeNow + secondsUntilRest + introDelay + animationDelay);
			}

			//* foreach symbol that was moved to the reels
			for (i = 0; i < visibleMovingCareers.Count; i++)
			{
				int index = i+1;

				// Pay box 0, on the arrow cell, is queued again for every moved career, so it
				// blinks together with each one in turn: on at 1200 + 600*index ms, off 600 ms
				// later, both shifted by arrowDuration.
				pSprite_LetterPayBoxes[0].QueueFade((timeNow + secondsUntilRest + introDelay + animationDelay * index + arrowDuration), 0f, 1f, 0f);
				pSprite_LetterPayBoxes[0].QueueStartAnimation((timeNow + secondsUntilRest + introDelay + animationDelay * index + arrowDuration));
				pSprite_LetterPayBoxes[0].QueueFade((timeNow + secondsUntilRest + introDelay + animationDelay * (index+1) + arrowDuration), 1f, 0f, 0f);
				pSprite_LetterPayBoxes[0].QueueStartAnimation((timeNow + secondsUntilRest + introDelay + animationDelay * (index+1) + arrowDuration));
				
				// Pay box slot i+1 matches career column i+1 and sits on the symbol that landed
				// there.
				pSprite_LetterPayBoxes[visibleMovingCareers[i]].SetMidPosition(visibleMovingArrivalLocations[i].GetMidPosition());
				pSprite_LetterPayBoxes[visibleMovingCareers[i]].QueueFade((timeNow + secondsUntilRest + introDelay + animationDelay * index + arrowDuration), 0f, 1f, 0f);
				pSprite_LetterPayBoxes[visibleMovingCareers[i]].QueueStartAnimation((timeNow + secondsUntilRest + introDelay + animationDelay * index + arrowDuration));
				pSprite_LetterPayBoxes[visibleMovingCareers[i]].QueueFade((timeNow + secondsUntilRest + introDelay + animationDelay * (index+1) + arrowDuration), 1f, 0f, 0f);
				pSprite_LetterPayBoxes[visibleMovingCareers[i]].QueueStartAnimation((timeNow + secondsUntilRest + introDelay + animationDelay * (index+1) + arrowDuration));
				
				//* show the text when the first box fades
				if (IsDoingFreeSpins)
				{
					pSprite_PayDayInfoText_FG.QueueFade((timeNow + secondsUntilRest + introDelay + animationDelay * index + arrowDuration), 0f, 1f, 0f);
				}
				else
				{
					pSprite_PayDayInfoText.QueueFade((timeNow + secondsUntilRest + introDelay + animationDelay * index + arrowDuration), 0f, 1f, 0f);
				}
			}

			// set delay for arrow position changes for Pay Day Award occurrences
			if ((visibleMovingCareers.Count > 0) && (iArrowSymbolRow > -1))
			{
				if (!bInstaSpinsEnabled)
				{
					HydraTime.StartTimer(secondsUntilRest + introDelay + animationDelay + arrowDuration, false, -1, ChangeCoveredArrowFromWildToArrowTemporarily);
				}
				else
				{
					ChangeCoveredArrowFromWildToArrowTemporarily();
				}
			}
		}

		/// <summary>
		/// Both overlay sprites fade in and start at startTime, then fade out and stop at startTime
		/// + overlayAnimationDuration.
		/// </summary>
		private void PlayCareerCharacterStandOverlayAnimation(float startTime, float overlayAnimationDuration)
		{
			pSprite_CareerUpgradeOverlay.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_CareerUpgradeOverlay.QueueStartAnimation(startTime);

			pSprite_CareerUpgradeButtonOverlay.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_CareerUpgradeButtonOverlay.QueueStartAnimation(startTime);

			pSprite_CareerUpgradeOverlay.QueueFade(startTime + overlayAnimationDuration, 1f, 0f, 0f);
			pSprite_CareerUpgradeOverlay.QueueStopAnimation(startTime + overlayAnimationDuration);

			pSprite_CareerUpgradeButtonOverlay.QueueFade(startTime + overlayAnimationDuration, 1f, 0f, 0f);
			pSprite_CareerUpgradeButtonOverlay.QueueStopAnimation(startTime + overlayAnimationDuration);
		}

		/// <summary>
		/// Occurs when the positive feedback character stand overlay animation has completed
		/// Need to remove old stand frontmost layer and add new stand frontmost layer
		/// </summary>
		private void ChangeCharacterStandBehindOverlay()
		{
			// The stand layer for a level is level + 2. The layer amountToAdd steps below it is
			// disabled and the current one is enabled. In the base game the step is 1, so reaching
			// level 2 disables layer 3 and enables layer 4. In free spins the step is the stored
			// count of level-ups, which is then reset to 0.
			int prevLayerId = nCurrentActiveCareerLevel + 2;
			int amountToAdd;
			if (bDoingFreeSpinsUpgrade)
			{
				amountToAdd = nNumberOfIncrementedCareerLevelsInFreeSpins;
				nNumberOfIncrementedCareerLevelsInFreeSpins = 0;
			}
			else
			{
				amountToAdd = 1;
			}
			pSprites_BreakTimeSelectedCharStands.GetAEComp().SetLayerDisabled(prevLayerId - amountToAdd, true);
			pSprites_BreakTimeSelectedCharStands.GetAEComp().SetLayerDisabled(prevLayerId, false);

			// The title layer ids are stepped down by amountToAdd in the same way, both for the
			// selected career button and for each of the four career buttons.
			pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel] - amountToAdd, true);
			pSprite_SelectedCareerButtons_Anim.GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[iCurrentActiveCareerType][nCurrentActiveCareerLevel], false);

			for (int i = 0; i < 4; i++)
			{
				pSprite_CareerButtons_Anims[i].GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[i][nCurrentActiveCareerLevel] - amountToAdd, true);
				pSprite_CareerButtons_Anims[i].GetAEComp().SetLayerDisabled(pDict_CareerIdToCareerTitleLayerId[i][nCurrentActiveCareerLevel], false);

				pSprites_BreakTimeCharStands[i].GetAEComp().SetLayerDisabled(prevLayerId - amountToAdd, true);
				pSprites_BreakTimeCharStands[i].GetAEComp().SetLayerDisabled(prevLayerId, false);
				pSprites_BreakTimeCharStands[i].StartAnimation();
			}

			// The career symbols on the reels are changed after the layers, to match the new
			// level.
			ChangeCareerSymOnReels(iCurrentActiveCareerType, nCurrentActiveCareerLevel);
		}
		
		/// <summary>
		/// Only the reel 0 cell at iArrowSymbolRow is changed, and UpdateSymMoveBonus sets it back.
		/// </summary>
		private void ChangeCoveredArrowFromWildToArrowTemporarily()
		{
			HydraReelSet hrSet = GetCurrentReelSet();
			hrSet.SetSymbolType(0, iArrowSymbolRow, (int)GameOfLifePayDayReelSymbolIds.ARROWWILD);
		}

		/// <summary>
		/// When the sym-move timer completes, this hides all five pay boxes, queues both info texts
		/// to fade out starting 1000 ms from now, and returns the arrow cell to ARROW before the
		/// payout check.
		/// </summary>
		private void UpdateSymMoveBonus()
		{
			if (pSprite_BonusTimer.ActionsComplete() == true)
			{	
				//* disable the letter showing boxes
				for (int i = 0; i < 5; i++)
				{
					pSprite_LetterPayBoxes[i].ClearActionsQueue();
					pSprite_LetterPayBoxes[i].SetFadeLevel(0f);
				}
				
				//* disable the info text
				pSprite_PayDayInfoText.ClearActionsQueue();
				//* make it fade because it starts at 1f
				pSprite_PayDayInfoText.QueueFade(PhantomUtil.PhantomGetTimeMS()+1000f, 1f, 0f, 0f);
				//* make it fade because it starts at 1f
				pSprite_PayDayInfoText_FG.ClearActionsQueue();
				pSprite_PayDayInfoText_FG.QueueFade(PhantomUtil.PhantomGetTimeMS()+1000f, 1f, 0f, 0f);
				
				// reset arrow symbol position on reel if it's changed (other than wild symbol position)
				if (iArrowSymbolRow > -1)
				{
					HydraReelSet hrSet = GetCurrentReelSet();
					hrSet.SetSymbolType(0, iArrowSymbolRow, (int)GameOfLifePayDayReelSymbolIds.ARROW);
				}
				
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Turns on a reel overlay color for each career whose pay-day total is above zero. The
		/// overlay index is the career index plus 1.
		/// </summary>
		private void TurnOnReelOverlaysCallback()
		{
			for (int i = 0; i < numBreakTimeCareers; i++)
			{
				if (lPaydayWinAmounts[i] > 0)
				{
					TurnOnReelOverlayColor(i+1);
				}
			}
		}
	}
}

/*
 * Runs the mystery precog, builds and plays stacked-symbol win animations, and draws and updates
 * the game's sprites each frame. InitMysteryPrecog picks a random subset of listStackReels, queues
 * highlight, symbol, sound and movie timings on the PhantomGetTimeMS clock, and arms a timer that
 * sets bMysterPrecogDoneAllowSkillStop; TurnOffPrecog clears those queues and hides the same
 * sprite grids. GetNumberOfStackedSymbolsOnReelForSymbolType and FinishStackSetup group vertical
 * runs of a symbol into stacks in pDict_ReelIdToListOfStacks and record the reel and symbol type
 * in pDict_ReelIdToListOfAnimationsAlreadyPlaced; ReelsContainStackedSymbols and
 * HandleShowWinningLine check that record before building, and read the stacks back by payline
 * row. The render overrides fix back-to-front draw order, and GetCurrentReelSet picks which of
 * three reel sets the precog and win-line code reads.
 */
using RENNOTIA.Foundation.Slot.Hydra.Velranex.KoozaCyriMex;
using System.Collections.Generic;
using UnityEngine;
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	//Unity.IL2CPP.CompilerServices
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]

	public partial class AlreVelSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Fisher–Yates shuffle in place: n walks down from the last index and each pass swaps slot
		/// n with a random slot k from IntRange(0, n + 1), leaving every slot above n settled.
		/// Lists of zero or one element are left as they are, because the loop needs at least two.
		/// </summary>
		private void ShuffleList( List<int> list )
		{
			int n = list.Count; 
			while (1 < n) 
			{
				n--;
				int k = SDRandomSingleton.Instance.IntRange(0, n + 1);
				int value = list[k];
				list[k] = list[n];
				list[n] = value;
			}
		}

		/// <summary>
		/// Reorders and trims the listStackReels field itself. A kept reel's position i in the list
		/// picks row i of the three precog sprite grids, so list order, not reel number, decides
		/// which sprites a reel uses.
		/// </summary>
		private void InitMysteryPrecog( int iSymbolID )
		{
			float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();
			ShuffleList(listStackReels);

			// Trimming from the front after the shuffle makes the kept reels a random subset of at
			// most iMaxPrecogStacks, the number of grid rows that TurnOffPrecog and the render and
			// update loops walk.
			while (listStackReels.Count > iMaxPrecogStacks)
			{
				listStackReels.RemoveAt(0);
			}

			if (SDRandomSingleton.Instance.IntRange(0, 10) == 0) // 1/10 chance
			{
				iNumFullStacks = 2;
				listStackReels.RemoveAt(0);
			}

			HydraReelSet pSet = GetCurrentReelSet();
			int i;
			int j;
			// Times are absolute milliseconds: highlights begin at now + 4900, while symbol
			// animations, their backgrounds and the mystery sound appear at now + 8500
			// (fHoldingTime).
			float fAnimDelay = 4900.0f;
			float fStackSymAnimStartTime = fNowTimeMS + fAnimDelay;

			float fTimeBetweenEachStack = 200.0f;
			float fTimeBetweenSecondAndThirdStack = 1000.0f;

			float fHoldingTime = 8500.0f + fNowTimeMS;
			for (i = 0; i < listStackReels.Count; i++)
			{
				var nReel = listStackReels[i];
				pSet.GetReel(nReel).SetReelStopSound(pAssetMap.pSamples_Reelstop[nReel]);

				// j + 1 walks visible rows 1 to 4, and a row is highlighted only if the symbol
				// also sits in a row directly above or below it. Example: the symbol in rows 2 and
				// 3 marks both rows, but the symbol in rows 1 and 3 marks neither.
				for (j = 0; j < 4; j++)
				{
					if (pSet.GetSymbolImageIndex(nReel, j+1) == iSymbolID) //  Check existing symbol
					{
						bool bFindStack = false;
						if (j == 3) // New symbol is above
						{
							bFindStack = pSet.GetSymbolImageIndex(nReel, j) == iSymbolID;
						}
						else if (j == 0) // New symbol is below
						{
							bFindStack = pSet.GetSymbolImageIndex(nReel, j + 2) == iSymbolID;
						}
						else if (pSet.GetSymbolImageIndex(nReel, j + 2) == iSymbolID || pSet.GetSymbolImageIndex(nReel, j) == iSymbolID)
						{
							bFindStack = true;
						}

						if (bFindStack)
						{
							pSprites_PreCogSymHighlights[i][j].SetMidPosition(pSet.GetSymbolMidPosition(nReel, j + 1));
							// Each call creates a fresh animating sprite for slot [i][j] at fade
							// 0. The queued fade from 0 to 1 with zero duration makes it appear at
							// once at fHoldingTime.
							pSprites_PreCogSyms[i][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap.pAEComp_SymbolAnims[iSymbolID], pSet.GetSymbolMidPosition(nReel, j + 1), 0.0f);
							pSprites_PreCogSyms[i][j].QueueFade(fHoldingTime, 0.0f, 1.0f, 0.0f);
							pSprites_PreCogSymsBackground[i][j].SetMidPosition(pSet.GetSymbolMidPosition(nReel, j + 1));
							pSprites_PreCogSymsBackground[i][j].QueueFade(fHoldingTime, 0.0f, 1.0f, 0.0f);
							pSprites_PreCogSymHighlights[i][j].QueueFade(fStackSymAnimStartTime, 0.0f, 1.0f, 0.0f);
							pSprites_PreCogSymHighlights[i][j].QueueStartAnimation(fStackSymAnimStartTime);
							// Each highlighted symbol pushes the next highlight 200 ms later, so
							// three matches on one reel start at now + 4900, 5100 and 5300.
							fStackSymAnimStartTime += fTimeBetweenEachStack;
						}
					}
				}

				// This test runs after every reel. When exactly two reels were kept, 1000 ms is
				// added after each, so the second reel's first highlight starts 1200 ms after the
				// first reel's last one.
				if (listStackReels.Count == 2)
				{
					fStackSymAnimStartTime += fTimeBetweenSecondAndThirdStack;
				}
			}

			//Play mystery sound
			pSprite_BonusDummySound.QueueFadeInSound(fHoldingTime, 10, pAssetMap.pSample_Kooza_BG_MS_SymAppear, false, 100);

			//Precog movie
			float fInAndOutTime = 1000.0f;
			// With instant spins the movie is never faded in or started, yet its fade-out and stop
			// below are still queued.
			if (!bInstaSpinsEnabled)
			{
				pSprite_PrecogMovie.QueueFade(fNowTimeMS, 0.0f, 0.9f, fInAndOutTime);
				pSprite_PrecogMovie.StartAnimation();
				pAssetMap.pSample_Kooza_BG_MS_Contortionists.Play();
			}

			//Reel stop times
			float fFinalReelStopTime = 10000f;
			// From here fNowTimeMS is the final reel stop time, now + 10000. The movie fades from
			// 0.9 to 0 over 100 ms at now + 8800 (10000 - 1200), and its stop is queued at now +
			// 8700 (10000 - 1300).
			fNowTimeMS += fFinalReelStopTime;

			// The base-game ambience plays for the whole 10000 ms before fading out.
			pAmbienceController_BaseGame.PlayBackDurationBeforeFadingOut = fFinalReelStopTime;
			pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();

			fInAndOutTime += 200.0f; // Small pause
			pSprite_PrecogMovie.QueueFade(fNowTimeMS - fInAndOutTime, 0.9f, 0.0f, 100.0f);
			fInAndOutTime += 100.0f; // Small delay fading off

			pSprite_PrecogMovie.QueueStopAnimation(fNowTimeMS - fInAndOutTime);
			GetCurrentReelSet().StopReel(0, fFinalReelStopTime - 1000.0f); //Offset stop time so change isn't noticeable

			// Skill stop stays held until PrecogFinishedAllowSkillStop runs 9000 ms from now, the
			// same offset used for reel 0's stop. With instant spins it is released at once.
			if (!bInstaSpinsEnabled)
			{
				HydraTime.StartTimer(fFinalReelStopTime - 1000.0f, false, -1, PrecogFinishedAllowSkillStop);
			}
			else
			{
				PrecogFinishedAllowSkillStop();
			}
		}

		/// <summary>
		/// Timer callback from InitMysteryPrecog. It only raises the skill-stop flag and leaves
		/// bMysterPrecogInProgress as it is; TurnOffPrecog clears that flag.
		/// </summary>
		private void PrecogFinishedAllowSkillStop()
		{
			bMysterPrecogDoneAllowSkillStop = true;
		}

		/// <summary>
		/// Ends the precog at any point. Both flags are set so skill stop is no longer held, and
		/// every slot of the iMaxPrecogStacks by 4 grids is reset, whether InitMysteryPrecog used
		/// it or not.
		/// </summary>
		private void TurnOffPrecog()
		{
			bMysterPrecogInProgress = false;
			bMysterPrecogDoneAllowSkillStop = true;

			int i, j;
			float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();

			float fTransStart = 200.0f;
			fNowTimeMS += fTransStart;

			for (i = 0; i < iMaxPrecogStacks; i++)
			{
				for (j = 0; j < 4; j++)
				{
					// Turn-off the highlights
					pSprites_PreCogSymHighlights[i][j].ClearActionsQueue();
					// Clearing the queue first drops the highlight start still pending at now +
					// 4900 or later, so the highlight cannot return after being hidden here.
					pSprites_PreCogSymHighlights[i][j].StopAnimation();
					pSprites_PreCogSymHighlights[i][j].SetFadeLevel(0.0f);

					//Turn-off anims
					pSprites_PreCogSyms[i][j].ClearActionsQueue();
					// The queue cleared above also drops the fade-in pending at fHoldingTime. The
					// symbol's current level starts both fades, so the symbol and its background
					// go dark together at now + 200 with no duration.
					float fCurrentFadeLevel = pSprites_PreCogSyms[i][j].GetFadeLevel();
					pSprites_PreCogSyms[i][j].QueueFade(fNowTimeMS, fCurrentFadeLevel, 0.0f, 0.0f);
					pSprites_PreCogSymsBackground[i][j].ClearActionsQueue();
					pSprites_PreCogSymsBackground[i][j].QueueFade(fNowTimeMS, fCurrentFadeLevel, 0.0f, 0.0f);
				}
			}

			// Ambience now plays 4000 ms before fading, replacing the 10000 ms set when the precog
			// began.
			pAmbienceController_BaseGame.PlayBackDurationBeforeFadingOut = 4000.0f;
			pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
		}

		// To check for any existing stack lines and prevents the animations played multiple times.
		// pList_introAnimStacks is to check the highlighted stacks for the precog.
		private bool ReelsContainStackedSymbols()
		{
			bool bFoundStack = false;

			PhantomArrayList<WinningLineInfo> wins;
			// Dummy paylines are worked out on the reels now shown for the current bet. Winning
			// position i is treated as reel i, and its row comes from the payline shape table.
			wins = GetCurrentReelSet().GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
			pList_introAnimStacks.Clear();

			for (int iWinLineIndex = 0; iWinLineIndex < wins.Count; iWinLineIndex++)
			{
				WinningLineInfo pWin = wins.At(iWinLineIndex);
				int[][] paylineShapeConfigs = pPaylineConfigData.GetPaylineShapes();
				PhantomArrayList<HydraSymbol> symbolObjects = pWin.GetSymbolsInPayline();
				HydraSymbol symbol;

				for (int i = 0; i < pWin.winningSymbolCount; i++)
				{
					symbol = symbolObjects.At(i);
					int nSymbolType = symbol.GetIndex();
					if (pList_SymbolsWithStackAnimations.Contains(nSymbolType) &&
						!pDict_ReelIdToListOfAnimationsAlreadyPlaced[i].Contains(nSymbolType))
					{
						GetNumberOfStackedSymbolsOnReelForSymbolType(GetCurrentReelSet(), i, nSymbolType);
						int iSymbolOrientation = paylineShapeConfigs[pWin.paylineIndex][i];
						// The first stack whose rows include the payline's row is taken and the
						// search stops. Only stacks of two or more count; with instant spins they
						// still make the result true but are not queued for an intro.
						foreach (AlreVelSymbolAnimationStack stack in pDict_ReelIdToListOfStacks[i])
						{
							if (stack.GetRowsInStack().Contains(iSymbolOrientation))
							{
								if (stack.GetStackSize() > 1)
								{
									if (!bInstaSpinsEnabled)
									{
										pList_introAnimStacks.Add(stack);
									}
									bFoundStack = true;
								}
								break;
							}
						}
					}
				}
			}
			return bFoundStack;
		}

		/// <summary>
		/// Shows the payline at currentShowingIndex. Each winning position i, treated as reel i,
		/// gets a trigger graphic or paybox from slot i of its array, and symbols with stack
		/// animations have their stack's main animation started. With instant spins nothing is
		/// shown, though bInBonusState is still cleared.
		/// </summary>
		protected override void HandleShowWinningLine(SlotEvent e)
		{
			base.HandleShowWinningLine(e);
			float fNowTimeMS = PhantomUtil.PhantomGetTimeMS();

			bInBonusState = false;
			if (bInstaSpinsEnabled)
			{
				return;
			}
			HydraReelSet pSet = GetCurrentReelSet();
			SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
			WinningLineInfo pWin = pEvent.winningLines.At(pEvent.currentShowingIndex);
			int[][] paylineShapeConfigs = pPaylineConfigData.GetPaylineShapes();

			PhantomArrayList<HydraSymbol> symbolObjects = pWin.GetSymbolsInPayline();
			HydraSymbol symbol;

			for (int i = 0; i < pWin.winningSymbolCount; i++)
			{
				symbol = symbolObjects.At(i);
				int nSymbolType = symbol.GetIndex();

				//D2side trigger symbols use special wheel symbol landing graphics
				if (nSymbolType == 10)
				{
					pSprite_Wheel_Bonus_Sym_Trigger[i].SetMidPosition(symbol.GetMidPosition());
					pSprite_Wheel_Bonus_Sym_Trigger[i].SetFadeLevel(1.0f);
					pSprite_Wheel_Bonus_Sym_Trigger[i].StartAnimation();
					// Stopping the symbol's own animation leaves only the trigger graphic
					// animating at that spot.
					symbol.pSprite_Controller.StopAnimation();
				}
				else if (nSymbolType == 11)
				{
					pSprite_Box_Bonus_Sym_Trigger[i].SetMidPosition(symbol.GetMidPosition());
					pSprite_Box_Bonus_Sym_Trigger[i].SetFadeLevel(1.0f);
					pSprite_Box_Bonus_Sym_Trigger[i].StartAnimation();
					symbol.pSprite_Controller.StopAnimation();
				}
				else
				{
					pSprites_Payboxes[i].SetMidPosition(symbol.GetMidPosition());
					pSprites_Payboxes[i].SetFadeLevel(1.0f);
					// The paybox starts now, and a second start is queued one animation length
					// later, so it plays again unless TurnOffPayboxes clears the queue first.
					pSprites_Payboxes[i].QueueStartAnimation(fNowTimeMS + pSprites_Payboxes[i].GetAEComp().GetAnimationDuration());
					pSprites_Payboxes[i].StartAnimation();
				}

				if (pList_SymbolsWithStackAnimations.Contains(nSymbolType))
				{
					if (!pDict_ReelIdToListOfAnimationsAlreadyPlaced[i].Contains(nSymbolType))
					{
						// Stacks are built once per reel and symbol type; later lines through the
						// same reel reuse them from pDict_ReelIdToListOfStacks.
						GetNumberOfStackedSymbolsOnReelForSymbolType(pSet, i, nSymbolType);
					}

					AlreVelSymbolAnimationStack pNeededStack = null;
					int iSymbolOrientation = paylineShapeConfigs[pWin.paylineIndex][i];
					foreach (AlreVelSymbolAnimationStack pStack in pDict_ReelIdToListOfStacks[i])
					{
						if (pStack.GetRowsInStack().Contains(iSymbolOrientation))
						{
							pNeededStack = pStack;
							break;
						}
					}

					float fDelayTime = fNowTimeMS;
					// No stack is found when the payline's row lies outside every built stack, for
					// example row 0, and then nothing is animated for this position.
					if (pNeededStack != null)
					{
						// A stack of two or more whose intro is still visible has its intro
						// stopped now and faded out 200 ms later. The main stack animation is set
						// to full fade at once.
						if (pNeededStack.GetStackSize() > 1 &&
						    pNeededStack.GetStackAnimationIntro().GetFadeLevel() > 0.0f)
						{
							pNeededStack.GetStackAnimationIntro().QueueFade(fDelayTime + 200, pNeededStack.GetStackAnimationIntro().GetFadeLevel(), 0.0f, 0.0f);
							pNeededStack.GetStackAnimationIntro().QueueStopAnimation(fDelayTime);
						}

						pNeededStack.GetStackAnimation().QueueFade(fDelayTime,
																   pNeededStack.GetStackAnimation().GetFadeLevel(),
																   1.0f, 0.0f);
						pNeededStack.GetStackAnimation().QueueStartAnimation(fDelayTime);

						// For symbol type 0 the particle sprite also starts; its fade is queued
						// from the stack animation's current level.
						if (nSymbolType == 0)
						{
							pNeededStack.GetStackedWildParticle().QueueFade(fDelayTime,
							                                                pNeededStack.GetStackAnimation().GetFadeLevel(),
							                                                1.0f, 0.0f);
							pNeededStack.GetStackedWildParticle().QueueStartAnimation(fDelayTime);
						}
					}
				}
			}
		}

		/// <summary>
		/// Returns nothing. Each vertical run of symbolType in rows 1 to the visible row count
		/// becomes its own stack, and the type is marked as placed for the reel even when no run
		/// exists. Example with four rows holding the symbol in rows 1, 2 and 4: row 3 closes a
		/// size-2 stack with nRow 3, a new stack collects row 4, and the check after the loop
		/// closes it with nRow 5.
		/// </summary>
		private void GetNumberOfStackedSymbolsOnReelForSymbolType(HydraReelSet pSet, int reelId, int symbolType)
		{
			AlreVelSymbolAnimationStack pNeededStack = new AlreVelSymbolAnimationStack(pAssetMap);
			pNeededStack.SetStackSymbolType(symbolType);

			int stackAmount = 0;

			int nRow = 1;
			bool bFoundSymbolOnReel = false;
			bool bPlacedStack = false;

			for (; nRow <= pSet.GetNumberOfVisibleRowsForReel(reelId); nRow++)
			{
				HydraSymbol pSymbol = pSet.GetHydraSymbolImage(reelId, nRow);
				if (pSymbol.GetIndex() == symbolType)
				{
					++stackAmount;
					pNeededStack.AddRowForStack(nRow);
					bFoundSymbolOnReel = true;
					// bPlacedStack turns false again whenever a run grows, so after the loop it
					// tells whether the latest run was already closed.
					bPlacedStack = false;
				}
				else
				{
					if (bFoundSymbolOnReel)
					{
						bPlacedStack = true;
						FinishStackSetup(pSet, reelId, pNeededStack, stackAmount, nRow);

						// A new stack object is needed only if rows remain after the closing row;
						// when that row is the last, no further run can start.
						if (nRow != pSet.GetNumberOfVisibleRowsForReel(reelId))
						{
							pNeededStack = new AlreVelSymbolAnimationStack(pAssetMap);
							pNeededStack.SetStackSymbolType(symbolType);
						}
					}
					bFoundSymbolOnReel = false;
					stackAmount = 0;
				}
			}

			// A run still open at the end of the reel is closed here. nRow is then one past the
			// last row. A reel whose rows 1 to 4 hold none of the symbol (a payline can pass
			// through row 0) gets no stack.
			if (!bPlacedStack && stackAmount > 0)
			{
				FinishStackSetup(pSet, reelId, pNeededStack, stackAmount, nRow);
			}

			pDict_ReelIdToListOfAnimationsAlreadyPlaced[reelId].Add(symbolType);
		}

		/// <summary>
		/// nRow is the first row after the run, so the run covers rows nRow - stackAmount to nRow -
		/// 1. A single symbol centres on its own row, and four or more centre on the whole reel
		/// rect.
		/// </summary>
		private void FinishStackSetup(HydraReelSet pSet, int reelId, AlreVelSymbolAnimationStack stack, int stackAmount, int nRow)
		{
			stack.SetStackSize(stackAmount);

			if (stackAmount == 1)
			{
				stack.SetStackMidPosition(pSet.GetSymbolMidPosition(reelId, nRow-1));
			}
			else
			{
				if (stackAmount == 2)
				{
					// For runs of two or three, the stored rect for this reel and size has its y
					// offset by rect_Symbol.h times (top row - 1). A size-2 stack in rows 3 and 4
					// is offset by 2 × rect_Symbol.h, so the stored rect fits a stack starting at
					// row 1.
					int iTopRow = stack.GetRowsInStack()[0] - 1;
					PhantomRect pOffsetRect = new PhantomRect(pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].x,
															  pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].y + rect_Symbol.h * iTopRow,
															  pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].w,
															  pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].h);
					stack.SetStackMidPosition(pOffsetRect.Center());
				}
				else if (stackAmount == 3)
				{
					int iTopRow = stack.GetRowsInStack()[0] - 1;
					PhantomRect pOffsetRect = new PhantomRect(pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].x,
															  pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].y + rect_Symbol.h * iTopRow,
															  pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].w,
															  pDict_ReelIdToStackAmountToSymbolAnimRect[reelId][stackAmount].h);
					stack.SetStackMidPosition(pOffsetRect.Center());
				}
				else
				{
					stack.SetStackMidPosition(pRects_Reels[reelId].Center());
				}
			}

			// The animation is created only after size and position are set. The stack is then
			// appended to the reel's list, which the draw, update and win-line code iterate.
			stack.CreateStackAnimation();
			pDict_ReelIdToListOfStacks[reelId].Add(stack);
		}

		protected override void EndPaylineCycling()
		{
			base.EndPaylineCycling();
			TurnOffPayboxes();

			pSprite_InfoText_Winner.StopAnimation();
			pSprite_InfoText_Winner.SetFadeLevel(0.0f);
		}

		/// <summary>
		/// Clearing the queue drops any restart still queued by HandleShowWinningLine, so a paybox
		/// does not replay after being hidden.
		/// </summary>
		private void TurnOffPayboxes()
		{
			foreach (PhantomSprite symbolControl in pSprites_Payboxes)
			{
				symbolControl.KillParticles();
				symbolControl.ClearActionsQueue();
				symbolControl.SetFadeLevel(0.0f);
				symbolControl.StopAnimation();
			}
		}

		/// <summary>
		/// Bonus rounds draw the base bonus content first and then the regular game layers.
		/// </summary>
		public override void RenderBonusRound()
		{
			base.RenderBonusRound();
			RenderGameLayers();
		}

		/// <summary>
		/// Draws back to front: wheel and reel backgrounds first, the base reel symbols in the
		/// middle, then the explosion, retrigger and intro layers over them. Each clipped group is
		/// bracketed by SetClipRect and UnSetClipRect on coordinate rect 7, so the sprites drawn
		/// after it are not clipped.
		/// </summary>
		public override void RenderSymbolsLayer()
		{
			pReel_Underlay.Draw();
			pSprite_TricksterBackground.Draw();
			pSprite_TricksterReelBackground.Draw();
			pSprite_WheelOfDeathBackground.Draw();
			pSprite_WheelOfDeathMainInfotext.Draw();
			pSprite_WheelOfDeathMultiplierExplode.Draw();
			pSprite_WheelOfDeathFreeGamesExplode.Draw();
			pSprite_WheelOfDeathMeterMultiplierInfotext.Draw();
			pSprite_WheelOfDeathNumberOfFreeGamesInfoText.Draw();
			pSprite_WheelOfDeathMultiplierGlow.Draw();
			pSprite_WheelOfDeathFreeGamesGlow.Draw();

			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(7));
			pSprite_WheelOfDeathReelsBlackBackground.Draw();
			DrawUtils.UnSetClipRect();
			pSprite_WheelOfDeathFireBackground.Draw();
			//Reel symbol drawing here
			base.RenderSymbolsLayer();

			pSprite_WheelOfDeathReelsExplode.Draw();
			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(7));

			foreach (int keys in pDict_ReelIdToRetriggerTriggerAnimation.Keys)
			{
				pDict_ReelIdToRetriggerTriggerAnimation[keys].Draw();
			}
			DrawUtils.UnSetClipRect();

			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(7));
			// The intro black and fire backgrounds come after the symbols, so they are drawn over
			// the reels.
			pSprite_WheelOfDeathReelsBlackBackgroundForIntro.Draw();
			DrawUtils.UnSetClipRect();
			pSprite_WheelOfDeathFireBackgroundForIntro.Draw();
		}

		/// <summary>
		/// Later groups cover earlier ones: symbol stacks first, then bonus triggers, wheels and
		/// jackpot wheel, reel frame, feature layers, precog, tally, payboxes, big-win sprites, box
		/// pick, and the transition last.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			int i;

			foreach (int keys in pDict_ReelIdToListOfStacks.Keys)
			{
				foreach (AlreVelSymbolAnimationStack stack in pDict_ReelIdToListOfStacks[keys])
				{
					stack.Draw();
				}
			}

			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(7));
			// Wheel and box trigger sprites both loop to iNumWheelSymsToTriggerBonus;
			// HandleShowWinningLine indexes these arrays by payline position.
			for (i = 0; i < iNumWheelSymsToTriggerBonus; i++)
			{
				pSprite_Wheel_Bonus_Sym_Land[i].Draw();
				pSprite_Wheel_Bonus_Sym_Trigger[i].Draw();
			}

			for (i = 0; i < iNumWheelSymsToTriggerBonus; i++)
			{
				pSprite_Box_Bonus_Sym_Land[i].Draw();
				pSprite_Box_Bonus_Sym_Trigger[i].Draw();
			}

			foreach (int keys in pDict_ReelIdToRetriggerLandingAnimation.Keys)
			{
				pDict_ReelIdToRetriggerLandingAnimation[keys].Draw();
			}
			DrawUtils.UnSetClipRect();


			pSprite_Wheel_Spin.Draw();
			pSprite_Wheel_Overlay.Draw();

			//Jackpot Wheel
			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(7));
			pSprite_JPWheel_Spin.Draw();
			DrawUtils.UnSetClipRect();
			pSprite_JPWheel_PressToSpinSideParticle.Draw();
			pSprite_JPWheel_PressToSpinIntro.Draw();
			pSprite_JPWheel_PressToSpinLoop.Draw();

			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(29));
			for (i = 0; i < 4; i++)
			{
				pSprites_JPWheel_Winning_Badges[i].Draw();
			}

			pSprite_JPTallyParticle.Draw();

			DrawUtils.UnSetClipRect();

			for (i = 0; i < 4; i++)
			{
				pSprites_JPWheel_Static_Tally[i].Draw();
			}

			pSprite_JPWheel_Overlay.Draw();

			for (i = 0; i < 8; i++)
			{
				pFonts_JPTallies[i].Draw();
			}

			pSprite_InfoText1.Draw();
			pSprite_InfoTextTres.Draw();

			font_Colossal1.Draw();
			font_Colossal2.Draw();
			font_Grand1.Draw();
			font_Grand2.Draw();
			font_Mini1.Draw();
			font_Mini2.Draw();
			font_Tres1.Draw();
			font_Tres2.Draw();
			pSprite_InfoText_Winner.Draw();

			pReel_frame.Draw();

			//Trickster
			DrawUtils.SetClipRect(pAssetMap.pCoords.GetRect(23));
			pSprite_TricksterReelsBlackOverlay.Draw();
			DrawUtils.UnSetClipRect();

			for (i = 0; i < pList_SymbolsToUpgrade.Count; i++)
			{
				pList_SymbolsToUpgrade[i].Draw(pList_SymbolsToUpgrade[i].GetRenderTransform());
				pList_SymbolsToUpgradeTo[i].Draw(pList_SymbolsToUpgradeTo[i].GetRenderTransform());
			}

			pSprite_TricksterReelLayout.Draw();
			pSprite_TricksterSymbolUpgradeAnim.Draw();
			pSprite_TricksterSymbolUpgradeAnimParticle.Draw();
			pSprite_TricksterMainInfoText.Draw();
			pSprite_TricksterUpgradeInfoText.Draw();
			pSprite_TricksterSymbolUpgradeParticle.Draw();

			pSprite_TricksterIntroBackground.Draw();
			pSprite_TricksterIntro.Draw();

			//Wheel of Death
			pSprite_WheelOfDeathNumberOfFreeGamesFont.Draw();

			foreach (PhantomSprite multiplierGraphic in pList_WheelOfDeathMultiplierGraphics)
			{
				multiplierGraphic.Draw();
			}

			pSprite_WheelOfDeathReelLayout.Draw();
			pSprite_WheelOfDeathIntroParticle.Draw();
			for (i = 0; i < 4; i++)
			{
				pList_WheelOfDeathPrimaryBadgeLandingColorParticles[i].Draw();
				pList_WheelOfDeathSecondaryBadgeLandingColorParticles[i].Draw();
			}

			foreach (AlreVelWheelOfDeathWheelBadges wheelBadge in pList_WheelOfDeathWheelBadges)
			{
				wheelBadge.Draw();
			}
			
			pWheel_WheelOfDeath.Draw();

			pSprite_WheelOfDeathIntroAnim.Draw();
			pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.Draw();
			pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.Draw();
			pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.Draw();
			pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.Draw();
			pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.Draw();
			pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.Draw();

			//MysteryPrecog
			pSprite_PrecogMovie.Draw();
			// In each slot the background is drawn under the symbol and the highlight over both.
			for (int i1 = 0; i1 < iMaxPrecogStacks; i1++)
			{
				for (int j = 0; j < 4; j++)
				{
					pSprites_PreCogSymsBackground[i1][j].Draw();
					pSprites_PreCogSyms[i1][j].Draw();
					pSprites_PreCogSymHighlights[i1][j].Draw();
				}
			}

			//Tally
			pSprite_Tally_DimmedBackground.Draw();
			pSprite_TallyParticle.Draw();
			pSprite_Tally.Draw();
			pSprite_TallyFont.Draw();
			pSprite_Wheel_PressToSpin.Draw();
			pSprite_AnticipationSprite.Draw();

			foreach (PhantomSprite symbolControl in pSprites_Payboxes)
			{
				symbolControl.Draw();
			}

			pSprite_BigWin.Draw();
			pSprite_HugeWin.Draw();
			pSprite_HugeWinParticle.Draw();

			pSprite_Box_Table_In.Draw();
			pSprite_Box_Table.Draw();
			pSprite_Box_Info_Text_Intro.Draw();
			pSprite_Box_Anim.Draw();
			pSprite_Box_Selected_Anim.Draw();
			for (i = 0; i < iNumberBoxSymbols; i++)
			{
				hpButtons_BoxPick[i].Draw(null);
			}
			pSprite_Box_Selected_Particle.Draw();

			pSprite_Pickem_LoserFont1.Draw();
			pSprite_Pickem_LoserFont2.Draw();
			pSprite_Box_BonusWheel_Loser.Draw();

			pSprite_Box_Pick_Shade.Draw();

			pSprite_Box_BonusWheel_Winner.Draw();
			pSprite_Pickem_Font.Draw();

			pSprite_KiteTansition.Draw();
		}

		/// <summary>
		/// Calls Update, after the base update, on the sprites, fonts, stacks, wheels and ambience
		/// controllers this class drives. The order here does not affect layering, which the render
		/// methods set.
		/// </summary>
		public override void UpdateGameObjects()
		{
			base.UpdateGameObjects();
			int i;

			for (i = 0; i < iNumWheelSymsToTriggerBonus; i++)
			{
				pSprite_Wheel_Bonus_Sym_Land[i].Update();
				pSprite_Wheel_Bonus_Sym_Trigger[i].Update();
			}

			pReel_frame.Update();
			pReel_Underlay.Update();
			pAmbienceController_BaseGame.Update();
			pAmbienceController_BaseBangup.Update();
			pSprite_Wheel_Spin.Update();
			pSprite_Wheel_Overlay.Update();
			pSprite_BonusDummyAction.Update();
			pSprite_BonusDummySound.Update();
			pSprite_Wheel_PressToSpin.Update();
			pSprite_KiteTansition.Update();

			pSprite_AnticipationSprite.Update();

			foreach (int keys in pDict_ReelIdToListOfStacks.Keys)
			{
				foreach (AlreVelSymbolAnimationStack stack in pDict_ReelIdToListOfStacks[keys])
				{
					stack.Update();
				}
			}

			foreach (PhantomSprite symbolControl in pSprites_Payboxes)
			{
				symbolControl.Update();
			}

			pSprite_BigWin.Update();
			pSprite_HugeWin.Update();
			pSprite_HugeWinParticle.Update();

			//Precog
			pSprite_PrecogMovie.Update();
			for (int i1 = 0; i1 < iMaxPrecogStacks; i1++)
			{
				for (int j = 0; j < 4; j++)
				{
					pSprites_PreCogSymsBackground[i1][j].Update();
					pSprites_PreCogSymHighlights[i1][j].Update();
					pSprites_PreCogSyms[i1][j].Update();
				}
			}

			//Tricster
			pSprite_TricksterIntroBackground.Update();
			pSprite_TricksterIntro.Update();
			pSprite_TricksterBackground.Update();
			pSprite_TricksterReelLayout.Update();
			pSprite_TricksterMainInfoText.Update();
			pSprite_TricksterUpgradeInfoText.Update();
			pSprite_TricksterReelBackground.Update();

			//Tally
			pSprite_Tally.Update();
			pSprite_TallyFont.Update();
			pSprite_TallyParticle.Update();
			pSprite_Tally_DimmedBackground.Update();
			pSprite_TricksterReelsBlackOverlay.Update();
			pSprite_TricksterSymbolUpgradeAnim.Update();
			pSprite_TricksterSymbolUpgradeAnimParticle.Update();
			pSprite_TricksterSymbolUpgradeParticle.Update();

			//Jacpot Wheel
			pSprite_JPWheel_PressToSpinSideParticle.Update();
			pSprite_JPWheel_PressToSpinIntro.Update();
			pSprite_JPWheel_PressToSpinLoop.Update();
			pSprite_JPWheel_Spin.Update();
			pSprite_JPWheel_Overlay.Update();

			pSprite_InfoText1.Update();
			pSprite_InfoTextTres.Update();

			font_Colossal1.Update();
			font_Colossal2.Update();
			font_Grand1.Update();
			font_Grand2.Update();
			font_Mini1.Update();
			font_Mini2.Update();
			font_Tres1.Update();
			font_Tres2.Update();
			pSprite_InfoText_Winner.Update();

			//Wheel of Death
			pSprite_WheelOfDeathIntroAnim.Update();
			pSprite_WheelOfDeathBackground.Update();
			pSprite_WheelOfDeathReelLayout.Update();
			pSprite_WheelOfDeathIntroParticle.Update();

			foreach (AlreVelWheelOfDeathWheelBadges wheelBadge in pList_WheelOfDeathWheelBadges)
			{
				wheelBadge.Update();
			}

			pWheel_WheelOfDeath.Update();
			pSprite_WheelOfDeathReelsBlackBackground.Update();
			pSprite_WheelOfDeathReelsBlackBackgroundForIntro.Update();
			pSprite_WheelOfDeathMeterMultiplierInfotext.Update();
			pSprite_WheelOfDeathNumberOfFreeGamesInfoText.Update();
			pSprite_WheelOfDeathMainInfotext.Update();
			pSprite_WheelOfDeathFireBackground.Update();
			pSprite_WheelOfDeathFireBackgroundForIntro.Update();
			pSprite_WheelOfDeathNumberOfFreeGamesFont.Update();

			foreach (PhantomSprite multiplierGraphic in pList_WheelOfDeathMultiplierGraphics)
			{
				multiplierGraphic.Update();
			}

			for (i = 0; i < 4; i++)
			{
				pSprites_JPWheel_Winning_Badges[i].Update();
			}

			for (i = 0; i < 4; i++)
			{
				pSprites_JPWheel_Static_Tally[i].Update();
			}

			for (i = 0; i < 8; i++)
			{
				pFonts_JPTallies[i].Update();
			}

			foreach (int iReelId in pDict_ReelIdToRetriggerLandingAnimation.Keys)
			{
				pDict_ReelIdToRetriggerLandingAnimation[iReelId].Update();
			}

			foreach (int iReelId in pDict_ReelIdToRetriggerTriggerAnimation.Keys)
			{
				pDict_ReelIdToRetriggerTriggerAnimation[iReelId].Update();
			}

			for (i = 0; i < 8; i++)
			{
				pFonts_JPTallies[i].Update();
			}
			pSprite_JPTallyParticle.Update();
			for (i = 0; i < 4; i++)
			{
				pList_WheelOfDeathPrimaryBadgeLandingColorParticles[i].Update();
				pList_WheelOfDeathSecondaryBadgeLandingColorParticles[i].Update();
			}
			pSprite_WheelOfDeathPrimaryBadgeLandingFireParticle.Update();
			pSprite_WheelOfDeathSecondaryBadgeLandingFireParticle.Update();
			pSprite_WheelOfDeathPrimaryBadgeFireMovingParticle.Update();
			pSprite_WheelOfDeathSecondaryBadgeFireMovingParticle.Update();
			pSprite_WheelOfDeathPrimaryBadgeRetriggerFireMovingParticle.Update();
			pSprite_WheelOfDeathSecondaryBadgeRetriggerFireMovingParticle.Update();
			pSprite_WheelOfDeathReelsExplode.Update();
			pSprite_WheelOfDeathMultiplierGlow.Update();
			pSprite_WheelOfDeathMultiplierExplode.Update();
			pSprite_WheelOfDeathFreeGamesGlow.Update();
			pSprite_WheelOfDeathFreeGamesExplode.Update();
			for (i = 0; i < iNumWheelSymsToTriggerBonus; i++)
			{
				pSprite_Box_Bonus_Sym_Land[i].Update();
				pSprite_Box_Bonus_Sym_Trigger[i].Update();
			}

			//Box
			pSprite_Box_Table_In.Update();
			pSprite_Box_Info_Text_Intro.Update();
			pSprite_Box_Table.Update();
			pSprite_Box_Anim.Update();
			pSprite_Box_Selected_Anim.Update();
			for (i = 0; i < iNumberBoxSymbols; i++)
			{
				hpButtons_BoxPick[i].Update();
			}
			pSprite_Box_Selected_Particle.Update();

			pSprite_Pickem_Font.Update();
			pSprite_Pickem_LoserFont1.Update();
			pSprite_Pickem_LoserFont2.Update();
			pSprite_Box_BonusWheel_Winner.Update();
			pSprite_Box_BonusWheel_Loser.Update();
			pSprite_Box_Pick_Shade.Update();
		}

		private PhantomPoint GetScreenCenter()
		{
			return pAssetMap.pCoords.GetMidPoint(0);
		}

		/// <summary>
		/// Scans every row without stopping, so the highest-numbered match wins: the symbol in rows
		/// 2 and 4 gives 4, and no match gives -1.
		/// </summary>
		private int GetSymbolRow(HydraReelSet pSet, int iReelID, int iSymID) //returns last row symbol is found
		{
			int i;
			int nRows = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			int iReturn = -1;
			for (i = 1; i <= nRows; i++)
			{
				if (pSet.GetHydraSymbolImage(iReelID, i).GetIndex() == iSymID)
				{
					iReturn = i;
				}
			}
			return iReturn;
		}

		/// <summary>
		/// Unlike GetSymbolRow, returns the first match counting from row 1, or null when the reel
		/// holds none.
		/// </summary>
		private HydraSymbol GetSymbolOnReel(HydraReelSet pSet, int iReelID, int iSymID)
		{
			int i;
			int nRows = pSet.GetNumberOfVisibleRowsForReel(iReelID);
			for (i = 1; i <= nRows; i++)
			{
				HydraSymbol pSymbol = pSet.GetHydraSymbolImage(iReelID, i);
				if (pSymbol.GetIndex() == iSymID)
				{
					return pSymbol;
				}
			}
			return null;
		}

		/// <summary>
		/// Supplies the reel set for the precog, stack and win-line code: set 0 outside free spins,
		/// set 1 when freeSpinsId is 102, and set 2 for any other free-spins id.
		/// </summary>
		private HydraReelSet GetCurrentReelSet()
		{
			if (!IsDoingFreeSpins)
			{
				return pListReelSets.At(0);
			}
			else if (freeSpinsId == 102) // Wheel of Death
			{
				return pListReelSets.At(1);
			}
			else
			{
				return pListReelSets.At(2);
			}
		}

		/// <summary>
		/// Swaps which four layers of pSprite_Wheel_Spin's composition are shown. Turning on
		/// disables layers 2 to 5 and enables 6 to 9, and turning off does the reverse. Each pass
		/// pairs one off layer with one on layer: 2 with 6, then 3 with 7, and so on.
		/// </summary>
		private void TurnJackpotWheelHighlightOn(bool bTurnOn)
		{
			int i, iOnLayer, iOffLayer;
			int iNumHighlights = 4;

			if (bTurnOn)
			{
				iOnLayer = 6;
				iOffLayer = 2;
			}
			else
			{
				iOnLayer = 2;
				iOffLayer = 6;
			}

			for (i = iOffLayer; i < iOffLayer + iNumHighlights; i++)
			{
				pSprite_Wheel_Spin.GetAEComp().SetLayerDisabled(i, true);
				pSprite_Wheel_Spin.GetAEComp().SetLayerDisabled(iOnLayer, false);
				iOnLayer++;
			}
		}
	}
}

/*
 * Drives the AlreVel slot game's per-reel landing and builds its bonus sequence. When a reel
 * stops, HandleReelLandedEvent looks for bonus symbols: symbol 12 in free spins, and symbols 10
 * and 11 in the base game. It counts them, plays landing and trigger overlays and sounds, and
 * stops the next reel after either a short or a long anticipation delay. After the spin,
 * AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue read those counters. Together with
 * results from AlreVelMathModel, they queue BonusInformation entries for the box pick, bonus
 * wheel, jackpot wheel, free-spin transitions and tallies. The file also builds the wheel strip
 * compositions, sets up ambient music, handles paychart sounds and shows bet-scaled jackpot values
 * in the info text.
 */
using System;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;



namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroCheck, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	public partial class AlreVelSlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Builds two strips from separate clones of the same strip composition and fills their
		/// badge layers. Layer filling starts at layer 12 with badge iLandingSpot, and both indices
		/// wrap at iNumWheelBadges. For example, if iNumWheelBadges were 14 and iLandingSpot were
		/// 5, layer 12 gets badge 5, layer 13 gets badge 6, and layer 0 gets badge 7. The strips go
		/// into layers 0 and 1 of the spin composition taken from pAssetMap, which is changed in
		/// place rather than cloned and is then returned.
		/// </summary>
		private AnimatingAEComposition SetupBonusWheelStrips(int iLandingSpot)
		{
			AnimatingAEComposition animatingAEComposition = pAssetMap.pAEComp_Wheel_Bonus_WheelStrip_All_AECompData.Clone();
			AnimatingAEComposition animatingAEComposition2 = pAssetMap.pAEComp_Wheel_Bonus_WheelStrip_All_AECompData.Clone();
			int i;
			int iBadgeIndex = iLandingSpot;
			int iLayerIndex = 12;
			for (i = 0; i < iNumWheelBadges; i++)
			{
				animatingAEComposition.ReplaceLayerWithPhantomSprite(iLayerIndex, pSprite_Wheel_Badges[iBadgeIndex], false);
				// The second strip receives a clone of each badge, so the two strips never hold
				// the same sprite instance.
				animatingAEComposition2.ReplaceLayerWithPhantomSprite(iLayerIndex, pSprite_Wheel_Badges[iBadgeIndex].Clone(), false);
				iLayerIndex++;
				iBadgeIndex++;
				if (iLayerIndex >= iNumWheelBadges)
				{
					iLayerIndex = 0;
				}
				if (iBadgeIndex >= iNumWheelBadges)
				{
					iBadgeIndex = 0;
				}
			}
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			animatingAEComposition2.SetAttachedLayersToAnimateSimultaneously(true);
			pSprite_Wheel_Strip1 = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, GetScreenCenter(), 1f);
			pSprite_Wheel_Strip2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition2, GetScreenCenter(), 1f);
			AnimatingAEComposition pAEComp_Wheel_Bonus_Spin_AECompData = pAssetMap.pAEComp_Wheel_Bonus_Spin_AECompData;
			pAEComp_Wheel_Bonus_Spin_AECompData.ReplaceLayerWithPhantomSprite(0, pSprite_Wheel_Strip1, false);
			pAEComp_Wheel_Bonus_Spin_AECompData.ReplaceLayerWithPhantomSprite(1, pSprite_Wheel_Strip2, false);
			pAEComp_Wheel_Bonus_Spin_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			return pAEComp_Wheel_Bonus_Spin_AECompData;
		}

		/// <summary>
		/// Builds the jackpot wheel with the same wrapping layout as SetupBonusWheelStrips,
		/// starting at layer 5 and wrapping at iJPWheelNumBadges. SetVerticalFlip is applied to the
		/// shared badge sprites themselves, so the flip state stays on them after this call. The
		/// result is stored in pSprite_JPWheel_Spin at fade fFade, which by default is 0, leaving
		/// it invisible.
		/// </summary>
		private void SetupJPWheelStrip(int iLandingSpot, bool bUseVertFlip = false, float fFade = 0f)
		{
			AnimatingAEComposition animatingAEComposition = pAssetMap.pAEComp_Wheel_Jackpot_Spin_AECompData.Clone();
			int iBadgeIndex = iLandingSpot;
			int iLayerIndex = 5;
			for (int i = 0; i < iJPWheelNumBadges; i++)
			{
				pSprite_JPWheel_Badges[iBadgeIndex].SetVerticalFlip(bUseVertFlip);
				animatingAEComposition.ReplaceLayerWithPhantomSprite(iLayerIndex, pSprite_JPWheel_Badges[iBadgeIndex], false);
				iLayerIndex++;
				iBadgeIndex++;
				if (iLayerIndex >= iJPWheelNumBadges)
				{
					iLayerIndex = 0;
				}
				if (iBadgeIndex >= iJPWheelNumBadges)
				{
					iBadgeIndex = 0;
				}
			}
			animatingAEComposition.SetAttachedLayersToAnimateSimultaneously(true);
			pSprite_JPWheel_Spin = PhantomSpriteFactory.CreateAnimatingAECompSprite(animatingAEComposition, GetScreenCenter(), fFade);
		}

		public override void InitPostAssetVariables()
		{
			// Both controllers are created before the base call, and each gets a
			// ContinuousPlayAmbientFader on its own sample.
			pAmbienceController_BaseGame = new AmbientMusicController(pAssetMap.pSample_Kooza_BG_Loop, 2000f, 2000f, true, 50, 4000f, true);
			pAmbienceController_BaseGame.FadeController = new ContinuousPlayAmbientFader(pAssetMap.pSample_Kooza_BG_Loop, 100, true);
			pAmbienceController_BaseBangup = new AmbientMusicController(pAssetMap.pSample_Kooza_BG_CR_Sync, 0f, 0f, true, 100, 50000f, true);
			pAmbienceController_BaseBangup.FadeController = new ContinuousPlayAmbientFader(pAssetMap.pSample_Kooza_BG_CR_Sync, 100, true);
			base.InitPostAssetVariables();
			(pSlotCelebrationManager as AlreVelCelebrations).SetAmbientMusicController(pAmbienceController_BaseGame);
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			base.StartStoryboardMusic(fFadeInTime);
			// The base-game ambience only starts outside free spins.
			if (!IsDoingFreeSpins)
			{
				pAmbienceController_BaseGame.FadeInThenFadeOutAmbientSample();
			}
		}

		protected override void StopAllAmbientSounds()
		{
			base.StopAllAmbientSounds();
			pAmbienceController_BaseGame.StopAmbientMusic();
		}

		protected override HydraPaychart GetNewHydraPaychart()
		{
			// The paychart is an on-demand chart keyed by the "AlreVel" string.
			return new HydraOnDemandPaychart("AlreVel");
		}

		public override void InitPaycharts()
		{
			base.InitPaycharts();
			// The payglass area comes from coordinate rect 9 in the asset map.
			m_pPaychartObject.SetPayglassDrawRect(pAssetMap.pCoords.GetRect(9));
			m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			// The info text is hidden while the paychart is shown, and HandleReturnToGamePaychart
			// restores it.
			base.HandleShowPaycharts(e);
			HideBaseInfoText();
		}

		/// <summary>
		/// The base handler is not called, so only the click sound plays here.
		/// </summary>
		public override void HandleNextPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_ButtonClick.Play();
			// Undoes the HideBaseInfoText call made in HandleShowPaycharts.
			ShowBaseInfoText();
		}

		/// <summary>
		/// Called after each reel lands, after the base handling. It chains the reels by stopping
		/// reel iReelID + 1, 130 ms later normally or 1800 ms later when any branch sets
		/// bDoAnticipation. The counters it increments (nNumberOfRetriggerSymbolsLanded,
		/// iNumberWheelSymbols, iNumberBoxSymbols) are what the queue builders read once the spin
		/// has finished.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			HydraReelSet reelSet = GetReelSet(iSetID);
			bool bIsLastReel = iReelID == reelSet.GetNumberOfReels() - 1;
			bool bDoAnticipation = false;
			float fNormalStopDelay = 130f;
			float fAnticipationStopDelay = 1800f;
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			int symbolRow;
			// In free spins only symbol 12 counts, and it is counted on any reel. Landing overlays
			// appear only on reels 1 and 2, or on reel 3 when an earlier retrigger has already
			// landed.
			if (IsDoingFreeSpins)
			{
				int iSymbolId = 12;
				symbolRow = GetSymbolRow(reelSet, iReelID, iSymbolId);
				HydraSymbol symbolOnReel = GetSymbolOnReel(reelSet, iReelID, iSymbolId);
				bool bRetriggerLanded = symbolRow > -1;
				if (bRetriggerLanded)
				{
					// The count rises even with insta spins enabled, so
					// AddPrePayBonusRoundsToQueue still detects a retrigger when no animation
					// runs.
					nNumberOfRetriggerSymbolsLanded++;
					if (!bInstaSpinsEnabled)
					{
						bool bShowRetriggerLanding = false;
						if (iReelID == 1 || iReelID == 2)
						{
							bShowRetriggerLanding = true;
							// The anticipation effect is placed over the next reel, which is the
							// one about to receive the long stop delay.
							pSprite_AnticipationSprite.SetMidPosition(pRects_Reels[iReelID + 1].Center());
							bDoAnticipation = true;
						}
						else if (iReelID == 3 && nNumberOfRetriggerSymbolsLanded > 1)
						{
							bShowRetriggerLanding = true;
							bDoAnticipation = false;
						}
						if (bShowRetriggerLanding)
						{
							// The real symbol is hidden and kept in pList_SymbolsToHide while the
							// landing animation plays in its place.
							symbolOnReel.SetVisibility(false);
							pList_SymbolsToHide.Add(symbolOnReel);
							pDict_ReelIdToRetriggerLandingAnimation[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, symbolRow));
							pDict_ReelIdToRetriggerLandingAnimation[iReelID].SetFadeLevel(1f);
							pDict_ReelIdToRetriggerLandingAnimation[iReelID].StartAnimation();
							bool bPlayLandingSound = !m_bDoingSkillStop;
							if (bPlayLandingSound)
							{
								// Reels 1 to 3 map to sound indices 0 to 2.
								pAssetMap.pSamples_Kooza_FG_Ant[iReelID - 1].Play();
							}
							pList_WheelOfDeathReelsWithRetriggerSymbolsLanded.Add(iReelID);
							// The trigger animation is only positioned here. The reels stored in
							// pList_WheelOfDeathReelsWithRetriggerSymbolsLanded identify which
							// positions to play later.
							pDict_ReelIdToRetriggerTriggerAnimation[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, symbolRow));
						}
					}
				}
				else if (nNumberOfRetriggerSymbolsLanded == 1 && iReelID == 2)
				{
					pSprite_AnticipationSprite.SetMidPosition(pRects_Reels[iReelID + 1].Center());
					bool bPlayWindupSound = !m_bDoingSkillStop;
					if (bPlayWindupSound)
					{
						pAssetMap.pSample_Kooza_WOFFG_Ant_Windup.Play();
					}
					bDoAnticipation = true;
				}
			}
			else
			{
				int iSymbolId = 10;
				symbolRow = GetSymbolRow(reelSet, iReelID, iSymbolId);
				// Wheel symbol 10 only counts on reels 1 to 3.
				bool bWheelSymbolLanded = symbolRow > -1 && iReelID > 0 && iReelID < 4;
				if (bWheelSymbolLanded)
				{
					iNumberWheelSymbols++;
					bool bAnimateWheelSymbol = !bInstaSpinsEnabled;
					if (bAnimateWheelSymbol)
					{
						// The animation only plays when the wheel symbols are consecutive from
						// reel 1, because then the count equals the reel index. Symbols on reels 1
						// and 3 give count 2 at reel 3, so reel 3's symbol is counted but not
						// animated.
						bool bInSequence = iNumberWheelSymbols == iReelID;
						if (bInSequence)
						{
							// Each landing position is stored so the trigger overlays can later be
							// placed over the same spots.
							pPointBonusSyMidPos[iReelID - 1] = reelSet.GetSymbolMidPosition(iReelID, symbolRow);
							pSprite_Wheel_Bonus_Sym_Land[iReelID - 1].SetMidPosition(pPointBonusSyMidPos[iReelID - 1]);
							pSprite_Wheel_Bonus_Sym_Land[iReelID - 1].SetFadeLevel(1f);
							pSprite_Wheel_Bonus_Sym_Land[iReelID - 1].StartAnimation();
							bool bPlayWheelSound = !m_bDoingSkillStop;
							if (bPlayWheelSound)
							{
								pAssetMap.pSamples_Kooza_BG_Ant[iReelID - 1].Play();
							}
							HydraSymbol hydraSymbolImage = reelSet.GetHydraSymbolImage(iReelID, symbolRow);
							pList_HiddenBonusSymbols.Add(hydraSymbolImage);
							// The real symbol is made invisible and remembered in
							// pList_HiddenBonusSymbols so the landing overlay stands in for it.
							hydraSymbolImage.pSprite_Controller.SetFadeLevel(0f);
						}
						// Anticipation starts when the count is one short of the trigger and the
						// current reel has that same index. With a trigger count of 3, wheel
						// symbols on reels 1 and 2 meet this at reel 2, and the effect moves over
						// reel 3.
						bool bWheelAnticipation = iNumberWheelSymbols == iNumWheelSymsToTriggerBonus - 1 && iReelID == iNumWheelSymsToTriggerBonus - 1;
						if (bWheelAnticipation)
						{
							bDoAnticipation = true;
							pSprite_AnticipationSprite.SetMidPosition(pRects_Reels[3].Center());
						}
						else
						{
							bool bWheelTriggered = iNumberWheelSymbols == iNumWheelSymsToTriggerBonus;
							if (bWheelTriggered)
							{
								// The trigger waits 330 ms, which is 200 ms plus the normal stop
								// delay.
								float fTriggerDelay = 200f + fNormalStopDelay;
								for (int i = 0; i < iNumWheelSymsToTriggerBonus; i++)
								{
									pSprite_Wheel_Bonus_Sym_Trigger[i].SetMidPosition(pPointBonusSyMidPos[i]);
									// At the same time the land overlay fades out and the trigger
									// overlay fades in, as a hard cut with zero duration.
									pSprite_Wheel_Bonus_Sym_Trigger[i].QueueFade(fCurrentTime + fTriggerDelay, 0f, 1f, 0f);
									pSprite_Wheel_Bonus_Sym_Land[i].QueueFade(fCurrentTime + fTriggerDelay, 1f, 0f, 0f);
									pSprite_Wheel_Bonus_Sym_Trigger[i].QueueStartAnimation(fCurrentTime + fTriggerDelay);
									// The trigger animation is queued twice, the second start one
									// animation length after the first, so it plays twice back to
									// back.
									pSprite_Wheel_Bonus_Sym_Trigger[i].QueueStartAnimation(fCurrentTime + fTriggerDelay + pSprite_Wheel_Bonus_Sym_Trigger[i].GetAEComp().GetAnimationDuration(-1, -1, -1f));
								}
							}
						}
					}
				}
				// Box symbol 11 is checked in the base game independently of the wheel result.
				symbolRow = GetSymbolRow(reelSet, iReelID, 11);
				bool bBoxSymbolFound = symbolRow > -1;
				if (bBoxSymbolFound)
				{
					// Box symbols only count on reels 0, 2 and 4. Dividing the reel by 2 gives box
					// slots 0, 1 and 2.
					bool bIsBoxReel = iReelID == 0 || iReelID == 2 || iReelID == 4;
					if (bIsBoxReel)
					{
						int iBoxIndex = iReelID / 2;
						// A box counts only if it follows earlier boxes in order: reel 0 always
						// counts, reel 2 needs one box already, and reel 4 needs two. A box on
						// reel 4 after a miss on reel 2 is ignored.
						bool bBoxInSequence = iReelID == 0 || (iReelID == 2 && iNumberBoxSymbols == 1) || (iReelID == 4 && iNumberBoxSymbols == 2);
						if (bBoxInSequence)
						{
							// The box count rises even with insta spins enabled. Only the visuals
							// are skipped in that case.
							iNumberBoxSymbols++;
							bool bAnimateBoxSymbol = !bInstaSpinsEnabled;
							if (bAnimateBoxSymbol)
							{
								pPointBoxSyMidPos[iBoxIndex] = reelSet.GetSymbolMidPosition(iReelID, symbolRow);
								pSprite_Box_Bonus_Sym_Land[iBoxIndex].SetMidPosition(pPointBoxSyMidPos[iBoxIndex]);
								pSprite_Box_Bonus_Sym_Land[iBoxIndex].SetFadeLevel(1f);
								pSprite_Box_Bonus_Sym_Land[iBoxIndex].StartAnimation();
								bool bPlayBoxSound = !m_bDoingSkillStop;
								if (bPlayBoxSound)
								{
									pAssetMap.pSamples_Kooza_BG_PFAnt[iBoxIndex].Play();
								}
								HydraSymbol hydraSymbolImage2 = reelSet.GetHydraSymbolImage(iReelID, symbolRow);
								pList_HiddenBonusSymbols.Add(hydraSymbolImage2);
								hydraSymbolImage2.pSprite_Controller.SetFadeLevel(0f);
							}
						}
						// Fires only on the final box reel with all three boxes in sequence.
						// Everything is delayed by the length of box slot 0's land animation, so
						// the landing plays to the end first.
						bool bBoxTriggered = !bInstaSpinsEnabled && iReelID == 4 && iNumberBoxSymbols == 3;
						if (bBoxTriggered)
						{
							float fLandDuration = pSprite_Box_Bonus_Sym_Land[0].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f);
							for (int j = 0; j < iNumBoxSymsToTriggerBonus; j++)
							{
								pSprite_Box_Bonus_Sym_Trigger[j].SetMidPosition(pPointBoxSyMidPos[j]);
								pSprite_Box_Bonus_Sym_Trigger[j].QueueFade(fCurrentTime + fLandDuration, 0f, 1f, 0f);
								pSprite_Box_Bonus_Sym_Land[j].QueueFade(fCurrentTime + fLandDuration, 1f, 0f, 0f);
								pSprite_Box_Bonus_Sym_Trigger[j].QueueStartAnimation(fCurrentTime + fLandDuration);
								pSprite_Box_Bonus_Sym_Trigger[j].QueueStartAnimation(fCurrentTime + fLandDuration + pSprite_Box_Bonus_Sym_Trigger[j].GetAEComp().GetAnimationDuration(-1, -1, -1f));
							}
							pSprite_BonusDummySound.QueuePlaySound(fCurrentTime + fLandDuration, pAssetMap.pSample_AlarmBell);
							// The transition-in sound is timed to start when the alarm bell
							// finishes.
							pSprite_BonusDummySound.QueuePlaySound(fCurrentTime + pAssetMap.pSample_AlarmBell.GetAssetDuration() + fLandDuration, pAssetMap.pSample_Kooza_PF_TransIn);
						}
					}
				}
				// With two boxes in place at reel 3, the next reel, reel 4, is the last box reel.
				// Its anticipation effect uses coordinate midpoint 6 rather than a reel rect.
				bool bBoxAnticipation = iNumberBoxSymbols == 2 && iReelID == 3;
				if (bBoxAnticipation)
				{
					bDoAnticipation = true;
					pSprite_AnticipationSprite.SetMidPosition(pAssetMap.pCoords.GetMidPoint(6));
				}
			}
			bool bHandleLastReel = bIsLastReel;
			if (bHandleLastReel)
			{
				bool bBoxBonusLanded = iNumberBoxSymbols > 2;
				if (bBoxBonusLanded)
				{
					// After a full box landing the anticipation effect is kept until the box land
					// animation ends, then it stops and fades out together with the landing.
					pSprite_AnticipationSprite.QueueStopAnimation(fCurrentTime + pSprite_Box_Bonus_Sym_Land[0].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f));
					pSprite_AnticipationSprite.QueueFade(fCurrentTime + pSprite_Box_Bonus_Sym_Land[0].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1f), 1f, 0f, 0f);
				}
				else
				{
					pSprite_AnticipationSprite.StopAnimation();
					pSprite_AnticipationSprite.SetFadeLevel(0f);
				}
				bool bSkillStop = m_bDoingSkillStop;
				if (bSkillStop)
				{
					// A skill stop cuts off any landing or windup sound still playing once the
					// last reel is down.
					TurnOffAllAnticipationSounds();
				}
				bool bPrecogInProgress = bMysterPrecogInProgress;
				if (bPrecogInProgress)
				{
					TurnOffPrecog();
				}
			}
			// The last reel never chains a further stop. Otherwise exactly one of the two StopReel
			// calls runs.
			bool bStopNextReelNormally = !bIsLastReel && !bDoAnticipation;
			if (bStopNextReelNormally)
			{
				reelSet.StopReel(iReelID + 1, fNormalStopDelay);
			}
			bool bStopNextReelWithAnticipation = bDoAnticipation;
			if (bStopNextReelWithAnticipation)
			{
				// During a skill stop the anticipation visuals are skipped, but the 1800 ms delay
				// still applies.
				bool bShowAnticipation = !m_bDoingSkillStop;
				if (bShowAnticipation)
				{
					// Leftover particles are cleared before the effect restarts at its new
					// position.
					pSprite_AnticipationSprite.KillParticles();
					pSprite_AnticipationSprite.SetFadeLevel(1f);
					pSprite_AnticipationSprite.StartAnimation();
				}
				reelSet.StopReel(iReelID + 1, fAnticipationStopDelay);
			}
		}

		/// <summary>
		/// Walks the three slots of each per-reel landing sound array and stops only those that are
		/// playing. The windup sound is stopped unconditionally.
		/// </summary>
		private void TurnOffAllAnticipationSounds()
		{
			for (int i = 0; i < 3; i++)
			{
				bool bBaseAntPlaying = pAssetMap.pSamples_Kooza_BG_Ant[i].IsPlaying();
				if (bBaseAntPlaying)
				{
					pAssetMap.pSamples_Kooza_BG_Ant[i].Stop();
				}
				bool bFreeSpinAntPlaying = pAssetMap.pSamples_Kooza_FG_Ant[i].IsPlaying();
				if (bFreeSpinAntPlaying)
				{
					pAssetMap.pSamples_Kooza_FG_Ant[i].Stop();
				}
				bool bBoxAntPlaying = pAssetMap.pSamples_Kooza_BG_PFAnt[i].IsPlaying();
				if (bBoxAntPlaying)
				{
					pAssetMap.pSamples_Kooza_BG_PFAnt[i].Stop();
				}
			}
			pAssetMap.pSample_Kooza_WOFFG_Ant_Windup.Stop();
		}

		public override int GetMultiplierForPayout()
		{
			// nWheelOfDeathMultiplier only applies in free spins with id 105. All other cases
			// defer to the base multiplier.
			return (IsDoingFreeSpins && freeSpinsId == 105) ? nWheelOfDeathMultiplier : base.GetMultiplierForPayout();
		}

		public override void SetBetPerLine(long lNewBetPerLineAmount)
		{
			base.SetBetPerLine(lNewBetPerLineAmount);
			// The jackpot labels scale with bet per line, so every bet change rewrites them.
			UpdateInfotextValues();
		}

		/// <summary>
		/// Each label shows a fixed multiple of m_iBetPerLine in pennies, and each value is written
		/// to two labels. For example, a bet per line of 50 gives 1,000,000 on the Colossal labels,
		/// 100,000 on Grand, 25,000 on Mini and 10,000,000 on Tres. The third formatter flag
		/// becomes true once bet per line reaches 100.
		/// </summary>
		private void UpdateInfotextValues()
		{
			font_Colossal1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(20000L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Colossal2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(20000L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Grand1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(2000L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Grand2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(2000L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Mini1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(500L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Mini2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(500L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Tres1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(200000L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
			font_Tres2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(200000L * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, true));
		}

		private void HideBaseInfoText()
		{
			pSprite_InfoText1.SetFadeLevel(0f);
			pSprite_InfoTextTres.SetFadeLevel(0f);
			font_Colossal1.SetFadeLevel(0f);
			font_Colossal2.SetFadeLevel(0f);
			font_Grand1.SetFadeLevel(0f);
			font_Grand2.SetFadeLevel(0f);
			font_Mini1.SetFadeLevel(0f);
			font_Mini2.SetFadeLevel(0f);
			font_Tres1.SetFadeLevel(0f);
			font_Tres2.SetFadeLevel(0f);
		}

		private void ShowBaseInfoText()
		{
			pSprite_InfoText1.SetFadeLevel(1f);
			pSprite_InfoTextTres.SetFadeLevel(1f);
			font_Colossal1.SetFadeLevel(1f);
			font_Colossal2.SetFadeLevel(1f);
			font_Grand1.SetFadeLevel(1f);
			font_Grand2.SetFadeLevel(1f);
			font_Mini1.SetFadeLevel(1f);
			font_Mini2.SetFadeLevel(1f);
			font_Tres1.SetFadeLevel(1f);
			font_Tres2.SetFadeLevel(1f);
		}

		/// <summary>
		/// Applies the same queued fade, with start time, starting level, ending level and
		/// duration, to the same ten elements that HideBaseInfoText and ShowBaseInfoText switch.
		/// </summary>
		private void QueueFadeInfoText(float fCurrFade, float fEndFade, float fFadeStart, float fFadeDuration)
		{
			pSprite_InfoText1.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			pSprite_InfoTextTres.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Colossal1.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Colossal2.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Grand1.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Grand2.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Mini1.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Mini2.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Tres1.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
			font_Tres2.QueueFade(fFadeStart, fCurrFade, fEndFade, fFadeDuration);
		}

		public override bool CollectablesEnabled()
		{
			return true;
		}

		protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);
			// Registers reel sets 0, 1 and 2. The third values on sets 1 and 2 match the free-spin
			// ids 102 and 105 that HandleBonusWheelBonus assigns.
			collectableInfo.SetReelSetInfo(0, 20, -1);
			collectableInfo.SetReelSetInfo(1, 20, 102);
			collectableInfo.SetReelSetInfo(2, 20, 105);
		}

		/// <summary>
		/// Resolves a bonus wheel result and queues what follows from it. The stop comes from the
		/// one-shot cheat value or from the math model, and the wheel bonus entry is always queued
		/// first. Stops in pList_BonusWheelFreeSpinIDs lead to free spins. Stop 8 leads to the
		/// jackpot wheel and then a tally. Any other stop leads straight to a tally.
		/// </summary>
		private void HandleBonusWheelBonus(PhantomArrayList<BonusInformation> theQueue)
		{
			bInBonusState = true;
			bool bUseWheelCheat = bWheelBonusCheatSet;
			if (bUseWheelCheat)
			{
				// The cheat flag is cleared, so the forced stop applies to a single wheel only.
				iWheelLandingSpot = iWheelCheatStop;
				bWheelBonusCheatSet = false;
			}
			else
			{
				iWheelLandingSpot = (mathModel as AlreVelMathModel).GetBonusWheelStop();
			}
			lWheelWinAmount = (mathModel as AlreVelMathModel).WheelValueFromBonusWheelByWheelStop(m_iBetPerLine, iWheelLandingSpot);
			// The tally is seeded with the wheel win before the wheel entry is queued.
			lUniversalTallyWinAmount = lWheelWinAmount;
			AddWheelBonusToTheQueue(theQueue);
			// Id 100 is the default, and only a free-spin stop replaces it.
			freeSpinsId = 100;
			bool bWheelAwardsFreeSpins = pList_BonusWheelFreeSpinIDs.Contains(iWheelLandingSpot);
			if (bWheelAwardsFreeSpins)
			{
				// Stops 2 and 11 give 10 spins under id 102. Every other free-spin stop uses id
				// 105, where the spin count and multiplier come from the model or the cheat value.
				bool bIsStandardFreeSpins = iWheelLandingSpot == 2 || iWheelLandingSpot == 11;
				if (bIsStandardFreeSpins)
				{
					nNumberOfFreeSpins = 10;
					freeSpinsId = 102;
				}
				else
				{
					freeSpinsId = 105;
					bool bUseWheelOfDeathCheat = bWheelOfDeathCheatSet;
					if (bUseWheelOfDeathCheat)
					{
						nNumberOfFreeSpins = nCheatWheelOfDeathInitialNumberOfFreeSpins;
						// On the cheat path the multiplier is found by looking up the forced spin
						// count in the initial free-spin amounts, then reading the multiplier list
						// at the same index.
						nWheelLandingSpot = pList_WheelOfDeathInitialFreeSpinsAmounts.IndexOf(nNumberOfFreeSpins);
						nWheelOfDeathMultiplier = pList_WheelOfDeathInitialMultiplierAmounts[nWheelLandingSpot];
						bWheelOfDeathCheatSet = false;
					}
					else
					{
						int[] wheelOfDeathInitialFreeSpins = (mathModel as AlreVelMathModel).GetWheelOfDeathInitialFreeSpins();
						nNumberOfFreeSpins = wheelOfDeathInitialFreeSpins[0];
						nWheelOfDeathMultiplier = wheelOfDeathInitialFreeSpins[1];
						// nWheelLandingSpot is the index of the chosen spin count in
						// pList_WheelOfDeathInitialFreeSpinsAmounts.
						nWheelLandingSpot = pList_WheelOfDeathInitialFreeSpinsAmounts.IndexOf(nNumberOfFreeSpins);
					}
				}
				// The queue order is transition in, then the spin-wheel bonus for id 105, then the
				// free spins themselves.
				AddTransInBonusToQueue(theQueue);
				bool bIsWheelOfDeath = freeSpinsId == 105;
				if (bIsWheelOfDeath)
				{
					AddWheelOfDeathSpinWheelBonusToQueue(theQueue);
				}
				AddFreeSpinsBonusToQueue(theQueue, freeSpinsId);
				iFreeSpinWinOffset = 2L * GetTotalBetAmount(true);
				// The wheel win is zeroed after queueing, so AddPrePayBonusRoundsToQueue adds
				// nothing for it to lBigWinAmount when free spins are awarded.
				lWheelWinAmount = 0L;
			}
			else
			{
				bool bIsJackpotWheel = iWheelLandingSpot == 8;
				if (bIsJackpotWheel)
				{
					bool bUseJPWheelCheat = bJPWheelBonusCheatSet;
					if (bUseJPWheelCheat)
					{
						iJPWheelLandingSpot = iJPWheelCheatStop;
						bJPWheelBonusCheatSet = false;
					}
					else
					{
						iJPWheelLandingSpot = (mathModel as AlreVelMathModel).GetJackpotWheelStop();
					}
					lJPWheelWinAmount = (mathModel as AlreVelMathModel).JackpotValueByStop(m_iBetPerLine, iJPWheelLandingSpot);
					AddJackpotWheelToQueue(theQueue);
					AddUniversalTallyBonusToTheQueue(theQueue);
				}
				else
				{
					AddUniversalTallyBonusToTheQueue(theQueue);
				}
			}
			// Taken after the bonus entries are queued, this records the payline win total at that
			// point.
			lPaylineWinsBeforeBonus = GetDummyTotalWinAmount();
		}

		/// <summary>
		/// Builds the bonus entries that come before payment. In free spins only a retrigger is
		/// checked. In the base game a wheel trigger takes priority, and a box trigger is checked
		/// only when the wheel did not fire. Every path then ends with the trickster upgrade (when
		/// flagged), stacked-symbol animations and a big-win entry.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);
			// The tally is reset each spin, so a tally entry only shows amounts set during this
			// call.
			lUniversalTallyWinAmount = 0L;
			bool bInFreeSpins = IsDoingFreeSpins;
			if (bInFreeSpins)
			{
				// A retrigger needs at least two symbol-12 landings in the same free spin.
				bool bRetriggered = nNumberOfRetriggerSymbolsLanded > 1;
				if (bRetriggered)
				{
					bDidRetrigger = true;
					AddWheelOfDeathRetriggerBonusToQueue(theQueue);
					AddWheelOfDeathSpinWheelBonusToQueue(theQueue);
				}
			}
			else
			{
				// Uses >= even though landing counts wheel symbols one at a time, so any count at
				// or above the trigger fires.
				bool bWheelBonusTriggered = iNumberWheelSymbols >= iNumWheelSymsToTriggerBonus;
				if (bWheelBonusTriggered)
				{
					HandleBonusWheelBonus(theQueue);
					pAssetMap.pSample_AlarmBell.Play();
				}
				else
				{
					// The box bonus needs exactly iNumBoxSymsToTriggerBonus sequential boxes, as
					// counted in HandleReelLandedEvent.
					bool bBoxBonusTriggered = iNumberBoxSymbols == iNumBoxSymsToTriggerBonus;
					if (bBoxBonusTriggered)
					{
						bool bUseBoxCheat = bCheatBoxBonus;
						if (bUseBoxCheat)
						{
							ppBoxPicks.Clear();
							// Cheat picks become pickem prizes with a zero first value. The win is
							// the first cheat pick multiplied by the total bet, and the cheat list
							// and flag are both cleared afterward.
							for (int i = 0; i < iNumberBoxSymbols; i++)
							{
								PhantomPickemPrize item = new PhantomPickemPrize(0L, pList_BoxCheatPicks[i]);
								ppBoxPicks.Add(item);
							}
							lBoxWinAmount = pList_BoxCheatPicks[0] * GetTotalBetAmount(true);
							pList_BoxCheatPicks.Clear();
							bCheatBoxBonus = false;
						}
						else
						{
							ppBoxPicks = (mathModel as AlreVelMathModel).GetBonusBoxPickemList();
							lBoxWinAmount = (mathModel as AlreVelMathModel).GetBonusBoxResult(GetTotalBetAmount(true));
						}
						// Set before queueing, so the wheel, jackpot and free-spin entries build
						// their paylines from box symbol 11 instead of wheel symbol 10.
						bBoxPickTriggeredBonus = true;
						AddBoxBonusToQueue(theQueue);
						bool bBoxWon = lBoxWinAmount > 0L;
						if (bBoxWon)
						{
							// A box win is added to the big-win total, and that total seeds the
							// tally.
							lBigWinAmount += lBoxWinAmount;
							lUniversalTallyWinAmount = lBigWinAmount;
							AddUniversalTallyBonusToTheQueue(theQueue);
						}
						else
						{
							// A zero box result falls through to the bonus wheel.
							HandleBonusWheelBonus(theQueue);
						}
					}
				}
			}
			bool bUpgradeSymbols = bDoTricksterSymbolUpgrade;
			if (bUpgradeSymbols)
			{
				AddTricksterSymbolUpgradeToTheQueue(theQueue);
			}
			AddStackedSymAnimationsToTheQueue(theQueue);
			// Big win collects the payline wins plus any wheel win still non-zero, on top of any
			// box win already added.
			lBigWinAmount += GetDummyTotalWinAmount() + lWheelWinAmount;
			bInBonusState = true;
			AddBigWinBonusToTheQueue(theQueue);
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);
			// Free spins end only when no spins remain and no retrigger happened this spin. The
			// transition out then precedes a final tally.
			bool bFreeSpinsEnded = IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bDidRetrigger;
			if (bFreeSpinsEnded)
			{
				AddTransOutBonusToQueue(theQueue);
				AddUniversalTallyBonusToTheQueue(theQueue);
			}
		}

		/// <summary>
		/// Queues the wheel bonus under id 100. Winning symbols are added as a payline only for a
		/// positive wheel win, using symbol 11 when the box pick led here and symbol 10 otherwise.
		/// </summary>
		private void AddWheelBonusToTheQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.iUniqueID = 100;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bool bHasWin = lWheelWinAmount > 0L;
			if (bHasWin)
			{
				HydraReelSet currentReelSet = GetCurrentReelSet();
				PhantomArrayList<HydraSymbol> bonusSymbols;
				bool bFromBoxPick = bBoxPickTriggeredBonus;
				if (bFromBoxPick)
				{
					bonusSymbols = GetBonusSymbolsForPayline(currentReelSet, 11);
				}
				else
				{
					bonusSymbols = GetBonusSymbolsForPayline(currentReelSet, 10);
				}
				bonusInformation.line.winningSymbolCount = bonusSymbols.Count;
				bonusInformation.line.SetSymbolsInPayline(bonusSymbols);
				currentReelSet.AddWinningLine(bonusInformation.line);
			}
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Queues the jackpot wheel under id 113. Unlike the wheel bonus, it always adds the bonus
		/// symbols as a winning line.
		/// </summary>
		private void AddJackpotWheelToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.iUniqueID = 113;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			HydraReelSet currentReelSet = GetCurrentReelSet();
			PhantomArrayList<HydraSymbol> bonusSymbols;
			bool bFromBoxPick = bBoxPickTriggeredBonus;
			if (bFromBoxPick)
			{
				bonusSymbols = GetBonusSymbolsForPayline(currentReelSet, 11);
			}
			else
			{
				bonusSymbols = GetBonusSymbolsForPayline(currentReelSet, 10);
			}
			bonusInformation.line.winningSymbolCount = bonusSymbols.Count;
			bonusInformation.line.SetSymbolsInPayline(bonusSymbols);
			currentReelSet.AddWinningLine(bonusInformation.line);
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddBoxBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.iUniqueID = 114;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			// Unless insta spins are on, the triggered display lasts 4600 ms, giving time for the
			// queued box trigger animations.
			bonusInformation.fTimeToShowTriggered = (bInstaSpinsEnabled ? 0f : 4600f);
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bool bHasWin = lBoxWinAmount > 0L;
			// The box symbols are added as a payline only when the box pays something.
			if (bHasWin)
			{
				HydraReelSet currentReelSet = GetCurrentReelSet();
				PhantomArrayList<HydraSymbol> bonusSymbolsForPayline = GetBonusSymbolsForPayline(currentReelSet, 11);
				bonusInformation.line.winningSymbolCount = bonusSymbolsForPayline.Count;
				bonusInformation.line.SetSymbolsInPayline(bonusSymbolsForPayline);
				currentReelSet.AddWinningLine(bonusInformation.line);
			}
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Queues a tally under id 112 with no payline. The amount it shows comes from
		/// lUniversalTallyWinAmount set by the callers.
		/// </summary>
		private void AddUniversalTallyBonusToTheQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.iUniqueID = 112;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Walks every symbol in the reel set and collects those whose index matches iBonusSymId,
		/// returning an empty list when none match.
		/// </summary>
		private PhantomArrayList<HydraSymbol> GetBonusSymbolsForPayline(HydraReelSet pSet, int iBonusSymId)
		{
			PhantomArrayList<HydraSymbol> bonusSymbols = new PhantomArrayList<HydraSymbol>();
			HydraReelSetIterator hydraReelSetIterator = new HydraReelSetIterator(pSet, false);
			while (hydraReelSetIterator.GetNext())
			{
				bool bIsBonusSymbol = hydraReelSetIterator.pSymbol.GetIndex() == iBonusSymId;
				if (bIsBonusSymbol)
				{
					bonusSymbols.Add(hydraReelSetIterator.pSymbol);
				}
			}
			return bonusSymbols;
		}

		/// <summary>
		/// The entry's id is the given free-spin id and its spin count is whatever
		/// nNumberOfFreeSpins holds at the time of the call, so that must be set first.
		/// </summary>
		private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int freeSpinsId)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.bNeedToShowFreeSpinsRemainText = true;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.iUniqueID = freeSpinsId;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.iFreeSpinCount = nNumberOfFreeSpins;
			HydraReelSet currentReelSet = GetCurrentReelSet();
			PhantomArrayList<HydraSymbol> bonusSymbols;
			bool bFromBoxPick = bBoxPickTriggeredBonus;
			if (bFromBoxPick)
			{
				bonusSymbols = GetBonusSymbolsForPayline(currentReelSet, 11);
			}
			else
			{
				bonusSymbols = GetBonusSymbolsForPayline(currentReelSet, 10);
			}
			bonusInformation.line.winningSymbolCount = bonusSymbols.Count;
			bonusInformation.line.SetSymbolsInPayline(bonusSymbols);
			currentReelSet.AddWinningLine(bonusInformation.line);
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			// The id comes from the current freeSpinsId: 102 gives 101, and any other value gives
			// 104.
			bonusInformation.iUniqueID = ((freeSpinsId == 102) ? 101 : 104);
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.bNeedToShowFreeSpinsRemainText = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			// Uses freeSpinsId from when the free spins were triggered: 102 gives 103, and any
			// other value gives 106.
			bonusInformation.iUniqueID = ((freeSpinsId == 102) ? 103 : 106);
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}
	}
}

using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	public abstract class HydraGPlusDeluxeFinalSlotGame : HydraCommonSlotGame
	{
		protected int iCurrentReelSpinTrack;

		protected RandomWithoutRepeat RWOR_StoryboardRandomizer;

		protected HydraGPlusDeluxeFinalAssetMap				assetMap_GPlusDeluxeHD;

		protected IHydraGPlusDeluxeCommonSprites			pGPlusDeluxeCommonSprites;

		protected IHydraGPlusDeluxeUncommonSprites			pGPlusDeluxeUncommonSprites;

		protected IHydraGPlusDeluxeSlotGameSprites			pGPlusDeluxeSlotGameSprites;

		protected PhantomSprite								pControlSprite;

		protected abstract int GetBonusSymbolIndex();

		protected RenderTransform							rt_ControlSprite = new RenderTransform();

		protected PhantomSprite								pSprite_GPlusDeluxeDummyTimer = new PhantomSprite();

		protected HydraGPlusDeluxeFinalSlotGame() : base()
		{

		}

#region initialization

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			iCurrentReelSpinTrack = -1;
			RWOR_StoryboardRandomizer = new RandomWithoutRepeat(0, 9);
		}

		protected override void InitBaseGameCoords()
		{
			base.InitBaseGameCoords();
			pList_HydraBaseCoords.ReplaceAt(0, assetMap_GPlusDeluxeHD.pCoords.GetRect(0));
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

			if(stageWidth == 2496)
			{
				assetMap_GPlusDeluxeHD = new HydraGPlusDeluxeFinalAssetMap(pLoadedBundles["HydraGPlusDeluxeHDCommonWide.unity3d"], stageWidth, stageHeight);
			}
			else
			{
				assetMap_GPlusDeluxeHD = new HydraGPlusDeluxeFinalAssetMap(pLoadedBundles["HydraGPlusDeluxeHDCommon.unity3d"], stageWidth, stageHeight);
			}

			pGPlusDeluxeCommonSprites = assetMap_GPlusDeluxeHD;
		}

		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

			HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);

			int i = 0;
			bool bIsActiveSet = (iSetID == 0);
			pReelSet.SetNumberOfReels(iNumberOfReels);
			pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
			pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			pReelSet.SetReelSetID(iSetID);

			pReelSet.AttachPaylineShapes(paylines);
			pReelSet.AttachPaylineColors(paylineColors);
			pReelSet.SetBetPerLine(betPerLine);
			pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

#if (UNITY_IPHONE || OVERRIDE_FULL_SPEED_IOS)
			pReelSet.SetUseConstantPaylineCycleRate(true);
			pReelSet.SetPaylineCycleRate(2750f);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(false);
#elif (UNITY_ANDROID || OVERRIDE_FULL_SPEED_ANDROID)
			pReelSet.SetUseConstantPaylineCycleRate(true);
			pReelSet.SetPaylineCycleRate(2750f);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(false);
#else
			pReelSet.SetUseConstantPaylineCycleRate(false);
			pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
#endif

			for(i = 0; i < iNumberOfReels; i++)
			{
				HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, assetMap_GPlusDeluxeHD.GetRectForReel(i), true);
				pReel.SetMinimumScalePosition(assetMap_GPlusDeluxeHD.GetMinimumReelFramePosition());
				pReel.SetAlwaysAdjustReelWhenStopping(true);
				pReel.SetDoesReelWindUpBeforeSpinning(false);
				pReel.SetStandardReelSpinSpeed(GetStandardReelSpinSpeed());
				pReel.SetSlowDownAmount(GetAnticipationReelSpinSpeed());
				pReelSet.Add(pReel);
			}

			pReelSet.SetRenderTransformForSymbols(rt_ControlSprite);

			HydraGPlusDeluxeHDPaylineRenderer pRenderer = new HydraGPlusDeluxeHDPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable, new AnimatingTileMap(), null);
			pRenderer.SetPaylineThickness(8.0f);
			pRenderer.SetHighlighterThickness(8.0f);
			pReelSet.AttachPaylineRenderer(pRenderer);

			pReelSet.SetIsActive(bIsActiveSet);
			pReelSet.SetIsVisible(bIsActiveSet);
			pReelSet.SetDoBroadcastLineInfo(bIsActiveSet);

			pReelSet.Init();

			pListReelSets.Add(pReelSet);
		}

		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();
			pCheatWindow.AddCustomCheat("Big Win", HandleBigWinCheat, false);
			pCheatWindow.AddCustomCheat("Super Big Win", HandleSuperBigWinCheat, false);
			pCheatWindow.AddCustomCheat("Mega Big Win", HandleMegaBigWinCheat, false);

			GenerateFreeSpinsCheat();
		}

		private void GenerateFreeSpinsCheat()
		{
			int i = 0;
			int j = 0;
			HydraReelSet pReelSet;
			int[][][] fReelStops = new int[2][][];

			for(i = 0; i < 2; i++)
			{
				pReelSet = GetReelSet(i);
				fReelStops[i] = new int[pReelSet.GetNumberOfReels()][];
				for(j = 0; j < pReelSet.GetNumberOfReels(); j++)
				{
					fReelStops[i][j] = new int[1];
					if(j < GetNumberOfBonusSymbolsToTriggerFreeSpins())
					{
						fReelStops[i][j][0] = pReelSet.GetReel(j).GetRandomReelStopForDesiredLandingSymbol(GetBonusSymbolIndex());
					}
					else
					{
						fReelStops[i][j][0] = pReelSet.GetReel(j).GetRandomReelStop();
					}
				}
			}

			pCheatWindow.ActivateFreeSpinCheat(fReelStops);
		}

		protected virtual void HandleBigWinCheat(ButtonEvent e)
		{
			HydraReelSet pBaseGameReelSet = pListReelSets.At(0);
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			SetReelsForBigWin(pBaseGameReelSet, fReelStops, GetBigWinReelStops());
		}

		protected virtual void HandleSuperBigWinCheat(ButtonEvent e)
		{
			HydraReelSet pBaseGameReelSet = pListReelSets.At(0);
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			SetReelsForBigWin(pBaseGameReelSet, fReelStops, GetSuperBigWinReelStops());
		}

		protected virtual void HandleMegaBigWinCheat(ButtonEvent e)
		{
			HydraReelSet pBaseGameReelSet = pListReelSets.At(0);
			int[][][] fReelStops = HydraUtil.CreateActiveReelStops(2, 5);
			SetReelsForBigWin(pBaseGameReelSet, fReelStops, GetMegaBigWinReelStops());
		}

		private void SetReelsForBigWin(HydraReelSet pSet, int[][][] fReelStops, int[] reelStops)
		{
			for(int i = 0; i < pSet.GetNumberOfReels(); i++)
			{
				fReelStops[0][i][0] = reelStops[i];
				pSet.GetReel(i).SetReelPosition(reelStops[i]);
			}

			pSet.CheatAllReels(fReelStops[0]);
			pSet.SetReelsToCheat();
		}

		protected virtual int[] GetBigWinReelStops()
		{
			return new int[5];
		}

		protected virtual int[] GetSuperBigWinReelStops()
		{
			return new int[5];
		}

		protected virtual int[] GetMegaBigWinReelStops()
		{
			return new int[5];
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			pControlSprite = new PhantomSprite();
			int i = 0;
			HydraReelSet pReelSet;
			pControlSprite.SetMidPosition(pGPlusDeluxeCommonSprites.GetRectForReelFrame().Center());

			for(i = 0; i < pListReelSets.Size(); i++)
			{
				pReelSet = pListReelSets.At(i);
				(pReelSet.GetPaylineRenderer() as HydraGPlusDeluxeHDPaylineRenderer).SetScaleSprite(pControlSprite);
			}
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager = new HydraGPlusDeluxeFinalCelebrations(ShowAsCash);
			pSlotCelebrationManager.InitCelebrationCountupFont(assetMap_GPlusDeluxeHD.pFont_Tally, assetMap_GPlusDeluxeHD.pCoords.GetRect(13));
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).SetupAssets(assetMap_GPlusDeluxeHD, pControlSprite);
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).AttachScaleReelsDelegate(ScaleReels);
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).AttachScaleReelsFromCurrentDelegate(ScaleReelsFromCurrent);
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).AttachClearScalingQueue(ClearScalingQueue);
		}

		public override void InitPostAssetVariables()
		{
			base.InitPostAssetVariables();
		}

		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if(m_bDoingAnticipation)
			{
				pGPlusDeluxeCommonSprites.StopReelAnticipation(iReelID, fTime);
				pGPlusDeluxeUncommonSprites.StopReelAnticipation(iReelID, fTime);
			}

			base.HandleReelLandedEvent(iReelSetID, iReelID);
		}

		protected virtual void DoReelAnticipation(int iSetID, int iReelID)
		{
			if(bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > (iNumberOfReels - 1))
			{
				return;
			}

			float fAnticipationTime = PhantomUtil.PhantomGetTimeMS();

			m_bDoingAnticipation = true;
			pListReelSets.At(iSetID).GetReel(iReelID).QueueSlowDown(fAnticipationTime, (3.0f * GetAnticipationStopDelay()) / 4.0f);
			pListReelSets.At(iSetID).StopReel(iReelID, GetAnticipationStopDelay());
			pGPlusDeluxeCommonSprites.StartReelAnticipation(iReelID, fAnticipationTime);
			pGPlusDeluxeUncommonSprites.StartReelAnticipation(iReelID, fAnticipationTime);
		}

		protected virtual float GetAnticipationStopDelay()
		{
			return 1500.0f;
		}

		protected override bool IsBonusPossible(int iReelSetID, int iReelID)
		{
			int i = 0;
			bool bBonusPossible = false;
			int iBonusSymbolCount = 0;

			for(i = 0; i < iReelID; i++)
			{
				iBonusSymbolCount += GetNumberOfSymbolsOnReel(iReelSetID, i, GetBonusSymbolIndex());
			}

			if(iBonusSymbolCount >= GetNumberOfBonusSymbolsNeededOnPreviousReels(iReelID))
			{
				bBonusPossible = true;
			}

			return bBonusPossible;
		}

		protected virtual int GetNumberOfBonusSymbolsNeededOnPreviousReels(int iReelID)
		{
			int iBonusSymbolsNeededOnPreviousReels = 0;
			iBonusSymbolsNeededOnPreviousReels = Mathf.Max(GetNumberOfBonusSymbolsToTriggerFreeSpins() - (iNumberOfReels - iReelID), 0);
			return iBonusSymbolsNeededOnPreviousReels;
		}

		protected override void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
		{
			if(GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
			{
				PlayBonusLanding(iSetID, iReelID);
				iNumberOfBonusSymbolsLanded++;
			}

			if(iNumberOfBonusSymbolsLanded >= GetNumberOfBonusSymbolsNecessaryToShowAnticipation())
			{
				if(!GameDoesAdjacentBonusTriggers() || ((iReelID + 1) == iNumberOfBonusSymbolsLanded))
				{
					DoReelAnticipation(iSetID, iReelID + 1);
				}
			}
		}

		protected virtual void PlayBonusLanding(int iReelSetID, int iReelID)
		{
			float fBonusLandingTime = PhantomUtil.PhantomGetTimeMS();
			const float fExplosionDelay = 350.0f;

			HydraReelSet pReelSet = pListReelSets.At(iReelSetID);
			if(pGPlusDeluxeSlotGameSprites != null)
			{
				for(int i = 1; i <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID); i++)
				{
					if(pReelSet.GetHydraSymbolImage(iReelID, i).IsBonusSymbol())
					{
						pGPlusDeluxeSlotGameSprites.PlayBonusHit(pReelSet.GetSymbolMidPosition(iReelID, i), (fBonusLandingTime + fExplosionDelay));
						pGPlusDeluxeUncommonSprites.PlayBonusHit(iNumberOfBonusSymbolsLanded);
					}
				}
			}
		}

		protected virtual float GetStandardReelSpinSpeed()
		{
			return 0.00275f;
		}

		protected virtual float GetAnticipationReelSpinSpeed()
		{
			return 0.0012f;
		}

		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			iNumberOfBonusSymbolsLanded = 0;
			SetFreeSpinWinOffset();
		}

		protected override bool NeedsToShowTallyScreen()
		{
			return (m_i64FreeSpinWinAmount > (10 * GetTotalBetAmount(true)));
		}

		protected override int GetNumberOfFreeSpinsAwarded(int iSetID)
		{
			return mathModel.GetNumberOfInitialFreeSpins(GetNumberOfSymbols(iSetID, GetBonusSymbolIndex(), true));
		}

		protected override int GetNumberOfRetriggerSpinsAwarded(int iSetID)
		{
			return mathModel.GetNumberOfRetriggerFreeSpins(GetNumberOfSymbols(iSetID, GetBonusSymbolIndex(), true));
		}

		protected virtual int GetNumberOfBonusSymbolsToTriggerFreeSpins()
		{
			return 3;
		}

		protected virtual int GetNumberOfBonusSymbolsNecessaryToShowAnticipation()
		{
			return GetNumberOfBonusSymbolsToTriggerFreeSpins() - 1;
		}

		protected override bool FreeSpinTriggerConditionsMet()
		{
			return ((GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) >= GetNumberOfBonusSymbolsToTriggerFreeSpins()) && (!bTestBaseGameOnly));
		}

		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			if((GetCurrentBonusID() == 95) || (GetCurrentBonusID() == 93))
			{
				pGPlusDeluxeUncommonSprites.PlayBonusTriggered();
			}
			else if(GetCurrentBonusID() == 96)
			{
				StopSymbolAnimations();
			}
		}

		protected virtual void StopSymbolAnimations()
		{
			// Stop all the other payline animations
			for(int i = 0; i < pListReelSets.Size(); i++)
			{
				HydraReelSet pReelSet = pListReelSets.At(i);
				pReelSet.EndPaylineCycle(false);
			}
		}

		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			float fRetriggerTime = PhantomUtil.PhantomGetTimeMS();
			float fSpinWinScoreDelay = 2500.0f;

			if(!bInstaSpinsEnabled)
			{
				// Make the "Retrigger" animation play
				pGPlusDeluxeCommonSprites.PlayRetrigger(fRetriggerTime);

				fRetriggerTime = pGPlusDeluxeUncommonSprites.PlayRetrigger(GetNumberOfRetriggerSpinsAwarded(GetAppropriateReelSet()), fRetriggerTime, fSpinWinScoreDelay);

				pSprite_BonusTimerDummy.QueueDummyAction(fRetriggerTime, 1.0f);
			}
		}

		protected override void InitFSTransOut()
		{
			float fTransTime = PhantomUtil.PhantomGetTimeMS();
			float fScaleDuration = 350.0f;

			base.InitFSTransOut();
			StopSymbolAnimations();

			if(!bInstaSpinsEnabled)
			{
				if(NeedsToShowTallyScreen())
				{
					// Have animation fly to sprite
					pGPlusDeluxeUncommonSprites.PlayTallyAward(pGPlusDeluxeCommonSprites.GetTallyFontSprite(), HydraUtil.GetFormattedNumberStringFromPennies((iFreeSpinWinOffset + m_i64FreeSpinWinAmount), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash), fTransTime);
					fTransTime += 3000.0f;
				}

				ScaleDownReels(fTransTime, fScaleDuration);
				fTransTime += fScaleDuration;

				pControlSprite.QueueXScale(fTransTime, 1.0f, 0.0f, fScaleDuration);
				fTransTime += fScaleDuration;

				pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTransTime, 1.0f);
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			UpdateReelStuff();
		}

		protected override void UpdateFSTransOut()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fScaleDuration = 350.0f;
			if(pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
			{
				if(eSubGameState == 3)
				{
					if(!bInstaSpinsEnabled)
					{
						ClearFreeSpinWinOffset();
						pGPlusDeluxeUncommonSprites.DisableTallyAward(pGPlusDeluxeCommonSprites.GetTallyFontSprite(), fTime);
						pControlSprite.QueueXScale(fTime, 0.0f, 1.0f, fScaleDuration);
						fTime += fScaleDuration;
						ScaleUpReels(fTime, fScaleDuration);
						fTime += fScaleDuration;
						pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
					}
				}
				else if(eSubGameState == 0)
				{
					(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).EnableFireworks(true);
				}

				base.UpdateFSTransOut();
			}
		}

		protected override void DoClickToStartInitial()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fScaleDuration = 350.0f;

			if(!bInstaSpinsEnabled)
			{
				pGPlusDeluxeUncommonSprites.PlayFSAwarded(m_iNumberOfFreeSpins, fTime);
				ScaleDownReels(fTime, fScaleDuration);
				fTime += fScaleDuration;
				pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1.0f);
			}

			base.DoClickToStartInitial();
		}

		protected override void DoClickToStartMouseButtonUp()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();

			if(!bInstaSpinsEnabled)
			{
				assetMap_GPlusDeluxeHD.pSample_StartButton.Play();
				pGPlusDeluxeUncommonSprites.DisableFSAwarded(fTime);
				pControlSprite.QueueXScale(fTime, 1.0f, 0.0f, 500.0f);
				fTime += 500.0f;
				pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
			}

			base.DoClickToStartMouseButtonUp();
		}

		protected override void DoClickToStartClicked()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fScaleDuration = 350.0f;

			if(pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
			{
				if(!bInstaSpinsEnabled)
				{
					pControlSprite.QueueXScale(fTime, 0.0f, 1.0f, fScaleDuration);
					fTime += fScaleDuration;
					ScaleUpReels(fTime, fScaleDuration);
					fTime += fScaleDuration;
					pSprite_GPlusDeluxeDummyTimer.QueueDummyAction(fTime, 1.0f);
				}

				base.DoClickToStartClicked();
			}
		}

		protected override void SwitchSymbolsAndFinish()
		{
			if(pSprite_GPlusDeluxeDummyTimer.ActionsComplete())
			{
				base.SwitchSymbolsAndFinish();
			}
		}

		protected virtual void ScaleReels(float fTime, float fScaleDuration, float fStartScale, float fEndScale)
		{
			PhantomPoint ptStart, ptEnd;
			// Use new rect and scale for reel center position
			ptStart = PhantomUtil.GetGlobalScaledRect(assetMap_GPlusDeluxeHD.pCoords.GetNewRect(1), pGPlusDeluxeCommonSprites.GetMinimumReelFramePosition(), fStartScale).Center();
			ptEnd = PhantomUtil.GetGlobalScaledRect(assetMap_GPlusDeluxeHD.pCoords.GetNewRect(1), pGPlusDeluxeCommonSprites.GetMinimumReelFramePosition(), fEndScale).Center();
			pControlSprite.QueueScale(fTime, fStartScale, fEndScale, fScaleDuration);
			pControlSprite.QueueMove(fTime, ptStart, ptEnd, fScaleDuration);
		}

		protected virtual void ScaleReelsFromCurrent(float fTime, float fScaleDuration, float fEndScale)
		{
			ScaleReels(fTime, fScaleDuration, pControlSprite.GetScale(), fEndScale);
		}

		protected virtual void ScaleDownReels(float fTime, float fScaleDuration)
		{
			ScaleReelsFromCurrent(fTime, fScaleDuration, 0.7f);
		}

		protected virtual void ScaleUpReels(float fTime, float fScaleDuration)
		{
			ScaleReelsFromCurrent(fTime, fScaleDuration, 1.0f);
		}

		protected virtual void ClearScalingQueue()
		{
			pControlSprite.ClearActionsQueue();
		}

		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10.0f;
		}

		protected override void FadeOutIntro(float fFadeTime)
		{
			if(bSampleIntroPlaying)
			{
				bSampleIntroPlaying = false;
				pSprite_IntroMusicController.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fFadeTime, m_pSampleIntro, false);
			}
		}

		public override void StartStoryboardMusic(float fFadeInTime)
		{
			if(!IsDoingFreeSpins)
			{
				iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
				assetMap_GPlusDeluxeHD.pSamples_StoryboardMusic[iCurrentReelSpinTrack].Play();
			}
			FadeOutIntro(fFadeInTime);
		}

		public override void StopStoryboardMusic(float fFadeOutTime)
		{
			if((iCurrentReelSpinTrack >= 0) && (iCurrentReelSpinTrack < assetMap_GPlusDeluxeHD.pSamples_StoryboardMusic.Length) && (!bInstaSpinsEnabled) && (assetMap_GPlusDeluxeHD.pSamples_StoryboardMusic[iCurrentReelSpinTrack] != null) && assetMap_GPlusDeluxeHD.pSamples_StoryboardMusic[iCurrentReelSpinTrack].IsPlaying())
			{
				assetMap_GPlusDeluxeHD.pSamples_StoryboardMusic[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime, -1.0f, Sample.FadeOutType.SAMPLE_FADE_STOP);
			}
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			GenerateFreeSpinsCheat();

			if(pGPlusDeluxeSlotGameSprites != null)
			{
				pGPlusDeluxeSlotGameSprites.ResetSpinBasedVariables();
			}
		}

		protected override void PostSpinCleanup()
		{
			base.PostSpinCleanup();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if(m_bDoingAnticipation)
			{
				pGPlusDeluxeCommonSprites.StopAllAnticipations(fTime);
				pGPlusDeluxeUncommonSprites.StopAllAnticipations(fTime);
				m_bDoingAnticipation = false;
			}
		}
#endregion

#region main_game_loop

		public override void UpdateGame()
		{
			UpdateControlSprite();
			base.UpdateGame();
		}

		protected override void UpdateGameTimers()
		{
			base.UpdateGameTimers();
			pSprite_GPlusDeluxeDummyTimer.Update();
		}

		protected virtual void UpdateControlSprite()
		{
			if(pControlSprite != null)
			{
				pControlSprite.Update();
				rt_ControlSprite.xScale = pControlSprite.GetXScale();
				rt_ControlSprite.yScale = pControlSprite.GetYScale();
				rt_ControlSprite.globalScale = pControlSprite.GetScale();
			}

			pGPlusDeluxeUncommonSprites.DoControlSpriteDependentUpdates(pControlSprite.GetXScale(), pControlSprite.GetYScale(), pControlSprite.GetScale(), new PhantomPoint(pControlSprite.GetMidPosition().x, pControlSprite.GetMidPosition().y));
			pGPlusDeluxeCommonSprites.DoControlSpriteDependentUpdates(pControlSprite.GetXScale(), pControlSprite.GetYScale(), pControlSprite.GetScale(), new PhantomPoint(pControlSprite.GetMidPosition().x, pControlSprite.GetMidPosition().y));
			pGPlusDeluxeSlotGameSprites.DoControlSpriteDependentUpdates(pControlSprite.GetXScale(), pControlSprite.GetYScale(), pControlSprite.GetScale(), new PhantomPoint(pControlSprite.GetMidPosition().x, pControlSprite.GetMidPosition().y));
		}
		#region SymbolOverlayLayer

		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();

			if(pGPlusDeluxeCommonSprites != null)
			{
				pGPlusDeluxeCommonSprites.UpdateSymbolOverlayLayer();
			}

			if(pGPlusDeluxeSlotGameSprites != null)
			{
				pGPlusDeluxeSlotGameSprites.UpdateSymbolOverlayLayer();
			}
		}

		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();

			if(pGPlusDeluxeCommonSprites != null)
			{
				pGPlusDeluxeCommonSprites.RenderSymbolOverlayLayer(assetMap_GPlusDeluxeHD.GetRectForAllReels());
			}

			if(pGPlusDeluxeSlotGameSprites != null)
			{
				pGPlusDeluxeSlotGameSprites.RenderSymbolOverlayLayer(assetMap_GPlusDeluxeHD.GetRectForAllReels());
			}
		}

		#endregion

		#region GameOverlayLayer

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			pGPlusDeluxeUncommonSprites.UpdateGameOverlayLayer();
			pGPlusDeluxeCommonSprites.UpdateGameOverlayLayer();
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pGPlusDeluxeUncommonSprites.RenderGameOverlay();
			pGPlusDeluxeCommonSprites.RenderGameOverlay();
		}

		#endregion

		#region ReelPlateLayer

		public override void UpdateReelPlateLayer()
		{
			base.UpdateReelPlateLayer();
			UpdateReelFrame();
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			(pSlotCelebrationManager as HydraGPlusDeluxeFinalCelebrations).DrawMainAreaCelebrationsOnReelPlateLayer();
			RenderReelFrame();
		}

		protected virtual void UpdateReelFrame()
		{
			PhantomSprite pFrame = pGPlusDeluxeUncommonSprites.GetReelFrame();
			pFrame.Update();
		}

		protected virtual void RenderReelFrame()
		{
			PhantomSprite pFrame = pGPlusDeluxeUncommonSprites.GetReelFrame();
			pFrame.Draw();
		}
		#endregion
#endregion

#region rendering

		public override void RenderBonusRound()
		{
			RenderReelStuff();
		}

		protected virtual void UpdateReelStuff()
		{
			// Update all scenery first
			UpdateReelPlateLayer();
			UpdateGameLogoAndInfoBanners();
			UpdatePreSymbolLayer();

			// Update symbols on reels now
			UpdateSymbolsLayer();
			UpdateSymbolOverlayLayer();

			// Update paylines for win and symbol highlighting
			UpdatePaylineLayer();
			UpdatePaylineOverlayLayer();
			UpdateGameOverlayLayer();
		}

		protected virtual void RenderReelStuff()
		{
			RenderReelPlateLayer();
			RenderCelebrationWinMeters();
			RenderGameLogoAndInfoBanners();
			RenderPreSymbolLayer();
			RenderSymbolsLayer();
			RenderSymbolOverlayLayer();
			RenderPaylineLayer();
			RenderPaylineOverlayLayer();
			RenderCreditAndBetInformation();
			RenderDashboardInformationText();
			RenderGameOverlay();
			RenderCelebrations();
		}
#endregion
	}
}

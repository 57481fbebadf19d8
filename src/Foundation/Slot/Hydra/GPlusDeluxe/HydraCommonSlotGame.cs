using RENNOTIA.Foundation.Slot.Hydra.GPlus;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusDeluxe
{
	/// <summary>
	/// Common base of the GPlus style free-spin games: one main and one free-spin reel set, chained
	/// reel stops, scatter counting, and the free-spin rounds (trans in, free spins with a
	/// click-to-continue, retrigger, tally, trans out) queued around each payout with the GPlus
	/// bonus ids 92 to 98.
	/// </summary>
	public abstract class HydraCommonSlotGame : HydraReelSlotGame
	{
		protected HydraSymbol[] pSymbols_Main;
		protected HydraSymbol[] pSymbols_Free;

		/// <summary>
		/// Set by the subclass in InitPreAssetVariables, before the reel sets are built.
		/// </summary>
		protected int iNumberOfReels = -1;
		protected int iNumberOfRows = -1;

		/// <summary>
		/// Bonus symbols landed so far in the current spin. Reset per spin and when free spins start.
		/// </summary>
		protected int iNumberOfBonusSymbolsLanded;

		/// <summary>
		/// Set when free spins trigger again during free spins; the tally and trans out are then not
		/// queued even if the spin count reached zero.
		/// </summary>
		protected bool bHasRetriggered;

		/// <summary>
		/// Sub-state of the click-to-continue and trans-out rounds.
		/// Click to continue: 0 intro, 1 free spins awarded (waiting for the click), 2 click done
		/// (waiting to swap the reels), 3 reels swapped (waiting to finish), 4 finishing.
		/// Trans out: 3 waiting to swap back to the main reels, 0 finishing.
		/// </summary>
		protected int eSubGameState;

		/// <summary>
		/// Delay before each landed reel stops the next one.
		/// </summary>
		protected float fBaseReelStopTime;

		/// <summary>
		/// Dummy sprites used as timers: a queued dummy action marks when a timed step ends.
		/// </summary>
		protected PhantomSprite pSprite_BonusTimerDummy = new PhantomSprite();
		protected PhantomSprite pSprite_ClickToContinueDummy = new PhantomSprite();

		protected HydraCommonSlotGame() : base()
		{
		}

#region initialization

		protected override void InitReelSets()
		{
			HydraPhantomMathModel pMath = mathModel as HydraPhantomMathModel;

			InitReelSet(HydraGPlusSlotEnums.REEL_SET_MAIN, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pMath.GetReelProbsForSet(HydraGPlusSlotEnums.REEL_SET_MAIN));
			InitReelSet(HydraGPlusSlotEnums.REEL_SET_FREE, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pMath.GetReelProbsForSet(HydraGPlusSlotEnums.REEL_SET_FREE));
		}

		public override void InitFreeSpinsTriggered()
		{
			base.InitFreeSpinsTriggered();
			iNumberOfBonusSymbolsLanded = 0;
		}

		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			iNumberOfBonusSymbolsLanded = 0;
			bHasRetriggered = false;
		}
#endregion

#region reels

		public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iReelSetID, iReelID);

			// Each landing stops the next reel; a reel under anticipation is stopped later by the
			// anticipation itself.
			if (!IsLastReel(iReelID))
			{
				pListReelSets.At(iReelSetID).StopReel(iReelID + 1, fBaseReelStopTime);
			}

			if (IsBonusPossible(iReelSetID, iReelID))
			{
				HandlePossibilityOfBonusSymbolLanding(iReelSetID, iReelID);
			}

			PlayReelStop();
		}

		protected virtual bool IsLastReel(int iReelID)
		{
			return iReelID >= iNumberOfReels - 1;
		}

		/// <summary>
		/// Whether enough reels are left, counting this one, to still trigger with the bonuses
		/// already landed (for 5 reels and none landed, reel 3 is the last that can).
		/// </summary>
		protected virtual bool IsBonusPossible(int iReelSetID, int iReelID)
		{
			return (iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded) > 2;
		}

		protected virtual void HandlePossibilityOfBonusSymbolLanding(int iReelSetID, int iReelID)
		{
			if (GetNumberOfBonusSymbolsOnReel(iReelSetID, iReelID) > 0)
			{
				iNumberOfBonusSymbolsLanded++;
			}
		}

		protected virtual void PlayReelStop()
		{
			assetMap_HydraBase.pSample_reelstop.Play();
		}

		protected virtual bool GameDoesAdjacentBonusTriggers()
		{
			return false;
		}

		protected virtual bool OneTriggerSymbolPerReelMax()
		{
			return false;
		}

		protected virtual int GetNumberOfBonusSymbolsOnReel(int iReelSetID, int iReelID)
		{
			int iNumBonuses = 0;

			// Rows are 1-based.
			for (int i = 1; i <= iNumberOfRows; i++)
			{
				if (pListReelSets.At(iReelSetID).GetHydraSymbolImage(iReelID, i).IsBonusSymbol())
				{
					iNumBonuses++;
					if (OneTriggerSymbolPerReelMax())
					{
						break;
					}
				}
			}

			return iNumBonuses;
		}

		/// <summary>
		/// Symbols of index 0 (the wild in these games) on a reel.
		/// </summary>
		public int GetNumberOfSymbolsOnReel(int iReelSetID, int iReelID)
		{
			return GetNumberOfSymbolsOnReel(iReelSetID, iReelID, 0);
		}

		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iReelSetID)
		{
			return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iReelSetID, iNumberOfReels);
		}

		/// <summary>
		/// Counts the bonuses on the reels before iCurReelID. With adjacent triggers the count stops
		/// at the first reel that breaks the run.
		/// </summary>
		protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iReelSetID, int iCurReelID)
		{
			int iNumBonuses = 0;

			for (int i = 0; i < iCurReelID; i++)
			{
				iNumBonuses += GetNumberOfBonusSymbolsOnReel(iReelSetID, i);

				if (GameDoesAdjacentBonusTriggers() && (i + 1 != iNumBonuses))
				{
					break;
				}
			}

			return iNumBonuses;
		}

		protected virtual int GetAppropriateReelSet()
		{
			return IsDoingFreeSpins ? HydraGPlusSlotEnums.REEL_SET_FREE : HydraGPlusSlotEnums.REEL_SET_MAIN;
		}

		public override void CalibrateFreeSpins()
		{
			base.CalibrateFreeSpins();

			// Only the active set plays and broadcasts; which set is visible is swapped by the
			// click-to-continue.
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_MAIN).SetIsActive(false);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_MAIN).SetDoBroadcastLineInfo(false);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).RandomizeReels();
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).SetIsActive(true);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).SetDoBroadcastLineInfo(true);
		}

		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();

			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_MAIN).SetIsActive(true);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_MAIN).SetDoBroadcastLineInfo(true);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).EndPaylineCycle(true);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).SetIsActive(false);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).SetDoBroadcastLineInfo(false);
		}
#endregion

#region bonus_queue

		protected virtual bool FreeSpinTriggerConditionsMet()
		{
			return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) >= 3;
		}

		protected virtual int GetNumberOfFreeSpinsAwarded(int iReelSetID)
		{
			return 0;
		}

		protected virtual int GetNumberOfRetriggerSpinsAwarded(int iReelSetID)
		{
			return 0;
		}

		/// <summary>
		/// Whether the free-spin total is tallied when free spins end.
		/// </summary>
		protected virtual bool NeedsToShowTallyScreen()
		{
			return m_i64FreeSpinWinAmount > 0;
		}

		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPrePayBonusRoundsToQueue(theQueue);

			if (FreeSpinTriggerConditionsMet())
			{
				if (!IsDoingFreeSpins)
				{
					BonusInformation pTransIn = CreateBonusInformation(HydraGPlusSlotEnums.BONUS_TRANS_IN, false, true, false);
					SetWinningLinesForBonus(pTransIn, GetAppropriateReelSet());
					AddBonusToQueue(pTransIn, theQueue);

					BonusInformation pFreeSpins = CreateBonusInformation(HydraGPlusSlotEnums.BONUS_FREE_SPINS, true, true, true);
					pFreeSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
					pFreeSpins.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
					// The click-to-continue runs inside the free-spin round's own task queue.
					AddBonusToQueue(CreateBonusInformation(HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE, false, false, false), pFreeSpins.m_TaskQueue);
					SetWinningLinesForBonus(pFreeSpins, GetAppropriateReelSet());
					AddBonusToQueue(pFreeSpins, theQueue);
				}
				else
				{
					// Set in the pre-pay pass so the post-pay pass of the same spin skips the end.
					bHasRetriggered = true;
					AddBonusToQueue(CreateBonusInformation(HydraGPlusSlotEnums.BONUS_RETRIGGER, false, true, false), theQueue);
				}
			}
		}

		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			base.AddPostPayBonusRoundsToQueue(theQueue);

			if (IsDoingFreeSpins && (m_iNumberOfFreeSpins == 0) && !bHasRetriggered)
			{
				if (NeedsToShowTallyScreen())
				{
					AddBonusToQueue(CreateBonusInformation(HydraGPlusSlotEnums.BONUS_TALLY, false, false, false), theQueue);
				}

				AddBonusToQueue(CreateBonusInformation(HydraGPlusSlotEnums.BONUS_TRANS_OUT, false, false, false), theQueue);
			}
		}

		/// <summary>
		/// A BONUS task with the given id, its times from GetTimeToShowTriggeredForBonus and
		/// GetTimeToTransitionOutOfForBonus, and a SPECIFIC_SYMBOLS line.
		/// </summary>
		protected BonusInformation CreateBonusInformation(int iBonusID, bool bNeedsToShowPaylineInfo, bool bNeedToShowTriggeredText, bool bUsePayoutTaskQueue)
		{
			BonusInformation pInfo = new BonusInformation();

			pInfo.bHideHUDItems = false;
			pInfo.bNeedsToShowPaylineInfo = bNeedsToShowPaylineInfo;
			pInfo.bNeedToShowTriggeredText = bNeedToShowTriggeredText;
			pInfo.eTaskType = BonusRoundTasks.BONUS;
			pInfo.iUniqueID = iBonusID;
			pInfo.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(iBonusID);
			pInfo.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(iBonusID);
			pInfo.m_bUsePayoutTaskQueue = bUsePayoutTaskQueue;
			pInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			return pInfo;
		}

		protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
				case HydraGPlusSlotEnums.BONUS_FREE_SPINS:
				case HydraGPlusSlotEnums.BONUS_TRANS_OUT:
				case HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE:
				case HydraGPlusSlotEnums.BONUS_TALLY:
				case HydraGPlusSlotEnums.BONUS_RETRIGGER:
				case HydraGPlusSlotEnums.BONUS_FIVE_OF_A_KIND:
					return 10.0f;
				default:
					return bInstaSpinsEnabled ? 10.0f : 3000.0f;
			}
		}

		protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
		{
			switch (iBonusID)
			{
				case HydraGPlusSlotEnums.BONUS_FREE_SPINS:
				case HydraGPlusSlotEnums.BONUS_TRANS_IN:
				case HydraGPlusSlotEnums.BONUS_TRANS_OUT:
				case HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE:
				case HydraGPlusSlotEnums.BONUS_TALLY:
				case HydraGPlusSlotEnums.BONUS_RETRIGGER:
					return 10.0f;
				default:
					return bInstaSpinsEnabled ? 10.0f : 3000.0f;
			}
		}

		/// <summary>
		/// Puts the triggering bonus symbols on the bonus's line (and on the reels when the bonus
		/// shows payline info).
		/// </summary>
		protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iReelSetID)
		{
			PhantomArrayList<HydraSymbol> pList_WinningSymbols = new PhantomArrayList<HydraSymbol>();
			HydraReelSet pReelSet = pListReelSets.At(iReelSetID);
			WinningLineInfo pLine = new WinningLineInfo();

			pLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

			for (int iReelID = 0; iReelID < pReelSet.GetNumberOfReels(); iReelID++)
			{
				int iCountBefore = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iReelSetID, iReelID);

				for (int iRow = 1; iRow <= pReelSet.GetNumberOfVisibleRowsForReel(iReelID); iRow++)
				{
					HydraSymbol pSymbol = pReelSet.GetHydraSymbolImage(iReelID, iRow);

					if (pSymbol.IsBonusSymbol() && (!GameDoesAdjacentBonusTriggers() || (iCountBefore == iReelID)))
					{
						pLine.AddSymbolOfInterest(iReelID, iRow);
						pLine.SetWinningHydraSymbol(pSymbol);
						pList_WinningSymbols.Add(pSymbol);
					}
				}
			}

			pLine.winningSymbolCount = pList_WinningSymbols.Size();
			pLine.SetSymbolsInPayline(pList_WinningSymbols);
			pLine.payboxColor = BonusInformation.COLOR_PHANTOM_ORANGE;

			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pReelSet.AddWinningLine(pLine);
			}

			pBonusInfo.line = pLine;
		}
#endregion

#region bonus_rounds

		public override void InitBonus()
		{
			base.InitBonus();

			switch (GetCurrentBonusID())
			{
				case HydraGPlusSlotEnums.BONUS_TRANS_IN:			InitFSTransIn(); break;
				case HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE:	InitFSClickToContinue(); break;
				case HydraGPlusSlotEnums.BONUS_RETRIGGER:			InitFSRetrigger(); break;
				case HydraGPlusSlotEnums.BONUS_TALLY:				InitFSTallyBonus(); break;
				case HydraGPlusSlotEnums.BONUS_TRANS_OUT:			InitFSTransOut(); break;
				case HydraGPlusSlotEnums.BONUS_FIVE_OF_A_KIND:		InitFiveOfAKind(); break;
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();

			switch (GetCurrentBonusID())
			{
				case HydraGPlusSlotEnums.BONUS_TRANS_IN:			UpdateFSTransIn(); break;
				case HydraGPlusSlotEnums.BONUS_CLICK_TO_CONTINUE:	UpdateFSClickToContinue(); break;
				case HydraGPlusSlotEnums.BONUS_RETRIGGER:			UpdateFSRetrigger(); break;
				case HydraGPlusSlotEnums.BONUS_TALLY:				UpdateFSTallyBonus(); break;
				case HydraGPlusSlotEnums.BONUS_TRANS_OUT:			UpdateFSTransOut(); break;
				case HydraGPlusSlotEnums.BONUS_FIVE_OF_A_KIND:		UpdateFiveOfAKind(); break;
			}
		}

		protected virtual void InitFSTransIn()
		{
		}

		protected virtual void UpdateFSTransIn()
		{
			if (pSprite_BonusTimerDummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		protected virtual void InitFSClickToContinue()
		{
			eSubGameState = 0;
		}

		/// <summary>
		/// Steps through the click-to-continue sub-states; nothing advances while the
		/// click-to-continue timer runs.
		/// </summary>
		protected virtual void UpdateFSClickToContinue()
		{
			if (!pSprite_ClickToContinueDummy.ActionsComplete())
			{
				return;
			}

			if (eSubGameState == 0)
			{
				DoClickToStartInitial();
			}
			else if (eSubGameState == 1)
			{
				// Insta spins do not wait for the click.
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					DoClickToStartMouseButtonUp();
				}
			}
			else if (eSubGameState == 2)
			{
				DoClickToStartClicked();
			}
			else if (eSubGameState == 3)
			{
				SwitchSymbolsAndFinish();
			}
			else if (eSubGameState == 4)
			{
				eSubGameState = 0;
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Shows the free spins awarded: starts the intro loop and waits for the click.
		/// </summary>
		protected virtual void DoClickToStartInitial()
		{
			PlayFSIntroLoop(PhantomUtil.PhantomGetTimeMS());
			eSubGameState = 1;
		}

		/// <summary>
		/// The click: stops the intro loop.
		/// </summary>
		protected virtual void DoClickToStartMouseButtonUp()
		{
			StopFSIntroLoop(PhantomUtil.PhantomGetTimeMS());
			eSubGameState = 2;
		}

		/// <summary>
		/// Swaps to the free-spin reels and starts the free-spin music.
		/// </summary>
		protected virtual void DoClickToStartClicked()
		{
			if ((pSlotCelebrationManager != null) && !bInstaSpinsEnabled)
			{
				pSlotCelebrationManager.StartFreeSpinMusic();
			}

			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_MAIN).SetIsVisible(false);
			pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).SetIsVisible(true);

			eSubGameState = 3;
		}

		protected virtual void SwitchSymbolsAndFinish()
		{
			eSubGameState = 4;
		}

		protected virtual void InitFSRetrigger()
		{
			AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(GetAppropriateReelSet()), true);
		}

		protected virtual void UpdateFSRetrigger()
		{
			if (pSprite_BonusTimerDummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		protected virtual void InitFSTallyBonus()
		{
		}

		protected virtual void UpdateFSTallyBonus()
		{
			if (pSprite_BonusTimerDummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Stops the free-spin music, starts the outro loop and waits to swap back to the main reels.
		/// </summary>
		protected virtual void InitFSTransOut()
		{
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.StopFreeSpinMusic(150.0f);
			}

			PlayFSOutroLoop(PhantomUtil.PhantomGetTimeMS());
			eSubGameState = 3;
		}

		protected virtual void UpdateFSTransOut()
		{
			if (eSubGameState == 3)
			{
				pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_MAIN).SetIsVisible(true);
				pListReelSets.At(HydraGPlusSlotEnums.REEL_SET_FREE).SetIsVisible(false);
				eSubGameState = 0;
			}
			else if (eSubGameState == 0)
			{
				StopFSOutroLoop(PhantomUtil.PhantomGetTimeMS());
				CheckPayoutStatus();
			}
		}

		protected virtual void InitFiveOfAKind()
		{
		}

		protected virtual void UpdateFiveOfAKind()
		{
			if (pSprite_BonusTimerDummy.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
#endregion

#region sounds

		protected virtual PhantomSample GetFSIntroSample()
		{
			return null;
		}

		protected virtual PhantomSample GetFSOutroSample()
		{
			return null;
		}

		protected virtual void PlayFSIntroLoop(float fTime)
		{
			PhantomSample pSample = GetFSIntroSample();

			if (!bInstaSpinsEnabled && (pSample != null))
			{
				pSprite_ClickToContinueDummy.QueueFadeInSound(fTime, 150.0f, pSample);
			}
		}

		protected virtual void StopFSIntroLoop(float fTime)
		{
			PhantomSample pSample = GetFSIntroSample();

			if ((pSample != null) && pSample.IsPlaying())
			{
				pSprite_ClickToContinueDummy.QueueFadeOutSound(fTime, 150.0f, pSample);
			}
		}

		protected virtual void PlayFSOutroLoop(float fTime)
		{
			PhantomSample pSample = GetFSOutroSample();

			if (!bInstaSpinsEnabled && (pSample != null))
			{
				pSprite_BonusTimerDummy.QueueFadeInSound(fTime, 150.0f, pSample);
			}
		}

		protected virtual void StopFSOutroLoop(float fTime)
		{
			PhantomSample pSample = GetFSOutroSample();

			if ((pSample != null) && pSample.IsPlaying())
			{
				pSprite_BonusTimerDummy.QueueFadeOutSound(fTime, 150.0f, pSample);
			}
		}
#endregion

#region main_game_loop

		public override void UpdateGame()
		{
			base.UpdateGame();
			UpdateGameTimers();
		}

		protected virtual void UpdateGameTimers()
		{
			pSprite_BonusTimerDummy.Update();
			pSprite_ClickToContinueDummy.Update();
		}
#endregion
	}
}

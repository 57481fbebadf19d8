/*
 * Runs the bonus side of the spin cycle: landing animations for bonus symbols, building the queues
 * of bonus rounds before and after payout, entering free spins, and paying out.
 * AddPrePayBonusRoundsToQueue is the hub. During free spins it checks the last normal reel and the
 * last reel overall on reel set 2 for symbols 43 and 44, adds spins, draws battleship hits from
 * the math model, and queues plus-one, peg-launch and ship-sink-tally rounds. When three or more
 * bonus symbols have landed, it then queues either a retrigger or the free-spins entry sequence.
 * Each queued BonusInformation carries a numeric ID, and InitBonus and UpdateBonus later dispatch
 * on that ID to run the round. Shared state such as shipHitTotals, the prize queues, lWinOffset
 * and pList_BonusSymbolsOnReels is filled while queueing and read again when the rounds play or at
 * payout.
 */
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
	public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
	{
		/// <summary>
		/// The reel ID is not used. One background sample is shared by every reel, and the
		/// IsPlaying guard stops a second anticipating reel from restarting it.
		/// </summary>
		protected override void PlayAnticipationSample(int iReelID)
		{
			if (!pAssetMap_BCR.pSample_ANTICIPATION_BG.IsPlaying())
			{
				pAssetMap_BCR.pSample_ANTICIPATION_BG.Play();
			}
		}

		/// <summary>
		/// Stopping the shared sample is held back until reel 9 reports, or until a skill stop ends
		/// the reels early. Earlier reels stopping therefore leave the anticipation sound running.
		/// </summary>
		protected override void StopAnticipationSample(int iReelID)
		{
			if (iReelID == 9 || m_bDoingSkillStop)
			{
				pAssetMap_BCR.pSample_ANTICIPATION_BG.Stop();
			}
		}

		/// <summary>
		/// Queues bonus-landing animations on reels 0 to 9. During free spins it does nothing
		/// unless bOverrideFSCheck is true. Every reel's pair shares one start time, so all reels
		/// animate together.
		/// </summary>
		public void PlayBonusSymbolAnimations(bool bOverrideFSCheck)
		{
			if (IsDoingFreeSpins && !bOverrideFSCheck)
			{
				return;
			}
			// One timestamp is taken for every reel, so the first animation of each pair starts
			// together and each second one starts exactly 2000 ms later.
			float tMSTimeStarted = PhantomUtil.PhantomGetTimeMS();
			bool bBonusSymOne = false;
			bool bBonusSymTwo = false;
			for (int i = 0; i < 10; i++)
			{
				// A reel counts as holding a bonus either because it is listed in the
				// covered-reels dictionary or because a bonus symbol is visible on it. The
				// dictionary check takes priority.
				bool bReelHasBonus = false;
				if (pDict_ReelsCoveredInTransferWildOrFullReelWilds.ContainsKey(i))
				{
					// A dictionary value of 2 is treated like a reel holding both symbols 17 and
					// 18. Any other value is treated like symbol 17 alone. Both flags are set
					// explicitly, so nothing carries over from the previous reel.
					if (pDict_ReelsCoveredInTransferWildOrFullReelWilds[i] == 2)
					{
						bBonusSymOne = true;
						bBonusSymTwo = true;
					}
					else
					{
						bBonusSymOne = true;
						bBonusSymTwo = false;
					}
					bReelHasBonus = true;
				}
				else if (ReelHasBonusSymbol(i, ref bBonusSymOne, ref bBonusSymTwo))
				{
					bReelHasBonus = true;
				}
				if (bReelHasBonus)
				{
					int iAnimSlot = 0;
					// Animation slots come in pairs: the first plays immediately and the second
					// (iAnimSlot + 1) fades in 2 s later. Only a reel holding both 17 and 18 uses
					// slots 2/3; otherwise slots 6/7 are used.
					if (bBonusSymOne && bBonusSymTwo)
					{
						iAnimSlot = 2;
					}
					else
					{
						iAnimSlot = 6;
					}
					// With insta-spins on, the slot index is still worked out but nothing is
					// queued, so no landing animation plays.
					if (!bInstaSpinsEnabled)
					{
						// On reel 9, slots 0 and 4 are cleared and hidden before the new pair is
						// queued.
						if (i == 9)
						{
							pDict_BonusLandingAnimations[i][0].ClearActionsQueue();
							pDict_BonusLandingAnimations[i][0].SetFadeLevel(0f);
							pDict_BonusLandingAnimations[i][4].ClearActionsQueue();
							pDict_BonusLandingAnimations[i][4].SetFadeLevel(0f);
						}
						pDict_BonusLandingAnimations[i][iAnimSlot].QueueFade(tMSTimeStarted, 1f, 0f);
						pDict_BonusLandingAnimations[i][iAnimSlot].QueueStartAnimation(tMSTimeStarted);
					}
					iAnimSlot++;
					if (!bInstaSpinsEnabled)
					{
						pDict_BonusLandingAnimations[i][iAnimSlot].QueueFade(tMSTimeStarted + 2000f, 1f, 0f);
						pDict_BonusLandingAnimations[i][iAnimSlot].QueueStartAnimation(tMSTimeStarted + 2000f);
					}
				}
			}
		}

		/// <summary>
		/// Resets all eight animation slots (0 to 7) on every reel in the dictionary. The queues
		/// are cleared first so that no queued fade can bring a slot back after it is hidden. Every
		/// reel entry must hold at least eight animations.
		/// </summary>
		private void ClearBonusLandingAnimations()
		{
			foreach (int iReel in pDict_BonusLandingAnimations.Keys)
			{
				for (int i = 0; i < 8; i++)
				{
					pDict_BonusLandingAnimations[iReel][i].ClearActionsQueue();
					pDict_BonusLandingAnimations[iReel][i].SetFadeLevel(0f);
					pDict_BonusLandingAnimations[iReel][i].StopAnimation();
				}
			}
		}

		/// <summary>
		/// Moves every fire-button animation for the reel onto the same point, so they all play
		/// over the symbol that triggered them.
		/// </summary>
		private void SetFireButtonMidPosition(int iReelID, PhantomPoint pPoint)
		{
			for (int i = 0; i < iNumFireButtonAnims; i++)
			{
				pDict_FireButtonAnimations[iReelID][i].SetMidPosition(pPoint);
			}
		}

		/// <summary>
		/// Positions all eight landing-animation slots of a reel, matching the slot range cleared
		/// in ClearBonusLandingAnimations.
		/// </summary>
		private void SetBonusLandingMidPosition(int iReelID, PhantomPoint pPoint)
		{
			for (int i = 0; i < 8; i++)
			{
				pDict_BonusLandingAnimations[iReelID][i].SetMidPosition(pPoint);
			}
		}

		/// <summary>
		/// Scans every visible row of the given reel set and reel, and returns true if any row
		/// shows symbol index iSymbol. There is no early exit, so every row is read.
		/// </summary>
		private bool IsSymbolOnReel(int iSetID, int iReelID, int iSymbol)
		{
			bool result = false;
			// Reels at index nNumberOfNormalReels and above are colossal and use the colossal row
			// count. Rows are 1-based, so the loop includes iRowCount.
			int iRowCount = (iReelID > nNumberOfNormalReels - 1) ? nNumberOfColossalRows : nNumberOfNormalRows;
			for (int i = 1; i <= iRowCount; i++)
			{
				if (pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i).GetIndex() == iSymbol)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// Always reads reel set 0. Bonus symbol 17 sets the first flag and 18 sets the second. Any
		/// bonus symbol, including others, makes the result true even if neither flag is set.
		/// </summary>
		private bool ReelHasBonusSymbol(int iReelID, ref bool bBonusSymOne, ref bool bBonusSymTwo)
		{
			bBonusSymOne = false;
			bBonusSymTwo = false;
			bool result = false;
			int iRowCount = (iReelID > nNumberOfNormalReels - 1) ? nNumberOfColossalRows : nNumberOfNormalRows;
			for (int i = 1; i <= iRowCount; i++)
			{
				if (pListReelSets[0].GetHydraSymbolImage(iReelID, i).IsBonusSymbol())
				{
					if (pListReelSets[0].GetHydraSymbolImage(iReelID, i).GetIndex() == 17)
					{
						bBonusSymOne = true;
					}
					if (pListReelSets[0].GetHydraSymbolImage(iReelID, i).GetIndex() == 18)
					{
						bBonusSymTwo = true;
					}
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// During free spins, refreshes the remaining-spins text, hides all four plus-one sprites,
		/// and ends the fire-button animations left over from the previous spin's award.
		/// </summary>
		public override void HandleSpinStarted(SlotEvent e)
		{
			base.HandleSpinStarted(e);
			// This runs after base.HandleSpinStarted, so m_iNumberOfFreeSpins already reflects
			// whatever the base call changed.
			if (IsDoingFreeSpins)
			{
				pSprite_RemainingSpinsFont.SetText(m_iNumberOfFreeSpins.ToString());
				pSprite_PlusOneMain.SetFadeLevel(0f);
				pSprite_PlusOneCol.SetFadeLevel(0f);
				pSprite_PlusOneMainText.SetFadeLevel(0f);
				pSprite_PlusOneColText.SetFadeLevel(0f);
				EndFireButtonAnimations();
			}
		}

		public override void HandleSpinEnded(SlotEvent e)
		{
			// Landing animations are kept when three or more bonus symbols have landed up to reel
			// 9, so they stay visible while the trigger is queued. Otherwise they are cleared.
			if (GetNumberOfBonusSymbolsSoFar(9) < 3)
			{
				ClearBonusLandingAnimations();
			}
		}

		/// <summary>
		/// Builds the ordered list of bonus rounds to play before payout. Order matters: plus-one,
		/// then peg launch and ship-sink tallies for the main reel and then the colossal reel, then
		/// a retrigger or the free-spins entry rounds, and finally the payline and heat-meter
		/// countup.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			pSprite_Sounds.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), 10f, pAssetMap_BCR.pSample_BATTLEBOARD_SPIN_MUSIC, false);
			// Counts peg launches for this spin only. It goes up by at most one, because the
			// colossal reel adds one only when the main reel did not.
			iNumShipsToSink = 0;
			if (bDoingBattleBoardBonusSpin)
			{
				// A battle-board spin with a positive total gets one BONUS line on the base reel
				// set before its overlays are cleared and the symbol types are changed back.
				if (lBattleBoardTotalCreditWinAmount > 0L)
				{
					WinningLineInfo winningLineInfo = new WinningLineInfo();
					winningLineInfo.winningLineType = WinningLineTypes.BONUS;
					winningLineInfo.creditsWon = lBattleBoardTotalCreditWinAmount;
					winningLineInfo.text = GetBonusPaidText(winningLineInfo.creditsWon);
					GetBaseReelset().AddWinningLine(winningLineInfo);
				}
				pList_BattleBoardSpinExitsOverlays.Clear();
				ChangeSymbolTypes();
			}
			bFire_Main = false;
			bFire_Col = false;
			if (IsDoingFreeSpins)
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				int iReelID = nNumberOfNormalReels - 1;
				int iReelID2 = nNumberOfTotalReels - 1;
				// Reel set 2 matches what GetAppropriateReelSet returns during free spins.
				int iSetID = 2;
				bool bSpinAdded = false;
				HydraReelSet reelSet = pListReelSets[iSetID];
				if (IsSymbolOnReel(iSetID, iReelID, 43))
				{
					// Each reel holding symbol 43 schedules its own +1 spin 1500 ms later, so if
					// both reels hold it the player gains 2 spins.
					HydraTime.StartTimer(1500f, false, -1, delegate
					{
						AddSpin();
					});
					// The text starts on the symbol and, after 500 ms, moves over 1000 ms to the
					// position read from layer 25, frame 0 of the free-games background
					// composition.
					PhantomPoint symbolMidPosition = reelSet.GetSymbolMidPosition(iReelID, reelSet.GetSymbolRowOnReel(iReelID, 43));
					pSprite_PlusOneMain.SetMidPosition(symbolMidPosition);
					pSprite_PlusOneMain.SetFadeLevel(1f);
					pSprite_PlusOneMain.StartAnimation();
					PhantomPoint tDestination = new PhantomPoint();
					tDestination.x = pSprite_FGBackground.GetAEComp().GetLayer(25).GetFrame(0).xPos;
					tDestination.y = pSprite_FGBackground.GetAEComp().GetLayer(25).GetFrame(0).yPos;
					pSprite_PlusOneMainText.SetMidPosition(symbolMidPosition);
					pSprite_PlusOneMainText.SetFadeLevel(1f);
					pSprite_PlusOneMainText.StartAnimation();
					pSprite_PlusOneMainText.QueueMove(fTime + 500f, symbolMidPosition, tDestination, 1000f);
					bSpinAdded = true;
				}
				// bPlusOneOnLastReel forces this award even without symbol 43. The animation then
				// starts from pPlusOnePoint, and the flag is cleared so it applies to one spin
				// only.
				if (IsSymbolOnReel(iSetID, iReelID2, 43) || bPlusOneOnLastReel)
				{
					HydraTime.StartTimer(1500f, false, -1, delegate
					{
						AddSpin();
					});
					PhantomPoint colSymbolMidPosition = reelSet.GetSymbolMidPosition(iReelID2, reelSet.GetSymbolRowOnReel(iReelID2, 43));
					if (bPlusOneOnLastReel)
					{
						colSymbolMidPosition = pPlusOnePoint;
					}
					pSprite_PlusOneCol.SetMidPosition(colSymbolMidPosition);
					pSprite_PlusOneCol.SetFadeLevel(1f);
					pSprite_PlusOneCol.StartAnimation();
					PhantomPoint tDestination2 = new PhantomPoint();
					tDestination2.x = pSprite_FGBackground.GetAEComp().GetLayer(25).GetFrame(0).xPos;
					tDestination2.y = pSprite_FGBackground.GetAEComp().GetLayer(25).GetFrame(0).yPos;
					pSprite_PlusOneColText.SetMidPosition(colSymbolMidPosition);
					pSprite_PlusOneColText.SetFadeLevel(1f);
					pSprite_PlusOneColText.StartAnimation();
					pSprite_PlusOneColText.QueueMove(fTime + 500f, colSymbolMidPosition, tDestination2, 1000f);
					bSpinAdded = true;
					bPlusOneOnLastReel = false;
				}
				// The retrigger speech and a single plus-one round are queued once, however many
				// reels awarded a spin.
				if (bSpinAdded)
				{
					pAssetMap_BCR.pSample_SPCH_RETRIGGER_RC1[rwor_RetriggerSounds.GetNextIndex()].Play();
					AddPlusOneBonusToQueue(theQueue);
				}
				if (IsSymbolOnReel(iSetID, iReelID, 44))
				{
					PhantomPoint symbolMidPosition2 = reelSet.GetSymbolMidPosition(iReelID, reelSet.GetSymbolRowOnReel(iReelID, 44));
					SetFireButtonMidPosition(iReelID, symbolMidPosition2);
					// Each symbol 44 draws one hit from the math model. Prize type 4 skips the
					// ship counters and goes straight to a tally with fire-button text. Any other
					// type lowers that ship's remaining-hit count and queues a peg launch.
					BattleshipHitPrize battleshipHit = ((BattleshipColossalReelsMathModel)mathModel).GetBattleshipHit();
					int iUnitOnReel = 1;
					if (battleshipHit.iPrizeType != 4)
					{
						shipHitTotals[battleshipHit.iPrizeType]--;
						queueBattleshipPrize.Enqueue(battleshipHit);
						bFire_Main = true;
						iNumShipsToSink++;
						AddPegLaunchToQueue(theQueue);
						// When a ship's count reaches 0, it is queued for sinking together with a
						// tally round. For example, a ship with 1 hit left that is hit here drops
						// to 0 and is sunk this spin.
						if (shipHitTotals[battleshipHit.iPrizeType] == 0)
						{
							queueShipToSink.Enqueue(battleshipHit);
							AddShipSinkTallyBonusToQueue(theQueue, battleshipHit.iPrizeValue, battleshipHit.iPrizeType, iUnitOnReel);
						}
					}
					else
					{
						AddShipSinkTallyBonusToQueue(theQueue, battleshipHit.iPrizeValue, battleshipHit.iPrizeType, iUnitOnReel);
					}
				}
				if (IsSymbolOnReel(iSetID, iReelID2, 44) || bPlusFireOnLastReel)
				{
					// When only bPlusFireOnLastReel triggered this block, the computed position is
					// replaced by pFirePoint. The flag is cleared at the end so it lasts one spin.
					PhantomPoint colSymbolMidPosition2 = reelSet.GetSymbolMidPosition(iReelID2, reelSet.GetSymbolRowOnReel(iReelID2, 44));
					if (bPlusFireOnLastReel)
					{
						colSymbolMidPosition2 = pFirePoint;
					}
					SetFireButtonMidPosition(iReelID2, colSymbolMidPosition2);
					BattleshipHitPrize battleshipHit2 = ((BattleshipColossalReelsMathModel)mathModel).GetBattleshipHit();
					// Unit 1 is the main reel and unit 2 is the colossal reel. The number appears
					// in the "Fire Button N Pays" text for prize type 4.
					int iUnitOnReel2 = 2;
					if (battleshipHit2.iPrizeType != 4)
					{
						shipHitTotals[battleshipHit2.iPrizeType]--;
						bFire_Col = true;
						queueBattleshipPrize.Enqueue(battleshipHit2);
						// A second peg launch is not queued when the main reel already fired this
						// spin, but this hit is still added to queueBattleshipPrize.
						if (!bFire_Main)
						{
							iNumShipsToSink++;
							AddPegLaunchToQueue(theQueue);
						}
						if (shipHitTotals[battleshipHit2.iPrizeType] == 0)
						{
							queueShipToSink.Enqueue(battleshipHit2);
							AddShipSinkTallyBonusToQueue(theQueue, battleshipHit2.iPrizeValue, battleshipHit2.iPrizeType, iUnitOnReel2);
						}
					}
					else
					{
						AddShipSinkTallyBonusToQueue(theQueue, battleshipHit2.iPrizeValue, battleshipHit2.iPrizeType, iUnitOnReel2);
					}
					bPlusFireOnLastReel = false;
				}
			}
			// GetNumberOfBonusSymbolsSoFar returns 0 during a battle-board spin, so such a spin
			// can never trigger or retrigger here.
			if (GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1) >= 3 && !bTestBaseGameOnly)
			{
				iNumOfFreeSpinSymbols = GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1);
				if (IsDoingFreeSpins)
				{
					AddRetriggerBonusToQueue(theQueue);
					bHasRetriggered = true;
				}
				else
				{
					// On a fresh trigger, the heat meter, ships, prize queue and math-model
					// battleship state are all reset before shipHitTotals is read again. The hit
					// counting above depends on those fresh totals.
					bLeavingFreeSpins = false;
					bGoingToFreeSpins = true;
					InitHeatMeter();
					PlayBonusSymbolAnimations(false);
					ResetShips();
					queueBattleshipPrize.Clear();
					((BattleshipColossalReelsMathModel)mathModel).InitBattleshipBonus();
					shipHitTotals = ((BattleshipColossalReelsMathModel)mathModel).GetShipHitTotals();
					// The trigger sound for slot 9 plays only when bLastReelHadBonusSymbol is
					// false.
					if (!bLastReelHadBonusSymbol)
					{
						pAssetMap_BCR.pSample_BONUS_TRIGS[9].Play();
					}
					// The entry sequence is touch-to-continue, then the transition in, then the
					// free-spins round itself.
					AddTouchToContinueBonusToQueue(theQueue);
					AddTransInBonusToQueue(theQueue);
					AddBattleshipSpinsBonusToQueue(theQueue);
				}
			}
			AddPaylineAndHeatMeterCountupBonusToQueue(theQueue);
		}

		/// <summary>
		/// Called from the 1500 ms timers. It adds one spin and refreshes the counter straight
		/// away, without waiting for the next spin start.
		/// </summary>
		private void AddSpin()
		{
			AdjustNumberOfFreeSpins(1, true);
			pSprite_RemainingSpinsFont.SetText(m_iNumberOfFreeSpins.ToString());
		}

		/// <summary>
		/// Battle-board spins always report zero bonus symbols. This blocks free-spin triggers and
		/// keeps landing animations from being kept at spin end.
		/// </summary>
		protected override int GetNumberOfBonusSymbolsSoFar(int iReelID)
		{
			if (bDoingBattleBoardBonusSpin)
			{
				return 0;
			}
			return base.GetNumberOfBonusSymbolsSoFar(iReelID);
		}

		/// <summary>
		/// Only free spins queue a win-guarantee round (ID 107) after payout.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (IsDoingFreeSpins)
			{
				AddWinGuaranteeBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Moves into showing the trigger using the newest bonus on m_CurrentBonusStack, and sets
		/// the free-spin count from that bonus.
		/// </summary>
		public override void TriggerFreeSpins()
		{
			m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
			m_i64FreeSpinWinAmount = 0L;
			SetNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount);
			FadeToFreeSpinReelPlate(m_CurrentBonusStack.Last().fTimeToShowTriggered);
			// With a display time of 0, the state timer is set to 0 and the update is called at
			// once. The current time minus 0 is then greater than 0, so free spins start
			// immediately.
			if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0f)
			{
				SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].line);
			}
			else
			{
				m_fStateUpdateTimer = 0f;
				UpdateFreeSpinsTriggeredState();
			}
			SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsTriggered(m_CurrentBonusStack.Last().fTimeToShowTriggered, m_CurrentBonusStack.Last().iUniqueID, m_CurrentBonusStack.Last().bNeedToShowTriggeredText, m_CurrentBonusStack.Last().bNeedToShowFreeSpinsRemainText, m_CurrentBonusStack.Last().sBonusTriggerEncouragementText));
			m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
			m_bPaidOutThisSpin = true;
			m_iStatsFreeSpinCount = 0;
			// The timer is reset after the broadcast, so a positive fTimeToShowTriggered is
			// measured from this point.
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Waits until more than fTimeToShowTriggered ms have passed since m_fStateUpdateTimer. It
		/// then clears lines, calibrates, flags free spins as running and broadcasts the start with
		/// a win of 0.
		/// </summary>
		public override void UpdateFreeSpinsTriggeredState()
		{
			if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
			{
				m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
				ClearWinningLines();
				CalibrateFreeSpins();
				IsDoingFreeSpins = true;
				SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(0L));
				m_bShownAllWinningPaylines = true;
				m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
			}
		}

		/// <summary>
		/// True only during free spins when the free-spin win plus the bonus win plus the scatter
		/// pay is at least 7 times the total bet. For example, with a bet of 100, a scatter entry
		/// of 5 (giving 500) and a free-spin win of 300, the total is 800, which is at least 700,
		/// so the result is true.
		/// </summary>
		private bool WinBonusGuarantee()
		{
			bool result = false;
			if (IsDoingFreeSpins)
			{
				int iRequiredBetMultiple = 7;
				// The scatter table is indexed by symbol count minus one, so iNumOfFreeSpinSymbols
				// must be at least 1.
				long lScatterPay = ((BattleshipColossalReelsMathModel)mathModel).GetScatterPayArray()[iNumOfFreeSpinSymbols - 1] * GetTotalBetAmount(true);
				long lTotalWin = m_i64FreeSpinWinAmount + m_i64BonusWinAmount + lScatterPay;
				long lTotalBet = GetTotalBetAmount(true);
				if (lTotalWin >= lTotalBet * (long)iRequiredBetMultiple)
				{
					result = true;
				}
			}
			return result;
		}

		/// <summary>
		/// The builders below differ mostly in iUniqueID, and InitBonus and UpdateBonus dispatch on
		/// that ID. Zero display and transition times mean the round's own init and update steps
		/// decide when it ends.
		/// </summary>
		protected virtual void AddPegLaunchToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 103;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected virtual void AddPlusOneBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 106;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Adds the cloned line to the current reel set at once, so the win is recorded when the
		/// round is queued, not when it plays. For example, a winAmount of 25 with m_iBetPerLine of
		/// 4 credits 100.
		/// </summary>
		protected virtual void AddShipSinkTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue, long winAmount, int iShip, int iFireButton)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 105;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.BONUS;
			bonusInformation.line.creditsWon = winAmount * m_iBetPerLine;
			bonusInformation.line.paylineIndex = -3;
			// Prize type 4 is labelled by fire button. All other types are labelled as a sunken
			// ship.
			if (iShip == 4)
			{
				bonusInformation.line.text = string.Concat(new object[]
				{
					"Fire Button ",
					iFireButton,
					" Pays: ",
					HydraUtil.GetFormattedNumberStringFromPennies(winAmount * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash)
				});
			}
			else
			{
				bonusInformation.line.text = "Sunken Ship Pays: " + HydraUtil.GetFormattedNumberStringFromPennies(winAmount * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash);
			}
			pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(bonusInformation.line.Clone());
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 100;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		protected override void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(GetTransOutBonusInformation(), theQueue);
		}

		/// <summary>
		/// Unlike the other rounds, trans-out and touch-to-continue take their display and
		/// transition times from the per-ID lookups instead of using 0.
		/// </summary>
		private BonusInformation GetTransOutBonusInformation()
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 104;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			return bonusInformation;
		}

		protected virtual void AddTouchToContinueBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 101;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = false;
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// Leaves bHideHUDItems and line at the defaults of the new BonusInformation.
		/// </summary>
		private void AddWinGuaranteeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bNeedsToShowPaylineInfo = false;
			bonusInformation.bNeedToShowTriggeredText = false;
			bonusInformation.eTaskType = BonusRoundTasks.BONUS;
			bonusInformation.iUniqueID = 107;
			bonusInformation.fTimeToShowTriggered = 0f;
			bonusInformation.fTimeToTransitionOutOf = 0f;
			AddBonusToQueue(bonusInformation, theQueue);
		}

		/// <summary>
		/// PushFront places the bonus ahead of every round already in the queue, so it plays first.
		/// </summary>
		private void AddBonusToFrontOfBonusQueue(BonusInformation bonus, PhantomArrayList<BonusInformation> theQueue)
		{
			theQueue.PushFront(bonus);
		}

		/// <summary>
		/// Queues the stored pFreeSpinsBonusInfo object instead of building a new one, so each
		/// trigger reuses whatever that field currently holds.
		/// </summary>
		protected virtual void AddBattleshipSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			AddBonusToQueue(pFreeSpinsBonusInfo, theQueue);
		}

		/// <summary>
		/// Builds the free-spins round. After the bonus-symbol line is set, it takes the first
		/// SPECIFIC_SYMBOLS dummy payline and stores its credits in lWinOffset and
		/// iFreeSpinWinOffset and its symbol count in nNumberOfBonusSymbols. Those fields keep
		/// their old values if no such payline exists.
		/// </summary>
		private BonusInformation GetFreeSpinsBonusInformation()
		{
			BonusInformation bonusInformation = new BonusInformation();
			bonusInformation.bHideHUDItems = false;
			bonusInformation.bNeedsToShowPaylineInfo = true;
			bonusInformation.bNeedToShowTriggeredText = true;
			bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
			bonusInformation.iUniqueID = 102;
			bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
			bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
			bonusInformation.m_bUsePayoutTaskQueue = true;
			bonusInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();
			bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			bonusInformation.line.iReelSet = 0;
			SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
			// lWinOffset is read later by InitTouchToContinue for the countup, and by
			// SetSlotToPayout when it rebuilds the scatter line after free spins.
			PhantomArrayList<WinningLineInfo> dummyPaylines = GetBaseReelset().GetDummyPaylines(GetTotalBetAmount(DoesScatterIncludeFeatureBet()), m_iBetPerLine, IsDoingFreeSpins);
			foreach (WinningLineInfo current in dummyPaylines)
			{
				if (current.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
				{
					lWinOffset = current.creditsWon;
					bonusInformation.line.creditsWon = current.creditsWon;
					nNumberOfBonusSymbols = current.winningSymbolCount;
					iFreeSpinWinOffset = lWinOffset;
					break;
				}
			}
			return bonusInformation;
		}

		/// <summary>
		/// Gathers every visible bonus symbol on the reel set into one line. Rows are 1-based, so
		/// the inner loop runs from 1 to the visible count. The line is replaced on pBonusInfo in
		/// every case, but it is shown on the reels only when bNeedsToShowPaylineInfo is set.
		/// </summary>
		protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol = null;
			int iSetID = iSetIDToQuery;
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int i = 0; i < pListReelSets[iSetID].GetNumberOfReels(); i++)
			{
				for (int j = 1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(i) + 1; j++)
				{
					hydraSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(i, j);
					if (hydraSymbol.IsBonusSymbol())
					{
						winningLineInfo.AddSymbolOfInterest(i, j);
						// Each match overwrites the winning symbol, so the last bonus symbol found
						// is the one recorded.
						winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
						symbolsInPayline.Add(hydraSymbol);
						// pList_BonusSymbolsOnReels is only added to here, never cleared, and
						// SetSlotToPayout reuses it for the scatter line.
						pList_BonusSymbolsOnReels.Add(hydraSymbol);
					}
				}
			}
			winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
			winningLineInfo.SetSymbolsInPayline(symbolsInPayline);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(iSetID).AddWinningLine(winningLineInfo);
			}
			pBonusInfo.line = winningLineInfo;
		}

		/// <summary>
		/// Pays out in a fixed order: payline pays, scatter pays, then the anti-cheat check, then
		/// submitting the payout. Session stats are updated only outside free spins. Finally the
		/// win or loss handler runs and the state timer is reset.
		/// </summary>
		public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			m_bPaidOutThisSpin = true;
			m_bDoingSkillStop = false;
			if (bDoPaylinePayouts)
			{
				DoPaylinePayouts();
			}
			if (bDoScatterPayouts)
			{
				SetScatterPayout();
				// On the first scatter payout after free spins end, existing scatter lines are
				// rewritten to show lWinOffset and the saved bonus symbols. Lines whose text
				// contains "Free Spins" are left untouched.
				if (!IsDoingFreeSpins && bLeavingFreeSpins)
				{
					bLeavingFreeSpins = false;
					bool bFoundScatterLine = false;
					HydraReelSet baseReelset = GetBaseReelset();
					PhantomArrayList<WinningLineInfo> currentWinningLines = baseReelset.GetCurrentWinningLines();
					for (int i = 0; i < currentWinningLines.Size(); i++)
					{
						WinningLineInfo winningLineInfo = currentWinningLines.At(i);
						if (winningLineInfo.winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS && !winningLineInfo.text.Contains("Free Spins"))
						{
							bFoundScatterLine = true;
							winningLineInfo.creditsWon = lWinOffset;
							winningLineInfo.SetSymbolsInPayline(pList_BonusSymbolsOnReels);
							winningLineInfo.winningSymbolCount = pList_BonusSymbolsOnReels.Size();
							winningLineInfo.text = baseReelset.GetLinePayTextForPayline(-1, winningLineInfo.creditsWon, 1);
						}
					}
					// If no scatter line was found, a new one with payline index -1 is added so
					// the saved offset still shows.
					if (!bFoundScatterLine)
					{
						WinningLineInfo winningLineInfo2 = new WinningLineInfo();
						winningLineInfo2.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
						winningLineInfo2.winningSymbolCount = nNumberOfBonusSymbols;
						winningLineInfo2.creditsWon = lWinOffset;
						winningLineInfo2.paylineIndex = -1;
						winningLineInfo2.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
						winningLineInfo2.SetSymbolsInPayline(pList_BonusSymbolsOnReels);
						winningLineInfo2.winningSymbolCount = pList_BonusSymbolsOnReels.Size();
						winningLineInfo2.text = baseReelset.GetLinePayTextForPayline(-1, winningLineInfo2.creditsWon, 1);
						baseReelset.AddWinningLine(winningLineInfo2);
					}
				}
			}
			if (!bDoPaylinePayouts && !bDoScatterPayouts && bDoBonusOnlyPayout)
			{
			}
			if (SlotGame.CONFIG_AntiCheatEnabled)
			{
				valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
				slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
			}
			long totalWinAmount = GetTotalWinAmount();
			// When SubmitSpinEarly is set, the payout is not submitted here.
			if (!SubmitSpinEarly)
			{
				SubmitPayout(totalWinAmount, SetupPostSpinResults(totalWinAmount), false);
			}
			if (!IsDoingFreeSpins)
			{
				UpdateSessionStats(PaidForSpin());
			}
			if (totalWinAmount > 0L)
			{
				HandleWinningSpin(totalWinAmount);
			}
			else
			{
				HandleLosingSpin();
			}
			m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// The award is fixed at 7 spins, whatever the number of bonus symbols.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded()
		{
			return 7;
		}

		protected override int GetAppropriateReelSet()
		{
			if (IsDoingFreeSpins)
			{
				return 2;
			}
			return 0;
		}

		/// <summary>
		/// Runs the update callback for the current substate while a battle-board bonus is in
		/// progress. This dictionary is indexed without a ContainsKey check, so every substate
		/// other than -1 needs an update callback.
		/// </summary>
		private void UpdateMyBonuses()
		{
			if (bBattleBoardBonusInProgress && nCurrentSubstate != -1)
			{
				bonusUpdateFuncs[nCurrentSubstate]();
			}
		}

		/// <summary>
		/// Calls the old substate's exit callback and then the new one's enter callback, both with
		/// the same timestamp. Either call is skipped if no callback is registered.
		/// </summary>
		private void SwitchToSubstate(int nStateToBecome)
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (bonusExitFuncs.ContainsKey(nCurrentSubstate))
			{
				bonusExitFuncs[nCurrentSubstate](fTime);
			}
			nCurrentSubstate = nStateToBecome;
			if (bonusEnterFuncs.ContainsKey(nCurrentSubstate))
			{
				bonusEnterFuncs[nCurrentSubstate](fTime);
			}
		}

		private BattleShipPickemPrize GetNextMathPrize()
		{
			BattleShipPickemPrize next = prizeListFromMath.GetNext();
			return next;
		}

		/// <summary>
		/// ID 104 has an init step but no update step. IDs 102 and any unlisted IDs get only the
		/// base behaviour.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			switch (GetCurrentBonusID())
			{
			case 100:
				InitBonusTransIn();
				return;
			case 101:
				InitTouchToContinue();
				return;
			case 103:
				InitPegLaunch();
				return;
			case 104:
				InitBonusTransOut();
				return;
			case 105:
				InitShipSinkTally();
				return;
			case 106:
				InitPlusOne();
				return;
			case 107:
				InitWinGuarantee();
				return;
			default:
				return;
			}
		}

		public override void UpdateBonus()
		{
			base.UpdateBonus();
			switch (GetCurrentBonusID())
			{
			case 100:
				UpdateBonusTransIn();
				return;
			case 101:
				UpdateTouchToContinue();
				return;
			case 103:
				UpdatePegLaunch();
				return;
			case 105:
				UpdateShipSinkTally();
				return;
			case 106:
				UpdatePlusOne();
				return;
			case 107:
				UpdateWinGuarantee();
				break;
			default:
				return;
			}
		}

		/// <summary>
		/// The 1600 ms dummy timer is longer than both the 1500 ms AddSpin timers and the 500 +
		/// 1000 ms text move queued in AddPrePayBonusRoundsToQueue.
		/// </summary>
		private void InitPlusOne()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			pSprite_DummyBonusTimer.QueueDummyAction(fTime + 1600f, 1f);
		}

		/// <summary>
		/// Control returns to payout handling only after the dummy timer finishes.
		/// </summary>
		private void UpdatePlusOne()
		{
			if (pSprite_DummyBonusTimer.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}

		/// <summary>
		/// The countup of lWinOffset runs even with insta-spins on. Only the prompt fade, the dummy
		/// action and the sounds are skipped in that case.
		/// </summary>
		private void InitTouchToContinue()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			((BattleshipColossalReelsCelebrationsHD)pSlotCelebrationManager).DoPrePayCountup(lWinOffset, 0f, fTime, false);
			((BattleshipColossalReelsCelebrationsHD)pSlotCelebrationManager).UpdateAccumulator();
			if (!bInstaSpinsEnabled)
			{
				pSprite_BSSpinsTouchToContinue.QueueFade(fTime, 1f, 300f);
				pSprite_DummyBonusTimer.QueueDummyAction(fTime, 1f);
				pAssetMap_BCR.pSample_BUGLEBOY_TRPT_INTRO.Play();
				// The loop is queued 1000 ms before the intro ends so the two overlap. For
				// example, a 4000 ms intro starts the loop 3000 ms after the intro begins.
				float fIntroLoopDelay = pAssetMap_BCR.pSample_BUGLEBOY_TRPT_INTRO.GetSampleLength() - 1000f;
				pSprite_BonusSounds.QueuePlaySound(fTime + fIntroLoopDelay, pAssetMap_BCR.pSample_BONUS_INTRO_LOOP, true);
			}
		}
	}
}

/*
 * Decides whether a spin triggers free spins by counting bonus symbols on each reel set, queues
 * the bonus rounds that follow, and builds the winning-line record that highlights the triggering
 * symbols. It also sets up the win-celebration manager with its count-up sounds, and runs the
 * per-frame update and draw passes for reel frames, trigger and anticipation sprites, win boxes,
 * the spinning wheel and overlays. Set 1 is the free-spin set and sets 0 and 2 to 4 are the
 * base-game sets in most of the logic, so IsDoingFreeSpins decides which sets are counted,
 * highlighted and drawn. Effects are driven by queuing start, stop and particle-kill actions at
 * the current time, and the reset methods queue stops before new effects start.
 */
using P31RestKit;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree;
using RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.NewGame;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
	public partial class EpicMonopolySlotGame : HydraReelSlotGame
	{
		/// <summary>
		/// Prepares the reels for base-game spins: after the base setup, leftover pay effects are
		/// stopped, set 1 is taken out of play and hidden, and the main particle system is centred
		/// on the base-game coin spray point.
		/// </summary>
		public override void CalibrateNormalSpins()
		{
			base.CalibrateNormalSpins();
			ResetAllPayParticlesAndWinboxes();
			// The loop body runs only once, for set 1, which is hidden and made inactive here; iSetID
			// == 0 is never true, so the broadcast flag is always cleared.
			for (int iSetID = 1; iSetID == 1; iSetID++)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(iSetID);
				hydraReelSet.SetIsActive(!(iSetID == 1));
				hydraReelSet.SetIsVisible(!(iSetID == 1));
				hydraReelSet.SetDoBroadcastLineInfo(iSetID == 0);
			}
			// Set 0 maps to the main coin spray point, since only set 1 maps to the free-spin
			// point.
			pSlotCelebrationManager.SetMainAreaParticleSystemMidPosition(GetCoinSprayMidPosition(0), 1);
		}

		/// <summary>
		/// Counts active sets among 0 to 4 whose bonus count reaches the trigger threshold; any
		/// count above zero triggers. Outside free spins the count is also stored in
		/// iMacroSpinsWon, so two triggering sets store 2. During free spins the stored value is
		/// left as it was and only true is returned.
		/// </summary>
		protected bool FreeSpinTriggerConditionsMet()
		{
			int iSetID = 0;
			int iTriggeredSets = 0;
			for (iSetID = 0; iSetID < 5; iSetID++)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(iSetID);
				if (hydraReelSet.GetIsActive() && HasTriggeredBonusOnSet(iSetID))
				{
					iTriggeredSets++;
				}
			}
			if (iTriggeredSets > 0)
			{
				if (!IsDoingFreeSpins)
				{
					iMacroSpinsWon = iTriggeredSets;
				}
				return true;
			}
			return false;
		}

		/// <summary>
		/// Strictly more than two, so 3 is the smallest triggering count, the same threshold as the
		/// &gt;= 3 test in GetNumberOfSetsThatTriggeredBonus.
		/// </summary>
		protected bool HasTriggeredBonusOnSet(int iSetID)
		{
			return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID) > 2;
		}

		/// <summary>
		/// Delegates to the through-reel counter with iNumberOfReels as the reel bound;
		/// SetWinningLinesForBonusOnAllSets calls the same counter with single reel indices for its
		/// per-reel check.
		/// </summary>
		protected int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
		{
			int bonusScatterCount = 0;
			bonusScatterCount = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumberOfReels);
			return bonusScatterCount;
		}

		/// <summary>
		/// Scans rows 1 to iNumberOfRows of one reel, since rows are 1-based here as in the other
		/// row loops in this file. Because OneTriggerSymbolPerReelMax returns true, the scan stops
		/// at the first bonus symbol, so the result is 0 or 1; bonus symbols in rows 1 and 3 still
		/// give 1.
		/// </summary>
		protected int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
		{
			int result = 0;
			for (int i = 1; i <= iNumberOfRows; i++)
			{
				HydraSymbol hydraSymbolImage = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);
				if (hydraSymbolImage.IsBonusSymbol())
				{
					result++;
					if (OneTriggerSymbolPerReelMax())
					{
						break;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Fixed to true, which caps every per-reel bonus count at one symbol.
		/// </summary>
		protected bool OneTriggerSymbolPerReelMax()
		{
			return true;
		}

		/// <summary>
		/// Walks sets 0 to 4 and keeps the count of the last active set that triggered, overwriting
		/// earlier ones: with sets 0 and 3 triggering on 3 and 4 symbols the result is 4. Returns 0
		/// when no active set triggered.
		/// </summary>
		protected virtual int GetTotalNumberOfBonusSymbolsThatTriggeredBonus()
		{
			int result = 0;
			for (int i = 0; i < 5; i++)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(i);
				if (hydraReelSet.GetIsActive() && HasTriggeredBonusOnSet(i))
				{
					result = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(i);
				}
			}
			return result;
		}

		/// <summary>
		/// Counts sets 0, 2, 3 and 4 whose bonus count is at least 3, skipping set 1; whether a set
		/// is active is not checked here.
		/// </summary>
		protected virtual int GetNumberOfSetsThatTriggeredBonus()
		{
			int iSetID = 0;
			int[] iBonusSymbolCounts = new int[5];
			int result = 0;
			for (iSetID = 0; iSetID < 5; iSetID++)
			{
				if (iSetID != 1)
				{
					iBonusSymbolCounts[iSetID] = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID);
					if (iBonusSymbolCounts[iSetID] >= 3)
					{
						result++;
					}
				}
			}
			return result;
		}

		/// <summary>
		/// Builds the celebration object centred on the rect the coordinate loader returns for 103,
		/// passing the cash display flag, the big and epic win text textures, the logo and the win
		/// sounds.
		/// </summary>
		public HydraSlotCelebrations GetNewSlotCelebrationsInstance()
		{
			CoordLoader coords_EpicMonopoly = assetMap_EpicMonopoly.coords_EpicMonopoly;
			PhantomRect rect = coords_EpicMonopoly.GetRect(103);
			PhantomPoint phantomPoint = rect.Center();
			return new EpicMonopolySlotCelebrations(ShowAsCash, assetMap_EpicMonopoly.pTexture_BigWinText, assetMap_EpicMonopoly.pTexture_EpicWinText, phantomPoint, pSprite_Logo, assetMap_EpicMonopoly.pSample_bigwin, assetMap_EpicMonopoly.pSample_MINIBONUS_ROCKETS_REVEAL_MUSIC_LOOP, assetMap_EpicMonopoly.pSample_en_US_BigWin1, assetMap_EpicMonopoly.pSample_en_US_BigWin2);
		}

		/// <summary>
		/// Replaces the celebration manager: the old manager's listeners are removed before the
		/// reference is overwritten, then the new one gets its particle systems, count-up sounds,
		/// stingers, bet per line and free-spin sound, and starts counting from the running
		/// wheel-chain total.
		/// </summary>
		public override void InitCelebrations()
		{
			// Sampled before setup so the pre-pay count-up below is timed relative to this moment.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (pSlotCelebrationManager != null)
			{
				pSlotCelebrationManager.RemoveSlotEventListeners();
			}
			pSlotCelebrationManager = GetNewSlotCelebrationsInstance();
			PhantomPoint phantomPoint = GetCoinSprayMidPosition(0);
			// The same big-win particle system is registered under both slot 1 and slot 2.
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_EpicMonopoly.pParticle_BigWinParticles, 1);
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_EpicMonopoly.pParticle_BigWinParticles, 2);
			// Nineteen count-up sounds indexed by tier: the first six use the non-looped sound,
			// the next three the second sound and the last ten the third.
			PhantomSample[] pBangupSamples = new PhantomSample[19]
			{
				assetMap_EpicMonopoly.pSample_BANGUPNotLooped,
				assetMap_EpicMonopoly.pSample_BANGUPNotLooped,
				assetMap_EpicMonopoly.pSample_BANGUPNotLooped,
				assetMap_EpicMonopoly.pSample_BANGUPNotLooped,
				assetMap_EpicMonopoly.pSample_BANGUPNotLooped,
				assetMap_EpicMonopoly.pSample_BANGUPNotLooped,
				assetMap_EpicMonopoly.pSample_BANGUP2,
				assetMap_EpicMonopoly.pSample_BANGUP2,
				assetMap_EpicMonopoly.pSample_BANGUP2,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3,
				assetMap_EpicMonopoly.pSample_BANGUP3
			};
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetBangups(pBangupSamples);
			// Stingers line up index by index with the count-ups above: the first six tiers have
			// no ending sound, the next three end with the second sound's ending and the last ten
			// with the third's.
			PhantomSample[] pStingerSamples = new PhantomSample[19]
			{
				null,
				null,
				null,
				null,
				null,
				null,
				assetMap_EpicMonopoly.pSample_BANGUP2END,
				assetMap_EpicMonopoly.pSample_BANGUP2END,
				assetMap_EpicMonopoly.pSample_BANGUP2END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END,
				assetMap_EpicMonopoly.pSample_BANGUP3END
			};
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetStingers(pStingerSamples);
			pSlotCelebrationManager.SetMainAreaParticleSystemMidPosition(phantomPoint, 1);
			pSlotCelebrationManager.SetBetPerLine(m_iBetPerLine);
			pSlotCelebrationManager.InitFreeSpinSamples(assetMap_EpicMonopoly.pSample_Elev_M_Loop, null, null);
			// Seeds the count-up with lTotalWinFromWheelChain and a start time 25 ms before fTime,
			// so wins already gathered through the wheel chain are shown when the manager is
			// rebuilt.
			pSlotCelebrationManager.DoPrePayCountup(lTotalWinFromWheelChain, 25f, fTime - 25f);
			pSlotCelebrationManager.UpdateAccumulator();
		}

		/// <summary>
		/// Set 1 gets the free-spin coin spray point; every other set id, including ids outside 0
		/// to 4, gets the main point.
		/// </summary>
		protected virtual PhantomPoint GetCoinSprayMidPosition(int iSetID)
		{
			return (iSetID == 1) ? pPoint_CoinSprayFree : pPoint_CoinSprayMain;
		}

		/// <summary>
		/// Decides which bonus rounds run before the spin pays. FreeSpinTriggerConditionsMet is
		/// evaluated first, so iMacroSpinsWon is updated even when a test flag then blocks queuing.
		/// A base-game trigger queues the wheel bonus and then the payout bonus, in that order; a
		/// trigger during free spins is a retrigger. SetupTriggeredSets runs whether or not
		/// anything was queued.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (FreeSpinTriggerConditionsMet() && !bTestNoWheel && !bTestBaseGameOnly)
			{
				if (!IsDoingFreeSpins)
				{
					AddWheelBonusToQueue(theQueue);
					AddPayoutBonusToQueue(theQueue);
				}
				else
				{
					// Read by AddPostPayBonusRoundsToQueue to hold back the transition out of free
					// spins on the spin that retriggered.
					bHasRetriggered = true;
					AddRetriggerBonusToQueue(theQueue);
				}
			}
			SetupTriggeredSets();
		}

		/// <summary>
		/// Queues the transition out only on a free spin that leaves zero spins remaining and did
		/// not retrigger, so a retrigger on the last spin keeps the player in free spins.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
			{
				AddTransOutBonusToQueue(theQueue);
			}
		}

		/// <summary>
		/// Sums, over sets 0, 2, 3 and 4, the initial free spins the math model gives for each
		/// set's bonus count, so two sets triggering each add their own award.
		/// </summary>
		protected int GetNumberOfFreeSpinsAwarded(int iCurSetID)
		{
			int iSetID = 0;
			int iFreeSpinsAwarded = 0;
			for (iSetID = 0; iSetID < 5; iSetID++)
			{
				if (iSetID != 1)
				{
					iFreeSpinsAwarded += mathModel.GetNumberOfInitialFreeSpins(GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID));
				}
			}
			return iFreeSpinsAwarded;
		}

		/// <summary>
		/// Only set 1's bonus count matters for retriggers: 3 symbols give 5 spins, 4 give 10, 5
		/// give 25, and any other count, including fewer than three, gives 0.
		/// </summary>
		protected int GetNumberOfRetriggerSpinsAwarded()
		{
			int iSetID = 1;
			int numberOfBonusSymbolsOnReelsThatWillTriggerBonus = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID);
			int result = 0;
			switch (numberOfBonusSymbolsOnReelsThatWillTriggerBonus)
			{
			case 3:
				return 5;
			case 4:
				return 10;
			case 5:
				return 25;
			default:
				return result;
			}
		}

		protected void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
		{
			SetWinningLinesForBonusOnAllSets(pBonusInfo);
		}

		/// <summary>
		/// Builds one SPECIFIC_SYMBOLS winning line collecting the bonus symbols of every triggered
		/// set in the current mode: sets 0, 2, 3 and 4 in the base game, set 1 during free spins.
		/// Positions are added by reel and row only, so symbols from several sets share one line.
		/// The line is always stored on pBonusInfo but is added for display to set 0 only when
		/// requested.
		/// </summary>
		protected void SetWinningLinesForBonusOnAllSets(BonusInformation pBonusInfo)
		{
			PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
			HydraSymbol hydraSymbol = null;
			WinningLineInfo winningLineInfo = new WinningLineInfo();
			winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
			for (int i = 0; i < 5; i++)
			{
				if ((i != 1 && !IsDoingFreeSpins) || (i == 1 && IsDoingFreeSpins))
				{
					HydraReelSet hydraReelSet = pListReelSets.At(i);
					if (!HasTriggeredBonusOnSet(i))
					{
						continue;
					}
					for (int j = 0; j < hydraReelSet.GetNumberOfReels(); j++)
					{
						// With adjacent triggers, a bonus symbol on reel j is kept only when this
						// through-reel count equals j, e.g. on reel 2 the count must be 2.
						int numberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(i, j);
						for (int k = 1; k < hydraReelSet.GetNumberOfVisibleRowsForReel(j) + 1; k++)
						{
							hydraSymbol = hydraReelSet.GetHydraSymbolImage(j, k);
							if (hydraSymbol.IsBonusSymbol())
							{
								if (!GameDoesAdjacentBonusTriggers() || numberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel == j)
								{
									winningLineInfo.AddSymbolOfInterest(j, k);
									winningLineInfo.SetWinningHydraSymbol(hydraSymbol);
									symbolsInPayline.Add(hydraSymbol);
								}
								// Stops at the first bonus symbol on the reel whether or not it
								// was kept, so each reel adds at most one symbol, matching the
								// one-per-reel count.
								break;
							}
						}
					}
				}
			}
			// The count covers all contributing sets, e.g. three symbols on set 0 and three on set
			// 2 give 6.
			winningLineInfo.winningSymbolCount = symbolsInPayline.Size();
			winningLineInfo.SetSymbolsInPayline(symbolsInPayline);
			winningLineInfo.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0f, 1f);
			if (pBonusInfo.bNeedsToShowPaylineInfo)
			{
				pListReelSets.At(0).AddWinningLine(winningLineInfo);
			}
			pBonusInfo.line = winningLineInfo;
		}

		/// <summary>
		/// Runs the base update, then the mid-spin bonus only while a feature id other than 0 is
		/// current, then the per-frame sprites and the frame timer.
		/// </summary>
		public override void UpdateGame()
		{
			base.UpdateGame();
			if (GetCurrentFeatureID() != 0)
			{
				UpdateMidSpinBonus();
			}
			UpdateEpicChanceGFX();
			pSprite_FSMultiplierFont.Update();
			pSprite_FSMultiplierText.Update();
			pSprite_SoundTimer.Update();
			// Elapsed ms since the stamp saved last frame, scaled by CONST_FLOAT_ONE_SECOND; the
			// stamp must be replaced after this line, and the wheel rotation in
			// UpdateGameOverlayLayer multiplies its velocity by this value.
			fGameDeltaTime = (PhantomUtil.PhantomGetTimeMS() - fLastFrameTime) / CONST_FLOAT_ONE_SECOND;
			fLastFrameTime = PhantomUtil.PhantomGetTimeMS();
		}

		/// <summary>
		/// Bonus rounds draw through the same layer pass as the base game.
		/// </summary>
		public override void RenderBonusRound()
		{
			RenderGameLayers();
		}

		/// <summary>
		/// Either the full reel view is drawn in a fixed back-to-front order, or, while the board
		/// feature can render, only the board objects, which are also updated inside that call.
		/// </summary>
		protected override void RenderGameLayers()
		{
			if (!boardController.bAroundTheBoardCanRender)
			{
				RenderReelPlateLayer();
				RenderCelebrationWinMeters();
				(pSlotCelebrationManager as EpicMonopolySlotCelebrations).DrawBigWinText();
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
				RenderChangeBetWarningInterface();
				RenderBorderLayer();
			}
			if (boardController.bAroundTheBoardCanRender)
			{
				pCheatWindow.SetCheatText(iCheatShowCurrentATBPrizeListID, boardController.GetCheatCurrentPrizeListString());
				boardController.RenderAndUpdateAroundTheBoardObjects();
			}
		}

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
		}

		/// <summary>
		/// Reel frames are updated and drawn only for sets in play: set 1 during free spins, the
		/// other four otherwise. The logo and line sprites show only in the base game, and the line
		/// sprite at index 4 is never drawn.
		/// </summary>
		public override void RenderPreSymbolLayer()
		{
			base.RenderPreSymbolLayer();
			for (int iSetID = 0; iSetID < 5; iSetID++)
			{
				if ((IsDoingFreeSpins && iSetID == 1) || (!IsDoingFreeSpins && iSetID != 1))
				{
					pSprites_ReelFrame[iSetID].Update();
					pSprites_ReelFrame[iSetID].Draw();
				}
			}
			if (!IsDoingFreeSpins)
			{
				pSprite_Logo.Draw();
			}
			for (int i = 0; i < pSprites_TwentyLines.Length; i++)
			{
				if (!IsDoingFreeSpins && i != 4)
				{
					pSprites_TwentyLines[i].Draw();
				}
			}
		}

		/// <summary>
		/// For every set, draws transfer-symbol sprites at positions flagged transferrable, then
		/// that set's full-reel anticipation sprite. The flags are indexed by reel and row only, so
		/// the same flags apply to all five sets; empty sprite slots are skipped.
		/// </summary>
		protected void RenderAnticipationLayer()
		{
			for (int i = 0; i < 5; i++)
			{
				HydraReelSet hydraReelSet = pListReelSets.At(i);
				for (int j = 0; j < hydraReelSet.GetNumberOfReels(); j++)
				{
					for (int k = 1; k < hydraReelSet.GetNumberOfVisibleRowsForReel(j) + 1; k++)
					{
						if (bIsTransferrableSymbol[j][k] && pSprites_TransferSymbols[i][j][k] != null)
						{
							pSprites_TransferSymbols[i][j][k].Update();
							pSprites_TransferSymbols[i][j][k].Draw();
						}
					}
				}
				pSprites_FullReelAnticipation[i].Update();
				pSprites_FullReelAnticipation[i].Draw();
			}
		}

		/// <summary>
		/// Draws anticipation first, then for each reel the win boxes and trigger sprites of every
		/// set, each clipped to that set's rect for the reel so nothing draws outside the reel's
		/// area. Rows 1 to 3 are used; large sprites belong to set 0, free-spin sprites to set 1,
		/// and small sprites are indexed by set id 2 to 4.
		/// </summary>
		public override void RenderSymbolOverlayLayer()
		{
			base.RenderSymbolOverlayLayer();
			RenderAnticipationLayer();
			for (int i = 0; i < 5; i++)
			{
				// Every SetClipRect is paired with UnSetClipRect before the next set's rect is
				// applied.
				DrawUtils.SetClipRect(GetReelSet(0).GetClipRectForReel(i));
				pSprites_WinboxLarge[i].Draw();
				DrawUtils.UnSetClipRect();
				for (int j = 1; j < 4; j++)
				{
					DrawUtils.SetClipRect(GetReelSet(0).GetClipRectForReel(i));
					pSprites_BonusLargeTrigger[i][j].Draw();
					pSprites_WildLargeTrigger[i][j].Draw();
					pSprites_AnticipationBonusLarge[i][j].Draw();
					DrawUtils.UnSetClipRect();
					DrawUtils.SetClipRect(GetReelSet(1).GetClipRectForReel(i));
					pSprites_AnticipationBonusFS[i][j].Draw();
					pSprites_FreeSpinsBonusTrigger[i][j].Draw();
					pSprites_FreeSpinsWildTrigger[i][j].Draw();
					DrawUtils.UnSetClipRect();
					for (int iSetID = 2; iSetID <= 4; iSetID++)
					{
						DrawUtils.SetClipRect(GetReelSet(iSetID).GetClipRectForReel(i));
						pSprites_BonusSmallTrigger[i][j][iSetID].Draw();
						pSprites_WildSmallTrigger[i][j][iSetID].Draw();
						pSprites_AnticipationBonusSmall[i][j][iSetID].Draw();
						DrawUtils.UnSetClipRect();
					}
				}
				for (int iSetID = 2; iSetID <= 4; iSetID++)
				{
					DrawUtils.SetClipRect(GetReelSet(iSetID).GetClipRectForReel(i));
					pSprites_WinboxSmall[i][iSetID].Draw();
					DrawUtils.UnSetClipRect();
				}
			}
		}

		/// <summary>
		/// Advances the same symbol-overlay sprites that RenderSymbolOverlayLayer draws, over the
		/// same reel, row and set ranges.
		/// </summary>
		public override void UpdateSymbolOverlayLayer()
		{
			base.UpdateSymbolOverlayLayer();
			for (int i = 0; i < 5; i++)
			{
				pSprites_WinboxLarge[i].Update();
				for (int j = 1; j < 4; j++)
				{
					pSprites_BonusLargeTrigger[i][j].Update();
					pSprites_FreeSpinsBonusTrigger[i][j].Update();
					pSprites_WildLargeTrigger[i][j].Update();
					pSprites_FreeSpinsWildTrigger[i][j].Update();
					pSprites_AnticipationBonusLarge[i][j].Update();
					pSprites_AnticipationBonusFS[i][j].Update();
					for (int iSetID = 2; iSetID <= 4; iSetID++)
					{
						pSprites_WildSmallTrigger[i][j][iSetID].Update();
						pSprites_BonusSmallTrigger[i][j][iSetID].Update();
						pSprites_AnticipationBonusSmall[i][j][iSetID].Update();
					}
				}
				for (int iSetID = 2; iSetID <= 4; iSetID++)
				{
					pSprites_WinboxSmall[i][iSetID].Update();
				}
			}
		}

		public override void UpdateGameOverlayLayer()
		{
			base.UpdateGameOverlayLayer();
			pSprite_MrMonopolyMoneyAnims.Update();
			pSprite_MrMonopolyMoneyAnimsNoMultiplier.Update();
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 4; j++)
				{
					pSprites_MonopolyMoneyMultiplier[i][j].Update();
					pSprites_MonopolyMoneyMultiplierNoMultiplier[i][j].Update();
				}
				// Feature multiplier sprites exist for sets 2 to 4 only, as in the draw and reset
				// code.
				if (i > 1)
				{
					pSprites_MultipliersForFeature[i].Update();
				}
			}
			pSprite_TransferMultipliersOverlay.Update();
			pSprite_FakePlate.Update();
			pSprite_FakePlateOnEverything.Update();
			pSprite_WheelRotator.Update();
			// The wheel moves only after a target has been chosen and while it is still short of
			// fFinalRotation.
			if (fFinalRotation > pSprite_WheelRotator.GetRotation() && bChosenRotation)
			{
				// A click plays each time the wheel has turned 30 degrees past the last mark, and
				// the mark snaps down to a multiple of 30: at 95 degrees it becomes 90, so the
				// next click comes at 120 or later.
				if (Mathf.Abs(fLastThirtyDegrees - pSprite_WheelRotator.GetRotation()) >= 30f)
				{
					PlayRandomWheelClick();
					fLastThirtyDegrees = pSprite_WheelRotator.GetRotation() - pSprite_WheelRotator.GetRotation() % 30f;
				}
				// Accelerates until just past the midpoint of the stored spin distance and
				// decelerates after it, with a floor of 5 so the wheel keeps moving toward the
				// target. With a target of 720 and a distance of 720 the switch point is 360.72.
				if (pSprite_WheelRotator.GetRotation() <= fFinalRotation - fStoredDistance + fStoredDistance * 0.501f)
				{
					fRotationVelocity += GetRotationAcceleration();
				}
				else
				{
					fRotationVelocity -= GetRotationAcceleration();
					if (fRotationVelocity <= 5f)
					{
						fRotationVelocity = 5f;
					}
				}
				// Each step is the velocity's magnitude times fGameDeltaTime, so the turning speed
				// follows elapsed time rather than frame count.
				if (fFinalRotation > pSprite_WheelRotator.GetRotation())
				{
					pSprite_WheelRotator.SetRotation(pSprite_WheelRotator.GetRotation() + Mathf.Abs(fRotationVelocity) * fGameDeltaTime);
				}
				else
				{
					pSprite_WheelRotator.SetRotation(fFinalRotation);
				}
			}
			// The top and bottom pieces copy the wheel's angle every frame, spinning or not, so
			// they stay aligned with it.
			pSprite_WheelTopReplacement.SetRotation(pSprite_WheelRotator.GetRotation());
			pSprite_WheelTopReplacement.Update();
			pSprite_WheelBotReplacement.SetRotation(pSprite_WheelRotator.GetRotation());
			pSprite_WheelBotReplacement.Update();
			pSprite_WheelFlasher.Update();
			pSprite_WheelBorder.Update();
			pSprite_WheelBanner.Update();
			pSprite_WheelPointer.Update();
			pSprite_DummyTimer.Update();
			pSprite_FreeSpinsIntro.Update();
			pSprite_Retrigger.Update();
			pSprite_Tally.Update();
			pSprite_TallyFont.Update();
		}

		/// <summary>
		/// Draw order sets layering: multiplier effects, electricity effects, the wheel parts,
		/// chance graphics, free-spin intro and tally text, with the covering plate drawn last over
		/// everything.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			pSprite_MrMonopolyMoneyAnims.Draw();
			pSprite_MrMonopolyMoneyAnimsNoMultiplier.Draw();
			for (int i = 0; i < pListReelSets.Size(); i++)
			{
				for (int j = 0; j < 4; j++)
				{
					pSprites_MonopolyMoneyMultiplier[i][j].Draw();
					pSprites_MonopolyMoneyMultiplierNoMultiplier[i][j].Draw();
				}
			}
			pSprite_TransferMultipliersOverlay.Draw();
			for (int i = 2; i < 5; i++)
			{
				pSprites_MultipliersForFeature[i].Draw();
			}
			pSprite_ElectricityBonus_StartToMiddleLoop.Draw();
			pSprite_ElectricityBonus_MiddleToFull.Draw();
			pSprite_ElectricityBonus_Exit.Draw();
			for (int i = 0; i < 5; i++)
			{
				for (int k = 0; k < 5; k++)
				{
					pSprites_ElectricityBonus_FullReelWilds[i][k].Draw();
					pSprites_ElectricityBonus_FullReelLightning[i][k].Draw();
				}
			}
			pSprite_FakePlate.Draw();
			pSprite_WheelRotator.Draw();
			pSprite_WheelTopReplacement.Draw();
			pSprite_WheelBotReplacement.Draw();
			pSprite_WheelFlasher.Draw();
			pSprite_WheelBorder.Draw();
			pSprite_WheelBanner.Draw();
			pSprite_WheelPointer.Draw();
			RenderEpicChanceGFX();
			pSprite_FreeSpinsIntro.Draw();
			pSprite_FSMultiplierFont.Draw();
			pSprite_FSMultiplierText.Draw();
			pSprite_Retrigger.Draw();
			pSprite_Tally.Draw();
			pSprite_TallyFont.Draw();
			pSprite_FakePlateOnEverything.Draw();
		}

		/// <summary>
		/// Clears all pay effects, then starts them for each active set;
		/// HandleSetPayParticlesAndWinboxes itself ignores sets that are not in play in the current
		/// mode.
		/// </summary>
		private void HandleWinningLine(SlotEvent e)
		{
			SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
			ResetAllPayParticlesAndWinboxes();
			for (int i = 0; i < 5; i++)
			{
				if (GetReelSet(i).GetIsActive())
				{
					HandleSetPayParticlesAndWinboxes(i, slotEventShowWinningLine);
				}
			}
		}

		/// <summary>
		/// Payline cycling and pay effects are stopped before the paycharts are shown.
		/// </summary>
		public override void HandleOpenPaycharts()
		{
			EndPaylineCycling();
			ResetAllPayParticlesAndWinboxes();
			AllPaychartsLoaded();
		}

		/// <summary>
		/// Switches RenderGameLayers back to the reel view, records this round's win and adds it to
		/// the wheel-chain total that InitCelebrations uses as its count-up start.
		/// </summary>
		private void EndBoardBonus(long lTotalWin)
		{
			boardController.bAroundTheBoardCanRender = false;
			m_i64BonusWinAmount = lTotalWin;
			lTotalWinFromWheelChain += lTotalWin;
			if (!bInstaSpinsEnabled)
			{
				AllRemovablesLoaded();
			}
			CheckPayoutStatus();
		}

		/// <summary>
		/// Each paychart handler runs the base handling first and then plays index 1 of the
		/// matching help sound array.
		/// </summary>
		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			base.HandleReturnToGamePaychart(e);
			AllRemovablesLoaded();
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			base.HandleNextPaychart(e);
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			base.HandlePreviousPaychart(e);
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		/// <summary>
		/// Cancels one set's bonus anticipation sprites: set 0 uses the large sprites, set 1 the
		/// free-spin sprites, and any other value indexes the small sprites by set id, as for sets
		/// 2 to 4. Pending actions are cleared first, so the kill and stop are queued at the
		/// current time with no older actions ahead of them.
		/// </summary>
		private void ResetSetBonusAnticipations(int iSet)
		{
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (iSet == 0)
			{
				for (iReel = 0; iReel < 5; iReel++)
				{
					for (iRow = 1; iRow < 4; iRow++)
					{
						pSprites_AnticipationBonusLarge[iReel][iRow].ClearActionsQueue();
						pSprites_AnticipationBonusLarge[iReel][iRow].QueueKillParticles(fTime);
						pSprites_AnticipationBonusLarge[iReel][iRow].QueueStopAnimation(fTime);
					}
				}
				return;
			}
			if (iSet == 1)
			{
				for (iReel = 0; iReel < 5; iReel++)
				{
					for (iRow = 1; iRow < 4; iRow++)
					{
						pSprites_AnticipationBonusFS[iReel][iRow].ClearActionsQueue();
						pSprites_AnticipationBonusFS[iReel][iRow].QueueKillParticles(fTime);
						pSprites_AnticipationBonusFS[iReel][iRow].QueueStopAnimation(fTime);
					}
				}
				return;
			}
			for (iReel = 0; iReel < 5; iReel++)
			{
				for (iRow = 1; iRow < 4; iRow++)
				{
					pSprites_AnticipationBonusSmall[iReel][iRow][iSet].ClearActionsQueue();
					pSprites_AnticipationBonusSmall[iReel][iRow][iSet].QueueKillParticles(fTime);
					pSprites_AnticipationBonusSmall[iReel][iRow][iSet].QueueStopAnimation(fTime);
				}
			}
		}

		/// <summary>
		/// Queues stop and particle kill at the current time for every set's multiplier effects,
		/// fades the feature multipliers of sets 2 to 4 to 0, and stops the shared multiplier
		/// animations.
		/// </summary>
		private void ResetFeatureParticles()
		{
			int iSetID = 0;
			int iMultiplierIndex = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for (iSetID = 0; iSetID < 5; iSetID++)
			{
				for (iMultiplierIndex = 0; iMultiplierIndex < pSprites_MonopolyMoneyMultiplier[iSetID].Length; iMultiplierIndex++)
				{
					pSprites_MonopolyMoneyMultiplier[iSetID][iMultiplierIndex].QueueStopAnimation(fTime);
					pSprites_MonopolyMoneyMultiplier[iSetID][iMultiplierIndex].QueueKillParticles(fTime);
					pSprites_MonopolyMoneyMultiplierNoMultiplier[iSetID][iMultiplierIndex].QueueStopAnimation(fTime);
					pSprites_MonopolyMoneyMultiplierNoMultiplier[iSetID][iMultiplierIndex].QueueKillParticles(fTime);
				}
				if (iSetID > 1)
				{
					pSprites_MultipliersForFeature[iSetID].SetFadeLevel(0f);
				}
			}
			pSprite_MrMonopolyMoneyAnims.QueueStopAnimation(fTime);
			pSprite_MrMonopolyMoneyAnims.QueueKillParticles(fTime);
			pSprite_MrMonopolyMoneyAnimsNoMultiplier.QueueStopAnimation(fTime);
			pSprite_MrMonopolyMoneyAnimsNoMultiplier.QueueKillParticles(fTime);
			pSprite_TransferMultipliersOverlay.QueueStopAnimation(fTime);
			pSprite_TransferMultipliersOverlay.QueueKillParticles(fTime);
		}

		/// <summary>
		/// Queues stop and particle kill at the current time for every win box, wild trigger and
		/// anticipation sprite across reels 0 to 4, rows 1 to 3 and small sets 2 to 4. Unlike
		/// ResetSetBonusAnticipations it does not clear queued actions, and the bonus trigger
		/// sprites are not touched.
		/// </summary>
		private void ResetAllPayParticlesAndWinboxes()
		{
			int iSetID = 0;
			int iReel = 0;
			int iRow = 0;
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for (iReel = 0; iReel < 5; iReel++)
			{
				pSprites_WinboxLarge[iReel].QueueStopAnimation(fTime);
				pSprites_WinboxLarge[iReel].QueueKillParticles(fTime);
				for (iRow = 1; iRow < 4; iRow++)
				{
					pSprites_WildLargeTrigger[iReel][iRow].QueueStopAnimation(fTime);
					pSprites_WildLargeTrigger[iReel][iRow].QueueKillParticles(fTime);
					pSprites_FreeSpinsWildTrigger[iReel][iRow].QueueStopAnimation(fTime);
					pSprites_FreeSpinsWildTrigger[iReel][iRow].QueueKillParticles(fTime);
					pSprites_AnticipationBonusFS[iReel][iRow].QueueStopAnimation(fTime);
					pSprites_AnticipationBonusFS[iReel][iRow].QueueKillParticles(fTime);
					pSprites_AnticipationBonusLarge[iReel][iRow].QueueStopAnimation(fTime);
					pSprites_AnticipationBonusLarge[iReel][iRow].QueueKillParticles(fTime);
					for (iSetID = 2; iSetID <= 4; iSetID++)
					{
						pSprites_WildSmallTrigger[iReel][iRow][iSetID].QueueStopAnimation(fTime);
						pSprites_WildSmallTrigger[iReel][iRow][iSetID].QueueKillParticles(fTime);
						pSprites_AnticipationBonusSmall[iReel][iRow][iSetID].QueueStopAnimation(fTime);
						pSprites_AnticipationBonusSmall[iReel][iRow][iSetID].QueueKillParticles(fTime);
					}
				}
				for (iSetID = 2; iSetID <= 4; iSetID++)
				{
					pSprites_WinboxSmall[iReel][iSetID].QueueStopAnimation(fTime);
					pSprites_WinboxSmall[iReel][iSetID].QueueKillParticles(fTime);
				}
			}
		}

		/// <summary>
		/// Starts wild and win-box effects for the current winning line of one set. Sets not in
		/// play in the current mode, a missing or out-of-range line index, and SPECIFIC_SYMBOLS
		/// bonus lines are ignored.
		/// </summary>
		private void HandleSetPayParticlesAndWinboxes(int iSet, SlotEventShowWinningLine myLine)
		{
			if ((IsDoingFreeSpins && iSet != 1) || (!IsDoingFreeSpins && iSet == 1))
			{
				return;
			}
			float fTime = PhantomUtil.PhantomGetTimeMS();
			int iReel = 0;
			int currentWinningLineIndex = GetReelSet(iSet).GetCurrentWinningLineIndex();
			if (currentWinningLineIndex == -1 || GetReelSet(iSet).GetCurrentWinningLines() == null || GetReelSet(iSet).GetCurrentWinningLines().Size() <= currentWinningLineIndex || GetReelSet(iSet).GetCurrentWinningLines().At(currentWinningLineIndex) == null)
			{
				return;
			}
			if (GetReelSet(iSet).GetCurrentWinningLines().At(currentWinningLineIndex).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
			{
				return;
			}
			int[] paylineShape = GetReelSet(iSet).GetPaylineShape(GetReelSet(iSet).GetCurrentWinningLines().At(currentWinningLineIndex).paylineIndex);
			int winningSymbolCount = GetReelSet(iSet).GetCurrentWinningLines().At(currentWinningLineIndex).winningSymbolCount;
			// Walks the winning reels left to right, taking each reel's row from the payline
			// shape. A symbol with image index 0 starts the wild trigger sprite of the set's
			// family: large for set 0, free-spin for set 1, small for the rest.
			for (iReel = 0; iReel < winningSymbolCount; iReel++)
			{
				if (GetReelSet(iSet).GetSymbolImageIndex(iReel, paylineShape[iReel]) == 0)
				{
					if (iSet == 0)
					{
						pSprites_WildLargeTrigger[iReel][paylineShape[iReel]].QueueStartAnimation(fTime);
					}
					else if (iSet == 1)
					{
						pSprites_FreeSpinsWildTrigger[iReel][paylineShape[iReel]].QueueStartAnimation(fTime);
					}
					else
					{
						pSprites_WildSmallTrigger[iReel][paylineShape[iReel]][iSet].QueueStartAnimation(fTime);
					}
				}
				// Win boxes appear only when more than three symbols win: a four-symbol line on
				// set 2 boxes reels 0 to 3 for 2000 ms. Set 1 never gets win boxes.
				if (winningSymbolCount <= 3)
				{
					continue;
				}
				if (iSet == 0)
				{
					PhantomPoint midPosition = GetReelSet(iSet).GetSymbolMidPosition(iReel, paylineShape[iReel]);
					pSprites_WinboxLarge[iReel].SetMidPosition(midPosition);
					pSprites_WinboxLarge[iReel].QueueStartAnimation(fTime);
					pSprites_WinboxLarge[iReel].QueueStopAnimation(fTime + 2000f);
				}
				else if (iSet != 1)
				{
					PhantomPoint midPosition = GetReelSet(iSet).GetSymbolMidPosition(iReel, paylineShape[iReel]);
					pSprites_WinboxSmall[iReel][iSet].SetMidPosition(midPosition);
					pSprites_WinboxSmall[iReel][iSet].QueueStartAnimation(fTime);
					pSprites_WinboxSmall[iReel][iSet].QueueStopAnimation(fTime + 2000f);
				}
			}
		}

		/// <summary>
		/// Fades the dark boxes over the reel frames as the next set is about to stop: boxes after
		/// iNextSetID go to 0.5 and the rest to 0, so with iNextSetID 2 boxes 3 and 4 dim. The fade
		/// waits for the small-set stop delay when the next set is 2 and for the base reel stop
		/// time otherwise. Insta-spins, skill stop, and sets 2 to 4 during free spins skip the fade
		/// and leave the anticipation flag unchanged.
		/// </summary>
		protected virtual void DoSetAnticipation(int iNextSetID)
		{
			if (bInstaSpinsEnabled || m_bDoingSkillStop || (IsDoingFreeSpins && iNextSetID >= 2 && iNextSetID <= 4))
			{
				return;
			}
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fFadeLevel = 0f;
			float fStopDelay = ((iNextSetID == 2) ? CONST_FLOAT_SMALL_SET_STOP_DELAY : fBaseReelStopTime);
			for (int i = 0; i < 5; i++)
			{
				fFadeLevel = ((iNextSetID == i) ? 1f : 0f);
				fFadeLevel = ((i > iNextSetID) ? 0.5f : 0f);
				pSprites_ReelFrameBlackBox[i].ClearActionsQueue();
				if (!bInstaSpinsEnabled)
				{
					pSprites_ReelFrameBlackBox[i].QueueFadeFromCurrent(fTime + fStopDelay, fFadeLevel, 0f);
				}
				else
				{
					pSprites_ReelFrameBlackBox[i].SetFadeLevel(fFadeLevel);
				}
			}
			m_bDoingAnticipation = false;
		}

		/// <summary>
		/// A constant 1600 whatever the set.
		/// </summary>
		protected float GetAnticipationStopDelay()
		{
			return 1600f;
		}

		/// <summary>
		/// True only if every visible row of the reel holds a transferrable symbol; the loop ends
		/// at the first row that does not. The row count comes from iSetID's reel set, but symbols
		/// are read from the final spin symbols of set 0 for any iSetID.
		/// </summary>
		protected virtual bool IsFullReelTransferred(int iSetID, int iReelID)
		{
			bool result = true;
			for (int i = 1; i < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1 && result; i++)
			{
				if (!IsTransferrableSymbol(iFinalSpinSymbols[0][iReelID][i].GetIndex()))
				{
					result = false;
				}
			}
			return result;
		}
	}
}

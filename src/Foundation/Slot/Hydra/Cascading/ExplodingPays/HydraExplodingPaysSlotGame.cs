/*
 * Runs an exploding-pays cascading slot. After each landing or cascade it copies the visible
 * symbol grid into the pay calculator, which finds matching groups, wild effects and the winnings
 * for that pass. While the calculator still reports explosions and the cascade cap is not
 * exceeded, an explosion bonus is queued. The explosion bonus object runs it and calls back into
 * this game to fill the pay-per-symbol and free-spin meters and to broadcast partial payouts. When
 * the chain ends, the count of destroyed free-spin symbols decides whether free spins trigger or
 * retrigger. The final win is then broadcast, and a bonus total below a threshold is raised to a
 * guaranteed minimum. InitAssetBundles must run before the sprite and variable setup, because
 * those steps read the asset maps it builds.
 */
using UnityEngine;
using System.Collections.Generic;
using DarkTonic.MasterAudio;
using RENNOTIA.Foundation.Slot.Hydra.Cascading;

namespace RENNOTIA.Foundation.Slot.Hydra.Cascading.ExplodingPays
{
	/// <summary>
	/// Extends the cascading game so that matches are paid by explosions instead of by paylines or
	/// scatters, as SetSlotToPayout and VanishWinningSymbols enforce.
	/// </summary>
	public class HydraExplodingPaysSlotGame : HydraCascadingSlotGame
	{
		/// <summary>
		/// Both maps are built from the same loaded bundle in InitAssetBundles, and later init
		/// steps read fonts, textures, rects and samples from them.
		/// </summary>
		protected HydraExplodingPaysGraphicsAssetMap		pGraphicsAssetMap_ExplodingPays;
		protected HydraExplodingPaysSoundsAssetMap			pSoundAssetMap_ExplodingPays;
		
		/// <summary>
		/// Holds the results of the most recent search pass; the queueing, payout and broadcast
		/// methods all read its NeedsToAddExplodingPaysBonus flag and its totals.
		/// </summary>
		protected HydraExplodingPaysPayCalculator			pExplodingPaysCalculator;
		protected HydraExplodingPaysExplosionBonus			pExplodingPaysExplosionBonus;
		
		/// <summary>
		/// Indexed [reel][row], with iNumberOfRows + 1 rows per reel so row 0 is included. Every
		/// sprite starts fully faded.
		/// </summary>
		protected PhantomSprite[][]							pSprites_WhiteOverlays;
		/// <summary>
		/// Stays invisible until PlayBonusGuarantee queues a fade in and a fade out.
		/// </summary>
		protected PhantomSprite								pSprite_BonusGuarantee;
		
		/// <summary>
		/// The pay-per-symbol bar is split into 150 slices and the free-spin counter into 8; the
		/// explosion callbacks advance each by slices.
		/// </summary>
		protected HydraProgressBar							pProgressBar_PayPerSymbol;
		protected HydraProgressBar							pProgressBar_FreeSpinCounter;
		
		/// <summary>
		/// Both counters are filled by the explosion callbacks and set back to zero in
		/// ResetSpinBasedVariables at the start of each spin.
		/// </summary>
		protected int										iTotalNumberOfDestroyedSymbols;
		/// <summary>
		/// Compared against 4 by ShouldFireFreeSpinBonus and ShouldFireRetriggerBonus once the
		/// cascade chain ends.
		/// </summary>
		protected int										iNumberOfFreeSpinSymbolsDestroyed;
		
		/// <summary>
		/// Gains the calculator total at the end of each free-spin cascade chain, and is cleared in
		/// BroadcastWinnings.
		/// </summary>
		protected long										lWinAmountFromFreeSpins;
		/// <summary>
		/// A snapshot of the base-game win taken when free spins are queued or begin.
		/// BroadcastWinnings adds it to m_i64FreeSpinWinAmount to get the bonus total.
		/// </summary>
		protected long										lWinAmountBeforeFreeSpins;
		
		public HydraExplodingPaysSlotGame()
		{
			
		}
		
		/// <summary>
		/// Base bundles load first. Both maps index the dictionary by the same key, so the indexer
		/// throws KeyNotFoundException if that bundle is not loaded.
		/// </summary>
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			
			pGraphicsAssetMap_ExplodingPays = new HydraExplodingPaysGraphicsAssetMap(pLoadedBundles["HydraExplodingPaysFoundation.unity3d"], stageWidth, stageHeight);
			pSoundAssetMap_ExplodingPays	= new HydraExplodingPaysSoundsAssetMap(pLoadedBundles["HydraExplodingPaysFoundation.unity3d"], stageWidth, stageHeight);
		}
		
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			// Set after the base call, so it replaces whatever the base assigned.
			fReelStopTime					= 100f;

			iTotalNumberOfDestroyedSymbols	= 0;
			iNumberOfFreeSpinSymbolsDestroyed= 0;

			lWinAmountFromFreeSpins			= 0;
			lWinAmountBeforeFreeSpins		= 0;
		}
		
		public override void InitPostAssetVariables()
		{
			// Captured once before any setup, so both progress bars begin activating from the same
			// timestamp.
			float fPhantomCurrentTime 		= PhantomUtil.PhantomGetTimeMS();
			
			base.InitPostAssetVariables();
			
			// The math model is cast to HydraExplodingPaysMathClass here, so a model of any other
			// type throws InvalidCastException during init.
			pExplodingPaysCalculator = new HydraExplodingPaysPayCalculator(iNumberOfReels, iNumberOfRows, ((HydraExplodingPaysMathClass)mathModel));
			// The wild IDs come from virtual getters; the defaults in this class are negative IDs
			// that subclasses override with real symbol IDs.
			pExplodingPaysCalculator.SetCrossWildID(GetCrossWildSymbolID());
			pExplodingPaysCalculator.SetXWildID(GetXWildSymbolID());
			pExplodingPaysCalculator.SetSquareWildID(GetSquareWildSymbolID());
			pExplodingPaysCalculator.SetMultipliedSymbol(GetSymbolWithMultiplier());
			pExplodingPaysCalculator.AttachAchievementBroadcastDelegate(BroadcastWinningPayAchievements);			
			
			// The explosion bonus gets its IDs, animations, sounds and delegates below. Those
			// delegates are the only route by which it updates this game's meters, counters and
			// payout broadcasts.
			pExplodingPaysExplosionBonus = new HydraExplodingPaysExplosionBonus(pGraphicsAssetMap_ExplodingPays.pFont_ThermometerFont, iNumberOfReels, iNumberOfRows, (bool)bInstaSpinsEnabled);	
			pExplodingPaysExplosionBonus.SetCrossWildID(GetCrossWildSymbolID());
			pExplodingPaysExplosionBonus.SetXWildID(GetXWildSymbolID());
			pExplodingPaysExplosionBonus.SetSquareWildID(GetSquareWildSymbolID());			
	
			pExplodingPaysExplosionBonus.AddBlastingWildEffect(GetBlastingWildAnimation());
			pExplodingPaysExplosionBonus.AddExplodingWildEffect(GetExplodingWildAnimation());
			pExplodingPaysExplosionBonus.AddShockingWildEffect(GetShockingWildAnimation());
			
			// These callbacks feed iTotalNumberOfDestroyedSymbols and
			// iNumberOfFreeSpinSymbolsDestroyed, which later decide whether free spins fire.
			pExplodingPaysExplosionBonus.AddPayPerSymbolIncreaseDelegate(IncreasePayPerSymbolMeter);
			pExplodingPaysExplosionBonus.AddFreeSpinCounterIncreaseDelegate(IncreaseFreeSpinCounterMeter);
			
			pExplodingPaysExplosionBonus.AddBonusFlyOverEndingLocations(GetBonusSymbolEndPositions());
			pExplodingPaysExplosionBonus.AddBonusSymbolFlyingAnimation(GetBonusSymbolFlyingAnimation());
			
			pExplodingPaysExplosionBonus.SetClipRectForWildEffects(GetRectForAllReels());
			pExplodingPaysExplosionBonus.SetXWildActivation(GetShockingWildActivationAnimation());
			pExplodingPaysExplosionBonus.SetSquareWildActivation(GetExplodingWildActivationAnimation());
			pExplodingPaysExplosionBonus.SetCrossWildActivation(GetBlastingWildActivationAnimation());
			
			// Uses the same coordinate rect (GetRect(6)) as the credits-won font that
			// InitCelebrations gives the celebration manager.
			pExplodingPaysExplosionBonus.AddMasterWinAmountFont(pGraphicsAssetMap_ExplodingPays.pFont_PayPerSymbolFont, pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(6));
			
			pExplodingPaysExplosionBonus.AddBroadcastWinningsDelegate(BroadcastWinningsForExplosion);
			
			pExplodingPaysExplosionBonus.AttachWildActivationSounds(GetBlastingFXActivationSample(), GetExplodingFXActivationSample(), GetShockingFXActivationSample());
			pExplodingPaysExplosionBonus.AttachImpactHitSamples(pSoundAssetMap_ExplodingPays.pSamples_ImpactHits);
			pExplodingPaysExplosionBonus.AttachSparkeFXSamples(pSoundAssetMap_ExplodingPays.pSamples_SparkleFX);
			pExplodingPaysExplosionBonus.AttachMultiplierSamples(pSoundAssetMap_ExplodingPays.pSample_MultiplierLevels);
			
			// Routed to ActivateGameBasedFunctionalityForWildDestruction, which is empty here, so
			// a subclass can react to each wild destruction by reel, row and time.
			pExplodingPaysExplosionBonus.AddActivateGameFunctionalityForWildDestructionDelegate(ActivateGameBasedFunctionalityForWildDestruction);
			
			pExplodingPaysExplosionBonus.AttachWildIdleSample(pSoundAssetMap_ExplodingPays.pSample_VibrationFXLow2);
			pExplodingPaysExplosionBonus.AttachBonusSymbolFlyingSample(pSoundAssetMap_ExplodingPays.pSample_Coin_flies1);
			
			// IncreasePayPerSymbolMeter advances this bar by one slice per destroyed symbol, so
			// 150 slices fill only after that many symbols are destroyed.
			pProgressBar_PayPerSymbol = new HydraProgressBar(GetPayPerSymbolClipRect(), true, true, true, true);
			pProgressBar_PayPerSymbol.AddProgressBarTexture(0, 0, GetPayPerSymbolBackgroundTexture(), GetPayPerSymbolBackgroundRect());
			pProgressBar_PayPerSymbol.AddProgressBarTexture(1, 0, GetPayPerSymbolFillTexture(), GetPayPerSymbolFillRect());
			pProgressBar_PayPerSymbol.AddProgressBarTexture(2, 0, GetPayPerSymbolOverlayTexture(), GetPayPerSymbolOverlayRect());
			pProgressBar_PayPerSymbol.SetNumberOfSlicesForBar(150);
			pProgressBar_PayPerSymbol.ActivateProgressBar(fPhantomCurrentTime, 250.0f);
			
			// Eight slices, advanced one per destroyed free-spin symbol by
			// IncreaseFreeSpinCounterMeter.
			pProgressBar_FreeSpinCounter = new HydraProgressBar(GetFreeSpinCounterClipRect(), true, true, true, true);
			pProgressBar_FreeSpinCounter.AddProgressBarTexture(0, 0, GetFreeSpinCounterBackgroundTexture(), GetFreeSpinCounterBackgroundRect());
			pProgressBar_FreeSpinCounter.AddProgressBarTexture(1, 0, GetFreeSpinCounterFillTexture(), GetFreeSpinCounterFillRect());
			pProgressBar_FreeSpinCounter.AddProgressBarTexture(2, 0, GetFreeSpinCounterOverlayTexture(), GetFreeSpinCounterOverlayRect());
			pProgressBar_FreeSpinCounter.SetNumberOfSlicesForBar(8);
			pProgressBar_FreeSpinCounter.ActivateProgressBar(fPhantomCurrentTime, 250.0f);
			
		}
		
		/// <summary>
		/// After the base builds the set, every reel in it is told to clear its generated symbol
		/// list on each spin.
		/// </summary>
		override protected void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			for (int i = 0; i < (((HydraCascadingReelSet)pListReelSets.At(iSetID)).GetNumberOfReels()); i++)
			{
				((HydraCascadingSlotReel)pListReelSets.At(iSetID).GetReel(i)).SetClearGeneratedSymbolListOnSpin(true);
			}
		}
		
		public override void InitPhantomTextures()
		{
			base.InitPhantomTextures();
		}
		
		/// <summary>
		/// Builds one white box sprite per symbol cell, including the extra row 0. Each sprite is
		/// placed at the midpoint that reel set 0 gives for that cell.
		/// </summary>
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			pSprites_WhiteOverlays = new PhantomSprite[iNumberOfReels][];
			
			for (int i = 0; i < iNumberOfReels; i++)
			{
				pSprites_WhiteOverlays[i] = new PhantomSprite[iNumberOfRows + 1];
				
				for (int j = 0; j < (iNumberOfRows + 1); j++)
				{
					pSprites_WhiteOverlays[i][j] = new PhantomSprite();
					pSprites_WhiteOverlays[i][j].CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
					pSprites_WhiteOverlays[i][j].SetScale(1f);
					pSprites_WhiteOverlays[i][j].SetMidPosition(GetSymbolMidPosition(0, i, j));
					pSprites_WhiteOverlays[i][j].SetFadeLevel(0f);
				}
			}
			
			// Centred on a loader rect at 0.8 scale and faded out until a guarantee is shown.
			pSprite_BonusGuarantee = new PhantomSprite();
			pSprite_BonusGuarantee.CreateFromPhantomTexture(pGraphicsAssetMap_ExplodingPays.pTexture_BonusGuarantee);
			pSprite_BonusGuarantee.SetMidPosition(pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(19).Center());
			pSprite_BonusGuarantee.SetScale(0.8f);
			pSprite_BonusGuarantee.SetFadeLevel(0f);
		}
		
		/// <summary>
		/// The base celebrations are built first and then replaced by a
		/// HydraExplodingPaysCelebrations instance. Every later cast of pSlotCelebrationManager in
		/// this class depends on that replacement.
		/// </summary>
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			pSlotCelebrationManager = new HydraExplodingPaysCelebrations(ShowAsCash);
			
			PhantomRect pRect	= pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(11);
			pRect.y -= 0.019736841f;			// -14.0f/iStageHeight = -0.019736841f
			
			pSlotCelebrationManager.InitWinFonts(pGraphicsAssetMap_ExplodingPays.pFont_MeterFont, pGraphicsAssetMap_ExplodingPays.pFont_MeterFont, pRect, pRect);
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).SetWinAmountSpriteScale(0.59f);
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).AddCreditsWonFont(pGraphicsAssetMap_ExplodingPays.pFont_MeterFont, pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(6));
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).AddYouAreGraphic(pGraphicsAssetMap_ExplodingPays.pTexture_YouAre, pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(3));
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).AddWordFonts(pGraphicsAssetMap_ExplodingPays.pFont_GameFont, pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(5));
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).AddTotalWonGraphic(pGraphicsAssetMap_ExplodingPays.pTexture_TotalWon, pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(4));
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).AddExplosions(pGraphicsAssetMap_ExplodingPays.pAnimTileMap_BigWinLevels, pGraphicsAssetMap_ExplodingPays.pCoordLoader_ExplodingPays.GetRect(7));
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).AddYouAreSounds(pSoundAssetMap_ExplodingPays.pSample_YouAreSounds);
		}
		
		protected override void InitCheatWindow()
		{
			base.InitCheatWindow();

			// Debug cheats: the first toggles pausing between explosions, the second resumes a
			// paused sequence.
			pCheatWindow.AddCustomCheat("Pause Between Explosions", PauseBetweenExplosions, true);
			pCheatWindow.AddCustomCheat("Continue Explosions", ContinueExplosions, true);
		}
		
		private void PauseBetweenExplosions(ButtonEvent e)
		{
			// Reads the current pause flag and sets its opposite, so each press flips the pause
			// state.
			pExplodingPaysExplosionBonus.PauseBetweenExplosions(!pExplodingPaysExplosionBonus.GetShouldPauseBetweenExplosions());
		}
		
		private void ContinueExplosions(ButtonEvent e)
		{
			pExplodingPaysExplosionBonus.ContinueExplosions();
		}
		
		/// <summary>
		/// Clears all per-spin state before a new spin. Overlays are faded from row 1 only, so row
		/// 0 keeps its current fade level.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();

			for (int i = 0; i < iNumberOfReels; i++)
			{
				for (int j = 1; j < (iNumberOfRows + 1); j++)
				{
					pSprites_WhiteOverlays[i][j].SetFadeLevel(0f);
				}
			}
			
			((HydraExplodingPaysCelebrations)pSlotCelebrationManager).ResetWinnings();
			
			iTotalNumberOfDestroyedSymbols		= 0;
			iNumberOfFreeSpinSymbolsDestroyed	= 0;
			
			// Both cascade trackers return to zero, so ClearOverlaysAndSetSymbolTypes treats the
			// next landing as the first pass and runs a fresh win search.
			iFreeSpinCascadeTracker 			= 0;
			iNormalSpinCascadeTracker			= 0;
			
			pProgressBar_PayPerSymbol.ResetClipRect();
			pProgressBar_FreeSpinCounter.ResetClipRect();
			
			// Resets the explosion bonus, the calculator's winnings and the activated-wild pay
			// tracking, so no totals carry over into the next spin.
			pExplodingPaysExplosionBonus.ResetVariables();
			ResetExplodingPaysCalculator();
			ResetMathTrackingVars();
		}
		
		/// <summary>
		/// Progress bars are drawn first, so the explosion bonus graphics render on top of them.
		/// </summary>
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			pProgressBar_PayPerSymbol.UpdateProgressBarGraphics();
			pProgressBar_PayPerSymbol.DrawProgressBarGraphics();
		
			pProgressBar_FreeSpinCounter.UpdateProgressBarGraphics();
			pProgressBar_FreeSpinCounter.DrawProgressBarGraphics();
		
			pExplodingPaysExplosionBonus.UpdateBonusGraphics();
			pExplodingPaysExplosionBonus.DrawBonusGraphics();
		}

		/// <summary>
		/// Reuses the base renderer but turns off payboxes, since wins here come from explosions
		/// and not from paylines.
		/// </summary>
		protected override HydraPaylineRenderer GetPaylineRenderer()
		{
			HydraPaylineRenderer pPaylineRenderer = base.GetPaylineRenderer();
			pPaylineRenderer.SetDisplayPayboxes(false);
			
			return pPaylineRenderer;
		}
		
		/// <summary>
		/// Drawn after the base celebrations so the guarantee graphic appears above them.
		/// </summary>
		protected override void RenderCelebrations()
		{
			base.RenderCelebrations();
			
			pSprite_BonusGuarantee.Update();
			pSprite_BonusGuarantee.Draw();
		}
		
		/// <summary>
		/// Queues the bonus rounds that run before payout for the current pass. An exploding-pays
		/// round is always queued first; if the calculator found nothing, InitExplodingPaysBonus
		/// just moves on to CheckPayoutStatus.
		/// </summary>
		protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{			
			int iNumberOfCascades, iCurrentCascadeTracker;
			
			// Free spins and the base game keep separate cascade counters, and the one for the
			// current mode is compared with iMaxNumberOfCascades.
			iCurrentCascadeTracker = (IsDoingFreeSpins) ? iFreeSpinCascadeTracker : iNormalSpinCascadeTracker;
			
			AddExplodingPaysBonusToQueue(theQueue);
			
			// More explosions are pending and the cap is not exceeded, so the chain continues. For
			// example, with a cap of 5, a tracker of 5 continues and a tracker of 6 ends the
			// chain. The else-if below is the exact opposite of this test, so one branch always
			// runs.
			if (((pExplodingPaysCalculator.NeedsToAddExplodingPaysBonus() == true) && (iCurrentCascadeTracker <= iMaxNumberOfCascades)))
			{
				// The loop variable iNumberOfCascades serves as the reel index here. Every cell in
				// each reel, including row 0, is set not to spin while the explosions play.
				for (iNumberOfCascades = 0; iNumberOfCascades < iNumberOfReels; iNumberOfCascades++)
				{
					for (int row = 0; row < iNumberOfRows + 1; row++)
					{
						((HydraCascadingSymbol)pListReelSets[GetAppropriateReelSet()].GetReel(iNumberOfCascades).slotSymbols[row]).SetSpin(false);
					}
				}
			}
			else if ((pExplodingPaysCalculator.NeedsToAddExplodingPaysBonus() == false) || (iCurrentCascadeTracker > iMaxNumberOfCascades))
			{
				// The chain has ended, so cascading stops and this pass decides which bonuses
				// follow.
				bCascading = false;
				
				if (IsDoingFreeSpins == true)
				{
					lWinAmountFromFreeSpins += pExplodingPaysCalculator.GetTotalWinnings();
					// Reports this chain's calculator total, cast to int, as the running free-spin
					// total.
					SlotEventDispatcher.Broadcast(new SlotEventSlotSpecialEvent((int) HydraCommonBonuses.HYDRA_BONUS_FREESPIN_RUNNING_TOTAL, (int) (pExplodingPaysCalculator.GetTotalWinnings())));
					
					// Four or more free-spin symbols destroyed during a free spin queue a
					// retrigger, and bHasRetriggered then blocks the tally and exit below.
					if (ShouldFireRetriggerBonus(iNumberOfFreeSpinSymbolsDestroyed) == true)
					{
						bHasRetriggered = true;
						AddRetriggerBonusToQueue(theQueue);
					}
				}
				else if ((ShouldFireFreeSpinBonus(iNumberOfFreeSpinSymbolsDestroyed) == true) && (bHaveDoneFreeSpins == false) && (bTestBaseGameOnly == false) && (bTestFreeSpins == false))
				{
					// Set before queueing so that later chains in this session do not queue free
					// spins again while the flag stays set. The test flags block the trigger
					// entirely.
					bHaveDoneFreeSpins = true;
					
					AddTransInBonusToQueue(theQueue);
					AddFreeSpinsBonusToQueue(theQueue, iNumberOfFreeSpinSymbolsDestroyed);
				}
				
				// The last free spin has been used and no retrigger happened, so the tally and the
				// transition out of free spins are queued.
				if ((IsDoingFreeSpins == true) && (m_iNumberOfFreeSpins == 0) && (bHasRetriggered == false))
				{
					AddTallyBonusToQueue(theQueue);
					AddTransOutBonusToQueue(theQueue);
				}
			}
		}
		
		/// <summary>
		/// Builds the free-spins round. Its spin count comes from the math model using the number
		/// of destroyed bonus symbols.
		/// </summary>
		protected override void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int iNumberOfBonusSymbolsDestroyed)
		{
			BonusInformation freeSpinBonusInfo 					= new BonusInformation();
			
			freeSpinBonusInfo.bHideHUDItems 					= false;
			freeSpinBonusInfo.bNeedsToShowPaylineInfo 			= true;
			freeSpinBonusInfo.bNeedToShowTriggeredText 			= true;
			freeSpinBonusInfo.eTaskType 						= BonusRoundTasks.FREE_SPINS;
			freeSpinBonusInfo.iUniqueID 						= (int) HydraTransInParentBonuses.HYDRA_PARENT_BONUS_ROUND_START_FREESPINS;
			freeSpinBonusInfo.fTimeToShowTriggered 				= GetTimeToShowTriggered(((int)HydraTransInParentBonuses.HYDRA_PARENT_BONUS_ROUND_START_FREESPINS));		
			freeSpinBonusInfo.fTimeToTransitionOutOf 			= 0;
			freeSpinBonusInfo.m_bUsePayoutTaskQueue				= true;
			freeSpinBonusInfo.iFreeSpinCount 					= GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet(), iNumberOfBonusSymbolsDestroyed);
			freeSpinBonusInfo.line.winningLineType 				= WinningLineTypes.SPECIFIC_SYMBOLS;
			
			// The base-game cascade counter is cleared here because the free-spin session keeps
			// its own counter.
			iNormalSpinCascadeTracker = 0;
			
			// The base-game win is captured now, so BroadcastWinnings can add it to the free-spin
			// winnings later.
			lWinAmountBeforeFreeSpins	= pExplodingPaysCalculator.GetTotalWinnings();
			
			AddBonusToQueue(freeSpinBonusInfo, theQueue);
		}
		
		/// <summary>
		/// Callers pass the count of destroyed bonus symbols in iNumberOfCascades. Without a math
		/// model the result is 0 free spins.
		/// </summary>
		protected override int GetNumberOfFreeSpinsAwarded(int iReelSet, int iNumberOfCascades)
		{
			int iNumberOfFreeSpinsAwarded = 0;
			
			if (mathModel != null)
			{
				iNumberOfFreeSpinsAwarded = ((HydraExplodingPaysMathClass)mathModel).GetNumberOfInitialFreeSpins(iNumberOfCascades);
			}
			
			return (iNumberOfFreeSpinsAwarded);
		}
		
		// This function is used to clear out the variables that were being used for the transition into the free spins.
		public override void InitBonusTriggered()
		{
			base.InitBonusTriggered();
			
			if (GetCurrentBonusID() == (int)HydraTransInParentChildBonuses.HYDRA_CHILD_BONUS_ROUND_START_FREESPINS)
			{
				// The free-spin win offset starts from the calculator total at the moment free
				// spins begin, and lWinAmountBeforeFreeSpins is set to the same value.
				ClearFreeSpinWinOffset();
				iFreeSpinWinOffset = pExplodingPaysCalculator.GetTotalWinnings();
				
				lWinAmountBeforeFreeSpins		= iFreeSpinWinOffset;
			}
		}
		
		/// <summary>
		/// The trigger needs at least four destroyed free-spin symbols: 3 returns false, while 4 or
		/// 5 return true.
		/// </summary>
		protected override bool ShouldFireFreeSpinBonus(int nFreeSpinSymbolsDestroyed)
		{
			bool bShouldFireFreeSpinChance = false;
			
			if (nFreeSpinSymbolsDestroyed >= 4)
			{
				bShouldFireFreeSpinChance = true;
			}
			
			return (bShouldFireFreeSpinChance);
		}
		
		/// <summary>
		/// Uses the same threshold of four as the first trigger.
		/// </summary>
		protected override bool ShouldFireRetriggerBonus(int iNumberOfBonusSymbols)
		{
			bool bShouldFireRetriggerBonus = false;
			
			if (iNumberOfBonusSymbols >= 4)
			{
				bShouldFireRetriggerBonus = true;
			}
			
			return (bShouldFireRetriggerBonus);
		}
		
		/// <summary>
		/// The final payout is queued once, in the base game, and only after the calculator reports
		/// no further explosions. bAddedFinalPayout stops it from being queued twice.
		/// </summary>
		protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			if ((IsDoingFreeSpins == false) && (bAddedFinalPayout == false) && (pExplodingPaysCalculator.NeedsToAddExplodingPaysBonus() == false))					
			{
				bAddedFinalPayout = true;
				AddFinalPayoutBonusToQueue(theQueue);
			}
		}
		
		/// <summary>
		/// Queued on every pre-pay pass whether or not there is anything to explode, and identified
		/// by its unique ID.
		/// </summary>
		virtual protected void AddExplodingPaysBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation ExplodingPaysBonusInfo 			= new BonusInformation();
			
			ExplodingPaysBonusInfo.bHideHUDItems 				= false;
			ExplodingPaysBonusInfo.bNeedsToShowPaylineInfo 		= false;
			ExplodingPaysBonusInfo.bNeedToShowTriggeredText 	= false;
			ExplodingPaysBonusInfo.eTaskType 					= BonusRoundTasks.BONUS;
			ExplodingPaysBonusInfo.iUniqueID				 	= 0;
			ExplodingPaysBonusInfo.fTimeToShowTriggered 		= 0;
			ExplodingPaysBonusInfo.fTimeToTransitionOutOf 		= 0;
			ExplodingPaysBonusInfo.m_bUsePayoutTaskQueue		= true;
			ExplodingPaysBonusInfo.line.winningLineType 		= WinningLineTypes.SPECIFIC_SYMBOLS;
			
			AddBonusToQueue(ExplodingPaysBonusInfo, theQueue);
		}
		
		/// <summary>
		/// Dispatches setup on the current bonus ID. The trans-in, retrigger and trans-out hooks
		/// are empty here for subclasses to fill.
		/// </summary>
		public override void InitBonus()
		{
			base.InitBonus();
			
			float fPhantomCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			int iCurrentBonus = GetCurrentBonusID();
			if (iCurrentBonus == (int)HydraBonusRounds.HYDRA_BONUS_ROUND_EXPLODINGPAYS)
			{
				InitExplodingPaysBonus();
			}
			else if (iCurrentBonus == (int)HydraTransInParentChildBonuses.HYDRA_CHILD_BONUS_ROUND_START_FREESPINS)
			{
				InitTransInBonus();
			}
			else if (iCurrentBonus == (int)HydraBonusRounds.HYDRA_BONUS_ROUND_FREESPIN_RETRIGGER)
			{
				InitRetriggerBonus();
			}
			else if (iCurrentBonus == (int)HydraTransOutParentChildBonuses.HYDRA_CHILD_BONUS_ROUND_TRANS_OUT_FREESPINS)
			{
				InitTransOutBonus();
			}
			else if (iCurrentBonus == (int)HydraParentBonuses.HYDRA_PARENT_BONUS_ROUND_FREESPIN_TALLY_SYMBOLS)
			{
				// Without insta spins the tally waits 500 ms on the dummy timer. UpdateBonus calls
				// CheckPayoutStatus only after that timer's actions finish.
				if (bInstaSpinsEnabled == false)
				{
					fPhantomCurrentTime += 500;
					pSprite_DummyTimer.QueueDummyAction(fPhantomCurrentTime, 1.0f);
				}
			}
		}
		
		virtual public void InitRetriggerBonus()
		{
		}
		
		virtual public void InitTransInBonus()
		{
		}
		
		virtual public void InitTransOutBonus()
		{
		}
		
		/// <summary>
		/// Cheat input is handled on every bonus update. The retrigger branch does nothing, while
		/// the trans-in, trans-out and tally branches wait on the dummy timer before continuing.
		/// </summary>
		public override void UpdateBonus()
		{
			base.UpdateBonus();
			
			int iCurrentBonus = GetCurrentBonusID();
			
			HandleCheatInput();
			
			if (iCurrentBonus == (int)HydraBonusRounds.HYDRA_BONUS_ROUND_EXPLODINGPAYS)
			{
				// Celebration accumulators advance every frame while the explosion round runs.
				pSlotCelebrationManager.UpdateAccumulator();
				
				UpdateExplodingPaysBonus();
			}
			else if (iCurrentBonus == (int)HydraTransInParentChildBonuses.HYDRA_CHILD_BONUS_ROUND_START_FREESPINS)
			{
				if (pSprite_DummyTimer.ActionsComplete() == true)
				{
					CheckPayoutStatus();
				}
			}
			else if (iCurrentBonus == (int)HydraBonusRounds.HYDRA_BONUS_ROUND_FREESPIN_RETRIGGER)
			{
	
			}
			else if (iCurrentBonus == (int)HydraTransOutParentChildBonuses.HYDRA_CHILD_BONUS_ROUND_TRANS_OUT_FREESPINS)
			{
				if (pSprite_DummyTimer.ActionsComplete() == true)
				{
					CheckPayoutStatus();
				}
			}
			else if (iCurrentBonus == (int)HydraParentBonuses.HYDRA_PARENT_BONUS_ROUND_FREESPIN_TALLY_SYMBOLS)
			{
				if (pSprite_DummyTimer.ActionsComplete() == true)
				{
					CheckPayoutStatus();
				}
			}
		}
		
		/// <summary>
		/// Hands the current reel set, bet and every calculator array from the latest search to the
		/// explosion bonus. If nothing needs exploding, it goes straight to the payout check.
		/// </summary>
		virtual protected void InitExplodingPaysBonus()
		{
			if (pExplodingPaysCalculator.NeedsToAddExplodingPaysBonus() == true)
			{
				pExplodingPaysExplosionBonus.ActivateBonusRound(	((HydraCascadingReelSet)pListReelSets[GetAppropriateReelSet()]), m_iBetPerLine, pExplodingPaysCalculator.GetBoolArrayOfMatchingSymbols(), 
																	pExplodingPaysCalculator.GetWildDestructionArrayList(), pExplodingPaysCalculator.GetMasterLongArrayPayPerSymbolAmounts(), 
																	pExplodingPaysCalculator.GetArrayWithWildIDAndLocation(), pExplodingPaysCalculator.GetManualDestructionArray(), GetBonusStartDelay(), IsDoingFreeSpins);
			}
			else
			{
				CheckPayoutStatus();	
			}
		}

		/// <summary>
		/// Delay passed to ActivateBonusRound; zero means explosions start at once unless a
		/// subclass overrides this.
		/// </summary>
		virtual protected float GetBonusStartDelay()
		{
			return 0.0f;
		}
		
		/// <summary>
		/// Each frame advances the explosion round, and once it reports the end, the paylines are
		/// marked as shown before payout continues.
		/// </summary>
		virtual protected void UpdateExplodingPaysBonus()
		{
			pExplodingPaysExplosionBonus.UpdateBonusRound();
			
			if (pExplodingPaysExplosionBonus.ShouldBonusEnd() == true)
			{
				m_bShownAllWinningPaylines = true;
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Symbols are set to spin mode before the base starts the reels, so they are already in
		/// spin mode when the reels begin moving.
		/// </summary>
		public override void SetAllReelsToSpin()
		{
			SetAllSymbolsToSpin(bSpinNormally);
			base.SetAllReelsToSpin();
		}
		
		/// <summary>
		/// Plays the reel-stop sample once for every reel that lands.
		/// </summary>
		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			PlayReelStopSound();
		}
		
		virtual public void PlayReelStopSound ()
		{
			assetMap_HydraBase.pSample_reelstop.Play();
		}
		
		/// <summary>
		/// Symbols are put into the opposite spin mode and every sprite is snapped back to its cell
		/// midpoint. Only the first pass of a spin, when the tracker is 0, runs the win search
		/// here; later cascades search in SetupPostCascadeVariables.
		/// </summary>
		public override void ClearOverlaysAndSetSymbolTypes()
		{
			base.ClearOverlaysAndSetSymbolTypes();

			int iReel, iRow;
			
			int iCurrentCascadeTracker = (IsDoingFreeSpins) ? iFreeSpinCascadeTracker : iNormalSpinCascadeTracker;
			SetAllSymbolsToSpin(!bSpinNormally);
			
			for (iReel = 0; iReel < iNumberOfReels; iReel++)
			{
				for (iRow = 0; iRow < iNumberOfRows + 1; iRow++)
				{
					((HydraCascadingSymbol)pListReelSets[GetAppropriateReelSet()].GetReel(iReel).slotSymbols[iRow]).SetSpritesMidPosition(GetSymbolMidPosition(0, iReel, iRow));
				}
			}
			
			// Calculate wins & set up post spin variables
			if (iCurrentCascadeTracker == 0)
			{
				// Builds a reels-by-(rows+1) grid from the reel set's symbol images, including row
				// 0.
				HydraSymbol[][] pSymbolArray_End = new HydraSymbol[iNumberOfReels][];
				
				for (iReel = 0; iReel < iNumberOfReels; iReel++)
				{
					pSymbolArray_End[iReel] = new HydraSymbol[iNumberOfRows + 1];
				}
				
				for (iReel = 0; iReel < iNumberOfReels; iReel++)
				{
					for (iRow = 0; iRow < iNumberOfRows + 1; iRow++)
					{
						pSymbolArray_End[iReel][iRow] = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReel, iRow);
					}
				}
	
				// Order matters: InitializeSearch fills the match array that
				// CalculatePostMatchingGroupCollection reads, and the wild search comes before the
				// winnings for this pass are calculated.
				pExplodingPaysCalculator.InitializeSearch(pSymbolArray_End);
				CalculatePostMatchingGroupCollection(pExplodingPaysCalculator.GetBoolArrayOfMatchingSymbols(), pSymbolArray_End);
				
				pExplodingPaysCalculator.InitializeWildSearch(pSymbolArray_End);
				pExplodingPaysCalculator.CalculateWinningsForThisPass(m_iBetPerLine);
				
				ActivateWatermarkIfNecessary(pSymbolArray_End);
			}
		}
		
		/// <summary>
		/// Multiplies the per-symbol value by the bet per line in pennies. For example, 5 at a bet
		/// per line of 20 formats 100 pennies. The second flag is true only when the bet per line
		/// is 100 or more.
		/// </summary>
		virtual protected string GetPayPerSymbolCashString(int iPayPerSymbolValue)
		{
			return (PhantomUtil.GetAbbreviatedMoneyStringFromPennies(iPayPerSymbolValue * m_iBetPerLine, (m_iBetPerLine >= 100L), true, 2));
		}
		
		virtual protected int GetCrossWildSymbolID()
		{
			return -1;
		}
		
		virtual protected int GetXWildSymbolID()
		{
			return -1;
		}
		
		virtual protected int GetSquareWildSymbolID()
		{
			return -3;
		}
		
		virtual protected int GetSymbolWithMultiplier()
		{
			return -4;
		}
		
		/// <summary>
		/// With insta spins the fade duration is a fixed 10; otherwise the base duration is kept.
		/// </summary>
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			float fTransitionOutTime = (bInstaSpinsEnabled) ? 10 : base.GetTransitionOutOfFreeSpinsFadeDuration();
			return (fTransitionOutTime);
		}
		
		/// <summary>
		/// Called after every search with the match array and the grid; empty here so subclasses
		/// can act on matched groups.
		/// </summary>
		virtual protected void CalculatePostMatchingGroupCollection(bool[][] bArray_Matches, HydraSymbol[][] pSymbols_End)
		{
			
		}
		
		/// <summary>
		/// Uses the same test as the continuation branch in AddPrePayBonusRoundsToQueue, so a
		/// post-spin event is needed exactly when another explosion round will run.
		/// </summary>
		protected override bool NeedToDoPostSpinEvent()
		{
			bool bNeedToDoPostSpinEvent = false;
			bool bNeedsToAddExplodingPaysBonus = pExplodingPaysCalculator.NeedsToAddExplodingPaysBonus();
			int iCurrentCascadeTracker = (IsDoingFreeSpins) ? iFreeSpinCascadeTracker : iNormalSpinCascadeTracker;
			
			if ((bNeedsToAddExplodingPaysBonus == true) && (iCurrentCascadeTracker <= iMaxNumberOfCascades))
			{
				bNeedToDoPostSpinEvent = true;
			}
			
			return (bNeedToDoPostSpinEvent);
		}
		
		/// <summary>
		/// The final payout shows payline info but does not use the payout task queue, unlike the
		/// other rounds queued here.
		/// </summary>
		protected override void AddFinalPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
		{
			BonusInformation finalPayoutBonusInfo 				= new BonusInformation();
			
			finalPayoutBonusInfo.bHideHUDItems 					= false;
			finalPayoutBonusInfo.bNeedsToShowPaylineInfo 		= true;
			finalPayoutBonusInfo.bNeedToShowTriggeredText 		= false;
			finalPayoutBonusInfo.eTaskType 						= BonusRoundTasks.BONUS;
			finalPayoutBonusInfo.iUniqueID 						= (int) HydraBonusRounds.HYDRA_BONUS_ROUND_FINAL_PAYOUT;
			finalPayoutBonusInfo.fTimeToShowTriggered 			= 0;		
			finalPayoutBonusInfo.fTimeToTransitionOutOf 		= 0;
			finalPayoutBonusInfo.m_bUsePayoutTaskQueue 			= false;
			finalPayoutBonusInfo.line.winningLineType 			= WinningLineTypes.SPECIFIC_SYMBOLS;

			AddBonusToQueue(finalPayoutBonusInfo, theQueue);
		}
		
		/// <summary>
		/// Returning zero adds no time for vanishing, since explosions remove the symbols.
		/// </summary>
		protected override float VanishWinningSymbols(float fTime)
		{
			//Do not do this for this type of game
			return 0.0f;
		}

		/// <summary>
		/// Runs the win search again on the grid left after a cascade. It reads slotSymbols for
		/// rows 1 to iNumberOfRows only, so row 0 of this grid stays null.
		/// </summary>
		override protected void SetupPostCascadeVariables()
		{
			base.SetupPostCascadeVariables();
			
			int iReel, iRow;
			
			HydraSymbol[][] pSymbolArray_End = new HydraSymbol[iNumberOfReels][];
			
			for (iReel = 0; iReel < iNumberOfReels; iReel++)
			{
				pSymbolArray_End[iReel] = new HydraSymbol[iNumberOfRows + 1];
			}
			
			for (iReel = 0; iReel < iNumberOfReels; iReel++)
			{
				for (iRow = 1; iRow < iNumberOfRows + 1; iRow++)
				{
					pSymbolArray_End[iReel][iRow] = pListReelSets[GetAppropriateReelSet()].GetReel(iReel).slotSymbols[iRow];
				}
			}				

			// Same call order as in ClearOverlaysAndSetSymbolTypes: match search, group hook, wild
			// search, then winnings.
			pExplodingPaysCalculator.InitializeSearch(pSymbolArray_End);
			CalculatePostMatchingGroupCollection(pExplodingPaysCalculator.GetBoolArrayOfMatchingSymbols(), pSymbolArray_End);
			
			pExplodingPaysCalculator.InitializeWildSearch(pSymbolArray_End);
			pExplodingPaysCalculator.CalculateWinningsForThisPass(m_iBetPerLine);
		}
		
		/// <summary>
		/// Payline and scatter payouts are always switched off; only the bonus-only flag passes
		/// through, because explosions pay through their own broadcasts.
		/// </summary>
		override public void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
		{
			base.SetSlotToPayout(false, false, bDoBonusOnlyPayout);
		}
		
		virtual public void ResetExplodingPaysCalculator()
		{
			pExplodingPaysCalculator.ResetWinningsRelatedVariables();
		}
		
		virtual protected AnimatingTileMap GetBlastingWildAnimation()
		{
			return null;
		}
		
		virtual protected AnimatingTileMap GetExplodingWildAnimation()
		{
			return null;
		}
		
		virtual protected AnimatingTileMap GetShockingWildAnimation()
		{
			return null;
		}
		
		/// <summary>
		/// The guarantee is ten times the total bet; for example, a total bet of 50 gives a
		/// threshold of 500.
		/// </summary>
		virtual protected long GetBonusGuaranteeThreshold()
		{
			long lBonusGuaranteeThreshold = 10 * GetTotalBetAmount(true);

			return (lBonusGuaranteeThreshold);
		}
		
		/// <summary>
		/// Sends the final payout event and clears the win trackers. The bonus path applies
		/// whenever the free-spin win plus the pre-free-spin win is above zero; otherwise the
		/// calculator total is paid.
		/// </summary>
		override protected void BroadcastWinnings()
		{
			long lWinAmount = pExplodingPaysCalculator.GetTotalWinnings();
			SlotEventPayout theEvent;
			long lBonusGuaranteeThreshold = GetBonusGuaranteeThreshold();
			
			if ((m_i64FreeSpinWinAmount + lWinAmountBeforeFreeSpins) > 0)
			{
				// Example: a free-spin win of 200 plus a pre-free-spin win of 50 gives 250, below
				// a threshold of 500. A start-payouts event of 450 (500 minus 50) is sent, the
				// guarantee graphic plays, a big win is forced and 500 is paid.
				if ((m_i64FreeSpinWinAmount + lWinAmountBeforeFreeSpins) < lBonusGuaranteeThreshold)
				{
					long lWinAmountPriorToGuarantee = lBonusGuaranteeThreshold - lWinAmountBeforeFreeSpins;
					
					SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(lWinAmountPriorToGuarantee, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
					
					PlayBonusGuarantee();
					
					((HydraExplodingPaysCelebrations)(pSlotCelebrationManager)).ForceFireBigWin(true);
					
					theEvent = new SlotEventPayout(lBonusGuaranteeThreshold, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed());
				}
				else
				{
					theEvent = new SlotEventPayout(m_i64FreeSpinWinAmount + lWinAmountBeforeFreeSpins, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed());
				}
			}
			else
			{
				theEvent = new SlotEventPayout(lWinAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin(), SlotMathSeedProvider.GetLastSeedUsed());
			}
			
			// Cleared before the broadcast, so anything that handles the event reads zero from
			// these trackers.
			lWinAmountFromFreeSpins		= 0;
			lWinAmountBeforeFreeSpins	= 0;
			
			lSpinWinAmount				= 0;
			
			SlotEventDispatcher.Broadcast(theEvent);
		}
		
		/// <summary>
		/// Fades the guarantee sprite in over 250 ms, then fades it out starting 750 ms after the
		/// fade-in began, so it is gone after about 1000 ms.
		/// </summary>
		virtual protected void PlayBonusGuarantee()
		{
			float fPhantomCurrentTime = PhantomUtil.PhantomGetTimeMS();
			
			pSprite_BonusGuarantee.QueueFade(fPhantomCurrentTime, 0f, 1f, 250.0f);
			fPhantomCurrentTime += 750.0f;
			pSprite_BonusGuarantee.QueueFade(fPhantomCurrentTime, 1f, 0f, 250.0f);
		}
		
		/// <summary>
		/// Defaults are the full unit rect and null textures, to be overridden by subclasses that
		/// draw the meters.
		/// </summary>
		virtual protected PhantomRect GetPayPerSymbolClipRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomRect GetFreeSpinCounterClipRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomTexture GetPayPerSymbolBackgroundTexture()
		{
			return (null);
		}
		
		virtual protected PhantomRect GetPayPerSymbolBackgroundRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomTexture GetPayPerSymbolFillTexture()
		{
			return (null);
		}
		
		virtual protected PhantomRect GetPayPerSymbolFillRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomTexture GetPayPerSymbolOverlayTexture()
		{
			return (null);
		}
		
		virtual protected PhantomRect GetPayPerSymbolOverlayRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomTexture GetFreeSpinCounterBackgroundTexture()
		{
			return (null);
		}
		
		virtual protected PhantomRect GetFreeSpinCounterBackgroundRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomTexture GetFreeSpinCounterFillTexture()
		{
			return (null);
		}
		
		virtual protected PhantomRect GetFreeSpinCounterFillRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		virtual protected PhantomTexture GetFreeSpinCounterOverlayTexture()
		{
			return (null);
		}
		
		virtual protected PhantomRect GetFreeSpinCounterOverlayRect()
		{
			return (new PhantomRect(0, 0, 1, 1));
		}
		
		/// <summary>
		/// One slice per destroyed symbol; the running total also increases by the same count.
		/// </summary>
		virtual protected void IncreasePayPerSymbolMeter(int iNumberOfSymbolsDestroyed)
		{
			pProgressBar_PayPerSymbol.IncrementBarBySlices(iNumberOfSymbolsDestroyed, true);
			iTotalNumberOfDestroyedSymbols += iNumberOfSymbolsDestroyed;
		}
		
		/// <summary>
		/// Called by the explosion bonus for each batch of destroyed bonus symbols; the count later
		/// decides free spins.
		/// </summary>
		virtual protected void IncreaseFreeSpinCounterMeter(int iNumberOfBonusSymbolsDestroyed)
		{
			iNumberOfFreeSpinSymbolsDestroyed 	+= iNumberOfBonusSymbolsDestroyed;
			pProgressBar_FreeSpinCounter.IncrementBarBySlices(iNumberOfBonusSymbolsDestroyed, true);		
		}
		
		/// <summary>
		/// Scales slices by the running destroyed total. Below 10 it adds half, so 5 gives 2; from
		/// 11 to 19 it adds count divided by 1.5, truncated, so 4 gives 2; otherwise it adds the
		/// full count.
		/// </summary>
		virtual protected int GetNumberOfSlicesForIncreaseBasedOnSymbolsDestroyed(int iNumberOfSymbolsDestroyedThisCascade)
		{
			int iNumberOfSlicesToAddForThisIncrease = 1;
			int iNumberOfSlicesForIncrease = 0;
			
			if (iTotalNumberOfDestroyedSymbols < 10)
			{
				iNumberOfSlicesForIncrease = iNumberOfSymbolsDestroyedThisCascade/2;
				iNumberOfSlicesToAddForThisIncrease = iNumberOfSlicesForIncrease;
			}
			else if ((iTotalNumberOfDestroyedSymbols > 10) && (iTotalNumberOfDestroyedSymbols < 20))
			{
				iNumberOfSlicesForIncrease = (int) (iNumberOfSymbolsDestroyedThisCascade/1.5f);
				iNumberOfSlicesToAddForThisIncrease = iNumberOfSlicesForIncrease;
			}
			else
			{
				iNumberOfSlicesToAddForThisIncrease = iNumberOfSymbolsDestroyedThisCascade;
			}
			return (iNumberOfSlicesToAddForThisIncrease);	
		}
		
		/// <summary>
		/// Returns eight full unit rects by default, one for each flying bonus symbol end position
		/// handed to the explosion bonus.
		/// </summary>
		virtual protected PhantomRect[] GetBonusSymbolEndPositions()
		{
			PhantomRect[] pBonusRects = new PhantomRect[8];
			
			for (int i = 0; i < (int)pBonusRects.Length; i ++)
			{
				pBonusRects[i] = new PhantomRect(0f, 0f, 1f, 1f);	
			}
			
			return (pBonusRects);
		}
		
		virtual protected AnimatingTileMap GetBonusSymbolFlyingAnimation()
		{
			return null;
		}
		
		virtual protected AnimatingTileMap GetExplodingWildActivationAnimation()
		{
			return null;
		}
		
		virtual protected AnimatingTileMap GetBlastingWildActivationAnimation()
		{
			return null;
		}
		
		virtual protected AnimatingTileMap GetShockingWildActivationAnimation()
		{
			return null;
		}

		/// <summary>
		/// Only adds to lSpinWinAmount; the amount is used here without any count-up, and
		/// BroadcastWinnings resets it to zero.
		/// </summary>
		public override void StartCountup(long winAmount)
		{
			lSpinWinAmount += winAmount;
		}
		
		/// <summary>
		/// Returns the winnings of the last cascade only, not the spin total.
		/// </summary>
		public override long GetTotalWinAmount()
		{
			long lWinnings = 0;
			
			lWinnings = pExplodingPaysCalculator.GetWinningsForLastCascade();
			
			return(lWinnings);
		}
		
		/// <summary>
		/// Called by the explosion bonus so each explosion's payout starts with the current bet,
		/// denomination and mode.
		/// </summary>
		virtual protected void BroadcastWinningsForExplosion(long lWinAmount)
		{
			SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(lWinAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
		}
		
		virtual protected PhantomSample GetBlastingFXActivationSample()
		{
			return pSoundAssetMap_ExplodingPays.pSample_ShockingWildLaserHit2_FasterAttack;
		}
		
		virtual protected PhantomSample GetExplodingFXActivationSample()
		{
			return pSoundAssetMap_ExplodingPays.pSample_ExplodingWildFX;
		}
		
		virtual protected PhantomSample GetShockingFXActivationSample()
		{
			return pSoundAssetMap_ExplodingPays.pSample_ShockFXShort;
		}
		
		/// <summary>
		/// Called on the first pass of each spin with the landed grid; empty here.
		/// </summary>
		virtual protected void ActivateWatermarkIfNecessary(HydraSymbol[][] pSymbolArray_End)
		{
		}
		
		override protected float GetSpacerForReelDropSamples()
        {
			return 100;
		}
		
		#region Instasaved versions
		
	    /// <summary>
	    /// Spins the reels in one of two ways. A normal spin sets symbols to spin mode and uses the
	    /// base sequence. An insta-save spin cascades each active set directly and records
	    /// analytics itself, since the base is not called.
	    /// </summary>
	    public override void SpinActiveReels()
		{
			int iReelSets;
			bool bFirstActiveSet = true;
			
			if(bSpinNormally)
			{
				// Turn all the slot symbols into "normal" 'spin' symbols while
				// we're getting things ready for a normal (i.e. non-instasave) spin
				// sequence.
				SetAllSymbolsToSpin(true);
				base.SpinActiveReels();
			}
			else
			{
				for(iReelSets = 0; iReelSets < pListReelSets.Size(); iReelSets++)
				{
					// Every set gets the insta flag, active or not. Only the first active set uses
					// fFirstReelSpinDuration; the rest pass -1.0f.
					pListReelSets[iReelSets].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
					if(pListReelSets[iReelSets].GetIsActive())
					{
						if (bFirstActiveSet == true)
						{
							bFirstActiveSet = false;
	
							((HydraCascadingReelSet)pListReelSets[iReelSets]).CascadeAllReels(fFirstReelSpinDuration, mathModel, false);
						}
						else
						{
							((HydraCascadingReelSet)pListReelSets[iReelSets]).CascadeAllReels(-1.0f, mathModel, false);
						}
					}
				}

				RecordSlotAnalyticsThisSpin();
			}
		}
		
		#endregion

		/// <summary>
		/// Receives the reel, row and time of each wild destruction from the explosion bonus; empty
		/// here for subclasses.
		/// </summary>
		virtual protected void ActivateGameBasedFunctionalityForWildDestruction(int iReel, int iRow, float fTime)
		{
		}

		/// <summary>
		/// Returns the pay from activated wilds recorded by the explosion bonus for the current
		/// spin; ResetSpinBasedVariables clears it through ResetMathTrackingVars.
		/// </summary>
		public long GetMathTrackingVars()
		{
			return (pExplodingPaysExplosionBonus.GetActivatedWildPayForSpin());
		}
		
		public void ResetMathTrackingVars()
		{
			pExplodingPaysExplosionBonus.ResetActivatedWildPayAmmount();
		}

		/// <summary>
		/// Called by the calculator with a symbol ID and how many of it were destroyed; empty here
		/// so subclasses can report achievements.
		/// </summary>
		public virtual void BroadcastWinningPayAchievements(int iSymbolID, int iNumberDestroyed)
		{	
		}
	}
}

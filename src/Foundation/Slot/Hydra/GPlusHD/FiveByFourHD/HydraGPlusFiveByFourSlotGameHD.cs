/*
 * Runs a 5-reel, 4-row slot game: it loads its own art and sound bundles, builds the overlay
 * sprites, and plays the free-spin intro, retrigger, five-of-a-kind and tally-bonus presentations.
 * Each presentation has an Init method that queues timed fades, scales, sounds and animations from
 * the current time in milliseconds. Its matching Update method polls ActionsComplete on one
 * sprite, often an undrawn timer sprite, and then calls CheckPayoutStatus to move on.
 * RenderGameOverlay updates all of these sprites every frame. InitAssetBundles must run before
 * InitPhantomSprites and InitCelebrations, because both read the asset maps it creates.
 */
using UnityEngine;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra.HD;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD
{
	public abstract class HydraGPlusFiveByFourSlotGameHD : HydraGPlusSlotGameHD
	{
		/// <summary>
		/// Static, so every instance shares it; InitCelebrations reads it and Dispose resets it to
		/// false.
		/// </summary>
		public static bool CONFIG_BigWinsUseAnimations = false;
			
		protected HydraGPlusFiveByFourAssetMapHD    pAssetMap_HydraGPlusFiveByFour;
		protected HydraGPlusFiveByFourSoundAssetMapHD pAssetMap_HydraGPlusFiveByFourSounds;
		protected PhantomSprite                     pSprite_ClickToContinue;
		protected PhantomSprite						pSprite_CreditsWonPanel;
		protected PhantomSprite						pSprite_TallyText;
		protected PhantomSprite						pSprite_Retrigger;
		protected PhantomSprite 					pSprite_ReelFrame;
		protected PhantomSprite						pSprite_FiveOfAKindSingular;
		protected PhantomSprite						pSprite_FiveOfAKindPlural;
		protected PhantomSprite						pSprite_FiveOfAKindNumber;
		protected PhantomSprite						pSprite_FreeSpinsWords;
		protected PhantomSprite 					pSprite_AwardedWord;
		protected PhantomSprite						pSprite_FreeSpinNumber;
			
		/// <summary>
		/// Both frame fields are set to -1 at every spin reset.
		/// </summary>
		protected int								iFSNumStartFrame;
		protected int								iFSNumEndFrame;
		
		/// <summary>
		/// Step of the click-to-continue sequence: 0 shows the award, 1 waits for release, 2
		/// dismisses, 3 hands off and returns to 0.
		/// </summary>
		protected int								m_eHydraGPlusFiveByFourSubGameState;
		/// <summary>
		/// These three sprites are never drawn; they act as timers whose queued actions gate the
		/// state machines.
		/// </summary>
		protected PhantomSprite						pSprite_ClickToContinueDummy = new PhantomSprite();
		protected PhantomSprite						pSprite_FiveOfAKindDummy = new PhantomSprite();
		protected PhantomSprite						pSprite_FiveOfAKindSoundTimer = new PhantomSprite();
		
		protected bool								bOkToPlayBaseBonusTrigSound;
		/// <summary>
		/// Copied from bOkToPlayBaseBonusTrigSound at each spin reset and cleared by the first
		/// landed reel with no bonus symbol.
		/// </summary>
		private	bool								bBaseTrigToggle;

		protected HydraGPlusFiveByFourSlotGameHD()
		{
		}

		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();	
			// Set after the base call so these values win; the reel and anticipation loops below
			// are sized by them.
			iNumberOfReels = 5;
			iNumberOfRows = 4;
		}

		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// Both bundle keys must be present, or the dictionary indexer throws
			// KeyNotFoundException.
			pAssetMap_HydraGPlusFiveByFour = new HydraGPlusFiveByFourAssetMapHD(pLoadedBundles["HydraGPlusFiveByFourHD.unity3d"], stageWidth, stageHeight);
			pAssetMap_HydraGPlusFiveByFourSounds = new HydraGPlusFiveByFourSoundAssetMapHD(pLoadedBundles["HydraGPlusFiveByFourSlimSounds.unity3d"], stageWidth, stageHeight);	
		}

		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();	

			//Set the anticipation variables for the 5x4 game (they differ from the main bundle)
			pSprites_FullReelAnticipation = new PhantomSprite[iNumberOfReels];
			
			// Replaces the base anticipation sprites with one per reel from the 5x4 bundle, so
			// that asset array needs at least iNumberOfReels entries.
			for (int i = 0; i < iNumberOfReels; i++)
			{
				pSprites_FullReelAnticipation[i] = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_GPlus5x4AnticipationFrame[i]);
				pSprites_FullReelAnticipation[i].SetFadeLevel(0);
			}
			
			//Init the black box
			pSprite_BlackBox = new PhantomSprite(assetMap_HydraBase.pTexture_coloredBox);
			pSprite_BlackBox.SetFadeLevel(0);
			pSprite_BlackBox.SetMidPositionXY(0.5f, 0.5f);
			pSprite_BlackBox.SetXScale(20.5f);
			pSprite_BlackBox.SetYScale(20.0f);

			//clicktocontinue
			pSprite_ClickToContinue = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pAEComp_TouchToStartG5x4AECompData);
			pSprite_ClickToContinue.SetFadeLevel(0);
			pSprite_ClickToContinue.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(19));
			
			//five of a kind
			pSprite_FiveOfAKindSingular = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_5ofaKindAnim);
			pSprite_FiveOfAKindSingular.SetFadeLevel(0);
			pSprite_FiveOfAKindSingular.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(21));
			
			pSprite_FiveOfAKindPlural = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_5ofAKindsAnim);
			pSprite_FiveOfAKindPlural.SetFadeLevel(0);
			pSprite_FiveOfAKindPlural.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(21));

			pSprite_FiveOfAKindNumber = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pTileMap_FiveOfAKindNumbers);
			pSprite_FiveOfAKindNumber.SetFadeLevel(0);
			pSprite_FiveOfAKindNumber.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(22));
			
			//Tally bonus
			pSprite_CreditsWonPanel = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_CreditsWonBar);
			// Unlike the other overlays, this panel starts fully opaque.
			pSprite_CreditsWonPanel.SetFadeLevel(1);
			pSprite_CreditsWonPanel.SetMidPosition(0.5f, 0.5f);
			
			pSprite_TallyText = new PhantomSprite("", assetMap_GPlus.pFont_GPlus5x4BigWinPanelFont);
			pSprite_TallyText.SetFadeLevel(0);
			pSprite_TallyText.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(8));
			// Long tally strings are confined to the width of layout rect 8.
			pSprite_TallyText.SetDrawWithinWidth(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(8).w);

			//Click to start sprites
			pSprite_FreeSpinsWords = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pTexture_FreeSpins);
			pSprite_FreeSpinsWords.SetFadeLevel(0); 
			pSprite_FreeSpinsWords.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(15));
			
			pSprite_AwardedWord = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pTexture_Awarded);
			pSprite_AwardedWord.SetFadeLevel(0); 
			pSprite_AwardedWord.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(17));
			
			// Created empty; ShowFreeSpinsAwardedText rebuilds it as text with the awarded font.
			pSprite_FreeSpinNumber = new PhantomSprite();
			pSprite_FreeSpinNumber.SetFadeLevel(0);
			pSprite_FreeSpinNumber.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(16));

			//retrigger
			pSprite_Retrigger = new PhantomSprite(pAssetMap_HydraGPlusFiveByFour.pTexture_Retrigger);
			pSprite_Retrigger.SetFadeLevel(0);
			pSprite_Retrigger.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(20));		

			//reelframe
			pSprite_ReelFrame = new PhantomSprite();
			pSprite_ReelFrame.CreateFromPhantomTexture(pAssetMap_HydraGPlusFiveByFour.pTexture_ReelFrame);
			pSprite_ReelFrame.SetMidPosition(pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetMidPoint(0));
			pSprite_ReelFrame.SetFadeLevel(1.0f);
		}


		
		#region game_events
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			// Clears any five-of-a-kind presentation left over from the previous spin.
			DoFiveOfKindClickThrough();
			// Re-arms the per-spin trigger sound chain.
			bBaseTrigToggle = bOkToPlayBaseBonusTrigSound;
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).StopCelebrations();
			iFSNumStartFrame = -1;
			iFSNumEndFrame = -1;
		}
		#endregion
		
		
		#region initialization_helpers

		/// <summary>
		/// Builds one reel set and appends it to pListReelSets, which DoReelAnticipation indexes by
		/// set ID, so sets must be added in ID order.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			// One value is used for both the payline and the highlighter thickness.
			const float thickness = 9;
			
			HydraReelSet reelSet = new HydraReelSet(true);
			reelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
			reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
			reelSet.SetReelSetID(iSetID);
			reelSet.AttachPaylineShapes(paylines);
			reelSet.AttachPaylineColors(paylineColors);
			reelSet.SetBetPerLine(betPerLine);
			reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);			
				
			for (int i = 0; i < iNumberOfReels; i++)
			{
				// Each reel takes reelProbs[i], so reelProbs needs one entry per reel.
				HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i), true);
				// Each reel scales about the centre of the whole reel area.
				reel.SetMinimumScalePosition(GetRectForAllReels(iSetID).Center());
				reelSet.Add(reel);
			}
			
			
			reelSet.SetRenderTransformForSymbols(rt_ControlSprite);
			HydraPaylineRendererHD renderer = GetPaylineRendererHD();
			
			renderer.SetPaylineThickness(thickness);
			renderer.SetHighlighterThickness(thickness);
			
			reelSet.AttachPaylineRenderer(renderer);
			
			// Set 1 starts inactive, hidden and silent; every other ID is live.
			if (iSetID == 1)
			{
				reelSet.SetIsActive(false);
				reelSet.SetIsVisible(false);
				reelSet.SetDoBroadcastLineInfo(false);
			}
			else
			{
				reelSet.SetIsActive(true);
				reelSet.SetIsVisible(true);
				reelSet.SetDoBroadcastLineInfo(true);
			}
			reelSet.Init();
			
			pListReelSets.Add(reelSet);
		}

		/// <summary>
		/// Virtual so subclasses can supply another renderer; each call creates a new one, one per
		/// reel set.
		/// </summary>
		protected virtual HydraPaylineRendererHD GetPaylineRendererHD()
		{
			return new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
		}
						
		protected override void InitCelebrationCoords()
		{
			base.InitCelebrationCoords();
			// Replaces the base list with eight zero-sized rects.
			pList_HydraCelebrationCoords = new PhantomArrayList<PhantomRect>();
			for (int i = 0; i < 8; ++i)
			{
				pList_HydraCelebrationCoords.Add(new PhantomRect(0,0,0,0));
			}
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();

			// Later code casts this field with 'as' to the 5x4 type, so a subclass that stores
			// another type here gets null and a NullReferenceException.
			pSlotCelebrationManager = new HydraGPlusFiveByFourSlotCelebrationsHD(ShowAsCash);
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).SetBigWinsUseAnimations(CONFIG_BigWinsUseAnimations);
			
			pSlotCelebrationManager.InitCelebrationCountupFont(pAssetMap_HydraGPlusFiveByFour.pFont_GPlus5x4BigWinPanelFont, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(10));
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainTexture(pAssetMap_HydraGPlusFiveByFour.pTexture_Bigwin, 1, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(9));
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainTexture(pAssetMap_HydraGPlusFiveByFour.pTexture_SuperBigWin, 2, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(13));
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainTexture(pAssetMap_HydraGPlusFiveByFour.pTexture_MegaBigWin, 3, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(11));
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainAreaCelebrationCountup(1, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(10));
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainAreaCelebrationCountup(2, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(14));
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainAreaCelebrationCountup(3, pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(12));			
			
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainParticleSystem(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_CoinSpray_GPlus, 1);
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainParticleSystem(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_CoinDiamondSpray_GPlus, 2);
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).AddMainParticleSystem(pAssetMap_HydraGPlusFiveByFour.pParticleSystem_CoinColoredGemSpray_GPlus, 3);
			
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin, pAssetMap_HydraGPlusFiveByFourSounds.pSample_SuperBigWin, pAssetMap_HydraGPlusFiveByFourSounds.pSample_MegaBigWin);
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).SetBangups(assetMap_GPlusSounds.pSample_BangUps);
			(pSlotCelebrationManager as HydraGPlusFiveByFourSlotCelebrationsHD).SetStingers(assetMap_GPlusSounds.pSample_Stingers);
		}
		
		#endregion
				
		#region click_to_continue

		protected override void InitFSClickToContinue()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			base.InitFSClickToContinue();
			
			// Restarts the click-to-continue sequence at its first step.
			m_eHydraGPlusFiveByFourSubGameState = 0;

			if (!bInstaSpinsEnabled)
			{
				// A zero-duration fade from 0 to 0.4 dims the reels at once behind the award text.
				pSprite_BlackBox.QueueFade(fTime, 0.0f, 0.4f, 0);
			}
		}
		
		protected override void UpdateFSClickToContinue()
		{
			// Every step waits on the dummy timer; steps 0 and 2 each queue a 500 ms dummy action
			// on it.
			if (pSprite_ClickToContinueDummy.ActionsComplete())
			{
				if (m_eHydraGPlusFiveByFourSubGameState == 0)
				{
					DoClickToStartInitial();
					m_eHydraGPlusFiveByFourSubGameState = 1;
				}
				else if (m_eHydraGPlusFiveByFourSubGameState == 1)
				{
					// In instant-spin mode the wait for a mouse release is skipped.
					if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
					{
						DoClickToStartMouseButtonUp();
						m_eHydraGPlusFiveByFourSubGameState = 2;
					}
				}
				else if (m_eHydraGPlusFiveByFourSubGameState == 2)
				{
					DoClickToStartClicked();
					m_eHydraGPlusFiveByFourSubGameState = 3;
				}
				else if (m_eHydraGPlusFiveByFourSubGameState == 3)
				{
					// Reset first so the next free-spin award starts from step 0.
					m_eHydraGPlusFiveByFourSubGameState = 0;
					CheckPayoutStatus();
				}
			}
		}
		#endregion

		#region retrigger

		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				// Fades in over 150 ms and starts the animation, then fades out from +1700 ms, so
				// the queue ends about 1850 ms after start.
				pSprite_Retrigger.QueueFade(fTime, 0.0f, 1.0f, 150);
				pSprite_Retrigger.QueueStartAnimation(fTime);
				fTime += 1700;
				
				pSprite_Retrigger.QueueFade(fTime, 1.0f, 0.0f, 150);
			}
		}
		
		protected override void UpdateFSRetrigger()
		{
			// The next state begins only once the retrigger fade-out has finished.
			if (pSprite_Retrigger.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		#endregion

		#region five_of_a_kind


		protected override void InitFiveOfAKind()
		{
			base.InitFiveOfAKind();
			// More than one five-of-a-kind line selects the plural art; one or zero selects the
			// singular.
			int numberOfFiveOfKinds = GetNumberOfFiveOfAKindPaylines();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			PhantomSprite pSprite_tempFiveOfAKind = (numberOfFiveOfKinds > 1 ? pSprite_FiveOfAKindPlural : pSprite_FiveOfAKindSingular);
			pSprite_tempFiveOfAKind.QueueFade(fTime, 0.0f, 1.0f, 416.66666f);
			pSprite_tempFiveOfAKind.QueueStartAnimation(fTime);
			pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
			
			// The count badge appears only for 2 to 10 lines; for example, 3 lines shows tile 2,
			// because tiles are zero-based.
			if (numberOfFiveOfKinds > 1 && numberOfFiveOfKinds < 11)
			{
				int	resultSymbolIndex = Mathf.Min(numberOfFiveOfKinds, 10);

				// Start and end tile are the same, so the badge shows one still frame.
				pSprite_FiveOfAKindNumber.QueueTileMapAnimation(fTime, resultSymbolIndex - 1, resultSymbolIndex - 1, 16);
				pSprite_FiveOfAKindNumber.QueueScale(fTime, 0.0f, 1.0f, 250);
				pSprite_FiveOfAKindNumber.QueueFade(fTime, 0.0f, 1.0f, 0);
			}
			
			//stop at black.
			float halfDuration = 416.66666f;
			// Timeline from start: fade in 0 to 417 ms, hold until 833, fade out 833 to 1250, fade
			// back in 1250 to 1667 ms.
			fTime += 833.3333f;
			pSprite_tempFiveOfAKind.QueueFade(fTime, 1.0f, 0.0f, halfDuration);
			fTime += halfDuration;
			pSprite_tempFiveOfAKind.QueueFade(fTime, 0.0f, 1.0f, halfDuration);
			
			//stop the sound.
			pSprite_FiveOfAKindSoundTimer.QueueStopSound(fTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
			pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
			
			//full stop.
			fTime += 1250f;
			// The dummy action at +2500 ms is what UpdateFiveOfAKind waits for.
			pSprite_FiveOfAKindDummy.QueueDummyAction(fTime, 1.0f);
		}
		
		protected override void UpdateFiveOfAKind()
		{
			base.UpdateFiveOfAKind();
			
			if (pSprite_FiveOfAKindDummy.ActionsComplete())
			{
				// The count is computed again, so this picks the same sprite as Init as long as
				// the payline count has not changed.
				int numberOfFiveOfKinds = GetNumberOfFiveOfAKindPaylines();
				float fTime = PhantomUtil.PhantomGetTimeMS();
				
				PhantomSprite pSprite_tempFiveOfAKind = (numberOfFiveOfKinds > 1 ? pSprite_FiveOfAKindPlural : pSprite_FiveOfAKindSingular);
				// Drops any actions still queued on the word art before queuing its 417 ms
				// fade-out.
				pSprite_tempFiveOfAKind.ClearActionsQueue();
				pSprite_tempFiveOfAKind.QueueFade(fTime, 1.0f, 0.0f, 416.66666f);
				
				if (numberOfFiveOfKinds > 1 && numberOfFiveOfKinds < 11)
				{
					pSprite_FiveOfAKindNumber.QueueFade(fTime, 1.0f, 0.0f, 416.66666f);
					pSprite_FiveOfAKindNumber.QueueScale(fTime, 1.0f, 0.0f, 416.66666f);
				}
				
				// Called at once, so the fade-outs run on while the next state starts;
				// RenderGameOverlay keeps updating them.
				CheckPayoutStatus();
			}
		}
		
		/// <summary>
		/// Clears every five-of-a-kind queue, hides the sprites at once and fades the transition
		/// sound out over 150 ms; it also runs at each spin reset.
		/// </summary>
		protected override void DoFiveOfKindClickThrough()
		{
			base.DoFiveOfKindClickThrough();
			pSprite_FiveOfAKindSoundTimer.ClearActionsQueue();
			pSprite_FiveOfAKindNumber.ClearActionsQueue();
			pSprite_FiveOfAKindSingular.ClearActionsQueue();
			pSprite_FiveOfAKindPlural.ClearActionsQueue();
			pSprite_FiveOfAKindNumber.SetFadeLevel(0);
			pSprite_FiveOfAKindSingular.SetFadeLevel(0);
			pSprite_FiveOfAKindPlural.SetFadeLevel(0);
			assetMap_GPlusSounds.pSample_GPLUSSymbolTransition.SetFadeOut(150.0f);
		}
		
		#endregion
		
		#region tally_bonus
		
		protected override void UpdateFSTallyBonus()
		{
			base.UpdateFSTallyBonus();
			// Completion depends only on the panel's queue, not on the tally text.
			if(	pSprite_CreditsWonPanel.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		protected override void InitFSTallyBonus()
		{
			base.InitFSTallyBonus();
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				// Timeline: the panel animates at t, the text is set at t and shown at +1500,
				// cleared at +6000 and hidden at +8000 ms.
				pSprite_CreditsWonPanel.ClearActionsQueue();
				pSprite_CreditsWonPanel.QueueStartAnimation(fTime);
				pSprite_TallyText.QueueFade(fTime+1500, 0.0f, 1.0f, 10);
				// The amount comes from the celebration manager's current value, and m_iBetPerLine
				// below 100 is passed as a formatting flag.
				pSprite_TallyText.QueueChangeText(fTime, PhantomSlotUtil.GetCreditsString(pSlotCelebrationManager.GetCurrentValue(), (SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, false, m_iBetPerLine < 100, m_iBetPerLine));
				fTime += 6000;
				
				pSprite_TallyText.QueueChangeText(fTime, "");
				fTime += 2000;
				pSprite_TallyText.QueueFade(fTime, 1.0f, 0.0f, 0);
			}
		}
		#endregion
		
		#region click_to_start
		
		protected virtual void DoClickToStartInitial()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			ShowFreeSpinsAwardedText(fTime);
			
			pSprite_ClickToContinue.ClearActionsQueue();
			if (!bInstaSpinsEnabled)
			{
				// Fading from the current level avoids a jump if the prompt is already partly
				// visible.
				pSprite_ClickToContinue.QueueFadeFromCurrent(fTime, 1.0f, 250);
				pSprite_ClickToContinue.QueueStartAnimation(fTime);
				
				pSprite_ClickToContinue.QueueScale(fTime, 0.0f, 1.0f, 500f);
				fTime += 500f;
				// This 500 ms dummy action gates the move from step 1 to step 2.
				pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		protected virtual void ShowFreeSpinsAwardedText(float fTime)
		{
			// Reads the award count at call time, so it must be set before step 0 runs.
			int iNumberOfFreeSpins = m_iNumberOfFreeSpins;
			
			if (!bInstaSpinsEnabled)
			{
				// The sprite is rebuilt as text on every call, then given the count, for example
				// "10".
				pSprite_FreeSpinNumber.CreateFromText("", pAssetMap_HydraGPlusFiveByFour.pFont_GPlus5x4FSAwarded);
				
				pSprite_FreeSpinNumber.SetText(iNumberOfFreeSpins.ToString());
				
				pSprite_FreeSpinNumber.QueueFade(fTime, 0.0f, 1.0f, 250);	
				pSprite_FreeSpinsWords.QueueFade(fTime, 0.0f, 1.0f, 250);
				pSprite_AwardedWord.QueueFade(fTime, 0.0f, 1.0f, 250);
			}
		}
		
		protected virtual void FadeFreeSpinsAwardedText(float fTime)
		{
			if (!bInstaSpinsEnabled)
			{
				pSprite_FreeSpinNumber.QueueFade(fTime, 1.0f, 0.0f, 250);	
				pSprite_FreeSpinsWords.QueueFade(fTime, 1.0f, 0.0f, 250);
				pSprite_AwardedWord.QueueFade(fTime, 1.0f, 0.0f, 250);
			}
		}
		
		protected virtual void DoClickToStartMouseButtonUp()
		{
			// The award text starts fading out at the moment of release.
			FadeFreeSpinsAwardedText(PhantomUtil.PhantomGetTimeMS());
		}
		
		protected virtual void DoClickToStartClicked()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if (!bInstaSpinsEnabled)
			{
				// The dimming box is cleared and hidden at once rather than faded.
				pSprite_BlackBox.ClearActionsQueue();
				pSprite_BlackBox.SetFadeLevel(0.0f);
		
				pSprite_ClickToContinue.ClearActionsQueue();
				// The prompt shrinks over 500 ms; the animation stop and the dummy action that
				// gates step 3 are both queued at +500 ms.
				pSprite_ClickToContinue.QueueScale(fTime, 1.0f, 0.0f, 500f);
				fTime += 500f;
				
				pSprite_ClickToContinue.QueueStopAnimation(fTime);
				pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1.0f);
			}
		}
		#endregion
		
		#region render

		public override void RenderReelPlateLayer()
		{
			base.RenderReelPlateLayer();
			// Drawn after the base plate, so the frame sits on top of it.
			pSprite_ReelFrame.Update();
			pSprite_ReelFrame.Draw();
		}
		
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// The black box is clipped to the reel area of the reel set in use.
			DrawUtils.SetClipRect(GetRectForAllReels(GetAppropriateReelSet()));
            pSprite_BlackBox.Update();
            pSprite_BlackBox.Draw();
			DrawUtils.UnSetClipRect();
			
			// Timer sprites are updated but never drawn; later sprites in this method draw over
			// earlier ones.
			pSprite_FiveOfAKindDummy.Update();
			
			pSprite_FiveOfAKindSoundTimer.Update();
			
			pSprite_FiveOfAKindSingular.Update();
			pSprite_FiveOfAKindSingular.Draw();
			
			pSprite_FiveOfAKindPlural.Update();
			pSprite_FiveOfAKindPlural.Draw();
			
			pSprite_FiveOfAKindNumber.Update();
			pSprite_FiveOfAKindNumber.Draw();

			pSprite_ClickToContinueDummy.Update();
			
			pSprite_ClickToContinue.Update();
			pSprite_ClickToContinue.Draw();
			
			pSprite_FreeSpinNumber.Update();
			pSprite_FreeSpinNumber.Draw();
			
			pSprite_FreeSpinsWords.Update();
			pSprite_FreeSpinsWords.Draw();
			
			pSprite_AwardedWord.Update();
			pSprite_AwardedWord.Draw();
			
			pSprite_CreditsWonPanel.Update();
			pSprite_CreditsWonPanel.Draw();
			
			pSprite_TallyText.Update();
			pSprite_TallyText.Draw();
			
			pSprite_Retrigger.Update();
			pSprite_Retrigger.Draw();
		}

		#endregion
		
		protected override float GetAnticipationYScale()
		{
			return 1.2f;
		}
		
		// Anticipation sound stuff
		protected override PhantomSample GetAnticipationSound()
		{
			// Indexed by the bonus count minus one, so it is valid for 1 to 4 bonus symbols; for
			// example, 2 landed plays the second anticipation sample.
			return pAssetMap_HydraGPlusFiveByFourSounds.pSample_Anticipations[iNumberOfBonusSymbolsLanded - 1];
		}
		
		protected override void StopAllAnticipationSounds()
		{
			base.StopAllAnticipationSounds();
			// Stops all of the 5x4 anticipation samples as well as those the base stops.
			for(int i=0; i < pAssetMap_HydraGPlusFiveByFourSounds.pSample_Anticipations.Length; ++i)
			{
				pAssetMap_HydraGPlusFiveByFourSounds.pSample_Anticipations[i].Stop();
			}
		}
		
		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 10.0f;
		}
		
		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 10.0f;
		}
		
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10.0f;
		}
		
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 10.0f;
		}
		
		/// <summary>
		/// Reel i maps to layout rect i+1; any other reel ID gets a 1×1 rect at the origin.
		/// </summary>
		protected override PhantomRect GetRectForReel(int iReelSetID, int iReelID)
		{
			switch(iReelID)
			{
				case 0: return pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(1);
				case 1: return pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(2);
				case 2: return pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(3);
				case 3: return pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(4);
				case 4: return pAssetMap_HydraGPlusFiveByFour.pCoordLoader_HydraGPlusFiveByFourAssetMapHD.GetRect(5);
				default: return new PhantomRect(0,0, 1, 1);
			}
		}
		
		protected int GetStartingFrameNumberForFreeSpinsNumber(int iNumberOfFreeSpins)
		{
			// Award counts 5, 8, 10, 20 and 50 map to frames 0 to 4; any other count falls back to
			// frame 0.
			switch(iNumberOfFreeSpins)
			{
				case 5: return 0;
				case 8: return 1;
				case 10: return 2;
				case 20: return 3;
				case 50: return 4;
				default: return 0;
			}
		}
		
		protected int GetEndingFrameNumberForFreeSpinsNumber(int iNumberOfFreeSpins)
		{
			// The end frame equals the start frame, so each count shows one still frame.
			return GetStartingFrameNumberForFreeSpinsNumber(iNumberOfFreeSpins);
		}
		
		protected override void Dispose()
		{
			base.Dispose();
			// Resets the shared static so the next game instance starts without big-win
			// animations.
			CONFIG_BigWinsUseAnimations = false;
		}

		public override void HandleReelLandedEvent(int iSetID, int iReelID)
		{
			base.HandleReelLandedEvent(iSetID, iReelID);
			
			// Trigger sounds play only while the spin's chain is unbroken.
			if (bOkToPlayBaseBonusTrigSound && bBaseTrigToggle)
			{
				if (GetNumberOfBonusSymbolsOnReel(GetAppropriateReelSet(), iReelID) > 0)
				{
					// pSample_Trigs holds five samples, one per reel index 0 to 4.
					pAssetMap_HydraGPlusFiveByFourSounds.pSample_Trigs[iReelID].Play();
				}
				else
				{
					// The first reel that lands without a bonus symbol silences the trigger sounds
					// for the rest of the spin.
					bBaseTrigToggle = false;		
				}	
			}
		}
		
		protected override void DoReelAnticipation(int iSetID, int iReelID)
		{
			// Anticipation is skipped for instant spins, skill stops and reel IDs past the last
			// reel.
			if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1)
			{
				return;
			}
			float fTime = PhantomUtil.PhantomGetTimeMS();
			m_bDoingAnticipation = true;
			pSprites_FullReelAnticipation[iReelID].SetFadeLevel(1);
			// The effect is centred on the reel and moved down by the anticipation Y offset.
			pSprites_FullReelAnticipation[iReelID].SetMidPositionXY(GetRectForReel(iSetID, iReelID).Center().x, GetRectForReel(iSetID, iReelID).Center().y + GetAnticipationYOffset());
			pSprites_FullReelAnticipation[iReelID].QueueStartAnimation(fTime);
			// Delays this reel's stop so the anticipation effect has time to play.
			pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay());
			PlayAnticipationSound();
		}

		public override void HandleShowPaycharts(SlotEvent e)
		{
			base.HandleShowPaycharts(e);
			assetMap_HydraBase.pSample_help.Play();
			// Any running celebration is stopped when the paytable opens.
			pSlotCelebrationManager.StopCelebrations();
		}

		public override void HandleNextPaychart(SlotEvent e)
		{
			// These paytable handlers play index 1 of each sound array and do not call the base.
			assetMap_HydraBase.pSample_helpNext[1].Play();
		}

		public override void HandlePreviousPaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpPrevious[1].Play();
		}

		public override void HandleReturnToGamePaychart(SlotEvent e)
		{
			assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
		}
	}
}

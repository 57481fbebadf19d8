/*
 * Sets up a G-Plus slot game with 5 reels and 3 rows, and times its free-spin, retrigger and
 * five-of-a-kind overlays. After each base step it fixes the grid size, loads its own art and
 * sound asset maps from two named bundles, and fills a table of 36 screen rects. It then builds
 * sprites and celebrations placed by those rects, so the rects and asset maps must be filled
 * before sprites or celebrations are built. Each presentation queues timed fades, scales and
 * sounds on sprites. Per-frame Update methods advance once the queued actions of a sprite, often
 * an invisible dummy, report complete.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	public abstract class HydraGPlusFiveByThreeSlotGame : HydraGPlusSlotGame
	{
		protected HydraGPlusFiveByThreeSlotGame()
		{
			
		}
	
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
	
			// Set after the base call so these values replace whatever the base initialisation
			// assigned.
			this.iNumberOfReels = 5;
			this.iNumberOfRows = 3;
		}
		
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
			// The dictionary indexer throws if either bundle name is absent from the loaded
			// bundles, so both bundles must be loaded before this runs.
			this.assetMap_GPlusFiveByThree = new HydraGPlusFiveByThreeAssetMap(pLoadedBundles["HydraGPlusFiveByThreeSlim.unity3d"], stageWidth, stageHeight);
			this.assetMap_GPlusFiveByThreeSounds = new HydraGPlusFiveByThreeSoundAssetMap(pLoadedBundles["HydraGPlusFiveByThreeSlimSounds.unity3d"], stageWidth, stageHeight);
		}
	
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();
			
			// Each overlay sprite starts fully transparent and is centred on its rect, so
			// InitCoords must already have filled slots 29, 30 and 31. Only this sprite wraps a
			// clone of its tile map; the other two use the asset map's instance directly.
			this.pSprite_ClickToContinue = new PhantomSprite(this.assetMap_GPlusFiveByThree.pAnimTileMap_ClickToStart.Clone());
			this.pSprite_ClickToContinue.SetFadeLevel(0);
			this.pSprite_ClickToContinue.SetMidPosition(this.pRects_GPlusFiveByThreeCoords[29].Center());
		
			this.pSprite_FiveOfAKind = new PhantomSprite(this.assetMap_GPlusFiveByThree.pAnimTileMap_FiveOfAKind);
			this.pSprite_FiveOfAKind.SetFadeLevel(0);
			this.pSprite_FiveOfAKind.SetMidPosition(this.pRects_GPlusFiveByThreeCoords[30].Center());
		
			this.pSprite_Retrigger = new PhantomSprite(this.assetMap_GPlusFiveByThree.pAnimTileMap_Retrigger);
			this.pSprite_Retrigger.SetFadeLevel(0);
			this.pSprite_Retrigger.SetMidPosition(this.pRects_GPlusFiveByThreeCoords[31].Center());
		}
		
		protected override void InitCoords()
		{
			base.InitCoords();

			// Rects are written in a 960x720 design space and divided down to stage fractions,
			// e.g. rect 0 has x = 120/960 = 0.125 and width 720/960 = 0.75.
			this.pRects_GPlusFiveByThreeCoords[0] = new PhantomRect(120.0f / 960.0f, 12.0f / 720.0f, 720.0f / 960.0f, 600.0f / 720.0f);
			
			this.pRects_GPlusFiveByThreeCoords[1] = new PhantomRect(180.0f / 960.0f, 12.0f / 720.0f, 600.0f / 960.0f, 600.0f / 720.0f);

			// Rects 2 to 15 and 32 to 35 lie in the bottom strip of the design space (y from 515
			// up), below the reel columns.
			this.pRects_GPlusFiveByThreeCoords[2] = new PhantomRect(212.25f / 960.0f, 515.0f / 720.0f, 65.25f / 960.0f, 87.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[3] = new PhantomRect(282.75f / 960.0f, 515.0f / 720.0f, 65.25f / 960.0f, 87.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[4] = new PhantomRect(287.25f / 960.0f, 523.0f / 720.0f, 58.5f / 960.0f, 38.0f / 720.0f);

			this.pRects_GPlusFiveByThreeCoords[5] = new PhantomRect(498.75f / 960.0f, 562.0f / 720.0f, 26.25f / 960.0f, 35.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[6] = new PhantomRect(579.0f / 960.0f, 562.0f / 720.0f, 26.25f / 960.0f, 35.0f / 720.0f);
			
			this.pRects_GPlusFiveByThreeCoords[7] = new PhantomRect(359.25f / 960.0f, 564.0f / 720.0f, 121.5f / 960.0f, 26.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[8] = new PhantomRect(532.5f / 960.0f, 564.0f / 720.0f, 37.5f / 960.0f, 26.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[9] = new PhantomRect(618.0f / 960.0f, 517.0f / 720.0f, 128.25f / 960.0f, 73.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[10] = new PhantomRect(357.0f / 960.0f, 518.0f / 720.0f, 248.25f / 960.0f, 32.0f / 720.0f);

			// Rects 11 to 14 repeat the sizes of 7 to 10 but sit further left (x 336 against
			// 359.25), and InitReelSet gives 10 to reel set 0 and 14 to reel set 1.
			this.pRects_GPlusFiveByThreeCoords[11] = new PhantomRect(336.0f / 960.0f, 564.0f / 720.0f, 121.5f / 960.0f, 26.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[12] = new PhantomRect(514.5f / 960.0f, 564.0f / 720.0f, 37.5f / 960.0f, 26.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[13] = new PhantomRect(588.75f / 960.0f, 517.0f / 720.0f, 128.25f / 960.0f, 73.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[14] = new PhantomRect(327.75f / 960.0f, 518.0f / 720.0f, 248.25f / 960.0f, 32.0f / 720.0f);

			this.pRects_GPlusFiveByThreeCoords[15] = new PhantomRect(249.0f / 960.0f, 532.0f / 720.0f, 60.75f / 960.0f, 58.0f / 720.0f);

			// Reel columns are 106.5 wide and step 108 to the left from 642.75 down to 210.75;
			// GetRectForReel maps reel 0 to rect 20, so reels run left to right on screen.
			this.pRects_GPlusFiveByThreeCoords[16] = new PhantomRect(642.75f / 960.0f, 96.0f / 720.0f, 106.5f / 960.0f, 390.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[17] = new PhantomRect(534.75f / 960.0f, 96.0f / 720.0f, 106.5f / 960.0f, 390.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[18] = new PhantomRect(426.75f / 960.0f, 96.0f / 720.0f, 106.5f / 960.0f, 390.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[19] = new PhantomRect(318.75f / 960.0f, 96.0f / 720.0f, 106.5f / 960.0f, 390.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[20] = new PhantomRect(210.75f / 960.0f, 96.0f / 720.0f, 106.5f / 960.0f, 390.0f / 720.0f);
			// Same column as rect 20 but 130 tall, one third of 390, so it covers a single row.
			this.pRects_GPlusFiveByThreeCoords[21] = new PhantomRect(210.75f / 960.0f, 96.0f / 720.0f, 106.5f / 960.0f, 130.0f / 720.0f);

			this.pRects_GPlusFiveByThreeCoords[22] = new PhantomRect(615.75f / 960.0f, 513.0f / 720.0f, 134.25f / 960.0f, 101.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[23] = new PhantomRect(615.75f / 960.0f, 511.0f / 720.0f, 134.25f / 960.0f, 101.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[24] = new PhantomRect(585.75f / 960.0f, 512.0f / 720.0f, 134.25f / 960.0f, 101.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[25] = new PhantomRect(585.75f / 960.0f, 512.0f / 720.0f, 134.25f / 960.0f, 101.0f / 720.0f);

			this.pRects_GPlusFiveByThreeCoords[26] = new PhantomRect(219.0f / 960.0f, 0.0f, 522.75f / 960.0f, 128.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[27] = new PhantomRect(359.25f / 960.0f, 93.0f / 720.0f, 245.25f / 960.0f, 62.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[28] = new PhantomRect(338.25f / 960.0f, 24.0f / 720.0f, 280.5f / 960.0f, 72.0f / 720.0f);

			this.pRects_GPlusFiveByThreeCoords[30] = new PhantomRect(306.0f / 960.0f, 12.0f / 720.0f, 348.0f / 960.0f, 82.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[31] = new PhantomRect(285.0f / 960.0f, 12.0f / 720.0f, 390.0f / 960.0f, 120.0f / 720.0f);
			
			// Filled after 30 and 31, but each index is a separate slot, so the order of these
			// assignments does not matter.
			this.pRects_GPlusFiveByThreeCoords[29] = new PhantomRect(304.5f / 960.0f, 380.0f / 720.0f, 351.0f / 960.0f, 97.0f / 720.0f);
		
			this.pRects_GPlusFiveByThreeCoords[32] = new PhantomRect(323.25f / 960.0f, 556.0f / 720.0f, 314.25f / 960.0f, 44.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[33] = new PhantomRect(425.25f / 960.0f, 562.0f / 720.0f, 110.25f / 960.0f, 25.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[34] = new PhantomRect(592.5f / 960.0f, 563.0f / 720.0f, 36.0f / 960.0f, 22.0f / 720.0f);
			this.pRects_GPlusFiveByThreeCoords[35] = new PhantomRect(332.25f / 960.0f, 563.0f / 720.0f, 36.0f / 960.0f, 22.0f / 720.0f);
		}
	
	
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			// Only reel sets 0 and 1 get a dashboard message area; any other set ID keeps what the
			// base call configured.
			if(iSetID == 0)
			{
				this.pListReelSets[iSetID].SetDashboardMessageRect(this.pRects_GPlusFiveByThreeCoords[10]);
				// The message is limited to the width of the same rect it is drawn in.
				this.pListReelSets[iSetID].SetMessageDrawWithinWidth(this.pRects_GPlusFiveByThreeCoords[10].w);
			}
			else if(iSetID == 1)
			{
				this.pListReelSets[iSetID].SetDashboardMessageRect(this.pRects_GPlusFiveByThreeCoords[14]);
				this.pListReelSets[iSetID].SetMessageDrawWithinWidth(this.pRects_GPlusFiveByThreeCoords[14].w);
			}
		}
		
		/// <summary>
		/// Left empty; celebration placement is done in InitCelebrations using the coordinate
		/// table.
		/// </summary>
		protected override void InitCelebrationCoords()
		{
			
		}

		/// <summary>
		/// Subclasses may return another instance, but InitCelebrations casts the result with "as"
		/// to HydraGPlusFiveByThreeSlotCelebrations, so a type not derived from it yields null
		/// there and the following calls throw.
		/// </summary>
		public virtual HydraSlotCelebrations GetNewSlotCelebrationsInstance()
		{
			return new HydraGPlusFiveByThreeSlotCelebrations(this.ShowAsCash);
		}

		public override void InitCelebrations()
		{
			base.InitCelebrations();

			this.pSlotCelebrationManager = this.GetNewSlotCelebrationsInstance();
			
			(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).InitCelebrationCountupFont(this.assetMap_GPlus.pFont_GPlus5x3WinMeterFont, this.pRects_GPlusFiveByThreeCoords[28]);
			
			// The win fonts go to rects 9 and 13, which, like dashboard rects 10 and 14, belong to
			// the set 0 and set 1 bottom-strip groups.
			if(HydraReelSlotGame.CONFIG_UsingInGameDashboard)
			{
				(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).InitWinFonts(this.assetMap_GPlus.pFont_GPlus5x3WinMeterFont, this.assetMap_GPlus.pFont_GPlus5x3WinMeterFont, this.pRects_GPlusFiveByThreeCoords[9], this.pRects_GPlusFiveByThreeCoords[13]);
			}
			
			(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).AddMainAreaTileMap(this.assetMap_GPlusFiveByThree.pTileMap_BigWin, this.assetMap_GPlusFiveByThree.pTileMap_BigWinText, 1,
				this.pRects_GPlusFiveByThreeCoords[26],
				this.pRects_GPlusFiveByThreeCoords[27]);
			
			// The win-meter effect is optional and is added only when the asset map supplies it.
			if (this.assetMap_GPlusFiveByThree.pAnimTileMap_WinMeterFX != null)
			{
				(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).AddWinFXAnimTileMap(this.assetMap_GPlusFiveByThree.pAnimTileMap_WinMeterFX, this.pRects_GPlusFiveByThreeCoords[22], this.pRects_GPlusFiveByThreeCoords[24]);
			}
			(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).AddMainAreaCelebrationCountup(1, this.pRects_GPlusFiveByThreeCoords[28]);
			
			// Called on the base type, as this method needs no cast.
			this.pSlotCelebrationManager.AddMainParticleSystem(this.assetMap_GPlus.pParticle_CoinSpray, 1);

			(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetBigWinSounds(this.assetMap_GPlusSounds.pSample_GPLUSBigWin);
			(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetBangups(this.assetMap_GPlusSounds.pSample_BangUps);
			(this.pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetStingers(this.assetMap_GPlusSounds.pSample_Stingers);
		}
		
		
		protected override void InitFSClickToContinue()
		{
			// The time is captured before the base call, so the black-box fade below is queued at
			// the moment this method was entered.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			base.InitFSClickToContinue();
			
			// Resets the click-to-continue state machine so UpdateFSClickToContinue starts again
			// from the show step.
			this.m_eHydraGPlusFiveByThreeSubGameState = 0;
			
			// A fade to 0.4 over zero milliseconds dims the black box at once; it is drawn clipped
			// to the reels in RenderGameOverlay.
			this.pSprite_BlackBox.QueueFade(fTime, 0.0f, 0.4f, 0.0f);
		}
		
		/// <summary>
		/// Steps through states 0 to 3: 0 shows the sequence, 1 waits for a mouse-button release or
		/// insta spins, 2 hides the sequence, 3 resets and checks payout. Each step runs only after
		/// the dummy's queue completes, and the dummy actions queued 500 ms ahead hold each step
		/// until the scale animation ends.
		/// </summary>
		protected override void UpdateFSClickToContinue()
		{
			if(this.pSprite_ClickToContinueDummy.ActionsComplete())
			{
				if(this.m_eHydraGPlusFiveByThreeSubGameState == 0)
				{
					this.DoClickToStartInitial();
					m_eHydraGPlusFiveByThreeSubGameState = 1;
				}
				else if(this.m_eHydraGPlusFiveByThreeSubGameState == 1)
				{
					if(PhantomUtil.IsMouseButtonUp() || this.bInstaSpinsEnabled)
					{
						this.DoClickToStartMouseButtonUp();
						m_eHydraGPlusFiveByThreeSubGameState = 2;
					}
				}
				else if(this.m_eHydraGPlusFiveByThreeSubGameState == 2)
				{
					this.DoClickToStartClicked();
					m_eHydraGPlusFiveByThreeSubGameState = 3;
				}
				else if(this.m_eHydraGPlusFiveByThreeSubGameState == 3)
				{
					// Reset before CheckPayoutStatus so the next entry into this mode begins at
					// the show step.
					this.m_eHydraGPlusFiveByThreeSubGameState = 0;
					
					this.CheckPayoutStatus();
				}
			}
		}
		
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			
			// With insta spins nothing is queued. Otherwise the banner fades in over 150 ms, its
			// animation starts, and a fade-out is queued 2500 ms later, so it shows for about 2.65
			// s in total.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			float fWaitDuration_Retrigger_Image = 2500.0f;
			float fFadeDuration_Retrigger_Image = 150.0f;
			
			if(!this.bInstaSpinsEnabled)
			{
				this.pSprite_Retrigger.QueueFade(fTime, 0.0f, 1.0f, fFadeDuration_Retrigger_Image);
				this.pSprite_Retrigger.QueueStartAnimation(fTime);
				fTime += fWaitDuration_Retrigger_Image;
				this.pSprite_Retrigger.QueueFade(fTime, 1.0f, 0.0f, fFadeDuration_Retrigger_Image);
			}
		}
		
		protected override void UpdateFSRetrigger()
		{
			// Waits on the retrigger sprite's own queue rather than a dummy, so payout is checked
			// once its fade-out has run.
			if(this.pSprite_Retrigger.ActionsComplete())
			{
				this.CheckPayoutStatus();
			}
		}
		
		protected override void InitFiveOfAKind()
		{
			base.InitFiveOfAKind();
			
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// Both timings are scaled down by 1.5: 1625/1.5 ≈ 1083.3 ms and 625/1.5 ≈ 416.7 ms.
			// From start time t: fade in over 416.7 ms and play the sound at t; fade out at
			// t+666.7; fade back in and restart the sound at t+1083.3; the dummy action is queued
			// at t+2166.7.
			float fDuration = 1625.0f / 1.5f;
			float fFadeHalfDuration = 625.0f / 1.5f;
			
			if(!this.bInstaSpinsEnabled)
			{
				this.pSprite_FiveOfAKind.QueueFade(fTime, 0.0f, 1.0f, fFadeHalfDuration);
				this.pSprite_FiveOfAKind.QueueStartAnimation(fTime);
				
				this.pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fTime, this.assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
				
				fTime += fDuration - fFadeHalfDuration;
				this.pSprite_FiveOfAKind.QueueFade(fTime, 1.0f, 0.0f, fFadeHalfDuration);
				fTime += fFadeHalfDuration;
				this.pSprite_FiveOfAKind.QueueFade(fTime, 0.0f, 1.0f, fFadeHalfDuration);
				
				this.pSprite_FiveOfAKindSoundTimer.QueueStopSound(fTime, this.assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
				// The sound is stopped and then played again at the same time, so the second
				// fade-in restarts it from the beginning.
				this.pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fTime, this.assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
				
				fTime += fDuration;
				this.pSprite_FiveOfAKindDummy.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		protected override void UpdateFiveOfAKind()
		{
			base.UpdateFiveOfAKind();
			
			// When the dummy finishes, the banner's pending actions are dropped and a 416.7 ms
			// fade-out is queued before payout is checked.
			if(this.pSprite_FiveOfAKindDummy.ActionsComplete())
			{
				float fTime = PhantomUtil.PhantomGetTimeMS();
				
				this.pSprite_FiveOfAKind.ClearActionsQueue();
				this.pSprite_FiveOfAKind.QueueFade(fTime, 1.0f, 0.0f, 625.0f / 1.5f);
				this.pSprite_FiveOfAKind.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
				
				this.CheckPayoutStatus();
			}
		}

		/// <summary>
		/// Clicking through clears the sound timer and banner queues so no pending fade or replay
		/// fires later, hides the banner at once and fades the transition sound out over 150 ms.
		/// </summary>
		protected override void DoFiveOfKindClickThrough()
		{
			base.DoFiveOfKindClickThrough();

			this.pSprite_FiveOfAKindSoundTimer.ClearActionsQueue();
			this.pSprite_FiveOfAKind.ClearActionsQueue();
			this.pSprite_FiveOfAKind.SetFadeLevel(0);
			this.assetMap_GPlusSounds.pSample_GPLUSSymbolTransition.SetFadeOut(150.0f);
		}
		
		
		
		
		/// <summary>
		/// State 0 step: the banner fades in from its current level over 250 ms while scaling from
		/// 0 to 1 over 500 ms. The dummy action at +500 ms keeps state 1 from accepting input until
		/// the scale finishes.
		/// </summary>
		protected virtual void DoClickToStartInitial()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(!this.bInstaSpinsEnabled)
			{
				// there are two sprites that handle the display of
				// the free spins/click to continue sequence
				this.ShowFreeSpinsAwardedText(fTime);
				this.pSprite_ClickToContinue.ClearActionsQueue();
				this.pSprite_ClickToContinue.QueueFadeFromCurrent(fTime, 1.0f, 250.0f);
				this.pSprite_ClickToContinue.QueueStartAnimation(fTime);
				this.pSprite_ClickToContinue.QueueScale(fTime, 0.0f, 1.0f, 500.0f);
				
				fTime += 500.0f;
				this.pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1.0f);
			}
		}
		
		/// <summary>
		/// Empty hook, called when the sequence is shown; subclasses override it to display their
		/// own awarded-spins text.
		/// </summary>
		protected virtual void ShowFreeSpinsAwardedText(float fTime)
		{
			
		}
		
		/// <summary>
		/// Empty hook, called on the mouse-button release through DoClickToStartMouseButtonUp.
		/// </summary>
		protected virtual void FadeFreeSpinsAwardedText(float fTime)
		{
			
		}
		
		protected virtual void DoClickToStartMouseButtonUp()
		{
			this.FadeFreeSpinsAwardedText(PhantomUtil.PhantomGetTimeMS());
		}
		
		/// <summary>
		/// State 2 step: the black box is cleared and hidden at once. The banner shrinks from 1 to
		/// 0 over 500 ms, its animation stops at the end, and the dummy is timed to the same moment
		/// so state 3 waits for it.
		/// </summary>
		protected virtual void DoClickToStartClicked()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			if(!this.bInstaSpinsEnabled)
			{
				// there are two sprites that handle the display of
				// the free spins/click to continue sequence
				this.pSprite_BlackBox.ClearActionsQueue();
				this.pSprite_BlackBox.SetFadeLevel(0.0f);
				this.pSprite_ClickToContinue.ClearActionsQueue();
				this.pSprite_ClickToContinue.QueueScale(fTime, 1.0f, 0.0f, 500.0f);
				fTime += 500.0f;
				this.pSprite_ClickToContinue.QueueStopAnimation(fTime);
				
				this.pSprite_ClickToContinueDummy.QueueDummyAction(fTime, 1.0f);
			}
		}

		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();
			
			// The clip rect limits the black box to the area of the current reel set, so only the
			// reels are dimmed.
			DrawUtils.SetClipRect(this.GetRectForAllReels(this.GetAppropriateReelSet()));
			
			this.pSprite_BlackBox.Update();
			this.pSprite_BlackBox.Draw();
			
			DrawUtils.UnSetClipRect();
			
			// The dummy and sound-timer sprites are updated but never drawn: their queues drive
			// the state checks and the timed sounds, so skipping these updates would stall the
			// sequences.
			this.pSprite_FiveOfAKindDummy.Update();
			this.pSprite_FiveOfAKindSoundTimer.Update();
			
			this.pSprite_FiveOfAKind.Update();
			this.pSprite_FiveOfAKind.Draw();
			
			this.pSprite_ClickToContinueDummy.Update();
			this.pSprite_ClickToContinue.Update();
			this.pSprite_ClickToContinue.Draw();
			
			this.pSprite_Retrigger.Update();
			this.pSprite_Retrigger.Draw();
		}
		
		protected override PhantomSample GetAnticipationSound()
		{
			// Uses the anticipation sample from this layout's own sound map instead of the base
			// one.
			return this.assetMap_GPlusFiveByThreeSounds.pSample_Anticipation;
		}
		
		protected override void StopAllAnticipationSounds()
		{
			base.StopAllAnticipationSounds();
			// The base call stops its sounds, and this layout's own anticipation sample is stopped
			// here as well.
			this.assetMap_GPlusFiveByThreeSounds.pSample_Anticipation.Stop();
		}
		
		/// <summary>
		/// All four transition durations in this class return 10, so the transitions into and out
		/// of the bonus and free-spin modes are almost instant.
		/// </summary>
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
		/// iSetID is ignored, so every reel set shares the same columns. Reel 0 maps to the
		/// leftmost rect 20 and reel 4 to the rightmost rect 16.
		/// </summary>
		protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			switch(iReelID)
			{
			case 0:
				return this.pRects_GPlusFiveByThreeCoords[20];
			case 1:
				return this.pRects_GPlusFiveByThreeCoords[19];
			case 2:
				return this.pRects_GPlusFiveByThreeCoords[18];
			case 3:
				return this.pRects_GPlusFiveByThreeCoords[17];
			case 4:
				return this.pRects_GPlusFiveByThreeCoords[16];
			}
			
			// Any reel index outside 0 to 4 gets a rect covering the whole stage, from 0,0 at size
			// 1 by 1.
			return new PhantomRect(0, 0, 1, 1);
		}
		
		
		protected override void Dispose()
		{
			base.Dispose();
		}

		/// <summary>
		/// Holds the click-to-continue step, 0 to 3, as used by UpdateFSClickToContinue.
		/// </summary>
		protected int m_eHydraGPlusFiveByThreeSubGameState;
		/// <summary>
		/// InitCoords fills every index from 0 to 35; the sprites, reel sets and celebrations read
		/// from this table.
		/// </summary>
		protected PhantomRect[] pRects_GPlusFiveByThreeCoords = new PhantomRect[36];
		
		protected HydraGPlusFiveByThreeAssetMap assetMap_GPlusFiveByThree;
		protected HydraGPlusFiveByThreeSoundAssetMap assetMap_GPlusFiveByThreeSounds;
		
		/// <summary>
		/// Dummy sprites carry no art; they serve only as timers whose queued actions mark when a
		/// step may advance.
		/// </summary>
		protected PhantomSprite pSprite_ClickToContinueDummy = new PhantomSprite();
		protected PhantomSprite pSprite_ClickToContinue;
		protected PhantomSprite pSprite_Retrigger;
		
		protected PhantomSprite pSprite_FiveOfAKindDummy = new PhantomSprite();
		protected PhantomSprite pSprite_FiveOfAKind;
		/// <summary>
		/// Carries only queued sound plays and stops, so sounds fire on the same timeline as the
		/// banner fades.
		/// </summary>
		protected PhantomSprite pSprite_FiveOfAKindSoundTimer = new PhantomSprite();
	}
}

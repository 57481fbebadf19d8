/*
 * Lays out a five-reel, three-row slot screen for the HD stage and drives its free-spin
 * click-to-continue, retrigger and five-of-a-kind animations. InitAssetBundles picks the layout's
 * asset map and InitCoords fills a 36-entry rect table. InitPhantomSprites then places sprites
 * from both, so those two must have run first. Each animation is a queue of timed actions on a
 * sprite. The Update methods poll ActionsComplete and call CheckPayoutStatus once a queue drains,
 * and never-drawn dummy sprites act purely as timers.
 */
using UnityEngine;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree
{
	public abstract class HydraGPlusFiveByThreeSlotGameHD : HydraGPlusSlotGame
	{	
		protected HydraGPlusFiveByThreeAssetMapHD assetMap_GPlusFiveByThree;

		/// <summary>
		/// True from the moment DoClickToStartInitial queues the touch-to-start intro until
		/// DoClickToStartClicked plays its exit, which keeps a second intro from being queued while
		/// one is showing.
		/// </summary>
		protected bool bPlayingTouchToStart;
		/// <summary>
		/// Filled by InitCoords, and every value in it lies between 0 and 1. Entries are read by
		/// index elsewhere (9, 10, 13 and 14 for dashboard text, 16 to 20 for reels, 26 to 28 for
		/// celebrations, 30 and 31 for sprites), so moving an entry means changing those reads.
		/// </summary>
		protected PhantomRect[] pRects_GPlusFiveByThreeCoords = new PhantomRect[36];
		
		protected PhantomSprite pSprite_Anticipation;
		protected PhantomSprite pSprite_ClickToContinue;
		/// <summary>
		/// Never drawn; its queued dummy action works as a timer, and the click-to-continue state
		/// machine advances only once it has no pending actions.
		/// </summary>
		protected PhantomSprite pSprite_ClickToContinueDummy = new PhantomSprite();
		protected PhantomSprite pSprite_Retrigger;
		protected PhantomSprite pSprite_FiveOfAKind;
		/// <summary>
		/// Never drawn; marks the end of the second five-of-a-kind pass, which UpdateFiveOfAKind
		/// waits for.
		/// </summary>
		protected PhantomSprite pSprite_FiveOfAKindDummy = new PhantomSprite();
		/// <summary>
		/// Never drawn; holds the queued sound play and stop calls, so they can be cleared apart
		/// from the animation.
		/// </summary>
		protected PhantomSprite pSprite_FiveOfAKindSoundTimer = new PhantomSprite();

		/// <summary>
		/// Step of the click-to-continue sequence, 0 to 3; InitFSClickToContinue resets it and
		/// UpdateFSClickToContinue advances it.
		/// </summary>
		protected int m_eHydraGPlusFiveByThreeSubGameState;
		
		#region Param Methods
		protected HydraGPlusFiveByThreeSlotGameHD()
		{
		}
		#endregion

		#region Init Methods
		/// <summary>
		/// Sets the grid to 5 reels by 3 rows after the base call, so these are the values left in
		/// place.
		/// </summary>
		public override void InitPreAssetVariables()
		{
			base.InitPreAssetVariables();
			
			bPlayingTouchToStart 		= false;
			
			iNumberOfReels				= 5;
			iNumberOfRows				= 3;
		}
		public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
		{
			base.InitAssetBundles (pLoadedBundles, stageWidth, stageHeight);
			// Picks the wide bundle only when the stage width is exactly 2496; any other width
			// uses the standard one. The chosen key must be in pLoadedBundles, or the dictionary
			// indexer throws KeyNotFoundException.
			if (SlotInfo.StageDimensions.x == 2496f)
				assetMap_GPlusFiveByThree 	= new HydraGPlusFiveByThreeAssetMapHD (pLoadedBundles["HydraGPlusFiveByThreeHDWide.unity3d"], (int)SlotInfo.StageDimensions.x, (int)SlotInfo.StageDimensions.y);
			else
				assetMap_GPlusFiveByThree 	= new HydraGPlusFiveByThreeAssetMapHD (pLoadedBundles["HydraGPlusFiveByThreeHD.unity3d"], (int)SlotInfo.StageDimensions.x, (int)SlotInfo.StageDimensions.y);
		}
		public override void InitPhantomSprites()
		{
			base.InitPhantomSprites();

			// Starts at full fade level; DoClickToStartInitial rebuilds it from the same particle
			// system before each intro.
			pSprite_ClickToContinue = new PhantomSprite(assetMap_GPlusFiveByThree.pParticleSystem_TouchToStart);
			pSprite_ClickToContinue.SetFadeLevel(1f);
			pSprite_ClickToContinue.SetMidPosition(new PhantomPoint(0.5f, 0.7f));

			// Five-of-a-kind and retrigger sprites start at fade level 0 and show only when their
			// Init method queues a fade in. Their positions come from rects 30 and 31.
			pSprite_FiveOfAKind = new PhantomSprite(assetMap_GPlusFiveByThree.pParticleSystem_5ofaKindAnim);
			pSprite_FiveOfAKind.SetFadeLevel(0f);
			pSprite_FiveOfAKind.SetMidPosition(pRects_GPlusFiveByThreeCoords[30].Center());
			
			pSprite_Retrigger = new PhantomSprite(assetMap_GPlusFiveByThree.pTexture_Retrigger);
			pSprite_Retrigger.SetFadeLevel(0f);
			pSprite_Retrigger.SetMidPosition(pRects_GPlusFiveByThreeCoords[31].Center());
		}
		#endregion
		
		#region Coords 
		protected override void InitCoords()
		{
			base.InitCoords();
			
			pRects_GPlusFiveByThreeCoords[0] = new PhantomRect(0.125f, 0.016666668f, 0.75f, 0.8333333f); // Whole Reel Rect
			pRects_GPlusFiveByThreeCoords[1] = new PhantomRect(0.1875f, 0.016666668f, 0.625f, 0.8333333f); //Paytable interactions for reel
			pRects_GPlusFiveByThreeCoords[2] = new PhantomRect(0.22109374f, 0.7152778f, 0.06796875f, 0.12083333f); //Left Rect
			pRects_GPlusFiveByThreeCoords[3] = new PhantomRect(0.29453126f, 0.7152778f, 0.06796875f, 0.12083333f); //Right Rect
			pRects_GPlusFiveByThreeCoords[4] = new PhantomRect(0.29921874f, 0.7263889f, 0.0609375f, 0.05277778f); //Pay Type
			pRects_GPlusFiveByThreeCoords[5] = new PhantomRect(0.51953125f, 0.78055555f, 0.02734375f, 0.048611112f); //Pay Symbol
			pRects_GPlusFiveByThreeCoords[6] = new PhantomRect(0.603125f, 0.78055555f, 0.02734375f, 0.048611112f); //Pay Symbol
			pRects_GPlusFiveByThreeCoords[7] = new PhantomRect(0.37421876f, 0.78333336f, 0.1265625f, 0.036111113f); //Pay Symbol
			pRects_GPlusFiveByThreeCoords[8] = new PhantomRect(0.5546875f, 0.78333336f, 0.0390625f, 0.036111113f); //Pay Symbol
			pRects_GPlusFiveByThreeCoords[9] = new PhantomRect(0.64375f, 0.71805555f, 0.13359375f, 0.10138889f); //Win Mens Line
			pRects_GPlusFiveByThreeCoords[10] = new PhantomRect(0.371875f, 0.71944445f, 0.25859374f, 0.044444446f); //Win Mens Reel
			pRects_GPlusFiveByThreeCoords[11] = new PhantomRect(0.35f, 0.78333336f, 0.1265625f, 0.036111113f); //Pay Symbol
			pRects_GPlusFiveByThreeCoords[12] = new PhantomRect(0.5359375f, 0.78333336f, 0.0390625f, 0.036111113f); //Pay Symbol
			pRects_GPlusFiveByThreeCoords[13] = new PhantomRect(0.61328125f, 0.71805555f, 0.13359375f, 0.10138889f); //Win Mens Line
			pRects_GPlusFiveByThreeCoords[14] = new PhantomRect(0.34140626f, 0.71944445f, 0.25859374f, 0.044444446f); //Win Mens Reel
			pRects_GPlusFiveByThreeCoords[15] = new PhantomRect(0.259375f, 0.73888886f, 0.06328125f, 0.08055556f); //Login Button Rect
			// Rects 16 to 20 are per-reel click areas listed right to left, each x 0.1125 below
			// the previous, from 0.6695312 down to 0.21953125.
			pRects_GPlusFiveByThreeCoords[16] = new PhantomRect(0.6695312f, 0.13333334f, 0.1109375f, 0.5416667f); //Click Invick5
			pRects_GPlusFiveByThreeCoords[17] = new PhantomRect(0.5570313f, 0.13333334f, 0.1109375f, 0.5416667f); //Click Invick4
			pRects_GPlusFiveByThreeCoords[18] = new PhantomRect(0.44453126f, 0.13333334f, 0.1109375f, 0.5416667f); //Click Invick3
			pRects_GPlusFiveByThreeCoords[19] = new PhantomRect(0.33203125f, 0.13333334f, 0.1109375f, 0.5416667f); //Click Invick2
			pRects_GPlusFiveByThreeCoords[20] = new PhantomRect(0.21953125f, 0.13333334f, 0.1109375f, 0.5416667f); //Click Invick1
			pRects_GPlusFiveByThreeCoords[21] = new PhantomRect(0.21953125f, 0.13333334f, 0.1109375f, 0.18055555f); //Click Invick1
			pRects_GPlusFiveByThreeCoords[22] = new PhantomRect(0.64140624f, 0.7125f, 0.13984375f, 0.14027777f); //Meter Rects
			pRects_GPlusFiveByThreeCoords[23] = new PhantomRect(0.64140624f, 0.7097222f, 0.13984375f, 0.14027777f); //Meter Rects
			pRects_GPlusFiveByThreeCoords[24] = new PhantomRect(0.61015624f, 0.7111111f, 0.13984375f, 0.14027777f); //Meter Rects
			pRects_GPlusFiveByThreeCoords[25] = new PhantomRect(0.61015624f, 0.7111111f, 0.13984375f, 0.14027777f); //Meter Rects
			pRects_GPlusFiveByThreeCoords[26] = new PhantomRect(0.228125f, 0f, 0.5445312f, 0.17777778f); // Celebrations Rect
			pRects_GPlusFiveByThreeCoords[27] = new PhantomRect(0.37421876f, 0.12916666f, 0.25546876f, 0.08611111f); //Celebration Text
			pRects_GPlusFiveByThreeCoords[28] = new PhantomRect(0.35234374f, 0.033333335f, 0.2921875f, 0.1f); //Celebration Meter
			pRects_GPlusFiveByThreeCoords[29] = new PhantomRect(0.3171875f, 0.5277778f, 0.365625f, 0.13472222f); //Retrigger Confetti
			pRects_GPlusFiveByThreeCoords[30] = new PhantomRect(0.31875f, 0.016666668f, 0.3625f, 0.11388889f); // 5 of a Kind Anim
			pRects_GPlusFiveByThreeCoords[31] = new PhantomRect(0.296875f, 0.016666668f, 0.40625f, 0.16666667f); // Retrigger
			pRects_GPlusFiveByThreeCoords[32] = new PhantomRect(0.33671874f, 0.7722222f, 0.32734376f, 0.06111111f); //MenuButtonHolderRect
			pRects_GPlusFiveByThreeCoords[33] = new PhantomRect(0.44296876f, 0.78055555f, 0.11484375f, 0.034722224f); //ShortPayButtonCoords
			pRects_GPlusFiveByThreeCoords[34] = new PhantomRect(0.6171875f, 0.78194445f, 0.0375f, 0.030555556f); //AutoStop valueRect
			pRects_GPlusFiveByThreeCoords[35] = new PhantomRect(0.34609374f, 0.78194445f, 0.0375f, 0.030555556f); //AutoStop LabelRect
		}
		#endregion

		#region Reel Set Methods
		/// <summary>
		/// Points the dashboard message of set 0 at rect 10 and of set 1 at rect 14, capping text
		/// to that rect's width. Other set IDs keep only the base setup.
		/// </summary>
		protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
		{
			base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
			
			if(iSetID == 0)
			{
				pListReelSets[iSetID].SetDashboardMessageRect(pRects_GPlusFiveByThreeCoords[10]);
				pListReelSets[iSetID].SetMessageDrawWithinWidth(pRects_GPlusFiveByThreeCoords[10].w);
			}
			else if(iSetID == 1)
			{
				pListReelSets[iSetID].SetDashboardMessageRect(pRects_GPlusFiveByThreeCoords[14]);
				pListReelSets[iSetID].SetMessageDrawWithinWidth(pRects_GPlusFiveByThreeCoords[14].w);
			}
		}
		#endregion
		
		#region Celebrations
		/// <summary>
		/// Overrides without calling the base, so none of the base version's work runs.
		/// </summary>
		protected override void InitCelebrationCoords()
		{
		}
		
		/// <summary>
		/// InitCelebrations casts the result with as, so an override must return
		/// HydraGPlusFiveByThreeSlotCelebrations or a subclass; anything else becomes null and the
		/// next call throws NullReferenceException.
		/// </summary>
		public virtual HydraSlotCelebrations GetNewSlotCelebrationsInstance()
		{
			return new HydraGPlusFiveByThreeSlotCelebrations(ShowAsCash);
		}
		
		public override void InitCelebrations()
		{
			base.InitCelebrations();
			
			pSlotCelebrationManager = GetNewSlotCelebrationsInstance();
			
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).InitCelebrationCountupFont(assetMap_GPlus.pFont_GPlus5x3WinMeterFont, pRects_GPlusFiveByThreeCoords[28]);
			
			// Dashboard win fonts, drawn in rects 9 and 13, are set up only with the in-game
			// dashboard.
			if(CONFIG_UsingInGameDashboard){
				(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).InitWinFonts(assetMap_GPlus.pFont_GPlus5x3WinMeterFont, assetMap_GPlus.pFont_GPlus5x3WinMeterFont,pRects_GPlusFiveByThreeCoords[9], pRects_GPlusFiveByThreeCoords[13]);
			}
			
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).AddMainAreaTileMap(assetMap_GPlusFiveByThree.pTileMap_BigWin, assetMap_GPlusFiveByThree.pTileMap_BigWinText, 1, pRects_GPlusFiveByThreeCoords[26], pRects_GPlusFiveByThreeCoords[27]);
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).AddMainAreaCelebrationCountup(1, pRects_GPlusFiveByThreeCoords[28]);
			
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_GPlus.pParticle_CoinSpray, 1);

			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin);
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetBangups(assetMap_GPlusSounds.pSample_BangUps);
			(pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations).SetStingers(assetMap_GPlusSounds.pSample_Stingers);
		}
		#endregion
		
		#region Free Spins
		protected override void InitFSClickToContinue()
		{
			// Read before the base call, so the black box fade is queued at the moment this method
			// started.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			base.InitFSClickToContinue();
			
			m_eHydraGPlusFiveByThreeSubGameState = 0;

			// Goes from 0 to 0.4 with a duration of 0, a jump rather than a ramp.
			pSprite_BlackBox.QueueFade(fTime, 0f, 0.4f, 0f);
		}
		
		/// <summary>
		/// One step per call, only while the dummy timer is idle. Step 0 queues the intro plus a
		/// timer 500 later. Step 1 waits for mouse-up or insta-spins. Step 2 queues the exit plus
		/// another 500 timer. Step 3 resets to 0 and calls CheckPayoutStatus. With insta-spins on
		/// the steps queue nothing, so they pass one per update.
		/// </summary>
		protected override void UpdateFSClickToContinue()
		{
			if(pSprite_ClickToContinueDummy.ActionsComplete())
			{
				if(m_eHydraGPlusFiveByThreeSubGameState == 0)
				{
					DoClickToStartInitial();
					m_eHydraGPlusFiveByThreeSubGameState = 1;
				}
				else if(m_eHydraGPlusFiveByThreeSubGameState == 1)
				{
					if(PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
					{
						DoClickToStartMouseButtonUp();
						m_eHydraGPlusFiveByThreeSubGameState = 2;
					}
				}
				else if(m_eHydraGPlusFiveByThreeSubGameState == 2)
				{
					DoClickToStartClicked();
					m_eHydraGPlusFiveByThreeSubGameState = 3;
				}
				else if(m_eHydraGPlusFiveByThreeSubGameState == 3)
				{
					m_eHydraGPlusFiveByThreeSubGameState = 0;
					CheckPayoutStatus();
				}
			}
		}
		protected override void InitFSRetrigger()
		{
			base.InitFSRetrigger();
			
			// Unless insta-spins is on, fades in over 150, starts the animation, and fades out
			// over 150 starting 2500 later; starting at 1000, the fade out begins at 3500.
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			float fAnimationTime = 2500f;
			float fFadeTime = 150f;
			
			if(!bInstaSpinsEnabled)
			{
				pSprite_Retrigger.QueueFade(fStartTime, 0f, 1f, fFadeTime);
				
				pSprite_Retrigger.QueueStartAnimation(fStartTime);
				
				fStartTime += fAnimationTime;
				
				pSprite_Retrigger.QueueFade(fStartTime, 1f, 0f, fFadeTime);
			}
		}
		protected override void UpdateFSRetrigger()
		{
			if(this.pSprite_Retrigger.ActionsComplete())
			{
				CheckPayoutStatus();
			}
		}
		
		protected override void InitFiveOfAKind()
		{
			base.InitFiveOfAKind();
			
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			// One pass lasts the estimated duration minus 800: for an estimated 3000, passes start
			// at t and t + 2200, and the end timer is queued at t + 4400.
			float fLoopTime = pSprite_FiveOfAKind.GetPhantomParticleSystem().GetEstimatedDuration() - 800f;
			
			if(!bInstaSpinsEnabled)
			{
				pSprite_FiveOfAKind.QueueFade(fStartTime, 0f, 1f, 0f);
				
				pSprite_FiveOfAKind.QueueStartAnimation(fStartTime);
				pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fStartTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
				
				fStartTime += fLoopTime;
				
				// Stopping then starting at the same time restarts the animation for the second
				// pass, and the sound is replayed with it.
				pSprite_FiveOfAKind.QueueStopAnimation(fStartTime);
				pSprite_FiveOfAKind.QueueStartAnimation(fStartTime);
				pSprite_FiveOfAKindSoundTimer.QueueStopSound(fStartTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
				pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fStartTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
				
				fStartTime += fLoopTime;

				pSprite_FiveOfAKindDummy.QueueDummyAction(fStartTime, 1f);
			}
		}
		protected override void UpdateFiveOfAKind()
		{
			base.UpdateFiveOfAKind();
			
			// Once the end timer has fired, drops any actions left on the sprite and fades it out
			// over 416.66666 from now.
			if(pSprite_FiveOfAKindDummy.ActionsComplete())
			{
				float fStartTime = PhantomUtil.PhantomGetTimeMS();
				
				pSprite_FiveOfAKind.ClearActionsQueue();
				pSprite_FiveOfAKind.QueueFade(fStartTime, 1f, 0f, 416.66666f);
				
				CheckPayoutStatus();
			}
		}
		
		protected override void DoFiveOfKindClickThrough()
		{
			base.DoFiveOfKindClickThrough();
			
			// Clearing both queues cancels a pending replay and leaves the sprite hidden at once;
			// the playing sound fades out over 150.
			pSprite_FiveOfAKindSoundTimer.ClearActionsQueue();
			
			pSprite_FiveOfAKind.ClearActionsQueue();
			pSprite_FiveOfAKind.SetFadeLevel(0f);
			
			assetMap_GPlusSounds.pSample_GPLUSSymbolTransition.SetFadeOut(150f);
		}
		
		protected virtual void DoClickToStartInitial()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			
			// The sprite is rebuilt from the touch-to-start system because DoClickToStartClicked
			// swaps it to the exit system.
			if(!bInstaSpinsEnabled && !bPlayingTouchToStart)
			{
				ShowFreeSpinsAwardedText(fStartTime);
				
				bPlayingTouchToStart = true;
				
				pSprite_ClickToContinue.ClearActionsQueue();
				pSprite_ClickToContinue.CreateFromParticleSystem(assetMap_GPlusFiveByThree.pParticleSystem_TouchToStart);
				pSprite_ClickToContinue.QueueStartAnimation(fStartTime);
				
				fStartTime += 500f;

				pSprite_ClickToContinueDummy.QueueDummyAction(fStartTime, 1f);
			}
		}
		/// <summary>
		/// Empty hooks for subclasses: Show runs when the intro is queued, Fade on the mouse-up
		/// step.
		/// </summary>
		protected virtual void ShowFreeSpinsAwardedText(float fTime)
		{
		}
		protected virtual void FadeFreeSpinsAwardedText(float fTime)
		{
		}
		protected virtual void DoClickToStartMouseButtonUp()
		{
			FadeFreeSpinsAwardedText(PhantomUtil.PhantomGetTimeMS());
		}
		protected virtual void DoClickToStartClicked()
		{
			float fStartTime = PhantomUtil.PhantomGetTimeMS();
			
			// Hides the black box at once, clears the flag so the next intro can play, and kills
			// the intro particles before switching to the exit system.
			if(!bInstaSpinsEnabled)
			{
				pSprite_BlackBox.ClearActionsQueue();
				pSprite_BlackBox.SetFadeLevel(0f);

				bPlayingTouchToStart = false;
				
				pSprite_ClickToContinue.StopAnimation();
				pSprite_ClickToContinue.KillParticles();
				pSprite_ClickToContinue.CreateFromParticleSystem(assetMap_GPlusFiveByThree.pParticleSystem_TouchToStartExits);
				pSprite_ClickToContinue.QueueStartAnimation(fStartTime);
				
				fStartTime += 500f;
				
				// The exit stops 500 after it starts and the dummy timer fires then too, so step 3
				// waits for the exit to end.
				pSprite_ClickToContinue.QueueStopAnimation(fStartTime);
				pSprite_ClickToContinue.QueueKillParticles(fStartTime);
				
				pSprite_ClickToContinueDummy.QueueDummyAction(fStartTime, 1f);
			}
		}
		#endregion
		
		#region Drawing Routines
		public override void RenderGameOverlay()
		{
			base.RenderGameOverlay();

			// Only the black box is clipped to the reels; the clip is removed so the other sprites
			// can draw outside it.
			DrawUtils.SetClipRect(GetRectForAllReels(GetAppropriateReelSet()));

			pSprite_BlackBox.Update();
			pSprite_BlackBox.Draw();

			DrawUtils.UnSetClipRect();
			
			// Updating these never-drawn sprites each frame is what lets their queued timers and
			// sounds progress.
			pSprite_FiveOfAKindDummy.Update();
			pSprite_FiveOfAKindSoundTimer.Update();
			
			pSprite_FiveOfAKind.Update();
			pSprite_FiveOfAKind.Draw();

			pSprite_ClickToContinueDummy.Update();
			pSprite_ClickToContinue.Update();
			pSprite_ClickToContinue.Draw();
			
			pSprite_Retrigger.Update();
			pSprite_Retrigger.Draw();
		}
		#endregion
		
		#region Cleanup
		protected override void StopAllAnticipationSounds()
		{
			base.StopAllAnticipationSounds();
		}
		protected override float GetTransitionOutOfBonusRoundDuration()
		{
			return 10f;
		}
		public override float GetTransitionIntoFreeSpinsFadeDuration()
		{
			return 10f;
		}
		protected override float GetTransitionOutOfFreeSpinModeDuration()
		{
			return 10f;
		}
		protected override float GetTransitionOutOfFreeSpinsFadeDuration()
		{
			return 10f;
		}
		#endregion
		
		#region Helper Methods
		/// <summary>
		/// Ignores iSetID, so both sets share reel rects: reel 0 returns entry 20 at x 0.21953125,
		/// reel 4 entry 16. Any other ID gets a new rect (0, 0, 1, 1).
		/// </summary>
		protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
		{
			switch(iReelID)
			{
			case 0: 	return pRects_GPlusFiveByThreeCoords[20];
			case 1: 	return pRects_GPlusFiveByThreeCoords[19];
			case 2: 	return pRects_GPlusFiveByThreeCoords[18];
			case 3: 	return pRects_GPlusFiveByThreeCoords[17];
			case 4: 	return pRects_GPlusFiveByThreeCoords[16];
			default: 	return new PhantomRect(0,0,1,1);
			}
		}
		#endregion
	}
}

/*
 * Drives the custom bonus sequences of the Battleship slot: the free-spin transitions in and out,
 * missile launches at the ships, ship hit and sink animations, the win guarantee, and the Battle
 * Board pick game. Most steps are split into Init and Update pairs. An Init method queues timed
 * sprite and sound actions against the current time in milliseconds, or calls the next step
 * directly when insta spins are on. The matching Update method waits for a dummy timer sprite to
 * finish its queued actions and then calls CheckPayoutStatus to advance the bonus. Shared state
 * such as queueBattleshipPrize, queueShipPegPos, shipHit, shipHitTotals and the pick counters
 * carries data from one step to the next.
 */
using Phantom;
using P31RestKit;
using UnityEngine;
using RENNOTIA;
using System;
using Com.Dorneto.SG.Server.Foundation;

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
	public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
	{
		
		
		//////////////////////////CUSTOM BONUS//////////////////////////
		/////////////TRANS IN
		private void InitBonusTransIn()
		{
			// Every queued action below is offset from this single timestamp, so the relative
			// delays are what define the sequence.
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			//--------------------------
			///Update credits to match current bet per line
			int iNewPrizeValue = ((BattleshipColossalReelsMathModel)mathModel).GetBattleshipCredit(3);
			// Each mini-prize label shows the math model's credit for ship index 3 down to 0,
			// multiplied by the bet per line, e.g. 40 credits at 25 pennies per line shows 1000
			// pennies; the formatting flag changes when the bet per line is 100 or more.
			string sPrizeString1 = HydraUtil.GetFormattedNumberStringFromPennies(iNewPrizeValue * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			pSprite_MiniCarrier_Font.SetText(sPrizeString1);
			
			iNewPrizeValue = ((BattleshipColossalReelsMathModel)mathModel).GetBattleshipCredit(2);
			sPrizeString1 = HydraUtil.GetFormattedNumberStringFromPennies(iNewPrizeValue * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			pSprite_MiniBattleship_Font.SetText(sPrizeString1);
			
			iNewPrizeValue = ((BattleshipColossalReelsMathModel)mathModel).GetBattleshipCredit(1);
			sPrizeString1 = HydraUtil.GetFormattedNumberStringFromPennies(iNewPrizeValue * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			pSprite_MiniDestroyer_Font.SetText(sPrizeString1);
			
			iNewPrizeValue = ((BattleshipColossalReelsMathModel)mathModel).GetBattleshipCredit(0);
			sPrizeString1 = HydraUtil.GetFormattedNumberStringFromPennies(iNewPrizeValue * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
			pSprite_MiniPatrolBoat_Font.SetText(sPrizeString1);
			//---------------------------
			
			pSprite_BubblesParticle.QueueFade(fTime, 1f, 50f);
			pSprite_BubblesParticle.QueueStartAnimation(fTime);
			
			// The bubbles sound starts 500 ms after the bubble particles begin fading in.
			pSprite_BonusSounds.QueuePlaySound(fTime + 500f, pAssetMap_BCR.pSample_BONUS_END_BUBBLES);
			
			//bonus updates on free spin count
			iNumberOfSpinsRemaining = GetNumberOfFreeSpinsAwarded();
			// The spin counter is refreshed here, before the reels swap, so it already shows the
			// awarded count when the free-spin background appears.
			pSprite_RemainingSpinsFont.SetText(iNumberOfSpinsRemaining.ToString());
			
			// The background starts fading in 2500 ms from now, which matches the reel swap timer
			// below, so the new reels appear under the free-spin background.
			pSprite_FGBackground.QueueFade(fTime + 2500f, 1f, 250f);
			pSprite_FGBackground.StartAnimation();
			
			// With timers, the reels swap at 2500 ms and the state advances one second later; with
			// insta spins both run at once, in the same order.
			if (!bInstaSpinsEnabled)
			{
				HydraTime.StartTimer(2500f, false, -1, ChangeReelSetToFree);
				HydraTime.StartTimer(3500f, false, -1, UpdateBonusState);
			}
			else
			{
				ChangeReelSetToFree();
				UpdateBonusState();
			}
			
			pSlotCelebrationManager.StartFreeSpinMusic();
			
			// The ambient loop is queued at the start time with the loop flag set; it is faded out
			// again in InitBonusTransOut.
			pSprite_BonusSounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_AMBIENT_OCEAN_LOOP, true);
		}
		
		/////////////TRANS OUT
		private void InitBonusTransOut()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			
			// This mirrors the transition in: the background fades out at 2500 ms, the base reels
			// return at 2500 ms and the state advances at 3500 ms.
			if (!bInstaSpinsEnabled)
			{
				pSprite_FGBackground.QueueFade(fTime + 2500f, 0f, 10f);
				
				pSprite_BubblesParticle.QueueFade(fTime, 1f, 50f);
				pSprite_BubblesParticle.QueueStartAnimation(fTime);
				
				HydraTime.StartTimer(2500f, false, -1, ChangeReelSetToBase);
				HydraTime.StartTimer(3500f, false, -1, UpdateBonusState);
			}
			else
			{
				ChangeReelSetToBase();
				UpdateBonusState();
			}
			
			// This flag is set only after the insta-spins branch has already swapped the reels and
			// run the payout check; on the timer path those calls happen later and see the flag
			// set.
			bLeavingFreeSpins = true;
			
			// Fire button animations are hidden at once, so none is left on screen after free
			// spins end.
			EndFireButtonAnimations();
			
			
			pSlotCelebrationManager.StopFreeSpinMusic(10f);
			
			pSprite_BonusSounds.QueueFadeOutSound(fTime, 10f, pAssetMap_BCR.pSample_AMBIENT_OCEAN_LOOP);
			pSprite_BonusSounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_BATTLESHIP_BONUS_END);
			pSprite_BonusSounds.QueuePlaySound(fTime + 500, pAssetMap_BCR.pSample_BONUS_END_BUBBLES);
		}
		
		/// <summary>
		/// Chains the fire button animation frames for the main reel set and the colossal reel set,
		/// then the missile launch sprites, and queues the dummy bonus timer that UpdatePegLaunch
		/// waits on. With insta spins nothing is queued.
		/// </summary>
		public void InitPegLaunch()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// This is a running cursor: it moves forward by each segment's duration so that the
			// segments play back to back.
			float fMissileFadeTime = PhantomUtil.PhantomGetTimeMS();
			
			float fTextureFrameTimeOffset = 0.0f;
			
			// The fire button animations are keyed by the index of the last reel of each reel set,
			// which is the normal reel count minus one or the total reel count minus one.
			int iMainRS = (nNumberOfNormalReels - 1);
			int iColRS = (nNumberOfTotalReels - 1);
			
			// The launch sound is tied to the third fire button segment (index 2), not to the
			// first.
			int iSoundStart = 2;
			
			if (bFire_Main && !bInstaSpinsEnabled) {
				for (int i = 0; i < iNumFireButtonAnims; ++i)
				{
					pDict_FireButtonAnimations[iMainRS][i].QueueFade(fMissileFadeTime, 1f, 0f);
					pDict_FireButtonAnimations[iMainRS][i].QueueStartAnimation(fMissileFadeTime);
					
					if (i == 0)
					{
						// The button sound starts 500 ms before the first segment, so it leads the
						// animation.
						pSprite_BonusSounds.QueuePlaySound(fMissileFadeTime - 500, pAssetMap_BCR.pSample_BATTLESHIP_FIRE_BUTTON);//ANIM TIME
					}
					if (i == iSoundStart)
					{
						pSprite_BonusSounds.QueuePlaySound(fMissileFadeTime, pAssetMap_BCR.pSamples_FIRECRACKE_LAUNCHES[rwor_LaunchSounds.GetNextIndex()], false);
						// GetCurrentIndex returns the sample that GetNextIndex just picked, so the
						// fade-out 3000 ms later targets the same launch sound.
						pSprite_BonusSounds.QueueFadeOutSound(fMissileFadeTime + 3000f, 10f, pAssetMap_BCR.pSamples_FIRECRACKE_LAUNCHES[rwor_LaunchSounds.GetCurrentIndex()], false);
					}
					
					// Every segment except the last is hidden at the moment the next one starts,
					// so the final segment stays visible until the launch sprite takes over.
					fMissileFadeTime += pDict_FireButtonAnimations[iMainRS][i].GetAEComp().GetAnimationDuration();
					if (i != iNumFireButtonAnims - 1)
					{
						pDict_FireButtonAnimations[iMainRS][i].QueueFade(fMissileFadeTime, 0f, 0f);
					}
				}
				
				// The main launch starts when the main fire button chain ends. This offset is
				// reused below to place the colossal launch.
				fTextureFrameTimeOffset = fMissileFadeTime;
				pSprite_MissileLaunchMain.QueueFade(fTextureFrameTimeOffset, 1f, 0f);
				pSprite_MissileLaunchMain.QueueStartAnimation(fTextureFrameTimeOffset); // launch animation after both main and col animation runs, since the launch also turns main and col off
				pSprite_BonusSounds.QueuePlaySound(fTextureFrameTimeOffset, pAssetMap_BCR.pSample_BSHIP_LAUNCH_WATERSPROUT, false);    
			}
			
			if (bFire_Col && !bInstaSpinsEnabled) {
				// The colossal chain restarts from the original time, 500 ms later when both reel
				// sets fire, so the two chains overlap but are staggered.
				fMissileFadeTime = fTime;
				if (bFire_Main) {
					fMissileFadeTime += 500f;
				}
				
				for (int i = 0; i < iNumFireButtonAnims; ++i)
				{
					pDict_FireButtonAnimations[iColRS][i].QueueFade(fMissileFadeTime, 1f, 0f);
					pDict_FireButtonAnimations[iColRS][i].QueueStartAnimation(fMissileFadeTime);
					
					if (i == 0)
					{
						pSprite_BonusSounds.QueuePlaySound(fMissileFadeTime - 500, pAssetMap_BCR.pSample_BATTLESHIP_FIRE_BUTTON);//ANIM TIME
					}
					
					if (i == iSoundStart)
					{
						pSprite_BonusSounds.QueuePlaySound(fMissileFadeTime, pAssetMap_BCR.pSamples_FIRECRACKE_LAUNCHES[rwor_LaunchSounds.GetNextIndex()], false);
						pSprite_BonusSounds.QueueFadeOutSound(fMissileFadeTime + 3000f, 10f, pAssetMap_BCR.pSamples_FIRECRACKE_LAUNCHES[rwor_LaunchSounds.GetCurrentIndex()], false);
					}
					
					fMissileFadeTime += pDict_FireButtonAnimations[iColRS][i].GetAEComp().GetAnimationDuration();
					if (i != iNumFireButtonAnims - 1)
					{
						pDict_FireButtonAnimations[iColRS][i].QueueFade(fMissileFadeTime, 0f, 0f);
					}
				}
				
				// When both fire, the colossal launch waits one launch duration after the main
				// launch. For example, a main chain ending at T+2000 with a 1500 ms launch puts
				// the colossal launch at T+3500.
				if (bFire_Main)
				{
					fTextureFrameTimeOffset += pSprite_MissileLaunchCol.GetAEComp().GetAnimationDuration();
				}
				else
				{
					fTextureFrameTimeOffset = fMissileFadeTime;
				}
				
				pSprite_MissileLaunchCol.QueueFade(fTextureFrameTimeOffset, 1f, 0f);
				pSprite_MissileLaunchCol.QueueStartAnimation(fTextureFrameTimeOffset); // launch animation after both main and col animation runs, since the launch also turns main and col off
				pSprite_BonusSounds.QueuePlaySound(fTextureFrameTimeOffset, pAssetMap_BCR.pSample_BSHIP_LAUNCH_WATERSPROUT, false);
			}
			
			// The colossal launch duration is used as the launch length whichever reel set fired.
			float fMainLaunchDuration = pSprite_MissileLaunchCol.GetAEComp().GetAnimationDuration();
			
			if (!bInstaSpinsEnabled) {
				// The cursor holds the end of the last chain that ran (colossal if it fired,
				// otherwise main, otherwise the start time), so the timer completes one launch
				// plus 1250 ms after that.
				pSprite_DummyBonusTimer.QueueDummyAction(fMissileFadeTime + fMainLaunchDuration + 1250f, 1f);
			}
		}
		
		private void InitShipSinkTally() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			// -1 marks that no ship sinks; UpdateShipSinkTally checks for it before showing a
			// sunk-ship ambience.
			if (iNumShipsToSink < 1) {
				iShipToSink = -1;
			}
			
			if (queueShipToSink.Count > 0) {
				// Only one ship is taken per call, so each queued sink needs its own call. With
				// insta spins the prize is still consumed, but nothing is shown.
				BattleshipHitPrize tempBshipPrize = (BattleshipHitPrize)queueShipToSink.Dequeue();
				if (!bInstaSpinsEnabled) {
					iShipToSink = tempBshipPrize.iPrizeType;//used for the sunk background sprite
					
					pAssetMap_BCR.pSample_SPCH_YOUSUNKMY_RC1[tempBshipPrize.iPrizeType].Play();
					
					// Slot 0 of the tally entry is the animated container, slot 1 is the sink
					// animation and slot 2 is the win amount text.
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][0].SetFadeLevel(1f);//Container for both animations
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][0].StartAnimation();
					
					int iStartLayerIndex = 1;
					int iEndLayerIndex = 5;
					
					float t = fTime;
					
					// Layers 1 to 5 of the container start 500 ms apart, at T, T+500, and so on up
					// to T+2000.
					for (int layerTimeLoop = iStartLayerIndex; layerTimeLoop <= iEndLayerIndex; layerTimeLoop++) {
						PhantomSprite tempSpriteWithFade = pDict_BattleShipTally[tempBshipPrize.iPrizeType][0].GetAEComp().GetLayer(layerTimeLoop).GetReplacementSprite();
						tempSpriteWithFade.QueueStartAnimation(t);
						t += 0.5f * 1000;//these are seconds
					}
					
					pAssetMap_BCR.pSample_BSHIP_MAIN_SCREEN_PLACARD_AWARD.Play();
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][2].SetFadeLevel(1f);//WIN AMOUNT
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][2].SetText(HydraUtil.GetFormattedNumberStringFromPennies(tempBshipPrize.iPrizeValue * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
					
					pSprite_BonusSounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_BIGWIN_FIREWORK_LOOP, true);
					// The tally display is held for 5000 ms before the sink phase begins.
					fTime += 5 * 1000;
					
					//fade out the animation, and have the meter resume static
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][0].QueueFade(fTime, 0f, 10f);
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][0].QueueStopAnimation(fTime);
					
					//stop the animation on all the layers
					t = fTime;
					// The layers are stopped with the same 500 ms stagger, from T+5000 to T+7000,
					// so they stop in the order they started.
					for (int layerTimeLoop = iStartLayerIndex; layerTimeLoop <= iEndLayerIndex; layerTimeLoop++) {
						PhantomSprite tempSprite = pDict_BattleShipTally[tempBshipPrize.iPrizeType][0].GetAEComp().GetLayer(layerTimeLoop).GetReplacementSprite();
						tempSprite.QueueStopAnimation(t);
						t += 0.5f * 1000;//these are seconds
					}
					
					//SHIP SINK
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][1].QueueFade(fTime, 1f, 10f);
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][1].QueueStartAnimation(fTime);
					
					pSprite_BonusSounds.QueueFadeInSound(fTime, 10f, pAssetMap_BCR.pSample_SHIP_AWARD, false, 100);
					
					// The sink animation plays for one second: it fades in at T+5000 and fades out
					// at T+6000, and the win text fades out with it.
					fTime += 1 * 1000;
					
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][1].QueueFade(fTime, 0f, 10f);
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][1].QueueStopAnimation(fTime);
					
					//fade out win amount textbox
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][2].QueueFade(fTime, 0f, 10f);
					
					// At T+7000 the sink and text fades are queued a second time, and both sounds
					// fade out together.
					fTime += 1 * 1000;
					
					//used for ship sinking background animation
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][1].QueueFade(fTime, 0f, 10f);
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][1].QueueStopAnimation(fTime);
					
					//fade out win amount textbox
					pDict_BattleShipTally[tempBshipPrize.iPrizeType][2].QueueFade(fTime, 0f, 10f);
					
					//stop sink and firework sounds
					pSprite_BonusSounds.QueueFadeOutSound(fTime, 20f, pAssetMap_BCR.pSamples_BOAT_SINK[tempBshipPrize.iPrizeType]);
					pSprite_BonusSounds.QueueFadeOutSound(fTime, 20f, pAssetMap_BCR.pSample_BIGWIN_FIREWORK_LOOP, true);
					
					// The timers land at T+4000 for the sink-ship timer and at T+8000 for the
					// bonus timer, one second after the last queued fades.
					pSprite_DummySinkShipTimer.QueueDummyAction(fTime - 3 * 1000, 1f);
					pSprite_DummyBonusTimer.QueueDummyAction(fTime + 1 * 1000, 1f);
				}
			}
		}
		
		//when ship sinking for tally in FreeSpins
		private void UpdateShipSinkTally() {
			
			// Once the tally has finished, the state is advanced first; the same completed timer
			// then also gates the sunk-ship ambience below.
			if (pSprite_DummyBonusTimer.ActionsComplete()) {
				CheckPayoutStatus();
			}
			
			if (pSprite_DummyBonusTimer.ActionsComplete() && iShipToSink != -1) {
				
				int iStartLayerIndex = 11;//BFS_B_SK
				
				// Background layer 11 takes the ambience sprite for the sunk ship, which plays for
				// 3000 ms and then stops.
				pSprite_FGBackground.GetAEComp().GetLayer(iStartLayerIndex).SetReplacementSprite(pSprite_SunkAmbienceShips[iShipToSink]);
				pSprite_SunkAmbienceShips[iShipToSink].SetFadeLevel(1f);
				pSprite_SunkAmbienceShips[iShipToSink].StartAnimation();
				
				float fTime = PhantomUtil.PhantomGetTimeMS();
				pSprite_SunkAmbienceShips[iShipToSink].QueueStopAnimation(fTime + 3 * 1000f);
			}
		}
		
		/// <summary>
		/// Hides and stops every fire button segment on both reel sets at once, with no fade.
		/// </summary>
		public void EndFireButtonAnimations() {
			int iMainRS = (nNumberOfNormalReels - 1);
			int iColRS = (nNumberOfTotalReels - 1);
			
			for (int i = 0; i < iNumFireButtonAnims; ++i) {
				pDict_FireButtonAnimations[iMainRS][i].SetFadeLevel(0f);
				pDict_FireButtonAnimations[iMainRS][i].StopAnimation();
				
				pDict_FireButtonAnimations[iColRS][i].SetFadeLevel(0f);
				pDict_FireButtonAnimations[iColRS][i].StopAnimation();
			}
		}
		
		/// <summary>
		/// Timer callback used by the bonus transitions to advance the bonus state after the reel
		/// swap.
		/// </summary>
		public void UpdateBonusState()
		{
			CheckPayoutStatus();
		}
		
		/// <summary>
		/// Polled each update. Once the dummy timer is done, a mouse release, or insta spins,
		/// dismisses the touch-to-continue prompt and advances the state.
		/// </summary>
		public void UpdateTouchToContinue()
		{
			if (pSprite_DummyBonusTimer.ActionsComplete())
			{
				if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
				{
					float currTime = PhantomUtil.PhantomGetTimeMS();
					pAssetMap_BCR.pSample_BONUS_START_BUTTON.Play(100f);
					currTime += 1000f;
					
					// The prompt fades out 2000 ms after the touch, over 500 ms.
					pSprite_BSSpinsTouchToContinue.QueueFade(currTime + 1000f, 0f, 500f);
					// The queue is cleared before the intro-loop fade-out is added, so the
					// fade-out is kept and any pending bonus sounds are dropped.
					pSprite_BonusSounds.ClearActionsQueue();
					pSprite_BonusSounds.QueueFadeOutSound(currTime, 300f, pAssetMap_BCR.pSample_BONUS_INTRO_LOOP);
					
					CheckPayoutStatus();
				}
			}
		}
		
		//////////////////////////HELPER FUNCTIONS//////////////////////////
		public void ChangeReelSetToFree()
		{
			// Landing animations are cleared first, so none is left on the base reels when they
			// are hidden.
			ClearBonusLandingAnimations();
			
			//turn off base reels
			pListReelSets[(int)BCR_Constants.REELSET.BASE].SetIsActive(false);
			pListReelSets[(int)BCR_Constants.REELSET.BASE].SetIsVisible(false);
			pListReelSets[(int)BCR_Constants.REELSET.BASE].SetDoBroadcastLineInfo(false);
			
			// The bonus reels get random stops before they are shown, so they don't appear with
			// their old symbols.
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].RandomizeReels();
			//turn on bonus reels
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].SetIsActive(true);
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].SetIsVisible(true);
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].SetDoBroadcastLineInfo(true);
			
		}
		
		public void ChangeReelSetToBase()
		{
			// The heat meter is reinitialised as the reels return to the base game.
			bGoingToFreeSpins = false;
			InitHeatMeter();
			
			//turn on base reels
			pListReelSets[(int)BCR_Constants.REELSET.BASE].SetIsActive(true);
			pListReelSets[(int)BCR_Constants.REELSET.BASE].SetIsVisible(true);
			pListReelSets[(int)BCR_Constants.REELSET.BASE].SetDoBroadcastLineInfo(true);
			// This runs after the base reels are active again, because it works from the base
			// reels.
			PlayBonusSymbolAnimations(true);//this will repopulate the pListBonusSymbols
			
			//turn off bonus reels
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].EndPaylineCycle(true);
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].SetIsActive(false);
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].SetIsVisible(false);
			pListReelSets[(int)BCR_Constants.REELSET.BONUS].SetDoBroadcastLineInfo(false);
		}

		/// <summary>
		/// No per-frame work is needed while transitioning in; the timers started in
		/// InitBonusTransIn drive this stage.
		/// </summary>
		private void UpdateBonusTransIn()
		{
		}
		
		/// <summary>
		/// Once the launch timer completes, plays a hit on each queued ship prize, 500 ms apart,
		/// records the hits, and schedules ReturnShipsToIdle.
		/// </summary>
		private void UpdatePegLaunch()
		{
			if (pSprite_DummyBonusTimer.ActionsComplete()) {
				BattleshipHitPrize bShipPrizeHit;
				float fTime = PhantomUtil.PhantomGetTimeMS();
				
				bool bShipReset = false;
				float fHitAnimPosMult = 0.0f;
				// A snapshot is taken before dequeuing, so the first two prizes can still be
				// compared after the queue has been drained.
				BattleshipHitPrize[] bshipHitPrizeArray = queueBattleshipPrize.ToArray();

				while (queueBattleshipPrize.Count > 0) {
					int bshipHitPrizeCount = queueBattleshipPrize.Count;
					bShipPrizeHit = (BattleshipHitPrize)queueBattleshipPrize.Dequeue();
					
					
					// A count of 2 before dequeuing means two prizes were queued for this launch.
					// If both hit one ship that was still at -1, the first entry only moves it to
					// 0 and the second entry plays the hit. If the ships differ and the first is
					// below zero, that entry is skipped and a reset is flagged.
					if (bshipHitPrizeCount == 2) { // check if both feautres hit the same ship
						if (bshipHitPrizeArray[0].iPrizeType == bshipHitPrizeArray[1].iPrizeType) {	// yes they hit the same ship
							if (shipHitTotals[bShipPrizeHit.iPrizeType] == -1) {   //  ship was not hit prior to queue load
								shipHitTotals[bShipPrizeHit.iPrizeType] = 0;
								continue;
							}
						} else { // they are different ship, but the 'next one' seems to be already sunk
							if (shipHitTotals[bShipPrizeHit.iPrizeType] < 0) {	// next one hit is a sunk ship
								bShipReset = true;
								continue;
							}
						}
					}
					
					if (shipHitTotals[bShipPrizeHit.iPrizeType] < 0) {   // next one hit is a sunk ship
						bShipReset = true;
					} else {
						// The attack layer for this hit is the ship's fourth starting index plus
						// the hits recorded so far. For example, a start of 10 with one prior hit
						// enables layer 11.
						int iHitSpriteFrameNum = pDict_ShipStartingFrameNums[bShipPrizeHit.iPrizeType][3] + shipHit[bShipPrizeHit.iPrizeType];
						pDict_ShipAnimations[bShipPrizeHit.iPrizeType][AniShip.IDLE].GetAEComp().SetLoopFlag(false);
						int iAttachLayerIndex = GetFGShipBackgroundAttachLayer(bShipPrizeHit.iPrizeType);
						pSprite_FGBackground.GetAEComp().GetLayer(iAttachLayerIndex).SetReplacementSprite(pDict_ShipAnimations[bShipPrizeHit.iPrizeType][AniShip.ATTACK]);
						pDict_ShipAnimations[bShipPrizeHit.iPrizeType][AniShip.ATTACK].GetAEComp().SetLayerDisabled(iHitSpriteFrameNum, false);
	
						PhantomSprite hitPhantomSprite = pDict_ShipAnimations[bShipPrizeHit.iPrizeType][AniShip.ATTACK].GetAEComp().GetLayer(iHitSpriteFrameNum).GetReplacementSprite();
						// The hit sprite is rewound to frame 0, so a repeated hit plays its full
						// animation.
						hitPhantomSprite.GetAEComp().SetCurrentFrame(0);  //need to do this because we want all attack anims to play entirely
						hitPhantomSprite.QueueStartAnimation(fTime + fHitAnimPosMult);
						
						// Impact sounds are queued 300 ms and 600 ms after the hit starts. A
						// second hit starts 500 ms later, so its sounds land at 800 ms and 1100
						// ms.
						pSprite_BonusSounds.QueuePlaySound(fTime + fHitAnimPosMult + 300.0f, pAssetMap_BCR.pSample_MISSILE_HIT1);
						pSprite_BonusSounds.QueuePlaySound(fTime + fHitAnimPosMult + 600.0f, pAssetMap_BCR.pSample_MISSILE_HITS[rwor_MissileHitSounds.GetNextIndex()]);
						shipHit[bShipPrizeHit.iPrizeType]++;
						// The ship type is recorded so that ReturnShipsToIdle knows which ships to
						// restore.
						queueShipPegPos.Enqueue(bShipPrizeHit.iPrizeType);
	
						if (queueBattleshipPrize.Count == 0) {
							bShipReset = true;
						}
						
						fHitAnimPosMult += 500f;
					}
				}
				
				// The 2000 ms delay lets the hit animations play out before the ships are switched
				// back.
				if (bShipReset) {
					if (!bInstaSpinsEnabled) {
						HydraTime.StartTimer(2000f, false, -1, ReturnShipsToIdle);  // wait for both hit animations to end
					} else {
						ReturnShipsToIdle();
					}
				}
				
				// Both fire flags are cleared, so the next launch starts without either reel set
				// marked to fire.
				bFire_Main = false;
				bFire_Col = false;
			}
		}
		
		/// <summary>
		/// Rewinds each hit ship to its idle state, enables the damage layers that match its hit
		/// count, swaps in the sink or idle animation, and then advances the payout state.
		/// </summary>
		private void ReturnShipsToIdle() {
			int i = 0;
			// These indexes never change, so the duplicate check always compares the first two
			// ships recorded.
			int j = 1;
			int[] shipPosArray = queueShipPegPos.ToArray();
			
			
			while (queueShipPegPos.Count > 0) {
				int shipType = (int)queueShipPegPos.Dequeue();
				pDict_ShipAnimations[shipType][AniShip.IDLE].SetCurrentTileToFinalFrame(); // this is for when the hit animation was cut short during the rapid fire
				// For each of animations 0 to 2, the starting frame numbers hold a pair of entries
				// at k*2 and k*2+1, and both are enabled at offset frameNum-1.
				for (int k = 0; k < 3; k += 1) {
					int iststIdle = k * 2;
					int iststAtk = iststIdle + 1;
					int frameNum = 0;
					// When the same ship was hit twice and another entry remains, the first pass
					// uses one hit fewer; the last pass uses the full count. For example, with two
					// hits the first pass enables offset 0 and the second enables offset 1.
					if (queueShipPegPos.Count > 0 && shipPosArray[i] == shipPosArray[j]) {
						frameNum = shipHit[shipType] - 1;
					} else {
						frameNum = shipHit[shipType];
					}
					int AtkFrameNum = pDict_ShipStartingFrameNums[shipType][iststIdle] + frameNum - 1;
					pDict_ShipAnimations[shipType][k].GetAEComp().SetLayerDisabled(AtkFrameNum, false);
					AtkFrameNum = pDict_ShipStartingFrameNums[shipType][iststAtk] + frameNum - 1;
					pDict_ShipAnimations[shipType][k].GetAEComp().SetLayerDisabled(AtkFrameNum, false);
				}
				
				pDict_ShipAnimations[shipType][AniShip.IDLE].GetAEComp().SetLoopFlag(true);
				int iAttachLayerIndex = GetFGShipBackgroundAttachLayer(shipType);
				
				// A hit total of 0 means the ship is sunk, so it gets the sink animation and
				// sound; any other total returns it to its looping idle animation.
				if (shipHitTotals[shipType] == 0) {
					pSprite_FGBackground.GetAEComp().GetLayer(iAttachLayerIndex).SetReplacementSprite(pDict_ShipAnimations[shipType][AniShip.SINK]);
					pSprite_BonusSounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_BCR.pSamples_BOAT_SINK[shipType]);
				} else {
					pSprite_FGBackground.GetAEComp().GetLayer(iAttachLayerIndex).SetReplacementSprite(pDict_ShipAnimations[shipType][AniShip.IDLE]);
				}
				pSprite_FGBackground.GetAEComp().GetLayer(iAttachLayerIndex).StartAnimating();
			}
			
			//check for payout
			CheckPayoutStatus();

		}
		
		/// <summary>
		/// Maps a ship type to its attach layer on the free-spin background: big ship to 1, medium
		/// to 2, carrier to 3 and small to 4. Any other value returns -1.
		/// </summary>
		private int GetFGShipBackgroundAttachLayer(int iShip) {
			int iAttachLayerIndex = -1;
			
			switch (iShip) {
			case (int)BCR_Constants.PEG_TYPE.BIG_SHIP:
				iAttachLayerIndex = 1;
				break;
			case (int)BCR_Constants.PEG_TYPE.SMALL_SHIP:
				iAttachLayerIndex = 4;
				break;
			case (int)BCR_Constants.PEG_TYPE.MED_SHIP:
				iAttachLayerIndex = 2;
				break;
			case (int)BCR_Constants.PEG_TYPE.CARRIER:
				iAttachLayerIndex = 3;
				break;
			}
			
			return iAttachLayerIndex;
		}


		/// <summary>
		/// These empty overrides replace the base class versions; neither calls the base
		/// implementation.
		/// </summary>
		public override void CalibrateFreeSpins()
		{	
		}
		
		public override void CalibrateNormalSpins()
		{
		}
		
		/// <summary>
		/// Runs once, when no free spins remain. If the guarantee check fails, one more free spin
		/// is added; if it passes, the trans-out is pushed to the front of the bonus queue.
		/// </summary>
		private void InitWinGuarantee() {
			if (m_iNumberOfFreeSpins == 0 && !bHaveCheckedWinGuarantee) {
				bHaveCheckedWinGuarantee = true;
				
				if (!WinBonusGuarantee()) {
					//add 1 free spin and transition out.
					AdjustNumberOfFreeSpins(1, true);
					pSprite_RemainingSpinsFont.SetText(m_iNumberOfFreeSpins.ToString());
					
					float fTime = PhantomUtil.PhantomGetTimeMS();
					// UpdateWinGuarantee polls this 1600 ms timer and then advances the state.
					pSprite_BonusTimer.QueueDummyAction(fTime + 1600f, 1f);	//transition time plus to prevent top dollar
				} else {
					//physical free spins awarded, turn off trans out, force exit
					PhantomArrayList<BonusInformation> qmFeature = GetRelevantTaskQueue();
					
					//transAway
					AddBonusToFrontOfBonusQueue(GetTransOutBonusInformation(), qmFeature);
				}
			}
		}
		
		private void UpdateWinGuarantee() {
			if (pSprite_BonusTimer.ActionsComplete()) {
				CheckPayoutStatus();
			}
		}
		
		//////////////////////////BATTLE BOARD BONUS//////////////////////////
		private void InitBattleBoardBonus() {
			// The totals and the multiplier flag are reset on entry, so nothing carries over from
			// a previous board.
			bMultiplierWasAdded = false;
			lBattleBoardTotalCreditWinAmount = 0;
			lBattleBoardCreditWinAmountAppliedSoFar = 0;
			
			pSprite_BattleBoardBackground = (PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_BoardBkg_AECompData.Clone(), new PhantomPoint(), 1f));
			
			AnimatingAEComposition battleBoardIntroAEComp = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_PickIntro_AECompData.Clone();
			// Layer 14 holds the board background, layer 10 the pick-a-tile loop, layer 12 the
			// picks counter and layer 8 the multiplier tile. The texture index is nTotalMultiplier
			// minus one, so the multiplier must be at least 1.
			battleBoardIntroAEComp.ReplaceLayerWithPhantomSprite(14, pSprite_BattleBoardBackground, false);
			battleBoardIntroAEComp.ReplaceLayerWithPhantomSprite(10, pSprite_BattleBoard_PickATile_Loop, false);
			battleBoardIntroAEComp.ReplaceLayerWithPhantomSprite(12, pSprite_BattleBoardPicksRemainingFont, false);
			
			PhantomSprite texturingSprite = PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(), 1f);
			battleBoardIntroAEComp.ReplaceLayerWithPhantomSprite(8, texturingSprite, false); // 'X' tile
			
			// The intro first stops at frame 56. AttachSelectedTile later plays frames 56 to 61
			// and then 61 to 66 as extra picks are added.
			battleBoardIntroAEComp.SetEndFrame(56);
			
			pSprite_BattleBoard_PickIntro = (PhantomSpriteFactory.CreateAnimatingAECompSprite(battleBoardIntroAEComp, GetCenterOfScreen(), 0f));
			
			// Each board starts with three picks. The plus-one and applied-prize counters start
			// from zero.
			nTotalPicksAllowed = 3;
			nTotalPicksRemaining = (int)nTotalPicksAllowed;
			nPlusOnePicksSelected = 0;
			nNumberOfPrizesApplied = 0;
			pSprite_BattleBoardPicksRemainingFont.SetText(nTotalPicksRemaining.ToString());

			float fTime = PhantomUtil.PhantomGetTimeMS();
			float trueBattleTransitionTime = 0f;
			// After a previous trans-out, setup waits for the exit animation of pick count 3 to
			// finish; otherwise, or with insta spins, it runs at once.
			if (bBattleBoardHadToTransOut) { // for quick share
				bBattleBoardHadToTransOut = false;
				trueBattleTransitionTime = pDict_BattleBoardNumberOfPicksToExitSprite[3].GetAnimatingComposition().GetAnimationDuration();
				if (!bInstaSpinsEnabled) {
					HydraTime.StartTimer(trueBattleTransitionTime, false, -1, SetupBattleBoardSpinEnterAndExit);
				} else {
					SetupBattleBoardSpinEnterAndExit();
				}
			} else {
				SetupBattleBoardSpinEnterAndExit();
			}
			
			// If there was no trans-out, a default gap of 1000 ms is used.
			if (trueBattleTransitionTime == 0f) {
				trueBattleTransitionTime = 1 * 1000;
			}
			
			float iTotalAnimationDuration = trueBattleTransitionTime;
			
			fTime += trueBattleTransitionTime;
			// With no trans-out, the appear sound plays at T+1000 and the intro fades in at
			// T+1500. The open sound follows at T+2667 and the music at T+3667. The buttons are
			// created 500 ms plus the intro duration after the transition gap.
			if (!bInstaSpinsEnabled) {
				HydraTime.StartTimer(1 * 1000, false, -1, StopSpinMusicForBattleBoard);
				
				pSprite_Sounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_BATTLEBOARD_APPEAR);
				fTime += 0.5f * 1000;
				iTotalAnimationDuration += 0.5f * 1000;
				pSprite_BattleBoard_PickIntro.QueueFade(fTime, 0f, 1f, 0f);
				pSprite_BattleBoard_PickIntro.QueueStartAnimation(fTime);
				pSprite_BattleshipLogo.QueueFade(fTime, 1f, 0f, 1000f);//ANIM TIME
				fTime += 1167f;
				pSprite_Sounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_BATTLEBOARD_OPEN);
				fTime += 1 * 1000;
				iTotalAnimationDuration += pSprite_BattleBoard_PickIntro.GetAnimatingComposition().GetAnimationDuration();;
				
				pSprite_Sounds.QueueFadeInSound(fTime, 10f, pAssetMap_BCR.pSample_BATTLEBOARD_MUSIC, true, 100);
				
				HydraTime.StartTimer(iTotalAnimationDuration, false, -1, InitBattleBoardButtons);
			} else {
				//QuickShare
				InitBattleBoardButtons();
			}
			
			// The substate is switched at once, while the timers above are still pending.
			SwitchToSubstate((int)BCR_Constants.BONUS.STORY_BOARD_TRANS);
		}
		
		private void StopSpinMusicForBattleBoard() {
			StopStoryboardMusic(500);
		}
		
		private void InitBattleBoardButtons() {
			// All three lists are cleared, so a new board starts with no buttons, selections or
			// overlays from the previous one.
			pList_BattleBoardButtons.Clear();
			pList_BattleBoardButtonsSelected.Clear();
			pList_BattleBoardSpinExitsOverlays.Clear();
			
			HydraPhantomButton battleBoardButton;
			int iBattleBoardCoordsOffset = (int)BCR_Constants.COORDS.BATTLE_BOARD_0;
			// The 20 tiles take consecutive coordinate rects starting at BATTLE_BOARD_0. Each
			// event ID equals the tile's index in the list, which is how click handling finds the
			// button again.
			for (int i = 0; i < 20; ++i) {
				PhantomRect coords = new PhantomRect();
				coords = pAssetMap_BCR.pCoords.GetRect(iBattleBoardCoordsOffset);
				battleBoardButton = new HydraPhantomButton(coords, coords.Center(), null, null, null, null);
				
				battleBoardButton.onClickEventHandler = BattleBoardButtonClicked;
				battleBoardButton.SetEventID(i);
				battleBoardButton.SetEnabled(true);
				battleBoardButton.SetVisible(true);
				pList_BattleBoardButtons.Add(battleBoardButton);
				
				++iBattleBoardCoordsOffset;
			}
		}
		
		private void BattleBoardButtonClicked(ButtonEvent e)
		{
			nSelectedButtonId = e.eventID;
			
			pList_BattleBoardButtonsSelected.Add(nSelectedButtonId);
			// The prize comes from the math prize list in order, not from the tile that was
			// touched.
			selectedPrize = GetNextMathPrize();
			int t = selectedPrize.iPrizeType;
			nTotalPicksRemaining--;
			
			pSprite_BattleBoardPicksRemainingFont.SetText(nTotalPicksRemaining.ToString());
			// The picked tile is disabled, so it can't be picked again.
			pList_BattleBoardButtons[nSelectedButtonId].SetEnabled(false);
			
			pDict_BattleBoardTileTypeToNumberOfTilesSelected[t]++;
			
			SwitchToSubstate((int)BCR_Constants.BONUS.STORY_BOARD_SELECTION);
		}
		
		/// <summary>
		/// Fills every unpicked tile with the next prizes from the math list, continuing after the
		/// picked ones, then resets the list.
		/// </summary>
		private void RevealUnselectedPicks()
		{
			float fTime = PhantomUtil.PhantomGetTimeMS();
			for (int i = 0; i < 20; ++i)
			{
				if (!pList_BattleBoardButtonsSelected.Contains(i))
				{
					BattleShipPickemPrize revealedPrize = GetNextMathPrize();
					int iPrizeId = revealedPrize.iPrizeType;
					PhantomSprite revealedSprite = GetBattleBoardRevealAnimation(revealedPrize, false, true);
					// The start and end frames are both set to the prize's end frame, so the tile
					// shows its final reveal frame without animating.
					revealedSprite.GetAEComp().SetStartFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[iPrizeId]);
					revealedSprite.GetAEComp().SetEndFrame(pDict_BattleBoardPrizeIdToAECompEndFrame[iPrizeId]);
					
					revealedSprite.QueueFade(fTime, 0f, 1f, 0f);
					revealedSprite.QueueStartAnimation(fTime);
					
					pSprite_BattleBoardBackground.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardBackgroundAttachLayers[i], revealedSprite, false);
				}
			}

			// The reset comes after every tile has drawn its prize, so the reveal uses up the rest
			// of the list first.
			prizeListFromMath.Reset();
		}
		
		/// <summary>
		/// Places the picked prize in slot nTotalPicksMade of the intro and of the 4-, 5- and
		/// 6-slot enter and exit compositions that still have room for that slot.
		/// </summary>
		private void AttachSelectedTile(PhantomSprite spinsEnterSprite, PhantomSprite spinsExitSprite, float fTime)
		{
			pSprite_BattleBoard_PickIntro.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardIntroPrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
			
			// Picks 0 to 3 fit every variant. Pick 4 fits only the 5- and 6-slot variants and
			// plays intro frames 56 to 61. Later picks fit only the 6-slot variant and play frames
			// 61 to 66, each 500 ms after the pick.
			if (nTotalPicksMade < 4)
			{
				pSprite_BattleBoard_SpinsEnter4.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsEnter4PrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
				pSprite_BattleBoard_SpinsEnter5.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsEnter5PrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
				pSprite_BattleBoard_SpinsEnter6.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsEnter6PrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
				
				pSprite_BattleBoard_SpinsExit4.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsExit4PrizeLayersInOrder[nTotalPicksMade], spinsExitSprite, false);
				pSprite_BattleBoard_SpinsExit5.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsExit5PrizeLayersInOrder[nTotalPicksMade], spinsExitSprite, false);
				pSprite_BattleBoard_SpinsExit6.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsExit6PrizeLayersInOrder[nTotalPicksMade], spinsExitSprite, false);
			}
			else if (nTotalPicksMade == 4)
			{
				pSprite_BattleBoard_SpinsEnter5.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsEnter5PrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
				pSprite_BattleBoard_SpinsEnter6.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsEnter6PrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
				pSprite_BattleBoard_PickIntro.GetAEComp().SetStartFrame(56);
				pSprite_BattleBoard_PickIntro.GetAEComp().SetEndFrame(61);
				pSprite_BattleBoard_PickIntro.QueueStartAnimation(fTime + 0.5f * 1000);
				
				pSprite_BattleBoard_SpinsExit5.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsExit5PrizeLayersInOrder[nTotalPicksMade], spinsExitSprite, false);
				pSprite_BattleBoard_SpinsExit6.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsExit6PrizeLayersInOrder[nTotalPicksMade], spinsExitSprite, false);
			}
			else
			{
				pSprite_BattleBoard_SpinsEnter6.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsEnter6PrizeLayersInOrder[nTotalPicksMade], spinsEnterSprite, false);
				pSprite_BattleBoard_PickIntro.GetAEComp().SetStartFrame(61);
				pSprite_BattleBoard_PickIntro.GetAEComp().SetEndFrame(66);
				pSprite_BattleBoard_PickIntro.QueueStartAnimation(fTime + 0.5f * 1000);
				
				pSprite_BattleBoard_SpinsExit6.GetAEComp().ReplaceLayerWithPhantomSprite(pList_BattleBoardSpinsExit6PrizeLayersInOrder[nTotalPicksMade], spinsExitSprite, false);
			}
		}
	}
}

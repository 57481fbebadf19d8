/*
 * Runs the jackpot wheel and box pick bonus steps of this slot game, plus the per-spin reset and
 * the post-spin setup. Each bonus step pairs an Enter method with an Update method. The Enter
 * method queues fades, animations and sounds at times measured from startTime and often ends by
 * queuing an action on pSprite_BonusDummyAction. The Update method polls that queue and switches
 * to the next numbered substate once it completes. Shared fields carry results between steps:
 * iJPWheelLandingSpot picks the badge, lJPWheelWinAmount and lBoxWinAmount feed the tallies and
 * m_i64BonusWinAmount. The skill-stop overrides hold the reels while the mystery precog set up
 * after a spin is running.
 */
using System.Collections.Generic;

using UnityEngine;
using SlotGameScripting;
using HydraSlot;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel
{
	public partial class AlreVelSlotGame : HydraReelSlotGame 
	{
		
		
		/// <summary>
		/// Waits for a press-and-release on the jackpot wheel, then clears the press-to-spin
		/// visuals and moves to substate 303. The vertical direction of the drag decides which way
		/// the wheel turns.
		/// </summary>
		private void UpdateJPWheelPressToSpinSubstate()
		{
			if(PhantomUtil.IsMouseButtonDown())
			{
				bMouseButtonDown = true;
				pDownPoint = PhantomUtil.GetCurrentMouseCoord();
			}
			// && binds tighter than ||, so when bInstaSpinsEnabled is set this block runs on every
			// update without any press. Otherwise it needs a release while bPressToSpin is set and
			// after a press recorded above.
			if(PhantomUtil.IsMouseButtonUp() && bPressToSpin && bMouseButtonDown || bInstaSpinsEnabled)
			{
				pUpPoint= PhantomUtil.GetCurrentMouseCoord();
				bMouseButtonDown = false;
				// Screen y is compared from press to release. For example, down at y 300 and up at
				// y 200 gives 100, which is above 0 and sets bBackwards. A zero or negative value
				// spins forwards.
				float moveDirection = pDownPoint.y - pUpPoint.y;
				if(moveDirection > 0)
				{
					bBackwards = true;
				}
				else
				{
					bBackwards = false;
				}
				float startTime = PhantomUtil.PhantomGetTimeMS();
				pSprite_JPWheel_PressToSpinIntro.StopAnimation();
				pSprite_JPWheel_PressToSpinIntro.SetFadeLevel(0.0f);
				
				pSprite_JPWheel_PressToSpinLoop.ClearActionsQueue();
				pSprite_JPWheel_PressToSpinLoop.StopAnimation();
				pSprite_JPWheel_PressToSpinLoop.SetFadeLevel(0.0f);
				
				pSprite_JPWheel_PressToSpinSideParticle.ClearActionsQueue();
				pSprite_JPWheel_PressToSpinSideParticle.KillParticles();
				pSprite_JPWheel_PressToSpinSideParticle.StopAnimation();
				pSprite_JPWheel_PressToSpinSideParticle.SetFadeLevel(0.0f);
				
				// Queues the wait-loop sample to fade out at once, so it does not overlap the spin
				// sounds queued when the spin substate is entered.
				pSprite_BonusDummySound.QueueFadeOutSound( startTime, 10.0f, pAssetMap.pSample_Kooza_JPWheel_WaitLoop, false );
				pAssetMap.pSample_Kooza_Wheel_Touch.Play();
				
				SwitchToSubstate(303);
				// Clearing bPressToSpin after the switch means a later release in this substate
				// cannot start a second spin.
				bPressToSpin = false;
			}
		}
		/// <summary>
		/// Plays the wheel spin animation and schedules the stop sounds and the winning badge.
		/// Everything is timed from the animation length, so a longer animation shifts all of the
		/// cues with it.
		/// </summary>
		private void EnterJPWheelSpinSubstate(float startTime)
		{
			float bufferDelay = 2000.0f;
			float totalDuration = pSprite_JPWheel_Spin.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
			// A backwards spin rebuilds the strip for the landing spot in reverse and flips the
			// sprite vertically, so the same animation appears to turn the other way.
			if(bBackwards)
			{
				SetupJPWheelStrip(iJPWheelLandingSpot, true);
				pSprite_JPWheel_Spin.SetVerticalFlip(true);
			}
			else
			{
				pSprite_JPWheel_Spin.SetVerticalFlip(false);
			}
			pSprite_JPWheel_Spin.StartAnimation();		
			int badge = GetJPWheelBadgeType(iJPWheelLandingSpot);
			
			pSprite_BonusDummySound.QueueFadeInSound( startTime, 10.0f, pAssetMap.pSample_Kooza_JPWheel_SpinUp1, false, 100 );
			// Both stop sounds start exactly at the end of the animation. For example, with a 6000
			// ms animation they play at startTime + 6000, and the spin-up loop fades out 100 ms
			// earlier, at +5900.
			pSprite_BonusDummySound.QueueFadeInSound( startTime + totalDuration, 10.0f, pAssetMap.pSample_Kooza_JPWheel_Stop, false, 100 );
			pSprite_BonusDummySound.QueueFadeInSound( startTime + totalDuration, 10.0f, pAssetMap.pSamples_Kooza_JPReelStop[badge], false, 100 );
			
			pSprite_BonusDummySound.QueueFadeOutSound( startTime + totalDuration - 100.0f, 10.0f, pAssetMap.pSample_Kooza_JPWheel_SpinUp1, false );
			float fadeTime = 4000.0f;
			pSprite_BonusDummySound.QueueFadeOutSound( startTime + totalDuration - fadeTime, 10.0f, pAssetMap.pSamples_Kooza_JPReelStop[badge], false );
			if(bBackwards)
			{
				// The badge position depends on direction: coordinate 25 for backwards spins and
				// 26 for forward spins.
				pSprites_JPWheel_Winning_Badges[badge].SetMidPosition(pAssetMap.pCoords.GetMidPoint(25));
			}
			else
			{
				pSprites_JPWheel_Winning_Badges[badge].SetMidPosition(pAssetMap.pCoords.GetMidPoint(26));
			}
			if(!bInstaSpinsEnabled)
			{
				// The badge fades in bufferDelay (2000 ms) after the wheel stops. totalDuration is
				// then raised by 4000 so that the dummy action finishes later. For example, a 6000
				// ms spin shows the badge at +8000 and completes the step at +12000.
				pSprites_JPWheel_Winning_Badges[badge].QueueFade(startTime + totalDuration + bufferDelay, 0.0f, 1.0f, 0.0f);
				pSprites_JPWheel_Winning_Badges[badge].QueueStartAnimation(startTime + totalDuration + bufferDelay);
				totalDuration += 4000.0f;
				pSprite_BonusDummyAction.QueueDummyAction(startTime + totalDuration + bufferDelay, 1.0f);
			}
		}
		
		/// <summary>
		/// Advances to substate 304 only once the dummy action queued on entry has completed. In
		/// insta mode no action is queued on entry.
		/// </summary>
		private void UpdateJPWheelSpinSubstate()
		{
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(304);
			}
		}	
		/// <summary>
		/// Shows the jackpot tally for the winning badge and counts two font displays up to
		/// lJPWheelWinAmount over 4000 ms.
		/// </summary>
		private void EnterJPWheelTallySubstate(float startTime)
		{
			float tallyAnimTime = 4000.0f;
			int badge = GetJPWheelBadgeType(iJPWheelLandingSpot);
			if(!bInstaSpinsEnabled)
			{
				pSprite_BonusDummySound.QueueFadeInSound( startTime, 10.0f, pAssetMap.pSample_Kooza_JPWheel_TransOut_Tally, false, 100 );
				pSprite_BonusDummySound.QueueFadeInSound( startTime, 10.0f, pAssetMap.pSample_Kooza_JPWheel_TransOut, false, 100 );
				pSprite_BonusDummySound.QueueFadeOutSound( startTime + tallyAnimTime, 10.0f, pAssetMap.pSample_Kooza_JPWheel_TransOut_Tally, false );
				pSprites_JPWheel_Static_Tally[badge].QueueFade(startTime, 0.0f, 1.0f, 0.0f);
				pSprite_JPTallyParticle.QueueFade(startTime, 0.0f, 1.0f, 0.0f);
				pSprite_JPTallyParticle.QueueStartAnimation(startTime);
				// Each badge owns a pair of tally fonts at indices badge*2 and badge*2+1. For
				// example, badge 2 uses fonts 4 and 5.
				pFonts_JPTallies[badge * 2].QueueFade( startTime, 0.0f, 1.0f, 0.0f );
				pFonts_JPTallies[badge * 2 + 1].QueueFade( startTime, 0.0f, 1.0f, 0.0f );
			}
			// New accumulators are built on every entry and bound to the pair of fonts for this
			// badge. UpdateJPWheelTallySubstate relies on them existing before its first update.
			jackpotAccumulator1 = new CreditAccumulator( pFonts_JPTallies[badge * 2] );
			jackpotAccumulator2 = new CreditAccumulator( pFonts_JPTallies[badge * 2 + 1] );
			jackpotAccumulator1.Reset();
			jackpotAccumulator2.Reset();
			jackpotAccumulator1.SetUsesAbbreviatedMoneyString( true );
			jackpotAccumulator2.SetUsesAbbreviatedMoneyString( true );
			// In insta mode the accumulators are reset but given no amount to count, so nothing is
			// counted up.
			if(!bInstaSpinsEnabled)
			{
				jackpotAccumulator1.Add( lJPWheelWinAmount, tallyAnimTime, startTime );
				jackpotAccumulator2.Add( lJPWheelWinAmount, tallyAnimTime, startTime );
			}
			float additionalFadeTime = 4000.0f;
			// The tally sample is queued to fade out a second time at +8000 (4000 ms tally plus
			// 4000 ms extra). That is the same moment the dummy action completes and the step
			// ends.
			pSprite_BonusDummySound.QueueFadeOutSound( startTime + tallyAnimTime + additionalFadeTime, 10.0f, pAssetMap.pSample_Kooza_JPWheel_TransOut_Tally, false );
			if(!bInstaSpinsEnabled)
			{
				pSprite_BonusDummyAction.QueueDummyAction( startTime + tallyAnimTime + additionalFadeTime, 1.0f );
			}
			// Fade in the winner sprite
			pSprite_InfoText_Winner.SetMidPosition(pPoint_Info_Texts[badge]);
			// Since only single particle from sprite sheet is used for each win type, using phantomsprite
			pSprite_InfoText_Winner.GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprite_InfoText_Winner_Particles[badge]);
			// Badge 3 (jackpot value 200000) enables layer 1 and disables layer 2 of the winner
			// animation. Every other badge does the opposite.
			if(badge == 3)
			{
				pSprite_InfoText_Winner.GetAEComp().SetLayerDisabled(2, true);
				pSprite_InfoText_Winner.GetAEComp().SetLayerDisabled(1, false);
			}
			else
			{
				pSprite_InfoText_Winner.GetAEComp().SetLayerDisabled(2, false);
				pSprite_InfoText_Winner.GetAEComp().SetLayerDisabled(1, true);
			}
			pSprite_InfoText_Winner.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
			pSprite_InfoText_Winner.SetFadeLevel(1.0f);
			pSprite_InfoText_Winner.StartAnimation();
		}
		/// <summary>
		/// Drives both accumulators each frame so that their font text keeps counting. The update
		/// uses the current denomination, the cash display flag and the bet per line.
		/// </summary>
		private void UpdateJPWheelTallySubstate()
		{
			jackpotAccumulator1.Update( ( SlotMachineDenominations )m_eCurrentDenomination, ShowAsCash, m_iBetPerLine );
			jackpotAccumulator2.Update( ( SlotMachineDenominations )m_eCurrentDenomination, ShowAsCash, m_iBetPerLine );
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(305);
			}
		}
		
		/// <summary>
		/// Maps the jackpot value at the landing stop on strip 1 of the math model to a badge
		/// index: 500→0, 2000→1, 20000→2, 200000→3. Any other value leaves -1. Callers use the
		/// result directly as an array index.
		/// </summary>
		private int GetJPWheelBadgeType(int iLandingSpot)
		{
			int selectedType = -1;
			AlreVelMathModel koozaModel = mathModel as AlreVelMathModel;
			switch( koozaModel.JackpotValueByStop( 1, iLandingSpot ) )
			{
				case 500:
				{
					selectedType = 0;
					break;
				}
				case 2000:
				{
					selectedType = 1;
					break;
				}
				case 20000:
				{
					selectedType = 2;	
					break;
				}
				case 200000:
				{
					selectedType = 3;
					break;
				}
			}
			return selectedType;
		}
		/// <summary>
		/// Moves the jackpot win into m_i64BonusWinAmount and starts the kite transition.
		/// lBigWinAmount is computed here, before the update step adds lWheelWinAmount.
		/// </summary>
		private void EnterJPWheelTransOutSubstate(float startTime)
		{
			m_i64BonusWinAmount = lJPWheelWinAmount;
			lBigWinAmount = GetDummyTotalWinAmount() + m_i64BonusWinAmount;
			if(!bInstaSpinsEnabled)
			{
				pSprite_KiteTansition.StopAnimation();
				pSprite_KiteTansition.SetFadeLevel(1.0f);
				pSprite_KiteTansition.StartAnimation();
				pAssetMap.pSample_Kooza_Kite_TransOut.Play();
			}
			// Moving startTime forward by fKiteTransistionFullCoverageTime makes the dummy action
			// complete when the kite fully covers the screen. The wheel sprites are then hidden
			// behind it in the update step.
			startTime += fKiteTransistionFullCoverageTime;
			if(!bInstaSpinsEnabled)
			{
				pSprite_BonusDummyAction.QueueDummyAction(startTime, 1.0f);
			}
		}
		/// <summary>
		/// Once the kite covers the screen, hides every jackpot wheel sprite for the current badge.
		/// It then adds any positive wheel win to the bonus total before CheckPayoutStatus runs.
		/// </summary>
		private void UpdateJPWheelTransOutSubstate()
		{
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				int badge = GetJPWheelBadgeType(iJPWheelLandingSpot);
				pSprites_JPWheel_Winning_Badges[badge].StopAnimation();
				pSprites_JPWheel_Winning_Badges[badge].SetFadeLevel(0.0f);
				pSprites_JPWheel_Static_Tally[badge].SetFadeLevel(0.0f);
				pSprite_JPTallyParticle.SetFadeLevel(0.0f);
				pSprite_JPTallyParticle.StopAnimation();
				pFonts_JPTallies[badge * 2].SetFadeLevel(0.0f);
				pFonts_JPTallies[badge * 2 + 1].SetFadeLevel(0.0f);
				
				pSprite_JPWheel_Spin.SetFadeLevel(0.0f);
				pSprite_JPWheel_Overlay.SetFadeLevel(0.0f);
				pSprite_JPWheel_Spin.StopAnimation();
				if(lWheelWinAmount > 0)
				{
					m_i64BonusWinAmount += lWheelWinAmount;
				}
				CheckPayoutStatus();
			}
		}
		/// <summary>
		/// Seeds the bonus total with the box win if it is positive, and marks that no box has been
		/// picked yet (-1). It then enters substate 401.
		/// </summary>
		private void InitBoxBonus()
		{
			if(lBoxWinAmount > 0)
			{
				m_i64BonusWinAmount = lBoxWinAmount;
			}
			iWinningBoxSelectionNum = -1;
			
			SwitchToSubstate(401);
			
		}
		
		private void UpdateBoxBonus()
		{
			UpdateMyBonuses();
		}
		
		/// <summary>
		/// Plays the table intro and, at its end, crossfades to the table, the info text and the
		/// box animation. In insta mode nothing is queued.
		/// </summary>
		private void EnterBoxTranInSubstate(float startTime)
		{
			if(bInstaSpinsEnabled)
			{
				return;
			}
			float idleTimeDuration = 1000.0f; // 1s of idle time
			pSprite_Box_Table_In.SetFadeLevel(1.0f);
			pSprite_Box_Table_In.StartAnimation();
			// totalDuration is the length of the table-in animation, and every crossfade below
			// starts at startTime + totalDuration.
			float totalDuration = pSprite_Box_Table_In.GetAEComp().GetAnimationDuration(-1, -1, -1.0f);
			
			pSprite_Box_Info_Text_Intro.QueueFade(	startTime + totalDuration,
													0.0f, // Initial fade level
													1.0f, // Final fade level
													0.0f );
			pSprite_Box_Info_Text_Intro.QueueStartAnimation(startTime + totalDuration);
			
			pSprite_BonusDummySound.QueueFadeOutSound( startTime + idleTimeDuration, 200.0f, pAssetMap.pSample_Kooza_PF_TransIn, false );
			pSprite_BonusDummySound.QueueFadeInSound( startTime + idleTimeDuration, 10.0f, pAssetMap.pSample_Kooza_PF_Loop, true, 100 );
			
			pSprite_Box_Table.QueueFade(startTime + totalDuration,
										0.0f, // Initial fade level
										1.0f, // Final fade level
										0.0f );
			pSprite_Box_Table.QueueStartAnimation(startTime + totalDuration);
			pSprite_Box_Table_In.QueueFade(	startTime + totalDuration,
											1.0f, // Initial fade level
											0.0f, // Final fade level
											0.0f );
			pSprite_Box_Table_In.QueueStopAnimation(startTime + totalDuration);
			
			pSprite_Box_Anim.QueueFade( startTime + totalDuration,
										0.0f, // Initial fade level
										1.0f, // Final fade level
										0.0f );
			pSprite_Box_Anim.QueueStartAnimation(startTime + totalDuration);
			// The dummy action completes after the fixed 1000 ms idle time, not after
			// totalDuration. The substate can therefore advance while the fades queued above are
			// still pending on their own sprites.
			pSprite_BonusDummyAction.QueueDummyAction(startTime + idleTimeDuration, 1.0f);
		}
		
		/// <summary>
		/// After the intro, switches to the pick substate and clears the box trigger sprites for
		/// each trigger symbol. It also makes the hidden bonus symbols visible again.
		/// </summary>
		private void UpdateBoxTranInSubstate()
		{
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(402);
				for(int i = 0; i < iNumWheelSymsToTriggerBonus; ++i)
				{
					pSprite_Box_Bonus_Sym_Land[i].SetFadeLevel(0.0f);
					pSprite_Box_Bonus_Sym_Trigger[i].ClearActionsQueue();
					pSprite_Box_Bonus_Sym_Trigger[i].StopAnimation();
					pSprite_Box_Bonus_Sym_Trigger[i].SetFadeLevel(0.0f);
				}
				foreach(HydraSymbol pHiddenBonusSymbol in  pList_HiddenBonusSymbols)
				{
					pHiddenBonusSymbol.pSprite_Controller.SetFadeLevel(1.0f);
				}
			}
		}
		
		/// <summary>
		/// Enables and shows one pick button for each box symbol. iNumberBoxSymbols sets how many.
		/// </summary>
		private void EnterBoxWaitLoopSubstate(float startTime)
		{
			for(int i = 0; i < (int)iNumberBoxSymbols; ++i)
			{
				hpButtons_BoxPick[i].SetEnabled(true);
				hpButtons_BoxPick[i].SetVisible(true);
			}
		}
		/// <summary>
		/// In insta mode, picks box 0 automatically by passing a synthesized event with eventID 0
		/// to the click handler.
		/// </summary>
		private void UpdateBoxWaitLoopSubstate()
		{
			if(bInstaSpinsEnabled)
			{
				ButtonEvent e = new ButtonEvent();
				e.eventID = 0;
				BoxPickClicked(e);
			}
		}
		/// <summary>
		/// Handles a box pick: eventID is the chosen box index. The handler hides all pick buttons,
		/// selects the matching animation layer and places the fonts, then goes to substate 403.
		/// </summary>
		private void BoxPickClicked(ButtonEvent e)
		{
			iWinningBoxSelectionNum = e.eventID;
			for(int i = 0; i < (int)iNumberBoxSymbols; ++i)
			{
				hpButtons_BoxPick[i].SetEnabled(false);
				hpButtons_BoxPick[i].SetVisible(false);
			}
			// All six layers of the selection animation are enabled first, so that only the one
			// layer disabled below stays hidden.
			for(int i = 0; i < 6; ++i)
			{
				pSprite_Box_Selected_Anim.GetAEComp().SetLayerDisabled(i, false);
			}
			// The chosen box's layer is disabled, and its font and particle take that box's
			// coordinates (21/20, 19/18 or 17/16). The two losing fonts take the remaining
			// coordinates. For example, pick 1 puts the winner at 19 and the losers at 21 and 17.
			// Any eventID other than 0 or 1 is treated as the third box.
			if( iWinningBoxSelectionNum == 0 )
			{
				pSprite_Box_Selected_Anim.GetAEComp().SetLayerDisabled(5, true);
				pSprite_Pickem_Font.SetMidPosition(pAssetMap.pCoords.GetMidPoint(21));
				pSprite_Box_Selected_Particle.SetMidPosition(pAssetMap.pCoords.GetMidPoint(20));
				pSprite_Pickem_LoserFont1.SetMidPosition(pAssetMap.pCoords.GetMidPoint(19));
				pSprite_Pickem_LoserFont2.SetMidPosition(pAssetMap.pCoords.GetMidPoint(17));
			}
			else if( iWinningBoxSelectionNum == 1 )
			{
				pSprite_Box_Selected_Anim.GetAEComp().SetLayerDisabled(3, true);
				pSprite_Pickem_Font.SetMidPosition(pAssetMap.pCoords.GetMidPoint(19));
				pSprite_Box_Selected_Particle.SetMidPosition(pAssetMap.pCoords.GetMidPoint(18));
				pSprite_Pickem_LoserFont1.SetMidPosition(pAssetMap.pCoords.GetMidPoint(21));
				pSprite_Pickem_LoserFont2.SetMidPosition(pAssetMap.pCoords.GetMidPoint(17));
			}
			else
			{
				pSprite_Box_Selected_Anim.GetAEComp().SetLayerDisabled(1, true);
				pSprite_Pickem_Font.SetMidPosition(pAssetMap.pCoords.GetMidPoint(17));
				pSprite_Box_Selected_Particle.SetMidPosition(pAssetMap.pCoords.GetMidPoint(16));
				pSprite_Pickem_LoserFont1.SetMidPosition(pAssetMap.pCoords.GetMidPoint(21));
				pSprite_Pickem_LoserFont2.SetMidPosition(pAssetMap.pCoords.GetMidPoint(19));
			}
			if(!bInstaSpinsEnabled)
			{
				pSprite_Box_Pick_Shade.SetFadeLevel(1.0f);
				pSprite_Box_Pick_Shade.StartAnimation();
				
				pSprite_Box_Selected_Anim.SetFadeLevel(1.0f);
				pSprite_Box_Selected_Anim.StartAnimation();
			}
			
			pSprite_Box_Anim.StopAnimation();
			pSprite_Box_Anim.SetFadeLevel(0.0f);
			SwitchToSubstate(403);
		}
		
		/// <summary>
		/// Reveals the picked box. A positive box win is counted up over 3000 ms. Otherwise the
		/// bonus wheel winner sprite is shown and the step shortens to 500 ms. In insta mode it
		/// returns before queuing anything.
		/// </summary>
		private void EnterBoxSelectSubstate(float startTime)
		{
			float bufferDelay = 0;	// 0 seconds of buffer delay after the last event
			float tallyAnimTime = 3000.0f;
			
			if(bInstaSpinsEnabled)
			{
				return;
			}
			
			pSprite_Box_Selected_Particle.SetFadeLevel(1.0f);
			pSprite_Box_Selected_Particle.StartAnimation();
			
			if(lBoxWinAmount > 0)
			{
				Pickem_Accumulator.Reset();
				Pickem_Accumulator.SetUsesAbbreviatedMoneyString( true );
				pSprite_Pickem_Font.SetFadeLevel(1.0f);
				Pickem_Accumulator.Add(lBoxWinAmount, tallyAnimTime, startTime);
				
				pSprite_BonusDummySound.QueueFadeInSound( startTime, 10.0f, pAssetMap.pSample_Kooza_PF_PickSound_Credits, false, 100 );
				// The transition-out sample starts 1000 ms after the 3000 ms tally, at +4000,
				// which is later than the dummy action at +3000.
				pSprite_BonusDummySound.QueueFadeInSound( startTime + tallyAnimTime + 1000.0f, 10.0f, pAssetMap.pSample_Kooza_PF_TransOut1, false, 100 );
			}
			else
			{
				pAssetMap.pSample_Kooza_PF_PickSound.Play();
			
				// With no credit win, the bonus wheel winner graphic takes the place of the
				// number, at the font's position.
				pSprite_Box_BonusWheel_Winner.SetMidPosition(pSprite_Pickem_Font.GetMidPosition());
				pSprite_Box_BonusWheel_Winner.SetFadeLevel(1.0f);
				tallyAnimTime = 500.0f;
			}
			
			// bufferDelay is 0, so the step ends after tallyAnimTime: 3000 ms for a credit win and
			// 500 ms for a bonus wheel pick.
			pSprite_BonusDummyAction.QueueDummyAction(startTime + bufferDelay + tallyAnimTime, 1.0f);
		}
		
		private void UpdateBoxSelectSubstate()
		{
			// The accumulator is updated only when a box win exists, which matches where Add was
			// called on entry.
			if(lBoxWinAmount > 0)
			{
				Pickem_Accumulator.Update((SlotMachineDenominations)m_eCurrentDenomination, ShowAsCash, m_iBetPerLine);
			}
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(404);
			}
		}
		/// <summary>
		/// Reveals what the two unpicked boxes held. Prize slots 1 and 2 are taken to be the losing
		/// boxes.
		/// </summary>
		private void EnterBoxTallySubstate(float startTime)
		{
			// Determine what to show for the loser slots
			long iAmount1 = ppBoxPicks.prizes[1].iPrizeType * GetTotalBetAmount(true);
			// Each amount is the prize type times the total bet. For example, prize type 5 with a
			// bet of 100 shows 500. A negative product shows the bonus wheel loser graphic at that
			// font's position instead of a number.
			long iAmount2 = ppBoxPicks.prizes[2].iPrizeType * GetTotalBetAmount(true);
			if(iAmount1 < 0)
			{
				pSprite_Box_BonusWheel_Loser.SetMidPosition(pSprite_Pickem_LoserFont1.GetMidPosition());
				pSprite_Box_BonusWheel_Loser.QueueFade(startTime, 0.0f, 1.0f, 500.0f);
			}
			else
			{
				pSprite_Pickem_LoserFont1.QueueFade(startTime, 0.0f, 1.0f, 500.0f);
				pSprite_Pickem_LoserFont1.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iAmount1, true,
					(m_iBetPerLine >= 100), false, 1, true));
			}
			if(iAmount2 < 0)
			{
				// There is a single loser graphic, so if both amounts are negative it ends up at
				// the second font's position.
				pSprite_Box_BonusWheel_Loser.SetMidPosition(pSprite_Pickem_LoserFont2.GetMidPosition());
				pSprite_Box_BonusWheel_Loser.QueueFade(startTime, 0.0f, 1.0f, 500.0f);
			}
			else
			{
				pSprite_Pickem_LoserFont2.QueueFade(startTime, 0.0f, 1.0f, 500.0f);
				pSprite_Pickem_LoserFont2.SetText(HydraUtil.GetFormattedNumberStringFromPennies(iAmount2, true,
					(m_iBetPerLine >= 100), false, 1, true));
			}
			// Holds the reveal for 2000 ms before the outro. In insta mode no action is queued.
			float totalDuration = 2000.0f;
			if(!bInstaSpinsEnabled)
			{
				pSprite_BonusDummyAction.QueueDummyAction(startTime + totalDuration, 1.0f);
			}
		}
		private void UpdateBoxTallySubstate()
		{
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(405);
			}
		}
		/// <summary>
		/// Fades out the pick loop sound and every box bonus sprite, then goes to substate -1 once
		/// the dummy action completes.
		/// </summary>
		private void EnterBoxOutroSubstate(float startTime)
		{
			//If the user selected a bonus amount figure we need a bit of time to show the tally
			pSprite_BonusDummySound.QueueFadeOutSound( startTime, 10.0f, pAssetMap.pSample_Kooza_PF_Loop, false );
			
			float transTime = 800.0f;
			if(lBoxWinAmount <= 0)
			{
				//However, if it's there was no bonus, the outros are very abrupt, so we add some delay for that
				if(!bInstaSpinsEnabled)
				{
					pSprite_KiteTansition.StopAnimation();
					pSprite_KiteTansition.SetFadeLevel(1.0f);
					pSprite_KiteTansition.StartAnimation();
					pAssetMap.pSample_Kooza_Kite_TransOut.Play();
				}
				// With no box win, the kite transition covers the screen first. startTime moves to
				// the moment of full coverage, and transTime 0 makes the fades below take effect
				// at once under the cover.
				startTime += fKiteTransistionFullCoverageTime;
				transTime = 0.0f;
			}
			float fadeStartTime = startTime;
			
			if(!bInstaSpinsEnabled)
			{
				// Each fade starts from the sprite's current fade level, so sprites that are
				// already partly visible go down to 0 without a jump.
				pSprite_Box_Table_In.QueueFade(fadeStartTime, 
								   pSprite_Box_Table_In.GetFadeLevel(), // Initial fade level
											0.0f, // Final fade level
								transTime );
				pSprite_Box_Info_Text_Intro.QueueFade(fadeStartTime, 
								   pSprite_Box_Info_Text_Intro.GetFadeLevel(), // Initial fade level
											0.0f, // Final fade level
								transTime );
				pSprite_Box_Table.QueueFade(fadeStartTime, 
							pSprite_Box_Table.GetFadeLevel(), // Initial fade level
							0.0f, // Final fade level
							transTime );
				pSprite_Box_Anim.QueueFade(fadeStartTime, 
						   pSprite_Box_Anim.GetFadeLevel(), // Initial fade level
									0.0f, // Final fade level
						transTime );
				pSprite_Pickem_LoserFont1.QueueFade(fadeStartTime, 
								    pSprite_Pickem_LoserFont1.GetFadeLevel(), // Initial fade level
												0.0f, // Final fade level
								    transTime );
				pSprite_Pickem_LoserFont2.QueueFade(fadeStartTime, 
								    pSprite_Pickem_LoserFont2.GetFadeLevel(), // Initial fade level
												0.0f, // Final fade level
								    transTime );
				pSprite_Box_BonusWheel_Winner.QueueFade(fadeStartTime, 
									pSprite_Box_BonusWheel_Winner.GetFadeLevel(), // Initial fade level
													0.0f, // Final fade level
									transTime );
				pSprite_Box_BonusWheel_Loser.QueueFade(fadeStartTime, 
								    pSprite_Box_BonusWheel_Loser.GetFadeLevel(), // Initial fade level
												0.0f, // Final fade level
								    transTime );
				pSprite_Box_Selected_Anim.QueueFade(fadeStartTime, 
								    pSprite_Box_Selected_Anim.GetFadeLevel(), // Initial fade level
												0.0f, // Final fade level
								    transTime );
				pSprite_Box_Pick_Shade.QueueFade(fadeStartTime, 
								 pSprite_Box_Pick_Shade.GetFadeLevel(), // Initial fade level
												0.0f, // Final fade level
								 transTime );
				pSprite_Pickem_Font.QueueFade(fadeStartTime, 
							      pSprite_Pickem_Font.GetFadeLevel(), // Initial fade level
											0.0f, // Final fade level
							      transTime );
				
				// The dummy action is queued at startTime itself, so the outro completes when the
				// fades begin, not after transTime.
				pSprite_BonusDummyAction.QueueDummyAction(startTime, 1.0f);
			}
		}
		private void UpdateBoxOutroSubstate()
		{
			if(pSprite_BonusDummyAction.ActionsComplete())
			{
				SwitchToSubstate(-1);
			}
		}
		
		
		
		
		/// <summary>
		/// Clears per-spin state after the base reset: bonus counters, trigger sprites, stack
		/// bookkeeping and hidden symbols. It also restores the normal reel stop sounds in the base
		/// game.
		/// </summary>
		protected override void ResetSpinBasedVariables()
		{
			base.ResetSpinBasedVariables();
			
			iNumberWheelSymbols		= 0;
			iWheelLandingSpot		= -1;
			lWheelWinAmount 		= 0;
			bInBonusState			= false;
			lBigWinAmount			= 0;
			bReelsetsSwitched		= false;
			bDidRetrigger			= false;
			iNumberBoxSymbols		= 0;
			bBoxPickTriggeredBonus	= false;
			// bDoTricksterSymbolUpgrade is read before it is cleared below. During free spins, a
			// pending upgrade swaps the upgrade info text out over 500 ms, then fades the main
			// info text in from +500.
			if(IsDoingFreeSpins && bDoTricksterSymbolUpgrade)
			{
				float startTime = PhantomUtil.PhantomGetTimeMS();
				pSprite_TricksterUpgradeInfoText.QueueFade(startTime, 1.0f, 0.0f, 500.0f);
				startTime += 500.0f;
				pSprite_TricksterMainInfoText.QueueFade(startTime, 0.0f, 1.0f, 500.0f);
			}
			bDoTricksterSymbolUpgrade 	= false;
			
			for(int i = 0; i < iNumWheelSymsToTriggerBonus; ++i)
			{
				pSprite_Wheel_Bonus_Sym_Land[i].SetFadeLevel(0.0f);
				pSprite_Wheel_Bonus_Sym_Trigger[i].StopAnimation();
				pSprite_Wheel_Bonus_Sym_Trigger[i].ClearActionsQueue();
				pSprite_Wheel_Bonus_Sym_Trigger[i].SetFadeLevel(0.0f);
				
				pSprite_Box_Bonus_Sym_Land[i].SetFadeLevel(0.0f);
				pSprite_Box_Bonus_Sym_Trigger[i].ClearActionsQueue();
				pSprite_Box_Bonus_Sym_Trigger[i].StopAnimation();
				pSprite_Box_Bonus_Sym_Trigger[i].SetFadeLevel(0.0f);
			}
			// Only the lists stored in the dictionaries are emptied; the reel keys and list
			// objects stay in place.
			foreach(int i in pDict_ReelIdToListOfStacks.Keys)
			{
				pDict_ReelIdToListOfStacks[i].Clear();
			}
			foreach(int i in pDict_ReelIdToListOfAnimationsAlreadyPlaced.Keys)
			{
				pDict_ReelIdToListOfAnimationsAlreadyPlaced[i].Clear();
			}
			
			TurnOffPayboxes();
			// Hidden bonus symbols are made visible again before the list is cleared, so none of
			// them stay invisible into the next spin.
			foreach(HydraSymbol pHiddenBonusSymbol in  pList_HiddenBonusSymbols)
			{
				pHiddenBonusSymbol.pSprite_Controller.SetFadeLevel(1.0f);
			}
			pList_HiddenBonusSymbols.Clear();
			
			if(!IsDoingFreeSpins)
			{
				// Outside free spins the reel stop sounds go back to the standard per-reel
				// samples, which replaces any slam-stack sound set in SetupPostSpinVariables.
				SetFirstReelSpinDuration(-1.0f);
				for(int i = 0; i < MAX_REELS; ++i)
				{
					GetCurrentReelSet().GetReel(i).SetReelStopSound(pAssetMap.pSamples_Reelstop[i]);
				}
			}
			foreach(int reelId in pDict_ReelIdToRetriggerLandingAnimation.Keys)
			{
				pDict_ReelIdToRetriggerLandingAnimation[reelId].SetFadeLevel(0.0f);
				pDict_ReelIdToRetriggerLandingAnimation[reelId].StopAnimation();
			}
			foreach(int reelId in pDict_ReelIdToRetriggerTriggerAnimation.Keys)
			{
				pDict_ReelIdToRetriggerTriggerAnimation[reelId].SetFadeLevel(0.0f);
				pDict_ReelIdToRetriggerTriggerAnimation[reelId].StopAnimation();
			}
			pList_WheelOfDeathReelsWithRetriggerSymbolsLanded.Clear();
			// Symbols in pList_SymbolsToHide are made visible again, but the list itself is not
			// cleared here.
			foreach(HydraSymbol pSymbol in pList_SymbolsToHide)
			{
				pSymbol.SetVisibility(true);
			}
			nNumberOfRetriggerSymbolsLanded = 0;
			if(IsDoingFreeSpins && freeSpinsId == GEISHA_FREESPINS_ID)
			{
				pSprite_WheelOfDeathNumberOfFreeGamesFont.SetText(m_iNumberOfFreeSpins.ToString());
			}
		}
		/// <summary>
		/// After reel stops are known, decides the slam-stack stop sounds and whether a mystery
		/// precog runs in the base game. In free spins with id 102 it prepares the trickster symbol
		/// upgrade.
		/// </summary>
		public override void SetupPostSpinVariables()
		{
			base.SetupPostSpinVariables();
			bMysterPrecogInProgress = false;
			bMysterPrecogDoneAllowSkillStop = true;
			HydraReelSet reelSet = GetCurrentReelSet();
			int[] iStops = new int[5];
			int i, j;
			if(!IsDoingFreeSpins)
			{
				bool bSameOnAllReels = false;
				for( i = 0; i < 5; i++ )
				{
					// The stop just after the final stop is used, wrapping to 0 at the end of the
					// strip. For example, a final stop of 19 on a 20-stop strip gives 0.
					iStops[i] = reelSet.GetReel(i).iFinalReelStop + 1;
					// The flag is reset for each reel, so despite its name it reports whether this
					// reel's four stops from iStops all hold the same symbol. When they do, that
					// reel gets the slam-stack stop sound.
					bSameOnAllReels = true;
					if( iStops[i] >= reelSet.GetReel(i).iReelStrip.Length)
					{
						iStops[i] = 0;
					}
					int iSymID = reelSet.GetReel(i).GetSymbolIDAtReelStop(iStops[i]);
					int iNewStop = iStops[i];
					for( j = 0; j < 4; j++)
					{
						if( iStops[i]+j >= reelSet.GetReel(i).iReelStrip.Length)
						{
							iNewStop = 0;
						}
						if(reelSet.GetReel(i).GetSymbolIDAtReelStop(iNewStop+j) != iSymID)
						{
							bSameOnAllReels = false;
						}
					}
					
					if(bSameOnAllReels)
					{
						GetCurrentReelSet().GetReel(i).SetReelStopSound(pAssetMap.pSample_Kooza_BG_MS_SlamStack1);
					}
				}	
				reelSet = GetCurrentReelSet();
				// Check for start features
				int numMatch = 3;
				int minMatch = 2;
				int symID = -1;
				// The precog check runs only when the win exceeds three times the total bet. For
				// example, with a bet of 100 the win must be over 300.
				if(GetDummyTotalWinAmount() > numMatch * GetTotalBetAmount(true))
				{
					listStackReels.Clear();
					iNumFullStacks = 0;
					int matchCounter = 0;
					for( i = 0; i < 5; i++ )
					{
						matchCounter = 1;
						int iSymID = reelSet.GetReel(i).GetSymbolIDAtReelStop(iStops[i]);
						int iNewStop = iStops[i];
						// Looks for two equal adjacent symbols among the first three pairs of
						// stops. j == 3 is excluded, and the scan breaks on the first match with
						// matchCounter at 2. For example, symbols A, B, B, C match at j = 1.
						for( j = 0; j < 4; j++)
						{
							if(iStops[i] + (j+1) >= reelSet.GetReel(i).iReelStrip.Length)
							{
								iNewStop = 0;
							}
							iSymID = reelSet.GetReel(i).GetSymbolIDAtReelStop(iNewStop);
							if(reelSet.GetReel(i).GetSymbolIDAtReelStop(iNewStop+1) == iSymID && j != 3)
							{
								++matchCounter;
								break;
							}
							matchCounter = 1;
							iNewStop++;
						}
						if(matchCounter >= minMatch)
						{
							listStackReels.Add(i);
							iNumFullStacks++;
							// symID keeps the symbol of the last reel that matched, and that
							// symbol is passed to InitMysteryPrecog.
							symID = iSymID;
						}
					}
					if(iNumFullStacks >= iMaxPrecogStacks)
					{
						// With enough stacked reels, the precog starts when IntRange(0, 10)
						// returns more than 0 or when bForcePrecog is set. Starting it blocks
						// skill stop until the precog clears the flag.
						if(SDRandomSingleton.Instance.IntRange(0, 10) > 0 || bForcePrecog)
						{
							bMysterPrecogInProgress = true;
							bMysterPrecogDoneAllowSkillStop = false;
							bForcePrecog = false;
							InitMysteryPrecog(symID);
						}
					}
				}
			}
			else if(freeSpinsId == 102)
			{
				// In the case of trickster we actually should upgrade the symbol to the new one in the next reel set
				int[] upgradeSym = (mathModel as AlreVelMathModel).GetUpgradeMysterySymbol();
				// An upgrade happens only when the from and to symbols differ and at least one
				// visible symbol of the from type is on the reels.
				if(upgradeSym[0] != upgradeSym[1])
				{
					symbolsToUpgrade = SymbolsToUpgradeOnReels(upgradeSym[0]);
					if(symbolsToUpgrade.Count > 0)
					{
						bDoTricksterSymbolUpgrade = true;
						pList_SymbolsToUpgrade = new List<HydraSymbol>();
						pList_SymbolsToUpgradeTo = new List<HydraSymbol>();

						foreach(int reel in symbolsToUpgrade.Keys)
						{
							foreach(int row in symbolsToUpgrade[reel].Keys)
							{
								HydraSymbol pHydraSymbol = symbolsToUpgrade[reel][row];
								// Two parallel lists are filled in the same reel and row order: an
								// invisible clone of each current symbol and an invisible clone of
								// the target symbol at the same position.
								HydraSymbol symClone = pHydraSymbol.Clone(false);
								symClone.SetMidPosition(reelSet.GetSymbolMidPosition(reel, row));
								symClone.pSprite_Controller.SetFadeLevel(0.0f);
								pList_SymbolsToUpgrade.Add(symClone);

								HydraSymbol symCloneTo = hydraGameSymbols[1][upgradeSym[1]].Clone(false);
								symCloneTo.SetMidPosition(reelSet.GetSymbolMidPosition(reel, row));
								symCloneTo.pSprite_Controller.SetFadeLevel(0.0f);
								pList_SymbolsToUpgradeTo.Add(symCloneTo);
							}
						}
						pSprite_SymbolBeingUpgradedForInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite(
							pAssetMap.pAEComp_SymbolAnims[upgradeSym[0]].Clone(), new PhantomPoint(), 1.0f);
						pSprite_SymbolToUpgradeToForInfotext = PhantomSpriteFactory.CreateAnimatingAECompSprite(
							pAssetMap.pAEComp_SymbolAnims[upgradeSym[1]].Clone(), new PhantomPoint(), 1.0f);
					}
				}
			}
			if(!bMysterPrecogInProgress)
			{
				if(!IsDoingFreeSpins)
				{
					// Without a precog in the base game, the standard stop sounds are set on all
					// five reels. This replaces any slam-stack sound assigned above before reel 0
					// is stopped after 500 ms.
					for(i = 0; i < 5; ++i)
					{
						GetCurrentReelSet().GetReel(i).SetReelStopSound(pAssetMap.pSamples_Reelstop[i]);
					}
				}
				
				GetCurrentReelSet().StopReel(0, 500.0f);
				listStackReels.Clear();
			}
		}
		/// <summary>
		/// Collects the visible symbols whose index equals symbolTypeToUpgrade, keyed by reel and
		/// then by row. Rows are scanned from 1 up to the visible row count. The result is empty
		/// when none match.
		/// </summary>
		private Dictionary<int, Dictionary<int, HydraSymbol>> SymbolsToUpgradeOnReels(int symbolTypeToUpgrade)
		{
			Dictionary<int, Dictionary<int, HydraSymbol>> ret = new Dictionary<int, Dictionary<int, HydraSymbol>>();
			HydraReelSet reelSet = GetCurrentReelSet();
			for(int i = 0; i < reelSet.GetNumberOfReels(); ++i)
			{
				for(int j = 1; j <= reelSet.GetNumberOfVisibleRowsForReel(i); ++j)
				{
					HydraSymbol pHydraSymbol = reelSet.GetHydraSymbolImage(i, j);
					if(pHydraSymbol.GetIndex() == symbolTypeToUpgrade)
					{
						if(ret.ContainsKey(i))
						{
							ret[i].Add(j, pHydraSymbol);
						}
						else
						{
							Dictionary<int, HydraSymbol> symbolsOnReel = new Dictionary<int, HydraSymbol>();
							symbolsOnReel.Add(j, pHydraSymbol);
							ret.Add(i, symbolsOnReel);
						}
					}
				}
			}
			return ret;
		}
		/// <summary>
		/// Refuses skill stop while a mystery precog is holding the reels.
		/// </summary>
		public override bool OkayToDoSkillStop()
		{
			if (!bMysterPrecogDoneAllowSkillStop)
			{
				return false;
			}
			return base.OkayToDoSkillStop();
		}
		/// <summary>
		/// Reports the reels as spinning while the precog blocks skill stop, so callers keep
		/// waiting until it finishes.
		/// </summary>
		protected override bool AreAnyReelsSpinning()
		{
			if (!bMysterPrecogDoneAllowSkillStop)
			{
				return true;
			}
			return base.AreAnyReelsSpinning();
		}
	}
}

/*
 * Runs the bonus features of a slot game: a pay-day meter, a mystery award, a wheel spinner, a
 * board game where a car moves around spaces, a Peggini tally bonus and a First Class symbol
 * upgrade. Simple features use an Init/Update pair, and multi-step ones switch between substates
 * with SwitchToSubstate, each substate having Enter, Update and Exit methods. Most Enter or Init
 * methods queue a dummy action on pSprite_BonusTimer that ends when the step's animations should
 * be done. The matching Update polls ActionsComplete before it moves on, and no such wait is
 * queued while bInstaSpinsEnabled is set. The steps share state through fields such as
 * iCurrentSpace, iSpacesToMove, m_i64BonusWinAmount and the stamp counters.
 */
using RENNOTIA.Foundation.Slot;
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
{
	// Paydays
	private void PayDayMeterUpdateCallback()
	{
		// Only careers with a positive pay-day amount get new text, so a font whose amount is zero
		// keeps whatever it showed before.
		for(int i = 0; i < numBreakTimeCareers; ++i)
		{
			if(lPaydayWinAmounts[i] > 0)
			{
				// The third formatting argument is true when the bet per line is 100 or more; the
				// same expression is passed in every money format call in this class.
				payDayFonts[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lPaydayWinAmounts[i], true, (m_iBetPerLine >= 100), false, 1, true));
			}
		}
	}
	
	// Mystery award
	private void InitSpecialAwardBonus()
	{
		(pSlotCelebrationManager as GameOfLifePayDayCelebrations).SetQuickBangUp(true);
		// paydayMysteryAward is still set at this point, and GetBonusPaidText relies on that to
		// choose the mystery label; InitBroadcastSpecialAward clears it later.
		m_i64BonusWinAmount = paydayMysteryAward;
		
		if(!bInstaSpinsEnabled)
		{
			// This gives the award a fixed 4000 ms on screen before UpdateSpecialAwardBonus sees
			// the timer finish.
			pSprite_BonusTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 4000.0f, 1.0f);
		}
	}
	
	private void UpdateSpecialAwardBonus()
	{
		// Finishing the award hides the free-game tally, re-enables input, turns quick bang-up off
		// and queues the special-event broadcast before checking payout.
		if(pSprite_BonusTimer.ActionsComplete())
		{
			m_bNeedToCheckPayoutStatus = true;
			
			pSprite_FGTally.SetFadeLevel(0.0f);
			pSprite_FGTally.StopAnimation();
			SlotEventDispatcher.Broadcast( new SlotEventEnableInput() );
			
			(pSlotCelebrationManager as GameOfLifePayDayCelebrations).SetQuickBangUp(false);
			
			AddBroadcastSpecialEventBonusRoundToQueue(GetRelevantTaskQueue());
			// CheckPayoutStatus runs with IsDoingFreeSpins set to true, and the flag is left false
			// once the call returns.
			this.IsDoingFreeSpins = true;
			CheckPayoutStatus();
			this.IsDoingFreeSpins = false;
		}
	}
	
	private void InitBroadcastSpecialAward()
	{
		// The award is broadcast once and then zeroed, so a repeated call sends nothing, but
		// CheckPayoutStatus still runs either way.
		if(paydayMysteryAward > 0)
		{
			SlotEventDispatcher.Broadcast(new SlotEventSpecialAward(paydayMysteryAward));
			paydayMysteryAward = 0;
		}
		
		CheckPayoutStatus();
	}
	
	/// <summary>
	/// The mystery label wins while a mystery award is pending, then the credits form when
	/// ShowAsCash is off; cash formatting is the fallback.
	/// </summary>
	public override string GetBonusPaidText(long credits)
	{
		if(paydayMysteryAward > 0)
		{
			return "Bank Mystery Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, true);
		}
		else if(!this.ShowAsCash)
		{
			return "Bonus Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, this.ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
		}
		
		return "Bonus Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, true);
	}
	
	// For mystery award redeem panel
	protected void AddLinePayForRedeemPanelFunction()
	{
		// A synthetic winning line with zero symbols and an opaque black paybox is added to the
		// current reel set, so the mystery award shows up alongside real line wins.
		WinningLineInfo info = new WinningLineInfo();
	
		info.creditsWon = m_i64BonusWinAmount;
		info.text = "PayDay Mystery Award: " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(m_i64BonusWinAmount, (m_iBetPerLine >= 100), true, 1);
		info.winningSymbolCount = 0;
		info.payboxColor = new PhantomColor(0.0f, 0.0f, 0.0f, 1.0f);
		
		GetCurrentReelSet().AddWinningLine(info);
	}
	
	// Wheel spinner
	private void InitWheelSpinnerBonus()
	{
		float curTime = PhantomUtil.PhantomGetTimeMS();
		
		// The wheel font shows the raw space count that the board game later consumes in
		// EnterGameBoardMoveCarSubstate.
		pSprite_WheelFont.SetText( iSpacesToMove.ToString() );
		
		//may not have been stopped if there was a delay between special award and bonus round
		if( IsDoingFreeSpins )
		{
			// Free-spin music fades out here; UpdatePegginiIntroSubstate restarts it when the
			// Peggini bonus ends during free spins.
			pSlotCelebrationManager.StopFreeSpinMusic( 10.0f );
		}
		
		PhantomSprite wheelSprite;
		// A count of 2 or more uses the multi-space animation, and anything else, including 0,
		// uses the one-space animation.
		if(iSpacesToMove > 1)
		{
			wheelSprite = pSprite_WheelAnimation_MultipleSpaces;
		}
		else
		{
			wheelSprite = pSprite_WheelAnimation_OneSpace;
		}
		
		wheelSprite.SetMidPosition( pSymbol_WheelSymbol.GetMidPosition() );
		
		pSprite_Sounds.QueueFadeInSound(curTime, 10.0f, pAssetMap_GOL.sample_Wheel_Background_Music, true);
		pSprite_Sounds.QueuePlaySound(curTime, pAssetMap_GOL.sample_Wheel_Spin);
		
		wheelSprite.QueueFade(curTime, 0.0f, 1.0f, 0.0f);
		wheelSprite.QueueStartAnimation(curTime);
		
		// The fade-out, the stop and the bonus timer all line up with the animation's end. For
		// example, a start at 1000 ms with a 3000 ms animation ends all three at 4000 ms.
		curTime += wheelSprite.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1); //add the length of the wheel animation
		
		wheelSprite.QueueFade(curTime, 1.0f, 0.0f, 0.0f);
		wheelSprite.QueueStopAnimation(curTime);
		
		if(!bInstaSpinsEnabled)
		{
			pSprite_BonusTimer.QueueDummyAction(curTime, 1.0f);
		}
	}
	
	private void UpdateWheelSpinnerBonus()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			CheckPayoutStatus();
		}
	}
	
	// Start board game
	private void InitBoardGameBonus()
	{
		// The board sequence runs INTRO, then DISPLAY, then MOVE_CAR, which may repeat once for a
		// lap rollover, and then CHOOSE_CHIT. The billboard substate leads to OUTRO, which ends in
		// INVALID.
		SwitchToSubstate(GameOfLifePayDaySubstate.BOARD_GAME_INTRO);
	}
	
	private void UpdateBoardGameBonus()
	{
		UpdateMyBonuses();
	}
	
	private void EnterGameBoardIntroSubstate(float startTime)
	{
		pSprite_TransferScreen.SetFadeLevel(1.0f);
		pSprite_TransferScreen.StartAnimation();
		
		float curTime = PhantomUtil.PhantomGetTimeMS();
		// This is a fixed wait for the transfer screen fade before the board is shown.
		float fadeDuration = 800.0f; //don't have a better, centralized way of grabbing this atm..
		
		if(!bInstaSpinsEnabled)
		{
			pSprite_BonusTimer.QueueDummyAction(curTime + fadeDuration, 1.0f);
		}
	}
	
	private void UpdateGameBoardIntroSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			SwitchToSubstate(GameOfLifePayDaySubstate.BOARD_GAME_DISPLAY);
		}
	}
	
	private void EnterGameBoardDisplaySubstate(float startTime)
	{
		pSprite_GameBoard.SetFadeLevel(1.0f);
		pSprite_BoardCar.SetFadeLevel(1.0f);			
		
		// Every billboard is made visible here; the billboard substate later fades out all but two
		// of them.
		for(int i = 0; i < iNumBillboards; ++i)
		{
			pSprite_Billboard[i].SetFadeLevel(1.0f);
		}
		
		float curTime = PhantomUtil.PhantomGetTimeMS();
		float fadeDuration = 600.0f;
		
		if(!bInstaSpinsEnabled)
		{
			pSprite_BonusTimer.QueueDummyAction(curTime + fadeDuration, 1.0f);			
		}
	}
	
	private void UpdateGameBoardDisplaySubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			SwitchToSubstate(GameOfLifePayDaySubstate.BOARD_GAME_MOVE_CAR);
		}
	}
	
	private void EnterGameBoardMoveCarSubstate(float startTime)
	{
		float secondsToMove = 0.0f;
		float fSquareMoveTime = 150.0f;
		float curTime = PhantomUtil.PhantomGetTimeMS();
		float fOpenBoxHornWait = 1000.0f; //wait for box to open..
		// The highlight is placed at the coordinate-loader mid point numbered 78 plus the current
		// space.
		PhantomPoint boardCarSpawnPoint = pAssetMap_GOL.coordLoader_Game.GetMidPoint(78 + iCurrentSpace);
		
		// The highlight, the horn and the delayed pull-away sound only happen on the first leg,
		// not on the continuation leg after a lap rollover.
		if(bCarPassedLastSpace == false)
		{
			pSprite_BoardCarHighlight.SetMidPosition( boardCarSpawnPoint);
			pSprite_BoardCarHighlight.SetFadeLevel(1.0f);
			pSprite_BoardCarHighlight.StartAnimation();
			
			pAssetMap_GOL.sample_GOL_Top_Box_Horn.Play();
			
			pSprite_DummySound.QueueFadeInSound(curTime + fOpenBoxHornWait, 1.0f, pAssetMap_GOL.sample_car_pull_away, false);
		}
		
		//should be an index we can use directly... in terms of timing...
		pSprite_BoardCar.GetAEComp().SetStartFrame( boardCarStartEndFrames[iCurrentSpace].iEndlayer );
		
		int nextSpace = iCurrentSpace;
		nextSpace += iSpacesToMove;
		
		// Example with 10 spaces, car on space 7 and 5 to move: nextSpace is 12, overFlow is 3,
		// the car drives 2 squares (300 ms) to space 9 and 2 spaces remain. The step from the last
		// space to space 0 is covered by animating to space 0's start frame, and the next leg
		// moves 0 to 2, so 2 + 1 + 2 = 5.
		if(nextSpace > (iBoardSpaces - 1))
		{
			int overFlow = nextSpace - (iBoardSpaces - 1);
			
			secondsToMove = fSquareMoveTime * (iSpacesToMove - overFlow);
			nextSpace = iBoardSpaces - 1;
			// If overFlow is exactly 1, this leaves 0, so a second leg still runs; it moves no
			// spaces and only waits its 1000 ms tail.
			iSpacesToMove = overFlow-1; //come back after we go into the rollover lap!
		}
		else
		{
			// A final leg adds a 1000 ms pause after the squares. These values are in
			// milliseconds; for example, 3 spaces give 1450.
			secondsToMove = (fSquareMoveTime * iSpacesToMove) + 1000.0f;
			// The value -1 marks the move as finished, and the update and brake-sound checks test
			// for it.
			iSpacesToMove = -1;
		}
		
		iCurrentSpace = nextSpace;
		
		if(iSpacesToMove > -1)
		{
			// On a rollover the car animates around to the start frame of space 0; otherwise it
			// stops on the destination space's end frame.
			pSprite_BoardCar.GetAEComp().SetEndFrame( boardCarStartEndFrames[0].iStartLayer);
		}
		else
		{
			pSprite_BoardCar.GetAEComp().SetEndFrame( boardCarStartEndFrames[iCurrentSpace].iEndlayer);
		}
		
		if(bCarPassedLastSpace == false)
		{
			// On the first leg the car only starts after the 1000 ms box-open horn wait.
			curTime += fOpenBoxHornWait;
		}
		
		pSprite_BoardCar.QueueStartAnimation(curTime);	
		
		curTime += secondsToMove; //wait for car to animate
		
		if(!bInstaSpinsEnabled)
		{
			if(iSpacesToMove == -1)
			{
				// Brake and pull-away fades are placed 1200 ms before the final leg ends, which
				// falls inside its 1000 ms tail pause plus the last square.
				pSprite_DummySound.QueueFadeInSound(curTime - 1200.0f, 1.0f, pAssetMap_GOL.sample_car_brake, false);
				pSprite_DummySound.QueueFadeOutSound(curTime - 1200.0f, 1.0f, pAssetMap_GOL.sample_car_pull_away, false);
			}
			
			pSprite_BonusTimer.QueueDummyAction(curTime, 1.0f);
		}
	}
	
	private void UpdateGameBoardMoveCarSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			// A negative count means the car has arrived. Any other value restarts MOVE_CAR from
			// space 0 with bCarPassedLastSpace set, which skips the horn and highlight.
			if(iSpacesToMove < 0)
			{
				bCarPassedLastSpace = false;
				SwitchToSubstate(GameOfLifePayDaySubstate.BOARD_GAME_CHOOSE_CHIT);
			}
			else
			{
				iCurrentSpace = 0;
				bCarPassedLastSpace = true;
				SwitchToSubstate(GameOfLifePayDaySubstate.BOARD_GAME_MOVE_CAR);
			}
		}
	}
	
	private void EnterGameBoardBillboardSubstate(float startTime)
	{
		// Board bonus values above 100 encode a career. For example, 102 gives careerIndex 2,
		// which uses bottom billboard 1, top billboard 5, match card 1 and feature card 2.
		int careerIndex = iBoardSpaceBonuses[iCurrentSpace] - 100;
		float curTime = PhantomUtil.PhantomGetTimeMS();
		// On a spotlight space both of these waits drop to 0, so the card sequence starts right
		// away.
		float initialFadeOutTime = 1000.0f; //regardless of branching, we always do this (the billboard that wasn't selected still clears away (though we also set fade his here too..)
		float initialWaitTime = 1000.0f; //regardless of branching, we always do this (some things are common..)
		float cardFlipDuration = pSprite_CardFlip.GetAEComp().GetAnimationDuration(-1,-1,-1);
		
		//perform the billboard animation if we aren't on a spotlight space! 
		if(iBoardSpaceBonuses[iCurrentSpace] != (int)GameOfLifePayDayBoardBonus.SPOTLIGHT)
		{			
			// The chosen bottom and top billboards move to fixed board points and grow from half
			// to full default scale over 1000 ms. All the other billboards vanish at once.
			PhantomPoint billboardPt = pSprite_Billboard[careerIndex-1].GetMidPosition();
			
			//move the bottom billboard
			pSprite_Billboard[careerIndex-1].QueueMove(curTime, billboardPt, pAssetMap_GOL.coordLoader_Game.GetMidPoint(59), initialFadeOutTime);
			pSprite_Billboard[careerIndex-1].QueueScale(curTime, fBillboardDefaultScale * 0.5f, fBillboardDefaultScale, initialFadeOutTime);
			
			//move the top billboard
			billboardPt = pSprite_Billboard[careerIndex-1+4].GetMidPosition();

			pSprite_Billboard[careerIndex-1+4].QueueMove(curTime, billboardPt, pAssetMap_GOL.coordLoader_Game.GetMidPoint(64), initialFadeOutTime);
			pSprite_Billboard[careerIndex-1+4].QueueScale(curTime, fBillboardDefaultScale * 0.5f, fBillboardDefaultScale, initialFadeOutTime);

			//fade the other ones away
			for(int i = 0; i < iNumBillboards; ++i)
			{
				if(i != (careerIndex-1) && i != (careerIndex-1+4))
				{
					pSprite_Billboard[i].SetFadeLevel(0.0f);
				}
			}
		}
		else
		{
			initialFadeOutTime = 0.0f;
			initialWaitTime = 0.0f;
		}
		
		float flipCardDelay = 0.0f;
		float nextStepWait = 1000.0f;
		
		//do bonus match
		if(lCareerMatchAmount > 0)
		{
			pSprite_CareerMatchFont.SetText( HydraUtil.GetFormattedNumberStringFromPennies(lCareerMatchAmount, true, (m_iBetPerLine >= 100), false, 1, true) );

			//set the card replacement frames
			pSprite_CareerMatchCardFlip.GetAEComp().ReplaceLayerWithPhantomSprite(7, pSprite_FeatureMatchCards[0], false); //facedown (blue star)
			// Index 0 of pSprite_FeatureMatchCards is the face-down card, so career cards in that
			// list start at index 1, while pSprite_CareerMatchCards is indexed from 0.
			pSprite_CareerMatchCardFlip.GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprite_CareerMatchCards[careerIndex-1], false); //grab the appropriate blue career card in our list
			
			pSprite_CareerMatchCardFlip.QueueFade(curTime + initialFadeOutTime + initialWaitTime, 0.0f, 1.0f, 0.0f);
			pSprite_CareerMatchCardFlip.QueueStartAnimation(curTime + initialFadeOutTime + initialWaitTime + nextStepWait);
			
			pSprite_DummySound.QueueFadeInSound(curTime + initialFadeOutTime + initialWaitTime + nextStepWait, 1.0f, pAssetMap_GOL.sample_Credit_Flip, false);

			pSprite_CardFlip.GetAEComp().ReplaceLayerWithPhantomSprite(7, pSprite_CareerMatchCards[careerIndex-1], false); //facedown (career card)
			pSprite_CardFlip.GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprite_FeatureMatchCards[careerIndex], false); //grab the appropriate career card in our list
			
			// Timeline with a career match and D as the match-flip length: the match card fades in
			// at +2000 ms and flips at +3000 ms. It then gives way to the feature card at +5000+D
			// ms, when the feature flip starts.
			flipCardDelay = flipCardDelay + pSprite_CareerMatchCardFlip.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1) + 2000.0f;
			
			pSprite_CareerMatchCardFlip.QueueFade(curTime + initialFadeOutTime + initialWaitTime + flipCardDelay + nextStepWait, 1.0f, 0.0f, 0.0f);
			pSprite_CareerMatchCardFlip.QueueStopAnimation(curTime + initialFadeOutTime + initialWaitTime + flipCardDelay + nextStepWait);
			
			pSprite_CardFlip.QueueFade(curTime + initialFadeOutTime + initialWaitTime + flipCardDelay + nextStepWait, 0.0f, 1.0f, 0.0f);
		}
		else
		{
			pSprite_CardFlip.GetAEComp().ReplaceLayerWithPhantomSprite(7, pSprite_FeatureMatchCards[0], false); //facedown (star)
			pSprite_CardFlip.GetAEComp().ReplaceLayerWithPhantomSprite(0, pSprite_FeatureMatchCards[careerIndex], false); //grab the appropriate career card in our list
			
			pSprite_CardFlip.QueueFade(curTime + initialFadeOutTime + initialWaitTime + flipCardDelay, 0.0f, 1.0f, 0.0f);
		}
		
		// Without a career match, the feature card fades in at +2000 ms and flips at +3000 ms,
		// since flipCardDelay stays 0.
		pSprite_CardFlip.QueueStartAnimation(curTime + initialFadeOutTime + initialWaitTime + flipCardDelay + nextStepWait);
		
		if(!bInstaSpinsEnabled)
		{
			pSprite_DummySound.QueueFadeInSound(curTime + initialFadeOutTime + initialWaitTime + flipCardDelay + nextStepWait, 1.0f, pAssetMap_GOL.sample_Credit_Flip, false);
			// The timer ends 2000 ms after the feature card flip finishes, so the revealed card
			// stays visible before the outro.
			pSprite_BonusTimer.QueueDummyAction(curTime + cardFlipDuration + initialFadeOutTime + initialWaitTime + flipCardDelay + nextStepWait + 2000.0f, 1.0f);
		}
	}
	
	private void UpdateGameBoardBillboardSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			SwitchToSubstate(GameOfLifePayDaySubstate.BOARD_GAME_OUTRO);
		}
	}
	
	private void EnterGameBoardOutroSubstate(float startTime)
	{
		pSprite_TransferScreen.SetFadeLevel(1.0f);
		pSprite_TransferScreen.StartAnimation();
		
		// Unlike the earlier substates, the outro offsets from the startTime it receives, by
		// fLifeTransitionHideTime.
		startTime += fLifeTransitionHideTime;
		
		if(!bInstaSpinsEnabled)
		{
			pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
		}
	}
	
	private void UpdateGameBoardOutroSubstate()
	{		
		if(pSprite_BonusTimer.ActionsComplete())
		{
			// Every board sprite is hidden once the transfer covers the screen.
			// ResetBillBoardCoords then undoes the moves and scales made in the billboard
			// substate.
			pSprite_GameBoard.SetFadeLevel(0.0f);
			pSprite_BoardCar.SetFadeLevel(0.0f);	
			pSprite_CardFlip.SetFadeLevel(0.0f);
			pSprite_BoardCarHighlight.SetFadeLevel(0.0f);
			pSprite_BoardCarHighlight.StopAnimation();
			pSprite_CardFlip.StopAnimation();
			
			for(int i = 0; i < iNumBillboards; ++i)
			{
				pSprite_Billboard[i].SetFadeLevel(0.0f);
			}

			SwitchToSubstate(GameOfLifePayDaySubstate.INVALID);
			
			ResetBillBoardCoords(); //reset for next time..
		}
	}
	
	private void ExitGameBoardOutroSubstate(float startTime)
	{
	}
	
	// Start wheel of chance bonus
	private void InitPegginiBonus()
	{
		SwitchToSubstate(GameOfLifePayDaySubstate.PEGGINI_GAME_INTRO);
	}
	
	private void UpdatePegginiBonus()
	{
		UpdateMyBonuses();
	}
	
	private void EnterPegginiIntroSubstate(float startTime)
	{
		// Every sound and fade in the intro is delayed until the second half of the life
		// transition has played.
		float waitTime = fLifeTransitionSecondHalfDuration;
		startTime += waitTime;
		
		pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Wheel_Background_Music, false);
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_Alakazam_BG_Music, true);
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups, true, 0);
		pSprite_ReelCover.QueueFade(startTime, 0.0f, 0.8f, 0.0f);
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Crowd_Clap_Appear_Disappear, false);
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Smoke_Appear_Disappear, false);
		
		if(bCheatDoGreatPegginiBigWin)
		{
			// The cheat path pays 26 times the total bet; the normal path pays the math model's
			// credit prize times the bet per line.
			m_i64BonusWinAmount = this.GetTotalBetAmount(true) * 26;
		}
		else
		{
			m_i64BonusWinAmount = ((GameOfLifePayDayMathModel)mathModel).GetPegginiCreditPrizeValue() * m_iBetPerLine;
		}
		
		pegginiWinAmount += m_i64BonusWinAmount; //necessary to avoid rounding errors in certain situations
		
		// Big win is judged on this bonus plus the dummy total win and any career match, against
		// iBigWinThreshold times the total bet.
		if(m_i64BonusWinAmount + GetDummyTotalWinAmount() + lCareerMatchAmount > iBigWinThreshold * GetTotalBetAmount(true))
		{
			bShouldDoBigWin = true;
			bBigWinFinished = false;
		}
		
		pAccum_PegginiTally.Reset();
		
		float totalWaitTime = 2700.0f;
		
		pPsrite_PegginiWinFont.QueueFade(startTime + totalWaitTime, 0.0f, 1.0f, 0.0f);
		
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime + totalWaitTime - 500.0f, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups, true);
		
		float animateDuration = 1000.0f;
		
		// The tally receives about half here and a quarter in each of the two loop callbacks. For
		// 1002 this gives 501 + 1 = 502, then 250 + 250, for 1002 in total; for 1006 it gives 504,
		// then 251 + 251.
		pAccum_PegginiTally.Add((m_i64BonusWinAmount / 2) + (m_i64BonusWinAmount / 2) % 2, animateDuration, startTime + totalWaitTime);
		
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime + totalWaitTime, 10.0f, pAssetMap_GOL.samples_Alakazam_Crowd_Reaction[0], false);
		pSprite_Peggini_Sounds.QueueFadeOutSound(startTime + totalWaitTime + animateDuration, 10.0f, pAssetMap_GOL.samples_Alakazam_Crowd_Reaction[0], false);
		
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime + totalWaitTime - 400.0f, 10.0f, pAssetMap_GOL.sample_Alakazam_Magic_Wand_Shake, false);
		
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime + totalWaitTime + animateDuration, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups, true, 0);
		pSprite_Peggini_Sounds.QueueFadeInSound(startTime + totalWaitTime + animateDuration, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups_End, false);

		float overallAnimateTime = 4500.0f;
		
		if(!bInstaSpinsEnabled)
		{
			// These callbacks add the two quarter shares to the tally. With insta spins on they
			// are not scheduled, and the tally only gets the share queued above.
			HydraTime.StartTimer(overallAnimateTime + waitTime, false, -1,  new Action(PlayLoopAnimUpadateAccumTimer));
			HydraTime.StartTimer((overallAnimateTime * 2.0f) + waitTime, false, -1,  new Action(PlayLoopAnimUpadateAccumTimer));
		}
		
		pSprite_PegginiIntro_Anim.QueueFade(startTime, 0.0f, 1.0f, 0.0f);
		pSprite_PegginiIntro_Anim.QueueStartAnimation(startTime);
		
		if(!bInstaSpinsEnabled)
		{
			HydraTime.StartTimer((overallAnimateTime * 3.0f) + waitTime, false, -1,  new Action(PlayEndAnim));
			// The timers receive 4500 + waitTime, 9000 + waitTime and 13500 + waitTime. The bonus
			// timer ends at startTime plus 15300 ms.
			pSprite_BonusTimer.QueueDummyAction(startTime + (overallAnimateTime * 3.4f), 1.0f);
		}
	}
	
	private void PlayLoopAnimUpadateAccumTimer()
	{
		float curTime = PhantomUtil.PhantomGetTimeMS();
		
		// Each callback swaps the intro animation for the loop animation and restarts it, then
		// bangs up another quarter after 300 ms over 2500 ms.
		pSprite_PegginiIntro_Anim.QueueFade(curTime, 1.0f, 0.0f, 0.0f);
		pSprite_PegginiLoop_Anim.QueueFade(curTime, 0.0f, 1.0f, 0.0f);
		pSprite_PegginiLoop_Anim.QueueStartAnimation(curTime);
		
		//update accumulators
		float animateDuration = 2500.0f;
		float waitTime = 300.0f;
				
		pAccum_PegginiTally.Add(m_i64BonusWinAmount / 4, animateDuration, curTime + waitTime);
		
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + waitTime - 400.0f, 10.0f, pAssetMap_GOL.sample_Alakazam_Magic_Wand_Shake, false);
		
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + waitTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups, true);
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + waitTime, 10.0f, pAssetMap_GOL.samples_Alakazam_Crowd_Reaction[1], false);
		pSprite_Peggini_Sounds.QueueFadeOutSound(curTime + waitTime + animateDuration, 10.0f, pAssetMap_GOL.samples_Alakazam_Crowd_Reaction[1], false);
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + waitTime + animateDuration, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups, true, 0);
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + waitTime + animateDuration, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups_End, false);
	}
	
	private void PlayEndAnim()
	{
		float curTime = PhantomUtil.PhantomGetTimeMS();
		
		// The loop animation gives way to the outro, and the music and bang-up loop fade out 500
		// ms later.
		pSprite_PegginiLoop_Anim.QueueFade(curTime, 1.0f, 0.0f, 0.0f);
		pSprite_PegginiOutro_Anim.QueueFade(curTime, 0.0f, 1.0f, 0.0f);
		pSprite_PegginiOutro_Anim.QueueStartAnimation(curTime);
		
		float waitTime = 600.0f;
		
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + waitTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Smoke_Appear_Disappear, false);
		
		float otherWaitTime = 500.0f;
		pSprite_Peggini_Sounds.QueueFadeInSound(curTime + otherWaitTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Crowd_Clap_Appear_Disappear, false);
		pSprite_Peggini_Sounds.QueueFadeOutSound(curTime + otherWaitTime, 10.0f, pAssetMap_GOL.sample_Alakazam_Bangups, false);
		pSprite_Peggini_Sounds.QueueFadeOutSound(curTime + otherWaitTime, 10.0f, pAssetMap_GOL.sample_Alakazam_BG_Music, false);
		
		otherWaitTime = otherWaitTime + 1600.0f;
	}
	
	private void UpdatePegginiIntroSubstate()
	{
		// The tally is updated on every frame of this substate, not only when the timer finishes,
		// so its bang-up animates.
		pAccum_PegginiTally.Update(m_eCurrentDenomination, this.ShowAsCash, m_iBetPerLine);
		
		if(pSprite_BonusTimer.ActionsComplete())
		{
			SwitchToSubstate(GameOfLifePayDaySubstate.INVALID);
			
			//don't accidentally cover up our reel cover..
			pSprite_PegginiOutro_Anim.SetFadeLevel(0.0f);
			// The outro animation, win font and reel cover are cleared together so that none of
			// them is left over the reels.
			pPsrite_PegginiWinFont.SetFadeLevel(0.0f);
			pSprite_ReelCover.SetFadeLevel(0.0f);
			
			if( IsDoingFreeSpins )
			{
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}
	}
	
	private void ExitPegginiIntroSubstate(float startTime)
	{
	}
	
	private void EnterPegginiAnimateSubstate(float startTime)
	{
	}
	
	private void UpdatePegginiAnimateSubstate()
	{
	}

	private void ExitPegginiAnimateSubstate(float startTime)
	{
	}
	
	private void EnterPegginiOutroSubstate(float startTime)
	{
	}
	
	private void UpdatePegginiOutroSubstate()
	{
	}
	
	private void ExitPegginiOutroSubstate(float startTime)
	{
	}
	
	// First class ticket
	
	private void InitFirstClassBonus()
	{
		HydraReelSet mainSet = GetCurrentReelSet();
		
		if(!bUsingFirstClassPickemCheat)
		{
			// With the cheat on, nSymbolToUpgradeTo keeps the value it already holds.
			nSymbolToUpgradeTo = ((GameOfLifePayDayMathModel)mathModel).UpgradeToFirstClassSymbolReplacement();
		}
		
		// Every symbol index above the target, up to 9, gets upgraded and needs one stamp. For
		// example, a target of 6 lists 7, 8 and 9, so there are 3 stamps.
		for (int i = nSymbolToUpgradeTo + 1; i <= 9; i++)
			pList_SymbolsToUpgrade.Add(i);
		
		nNumberOfTimesToStamp = pList_SymbolsToUpgrade.Count;
		nNumberOfTimesStampedSoFar = 0;
		
		//Try and find all instances of the symbols in the main reelset				
		int nReelIndex, nRowIndex;
		
		for(nReelIndex = 0; nReelIndex < (int)mainSet.GetNumberOfReels(); nReelIndex++)
		{
			// Rows are numbered from 1, so matches are stored in
			// pDict_SymbolReelAndRowToBeUpgraded as 1-based row lists grouped by reel index.
			for(nRowIndex = 1; nRowIndex <= (int)mainSet.GetNumberOfVisibleRowsForReel(nReelIndex); nRowIndex++)
			{
				HydraSymbol pSymbol = mainSet.GetHydraSymbolImage(nReelIndex, nRowIndex);
				
				if((pList_SymbolsToUpgrade.Contains(pSymbol.GetIndex())))
				{
					if(pDict_SymbolReelAndRowToBeUpgraded.ContainsKey(nReelIndex))
					{
						pDict_SymbolReelAndRowToBeUpgraded[nReelIndex].Add(nRowIndex);
					}
					else
					{
						System.Collections.Generic.List<int> nRowIndices = new System.Collections.Generic.List<int>();
						nRowIndices.Add(nRowIndex);
						pDict_SymbolReelAndRowToBeUpgraded.Add(nReelIndex, nRowIndices);
					}
				}
			}
		}
		
		pSprite_FirstClassTicketPop = PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_PayDay_FirstClass_TicketPop_AECompData.Clone(), this.GetScreenCenter(), 0.0f);
		pSprite_FirstClassTicketPop.SetMidPosition(this.GetScreenCenter());
		
		PhantomSprite symbolSprite = new PhantomSprite();
		// Slot 0 holds the career symbol two levels above the current level, and slot 1 holds the
		// level-0 symbol; the stamp step reads this list from its end backwards.
		symbolSprite.CreateFromAnimatingTileMap(pAssetMap_GOL.animTileMaps_CareerSymbols[iCurrentActiveCareerType][nCurrentActiveCareerLevel + 2].Clone()); //works for next career!
		
		pList_SymbolTextures[0] = symbolSprite;
		
		symbolSprite = new PhantomSprite();
		symbolSprite.CreateFromAnimatingTileMap(pAssetMap_GOL.animTileMaps_CareerSymbols[iCurrentActiveCareerType][0].Clone()); //works for next career!
		
		pList_SymbolTextures[1] = symbolSprite;
		
		float curTime = PhantomUtil.PhantomGetTimeMS();
		curTime += fLifeTransitionSecondHalfDuration;
		
		pSprite_FirstClassSpotlight.QueueFade(curTime, 0.0f, 1.0f, 0.0f);
		
		SwitchToSubstate(GameOfLifePayDaySubstate.FIRST_CLASS_INTRO);
	}
	
	/// <summary>
	/// Only ids 1 to 7 have names; any other id returns the error text.
	/// </summary>
	private string GetStringOfSymbolToBeUpgradedTo(int nSymbolToUpgradeTo)
	{
		switch(nSymbolToUpgradeTo)
		{
		case 1:
			return "Career";
		case 2:
			return "Star";
		case 3:
			return "House";
		case 4:
			return "Cake";
		case 5:
			return "Hat";
		case 6:
			return "Fish";
		case 7:
			return "Bird";
		default:
			return "ERROR - Symbol Id = " + nSymbolToUpgradeTo + " We shouldn't have gotten here";
		}
	}
	
	private void UpdateFirstClassBonus()
	{
		UpdateMyBonuses();
	}
	
	private void EnterFirstClassIntroSubstate(float startTime)
	{
		float waitTime = fLifeTransitionSecondHalfDuration;
		startTime += waitTime;
		
		pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Wheel_Background_Music, false);
				
		pSprite_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_Upgrade_Ambience, true);
		
		pSprite_FirstClassEnter.QueueFade(startTime, 0.0f, 1.0f, 0.0f);
		pSprite_FirstClassEnter.QueueStartAnimation(startTime);
		
		float ticketInstartTime = startTime;
		// The ticket enters 800 ms after the enter animation starts. When the ticket-in animation
		// ends it stops, and the ticket pop fades in at the same moment.
		ticketInstartTime += 800.0f; //wait until animation above is past stage of movement..
		
		pSprite_FirstClassTicketIn.QueueFade(ticketInstartTime, 0.0f, 1.0f, 0.0f);
		pSprite_FirstClassTicketIn.QueueStartAnimation(ticketInstartTime);
		pSprite_Sounds.QueuePlaySound(ticketInstartTime, pAssetMap_GOL.sample_Upgrade_Ticket_Appear);
		
		ticketInstartTime += pSprite_FirstClassTicketIn.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1);
		
		pSprite_FirstClassTicketIn.QueueFade(ticketInstartTime, 1.0f, 0.0f, 0.0f);
		pSprite_FirstClassTicketIn.QueueStopAnimation(ticketInstartTime);
		
		pSprite_FirstClassTicketPop.QueueFade(ticketInstartTime, 0.0f, 1.0f, 0.0f);
		
		// The intro ends 500 ms before the enter animation finishes, and the loop sprite fades in
		// at that moment.
		startTime += pSprite_FirstClassEnter.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1) - 500.0f;
		
		pSprite_FirstClassEnter.QueueFade(startTime, 1.0f, 0.0f, 0.0f); // animation has a fade out already in it, but just in case we lower frame rate..
		pSprite_FirstClassEnter.QueueStopAnimation(startTime);
		
		pSprite_FirstClassLoop.QueueFade(startTime, 0.0f, 1.0f, 0.0f); 
		
		if(!bInstaSpinsEnabled)
		{
			pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
		}
	}
	
	private void UpdateFirstClassIntroSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			SwitchToSubstate(GameOfLifePayDaySubstate.FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMP_UP);
		}
	}
	
	private void EnterFirstClassMarkSymbolsToChangeStamperUpSubstate(float startTime)
	{		
		// Only when insta spins are off does the stamper loop start and get its 325 ms to rise.
		if(!bInstaSpinsEnabled)
		{			
			//a bit of time for stamp to come up
			pSprite_FirstClassLoop.QueueStartAnimation(startTime);
			
			float animationRiseTime = 325.0f;
			
			startTime += animationRiseTime;
			
			//don't have a better way to get ani duration..
			pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
		}
	}
	
	private void UpdateFirstClassMarkSymbolsToChangeStamperUpSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			SwitchToSubstate(GameOfLifePayDaySubstate.FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMP_DOWN);
		}
	}
	
	private void EnterFirstClassMarkSymbolsToChangeStamperDownSubstate(float startTime)
	{
		// Each stamp fills ticket layer pInts_TicketPopLayers[n] and covers symbol 9 - n, counting
		// down the list built in InitFirstClassBonus. With 3 stamps, symbols 9, 8 and 7 are
		// covered, and a fourth call makes the last stamp and moves on to the flash substate.
		if(nNumberOfTimesStampedSoFar < nNumberOfTimesToStamp)
		{
			pAssetMap_GOL.sample_Upgrade_Stamp.Play();
			pSprite_FirstClassTicketPop.GetAEComp().ReplaceLayerWithPhantomSprite(pInts_TicketPopLayers[nNumberOfTimesStampedSoFar], pList_SymbolTextures[pList_SymbolTextures.Count - 1 - nNumberOfTimesStampedSoFar], false);
			pSprite_FirstClassTicketPop.StartAnimation();
			//animate Temporary Symbol on top of respective Symbol Image in its respective Symbol slot
			CoverSymbolsWithUpgradeAEComp(9 - nNumberOfTimesStampedSoFar);
			nNextSubstate = GameOfLifePayDaySubstate.FIRST_CLASS_MARK_SYMBOLS_TO_CHANGE_STAMP_UP;
		}
		else if(nNumberOfTimesStampedSoFar == nNumberOfTimesToStamp)
		{
			pAssetMap_GOL.sample_Upgrade_Stamp_Last.Play();
			// The last stamp always goes to layer 11 rather than one taken from
			// pInts_TicketPopLayers.
			pSprite_FirstClassTicketPop.GetAEComp().ReplaceLayerWithPhantomSprite(11, pList_SymbolTextures[(pList_SymbolTextures.Count) - 1 - nNumberOfTimesStampedSoFar], false);
			pSprite_FirstClassTicketPop.StartAnimation();
			nNextSubstate = GameOfLifePayDaySubstate.FIRST_CLASS_FLASH_UPGRADED_SYMBOLS_REPLACE;
		}
		
		nNumberOfTimesStampedSoFar++;
		
		if(!bInstaSpinsEnabled)
		{
			// The timer waits for the whole ticket-pop animation plus 200 ms before the next
			// stamp.
			startTime += pSprite_FirstClassTicketPop.GetAnimatingComposition().GetAnimationDuration(-1,-1,-1) + 200.0f;
			pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
		}
	}
	
	private void CoverSymbolsWithUpgradeAEComp(int symbolType)
	{
		// The iterator visits the current reel set, and each matching symbol gets the upgrade
		// overlay for its reel and row, moved onto it and started.
		HydraReelSetIterator iterator = new HydraReelSetIterator(GetCurrentReelSet(), false);
		
		while (iterator.GetNext())
		{
			int nReelIndex	 = iterator.iReelID;
			int nRowIndex 	 = iterator.iRowID;
			HydraSymbol pSymbol = iterator.pSymbol;
			
			if(pSymbol.GetIndex() == symbolType)
			{
				// The overlay table is indexed from row 0 while the iterator's rows start at 1,
				// which is why one is subtracted here.
				pDict_SymbolUpgradeTextures[nReelIndex][nRowIndex - 1].SetMidPosition(pSymbol.GetMidPosition());
				pDict_SymbolUpgradeTextures[nReelIndex][nRowIndex - 1].SetFadeLevel(1.0f);
				pDict_SymbolUpgradeTextures[nReelIndex][nRowIndex - 1].StartAnimation();
			}
		}
	}
	
	private void UpdateFirstClassMarkSymbolsToChangeStamperDownSubstate()
	{
		if(pSprite_BonusTimer.ActionsComplete())
		{
			// The next substate was chosen in
			// EnterFirstClassMarkSymbolsToChangeStamperDownSubstate: back to stamp-up, or on to
			// the flash after the last stamp.
			SwitchToSubstate(nNextSubstate);
		}
	}
	
	private void ExitFirstClassMarkSymbolsToChangeStamperDownSubstate(float startTime)
	{
		//reels with upgraded/changed symbols
		pList_ReelsWithUpgradedSymbols = new System.Collections.Generic.List<int>();
		nCurrentReelIndexForFlashAnimation = 0;
		nCurrentReelIndexForSymbolChange = 0;
	}
}
}

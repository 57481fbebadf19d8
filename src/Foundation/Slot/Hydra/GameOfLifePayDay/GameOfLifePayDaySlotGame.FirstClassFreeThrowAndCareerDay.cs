using UnityEngine;
using System.Collections.Generic;
using Phantom;
using PhantomUnity;
using PhantomData;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
    /// <summary>
    /// The game implementation for Game Of Life Pay Day.
    /// </summary>
    public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
    {
        /// <summary>
		/// The substate where the pack flips start playing, and the final hearts flip away. 
		/// </summary>
		private void EnterFirstClassCardFlipStartSubstate(float startTime)
		{
			pSprite_FirstClassLoop.QueueFade(startTime, 1.0f, 0.0f);
			pSprite_FirstClassLoop.QueueStopAnimation(startTime);

			pSprite_FirstClassExit.QueueFade(startTime, 0.0f, 1.0f);
			pSprite_FirstClassExit.QueueStartAnimation(startTime);
			float fExitAnimationLength = pSprite_FirstClassExit.GetAnimatingComposition().GetAnimationDuration();
			pSprite_FirstClassExit.QueueFade(startTime + fExitAnimationLength, 1.0f, 0.0f);
			pSprite_FirstClassExit.QueueStopAnimation(startTime + fExitAnimationLength);

			PhantomPoint pTicketStartPosition = pSprite_FirstClassTicketPop.GetMidPosition();
			pSprite_FirstClassTicketPop.QueueMove(startTime, pTicketStartPosition, pPoint_FirstClassTicketOffScreenPoint, 1000.0f);
			pSprite_FirstClassTicketPop.QueueFade(startTime + 1000f, 1.0f, 0.0f, 0.0f);
			pSprite_FirstClassTicketPop.QueueStopAnimation(startTime + 1000f);

			pSprite_Sounds.QueueFadeInSound(startTime + 50f, 10.0f, pAssetMap_GOL.sample_Upgrade_Flipboard, true, 100);

			int nReelCounter = 0;
			for (int i = 0; i < 2; ++i)
			{
				float fCurrentTime = startTime;
				// Reels are visited in dictionary key order, and pList_ReelsWithUpgradedSymbols
				// records them in that same order. ChangeSymbol, ChangeSymbols and the flash
				// substate all index into that list, so the three stay matched to the same reels.
				foreach (int nReel in pDict_SymbolReelAndRowToBeUpgraded.Keys)
				{
					if (!pList_ReelsWithUpgradedSymbols.Contains(nReel))
					{
						pList_ReelsWithUpgradedSymbols.Add(nReel);
					}

					// Only the first pass fades the upgrade textures and pushes the flip start
					// back by 50 ms per reel. That is on top of the 150 ms step per reel, so flips
					// stagger 200 ms apart on the first pass and 150 ms apart on the second.
					if (bFirstTimeThrough)
					{
						foreach (PhantomSprite spriteToFlip in pDict_SymbolUpgradeTextures[nReel])
						{
							spriteToFlip.QueueFade(fCurrentTime, 1.0f, 0.0f);
						}
						fCurrentTime += 50.0f;
					}
					foreach (int nRow in pDict_SymbolReelAndRowToBeUpgraded[nReel])
					{
						//do card flip
						pDict_CardFlipAnimations[nReel][nRow - 1].QueueFade(fCurrentTime, 0.0f, 1.0f);
						pDict_CardFlipAnimations[nReel][nRow - 1].QueueStartAnimation(fCurrentTime);

						// bFirstTimeThroughRow makes ChangeSymbol fire at most once per reel, not
						// once per upgraded row. ChangeSymbol itself hides every upgraded row on
						// its reel.
						if (bFirstTimeThrough && bFirstTimeThroughRow)
						{
							if (!bInstaSpinsEnabled)
							{
								// nReelCounter keeps counting during the second pass, but this
								// branch runs only on the first pass. The delays are therefore 0,
								// 100, 200 ms and so on per reel, and ChangeSymbol advances its
								// own index once per call.
								HydraTime.StartTimer(100.0f * nReelCounter, false, ChangeSymbol);
							}
							else
							{
								// In insta-spin mode the symbols are hidden at once and no bonus
								// timer action is queued. The update step then finishes as soon as
								// the timer has no pending actions.
								ChangeSymbol();
							}
							bFirstTimeThroughRow = false;
						}
					}

					nReelCounter++;
					fCurrentTime += 150.0f;
					bFirstTimeThroughRow = true;
				}

				// Both passes are timed by the reel 0, row 1 flip sprite. This assumes every flip
				// animation has the same duration and that entry exists.
				float fFlipAnimationLength = pDict_CardFlipAnimations[0][0].GetAnimatingComposition().GetAnimationDuration();
				startTime += fFlipAnimationLength;
				bFirstTimeThrough = false;
			}

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// Method to change a symbol when the card flip animation is happening, so it looks like the symbol flips.
		/// I pulled this out into a separate function so I would call it at a time delay where is is somewhat in the middle
		/// of the animation.
		/// </summary>
		private void ChangeSymbol()
		{
			HydraReelSet reelSet = GetCurrentReelSet();

			//Needed a special var for this since this method gets called sequentially, and we do not want to use the
			//variable that is used to change symbols that happens at the end of the substate.
			int nReel = pList_ReelsWithUpgradedSymbols[nCurrentReelIndexForFlashAnimation];

			foreach (int nRow in pDict_SymbolReelAndRowToBeUpgraded[nReel])
			{
				reelSet.GetHydraSymbolImage(nReel, nRow).SetVisibility(false);
			}

			nCurrentReelIndexForFlashAnimation++;
		}

		/// <summary>
		/// Update function for the Pack First cl ass card flip substate.
		/// Doesn't really need to do anything, time is counted down by a timer behind the scenes and it just passes
		/// time in this function.
		/// </summary>
		private void UpdateFirstClassCardFlipStartSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// The index is reused by the flash substate, which walks
				// pList_ReelsWithUpgradedSymbols from the start again.
				nCurrentReelIndexForFlashAnimation = 0;
				bFirstTimeThrough = true;  //use this for determining wild cards
				SwitchToSubstate(Substates.PACK_FIRST_CLASS_CARD_FLIP_TO_END);
			}
		}

		/// <summary>
		/// Presentation function for the substate that comes after the first class packs are done flipping.
		/// </summary>
		private void EnterFirstClassChangeSymbolsSubstate(float startTime)
		{
			//this is just a dummy substate. This is how I did the symbol change. The substate changes pretty quickly, once per 'column' of hearts,
			//and every time this substate loops, I toggle a symbol, so the symbol changes on each column of hearts.
		}

		/// <summary>
		/// Update function for the Substate where the symbol of a heart on a reel changes.  This loops to change symbols on each pack of hearts one by one.
		/// </summary>
		private void UpdateFirstClassChangeSymbolsSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(Substates.PACK_FIRST_CLASS_CHANGE_SYMBOL_ON_SCREEN);
			}
		}

		/// <summary>
		/// Presentation function for the substate that plays a flash over a column of hearts after it has had its symbol changed.
		/// As a side effect, this also triggers changing the symbols on that the reels, as this substate fires off more quickly than the
		/// 'substate that changes symbols on a column,'  so they are kind of synced.
		/// </summary>
		private void EnterFirstClassCardFlipEndSubstate(float startTime)
		{
			// This substate runs once per upgraded reel. The index advances by one on each entry,
			// so its entry count equals the list's Count.
			int nReel = pList_ReelsWithUpgradedSymbols[nCurrentReelIndexForFlashAnimation];

			//toggle on sprites that play the flash, for each row that has a heart.
			foreach (int nRow in pDict_SymbolReelAndRowToBeUpgraded[nReel])
			{
				pDict_SymbolChangeFlashAnimations[nReel][nRow - 1].QueueFade(startTime, 0.0f, 1.0f);
				pDict_SymbolChangeFlashAnimations[nReel][nRow - 1].QueueStartAnimation(startTime);
				float fFlashAnimationLength = pDict_SymbolChangeFlashAnimations[nReel][nRow - 1].GetAnimatingComposition().GetAnimationDuration();
				pDict_SymbolChangeFlashAnimations[nReel][nRow - 1].QueueFade(startTime + fFlashAnimationLength, 1.0f, 0.0f);
				pDict_SymbolChangeFlashAnimations[nReel][nRow - 1].QueueStopAnimation(startTime + fFlashAnimationLength);
			}

			nCurrentReelIndexForFlashAnimation++;

			//this variable is used for determining which substate goes next.  If we are on the final reel, then we want to go to
			//the initial non looped state (-1), and not  the loop.
			if (nCurrentReelIndexForFlashAnimation == pList_ReelsWithUpgradedSymbols.Count)
			{
				// The flipboard sound fades out 250 ms after the last reel's flash starts.
				startTime += 250f;
				pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Upgrade_Flipboard, false);
				// -1 ends the substate chain; ExitFirstClassCardFlipEndSubstate checks for it to
				// run the one-time cleanup.
				nNextSubstate = -1;
			}
			else
			{
				nNextSubstate = Substates.PACK_FIRST_CLASS_CHANGE_SYMBOL_ON_SCREEN;
			}

			if (!bInstaSpinsEnabled)
			{
				// The symbol swap fires 100 ms into the flash, but the timer action is queued at
				// 50 ms. The update step can therefore move on before ChangeSymbols has run for
				// this reel.
				HydraTime.StartTimer(100.0f, false, ChangeSymbols);
				startTime += 50.0f;
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
			else
			{
				ChangeSymbols();
			}
		}

		/// <summary>
		/// Method to change a chosen symbols, which actually only has to change it visually.  I pulled the method out to call it earlier than
		/// the animations, so that it would look like I was changing a symbol mid animation.
		/// </summary>
		private void ChangeSymbols()
		{
			HydraReelSet reelSet = GetCurrentReelSet();
			int nReel = pList_ReelsWithUpgradedSymbols[nCurrentReelIndexForSymbolChange];

			foreach (int nRow in pDict_SymbolReelAndRowToBeUpgraded[nReel])
			{
				// SetSymbolType changes the stored symbol, and SetVisibility undoes the hiding
				// done by ChangeSymbol. Without the second call the new symbol would stay
				// invisible.
				reelSet.SetSymbolType(nReel, nRow, nSymbolToUpgradeTo);
				reelSet.GetHydraSymbolImage(nReel, nRow).SetVisibility(true);
			}

			// Every flip sprite on this reel is hidden and stopped, not only the upgraded rows, so
			// none are left over the new symbol.
			foreach (PhantomSprite spriteToMaintain in pDict_CardFlipAnimations[nReel])
			{
				spriteToMaintain.SetFadeLevel(0f);
				spriteToMaintain.StopAnimation();
			}

			nCurrentReelIndexForSymbolChange++;
		}

		/// <summary>
		/// Update funtion for the subtstate that plays flashes over reels where a heart has been upgraded.
		/// </summary>
		private void UpdateFirstClassCardFlipEndSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// Presentation function to end the first class pack flip timer. 
		/// </summary>
		private void ExitFirstClassCardFlipEndSubstate(float startTime)
		{
			// Cleanup runs only after the final reel's flash, not on every loop back to the
			// change-symbol substate.
			if (nNextSubstate == -1)
			{
				pSprite_FirstClassSpotlight.QueueFade(startTime, 1.0f, 0.0f, 333.3f);
				pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Upgrade_Ambience, false);
				pList_SymbolsToUpgrade.Clear();
				pDict_SymbolReelAndRowToBeUpgraded.Clear();
				pList_ReelsWithUpgradedSymbols.Clear();
				// The upgrade data and the cheat flags are cleared here, so the next first-class
				// trigger starts from empty collections.
				nSymbolToUpgradeTo = 0;
				bUsingFirstClassPickemCheat = false;
				((GameOfLifePayDayMathModel)mathModel).iCheatFirstClassSymbolUpgrade = -1;
				
				//start free spin music
				if (IsDoingFreeSpins)
				{
					pSlotCelebrationManager.StartFreeSpinMusic();
				}
			}
		}

		/// <summary>
		/// Function where we set ourselves up for the free throw bonus.  This is where we determine where the wild symbols are, and we
		/// decide which shooting animation we are going to use for each reel.
		/// </summary>
		private void InitFreeThrowBonus()
		{
			bFirstTimeThroughFreeThrows = true;
			// Shots go from the rightmost reel, 4, down to reel 0.
			// EnterFreeThrowChangeSymbolsSubstate decrements this value after each shot.
			nCurrentReelToShootAt = 4;

			//decide which reels are going to be wild
			//if we are cheating someone should have set up the list of which reels should be wild
			if (bUsingFreeThrowPickemCheat)
			{
				// The cheat list is copied, so later use cannot change cheat_WildReelList. Both
				// sources must hold at least 5 entries, because the loop below reads indices 0 to
				// 4.
				pList_ReelsToBecomeWild = new List<bool>(cheat_WildReelList);
			}
			else
			{
				pList_ReelsToBecomeWild = ((GameOfLifePayDayMathModel)mathModel).GetFreeThrowContestWildReels();
			}
			
			//after we decide on what reels to do, we need to decide what animation to play for the hoop that drops in.  Here we randomly decide whether
			//the shot will make it or not.  Below I decide whether it will bank in, make it flat, or miss the shot.  
			
			//create a list for storing the chosen hoop animations to use, and a list of which sound will accompany that hoop.
			pList_ChosenHoopAnimationsForBonus = new List<PhantomSprite>(); //this list will house the particle hoops, but we also use it to determine where each hoop should go ( 2, 1, or 0 )
			pList_ChosenHoopSoundsForBonus = new List<int>();  //int tells us which sound to play 0 = made, 1 = roll in, 2 = miss
			for (int nCurrentReel = 0; nCurrentReel < 5; nCurrentReel++)   //there are 5 reels
			{
				//if a reel is wild then we want the shot to make, with a 2/3 chance for it to go flat, and a 1/3 chance for it to roll in
				if (pList_ReelsToBecomeWild[nCurrentReel])
				{
					// Range(0, 3) returns 0, 1 or 2. Values 0 and 1 pick the flat make (2 in 3),
					// and 2 picks the barely-make roll-in (1 in 3).
					int nOutComeChance = UnityEngine.Random.Range(0, 3);
					if (nOutComeChance < 2)
					{
						pList_ChosenHoopAnimationsForBonus.Add(pList_FreeThrowMake[nCurrentReel]);
						// The sound codes 0, 1 and 2 are read later by GetSoundForShotType and by
						// the shooting substate to pick the hoop sounds.
						pList_ChosenHoopSoundsForBonus.Add(0);
					}
					else
					{
						pList_ChosenHoopAnimationsForBonus.Add(pList_FreeThrowBarelyMake[nCurrentReel]);
						pList_ChosenHoopSoundsForBonus.Add(1);
					}
					//a wild middle reel changes the wheel
					if (nCurrentReel == 2)
					{
						bWheelChanged = true;
					}
				}
				//if the reel is not wild, then we default to the miss animation
				else
				{
					pList_ChosenHoopAnimationsForBonus.Add(pList_FreeThrowMiss[nCurrentReel]);
					pList_ChosenHoopSoundsForBonus.Add(2);
				}
			}

			// bWheelChanged is only ever set to true here, never cleared. It can carry over from
			// an earlier bonus unless it is reset somewhere else.
			if (!bWheelChanged)
			{
				nWheelSymbolRow = 0;  //this var tells us which rows on the middle reel should get overlays in the free throw, if any
			}
			//what we need to do now, is do a check to see if there are any symbols on the first or last reels that have the Break Time symbol
			//if they do, then we want to cover that symbol and display a break time payline coverup.
			CheckForBreakTimesToBeCovered();
			CheckForArrowToBeCovered();
			
			// The spotlight comes back on once the second half of the life transition has
			// finished.
			float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
			fCurrentTime += fLifeTransitionSecondHalfDuration;
			pSprite_FirstClassSpotlight.QueueFade(fCurrentTime, 0f, 1f, 0f);

			SwitchToSubstate(Substates.FREE_THROW_INTRO);
		}

		/// <summary>
		/// This method will check to see if there are any Break Timess on the first and/or last reels, then do an appropriate
		/// cover up.
		/// </summary>
		private void CheckForBreakTimesToBeCovered()
		{
			//local var just to make it easier to access
			HydraReelSet reelSet = GetCurrentReelSet();

			//do the two outter reels have a chance to become wilds inthe free throw contest?
			if (pList_ReelsToBecomeWild[0] || pList_ReelsToBecomeWild[4])
			{
				iFirstBreakTimeSymbolRow = ReelHasSymbol(reelSet, 0, (int)GOL_SYMBOL_TYPES.BREAK_TIME);
				// Only a row above 0 counts as found. The reel 4 check runs only when reel 0 also
				// has a Break Time, so a lone Break Time on reel 4 is never covered.
				if (iFirstBreakTimeSymbolRow > 0)
				{
					if (pList_ReelsToBecomeWild[0])
					{
						// Each side that turns wild adds to the count, but a pair on both outer
						// reels then overwrites the count with 2.
						nNumBreakTimeSymsThatWereChanged++;
					}

					iSecondBreakTimeSymbolRow = ReelHasSymbol(reelSet, 4, (int)GOL_SYMBOL_TYPES.BREAK_TIME);
					if (iSecondBreakTimeSymbolRow > 0)
					{
						if (pList_ReelsToBecomeWild[4])
						{
							nNumBreakTimeSymsThatWereChanged++;
						}

						//we want to create a breaktime winning line to set up the coverup later
						WinningLineInfo tempWinningLine = new WinningLineInfo();
						tempWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
						tempWinningLine.paylineIndex = -1;
						// This builds a payline-free scatter win made of the two outer Break Time
						// symbols. paylineIndex -1 marks it as not tied to a payline.
						tempWinningLine.winningSymbolCount = 2;
						
						// Example: a base amount of 5 with 20 per line gives 100, in the same
						// units as m_iBetPerLine.
						long lWinAmt = lBreakTimeWinAmt * m_iBetPerLine;
						tempWinningLine.creditsWon = lWinAmt;
						pList_BreakTimeSymbolsOnReels.Add(reelSet.GetHydraSymbolImage(0, iFirstBreakTimeSymbolRow));
						pList_BreakTimeSymbolsOnReels.Add(reelSet.GetHydraSymbolImage(4, iSecondBreakTimeSymbolRow));
						tempWinningLine.SetSymbolsInPayline(pList_BreakTimeSymbolsOnReels);

						// The last formatting flag depends on the bet per line being at least 100.
						tempWinningLine.text = "Scatter Pay: " + HydraUtil.GetFormattedNumberStringFromPennies(lWinAmt, true, (m_iBetPerLine >= 100), false, 1);
						reelSet.AddWinningLine(tempWinningLine);

						// This amount is stored so the free throw outro can add it into the
						// big-win check.
						lBreakTimeWinAmtinFreeThrows = lWinAmt;
						nNumBreakTimeSymsThatWereChanged = 2;
					}
				}
			}
		}

		/// <summary>
		/// This method will check to see if we need to cover up an arrow symbol in the free throw contest
		/// </summary>
		private void CheckForArrowToBeCovered()
		{
			//local var just to make it easier to access
			HydraReelSet reelSet = GetCurrentReelSet();

			//does the first reel become wild in the free throw contest?
			if (pList_ReelsToBecomeWild[0])
			{
				iArrowSymbolRow = ReelHasSymbol(reelSet, 0, (int)GOL_SYMBOL_TYPES.ARROW);
			}
		}

		/// <summary>
		/// Method returns the correct sound based on the type of shot being taken.
		/// </summary>
		PhantomSample GetSoundForShotType(int shotType)
		{
			// Codes 0 (make) and 1 (roll in) both play the basket sound, and any other code plays
			// the miss sound.
			if (shotType == 0 || shotType == 1)
			{
				return pAssetMap_GOL.sample_Reels5_2Basket;
			}
			else
			{
				return pAssetMap_GOL.sample_Reels5_2Miss;
			}
		}

		/// <summary>
		/// Update function for the entire free throw wheel bonus
		/// </summary>
		private void UpdateFreeThrowBonus()
		{
			UpdateMyBonuses();
		}

		/// <summary>
		/// Presentation function for the initial substate that plays while the hoops drop in to the reels from the top.
		/// </summary>
		private void EnterFreeThrowIntroSubstate(float startTime)
		{
			// The music swap waits until the transition has covered the screen.
			startTime += fLifeTransitionSecondHalfDuration;
			pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Wheel_Background_Music, false);
			pSprite_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_Basketball_Music_Loop, true, 100);
			startTime += 500f;
			pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.sample_Entrance_Hoop);

			for (int nCurrentReel = 0; nCurrentReel < 5; nCurrentReel++)
			{
				pList_HoopEnter[nCurrentReel].QueueFade(startTime, 0f, 1f, 0f);
				pList_HoopEnter[nCurrentReel].QueueStartAnimation(startTime);
				// The hoops drop in 50 ms apart, left to right.
				startTime += 50f;
			}
			
			
			startTime += 500f;
			pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.sample_Entrance_Player);
			pSprite_FreeThrowPlayerEnter.QueueFade(startTime, 0.0f, 1.0f, 0.0f);
			pSprite_FreeThrowPlayerEnter.QueueStartAnimation(startTime);
			startTime += pSprite_FreeThrowPlayerEnter.GetAnimatingComposition().GetAnimationDuration();
			pSprite_FreeThrowPlayerEnter.QueueFade(startTime, 1.0f, 0.0f, 0.0f);

			//turn on the player waiting sprite
			pSprite_FreeThrowPlayerMove.QueueFade(startTime, 0.0f, 1.0f, 0.0f);

			for (int nCurrentReel = 0; nCurrentReel < 5; nCurrentReel++)
			{
				// The chosen make, barely-make or miss hoop replaces the entry hoop at the same
				// moment, so there is no gap between the two sprites.
				pList_ChosenHoopAnimationsForBonus[nCurrentReel].QueueFade(startTime, 0f, 1f, 0f);
				pList_HoopEnter[nCurrentReel].QueueFade(startTime, 1f, 0f, 0f);
			}

			nNextSubstate = Substates.FREE_THROW_SHOOT_ANIMATION;

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// Update function for the intro substate
		/// </summary>
		private void UpdateFreeThrowIntroSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// Presentation function for the substate where the player shoots the basketball into the hoop.
		/// </summary>
		private void EnterFreeThrowShootingAnimationSubstate(float startTime)
		{
			//so we want the player paying attention animation to go away
			pSprite_FreeThrowPlayerMove.QueueFade(startTime, 1.0f, 0.0f);

			//the player needs to dribble the ball first
			pSprite_FreeThrowPlayerDribble.QueueFade(startTime, 0f, 1f, 0f);
			for (int nPlayerDribbleCounter = 0; nPlayerDribbleCounter < 2; ++nPlayerDribbleCounter)
			{
				pSprite_FreeThrowPlayerDribble.QueueStartAnimation(startTime);
				// The dribble and shot sounds play only on the first shot of the contest. Later
				// shots are silent here.
				if (bFirstTimeThroughFreeThrows)
				{
					pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.sample_Dribble);
				}
				startTime += pSprite_FreeThrowPlayerDribble.GetAnimatingComposition().GetAnimationDuration();
			}
			pSprite_FreeThrowPlayerDribble.QueueFade(startTime, 1f, 0f, 0f);

			//then flip to the take the shot animation
			pSprite_FreeThrowPlayerShoot.QueueFade(startTime, 0.0f, 1.0f, 0.0f);
			pSprite_FreeThrowPlayerShoot.QueueStartAnimation(startTime);
			if (bFirstTimeThroughFreeThrows)
			{
				pSprite_Sounds.QueuePlaySound(startTime + 200f, pAssetMap_GOL.sample_Shoot);
				bFirstTimeThroughFreeThrows = false;
			}
			startTime += pSprite_FreeThrowPlayerShoot.GetAnimatingComposition().GetAnimationDuration();
			// Roll-ins and misses play their per-reel hoop sound first. Then the spin sound plays
			// twice back to back, starting 500 ms later.
			float bankTimerStart = 500f;
			//the roll in and the miss get their own hoop sound followed by the spin sound
			if (pList_ChosenHoopSoundsForBonus[nCurrentReelToShootAt] == 1)  //means the shot rolls in
			{
				pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.samples_Hoop_RollIn[nCurrentReelToShootAt]);
				pSprite_Sounds.QueuePlaySound(startTime + bankTimerStart, pAssetMap_GOL.sample_Spin);
				pSprite_Sounds.QueuePlaySound(startTime + pAssetMap_GOL.sample_Spin.GetSampleLength() + bankTimerStart, pAssetMap_GOL.sample_Spin);
			}
			else if (pList_ChosenHoopSoundsForBonus[nCurrentReelToShootAt] == 2)
			{
				pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.samples_Hoop_RollOut[nCurrentReelToShootAt]);
				pSprite_Sounds.QueuePlaySound(startTime + bankTimerStart, pAssetMap_GOL.sample_Spin);
				pSprite_Sounds.QueuePlaySound(startTime + pAssetMap_GOL.sample_Spin.GetSampleLength() + bankTimerStart, pAssetMap_GOL.sample_Spin);
			}
			
			//then we show the shot animation itself.  So we check to see which number hoop dropped down, and we animate that one in.
			startTime += 500f;
			pList_ChosenHoopAnimationsForBonus[nCurrentReelToShootAt].QueueStartAnimation(startTime);
			// The wait ends fHoopLeavingDelay before the hoop animation finishes. The overlay
			// substate then adds that delay back before fading the hoop out, so the exit overlaps
			// the end of the shot.
			startTime += pList_ChosenHoopAnimationsForBonus[nCurrentReelToShootAt].GetAnimatingComposition().GetAnimationDuration() - fHoopLeavingDelay;
			if (pList_ChosenHoopSoundsForBonus[nCurrentReelToShootAt] == 0)
			{
				startTime -= 100f; // hack, this animation is a little slower :(
			}
			nNextSubstate = Substates.FREE_THROW_SHOW_WILD_OVERLAY;

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// Update function for the free throw shooting animation
		/// </summary>
		private void UpdateFreeThrowShootingAnimationSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// The presentation function for the substate where we show a panel light up with wilds
		/// </summary>
		private void EnterFreeThrowShowWildReelOverlaySubstate(float startTime)
		{
			// The basket or miss sound plays when the ball result shows, not when the shot is
			// taken.
			pSprite_Sounds.QueuePlaySound(startTime, GetSoundForShotType(pList_ChosenHoopSoundsForBonus[nCurrentReelToShootAt]));

			//if the current reel is wild...
			if (pList_ReelsToBecomeWild[nCurrentReelToShootAt])
			{
				//animate in the panel, and the particles on that panel
				pList_FreeThrowWildOverlays[nCurrentReelToShootAt].QueueFade(startTime, 0f, 1f, 0f);
				pList_FreeThrowWildOverlays[nCurrentReelToShootAt].QueueStartAnimation(startTime);

				pList_FreeThrowWildOverlayParticles[nCurrentReelToShootAt].QueueFade(startTime, 0f, 1f, 0f);
				pList_FreeThrowWildOverlayParticles[nCurrentReelToShootAt].QueueStartAnimation(startTime);
			}

			//after this, we need to start top remove the hoop with a small delay
			pList_ChosenHoopAnimationsForBonus[nCurrentReelToShootAt].QueueFade(startTime + fHoopLeavingDelay, 1f, 0f, 0f);
			//we also need to show the leave hoop animation
			pList_HoopExit[nCurrentReelToShootAt].QueueFade(startTime + fHoopLeavingDelay, 0f, 1f, 0f);
			pList_HoopExit[nCurrentReelToShootAt].QueueStartAnimation(startTime + fHoopLeavingDelay);

			// This step waits for the full exit animation plus the leaving delay.
			startTime += pList_HoopExit[nCurrentReelToShootAt].GetAnimatingComposition().GetAnimationDuration() + fHoopLeavingDelay;

			pList_HoopExit[nCurrentReelToShootAt].QueueFade(startTime, 1f, 0f, 0f);

			// The next substate is the wait after the overlay. The change-symbols substate, which
			// decrements the reel index, is reached from there.
			nNextSubstate = Substates.FREE_THROW_WAIT_AFTER_OVERLAY;

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// The update function for the substate where a panel shows how to activate wilds on a reel
		/// </summary>
		private void UpdateFreeThrowShowWildReelOverlaySubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// The presentation function for the substate where we convert wilds on a reel to show the result of a shot
		/// </summary>
		private void EnterFreeThrowChangeSymbolsSubstate(float startTime)
		{
			//reference variables
			HydraReelSet reelSet = GetCurrentReelSet();

			//if we are dealing with a wild reel...
			if (pList_ReelsToBecomeWild[nCurrentReelToShootAt])
			{
				//we need to keep track of where the arrow symbol was
				if (nCurrentReelToShootAt == 0)
				{
					// The arrow row on reel 0 is recorded before the reel is overwritten with
					// wilds, because afterwards it can no longer be found.
					nRowForArrowSymbolToKeepTrackOf = ReelHasSymbol(GetCurrentReelSet(), 0, (int)GOL_SYMBOL_TYPES.ARROW);
				}
			
				//loop through the reel and turn every visible symbol wild
				for (int nReelCounter = 1; nReelCounter <= reelSet.GetNumberOfVisibleRowsForReel(nCurrentReelToShootAt); nReelCounter++)
				{
					reelSet.SetSymbolType(nCurrentReelToShootAt, nReelCounter, (int)GOL_SYMBOL_TYPES.WILD_SHINE);
				}
			}

			nCurrentReelToShootAt--;

			//this will tell us where to go in the bonus, 
			//we check if the reel we are dealing with is 0, but we use -1, why?  Because we now
			//we need to check and see if the next reel, so reel 0, is wild, and if it is we need to still perform those
			//steps, but then we need to leave the bonus.
			if (nCurrentReelToShootAt >= 0)
			{
				nNextSubstate = Substates.FREE_THROW_MOVE_PEG;
			}
			else
			{
				nNextSubstate = Substates.FREE_THROW_OUTRO_START;
			}
		}
			
		/// <summary>
		/// The update function for the substate where we convert wilds on a reel to show the result of a shot
		/// </summary>
		private void UpdateFreeThrowChangeSymbolsSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// The presentation function for the substate where we make the player shoot on the next reel
		/// </summary>
		private void EnterFreeThrowMovePegSubstate(float startTime)
		{
			// This runs after the decrement, so +1 is the reel just shot and the player moves one
			// reel to the left.
			PhantomPoint originPoint = pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[nCurrentReelToShootAt + 1]);
			PhantomPoint destPoint = pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[nCurrentReelToShootAt]);
			float moveAnimDuration = pSprite_FreeThrowPlayerMove.GetAnimatingComposition().GetAnimationDuration();

			pSprite_FreeThrowPlayerShoot.QueueFade(startTime, 1f, 0f, 0f);

			//turn on the player moving sprite
			pSprite_FreeThrowPlayerMove.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_FreeThrowPlayerMove.QueueStartAnimation(startTime);

			//move all three sprites to the new peg
			pSprite_FreeThrowPlayerMove.QueueMove(startTime, originPoint, destPoint, moveAnimDuration);
			pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.sample_Move_Shoot);
			pSprite_FreeThrowPlayerShoot.QueueMove(startTime, originPoint, destPoint, moveAnimDuration);
			pSprite_FreeThrowPlayerDribble.QueueMove(startTime, originPoint, destPoint, moveAnimDuration);

			startTime += 550f;
			nNextSubstate = Substates.FREE_THROW_SHOOT_ANIMATION;

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// The update function for the substate where we make the player shoot on the next reel
		/// </summary>
		private void UpdateFreeThrowMovePegSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// The presentation function for the outro substate, where we show the ball falling into the last hoop (top), 
		/// we show the wilds explode, the basketball player leaves, and we play the big win music.
		/// </summary>
		private void EnterFreeThrowOutroSubstate(float startTime)
		{
			//so we want the player to stop shooting animation to go away
			pSprite_FreeThrowPlayerShoot.QueueFade(startTime, 1.0f, 0.0f);
			pSprite_FreeThrowPlayerExit.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_FreeThrowPlayerExit.QueueStartAnimation(startTime);
			
			//play the music ending sample
			pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Basketball_Music_Loop, false);
			pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_GOL.sample_Basketball_Music_End);
			//turn off all the wild symbols and celebration particles
			for(int nCurrentReel = 0; nCurrentReel < pList_ReelsToBecomeWild.Count; ++nCurrentReel)
			{
				if (pList_ReelsToBecomeWild[nCurrentReel])
				{
					pList_FreeThrowWildOverlays[nCurrentReel].QueueFade(startTime + pSprite_FreeThrowPlayerExit.GetAnimatingComposition().GetAnimationDuration(), 1f, 0f, 500f);
					pList_FreeThrowWildOverlayParticles[nCurrentReel].QueueFade(startTime + pSprite_FreeThrowPlayerExit.GetAnimatingComposition().GetAnimationDuration(), 1f, 0f, 500f);
					pList_FreeThrowWildOverlayParticles[nCurrentReel].QueueStopAnimation(startTime + pSprite_FreeThrowPlayerExit.GetAnimatingComposition().GetAnimationDuration() + 500f);
					pList_FreeThrowWildOverlayParticles[nCurrentReel].QueueKillParticles(startTime + pSprite_FreeThrowPlayerExit.GetAnimatingComposition().GetAnimationDuration() + 500f);
				}
			}

			// The step ends 3 s before the end sample finishes, so the next state starts while the
			// music is still playing out.
			startTime += pAssetMap_GOL.sample_Basketball_Music_End.GetSampleLength() - 3000;
			
			pSprite_FreeThrowPlayerExit.QueueFade(startTime, 1f, 0f, 0f);

			nNextSubstate = -1;

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// The update funcion for the outro substate, where we show the ball falling into the last hoop (top), 
		/// we show the wilds explode, the basketball player leaves, and we play the big win music.
		/// </summary>
		private void UpdateFreeThrowOutroSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				SwitchToSubstate(nNextSubstate);
			}
		}

		/// <summary>
		/// The presentation function for the outro substate, where we start the free spins
		/// </summary>
		private void ExitFreeThrowOutroSubstate(float startTime)
		{
			// The player sprites go back to reel 4, the first reel shot, ready for the next
			// contest.
			PhantomPoint originPoint = pAssetMap_GOL.coordLoader_Game.GetMidPoint(pList_FreeThrowReelRects[4]);
			pSprite_FreeThrowPlayerMove.SetMidPosition(originPoint);
			pSprite_FreeThrowPlayerShoot.SetMidPosition(originPoint);
			pSprite_FreeThrowPlayerDribble.SetMidPosition(originPoint);

			//do the big win check
			if (lBreakTimeWinAmtinFreeThrows + GetDummyTotalWinAmount() + m_i64BonusWinAmount > iBigWinThreshold * GetTotalBetAmount(true))
			{
				bShouldDoBigWin = true;
				bBigWinFinished = false;
			}

			//reset the free throw pickem
			ResetFreeThrowPickem();

			//another presentation piece that needs to be reset.
			pSprite_FirstClassSpotlight.SetFadeLevel(0f);
			
			//start free spin music.
			if (IsDoingFreeSpins)
			{
				pSlotCelebrationManager.StartFreeSpinMusic();
			}
		}
		
		/// <summary>
		/// Function where we set ourselves up for the career day bonus.  This is where we decide on what the prizes will be.
		/// We also have to calculate whether or not we should do a big win or not.
		/// </summary>
		private void InitCareerDayBonus()
		{
			pPrizeList_CareerDayPrizes = ((GameOfLifePayDayMathModel)mathModel).GetCareerDayPickField(false, null);

			//set the multiplier
			long careerDayMult = pPrizeList_CareerDayPrizes.GetNext().iPrizeValue;
			if (bCheatDoCareerDayBigWin)
			{
				// The cheat uses 26 times the total bet, so the check below passes as long as
				// iBigWinThreshold is under 26.
				m_i64BonusWinAmount = GetTotalBetAmount(true) * 26;
			}
			else
			{
				// Example: a multiplier of 40 with 25 per line gives 1000.
				m_i64BonusWinAmount = careerDayMult * m_iBetPerLine;
			}

			//do the big win check
			if (m_i64BonusWinAmount + GetDummyTotalWinAmount() + lCareerMatchAmount > iBigWinThreshold * GetTotalBetAmount(true))
			{
				bShouldDoBigWin = true;
				bBigWinFinished = false;
			}

			// The big-win decision and this stored amount are both fixed before any card is
			// picked.
			careerDayWinAmount = m_i64BonusWinAmount;

			bTransOut = false;

			InitCareerDayButtons();
			pSprite_CardLayout.SetFadeLevel(1f);
			foreach (PhantomSprite spriteToFade in pList_CareerDayCardPickedAnimation)
			{
				spriteToFade.SetFadeLevel(1f);
			}

			SwitchToSubstate(Substates.CAREER_DAY_ENTER);
		}

		/// <summary>
		/// The update function for the career day bonus.
		/// </summary>
		private void UpdateCareerDayBonus()
		{
			UpdateMyBonuses();
		}

		/// <summary>
		/// Method to initialize buttons for the career bonus pick.
		/// </summary>
		void InitCareerDayButtons()
		{
			HydraPhantomButton newButton;

			int fieldID = (int)GOL_FIELD_IDS.PAYDAY_FIELD;
			// Four cards use every second field ID, starting at PAYDAY_FIELD, so the IDs are
			// PAYDAY_FIELD, +2, +4 and +6. The event ID (0 to 3) becomes nSelectedButtonId.
			for (int buttonCount = 0; buttonCount < 4; buttonCount++)
			{
				PhantomRect clickRect = new PhantomRect();
				clickRect = pAssetMap_GOL.coordLoader_Game.GetRect(fieldID);
				newButton = new HydraPhantomButton(clickRect, clickRect.Center(), null, null);
				newButton.onClickEventHandler = CareerDayButtonClicked;
				newButton.SetEventID(buttonCount);
				// The buttons start disabled and are enabled only in the wait-for-pick substate.
				newButton.SetEnabled(false);
				newButton.SetVisible(true);
				pList_CareerDayButtons.Add(newButton);
				// Buttons and sprites are appended, not replaced. The lists must be cleared
				// between bonuses, which the transition-out path does.
				pList_CareerDayCardPickedAnimation.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(pAssetMap_GOL.pAEComp_PickEmCardFlip_AECompData.Clone(), clickRect.Center(), 0.0f));
				fieldID += 2;
			}
		}

		/// <summary>
		/// Method for handling what to do when a player clicks a card for the career day bonus.
		/// </summary>
		void CareerDayButtonClicked(ButtonEvent e)
		{
			pAssetMap_GOL.sample_career_day_second_pick.Play();

			//disable all of the buttons
			foreach (HydraPhantomButton buttonToDisable in pList_CareerDayButtons)
			{
				// All buttons are disabled at once so that only one pick can register.
				buttonToDisable.SetEnabled(false);
			}

			//store the index, so we can use it later
			nSelectedButtonId = e.eventID;

			SwitchToSubstate(Substates.CAREER_DAY_REVEAL_PICK);
		}

		/// <summary>
		/// The presentation function for the substate where we flip the transition between substates.
		/// </summary>
		private void EnterCareerDayLifeTransitionSubstate(float startTime)
		{
			pSprite_TransferScreen.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_TransferScreen.QueueStartAnimation(startTime);
			// The timer ends once the transition screen fully hides the view. The scene is swapped
			// behind it.
			startTime += fLifeTransitionHideTime;

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// The update function for the substate where we flip the transition between substates.
		/// </summary>
		private void UpdateCareerDayLifeTransitionSubstate()
		{
			//either leave the bonus, or go to the intro sequence.
			if (pSprite_BonusTimer.ActionsComplete())
			{
				//if we aren't trans out then we can go back into the bonus
				if (bTransOut)
				{
					//remove all this stuff if we are leaving

					pSprite_CardLayout.SetFadeLevel(0f);
					foreach (PhantomSprite spriteToKill in pList_CareerDayCardPickedAnimation)
					{
						spriteToKill.SetFadeLevel(0f);
					}
					pList_CareerDayButtons.Clear();
					pList_CareerDayCardPickedAnimation.Clear();
					pList_CareerDayCardNotPickedAnimation.Clear();

					SwitchToSubstate(Substates.LEAVE_BONUS);
				}
				else
				{
					SwitchToSubstate(Substates.CAREER_DAY_ENTER);
				}
			}
		}

		/// <summary>
		/// The presentation function for the intro substate, where the pegs enter!
		/// </summary>
		private void EnterCareerDayPegsEnterSubstate(float startTime)
		{
			startTime += fLifeTransitionSecondHalfDuration;
			pSprite_Sounds.QueueFadeOutSound(startTime, 10.0f, pAssetMap_GOL.sample_Wheel_Background_Music, false);
			pSprite_Sounds.QueueFadeInSound(startTime, 10.0f, pAssetMap_GOL.sample_career_day_bg_music, true, 100);

			//Not flipped in this substate since you only enter this substate after clicking a button.
			if (pSprite_CareerDayCharacter1.IsAnimationPlaybackFlipped())
			{
				pSprite_CareerDayCharacter1.FlipAnimationPlayback();
				pSprite_CareerDayCharacter2.FlipAnimationPlayback();
			}

			pSprite_CareerDayCharacter1.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_CareerDayCharacter1.QueueStartAnimation(startTime);
			pSprite_CareerDayCharacter2.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_CareerDayCharacter2.QueueStartAnimation(startTime);

			startTime += pSprite_CareerDayCharacter1.GetAnimatingComposition().GetAnimationDuration();

			pSprite_CareerDayTextBubble.QueueFade(startTime, 0f, 1f, 0f);
			pSprite_CareerDayTextBubble.QueueStartAnimation(startTime);

			if (!bInstaSpinsEnabled)
			{
				pSprite_BonusTimer.QueueDummyAction(startTime, 1.0f);
			}
		}

		/// <summary>
		/// The update function for the intro substate, where the pegs enter!
		/// </summary>
		private void UpdateCareerDayPegsEnterSubstate()
		{
			if (pSprite_BonusTimer.ActionsComplete())
			{
				// The transition overlay is hidden only after the characters and bubble have
				// finished, so it keeps covering the swap until then.
				pSprite_TransferScreen.SetFadeLevel(0f);
				
				SwitchToSubstate(Substates.CAREER_DAY_WAIT_FOR_PICK);
			}
		}

		/// <summary>
		/// The presentation function for the substate where we wait for the player to pick a card.
		/// </summary>
		private void EnterCareerDayWaitForPickSubstate(float startTime)
		{
			foreach (HydraPhantomButton buttonToEnable in pList_CareerDayButtons)
			{
				buttonToEnable.SetEnabled(true);
			}
		}

		/// <summary>
		/// The update function for the substate where we wait for the player to pick a card.
		/// </summary>
		private void UpdateCareerDayWaitForPickSubstate()
		{
			if (bInstaSpinsEnabled)
			{
				ButtonEvent e = new ButtonEvent();
				// In insta-spin mode a card is picked at random as soon as the update runs. This
				// works because the prize is already decided whatever card is picked.
				e.eventID = UnityEngine.Random.Range(0, pList_CareerDayButtons.Count);
				CareerDayButtonClicked(e);
			}
		}
    }
}

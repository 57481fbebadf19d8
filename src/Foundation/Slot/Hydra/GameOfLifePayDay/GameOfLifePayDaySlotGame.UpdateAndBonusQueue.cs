/*
 * Draws and updates this slot game's overlay sprites every frame, runs the active bonus substate,
 * and builds the queues of bonus rounds that play before and after a spin pays out.
 * RenderGameOverlay and UpdateGameObjects touch the same sprite fields, and both loop over counts
 * such as numBreakTimeCareers, iNumFGSymsToTrigger and iNumBillboards, so each array must be at
 * least that long. AddPrePayBonusRoundsToQueue reads the landed reels and dummy paylines and picks
 * a board square. It then queues bonuses in a fixed order: wheel, board, board result, pay-day
 * move, pay-day awards, big win, then the free-spin trigger or retrigger. Several fields carry
 * state between these calls, among them iCurrentSpace, iSpacesToMove, lCareerMatchAmount and
 * nNumberOfFreeSpinsLeft.
 */
using UnityEngine;
using RENNOTIA.Foundation.AnimationEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GameOfLifePayDay
{
    public partial class GameOfLifePayDaySlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Runs the base overlay first, then draws every game-specific sprite in one fixed
        /// sequence. The sequence is the same every frame, so moving a call changes where that
        /// sprite falls relative to the others.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // With insta-spins on, only the base overlay is drawn and every sprite below is
            // skipped.
            if (bInstaSpinsEnabled)
                return;
		
            // The base info text is left out while the pay charts are showing, so it does not sit
            // over them.
            if(m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
                    pInfoText_Base.Draw();

            pSprite_BaseReelFrame.Draw();

            // There is one pay-day color sprite per break-time career, so this array must hold at
            // least numBreakTimeCareers entries.
            for (int i = 0; i < numBreakTimeCareers; ++i)
            {
                pSprite_PayDayColors[i].Draw();
            }

            pSprite_CareerMeterAEComp.Draw();

            pSprites_BreakTimeSelectedCharStands.Draw();
            pSprite_CareerUpgradeOverlay.Draw();
            pSprite_PaydaySymbolLand.Draw();

            // Each free-game symbol needed to trigger has a land sprite and a trigger sprite. Both
            // arrays are indexed up to iNumFGSymsToTrigger - 1.
            for (int i = 0; i < iNumFGSymsToTrigger; ++i)
            {
                pSprites_BonusSymLand[i].Draw();
                pSprites_BonusSymTrigger[i].Draw();
            }

            pSprites_PegStandLifeTexture.Draw();

            pSprite_SelectedCareerButtons_Anim.Draw();
            pSprite_CareerUpgradeButtonOverlay.Draw();
            pSprite_PayDayInfoText.Draw();
            pSprite_PayDayInfoText_FG.Draw();

            // The letter pay boxes and their overlays are fixed at five each, so both arrays need
            // at least five entries.
            for (int i = 0; i < 5; ++i)
                pSprite_LetterPayBoxes[i].Draw();

            for (int i = 0; i < 5; ++i)
                pSprite_PayDayLetterOverlay[i].Draw();

            pSprite_PayDayFont.Draw();

            // Draws each career's group in turn. The wobble dictionary is read at keys 0 and 1,
            // and each entry must hold numBreakTimeCareers sprites.
            for (int i = 0; i < numBreakTimeCareers; ++i)
            {
                pSprites_BTChangeButtonTextures[i].Draw();
                pSprites_BreakTimeSmTextures[i].Draw();
                pSprites_BreakTimeLgTextures[i].Draw();
                pSprite_SymbolParticles[i].Draw();
                pSprite_ReelParticles[i].Draw();
                pSprite_PayBoxParticles[i].Draw();
                payDayFonts[i].Draw();
                pSprite_BreakTimecovers[i].Draw();
                // Both wobble sets for career i are drawn: first the one under key 0, then the one
                // under key 1.
                pDict_BreakTimeWobbleAnimations[0][i].Draw();
                pDict_BreakTimeWobbleAnimations[1][i].Draw();
                pSprite_MovingLetters[i].Draw();
            }

            pSprite_FGSpinCounter.Draw();
            pSprite_FGSpinFont.Draw();
            pSprite_BlackBackdrop.Draw();

            // The character stands and career buttons are drawn after the black backdrop rather
            // than with the career group above, so they come later in the sequence than the
            // backdrop.
            for (int i = 0; i < numBreakTimeCareers; ++i)
            {
                pSprites_BreakTimeCharStands[i].Draw();
                pSprite_CareerButtons_Anims[i].Draw();
            }

            // Transfer Stage
            pSprite_MainScreenMultiplierBack.Draw();
            // The transfer stage uses ten multiplier number sprites, indexed 0 through 9.
            for (int i = 0; i < 10; ++i)
                pSprite_MainScreenMultiplierNums[i].Draw();

            // Wheel Chart Stage
            pSprite_WheelAnimation_OneSpace.Draw();
            pSprite_WheelAnimation_MultipleSpaces.Draw();

            pSprite_BigWin.Draw();
            pSprite_ReelCover.Draw();

            //Peggini Animation
            pSprite_PegginiIntro_Anim.Draw();
            pSprite_PegginiLoop_Anim.Draw();
            pSprite_PegginiOutro_Anim.Draw();
            pPsrite_PegginiWinFont.Draw();

            pSprite_FirstClassSpotlight.Draw();

            //Symbol Upgrade
            foreach (int matchCardIndex in pDict_SymbolUpgradeTextures.Keys)
            {
                foreach (PhantomSprite pSprite_Show in pDict_SymbolUpgradeTextures[matchCardIndex])
                {
                    pSprite_Show.Draw();
                }
            }

            pSprite_GameBoard.Draw();
            pSprite_BoardCar.Draw();
            pSprite_BoardCarHighlight.Draw();
            // One billboard sprite is drawn per board billboard, up to iNumBillboards.
            for (int i = 0; i < iNumBillboards; ++i)
            {
                pSprite_Billboard[i].Draw();

            }

            pSprite_CareerMatchCardFlip.Draw();
            pSprite_CardFlip.Draw();

            // Card-flip animations are stored per match-card index. Every list is drawn in full,
            // whatever its key.
            foreach (int matchCardIndex in pDict_CardFlipAnimations.Keys)
            {
                foreach (PhantomSprite pSprite_Show in pDict_CardFlipAnimations[matchCardIndex])
                {
                    pSprite_Show.Draw();
                }
            }
            

            // The symbol-change flashes are grouped by symbol index in the same way as the card
            // flips.
            foreach (int symbolIndex in pDict_SymbolChangeFlashAnimations.Keys)
            {
                foreach (PhantomSprite pSprite_Show in pDict_SymbolChangeFlashAnimations[symbolIndex])
                {
                    pSprite_Show.Draw();
                }
            }
           
            pSprite_FirstClassEnter.Draw();
            pSprite_FirstClassLoop.Draw();
            pSprite_FirstClassExit.Draw();

            pSprite_FirstClassTicketIn.Draw();
            pSprite_FirstClassTicketPop.Draw();

            // Each free-throw list is indexed 0 through 4, so all seven lists must hold five
            // entries.
            for (int i = 0; i < 5; ++i)
            {
                pList_FreeThrowWildOverlays[i].Draw();
                pList_FreeThrowWildOverlayParticles[i].Draw();
                pList_HoopEnter[i].Draw();
                pList_HoopExit[i].Draw();
                pList_FreeThrowMiss[i].Draw();
                pList_FreeThrowBarelyMake[i].Draw();
                pList_FreeThrowMake[i].Draw();
            }

            pSprite_FreeThrowPlayerEnter.Draw();
            pSprite_FreeThrowPlayerDribble.Draw();
            pSprite_FreeThrowPlayerShoot.Draw();
            pSprite_FreeThrowPlayerMove.Draw();
            pSprite_FreeThrowPlayerExit.Draw();

            pSprite_CardLayout.Draw();

            // Both the picked and not-picked card animation lists are drawn in full. Their order
            // in the list sets the order in which they are drawn.
            foreach (PhantomSprite pSprite in pList_CareerDayCardPickedAnimation)
                pSprite.Draw();

            foreach (PhantomSprite pSprite in pList_CareerDayCardNotPickedAnimation)
                pSprite.Draw();

            pSprite_CareerDayCharacter1.Draw();
            pSprite_CareerDayCharacter2.Draw();
            pSprite_CareerDayTextBubble.Draw();

            // Rectangle 70 from the game coordinate loader limits where the bunnies, clerk and
            // heart multiplier sprites can appear.
            Rect clippingGame = pAssetMap_GOL.coordLoader_Game.GetRect(70);

            DrawUtils.SetClipRect( clippingGame );

            pSprite_Bunnies.Draw();
            pSprite_BunniesParents.Draw();
            pSprite_Clerk.Draw();
            pSprite_ClerkWalk.Draw();
            pSprite_HeartMultiplier.Draw();

            // The clip is removed straight after the clipped group so that the plaque, tally and
            // transfer screen drawn next are not cut to that rectangle.
            DrawUtils.UnSetClipRect();

			// The free-game intro plaque, the tally and the transfer screen are the final three
			// draws of the overlay.
			pSprite_FGIntroPlaque.Draw();
			
            pSprite_FGTally.Draw();

            pSprite_TransferScreen.Draw();
        }

        /// <summary>
        /// Advances every sprite's timeline once per frame after the base update. It also updates
        /// sound holders and buttons that have no draw call in RenderGameOverlay. Unlike drawing,
        /// this runs even with insta-spins on, except for the card-flip, symbol-flash,
        /// symbol-upgrade and career-day card animations guarded below.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            pSprite_FGReelPlate.Update();
            pSprite_BaseReelFrame.Update();
            pSprite_BonusTimer.Update();
            pInfoText_Base.Update();
            pSprite_FGTally.Update();
            // Sprites that only play sounds are updated here as well, so their queued sound events
            // still fire on time.
            pSprite_Sounds.Update();
            
            pSprite_BaseReelFrameShadow.Update();
            pSprite_FGFrameShadow.Update();

            pSprite_BigWin.Update();

            pSprite_PaydaySymbolLand.Update();
            pSprite_PayDayInfoText.Update();
            pSprite_PayDayInfoText_FG.Update();


            pSprite_GameBoard.Update();
            pSprite_BoardCar.Update();
            pSprite_CardFlip.Update();
            pSprite_BoardCarHighlight.Update();
            pSprite_CareerMatchCardFlip.Update();


            for (int i = 0; i < iNumBillboards; ++i)
            {
                pSprite_Billboard[i].Update();
            }

            for (int i = 0; i < 5; ++i)
            {
                pSprite_PayDayLetterOverlay[i].Update();
            }

            pSprite_PayDayFont.Update();

            for (int i = 0; i < iNumFGSymsToTrigger; ++i)
            {
                pSprites_BonusSymTrigger[i].Update();
                pSprites_BonusSymLand[i].Update();
            }

            for (int i = 0; i < 5; ++i)
            {
                pSprite_LetterPayBoxes[i].Update();
            }

            // The per-career loop also updates the character-select buttons.
            // pButtons_SelectCharacterButtons must therefore have at least numBreakTimeCareers
            // entries, like the sprite arrays.
            for (int i = 0; i < numBreakTimeCareers; ++i)
            {
                pSprites_BreakTimeSmTextures[i].Update();
                pSprites_BreakTimeLgTextures[i].Update();
                pSprite_MovingLetters[i].Update();
                pSprite_SymbolParticles[i].Update();
                pSprite_ReelParticles[i].Update();
                pSprite_PayBoxParticles[i].Update();
                pSprites_BreakTimeCharStands[i].Update();
                pSprites_BTChangeButtonTextures[i].Update();
                pSprite_CareerButtons_Anims[i].Update();
                pButtons_SelectCharacterButtons[i].Update();
                payDayFonts[i].Update();
                pSprite_BreakTimecovers[i].Update();
                // Both wobble sets must advance together with the other per-career sprites.
                pDict_BreakTimeWobbleAnimations[0][i].Update();
                pDict_BreakTimeWobbleAnimations[1][i].Update();
                pSprite_PayDayColors[i].Update();
                
            }

            pSprites_BreakTimeSelectedCharStands.Update();
            pSprite_CareerUpgradeOverlay.Update();
            
            
            pSprite_BlackBackdrop.Update();

            // pSprite_DummySound carries the bonus-trigger sound that AddPrePayBonusRoundsToQueue
            // queues, so it has to be updated for that sound to play.
            pSprite_DummySound.Update();

            pSprites_PegStandLifeTexture.Update();
            pSprite_CareerMeterAEComp.Update();
            pSprite_SelectedCareerButtons_Anim.Update();
            pButton_ChangeCharacterButton.Update();
            pSprite_CareerUpgradeButtonOverlay.Update();

            //Peggini Animation
            pSprite_PegginiIntro_Anim.Update();
            pSprite_PegginiLoop_Anim.Update();
            pSprite_PegginiOutro_Anim.Update();
            pPsrite_PegginiWinFont.Update();
            pSprite_Peggini_Sounds.Update();

			pSprite_ReelCover.Update();

            // Main Screen Transfer Animation
            pSprite_MainScreenMultiplierBack.Update();
            for (int i = 0; i < 10; ++i)
                pSprite_MainScreenMultiplierNums[i].Update();

            // With insta-spins on, the card-flip and symbol-flash animations are not advanced, so
            // their timelines stay where they were.
            if (!bInstaSpinsEnabled)
            {
                foreach (int matchCardIndex in pDict_CardFlipAnimations.Keys)
                {
                    foreach (PhantomSprite pSprite_Show in pDict_CardFlipAnimations[matchCardIndex])
                    {
                        pSprite_Show.Update();
                    }
                }
                foreach (int symbolIndex in pDict_SymbolChangeFlashAnimations.Keys)
                {
                    foreach (PhantomSprite pSprite_Show in pDict_SymbolChangeFlashAnimations[symbolIndex])
                    {
                        pSprite_Show.Update();
                    }

                }
            }

            pSprite_FirstClassTimer.Update();
            pSprite_FirstClassEnter.Update();
            pSprite_FirstClassLoop.Update();
            pSprite_FirstClassExit.Update();
            pSprite_FirstClassTicketIn.Update();
            pSprite_FirstClassTicketPop.Update();
            pSprite_FirstClassSpotlight.Update();

            pSprite_Bunnies.Update();
            pSprite_BunniesParents.Update();
            pSprite_Clerk.Update();
            pSprite_ClerkWalk.Update();
            pSprite_HeartMultiplier.Update();

            pSprite_FGSpinCounter.Update();
            pSprite_FGSpinFont.Update();
			
			pSprite_FGIntroPlaque.Update();

			pSprite_TransferScreen.Update();
			
            // The symbol-upgrade sprites get the same insta-spins guard as the card flips.
            if (!bInstaSpinsEnabled)
            {
                foreach (int symbolIndex in pDict_SymbolUpgradeTextures.Keys)
                {
                    foreach (PhantomSprite pSprite_Show in pDict_SymbolUpgradeTextures[symbolIndex])
                    {
                        pSprite_Show.Update();
                    }

                }
            }


            // The free-throw lists are updated over the same five indices that RenderGameOverlay
            // draws.
            for (int i = 0; i < 5; ++i)
            {
                pList_FreeThrowWildOverlays[i].Update();
                pList_FreeThrowWildOverlayParticles[i].Update();
                pList_HoopEnter[i].Update();
                pList_HoopExit[i].Update();

                pList_FreeThrowMiss[i].Update();
                pList_FreeThrowBarelyMake[i].Update();
                pList_FreeThrowMake[i].Update();
            }

            pSprite_FreeThrowPlayerEnter.Update();
            pSprite_FreeThrowPlayerDribble.Update();
            pSprite_FreeThrowPlayerShoot.Update();
            pSprite_FreeThrowPlayerMove.Update();
            pSprite_FreeThrowPlayerExit.Update();

            // The career-day buttons update even under insta-spins, while the card animations
            // below are skipped.
            foreach (HydraPhantomButton pButton in pList_CareerDayButtons)
                pButton.Update();

            if (!bInstaSpinsEnabled)
            {
                foreach (PhantomSprite pSprite in pList_CareerDayCardPickedAnimation)
                    pSprite.Update();

                foreach (PhantomSprite pSprite in pList_CareerDayCardNotPickedAnimation)
                    pSprite.Update();
            }

            pSprite_CardLayout.Update();

            pSprite_CareerDayCharacter1.Update();
            pSprite_CareerDayCharacter2.Update();
            pSprite_CareerDayTextBubble.Update();

            // Wheel Chart Stage
            pSprite_WheelAnimation_OneSpace.Update();
            pSprite_WheelAnimation_MultipleSpaces.Update();
		}


        // the logic for our BONUS games
        private void UpdateMyBonuses()
        {
            // A substate of -1 means no bonus is running, so payout status is checked instead. Any
            // other value is used directly as an index into bonusUpdateFuncs, so it must be in
            // range.
            if (nCurrentSubstate != -1)
            {
                bonusUpdateFuncs[nCurrentSubstate]();
            }
            else
            {
                CheckPayoutStatus();
            }
        }


		/// <summary>
		/// Collectables are switched on for this game unconditionally.
		/// </summary>
		public override bool CollectablesEnabled()
		{
            return true;
		}

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            // The base setup runs first, and the game-specific reel set info and filters are then
            // added on top of it.
            base.SetupCollectablesInfo(collectableInfo);

            // set up the reel set info for the collectables so they will gaff correctly
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 107);

            // The loop runs for i = 0 through 5 inclusive, which is six calls each for first
            // arguments 2 and 3, all with filter value 63.
            for (int i = 0; i <= 5; i++)
            {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, 63);
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, i, 63);
            }
        }


        public override PhantomSample GetTriggeredFeatureSample(int triggeringSymbol)
        {
            // This override only forwards to the base class, so the triggered feature sample comes
            // unchanged from the base class.
            return base.GetTriggeredFeatureSample(triggeringSymbol);
        }

        /// <summary>
        /// Builds the pre-payout bonus queue from the spin that just landed. The order of the Add
        /// calls is the order in which the bonuses play. The wheel bonus goes in ahead of the board
        /// bonus, and the free-spin entries are added last, after the big-win entry.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            HydraReelSet currentSet = GetCurrentReelSet();

            int wheelCol = 2;

            // The timestamp is taken once so that every fade and animation queued for the trigger
            // symbols below is measured from the same base time.
            float currentHydraBonusTime = PhantomUtil.PhantomGetTimeMS();

            // The wheel path runs only when column 2 holds exactly one symbol with index 12. Zero,
            // or two or more, skips it.
            int numSymbolsOnReel = currentSet.GetNumberOfSymbolsOnReel(wheelCol, 12);

            if (numSymbolsOnReel == 1) // Land on the wheel symbol somewhere on the reel 2!
            {
                // The dummy paylines are built from the total bet and bet per line. A line
                // qualifies only if it has more than wheelCol winning symbols, which guarantees
                // that position 2 exists in its symbol list.
                PhantomArrayList<WinningLineInfo> dummyWinningLines = currentSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

                for (int i = 0; i < dummyWinningLines.Size(); i++)
                {
                    WinningLineInfo line = dummyWinningLines[i];

                    if (line.winningSymbolCount > wheelCol)
                    {
                        pSymbol_WheelSymbol = line.GetSymbolsInPayline().At(wheelCol);

                        if (pSymbol_WheelSymbol.GetIndex() == 12)
                        {
                            // We got some dummy paylines that indicate the wheel symbol landed
                            nWheelSymbolRow = GetCurrentReelSet().GetSymbolRowOnReel(wheelCol, 12);

                            int iDecidedSquareType;
                            // With the board cheat on, the square is found by counting
                            // icheatNumSpaces forward from the current space. Otherwise it comes
                            // from the wheel spin result.
                            if (bCheatBoardSpin)
                            {
                                iDecidedSquareType = CheckWhichBoardFeatureToAddBySpace(icheatNumSpaces);
                            }
                            else
                            {
                                iDecidedSquareType = CheckWhichBoardFeatureToAdd();
                            }
											
											
											
                            // We don’t know yet what the number will be— we’ll know when we add the Wheel,
                            // but we want to make sure the Wheel happens before the board, in case we add a
                            // free spins and it bumps the Board to the bonus/freeSpins queue.
                            AddWheelSpinnerBonusToQueue(theQueue);

                            // Then add the Board animation
                            AddBoardBonusToQueue(theQueue);

                            // A career match happens when the chosen square is the match bonus
                            // mapped to the active career. The prize is the math model's square
                            // prize times bet per line; for example 50 × 20 gives 1000 pennies. It
                            // is added as its own winning line and is also counted in the big-win
                            // check below.
                            if (iDecidedSquareType == pDict_CareerIdToCareerMatchBonusId[iCurrentActiveCareerType])
                            {
                                lCareerMatchAmount = ((GameOfLifePayDayMathModel)mathModel).GetCareerMatchBoardSquarePrize() * m_iBetPerLine;

                                AddCareerMatchWinningLine(lCareerMatchAmount);
                            }

                            // The all-bunnies multiplier is fixed now, either from the cheat value
                            // or drawn from the math model, before the board result bonus is
                            // queued.
                            if (iDecidedSquareType == (int)BonusSubState.ALL_BRIDGE_BUNNIES)
                            {
                                if (bUsingBunniesCheat)
                                {
                                    iAllBunniesMultiplier = iCheatBunnieMultiplier;
                                }
                                else
                                {
                                    iAllBunniesMultiplier = ((GameOfLifePayDayMathModel)mathModel).GetAllBunniesMustGoMultiplier();
                                }

                                
                            }

                            AddBoardRelatedBonusToQueue(theQueue, iDecidedSquareType);

                            // The board cheats are cleared once a wheel result has been queued,
                            // after both cheat-dependent choices above have been made.
                            TurnOffAllBoardCheats();

                            // We got a wheel landed, no need to search any more paylines.
                            break;
                        }
                    }
                }
            }

            // Now Let's deal with the PayDay Symbol Award
            if (bPayDaySymbolLanded)
            {
                // The pay-day symbol move is queued under id 111, after the board bonuses.
                AddPayDaySymbolMoveBonus(theQueue);
            }
            
            // Pay-day awards are queued whenever the spin has at least one dummy payline.
            CheckForPaydayAwards(currentSet, theQueue);


            // In the base game, a big win is flagged when dummy wins plus the career match exceed
            // iBigWinThreshold times the total bet. For example, with a threshold of 10 and a bet
            // of 100, a win of 1200 passes the 1000 limit. The big-win entry is queued in the base
            // game either way, but bShouldDoBigWin is set only on this branch. During free spins
            // neither branch runs.
            if(GetDummyTotalWinAmount() + lCareerMatchAmount > iBigWinThreshold * GetTotalBetAmount( true ) && !IsDoingFreeSpins )
            {
                bShouldDoBigWin = true;
                bBigWinFinished = false;  
                AddBigWinToTheQueue(theQueue);
            }
            else if(!IsDoingFreeSpins)
            {
                bBigWinFinished = false;  
                AddBigWinToTheQueue(theQueue);
            }

            // The trigger needs the landed count to equal iNumFGSymsToTrigger exactly.
            if (iNumFGSymbolsLanded == iNumFGSymsToTrigger)
            {
                // Timeline from the shared base time: each trigger sprite fades in and starts at
                // +400 ms, and each land sprite fades out at +1000 ms. Each trigger sprite fades
                // out and stops at its animation length plus 100 ms; for example, a 2000 ms
                // animation ends at +2100 ms.
                float delayBeforeBonusTriggerSymbolAnimation = 1000.0f;
                float delayBeforeBonusSymbolArrowAnimation = 400.0f;

                for (int i = 0; i < iNumFGSymsToTrigger; ++i)
                {
                    pSprites_BonusSymLand[i].QueueFade(currentHydraBonusTime + delayBeforeBonusTriggerSymbolAnimation, 1, 0f, 00f);
                    pSprites_BonusSymTrigger[i].QueueFade(currentHydraBonusTime + delayBeforeBonusSymbolArrowAnimation, 00f, 1, 0f);

                    pSprites_BonusSymTrigger[i].QueueStartAnimation(currentHydraBonusTime + delayBeforeBonusSymbolArrowAnimation);

                    float timeForArrowAnimationToComplete = pSprites_BonusSymTrigger[i].GetAEComp().GetAnimationDuration() + 100f;

                    pSprites_BonusSymTrigger[i].QueueFade(currentHydraBonusTime + timeForArrowAnimationToComplete, 1, 0f, 0f);

                    pSprites_BonusSymTrigger[i].QueueStopAnimation(currentHydraBonusTime + timeForArrowAnimationToComplete);
                }

                // The trigger sound is queued once, at the base time, for the whole set of
                // symbols.
                pSprite_DummySound.QueueFadeInSound(currentHydraBonusTime, 10.0f, pAssetMap_GOL.sample_BonusTriggered, false, 100);

                if (!IsDoingFreeSpins)
                {
                    // This copies whatever nNumberOfFreeGamesAwarded holds at this point.
                    // AddFreeSpinsBonusToQueue, called two lines later, then assigns it a fresh
                    // value from the math model.
                    nNumberOfFreeSpinsLeft = nNumberOfFreeGamesAwarded;
                    SetFreeSpinWinOffset();

                    // After the base-game trigger, the queue continues with the transition in, the
                    // free spins, the career upgrade and a second big-win entry, in that order.
                    AddTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                    AddPostFreeSpinsCareerUpgradeBonusToQueue(theQueue);
                    AddBigWinToTheQueue(theQueue);

                    if (!bAllowWatermakrReelsToGaff)
                    {
                        //this cheat make the game gaff back to the previous reels IF we have
                        // to make a cheat for bonus spins before the reel system matches
                        // the cheater attempted to make.
                        Cheat_ChangeGaffedReels(null);
                    }
                }
                else
                {
                    // On a retrigger during free spins, the award is added to the spins already
                    // left. The spin counter text is updated straight away, and
                    // AdjustNumberOfFreeSpins receives the same award.
                    nNumberOfFreeSpinsLeft += nNumberOfFreeGamesAwarded;
                    AddRetriggerBonusToQueue(theQueue);

                    pSprite_FGSpinFont.SetText(nNumberOfFreeSpinsLeft.ToString());

                    AdjustNumberOfFreeSpins(nNumberOfFreeGamesAwarded, true);
                }
            }
        }

        /// <summary>
        /// Builds a payline-free winning line (index -1) made of the single wheel symbol.
        /// pSymbol_WheelSymbol must already be set, which the payline scan in
        /// AddPrePayBonusRoundsToQueue does first. The amount is shown in whole dollars when bet
        /// per line is 100 pennies or more.
        /// </summary>
        private void AddCareerMatchWinningLine(long winAmount)
        {
            WinningLineInfo newLine = new WinningLineInfo();

            newLine.paylineIndex = -1;
            newLine.creditsWon = winAmount;
            PhantomArrayList<HydraSymbol> symbolList = new PhantomArrayList<HydraSymbol>();
            symbolList.Add(pSymbol_WheelSymbol);
            newLine.SetSymbolsInPayline(symbolList);
            newLine.winningSymbolCount = 1;

            newLine.text = "Career Match: " + HydraUtil.GetFormattedNumberStringFromPennies(winAmount, bWholeDollars: (m_iBetPerLine >= 100));

            GetCurrentReelSet().AddWinningLine(newLine);
        }

        /// <summary>
        /// The square type is GREAT_PEGGINI plus the wheel result, so the board bonus substates
        /// must be consecutive in the enum starting at GREAT_PEGGINI. The method also stores the
        /// space count in iSpacesToMove, and any cheat inside GetNumOfSpacesToMove changes only
        /// that count, not the returned type.
        /// </summary>
        private int CheckWhichBoardFeatureToAdd()
        {
            int offset_FirstBoardBonus = (int)BonusSubState.GREAT_PEGGINI;
            iSpacesToMove = GetNumOfSpacesToMove(offset_FirstBoardBonus + iWheelSpinResult);

            return offset_FirstBoardBonus + iWheelSpinResult;
        }

        /// <summary>
        /// The destination wraps past the last space once. For example, with 20 spaces, current
        /// space 18 and a move of 4: 22 &gt; 19, 3 spaces are left over, and the destination is 2.
        /// To keep the index in range, iCurrentSpace plus the move must stay below twice
        /// iBoardSpaces.
        /// </summary>
        private int CheckWhichBoardFeatureToAddBySpace( int iNumSpacesToMove )
        {
            iSpacesToMove = iNumSpacesToMove;
            int iDestinationSpace = iCurrentSpace;
            iDestinationSpace += iNumSpacesToMove;

            if (iDestinationSpace > (iBoardSpaces - 1))
            {
                int iNumSpacesLeftOver = iDestinationSpace - (iBoardSpaces - 1);
                iDestinationSpace = (iNumSpacesLeftOver - 1);
                
            }
            
            return iBoardSpaceBonuses[iDestinationSpace];
            
        }


        /// <summary>
        /// Counts the spaces from iCurrentSpace to the next square holding the desired bonus. The
        /// local iSpacesToMove hides the field of the same name; the caller assigns the field from
        /// the return value.
        /// </summary>
        private int GetNumOfSpacesToMove(int iDesiredBonus)
        {
            int iSpacesToMove = 0;

            int iCurrentBonus = iBoardSpaceBonuses[iCurrentSpace];

            // Only the first cheat flag that is set, in this order, replaces the desired bonus.
            if (bCheatDoGreatPeggini)
            {
                iDesiredBonus = ((int)BonusSubState.GREAT_PEGGINI);
            }

            else if (bCheatDoFirstClass)
            {
                iDesiredBonus = ((int)BonusSubState.FIRST_CLASS);
            }

            else if (bCheatDoFreeThrow)
            {
                iDesiredBonus = ((int)BonusSubState.FREE_THROW);

            }

            else if (bCheatDoCareerDay)
            {
                iDesiredBonus = ((int)BonusSubState.CAREER_DAY);

            }

            else if (bCheatAllBunnies)
            {
                iDesiredBonus = ((int)BonusSubState.ALL_BRIDGE_BUNNIES);
            }
            int iSearchStartingSpace = iCurrentSpace;
            iSpacesToMove = 0;

            // If the car already sits on the desired square, the search starts one space ahead
            // with one move already counted, so a move of zero is never returned from here.
            if (iCurrentBonus == iDesiredBonus)
            {
                iSearchStartingSpace++;
                iSpacesToMove++;
            }

            int iNextSpace = iSearchStartingSpace;
            int counter;

            // Scans at most five squares. Each square that does not match adds one move. If
            // nothing matches, the count of squares scanned is returned. For example, with the
            // desired bonus two spaces ahead, two squares are passed and 2 is returned.
            for (counter = iSearchStartingSpace; counter < 5 + iCurrentSpace; ++counter)
            {
                // This wraps a start index that the increment above pushed up to iBoardSpaces.
                iNextSpace = (iNextSpace + iBoardSpaces) % iBoardSpaces;
                
                if (iBoardSpaceBonuses[iNextSpace] == iDesiredBonus)
                    break;

                iSpacesToMove++;
                iNextSpace++;

                if (iNextSpace == iBoardSpaces)
                    iNextSpace = 0;
            }

            // When the random draw equals 1, five more spaces are added on top of the count.
            int iBonusSpace = SDRandomSingleton.Instance.IntRange(0, 2);

            if (iBonusSpace == 1)
            {
                iSpacesToMove += 5;
            }

            return iSpacesToMove;
        }

        private long PayDayAwardOpen(int iSymCount)
        {
            // Symbol counts map onto the array from 2 upward: a count of 2 reads entry 0 and a
            // count of 3 reads entry 1. A count below 2 gives a negative index.
            return lPaydayWinAmounts[iSymCount - 2];
        }

        /// <summary>
        /// Sets every career's pay-day award to zero, refreshes its font text using the same
        /// whole-dollar rule as the career match line, and marks the awards closed.
        /// </summary>
        private void ResetPayDayAwards()
        {
            int i = 0;

            for (i = 0; i < numBreakTimeCareers; ++i)
            {
                lPaydayWinAmounts[i] = 0;

                payDayFonts[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lPaydayWinAmounts[i], bWholeDollars: (m_iBetPerLine >= 100)));

            }

            bPaydayAwardsOpen = false;

        }

        private void CheckForPaydayAwards(HydraReelSet pSet, PhantomArrayList<BonusInformation> theQueue)
        {
            // Any dummy payline at all queues the pay-day awards bonus. An empty list queues
            // nothing.
            PhantomArrayList<WinningLineInfo> dummyLines = pSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            if (dummyLines.Size() <= 0)
                return;

            AddPayDayAwardsBonus(theQueue);
        }

        private void AddBigWinToTheQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // A pass-through kept so that the big-win entry is queued from a single place.
            AddBigWinBonusToQueue(theQueue);	
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The transition out is queued only when free spins are running and both spin counters
            // are zero, which happens after the last free spin.
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && nNumberOfFreeSpinsLeft == 0)
                AddTransOutBonusToQueue(theQueue);
            
        }

        private void AddPayDayAwardsBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            // The pay-day awards entry shows triggered text and has zero delays. Its behaviour is
            // keyed by the PAYDAY_AWARDS id.
            BonusInformation bonus = new BonusInformation();

            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.iUniqueID = (int)BonusSubState.PAYDAY_AWARDS;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.fTimeToShowTriggered = 0.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;

            AddBonusToQueue(bonus, theQueue);
        }
		
		private void AddPayDaySymbolMoveBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            // The id is the literal 111 rather than a BonusSubState value, so the code that
            // handles it must match on the same number.
            bonus.iUniqueID = 111;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.fTimeToShowTriggered = 0.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;

            AddBonusToQueue(bonus, theQueue);
        }

        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.iUniqueID = ((int)BonusSubState.RETRIGGER);

            bonus.eTaskType = BonusRoundTasks.BONUS;
            // With insta-spins off, the retrigger waits 3500 ms showing triggered text; with
            // insta-spins on it does not wait.
            bonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 3500f;
            bonus.fTimeToTransitionOutOf = 00.0f;

            AddBonusToQueue(bonus, theQueue);
        }

        private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.iUniqueID = ((int)BonusSubState.TRANS_IN);

            bonus.eTaskType = BonusRoundTasks.BONUS;
            // The transition in uses the same 3500 ms triggered-text delay, which insta-spins also
            // skips.
            bonus.fTimeToShowTriggered = bInstaSpinsEnabled ? 0 : 3500f;
            bonus.fTimeToTransitionOutOf = 00.0f;

            AddBonusToQueue(bonus, theQueue);
        }

        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.iUniqueID = ((int)BonusSubState.TRANS_OUT);


            bonus.eTaskType = BonusRoundTasks.BONUS;
            // The transition out has no delays.
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;

            AddBonusToQueue(bonus, theQueue);
        }

        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            // This entry goes through the payout task queue, unlike the other bonuses built here.
            bonus.m_bUsePayoutTaskQueue = true; // Trigger Payout Following Any Other Bonus, But Blocks update loop, too
            bonus.bNeedToShowTriggeredText = true;
            bonus.bNeedToShowFreeSpinsRemainText = true;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.iUniqueID = ((int)BonusSubState.FREE_SPINS);

            bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;
            // The spin count comes from the math model called with 3, and the same value is also
            // stored in nNumberOfFreeGamesAwarded.
            bonus.iFreeSpinCount = nNumberOfFreeGamesAwarded =
                                    ((GameOfLifePayDayMathModel)mathModel).GetNumberOfInitialFreeSpins(3);

            HydraReelSet set = GetCurrentReelSet();
            
            PhantomArrayList<HydraSymbol> symbolArray = new PhantomArrayList<HydraSymbol>();
            HydraReelSetIterator iter = new HydraReelSetIterator(set, false);

            // Gets number of FG symbols
            while (iter.GetNext())
            {
                if (iter.pSymbol.GetIndex() == 10)
                {
                    symbolArray.Add(iter.pSymbol);
                }
            }

            bonus.line.winningSymbolCount = symbolArray.Count;
            bonus.line.SetSymbolsInPayline(symbolArray);

            set.AddWinningLine(bonus.line);
            AddBonusToQueue(bonus, theQueue);
        }

        private void AddPostFreeSpinsCareerUpgradeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            // The post-free-spins career upgrade shows no triggered text and has no delays.
            bonus.bNeedToShowTriggeredText = false;
            bonus.bNeedToShowFreeSpinsRemainText = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.iUniqueID = (int)BonusSubState.POST_FREE_SPINS_CAREER_UPGRADE;


            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// The wheel entry shows no triggered text and no payline info. It is the first of the
        /// board sequence that AddPrePayBonusRoundsToQueue queues.
        /// </summary>
        protected virtual void AddWheelSpinnerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = (int)BonusSubState.GAME_OF_LIFE;
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;
            bonus.m_bUsePayoutTaskQueue = false;

            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// Identical to the wheel entry except that it shows triggered text. It is queued second,
        /// after the wheel.
        /// </summary>
        protected virtual void AddBoardBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = (int)BonusSubState.BOARD;
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;
            bonus.m_bUsePayoutTaskQueue = false;

            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// The square type becomes the bonus id. Only Great Peggini and Career Day also add a
        /// winning line holding a wheel symbol, so their payline info has a symbol to show.
        /// </summary>
        protected virtual void AddBoardRelatedBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int type)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = type;
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;
            bonus.m_bUsePayoutTaskQueue = false;

            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            if (type == ((int)BonusSubState.GREAT_PEGGINI) ||
                 type == ((int)BonusSubState.CAREER_DAY))
            {
                HydraReelSet set = GetCurrentReelSet();

                PhantomArrayList<HydraSymbol> symbolArray = new PhantomArrayList<HydraSymbol>();
                
                {
                    int reeli = 2; // The middle reel
                    HydraSymbol currentSymbol;
                    // Searches rows 1 through the visible row count of the middle reel and keeps
                    // only the first symbol with index 12. If none is found, the line is added
                    // with zero symbols.
                    for (int rowi = 1; rowi <= set.GetNumberOfVisibleRowsForReel(reeli); rowi++)
                    {
                        currentSymbol = set.GetHydraSymbolImage(reeli, rowi);

                        if (currentSymbol.GetIndex() == 12)
                        {
                            symbolArray.Add(currentSymbol);
                            break;
                        }
                    }
                }

                bonus.line.winningSymbolCount = symbolArray.Count;
                bonus.line.SetSymbolsInPayline(symbolArray);

                set.AddWinningLine(bonus.line);
            }

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// Queued after the board bonuses in the base game, and again after the free-spin entries
        /// on a trigger.
        /// </summary>
        protected virtual void AddBigWinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = (int)BonusSubState.BIG_WIN_DRUMMIN;
            bonus.fTimeToShowTriggered = 000.0f;
            bonus.fTimeToTransitionOutOf = 00.0f;
            bonus.m_bUsePayoutTaskQueue = false;

            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// Queues the broadcast special event with its payline info shown and 10 ms for both the
        /// triggered delay and the transition out.
        /// </summary>
        protected virtual void AddBroadcastSpecialEventBonusRoundToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = (int)BonusSubState.BROADCAST_SPECIAL_EVENT;
            bonus.fTimeToShowTriggered = 010.0f;
            bonus.fTimeToTransitionOutOf = 10.0f;
            bonus.m_bUsePayoutTaskQueue = false;

            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;       

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// Marked as a bonus-only payout event. Its empty line is added to the reel set's winning
        /// lines before the entry is queued.
        /// </summary>
        protected virtual void AddMysteryAwardBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();

            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = (int)BonusSubState.MYSTERY_AWARDS;
            bonus.fTimeToShowTriggered = 010.0f;
            bonus.fTimeToTransitionOutOf = 10.0f;
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.bAddBonusOnlyPayoutEvent = true;

            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            GetCurrentReelSet().AddWinningLine(bonus.line);

            AddBonusToQueue(bonus, theQueue);
        }
	}
}

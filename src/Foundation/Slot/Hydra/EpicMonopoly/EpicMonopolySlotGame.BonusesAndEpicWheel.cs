/*
 * Builds the game's reel sets and drives its bonus sequence: a prize wheel, the bonuses the wheel
 * can hand off to, the free-spins intro and retrigger, and the final payout tally. InitBonus and
 * UpdateBonus dispatch on the current bonus ID, and most Update steps advance an iSubstateID
 * counter only once pSprite_DummyTimer has finished its queued actions. InitEpicWheelBonus works
 * out every wheel result up front into iWheelIndices and iWheelPrizes. UpdateEpicWheelBonus then
 * replays those results spin by spin and can queue a re-entry through ReInitEpicWheelBonus around
 * an around-the-board, epic chance or free-spins bonus. Wheel winnings flow through
 * m_i64BonusWinAmount into lTotalWinFromWheelChain, which InitPayoutBonus's tally reads. Reel set
 * 1 is hidden outside free spins and is the only visible set during them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.EpicMonopoly
{
    using UnityEngine;
    using System;

    public partial class EpicMonopolySlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Builds one reel set and appends it to pListReelSets, so a set's list index matches the
        /// order of these calls. Reels, payline renderer and visibility are set before Init.
        /// Message, font, payout multiplier delegate and spin speeds are set after Init.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            HydraReelSet pReelSetToInit;
            HydraSlotReel pReelToInit;
            int i = 0;

            // Used for both the payline and the highlighter. Sets other than 0 and 1 later get a
            // payline thickness of 4.
            float fPaylineThickness = 9f;
            
            // Scales spin speed, spin pixels per second and bounce only for sets 2 to 4. For
            // example, a spin speed of 1000 pixels per second becomes 550.
            float fIconSpeedMultiplier = 0.55f;

            pReelSetToInit = new HydraReelSet(ShowAsCash);
            // Each set gets the landed handler that belongs to its own ID.
            pReelSetToInit.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
            pReelSetToInit.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSetToInit.SetReelSetID(iSetID);
            pReelSetToInit.AttachPaylineShapes(paylines);
            pReelSetToInit.AttachPaylineColors(paylineColors);
            pReelSetToInit.SetBetPerLine(betPerLine);
            pReelSetToInit.SetPaylinesBetCount(m_iPaylinesBetCount);

            // Reel i reads reelProbs[i], so reelProbs needs at least iNumberOfReels entries.
            for (i = 0; i < iNumberOfReels; i++)
            {
                pReelToInit = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i), true);
                // Reels scale toward the centre of the whole reel area of this set, not toward
                // their own centre.
                pReelToInit.SetMinimumScalePosition(GetRectForAllReels(iSetID).Center());
                pReelSetToInit.Add(pReelToInit);
            }

            {
                HydraPaylineRenderer paylineRenderer = GetPaylineRenderer();
                paylineRenderer.SetPaylineThickness(fPaylineThickness);
                paylineRenderer.SetHighlighterThickness(fPaylineThickness);
                pReelSetToInit.AttachPaylineRenderer(paylineRenderer);
            }

            {
                // Set 1 starts inactive, hidden and silent on line info, and every other set
                // starts live. CalibrateFreeSpins reverses this when free spins begin, and
                // UpdatePayoutBonus turns the other sets back on.
                if (iSetID == 1)
                {
                    pReelSetToInit.SetIsActive(false);
                    pReelSetToInit.SetIsVisible(false);
                    pReelSetToInit.SetDoBroadcastLineInfo(false);
                }
                else
                {
                    pReelSetToInit.SetIsActive(true);
                    pReelSetToInit.SetIsVisible(true);
                    pReelSetToInit.SetDoBroadcastLineInfo(true);
                }
            }

            // Init runs only after every reel and the renderer are attached.
            pReelSetToInit.Init();
            pListReelSets.Add(pReelSetToInit);

            {
                PhantomRect pPrimaryMessageRect;

                // Every set keeps its message text except set 1, which keeps it only when the
                // in-game dashboard config is on.
                bool bSetUpMessageDisplay = (iSetID != 1 || HydraReelSlotGame.CONFIG_UsingInGameDashboard);

                int iDashboardMessageIndex = -1;

                // Applies only to sets 2 to 4. The renderer returned here has its thickness
                // lowered to 4 after the earlier 9.
                if (iSetID != 0 && iSetID != 1)
                {
                    pReelSetToInit.SetDoBroadcastLineInfo(true);
                    pReelSetToInit.GetPaylineRenderer().SetPaylineThickness(4);
                }

                // Sets 0 and 1 share dashboard rect 36, and sets 2, 3 and 4 use 37, 38 and 39. Any
                // other ID leaves the index at -1.
                switch (iSetID)
                {
                    case 0:
                        iDashboardMessageIndex = 36;
                        break;
                    case 2:
                        iDashboardMessageIndex = 37;
                        break;
                    case 3:
                        iDashboardMessageIndex = 38;
                        break;
                    case 4:
                        iDashboardMessageIndex = 39;
                        break;
                    case 1:
                        iDashboardMessageIndex = 36;
                        break;
                    default:
                        break;
                }

                pPrimaryMessageRect = assetMap_EpicMonopoly.coords_EpicMonopoly.GetRect(iDashboardMessageIndex);

                pReelSetToInit.SetMessageFont(assetMap_EpicMonopoly.pFont_ReelFrameMessage);
                pReelSetToInit.SetDashboardMessageRect(pPrimaryMessageRect);
                // Message text is kept within the width of its dashboard rect.
                pReelSetToInit.SetMessageDrawWithinWidth(pPrimaryMessageRect.w);
                pReelSetToInit.SetUseCustomMessageColor(true, new PhantomColor(1, 1, 1));
                // A per-set payout multiplier delegate is attached here, after the one attached
                // before Init.
                pReelSetToInit.AttachGetMultiplierForPayoutDelegate(MyMultiplierFunction(iSetID));

                // Wind-up is turned off for every reel of every set. Only sets 2 to 4 are also
                // slowed.
                for (i = 0; i < pReelSetToInit.GetNumberOfReels(); i++)
                {
                    pReelToInit = pReelSetToInit.GetReel(i);
                    pReelToInit.SetDoesReelWindUpBeforeSpinning(false);

                    if (iSetID >= 2 && iSetID <= 4)
                    {
                        pReelToInit.fStandardReelSpinSpeed *= fIconSpeedMultiplier;
                        pReelToInit.fSpinPixelsPerSecond *= fIconSpeedMultiplier;
                        // The three bounce heights are indexed 0 to 2, so fBounceHeight must hold
                        // at least three entries.
                        pReelToInit.fBounceHeight[0] *= fIconSpeedMultiplier;
                        pReelToInit.fBounceHeight[1] *= fIconSpeedMultiplier;
                        pReelToInit.fBounceHeight[2] *= fIconSpeedMultiplier;
                        pReelToInit.fBouncePixelsPerSecond *= fIconSpeedMultiplier;
                    }
                }

                // This is true only for set 1 when the dashboard config is off.
                if (!bSetUpMessageDisplay)
                {
                    pReelSetToInit.DisableMessageText();
                }
            }
        }
    
        /// <summary>
        /// Builds the bounding rect from the top-left corner of reel 0 to the bottom-right corner
        /// of the last reel. For example, reel 0 at (100, 50) and a last reel at x 500, y 50, w
        /// 100, h 300 give (100, 50, 500, 300). This assumes reel 0 is leftmost and topmost and the
        /// last reel is rightmost and lowest.
        /// </summary>
        protected PhantomRect GetRectForAllReels(int iSetID)
        {
            PhantomPoint pSuperCorner = new PhantomPoint(GetRectForReel(iSetID, 0).x, GetRectForReel(iSetID, 0).y);
            PhantomPoint pSubCorner = new PhantomPoint(GetRectForReel(iSetID, iNumberOfReels - 1).x + GetRectForReel(iSetID, iNumberOfReels - 1).w, GetRectForReel(iSetID, iNumberOfReels - 1).y + GetRectForReel(iSetID, iNumberOfReels - 1).h);
            
            return new PhantomRect(pSuperCorner.x, pSuperCorner.y, pSubCorner.x - pSuperCorner.x, pSubCorner.y - pSuperCorner.y);
        }

        /// <summary>
        /// Builds two reel sets from the same arguments. The first is taken back out of
        /// pListReelSets and returned, and the second stays in the list. The list therefore grows
        /// by one entry, while the caller gets a separate instance.
        /// </summary>
        private HydraReelSet DoubleInitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, 
                                                 int[][] reelProbs)
        {
            InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            // Takes the set just appended by InitReelSet and removes it, so that the second call's
            // set takes its place at the end.
            HydraReelSet firstReelSet = pListReelSets.Last();
            pListReelSets.RemoveAt(pListReelSets.Size() - 1);
            InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            return firstReelSet;
        }

        /// <summary>
        /// Records, for sets 0, 2, 3 and 4, whether each one triggered a bonus. Index 1 is left
        /// untouched, and bHasTriggeredBonus needs at least five entries.
        /// </summary>
        protected virtual void SetupTriggeredSets()
        {
            int i;
            for (i = 0; i < 5; i++)
            {
                if (i != 1)
                {
                    if (HasTriggeredBonusOnSet(i))
                    {
                        bHasTriggeredBonus[i] = true;
                    }
                    else
                    {
                        bHasTriggeredBonus[i] = false;
                    }
                }
            }
        }

        protected PhantomSample GetTriggeredBellSample()
        {
            return assetMap_EpicMonopoly.pSample_TrumpetsUp;
        }

        /// <summary>
        /// Runs the base trigger handling first, then adds this game's trigger effects for a
        /// retrigger, bonus ID 93 and the first entry into the wheel.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            {
                int iBonusID = GetCurrentBonusID();

                int iReel = 0;
                int i;
                int j;

                if (iBonusID == CONST_BONUS_FREE_SPINS_RETRIGGER || iBonusID == 93)
                {
                    if (GetTriggeredBellSample() != null)
                    {
                        GetTriggeredBellSample().Play();
                    }
                }

                // iSpin is 0 only on the first entry into the wheel, so re-entries through
                // ReInitEpicWheelBonus skip these effects.
                if (iBonusID == CONST_BONUS_EPIC_WHEEL_INTRO && iSpin == 0)
                {
                    for (j = 0; j < pListReelSets.Size(); j++)
                    {
                        if (j != 1)
                        {
                            HydraReelSet pCurrentReelSet = GetReelSet(j);

                            // Only sets with more than two symbol-11s across their reels are
                            // highlighted. Set 1 is skipped.
                            if (pCurrentReelSet.GetTotalNumberOfSymbolsOnReels(11, true) > 2)
                            {
                                // The loop is fixed at five reels. It adds particles to each reel
                                // holding a symbol 11 and animates every symbol 11 in rows 1
                                // through 3.
                                for (i = 0; i < 5; i++)
                                {
                                    if (pCurrentReelSet.GetNumberOfSymbolsOnReel(i, 11) > 0)
                                    {
                                        AddBonusTriggerParticles(j, i);
                                    }

                                    for (iReel = 1; iReel < 4; iReel++)
                                    {
                                        if (pCurrentReelSet.GetReel(i).GetReelSymbol(iReel).GetIndex() == 11)
                                        {
                                            pCurrentReelSet.GetReel(i).GetReelSymbol(iReel).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                                        }
                                    }
                                }

                            }

                        }
                    }
                }

            }
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 10f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 10f;
        }

        /// <summary>
        /// Starts the bonus at the head of the stack. For the wheel, iSpin 0 means a fresh start,
        /// and any other value means a return after a bonus the wheel handed off to.
        /// CONST_BONUS_FREE_SPINS_TALLY has no case here and falls to default.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case CONST_BONUS_EPIC_WHEEL_INTRO:
                    // HandleWheelSpinBonusOut queues the wheel re-entry only after iSpin has moved
                    // past spin 0, so this test separates the two paths.
                    if (iSpin == 0)
                    {
                        InitEpicWheelBonus();
                    }
                    else
                    {
                        ReInitEpicWheelBonus();
                    }
                    break;
                case CONST_BONUS_EPIC_CHANCE:
                    InitEpicChanceBonus();
                    break;
                case CONST_BONUS_AROUND_THE_BOARD:
                    InitAroundTheBoardBonus();
                    break;
                case CONST_BONUS_PAYOUT:
                    InitPayoutBonus();
                    break;
                case CONST_BONUS_FREE_SPINS_INTRO:
                    InitFreeSpinsIntro();
                    break;
                case CONST_BONUS_FREE_SPINS_RETRIGGER:
                    InitFSRetrigger();
                    break;
                case CONST_BONUS_FREE_SPINS_FADE_IN:
                    InitFSTransOut();
                    break;
                case CONST_BONUS_AFTER_TRANSITION:
                    InitAfterTransitionBonus();
                    break;
                default:
                    break;
            }
        }
        
        /// <summary>
        /// Refreshes game layers on every call, then advances the bonus at the head of the stack.
        /// The win accumulator is advanced only for the wheel, epic chance and around-the-board
        /// bonuses. Around-the-board has no step of its own here.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            {
                int iCurrentBonus = GetCurrentBonusID();

                UpdateGameLayers();

                switch (iCurrentBonus)
                {
                    case CONST_BONUS_EPIC_WHEEL_INTRO:
                        pSlotCelebrationManager.UpdateAccumulator();
                        UpdateEpicWheelBonus();
                        break;
                    case CONST_BONUS_EPIC_CHANCE:
                        pSlotCelebrationManager.UpdateAccumulator();
                        UpdateEpicChanceBonus();
                        break;
                    case CONST_BONUS_AROUND_THE_BOARD:
                        pSlotCelebrationManager.UpdateAccumulator();
                        break;
                    case CONST_BONUS_PAYOUT:
                        UpdatePayoutBonus();
                        break;
                    case CONST_BONUS_FREE_SPINS_INTRO:
                        UpdateFreeSpinsIntro();
                        break;
                    case CONST_BONUS_FREE_SPINS_RETRIGGER:
                        UpdateFSRetrigger();
                        break;
                    case CONST_BONUS_FREE_SPINS_FADE_IN:
                        UpdateFSTransOut();
                        break;
                    case CONST_BONUS_FREE_SPINS_TALLY:
                        UpdateFSTallyBonus();                        
                        break;
                    case CONST_BONUS_AFTER_TRANSITION:
                        UpdateAfterTransitionBonus();
                        break;
                    default:
                        break;
                }

            }
            
        }

        /// <summary>
        /// Shows the retrigger sprite, which starts to fade out two seconds in over
        /// CONST_FLOAT_ONE_SECOND. It fires particles on every reel of set 1 and animates the
        /// multiplier symbols in rows 1 up to iBottomReelIndex - 1. It then shows the number of
        /// spins awarded and holds the timer for 3000 ms. In insta mode nothing is shown or queued.
        /// </summary>
        protected void InitFSRetrigger()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            int i = 0;
            int j = 0;

            HydraReelSet pBaseGame = GetReelSet(1);

            if (!bInstaSpinsEnabled)
            {
                pSprite_Retrigger.SetFadeLevel(1);
                pSprite_Retrigger.SetCurrentTile(0);
                pSprite_Retrigger.QueueStartAnimation(fTime);
                pSprite_Retrigger.QueueFade(fTime + 2000, 1, 0, CONST_FLOAT_ONE_SECOND);

                for (i = 0; i < iNumberOfReels; i++)
                {
                    // Particles go on every reel of set 1, whether or not that reel holds a
                    // multiplier symbol.
                    AddBonusTriggerParticles(1, i);

                    for (j = 1; j < iBottomReelIndex; j++)
                    {
                        if (pBaseGame.GetReel(i).GetReelSymbol(j).GetIndex() == GetMultiplierSymbolIndex())
                        {
                            pBaseGame.GetReel(i).GetReelSymbol(j).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                        }
                    }
                }
            }

            int iAddAmt = GetNumberOfRetriggerSpinsAwarded();

            if (!bInstaSpinsEnabled)
            {
                pSprite_FontForRetrigger.SetText(iAddAmt.ToString());

                pSprite_DummyTimer.QueueDummyAction(fTime, 3000);
            }
        }

        /// <summary>
        /// Adds the retrigger spins once the timer has emptied. The count comes from a fresh call,
        /// so it matches the number shown by InitFSRetrigger only if
        /// GetNumberOfRetriggerSpinsAwarded returns the same value both times.
        /// </summary>
        protected void UpdateFSRetrigger()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                m_iNumberOfFreeSpins += GetNumberOfRetriggerSpinsAwarded();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Calls CalibrateFreeSpins before setting IsDoingFreeSpins. CalibrateFreeSpins only acts
        /// while that flag is false, so reversing the order would leave the reel sets as they were.
        /// </summary>
        private void InitFreeSpinsIntro()
        {
            int i = 0;

            float fTime = PhantomUtil.PhantomGetTimeMS();

            pSlotCelebrationManager.ResetWinOffset();
            CalibrateFreeSpins();
            IsDoingFreeSpins = true;

            if (!bInstaSpinsEnabled)
            {
                pSlotCelebrationManager.StartFreeSpinMusic();

                pSprite_FreeSpinsIntro.SetCurrentTile(0);
                pSprite_FreeSpinsIntro.QueueStartAnimation(fTime);
                pSprite_FreeSpinsIntro.SetFadeLevel(1);

                // The fake plate drops to 0 at two seconds. The reel frames switch at 2100 ms,
                // just after it.
                pSprite_FakePlate.QueueFade(fTime + 2000, 1, 0, 0);

                // CalibrateFreeSpins has just set frame 1 to full, so it is put back to 0 here so
                // that it can fade up to 1. All other frames fade to 0.
                pSprites_ReelFrame[1].SetFadeLevel(0);

                for (i = 0; i < 5; i++)
                {
                    pSprites_ReelFrame[i].ClearActionsQueue();

                    if (i == 1)
                    {
                        pSprites_ReelFrame[i].QueueFade(fTime + 2100, pSprites_ReelFrame[i].GetFadeLevel(), 1, bInstaSpinsEnabled ? 5 : 0);
                    }
                    else
                    {
                        pSprites_ReelFrame[i].QueueFade(fTime + 2100, pSprites_ReelFrame[i].GetFadeLevel(), 0, bInstaSpinsEnabled ? 5 : 0);
                    }
                }

                // Holds the intro for 4000 ms before UpdateFreeSpinsIntro moves on.
                pSprite_DummyTimer.QueueDummyAction(fTime, 4000);
            }            
        }

        /// <summary>
        /// After the intro hold, shows the free-spins multiplier only when it is above 1, for
        /// example "3x" for 3. Both multiplier sprites fade in over 500 ms before the payout status
        /// is checked.
        /// </summary>
        private void UpdateFreeSpinsIntro()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (pSprite_DummyTimer.ActionsComplete())
            {

                if (GetMultiplierForFreeSpins() > 1)
                {
                    pSprite_FSMultiplierFont.SetText(GetMultiplierForFreeSpins().ToString() + "x");

                    pSprite_FSMultiplierFont.QueueFade(fTime, 0, 1, 500);
                    pSprite_FSMultiplierText.QueueFade(fTime, 0, 1, 500);
                }

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// UpdatePayoutBonus starts at substate 0.
        /// </summary>
        private void InitPayoutBonus()
        {
            iSubstateID = 0;
        }

        /// <summary>
        /// Runs a three-step tally, with each step waiting for the dummy timer. Step 0 sets the
        /// bonus win to the wheel chain total and shows it for 3000 ms. Step 1 uncovers the base
        /// reels, reactivates sets 0, 2, 3 and 4, and fades the tally out over 500 ms. Step 2 marks
        /// winning lines on all sets and checks the payout status.
        /// </summary>
        private void UpdatePayoutBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            int i = 0;

            if (pSprite_DummyTimer.ActionsComplete())
            {
                switch (iSubstateID)
                {
                    case 0:
                        if (!bInstaSpinsEnabled)
                        {
                            pSlotCelebrationManager.ResetWinOffset();
                            pSlotCelebrationManager.ResetWinAmount();
                        }
                        // The bonus win is replaced by the chain total, not added to it. The chain
                        // total already holds every wheel round's win, added in substate 4 of
                        // UpdateEpicWheelBonus.
                        m_i64BonusWinAmount = lTotalWinFromWheelChain;

                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_Tally.SetCurrentTile(0);
                            pSprite_Tally.QueueStartAnimation(fTime);
                            pSprite_Tally.QueueFade(fTime, 0, 1, 250);

                            pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, (m_iBetPerLine >= 100), true, 1, ShowAsCash));
                            pSprite_TallyFont.QueueFade(fTime, 0, 1, 250);

                            assetMap_EpicMonopoly.pSample_WildReelAppear.Play();
                            assetMap_EpicMonopoly.pSample_Coinsplosion2.Play();
                        }

                        iSubstateID = 1;
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_DummyTimer.QueueDummyAction(fTime, 3000);
                        }
                        break;
                    case 1:
                        FadeInBaseReels(bInstaSpinsEnabled ? 5 : 500);

                        for (i = 0; i < 5; i++)
                        {
                            // Set 1, the free-spins set, stays as it was.
                            if (i != 1)
                            {
                                GetReelSet(i).SetIsActive(true);
                                GetReelSet(i).SetIsVisible(true);
                                GetReelSet(i).SetDoBroadcastLineInfo(true);
                            }
                        }
                           
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_Tally.QueueFade(fTime, 1, 0, 500);
                            pSprite_TallyFont.QueueFade(fTime, 1, 0, 500);

                            pSprite_DummyTimer.QueueDummyAction(fTime, 500);
                        }

                        iSubstateID = 2;

                        break;
                    case 2:
                        SetWinningLinesForBonusOnAllSets(m_CurrentBonusStack.First());
                        CheckPayoutStatus();
                        break;
                }
            }
        }
        
        /// <summary>
        /// Re-enters the wheel after a bonus it handed off to. It reuses the results already stored
        /// by InitEpicWheelBonus instead of drawing new ones. It resets the wheel model, the
        /// multipliers, the rotation and the substate, and it covers the base reels and shows the
        /// wheel with fixed 500 ms fades.
        /// </summary>
        private void ReInitEpicWheelBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Counts the non-multiplier spins still to come. For example, iMacroSpinsWon 5 and
            // iSpin 2 give 5 - 1 - 2 = 2, and one multiplier prize among iWheelPrizes[2] to [4]
            // brings this to 1.
            int iNumToAdd = iMacroSpinsWon - 1 - iSpin;
            int i;

            iWheelMultiplier = 1;
            (mathModel as EpicMonopolyMathModel).ResetWheel();

            for (i = iSpin; i < iMacroSpinsWon; i++)
            {
                if (iWheelPrizes[i] == WHEEL_PRIZE_0_MULT || iWheelPrizes[i] == WHEEL_PRIZE_1_MULT)
                {
                    iNumToAdd--;
                }
            }

            // Only counts of 2 or 3 pick from pSamples_VOWheelSpins, indexed directly by the
            // count. Any other count uses the generic spin line.
            if (iNumToAdd > 1 && iNumToAdd < 4)
            {
                pSprite_SoundTimer.QueuePlaySound(fTime + 750, assetMap_EpicMonopoly.pSamples_VOWheelSpins[iNumToAdd]);
            }
            else
            {
                pSprite_SoundTimer.QueuePlaySound(fTime + 750, assetMap_EpicMonopoly.pSample_en_US_WheelLetsSpin);
            }

            iEpicChanceBonusMultiplier = 1;
            FadeInWheel(500);
            FadeOutBaseReels(500,fTime);
            pSprite_WheelRotator.SetRotation(0);
            bChosenRotation = false;
            iSubstateID = 0;

            pSprite_DummyTimer.QueueDummyAction(fTime, 500);
        }

        /// <summary>
        /// Starts a fresh wheel round. It swaps the storyboard music for wheel music, queues the
        /// second wheel track after the first one's length, plays a voice line for the number of
        /// spins, covers the base reels and shows the wheel. It then fills iWheelIndices and
        /// iWheelPrizes for every spin, unless the wheel cheat is on, in which case results are
        /// generated when the player spins.
        /// </summary>
        private void InitEpicWheelBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS() ;

            int i;

            EpicMonopolyMathModel wheelMathModel = mathModel as EpicMonopolyMathModel;
            wheelMathModel.ResetWheel();

            iEpicChanceBonusMultiplier = 1;

            pSprite_SoundTimer.ClearActionsQueue();
            pSprite_SoundTimer.QueueFadeInSound(fTime, 250, assetMap_EpicMonopoly.pSample_WheelMusic1, false, 100);
            pSprite_SoundTimer.QueueFadeOutSound(fTime, 250, m_pSampleStoryBoardMusic, true);
            pSprite_FakePlate.QueuePlaySound(fTime + assetMap_EpicMonopoly.pSample_WheelMusic1.GetSampleLength(), assetMap_EpicMonopoly.pSample_WheelMusic2, true);

            // With more than one spin, pSamples_VOWheelSpins is indexed by iMacroSpinsWon - 1, so
            // it needs an entry at that index.
            if (iMacroSpinsWon == 1)
            {
                pSprite_SoundTimer.QueuePlaySound(fTime + 750, assetMap_EpicMonopoly.pSample_en_US_WheelLetsSpin);
            }
            else
            {
                pSprite_SoundTimer.QueuePlaySound(fTime + 750, assetMap_EpicMonopoly.pSamples_VOWheelSpins[iMacroSpinsWon - 1]);
            }

            FadeOutBaseReels(bInstaSpinsEnabled ? 5 : 500, fTime);
            FadeInWheel(bInstaSpinsEnabled ? 5 : 500);

            pSprite_WheelRotator.SetRotation(0);
            bChosenRotation = false;
            iSpin = 0;
            iWheelMultiplier = 1;

            if (!bCheatEpicWheel)
            {
                // The bound is read again on each pass, so a multiplier prize that raises
                // iMacroSpinsWon adds one more pass. iWheelIndices and iWheelPrizes must hold
                // every extra spin.
                for (i = 0; i < iMacroSpinsWon; i++)
                {
                    iWheelIndices[i] = wheelMathModel.GetNextWheelStopID();
                    iWheelPrizes[i] = wheelMathModel.GetPrizeForWheelStop(iWheelIndices[i]);

                    // Each multiplier stop doubles the running multiplier and grants one more
                    // spin.
                    if (iWheelPrizes[i] == WHEEL_PRIZE_0_MULT || iWheelPrizes[i] == WHEEL_PRIZE_1_MULT)
                    {
                        iWheelMultiplier *= 2;
                        iMacroSpinsWon++;
                    }

                    // If the multiplier prize IDs are not positive, two multiplier stops followed
                    // by a stop worth 50 at a bet per line of 10 give 50 * 4 * 10 = 2000 added to
                    // the bonus win. Every positive or non-multiplier stop then resets the wheel
                    // and the multiplier.
                    if (iWheelPrizes[i] > 0)
                    {
                        // The stored prize is overwritten with the credited amount. Later countups
                        // and GetVoiceOverForPrize's division by m_iBetPerLine therefore see
                        // amounts, not raw wheel values.
                        iWheelPrizes[i] *= iWheelMultiplier * m_iBetPerLine;
                        m_i64BonusWinAmount += iWheelPrizes[i];
                        wheelMathModel.ResetWheel();
                        iWheelMultiplier = 1;
                    }
                    else if (iWheelPrizes[i] != WHEEL_PRIZE_0_MULT && iWheelPrizes[i] != WHEEL_PRIZE_1_MULT)
                    {
                        wheelMathModel.ResetWheel();
                        iWheelMultiplier = 1;
                    }
                }
                // Reset so that UpdateEpicWheelBonus can rebuild the multiplier by doubling as it
                // replays each multiplier stop.
                iWheelMultiplier = 1;
            }

            iSubstateID = 0;

            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fTime, 500);
            }
        }

        /// <summary>
        /// Replays the precomputed wheel results, with each substate waiting on the dummy timer.
        /// Substate 0 waits for a click or insta mode and sets the spin target. Substate 1 resolves
        /// the stop once the wheel reaches it, then either loops back to 0, hands off to a bonus
        /// and returns, or moves on after the last spin. Substate 2 fades the wheel out and hands
        /// off the final prize. Substate 4 banks the round's win.
        /// </summary>
        private void UpdateEpicWheelBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iIndex;
            bool bHasExternalBonus;

            if (pSprite_DummyTimer.ActionsComplete())
            {
                switch (iSubstateID)
                {
                    case 0:


                        if (PhantomUtil.IsMouseButtonDown() || bInstaSpinsEnabled)
                        {
                            // Reel sets 0, 2, 3 and 4 stop taking part while the wheel spins. Set
                            // 1 is not touched.
                            GetReelSet(0).SetIsActive(false);
                            GetReelSet(2).SetIsActive(false);
                            GetReelSet(3).SetIsActive(false);
                            GetReelSet(4).SetIsActive(false);

                            iSubstateID = 1;

                            // Takes the remainder modulo 360 so the spin is worked out from a
                            // small starting angle instead of one built up by earlier spins.
                            pSprite_WheelRotator.SetRotation(pSprite_WheelRotator.GetRotation() % 360);
                            bChosenRotation = true;

                            fRotationVelocity = 0;

                            if (bCheatEpicWheel)
                            {
                                GenerateEpicWheelResultsBasedOnCheat();
                            }

                            iIndex = iWheelIndices[iSpin];

                            if (!bInstaSpinsEnabled)
                            {
                                fStoredSpinTime = GetWheelSpinTime();

                                // The start rotation cancels out, so the target is 1440 plus a
                                // random offset. For index 2, fMinCorrection is |90 - 360| = 270,
                                // so the wheel stops between 1715 and 1739 degrees.
                                fFinalRotation = GetRandomRotationToIndex(pSprite_WheelRotator.GetRotation(), iIndex) + pSprite_WheelRotator.GetRotation();
                                fStoredDistance = fFinalRotation - pSprite_WheelRotator.GetRotation();

                                pSprite_SoundTimer.ClearActionsQueue();
                                pSprite_FakePlate.ClearActionsQueue();

                                assetMap_EpicMonopoly.pSample_WheelMusic2.Stop();
                                assetMap_EpicMonopoly.pSample_WheelMusic1.Stop();
                                assetMap_EpicMonopoly.pSample_WheelSpinMusic.Play();

                                pSprite_WheelBanner.QueueFade(fTime, 1, 0, 250);
                                pSprite_WheelRotator.QueueDummyAction(fTime,fStoredSpinTime);

                                pSprite_DummyTimer.QueueDummyAction(fTime, fStoredSpinTime);
                            }
                        }
                        break;
                    case 1:
                        // Moves on only once the wheel's rotation has reached or passed the
                        // target.
                        if (fFinalRotation <= pSprite_WheelRotator.GetRotation())
                        {
                            if (iWheelPrizes[iSpin] == WHEEL_PRIZE_0_MULT || iWheelPrizes[iSpin] == WHEEL_PRIZE_1_MULT)
                            {
                                if (!bCheatEpicWheel)
                                {
                                    iWheelMultiplier *= 2;
                                }
                            }

                            if (!bInstaSpinsEnabled)
                            {
                                // Returns fTime moved forward by eight CONST_FLOAT_HALF_SECOND
                                // steps, so banners and handoffs queued after this wait for the
                                // flasher pulses to finish.
                                fTime = PlaySoundAndAnimationsForPrize(iWheelPrizes[iSpin], fTime, iWheelIndices[iSpin]);
                                assetMap_EpicMonopoly.pSample_WheelSpinMusic.Stop();
                            }

                            // A multiplier stop always leads to another spin, because
                            // InitEpicWheelBonus granted an extra spin for each one. The top or
                            // bottom replacement sprite shows which multiplier was hit.
                            if (iWheelPrizes[iSpin] == WHEEL_PRIZE_0_MULT || iWheelPrizes[iSpin] == WHEEL_PRIZE_1_MULT)
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    pSprite_WheelBanner.QueueFade(fTime, 0, 1, 250);

                                    if (iWheelPrizes[iSpin] == WHEEL_PRIZE_0_MULT)
                                    {
                                        pSprite_WheelBotReplacement.QueueFade(fTime, 0, 1, 250);
                                    }
                                    else
                                    {
                                        pSprite_WheelTopReplacement.QueueFade(fTime, 0, 1, 250);
                                    }

                                    pSprite_DummyTimer.QueueDummyAction(fTime, 250);
                                }
                                iSpin++;
                                iSubstateID = 0;
                            }
                            else if (iSpin < iMacroSpinsWon - 1)
                            {
                                // HandleWheelSpinBonusOut reads iWheelPrizes[iSpin], so it must
                                // run before iSpin is advanced. It queues a wheel re-entry because
                                // spins remain.
                                bHasExternalBonus = IsExternalBonusPrize(iWheelPrizes[iSpin]);
                                if (bHasExternalBonus)
                                {
                                    // In insta mode the fade starts now. Otherwise it starts after
                                    // the prize pulses.
                                    FadeOutWheel(bInstaSpinsEnabled ? PhantomUtil.PhantomGetTimeMS() : fTime, bInstaSpinsEnabled ? 5 : 500);
                                    HandleWheelSpinBonusOut(fTime);
                                    iSpin++;
                                    return;
                                }
                                else if (iWheelPrizes[iSpin] > 0 && !bInstaSpinsEnabled)
                                {
                                    pSlotCelebrationManager.DoPrePayCountup(iWheelPrizes[iSpin], CONST_FLOAT_HALF_SECOND, fTime);
                                }

                                iSpin++;

                                if (!bInstaSpinsEnabled)
                                {

                                    pSprite_WheelBanner.QueueFade(fTime, 0, 1, 250);
                                    pSprite_WheelTopReplacement.QueueFadeFromCurrent(fTime, 0, 250);
                                    pSprite_WheelBotReplacement.QueueFadeFromCurrent(fTime, 0, 250);
                                    pSprite_DummyTimer.QueueDummyAction(fTime, 250);
                                }

                                (mathModel as EpicMonopolyMathModel).ResetWheel();

                                if (!bCheatEpicWheel)
                                {
                                    iWheelMultiplier = 1;
                                }
                                iSubstateID = 0;
                            }
                            else
                            {
                                if (iWheelPrizes[iSpin] > 0 && !bInstaSpinsEnabled)
                                {
                                    pSlotCelebrationManager.DoPrePayCountup(iWheelPrizes[iSpin], CONST_FLOAT_HALF_SECOND, fTime);
                                }

                                // AwardWheelPrizeForAllSpins only supplies a fixed 2000 ms wait.
                                // The win itself was added to m_i64BonusWinAmount in
                                // InitEpicWheelBonus.
                                if (!bInstaSpinsEnabled)
                                {
                                    pSprite_DummyTimer.QueueDummyAction(fTime, AwardWheelPrizeForAllSpins());
                                }
                                iSubstateID = 2;                                
                            }
                        }
                        break;
                    case 2:
                        // At this point iSpin is the last spin, so HandleWheelSpinBonusOut queues
                        // no re-entry. It queues only the final prize's bonus, if that prize has
                        // one.
                        bChosenRotation = false;
                        FadeOutWheel(bInstaSpinsEnabled ? PhantomUtil.PhantomGetTimeMS() : fTime, bInstaSpinsEnabled ? 5 : 500);
                        HandleWheelSpinBonusOut(fTime);
                        iSubstateID = 4;

                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_DummyTimer.QueueDummyAction(fTime, 500);
                        }
                        break;
                    case 4:
                        // Adds this round's win to the total carried across re-entries, which the
                        // payout tally later shows.
                        lTotalWinFromWheelChain += m_i64BonusWinAmount;
                        CheckPayoutStatus();
                        break;
                }
                

            }
        }

        /// <summary>
        /// Ends the current wheel pass and sets substate 4. If spins remain, it adds a wheel
        /// re-entry to theSavedQueue, and then it adds the bonus matching the current prize. Cash
        /// and multiplier prizes add nothing beyond the re-entry.
        /// </summary>
        private void HandleWheelSpinBonusOut(float fTime)
        {            
            int iNumToGet;

            iSubstateID = 4;

            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(fTime, 500);
            }

            if (iSpin < iMacroSpinsWon - 1)
            {
                AddReinitWheelBonusToQueue(theSavedQueue);
            }

            if (iWheelPrizes[iSpin] == WHEEL_PRIZE_3_MULT || iWheelPrizes[iSpin] == WHEEL_PRIZE_1X || iWheelPrizes[iSpin] == WHEEL_PRIZE_4X)
            {
                AddAroundTheBoardBonus(theSavedQueue);

                // Rolls are the absolute prize ID minus 100. For example, -105 gives 5 rolls.
                iNumToGet = (int)GetNumberOfRollsFromPrizeID(iWheelPrizes[iSpin]);

                boardController.SendNumSpins(iNumToGet);
            } else if (iWheelPrizes[iSpin] == WHEEL_PRIZE_EPIC_CHANCE)
            {
                AddEpicChanceBonusToQueue(theSavedQueue);
            }else if (iWheelPrizes[iSpin] == WHEEL_PRIZE_5 || iWheelPrizes[iSpin] == WHEEL_PRIZE_10 || iWheelPrizes[iSpin] == WHEEL_PRIZE_25)
            {
                // The free-spin count is the absolute value of the prize ID.
                iStoredFreeSpins = Mathf.Abs((int)iWheelPrizes[iSpin]);
                AddFreeSpinsBonusToQueue(theSavedQueue);
            }
        }

        /// <summary>
        /// Returns true for exactly the prize IDs that HandleWheelSpinBonusOut turns into a queued
        /// bonus, so both lists must change together.
        /// </summary>
        private bool IsExternalBonusPrize(long iPrizeID)
        {
            if (iPrizeID == WHEEL_PRIZE_3_MULT || iPrizeID == WHEEL_PRIZE_1X || iPrizeID == WHEEL_PRIZE_4X)
            {
                return true;
            }

            if (iPrizeID == WHEEL_PRIZE_EPIC_CHANCE)
            {
                return true;
            }

            if (iPrizeID == WHEEL_PRIZE_5 || iPrizeID == WHEEL_PRIZE_10 || iPrizeID == WHEEL_PRIZE_25)
            {
                return true;
            }

            return false;
        }

        private void InitAroundTheBoardBonus()
        {
            AllAroundTheBoardLoaded();
        }

        /// <summary>
        /// The spin lasts between 10000 and 15000, a random length in the same time units as the
        /// dummy-timer delays.
        /// </summary>
        private float GetWheelSpinTime()
        {
            return 10000f + UnityEngine.Random.Range(0f, 5000f);
        }

        /// <summary>
        /// Plays the stop sound, queues the prize's voice line two seconds in and lines the flasher
        /// up with the stopped segment. It then queues four fade-in and fade-out pulses and returns
        /// the time after the last one. pPoint_FlasherOffset needs an entry for every wheel index.
        /// </summary>
        private float PlaySoundAndAnimationsForPrize(long iPrize, float fTime, int iIndex)
        {
            int iNumPulses = 4;
            int i;

            float fInbetweenPulseDelay = CONST_FLOAT_HALF_SECOND;
            float fInPulseDelay = CONST_FLOAT_REEL_STOP_DELAY;

            assetMap_EpicMonopoly.pSample_SFX_High_x.Play();

            pSprite_WheelFlasher.QueuePlaySound(fTime + 2000, GetVoiceOverForPrize(iPrize));
            // For example, a rotation of 1725 gives 1725 % 30 = 15, so the flasher turns to -15.
            pSprite_WheelFlasher.SetRotation((pSprite_WheelRotator.GetRotation() % 30) - 30);
            pSprite_WheelFlasher.SetMidPosition(assetMap_EpicMonopoly.coords_EpicMonopoly.GetMidPoint(49).Add(pPoint_FlasherOffset[iIndex]));

            for (i = 0; i < iNumPulses; i++)
            {
                pSprite_WheelFlasher.QueueFade(fTime, 0, 1, fInPulseDelay);
                fTime += fInbetweenPulseDelay;

                pSprite_WheelFlasher.QueueFade(fTime, 1, 0, fInPulseDelay);
                fTime += fInbetweenPulseDelay;
            }

            return fTime;
        }

        private int GetNumberOfRollsFromPrizeID(long iID)
        {
            return (Mathf.Abs((int)iID) - 100);
        }

        private float AwardWheelPrizeForAllSpins()
        {
            float fTimeToWait = 2000;

            return fTimeToWait;
        }

        /// <summary>
        /// Treats each wheel index as a 30-degree slice, adds four full turns and aims at a random
        /// point 5 to 29 degrees into that slice's range. The start rotation is subtracted, so the
        /// caller adds it back to get an absolute angle.
        /// </summary>
        private float GetRandomRotationToIndex(float fStartRotation, int iIndex)
        {            
            float fMinCorrection = Mathf.Abs(((iIndex + 1) * 30) - 360);
            int iNumberOfFullRotations = 4;
            return (iNumberOfFullRotations * 360) + UnityEngine.Random.Range(fMinCorrection + 5, fMinCorrection + 29) - fStartRotation;
        }

        /// <summary>
        /// Raises the fake plate to full over the base reels from the given start time.
        /// </summary>
        private void FadeOutBaseReels(float fTimeToFade, float fStartTime)
        {
            pSprite_FakePlate.QueueFadeFromCurrent(fStartTime, 1, fTimeToFade);
        }

        /// <summary>
        /// Lowers the fake plate to 0 starting now, uncovering the base reels.
        /// </summary>
        private void FadeInBaseReels(float fTimeToFade)
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_FakePlate.QueueFadeFromCurrent(fCurTime, 0, fTimeToFade);
        }

        /// <summary>
        /// Also clears the top and bottom replacement sprites, which FadeInWheel never shows. Only
        /// multiplier stops show them.
        /// </summary>
        private void FadeOutWheel(float fTimeToStartFade, float fTimeToFade)
        {
            pSprite_WheelBanner.QueueFadeFromCurrent(fTimeToStartFade, 0, fTimeToFade);
            pSprite_WheelBorder.QueueFadeFromCurrent(fTimeToStartFade, 0, fTimeToFade);
            pSprite_WheelRotator.QueueFadeFromCurrent(fTimeToStartFade, 0, fTimeToFade);
            pSprite_WheelPointer.QueueFadeFromCurrent(fTimeToStartFade, 0, fTimeToFade);
            pSprite_WheelTopReplacement.QueueFadeFromCurrent(fTimeToStartFade, 0, fTimeToFade);
            pSprite_WheelBotReplacement.QueueFadeFromCurrent(fTimeToStartFade, 0, fTimeToFade);
        }

        private void FadeInWheel(float fTimeToFade)
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            pSprite_WheelBanner.QueueFade(fCurTime, 0, 1, fTimeToFade);
            pSprite_WheelBorder.QueueFade(fCurTime, 0, 1, fTimeToFade);
            pSprite_WheelRotator.QueueFade(fCurTime, 0, 1, fTimeToFade);
            pSprite_WheelPointer.QueueFade(fCurTime, 0, 1, fTimeToFade);
        }

        /// <summary>
        /// Decides whether a multiplier stop is the first one in a run. This is true when the
        /// multiplier has just become 2, or when the next stored prize is also a multiplier. The
        /// second check reads iWheelPrizes[iCurSpin + 1], so that entry must exist.
        /// </summary>
        private bool ThisPrizeIsFirstMultiplier(int iCurSpin)
        {
            int iNextSpin;

            bool bfirst = false;

            if (iWheelMultiplier == 2)
            {
                bfirst = true;
            }
            else
            {
                iNextSpin = iCurSpin + 1;

                if (iWheelPrizes[iNextSpin] == WHEEL_PRIZE_1_MULT || iWheelPrizes[iNextSpin] == WHEEL_PRIZE_0_MULT)
                {
                    bfirst = true;
                }
                else
                {
                    bfirst = false;
                }
            }

            return bfirst;

        }

        /// <summary>
        /// Picks the voice line for a prize. A first multiplier gets a random first-multiplier
        /// line, and any later multiplier gets the 4x spin-again line. The three around-the-board
        /// roll IDs, epic chance and the three free-spin prizes each get their own line. Any other
        /// prize is treated as cash and gets a small-win or big-win line.
        /// </summary>
        private PhantomSample GetVoiceOverForPrize(long iPrizeID)
        {
            if (iPrizeID == WHEEL_PRIZE_0_MULT || iPrizeID == WHEEL_PRIZE_1_MULT)
            {
                if (ThisPrizeIsFirstMultiplier(iSpin))
                {
                    return assetMap_EpicMonopoly.pSample_WheelVOFirstMultiplier[UnityEngine.Random.Range(0, assetMap_EpicMonopoly.pSample_WheelVOFirstMultiplier.Length)];
                }
                else
                {
                    return assetMap_EpicMonopoly.pSample_en_US_WheelSpinAgainMultiplier4x;
                }                
            }
            else if (iPrizeID == -105 || iPrizeID == -110 || iPrizeID == -102)
            {
                switch (iPrizeID)
                {
                    case -105:
                        return assetMap_EpicMonopoly.pSample_en_US_AroundTheBoardRolls5;
                    case -110:
                        return assetMap_EpicMonopoly.pSample_en_US_AroundTheBoardRolls10;
                    case -102:
                        return assetMap_EpicMonopoly.pSample_en_US_AroundTheBoardRolls2;
                }
            }
            else if (iPrizeID == WHEEL_PRIZE_EPIC_CHANCE)
            {
                return assetMap_EpicMonopoly.pSample_en_US_Chance;
            }
            else if (iPrizeID == WHEEL_PRIZE_25 || iPrizeID == WHEEL_PRIZE_10 || iPrizeID == WHEEL_PRIZE_5)
            {
                switch (iPrizeID)
                {
                    case WHEEL_PRIZE_5:
                        return assetMap_EpicMonopoly.pSample_en_US_FreeSpins5;
                    case WHEEL_PRIZE_10:
                        return assetMap_EpicMonopoly.pSample_en_US_FreeSpins10;
                    case WHEEL_PRIZE_25:
                        return assetMap_EpicMonopoly.pSample_en_US_FreeSpins25;
                }
            }
            else if (iPrizeID / m_iBetPerLine <= 250)
            {
                return assetMap_EpicMonopoly.pSample_WheelVOSmallWin[UnityEngine.Random.Range(0, assetMap_EpicMonopoly.pSample_WheelVOSmallWin.Length)];
            }
            else
            {
                return assetMap_EpicMonopoly.pSample_WheelVOBigWin[UnityEngine.Random.Range(0, assetMap_EpicMonopoly.pSample_WheelVOBigWin.Length)];
            }

            return null;
        }

        /// <summary>
        /// Does work only when free spins are not already running, so a later call during free
        /// spins changes nothing. It leaves only set 1 active, visible and broadcasting, hides the
        /// base info text, shows reel frame 1 and moves the coin spray to set 1.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            if (!IsDoingFreeSpins)
            {
                base.CalibrateFreeSpins();

                ResetAllPayParticlesAndWinboxes();

                int i;
                HydraReelSet pReelSet;

                pInfoText_Base.SetEnabled(false);

                // Indexes pListReelSets by set ID 0 to 4, so the list must hold at least five sets
                // in creation order.
                for(i = 0; i < 5; i++)
                {
                    pReelSet = pListReelSets.At(i);

                    pReelSet.SetIsActive((i == 1) ? true : false);
                    pReelSet.SetIsVisible((i == 1) ? true : false);
                    pReelSet.SetDoBroadcastLineInfo((i == 1) ? true : false);
                }

                pSprites_ReelFrame[1].SetFadeLevel(1);

                pSlotCelebrationManager.SetMainAreaParticleSystemMidPosition(GetCoinSprayMidPosition(1), 1);
            }
        }
    }

}

/*
 * Part of a slot game class that queues bonus-round entries and runs each bonus as an init step
 * followed by polled update steps. InitBonus and UpdateBonus dispatch on GetCurrentBonusID to
 * matching Init and Update pairs. Each Init schedules fades, animations and sounds at absolute
 * millisecond times and, unless insta-spins are on, queues a dummy action on pSprite_BonusTimer
 * that ends the bonus. The matching Update waits for ActionsComplete and then calls
 * CheckPayoutStatus. The wheel bonus instead moves through RapunzelAnimationSubstates with
 * SwitchToSubstate, which runs exit and enter callbacks. The wheel's prize sets lWheelMultiplier
 * and iWheelPrizeType, which GetMultiplierForPayout reads back.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Rapunzel
{
    public partial class RapunzelSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Builds a retrigger entry with triggered text on, and with spins-remaining text and
        /// payline info off. It is appended directly with Add, so unlike the other builders here it
        /// does not go through AddBonusToQueue.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theRetriggerBonus = new BonusInformation();
            theRetriggerBonus.bNeedToShowTriggeredText = true;
            theRetriggerBonus.bNeedToShowFreeSpinsRemainText = false;
            theRetriggerBonus.bNeedsToShowPaylineInfo = false;
            theRetriggerBonus.iUniqueID = (int)RapunzelBonusRoundIDs.RETRIGGERBONUS;
            theRetriggerBonus.eTaskType = BonusRoundTasks.BONUS;

            // Zero show and transition times mean the queue adds no delay of its own; the length
            // of this bonus comes only from what InitRetriggerBonus puts on pSprite_BonusTimer.
            theRetriggerBonus.fTimeToShowTriggered = 0.0f;
            theRetriggerBonus.fTimeToTransitionOutOf = 0.0f;
            theQueue.Add(theRetriggerBonus);
        }

        /// <summary>
        /// Same settings as the retrigger entry but with the TALLYBONUS ID, added through
        /// AddBonusToQueue. AddPostPayBonusRoundsToQueue queues it just before the trans-out entry.
        /// </summary>
        private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theRetriggerBonus = new BonusInformation();
            theRetriggerBonus.bNeedToShowTriggeredText = true;
            theRetriggerBonus.bNeedToShowFreeSpinsRemainText = false;
            theRetriggerBonus.bNeedsToShowPaylineInfo = false;
            theRetriggerBonus.iUniqueID = (int)RapunzelBonusRoundIDs.TALLYBONUS;
            theRetriggerBonus.eTaskType = BonusRoundTasks.BONUS;

            theRetriggerBonus.fTimeToShowTriggered = 0.0f;
            theRetriggerBonus.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(theRetriggerBonus, theQueue);
        }

        /// <summary>
        /// Trans-out entry with the same flags and zero timings as the tally entry.
        /// InitTransOutBonus and UpdateTransOutBonus handle it through the InitBonus and
        /// UpdateBonus dispatch.
        /// </summary>
        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation theRetriggerBonus = new BonusInformation();
            theRetriggerBonus.bNeedToShowTriggeredText = true;
            theRetriggerBonus.bNeedToShowFreeSpinsRemainText = false;
            theRetriggerBonus.bNeedsToShowPaylineInfo = false;
            theRetriggerBonus.iUniqueID = (int)RapunzelBonusRoundIDs.TRANSOUT;
            theRetriggerBonus.eTaskType = BonusRoundTasks.BONUS;

            theRetriggerBonus.fTimeToShowTriggered = 0.0f;
            theRetriggerBonus.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(theRetriggerBonus, theQueue);
        }

        /// <summary>
        /// Expand entry with triggered text and payline info off, HUD items left visible, and
        /// m_bUsePayoutTaskQueue false. It is virtual, so a subclass can change how the hair
        /// expansion is queued.
        /// </summary>
        protected virtual void AddHairSymbolExpandBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation expandBonus = new BonusInformation();
            expandBonus.bHideHUDItems = false;
            expandBonus.bNeedsToShowPaylineInfo = false;
            expandBonus.bNeedToShowTriggeredText = false;
            expandBonus.eTaskType = BonusRoundTasks.BONUS;
            expandBonus.iUniqueID = (int)RapunzelBonusRoundIDs.EXPANDINGHAIRSYMBOLS;

            expandBonus.fTimeToShowTriggered = 0.0f;
            expandBonus.fTimeToTransitionOutOf = 0.0f;
            expandBonus.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(expandBonus, theQueue);
        }

        /// <summary>
        /// Same shape as the hair expand entry, differing only in the CHANGEWILDRAPUNZELS ID. Init
        /// and update for it go to InitChangeRapunzelWildSymbolsBonus and
        /// UpdateChangeRapunzelWildSymbolsBonus.
        /// </summary>
        protected virtual void AddChangeRapunzelWildSymbolsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation expandBonus = new BonusInformation();
            expandBonus.bHideHUDItems = false;
            expandBonus.bNeedsToShowPaylineInfo = false;
            expandBonus.bNeedToShowTriggeredText = false;
            expandBonus.eTaskType = BonusRoundTasks.BONUS;
            expandBonus.iUniqueID = (int)RapunzelBonusRoundIDs.CHANGEWILDRAPUNZELS;

            expandBonus.fTimeToShowTriggered = 0.0f;
            expandBonus.fTimeToTransitionOutOf = 0.0f;
            expandBonus.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(expandBonus, theQueue);
        }

        /// <summary>
        /// Same shape again with the CHANGEWILDGOTHELS ID. Its init and update methods are reached
        /// through the CHANGEWILDGOTHELS cases in InitBonus and UpdateBonus.
        /// </summary>
        protected virtual void AddChangeGothelsWildSymbolsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation expandBonus = new BonusInformation();
            expandBonus.bHideHUDItems = false;
            expandBonus.bNeedsToShowPaylineInfo = false;
            expandBonus.bNeedToShowTriggeredText = false;
            expandBonus.eTaskType = BonusRoundTasks.BONUS;
            expandBonus.iUniqueID = (int)RapunzelBonusRoundIDs.CHANGEWILDGOTHELS;

            expandBonus.fTimeToShowTriggered = 0.0f;
            expandBonus.fTimeToTransitionOutOf = 0.0f;
            expandBonus.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(expandBonus, theQueue);
        }

        /// <summary>
        /// Base entries are queued first, so tally and trans-out always follow whatever post-pay
        /// rounds the base adds.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // Ends free spins only on the last spin without a retrigger. Example: free spins
            // running, m_iNumberOfFreeSpins at 0 and bDidRetrigger false gives TALLYBONUS and then
            // TRANSOUT. If that spin retriggered, neither is added and the free spins go on.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bDidRetrigger)
            {
                // Tally goes before trans-out so the total is shown while the free-spin reel plate
                // is still up; InitTransOutBonus fades pSprite_Tally out.
                AddTallyBonusToQueue(theQueue);
                AddTransOutBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// The switch has only a default case, so every bonus ID gets the base triggered behaviour.
        /// </summary>
        public override void InitBonusTriggered()
        {
            int iAssociatedBonus = GetCurrentBonusID();
            switch (iAssociatedBonus)
            {
                default:
                    {
                        base.InitBonusTriggered();
                        break;
                    }
            }
        }

        /// <summary>
        /// Routes the current bonus ID to its Init method. Any ID without a case here, including
        /// the big kitty wheel, falls through to base.InitBonus.
        /// </summary>
        public override void InitBonus()
        {
            int iAssociatedBonus = GetCurrentBonusID();

            switch (iAssociatedBonus)
            {
                case (int)RapunzelBonusRoundIDs.MYSTERYHAIRBONUS:
                    {
                        InitMysteryHairSymbolsBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.EXPANDINGHAIRSYMBOLS:
                    {
                        InitHairSymbolsExpandBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.TRANSIN:
                    {
                        InitTransInBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.TRANSOUT:
                    {
                        InitTransOutBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.SHOWNUMBEROFFREESPINS:
                    {
                        InitShowNumberOfFreeSpinsWonBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.RETRIGGERBONUS:
                    {
                        InitRetriggerBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.TALLYBONUS:
                    {
                        InitTallyBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.RESPINBONUS:
                    {
                        InitRespinBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.CHANGEWILDRAPUNZELS:
                    {
                        InitChangeRapunzelWildSymbolsBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.CHANGEWILDGOTHELS:
                    {
                        InitChangeGothelsWildSymbolsBonus();
                        break;
                    }
                default:
                    {
                        base.InitBonus();
                        break;
                    }
            }
        }

        /// <summary>
        /// Mirrors InitBonus case for case. A bonus added to InitBonus also needs a case here, or
        /// base.UpdateBonus would poll it instead of its own Update method.
        /// </summary>
        public override void UpdateBonus()
        {
            int iAssociatedBonus = GetCurrentBonusID();

            switch (iAssociatedBonus)
            {
                case (int)RapunzelBonusRoundIDs.MYSTERYHAIRBONUS:
                    {
                        UpdateMysteryHairSymbolsBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.EXPANDINGHAIRSYMBOLS:
                    {
                        UpdateHairSymbolsExpandBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.TRANSIN:
                    {
                        UpdateTransInBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.TRANSOUT:
                    {
                        UpdateTransOutBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.SHOWNUMBEROFFREESPINS:
                    {
                        UpdateShowNumberOfFreeSpinsWonBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.RETRIGGERBONUS:
                    {
                        UpdateRetriggerBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.TALLYBONUS:
                    {
                        UpdateTallyBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.RESPINBONUS:
                    {
                        UpdateRespinBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.CHANGEWILDRAPUNZELS:
                    {
                        UpdateChangeRapunzelWildSymbolsBonus();
                        break;
                    }
                case (int)RapunzelBonusRoundIDs.CHANGEWILDGOTHELS:
                    {
                        UpdateChangeGothelsWildSymbolsBonus();
                        break;
                    }
                default:
                    {
                        base.UpdateBonus();
                        break;
                    }
            }
        }

        /// <summary>
        /// A substate of -1 means no wheel substate is active, so the payout check runs. Any other
        /// value must be a key in bonusUpdateFuncs.
        /// </summary>
        private void UpdateMyBonuses()
        {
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
        /// One timestamp is taken and handed to both the exit callback and the enter callback so
        /// their scheduled actions line up. The exit runs while nCurrentSubstate still holds the
        /// old value, and substates with no registered callback are skipped. Switching to the
        /// current substate runs its exit and then its enter again.
        /// </summary>
        private void SwitchToSubstate(int nStateToBecome)
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();

            if (bonusExitFuncs.ContainsKey(nCurrentSubstate))
            {
                bonusExitFuncs[nCurrentSubstate](fCurTime);
            }

            nCurrentSubstate = nStateToBecome;

            if (bonusEnterFuncs.ContainsKey(nCurrentSubstate))
            {
                bonusEnterFuncs[nCurrentSubstate](fCurTime);
            }
        }

        /// <summary>
        /// During a respin or free spins the hair positions are re-read from the current reels.
        /// Otherwise the earlier stored pList_HairSymbolPositions is used. Every listed position is
        /// then set to symbolToChangeTo.
        /// </summary>
        private void InitMysteryHairSymbolsBonus()
        {
            if (bNeedToDoRespinBonus || IsDoingFreeSpins)
            {
                pList_HairSymbolPositions = GetHairSymbolsOnReels(GetCurrentReelSet());
            }

            HydraReelSet theReelSet = GetCurrentReelSet();
            foreach (SlotSymbolPosition thePosition in pList_HairSymbolPositions)
            {
                theReelSet.SetSymbolType(thePosition.reel, thePosition.row, symbolToChangeTo);
            }

            // The free-spin win offset is applied once, after the symbols change, and the flag is
            // cleared so later calls do not apply it again.
            if (bNeedToSetWinOffsetAfterHairSymbolsChange)
            {
                SetFreeSpinWinOffset();
                bNeedToSetWinOffsetAfterHairSymbolsChange = false;
            }

            // When hair expanded, the timer waits one flash-animation length so the new symbols
            // are revealed after the flash. Reel 0's flash sprite sets the length for all reels.
            // Without expansion, no new timer action is queued here.
            if (bDidHairExpansion)
            {
                float fStartTime = PhantomUtil.PhantomGetTimeMS();

                if (!bInstaSpinsEnabled)
                {
                    fStartTime += pDict_ReelIdToHairFlashSprite[0].GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f);

                    pSprite_BonusTimer.QueueDummyAction(fStartTime, 1.0f);
                }
            }
        }

        private void UpdateMysteryHairSymbolsBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Grows hair on each reel whose lowest hair row is 1 to 3 and records the rows below it,
        /// down to row 4, that UpdateHairSymbolsExpandBonus will turn into hair. All reels start
        /// growing at the same time, and each flash follows its own reel's grow.
        /// </summary>
        private void InitHairSymbolsExpandBonus()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            // Reel 0's grow and flash sprites give the durations used for all five reels.
            float fAnimDuration = pDict_ReelIdToHairGrowSprite[0].GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f);
            float fFlashAnimDuration = pDict_ReelIdToHairFlashSprite[0].GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f);
            int iHairOnReelsWithHairSymbols = 0;
            for (int nCurReel = 0; nCurReel < 5; ++nCurReel)
            {
                float fReelStartTime = fStartTime;
                // Cleared on every reel first, so rows from an earlier spin are never converted
                // again.
                pDict_ReelIdToListOfRowsToChangeToHair[nCurReel].Clear();
                int nLowestHairSymInColumn = pList_LowestRowOnReelWithHairSymbols[nCurReel];

                // Row 0 and rows 4 and above skip expansion. Example: a lowest hair row of 2 adds
                // rows 3 and 4 and counts one expanding reel.
                if (nLowestHairSymInColumn > 0 && nLowestHairSymInColumn < 4)
                {
                    ++iHairOnReelsWithHairSymbols;
                    bDidHairExpansion = true;
                    PhantomRect theReelRect = pAssetMap_Rapunzel.pCoords.GetRect(_iReelRectCoordIDs[nCurReel]);
                    // Row 1 uses the reel rect as is and gets a clip rect. Rows 2 and 3 shift it
                    // down by one or two heights of coordinate rect 9 before centring the grow
                    // sprite.
                    if (pList_LowestRowOnReelWithHairSymbols[nCurReel] == 1)
                    {
                        pDict_ReelIdToHairGrowSprite[nCurReel].GetAEComp().CreateRelativeClipRect(theReelRect);
                    }
                    else if (pList_LowestRowOnReelWithHairSymbols[nCurReel] == 2)
                    {
                        theReelRect.y += pAssetMap_Rapunzel.pCoords.GetRect(9).h;
                    }
                    else if (pList_LowestRowOnReelWithHairSymbols[nCurReel] == 3)
                    {
                        theReelRect.y += pAssetMap_Rapunzel.pCoords.GetRect(9).h * 2;
                    }

                    pDict_ReelIdToHairGrowSprite[nCurReel].SetMidPosition(theReelRect.Center());
                    pDict_ReelIdToHairGrowSprite[nCurReel].QueueFade(fReelStartTime, 0.0f, 1.0f);
                    pDict_ReelIdToHairGrowSprite[nCurReel].QueueStartAnimation(fReelStartTime);
                    for (int nCurRow = pList_LowestRowOnReelWithHairSymbols[nCurReel] + 1; nCurRow <= 4; ++nCurRow)
                    {
                        pDict_ReelIdToListOfRowsToChangeToHair[nCurReel].Add(nCurRow);
                    }
                    // Each reel's own time moves past the grow animation so its fade-out and the
                    // flash that follows start when the grow ends.
                    fReelStartTime += fAnimDuration;
                    pDict_ReelIdToHairGrowSprite[nCurReel].QueueFade(fReelStartTime, 1.0f, 0.0f);
                    pDict_ReelIdToHairGrowSprite[nCurReel].QueueStopAnimation(fReelStartTime);


                    // The flash position starts again from pRects_Reels and is shifted by the
                    // highest hair row. Row 2 adds one height of rect 9, row 3 adds two, and any
                    // other value stays unshifted.
                    theReelRect = pRects_Reels[nCurReel].Clone<PhantomRect>();
                    if (pList_HighestRowOnReelWithHairSymbols[nCurReel] == 2)
                    {
                        theReelRect.y += pAssetMap_Rapunzel.pCoords.GetRect(9).h;
                    }
                    else if (pList_HighestRowOnReelWithHairSymbols[nCurReel] == 3)
                    {
                        theReelRect.y += pAssetMap_Rapunzel.pCoords.GetRect(9).h * 2;
                    }

                    pDict_ReelIdToHairFlashSprite[nCurReel].SetMidPosition(theReelRect.Center());
                    pDict_ReelIdToHairFlashSprite[nCurReel].QueueFade(fReelStartTime, 0.0f, 1.0f);
                    pDict_ReelIdToHairFlashSprite[nCurReel].QueueStartAnimation(fReelStartTime);
                    pDict_ReelIdToHairFlashSprite[nCurReel].QueueFade(fReelStartTime + fFlashAnimDuration, 1.0f, 0.0f);
                    pDict_ReelIdToHairFlashSprite[nCurReel].QueueStopAnimation(fReelStartTime + fFlashAnimDuration);
                }
            }

            // The sound follows how many reels expanded: one or two use
            // pList_FreeSpinsHairExpandSounds, three or more use the alt list. Both lists use the
            // same index from the position in the free-spins music.
            if (bDidHairExpansion)
            {
                Phantom_Sound_Sample tSound = null;
                int soundIndex = GetSoundIndexForPositionInFreeSpinsMusic();
                if (iHairOnReelsWithHairSymbols <= 2)
                {
                    tSound = pList_FreeSpinsHairExpandSounds[soundIndex];
                }
                else
                {
                    tSound = pList_FreeSpinsAltHairExpandSounds[soundIndex];
                }

                pSprite_Sounds.QueuePlaySound(fStartTime, tSound);
                // Moves the end time to the end of the grow, so the bonus timer finishes when the
                // grow finishes rather than after the flash.
                fStartTime += fAnimDuration;
            }

            // Without expansion the dummy action is queued at the start time, so the bonus can end
            // on the next update.
            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusTimer.QueueDummyAction(fStartTime, 1.0f);
            }
        }

        /// <summary>
        /// Walks from lowestRowWithHairSymbol up toward row 1 and stops at the first symbol that is
        /// not SYM_HAIR. Row 0 is never checked.
        /// </summary>
        private void CreateHairOverlays(int nReel, int lowestRowWithHairSymbol)
        {
            HydraReelSet theReelSet = GetCurrentReelSet();
            for (int currentRow = lowestRowWithHairSymbol; currentRow > 0; --currentRow)
            {
                HydraSymbol currentSymbol = theReelSet.GetHydraSymbolImage(nReel, currentRow);
                if (currentSymbol.GetIndex() != (int)RapunzelSymbols.SYM_HAIR)
                {
                    break;
                }
            }

        }

        /// <summary>
        /// Symbols change only once the timer is done, so hair appears on the reels after the grow
        /// animation rather than under it. Reels 0 to 4 that did not expand have lists cleared at
        /// init and change nothing.
        /// </summary>
        private void UpdateHairSymbolsExpandBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                HydraReelSet theReelSet = GetCurrentReelSet();
                foreach (int nCurrentReel in pDict_ReelIdToHairGrowSprite.Keys)
                {
                    foreach (int nRowToTurnIntoHairSym in pDict_ReelIdToListOfRowsToChangeToHair[nCurrentReel])
                    {
                        theReelSet.SetSymbolType(nCurrentReel, nRowToTurnIntoHairSym, (int)RapunzelSymbols.SYM_HAIR);
                    }

                }

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Timeline from now (t): the transition sound and bonus-symbol trigger animations start at
        /// t. The particle and open sound start after the trigger length plus 1000 ms. The trigger
        /// sprites fade out, and the free-spin reel plate fades in, ANTICIPATION_DELAY after that.
        /// Example: a 2000 ms trigger plays the particle at t+3000.
        /// </summary>
        private void InitTransInBonus()
        {
            float fStartTime = PhantomUtil.PhantomGetTimeMS();

            // Any earlier ambience fade is stopped before the 100 ms fade-out starts.
            pAmbienceController_Base.StopPreviousFade();
            pAmbienceController_Base.FadeOutAmbienceOverDuration(100.0f);
            
            pSprite_Sounds.QueuePlaySound(fStartTime, pAssetMap_Rapunzel.pSample_FSPIN_TRANSITION);
            fStartTime = PlayBonusSymbolTriggerAnimation(fStartTime);
            fStartTime += 1000.0f;
            pSprite_TransitionParticle.QueueFade(fStartTime, 0.0f, 1.0f);
            pSprite_TransitionParticle.QueueStartAnimation(fStartTime);

            pSprite_Sounds.QueuePlaySound(fStartTime, pAssetMap_Rapunzel.pSample_TRANSITION_OPEN);
            fStartTime += ANTICIPATION_DELAY;
            foreach (int nBonusSymReel in pList_ReelsWithBonusSymbols)
            {
                pDict_ReelIDToBonusSymbolTriggerAnimation[nBonusSymReel].QueueFade(fStartTime, 1.0f, 0.0f);
                pDict_ReelIDToBonusSymbolTriggerAnimation[nBonusSymReel].QueueStopAnimation(fStartTime);
            }
            pSprite_FGReelPlate.QueueFade(fStartTime, 0.0f, 1.0f);

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusTimer.QueueDummyAction(fStartTime, 1.0f);
            }
        }

        /// <summary>
        /// Swaps the landing animation for the trigger animation on each reel that has a bonus
        /// symbol, all at fTime. It returns fTime plus the length of reel 0's trigger animation,
        /// whichever reels hold bonus symbols, so the dictionary needs key 0.
        /// </summary>
        private float PlayBonusSymbolTriggerAnimation(float fTime)
        {
            foreach (int nCurReel in pList_ReelsWithBonusSymbols)
            {
                pDict_ReelIDToBonusSymbolLandingAnimation[nCurReel].QueueFade(fTime, 1.0f, 0.0f);
                pDict_ReelIDToBonusSymbolLandingAnimation[nCurReel].QueueStopAnimation(fTime);

                pDict_ReelIDToBonusSymbolTriggerAnimation[nCurReel].QueueFade(fTime, 0.0f, 1.0f);
                pDict_ReelIDToBonusSymbolTriggerAnimation[nCurReel].QueueStartAnimation(fTime);
            }

            float fAnimLength = pDict_ReelIDToBonusSymbolTriggerAnimation[0].GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1);

            fTime += fAnimLength;

            return fTime;
        }

        /// <summary>
        /// Once the transition timeline is done, reel-frame layers 5 to 8 are disabled before the
        /// payout check moves on.
        /// </summary>
        private void UpdateTransInBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                pSprite_ReelFrame.GetAEComp().SetLayerDisabled(5, true);
                pSprite_ReelFrame.GetAEComp().SetLayerDisabled(6, true);
                pSprite_ReelFrame.GetAEComp().SetLayerDisabled(7, true);
                pSprite_ReelFrame.GetAEComp().SetLayerDisabled(8, true);

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Payline cycling and wild payline animations are stopped first so only the tally shows.
        /// The end-music sample is stopped so the queued play below starts from its beginning. In
        /// insta mode nothing is shown and no timer is queued.
        /// </summary>
        private void InitTallyBonus()
        {
            pAssetMap_Rapunzel.pSample_FSPIN_MUSIC_END.Stop();
            EndPaylineCycling();
            TurnOffWildPaylineAnimations();

            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {

                // The total is m_i64FreeSpinWinAmount plus iFreeSpinWinOffset, formatted from
                // pennies. The fourth argument is true only when the bet per line is 100 or more.
                pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1,
                    true));

                pSprite_Tally.QueueFade(fCurrentTimeMS, 0.0f, 1.0f);
                pSprite_Tally.QueueStartAnimation(fCurrentTimeMS);

                pSprite_Sounds.QueuePlaySound(fCurrentTimeMS, pAssetMap_Rapunzel.pSample_FSPIN_MUSIC_END);
                pSlotCelebrationManager.StopFreeSpinMusic(100.0f);

                // A random voice line plays 500 ms in; Random.Range with ints excludes the upper
                // bound, so any index of the array can be chosen.
                float fTimeOfRapunzelSoundStart = fCurrentTimeMS + 500.0f;
                pSprite_Sounds.QueuePlaySound(fTimeOfRapunzelSoundStart, pAssetMap_Rapunzel.pSamples_EndOfFreeSpinsRapunzelVoices[Random.Range(0, pAssetMap_Rapunzel.pSamples_EndOfFreeSpinsRapunzelVoices.Length)]);

                // The award effect plays 1000 ms in. Adding the sample length minus those 1000 ms
                // makes the timer end when the end music ends. Example: a 6000 ms sample plays the
                // effect at t+1000 and ends the timer at t+6000.
                fCurrentTimeMS += 1000;

                pSprite_Sounds.QueuePlaySound(fCurrentTimeMS, pAssetMap_Rapunzel.pSample_FS_TALLYAWARD_SFX);

                fCurrentTimeMS += pAssetMap_Rapunzel.pSample_FSPIN_MUSIC_END.GetSampleLength() - 1000;

                pSprite_BonusTimer.QueueDummyAction(fCurrentTimeMS, 1.0f);
            }
        }

        private void UpdateTallyBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The end sound and transition particle start now. Free-spin visuals fade
        /// ANTICIPATION_DELAY later, and the timer ends 1000 ms after that.
        /// nNumberOfSpinsWithoutShowingAnimation is reset in either mode.
        /// </summary>
        private void InitTransOutBonus()
        {
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
            pSprite_Sounds.QueuePlaySound(fCurrentTimeMS, pAssetMap_Rapunzel.pSample_TRANSITION_END);

            pSprite_TransitionParticle.QueueFade(fCurrentTimeMS, 0.0f, 1.0f);
            pSprite_TransitionParticle.QueueStartAnimation(fCurrentTimeMS);

            fCurrentTimeMS += ANTICIPATION_DELAY;
            // In normal mode, CalibrateNormalSpins runs from a timer after ANTICIPATION_DELAY, in
            // step with the fades. In insta mode it runs at once. Either way, it runs only while
            // free spins are active.
            if (IsDoingFreeSpins && !bInstaSpinsEnabled)
            {
                foreach (int nBonusSymReel in pList_ReelsWithBonusSymbols)
                {
                    pDict_ReelIDToBonusSymbolLandingAnimation[nBonusSymReel].QueueFade(fCurrentTimeMS, 1.0f, 0.0f);
                    pDict_ReelIDToBonusSymbolLandingAnimation[nBonusSymReel].QueueStopAnimation(fCurrentTimeMS);
                }

                HydraTime.StartTimer(ANTICIPATION_DELAY, false, -1, CalibrateNormalSpins);
                pSprite_Tally.QueueFade(fCurrentTimeMS, 1.0f, 0.0f);
                pSprite_FGReelPlate.QueueFade(fCurrentTimeMS, 1.0f, 0.0f);
                // The idle animation fades from its current fade level, so it does not jump to
                // full before fading out.
                pSprite_IdleAnimation.QueueFade(fCurrentTimeMS, pSprite_IdleAnimation.GetFadeLevel(), 0.0f);
                pSprite_IdleAnimation.QueueStopAnimation(fCurrentTimeMS);
            }

            if (IsDoingFreeSpins && bInstaSpinsEnabled)
            {
                CalibrateNormalSpins();
            }

            fCurrentTimeMS += 1000;
            nNumberOfSpinsWithoutShowingAnimation = 0;

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusTimer.QueueDummyAction(fCurrentTimeMS, 1.0f);
            }
        }

        /// <summary>
        /// After the transition, the ambient sound is switched back and the idle-animation and
        /// coming-out flags are set before the payout check.
        /// </summary>
        private void UpdateTransOutBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchAmbientSound();
                bShowingIdleAnimation = false;
                bComingOutOfBonus = true;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// In insta mode no animation plays and no timer is queued.
        /// </summary>
        private void InitShowNumberOfFreeSpinsWonBonus()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                fCurTime = PlayNumberOfFreeGamesWonAnim(fCurTime);
                pSprite_BonusTimer.QueueDummyAction(fCurTime, 1.0f);
            }
        }

        private void UpdateShowNumberOfFreeSpinsWonBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Timeline from fTime (t): the count texture goes into layer 5, the sound and particle
        /// start at t+1000, the banner at t+1600, a second sound at t+4500 and the banner fade-out
        /// at t+5100. It returns t+6100. The texture lookup needs nNumberOfBonusSymbolsLanded as a
        /// key.
        /// </summary>
        private float PlayNumberOfFreeGamesWonAnim(float fTime)
        {
            pSprite_FGYouWonAEComp.GetAEComp().ReplaceLayerWithPhantomSprite(
                5,
                pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture[nNumberOfBonusSymbolsLanded]);
            fTime += 1000.0f;

            pSprite_Sounds.QueuePlaySound(fTime, pAssetMap_Rapunzel.pSample_GENERIC_TRANSITION);
            pSprite_FGYouWonParticle.QueueFade(fTime, 0.0f, 1.0f);
            pSprite_FGYouWonParticle.QueueStartAnimation(fTime);

            fTime += 600.0f;
            pSprite_FGYouWonAEComp.QueueFade(fTime, 0.0f, 1.0f);
            pSprite_FGYouWonAEComp.QueueStartAnimation(fTime);

            // Only counts with a mapped sound play one; other counts play the banner silently.
            if (pDict_NumBonusSymbolsLandedToNumFreeSpinsWonSound.ContainsKey(nNumberOfBonusSymbolsLanded))
            {
                pSprite_Sounds.QueuePlaySound(fTime, pDict_NumBonusSymbolsLandedToNumFreeSpinsWonSound[nNumberOfBonusSymbolsLanded]);
            }

            // These timers count 1600 ms from the call rather than from fTime. Because
            // InitShowNumberOfFreeSpinsWonBonus passes the current time, the idle animation and
            // free-spin music start with the banner.
            HydraTime.StartTimer(1600.0f, false, -1, TurnOnIdleAnimationForFreeSpins);
            float musicFadeTime = 1600.0f;
            HydraTime.StartTimer(musicFadeTime, false, -1, pSlotCelebrationManager.StartFreeSpinMusic);

            fTime += 2900;
            pSprite_Sounds.QueuePlaySound(fTime, pAssetMap_Rapunzel.pSample_GENERIC_TRANSITION);
            fTime += 600.0f;

            pSprite_FGYouWonAEComp.QueueFade(fTime, 1.0f, 0.0f);
            pSprite_FGYouWonAEComp.QueueStopAnimation(fTime);


            fTime += 1000.0f;

            return fTime;
        }

        /// <summary>
        /// Sets the idle flags and empties the idle timer queue so pending idle actions do not run.
        /// </summary>
        private void TurnOnIdleAnimationForFreeSpins()
        {
            bShowingIdleAnimation = true;
            bAnimationNeedsToAppear = true;
            pSprite_IdleAnimationTimer.ClearActionsQueue();
        }

        /// <summary>
        /// The retrigger sound starts 500 ms from now, and the music fade-out timer fires at 400
        /// ms, just before it. The fade-in timer counts the sample length from the call, not from
        /// the sound's start. Example: a 3000 ms sample plays from 500 to 3500 ms, and the music
        /// fades back in at 3000 ms.
        /// </summary>
        private void InitRetriggerBonus()
        {
            float fCurrentTimeMS = PhantomUtil.PhantomGetTimeMS();
            fCurrentTimeMS += 500.0f;

            // Fade out music, but not over just a dummy...
            HydraTime.StartTimer(400.0f, false, -1, FadeOutFreeSpinMusic);
            int soundIndex = GetSoundIndexForPositionInFreeSpinsMusic();
            pSprite_Sounds.QueuePlaySound(fCurrentTimeMS, pAssetMap_Rapunzel.pSamples_RetriggerSounds[soundIndex]);
            HydraTime.StartTimer(pAssetMap_Rapunzel.pSamples_RetriggerSounds[soundIndex].GetSampleLength(), false, -1, FadeInFreeSpinMusic);

            // Layer 1 shows the texture for the number of bonus symbols landed, the same lookup
            // used for the initial free-games banner.
            pSprite_RetriggerAnimation.GetAEComp().ReplaceLayerWithPhantomSprite(1, pDict_NumberOfBonusSymbolsToNumberOfFreeGamesWonTexture[nNumberOfBonusSymbolsLanded]);
            pSprite_RetriggerAnimation.QueueFade(fCurrentTimeMS, 0.0f, 1.0f);
            pSprite_RetriggerAnimation.QueueStartAnimation(fCurrentTimeMS);
            fCurrentTimeMS += pSprite_RetriggerAnimation.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f);

            fCurrentTimeMS += 500.0f;
            // Spins are added at init, before the animation ends. The count comes from the
            // landed-symbol map, which must contain nNumberOfBonusSymbolsLanded. The timer ends
            // 500 ms after the animation.
            m_iNumberOfFreeSpins += pDict_NumberOfSymbolsLandedToNumberOfFreeGames[nNumberOfBonusSymbolsLanded];

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusTimer.QueueDummyAction(fCurrentTimeMS, 1.0f);
            }
        }

        private void UpdateRetriggerBonus()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        private void FadeInFreeSpinMusic()
        {
            pSlotCelebrationManager.FadeInFreeSpinMusic(100.0f);
        }

        private void FadeOutFreeSpinMusic()
        {
            pSlotCelebrationManager.FadeOutFreeSpinMusic(100.0f, 0);
        }


        /// <summary>
        /// Switching runs the exit callback of whatever substate was active and then the intro
        /// substate's enter callback.
        /// </summary>
        private void InitBigKittyWheel()
        {
            SwitchToSubstate((int)RapunzelAnimationSubstates.INTRO_BIGKITTYWHEEL);
        }

        /// <summary>
        /// Offsets from fStartTime: the appear sound plays at 0, and the intro and cat-intro
        /// animations with a random growl start at 700 ms. The wheel, arrow and spinning cat fade
        /// in at 700 ms plus the intro length. Flipped playback is flipped back first so both
        /// intros run forward.
        /// </summary>
        private void IntroBigKittyWheel(float fStartTime)
        {
            pAmbienceController_Base.StopAmbientMusicAtTime(fStartTime);

            pAssetMap_Rapunzel.pSample_WHEEL_INTRO.Play();

            pSprite_WheelIntroParticle.SetFadeLevel(1.0f);
            pSprite_WheelIntroParticle.StartAnimation();

            float fOffset = 0;
            pSprite_BonusSounds.QueuePlaySound(fStartTime + fOffset, pAssetMap_Rapunzel.pSample_WHEELSPIN_APPEAR, false);
            if (pSprite_WheelIntro.IsAnimationPlaybackFlipped())
            {
                pSprite_WheelIntro.FlipAnimationPlayback();
            }
            if (pSprite_WheelCatIntro.IsAnimationPlaybackFlipped())
            {
                pSprite_WheelCatIntro.FlipAnimationPlayback();
            }

            fOffset += 700.0f;
            pSprite_WheelIntro.QueueFade(fStartTime + fOffset, 0.0f, 1.0f);
            pSprite_WheelIntro.QueueStartAnimation(fStartTime + fOffset);

            pSprite_WheelCatIntro.QueueFade(fStartTime + fOffset, 0.0f, 1.0f);
            pSprite_WheelCatIntro.QueueStartAnimation(fStartTime + fOffset);

            // Random.Range excludes 6, so the growl index runs 0 to 5 and the sample array needs
            // at least six entries.
            int gruntIndex = Random.Range(0, 6);
            pSprite_BonusSounds.QueuePlaySound(fStartTime + fOffset, pAssetMap_Rapunzel.pSamples_CAT_GRR_HISS[gruntIndex]);

            float fIntroAnimationLength = pSprite_WheelIntro.GetAEComp().GetAnimationDuration(-1, -1, -1);
            if (!bInstaSpinsEnabled)
            {
                pSprite_BigKittyWheelGraphic.QueueFade(fStartTime + fIntroAnimationLength + fOffset, 0.0f, 1.0f);
                pSprite_WheelArrow.QueueFade(fStartTime + fIntroAnimationLength + fOffset, 0.0f, 1.0f);

                pSprite_WheelIntro.QueueFade(fStartTime + fIntroAnimationLength + fOffset, 1.0f, 0.0f);
                pSprite_WheelCatIntro.QueueFade(fStartTime + fIntroAnimationLength + fOffset, 1.0f, 0.0f);
                pSprite_WheelCat_Spin.QueueFade(fStartTime + fIntroAnimationLength + fOffset, 0.0f, 1.0f);


                // The timer ends at fStartTime plus 1200 ms whatever the intro length. Example: a
                // 2000 ms intro brings the wheel in at 2700 ms, after the timer.
                fOffset += 500;
                pSprite_BonusTimer.QueueDummyAction(fStartTime + fOffset, 1.0f);
            }
        }

        /// <summary>
        /// Moves to the spin substate once the intro timer is done.
        /// </summary>
        private void UpdateIntroBigKittyWheel()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate((int)RapunzelAnimationSubstates.SPIN_BIGKITTYWHEEL);
            }
        }

        /// <summary>
        /// The appear sound is stopped and queued bonus sounds are cleared, dropping any that have
        /// not played yet. In normal mode the wheel music and the spin both start 750 ms in, and
        /// the timer runs to 6800 ms. In insta mode the spin starts at once.
        /// </summary>
        private void SpinBigKittyWheel(float fStartTime)
        {
            pAssetMap_Rapunzel.pSample_WHEELSPIN_APPEAR.Stop();
            pSprite_BonusSounds.ClearActionsQueue();
            pSprite_WheelCat_Spin.QueueStartAnimation(fStartTime);

            float delayUntilMusicStarts = 750.0f;
            float timeTilSpinFinished = 6800.0f;

            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusSounds.QueuePlaySound(fStartTime + delayUntilMusicStarts, pAssetMap_Rapunzel.pSample_WHEEL_MUSIC, false);
                HydraTime.StartTimer(
                    delayUntilMusicStarts,
                    false,
                    -1,
                    SpinWheelCallback);

                pSprite_BonusTimer.QueueDummyAction(
                    fStartTime + timeTilSpinFinished,
                    1.0f);
            }

            if (bInstaSpinsEnabled)
            {
                SpinWheelCallback();
            }
        }

        /// <summary>
        /// mathModel must be a RapunzelMathModel, or the as-cast yields null and the call throws.
        /// The wedge comes from the math model, and the wheel only animates to it.
        /// </summary>
        private void SpinWheelCallback()
        {
            int winningWedge = (mathModel as RapunzelMathModel).GetBigKittyWheelStop();
            pWheel_BigKittyWheel.SpinToWedgeID(winningWedge);

        }

        /// <summary>
        /// Waits for both the timer and the wheel to stop. The wheel's rotation is read after
        /// SwitchToSubstate, so the nudge enter callback runs before fWheelCurRotation holds the
        /// stopped angle. UpdateNudgeBigKittyWheel later turns the wheel from that angle.
        /// </summary>
        private void UpdateSpinBigKittyWheel()
        {
            if (pSprite_BonusTimer.ActionsComplete() && pWheel_BigKittyWheel.IsStopped())
            {
                // Check which sub we should go to

                bool wheelNudged = (mathModel as RapunzelMathModel).IsBigKittyWheelNudged();

                if (wheelNudged)
                {
                    SwitchToSubstate((int)RapunzelAnimationSubstates.CAT_NUDGE_BIGKITTYWHEEL);
                    fWheelCurRotation = pWheel_BigKittyWheel.GetControlSprite().GetRotation();
                }
                else
                {
                    SwitchToSubstate((int)RapunzelAnimationSubstates.OUTRO_BIGKITTYWHEEL);
                    pSprite_BonusSounds.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_Rapunzel.pSample_WHEELSPIN_AWARD, false);
                }                
            }

        }

        /// <summary>
        /// The spinning cat is swapped for the change animation with a random meow; index 0 to 6
        /// needs seven samples. The nudge music plays, and in normal mode the timer runs 1850 ms.
        /// </summary>
        private void CatNudgeBigKittyWheel(float fStartTime)
        {
            pSprite_WheelCat_Spin.SetFadeLevel(0.0f);
            pSprite_WheelCat_Spin.StopAnimation();

            pSprite_WheelCatChange.SetFadeLevel(1.0f);
            pSprite_WheelCatChange.StartAnimation();

            int whichMeowSound = Random.Range(0, 7);
            pAssetMap_Rapunzel.pSamples_CAT_MEOW[whichMeowSound].Play();

            pSprite_BonusSounds.QueuePlaySound(fStartTime, pAssetMap_Rapunzel.pSample_WHEEL_MUSIC_NUDGE, false);

            float musicDuration = 1850.0f;
            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusTimer.QueueDummyAction(fStartTime + musicDuration, 1.0f);
            }
        }

        /// <summary>
        /// Moves on to the wheel nudge once the cat timer is done and the wheel is still.
        /// </summary>
        private void UpdateCatNudgeBigKittyWheel()
        {
            if (pSprite_BonusTimer.ActionsComplete() && pWheel_BigKittyWheel.IsStopped())
            {
                SwitchToSubstate((int)RapunzelAnimationSubstates.WHEEL_NUDGE_BIGKITTYWHEEL);

            }

        }

        /// <summary>
        /// Records when the nudge began. The 250 ms duration is set only in normal mode. In insta
        /// mode fNudgeDuration keeps whatever value it already holds.
        /// </summary>
        private void NudgeBigKittyWheel(float fStartTime)
        {
            fStartNudgeTime = fStartTime;

            if (!bInstaSpinsEnabled)
            {
                fNudgeDuration = 250.0f;
                pSprite_BonusTimer.QueueDummyAction(fStartTime + fNudgeDuration, 1.0f);
            }
        }

        /// <summary>
        /// Turns the wheel back one wedge over the nudge time, using the elapsed time divided by
        /// the duration plus 10 ms. Example: a 250 ms duration at 130 ms elapsed gives 0.5, half a
        /// wedge back. When done, the rotation snaps to exactly one wedge back so the final angle
        /// does not depend on frame timing.
        /// </summary>
        private void UpdateNudgeBigKittyWheel()
        {
            float fCurTime = PhantomUtil.PhantomGetTimeMS();
            float fTimeSinceStartOfNudge = fCurTime - fStartNudgeTime;
            float fPercentDone = fTimeSinceStartOfNudge / (fNudgeDuration + 10.0f);
            float fNewRotation = ((fWheelCurRotation) - (fPercentDone * fWedgeWidth));
            pWheel_BigKittyWheel.GetControlSprite().SetRotation(fNewRotation);
            if (pSprite_BonusTimer.ActionsComplete() && pWheel_BigKittyWheel.IsStopped())
            {
                pWheel_BigKittyWheel.GetControlSprite().SetRotation((fWheelCurRotation) - (fWedgeWidth));
                SwitchToSubstate((int)RapunzelAnimationSubstates.OUTRO_BIGKITTYWHEEL);
            }

        }

        /// <summary>
        /// The prize is read from the wheel values at the winning wedge index, which must be within
        /// that list. Multipliers above 5 play one of two purr samples, and others play one of six
        /// meow samples.
        /// </summary>
        private void OutroBigKittyWheel(float fStartTime)
        {
            pSprite_WheelWin.SetFadeLevel(1.0f);
            pSprite_WheelWin.StartAnimation();

            pSprite_WheelCat_Spin.SetFadeLevel(0.0f);
            pSprite_WheelCat_Spin.StopAnimation();

            var mathmodel = (mathModel as RapunzelMathModel);
            int winningWedgeID = mathmodel.GetBigKittyWheelWinningWedge();

            List<PhantomPickemPrize> listOfPrizes = mathmodel.GetBigKittyWheelValues();
            lWheelMultiplier = listOfPrizes[winningWedgeID].iPrizeValue;
            iWheelPrizeType = listOfPrizes[winningWedgeID].iPrizeType;

            if (lWheelMultiplier > 5)
            {
                int meowIndex = Random.Range(0, 2);
                pAssetMap_Rapunzel.pSamples_CAT_PURR[meowIndex].Play();
            }
            else
            {
                int purrIndex = Random.Range(0, 6);
                pAssetMap_Rapunzel.pSamples_CAT_MEOW[purrIndex].Play();
            }
            // skip end wheel if nudged
            if (!mathmodel.IsBigKittyWheelNudged())
            {
                pSprite_BonusSounds.QueuePlaySound(fStartTime, pAssetMap_Rapunzel.pSample_WHEEL_MUSIC_END, false);

                pSprite_WheelCat_Forward.SetFadeLevel(1.0f);
                pSprite_WheelCat_Forward.StartAnimation();
            }

            // The intro wheel sprite is given the final wheel angle so it matches where the spun
            // wheel stopped.
            pSprite_WheelIntro_Wheel.SetRotation(pWheel_BigKittyWheel.GetControlSprite().GetRotation());
            
            float outerWheelDuration = 3500.0f;
            if (!bInstaSpinsEnabled)
            {
                pSprite_BonusTimer.QueueDummyAction(fStartTime + outerWheelDuration, 1.0f);
            }
        }

        /// <summary>
        /// Runs once: bDoingRandomBonus gates it and is cleared inside, which also keeps
        /// lMathWheelWinAmount from being multiplied twice. Prize type 1 sets bWheelTriggeredBonus,
        /// the wheel sprites are reset, and reel 0 is stopped over 500 ms.
        /// </summary>
        private void UpdateOutroBigKittyWheel()
        {
            if (pSprite_BonusTimer.ActionsComplete() && bDoingRandomBonus)
            {
                if(iWheelPrizeType == 1)
                {
                    bWheelTriggeredBonus = true;
                }

                pSprite_WheelArrow.SetFadeLevel(1.0f);
                pSprite_WheelCatIntro.SetFadeLevel(1.0f);
                pSprite_WheelCat_Forward.SetFadeLevel(0.0f);
                pSprite_WheelCat_Forward.StopAnimation();
                pSprite_WheelCatChange.SetFadeLevel(0.0f);
                pSprite_WheelCatChange.StopAnimation();
                GetCurrentReelSet().StopReel(0, 500.0f);
                SwitchAmbientSound();
                bComingOutOfBonus = true;
                // Needed at least for half-wheels, because next animation is an anticipation, which won't move it.
                pSprite_WheelIntro_Wheel.SetRotation(pWheel_BigKittyWheel.GetControlSprite().GetRotation());
                bDoingRandomBonus = false;
                // The end event is broadcast here only in insta mode. For a type-0 prize with a
                // positive multiplier, the amount is multiplied in place before broadcasting.
                // Example: 200 times 3 sends 600. A type-1 prize sends 1 with ID 999.
                if (bInstaSpinsEnabled)
                {
                    bBigKittyWheelInProgress = false;
                    if (lWheelMultiplier > 0 && iWheelPrizeType == 0)
                    {
                        lMathWheelWinAmount *= lWheelMultiplier;
                        SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(lMathWheelWinAmount, m_eCurrentDenomination, bDreamWorld,
                            IsDoingFreeSpins, (int)RapunzelAnimationSubstates.OUTRO_BIGKITTYWHEEL));

                    }
                    if(iWheelPrizeType == 1)
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(1L, m_eCurrentDenomination, bDreamWorld,
                            IsDoingFreeSpins, 999));

                    }
                }
            }

        }

        /// <summary>
        /// A positive type-0 wheel prize replaces the base multiplier. Example: a prize value of 5
        /// returns 5, while a type-1 prize or a zero value returns the base multiplier. The long is
        /// cast to int.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (lWheelMultiplier > 0 && iWheelPrizeType == 0)
            {
                return (int)lWheelMultiplier;
            }

            return base.GetMultiplierForPayout();
        }
    }
}

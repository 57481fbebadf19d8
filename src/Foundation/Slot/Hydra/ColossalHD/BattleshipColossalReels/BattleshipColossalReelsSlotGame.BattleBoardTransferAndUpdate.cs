/*
 * Runs the closing stages of the battle board bonus, the transfer of symbols onto the colossal
 * reels, and this game's per-frame update, scaling and render hooks. During the bonus, each
 * applied enhancement adds its prize times the bet per line to a running amount; that amount is
 * multiplied by nTotalMultiplier and the change is counted into the win display and the bank roll.
 * A landing animation per tile advances nNumberOfPrizesApplied, and substates 127 and 128 repeat
 * until it equals nTotalPicksMade, after which a trans-out substate ends the bonus. Enter methods
 * queue a dummy action on pSprite_BonusTimer, and Update methods switch substate only once that
 * timer's actions complete. The transfer overrides decide whether a reel qualifies, build hidden
 * sprites for it, animate them onto the colossal reels and then rewrite the symbol types, while
 * UpdateGameObjects must tick every sprite for its queued actions to play out.
 */
#region

using System.Collections.Generic;
using System.Linq;
using CalsaTec.APIs;
using UnityEngine;
using P31SKObject = System.Object;

#endregion

namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.BattleshipColossalReels
{
    public partial class BattleshipColossalReelsSlotGame : HydraColossalSlotGameHD
    {
        #region Battle Ship Bonus

        /// <summary>
        /// Applies the current enhancement's prize and schedules its overlay animation from fTime.
        /// Example: 10 already applied, iPrizeValue 5, m_iBetPerLine 2 and nTotalMultiplier 3 give
        /// an applied amount of 20 and a total of 60. If the multiplier was also 3 on the previous
        /// call, the total was 30, so the countup shows 30. Because the total is recomputed from
        /// the whole applied amount, a multiplier change since the last call also shows up in that
        /// difference.
        /// </summary>
        private void MoveCredits(float fTime)
        {
            //Next tile win all previous until now
            lBattleBoardCreditWinAmountAppliedSoFar += pCurrentEnhancementBeingApplied.iPrizeValue * m_iBetPerLine;

            // The overlay is picked by nNumberOfPrizesApplied, which the landing animation
            // increments afterwards, so it belongs to the enhancement being applied now. It moves
            // to (0.5, 1) over 1000 ms, and the fade below starts at fTime + 1000, only after the
            // move has finished.
            pList_BattleBoardSpinExitsOverlays[nNumberOfPrizesApplied].QueueMove(fTime, new PhantomPoint(0.5f, 1f), 1000);

            //Fade out
            pList_BattleBoardSpinExitsOverlays[nNumberOfPrizesApplied].QueueFade(fTime + 1000, 1.0f, 0.0f, 0f);

            //Move credits sound
            pSprite_Sounds.QueuePlaySound(fTime, pAssetMap_BCR.pSample_BATTLEBOARD_MULT_DISTRIBUTE);

            //Move credits to the foot
            long lTotalPreviously = lBattleBoardTotalCreditWinAmount;
            // Recomputed from scratch rather than added to, so the total always equals the applied
            // amount times the current multiplier.
            lBattleBoardTotalCreditWinAmount = lBattleBoardCreditWinAmountAppliedSoFar*nTotalMultiplier;

            // Under insta spins the total is still updated, but no countup is shown and m_iCredits
            // is not changed here.
            if (!bInstaSpinsEnabled)
            {
                // Only the growth since the previous call is counted up, so amounts already shown
                // are not counted a second time.
                pSlotCelebrationManager.DoPrePayCountup(lBattleBoardTotalCreditWinAmount - lTotalPreviously, 1, fTime);

                // IncrementBankRoll runs 1000 ms later, at the same point where the overlay move
                // ends.
                HydraTime.StartTimer(1000, false, -1, IncrementBankRoll);
            }

            // Set to 1000, the same length as the overlay move queued above.
            fPrizeMovingDelay = 1000;
        }

        /// <summary>
        /// Adds to m_iCredits only what UpdateAccumulator adds to the celebration manager's value,
        /// so the credits keep pace with the countup. Example: 200 before and 260 after adds 60.
        /// </summary>
        private void IncrementBankRoll()
        {
            long lCountedBefore = pSlotCelebrationManager.GetCurrentValue();
            pSlotCelebrationManager.UpdateAccumulator();
            m_iCredits += pSlotCelebrationManager.GetCurrentValue() - lCountedBefore;
        }

        #region Battleboard_ApplyEnhancementsMove

        /// <summary>
        /// Waits until every action queued on pSprite_BonusTimer has finished, then moves on to
        /// substate 128.
        /// </summary>
        private void UpdateBattleBoardApplyEnhancementsMoveSubstate()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate(128);
            }
        }

        /// <summary>
        /// Nothing needs undoing when this substate ends.
        /// </summary>
        private void ExitBattleBoardApplyEnhancementsMoveSubstate(float startTime)
        {
        }

        #endregion

        #region Battleboard_ApplyEnhancementsLandingAnimation

        /// <summary>
        /// Plays the landing effect for the tile type of the current enhancement. Types 2 and 6
        /// bring in reel sprites, while types 0 and 4 play the multiplier-added particle, a sound
        /// and a delayed graphic swap. Every other type only gets the delay. It then counts the
        /// prize as applied and queues the dummy action that the update method waits for.
        /// </summary>
        private void EnterBattleBoardApplyEnhancementsLandingAnimationSubstate(float startTime)
        {
            // BATTLEBOARD: Landing Animation enters

            int iTileType = pCurrentEnhancementBeingApplied.iPrizeType;

            if (! bInstaSpinsEnabled)
            {
                // Types 2 and 6 share one path, and both need iWildPos.prizes to hold at least one
                // entry for its reel.
                if ((iTileType == 2) ||
                    (iTileType == 6))
                {
                    HydraReelSet pReelSet = GetBaseReelset();

                    List<PhantomSprite> listSprites;
                    int iNumRows;

                    // which reel are we working with
                    int iReelID = pCurrentEnhancementBeingApplied.iWildPos.prizes[0].reel;

                    // The main set is used whenever this prize's main sprite list has entries,
                    // with 4 rows. Otherwise the colossal list is used, with 12 rows, and the
                    // chosen list must hold at least that many sprites.
                    PhantomRect destinationRect;

                    // determine if we are in the main or colossal set
                    if (pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied].Count > 0)
                    {
                        listSprites = pList_BattleBoardMainReelTextureLists[nNumberOfPrizesApplied];
                        iNumRows = 4;
                        destinationRect = GetReelRectForNormalSet(iReelID);
                    }
                    else
                    {
                        listSprites = pList_BattleBoardColossalReelTextureLists[nNumberOfPrizesApplied];
                        iNumRows = 12;
                        destinationRect = GetReelRectForColossalSet(iReelID);
                    }

                    // make the list sprites visible and move them to the reel
                    for (int iRow = 1; iRow <= iNumRows; iRow++)
                    {
                        // The rows passed to GetSymbolMidPosition count from 1 while the sprite
                        // list counts from 0, which is why the list index is iRow - 1.
                        PhantomPoint symbolPos = pReelSet.GetSymbolMidPosition(iReelID, iRow);

                        // Each sprite fades in and flies from the centre of the reel's rectangle
                        // to its own row over 200 ms, all of them starting at the same time.
                        listSprites[iRow - 1].QueueFade(startTime, 0.0f, 1.0f, 0f);
                        listSprites[iRow - 1].QueueMove(startTime, destinationRect.Center(), symbolPos, 0.2f*1000f);
                    }

                    pSprite_Sounds.QueuePlaySound(startTime,
                                                  pAssetMap_BCR.pSample_BATTLEBOARD_PICK_FULL_REEL_WILD_2ndHALF);
                }
                else if ((iTileType == 0) ||
                         (iTileType == 4))
                {
                    // The particle starts at once, while ChangeMultiplierGraphic follows 300 ms
                    // later through the timer below.
                    pSprite_BattleBoardMultiplierAddedParticle.QueueStartAnimation(startTime);

                    pSprite_Sounds.QueuePlaySound(startTime, pAssetMap_BCR.pSample_BATTLEBOARD_MULT_ADDED);

                    // Time this so it sychonizes with the multiplier sprite stuff.
                    HydraTime.StartTimer(300f, false, -1, ChangeMultiplierGraphic);
                }

                // This 1000 ms wait pushes the dummy action back so the next substate starts after
                // the animation. Under insta spins startTime is left unchanged.
                startTime += 1000f;
            }

            //Do this here to update the price for the previous enhancement/tile
            nNumberOfPrizesApplied++;

            // Under insta spins nothing is queued here, so the update method advances as soon as
            // the timer has no pending actions left.
            if (! bInstaSpinsEnabled)
            {
                // This dummy timer is mostly being used so we can easily determine when "the next substate" should kick in by looking at the dummy timer


                pSprite_BonusTimer.QueueDummyAction(startTime, 1f);
            }
        }

        /// <summary>
        /// Builds a texture for the current multiplier and places it into the exit sprite for the
        /// current pick count. The texture index is nTotalMultiplier - 1, so a multiplier of 1 uses
        /// texture 0. nTotalPicksMade must be one of the keys 3 to 6 that
        /// SetupBattleBoardSpinEnterAndExit adds, and a new texture sprite is made on every call.
        /// </summary>
        private void ChangeMultiplierGraphic()
        {
            // BATTLEBOARD: Multiplier update of gfx enters

            // Need to set the text on the BG_BONUS_BattleBoard_SpinsExit4_AECompData appropriate to the multiplier
            // hooked into the game this way because there's a y offset between bonus games
            PhantomSprite battleBoardPickMulti =
                PhantomSpriteFactory.CreateTextureSprite(
                    pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);

            pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].GetAEComp().
                ReplaceLayerWithPhantomSprite(
                    pDict_BattleBoardNumberOfPicksToExitMultiLayer[nTotalPicksMade],
                    battleBoardPickMulti);
        }

        /// <summary>
        /// Once the landing animation's dummy action finishes, the loop either ends or runs again.
        /// Example: with nTotalPicksMade at 4, substates 127 and 128 repeat until
        /// nNumberOfPrizesApplied reaches 4, and then substate 130 follows.
        /// </summary>
        private void UpdateBattleBoardApplyEnhancementsLandingAnimationSubstate()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                // This means we are done
                if (nNumberOfPrizesApplied == nTotalPicksMade)
                {
                    SwitchToSubstate(130);
                }
                else
                {
                    SwitchToSubstate(127);
                }
            }
        }

        private void ExitBattleBoardApplyEnhancementsLandingAnimationSubstate(float startTime)
        {
        }

        #endregion

        #region Battleboard_ApplY Enhancements Trans Out

        /// <summary>
        /// Plays the exit composition for the current pick count up to frame 5, after setup left
        /// its end frame at 0. The dummy action is queued at the end of that animation's duration,
        /// so the update waits for it to finish. Under insta spins nothing is played or queued.
        /// </summary>
        private void EnterBattleBoardApplyEnhancementsTransOutSubstate(float startTime)
        {
            if (! bInstaSpinsEnabled)
            {
                pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].GetAEComp().SetEndFrame(5);
                pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].StartAnimation();

                float fAnimationDuration = 0;

                fAnimationDuration = pDict_BattleBoardNumberOfPicksToExitSprite[nTotalPicksMade].
                                         GetAnimatingComposition().
                                         GetAnimationDuration();

                pSprite_BonusTimer.QueueDummyAction(startTime + fAnimationDuration, 1f);
            }
        }

        /// <summary>
        /// Switches to substate -1 once the trans-out animation's dummy action has finished.
        /// </summary>
        private void UpdateBattleBoardApplyEnhancementsTransOutSubstate()
        {
            if (pSprite_BonusTimer.ActionsComplete())
            {
                SwitchToSubstate((-1));
            }
        }

        /// <summary>
        /// Starts the glow only if a multiplier was added during the bonus, and stops reel 0 with
        /// the value 500. Clearing bBattleBoardBonusInProgress stops UpdateGameObjects from calling
        /// UpdateBattleBoardBonus.
        /// </summary>
        private void ExitBattleBoardApplyEnhancementsTransOutSubstate(float startTime)
        {
            if (bMultiplierWasAdded)
            {
                pSprite_BattleBoardMultiplierAddedGlow.StartAnimation();
            }

            GetBaseReelset().StopReel(0, 500);

            // Let the battle board bonus exit
            bBattleBoardBonusInProgress = false;

            PhantomLog.Debug("Number of Times through was: " + nNumberOfPrizesApplied);
        }

        #endregion

        #region Battleboard_PickSelect subroutines

        /// <summary>
        /// Only enables buttons and never disables any. With enableAll false, a button whose event
        /// ID is in pList_BattleBoardButtonsSelected keeps whatever enabled state it had.
        /// </summary>
        private void SetBattleBoardButtonsEnabled(bool enableAll)
        {
            // Enable the buttons; already selected ones only when enableAll is set.
            foreach (HydraPhantomButton phantomButton in pList_BattleBoardButtons)
            {
                // The check compares event IDs, so the selected list must hold the same values
                // that GetEventID returns.
                if (enableAll || ! pList_BattleBoardButtonsSelected.Contains(phantomButton.GetEventID()))
                {
                    phantomButton.SetEnabled(true);
                }
            }
        }

        /// <summary>
        /// Turns off every battle board button, whether it was selected or not.
        /// </summary>
        private void SetBattleBoardButtonsDisabled()
        {
            // Disable all the buttons.

            foreach (HydraPhantomButton phantomButton in pList_BattleBoardButtons)
            {
                phantomButton.SetEnabled(false);
            }
        }

        /// <summary>
        /// Builds the enter and exit sprites for the 4, 5 and 6 variants from cloned asset map
        /// compositions and centres each one on the screen. Each enter composition gets the battle
        /// board background and a multiplier texture, and each exit composition gets a multiplier
        /// texture plus the shared particle and glow sprites. The layer indices differ between
        /// variants. The textures use nTotalMultiplier as it is at call time, so the multiplier
        /// must already be set, and ChangeMultiplierGraphic later replaces the texture in the exit
        /// sprites.
        /// </summary>
        private void SetupBattleBoardSpinEnterAndExit()
        {
            AnimatingAEComposition newSpinsEnter4 = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_SpinsEnter4_AECompData.Clone();
            newSpinsEnter4.ReplaceLayerWithPhantomSprite(11, pSprite_BattleBoardBackground);

            // A new texture sprite is made for every composition, so no two compositions share
            // one.
            PhantomSprite battleBoardAmount =
                                PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);
            newSpinsEnter4.ReplaceLayerWithPhantomSprite(6, battleBoardAmount);
            pSprite_BattleBoard_SpinsEnter4 = PhantomSpriteFactory.CreateAnimatingAECompSprite(newSpinsEnter4, GetCenterOfScreen());

            // 5 spins entry
            AnimatingAEComposition newSpinsEnter5 = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_SpinsEnter5_AECompData.Clone();
            newSpinsEnter5.ReplaceLayerWithPhantomSprite(12, pSprite_BattleBoardBackground);

            // Need to set the text on the BG_BONUS_BattleBoard_SpinsEnter5_AECompData appropriate to the multiplier
            // hooked into the game this way because there's a y offset between bonus games
            battleBoardAmount =
                PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);

            newSpinsEnter5.ReplaceLayerWithPhantomSprite(7, battleBoardAmount);

            pSprite_BattleBoard_SpinsEnter5 = PhantomSpriteFactory.CreateAnimatingAECompSprite(newSpinsEnter5, GetCenterOfScreen());


            // 6 spins entry
            AnimatingAEComposition newSpinsEnter6 = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_SpinsEnter6_AECompData.Clone();
            newSpinsEnter6.ReplaceLayerWithPhantomSprite(13, pSprite_BattleBoardBackground);

            // Need to set the text on the BG_BONUS_BattleBoard_SpinsEnter6_AECompData appropriate to the multiplier
            // hooked into the game this way because there's a y offset between bonus games
            battleBoardAmount =
                PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);
            newSpinsEnter6.ReplaceLayerWithPhantomSprite(8, battleBoardAmount);
            pSprite_BattleBoard_SpinsEnter6 = PhantomSpriteFactory.CreateAnimatingAECompSprite(newSpinsEnter6, GetCenterOfScreen());

            // A new dictionary is made on every call, so calling again replaces the mapping
            // instead of failing on Add with keys that already exist. Pick counts 3 and 4 both map
            // to the 4 variant.
            pDict_BattleBoardNumberOfPicksToEnterSprite = new Dictionary<int, PhantomSprite>();
            pDict_BattleBoardNumberOfPicksToEnterSprite.Add(3, pSprite_BattleBoard_SpinsEnter4);
            pDict_BattleBoardNumberOfPicksToEnterSprite.Add(4, pSprite_BattleBoard_SpinsEnter4);
            pDict_BattleBoardNumberOfPicksToEnterSprite.Add(5, pSprite_BattleBoard_SpinsEnter5);
            pDict_BattleBoardNumberOfPicksToEnterSprite.Add(6, pSprite_BattleBoard_SpinsEnter6);

            AnimatingAEComposition newSpinsExit4 = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_SpinsExit4_AECompData.Clone();
            // The exit compositions start with an end frame of 0, and the trans-out substate
            // raises it to 5 before starting the animation.
            newSpinsExit4.SetEndFrame(0);

            battleBoardAmount =
                PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);

            newSpinsExit4.ReplaceLayerWithPhantomSprite(6, battleBoardAmount);

            // The same particle and glow sprite objects are placed into all three exit
            // compositions, so starting them affects whichever exit sprite is drawn.
            newSpinsExit4.ReplaceLayerWithPhantomSprite(7, pSprite_BattleBoardMultiplierAddedParticle);

            newSpinsExit4.ReplaceLayerWithPhantomSprite(8, pSprite_BattleBoardMultiplierAddedGlow);
            pSprite_BattleBoard_SpinsExit4 = PhantomSpriteFactory.CreateAnimatingAECompSprite(newSpinsExit4, GetCenterOfScreen());

            AnimatingAEComposition newSpinsExit5 = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_SpinsExit5_AECompData.Clone();
            newSpinsExit5.SetEndFrame(0);

            battleBoardAmount =
                PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);

            newSpinsExit5.ReplaceLayerWithPhantomSprite(7, battleBoardAmount);

            newSpinsExit5.ReplaceLayerWithPhantomSprite(8, pSprite_BattleBoardMultiplierAddedParticle);

            newSpinsExit5.ReplaceLayerWithPhantomSprite(9, pSprite_BattleBoardMultiplierAddedGlow);
            pSprite_BattleBoard_SpinsExit5 = PhantomSpriteFactory.CreateAnimatingAECompSprite(newSpinsExit5, GetCenterOfScreen());

            AnimatingAEComposition newSpinsExit6 = pAssetMap_BCR.pAEComp_BG_BONUS_BattleBoard_SpinsExit6_AECompData.Clone();
            newSpinsExit6.SetEndFrame(0);

            battleBoardAmount =
                PhantomSpriteFactory.CreateTextureSprite(pAssetMap_BCR.GetBattleBoardPickMultiTexture(nTotalMultiplier - 1), new PhantomPoint(0, 0), 1.0f);

            newSpinsExit6.ReplaceLayerWithPhantomSprite(8, battleBoardAmount);

            newSpinsExit6.ReplaceLayerWithPhantomSprite(9, pSprite_BattleBoardMultiplierAddedParticle);

            newSpinsExit6.ReplaceLayerWithPhantomSprite(10, pSprite_BattleBoardMultiplierAddedGlow);
            pSprite_BattleBoard_SpinsExit6 = PhantomSpriteFactory.CreateAnimatingAECompSprite(newSpinsExit6, GetCenterOfScreen());

            pDict_BattleBoardNumberOfPicksToExitSprite = new Dictionary<int, PhantomSprite>();
            pDict_BattleBoardNumberOfPicksToExitSprite.Add(3, pSprite_BattleBoard_SpinsExit4);
            pDict_BattleBoardNumberOfPicksToExitSprite.Add(4, pSprite_BattleBoard_SpinsExit4);
            pDict_BattleBoardNumberOfPicksToExitSprite.Add(5, pSprite_BattleBoard_SpinsExit5);
            pDict_BattleBoardNumberOfPicksToExitSprite.Add(6, pSprite_BattleBoard_SpinsExit6);
        }

        #endregion

        /// <summary>
        /// Returns the battleship bonus end sample as this game's intro music.
        /// </summary>
        public override PhantomSample GetIntroMusic()
        {
            return pAssetMap_BCR.pSample_BATTLESHIP_BONUS_END;
        }

        /// <summary>
        /// Outside free spins, picks the next reel spin sample index from rwor_ReelSpinMusic and
        /// plays that sample, then fades the intro out over 500 ms. During free spins this method
        /// does nothing.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (! IsDoingFreeSpins)
            {
                int randomSample = rwor_ReelSpinMusic.GetNextIndex();
                pSample_CurrentReelSpin = pAssetMap_BCR.pSamples_REELSPIN[randomSample];
                pSample_CurrentReelSpin.Play();
                FadeOutIntro(500f);
            }
        }

        /// <summary>
        /// Stops the sample that StartStoryboardMusic chose, if it is still playing.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            if (pSample_CurrentReelSpin.IsPlaying())
            {
                pSample_CurrentReelSpin.Stop();
            }
        }

        /// <summary>
        /// Free spins use REEL_STOP_01, and every other spin uses reelstop.
        /// </summary>
        protected override void PlayNormalReelLandingSample()
        {
            if (IsDoingFreeSpins)
            {
                pAssetMap_BCR.pSample_REEL_STOP_01.Play();
            }
            else
            {
                pAssetMap_BCR.pSample_reelstop.Play();
            }
        }

        /// <summary>
        /// Uses the same choice of sample as the normal reel landing.
        /// </summary>
        protected override void PlayColossalReelLandingSample()
        {
            if (IsDoingFreeSpins)
            {
                pAssetMap_BCR.pSample_REEL_STOP_01.Play();
            }
            else
            {
                pAssetMap_BCR.pSample_reelstop.Play();
            }
        }

        /// <summary>
        /// A reel qualifies unless one of its normal rows holds a symbol that is not transferable
        /// and both exemptions fail for that row. The first exemption is a random wild on that row,
        /// and the second is a full reel wild overlay on the reel. The loop stops at the first
        /// failing row. Example: a bad symbol on row 2 passes if the reel's random wild rows
        /// include 2, and with a full reel wild overlay every row passes.
        /// </summary>
        protected override bool DoesReelMeetTransferRequirements(int iReelID)
        {
            // determine if we meet the requirements

            int i;
            bool bRetVal = false;
            bool bFail = false;
            // The reel set is chosen by GetAppropriateReelSet, so the main or free spin set is
            // checked as appropriate.
            HydraReelSet currentReelSet = pListReelSets[GetAppropriateReelSet()];

            // Normal Reels
            for (i = 1; ! bFail && i <= nNumberOfNormalRows; ++i)
            {
                // Rows are read from 1 to nNumberOfNormalRows, so only the normal height is
                // checked even if iReelID has more rows.
                HydraSymbol pCurrentSlot = currentReelSet.GetHydraSymbolImage(iReelID, i);

                // Look for non-transferable symbols (not nudges, wilds, or regular transfer wilds)
                // Also look look for reels covered by random wilds.
                // Also look to see if we're already covered by a full reel wild
                if (! IsSymbolTransferable(pCurrentSlot))
                {
                    if (! (pDict_BattleBoardReelIdToRowsCoveredByRandomWilds.ContainsKey(iReelID) &&
                           pDict_BattleBoardReelIdToRowsCoveredByRandomWilds[iReelID].Contains(i)))
                    {
                        if (! pDict_BattleBoardReelIdToFullReelWildOverlays.ContainsKey(iReelID))
                        {
                            bFail = true;
                        }
                    }
                }
            }

            // No dealbreaker symbols found
            if (! bFail)
            {
                bRetVal = true;
            }

            return bRetVal;
        }

        /// <summary>
        /// The particle system is looked up by row first and then by reel.
        /// </summary>
        protected override PhantomParticleSystem GetTransferBorderParticles(int row, int reel)
        {
            return pAssetMap_BCR.pParticles_WildBubbleTransfer[row][reel];
        }

        /// <summary>
        /// Creates one invisible sprite per colossal row, each cloned from the transferred symbol's
        /// animation, and adds it to this reel's transfer list. Positions step down one normal row
        /// every nNumberOfColossalRows / nNumberOfNormalRows sprites. Example: 12 colossal rows and
        /// 4 normal rows give a step of 3, so sprites 0-2 sit on row 1, 3-5 on row 2, and 9-11 on
        /// row 4.
        /// </summary>
        protected override void CreateTransferSprites(int iReelID)
        {
            int i;

            int iTransferedRowIndex = 1;
            int iSymbolsPerReel = 0;
            int numberOfColossalRowsPerNormalRow = nNumberOfColossalRows/ nNumberOfNormalRows;

            // iReelID indexes both the reel in the appropriate set and pTransfered_Symbols, so a
            // single number addresses both.
            HydraSymbol[] symbols = pListReelSets[GetAppropriateReelSet()].GetReel(iReelID).pListSymbols;

            for (i = 0; i < nNumberOfColossalRows; ++i)
            {
                PhantomSprite pSprite_ReelSymbol = new PhantomSprite();
                
                // The index into this reel's symbol list is the transferred symbol's index minus
                // GetNumberOfNormalSymbols(). The composition is cloned so that each sprite
                // animates on its own.
                pSprite_ReelSymbol.CreateFromAnimatingComposition (
                symbols[pTransfered_Symbols[iReelID].GetIndex() - GetNumberOfNormalSymbols ()].GetAnimatingComposition ().Clone () );
                
                pSprite_ReelSymbol.SetFadeLevel(0.0f);
                pSprite_ReelSymbol.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(),
                                                                       iReelID,
                                                                       iTransferedRowIndex));

                pList_TransferSprites[iReelID].Add(pSprite_ReelSymbol);

                // We only want it on the top of every colossal symbol
                if (DoWeHaveATransferBorder(i, iReelID))
                {
                    // Create border around it
                    AnimatingAEComposition newComp = pAssetMap_BCR.pAEComp_BG_SYM_WildTransfer_AECompData.Clone();
                    // The border composition's layer 0 is swapped for the particle sprite at
                    // [i][iReelID], where i is the colossal row index.
                    newComp.ReplaceLayerWithPhantomSprite(0, pSprite_ParticleTransfer[i][iReelID]);

                    // This is on top.
                    PhantomSprite pTransferedBorder = new PhantomSprite();
                    // Borders start fully faded and sit at the same normal row as the symbol
                    // sprite they frame.
                    pTransferedBorder.CreateFromAnimatingAEComposition(newComp);
                    pTransferedBorder.SetFadeLevel(0.0f);

                    pTransferedBorder.SetMidPosition(GetSymbolMidPosition(GetAppropriateReelSet(),
                                                                          iReelID,
                                                                          iTransferedRowIndex));

                    pList_TransferSpritesBorders[iReelID].Add(pTransferedBorder);
                }

                iSymbolsPerReel++;
                // This counter is what spreads the colossal rows over the normal rows, in equal
                // groups.
                if (iSymbolsPerReel >= numberOfColossalRowsPerNormalRow)
                {
                    iSymbolsPerReel = 0;
                    iTransferedRowIndex++;
                }
            }
        }

        /// <summary>
        /// Queues the transfer animation starting at fTime. Each sprite fades in, moves from where
        /// it sits to colossal reel iReelID + nNumberOfNormalReels, and scales to 0.68 over 375 ms.
        /// Under insta spins nothing is queued, so the sprites keep their zero fade.
        /// </summary>
        protected override float PerformTransferOnSprites(float fTime, int iReelID)
        {
            if (! bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_Colossal_Sounds.pSample_BonusTransfer);
            }

            for (int i = 0; i < pList_TransferSprites[iReelID].Size(); ++i)
            {
                // Sprite i goes to colossal row i + 1, so sprites stacked in groups on the normal
                // rows spread out one per colossal row.
                PhantomPoint destinationPoint = GetSymbolMidPosition(GetAppropriateReelSet(),
                                                                     iReelID + nNumberOfNormalReels, i + 1);

                if (! bInstaSpinsEnabled)
                {
                    // Queue Fade in and move to the center of its transfered location
                    pList_TransferSprites[iReelID].At(i).QueueFade(fTime, 0.0f, 1.0f, 0f);

                    // Each move starts from the sprite's current midpoint, which
                    // CreateTransferSprites set.
                    pList_TransferSprites[iReelID].At(i).QueueMove(fTime,
                                                                   pList_TransferSprites[iReelID].At(i).
                                                                       GetMidPosition(),
                                                                   destinationPoint, 0.375f * 1000);
                    pList_TransferSprites[iReelID].At(i).QueueScale(fTime,
                                                                    pList_TransferSprites[iReelID].At(i).GetScale(),
                                                                    0.68f, 0.375f * 1000);
                }
            }

            // Borders exist only where DoWeHaveATransferBorder allowed them, so this list may be
            // shorter than the symbol list or empty.
            if (pList_TransferSpritesBorders[iReelID].Size() > 0)
            {
                for (int i = 0; i < pList_TransferSpritesBorders[iReelID].Size(); ++i)
                {
                    // Border i goes to colossal row i + 1 and uses particle [i][iReelID], which
                    // pairs the border's place in its list with those indices.
                    PhantomPoint destinationPoint = GetSymbolMidPosition(GetAppropriateReelSet(),
                                                                         iReelID + nNumberOfNormalReels, i + 1);

                    if (! bInstaSpinsEnabled)
                    {
                        pSprite_ParticleTransfer[i][iReelID].QueueFade(fTime, 0.0f, 1.0f, 0f);
                        pSprite_ParticleTransfer[i][iReelID].QueueStartAnimation(fTime);

                        // Queue Fade in and move to the center of its transfered location
                        pList_TransferSpritesBorders[iReelID].At(i).QueueFade(fTime, 0.0f, 1.0f, 0f);

                        pList_TransferSpritesBorders[iReelID].At(i).QueueMove(fTime,
                                                                              pList_TransferSpritesBorders[iReelID].
                                                                                  At(i).GetMidPosition(),
                                                                              destinationPoint, 0.375f*1000);
                        pList_TransferSpritesBorders[iReelID].At(i).QueueStartAnimation(fTime);
                    }
                }
            }
            // fTime is returned unchanged, so the 375 ms animation does not push back the caller's
            // timeline.
            return fTime;
        }

        /// <summary>
        /// In this game, all the work is done by ChangeTransferredSymbolsLocal.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            ChangeTransferredSymbolsLocal();
        }

        /// <summary>
        /// Writes the real symbol types behind the transfer and nudge animations. Reels marked for
        /// transfer get the transferred symbol on every row, unless transfers are turned off or the
        /// reel has a full reel wild overlay. A bonus flag on an old symbol is copied to its
        /// replacement. Then the transfer sprites are cleared and the particles faded, and marked
        /// normal reels get their nudged symbol on every row.
        /// </summary>
        protected void ChangeTransferredSymbolsLocal()
        {
			int i, j;
			int iAppropriateReelSet = GetAppropriateReelSet ();
            bool bIsBonusSymbol = false;
			int iCoveredReels = 0;
			// When enabled, the highlighters are rebuilt into the free spin or main list,
			// depending on the current mode.
			if (bCreateSymbolHighlighters)
			{
				if (IsDoingFreeSpins)
				{
					pList_BonusHighlighterSprites_Free = CreateBonusSymbolHighlighters();
				}
				else
				{
					pList_BonusHighlighterSprites_Main = CreateBonusSymbolHighlighters();
				}
			}

            for (i = 0; i < nNumberOfTotalReels; ++i)
            {
                HydraSymbol currentSymbol;

                // Reel indices below nNumberOfNormalReels are normal reels, and the rest are
                // colossal reels with more rows.
                int nNumberOfRows = (i < nNumberOfNormalReels) ? nNumberOfNormalRows : nNumberOfColossalRows;

                iCoveredReels = 0;

                // pTransfered_Symbols and the transfer sprite lists are indexed by i -
                // nNumberOfNormalReels, so this flag may only be set for colossal reels; otherwise
                // the index would be negative.
                if (bReelIsQueuedToTurnToTransferedSymbol[i])
                {
                    for (j = 1; j < nNumberOfRows + 1; ++j)
                    {
                        currentSymbol = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(i, j);
                        // The bonus flag is read before SetSymbolType replaces the symbol, so it
                        // can be copied onto the new one.
                        bIsBonusSymbol = currentSymbol.IsBonusSymbol();

                        if (bTransfersWildSymbols && ! pDict_BattleBoardReelIdToFullReelWildOverlays.ContainsKey(i))
                        {
                            SetSymbolType(iAppropriateReelSet, i, j,
                                          pTransfered_Symbols[i - nNumberOfNormalReels].GetIndex());
                            // Fetched again after SetSymbolType, so the flag goes on the symbol
                            // that now sits in that position.
                            currentSymbol = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(i, j);
							if (bIsBonusSymbol)
							{
								// iCoveredReels counts the bonus symbols replaced on this one
								// reel, and it is reset for each reel.
								iCoveredReels++;
								currentSymbol.SetIsBonusSymbol(bIsBonusSymbol);
								currentSymbol.SetSymbolAsDirty();
							}
						}
                    }
					// A count is stored only if it is not zero and the reel has no entry yet, so
					// the first count stored for a reel stays.
					if (iCoveredReels != 0 && !pDict_ReelsCoveredInTransferWildOrFullReelWilds.ContainsKey(i))
					{
						pDict_ReelsCoveredInTransferWildOrFullReelWilds.Add(i, iCoveredReels);
					}
                    
                    // Stops and hides every transfer particle on the board, not only this reel's,
                    // and runs once for each reel that was transferred.
                    FadeParticleTransfer();
                    
                    
                    // The sprite lists are emptied so the next transfer builds new ones rather
                    // than adding to these.
                    pList_TransferSprites[i - nNumberOfNormalReels].Clear();
                    pList_TransferSpritesBorders[i - nNumberOfNormalReels].Clear();
                }
            }

            for (i = 0; i < nNumberOfNormalReels; ++i)
            {
                // The nudged symbol replaces rows 1 to nNumberOfNormalRows, since rows count from
                // 1 and j counts from 0.
                if (bReelIsQueuedToNudge[i])
                {
                    for (j = 0; j < nNumberOfNormalRows; ++j)
                    {
                        SetSymbolType(iAppropriateReelSet, i, j + 1, pNudgedSymbols[i].GetIndex());
                    }

                    pList_NudgingSprites[i].Clear();
                }
            }
        }

        /// <summary>
        /// Walks every row array of pSprite_ParticleTransfer, stopping each particle and setting
        /// its fade to 0.
        /// </summary>
        private void FadeParticleTransfer()
        {
            foreach (PhantomSprite[] particleStuff in pSprite_ParticleTransfer)
            {
                foreach (PhantomSprite particle in particleStuff)
                {
                    particle.StopAnimation();
                    particle.SetFadeLevel(0);
                }
            }
        }

        /// <summary>
        /// During a battle board bonus spin, a reel listed as fully covered by a wild transfers
        /// entry 46 of its own symbol list. Every other case uses the base rule, and the list must
        /// hold more than 46 entries.
        /// </summary>
        protected override void DetermineTransferedSymbolForReel(int iReelID)
        {
            if (bDoingBattleBoardBonusSpin && pList_BattleBoardFullReelsCoveredByWild.Contains(iReelID))
            {
                HydraSymbol[] tempSymbols = pListReelSets[GetAppropriateReelSet()].GetReel(iReelID).pListSymbols;
                pTransfered_Symbols[iReelID] = tempSymbols[46];
            }
            else
            {
                base.DetermineTransferedSymbolForReel(iReelID);
            }
        }

        #endregion

        /// <summary>
        /// Ticks everything this game owns once per frame. The timers and sound sprites come before
        /// UpdateBattleBoardBonus, so the substate checks see this frame's progress. Every sprite
        /// with queued fades, moves or animations has to be updated here, or its actions stop.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            pSprite_BonusTimer.Update();
            pSprite_BattleBoardTransTimer.Update();
            pSprite_Sounds.Update();

            // The bonus state machine runs only while bBattleBoardBonusInProgress is set, and the
            // trans-out exit clears that flag.
            if (bBattleBoardBonusInProgress)
            {
                UpdateBattleBoardBonus();
            }

            // Buttons, reveals and bonus sprites are updated even when no bonus is running, so
            // they must all exist at all times.
            foreach (HydraPhantomButton phantomButton in pList_BattleBoardButtons)
            {
                phantomButton.Update();
            }

            foreach (int inkey in pDict_BattleBoardTileTypeToRevealAnimations.Keys)
            {
                foreach (PhantomSprite reveal in pDict_BattleBoardTileTypeToRevealAnimations[inkey])
                {
                    reveal.Update();
                }
            }

            // SelectMany joins the lists for every reel key into one sequence, and the fire button
            // loop below does the same.
            foreach (PhantomSprite reveal in pDict_BonusLandingAnimations.Keys.SelectMany(reelindex => pDict_BonusLandingAnimations[reelindex]))
            {
                reveal.Update();
            }

            foreach (PhantomSprite reveal in pDict_FireButtonAnimations.Keys.SelectMany(reelindex => pDict_FireButtonAnimations[reelindex]))
            {
                reveal.Update();
            }


            pSprite_BattleBoard_PickIntro.Update();

            pSprite_BattleBoard_SpinsEnter4.Update();
            pSprite_BattleBoard_SpinsEnter5.Update();
            pSprite_BattleBoard_SpinsEnter6.Update();
            pSprite_BattleBoard_SpinsExit4.Update();
            pSprite_BattleBoard_SpinsExit5.Update();
            pSprite_BattleBoard_SpinsExit6.Update();
            pSprite_PickPlusOneTexture.Update();

            foreach (PhantomSprite sprite in pList_BattleBoardPicksRemainExplosionParticle)
            {
                sprite.Update();
            }

            foreach (List<PhantomSprite> spritel in pList_BattleBoardMainReelTextureLists)
            {
                foreach (PhantomSprite sprite in spritel)
                {
                    sprite.Update();
                }
            }

            foreach (List<PhantomSprite> spritel in pList_BattleBoardColossalReelTextureLists)
            {
                foreach (PhantomSprite sprite in spritel)
                {
                    sprite.Update();
                }
            }

            foreach (PhantomSprite sprite in pList_BattleBoardSpinExitsOverlays)
            {
                sprite.Update();
            }

            foreach (int i  in pDict_BattleShipTally.Keys)
            {
                foreach (PhantomSprite sprite in pDict_BattleShipTally[i])
                {

                    sprite.Update();
                }
               
            }

            pSprite_BubblesParticle.Update();
            pSprite_BSSpinsTouchToContinue.Update();

            pSprite_MissileLaunchMain.Update();
            pSprite_MissileLaunchCol.Update();

            pSprite_DummyBonusTimer.Update();
            pSprite_DummySinkShipTimer.Update();
            pSprite_BonusSounds.Update();

            pSprite_PlusOneMain.Update();
            pSprite_PlusOneCol.Update();
            pSprite_PlusOneMainText.Update();
            pSprite_PlusOneColText.Update();
        }

        /// <summary>
        /// Adds the free spin background to the base game update.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();
            pSprite_FGBackground.Update();
        }

        /// <summary>
        /// Scales and places the reel frames, bonus symbols, highlighters and heat meter to match
        /// the reel scaling control sprite. Rectangles are blended between a start rectangle and
        /// colossal rectangle 171 by 1 - scale, so a scale of 1 gives a blend of 0 and a scale of 0
        /// gives a blend of 1. The control sprite is updated first, so every value below comes from
        /// this frame.
        /// </summary>
        public override void UpdateControlSprite()
        {
            // The scale values are copied into rt_ControlSprite only when the scaling sprite
            // exists.
            if (pControlSprite_ReelScaling != null)
            {
                pControlSprite_ReelScaling.Update();

                rt_ControlSprite.xScale = pControlSprite_ReelScaling.GetXScale();
                rt_ControlSprite.yScale = pControlSprite_ReelScaling.GetYScale();
                rt_ControlSprite.globalScale = pControlSprite_ReelScaling.GetScale();
            }

            // The normal frame starts from rectangle 2, and the colossal frame below starts from
            // rectangle 1, while both use the same colossal rectangle at the other end.
            PhantomRect normalReelRect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(2);
            PhantomRect colossalReelRect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(171);
            PhantomRect reelRect = HydraUtil.GetInterpolatedRectangle(normalReelRect, colossalReelRect,
                                                                      (1f - pControlSprite_ReelScaling.GetScale()));

            pSprite_NormalReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_NormalReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_NormalReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());
            pSprite_NormalReelFrame.SetMidPosition(reelRect.Center());

            normalReelRect = assetMap_Colossal_Graphics.coordLoader_HydraColossal.GetRect(1);
            reelRect = HydraUtil.GetInterpolatedRectangle(normalReelRect, colossalReelRect,
                                                          (1f - pControlSprite_ReelScaling.GetScale()));

            pSprite_ColossalReelFrame.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_ColossalReelFrame.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_ColossalReelFrame.SetScale(pControlSprite_ReelScaling.GetScale());
            pSprite_ColossalReelFrame.SetMidPosition(reelRect.Center());

            pSprite_NormalReelFrame.Update();
            pSprite_ColossalReelFrame.Update();

            // Bonus symbols blend between their stored positions and (0.5, 0.435) using the scale
            // itself, not 1 - scale as the rectangles do.
            if (pList_BonusSymbols_Main.Size() > 0)
            {
                for (int i = 0; i < pList_BonusSymbols_Main.Size(); ++i)
                {
                    pList_BonusSymbols_Main[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
                    pList_BonusSymbols_Main[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
                    pList_BonusSymbols_Main[i].SetScale(pControlSprite_ReelScaling.GetScale());

                    pList_BonusSymbols_Main[i].SetMidPosition(
                        PhantomUtil.InterpolatePointsGlobally(
                            pList_BonusSymbolPositions_Main[i],
                            new PhantomPoint(0.5f, (0.435f)), pControlSprite_ReelScaling.GetScale()));
                }
            }

            if (pList_BonusSymbols_Free.Size() > 0)
            {
                for (int i = 0; i < pList_BonusSymbols_Free.Size(); ++i)
                {
                    pList_BonusSymbols_Free[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
                    pList_BonusSymbols_Free[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
                    pList_BonusSymbols_Free[i].SetScale(pControlSprite_ReelScaling.GetScale());
                    pList_BonusSymbols_Free[i].SetMidPosition(
                        PhantomUtil.InterpolatePointsGlobally(
                            pList_BonusSymbolPositions_Free[i],
                            new PhantomPoint(0.5f, (0.435f)), pControlSprite_ReelScaling.GetScale()));
                }
            }

            // Highlighters follow the same rule as the bonus symbols, with their own stored
            // positions for main and free spins.
            if (pList_BonusHighlighterSprites_Main.Size() > 0)
            {
                for (int i = 0; i < pList_BonusHighlighterSprites_Main.Size(); ++i)
                {
                    pList_BonusHighlighterSprites_Main[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
                    pList_BonusHighlighterSprites_Main[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
                    pList_BonusHighlighterSprites_Main[i].SetScale(pControlSprite_ReelScaling.GetScale());
                    pList_BonusHighlighterSprites_Main[i].SetMidPosition(
                        PhantomUtil.InterpolatePointsGlobally(
                            pList_BonusSymbolHighlighters_Positions_Main[i],
                            new PhantomPoint(0.5f, (0.435f)), pControlSprite_ReelScaling.GetScale()));
                }
            }

            if (pList_BonusHighlighterSprites_Free.Size() > 0)
            {
                for (int i = 0; i < pList_BonusHighlighterSprites_Free.Size(); ++i)
                {
                    pList_BonusHighlighterSprites_Free[i].SetXScale(pControlSprite_ReelScaling.GetXScale());
                    pList_BonusHighlighterSprites_Free[i].SetYScale(pControlSprite_ReelScaling.GetYScale());
                    pList_BonusHighlighterSprites_Free[i].SetScale(pControlSprite_ReelScaling.GetScale());
                    pList_BonusHighlighterSprites_Free[i].SetMidPosition(
                        PhantomUtil.InterpolatePointsGlobally(
                            pList_BonusSymbolHighlighters_Positions_Free[i],
                            new PhantomPoint(0.5f, (0.435f)), pControlSprite_ReelScaling.GetScale()));
                }
            }

            pSprite_HeatMeter.SetXScale(pControlSprite_ReelScaling.GetXScale());
            pSprite_HeatMeter.SetYScale(pControlSprite_ReelScaling.GetYScale());
            pSprite_HeatMeter.SetScale(pControlSprite_ReelScaling.GetScale());
            // The heat meter starts from the rectangle given by GetHeatMeterCoord and blends
            // toward the same colossal rectangle.
            normalReelRect = pAssetMap_BCR.pCoords.GetRect(this.GetHeatMeterCoord ());
            reelRect = HydraUtil.GetInterpolatedRectangle(normalReelRect, colossalReelRect,
                                                          (1f - pControlSprite_ReelScaling.GetScale()));
            pSprite_HeatMeter.SetMidPosition(reelRect.Center());

            normalReelRect = pRect_HeatMeter_Position;
            reelRect = HydraUtil.GetInterpolatedRectangle(normalReelRect, colossalReelRect,
                                                          (1f - pControlSprite_ReelScaling.GetScale()));

            PhantomPoint clipRectCenter = reelRect.Center();

            // The clip rectangle is centred on the blended heat meter position using half the full
            // clip size, while keeping its current width and height. Example: a full size of 100
            // by 40 around the centre (300, 200) gives x 250 and y 180.
            pRect_HeatMeterClipRect =
                new PhantomRect(
                    clipRectCenter.x - pRect_HeatMeterClipRect_Full.w/2f,
                    clipRectCenter.y - pRect_HeatMeterClipRect_Full.h/2f, 
                    pRect_HeatMeterClipRect.w, pRect_HeatMeterClipRect.h);
        }

        /// <summary>
        /// Draws the bonus landings, fire buttons and plus one sprites, and then the base payline
        /// layer. Each bonus landing key must have at least 8 animations and a matching entry in
        /// bonusSymbolsClipRects.
        /// </summary>
        public override void RenderPaylineLayer()
        {
            foreach (int i in pDict_BonusLandingAnimations.Keys)
            {
                // Bonus Landings
                for (int j=0; j < 8; j++)
                {
                    // The clip is set and unset around each draw, so it never carries over to
                    // later drawing.
                    DrawUtils.SetClipRect(bonusSymbolsClipRects[i]);
                    pDict_BonusLandingAnimations[i][j].Draw();
                    DrawUtils.UnSetClipRect();
                }
            }

            // Fire Button
            foreach (int i in pDict_FireButtonAnimations.Keys)
            {
                foreach (PhantomSprite reveal in pDict_FireButtonAnimations[i])
                {
                    reveal.Draw();
                }
            }

            pSprite_PlusOneMain.Draw();
            pSprite_PlusOneCol.Draw();
            pSprite_PlusOneMainText.Draw();
            pSprite_PlusOneColText.Draw();

            base.RenderPaylineLayer();
        }

        /// <summary>
        /// The base overlay is drawn first, then the battle board, then the continue prompt,
        /// bubbles, missiles and tally sprites, in that order.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            RenderBattleBoard();
            pSprite_BSSpinsTouchToContinue.Draw();
            pSprite_BubblesParticle.Draw();

            pSprite_MissileLaunchMain.Draw();
            pSprite_MissileLaunchCol.Draw();

            foreach (int i in pDict_BattleShipTally.Keys)
            {
                foreach (PhantomSprite sprite in pDict_BattleShipTally[i])
                {
                    sprite.Draw();
                }
            }
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            
            // The free spin background is drawn after the base reel plate layer.
            pSprite_FGBackground.Draw();
        }
    }
}

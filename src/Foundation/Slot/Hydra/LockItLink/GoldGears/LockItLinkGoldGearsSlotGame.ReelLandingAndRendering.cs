/*
 * Handles reel landings for this slot game and draws and updates its visual layers. As each reel
 * lands, HandleReelLandedEvent queues bonus trigger sounds and animations. It records feature
 * symbols per row through HandlePossibilityOfFeatureSymbolLanding, then requests the next reel's
 * stop, so the reels stop one after another. Reels in set 2 report each sub-reel through the
 * delegates from GetHandlerFunctionForStackedReel instead. The per-row counts, position lists and
 * played flags are shared state that ResetFeatureSymbolAnticipationVariables clears. The render
 * and update overrides draw sprites in layer order and tick them every frame, while the intro
 * timer holds back symbols and frames until InitGameIntro's animation ends or UpdateGameIntro cuts
 * it short.
 */
using System.Timers;
using XMLJSONSettings;
using Facebook.Unity;
using DG.Tweening;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;
using MultiLockItFeatureEnums;
using System.Linq;
using RENNOTIA.Foundation.Slot;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
    public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD, IBonusController
    {
        /// <summary>
        /// Called as each reel lands, with reels numbered 0 to 4 in the checks below. Because it
        /// also requests the next reel's stop, the order of landings drives every per-reel effect
        /// in this method.
        /// </summary>
        public override void HandleReelLandedEvent( int reelSetID, int reelID )
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            // All sounds and animations queued below are scheduled from this one timestamp, so
            // their 350 ms offsets line up with each other.
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet cReels = GetReelSet(reelSetID);

            // A trigger sound plays only while bonus symbols land on consecutive reels starting at
            // reel 1, because the counter must equal reelID - 1. Reel 1 plays sample 0 and reel 2
            // plays sample 1. A reel without one leaves the counter behind, so later reels no
            // longer match, and reel 0 never matches. The length check keeps the index inside
            // sample_GGBonusTrig.
            if (IsABonusSymbolOnTheReelSet(reelSetID, reelID) && m_nBonusTriggerSoundsPlayed == (reelID - 1) && reelID <= _assetMap_GoldGears.sample_GGBonusTrig.Length)
            {
				_sprite_Sounds.QueuePlaySound(currentTime + 350.0f, _assetMap_GoldGears.sample_GGBonusTrig[m_nBonusTriggerSoundsPlayed]);
                m_nBonusTriggerSoundsPlayed++;
            }

            // When the last reel lands outside free spins and at least three trigger sounds have
            // played, each reel's trigger animation is placed over the row that holds symbol index
            // 12 on that reel.
            if (reelID == 4 && m_nBonusTriggerSoundsPlayed >= 3 && IsDoingFreeSpins == false)
            {
                for (int i = 0; i < _sprite_Symbol_Bonus_Trigger_Anim.Length; ++i)
                {
                    //Set Bonus Trigger Animations
                    _sprite_Symbol_Bonus_Trigger_Anim[i].SetMidPosition(GetAppropriateReelSet().GetSymbolMidPosition((int)i, GetAppropriateReelSet().GetSymbolRowOnReel(i, 12)));
                    // Fades in with the same 350 ms delay as the trigger sound. It then fades out
                    // and stops once the animation's full duration has passed.
                    _sprite_Symbol_Bonus_Trigger_Anim[i].QueueFade((currentTime + 350.0f), 0.0f, 1.0f, 0.0f);
                    _sprite_Symbol_Bonus_Trigger_Anim[i].QueueStartAnimation(currentTime + 350.0f);
                    _sprite_Symbol_Bonus_Trigger_Anim[i].QueueFade(currentTime + 350.0f + _sprite_Symbol_Bonus_Trigger_Anim[i].GetAEComp().GetAnimationDuration(-1, -1, -1.0f), 1.0f, 0.0f);
                    _sprite_Symbol_Bonus_Trigger_Anim[i].QueueStopAnimation(currentTime + 350.0f + _sprite_Symbol_Bonus_Trigger_Anim[i].GetAEComp().GetAnimationDuration(-1, -1, -1.0f));
                    
                    //Set Bonus Trigger Effect Animation
                    _sprite_Symbol_Bonus_Trigger_Anim_Efx[i].SetMidPosition(GetAppropriateReelSet().GetSymbolMidPosition((int)i, GetAppropriateReelSet().GetSymbolRowOnReel(i, 12)));
                    // The effect has no fade. It stops after its particle system's asset duration
                    // rather than the animation's duration.
                    _sprite_Symbol_Bonus_Trigger_Anim_Efx[i].QueueStartAnimation(currentTime + 350.0f);
                    _sprite_Symbol_Bonus_Trigger_Anim_Efx[i].QueueStopAnimation(currentTime + 350.0f + _sprite_Symbol_Bonus_Trigger_Anim_Efx[i].GetParticleSystem().GetAssetDuration());
                }
            }

            if (IsAFeatureSymbolOnTheReelSet(reelSetID, reelID))
            {
                HandlePossibilityOfFeatureSymbolLanding(reelSetID, reelID);
            }

            HandleAnticipation(cReels, reelID); 

            /* Reel Stopping Logic*/
            if(reelID < 4)
            {
                // Either kind of anticipation delays the next reel's stop by 1200 ms. Feature
                // anticipation also plays hyperspin sample reelID - 1.
                if (_bShouldDoBonusAnticipation == true || _bIsDoingFeatureAnticipation == true)
                {
                    if(_bIsDoingFeatureAnticipation == true)
                    {
                        _assetMap_GoldGears.sample_GGHyperspin[reelID - 1].Play();
                    }

                    if(_bShouldDoBonusAnticipation == true)
                    {
                        _assetMap_GoldGears.sample_GGAnticipation.Play();
                    }

                    // Each landing requests the next reel's stop. Reel 0 landing stops reel 1, and
                    // so on up to reel 4, which requests nothing.
                    cReels.StopReel(reelID + 1, 1200.0f);
                }
                else
                {
                    // The immediate stop is skipped for set 2, but the delayed stop above is still
                    // issued for it when an anticipation flag is set.
                    if (cReels.GetReelSetID() != 2)
                    {
                        cReels.StopReel(reelID + 1, 0.0f);
                    }
                }
            }

            // Reel 3 ends the bonus anticipation sound and animations. Reel 4, the last, stops
            // every hyperspin sample, whichever ones were started.
            if (reelID == 3)
            {
                _sprite_Sounds.QueueStopSound(currentTime, _assetMap_GoldGears.sample_GGAnticipation);

                _sprite_Symbol_Bonus_Anticipation_Anim.QueueFade(currentTime, 1.0f, 0.0f);
                _sprite_Symbol_Bonus_Anticipation_Anim_Efx.QueueStopAnimation(currentTime);
                _sprite_Symbol_Bonus_Anticipation_Anim.QueueStopAnimation(currentTime);
            }
            else if(reelID == 4)
            {
                for (int i = 0; i < _assetMap_GoldGears.sample_GGHyperspin.Length; ++i)
                {
                    _assetMap_GoldGears.sample_GGHyperspin[i].Stop();
                }
            }

            if (bInstaSpinsEnabled == false)
            {
                _assetMap_OIP2015.pSample_ReelStop.Play();
            }

            // After the last reel lands and the feature is due, the symbol on reel 2 at the
            // feature row picks the jackpot. Index 14 sets the grand flag and
            // CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID sets the major flag. The loop
            // only acts as a range check: a flag can be set only when the row index is between 1
            // and 4.
            if (reelID == 4 && ShouldDoLockItFeature() == true)
            {
                for (int i = 1; i <= 4; ++i)
                {
                    if (RowIndexOfSymbolFeatureOnReelTwo() == i)
                    {
                        if (cReels.GetSymbolImageIndex(2, RowIndexOfSymbolFeatureOnReelTwo()) == 14) 
                        {
                            _bDoingGrandJackpot = true;
                        }
                        else if (cReels.GetSymbolImageIndex(2, RowIndexOfSymbolFeatureOnReelTwo()) == CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID) 
                        {
                            _bDoingMajorJackpot = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Records where a feature symbol landed on reel iReelID, then plays heart sounds and
        /// starts anticipation as a row nears three. Set 2 is skipped because its sub-reels report
        /// through HandleReelLandedEventForStackedReels.
        /// </summary>
        private void HandlePossibilityOfFeatureSymbolLanding(int iSetID, int iReelID)
        {
            if(iSetID != 2)
            {
                int iRow = 1;

                // Picks the first of rows 1 to 3 whose symbol index is at least WILD1. If no row
                // matches, the loop exits with iRow at 4 and the landing is recorded under that
                // value.
                for (; iRow < 4; ++iRow)
                {
                    if(GetReelSet(iSetID).GetHydraSymbolImage(iReelID, iRow).GetIndex() >= (int)LockItFeatureEnums.WILD1)
                    {
                        break;
                    }
                }

                // Keeps three parallel records: a count per row, a list of reels per row (indexed
                // by row - 1), and the (reel, row) positions that DoFeatureSymbolReelAnticipation
                // reads.
                ++_iNumberOfFeatureSymbolsLandedPerRow[iRow];
                list_LandedFeatureSymbolPositions[iRow - 1].Add(iReelID);
                _slotsymbolpositions_FeatureSymbols.Add(new SlotSymbolPosition(iReelID, iRow));

                // The sound plays only while three in a row can still be reached, judged by the
                // count plus the reels left after this one. A first symbol on reel 1 gives 1 + 3 =
                // 4 and plays sample_GGHeartTrig[0]. A first symbol on reel 3 gives 1 + 1 = 2, so
                // no sound plays.
                if (_iNumberOfFeatureSymbolsLandedPerRow[iRow] + (4 - iReelID) >= 3)
                {
                    _assetMap_GoldGears.sample_GGHeartTrig[_iNumberOfFeatureSymbolsLandedPerRow[iRow] - 1].Play();
                }
                
                // A second symbol in the same row starts feature anticipation.
                // HandleReelLandedEvent then uses it to delay the next reel and play hyperspin.
                if (_iNumberOfFeatureSymbolsLandedPerRow[iRow] >= 2) 
                {
                    DoFeatureSymbolReelAnticipation(iSetID, iReelID, iRow);
                }
            }
        }

        /// <summary>
        /// Maps reels 0 to 4 to a delegate for the stacked reel set, and returns null for any other
        /// id. Each delegate fixes set 2 and its reel index, so the stacked reel only has to pass
        /// its sub-reel id.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
        {
            HydraSlotReel.DelegateHandleReelLandedEvent HandlerFunction = null;

            switch (iReelID)
            {
                case (0):
                    {
                        HandlerFunction = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFirstReel);
                        break;
                    }
                case (1):
                    {
                        HandlerFunction = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForSecondReel);
                        break;
                    }
                case (2):
                    {
                        HandlerFunction = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForThirdReel);
                        break;
                    }
                case (3):
                    {
                        HandlerFunction = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFourReel);
                        break;
                    }
                case (4):
                    {
                        HandlerFunction = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFiveReel);
                        break;
                    }
            }

            return HandlerFunction;
        }

        /// <summary>
        /// These five forwarders differ only in the reel index they pass.
        /// </summary>
        private void HandleReelLandedEventForFirstReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(2, 0, iSubReelID);
        }

        private void HandleReelLandedEventForSecondReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(2, 1, iSubReelID);
        }

        private void HandleReelLandedEventForThirdReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(2, 2, iSubReelID);
        }

        private void HandleReelLandedEventForFourReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(2, 3, iSubReelID);
        }

        private void HandleReelLandedEventForFiveReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(2, 4, iSubReelID);
        }

        /// <summary>
        /// Handles the landing of one sub-reel of a stacked reel. The reel at iReelID in set iSetID
        /// must be a HydraStackedSlotReel, since the as cast gives null for any other type and
        /// GetSubReel is then called on it.
        /// </summary>
        private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID)
        {
            HydraStackedSlotReel cReel = GetReelSet(iSetID).GetReel(iReelID) as HydraStackedSlotReel;
            HydraSlotReel cSubReel = cReel.GetSubReel(iSubReelID);

            cSubReel.SetReelStopSound(_assetMap_OIP2015.pSample_ReelStop);

            // Only row 1 of the sub-reel is tested. A feature symbol there locks the sub-reel,
            // runs the heart landing sound and cell setup, and adds one to the count of landed
            // feature symbols for the feature.
            if(IsFeatureSymbol(cSubReel.GetSymbolImageIndex(1)) == true)
            {
                cSubReel.SetReelLocked(true);
                PlayLockItHeartLandingSoundAndCellContainerSetup(iReelID, iSubReelID);
                ++_iNumLandedFeatureSymbolsInLockItLinkFeature;
            }
        }

        public override void InitPaycharts()
        {
            // The base setup runs first, so the open sound and payglass rect set below replace
            // whatever it assigned.
            base.InitPaycharts();

            m_pPaychartObject.SetPaychartOpenSound(null);
			m_pPaychartObject.SetPayglassDrawRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect((int)FeatureCoords.ePaycharts));
        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();

            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            // Each of the four paychart handlers runs the base navigation and then plays the
            // shared button click.
            base.HandleShowPaycharts(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        #region RENDER FUNCTIONS
        public override void RenderSymbolsLayer()
        {
            // Symbols stay hidden until the intro timer reports its actions complete.
            // InitGameIntro queues a single dummy action on it that lasts the intro animation's
            // duration.
            if(_sprite_BG_Intro_Movie_Timer.ActionsComplete() == true)
            {
                base.RenderSymbolsLayer();
            }
        }

        private void RenderBlackOverlay()
        {
            // AddClipRect and RemoveLastClipRectAdded are paired so the reel clip applies only to
            // the black box.
            DrawUtils.AddClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect((int)FeatureCoords.eReelClipRect));
            _sprite_BlackBox.Draw();
            DrawUtils.RemoveLastClipRectAdded();
        }

        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();

            // The win meter celebrations are drawn after the base celebrations, so they appear on
            // top of them.
            pSlotCelebrationManager.DrawWinMeterCelebrations();
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            // Nothing game-specific is drawn under insta spins. The background is drawn right
            // away, while ambience, spin meter and frame background wait for the intro timer. Free
            // spins swap every layer for its FG sprite.
            if (bInstaSpinsEnabled == false)
            {
                #region Draw Background
                if (IsDoingFreeSpins == false)
                {
                    _sprite_BGBackground.Draw();
                }
                else
                {
                    _sprite_FGBackground.Draw();
                }
                #endregion

                if (_sprite_BG_Intro_Movie_Timer.ActionsComplete() == true)
                {
                    if (IsDoingFreeSpins == false)
                    {
                        #region Draw Ambience
                        _sprite_BG_Ambient_Anim_Efx.Draw();
                        _sprite_BG_Ambient_Anim.Draw();
                        _sprite_BG_Overlay.Draw();
                        #endregion

                        #region Draw Spin Meter
                        sprite_LockItLinkSpinMeter.Draw();

                        // The highlight is clipped to the remaining-spins rect, so only the part
                        // over that area shows.
                        DrawUtils.AddClipRect(GetRemainingSpinsCoordsRect());

                        _sprite_SpinMeterHighlight.Draw();

                        DrawUtils.UnSetClipRect();
                        #endregion

                        #region Draw Reel Frames
                        _sprite_ReelFrame_Bkg.Draw();
                        #endregion
                    }
                    else
                    {
                        #region Draw Ambience
                        // The FG branch draws its overlay between its two ambient layers, whereas
                        // the base branch draws the overlay after both.
                        _sprite_FG_Ambient_Anim_Efx.Draw();
                        _sprite_FG_Overlay.Draw();
                        _sprite_FG_Ambient_Anim.Draw();
                        #endregion

                        #region Draw Spin Meter
                        sprite_LockItLinkSpinMeter.Draw();

                        DrawUtils.AddClipRect(GetRemainingSpinsCoordsRect());

                        _sprite_SpinMeterHighlight.Draw();

                        DrawUtils.UnSetClipRect();
                        #endregion

                        #region Draw Reel Frames
                        // In free spins the electric effect is drawn beneath the FG reel
                        // background, in place of the base frame background.
                        _sprite_FG_Ambient_Elect_Anim_Efx.Draw();
                        _sprite_FG_ReelFrame_ReelBkg.Draw();
                        #endregion
                    }
                }
            }
        }

        public override void RenderGameOverlay()
        {
            // Sprites are drawn in sequence, so each group below is painted over the ones before
            // it, ending with the free spins transition out.
            base.RenderGameOverlay();

            if (bInstaSpinsEnabled == false)
            {
                #region Draw Intro Animation
                // UpdateGameIntro sets this sprite to null once the intro ends, which is why it is
                // checked here.
                if (_sprite_BG_Intro_Anim != null)
                {
                    _sprite_BG_Intro_Anim.Draw();
                }
                #endregion

                #region Draw Win All Chain
                _sprite_WinAllChain.Draw();
                #endregion

                #region Render FS Trans In
                _bonus_FreeSpinsTransIn.Draw();
                #endregion

                #region Render Hearts + Credits
                ((LockItLinkGoldGearsFeatureVisuals)_lock_It_Link_Bonus_Visuals).DrawHeartBackgrounds();
                
                // The two transition sprites and the white box share the reel clip, and
                // UnSetClipRect ends it before the banners are drawn.
                DrawUtils.SetClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect((int)FeatureCoords.eReelClipRect));

                _sprite_LockIt_BGTrans.Draw();
                _sprite_LongLockIt_BGTrans.Draw();

                //This is here to prevent BGTrans from bleeding into Pay BG
                _sprite_WhiteBox.Draw();

                DrawUtils.UnSetClipRect();
                #endregion

                #region Draw Jackpot Symbol Feature Banner (Initial)
                // Banner entries can be null, so only the entries that are set get drawn.
                foreach (PhantomSprite sprTempBanner in sprite_JackpotSymbolFeatureBannerInitial)
                {
                    if (sprTempBanner != null)
                    {
                        sprTempBanner.Draw();
                    }
                }
                #endregion

                #region Render LockItLink Hearts and Credits
                _lock_It_Link_Bonus_Visuals.Draw();
                #endregion

                #region Feature Symbol Landing Pops
                // Landing pops and flash anims have no null check, so every entry in those
                // collections must be set.
                foreach(PhantomSprite sprLandingPops in _sprite_FeatureSymbolLandingPops)
                {
                    sprLandingPops.Draw();
                }
                #endregion

                #region Feature Symbol Flash Anims
                foreach(PhantomSprite sprFlashAnim in _sprite_FeatureSymbolFlashAnim)
                {
                    sprFlashAnim.Draw();
                }
                #endregion

                #region Render All Credit Shadows
                // All shadows are drawn before any credit value, so each value sits above every
                // shadow.
                for (int i = 0; i < _sprite_CreditValuesShadow.Length; ++i)
                {
                    for (int j = 0; j < _sprite_CreditValuesShadow[i].Length; ++j)
                    {
                        _sprite_CreditValuesShadow[i][j].Draw();
                    }
                }
                #endregion

                #region Render All Credit Values
                for (int i = 0; i < _sprite_CreditValuesOnHearts.Length; ++i)
                {
                    for (int j = 0; j < _sprite_CreditValuesOnHearts[i].Length; ++j)
                    {
                        _sprite_CreditValuesOnHearts[i][j].Draw();
                    }
                }
                #endregion

                #region Draw Win All Features
                foreach(PhantomSprite sprFeatureSymbolWin in _sprites_WinAllFeatureSymbols)
                {
                    if(sprFeatureSymbolWin != null)
                    {
                        sprFeatureSymbolWin.Draw();
                    }
                }
                #endregion

                #region Feature Symbol Fly to Mini Tally
                _sprite_FeatureSymbolFliesToMiniTally.Draw();
                #endregion

                #region Draw Bonus Anticipation
                _sprite_Symbol_Bonus_Anticipation_Anim.Draw();
                _sprite_Symbol_Bonus_Anticipation_Anim_Efx.Draw();
                #endregion

                #region Render Feature Transition After Jackpot Event
                _sprite_Symbol_Feature_Trans_Out_Door_Anim.Draw();
                _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.Draw();
                _sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.Draw();
                _sprite_Symbol_Feature_Trans_Out_Outro_Efx.Draw();
                _sprite_Symbol_Feature_Trans_Out_Outro_Idle_Efx.Draw();
                _sprite_Symbol_Feature_Trans_Out_Outro_Exit_Efx.Draw();
                #endregion

                #region Draw Small Tally
                _sprite_SmallTally.Draw();
                _sprite_SmallTally_Font.Draw();
                #endregion
            
                #region Render FS Trans Out
                _bonus_FreeSpinsTransOut.Draw();
                #endregion
            }


        }
        public override void RenderSymbolOverlayLayer()
        {
            // Each reel gets its own clip rect from _iReelRectCoordIDs. Landing, wild pay, bonus
            // pay, trigger and wild nudge animations are confined to that reel, while A pay,
            // feature pay and jackpot pay animations are drawn unclipped and can spread past it.
            base.RenderSymbolOverlayLayer();

            if(bInstaSpinsEnabled == false)
            {
                #region Draw Landing Anims
                for(int i = 0; i < 5; ++i)
                {
                    DrawUtils.AddClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect(_iReelRectCoordIDs[i]));

                    _sprite_Symbol_Bonus_Land_Anim[i].Draw();
                    _sprite_Symbol_Bonus_Land_Anim_Efx[i].Draw();

                    DrawUtils.RemoveLastClipRectAdded();

                    // Only rows 1 to 3 are drawn, so the inner arrays, indexed by row, need at
                    // least four entries, and entry 0 is never drawn.
                    for(int j = 1; j <= 3; ++j)
                    {
                        _sprite_Symbol_A_Pay_Anim[i][j].Draw();
                        _sprite_Symbol_Feature_Pay_Anim[i][j].Draw();

                        DrawUtils.AddClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect(_iReelRectCoordIDs[i]));

                        _sprite_Symbol_Wild_Pay_Anim[i][j].Draw();
                        _sprite_Symbol_Wild_Pay_Anim_Efx[i][j].Draw();

                        DrawUtils.RemoveLastClipRectAdded();

                        DrawUtils.AddClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect(_iReelRectCoordIDs[i]));

                        _sprite_Symbol_Bonus_Pay_Anim[i][j].Draw();
                        _sprite_Symbol_Bonus_Pay_Anim_Efx[i][j].Draw();

                        DrawUtils.RemoveLastClipRectAdded();
                    }

                    DrawUtils.AddClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect(_iReelRectCoordIDs[i]));

                    _sprite_Symbol_Bonus_Trigger_Anim[i].Draw();
                    _sprite_Symbol_Bonus_Trigger_Anim_Efx[i].Draw();

                    DrawUtils.RemoveLastClipRectAdded();

                    DrawUtils.AddClipRect(_assetMap_GoldGears.coordLoader_GoldGears.GetRect(_iReelRectCoordIDs[i]));

                    _sprite_Symbol_Feature_Wild1Down[i].Draw();
                    _sprite_Symbol_Feature_Wild1Up[i].Draw();

                    _sprite_Symbol_Feature_Wild2Down[i].Draw();
                    _sprite_Symbol_Feature_Wild2Up[i].Draw();

                    DrawUtils.RemoveLastClipRectAdded();

                    _sprite_Symbol_Feature_Jackpot_Pay_Anim[i].Draw();
                }
                #endregion

                #region Draw Reel Frames
                // The reel frames are drawn after all the symbol animations, so they sit above
                // them. They appear only once the intro timer completes.
                if (_sprite_BG_Intro_Movie_Timer.ActionsComplete() == true)
                {
                    if (IsDoingFreeSpins == false)
			        {
			            _sprite_ReelFrame.Draw();
			        }
			        else
			        {
			            _sprite_FG_ReelFrame.Draw();
			        }
                }
                #endregion

                #region Render FS Retrigger
                // The free spins retrigger is drawn last in this layer.
                _bonus_FS_Retrigger.Draw();
                #endregion
            }
        }
        #endregion

        #region UPDATE
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
        }
        public override void UpdateGameObjects()
        {
            // Unlike rendering, these updates run whatever the insta-spin or free-spin state, so
            // sprites that are not drawn still advance their queued actions.
            base.UpdateGameObjects();

            // The accumulator advances only while the jackpot bonus flag is set.
            if (_bUpdatingAccumulatorForJackpotBonus == true)
            {
                pSlotCelebrationManager.UpdateAccumulator();
            }

            // UpdateGameIntro clears this flag itself when the intro ends, so it stops being
            // called after that.
            if (_bIsIntroMoviePlaying == true)
            {
                UpdateGameIntro();
            }

            #region Update All Credit Values For Hearts
            for (int i = 0; i < _sprite_CreditValuesOnHearts.Length; ++i)
            {
                for (int j = 0; j < _sprite_CreditValuesOnHearts[i].Length; ++j)
                {
                    _sprite_CreditValuesOnHearts[i][j].Update();
                    // Shadows are updated with the hearts' indexes, so _sprite_CreditValuesShadow
                    // needs at least the same shape as _sprite_CreditValuesOnHearts.
                    _sprite_CreditValuesShadow[i][j].Update();
                }
            }
            #endregion

            #region Update Anim Sprites
            for (int i = 0; i < 5; ++i)
            {
                _sprite_Symbol_Bonus_Land_Anim[i].Update();
                _sprite_Symbol_Bonus_Land_Anim_Efx[i].Update();

                for (int j = 1; j <= 3; ++j)
                {
                    _sprite_Symbol_A_Pay_Anim[i][j].Update();
                    _sprite_Symbol_Feature_Pay_Anim[i][j].Update();
                    _sprite_Symbol_Wild_Pay_Anim[i][j].Update();
                    _sprite_Symbol_Wild_Pay_Anim_Efx[i][j].Update();
                    _sprite_Symbol_Bonus_Pay_Anim[i][j].Update();
                    _sprite_Symbol_Bonus_Pay_Anim_Efx[i][j].Update();
                }

                _sprite_Symbol_Bonus_Trigger_Anim[i].Update();
                _sprite_Symbol_Bonus_Trigger_Anim_Efx[i].Update();

                _sprite_Symbol_Feature_Jackpot_Pay_Anim[i].Update();

                _sprite_Symbol_Feature_Wild1Down[i].Update();
                _sprite_Symbol_Feature_Wild1Up[i].Update();

                _sprite_Symbol_Feature_Wild2Down[i].Update();
                _sprite_Symbol_Feature_Wild2Up[i].Update();
            }

            
            _sprite_Symbol_Bonus_Anticipation_Anim.Update();
            _sprite_Symbol_Bonus_Anticipation_Anim_Efx.Update();

            #endregion

            // The intro sprite is null once the intro has ended.
            if(_sprite_BG_Intro_Anim != null)
            {
                _sprite_BG_Intro_Anim.Update();
            }
            _sprite_BG_Intro_Movie_Timer.Update();

            _sprite_BG_Ambient_Anim.Update();
            _sprite_BG_Ambient_Anim_Efx.Update();
            _sprite_BG_Overlay.Update();

            _sprite_ReelFrame_Bkg.Update();
            _sprite_ReelFrame.Update();

            _sprite_FG_Ambient_Anim.Update();
            _sprite_FG_Overlay.Update(); 
                        
            _sprite_FG_ReelFrame_ReelBkg.Update();
            _sprite_FG_Ambient_Anim_Efx.Update();

            _sprite_FG_ReelFrame.Update();
            _sprite_FG_Ambient_Elect_Anim_Efx.Update();

            // _sprite_Sounds is the object that HandleReelLandedEvent and the intro queue timed
            // sounds on, and it gets its per-frame Update here.
            _sprite_Sounds.Update();
            _dummy_Sprite_Timer_For_Wild_Nudge.Update();

            _sprite_Timer_For_LockItLinkFeatureOutroAnims.Update();

            _sprite_LockIt_BGTrans.Update();
            _sprite_LongLockIt_BGTrans.Update();
            _sprite_WhiteBox.Update();

            _sprite_BlackBox.Update();
            sprite_LockItLinkSpinMeter.Update();

            _lock_It_Link_Bonus_Visuals.Update();

            _sprite_DummyForBonuses.Update();
            _sprite_DummyForAudio.Update();

            _sprite_SpinMeterHighlight.Update();
            _sprite_SmallTally.Update();
            _sprite_SmallTally_Font.Update();
            
            _sprite_WinAllChain.Update();

            _sprite_FeatureSymbolFliesToMiniTally.Update();

            // The free spins transitions are ticked through UpdateSprites rather than Update.
            _bonus_FreeSpinsTransIn.UpdateSprites();
            _bonus_FreeSpinsTransOut.UpdateSprites();

            _sprite_Symbol_Feature_Trans_Out_Outro_Efx.Update();
            _sprite_Symbol_Feature_Trans_Out_Outro_Idle_Efx.Update();
            _sprite_Symbol_Feature_Trans_Out_Outro_Exit_Efx.Update();
            _sprite_Symbol_Feature_Trans_Out_Door_Anim.Update();
            _sprite_Symbol_Feature_Trans_Out_PopUp_Anim.Update();
            _sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim.Update();

            _sprite_BGBackground.Update();
            _sprite_FGBackground.Update();

            #region Update Jackpot Symbol Feature Banner (Initial)
            foreach (PhantomSprite sprTempBanner in sprite_JackpotSymbolFeatureBannerInitial)
            {
                if (sprTempBanner != null)
                {
                    sprTempBanner.Update();
                }
            }
            #endregion

            #region Update Feature Symbols
            foreach (PhantomSprite sprFeatureSymbolWin in _sprites_WinAllFeatureSymbols)
            {
                if (sprFeatureSymbolWin != null)
                {
                    sprFeatureSymbolWin.Update();
                }
            }
            #endregion

            #region Update Feature Symbol Flash Anim
            foreach (PhantomSprite sprFlashAnim in _sprite_FeatureSymbolFlashAnim)
            {
                sprFlashAnim.Update();
            }
            #endregion

            #region Update Feature Symbol Landing Pops
            foreach (PhantomSprite sprLandingPops in _sprite_FeatureSymbolLandingPops)
            {
                sprLandingPops.Update();
            }
            #endregion
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
        }

        #endregion

        #region Game Intro
        /// <summary>
        /// Disables input, starts the intro animation and sound now, and gives the timer a dummy
        /// action that ends when the animation's full duration has passed. That action is what
        /// holds back symbols and frames. _sprite_BG_Intro_Anim must be set when this is called,
        /// because UpdateGameIntro leaves it null.
        /// </summary>
        private void InitGameIntro()
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());

            _bIsIntroMoviePlaying = true;
            _sprite_BG_Intro_Anim.QueueStartAnimation(currentTime);
            _sprite_Sounds.QueuePlaySound(currentTime, _assetMap_GoldGears.sample_GGIntro);

            _sprite_BG_Intro_Movie_Timer.QueueDummyAction(currentTime + _sprite_BG_Intro_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1), 0.0f);
        }

        /// <summary>
        /// Runs each frame while the intro plays. It ends the intro once the timer completes, a
        /// mouse button is down, or insta spins are on. Ending fades the intro sound over 250 ms,
        /// starts ambient music, and turns input back on after InitGameIntro disabled it.
        /// </summary>
        private void UpdateGameIntro()
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();

            if (_sprite_BG_Intro_Movie_Timer.ActionsComplete() == true || PhantomUtil.IsMouseButtonDown() == true || bInstaSpinsEnabled == true)
            {
                _sprite_Sounds.QueueFadeOutSound(currentTime, 250, _assetMap_GoldGears.sample_GGIntro, false);
                StartAmbientAndStoryboardMusic(fInitialAmbientFadeInTime);

                pSprite_SoundFadeInAmbientController.ClearActionsQueue();

                SlotEventDispatcher.Broadcast(new SlotEventEnableInput());

                _sprite_BG_Intro_Anim.QueueStopAnimation(currentTime);

                // Faded to zero and then set to null, so the null checks in RenderGameOverlay and
                // UpdateGameObjects skip it from now on.
                _sprite_BG_Intro_Anim.SetFadeLevel(0.0f);
                _sprite_BG_Intro_Anim.nullPointers();

                _sprite_BG_Intro_Anim = null;

                _sprite_BG_Intro_Movie_Timer.ClearActionsQueue();

                // Clearing the flag stops UpdateGameObjects from calling this method again.
                _bIsIntroMoviePlaying = false;
            }
        }
        #endregion

        #region Bonus LockItLink / Feature Jackpot

        private void ResetLockItBonusInformationObject()
        {
            // Resets the anytime Lock It Link line to no win: zero credits and count, empty text,
            // and no winning symbols or symbols of interest.
            _bonusInfo_LockItLink_Anytime.line.creditsWon = 0;
            _bonusInfo_LockItLink_Anytime.line.winningSymbolCount = 0;
            _bonusInfo_LockItLink_Anytime.line.text = string.Empty;
            _bonusInfo_LockItLink_Anytime.line.ClearWinningSymbols();
            _bonusInfo_LockItLink_Anytime.line.symbolsOfInterest.Clear();
        }

        private bool IsBonusSymbol(int iSymbolType)
        {
            return ((int)OrignalIPOIP2015Symbol.BonusCan == iSymbolType);
        }

        private bool IsABonusSymbolOnTheReelSet(int iSetID, int iReelID)
        {
            // True when the reel holds at least one BonusCan symbol.
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)OrignalIPOIP2015Symbol.BonusCan) > 0)
            {
                return true;
            }
            return false;
        }
        
        private HydraReelSet GetAppropriateReelSet()
        {
            // Picks the reel set from the current bonus: free spins, Lock It Link, or the base set
            // for anything else.
            if (GetCurrentBonusID() == (int)BonusIDs.BonusIDFreeSpins)
            {
                return GetReelSet((int)GameReelSetID.FreeSpins);
            }
            else if (GetCurrentBonusID() == (int)BonusIDs.BonusIDLockItLink)
            {
                return GetReelSet((int)GameReelSetID.LockItLink);
            }
            else
            {
                return GetReelSet((int)GameReelSetID.Base);
            }
        }

        private void ResetFeatureSymbolAnticipationVariables()
        {
            // Clears all the state built by HandlePossibilityOfFeatureSymbolLanding and
            // DoFeatureSymbolReelAnticipation. Backdrop highlights on the 5 by 4 symbols are
            // cleared except during free spins, and symbols that are not LockItLinkDecoratedSymbol
            // are skipped. The played flags are reset in every mode.
            m_bDoingAnticipation = false;
            _bIsDoingFeatureAnticipation = false;
            _slotsymbolpositions_FeatureSymbols.Clear();
            for (int i = 0; i < list_LandedFeatureSymbolPositions.Length; ++i)
            {
                list_LandedFeatureSymbolPositions[i].Clear();
            }
            for (int i = 0; i < _iNumberOfFeatureSymbolsLandedPerRow.Length; ++i)
            {
                _iNumberOfFeatureSymbolsLandedPerRow[i] = 0;
            }
            for (int i = 0; i < 5; ++i)
            {
                for (int j = 0; j < 4; ++j)
                {
                    if(GetCurrentBonusID() != (int)BonusIDs.BonusIDFreeSpins)
                    {
                        LockItLinkDecoratedSymbol sym = GetAppropriateReelSet().GetReel(i).GetReelSymbol(j) as LockItLinkDecoratedSymbol;

                        if(sym != null)
                        {
                            sym.ClearBackdropHighlight();
                        }
                    }
                    _bHasFeatureAnticipationAnimationBeenPlayed[i, j] = false;
                }
            }
        }

        private void DoFeatureSymbolReelAnticipation(int iSetID, int iReelID, int iRowID)
        {
            // Turns on both anticipation flags, then marks each recorded feature position in
            // iRowID as played, keyed by its reel and row. A landing on reel 4 turns on the flags
            // but marks nothing, and positions already marked stay as they are.
            _bIsDoingFeatureAnticipation = true;
            m_bDoingAnticipation = true;
            
            for (int i = 0; i < _slotsymbolpositions_FeatureSymbols.Count; ++i)
            {
                if (iRowID == _slotsymbolpositions_FeatureSymbols[i].row) 
                {
                    if (_bHasFeatureAnticipationAnimationBeenPlayed[_slotsymbolpositions_FeatureSymbols[i].reel, _slotsymbolpositions_FeatureSymbols[i].row] == false)
                    {
                        if (iReelID != 4) 
                        {
                            _bHasFeatureAnticipationAnimationBeenPlayed[_slotsymbolpositions_FeatureSymbols[i].reel, _slotsymbolpositions_FeatureSymbols[i].row] = true;
                         }
                    }
                }
            }
        }

        private bool IsAFeatureSymbolOnTheReelSet(int iSetID, int iReelID)
        {
            // A reel counts as a feature landing if it holds any of five symbol types: WILD1,
            // WILD2, BonusTime, the CHEAT id or PrimaryScatter.
            // HandlePossibilityOfFeatureSymbolLanding then finds the row with a different test, an
            // index of at least WILD1.
            if (GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)LockItFeatureEnums.WILD1) > 0 ||
                GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)LockItFeatureEnums.WILD2) > 0 ||
                GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)OIPOIP2015HDSymbol.BonusTime) > 0 ||
                GetNumberOfSymbolsOnReel(iSetID, iReelID, CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID) > 0 || 
                GetNumberOfSymbolsOnReel(iSetID, iReelID, (int)OIPOIP2015HDSymbol.PrimaryScatter) > 0)
            {
                return true;
            }
            return false;
        }

        public PhantomSprite GetFeatureSymbolLandAnimationForLockItFeature()
        {
            // Returns a new, empty PhantomSprite on each call rather than a shared instance.
            return new PhantomSprite();
        }

        private HydraPaylineRenderer GetPaylineRenderer()
        {
            // Builds the HD payline renderer from the base payline and paybox drawables and sets
            // the payline thickness to 8. The cast is needed because SetPaylineThickness is
            // reached through the HD type.
            HydraPaylineRenderer renderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            ((HydraPaylineRendererHD)renderer).SetPaylineThickness(8f);
            return renderer;
        }
        #endregion
    }
}

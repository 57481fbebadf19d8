/*
 * Runs the HD five-by-three wrap-around slot game on its base game class, wiring three asset maps
 * into reel sets, payline rendering, celebrations, paycharts and several timed effects.
 * InitAssetBundles builds the maps, InitPhantomSprites and InitCelebrations read them, and
 * InitReelSet builds each reel set with a renderer from GetPaylineRenderer. During a spin,
 * HandleReelLandedEvent stops each next reel in turn, HandleAnticipations can hold the next reel
 * with a looping animation and sound, and DoSkillStop cancels those. Five of a kind, retrigger and
 * logo effects are timelines queued on sprites, advanced in UpdateGame and drawn by the two render
 * methods.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
    public abstract class HydraWrapAroundSlotGameHD : HydraWrapAroundSlotGame
    {
        // Asset Maps
        protected HydraGPlusFiveByThreeAssetMapHD assetMap_GPlusFiveByThree;
        protected HydraWrapAroundAssetMapHD assetMap_HydraWrapAroundHD;
        protected HydraGPlusAssetMap assetMap_GPlus;

        // Sprites
        PhantomSprite pSprite_Reel_Frame;
        protected PhantomSprite pSprite_Reel_Plate_BG;
        protected PhantomSprite pSprite_Reel_Plate_FG;
        protected PhantomSprite pSprite_RetriggerStatic;
        /// <summary>
        /// Sprite used as a timer to queue the anticipation sound's play, stop and fade actions.
        /// </summary>
        protected PhantomSprite pSprite_HydraWrapAroundSoundHandler;

        // five of a kind bonus
        protected PhantomSprite pSprite_FiveOfAKind;
        /// <summary>
        /// Holds a single dummy action; once it completes, UpdateFiveOfAKindBonus ends the five of
        /// a kind effect.
        /// </summary>
        protected PhantomSprite pSprite_FiveOfAKindDummy;
        /// <summary>
        /// Timer sprite for the five of a kind transition sound.
        /// </summary>
        protected PhantomSprite pSprite_FiveOfAKindSoundTimer;

        public PhantomPoint pPoint_Mid;
        protected bool bSkipFoaK;

        #region init

        public HydraWrapAroundSlotGameHD() : base()
        {
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            bSkipFoaK = false;

            pPoint_Mid = new PhantomPoint(0.5f, 0.5f);

            // sprites
            pSprite_Reel_Plate_BG = new PhantomSprite();
            pSprite_Reel_Plate_FG = new PhantomSprite();
            pSprite_HydraWrapAroundSoundHandler = new PhantomSprite();

            // five of a kind
            pSprite_FiveOfAKindDummy = new PhantomSprite();
            pSprite_FiveOfAKindSoundTimer = new PhantomSprite();

            // The feature type is read here because GetPaylineRenderer later checks it for value 1
            // to enable expanding payboxes.
            iFeatureType = GetFeatureType();

            // The payline count scales with the reel count, and the bet covers all of the lines:
            // with 5 reels this gives 100 lines.
            m_iNumberOfPaylines = 20 * iNumberOfReels;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            m_iLinesPerBet = 2;
        }

        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("HydraWrapAroundPaylineConfiguration_20Lines"));
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // Bundles are looked up by file name, so each must be in pLoadedBundles or the
            // dictionary indexer throws KeyNotFoundException.
            assetMap_HydraWrapAroundHD = new HydraWrapAroundAssetMapHD(pLoadedBundles["HydraWrapAroundHD.unity3d"], stageWidth, stageHeight);
            assetMap_GPlus = new HydraGPlusAssetMap(pLoadedBundles["HydraGPlus.unity3d"], stageWidth, stageHeight);

            assetMap_GPlusFiveByThree = new HydraGPlusFiveByThreeAssetMapHD(pLoadedBundles["HydraGPlusFiveByThreeHDWide.unity3d"], stageWidth, stageHeight);
        }

        
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // The base banner is emptied of components and queued actions; this game's five of a
            // kind visual is the particle sprite from CreateFiveOfAKindSprite.
            pSprite_FiveOfAKindBanner.ClearComponents();
            pSprite_FiveOfAKindBanner.ClearActionsQueue();

            pSprite_Reel_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HydraWrapAroundHD.aeComp_ReelFrame, pPoint_Mid, 1);

            pSprite_FiveOfAKind = CreateFiveOfAKindSprite();

            pSprite_WrapAroundLogoPaylineAnimation = new PhantomSprite();
            pSprite_WrapAroundLogoPaylineAnimation.CreateFromTileMap(assetMap_HydraWrapAroundHD.pTileMap_WrapAroundLogoAnim);
            // The logo animation sits at coordinate entry 11 and starts fully visible;
            // ResetSpinBasedVariables replays its tiles.
            pSprite_WrapAroundLogoPaylineAnimation.SetMidPosition(assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetMidPoint(11));
            pSprite_WrapAroundLogoPaylineAnimation.SetFadeLevel(1);

            PhantomPoint pos = assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetMidPoint(15);
            // The retrigger glow is placed at the normalized center, while the static badge uses
            // entry 15, the same point as the five of a kind particles.
            pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_HydraWrapAroundHD.aeComp_Retrigger, pPoint_Mid, 0);
            pSprite_RetriggerStatic = PhantomSpriteFactory.CreateTextureSprite(assetMap_GPlusFiveByThree.pTexture_Retrigger, pos, 0);
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            pSlotCelebrationManager = new HydraGPlusFiveByThreeSlotCelebrations(ShowAsCash);

            HydraGPlusFiveByThreeSlotCelebrations pCelebrationObject = pSlotCelebrationManager as HydraGPlusFiveByThreeSlotCelebrations;

            // The countup and the big win tile maps use HD coordinate entries 12 to 14; the
            // dashboard win fonts come from the non-HD wrap-around map and its entries 24 and 19.
            pCelebrationObject.InitCelebrationCountupFont(assetMap_GPlusFiveByThree.pFont_BigWinFont, assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetRect(14));

            if (CONFIG_UsingInGameDashboard)
            {
                pCelebrationObject.InitWinFonts(assetMap_HydraWrapAround.pFont_BigWinMeter, assetMap_HydraWrapAround.pFont_BigWinMeter, assetMap_HydraWrapAround.cl_HydraWrapAround.GetRect(24), assetMap_HydraWrapAround.cl_HydraWrapAround.GetRect(19));
            }

            pCelebrationObject.AddMainAreaTileMap(assetMap_GPlusFiveByThree.pTileMap_BigWin, assetMap_GPlusFiveByThree.pTileMap_BigWinText, 1, assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetRect(12), assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetRect(13));
            pCelebrationObject.AddMainAreaCelebrationCountup(1, assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetRect(14));

            pCelebrationObject.AddMainParticleSystem(assetMap_GPlusFiveByThree.pParticleSystem_CoinSpray, 1);
            pCelebrationObject.SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin);
            pCelebrationObject.SetBangups(assetMap_GPlusSounds.pSample_BangUps);
            pCelebrationObject.SetStingers(assetMap_GPlusSounds.pSample_Stingers);

        }

        #endregion

        #region paychart

        public override void InitPaycharts()
        {
            m_pPaychartObject = GetNewHydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetPaychartDrawRect());

            // Buttons 0, 1 and 2 are previous, return to game and next, and each uses the matching
            // entry of pList_HydraPaychartCoords for both its rect and its center.
            m_pPaychartObject.ActivateNavigationButton(0, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Previous,
                pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);

            m_pPaychartObject.ActivateNavigationButton(1, assetMap_HydraBase.pTexture_PaychartNavigationButtons_ReturnToGame,
                pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);

            m_pPaychartObject.ActivateNavigationButton(2, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Next,
                pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);

            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            // Each handler plays index 1 of its help sample array after the base handler has run.
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
        }
        #endregion

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int reel;

            HydraWrapAroundReelSet pReelSet = new HydraWrapAroundReelSet(true);

            // Landing events and payout multipliers are routed back to this game through
            // delegates, so HandleReelLandedEvent receives reel landings from every set along with
            // the set ID.
            pReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            pReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));

            pReelSet.SetReelSetID(iSetID);
            pReelSet.SetUsePaylineColorOnMessageText(false);

            // attach all the paylines

            pReelSet.AttachPaylineShapes(paylines);

            pReelSet.AttachPaylineColors(paylineColors);

            pReelSet.SetBetPerLine(betPerLine);

            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            // add the reels

            for (reel = 0; reel < iNumberOfReels; reel++)
            {
                // Each reel takes its own row of reelProbs and its rect from GetRectForReel, which
                // ignores the set ID, so every set lays out its reels at the same coordinates.
                HydraSlotReel pReel = new HydraSlotReel(reel, symbols, reelProbs[reel], iNumberOfRows, GetRectForReel(iSetID, reel), true);

                pReel.SetReelStopSound(assetMap_HydraBase.pSample_reelstop);

                pReel.SetUseDirectSymbolSizeOption(true);

                pReelSet.Add(pReel);
            }

            // add the payline renderer

            HydraPaylineRenderer pPaylineRender = GetPaylineRenderer();
            (pPaylineRender as HydraWrapAroundPaylineRenderer).SetCoordLoader(assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD);
            pReelSet.AttachPaylineRenderer(pPaylineRender);

            // Set 1 starts inactive, hidden and not broadcasting line info; any other set ID
            // starts active and visible.
            if(iSetID == 1)
            {
                pReelSet.SetIsActive(false);
                pReelSet.SetIsVisible(false);
                pReelSet.SetDoBroadcastLineInfo(false);
            }
            else
            {
                pReelSet.SetIsActive(true);
                pReelSet.SetIsVisible(true);
                pReelSet.SetDoBroadcastLineInfo(true);
            }

            pReelSet.Init();

            pListReelSets.Add(pReelSet);
        }

        // controls the cycle time for the paylines
        public override float GetPaylineCycleInterval()
        {
            // Milliseconds between payline cycles; GetPaylineRenderer passes this value to the
            // renderer as its cycle rate.
            return 1000;
        }

        #region anticipation

        /// <summary>
        /// Left empty, so anticipation sprites end only through the fade and stop actions
        /// HandleAnticipations queues, or when DoSkillStop clears them.
        /// </summary>
        protected override void StopAllAnticipations()
        {
        }

        /// <summary>
        /// Also empty, so the call in HandleReelLandedEvent changes nothing in this game.
        /// </summary>
        protected override void StopAnticipations(HydraReelSet pSet, int iReelID)
        {
        }

        protected override float GetAnticipationStopDelay()
        {
            // The hold for an anticipated reel is the anticipation sample's length minus 500 ms: a
            // 3000 ms sample gives 2500 ms.
            return assetMap_HydraWrapAroundHD.pSample_Anticipation.GetAssetDuration() - 500;
        }

        protected override void PlayAnticipationSound()
        {
            float fTime = Time;

            // The sound is queued on the handler sprite at the current time, so DoSkillStop can
            // drop pending sound actions and fade out the sample.
            pSprite_HydraWrapAroundSoundHandler.QueuePlaySound(fTime, assetMap_HydraWrapAroundHD.pSample_Anticipation);
        }

        protected override void StopAnticipationSound()
        {
            float fTime = Time;

            pSprite_HydraWrapAroundSoundHandler.QueueStopSound(fTime, assetMap_HydraWrapAroundHD.pSample_Anticipation);
        }

        #endregion

        #region reel plate and free spins stuff
        // call when free spins are accepted
        public override void CalibrateFreeSpins()
        {
            // The time is read before the base call, and both plates switch at that moment with
            // zero-length fades: for free spins the BG is hidden and the FG is shown.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            base.CalibrateFreeSpins();


            pSprite_Reel_Plate_BG.QueueFade(fTime, 1, 0, 0);
            pSprite_Reel_Plate_FG.QueueFade(fTime, 0, 1, 0);
        }

        // call when free spins are finished
        public override void CalibrateNormalSpins()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            base.CalibrateNormalSpins();

            // This reverses CalibrateFreeSpins: the BG returns to full and the FG is hidden.
            pSprite_Reel_Plate_BG.QueueFade(fTime, 0, 1, 0);
            pSprite_Reel_Plate_FG.QueueFade(fTime, 1, 0, 0);
        }

        #endregion

        #region anticipation stuff

        protected override void InitAnticipationSprites()
        {
            // Creates five anticipation sprites, one per reel. Each wraps its own clone of the
            // looping composition so reels animate independently.
            pSprites_ReelAnticipations = new PhantomSprite[5];

            for (int iReelIndex = 0; iReelIndex < pSprites_ReelAnticipations.Length; iReelIndex++)
            {
                pSprites_ReelAnticipations[iReelIndex] = new PhantomSprite();
                // Positions come from set 0's reel rects: reel i uses coordinate entry 5 + i.
                PhantomPoint pos = GetRectForReel(0, iReelIndex).Center();
                pSprites_ReelAnticipations[iReelIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                            assetMap_HydraWrapAroundHD.aeComp_Anticipation.Clone(), pos, 0);
            }     
        }

        protected override HydraPaylineRenderer GetPaylineRenderer()
        {
            float fLineThickness = 9;
            // No payline texture is passed; win boxes use the HD inner and outer textures.
            HydraWrapAroundPaylineRendererHD pPaylineRender = new HydraWrapAroundPaylineRendererHD(null, assetMap_HydraWrapAroundHD.pTexture_WinBoxInner, assetMap_HydraWrapAroundHD.pTexture_WinBoxOuter);
            pPaylineRender.AttachDoingFreeSpinsDelegate(new HydraWrapAroundPaylineRenderer.DelegateDoingFreeSpins(DoingFreeSpins));
            pPaylineRender.SetPaylineThickness(fLineThickness);
            pPaylineRender.SetHighlighterThickness(fLineThickness);
            pPaylineRender.SetCoordLoader(assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD);
            // The renderer's payline count comes from the loaded shape list, not from
            // m_iNumberOfPaylines.
            pPaylineRender.SetNumberOfPaylines(pPaylineConfigData.GetPaylineShapes().Length);
            
            pPaylineRender.SetPaylineCycleRate(GetPaylineCycleInterval());
            pPaylineRender.SetReelHighlightAssets(assetMap_HydraWrapAroundHD.pTexture_ReelInnerColorOverlay, assetMap_HydraWrapAroundHD.aeComp_ReelOuterStrokeOverlay, assetMap_HydraWrapAroundHD.aeComp_ReelColorFlash);
            
            if (CONFIG_UsingInGameDashboard)
            {
                pPaylineRender.SetDashBar(assetMap_HydraWrapAround.pTileMap_MessageBarOverlay);
            }

            // feature spinning expanding stuff
            if (iFeatureType == 1)
            {
                // Feature type 1 enables expanding payboxes with the zig-zag textures.
                // QueueCreateBox uses them for symbols whose index matches GetFeatureSymbolIndex.
                pPaylineRender.SetExpandingPayboxes(assetMap_HydraWrapAround.pTexture_ZigZagWinBoxInner, assetMap_HydraWrapAround.pTexture_ZigZagWinBoxOuter);
                pPaylineRender.SetExpandingSymbolType(GetFeatureSymbolIndex());
            }

            return pPaylineRender;
        }

        protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // Same offset as the renderer: reel r uses entry 5 + r in every set.
            return assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetRect(5 + iReelID);
        }

        #endregion

        #region stoyboard music

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            // Leaving free spins uses no fade and a 100 ms mode transition.
            return 0;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 100;
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // A new track index is drawn from the randomizer and played only outside free spins;
            // the intro fades out in both cases.
            if (!this.IsDoingFreeSpins)
            {
                iCurrentReelSpinTrack = RWOR_StoryboardRandomizer.GetNextIndex();
                assetMap_GPlusSounds.pSamples_StoryboardMusic[iCurrentReelSpinTrack].Play();
            }

            FadeOutIntro(fFadeInTime);
        }

        #endregion

        #region five of a kind

        protected override PhantomSprite CreateFiveOfAKindSprite()
        {
            PhantomSprite pSprite = new PhantomSprite();
            // The particle sprite starts hidden at entry 15; InitFiveOfAKindBonus fades it in.
            pSprite = PhantomSpriteFactory.CreateParticleSprite(assetMap_GPlusFiveByThree.pParticleSystem_5ofaKindAnim, default(PhantomPoint), 1, true, true);
            pSprite.SetFadeLevel(0);
            pSprite.SetMidPosition(assetMap_HydraWrapAroundHD.cl_HydraWrapAroundHD.GetMidPoint(15));
            return pSprite;
        }

        protected override void InitFiveOfAKindBonus()
        {
            // Nothing is queued unless a five of a kind payline exists, and nothing is queued with
            // insta spins on.
            if (IsThereAtLeastOneFiveOfAKindPayline())
            {
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                // Each pass lasts the particle system's estimated duration minus 800 ms, and two
                // passes run back to back. With an estimate of 3000 ms, each pass is 2200 ms, the
                // second start is at +2200 and the dummy finishes at +4400.
                float duration = pSprite_FiveOfAKind.GetPhantomParticleSystem().GetEstimatedDuration() - 800;

                if (!bInstaSpinsEnabled)
                {
                    // queue effect
                    pSprite_FiveOfAKind.QueueFade(fCurrentTime, 0, 1, 0);
                    pSprite_FiveOfAKind.QueueStartAnimation(fCurrentTime);

                    pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fCurrentTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);

                    fCurrentTime += duration;
                    pSprite_FiveOfAKind.QueueStopAnimation(fCurrentTime);

                    pSprite_FiveOfAKind.QueueStartAnimation(fCurrentTime);

                    // The transition sound is stopped and replayed at the second pass so it
                    // restarts together with the particles.
                    pSprite_FiveOfAKindSoundTimer.QueueStopSound(fCurrentTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);
                    pSprite_FiveOfAKindSoundTimer.QueuePlaySound(fCurrentTime, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition);

                    fCurrentTime += duration;

                    // allow skip
                    pSprite_FiveOfAKindDummy.QueueDummyAction(fCurrentTime, 1);
                }

            }
        }

        protected override void UpdateFiveOfAKindBonus()
        {
            // A mouse button release skips the effect even before the dummy action completes.
            bool bForceSkip = PhantomUtil.IsMouseButtonUp();

            if (pSprite_FiveOfAKindDummy.ActionsComplete() || bForceSkip)
            {
                float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
                // The remaining particle actions are dropped in both paths before the new end
                // state is queued.
                pSprite_FiveOfAKind.ClearActionsQueue();

                if (bForceSkip)  // immediately end the effect
                {
                    pSprite_FiveOfAKindDummy.ClearActionsQueue();
                    pSprite_FiveOfAKindSoundTimer.ClearActionsQueue();
                    pSprite_FiveOfAKind.ClearActionsQueue();

                    pSprite_FiveOfAKind.SetFadeLevel(0);
                    // On skip, every queue is cleared, the particles are hidden at once and the
                    // sound fades over 150 ms.
                    pSprite_FiveOfAKindSoundTimer.QueueFadeOutSound(fCurrentTime, 150, assetMap_GPlusSounds.pSample_GPLUSSymbolTransition, false);
                }
                else // fade out the effect
                {
                    // On a natural end, the particles fade from 1 to 0 over about 417 ms.
                    pSprite_FiveOfAKind.QueueFade(fCurrentTime, 1, 0, 416.66666f);
                }

                // CheckPayoutStatus runs after either ending.
                CheckPayoutStatus();
            }
        }

        #endregion

        #region retrigger animation

        protected override void PlayRetriggerGraphics()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            // Example timeline from now with a 1000 ms composition: the badge scales in from 0 to
            // 200, the glow runs from 200 to 1400, the badge scales out from 1400 to 1700 and is
            // hidden at 1700.
            float duration = assetMap_HydraWrapAroundHD.aeComp_Retrigger.GetAnimationDuration() + 200;

            float fadeInStaticDur = 200;
            float fadeOutStaticDur = 300;

            if (!bInstaSpinsEnabled)
            {
                pSprite_RetriggerStatic.SetScale(0);
                pSprite_RetriggerStatic.QueueFade(fCurrentTime, 0, 1, 0);
                pSprite_RetriggerStatic.QueueScale(fCurrentTime, 0, 1, fadeInStaticDur);

                fCurrentTime += fadeInStaticDur;

                pSprite_Retrigger.QueueFade(fCurrentTime, 0, 1, 0);
                pSprite_Retrigger.QueueStartAnimation(fCurrentTime);
                fCurrentTime += duration;
                pSprite_Retrigger.QueueStopAnimation(fCurrentTime);
                pSprite_Retrigger.QueueFade(fCurrentTime, 1, 0, 0);

                pSprite_RetriggerStatic.QueueScale(fCurrentTime, 1, 0, fadeOutStaticDur);

                fCurrentTime += fadeOutStaticDur;
                pSprite_RetriggerStatic.QueueFade(fCurrentTime, 1, 0, 0);
            }
        }

        #endregion

        protected override void ResetSpinBasedVariables()
        {
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();

            base.ResetSpinBasedVariables();

            bHasRetriggered = false;
            bIsDoingAnticipations = false;
            nBonusSymbolsLanded = 0;

            bSkipFoaK = false;

            // Any anticipation sound left from the previous spin is stopped as the new spin
            // resets.
            StopAnticipationSound();

            // start tilemap animation
            if (!bInstaSpinsEnabled && pSprite_WrapAroundLogoPaylineAnimation.ActionsComplete())
            {
                // The logo plays from tile 0 to the last tile, for example 0 to 45 for 46 tiles.
                // It restarts only after its previous run has finished, so quick successive spins
                // don't cut it short.
                int endTile = pSprite_WrapAroundLogoPaylineAnimation.GetNumberOfTiles() - 1;
                pSprite_WrapAroundLogoPaylineAnimation.QueueTileMapAnimation(fCurrentTime, 0, endTile, 16);
            }
        }

        #region skill stop

        public override void DoSkillStop()
        {
            int iIsrc;
            float fCurrentTime = Time;
            float fAnticipationSoundVolFadeTime = 300;

            base.DoSkillStop();

            // Every anticipation sprite is stopped, hidden and cleared, whether or not it was
            // animating.
            for (iIsrc = 0; iIsrc < pSprites_ReelAnticipations.Length; iIsrc++)
            {
                pSprites_ReelAnticipations[iIsrc].StopAnimation();
                pSprites_ReelAnticipations[iIsrc].SetFadeLevel(0);
                pSprites_ReelAnticipations[iIsrc].ClearActionsQueue();
            }

            // fade out the "anticipation" sound if it's still playing and we're coming in to this function right away.
            pSprite_HydraWrapAroundSoundHandler.ClearActionsQueue();
            // Clearing the queue first drops any anticipation play or stop that has not yet run,
            // so the sample cannot restart after this fade.
            pSprite_HydraWrapAroundSoundHandler.QueueFadeOutSound(fCurrentTime, fAnticipationSoundVolFadeTime, assetMap_HydraWrapAroundHD.pSample_Anticipation, false);
        }

        #endregion

        #region reel stop logic

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            float currentTime = Time;

            HydraReelSet pReelSet = pListReelSets.At(iSetID);

            if (bIsDoingAnticipations) 
            {
                // Stop anticipations before messing with the 'next slot reel'
                StopAnticipations(pReelSet, iReelID);

                // The anticipation sound is stopped on every landing except the last reel's.
                if (iReelID < pReelSet.GetNumberOfReels() - 1)
                {
                    StopAnticipationSound();
                }
            }

            // apply instaspins before assuming any bonus symbol land
            if (iReelID < pReelSet.GetNumberOfReels() - 1)
            {
                // Reels chain here: each landing stops the next reel with no delay, so the set
                // lands left to right; the last reel has no next reel.
                pReelSet.StopReel(iReelID + 1, 0);
            }

            // A bonus landing is checked only while the reels remaining plus the bonus symbols
            // landed exceed 2. With 5 reels and none landed, reel 2 gives 5 - 2 + 0 = 3 and is
            // checked, while reel 3 gives 2 and is not; one landed bonus symbol lets reel 3
            // through too.
            if (pReelSet.GetNumberOfReels() - iReelID + nBonusSymbolsLanded > 2)
            {
                HandlePossibilityOfBonusSymbolLanding(pReelSet, iReelID);
            }
        }

        protected override void HandleAnticipations(HydraReelSet pSet, int iReelID, int iNextReelID)
        {
            // No anticipation runs with insta spins on, during a skill stop, or past the last
            // reel.
            if (bInstaSpinsEnabled || m_bDoingSkillStop || iNextReelID >= pSet.GetNumberOfReels())
            {
                return;
            }

            bIsDoingAnticipations = true;

            // Worked timing with now at 10000 and a 2500 ms stop delay: the effect starts at
            // 10200, fades out from 11700 over 2300 ms, and the animation stops at 14000, exactly
            // when the fade ends.
            float startDelayIncrement = 200;
            float btwnReelsStopDelay = GetAnticipationStopDelay();
            float fTimeNow = PhantomUtil.PhantomGetTimeMS() + startDelayIncrement;
            float fFadeDelay = fTimeNow + btwnReelsStopDelay - 1000;
            float fFadeDuration = fTimeNow + btwnReelsStopDelay + 1300;

            if (iNextReelID < pSet.GetNumberOfReels())
            {
                pSprites_ReelAnticipations[iNextReelID].QueueFade(fTimeNow, 0, 1, 0);
                pSprites_ReelAnticipations[iNextReelID].QueueStartAnimation(fTimeNow);

                pSprites_ReelAnticipations[iNextReelID].QueueFade(fFadeDelay, 1, 0, 1300 + 1000);
                pSprites_ReelAnticipations[iNextReelID].QueueStopAnimation(fFadeDuration);

                // The next reel is stopped with the anticipation delay, and the anticipation sound
                // starts alongside it.
                pSet.StopReel(iNextReelID, btwnReelsStopDelay);
                PlayAnticipationSound();
            }
        }

        #endregion

        #region update

        public override void UpdateGame()
        {
            base.UpdateGame();

            pSprite_Reel_Plate_BG.Update();
            pSprite_Reel_Plate_FG.Update();
            pSprite_Reel_Frame.Update();
            // Queued actions on the timer sprites run only as they are updated here, and
            // UpdateFiveOfAKindBonus depends on pSprite_FiveOfAKindDummy progressing.
            pSprite_FiveOfAKindDummy.Update();
            pSprite_FiveOfAKindSoundTimer.Update();
            pSprite_FiveOfAKind.Update();
            pSprite_HydraWrapAroundSoundHandler.Update();
            pSprite_WrapAroundLogoPaylineAnimation.Update();
            pSprite_RetriggerStatic.Update();
        }

        #endregion

        #region draw

        // draw a layer behind reels
        public override void RenderReelPlateLayer()
        {
            HydraReelSet pSet = pListReelSets.At(GetCurrentReelSetID());
            // The as-cast works because GetPaylineRenderer builds a
            // HydraWrapAroundPaylineRendererHD; for any other type it would yield null.
            HydraWrapAroundPaylineRendererHD pPaylineRenderer = pSet.GetPaylineRenderer() as HydraWrapAroundPaylineRendererHD;

            // Draw order sets the layering: the plates first, then the renderer's reel highlights,
            // then the frame, then the logo on top.
            pSprite_Reel_Plate_BG.Draw();
            pSprite_Reel_Plate_FG.Draw();
            pPaylineRenderer.RenderReelPlateLayer();
            pSprite_Reel_Frame.Draw();
            pSprite_WrapAroundLogoPaylineAnimation.Draw();
        }

        public override void RenderGameOverlay()
        {
            // Drawn over the game in this order: the five of a kind particles, the retrigger
            // badge, then the glow.
            pSprite_FiveOfAKind.Draw();
            pSprite_RetriggerStatic.Draw();
            pSprite_Retrigger.Draw();
        }

        #endregion
        #region cheats

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            pCheatWindow.AddCustomCheat("Kill Free Spins", CheatKillFreeSpins, true);
            pCheatWindow.AddCustomCheat("Kill Bank Roll", CheatKillBankRoll, false);
        }

        protected virtual void CheatKillFreeSpins(ButtonEvent e = null)
        {
            if (IsDoingFreeSpins)
            {
                // During free spins the free spin counter is set to 1; outside free spins this
                // cheat does nothing.
                m_iNumberOfFreeSpins = 1;
            }
        }

        protected virtual void CheatKillBankRoll(ButtonEvent e = null)
        {
            // Credits are set to the value of GetMaxTotalBetAmount(true).
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        #endregion
    }
}

/*
 * Runs a hold-and-respin feature on a five-reel slot that shows four rows. When reel 0 lands with
 * every row holding a symbol that a subclass marks as lockable, HandleReelLandedEvent starts the
 * Flamey lead-in, and AddPrePayBonusRoundsToQueue queues bonus 199. InitBonus and UpdateBonus then
 * step through m_eSubGameState, timed by dummy actions on pSprite_RespinTimer. Each respin spins
 * only reels not yet filled, and each newly landed lockable cell is recorded in iLockedSymbols. At
 * most two respins run, fewer if every reel fills, and at the end the recorded symbols are written
 * back into the reel set before the payout check. PopulateFireReelSprites, the Flamey helpers and
 * the overlay arrays turn the locked state into sprites for the render overrides; with the
 * defaults shown, no symbol ever locks.
 */
using System.Collections.Generic;
using Phantom;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
    //------------------------------------------------------------------------------------------------------
    public abstract class HydraHHSRSlotGame : HydraGPlusFiveByThreeSlotGame
    {
        //******
        //reel vars - might need to be dynamic eventually
        //******
        protected int iReelCount = 5;
        /// <summary>
        /// Rows 0 to 3 in every per-cell array here map to reel image rows 1 to 4, since reads and
        /// writes go through GetHydraSymbolImage(reel, row + 1) and SetSymbolType(reel, row + 1).
        /// </summary>
        protected int iRowCount = 4;
        /// <summary>
        /// Created in InitAssetBundles; the init, render and sound methods below all read rects,
        /// samples and tile maps from it, so they must run after InitAssetBundles.
        /// </summary>
        protected HydraHHSRAssetMap assetMap_HHSR;

        //******
        //misc game logic variables
        //******
        protected int iRespinsRemaining;
        /// <summary>
        /// Set by HandleReelLandedEvent when a landed reel shows a lockable symbol in a cell not
        /// yet recorded in iLockedSymbols. UpdateBonus state 2 reads it to choose whether the flame
        /// and Flamey sequence replays, and clears it before the next respin.
        /// </summary>
        protected bool bNewFireFramesWereAdded;
        /// <summary>
        /// Set by SetupPostSpinVariables when reel 0's final stop shows lockable symbols in all
        /// four rows; while true, OkayToDoSkillStop refuses skill stop. RenderHHSRBonusLayer clears
        /// it once the Flamey timer has no pending actions and reel 0 is done spinning.
        /// </summary>
        protected bool bHHSRFeatureOccuring;

        //******
        //animation vars
        //******
        protected PhantomSprite[] pSprites_FlameyAnimations = new PhantomSprite[3];
        /// <summary>
        /// One sprite per adjacent bonus symbol; each is positioned and faded in
        /// HandlePossibilityOfBonusSymbolLanding and drawn in RenderGameOverlay.
        /// </summary>
        protected PhantomSprite[] pSprites_BonusLanding = new PhantomSprite[3];
        /// <summary>
        /// Never drawn; it only carries the dummy action that MakeFlameyAppear queues, so
        /// RenderHHSRBonusLayer can tell when the Flamey appearance has finished.
        /// </summary>
        protected PhantomSprite pSprite_FlameyTimer = new PhantomSprite();
        protected PhantomSprite pSprite_HotHotTransition = new PhantomSprite();
        /// <summary>
        /// Both fire meters start animating in InitPhantomSprites unless insta spins are on, and
        /// are drawn only when CONFIG_UsingInGameDashboard is set.
        /// </summary>
        protected PhantomSprite pSprite_FireMeterLeft = new PhantomSprite();
        protected PhantomSprite pSprite_FireMeterRight = new PhantomSprite();
        /// <summary>
        /// Rebuilt on every PopulateFireReelSprites call, with one sprite per vertical run of
        /// locked or lockable cells; drawn in RenderSymbolOverlayLayer and emptied when the feature
        /// finishes.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_FireReelSprites = new PhantomArrayList<PhantomSprite>();
        /// <summary>
        /// Indexed [reel set][reel][row]; InitPhantomSprites builds two reel sets, and each cell's
        /// tile is set to the symbol index locked there.
        /// </summary>
        protected PhantomSprite[][][] pSprites_LockedSymbolOverlay;
        /// <summary>
        /// Used only as a scheduler: UpdateBonus advances the respin states only when the dummy
        /// actions queued on it are complete.
        /// </summary>
        protected PhantomSprite pSprite_RespinTimer = new PhantomSprite();
        protected PhantomSprite pSprite_TransitionText;
        protected bool bHasAnimatedFlameyExit;

        //******
        //logic variables that have some animations embedded
        //******
        protected int[][] iLockedSymbols;
        /// <summary>
        /// Respin progress: 1 after reel 0 lands filled in the base game, 4 waiting to start a
        /// respin, 2 a respin with another to follow, 3 the last respin, 5 wrapping up, 0 idle. The
        /// iLockedSymbols array above holds, for each reel and row, the symbol index locked there,
        /// or -1.
        /// </summary>
        protected int m_eSubGameState;

        //------------------------------------------------------------------------------------------------------
        protected HydraHHSRSlotGame()
            : base()
        {
        }

        //------------------------------------------------------------------------------------------------------
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth,
            int stageHeight)
        {
            // Base bundles are set up first. The HHSR map needs the bundle under this exact key,
            // and the Dictionary indexer throws KeyNotFoundException if that key is absent.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_HHSR = new HydraHHSRAssetMap(pLoadedBundles["HydraHotHotSuperRespin.unity3d"],
                                                    stageWidth, stageHeight);
        }

        //------------------------------------------------------------------------------------------------------
        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Slot 0 is replaced only after the base call has run, so the HHSR layout rect is the
            // one left in the list.
            pList_HydraBaseCoords[0] =
                assetMap_HHSR.cl_HHSR.GetNewRect(0);
        }

        //------------------------------------------------------------------------------------------------------
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Four visible rows, matching iRowCount, with a feature bet of 15 and 2 lines per bet.
            iNumberOfRows = 4;
            m_iFeatureBet = 15L;
            m_iLinesPerBet = 2L;
            
            // Every cell starts at -1, the marker for an unlocked cell that
            // GetIsReelFilledWithLockables, PopulateFireReelSprites and UpdateBonus all test for.
            iLockedSymbols = new int[iReelCount][];
            for (int i = 0; i < iReelCount; i++)
            {
                iLockedSymbols[i] = new int[iRowCount];
                for (int j = 0; j < iRowCount; j++)
                    iLockedSymbols[i][j] = -1;
            }
        }

        //------------------------------------------------------------------------------------------------------
        protected override void InitCoords()
        {
            base.InitCoords();
            // One rect fills slots 9 and 13, which InitCelebrations passes to InitWinFonts; with
            // asset spacing compensation its y is reduced by 2/480.
            PhantomRect giantBonusRedSevenRect = assetMap_HHSR.cl_HHSR.GetNewRect(8); 
            giantBonusRedSevenRect.y -= (HydraReelSlotGame.CONFIG_CompensateForAssetSpacing ? 2f / 480f : 0f);
            pRects_GPlusFiveByThreeCoords[9] = giantBonusRedSevenRect;
            pRects_GPlusFiveByThreeCoords[13] = giantBonusRedSevenRect;
        }        

        #region rendering/celebration inits
		//------------------------------------------------------------------------------------------------------
		public override void InitCelebrations()
		{
			// create the celebration manager
            pSlotCelebrationManager = new HydraHHSRSlotCelebrations(ShowAsCash);
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).InitCelebrationCountupFont(assetMap_GPlus.pFont_GPlus5x3WinMeterFont,
				pRects_GPlusFiveByThreeCoords[28]);
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).InitWinFonts(assetMap_GPlus.pFont_GPlus5x3WinMeterFont,
				assetMap_GPlus.pFont_GPlus5x3WinMeterFont, pRects_GPlusFiveByThreeCoords[9],
                pRects_GPlusFiveByThreeCoords[13]);
			// tilemap for big win
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).AddMainAreaTileMap(assetMap_GPlusFiveByThree.pTileMap_BigWin,
				assetMap_GPlusFiveByThree.pTileMap_BigWinText, 1,
				pRects_GPlusFiveByThreeCoords[26], pRects_GPlusFiveByThreeCoords[27]);
			// animation for win meter (if available)
			if (assetMap_GPlusFiveByThree.pAnimTileMap_WinMeterFX != null)
			{
				((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).AddWinFXAnimTileMap(assetMap_GPlusFiveByThree.pAnimTileMap_WinMeterFX, pRects_GPlusFiveByThreeCoords[22],
					pRects_GPlusFiveByThreeCoords[24]);
			}
			// the count up info
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).AddMainAreaCelebrationCountup(1,
				pRects_GPlusFiveByThreeCoords[28]);
			// the particle system
			pSlotCelebrationManager.AddMainParticleSystem(assetMap_GPlus.pParticle_CoinSpray, 1);
			// big win sounds
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin);
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).SetBangups(assetMap_GPlusSounds.pSample_BangUps);
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).SetStingers(assetMap_GPlusSounds.pSample_Stingers);
			// the position of the celebration coins
			PhantomPoint winMeterRectMidPoint = new PhantomPoint(0.5f, 0.5f);
            // Every cast in this method needs the manager created above to derive from
            // HydraGPlusFiveByThreeSlotCelebrations. With compensation, the coin spray midpoint's
            // y grows by 2/720.
            winMeterRectMidPoint.y += (HydraReelSlotGame.CONFIG_CompensateForAssetSpacing ? 2f / 720f : 0f);
			((HydraGPlusFiveByThreeSlotCelebrations)pSlotCelebrationManager).SetMainAreaParticleSystemMidPosition(
				winMeterRectMidPoint, 1);
			//big win -THE ANIM TILE MAP
            ((HydraHHSRSlotCelebrations)pSlotCelebrationManager).SetBigWinGraphics(assetMap_HHSR.pAnimTileMap_BigWin,
				assetMap_HHSR.cl_HHSR.GetNewRect(19).Center());
		}
        #endregion

        //------------------------------------------------------------------------------------------------------
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols,
			int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            // Dashboard messages for every reel set are placed in HHSR rect 5 and kept within that
            // rect's width.
            pListReelSets.At(iSetID).SetDashboardMessageRect(
				assetMap_HHSR.cl_HHSR.GetNewRect(5));
			pListReelSets.At(iSetID).SetMessageDrawWithinWidth(
				assetMap_HHSR.cl_HHSR.GetNewRect(5).w);
        }

        #region phantom sprite methods
        //------------------------------------------------------------------------------------------------------
        protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
			// Reels 0 to 4 map to HHSR rects 10 to 14, and any other id gets an empty rect.
			// DoReelAnticipation centres the full-reel anticipation sprite on this rect.
			switch(iReelID)
			{
                case 0: return assetMap_HHSR.cl_HHSR.GetNewRect(10);
                case 1: return assetMap_HHSR.cl_HHSR.GetNewRect(11);
                case 2: return assetMap_HHSR.cl_HHSR.GetNewRect(12);
                case 3: return assetMap_HHSR.cl_HHSR.GetNewRect(13);
                case 4: return assetMap_HHSR.cl_HHSR.GetNewRect(14);
			}
			return new PhantomRect(0f, 0f, 0f, 0f);
        }

        //------------------------------------------------------------------------------------------------------
        protected override float GetAnticipationYScale()
        {
            // Vertical scale for anticipation art on these four-row reels.
            return 1.25f;
        }

        //------------------------------------------------------------------------------------------------------
        protected override float GetAnticipationYOffset()
        {
            // DoReelAnticipation adds this offset to the reel rect's centre y; it is -2/720 only
            // with asset spacing compensation.
            return (HydraReelSlotGame.CONFIG_CompensateForAssetSpacing ? -2f / 720f : 0f);
        }
        #endregion

        #region slot celebrations
        //------------------------------------------------------------------------------------------------------
        public override HydraSlotCelebrations GetNewSlotCelebrationsInstance()
        {
            // Returns a new instance on each call, of the same type that InitCelebrations
            // installs.
            return new HydraHHSRSlotCelebrations(ShowAsCash);
        }
        
        #endregion

        #region init phantom sprites
        //------------------------------------------------------------------------------------------------------
        public override void InitPhantomSprites()
        {
            // Base sprites are created first; pSprite_Retrigger, positioned at the end of this
            // method, is not created here.
            base.InitPhantomSprites();

            //******
            //init hot hot transition
            //******
            pSprite_HotHotTransition.CreateFromTileMap(assetMap_HHSR.pTileMap_Transition);
            pSprite_HotHotTransition.SetScale(2f);
            // With asset spacing compensation, the transition's y moves by -28/480.
            pSprite_HotHotTransition.SetMidPosition(0.5f, .5f + (HydraReelSlotGame.CONFIG_CompensateForAssetSpacing ? -28f / 480f : 0f));
            // Frames 0 to 13 and the poof sound are queued from the moment sprites are
            // initialised; with insta spins nothing is queued.
            if (!bInstaSpinsEnabled)
            {
                pSprite_HotHotTransition.QueueTileMapAnimation(PhantomUtil.PhantomGetTimeMS(), 0, 13, 16f);
                pSprite_HotHotTransition.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_HHSR.pSample_hhp_poof);
            }

            //******
            //init meters
            //******
            pSprite_FireMeterLeft.CreateFromAnimatingTileMap(assetMap_HHSR.pAnimTileMap_FireMeterLeft);
            pSprite_FireMeterRight.CreateFromAnimatingTileMap(assetMap_HHSR.pAnimTileMap_FireMeterRight);
            pSprite_FireMeterLeft.SetMidPosition(assetMap_HHSR.cl_HHSR.GetNewRect(
                23).Center());
            if (!bInstaSpinsEnabled)
                pSprite_FireMeterLeft.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
            pSprite_FireMeterRight.SetMidPosition(assetMap_HHSR.cl_HHSR.GetNewRect(
                24).Center());
            if (!bInstaSpinsEnabled)
                pSprite_FireMeterRight.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());

            //******
            //animations
            //******
            for (int a = 0; a < 3; a++)
            {
                // Three Flamey stages start fully faded. MakeFlameyAppear crossfades stage 0 into
                // stage 1, and MakeFlameyRunAcrossReels crossfades stage 1 into stage 2.
                pSprites_FlameyAnimations[a] = new PhantomSprite();
                pSprites_FlameyAnimations[a].CreateFromAnimatingTileMap(assetMap_HHSR.pAnimTileMaps_FlameyAnimations[a]);
                pSprites_FlameyAnimations[a].SetFadeLevel(0f);
            }

            //******
            //bonus landings
            //******
            for (int a = 0; a < 3; a++)
                {
                    // Bonus landing sprites start faded out and get a position only when a bonus
                    // symbol lands.
                    pSprites_BonusLanding[a] = new PhantomSprite();
                    pSprites_BonusLanding[a].CreateFromAnimatingTileMap(assetMap_HHSR.pAnimTileMaps_BonusHit[a]);
                    pSprites_BonusLanding[a].SetFadeLevel(0f);
                }

            // Flamey stages 0 to 2 sit at the centres of HHSR rects 15 to 17.
            pSprites_FlameyAnimations[0].SetMidPosition(assetMap_HHSR.cl_HHSR.GetNewRect(15).Center());
            pSprites_FlameyAnimations[1].SetMidPosition(assetMap_HHSR.cl_HHSR.GetNewRect(16).Center());
            pSprites_FlameyAnimations[2].SetMidPosition(assetMap_HHSR.cl_HHSR.GetNewRect(17).Center());

            //******
            //locked symbol overlays
            //******
            pSprites_LockedSymbolOverlay = new PhantomSprite[2][][];
            // Only two overlay sets are built, so GetLockedOverlaySprites accepts reel set ids 0
            // and 1 only.
            pSprites_LockedSymbolOverlay[0] = new PhantomSprite[iReelCount][];
            pSprites_LockedSymbolOverlay[1] = new PhantomSprite[iReelCount][];
            for (int a = 0; a < 2; a++)
            {
                for (int b = 0; b < iReelCount; b++)
                {
                    pSprites_LockedSymbolOverlay[a][b] = new PhantomSprite[iRowCount];
                    for (int c = 0; c < iRowCount; c++)
                    {
                        pSprites_LockedSymbolOverlay[a][b][c] = new PhantomSprite();
                        // A subclass supplies each set's tile map through
                        // GetLockedSymbolTileMap(a); PopulateFireReelSprites later picks tiles by
                        // symbol index.
                        pSprites_LockedSymbolOverlay[a][b][c].CreateFromTileMap(GetLockedSymbolTileMap(a));
                        // Both sets take positions from reel set 0, with the row shifted by one to
                        // match the image rows used elsewhere.
                        pSprites_LockedSymbolOverlay[a][b][c].SetMidPosition(GetSymbolMidPosition(0, b, c + 1));
                        // Hidden until PopulateFireReelSprites fades a locked cell in; the wrap-up
                        // in UpdateBonus hides it again.
                        pSprites_LockedSymbolOverlay[a][b][c].SetFadeLevel(0f);
                    }
                }
            }

            //transition text
            CoordLoader c1 = assetMap_HHSR.cl_HHSR;
            pSprite_TransitionText = new PhantomSprite();
            pSprite_TransitionText.CreateFromPhantomTexture(assetMap_HHSR.pTexture_TransitionText);
            // Placed by named points from the HHSR coordinate loader rather than by numeric rect
            // ids.
            pSprite_TransitionText.SetMidPosition(c1.GetMidPoint("TransitionText"));
            pSprite_TransitionText.SetFadeLevel(0f);
            pSprite_Retrigger.SetMidPosition(c1.GetMidPoint("Retrigger"));
        }

        //------------------------------------------------------------------------------------------------------
        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();

            //******
            //locked symbols layer
            //******
            PhantomSprite[][] pSpriteArray1 = GetLockedOverlaySprites(GetAppropriateReelSet());
            // Overlays for the active reel set are drawn right after the base symbols, so locked
            // cells appear over the symbols beneath them.
            for (int a = 0; a < iReelCount; a++)
                for (int b = 0; b < iRowCount; b++)
                {
                    pSpriteArray1[a][b].Update();
                    pSpriteArray1[a][b].Draw();
                    
                }
        }

        //------------------------------------------------------------------------------------------------------
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            //******
            //bonus landing animation
            //******
            for (int a = 0; a < 3; a++)
            {
                pSprites_BonusLanding[a].Update();
                pSprites_BonusLanding[a].Draw();
            }

            // The HHSR layer is drawn after the bonus landing sprites, so it appears on top of
            // them.
            RenderHHSRBonusLayer();
        }
        #endregion

        #region bonus methods
        //------------------------------------------------------------------------------------------------------
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
            {
                // Bonus 199 is the respin feature. It is queued only when it is not already
                // running and reel 0 is filled with lockable or locked symbols, and it is added
                // before the base adds its own rounds.
                if (GetCurrentBonusID() != 199 &&
                    GetIsReelFilledWithLockables(GetAppropriateReelSet(), 0))
                    {
                        BonusInformation bonus = new BonusInformation();

                        // All presentation flags and times are off or zero, and the payout task
                        // queue is not used for this round.
                        bonus.bHideHUDItems = false;
                        bonus.bNeedsToShowPaylineInfo = false;
                        bonus.bNeedToShowTriggeredText = false;
                        bonus.eTaskType = BonusRoundTasks.BONUS;
                        bonus.iUniqueID = 199;
                        bonus.fTimeToShowTriggered = 0f;
                        bonus.fTimeToTransitionOutOf = 0f;
                        bonus.m_bUsePayoutTaskQueue = false;
                        bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

                        AddBonusToQueue(bonus, theQueue);
                    }

                base.AddPrePayBonusRoundsToQueue(theQueue);
            }

        //------------------------------------------------------------------------------------------------------
        public override void InitBonus()
        {
            base.InitBonus();

            // All animations are queued relative to this moment. Each helper returns the time its
            // sequence ends, so the next step is scheduled after it.
            float fTimeOffset = PhantomUtil.PhantomGetTimeMS();
            bool bIsAdditionalRespinBonus = true;
            if (GetCurrentBonusID() == 199)
            {
                // Clearing the landing flag lets OkayToDoSkillStop allow skill stop while respins
                // spin in states 2 and 3.
                bHHSRFeatureOccuring = false;
                // Cells from the trigger spin are recorded below, so they must not count as new at
                // the first respin check in state 2.
                bNewFireFramesWereAdded = false;

                // The feature starts as an extra-respin bonus and is downgraded if any reel still
                // has a cell that is neither lockable nor locked.
                for (int i = 0; i < iReelCount; i++)
                    if (!GetIsReelFilledWithLockables(GetAppropriateReelSet(), i))
                        bIsAdditionalRespinBonus = false;

                // Normal case: flames are built for newly landed cells only, Flamey runs across,
                // and after a 1000 ms gap Flamey reappears. The timer holds state 4 until that
                // sequence ends.
                if (!bIsAdditionalRespinBonus)
                {
                    m_bDoingSkillStop = false;
                    // Both respins are spent by state 4 in UpdateBonus: the first spin takes this
                    // from 2 to 1, and the second from 1 to 0.
                    iRespinsRemaining = 2;
                    StopHHSRSpinSounds();

                    PopulateFireReelSprites(fTimeOffset, false);
                    fTimeOffset = MakeFlameyRunAcrossReels(fTimeOffset);

                    fTimeOffset += 1000f;
                    fTimeOffset = MakeFlameyAppear(fTimeOffset);

                    m_eSubGameState = 4;

                    if (!bInstaSpinsEnabled)
                        pSprite_RespinTimer.QueueDummyAction(fTimeOffset, 1f);
                }
                else
                {
                    // Every reel is already filled, so no respin is needed. All locked cells are
                    // redrawn, and the timer leads to wrap-up state 5, 1000 ms after Flamey's run.
                    StopHHSRSpinSounds();

                    PopulateFireReelSprites(fTimeOffset, true);
                    fTimeOffset = MakeFlameyRunAcrossReels(fTimeOffset);

                    if (!bInstaSpinsEnabled)
                        pSprite_RespinTimer.QueueDummyAction(fTimeOffset + 1000f, 1f);
                    m_eSubGameState = 5;
                }
            }
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual void StopAmbientSoundsForHHSR()
        {
            // Free-spin music is faded out only during free spins; RestartAmbientSoundsForHHSR
            // fades it back in when the feature ends.
            if (IsDoingFreeSpins)
                pSlotCelebrationManager.FadeOutFreeSpinMusic(1f, 0);
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual void RestartAmbientSoundsForHHSR()
        {
            // Music comes back only during free spins, and only while the total win is still zero.
            if (IsDoingFreeSpins && GetTotalWinAmount() == 0L)
                pSlotCelebrationManager.FadeInFreeSpinMusic(1f);
        }

        //------------------------------------------------------------------------------------------------------
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            
            int x, y, z;
            string strDashMessage = string.Empty;
            // States change only when the respin timer has no pending actions, so each state waits
            // for the animations the previous state scheduled.
            float fTimeOffset = PhantomUtil.PhantomGetTimeMS();
            if (GetCurrentBonusID() == 199)
            {
                //******
                //update respin timer for job scheduling
                //******
                pSprite_RespinTimer.Update();
                if (pSprite_RespinTimer.ActionsComplete())
                {
                    // Recomputed on every step: true when every reel is filled with lockable or
                    // locked symbols.
                    bool bIsAdditionalRespinBonus = true;
                    for (y = 0; y < iReelCount; y++)
                        if (!GetIsReelFilledWithLockables(GetAppropriateReelSet(), y))
                            bIsAdditionalRespinBonus = false;

                    // State 4 starts a respin of every reel that is not yet filled.
                    if (m_eSubGameState == 4)
                    {
                        SpinNonLockedReels();
                        // With insta spins, each active reel set's HandleReelLandedEvent is called
                        // for every reel at once, so new lockable cells are recorded without
                        // waiting for reels to stop.
                        if (bInstaSpinsEnabled)
                        {
                            for (x = 0; x < pListReelSets.Size(); x++)
                                if (pListReelSets.At(x).GetIsActive())
                                    for (y = 0; y < pListReelSets.At(x).GetNumberOfReels(); y++)
                                        pListReelSets.At(x).HandleReelLandedEvent(y);
                        }
                        m_bDoingSkillStop = false;
                        iRespinsRemaining--;

                        // Example: InitBonus sets the count to 2. The first respin leaves 1, shows
                        // "2 Respins Remaining" and moves to state 2; the next leaves 0, shows
                        // "Last Respin" and moves to state 3. Any other count broadcasts an empty
                        // message and stays in state 4.
                        if (iRespinsRemaining == 1)
                        {
                            strDashMessage = "2 Respins Remaining";
                            m_eSubGameState = 2;    
                        }
                        else if (iRespinsRemaining == 0)
                        {
                            strDashMessage = "Last Respin";
                            m_eSubGameState = 3;
                        }
                        SlotEventDispatcher.Broadcast(new SlotEventSetDashText(strDashMessage));
                    }
                    else if (m_eSubGameState == 2 && !AreAnyReelsSpinning())
                    {
                        // State 2 waits until no reel is spinning. If the respin filled every
                        // reel, the feature wraps up; otherwise one more respin follows, with the
                        // Flamey sequence only when new cells locked.
                        StopHHSRSpinSounds();
                        if (bIsAdditionalRespinBonus)
                        {
                            PopulateFireReelSprites(fTimeOffset, true);
                            fTimeOffset = MakeFlameyRunAcrossReels(fTimeOffset);

                            if (!bInstaSpinsEnabled)
                                pSprite_RespinTimer.QueueDummyAction(fTimeOffset + 1000f, 1f);
                            m_eSubGameState = 5;
                        }
                        else if (bNewFireFramesWereAdded)
                        {
                            // New cells landed: their flames are drawn and Flamey replays, then
                            // state 4 spends the last respin once the timer runs out.
                            m_eSubGameState = 4;

                            PopulateFireReelSprites(fTimeOffset, false);
                            fTimeOffset = MakeFlameyRunAcrossReels(fTimeOffset);

                            fTimeOffset += 1000f;

                            fTimeOffset = MakeFlameyAppear(fTimeOffset);

                            if (!bInstaSpinsEnabled)
                                pSprite_RespinTimer.QueueDummyAction(fTimeOffset + 1000f, 1f);
                            bNewFireFramesWereAdded = false;
                        }
                        else
                        {
                            // No new cells: only a timer gap, 2000 ms from now, before the last
                            // respin.
                            m_eSubGameState = 4;
                            fTimeOffset += 1000f;

                            if (!bInstaSpinsEnabled)
                                pSprite_RespinTimer.QueueDummyAction(fTimeOffset + 1000f, 1f);
                            bNewFireFramesWereAdded = false;
                        }
                    }
                    else if (m_eSubGameState == 3 && !AreAnyReelsSpinning())
                    {
                        // After the last respin, every locked cell is redrawn and newly landed
                        // ones are recorded, whether or not the reels filled, and then the feature
                        // wraps up.
                        StopHHSRSpinSounds();
                        PopulateFireReelSprites(fTimeOffset, true);
                        fTimeOffset = MakeFlameyRunAcrossReels(fTimeOffset);

                        if (!bInstaSpinsEnabled)
                            pSprite_RespinTimer.QueueDummyAction(fTimeOffset + 1000f, 1f);
                        m_eSubGameState = 5;
                    }
                    else if (m_eSubGameState == 5)
                    {
                        // Wrap-up: flames and overlays are hidden, and each recorded symbol is
                        // written back into the reel set at its row and reset to -1. This happens
                        // before CheckPayoutStatus, and the next trigger starts from empty cells.
                        pList_FireReelSprites.Clear();
                        PhantomSprite[][] pSpriteArray = GetLockedOverlaySprites(GetAppropriateReelSet());
                        for (y = 0; y < iReelCount; y++)
                            for (z = 0; z < iRowCount; z++)
                            {
                                // Pending fades are dropped first; otherwise a fade still in the
                                // queue could change the overlay after it is hidden.
                                pSpriteArray[y][z].ClearActionsQueue();
                                pSpriteArray[y][z].SetFadeLevel(0f);
                                if (iLockedSymbols[y][z] != -1)
                                {
                                    pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(y, z + 1, iLockedSymbols[y][z]);
                                    iLockedSymbols[y][z] = -1;
                                }
                            }
                        bHasAnimatedFlameyExit = false;
                        m_eSubGameState = 0;
                        // With insta spins, the bonus win comes from GetDummyTotalWinAmount before
                        // the payout check.
                        if (bInstaSpinsEnabled)
                            m_i64BonusWinAmount = GetDummyTotalWinAmount();
                        CheckPayoutStatus();
                        RestartAmbientSoundsForHHSR();
                    }
                }
            }
        }

        //------------------------------------------------------------------------------------------------------
        public override void RenderSymbolOverlayLayer()
        {
            // Flame sprites are drawn before the base overlay layer, so base overlays appear above
            // them.
            for (int a = 0; a < pList_FireReelSprites.Count; a++)
            {
                pList_FireReelSprites.At(a).Update();
                pList_FireReelSprites.At(a).Draw();

            }
            base.RenderSymbolOverlayLayer();
        }

        //------------------------------------------------------------------------------------------------------
        public void RenderHHSRBonusLayer()
        {
            // The Flamey timer is updated but never drawn. When its actions complete and reel 0
            // has stopped, the landing flag is cleared at the end of this method.
            pSprite_FlameyTimer.Update();
            pSprite_HotHotTransition.Update();
            pSprite_HotHotTransition.Draw();

            if (HydraReelSlotGame.CONFIG_UsingInGameDashboard)
            {
                pSprite_FireMeterLeft.Update();
                pSprite_FireMeterLeft.Draw();

                pSprite_FireMeterRight.Update();
                pSprite_FireMeterRight.Draw();
            }

            for (int a = 0; a < 3; a++)
            {
                pSprites_FlameyAnimations[a].Update();
                pSprites_FlameyAnimations[a].Draw();
            }

            if (pSprite_FlameyTimer.ActionsComplete() && bHHSRFeatureOccuring &&
                pListReelSets.At(GetAppropriateReelSet()).IsReelDoneSpinning(0))
                bHHSRFeatureOccuring = false;
        }
        #endregion

        #region reel/symbol event methods
        //------------------------------------------------------------------------------------------------------
        public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
        {
            float fTimeOffset = PhantomUtil.PhantomGetTimeMS();
            int y, z;
            int iNumberOfFireSetsPresent = 0;

            // In the base game, a reel 0 that lands filled with lockables announces the respins
            // and starts Flamey. State 1 marks this until InitBonus replaces it with 4 or 5.
            if (GetCurrentBonusID() != 199 && iReelID == 0 &&
                    GetIsReelFilledWithLockables(iReelSetID, iReelID))
            {
                string strDashMessage = "Respins Awarded!";
                SlotEventDispatcher.Broadcast(new SlotEventSetDashText(strDashMessage));

                m_eSubGameState = 1;

                MakeFlameyAppear(fTimeOffset);
                if (!bInstaSpinsEnabled)
                {
                    StopStoryboardMusic(250f);
                    // Plays the sample that GetHHSRSpinSound maps to four spinning reels.
                    GetHHSRSpinSound(4).Play();
                }
                StopAmbientSoundsForHHSR();
            }

            // Counts cells on this reel that show a lockable symbol and are not yet recorded; any
            // such cell sets bNewFireFramesWereAdded for UpdateBonus.
            for (z = 0; z < iRowCount; z++)
                if (GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(iReelID,
                    z + 1).GetIndex()) && iLockedSymbols[iReelID][z] == -1)
                {
                    bNewFireFramesWereAdded = true;
                    iNumberOfFireSetsPresent++;
                }

            // Once reel 0 is filled, each later reel plays a landing sound chosen by how many new
            // lockable cells it shows.
            if (iReelID > 0 && GetIsReelFilledWithLockables(iReelSetID, 0))
                PlayLockableSymbolsLandingSound(iNumberOfFireSetsPresent);

            if (m_bDoingAnticipation)
                StopReelAnticipation(iReelSetID, iReelID);
            // Stops only the first reel to the right that is still spinning, so reels stop one
            // after another from left to right as each landing triggers the next.
            if (iReelID < iNumberOfReels - 1)
                for (y = iReelID + 1; y < iNumberOfReels; y++)
                    if (pListReelSets[iReelSetID].IsReelSpinning(y))
                    {
                        pListReelSets[iReelSetID].StopReel(y, fBaseReelStopTime);
                        break;
                    }
            HandlePossibilityOfBonusSymbolLanding(iReelSetID, iReelID);
            PlayReelStop();
        }

        protected override void PlayReelStop()
        {
            // The reel stop sound is skipped with insta spins.
            if (!bInstaSpinsEnabled)
                assetMap_HydraBase.pSample_reelstop.Play();
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual void PlayLockableSymbolsLandingSound(int iLockedSymbolCount)
        {
            // The sample index is the count minus one: for example, 3 new cells play sample 2. A
            // count of zero, or one larger than the sample array's length, plays nothing.
            if (assetMap_HHSR.pSamples_LockableLandingSound.Length >= iLockedSymbolCount &&
                    iLockedSymbolCount > 0 && !bInstaSpinsEnabled)
                assetMap_HHSR.pSamples_LockableLandingSound[iLockedSymbolCount - 1].Play();
        }

        //------------------------------------------------------------------------------------------------------
        protected float MakeFlameyAppear(float fTime)
        {
            // Crossfades Flamey stage 0 into stage 1 at 1062.5 ms after fTime and queues a timer
            // action at that moment. Returns fTime + 1062.5, or fTime unchanged with insta spins,
            // so callers' schedules carry no Flamey delay.
            if (!bInstaSpinsEnabled)
            {
                pSprites_FlameyAnimations[0].QueueFade(fTime, 0f, 1f, 1f);
                pSprites_FlameyAnimations[0].QueueStartAnimation(fTime);
                pSprites_FlameyAnimations[0].QueuePlaySound(fTime, assetMap_HHSR.pSample_CharacterSpinv5);
                fTime += 1062.5f;
                pSprites_FlameyAnimations[0].QueueFade(fTime, 1f, 0f, 1f);
                pSprites_FlameyAnimations[1].QueueFade(fTime, 0f, 1f, 1f);
                pSprites_FlameyAnimations[1].QueueStartAnimation(fTime);
                pSprite_FlameyTimer.QueueDummyAction(fTime, 1f);
            }
            return fTime;
        }

        //------------------------------------------------------------------------------------------------------
        protected float MakeFlameyRunAcrossReels(float fTime)
        {
            // Fades stage 1 out and stage 2 in at fTime with two flame sounds, then fades stage 2
            // out 500 ms later. Returns fTime + 500, or fTime unchanged with insta spins.
            if (!bInstaSpinsEnabled)
            {
                pSprites_FlameyAnimations[1].QueueStopAnimation(fTime);
                pSprites_FlameyAnimations[1].QueueFade(fTime, 1f, 0f, 1f);
                pSprites_FlameyAnimations[2].QueueStartAnimation(fTime);
                pSprites_FlameyAnimations[2].QueueFade(fTime, 0f, 1f, 1f);
                pSprites_FlameyAnimations[2].QueuePlaySound(fTime, assetMap_HHSR.pSample_CharacterFlame);
                pSprites_FlameyAnimations[2].QueuePlaySound(fTime, assetMap_HHSR.pSample_FlameForReel2_5);
                fTime += 500f;
                pSprites_FlameyAnimations[2].QueueStopAnimation(fTime);
                pSprites_FlameyAnimations[2].QueueFade(fTime, 1f, 0f, 1f);
            }
            return fTime;
        }

        //------------------------------------------------------------------------------------------------------
        protected void PopulateFireReelSprites(float fTime, bool bUsePreviousLockedSymbols)
        {
            int x, y;
            int iNumberOfTiles = 0;
            bool bIsStackLockableSymbol = false;
            bool bIsStackNewSymbol = false;
            bool bIsFilled = false;
            PhantomSprite pFireReelTopSprite = new PhantomSprite();
            PhantomSprite[][] pSpriteArray = GetLockedOverlaySprites(GetAppropriateReelSet());

            // The list is rebuilt from scratch on each call, so flame sprites from earlier calls
            // are dropped.
            pList_FireReelSprites.Clear();
            
            // Walks each reel top to bottom, grouping consecutive cells that are either lockable
            // on screen or already locked into runs. A run closes at the last row, or at the first
            // cell that is neither, and gets one flame sprite sized by its length.
            for (x = 0; x < iReelCount; x++)
            {
                for (y = 0; y < iRowCount; y++)
                {
                    if (GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(x, y + 1).
                        GetIndex()) || iLockedSymbols[x][y] != -1)
                    {
                        bIsStackLockableSymbol = true;
                        // bIsFilled tracks whether the current cell belongs to a run; when it is
                        // false, any run still open is closed below.
                        bIsFilled = true;
                        // When bUsePreviousLockedSymbols is true, every stacked cell is faded in
                        // again with its stored tile, and newly landed cells are recorded first. When it is false,
                        // only newly landed cells are recorded and faded in.
                        if (iLockedSymbols[x][y] == -1 || bUsePreviousLockedSymbols)
                        {
                            // A newly landed cell records the symbol index shown there, and that
                            // index also selects the overlay tile.
                            if (iLockedSymbols[x][y] == -1)
                                iLockedSymbols[x][y] = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(x,
                                    y + 1).GetIndex();
                            pSpriteArray[x][y].SetCurrentTile(iLockedSymbols[x][y]);
                            if (!bInstaSpinsEnabled)
                                pSpriteArray[x][y].QueueFade(fTime, 0f, 1f, 1f);
                            // Marks the run as holding a cell faded in during this call, which
                            // decides whether its flame animates.
                            bIsStackNewSymbol = true;
                        }
                        iNumberOfTiles++;
                    }
                    else
                        bIsFilled = false;

                    if (bIsStackLockableSymbol)
                        if (y == iRowCount - 1 || !bIsFilled)
                        {
                            pFireReelTopSprite = new PhantomSprite();
                            // The tile map is chosen by run length: a run of 1 to 4 cells uses
                            // FlameReels entry 0 to 3.
                            pFireReelTopSprite.CreateFromAnimatingTileMap(assetMap_HHSR.pAnimTileMaps_FlameReels[iNumberOfTiles - 1]);
                            // Starts from the midpoint of row 3 of reel x in reel set 0. If a
                            // non-matching cell at y closed the run, y is reduced by the symbol
                            // height at image row y times (4 - y). A run in cells 0 and 1 closed
                            // at y = 2 moves by two symbol heights; a run ending on the last row
                            // keeps the base point.
                            PhantomPoint symbolMidPoint = GetSymbolMidPosition(0, x, 3);
                            if (!bIsFilled)
                                symbolMidPoint.y -= pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(x, y).GetSymbolHeight() *
                                                        (4 - y);
                            // With asset spacing compensation, y is reduced by a further 10/720.
                            symbolMidPoint.y -= (HydraReelSlotGame.CONFIG_CompensateForAssetSpacing ? 10f / 720f : 0f);
                            pFireReelTopSprite.SetMidPosition(symbolMidPoint);
                            // Runs containing a newly faded-in cell play their flame animation;
                            // runs made only of earlier locks show fixed tile 17.
                            if (bIsStackNewSymbol)
                            {
                                if (!bInstaSpinsEnabled)
                                    pFireReelTopSprite.QueueStartAnimation(fTime);
                            }
                            else
                                pFireReelTopSprite.SetCurrentTile(17);

                            pList_FireReelSprites.Add(pFireReelTopSprite);
                            // Counters reset so the next run starts fresh. Every open run closes
                            // by the last row, so no run spans two reels.
                            iNumberOfTiles = 0;
                            bIsStackLockableSymbol = false;
                            bIsStackNewSymbol = false;
                        }
                }
            }
        }

        //------------------------------------------------------------------------------------------------------
        public virtual void SpinNonLockedReels()
        {
            bool bNoAnticipationSetAssigned = true;
            int x, y;
            int numberOfSpinningReels = 0;
            // In each active reel set, every reel not filled with lockable or locked symbols is
            // spun. The first such reel also gets anticipation and an anticipation stop delay, and
            // HandleReelLandedEvent stops the later reels in turn.
            for (x = 0; x < pListReelSets.Count; x++)
            {
                // The insta spin flag is copied into every reel set, active or not, before any
                // spinning.
                pListReelSets[x].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets.At(x).GetIsActive())
                    for (y = 0; y < iReelCount; y++)
                    {
                        if (!GetIsReelFilledWithLockables(x, y))
                        {
                            pListReelSets.At(x).SpinReel(y, PhantomUtil.PhantomGetTimeMS(), mathModel);
                            numberOfSpinningReels++;
                            if (bNoAnticipationSetAssigned)
                            {
                                bNoAnticipationSetAssigned = false;
                                DoReelAnticipation(x, y);
                                pListReelSets.At(x).StopReel(y, GetAnticipationStopDelay());
                            }
                        }
                    }
            }
            // The spin sample follows the number of reels spun across all active sets, as mapped
            // by GetHHSRSpinSound.
            if (!bInstaSpinsEnabled)
                GetHHSRSpinSound(numberOfSpinningReels).Play();
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual PhantomSample GetHHSRSpinSound(int iNumberOfReelsSpinning)
        {
            // One reel maps to the 05_sec sample, two to 11_sec, and three or four to 16_sec; any
            // other count returns null.
            switch (iNumberOfReelsSpinning)
            {
                case 1: return assetMap_HHSR.pSample_HHSR_RESPIN_05_sec;
                case 2: return assetMap_HHSR.pSample_HHSR_RESPIN_11_sec;
                case 3: return assetMap_HHSR.pSample_HHSR_RESPIN_16_sec;
                case 4: return assetMap_HHSR.pSample_HHSR_RESPIN_16_sec;
                default: return null;
            }
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual void StopHHSRSpinSounds()
        {
            // Plays the respin end sample and stops all three respin loops; does nothing with
            // insta spins.
            if (!bInstaSpinsEnabled)
            {
                assetMap_HHSR.pSample_HHSR_RESPIN_END.Play();
                assetMap_HHSR.pSample_HHSR_RESPIN_05_sec.Stop();
                assetMap_HHSR.pSample_HHSR_RESPIN_11_sec.Stop();
                assetMap_HHSR.pSample_HHSR_RESPIN_16_sec.Stop();
            }
        }

        //------------------------------------------------------------------------------------------------------
        protected override void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
            {
                float fTimeOffset = PhantomUtil.PhantomGetTimeMS();

                // When reel 0 is filled (during a respin or a trigger spin), bonus symbols are
                // ignored and anticipation moves to the next reel still spinning.
                if (GetIsReelFilledWithLockables(iSetID, 0))
                {
                    if (iReelID <= iNumberOfReels - 1)
                        for (int iReelIndex = iReelID + 1; iReelIndex < iNumberOfReels; iReelIndex++)
                            if (pListReelSets[iSetID].IsReelSpinning(iReelIndex))
                            {
                                DoReelAnticipation(iSetID, iReelIndex);
                                break;
                            }
                }
                else
                {
                    // Otherwise, bonus symbols count only when adjacent from reel 0:
                    // iNumberOfBonusSymbolsLanded equals iReelID + 1 only if every earlier reel
                    // showed one. For example, bonuses on reels 0 and 1 give a count of 2 at reel
                    // 1, which starts anticipation on reel 2.
                    if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
                    {
                        iNumberOfBonusSymbolsLanded++;

                        if (iNumberOfBonusSymbolsLanded == iReelID + 1)
                        {
                            PlayBonusLanding(iSetID, iReelID);

                            // The landing sprite for this count is centred on the row holding the
                            // bonus symbol, faded in now and faded out 750 ms later.
                            int y = pListReelSets.At(GetAppropriateReelSet()).GetSymbolRowOnReel(iReelID,
                                                                                            GetBonusSymbolIndex());
                            pSprites_BonusLanding[iNumberOfBonusSymbolsLanded - 1].SetMidPosition(
                                pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, y));
                            if (!bInstaSpinsEnabled)
                            {
                                pSprites_BonusLanding[iNumberOfBonusSymbolsLanded - 1].QueueFade(fTimeOffset, 0f, 1f, 1f);
                                pSprites_BonusLanding[iNumberOfBonusSymbolsLanded - 1].QueueStartAnimation(fTimeOffset);
                            }
                            fTimeOffset += 750f;
                            if (!bInstaSpinsEnabled)
                                pSprites_BonusLanding[iNumberOfBonusSymbolsLanded - 1].QueueFade(fTimeOffset, 1f, 0f, 1f);

                            if (iNumberOfBonusSymbolsLanded == 2)
                                DoReelAnticipation(iSetID, iReelID + 1);
                        }
                    }
                    else if (iReelID == 2 && iNumberOfBonusSymbolsLanded == 2)
                    {
                        // When reel 2 lands without a bonus after two adjacent ones, the enhanced
                        // anticipation end sound plays.
                        if (!bInstaSpinsEnabled)
                            assetMap_HHSR.pSample_Anticipation_Enhanced_End.Play();
                    }
                }
            }

        //------------------------------------------------------------------------------------------------------
        protected override PhantomSample GetAnticipationSound()
        {
            return assetMap_HHSR.pSample_Anticipation_Enhanced;
        }

        //------------------------------------------------------------------------------------------------------
        protected override void PlayBonusLanding(int iSetID, int iReelID)
        {
            // The sample index is the reel id; a reel beyond the trigger sample array plays
            // nothing.
            if (assetMap_HHSR.pSamples_BonusTriggers.Length > iReelID && !bInstaSpinsEnabled)
                assetMap_HHSR.pSamples_BonusTriggers[iReelID].Play();
        }

        //------------------------------------------------------------------------------------------------------
        protected override bool GameDoesAdjacentBonusTriggers()
        {
            // Makes HandlePossibilityOfBonusSymbolLanding's rule apply: bonus symbols must land on
            // adjacent reels starting at reel 0.
            return true;
        }

        //------------------------------------------------------------------------------------------------------
        protected override void DoReelAnticipation(int iSetID, int iReelID)
        {
            // The HHSR anticipation applies only while reel 0 is filled; otherwise the base
            // anticipation runs.
            if (GetIsReelFilledWithLockables(iSetID, 0))
            {
                // Skipped with insta spins or during a skill stop. Otherwise the reel shows the
                // full-reel anticipation sprite and is stopped with the anticipation delay.
                if (!bInstaSpinsEnabled && !m_bDoingSkillStop && iReelID <= iNumberOfReels - 1)
                {
                    float fTimeOffset = PhantomUtil.PhantomGetTimeMS();

                    // While this is set, HandleReelLandedEvent calls StopReelAnticipation for each
                    // landing reel.
                    m_bDoingAnticipation = true;

                    pSprites_FullReelAnticipation[iReelID].SetFadeLevel(1f);
                    pSprites_FullReelAnticipation[iReelID].SetMidPositionXY(
                        GetRectForReel(GetAppropriateReelSet(), iReelID).Center().x, 
                        GetRectForReel(GetAppropriateReelSet(), iReelID).Center().y + GetAnticipationYOffset());

                    pSprites_FullReelAnticipation[iReelID].QueueStartAnimation(fTimeOffset);

                    pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay());
                }
            }
            else
                base.DoReelAnticipation(iSetID, iReelID);
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual bool GetIsReelFilledWithLockables(int iReelSetID, int iReelID)
        {
            int x;
            // A reel counts as filled only if every row is lockable on screen or already recorded
            // in iLockedSymbols; a single other cell makes the result false.
            bool bIsFilled = true;
            for (x = 0; x < iRowCount; x++)
                if (!GetIsSymbolLockable(pListReelSets.At(iReelSetID).GetHydraSymbolImage(iReelID, x + 1).GetIndex()) &&
                   iLockedSymbols[iReelID][x] == -1)
                    bIsFilled = false;
            return bIsFilled;
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual bool GetIsSymbolLockable(int iSymbolIndex)
        {
            // No symbol locks by default, so a subclass must override this before any reel can
            // count as filled.
            return false;
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual PhantomTileMap GetLockedSymbolTileMap(int iSetID)
        {
            // Subclasses supply the overlay tile map for each reel set; tiles within it are chosen
            // by symbol index.
            return null;
        }
        #endregion

        //------------------------------------------------------------------------------------------------------
        public override void UpdateGame()
        {
            UpdateSlot();
            long lCelebrationValue = 0;
            if (pSlotCelebrationManager != null) lCelebrationValue = pSlotCelebrationManager.GetCurrentValue();

            // While bonus 199 runs, three of the boolean arguments are forced true whatever the
            // render or game state.
            SlotEventDispatcher.Broadcast(new SlotEventDashInfo(
                m_iPaylinesBetCount,
                m_iBetPerLine,
                GetTotalBetAmount(true),
                m_iCredits,
                lCelebrationValue,
                m_iNumberOfFreeSpins,
                (!bInputDisabled && m_eRenderState == RenderStates.RUNNING) || (GetCurrentBonusID() == 199),
                (m_eRenderState == RenderStates.RUNNING) || (GetCurrentBonusID() == 199),
                false,
                m_strEncouragementText,
                !m_bDoingSkillStop,
                !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS,
                m_eGameState == GameStates.SPINNING_REELS || GetCurrentBonusID() == 199,
                m_iNumberOfPaylines,
                false));

            // The transition text sprite is only updated here, each frame.
            pSprite_TransitionText.Update();
        }

        //------------------------------------------------------------------------------------------------------
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            int x;
            // Checks the four rows reel 0 will show after this spin; stops past iMaxReelStop wrap
            // back to the start. For example, with iMaxReelStop 50 and iFinalReelStop 48, the rows
            // read stops 49, 0, 1 and 2.
            int iMaxReelStop = pListReelSets.At(GetAppropriateReelSet()).GetReel(0).iMaxReelStop;
            int iFinalReelStop = pListReelSets.At(GetAppropriateReelSet()).GetReel(0).iFinalReelStop;
            bool bIsAHHSRFeatureLanding = true;

            for (x = 0; x < iRowCount; x++)
                if (iFinalReelStop + 1 + x >= iMaxReelStop)
                {
                    if (!GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetReel(0).
                            GetSymbolIDAtReelStop(iFinalReelStop + 1 + x - iMaxReelStop)))
                        bIsAHHSRFeatureLanding = false;
                }
                else
                    if (!GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetReel(0).
                        GetSymbolIDAtReelStop(iFinalReelStop + 1 + x)))
                        bIsAHHSRFeatureLanding = false;

            // Only a reel 0 full of lockables sets the flag; this method never clears it.
            if(bIsAHHSRFeatureLanding)
                    bHHSRFeatureOccuring = true;

        }

        //------------------------------------------------------------------------------------------------------
        public override bool OkayToDoSkillStop()
        {
            bool bSuperStop = base.OkayToDoSkillStop();

            // Skill stop is refused while a trigger spin lands. In bonus 199, with no skill stop
            // in progress, it is allowed during states 2 and 3; otherwise the base answer stands.
            if (bHHSRFeatureOccuring)
                bSuperStop = false;
            
            else if (GetCurrentBonusID() == 199 && !m_bDoingSkillStop)
                if (m_eSubGameState == 2 || m_eSubGameState == 3)
                    bSuperStop = true;

            return bSuperStop;
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual int GetBonusSymbolIndex()
        {
            // No bonus symbol by default; a subclass supplies the index used to find the row where
            // a bonus landed.
            return -1;
        }

        //------------------------------------------------------------------------------------------------------
        protected virtual PhantomSprite[][] GetLockedOverlaySprites(int iSetID)
        {
            // Only sets 0 and 1 exist, as built in InitPhantomSprites.
            return pSprites_LockedSymbolOverlay[iSetID];
        }

        #region InstaSpin Functionality
        /// <summary>
        /// When bTestBaseGameOnly is set, an insta spin whose reel 0 lands filled with lockables is
        /// spun again, without a spin-start broadcast, until it no longer does.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            base.InstaSpinReels(bBroadcastSpinStarted);
            //additional clause to protect against random hhsr fires as well as scatters causing spin engine crashes
            while (bTestBaseGameOnly && GetIsReelFilledWithLockables(GetAppropriateReelSet(), 0))
            {
                base.InstaSpinReels(false);
            }
        }
        #endregion

    }
}

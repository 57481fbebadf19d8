/*
 * Abstract base for a five-reel, four-row slot game whose respin feature starts when reel 0 lands
 * completely covered by lockable symbols; subclasses decide which symbol indices are lockable by
 * overriding GetIsSymbolLockable. HandleReelLandedEvent spots the trigger and plays its effects,
 * AddPrePayBonusRoundsToQueue queues the HHSR_WinRespins bonus, and InitBonus records the lockable
 * symbols on screen and starts the respins. UpdateBonus then steps m_eSubGameState through
 * FIRST_SPIN, SECOND_SPIN, LAST_SPIN and ZOOM_TO_PRIZES. Each step waits for the dummy action
 * queued on pSprite_RespinTimer to finish. The shared iLockedSymbols grid holds the symbol index
 * recorded for each locked cell and -1 for a free one. Its row index 0–3 matches reel-set rows
 * 1–4.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.HotHotSuperRespin
{
    public abstract class HydraHHSRSlotGameHD : HydraGPlusFiveByThreeSlotGameHD
    {
        /// <summary>
        /// Asset map for this game's bundle, built in InitAssetBundles; most sprites, sounds and
        /// reel rectangles below read from it, so it must exist before InitBaseGameCoords and
        /// InitPhantomSprites run.
        /// </summary>
        protected HydraHotHotSuperRespinAssetMapHD pAssetMap_HotHotSuperRespin;
        /// <summary>
        /// Reel and row counts that size iLockedSymbols and the overlay grids; the row count
        /// matches the iNumberOfRows value set in InitPreAssetVariables.
        /// </summary>
        protected int iReelCount = 5;
        protected int iRowCount = 4;
        protected PhantomSprite pSprite_AnticipationSprite;
        /// <summary>
        /// Used only as a timer: UpdateBonus never draws it, MakeFlameyAppear queues a dummy action
        /// on it, and RenderHHSRBonusLayer waits for its actions to finish before clearing
        /// bHHSRFeatureOccuring.
        /// </summary>
        protected PhantomSprite pSprite_FlameyTimer = new PhantomSprite();
        protected PhantomSprite pSprite_HotHotTransition = new PhantomSprite();
        protected PhantomSprite pSprite_FireMeterLeft = new PhantomSprite();
        protected PhantomSprite pSprite_FireMeterRight = new PhantomSprite();
        /// <summary>
        /// Fire sprites shown by PopulateFireReelSprites depend on how many adjacent cells in a
        /// reel are lockable; the count selects the particle system, border texture and position.
        /// </summary>
        protected PhantomSprite pSprite_FireMeter;
        protected PhantomSprite pSprite_TransitionText;
        protected PhantomSprite pSprite_ReelFrame;
        protected PhantomSprite[] pSprites_FlameyAnimations = new PhantomSprite[3];
        protected PhantomSprite pSprite_FlameyAppearAndLoop;
        protected PhantomSprite pSprite_FlameyRunOnReels;
        /// <summary>
        /// One landing effect per adjacent bonus symbol, indexed by the landed count minus one in
        /// HandlePossibilityOfBonusSymbolLanding.
        /// </summary>
        protected PhantomSprite[] pSprites_BonusLanding = new PhantomSprite[3];
        /// <summary>
        /// Set to 2 when the respins start; each FIRST_SPIN pass decrements it, and values 1 and 0
        /// move the state to SECOND_SPIN and LAST_SPIN.
        /// </summary>
        protected int iRespinsRemaining;
        /// <summary>
        /// Index of the cheat button, captured right after it is added so its text and colour can
        /// be changed later; -1 until InitCheatWindow runs.
        /// </summary>
        private int iCHEAT_ID_DelayRespin = -1;
        /// <summary>
        /// While true, UpdateBonus returns before starting a FIRST_SPIN respin, so the respin
        /// sequence holds until the cheat is toggled off.
        /// </summary>
        private bool bCHEAT_DelayRespin = false;
        /// <summary>
        /// Holds an HHSRBonusSubgameStates value cast to int; UpdateBonus checks it to pick the
        /// next respin step, and OkayToDoSkillStop reads it as well.
        /// </summary>
        protected int m_eSubGameState;
        /// <summary>
        /// Set by HandleReelLandedEvent when a lockable symbol lands on a cell not yet in
        /// iLockedSymbols; in SECOND_SPIN it decides whether new fire frames and the flamey
        /// animation play before the next respin.
        /// </summary>
        protected bool bNewFireFramesWereAdded;
        /// <summary>
        /// Indexed [reel set][reel][row 0–3]; two sets are built, so GetLockedOverlaySprites
        /// supports set IDs 0 and 1. Each sprite shows a locked symbol's animation over its cell.
        /// </summary>
        protected PhantomSprite[][][] pSprites_LockedSymbolOverlay;
        /// <summary>
        /// One list of fire border sprites per reel, drawn by RenderSymbolOverlayLayer during the
        /// respin bonus and cleared after each spin and at ZOOM_TO_PRIZES.
        /// </summary>
        protected PhantomArrayList<PhantomSprite>[] pList_FireReelBorders;
        /// <summary>
        /// Fire particle sprites for every run of locked cells; PopulateFireReelSprites rebuilds it
        /// from scratch on each call.
        /// </summary>
        protected PhantomArrayList<PhantomSprite> pList_FireReelSprites = new PhantomArrayList<PhantomSprite>();
        /// <summary>
        /// Set after a spin when reel 0's upcoming strip symbols are all lockable, so that skill
        /// stop is refused before the trigger has played; cleared in RenderHHSRBonusLayer and at
        /// the start of the bonus.
        /// </summary>
        protected bool bHHSRFeatureOccuring;
        protected bool bHasAnimatedFlameyExit;
        /// <summary>
        /// Gate for the respin state machine: UpdateBonus only advances once this sprite's queued
        /// dummy action has completed.
        /// </summary>
        protected PhantomSprite pSprite_RespinTimer = new PhantomSprite();
        /// <summary>
        /// Locked symbol index per [reel][row 0–3], or -1 when the cell is free; filled by
        /// PopulateFireReelSprites and SetLockedSymbolsIfAnyInSecondRespin and written back to the
        /// reels at ZOOM_TO_PRIZES.
        /// </summary>
        protected int[][] iLockedSymbols;

        protected HydraHHSRSlotGameHD()
        {
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // Adds a toggle that holds the respin sequence in place; the button index is read
            // straight after adding because GetLastCustomButtonIndex reports the most recent
            // button.
            pCheatWindow.AddCustomCheat("Pause Respins", CHEAT_PauseRespins, true);
            iCHEAT_ID_DelayRespin = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCHEAT_ID_DelayRespin, false);
        }

        private void CHEAT_PauseRespins(ButtonEvent e)
        {
            // Each press flips the pause flag and updates the button's label and colour to match
            // the new state.
            bCHEAT_DelayRespin = !bCHEAT_DelayRespin;
            pCheatWindow.SetCheatText(iCHEAT_ID_DelayRespin, bCHEAT_DelayRespin ? "Un-Pause Respins" : "Pause Respins");
            pCheatWindow.SetCheatTextColor(iCHEAT_ID_DelayRespin, bCHEAT_DelayRespin ? true : false);
        }

        public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Uses the wide bundle when the stage width equals 2496 and the standard bundle
            // otherwise; the dictionary indexer throws if that bundle was not loaded.
            string myBundleName = SlotInfo.StageDimensions.x == 2496 ? "HydraHotHotSuperRespinHDWide.unity3d" : "HydraHotHotSuperRespinHD.unity3d";

            pAssetMap_HotHotSuperRespin = new HydraHotHotSuperRespinAssetMapHD(pLoadedBundles[myBundleName], (int)SlotInfo.StageDimensions.x, (int)SlotInfo.StageDimensions.y);
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Coordinate rect 0 replaces the first base coordinate; the same rect also positions
            // the reel frame in InitPhantomSprites, and rects 1–5 are the reels.
            pList_HydraBaseCoords[0] = pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetNewRect(0);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // Four visible rows instead of the three the parent layout assumes; the row loops in
            // this class run over iRowCount, which is also 4.
            iNumberOfRows = 4;
            m_iFeatureBet = 15;
            m_iLinesPerBet = 2;

            // Every cell starts at -1 (unlocked) before assets load, so the first
            // IsReelFilledWithLockableSymbols call depends only on the symbols on screen.
            iLockedSymbols = new int[iReelCount][];
            for (int iReelIndex = 0; iReelIndex < iReelCount; iReelIndex++)
            {
                iLockedSymbols[iReelIndex] = new int[iRowCount];
                for (int iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                {
                    iLockedSymbols[iReelIndex][iRowIndex] = -1;
                }
            }
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // Sized for five reels; each list is created here so the border loops in
            // RenderSymbolOverlayLayer and SetupPostSpinVariables can run without null checks.
            pList_FireReelBorders = new PhantomArrayList<PhantomSprite>[5];
            for (int i = 0; i < iNumberOfReels; i++)
            {
                pList_FireReelBorders[i] = new PhantomArrayList<PhantomSprite>();
            }
        }

        protected override void InitCoords()
        {
            base.InitCoords();
            // Entries 9 and 13 share one rectangle covering the whole unit area.
            PhantomRect pRect = new PhantomRect(0.0f, 0.0f, 1f, 1f);
            pRects_GPlusFiveByThreeCoords[9] = pRect;
            pRects_GPlusFiveByThreeCoords[13] = pRect;
        }

        public override void InitCelebrations()
        {
            // Every later call casts the manager to the game-specific celebrations type to reach
            // its setters, so this must stay that type.
            pSlotCelebrationManager = new HydraHHSRSlotCelebrationsHD(ShowAsCash);
            ((HydraHHSRSlotCelebrationsHD)pSlotCelebrationManager).AddMainAreaTileMap(assetMap_GPlusFiveByThree.pTileMap_BigWin, assetMap_GPlusFiveByThree.pTileMap_BigWinText, 1, pRects_GPlusFiveByThreeCoords[26], pRects_GPlusFiveByThreeCoords[27]);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_GPlusFiveByThree.pParticleSystem_CoinSpray, 1);
            ((HydraHHSRSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds(assetMap_GPlusSounds.pSample_GPLUSBigWin);
            ((HydraHHSRSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(assetMap_GPlusSounds.pSample_BangUps);
            ((HydraHHSRSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(assetMap_GPlusSounds.pSample_Stingers);

            PhantomPoint pPointForBigAl = new PhantomPoint(0.5f, 0.5f);
            pPointForBigAl.y += 2f / 720f;
            ((HydraHHSRSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinGraphics(pAssetMap_HotHotSuperRespin.pParticleSystem_BigWinAwarded, new PhantomPoint(0.5f, 0.15f));
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
        }

        protected override PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // Reels 0–4 map to coordinate rects 1–5 in the game's coord loader; any other reel ID
            // gets an empty rect at the origin. The set ID is not used.
            switch (iReelID)
            {
                case 0:
                    return pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetNewRect(1);
                case 1:
                    return pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetNewRect(2);
                case 2:
                    return pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetNewRect(3);
                case 3:
                    return pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetNewRect(4);
                case 4:
                    return pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetNewRect(5);
                default:
                    return new PhantomRect(0f, 0f, 0, 0);
            }
        }

        protected override float GetAnticipationYScale()
        {
            // Stretches the anticipation effect vertically to cover the taller four-row reels.
            return 1.25f;
        }

        protected override float GetAnticipationYOffset()
        {
            return -2f / 720f;
        }

        public override HydraSlotCelebrations GetNewSlotCelebrationsInstance()
        {
            return new HydraHHSRSlotCelebrations(ShowAsCash);
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // Swaps the inherited touch-to-start effect for this game's version;
            // DoClickToStartInitial does the same again before showing it.
            pSprite_ClickToContinue.CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_TouchToStart);

            pSprite_AnticipationSprite = new PhantomSprite();
            pSprite_AnticipationSprite.CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_ZeusAnticipationFrame);

            pSprite_HotHotTransition.CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_HHSR_Transition);
            pSprite_HotHotTransition.SetMidPosition(0.5f, 0.5f);
            // The transition effect and its sound are queued to start at once during init, unless
            // insta-spins are on.
            if (!bInstaSpinsEnabled)
            {
                pSprite_HotHotTransition.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                pSprite_HotHotTransition.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_HotHotSuperRespin.pSample_hhp_poof);
            }

            pSprite_FlameyAppearAndLoop = new PhantomSprite();
            pSprite_FlameyAppearAndLoop.CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_FlameyAppearsAndLoops);
            pSprite_FlameyAppearAndLoop.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            pSprite_FlameyRunOnReels = new PhantomSprite();
            pSprite_FlameyRunOnReels.CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_FlameyExits);
            pSprite_FlameyRunOnReels.SetMidPosition(new PhantomPoint(0.5f, 0.5f));

            // One landing sprite per entry in the array, each built from the matching particle
            // system in the asset map.
            for (int i = 0; i < pSprites_BonusLanding.Length; i++)
            {
                pSprites_BonusLanding[i] = new PhantomSprite();
                pSprites_BonusLanding[i].CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_BonusLanding[i]);
            }

            // Two overlay grids are built, one per reel set, each [5 reels][4 rows]. Each sprite
            // sits on its cell's mid position, computed from reel set 0 with a 1-based row, and
            // starts fully transparent until PopulateFireReelSprites fades it in.
            pSprites_LockedSymbolOverlay = new PhantomSprite[2][][];
            pSprites_LockedSymbolOverlay[0] = new PhantomSprite[iReelCount][];
            pSprites_LockedSymbolOverlay[1] = new PhantomSprite[iReelCount][];

            for (int j = 0; j < 2; j++)
            {
                for (int iReelIndex = 0; iReelIndex < iReelCount; iReelIndex++)
                {
                    pSprites_LockedSymbolOverlay[j][iReelIndex] = new PhantomSprite[iRowCount];
                    for (int iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                    {
                        pSprites_LockedSymbolOverlay[j][iReelIndex][iRowIndex] = new PhantomSprite();
                        pSprites_LockedSymbolOverlay[j][iReelIndex][iRowIndex].SetMidPosition(GetSymbolMidPosition(0, iReelIndex, iRowIndex + 1));
                        pSprites_LockedSymbolOverlay[j][iReelIndex][iRowIndex].SetFadeLevel(0f);
                    }
                }
            }

            pSprite_ReelFrame = new PhantomSprite();
            pSprite_ReelFrame.CreateFromPhantomTexture(pAssetMap_HotHotSuperRespin.pTexture_ReelFrame);
            // The frame is centred on coordinate rect 0, the same rect used for the base
            // coordinates.
            pSprite_ReelFrame.SetMidPosition(pAssetMap_HotHotSuperRespin.pCoordLoader_HydraHotHotSuperRespinHD.GetRect(0).Center());

            pSprite_TransitionText = new PhantomSprite();
            pSprite_TransitionText.SetMidPosition(new PhantomPoint(0.5f, 0.3f));
            pSprite_TransitionText.SetFadeLevel(0f);

            pSprite_Retrigger.CreateFromPhantomTexture(pAssetMap_HotHotSuperRespin.pTexture_Retrigger);
            pSprite_Retrigger.SetMidPosition(new PhantomPoint(0.5f, 0.3f));
        }

        protected override void DoClickToStartInitial()
        {
            pSprite_ClickToContinue.CreateFromParticleSystem(pAssetMap_HotHotSuperRespin.pParticleSystem_TouchToStart);
            base.DoClickToStartInitial();
        }

        public override void RenderSymbolsLayer()
        {
            // The frame is drawn before the reels so it sits behind them; the locked overlays are
            // drawn afterwards so they cover the reel symbols in locked cells.
            pSprite_ReelFrame.Update();
            pSprite_ReelFrame.Draw();

            base.RenderSymbolsLayer();

            // The overlay grid belongs to the active reel set; transparent overlays are still
            // updated and drawn every frame.
            PhantomSprite[][] lockedSymbolSprites = GetLockedOverlaySprites(GetAppropriateReelSet());
            for (int iReelIndex = 0; iReelIndex < iReelCount; iReelIndex++)
            {
                for (int iRowIndex = 0; iRowIndex < iRowCount; iRowIndex++)
                {
                    lockedSymbolSprites[iReelIndex][iRowIndex].Update();
                    lockedSymbolSprites[iReelIndex][iRowIndex].Draw();
                }
            }
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            // Fixed at three iterations, matching the size of pSprites_BonusLanding.
            for (int iTriggerIndex = 0; iTriggerIndex < 3; iTriggerIndex++)
            {
                pSprites_BonusLanding[iTriggerIndex].Update();
                pSprites_BonusLanding[iTriggerIndex].Draw();
            }
            pSprite_AnticipationSprite.Update();
            pSprite_AnticipationSprite.Draw();

            RenderHHSRBonusLayer();
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Queues the respin bonus only when it is not already running and reel 0 is fully
            // lockable or locked, and adds it ahead of the rounds the parent class queues.
            if (GetCurrentBonusID() != (int)SlotFeatureIDs.HHSR_WinRespins)
            {
                if (IsReelFilledWithLockableSymbols(GetAppropriateReelSet(), 0))
                {
                    BonusInformation hhspBonus = new BonusInformation();
                    hhspBonus.bHideHUDItems = false;
                    hhspBonus.bNeedsToShowPaylineInfo = false;
                    hhspBonus.bNeedToShowTriggeredText = false;
                    hhspBonus.eTaskType = BonusRoundTasks.BONUS;
                    // The unique ID is what GetCurrentBonusID later returns, which switches the
                    // class into its respin rendering and update paths.
                    hhspBonus.iUniqueID = (int)SlotFeatureIDs.HHSR_WinRespins;
                    hhspBonus.fTimeToShowTriggered = 0;
                    hhspBonus.fTimeToTransitionOutOf = 0;
                    hhspBonus.m_bUsePayoutTaskQueue = false;
                    hhspBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

                    AddBonusToQueue(hhspBonus, theQueue);
                }
            }

            base.AddPrePayBonusRoundsToQueue(theQueue);
        }

        public override void InitBonus()
        {
            base.InitBonus();
            float pInLoopTime = PhantomUtil.PhantomGetTimeMS();

            // Becomes false if any of the five reels has a cell that is neither lockable nor
            // locked; a completely covered screen skips the respins and goes straight to prize
            // collection.
            bool isReelSetFilledWithLockableSymbols = true;

            if (GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_WinRespins)
            {
                bHHSRFeatureOccuring = false;
                bNewFireFramesWereAdded = false;

                for (int i = 0; i < iReelCount; i++)
                {
                    if (!IsReelFilledWithLockableSymbols(GetAppropriateReelSet(), i))
                    {
                        isReelSetFilledWithLockableSymbols = false;
                    }
                }

                if (!isReelSetFilledWithLockableSymbols)
                {
                    m_bDoingSkillStop = false;
                    // Normal path: two respin passes. Timing with insta-spins off, starting at
                    // time T: the run across the reels ends at T+500, a 1000 ms pause moves to
                    // T+1500, and the appear animation returns T+2562.5. That is when the respin
                    // timer releases the first respin.
                    iRespinsRemaining = 2;
                    StopHHSRSpinSounds();
                    // Records every lockable symbol now on screen into iLockedSymbols and fades in
                    // its overlay and fire frame.
                    PopulateFireReelSprites(pInLoopTime, false, false);
                    pInLoopTime = MakeFlameyRunAcrossReels(pInLoopTime);
                    pInLoopTime += 1000f;
                    pInLoopTime = MakeFlameyAppear(pInLoopTime);
                    m_eSubGameState = (int)HHSRBonusSubgameStates.FIRST_SPIN;
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_RespinTimer.QueueDummyAction(pInLoopTime, 1);
                    }
                }
                else
                {
                    StopHHSRSpinSounds();
                    // Full screen: rebuilds the fire frames from the existing locks without
                    // recording new ones. Prize collection then waits until 750 ms after the 500
                    // ms run across the reels, so T+1250 with insta-spins off.
                    PopulateFireReelSprites(pInLoopTime, true, true);
                    pInLoopTime = MakeFlameyRunAcrossReels(pInLoopTime);
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_RespinTimer.QueueDummyAction(pInLoopTime + 750f, 1);
                    }
                    m_eSubGameState = (int)HHSRBonusSubgameStates.ZOOM_TO_PRIZES;
                }
            }
        }

        protected virtual void StopAmbientSoundsForHHSR()
        {
            if (IsDoingFreeSpins)
            {
                pSlotCelebrationManager.FadeOutFreeSpinMusic(1f, 0);
            }
        }

        protected virtual void RestartAmbientSoundsForHHSR()
        {
            // Free-spin music only comes back when nothing has been won yet; otherwise it stays
            // faded out after the respins.
            if (IsDoingFreeSpins && GetTotalWinAmount() == 0)
            {
                pSlotCelebrationManager.FadeInFreeSpinMusic(1f);
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            int i, j, k;
            string pDashString = string.Empty;
            float pInLoopTime = PhantomUtil.PhantomGetTimeMS();

            if (GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_WinRespins)
            {
                pSprite_RespinTimer.Update();
                // Nothing below runs until the timer's queued wait has finished; with insta-spins
                // on no wait is queued.
                if (pSprite_RespinTimer.ActionsComplete())
                {
                    // Stops at the first reel with a cell that is neither lockable nor locked; the
                    // result matters only in SECOND_SPIN.
                    bool isReelSetFilledWithLockableSymbols = true;
                    for (j = 0; j < iReelCount; j++)
                    {
                        if (!IsReelFilledWithLockableSymbols(GetAppropriateReelSet(), j))
                        {
                            isReelSetFilledWithLockableSymbols = false;
                            break;
                        }
                    }

                    if (m_eSubGameState == (int)HHSRBonusSubgameStates.FIRST_SPIN)
                    {
                        // The pause cheat returns here before any state change, so the check
                        // repeats every frame until it is turned off.
                        if (bCHEAT_DelayRespin)
                            return;

                        // Spins only reels without a full column of locks, then resolves the
                        // landing at once when insta-spins are on by firing the landed event for
                        // every reel of each active set.
                        SpinNonLockedReels();

                        if (bInstaSpinsEnabled)
                        {
                            for (i = 0; i < pListReelSets.Size(); i++)
                            {
                                if (pListReelSets.At(i).GetIsActive())
                                {
                                    for (j = 0; j < pListReelSets.At(i).GetNumberOfReels(); j++)
                                    {
                                        pListReelSets.At(i).HandleReelLandedEvent(j);
                                    }
                                }
                            }
                        }

                        m_bDoingSkillStop = false;

                        // Starting from 2: the first pass leaves 1 and moves to SECOND_SPIN; a
                        // later pass leaves 0 and moves to LAST_SPIN. Any other value would
                        // broadcast an empty dash text.
                        iRespinsRemaining--;
                        if (iRespinsRemaining == 1)
                        {
                            pDashString = "2 Respins Remaining";
                            m_eSubGameState = (int)HHSRBonusSubgameStates.SECOND_SPIN;
                        }
                        else if (iRespinsRemaining == 0)
                        {
                            pDashString = "Last Respin";
                            m_eSubGameState = (int)HHSRBonusSubgameStates.LAST_SPIN;
                        }

                        SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pDashString));
                    }
                    else if (m_eSubGameState == (int)HHSRBonusSubgameStates.SECOND_SPIN && !AreAnyReelsSpinning())
                    {
                        // Runs once the reels have stopped. A full screen ends the respins early.
                        // Otherwise the state returns to FIRST_SPIN either way, with the fire
                        // frames and flamey animation replayed only when new lockable symbols
                        // landed.
                        StopHHSRSpinSounds();
                        if (isReelSetFilledWithLockableSymbols)
                        {
                            PopulateFireReelSprites(pInLoopTime, true, true);
                            pInLoopTime = MakeFlameyRunAcrossReels(pInLoopTime);
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_RespinTimer.QueueDummyAction(pInLoopTime + 750f, 1);
                            }
                            m_eSubGameState = (int)HHSRBonusSubgameStates.ZOOM_TO_PRIZES;
                        }
                        else if (bNewFireFramesWereAdded)
                        {
                            m_eSubGameState = (int)HHSRBonusSubgameStates.FIRST_SPIN;
                            // Locks the newly landed symbols. Timing: T+500 run, +1000 pause,
                            // +1062.5 appear, then the timer waits another 750 ms, so the next
                            // respin starts at T+3312.5.
                            PopulateFireReelSprites(pInLoopTime, false, false);
                            pInLoopTime = MakeFlameyRunAcrossReels(pInLoopTime);
                            pInLoopTime += 1000f;
                            pInLoopTime = MakeFlameyAppear(pInLoopTime);
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_RespinTimer.QueueDummyAction(pInLoopTime + 750f, 1);
                            }
                            bNewFireFramesWereAdded = false;
                        }
                        else
                        {
                            m_eSubGameState = (int)HHSRBonusSubgameStates.FIRST_SPIN;
                            // No new locks: just a 1000 + 750 ms pause before the next respin.
                            pInLoopTime += 1000f;
                            if (!bInstaSpinsEnabled)
                            {
                                pSprite_RespinTimer.QueueDummyAction(pInLoopTime + 750f, 1);
                            }
                            bNewFireFramesWereAdded = false;
                        }
                    }
                    else if (m_eSubGameState == (int)HHSRBonusSubgameStates.LAST_SPIN && !AreAnyReelsSpinning())
                    {
                        StopHHSRSpinSounds();
                        // If we landed a new symbol in the second respin, lock it now.
                        SetLockedSymbolsIfAnyInSecondRespin();
                        // bLastRespin is true, so no new overlays are created or faded in; only
                        // the fire emitters and borders are rebuilt.
                        PopulateFireReelSprites(pInLoopTime, true, true);
                        pInLoopTime = MakeFlameyRunAcrossReels(pInLoopTime);
                        if (!bInstaSpinsEnabled)
                        {
                            pSprite_RespinTimer.QueueDummyAction(pInLoopTime + 750f, 1);
                        }
                        m_eSubGameState = (int)HHSRBonusSubgameStates.ZOOM_TO_PRIZES;
                    }
                    else if (m_eSubGameState == (int)HHSRBonusSubgameStates.ZOOM_TO_PRIZES)
                    {
                        // Clears the fire and hides the overlays at once, since the fade has zero
                        // duration. Each locked index is then written back into the reel set at
                        // row k+1, so the payout evaluates the locked symbols, and the cell is
                        // reset to -1 for the next trigger.
                        pList_FireReelSprites.Clear();
                        PhantomSprite[][] pLocalSprites = GetLockedOverlaySprites(GetAppropriateReelSet());
                        for (j = 0; j < iReelCount; j++)
                        {
                            pList_FireReelBorders[j].Clear();
                            for (k = 0; k < iRowCount; k++)
                            {
                                pLocalSprites[j][k].ClearActionsQueue();
                                pLocalSprites[j][k].QueueFade(pInLoopTime, pLocalSprites[j][k].GetFadeLevel(), 0.0f, 0.0f);
                                if (iLockedSymbols[j][k] != -1)
                                {
                                    pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(j, k + 1, iLockedSymbols[j][k]);
                                    iLockedSymbols[j][k] = -1;
                                }
                            }
                        }

                        bHasAnimatedFlameyExit = false;

                        m_eSubGameState = (int)HHSRBonusSubgameStates.OFF;

                        if (bInstaSpinsEnabled)
                        {
                            // With insta-spins on, the bonus win is taken from the dummy total win
                            // amount.
                            m_i64BonusWinAmount = GetDummyTotalWinAmount();
                        }

                        // SetupParticleOverlays is an empty hook for subclasses and runs before
                        // the payout check.
                        SetupParticleOverlays();
                        CheckPayoutStatus();
                        RestartAmbientSoundsForHHSR();
                    }
                }
            }
        }

        protected virtual void SetupParticleOverlays()
        {
        }

        public override void RenderSymbolOverlayLayer()
        {
            if (GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_WinRespins)
            {
                // Borders are drawn before fire particles so the flames appear on top, and both
                // are drawn before the parent class's overlay layer.
                for (int h = 0; h < pList_FireReelBorders.Length; h++)
                {
                    for (int j = 0; j < pList_FireReelBorders[h].Size(); j++)
                    {
                        pList_FireReelBorders[h].At(j).Update();
                        pList_FireReelBorders[h].At(j).Draw();
                    }
                }

                for (int i = 0; i < pList_FireReelSprites.Count; i++)
                {
                    pList_FireReelSprites.At(i).Update();
                    pList_FireReelSprites.At(i).Draw();
                }
            }
            base.RenderSymbolOverlayLayer();
        }

        public void RenderHHSRBonusLayer()
        {
            // The timer sprite is only updated, never drawn; the transition is drawn in every
            // state, the flamey sprites only during the respin bonus.
            pSprite_FlameyTimer.Update();

            pSprite_HotHotTransition.Update();
            pSprite_HotHotTransition.Draw();

            if (GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_WinRespins)
            {
                pSprite_FlameyAppearAndLoop.Update();
                pSprite_FlameyAppearAndLoop.Draw();

                pSprite_FlameyRunOnReels.Update();
                pSprite_FlameyRunOnReels.Draw();
            }

            // The skill-stop block from SetupPostSpinVariables is lifted only after the flamey
            // wait has run out and reel 0 of the active set has finished spinning.
            if (pSprite_FlameyTimer.ActionsComplete() && bHHSRFeatureOccuring && pListReelSets.At(GetAppropriateReelSet()).IsReelDoneSpinning(0))
            {
                bHHSRFeatureOccuring = false;
            }
        }

        public override void HandleReelLandedEvent(int iReelSetID, int iReelID)
        {
            float pCurrentInLoopTime = PhantomUtil.PhantomGetTimeMS();
            int i, j;
            int newLockableSymbols = 0;

            // Trigger check only outside the respin bonus and only when reel 0 lands; it sets
            // FEATURE_AWARDED and starts the flamey animation, while the bonus itself is queued
            // through AddPrePayBonusRoundsToQueue.
            if (GetCurrentBonusID() != (int)SlotFeatureIDs.HHSR_WinRespins && iReelID == 0)
            {
                if (IsReelFilledWithLockableSymbols(iReelSetID, iReelID))
                {
                    string pDashString = "Respins Awarded!";
                    SlotEventDispatcher.Broadcast(new SlotEventSetDashText(pDashString));

                    m_eSubGameState = (int)HHSRBonusSubgameStates.FEATURE_AWARDED;

                    MakeFlameyAppear(pCurrentInLoopTime);
                    if (!bInstaSpinsEnabled)
                    {
                        StopStoryboardMusic(250f);
                        // Plays the four-reel respin loop as the trigger sound after cutting the
                        // storyboard music with a 250 ms fade.
                        GetHHSRSpinSound(4).Play();
                    }
                    StopAmbientSoundsForHHSR();
                }
            }

            // Counts lockable symbols on this reel that are not yet locked. For example, two new
            // ones set the new-frames flag, and the landing sound below then uses sample index 1.
            for (j = 0; j < iRowCount; j++)
            {
                if (GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(iReelID, j + 1).GetIndex()) && iLockedSymbols[iReelID][j] == -1)
                {
                    bNewFireFramesWereAdded = true;
                    newLockableSymbols++;
                }
            }

            // Landing sounds play only on reels after the first, and only when reel 0 is fully
            // lockable or locked.
            if (iReelID > 0 && IsReelFilledWithLockableSymbols(iReelSetID, 0))
            {
                PlayLockableSymbolsLandingSound(newLockableSymbols);
            }

            if (m_bDoingAnticipation)
            {
                StopReelAnticipation(iReelSetID, iReelID);
            }

            // Stops reels in sequence: after a reel lands, the next reel still spinning gets its
            // stop call with the base stop delay, so each landing triggers the following stop.
            if (iReelID < (iNumberOfReels - 1))
            {
                for (i = iReelID + 1; i < iNumberOfReels; i++)
                {
                    if (pListReelSets[iReelSetID].IsReelSpinning(i))
                    {
                        pListReelSets[iReelSetID].StopReel(i, fBaseReelStopTime);
                        break;
                    }
                }
            }

            HandlePossibilityOfBonusSymbolLanding(iReelSetID, iReelID);
            PlayReelStop();
        }

        protected override void PlayReelStop()
        {
            if (!bInstaSpinsEnabled)
            {
                assetMap_HydraBase.pSample_reelstop.Play();
            }
        }

        protected virtual void PlayLockableSymbolsLandingSound(int iLockedSymbolCount)
        {
            // Sample index is the count minus one; a count of zero, or one larger than the sample
            // array, plays nothing.
            if (pAssetMap_HotHotSuperRespin.pSamples_LockableLandingSound.Length >= iLockedSymbolCount && iLockedSymbolCount > 0)
            {
                if (!bInstaSpinsEnabled)
                {
                    pAssetMap_HotHotSuperRespin.pSamples_LockableLandingSound[iLockedSymbolCount - 1].Play();
                }
            }
        }

        protected float MakeFlameyAppear(float fTime)
        {
            if (!bInstaSpinsEnabled)
            {
                pSprite_FlameyAppearAndLoop.QueueStartAnimation(fTime);
                pSprite_FlameyAppearAndLoop.QueuePlaySound(fTime, pAssetMap_HotHotSuperRespin.pSample_CharacterSpinv5);
                // Returns the start time plus 1062.5 ms when the animation plays; with insta-spins
                // on, fTime comes back unchanged so chained timings add no delay.
                fTime += 1062.5f;
                pSprite_FlameyTimer.QueueDummyAction(fTime, 1f);
            }
            return fTime;
        }

        protected float MakeFlameyRunAcrossReels(float fTime)
        {
            if (!bInstaSpinsEnabled)
            {
                // Ends the looping appear animation at the moment the run begins; the run lasts
                // 500 ms and the returned time is its end.
                pSprite_FlameyAppearAndLoop.QueueStopAnimation(fTime);
                pSprite_FlameyAppearAndLoop.QueueKillParticles(fTime);

                pSprite_FlameyRunOnReels.QueueStartAnimation(fTime);
                pSprite_FlameyRunOnReels.QueuePlaySound(fTime, pAssetMap_HotHotSuperRespin.pSample_CharacterFlame);
                pSprite_FlameyRunOnReels.QueuePlaySound(fTime, pAssetMap_HotHotSuperRespin.pSample_FlameForReel25);
                fTime += 500f;
                pSprite_FlameyRunOnReels.QueueStopAnimation(fTime);
                pSprite_FlameyRunOnReels.QueueKillParticles(fTime);
            }
            return fTime;
        }

        private void SetLockedSymbolsIfAnyInSecondRespin()
        {
            int i, j;
            int pCurrentSymbolID = 0;

            for (i = 0; i < iReelCount; i++)
            {
                // Rows 1–4 of the reel set map to index 0–3; existing locks are kept, and only
                // empty cells with a lockable symbol are filled.
                for (j = 1; j < iRowCount + 1; j++)
                {
                    pCurrentSymbolID = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j).GetIndex();
                    if (GetIsSymbolLockable(pCurrentSymbolID) && iLockedSymbols[i][j - 1] == -1)
                    {
                        iLockedSymbols[i][j - 1] = pCurrentSymbolID;
                    }
                }
            }
        }

        /// <summary>
        /// Scans each reel top to bottom for runs of adjacent cells that show a lockable symbol or
        /// are already locked, and creates one fire emitter and one border per run.
        /// bUsePreviousLockedSymbols re-shows every run without recording new locks; otherwise only
        /// unlocked cells are recorded and faded in. bLastRespin skips creating overlays.
        /// </summary>
        protected void PopulateFireReelSprites(float fTime, bool bUsePreviousLockedSymbols, bool bLastRespin)
        {
            int i, j;
            int currentNumberOfLockedSymbols = 0;
            bool foundLockableSymbol = false;
            bool foundALoneSymbol = false;
            bool bMadeFireThisTime = false;
            PhantomSprite pFireReelSprite = new PhantomSprite();
            PhantomSprite pFireReelBorderSprite = new PhantomSprite();
            PhantomPoint pFireReelPosition;
            PhantomSprite[][] lockedSymbolSprites = GetLockedOverlaySprites(GetAppropriateReelSet());

            pList_FireReelSprites.Clear();
            // Makes the border list of each reel after the first get cleared only once per call,
            // at its first run; reel 0's list and reels with no run are left as they were.
            bool bUsedFirstInColumn = false;

            // Insert fire emitters and frame emitters are their proper locations
            for (i = 0; i < iReelCount; i++)
            {
                bUsedFirstInColumn = false;
                for (j = 1; j < iRowCount + 1; j++)
                {
                    // If the symbol we are examining is lockable or it is currently locked...
                    if ((GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j).GetIndex()) ||
                        iLockedSymbols[i][j - 1] != -1))
                    {
                        foundLockableSymbol = true;
                        foundALoneSymbol = true;
                        // A cell counts as new fire when it was not locked yet, or always when
                        // previous locks are being re-shown.
                        if (iLockedSymbols[i][j - 1] == -1 || bUsePreviousLockedSymbols)
                        // If the symbol is not currently locked, or we are just beginning the next set of respins
                        {
                            HydraSymbol pSymbol = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j);
                            int iSymbolIndex = pSymbol.GetIndex();
                            if (!bUsePreviousLockedSymbols)
                            {
                                iLockedSymbols[i][j - 1] = iSymbolIndex;
                            }
                            if (!bLastRespin)
                            {
                                AnimatingTileMap pSymbolAnimatingComposition = pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, j).GetAnimatingComposition() as AnimatingTileMap;
                                lockedSymbolSprites[i][j - 1].CreateFromAnimatingTileMap(pSymbolAnimatingComposition.Clone());
                            }
                            if (!bInstaSpinsEnabled && !bLastRespin)
                            {
                                lockedSymbolSprites[i][j - 1].QueueFade(fTime, 0, 1, 1);
                            }
                            bMadeFireThisTime = true;
                        }
                        currentNumberOfLockedSymbols++;
                    }
                    else
                    {
                        foundLockableSymbol = false;
                    }

                    // A run closes at row 4 or at the first non-lockable row after it. Example:
                    // rows 1–2 lockable, row 3 not: at j=3 the run of 2 closes with iCorrectRow 2.
                    // Rows 1–4 all lockable close at j=4 as one run of 4.
                    if (foundALoneSymbol)
                    {
                        // Now we are at the end of the line on this reel, so lets create the emitters
                        if (j == iRowCount || !foundLockableSymbol)
                        {
                            int iCorrectRow = foundLockableSymbol ? j : (j - 1);
                            if (!bUsedFirstInColumn && i != 0)
                            {
                                bUsedFirstInColumn = true;
                                pList_FireReelBorders[i].Clear();
                            }

                            pFireReelSprite = new PhantomSprite();
                            pFireReelBorderSprite = new PhantomSprite();
                            // The particle system is chosen using row iCorrectRow - 1, which is the
                            // last row of the run in 0-based form.
                            PhantomParticleSystem pParticleSystem = GetParticleSystemForNumberOfLockedSymbols(currentNumberOfLockedSymbols, i, iCorrectRow - 1);
                            PhantomTexture pBorderTexture = GetTextureForNumberOfLockedSymbols(currentNumberOfLockedSymbols);
                            pFireReelSprite.CreateFromParticleSystem(pParticleSystem);
                            pFireReelBorderSprite.CreateFromPhantomTexture(pBorderTexture);
                            pFireReelPosition = GetPointForFireReels(currentNumberOfLockedSymbols, i, iCorrectRow);
                            pFireReelSprite.SetMidPosition(pFireReelPosition);
                            pFireReelBorderSprite.SetMidPosition(pFireReelPosition);
                            pFireReelBorderSprite.SetFadeLevel(0.0f);
                            // Runs with at least one new cell animate their fire in and fade the
                            // border in from zero; runs made only of older locks show the border
                            // fully opaque at once and jump the fire to tile 17.
                            if (bMadeFireThisTime)
                            {
                                if (!bInstaSpinsEnabled)
                                {
                                    pFireReelSprite.QueueStartAnimation(fTime);
                                    pFireReelBorderSprite.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                                }
                            }
                            else
                            {
                                // This is a symbol from a previous respin.
                                pFireReelBorderSprite.SetFadeLevel(1.0f);
                                pFireReelSprite.SetCurrentTile(17);
                            }
                            pList_FireReelBorders[i].Add(pFireReelBorderSprite);
                            pList_FireReelSprites.Add(pFireReelSprite);
                            // Resets the run state so the next lockable row in the same reel
                            // starts a new, separate run.
                            currentNumberOfLockedSymbols = 0;
                            foundALoneSymbol = false;
                            bMadeFireThisTime = false;
                        }
                    }
                }
            }
        }

        protected PhantomPoint GetPointForFireReels(int iCurrentNumberOfLockedSymbols, int iReelID, int iRowID)
        {
            // Default position is the reel centre, which is also where a run of 4 lands. A single
            // cell uses its own symbol mid position with the 1-based row.
            PhantomPoint returnPoint = GetRectForReel(GetAppropriateReelSet(), iReelID).Center();
            HydraReelSet localReelSet = pListReelSets.At(GetAppropriateReelSet());

            if (iCurrentNumberOfLockedSymbols == 1)
            {
                returnPoint = localReelSet.GetSymbolMidPosition(iReelID, iRowID);
            }
            else if (iCurrentNumberOfLockedSymbols == 2)
            {
                // A pair in rows 1–2 moves a quarter of the reel height from the centre; with four
                // rows that is one row height, the middle of two rows. A pair in rows 3–4 moves
                // the same amount the other way; a pair in rows 2–3 stays at the centre.
                if ((GetIsSymbolLockable(localReelSet.GetHydraSymbolImage(iReelID, 1).GetIndex()) ||
                        GetIsSymbolLockable(iLockedSymbols[iReelID][0])) &&
                    (GetIsSymbolLockable(localReelSet.GetHydraSymbolImage(iReelID, 2).GetIndex()) ||
                        GetIsSymbolLockable(iLockedSymbols[iReelID][1])))
                {
                    // BottomTwo Locked
                    returnPoint.y -= GetRectForReel(GetAppropriateReelSet(), iReelID).h / 4f;
                }
                else if ((GetIsSymbolLockable(localReelSet.GetHydraSymbolImage(iReelID, 3).GetIndex()) ||
                        GetIsSymbolLockable(iLockedSymbols[iReelID][2])) &&
                    (GetIsSymbolLockable(localReelSet.GetHydraSymbolImage(iReelID, 4).GetIndex()) ||
                        GetIsSymbolLockable(iLockedSymbols[iReelID][3])))
                {
                    // TopTwo Locked
                    returnPoint.y += GetRectForReel(GetAppropriateReelSet(), iReelID).h / 4f;
                }
            }
            else if (iCurrentNumberOfLockedSymbols == 3)
            {
                // A run of 3 covers either rows 1–3 or rows 2–4, so checking row 1 is enough. Its
                // centre is 1.5 rows from an edge, giving an offset of h/2 − 3h/8 = h/8 from the
                // reel centre.
                if (GetIsSymbolLockable(localReelSet.GetHydraSymbolImage(iReelID, 1).GetIndex()) ||
                        GetIsSymbolLockable(iLockedSymbols[iReelID][0]))
                {
                    returnPoint = GetRectForReel(GetAppropriateReelSet(), iReelID).Center();
                    returnPoint.y -= GetRectForReel(GetAppropriateReelSet(), iReelID).h / 8f;
                }
                else
                {
                    returnPoint = GetRectForReel(GetAppropriateReelSet(), iReelID).Center();
                    returnPoint.y += GetRectForReel(GetAppropriateReelSet(), iReelID).h / 8f;
                }
            }
            return returnPoint;
        }

        protected PhantomTexture GetTextureForNumberOfLockedSymbols(int iNumberOfLockedSymbols)
        {
            // Border height follows the run length from 1 to 4 cells; other counts fall back to
            // the single-cell frame.
            switch (iNumberOfLockedSymbols)
            {
                case 1:
                    return pAssetMap_HotHotSuperRespin.pTexture_OrangeFrame1Tall;
                case 2:
                    return pAssetMap_HotHotSuperRespin.pTexture_OrangeFrame2Tall;
                case 3:
                    return pAssetMap_HotHotSuperRespin.pTexture_OrangeFrame3Tall;
                case 4:
                    return pAssetMap_HotHotSuperRespin.pTexture_OrangeFrame4Tall;
                default:
                    return pAssetMap_HotHotSuperRespin.pTexture_OrangeFrame1Tall;
            }
        }

        protected PhantomParticleSystem GetParticleSystemForNumberOfLockedSymbols(int iNumberOfLockedSymbols, int iReelID, int iRowID)
        {
            // Single-cell fire is chosen per reel and per 0-based row; taller runs are chosen per
            // reel only. Unexpected counts use the single-cell table.
            switch (iNumberOfLockedSymbols)
            {
                case 1:
                    return pAssetMap_HotHotSuperRespin.pParticleSystem_FireReels1Tall[iReelID][iRowID];
                case 2:
                    return pAssetMap_HotHotSuperRespin.pParticleSystem_FireReels2Tall[iReelID];
                case 3:
                    return pAssetMap_HotHotSuperRespin.pParticleSystem_FireReels3Tall[iReelID];
                case 4:
                    return pAssetMap_HotHotSuperRespin.pParticleSystem_FireReels4Tall[iReelID];
                default:
                    return pAssetMap_HotHotSuperRespin.pParticleSystem_FireReels1Tall[iReelID][iRowID];
            }
        }

        public virtual void SpinNonLockedReels()
        {
            bool bCanDoReelAnticipation = true;
            int i, j;
            int iReelsBeingSpun = 0;

            for (i = 0; i < pListReelSets.Count; i++)
            {
                // Copies the insta-spin setting into each reel set before spinning. Only reels
                // whose four cells are not all recorded locks spin; the first such reel gets
                // anticipation and an early stop call, and later reels are stopped one after
                // another by HandleReelLandedEvent.
                pListReelSets[i].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets.At(i).GetIsActive())
                {
                    for (j = 0; j < iReelCount; j++)
                    {
                        if (!GetIsReelFilledWithLockables(i, j))
                        {
                            pListReelSets.At(i).SpinReel(j, PhantomUtil.PhantomGetTimeMS(), mathModel);
                            iReelsBeingSpun++;
                            if (bCanDoReelAnticipation)
                            {
                                bCanDoReelAnticipation = false;
                                DoReelAnticipation(i, j);
                                pListReelSets.At(i).StopReel(j, GetAnticipationStopDelay());
                            }
                        }
                    }
                }
            }
            if (!bInstaSpinsEnabled)
            {
                // The respin loop sound depends on how many reels spin: 1 → short, 2 → medium, 3
                // or 4 → long; 0 or 5 reels get null and no sound.
                PhantomSample pSpinSpindleSound = GetHHSRSpinSound(iReelsBeingSpun);
                if (pSpinSpindleSound != null)
                {
                    pSpinSpindleSound.Play();
                }
            }
        }

        protected virtual PhantomSample GetHHSRSpinSound(int iNumberOfReelsSpinning)
        {
            switch (iNumberOfReelsSpinning)
            {
                case 1:
                    return pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_05_sec;
                case 2:
                    return pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_11_sec;
                case 3:
                    return pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_16_sec;
                case 4:
                    return pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_16_sec;
            }
            return null;
        }

        protected virtual void StopHHSRSpinSounds()
        {
            if (!bInstaSpinsEnabled)
            {
                // Plays the end cue and stops all three respin loops regardless of which one was
                // started.
                pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_END.Play();
                pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_05_sec.Stop();
                pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_11_sec.Stop();
                pAssetMap_HotHotSuperRespin.pSample_HHSR_RESPIN_16_sec.Stop();
            }
        }

        protected override void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
        {
            int i, pCurrentReelSpinning;
            float pCurrentInLoopTime = PhantomUtil.PhantomGetTimeMS();
            // When reel 0 is fully lockable or locked, every landing starts anticipation on the
            // next reel still spinning; bonus-symbol counting is skipped in that case.
            if (IsReelFilledWithLockableSymbols(iSetID, 0))
            {
                if (iReelID <= (iNumberOfReels - 1))
                {
                    for (i = iReelID + 1; i < iNumberOfReels; i++)
                    {
                        if (pListReelSets[iSetID].IsReelSpinning(i))
                        {
                            DoReelAnticipation(iSetID, i);
                            break;
                        }
                    }
                }
            }
            else if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
            {
                // The counter rises for every reel holding a bonus symbol, but effects play only
                // while it equals the reel's position + 1, so only a run of bonus symbols starting
                // at reel 0 counts. Example: reels 0 and 1 give counts 1 and 2 and start
                // anticipation on reel 2; a bonus on reel 1 alone gives count 1 ≠ 2, so nothing
                // plays.
                iNumberOfBonusSymbolsLanded++;
                if (iNumberOfBonusSymbolsLanded == (iReelID + 1))
                {
                    PlayBonusLanding(iSetID, iReelID);
                    pCurrentReelSpinning = pListReelSets.At(GetAppropriateReelSet()).GetSymbolRowOnReel(iReelID, GetBonusSymbolIndex());
                    pSprites_BonusLanding[iNumberOfBonusSymbolsLanded - 1].SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, pCurrentReelSpinning));

                    if (!bInstaSpinsEnabled)
                    {
                        pSprites_BonusLanding[iNumberOfBonusSymbolsLanded - 1].QueueStartAnimation(pCurrentInLoopTime);
                    }
                    if (iNumberOfBonusSymbolsLanded == 2)
                    {
                        DoReelAnticipation(iSetID, iReelID + 1);
                    }
                }
            }
            else if (iReelID == 2 && iNumberOfBonusSymbolsLanded == 2 && !bInstaSpinsEnabled)
            {
                pAssetMap_HotHotSuperRespin.pSample_Anticipation_Enhanced_End.Play();
            }
        }

        protected override PhantomSample GetAnticipationSound()
        {
            return pAssetMap_HotHotSuperRespin.pSample_Anticipation_Enhanced;
        }

        protected override void PlayBonusLanding(int iSetID, int iReelID)
        {
            // Plays the trigger sample for the reel index when the sample array has one for it.
            if (pAssetMap_HotHotSuperRespin.pSamples_BonusTriggers.Length > iReelID && !bInstaSpinsEnabled)
            {
                pAssetMap_HotHotSuperRespin.pSamples_BonusTriggers[iReelID].Play();
            }
        }

        public override void DoSkillStop()
        {
            base.DoSkillStop();
            int i;
            float pCurrentOutLoopTime = PhantomUtil.PhantomGetTimeMS();

            // Clears each landing effect's queued actions and stops it at once, so landing effects
            // do not carry on after a skill stop.
            for (i = 0; i < pSprites_BonusLanding.Length; i++)
            {
                pSprites_BonusLanding[i].ClearActionsQueue();
                pSprites_BonusLanding[i].QueueStopAnimation(pCurrentOutLoopTime);
                pSprites_BonusLanding[i].QueueKillParticles(pCurrentOutLoopTime);
            }
        }

        protected override bool GameDoesAdjacentBonusTriggers()
        {
            return true;
        }

        protected override void DoReelAnticipation(int iSetID, int iReelID)
        {
            if (IsReelFilledWithLockableSymbols(iSetID, 0))
            {
                // Both branches skip anticipation for insta-spins, during a skill stop, or for a
                // reel ID past the last reel; otherwise they centre the effect on the reel, start
                // it, and stop that reel with the anticipation delay.
                if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1)
                    return;

                float pCurrentTime = PhantomUtil.PhantomGetTimeMS();

                m_bDoingAnticipation = true;
                // The anticipation sound plays only when reel 0 of the active set is not fully
                // covered, so the respin trigger cue is not overlaid.
                if (!IsReelFilledWithLockableSymbols(GetAppropriateReelSet(), 0))
                {
                    pSprite_AnticipationSprite.QueuePlaySound(pCurrentTime, pAssetMap_HotHotSuperRespin.pSample_Anticipation_Enhanced);
                }
                pSprite_AnticipationSprite.SetMidPosition(GetRectForReel(GetAppropriateReelSet(), iReelID).Center());
                pSprite_AnticipationSprite.QueueStartAnimation(pCurrentTime);
                pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay());
            }
            else
            {
                if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1)
                    return;

                m_bDoingAnticipation = true;
                float pSampleLength = PhantomUtil.PhantomGetTimeMS();

                pSprite_AnticipationSprite.QueuePlaySound(pSampleLength, pAssetMap_HotHotSuperRespin.pSample_Anticipation_Enhanced);
                pSprite_AnticipationSprite.SetMidPosition(GetRectForReel(GetAppropriateReelSet(), iReelID).Center());
                pSprite_AnticipationSprite.QueueStartAnimation(pSampleLength);
                pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay());
            }
        }

        protected override void StopReelAnticipation(int iSetID, int iReelID)
        {
            base.StopReelAnticipation(iSetID, iReelID);
            m_bDoingAnticipation = false;
            float pCurrentTime = PhantomUtil.PhantomGetTimeMS();

            // The anticipation loop is swapped for its end cue only when reel 0's column is not
            // fully recorded as locked; the visual effect always stops.
            if (!GetIsReelFilledWithLockables(GetAppropriateReelSet(), 0))
            {
                pSprite_AnticipationSprite.QueueStopSound(pCurrentTime, pAssetMap_HotHotSuperRespin.pSample_Anticipation_Enhanced);
                pSprite_AnticipationSprite.QueuePlaySound(pCurrentTime, pAssetMap_HotHotSuperRespin.pSample_Anticipation_Enhanced_End);
            }
            pSprite_AnticipationSprite.QueueStopAnimation(pCurrentTime);
            pSprite_AnticipationSprite.QueueKillParticles(pCurrentTime);
        }

        /// <summary>
        /// True when every row shows a lockable symbol or is already locked; unlike
        /// GetIsReelFilledWithLockables, symbols on screen count even if not yet recorded.
        /// </summary>
        protected virtual bool IsReelFilledWithLockableSymbols(int iReelSetID, int iReelID)
        {
            for (int i = 0; i < iRowCount; i++)
            {
                int pCurrentIndex = pListReelSets.At(iReelSetID).GetHydraSymbolImage(iReelID, i + 1).GetIndex();
                if (!GetIsSymbolLockable(pCurrentIndex) && iLockedSymbols[iReelID][i] == -1)
                {
                    return false;
                }
            }
            return true;
        }

        /// <summary>
        /// Checks only recorded locks, not the symbols on screen; SpinNonLockedReels uses it to
        /// decide which reels stay still. The reel-set ID is not used.
        /// </summary>
        protected virtual bool GetIsReelFilledWithLockables(int iReelSetID, int iReelID)
        {
            int i;
            bool bFullReel = true;

            for (i = 0; i < iRowCount; i++)
            {
                if (iLockedSymbols[iReelID][i] == -1)
                {
                    bFullReel = false;
                }
            }
            return bFullReel;
        }

        protected virtual bool GetIsSymbolLockable(int iSymbolIndex)
        {
            // Default treats no symbol as lockable, so the respin feature never triggers unless a
            // subclass overrides this.
            return false;
        }

        protected virtual PhantomTileMap GetLockedSymbolTileMap(int iSetID)
        {
            return null;
        }

        public override void UpdateGame()
        {
            UpdateSlot();

            long iCurrentWinAmount = 0;
            if (pSlotCelebrationManager != null)
                iCurrentWinAmount = pSlotCelebrationManager.GetCurrentValue();

            // During the HHSR_BaseGameTransition bonus, three of the broadcast flags are forced
            // true whatever the render or game state.
            SlotEventDispatcher.Broadcast(new SlotEventDashInfo(m_iPaylinesBetCount, m_iBetPerLine, GetTotalBetAmount(true), m_iCredits,
                        iCurrentWinAmount, m_iNumberOfFreeSpins, (!bInputDisabled && m_eRenderState == RenderStates.SHOWING_REELS) || GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_BaseGameTransition, (m_eRenderState == RenderStates.SHOWING_REELS) || GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_BaseGameTransition, false, m_strEncouragementText, !m_bDoingSkillStop,
                        !bInputDisabled && OkToFireCashOut() && m_eRenderState == RenderStates.SHOWING_REELS, m_eGameState == GameStates.SPINNING_REELS || GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_BaseGameTransition, m_iNumberOfPaylines, false));

            pSprite_TransitionText.Update();
        }

        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            // Clears every reel's fire borders after each spin so frames from a previous respin
            // bonus do not stay drawn.
            for (int i = 0; i < pList_FireReelBorders.Length; i++)
            {
                pList_FireReelBorders[i].Clear();
            }

            // Reads the four strip positions after reel 0's final stop, wrapping once past the
            // strip end. Example: max stop 30 and final stop 28 read indices 29, 0, 1 and 2.
            int iCurrentStopValue = pListReelSets.At(GetAppropriateReelSet()).GetReel(0).iMaxReelStop;
            int iFinalReelStop = pListReelSets.At(GetAppropriateReelSet()).GetReel(0).iFinalReelStop;
            bool bAllLockableSymbols = true;

            for (int i = 0; i < iRowCount; i++)
            {
                if (iFinalReelStop + 1 + i >= iCurrentStopValue)
                {
                    if (!GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetReel(0).GetSymbolIDAtReelStop(iFinalReelStop + 1 + i - iCurrentStopValue)))
                    {
                        bAllLockableSymbols = false;
                    }
                }
                else
                {
                    if (!GetIsSymbolLockable(pListReelSets.At(GetAppropriateReelSet()).GetReel(0).GetSymbolIDAtReelStop(iFinalReelStop + 1 + i)))
                    {
                        bAllLockableSymbols = false;
                    }
                }
            }

            // All four lockable means the trigger will show when reel 0 lands, so skill stop is
            // blocked until RenderHHSRBonusLayer clears the flag.
            if (bAllLockableSymbols)
            {
                bHHSRFeatureOccuring = true;
            }
        }

        public override bool OkayToDoSkillStop()
        {
            bool bReturn = base.OkayToDoSkillStop();
            // The predicted trigger overrides the parent class's answer. During the respin bonus,
            // skill stop is allowed while reels are turning in SECOND_SPIN or LAST_SPIN, unless a
            // skill stop is already running.
            if (bHHSRFeatureOccuring)
            {
                bReturn = false;
            }
            else if (GetCurrentBonusID() == (int)SlotFeatureIDs.HHSR_WinRespins && !m_bDoingSkillStop)
            {
                if (m_eSubGameState == (int)HHSRBonusSubgameStates.SECOND_SPIN || m_eSubGameState == (int)HHSRBonusSubgameStates.LAST_SPIN)
                {
                    bReturn = true;
                }
            }

            return bReturn;
        }

        protected virtual int GetBonusSymbolIndex()
        {
            // Default -1 means no bonus symbol; subclasses supply the index used to find the
            // landing row.
            return -1;
        }

        protected virtual PhantomSprite[][] GetLockedOverlaySprites(int iSetID)
        {
            // Set ID indexes the two overlay grids built in InitPhantomSprites, so only 0 and 1
            // are valid.
            return pSprites_LockedSymbolOverlay[iSetID];
        }

        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            base.InstaSpinReels(bBroadcastSpinStarted);
            // In base-game-only testing, insta-spins repeat without broadcasting the spin start
            // while reel 0's column is fully recorded as locked.
            while (bTestBaseGameOnly && GetIsReelFilledWithLockables(GetAppropriateReelSet(), 0))
            {
                base.InstaSpinReels(false);
            }
        }
    }
}

/*
 * Runs a five-reel, sixty-line slot game and its free-spin feature. Reels 0 and 1 are each split
 * into two single-row subreels that stop on their own, and the other reels are ordinary single
 * reels. InitReelSet builds three reel sets: main, plus two free-spin sets. GetAppropriateReelSet
 * picks the live set from IsDoingFreeSpins and the trigger bits in iBonusTriggerStyle. Landing
 * callbacks chain each reel stop to the next, counting bonus symbols and playing anticipation
 * effects. After a spin, numbered bonus entries are queued; InitBonus and UpdateBonus dispatch
 * them by ID, each waiting on pSprite_DummyTimer before calling CheckPayoutStatus, while wins are
 * revealed line by line and triggering subreel symbols stay locked through free spins.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD {
    public abstract class HydraMoneyBurstSlotGameHD : HydraReelSlotGame {

        /// <summary>
        /// Reel-set IDs. Elsewhere the code indexes pListReelSets with the literals 0, 1 and 2 as
        /// set IDs, so the sets must be added in ID order.
        /// </summary>
        protected const int REELSET_MAIN = HydraMoneyBurstSlotEnumsHD.REEL_SET_MAIN;
        protected const int REELSET_FREE = HydraMoneyBurstSlotEnumsHD.REEL_SET_FREE;
        protected const int REELSET_FREE_2 = HydraMoneyBurstSlotEnumsHD.REEL_SET_FREE_LOCKED;

        /// <summary>
        /// Bit flags for what triggered free spins: 1 when all four subreel symbols match, 2 when
        /// bonus symbols on the large reels trigger. It is cleared only at the start of base-game
        /// spins. It therefore stays set for the whole free-spin round, where it selects the
        /// free-spin reel set, the awarded spin count and the transition style.
        /// </summary>
        protected int iBonusTriggerStyle;

        /// <summary>
        /// Number of reels that have landed at least one bonus symbol in the current spin. It is
        /// reset in ResetSpinBasedVariables and InitFreeSpinsTriggered.
        /// </summary>
        protected int iNumberOfBonusSymbolsLanded;

        /// <summary>
        /// Set when a retrigger is queued during free spins. While set,
        /// AddPostPayBonusRoundsToQueue queues no tally or trans-out for that spin, even if the
        /// spin count has reached zero.
        /// </summary>
        protected bool bHasRetriggered;

        protected HydraMoneyBurstAssetMapHD assetMap_MoneyBurst;

        /// <summary>
        /// Six base-game frame pieces. RenderReelPlateLayer draws these and the free-spin set every
        /// frame, so only the fade levels decide which frame is seen.
        /// </summary>
        protected PhantomSprite[] pSprite_PLT_BG_ReelFrame;

        protected PhantomSprite[] pSprite_PLT_FS_ReelFrame;

        protected PhantomSprite pSprite_FRM_XX_BurstBars_L0;

        protected PhantomSprite pSprite_FRM_BG_Teeth_L1;

        protected PhantomSprite pSprite_FRM_FS_Teeth_L1;

        protected PhantomSprite pSprite_INF_XX_BonusReelsInPlay;

        /// <summary>
        /// Highlight band that HandleShowWinningLine moves to the row of the payline being shown.
        /// It is hidden at spin start and when payline cycling ends.
        /// </summary>
        protected PhantomSprite pSprite_WhiteRectangle;

        /// <summary>
        /// Sprite used only as a timer: its queued actions pace the one-by-one payline reveal in
        /// UpdateHeatMeterState.
        /// </summary>
        protected PhantomSprite pSprite_PaylineTimer;
				
        /// <summary>
        /// One glow sprite shared by every subreel anticipation; PlaySubreelAnticipationGraphics
        /// moves it to the right cell each time.
        /// </summary>
        private PhantomSprite pSprites_SubReelAnticipations;

        /// <summary>
        /// Glow for the large reels, placed once in InitPhantomSprites and never moved afterwards.
        /// </summary>
        private PhantomSprite pSprite_LargeReelAnticipation;

        protected bool bHasPaylineTimerStarted;

        /// <summary>
        /// Timer polled by every bonus update method. AmbientMusicFadeIn and AmbientMusicFadeOut
        /// also queue their sound fades on this same sprite, so those fades share the action queue
        /// the bonus steps wait on.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

        /// <summary>
        /// False while the heat meter is revealing lines one by one. StartPaylineCycling does
        /// nothing until this is true again.
        /// </summary>
        protected bool bFinishedShowingPaylineGroups;

        /// <summary>
        /// Index in currentWinningLinesFound of the next line to reveal.
        /// </summary>
        protected int currentPaylineShown;

        /// <summary>
        /// Position in the winline sound array. Only GetCurrentWinlineSound changes it, wrapping at
        /// 16, so the sequence carries on across spins.
        /// </summary>
        protected int currentPaylineSound;

        /// <summary>
        /// Count of long pauses taken so far in the current reveal, capped at 5. Each one shortens
        /// the next long pause by 30.
        /// </summary>
        protected int currentPaylineSet;

        /// <summary>
        /// Winning lines gathered by SetupHeatMeter for the current payout and walked by
        /// UpdateHeatMeterState.
        /// </summary>
        protected PhantomArrayList<WinningLineInfo> currentWinningLinesFound = new PhantomArrayList<WinningLineInfo>();

        /// <summary>
        /// Locked-symbol sprites indexed [reel][row] with 1-based rows. Only reels 0 and 1, rows 1
        /// and 2, are ever filled, by SetUpFSLockedSymbolOnSubReels.
        /// </summary>
        protected PhantomSprite[][] pSprites_FSLockedSymbols = new PhantomSprite[5][];

        /// <summary>
        /// Clones of the locked symbols. SetLockedSymbolTypes writes their indexes back into the
        /// reels on every free spin.
        /// </summary>
        protected HydraSymbol[][] pSymbols_FSLocked = new HydraSymbol[5][];

        /// <summary>
        /// Marks each [reel][row] cell held in place during free spins. The second-reel landing
        /// handler reads it to skip matching, and RenderSymbolOverlayLayer reads it to decide what
        /// to draw.
        /// </summary>
        protected bool[][] bIsLockedSubSymbol = new bool[5][];

        protected PhantomRect[] pRects_TransitionCoordsSource;

        public static bool CONFIG_bDisplayButtonMouseOvers = true;

        public static bool CONFIG_bDisplayDenomButton = true;

        /// <summary>
        /// Free-spin entry and tally animation; updated in UpdateGame and drawn after the
        /// celebrations.
        /// </summary>
        protected HydraMoneyBurstTransitionHD pFSTransition;

        /// <summary>
        /// Holds the delegate last returned by GetHandlerFunctionForReelSet.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent handler;

        /// <summary>
        /// Holds the delegate last returned by GetHandlerFunctionForStackedReel.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent handlerForStackedReel;

        /// <summary>
        /// Symbol index the next "Four Locked Symbols" cheat lands on. It advances after each use
        /// and skips the bonus symbol.
        /// </summary>
        private int iTriggerCycle;

        /// <summary>
        /// Total reel count. The first two reels are stacked subreel pairs and the rest are single
        /// reels.
        /// </summary>
        protected int iNumberOfReels = 5;

        /// <summary>
        /// Subclasses supply the bonus symbol index and the symbol count. The cheats use the index
        /// to land bonus symbols and to skip it when cycling, and the count bounds that cycle.
        /// </summary>
        protected abstract int GetBonusSymbolIndex();

        protected abstract int GetSymbolCount();

        protected HydraMoneyBurstSlotGameHD() {
        }

        /// <summary>
        /// Configures sixty paylines, all of them always bet. GetWhiteRectangleMidPosition also
        /// divides by 60, so the two values must change together.
        /// </summary>
        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();
            SetFirstReelSpinDuration(500f);
            iBonusTriggerStyle = 0;
            m_iNumberOfPaylines = 60;
            m_iLinesPerBet = 2;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
        }

        /// <summary>
        /// pLoadedBundles must contain the key below; the Dictionary indexer throws
        /// KeyNotFoundException otherwise. Every later init step reads from assetMap_MoneyBurst.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_MoneyBurst = new HydraMoneyBurstAssetMapHD(pLoadedBundles["HydraMoneyBurstHD.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Must run after InitAssetBundles and after the reel sets exist, because it reads
        /// assetMap_MoneyBurst and places the large-reel glow at the centre of reel 4 of set 0.
        /// Base frame and base teeth start fully visible; the free-spin frame, free-spin teeth and
        /// the banner start hidden. The integers passed to CreateTextureSprite are layout-point
        /// indices.
        /// </summary>
        public override void InitPhantomSprites() {
            base.InitPhantomSprites();
            pSprites_SubReelAnticipations = new PhantomSprite(assetMap_MoneyBurst.pParticle_AnticipationSymbol);
            pSprites_SubReelAnticipations.SetFadeLevel(0f);
			pSprite_LargeReelAnticipation = new PhantomSprite(assetMap_MoneyBurst.pParticle_AnticipationReel);
			pSprite_LargeReelAnticipation.SetMidPosition((pListReelSets.At(0) as HydraStackedReelsReelSet).GetClipRectForReel(4).Center());
			pSprite_LargeReelAnticipation.SetFadeLevel(0f);
            pSprite_PaylineTimer = new PhantomSprite();
            CreateBGReelFrame();
            CreateFSReelFrame();
            pSprite_FRM_XX_BurstBars_L0 = CreateTextureSprite(assetMap_MoneyBurst.pTexture_FRM_XX_BurstBars_L0, 12, 1f);
            pSprite_FRM_BG_Teeth_L1 = CreateTextureSprite(assetMap_MoneyBurst.pTexture_FRM_BG_Teeth_L1, 13, 1f);
            pSprite_FRM_FS_Teeth_L1 = CreateTextureSprite(assetMap_MoneyBurst.pTexture_FRM_FS_Teeth_L1, 14, 0f);
            pSprite_INF_XX_BonusReelsInPlay = CreateTextureSprite(assetMap_MoneyBurst.pTexture_INF_XX_BonusReelsInPlay, 17, 0f);
            pSprite_WhiteRectangle = new PhantomSprite();
            pSprite_WhiteRectangle.CreateFromAnimatingTileMap(assetMap_MoneyBurst.animTileMap_WhiteRectangle);
            pSprite_WhiteRectangle.SetFadeLevel(0f);
            // The tile animation starts now and never stops; the band is shown or hidden only
            // through its fade level.
            pSprite_WhiteRectangle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
        }

        /// <summary>
        /// DrawSprites walks the array in order, so the alpha pieces A to D are drawn first and the
        /// two non-alpha pieces are drawn on top.
        /// </summary>
        private void CreateBGReelFrame() {
            pSprite_PLT_BG_ReelFrame = new PhantomSprite[6] {
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_BG_ReelFrame_Alpha_A, 10, 1f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_BG_ReelFrame_Alpha_B, 8, 1f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_BG_ReelFrame_Alpha_C, 6, 1f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_BG_ReelFrame_Alpha_D, 4, 1f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_BG_ReelFrame_NonAlpha_A, 2, 1f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_BG_ReelFrame_NonAlpha_B, 0, 1f)
            };
        }

        private void CreateFSReelFrame() {
            pSprite_PLT_FS_ReelFrame = new PhantomSprite[6] {
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_FS_ReelFrame_Alpha_A, 11, 0f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_FS_ReelFrame_Alpha_B, 9, 0f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_FS_ReelFrame_Alpha_C, 7, 0f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_FS_ReelFrame_Alpha_D, 5, 0f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_FS_ReelFrame_NonAlpha_A, 3, 0f),
                CreateTextureSprite(assetMap_MoneyBurst.pTexture_PLT_FS_ReelFrame_NonAlpha_B, 1, 0f)
            };
        }

        /// <summary>
        /// Builds a sprite from the texture, centres it on the layout point at index coord, and
        /// applies the starting fade level.
        /// </summary>
        private PhantomSprite CreateTextureSprite(PhantomTexture tex, int coord, float fadeLevel = 0f) {
            PhantomSprite phantomSprite = new PhantomSprite();
            phantomSprite.CreateFromPhantomTexture(tex);
            phantomSprite.SetMidPosition(assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetMidPoint(coord));
            phantomSprite.SetFadeLevel(fadeLevel);
            return phantomSprite;
        }

        protected override void InitCoords() {
            base.InitCoords();
            InitTransitionCoords();
        }

        /// <summary>
        /// Allocates the 5x5 locked grids with nothing locked. They must exist before any render
        /// pass or landing handler indexes them. Line changing is switched off, and the transition
        /// object is built here because it needs the asset map.
        /// </summary>
        public override void InitPostAssetVariables() {
            base.InitPostAssetVariables();
            bAllowLineChanging = false;
            for (int i = 0; i < 5; i++) {
                bIsLockedSubSymbol[i] = new bool[5];
                pSymbols_FSLocked[i] = new HydraSymbol[5];
                pSprites_FSLockedSymbols[i] = new PhantomSprite[5];
                for (int j = 0; j < 5; j++) {
                    bIsLockedSubSymbol[i][j] = false;
                    pSymbols_FSLocked[i][j] = null;
                    pSprites_FSLockedSymbols[i][j] = null;
                }
            }
            InitTransitionObject();
        }

        /// <summary>
        /// Registers three cheat buttons, each wired to one of the handlers below.
        /// </summary>
        protected override void InitCheatWindow() {
            base.InitCheatWindow();
            pCheatWindow.AddCustomCheat("Four Locked Symbols", TriggerFourLocked, false);
            pCheatWindow.AddCustomCheat("3 Bonus Symbols", TriggerThreeBonusSymbols, true);
            pCheatWindow.AddCustomCheat("Reset FS Trigs", TriggerResetFSTriggers, false);
        }

        /// <summary>
        /// Makes every subreel of reels 0 and 1 land on iSymbolType, giving the four matching
        /// subreel symbols that set trigger bit 1. Reels 2 onward keep their current stops. The
        /// stop table holds one entry per subreel for stacked reels and one entry for each single
        /// reel. The set is then armed to use this table.
        /// </summary>
        private void SetupFourLockedCheatReels(int iSymbolType, bool bIsTop) {
            int appropriateReelSet = GetAppropriateReelSet();
            int reelID = 0;
            int iReelID = 0;
            HydraReelSet hydraReelSet = pListReelSets.At(appropriateReelSet);
            int[][] iReelStops = new int[hydraReelSet.GetNumberOfReels()][];
            for (reelID = 0; reelID < hydraReelSet.GetNumberOfReels(); reelID++) {
                if (reelID < 2) {
                    HydraStackedSlotReel hydraStackedSlotReel = hydraReelSet.GetReel(reelID) as HydraStackedSlotReel;
                    iReelStops[reelID] = new int[hydraStackedSlotReel.GetNumberOfStackedReels()];
                    for (iReelID = 0; iReelID < hydraStackedSlotReel.GetNumberOfStackedReels(); iReelID++) {
                        iReelStops[reelID][iReelID] = hydraStackedSlotReel.GetSubReel(iReelID).GetRandomReelStopForDesiredLandingSymbol(iSymbolType);
                        // Moves the subreel to the chosen stop now, as well as recording it in the
                        // table.
                        hydraStackedSlotReel.GetSubReel(iReelID).SetReelPosition(iReelStops[reelID][iReelID]);
                    }
                } else {
                    iReelStops[reelID] = new int[1];
                    iReelStops[reelID][0] = hydraReelSet.GetReel(reelID).GetReelPosition();
                    hydraReelSet.GetReel(reelID).SetReelPosition(iReelStops[reelID][0]);
                }
            }
            (hydraReelSet as HydraStackedReelsReelSet).CheatAllReels(iReelStops);
            (hydraReelSet as HydraStackedReelsReelSet).SetReelsToCheat();
        }

        /// <summary>
        /// Works only in the base game. After arming the reels, iTriggerCycle advances modulo
        /// GetSymbolCount() and skips the bonus index. For example, with 10 symbols and bonus index
        /// 9, the value 8 steps to 9, which is skipped, and lands on 0.
        /// </summary>
        private void TriggerFourLocked(ButtonEvent e) {
            if (!IsDoingFreeSpins) {
                SetupFourLockedCheatReels(iTriggerCycle, true);
                do {
                    iTriggerCycle = (iTriggerCycle + 1) % GetSymbolCount();
                }
                while (iTriggerCycle == GetBonusSymbolIndex());
            }
        }

        /// <summary>
        /// The reverse of the four-locked cheat: the small reels keep their current stops, and each
        /// reel from 2 up lands a bonus symbol. With five reels that puts bonus symbols on reels 2,
        /// 3 and 4, which is enough for DidBonusSymbolsTriggerFreeSpinBonus.
        /// </summary>
        private void TriggerThreeBonusSymbols(ButtonEvent e) {
            int appropriateReelSet = GetAppropriateReelSet();
            int reelID = 0;
            int iReelID = 0;
            HydraReelSet hydraReelSet = pListReelSets.At(appropriateReelSet);
            int[][] iReelStops = new int[hydraReelSet.GetNumberOfReels()][];
            for (reelID = 0; reelID < hydraReelSet.GetNumberOfReels(); reelID++) {
                if (reelID < 2) {
                    HydraStackedSlotReel hydraStackedSlotReel = hydraReelSet.GetReel(reelID) as HydraStackedSlotReel;
                    iReelStops[reelID] = new int[hydraStackedSlotReel.GetNumberOfStackedReels()];
                    for (iReelID = 0; iReelID < hydraStackedSlotReel.GetNumberOfStackedReels(); iReelID++) {
                        iReelStops[reelID][iReelID] = hydraStackedSlotReel.GetSubReel(iReelID).GetReelPosition();
                        hydraStackedSlotReel.GetSubReel(iReelID).SetReelPosition(iReelStops[reelID][iReelID]);
                    }
                } else {
                    iReelStops[reelID] = new int[1];
                    iReelStops[reelID][0] = hydraReelSet.GetReel(reelID).GetRandomReelStopForDesiredLandingSymbol(GetBonusSymbolIndex());
                    hydraReelSet.GetReel(reelID).SetReelPosition(iReelStops[reelID][0]);
                }
            }
            (hydraReelSet as HydraStackedReelsReelSet).CheatAllReels(iReelStops);
            (hydraReelSet as HydraStackedReelsReelSet).SetReelsToCheat();
        }

        /// <summary>
        /// Re-randomizes the live set, clears its cheat stops and restarts the symbol cycle at 0.
        /// </summary>
        private void TriggerResetFSTriggers(ButtonEvent e) {
            HydraReelSet hydraReelSet = pListReelSets.At(GetAppropriateReelSet());
            hydraReelSet.RandomizeReels();
            hydraReelSet.ResetCheatVariables();
            iTriggerCycle = 0;
        }

        protected virtual void InitTransitionObject() {
            pFSTransition = new HydraMoneyBurstTransitionHD();
            pFSTransition.InitAssets(assetMap_MoneyBurst);
        }

        protected override void InitBaseGameCoords() {
            base.InitBaseGameCoords();
        }

        /// <summary>
        /// Builds a fresh paychart over the reel plate rect, with its own open sound.
        /// </summary>
        public override void InitPaycharts() {
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
            m_pPaychartObject.SetPaychartOpenSound(assetMap_MoneyBurst.pSample_help);
        }

        /// <summary>
        /// Each paychart navigation handler runs the base behaviour first and then plays its own
        /// sound.
        /// </summary>
        public override void HandleNextPaychart(SlotEvent e) {
            base.HandleNextPaychart(e);
            assetMap_MoneyBurst.pSample_helpNext.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            base.HandlePreviousPaychart(e);
            assetMap_MoneyBurst.pSample_helpPrevious.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            base.HandleReturnToGamePaychart(e);
            assetMap_MoneyBurst.pSample_helpReturnToGame.Play();
        }

        /// <summary>
        /// Factory hook for the celebration manager. InitCelebrations casts the result with as and
        /// calls methods on it, so an override must return HydraMoneyBurstSlotCelebrationsHD or a
        /// subclass.
        /// </summary>
        protected virtual HydraSlotCelebrations GetNewCelebrationsInstance() {
            return new HydraMoneyBurstSlotCelebrationsHD(ShowAsCash);
        }

        public override void InitCelebrations() {
            base.InitCelebrations();
            pSlotCelebrationManager = GetNewCelebrationsInstance();
            (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).AddTallyMeter(assetMap_MoneyBurst.ae_BigWin_Intro, assetMap_MoneyBurst.ae_BigWin_Loop);
            (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).SetBigWinSounds(assetMap_MoneyBurst.pSample_BigWin);
            (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).InitFireworks(assetMap_MoneyBurst);
            // With insta spins on, the show-celebrations flag is flipped from whatever value the
            // base setup left.
            if (bInstaSpinsEnabled) {
                pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
            }
        }

        /// <summary>
        /// Builds the reel set for iSetID after the base setup and appends it to pListReelSets.
        /// Reels 0 and 1 are stacked reels holding two subreels each: clip row 1 on top, row 2
        /// below. Reels 2 onward are single reels. Sets 1 and 2 start inactive and hidden until
        /// CalibrateFreeSpins turns one of them on.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraStackedReelsReelSet hydraStackedReelsReelSet = new HydraStackedReelsReelSet(true);
            hydraStackedReelsReelSet.SetNumberOfReels(iNumberOfReels);
            hydraStackedReelsReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
            hydraStackedReelsReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            hydraStackedReelsReelSet.SetReelSetID(iSetID);
            hydraStackedReelsReelSet.AttachPaylineShapes(paylines);
            hydraStackedReelsReelSet.AttachPaylineColors(paylineColors);
            hydraStackedReelsReelSet.SetBetPerLine(betPerLine);
            hydraStackedReelsReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            for (int i = 0; i < 2; i++) {
                PhantomRect clipRectForReelOnSet = GetClipRectForReelOnSet(iSetID, i, 1);
                PhantomRect clipRectForReelOnSet2 = GetClipRectForReelOnSet(iSetID, i, 2);
                // Subreels get IDs 0 and 1 inside their parent. The first- and second-reel
                // handlers treat the subreel ID they receive as row minus one.
                HydraSlotReel hydraSlotReel = new HydraSlotReel(0, symbols, reelProbs[i], 1, clipRectForReelOnSet, true);
                HydraSlotReel hydraSlotReel2 = new HydraSlotReel(1, symbols, reelProbs[i], 1, clipRectForReelOnSet2, true);
                // Subreels of set 2 get no stop sound.
                if (iSetID != 2) {
                    hydraSlotReel.SetReelStopSound(GetSubReelStopSound());
                    hydraSlotReel2.SetReelStopSound(GetSubReelStopSound());
                }
                // Both subreels of a stacked reel share one landing handler, chosen by the parent
                // reel index.
                hydraSlotReel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(i));
                hydraSlotReel2.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(i));
                float x = clipRectForReelOnSet.x;
                float y = clipRectForReelOnSet.y;
                float w = clipRectForReelOnSet.w;
                // The parent clip runs from the top of row 1 to row 2's y plus row 1's height. For
                // example, row 1 at y 100 with height 150 and row 2 at y 260 give h = 160 + 150 =
                // 310, covering 100 to 410.
                float h = clipRectForReelOnSet2.y - clipRectForReelOnSet.y + clipRectForReelOnSet.h;
                PhantomRect clipRect = new PhantomRect(x, y, w, h);
                HydraStackedSlotReel hydraStackedSlotReel = new HydraStackedSlotReel(i, symbols, reelProbs[i], 2, clipRect);
                hydraStackedSlotReel.SetNumberOfStackedReels(2);
                hydraStackedSlotReel.AttachSlotReel(0, hydraSlotReel);
                hydraStackedSlotReel.AttachSlotReel(1, hydraSlotReel2);
                hydraStackedSlotReel.SetMappingForAttachedReels();
                hydraStackedReelsReelSet.Add(hydraStackedSlotReel);
                hydraStackedReelsReelSet.SetReelIsStacked(i);
            }
            // Reels from 2 up to iNumberOfReels - 1 are plain reels that all use the large-reel
            // stop sound.
            for (int i = 2; i < iNumberOfReels; i++) {
                HydraSlotReel hydraSlotReel3 = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetClipRectForReelOnSet(iSetID, i, 1), true);
                hydraSlotReel3.SetReelStopSound(GetLargeReelStopSound());
                hydraStackedReelsReelSet.Add(hydraSlotReel3);
            }
            HydraPaylineRendererHD paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            paylineRenderer.SetPaylineThickness(9f);
            paylineRenderer.SetHighlighterThickness(9f);
            hydraStackedReelsReelSet.AttachPaylineRenderer(paylineRenderer);
            // Free-spin sets start inactive, hidden, not broadcasting line info, and carrying the
            // encouragement text below.
            if (iSetID == 1 || iSetID == 2) {
                hydraStackedReelsReelSet.SetIsActive(false);
                hydraStackedReelsReelSet.SetIsVisible(false);
                hydraStackedReelsReelSet.SetDoBroadcastLineInfo(false);
                hydraStackedReelsReelSet.SetEncouragementMessage("Bonus Reels in Play!");
            } else {
                hydraStackedReelsReelSet.SetIsActive(true);
                hydraStackedReelsReelSet.SetIsVisible(true);
                hydraStackedReelsReelSet.SetDoBroadcastLineInfo(true);
                hydraStackedReelsReelSet.SetEncouragementMessage(string.Empty);
            }
            hydraStackedReelsReelSet.Init();
            pListReelSets.Add(hydraStackedReelsReelSet);
        }

        protected virtual PhantomSample GetSubReelStopSound() {
            return assetMap_MoneyBurst.pSample_ReelStop;
        }

        protected virtual PhantomSample GetLargeReelStopSound() {
            return assetMap_MoneyBurst.pSample_ReelStop;
        }

        /// <summary>
        /// Returns the layout rect for a reel. rowID matters only for reels 0 and 1, where 1 means
        /// the top subreel and 2 the bottom one. Any other reel or row combination returns a
        /// default-constructed PhantomRect.
        /// </summary>
        protected virtual PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID, int rowID) {
            PhantomRect result = new PhantomRect();
            switch (reelID) {
                case 0:
                    switch (rowID) {
                        case 1:
                            result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetNewRect(23);
                            break;
                        case 2:
                            result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetNewRect(24);
                            break;
                    }
                    break;
                case 1:
                    switch (rowID) {
                        case 1:
                            result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(21);
                            break;
                        case 2:
                            result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(22);
                            break;
                    }
                    break;
                case 2:
                    result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(18);
                    break;
                case 3:
                    result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(19);
                    break;
                case 4:
                    result = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(20);
                    break;
            }
            return result;
        }

        /// <summary>
        /// Stores the choice in handlerForStackedReel before returning it. An ID other than 0 or 1
        /// therefore returns whatever was stored last, or null before the first call.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID) {
            switch (iReelID) {
                case 0:
                    handlerForStackedReel = HandleReelLandedEventForFirstReel;
                    break;
                case 1:
                    handlerForStackedReel = HandleReelLandedEventForSecondReel;
                    break;
            }
            return handlerForStackedReel;
        }

        /// <summary>
        /// Sets 1 and 2 both route to the free-set handler. Any other ID returns the previously
        /// stored delegate.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID) {
            switch (reelSetID) {
                case 0:
                    handler = HandleReelLandedEventForMainSet;
                    break;
                case 1:
                    handler = HandleReelLandedEventForFreeSet;
                    break;
                case 2:
                    handler = HandleReelLandedEventForFreeSet;
                    break;
            }
            return handler;
        }

        /// <summary>
        /// When a subreel of reel 0 lands, the same subreel of reel 1 is told to stop. Reel 1's two
        /// rows therefore stop in the order reel 0's did.
        /// </summary>
        public virtual void HandleReelLandedEventForFirstReel(int iSubReelId) {
            int iRow = iSubReelId + 1;
            float fDelay = bIsLockedSubSymbol[0][iRow] ? 0f : 0f;
            (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopStackedReel(1, iSubReelId, fDelay);
        }

        /// <summary>
        /// Runs when a subreel of reel 1 lands. It plays subreel anticipation in the base game and
        /// passes the stop chain on to reel 2.
        /// </summary>
        public virtual void HandleReelLandedEventForSecondReel(int iSubReelId) {
            int iRow = iSubReelId + 1;
            // During free spins a locked row skips matching and anticipation.
            // SetupFSLockedSymbolsOnSet always locks both rows of reel 1 together, so the top
            // subreel's landing is what starts reel 2 stopping in that case.
            if (IsDoingFreeSpins && bIsLockedSubSymbol[1][iRow]) {
                if (iSubReelId == 0) {
                    (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopReel(2, 0f);
                }
                return;
            }
            // Counts leading matches over rows 1 and 2 of reels 0 and 1. After reel 1's top
            // subreel lands, a count above 2 means reel 0's two rows and reel 1's top row match.
            // The bottom subreel is then held for the small-reel anticipation duration. A count
            // above 3 at row 2 means all four match.
            int numberOfIdenticalSymbolsOnFirstTwoReels = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(), 1, 2);
			if (!IsDoingFreeSpins) {
				if (numberOfIdenticalSymbolsOnFirstTwoReels > 2 && iSubReelId == 0) {
					PlaySubreelAnticipationGraphics(1, iSubReelId + 1);
					PlayAnticipationSound(1);
					(pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopStackedReel(1, iSubReelId + 1, GetSmallReelAnticipationSpinDuration());
				}
				if (numberOfIdenticalSymbolsOnFirstTwoReels > 3 && iRow == 2) {
					PlaySubReelBonusTriggeredSounds();
				}
			}
            // The bottom subreel's landing starts reel 2 stopping. From there
            // HandleReelLandedEvent carries the chain on.
            if (iRow == 2) {
                (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).StopReel(2, 0f);
            }
			// Once both subreels of reel 1 have stopped, the subreel glow and the anticipation
			// sounds are cleared.
			if ((pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).IsReelDoneSpinning(1)) {
				ResetSubreelAnticipationGraphics ();
			}
        }

        /// <summary>
        /// Hook, empty here, called in the base game when all four subreel symbols match.
        /// </summary>
        protected virtual void PlaySubReelBonusTriggeredSounds() {
        }

        /// <summary>
        /// Moves the shared glow to reel iReelID, row iSubReelID + 1, fades it from 0 to 1 with
        /// zero duration, and starts its animation. Nothing is shown in insta-spin mode.
        /// </summary>
        protected virtual void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID) {
            int iRow = iSubReelID + 1;
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled) {
                pSprites_SubReelAnticipations.SetMidPosition(pListReelSets.At(GetAppropriateReelSet()).GetSymbolMidPosition(iReelID, iRow));
                pSprites_SubReelAnticipations.QueueFade(fTime, 0f, 1f, 0f);
                pSprites_SubReelAnticipations.QueueStartAnimation(fTime);
            }
        }

        /// <summary>
        /// Stops and hides the subreel glow outside insta mode. The anticipation sounds are stopped
        /// in either mode.
        /// </summary>
        protected virtual void ResetSubreelAnticipationGraphics() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled) {
                pSprites_SubReelAnticipations.ClearActionsQueue();
                pSprites_SubReelAnticipations.QueueStopAnimation(fTime);
                pSprites_SubReelAnticipations.QueueFade(fTime, 0f, 0f, 0f);
            }
            StopAnticipationSound();
        }

        /// <summary>
        /// Extra stop delay given to reel 1's bottom subreel while it is in anticipation.
        /// </summary>
        protected virtual float GetSmallReelAnticipationSpinDuration() {
            return 2500f;
        }

        /// <summary>
        /// Called for each reel as it lands, and also for every reel at once by InstaSpinReels. Any
        /// running anticipation is stopped first. The next reel is then told to stop with no extra
        /// delay, so reels stop one after another; the last reel has no successor.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID) {
            base.HandleReelLandedEvent(iSetID, iReelID);
            float fStopDelay = 0f;
            if (m_bDoingAnticipation) {
                StopReelAnticipation(iSetID, iReelID);
            }
            if (iReelID < iNumberOfReels - 1) {
                (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).StopReel(iReelID + 1, fStopDelay);
            }
			// Bonus landing is only checked while three bonus reels are still reachable. Reels
			// left including this one, plus reels already counted, must exceed 2. With 5 reels,
			// reel 4 with 1 counted gives 1 + 1 = 2 and is skipped, while reel 4 with 2 counted
			// gives 3 and is checked.
			if (iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded > 2) {
				HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
			}
        }

        /// <summary>
        /// Hook. When it returns true, bonus counting keeps the running total only while it equals
        /// the number of reels examined so far.
        /// </summary>
        protected virtual bool GameDoesAdjacentBonusTriggers() {
            return false;
        }

        /// <summary>
        /// A reel adds at most one to iNumberOfBonusSymbolsLanded, however many bonus symbols it
        /// shows. From a count of two, the next reel is anticipated. With adjacent triggers the
        /// count must also equal the reels landed so far: bonus symbols on reels 0 and 1 give 2 at
        /// reel 1, so reel 2 is anticipated.
        /// </summary>
        protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID) {
            if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0) {
                PlayBonusLanding(iSetID, iReelID);
                iNumberOfBonusSymbolsLanded++;
            }
            if (iNumberOfBonusSymbolsLanded > 1 && (!GameDoesAdjacentBonusTriggers() || iReelID + 1 == iNumberOfBonusSymbolsLanded)) {
                DoReelAnticipation(iSetID, iReelID + 1);
            }
        }

        protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID) {
            HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID) {
            HandleReelLandedEvent(iSetID, iReelID);
        }

        protected virtual void PlayBonusLanding(int iSetID, int iReelID) {
        }

        /// <summary>
        /// Counts bonus symbols in the 1-based visible rows of one reel on the given set.
        /// </summary>
        protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID) {
            int result = 0;
            for (int i = 1; i <= (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetNumberOfVisibleRowsForReel(iReelID); i++) {
                HydraSymbol hydraSymbol = (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetHydraSymbolImage(iReelID, i);
                if (hydraSymbol.IsBonusSymbol()) {
                    result++;
                }
            }
            return result;
        }

        /// <summary>
        /// Sums bonus symbols over every reel of the set, the subreel pairs included.
        /// </summary>
        protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID) {
            int result = 0;
            for (int i = 0; i < iNumberOfReels; i++) {
                result += GetNumberOfBonusSymbolsOnReel(iSetID, i);
            }
            return result;
        }

        protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID) {
            int result = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumberOfReels);
            return result;
        }

        /// <summary>
        /// Sums bonus symbols on reels 0 to iCurReelID - 1. With adjacent triggers it stops once
        /// the total stops matching the reels examined. For example, counts 1, 0, 1 give 1 after
        /// reel 0, then 1 after reel 1 (which is not 2), so it returns 1.
        /// </summary>
        protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID) {
            int iBonusSymbolCount = 0;
            for (int i = 0; i < iCurReelID; i++) {
                iBonusSymbolCount += GetNumberOfBonusSymbolsOnReel(iSetID, i);
                if (GameDoesAdjacentBonusTriggers() && i + 1 != iBonusSymbolCount) {
                    break;
                }
            }
            return iBonusSymbolCount;
        }

        /// <summary>
        /// Skipped in insta or skill-stop mode and past the last reel. Otherwise it sets
        /// m_bDoingAnticipation, so the next landing calls StopReelAnticipation. It then shows the
        /// large glow, stops the target reel after GetAnticipationStopDelay and plays that reel's
        /// anticipation sound.
        /// </summary>
        protected virtual void DoReelAnticipation(int iSetID, int iReelID) {
            if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1) {
                return;
            }
            m_bDoingAnticipation = true;
            PlayLargeReelAnticipationGraphics();
            (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).StopReel(iReelID, GetAnticipationStopDelay());
            PlayAnticipationSound(iReelID);
        }

        /// <summary>
        /// Fades the large glow in at its fixed position and starts its animation, unless insta
        /// spins are on.
        /// </summary>
        protected virtual void PlayLargeReelAnticipationGraphics() {
			float fTime = PhantomUtil.PhantomGetTimeMS();
			if (!bInstaSpinsEnabled) {
				pSprite_LargeReelAnticipation.QueueFade(fTime, 0f, 1f, 0f);
				pSprite_LargeReelAnticipation.QueueStartAnimation(fTime);
			}
        }

        /// <summary>
        /// Stop delay for the reel being anticipated; GetSmallReelAnticipationSpinDuration is the
        /// subreel counterpart.
        /// </summary>
        protected virtual float GetAnticipationStopDelay() {
            return 1500f;
        }

        /// <summary>
        /// Clears queued glow actions even in insta mode, then stops and fades the glow outside
        /// insta mode. In this class m_bDoingAnticipation is cleared only in PostSpinCleanup, so
        /// this runs on every landing after the first anticipation of a spin.
        /// </summary>
        protected virtual void StopReelAnticipation(int iSetID, int iReelID) {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_LargeReelAnticipation.ClearActionsQueue();
            if (!bInstaSpinsEnabled) {
                pSprite_LargeReelAnticipation.QueueStopAnimation(fTime);
                pSprite_LargeReelAnticipation.QueueFade(fTime, 1f, 0f, 0f);
            }
            StopAnticipationSound();
        }

        protected virtual void RenderPreAnticipationLayer() {
        }

        /// <summary>
        /// Updates and draws the subreel glow, then the large-reel glow on top of it.
        /// </summary>
        protected virtual void RenderAnticipationLayer() {
            pSprites_SubReelAnticipations.Update();
            pSprites_SubReelAnticipations.Draw();
            pSprite_LargeReelAnticipation.Update();
            pSprite_LargeReelAnticipation.Draw();
        }

        /// <summary>
        /// Both frame sets are drawn every frame; FadeToNormalReelFrame and FadeToFSReelFrame set
        /// which one is visible. Later draws cover earlier ones: frames, burst bars, highlight
        /// band, both teeth, then the banner.
        /// </summary>
        public override void RenderReelPlateLayer() {
            base.RenderReelPlateLayer();
            DrawSprites(pSprite_PLT_BG_ReelFrame);
            DrawSprites(pSprite_PLT_FS_ReelFrame);
            pSprite_FRM_XX_BurstBars_L0.Update();
            pSprite_FRM_XX_BurstBars_L0.Draw();
            pSprite_WhiteRectangle.Update();
            pSprite_WhiteRectangle.Draw();
            pSprite_FRM_BG_Teeth_L1.Update();
            pSprite_FRM_BG_Teeth_L1.Draw();
            pSprite_FRM_FS_Teeth_L1.Update();
            pSprite_FRM_FS_Teeth_L1.Draw();
            pSprite_INF_XX_BonusReelsInPlay.Update();
            pSprite_INF_XX_BonusReelsInPlay.Draw();
        }

        public void DrawSprites(PhantomSprite[] pSprites) {
            foreach (PhantomSprite phantomSprite in pSprites) {
                phantomSprite.Update();
                phantomSprite.Draw();
            }
        }

        /// <summary>
        /// Locked sprites are updated every frame but drawn only during free spins, and only for
        /// locked cells. The anticipation glows are then drawn over the symbols.
        /// </summary>
        public override void RenderSymbolOverlayLayer() {
            base.RenderSymbolOverlayLayer();
            for (int i = 0; i < 2; i++) {
                for (int j = 0; j < 5; j++) {
                    if (pSprites_FSLockedSymbols[i][j] != null) {
                        pSprites_FSLockedSymbols[i][j].Update();
                        if (IsDoingFreeSpins && bIsLockedSubSymbol[i][j]) {
                            pSprites_FSLockedSymbols[i][j].Draw();
                        }
                    }
                }
            }
            RenderPreAnticipationLayer();
            RenderAnticipationLayer();
        }

        /// <summary>
        /// Hides the highlight band when payline cycling stops.
        /// </summary>
        protected override void EndPaylineCycling() {
            base.EndPaylineCycling();
            if (pSprite_WhiteRectangle != null) {
                pSprite_WhiteRectangle.SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// START_PAYOUTS is added here and removed in RemoveSlotEventListeners; the two must stay
        /// paired.
        /// </summary>
        public override void AddSlotEventListeners() {
            base.AddSlotEventListeners();
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
        }

        public override void RemoveSlotEventListeners() {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
        }

        /// <summary>
        /// Starts the one-by-one payline reveal, except in insta-spin mode.
        /// </summary>
        protected virtual void HandleStartPayouts(SlotEvent e) {
            if (!bInstaSpinsEnabled) {
                SetupHeatMeter();
            }
        }

        /// <summary>
        /// Moves the highlight band to the shown line's payline row, or hides it for a negative
        /// payline index. It then recomputes the dummy paylines from the current bet and restarts
        /// the animation of every wild symbol in lines that contain a paying wild.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e) {
            SlotEventShowWinningLine slotEventShowWinningLine = e as SlotEventShowWinningLine;
            int paylineIndex = slotEventShowWinningLine.winningLines.At(slotEventShowWinningLine.currentShowingIndex).paylineIndex;
            if (paylineIndex >= 0) {
                pSprite_WhiteRectangle.SetMidPosition(GetWhiteRectangleMidPosition(paylineIndex));
                pSprite_WhiteRectangle.SetFadeLevel(1f);
            } else {
                pSprite_WhiteRectangle.SetFadeLevel(0f);
            }
            PhantomArrayList<WinningLineInfo> dummyPaylines = (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            for (int i = 0; i < dummyPaylines.Size(); i++) {
                WinningLineInfo winningLineInfo = dummyPaylines.At(i);
                if (winningLineInfo.ContainsAPayingWildSymbol()) {
                    for (int j = 0; j < winningLineInfo.winningSymbolCount; j++) {
                        if (winningLineInfo.GetSymbolsInPayline().At(j).SymbolIsWild()) {
                            winningLineInfo.GetSymbolsInPayline().At(j).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Splits layout rect 12 into 60 bands and returns the top of band payline. For example, h
        /// = 600 gives a band of 10, so payline 7 sits at rect.y + 70, horizontally centred.
        /// </summary>
        protected virtual PhantomPoint GetWhiteRectangleMidPosition(int payline) {
            PhantomRect rect = assetMap_MoneyBurst.cl_HydraMoneyBurstHD.GetRect(12);
            float fBandHeight = rect.h / 60f;
            return new PhantomPoint(rect.Center().x, rect.y + fBandHeight * payline);
        }

        /// <summary>
        /// Defaults to the large-reel sound; override it for a separate subreel sound.
        /// </summary>
        protected virtual PhantomSample GetSmallReelAnticipationSound() {
            return GetAnticipationSound();
        }

        protected virtual PhantomSample GetAnticipationSound() {
            return null;
        }

        /// <summary>
        /// Reels above 1 use the large-reel sound and reels 0 and 1 use the small-reel sound. Both
        /// hooks return null here, so nothing plays until a subclass overrides them.
        /// </summary>
        protected virtual void PlayAnticipationSound(int iReelID) {
            PhantomSample phantomSample = null;
            if (iReelID > 1) {
                phantomSample = GetAnticipationSound();
            } else {
                phantomSample = GetSmallReelAnticipationSound();
            }
            if (phantomSample != null) {
                phantomSample.Play();
            }
        }

        /// <summary>
        /// Each getter is called twice, so an override should return the same sample object every
        /// time; otherwise the sample stopped would not be the one checked.
        /// </summary>
        protected virtual void StopAnticipationSound() {
            if (GetAnticipationSound() != null) {
                GetAnticipationSound().Stop();
            }
            if (GetSmallReelAnticipationSound() != null) {
                GetSmallReelAnticipationSound().Stop();
            }
        }

        /// <summary>
        /// Only the sound hook runs here. The glows are cleared by StopReelAnticipation and
        /// ResetSubreelAnticipationGraphics.
        /// </summary>
        protected virtual void StopAllAnticipations() {
            StopAllAnticipationSounds();
        }

        protected virtual void StopAllAnticipationSounds() {
        }

        /// <summary>
        /// Runs at the start of each spin. In free spins the locked sprites are shown so they cover
        /// the spinning subreels. In the base game the trigger bits are cleared. The counters and
        /// the highlight band are reset in both cases.
        /// </summary>
        protected override void ResetSpinBasedVariables() {
            base.ResetSpinBasedVariables();
            bFinishedShowingPaylineGroups = true;
            if (IsDoingFreeSpins) {
                TurnOnLockedReelsSprites();
            } else {
                iBonusTriggerStyle = 0;
            }
            iNumberOfBonusSymbolsLanded = 0;
            currentPaylineSet = 0;
            bHasRetriggered = false;
            pSprite_WhiteRectangle.SetFadeLevel(0f);
        }

        /// <summary>
        /// In the base game, ambient sound fades in (except in insta mode), and the subreel trigger
        /// is checked from set 0's rows 1 and 2 as they stand when the spin starts.
        /// </summary>
        public override void SetAllReelsToSpin() {
            base.SetAllReelsToSpin();
            if (!IsDoingFreeSpins) {
                if (!bInstaSpinsEnabled) {
                    AmbientMusicFadeIn(250f);
                }
                SetSmallReelBonusTriggeredTypes();
            }
        }

        /// <summary>
        /// Lands every reel of each active set at once. It calls the set's own
        /// HandleReelLandedEvent for every reel; the counter named iSetID walks reel indices. The
        /// subreel trigger is checked after SpinActiveReels. The spin-started event flags the spin
        /// as free during free spins or when it was not paid for.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted) {
			int i;
            int iSetID = 0;
            if (bBroadcastSpinStarted) {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }
            SpinActiveReels();
            if (!IsDoingFreeSpins) {
                SetSmallReelBonusTriggeredTypes();
            }
			for (i = 0; i < pListReelSets.Size(); i++) {
				if ((pListReelSets.At(i) as HydraStackedReelsReelSet).GetIsActive()) {
					iSetID = 0;
					while (iSetID < (pListReelSets.At(i) as HydraStackedReelsReelSet).GetNumberOfReels()) {
						(pListReelSets.At(i) as HydraStackedReelsReelSet).HandleReelLandedEvent(iSetID);
						iSetID++;
					}
				}
			}
            SetupPostSpinVariables();
        }

        /// <summary>
        /// Clears anticipation sounds and the flag after the spin, so the next spin starts without
        /// anticipation.
        /// </summary>
        protected override void PostSpinCleanup() {
            base.PostSpinCleanup();
            if (m_bDoingAnticipation) {
                StopAllAnticipations();
                m_bDoingAnticipation = false;
            }
        }

        /// <summary>
        /// Returns 0 in the base game. In free spins it returns 2 when
        /// DidOnlySubreelsTriggerFreeSpinBonus holds and 1 otherwise.
        /// </summary>
        protected virtual int GetAppropriateReelSet() {
            if (IsDoingFreeSpins) {
                if (!DidOnlySubreelsTriggerFreeSpinBonus()) {
                    return 1;
                }
                return 2;
            }
            return 0;
        }

        /// <summary>
        /// Builds a SPECIFIC_SYMBOLS line from the symbols that caused the trigger and stores it in
        /// pBonusInfo.line. The line is only added to the set's displayed winning lines when the
        /// bonus asks for payline info.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery) {
            PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
            HydraSymbol item = null;
            int iSetID = iSetIDToQuery;
            int iRow;
            int iReelID;
            WinningLineInfo winningLineInfo = new WinningLineInfo();
            winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // The four subreel symbols are included only in the base game; during free spins they
            // are locked, so they do not form part of a retrigger line.
            if (DidSubreelsTriggerFreeSpinBonus() && !IsDoingFreeSpins) {
                for (iReelID = 0; iReelID < 2; iReelID++) {
                    for (iRow = 1; iRow < 3; iRow++) {
                        item = (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetHydraSymbolImage(iReelID, iRow);
                        winningLineInfo.AddSymbolOfInterest(iReelID, iRow);
                        winningLineInfo.SetWinningHydraSymbol(item);
                        phantomArrayList.Add(item);
                    }
                }
            }
            // Bonus symbols on reels 2 onward are added. With adjacent triggers, a reel's symbols
            // count only when the total through the earlier reels equals its index.
            if (DidBonusSymbolsTriggerFreeSpinBonus()) {
                for (iReelID = 2; iReelID < (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetNumberOfReels(); iReelID++) {
                    int numberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iReelID);
                    for (iRow = 1; iRow < (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetNumberOfVisibleRowsForReel(iReelID) + 1; iRow++) {
                        item = (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetHydraSymbolImage(iReelID, iRow);
                        if (item.IsBonusSymbol() && (!GameDoesAdjacentBonusTriggers() || numberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel == iReelID)) {
                            winningLineInfo.AddSymbolOfInterest(iReelID, iRow);
                            winningLineInfo.SetWinningHydraSymbol(item);
                            phantomArrayList.Add(item);
                        }
                    }
                }
            }
            // The symbol count is the number of symbols gathered, both sources together.
            winningLineInfo.winningSymbolCount = phantomArrayList.Size();
            winningLineInfo.SetSymbolsInPayline(phantomArrayList);
            winningLineInfo.payboxColor = new PhantomColor(253f / 255f, 140f / 255f, 0f, 1f);
            if (pBonusInfo.bNeedsToShowPaylineInfo) {
                (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).AddWinningLine(winningLineInfo);
            }
            pBonusInfo.line = winningLineInfo;
        }

        public override void ClearOverlaysAndSetSymbolTypes() {
            base.ClearOverlaysAndSetSymbolTypes();
            if (IsDoingFreeSpins) {
                SetLockedSymbolTypes();
            }
        }

        /// <summary>
        /// In the base game a trigger queues trans-in A (93), then the free-spin entry (92). In
        /// free spins, bonus symbols queue a retrigger (96) instead. A big-win check (91) is queued
        /// after every spin.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if (!IsDoingFreeSpins) {
                if (DidTriggerFreeSpinBonus()) {
                    // Bit 2 is set before the entries are built because
                    // GetNumberOfFreeSpinsAwarded reads iBonusTriggerStyle.
                    if (DidBonusSymbolsTriggerFreeSpinBonus()) {
                        TurnOnBonusSymbolsTriggeredFreeSpinBonus();
                    }
                    AddTransInABonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
            } else if (DidBonusSymbolsTriggerFreeSpinBonus()) {
                AddRetriggerBonusToQueue(theQueue);
                bHasRetriggered = true;
            }
            AddBigWinAnimationBonusToQueue(theQueue);
        }

        /// <summary>
        /// ID 91 with zero timings. InitBigWinBonus decides whether anything is actually shown.
        /// </summary>
        protected virtual void AddBigWinAnimationBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 91;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.m_bUsePayoutTaskQueue = false;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// The tally (97) and trans-out (95) are queued only after the last free spin, when the
        /// count is zero and no retrigger happened that spin.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered) {
                AddTallyBonusToQueue(theQueue);
                AddTransOutBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// IDs 92, 93 and 96 show no triggered time. 94 waits 1000, or 5 in insta mode. Every other
        /// ID waits 3000, or 5 in insta mode.
        /// </summary>
        protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID) {
            if (iBonusID == 92 || iBonusID == 96 || iBonusID == 93) {
                return 0f;
            }
            if (iBonusID == 94) {
                return bInstaSpinsEnabled ? 5f : 1000f;
            }
            return bInstaSpinsEnabled ? 5f : 3000f;
        }

        /// <summary>
        /// ID 95 has no transition-out time. Every other ID takes 3000, or 1 in insta mode.
        /// </summary>
        protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID) {
            if (iBonusID == 95) {
                return 0f;
            }
            return bInstaSpinsEnabled ? 1f : 3000f;
        }

        /// <summary>
        /// The initial spin count comes from the math model keyed by the trigger bits, so a subreel
        /// trigger, a bonus-symbol trigger and both together can award different counts.
        /// </summary>
        protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID) {
            return mathModel.GetNumberOfInitialFreeSpins(iBonusTriggerStyle);
        }

        protected virtual int GetNumberOfRetriggerSpinsAwarded() {
            return mathModel.GetNumberOfRetriggerFreeSpins(0);
        }

        /// <summary>
        /// Trans-in A (93) shows the trigger text. Its trigger line is stored but not displayed as
        /// payline info; SetTriggeredBonusSymbolsToAnimate draws it instead.
        /// </summary>
        protected virtual void AddTransInABonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 93;
            bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
            bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
            bonusInformation.m_bUsePayoutTaskQueue = false;
            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// The free-spin entry (92) uses its own payout task queue, which holds trans-in B (94), so
        /// 94 runs as part of it. Its trigger line is displayed as payline info.
        /// </summary>
        protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = true;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInformation.iUniqueID = 92;
            bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
            bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
            bonusInformation.m_bUsePayoutTaskQueue = true;
            bonusInformation.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddTransInBBonusToQueue(bonusInformation.m_TaskQueue);
            SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Trans-in B (94), queued only inside the free-spin entry's task queue.
        /// </summary>
        protected virtual void AddTransInBBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 94;
            bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
            bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
            bonusInformation.m_bUsePayoutTaskQueue = false;
            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Retrigger (96): shows the trigger text and has no transition-out time.
        /// </summary>
        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = true;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 96;
            bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.m_bUsePayoutTaskQueue = false;
            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(bonusInformation, GetAppropriateReelSet());
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Tally (97), always queued before trans-out (95).
        /// </summary>
        protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 97;
            bonusInformation.fTimeToShowTriggered = 0f;
            bonusInformation.fTimeToTransitionOutOf = 0f;
            bonusInformation.m_bUsePayoutTaskQueue = false;
            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// Trans-out (95), the last free-spin step.
        /// </summary>
        protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation bonusInformation = new BonusInformation();
            bonusInformation.bHideHUDItems = false;
            bonusInformation.bNeedsToShowPaylineInfo = false;
            bonusInformation.bNeedToShowTriggeredText = false;
            bonusInformation.eTaskType = BonusRoundTasks.BONUS;
            bonusInformation.iUniqueID = 95;
            bonusInformation.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonusInformation.iUniqueID);
            bonusInformation.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonusInformation.iUniqueID);
            bonusInformation.m_bUsePayoutTaskQueue = false;
            bonusInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonusInformation, theQueue);
        }

        /// <summary>
        /// For 93 and 96, whose lines are not added as payline info, the triggering symbols are
        /// drawn as a payline here, outside insta mode.
        /// </summary>
        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line) {
            base.SetTriggeredBonusSymbolsToAnimate(line);
            if (GetCurrentBonusID() == 93 || GetCurrentBonusID() == 96) {
                if (!bInstaSpinsEnabled) {
                    (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).CreatePayline(line);
                }
            }
        }

        /// <summary>
        /// Dispatches on the current bonus ID. ID 92 has no branch here and is left to the base
        /// class.
        /// </summary>
        public override void InitBonus() {
            base.InitBonus();
            if (GetCurrentBonusID() == 93) {
                InitFSTransInA();
            } else if (GetCurrentBonusID() == 94) {
                InitFSTransInB();
            } else if (GetCurrentBonusID() == 96) {
                InitFSRetrigger();
            } else if (GetCurrentBonusID() == 95) {
                InitFSTransOut();
            } else if (GetCurrentBonusID() == 97) {
                InitFSTallyBonus();
            } else if (GetCurrentBonusID() == 91) {
                InitBigWinBonus();
            }
        }

        /// <summary>
        /// Starts the entry animation with the awarded spin count and the trigger style. The dummy
        /// timer runs until half the transition animation's length has passed, so the next step
        /// starts mid-animation. The bonus win is then added to iFreeSpinWinOffset, which the tally
        /// later adds to the free-spin winnings.
        /// </summary>
        protected virtual void InitFSTransInA() {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled) {
                pFSTransition.StartTransIn(fTime, GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet()), iBonusTriggerStyle);
                fTime += assetMap_MoneyBurst.ae_Transition.GetAnimationDuration(-1, -1, -1f) / 2f;
                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
                AmbientMusicFadeOut();
            }
            SetFreeSpinWinOffset();
            iFreeSpinWinOffset += m_i64BonusWinAmount;
        }

        /// <summary>
        /// When the subreels triggered, their stop sounds are silenced on the live set for the
        /// free-spin round; InitFSTransOut restores them.
        /// </summary>
        protected virtual void InitFSTransInB() {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iReelID = 0;
            int iSubReelID = 0;
            if (DidSubreelsTriggerFreeSpinBonus()) {
                for (iReelID = 0; iReelID < 2; iReelID++) {
                    HydraStackedSlotReel hydraStackedSlotReel = (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).GetReel(iReelID) as HydraStackedSlotReel;
                    for (iSubReelID = 0; iSubReelID < hydraStackedSlotReel.GetNumberOfStackedReels(); iSubReelID++) {
                        hydraStackedSlotReel.GetSubReel(iSubReelID).SetReelStopSound(null);
                    }
                }
            }
            if (!bInstaSpinsEnabled) {
                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
            }
        }

        /// <summary>
        /// The extra spins are added before the animation, so the count is already right in insta
        /// mode. PlayFSRetrigger returns the time the timer should wait until.
        /// </summary>
        protected virtual void InitFSRetrigger() {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
            if (!bInstaSpinsEnabled) {
                startTime = PlayFSRetrigger(startTime);
                pSprite_DummyTimer.QueueDummyAction(startTime, 1f);
            }
        }

        /// <summary>
        /// Hook for a retrigger animation; it returns the time at which the animation ends. The
        /// base version returns the start time, so no extra wait is added.
        /// </summary>
        protected virtual float PlayFSRetrigger(float fTime) {
            return fTime;
        }

        /// <summary>
        /// Restores subreel stop sounds, broadcasts the end of free spins with the free-spin win,
        /// and clears the whole locked grid.
        /// </summary>
        protected virtual void InitFSTransOut() {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int iReelID = 0;
            int iSubReelID = 0;
            if (DidSubreelsTriggerFreeSpinBonus()) {
                for (iReelID = 0; iReelID < 2; iReelID++) {
                    HydraStackedSlotReel hydraStackedSlotReel = (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).GetReel(iReelID) as HydraStackedSlotReel;
                    for (iSubReelID = 0; iSubReelID < hydraStackedSlotReel.GetNumberOfStackedReels(); iSubReelID++) {
                        hydraStackedSlotReel.GetSubReel(iSubReelID).SetReelStopSound(GetSubReelStopSound());
                    }
                }
            }
            SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, 92));
            ClearLockedSymbolsStuff();
            if (!bInstaSpinsEnabled) {
                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
            }
        }

        /// <summary>
        /// Shows the tally with the free-spin win plus iFreeSpinWinOffset, and waits until half the
        /// tally animation has played.
        /// </summary>
        protected virtual void InitFSTallyBonus() {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled) {
                string strTally = PhantomUtil.GetAbbreviatedMoneyStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, m_iBetPerLine >= 100, false, 1);
                pFSTransition.StartTransOut(fTime, strTally);
                fTime += assetMap_MoneyBurst.ae_Tally.GetAnimationDuration(-1, -1, -1f) / 2f;
                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
            }
        }

        /// <summary>
        /// In the base game the free-spin win is added to the spin's dummy win before the payout
        /// level is computed. A level above 0 starts the big-win animation, and the timer waits
        /// until the time it returns. Otherwise the timer waits a single unit.
        /// </summary>
        protected virtual void InitBigWinBonus() {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int payoutLevel = 0;
            long lWinAmount = GetDummyTotalWinAmount();
            if (!IsDoingFreeSpins) {
                lWinAmount += m_i64FreeSpinWinAmount;
            }
            payoutLevel = (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).GetPayoutLevel(GetTotalBetAmount(true), lWinAmount);
            if (payoutLevel > 0 && !bInstaSpinsEnabled) {
                fTime = (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).StartBigWinAnimation();
                if (!IsDoingFreeSpins) {
                    AmbientMusicFadeOut();
                }
            }
            if (!bInstaSpinsEnabled) {
                pSprite_DummyTimer.QueueDummyAction(fTime, 1f);
            }
        }

        /// <summary>
        /// Starts the line-by-line reveal: payboxes are hidden, the dummy winning lines are
        /// gathered, and wilds in them start animating. The first line appears after 250. With no
        /// lines the reveal is marked finished at once and payboxes come back.
        /// </summary>
        protected virtual void SetupHeatMeter() {
            int i, j;
            float queueTime = PhantomUtil.PhantomGetTimeMS();
            bFinishedShowingPaylineGroups = false;
            (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(false);
            currentWinningLinesFound = (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            if (currentWinningLinesFound.Size() == 0) {
                bFinishedShowingPaylineGroups = true;
                (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
            }
            PhantomArrayList<HydraSymbol> phantomArrayList = new PhantomArrayList<HydraSymbol>();
            for (i = 0; i < currentWinningLinesFound.Size(); i++) {
                phantomArrayList = currentWinningLinesFound.At(i).GetSymbolsInPayline();
                for (j = 0; j < currentWinningLinesFound.At(i).winningSymbolCount; j++) {
                    if (phantomArrayList.At(j) != null && phantomArrayList.At(j).SymbolIsWild() && !bInstaSpinsEnabled) {
                        phantomArrayList.At(j).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    }
                }
            }
            currentPaylineShown = 0;
            if (!bInstaSpinsEnabled) {
                pSprite_PaylineTimer.QueueDummyAction(queueTime, 250f);
            }
            bHasPaylineTimerStarted = false;
        }

        /// <summary>
        /// Clears the landed-bonus count when free spins are triggered.
        /// </summary>
        public override void InitFreeSpinsTriggered() {
            base.InitFreeSpinsTriggered();
            iNumberOfBonusSymbolsLanded = 0;
        }

        /// <summary>
        /// Leaves free-spin mode once fDuration has passed since m_fStateUpdateTimer. It then
        /// restores normal-spin reel sets, resets the celebration win and re-checks payout status.
        /// </summary>
        public override void UpdateTransitionOutOfFreeSpinMode() {
            float fDuration = GetTransitionOutOfFreeSpinModeDuration();
            if (bInstaSpinsEnabled) {
                fDuration = 5f;
            }
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > fDuration) {
                IsDoingFreeSpins = false;
                AdjustFreeSpinStats();
                ClearWinningLines();
                CalibrateNormalSpins();
                pSlotCelebrationManager.ResetWinAmount();
                m_bPaidOutThisSpin = false;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Per-frame counterpart of InitBonus, dispatched on the same IDs.
        /// </summary>
        public override void UpdateBonus() {
            base.UpdateBonus();
            if (GetCurrentBonusID() == 93) {
                UpdateFSTransInA();
            } else if (GetCurrentBonusID() == 94) {
                UpdateFSTransInB();
            } else if (GetCurrentBonusID() == 96) {
                UpdateFSRetrigger();
            } else if (GetCurrentBonusID() == 95) {
                UpdateFSTransOut();
            } else if (GetCurrentBonusID() == 97) {
                UpdateFSTallyBonus();
            } else if (GetCurrentBonusID() == 91) {
                UpdateBigWinBonus();
            }
        }

        /// <summary>
        /// Each update step below waits for the dummy timer to finish and then hands control back
        /// with CheckPayoutStatus.
        /// </summary>
        protected virtual void UpdateFSTransInA() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Free-spin music starts when trans-in B ends, outside insta mode.
        /// </summary>
        protected virtual void UpdateFSTransInB() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                if (!bInstaSpinsEnabled) {
                    pSlotCelebrationManager.StartFreeSpinMusic();
                }
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSRetrigger() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// After the tally, the base plate and set 0 are shown again, and the free-spin set that
        /// was used is hidden with its payline cycle ended. The banner, shown only with set 1, is
        /// hidden. CalibrateNormalSpins later makes set 0 active again.
        /// </summary>
        protected virtual void UpdateFSTallyBonus() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                FadeBackToBaseReelPlate(GetTransitionOutOfFreeSpinsFadeDuration());
                (pListReelSets.At(0) as HydraStackedReelsReelSet).SetIsVisible(true);
                (pListReelSets.At(0) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(true);
                if (!DidOnlySubreelsTriggerFreeSpinBonus()) {
                    pSprite_INF_XX_BonusReelsInPlay.SetFadeLevel(0f);
                    (pListReelSets.At(1) as HydraStackedReelsReelSet).EndPaylineCycle(true);
                    (pListReelSets.At(1) as HydraStackedReelsReelSet).SetIsVisible(false);
                    (pListReelSets.At(1) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(false);
                } else {
                    (pListReelSets.At(2) as HydraStackedReelsReelSet).EndPaylineCycle(true);
                    (pListReelSets.At(2) as HydraStackedReelsReelSet).SetIsVisible(false);
                    (pListReelSets.At(2) as HydraStackedReelsReelSet).SetDoBroadcastLineInfo(false);
                }
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSTransOut() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSTransOutB() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateBigWinBonus() {
            if (pSprite_DummyTimer.ActionsComplete()) {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Advances the payline reveal one step per call. A mouse click or the end of the list
        /// finishes it and hands over to normal cycling.
        /// </summary>
        protected virtual void UpdateHeatMeterState() {
            pSprite_PaylineTimer.Update();
            if (bInstaSpinsEnabled) {
                bFinishedShowingPaylineGroups = true;
                return;
            }
            if (PhantomUtil.IsMouseButtonDown()) {
                bFinishedShowingPaylineGroups = true;
                (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
                StartPaylineCycling(GetAppropriateReelSet());
                if (IsDoingFreeSpins) {
                    FadeInBonusMusicIfInBigWin();
                }
            } else if (pSprite_PaylineTimer.ActionsComplete()) {
                if (currentPaylineShown < currentWinningLinesFound.Size()) {
                    // Only NORMAL_PAYLINE lines are drawn and sounded. Other line types are passed
                    // over with no pause.
                    if (currentWinningLinesFound.At(currentPaylineShown).winningLineType == WinningLineTypes.NORMAL_PAYLINE) {
                        (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).CreatePayline(currentWinningLinesFound.At(currentPaylineShown));
                        pSprite_PaylineTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), GetCurrentWinlineSound());
                        // After every fourth sound the pause is 200 - 30 * currentPaylineSet,
                        // giving 200, 170, 140, 110, 80 and then 50 from the sixth on. Other lines
                        // pause 25. The last line gets no pause.
                        if (currentPaylineShown < currentWinningLinesFound.Size() - 1) {
                            if (currentPaylineSound % 4 == 0) {
                                pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 200 - currentPaylineSet * 30);
                                if (currentPaylineSet < 5) {
                                    currentPaylineSet++;
                                }
                            } else {
                                pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 25f);
                            }
                        }
                    }
                    currentPaylineShown++;
                } else {
                    bFinishedShowingPaylineGroups = true;
                    (pListReelSets.At(GetAppropriateReelSet()) as HydraStackedReelsReelSet).SetDisplayPayboxes(true);
                    StartPaylineCycling(GetAppropriateReelSet());
                    if (IsDoingFreeSpins) {
                        FadeInBonusMusicIfInBigWin();
                    }
                }
            }
        }

        /// <summary>
        /// During free spins the bonus music returns after a reveal only if the spin reached a
        /// big-win payout level.
        /// </summary>
        public virtual void FadeInBonusMusicIfInBigWin() {
            int payoutLevel = 0;
            long lWinAmount = GetDummyTotalWinAmount();
            if (!IsDoingFreeSpins) {
                lWinAmount += m_i64FreeSpinWinAmount;
            }
            payoutLevel = (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).GetPayoutLevel(GetTotalBetAmount(true), lWinAmount);
            if (payoutLevel > 0 && !bInstaSpinsEnabled) {
                (pSlotCelebrationManager as HydraMoneyBurstSlotCelebrationsHD).StartFreeSpinMusic();
            }
        }

        public virtual PhantomSample[] GetWinlineSoundArray() {
            return assetMap_MoneyBurst.pSample_BonusWinLine;
        }

        /// <summary>
        /// Cycles through 16 winline sounds, so the array from GetWinlineSoundArray must hold at
        /// least 16 entries.
        /// </summary>
        public virtual PhantomSample GetCurrentWinlineSound() {
            PhantomSample result = GetWinlineSoundArray()[currentPaylineSound];
            currentPaylineSound++;
            if (currentPaylineSound >= 16) {
                currentPaylineSound = 0;
            }
            return result;
        }

        public override void RenderBonusRound() {
            RenderReelStuff();
        }

        /// <summary>
        /// Draws the same layer stack as the reels during bonus rounds, so the reels stay visible
        /// under transitions.
        /// </summary>
        protected virtual void RenderReelStuff() {
            RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderPaylineLayer();
            RenderPaylineOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderGameOverlay();
            RenderCelebrations();
        }

        public override void RenderGameOverlay() {
            base.RenderGameOverlay();
            // The dummy timer is advanced here, in the overlay pass.
            pSprite_DummyTimer.Update();
        }

        protected override void RenderCelebrations() {
            base.RenderCelebrations();
            // The transition is drawn above the celebrations.
            RenderTransition();
        }

        private void RenderTransition() {
            pFSTransition.Draw();
        }

        public override void UpdateGame() {
            base.UpdateGame();
            pFSTransition.Update();
        }

        /// <summary>
        /// Compares rows start to end of reel 0 and then of reel 1 against the first symbol,
        /// stopping at the first mismatch. A wild reference is replaced by the next matching
        /// symbol. For example, A, wild, A, B gives 3.
        /// </summary>
        protected virtual int GetNumberOfIdenticalSymbolsOnFirstTwoReels(int iSetID, int iStartRowID, int iEndRowInclusiveID) {
            HydraSymbol hydraSymbol = null;
            HydraSymbol hydraSymbol2;
            int iMatchCount = 1;
            for (int i = 0; i < 2; i++) {
                for (int j = iStartRowID; j <= iEndRowInclusiveID; j++) {
                    if (hydraSymbol == null) {
                        hydraSymbol = (pListReelSets.At(iSetID) as HydraStackedReelsReelSet).GetHydraSymbolImage(i, j);
                    } else {
                        hydraSymbol2 = pListReelSets.At(iSetID).GetHydraSymbolImage(i, j);
                        if (hydraSymbol.GetIndex() == hydraSymbol2.GetIndex() || IsAWildPresent(hydraSymbol, hydraSymbol2, i, j)) {
                            iMatchCount++;
                            if (hydraSymbol.SymbolIsWild()) {
                                hydraSymbol = hydraSymbol2;
                            }
                        } else {
                            return iMatchCount;
                        }
                    }
                }
            }
            return iMatchCount;
        }

        private bool IsAWildPresent(HydraSymbol leftHandSymbol, HydraSymbol rightHandSymbol, int iRightHandReelID, int iRightHandRowID) {
            // A pair counts as a match when one symbol is wild and the other accepts wilds.
            bool result = leftHandSymbol.SymbolIsWild() && rightHandSymbol.WildsCountAsThis() || leftHandSymbol.WildsCountAsThis() && rightHandSymbol.SymbolIsWild();
            return result;
        }

        /// <summary>
        /// Hides and deactivates set 0, randomizes the chosen free-spin set, activates it and locks
        /// the triggering subreel symbols onto it. The "bonus reels in play" banner is shown only
        /// for set 1.
        /// </summary>
        public override void CalibrateFreeSpins() {
            base.CalibrateFreeSpins();
            pListReelSets.At(0).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(false);
            pListReelSets.At(0).SetDoBroadcastLineInfo(false);
            if (!DidOnlySubreelsTriggerFreeSpinBonus()) {
                (pListReelSets.At(1) as HydraStackedReelsReelSet).RandomizeReels();
            } else {
                (pListReelSets.At(2) as HydraStackedReelsReelSet).RandomizeReels();
            }
            if (!DidOnlySubreelsTriggerFreeSpinBonus()) {
                pListReelSets.At(1).SetIsActive(true);
                pListReelSets.At(1).SetIsVisible(true);
                pListReelSets.At(1).SetDoBroadcastLineInfo(true);
                SetupFSLockedSymbolsOnSet(1);
                pSprite_INF_XX_BonusReelsInPlay.SetFadeLevel(1f);
            } else {
                pListReelSets.At(2).SetIsActive(true);
                pListReelSets.At(2).SetIsVisible(true);
                pListReelSets.At(2).SetDoBroadcastLineInfo(true);
                SetupFSLockedSymbolsOnSet(2);
            }
        }

        /// <summary>
        /// Locks only when the subreel bit is set, and only rows 1 and 2 of reels 0 and 1.
        /// </summary>
        protected virtual void SetupFSLockedSymbolsOnSet(int iSetID) {
            for (int i = 0; i < 2; i++) {
                for (int j = 1; j < 5; j++) {
                    if (DidSubreelsTriggerFreeSpinBonus() && j < 3) {
                        SetUpFSLockedSymbolOnSubReels(iSetID, i, j);
                    }
                }
            }
        }

        /// <summary>
        /// Copies set 0's symbol index into the free-spin set's cell. It then clones that symbol
        /// and builds a sprite from its first tile at the same position. The cell is recorded as
        /// locked in all three grids.
        /// </summary>
        protected virtual void SetUpFSLockedSymbolOnSubReels(int iSetID, int iReelID, int iRowID) {
            SetSymbolType(iSetID, iReelID, iRowID, pListReelSets.At(0).GetHydraSymbolImage(iReelID, iRowID).GetIndex());
            HydraSymbol hydraSymbol = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, iRowID).Clone(false);
            PhantomSprite phantomSprite = new PhantomSprite();
            phantomSprite.CreateFromAnimatingComposition(hydraSymbol.GetAnimatingComposition().Clone());
            phantomSprite.SetCurrentTile(0);
            phantomSprite.SetMidPosition(hydraSymbol.GetMidPosition());
            pSprites_FSLockedSymbols[iReelID][iRowID] = phantomSprite;
            pSymbols_FSLocked[iReelID][iRowID] = hydraSymbol.Clone(false);
            bIsLockedSubSymbol[iReelID][iRowID] = true;
        }

        /// <summary>
        /// Reactivates set 0 and deactivates whichever free-spin set GetAppropriateReelSet would
        /// have chosen.
        /// </summary>
        public override void CalibrateNormalSpins() {
            base.CalibrateNormalSpins();
            pListReelSets.At(0).SetIsActive(true);
            if (!DidOnlySubreelsTriggerFreeSpinBonus()) {
                pListReelSets.At(1).SetIsActive(false);
            } else {
                pListReelSets.At(2).SetIsActive(false);
            }
        }

        /// <summary>
        /// Clears the whole 5x5 grid, even though only reels 0 and 1 are ever filled.
        /// </summary>
        protected virtual void ClearLockedSymbolsStuff() {
            for (int i = 0; i < 5; i++) {
                for (int j = 0; j < 5; j++) {
                    bIsLockedSubSymbol[i][j] = false;
                    pSymbols_FSLocked[i][j] = null;
                    pSprites_FSLockedSymbols[i][j] = null;
                }
            }
        }

        /// <summary>
        /// Counts consecutive reels from reel 2 that show a bonus symbol and stops at the first
        /// reel without one. Bonus symbols on reels 2 and 4 but not 3 give 1.
        /// </summary>
        protected virtual int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus() {
            int iReelCount = 0;
            for (int i = 2; i < 5; i++) {
                if (GetNumberOfBonusSymbolsOnReel(GetAppropriateReelSet(), i) > 0) {
                    iReelCount++;
                    continue;
                }
                break;
            }
            return iReelCount;
        }

        private void SetSmallReelBonusTriggeredTypes() {
            // A result of 4 means all four subreel cells match on set 0.
            if (GetNumberOfIdenticalSymbolsOnFirstTwoReels(0, 1, 2) == 4) {
                TurnOnReelTriggeredFreeSpinBonus();
            }
        }

        protected void TurnOnReelTriggeredFreeSpinBonus() {
            iBonusTriggerStyle |= 1;
        }

        private void TurnOnBonusSymbolsTriggeredFreeSpinBonus() {
            iBonusTriggerStyle |= 2;
        }

        protected bool DidSubreelsTriggerFreeSpinBonus() {
            return (iBonusTriggerStyle & 1) == 1;
        }

        /// <summary>
        /// True unless bit 2 or a higher bit is set. For example, a style of 1 gives true and a
        /// style of 3 gives false, which selects set 1.
        /// </summary>
        protected bool DidOnlySubreelsTriggerFreeSpinBonus() {
            return (iBonusTriggerStyle | 1) == 1;
        }

        /// <summary>
        /// True only when both bit 1 and bit 2 are set.
        /// </summary>
        protected bool DidSubreelsAndBonusSymbolsTriggerFreeSpinBonus() {
            return (iBonusTriggerStyle & 3) == 3;
        }

        /// <summary>
        /// Computed from the live set's current symbols, not from bit 2. In free spins it therefore
        /// reports a retrigger from the reels that just landed.
        /// </summary>
        protected bool DidBonusSymbolsTriggerFreeSpinBonus() {
            return GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus() > 2;
        }

        protected bool DidTriggerFreeSpinBonus() {
            return DidSubreelsTriggerFreeSpinBonus() || DidBonusSymbolsTriggerFreeSpinBonus();
        }

        protected virtual void InitTransitionCoords() {
        }

        /// <summary>
        /// Writes each locked symbol index back into the live set, then hides the locked sprites.
        /// </summary>
        protected virtual void SetLockedSymbolTypes() {
            for (int i = 0; i < 2; i++) {
                for (int j = 1; j < 5; j++) {
                    if (bIsLockedSubSymbol[i][j] && pSymbols_FSLocked[i][j] != null) {
                        SetSymbolType(GetAppropriateReelSet(), i, j, pSymbols_FSLocked[i][j].GetIndex());
                    }
                }
            }
            TurnOffLockedReelsSprites();
        }

        /// <summary>
        /// Rows start at 1, matching the 1-based rows used for locking.
        /// </summary>
        protected virtual void TurnOnLockedReelsSprites() {
            for (int i = 0; i < pSprites_FSLockedSymbols.Length; i++) {
                for (int j = 1; j < pSprites_FSLockedSymbols[i].Length; j++) {
                    if (pSprites_FSLockedSymbols[i][j] != null) {
                        pSprites_FSLockedSymbols[i][j].SetFadeLevel(1f);
                    }
                }
            }
        }

        protected virtual void TurnOffLockedReelsSprites() {
            for (int i = 0; i < pSprites_FSLockedSymbols.Length; i++) {
                for (int j = 1; j < pSprites_FSLockedSymbols[i].Length; j++) {
                    if (pSprites_FSLockedSymbols[i][j] != null) {
                        pSprites_FSLockedSymbols[i][j].SetFadeLevel(0f);
                    }
                }
            }
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration() {
            return 10f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration() {
            return 10f;
        }

        /// <summary>
        /// Acts only during the tally bonus (97). It cross-fades the plates and swaps the frames
        /// over a duration of 1.
        /// </summary>
        public override void FadeBackToBaseReelPlate(float fDuration) {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            if (GetCurrentBonusID() == 97) {
                if (spriteFreeSpinReelPlate != null) {
                    spriteReelPlate.QueueFade(startTime, 0f, 1f, 1f);
                    spriteFreeSpinReelPlate.QueueFade(startTime, 1f, 0f, 1f);
                }
                FadeToNormalReelFrame(startTime, 1f);
            }
        }

        /// <summary>
        /// After the base plate fade, the frames switch and the teeth cross-fade over fDuration.
        /// </summary>
        public override void FadeToFreeSpinReelPlate(float fDuration) {
            base.FadeToFreeSpinReelPlate(fDuration);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            FadeToFSReelFrame(fTime, fDuration);
        }

        /// <summary>
        /// In insta mode nothing here runs. During payouts, the heat meter runs first; after it,
        /// lines advance once m_fPaylineCycleRate has passed since the last change or all lines
        /// have been shown.
        /// </summary>
        public override void UpdatePaylineLayer() {
            if (bInstaSpinsEnabled) {
                return;
            } if (m_eGameState == GameStates.SHOWING_PAYOUTS) {
                if (!bFinishedShowingPaylineGroups) {
                    UpdateHeatMeterState();
                } else if (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate || HasShownAllWinningPaylines() || bInstaSpinsEnabled) {
                    AdvanceWinningLines();
                    m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                }
            }
        }

        /// <summary>
        /// Blocked until the reveal finishes, so base calls made during the reveal start no
        /// cycling.
        /// </summary>
        protected override void StartPaylineCycling(int iSetID) {
            if (bFinishedShowingPaylineGroups) {
                pListReelSets.At(iSetID).SetPaylinesToCycle(GetPaylineCycleInterval());
            }
        }

        public override float GetPaylineCycleInterval() {
            return bInstaSpinsEnabled ? 10f : 500f;
        }

        /// <summary>
        /// Ambient SFX starts only when it is not already playing. Music also restarts while it is
        /// fading, which interrupts a fade-out.
        /// </summary>
        protected virtual void AmbientMusicFadeIn(float fFadeDuration) {
            float queueTime = PhantomUtil.PhantomGetTimeMS();
            if (GetAmbientSFX() != null && !GetAmbientSFX().IsPlaying() && !bInstaSpinsEnabled) {
                pSprite_DummyTimer.QueueFadeInSound(queueTime, fFadeDuration, GetAmbientSFX(), true, GetAmbientSFXFadeInVolume());
            }
            if (GetAmbientMusic() != null && ((!GetAmbientMusic().IsPlaying() || GetAmbientMusic().IsFading()) && !bInstaSpinsEnabled)) {
                pSprite_DummyTimer.QueueFadeInSound(queueTime, fFadeDuration, GetAmbientMusic(), true, GetAmbientMusicFadeInVolume());
            }
        }

        protected virtual int GetAmbientMusicFadeInVolume() {
            return 100;
        }

        protected virtual int GetAmbientSFXFadeInVolume() {
            return 15;
        }

        /// <summary>
        /// Fades out whichever ambient sounds are playing over 150, queued on the dummy timer.
        /// </summary>
        protected virtual void AmbientMusicFadeOut() {
            float queueTime = PhantomUtil.PhantomGetTimeMS();
            if (GetAmbientSFX() != null && GetAmbientSFX().IsPlaying() && !bInstaSpinsEnabled) {
                pSprite_DummyTimer.QueueFadeOutSound(queueTime, 150f, GetAmbientSFX(), true);
            }
            if (GetAmbientMusic() != null && GetAmbientMusic().IsPlaying() && !bInstaSpinsEnabled) {
                pSprite_DummyTimer.QueueFadeOutSound(queueTime, 150f, GetAmbientMusic(), true);
            }
        }

        /// <summary>
        /// Ambient hooks return null here, so the ambient fades and Dispose do nothing until a
        /// subclass overrides them.
        /// </summary>
        public virtual PhantomSample GetAmbientSFX() {
            return null;
        }

        public virtual PhantomSample GetAmbientMusic() {
            return null;
        }

        /// <summary>
        /// The frames switch at once; only the teeth cross-fade. In insta mode the fade starts now
        /// and takes 1.
        /// </summary>
        public virtual void FadeToNormalReelFrame(float fTime, float fDuration) {
            if (bInstaSpinsEnabled) {
                fTime = PhantomUtil.PhantomGetTimeMS();
                fDuration = 1f;
            }
            SetFadeOnSprites(pSprite_PLT_BG_ReelFrame, 1f);
            SetFadeOnSprites(pSprite_PLT_FS_ReelFrame, 0f);
            pSprite_FRM_BG_Teeth_L1.QueueFade(fTime, 0f, 1f, fDuration);
            pSprite_FRM_FS_Teeth_L1.QueueFade(fTime, 1f, 0f, fDuration);
        }

        public void SetFadeOnSprites(PhantomSprite[] pSprites, float fadeLevel) {
            foreach (PhantomSprite phantomSprite in pSprites) {
                phantomSprite.SetFadeLevel(fadeLevel);
            }
        }

        /// <summary>
        /// Mirror of FadeToNormalReelFrame: the free-spin frame is shown and its teeth fade in.
        /// </summary>
        public virtual void FadeToFSReelFrame(float fTime, float fDuration) {
            if (bInstaSpinsEnabled) {
                fTime = PhantomUtil.PhantomGetTimeMS();
                fDuration = 1f;
            }
            SetFadeOnSprites(pSprite_PLT_BG_ReelFrame, 0f);
            SetFadeOnSprites(pSprite_PLT_FS_ReelFrame, 1f);
            pSprite_FRM_BG_Teeth_L1.QueueFade(fTime, 1f, 0f, fDuration);
            pSprite_FRM_FS_Teeth_L1.QueueFade(fTime, 0f, 1f, fDuration);
        }

        /// <summary>
        /// Ambient sounds are stopped before base disposal. The static CONFIG flags are set back to
        /// true because statics outlive this instance.
        /// </summary>
        protected override void Dispose() {
            if (GetAmbientSFX() != null) {
                GetAmbientSFX().Stop();
            }
            if (GetAmbientMusic() != null) {
                GetAmbientMusic().Stop();
            }
            base.Dispose();
            CONFIG_bDisplayButtonMouseOvers = true;
            CONFIG_bDisplayDenomButton = true;
        }
    }
}

/*
 * Runs a five-reel slot game whose first two reels are each built from four one-row sub-reels. It
 * pairs a base reel set with a hidden free-spin set, and adds a two-part payline meter,
 * replicating and locked wilds, and a queue of numbered bonus steps. Init overrides load
 * coordinates, sprites, fonts, sounds and both reel sets; landing delegates then chain reel stops,
 * sub-reel anticipation and bonus-symbol checks. A bit field of trigger styles, set at spin start
 * and when pre-pay bonuses are queued, selects the free-spin award, the rows that lock into the
 * free-spin set and the cells the trigger highlight shows. Each queued bonus is started by
 * InitBonus and polled by UpdateBonus by its ID, and most of them wait on a dummy sprite timer;
 * after payouts start, winning lines are revealed one by one with rising sounds before normal
 * payline cycling takes over.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
    /// <summary>
    /// Abstract base for the game. Derived games supply the wild symbol clone, anticipation sounds,
    /// the larger-reel bonus-symbol count, the trigger award and the GameDoes* switches. With the
    /// defaults here most optional bonus steps are off; only the second transition-in step is on.
    /// </summary>
    public abstract class HydraDoubleMoneyBurstSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// When false, every reel set built in InitReelSet has its message text disabled.
        /// </summary>
        public static bool CONFIG_bDisplayMeters = true;
        /// <summary>
        /// When true, the narrow line-multiplier and total-bet rects (slots 20–23 and 52–55) are
        /// never loaded, and those array entries keep their default value.
        /// </summary>
        public static bool CONFIG_bUseWideTotalBetMeter = true;
        public static bool CONFIG_bDisplayMenuButton = true;
        /// <summary>
        /// When false, InitPaycharts copies each navigation button's first texture over its second,
        /// so both entries show the same image.
        /// </summary>
        public static bool CONFIG_bDisplayButtonMouseOvers = true;
        /// <summary>
        /// Reel count used by the bonus-symbol scans and by the reel-stop chain in
        /// HandleReelLandedEvent. At its initial -1 those scans run zero times and
        /// HandleReelLandedEvent stops no further reel.
        /// </summary>
        protected int iNumberOfReels = -1;
        /// <summary>
        /// Bit field recording how free spins were triggered: 0x1 for the top rows of the stacked
        /// reels, 0x2 for the bottom rows, 0x4 for bonus symbols. It is cleared every spin and
        /// handed to the math model to choose the initial spin count; top and bottom matching
        /// together gives 3.
        /// </summary>
        protected int iBonusTriggerStyle;
        /// <summary>
        /// Number of reels with a bonus symbol seen so far this spin. Together with the reels still
        /// to land, it decides whether a bonus is still reachable and whether the next reel gets
        /// anticipation.
        /// </summary>
        protected int iNumberOfBonusSymbolsLanded;
        /// <summary>
        /// Award captured when the transition-in bonus (93) triggers. It is added into the big-win
        /// level test and is zeroed on every base-game spin, so it only carries through a free-spin
        /// feature.
        /// </summary>
        protected long lStoredBonusTriggerValue;
        /// <summary>
        /// Checked with the free-spin count so that the last free spin only ends the feature when
        /// no retrigger happened; reset every spin.
        /// </summary>
        protected bool bHasRetriggered;
        /// <summary>
        /// Image, sound and font source for everything specific to this game; created in
        /// InitAssetBundles, which must run before any of the sprite, font, sample or transition
        /// setup.
        /// </summary>
        protected HydraDoubleMoneyBurstAssetMap assetMap_DoubleMoneyBurst;
        protected PhantomSprite pSprite_ReelFrame;
        protected PhantomSprite pSprite_BurstMeterBottom;
        protected PhantomSprite pSprite_BurstMeterTop;
        protected PhantomSprite pSprite_LinesBottom;
        protected PhantomSprite pSprite_LinesTop;
        protected PhantomSprite pSprite_BurstLinesBottom;
        protected PhantomSprite pSprite_BurstLinesTop;
        protected PhantomSprite pSprite_TeethBottom;
        protected PhantomSprite pSprite_TeethTop;
        protected PhantomSprite pSprite_WhiteRectangle;
        protected PhantomSprite pSprite_Win;
        protected PhantomSprite pSprite_RetriggerBackground;
        protected PhantomSprite pSprite_RetriggerText;
        /// <summary>
        /// Paces the one-by-one reveal of winning lines; UpdateHeatMeterState is the only place
        /// that updates it, so its queued actions only advance while the reveal runs.
        /// </summary>
        protected PhantomSprite pSprite_PaylineTimer;
        /// <summary>
        /// Timer-only sprite. Bonus steps queue a dummy action that ends when their animation ends,
        /// then poll ActionsComplete to know when to move on. RenderGameOverlay updates it every
        /// frame, which is what lets the wait finish.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        protected PhantomSprite pSprite_Message;
        protected PhantomSprite pSprite_TopLinesCount;
        protected PhantomSprite pSprite_BottomLinesCount;
        /// <summary>
        /// Layout rects stored by fixed slot, filled in InitBaseGameCoords and read by index
        /// throughout. Slots 0–7 are the sub-reel cells, 8–10 the ordinary reels, and 14/15 the top
        /// and bottom burst line meters.
        /// </summary>
        protected PhantomRect[] pRects_DoubleMoneyBurstCoords = new PhantomRect[60];
        protected HydraPhantomButton pHydraButton_Menu;
        protected PhantomFont pFont_BigWin;
        protected PhantomFont pFont_MessageBar;
        protected PhantomFont pFont_Message;
        protected PhantomFont pFont_Meter;
        protected PhantomFont pFont_Tally;
        protected PhantomFont pFont_Win;
        protected PhantomSample pSample_ChunkReelStop;
        protected PhantomSample pSample_ClassicBigWin;
        protected PhantomSample pSample_ReelStopGrpReels;
        /// <summary>
        /// Sixteen sounds played in turn as winning lines are revealed. InitPhantomSamples replaces
        /// this array with the asset map's own array.
        /// </summary>
        protected PhantomSample[] pSample_BonusWinLine = new PhantomSample[16];
        /// <summary>
        /// Coordinate loader for the base layout; it is set in InitBaseGameCoords and read again by
        /// InitPaychartCoords, InitCelebrations and InitCelebrationCoords, so those must run after
        /// it.
        /// </summary>
        protected CoordLoader coords;
        protected bool bHasPaylineTimerStarted;
        /// <summary>
        /// Stays false while lines are being revealed one at a time. Once it is true,
        /// UpdatePaylineLayer switches to ordinary cycling and StartPaylineCycling is allowed to
        /// act.
        /// </summary>
        protected bool bFinishedShowingPaylineGroups;
        /// <summary>
        /// Index of the next entry of currentWinningLinesFound to reveal; it also feeds the "Paid
        /// on N Lines!" count during the reveal.
        /// </summary>
        protected int currentPaylineShown;
        /// <summary>
        /// Position in the win-line sound array; it advances with every sound and wraps after 16.
        /// ResetSpinBasedVariables does not reset it, so the next spin continues the sequence where
        /// the last one stopped.
        /// </summary>
        protected int currentPaylineSound;
        /// <summary>
        /// Number of long pauses taken so far in the reveal, capped at 8; each long pause is 30
        /// shorter than the one before.
        /// </summary>
        protected int currentPaylineSet;
        protected PhantomRect[] pRects_TransitionCoordsDestination;
        protected PhantomRect[] pRects_TransitionCoordsSource;
        /// <summary>
        /// Free-spin transition object built in InitTransitionObject; UpdateGame advances it and
        /// RenderCelebrations draws it every frame, so it must exist before the first frame.
        /// </summary>
        protected HydraDoubleMoneyBurstTransition pFSTransition;
        /// <summary>
        /// Winning lines fetched from the active reel set when payouts start. They drive both the
        /// reveal order and the line count shown on the message bar.
        /// </summary>
        protected PhantomArrayList<WinningLineInfo> currentWinningLinesFound = new PhantomArrayList<WinningLineInfo>();
        /// <summary>
        /// One array per stacked reel (0 and 1) with one flag per row. Rows are 1-based and slot 0
        /// is unused. A flag marks a row that receives a copy of the wild on its companion row.
        /// </summary>
        protected bool[][] bIsLocationAReplicatedWild = new bool[2][];
        /// <summary>
        /// Same shape as the replicated-wild flags. It marks the wilds that sat in the triggering
        /// rows when free spins were awarded, and it survives from spin to spin until the last free
        /// spin clears it.
        /// </summary>
        protected bool[][] bIsLocationALockedWild = new bool[2][];
        /// <summary>
        /// Sprites drawn over the free-spin set for the symbols copied from the base game's
        /// triggering rows, indexed [reel][row] with rows 1–4 in use.
        /// </summary>
        protected PhantomSprite[][] pSprites_FSLockedSymbols = new PhantomSprite[2][];
        /// <summary>
        /// Symbol clones kept per locked cell so that SetLockedSymbolTypes can put their index back
        /// onto the free-spin set on every spin.
        /// </summary>
        protected HydraSymbol[][] pSymbols_FSLocked = new HydraSymbol[2][];
        /// <summary>
        /// True for each [reel][row] of the two stacked reels whose symbol is held fixed during
        /// free spins. The landing handlers read it to stop such rows quickly and to skip their
        /// replication effects.
        /// </summary>
        protected bool[][] bIsLockedSubSymbol = new bool[2][];
        /// <summary>
        /// Holds the last delegate built by GetHandlerFunctionForReelSet; each call overwrites it.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent handler;
        /// <summary>
        /// Holds the last delegate built by GetHandlerFunctionForStackedReel; each call overwrites
        /// it.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent handlerForStackedReel;
        // Transition In Animation Durations and Waits -------------------------------
        public float fNWTransInDuration = 450;
        public float fNETransInDuration = 450;
        public float fSWTransInDuration = 500;
        public float fSETransInDuration = 500;
        public float fBottomTransInDuration = 500;
        public float fNEInWaitTime = 75;
        public float fSWInWaitTime = 100;
        public float fSEInWaitTime = 100;
        public float fNWInWaitTime = 100;
        public float fBottomInWaitTime = 0f;
        // Transition Out Anim Durations and Waits -------------------------------
        public float fRedBalOpenXScale = 1f;
        public float fRedBalOpenYScale = 1f;
        public float fRedBallOpensFPS = 8f;
        public int iTestBonusType;
        /// <summary>
        /// Messages rotated on the message bar, one per second. iMessageBarMessage is the index of
        /// the one now shown.
        /// </summary>
        PhantomArrayList<string> pMessageBarMessages = new PhantomArrayList<string>();
        int iMessageBarMessage;
        protected HydraDoubleMoneyBurstSlotGame()
        {
        }
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Sets the first reel's spin duration. Later reels are not timed here; they are
            // stopped one after another as each earlier reel lands.
            SetFirstReelSpinDuration(500);
            iBonusTriggerStyle = 0;
        }
        public override void InitAssetBundles(System.Collections.Generic.Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The bundle key must be present; the Dictionary indexer throws KeyNotFoundException
            // if it is missing.
            assetMap_DoubleMoneyBurst = new HydraDoubleMoneyBurstAssetMap(pLoadedBundles["HydraDoubleMoneyBurst.unity3d"], stageWidth, stageHeight);
        }
        protected override void InitPaylineConfigData()
        {
            // Payline shapes are read from a text asset of the base asset map rather than from
            // this game's bundle.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_100_LinesDoubleMoneyBurst"));
        }
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            // Empty sprite used only as a timer for the line reveal, like pSprite_DummyTimer for
            // the bonus steps.
            pSprite_PaylineTimer = new PhantomSprite();
            pSprite_ReelFrame = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_ReelFrame);
            // Every position here comes from pRects_DoubleMoneyBurstCoords, so InitBaseGameCoords
            // must already have filled those slots.
            pSprite_ReelFrame.SetMidPosition(pRects_DoubleMoneyBurstCoords[11].Center());
            pSprite_BurstMeterTop = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_BurstMeter);
            pSprite_BurstMeterTop.SetMidPosition(pRects_DoubleMoneyBurstCoords[39].Center());
            // Top and bottom burst meters share one texture and differ only in position.
            pSprite_BurstMeterBottom = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_BurstMeter);
            pSprite_BurstMeterBottom.SetMidPosition(pRects_DoubleMoneyBurstCoords[40].Center());
            pSprite_LinesTop = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_Lines);
            pSprite_LinesTop.SetMidPosition(pRects_DoubleMoneyBurstCoords[12].Center());
            pSprite_LinesBottom = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_Lines);
            pSprite_LinesBottom.SetMidPosition(pRects_DoubleMoneyBurstCoords[13].Center());
            pSprite_BurstLinesTop = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_BurstLinesTop);
            pSprite_BurstLinesTop.SetMidPosition(pRects_DoubleMoneyBurstCoords[14].Center());
            pSprite_BurstLinesBottom = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_BurstLinesBottom);
            pSprite_BurstLinesBottom.SetMidPosition(pRects_DoubleMoneyBurstCoords[15].Center());
            pSprite_TeethTop = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_TeethTop);
            pSprite_TeethTop.SetMidPosition(pRects_DoubleMoneyBurstCoords[16].Center());
            pSprite_TeethBottom = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_TeethBottom);
            pSprite_TeethBottom.SetMidPosition(pRects_DoubleMoneyBurstCoords[17].Center());
            pSprite_RetriggerBackground = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_Retrigger);
            pSprite_RetriggerBackground.SetMidPosition(pRects_DoubleMoneyBurstCoords[44].Center());
            // The retrigger banner and its text start fully faded out; InitFSRetrigger scales and
            // fades them in and back out.
            pSprite_RetriggerBackground.SetFadeLevel(0.0f);
            pSprite_RetriggerText = new PhantomSprite(string.Empty, assetMap_DoubleMoneyBurst.pFont_Tally);
            pSprite_RetriggerText.SetMidPosition(pRects_DoubleMoneyBurstCoords[45].Center());
            pSprite_RetriggerText.SetFadeLevel(0.0f);
            // The white marker starts over the top burst meter, invisible, with its animation
            // already queued. HandleShowWinningLine later moves it to the shown payline and sets
            // its fade.
            pSprite_WhiteRectangle = new PhantomSprite(assetMap_DoubleMoneyBurst.animTileMap_WhiteRectangle);
            pSprite_WhiteRectangle.SetMidPosition(pRects_DoubleMoneyBurstCoords[14].Center());
            pSprite_WhiteRectangle.SetFadeLevel(0.0f);
            pSprite_WhiteRectangle.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
            pSprite_Win = new PhantomSprite(assetMap_DoubleMoneyBurst.pTexture_Win);
            pSprite_Win.SetMidPosition(pRects_DoubleMoneyBurstCoords[26].Center());
            pSprite_Message = new PhantomSprite(string.Empty, assetMap_DoubleMoneyBurst.pFont_MessageBar);
            pSprite_Message.SetMidPosition(pRects_DoubleMoneyBurstCoords[33].Center());
            // Message text is limited to the width of its rect.
            pSprite_Message.SetDrawWithinWidth(pRects_DoubleMoneyBurstCoords[33].w);
            pSprite_TopLinesCount = new PhantomSprite(string.Empty, assetMap_DoubleMoneyBurst.pFont_Meter);
            pSprite_TopLinesCount.SetMidPosition(pRects_DoubleMoneyBurstCoords[37].Center());
            // Both line counts are drawn at 85% scale in the meter font.
            pSprite_TopLinesCount.SetScale(0.85f);
            pSprite_BottomLinesCount = new PhantomSprite(string.Empty, assetMap_DoubleMoneyBurst.pFont_Meter);
            pSprite_BottomLinesCount.SetMidPosition(pRects_DoubleMoneyBurstCoords[38].Center());
            pSprite_BottomLinesCount.SetScale(0.85f);
        }
        protected override void InitCoords()
        {
            base.InitCoords();
            // Transition rects must exist before InitPostAssetVariables hands them to the
            // transition object.
            InitTransitionCoords();
        }
        public override void InitPhantomFonts()
        {
            base.InitPhantomFonts();
            // Fonts are cached from the asset map; InitCelebrations passes pFont_Win and
            // pFont_BigWin on, so this must run first.
            pFont_BigWin = assetMap_DoubleMoneyBurst.pFont_BigWin;
            pFont_MessageBar = assetMap_DoubleMoneyBurst.pFont_MessageBar;
            pFont_Message = assetMap_DoubleMoneyBurst.pFont_Message;
            pFont_Meter = assetMap_DoubleMoneyBurst.pFont_Meter;
            pFont_Tally = assetMap_DoubleMoneyBurst.pFont_Tally;
            pFont_Win = assetMap_DoubleMoneyBurst.pFont_Win;
        }
        public override void InitPhantomSamples()
        {
            base.InitPhantomSamples();
            // Replaces the 16-slot array allocated with the field by the asset map's array.
            pSample_BonusWinLine = assetMap_DoubleMoneyBurst.pSample_BonusWinLine;
            pSample_ChunkReelStop = assetMap_DoubleMoneyBurst.pSample_ChunkReelStop;
            pSample_ClassicBigWin = assetMap_DoubleMoneyBurst.pSample_ClassicBigWin;
            pSample_ReelStopGrpReels = assetMap_DoubleMoneyBurst.pSample_ReelStopGrpReels;
        }
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Players cannot change the number of lines in this game.
            bAllowLineChanging = false;
            currentWinningLinesFound = new PhantomArrayList<WinningLineInfo>();
            // Two stacked reels by five slots each. Only rows 1–4 are used; slot 0 stays false or
            // null.
            for (int i = 0; i < 2; i++)
            {
                bIsLockedSubSymbol[i] = new bool[5];
                pSymbols_FSLocked[i] = new HydraSymbol[5];
                pSprites_FSLockedSymbols[i] = new PhantomSprite[5];
                for (int j = 0; j < 5; j++)
                {
                    bIsLockedSubSymbol[i][j] = false;
                    pSymbols_FSLocked[i][j] = null;
                    pSprites_FSLockedSymbols[i][j] = null;
                }
            }
            // Sized from set 0's visible rows plus one so that rows can be indexed from 1, which
            // means pListReelSets must already hold set 0. GetCompanionRowForWildReplication
            // returns rows up to 4, so reels 0 and 1 are indexed up to row 4.
            bIsLocationAReplicatedWild[0] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel(0) + 1];
            bIsLocationAReplicatedWild[1] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel(1) + 1];
            bIsLocationALockedWild[0] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel(0) + 1];
            bIsLocationALockedWild[1] = new bool[pListReelSets[0].GetNumberOfVisibleRowsForReel(1) + 1];
            // The transition receives the source and destination rects built by
            // InitTransitionCoords, which runs from InitCoords.
            InitTransitionObject();
            // Both flag grids start cleared; the replicated flags are cleared again every spin,
            // the locked ones only at the end of a feature.
            ResetReplicatedWildPresenceArrays();
            ResetLockedReplicatedWildPresenceArrays();
        }
        protected virtual void InitTransitionObject()
        {
            pFSTransition = new HydraDoubleMoneyBurstTransition();
            pFSTransition.InitAssets(assetMap_DoubleMoneyBurst, pRects_TransitionCoordsSource, pRects_TransitionCoordsDestination);
        }
        protected void HandleInputEvent(ButtonEvent e)
        {
            // Only the control named MenuButton reacts: it opens the paychart and plays the help
            // sound; all other controls are ignored.
            if (e.controlName == "MenuButton")
            {
                FireAction(SlotActions.SHOW_PAYCHART);
                assetMap_HydraBase.pSample_help.Play();
            }
        }
        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Base layout rects come from this game's coordinate file; every later slot lookup
            // depends on this loader.
            coords = assetMap_DoubleMoneyBurst.GetCoordLoader("DoubleMoneyBurstBase_Unity");
            // Slots 0–3 are the top cells and 4–7 the bottom cells of the stacked reels;
            // GetClipRectForReelOnSet reads them in alternating pairs.
            pRects_DoubleMoneyBurstCoords[0] = coords.GetRect("TopReel_Sqaure1"); // 0
            pRects_DoubleMoneyBurstCoords[1] = coords.GetRect("TopReel_Sqaure2"); // 1
            pRects_DoubleMoneyBurstCoords[2] = coords.GetRect("TopReel_Sqaure3"); // 2
            pRects_DoubleMoneyBurstCoords[3] = coords.GetRect("TopReel_Sqaure4"); // 3
            pRects_DoubleMoneyBurstCoords[4] = coords.GetRect("BottomReel_Sqaure1"); // 4
            pRects_DoubleMoneyBurstCoords[5] = coords.GetRect("BottomReel_Sqaure2"); // 5
            pRects_DoubleMoneyBurstCoords[6] = coords.GetRect("BottomReel_Sqaure3"); // 6
            pRects_DoubleMoneyBurstCoords[7] = coords.GetRect("BottomReel_Sqaure4"); // 7
            pRects_DoubleMoneyBurstCoords[8] = coords.GetRect("Reel1"); // 8
            pRects_DoubleMoneyBurstCoords[9] = coords.GetRect("Reel2"); // 9
            pRects_DoubleMoneyBurstCoords[10] = coords.GetRect("Reel3"); // 10
            pRects_DoubleMoneyBurstCoords[11] = coords.GetRect("ReelFrame"); // 11
            pRects_DoubleMoneyBurstCoords[12] = coords.GetRect("LinesTop"); // 12
            pRects_DoubleMoneyBurstCoords[13] = coords.GetRect("LinesBottom"); // 13
            pRects_DoubleMoneyBurstCoords[14] = coords.GetRect("BurstLinesTop"); // 14
            pRects_DoubleMoneyBurstCoords[15] = coords.GetRect("BurstLinesBottom"); // 15
            pRects_DoubleMoneyBurstCoords[16] = coords.GetRect("TeethTop"); // 16
            pRects_DoubleMoneyBurstCoords[17] = coords.GetRect("TeethBottom"); // 17
            pRects_DoubleMoneyBurstCoords[18] = coords.GetRect("BaseCreditsMeter"); // 18
            pRects_DoubleMoneyBurstCoords[19] = coords.GetRect("BaseCreditsFontRect"); // 19
            // The narrow meter rects load only when the wide meter is off, while the wide rects in
            // slots 24 and 25 are loaded either way.
            if (!CONFIG_bUseWideTotalBetMeter) {
                pRects_DoubleMoneyBurstCoords[20] = coords.GetRect("LineMultiplierMeter"); // 20
                pRects_DoubleMoneyBurstCoords[21] = coords.GetRect("LineMultiplierFontRect"); // 21
                pRects_DoubleMoneyBurstCoords[22] = coords.GetRect("TotalBetMeter"); // 22
                pRects_DoubleMoneyBurstCoords[23] = coords.GetRect("TotalBetFontRect"); // 23
            }
            pRects_DoubleMoneyBurstCoords[24] = coords.GetRect("BaseTotalBetMeterWide"); // 24
            pRects_DoubleMoneyBurstCoords[25] = coords.GetRect("BaseTotalBetWideFontRect"); // 25
            pRects_DoubleMoneyBurstCoords[26] = coords.GetRect("Win"); // 26
            pRects_DoubleMoneyBurstCoords[27] = coords.GetRect("WinFontRect"); // 27
            pRects_DoubleMoneyBurstCoords[28] = coords.GetRect("MenuButton"); // 28
            // Slots 48 and 49 load the same Win and WinFontRect rects as slots 26 and 27.
            pRects_DoubleMoneyBurstCoords[48] = coords.GetRect("Win"); // 48
            pRects_DoubleMoneyBurstCoords[49] = coords.GetRect("WinFontRect"); // 49

            // Slots 50–59 are the free-spin versions of the meters and follow the same wide-meter
            // rule.
            pRects_DoubleMoneyBurstCoords[50] = coords.GetRect("FSCreditsMeter"); // 50
            pRects_DoubleMoneyBurstCoords[51] = coords.GetRect("FSCreditsFontRect"); // 51
            if (!CONFIG_bUseWideTotalBetMeter) {
                pRects_DoubleMoneyBurstCoords[52] = coords.GetRect("FSLineMultiplierMeter"); // 52
                pRects_DoubleMoneyBurstCoords[53] = coords.GetRect("FSLineMultiplierFontRect"); // 53
                pRects_DoubleMoneyBurstCoords[54] = coords.GetRect("FSTotalBetMeter"); // 54
                pRects_DoubleMoneyBurstCoords[55] = coords.GetRect("FSTotalBetFontRect"); // 55
            }
            pRects_DoubleMoneyBurstCoords[56] = coords.GetRect("FSTotalBetMeterWide"); // 56
            pRects_DoubleMoneyBurstCoords[57] = coords.GetRect("FSTotalBetWideFontRect"); // 57
            pRects_DoubleMoneyBurstCoords[58] = coords.GetRect("FSSpinsLeft"); // 58
            pRects_DoubleMoneyBurstCoords[59] = coords.GetRect("FSSpinsLeftFontRect"); // 59

            pRects_DoubleMoneyBurstCoords[29] = coords.GetRect("DenomButton"); // 29
            pRects_DoubleMoneyBurstCoords[30] = coords.GetRect("ChangeDenom"); // 30
            pRects_DoubleMoneyBurstCoords[31] = coords.GetRect("Denom"); // 31
            pRects_DoubleMoneyBurstCoords[32] = coords.GetRect("InfoText"); // 32

            // Slot 33 is used by the message bar sprite; slot 34 is used by the reel sets'
            // dashboard messages.
            pRects_DoubleMoneyBurstCoords[33] = coords.GetRect("MessageFontRectTop"); // 33
            pRects_DoubleMoneyBurstCoords[34] = coords.GetRect("MessageBarFontRectBottom"); // 34
            pRects_DoubleMoneyBurstCoords[35] = coords.GetRect("BigWinTally"); // 35
            pRects_DoubleMoneyBurstCoords[36] = coords.GetRect("BigWinFontRect"); // 36

            pRects_DoubleMoneyBurstCoords[37] = coords.GetRect("BurstNumberTop"); // 37
            // The burst line count rects are shifted up by 1/720 of the normalized height.
            pRects_DoubleMoneyBurstCoords[37].y -= (float)(1f / 720);
            pRects_DoubleMoneyBurstCoords[38] = coords.GetRect("BurstNumberBottom"); // 38
            pRects_DoubleMoneyBurstCoords[38].y -= (float)(1f / 720);
            pRects_DoubleMoneyBurstCoords[39] = coords.GetRect("BurstMeterTop"); // 39
            pRects_DoubleMoneyBurstCoords[40] = coords.GetRect("BurstMeterBottom"); // 40
            pRects_DoubleMoneyBurstCoords[41] = coords.GetRect("DarkenBurstLinesTop"); // 41
            pRects_DoubleMoneyBurstCoords[42] = coords.GetRect("DarkenBurstLinesBottom"); // 42
            pRects_DoubleMoneyBurstCoords[43] = coords.GetRect("BigWinMeter"); // 43
            pRects_DoubleMoneyBurstCoords[44] = coords.GetRect("Retrigger"); // 44
            pRects_DoubleMoneyBurstCoords[45] = coords.GetRect("MoreFreeSpinsFontRect"); // 45
            pRects_DoubleMoneyBurstCoords[46] = coords.GetRect("TransitionBackground"); // 46
            pRects_DoubleMoneyBurstCoords[47] = coords.GetRect("HelpPage"); // 47
            // Base coords 0 and 1 are fixed fractions of the stage rather than values read from
            // the coordinate file; coord 0 spans x from 0.125 to 0.875 and y from 1/60 to 51/60.
            pList_HydraBaseCoords[0] = new PhantomRect(0.125f, 1.0f / 60.0f, 0.75f, 50.0f / 60.0f);
            pList_HydraBaseCoords[1] = new PhantomRect(0.365625f, 0.7236111f, 0.24765626f, 0.036111113f);
        }
        protected override void InitPaychartCoords()
        {
            base.InitPaychartCoords();
            // Paychart navigation rects come from the same coordinate file, so InitBaseGameCoords
            // must have set coords before this runs.
            pList_HydraPaychartCoords[0] = coords.GetRect("PreviousButton"); // Prev
            pList_HydraPaychartCoords[1] = coords.GetRect("ReturnToGameButton"); // Back
            pList_HydraPaychartCoords[2] = coords.GetRect("NextButton"); // Forward
            pList_HydraPaychartCoords[3] = new PhantomRect(0.33671874f, 0.7722222f, 0.32734376f, 0.06111111f); // PayGlass draw rectangle
        }
        public override void InitPaycharts()
        {
            // Builds the paychart fresh instead of calling the base version, then wires its three
            // navigation buttons.
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
            PhantomTexture[] prevArray = assetMap_DoubleMoneyBurst.pTexture_PaychartNavigationButtons_Previous;
            PhantomTexture[] backArray = assetMap_DoubleMoneyBurst.pTexture_PaychartNavigationButtons_ReturnToGame;
            PhantomTexture[] forwardArray = assetMap_DoubleMoneyBurst.pTexture_PaychartNavigationButtons_Next;
            // Arrays are reference types, so this writes into the asset map's own texture arrays:
            // each second entry is replaced by the first, and anything else holding those arrays
            // sees the change.
            if (!CONFIG_bDisplayButtonMouseOvers) {
                prevArray[1] = prevArray[0];
                backArray[1] = backArray[0];
                forwardArray[1] = forwardArray[0];
            }
            // Navigation buttons 0, 1 and 2 are previous, return-to-game and next, each using its
            // own rect, that rect's centre and its own sound.
            m_pPaychartObject.ActivateNavigationButton(0, prevArray, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
            m_pPaychartObject.ActivateNavigationButton(1, backArray, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);
            m_pPaychartObject.ActivateNavigationButton(2, forwardArray, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);
        }
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Later code casts pSlotCelebrationManager to this game's celebration class in several
            // places; any other type there would throw InvalidCastException.
            pSlotCelebrationManager = new HydraDoubleMoneyBurstSlotCelebrations(ShowAsCash);
            // Both win fonts and both win rects use the same font and the same WinFontRect, read
            // again from coords.
            pSlotCelebrationManager.InitWinFonts(pFont_Win, pFont_Win, coords.GetRect("WinFontRect"), coords.GetRect("WinFontRect"));
            ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).InitDoubleMoneyBurstCelebrationCoords(pList_HydraCelebrationCoords);
            ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).AddTallyMeter(assetMap_DoubleMoneyBurst.pTexture_BigWin, assetMap_DoubleMoneyBurst.animTileMap_BigWinTally, pFont_BigWin);
            ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).AddMainTexture(assetMap_DoubleMoneyBurst.GetPhantomTextureFromJSON("BigWin"), 1, pList_HydraCelebrationCoords[4]);
            ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).SetBigWinSounds(assetMap_DoubleMoneyBurst.pSample_ClassicBigWin);
        }
        protected override void InitCelebrationCoords()
        {
            base.InitCelebrationCoords();
            // Celebration slot 4 (BigWinMeter) is later used as the rect for the big-win main
            // texture in InitCelebrations, so InitCelebrationCoords must run first.
            pList_HydraCelebrationCoords[0] = coords.GetRect("WinFontRect"); // 27
            pList_HydraCelebrationCoords[1] = coords.GetRect("WinFontRect"); // 27
            pList_HydraCelebrationCoords[2] = coords.GetRect("BigWinTally"); // 35
            pList_HydraCelebrationCoords[3] = coords.GetRect("BigWinTallyStart");
            pList_HydraCelebrationCoords[4] = coords.GetRect("BigWinMeter"); // 43
            pList_HydraCelebrationCoords[5] = coords.GetRect("BigWinScaled");
        }
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            // Builds a new set and appends it to pListReelSets. The rest of the class indexes that
            // list with 0 for the base set and 1 for the free-spin set, so sets must be built in
            // that order.
            HydraStackedReelsReelSet reelSet = new HydraStackedReelsReelSet(true);
            // Reels 0 and 1 are stacked reels of four one-row sub-reels; reels 2–4 are ordinary
            // reels.
            reelSet.SetNumberOfReels(5);
            // Set 0 lands into HandleReelLandedEventForMainSet and set 1 into
            // HandleReelLandedEventForFreeSet.
            reelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            for (int i = 0; i < 2; i++)
            {
                HydraStackedSlotReel reel = GetStackedReel(iSetID, i, symbols, reelProbs);
                reelSet.Add(reel);
                reelSet.SetReelIsStacked(i);
            }
            for (int i = 2; i < 5; i++)
            {
                // An ordinary reel uses the row-1 clip rect; for reels 2–4 GetClipRectForReelOnSet
                // returns the whole reel rect whatever the row.
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 6, GetClipRectForReelOnSet(iSetID, i, 1), true);
                reelSet.Add(reel);
            }
            // Each set gets its own payline renderer with 9-thick lines and highlights.
            HydraPaylineRenderer paylineRenderer = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            paylineRenderer.SetPaylineThickness(9);
            paylineRenderer.SetHighlighterThickness(9);
            reelSet.AttachPaylineRenderer(paylineRenderer);
            // Set 1 is the free-spin set: it is built inactive, hidden and not broadcasting line
            // info until CalibrateFreeSpins switches it on.
            if (iSetID == 1)
            {
                reelSet.SetIsActive(false);
                reelSet.SetIsVisible(false);
                reelSet.SetDoBroadcastLineInfo(false);
                reelSet.SetEncouragementMessage("Bonus Reels in Play!");
            }
            else
            {
                reelSet.SetIsActive(true);
                reelSet.SetIsVisible(true);
                reelSet.SetDoBroadcastLineInfo(true);
                reelSet.SetEncouragementMessage(string.Empty);
            }
            reelSet.SetMessageFont(assetMap_DoubleMoneyBurst.pFont_Message);
            reelSet.SetUsePaylineColorOnMessageText(false);
            reelSet.Init();
            // Message width and rect are set after Init, and both use the bottom message bar rect
            // in slot 34.
            reelSet.SetMessageDrawWithinWidth(pRects_DoubleMoneyBurstCoords[34].w);
            reelSet.SetDashboardMessageRect(pRects_DoubleMoneyBurstCoords[34]);
            if (!CONFIG_bDisplayMeters)
                reelSet.DisableMessageText();
            pListReelSets.Add(reelSet);
        }
        protected virtual HydraStackedSlotReel GetStackedReel(int iSetID, int iReelID, HydraSymbol[] symbols, int[][] reelProbs)
        {
            // Rows 1–4 map to the four cells of this stacked reel, top to bottom.
            PhantomRect grabRectTop = GetClipRectForReelOnSet(iSetID, iReelID, 1);
            PhantomRect grabRectTopMiddle = GetClipRectForReelOnSet(iSetID, iReelID, 2);
            PhantomRect grabRectBottomMiddle = GetClipRectForReelOnSet(iSetID, iReelID, 3);
            PhantomRect grabRectBottom = GetClipRectForReelOnSet(iSetID, iReelID, 4);
            // Each sub-reel shows one row clipped to one cell, and all four use the same strip
            // probabilities as the big reel.
            HydraSlotReel reel1 = new HydraSlotReel(0, symbols, reelProbs[iReelID], 1, grabRectTop, true);
            HydraSlotReel reel2 = new HydraSlotReel(1, symbols, reelProbs[iReelID], 1, grabRectTopMiddle, true);
            HydraSlotReel reel3 = new HydraSlotReel(2, symbols, reelProbs[iReelID], 1, grabRectBottomMiddle, true);
            HydraSlotReel reel4 = new HydraSlotReel(3, symbols, reelProbs[iReelID], 1, grabRectBottom, true);
            // All four sub-reels of one big reel report to the same handler, which receives the
            // sub-reel index 0–3.
            reel1.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
            reel2.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
            reel3.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
            reel4.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(iReelID));
            float destReelX = grabRectTop.x;
            float destReelY = grabRectTop.y;
            float destReelWidth = grabRectTop.w;
            // The stacked reel spans from the top cell's y to the bottom edge of the bottom cell;
            // a top y of 0.20 and a bottom cell at y 0.50 with h 0.10 give a height of 0.40.
            float destReelHeight = ((grabRectBottom.y - grabRectTop.y) + grabRectBottom.h);
            PhantomRect destRect = new PhantomRect(destReelX, destReelY, destReelWidth, destReelHeight);
            HydraStackedSlotReel reel = new HydraStackedSlotReel(iReelID, symbols, reelProbs[iReelID], 4, destRect);
            reel.SetNumberOfStackedReels(4);
            reel.AttachSlotReel(0, reel1);
            reel.AttachSlotReel(1, reel2);
            reel.AttachSlotReel(2, reel3);
            reel.AttachSlotReel(3, reel4);
            // The mapping is built only after all four sub-reels are attached.
            reel.SetMappingForAttachedReels();
            return reel;
        }
        protected virtual PhantomRect GetClipRectForReelOnSet(int reelSetID, int reelID, int rowID)
        {
            PhantomRect clipRect = new PhantomRect();
            // Reel 0 reads the even slots 0, 2, 4, 6 and reel 1 the odd slots 1, 3, 5, 7 for rows
            // 1–4, while reels 2–4 ignore rowID. Any other reel or row returns a
            // default-constructed rect.
            switch (reelID)
            {
                case 0:
                    switch (rowID)
                    {
                        case 1:
                            clipRect = pRects_DoubleMoneyBurstCoords[0];
                            break;
                        case 2:
                            clipRect = pRects_DoubleMoneyBurstCoords[2];
                            break;
                        case 3:
                            clipRect = pRects_DoubleMoneyBurstCoords[4];
                            break;
                        case 4:
                            clipRect = pRects_DoubleMoneyBurstCoords[6];
                            break;
                    }
                    break;
                case 1:
                    switch (rowID)
                    {
                        case 1:
                            clipRect = pRects_DoubleMoneyBurstCoords[1];
                            break;
                        case 2:
                            clipRect = pRects_DoubleMoneyBurstCoords[3];
                            break;
                        case 3:
                            clipRect = pRects_DoubleMoneyBurstCoords[5];
                            break;
                        case 4:
                            clipRect = pRects_DoubleMoneyBurstCoords[7];
                            break;
                    }
                    break;
                case 2:
                    clipRect = pRects_DoubleMoneyBurstCoords[8];
                    break;
                case 3:
                    clipRect = pRects_DoubleMoneyBurstCoords[9];
                    break;
                case 4:
                    clipRect = pRects_DoubleMoneyBurstCoords[10];
                    break;
            }
            return clipRect;
        }
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
        {
            // Reels other than 0 and 1 leave the shared field unchanged, so the previous delegate,
            // or null, is returned.
            switch (iReelID)
            {
                case 0:
                    handlerForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForFirstReel);
                    break;
                case 1:
                    handlerForStackedReel = new HydraSlotReel.DelegateHandleReelLandedEvent(HandleReelLandedEventForSecondReel);
                    break;
            }
            return handlerForStackedReel;
        }
        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
        {
            // Set IDs other than 0 and 1 leave the shared field unchanged, so the previous
            // delegate, or null, is returned.
            switch (reelSetID)
            {
                case 0:
                    handler = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForMainSet);
                    break;
                case 1:
                    handler = new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEventForFreeSet);
                    break;
            }
            return handler;
        }
        public virtual void HandleReelLandedEventForFirstReel(int iSubReelId)
        {
            // Sub-reels report 0-based ids while rows are 1-based, so sub-reel 2 is row 3.
            int reelID = iSubReelId + 1;
            int companionWildReplicationRowPlace = GetCompanionRowForWildReplication(reelID);
            // Each landing here starts the stop of the same sub-reel on reel 1, pairing the two
            // stacked reels row by row. When this row is locked its partner stops after 10 instead
            // of 250.
            float reelStopSpinTime = bIsLockedSubSymbol[0][reelID] ? 10.0f : 250.0f;
            // The flag for the companion row is set when this row holds the wild. A wild on row 1
            // flags row 3, so row 1 landing finds row 3 flagged and starts the replication effects
            // with row 1 as the source. Locked rows are skipped.
            if (bIsLocationAReplicatedWild[0][companionWildReplicationRowPlace] && !bIsLockedSubSymbol[0][reelID])
            {
                ActivateReplicatingWildGraphicsAndSfx(0, reelID);
            }
            ((HydraStackedReelsReelSet)pListReelSets[GetAppropriateReelSet()]).StopStackedReel(1, iSubReelId, reelStopSpinTime);
            // The stop sound plays only once every sub-reel of reel 0 is down, and not for a
            // locked row.
            if (pListReelSets[GetAppropriateReelSet()].IsReelDoneSpinning(0) && !bIsLockedSubSymbol[0][reelID])
            {
                PlayReelStop(0);
            }
        }
        public virtual void HandleReelLandedEventForSecondReel(int iSubReelId)
        {
            int reelId = iSubReelId + 1;
            // Same replication check as for reel 0, using reel 1's flags.
            int companionWildReplicationRowPlace = GetCompanionRowForWildReplication(reelId);
            if (bIsLocationAReplicatedWild[1][companionWildReplicationRowPlace] && !bIsLockedSubSymbol[1][reelId])
            {
                ActivateReplicatingWildGraphicsAndSfx(1, reelId);
            }
            // In free spins a locked row skips anticipation and the stop sound. Only sub-reel 0
            // still starts reel 2's stop, after a short 10.
            if (IsDoingFreeSpins && bIsLockedSubSymbol[1][reelId])
            {
                if (iSubReelId == 0)
                {
                    ((HydraStackedReelsReelSet)pListReelSets[GetAppropriateReelSet()]).StopReel(2, 10.0f);
                }
                return;
            }
            // Counts matches through reel 0 and then reel 1 for the row pair that this sub-reel
            // starts: sub-reel 0 checks rows 1–2 and sub-reel 2 checks rows 3–4. Sub-reels 1 and 3
            // leave the count at 0.
            int iPotentialWin = 0;
            if (iSubReelId == 0)
                iPotentialWin = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(), 1, 2);
            else if (iSubReelId == 2)
                iPotentialWin = GetNumberOfIdenticalSymbolsOnFirstTwoReels(GetAppropriateReelSet(), 3, 4);
            // A count above 2 means the first three cells of the pair already match, so the next
            // sub-reel, which holds the fourth cell, is slowed to the anticipation duration. For
            // example, reel 0 rows 1–2 and reel 1 row 1 all alike give 3 and hold sub-reel 1. This
            // only happens in the base game.
            if ((iPotentialWin > 2) && !IsDoingFreeSpins)
            {
                if (!IsDoingFreeSpins)
                    PlaySubreelAnticipationGraphics(1, iSubReelId + 1);
                ((HydraStackedReelsReelSet)pListReelSets[GetAppropriateReelSet()]).StopStackedReel(1, iSubReelId + 1, GetSmallReelAnticipationSpinDuration());
            }
            // Sub-reel 0 of reel 1 starts reel 2's stop after 250, continuing the chain onto the
            // ordinary reels.
            if (iSubReelId == 0)
            {
                ((HydraStackedReelsReelSet)pListReelSets[GetAppropriateReelSet()]).StopReel(2, 250.0f);
            }
            // Once every sub-reel of reel 1 is down, the stop sound plays and the sub-reel
            // anticipation visuals reset.
            if (pListReelSets[GetAppropriateReelSet()].IsReelDoneSpinning(1))
            {
                PlayReelStop(0);
                ResetSubreelAnticipationGraphics();
            }
        }
        protected virtual void PlaySubreelAnticipationGraphics(int iReelID, int iSubReelID)
        {
            // The default only plays the anticipation sound; derived games add visuals.
            PlayAnticipationSound();
        }
        protected virtual void ResetSubreelAnticipationGraphics()
        {
        }
        protected virtual void ResetLargeReelAnticipationGraphics()
        {
        }
        protected virtual float GetSmallReelAnticipationSpinDuration()
        {
            // Spin time for a sub-reel held in anticipation.
            return 2500f;
        }
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            // Each landing stops the next reel after 250, so reels settle left to right; no
            // further stop is requested after the last reel.
            float baseSpinDuration = 250;
            if (m_bDoingAnticipation)
                StopReelAnticipation(iSetID, iReelID);
            if (iReelID < iNumberOfReels - 1)
                pListReelSets[iSetID].StopReel(iReelID + 1, baseSpinDuration);
            // Bonus checks run only while three can still be reached: reels still to land,
            // counting this one, plus bonus reels already seen must exceed 2. With 5 reels, reel 3
            // landing with none seen gives 2 and skips; with one seen it gives 3 and checks.
            if ((iNumberOfReels - iReelID) + iNumberOfBonusSymbolsLanded > 2)
            {
                HandlePossibilityOfBonusSymbolLanding(iSetID, iReelID);
            }
            // Landing of the last reel hides the celebration encouragement text.
            if (iReelID == iNumberOfReels - 1)
            {
                ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).SetDisplayEncouragementText(false);
            }
            // Reel ids below 2 get the chunk sound in PlayReelStop, the others the group sound.
            PlayReelStop(iReelID);
        }
        protected virtual bool GameDoesAdjacentBonusTriggers()
        {
            // When true, bonus symbols count only while every reel from the first one onward holds
            // one.
            return false;
        }
        protected virtual bool GameDoesClickToContinue()
        {
            return false;
        }
        protected virtual bool GameDoesTransInB()
        {
            return true;
        }
        protected virtual bool GameDoesRetriggerFreeSpins()
        {
            return false;
        }
        protected virtual bool GameDoesDoTransIn()
        {
            return false;
        }
        protected virtual bool GameDoesDoTransOut()
        {
            return false;
        }
        protected virtual bool GameDoesTallyScreenBonus()
        {
            return false;
        }
        protected virtual bool GameDoesAfterTransitionBonus()
        {
            return false;
        }
        protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
        {
            if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
            {
                PlayBonusLanding(iSetID, iReelID);
                // Counts reels with bonus symbols rather than symbols, so a reel holding two adds
                // only 1.
                ++iNumberOfBonusSymbolsLanded;
            }
            // From the second bonus reel on, the next reel is slowed for anticipation. In adjacent
            // mode this happens only if every landed reel so far had one: bonuses on reels 0 and 1
            // give a count of 2 at reel 1, which equals 1 + 1, so reel 2 anticipates.
            if (iNumberOfBonusSymbolsLanded > 1)
            {
                if (!GameDoesAdjacentBonusTriggers() || iReelID + 1 == iNumberOfBonusSymbolsLanded)
                    DoReelAnticipation(iSetID, iReelID + 1);
            }
        }
        protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
        {
            // Both reel sets route into the same shared landing logic; derived games can split
            // them.
            HandleReelLandedEvent(iSetID, iReelID);
        }
        protected virtual void HandleReelLandedEventForFreeSet(int iSetID, int iReelID)
        {
            HandleReelLandedEvent(iSetID, iReelID);
        }
        protected virtual void PlayBonusLanding(int iSetID, int iReelID)
        {
        }
        protected virtual void PlayReelStop(int iReelID)
        {
            // Reels 0 and 1 are the stacked reels and use their own stop sound.
            if (iReelID < 2)
            {
                pSample_ChunkReelStop.Play();
            }
            else
            {
                pSample_ReelStopGrpReels.Play();
            }
        }
        protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
        {
            int iBonusCount = 0;
            // Rows are 1-based; this counts bonus symbols among the reel's visible rows.
            for (int i = 1; i <= pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID); i++)
            {
                HydraSymbol symbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, i);
                if (symbol.IsBonusSymbol())
                {
                    ++iBonusCount;
                }
            }
            return iBonusCount;
        }
        protected virtual int GetTotalNumberOfBonusSymbolsOnReels(int iSetID)
        {
            int iBonusCount = 0;
            // Sums bonus symbols over the first iNumberOfReels reels, with no adjacency rule.
            for (int i = 0; i < iNumberOfReels; i++)
            {
                iBonusCount += GetNumberOfBonusSymbolsOnReel(iSetID, i);
            }
            return iBonusCount;
        }
        protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
        {
            int iBonusCount = 0;
            // Scans through all reels under the same adjacency rule as the per-reel version.
            iBonusCount = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iSetID, iNumberOfReels);
            return iBonusCount;
        }
        protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
        {
            int iBonusCount = 0;
            // In adjacent mode the scan stops at the first reel where the running total isn't that
            // reel's index + 1. Reel counts 1, 0, 1 stop at reel 1 and return 1; a first reel
            // holding two bonus symbols also ends the scan there and returns 2.
            for (int i = 0; i < iCurReelID; i++)
            {
                iBonusCount += GetNumberOfBonusSymbolsOnReel(iSetID, i);
                if (GameDoesAdjacentBonusTriggers())
                {
                    if (i + 1 != iBonusCount)
                        break;
                }
            }
            return iBonusCount;
        }
        protected virtual float GetAnticipationXScale()
        {
            return 1.0f;
        }
        protected virtual float GetAnticipationYScale()
        {
            return 1.0f;
        }

        protected virtual void DoReelAnticipation(int iSetID, int iReelID)
        {
            // No anticipation during insta-spins or skill stops, or beyond the last reel.
            if (bInstaSpinsEnabled || m_bDoingSkillStop || iReelID > iNumberOfReels - 1)
            {
                return;
            }

            // The flag lets HandleReelLandedEvent and PostSpinCleanup stop the anticipation later.
            m_bDoingAnticipation = true;
            PlayLargeReelAnticipationGraphics();
            // This reel's stop is delayed by the anticipation delay, 1500 by default, instead of
            // the normal 250.
            pListReelSets[iSetID].StopReel(iReelID, GetAnticipationStopDelay());
            PlayAnticipationSound();
        }
        protected virtual void PlayLargeReelAnticipationGraphics()
        {
        }
        protected virtual float GetAnticipationStopDelay()
        {
            return 1500;
        }
        protected virtual void StopReelAnticipation(int iSetID, int iReelID)
        {
            // The visuals reset and the sound stops; m_bDoingAnticipation itself is cleared in
            // PostSpinCleanup.
            ResetLargeReelAnticipationGraphics();
            StopAnticipationSound();
        }
        protected virtual void RenderPreAnticipationLayer()
        {
        }
        protected virtual void RenderAnticipationLayer()
        {
        }
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            // Draw order is back to front: win panel and background celebrations, frame, meters,
            // line panels, line counts, burst lines, white marker, teeth, then the message.
            pSprite_Win.Update();
            pSprite_Win.Draw();
            ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).DrawBackGroundCelebrations();

            pSprite_ReelFrame.Update();
            pSprite_ReelFrame.Draw();

            pSprite_BurstMeterTop.Update();
            pSprite_BurstMeterTop.Draw();
            pSprite_BurstMeterBottom.Update();
            pSprite_BurstMeterBottom.Draw();

            pSprite_LinesBottom.Update();
            pSprite_LinesBottom.Draw();
            pSprite_LinesTop.Update();
            pSprite_LinesTop.Draw();
            // Up to half of the paylines fill only the top count; beyond that, the top shows 50
            // and the bottom shows the rest. With 100 paylines and 70 bet, the top shows 50 and
            // the bottom 20.
            if (m_iPaylinesBetCount <= (m_iNumberOfPaylines / 2))
            {
                pSprite_TopLinesCount.SetText(m_iPaylinesBetCount.ToString());
                pSprite_BottomLinesCount.SetText("0");
            }
            else
            {
                pSprite_TopLinesCount.SetText("50");
                pSprite_BottomLinesCount.SetText((m_iPaylinesBetCount - 50).ToString());
            }
            pSprite_BottomLinesCount.Update();
            pSprite_BottomLinesCount.Draw();
            pSprite_TopLinesCount.Update();
            pSprite_TopLinesCount.Draw();

            pSprite_BurstLinesBottom.Update();
            pSprite_BurstLinesBottom.Draw();
            pSprite_BurstLinesTop.Update();
            pSprite_BurstLinesTop.Draw();

            // The white marker is drawn after the burst lines and before the teeth, so it sits
            // between them.
            pSprite_WhiteRectangle.Update();
            pSprite_WhiteRectangle.Draw();

            pSprite_TeethTop.Update();
            pSprite_TeethTop.Draw();
            pSprite_TeethBottom.Update();
            pSprite_TeethBottom.Draw();
            
            // The message sprite's queued hold is advanced here, which lets UpdateMessageBar see
            // when to rotate.
            pSprite_Message.Update();
            pSprite_Message.Draw();
        }
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            for (int i = 0; i < 2; i++)
            {
                for (int j = 0; j < 5; j++)
                {
                    // Every existing locked sprite is updated, but it is drawn only during free
                    // spins and only while its row is still locked.
                    if (pSprites_FSLockedSymbols[i][j] != null)
                    {
                        pSprites_FSLockedSymbols[i][j].Update();
                        if (IsDoingFreeSpins && pSprites_FSLockedSymbols[i][j] != null && bIsLockedSubSymbol[i][j])
                        {
                            pSprites_FSLockedSymbols[i][j].Draw();
                        }
                    }
                }
            }
            // Anticipation layers draw over the locked symbols.
            RenderPreAnticipationLayer();
            RenderAnticipationLayer();
        }
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            // Hides the white marker once payline cycling ends.
            pSprite_WhiteRectangle.SetFadeLevel(0.0f);
        }
        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            // START_PAYOUTS starts the line reveal; RemoveSlotEventListeners must remove the same
            // handler.
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
        }
        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayouts);
        }
        protected virtual void HandleStartPayouts(SlotEvent e)
        {
            // Insta-spins skip the reveal setup, and UpdatePaylineLayer returns early for them as
            // well.
            if (!bInstaSpinsEnabled)
                SetupHeatMeter();
        }
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine lineEvent = (SlotEventShowWinningLine)e;
            // The marker follows the line now shown, and a negative paylineIndex, meaning a win
            // not tied to a payline, hides it.
            int whitePayLine = lineEvent.winningLines[lineEvent.currentShowingIndex].paylineIndex;
            if (whitePayLine >= 0)
            {
                pSprite_WhiteRectangle.SetMidPosition(GetWhiteRectangleMidposition(whitePayLine));
                pSprite_WhiteRectangle.SetFadeLevel(1.0f);
            }
            else
                pSprite_WhiteRectangle.SetFadeLevel(0f);
        }
        void SetMessageBarPayout(long winAmount, int paylines)
        {
            // Rebuilds the rotation: the formatted amount plus " Won" when anything was won, then
            // "Paid on N Lines!" when lines paid. With both zero the list stays empty and the
            // previous text remains on screen.
            pMessageBarMessages.Clear();
            if (winAmount > 0)
                AddMessageBarMessage(HydraUtil.GetFormattedNumberStringFromPennies(winAmount, true, m_iBetPerLine >= 100, true, 1, true) + " Won");
            if (paylines > 0)
                AddMessageBarMessage("Paid on " + paylines + " Lines!");
        }
        void SetMessageBarMessage(string msg)
        {
            pMessageBarMessages.Clear();
            AddMessageBarMessage(msg);
        }
        void AddMessageBarMessage(string msg)
        {
            // A new message shows at once and becomes the current index. Clearing the queue
            // restarts the 1000 hold, so each new message gets a full second.
            pMessageBarMessages.Add(msg);
            pSprite_Message.SetText(msg);
            iMessageBarMessage = pMessageBarMessages.Size() - 1;
            pSprite_Message.ClearActionsQueue();
            pSprite_Message.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1000);
        }
        void UpdateMessageBar()
        {
            // When the hold ends, the bar moves on to the next message, wrapping to the first, and
            // holds again. With one message it shows the same text again; with two they alternate
            // every second.
            if (pSprite_Message.ActionsComplete())
            {
                int size = pMessageBarMessages.Size();
                if (size > 0)
                {
                    iMessageBarMessage++;
                    if (iMessageBarMessage >= size)
                        iMessageBarMessage = 0;
                    pSprite_Message.SetText(pMessageBarMessages.At(iMessageBarMessage));
                    pSprite_Message.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1000);
                }
            }
        }
        int GetActiveReelSetId()
        {
            // Gives the same result as GetAppropriateReelSet but cannot be overridden.
            return IsDoingFreeSpins ? 1 : 0;
        }
        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();
            // Free spins show a fixed message; base spins clear the bar.
            SetMessageBarMessage(IsDoingFreeSpins ? "Bonus Reels In Play!" : string.Empty);
        }
        protected virtual PhantomPoint GetWhiteRectangleMidposition(int payline)
        {
            PhantomRect destRect;
            int whiteMeterPaylineNumber;
            // Paylines up to 50 map onto the top burst meter and higher ones onto the bottom
            // meter; each rect is split into 50 equal steps.
            if (payline <= 50)
            {
                whiteMeterPaylineNumber = payline;
                destRect = pRects_DoubleMoneyBurstCoords[14];
            }
            else
            {
                whiteMeterPaylineNumber = payline - 50;
                destRect = pRects_DoubleMoneyBurstCoords[15];
            }
            // For payline 75 the step is 25, so the marker sits at y + 25·h/50, half the bottom
            // rect's height below its y.
            float heightPerPayline = destRect.h / 50;
            return new PhantomPoint(destRect.Center().x, destRect.y + (heightPerPayline * whiteMeterPaylineNumber));
        }
        protected virtual PhantomSample GetAnticipationSound()
        {
            return null;
        }
        protected virtual void PlayAnticipationSound()
        {
            // The default GetAnticipationSound returns null, which means no sound.
            if (null != GetAnticipationSound())
                GetAnticipationSound().Play();
        }
        protected virtual void StopAnticipationSound()
        {
            if (null != GetAnticipationSound())
                GetAnticipationSound().Stop();
        }
        protected virtual void StopAllAnticipations()
        {
            // Only the sound side is stopped here; visuals are reset through StopReelAnticipation.
            StopAllAnticipationSounds();
        }
        protected virtual void StopAllAnticipationSounds()
        {
        }
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            // In free spins the locked sprites are faded back in, because SetLockedSymbolTypes may
            // have hidden some of them on the previous spin.
            if (IsDoingFreeSpins) {
                TurnOnLockedReelsSprites();
            }
            else
            {
                ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).SetDisplayEncouragementText(true);
                // The stored trigger award only carries through free spins; a base spin clears it.
                lStoredBonusTriggerValue = 0;
            }
            // Replicated wilds are worked out again every spin; locked wilds are not reset here
            // and last through the whole feature.
            ResetReplicatedWildPresenceArrays();
            iNumberOfBonusSymbolsLanded = 0;
            currentPaylineSet = 0;
            bHasRetriggered = false;
            pSprite_WhiteRectangle.SetFadeLevel(0.0f);
            // Trigger bits are cleared so that each spin decides its own trigger.
            iBonusTriggerStyle = 0;
            currentWinningLinesFound.Clear();
        }
        public override void SetAllReelsToSpin()
        {
            base.SetAllReelsToSpin();
            // Replication and small-reel triggers are settled when the spin starts, before any
            // reel lands, so the landing handlers can read the flags.
            if (!bInstaSpinsEnabled)
            {
                // do replicating wilds
                DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels();
            }
        }
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                // Insta-spins announce the spin start themselves only when asked to.
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }

            // do normal spin
            SpinActiveReels();
            // Same setup as a normal spin, then every reel of every active set is reported as
            // landed in order, and post-spin state is set at once without waiting on any
            // animation.
            DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels();
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (int iReelID = 0; iReelID < pListReelSets[i].GetNumberOfReels(); iReelID++)
                    {
                        pListReelSets[i].HandleReelLandedEvent(iReelID);
                    }
                }
            }
            SetupPostSpinVariables();
        }
        void DoReplicatingWildsAndSetBonusTriggerTypeForSmallReels()
        {
            // The stacked reels are scanned only when the game has replicating wilds, which is off
            // by default.
            if (DoesGameHaveReplicatingWilds())
            {
                CheckAndPrepareForWildReplicationOnReel(0);
                CheckAndPrepareForWildReplicationOnReel(1);
            }

            // Small-reel triggers, four matching cells in a row pair, count only in the base game.
            if (!IsDoingFreeSpins)
            {
                // see if I need to trigger the FS bonus on the top reels of the small reel sets
                SetSmallReelBonusTriggeredTypes();
            }
        }
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            // Anticipation started during the spin is stopped and the flag cleared once the spin
            // is over.
            if (m_bDoingAnticipation)
            {
                StopAllAnticipations();
                m_bDoingAnticipation = false;
            }
        }
        protected virtual int GetAppropriateReelSet()
        {
            if (IsDoingFreeSpins)
            {
                return 1;
            }
            return 0;
        }
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> paylines = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            int iActiveSetID = iSetIDToQuery;
            int i, j, k;
            // Builds one SPECIFIC_SYMBOLS line that collects every triggering cell, so the whole
            // trigger is shown as a single highlight.
            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // A top trigger adds rows 1–2 of reels 0 and 1 (four cells) and a bottom trigger adds
            // rows 3–4; neither is added during free spins.
            if (DidTopSubreelsTriggerFreeSpinBonus() && !IsDoingFreeSpins)
            {
                for (i = 0; i < 2; i++)
                {
                    for (j = 1; j < 3; j++)
                    {
                        symbol = pListReelSets[iActiveSetID].GetHydraSymbolImage(i, j);
                        line.AddSymbolOfInterest(i, j);
                        // SetWinningHydraSymbol is called for every cell, so the last cell added
                        // is the symbol that stays set.
                        line.SetWinningHydraSymbol(symbol);
                        paylines.Add(symbol);
                    }
                }
            }
            if (DidBottomSubreelsTriggerFreeSpinBonus() && !IsDoingFreeSpins)
            {
                for (i = 0; i < 2; i++)
                {
                    for (j = 3; j < 5; j++)
                    {
                        symbol = pListReelSets[iActiveSetID].GetHydraSymbolImage(i, j);
                        line.AddSymbolOfInterest(i, j);
                        line.SetWinningHydraSymbol(symbol);
                        paylines.Add(symbol);
                    }
                }
            }
            // Bonus symbols are collected from reel 2 onward, over all visible rows.
            if (DidBonusSymbolsTriggerFreeSpinBonus())
            {
                for (i = 2; i < pListReelSets[iActiveSetID].GetNumberOfReels(); i++)
                {
                    // k counts bonus reels before reel i. In adjacent mode a symbol is added only
                    // if every earlier reel, including both stacked reels, contributed one, which
                    // is when k equals i.
                    k = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iActiveSetID, i);
                    for (j = 1; j < pListReelSets[iActiveSetID].GetNumberOfVisibleRowsForReel(i) + 1; j++)
                    {
                        symbol = pListReelSets[iActiveSetID].GetHydraSymbolImage(i, j);
                        if (symbol.IsBonusSymbol())
                        {
                            if (!GameDoesAdjacentBonusTriggers() || k == i)
                            {
                                line.AddSymbolOfInterest(i, j);
                                line.SetWinningHydraSymbol(symbol);
                                paylines.Add(symbol);
                            }
                        }
                    }
                }
            }
            // The symbol count is the total number of cells collected; top and bottom triggers
            // together give 8.
            line.winningSymbolCount = paylines.Size();
            line.SetSymbolsInPayline(paylines);
            line.payboxColor = new PhantomColor(0xfd / 255.0f, 0x8c / 255.0f, 0.0f / 255.0f, 1f);
            // The line is registered with the reel set only when the bonus asks for payline info,
            // but it is always attached to the bonus.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets[iActiveSetID].AddWinningLine(line);
            }
            pBonusInfo.line = line;
        }
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            base.ClearOverlaysAndSetSymbolTypes();
            // Each free spin puts the locked symbols back over whatever landed.
            if (IsDoingFreeSpins)
            {
                SetLockedSymbolTypes();
            }
        }
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if (DidTriggerFreeSpinBonus())
            {
                // The bonus-symbol bit is set here and not at spin start, and before
                // AddFreeSpinsBonusToQueue, so the award lookup there sees it.
                if (DidBonusSymbolsTriggerFreeSpinBonus())
                {
                    TurnOnBonusSymbolsTriggeredFreeSpinBonus();
                }

                // Base game: an optional transition-in (93) is queued, then free spins (92).
                // During free spins a trigger only updates the message bar with the retrigger spin
                // count.
                if (!IsDoingFreeSpins)
                {
                    SetMessageBarMessage("Bonus!");
                    if (GameDoesDoTransIn())
                    {
                        AddTransInBonusToQueue(theQueue);
                    }
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else
                {
                    SetMessageBarMessage(GetNumberOfRetriggerSpinsAwarded().ToString() + " Spins Awarded");
                }
            }
            // Every base-game spin queues the big-win step (91) after any free-spin entries;
            // InitBigWinBonus decides whether it animates.
            if (!IsDoingFreeSpins)
            {
                BonusInformation bonus = new BonusInformation();
                bonus.bHideHUDItems = false;
                bonus.bNeedsToShowPaylineInfo = false;
                bonus.bNeedToShowTriggeredText = false;
                bonus.eTaskType = BonusRoundTasks.BONUS;
                bonus.iUniqueID = 91;
                bonus.fTimeToShowTriggered = 0.0f;
                bonus.fTimeToTransitionOutOf = 0.0f;
                bonus.m_bUsePayoutTaskQueue = false;
                AddBonusToQueue(bonus, theQueue);
            }
            // On the last free spin without a retrigger the locked wilds are cleared, so they
            // don't carry into the next feature.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
            {
                ResetLockedReplicatedWildPresenceArrays();
            }
        }
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // On the last free spin without a retrigger these run in order: tally (97), transition
            // out (95) and after-transition (100), each behind its own switch.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && GameDoesTallyScreenBonus() && !bHasRetriggered)
            {
                AddTallyBonusToQueue(theQueue);
            }
            if (GameDoesDoTransOut() && IsDoingFreeSpins && !bHasRetriggered && m_iNumberOfFreeSpins == 0)
            {
                AddTransOutBonusToQueue(theQueue);
            }
            if (GameDoesAfterTransitionBonus() && IsDoingFreeSpins && !bHasRetriggered && m_iNumberOfFreeSpins == 0)
            {
                AddAfterTransitionBonusToQueue(theQueue);
            }
        }
        protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            // Show times by bonus ID: 92 gets none, 94 gets 1000 and all others 3000; insta-spins
            // cut the nonzero ones to 5.
            if (iBonusID == 92)
                return 0.0f;
            else if (iBonusID == 94)
                return bInstaSpinsEnabled ? 5f : 1000f;
            return bInstaSpinsEnabled ? 5f : 3000f;
        }
        protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            // Bonus 95 leaves at once; every other ID takes 3000.
            if (iBonusID == 95)
                return 0.0f;
            return 3000.0f;
        }
        protected virtual float GetAnimDurationFromAnimTileMap(AnimatingTileMap pAnim)
        {
            float fFR = pAnim.GetFrameRate();
            float fEF = pAnim.GetEndFrame();
            // The duration is the end frame divided by the frame rate, times 1000: 16 frames at 8
            // fps give 2000.
            return (1f / fFR) * fEF * 1000;
        }
        protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
        {
            int result;
            // The initial award depends on the trigger bits, so a top-only trigger (1) and a
            // top-and-bottom trigger (3) can award different counts.
            result = mathModel.GetNumberOfInitialFreeSpins(iBonusTriggerStyle);
            return result;
        }
        protected virtual int GetNumberOfRetriggerSpinsAwarded()
        {
            int result;
            // Retriggers always look up style 0, whatever the trigger bits hold.
            result = mathModel.GetNumberOfRetriggerFreeSpins(0);
            return result;
        }

        protected virtual void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            // Bonus 93 shows the trigger line and triggered text ahead of the free-spin entry.
            bonus.iUniqueID = 93;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(bonus, GetAppropriateReelSet());
            AddBonusToQueue(bonus, theQueue);
        }
        protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;
            // Bonus 92 is the free-spin entry itself, and its own task queue carries the follow-up
            // steps.
            bonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonus.iUniqueID = 92;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = true;
            // The award is read before the locked wilds are recorded; it depends only on the
            // trigger bits.
            bonus.iFreeSpinCount = GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet());
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            // Wilds in the triggering rows, read from the active set (the base set at this point),
            // are remembered as locked wilds for the whole feature.
            if (DidTopSubreelsTriggerFreeSpinBonus())
            {
                CheckForAndSetLockedWilds(1, 2);
            }
            if (DidBottomSubreelsTriggerFreeSpinBonus())
            {
                CheckForAndSetLockedWilds(3, 4);
            }
            
            // Steps 94 (second transition-in) and 98 (click to continue) go into 92's own task
            // queue rather than the main queue, so they run as part of the free-spin entry.
            if (GameDoesTransInB())
            {
                BonusInformation bonus2 = new BonusInformation();
                bonus2.bHideHUDItems = false;
                bonus2.bNeedsToShowPaylineInfo = false;
                bonus2.bNeedToShowTriggeredText = false;
                bonus2.eTaskType = BonusRoundTasks.BONUS;
                bonus2.iUniqueID = 94;
                bonus2.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus2.iUniqueID);
                bonus2.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus2.iUniqueID);
                bonus2.m_bUsePayoutTaskQueue = false;
                bonus2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                bonus.m_TaskQueue.Add(bonus2);
            }
            if (GameDoesClickToContinue())
            {
                BonusInformation bonus3 = new BonusInformation();
                bonus3.bHideHUDItems = false;
                bonus3.bNeedsToShowPaylineInfo = false;
                bonus3.bNeedToShowTriggeredText = false;
                bonus3.eTaskType = BonusRoundTasks.BONUS;
                bonus3.iUniqueID = 98;
                bonus3.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus3.iUniqueID);
                bonus3.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus3.iUniqueID);
                bonus3.m_bUsePayoutTaskQueue = false;
                bonus3.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                bonus.m_TaskQueue.Add(bonus3);
            }
            // The trigger line is filled last, after the locked wilds are set.
            SetWinningLinesForBonus(bonus, GetAppropriateReelSet());
            AddBonusToQueue(bonus, theQueue);
        }
        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = true;
            bonus.bNeedToShowTriggeredText = true;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            // Bonus 96 is the retrigger step; it has no transition-out time.
            bonus.iUniqueID = 96;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = 0.0f;
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(bonus, GetAppropriateReelSet());
            AddBonusToQueue(bonus, theQueue);
        }
        protected virtual void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            // Bonus 99 carries no line or triggered text.
            bonus.iUniqueID = 99;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonus, theQueue);
        }
        protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            // Bonus 97 is the tally step, with no show or exit time.
            bonus.iUniqueID = 97;
            bonus.fTimeToShowTriggered = 0.0f;
            bonus.fTimeToTransitionOutOf = 0.0f;
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonus, theQueue);
        }
        protected virtual void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = 95;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonus, theQueue);
        }
        protected virtual void AddAfterTransitionBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonus = new BonusInformation();
            bonus.bHideHUDItems = false;
            bonus.bNeedsToShowPaylineInfo = false;
            bonus.bNeedToShowTriggeredText = false;
            bonus.eTaskType = BonusRoundTasks.BONUS;
            bonus.iUniqueID = 100;
            bonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(bonus.iUniqueID);
            bonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(bonus.iUniqueID);
            bonus.m_bUsePayoutTaskQueue = false;
            bonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(bonus, theQueue);
        }
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            if (GetCurrentBonusID() == 93)
            {
                GetBonusTriggeredSample(93).Play();
                // The trigger award, 0 by default, is kept for InitBigWinBonus's level test.
                lStoredBonusTriggerValue = GetTriggerAward();
            }
            else if (GetCurrentBonusID() == 96)
            {
                GetBonusTriggeredSample(96).Play();
            }
        }
        protected virtual PhantomSample GetBonusTriggeredSample(int iBonusTriggered)
        {
            return assetMap_HydraBase.pSAmple_ZBELL_03a2;
        }
        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            base.SetTriggeredBonusSymbolsToAnimate(line);
            // For 93 and 96 the triggering cells are also drawn as a payline on the active set.
            if (GetCurrentBonusID() == 93 || GetCurrentBonusID() == 96)
            {
                pListReelSets[GetAppropriateReelSet()].CreatePayline(line);
            }
        }
        public override void InitBonus()
        {
            base.InitBonus();
            // The bonus ID picks the setup step, and UpdateBonus uses the same IDs: 91 big win, 93
            // transition in, 94 second transition in, 95 transition out, 96 retrigger, 97 tally,
            // 98 click to continue, 99 five of a kind, 100 after transition.
            if (GetCurrentBonusID() == 93)
            {
                InitFSTransIn();
            }
            else if (GetCurrentBonusID() == 94)
            {
                InitFSTransInB();
            }
            else if (GetCurrentBonusID() == 98)
            {
                InitFSClickToContinue();
            }
            else if (GetCurrentBonusID() == 96)
            {
                InitFSRetrigger();
            }
            else if (GetCurrentBonusID() == 95)
            {
                InitFSTransOut();
            }
            else if (GetCurrentBonusID() == 99)
            {
                InitFiveOfAKind();
            }
            else if (GetCurrentBonusID() == 97)
            {
                InitFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 100)
            {
                InitAfterTransitionBonus();
            }
            else if (GetCurrentBonusID() == 91)
            {
                InitBigWinBonus();
            }
        }
        protected virtual void InitFSTransIn()
        {
            float braodcastTime = PhantomUtil.PhantomGetTimeMS();
            // StartTransInClosing returns its length, so braodcastTime becomes the transition's
            // end, and the dummy timer holds the bonus until then.
            braodcastTime += pFSTransition.StartTransInClosing(braodcastTime, GetNumberOfFreeSpinsAwarded(GetAppropriateReelSet()), iBonusTriggerStyle);

            // Insta-spins queue no wait.
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(braodcastTime, 1.0f);
            }

            SetFreeSpinWinOffset();
        }
        protected virtual void InitFSTransInB()
        {
            float braodcastTime = PhantomUtil.PhantomGetTimeMS();
            // The opening half of the transition sets the wait the same way as the closing half.
            braodcastTime += pFSTransition.StartTransInOpening(braodcastTime);

            // Clears the message bar while the reels open.
            SetMessageBarMessage(string.Empty);
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(braodcastTime, 1.0f);
            }
        }
        protected virtual void InitFSClickToContinue()
        {
        }
        protected virtual void InitFSRetrigger()
        {
            // The extra spins are added at once, before and regardless of the animation.
            AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);
            float broadcastTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                pSprite_RetriggerText.SetText(GetNumberOfRetriggerSpinsAwarded().ToString());
                // Banner and text scale from 0 to 1 over 200 and appear instantly, while the text
                // slides from the banner's centre to its own rect.
                pSprite_RetriggerBackground.QueueScale(broadcastTime, 0.0f, 1.0f, 200.0f);
                pSprite_RetriggerText.QueueScale(broadcastTime, 0.0f, 1.0f, 200.0f);
                pSprite_RetriggerBackground.QueueFade(broadcastTime, 0.0f, 1.0f, 0.0f);
                pSprite_RetriggerText.QueueFade(broadcastTime, 0.0f, 1.0f, 0.0f);
                pSprite_RetriggerText.QueueMove(broadcastTime, pRects_DoubleMoneyBurstCoords[44].Center(), pRects_DoubleMoneyBurstCoords[45].Center(), 200);
                // Held for 1000, then squashed vertically to 0 over 250.
                broadcastTime += 1000;
                pSprite_RetriggerBackground.QueueYScale(broadcastTime, 1.0f, 0.0f, 250.0f);
                pSprite_RetriggerText.QueueYScale(broadcastTime, 1.0f, 0.0f, 250.0f);
                // At 1250 both fade out instantly, and 1 later their Y scale returns to 1, so the
                // next retrigger starts from normal shape while still invisible.
                broadcastTime += 250;
                pSprite_RetriggerBackground.QueueFade(broadcastTime, 1.0f, 0.0f, 0.0f);
                pSprite_RetriggerText.QueueFade(broadcastTime, 1.0f, 0.0f, 0.0f);
                pSprite_RetriggerBackground.QueueYScale(broadcastTime + 1, 0.0f, 1.0f, 0.0f);
                pSprite_RetriggerText.QueueYScale(broadcastTime + 1, 0.0f, 1.0f, 0.0f);

                // The bonus ends once the banner is gone, 1250 after the start.
                pSprite_DummyTimer.QueueDummyAction(broadcastTime, 1.0f);
            }
        }
        protected virtual void InitFSTransOut()
        {
            float broadcastTime = PhantomUtil.PhantomGetTimeMS();
            // Opening the transition out sets how long this step waits.
            broadcastTime += pFSTransition.StartTransOutOpening(broadcastTime);

            // The message bar shows the total free-spin win plus the offset, while the broadcast
            // event carries the win without the offset and ID 92.
            SetMessageBarPayout(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, 0);
            SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, 92));
            // Locked symbols are dropped as the transition out begins.
            ClearLockedSymbolsStuff();

            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(broadcastTime, 1.0f);
            }
        }
        protected virtual void InitFiveOfAKind()
        {
        }
        protected virtual void InitFSTallyBonus()
        {
            float broadcastTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                // The formatted total goes to the closing transition, whose length sets when the
                // tally ends; insta-spins skip both.
                string theWin = HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, true, m_iBetPerLine >= 100, false, 1, true);
                broadcastTime += pFSTransition.StartTransOutClosing(broadcastTime, theWin);
                pSprite_DummyTimer.QueueDummyAction(broadcastTime, 1.0f);
            }
        }
        protected virtual void InitAfterTransitionBonus()
        {
        }
        protected virtual void InitBigWinBonus()
        {
            float broadcastTime = PhantomUtil.PhantomGetTimeMS();
            // The level compares the total bet with this spin's win plus the free-spin win plus
            // the stored trigger award. Only a level above 0 starts the animation, whose returned
            // end time replaces now; otherwise the timer finishes right away.
            if (((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).GetPayoutLevel(GetTotalBetAmount(true), GetDummyTotalWinAmount() + m_i64FreeSpinWinAmount + lStoredBonusTriggerValue) > 0)
            {
                broadcastTime = ((HydraDoubleMoneyBurstSlotCelebrations)pSlotCelebrationManager).StartBigWinAnimation();
            }
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(broadcastTime, 1.0f);
            }
        }

        protected virtual void SetupHeatMeter()
        {
            int i, j;
            float now = PhantomUtil.PhantomGetTimeMS();
            bFinishedShowingPaylineGroups = false;
            // Payboxes stay hidden during the reveal, and the active set's dummy paylines give the
            // lines to reveal.
            if (IsDoingFreeSpins)
            {
                pListReelSets[1].SetDisplayPayboxes(false);
                currentWinningLinesFound = pListReelSets[1].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            }
            else
            {
                pListReelSets[0].SetDisplayPayboxes(false);
                currentWinningLinesFound = pListReelSets[0].GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            }

            // With nothing won, the reveal is finished at once and payboxes return.
            if (currentWinningLinesFound.Size() == 0)
            {
                bFinishedShowingPaylineGroups = true;
                if (IsDoingFreeSpins)
                {
                    pListReelSets[1].SetDisplayPayboxes(true);
                }
                else
                {
                    pListReelSets[0].SetDisplayPayboxes(true);
                }
            }
            PhantomArrayList<HydraSymbol> paylineSymbols = new PhantomArrayList<HydraSymbol>();
            // Wilds on each winning line start animating up front, before any line appears.
            for (i = 0; i < currentWinningLinesFound.Size(); i++)
            {
                paylineSymbols = currentWinningLinesFound[i].GetSymbolsInPayline();
                for (j = 0; j < currentWinningLinesFound[i].winningSymbolCount; j++)
                {
                    if (paylineSymbols[j] != null)
                        if (paylineSymbols[j].SymbolIsWild())
                            paylineSymbols[j].StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                }
            }
            currentPaylineShown = 0;
            // The first line waits 250.
            if (!bInstaSpinsEnabled)
            {
                pSprite_PaylineTimer.QueueDummyAction(now, 250.0f);
            }
            bHasPaylineTimerStarted = false;
        }
        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();
            // The bonus-landing count is cleared when free spins trigger.
            iNumberOfBonusSymbolsLanded = 0;
        }
        public override void UpdateTransitionOutOfFreeSpinMode()
        {
            // After the state timer passes this duration (10 from the override, or 5 in
            // insta-spins), free-spin mode ends: stats, lines and the win meter are reset, normal
            // spins are restored and the payout state is checked again.
            float duration = GetTransitionOutOfFreeSpinModeDuration();
            if (bInstaSpinsEnabled)
            {
                duration = 5;
            }
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > duration)
            {
                IsDoingFreeSpins = false;
                AdjustFreeSpinStats();
                ClearWinningLines();
                CalibrateNormalSpins();
                pSlotCelebrationManager.ResetWinAmount();
                m_bPaidOutThisSpin = false;
                CheckPayoutStatus();
            }
        }
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // Same ID table as InitBonus; each update waits on the state that its Init step set
            // up.
            if (GetCurrentBonusID() == 93)
            {
                UpdateFSTransIn();
            }
            else if (GetCurrentBonusID() == 94)
            {
                UpdateFSTRansInB();
            }
            else if (GetCurrentBonusID() == 98)
            {
                UpdateFSClickToContinue();
            }
            else if (GetCurrentBonusID() == 96)
            {
                UpdateFSRetrigger();
            }
            else if (GetCurrentBonusID() == 95)
            {
                UpdateFSTransOut();
            }
            else if (GetCurrentBonusID() == 97)
            {
                UpdateFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 100)
            {
                UpdateAfterTransitionBonus();
            }
            else if (GetCurrentBonusID() == 91)
            {
                UpdateBigWinBonus();
            }
        }
        protected virtual void UpdateFSTransIn()
        {
            // Waits for the dummy timer set in InitFSTransIn, then hands control back to the
            // payout flow.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateFSTRansInB()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                // Free-spin music starts once the reels have opened.
                pSlotCelebrationManager.StartFreeSpinMusic();
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateFSClickToContinue()
        {

        }
        protected virtual void UpdateFSRetrigger()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateFSTallyBonus()
        {
            float broadcastTime = PhantomUtil.PhantomGetTimeMS();
            // When the tally ends, the base plate fades in and the free plate fades out over 1.
            // The base set is shown and broadcasting again, and the free set's cycling is ended
            // and the set hidden.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                spriteReelPlate.QueueFade(broadcastTime, 0.0f, 1.0f, 1.0f);
                spriteFreeSpinReelPlate.QueueFade(broadcastTime, 1.0f, 0.0f, 1.0f);
                pListReelSets[0].SetIsVisible(true);
                pListReelSets[0].SetDoBroadcastLineInfo(true);
                pListReelSets[1].EndPaylineCycle(true);
                pListReelSets[1].SetIsVisible(false);
                pListReelSets[1].SetDoBroadcastLineInfo(false);
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateFSTransOut()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateFSTransOutB()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateAfterTransitionBonus()
        {
        }
        protected virtual void UpdateBigWinBonus()
        {
            // Waits for the big-win animation end time queued in InitBigWinBonus.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        protected virtual void UpdateHeatMeterState()
        {
            // Only place the reveal timer advances.
            pSprite_PaylineTimer.Update();
            // Insta-spins skip the reveal entirely.
            if (bInstaSpinsEnabled)
            {
                bFinishedShowingPaylineGroups = true;
                return;
            }
            // A mouse press skips the rest: all payboxes show, the bar gets the full line count
            // and cycling starts.
            if (PhantomUtil.IsMouseButtonDown())
            {
                bFinishedShowingPaylineGroups = true;
                if (IsDoingFreeSpins)
                {
                    pListReelSets[1].SetDisplayPayboxes(true);
                }
                else
                {
                    pListReelSets[0].SetDisplayPayboxes(true);
                }
                SetMessageBarPayout(GetTotalWinAmount(), currentWinningLinesFound.Size());
                StartPaylineCycling(GetAppropriateReelSet());
            }
            else if (pSprite_PaylineTimer.ActionsComplete())
            {
                // Otherwise one line is revealed each time the timer's queued actions finish.
                if (currentPaylineShown < currentWinningLinesFound.Size())
                {
                    // Only normal paylines get a drawn line and a sound, but other entries still
                    // count as shown.
                    if (currentWinningLinesFound[currentPaylineShown].winningLineType == WinningLineTypes.NORMAL_PAYLINE)
                    {
                        if (!IsDoingFreeSpins)
                        {
                            pListReelSets[0].CreatePayline(currentWinningLinesFound[currentPaylineShown]);
                        }
                        else
                        {
                            pListReelSets[1].CreatePayline(currentWinningLinesFound[currentPaylineShown]);
                        }
                        // The sound is played through the timer so it starts at queue time.
                        pSprite_PaylineTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), GetCurrentWinlineSound());
                        // No pause follows the last line; the next timer check ends the reveal.
                        if (currentPaylineShown < currentWinningLinesFound.Size() - 1)
                        {
                            // GetCurrentWinlineSound has already advanced the index, so every
                            // fourth sound is followed by a long pause of 300 − 30 × set, and the
                            // rest by 25. The set caps at 8, so long pauses shrink 300, 270, …
                            // down to 60.
                            if ((currentPaylineSound % 4) == 0)
                            {
                                pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 300 - (currentPaylineSet * 30));
                                if (currentPaylineSet < 8)
                                    currentPaylineSet++;
                            }
                            else
                            {
                                pSprite_PaylineTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 25);
                            }
                        }
                    }
                    currentPaylineShown++;
                    // The bar shows the total win and how many lines have been revealed so far.
                    SetMessageBarPayout(GetTotalWinAmount(), currentPaylineShown);
                }
                else
                {
                    // Once every line is revealed, payboxes show and cycling starts.
                    bFinishedShowingPaylineGroups = true;
                    if (IsDoingFreeSpins)
                    {
                        pListReelSets[1].SetDisplayPayboxes(true);
                    }
                    else
                    {
                        pListReelSets[0].SetDisplayPayboxes(true);
                    }
                    StartPaylineCycling(GetAppropriateReelSet());
                }
            }
        }
        public virtual PhantomSample[] GetWinlineSoundArray()
        {
            return pSample_BonusWinLine;
        }
        public virtual PhantomSample GetCurrentWinlineSound()
        {
            // Returns the current sound and then advances, wrapping after index 15.
            PhantomSample cur = GetWinlineSoundArray()[currentPaylineSound];
            currentPaylineSound++;
            if (currentPaylineSound >= 16)
            {
                currentPaylineSound = 0;
            }
            return cur;
        }
        public override void RenderBonusRound()
        {
            RenderReelStuff();
        }
        protected virtual void RenderReelStuff()
        {
            // Layer order is draw order, so later layers draw on top; transitions are drawn last
            // through RenderCelebrations.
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
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            // Updating here is what advances the dummy timer that the bonus steps wait on.
            pSprite_DummyTimer.Update();

            // Retrigger
            pSprite_RetriggerBackground.Update();
            pSprite_RetriggerText.Update();
            pSprite_RetriggerBackground.Draw();
            pSprite_RetriggerText.Draw();
        }
        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();
            // The transition is drawn after the celebrations, over everything else.
            RenderTransition();
        }
        void RenderTransition()
        {
            pFSTransition.Draw();
        }
        public override void UpdateGame()
        {
            base.UpdateGame();
            UpdateMessageBar();
            // Message rotation and the transition animation advance every frame.
            pFSTransition.Update();
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            if (!IsDoingFreeSpins)
            {
            }
        }
        public override void StopStoryboardMusic(float fFadeOutTime)
        {
        }

        protected virtual int GetNumberOfIdenticalSymbolsOnFirstTwoReels(int iSetID, int iStartRowID, int iEndRowInclusiveID)
        {
            int reelIterator, rowIterator;
            HydraSymbol symbol = null;
            HydraSymbol dataToCheckAgainst;
            // Counting starts at 1 for the first cell, then walks reel 0 and then reel 1 over the
            // row range, stopping at the first mismatch, so a two-row range gives at most 4.
            int iNumberOfIdenticalSymbols = 1;
            for (reelIterator = 0; reelIterator < 2; reelIterator++)
            {
                for (rowIterator = iStartRowID; rowIterator <= iEndRowInclusiveID; rowIterator++)
                {
                    if (symbol == null)
                    {
                        symbol = pListReelSets[iSetID].GetHydraSymbolImage(reelIterator, rowIterator);
                        // A first cell that receives a replicated wild is compared as a wild.
                        if (bIsLocationAReplicatedWild[reelIterator][rowIterator])
                        {
                            symbol = GetDummyWildHydraSymbol();
                        }
                    }
                    else
                    {
                        dataToCheckAgainst = pListReelSets[iSetID].GetHydraSymbolImage(reelIterator, rowIterator);
                        // A match is either the same symbol index or a wild substitution.
                        if (symbol.GetIndex() == dataToCheckAgainst.GetIndex() || IsAWildPresent(symbol, dataToCheckAgainst, reelIterator, rowIterator))
                        {
                            iNumberOfIdenticalSymbols++;
                            // Once a real, non-replicated symbol follows a wild, comparison
                            // continues against that symbol. With wild, cherry, cherry, plum (both
                            // accepting wilds) the walk stops at plum and returns 3.
                            if (symbol.SymbolIsWild() == true && !bIsLocationAReplicatedWild[reelIterator][rowIterator])
                            {
                                symbol = dataToCheckAgainst;
                            }
                        }
                        else
                        {
                            // The count up to the mismatch is returned.
                            return iNumberOfIdenticalSymbols;
                        }
                    }
                }
            }
            return iNumberOfIdenticalSymbols;
        }
        protected virtual HydraSymbol GetDummyWildHydraSymbol()
        {
            // The default returns null after logging a warning; derived classes supply the wild
            // clone.
            PhantomLog.DebugWarning("Please override GetDummyWildHydraSymbol function in your derived class to return a clone of the wild symbol");
            return null;
        }
        bool IsAWildPresent(HydraSymbol leftHandSymbol, HydraSymbol rightHandSymbol, int iRightHandReelID, int iRightHandRowID)
        {
            // True when either side is wild and the other accepts wilds.
            bool wildCheck = (leftHandSymbol.SymbolIsWild() && rightHandSymbol.WildsCountAsThis() ||
                leftHandSymbol.WildsCountAsThis() && rightHandSymbol.SymbolIsWild());
            if (!wildCheck)
            {
                // A replicated wild on the right cell also counts if the left symbol accepts
                // wilds.
                wildCheck = bIsLocationAReplicatedWild[iRightHandReelID][iRightHandRowID] && leftHandSymbol.WildsCountAsThis();
            }
            return wildCheck;
        }
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            int i, j;
            // The sets swap: the base set is switched off, the free set randomized, the triggering
            // rows copied in and locked, then the free set switched on.
            pListReelSets[0].SetIsActive(false);
            pListReelSets[0].SetIsVisible(false);
            pListReelSets[0].SetDoBroadcastLineInfo(false);
            pListReelSets[1].RandomizeReels();
            for (i = 0; i < 2; i++)
            {
                for (j = 1; j < 5; j++)
                {
                    // A top trigger locks rows 1–2 and a bottom trigger rows 3–4, on both stacked
                    // reels.
                    if (DidTopSubreelsTriggerFreeSpinBonus() && j < 3)
                    {
                        SetUpFSLockedSymbolOnSubReels(i, j);
                    }
                    if (DidBottomSubreelsTriggerFreeSpinBonus() && j > 2)
                    {
                        SetUpFSLockedSymbolOnSubReels(i, j);
                    }
                }
            }
            pListReelSets[1].SetIsActive(true);
            pListReelSets[1].SetIsVisible(true);
            pListReelSets[1].SetDoBroadcastLineInfo(true);
        }
        protected virtual void SetUpFSLockedSymbolOnSubReels(int iReelID, int iRowID)
        {
            // The free set's cell takes the base cell's symbol first, so the clone below is of the
            // base symbol.
            SetSymbolType(1, iReelID, iRowID, pListReelSets[0].GetHydraSymbolImage(iReelID, iRowID).GetIndex());
            HydraSymbol clonedSymbol = pListReelSets[1].GetHydraSymbolImage(iReelID, iRowID).Clone(false);
            // The locked sprite copies the clone's animation, tile and position to draw over the
            // cell.
            PhantomSprite sprite = new PhantomSprite(clonedSymbol.GetAnimatingComposition().Clone());
            sprite.SetCurrentTile(clonedSymbol.GetIndex());
            sprite.SetMidPosition(clonedSymbol.GetMidPosition());
            pSprites_FSLockedSymbols[iReelID][iRowID] = sprite;
            // A second clone is stored for SetLockedSymbolTypes to re-apply on every spin.
            pSymbols_FSLocked[iReelID][iRowID] = clonedSymbol.Clone(false);
            bIsLockedSubSymbol[iReelID][iRowID] = true;
        }
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            pListReelSets[0].SetIsActive(true);
            pListReelSets[1].SetIsActive(false);
            // Locked state is cleared when returning to the base game.
            ClearLockedSymbolsStuff();
        }
        protected virtual void ClearLockedSymbolsStuff()
        {
            int i, j;
            for (i = 0; i < 2; i++)
            {
                // Indexes 0–4 are cleared, covering the unused slot 0 too.
                for (j = 0; j < 5; j++)
                {
                    bIsLockedSubSymbol[i][j] = false;
                    pSymbols_FSLocked[i][j] = null;
                    pSprites_FSLockedSymbols[i][j] = null;
                }
            }
        }
        protected virtual bool DoesGameHaveReplicatingWilds()
        {
            return false;
        }
        void CheckAndPrepareForWildReplicationOnReel(int iReelID)
        {
            int iRow;
            int companionRowID = 0;
            // Rows run from 1 to the visible count. A wild or locked-wild row flags its companion
            // row to receive a copy.
            for (iRow = 1; iRow <= pListReelSets[GetAppropriateReelSet()].GetNumberOfVisibleRowsForReel(iReelID); iRow++)
            {
                if (pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow).SymbolIsWild() || bIsLocationALockedWild[iReelID][iRow])
                {
                    companionRowID = GetCompanionRowForWildReplication(iRow);
                    // The base game flags every wild's companion, while free spins count only
                    // locked wilds or wilds in unlocked rows.
                    if (!IsDoingFreeSpins)
                    {
                        bIsLocationAReplicatedWild[iReelID][companionRowID] = true;
                    }
                    else if (bIsLocationALockedWild[iReelID][iRow] || (!bIsLockedSubSymbol[iReelID][iRow] && pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(iReelID, iRow).SymbolIsWild()))
                    {
                        bIsLocationAReplicatedWild[iReelID][companionRowID] = true;
                    }
                    // Landing handlers skip locked rows, so locked wilds start their replication
                    // effects here at spin start.
                    if (IsDoingFreeSpins)
                    {
                        if (bIsLocationALockedWild[iReelID][iRow])
                            ActivateReplicatingWildGraphicsAndSfx(iReelID, iRow);
                    }
                }
            }
        }
        protected virtual int GetCompanionRowForWildReplication(int iRowID)
        {
            // Mapping rows 1 and 2 to 3 and 4, and 3 and 4 to 1 and 2
            switch (iRowID)
            {
                case 1:
                    return 3;
                case 2:
                    return 4;
                case 3:
                    return 1;
                case 4:
                    return 2;
                // Rows outside 1–4 give -1.
                default:
                    return -1;
            }
        }
        void ResetReplicatedWildPresenceArrays()
        {
            // Only the flags are cleared; the array sizes from InitPostAssetVariables stay.
            for (int i = 0; i < bIsLocationAReplicatedWild.Length; i++)
            {
                for (int j = 0; j < bIsLocationAReplicatedWild[i].Length; j++)
                {
                    bIsLocationAReplicatedWild[i][j] = false;
                }
            }
        }
        void ResetLockedReplicatedWildPresenceArrays()
        {
            for (int i = 0; i < bIsLocationALockedWild.Length; i++)
            {
                for (int j = 0; j < bIsLocationALockedWild[i].Length; j++)
                {
                    bIsLocationALockedWild[i][j] = false;
                }
            }
        }
        protected bool DoesAReplicatedWildExist()
        {
            // Returns true at the first flagged cell, false if none are flagged.
            bool doesWildExist = false;
            for (int i = 0; i < bIsLocationAReplicatedWild.Length; i++)
            {
                for (int j = 0; j < bIsLocationAReplicatedWild[i].Length; j++)
                {
                    doesWildExist = bIsLocationAReplicatedWild[i][j];
                    if (doesWildExist)
                        return doesWildExist;
                }
            }
            return doesWildExist;
        }
        protected void SetReplicatedWildsSymbolTypes(int iReplicatedSymbol)
        {
            for (int i = 0; i < bIsLocationAReplicatedWild.Length; i++)
            {
                for (int j = 0; j < bIsLocationAReplicatedWild[i].Length; j++)
                {
                    if (bIsLocationAReplicatedWild[i][j])
                    {
                        // Every flagged cell on the active set gets the given symbol index.
                        pListReelSets[GetAppropriateReelSet()].SetSymbolType(i, j, iReplicatedSymbol);
                    }
                }
            }
        }
        protected virtual int GetSymbolIndexForReplicatedSymbol()
        {
            return -1;
        }
        protected virtual void ActivateReplicatingWildGraphicsAndSfx(int iReelID, int iSourceRowID)
        {
        }
        protected virtual int GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus()
        {
            return 0;
        }
        void SetSmallReelBonusTriggeredTypes()
        {
            // Exactly 4 means all four cells of the row pair on set 0 matched.
            if (GetNumberOfIdenticalSymbolsOnFirstTwoReels(0, 1, 2) == 4)
            {
                TurnOnTopReelTriggeredFreeSpinBonus();
            }
            if (GetNumberOfIdenticalSymbolsOnFirstTwoReels(0, 3, 4) == 4)
            {
                TurnOnBottomReelTriggeredFreeSpinBonus();
            }
        }
        void CheckForAndSetLockedWilds(int iStartRowID, int iEndRowInclusiveID)
        {
            // Records which cells in the row range hold wilds, for both stacked reels; rows
            // outside the range keep their flags.
            for (int i = 0; i < 2; i++)
            {
                for (int j = iStartRowID; j <= iEndRowInclusiveID; j++)
                {
                    bIsLocationALockedWild[i][j] = pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(i, j).SymbolIsWild();
                }
            }
        }
        void TurnOnTopReelTriggeredFreeSpinBonus()
        {
            // Bits combine by OR, so top and bottom together make 3.
            iBonusTriggerStyle |= 0x1;
        }
        void TurnOnBottomReelTriggeredFreeSpinBonus()
        {
            iBonusTriggerStyle |= 0x2;
        }
        void TurnOnBonusSymbolsTriggeredFreeSpinBonus()
        {
            iBonusTriggerStyle |= 0x4;
        }
        protected bool DidTopSubreelsTriggerFreeSpinBonus()
        {
            return (iBonusTriggerStyle & 0x1) == 0x1;
        }
        protected bool DidBottomSubreelsTriggerFreeSpinBonus()
        {
            return (iBonusTriggerStyle & 0x2) == 0x2;
        }
        protected bool DidBonusSymbolsTriggerFreeSpinBonus()
        {
            // True only when the overridable count, 0 by default, exceeds 2; the 0x4 bit is not
            // consulted.
            return GetNumberOfBonusSymbolsOnLargerReelsThatTriggerBonus() > 2;
        }
        protected bool DidTriggerFreeSpinBonus()
        {
            // True for any of the three trigger routes.
            return DidTopSubreelsTriggerFreeSpinBonus() || DidBottomSubreelsTriggerFreeSpinBonus() || DidBonusSymbolsTriggerFreeSpinBonus();
        }
        protected virtual void InitTransitionCoords()
        {
            // Destination rects are the final positions, in stage fractions.
            pRects_TransitionCoordsDestination = new PhantomRect[16];
            pRects_TransitionCoordsDestination[0] = new PhantomRect(.35390625f, .175f, .29296875f, .5208333333f);
            pRects_TransitionCoordsDestination[1] = new PhantomRect(.33046875f, .1638888889f, .33828125f, .5388888889f);
            pRects_TransitionCoordsDestination[2] = new PhantomRect(.3015625f, .08333333333f, .396875f, .7041666667f);
            pRects_TransitionCoordsDestination[7] = new PhantomRect(.3015625f, .08194444444f, .396875f, .7041666667f);
            pRects_TransitionCoordsDestination[8] = new PhantomRect(.3015625f, .2902777778f, .396875f, .7041666667f);
            pRects_TransitionCoordsDestination[3] = new PhantomRect(.496875f, .375f, .378125f, .475f);
            pRects_TransitionCoordsDestination[4] = new PhantomRect(.125f, .01666666667f, .3734375f, .4777777778f);
            pRects_TransitionCoordsDestination[5] = new PhantomRect(.4875f, .01666666667f, .3875f, .4305555556f);
            pRects_TransitionCoordsDestination[6] = new PhantomRect(.125f, .4333333333f, .3890625f, .4166666667f);
            pRects_TransitionCoordsDestination[9] = new PhantomRect(.44140625f, .1861111111f, .109375f, .08055555556f);
            pRects_TransitionCoordsDestination[10] = new PhantomRect(.3796875f, .268055556f, .23671875f, .06666666778f);
            pRects_TransitionCoordsDestination[11] = new PhantomRect(.35859376f, .3388888889f, .28359375f, .06666666778f);
            pRects_TransitionCoordsDestination[12] = new PhantomRect(.35859376f, .405555556f, .28359375f, .06666666778f);
            pRects_TransitionCoordsDestination[13] = new PhantomRect(.3796875f, .4736111112f, .23671874f, .06666666778f);
            pRects_TransitionCoordsDestination[14] = new PhantomRect(.3796875f, .541666667f, .23671874f, .06666666778f);
            pRects_TransitionCoordsDestination[15] = new PhantomRect(.43203125f, .6097222223f, .1390625f, .06666666778f);

            pRects_TransitionCoordsSource = new PhantomRect[16];
            // Source rects 0–2, 7 and 8 keep their x and width but sit about 0.847 lower, so those
            // pieces slide up into place. Rects 3 and 5 start 0.46875 to the right and 4 and 6
            // start 0.46875 to the left; entries 9–15 have no source set.
            pRects_TransitionCoordsSource[0] = new PhantomRect(.35390625f, 1.022222222f, .29296875f, .5208333333f);
            pRects_TransitionCoordsSource[1] = new PhantomRect(.33046875f, 1.011111111f, .33828125f, .5388888889f);
            pRects_TransitionCoordsSource[2] = new PhantomRect(.3015625f, .9305555556f, .396875f, .7041666667f);
            pRects_TransitionCoordsSource[7] = new PhantomRect(.3015625f, .9291666667f, .396875f, .7041666667f);
            pRects_TransitionCoordsSource[8] = new PhantomRect(.3015625f, 1.137500001f, .396875f, .7041666667f);
            pRects_TransitionCoordsSource[3] = new PhantomRect(.965625f, .375f, .378125f, .475f);
            pRects_TransitionCoordsSource[4] = new PhantomRect(-.34375f, .01666666667f, .3734375f, .4777777778f);
            pRects_TransitionCoordsSource[5] = new PhantomRect(.95625f, .01666666667f, .3875f, .4305555556f);
            pRects_TransitionCoordsSource[6] = new PhantomRect(-.34375f, .4333333333f, .3890625f, .4166666667f);
        }
        protected virtual void SetLockedSymbolTypes()
        {
            int reelIterator, rowIterator;
            for (reelIterator = 0; reelIterator < 2; reelIterator++)
            {
                for (rowIterator = 1; rowIterator < 5; rowIterator++)
                {
                    // Covers rows 1–4 of both stacked reels; each locked cell gets its stored
                    // symbol back on the free set.
                    if (bIsLockedSubSymbol[reelIterator][rowIterator])
                    {
                        if (pSymbols_FSLocked[reelIterator][rowIterator] != null)
                            SetSymbolType(1, reelIterator, rowIterator, pSymbols_FSLocked[reelIterator][rowIterator].GetIndex());
                        // If a replicated wild lands on a locked cell, the locked sprite is hidden
                        // so the wild shows; TurnOnLockedReelsSprites shows it again on the next
                        // spin.
                        if (bIsLocationAReplicatedWild[reelIterator][rowIterator])
                        {
                            pSprites_FSLockedSymbols[reelIterator][rowIterator].SetFadeLevel(0.0f);
                        }
                    }
                }
            }
        }
        protected virtual void TurnOnLockedReelsSprites()
        {
            int reelIterator, rowIterator;
            // iterate over the 2D array of locked sprites
            for (reelIterator = 0; reelIterator < pSprites_FSLockedSymbols.Length; reelIterator++)
            {
                // Fades every locked sprite back in, starting from row 1.
                for (rowIterator = 1; rowIterator < pSprites_FSLockedSymbols[reelIterator].Length; rowIterator++)
                {
                    if (pSprites_FSLockedSymbols[reelIterator][rowIterator] != null)
                    {
                        pSprites_FSLockedSymbols[reelIterator][rowIterator].SetFadeLevel(1.0f);
                    }
                }
            }
        }
        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            // Fading out of free spins is near-instant; the plate crossfade happens in
            // UpdateFSTallyBonus.
            return 10.0f;
        }
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 10.0f;
        }
        /// <summary>
        /// Empty override; the plate fade back to base happens in UpdateFSTallyBonus.
        /// </summary>
        public override void FadeBackToBaseReelPlate(float fDuration)
        {

        }
        public override void UpdatePaylineLayer()
        {
            if (bInstaSpinsEnabled)
            {
                return;
            }
            // During payouts the one-by-one reveal runs first. After it, lines advance on the
            // cycle rate, or at once when all have been shown.
            if (m_eGameState == GameStates.SHOWING_PAYOUTS)
            {
                if (!bFinishedShowingPaylineGroups)
                {
                    UpdateHeatMeterState();
                }
                else
                {
                    if (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate || HasShownAllWinningPaylines() || bInstaSpinsEnabled)
                    {
                        AdvanceWinningLines();
                        m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                    }
                }
            }
        }
        protected override void StartPaylineCycling(int iSetID)
        {
            // Calls made before the reveal finishes do nothing.
            if (bFinishedShowingPaylineGroups)
                pListReelSets[iSetID].SetPaylinesToCycle(GetPaylineCycleInterval());
        }
        protected virtual long GetTriggerAward()
        {
            // Award added to the big-win test; 0 by default.
            return 0;
        }
    }
}

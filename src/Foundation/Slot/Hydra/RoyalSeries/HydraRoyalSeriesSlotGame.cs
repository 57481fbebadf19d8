/*
 * Abstract base for a family of slot games with five reels and three rows, layered on
 * HydraReelSlotGame. The asset bundle setup creates assetMap_RoyalSeries, which InitBaseGameCoords
 * then reads into a table of 44 layout rects; InitPhantomSprites, InitReelSet and the render
 * methods position everything from that table, so that order of calls is required. During a spin,
 * each reel-landed event stops the next reel and may play a bonus-landing sound. After the spin,
 * bonus rounds (free spins, retrigger, tally, clear lines, progressive) are queued, then driven by
 * InitBonus and UpdateBonus, which end each round with CheckPayoutStatus. Per-spin flags are
 * cleared in ResetSpinBasedVariables, and overlay sprites are shown or hidden only by changing
 * their fade level.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
    using System.Collections.Generic;
    using UnityEngine;
    using Phantom;
    using Core;
    using AssetBundles;
    using Math;
    using Reels;

    public abstract partial class HydraRoyalSeriesSlotGame : HydraReelSlotGame
    {

        /// <summary>
        /// Reel count drives the reel construction loop, the reel-to-reel stop chain, the
        /// bonus-count scans and the background sprites. GetRectForReel maps only reel IDs 0 to 4;
        /// any other ID gets the rect (0,0,1,1).
        /// </summary>
        protected int iNumberOfReels = 5;
        /// <summary>
        /// Visible rows per reel. GetNumberOfBonusSymbolsOnReel scans row indices 1 through this
        /// value, so row 0 is never examined.
        /// </summary>
        protected int iNumberOfRows = 3;

        /// <summary>
        /// Symbol cell size, used only when SetupBackgroundColorSprites lays out one colour sprite
        /// per reel and row.
        /// </summary>
        protected float fSymbolWidth = 0.12421875f;
        protected float fSymbolHeight = 0.1875f;

        /// <summary>
        /// Null until InitAssetBundles runs. InitBaseGameCoords and every sprite, sound and font
        /// setup read from it.
        /// </summary>
        protected HydraRoyalSeriesAssetMap assetMap_RoyalSeries;

        /// <summary>
        /// Filled with 44 rects by InitBaseGameCoords and then read by fixed index everywhere, for
        /// example 2 to 6 for reels and 32 for pay details. The list is only appended to and never
        /// cleared here, so the indices refer to the first 44 entries.
        /// </summary>
        protected PhantomArrayList<PhantomRect> pList_RoyalBaseCoords = new PhantomArrayList<PhantomRect>();

        /// <summary>
        /// Tint handed to each reel set's background colour sprites in InitReelSet.
        /// </summary>
        protected PhantomColor pColor_BackgroundColor = new PhantomColor(0.84313726f, 0.90588236f, 1f, 1f);

        /// <summary>
        /// These two sprites carry no texture and serve only as timers. A phase starts with
        /// QueueDummyAction and ends when ActionsComplete reports true. RenderGameOverlay updates
        /// them every frame so their queued actions can progress.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        protected PhantomSprite pSprite_TouchToStartTimer = new PhantomSprite();

        /// <summary>
        /// Every overlay sprite below is created at fade level 0 and becomes visible only when a
        /// bonus or win-line handler raises its fade level.
        /// </summary>
        protected PhantomSprite pSprite_BonusPay = new PhantomSprite();
        protected PhantomSprite pSprite_BonusTriggered = new PhantomSprite();
        protected PhantomSprite pSprite_CreditsAwarded = new PhantomSprite();
        protected PhantomSprite pSprite_CreditsAwardedFont = new PhantomSprite();
        protected PhantomSprite pSprite_FreeSpinsAwarded = new PhantomSprite();
        protected PhantomSprite pSprite_FreeSpinsAwardedNumbers = new PhantomSprite();
        protected PhantomSprite pSprite_InfoBox = new PhantomSprite();
        protected PhantomSprite pSprite_InitiatingSpin = new PhantomSprite();
        protected PhantomSprite pSprite_RetriggerAwarded = new PhantomSprite();
        protected PhantomSprite pSprite_RetriggerAwardedNumbers = new PhantomSprite();
        protected PhantomSprite pSprite_ScatterPay = new PhantomSprite();
        protected PhantomSprite pSprite_TouchToStart = new PhantomSprite();
        protected PhantomSprite pSprite_TriggerPay = new PhantomSprite();
        protected PhantomSprite pSprite_WinOnLine = new PhantomSprite();
        protected PhantomSprite pSprite_WinOnLineFont = new PhantomSprite();

        protected PhantomSprite pSprite_PayDetailsCountFont = new PhantomSprite();
        protected PhantomSprite pSprite_PayDetailsSymbolFont = new PhantomSprite();
        protected PhantomSprite pSprite_PayDetailsFont = new PhantomSprite();

        protected PhantomSprite pSprite_WinFont = new PhantomSprite();
        protected PhantomSprite pSprite_WinMeter = new PhantomSprite();

        /// <summary>
        /// These per-level arrays are all sized by eProgressiveLevels.MAX. The meter and font
        /// sprites are addressed through the enum names, while the awarded sprites get their
        /// textures through the literal indices 0, 1 and 2.
        /// </summary>
        protected PhantomSprite[] pSprites_ProgressiveAwardedBackgrounds = new PhantomSprite[(int)eProgressiveLevels.MAX];
        protected PhantomSprite[] pSprites_ProgressiveAwardedLevel = new PhantomSprite[(int)eProgressiveLevels.MAX];
        /// <summary>
        /// Base progressive amounts per level. GetProgressivePayout multiplies them by the bet per
        /// line. They are seeded from the math model in InitPostAssetVariables and reseeded after
        /// each progressive award.
        /// </summary>
        protected long[] i64CurrentProgressiveValues = new long[(int)eProgressiveLevels.MAX];
        protected PhantomSprite[] pSprites_ProgressiveMeter = new PhantomSprite[(int)eProgressiveLevels.MAX];
        protected PhantomSprite[] pSprites_ProgressiveFonts = new PhantomSprite[(int)eProgressiveLevels.MAX];

        /// <summary>
        /// Written by GetHandlerFunctionForReelSet and returned from it. For set IDs other than
        /// MAIN it keeps whatever was last assigned, which is null if MAIN was never requested.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent handler;

        /// <summary>
        /// Counts reels (not symbols) on which a bonus symbol was seen while landing. It also
        /// indexes the bonus-landing sound array. It is cleared every spin and when free spins
        /// trigger.
        /// </summary>
        protected int iNumberOfBonusSymbolsLanded;

        /// <summary>
        /// Set when a retrigger is queued before pay. It stops AddPostPayBonusRoundsToQueue from
        /// queueing the tally on the same spin, even if the free spin count has reached zero.
        /// </summary>
        protected bool bHasRetriggered;

        /// <summary>
        /// Tracks which half of the click-to-continue blink is showing: true while the
        /// touch-to-start prompt is up, false while the awarded spin count is up.
        /// </summary>
        protected bool bIsDisplayingTouchToStart;

        /// <summary>
        /// Flipped on every call to ResetSpinBasedVariables, so between spins the idle reel plate
        /// alternates between the progressive meters and the info box. The free-spin trigger and
        /// the tally end force it to false.
        /// </summary>
        protected bool bShouldDisplayProgressives = false;

        /// <summary>
        /// Becomes true when the free-spin tally finishes and is cleared at the next spin reset.
        /// While true, HandleShowWinningLine shows the trigger and bonus pay labels instead of the
        /// scatter pay details.
        /// </summary>
        protected bool bJustTransitionedOutOfFS = false;

        /// <summary>
        /// Copy of iFreeSpinWinOffset captured at trigger time when the spoof countup is enabled.
        /// It feeds the "Trigger pays" line and is zeroed at the next spin reset outside free
        /// spins.
        /// </summary>
        protected long i64SpoofFreeSpinWinOffset = 0L;

        protected HydraRoyalSeriesSlotGame()
        {
        }

        protected override void InitPaylineConfigData()
        {
            // Reads the 30-line payline definition from the base asset map, so assetMap_HydraBase
            // must already be loaded.
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_30_Lines_RoyalSeries"));
        }

        protected override void InitBaseGameCoords()
        {
            // The base coordinates are set up first; the last step below then overwrites one of
            // the base entries.
            base.InitBaseGameCoords();
            // Reads rects 0 through 43 from the coordinate set. Later lookups go up to index 43
            // (the credits-awarded rect), so all 44 are needed.
            for (int iSetupPassIndex = 0; iSetupPassIndex < 44; iSetupPassIndex++)
            {
                pList_RoyalBaseCoords.Add(assetMap_RoyalSeries.cl_RoyalSeriesCoords.GetNewRect(iSetupPassIndex));
            }
            // Each tweak reads a rect, edits its y and writes it back with ReplaceAt so the list
            // holds the changed rect. Net effect: rect 31 moves by -0.007079646 + 0.015929203 =
            // +0.008849557, and rects 30, 32 and 35 each move by +0.007079646.
            PhantomRect tempRect;
            tempRect = pList_RoyalBaseCoords.At(31);
            tempRect.y -= 0.007079646f;
            pList_RoyalBaseCoords.ReplaceAt(31, tempRect);
            tempRect = pList_RoyalBaseCoords.At(32);
            tempRect.y += 0.007079646f;
            pList_RoyalBaseCoords.ReplaceAt(32, tempRect);
            tempRect = pList_RoyalBaseCoords.At(30);
            tempRect.y += 0.007079646f;
            pList_RoyalBaseCoords.ReplaceAt(30, tempRect);
            tempRect = pList_RoyalBaseCoords.At(31);
            tempRect.y += 0.015929203f;
            pList_RoyalBaseCoords.ReplaceAt(31, tempRect);
            tempRect = pList_RoyalBaseCoords.At(35);
            tempRect.y += 0.007079646f;
            pList_RoyalBaseCoords.ReplaceAt(35, tempRect);

            // Replaces base coordinate 0 with this layout's rect 0, so base-class code that reads
            // pList_HydraBaseCoords[0] uses this game's layout.
            pList_HydraBaseCoords[0] = pList_RoyalBaseCoords.At(0);
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // The base bundles load first. The dictionary indexer throws KeyNotFoundException if
            // the named bundle was not loaded.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_RoyalSeries = new HydraRoyalSeriesAssetMap(pLoadedBundles["HydraRoyalSeries.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPhantomSprites()
        {
            // Each overlay sprite is centred on one rect from the layout table and starts faded
            // out. Text sprites that call SetDrawWithinWidth are held to that rect's width. This
            // runs after InitBaseGameCoords, whose table it reads.
            base.InitPhantomSprites();
            pSprite_CreditsAwarded.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_CreditsAwarded);
            pSprite_CreditsAwarded.SetMidPosition(pList_RoyalBaseCoords.At(43).Center());
            pSprite_CreditsAwarded.SetFadeLevel(0.0f);
            pSprite_CreditsAwardedFont.CreateFromText(string.Empty, assetMap_RoyalSeries.pFont_TallyFont);
            pSprite_CreditsAwardedFont.SetMidPosition(pList_RoyalBaseCoords.At(33).Center());
            pSprite_CreditsAwardedFont.SetFadeLevel(0.0f);
            pSprite_CreditsAwardedFont.SetDrawWithinWidth(pList_RoyalBaseCoords.At(33).w);
            pSprite_FreeSpinsAwarded.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_FreeSpinsAwarded);
            pSprite_FreeSpinsAwarded.SetMidPosition(pList_RoyalBaseCoords.At(26).Center());
            pSprite_FreeSpinsAwarded.SetFadeLevel(0.0f);
            // Both the free-spins and retrigger number sprites use the same tile map, so the tile
            // chosen by GetFreeSpinsAwardedTile means the same thing for both.
            pSprite_FreeSpinsAwardedNumbers.CreateFromTileMap(assetMap_RoyalSeries.pTileMap_FreeSpinsAwardedNumber);
            pSprite_FreeSpinsAwardedNumbers.SetMidPosition(pList_RoyalBaseCoords.At(28).Center());
            pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(0.0f);
            pSprite_InitiatingSpin.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_InitiatingSpinWin);
            pSprite_InitiatingSpin.SetMidPosition(pList_RoyalBaseCoords.At(23).Center());
            pSprite_InitiatingSpin.SetFadeLevel(0.0f);
            pSprite_RetriggerAwarded.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_RetriggerAwarded);
            pSprite_RetriggerAwarded.SetMidPosition(pList_RoyalBaseCoords.At(27).Center());
            pSprite_RetriggerAwarded.SetFadeLevel(0.0f);
            pSprite_RetriggerAwardedNumbers.CreateFromTileMap(assetMap_RoyalSeries.pTileMap_FreeSpinsAwardedNumber);
            pSprite_RetriggerAwardedNumbers.SetMidPosition(pList_RoyalBaseCoords.At(29).Center());
            pSprite_RetriggerAwardedNumbers.SetFadeLevel(0.0f);
            pSprite_ScatterPay.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_ScatterPay);
            pSprite_ScatterPay.SetMidPosition(pList_RoyalBaseCoords.At(25).Center());
            pSprite_ScatterPay.SetFadeLevel(0.0f);
            pSprite_TouchToStart.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_TouchToStart);
            pSprite_TouchToStart.SetMidPosition(pList_RoyalBaseCoords.At(22).Center());
            pSprite_TouchToStart.SetFadeLevel(0.0f);
            // TriggerPay and BonusPay share rect 24, and ScatterPay and WinOnLine share rect 25.
            // The win-line handlers raise at most one sprite of each pair at a time.
            pSprite_TriggerPay.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_TriggerPay);
            pSprite_TriggerPay.SetMidPosition(pList_RoyalBaseCoords.At(24).Center());
            pSprite_TriggerPay.SetFadeLevel(0.0f);
            pSprite_BonusPay.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_BonusPay);
            pSprite_BonusPay.SetMidPosition(pList_RoyalBaseCoords.At(24).Center());
            pSprite_BonusPay.SetFadeLevel(0.0f);
            pSprite_BonusTriggered.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_BonusTriggered);
            pSprite_BonusTriggered.SetMidPosition(pList_RoyalBaseCoords.At(18).Center());
            pSprite_BonusTriggered.SetFadeLevel(0.0f);
            pSprite_WinOnLine.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_WinOnLine);
            pSprite_WinOnLine.SetMidPosition(pList_RoyalBaseCoords.At(25).Center());
            pSprite_WinOnLine.SetFadeLevel(0.0f);
            pSprite_WinOnLineFont.CreateFromText(string.Empty, assetMap_RoyalSeries.pFont_WinLineFont);
            pSprite_WinOnLineFont.SetMidPosition(pList_RoyalBaseCoords.At(34).Center());
            pSprite_WinOnLineFont.SetFadeLevel(0.0f);
            // The three pay-details text sprites take their font from the GetPayDetailsFont hook,
            // so a subclass override applies to all three.
            pSprite_PayDetailsCountFont.CreateFromText(string.Empty, GetPayDetailsFont());
            pSprite_PayDetailsCountFont.SetMidPosition(pList_RoyalBaseCoords.At(30).Center());
            pSprite_PayDetailsCountFont.SetDrawWithinWidth(pList_RoyalBaseCoords.At(30).w);
            pSprite_PayDetailsCountFont.SetFadeLevel(0.0f);
            pSprite_PayDetailsSymbolFont.CreateFromText(string.Empty, GetPayDetailsFont());
            pSprite_PayDetailsSymbolFont.SetMidPosition(pList_RoyalBaseCoords.At(31).Center());
            pSprite_PayDetailsSymbolFont.SetDrawWithinWidth(pList_RoyalBaseCoords.At(31).w);
            pSprite_PayDetailsSymbolFont.SetFadeLevel(0.0f);
            // After centring on rect 31, the symbol text is moved 0.0125 lower in y. For example,
            // a centre y of 0.5 becomes 0.4875.
            pSprite_PayDetailsSymbolFont.SetMidPositionXY(pSprite_PayDetailsSymbolFont.GetMidPosition().x, pSprite_PayDetailsSymbolFont.GetMidPosition().y - 0.0125f);
            pSprite_PayDetailsFont.CreateFromText(string.Empty, GetPayDetailsFont());
            pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(32).Center());
            pSprite_PayDetailsFont.SetDrawWithinWidth(pList_RoyalBaseCoords.At(32).w);
            pSprite_PayDetailsFont.SetFadeLevel(0.0f);

            // Awarded sprites are created here without a texture; their textures are assigned
            // after the loop. Meters and fonts start fully visible because RenderReelPlateLayer
            // controls them by whether it draws them, not by fade level.
            for (int i = 0; i < (int)eProgressiveLevels.MAX; i++)
            {
                pSprites_ProgressiveAwardedLevel[i] = new PhantomSprite();
                pSprites_ProgressiveAwardedLevel[i].SetMidPosition(pList_RoyalBaseCoords.At(20).Center());
                pSprites_ProgressiveAwardedLevel[i].SetFadeLevel(0.0f);
                pSprites_ProgressiveAwardedBackgrounds[i] = new PhantomSprite();
                pSprites_ProgressiveAwardedBackgrounds[i].SetMidPosition(pList_RoyalBaseCoords.At(18).Center());
                pSprites_ProgressiveAwardedBackgrounds[i].SetScale(0.91f);
                pSprites_ProgressiveAwardedBackgrounds[i].SetFadeLevel(0.0f);

                pSprites_ProgressiveMeter[i] = new PhantomSprite();
                pSprites_ProgressiveMeter[i].CreateFromPhantomTexture(assetMap_RoyalSeries.pTextures_ProgressiveMeters[i]);
                pSprites_ProgressiveMeter[i].SetFadeLevel(1.0f);

                pSprites_ProgressiveFonts[i] = new PhantomSprite();
                pSprites_ProgressiveFonts[i].CreateFromText(string.Empty, assetMap_RoyalSeries.pFonts_ProgressiveMeterFonts[i]);
                pSprites_ProgressiveFonts[i].SetFadeLevel(1.0f);
            }

            //// Grand
            pSprites_ProgressiveMeter[(int)eProgressiveLevels.GRAND].SetMidPosition(pList_RoyalBaseCoords.At(11).Center());
            // Each level's meter and amount text sit on separate rects: Grand uses 11 and 36,
            // Major uses 10 and 37, Minor uses 9 and 38. The Major and Minor text is drawn at 85%
            // scale.
            pSprites_ProgressiveFonts[(int)eProgressiveLevels.GRAND].SetMidPosition(pList_RoyalBaseCoords.At(36).Center());
            //// Major
            pSprites_ProgressiveMeter[(int)eProgressiveLevels.MAJOR].SetMidPosition(pList_RoyalBaseCoords.At(10).Center());
            pSprites_ProgressiveFonts[(int)eProgressiveLevels.MAJOR].SetMidPosition(pList_RoyalBaseCoords.At(37).Center());
            pSprites_ProgressiveFonts[(int)eProgressiveLevels.MAJOR].SetScale(0.85f);
            //// Minor
            pSprites_ProgressiveMeter[(int)eProgressiveLevels.MINOR].SetMidPosition(pList_RoyalBaseCoords.At(9).Center());
            pSprites_ProgressiveFonts[(int)eProgressiveLevels.MINOR].SetMidPosition(pList_RoyalBaseCoords.At(38).Center());
            pSprites_ProgressiveFonts[(int)eProgressiveLevels.MINOR].SetScale(0.85f);

            // Awarded textures are assigned by literal index 0, 1 and 2 in Grand, Major, Minor
            // order. GetProgressiveAwardLevelFromSymbolIndex must return levels in that same
            // order.
            pSprites_ProgressiveAwardedLevel[0].CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_GrandProgressiveAwarded);
            pSprites_ProgressiveAwardedLevel[1].CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_MajorProgressiveAwarded);
            pSprites_ProgressiveAwardedLevel[2].CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_MinorProgressiveAwarded);
            pSprites_ProgressiveAwardedBackgrounds[0].CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_GrandProgressiveInfoBox);
            pSprites_ProgressiveAwardedBackgrounds[1].CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_MajorProgressiveInfoBox);
            pSprites_ProgressiveAwardedBackgrounds[2].CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_MinorProgressiveInfoBox);

            //Win font
            pSprite_WinFont = new PhantomSprite();
            // The win font, win meter and info box are rebuilt as new sprites, replacing the
            // instances created by the field initializers. Their fade level is not set here.
            pSprite_WinFont.CreateFromText(string.Empty, assetMap_RoyalSeries.pFont_MeterFont);
            pSprite_WinFont.SetMidPosition(pList_RoyalBaseCoords.At(39).Center());
            pSprite_WinFont.SetDrawWithinWidth(pList_RoyalBaseCoords.At(39).w);

            //Win meter
            pSprite_WinMeter = new PhantomSprite();
            pSprite_WinMeter.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_Win);
            pSprite_WinMeter.SetMidPosition(pList_RoyalBaseCoords.At(14).Center());

            //Win meter Info Box
            pSprite_InfoBox = new PhantomSprite();
            pSprite_InfoBox.CreateFromPhantomTexture(assetMap_RoyalSeries.pTexture_InfoBox);
            pSprite_InfoBox.SetMidPosition(pList_RoyalBaseCoords.At(18).Center());
        }

        /// <summary>
        /// Every set ID goes through the default case, so each call builds one
        /// HydraRoyalSeriesReelSet and appends it to pListReelSets. Other code indexes
        /// pListReelSets by set ID, so sets must be created in ID order.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            HydraReelSet tempReelSet;

            int i = 0;

            switch (iSetID)
            {
                default:
                    tempReelSet = new HydraRoyalSeriesReelSet();
                    // Attaches the reel-landed handler for this ID. Only MAIN is mapped; any other
                    // ID gets the handler field's previous value.
                    tempReelSet.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForReelSet(iSetID));
                    tempReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

                    tempReelSet.SetReelSetID(iSetID);
                    tempReelSet.AttachPaylineShapes(paylines);
                    tempReelSet.AttachPaylineColors(paylineColors);

                    tempReelSet.SetBetPerLine(betPerLine);
                    tempReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
                    // The dashboard message shares rect 32 with the pay details text.
                    tempReelSet.SetDashboardMessageRect(pList_RoyalBaseCoords.At(32));
                    tempReelSet.SetUseConstantPaylineCycleRate(true);

                    // Reel i gets probability table reelProbs[i] and the rect from GetRectForReel,
                    // so reelProbs needs at least iNumberOfReels entries.
                    for (i = 0; i < iNumberOfReels; i++)
                    {
                        HydraSlotReel tempReel = new HydraSlotReel(i, symbols, reelProbs[i], iNumberOfRows, GetRectForReel(iSetID, i), true);
                        tempReel.SetReelStopSound(assetMap_RoyalSeries.pSample_CORE_REELSTOP_V2);
                        tempReelSet.Add(tempReel);
                    }
                    HydraPaylineRenderer paylineRenderer = new HydraPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
                    paylineRenderer.SetPaylineThickness(12f);
                    tempReelSet.AttachPaylineRenderer(paylineRenderer);

                    (tempReelSet as HydraRoyalSeriesReelSet).SetupInfoBoxBackgroundSprite(assetMap_RoyalSeries.pTexture_WhiteInfoBox, pList_RoyalBaseCoords.At(18).Center());
                    (tempReelSet as HydraRoyalSeriesReelSet).SetupBackgroundColorSprites(assetMap_HydraBase.pTexture_whiteBox, pColor_BackgroundColor, iNumberOfReels, iNumberOfRows, fSymbolWidth, fSymbolHeight);

                    tempReelSet.SetIsActive(true);
                    tempReelSet.SetIsVisible(true);
                    tempReelSet.SetDoBroadcastLineInfo(true);
                    // Init runs only after reels, delegates, renderer and sprites are attached,
                    // and the set is added to the list afterwards.
                    tempReelSet.Init();
                    pListReelSets.Add(tempReelSet);
                    break;
            }
        }

        public override void InitPostAssetVariables()
        {
            // Base variables come first. Progressive values can only be seeded after assets load,
            // because the math model supplies their reset values.
            base.InitPostAssetVariables();
            if (DoesGameHaveProgressivePayout())
            {
                for (int i = 0; i < (int)eProgressiveLevels.MAX; i++)
                {
                    ResetProgressiveAwardValue(i);
                }
                // Games with progressive payouts lock the line count; GetProgressivePayout scales
                // by bet per line only.
                bAllowLineChanging = false;
            }
        }

        /// <summary>
        /// Only MAIN selects HandleReelLandedEventForMainSet. Other IDs fall through and return the
        /// handler field unchanged.
        /// </summary>
        public HydraReelSet.DelegateHandleReelLandedEvent GetHandlerFunctionForReelSet(int reelSetID)
        {
            switch (reelSetID)
            {
                case (int)eHydraSetIDs.MAIN:
                    handler = HandleReelLandedEventForMainSet;
                    break;

                default:
                    break;
            }

            return handler;
        }

        /// <summary>
        /// Virtual hook so a subclass can intercept main-set landings; by default it forwards to
        /// HandleReelLandedEvent.
        /// </summary>
        protected virtual void HandleReelLandedEventForMainSet(int iSetID, int iReelID)
        {
            HandleReelLandedEvent((int)iSetID, (int)iReelID);
        }

        /// <summary>
        /// Reel i maps to layout rect 2 + i, so reel 0 uses rect 2 and reel 4 uses rect 6. The set
        /// ID is not consulted.
        /// </summary>
        protected virtual PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return pList_RoyalBaseCoords.At(2);

                case 1:
                    return pList_RoyalBaseCoords.At(3);

                case 2:
                    return pList_RoyalBaseCoords.At(4);

                case 3:
                    return pList_RoyalBaseCoords.At(5);

                case 4:
                    return pList_RoyalBaseCoords.At(6);

                default:
                    return new PhantomRect(0, 0, 1, 1);
            }
        }

        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent((int)iSetID, (int)iReelID);
            // Chains the stops: each landing stops the next reel with a delay of iReelID × 100.
            // Reel 0 landing stops reel 1 with delay 0, and reel 3 landing stops reel 4 with delay
            // 300. The last reel stops nothing.
            float fReelDelay = (float)(iReelID * 100);
            if (iReelID < (iNumberOfReels - 1))
            {
                pListReelSets.At(iSetID).StopReel(iReelID + 1, fReelDelay);
            }
            // Checks for bonus symbols only while a three-reel trigger can still happen: remaining
            // reels including this one, plus reels already counted, must exceed 2. Reel 3 with
            // none counted gives 5-3+0 = 2 and is skipped; reel 4 with two counted gives 1+2 = 3
            // and is checked.
            if (iNumberOfReels - iReelID + iNumberOfBonusSymbolsLanded > 2)
            {
                HandlePossibilityOfBonusSymbolLanding((int)(int)iSetID, (int)iReelID);
            }
        }

        protected virtual void HandlePossibilityOfBonusSymbolLanding(int iSetID, int iReelID)
        {
            // The counter is raised after the sound plays, so the first bonus reel plays sample
            // index 0.
            if (GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
            {
                PlayBonusLanding((int)(int)iSetID, (int)iReelID);
                iNumberOfBonusSymbolsLanded++;
            }
        }

        protected virtual void PlayBonusLanding(int iSetID, int iReelID)
        {
            // Indexed by the landed count before it is raised, so the sample array needs an entry
            // for every count the spin can reach, up to iNumberOfReels - 1.
            assetMap_RoyalSeries.pSamples_BONUS_SYMBOL_v3[iNumberOfBonusSymbolsLanded].Play();
        }

        protected override void ResetSpinBasedVariables()
        {
            // The spin-scoped flags and counters are cleared after the base reset. The free-spin
            // offsets are cleared only outside free spins, so they carry across a whole free-spin
            // run.
            base.ResetSpinBasedVariables();
            bJustTransitionedOutOfFS = false;
            iNumberOfBonusSymbolsLanded = 0;
            bHasRetriggered = false;
            if (!IsDoingFreeSpins && DoesGameSpoofFreeSpinWinOffsetCountup())
            {
                i64SpoofFreeSpinWinOffset = 0L;
            }
            if (!IsDoingFreeSpins && iFreeSpinWinOffset > 0L)
            {
                ClearFreeSpinWinOffset();
            }
            // Alternates each spin: false becomes true and true becomes false. After the tally
            // sets it false, the first spin that follows shows the meters again.
            if (bShouldDisplayProgressives)
            {
                bShouldDisplayProgressives = false;
            }
            else
            {
                bShouldDisplayProgressives = true;
            }
        }

        /// <summary>
        /// Hook for the font of all three pay-details text sprites. It is called during
        /// InitPhantomSprites, so an override must not depend on state set later.
        /// </summary>
        protected virtual PhantomFont GetPayDetailsFont()
        {
            return assetMap_HydraBase.pFont_BaseText;
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();
            // Replaces the base celebration manager. The casts that follow succeed because the
            // object was just constructed as HydraRoyalSeriesCelebrations. The call reads
            // pPaylineConfigData, so payline config must already be loaded.
            pSlotCelebrationManager = new HydraRoyalSeriesCelebrations(ShowAsCash);
            (pSlotCelebrationManager as HydraRoyalSeriesCelebrations).SetBangups(assetMap_RoyalSeries.pSamples_CORE_BANGUPS);
            (pSlotCelebrationManager as HydraRoyalSeriesCelebrations).SetBigWinSound(assetMap_RoyalSeries.pSample_BIG_WIN_3B);
            (pSlotCelebrationManager as HydraRoyalSeriesCelebrations).AddMainParticleSystem(assetMap_HydraBase.pParticle_CoinSpray, 1);
            (pSlotCelebrationManager as HydraRoyalSeriesCelebrations).SetupCelebrationSprites(assetMap_HydraBase.pTexture_whiteBox, pList_RoyalBaseCoords.At(1), pPaylineConfigData.GetPaylineColors());
            (pSlotCelebrationManager as HydraRoyalSeriesCelebrations).SetDoesFreeSpinWinsCountupInstantly(DoesGameInstantlyCountUpFreeSpins());
        }

        public override void InitPaycharts()
        {
            // The base implementation is not called. The button rects come from
            // pList_HydraPaychartCoords, so InitPaychartCoords must run first.
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(GetReelPlateDrawRect());
            m_pPaychartObject.ActivateNavigationButton((int)PaychartRenderer.ePaychartNavigationButtons.PREVIOUS,
                                                     assetMap_RoyalSeries.pTextures_PreviousButton,
                                                     pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.PREVIOUS],
                                                     pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.PREVIOUS].Center(),
                                                     assetMap_HydraBase.pSample_helpPrevious);
            m_pPaychartObject.ActivateNavigationButton((int)PaychartRenderer.ePaychartNavigationButtons.RETURN,
                                                     assetMap_RoyalSeries.pTextures_ReturnToGameButton,
                                                     pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.RETURN],
                                                     pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.RETURN].Center(),
                                                     assetMap_HydraBase.pSample_helpReturnToGame);
            m_pPaychartObject.ActivateNavigationButton((int)PaychartRenderer.ePaychartNavigationButtons.NEXT,
                                                     assetMap_RoyalSeries.pTextures_NextButton,
                                                     pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.NEXT],
                                                     pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.NEXT].Center(),
                                                     assetMap_HydraBase.pSample_helpNext);
            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_help);
        }

        protected override void InitPaychartCoords()
        {
            base.InitPaychartCoords();
            // Places the return, previous and next buttons on layout rects 15, 17 and 16.
            pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.RETURN] = pList_RoyalBaseCoords.At(15);
            pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.PREVIOUS] = pList_RoyalBaseCoords.At(17);
            pList_HydraPaychartCoords[(int)PaychartRenderer.ePaychartNavigationButtons.NEXT] = pList_RoyalBaseCoords.At(16);
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            // Draws the info-box background only for active sets. The cast relies on InitReelSet
            // having created every set as a HydraRoyalSeriesReelSet.
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets.At(i).GetIsActive() == true)
                {
                    (pListReelSets.At(i) as HydraRoyalSeriesReelSet).RenderInfoBoxBackgroundColorSprites();
                }
            }
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            var tempReelSet = pListReelSets.At(GetAppropriateReelSet());
            // The timer sprites are updated every frame so their dummy actions expire. If they
            // were not updated, the click-to-continue, retrigger and tally phases would not
            // advance.
            pSprite_DummyTimer.Update();
            pSprite_TouchToStartTimer.Update();
            // The black box is clipped to the reel window, so its fade (0.7 during the tally) dims
            // only the reels. Items are drawn back to front: black box, progressive backgrounds,
            // progressive labels, then the message sprites.
            DrawUtils.SetClipRect(tempReelSet.GetClipRect());
            pSprite_BlackBox.SetMidPosition(tempReelSet.GetClipRect().Center());
            pSprite_BlackBox.Update();
            pSprite_BlackBox.Draw();
            DrawUtils.UnSetClipRect();
            for (int i = 0; i < (int)eProgressiveLevels.MAX; i++)
            {
                pSprites_ProgressiveAwardedBackgrounds[i].Update();
                pSprites_ProgressiveAwardedBackgrounds[i].Draw();
            }
            for (int i = 0; i < (int)eProgressiveLevels.MAX; i++)
            {
                pSprites_ProgressiveAwardedLevel[i].Update();
                pSprites_ProgressiveAwardedLevel[i].Draw();
            }
            pSprite_CreditsAwarded.Update();
            pSprite_CreditsAwarded.Draw();
            pSprite_CreditsAwardedFont.Update();
            pSprite_CreditsAwardedFont.Draw();
            pSprite_FreeSpinsAwarded.Update();
            pSprite_FreeSpinsAwarded.Draw();
            pSprite_FreeSpinsAwardedNumbers.Update();
            pSprite_FreeSpinsAwardedNumbers.Draw();
            pSprite_InitiatingSpin.Update();
            pSprite_InitiatingSpin.Draw();
            pSprite_RetriggerAwarded.Update();
            pSprite_RetriggerAwarded.Draw();
            pSprite_RetriggerAwardedNumbers.Update();
            pSprite_RetriggerAwardedNumbers.Draw();
            pSprite_ScatterPay.Update();
            pSprite_ScatterPay.Draw();
            pSprite_BonusTriggered.Update();
            pSprite_BonusTriggered.Draw();
            pSprite_TouchToStart.Update();
            pSprite_TouchToStart.Draw();
            pSprite_TriggerPay.Update();
            pSprite_TriggerPay.Draw();
            pSprite_BonusPay.Update();
            pSprite_BonusPay.Draw();
            pSprite_WinOnLine.Update();
            pSprite_WinOnLine.Draw();
            pSprite_WinOnLineFont.Update();
            pSprite_WinOnLineFont.Draw();
            pSprite_PayDetailsCountFont.Update();
            pSprite_PayDetailsCountFont.Draw();
            pSprite_PayDetailsSymbolFont.Update();
            pSprite_PayDetailsSymbolFont.Draw();
            pSprite_PayDetailsFont.Update();
            pSprite_PayDetailsFont.Draw();
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            // Three outcomes: no win outside free spins with the progressive flag set in a
            // progressive game draws the meters; no win otherwise draws the info box; any win or
            // free-spin state draws the info box plus the win meter showing the celebration's
            // current value.
            long tempPayout = pSlotCelebrationManager.GetCurrentValue();
            (pSlotCelebrationManager as HydraRoyalSeriesCelebrations).RenderReelPlateTopCelebration();

            if (tempPayout == 0 && !IsDoingFreeSpins)
            {
                if (bShouldDisplayProgressives && DoesGameHaveProgressivePayout())
                {
                    for (int i = 0; i < (int)eProgressiveLevels.MAX; i++)
                    {
                        pSprites_ProgressiveMeter[i].Update();
                        pSprites_ProgressiveMeter[i].Draw();
                        // Amounts below 100,000,000 use the full credits string, and larger
                        // amounts are abbreviated. For example, 99,999,999 is shown in full and
                        // 100,000,000 is abbreviated.
                        if (GetProgressivePayout(i) < 100000000L)
                        {
                            pSprites_ProgressiveFonts[i].SetText(PhantomSlotUtil.GetCreditsString(GetProgressivePayout(i),
                                                                                                  (SlotMachineDenominations)m_eCurrentDenomination,
                                                                                                  ShowAsCash,
                                                                                                  false,
                                                                                                  m_iBetPerLine < 100,
                                                                                                  m_iBetPerLine));
                        }
                        else
                        {
                            pSprites_ProgressiveFonts[i].SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(GetProgressivePayout(i), m_iBetPerLine >= 100));
                        }
                        pSprites_ProgressiveFonts[i].Update();
                        pSprites_ProgressiveFonts[i].Draw();
                    }
                }
                else
                {
                    RenderInfoBox();
                }
            }
            else
            {
                RenderInfoBox();
                pSprite_WinMeter.Update();
                pSprite_WinMeter.Draw();
                pSprite_WinFont.SetText(PhantomSlotUtil.GetCreditsString(tempPayout,
                                                                         (SlotMachineDenominations)m_eCurrentDenomination,
                                                                         ShowAsCash,
                                                                         false,
                                                                         m_iBetPerLine < 100,
                                                                         m_iBetPerLine));
                pSprite_WinFont.Update();
                pSprite_WinFont.Draw();
            }
        }

        /// <summary>
        /// Virtual so a subclass can change what fills the reel plate when the meters or win are
        /// not shown.
        /// </summary>
        public virtual void RenderInfoBox()
        {
            pSprite_InfoBox.Update();
            pSprite_InfoBox.Draw();
        }

        /// <summary>
        /// The base implementation is not called. Every reel set, active or not, draws its
        /// background colour sprites and then its reels.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                // The mesh pixel adjustment is turned off only while the background colour sprites
                // draw, then restored from the game setting before the reels render.
                PhantomSpriteMeshRenderable.UsePixelHack = false;
                (pListReelSets.At(i) as HydraRoyalSeriesReelSet).RenderBackgroundColorSprites();
                PhantomSpriteMeshRenderable.UsePixelHack = (bool)UsePhantomSpriteMeshRenderablePixelHack;
                pListReelSets.At(i).Render();
            }
        }

        /// <summary>
        /// Active sets end their payline cycle and reset their background sprites. Then every
        /// line-win label and progressive award sprite is faded out. Bonus-round sprites such as
        /// free-spins awarded, retrigger and credits awarded are left to their own handlers.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            int i = 0;

            for (i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets.At(i).GetIsActive() == true)
                {
                    pListReelSets.At(i).EndPaylineCycle();
                    (pListReelSets.At(i) as HydraRoyalSeriesReelSet).ResetBackgroundSprites();
                }
            }

            pSprite_ScatterPay.SetFadeLevel(0.0f);
            pSprite_InitiatingSpin.SetFadeLevel(0.0f);
            pSprite_BonusPay.SetFadeLevel(0.0f);
            pSprite_WinOnLine.SetFadeLevel(0f);
            pSprite_WinOnLineFont.SetFadeLevel(0f);
            pSprite_PayDetailsFont.SetFadeLevel(0.0f);
            pSprite_PayDetailsCountFont.SetFadeLevel(0.0f);
            pSprite_PayDetailsSymbolFont.SetFadeLevel(0.0f);

            for (i = 0; i < (int)eProgressiveLevels.MAX; i++)
            {
                pSprites_ProgressiveAwardedLevel[i].SetFadeLevel(0.0f);
                pSprites_ProgressiveAwardedBackgrounds[i].SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Triggers on three or more counted bonus symbols across all reels of the appropriate set.
        /// How they are counted depends on the adjacency and one-per-reel hooks.
        /// </summary>
        protected virtual bool FreeSpinTriggerConditionsMet()
        {
            return GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet()) >= 3;
        }

        protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(int iSetID)
        {
            int numberOfBonusSymbolsPossible = 0;

            // Counting through reel iNumberOfReels covers every reel, because the helper's bound
            // is exclusive.
            numberOfBonusSymbolsPossible = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel((int)iSetID, iNumberOfReels);

            return numberOfBonusSymbolsPossible;
        }

        /// <summary>
        /// Sums bonus symbols on reels 0 to iCurReelID - 1. In adjacent mode it stops once the
        /// running total differs from the number of reels scanned, and the stopping reel's count is
        /// kept. Reel 0 with 1 and reel 1 with 0 returns 1; reel 0 with 0 returns 0 immediately.
        /// </summary>
        protected virtual int GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(int iSetID, int iCurReelID)
        {
            int numberOfBonusSymbolsPossible = 0;

            int reelIndex = 0;

            for (reelIndex = 0; reelIndex < iCurReelID; reelIndex++)
            {
                numberOfBonusSymbolsPossible += GetNumberOfBonusSymbolsOnReel((int)iSetID, reelIndex);
                if (GameDoesAdjacentBonusTriggers())
                {
                    if (reelIndex + 1 != numberOfBonusSymbolsPossible)
                    {
                        break;
                    }
                }
            }

            return numberOfBonusSymbolsPossible;
        }

        /// <summary>
        /// Builds one SPECIFIC_SYMBOLS line holding the bonus symbols to highlight. It is always
        /// stored on the bonus, but added to the reel set only when bNeedsToShowPaylineInfo is
        /// true, which the free-spins caller leaves false.
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> symbolArray = new PhantomArrayList<HydraSymbol>();
            HydraSymbol tempSymbol = null;
            int iCurSetID = iSetIDToQuery;

            int reelIndex = 0;
            int rowIndex = 0;
            int numberOfBonusSymbolsPossibleOnReelsIncludingCurrent = 0;

            WinningLineInfo tempLine = new WinningLineInfo();
            tempLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (reelIndex = 0; reelIndex < pListReelSets.At(iCurSetID).GetNumberOfReels(); reelIndex++)
            {
                // Counts through the reels before this one (the bound is exclusive). In adjacent
                // mode a reel's symbols count only if every earlier reel contributed exactly one.
                // For example, reel 2 qualifies when reels 0 and 1 total 2, and reel 0 always
                // qualifies.
                numberOfBonusSymbolsPossibleOnReelsIncludingCurrent = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonusThroughReel(iCurSetID, reelIndex);
                for (rowIndex = 1; rowIndex < (int)pListReelSets.At(iCurSetID).GetNumberOfVisibleRowsForReel(reelIndex) + 1; rowIndex++)
                {
                    tempSymbol = pListReelSets.At(iCurSetID).GetHydraSymbolImage(reelIndex, rowIndex);
                    if (tempSymbol.IsBonusSymbol())
                    {
                        if (!GameDoesAdjacentBonusTriggers() || numberOfBonusSymbolsPossibleOnReelsIncludingCurrent == reelIndex)
                        {
                            tempLine.AddSymbolOfInterest(reelIndex, rowIndex);
                            // The line's winning symbol ends up as the last bonus symbol added. If
                            // none qualify, the line keeps a count of 0 and no symbol.
                            tempLine.SetWinningHydraSymbol(tempSymbol);
                            symbolArray.Add(tempSymbol);
                        }
                    }
                }
            }

            tempLine.winningSymbolCount = symbolArray.Size();
            tempLine.SetSymbolsInPayline(symbolArray);
            // Fixed paybox colour for the bonus highlight, independent of payline colours.
            tempLine.payboxColor = new PhantomColor(0.99215686f, 0.54901963f, 0.0f, 1.0f);
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(iCurSetID).AddWinningLine(tempLine);
            }
            pBonusInfo.line = tempLine;
        }

        protected virtual int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
        {
            int numberOfBonusSymbolsOnReel = 0;

            int rowIndex = 0;

            // Row indices run from 1 to iNumberOfRows inclusive. When OneTriggerSymbolPerReelMax
            // is on, each reel counts at most 1.
            for (rowIndex = 1; rowIndex < iNumberOfRows + 1; rowIndex++)
            {
                HydraSymbol tempSym = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, rowIndex);
                if (tempSym.IsBonusSymbol())
                {
                    numberOfBonusSymbolsOnReel++;
                    if (OneTriggerSymbolPerReelMax())
                    {
                        break; // stop after the first bonus symbol on the reel.
                    }
                }
            }

            return numberOfBonusSymbolsOnReel;
        }

        /// <summary>
        /// Hook: when true, a reel contributes at most one bonus symbol to trigger counts.
        /// </summary>
        protected virtual bool OneTriggerSymbolPerReelMax()
        {
            return false;
        }

        /// <summary>
        /// Hook: when true, only bonus symbols on consecutive reels from reel 0 count toward a
        /// trigger.
        /// </summary>
        protected virtual bool GameDoesAdjacentBonusTriggers()
        {
            return false;
        }

        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            // In spoof mode a zero-credit "Trigger pays" line carrying the captured offset is
            // added first, so it is shown before the free-spin total line.
            if (DoesGameSpoofFreeSpinWinOffsetCountup())
            {
                WinningLineInfo spoofLine = new WinningLineInfo();
                spoofLine.creditsWon = 0;
                spoofLine.text = "Trigger pays " + PhantomUtil.GetAbbreviatedMoneyStringFromPennies(i64SpoofFreeSpinWinOffset, m_iBetPerLine >= 100);
                spoofLine.winningSymbolCount = 0;
                spoofLine.payboxColor = new PhantomColor(0.0f, 0.0f, 0.0f, 1.0f);
                spoofLine.SetSymbolsInPayline(new PhantomArrayList<HydraSymbol>());
                spoofLine.SetWinningHydraSymbol(line.GetWinningHydraSymbol());
                pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(spoofLine);
            }
            // The incoming line is turned into the free-spin total: credits are set to the
            // accumulated free-spin win and its symbol list and symbols of interest are emptied.
            line.creditsWon = m_i64FreeSpinWinAmount;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            line.winningSymbolCount = 0;
            line.symbolsOfInterest.Clear();
            line.SetSymbolsInPayline(new PhantomArrayList<HydraSymbol>());
            // Don't show the trigger coords.
            pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(line);
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            // A retrigger is queued only when trigger conditions are met during free spins.
            // Setting bHasRetriggered here suppresses the tally in the post-pay step of the same
            // spin.
            if (FreeSpinTriggerConditionsMet() == true && IsDoingFreeSpins == true)
            {
                bHasRetriggered = true;
                AddRetriggerBonusToQueue(theQueue);
            }
            if (DoesGameHaveProgressivePayout())
            {
                // Progressive games queue one progressive bonus per qualifying payline, before the
                // normal pay.
                PhantomArrayList<WinningLineInfo> winnersArray = GetPaylinesAwardingProgressivePays();
                for (int i = 0; i < winnersArray.Size(); i++)
                {
                    AddProgressiveBonusToQueue(theQueue, winnersArray.At(i));
                }
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // A trigger outside free spins queues the free-spins bonus followed by a payout event
            // that has all three payout kinds switched off.
            if (FreeSpinTriggerConditionsMet() == true && IsDoingFreeSpins == false)
            {
                AddFreeSpinsBonusToQueue(theQueue);
                AddPostPayFreeSpinPayoutEventToQueue(theQueue);
            }
            // On the last free spin (zero remaining) without a retrigger, the tally runs first and
            // then the winning lines are cleared.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && bHasRetriggered == false)
            {
                AddTallyBonusToQueue(theQueue);
                AddClearFSWinningLinesBonusToQueue(theQueue);
            }
        }

        protected virtual void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The click-to-continue step goes into this bonus's own task queue, which
            // m_bUsePayoutTaskQueue enables. The spin count comes from the math model's table for
            // the counted trigger symbols.
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = true;
            tempBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            tempBonus.iUniqueID = (int)UniqueBonusTypes.FREE_SPINS;
            tempBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus((int)tempBonus.iUniqueID);
            tempBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus((int)tempBonus.iUniqueID);
            tempBonus.m_bUsePayoutTaskQueue = true;
            tempBonus.iFreeSpinCount = GetNumberOfFreeSpinsAwarded((int)GetAppropriateReelSet());
            tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddClickToContinueBonusToFreeSpinsQueue(tempBonus.m_TaskQueue);
            SetWinningLinesForBonus(tempBonus, GetAppropriateReelSet());
            AddBonusToQueue(tempBonus, theQueue);
        }

        protected virtual void AddPostPayFreeSpinPayoutEventToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // A PAYOUT task with every payout flag false, queued right after the free-spins bonus.
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.eTaskType = BonusRoundTasks.PAYOUT;
            tempBonus.bAddPaylinePayoutsEvent = false;
            tempBonus.bAddScatterPayoutsEvent = false;
            tempBonus.bAddBonusOnlyPayoutEvent = false;
            AddBonusToQueue(tempBonus, theQueue);
        }

        protected virtual void AddClickToContinueBonusToFreeSpinsQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = (int)UniqueBonusTypes.FS_CLICK_TO_CONTINUE;
            tempBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus((int)tempBonus.iUniqueID);
            tempBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus((int)tempBonus.iUniqueID);
            tempBonus.m_bUsePayoutTaskQueue = false;
            tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(tempBonus, theQueue);
        }

        protected virtual void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Shows triggered text, and its timings come from the FS_RETRIGGER entries. The added
            // spins are applied in InitFSRetrigger.
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = true;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = (int)UniqueBonusTypes.FS_RETRIGGER;
            tempBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus((int)tempBonus.iUniqueID);
            tempBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus((int)tempBonus.iUniqueID);
            tempBonus.m_bUsePayoutTaskQueue = false;
            tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(tempBonus, theQueue);
        }

        protected virtual void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = (int)UniqueBonusTypes.FS_TALLY;
            tempBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus((int)tempBonus.iUniqueID);
            tempBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus((int)tempBonus.iUniqueID);
            tempBonus.m_bUsePayoutTaskQueue = false;
            tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(tempBonus, theQueue);
        }

        protected virtual void AddClearFSWinningLinesBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Both timings are fixed at zero rather than read from the timing tables; the lines
            // are cleared as soon as InitBonus runs.
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = (int)UniqueBonusTypes.FS_CLEAR_WINNING_LINES;
            tempBonus.fTimeToShowTriggered = 0.0f;
            tempBonus.fTimeToTransitionOutOf = 0.0f;
            tempBonus.m_bUsePayoutTaskQueue = false;
            tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(tempBonus, theQueue);
        }

        protected virtual float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            // FREE_SPINS holds its triggered display for 3000. Every free-spin sub-bonus uses 10.
            // Any other ID uses 10 when insta-spins are on and 3000 otherwise.
            switch (iBonusID)
            {
                case (int)UniqueBonusTypes.FREE_SPINS:
                    return 3000.0f;

                case (int)UniqueBonusTypes.FS_RETRIGGER:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_CLICK_TO_CONTINUE:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_TALLY:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_CLEAR_WINNING_LINES:
                    return 10.0f;

                default:
                    return (bInstaSpinsEnabled) ? 10.0f : 3000.0f;
            }
        }

        protected virtual float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            // Every listed bonus transitions out in 10. Unlisted IDs follow the same insta-spins
            // rule as the show time.
            switch (iBonusID)
            {
                case (int)UniqueBonusTypes.FREE_SPINS:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_RETRIGGER:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_CLICK_TO_CONTINUE:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_TALLY:
                    return 10.0f;

                case (int)UniqueBonusTypes.FS_CLEAR_WINNING_LINES:
                    return 10.0f;

                default:
                    return (bInstaSpinsEnabled) ? 10.0f : 3000.0f;
            }
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 10f;
        }

        public override void InitBonus()
        {
            // Runs after the base init for the bonus on top of the stack. CLEAR_WINNING_LINES and
            // PROGRESSIVE complete within this call; the other listed IDs finish later in
            // UpdateBonus.
            base.InitBonus();

            switch ((int)GetCurrentBonusID())
            {
                case (int)UniqueBonusTypes.FS_CLICK_TO_CONTINUE:
                    InitFSClickToContinue();
                    break;

                case (int)UniqueBonusTypes.FS_RETRIGGER:
                    InitFSRetrigger();
                    break;

                case (int)UniqueBonusTypes.FS_TALLY:
                    InitFSTallyBonus();
                    break;

                case (int)UniqueBonusTypes.FS_CLEAR_WINNING_LINES:
                    ClearWinningLines();
                    ClearWinningLinesOnActiveSets();
                    CheckPayoutStatus();
                    break;

                case (int)HydraRoyalSeriesSlotGame.UniqueBonusTypes.PROGRESSIVE:
                    InitProgressivePayBonus();
                    break;
            }
        }

        protected virtual void InitProgressivePayBonus()
        {
            // The bonus being initialised is the last entry on m_CurrentBonusStack. Its line
            // carries the symbols used to pick the level, which must be a valid index into the
            // progressive arrays.
            BonusInformation bonus = m_CurrentBonusStack.Last();
            WinningLineInfo line = bonus.line;
            int progressiveIndex = GetProgressiveAwardLevelFromWinningLineInfo(line);
            // The payout is read before the reset, so the award uses the pre-reset amount. For
            // example, base 500 at 2 per line pays 1000, and then the level returns to its
            // math-model reset value.
            m_i64BonusWinAmount = GetProgressivePayout(progressiveIndex);
            ResetProgressiveAwardValue(progressiveIndex);
            CheckPayoutStatus();
        }

        protected virtual void InitFSClickToContinue()
        {
            // The flag starts true and the timer queue is emptied, so the first phase the update
            // flips to is the awarded-count display. The tile for m_iNumberOfFreeSpins is chosen
            // now.
            bIsDisplayingTouchToStart = true;
            pSprite_TouchToStartTimer.ClearActionsQueue();
            pSprite_FreeSpinsAwardedNumbers.ClearActionsQueue();
            pSprite_FreeSpinsAwarded.ClearActionsQueue();
            pSprite_TouchToStart.ClearActionsQueue();
            pSprite_FreeSpinsAwardedNumbers.SetCurrentTile(GetFreeSpinsAwardedTile((int)m_iNumberOfFreeSpins));
            pSprite_BonusTriggered.SetFadeLevel(0);
        }

        protected virtual void InitFSRetrigger()
        {
            // The retrigger sprites are shown immediately, and the added spins are applied now
            // rather than when the display ends. The timer runs 3000 (10 with insta-spins) before
            // UpdateFSRetrigger hides them.
            float timeNow = PhantomUtil.PhantomGetTimeMS();
            assetMap_RoyalSeries.pSample_BONUS_TRIGGERED.Play();
            pSprite_RetriggerAwardedNumbers.ClearActionsQueue();
            pSprite_RetriggerAwarded.ClearActionsQueue();
            pSprite_RetriggerAwardedNumbers.SetFadeLevel(1);
            pSprite_RetriggerAwarded.SetFadeLevel(1);
            pSprite_RetriggerAwardedNumbers.SetCurrentTile(GetFreeSpinsAwardedTile((int)GetNumberOfRetriggerSpinsAwarded()));
            pSprite_DummyTimer.QueueDummyAction(timeNow, (bInstaSpinsEnabled) ? 10.0f : 3000.0f);
            AdjustNumberOfFreeSpins((int)GetNumberOfRetriggerSpinsAwarded(), true);
        }

        protected virtual void InitFSTallyBonus()
        {
            float timeNow = PhantomUtil.PhantomGetTimeMS();

            // Payline cycling ends first so no line labels remain under the tally.
            EndPaylineCycling();
            pSprite_CreditsAwarded.ClearActionsQueue();
            pSprite_CreditsAwardedFont.ClearActionsQueue();
            pSprite_BlackBox.ClearActionsQueue();
            // The total shown includes the trigger offset. For example, 1200 won in free spins
            // plus a 300 offset displays the abbreviated form of 1500.
            pSprite_CreditsAwardedFont.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(m_i64FreeSpinWinAmount + iFreeSpinWinOffset, m_iBetPerLine >= 100));
            pSprite_CreditsAwarded.SetFadeLevel(1.0f);
            pSprite_CreditsAwardedFont.SetFadeLevel(1.0f);
            pSprite_BlackBox.SetFadeLevel(0.7f);
            // The tally stays up for 4000, or 10 with insta-spins, before UpdateFSTallyBonus
            // clears it.
            pSprite_DummyTimer.QueueDummyAction(timeNow, (bInstaSpinsEnabled) ? 10.0f : 4000.0f);
        }

        public override void InitFreeSpinsTriggered()
        {
            // In spoof mode the offset is set here and copied into i64SpoofFreeSpinWinOffset
            // instead of running the base trigger setup.
            if (DoesGameSpoofFreeSpinWinOffsetCountup())
            {
                SetFreeSpinWinOffset();
                i64SpoofFreeSpinWinOffset = iFreeSpinWinOffset;
            }
            else
            {
                base.InitFreeSpinsTriggered();
            }
            // The meters are suppressed and line cycling ends so the reels are clear for the
            // triggered sprite. The landed counter restarts from zero.
            bShouldDisplayProgressives = false;
            EndPaylineCycling();
            iNumberOfBonusSymbolsLanded = 0;
            assetMap_RoyalSeries.pSample_BONUS_TRIGGERED.Play();
            pSprite_BonusTriggered.SetFadeLevel(1);
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();
            // Dispatches per-frame work for the timed sub-bonuses. All other IDs need nothing
            // here.
            switch ((int)GetCurrentBonusID())
            {
                case (int)UniqueBonusTypes.FS_CLICK_TO_CONTINUE:
                    UpdateFSClickToContinue();
                    break;

                case (int)UniqueBonusTypes.FS_RETRIGGER:
                    UpdateFSRetrigger();
                    break;

                case (int)UniqueBonusTypes.FS_TALLY:
                    UpdateFSTallyBonus();
                    break;

                default:
                    break;
            }
        }

        protected virtual void UpdateFSClickToContinue()
        {
            // Each time the timer expires, the prompt and the awarded count swap visibility and a
            // new 1500 phase (10 with insta-spins) is queued, giving a blinking alternation.
            if (pSprite_TouchToStartTimer.ActionsComplete())
            {
                if (bIsDisplayingTouchToStart)
                {
                    pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(1);
                    pSprite_FreeSpinsAwarded.SetFadeLevel(1);
                    pSprite_TouchToStart.SetFadeLevel(0);
                    bIsDisplayingTouchToStart = false;
                }
                else
                {
                    pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(0);
                    pSprite_FreeSpinsAwarded.SetFadeLevel(0);
                    pSprite_TouchToStart.SetFadeLevel(1);
                    bIsDisplayingTouchToStart = true;
                }
                float now = PhantomUtil.PhantomGetTimeMS();
                pSprite_TouchToStartTimer.QueueDummyAction(now, (bInstaSpinsEnabled) ? 10.0f : 1500.0f);
            }
            // A mouse-button release, or insta-spins, ends the step: all three sprites are hidden,
            // the flag is restored for next time, and the payout continues. With insta-spins on,
            // this happens on the first update.
            if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
            {
                bIsDisplayingTouchToStart = true;
                pSprite_TouchToStartTimer.ClearActionsQueue();
                pSprite_FreeSpinsAwardedNumbers.ClearActionsQueue();
                pSprite_FreeSpinsAwarded.ClearActionsQueue();
                pSprite_TouchToStart.ClearActionsQueue();
                pSprite_FreeSpinsAwardedNumbers.SetFadeLevel(0);
                pSprite_FreeSpinsAwarded.SetFadeLevel(0);
                pSprite_TouchToStart.SetFadeLevel(0);
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSRetrigger()
        {
            // Waits for the dummy timer from InitFSRetrigger, then hides the retrigger sprites and
            // continues.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                pSprite_RetriggerAwardedNumbers.SetFadeLevel(0);
                pSprite_RetriggerAwarded.SetFadeLevel(0);
                CheckPayoutStatus();
            }
        }

        protected virtual void UpdateFSTallyBonus()
        {
            // After the timer expires the tally is hidden and bJustTransitionedOutOfFS is set, so
            // the lines shown next use the trigger and bonus pay labels.
            if (pSprite_DummyTimer.ActionsComplete())
            {
                pSprite_CreditsAwardedFont.SetFadeLevel(0.0f);
                pSprite_CreditsAwarded.SetFadeLevel(0.0f);
                pSprite_BlackBox.SetFadeLevel(0.0f);
                bJustTransitionedOutOfFS = true;
                bShouldDisplayProgressives = false;
                CheckPayoutStatus();
            }
        }

        protected virtual int GetFreeSpinsAwardedTile(int numOfFreeSpins)
        {
            // Maps an award count to a tile: 15 to 0, 30 to 1, 50 to 2. Any other count returns
            // -1.
            switch (numOfFreeSpins)
            {
                case 15:
                    return 0;

                case 30:
                    return 1;

                case 50:
                    return 2;

                default:
                    break;
            }

            return -1;
        }

        protected virtual int GetNumberOfFreeSpinsAwarded(int iSetID)
        {
            int numberOfBonusSymbolsThatWillTrigger = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(iSetID);

            // The math model turns the counted trigger symbols into the initial spin count.
            return mathModel.GetNumberOfInitialFreeSpins(numberOfBonusSymbolsThatWillTrigger);
        }

        protected virtual int GetNumberOfRetriggerSpinsAwarded()
        {
            // Retriggers use the same initial-spins table as a fresh trigger, based on the symbols
            // now on the appropriate set.
            int numberOfBonusSymbolsThatWillTrigger = GetNumberOfBonusSymbolsOnReelsThatWillTriggerBonus(GetAppropriateReelSet());

            return mathModel.GetNumberOfInitialFreeSpins(numberOfBonusSymbolsThatWillTrigger);
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            // The normal game layers are drawn over the base bonus rendering, so the reels and
            // overlay sprites remain visible during bonuses.
            RenderGameLayers();
        }

        protected virtual int GetAppropriateReelSet()
        {
            // Always the MAIN ID, which other code uses directly as the index into pListReelSets.
            int tempSetId = (int)eHydraSetIDs.MAIN;

            return tempSetId;
        }

        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine tmpEvent = e as SlotEventShowWinningLine;
            // Progressive award sprites are hidden first, so only the line currently shown can
            // raise one.
            for (int i = 0; i < (int)eProgressiveLevels.MAX; i++)
            {
                pSprites_ProgressiveAwardedLevel[i].SetFadeLevel(0.0f);
                pSprites_ProgressiveAwardedBackgrounds[i].SetFadeLevel(0.0f);
            }
            int paylineIndex = tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).paylineIndex;
            long creditsWon = tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).creditsWon;
            HydraSymbol winningHydraSymbol = tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).GetWinningHydraSymbol();
            int winningSymbol = tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).GetWinningSymbol();
            int winningSymbolCount = tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).winningSymbolCount;
            int iBoostMultiplier = tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).iPaylineMultiplier;
            // A non-negative index is a real payline. The label shows it 1-based, so index 4 reads
            // "5", together with the symbol count, symbol text and pay text on rect 32.
            if (paylineIndex >= 0)
            {
                pSprite_ScatterPay.SetFadeLevel(0.0f);
                pSprite_InitiatingSpin.SetFadeLevel(0.0f);
                pSprite_BonusPay.SetFadeLevel(0.0f);
                pSprite_WinOnLine.SetFadeLevel(1f);
                pSprite_WinOnLineFont.SetFadeLevel(1f);
                pSprite_WinOnLineFont.SetText((paylineIndex + 1).ToString());
                pSprite_PayDetailsCountFont.SetFadeLevel(1.0f);
                pSprite_PayDetailsCountFont.SetText(winningSymbolCount.ToString());
                pSprite_PayDetailsSymbolFont.SetFadeLevel(1.0f);
                pSprite_PayDetailsSymbolFont.SetText(GetSymbolsStringRepresentation((int)winningSymbol));
                pSprite_PayDetailsFont.SetFadeLevel(1.0f);
                pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(32).Center());
                pSprite_PayDetailsFont.SetText(GetLinePayTextForPayline(paylineIndex, creditsWon, iBoostMultiplier, winningSymbol, winningSymbolCount));
                if (iBoostMultiplier == 1)
                {
                    pSprite_PayDetailsFont.SetMidPositionXY(pList_RoyalBaseCoords.At(32).Center().x, pList_RoyalBaseCoords.At(32).Center().y);
                }
            }
            else
            {
                // Non-payline wins use the scatter symbol hook. With the default of -1, the pay
                // text is not refreshed in the branches below and keeps its previous content.
                winningSymbol = GetScatterPaySymbol();
                if (DoesGameHaveProgressivePayout())
                {
                    // An eligible symbol shows its level's award sprites and the amount on rect
                    // 35. This path needs a non-null winning symbol and an overridden eligibility
                    // check.
                    if (IsSymbolEligibleForProgressive(winningHydraSymbol.GetIndex()) == true)
                    {
                        int usedProgressive = GetProgressiveAwardLevelFromWinningLineInfo(tmpEvent.winningLines.At(tmpEvent.currentShowingIndex));
                        pSprites_ProgressiveAwardedLevel[usedProgressive].SetFadeLevel(1.0f);
                        pSprites_ProgressiveAwardedBackgrounds[usedProgressive].SetFadeLevel(1.0f);
                        pSprite_WinOnLine.SetFadeLevel(0.0f);
                        pSprite_WinOnLineFont.SetFadeLevel(0.0f);
                        pSprite_ScatterPay.SetFadeLevel(0.0f);
                        pSprite_InitiatingSpin.SetFadeLevel(0.0f);
                        pSprite_BonusPay.SetFadeLevel(0.0f);
                        pSprite_PayDetailsCountFont.SetFadeLevel(0.0f);
                        pSprite_PayDetailsSymbolFont.SetFadeLevel(0.0f);
                        pSprite_PayDetailsFont.SetFadeLevel(1.0f);
                        pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(35).Center());
                        pSprite_PayDetailsFont.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, m_iBetPerLine >= 100));
                    }
                    else
                    {
                        pSprite_WinOnLine.SetFadeLevel(0f);
                        pSprite_WinOnLineFont.SetFadeLevel(0f);
                        pSprite_PayDetailsFont.SetFadeLevel(1.0f);
                        pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(32).Center());
                        if (winningSymbol != -1)
                        {
                            pSprite_PayDetailsFont.SetText(GetLinePayTextForPayline(paylineIndex, creditsWon, iBoostMultiplier, winningSymbol, winningSymbolCount));
                        }
                        // Right after the tally, the free-spin total line shows the
                        // initiating-spin label, while bonus-symbol lines show the bonus pay
                        // label; other line types raise neither. Count and symbol text are hidden
                        // and the amount moves to rect 35.
                        if (bJustTransitionedOutOfFS)
                        {
                            if (tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).winningLineType == WinningLineTypes.FREE_SPINS_WIN)
                            {
                                pSprite_InitiatingSpin.SetFadeLevel(1.0f);
                                pSprite_BonusPay.SetFadeLevel(0.0f);
                                // For the free-spins total line after the tally, only the trigger
                                // offset is shown.
                                creditsWon = iFreeSpinWinOffset;
                            }
                            else if (tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                            {
                                pSprite_BonusPay.SetFadeLevel(1.0f);
                                pSprite_InitiatingSpin.SetFadeLevel(0.0f);
                            }
                            pSprite_ScatterPay.SetFadeLevel(0.0f);
                            pSprite_PayDetailsCountFont.SetFadeLevel(0.0f);
                            pSprite_PayDetailsSymbolFont.SetFadeLevel(0.0f);
                            pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(35).Center());
                            pSprite_PayDetailsFont.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, m_iBetPerLine >= 100));
                        }
                        else
                        {
                            // Outside the post-tally window, a scatter win shows the scatter pay
                            // label with its count and symbol text.
                            pSprite_InitiatingSpin.SetFadeLevel(0.0f);
                            pSprite_BonusPay.SetFadeLevel(0.0f);
                            pSprite_ScatterPay.SetFadeLevel(1.0f);
                            pSprite_PayDetailsCountFont.SetFadeLevel(1.0f);
                            pSprite_PayDetailsCountFont.SetText(winningSymbolCount.ToString());
                            pSprite_PayDetailsSymbolFont.SetFadeLevel(1.0f);
                            pSprite_PayDetailsSymbolFont.SetText(GetSymbolsStringRepresentation((int)winningSymbol));
                        }
                    }
                }
                else
                {
                    // Games without progressives take the same display steps as the non-eligible
                    // branch above.
                    pSprite_WinOnLine.SetFadeLevel(0f);
                    pSprite_WinOnLineFont.SetFadeLevel(0f);
                    pSprite_PayDetailsFont.SetFadeLevel(1.0f);
                    pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(32).Center());
                    if (winningSymbol != -1)
                    {
                        pSprite_PayDetailsFont.SetText(GetLinePayTextForPayline(paylineIndex, creditsWon, iBoostMultiplier, winningSymbol, winningSymbolCount));
                    }
                    if (bJustTransitionedOutOfFS)
                    {
                        if (tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).winningLineType == WinningLineTypes.FREE_SPINS_WIN)
                        {
                            pSprite_InitiatingSpin.SetFadeLevel(1.0f);
                            pSprite_BonusPay.SetFadeLevel(0.0f);
                            creditsWon = iFreeSpinWinOffset;
                        }
                        else if (tmpEvent.winningLines.At(tmpEvent.currentShowingIndex).winningLineType == WinningLineTypes.SPECIFIC_SYMBOLS)
                        {
                            pSprite_BonusPay.SetFadeLevel(1.0f);
                            pSprite_InitiatingSpin.SetFadeLevel(0.0f);
                        }
                        pSprite_ScatterPay.SetFadeLevel(0.0f);
                        pSprite_PayDetailsCountFont.SetFadeLevel(0.0f);
                        pSprite_PayDetailsSymbolFont.SetFadeLevel(0.0f);
                        pSprite_PayDetailsFont.SetMidPosition(pList_RoyalBaseCoords.At(35).Center());
                        pSprite_PayDetailsFont.SetText(PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, m_iBetPerLine >= 100));
                    }
                    else
                    {
                        pSprite_InitiatingSpin.SetFadeLevel(0.0f);
                        pSprite_BonusPay.SetFadeLevel(0.0f);
                        pSprite_ScatterPay.SetFadeLevel(1.0f);
                        pSprite_PayDetailsCountFont.SetFadeLevel(1.0f);
                        pSprite_PayDetailsCountFont.SetText(winningSymbolCount.ToString());
                        pSprite_PayDetailsSymbolFont.SetFadeLevel(1.0f);
                        pSprite_PayDetailsSymbolFont.SetText(GetSymbolsStringRepresentation((int)winningSymbol));
                    }
                }
            }
        }

        /// <summary>
        /// Hook for the symbol used to describe non-payline wins; -1 means there is none.
        /// </summary>
        protected virtual int GetScatterPaySymbol()
        {
            return -1;
        }

        protected virtual void HandleClearWinningLine(SlotEvent e)
        {
            EndPaylineCycling();
        }

        /// <summary>
        /// With a multiplier above 1 the base amount is recovered by integer division. For example,
        /// 600 at ×3 reads " PAYS 200 X 3 = 600" with amounts abbreviated, and 700 at ×3 gives a
        /// base of 233. A multiplier of 1 or less reads " PAYS 600".
        /// </summary>
        public string GetLinePayTextForPayline(int iPaylineIndex, long creditsWon, int iPaylineMultiplier, int iWinningSymbol, int iWinningSymbolCount)
        {
            string strToReturn = string.Empty;
            string strMultiplierText = string.Empty;
            if (iPaylineMultiplier > 1)
            {
                strMultiplierText = PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon / iPaylineMultiplier, m_iBetPerLine >= 100) + " X "
                                  + iPaylineMultiplier.ToString() + " = ";
            }
            strToReturn = " PAYS " + strMultiplierText +
                                     PhantomUtil.GetAbbreviatedMoneyStringFromPennies(creditsWon, m_iBetPerLine >= 100);
            return strToReturn;
        }

        /// <summary>
        /// Hook for the symbol name in the pay details; the default shows nothing.
        /// </summary>
        protected virtual string GetSymbolsStringRepresentation(int iSymbolInput)
        {
            return string.Empty;
        }

        /// <summary>
        /// Hook that turns on all progressive behaviour: seeding, meters, queueing and award
        /// display.
        /// </summary>
        protected virtual bool DoesGameHaveProgressivePayout()
        {
            return false;
        }

        protected PhantomArrayList<WinningLineInfo> GetPaylinesAwardingProgressivePays()
        {
            WinningLineInfo tempLine = null;
            WinningLineInfo progLine = null;
            PhantomArrayList<WinningLineInfo> winningLines = new PhantomArrayList<WinningLineInfo>();
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());
            // Evaluates the appropriate set's current symbols as dummy paylines at the current
            // bet, then keeps only lines that can award a progressive.
            PhantomArrayList<WinningLineInfo> array = reelSet.GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
            for (int i = 0; i < array.Size(); i++)
            {
                tempLine = array.At(i);
                if (IsProgressivePossibleOnPayline(tempLine))
                {
                    // Takes the row that the payline's shape lists at position 4, which is the
                    // fifth reel, and reads the symbol on the last reel at that row.
                    int bottomRowIndex = pPaylineConfigData.GetPaylineShapes()[tempLine.paylineIndex][4];
                    HydraSymbol bottomSymbol = reelSet.GetHydraSymbolImage(reelSet.GetNumberOfReels() - 1, bottomRowIndex);
                    if (IsSymbolEligibleForProgressive(bottomSymbol.GetIndex()))
                    {
                        progLine = tempLine.Clone();
                        // The clone is promoted to a full-length win. For example, a four-symbol
                        // line led by a wild becomes a count of 5. The last-reel symbol is
                        // appended when the list is short and becomes the winning symbol.
                        progLine.winningSymbolCount = reelSet.GetNumberOfReels();
                        PhantomArrayList<HydraSymbol> temporarySymbolList = tempLine.GetSymbolsInPayline();
                        if (temporarySymbolList.Size() < reelSet.GetNumberOfReels())
                        {
                            temporarySymbolList.Add(bottomSymbol);
                            progLine.SetSymbolsInPayline(temporarySymbolList);
                        }
                        progLine.SetWinningHydraSymbol(bottomSymbol);
                        winningLines.Add(progLine);
                    }
                }
            }
            return (winningLines);
        }

        protected virtual bool IsSymbolEligibleForProgressive(int iSymbolImageIndex)
        {
            // Throws NotImplementedException unless a subclass overrides it. Every progressive
            // path, including IsProgressivePossibleOnPayline, calls it.
            throw new System.NotImplementedException("Please override IsSymbolEligibleForProgressive in your child class that has progressive pays");
        }

        private bool IsProgressivePossibleOnPayline(WinningLineInfo payline)
        {
            // Qualifies on five of an eligible symbol, or four when the winning symbol is wild.
            // Four of a non-wild symbol returns false.
            return ((IsSymbolEligibleForProgressive(payline.GetWinningSymbol()) &&
                    (payline.winningSymbolCount == 5 || (payline.winningSymbolCount == 4 && payline.GetWinningHydraSymbol().SymbolIsWild()))));
        }

        private void AddProgressiveBonusToQueue(PhantomArrayList<BonusInformation> theQueue, WinningLineInfo paylineWithProgressiveWin)
        {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = (int)UniqueBonusTypes.PROGRESSIVE;
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = true;
            tempBonus.fTimeToShowTriggered = 0;
            tempBonus.fTimeToTransitionOutOf = 0;
            tempBonus.m_bUsePayoutTaskQueue = true;
            // Marked as a BONUS line with zero show and transition times. Its symbols of interest
            // are every (reel, row) pair of the payline shape.
            tempBonus.line.winningLineType = WinningLineTypes.BONUS;
            tempBonus.line.winningSymbolCount = paylineWithProgressiveWin.winningSymbolCount;
            tempBonus.line.payboxColor = paylineWithProgressiveWin.payboxColor;
            tempBonus.line.SetWinningHydraSymbol(paylineWithProgressiveWin.GetWinningHydraSymbol());
            tempBonus.line.SetSymbolsInPayline(paylineWithProgressiveWin.GetSymbolsInPayline());
            tempBonus.line.winningSymbolTypes.Add(paylineWithProgressiveWin.GetWinningSymbol());
            int i;
            int[] paylineMatrix = pPaylineConfigData.GetPaylineShapes()[paylineWithProgressiveWin.paylineIndex];
            for (i = 0; i < paylineMatrix.Length; i++)
            {
                tempBonus.line.AddSymbolOfInterest(i, paylineMatrix[i]);
            }
            // The line is added to the reel set at queue time so it is highlighted with the other
            // winning lines.
            pListReelSets.At(GetAppropriateReelSet()).AddWinningLine(tempBonus.line);
            AddBonusToQueue(tempBonus, theQueue);
        }

        private long GetProgressivePayout(int iProgressiveLevel)
        {
            // Scales the level's base value by bet per line. For example, 25000 × 5 = 125000. The
            // product is computed as a long.
            return i64CurrentProgressiveValues[iProgressiveLevel] * m_iBetPerLine;
        }

        protected virtual int GetProgressiveAwardLevelFromWinningLineInfo(WinningLineInfo tempLine)
        {
            int i;
            // Picks the first non-wild symbol. An all-wild list falls back to the last symbol. An
            // empty list leaves tempSymbol null, and GetIndex would then throw.
            PhantomArrayList<HydraSymbol> array = tempLine.GetSymbolsInPayline();
            HydraSymbol tempSymbol = null;
            for (i = 0; i < array.Size(); i++)
            {
                tempSymbol = array.At(i);
                if (!tempSymbol.SymbolIsWild())
                {
                    break;
                }
            }
            return GetProgressiveAwardLevelFromSymbolIndex(tempSymbol.GetIndex());
        }

        protected virtual int GetProgressiveAwardLevelFromSymbolIndex(int iSymbolIndex)
        {
            // Hook mapping a symbol to a level index in Grand, Major, Minor order. The default -1
            // is not a valid array index.
            return -1;
        }

        private void ResetProgressiveAwardValue(int iProgressiveLevel)
        {
            // mathModel must be a HydraRoyalSeriesMathClass; otherwise the as-cast yields null and
            // the call throws.
            i64CurrentProgressiveValues[iProgressiveLevel] = (mathModel as HydraRoyalSeriesMathClass).GetProgressiveResetValue(iProgressiveLevel);
        }

        /// <summary>
        /// Hook: when true, the trigger offset is tracked separately and shown as its own "Trigger
        /// pays" line.
        /// </summary>
        protected virtual bool DoesGameSpoofFreeSpinWinOffsetCountup()
        {
            return false;
        }

        /// <summary>
        /// Hook passed to the celebration manager to make free-spin wins count up instantly.
        /// </summary>
        protected virtual bool DoesGameInstantlyCountUpFreeSpins()
        {
            return false;
        }

        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            if (!DoesGameSpoofFreeSpinWinOffsetCountup())
            {
                base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
            }
            else
            {
                // Spoof mode runs its own payout sequence. bDoBonusOnlyPayout is not consulted
                // here; only the payline and scatter payouts are optional.
                m_bPaidOutThisSpin = true;
                m_bDoingSkillStop = false;

                if (bDoPaylinePayouts == true)
                    DoPaylinePayouts();
                if (bDoScatterPayouts == true)
                    SetScatterPayout();

                if (SlotGame.CONFIG_AntiCheatEnabled)
                {
                    valueTracker_BetPerLine.DoComparisonOnValue(betPerLineTrackerHandle, m_iBetPerLine);
                    slotAnalytics.RecordIsSpinClean(betPerLineTrackerHandle.GetIsSecure());
                }

                long totalWinAmount = GetTotalWinAmount();
                // Unless the spin was submitted early, the payout is submitted together with the
                // post-spin results.
                if (!SubmitSpinEarly)
                {
                    SubmitPayout(totalWinAmount, SetupPostSpinResults(totalWinAmount));
                }

                if (!IsDoingFreeSpins)
                {
                    UpdateSessionStats(PaidForSpin());
                }

                // A losing free spin also moves to SHOWING_PAYOUTS and marks every line as shown
                // before HandleLosingSpin, so the free-spin sequence continues.
                if (totalWinAmount > 0)
                {
                    HandleWinningSpin(totalWinAmount);
                }
                else if (IsDoingFreeSpins)
                {
                    m_eGameState = GameStates.SHOWING_PAYOUTS;
                    m_bShownAllWinningPaylines = true;
                    HandleLosingSpin();
                }
                else
                {
                    HandleLosingSpin();
                }
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        public override void PlayWinningSymbolSound()
        {
            // The trigger sound replaces the normal winning-symbol sound whenever trigger
            // conditions are met, including during free spins.
            if (FreeSpinTriggerConditionsMet() == true)
            {
                assetMap_RoyalSeries.pSample_BONUS_TRIGGERED.Play();
            }
            else
            {
                base.PlayWinningSymbolSound();
            }
        }

        /// <summary>
        /// Overrides with an empty body, so no normal-spin calibration runs for these games.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
        }
    }
}

/*
 * Runs a five-reel, 40-line slot game in which a second overlay reel set lands dragon and castle
 * symbols each spin and then hands them down to the main reel set. A spin starts in
 * SpinActiveReels. HandleReelLandedEvent chains each reel's stop into the next, counts
 * left-adjacent dragons and drives anticipation. ClearOverlaysAndSetSymbolTypes copies the overlay
 * results onto the main reels. SetSlotToPayout adds the dragon scatter and free-spin bonus credit
 * lines before the base payout. Four dragons plus a castle start free spins whose multiplier, spin
 * count and bonus credits depend on the dragons' colours, and five dragons start a picture-pay
 * bonus; the bonus state machines step only when pSprite_GameTimer's queued actions are complete.
 */
using System.Collections.Generic;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Hydra.Blade;


namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
    /// <summary>
    /// Reel set IDs have fixed roles throughout: 0 is the base game, 1 is free spins, 2 is the base
    /// overlay and 3 is the free-spin overlay. The list order comes from the order of the
    /// InitReelSet and InitOverlayReelSet calls in InitReelSets, and GetAppropriateOverlayReelSet
    /// returns 3 in free spins and 2 otherwise.
    /// </summary>
    public class DragonsFireHDSlotGame : HydraBladeSlotGameHD
    {
        public DragonsFireHDAssetMap assetMap_DragonsFire;
        /// <summary>
        /// A white box that fills the screen once scaled up; both reel plate transitions fade it in
        /// and out to flash between the base and free-spin plates.
        /// </summary>
        protected PhantomSprite pSprite_WhiteScreen = new PhantomSprite();
        protected PhantomSprite pSprite_BGReelPlate;
        protected PhantomSprite pSprite_FSReelPlate;
        /// <summary>
        /// Holds one sprite per help screen composition; InitPaycharts adds each one as a paychart
        /// page in array order.
        /// </summary>
        protected PhantomSprite[] pSprite_Paycharts;
        protected PhantomSprite pSprite_Anticipation;
        protected PhantomSprite pSprite_TouchToStart;
        protected PhantomSprite pSprite_TopBonuses;
        protected PhantomSprite pSprite_TopBonusShine;
        /// <summary>
        /// Never given artwork here; GetGlobalReelframeScalingSprite returns it to the base class
        /// as the reel frame scaling sprite.
        /// </summary>
        protected PhantomSprite pSprite_DummyReelFrame = new PhantomSprite();
        protected PhantomSprite pSprite_BonusGuarantee;
        protected PhantomSprite pSprite_SmallBonusGuarantee;
        protected PhantomSprite pSprite_BonusTriggered = new PhantomSprite();
        protected PhantomSprite pSprite_ReelMultiplier;
        /// <summary>
        /// Never drawn, only updated in UpdateGameOverlayLayer; it serves as a timeline for delayed
        /// sounds and dummy waits, and its ActionsComplete result gates every bonus substate step.
        /// </summary>
        protected PhantomSprite pSprite_GameTimer = new PhantomSprite();
        protected PhantomSprite pSprite_Logo = new PhantomSprite();
        protected PhantomSprite pSprite_FiveReelsFrame;

        protected PhantomSprite pSprite_BonusFont_Multiplier = new PhantomSprite();
        protected PhantomSprite pSprite_BonusFont_Scatter = new PhantomSprite();
        protected PhantomSprite pSprite_BonusFont_Spins = new PhantomSprite();
        /// <summary>
        /// Four entries each, one per reel 0-3, because the free-spin trigger has four dragons;
        /// StartFreeSpinBonusAnimation gives these sprites their artwork.
        /// </summary>
        protected PhantomSprite[] pSprite_BottomBonusBoxes = new PhantomSprite[4];
        protected PhantomSprite[] pSprite_Fireworks = new PhantomSprite[4];

        /// <summary>
        /// Every duration below is in milliseconds and is added to PhantomGetTimeMS values when
        /// actions are queued.
        /// </summary>
        protected const float fAnticipationDuration = 2000f;
        protected const float fWhiteFadeDuration = 100f;
        protected const float fReelsTransitionDuration = 250f;
        protected const float fBonusTransOutDuration = 1000f;
        protected const float fBonusPayoutWaitDuration = 7000f;
        protected const float fLogoFadeDuration = 100f;
        protected const float fTopBonusesFadeDuration = 100f;
        /// <summary>
        /// The fireworks timing constants combine in StartFreeSpinBonusAnimation. Each dragon box
        /// starts 600 ms before its firework, the bonus text changes 650 ms into the firework, and
        /// the next box starts 800 ms before the current firework's estimated end.
        /// </summary>
        protected const float fFireworkRevealDuration = 650f;
        protected const float fFireworkStartTimeOffset = 600f;
        protected const float fSkipTrailingFirework = 800f;
        /// <summary>
        /// The guarantee values below set the big sprite centred on the reel frame (scale 1.8) and
        /// the small sprite shown on the bonus line (scale 0.25), which is visible for 1500 ms.
        /// </summary>
        protected const float fSymbolShadowOffset = 5f;
        protected const int iBonusGuaranteeMultiplier = 10;
        protected const float fBonusGuaranteeBigScale = 1.8f;
        protected const float fBonusGuaranteeSmallScale = 0.25f;
        protected const float fBonusGuaranteeDuration = 1500f;

        /// <summary>
        /// Stays true until an overlay reel without a dragon lands; after that, later dragons no
        /// longer raise iLandedDragonCount, so only an unbroken run from reel 0 counts.
        /// </summary>
        protected bool bLeftmostAdjacentDragon = true;
        /// <summary>
        /// Counts the overlay reels, from the left, that show a dragon in row 1. With 4 at reel 3
        /// the game plays anticipation, with 5 it queues the picture-pay bonus, and with 4 plus a
        /// castle on reel 4 it triggers free spins.
        /// </summary>
        protected int iLandedDragonCount = 0;
        /// <summary>
        /// Holds picture ID 0-2 when all five row-1 overlay symbols share the same exact ID, and -1
        /// otherwise; UpdateBonus reads it to start the picture pay transition.
        /// </summary>
        protected int iPictureDragonId = -1;
        /// <summary>
        /// Set by HandleReelLandedEvent when the castle lands after four dragons. It is read by
        /// AddPrePayBonusRoundsToQueue and GetNumberOfFreeSpinsAwarded, and cleared each spin.
        /// </summary>
        protected bool bFreeSpinsBonus = false;
        /// <summary>
        /// Free-spin awards filled by SetupFreeSpinExtraBonuses when free spins trigger.
        /// iFSBonusCredits is already multiplied by the bet per line. InitFSTransOut resets all
        /// three values.
        /// </summary>
        protected int iFSFreeSpins = 0;
        protected long iFSBonusCredits = 0;
        protected int iFSMultiplier = 1;
        /// <summary>
        /// The fifth-reel multiplier for the current spin, where 1 means none; DoScatterPayout sets
        /// it and ResetSpinBasedVariables puts it back to 1.
        /// </summary>
        protected int iFifthReelMultiplier = 1;

        //winstack
        private DragonsFireHDWinstackAssets pWinstackAssets;
        /// <summary>
        /// The winstack is drawn only in the base game; InitFSTransIn fades it out and
        /// UpdateFSTransOut fades it back in.
        /// </summary>
        private NewWinstack pNewWinstack;

        //bonus
        private int iBonusSubstate;

        //cheats
        private int[] iCheatReelButtonIdx = new int[5];
        /// <summary>
        /// Holds each reel's cheat choice as an index into the names array in CheatRefreshButtons;
        /// 0 means off, and SpinActiveReels then uses the normal reel stop.
        /// </summary>
        private int[] iCheatOverlayStops = new int[5];
        /// <summary>
        /// -1 means off, and 0-2 pick a dragon in the order Orange, Green, Purple shown by
        /// CheatRefreshButtons.
        /// </summary>
        private int iCheatMultiDragonId = -1;
        private int iCheatMultiDragonButtonIdx;
        /// <summary>
        /// -1 means off; any other value is the multiplier passed to the math model's multiplier
        /// cheat.
        /// </summary>
        private int iCheatMultiplierValue = -1;
        private int iCheatMultiplierButtonIdx;
        /// <summary>
        /// Index into the values array in CheatMultiplier; index 0 gives the off value -1.
        /// </summary>
        private int iCheatMultiplierIdx = 0;

        /// <summary>
        /// The 24 symbols are indexed by image ID and shared by all four reel sets.
        /// ResetSpinBasedVariables and DoScatterPayout toggle the scatter flag on these shared
        /// objects, so a change here shows on every set.
        /// </summary>
        public HydraSymbol[] pReelSymbols = new HydraSymbol[24];

  
        public DragonsFireHDSlotGame() : base()
        {

        }

        public override PhantomSample GetIntroMusic()
        {
            return assetMap_DragonsFire.pSample_Intro;
        }

        protected override void InitCoords()
        {
            base.InitCoords();
            // Base coordinate 0 covers the whole normalized screen.
            pList_HydraBaseCoords[0] = new PhantomRect(0f, 0f, 1f, 1f);

            PhantomRect reelFrameCoords = GetRectForReelFrame();
            // Clone keeps entry 0 as the full reel frame, because the same rect object is edited
            // in the next lines.
            pList_HydraBladeCoords[0] = reelFrameCoords.Clone();
            // Entry 1 becomes a zero-height rect on the frame's bottom edge; for example, a frame
            // with y 0.1 and h 0.7 gives y 0.8 and h 0.
            reelFrameCoords.y += reelFrameCoords.h;
            reelFrameCoords.h = 0f;
            pList_HydraBladeCoords[1] = reelFrameCoords;

            InitScalingVariables();
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Replaces whatever model the base class made. The loader must be attached before
            // InitMathVars reads it, and every later cast to DragonsFireHDMathModel depends on
            // this assignment.
            mathModel = new DragonsFireHDMathModel();
            mathModel.SetMathLoader(assetMap_DragonsFire.pMaths);
            mathModel.InitMathVars();
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The Dictionary indexer throws KeyNotFoundException if this bundle was not loaded, so
            // the game cannot build its asset map without it.
            assetMap_DragonsFire = new DragonsFireHDAssetMap(pLoadedBundles["DragonsFireHD.unity3d"], stageWidth, stageHeight);
        }

        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
            // Two payline colours from the shared 40-line configuration are overridden by
            // zero-based index after loading; colour channels are given as 0-255 values divided by
            // 255.
            pPaylineConfigData.GetPaylineColors()[37] = new PhantomColor(129f / 255f, 24f / 255f, 51f / 255f, 1f);
            pPaylineConfigData.GetPaylineColors()[39] = new PhantomColor(75f / 255f, 56f / 255f, 181f / 255f, 1f);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // All 40 lines are always bet, so the bet count equals the payline count.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            // The free-spin total is tagged as a BONUS line;
            // AddFreeSpinWinInfoToRelevantPaylineList applies this type, and HandleShowWinningLine
            // shows the small guarantee on BONUS lines.
            freeSpinsLineType = WinningLineTypes.BONUS;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // Built here rather than earlier because it needs both loaded asset maps.
            pWinstackAssets = new DragonsFireHDWinstackAssets(assetMap_HydraBase, assetMap_DragonsFire);
            pNewWinstack = new NewWinstack(pWinstackAssets, true);
            pNewWinstack.Reset(true);
            pNewWinstack.MiniSymbolSpacingFactor = 1.05f;
            pNewWinstack.MiniSymbolScale = 0.3f;
            pNewWinstack.BonusPaylineSymbolSearch = new SymbolsInPaylineSearch();

            // The mini symbols for image IDs 0, 4, 8 and 17 (the first symbol of each dragon group
            // and the castle) are swapped for dedicated winstack art. Each of them also gets a
            // 0.95 scale and half the normal spacing.
            PhantomSprite orangeDragon = PhantomSpriteFactory.CreateTextureSprite(assetMap_DragonsFire.pTexture_WinstackOrangeDragon);
            PhantomSprite greenDragon = PhantomSpriteFactory.CreateTextureSprite(assetMap_DragonsFire.pTexture_WinstackGreenDragon);
            PhantomSprite purpleDragon = PhantomSpriteFactory.CreateTextureSprite(assetMap_DragonsFire.pTexture_WinstackPurpleDragon);
            PhantomSprite castle = PhantomSpriteFactory.CreateTextureSprite(assetMap_DragonsFire.pTexture_WinstackCastle);

            pNewWinstack.AddSpriteReplacementForMiniSymbol(0, orangeDragon);
            pNewWinstack.AddSpriteReplacementForMiniSymbol(4, greenDragon);
            pNewWinstack.AddSpriteReplacementForMiniSymbol(8, purpleDragon);
            pNewWinstack.AddSpriteReplacementForMiniSymbol(17, castle);

            pNewWinstack.AddScaleOverrideForSymbolIndex(0, 0.95f);
            pNewWinstack.AddScaleOverrideForSymbolIndex(4, 0.95f);
            pNewWinstack.AddScaleOverrideForSymbolIndex(8, 0.95f);
            pNewWinstack.AddScaleOverrideForSymbolIndex(17, 0.95f);

            pNewWinstack.AddSpacingFactorOverrideForSymbolIndex(0, 0.5f);
            pNewWinstack.AddSpacingFactorOverrideForSymbolIndex(4, 0.5f);
            pNewWinstack.AddSpacingFactorOverrideForSymbolIndex(8, 0.5f);
            pNewWinstack.AddSpacingFactorOverrideForSymbolIndex(17, 0.5f);
        }

        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
            // Nulling these drawables leaves the reel plate entirely to the AE sprites drawn in
            // RenderReelPlateLayer.
            reelPlateDrawable = null;
            freeSpinReelPlateDrawable = null;
        }

        public override void InitPhantomSprites() //draw ordered sprite render
        {
            base.InitPhantomSprites();

            // The base plate starts fully visible (fade 1) and the free-spin plate hidden (the
            // default fade 0); the transitions cross-fade the two.
            pSprite_BGReelPlate = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_BGReelPlate, 1f);
            pSprite_FSReelPlate = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_FSReelPlate);

            pSprite_Logo.CreateFromPhantomTexture(assetMap_DragonsFire.pTexture_Winstack_Logo);
            pSprite_Logo.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(2));
            pSprite_Logo.SetFadeLevel(1f);

            pSprite_WhiteScreen.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
            pSprite_WhiteScreen.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            // A scale of 100 stretches the small box well past the screen edges, and it starts
            // transparent until a transition fades it in.
            pSprite_WhiteScreen.SetScale(100f);
            pSprite_WhiteScreen.SetFadeLevel(0f);

            pSprite_Paycharts = new PhantomSprite[assetMap_DragonsFire.ae_HelpScreens.Length];
            for (int i = 0; i < assetMap_DragonsFire.ae_HelpScreens.Length; i++)
            {
                pSprite_Paycharts[i] = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_HelpScreens[i], 1f);
            }

            pSprite_Anticipation = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_ReelAnticipation);
            // Centred on reel 4's rect, since GetRectForReel depends only on the reel index.
            pSprite_Anticipation.SetMidPosition(GetRectForReel(0, 4).Center());

            pSprite_BonusTriggered.CreateFromPhantomTexture(assetMap_DragonsFire.pTexture_BonusTriggered);
            pSprite_BonusTriggered.SetMidPosition(assetMap_DragonsFire.pCoords.GetRect(43).Center());
            pSprite_BonusTriggered.SetFadeLevel(0f);

            pSprite_TouchToStart = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_TouchToStart);
            pSprite_TopBonuses = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_TopBonus);
            pSprite_TopBonusShine = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_TopBonusShine);

            // The three bonus counters start empty and hidden. ShowFreeSpinBonusBoxes sets their
            // start values, StartFreeSpinBonusAnimation changes them as fireworks land, and each
            // one is limited to the width of its coordinate box.
            pSprite_BonusFont_Multiplier.CreateFromText("", assetMap_DragonsFire.pPayTallyFont);
            pSprite_BonusFont_Multiplier.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(53));
            pSprite_BonusFont_Multiplier.SetFadeLevel(0f);
            pSprite_BonusFont_Multiplier.SetDrawWithinWidth(assetMap_DragonsFire.pCoords.GetRect(53).w);

            pSprite_BonusFont_Scatter.CreateFromText("", assetMap_DragonsFire.pPayTallyFont);
            pSprite_BonusFont_Scatter.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(54));
            pSprite_BonusFont_Scatter.SetFadeLevel(0f);
            pSprite_BonusFont_Scatter.SetDrawWithinWidth(assetMap_DragonsFire.pCoords.GetRect(54).w);

            pSprite_BonusFont_Spins.CreateFromText("", assetMap_DragonsFire.pPayTallyFont);
            pSprite_BonusFont_Spins.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(55));
            pSprite_BonusFont_Spins.SetFadeLevel(0f);
            pSprite_BonusFont_Spins.SetDrawWithinWidth(assetMap_DragonsFire.pCoords.GetRect(55).w);

            // The bottom bonus boxes sit on coordinate rects 58-61 and have no artwork until
            // StartFreeSpinBonusAnimation creates it; the fireworks start centred on the screen.
            int[] fwRectIds = { 58, 59, 60, 61 };
            for (int i = 0; i < 4; i++)
            {
                pSprite_BottomBonusBoxes[i] = new PhantomSprite();
                pSprite_BottomBonusBoxes[i].SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(fwRectIds[i]));
                pSprite_BottomBonusBoxes[i].SetFadeLevel(0f);

                pSprite_Fireworks[i] = new PhantomSprite();
                pSprite_Fireworks[i].SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                pSprite_Fireworks[i].SetFadeLevel(0f);
            }

            // Both guarantee sprites use the same texture: the big one sits over the reel frame
            // centre, and the small one at coordinate point 14 for the bonus line display.
            pSprite_BonusGuarantee = new PhantomSprite();
            pSprite_BonusGuarantee.CreateFromPhantomTexture(pAssetMap_Blade.pTexture_BonusGuarantee);
            pSprite_BonusGuarantee.SetMidPosition(GetRectForReelFrame().Center());
            pSprite_BonusGuarantee.SetScale(fBonusGuaranteeBigScale);
            pSprite_BonusGuarantee.SetFadeLevel(0f);

            pSprite_SmallBonusGuarantee = new PhantomSprite();
            pSprite_SmallBonusGuarantee.CreateFromPhantomTexture(pAssetMap_Blade.pTexture_BonusGuarantee);
            pSprite_SmallBonusGuarantee.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(14));
            pSprite_SmallBonusGuarantee.SetScale(fBonusGuaranteeSmallScale);
            pSprite_SmallBonusGuarantee.SetFadeLevel(0f);

            pSprite_ReelMultiplier = new PhantomSprite();
            // Placed over row 4 of reel 4 in base set 0, where the multiplier symbol lands. This
            // needs InitReelSets to have built set 0 already, and SetMultiplierSymbolSprite
            // supplies the artwork each spin.
            HydraSlotReel pReel = pListReelSets.At(0).GetReel(4);
            pSprite_ReelMultiplier.SetMidPosition(pReel.GetSymbolMidPosition(4));
            pSprite_ReelMultiplier.SetFadeLevel(0f);

            pSprite_FiveReelsFrame = new PhantomSprite();
            // A particle frame that UpdateFSTransOut hides again; it is shown around the reels
            // during the transition out of free spins.
            pSprite_FiveReelsFrame.CreateFromParticleSystem(assetMap_DragonsFire.pParticle_Frames[3]);
            pSprite_FiveReelsFrame.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
            pSprite_FiveReelsFrame.SetFadeLevel(0f);
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            int i;
            HydraSymbol pSym;
            PhantomRect pSymCoords = assetMap_DragonsFire.pCoords.GetRect(15);
            // Each symbol's image ID equals its array index, and its size comes from coordinate
            // rect 15.
            for (i = 0; i < 24; ++i)
            {
                pSym = new HydraSymbol(i, assetMap_DragonsFire.pAnimTilemap_Symbols[i], pSymCoords.w, pSymCoords.h);
                // Only IDs 12-15 take pay tables from the math model. The rest get a five-entry
                // zero table, and dragon wins are instead added as extra lines by DoScatterPayout.
                if (i >= 12 && i <= 15) //dragon icons / scatter symbol
                    pSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                else
                    pSym.SetSymbolPay(new int[5]); //make sure this is initialized as all zeros
                pReelSymbols[i] = pSym;
            }
            // Symbol 15 is the one permanent scatter; the dragon symbols are flagged only for the
            // spin that pays them.
            pReelSymbols[15].SetIsScatterSymbol(true);
            pReelSymbols[15].SetScatterCountingBehavior(true);
        }

        protected override void InitReelSets()
        {
            // The math model's set indices match the reel set IDs, so the four Init calls below
            // must stay in ID order because each one appends to pListReelSets.
            int[][] pProbsForBaseReels = ((DragonsFireHDMathModel)mathModel).GetReelProbsForSet(0);
            int[][] pProbsForBaseOverlay = ((DragonsFireHDMathModel)mathModel).GetReelProbsForSet(2);
            int[][] pProbsForFreeSpinsReels = ((DragonsFireHDMathModel)mathModel).GetReelProbsForSet(1);
            int[][] pProbsForFreeSpinsOverlay = ((DragonsFireHDMathModel)mathModel).GetReelProbsForSet(3);

            InitReelSet(0, m_iBetPerLine, pReelSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pProbsForBaseReels);
            InitReelSet(1, m_iBetPerLine, pReelSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pProbsForFreeSpinsReels);
            InitOverlayReelSet(2, m_iBetPerLine, pReelSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pProbsForBaseOverlay);
            InitOverlayReelSet(3, m_iBetPerLine, pReelSymbols, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pProbsForFreeSpinsOverlay);

            //set the defaults
            pListReelSets.At(0).SetIsActive(true);
            // Only the base main set starts visible and active; both main sets broadcast line
            // info, while the overlays never do.
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetDoBroadcastLineInfo(true);
            pListReelSets.At(1).SetDoBroadcastLineInfo(true);
            // Each base overlay reel starts on the math model's empty position; the free-spin
            // overlay is not pre-positioned here.
            for (int i = 0; i < 5; i++) //offset for BG bonus
            {
                int setToPosition = ((DragonsFireHDMathModel)mathModel).GetReelEmptyPosition(2, i);
                pListReelSets.At(2).GetHydraSlotReel(i).SetReelPosition(setToPosition);
            }
        }

        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Main sets use the game's own reel set type, which does the picture pay work. They
            // report landings to HandleReelLandedEvent and get the payout multiplier from
            // GetMultiplierForPayout.
            DragonsFireHDReelSet pReelSet = new DragonsFireHDReelSet(assetMap_DragonsFire, pPoint_ReelframeMinCenter);
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetReelSetID(reelSetID);
            pReelSet.SetBetPerLine(m_iBetPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);
            for (int i = 0; i < 5; ++i)
            {
                // The same reel constructor arguments as the overlay sets, so main and overlay
                // reels share rects and row layout and the overlay can be copied cell by cell.
                HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(reelSetID, i), true);
                pReel.SetUseDirectSymbolSizeOption(true);
                pReelSet.Add(pReel);
            }
            // Converts 5 pixels into normalized padding; for example, a view width of 1000 gives
            // 0.005.
            PhantomPoint pPadding = new PhantomPoint(5.0f / assetMap_DragonsFire.viewWidth, 5.0f / assetMap_DragonsFire.viewHeight);
            DragonsFireHDPaylineRenderer pPlRenderer = new DragonsFireHDPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), m_fPaylineCycleRate * 0.4f,
                                                                                               pPoint_ReelframeMinCenter, assetMap_DragonsFire.pTexture_SymbolBaseShadow, assetMap_DragonsFire.pTexture_SymbolBaseOutline,
                                                                                                null, pPadding);
            pPlRenderer.SetShouldAllClonedSymbolsAnimate(true);
            pPlRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
            pReelSet.AttachPaylineRenderer(pPlRenderer);

            // Every set starts hidden and inactive; InitReelSets and ResetSpinBasedVariables
            // decide which sets run.
            pReelSet.SetIsActive(false);
            pReelSet.SetIsVisible(false);
            pReelSet.SetDoBroadcastLineInfo(false);
            pReelSet.Init();
            pListReelSets.Add(pReelSet);
        }

        public override void InitPaycharts()
        {
            //one long paychart, currently
            m_pPaychartObject = new HydraPaychart();
            // The paychart pages follow the order of the help screen compositions.
            for (int i = 0; i < pSprite_Paycharts.Length; i++)
                m_pPaychartObject.AddPaychartPageSprite(pSprite_Paycharts[i]);
        }

        public override void HandleShowPaycharts(SlotEvent e)
        {
            base.HandleShowPaycharts(e);
            // Each paychart handler runs the base behaviour first and then plays its matching help
            // sound.
            assetMap_HydraBase.pSample_help.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            base.HandleReturnToGamePaychart(e);
            assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_HydraBase.pSample_helpNext[1].Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_HydraBase.pSample_helpPrevious[1].Play();
        }

        public override void InitCelebrations()
        {
            // The celebration manager is built as the game's own type but set up through the blade
            // HD interface, so each setup call needs that cast.
            pSlotCelebrationManager = new DragonsFireHDSlotCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);

            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);

            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);

            // The first three coin samples serve as the three big-win tier sounds.
            PhantomSample[] pTierSounds = pAssetMap_Blade.pSample_Coins;
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds(pTierSounds[0], pTierSounds[1], pTierSounds[2]);

            // The free-spin loop, bang-up and stinger come from this game's asset map, not the
            // shared blade assets.
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_DragonsFire.pSample_FreeSpin_Loop, assetMap_DragonsFire.pSample_FreeSpin_Bangup, assetMap_DragonsFire.pSample_FreeSpin_Stinger);
        }

        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);
            HydraReelSet pReelSet = pListReelSets.At(reelSetID);
            // For five-reel sets only reel 4 counts as the last reel.
            bool bIsLastReel = reelID == pReelSet.GetNumberOfReels() - 1;

            // Each landing stops the next reel 250 ms later, so all four reel sets land strictly
            // left to right.
            if (!bIsLastReel)
            {
                pReelSet.StopReel(reelID + 1, fReelsTransitionDuration);
            }

            // Main sets only play the reel stop click; all dragon counting and anticipation
            // happens on overlay landings.
            if (reelSetID == 0 || reelSetID == 1) //base or free spins
            {
                pAssetMap_Blade.pSample_ReelStop.Play();
            }
            else
            {
                // Each overlay landing ends any anticipation sound started when the previous reel
                // landed.
                if (assetMap_DragonsFire.pSample_Anticipation.IsPlaying())
                    assetMap_DragonsFire.pSample_Anticipation.Stop();

                // A reel counts as a dragon when row 1 holds IDs 0-11 or 21-23. A castle (17) or
                // any other symbol clears bLeftmostAdjacentDragon.
                if (GetPictureDragonIdForReel(reelSetID, reelID) != -1) //dragon on last reel
                {
                    // Example: dragons on reels 0 and 1, a blank on reel 2 and a dragon on reel 3
                    // leave the count at 2, because the blank clears the adjacency flag.
                    if (bLeftmostAdjacentDragon)
                    {
                        iLandedDragonCount++;
                    }

                    // Anticipation plays only when reels 0-3 all showed dragons, so the fifth reel
                    // decides between a five-dragon bonus, a castle free-spin trigger or nothing.
                    if (reelID == 3 && iLandedDragonCount == 4)
                    {
                        //anticipation for fifth reel
                        m_bDoingAnticipation = true;
                        pSprite_Anticipation.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 0f);
                        pSprite_Anticipation.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                        StopStoryboardMusic(fReelsTransitionDuration);
                        assetMap_DragonsFire.pSample_Anticipation.Play();
                        if (IsDoingFreeSpins)
                            pSlotCelebrationManager.FadeOutFreeSpinMusic(fReelsTransitionDuration);

                        //stop reel 5 early so we can time the sounds better
                        pReelSet.StopReel(reelID + 1, fAnticipationDuration);
                        if (reelSetID == 2)
                            pListReelSets.At(0).StopReel(reelID + 1, fAnticipationDuration);
                        else
                            pListReelSets.At(1).StopReel(reelID + 1, fAnticipationDuration);
                    }
                }
                else
                {
                    // Once cleared it stays false for the rest of the spin;
                    // ResetSpinBasedVariables sets it back to true.
                    bLeftmostAdjacentDragon = false;
                }

                if (reelID == 4)
                {
                    // The anticipation visual is stopped and faded out as soon as reel 4 lands,
                    // whatever the outcome.
                    if (m_bDoingAnticipation)
                    {
                        m_bDoingAnticipation = false;
                        pSprite_Anticipation.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
                        pSprite_Anticipation.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 0f);
                    }

                    if (iLandedDragonCount == 5)
                    {
                        //only trigger dragon fury when all five dragons are the same
                        //symbol image received from HydraReelSet.GetSymbolImageIndex ranges from 0-23
                        int symbolId = pReelSet.GetSymbolImageIndex(0, 1);
                        // Compares exact row-1 symbol IDs, not picture IDs. For example, 5,5,5,5,5
                        // gives picture 1, while 4,5,5,5,5 keeps iPictureDragonId at -1 even
                        // though all five are green.
                        if (pReelSet.GetSymbolImageIndex(1, 1) == symbolId && pReelSet.GetSymbolImageIndex(2, 1) == symbolId &&
                            pReelSet.GetSymbolImageIndex(3, 1) == symbolId && pReelSet.GetSymbolImageIndex(4, 1) == symbolId)
                            iPictureDragonId = GetDragonPictureIdFromSymbolId(symbolId);

                        assetMap_DragonsFire.pSample_ReelFive_Hit.Play();
                        // The multiplier reveal is scheduled 500 ms after reel 4 lands.
                        float thisTime = PhantomUtil.PhantomGetTimeMS() + 500;

                        //there are only three multiplier symbol ids, one for each dragon
                        int symbolMultiId = pReelSet.GetSymbolImageIndex(reelID, 4);
                        //map the multiplier symbol id to the corresponding dragon id (for analysis code)
                        int multiDragonId = GetMathIdFromMultiplierSymbolId(symbolMultiId);
                        // The multiplier symbol is read from row 4 of reel 4. IDs 21-23 map to
                        // 0-2, and the effect shows only when that matches the dragon the math
                        // model picked for the current mode.
                        if (multiDragonId != -1 && multiDragonId == ((DragonsFireHDMathModel)mathModel).GetMultiplierDragon(IsDoingFreeSpins))
                        {
                            pSprite_GameTimer.QueuePlaySound(thisTime, assetMap_DragonsFire.pSample_ReelFive_Multi);
                            pSprite_ReelMultiplier.QueueFade(thisTime, 1f, 0f);
                            pSprite_ReelMultiplier.QueueStartAnimation(thisTime);
                            // The reel multiplier stays visible for 1500 ms.
                            thisTime += fBonusGuaranteeDuration;
                            pSprite_ReelMultiplier.QueueFade(thisTime, 0f, 0f);
                            pSprite_ReelMultiplier.QueueStopAnimation(thisTime);
                        }
                        // This dummy action keeps the timer busy until thisTime, so bonus 0 in
                        // UpdateBonus waits 500 ms without a multiplier, or 2000 ms with one.
                        pSprite_GameTimer.QueueDummyAction(thisTime, 0);
                    }
                    else if (iLandedDragonCount == 4 && pReelSet.GetSymbolImageIndex(reelID, 1) == 17)
                    {
                        // Exactly four adjacent dragons followed by a castle in row 1 of reel 4
                        // flags free spins for AddPrePayBonusRoundsToQueue.
                        bFreeSpinsBonus = true;
                        assetMap_DragonsFire.pSample_ReelFive_Hit.Play();
                    }
                    else if (iLandedDragonCount == 4)
                    {
                        // Four dragons followed by neither a dragon nor a castle only plays the
                        // anticipation stop sound.
                        assetMap_DragonsFire.pSample_Anticipation_Stop.Play();
                    }
                }
            }
        }

        public override int GetMultiplierForPayout()
        {
            // Attached as a delegate to both main sets, so line pays take iFSMultiplier only
            // during free spins; for example, with a 3x free-spin multiplier a 200 line pay
            // becomes 600.
            return IsDoingFreeSpins ? iFSMultiplier : 1;
        }

        public override void SpinActiveReels()
        {
            if (PhantomGame.CONFIG_IsCheatingEnabled)
            {
                // With cheats on, each overlay reel of the current mode gets a chosen stop: 0
                // takes the normal next stop from the math model, and any other value asks for a
                // stop showing the chosen symbol.
                for(int i = 0; i < 5; i++)
                {
                    int cheatStop = iCheatOverlayStops[i] == 0 ? ((DragonsFireHDMathModel)mathModel).GetNextReelStop(GetAppropriateOverlayReelSet(), i)
                    : ((DragonsFireHDMathModel)mathModel).GetCheatOverlayReelStop(GetAppropriateOverlayReelSet(), i, iCheatOverlayStops[i]);
                    pListReelSets.At(GetAppropriateOverlayReelSet()).CheatReel(i, cheatStop);
                }
                pListReelSets.At(GetAppropriateOverlayReelSet()).SetReelsToCheat();
            }


            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                // The insta spin flag is copied to every set, but only active sets spin, which in
                // normal play means the current main set and its overlay.
                pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets.At(i).GetIsActive())
                {
                    pListReelSets.At(i).SpinAllReels(fFirstReelSpinDuration, mathModel);
                }
            }
            // Analytics are recorded for every spin, after all active sets have started.
            RecordSlotAnalyticsThisSpin();
        }

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            // This does nothing while any reel is still spinning, so the overlay stays active
            // until every reel of every set has landed.
            if (!AreAnyReelsSpinning())
            {
                //transfer symbol type information to main reel set
                for (int iReelId = 0; iReelId < 5; iReelId++)
                {
                    // Rows 1-4 are copied. Symbol 16 is treated as an empty overlay cell and
                    // leaves the main symbol as it is; any other overlay ID overwrites the main
                    // reel so payout and display use the overlay result.
                    for (int iRowId = 1; iRowId <= 4; iRowId++)
                    {
                        int iSymbolId = pListReelSets.At(GetAppropriateOverlayReelSet()).GetSymbolImageIndex(iReelId, iRowId);
                        if (iSymbolId != 16)
                        {
                            pListReelSets.At(GetAppropriateReelSet()).SetSymbolType(iReelId, iRowId, iSymbolId);
                        }
                    }
                }

                // The overlay stays hidden and inactive until ResetSpinBasedVariables turns it
                // back on for the next spin.
                pListReelSets.At(GetAppropriateOverlayReelSet()).SetIsVisible(false);
                pListReelSets.At(GetAppropriateOverlayReelSet()).SetIsActive(false);
            }
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
        {
            if (bFreeSpinsBonus)
            {
                // The guarantee offset is seeded with the trigger spin's dragon scatter pay before
                // the free-spin rounds are queued.
                DragonsFireHDScatterInfo info = GetScatterPayInfo(GetAppropriateReelSet()); //base reels always see the trigger
                long scatterPay = GetDragonScatterPay(info);
                SetBonusGuaranteeOffset(scatterPay);

                // The free-spin values must be set before the trans-in bonus runs, because
                // UpdateFSTransIn chooses the top bonus art from iFSBonusCredits.
                SetupFreeSpinExtraBonuses();
                AddTransInBonusToQueue(pQueue);
                AddFreeSpinsBonusToQueue(pQueue);
            } else if(iLandedDragonCount == 5)
            {
                // Five dragons and a free-spin trigger cannot both happen, because the trigger
                // needs a count of exactly 4. This queues bonus ID 0, which UpdateBonus uses for
                // the picture-pay step, with no payline display or triggered text.
                BonusInformation pBonus = new BonusInformation();
	            pBonus.bHideHUDItems = false;
	            pBonus.bNeedsToShowPaylineInfo = false;
	            pBonus.bNeedToShowTriggeredText = false;
	            pBonus.eTaskType = BonusRoundTasks.BONUS;
	            pBonus.iUniqueID = 0;
	            pBonus.fTimeToShowTriggered = 0;
	            pBonus.fTimeToTransitionOutOf = 0;
	            pBonus.m_bUsePayoutTaskQueue = false;
                AddBonusToQueue(pBonus, pQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // The transition out is queued only after the last free spin, and only when no
            // retrigger happened.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
                AddTransOutBonusToQueue(theQueue);
        }
        
        public override void InitBonus()
        {
            base.InitBonus();
            int bonusID = GetCurrentBonusID();
            switch (bonusID)
            {
                case 0: //transition into FS
                    // Bonus 0 starts at substate 7, keeping it apart from substates 0-2 used in
                    // the free-spin trans-in and 4-6 used in the trans-out.
                    iBonusSubstate = 7;
                    break;
                default:
                    break;
            }

        }
        
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            int bonusID = GetCurrentBonusID();
            switch (bonusID)
            {
                case 0: //transition into FS
                    // Waits for every queued timer action, including the reel-five wait from
                    // HandleReelLandedEvent, before stepping on.
                    if (pSprite_GameTimer.ActionsComplete())
                    {
                        switch (iBonusSubstate)
                        {
                            case 7:
                                // With five identical dragons the reel set plays the picture pay
                                // transition and the timer waits for its returned length; insta
                                // spins skip the animation. Otherwise the expanded reel sound
                                // plays.
                                if (iPictureDragonId != -1)
                                {
                                    if (!bInstaSpinsEnabled)
                                    {
                                        float picturePayDuration = ((DragonsFireHDReelSet)pListReelSets.At(GetAppropriateReelSet())).StartPicturePayTransition(iPictureDragonId);
                                        pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), picturePayDuration);
                                    }
                                }
                                else
                                    assetMap_DragonsFire.pSample_ReelFive_Expanded.Play();

                                // Substate 8 calls CheckPayoutStatus on every update once the
                                // timer is idle.
                                iBonusSubstate = 8;
                                break;
                            case 8:
                                CheckPayoutStatus();
                                break;
                        }

                    }
                    break;
                default:
                    break;
            }
            UpdateGameLayers();
        }

        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            //make sure the overlay symbols/reels are set to active
            pListReelSets.At(GetAppropriateOverlayReelSet()).SetIsVisible(true);
            pListReelSets.At(GetAppropriateOverlayReelSet()).SetIsActive(true);
            //slot game state variables used for overlays/fifth reel special
            bLeftmostAdjacentDragon = true;
            iLandedDragonCount = 0;
            iPictureDragonId = -1;
            bFreeSpinsBonus = false;
            iFifthReelMultiplier = 1;
            // Rebuilds reel 4's multiplier symbols each spin for the current mode's multiplier
            // dragon and value.
            SetMultiplierSymbolSprite();
            // Clears the guarantee flag and its small marker, so a later base spin does not show
            // the guarantee from the last bonus.
            bUseBonusGuarantee = false;
            pSprite_SmallBonusGuarantee.SetFadeLevel(0f);

            if(IsDoingFreeSpins)
            {
                // Shows the remaining free spins on the top bonus box.
                pSprite_BonusFont_Spins.SetText(m_iNumberOfFreeSpins.ToString());
                //remove the old payline's fade animation if there was one
                //there isn't a good check for "no queued actions" in PhantomSprite, so just clear the whole queue
                pSprite_TopBonusShine.ClearActionsQueue();
                // Stops the shine left over from the previous spin's line display before new lines
                // cycle.
                pSprite_TopBonusShine.StopAnimation();
                pSprite_TopBonusShine.SetFadeLevel(0f);

            } else {
                // The logo is faded back in only when a base game win has fully hidden it.
                if (pSprite_Logo.GetFadeLevel() == 0f)
                    pSprite_Logo.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, fLogoFadeDuration);
            }

            //There isn't logic in the Hydra game for handling symbols as both overlay and base reel symbols
            pReelSymbols[0].SetIsScatterSymbol(false);
            // Removes the per-spin scatter flag that DoScatterPayout may have set on symbols 0, 4
            // or 8; symbol 15 keeps its permanent flag.
            pReelSymbols[4].SetIsScatterSymbol(false);
            pReelSymbols[8].SetIsScatterSymbol(false);
        }

        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {

            // The dragon scatter line, and in free spins the bonus credit line, are added to the
            // reel set before base.SetSlotToPayout runs.
            DoScatterPayout();
            if (IsDoingFreeSpins)
                DoFreeSpinScatterPayout();
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        public override void SetScatterPayout()
        {
            for (int iSetID = 0; iSetID < pListReelSets.Size(); iSetID++)
            {
                // Only active sets pay scatters, and the bet per line is passed as both bet
                // arguments.
                if (pListReelSets.At(iSetID).GetIsActive())
                {
                    pListReelSets.At(iSetID).SetScatterPayout(m_iBetPerLine, m_iBetPerLine, IsDoingFreeSpins);
                }
            }
        }

        protected override void HandleWinningSpin(long lWinAmount)
        {
            // Base game wins hide the logo; ResetSpinBasedVariables shows it again.
            if (!IsDoingFreeSpins)
                pSprite_Logo.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, fLogoFadeDuration);
            base.HandleWinningSpin(lWinAmount);
        }

        protected override void EndPaylineCycling()
        {
            // Clears the picture pay set up by DoScatterPayout once the lines stop cycling.
            base.EndPaylineCycling();
            ((DragonsFireHDReelSet)pListReelSets.At(GetAppropriateReelSet())).ResetPicturePay();
        }

        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine pShowWinningLineEvent = (SlotEventShowWinningLine)e;
            int iCurrIdx = pShowWinningLineEvent.currentShowingIndex;
            // Guards against an index past the end of the winning lines list.
            if (pShowWinningLineEvent.winningLines.Size() > iCurrIdx)
            {
                WinningLineInfo pWinningLineInfo = pShowWinningLineEvent.winningLines.At(iCurrIdx);
                if (IsDoingFreeSpins) //FS has scatter pays in line info
                {
                    // In free spins the shine moves to rect 52 for the bonus credit scatter line
                    // and to rect 51 for any other line, and then starts and fades in at once.
                    if (pWinningLineInfo.winningLineType == WinningLineTypes.SCATTER) 
                    {
                        pSprite_TopBonusShine.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(52));  
                    }
                    else
                    {
                        pSprite_TopBonusShine.SetMidPosition(assetMap_DragonsFire.pCoords.GetMidPoint(51));
                    }
                    pSprite_TopBonusShine.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                    pSprite_TopBonusShine.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f);
                }
                else //base game has trigger in line info
                {
                    //show the small bonus guarantee symbol if player has small bonus offset
                    if (bUseBonusGuarantee && pWinningLineInfo.winningLineType == WinningLineTypes.BONUS)
                        pSprite_SmallBonusGuarantee.SetFadeLevel(1f);
                    else
                        pSprite_SmallBonusGuarantee.SetFadeLevel(0f);
                }
            }
        }

        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            // Timeline for a 250 ms duration: from 0 to 250 ms the base plate fades out and the
            // white flash fades in, and from 350 to 600 ms the flash fades out while the free-spin
            // plate fades in.
            float startTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_BGReelPlate.QueueFade(startTime, 1f, 0f, fDuration);
            HideFreeSpinBonusAnimation(fDuration);
            pSprite_WhiteScreen.QueueFade(startTime, 0f, 1f, fDuration);
            startTime = startTime + fDuration + fWhiteFadeDuration;
            pSprite_WhiteScreen.QueueFade(startTime, 1f, 0f, fDuration);
            pSprite_FSReelPlate.QueueFade(startTime, 0f, 1f, fDuration);
        }

        /// <summary>
        /// Left empty; InitFSTransOut calls CustomFadeBackToBaseReelPlate instead.
        /// </summary>
        public override void FadeBackToBaseReelPlate(float fDuration)
        {
        }

        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            // The guarantee tops the free-spin total up so that, with the offset, it reaches 10
            // times the total bet. For example, with a total bet of 400, an offset of 1000 and a
            // free-spin win of 2000, the win becomes 4000 - 1000 = 3000.
            if (IsBonusGuaranteeNeeded())
                m_i64FreeSpinWinAmount = 10 * GetTotalBetAmount() - i64BonusGuaranteeOffset;
            line.creditsWon = m_i64FreeSpinWinAmount;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            line.winningLineType = freeSpinsLineType;
            for (int iReelId = 0; iReelId < 5; iReelId++)
            {
                // The line covers all 20 cells of base set 0, with one winning symbol ID taken
                // from row 1 of each reel.
                line.AddWinningSymbol(pListReelSets.At(0).GetSymbolImageIndex(iReelId, 1));
                for (int iRowId = 1; iRowId <= 4; iRowId++)
                {
                    line.AddSymbolOfInterest(iReelId, iRowId);
                    line.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReelId, iRowId));
                }
            }
            // The line is always built on set 0 and added there, so the free-spin total shows on
            // the base reels after free spins end.
            SetTriggerBonusPayline(line, 0); //we set the payline in base reels anyway
            pListReelSets[0].AddWinningLine(line);
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            // Both transition-out durations use the same 250 ms as the reel plate fade in
            // InitFSTransOut.
            return fReelsTransitionDuration;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return fReelsTransitionDuration;
        }

        public override void UpdatePreSymbolLayer()
        {
            base.UpdatePreSymbolLayer();
            // The pre-symbol layer sprites are updated and drawn in matching order.
            pNewWinstack.Update();
            pSprite_BonusTriggered.Update();
            pSprite_TopBonuses.Update();
            pSprite_TopBonusShine.Update();
            pSprite_BonusFont_Multiplier.Update();
            pSprite_BonusFont_Scatter.Update();
            pSprite_BonusFont_Spins.Update();
            pSprite_SmallBonusGuarantee.Update();
            pSprite_Logo.Update();
        }

        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            // The winstack is drawn only outside free spins.
            if (!IsDoingFreeSpins)
                pNewWinstack.Draw();
            pSprite_BonusTriggered.Draw();
            pSprite_TopBonuses.Draw();
            pSprite_TopBonusShine.Draw();
            pSprite_BonusFont_Multiplier.Draw();
            pSprite_BonusFont_Scatter.Draw();
            pSprite_BonusFont_Spins.Draw();
            pSprite_SmallBonusGuarantee.Draw();
            pSprite_Logo.Draw();
        }

        public override void UpdateReelPlateLayer()
        {
            // Both plates are always updated and drawn; their fade levels decide which one shows.
            pSprite_BGReelPlate.Update();
            pSprite_FSReelPlate.Update();
        }

        public override void RenderReelPlateLayer()
        {
            pSprite_BGReelPlate.Draw();
            pSprite_FSReelPlate.Draw();
        }

        public override void UpdateSymbolOverlayLayer()
        {
            pSprite_ReelMultiplier.Update();
        }

        public override void RenderSymbolOverlayLayer()
        {
            // The reel multiplier is clipped to the current main reel set, so it cannot draw
            // outside the reels.
            DrawUtils.SetClipRect(pListReelSets.At(GetAppropriateReelSet()).GetClipRect());
            pSprite_ReelMultiplier.Draw();
            DrawUtils.UnSetClipRect();
        }

        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            pSprite_Anticipation.Update();
            for (int i = 0; i < 4; i++)
            {
                pSprite_BottomBonusBoxes[i].Update();
                pSprite_Fireworks[i].Update();
            }
            pSprite_FiveReelsFrame.Update();
            pSprite_BonusGuarantee.Update();
            pSprite_TouchToStart.Update();
            pSprite_WhiteScreen.Update();
            // The game timer is updated here so its queued sounds and waits move forward, even
            // though RenderGameOverlay never draws it.
            pSprite_GameTimer.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            pSprite_Anticipation.Draw();
            for (int i = 0; i < 4; i++)
            {
                pSprite_BottomBonusBoxes[i].Draw();
                pSprite_Fireworks[i].Draw();
            }
            pSprite_FiveReelsFrame.Draw();
            pSprite_BonusGuarantee.Draw();
            pSprite_TouchToStart.Draw();
            pSprite_WhiteScreen.Draw();
        }

        protected override PhantomSprite GetGlobalReelframeScalingSprite()
        {
            return pSprite_DummyReelFrame;
        }

        protected override PhantomColor GetColorForBonusPaybox()
        {
            // This pink matches the paybox colour given to the dragon scatter line in
            // DoScatterPayout.
            return new PhantomColor(.98f, 0f, .482f, 1f); //fire pink
        }

        #region Distinct Bonuses

        protected override void InitFSTransIn()
        {
            base.InitFSTransIn();

            // Clears the overlay reel cheats so free spins start without forced stops.
            CheatResetButtons();

            pSprite_Logo.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, fLogoFadeDuration);
            // Hides the winstack and logo and shows the trigger banner until the bells finish.
            pNewWinstack.Fade(false, 0f);
            pSprite_BonusTriggered.SetFadeLevel(1f);
            iBonusSubstate = 0;

            if (!bInstaSpinsEnabled)
            {
                // The first substate waits for the bells sample to finish; insta spins skip the
                // wait.
                pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), pAssetMap_Blade.pSample_Bells.GetSampleLength()); //bells
            }

        }

        protected override void UpdateFSTransIn()
        {
            if (pSprite_GameTimer.ActionsComplete())
            {
                switch (iBonusSubstate)
                {
                    case 0:
                        iBonusSubstate++;
                        pSprite_BonusTriggered.SetFadeLevel(0f);
                        pSprite_GameTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_DragonsFire.pSample_FreeSpin_WaitLoop, true);
                        // Substate 0 chooses the top bonus art. Without bonus credits it uses the
                        // composition without the scatter box, which matches QueueFadeTopBonuses
                        // hiding the scatter counter.
                        if (iFSBonusCredits == 0)
                            pSprite_TopBonuses = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_TopBonus_NoScatter);
                        else
                            pSprite_TopBonuses = CreateAnimatingAECompSprite(assetMap_DragonsFire.ae_TopBonus);
                        if (!bInstaSpinsEnabled)
                        {
                            // The boxes start with the math model's zero-count values, and the
                            // timer then waits the fixed 500 ms returned.
                            float bonusFadeDuration = ShowFreeSpinBonusBoxes(fTopBonusesFadeDuration);
                            pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), bonusFadeDuration);
                        }
                        break;
                    case 1:
                        iBonusSubstate++;
                        if (!bInstaSpinsEnabled)
                        {
                            // Touch-to-start appears only after the last firework; insta spins
                            // skip the whole animation.
                            float fireworkTotalDuration = StartFreeSpinBonusAnimation();
                            pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fireworkTotalDuration);
                            pSprite_TouchToStart.QueueFade(PhantomUtil.PhantomGetTimeMS() + fireworkTotalDuration, 1f, 0f);
                        }
                        break;
                    case 2:
                        // Substate 2 waits for a mouse button release, unless insta spins are on,
                        // before starting free-spin music and the payout.
                        if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                        {
                            iBonusSubstate++;
                            pSprite_TouchToStart.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 0f);
                            pSprite_GameTimer.QueueFadeOutSound(PhantomUtil.PhantomGetTimeMS(), fReelsTransitionDuration, assetMap_DragonsFire.pSample_FreeSpin_WaitLoop);
                            pSlotCelebrationManager.StartFreeSpinMusic();
                            CheckPayoutStatus();
                        }
                        break;
                    default:
                        break;
                }
            }
        }

        protected override void InitFSTransOut()
        {
            base.InitFSTransOut();

            // Clears the free-spin awards so base game payouts use a multiplier of 1 again.
            iFSFreeSpins = 0;
            iFSBonusCredits = 0;
            iFSMultiplier = 1;
            CustomFadeBackToBaseReelPlate(fReelsTransitionDuration);
            pSlotCelebrationManager.StopFreeSpinMusic(fReelsTransitionDuration);
            pSprite_GameTimer.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), fReelsTransitionDuration, assetMap_DragonsFire.pSample_FreeSpin_Outro, false, 100);
            if (!bInstaSpinsEnabled)
            {
                // Normal spin calibration runs after the 250 ms fade, or at once with insta spins.
                HydraTime.StartTimer(fReelsTransitionDuration, false, -1, CalibrateNormalSpins);
                pSprite_FiveReelsFrame.QueueFade(PhantomUtil.PhantomGetTimeMS() + fReelsTransitionDuration, 1f, fReelsTransitionDuration);
                pSprite_FiveReelsFrame.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + fReelsTransitionDuration);
            }
            else
            {
                CalibrateNormalSpins();
            }

            // Trans-out uses substates 4-6, apart from the trans-in's 0-2.
            iBonusSubstate = 4;

            if (!bInstaSpinsEnabled)
            {
                // Waits 7000 ms before the guarantee check; insta spins skip the wait.
                pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fBonusPayoutWaitDuration); //want to trigger early for sake of bonus guarantee
            }
        }

        protected override void UpdateFSTransOut()
        {
            if (pSprite_GameTimer.ActionsComplete())
            {
                switch (iBonusSubstate)
                {
                    case 4: //we know big/small bonus guarantee state parallel to payout here
                        pSprite_FiveReelsFrame.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, fReelsTransitionDuration);
                        pSprite_FiveReelsFrame.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS() + fReelsTransitionDuration);
                        // Substate 4 decides the guarantee. Substate 5 first shows the big
                        // guarantee for 1500 ms, and substate 6 goes straight to the payout.
                        bUseBonusGuarantee = IsBonusGuaranteeNeeded();
                        if (bUseBonusGuarantee)
                        {
                            iBonusSubstate = 5;
                            if (!bInstaSpinsEnabled)
                            {
                                ShowBonusGuarantee(fBonusGuaranteeDuration);
                                pSprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fBonusGuaranteeDuration);
                            }
                        }
                        else
                            iBonusSubstate = 6;
                        break;
                    case 5:
                    case 6:
                        // Both end paths bring the winstack back and hand control to the payout.
                        pNewWinstack.Fade(true, 0f);
                        CheckPayoutStatus();
                        break;
                    default:
                        break;
                }
            }
        }

        #endregion

        protected override int GetNumberOfFreeSpinsAwarded()
        {
            int result = 0;
            // Free spins are awarded only on the trigger spin, using the count the green dragons
            // set.
            if (bFreeSpinsBonus)
                result = iFSFreeSpins;
            return result;
        }

        protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            // Retrigger bonuses always show their payline. Every bonus gets the trigger line built
            // on the current main set, but only those showing payline info add it to the queried
            // set.
            if (pBonusInfo.iUniqueID == DragonsFireHDSlotCelebrations.RETRIGGER_LOGIC_ID)
                pBonusInfo.bNeedsToShowPaylineInfo = true;
            SetTriggerBonusPayline(pBonusInfo.line, GetAppropriateReelSet());
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(iSetIDToQuery).AddWinningLine(pBonusInfo.line);
            }
        }

        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            float fTimeToShow;
            switch (iBonusID)
            {
                // Free spins show their trigger for 250 ms, the transition out for 1000 ms, and
                // any other bonus for 10 ms.
                case DragonsFireHDSlotCelebrations.FS_LOGIC_ID:
                    fTimeToShow = fReelsTransitionDuration;
                    break;
                case DragonsFireHDSlotCelebrations.TRANSOUT_LOGIC_ID:
                    fTimeToShow = fBonusTransOutDuration;
                    break;
                default:
                    fTimeToShow = 10.0f;
                    break;
            }
            return fTimeToShow;
        }

        protected override bool GameDoesClickToContinue()
        {
            return false; //better handled by timer since we're adding stuff to it already
        }

        //-------------------------------------------------------------------------------
        //  CHEATS
        //-------------------------------------------------------------------------------
        #region cheats

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Each reel cheat button's index is stored so CheatRefreshButtons can relabel it.
            pCheatWindow.AddCustomCheat("Reel0", CheatOverlayReel0Stop, true);
            iCheatReelButtonIdx[0] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Reel1", CheatOverlayReel1Stop, true);
            iCheatReelButtonIdx[1] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Reel2", CheatOverlayReel2Stop, true);
            iCheatReelButtonIdx[2] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Reel3", CheatOverlayReel3Stop, true);
            iCheatReelButtonIdx[3] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Reel4", CheatOverlayReel4Stop, true);
            iCheatReelButtonIdx[4] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Multi Dragon", CheatMultiDragon, true);
            iCheatMultiDragonButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Multiplier", CheatMultiplier, true);
            iCheatMultiplierButtonIdx = pCheatWindow.GetLastCustomButtonIndex();
            // Kill Bankroll is added with false as the last argument, unlike the cheats above.
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);

            // Labels all buttons with their current values straight away.
            CheatRefreshButtons();
        }

        private void CheatOverlayReel0Stop(ButtonEvent e)
        {
            CheatOverlayReelStop(0);
        }
        private void CheatOverlayReel1Stop(ButtonEvent e)
        {
            CheatOverlayReelStop(1);
        }
        private void CheatOverlayReel2Stop(ButtonEvent e)
        {
            CheatOverlayReelStop(2);
        }
        private void CheatOverlayReel3Stop(ButtonEvent e)
        {
            CheatOverlayReelStop(3);
        }
        private void CheatOverlayReel4Stop(ButtonEvent e)
        {
            CheatOverlayReelStop(4);
        }

        private void CheatMultiDragon(ButtonEvent e)
        {
            // Cycles -1, 0, 1, 2 and back to -1, and sends the new dragon together with the
            // current multiplier value to the math model.
            iCheatMultiDragonId++;
            if (iCheatMultiDragonId > 2)
                iCheatMultiDragonId = -1;
            ((DragonsFireHDMathModel)mathModel).SetMultiplierCheat(iCheatMultiDragonId, iCheatMultiplierValue);
            CheatRefreshButtons();
        }

        private void CheatMultiplier(ButtonEvent e)
        {
            // Cycles through the values array; the 100 entry at index 5 is skipped during free
            // spins, which wraps back to index 0.
            int[] values = { -1, 2, 3, 5, 10, 100 };
            iCheatMultiplierIdx++;
            if (iCheatMultiplierIdx > 5 || iCheatMultiplierIdx == 5 && IsDoingFreeSpins)
                iCheatMultiplierIdx = 0;
            iCheatMultiplierValue = values[iCheatMultiplierIdx];
            ((DragonsFireHDMathModel)mathModel).SetMultiplierCheat(iCheatMultiDragonId, iCheatMultiplierValue);
            CheatRefreshButtons();
        }

        private void CheatKillBankRoll(ButtonEvent e)
        {
            // Sets credits to the maximum total bet amount.
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        private void CheatOverlayReelStop(int reelId)
        {
            // Cycles 0-5 using the names in CheatRefreshButtons. Index 4 (Castle) is skipped on
            // reels 0-3, so only reel 4 can force a castle; for example, reel 1 goes 3, then 5,
            // then 0.
            iCheatOverlayStops[reelId]++;
            if (iCheatOverlayStops[reelId] == 4 && reelId != 4)
                iCheatOverlayStops[reelId]++;
            if (iCheatOverlayStops[reelId] >= 6)
                iCheatOverlayStops[reelId] = 0;
            CheatRefreshButtons();
        }

        private void CheatResetButtons()
        {
            for (int i = 0; i < 5; i++)
                iCheatOverlayStops[i] = 0;
            CheatRefreshButtons();
        }

        private void CheatRefreshButtons()
        {
            // Each name's position matches the iCheatOverlayStops value; the text colour marks
            // whether the cheat is on.
            string[] names = { "OFF", "Orange", "Green", "Purple", "Castle", "Blank" };
            for (int i = 0; i < 5; i++)
            {
                pCheatWindow.SetCheatText(iCheatReelButtonIdx[i], "Reel " + i + ": " + names[iCheatOverlayStops[i]]);
                if (iCheatOverlayStops[i] == 0)
                    pCheatWindow.SetCheatTextColor(iCheatReelButtonIdx[i], false);
                else
                    pCheatWindow.SetCheatTextColor(iCheatReelButtonIdx[i], true);
            }

            string[] multiNames = { "Orange", "Green", "Purple" };
            // Shows OFF when the ID is -1, and otherwise looks up the dragon name by ID.
            string mStr = iCheatMultiDragonId == -1 ? "OFF" : multiNames[iCheatMultiDragonId];
            pCheatWindow.SetCheatText(iCheatMultiDragonButtonIdx, "Multi Dragon: " + mStr);
            if (iCheatMultiDragonId == -1)
                pCheatWindow.SetCheatTextColor(iCheatMultiDragonButtonIdx, false);
            else
                pCheatWindow.SetCheatTextColor(iCheatMultiDragonButtonIdx, true);

            mStr = iCheatMultiplierValue == -1 ? "OFF" : iCheatMultiplierValue.ToString() + "x";
            pCheatWindow.SetCheatText(iCheatMultiplierButtonIdx, "Multiplier: " + mStr);
            if (iCheatMultiplierValue == -1)
                pCheatWindow.SetCheatTextColor(iCheatMultiplierButtonIdx, false);
            else
                pCheatWindow.SetCheatTextColor(iCheatMultiplierButtonIdx, true);
        }

        #endregion

        //-------------------------------------------------------------------------------
        // PRIVATE FUNCTIONS
        //-------------------------------------------------------------------------------
        #region private methods

        private void InitOverlayReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            // Overlay sets use the plain reel set type and get no payline renderer or multiplier
            // delegate; they only report landings.
            HydraReelSet pReelSet = new HydraReelSet(true); //do ignoreSpinSymbols
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.SetReelSetID(reelSetID);
            pReelSet.SetBetPerLine(m_iBetPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);
            for (int i = 0; i < 5; ++i)
            {
                // Uses the same reel rects and row count as the main sets, so the copy in
                // ClearOverlaysAndSetSymbolTypes lines up cell by cell.
                HydraSlotReel pReel = new HydraSlotReel(i, symbols, reelProbs[i], 4, GetRectForReel(reelSetID, i), true);
                pReel.SetUseDirectSymbolSizeOption(true);
                pReelSet.Add(pReel);
            }

            pReelSet.SetIsActive(false);
            pReelSet.SetIsVisible(false);
            pReelSet.SetDoBroadcastLineInfo(false);
            pReelSet.Init();
            pListReelSets.Add(pReelSet);
        }

        private PhantomSprite CreateAnimatingAECompSprite(AnimatingAEComposition anim, float fade = 0f)
        {
            // Every composition sprite is centred at full scale; the fade defaults to hidden
            // unless a level is passed.
            PhantomSprite pSprite = new PhantomSprite();
            PhantomPoint pMid = new PhantomPoint(0.5f,0.5f);
            pSprite.CreateFromAnimatingAEComposition(anim);
            pSprite.SetMidPosition(pMid);
            pSprite.SetScale(1f);
            pSprite.SetFadeLevel(fade);
            return pSprite;
        }

        //Assumes reel sets ID are: 0-2 = BG, 1-3 = FS
        private PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            // The rect depends only on the reel index, and reels 0-4 use coordinate rects 13 down
            // to 9 in reverse order; any other index gets the full screen.
            switch (iReelID)
            {
                case 0:
                    return assetMap_DragonsFire.pCoords.GetRect(13);
                case 1:
                    return assetMap_DragonsFire.pCoords.GetRect(12);
                case 2:
                    return assetMap_DragonsFire.pCoords.GetRect(11);
                case 3:
                    return assetMap_DragonsFire.pCoords.GetRect(10);
                case 4:
                    return assetMap_DragonsFire.pCoords.GetRect(9);
                default:
                    return new PhantomRect(0f, 0f, 1f, 1f);
            }
        }

        protected int GetAppropriateOverlayReelSet()
        {
            // Returns 3 during free spins and 2 otherwise.
            return IsDoingFreeSpins ? 3 : 2;
        }

        private PhantomRect GetRectForReelFrame()
        {
            // GetNewRect is used here, and InitCoords still clones the result before editing it.
            PhantomRect pReelFrameRect = assetMap_DragonsFire.pCoords.GetNewRect(3);
            return pReelFrameRect;
        }

        private int GetPictureDragonIdForReel(int reelSetId, int reelId)
        {
            // Reads row 1 of the given reel and set, and returns -1 when that symbol is not a
            // dragon.
            int imgId = pListReelSets.At(reelSetId).GetSymbolImageIndex(reelId, 1);
            int retVal = GetDragonPictureIdFromSymbolId(imgId);
            return retVal;
        }

        private int GetMathIdFromMultiplierSymbolId(int symbolId)
        {
            // Maps the three multiplier symbols 21, 22 and 23 to dragon IDs 0, 1 and 2, and
            // anything else to -1.
            switch (symbolId)
            {
                case 21:
                    return 0;
                case 22:
                    return 1;
                case 23:
                    return 2;
                default:
                    return -1;
            }
        }

        private int GetDragonPictureIdFromSymbolId(int symbolId)
        {
            // Each dragon has four reel symbols and one multiplier symbol: 0-3 and 21 give 0, 4-7
            // and 22 give 1, and 8-11 and 23 give 2.
            switch (symbolId)
            {
                case 0:
                case 1:
                case 2:
                case 3:
                case 21:
                    return 0;
                case 4:
                case 5:
                case 6:
                case 7:
                case 22:
                    return 1;
                case 8:
                case 9:
                case 10:
                case 11:
                case 23:
                    return 2;
                default:
                    return -1;
            }
        }

        private int GetFirstSymbolIdFromDragonPictureId(int dragonPictureId)
        {
            // Returns the first symbol of each dragon group, the same IDs given winstack art and
            // scatter flags elsewhere.
            switch (dragonPictureId)
            {
                case 0:
                    return 0;
                case 1:
                    return 4;
                case 2:
                    return 8;
                default:
                    return -1;
            }
        }

        private bool GetAnyPurpleDragonOnReels(int reelSetId)
        {
            bool retVal = false;
            HydraReelSet pReelSet = pListReelSets.At(reelSetId);
            for(int i = 0; i < 5; i++)
            {
                // Matches only symbol 8 in row 1; the other three purple symbols, 9-11, do not
                // count.
                if(pReelSet.GetSymbolImageIndex(i, 1) == 8)
                {
                    retVal = true;
                    break;
                }
            }
            return retVal;
        }

        private bool GetWasLastReelACastle(int iSetID)
        {
            // True when reel 4 shows the castle (17) in row 1.
            return pListReelSets.At(iSetID).GetSymbolImageIndex(4, 1) == 17;
        }

        private void DoScatterPayout()
        {
            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
            PhantomArrayList<HydraSymbol> pWinningSymbolForLine = new PhantomArrayList<HydraSymbol>();
            // Reads the current main set after the overlay symbols were copied in.
            DragonsFireHDScatterInfo info = GetScatterPayInfo(GetAppropriateReelSet());

            //retrieve/update line-persistent variables
            if (info.iDragonCount == 5)
            {
                // With five dragons the fifth-reel multiplier is taken from reel 4 row 4, using
                // the same dragon match as HandleReelLandedEvent.
                int symbolMultiId = pReelSet.GetSymbolImageIndex(4, 4);
                int multiDragonId = GetMathIdFromMultiplierSymbolId(symbolMultiId);
                if (multiDragonId != -1 && multiDragonId == ((DragonsFireHDMathModel)mathModel).GetMultiplierDragon(IsDoingFreeSpins))
                {
                    iFifthReelMultiplier = ((DragonsFireHDMathModel)mathModel).GetMultiplierValue(IsDoingFreeSpins);
                }
                // The picture pay is enabled only when the leading dragons are the same exact
                // symbol, using the first reel's picture and the multiplier just set.
                if (info.bSameDragon)
                {
                    ((DragonsFireHDReelSet)pListReelSets.At(GetAppropriateReelSet())).EndPicturePayTransition();
                    ((DragonsFireHDReelSet)pListReelSets.At(GetAppropriateReelSet())).EnablePicturePay(info.arrayPictureDragonIds[0], iFifthReelMultiplier);
                }
            }

            long scatterPay = GetDragonScatterPay(info);
            if (scatterPay > 0)
            {
                WinningLineInfo pKwri = new WinningLineInfo(); //Blade's version is a "temporary" virtual winning line
                pKwri.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                pKwri.paylineIndex = -1;

                //scatter pay formulas are the same in FS, the multiplier just stays as an overlay during freespins
                if (IsDoingFreeSpins)
                {
                    // Example: a scatter pay of 500 with a 3x fifth-reel multiplier pays 1500 in
                    // the base game, and 3000 in free spins with a 2x free-spin multiplier.
                    pKwri.creditsWon = scatterPay * iFSMultiplier * iFifthReelMultiplier;
                }
                else
                {
                    pKwri.creditsWon = scatterPay * iFifthReelMultiplier;

                }
                pKwri.ClearWinningSymbols();
                // Marks the first symbol of the leading dragon's group as a scatter for this spin
                // so the line shows it; ResetSpinBasedVariables clears the flag again.
                int pSymId = GetFirstSymbolIdFromDragonPictureId(info.arrayPictureDragonIds[0]);
                pReelSymbols[pSymId].SetIsScatterSymbol(true);
                pReelSymbols[pSymId].SetSymbolAsDirty();
                pKwri.SetWinningHydraSymbol(pReelSymbols[pSymId]);
                // Every cell in rows 1-4 of each counted leading reel is added to the line, so its
                // symbol count is 4 times the dragon count, for example 12 for three dragons.
                for (int iReelId = 0; iReelId < info.iDragonCount; iReelId++)
                {
                    pKwri.AddWinningSymbol( pReelSet.GetSymbolImageIndex(iReelId, 1));
                    for (int iRowId = 1; iRowId < 5; iRowId++)
                    {
                        pKwri.AddSymbolOfInterest(iReelId, iRowId);
                        pKwri.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(iReelId, iRowId));
                        pWinningSymbolForLine.Add(pReelSet.GetHydraSymbolImage(iReelId, iRowId));
                    }
                }
                pKwri.SetSymbolsInPayline(pWinningSymbolForLine);
                pKwri.winningSymbolCount = pWinningSymbolForLine.Size();
                //for result msg/wow: multiplier = iFifthReelMultiplier * (IsDoingFreeSpins? 1||iFSMultiplier)
                pKwri.text = GetScatterPaidText(pKwri.creditsWon, iFifthReelMultiplier);

                pKwri.payboxColor = new PhantomColor(.98f, 0f, .482f, 1f);
                pReelSet.AddWinningLine(pKwri);
                // Broadcasts with payline index -1 to mark this as a line not tied to a payline.
                SlotEventDispatcher.Broadcast(new SlotEventLinePay(-1, pKwri.winningSymbolCount, IsDoingFreeSpins));
            }
        }

        private void DoFreeSpinScatterPayout()
        {
            // Pays only in free spins where bonus credits were awarded and at least one reel shows
            // symbol 8 in row 1.
            if (GetAnyPurpleDragonOnReels(GetAppropriateReelSet()) && iFSBonusCredits > 0)
            {
                PhantomArrayList<HydraSymbol> pWinningSymbolForLine = new PhantomArrayList<HydraSymbol>();
                HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
                WinningLineInfo pKwri = new WinningLineInfo();

                pKwri.winningLineType = WinningLineTypes.SCATTER;
                pKwri.SetWinningHydraSymbol(pReelSymbols[8]);
                pKwri.AddWinningSymbol(8);
                pKwri.paylineIndex = -1;
                pKwri.creditsWon = 0;

                for (int i = 0; i < 5; i++)
                {
                    if (pReelSet.GetSymbolImageIndex(i, 1) == 8)
                    {
                        int multiply = 1;
                        // Only a purple dragon on reel 4 can be multiplied, and only by a matching
                        // fifth-reel multiplier. For example, with 200 credits and purples on
                        // reels 1 and 4 under a 5x match, the line pays 200 + 1000 = 1200.
                        if (i == 4) //normally the fifthReelMult is shown by scatter win line hud, but this is dynamic
                        {
                            int symbolMultiId = pReelSet.GetSymbolImageIndex(4, 4);
                            int multiDragonId = GetMathIdFromMultiplierSymbolId(symbolMultiId);
                            if (multiDragonId != -1 && multiDragonId == ((DragonsFireHDMathModel)mathModel).GetMultiplierDragon(IsDoingFreeSpins))
                            {
                                multiply = ((DragonsFireHDMathModel)mathModel).GetMultiplierValue(IsDoingFreeSpins);
                            }
                        }
                        pKwri.creditsWon = pKwri.creditsWon + iFSBonusCredits * multiply;
                        for (int j = 1; j < 5; j++)
                        {
                            pKwri.AddSymbolOfInterest(i, j);
                            pKwri.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
                            pWinningSymbolForLine.Add(pReelSet.GetHydraSymbolImage(i, j));
                        }
                    }
                }

                //FS use scatter line for persistent bonus credits and multiplier
                pKwri.SetSymbolsInPayline(pWinningSymbolForLine);
                pKwri.winningSymbolCount = pWinningSymbolForLine.Size();
                // The text shows the summed credits; the per-reel multiplier is not shown
                // separately.
                pKwri.text = "Bonus Credits: " + HydraUtil.GetFormattedNumberStringFromPennies(pKwri.creditsWon, true, m_iBetPerLine >= 100, true, 1);

                pKwri.payboxColor = GetColorForBonusPaybox();
                pReelSet.AddWinningLine(pKwri);
                SlotEventDispatcher.Broadcast(new SlotEventLinePay(-1, pKwri.winningSymbolCount, IsDoingFreeSpins));
            }
        }

        private void SetMultiplierSymbolSprite()
        {
            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSet());
            HydraReelSet pOverlaySet = pListReelSets.At(GetAppropriateOverlayReelSet());
            PhantomRect pSymCoords = assetMap_DragonsFire.pCoords.GetRect(15);
            HydraSymbol pSym;


            // Builds fresh symbols for IDs 21-23 on every call. Only the one matching the math
            // model's multiplier dragon gets an animation, chosen by multiplier value, and a value
            // with no animation leaves that symbol as plain art.
            for (int i = 21; i <= 23; i++) //id 21-23 are 2x-10x (orange-green-purple)
            {
                pSym = new HydraSymbol(i, assetMap_DragonsFire.pAnimTilemap_Symbols[i], pSymCoords.w, pSymCoords.h); 
                int multiDragonId = GetMathIdFromMultiplierSymbolId(i);
                if (multiDragonId != -1 && multiDragonId == ((DragonsFireHDMathModel)mathModel).GetMultiplierDragon(IsDoingFreeSpins))
                {
                    //selects the right animation for symbol "i"
                    AnimatingAEComposition anim;
                    switch (((DragonsFireHDMathModel)mathModel).GetMultiplierValue(IsDoingFreeSpins))
                    {
                        case 2:
                            anim = assetMap_DragonsFire.ae_2x;
                            break;
                        case 3:
                            anim = assetMap_DragonsFire.ae_3x;
                            break;
                        case 5:
                            anim = assetMap_DragonsFire.ae_5x;
                            break;
                        case 10:
                            anim = assetMap_DragonsFire.ae_10x;
                            break;
                        case 100:
                            anim = assetMap_DragonsFire.ae_100x;
                            break;
                        default:
                            anim = null;
                            break;
                    }

                    if (anim != null)
                    {
                        //overwrite the multiplier symbol sprite with one appropriate for the named dragon
                        int dragonSpriteId = GetDragonPictureIdFromSymbolId(i);
                        // Swaps layer 0 of the shared multiplier composition for the dragon's
                        // multiplier texture and loops it. The reel symbol and the overlay sprite
                        // both use this composition, the overlay sprite through a clone.
                        PhantomSprite pLayerSprite = new PhantomSprite();
                        pLayerSprite.CreateFromPhantomTexture(assetMap_DragonsFire.pTexture_SymbolMultipliers[dragonSpriteId]);
                        anim.ReplaceLayerWithPhantomSprite(0, pLayerSprite, false);
                        anim.SetLoopFlag(true, -1);
                        anim.SetAttachedLayersToAnimateSimultaneously(true);
                        pSym.SetAECompAsSymbolAnimation(anim);
                        //also need a persistent artwork to display separate from the reel symbol
                        pSprite_ReelMultiplier.CreateFromAnimatingAEComposition(anim.Clone());
                    }
                }

                // Only reel 4's symbol lists are replaced, in both the current main set and its
                // overlay, since the multiplier symbol lands only on that reel.
                pReelSet.GetReel(4).pListSymbols[i] = pSym;
                pOverlaySet.GetReel(4).pListSymbols[i] = pSym;
            }
        }

        private string GetScatterPaidText(long credits, int multiplier)
        {
            if (IsDoingFreeSpins)
            {
                // In free spins the text always shows the combined multiplier, for example 3 times
                // 2 gives "6X"; the base game shows a multiplier only when it is above 1.
                return "Scatter Paid at " + (multiplier * iFSMultiplier).ToString() + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, true, 1);
            }
            else
            {
                if(multiplier > 1)
                    return "Scatter Paid at " + multiplier.ToString() + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, true, 1);
                else
                    return "Scatter Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, true, 1);
            }
        }

        private void SetTriggerBonusPayline(WinningLineInfo line, int reelId)
        {
            // The reelId argument is passed to pListReelSets.At, so it picks the reel set whose 20
            // cells, rows 1-4 on every reel, fill the line.
            PhantomArrayList<HydraSymbol> pWinningSymbolForLine = new PhantomArrayList<HydraSymbol>();
            line.payboxColor = GetColorForBonusPaybox();
            // The castle symbol (17) is the line's winning symbol.
            line.AddWinningSymbol(17);
            for (int iReelId = 0; iReelId < 5; iReelId++)
            {
                for (int iRowId = 1; iRowId <= 4; iRowId++)
                {
                    line.AddSymbolOfInterest(iReelId, iRowId);
                    pWinningSymbolForLine.Add(pListReelSets.At(reelId).GetHydraSymbolImage(iReelId, iRowId));
                }
            }
            line.SetSymbolsInPayline(pWinningSymbolForLine);
            line.winningSymbolCount = pWinningSymbolForLine.Size();
        }

        private void SetupFreeSpinExtraBonuses()
        {
            // Orange symbol 0 counts set the multiplier, green symbol 4 counts set the spins, and
            // purple symbol 8 counts set the bonus credits, which are scaled by the bet per line.
            int count = pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(0, true);
            iFSMultiplier = ((DragonsFireHDMathModel)mathModel).GetFreeSpinMultiplier(count);
            count = pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(4, true);
            iFSFreeSpins = ((DragonsFireHDMathModel)mathModel).GetFreeSpinAwards(count);
            count = pListReelSets.At(GetAppropriateReelSet()).GetTotalNumberOfSymbolsOnReels(8, true);
            iFSBonusCredits = ((DragonsFireHDMathModel)mathModel).GetFreeSpinBonusCredits(count) * m_iBetPerLine;
        }

        private float ShowFreeSpinBonusBoxes(float fadeDuration)
        {
            // Shows the math model's values for zero dragons of each colour as starting points;
            // StartFreeSpinBonusAnimation then steps them up.
            int count = ((DragonsFireHDMathModel)mathModel).GetFreeSpinMultiplier(0);
            int mult = count;
            long creds = ((DragonsFireHDMathModel)mathModel).GetFreeSpinBonusCredits(0) * m_iBetPerLine;
            count = ((DragonsFireHDMathModel)mathModel).GetFreeSpinAwards(0);
            int spins = count;

            pSprite_BonusFont_Multiplier.SetText(mult.ToString() + "x");
            //better to set these variables on scatter reveal, but we're launching this early so doing it this way makes for less rewrite
            pSprite_BonusFont_Scatter.SetText(GetBonusCreditsText(creds));
            pSprite_BonusFont_Spins.SetText(spins.ToString());

            QueueFadeTopBonuses(1, fadeDuration);
            // The fixed 500 ms return value is the wait used by UpdateFSTransIn, not the fade
            // length.
            return 500f;
        }

        private float StartFreeSpinBonusAnimation()
        {
            int i;
            int multCount = 0, spinCount = 0, creditCount = 0;
            float totalTime;
            float startTime = PhantomUtil.PhantomGetTimeMS();
            DragonsFireHDScatterInfo info = GetScatterPayInfo(GetAppropriateReelSet());

            totalTime = startTime;

            // Goes through reels 0-3 only, one per bottom box. Each colour's counter grows with
            // each matching dragon, so repeated colours step their text up one firework at a time.
            for (i = 0; i < 4; i++)
            {
                if (info.arrayPictureDragonIds[i] != -1)
                {
                    pSprite_BottomBonusBoxes[i].CreateFromAnimatingAEComposition(assetMap_DragonsFire.ae_BottomBonusBoxes[info.arrayPictureDragonIds[i]].Clone());
                    pSprite_BottomBonusBoxes[i].QueueFade(startTime, 1f, 0f);
                    pSprite_BottomBonusBoxes[i].QueueStartAnimation(startTime);
                    startTime += fFireworkStartTimeOffset;

                    int fwId = 0;
                    switch (info.arrayPictureDragonIds[i])
                    {
                        // Orange steps the multiplier text and uses firework 0; purple and green
                        // swap firework indices 1 and 2 relative to their dragon IDs.
                        case 0:
                            fwId = 0;
                            multCount++;
                            int stateMult = ((DragonsFireHDMathModel)mathModel).GetFreeSpinMultiplier(multCount);
                            pSprite_BonusFont_Multiplier.QueueChangeText(startTime + fFireworkRevealDuration, stateMult.ToString() + "x");
                            break;
                        case 1:
                            fwId = 2;
                            spinCount++;
                            int spins = ((DragonsFireHDMathModel)mathModel).GetFreeSpinAwards(spinCount);
                            pSprite_BonusFont_Spins.QueueChangeText(startTime + fFireworkRevealDuration, spins.ToString());
                            break;
                        case 2:
                            fwId = 1;
                            creditCount++;
                            long stateCredits = ((DragonsFireHDMathModel)mathModel).GetFreeSpinBonusCredits(creditCount) * m_iBetPerLine;
                            pSprite_BonusFont_Scatter.QueueChangeText(startTime+ fFireworkRevealDuration, GetBonusCreditsText(stateCredits));
                            break;
                        default:
                            fwId = -1;
                            break;
                    }
                    if (fwId != -1)
                    {
                        pSprite_Fireworks[i].CreateFromParticleSystem(assetMap_DragonsFire.pParticle_Fireworks[i][fwId]);
                        pSprite_Fireworks[i].QueueFade(startTime, 1f, 0f);
                        pSprite_Fireworks[i].QueueStartAnimation(startTime);
                        pSprite_GameTimer.QueuePlaySound(startTime, assetMap_DragonsFire.pSample_Firework[i]);
                        pSprite_GameTimer.QueuePlaySound(startTime + fFireworkRevealDuration, assetMap_DragonsFire.pSample_Firework_Landed[i]);
                        float thisTime = assetMap_DragonsFire.pParticle_Fireworks[i][fwId].GetEstimatedDuration();
                        // The next box starts 800 ms before this firework's estimated end; for
                        // example, a 2000 ms firework moves the start on by 1200 ms.
                        startTime = startTime + thisTime - fSkipTrailingFirework;
                    }
                }
            }

            // Returns the time from now to the last scheduled start, which the caller waits on
            // before touch-to-start appears.
            return startTime - totalTime;
        }

        private void HideFreeSpinBonusAnimation(float fadeDuration)
        {
            int i;
            float startTime = PhantomUtil.PhantomGetTimeMS();

            for (i = 0; i < 4; i++)
            {
                // The boxes fade out over the transition, while the fireworks are cut off at once.
                pSprite_BottomBonusBoxes[i].QueueFade(startTime, 0f, fadeDuration);
                pSprite_BottomBonusBoxes[i].QueueStopAnimation(startTime + fadeDuration);
                pSprite_Fireworks[i].SetFadeLevel(0f);
                pSprite_Fireworks[i].StopAnimation();
            }
        }

        private void QueueFadeTopBonuses(float fadeLevel, float fadeDuration)
        {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_TopBonuses.QueueFade(startTime, fadeLevel, fadeDuration);
            pSprite_BonusFont_Multiplier.QueueFade(startTime, fadeLevel, fadeDuration);
            // The scatter counter is hidden outright when there are no bonus credits, and the
            // shine is faded only when hiding.
            if (iFSBonusCredits == 0)
                pSprite_BonusFont_Scatter.SetFadeLevel(0f);
            else
                pSprite_BonusFont_Scatter.QueueFade(startTime, fadeLevel, fadeDuration);
            pSprite_BonusFont_Spins.QueueFade(startTime, fadeLevel, fadeDuration);
            if(fadeLevel == 0f)
                pSprite_TopBonusShine.QueueFade(startTime, fadeLevel, fadeDuration);
        }

        private DragonsFireHDScatterInfo GetScatterPayInfo(int reelSetId)
        {
            DragonsFireHDScatterInfo info = new DragonsFireHDScatterInfo();

            // Walks reels 0-4 and stops at the first reel without a dragon, so only leading
            // dragons count. bSameDragon compares each symbol ID with reel 0's.
            bool bSameDragon = true;
            int lastDragonID = -1;
            int symbolId;

            for (int i = 0; i < 5; i++)
            {
                info.arrayPictureDragonIds[i] = GetPictureDragonIdForReel(reelSetId, i);
                if (info.arrayPictureDragonIds[i] != -1)
                {
                    symbolId = pListReelSets.At(reelSetId).GetSymbolImageIndex(i, 1);
                    info.iDragonCount++;
                    if (i == 0)
                        lastDragonID = symbolId;

                    if (symbolId != lastDragonID)
                        bSameDragon = false;
                }
                else
                {
                    // The break skips the store at the bottom of the loop, so info keeps the flag
                    // from the last dragon reel. For example, three identical dragons followed by
                    // a blank gives a count of 3 with bSameDragon true.
                    bSameDragon = false;
                    break;
                }
                info.bSameDragon = bSameDragon;
            }
            return info;
        }

        private long GetDragonScatterPay(DragonsFireHDScatterInfo scatterInfo)
        {
            long retVal;
            if (scatterInfo.bSameDragon)
            {
                // Same-dragon pays depend on the first reel's picture and the count; mixed pays
                // depend only on the count, and both are scaled by the bet per line.
                retVal = ((DragonsFireHDMathModel)mathModel).GetSameDragonsPay(scatterInfo.arrayPictureDragonIds[0], scatterInfo.iDragonCount) * m_iBetPerLine;
            }
            else
            {
                retVal = ((DragonsFireHDMathModel)mathModel).GetMixedDragonsPay(scatterInfo.iDragonCount) * m_iBetPerLine;
            }
            return retVal;
        }

        private string GetBonusCreditsText(long credits) {
            // Formats bonus credits the same way as the scatter text elsewhere in this class.
            return HydraUtil.GetFormattedNumberStringFromPennies(credits, true, m_iBetPerLine >= 100, true, 1);
        }

        private void CustomFadeBackToBaseReelPlate(float fDuration)
        {
            // Mirrors FadeToFreeSpinReelPlate in reverse, also hiding the top bonuses and playing
            // the flash sound at the white peak.
            float startTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_FSReelPlate.QueueFade(startTime, 1f, 0f, fDuration);
            QueueFadeTopBonuses(0f, fDuration);
            pSprite_WhiteScreen.QueueFade(startTime, 0f, 1f, fDuration);
            pSprite_WhiteScreen.QueuePlaySound(startTime + fDuration, assetMap_DragonsFire.pSample_Flash_Transout);
            startTime = startTime + fDuration + fWhiteFadeDuration;
            pSprite_WhiteScreen.QueueFade(startTime, 1f, 0f, fDuration);
            pSprite_BGReelPlate.QueueFade(startTime, 0f, 1f, fDuration);
        }

        private bool IsBonusGuaranteeNeeded()
        {
            // True when the free-spin win plus the trigger offset is below 10 times the total bet;
            // for example, 2000 + 1000 < 4000 with a total bet of 400.
            return (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount());
        }

        private void ShowBonusGuarantee(float duration)
        {
            float startTime = PhantomUtil.PhantomGetTimeMS();
            // Shows the big guarantee at once with the bell sound and hides it after the given
            // duration.
            pSprite_BonusGuarantee.QueueFade(startTime, 1f, 0f);
            pSprite_BonusGuarantee.QueuePlaySound(startTime, assetMap_DragonsFire.pSample_BoxingBell);
            startTime = startTime + duration;
            pSprite_BonusGuarantee.QueueFade(startTime, 0f, 0f);
        }

        protected override void Dispose()
        {
            base.Dispose();
            // The winstack is destroyed after the base disposal runs.
            pNewWinstack.Destroy();
        }

        //if you want to add collectables, just overload these to return true and setup the slot info, along with handling the collectable separately
        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Each set records reels times visible rows as its position count; only set 1 is
            // tagged with the free-spin logic ID.
            for (int i = 0, count = pListReelSets.Size(); i < count; i++)
            {
                int positionCount = pListReelSets[i].GetNumberOfReels() * pListReelSets[i].GetNumberOfVisibleRowsForReel(0);
                collectableInfo.SetReelSetInfo(i, positionCount, i == 1 ? DragonsFireHDSlotCelebrations.FS_LOGIC_ID : -1);
            }
        }

        #endregion

        /// <summary>
        /// Holds the result of GetScatterPayInfo. The picture IDs start at -1, and only the leading
        /// dragon reels are filled in.
        /// </summary>
        private class DragonsFireHDScatterInfo
        {
            public bool bSameDragon;
            public int iDragonCount;
            public int[] arrayPictureDragonIds;

            public DragonsFireHDScatterInfo()
            {
                bSameDragon = false;
                iDragonCount = 0;
                arrayPictureDragonIds = new int[5];
                for (int i = 0; i < 5; i++)
                    arrayPictureDragonIds[i] = -1;
            }
        }
    }
}

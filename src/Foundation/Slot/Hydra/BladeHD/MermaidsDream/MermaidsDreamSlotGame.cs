/*
 * Runs one five-reel slot game on top of HydraBladeSlotGameHD: it loads the game's asset bundle,
 * builds a base reel set and a free-spin reel set, and overrides the base class's hooks for
 * rendering, reel landing, payouts and the free-spin flow. The Init overrides depend on one
 * another: the asset map built in InitAssetBundles feeds every later one, the coord placeholders
 * must exist before InitCoords fills them, and reel set 0 must be added before reel set 1 so list
 * positions match reel-set IDs. The free-spin flow moves through trigger, transition in, click to
 * continue, retrigger and transition out, each an Init/Update pair that queues timed sprite
 * actions and calls CheckPayoutStatus once those actions finish. IsDoingFreeSpins decides which of
 * two reel-frame sprites scales globally and which one slides, so flipping it partway through a
 * transition swaps their roles.
 */
using UnityEngine;
using System.Collections.Generic;
using Spine.Unity;
using RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
public class MermaidsDreamSlotGame : HydraBladeSlotGameHD
{
    /// <summary>
    /// Created in InitAssetBundles; every later Init method reads its textures, fonts, coords,
    /// samples and math loader from it, so it must be set before any of them run.
    /// </summary>
    protected MermaidsDreamAssetMap pAssetMap_MD;

    // Hydra symbols
    protected HydraSymbol[] pSymbols_Main;
    protected HydraSymbol[] pSymbols_Free;

    // Paylines
    protected PaylineConfigData pBasePaylineConfig;
    protected PaylineConfigData pFreePaylineConfig;

    // Phantom sprites
    protected PhantomSprite pSprite_Timer;
    protected PhantomSprite pSprite_ReelFrame;
    protected PhantomSprite pSprite_FSReelFrame;
    protected PhantomSprite pSprite_WinstackFrame;
    protected PhantomSprite pSprite_Logo;
    protected PhantomSprite pSprite_FSLogo;
    protected PhantomSprite pSprite_FreeSpinsAwarded;
    protected PhantomSprite pSprite_TouchToStart;
    protected PhantomSprite pSprite_FSAwardedText;
    protected PhantomSprite pSprite_BonusTriggerText;
    protected PhantomSprite pSprite_Transition;
    protected PhantomSprite pSprite_TransitionFont;
    protected PhantomSprite pSprite_RetriggerFrame;
    protected PhantomSprite pSprite_RetriggerText;
    protected PhantomSprite pSprite_BonusGuarantee;
    /// <summary>
    /// Carries only a position. UpdateSprites copies its mid y into the free reels' clip rects
    /// every frame, so queuing a move on it slides the visible area of the free reels.
    /// </summary>
    protected PhantomSprite pSprite_FreeReelsClipRectYCoord;

    // Coords
    protected PhantomArrayList<PhantomRect> pList_MermaidsDreamCoords = new PhantomArrayList<PhantomRect>();

    // Internal
    protected int iNumBonusSymbolsLanded;
    /// <summary>
    /// Holds the last award chosen by GetNumberOfFreeSpinsAwarded or
    /// GetNumberOfRetriggerSpinsAwarded, and is read later for the count-up, transition and
    /// retrigger text. It keeps its old value when those methods return 0.
    /// </summary>
    protected int iNumFreeSpinsAwarded;
    /// <summary>
    /// Latches the first mouse-button release seen on the trans-in screen, so the click still
    /// counts if the reel frame is still animating; it is cleared per spin.
    /// </summary>
    protected bool mouseButtonPressed;

    public MermaidsDreamSlotGame() : base()
    {
    }

    public override void Awake()
    {
        base.Awake();

        UsePhantomSpriteMeshRenderablePixelHack = true;
    }

    public override PhantomSample GetIntroMusic()
    {
        return pAssetMap_MD.pSample_Intro;
    }

    public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
    {
        base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
        // The dictionary indexer throws KeyNotFoundException when the "MermaidsDream.unity3d"
        // bundle was not loaded, and every later Init method depends on this map.
        pAssetMap_MD = new MermaidsDreamAssetMap(pLoadedBundles["MermaidsDream.unity3d"], stageWidth, stageHeight);
    }

    /// <summary>
    /// Sets the line and bet counts and adds 66 placeholder rects. InitCoords later overwrites
    /// indices 0–65 with ReplaceAt, which needs those entries to exist already.
    /// </summary>
    public override void InitPreAssetVariables()
    {
        base.InitPreAssetVariables();

        m_iNumberOfPaycharts = 6;
        m_iNumberOfPaylines = 40;
        m_iPaylinesBetCount = 40;
        m_iLinesPerBet = 1;
        m_iBetPerLine = (long) CONFIG_defaultBetPerLine;

        pSprite_Timer = new PhantomSprite();

        bCountupFreeSpinsInstantly = true;

        // Base payline cycling uses the same interval that each reel set's payline renderer is
        // given in InitReelSet.
        SetBasePaylineCycleRate(GetPaylineCycleInterval());

        for (int i = 0; i < 66; ++i)
        {
            pList_MermaidsDreamCoords.Add(new PhantomRect(0, 0, 0, 0));
        }

        mouseButtonPressed = false;
        iNumBonusSymbolsLanded = 0;
    }

    protected override void InitPaylineConfigData()
    {
        // The free-spin config has 80 lines, which matches the 80-line bet count that InitReelSet
        // gives reel set 1.
        pBasePaylineConfig = new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_MermaidsDream"));
        pFreePaylineConfig = new PaylineConfigData(this.assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_80_Lines_MermaidsDream"));
    }

    protected override void InitBaseGameCoords()
    {
        // Lets the base fill the shared HydraBase coord list first, then overwrites entry 0 with
        // this game's Background rect.
        base.InitBaseGameCoords();

        CoordLoader coordLoader = pAssetMap_MD.pCoords;

        pList_HydraBaseCoords[0] = coordLoader.GetRect("Background");
    }

    protected override void InitCoords()
    {
        base.InitCoords();

        CoordLoader coordLoader = pAssetMap_MD.pCoords;
        //Background
        PhantomRect rectReelFrame = coordLoader.GetRect("ReelFrame");
        // Entry 0 gets a clone of the full reel-frame rect taken before the rect is changed. Entry
        // 1 then becomes a zero-height rect at the frame's bottom edge (y + h). Base reels use
        // entry 1's centre as their minimum-scale point, and free reels use entry 0's centre.
        pList_HydraBladeCoords.ReplaceAt(0, rectReelFrame.Clone());
        rectReelFrame.y += rectReelFrame.h;
        rectReelFrame.h = 0;
        pList_HydraBladeCoords.ReplaceAt(1, rectReelFrame.Clone());
        // Copies rects 0–65 by index from the coord loader into the placeholders, so any index
        // used later (up to 65) must exist in the coord data.
        for (int i = 0; i < 66; ++i)
            pList_MermaidsDreamCoords.ReplaceAt(i, coordLoader.GetRect(i));

        InitScalingVariables();
    }

    public override void InitCelebrations()
    {
        base.InitCelebrations();
        (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).InitFreeSpinSamples(pAssetMap_MD.pSample_FSLoop, null, null);
    }

    public override void InitPaycharts()
    {
        base.InitPaycharts();
        // The paychart's payglass is drawn inside coord rect 64.
        m_pPaychartObject.SetPayglassDrawRect(pAssetMap_MD.pCoords.GetRect(64));
    }

    protected override HydraPaychart GetNewHydraPaychart()
    {
        return new HydraOnDemandPaychart("MermaidsDream");
    }

    public override void InitPhantomTextures()
    {
        base.InitPhantomTextures();
        reelPlateDrawable = pAssetMap_MD.pTexture_Backgound;
        freeSpinReelPlateDrawable = pAssetMap_MD.pTexture_BackgoundFS;
    }

    /// <summary>
    /// Places each overlay sprite at the centre of a MermaidsDream coord rect, so InitCoords must
    /// have run first. Sprites that only appear during the free-spin flow start at fade 0 and are
    /// revealed later by queued fades.
    /// </summary>
    public override void InitPhantomSprites()
    {
        base.InitPhantomSprites();

        // --------------------------
        // Non-game overlay sprites
        // --------------------------
        pSprite_ReelFrame = new PhantomSprite();
        pSprite_ReelFrame.CreateFromPhantomTexture(pAssetMap_MD.pTexture_BaseReelFrame);
        pSprite_ReelFrame.SetMidPosition(pList_MermaidsDreamCoords.At(1).Center());

        pSprite_FSReelFrame = new PhantomSprite();
        // Built from the same texture and position as the base frame, and starts hidden. From here
        // on, the two frame sprites are reached through GetGlobalReelframeScalingSprite and
        // GetNonGlobalScalingReelframeSprite, which always return opposite ones.
        pSprite_FSReelFrame.CreateFromPhantomTexture(pAssetMap_MD.pTexture_BaseReelFrame);
        pSprite_FSReelFrame.SetMidPosition(pList_MermaidsDreamCoords.At(1).Center());
        pSprite_FSReelFrame.SetFadeLevel(0.0f);

        pSprite_WinstackFrame = new PhantomSprite();
        pSprite_WinstackFrame.CreateFromPhantomTexture(pAssetMap_MD.pTexture_FrameTop);
        pSprite_WinstackFrame.SetMidPosition(pList_MermaidsDreamCoords.At(21).Center());

        pSprite_Logo = new PhantomSprite();
        pSprite_Logo.CreateFromPhantomTexture(pAssetMap_MD.pTexture_Logo);
        pSprite_Logo.SetMidPosition(pList_MermaidsDreamCoords.At(58).Center());

        pSprite_FSLogo = new PhantomSprite();
        pSprite_FSLogo.CreateFromPhantomTexture(pAssetMap_MD.pTexture_FSLogo);
        pSprite_FSLogo.SetMidPosition(pList_MermaidsDreamCoords.At(20).Center());
        pSprite_FSLogo.SetFadeLevel(0.0f);

        pSprite_CreditMeterBackground = new PhantomSprite();
        pSprite_TotalBetBackground = new PhantomSprite();

        pSprite_FreeSpinsAwarded = new PhantomSprite();
        pSprite_FreeSpinsAwarded.CreateFromPhantomTexture(pAssetMap_MD.pTexture_WinStackFreeSpinsAwarded);
        pSprite_FreeSpinsAwarded.SetMidPosition(pList_MermaidsDreamCoords.At(63).Center());
        pSprite_FreeSpinsAwarded.SetFadeLevel(0.0f);

        pSprite_TouchToStart = new PhantomSprite();
        pSprite_TouchToStart.CreateFromPhantomTexture(pAssetMap_MD.pTexture_TouchAnyButtonToStart);
        pSprite_TouchToStart.SetMidPosition(pList_MermaidsDreamCoords.At(62).Center());
        pSprite_TouchToStart.SetFadeLevel(0.0f);

        // Starts as empty text; CountupFreeSpinsWon queues the digits shown in it.
        pSprite_FSAwardedText = new PhantomSprite(string.Empty, pAssetMap_MD.pFont_WSFS);
        pSprite_FSAwardedText.SetMidPosition(pList_MermaidsDreamCoords.At(60).Center());
        pSprite_FSAwardedText.SetScale(1.0f);

        pSprite_BonusTriggerText = new PhantomSprite();
        pSprite_BonusTriggerText.CreateFromPhantomTexture(pAssetMap_MD.pTexture_WinStackBonusAwarded);
        pSprite_BonusTriggerText.SetMidPosition(pList_MermaidsDreamCoords.At(61).Center());
        pSprite_BonusTriggerText.SetFadeLevel(0.0f);

        pSprite_Transition = new PhantomSprite();
        pSprite_Transition.CreateFromPhantomTexture(pAssetMap_MD.pTexture_Transition);
        pSprite_Transition.SetMidPosition(pList_MermaidsDreamCoords.At(8).Center());
        pSprite_Transition.SetFadeLevel(0.0f);

        // Its text is set to the award count in InitFSClickToContinue.
        pSprite_TransitionFont = new PhantomSprite(string.Empty, pAssetMap_MD.pFont_FSAwarded);
        pSprite_TransitionFont.SetMidPosition(pList_MermaidsDreamCoords.At(9).Center());
        pSprite_TransitionFont.SetFadeLevel(0.0f);

        pSprite_RetriggerFrame = new PhantomSprite();
        pSprite_RetriggerFrame.CreateFromPhantomTexture(pAssetMap_MD.pTexture_AdditionalFSAwarded);
        pSprite_RetriggerFrame.SetMidPosition(pList_MermaidsDreamCoords.At(18).Center());
        pSprite_RetriggerFrame.SetFadeLevel(0.0f);

        // Its text is set to the retrigger award in InitFSRetrigger.
        pSprite_RetriggerText = new PhantomSprite(string.Empty, pAssetMap_MD.pFont_AdditionalFS);
        pSprite_RetriggerText.SetMidPosition(pList_MermaidsDreamCoords.At(19).Center());
        pSprite_RetriggerText.SetFadeLevel(0.0f);

        pSprite_BonusGuarantee = new PhantomSprite();
        // Takes its texture from the Blade asset map and its position from Blade coord 30, not
        // from this game's coords.
        pSprite_BonusGuarantee.CreateFromPhantomTexture(pAssetMap_Blade.pTexture_BonusGuarantee);
        pSprite_BonusGuarantee.SetMidPosition(pList_HydraBladeCoords.At(30).Center());
        pSprite_BonusGuarantee.SetFadeLevel(0.0f);

        pSprite_FreeReelsClipRectYCoord = new PhantomSprite();
        // Starts at (0,0), so until InitFSClickToContinue moves it, UpdateSprites writes y = 0
        // into the free reels' clip rects.
        pSprite_FreeReelsClipRectYCoord.SetMidPosition(new PhantomPoint(0, 0));
    }

    public override void InitMathModel()
    {
        // Replaces the math model after base setup. The loader must be attached before
        // InitMathVars runs, and InitSymbolLists and InitReelSets later read pays and reel
        // probabilities from this instance.
        base.InitMathModel();

        mathModel = new MermaidsDreamMathClass();
        mathModel.SetMathLoader(pAssetMap_MD.pMaths);
        mathModel.InitMathVars();
    }

    /// <summary>
    /// Creates base symbols 0–20 sized by coord 7 and free symbols 21–43 sized by coord 17, taking
    /// pays from the math model and ranks from iSymbolRank by ID. It then links tall-symbol pieces
    /// and flags the wild, scatter/bonus and non-adjustable symbols. The math model must already be
    /// set.
    /// </summary>
    protected override void InitSymbolLists()
    {
        int i;

        float symbolRectW = pAssetMap_MD.pCoords.GetRect(7).w;
        float symbolRectH = pAssetMap_MD.pCoords.GetRect(7).h;
        float bonusSymbolRectW = pAssetMap_MD.pCoords.GetRect(17).w;
        float bonusSymbolRectH = pAssetMap_MD.pCoords.GetRect(17).h;

        pSymbols_Main = new HydraSymbol[21];
        pSymbols_Free = new HydraSymbol[44];

        HydraSymbol symbol = null;

        // Base symbols
        for (i = 0; i < 21; ++i)
        {
            symbol = new HydraSymbol(i, pAssetMap_MD.pAnims_BaseSymbols[i], symbolRectW, symbolRectH);
            symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
            symbol.SetSymbolRank(iSymbolRank[i]);
            pSymbols_Main[i] = symbol;
        }

        for (i = 21; i < 44; ++i)
        {
            // Free animations are looked up by symbol ID, so pAnims_FreeSymbols needs at least 44
            // entries to reach IDs 21–43.
            symbol = new HydraSymbol(i, pAssetMap_MD.pAnims_FreeSymbols[i], bonusSymbolRectW, bonusSymbolRectH);
            symbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
            symbol.SetSymbolRank(iSymbolRank[i]);
            pSymbols_Free[i] = symbol;
        }

        pSymbols_Free[0] = symbol;

        // IDs 0 and 1 form a two-piece wild, and each lists the other as its tall piece.
        pSymbols_Main[0].SetWildBehavior(true, true);
        pSymbols_Main[0].AddTallSymbolPiece(1);
        pSymbols_Main[1].SetWildBehavior(true, true);
        pSymbols_Main[1].AddTallSymbolPiece(0);

        // IDs 19 and 20 form a two-piece scatter that is also a bonus symbol.
        // GetNumberOfBonusSymbolsOnReel relies on this link so that a stacked 19/20 pair counts
        // once.
        pSymbols_Main[19].SetIsScatterSymbol(true);
        pSymbols_Main[19].AddTallSymbolPiece(20);
        pSymbols_Main[19].SetIsBonusSymbol(true);
        pSymbols_Main[20].SetIsScatterSymbol(true);
        pSymbols_Main[20].AddTallSymbolPiece(19);
        pSymbols_Main[20].SetIsBonusSymbol(true);

        // IDs 2 through 9 form one tall group, and each member lists the other seven as pieces.
        pSymbols_Main[2].AddTallSymbolPiece(3);
        pSymbols_Main[2].AddTallSymbolPiece(4);
        pSymbols_Main[2].AddTallSymbolPiece(5);
        pSymbols_Main[2].AddTallSymbolPiece(6);
        pSymbols_Main[2].AddTallSymbolPiece(7);
        pSymbols_Main[2].AddTallSymbolPiece(8);
        pSymbols_Main[2].AddTallSymbolPiece(9);

        pSymbols_Main[3].AddTallSymbolPiece(2);
        pSymbols_Main[3].AddTallSymbolPiece(4);
        pSymbols_Main[3].AddTallSymbolPiece(5);
        pSymbols_Main[3].AddTallSymbolPiece(6);
        pSymbols_Main[3].AddTallSymbolPiece(7);
        pSymbols_Main[3].AddTallSymbolPiece(8);
        pSymbols_Main[3].AddTallSymbolPiece(9);

        pSymbols_Main[4].AddTallSymbolPiece(2);
        pSymbols_Main[4].AddTallSymbolPiece(3);
        pSymbols_Main[4].AddTallSymbolPiece(5);
        pSymbols_Main[4].AddTallSymbolPiece(6);
        pSymbols_Main[4].AddTallSymbolPiece(7);
        pSymbols_Main[4].AddTallSymbolPiece(8);
        pSymbols_Main[4].AddTallSymbolPiece(9);

        pSymbols_Main[5].AddTallSymbolPiece(2);
        pSymbols_Main[5].AddTallSymbolPiece(3);
        pSymbols_Main[5].AddTallSymbolPiece(4);
        pSymbols_Main[5].AddTallSymbolPiece(6);
        pSymbols_Main[5].AddTallSymbolPiece(7);
        pSymbols_Main[5].AddTallSymbolPiece(8);
        pSymbols_Main[5].AddTallSymbolPiece(9);

        pSymbols_Main[6].AddTallSymbolPiece(2);
        pSymbols_Main[6].AddTallSymbolPiece(3);
        pSymbols_Main[6].AddTallSymbolPiece(4);
        pSymbols_Main[6].AddTallSymbolPiece(5);
        pSymbols_Main[6].AddTallSymbolPiece(7);
        pSymbols_Main[6].AddTallSymbolPiece(8);
        pSymbols_Main[6].AddTallSymbolPiece(9);

        pSymbols_Main[7].AddTallSymbolPiece(2);
        pSymbols_Main[7].AddTallSymbolPiece(3);
        pSymbols_Main[7].AddTallSymbolPiece(4);
        pSymbols_Main[7].AddTallSymbolPiece(5);
        pSymbols_Main[7].AddTallSymbolPiece(6);
        pSymbols_Main[7].AddTallSymbolPiece(8);
        pSymbols_Main[7].AddTallSymbolPiece(9);

        pSymbols_Main[8].AddTallSymbolPiece(2);
        pSymbols_Main[8].AddTallSymbolPiece(3);
        pSymbols_Main[8].AddTallSymbolPiece(4);
        pSymbols_Main[8].AddTallSymbolPiece(5);
        pSymbols_Main[8].AddTallSymbolPiece(6);
        pSymbols_Main[8].AddTallSymbolPiece(7);
        pSymbols_Main[8].AddTallSymbolPiece(9);

        pSymbols_Main[9].AddTallSymbolPiece(2);
        pSymbols_Main[9].AddTallSymbolPiece(3);
        pSymbols_Main[9].AddTallSymbolPiece(4);
        pSymbols_Main[9].AddTallSymbolPiece(5);
        pSymbols_Main[9].AddTallSymbolPiece(6);
        pSymbols_Main[9].AddTallSymbolPiece(7);
        pSymbols_Main[9].AddTallSymbolPiece(8);

        // The free set mirrors the base layout with IDs shifted: 21/22 are the wild pair, 42/43
        // the scatter-bonus pair and 23–30 the tall group.
        pSymbols_Free[21].SetWildBehavior(true, true);
        pSymbols_Free[21].AddTallSymbolPiece(22);
        pSymbols_Free[22].SetWildBehavior(true, true);
        pSymbols_Free[22].AddTallSymbolPiece(21);

        pSymbols_Free[42].SetIsScatterSymbol(true);
        pSymbols_Free[42].AddTallSymbolPiece(43);
        pSymbols_Free[42].SetIsBonusSymbol(true);
        pSymbols_Free[43].SetIsScatterSymbol(true);
        pSymbols_Free[43].AddTallSymbolPiece(42);
        pSymbols_Free[43].SetIsBonusSymbol(true);

        pSymbols_Free[23].AddTallSymbolPiece(24);
        pSymbols_Free[23].AddTallSymbolPiece(25);
        pSymbols_Free[23].AddTallSymbolPiece(26);
        pSymbols_Free[23].AddTallSymbolPiece(27);
        pSymbols_Free[23].AddTallSymbolPiece(28);
        pSymbols_Free[23].AddTallSymbolPiece(29);
        pSymbols_Free[23].AddTallSymbolPiece(30);

        pSymbols_Free[24].AddTallSymbolPiece(23);
        pSymbols_Free[24].AddTallSymbolPiece(25);
        pSymbols_Free[24].AddTallSymbolPiece(26);
        pSymbols_Free[24].AddTallSymbolPiece(27);
        pSymbols_Free[24].AddTallSymbolPiece(28);
        pSymbols_Free[24].AddTallSymbolPiece(29);
        pSymbols_Free[24].AddTallSymbolPiece(30);

        pSymbols_Free[25].AddTallSymbolPiece(23);
        pSymbols_Free[25].AddTallSymbolPiece(24);
        pSymbols_Free[25].AddTallSymbolPiece(26);
        pSymbols_Free[25].AddTallSymbolPiece(27);
        pSymbols_Free[25].AddTallSymbolPiece(28);
        pSymbols_Free[25].AddTallSymbolPiece(29);
        pSymbols_Free[25].AddTallSymbolPiece(30);

        pSymbols_Free[26].AddTallSymbolPiece(23);
        pSymbols_Free[26].AddTallSymbolPiece(24);
        pSymbols_Free[26].AddTallSymbolPiece(25);
        pSymbols_Free[26].AddTallSymbolPiece(27);
        pSymbols_Free[26].AddTallSymbolPiece(28);
        pSymbols_Free[26].AddTallSymbolPiece(29);
        pSymbols_Free[26].AddTallSymbolPiece(30);

        pSymbols_Free[27].AddTallSymbolPiece(23);
        pSymbols_Free[27].AddTallSymbolPiece(24);
        pSymbols_Free[27].AddTallSymbolPiece(25);
        pSymbols_Free[27].AddTallSymbolPiece(26);
        pSymbols_Free[27].AddTallSymbolPiece(28);
        pSymbols_Free[27].AddTallSymbolPiece(29);
        pSymbols_Free[27].AddTallSymbolPiece(30);

        pSymbols_Free[28].AddTallSymbolPiece(23);
        pSymbols_Free[28].AddTallSymbolPiece(24);
        pSymbols_Free[28].AddTallSymbolPiece(25);
        pSymbols_Free[28].AddTallSymbolPiece(26);
        pSymbols_Free[28].AddTallSymbolPiece(27);
        pSymbols_Free[28].AddTallSymbolPiece(29);
        pSymbols_Free[28].AddTallSymbolPiece(30);

        pSymbols_Free[29].AddTallSymbolPiece(23);
        pSymbols_Free[29].AddTallSymbolPiece(24);
        pSymbols_Free[29].AddTallSymbolPiece(25);
        pSymbols_Free[29].AddTallSymbolPiece(26);
        pSymbols_Free[29].AddTallSymbolPiece(27);
        pSymbols_Free[29].AddTallSymbolPiece(28);
        pSymbols_Free[29].AddTallSymbolPiece(30);

        pSymbols_Free[30].AddTallSymbolPiece(23);
        pSymbols_Free[30].AddTallSymbolPiece(24);
        pSymbols_Free[30].AddTallSymbolPiece(25);
        pSymbols_Free[30].AddTallSymbolPiece(26);
        pSymbols_Free[30].AddTallSymbolPiece(27);
        pSymbols_Free[30].AddTallSymbolPiece(28);
        pSymbols_Free[30].AddTallSymbolPiece(29);

        // SetIsAdjustable(false) goes to the first piece of each wild and scatter pair (0 and 19
        // in the base set, 21 and 42 in the free set) and to seven of the eight members of each
        // tall group.
        pSymbols_Main[2].SetIsAdjustable(false);
        pSymbols_Main[3].SetIsAdjustable(false);
        pSymbols_Main[4].SetIsAdjustable(false);
        pSymbols_Main[5].SetIsAdjustable(false);
        pSymbols_Main[6].SetIsAdjustable(false);
        pSymbols_Main[7].SetIsAdjustable(false);
        pSymbols_Main[8].SetIsAdjustable(false);

        pSymbols_Main[0].SetIsAdjustable(false);
        pSymbols_Main[19].SetIsAdjustable(false);

        pSymbols_Free[23].SetIsAdjustable(false);
        pSymbols_Free[24].SetIsAdjustable(false);
        pSymbols_Free[25].SetIsAdjustable(false);
        pSymbols_Free[26].SetIsAdjustable(false);
        pSymbols_Free[27].SetIsAdjustable(false);
        pSymbols_Free[28].SetIsAdjustable(false);
        pSymbols_Free[29].SetIsAdjustable(false);

        pSymbols_Free[21].SetIsAdjustable(false);
        pSymbols_Free[42].SetIsAdjustable(false);
    }

    protected override void InitReelSets()
    {
        // Both reel sets depend on the symbol arrays and payline configs built earlier.
        base.InitReelSets();

        // Get reel probabilities.
        int[][] baseReelProbs = (mathModel as MermaidsDreamMathClass).GetReelProbsForSet(0);
        // The as-cast depends on InitMathModel having installed a MermaidsDreamMathClass.
        // Probability set 0 feeds the base reels and set 1 the free reels.
        int[][] freeSpinsReelProbs = (mathModel as MermaidsDreamMathClass).GetReelProbsForSet(1);

        // Create all the reelSets for this game.
        InitReelSet(0, m_iBetPerLine, pSymbols_Main, pBasePaylineConfig.GetPaylineShapes(), pBasePaylineConfig.GetPaylineColors(),
            baseReelProbs);
        // Set 0 is added before set 1, so pListReelSets.At(0) and At(1) match the IDs used
        // everywhere else.
        InitReelSet(1, m_iBetPerLine, pSymbols_Free, pFreePaylineConfig.GetPaylineShapes(), pFreePaylineConfig.GetPaylineColors(),
            freeSpinsReelProbs);
        // Only the base set goes live here; InitReelSet leaves every new set inactive and hidden.
        pListReelSets.At(0).SetIsActive(true);
        pListReelSets.At(0).SetIsVisible(true);
    }

    /// <summary>
    /// Builds one MermaidsDreamReelSet: five reels, delegates, payline data, a winstack for the
    /// base set only, and a scaling payline renderer. The finished set is appended to
    /// pListReelSets, so the order of calls fixes its index.
    /// </summary>
    protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines,
        PhantomColor[] paylineColors, int[][] reelProbs)
    {
        MermaidsDreamReelSet newReelSet = new MermaidsDreamReelSet();
        // Landing events come back to HandleReelLandedEvent, which stops each next reel in turn.
        newReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
        newReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

        newReelSet.AttachPaylineShapes(paylines);
        newReelSet.AttachPaylineColors(paylineColors);
        newReelSet.SetReelSetID(reelSetID);
        newReelSet.SetBetPerLine(m_iBetPerLine);

        // The base set bets m_iPaylinesBetCount lines (40); any other ID bets 80.
        if (reelSetID == 0)
            newReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
        else
            newReelSet.SetPaylinesBetCount(80);

        for (int reelId = 0; reelId < 5; reelId++)
        {
            HydraSlotReel newReel;
            if (reelSetID == 0)
            {
                //Base
                newReel = new MermaidsDreamReel(reelId, symbols, reelProbs[reelId], 4, pList_MermaidsDreamCoords[2 + reelId]);
                // Base reels take one coord each from 2–6 and have 4 rows.
                newReel.SetMinimumScalePosition(pList_HydraBladeCoords.At(1).Center());
            }
            else
            {
                //Free Spins
                PhantomRect position = pList_MermaidsDreamCoords[2 + reelId];
                // A free reel uses the same coord as the base reel, moved down by one reel height,
                // and gets 8 rows instead of 4.
                position.y += position.h;
                newReel = new MermaidsDreamReel(reelId, symbols, reelProbs[reelId], 8, position);
                newReel.SetMinimumScalePosition(pList_HydraBladeCoords.At(0).Center());
            }

            newReelSet.Add(newReel);
        }

        // Only the base set builds the winstack: rects 23–27 serve as per-reel frames and coords
        // 28–32 as winning-symbol positions, one of each per reel.
        if (reelSetID == 0)
        {
            PhantomArrayList<PhantomRect> reelFrames = new PhantomArrayList<PhantomRect>();
            PhantomArrayList<PhantomRect> winningSymbolPositions = new PhantomArrayList<PhantomRect>();

            for (int i = 0; i < newReelSet.GetNumberOfReels(); ++i)
            {
                reelFrames.Add(pAssetMap_MD.pCoords.GetRect(23 + i));
                PhantomRect winSymbolPos = pList_MermaidsDreamCoords.At(28 + i);
                winningSymbolPositions.Add(winSymbolPos);
            }

            PhantomRect symbolRect = new PhantomRect(0.2953125f, 0.15138888f, 0.0140625f, 0.017361112f);

            symbolRect = pAssetMap_MD.pCoords.GetRect(52);

            // Assigns the shared pWinstack field, which later gameplay methods null-check before
            // use.
            pWinstack = new MermaidsDreamWinstack(pAssetMap_MD.pTexture_WinStackReelFrame, pAssetMap_MD.pCoords.GetRect(22), 0.9f);
            pWinstack.InitGrid(assetMap_HydraBase.pTexture_whiteBox, symbolRect.Clone(),
                reelFrames, 4, pAssetMap_MD.pTilemap_MiniReelText, 1, pAssetMap_MD.pCoords.GetRect(55), 0, 1, 2);

            pWinstack.InitWinningSymbolArea(winningSymbolPositions, 1.0f, symbolRect, symbolRect);
            pWinstack.InitPaysArea(pAssetMap_MD.pFont_Lines, pAssetMap_MD.pCoords.GetRect(53), 0.75f, pAssetMap_MD.pTexture_WinStackPays, pAssetMap_MD.pCoords.GetRect(54));
            pWinstack.InitLineText(pAssetMap_MD.pFont_Lines, pList_MermaidsDreamCoords.At(56), 0.5f);

            // The bonus-guarantee badge is placed relative to the winstack's rect (coord 22),
            // shifted by fixed offsets.
            PhantomRect bonusGuaranteeRect = pAssetMap_MD.pCoords.GetRect(22);
            bonusGuaranteeRect.y -= 0.004166667f;
            bonusGuaranteeRect.x += 0.48046875f;
            pWinstack.InitBonusGuaranteeComponents(pAssetMap_Blade.pTexture_BonusGuarantee, bonusGuaranteeRect, 0.2f);

            for (int i = 0; i < 21; ++i)
            {
                // Each base symbol ID 0–20 is mapped to a clone of its own mini-symbol animation,
                // keyed by the same ID.
                pWinstack.SetWinstackAnimatingTilemapForSymbol(i,
                    pAssetMap_MD.pAnims_MiniSymbols[i].Clone(),
                    i);
            }
        }

        PhantomTexture symbolShadowTex;
        PhantomTexture symbolOutlineTex;
        // Base and free reels each use their own shadow and outline textures; the shadow texture
        // is passed twice to the renderer.
        if (reelSetID == 0)
        {
            //Base
            symbolShadowTex = pAssetMap_MD.pTexture_BaseSymbolShadow;
            symbolOutlineTex = pAssetMap_MD.pTexture_BaseSymbolOutline;
        }
        else
        {
            //Free spins
            symbolShadowTex = pAssetMap_MD.pTexture_FreeSymbolShadow;
            symbolOutlineTex = pAssetMap_MD.pTexture_FreeSymbolOutline;
        }

        PhantomPoint scale = new PhantomPoint(0.0048828125f, 0.008680556f);

        MermaidsDreamScalingPaylineRenderer scalingPaylineRenderer;
        // Only the base renderer is linked to the winstack; the free renderer gets null. Both
        // receive 0.4 × m_fPaylineCycleRate, so a rate of 2000 would pass 800.
        if (reelSetID == 0)
            scalingPaylineRenderer = new MermaidsDreamScalingPaylineRenderer(
                new HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc(GetGlobalReelframeScale),
                pWinstack,
                GetWinningSymbolMaxScale(),
                m_fPaylineCycleRate * 0.4f,
                pPoint_ReelframeMinCenter,
                symbolShadowTex,
                symbolOutlineTex,
                symbolShadowTex,
                scale);
        else
            scalingPaylineRenderer = new MermaidsDreamScalingPaylineRenderer(
                new HydraSymbolScalingPaylineRenderer.ReelplateScaleFunc(GetGlobalReelframeScale),
                null,
                GetWinningSymbolMaxScale(),
                m_fPaylineCycleRate * 0.4f,
                pPoint_ReelframeMinCenter,
                symbolShadowTex,
                symbolOutlineTex,
                symbolShadowTex,
                scale);

        scalingPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
        scalingPaylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
        // Registers bonus and wild particle pairs (bottom and top) for both base and free play.
        scalingPaylineRenderer.InitParticleSymbolAniamtions(pAssetMap_MD.pPart_BonusBottom,
            pAssetMap_MD.pPart_BonusTop,
            pAssetMap_MD.pPart_FSBonusBottom,
            pAssetMap_MD.pPart_FSBonusTop,
            pAssetMap_MD.pPart_FSWildBottom,
            pAssetMap_MD.pPart_FSWildTop,
            pAssetMap_MD.pPart_WildBottom,
            pAssetMap_MD.pPart_WildTop);

        newReelSet.AttachPaylineRenderer(scalingPaylineRenderer);

        // Left inactive and hidden. InitReelSets, CalibrateFreeSpins and the free-spin exit decide
        // which set is live, and Init runs only after reels and renderer are attached.
        newReelSet.SetIsActive(false);
        newReelSet.SetIsVisible(false);
        newReelSet.SetDoBroadcastLineInfo(true);
        newReelSet.Init();

        pListReelSets.Add(newReelSet);
    }

    protected override void InitCheatWindow()
    {
        base.InitCheatWindow();

        // Builds one free-spin trigger made of one stop per reel across the five reels, then
        // registers three custom buttons.
        int[][][] freeSpinsTrigger = new int[1][][];

        freeSpinsTrigger[0] = new int[5][];
        for (int i = 0; i < 5; ++i)
        {
            freeSpinsTrigger[0][i] = new int[1];
        }

        freeSpinsTrigger[0][0][0] = 2;
        freeSpinsTrigger[0][1][0] = 97;
        freeSpinsTrigger[0][2][0] = 31;
        freeSpinsTrigger[0][3][0] = 251;
        freeSpinsTrigger[0][4][0] = 62;

        pCheatWindow.ActivateFreeSpinCheat(freeSpinsTrigger);
        pCheatWindow.AddCustomCheat("Big Win", CheatBigWin, true);
        pCheatWindow.AddCustomCheat("20 Free spins", Cheat20Freespins, true);
        pCheatWindow.AddCustomCheat("50 Free spins", Cheat50Freespins, true);
    }

    /// <summary>
    /// Fills one stop per reel and moves each reel of the set chosen by GetAppropriateReelSet to it
    /// directly. It then passes the same stops to CheatAllReels and marks the set to use them.
    /// </summary>
    private void CheatBigWin(ButtonEvent e)
    {
        int[][] cheat = new int[5][];
        cheat[0] = new int[1];
        cheat[1] = new int[1];
        cheat[2] = new int[1];
        cheat[3] = new int[1];
        cheat[4] = new int[1];

        HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());
        cheat[0][0] = 11;
        cheat[1][0] = 246;
        cheat[2][0] = 42;
        cheat[3][0] = 100;
        cheat[4][0] = 85;

        for (int i = 0; i < 5; ++i)
        {
            set.GetReel(i).SetReelPosition(cheat[i][0]);
        }

        pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(cheat);
        pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
    }

    /// <summary>
    /// Same steps as CheatBigWin with different stops; the 20 and 50 variants differ only in reel
    /// 4's stop.
    /// </summary>
    private void Cheat20Freespins(ButtonEvent e)
    {
        int[][] cheat = new int[5][];
        cheat[0] = new int[1];
        cheat[1] = new int[1];
        cheat[2] = new int[1];
        cheat[3] = new int[1];
        cheat[4] = new int[1];

        HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());
        cheat[0][0] = 2;
        cheat[1][0] = 236;
        cheat[2][0] = 31;
        cheat[3][0] = 81;
        cheat[4][0] = 62;

        for (int i = 0; i < 5; ++i)
        {
            set.GetReel(i).SetReelPosition(cheat[i][0]);
        }

        pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(cheat);
        pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
    }

    private void Cheat50Freespins(ButtonEvent e)
    {
        int[][] cheat = new int[5][];
        cheat[0] = new int[1];
        cheat[1] = new int[1];
        cheat[2] = new int[1];
        cheat[3] = new int[1];
        cheat[4] = new int[1];

        HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());
        cheat[0][0] = 2;
        cheat[1][0] = 236;
        cheat[2][0] = 31;
        cheat[3][0] = 81;
        cheat[4][0] = 66;

        for (int i = 0; i < 5; ++i)
        {
            set.GetReel(i).SetReelPosition(cheat[i][0]);
        }

        pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(cheat);
        pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
    }

    /// <summary>
    /// Draws the overlays that sit beneath the symbols, then the global reel frame. The base game
    /// draws the frame through DrawGlobalReelframeScalingSprite, while free spins draw the
    /// free-spin frame sprite directly.
    /// </summary>
    public override void RenderPreSymbolLayer()
    {
        base.RenderPreSymbolLayer();

        pSprite_WinstackFrame.Draw();
        pWinstack.Draw();
        pSprite_Logo.Draw();
        pSprite_FSLogo.Draw();
        pSprite_FreeSpinsAwarded.Draw();
        pSprite_TouchToStart.Draw();
        pSprite_FSAwardedText.Draw();
        pSprite_BonusTriggerText.Draw();

        if (!IsDoingFreeSpins)
        {
            //Base
            DrawGlobalReelframeScalingSprite();
        }
        else
        {
            //Free
            GetGlobalReelframeScalingSprite().Draw();
        }
    }


    /// <summary>
    /// Every overlay sprite that receives queued fades, moves or sounds elsewhere is updated here
    /// each frame, along with both reel plates.
    /// </summary>
    protected override void UpdateSprites()
    {
        base.UpdateSprites();

        //Update "timer" sprite. Handles when high impact sounds begin
        pSprite_Timer.Update();
        // Updates whichever frame sprite is currently the sliding, non-global one.
        GetNonGlobalScalingReelframeSprite().Update();

        spriteFreeSpinReelPlate.Update();
        spriteReelPlate.Update();

        // Update non-game overlay sprites
        pSprite_WinstackFrame.Update();
        pSprite_Logo.Update();
        pSprite_FSLogo.Update();
        pSprite_FreeSpinsAwarded.Update();
        pSprite_TouchToStart.Update();
        pSprite_FSAwardedText.Update();
        pSprite_BonusTriggerText.Update();
        pSprite_Transition.Update();
        pSprite_TransitionFont.Update();
        pSprite_RetriggerFrame.Update();
        pSprite_RetriggerText.Update();
        pSprite_BonusGuarantee.Update();
        pSprite_FreeReelsClipRectYCoord.Update();

        //Move the free game reel clip rects along with the clip rect coordinate sprite.
        for (int i = 0; i < 5; ++i)
        {
            // For all five free reels, the live and _Stored copies of both the main and
            // second-layer clip rects receive the sprite's y. After the slide ends, this keeps
            // their top edge pinned at the y the sprite was moved to (coord 2's y).
            pListReelSets.At(1).GetReel(i).prClipRect.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
            pListReelSets.At(1).GetReel(i).prClipRect_Stored.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
            pListReelSets.At(1).GetReel(i).prSecondLayerClipRect.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
            pListReelSets.At(1).GetReel(i).prSecondLayerClipRect_Stored.y = pSprite_FreeReelsClipRectYCoord.GetMidPosition().y;
        }
    }


    public override void RenderSymbolsLayer()
    {
        // Reel set 0 and the non-global frame swap drawing order depending on the current bonus
        // ID. Reel set 1 is always drawn last, so free reels appear above both.
        SetRenderTransformForSymbolDrawing();

        //Reelframe draws underneath reels when free spins ends.
        if (GetCurrentBonusID() == 94)
        {
            GetNonGlobalScalingReelframeSprite().Draw();
            pListReelSets.At(0).Render();
        }
        else
        {
            pListReelSets.At(0).Render();
            GetNonGlobalScalingReelframeSprite().Draw();
        }

        pListReelSets.At(1).Render();
    }


    public override void RenderPaylineOverlayLayer()
    {
        base.RenderPaylineOverlayLayer();

        // While bonus 97 is current, the non-global frame and the free reel set are drawn a second
        // time, above the payline overlay.
        if (GetCurrentBonusID() == 97)
        {
            GetNonGlobalScalingReelframeSprite().Draw();
            pListReelSets.At(1).Render();
        }
    }


    public override void RenderGameOverlay()
    {
        // Transition, retrigger and bonus-guarantee sprites are drawn last, above everything else.
        base.RenderGameOverlay();

        // Non-game overlay: sprites
        pSprite_Transition.Draw();
        pSprite_TransitionFont.Draw();
        pSprite_RetriggerFrame.Draw();
        pSprite_RetriggerText.Draw();
        pSprite_BonusGuarantee.Draw();
    }


    protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaledown()
    {
        // The reel frame scales down when a spin ends and back up when the next spin starts.
        return SlotEventTypes.SPIN_ENDED;
    }

    protected override SlotEventTypes GetSlotEventToTriggerReelFrameScaleup()
    {
        return SlotEventTypes.SPIN_STARTED;
    }

    /// <summary>
    /// Empty override that does not call the base, so the scaledown start adds no behaviour here.
    /// </summary>
    protected override void HandleBeginGlobalScaledown(SlotEvent se)
    {

    }

    /// <summary>
    /// Empty override that does not call the base, so the scaleup start adds no behaviour here.
    /// </summary>
    protected override void HandleBeginGlobalScaleup(SlotEvent se)
    {

    }

    public override void HandleReelLandedEvent(int reelSetID, int reelID)
    {
        base.HandleReelLandedEvent(reelSetID, reelID);

        // Each landed reel stops its right-hand neighbour after 250, so reels stop in sequence
        // from reel 0 to reel 4.
        bool isLastReel = reelID == 4;
        if (!isLastReel)
        {
            //Stop the reel next to this one.
            pListReelSets.At(reelSetID).StopReel(reelID + 1, 250f);
        }

        if (GetNumberOfBonusSymbolsOnReel(reelSetID, reelID) > 0)
        {
            iNumBonusSymbolsLanded += 1;

            // Reel 3 plays a trigger sound only if at least 2 reels have shown bonuses, and reel 4
            // only if at least 3 have; reels 0–2 always do. For example, with bonuses on reels 0
            // and 4 only, reel 0 queues trigger sample [0], while reel 4 sees a count of 2, which
            // is below 3, and plays ReelStop.
            if ((reelID != 3 || iNumBonusSymbolsLanded >= 2) &&
                (reelID != 4 || iNumBonusSymbolsLanded >= 3))
            {
                // Play sound for bonus.
                float fSoundTimer = PhantomUtil.PhantomGetTimeMS();
                // The sample index is the count minus 1, so pSamples_BladeBonusTrigs needs an
                // entry for every count up to five. With instaspins on, this branch plays nothing.
                if (!bInstaSpinsEnabled)
                    pSprite_Timer.QueuePlaySound(fSoundTimer, pAssetMap_Blade.pSamples_BladeBonusTrigs[iNumBonusSymbolsLanded - 1]);
            }
            else
            {
                // Play reel-stop sound instead.
                pAssetMap_Blade.pSample_ReelStop.Play();
            }
        }
        else
        {
            // Play standard reel-stop sound.
            pAssetMap_Blade.pSample_ReelStop.Play();
        }
    }

    /// <summary>
    /// Base play scales pSprite_ReelFrame and free spins scale pSprite_FSReelFrame. The non-global
    /// getter below returns the other one, so flipping IsDoingFreeSpins swaps which sprite every
    /// caller scales, fades or moves.
    /// </summary>
    protected override PhantomSprite GetGlobalReelframeScalingSprite()
    {
        return IsDoingFreeSpins ? pSprite_FSReelFrame : pSprite_ReelFrame;
    }

    PhantomSprite GetNonGlobalScalingReelframeSprite()
    {
        return IsDoingFreeSpins ? pSprite_ReelFrame : pSprite_FSReelFrame;
    }

    protected override float GetTimeUntilGlobalScaledownBegin()
    {
        // Scaledown waits 1000 if reel set 0 shows three or more bonus symbols, and 6000
        // otherwise.
        if (GetTotalNumberOfBonusSymbolsOnReels(0) >= 3)
            return 1000;
        else
            return 6000;
    }

    protected override void ResetSpinBasedVariables()
    {
        base.ResetSpinBasedVariables();

        mouseButtonPressed = false;
        iNumBonusSymbolsLanded = 0;

        // The winstack exists only after the base reel set is built, hence the null check before
        // resetting and hiding it.
        if (pWinstack != null)
        {
            pWinstack.ResetForNewSpin();
            pWinstack.SetBonusGuaranteeShouldAppear(false);
            MakeWinstackInvisible();
        }
    }

    public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
    {
        int iReelSetID = GetAppropriateReelSet();
        // Runs before the base payout: the winstack receives one entry per dummy payline of the
        // active set, each with its (reel, row) positions and winning symbol count, always under
        // slot 0.
        PhantomArrayList<WinningLineInfo> dummyinformation = pListReelSets.At(iReelSetID).GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

        if (pWinstack != null)
        {
            (pWinstack as MermaidsDreamWinstack).SetBetPerLine(m_iBetPerLine);

            for (int i = 0; i < dummyinformation.Size(); ++i)
            {
                PhantomArrayList<SlotSymbolPosition> positions = GetSlotSymbolPositionsForPayline(dummyinformation[i].paylineIndex);

                pWinstack.AddPaylineInformationForPaylineIndex(0,
                    dummyinformation[i].paylineIndex,
                    positions,
                    dummyinformation[i],
                    dummyinformation[i].winningSymbolCount,
                    m_iBetPerLine);
            }
        }

        base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
    }

    /// <summary>
    /// Returns an empty list for an index of -1 or less. Otherwise it returns one position per reel
    /// from the active config's shape; for example, shape {1,1,1,1,1} gives (0,1), (1,1), (2,1),
    /// (3,1), (4,1).
    /// </summary>
    protected PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
    {
        PhantomArrayList<SlotSymbolPosition> positions = new PhantomArrayList<SlotSymbolPosition>();

        if (iPaylineIndex > -1)
        {
            int[][] pLineShape;
            // IsDoingFreeSpins is false during the early free-spin transition, so the 40-line
            // shapes apply then.
            if (!IsDoingFreeSpins)
                pLineShape = pBasePaylineConfig.GetPaylineShapes();
            else
                pLineShape = pFreePaylineConfig.GetPaylineShapes();


            int[] line = pLineShape[iPaylineIndex];

            //reel is x, symbol position is y
            for (int i = 0; i < line.Length; ++i)
            {
                positions.Add(new SlotSymbolPosition(i, line[i]));
            }
        }

        return positions;
    }

    protected override void HandleWinningSpin(long lWinAmount)
    {
        // The logo hides on base-game wins and reappears on losses before the base handler runs;
        // free-spin outcomes leave it unchanged.
        if(!IsDoingFreeSpins)
            pSprite_Logo.SetFadeLevel(0.0f);

        base.HandleWinningSpin(lWinAmount);
    }

    protected override void HandleLosingSpin()
    {
        if (!IsDoingFreeSpins)
            pSprite_Logo.SetFadeLevel(1.0f);

        base.HandleLosingSpin();
    }
    /// <summary>
    /// Scans rows 1 through the visible-row count, so row 0 is never read. A bonus symbol counts
    /// unless SymbolIsTallSymbol says it belongs to the symbol in the row above. For example, rows
    /// 19 then 20 give 1 (19 counts on the first row; 20 is a listed piece of 19), while 19 then 19
    /// gives 2.
    /// </summary>
    protected override int GetNumberOfBonusSymbolsOnReel(int iSetID, int iReelID)
    {
        int iReturnValue = 0;
        int i;

        HydraSymbol symbol = null;

        for (i = 1; i < pListReelSets.At(iSetID).GetNumberOfVisibleRowsForReel(iReelID) + 1; ++i)
        {
            HydraSymbol current = pListReelSets.At(iSetID).GetHydraSymbolImage(iReelID, i);
            // When the first row is not a bonus symbol, both clauses stop at IsBonusSymbol()
            // returning false, so the null symbol is never dereferenced.
            if ((current.IsBonusSymbol() && symbol == null) ||
                (current.IsBonusSymbol() && !symbol.SymbolIsTallSymbol(current.GetIndex())))
                ++iReturnValue;

            symbol = current;
        }

        return iReturnValue;
    }

    protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
    {
        base.AddPrePayBonusRoundsToQueue(theQueue);

        // Test mode passes this outer check, but the inner condition excludes it, so a test run
        // never retriggers. A real retrigger needs more than two bonus symbols on the active set.
        if (IsDoingFreeSpins || bTestFreeSpins)
        {
            // Retrigger the free spins?
            if (GameDoesRetriggerFreeSpins() && GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) > 2 && !bTestFreeSpins)
            {
                bHasRetriggered = true;
                AddRetriggerBonusToQueue(theQueue);
            }
        }
    }

    protected override PhantomColor GetColorForBonusPaybox()
    {
        // RGBA colour used for the bonus paybox.
        return new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);
    }

    protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
    {
        // Bonus IDs 93, 97 and 94 each get 10.0; every other ID gets 0.
        if (iBonusID == 93)
            return 10.0f;
        else if (iBonusID == 97)
            return 10.0f;
        else if (iBonusID == 94)
            return 10.0f;

        return 0.0f;
    }

    protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
    {
        return 0.0f;
    }

    /// <summary>
    /// Maps the active set's bonus-symbol total to spins: 3 gives 10, 4 gives 20, 5 gives 50, and
    /// anything else returns 0 without touching iNumFreeSpinsAwarded.
    /// </summary>
    protected override int GetNumberOfFreeSpinsAwarded()
    {
        switch (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()))
        {
            case 3:
                {
                    iNumFreeSpinsAwarded = 10;
                    return 10;
                }
            case 4:
                {
                    iNumFreeSpinsAwarded = 20;
                    return 20;
                }
            case 5:
                {
                    iNumFreeSpinsAwarded = 50;
                    return 50;
                }
        }

        return 0;
    }

    /// <summary>
    /// Retriggers use the same 3/4/5 to 10/20/50 table and also store the award for
    /// InitFSRetrigger's text.
    /// </summary>
    protected override int GetNumberOfRetriggerSpinsAwarded()
    {
        switch (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()))
        {
            case 3:
                {
                    iNumFreeSpinsAwarded = 10;
                    return 10;
                }
            case 4:
                {
                    iNumFreeSpinsAwarded = 20;
                    return 20;
                }
            case 5:
                {
                    iNumFreeSpinsAwarded = 50;
                    return 50;
                }
        }

        return 0;
    }

    protected override void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
    {
        base.SetWinningLinesForBonus(pBonusInfo, iSetIDToQuery);
    }

    protected virtual void FadeToFreeSpinReelPlate(float fTime, float fDuration)
    {
        // Cross-fades from the base plate to the free plate, starting at fTime and lasting
        // fDuration.
        if (spriteFreeSpinReelPlate != null)
        {
            spriteReelPlate.QueueFade(fTime, 1.0f, 0.0f, fDuration);
            spriteFreeSpinReelPlate.QueueFade(fTime, 0.0f, 1.0f, fDuration);
        }
    }

    public override void FadeBackToBaseReelPlate(float fDuration)
    {
        // Passes a zero duration to the base, so the plate switch is instant. It then shrinks the
        // current non-global frame to the global minimum scale.
        base.FadeBackToBaseReelPlate(0.0f);
        GetNonGlobalScalingReelframeSprite().SetScale(GetGlobalScaleMin());
    }


    /// <summary>
    /// Enters the triggered state and sets the spin count from the newest bonus on the stack. It
    /// then either animates the triggering symbols or, when the show time is zero or less, runs the
    /// update step at once with a zero timer. The final timestamp restarts the wait measured by
    /// UpdateFreeSpinsTriggeredState.
    /// </summary>
    public override void TriggerFreeSpins()
    {
        m_eGameState = GameStates.SHOWING_FREE_SPINS_TRIGGERED;
        m_i64FreeSpinWinAmount = 0;

        SetNumberOfFreeSpins(m_CurrentBonusStack.Last().iFreeSpinCount);

        // Init free spins triggered.
        InitFreeSpinsTriggered();

        // Set all symbols triggering the feature to animating.
        if (m_CurrentBonusStack.Last().fTimeToShowTriggered > 0)
            SetTriggeredBonusSymbolsToAnimate(m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1].line);
        else
        {
            m_fStateUpdateTimer = 0f;
            UpdateFreeSpinsTriggeredState();
        }

        // Send free spins triggered event.
        SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsTriggered(m_CurrentBonusStack.Last().fTimeToShowTriggered,
                                                                  m_CurrentBonusStack.Last().iUniqueID,
                                                                  m_CurrentBonusStack.Last().bNeedToShowTriggeredText,
                                                                  m_CurrentBonusStack.Last().bNeedToShowFreeSpinsRemainText,
                                                                  m_CurrentBonusStack.Last().sBonusTriggerEncouragementText));

        // Cap off free spin triggered start variables.
        m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
        // Marks this spin as paid out and restarts the free-spin statistics count.
        m_bPaidOutThisSpin = true;
        m_iStatsFreeSpinCount = 0;

        // We'll hit the next stage once we wait x amount of seconds.
        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
    }

    public override void UpdateFreeSpinsTriggeredState()
    {
        // A start stamp of 5 makes the elapsed time the clock reading minus 5, so the wait ends as
        // soon as that exceeds the show time.
        if (bInstaSpinsEnabled)
            m_fStateUpdateTimer = 5;

        if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > (m_CurrentBonusStack.Last().fTimeToShowTriggered))
        {
            // Init event to blast us into free spin mode.
            m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;

            ClearWinningLines();

            // Keeps the base frame as the global one during the transition, so
            // InitFSClickToContinue scales the base frame down and slides the free-spin frame in.
            IsDoingFreeSpins = false; //Deactivate free spins reels for animation on base game reels. Activate when done
            SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));

            m_bShownAllWinningPaylines = true;
            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
        }
    }

    public override void InitBonusTriggered()
    {
        base.InitBonusTriggered();

        // Only bonus 92 clears the global-scale countdown.
        if (GetCurrentBonusID() == 92)
            ClearGlobalScaleCountdown();
    }

    public override void InitBonus()
    {
        base.InitBonus();
        if (!bInstaSpinsEnabled)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            // Queues a dummy action 1.5 payline cycles from now on the timer sprite; for example,
            // a rate of 2000 puts it 3000 after the current time.
            fTime += (m_fPaylineCycleRate * 1.5f);
            pSprite_Timer.QueueDummyAction(fTime, 1.0f);
        }
    }

    protected override void InitFSTransIn()
    {
        base.InitFSTransIn();

        SetFreeSpinWinOffset();

        //Sprite used for animation
        long lBonusGuaranteeOffset = pSymbols_Main[19].GetSymbolPay(GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet())) * GetTotalBetAmount(false);
        // The guarantee offset is symbol 19's pay for the active bonus-symbol count multiplied by
        // the total bet. For example, a pay of 2 at a total bet of 40 gives 80.
        SetBonusGuaranteeOffset(lBonusGuaranteeOffset);

        if (!bInstaSpinsEnabled)
        {
            float time = PhantomUtil.PhantomGetTimeMS();

            // Timeline: the logo vanishes and the trigger text fades in over 150. At +3000 the
            // trigger text fades out, the awarded banner, count text and touch prompt fade in, and
            // the count-up starts.
            pSprite_Logo.QueueFade(time, 1.0f, 0.0f, 0f);
            pSprite_BonusTriggerText.QueueFade(time, 0.0f, 1.0f, 150f);

            time += 3000;
            pSprite_BonusTriggerText.QueueFade(time, 1.0f, 0.0f, 150f);

            pSprite_FreeSpinsAwarded.QueueFade(time, 0.0f, 1.0f, 150f);
            pSprite_FSAwardedText.QueueFade(time, 0, 1.0f, 150f);
            pSprite_TouchToStart.QueueFade(time, 0.0f, 1.0f, 150f);
            pSprite_TouchToStart.QueueFade(time, 1.0f, 0f, 150f);

            CountupFreeSpinsWon(time);

            // UpdateFSTransIn waits for this dummy action, queued at +3000, before it allows
            // progress.
            pSprite_Timer.QueueDummyAction(time, 1.0f);
        }
    }

    protected override void UpdateFSTransIn()
    {
        base.UpdateFSTransIn();

        float fTime = PhantomUtil.PhantomGetTimeMS();
        // Nothing here advances until the timer sprite's actions are done, unless instaspins is
        // on.
        if ((pSprite_Timer.ActionsComplete() || bInstaSpinsEnabled))
        {
            // While no click has been seen, the touch prompt blinks in a 1500 cycle: fade in over
            // 150, fade out at +1250, then a dummy action at +1500 before the next cycle is
            // queued.
            if (pSprite_TouchToStart.ActionsComplete() && !mouseButtonPressed && !bInstaSpinsEnabled)
            {
                pSprite_TouchToStart.QueueFade(fTime, 0.0f, 1.0f, 150f);
                fTime += 1250;
                pSprite_TouchToStart.QueueFade(fTime, 1.0f, 0f, 150f);
                fTime += 250;
                pSprite_TouchToStart.QueueDummyAction(fTime, 1.0f);
            }

            // Ors in each release so the first click stays latched across frames.
            mouseButtonPressed = mouseButtonPressed || PhantomUtil.IsMouseButtonUp();
            // The && binds first: the flow continues when instaspins is on, or when a click is
            // latched and the global frame has no actions left.
            if (mouseButtonPressed &&
                this.GetGlobalReelframeScalingSprite().ActionsComplete() || bInstaSpinsEnabled)
            {
                // Keep going!
                CheckPayoutStatus();
            }
        }
    }

    /// <summary>
    /// Queues one text change per spin, from 1 up to the award. Up to 10 spins: 125 apart, sound on
    /// every tick. 11–20: 62.5 apart, sound on even ticks. Over 20: 25 apart, sound on every sixth
    /// tick only for awards up to 50. The returned time is fTime plus award × waitTime, so awards
    /// of 10, 20 and 50 all end 1250 later.
    /// </summary>
    protected float CountupFreeSpinsWon(float fTime)
    {
        int i;

        int iSlowCount = 0;
        int iMediumCount = 1;
        int iFastCount = 2;
        int iUltraCount = 3;

        bool[] countType = new bool[4];
        float waitTime;

        if (iNumFreeSpinsAwarded <= 10)
        {
            waitTime = 125.0f;
            countType[iSlowCount] = true;
        }
        else if (iNumFreeSpinsAwarded <= 20)
        {
            waitTime = 62.5f;
            countType[iFastCount] = true;
        }
        else if (iNumFreeSpinsAwarded <= 50)
        {
            waitTime = 25;
            countType[iUltraCount] = true;
        }
        else
            waitTime = 25;

        // The step is added after each tick, including the last, which puts the returned time one
        // step past the final digit.
        for (i = 1; i <= iNumFreeSpinsAwarded; fTime += waitTime, ++i)
        {
            pSprite_FSAwardedText.QueueChangeText(fTime, i.ToString());

            if (countType[iSlowCount])
            {
                pSprite_FSAwardedText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
            }
            else if (countType[iMediumCount] || countType[iFastCount])
            {
                if (i % 2 == 0)
                    pSprite_FSAwardedText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
            }
            else if (countType[iUltraCount])
            {
                if (i % 6 == 0)
                    pSprite_FSAwardedText.QueuePlaySound(fTime, assetMap_HydraBase.pSample_menuup);
            }
        }

        return fTime;
    }

    protected override void InitFSClickToContinue()
    {
        base.InitFSClickToContinue();

        if (bInstaSpinsEnabled)
        {
            // With instaspins the free reels are shown at once and none of the timed transition
            // below is queued.
            pListReelSets.At(1).SetIsVisible(true);
        }

        if (!bInstaSpinsEnabled)
        {
            // Set timer to play the intro sound
            float time = PhantomUtil.PhantomGetTimeMS();
            // All steps below are scheduled from this timestamp and shift forward as time is
            // advanced.
            pSprite_Timer.QueuePlaySound(time, pAssetMap_MD.pSample_FSIntro);

            //Make sure that the HD sprite positions are correct and visible, and everything is faded correctly
            MakeWinstackInvisible();

            pSprite_WinstackFrame.QueueFade(time, 1.0f, 0.0f, 250.0f);

            // Clears the blinking prompt's pending cycle before queuing its final fade-out.
            pSprite_TouchToStart.ClearActionsQueue();
            pSprite_TouchToStart.QueueFade(time, 1.0f, 0.0f, 250.0f);
            pSprite_FreeSpinsAwarded.QueueFade(time, 1.0f, 0.0f, 250.0f);
            pSprite_FSAwardedText.QueueFade(time, 1.0f, 0.0f, 250.0f);
            //Show the free spin reels and scale down the base reel frame
            pListReelSets.At(1).RandomizeReels();
            // The free reels are randomised and shown while the flag below tells the set it is in
            // its trans-in animation.
            pListReelSets.At(1).SetIsVisible(true);
            (pListReelSets.At(1) as MermaidsDreamReelSet).SetIsDoingTransinAnimation(true);
            // IsDoingFreeSpins is still false here, so this scales the base frame to half the
            // global reelframe scale over 2000.
            GetGlobalReelframeScalingSprite().QueueScale(time, GetGlobalReelframeScale(), 0.5f, 2000);

            time += 1000;

            //Free reel animation
            PhantomRect drawRegion = DrawUtils.GetUnscaledDrawRegionRect().Clone();
            // Starts the sliding free-spin frame one draw-region height lower, at coord 11's x,
            // then moves it to coord 11's centre over 2000, starting at +1000.
            drawRegion.y += drawRegion.h;
            PhantomRect clonedPosition = pList_MermaidsDreamCoords.At(11).Clone();
            clonedPosition.y = drawRegion.y;
            GetNonGlobalScalingReelframeSprite().SetMidPosition(clonedPosition.Center());
            GetNonGlobalScalingReelframeSprite().SetFadeLevel(1.0f);
            GetNonGlobalScalingReelframeSprite().QueueMoveFromCurrentPosition(time, pList_MermaidsDreamCoords.At(11).Center(), 2000);
            // The clip-rect carrier starts slightly below the draw region and rises to coord 2's y
            // over the same 2000, so the free reels are uncovered as the frame slides up.
            drawRegion.y += 0.013888889f;
            //We slide the normal clip rect off the screen
            pSprite_FreeReelsClipRectYCoord.SetMidPosition(new PhantomPoint(pList_MermaidsDreamCoords.At(65).x, drawRegion.y));
            pSprite_FreeReelsClipRectYCoord.QueueMoveFromCurrentPosition(time, new PhantomPoint(pList_MermaidsDreamCoords.At(65).x, pList_MermaidsDreamCoords.At(2).y), 2000.0f);

            time += 1000;

            //Fade sprites into fresh BGs and reels
            spriteFreeSpinReelPlate.QueueFade(time, 0.0f, 1.0f, 1000.0f);
            // At +2000 the reel plates cross-fade over 1000.
            spriteReelPlate.QueueFade(time, 1.0f, 0.0f, 1000.0f);

            time += 1000;

            // At +3000 the transition banner and spin count fade in over 500. They fade out at
            // +8000, which UpdateFSClickToContinue waits for.
            pSprite_Transition.QueueFade(time, 1.0f, 500.0f);
            pSprite_TransitionFont.SetText(iNumFreeSpinsAwarded.ToString());
            pSprite_TransitionFont.QueueFade(time, 1.0f, 500.0f);

            time += 5000;

            pSprite_Transition.QueueFade(time, 0.0f, 50.0f);
            pSprite_TransitionFont.QueueFade(time, 0.0f, 50.0f);
        }
    }

    protected override void UpdateFSClickToContinue()
    {
        base.UpdateFSClickToContinue();

        // Need to update the sprites first to set the timer for playing the free game music sfx.
        if (pSprite_Timer.ActionsComplete())
        {
            // Starts the free-spin music as soon as the timer sprite's queued intro sound has
            // played.
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        if (pSprite_Transition.ActionsComplete())
        {
            // Runs once the transition banner's actions finish. Swapping reel sets and setting
            // IsDoingFreeSpins makes the free-spin frame the global one, and the old base frame,
            // now non-global, is hidden.
            CalibrateFreeSpins();
            (pListReelSets.At(1) as MermaidsDreamReelSet).SetIsDoingTransinAnimation(false);

            IsDoingFreeSpins = true;
            GetNonGlobalScalingReelframeSprite().SetFadeLevel(0.0f);
            pSprite_FSLogo.SetFadeLevel(1.0f);
            CheckPayoutStatus();
        }
    }

    public override void TransitionOutOfFreeSpins()
    {
        // Enters the exit state, resets free-spin variables and clears lines. The actual switch
        // back happens in UpdateTransitionOutOfFreeSpinMode once the timestamp below is older than
        // the transition duration.
        m_eGameState = GameStates.TRANSITION_OUT_OF_FREE_SPINS;

        ResetFreeSpinSpecificVariables();

        ClearWinningLines();

        // We'll hit the next stage once we wait x amount of seconds.
        m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();

        if (CONFIG_AntiCheatEnabled)
            valueTracker_FreeSpins.RemoveTrackedValue(freeSpinsTrackerHandle);
    }

    public override void UpdateTransitionOutOfFreeSpinMode()
    {
        float waitTime = GetTransitionOutOfFreeSpinModeDuration();
        // With instaspins the wait is shortened to 5.
        if (bInstaSpinsEnabled)
            waitTime = 5;

        if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > waitTime)
        {
            IsDoingFreeSpins = false;

            pSlotCelebrationManager.StopFreeSpinMusic(10.0f);
            pAssetMap_MD.pSample_FSEnd.Play();

            // After IsDoingFreeSpins is cleared, the global frame is the base frame again; it is
            // shown at minimum scale while the free-spin frame is hidden.
            GetGlobalReelframeScalingSprite().SetFadeLevel(1.0f);
            GetNonGlobalScalingReelframeSprite().SetFadeLevel(0.0f);
            GetGlobalReelframeScalingSprite().SetScale(GetGlobalScaleMin());

            float time = PhantomUtil.PhantomGetTimeMS();
            // Hands play back to reel set 0 before any payout work reads the active set.
            pListReelSets.At(1).SetIsVisible(false);
            pListReelSets.At(1).SetIsActive(false);
            pListReelSets.At(0).SetIsVisible(true);
            pListReelSets.At(0).SetIsActive(true);

            if (!bInstaSpinsEnabled)
            {
                // Fade to the normal game's reelplate.
                spriteFreeSpinReelPlate.QueueFade(time, 1.0f, 0.0f, 1000.0f);
                // Cross-fades the plates back over 1000 and fades the winstack frame in. The
                // timer's dummy action lands at +3000.
                spriteReelPlate.QueueFade(time, 0.0f, 1.0f, 1000.0f);

                MakeWinstackVisible();
                pSprite_WinstackFrame.QueueFade(time, 0.0f, 1.0f, 1000.0f);
                time += 1000;

                pSprite_Timer.QueueDummyAction(time + 2000, 1.0f);

                //Winstack dancing lights
                if (bUseBonusGuarantee)
                {
                    // The guarantee badge shows at once and fades out over 100 starting 3000
                    // later; the winstack is told whether to show it.
                    pSprite_BonusGuarantee.SetFadeLevel(1);
                    pAssetMap_MD.pSample_BonusGuarantee.Play();
                    pSprite_BonusGuarantee.QueueFade(PhantomUtil.PhantomGetTimeMS() + 3000, 0, 100);
                }

                pWinstack.SetBonusGuaranteeShouldAppear(bUseBonusGuarantee);
            }

            AdjustFreeSpinStats();

            // Send out free-spin ended broadcast.
            SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, m_iLastFreeSpinsID));

            ClearWinningLines();

            // Calibrate for normal spins.
            CalibrateNormalSpins();

            // Builds the free-spin total as a single BONUS line: it takes the first dummy
            // scatter-only line and copies in creditsWon and text from the current first winning
            // line. That line is cloned before ClearWinningLines, which would otherwise drop it,
            // and at least one winning line must exist.
            int iReelSetID = GetAppropriateReelSet();
            PhantomArrayList<WinningLineInfo> dummyinformation = (pListReelSets.At(iReelSetID) as MermaidsDreamReelSet).GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

            PhantomArrayList<WinningLineInfo> copy = pListReelSets.At(iReelSetID).GetCurrentWinningLines();

            WinningLineInfo winningLineCopy = copy[0].Clone();
            WinningLineInfo newWinningLine = dummyinformation[0];

            pListReelSets.At(iReelSetID).ClearWinningLines();

            newWinningLine.creditsWon = winningLineCopy.creditsWon;
            newWinningLine.text = winningLineCopy.text;
            newWinningLine.winningLineType = WinningLineTypes.BONUS;

            pListReelSets.At(iReelSetID).AddWinningLine(newWinningLine);

            if (pWinstack != null)
                pWinstack.SetBonusToDisplay(newWinningLine);

            // Resets the celebration win amount and the free-spin offset, and clears the paid-out
            // flag so CheckPayoutStatus can pay the rebuilt bonus line.
            pSlotCelebrationManager.ResetWinAmount();

            ClearFreeSpinWinOffset();

            m_bPaidOutThisSpin = false;
            pSprite_FSLogo.SetFadeLevel(0.0f);
            CheckPayoutStatus();
        }
    }

    protected override void InitFSRetrigger()
    {
        // The retrigger frame and its award count fade in over 250, hold for 3000, then fade out;
        // UpdateFSRetrigger waits on the text sprite.
        base.InitFSRetrigger();

        float time = PhantomUtil.PhantomGetTimeMS();

        if (!bInstaSpinsEnabled)
        {
            pSprite_RetriggerFrame.QueueFade(time, 1.0f, 250.0f);
            pSprite_RetriggerText.SetText(iNumFreeSpinsAwarded.ToString());
            pSprite_RetriggerText.QueueFade(time, 1.0f, 250.0f);

            time += 3000;
            pSprite_RetriggerFrame.QueueFade(time, 0.0f, 250.0f);
            pSprite_RetriggerText.QueueFade(time, 0.0f, 250.0f);
        }
    }

    protected override void UpdateFSRetrigger()
    {
        // Continues only after the retrigger text has finished all its queued fades.
        if (pSprite_RetriggerText.ActionsComplete())
        {
            CheckPayoutStatus();
        }
    }

    protected override void UpdateFSTransOut()
    {
        // Transition out needs no waiting of its own here, so it continues immediately.
        CheckPayoutStatus();
    }



    public override void CalibrateFreeSpins()
    {
        // Makes reel set 1 the only active and visible set.
        pListReelSets.At(0).SetIsActive(false);
        pListReelSets.At(0).SetIsVisible(false);
        pListReelSets.At(1).SetIsActive(true);
        pListReelSets.At(1).SetIsVisible(true);
    }

    public override void CalibrateNormalSpins()
    {
        // Restores the global frame to full scale before the base switches back to normal spins.
        GetGlobalReelframeScalingSprite().SetScale(1.0f);
        base.CalibrateNormalSpins();
    }

    protected override bool GameDoesClickToContinue()
    {
        // Enables click-to-continue, retriggers, and both the trans-in and trans-out phases, which
        // the Init/Update overrides above implement.
        return true;
    }

    protected override bool GameDoesRetriggerFreeSpins()
    {
        return true;
    }

    protected override bool GameDoesDoTransIn()
    {
        return true;
    }

    protected override bool GameDoesDoTransOut()
    {
        return true;
    }

    public override void HandleShowPaycharts(SlotEvent e)
    {
        // Each paychart action plays its own sound; the navigation sounds use entry 1 of their
        // sample arrays.
        assetMap_HydraBase.pSample_help.Play();
    }

    public override void HandleNextPaychart(SlotEvent e)
    {
        assetMap_HydraBase.pSample_helpNext[1].Play();
    }

    public override void HandlePreviousPaychart(SlotEvent e)
    {
        assetMap_HydraBase.pSample_helpPrevious[1].Play();
    }

    public override void HandleReturnToGamePaychart(SlotEvent e)
    {
        assetMap_HydraBase.pSample_helpReturnToGame[1].Play();
    }

    public override bool CollectablesEnabled()
    {
        return true;
    }

    protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
    {
        base.SetupCollectablesInfo(collectableInfo);

        int totalNumReelsAndRows;
        for (int i = 0; i < pListReelSets.Size(); i++)
        {
            // Reports, for each reel set, the reel count multiplied by the visible rows of reel 0.
            // Set 1 is tagged with 92 and the others with -1.
            totalNumReelsAndRows = pListReelSets[i].GetNumberOfReels() * pListReelSets[i].GetNumberOfVisibleRowsForReel(0);
            collectableInfo.SetReelSetInfo(i, totalNumReelsAndRows, (i == 1) ? 92 : -1);
        }
    }
}
}

/*
 * Runs one five-reel, 50-payline slot game on top of HydraBladeSlotGameHD. It loads this game's
 * assets and math model, builds 29 symbols and four reel sets, and drives spins, payouts and a
 * free-spin bonus. Reel sets work in pairs. The head set comes from GetAppropriateReelSet: set 0
 * is active in the base game and set 1 after CalibrateFreeSpins. The dog set is 2 or 3, from
 * GetAppropriateDogReelSet; it is forced to math-chosen stops each spin, and its landed symbols
 * are copied onto the head set once all reels stop. Each spin picks a multiplier dog for reel 4,
 * adds a left-to-right dog scatter line at payout and, on a trigger, queues bonus rounds that
 * InitBonus starts and UpdateBonus advances through eSubGameState.
 */
using System;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGPuppiesHydra
{
    /// <summary>
    /// Turns off IL2CPP's null, array-bounds and divide-by-zero checks for this class. The fixed
    /// indices used throughout (reels 0–4, rows 1–4, symbols 0–28, reel sets 0–3, cheat buttons
    /// 0–5) are therefore not checked at run time and must stay inside their arrays.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class OMGPuppiesHydraSlotGame : HydraBladeSlotGameHD
    {
        /// <summary>
        /// Holds every asset this game reads: textures, fonts, particle systems, sounds, the math
        /// loader and coordLoader_OMGK, whose GetRect(n) places nearly every sprite. It is null
        /// until InitAssetBundles runs, so every Init step that reads it must come after that call.
        /// </summary>
        private OMGPuppiesHydraAssetMap assetMap_OMGPuppies;

        /// <summary>
        /// Holds the 50-line payline shapes and colours. InitReelSets hands them to every reel set,
        /// and GetSlotSymbolPositionsForPayline turns a payline index back into reel/row positions
        /// from the same shapes.
        /// </summary>
        protected PaylineConfiguration pPaylineConfig;

        /// <summary>
        /// Free-spin payout multiplier. SetupFreeSpinExtraBonuses sets it from the table {1, 2, 3,
        /// 5, 10}, and bonus 5 puts it back to 1. GetMultiplierForPayout multiplies it into every
        /// free-spin payout, and GetScatterPaidText shows it.
        /// </summary>
        protected int iFreeSpinMultiplier = 1;

        /// <summary>
        /// Dog group (0–3) that carries the reel-4 multiplier this spin. ResetSpinBasedVariables
        /// takes it from the math model before SetMultiplierSymbolSprite maps it to symbols 25–28.
        /// </summary>
        protected int iDogForMultiplier;

        /// <summary>
        /// Multiplier carried by the chosen dog on reel 4. It is -1 between
        /// ResetSpinBasedVariables' reset and SetMultiplierSymbolSprite, and GetMultiplierForPayout
        /// treats any negative value as 1.
        /// </summary>
        protected int iFifthDogMultiplier = -1;

        /// <summary>
        /// Free-spin count awarded on the trigger. It is looked up from {5, 10, 15, 25, 50} in
        /// SetupFreeSpinExtraBonuses and passed to the FREE_SPINS round as iFreeSpinCount.
        /// </summary>
        protected int iNumberOfFreeSpins;

        /// <summary>
        /// Coco steps counted at the trigger: symbol 12 on the head reels plus wild-double code 2
        /// entries. It selects the per-reel Coco scatter payout during free spins.
        /// </summary>
        protected int iTriggeredNumberOfCoco;

        /// <summary>
        /// Count of symbol 0 on the head reels at the trigger. It is also passed to the math model,
        /// which uses it to choose the wild-double awards.
        /// </summary>
        protected int iTriggeredNumberOfMaxx;

        /// <summary>
        /// Total of the last Coco/Maxx scatter award. AddPrePayBonusRoundsToQueue computes it, and
        /// InitBonus hands it to the base class as the bonus win when bonus 4 starts.
        /// </summary>
        protected long i64CocoBonusCredits;

        /// <summary>
        /// Award pairs from the math model, one row per multiplier dog at the trigger. Each row is
        /// read as two codes: 1 steps the free-spin multiplier, 2 adds a Coco step and 3 steps the
        /// free-spin count. SetupFreeSpinExtraBonuses tallies them and SetupTransInA animates them,
        /// taking rows in reel order.
        /// </summary>
        protected int[][] iWildDoubles = new int[1][];

        /// <summary>
        /// Base and free-spin reel frames. GetGlobalReelframeScalingSprite picks one by
        /// IsDoingFreeSpins, and its scale drives symbol drawing and the head reel set's global
        /// scale.
        /// </summary>
        protected PhantomSprite pSprite_ReelFrame = new PhantomSprite();

        protected PhantomSprite pSprite_FSReelFrame = new PhantomSprite();

        /// <summary>
        /// Winstack panel frames. RenderPreSymbolLayer draws the free-spin one while
        /// IsDoingFreeSpins is true and the base one otherwise.
        /// </summary>
        protected PhantomSprite pSprite_WinstackFrame = new PhantomSprite();

        protected PhantomSprite pSprite_FSWinstackFrame = new PhantomSprite();

        protected PhantomSprite pSprite_LeftLinePanel = new PhantomSprite();

        protected PhantomSprite pSprite_RightLinePanel = new PhantomSprite();

        protected PhantomSprite pSprite_WaysToWinLeft = new PhantomSprite();

        protected PhantomSprite pSprite_WaysToWinRight = new PhantomSprite();

        protected PhantomSprite pSprite_WaysToWinTextLeft = new PhantomSprite();

        protected PhantomSprite pSprite_WaysToWinTextRight = new PhantomSprite();

        /// <summary>
        /// Logo over the winstack. HandleWinningSpin and the bonus intro fade it out;
        /// ResetSpinBasedVariables (base game only) and bonus 5 fade it back in.
        /// </summary>
        protected PhantomSprite pSprite_Logo = new PhantomSprite();

        protected PhantomSprite pSprite_ClickToContinue = new PhantomSprite();

        protected PhantomSprite pSprite_FSAwarded = new PhantomSprite();

        protected PhantomSprite pSprite_FSAwardedText = new PhantomSprite();

        /// <summary>
        /// "Bonus Triggered" text. It is set to full fade when the intro starts and faded out 3000
        /// ms later.
        /// </summary>
        protected PhantomSprite pSprite_BonusFont = new PhantomSprite();

        /// <summary>
        /// Given no image; it is updated each frame and used only as a timeline for queued sounds
        /// and dummy waits. Its ActionsComplete() tells UpdateBonus when a bonus step may end.
        /// </summary>
        protected PhantomSprite pSprite_DummyTimer = new PhantomSprite();

        /// <summary>
        /// Prompt that fades in at the end of the bonus intro and fades out when the player taps.
        /// </summary>
        protected PhantomSprite pSprite_TouchToStart = new PhantomSprite();

        /// <summary>
        /// White box scaled up 100 times around rect 50's centre. It acts as a full-screen flash
        /// that covers scene changes in bonuses 1 and 5.
        /// </summary>
        protected PhantomSprite pSprite_WhiteSquareFade = new PhantomSprite();

        protected PhantomSprite pSprite_WinStackPopupFlash = new PhantomSprite();

        /// <summary>
        /// Anticipation frame particles. They start when reels 0–3 all land dogs, and stop when a
        /// reel lands or the player skill-stops.
        /// </summary>
        protected PhantomSprite pSprite_Anticipation = new PhantomSprite();

        /// <summary>
        /// Award panels indexed [reel 0–3][award code]. Only codes 1–3 get a sprite, matching the
        /// codes SetupTransInA looks up. Each panel slides between the off-screen and on-screen
        /// points inside its reel's clip rect.
        /// </summary>
        protected PhantomSprite[][] pSprite_FeatureReelOverlays = new PhantomSprite[4][];

        /// <summary>
        /// Counter backgrounds at the top, indexed by award code. Entries 0 and 2 share the middle
        /// position (rect 44): the intro shows 2 when Coco or Maxx is present and 0 otherwise.
        /// </summary>
        protected PhantomSprite[] pSprite_FeatureTopOverlays = new PhantomSprite[4];

        /// <summary>
        /// Counter texts indexed by award code: 1 shows the free-spin multiplier, 2 the Coco pay
        /// and 3 the free-spin count. The draw loops start at index 1.
        /// </summary>
        protected PhantomSprite[] pSprite_FeatureFont = new PhantomSprite[4];

        /// <summary>
        /// Particle reel frames shared by reel sets 0 and 1 through SetPPReelFrames. One is created
        /// per entry of pParticles_FramePays, so that asset array must have at most four entries.
        /// </summary>
        protected PhantomSprite[] pSprites_PPReelFrames = new PhantomSprite[4];

        /// <summary>
        /// Picture-pay particle movies at indices 1–3, handed to reel sets 0 and 1 through
        /// SetPPMovies.
        /// </summary>
        protected PhantomSprite[] pSprites_PPMovies = new PhantomSprite[4];

        /// <summary>
        /// Fireball bursts indexed [reel, award code]. One fires as each award lands during the
        /// intro.
        /// </summary>
        protected PhantomSprite[,] pSprite_Fireball = new PhantomSprite[4, 4];

        /// <summary>
        /// All 29 symbols, indexed by symbol number 0–28. Every reel set receives this same array,
        /// but reel 4 of the two current sets gets fresh entries 25–28 each spin.
        /// </summary>
        protected HydraSymbol[] pSymbols_Main = new HydraSymbol[29];

        /// <summary>
        /// On-screen centres of the four award reels (rects 39–42). The matching off-screen points
        /// are the same centres moved by one rect-39 height in y, outside the clip rect used when
        /// the panels are drawn.
        /// </summary>
        protected PhantomPoint[] pPoint_FeatureReelPosition = new PhantomPoint[4];

        protected PhantomPoint[] pPoint_FeatureReelPositionOffScreen = new PhantomPoint[4];

        /// <summary>
        /// Same object as mathModel, kept as its concrete type so the dog and payout queries need
        /// no cast.
        /// </summary>
        protected OMGPuppiesHydraMathClass OMGKMath;

        /// <summary>
        /// Step within the current bonus. Bonus 1 moves 1 (awaiting a tap), then 3 (flash out),
        /// then 5 (done); bonus 5 moves from 2 to 0. The starting value 4 matches none of the
        /// checked values.
        /// </summary>
        protected int eSubGameState = 4;

        /// <summary>
        /// Six on-screen cheat buttons. SpinActiveReels passes the states of the first five to
        /// GetDogReelStop as the forced stop choice for reels 0–4.
        /// </summary>
        protected HydraPhantomButton[] pCheatButtons = new HydraPhantomButton[6];

        protected int[] iCheatButtonState = new int[6];

        /// <summary>
        /// Palette that updates and draws the cheat buttons, only while cheating is enabled.
        /// </summary>
        protected HydraPhantomButtonPalette pPalette_CheatButtons;

        /// <summary>
        /// Set when the dog that pays a scatter also carries this spin's reel-4 multiplier.
        /// GetMultiplierForPayout and GetScatterPaidText apply that multiplier only while it is
        /// true. ResetSpinBasedVariables clears it each spin.
        /// </summary>
        protected bool bAddDogMultiplier;

        /// <summary>
        /// Flags set at the trigger: Coco (symbol 12 or code 2 awards) and Maxx (symbol 0). Either
        /// one enables the Coco/Maxx scatter pay on free spins, the middle Coco counter in the
        /// intro, and the Coco landing bark.
        /// </summary>
        protected bool bThereIsCoco;

        protected bool bThereIsMaxx;

        public OMGPuppiesHydraSlotGame()
        {
        }

        public override void Awake()
        {
            base.Awake();
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        public override PhantomSample GetIntroMusic()
        {
            // Same sample that StopAllAmbientSounds stops.
            return assetMap_OMGPuppies.pSample_OMGP_Intro;
        }

        /// <summary>
        /// Fixes the bet layout before assets load: 50 paylines, all of them bet, the SlotGame
        /// default bet per line and a 1000 ms first-reel spin. InitReelSet and the payout code read
        /// these values later.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            pPaylineConfig = new PaylineConfiguration_50_Lines_Blade();
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            SetFirstReelSpinDuration(1000f);
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // Builds the asset map from the bundle keyed by name. The dictionary indexer throws
            // KeyNotFoundException if that bundle was not loaded. Every later Init step reads this
            // map.
            assetMap_OMGPuppies = new OMGPuppiesHydraAssetMap(pLoadedBundles["OMGPuppies.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Creates the math model, gives it the math loader from the asset map and initialises it,
        /// then keeps a typed copy in OMGKMath. InitSymbolLists and InitReelSets both call
        /// OMGKMath, so this must run before them.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new OMGPuppiesHydraMathClass();
            mathModel.SetMathLoader(assetMap_OMGPuppies.mathLoader_OMGP);
            mathModel.InitMathVars();
            OMGKMath = (mathModel as OMGPuppiesHydraMathClass);
        }

        protected override void InitSymbolRanks()
        {
            base.InitSymbolRanks();
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
        }

        /// <summary>
        /// Builds the 29 symbols. 0–15 are four groups of four tall-symbol pieces, 16–19 get pays
        /// from the math model and 20 is blank. 21–24 are the four pieces of the bonus symbol, and
        /// 25–28 are the full dog symbols, one per group. SetMultiplierSymbolSprite rebuilds reel
        /// 4's copies of 25–28 each spin.
        /// </summary>
        protected override void InitSymbolLists()
        {
            // Rect 7 supplies the symbol cell width and height shared by every symbol.
            PhantomRect clipRect = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(7);
            for (int n = 0; n <= 24; n++)
            {
                HydraSymbol newSymbol = new HydraSymbol(n, assetMap_OMGPuppies.animatingSymbols[n], clipRect.w, clipRect.h);
                // Only symbols 16–19 carry pays here. Dog pays are looked up at payout through
                // GetHydraSymbolPay and GetMixedPay.
                if (n >= 16 && n <= 19)
                {
                    newSymbol.SetSymbolPay(OMGKMath.GetHydraSymbolPays(n));
                }
                pSymbols_Main[n] = newSymbol;
            }
            for (int iDog = 25; iDog <= 28; iDog++)
            {
                HydraSymbol dogSymbol = new HydraSymbol(iDog, assetMap_OMGPuppies.animatingSymbols[iDog], clipRect.w, clipRect.h);
                pSymbols_Main[iDog] = dogSymbol;
            }
            // Links each group of four into one tall symbol. k steps through 0, 4, 8 and 12, and
            // every member k+i gets pieces k..k+3 plus the full dog k/4+25. Example: for k = 4,
            // symbols 4, 5, 6 and 7 each list pieces 4, 5, 6, 7 and symbol 26.
            for (int k = 0; k < 15; k += 4)
            {
                for (int i = 0; i < 4; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        pSymbols_Main[k + i].AddTallSymbolPiece(k + j);
                    }
                    pSymbols_Main[k + i].AddTallSymbolPiece(k / 4 + 25);
                }
            }
            // The first group, 0–3, is wild. DoDogScatterPayout also lets symbol 0 match any dog.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[1].SetWildBehavior(true, true);
            pSymbols_Main[2].SetWildBehavior(true, true);
            pSymbols_Main[3].SetWildBehavior(true, true);
            // Symbol 20 has no image. ClearOverlaysAndSetSymbolTypes skips it, so a blank dog-set
            // cell leaves the head symbol in place, and the collectables setup registers 20 for
            // sets 2 and 3.
            HydraSymbol blankSymbol = new HydraSymbol(20, null, clipRect.w, clipRect.h);
            pSymbols_Main[20] = blankSymbol;
            HydraSymbol bonusTopSymbol = new HydraSymbol(21, assetMap_OMGPuppies.animatingSymbols[21], clipRect.w, clipRect.h);
            // All four bonus pieces share one composition, each offset by its distance from the
            // centre of a four-row stack in cell heights: +1.5, +0.5, -0.5, -1.5. With cell height
            // 0.1, piece 21 draws the composition 0.15 from its own centre, so the four pieces
            // line up into one picture.
            bonusTopSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGPuppies.pAEComp_BonusSymbol, new PhantomPoint(0f, clipRect.h * 1.5f));
            pSymbols_Main[21] = bonusTopSymbol;
            HydraSymbol bonusUpperSymbol = new HydraSymbol(22, assetMap_OMGPuppies.animatingSymbols[22], clipRect.w, clipRect.h);
            bonusUpperSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGPuppies.pAEComp_BonusSymbol, new PhantomPoint(0f, clipRect.h * 0.5f));
            pSymbols_Main[22] = bonusUpperSymbol;
            HydraSymbol bonusLowerSymbol = new HydraSymbol(23, assetMap_OMGPuppies.animatingSymbols[23], clipRect.w, clipRect.h);
            bonusLowerSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGPuppies.pAEComp_BonusSymbol, new PhantomPoint(0f, (0f - clipRect.h) * 0.5f));
            pSymbols_Main[23] = bonusLowerSymbol;
            HydraSymbol bonusBottomSymbol = new HydraSymbol(24, assetMap_OMGPuppies.animatingSymbols[24], clipRect.w, clipRect.h);
            bonusBottomSymbol.SetAECompAsSymbolAnimationWithOffset(assetMap_OMGPuppies.pAEComp_BonusSymbol, new PhantomPoint(0f, (0f - clipRect.h) * 1.5f));
            pSymbols_Main[24] = bonusBottomSymbol;
            // Replaces the full dog symbols with fresh instances that have no tall-piece lists.
            // SetMultiplierSymbolSprite later swaps reel 4's copies for versions with pieces and
            // multiplier behaviour.
            HydraSymbol maxxDogSymbol = new HydraSymbol(25, assetMap_OMGPuppies.animatingSymbols[25], clipRect.w, clipRect.h);
            pSymbols_Main[25] = maxxDogSymbol;
            HydraSymbol spikeDogSymbol = new HydraSymbol(26, assetMap_OMGPuppies.animatingSymbols[26], clipRect.w, clipRect.h);
            pSymbols_Main[26] = spikeDogSymbol;
            HydraSymbol ladyDogSymbol = new HydraSymbol(27, assetMap_OMGPuppies.animatingSymbols[27], clipRect.w, clipRect.h);
            pSymbols_Main[27] = ladyDogSymbol;
            HydraSymbol cocoDogSymbol = new HydraSymbol(28, assetMap_OMGPuppies.animatingSymbols[28], clipRect.w, clipRect.h);
            pSymbols_Main[28] = cocoDogSymbol;
        }

        /// <summary>
        /// Builds four reel sets, where set n uses the math model's strip set n. Sets 0 and 2 start
        /// active, visible and broadcasting for the base game; sets 1 and 3 stay off until
        /// CalibrateFreeSpins. InitReelSet appends to pListReelSets, so the call order fixes each
        /// set's list index.
        /// </summary>
        protected override void InitReelSets()
        {
            int[][] baseReels = OMGKMath.GetReelProbsForSet(0);
            int[][] fsReels = OMGKMath.GetReelProbsForSet(2);
            int[][] dogBaseReels = OMGKMath.GetReelProbsForSet(1);
            int[][] dogFsReels = OMGKMath.GetReelProbsForSet(3);
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfig.GetPaylineShapes(), pPaylineConfig.GetPaylineColors(), baseReels);
            InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfig.GetPaylineShapes(), pPaylineConfig.GetPaylineColors(), dogBaseReels);
            InitReelSet(2, m_iBetPerLine, pSymbols_Main, pPaylineConfig.GetPaylineShapes(), pPaylineConfig.GetPaylineColors(), fsReels);
            InitReelSet(3, m_iBetPerLine, pSymbols_Main, pPaylineConfig.GetPaylineShapes(), pPaylineConfig.GetPaylineColors(), dogFsReels);
            pListReelSets[0].SetIsActive(true);
            pListReelSets[0].SetIsVisible(true);
            pListReelSets[0].SetDoBroadcastLineInfo(true);
            pListReelSets[2].SetIsActive(true);
            pListReelSets[2].SetIsVisible(true);
            pListReelSets[2].SetDoBroadcastLineInfo(true);
            // Parks every reel of set 2 at strip position 7. HandleCheatInput parks the dog set at
            // the same position before a cheat drag.
            for (int i = 0; i < pListReelSets[2].GetNumberOfReels(); i++)
            {
                ((OMGPuppiesHydraReelSet)pListReelSets[2]).GetHydraSlotReel(i).SetReelPosition(7);
            }
        }

        /// <summary>
        /// Builds one five-reel OMGPuppiesHydraReelSet and appends it to pListReelSets. Reel
        /// landings call HandleReelLandedEvent, and payouts ask GetMultiplierForPayout, so both
        /// hooks see this game's state. The set starts inactive and hidden. Set 0's build also
        /// creates the shared winstack, and sets 0 and 1 get a symbol-scaling payline renderer.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            OMGPuppiesHydraReelSet reelSet = new OMGPuppiesHydraReelSet();
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            reelSet.SetReelSetID(reelSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(m_iBetPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetDashboardMessageRect(pList_HydraBaseCoords[1]);
            for (int k = 0; k < 5; k++)
            {
                // Each reel gets the shared symbol array, its strip, the value 4 (matching the
                // rows 1–4 this class reads) and its clip rect.
                HydraSlotReel newReel = new HydraSlotReel(k, symbols, reelProbs[k], 4, GetClipRectForReelOnSet(reelSetID, k), true);
                // Sets 2 and 3 get no stop sound. When a head set and its dog set land together,
                // the stop sound comes only from the head set.
                if (reelSetID != 3 && reelSetID != 2)
                {
                    newReel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
                }
                newReel.SetMinimumScalePosition(pList_HydraBladeCoords[1].Center());
                reelSet.Add(newReel);
            }
            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(false);
            // The winstack is built once, during set 0's build, and is then shared. Set 1's
            // renderer reads pWinstack below, so set 0 must be built first.
            if (reelSetID == 0)
            {
                pWinstack = new HydraWinstack(assetMap_OMGPuppies.pTexture_WinstackMiniReelBG, assetMap_OMGPuppies.coordLoader_OMGK.GetRect(18), 0.89f, true);
                pWinstack.SetUsesReelSpecificText(true);
                PhantomArrayList<PhantomRect> fontClipRects = new PhantomArrayList<PhantomRect>();
                PhantomArrayList<PhantomRect> bonusClipRects = new PhantomArrayList<PhantomRect>();
                for (int j = 0; j < 5; j++)
                {
                    // One font clip rect per reel, from rects 19, 23, 27, 31 and 35 (19 + 4j).
                    // Each is nudged by a small fixed offset and stretched to four times its
                    // height, so one rect spans the reel's four rows.
                    PhantomRect reelFontRect = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(19 + j * 4);
                    reelFontRect.y -= 0.000868055562f;
                    reelFontRect.x -= 0.00048828125f;
                    reelFontRect.h *= 4f;
                    fontClipRects.Add(reelFontRect);
                }
                // Grid cell size for the mini-reel grid. Clone() gives the winstack its own copy.
                PhantomRect gridCellRect = new PhantomRect(0f, 0f, 0.017578125f, 0.0208333334f);
                pWinstack.InitGridWithPhantomFont(assetMap_HydraBase.pTexture_whiteBox, gridCellRect.Clone(), fontClipRects, 4, assetMap_OMGPuppies.pFont_SmallWinstackFont, 1f, assetMap_OMGPuppies.coordLoader_OMGK.GetRect(10), 0, 1, 2);
                // bonusClipRects is passed empty. The winning-symbol area uses blade coords 28 and
                // 29, which InitCoords sets from rects 52 and 13.
                pWinstack.InitWinningSymbolArea(bonusClipRects, 0.3f, pList_HydraBladeCoords[28], pList_HydraBladeCoords[29]);
                pWinstack.InitPaysAreaForFonts(assetMap_OMGPuppies.pFont_LargeWinstackFont, assetMap_OMGPuppies.coordLoader_OMGK.GetRect(12), 0.6f, assetMap_OMGPuppies.pFont_SmallWinstackFont, assetMap_OMGPuppies.coordLoader_OMGK.GetRect(11));
                // Places the bonus guarantee badge at rect 18, moved by a fixed offset in x and y.
                PhantomRect bonusGuaranteeRect = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(18);
                bonusGuaranteeRect.y -= 0.0503472239f;
                bonusGuaranteeRect.x += 0.384765625f;
                pWinstack.InitBonusGuaranteeComponents(pAssetMap_Blade.pTexture_BonusGuarantee, bonusGuaranteeRect, 0.3f);
                pWinstack.SetWinningSymbolsFontSprite(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(14), assetMap_OMGPuppies.pFont_SymbolFont);
                // Winstack glyph per symbol index 0–28. The four members of a group share one
                // glyph, and 25–28 reuse their group's glyph. GetMultiplierSymbolString swaps in
                // other glyphs for multiplied dogs.
                string[] tileNames = new string[29]
                {
                    "T", "T", "T", "T", "A", "A", "A", "A", "G", "G",
                    "G", "G", "M", "M", "M", "M", "Z", "[", "\\", "]",
                    "W", "S", "S", "S", "S", "T", "A", "G", "M"
                };
                // Registers the animating tilemap and glyph for every symbol index 0–28.
                for (int i = 0; i <= 28; i++)
                {
                    pWinstack.SetWinstackAnimatingTilemapForSymbol(i, assetMap_OMGPuppies.animatingSymbols[i], i);
                    pWinstack.SetWinstackStringForSymbol(i, tileNames[i], i);
                }
            }
            // Outline scale for the glow drawn around winning symbol clones.
            PhantomPoint glowOutlineScale = new PhantomPoint(0.0030517578f, 0.0054253475f);
            // Only head sets 0 and 1 get a renderer. RenderPreSymbolLayer casts the current head
            // set's renderer to this type every frame.
            if (reelSetID == 0 || reelSetID == 1)
            {
                OMGPuppiesHydraSymbolScalingPaylineRenderer paylineRenderer = new OMGPuppiesHydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, pWinstack, GetWinningSymbolMaxScale(), m_fPaylineCycleRate * 0.4f, pPoint_ReelframeMinCenter, assetMap_OMGPuppies.pTexture_Shadow, assetMap_OMGPuppies.pTexture_ShadowOutline, assetMap_OMGPuppies.pTexture_ShadowOutline, glowOutlineScale);
                paylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
                paylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
                // Set 1 (free spins) adds the popup flash and three meter points at the centres of
                // rects 43–45, where the top counters sit.
                if (reelSetID == 1)
                {
                    paylineRenderer.InitPopupFlash(assetMap_OMGPuppies.pTexture_WinStackPopupFlash);
                    PhantomPoint[] meterPoints = new PhantomPoint[3];
                    meterPoints[0] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(43).Center();
                    meterPoints[1] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(44).Center();
                    meterPoints[2] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(45).Center();
                    paylineRenderer.InitMeterPosition(meterPoints);
                }
                reelSet.AttachPaylineRenderer(paylineRenderer);
            }
            // Init() runs only after all reels, delegates and the renderer are attached.
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Swaps in this game's base and free-spin reel plate textures for the base class's plate
        /// layer.
        /// </summary>
        public override void InitPhantomTextures()
        {
            base.InitPhantomTextures();
            reelPlateDrawable = assetMap_OMGPuppies.pTexture_ReelPlateDrawable;
            freeSpinReelPlateDrawable = assetMap_OMGPuppies.pTexture_FreeSpinReelPlateDrawable;
        }

        /// <summary>
        /// Creates and positions the sprites for frames, counters, award panels, fireballs, prompts
        /// and flashes; most start fully faded. It reads pListReelSets[0] and [1] and the
        /// off-screen award points, so InitReelSets and InitCoords must have run first.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            pSprite_ReelFrame.CreateFromPhantomTexture(assetMap_OMGPuppies.pTexture_ReelFrame);
            pSprite_ReelFrame.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(1).Center());
            pSprite_FSReelFrame.CreateFromPhantomTexture(assetMap_OMGPuppies.pTexture_FSReelFrame);
            pSprite_FSReelFrame.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(1).Center());
            pSprite_WinstackFrame.CreateFromPhantomTexture(assetMap_OMGPuppies.pTexture_WinstackPanel);
            pSprite_WinstackFrame.SetMidPosition(pList_HydraBladeCoords[2].Center());
            pSprite_FSWinstackFrame.CreateFromPhantomTexture(assetMap_OMGPuppies.pTexture_FSWinstackPanel);
            pSprite_FSWinstackFrame.SetMidPosition(pList_HydraBladeCoords[2].Center());
            pSprite_Logo.CreateFromPhantomTexture(assetMap_OMGPuppies.pTexutre_WinstackLogo);
            pSprite_Logo.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(9).Center());
            // Loops over the asset array's length while the target array holds four.
            for (int j = 0; j < assetMap_OMGPuppies.pParticles_FramePays.Length; j++)
            {
                pSprites_PPReelFrames[j] = new PhantomSprite();
                pSprites_PPReelFrames[j].CreateFromParticleSystem(assetMap_OMGPuppies.pParticles_FramePays[j]);
                pSprites_PPReelFrames[j].SetMidPositionXY(0.5f, 0.5f);
                pSprites_PPReelFrames[j].SetFadeLevel(0f);
            }
            // Counter texts start empty and hidden; SetupTransInA fills and shows them.
            for (int i = 0; i < pSprite_FeatureFont.Length; i++)
            {
                pSprite_FeatureFont[i] = new PhantomSprite();
                pSprite_FeatureFont[i].CreateFromText(string.Empty, assetMap_OMGPuppies.pFont_LargeWinstackFont);
                pSprite_FeatureFont[i].SetFadeLevel(0f);
                pSprite_FeatureFont[i].SetScale(0.9f);
            }
            // Movies exist at indices 1–3 only, so entry 0 of the array passed to SetPPMovies
            // stays null.
            pSprites_PPMovies[1] = new PhantomSprite();
            pSprites_PPMovies[1].CreateFromParticleSystem(assetMap_OMGPuppies.pParticle_AllSpikePay);
            pSprites_PPMovies[3] = new PhantomSprite();
            pSprites_PPMovies[3].CreateFromParticleSystem(assetMap_OMGPuppies.pParticle_AllLadyPay);
            pSprites_PPMovies[2] = new PhantomSprite();
            pSprites_PPMovies[2].CreateFromParticleSystem(assetMap_OMGPuppies.pParticle_AllCocoPay);
            // Counters 1, 2 and 3 centre on rects 15, 16 and 17 and are drawn within each rect's
            // width.
            pSprite_FeatureFont[1].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(15).Center());
            pSprite_FeatureFont[3].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(17).Center());
            pSprite_FeatureFont[2].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(16).Center());
            pSprite_FeatureFont[1].SetDrawWithinWidth(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(15).w);
            pSprite_FeatureFont[3].SetDrawWithinWidth(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(17).w);
            pSprite_FeatureFont[2].SetDrawWithinWidth(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(16).w);
            // One fireball per reel and award code, all centred at (0.5, 0.5) and hidden until
            // SetupTransInA fires them.
            for (int iReel = 0; iReel < 4; iReel++)
            {
                for (int iFeature = 0; iFeature < 4; iFeature++)
                {
                    pSprite_Fireball[iReel, iFeature] = new PhantomSprite();
                    pSprite_Fireball[iReel, iFeature].CreateFromParticleSystem(assetMap_OMGPuppies.pParticles_Fireballs[iReel, iFeature]);
                    pSprite_Fireball[iReel, iFeature].SetMidPositionXY(0.5f, 0.5f);
                    pSprite_Fireball[iReel, iFeature].SetFadeLevel(0f);
                }
            }
            pSprite_BonusFont.CreateFromText("Bonus Triggered", assetMap_OMGPuppies.pFont_LargeWinstackFont);
            pSprite_BonusFont.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(9).Center());
            pSprite_BonusFont.SetFadeLevel(0f);
            // For each award reel, panels 1–3 start hidden at the off-screen point.
            // RenderGameOverlay clips them to that reel's rect, so a panel shows only once it
            // moves in.
            for (int k = 0; k < 4; k++)
            {
                pSprite_FeatureReelOverlays[k] = new PhantomSprite[4];
                for (int iPopup = 1; iPopup < 4; iPopup++)
                {
                    pSprite_FeatureReelOverlays[k][iPopup] = new PhantomSprite();
                    pSprite_FeatureReelOverlays[k][iPopup].CreateFromPhantomTexture(assetMap_OMGPuppies.pTextures_ReelPopups[iPopup]);
                    pSprite_FeatureReelOverlays[k][iPopup].SetFadeLevel(0f);
                    pSprite_FeatureReelOverlays[k][iPopup].SetMidPosition(pPoint_FeatureReelPositionOffScreen[k]);
                }
                pSprite_FeatureTopOverlays[k] = new PhantomSprite();
                pSprite_FeatureTopOverlays[k].CreateFromPhantomTexture(assetMap_OMGPuppies.pTextures_WinStackPopups[k]);
                pSprite_FeatureTopOverlays[k].SetFadeLevel(0f);
            }
            // Entries 0 and 2 both sit at rect 44, the middle slot; SetupTransInA fades in only
            // one of them.
            pSprite_FeatureTopOverlays[0].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(44).Center());
            pSprite_FeatureTopOverlays[1].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(43).Center());
            pSprite_FeatureTopOverlays[2].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(44).Center());
            pSprite_FeatureTopOverlays[3].SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(45).Center());
            pSprite_TouchToStart.CreateFromPhantomTexture(assetMap_OMGPuppies.pTexture_TouchToStart);
            pSprite_TouchToStart.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(50).Center());
            pSprite_TouchToStart.SetFadeLevel(0f);
            pSprite_WhiteSquareFade.CreateFromPhantomTexture(assetMap_HydraBase.pTexture_whiteBox);
            pSprite_WhiteSquareFade.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(50).Center());
            pSprite_WhiteSquareFade.SetScale(100f);
            pSprite_WhiteSquareFade.SetFadeLevel(0f);
            // Anticipation particles sit at rect 6's centre. HandleReelLandedEvent and DoSkillStop
            // start and stop them.
            pSprite_Anticipation.CreateFromParticleSystem(assetMap_OMGPuppies.pParticle_AnticipationFrame);
            pSprite_Anticipation.SetMidPosition(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(6).Center());
            (pListReelSets[0] as OMGPuppiesHydraReelSet).SetPPReelFrames(pSprites_PPReelFrames, new PhantomPoint(0.5f, 0.5f), assetMap_OMGPuppies.coordLoader_OMGK.GetRect(1).Center());
            (pListReelSets[1] as OMGPuppiesHydraReelSet).SetPPReelFrames(pSprites_PPReelFrames, new PhantomPoint(0.5f, 0.5f), assetMap_OMGPuppies.coordLoader_OMGK.GetRect(1).Center());
            // Paw offsets are the centres of rects 48 and 49 measured from (0.5, 0.5). Sets 0 and
            // 1 receive the same offsets.
            PhantomPoint pawSprSize = new PhantomPoint(0.5f, 0.5f);
            PhantomPoint tempCenter = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(48).Center();
            PhantomPoint posOffset = new PhantomPoint(tempCenter.x - pawSprSize.x, tempCenter.y - pawSprSize.y);
            tempCenter = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(49).Center();
            PhantomPoint Offset = new PhantomPoint(tempCenter.x - pawSprSize.x, tempCenter.y - pawSprSize.y);
            (pListReelSets[0] as OMGPuppiesHydraReelSet).SetPawAssets(assetMap_OMGPuppies.pTexture_BasePaw, assetMap_OMGPuppies.pTileMap_PPMultiplier, posOffset, Offset);
            (pListReelSets[1] as OMGPuppiesHydraReelSet).SetPawAssets(assetMap_OMGPuppies.pTexture_BasePaw, assetMap_OMGPuppies.pTileMap_PPMultiplier, posOffset, Offset);
            // The movie position is (0.5, 0.5) minus itself, so the movies get a zero offset.
            tempCenter = new PhantomPoint(0.5f, 0.5f);
            PhantomPoint moviePos = new PhantomPoint(tempCenter.x - pawSprSize.x, tempCenter.y - pawSprSize.y);
            (pListReelSets[0] as OMGPuppiesHydraReelSet).SetPPMovies(pSprites_PPMovies, moviePos);
            (pListReelSets[1] as OMGPuppiesHydraReelSet).SetPPMovies(pSprites_PPMovies, moviePos);
            // Cheat buttons are built whatever CONFIG_IsCheatingEnabled says; drawing and input
            // check that flag later.
            InitCheatGraphics();
        }

        /// <summary>
        /// Builds the paychart with a full-screen glass rect and one centred sprite per page
        /// composition, in page order.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(0f, 0f, 1f, 1f));
            for (int i = 0; i < assetMap_OMGPuppies.ae_PaychartPages.Length; i++)
            {
                PhantomSprite newSpr = new PhantomSprite();
                newSpr.CreateFromAnimatingAEComposition(assetMap_OMGPuppies.ae_PaychartPages[i]);
                newSpr.SetMidPosition(new PhantomPoint(0.5f, 0.5f));
                m_pPaychartObject.AddPaychartPageSprite(newSpr);
            }
        }

        /// <summary>
        /// Sets up the celebration manager with this game's free-spin samples on top of the shared
        /// Blade bangups, stingers, particles and big-win meter. It is created as
        /// OMGPuppiesHydraSlotCelebrations, which the casts here and in InitBonus depend on.
        /// </summary>
        public override void InitCelebrations()
        {
            // The big-win countup sits at blade coord 17, raised by a small fixed amount.
            PhantomRect countupRect = pList_HydraBladeCoords[17].Clone();
            countupRect.y -= 0.0052083335f;
            pSlotCelebrationManager = new OMGPuppiesHydraSlotCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, countupRect);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetWinMeterFlashPositions(pList_HydraBladeCoords[22], pList_HydraBladeCoords[23]);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetWinMeterGlowPositions(pList_HydraBladeCoords[24], pList_HydraBladeCoords[25]);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
            (pSlotCelebrationManager as OMGPuppiesHydraSlotCelebrations).InitFreeSpinSamples(assetMap_OMGPuppies.pSample_FREESPIN_MUSIC, assetMap_OMGPuppies.pSample_FS_BANGUP, assetMap_OMGPuppies.pSample_BANGUP_END_OVERLAY);
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
        }

        /// <summary>
        /// Adds two cheats that set the math model's dog-for-multiplier and multiplier choices
        /// across all free spins. A third cheat sets the buttons for a trigger and spins.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            pCheatWindow.AddCustomCheat("Dog For Mult", (mathModel as OMGPuppiesHydraMathClass).SetDogForMult, applyToAllFreeSpins: true);
            pCheatWindow.AddCustomCheat("Mult For Dog", (mathModel as OMGPuppiesHydraMathClass).SetMultForDog, applyToAllFreeSpins: true);
            pCheatWindow.AddCustomCheat("Trigger Free Spins", TriggerFreeSpinsCheat, applyToAllFreeSpins: false);
        }

        /// <summary>
        /// Base coord 0 covers the whole screen.
        /// </summary>
        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            pList_HydraBaseCoords[0] = new PhantomRect(0f, 0f, 1f, 1f);
        }

        /// <summary>
        /// Copies this game's rects into the blade coord slots that the base class, winstack and
        /// renderers read. It then fills the four award reel positions from rects 39–42.
        /// InitScalingVariables runs after all coords are set.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();
            pList_HydraBladeCoords[0] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(1);
            pList_HydraBladeCoords[1] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(1);
            pList_HydraBladeCoords[2] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(8);
            pList_HydraBladeCoords[5] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(18);
            pList_HydraBladeCoords[19] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(11);
            pList_HydraBladeCoords[20] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(12);
            pList_HydraBladeCoords[27] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(10);
            pList_HydraBladeCoords[28] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(52);
            pList_HydraBladeCoords[29] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(13);
            pPoint_FeatureReelPosition[0] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(39).Center();
            pPoint_FeatureReelPosition[1] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(40).Center();
            pPoint_FeatureReelPosition[2] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(41).Center();
            pPoint_FeatureReelPosition[3] = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(42).Center();
            // Each off-screen point is its on-screen point moved by rect 39's height in y. Clone()
            // keeps the two points separate objects, because QueueMove later moves panels between
            // them.
            for (int i = 0; i < 4; i++)
            {
                pPoint_FeatureReelPositionOffScreen[i] = pPoint_FeatureReelPosition[i].Clone();
                pPoint_FeatureReelPositionOffScreen[i].y += assetMap_OMGPuppies.coordLoader_OMGK.GetRect(39).h;
            }
            InitScalingVariables();
        }

        /// <summary>
        /// Draws the layer under the symbols each frame, in order: plate, base layer, the frame for
        /// the current mode, logo, bonus text, top counters and their texts, the head set's popup
        /// flash, the winstack (base game only), the cheat buttons when enabled, then the scaling
        /// reel frame.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            UpdateReelPlateLayer();
            base.RenderPreSymbolLayer();
            pSprite_DummyTimer.Update();
            if (!IsDoingFreeSpins)
            {
                pSprite_WinstackFrame.Draw();
            }
            else
            {
                pSprite_FSWinstackFrame.Draw();
            }
            pSprite_Logo.Update();
            pSprite_Logo.Draw();
            pSprite_BonusFont.Update();
            pSprite_BonusFont.Draw();
            // While the FREE_SPINS round (ID 0) runs, counter 3 shows the base class's remaining
            // spin count, rewritten every frame.
            if (GetCurrentBonusID() == 0)
            {
                pSprite_FeatureFont[3].SetText(m_iNumberOfFreeSpins.ToString());
            }
            for (int n = 0; n < 4; n++)
            {
                pSprite_FeatureTopOverlays[n].Update();
                pSprite_FeatureTopOverlays[n].Draw();
            }
            for (int i = 1; i < 4; i++)
            {
                pSprite_FeatureFont[i].Update();
                pSprite_FeatureFont[i].Draw();
            }
            (pListReelSets[GetAppropriateReelSet()].GetPaylineRenderer() as OMGPuppiesHydraSymbolScalingPaylineRenderer).RenderPopupFlash();
            if (!IsDoingFreeSpins)
            {
                pWinstack.Draw();
            }
            if (PhantomGame.CONFIG_IsCheatingEnabled)
            {
                pPalette_CheatButtons.Update();
                pPalette_CheatButtons.Draw();
            }
            DrawGlobalReelframeScalingSprite();
        }

        /// <summary>
        /// Draws over the reels: anticipation particles, each reel's award panels clipped to rects
        /// 39–42, that reel's four fireballs unclipped, then the touch prompt and the white flash
        /// on top.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            pSprite_Anticipation.Update();
            pSprite_Anticipation.Draw();
            for (int j = 0; j < 4; j++)
            {
                // Clip rect 39 + j bounds reel j's panels so a panel at its off-screen point is
                // not drawn. The clip is removed before the fireballs.
                DrawUtils.SetClipRect(assetMap_OMGPuppies.coordLoader_OMGK.GetRect(39 + j));
                // Starts at 1 because only panels 1–3 exist.
                for (int k = 1; k < pSprite_FeatureReelOverlays[j].Length; k++)
                {
                    pSprite_FeatureReelOverlays[j][k].Update();
                    pSprite_FeatureReelOverlays[j][k].Draw();
                }
                DrawUtils.UnSetClipRect();
                for (int i = 0; i < 4; i++)
                {
                    pSprite_Fireball[j, i].Update();
                    pSprite_Fireball[j, i].Draw();
                }
            }
            pSprite_TouchToStart.Update();
            pSprite_TouchToStart.Draw();
            pSprite_WhiteSquareFade.Update();
            pSprite_WhiteSquareFade.Draw();
        }

        /// <summary>
        /// Dog set for the current mode: 2 in the base game, 3 in free spins.
        /// </summary>
        protected int GetAppropriateDogReelSet()
        {
            if (IsDoingFreeSpins)
            {
                return 3;
            }
            return 2;
        }

        /// <summary>
        /// Forces the dog set's five stops before any reel moves, then spins every active set. With
        /// cheats on and insta-spins off, each stop comes from GetDogReelStop with that reel's
        /// button state; otherwise GetNextReelStop draws it. ResetCheatButtons clears the states
        /// once they are read, so a cheat lasts one spin.
        /// </summary>
        public override void SpinActiveReels()
        {
            for (int i = 0; i < 5; i++)
            {
                if (PhantomGame.CONFIG_IsCheatingEnabled && !bInstaSpinsEnabled)
                {
                    pListReelSets[GetAppropriateDogReelSet()].CheatReel(i, OMGKMath.GetDogReelStop(GetAppropriateDogReelSet(), i, iCheatButtonState[i]));
                }
                else
                {
                    pListReelSets[GetAppropriateDogReelSet()].CheatReel(i, OMGKMath.GetNextReelStop(GetAppropriateDogReelSet(), i));
                }
            }
            pListReelSets[GetAppropriateDogReelSet()].SetReelsToCheat();
            ResetCheatButtons();
            // Every set gets the insta-spin flag, but only active sets spin, which are the head
            // and dog sets of the current mode.
            for (int j = 0; j < pListReelSets.Size(); j++)
            {
                pListReelSets[j].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets[j].GetIsActive())
                {
                    pListReelSets[j].SpinAllReels(fFirstReelSpinDuration, mathModel);
                }
            }
            RecordSlotAnalyticsThisSpin();
        }

        /// <summary>
        /// Applies the reel frame's current scale to symbol drawing for each active set among the
        /// four.
        /// </summary>
        protected override void SetRenderTransformForSymbolDrawing()
        {
            RenderTransform renderTransform = new RenderTransform(0f, new PhantomColor(1f, 1f, 1f, 1f), GetGlobalReelframeScale());
            for (int i = 0; i < 4; i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].SetRenderTransformForSymbols(renderTransform);
                }
            }
        }

        /// <summary>
        /// Once no reel is spinning, copies the dog set's landed symbols onto the head set and
        /// applies the reel-4 multiplier. For reels 0–4 and rows 1–4, a non-blank dog symbol
        /// replaces the head symbol at that cell and hides the dog set. On reel 4, a 0–3 or 25 cell
        /// of the multiplier dog becomes wild with iFifthDogMultiplier when that multiplier is
        /// above 1.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            int iDogType = 0;
            bool modifyMultiplier = false;
            bool usedDefault = false;
            if (AreAnyReelsSpinning())
            {
                return;
            }
            for (int i = 0; i < 5; i++)
            {
                for (int n = 1; n < 5; n++)
                {
                    int iSymbol = pListReelSets[GetAppropriateDogReelSet()].GetReel(i).GetReelSymbol(n).GetIndex();
                    if (iSymbol == 20)
                    {
                        continue;
                    }
                    pListReelSets[GetAppropriateReelSet()].SetSymbolType(i, n, iSymbol);
                    pListReelSets[GetAppropriateDogReelSet()].SetIsVisible(isVisible: false);
                    // Group test: iSymbol / 4 gives 0–3 for symbols 0–15, and (iSymbol - 25) / 4
                    // gives 0 for 25–28. Example: symbol 2 with iDogForMultiplier 0 matches,
                    // because 2 / 4 = 0.
                    iDogType = iSymbol / 4;
                    modifyMultiplier = (iDogType == iDogForMultiplier || (iSymbol - 25) / 4 == iDogForMultiplier);
                    // Example: iDogForMultiplier 0, iFifthDogMultiplier 3 and symbol 1 on reel 4
                    // make that cell a 3x wild with glyph "V".
                    if (modifyMultiplier && iFifthDogMultiplier > 1 && (iSymbol <= 3 || iSymbol == 25) && i == 4)
                    {
                        pListReelSets[GetAppropriateReelSet()].GetReel(i).GetReelSymbol(n).SetPaylineMultiplierBehavior(iFifthDogMultiplier, true);
                        pListReelSets[GetAppropriateReelSet()].GetReel(i).GetReelSymbol(n).SetWildBehavior(true, true);
                        pWinstack.SetReelSpecificWinstackStringForSymbol(iSymbol, GetMultiplierSymbolString(iSymbol, iFifthDogMultiplier), 0, 4);
                        usedDefault = true;
                    }
                }
            }
            // Once any cell was multiplied, symbol 3's winstack glyph also switches to the
            // multiplied one.
            if (usedDefault)
            {
                pWinstack.SetReelSpecificWinstackStringForSymbol(3, GetMultiplierSymbolString(3, iFifthDogMultiplier), 0, 4);
            }
        }

        /// <summary>
        /// True when the reel's row-1 symbol is 0, 4, 8 or 12, the first piece of one of the four
        /// dog groups. Other pieces, 25–28 and the bonus pieces do not count.
        /// </summary>
        private bool GetWasReelADog(int iSetID, int iReelID)
        {
            int iSymbol = pListReelSets[iSetID].GetSymbolImageIndex(iReelID, 1);
            if (iSymbol == 8 || iSymbol == 4 || iSymbol == 12 || iSymbol == 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Adds the left-to-right dog scatter win to the head set. It walks reels from reel 0 while
        /// row 1 shows a dog (0, 4, 8, 12) or the bonus top 21, counting each one. The run stays
        /// "similar" unless a dog other than 0 differs from reel 0. A similar run of two or more
        /// pays reel 0's symbol pay for that count; otherwise the mixed pay applies.
        /// </summary>
        private void DoDogScatterPayout()
        {
            PhantomArrayList<HydraSymbol> paylineSymbols = new PhantomArrayList<HydraSymbol>();
            int iTotalMaxxes = 0;
            bool bSimilarDogs = true;
            bool usedDefault = false;
            int iLastDog = -1;
            for (int i = 0; i < 5; i++)
            {
                if (GetWasReelADog(GetAppropriateReelSet(), i) || pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 21)
                {
                    int tMaxx = pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1);
                    iTotalMaxxes++;
                    // Reel 0 missing ends the loop at once, so iLastDog is always reel 0's symbol
                    // whenever anything counts.
                    if (iLastDog == -1 && i == 0)
                    {
                        iLastDog = tMaxx;
                    }
                    // Only a full run of five reaches this point. Reel 4's group decides
                    // bAddDogMultiplier; if reel 4 shows the bonus top instead, it is dropped from
                    // the count and the loop ends.
                    if (i == 4 && iTotalMaxxes == 5)
                    {
                        int tempDogType = tMaxx / 4;
                        bAddDogMultiplier = (tempDogType == iDogForMultiplier);
                        usedDefault = (tMaxx == 21);
                        if (usedDefault)
                        {
                            iTotalMaxxes--;
                            break;
                        }
                    }
                    // Example: row-1 symbols 4, 0, 4, 8, then a non-dog, give a count of 4.
                    // Similarity turns false at the 8, so GetMixedPay(4) pays.
                    if (tMaxx != iLastDog && tMaxx != 0)
                    {
                        bSimilarDogs = false;
                    }
                }
                else
                {
                    break;
                }
            }
            long payout;
            // Similar example: 4, 4, 0, then a non-dog, give a count of 3 and pay
            // GetHydraSymbolPay(4, 2) times bet per line.
            if (bSimilarDogs && iTotalMaxxes >= 2)
            {
                payout = OMGKMath.GetHydraSymbolPay(pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(0, 1), iTotalMaxxes - 1) * m_iBetPerLine;
            }
            else
            {
                payout = OMGKMath.GetMixedPay(iTotalMaxxes) * m_iBetPerLine;
            }
            WinningLineInfo tWinningLine = new WinningLineInfo();
            // No line is added when the looked-up pay is 0, and picture pay is not turned on.
            if (payout > 0)
            {
                tWinningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                tWinningLine.paylineIndex = -1;
                // Credits combine the line pay with GetMultiplierForPayout and the power
                // multiplier. Example: pay 200, dog multiplier 5 and power multiplier 1 give 1000
                // in the base game.
                tWinningLine.creditsWon = payout * GetMultiplierForPayout() * m_iPowerMultiplier;
                tWinningLine.ClearWinningSymbols();
                tWinningLine.AddWinningSymbol(pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(0, 1));
                // When reel 4's bonus top was dropped from the count, all five reels are still
                // highlighted.
                int tempTotalMaxxes = iTotalMaxxes;
                if (usedDefault)
                {
                    tempTotalMaxxes = 5;
                }
                for (int j = 0; j < tempTotalMaxxes; j++)
                {
                    for (int iRow = 1; iRow < 5; iRow++)
                    {
                        tWinningLine.AddSymbolOfInterest(j, iRow);
                        paylineSymbols.Add(pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(j, iRow));
                    }
                }
                tWinningLine.SetSymbolsInPayline(paylineSymbols);
                tWinningLine.winningSymbolCount = paylineSymbols.Size();
                tWinningLine.text = GetScatterPaidText(tWinningLine.creditsWon);
                tWinningLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
                pListReelSets[GetAppropriateReelSet()].AddWinningLine(tWinningLine);
                // Picture-pay graphics show the dog multiplier only when the scatter dog carries
                // it, and 1 otherwise.
                if (bAddDogMultiplier)
                {
                    (pListReelSets[GetAppropriateReelSet()] as OMGPuppiesHydraReelSet).SetIsPicturePay(true, bSimilarDogs, iFifthDogMultiplier);
                }
                else
                {
                    (pListReelSets[GetAppropriateReelSet()] as OMGPuppiesHydraReelSet).SetIsPicturePay(true, bSimilarDogs, 1);
                }
                // Broadcasts a line pay with index -1 (no payline) and the number of highlighted
                // cells.
                SlotEventDispatcher.Broadcast(new SlotEventLinePay(-1, tWinningLine.winningSymbolCount, IsDoingFreeSpins));
            }
        }

        /// <summary>
        /// Recomputes the dog scatter pay for the bonus win offset when free spins trigger, without
        /// adding a line. Reels count only while every earlier reel counted, and reel 4 counts only
        /// as a real dog, not as the bonus top. Neighbouring reels are compared on the dog set by
        /// AreDogsSame. usedDefault ends true if the last comparison matched, or if reel 4 is the
        /// bonus top during a matching run.
        /// </summary>
        protected long GetDogScatterForOffset()
        {
            long returnPay = 0L;
            int iTotalMaxxes = 0;
            bool bSimilarDogs = true;
            bool usedDefault = false;
            for (int i = 0; i < 5; i++)
            {
                if (GetWasReelADog(GetAppropriateReelSet(), i) || pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 21)
                {
                    if (i == 0)
                    {
                        iTotalMaxxes++;
                    }
                    else if (i == 1 && iTotalMaxxes == 1)
                    {
                        iTotalMaxxes++;
                    }
                    else if (i == 2 && iTotalMaxxes == 2)
                    {
                        iTotalMaxxes++;
                    }
                    else if (i == 3 && iTotalMaxxes == 3)
                    {
                        iTotalMaxxes++;
                    }
                    else if (i == 4 && iTotalMaxxes == 4 && GetWasReelADog(GetAppropriateReelSet(), i))
                    {
                        iTotalMaxxes++;
                        // Reel-4 dog against multiplier group: symbol 0 with group 0, 4 with 1, 8
                        // with 3, 12 with 2.
                        if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 0 && iDogForMultiplier == 0)
                        {
                            bAddDogMultiplier = true;
                        }
                        else if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 4 && iDogForMultiplier == 1)
                        {
                            bAddDogMultiplier = true;
                        }
                        else if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 8 && iDogForMultiplier == 3)
                        {
                            bAddDogMultiplier = true;
                        }
                        else if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 12 && iDogForMultiplier == 2)
                        {
                            bAddDogMultiplier = true;
                        }
                    }
                    if (i > 0 && bSimilarDogs)
                    {
                        if (i == 4 && bSimilarDogs && pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(4, 1) == 21)
                        {
                            usedDefault = true;
                            continue;
                        }
                        bSimilarDogs = AreDogsSame(i, i - 1);
                        usedDefault = bSimilarDogs;
                    }
                }
            }
            // Needs a matching run and a count above 2. Example, when the dog set shows the same
            // symbols: 8, 8, 8, 8 plus the bonus top give count 4 and pay GetHydraSymbolPay(8, 3)
            // times bet per line. 8, 4, 8, 8 plus the bonus top give GetMixedPay(4).
            if (usedDefault && iTotalMaxxes > 2)
            {
                returnPay = OMGKMath.GetHydraSymbolPay(pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(0, 1), iTotalMaxxes - 1) * m_iBetPerLine;
            }
            else
            {
                returnPay = OMGKMath.GetMixedPay(iTotalMaxxes) * m_iBetPerLine;
            }
            return returnPay;
        }

        /// <summary>
        /// Picture-pay graphics fade as payline cycling ends.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            FadeOutPicturesPays();
        }

        private void FadeOutPicturesPays()
        {
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    (pListReelSets[i] as OMGPuppiesHydraReelSet).FadeOutPicturePayGraphics();
                }
            }
        }

        /// <summary>
        /// Text for the dog scatter line. Example: free-spin multiplier 3 and dog multiplier 5 with
        /// bAddDogMultiplier give "Scatter Paid at 15X: " plus the amount. Amounts are abbreviated
        /// once bet per line reaches 100.
        /// </summary>
        public string GetScatterPaidText(long credits)
        {
            if (IsDoingFreeSpins && iFreeSpinMultiplier > 0)
            {
                if (iFifthDogMultiplier > 0 && bAddDogMultiplier)
                {
                    return "Scatter Paid at " + iFifthDogMultiplier * iFreeSpinMultiplier + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, bAbbreviate: m_iBetPerLine >= 100L);
                }
                return "Scatter Paid at " + iFreeSpinMultiplier + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, bAbbreviate: m_iBetPerLine >= 100L);
            }
            if (iFifthDogMultiplier > 0 && bAddDogMultiplier)
            {
                return "Scatter Paid at " + iFifthDogMultiplier + "X: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, bAbbreviate: m_iBetPerLine >= 100L);
            }
            return "Scatter Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, bAbbreviate: m_iBetPerLine >= 100L);
        }

        /// <summary>
        /// Compares the row-1 symbols of two reels on the current dog set, not the head set.
        /// </summary>
        private bool AreDogsSame(int iCurReel, int iLastReel)
        {
            int iCurDog = pListReelSets[GetAppropriateDogReelSet()].GetSymbolImageIndex(iCurReel, 1);
            int iLastDog = pListReelSets[GetAppropriateDogReelSet()].GetSymbolImageIndex(iLastReel, 1);
            if (iCurDog == iLastDog)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Builds this spin's payout. Dummy paylines come from the head set, and the dog scatter
        /// line is added next. Each payline's positions and info are then copied into the winstack.
        /// DoDogScatterPayout runs before base.SetSlotToPayout, so its line is already on the set
        /// when the base payout runs.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            PhantomArrayList<WinningLineInfo> theWinningLines = pListReelSets[GetAppropriateReelSet()].GetDummyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
            DoDogScatterPayout();
            if (pWinstack != null)
            {
                pWinstack.SetBetPerLineForLines(m_iBetPerLine);
                for (int i = 0; i < theWinningLines.Size(); i++)
                {
                    PhantomArrayList<SlotSymbolPosition> thePaylinePositions = GetSlotSymbolPositionsForPayline(theWinningLines[i].paylineIndex);
                    pWinstack.AddPaylineInformationForPaylineIndex(0, theWinningLines[i].paylineIndex, thePaylinePositions, theWinningLines[i], theWinningLines[i].winningSymbolCount, m_iBetPerLine);
                }
            }
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        /// <summary>
        /// Rebuilds symbols 25–28 for reel 4 of both current sets each spin, with both sets sharing
        /// each new instance. The math model supplies the multiplier, stored in
        /// iFifthDogMultiplier. The chosen dog (group 0–3 mapped to 25–28) gets the matching
        /// animation and winstack glyph. Symbol 25 is always wild with the payline multiplier,
        /// whichever dog was chosen.
        /// </summary>
        protected void SetMultiplierSymbolSprite()
        {
            HydraReelSet headReels = pListReelSets[GetAppropriateReelSet()];
            HydraReelSet dogReels = pListReelSets[GetAppropriateDogReelSet()];
            PhantomRect clipRect = assetMap_OMGPuppies.coordLoader_OMGK.GetRect(7);
            int iDogType = iDogForMultiplier;
            int iMult = OMGKMath.GetMultiplierForDog(IsDoingFreeSpins);
            iFifthDogMultiplier = iMult;
            switch (iDogType)
            {
                case 0:
                    iDogType = 25;
                    break;
                case 1:
                    iDogType = 26;
                    break;
                case 2:
                    iDogType = 27;
                    break;
                case 3:
                    iDogType = 28;
                    break;
            }
            // Symbols 26, 27 and 28 take the first three pieces of groups 4, 8 and 12. The else
            // branch is symbol 25, with pieces 0–2.
            for (int iDog = 25; iDog <= 28; iDog++)
            {
                HydraSymbol newSymbol = new HydraSymbol(iDog, assetMap_OMGPuppies.animatingSymbols[iDog], clipRect.w, clipRect.h);
                if (iDog == 26)
                {
                    newSymbol.AddTallSymbolPiece(4);
                    newSymbol.AddTallSymbolPiece(5);
                    newSymbol.AddTallSymbolPiece(6);
                }
                else if (iDog == 27)
                {
                    newSymbol.AddTallSymbolPiece(8);
                    newSymbol.AddTallSymbolPiece(9);
                    newSymbol.AddTallSymbolPiece(10);
                }
                else if (iDog == 28)
                {
                    newSymbol.AddTallSymbolPiece(12);
                    newSymbol.AddTallSymbolPiece(13);
                    newSymbol.AddTallSymbolPiece(14);
                }
                else
                {
                    newSymbol.AddTallSymbolPiece(0);
                    newSymbol.AddTallSymbolPiece(1);
                    newSymbol.AddTallSymbolPiece(2);
                    newSymbol.SetWildBehavior(true, true);
                    newSymbol.SetPaylineMultiplierBehavior(iMult, false);
                }
                if (iDog == iDogType)
                {
                    // Only 2, 3, 5, 10 and 100 have animations, and any other multiplier keeps the
                    // default image. Each symbol gets its own Clone() of the composition.
                    switch (iMult)
                    {
                        case 2:
                            newSymbol.SetAECompAsSymbolAnimation(assetMap_OMGPuppies.pAEComp_2x.Clone());
                            break;
                        case 3:
                            newSymbol.SetAECompAsSymbolAnimation(assetMap_OMGPuppies.pAEComp_3x.Clone());
                            break;
                        case 5:
                            newSymbol.SetAECompAsSymbolAnimation(assetMap_OMGPuppies.pAEComp_5x.Clone());
                            break;
                        case 10:
                            newSymbol.SetAECompAsSymbolAnimation(assetMap_OMGPuppies.pAEComp_10x.Clone());
                            break;
                        case 100:
                            newSymbol.SetAECompAsSymbolAnimation(assetMap_OMGPuppies.pAEComp_100x.Clone());
                            break;
                    }
                    pWinstack.SetReelSpecificWinstackStringForSymbol(iDog, GetMultiplierSymbolString(iDog, iMult), 0, 4);
                }
                // Replaces entry iDog in reel 4's symbol list only; other reels keep the symbols
                // from InitSymbolLists.
                headReels.GetReel(4).pListSymbols[iDog] = newSymbol;
                dogReels.GetReel(4).pListSymbols[iDog] = newSymbol;
            }
        }

        /// <summary>
        /// Puts symbols 0–3 back to their unmultiplied glyph at the start of each spin.
        /// </summary>
        private void ResetAllWinstackFonts()
        {
            int iReel = 0;
            for (iReel = 0; iReel <= 3; iReel++)
            {
                pWinstack.SetWinstackStringForSymbol(iReel, GetMultiplierSymbolString(iReel, 1), 0);
            }
        }

        /// <summary>
        /// Winstack glyph for a dog symbol at a multiplier. Groups are checked in order, so 0–3 and
        /// 25 use the first set, 4–7 and 26 the second, 8–11 and 27 the third, and 12–15 and 28 the
        /// fourth. Example: (26, 5) gives "D". Symbols 16–24, and multipliers other than 1, 2, 3,
        /// 5, 10 and 100, give an empty string.
        /// </summary>
        private string GetMultiplierSymbolString(int iSymbol, int iMultiplier)
        {
            if (iSymbol == 25 || iSymbol <= 3)
            {
                switch (iMultiplier)
                {
                    case 1:
                        return "T";
                    case 2:
                        return "U";
                    case 3:
                        return "V";
                    case 5:
                        return "W";
                    case 10:
                        return "X";
                    case 100:
                        return "Y";
                }
            }
            else if (iSymbol == 26 || iSymbol <= 7)
            {
                switch (iMultiplier)
                {
                    case 1:
                        return "A";
                    case 2:
                        return "B";
                    case 3:
                        return "C";
                    case 5:
                        return "D";
                    case 10:
                        return "E";
                    case 100:
                        return "F";
                }
            }
            else if (iSymbol == 27 || iSymbol <= 11)
            {
                switch (iMultiplier)
                {
                    case 1:
                        return "G";
                    case 2:
                        return "H";
                    case 3:
                        return "I";
                    case 5:
                        return "J";
                    case 10:
                        return "K";
                    case 100:
                        return "L";
                }
            }
            else if (iSymbol == 28 || iSymbol <= 15)
            {
                switch (iMultiplier)
                {
                    case 1:
                        return "M";
                    case 2:
                        return "N";
                    case 3:
                        return "O";
                    case 5:
                        return "P";
                    case 10:
                        return "Q";
                    case 100:
                        return "R";
                }
            }
            return string.Empty;
        }

        /// <summary>
        /// The clip rect is rect 2 + reel for every set, so head and dog reels occupy the same
        /// area.
        /// </summary>
        private PhantomRect GetClipRectForReelOnSet(int iSetID, int iReelID)
        {
            return assetMap_OMGPuppies.coordLoader_OMGK.GetRect(2 + iReelID);
        }

        protected override PhantomSprite GetGlobalReelframeScalingSprite()
        {
            if (IsDoingFreeSpins)
            {
                return pSprite_FSReelFrame;
            }
            return pSprite_ReelFrame;
        }

        /// <summary>
        /// On a free-spin trigger, queues three rounds in order: bonus 1 (intro and awards),
        /// FREE_SPINS (ID 0) with bonus 2 nested in its task queue, then bonus 6. During free spins
        /// with Coco or Maxx present, it also pushes a Coco/Maxx scatter round (ID 4) to the front
        /// of the current task queue.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> pQueue)
        {
            if (WasFreeSpinsTriggered())
            {
                // Bells play as soon as the trigger is found.
                pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), pAssetMap_Blade.pSample_Bells);
                PhantomArrayList<HydraSymbol> thisPayline = new PhantomArrayList<HydraSymbol>();
                // Must come first: it sets the free-spin count used by the FREE_SPINS round and
                // the Coco/Maxx flags checked below.
                SetupFreeSpinExtraBonuses();
                // The offset is the base class's value plus GetDogScatterForOffset's pay; the
                // total goes to SetBonusGuaranteeOffset.
                SetFreeSpinWinOffset();
                iFreeSpinWinOffset += GetDogScatterForOffset();
                SetBonusGuaranteeOffset(iFreeSpinWinOffset);
                BonusInformation boxBonus = new BonusInformation();
                boxBonus.eTaskType = BonusRoundTasks.BONUS;
                boxBonus.iUniqueID = 1;
                boxBonus.fTimeToShowTriggered = 1500f;
                boxBonus.fTimeToTransitionOutOf = 2500f;
                // Insta-spins shorten the exit transition to 5 ms.
                if (bInstaSpinsEnabled)
                {
                    boxBonus.fTimeToTransitionOutOf = 5f;
                }
                boxBonus.m_bUsePayoutTaskQueue = false;
                boxBonus.bNeedsToShowPaylineInfo = true;
                // Bonus 1's line is built from set 2 by AddAllSymbolsToBonusPayline.
                boxBonus.line.iReelSet = 2;
                AddAllSymbolsToBonusPayline(boxBonus);
                AddBonusToQueue(boxBonus, pQueue);
                BonusInformation featureSpins = new BonusInformation();
                featureSpins.eTaskType = BonusRoundTasks.FREE_SPINS;
                featureSpins.iUniqueID = 0;
                featureSpins.fTimeToShowTriggered = 0f;
                featureSpins.m_bUsePayoutTaskQueue = true;
                featureSpins.bHideHUDItems = true;
                featureSpins.bNeedsToShowPaylineInfo = true;
                featureSpins.fTimeToTransitionOutOf = 0f;
                featureSpins.iFreeSpinCount = iNumberOfFreeSpins;
                featureSpins.line.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
                featureSpins.line.winningLineType = WinningLineTypes.BONUS;
                // The FREE_SPINS line highlights all twenty cells (reels 0–4, rows 1–4) under the
                // bonus symbol 21 and is added to the head set.
                featureSpins.line.AddWinningSymbol(21);
                for (int z = 0; z < 5; z++)
                {
                    for (int j = 1; j <= 4; j++)
                    {
                        featureSpins.line.AddSymbolOfInterest(z, j);
                        thisPayline.Add(pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(z, j));
                    }
                }
                featureSpins.line.SetSymbolsInPayline(thisPayline);
                featureSpins.line.winningSymbolCount = thisPayline.Size();
                pListReelSets[GetAppropriateReelSet()].AddWinningLine(featureSpins.line);
                BonusInformation tempBonus = new BonusInformation();
                tempBonus.eTaskType = BonusRoundTasks.BONUS;
                tempBonus.iUniqueID = 2;
                tempBonus.fTimeToShowTriggered = 0f;
                tempBonus.fTimeToTransitionOutOf = 2500f;
                if (bInstaSpinsEnabled)
                {
                    tempBonus.fTimeToTransitionOutOf = 5f;
                }
                tempBonus.m_bUsePayoutTaskQueue = false;
                tempBonus.bNeedsToShowPaylineInfo = false;
                // Bonus 2 goes into the FREE_SPINS task queue, not the main queue.
                AddBonusToQueue(tempBonus, featureSpins.m_TaskQueue);
                AddBonusToQueue(featureSpins, pQueue);
                BonusInformation tempBonus2 = new BonusInformation();
                tempBonus2.eTaskType = BonusRoundTasks.BONUS;
                tempBonus2.iUniqueID = 6;
                tempBonus2.fTimeToShowTriggered = 0f;
                tempBonus2.fTimeToTransitionOutOf = 2500f;
                if (bInstaSpinsEnabled)
                {
                    tempBonus2.fTimeToTransitionOutOf = 5f;
                }
                tempBonus2.m_bUsePayoutTaskQueue = false;
                tempBonus2.bNeedsToShowPaylineInfo = false;
                AddBonusToQueue(tempBonus2, pQueue);
            }
            // Coco/Maxx scatter during free spins: counts reels whose row 1 shows 12 (Coco) or 0
            // (Maxx).
            if (IsDoingFreeSpins && (bThereIsCoco || bThereIsMaxx))
            {
                PhantomArrayList<HydraSymbol> popPayline = new PhantomArrayList<HydraSymbol>();
                int iNumberOfCocos = 0;
                int iNumberOfMaxxes = 0;
                long payout = 0L;
                for (int i = 0; i < 5; i++)
                {
                    if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 12)
                    {
                        iNumberOfCocos++;
                    }
                    if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(i, 1) == 0)
                    {
                        iNumberOfMaxxes++;
                    }
                }
                if (iNumberOfCocos > 0 || iNumberOfMaxxes > 0)
                {
                    // If reel 4 shows the multiplier dog, that reel pays times iFifthDogMultiplier
                    // and leaves the plain count. Example: Cocos on reels 1 and 4,
                    // iDogForMultiplier 2, multiplier 3, per-reel pay P and bet per line B give
                    // payout 3PB. One plain Coco remains, so the total is PB + 3PB = 4PB.
                    if (iDogForMultiplier == 2 && pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(4, 1) == 12)
                    {
                        payout = OMGKMath.GetCocoScatterPayout(iTriggeredNumberOfCoco) * m_iBetPerLine * iFifthDogMultiplier;
                        iNumberOfCocos--;
                    }
                    else if (iDogForMultiplier == 0 && pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(4, 1) == 0)
                    {
                        payout = OMGKMath.GetCocoScatterPayout(iTriggeredNumberOfCoco) * m_iBetPerLine * iFifthDogMultiplier;
                        iNumberOfMaxxes--;
                    }
                    i64CocoBonusCredits = (iNumberOfCocos + iNumberOfMaxxes) * OMGKMath.GetCocoScatterPayout(iTriggeredNumberOfCoco) * m_iBetPerLine + payout;
                    BonusInformation cocoBonus = new BonusInformation();
                    cocoBonus.bHideHUDItems = false;
                    cocoBonus.eTaskType = BonusRoundTasks.BONUS;
                    cocoBonus.iUniqueID = 4;
                    cocoBonus.fTimeToShowTriggered = 0f;
                    cocoBonus.fTimeToTransitionOutOf = 0f;
                    cocoBonus.bNeedsToShowPaylineInfo = true;
                    cocoBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                    cocoBonus.line.creditsWon = i64CocoBonusCredits;
                    cocoBonus.line.text = "Coco Scatter Pay";
                    cocoBonus.line.AddWinningSymbol(12);
                    for (int h = 0; h < 5; h++)
                    {
                        for (int k = 1; k <= 4; k++)
                        {
                            // Highlights rows 1–4 of every Coco or Maxx reel; the test looks only
                            // at row 1, whatever k is.
                            if (pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(h, 1) == 12 || pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(h, 1) == 0)
                            {
                                cocoBonus.line.AddSymbolOfInterest(h, k);
                                popPayline.Add(pListReelSets[GetAppropriateReelSet()].GetHydraSymbolImage(h, k));
                            }
                        }
                    }
                    cocoBonus.line.SetSymbolsInPayline(popPayline);
                    cocoBonus.line.winningSymbolCount = popPayline.Size();
                    pListReelSets[GetAppropriateReelSet()].AddWinningLine(cocoBonus.line);
                    // PushFront puts this round ahead of anything already waiting in the current
                    // task queue.
                    GetRelevantTaskQueue().PushFront(cocoBonus);
                }
            }
        }

        /// <summary>
        /// Fills a bonus line with every visible cell of reel set 2, rows 1 up to the reel's
        /// visible count, and turns on payboxes.
        /// </summary>
        private void AddAllSymbolsToBonusPayline(BonusInformation bonusInfo)
        {
            HydraReelSet reelSet = pListReelSets[2];
            PhantomArrayList<HydraSymbol> thePayline = new PhantomArrayList<HydraSymbol>();
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                for (int j = 1; j <= reelSet.GetNumberOfVisibleRowsForReel(i); j++)
                {
                    thePayline.Add(reelSet.GetHydraSymbolImage(i, j));
                }
            }
            bonusInfo.line.bUsePayboxes = true;
            bonusInfo.line.SetSymbolsInPayline(thePayline);
            bonusInfo.line.winningSymbolCount = thePayline.Size();
        }

        /// <summary>
        /// When free spins are running and the base class's remaining count is 0, adds bonus 5, the
        /// wrap-up round that leaves free spins.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                BonusInformation theBonus = new BonusInformation();
                theBonus.eTaskType = BonusRoundTasks.BONUS;
                theBonus.iUniqueID = 5;
                theBonus.fTimeToShowTriggered = 5f;
                theBonus.fTimeToTransitionOutOf = 5f;
                theBonus.m_bUsePayoutTaskQueue = false;
                theBonus.bNeedsToShowPaylineInfo = false;
                AddBonusToQueue(theBonus, theQueue);
            }
        }

        /// <summary>
        /// Computes the free-spin awards from the trigger screen. The head set's counts of symbols
        /// 4, 8, 12 and 0 give multiplier steps, free-spin steps, Coco and Maxx. The Maxx count
        /// goes to the math model, whose wild-double rows add steps by code. Example: counts 1, 1,
        /// 0, 2 with rows {1, 3} and {1, 1} give multiplier step 4 (10x) and free-spin step 2 (15
        /// spins). Step totals must stay within the tables' 0–4 range.
        /// </summary>
        private void SetupFreeSpinExtraBonuses()
        {
            int iFirstReelMultiplier = 0;
            int numFreeSpinsReel = 0;
            int iLoopMult = 0;
            int[] freeSpinsArray = new int[5]
            {
                1,
                2,
                3,
                5,
                10
            };
            int[] numFreeSpinsAwarded = new int[5]
            {
                5,
                10,
                15,
                25,
                50
            };
            // Clears the flags first so a previous trigger's values do not carry over.
            bThereIsCoco = false;
            bThereIsMaxx = false;
            iFirstReelMultiplier = pListReelSets[GetAppropriateReelSet()].GetTotalNumberOfSymbolsOnReels(4, true);
            numFreeSpinsReel = pListReelSets[GetAppropriateReelSet()].GetTotalNumberOfSymbolsOnReels(8, true);
            iTriggeredNumberOfCoco = pListReelSets[GetAppropriateReelSet()].GetTotalNumberOfSymbolsOnReels(12, true);
            iTriggeredNumberOfMaxx = pListReelSets[GetAppropriateReelSet()].GetTotalNumberOfSymbolsOnReels(0, true);
            (mathModel as OMGPuppiesHydraMathClass).SetPuppiesForWildFSTriggerCount(iTriggeredNumberOfMaxx);
            iWildDoubles = (mathModel as OMGPuppiesHydraMathClass).GetPuppiesForWildFSTrigger();
            for (iLoopMult = 0; iLoopMult < iWildDoubles.Length; iLoopMult++)
            {
                for (int j = 0; j < 2; j++)
                {
                    if (iWildDoubles[iLoopMult][j] == 3)
                    {
                        numFreeSpinsReel++;
                    }
                    else if (iWildDoubles[iLoopMult][j] == 1)
                    {
                        iFirstReelMultiplier++;
                    }
                    else if (iWildDoubles[iLoopMult][j] == 2)
                    {
                        iTriggeredNumberOfCoco++;
                    }
                }
            }
            iNumberOfFreeSpins = numFreeSpinsAwarded[numFreeSpinsReel];
            iFreeSpinMultiplier = freeSpinsArray[iFirstReelMultiplier];
            if (iTriggeredNumberOfCoco > 0)
            {
                bThereIsCoco = true;
            }
            if (iTriggeredNumberOfMaxx > 0)
            {
                bThereIsMaxx = true;
            }
        }

        /// <summary>
        /// Trigger: row 1 of reels 0–3 shows a dog (0, 4, 8, 12) and reel 4 shows the bonus top 21.
        /// </summary>
        protected bool WasFreeSpinsTriggered()
        {
            int iBottomHead = pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(4, 1);
            if (GetWasReelADog(GetAppropriateReelSet(), 0) && GetWasReelADog(GetAppropriateReelSet(), 1) && GetWasReelADog(GetAppropriateReelSet(), 2) && GetWasReelADog(GetAppropriateReelSet(), 3) && iBottomHead == 21)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Starts the current bonus round by ID. Bonus 1 starts the intro and award sequence in
        /// state 1. Bonus 2 waits 1500 ms, and bonus 4 pays the Coco/Maxx total as the bonus win.
        /// Bonus 5 decides the guarantee and flashes white while counters reset, in state 2. Bonus
        /// 6 fades picture pays, resets the stinger-played flag and waits 3000 ms.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (GetCurrentBonusID() == 1)
            {
                SetupTransInA(fCurrentTime);
                eSubGameState = 1;
            }
            else if (GetCurrentBonusID() == 2)
            {
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 1500f);
            }
            else if (GetCurrentBonusID() == 4)
            {
                m_i64BonusWinAmount = i64CocoBonusCredits;
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0f);
            }
            else if (GetCurrentBonusID() == 5)
            {
                bThereIsCoco = false;
                iFreeSpinMultiplier = 1;
                // The guarantee shows when free-spin win plus offset is below 10 times the total
                // bet. AddFreeSpinWinInfoToRelevantPaylineList tops the win up to that floor.
                if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false))
                {
                    bUseBonusGuarantee = true;
                }
                else
                {
                    bUseBonusGuarantee = false;
                }
                if (pWinstack != null)
                {
                    pWinstack.SetBonusGuaranteeShouldAppear(bUseBonusGuarantee);
                }
                // Timeline: the white flash fades in over 250 ms. At +250 the counters hide, texts
                // clear and the logo fades in over 50 ms. At +500 the flash fades out over 250 ms.
                // The zero-length dummy action at +500 is what UpdateBonus waits on.
                pSprite_WhiteSquareFade.QueueFade(fCurrentTime, 0f, 1f, 250f);
                fCurrentTime += 250f;
                for (int iOverlay = 0; iOverlay < 4; iOverlay++)
                {
                    pSprite_FeatureTopOverlays[iOverlay].QueueFade(fCurrentTime, 0f, 0f);
                }
                for (int i = 1; i < 4; i++)
                {
                    pSprite_FeatureFont[i].QueueFade(fCurrentTime, 0f, 0f);
                    pSprite_FeatureFont[i].SetText(string.Empty);
                }
                pSprite_Logo.QueueFade(fCurrentTime, 0f, 1f, 50f);
                fCurrentTime += 250f;
                pSprite_WhiteSquareFade.QueueFade(fCurrentTime, 1f, 0f, 250f);
                // Drops pending reel frame actions so nothing queued during free spins runs
                // afterwards.
                pSprite_ReelFrame.ClearActionsQueue();
                pSprite_FSReelFrame.ClearActionsQueue();
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0f);
                eSubGameState = 2;
            }
            else if (GetCurrentBonusID() == 6)
            {
                FadeOutPicturesPays();
                (pSlotCelebrationManager as OMGPuppiesHydraSlotCelebrations).SetHasPlayedStinger(false);
                pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 3000f);
            }
        }

        /// <summary>
        /// Queues the intro timeline from fTime. The logo hides and "Bonus Triggered" shows; at
        /// +3000 the intro loop starts and the text fades, and at +3250 the top counters fade in.
        /// Starting texts are set at once while hidden, and awards begin at +4000. Each award takes
        /// 1625 ms: 500 ms slide, fireball and sound, counter change 812.5 ms later, fireball fade
        /// 312.5 ms after that.
        /// </summary>
        private void SetupTransInA(float fTime)
        {
            float fHolder = fTime;
            float fReelTime = 500f;
            int tempDogReel = 0;
            pSprite_Logo.SetFadeLevel(0f);
            pSprite_BonusFont.SetFadeLevel(1f);
            fTime += 3000f;
            pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_OMGPuppies.pSample_FS_INTRO_LOOP, true);
            pSprite_BonusFont.QueueFade(fTime, 1f, 0f, 250f);
            fTime += 250f;
            // The middle slot shows background 2 when Coco or Maxx is present and 0 otherwise;
            // slots 1 and 3 always show.
            for (int iOverlay = 1; iOverlay < 4; iOverlay++)
            {
                if (bThereIsCoco || bThereIsMaxx)
                {
                    if (iOverlay == 2)
                    {
                        pSprite_FeatureTopOverlays[2].QueueFade(fTime, 0f, 1f, 250f);
                        continue;
                    }
                }
                if (iOverlay == 2)
                {
                    pSprite_FeatureTopOverlays[0].QueueFade(fTime, 0f, 1f, 250f);
                }
                else
                {
                    pSprite_FeatureTopOverlays[iOverlay].QueueFade(fTime, 0f, 1f, 250f);
                }
            }
            for (int j = 1; j < 4; j++)
            {
                pSprite_FeatureFont[j].QueueFade(fTime, 0f, 1f, 250f);
            }
            fTime += 250f;
            // Local step tables match SetupFreeSpinExtraBonuses; each counter starts at step 0 and
            // moves one step per award.
            int[] freeSpinAmounts = new int[5]
            {
                1,
                2,
                3,
                5,
                10
            };
            int tFreeSpinCount = 0;
            int tCocoPayAmount = 0;
            // Coco pay steps: 0, then 50, 100, 200 and 400 times bet per line.
            long[] cocoPayAmounts = new long[5]
            {
                0L,
                50 * m_iBetPerLine,
                100 * m_iBetPerLine,
                200 * m_iBetPerLine,
                400 * m_iBetPerLine
            };
            int dogMultCount = 0;
            int[] dogMultsArray = new int[5]
            {
                5,
                10,
                15,
                25,
                50
            };
            string freeSpinString = freeSpinAmounts[tFreeSpinCount] + "x";
            pSprite_FeatureFont[1].SetText(freeSpinString);
            if (bThereIsCoco || bThereIsMaxx)
            {
                pSprite_FeatureFont[2].SetText(HydraUtil.GetFormattedNumberStringFromPennies(cocoPayAmounts[0]));
            }
            pSprite_FeatureFont[3].SetText(dogMultsArray[dogMultCount].ToString());
            fTime += 500f;
            // Each of reels 0–3 gives awards by its row-1 symbol: 4 gives code 1, 8 gives code 3
            // and 12 gives code 2. Any other symbol is a multiplier dog, which takes the next
            // wild-double row as two awards.
            for (int n = 0; n < 4; n++)
            {
                int iReel = pListReelSets[GetAppropriateReelSet()].GetSymbolImageIndex(n, 1);
                int theReel = 0;
                int howManyReels = 1;
                int mReel = 0;
                int[] iArray = new int[2];
                bool multiplierDog = false;
                if (iReel == 4)
                {
                    theReel = 1;
                }
                else if (iReel == 8)
                {
                    theReel = 3;
                }
                else if (iReel == 12)
                {
                    theReel = 2;
                }
                else
                {
                    theReel = 0;
                    multiplierDog = true;
                    iArray = iWildDoubles[tempDogReel];
                    tempDogReel++;
                }
                if (multiplierDog)
                {
                    howManyReels = 2;
                    // Puts the smaller code first, so that reel's lower award plays first.
                    if (iArray[0] > iArray[1])
                    {
                        theReel = iArray[0];
                        iArray[0] = iArray[1];
                        iArray[1] = theReel;
                    }
                }
                else
                {
                    iArray[0] = theReel;
                }
                mReel = 0;
                while (mReel < howManyReels)
                {
                    pSprite_FeatureReelOverlays[n][iArray[mReel]].QueueFade(fTime, 0f, 1f, 1f);
                    pSprite_FeatureReelOverlays[n][iArray[mReel]].QueueMove(fTime, pPoint_FeatureReelPositionOffScreen[n], pPoint_FeatureReelPosition[n], fReelTime);
                    // When the second panel slides in, the first moves up by a small fixed amount
                    // so both stay visible.
                    if (mReel == 1)
                    {
                        pSprite_FeatureReelOverlays[n][iArray[mReel - 1]].QueueMove(fTime, pPoint_FeatureReelPosition[n], pPoint_FeatureReelPosition[n].Add(new PhantomPoint(0f, -0.0173611119f)), fReelTime);
                    }
                    fTime += fReelTime;
                    pSprite_Fireball[n, iArray[mReel]].QueueFade(fTime, 0f, 1f, 1f);
                    pSprite_Fireball[n, iArray[mReel]].QueueStartAnimation(fTime);
                    pSprite_Fireball[n, iArray[mReel]].QueuePlaySound(fTime, assetMap_OMGPuppies.pSamples_KITTEN_AWARD_ARRAY[n][0]);
                    // Example with five awards (four reels, one multiplier dog): 5 × 1625 = 8125
                    // ms after the 4000 ms lead-in, so the sequence spans 12125 ms.
                    fTime += 812.5f;
                    if (iArray[mReel] == 1)
                    {
                        tFreeSpinCount++;
                        pSprite_FeatureFont[iArray[mReel]].QueueChangeText(fTime, freeSpinAmounts[tFreeSpinCount] + "x");
                    }
                    else if (iArray[mReel] == 2)
                    {
                        // A Coco award also sets bThereIsCoco, which enables the free-spin Coco
                        // scatter.
                        bThereIsCoco = true;
                        tCocoPayAmount++;
                        pSprite_FeatureFont[iArray[mReel]].QueueChangeText(fTime, PhantomUtil.GetAbbreviatedMoneyStringFromPennies(cocoPayAmounts[tCocoPayAmount]));
                    }
                    else if (iArray[mReel] == 3)
                    {
                        dogMultCount++;
                        pSprite_FeatureFont[iArray[mReel]].QueueChangeText(fTime, dogMultsArray[dogMultCount].ToString());
                    }
                    pSprite_DummyTimer.QueuePlaySound(fTime, assetMap_OMGPuppies.pSamples_KITTEN_AWARD_ARRAY[n][1]);
                    fTime += 312.5f;
                    pSprite_Fireball[n, iArray[mReel]].QueueFade(fTime, 1f, 0f, 0f);
                    mReel++;
                }
            }
            // The touch prompt fades in at the end; UpdateBonus accepts a tap only after the dummy
            // action finishes.
            pSprite_TouchToStart.QueueFade(fTime, 1f, 150f);
            // The duration fTime - fHolder is measured from the start time, so the action ends
            // when the last award finishes.
            pSprite_DummyTimer.QueueDummyAction(fHolder, fTime - fHolder);
        }

        /// <summary>
        /// Advances the current round; each round ends through CheckPayoutStatus once the dummy
        /// timer's actions are done. Bonus 1 waits in state 1 for a tap or insta-spins, then fades
        /// the intro sound, starts free-spin music and hides the panels behind a white flash,
        /// moving to state 3. The next completion moves it to 5 and ends the round. Bonus 5 in
        /// state 2 swaps free-spin music for the outro and moves to 0.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (GetCurrentBonusID() == 1)
            {
                if (pSprite_DummyTimer.ActionsComplete() && eSubGameState == 1)
                {
                    if (Input.GetMouseButtonUp(0) || bInstaSpinsEnabled)
                    {
                        pSprite_DummyTimer.QueueFadeOutSound(fCurrentTime, 250f, assetMap_OMGPuppies.pSample_FS_INTRO_LOOP, false);
                        pSlotCelebrationManager.StartFreeSpinMusic();
                        pSprite_WhiteSquareFade.QueueFade(fCurrentTime, 0f, 1f, 250f);
                        pSprite_TouchToStart.QueueFade(fCurrentTime, 0f, 250f);
                        // Panels hide 400 ms after the tap, while the screen is white.
                        fCurrentTime += 400f;
                        for (int j = 0; j < 4; j++)
                        {
                            for (int i = 1; i < pSprite_FeatureReelOverlays[j].Length; i++)
                            {
                                pSprite_FeatureReelOverlays[j][i].QueueFade(fCurrentTime, 0f, 0f);
                            }
                        }
                        pSprite_WhiteSquareFade.QueueFade(fCurrentTime, 1f, 0f, 250f);
                        eSubGameState = 3;
                        pSprite_DummyTimer.QueueDummyAction(fCurrentTime, 0f);
                    }
                }
                else if (pSprite_DummyTimer.ActionsComplete() && eSubGameState == 3)
                {
                    eSubGameState = 5;
                    CheckPayoutStatus();
                }
            }
            else if (GetCurrentBonusID() == 2)
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    CheckPayoutStatus();
                }
            }
            else if (GetCurrentBonusID() == 5)
            {
                if (eSubGameState == 2 && pSprite_DummyTimer.ActionsComplete())
                {
                    pSlotCelebrationManager.StopFreeSpinMusic(250f);
                    pSprite_DummyTimer.QueueFadeInSound(fCurrentTime, 250f, assetMap_OMGPuppies.pSample_FREESPIN_MUSIC_OUTRO, false, 100);
                    eSubGameState = 0;
                    CheckPayoutStatus();
                }
            }
            else if (GetCurrentBonusID() == 6)
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    CheckPayoutStatus();
                }
            }
            else if (GetCurrentBonusID() == 4 && pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Switches to free spins: turns off sets 0 and 2, randomizes and shows head set 1, and
        /// enables dog set 3. Each of set 3's reels is first placed at a GetDogReelStop stop chosen
        /// with a random state.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            pListReelSets[0].SetIsActive(false);
            pListReelSets[0].SetIsVisible(false);
            pListReelSets[0].SetDoBroadcastLineInfo(false);
            pListReelSets[2].SetIsActive(false);
            pListReelSets[2].SetIsVisible(false);
            pListReelSets[1].RandomizeReels();
            pListReelSets[1].SetIsActive(true);
            pListReelSets[1].SetIsVisible(true);
            pListReelSets[1].SetDoBroadcastLineInfo(true);
            for (int i = 0; i < 5; i++)
            {
                ((OMGPuppiesHydraReelSet)pListReelSets[3]).GetHydraSlotReel(i).SetReelPosition(OMGKMath.GetDogReelStop(3, i, SDRandomSingleton.Instance.IntRange(0, 4)));
            }
            pListReelSets[3].SetIsActive(true);
            pListReelSets[3].SetIsVisible(true);
        }

        /// <summary>
        /// Returns to the base game: clears the free-spin win offset and re-enables set 0. Set 2 is
        /// made active but not visible, set 1's payline cycle ends, and sets 1 and 3 are turned
        /// off. ResetSpinBasedVariables shows the dog set again at the next spin.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            ClearFreeSpinWinOffset();
            pListReelSets[0].SetIsActive(true);
            pListReelSets[0].SetIsVisible(true);
            pListReelSets[0].SetDoBroadcastLineInfo(true);
            pListReelSets[2].SetIsActive(true);
            pListReelSets[2].SetIsVisible(false);
            pListReelSets[1].EndPaylineCycle();
            pListReelSets[1].SetIsActive(false);
            pListReelSets[1].SetIsVisible(false);
            pListReelSets[1].SetDoBroadcastLineInfo(false);
            pListReelSets[3].SetIsActive(false);
            pListReelSets[3].SetIsVisible(false);
        }

        /// <summary>
        /// Both exit durations are 10 ms; bonus 5 supplies the white flash.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 10f;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 10f;
        }

        /// <summary>
        /// Creates six buttons in a column at x ≈ 0.098, starting at y = 90/1152 and spaced 60/1152
        /// apart. All start at state 0 with texture 0 and report clicks to HandleCheatButtonEvent.
        /// </summary>
        public void InitCheatGraphics()
        {
            pPalette_CheatButtons = new HydraPhantomButtonPalette();
            pPalette_CheatButtons.SetActive(isActive: true);
            pPalette_CheatButtons.SetVisible(isVisible: true);
            PhantomTexture buttonTex = assetMap_OMGPuppies.pTextures_CheatButtonGraphics[0];
            for (int i = 0; i < pCheatButtons.Length; i++)
            {
                PhantomRect tempButtonRect = new PhantomRect(0.09765625f, (90f + 60f * (float)i) / 1152f, 0.0146484375f, 0.0260416679f);
                if (i == 6)
                {
                    tempButtonRect.y += 0.0173611119f;
                }
                PhantomRect buttonCoords = tempButtonRect;
                pCheatButtons[i] = new HydraPhantomButton(buttonCoords, buttonCoords.Center(), buttonTex, buttonTex, buttonTex, buttonTex);
                pCheatButtons[i].SetEnabled(isEnabled: true);
                pCheatButtons[i].SetVisible(isVisible: true);
                pCheatButtons[i].buttonEventHandler = HandleCheatButtonEvent;
                pCheatButtons[i].SetScale(0.2f);
                pPalette_CheatButtons.AddButton(pCheatButtons[i], false);
                iCheatButtonState[i] = 0;
            }
        }

        /// <summary>
        /// Puts every button back to state 0 and texture 0. SpinActiveReels calls this right after
        /// reading the states.
        /// </summary>
        public void ResetCheatButtons()
        {
            for (int i = 0; i < pCheatButtons.Length; i++)
            {
                pCheatButtons[i].SetEnabled(isEnabled: true);
                iCheatButtonState[i] = 0;
                PhantomTexture buttonTex = assetMap_OMGPuppies.pTextures_CheatButtonGraphics[iCheatButtonState[i]];
                pCheatButtons[i].SetButtonTextures(buttonTex, buttonTex, buttonTex, buttonTex);
            }
        }

        /// <summary>
        /// Advances the clicked button's state and its texture. Buttons 0–3 and 5 wrap after 4
        /// (range 0–4), and button 4 wraps after 5 (range 0–5). Example: button 4 at 5 goes to 0,
        /// and button 2 at 4 goes to 0.
        /// </summary>
        public void HandleCheatButtonEvent(ButtonEvent e)
        {
            if (!PhantomGame.CONFIG_IsCheatingEnabled)
            {
                return;
            }
            for (int i = 0; i < pCheatButtons.Length; i++)
            {
                pCheatButtons[i].SetEnabled(isEnabled: true);
                if (pCheatButtons[i].WasClicked())
                {
                    iCheatButtonState[i]++;
                    if (i == 4 && iCheatButtonState[i] > 5)
                    {
                        iCheatButtonState[i] = 0;
                    }
                    else if (i < 4 && iCheatButtonState[i] > 4)
                    {
                        iCheatButtonState[i] = 0;
                    }
                    else if (i == 5 && iCheatButtonState[i] > 4)
                    {
                        iCheatButtonState[i] = 0;
                    }
                    PhantomTexture buttonTex = assetMap_OMGPuppies.pTextures_CheatButtonGraphics[iCheatButtonState[i]];
                    pCheatButtons[i].SetButtonTextures(buttonTex, buttonTex, buttonTex, buttonTex);
                }
            }
        }

        /// <summary>
        /// Per-frame cheat input. It updates the cheat window inside its subregion and restores the
        /// draw region. Outside bonuses 1, 2, 5 and 6, it lets the player drag a reel of an active
        /// non-dog set. Mouse-down picks the reel under the pointer and parks the dog reels at
        /// position 7; holding then shifts that reel one stop per 0.025 of vertical movement.
        /// </summary>
        public override void HandleCheatInput()
        {
            if (!PhantomGame.CONFIG_IsCheatingEnabled)
            {
                return;
            }
            PhantomRect currentRegion = DrawUtils.GetUnscaledDrawRegionRect();
            DrawUtils.SetDrawRegion(pRect_CheatSubregion);
            pCheatWindow.Update();
            DrawUtils.SetDrawRegion(currentRegion);
            if (GetCurrentBonusID() == 1 || GetCurrentBonusID() == 2 || GetCurrentBonusID() == 5 || GetCurrentBonusID() == 6)
            {
                return;
            }
            bool bStartedCheatingReels = false;
            PhantomPoint mouseCoords = PhantomUtil.GetCurrentMouseCoord();
            if (PhantomUtil.IsMouseButtonUp())
            {
                // Mouse-up ends any drag. A pending credit award takes the click first; otherwise
                // a finished spin clears its lines.
                bIsCheatingReels = false;
                if (NeedToAwardRemainingCredits())
                {
                    AwardRemainingCredits();
                    bHaveHandledInputEvent = true;
                }
                else if (IsCountupAndSpinCompleted())
                {
                    ClearWinningLines();
                    EndPaylineCycling();
                }
            }
            if (PhantomUtil.IsMouseButtonDown() && !AreAnyReelsSpinning())
            {
                fCheatLastYPos = mouseCoords.y;
                cheatReel[0] = -1;
                cheatReel[1] = -1;
                for (int k = 0; k < pListReelSets[GetAppropriateDogReelSet()].GetNumberOfReels(); k++)
                {
                    pListReelSets[GetAppropriateDogReelSet()].GetHydraSlotReel(k).SetReelPosition(7);
                }
                for (int i = 0; i < pListReelSets.Size(); i++)
                {
                    if (!pListReelSets[i].GetIsActive() || i == GetAppropriateDogReelSet())
                    {
                        continue;
                    }
                    for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        if (pListReelSets[i].GetClipRectForReel(j).Contains(mouseCoords))
                        {
                            cheatReel[0] = i;
                            cheatReel[1] = j;
                            bStartedCheatingReels = true;
                            break;
                        }
                    }
                }
                if (bStartedCheatingReels)
                {
                    bIsCheatingReels = true;
                    fCheatLastYPos = mouseCoords.y;
                }
            }
            if (bIsCheatingReels && PhantomUtil.IsMouseButtonBeingHeld())
            {
                float fCurrentYMovement = mouseCoords.y - fCheatLastYPos;
                // Example: 0.06 of movement gives iChange = 2 and a shift of -2. The remaining
                // 0.01 is lost when fCheatLastYPos resets to the current y.
                if (fCurrentYMovement >= 0.025f || fCurrentYMovement <= -0.025f)
                {
                    int iChange = (int)(fCurrentYMovement / 0.025f);
                    pListReelSets[cheatReel[0]].CheatShiftReel(cheatReel[1], -iChange, fCheatLastYPos);
                    // The dragged set takes its cheat stops; every other active set keeps its
                    // current positions as cheat stops.
                    for (int i = 0; i < pListReelSets.Size(); i++)
                    {
                        if (pListReelSets[i] != null && pListReelSets[i].GetIsActive())
                        {
                            if (i == cheatReel[0])
                            {
                                pListReelSets[i].SetReelsToCheat();
                            }
                            else
                            {
                                pListReelSets[i].SetReelsToCheatCurrentReelPositions();
                            }
                        }
                    }
                    fCheatLastYPos = mouseCoords.y;
                    bHaveHandledInputEvent = true;
                }
            }
            // Key code 99 toggles celebrations; key code 116 toggles testing helpers when that
            // config flag is on.
            if (PhantomUtil.GetKeyReleased() == 99)
            {
                if (pSlotCelebrationManager != null)
                {
                    pSlotCelebrationManager.SetShowCelebrations(!pSlotCelebrationManager.GetShowCelebrations());
                }
            }
            else if (PhantomUtil.GetKeyReleased() == 116 && HydraReelSlotGame.CONFIG_ShowTestingHelpers)
            {
                ToggleTestingHelpers();
            }
        }

        /// <summary>
        /// A winning spin hides the logo; ResetSpinBasedVariables shows it again on the next
        /// base-game spin.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount)
        {
            base.HandleWinningSpin(lWinAmount);
            pSprite_Logo.SetFadeLevel(0f);
        }

        /// <summary>
        /// Reel/row positions for a payline index from the 50-line shapes. Index -1, used for
        /// scatter lines, gives an empty list.
        /// </summary>
        protected PhantomArrayList<SlotSymbolPosition> GetSlotSymbolPositionsForPayline(int iPaylineIndex)
        {
            PhantomArrayList<SlotSymbolPosition> paylinePositions = new PhantomArrayList<SlotSymbolPosition>();
            if (iPaylineIndex > -1)
            {
                int[][] allPaylines = pPaylineConfig.GetPaylineShapes();
                int[] thisPayline = allPaylines[iPaylineIndex];
                for (int i = 0; i < thisPayline.Length; i++)
                {
                    paylinePositions.Add(new SlotSymbolPosition(i, thisPayline[i]));
                }
            }
            return paylinePositions;
        }

        /// <summary>
        /// A skill stop ends the anticipation loop, plays its stop sound and halts the anticipation
        /// particles, as a reel landing does.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            if (assetMap_OMGPuppies.pSample_ANTICIPATION_HI.IsPlaying())
            {
                assetMap_OMGPuppies.pSample_ANTICIPATION_HI.Stop();
                assetMap_OMGPuppies.pSample_ANTICIPATION_STOP.Play();
            }
            pSprite_Anticipation.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
        }

        /// <summary>
        /// Reacts to each reel landing, first ending any anticipation loop. If reel 3 lands with
        /// reels 0–3 of the dog set showing dogs, the fourth-dog sound and anticipation start, and
        /// reel 4 of both sets gets StopReel with 2000 ms. Otherwise reel i stops reel i + 1 at
        /// once, and reel 4 kills the particles. Five dogs, or four plus the bonus top, play the
        /// reel-4 hit sound.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            float fCurrentTime = PhantomUtil.PhantomGetTimeMS();
            OMGPuppiesHydraReelSet tReelSet = pListReelSets[iSetID] as OMGPuppiesHydraReelSet;
            if (assetMap_OMGPuppies.pSample_ANTICIPATION_HI.IsPlaying())
            {
                assetMap_OMGPuppies.pSample_ANTICIPATION_HI.Stop();
                assetMap_OMGPuppies.pSample_ANTICIPATION_STOP.Play();
            }
            pSprite_Anticipation.QueueStopAnimation(PhantomUtil.PhantomGetTimeMS());
            if (iReelID == 3 && GetWasReelADog(GetAppropriateDogReelSet(), 0) && GetWasReelADog(GetAppropriateDogReelSet(), 1) && GetWasReelADog(GetAppropriateDogReelSet(), 2) && GetWasReelADog(GetAppropriateDogReelSet(), 3))
            {
                pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_OMGPuppies.pSample_FOURTH_KITTEN_HIT);
                StopStoryboardMusic(250f);
                assetMap_OMGPuppies.pSample_ANTICIPATION_HI.Play();
                pListReelSets[GetAppropriateReelSet()].StopReel(4, 2000f);
                pListReelSets[GetAppropriateDogReelSet()].StopReel(4, 2000f);
                pSprite_Anticipation.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                if (IsDoingFreeSpins)
                {
                    pSlotCelebrationManager.FadeOutFreeSpinMusic(250f, 0);
                }
            }
            else if (iReelID < 4)
            {
                tReelSet.StopReel(iReelID + 1, 0f);
            }
            else
            {
                pSprite_Anticipation.QueueKillParticles(fCurrentTime);
            }
            if (iReelID == 4 && GetWasReelADog(GetAppropriateDogReelSet(), 0) && GetWasReelADog(GetAppropriateDogReelSet(), 1) && GetWasReelADog(GetAppropriateDogReelSet(), 2) && GetWasReelADog(GetAppropriateDogReelSet(), 3) && (GetWasReelADog(GetAppropriateDogReelSet(), 4) || pListReelSets[GetAppropriateDogReelSet()].GetSymbolImageIndex(iReelID, 1) == 21))
            {
                pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_OMGPuppies.pSample_REEL_5_HIT);
            }
            if (IsDoingFreeSpins && pListReelSets[GetAppropriateDogReelSet()].GetSymbolImageIndex(iReelID, 1) == 12 && (bThereIsCoco || bThereIsMaxx))
            {
                // Random.Range with int bounds excludes the upper bound, so any bark in the array
                // can play.
                int randomIndex = UnityEngine.Random.Range(0, assetMap_OMGPuppies.pSamples_DOG_BARKS.Length);
                pSprite_DummyTimer.QueuePlaySound(fCurrentTime, assetMap_OMGPuppies.pSamples_DOG_BARKS[randomIndex]);
            }
        }

        /// <summary>
        /// Per-spin reset, where order matters. iDogForMultiplier comes from the math model before
        /// SetMultiplierSymbolSprite reads it, and iFifthDogMultiplier goes to -1 just before that
        /// call sets it again. It also clears bAddDogMultiplier and picture pay, shows the logo
        /// (base game only) and the dog set, and resets glyphs, winstack and guarantee.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            iDogForMultiplier = (mathModel as OMGPuppiesHydraMathClass).GetDogForMultiplier(IsDoingFreeSpins);
            bAddDogMultiplier = false;
            if (!IsDoingFreeSpins)
            {
                pSprite_Logo.SetFadeLevel(1f);
            }
            ResetAllWinstackFonts();
            iFifthDogMultiplier = -1;
            (pListReelSets[GetAppropriateReelSet()] as OMGPuppiesHydraReelSet).SetIsPicturePay(false, false, 1);
            pListReelSets[GetAppropriateDogReelSet()].SetIsVisible(true);
            SetMultiplierSymbolSprite();
            bUseBonusGuarantee = false;
            if (pWinstack != null)
            {
                pWinstack.ResetForNewSpin();
                pWinstack.SetBonusGuaranteeShouldAppear(false);
                MakeWinstackInvisible();
            }
        }

        /// <summary>
        /// Updates only the current scaling frame and copies its scale to the head set.
        /// </summary>
        protected override void UpdateSprites()
        {
            GetGlobalReelframeScalingSprite().Update();
            (pListReelSets[GetAppropriateReelSet()] as OMGPuppiesHydraReelSet).SetGlobalScale(GetGlobalReelframeScalingSprite().GetScale());
        }

        /// <summary>
        /// Multiplier applied to payouts. In the base game it is iFifthDogMultiplier when
        /// bAddDogMultiplier is set (1 if that is still -1), and 1 otherwise. In free spins it is
        /// the free-spin multiplier, times the dog multiplier when that applies: dog 5 with free
        /// spins 3 gives 15. A 100 multiplier queues a bark on every call.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (!IsDoingFreeSpins)
            {
                if (bAddDogMultiplier)
                {
                    if (iFifthDogMultiplier == 100)
                    {
                        pSprite_DummyTimer.QueuePlaySound(PhantomUtil.PhantomGetTimeMS(), assetMap_OMGPuppies.pSample_100X_BIG_DOG_BARK);
                    }
                    return (iFifthDogMultiplier >= 0) ? iFifthDogMultiplier : 1;
                }
                return 1;
            }
            if (bAddDogMultiplier)
            {
                return (iFifthDogMultiplier >= 0) ? (iFifthDogMultiplier * iFreeSpinMultiplier) : iFreeSpinMultiplier;
            }
            return iFreeSpinMultiplier;
        }

        /// <summary>
        /// Applies the bonus guarantee floor of 10 times the total bet. Example: total bet 100,
        /// offset 200 and free-spin win 500 give 700 &lt; 1000, so the win becomes 800 and win plus
        /// offset reaches 1000. The line then shows as cash.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            if (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10 * GetTotalBetAmount(false))
            {
                m_i64FreeSpinWinAmount = 10 * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;
            }
            line.creditsWon = m_i64FreeSpinWinAmount;
            ShowAsCash = true;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            pListReelSets[GetAppropriateReelSet()].AddWinningLine(line);
        }

        /// <summary>
        /// The paychart events only play navigation sounds.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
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

        /// <summary>
        /// Uses credit formatting unless ShowAsCash is set. Cash amounts are abbreviated once bet
        /// per line reaches 100.
        /// </summary>
        public override string GetFreeSpinsPaidText(long credits)
        {
            if (!ShowAsCash)
            {
                return "Free Spins Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
            }
            return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, bAbbreviate: m_iBetPerLine >= 100L);
        }

        /// <summary>
        /// Bonus 4 (Coco/Maxx) gets its own label; every other bonus uses the base class's text.
        /// </summary>
        public override string GetBonusPaidText(long credits)
        {
            if (m_CurrentBonusStack.Last() != null && m_CurrentBonusStack.Last().iUniqueID == 4)
            {
                string outStr = string.Empty;
                if (!ShowAsCash)
                {
                    outStr = PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !SlotGame.CONFIG_usingCredits, m_iBetPerLine);
                }
                else
                {
                    outStr = HydraUtil.GetFormattedNumberStringFromPennies(credits, bAbbreviate: m_iBetPerLine >= 100L);
                }
                return "Maxx and Coco Scatter Pay: " + outStr;
            }
            return base.GetBonusPaidText(credits);
        }

        /// <summary>
        /// Trigger cheat: buttons 0–3 get random states from IntRange starting at 1, and button 4
        /// gets state 5. The last bet then replays, and SpinActiveReels turns these states into dog
        /// stops.
        /// </summary>
        public void TriggerFreeSpinsCheat(ButtonEvent e)
        {
            for (int i = 0; i < 4; i++)
            {
                if (i == 0)
                {
                    iCheatButtonState[i] = SDRandomSingleton.Instance.IntRange(1, 4);
                }
                else
                {
                    iCheatButtonState[i] = SDRandomSingleton.Instance.IntRange(1, 5);
                }
                PhantomTexture buttonTex = assetMap_OMGPuppies.pTextures_CheatButtonGraphics[iCheatButtonState[i]];
                pCheatButtons[i].SetButtonTextures(buttonTex, buttonTex, buttonTex, buttonTex);
            }
            iCheatButtonState[4] = 5;
            PhantomTexture bonusButtonTex = assetMap_OMGPuppies.pTextures_CheatButtonGraphics[iCheatButtonState[4]];
            pCheatButtons[4].SetButtonTextures(bonusButtonTex, bonusButtonTex, bonusButtonTex, bonusButtonTex);
            DoPlayRepeatBet();
        }

        /// <summary>
        /// Stops only the intro sample that GetIntroMusic returns.
        /// </summary>
        protected override void StopAllAmbientSounds()
        {
            assetMap_OMGPuppies.pSample_OMGP_Intro.Stop();
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Collectables setup. Sets 2 and 3 register with blank symbol 20 and the values -1 and 0.
        /// Reels 0–4 of sets 0 and 1 get reel filter 63, and the bonus pieces 21–24 get symbol
        /// filters on sets 2 and 3.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(2, 20, -1);
            collectableInfo.SetReelSetInfo(3, 20, 0);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 0, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 1, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 2, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 3, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 4, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 0, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 1, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 2, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 3, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 4, 63);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(2, 21);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(2, 22);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(2, 23);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(2, 24);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(3, 21);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(3, 22);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(3, 23);
            pSlotCollectablesManager.filterTableController.SymbolFilterAdd(3, 24);
        }
    }
}

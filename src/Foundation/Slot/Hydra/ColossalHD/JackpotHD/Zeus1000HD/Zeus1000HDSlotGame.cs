/*
 * Runs a slot game with five normal and five colossal reels across three reel sets. Set 0 is the
 * base game, set 1 is free spins, and set 2 is an upgraded free-spin set that takes set 1's place
 * during bonus 80. The Init overrides build the asset map, math model, symbol lists, reel sets,
 * sprites, infotexts and paycharts. Per-spin overrides then reset state, play bonus landing
 * animations, turn colossal reels into transferred wild symbols and draw each render layer.
 * GetAppropriateReelSet chooses a set from IsDoingFreeSpins and whether set 1 is active, and most
 * methods read the reel set it returns. During free spins, four symbol-1 images on reel 0 of set 1
 * set bWillWeTriggerSuperZeus; that queues bonus 80, which swaps in set 2 and plays timed
 * animations until a dummy timer runs out.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.JackpotHD.Zeus1000HD
{
    using System;
    using System.Collections.Generic;
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    /// <summary>
    /// The IL2CPP options turn off generated null, array-bounds and divide-by-zero checks for this
    /// class, so such errors here are not raised as managed exceptions in IL2CPP builds.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class Zeus1000HDSlotGame : HydraColossalJackpotsSlotGameHD
    {
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;
        private const float _FLOAT_HALF = 0.5f;
        /// <summary>
        /// Half of the main-set symbol height, from coord rect 39 in InitSymbolLists;
        /// PlayBonusLandingAnimation uses it to shift fist-hit sprites onto the join of a two-row
        /// bonus symbol.
        /// </summary>
        private float _HALF_SYM_H_MAIN;
        /// <summary>
        /// Half of the colossal-set symbol height from coord rect 40, used the same way for
        /// colossal reels.
        /// </summary>
        private float _HALF_SYM_H_COL;
        private const float _REEL_BOUNCE = 350f;
        private const float _WS_MOVE_SPEED_DOWN = 500f;
        private const float _WS_MOVE_SPEED_UP = 400f;

        /// <summary>
        /// Symbol definitions for reel set 0, indexed by symbol type 0 to 29; bonus scatter and
        /// wild flags are applied only to this list.
        /// </summary>
        public HydraSymbol[] pSymbols_Main_Normal = new HydraSymbol[30];
        /// <summary>
        /// Symbol definitions shared by reel sets 1 and 2; they get pays and wild flags but no
        /// scatter or bonus flags.
        /// </summary>
        public HydraSymbol[] pSymbols_Free_Normal = new HydraSymbol[30];
        private PhantomPoint _CENTER_POINT = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Fist-hit sprites created when bonus symbols land on the normal reels;
        /// RenderBonusHitOverlays draws them clipped to the normal set, and they are cleared at
        /// spin start outside free spins.
        /// </summary>
        private PhantomArrayList<PhantomSprite> pList_BonusLandingMain = new PhantomArrayList<PhantomSprite>();
        private PhantomArrayList<PhantomSprite> pList_BonusLandingCol = new PhantomArrayList<PhantomSprite>();

        public Zeus1000HDAssetMap pAssetMap_Z1000;

        private PhantomSprite pSprite_ReelFrame;
        private PhantomSprite pSprite_WinStackBackground;
        private PhantomSprite pSprite_Logo;
        private PhantomSprite pSprite_WildTransferTimer = new PhantomSprite();

        private PhantomSprite pSprite_SuperZeusReelPlateTrans;
        private PhantomSprite pSprite_SuperZeusAwardedCount;
        private PhantomSprite pSprite_SuperZeusAwardedCountBack;
        private PhantomSprite pSprite_SuperZeusBigHeadBack;
        private PhantomSprite pSprite_SuperZeusBigHead;
        private PhantomSprite pSprite_SuperZeusCounterFace;
        private PhantomSprite pSprite_SuperZeusReelOverlayMain;
        private PhantomSprite pSprite_SuperZeusReelOverlayCol;
        private PhantomSprite[] pSprite_SuperZeusTallyGlow;

        private PhantomSprite pSprite_LightningSoundController = new PhantomSprite();
        private bool bPlayReelStopSound = true;
        /// <summary>
        /// Set by UpdateSpinningReelsState during insta-spins; once set, each RenderPreSymbolLayer
        /// pass increments iTransferWildsComplete.
        /// </summary>
        private bool bTransferWildsReady = false;
        private int iTransferWildsComplete = 0;
        /// <summary>
        /// AreAnyReelsSpinning keeps reporting spinning under insta-spins until
        /// iTransferWildsComplete reaches this count, giving the wild-transfer symbol swap two
        /// pre-symbol render passes.
        /// </summary>
        private const int iTransferWildDrawThreshold = 2;
        private Zeus1000HDZeusLighting[] pSprites_SuperZeus;
        private Zeus1000HDUpgradeSpinInfo zUpgradeSpinInfo;
        /// <summary>
        /// Milliseconds returned by PlaySuperZeusAnimations; the upgraded set's reel 1 stops after
        /// this delay, and HandleReelLandedEvent reuses it for reel 2 when set 2's reel 0 lands.
        /// </summary>
        private float fTimeSuperZeusDuration;
        /// <summary>
        /// True only when CheckForTriggerSuperZeus counted exactly four symbol-1 images; it queues
        /// bonus 80, blocks skill stop and disables the insta-spin hold in AreAnyReelsSpinning.
        /// </summary>
        private bool bWillWeTriggerSuperZeus;
        /// <summary>
        /// Running tally shown on the awarded-count font sprite; PlaySuperZeusAnimations resets it
        /// to zero and each CountupNumberOfSuperZeusWon call adds 100.
        /// </summary>
        private int iNumOfZeusWon;

        private HydraInfotext pInfotext_Base;

        /// <summary>
        /// Centre of coord rect 9, where the logo and win-stack background rest while visible.
        /// </summary>
        private PhantomPoint pPoint_Winstack;
        /// <summary>
        /// The same point shifted by the full height of rect 9 in y; MoveLogoWinstack slides both
        /// sprites here at spin start in the base game.
        /// </summary>
        private PhantomPoint pPoint_WinstackHidden;

        public Zeus1000HDSlotGame()
        {
        }

        public override PhantomSample GetIntroMusic()
        {
            return pAssetMap_Z1000.pSample_Zeus1000_GameIntro;
        }

        /// <summary>
        /// The base call runs first, then mathModel is replaced by the game's own model. The loader
        /// must be set before InitMathVars so the variables are read from this game's asset map.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new Zeus1000HDMathModel();
            mathModel.SetMathLoader(pAssetMap_Z1000.mathLoader);
            mathModel.InitMathVars();
        }

        /// <summary>
        /// Only under insta-spins, this builds a 3x3 payout table, one row per reel set, and
        /// broadcasts nine bonus-ended events before the normal payout. Only the row for the
        /// current reel set is filled; the other rows broadcast zeros.
        /// </summary>
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            if (bInstaSpinsEnabled)
            {
                long[][] allPayouts = new long[3][];
                for (int i = 0; i < 3; i++)
                {
                    allPayouts[i] = new long[3];
                }

                for (int i = 0; i < allPayouts.Length; ++i)
                {
                    if (i == GetAppropriateReelSet())
                    {
                        PhantomArrayList<WinningLineInfo> list = pListReelSets.At(i).GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
                        for (int j = 0; j < list.Count; ++j)
                        {
                            // A line whose paylineIndex is a multiple of 4 goes to column 0 and
                            // any other goes to column 1. Index -1 gives -1 % 4 = -1 in C#, so it
                            // lands in column 1 and the next line moves it to column 2. Examples:
                            // 8 goes to column 0, 3 to column 1, -1 to column 2.
                            int index = (list.At(j).paylineIndex % 4 == 0) ? 0 : 1;
                            index += (list.At(j).paylineIndex == -1) ? 1 : 0;
                            allPayouts[i][index] += list.At(j).creditsWon;
                        }
                    }
                }

                SlotEventBonusEnded[] allBonusEnds = new SlotEventBonusEnded[9];
                for (int i = 0; i < 3; ++i)
                {
                    for (int j = 0; j < 3; ++j)
                    {
                        // Event ids run 42 + column + 10 * row, so row 1 column 2 gives 54, and
                        // the nine events cover 42-44, 52-54 and 62-64.
                        allBonusEnds[3 * i + j] = new SlotEventBonusEnded(allPayouts[i][j], m_eCurrentDenomination, false, IsDoingFreeSpins, 42 + j + 10 * i);
                    }
                }
                for (int i = 0; i < allBonusEnds.Length; ++i)
                {
                    SlotEventDispatcher.Broadcast(allBonusEnds[i]);
                }
            }
            base.SetSlotToPayout(bDoPaylinePayouts, bDoScatterPayouts, bDoBonusOnlyPayout);
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The dictionary indexer throws KeyNotFoundException if this bundle key is absent, and
            // every later asset lookup depends on pAssetMap_Z1000.
            pAssetMap_Z1000 = new Zeus1000HDAssetMap(pLoadedBundles["Zeus1000HD.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 100;
            m_iPaylinesBetCount = 100;
            nNumberOfNormalReels = 5;
            nNumberOfColossalReels = 5;
            // Ten reels in total: indices 0-4 are normal reels with 4 rows and indices 5-9 are
            // colossal reels with 12 rows. Many loops in this class split on nNumberOfNormalReels.
            nNumberOfTotalReels = nNumberOfNormalReels + nNumberOfColossalReels;
            nNumberOfNormalRows = 4;
            nNumberOfColossalRows = 12;

            bTransfersWildSymbols = true;
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            pSprite_NormalReelFrame = new PhantomSprite();
            pSprite_ColossalReelFrame = new PhantomSprite();

            pSprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_reelFrame, _CENTER_POINT, _FLOAT1);
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_reelPlateMain, _CENTER_POINT, _FLOAT1);
            spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_reelPlateFree, _CENTER_POINT, _FLOAT0);

            pSprite_SuperZeusReelPlateTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_reelPlateSuperZeusTrans, _CENTER_POINT, _FLOAT0);

            // The hidden point is a copy of the visible point moved in y by the rect's height, so
            // the logo slides fully by one rect height between the two.
            pPoint_Winstack = pAssetMap_Z1000.coordLoader.GetRect(9).Center();
            pPoint_WinstackHidden = pPoint_Winstack;
            pPoint_WinstackHidden.y += pAssetMap_Z1000.coordLoader.GetRect(9).h;

            pSprite_WinStackBackground = PhantomSpriteFactory.CreateTextureSprite(
                pAssetMap_Z1000.pTexture_FS_BonusTriggeredBack, pPoint_Winstack, _FLOAT1);
            pSprite_Logo = PhantomSpriteFactory.CreateTextureSprite(
                pAssetMap_Z1000.pTexture_WinStack_Logo, pPoint_Winstack, _FLOAT1);

            pSprite_SuperZeusAwardedCount = PhantomSpriteFactory.CreateFontSprite(
                pAssetMap_Z1000.pFont_Tally_Zeus, pAssetMap_Z1000.coordLoader.GetMidPoint(12), _FLOAT0, string.Empty, _FLOAT1);

            pSprite_SuperZeusAwardedCountBack = PhantomSpriteFactory.CreateTextureSprite(
                pAssetMap_Z1000.pTexture_SuperZuesAwardedCountBack, pAssetMap_Z1000.coordLoader.GetMidPoint(11), _FLOAT0);
            pSprite_SuperZeusCounterFace = PhantomSpriteFactory.CreateTextureSprite(
                 pAssetMap_Z1000.pTexture_SuperZeusCounterFace, pAssetMap_Z1000.coordLoader.GetMidPoint(13), _FLOAT0);

            // One glow sprite per tally-glow composition, all at the count's midpoint;
            // ActivateZeusAwardedGlow uses glow indices 0, 1 and 2.
            pSprite_SuperZeusTallyGlow = new PhantomSprite[pAssetMap_Z1000.aeComp_SuperZuesTallyGlow.Length];
            for (int i = 0; i < pSprite_SuperZeusTallyGlow.Length; ++i)
            {
                pSprite_SuperZeusTallyGlow[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    pAssetMap_Z1000.aeComp_SuperZuesTallyGlow[i], pAssetMap_Z1000.coordLoader.GetMidPoint(12), _FLOAT0);
            }


            CreateSuperZeusLightingSprites();

            PhantomRect aRect = GetReelRectForNormalSet(0);
            // The big-head composition is clipped to reel 0 of the normal set and both big-head
            // sprites are centred on that reel.
            pAssetMap_Z1000.aeComp_SuperZuesBigHeadBack.CreateRelativeClipRect(aRect);
            pSprite_SuperZeusBigHeadBack = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_SuperZuesBigHeadBack,
                aRect.Center(), _FLOAT0);
            pSprite_SuperZeusBigHead = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_SuperZuesBigHead,
                aRect.Center(), _FLOAT0);

            // The shared overlay composition gets the normal-set clip rect right before the first
            // Clone and the colossal-set rect right before the second. Each clone is therefore
            // taken while the composition holds the rect of the area its sprite is centred on.
            pAssetMap_Z1000.aeComp_reelOverlay.CreateRelativeClipRect(GetRectForNormalSet());

            pSprite_SuperZeusReelOverlayMain = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_reelOverlay.Clone(),
                GetRectForNormalSet().Center(), _FLOAT0);

            pAssetMap_Z1000.aeComp_reelOverlay.CreateRelativeClipRect(GetRectForColossalSet());

            pSprite_SuperZeusReelOverlayCol = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                pAssetMap_Z1000.aeComp_reelOverlay.Clone(),
                GetRectForColossalSet().Center(), _FLOAT0);
        }

        protected override PhantomTexture GetTextureBonusTriggered()
        {
            return pAssetMap_Z1000.pTexture_FS_BonusTriggeredText;
        }

        protected override PhantomTexture GetTextureFreeSpinsAwarded()
        {
            return pAssetMap_Z1000.pTexture_FS_FreeSpinsAwardedText;
        }
        protected override PhantomFont GetFontFreeSpinsAwarded()
        {
            return pAssetMap_Z1000.pFont_Tally_FS;
        }

        /// <summary>
        /// Builds nine lightning animations. Entries 0-3 sit on normal reels 1-4, and each picks
        /// one of two lightning compositions because Random.Range(0, 2) with ints returns 0 or 1.
        /// Entries 4-8 sit on colossal reels i + 1, so entry 4 uses reel 5 and entry 8 uses reel 9.
        /// </summary>
        private void CreateSuperZeusLightingSprites()
        {
            pSprites_SuperZeus = new Zeus1000HDZeusLighting[9];
            pAssetMap_Z1000.aeComp_SuperZeusMain.CreateRelativeClipRect(GetReelRectForNormalSet(0));
            pAssetMap_Z1000.aeComp_SuperZeusColossal.CreateRelativeClipRect(GetReelRectForColossalSet(5));
            for (int i = 0; i < 9; ++i)
            {
                if (i < 4)
                {
                    pSprites_SuperZeus[i] = new Zeus1000HDZeusLighting(pAssetMap_Z1000.aeComp_SuperZeusMain,
                        pAssetMap_Z1000.aeComp_SuperZeusLightningMain[UnityEngine.Random.Range(0, 2)],
                        GetReelRectForNormalSet(i + 1).Center());
                }
                else
                {
                    pSprites_SuperZeus[i] = new Zeus1000HDZeusLighting(pAssetMap_Z1000.aeComp_SuperZeusColossal,
                        pAssetMap_Z1000.aeComp_SuperZeusLightningColossal,
                        GetReelRectForColossalSet(i + 1).Center());
                }
            }
        }

        /// <summary>
        /// Creates 30 symbols for each list. Types below 14 use the main-set size from rect 39, and
        /// the rest use the colossal size from rect 40, matching GetNumberOfNormalSymbols returning
        /// 14. The winstack also gets each symbol's tilemap.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            int i = 0;

            PhantomRect rect = pAssetMap_HCJ.coordLoader.GetRect(39);
            PhantomRect rect1 = pAssetMap_HCJ.coordLoader.GetRect(40);
            _HALF_SYM_H_MAIN = rect.h / 2f;
            _HALF_SYM_H_COL = rect1.h / 2f;

            // Init Normal Main Symbols
            for (i = 0; i < 30; i++)
            {
                PhantomRect symRect = (i < 14 ? rect : rect1);
                HydraSymbol tempSym = new HydraSymbol(i, pAssetMap_Z1000.pAnimTilemap_MainNormal[i], symRect.w, symRect.h);
                // Bonus types 12, 13, 26, 27, 28 and 29 become scatter-counting bonus symbols paid
                // from the math model's scatter payout, with wild behaviour turned off; all other
                // types take the regular symbol pays.
                if (IsBonusSymbol(i))
                {
                    tempSym.SetIsBonusSymbol(true);
                    tempSym.SetScatterCountingBehavior(true);
                    tempSym.SetIsScatterSymbol(true);
                    tempSym.SetSymbolPay((mathModel as Zeus1000HDMathModel).GetScatterPayout(i));
                    tempSym.SetWildBehavior(false, false);
                }
                else
                {
                    tempSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                }
                pSymbols_Main_Normal[i] = tempSym;

                tempSym = new HydraSymbol(i, pAssetMap_Z1000.pAnimTilemap_MainNormal[i], symRect.w, symRect.h);
                tempSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Free_Normal[i] = tempSym;

                pWinstack.SetWinstackAnimatingTilemapForSymbol(i, pAssetMap_Z1000.pAnimTilemap_MainNormal[i], 0);
            }

            // Types 0 and 14, the first normal and first colossal index, are made wild in the base
            // set after the loop, so they keep the regular pays assigned above.
            pSymbols_Main_Normal[0].SetWildBehavior(true, true);
            pSymbols_Main_Normal[14].SetWildBehavior(true, true);

            pAssetMap_Z1000.aeComp_Fists[0].CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(20));
            pAssetMap_Z1000.aeComp_Fists[1].CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(20));
            // The two fist compositions for types 12 and 13 share clip rect 20 and are nudged by
            // 5% up and 3% down of the main symbol height; types 26 and 27 use rect 19 with
            // colossal-height offsets.
            pSymbols_Main_Normal[12].SetAECompAsSymbolAnimationWithOffset(pAssetMap_Z1000.aeComp_Fists[0],
                new PhantomPoint(_FLOAT0, -(rect.h * 0.05f)));
            pSymbols_Main_Normal[13].SetAECompAsSymbolAnimationWithOffset(pAssetMap_Z1000.aeComp_Fists[1],
                new PhantomPoint(_FLOAT0, (rect.h * 0.03f)));
            pAssetMap_Z1000.aeComp_Fists[2].CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(19));
            pAssetMap_Z1000.aeComp_Fists[3].CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(19));
            pSymbols_Main_Normal[26].SetAECompAsSymbolAnimationWithOffset(pAssetMap_Z1000.aeComp_Fists[2],
                new PhantomPoint(_FLOAT0, -(rect1.h * 0.03f)));
            pSymbols_Main_Normal[27].SetAECompAsSymbolAnimationWithOffset(pAssetMap_Z1000.aeComp_Fists[3],
                new PhantomPoint(_FLOAT0, (rect1.h * 0.01f)));
            pAssetMap_Z1000.aeComp_FistWildTop.CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(19));
            pAssetMap_Z1000.aeComp_FistWildBot.CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(19));
            pSymbols_Main_Normal[28].SetAECompAsSymbolAnimation(pAssetMap_Z1000.aeComp_FistWildTop);
            pSymbols_Main_Normal[29].SetAECompAsSymbolAnimation(pAssetMap_Z1000.aeComp_FistWildBot);
            // Types 28 and 29 stay flagged as bonus scatters from the loop and also get wild
            // behaviour with the second flag false, unlike types 0 and 14 above.
            pSymbols_Main_Normal[28].SetWildBehavior(true, false);
            pSymbols_Main_Normal[29].SetWildBehavior(true, false);

            // In the free-spin list, types 0 and 14 are wild with the second flag false, and types
            // 11 and 25 animate with the Super Zeus symbol compositions.
            pSymbols_Free_Normal[0].SetWildBehavior(true, false);
            pSymbols_Free_Normal[14].SetWildBehavior(true, false);
            pSymbols_Free_Normal[11].SetAECompAsSymbolAnimation(pAssetMap_Z1000.aeComp_SuperZuesSymMain);
            pSymbols_Free_Normal[25].SetAECompAsSymbolAnimation(pAssetMap_Z1000.aeComp_SuperZuesSymCol);
        }

        private bool IsBonusSymbol(int iSymbolType)
        {
            return (iSymbolType == 12 ||
                    iSymbolType == 13 ||
                    iSymbolType == 26 ||
                    iSymbolType == 27 ||
                    iSymbolType == 28 ||
                    iSymbolType == 29);
        }

        public override void InitInfotexts()
        {
            // Four infotext pages share coord midpoint 10 and refresh on SPIN_STARTED. The set
            // starts disabled; ResetSpinBasedVariables enables it on base-game spins, and the
            // bonus and heat-meter paths disable it again.
            pInfotext_Base = new HydraInfotext(1, 3);
            pInfotext_Base.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

            int j = 0;
            PhantomPoint aPoint = pAssetMap_Z1000.coordLoader.GetMidPoint(10);
            for (j = 0; j < 4; j++)
            {
                pInfotext_Base.AddInfotextSpriteAndTransitionDelegates(
                    PhantomSpriteFactory.CreateTextureSprite(
                        pAssetMap_Z1000.pTexture_InfoTexts[j], aPoint, _FLOAT1),
                        null,
                        null);
            }
            pInfotext_Base.SetEnabled(false);
        }

        public override void InitPaycharts()
        {
            int i = 0;

            m_pPaychartObject = new HydraPaychart();

            // Seven paychart pages, each backed by a fresh reel-plate sprite, with paychart
            // composition i placed in coord rect 6.
            for (i = 0; i < 7; i++)
            {
                m_pPaychartObject.AddPaychartPageSprite(
                    PhantomSpriteFactory.CreateAnimatingAECompSprite(
                        pAssetMap_Z1000.aeComp_reelPlateMain, _CENTER_POINT, _FLOAT1));
                m_pPaychartObject.AddElementAnimatingAEComposition(
                    pAssetMap_Z1000.aeComp_PayCharts[i], pAssetMap_Z1000.coordLoader.GetRect(6), i, false, 2);
            }
        }

        /// <summary>
        /// Sets 0, 1 and 2 share paylines and bet per line but take their symbols and reel
        /// probabilities from their own index. Set 2 is created inactive, hidden and silent until
        /// ToggleUpgradedReelSet(true) swaps it in for set 1.
        /// </summary>
        protected override void InitReelSets()
        {
            InitColossalReelSet(0, m_iBetPerLine, pSymbols_Main_Normal, pSymbols_Main_Normal, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as Zeus1000HDMathModel).GetReelProbsForSet(0));
            InitColossalReelSet(1, m_iBetPerLine, pSymbols_Free_Normal, pSymbols_Free_Normal, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as Zeus1000HDMathModel).GetReelProbsForSet(1));
            InitColossalReelSet(2, m_iBetPerLine, pSymbols_Free_Normal, pSymbols_Free_Normal, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as Zeus1000HDMathModel).GetReelProbsForSet(2));

            pListReelSets.At(2).SetIsActive(false);
            pListReelSets.At(2).SetIsVisible(false);
            pListReelSets.At(2).SetDoBroadcastLineInfo(false);
        }

        protected override HydraPaylineRenderer GetHydraPaylineRenderer()
        {
            HydraPaylineRenderer aRenderer = base.GetHydraPaylineRenderer();
            (aRenderer as HydraColossalJackpotsPaylineRendererHD).SetShouldAllClonedSymbolsAnimate(true);
            return aRenderer;
        }

        protected override int GetNumberOfNormalSymbols()
        {
            return 14;
        }

        protected override int GetColossalSymbolHeightIndex()
        {
            return 14;
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// The reel filters add value 63 for colossal reels 5-9 of sets 0 and 1 and for all ten
        /// reels of set 2.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, 80);
            collectableInfo.SetReelSetInfo(2, 0, 80);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 5, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 6, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 7, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 8, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(0, 9, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 5, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 6, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 7, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 8, 63);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(1, 9, 63);
            for (int i = 0; i <= 9; i++) pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, 63);
        }

        protected override PhantomSample GetFreeSpinMusicSample()
        {
            return pAssetMap_Z1000.pSample_Zeus1000_Bonus;
        }

        protected override void PlayAnticipationSample(int iReelID)
        {
            pAssetMap_Z1000.pSample_Zeus_Anticipation2.Play();
        }
        protected override void StopAnticipationSample(int iReelID)
        {
            pAssetMap_Z1000.pSample_Zeus_Anticipation2.Stop();
        }

        /// <summary>
        /// Fist-hit animations start only when the base class has counted at least one bonus symbol
        /// up to this reel; reel ids below nNumberOfNormalReels count as main reels.
        /// </summary>
        protected override void PlayBonusLanding(int iReelID, float fTime)
        {
            base.PlayBonusLanding(iReelID, fTime);
            if (GetNumberOfBonusSymbolsSoFar(iReelID) > 0)
            {
                PlayBonusLandingAnimation(iReelID, (iReelID < nNumberOfNormalReels));
            }
        }

        /// <summary>
        /// Scans the landed reel's visible rows 1 to iRowCount in the current set and creates one
        /// fist-hit sprite per bonus symbol found. Each sprite starts 350 ms after the previous
        /// one, so a second bonus on the same reel begins 700 ms after the call.
        /// </summary>
        private void PlayBonusLandingAnimation(int iReelID, bool isMainReels)
        {
            int i;
            int iRowCount = (isMainReels ? nNumberOfNormalRows : nNumberOfColossalRows);

            float fTime = PhantomUtil.PhantomGetTimeMS();
            PhantomSprite sSprite = new PhantomSprite();

            PhantomPoint aPoint;
            aPoint = new PhantomPoint();

            // Clip rects for the main and colossal fist-hit compositions are reapplied on every
            // call before cloning them.
            pAssetMap_Z1000.aeComp_FistHitMain.CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(17));
            pAssetMap_Z1000.aeComp_FistHitColossal.CreateRelativeClipRect(pAssetMap_Z1000.coordLoader.GetRect(18));

            for (i = 1; i <= iRowCount; i++)
            {
                if (pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(iReelID, i).IsBonusSymbol())
                {
                    // Create a new sprite at the correct position
                    aPoint = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID, i);
                    // A top-half bonus (types 12, 26, 28) moves the point by +half a symbol height
                    // in y (0.97 of it on colossal reels), and i++ skips the lower half, so a
                    // two-row bonus gets one sprite. A lower half met on its own moves by -half a
                    // height instead.
                    if (IsTopBonusSymbol(pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(iReelID, i).GetIndex()))
                    {
                        aPoint.y += (isMainReels ? _HALF_SYM_H_MAIN : (_HALF_SYM_H_COL * 0.97f));
                        i++;
                    }
                    else
                    {
                        aPoint.y -= (isMainReels ? _HALF_SYM_H_MAIN : _HALF_SYM_H_COL);
                    }

                    sSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                        (isMainReels ? pAssetMap_Z1000.aeComp_FistHitMain.Clone() : pAssetMap_Z1000.aeComp_FistHitColossal.Clone()),
                        aPoint,
                        _FLOAT0);
                    // On a reel already queued to turn into the transferred symbol, the sprite is
                    // replaced with the wild fist-hit composition at the same point.
                    if (bReelIsQueuedToTurnToTransferedSymbol[iReelID])
                    {
                        sSprite =
                            PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                pAssetMap_Z1000.aeComp_FistHitWild.Clone(),
                            aPoint,
                            _FLOAT0);
                    }
                    fTime += _REEL_BOUNCE;
                    // Under insta-spins no fade or start is queued, so the sprite is stored but
                    // keeps its initial fade of zero.
                    if (!bInstaSpinsEnabled)
                    {
                        sSprite.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                        sSprite.QueueStartAnimation(fTime);
                    }

                    if (isMainReels)
                    {
                        pList_BonusLandingMain.Add(sSprite);
                    }
                    else
                    {
                        // Colossal sprites are squashed to 0.975 in y before being stored for the
                        // colossal clipped pass.
                        sSprite.SetYScale(0.975f);
                        pList_BonusLandingCol.Add(sSprite);
                    }
                }
            }
        }

        private bool IsTopBonusSymbol(int symbolID)
        {
            return (symbolID == 12 || symbolID == 26 || symbolID == 28);
        }

        /// <summary>
        /// The trigger check runs here under insta-spins, in addition to SetupPostSpinVariables.
        /// When set 1's reel 0 lands with the trigger set, bonus 80 is queued, every reel in that
        /// set stops at once and reel-stop sounds are muted. When set 2's reel 0 lands, reel 1 is
        /// stopped after the animation duration and sounds are restored.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            base.HandleReelLandedEvent(iSetID, iReelID);
            if (bInstaSpinsEnabled && IsDoingFreeSpins)
            {
                CheckForTriggerSuperZeus();
            }
            if (iSetID == 1 && iReelID == 0)
            {
                // Add Superzeus Transition Bonus
                if (bWillWeTriggerSuperZeus)
                {
                    GetRelevantTaskQueue().PushBack(GetSuperZeusBonus());
                    CheckPayoutStatus();
                    StopAllReels(iSetID);
                    bPlayReelStopSound = false;
                }
            }
            if (iSetID == 2 && iReelID == 0)
            {
                pListReelSets.At(2).StopReel(iReelID + 1, fTimeSuperZeusDuration);
                bPlayReelStopSound = true;
            }
        }

        /// <summary>
        /// Loops over all ten reels of the given set and stops each with zero delay.
        /// </summary>
        private void StopAllReels(int iSetID)
        {
            for (int i = 0; i < nNumberOfTotalReels; i++)
            {
                pListReelSets.At(iSetID).GetHydraSlotReel(i).Stop(_FLOAT0);
            }
        }

        public override void SetupPostSpinVariables()
        {
            if (IsDoingFreeSpins)
            {
                CheckForTriggerSuperZeus();
            }
        }

        /// <summary>
        /// Counts images of symbol index 1 over the visible rows of reel 0 in set 1. The flag is
        /// set only when the count is exactly four, so three or five leave it false.
        /// </summary>
        private void CheckForTriggerSuperZeus()
        {
            int superZeusCounter = 0;

            HydraReelSet aSet = pListReelSets.At(1);

            int reelID = 0;

            for (int i = 1; i <= aSet.GetNumberOfVisibleRowsForReel(reelID); ++i)
            {
                if (aSet.GetSymbolImageIndex(reelID, i) == 1)
                {
                    superZeusCounter++;
                }
            }
            bWillWeTriggerSuperZeus = (superZeusCounter == 4);
        }

        protected override void PlayNormalReelLandingSample()
        {
            if (bPlayReelStopSound)
            {
                base.PlayNormalReelLandingSample();
            }
        }

        protected override void PlayColossalReelLandingSample()
        {
            if (bPlayReelStopSound)
            {
                base.PlayColossalReelLandingSample();
            }
        }

        /// <summary>
        /// Makes set 2 or set 1 the single active, visible, line-broadcasting set. Because
        /// GetAppropriateReelSet checks set 1's active flag, this call also decides which set it
        /// reports during free spins. The payline renderer is reset only when set 2 is enabled.
        /// </summary>
        private void ToggleUpgradedReelSet(bool enabled)
        {
            if (enabled)
            {
                pListReelSets.At(2).GetPaylineRenderer().Reset();
            }

            //Needs to clear winning lines when disabling to get impartial logic
            pListReelSets.At(2).ClearWinningLines();

            pListReelSets.At(2).SetIsActive(enabled);
            pListReelSets.At(2).SetIsVisible(enabled);
            pListReelSets.At(2).SetDoBroadcastLineInfo(enabled);

            pListReelSets.At(1).SetIsVisible(!enabled);
            pListReelSets.At(1).SetIsActive(!enabled);
            pListReelSets.At(1).SetDoBroadcastLineInfo(!enabled);
        }

        /// <summary>
        /// Clears the insta-spin transfer counters each spin. In free spins it returns to set 1 and
        /// hides all Super Zeus sprites; in the base game it slides the logo and win-stack
        /// background to the hidden point over 500 ms and shows the infotexts.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            iTransferWildsComplete = 0;
            bTransferWildsReady = false;
            if (IsDoingFreeSpins)
            {
                ToggleUpgradedReelSet(false);
                ResetSuperZeus();
            }
            else
            {
                MoveLogoWinstack(pPoint_WinstackHidden, _WS_MOVE_SPEED_DOWN);
                pInfotext_Base.SetEnabled(true);
            }
        }

        public override void ClearOverlaysAndSetSymbolTypes()
        {
            base.ClearOverlaysAndSetSymbolTypes();
            if (!IsDoingFreeSpins)
            {
                pList_BonusLandingMain.Clear();
                pList_BonusLandingCol.Clear();
            }
        }

        public override void DoSkillStop()
        {
            // With bonus 80 pending, skill stop returns before the base call, so the reels keep
            // their scheduled stops.
            if (bWillWeTriggerSuperZeus)
            {
                return; // do not skill stop super zeus
            }
            // For bonus ID 93 the logo and background are snapped to the visible point with zero
            // duration before the base skill stop.
            if (GetCurrentBonusID() == 93)
            {
                MoveLogoWinstack(pPoint_Winstack, 0);
            }
            base.DoSkillStop();
        }

        /// <summary>
        /// For each of the ten reels of set 2, loads the strip and final stop from the upgrade
        /// info. The next stop is drawn at random from SDRandomSingleton between 0 and
        /// iMaxReelStop, so the spin starts somewhere on the new strip. Under insta-spins the reel
        /// is placed straight at the final stop.
        /// </summary>
        private void SetupUpgradedReelSet()
        {
            for (int i = 0; i < nNumberOfTotalReels; ++i)
            {
                HydraSlotReel reel = pListReelSets.At(2).GetReel(i);
                int[] reelStrip = zUpgradeSpinInfo.iUpgradedReelSet[i];
                int reelStop = zUpgradeSpinInfo.iUpgradedReelStops[i];
                reel.InitReelStrip(reelStrip, reelStrip.Length);
                reel.iNextReelStop = SDRandomSingleton.Instance.IntRange(0, reel.iMaxReelStop);
                reel.iFinalReelStop = reelStop;

                if (bInstaSpinsEnabled)
                {
                    reel.SetReelPosition(reelStop);
                }
            }
        }

        /// <summary>
        /// Fades in the counter and overlay sprites, then schedules one lightning burst and one
        /// count-up per added Zeus, 2000 ms apart. The returned duration is count * 2000 + 1000;
        /// for example three additions give 7000 ms, and under insta-spins both terms are zero.
        /// </summary>
        private float PlaySuperZeusAnimations(float fTime)
        {
            int i;
            float durBetweenZeusLightning = (bInstaSpinsEnabled ? 0 : 2000.0f);
            float extraTimeForBigHead = (bInstaSpinsEnabled ? 0 : 1000);

            iNumOfZeusWon = 0;
            int iNumOfZeusToAdd = zUpgradeSpinInfo.iZeusAddedCount;

            pSprite_SuperZeusAwardedCount.QueueFadeFromCurrent(fTime, 1, 0);
            pSprite_SuperZeusAwardedCountBack.QueueFadeFromCurrent(fTime, 1, 0);
            pSprite_SuperZeusCounterFace.QueueFadeFromCurrent(fTime, 1, 0);
            pSprite_SuperZeusReelOverlayMain.QueueFadeFromCurrent(fTime, 1, 0);
            pSprite_SuperZeusReelOverlayCol.QueueFadeFromCurrent(fTime, 1, 0);

            pSlotCelebrationManager.FadeOutFreeSpinMusic(0, 30);
            for (i = 0; i < iNumOfZeusToAdd; ++i)
            {
                InitSuperZeusAnimation(fTime);
                CountupNumberOfSuperZeusWon(fTime);
                fTime += durBetweenZeusLightning;
            }
            // After the last burst, the free-spin music fades back with a delay and both reel
            // overlays fade to zero at the same time.
            pSlotCelebrationManager.FadeOutFreeSpinMusicWithDelay(fTime, 250, 100, false);
            pSprite_SuperZeusReelOverlayMain.QueueFadeFromCurrent(fTime, 0, 0);
            pSprite_SuperZeusReelOverlayCol.QueueFadeFromCurrent(fTime, 0, 0);

            return iNumOfZeusToAdd * durBetweenZeusLightning + extraTimeForBigHead;
        }

        /// <summary>
        /// Queues the lightning sound at fTime and starts each of the nine lightning animations
        /// after its own random delay of 0 to 250 ms. Under insta-spins only the sound is queued.
        /// </summary>
        private void InitSuperZeusAnimation(float fTime)
        {
            pSprite_LightningSoundController.QueuePlaySound(fTime, pAssetMap_Z1000.pSample_AddZeus_Lightning1);

            for (int i = 0; i < pSprites_SuperZeus.Length; ++i)
            {
                float startDelay = UnityEngine.Random.Range(0f, 250f);
                if (!bInstaSpinsEnabled)
                {
                    pSprites_SuperZeus[i].StartAnimation(fTime + startDelay);
                }
            }
        }

        /// <summary>
        /// Adds 100 to the tally in text steps 10 ms apart, so one call spans 1000 ms of queued
        /// text changes. Glow 0 fires when the tally hits 1 during the first call, glow 1 at 301
        /// during the fourth call and glow 2 at 601 during the seventh.
        /// </summary>
        private void CountupNumberOfSuperZeusWon(float fTime)
        {
            int i;
            float timeBetweenCountChange = 10.0f;
            for (i = 0; i < 100; ++i)
            {
                iNumOfZeusWon++;
                pSprite_SuperZeusAwardedCount.QueueChangeText(fTime, iNumOfZeusWon.ToString());
                fTime += timeBetweenCountChange;
                if (iNumOfZeusWon == 1)
                {
                    ActivateZeusAwardedGlow(0, fTime);
                }
                else if (iNumOfZeusWon == 300 + 1)
                {
                    ActivateZeusAwardedGlow(1, fTime);
                }
                else if (iNumOfZeusWon == 600 + 1)
                {
                    ActivateZeusAwardedGlow(2, fTime);
                }
            }
        }

        private void ActivateZeusAwardedGlow(int glowIndex, float fTime)
        {
            if (!bInstaSpinsEnabled)
            {
                // The glow fades in over 500 ms, the value held in _WS_MOVE_SPEED_DOWN, and its
                // animation starts at the same time.
                pSprite_SuperZeusTallyGlow[glowIndex].QueueFade(fTime, _FLOAT0, _FLOAT1, _WS_MOVE_SPEED_DOWN);
                pSprite_SuperZeusTallyGlow[glowIndex].QueueStartAnimation(fTime);
            }
        }

        /// <summary>
        /// Clears the trigger flag and sets every Super Zeus sprite, lightning sprite and tally
        /// glow to zero fade.
        /// </summary>
        private void ResetSuperZeus()
        {
            bWillWeTriggerSuperZeus = false;
            pSprite_SuperZeusAwardedCount.SetFadeLevel(_FLOAT0);
            pSprite_SuperZeusAwardedCountBack.SetFadeLevel(_FLOAT0);
            pSprite_SuperZeusCounterFace.SetFadeLevel(_FLOAT0);
            pSprite_SuperZeusBigHead.SetFadeLevel(_FLOAT0);
            pSprite_SuperZeusBigHeadBack.SetFadeLevel(_FLOAT0);
            pSprite_SuperZeusReelPlateTrans.SetFadeLevel(_FLOAT0);
            for (int i = 0; i < pSprites_SuperZeus.Length; ++i)
            {
                pSprites_SuperZeus[i].SetFadeOnSprites(_FLOAT0);
            }
            for (int i = 0; i < pSprite_SuperZeusTallyGlow.Length; ++i)
            {
                pSprite_SuperZeusTallyGlow[i].SetFadeLevel(_FLOAT0);
            }
        }

        /// <summary>
        /// Builds transition bonus 95: the triggered text is shown, lines are taken from the
        /// current reel set as specific-symbol wins, and the free-spin win offset is set before the
        /// bonus is queued.
        /// </summary>
        protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation aBonus = new BonusInformation();

            aBonus.bHideHUDItems = false;
            aBonus.bNeedsToShowPaylineInfo = false;
            aBonus.bNeedToShowTriggeredText = true;
            aBonus.eTaskType = BonusRoundTasks.BONUS;
            aBonus.iUniqueID = 95;

            aBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(aBonus.iUniqueID);
            aBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(aBonus.iUniqueID);

            aBonus.m_bUsePayoutTaskQueue = false;
            aBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(aBonus, GetAppropriateReelSet());

            SetFreeSpinWinOffset();
            AddBonusToQueue(aBonus, theQueue);
        }

        /// <summary>
        /// Bonus 80 shows no triggered text and no payline info. HandleReelLandedEvent pushes it
        /// straight onto the task queue instead of using AddBonusToQueue.
        /// </summary>
        protected BonusInformation GetSuperZeusBonus()
        {
            BonusInformation aBonus = new BonusInformation();
            aBonus.iUniqueID = 80;
            aBonus.bHideHUDItems = false;
            aBonus.bNeedsToShowPaylineInfo = false;
            aBonus.bNeedToShowTriggeredText = false;
            aBonus.eTaskType = BonusRoundTasks.BONUS;
            aBonus.fTimeToShowTriggered = GetTimeToShowTriggeredForBonus(aBonus.iUniqueID);
            aBonus.fTimeToTransitionOutOf = GetTimeToTransitionOutOfForBonus(aBonus.iUniqueID);
            return aBonus;
        }

        /// <summary>
        /// Bonus 80 branches into the Super Zeus setup; every other bonus turns on
        /// ConstrainRendering for each base-set reel that does not have it yet.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            if (GetCurrentBonusID() == 80)
            {
                InitBonusSuperZeus();
            }
            else
            {
                for (int i = 0; i < pListReelSets.At(0).GetNumberOfReels(); ++i)
                {
                    if (!pListReelSets.At(0).GetReel(i).ConstrainRendering)
                    {
                        pListReelSets.At(0).GetReel(i).ConstrainRendering = true;
                    }
                }
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (GetCurrentBonusID() == 80)
            {
                UpdateBonusSuperZeus();
            }
        }

        /// <summary>
        /// Wild bonus pays are restored before the base heat meter is set up. The line count shown
        /// is capped at m_iNumberOfPaylines, so 150 winning lines read "Pays On 100 Lines!".
        /// </summary>
        protected override void InitBonusCountupHeatMeter()
        {
            SetBonusWildPayout();
            base.InitBonusCountupHeatMeter();
            if (pList_CurrentWinningLines.Size() > 0)
            {
                int payLineTotal = ((pList_CurrentWinningLines.Size() > m_iNumberOfPaylines) ? m_iNumberOfPaylines : pList_CurrentWinningLines.Size());
                pSprite_HeatMeterText.SetText("Pays On " + payLineTotal.ToString() + " Lines!");

                float time = _WS_MOVE_SPEED_UP;
                //Quick hack to remove logo if fewer than 4 pay lines
                if (payLineTotal < 4)
                {
                    time = 0;
                    FadeLogo(0);
                }
                MoveLogoWinstack(pPoint_Winstack, time);
                pInfotext_Base.SetEnabled(false);

            }
        }

        /// <summary>
        /// Hides the infotexts and winstack, slides the logo and background to the visible point
        /// over 400 ms and fades the logo out. The bonus-triggered text fades in over 250 ms once
        /// that slide ends.
        /// </summary>
        protected override void InitBonusTriggeredTransIn()
        {
            pSlotCelebrationManager.SetShowCelebrations(bPlayCelebrationsDuringFreeSpins);

            if (GetTriggeredBellSample() != null)
            {
                GetTriggeredBellSample().Play();
            }
            pInfotext_Base.SetEnabled(false);

            pWinstack.SetVisibility(false);

            float fTime = PhantomUtil.PhantomGetTimeMS();
            MoveLogoWinstack(pPoint_Winstack, _WS_MOVE_SPEED_UP);
            fTime += _WS_MOVE_SPEED_UP;
            FadeLogo(_FLOAT0);
            pSprite_BonusTriggered.QueueFade(fTime, _FLOAT0, _FLOAT1, 250.0f);
        }

        /// <summary>
        /// Bonus 95 shows for 750 ms, bonus 80 for 600 ms and any other bonus for 5 ms. Insta-spins
        /// always use 5 ms.
        /// </summary>
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            float time = 5.0f;
            if (iBonusID == 95)
            {
                time = 750.0f;
            }
            else if (iBonusID == 80)
            {
                time = 600;
            }
            return (bInstaSpinsEnabled ? 5.0f : time);
        }

        /// <summary>
        /// Order matters here. The upgrade info must be fetched before the animations read
        /// iZeusAddedCount. Toggling set 2 on before spinning makes GetAppropriateReelSet return 2.
        /// The strips and final stops are loaded only after SpinAllReels, and reel 1's stop is
        /// timed to the animation duration.
        /// </summary>
        private void InitBonusSuperZeus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            zUpgradeSpinInfo = (mathModel as Zeus1000HDMathModel).GetUpgradedReelSetInfoForSpin();
            fTimeSuperZeusDuration = PlaySuperZeusAnimations(fTime);
            ToggleUpgradedReelSet(true);
            pListReelSets.At(2).SpinAllReels(_FLOAT1, mathModel);
            pListReelSets.At(2).StopReel(1, fTimeSuperZeusDuration);
            SetupUpgradedReelSet();

            if (!bInstaSpinsEnabled)
            {
                pSprite_SuperZeusReelPlateTrans.SetFadeLevel(_FLOAT1);
                pSprite_SuperZeusReelPlateTrans.QueueStartAnimation(fTime);

                pSprite_SuperZeusBigHead.SetScale(_FLOAT1);
                pSprite_SuperZeusBigHead.QueueFade(fTime, _FLOAT0, 1, _FLOAT0);
                pSprite_SuperZeusBigHeadBack.QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                pSprite_SuperZeusBigHead.QueueStartAnimation(fTime);
                pSprite_SuperZeusBigHeadBack.QueueStartAnimation(fTime);

                pSprite_SuperZeusBigHead.QueuePlaySound(fTime, pAssetMap_Z1000.pSample_GodlyZeus);

                // The dummy timer runs for the animation duration plus 4000 ms, for example 7000 +
                // 4000 = 11000 ms; UpdateBonusSuperZeus waits on it. Under insta-spins nothing is
                // queued here.
                float fExtraTime = 4000;
                pSprite_DummyTimer.QueueDummyAction(fTime, fTimeSuperZeusDuration + fExtraTime);
            }
        }

        /// <summary>
        /// Once the dummy timer has no pending actions, the big head shrinks to zero over 400 ms
        /// and fades over 500 ms, its backing fades over 300 ms, and payout status is checked.
        /// </summary>
        private void UpdateBonusSuperZeus()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                if (!bInstaSpinsEnabled)
                {
                    pSprite_SuperZeusBigHead.QueueScale(fTime, _FLOAT1, _FLOAT0, _WS_MOVE_SPEED_UP);
                    pSprite_SuperZeusBigHead.QueueFadeFromCurrent(fTime, _FLOAT0, _WS_MOVE_SPEED_DOWN);
                    pSprite_SuperZeusBigHeadBack.QueueFadeFromCurrent(fTime, _FLOAT0, 300);
                }
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The free-spin count comes from the math model, given the bonus symbols counted through
        /// the last reel. Counts 10, 15, 20 and 30 set the multiplier to 2, 10, 20 and 25; any
        /// other count leaves the multiplier as it was.
        /// </summary>
        protected override int GetNumberOfFreeSpinsAwarded()
        {
            int numberOfFreespins = (mathModel as Zeus1000HDMathModel).SetupFreespinVariables(GetNumberOfBonusSymbolsSoFar(nNumberOfTotalReels - 1));
            switch (numberOfFreespins)
            {
                case 10:
                    m_iFreeSpinMultiplier = 2;
                    break;
                case 15:
                    m_iFreeSpinMultiplier = 10;
                    break;
                case 20:
                    m_iFreeSpinMultiplier = 20;
                    break;
                case 30:
                    m_iFreeSpinMultiplier = 25;
                    break;
            }

            return numberOfFreespins;
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            pWinstack.SetVisibility(false);
        }

        /// <summary>
        /// Set 2 is cleared and deactivated before the base calibration runs, then the Super Zeus
        /// sprites are reset and the winstack is shown again.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            pListReelSets.At(2).ClearWinningLines();
            pListReelSets.At(2).SetIsActive(false);
            pListReelSets.At(2).SetIsVisible(false);
            pListReelSets.At(2).SetDoBroadcastLineInfo(false);

            base.CalibrateNormalSpins();
            ResetSuperZeus();
            pWinstack.SetVisibility(true);

        }

        /// <summary>
        /// On each colossal reel, reads reel symbols 0 through nNumberOfColossalRows (13 entries).
        /// Any type 28 or 29 gets its pay reset from the math model and is marked dirty.
        /// </summary>
        private void SetBonusWildPayout()
        {
            for (int i = nNumberOfNormalReels; i < nNumberOfTotalReels; ++i)
            {
                int reelSetID = GetAppropriateReelSet();
                for (int j = 0; j < nNumberOfColossalRows + 1; j++)
                {
                    HydraSymbol sym = pListReelSets.At(reelSetID).GetReel(i).GetReelSymbol(j);
                    int symIndex = sym.GetIndex();
                    if (symIndex == 28 || symIndex == 29)
                    {
                        sym.SetSymbolPay(mathModel.GetHydraSymbolPays(symIndex));
                        sym.SetSymbolAsDirty();
                    }
                }
            }
        }

        protected override long GetBonusGuaranteeThreshold()
        {
            return 5 * 2;
        }

        protected override void FadeLogo(float fFadeTarget)
        {
            pSprite_Logo.SetFadeLevel(fFadeTarget);
        }

        /// <summary>
        /// Both sprites move together from wherever they are now, starting at the current time; a
        /// duration of 0 makes the move instant.
        /// </summary>
        private void MoveLogoWinstack(PhantomPoint endPos, float duration)
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            pSprite_Logo.QueueMoveFromCurrentPosition(time, endPos, duration);
            pSprite_WinStackBackground.QueueMoveFromCurrentPosition(time, endPos, duration);
        }

        /// <summary>
        /// Updates the lightning sound controller each frame so the sounds queued on it by
        /// InitSuperZeusAnimation play.
        /// </summary>
        public override void UpdateMediaControllers()
        {
            base.UpdateMediaControllers();
            pSprite_LightningSoundController.Update();
        }

        /// <summary>
        /// Free spins draw the Super Zeus layers in this order, so later layers cover earlier ones:
        /// reel overlays, counter back, tally glows, count text, counter face, lightning, big-head
        /// back, big head. The base game draws the fist-hit overlays instead.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            if (IsDoingFreeSpins)
            {
                pSprite_SuperZeusReelOverlayMain.Update();
                pSprite_SuperZeusReelOverlayMain.Draw();
                pSprite_SuperZeusReelOverlayCol.Update();
                pSprite_SuperZeusReelOverlayCol.Draw();

                pSprite_SuperZeusAwardedCountBack.Update();
                pSprite_SuperZeusAwardedCountBack.Draw();
                for (int i = 0; i < pSprite_SuperZeusTallyGlow.Length; ++i)
                {
                    pSprite_SuperZeusTallyGlow[i].Update();
                    pSprite_SuperZeusTallyGlow[i].Draw();
                }

                pSprite_SuperZeusAwardedCount.Update();
                pSprite_SuperZeusAwardedCount.Draw();
                pSprite_SuperZeusCounterFace.Update();
                pSprite_SuperZeusCounterFace.Draw();
                for (int i = 0; i < pSprites_SuperZeus.Length; ++i)
                {
                    pSprites_SuperZeus[i].Draw();
                }
                pSprite_SuperZeusBigHeadBack.Update();
                pSprite_SuperZeusBigHeadBack.Draw();
                pSprite_SuperZeusBigHead.Update();
                pSprite_SuperZeusBigHead.Draw();
            }
            else
            {
                RenderBonusHitOverlays();
            }
            if (pSlotCelebrationManager != null)
            {
                // Win-meter celebrations are skipped only while paycharts are showing and the
                // config does not render the game behind them.
                if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS ||
                    CONFIG_ShouldRenderGameBehindPaycharts)
                {
                    pSlotCelebrationManager.DrawWinMeterCelebrations();
                }
            }
        }

        /// <summary>
        /// Each sprite sets and clears its own clip rect, so normal-set hits never draw over the
        /// colossal area and the reverse.
        /// </summary>
        private void RenderBonusHitOverlays()
        {
            for (int i = 0; i < pList_BonusLandingMain.Count; i++)
            {
                DrawUtils.SetClipRect(GetRectForNormalSet());
                pList_BonusLandingMain.At(i).Update();
                pList_BonusLandingMain.At(i).Draw();
                DrawUtils.UnSetClipRect();
            }
            for (int i = 0; i < pList_BonusLandingCol.Count; i++)
            {
                DrawUtils.SetClipRect(GetRectForColossalSet());
                pList_BonusLandingCol.At(i).Update();
                pList_BonusLandingCol.At(i).Draw();
                DrawUtils.UnSetClipRect();
            }
        }

        protected override void UpdateInfotext()
        {
            base.UpdateInfotext();
            pInfotext_Base.Update();
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            pInfotext_Base.Draw();
        }

        /// <summary>
        /// The free-spin transition plate is drawn only during free spins; otherwise the win-stack
        /// background is drawn under the logo.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            if (IsDoingFreeSpins)
            {
                pSprite_SuperZeusReelPlateTrans.Update();
                pSprite_SuperZeusReelPlateTrans.Draw();
            }
            else
            {
                pSprite_WinStackBackground.Update();
                pSprite_WinStackBackground.Draw();
                pSprite_Logo.Update();
                pSprite_Logo.Draw();
            }
        }

        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            pSprite_ReelFrame.Update();
            pSprite_ReelFrame.Draw();

            // The transferred-symbol swap runs from this render layer every frame, and under
            // insta-spins each pass after the reels report ready counts toward
            // iTransferWildDrawThreshold.
            UpdateSymbolsToTransferingWilds();

            if (bTransferWildsReady && bInstaSpinsEnabled)
            {
                iTransferWildsComplete++;
            }
        }

        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();
            if (bInstaSpinsEnabled)
            {
                bTransferWildsReady = true;
            }
        }

        protected override bool AreAnyReelsSpinning()
        {
            // "AreAnyReelsSpinning" logic is being used everywhere, including for determining the 'paying' state of the game,
            // i.e. If this function returns false while there are still wins to be shown, then bad things happen...
            if (iTransferWildsComplete < iTransferWildDrawThreshold && bInstaSpinsEnabled && !bWillWeTriggerSuperZeus)
            {
                return true;
            }
            return base.AreAnyReelsSpinning();
        }

        /// <summary>
        /// Runs only once the wild-transfer timer queued in PerformTransferOnSprites has finished,
        /// and only while colossal reels are still spinning or under insta-spins. On each colossal
        /// reel queued for transfer, non-wild bonus type 26 becomes 28 and other non-wild bonuses
        /// become 29. Every other non-wild symbol becomes that reel's transferred symbol; reel 7
        /// uses pTransfered_Symbols[2].
        /// </summary>
        private void UpdateSymbolsToTransferingWilds()
        {
            pSprite_WildTransferTimer.Update();
            if (bTransfersWildSymbols)
            {
                if (!AreColReelsDoneSpinning() || bInstaSpinsEnabled)
                {
                    for (int i = nNumberOfNormalReels; i < nNumberOfTotalReels; ++i)
                    {
                        if (bReelIsQueuedToTurnToTransferedSymbol[i] && pSprite_WildTransferTimer.ActionsComplete())
                        {
                            int reelSetID = GetAppropriateReelSet();
                            for (int j = 0; j < nNumberOfColossalRows + 1; j++)
                            {
                                HydraSymbol scatSym = pListReelSets.At(reelSetID).GetReel(i).GetReelSymbol(j);
                                if (!scatSym.SymbolIsWild() && IsBonusSymbol(scatSym.GetIndex()))
                                {
                                    SetSymbolType(reelSetID, i, j, scatSym.GetIndex() == 26 ? 28 : 29);
                                }
                                else if (!scatSym.SymbolIsWild())
                                {
                                    SetSymbolType(reelSetID, i, j, pTransfered_Symbols[i - nNumberOfNormalReels].GetIndex());
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// The loop stops at the first colossal reel of the current set that is still spinning.
        /// </summary>
        public virtual bool AreColReelsDoneSpinning()
        {
            bool areReelsDone = true;
            for (int i = nNumberOfNormalReels; areReelsDone && i < nNumberOfTotalReels; i++)
            {
                if (pListReelSets.At(GetAppropriateReelSet()).IsReelSpinning(i))
                {
                    areReelsDone = false;
                }
            }
            return areReelsDone;
        }

        /// <summary>
        /// During free spins, set 1 is reported while it is active and set 2 otherwise, which
        /// ToggleUpgradedReelSet controls. Outside free spins it is always set 0.
        /// </summary>
        protected override int GetAppropriateReelSet()
        {
            if (IsDoingFreeSpins)
            {
                if (pListReelSets.At(1).GetIsActive())
                {
                    return 1; // Free Spins
                }
                else
                {
                    return 2; // Super Zeus
                }
            }
            return 0; // Base Game
        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Reel stops for the free-spin cheat: one set of ten reels, each with a single stop
            // value.
            int[][][] newActiveReelStops = HydraUtil.CreateActiveReelStops(1, 10);
            newActiveReelStops[0][0][0] = 0;
            newActiveReelStops[0][1][0] = 0;
            newActiveReelStops[0][2][0] = 8;
            newActiveReelStops[0][3][0] = 0;
            newActiveReelStops[0][4][0] = 10;
            newActiveReelStops[0][5][0] = 0;
            newActiveReelStops[0][6][0] = 0;
            newActiveReelStops[0][7][0] = 210;
            newActiveReelStops[0][8][0] = 0;
            newActiveReelStops[0][9][0] = 30;
            pCheatWindow.ActivateFreeSpinCheat(newActiveReelStops);
            pCheatWindow.AddCustomCheat("Trigger Super Zeus", new HydraPhantomButton.HandleButtonEvent(Cheat_TriggerSuperZeus),
                true);
            pCheatWindow.AddCustomCheat("Transfering Wilds", new HydraPhantomButton.HandleButtonEvent(Cheat_TriggerTransferWilds),
                true);
            pCheatWindow.AddCustomCheat("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent(Cheat_KillFreeSpins),
                true);
            pCheatWindow.AddCustomCheat("All Wilds", new HydraPhantomButton.HandleButtonEvent(Cheat_AllWilds),
                true);
        }

        /// <summary>
        /// All three reel cheats build ten stop values, place each reel of the current set at its
        /// stop and then register the stops as cheats. This one changes only reel 0's stop.
        /// </summary>
        private void Cheat_TriggerSuperZeus(ButtonEvent e)
        {
            int i;
            int[][] newActiveReelStops = HydraUtil.CreateReelStops(10);
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());

            newActiveReelStops[0][0] = 70;

            for (i = 0; i < reelSet.GetNumberOfReels(); ++i)
            {
                reelSet.GetReel(i).SetReelPosition(newActiveReelStops[i][0]);
            }
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(newActiveReelStops);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        private void Cheat_TriggerTransferWilds(ButtonEvent e)
        {
            int i;
            int[][] newActiveReelStops = HydraUtil.CreateReelStops(10);
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());

            newActiveReelStops[0][0] = 0;
            newActiveReelStops[1][0] = 0;
            newActiveReelStops[2][0] = 28;
            newActiveReelStops[3][0] = 38;
            newActiveReelStops[4][0] = 9;
            newActiveReelStops[5][0] = 357;
            newActiveReelStops[6][0] = 4;
            newActiveReelStops[7][0] = 210;
            newActiveReelStops[8][0] = 0;
            newActiveReelStops[9][0] = 7;

            for (i = 0; i < reelSet.GetNumberOfReels(); ++i)
            {
                reelSet.GetReel(i).SetReelPosition(newActiveReelStops[i][0]);
            }
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(newActiveReelStops);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        private void Cheat_AllWilds(ButtonEvent e)
        {
            int i;
            int[][] newActiveReelStops = HydraUtil.CreateReelStops(10);
            HydraReelSet reelSet = pListReelSets.At(GetAppropriateReelSet());

            newActiveReelStops[0][0] = 27;
            newActiveReelStops[1][0] = 37;
            newActiveReelStops[2][0] = 27;
            newActiveReelStops[3][0] = 41;
            newActiveReelStops[4][0] = 27;
            newActiveReelStops[5][0] = 35;
            newActiveReelStops[6][0] = 0;
            newActiveReelStops[7][0] = 215;
            newActiveReelStops[8][0] = 0;
            newActiveReelStops[9][0] = 4;

            for (i = 0; i < reelSet.GetNumberOfReels(); ++i)
            {
                reelSet.GetReel(i).SetReelPosition(newActiveReelStops[i][0]);
            }
            pListReelSets.At(GetAppropriateReelSet()).CheatAllReels(newActiveReelStops);
            pListReelSets.At(GetAppropriateReelSet()).SetReelsToCheat();
        }

        /// <summary>
        /// While reels spin, the remaining free spins drop to zero; otherwise one is left.
        /// </summary>
        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            if (AreAnyReelsSpinning())
            {
                SetNumberOfFreeSpins(0);
            }
            else
            {
                SetNumberOfFreeSpins(1);
            }
        }

        /// <summary>
        /// For each transfer sprite on colossal reel iReelID, the target is row i + 1 of reel
        /// iReelID + nNumberOfNormalReels. The sprite shows at once, moves and scales to 0.68 over
        /// 375 ms, then vanishes 400 ms after fTime. The 400 ms timer queued alongside gates
        /// UpdateSymbolsToTransferingWilds. The returned time is unchanged.
        /// </summary>
        protected override float PerformTransferOnSprites(float fTime, int iReelID)
        {
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueuePlaySound(fTime, pAssetMap_ColossalJackpots_Sounds.pSample_BonusTransfer);
            }

            for (int i = 0; i < pList_TransferSprites[iReelID].Size(); ++i)
            {
                PhantomPoint symbolMidPos = GetSymbolMidPosition(GetAppropriateReelSet(), iReelID + nNumberOfNormalReels, i + 1);

                if (!bInstaSpinsEnabled)
                {
                    pList_TransferSprites[iReelID].At(i).QueueFade(fTime, _FLOAT0, _FLOAT1, _FLOAT0);
                    pList_TransferSprites[iReelID].At(i).QueueMove(fTime, pList_TransferSprites[iReelID].At(i).GetMidPosition(), symbolMidPos, 375.0f);
                    pList_TransferSprites[iReelID].At(i).QueueScale(fTime, pList_TransferSprites[iReelID].At(i).GetScale(), 0.68f, 375.0f);
                    pList_TransferSprites[iReelID].At(i).QueueFade(fTime + _WS_MOVE_SPEED_UP, _FLOAT1, _FLOAT0, _FLOAT0);

                    pSprite_WildTransferTimer.QueueDummyAction(fTime, _WS_MOVE_SPEED_UP);
                }
            }
            return fTime;
        }

        /// <summary>
        /// For queued reels, clears that colossal reel's transfer sprite list, indexed by reel
        /// minus nNumberOfNormalReels. It then passes the bonus symbol count taken before the
        /// transfer to the colossal set as its hidden scatter count.
        /// </summary>
        protected override void ChangeTransferredSymbols()
        {
            int i, k;
            int reelSetID = GetAppropriateReelSet();
            bool[] alreadySetWildBehaviors = new bool[nNumberOfTotalReels];
            for (i = 0; i < alreadySetWildBehaviors.Length; ++i)
            {
                alreadySetWildBehaviors[i] = false;
            }
            for (i = 0; i < nNumberOfTotalReels; ++i)
            {
                int iRowCount = (i < nNumberOfNormalReels ? nNumberOfNormalRows : nNumberOfColossalRows);

                if (bReelIsQueuedToTurnToTransferedSymbol[i])
                {
                    for (k = 1; k < (iRowCount + 1); k++)
                    {
                        if (pListReelSets.At(GetAppropriateReelSet()).GetHydraSymbolImage(i, k).IsBonusSymbol() && !alreadySetWildBehaviors[i])
                        {
                            alreadySetWildBehaviors[i] = true;
                        }
                    }
                    pList_TransferSprites[i - nNumberOfNormalReels].Clear();
                }
            }

            (pListReelSets.At(reelSetID) as HydraColossalReelSet).SetNumberHiddenScatterSymbols(iNumberOfBonusSymbolsBeforeTransfer);
        }

        /// <summary>
        /// Turns on ConstrainRendering for every base-set reel that lacks it before the base class
        /// animates the triggering bonus symbols.
        /// </summary>
        protected override void SetTriggeredBonusSymbolsToAnimate(WinningLineInfo line)
        {
            for (int reelID = 0; reelID < pListReelSets.At(0).GetNumberOfReels(); ++reelID)
            {
                if (!pListReelSets.At(0).GetReel(reelID).ConstrainRendering)
                {
                    pListReelSets.At(0).GetReel(reelID).ConstrainRendering = true;
                }
            }
            base.SetTriggeredBonusSymbolsToAnimate(line);
        }
    }
}

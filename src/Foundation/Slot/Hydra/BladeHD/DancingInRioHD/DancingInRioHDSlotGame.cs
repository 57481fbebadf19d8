/*
 * Runs one five-reel slot game with four reel sets: main (0), free spins (1) and two jackpot sets
 * (2 for base play, 3 for free spins), each drawn over the base set it pairs with. The active
 * jackpot set's landing events chain the reel stops of both sets and record which reels filled
 * with symbol 1, building a five-character pattern that drives jackpot anticipation and picks one
 * of six jackpot tiers, paid as bet per line times a math-model multiplier. Three or more of
 * symbol 14 queue the free-spin entry sequence or a retrigger. The jackpot payout adds bonus 91
 * and the free-spin entry adds bonuses 93 and 90; InitBonus and UpdateBonus dispatch on these IDs.
 * Most bonus stages queue a timed action on pSprite_DummyTimer, which UpdateGameObjects advances
 * each frame, and their Update methods call CheckPayoutStatus once it completes. Winning lines
 * from a base set are copied with zero credits into the matching jackpot set so its symbols
 * animate with the win.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;

using UnityEngine;

using P31RestKit;

using Unity.IL2CPP.CompilerServices;
using Game.Util;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DancingInRioHD
{
    /// <summary>
    /// Turns off IL2CPP's generated null, array-bounds and divide-by-zero checks for the methods of
    /// this class.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]

    public class DancingInRioHDSlotGame : HydraBladeSlotGameHD
    {

        const float                 _FLOAT0 = 0.0f;
        const float                 _FLOAT_HALF = 0.5f;
        const float                 _FLOAT1 = 1.0f;

        /// <summary>
        /// Milliseconds between chained jackpot reel stops when not anticipating; also reused as
        /// the fade length for banner text and music fade-out.
        /// </summary>
        const float                 _REEL_STOPTIME = 250.0f;
        /// <summary>
        /// Milliseconds after a reel lands before a bonus-hit overlay fades in and starts
        /// animating.
        /// </summary>
        const float                 _REEL_BOUNCE = 300.0f;

        /// <summary>
        /// Length of the free-spin transition composition, read in InitPostAssetVariables; reel
        /// calibration is timed to its halfway point.
        /// </summary>
        float                       _TRANS_DURATION;
        /// <summary>
        /// A quarter of the anticipation sample's length; replaces _REEL_STOPTIME as the gap
        /// between reel stops while a jackpot is being anticipated.
        /// </summary>
        float                       _ANTICIPATE_REEL_DURATION;

        DancingInRioHDAssetMap      assetMap_DIR;
        DancingInRioHDJackpot       DIR_Jackpot;

        /// <summary>
        /// Position given to the reel plates and full-screen transition sprites.
        /// </summary>
        readonly PhantomPoint       _CENTER = new PhantomPoint(_FLOAT_HALF, _FLOAT_HALF);

        /// <summary>
        /// Symbols for reel set 0; index 0 is wild, index 14 is the bonus/scatter, 1 to 4 form tall
        /// symbols.
        /// </summary>
        public HydraSymbol[]        pSymbols_Main;
        public HydraSymbol[]        pSymbols_Free;
        /// <summary>
        /// Jackpot symbols carry no pays of their own; jackpot payouts come from
        /// lJackpotWinnningAmounts.
        /// </summary>
        public HydraSymbol[]        pSymbols_Jackpot;
        public HydraSymbol[]        pSymbols_JackpotFS;

        /// <summary>
        /// Drawn in RenderGameLogoAndInfoBanners only while bShowWinstack is true; hidden during
        /// paycharts, jackpot win text and free-spin banners.
        /// </summary>
        NewWinstack                 pNewWinstack = null;
        bool                        bShowWinstack = false;

        PhantomSprite               pSprite_TransitionFSBack = null;
        PhantomSprite               pSprite_TransitionFS = null;
        PhantomSprite               pSprite_BonusTriggered = null;
        PhantomSprite               pSprite_FreeSpinsAwardedText = null;
        PhantomSprite               pSprite_FreeSpinsAwardedCount = null;
        PhantomSprite               pSprite_TouchToStartBonus = null;
        PhantomSprite               pSprite_WIN_JackpotText = null;
        PhantomSprite               pSprite_Logo = null;

        /// <summary>
        /// Bonus-hit overlays created as bonus symbols land in a spin; the count drives
        /// CanPlayBonusLanding and the landing sound, and ClearOverlaysAndSetSymbolTypes empties
        /// it.
        /// </summary>
        PhantomArrayList<PhantomSprite>     pList_BonusLanding;

        // Jackpot vars
        int                         iJackpotWon;
        /// <summary>
        /// Six jackpot multipliers from the math model, one per entry of bJackpotWinningReelCases,
        /// computed once after assets load.
        /// </summary>
        int[]                       iJackpotMultipliers;
        /// <summary>
        /// Jackpot pays in bet-per-line units times multiplier, recomputed at every spin start so
        /// they follow the current bet.
        /// </summary>
        long[]                      lJackpotWinnningAmounts;
        /// <summary>
        /// Tier labels; the index matches the value returned by GetJackpotWon and the order of
        /// iJackpotMultipliers.
        /// </summary>
        string[]                    sJackpotWonStrings;

        /// <summary>
        /// One flag per reel, set when that jackpot reel lands with four of symbol 1; stays set
        /// until ResetJackpotVariables, so it builds up across the spin.
        /// </summary>
        bool[]                      bJackpotReelsLanded;
        /// <summary>
        /// Six five-reel patterns, one per tier, telling the math model which reels must be full
        /// for that tier.
        /// </summary>
        bool[][]                    bJackpotWinningReelCases;

        // Misc vars
        int[]                       iReelBonusAdditionalFreeSpins;

        // Dummy Timer to wait until is the correct time to set the bonus item
        PhantomSprite pSprite_DummyTimer = new PhantomSprite();

#region SLOT GAME INITIALIZERS
        // Get music
        public override PhantomSample GetIntroMusic()
        {
            return assetMap_DIR.pSample_Intro;
        }

        /// <summary>
        /// Fixes a 40-line game with all 40 lines bet, a feature bet of 10 and free-spin summary
        /// lines typed as BONUS, before any asset is read.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            m_iNumberOfPaylines             = 40;
            m_iPaylinesBetCount             = 40;
            m_iBetPerLine                   = SlotGame.CONFIG_defaultBetPerLine;
            m_iFeatureBet                   = 10;
            freeSpinsLineType               = WinningLineTypes.BONUS;
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The game's asset map is built from the bundle named here; the dictionary indexer
            // throws KeyNotFoundException if that bundle was not loaded, and every later
            // initializer reads assetMap_DIR.
            assetMap_DIR = new DancingInRioHDAssetMap(pLoadedBundles[ "DancingInRioHD.unity3d" ], stageWidth, stageHeight);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();
            // Depends on InitAssetBundles having run, since the loader comes from assetMap_DIR;
            // the loader is attached before InitMathVars so the variables are read from it.
            mathModel = new DancingInRioHDMathModel();
            mathModel.SetMathLoader(assetMap_DIR.mathLoader);
            mathModel.InitMathVars();
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // The base reel plate starts fully visible and the free-spin plate starts at fade 0.
            this.spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                        assetMap_DIR.pAEComp_PLT_BG,
                                        this._CENTER, _FLOAT1);
            
            this.spriteFreeSpinReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                                assetMap_DIR.pAEComp_PLT_FS,
                                                this._CENTER, _FLOAT0);

            // Coordinate entries 61, 58, 60 and 59 place the banner texts; the first three limit
            // text width to their rect's width.
            pSprite_BonusTriggered = PhantomSpriteFactory.CreateFontSprite(
                                    assetMap_DIR.pFont_InfoYellowText,
                                    assetMap_DIR.coordLoader.GetMidPoint(61),
                                    0, "BONUS TRIGGERED",
                                    assetMap_DIR.coordLoader.GetRect(61).w);

            pSprite_FreeSpinsAwardedText = PhantomSpriteFactory.CreateFontSprite(
                                        assetMap_DIR.pFont_InfoYellowText,
                                        assetMap_DIR.coordLoader.GetMidPoint(58),
                                        0, "FREE SPINS AWARDED",
                                        assetMap_DIR.coordLoader.GetRect(58).w);

            pSprite_TouchToStartBonus = PhantomSpriteFactory.CreateFontSprite(
                                        assetMap_DIR.pFont_SmallWinstackFont,
                                        assetMap_DIR.coordLoader.GetMidPoint(60),
                                        0, "TOUCH TO START BONUS",
                                        assetMap_DIR.coordLoader.GetRect(60).w);

            // Starts empty; CountupNumberOfFreeSpinsWon and InitFSRetrigger write the number into
            // it.
            pSprite_FreeSpinsAwardedCount = PhantomSpriteFactory.CreateFontSprite(
                                        assetMap_DIR.pFont_FS_TallyFont, 
                                        assetMap_DIR.coordLoader.GetMidPoint(59), 0, 
                                        string.Empty, _FLOAT1);

            this.pSprite_TransitionFSBack = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                                            assetMap_DIR.pAEComp_TransitionFS,
                                            this._CENTER, _FLOAT1);

            this.pSprite_TransitionFS = PhantomSpriteFactory.CreateParticleSprite(
                                        assetMap_DIR.pParticle_TransitionFS,
                                        this._CENTER, _FLOAT0, true, true);

            // Shows the tier label and amount when a jackpot line is displayed in
            // HandleShowWinningLine.
            this.pSprite_WIN_JackpotText = PhantomSpriteFactory.CreateFontSprite(
                assetMap_DIR.pFont_LargeWinstackFont, 
                assetMap_DIR.coordLoader.GetMidPoint(1), 
                0, string.Empty, _FLOAT1);

            this.pSprite_Logo = PhantomSpriteFactory.CreateTextureSprite(
                                assetMap_DIR.pTexture_Logo, 
                                assetMap_DIR.coordLoader.GetMidPoint(62), _FLOAT0);

        }

        protected override void InitSymbolLists()
        {
            // Main and free sets use 15 symbols each; the two jackpot sets use 7.
            pSymbols_Main = new HydraSymbol[15];
            pSymbols_Free = new HydraSymbol[15];
            pSymbols_Jackpot = new HydraSymbol[7];
            pSymbols_JackpotFS = new HydraSymbol[7];

            int i = 0;
            // Every symbol in all four sets shares the size of coordinate rect 8.
            PhantomRect tempRect = assetMap_DIR.coordLoader.GetRect(8);           // symbol size in the Dancing in rio
            HydraSymbol newSym;

            for (i = 0; i < 15; i++)
            {
                newSym = new HydraSymbol(
                        i,
                        assetMap_DIR.pAnims_MainSymbols[i], 
                        tempRect.w, tempRect.h);
                newSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Main[i] = newSym;

                // Free-spin symbols use HydraSymbolUnclipped but take the same pays as the main
                // symbols of the same index.
                newSym = new HydraSymbolUnclipped(
                        i,
                        assetMap_DIR.pAnims_FreeSymbols[i],
                        tempRect.w, tempRect.h);
                newSym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Free[i] = newSym;
            }

            for (i = 0; i < 7; i++)
            {
                newSym = new HydraSymbol(
                    i,
                    assetMap_DIR.pAnims_JackPotSymbols[i],
                    tempRect.w, tempRect.h);
                pSymbols_Jackpot[i] = newSym;

                newSym = new HydraSymbol(
                    i,
                    assetMap_DIR.pAnims_JackPotSymbolsFS[i],
                    tempRect.w, tempRect.h);
                pSymbols_JackpotFS[i] = newSym;
            }

            // Only the main set's wild gets the wild composition; the bonus composition and
            // behaviors for both sets are applied in SetSymbolAttributes.
            this.pSymbols_Main[0].SetAECompAsSymbolAnimation(
                        assetMap_DIR.pAEComp_SYM_Wild);
           
            SetSymbolAttributes(pSymbols_Main);
            SetSymbolAttributes(pSymbols_Free);
        }

        /// <summary>
        /// Applies the shared behaviors to a 15-symbol set: 0 is a wild, 14 is bonus and scatter
        /// with its own composition, and each of symbols 1 to 4 is registered with the other three
        /// as tall-symbol pieces (for example symbol 2 gets 1, 3 and 4).
        /// </summary>
        void SetSymbolAttributes(HydraSymbol[] symbols)
        {
            symbols[ 14 ].SetAECompAsSymbolAnimation(
                                        assetMap_DIR.pAEComp_SYM_Bonus);

            // Wild Behavior stuff here
            symbols[0].SetWildBehavior(true, true);
            symbols[ 14 ].SetIsBonusSymbol(true);
            symbols[ 14 ].SetIsScatterSymbol(true);
            
            //ST and LB
            symbols[1].AddTallSymbolPiece(2);
            symbols[1].AddTallSymbolPiece(3);
            symbols[1].AddTallSymbolPiece(4);

            symbols[2].AddTallSymbolPiece(1);
            symbols[2].AddTallSymbolPiece(3);
            symbols[2].AddTallSymbolPiece(4);

            symbols[3].AddTallSymbolPiece(1);
            symbols[3].AddTallSymbolPiece(2);
            symbols[3].AddTallSymbolPiece(4);

            symbols[4].AddTallSymbolPiece(1);
            symbols[4].AddTallSymbolPiece(2);
            symbols[4].AddTallSymbolPiece(3);
            
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();


            // Loads the 40-line shapes and colors used by every reel set and by HandleWinningSpin.
            pPaylineConfigData = new PaylineConfigData(
                assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));

            // Overrides the colors of paylines 37 and 39; each channel works out to n/255, so 129
            // gives about 0.506.
            pPaylineConfigData.GetPaylineColors()[37] = new PhantomColor(
                129f / _FLOAT1 * (_FLOAT1/255.0f), 
                24f / _FLOAT1 * (_FLOAT1 / 255.0f),
                51f / _FLOAT1 * (_FLOAT1 / 255.0f), 
                _FLOAT1);

            pPaylineConfigData.GetPaylineColors()[39] = new PhantomColor(
                75f / _FLOAT1 * (_FLOAT1 / 255.0f),
                56f / _FLOAT1 * (_FLOAT1 / 255.0f),
                181f / _FLOAT1 * (_FLOAT1 / 255.0f), 
                _FLOAT1);
        }

        /// <summary>
        /// Sets must be created in ID order because InitReelSet appends to pListReelSets and all
        /// later code indexes that list by set ID.
        /// </summary>
        protected override void InitReelSets()
        {
            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(),
                                                         pPaylineConfigData.GetPaylineColors(),
                                                         ((DancingInRioHDMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), 
                                                         pPaylineConfigData.GetPaylineColors(), 
                                                         ((DancingInRioHDMathModel)mathModel).GetReelProbsForSet(1));
            InitReelSet(2, m_iBetPerLine, pSymbols_Jackpot, pPaylineConfigData.GetPaylineShapes(),
                                                         pPaylineConfigData.GetPaylineColors(),
                                                         ((DancingInRioHDMathModel)mathModel).GetReelProbsForSet(2));
            InitReelSet(3, m_iBetPerLine, pSymbols_JackpotFS, pPaylineConfigData.GetPaylineShapes(),
                                                         pPaylineConfigData.GetPaylineColors(),
                                                         ((DancingInRioHDMathModel)mathModel).GetReelProbsForSet(3));

            // Starts each jackpot reel at the same position as its base reel so the jackpot sets
            // line up with sets 0 and 1.
            for (int i = 0; i < 5; i ++)
            {
                this.pListReelSets[ 2 ].GetReel(i).SetReelPosition(
                                        this.pListReelSets[ 0 ].GetReel(i).GetReelPosition() );
                this.pListReelSets[ 3 ].GetReel(i).SetReelPosition(
                                        this.pListReelSets[ 1 ].GetReel(i).GetReelPosition());
            }

            // Base play shows set 0 and jackpot set 2; set 2 never broadcasts line info.
            ToogleReelSet(0, true);
            ToogleReelSet(2, true, true);
        }

        /// <summary>
        /// Sets both active and visible to bActive; broadcasting is turned on only for non-jackpot
        /// sets being enabled.
        /// </summary>
        void ToogleReelSet(int iSetId, bool bActive, bool isJackpotReel = false)
        {
            pListReelSets[ iSetId ].SetIsActive(bActive);
            pListReelSets[ iSetId ].SetIsVisible(bActive);
            pListReelSets[ iSetId ].SetDoBroadcastLineInfo((isJackpotReel == true)?false:bActive);
        }

        /// <summary>
        /// Builds one reel set with one reel per entry in reelProbs, hooks its landing and
        /// multiplier delegates, and appends it to pListReelSets, so its index equals the creation
        /// order.
        /// </summary>
        protected override void InitReelSet(
                                    int             iSetID,
                                    long            betPerLine, 
                                    HydraSymbol[]   symbols, 
                                    int[][]         paylines,
                                    PhantomColor[]  paylineColors,
                                    int[][]         reelProbs)
        {
            int i;
            int reelsInSet = reelProbs.Length;
            HydraReelSet               newReelSet = new HydraReelSet(true);

            // Every reel landing in every set goes to HandleReelLandedEvent, which does bonus
            // overlays for sets 0 and 1 and stop chaining for sets 2 and 3.
            newReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            newReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            newReelSet.SetReelSetID(iSetID);
            newReelSet.AttachPaylineShapes(paylines);
            newReelSet.AttachPaylineColors(paylineColors);
            newReelSet.SetBetPerLine(betPerLine);
            newReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            newReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            newReelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));
            // Every set starts hidden and inactive; InitReelSets and the calibrate methods turn
            // the right ones on.
            newReelSet.SetIsActive(false);
            newReelSet.SetIsVisible(false);
            newReelSet.SetDoBroadcastLineInfo(false);               // No need to broadcast line info, scatter will do it.
            
            for (i = 0; i < reelsInSet; i++)
            {
                HydraSlotReel      newReel = new HydraSlotReel(
                                            i, 
                                            symbols, 
                                            reelProbs[i],
                                            4, 
                                            this.GetRectForReel(i), 
                                            true);
                // Only the main and free-spin reels get a stop sound; jackpot reels land together
                // with them and stay silent.
                if (iSetID == 0 || iSetID == 1)
                {
                    newReel.SetReelStopSound(
                           pAssetMap_Blade.pSample_ReelStop);
                }

                newReelSet.Add(newReel);
            }

            newReelSet.Init();

            this.pListReelSets.Add(newReelSet);
        }

        /// <summary>
        /// Builds two HUD rects from coordinate rect 2: entry 0 is the rect itself and entry 1 is a
        /// zero-height rect on its bottom edge, so y 100 and h 50 give y 150, h 0.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();

            // When we add Balance/Bet/Stake info info
            //  NewWinbox is updated to use the new balance and bet box formats
            //  so we are expecting normal balance box and bet box etc.
            PhantomRect temp = this.assetMap_DIR.coordLoader.GetRect(2);
            this.pList_HydraBladeCoords[0] = temp.Clone();

            temp.y += temp.h;
            temp.h = _FLOAT0;
            this.pList_HydraBladeCoords[1] = temp.Clone();

            this.InitScalingVariables();
        }

        /// <summary>
        /// Each set gets its own scaling payline renderer cycling at 0.4 of m_fPaylineCycleRate;
        /// only jackpot sets get the shadow texture.
        /// </summary>
        HydraPaylineRenderer GetPaylineRenderer(int iSetID)
        {
            HydraPaylineRenderer    pRenderer =
                new HydraSymbolScalingPaylineRenderer(  GetGlobalReelframeScale,
                                                        null,
                                                        GetWinningSymbolMaxScale(),
                                                        m_fPaylineCycleRate * 0.4f,
                                                        pPoint_ReelframeMinCenter,
                                                        IsJackpotReel(iSetID) ? assetMap_DIR.pTexture_Shadow : null,          // max symbol shadow
                                                        null,
                                                        null,
                                                        GetMaxShadowOffset());

            ((HydraSymbolScalingPaylineRenderer)pRenderer).SetShouldAllClonedSymbolsAnimate(true);

            return pRenderer;
        }
        bool IsJackpotReel(int iSetID)
        {
            return iSetID == 2 || iSetID == 3;
        }
        PhantomPoint GetMaxShadowOffset()
        {
            return new PhantomPoint(_FLOAT0, _FLOAT0);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("DancingInRio");
        }

        /// <summary>
        /// Runs the base setup, then removes the sound played when the paychart opens.
        /// </summary>
        public override void InitPaycharts()
        {
             base.InitPaycharts();

             this.m_pPaychartObject.SetPaychartOpenSound(null);
        }

        public override PhantomRect GetPaychartDrawRect()
        {
            return assetMap_DIR.coordLoader.GetRect(63);
        }

        /// <summary>
        /// Wires the big-win celebration to the shared blade assets; the coin sample array must
        /// hold at least three entries for SetBigWinSounds.
        /// </summary>
        public override void InitCelebrations()
        {
            pSlotCelebrationManager = new DancingInRioHDCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);

            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);

            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray,
                                                          3); // Stage
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels,
                                                          4); // End Stage

            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(
                                                                        this.assetMap_HydraBase.pTexture_coloredBox,
                                                                        0.75f);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(
                                                                        pAssetMap_Blade.pFont_BigWinFont,
                                                                        pList_HydraBladeCoords[17]);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(
                                                                        pAssetMap_Blade.pParticle_BladeWinMeter);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(
                                                                        pAssetMap_Blade.pTexture_BigWinMeter,
                                                                        pList_HydraBladeCoords[16],
                                                                        pList_HydraBladeCoords[17]);

            PhantomSample[] pCoins = pAssetMap_Blade.pSample_Coins;

            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinSounds( pCoins[0], pCoins[1], pCoins[2] );

            pSlotCelebrationManager.InitFreeSpinSamples(
                    this.assetMap_DIR.pSample_BonusLoop,
                    null,
                    null);

        }

        /// <summary>
        /// Must run after the asset map and math model exist: it reads durations from assets,
        /// builds the winstack and jackpot display, and allocates the jackpot and per-reel arrays
        /// that ResetJackpotVariables and SetBonusAdditionalSpins rely on.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            _TRANS_DURATION = assetMap_DIR.pAEComp_TransitionFS.GetAnimationDuration(-1, -1, -1.0f);
            _ANTICIPATE_REEL_DURATION = assetMap_DIR.pSample_Anticipation.GetSampleLength() / 4.0f;

            pNewWinstack = new NewWinstack(assetMap_DIR, true);
            pNewWinstack.MiniSymbolScale = 0.3f;

            // Big bonus symbol
            pNewWinstack.AddSymbolUsesAECompForMiniSymbol(14, true);

            pNewWinstack.BonusPaylineSymbolSearch = new SymbolsInPaylineSearch();
            pNewWinstack.Reset(true);

            bShowWinstack = true;

            this.DIR_Jackpot = new DancingInRioHDJackpot(this.assetMap_DIR);
            iJackpotMultipliers = this.GetJackpotMultipliers();

            bJackpotReelsLanded = new bool[ 5 ];
            // Index order matches bJackpotWinningReelCases: 0 is all five reels, 5 is reels 2 to
            // 4.
            sJackpotWonStrings = new string[] { "MAJOR", "MINOR A", "MINOR B", "MINI A", "MINI B", "MINI C" };
            // Replaced at each spin reset with the math model's extra spins per reel; zero means
            // no extra-spin layers on that reel's bonus symbol.
            this.iReelBonusAdditionalFreeSpins = new int[5] { 0, 0, 0, 0, 0 };
            this.pList_BonusLanding = new PhantomArrayList<PhantomSprite>();
        }

        /// <summary>
        /// Opening the paycharts plays the help sound, clears the winstack and jackpot state, hides
        /// the winstack and disables its plate layers; HandleReturnToGamePaychart restores the last
        /// two.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_help.Play();
            pNewWinstack.Reset(true);
            ResetJackpotVariables();
            bShowWinstack = false;
            ToggleWinstackBackground(true);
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
            bShowWinstack = true;
            ToggleWinstackBackground(false);
        }

        /// <summary>
        /// Passing true disables layers 23 to 27 of the reel plate composition; false enables them
        /// again.
        /// </summary>
        void ToggleWinstackBackground(bool bDisabled)
        {
            spriteReelPlate.GetAEComp().SetLayerDisabled(23, bDisabled);
            spriteReelPlate.GetAEComp().SetLayerDisabled(24, bDisabled);
            spriteReelPlate.GetAEComp().SetLayerDisabled(25, bDisabled);
            spriteReelPlate.GetAEComp().SetLayerDisabled(26, bDisabled);
            spriteReelPlate.GetAEComp().SetLayerDisabled(27, bDisabled);
        }

        protected override PhantomSprite GetGlobalReelframeScalingSprite()
        {
            return spriteReelPlate;
        }
#endregion

#region GAMEPLAY FUNCTIONS
        /// <summary>
        /// Base sets only get bonus-hit overlays. A jackpot-set landing records the reel, then
        /// stops reel iReelID + 1 in both the jackpot set and the current base set after stopTime,
        /// so the jackpot set drives the stop sequence; reel 4 landing stops nothing further.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            if (iSetID == 0 || iSetID == 1)
            {
                this.SetBonusAdditionalSpins( iSetID, iReelID );
            }

            if (iSetID == 2 || iSetID == 3)
            {
                this.HandleReelLandedEventJackpot(iSetID, iReelID);

                // Example: if reel 1 completes a pattern being anticipated, reel 2 stops after a
                // quarter of the anticipation sample instead of 250 ms.
                float stopTime = (this.DIR_Jackpot.Anticipating == true) ? _ANTICIPATE_REEL_DURATION : _REEL_STOPTIME;
                if (iReelID < this.pListReelSets[ iSetID ].GetNumberOfReels() - 1)
                {
                    this.pListReelSets[iSetID].StopReel(iReelID + 1, stopTime);
                    this.pListReelSets[ this.GetAppropriateReelSet() ].StopReel(iReelID + 1, stopTime);

                }
            }
        }

        /// <summary>
        /// Turns on the jackpot set for the current mode, then spins every active set with the
        /// shared first-reel duration; the insta-spin flag is copied to all sets, active or not.
        /// </summary>
        public override void SpinActiveReels()
        {
            this.pListReelSets[this.GetAppropriateJackpotReelSet()].SetIsActive(true);

            for (int i = 0; i < this.pListReelSets.Size(); i ++)
            {
                this.pListReelSets[ i ].m_bInstaSpinsEnabled = this.bInstaSpinsEnabled;

                if (pListReelSets[ i ].GetIsActive() == true)
                {
                    this.pListReelSets[ i ].SpinAllReels(
                                                    this.fFirstReelSpinDuration, mathModel);
                }
            }

            this.RecordSlotAnalyticsThisSpin();
        }

        /// <summary>
        /// Clears per-spin state and reads new per-reel extra free spins from the math model before
        /// the reels land; in free spins the logo is shown again.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            this.bShowWinstack = true;
            base.ResetSpinBasedVariables();
            ResetJackpotVariables();
            iReelBonusAdditionalFreeSpins = ((DancingInRioHDMathModel)mathModel).GetBonusAdditionalSpins();

            if (this.IsDoingFreeSpins == true)
               pSprite_Logo.SetFadeLevel(1.0f);

            this.pNewWinstack.Reset(true);
        }

        /// <summary>
        /// Replaces the base behavior with only clearing the bonus-hit overlays, so they last until
        /// the next spin's reset.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            pList_BonusLanding.Clear();
        }

        void ToggleWinstackOnTimer()
        {
            bShowWinstack = true;
        }

        /*
         *  Override 
         */
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // The event is read as SlotEventShowWinningLine; the winstack comes back after 100 ms
            // when several lines cycle, or at once for one line.
            SlotEventShowWinningLine theEvent = e as SlotEventShowWinningLine;
            
            // delay enabling the winbox
            float delay = theEvent.winningLines.Count > 1 ? 100.0f : _FLOAT0;
            // Timer 1 re-enables the winstack; the jackpot text is queued to fade out at the same
            // moment.
            HydraTime.StartTimer(delay, false,1, ToggleWinstackOnTimer);
            pSprite_WIN_JackpotText.QueueFade(PhantomUtil.PhantomGetTimeMS() + delay, _FLOAT0, _FLOAT0);

            WinningLineInfo line = theEvent.winningLines.At(theEvent.currentShowingIndex);
            this.pSprite_Logo.SetFadeLevel(_FLOAT0);

            // Jackpot lines are recognized by a BONUS type plus "bonus paid" in their text,
            // compared in lower case; stopping timer 1 keeps the winstack hidden while the jackpot
            // text shows.
            if (line.winningLineType == WinningLineTypes.BONUS &&
                line.text.ToLower().Contains("bonus paid"))
            {
                HydraTime.StopTimer(1, false);

                bShowWinstack = false;
                string strCredits = HydraUtil.GetFormattedNumberStringFromPennies(
                                                            line.creditsWon,
                                                            true,
                                                            m_iBetPerLine >= 100,
                                                            false,
                                                            1,
                                                            true);

                this.pSprite_WIN_JackpotText.ClearActionsQueue();
                // Uses iJackpotWon from AddPrePayBonusRoundsToQueue as the label index, e.g. tier
                // 0 with 50000 formatted as "MAJOR " plus the amount.
                this.pSprite_WIN_JackpotText.SetText(
                        sJackpotWonStrings[iJackpotWon] + " " + strCredits);
                pSprite_WIN_JackpotText.SetFadeLevel(_FLOAT1);

            }
        }

        /// <summary>
        /// Recomputes the jackpot pays from the current bet per line and hands their formatted
        /// strings to the jackpot display, e.g. bet 50 and multiplier 1000 give 50000.
        /// </summary>
        public override void HandleSpinStarted(SlotEvent e)
        {
            base.HandleSpinStarted(e);

            this.lJackpotWinnningAmounts = GetJackpotPayAmounts(this.m_iBetPerLine, iJackpotMultipliers);
            DIR_Jackpot.SetJackpotPayStrings(
                            this.GetJackpotPayStrings( this.lJackpotWinnningAmounts ));
        }

        /// <summary>
        /// For each visible row 1 to the reel's row count, a landed bonus symbol that
        /// CanPlayBonusLanding allows gets a cloned bonus-hit overlay at its position, its
        /// extra-spin layers set from that reel's value, a fade-in and animation start _REEL_BOUNCE
        /// from now, and a landing sound picked by the overlay count.
        /// </summary>
        void SetBonusAdditionalSpins(int iSetID, int iReelID)
        {
            int j = 0;
            HydraSymbol             pSymbol;
            PhantomSprite           pSpriteBonus;
            float fTime = PhantomUtil.PhantomGetTimeMS() + _REEL_BOUNCE;

            for (j = 1; j < pListReelSets[iSetID].GetNumberOfVisibleRowsForReel(iReelID) + 1; j++)
            {
                // Let's do bonus/scatter first
                pSymbol = pListReelSets[iSetID].GetHydraSymbolImage(iReelID, j);
                if (pSymbol.IsBonusSymbol() == true && CanPlayBonusLanding(iReelID, this.pList_BonusLanding.Count))
                {
                    pSpriteBonus = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                            this.assetMap_DIR.pAEComp_SYM_BonusHit.Clone(),
                            GetSymbolMidPosition(iSetID, iReelID, j), 0);

                    EnableBonusSymbolLayers(pSymbol, pSpriteBonus, iReelBonusAdditionalFreeSpins[iReelID]);

                    // Marked dirty so the layer changes made in EnableBonusSymbolLayers are
                    // redrawn.
                    pSymbol.SetSymbolAsDirty();
                    pSpriteBonus.QueueFade(fTime, 0.0f, 1.0f, 0.0f);
                    pSpriteBonus.QueueStartAnimation(fTime);
                    this.pList_BonusLanding.Add(pSpriteBonus);

                    PlayBonusLandingSound(this.pList_BonusLanding.Count);
                }
            }
        }

        /// <summary>
        /// Reels 0 to 2 always play; reel 3 needs at least one earlier bonus and reel 4 at least
        /// two, so a hit only plays while three in total is still reachable. Bonuses on reels 0 and
        /// 4 alone: the count is 1 at reel 4, so it is skipped.
        /// </summary>
        bool CanPlayBonusLanding(int iReelID, int numOfBonusSymbolsSoFar)
        {
            return (iReelID == 3 && numOfBonusSymbolsSoFar == 0) == false &&
                   (iReelID == 4 && numOfBonusSymbolsSoFar <= 1) == false;
        }

        /// <summary>
        /// Picks the trigger sample by how many have landed, clamped to the last one: with three
        /// samples, the fourth bonus uses index 2. The count is at least 1 since it runs after the
        /// overlay is added.
        /// </summary>
        void PlayBonusLandingSound(int numOfBonusLanded)
        {
            int index = Mathf.Min(numOfBonusLanded - 1, this.pAssetMap_Blade.pSamples_BladeBonusTrigs.Length - 1);
            this.pAssetMap_Blade.pSamples_BladeBonusTrigs[index].Play();
        }

        /// <summary>
        /// Hides symbol layers 48 to 56, then for any positive value shows symbol layer 48 and hit
        /// layer 36, plus one pair on each for 2, 5, 10 or 20; for example 5 shows symbol layers
        /// 48, 50, 54 and hit layers 36, 38, 42. Other positive values only get the shared layers.
        /// </summary>
        void EnableBonusSymbolLayers(HydraSymbol symbol, PhantomSprite bonusHit, int bonusAddFSType)
        {
            for (int layer = 48; layer <= 56; layer++)
            {
                symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(layer, true);
            }

            if (bonusAddFSType > 0)
            {
                symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(48, false);
                bonusHit.GetAEComp().SetLayerDisabled(36, false);
            }

            switch (bonusAddFSType)
            {
                case 0: break;
                case 2:
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(49, false);
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(53, false);
                    bonusHit.GetAEComp().SetLayerDisabled(37, false);
                    bonusHit.GetAEComp().SetLayerDisabled(41, false);
                    break;
                case 5:
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(50, false);
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(54, false);
                    bonusHit.GetAEComp().SetLayerDisabled(38, false);
                    bonusHit.GetAEComp().SetLayerDisabled(42, false);
                    break;
                case 10:
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(51, false);
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(55, false);
                    bonusHit.GetAEComp().SetLayerDisabled(39, false);
                    bonusHit.GetAEComp().SetLayerDisabled(43, false);
                    break;
                case 20:
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(52, false);
                    symbol.GetAECompSymbolAnimations()[0].GetAEComp().SetLayerDisabled(56, false);
                    bonusHit.GetAEComp().SetLayerDisabled(40, false);
                    bonusHit.GetAEComp().SetLayerDisabled(44, false);
                    break;
            }
        }

        protected override bool GameDoesDoTransIn()
        {
            return true;
        }

        protected override bool GameDoesDoTransOut()
        {
            return true;
        }

        /// <summary>
        /// Makes AddPrePayBonusRoundsToQueue queue a retrigger when three bonus symbols land during
        /// free spins.
        /// </summary>
        protected override bool GameDoesRetriggerFreeSpins()
        {
            return true;
        }

        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }
#endregion


#region BONUS HELPERS

        /// <summary>
        /// After the base rounds, a won jackpot (bonus 91) is queued before any free-spin round.
        /// Three or more bonus symbols on the current base set queue a retrigger during free spins,
        /// or the trans-in pair and free spins otherwise.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // Stored so InitBonusJackpot and HandleShowWinningLine can read the tier; -1 means no
            // jackpot this spin.
            this.iJackpotWon = this.GetJackpotWon();

            if (iJackpotWon >= 0)
                this.AddBonusJackpotToQueue(theQueue);

            if (GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet()) >= 3)
            {
                if (this.IsDoingFreeSpins == true)
                {
                    if (GameDoesRetriggerFreeSpins() == true)
                    {
                        bHasRetriggered = true;
                        AddRetriggerBonusToQueue(theQueue);
                    }
                }
                else
                {
                    if (this.GameDoesDoTransIn() == true)
                        this.AddTransInBonusToQueue(theQueue);

                    AddFreeSpinsBonusToQueue(theQueue);
                }
            }   
        }

        /// <summary>
        /// Queues the exit transition only when free spins are running, none remain and this spin
        /// did not retrigger.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            if (IsDoingFreeSpins &&
                m_iNumberOfFreeSpins == 0 && 
                bHasRetriggered == false && 
                GameDoesDoTransOut())
            {
                AddTransOutBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// Queues bonus 93 carrying bonus 90 in its own task queue; 93 holds the winning
        /// bonus-symbol lines and 90 is the touch-to-start stage run by InitBonus and UpdateBonus.
        /// Insta spins use 10 ms for both timings.
        /// </summary>
        protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation    b1 = new BonusInformation();
            b1.bHideHUDItems                   = false;
            b1.bNeedsToShowPaylineInfo         = false;
            b1.bNeedToShowTriggeredText        = false;
            b1.eTaskType                       = BonusRoundTasks.BONUS;        // the not-normal thing we need to do before payout
            b1.iUniqueID                       = 93;
            b1.fTimeToShowTriggered            = this.bInstaSpinsEnabled ? 10.0f : GetTimeToShowTriggeredForBonus(b1.iUniqueID);
            b1.fTimeToTransitionOutOf          = this.bInstaSpinsEnabled ? 10.0f : GetTimeToTransitionOutOfForBonus(b1.iUniqueID);
            b1.m_bUsePayoutTaskQueue           = false;
            b1.line.winningLineType            = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(b1, GetAppropriateReelSet());

            BonusInformation    b2 = new BonusInformation();
            b2.bHideHUDItems = false;
            b2.bNeedsToShowPaylineInfo = false;
            b2.bNeedToShowTriggeredText = false;
            b2.eTaskType = BonusRoundTasks.BONUS;        // the not-normal thing we need to do before payout
            b2.iUniqueID = 90;
            b2.fTimeToShowTriggered = this.bInstaSpinsEnabled ? 10.0f : GetTimeToShowTriggeredForBonus(b2.iUniqueID);
            b2.fTimeToTransitionOutOf = this.bInstaSpinsEnabled ? 10.0f : GetTimeToTransitionOutOfForBonus(b2.iUniqueID);
            b2.m_bUsePayoutTaskQueue = false;
            b2.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            b1.m_TaskQueue.Add(b2);

            AddBonusToQueue(b1, theQueue);
        }

        // Adds Jackpot to bonus queue.
        void AddBonusJackpotToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Bonus 91 pays the jackpot tier; its line is added as BONUS to the current base set
            // and a SPECIFIC_SYMBOLS clone to the current jackpot set, so both sets show it.
            BonusInformation    b = new BonusInformation();
            b.bHideHUDItems = false;
            b.bNeedsToShowPaylineInfo = true;
            b.bNeedToShowTriggeredText = false;
            b.eTaskType = BonusRoundTasks.BONUS;
            b.iUniqueID = 91;
            b.fTimeToShowTriggered = this.bInstaSpinsEnabled ? 10.0f : GetTimeToShowTriggeredForBonus(b.iUniqueID);
            b.fTimeToTransitionOutOf = this.bInstaSpinsEnabled ? 10.0f : GetTimeToTransitionOutOfForBonus(b.iUniqueID);
            b.m_bUsePayoutTaskQueue = false;
            b.line.winningLineType = WinningLineTypes.BONUS;

            this.pListReelSets[this.GetAppropriateReelSet()].AddWinningLine(b.line);

            WinningLineInfo jackpotLine = b.line.Clone();
            jackpotLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            this.pListReelSets[this.GetAppropriateJackpotReelSet()].AddWinningLine(jackpotLine);

            AddBonusToQueue(b, theQueue);
        }
#endregion

#region BONUS ROUND FUNCTIONS
        /// <summary>
        /// Only bonuses 91 and 90 have game-specific setup; every other ID uses the base behavior
        /// alone.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            if (this.GetCurrentBonusID() == 91)
            {
                InitBonusJackpot();
            }
            else if (this.GetCurrentBonusID() == 90)
            {
                InitFSTransInTouchToStart();
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (this.GetCurrentBonusID() == 91)
            {
                UpdateBonusJackpot();
            }
            else if (this.GetCurrentBonusID() == 90)
            {
                UpdateFSTransInTouchToStart();
            }
        }

        /*
         * Free Spins
         */
        protected override void InitFSTransIn()
        {
            // Builds a timed banner sequence from now: the logo shows for the bells sample's
            // length, "BONUS TRIGGERED" fades in over 250 ms, the bells play, then that text gives
            // way to the awarded text and count, which counts up. With 2000 ms bells, the swap
            // starts at 4250 ms.
            base.InitFSTransIn();

            bShowWinstack = false;

            float time =  PhantomUtil.PhantomGetTimeMS();

            pSprite_Logo.QueueFade(time, 0, _FLOAT1, 0);
            time += pAssetMap_Blade.pSample_Bells.GetSampleLength();
            pSprite_Logo.QueueFade(time, _FLOAT1, 0, 0);

            pSprite_BonusTriggered.QueueFade(time, 0, _FLOAT1, _REEL_STOPTIME);
            time += _REEL_STOPTIME;

            pSprite_BonusTriggered.QueuePlaySound(time, pAssetMap_Blade.pSample_Bells);
            time += pAssetMap_Blade.pSample_Bells.GetSampleLength();

            pSprite_BonusTriggered.QueueFade(time, 
                    _FLOAT1, 0, _REEL_STOPTIME);
            pSprite_FreeSpinsAwardedText.QueueFade(time, 
                    _FLOAT0, _FLOAT1, _REEL_STOPTIME);

            pSprite_FreeSpinsAwardedCount.QueueFade(time, _FLOAT0, _FLOAT1, _REEL_STOPTIME);
            time = CountupNumberOfFreeSpinsWon(time);

            // The dummy action ends the stage after the countup; UpdateFSTransIn waits for it.
            if (bInstaSpinsEnabled == false)
                this.pSprite_DummyTimer.QueueDummyAction(time, 1.0f);

        }

        /// <summary>
        /// Shows "0", then every 100 ms sets the next number with a tick sound and returns the time
        /// after the last step: 8 spins from T end on "8" at T+800 and return T+900; zero spins
        /// return T+100.
        /// </summary>
        float CountupNumberOfFreeSpinsWon(float fTime)
        {
            int i;
            int numberOfFreeSpinsAwarded = this.GetNumberOfFreeSpinsAwarded();
            float fIncrmentTime = 100;

            pSprite_FreeSpinsAwardedCount.SetText("0");

            fTime += fIncrmentTime;
            for (i = 0; i < numberOfFreeSpinsAwarded; i++)
            {
                pSprite_FreeSpinsAwardedCount.QueueChangeText(fTime, (i + 1).ToString());
                pSprite_FreeSpinsAwardedCount.QueuePlaySound(
                    fTime, this.assetMap_HydraBase.pSample_menuup);
                fTime += fIncrmentTime;
            }

            return fTime;
        }

        /// <summary>
        /// Advances to payout once the dummy timer's queued actions have finished.
        /// </summary>
        protected override void UpdateFSTransIn()
        {
            if (this.pSprite_DummyTimer.ActionsComplete() == true)
                CheckPayoutStatus();
        }

        /// <summary>
        /// Fades the prompt in over 500 ms; UpdateFSTransInTouchToStart keeps it pulsing.
        /// </summary>
        void InitFSTransInTouchToStart()
        {
            pSprite_TouchToStartBonus.QueueFade(PhantomUtil.PhantomGetTimeMS(), _FLOAT0, _FLOAT1, 500.0f);
        }

        /// <summary>
        /// Each time the prompt's queue empties it queues a 500 ms fade in and a 500 ms fade out, a
        /// one-second pulse. A mouse-button release, or insta spins, starts the free-spin music and
        /// transition, hides the banners and switches the reels to free spins halfway through the
        /// transition, or at once in insta mode.
        /// </summary>
        void UpdateFSTransInTouchToStart()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (pSprite_TouchToStartBonus.ActionsComplete() == true && this.bInstaSpinsEnabled == false)
            {
                pSprite_TouchToStartBonus.QueueFade(fTime, _FLOAT0, _FLOAT1, 500);
                fTime += 500;
                pSprite_TouchToStartBonus.QueueFade(fTime, _FLOAT1, _FLOAT0, 500);
            }

            if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
            {
                this.pSlotCelebrationManager.StartFreeSpinMusic();

                pSprite_TransitionFSBack.SetFadeLevel(1.0f);
                pSprite_TransitionFSBack.StartAnimation();

                pSprite_TransitionFS.SetFadeLevel(1.0f);
                pSprite_TransitionFS.StartAnimation();

                pSprite_FreeSpinsAwardedText.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
                pSprite_FreeSpinsAwardedCount.QueueFade(fTime, 1.0f, 0.0f, 0.0f);
                pSprite_TouchToStartBonus.ClearActionsQueue();
                pSprite_TouchToStartBonus.QueueFade(fTime, pSprite_TouchToStartBonus.GetFadeLevel(), _FLOAT0, _FLOAT0);

                if (this.bInstaSpinsEnabled == false)
                    HydraTime.StartTimer(this._TRANS_DURATION / 2.0f, false, -1, this.CalibrateFreeSpins);
                else
                    CalibrateFreeSpins();

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// After the last queued bonus's show time has passed, marks free spins as running, which
        /// switches GetAppropriateJackpotReelSet to set 3, announces the start and restarts the
        /// state timer.
        /// </summary>
        public override void UpdateFreeSpinsTriggeredState()
        {
            if (PhantomUtil.PhantomGetTimeMS() - m_fStateUpdateTimer > m_CurrentBonusStack.Last().fTimeToShowTriggered)
            {
                m_eGameState = GameStates.FINISH_SHOWING_FREE_SPINS_TRIGGERED;
                ClearWinningLines();

                this.IsDoingFreeSpins = true;

                SlotEventDispatcher.Broadcast(new SlotEventFreeSpinsStarted(iFreeSpinWinOffset));

                m_bShownAllWinningPaylines = true;
                m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();
            }
        }

        /// <summary>
        /// Requires iJackpotWon of 0 or more, which holds because bonus 91 is only queued then. The
        /// bonus win is the tier's amount, and the duration returned by the jackpot display sets
        /// the dummy timer; free-spin music fades out first when a jackpot hits during free spins.
        /// </summary>
        void InitBonusJackpot()
        {
            this.m_i64BonusWinAmount = this.lJackpotWinnningAmounts[ this.iJackpotWon ];

            float fJackpotWonGoCount = DIR_Jackpot.ShowJackpotWon(iJackpotWon);

            if (this.IsDoingFreeSpins)
                this.pSlotCelebrationManager.FadeOutFreeSpinMusic(_REEL_STOPTIME, 0);

            if (this.bInstaSpinsEnabled == false)
                this.pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fJackpotWonGoCount);
        }

        /// <summary>
        /// Once the jackpot display's time has passed, clears it and moves on to payout.
        /// </summary>
        void UpdateBonusJackpot()
        {
            if (pSprite_DummyTimer.ActionsComplete() == true)
            {
                DIR_Jackpot.ResetJackpot();
                CheckPayoutStatus();
            }
        }

        /*
         * FS Trans out 
         */
        protected override void InitFSTransOut()
        {
            // Stops free-spin music, plays the end sample and runs the transition, switching the
            // reels back halfway through it, or at once in insta mode.
            base.InitFSTransOut();

            pSlotCelebrationManager.StopFreeSpinMusic();
            assetMap_DIR.pSample_BonusEnd.Play();

            pSprite_TransitionFSBack.SetFadeLevel(1.0f);
            pSprite_TransitionFSBack.StartAnimation();

            pSprite_TransitionFS.SetFadeLevel(1.0f);
            pSprite_TransitionFS.StartAnimation();

            if (this.bInstaSpinsEnabled == false)
            {
                HydraTime.StartTimer(this._TRANS_DURATION / 2.0f, false, -1, this.CalibrateNormalSpins);
                pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _FLOAT0);
            }
            else
            {
                CalibrateNormalSpins();
            }
        }

        protected override void UpdateFSTransOut()
        {
            if (this.pSprite_DummyTimer.ActionsComplete() == true)
            {
                CheckPayoutStatus();
            }
        }

        /**
         * FS Retrigger
         */
        protected override void InitFSRetrigger()
        {
            // Adds the retrigger award, which is counted the same way as the first award, and
            // shows it for 2000 ms before the banner fades and the dummy timer releases the stage.
            this.AdjustNumberOfFreeSpins(this.GetNumberOfRetriggerSpinsAwarded());

            float time = PhantomUtil.PhantomGetTimeMS();

            pSprite_Logo.SetFadeLevel(0);
            bShowWinstack = false;

            pSprite_FreeSpinsAwardedText.SetFadeLevel(1.0f);
            pSprite_FreeSpinsAwardedCount.SetFadeLevel(1.0f);
            pSprite_FreeSpinsAwardedCount.SetText(this.GetNumberOfRetriggerSpinsAwarded().ToString());

            // Delay to vanish
            time += 2000;

            this.pSprite_FreeSpinsAwardedText.QueueFade(time, 1.0f, 0.0f, 0.0f);
            this.pSprite_FreeSpinsAwardedCount.QueueFade(time, 1.0f, 0.0f, 0.0f);

            if (this.bInstaSpinsEnabled == false)
                pSprite_DummyTimer.QueueDummyAction(time, _FLOAT0);
        }

        /// <summary>
        /// Brings the winstack back once the retrigger banner time is over.
        /// </summary>
        protected override void UpdateFSRetrigger()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                bShowWinstack = true;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Bonus 93 and any bonus in insta mode get 10 ms; bonus 92 gets the transition length plus
        /// 1000 ms, e.g. 3000 becomes 4000; every other ID also gets 10 ms.
        /// </summary>
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            float amount = 10.0f;

            if (iBonusID == 93 || this.bInstaSpinsEnabled == true)
            {
                amount = 10.0f;
            }
            else if (iBonusID == 92)
            {
                amount = this._TRANS_DURATION + 1000.0f;
            }

            return amount;
        }
#endregion

#region FREE SPINS
        /// <summary>
        /// Counts symbol 14 on each of the five reels of the current base set and lets the math
        /// model turn that per-reel array, such as {1, 0, 1, 0, 1}, into a spin count.
        /// </summary>
        protected override int GetNumberOfFreeSpinsAwarded()
        {
            int[] iNumberOfBonusSymbols = new int[5];
            for (int i = 0; i < 5; i++)
            {
                iNumberOfBonusSymbols[i] = pListReelSets[this.GetAppropriateReelSet()].GetNumberOfSymbolsOnReel(i, 14);
            }
            
            return (mathModel as DancingInRioHDMathModel).GetNumberOfFreeSpins(iNumberOfBonusSymbols);
        }

        protected override int GetNumberOfRetriggerSpinsAwarded()
        {
            return this.GetNumberOfFreeSpinsAwarded();
        }

        /// <summary>
        /// Resets the renderers of the sets still in use before the base switch, lets set 1
        /// broadcast line info and swaps jackpot set 2 for set 3; the logo is shown and the jackpot
        /// text hidden.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            this.ResetPaylineRenderer();

            base.CalibrateFreeSpins();

            this.pListReelSets[ 1 ].SetDoBroadcastLineInfo(true);

            ToogleReelSet(2, false, true);
            ToogleReelSet(3, true, true);

            this.DIR_Jackpot.DoingFreeSpins = true;
            this.pSprite_Logo.SetFadeLevel(1.0f);
            this.pSprite_WIN_JackpotText.SetFadeLevel(0);

        }

        /// <summary>
        /// Mirror of CalibrateFreeSpins: silences set 1, swaps jackpot set 3 back to set 2, shows
        /// the winstack again and hides the logo and jackpot text.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            ResetPaylineRenderer();

            base.CalibrateNormalSpins();

            this.pListReelSets[ 1 ].SetDoBroadcastLineInfo(false);

            ToogleReelSet(3, false, true);
            ToogleReelSet(2, true, true);
            
            this.DIR_Jackpot.DoingFreeSpins = false;

            this.bShowWinstack = true;
            this.pSprite_Logo.SetFadeLevel( _FLOAT0 );
            this.pSprite_WIN_JackpotText.SetFadeLevel(0);
            this.pNewWinstack.Reset(true);

        }


#endregion

#region COLLECTABLES RELATED FUNCTIONS
        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Registers base and free reel sets with the collectables system, then adds the same five
        /// picture-stage filters to each jackpot set.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0,
                                           20,
                                           -1);

            collectableInfo.SetReelSetInfo(1,
                                           20,
                                           (int)BonusIDs.FREESPINS_TRIGGERED);

            // Free Spins
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, (int)StageIDs.PICTURE_1, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, (int)StageIDs.PICTURE_2, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, (int)StageIDs.PICTURE_3, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, (int)StageIDs.PICTURE_4, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, (int)StageIDs.PICTURE_5, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);

            // Free Spins
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, (int)StageIDs.PICTURE_1, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, (int)StageIDs.PICTURE_2, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, (int)StageIDs.PICTURE_3, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, (int)StageIDs.PICTURE_4, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
            pSlotCollectablesManager.filterTableController.ReelFilterAdd(3, (int)StageIDs.PICTURE_5, (int)BackgroundSymbolIDs.SID_SCATTER_FREE_SPINS);
        }
#endregion

#region HELPERS
        /// <summary>
        /// Both casts hold because GetPaylineRenderer gives every set a
        /// HydraSymbolScalingPaylineRenderer.
        /// </summary>
        void ResetPaylineRenderer()
        {
            ((HydraSymbolScalingPaylineRenderer)this.pListReelSets[this.GetAppropriateReelSet()].GetPaylineRenderer()).Reset();
            ((HydraSymbolScalingPaylineRenderer)this.pListReelSets[this.GetAppropriateJackpotReelSet()].GetPaylineRenderer()).Reset();
        }

        /// <summary>
        /// Builds the free-spin total line for set 0: it scans rows 1 to 4 of all five reels of set
        /// 0 for symbol 14, records each position, and keeps the last one found as the winning
        /// symbol. A zero-credit copy with the same symbols goes to jackpot set 2.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            WinningLineInfo     pInfoWithFSWin = new WinningLineInfo();
            PhantomArrayList<HydraSymbol>   pSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
           
            pInfoWithFSWin.creditsWon = this.m_i64FreeSpinWinAmount;
            pInfoWithFSWin.text = GetFreeSpinsPaidText(pInfoWithFSWin.creditsWon);
            pInfoWithFSWin.winningLineType = this.freeSpinsLineType;

            int numOfSyms = 0;
            for (int reelNum = 0; reelNum < 5; reelNum++)
            {
                for (int symbolNum = 1; symbolNum < 5; symbolNum++)
                {
                    HydraSymbol hydraSymbol = this.pListReelSets[0].GetHydraSymbolImage(reelNum, symbolNum);
                    if (hydraSymbol.GetIndex() == 14)
                    {
                        pInfoWithFSWin.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(reelNum, symbolNum));
                        pInfoWithFSWin.AddSymbolOfInterest(reelNum, symbolNum);
                        pInfoWithFSWin.SetWinningHydraSymbol(hydraSymbol);
                        pSymbolsInPayline.Add(hydraSymbol);
                        numOfSyms++;
                    }
                }
            }

            pInfoWithFSWin.SetSymbolsInPayline(pSymbolsInPayline);

            pInfoWithFSWin.payboxColor = new PhantomColor(_FLOAT0 + 0.2f, _FLOAT_HALF, _FLOAT0, _FLOAT1);
            pInfoWithFSWin.winningSymbolCount = numOfSyms;
            pListReelSets[0].AddWinningLine(pInfoWithFSWin);

            // Add FREE SPINS WIN pay 0 to JACKPOT REELSET so it plays to individuals.
            WinningLineInfo pInfoWithFSWinJackpot = new WinningLineInfo();
            pInfoWithFSWinJackpot.SetSymbolsInPayline(pInfoWithFSWin.GetSymbolsInPayline());
            pInfoWithFSWinJackpot.paylineIndex = pInfoWithFSWin.paylineIndex;
            pInfoWithFSWinJackpot.winningLineType = pInfoWithFSWin.winningLineType;
            pInfoWithFSWinJackpot.winningSymbolCount = pInfoWithFSWin.winningSymbolCount;
            pInfoWithFSWinJackpot.winningSymbolTypes = pInfoWithFSWin.winningSymbolTypes;
            pInfoWithFSWinJackpot.creditsWon = 0;

            // Add it.
            this.pListReelSets[ 2 ].AddWinningLine(pInfoWithFSWinJackpot);
        }

        /// <summary>
        /// Each case lists which reels must be full; GetJackpotWon returns the matching index, e.g.
        /// "01111" is case 2 and "00111" is case 5. The math model gives one multiplier per case.
        /// </summary>
        int[] GetJackpotMultipliers()
        {
            this.bJackpotWinningReelCases = new bool[ 6 ][];
            this.bJackpotWinningReelCases[ 0 ] = new bool[]{ true, true, true, true, true };
            this.bJackpotWinningReelCases[ 1 ] = new bool[]{ true, true, true, true, false };
            this.bJackpotWinningReelCases[ 2 ] = new bool[]{ false, true, true, true, true };
            this.bJackpotWinningReelCases[ 3 ] = new bool[]{ true, true, true, false, false };
            this.bJackpotWinningReelCases[ 4 ] = new bool[]{ false, true, true, true, false };
            this.bJackpotWinningReelCases[ 5 ] = new bool[]{ false, false, true, true, true };

            int i;
            int[] jackpotMults = new int[ 6 ];
            for (i = 0; i < 6; i++ )
            {
                jackpotMults[ i ] =
                    ( mathModel as DancingInRioHDMathModel ).GetJackpotPay( this.bJackpotWinningReelCases[ i ] );
            }

            return jackpotMults;
        }

        /// <summary>
        /// Multiplies in long, so bet 100 with multiplier 5000 gives 500000 with no int overflow.
        /// </summary>
        long[] GetJackpotPayAmounts(long betAmount, int[] multipliers)
        {
            long[] jackpotPayAmounts = new long[ multipliers.Length ];
            
            for (int i = 0; i < multipliers.Length; i++ )
            {
                jackpotPayAmounts[ i ] = betAmount * multipliers[ i ];
            }

            return jackpotPayAmounts;
        }

        /// <summary>
        /// Formats each pay with the same options HandleShowWinningLine uses for the jackpot text,
        /// so both displays match.
        /// </summary>
        string[] GetJackpotPayStrings(long[] jackpotPayAmounts)
        {
            string[] jackpotPayStrings = new string[ jackpotPayAmounts.Length ];

            for (int i = 0; i < jackpotPayAmounts.Length; i++)
            {
                jackpotPayStrings[ i ] = 
                        HydraUtil.GetFormattedNumberStringFromPennies(
                                        jackpotPayAmounts[ i ],
                                        true, 
                                        m_iBetPerLine >= 100 , 
                                        false, 
                                        1,
                                        true);
            }

            return jackpotPayStrings;
        }

        /// <summary>
        /// A reel counts as a jackpot reel when the symbol-1 count reported for it is 4; that sets
        /// its flag, updates anticipation and plays a landing sound, while any other reel stops the
        /// anticipation.
        /// </summary>
        void HandleReelLandedEventJackpot(int iSetID, int iReelID)
        {
            if (this.GetNumberOfSymbolsOnReel(iSetID, iReelID, 1) == 4)
            {
                this.bJackpotReelsLanded[ iReelID ] = true;
                this.DoJackpotAnticipation();
                this.PlayJackpotReelLandingSound();
            }
            else
            {
                this.StopAnticipations();
            }
        }

        void StopAnticipations()
        {
            this.DIR_Jackpot.StopAnticipateJackpot();
        }

        /// <summary>
        /// Builds a pattern with reel 0 first and unlanded reels as "0", and anticipates the tier
        /// one more reel would complete: "11110" waits on reel 4 for tier 0, "11000" on reel 2 for
        /// tier 3. Unlisted patterns start nothing.
        /// </summary>
        void DoJackpotAnticipation()
        {
            string                  pattern = string.Empty;
            int                     i;
            int                     jackpot = -1;

            for (i = 0; i < this.bJackpotReelsLanded.Length; i++ )
            {
                pattern += this.bJackpotReelsLanded[ i ] == true ? "1" : "0";
            }

            switch( pattern )
            {
                case "10110" :
                case "00110" :
                    jackpot = 5;
                    break;
                case "01100" :
                    jackpot = 4;
                    break;
                case "11000" :
                    jackpot = 3;
                    break;
                case "01110" :
                    jackpot = 2;
                    break;
                case "11100" :
                    jackpot = 1;
                    break;
                case "11110" :
                    jackpot = 0;
                    break;
            }

            if (jackpot >= 0)
            {
                this.DIR_Jackpot.StartAnticipateJackpot(jackpot);
            }
        }

        /// <summary>
        /// Maps the spin's pattern to a tier; reels past a complete run do not matter, so "11101"
        /// is tier 3 and "10111" tier 5, while "11011" or any unlisted pattern gives -1.
        /// </summary>
        int GetJackpotWon()
        {

            string                  pattern = string.Empty;
            int                     i;

            for (i = 0; i < this.bJackpotReelsLanded.Length; i++)
            {
                pattern += this.bJackpotReelsLanded[i] == true ? "1" : "0";
            }

            switch (pattern)
            {
                case "10111":
                case "00111":
                    return 5;
                case "01110":
                    return 4;
                case "11100":
                case "11101":
                    return 3;
                case "01111":
                    return 2;
                case "11110":
                    return 1;
                case "11111":
                    return 0;
            }

            return -1;
        }

        /// <summary>
        /// Runs after each jackpot reel lands, so it reads the pattern so far: after reels 0 to 2
        /// fill, "11100" gives tier 3 and sample 2; tier 0 uses sample 0, tiers 1 and 2 sample 1,
        /// and -1 plays nothing.
        /// </summary>
        void PlayJackpotReelLandingSound()
        {
            switch (GetJackpotWon())
            {
                case 0: this.assetMap_DIR.pSample_JackpotReelLanded[0].Play(); break;
                case 1:
                case 2: this.assetMap_DIR.pSample_JackpotReelLanded[1].Play(); break;
                case 3:
                case 4:
                case 5: this.assetMap_DIR.pSample_JackpotReelLanded[2].Play(); break;
            }
        }

        /// <summary>
        /// Clears the landed flags and the tier to -1, hides the jackpot text and resets the
        /// jackpot display; runs at each spin reset and when paycharts open.
        /// </summary>
        void ResetJackpotVariables()
        {
            for (int i = 0; i < this.bJackpotReelsLanded.Length; i++ )
            {
                this.bJackpotReelsLanded[ i ] = false;
            }

            this.iJackpotWon = -1;

            this.pSprite_WIN_JackpotText.SetFadeLevel(_FLOAT0);

            this.DIR_Jackpot.ResetJackpot();
        }

        /// <summary>
        /// Advancing the dummy timer here is what lets its queued actions finish; every Update
        /// stage that polls ActionsComplete depends on it.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            this.pSprite_DummyTimer.Update();
        }

        /// <summary>
        /// Draws from the last set down to set 0, so the main set is drawn after the jackpot sets.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            for (int i = pListReelSets.Size() - 1; i >= 0; i--)     // smart enough to inactive
                pListReelSets[i].Render();
        }

        public override void RenderPaylineLayer()
        {
            for (int i = pListReelSets.Size() - 1; i >= 0; i--)     //render diff sets
                pListReelSets[i].RenderPaylineLayer();

        }

        /// <summary>
        /// Banner sprites are updated and drawn every frame even when faded out; the winstack only
        /// when bShowWinstack is set.
        /// </summary>
        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();

            if (bShowWinstack == true)
            {

                pNewWinstack.Update();
                pNewWinstack.Draw(); 
            }

            pSprite_Logo.Update();
            pSprite_Logo.Draw();

            this.pSprite_WIN_JackpotText.Update();
            this.pSprite_WIN_JackpotText.Draw();

            this.pSprite_BonusTriggered.Update();
            this.pSprite_BonusTriggered.Draw();
            this.pSprite_FreeSpinsAwardedText.Update();
            this.pSprite_FreeSpinsAwardedCount.Draw();

            this.pSprite_FreeSpinsAwardedCount.Update();
            this.pSprite_FreeSpinsAwardedText.Draw();

            this.pSprite_TouchToStartBonus.Update();
            this.pSprite_TouchToStartBonus.Draw();  
        }

        /// <summary>
        /// Draws the jackpot display, then the transition composition and particles, then the
        /// bonus-hit overlays on top.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            this.DIR_Jackpot.Draw();

            this.pSprite_TransitionFSBack.Update();
            this.pSprite_TransitionFSBack.Draw();

            this.pSprite_TransitionFS.Update();
            this.pSprite_TransitionFS.Draw();

            for( int i = 0; i < pList_BonusLanding.Count; i++ )
            {
                pList_BonusLanding[ i ].Update();
                pList_BonusLanding[ i ].Draw();
            }
        }

        /// <summary>
        /// Reels 0 to 4 use coordinate rects 3 to 7; any other ID gets an empty new rect.
        /// </summary>
        PhantomRect GetRectForReel(int iReelID)
        {
            PhantomRect result = new PhantomRect();
            
            switch (iReelID)
            {
                case 0: result = assetMap_DIR.coordLoader.GetRect(3); break;
                case 1: result = assetMap_DIR.coordLoader.GetRect(4); break;
                case 2: result = assetMap_DIR.coordLoader.GetRect(5); break;
                case 3: result = assetMap_DIR.coordLoader.GetRect(6); break;
                case 4: result = assetMap_DIR.coordLoader.GetRect(7); break;
            }

            return result;
        }

        /// <summary>
        /// The free-spin cheat lands bonus symbols on reels 0, 2 and 4 with reels 1 and 3 at stop
        /// 0, which gives the three bonus symbols that AddPrePayBonusRoundsToQueue needs.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            int[][][] freeSpinSeq = HydraUtil.CreateActiveReelStops(3, 5);
            freeSpinSeq[0][0][0] = GetBonusReelStop(0);
            freeSpinSeq[0][1][0] = 0;
            freeSpinSeq[0][2][0] = GetBonusReelStop(2);
            freeSpinSeq[0][3][0] = 0;
            freeSpinSeq[0][4][0] = GetBonusReelStop(4);

            pCheatWindow.ActivateFreeSpinCheat(freeSpinSeq);
            pCheatWindow.AddCustomCheat("Kill Free Spins", new HydraPhantomButton.HandleButtonEvent(Cheat_KillFreeSpins), true);
            pCheatWindow.AddCustomCheat("Change Gaffed Reels", new HydraPhantomButton.HandleButtonEvent(Cheat_ChangeGaffedReels), true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", new HydraPhantomButton.HandleButtonEvent(CheatKillBankRoll), false);
        }

        /// <summary>
        /// Asks reel set 0's reel for a random stop that lands symbol 14.
        /// </summary>
        int GetBonusReelStop(int reel)
        {
            
            int scatterSymbolToLookFor = 14;
          
            int returnSym = (pListReelSets[0].GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(scatterSymbolToLookFor));
            return returnSym;
        }

        void Cheat_KillFreeSpins(ButtonEvent e)
        {
            // Kill either next or current
            if (AreAnyReelsSpinning())
                SetNumberOfFreeSpins(0);
            else
                SetNumberOfFreeSpins(1);
        }

        /// <summary>
        /// Flips the active flag of the jackpot set for the current mode.
        /// </summary>
        void Cheat_ChangeGaffedReels(ButtonEvent e)
        {
           pListReelSets[this.GetAppropriateJackpotReelSet()].SetIsActive(!pListReelSets[this.GetAppropriateJackpotReelSet()].GetIsActive());
        }

        /// <summary>
        /// Sets the credits to the maximum total bet amount.
        /// </summary>
        void CheatKillBankRoll(ButtonEvent e)
        {
            this.m_iCredits = this.GetMaxTotalBetAmount( true );
        }

        /// <summary>
        /// Follows IsDoingFreeSpins, which UpdateFreeSpinsTriggeredState sets, while the visible
        /// jackpot set is swapped in the calibrate methods.
        /// </summary>
        int GetAppropriateJackpotReelSet()
        {
            // Dancing in Rio needs to always render the jackpot
            // list, in free spins it will render a different list.
            if (this.IsDoingFreeSpins)
                return 3;
            else
                return 2;
        }

        /// <summary>
        /// Gets the base set's dummy paylines and, for NORMAL lines, swaps in the jackpot set's
        /// symbols along the same payline rows for the winning count, e.g. a 3-symbol win on a flat
        /// row takes jackpot reels 0 to 2 on that row. Every line then goes to the jackpot set as a
        /// zero-credit copy before the base handles the real win.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount)
        {
            HydraReelSet            pNormalReelSet = pListReelSets[this.GetAppropriateReelSet()];
            HydraReelSet            pJackpotReelSet = pListReelSets[this.GetAppropriateJackpotReelSet()];

            
            PhantomArrayList<WinningLineInfo>     pWinningLines = pNormalReelSet.GetDummyPaylines(
                                            GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);

            for (int i = 0; i < pWinningLines.Size(); i++)
            {
                // Extract the winning lines
                PhantomArrayList<HydraSymbol>   pWinningSymbols = new PhantomArrayList<HydraSymbol>();
                WinningLineInfo         pWinningLineInfo = pWinningLines.At(i);

                
                pWinningLineInfo.ClearWinningSymbols();
                int paylineIndex = pWinningLineInfo.paylineIndex;

                if (pWinningLineInfo.winningLineType == WinningLineTypes.NORMAL)
                {
                    int[] payline = pPaylineConfigData.GetPaylineShapes()[paylineIndex];

                    for (int j = 0; j < pWinningLineInfo.winningSymbolCount; j++)
                    {
                        pWinningSymbols.Add(
                            pJackpotReelSet.GetHydraSymbolImage(j, payline[j]));
                    }

                    pWinningLineInfo.creditsWon = 0;
                    pWinningLineInfo.SetSymbolsInPayline(pWinningSymbols);
                }
            }

            // Add the winning line to the object.
            foreach (WinningLineInfo wl in pWinningLines)
            {
                // Need to deep copy.
                WinningLineInfo newLine = new WinningLineInfo();
                newLine.SetSymbolsInPayline(wl.GetSymbolsInPayline());
                newLine.paylineIndex = wl.paylineIndex;
                newLine.winningLineType = wl.winningLineType;
                newLine.winningSymbolCount = wl.winningSymbolCount;
                newLine.winningSymbolTypes = wl.winningSymbolTypes;
                newLine.creditsWon = 0;

                pJackpotReelSet.AddWinningLine(newLine);
            }

            // Pass through.
            base.HandleWinningSpin(lWinAmount);
        }

        /// <summary>
        /// Runs the base cleanup first, then destroys the winstack built in InitPostAssetVariables.
        /// </summary>
        protected override void Dispose()
        {
            base.Dispose();
            pNewWinstack.Destroy();
        }
        #endregion
    }
}

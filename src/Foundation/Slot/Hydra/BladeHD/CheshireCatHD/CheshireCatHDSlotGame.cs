/*
 * Runs a five-reel, 40-line slot whose bonus symbol (index 11) can trigger a free-spin feature:
 * reels stop in a cascade, landing bonus symbols get a hit animation, and three or more queue a
 * scatter payout, then a two-wheel spin and then free spins. The inner wheel's value sets
 * iNumOfArray, the number of reel sets (1 to 4) that spin together during free spins. Those sets
 * are chosen by ActivateReelSet and revealed one by one through SetActiveReelToVisible timers.
 * Each bonus phase has an Init and an Update method; the Init queues timed sprite actions on
 * pSprite_DummyTimer or sprite_FSUpdateTimer, and the Update polls ActionsComplete before calling
 * CheckPayoutStatus to move on. On exit, a free-spin win plus the scatter pay below ten times the
 * total bet is topped up to that amount and flagged by bUseBonusGuarantee.
 */
using RENNOTIA.Foundation.Slot.Hydra.Util;
using System;
using System.Collections.Generic;
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.CheshireCatHD
{
    public class CheshireCatHDSlotGame : HydraBladeSlotGameHD
    {
        /// <summary>
        /// Symbols for reel set 0: twelve entries, where index 0 is the wild and index 11 is the
        /// bonus/scatter symbol.
        /// </summary>
        public HydraSymbol[] pSymbols_Main;
        /// <summary>
        /// Symbols for reel set 1 only: indices 0 to 10, so there is no bonus symbol on this set.
        /// </summary>
        public HydraSymbol[] pSymbols_Free;
        /// <summary>
        /// Smaller symbols shared by reel sets 2 to 10, also limited to indices 0 to 10.
        /// </summary>
        public HydraSymbol[] pSymbols_FreeMini;
        private PhantomSprite pSprite_BonusGuarantee;
        private PhantomSprite pSprite_BonusGuarantee_WinStack;
        /// <summary>
        /// Normalized screen centre, used as the mid point for every full-screen composition
        /// sprite.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);
        private PhantomSprite pSprite_Background;
        private CheshireCatHDAssetMap assetMap_CC;
        /// <summary>
        /// One texture sprite per winstack mini symbol 0 to 10; symbol 11 uses its composition
        /// instead, as set in InitPostAssetVariables.
        /// </summary>
        private PhantomSprite[] pSprites_MiniSymbol = new PhantomSprite[11];
        private CheshireCatHDWheel pWheel_Inner;
        private CheshireCatHDWheel pWheel_Outer;
        private PhantomSprite pSprite_InnerWheel;
        private PhantomSprite pSprite_OuterWheel;
        private PhantomSprite pSprite_FaceWheel;
        private PhantomSprite pSprite_AnticipationWheel;
        private PhantomSprite pSprite_HighlightWheel;
        private PhantomSprite pSprite_SparkWheel;
        private PhantomSprite pSprite_SparkParticles;
        private PhantomSprite pSprite_PointerWheel;
        private PhantomSprite pSprite_CenterWheel;
        private PhantomSprite pSprite_LogoBanner;
        private PhantomSprite pSprite_TransitionBurst;
        /// <summary>
        /// The sprites built with new here are only timers or placeholders until a composition is
        /// attached; DummyTimer, SoundTimer and sprite_FSUpdateTimer exist only to run queued
        /// actions and are updated in UpdateGame.
        /// </summary>
        private PhantomSprite pSprite_TransitionAnim = new PhantomSprite();
        private PhantomSprite pSprite_WheelAnim = new PhantomSprite();
        private PhantomSprite pSprite_DummyTimer = new PhantomSprite();
        private PhantomSprite pSprite_SoundTimer = new PhantomSprite();
        private PhantomSprite pSprite_BonusTriggered;
        private PhantomSprite pSprite_FreeSpinsAwardedText;
        private PhantomSprite pSprite_FreeSpinsAwardedCount;
        private PhantomSprite pSprite_TouchToStartBonus;
        private PhantomSprite pSprite_ReelFrame_BG;
        private PhantomSprite pSprite_ReelFrame_FS;
        private PhantomSprite sprite_FSUpdateTimer;
        /// <summary>
        /// Value of the inner wheel wedge the spin stopped on: the number of reel sets active in
        /// free spins, and also the ActivateReelSet case used for it.
        /// </summary>
        private int iNumOfArray;
        /// <summary>
        /// Inclusive [first, last] reel set ID ranges for 1, 2, 3 and 4 active sets. Each range is
        /// as long as its count: 1..1, 2..3, 4..6, 7..10.
        /// </summary>
        private int[]
            iSet_Array1Enums = new int[2] { 1, 1 },
            iSet_Array2Enums = new int[2] { 2, 3 },
            iSet_Array3Enums = new int[2] { 4, 6 },
            iSet_Array4Enums = new int[2] { 7, 10 };
        /// <summary>
        /// Rising trigger sounds, indexed by how many reels so far have played a bonus hit this
        /// spin.
        /// </summary>
        private PhantomSample[] pSamples_BonusTrigs = new PhantomSample[5];
        /// <summary>
        /// Counts reels that played a bonus hit this spin; nonzero means the landing-animation
        /// buffer bonus gets queued.
        /// </summary>
        private int iBonusTrigCounter;
        /// <summary>
        /// Set when the free-spin intro finishes so the first free spin uses the longer first-reel
        /// duration; cleared after that spin starts.
        /// </summary>
        private bool bIsBonusFirstSpin;
        /// <summary>
        /// Parallel lists: entry i of the sprite list is the hit animation drawn over entry i of
        /// the symbol list, which is hidden while it plays.
        /// </summary>
        private PhantomArrayList<HydraSymbol> pList_Landing_Symbols = new PhantomArrayList<HydraSymbol>();
        private PhantomArrayList<PhantomSprite> pList_Landing_Sprites = new PhantomArrayList<PhantomSprite>();
        /// <summary>
        /// Timer handles kept between calls: 0 landing buffer, 1 free-spin music, 2 wheel spin, 3
        /// return to normal spins, 5 free-spins-awarded display; -1 means none yet.
        /// </summary>
        private int[] iTimeIDs = new int[6];
        /// <summary>
        /// Clip rectangle spanning the main reels, from reel rect 3's left edge to reel rect 7's
        /// right edge.
        /// </summary>
        private PhantomRect pRect_Reel;
        /// <summary>
        /// Milliseconds a bonus hit animation waits after its reel lands before it starts.
        /// </summary>
        private float fBonusLandingDelay = 250.0f;
        /// <summary>
        /// One reveal timer per possible reel set in free spins, so up to four sets can be shown
        /// with staggered delays.
        /// </summary>
        private int[] iTimerID_ArrayReelSetIDs = new int[4];
        /// <summary>
        /// Wedges per wheel. Each wedge spans 360 / 8 = 45 degrees, and the cheat indices wrap at
        /// this count.
        /// </summary>
        private int iNumWedges = 8;
        /// <summary>
        /// Cheat selections; -1 means off, and otherwise the value is passed to the math model's
        /// matching CHEAT field.
        /// </summary>
        private int iInnerWheelIndexCheat = -1;
        private int iOuterWheelIndexCheat = -1;
        private int iMysterySymbolIndexCheat = -1;
        /// <summary>
        /// Win panel drawn behind the reels; it is reset each spin and faded or disabled around the
        /// free-spin feature.
        /// </summary>
        private NewWinstack pNewWinstack;
        public CheshireCatHDSlotGame()
        {
        }
        public override void Awake()
        {
            base.Awake();
            // Sets an inherited flag that tells the base game to set temporary winning lines.
            bDoWeNeedToSetTempWinningLines = true;
        }
        public override PhantomSample GetIntroMusic()
        {
            // Returns the ending sample as the intro music; InitFSTransOut also plays this sample
            // when free spins finish.
            return assetMap_CC.pSample_CheshireMusicEnding;
        }
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            // Forty lines, all of them bet, at the configured default bet per line.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = 40;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            // Marks each timer handle as unused so the first StartTimer call for it gets a new
            // timer.
            for (int i = 0; i < iTimeIDs.Length; ++i)
            {
                iTimeIDs[i] = -1;
            }
            for (int i = 0; i < iTimerID_ArrayReelSetIDs.Length; ++i)
            {
                // Each reveal timer is created here once with SetActiveReelToVisible as its
                // callback; UpdateFSClickToContinue later only restarts it by ID with a delay.
                iTimerID_ArrayReelSetIDs[i] = HydraTime.InitializeTimer(-1, SetActiveReelToVisible);
            }
        }
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetMap_CC = new CheshireCatHDAssetMap(pLoadedBundles["CheshireCatHD.unity3d"], stageWidth, stageHeight);
        }
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new CheshireCatHDMathModel();
            mathModel.SetMathLoader(assetMap_CC.mathLoader);
            mathModel.InitMathVars();
        }
        public override void InitAllOtherAssets()
        {
            base.InitAllOtherAssets();
            InitBonusWheel();
        }
        /// <summary>
        /// Builds the two bonus wheels on top of the wheel sprites from InitPhantomSprites, so
        /// those sprites must already exist. Wedge values come from the math model: the inner wheel
        /// gives the reel set count and the outer wheel gives a wild state.
        /// </summary>
        protected virtual void InitBonusWheel()
        {
            pWheel_Inner = new CheshireCatHDWheel();
            pWheel_Inner.AttachControlSprite(pSprite_InnerWheel);
            pWheel_Inner.SetSpinStartedSound(assetMap_CC.pSample_Wheel_sm_loop_fast);
            pWheel_Inner.SetSpinStoppedSound(assetMap_CC.pSample_CheshireWheelStop);
            pWheel_Inner.SetNeedleTickSamples(assetMap_CC.pSample_WheelSpinClick);
            pWheel_Inner.SetSlowDownSample(assetMap_CC.pSample_Wheel_sm_loop_slow);
            // Insta spins shrink every timing parameter to 0.1 ms and pass a very large final
            // value, so the wheel settles at once.
            if (!bInstaSpinsEnabled)
            {
                pWheel_Inner.SetControlVariables(750.0f, 5500.0f, 6500.0f, -270);
            }
            else
            {
                pWheel_Inner.SetControlVariables(0.1f, 0.1f, 0.1f, 3600000);
            }
            pWheel_Inner.SetNeedleLocationOffset(180.0f);
            pWheel_Inner.SetRotationToDegree(45.0f);
            pWheel_Inner.SlowDownInterpParam = 2.7f;
            // Wedges are 45 degrees wide. The inner wheel starts at 90 + 22.5 = 112.5, so wedge 0
            // covers 112.5 to 157.5, and wedge 5 ends at 337.5 + 45 = 382.5, which wraps to 22.5.
            float fWedgeWidthDegrees = 360.0f / iNumWedges;
            float fNeedleHalfWay = fWedgeWidthDegrees / 2.0f;
            float fWedgeStart = 90.0f + fNeedleHalfWay;
            float fWedgeEnd;
            // The list must hold at least iNumWedges values; wedge i takes value i, which
            // SpinWheelToRandomWedge later reads back as iNumOfArray.
            List<int> pInnerWheelValues = (this.mathModel as CheshireCatHDMathModel).GetWheelValuesArrayCount();
            for (int i = 0; i < iNumWedges; ++i)
            {
                fWedgeEnd = GetWheelWedgeEnd(fWedgeStart, fWedgeWidthDegrees);
                pWheel_Inner.AddWedge(new HydraWheelWedge(fWedgeStart, fWedgeEnd, i, pInnerWheelValues[i]));
                fWedgeStart = fWedgeEnd;
            }
            pWheel_Outer = new CheshireCatHDWheel();
            pWheel_Outer.AttachControlSprite(pSprite_OuterWheel);
            pWheel_Outer.SetSpinStartedSound(assetMap_CC.pSample_Wheel_lg_loop_fast);
            pWheel_Outer.SetSpinStoppedSound(assetMap_CC.pSample_CheshireWheelStop_2);
            pWheel_Outer.SetNeedleTickSamples(assetMap_CC.pSample_WheelSpinClick);
            pWheel_Outer.SetSlowDownSample(assetMap_CC.pSample_Wheel_lg_loop_slow);
            pWheel_Outer.SetStopSparkleSample(assetMap_CC.pSample_Sparkle);
            if (!bInstaSpinsEnabled)
            {
                pWheel_Outer.SetControlVariables(750.0f, 6500.0f, 8000.0f, 270.0f);  
            }
            else
            {
                pWheel_Outer.SetControlVariables(0.1f, 0.1f, 0.1f, 3600000);
            }
            pWheel_Outer.SetNeedleLocationOffset(180.0f);
            pWheel_Outer.SetRotationToDegree(180.0f);
            pWheel_Outer.SlowDownInterpParam = 1.7f;
            // The outer wheel starts at -22.5, so its wedges run -22.5..22.5, 22.5..67.5, and so
            // on up to 292.5..337.5; no end reaches 360, so none wraps.
            fWedgeStart = -fNeedleHalfWay;
            List<int> pOuterWheelValues = (this.mathModel as CheshireCatHDMathModel).GetWheelValuesWildState();
            for (int i = 0; i < iNumWedges; ++i)
            {
                fWedgeEnd = GetWheelWedgeEnd(fWedgeStart, fWedgeWidthDegrees);
                pWheel_Outer.AddWedge(new HydraWheelWedge(fWedgeStart, fWedgeEnd, i, pOuterWheelValues[i]));
                fWedgeStart = fWedgeEnd;
            }
            // Puts the live wheel sprites into layers 8 and 7 of the intro composition, so the
            // intro animation shows the same wheels that are spun later.
            assetMap_CC.pAEComp_IntroWheel.ReplaceLayerWithPhantomSprite(8, pSprite_InnerWheel);
            assetMap_CC.pAEComp_IntroWheel.ReplaceLayerWithPhantomSprite(7, pSprite_OuterWheel);
            pSprite_WheelAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CC.pAEComp_IntroWheel, _CENTER, 0f);
        }
        /// <summary>
        /// Adds the width and wraps only once, and only above 360; a negative start such as -22.5
        /// is left as it is.
        /// </summary>
        private float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float fEnd = fStart + fWidth;
            if (fEnd >= 360.0f)
            {
                fEnd -= 360.0f;
            }
            return fEnd;
        }
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            this.pSprite_ReelFrame_BG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_FRM_Regular, _CENTER, 1f);
            // Starts from the first free-spin frame, hidden; SpinWheelToRandomWedge replaces it
            // with the frame matching the chosen set count.
            this.pSprite_ReelFrame_FS = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_FSFrames[0], _CENTER, 0f);
            this.pSprite_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CC.pAEComp_BKG, _CENTER, 1f);
            this.pSprite_InnerWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_InnerWheel, _CENTER, 1f);
            this.pSprite_OuterWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_OuterWheel, _CENTER, 1f);
            this.pSprite_FaceWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_FaceWheel, _CENTER, 0.0f);
            this.pSprite_AnticipationWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_AnticipationWheel, _CENTER, 0f);
            this.pSprite_HighlightWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_HighlightWheel, _CENTER, 0.0f);
            this.pSprite_SparkWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_SparkWheel, _CENTER, 0.0f);
            this.pSprite_PointerWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_PointerWheel, _CENTER, 0.0f);
            this.pSprite_CenterWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(this.assetMap_CC.pAEComp_CenterWheel, _CENTER, 0.0f);
            this.pSprite_TransitionBurst = PhantomSpriteFactory.CreateParticleSprite(this.assetMap_CC.pParticle_TransitionBurst, _CENTER, 0.0f, false, true);
            //In-Game Sprites
            pSprite_BonusTriggered = PhantomSpriteFactory.CreateTextureSprite(assetMap_CC.pTexture_BonusTriggered, assetMap_CC.coordLoader.GetMidPoint(129), 0.0f);
            pSprite_FreeSpinsAwardedText = PhantomSpriteFactory.CreateTextureSprite(assetMap_CC.pTexture_FreeSpinsAwarded, assetMap_CC.coordLoader.GetMidPoint(130), 0.0f);
            // Text "10" is only a starting value; DisplayFreeSpinAwarded sets the real count
            // before the sprite fades in.
            pSprite_FreeSpinsAwardedCount = PhantomSpriteFactory.CreateFontSprite(assetMap_CC.pFont_TallyWinStackFont, assetMap_CC.coordLoader.GetMidPoint(127), 0.0f, "10", assetMap_CC.coordLoader.GetRect(127).w);
            pSprite_FreeSpinsAwardedCount.SetScale(1.30f);
            pSprite_TouchToStartBonus = PhantomSpriteFactory.CreateTextureSprite(assetMap_CC.pTexture_TouchToStartBonus, assetMap_CC.coordLoader.GetMidPoint(131), 0.0f);
            pSprite_BonusGuarantee = PhantomSpriteFactory.CreateTextureSprite(this.pAssetMap_Blade.pTexture_BonusGuarantee, _CENTER, 0.0f);
            pSprite_BonusGuarantee_WinStack = PhantomSpriteFactory.CreateTextureSprite(this.assetMap_CC.pTexture_BonusGuaranteeWinStack, this.assetMap_CC.coordLoader.GetMidPoint(134), 0.0f);
            pSprite_LogoBanner = PhantomSpriteFactory.CreateTextureSprite(assetMap_CC.pTexture_LogoBanner, assetMap_CC.coordLoader.GetMidPoint(133), 0.0f);

            // Mini symbol sprites get a default position because the winstack places them wherever
            // they are drawn.
            for (int i = 0; i < 11; ++i)
            {
                pSprites_MiniSymbol[i] = PhantomSpriteFactory.CreateTextureSprite(assetMap_CC.pTextures_MiniSymbols[i], default(PhantomPoint), 1.0f);
            }
            sprite_FSUpdateTimer = new PhantomSprite();
        }
        /// <summary>
        /// Builds the three symbol arrays from the math model's pays; symbol sizes come from
        /// coordinate rect 8 for the full-size sets and rect 19 for the mini sets.
        /// </summary>
        protected override void InitSymbolLists()
        {
            pSymbols_Main = new HydraSymbol[12];
            pSymbols_Free = new HydraSymbol[11];
            pSymbols_FreeMini = new HydraSymbol[11];
            int index = 0;
            PhantomRect symbolRect = assetMap_CC.coordLoader.GetRect(8);
            PhantomRect symbolRect_FreeMini = assetMap_CC.coordLoader.GetRect(19);
            // Reel clip rect: x and y from rect 3, width from rect 3's left edge to rect 7's right
            // edge, height of rect 3.
            pRect_Reel = new PhantomRect(
                assetMap_CC.coordLoader.GetRect(3).x,
                assetMap_CC.coordLoader.GetRect(3).y,
                assetMap_CC.coordLoader.GetRect(7).x + assetMap_CC.coordLoader.GetRect(7).w - assetMap_CC.coordLoader.GetRect(3).x,
                assetMap_CC.coordLoader.GetRect(3).h);
            
            for (index = 0; index < 12; ++index)
            {
                HydraSymbol pSlotSymbol_Main = new HydraSymbol(index, assetMap_CC.pAnims_MainSymbols[index], symbolRect.w, symbolRect.h);
                pSlotSymbol_Main.SetSymbolPay(this.mathModel.GetHydraSymbolPays(index));
                this.pSymbols_Main[index] = pSlotSymbol_Main;

                // Free symbols reuse the main animations while FreeMini uses the free animations
                // at the smaller rect; neither gets symbol 11.
                if (index < 11)
                {
                    HydraSymbol pSlotSymbol_Free = new HydraSymbol(index, assetMap_CC.pAnims_MainSymbols[index], symbolRect.w, symbolRect.h);
                    pSlotSymbol_Free.SetSymbolPay(this.mathModel.GetHydraSymbolPays(index));
                    this.pSymbols_Free[index] = pSlotSymbol_Free;

                    HydraSymbol pSlotSymbol_FreeMini = new HydraSymbol(index, assetMap_CC.pAnims_FreeSymbols[index], symbolRect_FreeMini.w, symbolRect_FreeMini.h);
                    pSlotSymbol_FreeMini.SetSymbolPay(this.mathModel.GetHydraSymbolPays(index));
                    this.pSymbols_FreeMini[index] = pSlotSymbol_FreeMini;
                }
            }

            // Main wild: active and paying, with its own composition.
            this.pSymbols_Main[ 0].SetWildBehavior(true, true);
            this.pSymbols_Main[ 0].SetAECompAsSymbolAnimation(assetMap_CC.pAEComp_SYM_WILD);
            //                               ActiveWild  PayingWild
            this.pSymbols_Main[11].SetWildBehavior(      false,      false);
            // Symbol 11 is both bonus and scatter but not wild; other code finds it by index 11.
            this.pSymbols_Main[ 11].SetIsBonusSymbol(true);
            this.pSymbols_Main[ 11].SetIsScatterSymbol(true);
            this.pSymbols_Main[ 11].SetAECompAsSymbolAnimation(assetMap_CC.pAEComp_SYM_BONUS);
            this.pSymbols_Main[ 11].SetRenderBehavior(true, true);
            this.pSymbols_Main[ 1].SetRenderBehavior(true, true);

            //                               ActiveWild  PayingWild
            this.pSymbols_Free[ 0].SetWildBehavior(      true,       true);
            this.pSymbols_Free[ 0].SetAECompAsSymbolAnimation(assetMap_CC.pAEComp_SYM_WILD);
            // The free-set wild keeps its composition but has its animation turned off.
            this.pSymbols_Free[ 0].SetAnimationEnabled(false);

            this.pSymbols_Free[ 1].SetRenderBehavior(true, true);

            //                                   ActiveWild  PayingWild
            this.pSymbols_FreeMini[ 0].SetWildBehavior(      true,       true);
            this.pSymbols_FreeMini[ 1].SetRenderBehavior(true, true);
        }
        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            this.pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_Blade"));
        }
        public override bool CollectablesEnabled()
        {
            return true;
        }
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            // Set 0 uses slot 20. Sets 1 to 10 use the same slot with an extra value of 92.
            int middleLeftSlotID = 20;
            collectableInfo.SetReelSetInfo(0, middleLeftSlotID);

            for (int i = 1; i < 11; ++i)
            {
                collectableInfo.SetReelSetInfo(i, middleLeftSlotID, 92);
            }
        }
        /// <summary>
        /// Creates all eleven reel sets in ID order, so pListReelSets.At(i) is set i everywhere
        /// else. Set 0 is main, set 1 uses the free symbols, and sets 2 to 10 use the mini symbols.
        /// </summary>
        protected override void InitReelSets()
        {

            int[][] paylineShapes = this.pPaylineConfigData.GetPaylineShapes();
            PhantomColor[] paylineColors = this.pPaylineConfigData.GetPaylineColors();
            for (int i = 0; i < 11; ++i)
            {
                HydraSymbol[] symbols = null;
                if (i == 0)
                {
                    symbols = pSymbols_Main;
                }
                else if( i == 1 )
                {
                    symbols = pSymbols_Free;
                }
                else
                {
                    symbols = pSymbols_FreeMini;
                }
                InitReelSet(i, m_iBetPerLine, symbols, paylineShapes, paylineColors, (this.mathModel as CheshireCatHDMathModel).GetReelProbsForSet(i));
            }

            // Only set 0 is active after setup.
            ActivateReelSet(0);
        }
        public override float GetPaylineCycleInterval()
        {
            // Milliseconds per payline in the cycle: 1500 on the main set, 650 on free sets, and 5
            // with insta spins.
            if (!bInstaSpinsEnabled)
            {
                if (GetAppropriateReelSet() == 0)
                {
                    return 1500.0f;
                }
                return 650.0f;
            }
            return 5f;
        }
        /// <summary>
        /// Builds one reel set, inactive and hidden, with a reel per reelProbs row, reel rects from
        /// GetRectForReelWithSetID and a payline renderer from GetPaylineRenderer. Each reel
        /// landing calls HandleReelLandedEvent, which drives the stop cascade.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int i;
            int iReelCount = reelProbs.Length;
            HydraReelSet pReelSet = new HydraReelSet(ShowAsCash);
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.SetReelSetID(iSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            // The main set cycles paylines at a variable rate; free sets use a constant one.
            if (iSetID == 0)
            {
                pReelSet.SetUseConstantPaylineCycleRate(false);
            }
            else
            {
                pReelSet.SetUseConstantPaylineCycleRate(true);
            }
            pReelSet.AttachPaylineRenderer(GetPaylineRenderer(iSetID));
            pReelSet.SetIsActive(false);
            pReelSet.SetIsVisible(false);
            pReelSet.SetDoBroadcastLineInfo(false);
            for (i = 0; i < iReelCount; ++i)
            {
                HydraSlotReel pReel = new HydraSlotReel(
                    i,
                    symbols,
                    reelProbs[i],
                    4,
                    GetRectForReelWithSetID(iSetID, i),
                    true);
                // 0, 1, 2, 4 and 7 are the first IDs of each range in ActivateReelSet, so among
                // sets spinning together only the lowest one plays the reel stop sound.
                if (iSetID == 0 || iSetID == 1 || iSetID == 2 || iSetID == 4 || iSetID == 7)
                {
                    pReel.SetReelStopSound(pAssetMap_Blade.pSample_ReelStop);
                }
                pReel.SetRenderSymbolsOrder(false);
                pReel.SetUseDirectSymbolSizeOption(true);
                pReelSet.Add(pReel);
            }
            pReelSet.Init();
            this.pListReelSets.Add(pReelSet);
        }
        /// <summary>
        /// Maps a set and reel to its coordinate rect: each set has five consecutive rect IDs
        /// starting at 3, 14, 25, 36, 47, 58, 69 or 80. Sets 5 and 9 share rects, and sets 6 and 10
        /// share rects; a reel ID above 4 leaves the ID at -1.
        /// </summary>
        protected PhantomRect GetRectForReelWithSetID(int iSetID, int iReelID)
        {
            int iRectID = -1;
            if (iSetID == 0 || iSetID == 1)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 3;
                        break;
                    case 1:
                        iRectID = 4;
                        break;
                    case 2:
                        iRectID = 5;
                        break;
                    case 3:
                        iRectID = 6;
                        break;
                    case 4:
                        iRectID = 7;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 2)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 14;
                        break;
                    case 1:
                        iRectID = 15;
                        break;
                    case 2:
                        iRectID = 16;
                        break;
                    case 3:
                        iRectID = 17;
                        break;
                    case 4:
                        iRectID = 18;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 3)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 25;
                        break;
                    case 1:
                        iRectID = 26;
                        break;
                    case 2:
                        iRectID = 27;
                        break;
                    case 3:
                        iRectID = 28;
                        break;
                    case 4:
                        iRectID = 29;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 4)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 36;
                        break;
                    case 1:
                        iRectID = 37;
                        break;
                    case 2:
                        iRectID = 38;
                        break;
                    case 3:
                        iRectID = 39;
                        break;
                    case 4:
                        iRectID = 40;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 5 || iSetID == 9)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 47;
                        break;
                    case 1:
                        iRectID = 48;
                        break;
                    case 2:
                        iRectID = 49;
                        break;
                    case 3:
                        iRectID = 50;
                        break;
                    case 4:
                        iRectID = 51;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 6 || iSetID == 10)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 58;
                        break;
                    case 1:
                        iRectID = 59;
                        break;
                    case 2:
                        iRectID = 60;
                        break;
                    case 3:
                        iRectID = 61;
                        break;
                    case 4:
                        iRectID = 62;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 7)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 69;
                        break;
                    case 1:
                        iRectID = 70;
                        break;
                    case 2:
                        iRectID = 71;
                        break;
                    case 3:
                        iRectID = 72;
                        break;
                    case 4:
                        iRectID = 73;
                        break;
                    default:
                        break;
                }
            }
            else if (iSetID == 8)
            {
                switch (iReelID)
                {
                    case 0:
                        iRectID = 80;
                        break;
                    case 1:
                        iRectID = 81;
                        break;
                    case 2:
                        iRectID = 82;
                        break;
                    case 3:
                        iRectID = 83;
                        break;
                    case 4:
                        iRectID = 84;
                        break;
                    default:
                        break;
                }
            }


            PhantomRect reelRect = assetMap_CC.coordLoader.GetRect(iRectID);

            // The two full-size sets are pulled in by the same amount at top and bottom: y moves
            // down 1000/576000 and the height shrinks by twice that.
            if (iSetID == 0 || iSetID == 1)
            {
                reelRect.y += (1000.0f / 576000.0f);
                reelRect.h -= (2000.0f / 576000.0f);
            }

            return reelRect;
        }
        /// <summary>
        /// Landing reel n stops reel n+1 after 100 ms, so the reels stop in left-to-right order;
        /// the last reel (4) stops nothing.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            if (iReelID < 4)
            {
                pListReelSets.At(iSetID).StopReel(iReelID + 1, 100.0f);
            }
            // The hit animation and sound play only when the spin could still reach three bonus
            // symbols and this reel has at least one.
            if (IsBonusPossible(iSetID, iReelID) && GetNumberOfBonusSymbolsOnReel(iSetID, iReelID) > 0)
            {
                PlaySymbolHitAnimation(iSetID, iReelID);
                pSamples_BonusTrigs[iBonusTrigCounter].Play();
                iBonusTrigCounter++;
            }
        }
        private void PlaySymbolHitAnimation(int iSetID, int iReelID)
        {
            HydraSymbol[] pSymbols = pListReelSets.At(iSetID).GetReel(iReelID).slotSymbols;
            // Only the inner rows are checked: index 0 and the last index of slotSymbols are
            // skipped.
            for (int i = 1; i < pSymbols.Length - 1; ++i)
            {
                if (pSymbols[i].GetIndex() == 11)
                {
                    HydraSymbol pSlotSymbol = pSymbols[i];
                    // The symbol is hidden while its hit sprite plays in its place;
                    // ResetBonusLandingAnim makes it visible again.
                    pSlotSymbol.SetVisibility(false);
                    PhantomSprite pSprite_SymbolBonusHit = new PhantomSprite();
                    pSprite_SymbolBonusHit.CreateFromAnimatingAEComposition(assetMap_CC.pAEComp_SYM_BONUS_HIT.Clone());
                    pSprite_SymbolBonusHit.SetFadeLevel(1.0f);
                    pSprite_SymbolBonusHit.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + fBonusLandingDelay);
                    pList_Landing_Symbols.Add(pSlotSymbol);
                    pList_Landing_Sprites.Add(pSprite_SymbolBonusHit);
                }
            }
        }
        private bool IsBonusPossible(int iReelSetID, int iReelID)
        {
            bool bReturnValue = false;
            int reelNum = 0;
            // Counts bonus symbols on the reels before this one.
            for (int i = 0; i < iReelID; ++i)
            {
                reelNum += GetNumberOfSymbolsOnReel(iReelSetID, i, 11);
            }
            if (reelNum >= GetNumberOfBonusSymbolsNeededOnPreviousReels(iReelID))
            {
                bReturnValue = true;
            }
            return bReturnValue;
        }
        private int GetNumberOfBonusSymbolsNeededOnPreviousReels(int iReelID)
        {
            int numRequired = 0;
            // Assumes each reel from this one to the last can add one bonus symbol: need = max(3 -
            // (5 - reel), 0). Reels 0 to 2 need 0, reel 3 needs 1 and reel 4 needs 2.
            numRequired = Math.Max(GetNumberOfBonusSymbolsToTriggerFreeSpins() - (5 - iReelID), 0);
            return numRequired;
        }
        private int GetNumberOfBonusSymbolsToTriggerFreeSpins()
        {
            return 3;
        }
        /// <summary>
        /// Runs before each spin: clears the winstack, trigger count and guarantee flag, and picks
        /// the first-reel spin time of 1500 ms for the first free spin or 500 ms otherwise.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            pNewWinstack.Reset();
            iBonusTrigCounter = 0;
            bUseBonusGuarantee = false;
            if (bIsBonusFirstSpin)
            {
                bIsBonusFirstSpin = false;
                fFirstReelSpinDuration = 1500.0f;
            }
            else
            {
                fFirstReelSpinDuration = 500.0f;
            }
            ResetBonusLandingAnim();
            base.ResetSpinBasedVariables();
        }
        private void ResetBonusLandingAnim()
        {
            // Restores every hidden bonus symbol before both parallel lists are emptied; this also
            // runs as the landing-buffer timer callback.
            for (int i = 0; i < pList_Landing_Symbols.Size(); ++i)
            {
                pList_Landing_Symbols.At(i).SetVisibility(true);
            }
            pList_Landing_Symbols.Clear();
            pList_Landing_Sprites.Clear();
        }
        protected override void InitCoords()
        {
            base.InitCoords();
            PhantomRect rectLogo = assetMap_CC.coordLoader.GetRect(2);
            // Entry 0 is the logo rect; entry 1 is a zero-height rect on the logo's bottom edge.
            pList_HydraBladeCoords[0] = rectLogo.Clone();
            rectLogo.y = rectLogo.y + rectLogo.h;
            rectLogo.h = 0.0f;
            pList_HydraBladeCoords[1] = rectLogo.Clone();
            // Runs after the coordinate entries are written.
            InitScalingVariables();
        }
        private HydraPaylineRenderer GetPaylineRenderer(int iSetID)
        {
            if (iSetID == 0)
            {
                // The main set's renderer uses 600 where the free sets use 260, a dynamic cycle
                // rate, and custom shadows for symbol 1 and the bonus symbol.
                HydraPaylineRenderer pRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), 600.0f, pPoint_ReelframeMinCenter, assetMap_CC.pTexture_Shadow, null, null, GetMaxShadowOffset());
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetShouldAllClonedSymbolsAnimate(true);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetUsesDynamicCycleRate(true);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetCustomShadowTextureForSymbol(pSymbols_Main[ 1 ], assetMap_CC.pTexture_ShadowCat);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetCustomShadowTextureForSymbol(pSymbols_Main[11], assetMap_CC.pTexture_ShadowBonus);
                return pRenderer;
            }
            else if (iSetID == 1)
            {
                HydraPaylineRenderer pRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), 260.0f, pPoint_ReelframeMinCenter, assetMap_CC.pTexture_Shadow, null, null, GetMaxShadowOffset());
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetShouldAllClonedSymbolsAnimate(true);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetUsesDynamicCycleRate(false);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetCustomShadowTextureForSymbol(pSymbols_Free[1], assetMap_CC.pTexture_ShadowCat);
                return pRenderer;
            }
            else
            {
                // Mini sets use the small shadow textures to match their smaller symbols.
                HydraPaylineRenderer pRenderer = new HydraSymbolScalingPaylineRenderer(GetGlobalReelframeScale, null, GetWinningSymbolMaxScale(), 260.0f, pPoint_ReelframeMinCenter, assetMap_CC.pTexture_Shadow_Small, null, null, GetMaxShadowOffset());
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetShouldAllClonedSymbolsAnimate(true);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetUsesDynamicCycleRate(false);
                ((HydraSymbolScalingPaylineRenderer)pRenderer).SetCustomShadowTextureForSymbol(pSymbols_FreeMini[1], assetMap_CC.pTexture_ShadowCat_Small);
                return pRenderer;
            }
        }
        private PhantomPoint GetMaxShadowOffset()
        {
            return new PhantomPoint(0.0f, 0.0f);
        }
        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("CheshireCatHD");
        }
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            // Same span as pRect_Reel, widened by 1/1024 on each side.
            PhantomRect rectPaychart = new PhantomRect(
                assetMap_CC.coordLoader.GetRect(3).x - (1.0f / 1024.0f),
                assetMap_CC.coordLoader.GetRect(3).y,
                assetMap_CC.coordLoader.GetRect(7).x + assetMap_CC.coordLoader.GetRect(7).w - assetMap_CC.coordLoader.GetRect(3).x + (2.0f / 1024.0f),
                assetMap_CC.coordLoader.GetRect(3).h);
            m_pPaychartObject.SetPayglassDrawRect(rectPaychart);
            m_pPaychartObject.SetPaychartOpenSound(null);
        }
        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
            pNewWinstack.Reset();
        }
        #region Paychart Callback Functions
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
        #endregion
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine showWinLineEvent = e as SlotEventShowWinningLine;
            WinningLineInfo pInfo = showWinLineEvent.winningLines.At(showWinLineEvent.currentShowingIndex);
            HydraSymbol pSlotSymbol = pInfo.GetSymbolsInPayline().At(0);
            // The guarantee badge on the winstack shows only while the shown line starts with a
            // bonus symbol and the guarantee applied this round.
            if (pSlotSymbol.IsBonusSymbol() && bUseBonusGuarantee)
            {
                pSprite_BonusGuarantee_WinStack.SetFadeLevel(1.0f);
            }
        }
        public override void ClearWinningLines()
        {
            // Hides the guarantee badge if any current winning line on set 0 starts with a bonus
            // symbol, and only then clears the lines.
            PhantomArrayList<WinningLineInfo> pDisplayList = pListReelSets.At(0).GetCurrentWinningLines();
            for (int i = 0; i < pDisplayList.Size(); ++i)
            {
                WinningLineInfo pInfo = pDisplayList.At(i);
                HydraSymbol pSlotSymbol = pInfo.GetSymbolsInPayline().At(0);
                if (pSlotSymbol.IsBonusSymbol() && bUseBonusGuarantee)
                {
                    pSprite_BonusGuarantee_WinStack.SetFadeLevel(0.0f);
                }
            }
            base.ClearWinningLines();
        }
        public override void InitCelebrations()
        {
            pSlotCelebrationManager = new CheshireCatHDSlotCelebrations(ShowAsCash, bCountupFreeSpinsInstantly);
            // Free-spin music is the looping sample; the intro loop and ending sample are played
            // by the transition methods here.
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_CC.pSample_CheshireMusicLoop);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBangups(pAssetMap_Blade.pSamples_BladeBangUps);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetStingers(pAssetMap_Blade.pSamples_BladeStingers);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_CoinSpray, 3);
            pSlotCelebrationManager.AddMainParticleSystem(pAssetMap_Blade.pParticle_Jewels, 4);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetUsingWinMeter(true);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinBeams(pAssetMap_Blade.pParticle_BladeHoG);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinFaderSprite(assetMap_HydraBase.pTexture_coloredBox, 0.75f);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).SetBigWinFont(pAssetMap_Blade.pFont_BigWinFont, pList_HydraBladeCoords[17]);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).InitBigWinMeterGlowAndFlash(pAssetMap_Blade.pParticle_BladeWinMeter);
            ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).AddBigWinMeterBackgroundTextureAndCountupRect(pAssetMap_Blade.pTexture_BigWinMeter, pList_HydraBladeCoords[16], pList_HydraBladeCoords[17]);
            PhantomSample[] pCoinSamples = pAssetMap_Blade.pSample_Coins;
            (pSlotCelebrationManager as HydraBladeSlotCelebrationsHD).SetBigWinSounds(pCoinSamples[0], pCoinSamples[1], pCoinSamples[2]);
        }
        protected override PhantomSprite GetGlobalReelframeScalingSprite()
        {
            return this.spriteReelPlate;
        }
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // The winstack is created here, after assets load, so anything that calls Reset on it
            // (ResetSpinBasedVariables, HandleOpenPaycharts) can run only after this method.
            pNewWinstack = new NewWinstack(assetMap_CC, ShowAsCash);
            pNewWinstack.MiniSymbolScale = 1.0f;
            for (int i = 0; i < 11; ++i)
            {
                pNewWinstack.AddSpriteReplacementForMiniSymbol(i, pSprites_MiniSymbol[i]);    
            }
            // Bonus symbol 11 has no mini sprite; it shows its composition at 0.30 scale instead.
            pNewWinstack.AddSymbolUsesAECompForMiniSymbol(11, true);
            pNewWinstack.AddScaleOverrideForSymbolIndex(11, 0.30f);
            pNewWinstack.BonusPaylineSymbolSearch = new SymbolsInPaylineSearch();
            pNewWinstack.Reset();

            // Copies the first five blade trigger sounds, one for each count of bonus reels in
            // HandleReelLandedEvent.
            pSamples_BonusTrigs[0] = pAssetMap_Blade.pSamples_BladeBonusTrigs[0];
            pSamples_BonusTrigs[1] = pAssetMap_Blade.pSamples_BladeBonusTrigs[1];
            pSamples_BonusTrigs[2] = pAssetMap_Blade.pSamples_BladeBonusTrigs[2];
            pSamples_BonusTrigs[3] = pAssetMap_Blade.pSamples_BladeBonusTrigs[3];
            pSamples_BonusTrigs[4] = pAssetMap_Blade.pSamples_BladeBonusTrigs[4];
        }
        public override void UpdateGame()
        {
            base.UpdateGame();
            // These timer sprites are never drawn, but must be updated each frame for their queued
            // dummy actions and sounds to advance.
            pSprite_DummyTimer.Update();
            sprite_FSUpdateTimer.Update();
            pSprite_SoundTimer.Update();
        }
        /// <summary>
        /// Draw order from back to front: background, winstack, logo banner, the two reel frames
        /// and the guarantee badge, then the base layer with the reels.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            pSprite_Background.Update();
            pSprite_Background.Draw();

            pNewWinstack.Update();
            pNewWinstack.Draw();
            pSprite_LogoBanner.Update();
            pSprite_LogoBanner.Draw();
            pSprite_ReelFrame_BG.Update();
            pSprite_ReelFrame_BG.Draw();
            pSprite_ReelFrame_FS.Update();
            pSprite_ReelFrame_FS.Draw();
            this.pSprite_BonusGuarantee_WinStack.Update();
            this.pSprite_BonusGuarantee_WinStack.Draw();

            base.RenderReelPlateLayer();
        }
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            // Parallel lists are drawn only when their sizes match. Each hit sprite copies its
            // symbol's transform and position each frame and is clipped to the reel area.
            if (pList_Landing_Symbols.Size() == pList_Landing_Sprites.Size())
            {
                for (int i = 0; i < pList_Landing_Symbols.Size(); ++i)
                {
                    pList_Landing_Sprites.At(i).SetRenderTransform(pList_Landing_Symbols.At(i).GetRenderTransform());
                    pList_Landing_Sprites.At(i).SetMidPosition(pList_Landing_Symbols.At(i).GetMidPosition());
                    DrawUtils.SetClipRect(pRect_Reel);
                    pList_Landing_Sprites.At(i).Update();
                    pList_Landing_Sprites.At(i).Draw();
                    DrawUtils.UnSetClipRect();
                }
            }
            // The wheels are updated here, but they are drawn through the sprites placed in the
            // intro composition.
            pWheel_Inner.Update();
            pWheel_Outer.Update();
        }
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            pSprite_WheelAnim.Update();
            pSprite_WheelAnim.Draw();
            pSprite_AnticipationWheel.Update();
            pSprite_AnticipationWheel.Draw();
            pSprite_HighlightWheel.Update();
            pSprite_HighlightWheel.Draw();
            pSprite_PointerWheel.Update();
            pSprite_PointerWheel.Draw();
            pSprite_SparkWheel.Update();
            pSprite_SparkWheel.Draw();
            pSprite_CenterWheel.Update();
            pSprite_CenterWheel.Draw();
            pSprite_FaceWheel.Update();
            pSprite_FaceWheel.Draw();
            pSprite_TransitionAnim.Update();
            pSprite_TransitionAnim.Draw();
            pSprite_TransitionBurst.Update();
            pSprite_TransitionBurst.Draw();
            pSprite_BonusGuarantee.Update();
            pSprite_BonusGuarantee.Draw();
        }
        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            pSprite_BonusTriggered.Update();
            pSprite_BonusTriggered.Draw();
            pSprite_FreeSpinsAwardedText.Update();
            pSprite_FreeSpinsAwardedText.Draw();
            pSprite_FreeSpinsAwardedCount.Update();
            pSprite_FreeSpinsAwardedCount.Draw();
            pSprite_TouchToStartBonus.Update();
            pSprite_TouchToStartBonus.Draw();
        }
        /// <summary>
        /// Enters free-spin presentation: the winstack is disabled and faded out. With two sets the
        /// logo banner shows; with any other count the winstack's logo is faded in.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            ResetPaylineRenderer();
            pNewWinstack.Enabled = false;
            pNewWinstack.Fade(false, 1.0f);
            if (iNumOfArray != 2)
            {
                pNewWinstack.FadeLogo(true, 0.0f);
            }
            else
            {
                pSprite_LogoBanner.SetFadeLevel(1.0f);
            }
        }
        /// <summary>
        /// Returns to main presentation: restores the winstack and the regular frame, hides the
        /// free-spin frame, and makes only set 0 active.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            ResetPaylineRenderer();
            ClearFreeSpinWinOffset();
            pNewWinstack.Enabled = true;
            pNewWinstack.Fade(true, 1.0f);
            pNewWinstack.FadeLogo(false, 0.0f);
            pSprite_LogoBanner.SetFadeLevel(0.0f);
            pSprite_ReelFrame_BG.SetFadeLevel(1.0f);
            pSprite_ReelFrame_FS.SetFadeLevel(0.0f);
            ActivateReelSet(0);

        }
        /// <summary>
        /// Activates the sets whose IDs lie in the range for iSetArrayID: 0 gives set 0, and 1 to 4
        /// give the iSet_ArrayNEnums ranges. For example, 3 activates sets 4, 5 and 6.
        /// </summary>
        private void ActivateReelSet(int iSetArrayID)
        {
            int[] pActiveSetIndices = new int[0];
            switch (iSetArrayID)
            {
                case 0:
                    pActiveSetIndices = new int[2] { 0, 0 }; break;
                case 1:
                    pActiveSetIndices = iSet_Array1Enums; break;
                case 2:
                    pActiveSetIndices = iSet_Array2Enums; break;
                case 3:
                    pActiveSetIndices = iSet_Array3Enums; break;
                case 4:
                    pActiveSetIndices = iSet_Array4Enums; break;
                default: break;

            }
            for (int i = 0; i < 11; ++i)
            {
                // Active sets also broadcast line info; set 0 is shown or hidden with its active
                // state.
                bool bSetActive = (i >= pActiveSetIndices[0] && i <= pActiveSetIndices[1]);
                HydraReelSet pActiveSet = pListReelSets.At(i);
                pActiveSet.SetIsActive(bSetActive);
                pActiveSet.SetIsVisible(bSetActive);
                pActiveSet.SetDoBroadcastLineInfo(bSetActive);
                // Every set but 0 stays hidden even when active, so SetActiveReelToVisible can
                // reveal active sets later; their reels are randomized for that reveal.
                if (i != 0)
                {
                    pActiveSet.SetIsVisible(false);
                    pActiveSet.RandomizeReels();
                }
            }

        }
        private void ResetPaylineRenderer()
        {
            ((HydraSymbolScalingPaylineRenderer)pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer()).Reset();
        }
        /// <summary>
        /// Insta-spin state goes to every set, but only active sets spin, all with the same
        /// first-reel duration.
        /// </summary>
        public override void SpinActiveReels()
        {
            for (int i = 0; i < pListReelSets.Size(); ++i)
            {
                pListReelSets.At(i).m_bInstaSpinsEnabled = bInstaSpinsEnabled;
                if (pListReelSets.At(i).GetIsActive())
                {
                    pListReelSets.At(i).SpinAllReels(fFirstReelSpinDuration, this.mathModel);
                }
            }
            RecordSlotAnalyticsThisSpin();

        }
        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout)
        {
            // Scatter payouts are always passed as off; the scatter pay is paid through the
            // trans-in bonus and iFreeSpinWinOffset.
            base.SetSlotToPayout(bDoPaylinePayouts, false, bDoBonusOnlyPayout);
        }
        /// <summary>
        /// Totals symbolType on reels 0 to iReelID-1 of the current set; passing 5 counts the whole
        /// five-reel window.
        /// </summary>
        protected int GetNumberOfSymbolsOnReels(int iReelID, int symbolType)
        {
            int total = 0;
            for (int i = 0; i < iReelID; ++i)
            {
                if (GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), i, symbolType) > 0)
                {
                    total += GetNumberOfSymbolsOnReel(GetAppropriateReelSet(), i, symbolType);
                }
            }
            return total;
        }
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Any bonus hit this spin queues the landing buffer (ID 0) first, so the hit
            // animations finish before anything else.
            if (iBonusTrigCounter > 0)
            {
                AddSymbolLandingAnimationBufferToQueue(theQueue);
            }
            // Outside free spins, three or more bonus symbols queue the scatter trans-in (ID 93)
            // and then the free spins.
            if (!IsDoingFreeSpins && GetNumberOfSymbolsOnReels( 5, 11) > 2)
            {
                AddTransInBonusToQueue(theQueue);
                AddFreeSpinsBonusToQueue(theQueue);

            }
        }
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Leaves free-spin mode only when the spins have run out and no retrigger happened.
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !bHasRetriggered)
            {
                AddTransOutBonusToQueue(theQueue);//completely out
            }
        }
        /// <summary>
        /// 3, 4 or 5 bonus symbols award 5, 10 or 20 spins. Counts above 5, possible since one
        /// reel can hold several bonus symbols, also award 20. Any lower count gives 0.
        /// </summary>
        protected override int GetNumberOfFreeSpinsAwarded()
        {
            // For example, bonus symbols on reels 0, 2 and 4 give a count of 3, so 5 spins are
            // awarded.
            int bonusSymbolCount = GetTotalNumberOfBonusSymbolsOnReels(GetAppropriateReelSet());
            if (bonusSymbolCount == 3)
            {
                return 5;
            }
            else if (bonusSymbolCount == 4)
            {
                return 10;
            }
            else if (bonusSymbolCount >= 5)
            {
                return 20;
            }
            else
            {
                return 0;
            }
        }
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 1.0f;
        }
        protected override float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            return 1.0f;
        }
        protected override float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            return 1.0f;
        }
        /// <summary>
        /// Bonus ID 0 is checked by InitBonus and UpdateBonus to run the landing animation wait.
        /// </summary>
        private void AddSymbolLandingAnimationBufferToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation newBonus = new BonusInformation();
            newBonus.bHideHUDItems = false;
            newBonus.bNeedsToShowPaylineInfo = false;
            newBonus.bNeedToShowTriggeredText = true;
            newBonus.eTaskType = BonusRoundTasks.BONUS;
            newBonus.iUniqueID = 0;
            newBonus.fTimeToShowTriggered = 1.0f;
            newBonus.fTimeToTransitionOutOf = 1.0f;
            newBonus.m_bUsePayoutTaskQueue = false;
            newBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(newBonus, theQueue);
        }
        /// <summary>
        /// Queues the scatter bonus (ID 93) with a nested bonus (ID 97) in its task queue. Line
        /// info is shown only when the scatter pays something.
        /// </summary>
        protected override void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            //Scatter Stuff
            BonusInformation newBonusScatter = new BonusInformation();
            newBonusScatter.bHideHUDItems = false;
            newBonusScatter.bNeedsToShowPaylineInfo = (GetScatterPayAmount() > 0);
            newBonusScatter.bNeedToShowTriggeredText = false;
            newBonusScatter.eTaskType = BonusRoundTasks.BONUS;
            newBonusScatter.iUniqueID = 93;
            newBonusScatter.fTimeToShowTriggered = 1500.0f;
            newBonusScatter.fTimeToTransitionOutOf = 10.0f;
            newBonusScatter.m_bUsePayoutTaskQueue = false;
            newBonusScatter.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            //Include dummy bonusRound for when we move to another frame.
            BonusInformation pDummyFrame = new BonusInformation();
            pDummyFrame.bHideHUDItems = false;
            pDummyFrame.bNeedsToShowPaylineInfo = false;
            pDummyFrame.bNeedToShowTriggeredText = false;
            pDummyFrame.eTaskType = BonusRoundTasks.BONUS;
            pDummyFrame.iUniqueID = 97;
            pDummyFrame.fTimeToShowTriggered = 10.0f;
            pDummyFrame.fTimeToTransitionOutOf = 10.0f;
            pDummyFrame.m_bUsePayoutTaskQueue = false;
            pDummyFrame.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            newBonusScatter.m_TaskQueue.Add(pDummyFrame);

            // The second argument is 0, per the existing comment.
            SetWinningLinesForBonus(newBonusScatter, 0);//Scatter has no winning lines.  Only the FreeSpins bonus, after the scatter should have winning lines

            newBonusScatter.line.creditsWon = GetScatterPayAmount();
            newBonusScatter.line.winningLineType = WinningLineTypes.SCATTER;
            newBonusScatter.line.payboxColor = new PhantomColor(0.98f, 0.0f, 0.482f, 1.0f);
            newBonusScatter.line.text = GetScatterPaidText(GetScatterPayAmount());
            AddBonusToQueue(newBonusScatter, theQueue);
        }
        private string GetScatterPaidText(long credits)
        {
            // Formats the pennies amount for display; whether bet per line is at least 100 is
            // passed as one of the format flags.
            return "Scatter Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100L), false, 1,ShowAsCash);
        }
        public override void InitBonus()
        {
            base.InitBonus();
            if (GetCurrentBonusID() == 0)
            {
                InitLandingAnimBuffer();
            }
        }
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            if (GetCurrentBonusID() == 0)
            {
                UpdateLandingAnimBuffer();
            }
        }
        /// <summary>
        /// Waits the hit animation duration plus the 250 ms start delay (5 ms with insta spins),
        /// then restores the hidden symbols. The dummy action keeps UpdateLandingAnimBuffer waiting
        /// for the same span; with insta spins no action is queued.
        /// </summary>
        private void InitLandingAnimBuffer()
        {
            float curTime = PhantomUtil.PhantomGetTimeMS();
            float fAnimDuration = assetMap_CC.pAEComp_SYM_BONUS_HIT.GetAnimationDuration() + fBonusLandingDelay;
            iTimeIDs[0] = HydraTime.StartTimer( ( this.bInstaSpinsEnabled ? 5f : fAnimDuration), false, iTimeIDs[0], ResetBonusLandingAnim);
            if( !bInstaSpinsEnabled )
            {
                pSprite_DummyTimer.QueueDummyAction(curTime, fAnimDuration);
            }
        }
        /// <summary>
        /// Moves past the landing buffer once the dummy timer has no actions left.
        /// </summary>
        private void UpdateLandingAnimBuffer()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();
            switch (GetCurrentBonusID())
            {
                // For the scatter trigger, hides the winstack, shows its panel, and fades the
                // triggered banner in over 250 ms.
                case 93:
                    //Fade out elements for future frame animation
                    float curTime = PhantomUtil.PhantomGetTimeMS();
                    pNewWinstack.Fade(false, 0.0f);
                    pNewWinstack.FadePanel(true, 0.0f);
                    pSprite_BonusTriggered.QueueFade(curTime, 0.0f, 1.0f, 250.0f);
                    break;
                default:
                    break;
            }
        }
        protected override void TransInClearWinningLines()
        {
        }
        /// <summary>
        /// Sums the credits on the scatter-only paylines that set 0 computes for the current bet,
        /// so the result is 0 when there is no scatter win.
        /// </summary>
        private long GetScatterPayAmount()
        {
            long scatterPayAmount = 0;
            PhantomArrayList<WinningLineInfo> newWinningLinesList = pListReelSets.At(0).GetDummyScatterOnlyPaylines(GetTotalBetAmount(false), m_iBetPerLine, IsDoingFreeSpins);
            for (int i = 0; i < newWinningLinesList.Size(); ++i)
            {
                scatterPayAmount += newWinningLinesList.At(i).creditsWon;
            }
            return scatterPayAmount;
        }
        /// <summary>
        /// Adds the scatter pay to the free-spin offset and times a spoof countup of that offset.
        /// The awarded screen and the dummy timer both wait for the countup duration.
        /// </summary>
        protected override void InitFSTransIn()
        {
            float curTime = PhantomUtil.PhantomGetTimeMS();
            SetBonusGuaranteeOffset(GetScatterPayAmount());
            iFreeSpinWinOffset += GetScatterPayAmount();
            float transInDuration = ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).GetSpoofFreeSpinOffsetCountupDuration(GetTotalBetAmount(true), iFreeSpinWinOffset);
            (pSlotCelebrationManager as CheshireCatHDSlotCelebrations).DoSpoofFreeSpinOffsetCountupWithBigWinAnimations(iFreeSpinWinOffset, GetTotalBetAmount(true), curTime);
            // With a scatter win, the triggered banner fades at once and the winstack shows the
            // winning lines during the countup. With no win, the banner stays until the countup
            // time has passed.
            if (iFreeSpinWinOffset > 0)
            {
                pSprite_BonusTriggered.QueueFade(curTime, 1.0f, 0.0f, 200.0f);
                pNewWinstack.Fade(true, 300.0f);
                pNewWinstack.FadeLogo(false, 0.0f);
                BroadcastWinningLineInfo();
            }
            else
            {
                pSprite_BonusTriggered.QueueFade(curTime + transInDuration, 1.0f, 0.0f, 250.0f);
            }
            iTimeIDs[5] = HydraTime.StartTimer(transInDuration, false, iTimeIDs[5], DisplayFreeSpinAwarded);
            pSprite_DummyTimer.QueueDummyAction(curTime, transInDuration);
        }
        private void BroadcastWinningLineInfo()
        {
            // Starts cycling from index 0 of set 0's current lines and broadcasts the same list.
            PhantomArrayList<WinningLineInfo> pDisplayList = pListReelSets.At(0).GetCurrentWinningLines();
            StartPaylineCycling(0);
            SlotEventDispatcher.Broadcast(new SlotEventShowWinningLine(pDisplayList, 0));
        }
        private void DisplayFreeSpinAwarded()
        {
            pNewWinstack.Enabled = false;
            pNewWinstack.Fade(false, 0.0f);
            pNewWinstack.FadePanel(true, 0.0f);
            float curTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_FreeSpinsAwardedText.QueueFade(curTime, 0.0f, 1.0f, 250.0f);
            // The count shown comes from the bonus symbols still on the current set's reels.
            pSprite_FreeSpinsAwardedCount.SetText("" + GetNumberOfFreeSpinsAwarded());
            pSprite_FreeSpinsAwardedCount.QueueFade(curTime, 0.0f, 1.0f, 250.0f);
            pSprite_TouchToStartBonus.QueueFade(curTime, 0.0f, 1.0f, 250.0f);
        }
        /// <summary>
        /// Two phases. While the countup runs, a click skips straight to the awarded screen and
        /// empties the dummy queue, so the next frame is in the finished phase; lines keep cycling.
        /// Once finished, a click, or insta spins, hides the award texts and moves on.
        /// </summary>
        protected override void UpdateFSTransIn()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                ((HydraBladeSlotCelebrationsHD)pSlotCelebrationManager).StopSpoofFreeSpinOffsetCountup();
                pSlotCelebrationManager.StopCelebrations();
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    float curTime = PhantomUtil.PhantomGetTimeMS();
                    pSprite_FreeSpinsAwardedText.QueueFade(curTime, 1.0f, 0.0f, 250.0f);
                    pSprite_FreeSpinsAwardedCount.QueueFade(curTime, 1.0f, 0.0f, 250.0f);
                    pSprite_TouchToStartBonus.QueueFade(curTime, 1.0f, 0.0f, 250.0f);
                    CheckPayoutStatus();
                }
            }
            else
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    HydraTime.StopTimer(iTimeIDs[5], false);
                    pSprite_BonusTriggered.ClearActionsQueue();
                    pSprite_BonusTriggered.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, 250.0f);
                    DisplayFreeSpinAwarded();
                    pSprite_DummyTimer.ClearActionsQueue();
                }
                // Advances the shown line when its time is up, when every line has been shown, or
                // on every frame with insta spins.
                if (PhantomUtil.PhantomGetTimeMS() - m_fPaylineChangedTimer > m_fPaylineCycleRate || HasShownAllWinningPaylines() || bInstaSpinsEnabled)
                {
                    AdvanceWinningLines();
                    m_fPaylineChangedTimer = PhantomUtil.PhantomGetTimeMS();
                }
                pSlotCelebrationManager.UpdateAccumulator();
            }
        }
        /// <summary>
        /// Plays the wheel intro, spins both wheels when it ends, and schedules the wheel overlays
        /// and the transition to free spins.
        /// </summary>
        protected override void InitFSClickToContinue()
        {
            bIsBonusFirstSpin = true;
            assetMap_CC.pSample_CheshireMusicIntroLoop.Loop();
            if (!bInstaSpinsEnabled)
            {
                pSprite_WheelAnim.SetFadeLevel(1.0f);
                pSprite_WheelAnim.StartAnimation();
                // The wheels start spinning when the intro composition ends (duration D), so the
                // spin begins at fStart + D.
                iTimeIDs[2] = HydraTime.StartTimer(pSprite_WheelAnim.GetAnimatingComposition().GetAnimationDuration(), false, iTimeIDs[2], SpinWheelToRandomWedge);
            }
            else
            {
                SpinWheelToRandomWedge();
            }
            float fStart = PhantomUtil.PhantomGetTimeMS();
            // fEnd = D + 20000 ms, so the orange transition, burst and sounds start 20 s after the
            // spin begins. For example, D = 2000 puts them at fStart + 22000.
            float fEnd = pSprite_WheelAnim.GetAnimatingComposition().GetAnimationDuration() + 20000.0f;
            if (!bInstaSpinsEnabled)
            {
                AnimatingAEComposition pTransitionAnim = assetMap_CC.pAEComp_TRN_Orange.Clone();
                pSprite_TransitionAnim.CreateFromAnimatingAEComposition(pTransitionAnim);
                pSprite_TransitionAnim.SetMidPosition(_CENTER);
                pSprite_TransitionAnim.QueueFade(fStart + fEnd, 0.0f, 1.0f, 1.0f);
                pSprite_TransitionAnim.QueueStartAnimation(fStart + fEnd);
                pSprite_TransitionBurst.QueueFade(fStart + fEnd, 0.0f, 1.0f, 1.0f);
                pSprite_TransitionBurst.QueueStartAnimation(fStart + fEnd);
                pSprite_SoundTimer.QueuePlaySound(fStart + fEnd, assetMap_CC.pSample_WOOSH);
                pSprite_SoundTimer.QueuePlaySound(fStart + fEnd, assetMap_CC.pSample_CYMBAL);
                iTimeIDs[1] = HydraTime.StartTimer(fEnd, false, iTimeIDs[1], pSlotCelebrationManager.StartFreeSpinMusic);
                pSprite_WheelAnim.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                // Overlays appear relative to fEnd: center and face at the wheel spin start,
                // anticipation and pointer 10 s before the end, highlight and spark 5 s before,
                // and all fade out 250 ms after fEnd.
                pSprite_CenterWheel.QueueFade(fStart + fEnd - 20000.0f, 0.0f, 1.0f, 1.0f);
                pSprite_CenterWheel.QueueStartAnimation(fStart + fEnd - 20000.0f);
                pSprite_CenterWheel.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                pSprite_FaceWheel.QueueFade(fStart + fEnd - 20000.0f, 0.0f, 1.0f, 1.0f);
                pSprite_FaceWheel.QueueStartAnimation(fStart + fEnd - 20000.0f);
                pSprite_FaceWheel.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                pSprite_AnticipationWheel.QueueFade(fStart + fEnd - 10000.0f, 0.0f, 1.0f, 1.0f);
                pSprite_AnticipationWheel.QueueStartAnimation(fStart + fEnd - 10000.0f);
                pSprite_AnticipationWheel.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                pSprite_PointerWheel.QueueFade(fStart + fEnd - 10000.0f, 0.0f, 1.0f, 1.0f);
                pSprite_PointerWheel.QueueStartAnimation(fStart + fEnd - 10000.0f);
                pSprite_PointerWheel.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                pSprite_HighlightWheel.QueueFade(fStart + fEnd - 5000.0f, 0.0f, 1.0f, 1.0f);
                pSprite_HighlightWheel.QueueStartAnimation(fStart + fEnd - 5000.0f);
                pSprite_HighlightWheel.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                // The spark wheel is rebuilt each time from a clone, with two new particle sprites
                // in layers 1 and 0, so the sparkles restart each bonus.
                AnimatingAEComposition pSparkWheelTemp = assetMap_CC.pAEComp_SparkWheel.Clone();
                PhantomSprite pSpriteSpark01 = PhantomSpriteFactory.CreateParticleSprite(assetMap_CC.pParticle_WheelSparkle.Clone(), _CENTER, 1f, false, true);
                PhantomSprite pSpriteSpark02 = PhantomSpriteFactory.CreateParticleSprite(assetMap_CC.pParticle_WheelSparkle.Clone(), _CENTER, 1f, false, true);
                pSparkWheelTemp.ReplaceLayerWithPhantomSprite(1, pSpriteSpark01);
                pSparkWheelTemp.ReplaceLayerWithPhantomSprite(0, pSpriteSpark02);
                pSprite_SparkWheel = PhantomSpriteFactory.CreateAnimatingAECompSprite(pSparkWheelTemp, _CENTER, 1.0f);
                pSprite_SparkWheel.QueueFade(fStart + fEnd - 5000.0f, 0.0f, 1.0f, 1.0f);
                pSprite_SparkWheel.QueueStartAnimation(fStart + fEnd - 5000.0f);
                pSprite_SparkWheel.QueueFade(fStart + fEnd + 250.0f, 1.0f, 0.0f, 1.0f);
                pSpriteSpark01.QueueStartAnimation(fStart + fEnd - 5000.0f);
                pSpriteSpark02.QueueStartAnimation(fStart + fEnd - 5000.0f);
                // Gates UpdateFSClickToContinue until 500 ms before the transition ends. With
                // insta spins nothing is queued here.
                sprite_FSUpdateTimer.QueueDummyAction(fStart, fEnd + pSprite_TransitionAnim.GetAnimatingComposition().GetAnimationDuration() - 500.0f);
            }
        }
        /// <summary>
        /// Asks the math model for both wedge stops (cheat values can set them), spins each wheel
        /// to its wedge, and stores the inner wedge's value as iNumOfArray.
        /// </summary>
        private void SpinWheelToRandomWedge()
        {
            int iFirstWheelTargetWegde = (this.mathModel as CheshireCatHDMathModel).GetWheelStopForArrayCount();
            int iSecondWheelTargetWegde = (this.mathModel as CheshireCatHDMathModel).GetWheelStopForWildState();
            pWheel_Inner.SpinToWedgeID(iFirstWheelTargetWegde);
            pWheel_Outer.SpinToWedgeID(iSecondWheelTargetWegde);
            iNumOfArray = pWheel_Inner.GetWedgeValueAtID(iFirstWheelTargetWegde);
            if (!bInstaSpinsEnabled)
            {
                pSprite_ReelFrame_BG.SetFadeLevel(0.0f);
                // Frames are chosen by set count: value v uses pAEComp_FSFrames[v - 1], so it
                // assumes the value is at least 1. The frame starts 250 ms before the transition
                // ends.
                pSprite_ReelFrame_FS = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_CC.pAEComp_FSFrames[iNumOfArray - 1], _CENTER, 1.0f);
                pSprite_ReelFrame_FS.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS() + 20000.0f + pSprite_TransitionAnim.GetAnimatingComposition().GetAnimationDuration() - 250.0f);
            }
        }
        /// <summary>
        /// Reveals only the lowest-ID set that is active but still hidden; each call reveals one
        /// more set in ID order.
        /// </summary>
        private void SetActiveReelToVisible()
        {
            for (int i = 0; i < 11; ++i)
            {
                HydraReelSet pSet = pListReelSets.At(i);
                if (pSet.GetIsActive() && !pSet.GetIsVisible())
                {
                    pSet.SetIsVisible(true);
                    return;
                }
            }
        }
        protected override void UpdateFSClickToContinue()
        {
            // The first reveal comes 300 ms after with a single set and 700 ms otherwise, then one
            // more set every 200 ms. For example, three sets reveal at 700, 900 and 1100 ms.
            float fSetReelTimer = (iNumOfArray == 1) ? 300.0f : 700.0f;
            if (sprite_FSUpdateTimer.ActionsComplete())
            {
                // Sets are activated here, before any reveal runs, so each reveal finds an active
                // hidden set to show.
                ActivateReelSet(iNumOfArray);
                for (int i = 0; i < iNumOfArray; ++i)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        // Restarting the timer created in InitPreAssetVariables fires
                        // SetActiveReelToVisible after the delay; with insta spins each set is
                        // revealed at once.
                        HydraTime.StartTimer(fSetReelTimer + (i * 200.0f), false, iTimerID_ArrayReelSetIDs[i]);
                    }
                    else
                    {
                        SetActiveReelToVisible();
                    }

                }
                pSprite_SparkWheel.StopAnimation();
                assetMap_CC.pSample_CheshireMusicIntroLoop.Stop();
                CheckPayoutStatus();
            }
        }
        /// <summary>
        /// Plays the exit transition, then restores normal spins 500 ms later (at once with insta
        /// spins). The guarantee flag and win offset are applied first.
        /// </summary>
        protected override void InitFSTransOut()
        {
            float curTime = PhantomUtil.PhantomGetTimeMS();
            float fFrameChangeOnScreenDuration = assetMap_CC.pAEComp_TRN_Orange.GetAnimationDuration();
            // The check runs before the offset is added. For example, total bet 40, a win of 200
            // and an offset of 50 give 250 < 400, so the guarantee applies.
            bUseBonusGuarantee = (m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10L * GetTotalBetAmount(false));
            m_i64FreeSpinWinAmount += iFreeSpinWinOffset;
            AnimatingAEComposition pTransitionAnim = assetMap_CC.pAEComp_TRN_Orange.Clone();
            pSprite_TransitionAnim.CreateFromAnimatingAEComposition(pTransitionAnim);
            pSprite_TransitionAnim.SetMidPosition(_CENTER);
            pSprite_TransitionAnim.QueueFade(curTime, 0.0f, 1.0f, 1.0f);
            pSprite_TransitionAnim.QueueStartAnimation(curTime);
            pSprite_TransitionBurst.QueueFade(curTime, 0.0f, 1.0f, 1.0f);
            pSprite_TransitionBurst.QueueStartAnimation(curTime);
            if (!bInstaSpinsEnabled)
            {
                iTimeIDs[3] = HydraTime.StartTimer(500, false, iTimeIDs[3], CalibrateNormalSpins);
            }
            else
            {
                CalibrateNormalSpins();
            }
            pSlotCelebrationManager.StopFreeSpinMusic(0f);
            if (!bInstaSpinsEnabled)
            {
                pSprite_SoundTimer.QueuePlaySound(curTime, assetMap_CC.pSample_WOOSH);
                pSprite_SoundTimer.QueuePlaySound(curTime, assetMap_CC.pSample_CYMBAL);
                pSprite_SoundTimer.QueuePlaySound(curTime, assetMap_CC.pSample_CheshireMusicEnding);
                // The dummy action waits the transition length; with insta spins none is queued.
                pSprite_DummyTimer.QueueDummyAction(curTime, fFrameChangeOnScreenDuration);
            }
        }
        protected override void UpdateFSTransOut()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                // The guarantee banner fades in over 100 ms with a bell, stays for 3000 ms, then
                // fades out.
                if (bUseBonusGuarantee)
                {
                    float curTime = PhantomUtil.PhantomGetTimeMS();
                    pSprite_BonusGuarantee.QueueFade(curTime, 0.0f, 1.0f, 100.0f);
                    assetMap_CC.pSample_BoxingBell.Play();
                    curTime += 3000.0f;
                    pSprite_BonusGuarantee.QueueFade(curTime, 1.0f, 0.0f, 100.0f);
                }
                // Takes the scatter lines off set 0's list before payout continues.
                PhantomArrayList<WinningLineInfo> pDisplayList = pListReelSets.At(0).GetCurrentWinningLines();
                for (int i = 0; i < pDisplayList.Count; ++i)
                {
                    WinningLineInfo pInfo = pDisplayList.At(i);
                    if (pInfo.winningLineType == WinningLineTypes.SCATTER)
                    {
                        pListReelSets.At(0).GetCurrentWinningLines().Remove(pInfo);
                    }

                }
                CheckPayoutStatus();

            }
        }
        /// <summary>
        /// Builds the free-spin bonus line on set 0, topped up to the guarantee, and marks every
        /// bonus symbol in the scanned window as its winning symbols.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            WinningLineInfo freeSpinPayline = new WinningLineInfo();
            PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
            // Top-up: the win is raised so that win plus offset equals ten times the bet. For
            // example, bet 40, win 150 and offset 50 give 200 < 400, so the win becomes 400 - 50 =
            // 350.
            if (this.m_i64FreeSpinWinAmount + i64BonusGuaranteeOffset < 10L * GetTotalBetAmount(false))
            {
                this.m_i64FreeSpinWinAmount = 10L * GetTotalBetAmount(false) - i64BonusGuaranteeOffset;
            }
            freeSpinPayline.creditsWon = this.m_i64FreeSpinWinAmount;
            freeSpinPayline.text = GetFreeSpinsPaidText(freeSpinPayline.creditsWon);
            freeSpinPayline.winningLineType = WinningLineTypes.BONUS;
            int numSymbolsWinning = 0;
            // Scans reels 0 to 4 and rows 1 to 4 of set 0 for symbol 11.
            for (int i = 0; i < 5; ++i)
            {
                for (int j = 1; j < 5; ++j)
                {
                    HydraSymbol winningSymbol = pListReelSets[0].GetHydraSymbolImage(i, j);
                    if (winningSymbol.GetIndex() == 11)
                    {
                        freeSpinPayline.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(i, j));
                        freeSpinPayline.AddSymbolOfInterest(i, j);
                        freeSpinPayline.SetWinningHydraSymbol(winningSymbol);
                        winningSymbols.Add(winningSymbol);
                        numSymbolsWinning++;
                    }
                }
            }
            freeSpinPayline.SetSymbolsInPayline(winningSymbols);
            freeSpinPayline.payboxColor = GetColorForBonusPaybox();
            freeSpinPayline.winningSymbolCount = numSymbolsWinning;
            pListReelSets[0].AddWinningLine(freeSpinPayline);
        }
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            HydraReelSet pFreeSpin = pListReelSets.At(0);
            // One entry per reel set with one stop per reel; only entry 0 is filled, with stops
            // that land a bonus symbol on each of set 0's five reels, and the rest stay 0.
            int[][][] freeSpinCheat = new int[11][][];
            for (int i = 0; i < 11; ++i)
            {
                freeSpinCheat[i] = new int[5][];
                for (int j = 0; j < 5; ++j)
                {
                    freeSpinCheat[i][j] = new int[1];
                }
            }
            freeSpinCheat[0][0][0] = pFreeSpin.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(11);//reel1:Bonus
            freeSpinCheat[0][1][0] = pFreeSpin.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(11);//reel2:Bonus
            freeSpinCheat[0][2][0] = pFreeSpin.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(11);//reel3:Bonus
            freeSpinCheat[0][3][0] = pFreeSpin.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(11);//reel4:Bonus
            freeSpinCheat[0][4][0] = pFreeSpin.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(11);//reel5:Bonus
            pCheatWindow.ActivateFreeSpinCheat(freeSpinCheat);
            // The three index cheats are added last, in this order; their handlers relabel buttons
            // by counting back from the end of the list.
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
            pCheatWindow.AddCustomCheat("Kill Free Spins", KillFreeSpins);
            pCheatWindow.AddCustomCheat("Mystery Symbol Index: Off", MysterySymbolIndexCheat);
            pCheatWindow.AddCustomCheat("Inner Wheel Index: Off", InnerWheelIndexCheat);
            pCheatWindow.AddCustomCheat("Outer Wheel Index: Off", OuterWheelIndexCheat);
        }
        private void KillFreeSpins(ButtonEvent e)
        {
            // Leaves one spin, so the feature ends after the next free spin.
            m_iNumberOfFreeSpins = 1;
        }
        private void MysterySymbolIndexCheat(ButtonEvent e)
        {
            // Cycles -1 (off), 0 to 11, then back to -1, and writes the value to the math model.
            iMysterySymbolIndexCheat++;
            if (iMysterySymbolIndexCheat >= 12)
            {
                iMysterySymbolIndexCheat = -1;
            }
            (mathModel as CheshireCatHDMathModel).CHEAT_iMysterySymbol = iMysterySymbolIndexCheat;
            // The third button from the end is the mystery symbol cheat.
            this.pCheatWindow.SetCheatText(pCheatWindow.GetNumberOfCustomCheatButtons() - 3, "Mystery Symbol Index: " + ((iMysterySymbolIndexCheat == -1) ? "Off" : "" + iMysterySymbolIndexCheat));
        }
        private void InnerWheelIndexCheat(ButtonEvent e)
        {
            // Cycles -1 (off), 0 to 7, then back to -1, so only valid wedges can be picked.
            iInnerWheelIndexCheat++;
            if (iInnerWheelIndexCheat >= iNumWedges)
            {
                iInnerWheelIndexCheat = -1;
            }
            (mathModel as CheshireCatHDMathModel).CHEAT_iWheelArrayStop = iInnerWheelIndexCheat;
            this.pCheatWindow.SetCheatText(pCheatWindow.GetNumberOfCustomCheatButtons() - 2, "Inner Wheel Index: " + ((iInnerWheelIndexCheat == -1) ? "Off" : "" + iInnerWheelIndexCheat));
        }
        private void OuterWheelIndexCheat(ButtonEvent e)
        {
            iOuterWheelIndexCheat++;
            if (iOuterWheelIndexCheat >= iNumWedges)
            {
                iOuterWheelIndexCheat = -1;
            }
            (mathModel as CheshireCatHDMathModel).CHEAT_iWheelStateStop = iOuterWheelIndexCheat;
            this.pCheatWindow.SetCheatText(pCheatWindow.GetNumberOfCustomCheatButtons() - 1, "Outer Wheel Index: " + ((iOuterWheelIndexCheat == -1) ? "Off" : "" + iOuterWheelIndexCheat));
        }
        private void CheatKillBankRoll(ButtonEvent e)
        {
            // Sets credits equal to the largest total bet.
            m_iCredits = GetMaxTotalBetAmount(true);
        }
        protected override void Dispose()
        {
            base.Dispose();
            // The winstack exists only after InitPostAssetVariables, hence the null check.
            if (pNewWinstack != null)
            {
                pNewWinstack.Destroy();
            }
        }
    }
}

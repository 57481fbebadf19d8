/*
 * Drives one five-reel, 40-payline slot game on top of HydraReelSlotGame: it builds sprites,
 * symbols, two reel sets, the celebrations and the bonus objects from a loaded asset map and math
 * model, then reacts to spin events through base-class overrides. Reel set 0 is the base game and
 * reel set 1 the free-spin game, and most logic reaches the active one through
 * GetAppropriateReelSet. Landed-reel events count bonus symbols, and those counts decide which
 * bonus entries the pre-pay and post-pay queue builders add. Each bonus entry carries an iUniqueID
 * that InitBonus and UpdateBonus send to a matching Init/Update pair. Most of those pairs wait on
 * dummy actions queued on pSprite_Timer before they call CheckPayoutStatus.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD {

    /// <summary>
    /// These Unity IL2CPP options turn off the generated divide-by-zero, null and array-bounds
    /// checks for the methods of this class in IL2CPP builds.
    /// </summary>
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [global::Unity.IL2CPP.CompilerServices.Il2CppSetOption(global::Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class PeekaBooPixieHDSlotGame : HydraReelSlotGame {

        private const float _REEL_STOP_TIME = 150f;

        private const float _WILD_REEL_STOP_TIME = 300f;

        private PeekaBooPixieHDAssetMap assetMap_PP;

        /// <summary>
        /// Twelve symbols per array, indexed by symbol ID, built in InitSymbolLists; the Main array
        /// feeds reel set 0 and the Free array feeds reel set 1.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;

        private HydraSymbol[] pSymbols_Free;

        /// <summary>
        /// Thirty decorated symbols handed to the wheel bonus; each one reuses the wood wheel
        /// animation and picks a wheel font by its index.
        /// </summary>
        public DecoratedHydraSymbol[] pSymbols_Bonus;

        /// <summary>
        /// Holds no artwork; bonus steps queue dummy actions on it at a target time and poll
        /// ActionsComplete to know when that time has passed.
        /// </summary>
        private PhantomSprite pSprite_Timer;

        private PhantomSprite pSprite_PLT_XX_Background_AECompData;

        private PhantomSprite pSprite_PLT_B0_Background_AECompData;

        private PhantomSprite pSprite_FRM_XX_Reel_Frames_AECompData;

        private PhantomSprite pSprite_FRM_B0_Reel_Frames_AECompData;

        private PhantomSprite pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData;

        private PhantomSprite pSprite_INF_XX_Big_Winner_Anim_Start;

        private PhantomSprite pSprite_CEL_Fairy_Left_Exit_Anim_AECompData;

        private PhantomSprite pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData;

        private PhantomSprite pSprite_CEL_Idle_Fairy_Exit;

        private PhantomSprite pSprite_CEL_Idle_Fairy_Exit_HF;

        private PhantomSprite pSprite_CEL_Idle_Fairy_Right_Anim_AECompData;

        private PhantomSprite pSprite_CEL_Idle_Fairy_Right_HF_Anim_AECompData;

        /// <summary>
        /// Both sprite arrays hold five entries indexed by reel, and SetupPostSpinVariables and
        /// HandleReelLandedEvent pick entries with the same index as bDoWildReelAnims.
        /// </summary>
        private PhantomSprite[] pSprite_CEL_Pixie_Dust_Anims;

        private PhantomSprite[] pSprite_ANTP_XX_Sparkle_Anim_AECompData;

        private PhantomSprite pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData;

        private PhantomSprite pSprite_Tally_Anim;

        private PhantomSprite pSprite_Tally_Font;

        private PhantomSprite pSprite_Congrats_Anim_Retrigger;

        /// <summary>
        /// Picks which of the two idle-pixie sprite pairs is current: true selects the HF sprites,
        /// false the plain ones. The move branch of SetupPostSpinVariables flips it.
        /// </summary>
        private bool bIdlePixieIsOnLeftSide;

        /// <summary>
        /// Running counts of symbol 11 and symbol 10 across the reels landed so far this spin.
        /// HandleReelLandedEvent adds to them and ResetSpinBasedVariables zeroes them.
        /// </summary>
        private int iNumWheelBonusSymbolLanded;

        private int iNumFreeSpinBonusSymbolLanded;

        /// <summary>
        /// Index into assetMap_PP.pSamples_rs for the reel-spin music; StopStoryboardMusic advances
        /// it so the next start uses the next track.
        /// </summary>
        private int iCurrentReelSpinSoundTrack;

        /// <summary>
        /// One flag per reel, true when every visible row of that reel is symbol 0; filled by
        /// ShouldDoWildReelAnims after each spin.
        /// </summary>
        private bool[] bDoWildReelAnims;

        private HydraPickemBonus pickemBonus;

        private IPickemBonusMediaController mc_Pickem;

        /// <summary>
        /// Prize values from the last pickem, four slots with -1 for unused ones; slot 0 is the
        /// free-spin count used both when the pickem ends and on a retrigger.
        /// </summary>
        private int[] pickemPrizes;

        protected PeekaBooPixieHDWheelBonus pWheelBonusRound;

        /// <summary>
        /// Step counter for UpdateTransOut: InitTransOut sets 0, then it goes to 1 and 2 as each
        /// timed wait finishes.
        /// </summary>
        private int m_eBonusSubstate = -1;

        /// <summary>
        /// Passed to the celebrations in InitTransOut to pick an instant count-up, then reset to
        /// true; it is cleared only when a free-spin trigger spin also queued a five-of-a-kind or
        /// big-win bonus.
        /// </summary>
        private bool bCountUpBeInstantAfterFreespin = true;

        /// <summary>
        /// RenderSymbolsLayer draws the reel frames after the symbols when true and before them
        /// when false; it is false only while a winning line is being shown.
        /// </summary>
        private bool bRenderFrameOnTopOfSymbols = true;

        /// <summary>
        /// Cheat window indexes of the two toggle buttons, kept so the toggle handlers can recolour
        /// their own button text.
        /// </summary>
        private int iCheatWildButtonID = -1;

        private int iCheatWheelButtonID = -1;

        public override void Awake() {
            base.Awake();
            // Set after base.Awake so the base initialisation does not overwrite it.
            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        public override PhantomSample GetIntroMusic() {
            return assetMap_PP.pSample_PPIntro;
        }

        /// <summary>
        /// Reel-spin music plays only outside free spins; in free spins only the base storyboard
        /// music is started.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime) {
            base.StartStoryboardMusic(fFadeInTime);
            if (!IsDoingFreeSpins) {
                assetMap_PP.pSamples_rs[iCurrentReelSpinSoundTrack].SetFadeIn(fFadeInTime, 100f, 1);
            }
        }

        public override void StopStoryboardMusic(float fFadeOutTime) {
            base.StopStoryboardMusic(fFadeOutTime);
            if (!IsDoingFreeSpins) {
                PhantomSample pSample = assetMap_PP.pSamples_rs[iCurrentReelSpinSoundTrack];
                if (pSample != null && pSample.IsPlaying(0)) {
                    pSample.SetFadeOut(fFadeOutTime, -1f, 8);
                }
                // Advances the track index cyclically, so with three tracks the order is 0, 1, 2,
                // 0; the index changes even when the sample was not playing.
                if (iCurrentReelSpinSoundTrack ==
                assetMap_PP.pSamples_rs.Length - 1) {
                    iCurrentReelSpinSoundTrack = 0;
                } else {
                    iCurrentReelSpinSoundTrack++;
                }
            }
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight) {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The asset map is built from one named bundle, so a missing key makes the indexer
            // throw before any sprite is made, and every later Init method reads assetMap_PP.
            assetMap_PP = new PeekaBooPixieHDAssetMap(pLoadedBundles["PeekabooPixieHD.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables() {
            base.InitPreAssetVariables();
            // Forty paylines all bet at once, matching the 40-line payline configuration loaded in
            // InitReelSets.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = 40L;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
            m_iFeatureBet = 10L;
            // Five entries, one per reel, since each reel set is built with five reels.
            bDoWildReelAnims = new bool[5];
        }

        public override void InitPaycharts() {
            m_pPaychartObject = new HydraPaychart();
            // Each paytable composition becomes one fully visible page, in asset order.
            for (int i = 0; i < assetMap_PP.PAY_AEComps.Length; i++) {
                PhantomSprite pSprite = (CreateSpriteFromAE(assetMap_PP.PAY_AEComps[i], 1f));
                m_pPaychartObject.AddPaychartPageSprite(pSprite);
            }
        }

        /// <summary>
        /// The four paychart handlers only play the click sample; paging is left to the base class
        /// and the HydraPaychart built in InitPaycharts.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e) {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleNextPaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e) {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void InitPhantomSprites() {
            base.InitPhantomSprites();
            // An empty sprite used as a timer, so its action queue can be polled without drawing
            // anything.
            pSprite_Timer = new PhantomSprite();
            pSprite_CEL_Fairy_Left_Exit_Anim_AECompData = CreateSpriteFromAE(assetMap_PP.CEL_Fairy_Left_Exit_Anim_AECompData, 0f);
            pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData = CreateSpriteFromAE(assetMap_PP.CEL_Fairy_Left_Right_Exit_Anim_AECompData, 0f);
            // The right-side idle pixie starts visible and animating at a random height from
            // GetRandomIdleFairyPosition(false), and bIdlePixieIsOnLeftSide starts false to match.
            // Every other animation sprite starts at fade 0 until something queues it in.
            pSprite_CEL_Idle_Fairy_Right_Anim_AECompData = CreateSpriteFromAE(assetMap_PP.CEL_Idle_Fairy_Right_Anim_AECompData, 1f);
            pSprite_CEL_Idle_Fairy_Right_Anim_AECompData.SetMidPosition(GetRandomIdleFairyPosition(false));
            pSprite_CEL_Idle_Fairy_Right_Anim_AECompData.StartAnimation();
            pSprite_CEL_Idle_Fairy_Right_HF_Anim_AECompData = CreateSpriteFromAE(assetMap_PP.CEL_Idle_Fairy_Right_HF_Anim_AECompData, 0f);
            pSprite_CEL_Idle_Fairy_Exit = CreateSpriteFromAE(assetMap_PP.CEL_Idle_Fairy_Exit, 0f);
            // The exit animation starts where the idle pixie stands, so the swap between the two
            // looks continuous.
            pSprite_CEL_Idle_Fairy_Exit.SetMidPosition(pSprite_CEL_Idle_Fairy_Right_Anim_AECompData.GetMidPosition());
            pSprite_CEL_Idle_Fairy_Exit_HF = CreateSpriteFromAE(assetMap_PP.CEL_Idle_Fairy_Exit_HF, 0f);
            pSprite_CEL_Pixie_Dust_Anims = new PhantomSprite[5];
            for (int i = 0; i < pSprite_CEL_Pixie_Dust_Anims.Length; i++) {
                pSprite_CEL_Pixie_Dust_Anims[i] = CreateSpriteFromAE(assetMap_PP.CEL_Pixie_Dust_Anims[i], 0f);
            }
            pSprite_ANTP_XX_Sparkle_Anim_AECompData = new PhantomSprite[5];
            for (int i = 0; i < pSprite_ANTP_XX_Sparkle_Anim_AECompData.Length; i++) {
                // Each reel gets its own clone of the sparkle composition, so the five sprites can
                // animate and be queued independently.
                pSprite_ANTP_XX_Sparkle_Anim_AECompData[i] = CreateSpriteFromAE(assetMap_PP.ANTP_XX_Sparkle_Anim_AECompData.Clone(), 0f);
                PhantomPoint pMidPointOfLastReel = assetMap_PP.cl_PP.GetMidPoint(4);
                PhantomPoint pMidPointOfCurrentReel = assetMap_PP.cl_PP.GetMidPoint(4 - i);
                // The x offset is reel (4 - i)'s mid x minus the mid x of layout rect 4, added to
                // centre 0.5. For i = 0 the two midpoints are the same and x is 0.5; the other
                // sprites shift by how far their reel sits from that one.
                PhantomPoint pPosition = new PhantomPoint((0.5f + pMidPointOfCurrentReel.x) - pMidPointOfLastReel.x, 0.5f);
                pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].SetMidPosition(pPosition);
            }
            pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData = CreateSpriteFromAE(assetMap_PP.INF_XX_5_Of_A_Kind_Anim_AECompData, 0f);
            pSprite_INF_XX_Big_Winner_Anim_Start = CreateSpriteFromAE(assetMap_PP.INF_XX_Big_Winner_Anim_AECompDataStart, 0f);
            pSprite_PLT_XX_Background_AECompData = CreateSpriteFromAE(assetMap_PP.PLT_XX_Background_AECompData, 1f);
            pSprite_PLT_B0_Background_AECompData = CreateSpriteFromAE(assetMap_PP.PLT_B0_Background_AECompData, 0f);
            pSprite_FRM_XX_Reel_Frames_AECompData = CreateSpriteFromAE(assetMap_PP.FRM_XX_Reel_Frames_AECompData, 1f);
            pSprite_FRM_B0_Reel_Frames_AECompData = CreateSpriteFromAE(assetMap_PP.FRM_B0_Reel_Frames_AECompData, 0f);
            pSprite_Tally_Anim = CreateSpriteFromAE(assetMap_PP.INF_B0_Congratulations_Tally_Anim_AECompData, 0f);
            pSprite_Tally_Font = new PhantomSprite();
            // The tally text starts empty and hidden; InitTransOut fills in the free-spin win and
            // fades it in, and the width limit keeps it inside layout rect 12.
            pSprite_Tally_Font.CreateFromText(string.Empty, assetMap_PP.pFont_Big_Winner);
            pSprite_Tally_Font.SetFadeLevel(0f);
            pSprite_Tally_Font.SetMidPosition(assetMap_PP.cl_PP.GetMidPoint(12));
            pSprite_Tally_Font.SetDrawWithinWidth(assetMap_PP.cl_PP.GetRect(12).w);
            pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData = CreateSpriteFromAE(assetMap_PP.CEL_B0_Leaf_Congratulations_Anim_AECompData, 0f);
            pSprite_Congrats_Anim_Retrigger = CreateSpriteFromAE(assetMap_PP.Congratulations_Anim_For_Retrigger, 0f);
        }

        /// <summary>
        /// Clones the composition so each sprite has its own animation state, centres it at (0.5,
        /// 0.5) and sets its first fade level.
        /// </summary>
        private PhantomSprite CreateSpriteFromAE(AnimatingAEComposition ae, float fade) {
            PhantomSprite pSprite = new PhantomSprite();
            pSprite.CreateFromAnimatingAEComposition(ae.Clone());
            pSprite.SetMidPositionXY(0.5f, 0.5f);
            pSprite.SetFadeLevel(fade);
            return pSprite;
        }

        public override void InitCelebrations() {
            base.InitCelebrations();
            // Four win tiers, each paired by index with a count-up duration and a foreground
            // credit sample; every tier uses the same snap sample as its background sound.
            int[] pCelebrationAmounts = new int[]{
                0,
                9,
                750,
                1250
            };
            float[] pDurationForAmounts = new float[]{
                336f,
                1822f,
                4843f,
                11483f
            };
            PhantomSample[] pFGCreditSamples = new PhantomSample[]{
                assetMap_PP.pSample_small_credit_1_sec,
                assetMap_PP.pSample_medium_credit_2_sec,
                assetMap_PP.pSample_large_credit_5_sec,
                assetMap_PP.pSample_top_credit_10_sec
            };
            PhantomSample[] pBGCreditSamples = new PhantomSample[]{
                assetMap_PP.pSample_snap,
                assetMap_PP.pSample_snap,
                assetMap_PP.pSample_snap,
                assetMap_PP.pSample_snap
            };
            pSlotCelebrationManager = new PeekaBooPixieHDCelebrations(ShowAsCash);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(pCelebrationAmounts, pDurationForAmounts);
            pSlotCelebrationManager.InitBaseSamples(pFGCreditSamples, pBGCreditSamples);
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_PP.pSample_freespin_background, assetMap_PP.pSample_freespin_rollup, assetMap_PP.pSample_freespin_stinger);
            (pSlotCelebrationManager as PeekaBooPixieHDCelebrations).InitFreeSpinIntroSample(assetMap_PP.pSample_freespin_background_intro);
            (pSlotCelebrationManager as PeekaBooPixieHDCelebrations).SetBigWinAEComp(assetMap_PP.INF_XX_Big_Winner_Anim_AECompDataLoop, assetMap_PP.INF_XX_Big_Winner_Exit_Anim_AECompData, assetMap_PP.pFont_Big_Winner, assetMap_PP.cl_PP.GetMidPoint(11));
        }

        public override void InitMathModel() {
            // The math model has to exist before InitSymbolLists, which reads symbol pays from it,
            // and before InitAllOtherAssets, which passes it to the wheel bonus.
            mathModel = new PeekaBooPixieHDMathModel();
            mathModel.SetMathLoader(assetMap_PP.ml_CR);
            mathModel.InitMathVars();
        }

        protected override void InitSymbolLists() {
            // Every base and free symbol is sized to layout rect 10.
            PhantomRect cSymbolSlotRect = assetMap_PP.cl_PP.GetRect(10);
            pSymbols_Main = new HydraSymbol[12];
            pSymbols_Free = new HydraSymbol[12];
            pSymbols_Bonus = new DecoratedHydraSymbol[30];
            HydraSymbol tmpHSymbolOne = null;
            HydraSymbol tmpHSymbolTwo = null;
            for (int i = 0; i < 12; i++) {
                // The IDs listed here get HydraSymbolUnclipped and the rest get HydraSymbol; each
                // ID gets one instance for the base set and a separate one for the free set.
                switch (i) {
                    case 0:
                    case 1:
                    case 3:
                    case 4:
                    case 5:
                    case 6:
                    case 7:
                    case 10:
                        tmpHSymbolOne = new HydraSymbolUnclipped(i, null, cSymbolSlotRect.w, cSymbolSlotRect.h);
                        tmpHSymbolTwo = new HydraSymbolUnclipped(i, null, cSymbolSlotRect.w, cSymbolSlotRect.h);
                        break;
                    default:
                        tmpHSymbolOne = new HydraSymbol(i, null, cSymbolSlotRect.w, cSymbolSlotRect.h);
                        tmpHSymbolTwo = new HydraSymbol(i, null, cSymbolSlotRect.w, cSymbolSlotRect.h);
                        break;
                }
                // Symbol 11 uses the wheel-bonus animation in both sets; every other ID takes its
                // animation from the main or free composition list at the same index.
                if (i == 11) {
                    tmpHSymbolOne.SetAnimatingComposition(assetMap_PP.pAnim_WheelBonusSymbol);
                    tmpHSymbolTwo.SetAnimatingComposition(assetMap_PP.pAnim_WheelBonusSymbol);
                } else {
                    tmpHSymbolOne.SetAECompAsSymbolAnimation(assetMap_PP.ae_MainSymbols[i]);
                    tmpHSymbolTwo.SetAECompAsSymbolAnimation(assetMap_PP.ae_FreeSymbols[i]);
                }
                tmpHSymbolOne.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                tmpHSymbolTwo.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Main[i] = tmpHSymbolOne;
                pSymbols_Free[i] = tmpHSymbolTwo;
            }
            // Symbol 0 is the wild in both sets; symbols 10 and 11 are bonus symbols with wild
            // behaviour turned off, and symbol 10 also gets the render behaviour set to true,
            // true.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Free[0].SetWildBehavior(true, true);
            pSymbols_Main[10].SetIsBonusSymbol(true);
            pSymbols_Main[10].SetWildBehavior(false, false);
            pSymbols_Main[10].SetRenderBehavior(true,true);
            pSymbols_Free[10].SetIsBonusSymbol(true);
            pSymbols_Free[10].SetWildBehavior(false, false);
            pSymbols_Free[10].SetRenderBehavior(true,true);
            pSymbols_Main[11].SetIsBonusSymbol(true);
            pSymbols_Main[11].SetWildBehavior(false, false);
            pSymbols_Free[11].SetIsBonusSymbol(true);
            pSymbols_Free[11].SetWildBehavior(false, false);
            PhantomRect cWheelSlotRect = assetMap_PP.cl_PP.GetRect(13);
            PhantomRect cFontSlotRect = assetMap_PP.cl_PP.GetRect(23);
            for (int i = 0; i < 30; i++) {
                // Fonts repeat around the wheel through HydraUtil.Mod, so with three fonts symbols
                // 0, 3, 6 and so on share one; the text rect is centred horizontally in the width
                // of layout rect 23.
                DecoratedHydraSymbol tmpFancyHSymbol = new DecoratedHydraSymbol(assetMap_PP.pFont_Wheel[HydraUtil.Mod(i, assetMap_PP.pFont_Wheel.Length)], new PhantomRect(-cFontSlotRect.w / 2f, 0f, cFontSlotRect.w, 0f), null, default(PhantomRect), i, null, cWheelSlotRect.w, cWheelSlotRect.h);
                tmpFancyHSymbol.SetAECompAsSymbolAnimation(assetMap_PP.CEL_Wheel_Spin_Wood_AECompData.Clone());
                tmpFancyHSymbol.SetIsAdjustable(false);
                tmpFancyHSymbol.SetReelSetAlsoControlsFadeLevel(true);
                pSymbols_Bonus[i] = tmpFancyHSymbol;
            }
        }

        protected override void InitReelSets() {
            base.InitReelSets();
            // Each reel set takes its own strip probabilities from the math model: set 0 for the
            // base game and set 1 for free spins.
            int[][] pReelSetZeroProbs = (mathModel as PeekaBooPixieHDMathModel).GetReelProbsForSet(0);
            int[][] pReelSetOneProbs = (mathModel as PeekaBooPixieHDMathModel).GetReelProbsForSet(1);

            // Both reel sets share the payline shapes and colours from this one text asset.
            PaylineConfigDataDef tempPaylineConfigurationAsset = assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_40_Lines_5x4_Velranex");
            pPaylineConfigData = new PaylineConfigData(tempPaylineConfigurationAsset);

            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pReelSetZeroProbs);
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), pReelSetOneProbs);
        }

        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs) {
            // Only set 0 starts active and visible; set 1 stays hidden until
            // DelegateCalibrateFreeSpins switches the sets.
            bool bDefaultReelSet = iSetID == 0;
            HydraReelSet reelSet = new HydraReelSet(true);
            // Reel-landed events and payout multipliers come back into this class through these
            // delegates, so HandleReelLandedEvent and GetMultiplierForPayout run for both reel
            // sets.
            reelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            reelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            reelSet.SetReelSetID(iSetID);
            reelSet.SetBetPerLine(m_iBetPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            for (int i = 0; i < 5; i++) {
                /* Set 0 1 2 3 4 to reel 4 3 2 1 0 */
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 4, assetMap_PP.cl_PP.GetRect(4 - i), true);
                reelSet.Add(reel);
            }
            HydraPaylineRenderer pLineRenderer = new PeekaBooPixieHDPaylineRenderer(assetMap_PP.CEL_XX_Pay_Box_Anim_AECompData, null, null);
            pLineRenderer.SetPaylineThickness(9f);
            reelSet.AttachPaylineRenderer(pLineRenderer);
            reelSet.SetDoBroadcastLineInfo(true);
            reelSet.SetIsActive(bDefaultReelSet);
            reelSet.SetIsVisible(bDefaultReelSet);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        public override void InitAllOtherAssets() {
            base.InitAllOtherAssets();
            int i;
            HydraPhantomButtonPalette buttonPalette = new HydraPhantomButtonPalette();
            // Four pick buttons on layout rects 17, 16, 15 and 14, given event IDs 0 to 3 in that
            // order.
            for (i = 0; i < 4; i++) {
                PhantomRect cSlotRectangle = assetMap_PP.cl_PP.GetRect(17 - i);
                HydraPhantomButton pButton = new HydraPhantomButton(cSlotRectangle, cSlotRectangle.Center(), null, null, null, null);
                pButton.SetEventID(i);
                buttonPalette.AddButton(pButton, false);
            }
            // The media controller gets a delegate back into this class so it can switch to the
            // free-spin reel set during the pickem.
            mc_Pickem = new PeekaBooPixieHDPickemMediaController(assetMap_PP, bInstaSpinsEnabled);
            (mc_Pickem as PeekaBooPixieHDPickemMediaController).AttachCalibrateFreeSpinsDelegate(new PeekaBooPixieHDPickemMediaController.DelegateCalibrateFreeSpins(DelegateCalibrateFreeSpins));
            pickemBonus = new HydraPickemBonus(mc_Pickem, buttonPalette, false, false);
            // The wheel bonus needs mathModel and pSymbols_Bonus, so this must run after
            // InitMathModel and InitSymbolLists.
            pWheelBonusRound = new PeekaBooPixieHDWheelBonus(assetMap_PP, mathModel, pSymbols_Bonus, bInstaSpinsEnabled);
        }

        protected override void ResetSpinBasedVariables() {
            // Clears the per-spin bonus counts and wild-reel flags so each spin starts from zero.
            base.ResetSpinBasedVariables();
            iNumFreeSpinBonusSymbolLanded = 0;
            iNumWheelBonusSymbolLanded = 0;
            for (int i = 0; i < bDoWildReelAnims.Length; i++) {
                bDoWildReelAnims[i] = false;
            }
        }

        public override void SetupPostSpinVariables() {
            base.SetupPostSpinVariables();
            // Must run first because the branches below read bDoWildReelAnims.
            ShouldDoWildReelAnims();
            PhantomSprite pCurrIdlePixieAnim = (bIdlePixieIsOnLeftSide) ? pSprite_CEL_Idle_Fairy_Right_HF_Anim_AECompData : pSprite_CEL_Idle_Fairy_Right_Anim_AECompData;
            PhantomSprite pCurrIdlePixieExitAnim = (bIdlePixieIsOnLeftSide) ? pSprite_CEL_Idle_Fairy_Exit_HF : pSprite_CEL_Idle_Fairy_Exit;
            // The wild sequence runs only when reel 0 is entirely wild; any later reel can be
            // flagged only in that case.
            if (bDoWildReelAnims[0]) {
                // Figure out the full delay for the anims
                float numMSDelay = PhantomUtil.PhantomGetTimeMS();
                int i;
                bool bPixieFacingRight = false;
                int currFrameOfIdlePixieAnim = pCurrIdlePixieAnim.GetAEComp().GetCurrentFrame();
                int maxFrameOfIdlePixieAnim = pCurrIdlePixieAnim.GetAEComp().GetEndFrame();
                // Converts the remaining idle frames to milliseconds at 29.97 frames per second;
                // frame 10 of 40 leaves 30 frames, about 1001 ms.
                float msToFinishAnim = ((maxFrameOfIdlePixieAnim - currFrameOfIdlePixieAnim) / 29.97f * 1000f);
                numMSDelay += msToFinishAnim;
                pCurrIdlePixieAnim.QueueStopAnimation(numMSDelay);
                pCurrIdlePixieAnim.QueueFadeFromCurrent(numMSDelay, 0f, 0f);
                pCurrIdlePixieExitAnim.QueueStartAnimation(numMSDelay);
                pCurrIdlePixieExitAnim.QueueFadeFromCurrent(numMSDelay, 1f, 0f);
                // From here numMSDelay marks the end of the exit animation, and the pixie-dust,
                // sound and reel-stop times below are offsets from it.
                numMSDelay += pCurrIdlePixieExitAnim.GetAEComp().GetAnimationDuration(-1, -1, -1);
                pCurrIdlePixieExitAnim.QueueStopAnimation(numMSDelay);
                pCurrIdlePixieExitAnim.QueueFadeFromCurrent(numMSDelay, 0f, 0f);
                float wildRightPixieAnimDelay = 1668.3351f;
                float wildRightPixieAnim1Delay = 1001.00104f;
                float wildLeftPixieAnim1Delay = 1668.3351f;
                // Reel 0 is stopped by hand at the time left until the exit ends plus the longer
                // delay, which is why OkayToDoSkillStop refuses a skill stop during this sequence.
                HydraSlotReel tempReel = GetAppropriateReelSet().GetReel(0);

                // Correct the reel stop time so pixie exists as reel is stopping
                tempReel.Stop(((numMSDelay - PhantomUtil.PhantomGetTimeMS()) + wildRightPixieAnimDelay));

                // Determine the delay of the anims for the wild reel
                for (i = 0; i < bDoWildReelAnims.Length; i++) {
                    // Reels 0 and 1 get dust and sparkles at the shorter delay and reels 2 to 4 at
                    // the longer one; any flag on reels 2 to 4 also chooses the left-right fairy
                    // animation below.
                    if (bDoWildReelAnims[i]) {
                        if (i == 0 || i == 1) {
                            // Anim after pixie exists on display
                            pSprite_CEL_Pixie_Dust_Anims[i].QueueFadeFromCurrent(numMSDelay + wildRightPixieAnim1Delay, 1f, 0f);
                            pSprite_CEL_Pixie_Dust_Anims[i].QueueStartAnimation(numMSDelay + wildRightPixieAnim1Delay);
                            pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].QueueFadeFromCurrent(numMSDelay + wildRightPixieAnim1Delay, 1f, 0f);
                            pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].QueueStartAnimation(numMSDelay + wildRightPixieAnim1Delay);
                        } else {
                            // Anim after pixie has left
                            bPixieFacingRight = true;
                            pSprite_CEL_Pixie_Dust_Anims[i].QueueFadeFromCurrent(numMSDelay + wildLeftPixieAnim1Delay, 1f, 0f);
                            pSprite_CEL_Pixie_Dust_Anims[i].QueueStartAnimation(numMSDelay + wildLeftPixieAnim1Delay);
                            pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].QueueFadeFromCurrent(numMSDelay + wildLeftPixieAnim1Delay, 1f, 0f);
                            pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].QueueStartAnimation(numMSDelay + wildLeftPixieAnim1Delay);
                        }
                    }
                }
                // The wild sound is queued once at the short delay, and a second time at the long
                // delay only when a reel from 2 to 4 is wild.
                pSprite_CEL_Pixie_Dust_Anims[0].QueuePlaySound(numMSDelay + wildRightPixieAnim1Delay, assetMap_PP.pSample_pixie_turns_reel_wild);
                if (bDoWildReelAnims[2] || bDoWildReelAnims[3] || bDoWildReelAnims[4]) {
                    pSprite_CEL_Pixie_Dust_Anims[0].QueuePlaySound(numMSDelay + wildLeftPixieAnim1Delay, assetMap_PP.pSample_pixie_turns_reel_wild);
                }
                pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.QueuePlaySound(numMSDelay, assetMap_PP.pSample_pixie_enters);
                // Exactly one of the two fairy fly animations plays; its duration is added to
                // numMSDelay so the pixie comes back after it ends.
                if (bPixieFacingRight) {
                    // Right pixie -> Left anim _ Left pixie
                    pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.QueueFadeFromCurrent(numMSDelay, 1f, 0f);
                    pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.QueueStartAnimation(numMSDelay);
                    numMSDelay += (pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                    pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.QueueFadeFromCurrent(numMSDelay, 0f, 0f);
                    pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.QueueStopAnimation(numMSDelay);
                } else {
                    // Left pixie -> Left anim _ Left pixie
                    pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.QueueFadeFromCurrent(numMSDelay, 1f, 0f);
                    pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.QueueStartAnimation(numMSDelay);
                    numMSDelay += (pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1f));
                    pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.QueueFadeFromCurrent(numMSDelay, 0f, 0f);
                    pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.QueueStopAnimation(numMSDelay);
                }
                // The pixie comes back on its current side at a new random height.
                PhantomPoint midPosition = GetRandomIdleFairyPosition(bIdlePixieIsOnLeftSide);
                pCurrIdlePixieExitAnim.QueueMoveFromCurrentPosition(numMSDelay, midPosition, 0f);
                // The exit animation is played again with its playback flipped between these two
                // flips, then the idle animation restarts at the same spot.
                pCurrIdlePixieExitAnim.QueueFlipAnimationPlayback(numMSDelay);
                pCurrIdlePixieExitAnim.QueueStartAnimation(numMSDelay);
                pCurrIdlePixieExitAnim.QueueFadeFromCurrent(numMSDelay, 1f, 0f);
                numMSDelay += pCurrIdlePixieExitAnim.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                pCurrIdlePixieExitAnim.QueueFlipAnimationPlayback(numMSDelay);
                pCurrIdlePixieExitAnim.QueueStopAnimation(numMSDelay);
                pCurrIdlePixieExitAnim.QueueFadeFromCurrent(numMSDelay, 0f, 0f);
                pCurrIdlePixieAnim.QueueMoveFromCurrentPosition(numMSDelay, midPosition, 0f);
                pCurrIdlePixieAnim.QueueStartAnimation(numMSDelay);
                pCurrIdlePixieAnim.QueueFadeFromCurrent(numMSDelay, 1f, 0f);
            } else {
                // Move the fairy
                int randomNum = UnityEngine.Random.Range(0, 3);
                // Random.Range with int bounds leaves out the upper one, so the pixie changes
                // sides on about one spin in three with no wild reel.
                if (randomNum == 0) {
                    float numMSDelay = PhantomUtil.PhantomGetTimeMS();
                    PhantomSprite pFairyToMove = (bIdlePixieIsOnLeftSide) ? pSprite_CEL_Idle_Fairy_Right_Anim_AECompData : pSprite_CEL_Idle_Fairy_Right_HF_Anim_AECompData;
                    PhantomSprite pExitFairyToMove = (bIdlePixieIsOnLeftSide) ? pSprite_CEL_Idle_Fairy_Exit : pSprite_CEL_Idle_Fairy_Exit_HF;

                    // Set known states of the pixie
                    PhantomPoint midPosition = GetRandomIdleFairyPosition(!bIdlePixieIsOnLeftSide);
                    // The tilt leans toward the side being left: +45 degrees when moving off the
                    // left, -45 when moving off the right.
                    float angleOfPixieToHide = (bIdlePixieIsOnLeftSide) ? 45f : -45f;
                    pFairyToMove.SetMidPosition(midPosition);
                    // The sprite on the other side copies the current frame and starts at the
                    // target spot still hidden, so the swap at 750 ms does not restart the idle
                    // cycle.
                    pFairyToMove.GetAEComp().SetCurrentFrame(pCurrIdlePixieAnim.GetAEComp().GetCurrentFrame());
                    pFairyToMove.StartAnimation();

                    // Queue Moving pixie
                    pCurrIdlePixieAnim.QueueRotation(numMSDelay, 300f, 0f, angleOfPixieToHide);
                    pCurrIdlePixieAnim.QueueMoveFromCurrentPosition(numMSDelay, midPosition, 750f);
                    // Tilts over 300 ms, moves for 750 ms and untilts in the last 100 ms, starting
                    // at 650 ms so the rotation and the move both end at 750 ms.
                    pCurrIdlePixieAnim.QueueRotation(numMSDelay + 650f, 100f, angleOfPixieToHide, 0f);
                    numMSDelay += 750f;
                    pCurrIdlePixieAnim.QueueFadeFromCurrent(numMSDelay, 0f, 0f);
                    pCurrIdlePixieAnim.QueueStopAnimation(numMSDelay);
                    pFairyToMove.QueueFadeFromCurrent(numMSDelay, 1f, 0f);
                    pFairyToMove.QueueStartAnimation(numMSDelay);
                    pExitFairyToMove.SetMidPosition(midPosition);
                    // From now on the other sprite pair is current, and the exit sprite for that
                    // side was moved to the new spot to match.
                    bIdlePixieIsOnLeftSide = !bIdlePixieIsOnLeftSide;
                }
            }
        }

        /// <summary>
        /// Attached to both reel sets in InitReelSet; free spins pay with the math model's
        /// multiplier and the base game always pays with 1.
        /// </summary>
        public override int GetMultiplierForPayout() {
            if (IsDoingFreeSpins) {
                return (mathModel as PeekaBooPixieHDMathModel).GetFSMultiplier();
            }
            return 1;
        }

        protected override void EndPaylineCycling() {
            base.EndPaylineCycling();
            // Once lines stop cycling the frames go back on top of the symbols.
            bRenderFrameOnTopOfSymbols = true;
        }

        public override void SetSlotToPayout(bool bDoPaylinePayouts, bool bDoScatterPayouts, bool bDoBonusOnlyPayout) {
            // When the feature applies, one line holding every visible symbol replaces all normal
            // payouts, because the base call below gets false for the payline, scatter and
            // bonus-only flags.
            bool bFullStackWild = ShouldDoFullStackWildFeature();
            if (bFullStackWild) {
                HydraReelSet tReelSet = GetAppropriateReelSet();
                PhantomArrayList<HydraSymbol> pStackWilds = new PhantomArrayList<HydraSymbol>();
                for (int i = 0; i < 5; i++) {
                    HydraSlotReel tReel = tReelSet.GetReel(i);
                    // Rows are read from 1 up to the visible count, matching the row numbering
                    // used by SetWinningLinesForBonus.
                    for (int j = 1; j <= tReel.GetNumberOfVisibleRows(); j++) {
                        pStackWilds.Add(tReel.GetReelSymbol(j));
                    }
                }
                WinningLineInfo tempLine = new WinningLineInfo();
                // Pays a fixed 50000 times the bet per line, so a bet per line of 2 pays 100000
                // credits.
                tempLine.creditsWon = 50000L * m_iBetPerLine;
                tempLine.text = "Full Stack Wild Pays " + HydraUtil.GetFormattedNumberStringFromPennies(tempLine.creditsWon, true, m_iBetPerLine >= 100L);
                tempLine.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
                tempLine.paylineIndex = -9;
                tempLine.AddWinningSymbol(0);
                tempLine.SetSymbolsInPayline(pStackWilds);
                tempLine.winningSymbolCount = pStackWilds.Size();
                tReelSet.AddWinningLine(tempLine);
            }
            base.SetSlotToPayout(!bFullStackWild, !bFullStackWild, !bFullStackWild);
        }

        public override bool OkayToDoSkillStop() {
            // Skill stop is refused while reel 0 is fully wild, since SetupPostSpinVariables times
            // that reel's stop to the pixie animation.
            return base.OkayToDoSkillStop() && !bDoWildReelAnims[0];
        }

        protected override void InitCheatWindow() {
            base.InitCheatWindow();
            // Stops for two reel sets of five reels each; only entry [0] of each reel is set.
            int[][][] pFsCheatReelStops = HydraUtil.CreateActiveReelStops(2, 5);

            pFsCheatReelStops[0][0][0] = 6;
            pFsCheatReelStops[0][1][0] = 76;
            pFsCheatReelStops[0][2][0] = 97;
            pFsCheatReelStops[0][3][0] = 7;
            pFsCheatReelStops[0][4][0] = 94;

            pFsCheatReelStops[1][0][0] = 116;
            pFsCheatReelStops[1][1][0] = 62;
            pFsCheatReelStops[1][2][0] = 71;
            pFsCheatReelStops[1][3][0] = 102;
            pFsCheatReelStops[1][4][0] = 103;
            pCheatWindow.ActivateFreeSpinCheat(pFsCheatReelStops);
            // Each custom cheat is added and then its button index is read straight away, so these
            // pairs must stay together in this order.
            pCheatWindow.AddCustomCheat("Full Stack Wild", new HydraPhantomButton.HandleButtonEvent(CheatFullStackWild),true);
            iCheatWildButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Full Stack Wheel", new HydraPhantomButton.HandleButtonEvent(CheatFullStackWheel), true);
            iCheatWheelButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Kill FS", new HydraPhantomButton.HandleButtonEvent(CheatKillFS),true);
        }

        /// <summary>
        /// Flips the math model's wild-clump cheat flag and colours the button to show the new
        /// state.
        /// </summary>
        private void CheatFullStackWild(ButtonEvent e) {
            (mathModel as PeekaBooPixieHDMathModel).CheatTriggerWildClumps = !(mathModel as PeekaBooPixieHDMathModel).CheatTriggerWildClumps;
            pCheatWindow.SetCheatTextColor(iCheatWildButtonID, (mathModel as PeekaBooPixieHDMathModel).CheatTriggerWildClumps);
        }

        /// <summary>
        /// Turns the wheel-clump cheat on only while the wild-clump cheat is off; pressing it while
        /// on always turns it off.
        /// </summary>
        private void CheatFullStackWheel(ButtonEvent e) {
            (mathModel as PeekaBooPixieHDMathModel).CheatTriggerWheelClumps = !(mathModel as PeekaBooPixieHDMathModel).CheatTriggerWheelClumps && !(mathModel as PeekaBooPixieHDMathModel).CheatTriggerWildClumps;
            pCheatWindow.SetCheatTextColor(iCheatWheelButtonID, (mathModel as PeekaBooPixieHDMathModel).CheatTriggerWheelClumps);
        }

        /// <summary>
        /// Cuts the remaining free spins down to one, so the session ends after the next spin.
        /// </summary>
        private void CheatKillFS(ButtonEvent e) {
            if (FreeSpinsRemain()) {
                SetNumberOfFreeSpins(1);
            }
        }

        /// <summary>
        /// Queue order is wheel, then pickem or retrigger, then five-of-a-kind, then big win. The
        /// wheel needs exactly 12 landed copies of symbol 11, and the free-spin bonuses need
        /// exactly 3 copies of symbol 10.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if (iNumWheelBonusSymbolLanded == 12) {
                AddWheelBonusToQueue(theQueue);
            }
            if (iNumFreeSpinBonusSymbolLanded == 3 && !IsDoingFreeSpins) {
                // The free-spin bonuses are skipped only when insta-spins and base-game-only
                // testing are both on.
                if (!bInstaSpinsEnabled || !bTestBaseGameOnly) {
                    AddPickemBonusToQueue(theQueue);
                }
            } else {
                if (iNumFreeSpinBonusSymbolLanded == 3) {
                    if (!bInstaSpinsEnabled || !bTestBaseGameOnly) {
                        AddRetriggerBonusToQueue(theQueue);
                    }
                }
            }
            // Base Game sequence
            if (!IsDoingFreeSpins && ShouldDoFOAKAnims()) {
                // Five-of-a-kind and big win are checked only in the base game; if the same spin
                // also triggered free spins, the count-up after those free spins is made not
                // instant.
                if (iNumFreeSpinBonusSymbolLanded == 3) {
                    bCountUpBeInstantAfterFreespin = false;
                }
                AddFOAKBonusToQueue(theQueue);
            }
            if (!IsDoingFreeSpins && (pSlotCelebrationManager as PeekaBooPixieHDCelebrations).ShouldDoBigWinCelebration(GetTotalBetAmount(true), GetDummyTotalWinAmount())) {
                if (iNumFreeSpinBonusSymbolLanded == 3) {
                    bCountUpBeInstantAfterFreespin = false;
                }
                AddBigWinBonusToQueue(theQueue);
            }
        }

        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue) {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            // The tally transition runs when the last free spin is done, unless that spin
            // retriggered, since the retrigger adds spins later in UpdateRetrigger.
            if (IsDoingFreeSpins && !FreeSpinsRemain() && iNumFreeSpinBonusSymbolLanded != 3) {
                AddTransOutBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// The six queue builders share one pattern and differ in the iUniqueID that InitBonus and
        /// UpdateBonus route on: 0 big win, 1 pickem, 2 transition out, 3 five-of-a-kind, 4 wheel,
        /// 5 retrigger.
        /// </summary>
        private void AddFOAKBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = 3;
            tempBonus.fTimeToShowTriggered = 0f;
            tempBonus.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(tempBonus, theQueue);
        }

        private void AddBigWinBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = 0;
            tempBonus.fTimeToShowTriggered = 0f;
            tempBonus.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(tempBonus, theQueue);
        }

        private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = true;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = 4;
            tempBonus.fTimeToShowTriggered = 0f;
            tempBonus.fTimeToTransitionOutOf = 0f;
            tempBonus.line.winningLineType = WinningLineTypes.BONUS;
            // The wheel entry is added to the reel set as a bonus-type winning line, with no
            // symbols marked on it.
            GetAppropriateReelSet().AddWinningLine(tempBonus.line);
            AddBonusToQueue(tempBonus, theQueue);
        }

        private void AddPickemBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = 1;
            // Pickem and retrigger wait 50 ms before their triggered display, or 0 with
            // insta-spins, and mark every visible bonus symbol as their line.
            tempBonus.fTimeToShowTriggered = ((!bInstaSpinsEnabled) ? 50f : 0f);
            tempBonus.fTimeToTransitionOutOf = 0f;
            tempBonus.line.winningLineType = WinningLineTypes.BONUS;
            SetWinningLinesForBonus(tempBonus);
            AddBonusToQueue(tempBonus, theQueue);
        }

        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = 5;
            tempBonus.fTimeToShowTriggered = ((!bInstaSpinsEnabled) ? 50f : 0f);
            tempBonus.fTimeToTransitionOutOf = 0f;
            tempBonus.line.winningLineType = WinningLineTypes.BONUS;
            SetWinningLinesForBonus(tempBonus);
            AddBonusToQueue(tempBonus, theQueue);
        }

        /// <summary>
        /// Called while the pickem bonus is running and put at the front of m_BonusQueue, so the
        /// free spins start straight after the pickem with the picked count.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int freeSpinsAwarded) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = true;
            tempBonus.bNeedToShowTriggeredText = true;
            tempBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            tempBonus.fTimeToShowTriggered = 0f;
            tempBonus.fTimeToTransitionOutOf = 0f;
            tempBonus.m_bUsePayoutTaskQueue = true;
            tempBonus.iFreeSpinCount = freeSpinsAwarded;
            tempBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(tempBonus);
            GetAppropriateReelSet().AddWinningLine(tempBonus.line);
            AddBonusToFrontOfQueue(tempBonus, theQueue);
        }

        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue) {
            BonusInformation tempBonus = new BonusInformation();
            tempBonus.bHideHUDItems = false;
            tempBonus.bNeedsToShowPaylineInfo = false;
            tempBonus.bNeedToShowTriggeredText = false;
            tempBonus.eTaskType = BonusRoundTasks.BONUS;
            tempBonus.iUniqueID = 2;
            tempBonus.fTimeToShowTriggered = 0f;
            tempBonus.fTimeToTransitionOutOf = 0f;
            AddBonusToQueue(tempBonus, theQueue);
        }

        /// <summary>
        /// Returning 0 makes the free-spin exit take no time here; the visible ending comes from
        /// the transition-out bonus.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration() {
            return 0;
        }

        /// <summary>
        /// Sends the current bonus ID to its Init method; an ID outside 0 to 5 gets only the base
        /// behaviour. UpdateBonus uses the same mapping.
        /// </summary>
        public override void InitBonus() {
            base.InitBonus();
            int currentId = GetCurrentBonusID();
            if (currentId == 0) {
                InitBigWin();
            } else if (currentId == 3) {
                InitFOAK();
            } else if (currentId == 4) {
                InitWheelBonus();
            } else if (currentId == 1) {
                InitPickem();
            } else if (currentId == 2) {
                InitTransOut();
            } else if (currentId == 5) {
                InitRetrigger();
            }
        }

        public override void UpdateBonus() {
            base.UpdateBonus();
            int currentId = GetCurrentBonusID();
            if (currentId == 0) {
                UpdateBigWin();
            } else if (currentId == 3) {
                UpdateFOAK();
            } else if (currentId == 4) {
                UpdateWheelBonus();
            } else if (currentId == 1) {
                UpdatePickem();
            } else if (currentId == 2) {
                UpdateTransOut();
            } else if (currentId == 5) {
                UpdateRetrigger();
            }
        }

        /// <summary>
        /// Stops the reel set during the wheel and works out the whole result before any animation
        /// starts.
        /// </summary>
        private void InitWheelBonus() {
            float pTime = PhantomUtil.PhantomGetTimeMS();
            GetAppropriateReelSet().SetIsActive(false);
            PhantomArrayList<int> wheelStops = new PhantomArrayList<int>();
            int wheelStop = 0;
            int wheelPrize = 0;
            int currType = 0;
            do {
                wheelStop = (mathModel as PeekaBooPixieHDMathModel).GetNextWheelStop(currType);
                wheelStops.Add(wheelStop);
                wheelPrize = (mathModel as PeekaBooPixieHDMathModel).GetPrizeForWheelStop(wheelStop, currType);
                if ((mathModel as PeekaBooPixieHDMathModel).IsWheelPrizeAMultiplier(wheelPrize)) {
                    m_i64BonusWinAmount *= wheelPrize;
                } else {
                    m_i64BonusWinAmount += (wheelPrize * m_iBetPerLine);
                }
                currType++;
            } while (!(mathModel as PeekaBooPixieHDMathModel).IsWheelPrizeAMultiplier(wheelPrize));
            // The wheel round gets the stops in order plus the final amount, so what it shows
            // matches the amount added here.
            pWheelBonusRound.ActivateBonusRound(pTime, m_i64BonusWinAmount, m_iBetPerLine, wheelStops);
            if (!bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(pTime, 0f);
            }
        }

        private void UpdateWheelBonus() {
            // Finishes when the timer wait is over and the wheel's UpdateLogic returns -1; then
            // the reel set is turned back on and payout resumes.
            if (pSprite_Timer.ActionsComplete() && pWheelBonusRound.UpdateLogic() == -1) {
                GetAppropriateReelSet().SetIsActive(true);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Big win and five-of-a-kind each show their start animation with a sound and hold the
        /// bonus for that animation's length, or not at all with insta-spins.
        /// </summary>
        private void InitBigWin() {
            float currDelay = PhantomUtil.PhantomGetTimeMS();
            pSprite_INF_XX_Big_Winner_Anim_Start.QueueFadeFromCurrent(currDelay, 1f, 0f);
            pSprite_INF_XX_Big_Winner_Anim_Start.QueueStartAnimation(currDelay);
            pSprite_INF_XX_Big_Winner_Anim_Start.QueuePlaySound(currDelay, assetMap_PP.pSample_leaves_spinning);
            currDelay += pSprite_INF_XX_Big_Winner_Anim_Start.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            if (!bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(currDelay, 0f);
            }
        }

        /// <summary>
        /// The animation is hidden and stopped only once the wait is over, then payout goes on.
        /// </summary>
        private void UpdateBigWin() {
            if (pSprite_Timer.ActionsComplete()) {
                float currDelay = PhantomUtil.PhantomGetTimeMS();
                pSprite_INF_XX_Big_Winner_Anim_Start.QueueFadeFromCurrent(currDelay, 0f, 0f);
                pSprite_INF_XX_Big_Winner_Anim_Start.QueueStopAnimation(currDelay);
                CheckPayoutStatus();
            }
        }

        private void InitFOAK() {
            float currDelay = PhantomUtil.PhantomGetTimeMS();
            pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.QueueFadeFromCurrent(currDelay, 1f, 0f);
            pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.QueueStartAnimation(currDelay);
            pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.QueuePlaySound(currDelay, assetMap_PP.pSample_PP_5OAK);
            currDelay += pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            if (!bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(currDelay, 0f);
            }
        }

        private void UpdateFOAK() {
            if (pSprite_Timer.ActionsComplete()) {
                float currDelay = PhantomUtil.PhantomGetTimeMS();
                pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.QueueFadeFromCurrent(currDelay, 0f, 0f);
                pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.QueueStopAnimation(currDelay);
                CheckPayoutStatus();
            }
        }

        private void InitRetrigger() {
            float currDelay = PhantomUtil.PhantomGetTimeMS();
            // Free-spin music fades out over 500 ms for the retrigger animation and fades back in
            // when it ends.
            pSlotCelebrationManager.FadeOutFreeSpinMusic(500, 0);
            pSprite_Congrats_Anim_Retrigger.QueueFadeFromCurrent(currDelay, 1f, 0f);
            pSprite_Congrats_Anim_Retrigger.QueueStartAnimation(currDelay);
            pSprite_Congrats_Anim_Retrigger.QueuePlaySound(currDelay, assetMap_PP.pSample_retrigger);
            currDelay += pSprite_Congrats_Anim_Retrigger.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            if (!bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(currDelay, 0f);
            }
        }

        private void UpdateRetrigger() {
            if (pSprite_Timer.ActionsComplete()) {
                pSlotCelebrationManager.FadeInFreeSpinMusic(500);
                // Adds the count from the last pickem's first prize to the remaining free spins,
                // so a retrigger repeats the earlier award.
                AdjustNumberOfFreeSpins(pickemPrizes[0], true);
                CheckPayoutStatus();
            }
        }

        private void InitPickem() {
            float currDelay = PhantomUtil.PhantomGetTimeMS();
            // The pickem is reset, then pickemPrizes is filled in GetNext order with -1 left in
            // unused slots, and the media controller gets the same array.
            pickemBonus.ResetState();
            PhantomPickemPrizeList pPickemList = (mathModel as PeekaBooPixieHDMathModel).GetFreeSpinPickemPrizeList();
            pickemPrizes = new int[]{
                -1,
                -1,
                -1,
                -1
            };
            for (int i = 0; i < pPickemList.prizes.Count; i++) {
                pickemPrizes[i] = (int)pPickemList.GetNext().iPrizeValue;
            }
            (mc_Pickem as PeekaBooPixieHDPickemMediaController).SetPrizes(pickemPrizes);
            if (!bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(currDelay, 0f);
            }
        }

        private void UpdatePickem() {
            if (pSprite_Timer.ActionsComplete()) {
                // With insta-spins the pickem is skipped: the free spins are queued right away and
                // the outro and teardown run at once. Otherwise the pickem runs until it reports
                // finished.
                if (bInstaSpinsEnabled) {
                    AddFreeSpinsBonusToQueue(m_BonusQueue, pickemPrizes[0]);
                    mc_Pickem.PlayOutro(PhantomUtil.PhantomGetTimeMS());
                    pickemBonus.DeInit();
                    pickemBonus.ResetState();
                    CheckPayoutStatus();
                } else {
                    pickemBonus.UpdateBonus();
                    if (pickemBonus.IsFinished()) {
                        AddFreeSpinsBonusToQueue(m_BonusQueue, pickemPrizes[0]);
                        CheckPayoutStatus();
                    }
                }
            }
        }

        private void InitTransOut() {
            float currDelay = PhantomUtil.PhantomGetTimeMS();
            pSprite_Timer.QueuePlaySound(currDelay, assetMap_PP.pSample_congrats_1);
            (pSlotCelebrationManager as PeekaBooPixieHDCelebrations).SetNextCountupBeInstant(bCountUpBeInstantAfterFreespin);
            // The flag is used once, then reset so later free-spin sessions count up instantly
            // unless another trigger clears it.
            bCountUpBeInstantAfterFreespin = true;
            pSprite_Tally_Anim.QueueFadeFromCurrent(currDelay, 1f, 0f);
            pSprite_Tally_Anim.QueueStartAnimation(currDelay);
            // The tally text fades in 1334.6681 ms after the tally animation starts and fades out
            // over 500.50052 ms from 3503.5037 ms.
            float tallyAnimRevealDelay = 1334.6681f;
            pSprite_Tally_Font.QueueFadeFromCurrent(currDelay + tallyAnimRevealDelay, 1f, 0f);
            pSprite_Tally_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L));
            tallyAnimRevealDelay = 3503.5037f;
            float tallyAnimHideDuration = 500.50052f;
            pSprite_Tally_Font.QueueFadeFromCurrent(currDelay + tallyAnimRevealDelay, 0f, tallyAnimHideDuration);
            currDelay += pSprite_Tally_Anim.GetAEComp().GetAnimationDuration(-1, -1, -1f);
            pSprite_Tally_Anim.QueueFadeFromCurrent(currDelay, 0f, 0f);
            pSprite_Tally_Anim.QueueStopAnimation(currDelay);
            // The wait ends 1000 ms after the tally animation, which is hidden and stopped at its
            // own end.
            currDelay += 1000f;
            m_eBonusSubstate = 0;
            if (!bInstaSpinsEnabled) {
                pSprite_Timer.QueueDummyAction(currDelay, 0f);
            }
        }

        private void UpdateTransOut() {
            float currDelay = PhantomUtil.PhantomGetTimeMS();
            // Step 0 plays the leaf animation and swipe sound and waits 533.8672 ms; step 1 goes
            // back to the base reel set and stops free-spin music, then waits the rest of the
            // swipe sample; step 2 resumes payout.
            if (m_eBonusSubstate == 0 && pSprite_Timer.ActionsComplete()) {
                pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.QueueFadeFromCurrent(currDelay, 1f, 0f);
                pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.QueueStartAnimation(currDelay);
                pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.QueuePlaySound(currDelay, assetMap_PP.pSample_swipe_down);
                float animDuration = pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.GetAEComp().GetAnimationDuration(-1, -1, -1f);
                pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.QueueFadeFromCurrent(currDelay + animDuration, 0f, 0f);
                pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.QueueStopAnimation(currDelay + animDuration);
                currDelay += 533.8672f;
                if (!bInstaSpinsEnabled) {
                    pSprite_Timer.QueueDummyAction(currDelay, 0f);
                }
                m_eBonusSubstate = 1;
            } else {
                if (m_eBonusSubstate == 1 && pSprite_Timer.ActionsComplete()) {
                    CalibrateNormalSpins();
                    pSlotCelebrationManager.StopFreeSpinMusic(1000f);
                    // Adding the sample length minus the first wait makes the two waits together
                    // last as long as the swipe sound.
                    currDelay += (assetMap_PP.pSample_swipe_down.GetSampleLength() - 533.8672f);
                    if (!bInstaSpinsEnabled) {
                        pSprite_Timer.QueueDummyAction(currDelay, 0f);
                    }
                    m_eBonusSubstate = 2;
                } else {
                    if (m_eBonusSubstate == 2 && pSprite_Timer.ActionsComplete()) {
                        CheckPayoutStatus();
                    }
                }
            }
        }

        public override void InitFreeSpinsTriggered() {
            base.InitFreeSpinsTriggered();
            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        /// <summary>
        /// Left empty; the reel sets are switched in DelegateCalibrateFreeSpins, which is attached
        /// to the pickem media controller.
        /// </summary>
        public override void CalibrateFreeSpins() {
        }

        /// <summary>
        /// Hides the base set, sets up random free-spin reels and shows them, and swaps the XX
        /// plate and frames for the B0 ones.
        /// </summary>
        public void DelegateCalibrateFreeSpins() {
            HydraReelSet pBaseReelSet = pListReelSets.At(0);
            HydraReelSet pFreeSpinReelSet = pListReelSets.At(1);
            pBaseReelSet.SetIsActive(false);
            pBaseReelSet.SetIsVisible(false);
            pFreeSpinReelSet.RandomizeReels();
            pFreeSpinReelSet.SetIsActive(true);
            pFreeSpinReelSet.SetIsVisible(true);
            pSprite_PLT_XX_Background_AECompData.SetFadeLevel(0f);
            pSprite_FRM_XX_Reel_Frames_AECompData.SetFadeLevel(0f);
            pSprite_PLT_B0_Background_AECompData.SetFadeLevel(1f);
            pSprite_FRM_B0_Reel_Frames_AECompData.SetFadeLevel(1f);
        }

        public override void CalibrateNormalSpins() {
            base.CalibrateNormalSpins();
            HydraReelSet pBaseReelSet = pListReelSets.At(0);
            HydraReelSet pFreeSpinReelSet = pListReelSets.At(1);
            pBaseReelSet.SetIsActive(true);
            pBaseReelSet.SetIsVisible(true);
            // Stops line cycling on the free-spin set before hiding it, then swaps the plate and
            // frames back to the XX versions, undoing DelegateCalibrateFreeSpins.
            pFreeSpinReelSet.EndPaylineCycle();
            pFreeSpinReelSet.SetIsActive(false);
            pFreeSpinReelSet.SetIsVisible(false);
            pSprite_PLT_XX_Background_AECompData.SetFadeLevel(1f);
            pSprite_FRM_XX_Reel_Frames_AECompData.SetFadeLevel(1f);
            pSprite_PLT_B0_Background_AECompData.SetFadeLevel(0f);
            pSprite_FRM_B0_Reel_Frames_AECompData.SetFadeLevel(0f);
        }

        /// <summary>
        /// Adds the copies of symbols 10 and 11 on the landed reel to the running counts, plays one
        /// landing sound, and chains the stop of the next reel.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID) {
            HydraReelSet reelSet = GetReelSet(iSetID);
            iNumFreeSpinBonusSymbolLanded += reelSet.GetNumberOfSymbolsOnReel(iReelID, 10);
            iNumWheelBonusSymbolLanded += reelSet.GetNumberOfSymbolsOnReel(iReelID, 11);
            // A wheel sound plays only when the count shows every reel so far was full of symbol
            // 11: 4 after reel 1, 8 after reel 2, 12 after reel 3, using samples 0, 1, 2.
            // Otherwise a free-spin sound plays for one new symbol 10 on each of reels 1 to 3, or
            // else the plain stop sound of that reel.
            if ((iNumWheelBonusSymbolLanded == 4 && iReelID == 1) || (iNumWheelBonusSymbolLanded == 8 && iReelID == 2) || iNumWheelBonusSymbolLanded == 12 && iReelID == 3) {
                assetMap_PP.pSamples_BonusWheelSymbolLanding[iReelID - 1].Play();
            } else {
                if ((iNumFreeSpinBonusSymbolLanded == 1 && iReelID == 1) || (iNumFreeSpinBonusSymbolLanded == 2 && iReelID == 2) || (iNumFreeSpinBonusSymbolLanded == 3 && iReelID == 3)) {
                    assetMap_PP.pSamples_BonusFreeSpinSymbolLanding[iNumFreeSpinBonusSymbolLanded - 1].Play();
                } else {
                    assetMap_PP.pSamples_rstop[iReelID].Play();
                }
            }
            // Every landed reel but the last stops the next one after 150 ms, or 300 ms while reel
            // 0 is fully wild; after the last reel the sparkles on the wild reels are hidden.
            if (iReelID < reelSet.GetNumberOfReels() - 1) {
                if (bDoWildReelAnims[0]) {
                    reelSet.StopReel(iReelID + 1, 300f);
                } else {
                    reelSet.StopReel(iReelID + 1, 150f);
                }
            } else {
                for (int i = 0; i < bDoWildReelAnims.Length; i++) {
                    if (bDoWildReelAnims[i]) {
                        float delay = PhantomUtil.PhantomGetTimeMS();
                        pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].QueueFadeFromCurrent(delay, 0f, 0f);
                        pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].QueueStopAnimation(delay);
                    }
                }
            }
        }

        /// <summary>
        /// A new spin puts the frames back on top of the symbols, and showing a winning line puts
        /// them under.
        /// </summary>
        public override void HandleSpinStarted(SlotEvent e) {
            base.HandleSpinStarted(e);
            bRenderFrameOnTopOfSymbols = true;
        }

        protected override void HandleShowWinningLine(SlotEvent e) {
            base.HandleShowWinningLine(e);
            bRenderFrameOnTopOfSymbols = false;
        }

        public override void UpdateGame() {
            base.UpdateGame();
            // Reel 0 of the active set is updated here as well as by the base update, and every
            // sprite used above is updated every frame.
            GetAppropriateReelSet().GetReel(0).Update();
            pSprite_Timer.Update();
            pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.Update();
            pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.Update();
            pSprite_CEL_Idle_Fairy_Exit.Update();
            pSprite_CEL_Idle_Fairy_Exit_HF.Update();
            pSprite_CEL_Idle_Fairy_Right_Anim_AECompData.Update();
            pSprite_CEL_Idle_Fairy_Right_HF_Anim_AECompData.Update();
            for (int i = 0; i < pSprite_CEL_Pixie_Dust_Anims.Length; i++) {
                pSprite_CEL_Pixie_Dust_Anims[i].Update();
            }
            for (int i = 0; i < pSprite_ANTP_XX_Sparkle_Anim_AECompData.Length; i++) {
                pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].Update();
            }
            pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.Update();
            pSprite_INF_XX_Big_Winner_Anim_Start.Update();
            pSprite_PLT_XX_Background_AECompData.Update();
            pSprite_PLT_B0_Background_AECompData.Update();
            pSprite_FRM_XX_Reel_Frames_AECompData.Update();
            pSprite_FRM_B0_Reel_Frames_AECompData.Update();
            pickemBonus.Update();
            pWheelBonusRound.UpdateGraphics();
            pSprite_Tally_Anim.Update();
            pSprite_Tally_Font.Update();
            pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.Update();
            pSprite_Congrats_Anim_Retrigger.Update();
        }

        /// <summary>
        /// Bonus rounds draw the same game layers as normal play, and the bonus visuals come from
        /// the overlay layers.
        /// </summary>
        public override void RenderBonusRound() {
            RenderGameLayers();
        }

        /// <summary>
        /// Both plates are drawn, and their fade levels decide which one shows.
        /// </summary>
        public override void RenderReelPlateLayer() {
            base.RenderReelPlateLayer();
            pSprite_PLT_XX_Background_AECompData.Draw();
            pSprite_PLT_B0_Background_AECompData.Draw();
        }

        public override void RenderSymbolsLayer() {
            if (!bRenderFrameOnTopOfSymbols) {
                pSprite_FRM_XX_Reel_Frames_AECompData.Draw();
                pSprite_FRM_B0_Reel_Frames_AECompData.Draw();
            }
            base.RenderSymbolsLayer();
            if (bRenderFrameOnTopOfSymbols) {
                pSprite_FRM_XX_Reel_Frames_AECompData.Draw();
                pSprite_FRM_B0_Reel_Frames_AECompData.Draw();
            }
        }

        public override void RenderPaylineOverlayLayer() {
            base.RenderPaylineOverlayLayer();
            if (!bInstaSpinsEnabled) {
                for (int i = 0; i < pSprite_ANTP_XX_Sparkle_Anim_AECompData.Length; i++) {
                    // Each reel's sparkles are clipped to layout rect 9 minus its index, so reel 0
                    // uses rect 9 and reel 4 uses rect 5. With insta-spins none of the sparkle or
                    // pixie sprites are drawn.
                    PhantomRect slotRect = assetMap_PP.cl_PP.GetRect(9 - i);
                    DrawUtils.SetClipRect(slotRect);
                    pSprite_ANTP_XX_Sparkle_Anim_AECompData[i].Draw();
                    DrawUtils.UnSetClipRect();
                }
                for (int i = 0; i < pSprite_CEL_Pixie_Dust_Anims.Length; i++) {
                    pSprite_CEL_Pixie_Dust_Anims[i].Draw();
                }
                pSprite_CEL_Fairy_Left_Exit_Anim_AECompData.Draw();
                pSprite_CEL_Fairy_Left_Right_Exit_Anim_AECompData.Draw();
                pSprite_CEL_Idle_Fairy_Exit.Draw();
                pSprite_CEL_Idle_Fairy_Exit_HF.Draw();
                pSprite_CEL_Idle_Fairy_Right_Anim_AECompData.Draw();
                pSprite_CEL_Idle_Fairy_Right_HF_Anim_AECompData.Draw();
            }
        }

        /// <summary>
        /// Tally, pickem, wheel and retrigger visuals are drawn only without insta-spins.
        /// </summary>
        public override void RenderGameOverlay() {
            base.RenderGameOverlay();
            if (!bInstaSpinsEnabled) {
                pSprite_Tally_Anim.Draw();
                pSprite_Tally_Font.Draw();
                pSprite_CEL_B0_Leaf_Congratulations_Anim_AECompData.Draw();
                pickemBonus.Draw();
                pWheelBonusRound.Draw();
                pSprite_Congrats_Anim_Retrigger.Draw();
            }
        }

        protected override void RenderCelebrations() {
            base.RenderCelebrations();
            pSprite_INF_XX_5_Of_A_Kind_Anim_AECompData.Draw();
            pSprite_INF_XX_Big_Winner_Anim_Start.Draw();
        }

        /// <summary>
        /// Set 1 is used during free spins and set 0 otherwise.
        /// </summary>
        private HydraReelSet GetAppropriateReelSet() {
            return pListReelSets.At(GetAppropriateReelSetID());
        }

        private int GetAppropriateReelSetID() {
            if (IsDoingFreeSpins) {
                return 1;
            }
            return 0;
        }

        /// <summary>
        /// Returns true if any winning line the reel set reports for the current bet has five
        /// symbols.
        /// </summary>
        private bool ShouldDoFOAKAnims() {
            int i;
            PhantomArrayList<WinningLineInfo> dummyWinningLines = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            for (i = 0; i < dummyWinningLines.Size(); i++) {
                if (dummyWinningLines.At(i).winningSymbolCount == 5) {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Sets a reel's flag true, then clears it at the first visible row that is not symbol 0,
        /// reading rows iFinalReelStop + 1 to iFinalReelStop + rows and wrapping with Mod. If reel
        /// 0 fails, the scan stops, so reels 1 to 4 keep the false from ResetSpinBasedVariables.
        /// </summary>
        private void ShouldDoWildReelAnims() {
            int i, j;
            bool bIsStackingWilds = false;
            for (i = 0; i < 5; i++) {
                bDoWildReelAnims[i] = true;
                HydraSlotReel tReel = GetAppropriateReelSet().GetReel(i);
                for (j = 1; j <= tReel.iVisibleRowCount; j++) {
                    int symbolIndex = HydraUtil.Mod(tReel.iFinalReelStop + j, tReel.iMaxReelStop);
                    if (tReel.GetSymbolIDAtReelStop(symbolIndex) != 0) {
                        bDoWildReelAnims[i] = false;
                        if (i == 0) {
                            bIsStackingWilds = true;
                        }
                        break;
                    }
                }
                if (bIsStackingWilds) {
                    break;
                }
            }
        }

        private bool ShouldDoFullStackWildFeature() {
            if (IsDoingFreeSpins) {
                return false;
            }
            // Applies when the set's count for symbol 0 equals five times reel 0's visible rows,
            // so with 4 rows every one of the 20 cells must be wild.
            int iNumWilds = GetAppropriateReelSet().GetTotalNumberOfSymbolsOnReels(0, false);
            if (iNumWilds == (5 * GetAppropriateReelSet().GetNumberOfVisibleRowsForReel(0))) {
                return true;
            }
            return false;
        }

        private void SetWinningLinesForBonus(BonusInformation pBonusInfo) {
            int i, j;
            PhantomArrayList<HydraSymbol> pWinningBonusSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol tBonusSymbol = null;
            int basegame = GetAppropriateReelSetID();
            WinningLineInfo pWinningLine = pBonusInfo.line;
            // Scans the reel set in play: the base set normally, the free-spin set for
            // retriggers during free spins.
            for (i = 0; i < pListReelSets.At(basegame).GetNumberOfReels(); i++) {
                // Visible rows are numbered from 1, so the loop runs to the row count inclusive.
                for (j = 1; j < pListReelSets.At(basegame).GetNumberOfVisibleRowsForReel(i) + 1; j++) {
                    tBonusSymbol = pListReelSets.At(basegame).GetHydraSymbolImage(i, j);
                    // Every visible bonus symbol becomes a point of interest on the line, and the
                    // last one found is kept as its winning symbol.
                    if (tBonusSymbol.IsBonusSymbol()) {
                        pWinningLine.AddSymbolOfInterest(i, j);
                        pWinningLine.SetWinningHydraSymbol(tBonusSymbol);
                        pWinningBonusSymbols.Add(tBonusSymbol);
                    }
                }
            }
            pWinningLine.winningSymbolCount = pWinningBonusSymbols.Size();
            pWinningLine.SetSymbolsInPayline(pWinningBonusSymbols);
            pWinningLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
        }

        /// <summary>
        /// Pushes to the front so this bonus runs before any entries already waiting.
        /// </summary>
        private void AddBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue) {
            pQueue.PushFront(bonusInfo);
        }

        private PhantomPoint GetRandomIdleFairyPosition(bool bPixieIsOnLeftSide) {
            PhantomPoint LeftSideMidPoint = (bPixieIsOnLeftSide) ? assetMap_PP.cl_PP.GetMidPoint(22) : assetMap_PP.cl_PP.GetMidPoint(21);
            PhantomPoint ExitReelSideMidPoint = (bPixieIsOnLeftSide) ? assetMap_PP.cl_PP.GetMidPoint(20) : assetMap_PP.cl_PP.GetMidPoint(19);
            // X comes from rect 22 on the HF side or 21 on the other, and y is a random float
            // between that rect's mid y and the mid y of rect 20 or 19.
            return new PhantomPoint(LeftSideMidPoint.x, UnityEngine.Random.Range(LeftSideMidPoint.y, ExitReelSideMidPoint.y));
        }

        public override bool CollectablesEnabled() {
            return true;
        }

        /// <summary>
        /// Both reel sets get the same collectables settings.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo) {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 20, -1);
            collectableInfo.SetReelSetInfo(1, 20, -1);
        }
    }
}

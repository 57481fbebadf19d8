/*
 * Runs one five-reel, 40-line slot game with a cherry wheel bonus, free spins and three mystery
 * progressive levels, on top of the HydraReelSlotGame base. The Init overrides set things up in a
 * fixed order: the asset map, then the math model, symbols and two reel sets (set 0 for the base
 * game, set 1 for free spins), then sprites and the wheel. Each reel landing feeds
 * HandleReelLandedEvent, which counts bonus symbols. That count, plus the math model's prize
 * lists, decides which bonus rounds the queue methods add. InitBonus and UpdateBonus then route
 * the current bonus ID to an Init/Update pair that steps m_eBonusSubstate forward each frame,
 * using pSprite_Timer's queued dummy actions as the clock.
 */
using System.Collections.Generic;
using Garvevia;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.CherryRedHD
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class CherryRedHDSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Delay passed to StopReel when each reel's landing starts stopping the next one. It uses
        /// the same units as the 4000 anticipation stop, which the code calls 4 seconds, so this is
        /// about 150 ms.
        /// </summary>
        private const float _REEL_STOP_TIME = 150;

        /// <summary>
        /// Set in InitAssetBundles. Almost every other Init method reads it, so InitAssetBundles
        /// has to run before them.
        /// </summary>
        private CherryRedHDAssetMap assetMap_CR;
        /// <summary>
        /// All 13 symbols, indexed by symbol ID and shared by both reel sets. ID 0 is set up as the
        /// wild and ID 12 as the bonus scatter.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;

        /// <summary>
        /// A sprite with no content. Its queued dummy actions act only as a timer: bonus substates
        /// move on once ActionsComplete reports that the last queued action has run.
        /// </summary>
        private PhantomSprite pSprite_Timer;
        private PhantomSprite pSprite_PLT_FS_AECompData;
        private PhantomSprite pSprite_PLT_BO_Anim_Wheel_AECompData;
        private PhantomSprite pSprite_PLT_BO_Anim_Cherry_AECompData;
        private PhantomSprite pSprite_PLT_BO_Anim_Touch_AECompData;
        private PhantomSprite pSprite_TRN_Anim_XX_AECompData;
        private PhantomSprite pSprite_CEL_BO_Wheel_Sparkle_AECompData;
        private PhantomSprite pSprite_WinAmountOnPayline;
        private PhantomSprite pSprite_CEL_Anim_Congrats_AECompData;
        private PhantomSprite pSprite_CEL_Anim_Congrats_Text;
        private PhantomSprite pSprite_CEL_Anim_Congrats100_AECompData;
        private PhantomSprite pSprite_CEL_Anim_Lv1_AECompData;
        private PhantomSprite pSprite_CEL_Anim_Lv2_AECompData;
        private PhantomSprite pSprite_CEL_Anim_Lv3_AECompData;
        private PhantomSprite pSprite_Progressive_Lv1_Text;
        private PhantomSprite pSprite_Progressive_Lv2_Text;
        private PhantomSprite pSprite_Progressive_Lv3_Text;
        private PhantomSprite pSprite_TRN_Anim_Mystery_AECompData;

        /// <summary>
        /// The bonus wheel. InitFSWheel gives it eight wedges, it rotates the cherry sprite
        /// embedded in the wheel composition, and UpdateGame ticks it every frame.
        /// </summary>
        private CherryRedHDWheel spinningCherry;

        // this is mostly cosmetics, the backend shouldn't need this 
        private int iNumbBonusSymbolLanded = 0;
        /// <summary>
        /// Makes sure the wheel bonus's winning line is added to the reel set at most once per
        /// wheel round, even when several stops of 4 or 7 land. InitWheelBonus resets it.
        /// </summary>
        private bool bWheelBonusWinningLineAlreadyAdded = false;
        /// <summary>
        /// Set when math stop segment 4 lands. It makes the end of the wheel round show the
        /// Congrats100 total box and a transition before the wheel fades.
        /// </summary>
        private bool bExitWheelWithoutFreeSpins = false;
        /// <summary>
        /// Free games from the prize returned when the wheel sequence is drawn. Each consumed stop
        /// other than 4 or 7 queues a free-spins bonus with this count.
        /// </summary>
        private int iNumFreeSpinsAwarded = 0;

        /// <summary>
        /// Index into pSamples_rs for the reel-spin track. StopStoryboardMusic moves it forward
        /// after each base-game spin and wraps it to 0 after the last entry.
        /// </summary>
        private int iCurrentReelSpinSoundTrack = 0;

        /// <summary>
        /// Step counter shared by all bonus state machines: the wheel uses 0–3, the progressives
        /// 0–2 and the trans-out 10–12. Each Init method sets its own starting value.
        /// </summary>
        private int m_eBonusSubstate = -1;

        private int wheelStopCheat = -1;     //for debugging, -1 = random, 0 - 7 = Wheel Stop 1 - 8 respectively
        /// <summary>
        /// Credits won per progressive level this spin (level value × total bet).
        /// AddPrePayBonusRoundsToQueue fills it, UpdateProgressives pays from it, and
        /// ResetSpinBasedVariables clears it.
        /// </summary>
        private long[] iProgWon = new long[3];
        /// <summary>
        /// The value of each progressive level as read from the math model's prize list. It is used
        /// to match a drawn prize to its level and, multiplied by the total bet, to show the
        /// jackpot amounts.
        /// </summary>
        private long[] iProgressiveValues;

        /// <summary>
        /// The wheel prizes for the current wheel round. Each click takes one with GetNext, and the
        /// round ends once CheckNext returns null.
        /// </summary>
        private PhantomPrizeList<CherryRedWheelPrize> prizeSequence;

        #region Progressive CheatState

        /// <summary>
        /// Toggled by the cheat buttons. The next base-game spin passes them to EnableProgCheat in
        /// level 3, 2, 1 order.
        /// </summary>
        private bool progressive1CheatEnabled;
        private bool progressive2CheatEnabled;
        private bool progressive3CheatEnabled;

        /// <summary>
        /// Button indexes captured right after each AddCustomCheat call, so later colour and text
        /// changes reach the right button.
        /// </summary>
        private int wheelStopCheatButtonIndex;
        private int progressive1CheatButtonIndex;
        private int progressive2CheatButtonIndex;
        private int progressive3CheatButtonIndex;

        #endregion

        public CherryRedHDSlotGame()
        {

        }

        public override void Awake()
        {
            base.Awake();

            UsePhantomSpriteMeshRenderablePixelHack = true;
        }

        public override PhantomSample GetIntroMusic()
        {
            return assetMap_CR.pSample_CR_SLOT_INTRO;
        }

        /// <summary>
        /// Besides the base music, starts the current reel-spin track, but only in the base game.
        /// StopStoryboardMusic fades it and moves to the next track.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            base.StartStoryboardMusic(fFadeInTime);

            if (!IsDoingFreeSpins)
            {
                assetMap_CR.pSamples_rs[iCurrentReelSpinSoundTrack].Play();
            }
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            base.StopStoryboardMusic(fFadeOutTime);

            if (!IsDoingFreeSpins)
            {
                // reels will be stopped already
                StopStoryboardSample(fFadeOutTime);

                // Moves round the track list. With four tracks the index runs 0, 1, 2, 3, 0, and
                // so on.
                if (iCurrentReelSpinSoundTrack == assetMap_CR.pSamples_rs.Length - 1)
                {
                    iCurrentReelSpinSoundTrack = 0;
                }
                else
                {
                    iCurrentReelSpinSoundTrack++;
                }
            }            
        }

        /// <summary>
        /// Fades only the current reel-spin track, and only if it exists and is playing.
        /// HandleReelLandedEvent also calls it with 100 when the anticipation wind-up starts, so
        /// the windup sample replaces the spin track.
        /// </summary>
        private void StopStoryboardSample(float fFadeOutTime)
        {
            PhantomSample pSample = assetMap_CR.pSamples_rs[iCurrentReelSpinSoundTrack];

            if (pSample != null && pSample.IsPlaying(0))
            {
                pSample.SetFadeOut(fFadeOutTime, -1, 8);
            }
        }

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // The Dictionary indexer throws KeyNotFoundException if this bundle is missing from
            // the loaded set.
            assetMap_CR = new CherryRedHDAssetMap(pLoadedBundles["CherryRedHD.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            // All 40 lines are always bet. The bet per line starts at the shared config default.
            m_iNumberOfPaylines = 40;

            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;
        }

        public override void InitPaycharts()
        {
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPayglassDrawRect(new PhantomRect(0, 0, 1.0f, 1.0f));

            // One paychart page per composition, in array order. Each page starts at full fade.
            for (int i = 0; i < assetMap_CR.PAY_AEComps.Length; ++i)
            {
                PhantomSprite pSprite = CreateSpriteFromAE(assetMap_CR.PAY_AEComps[i], 1.0f);
                m_pPaychartObject.AddPaychartPageSprite(pSprite);
            }
        }

        /// <summary>
        /// The paychart navigation handlers here only play the click sample.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_Click.Play();
        }

        public override void InitPhantomSprites()
        {

            // The base reel plate starts visible. The free-spin plate and the bonus sprites below
            // start at fade 0 and are faded in when needed.
            spriteReelPlate = CreateSpriteFromAE(assetMap_CR.PLT_BG_AECompData, 1.0f);

            pSprites_ReelPlateBorders = new PhantomSprite[4];
            for (int i = 0; i < 4; ++i)
            {
                pSprites_ReelPlateBorders[i] = new PhantomSprite();
            }

            pSprite_IntroMusicController = new PhantomSprite();

            // Bonus game
            pSprite_Timer = new PhantomSprite();
                        
            pSprite_PLT_FS_AECompData = CreateSpriteFromAE(assetMap_CR.PLT_FS_AECompData, 0.0f);
            pSprite_CEL_BO_Wheel_Sparkle_AECompData = CreateSpriteFromAE(assetMap_CR.CEL_BO_Wheel_Sparkle_AECompData, 0.0f);

            pSprite_PLT_BO_Anim_Wheel_AECompData = CreateSpriteFromAE(assetMap_CR.PLT_BO_Anim_Wheel_AECompData, 0.0f);
            // Created at full fade because it only appears as layer 9 inside the wheel
            // composition, which itself starts hidden. The same sprite becomes the control sprite
            // of spinningCherry, so rotating the wheel rotates this layer.
            pSprite_PLT_BO_Anim_Cherry_AECompData = CreateSpriteFromAE(assetMap_CR.PLT_BO_Anim_Cherry_AECompData, 1.0f);

            pSprite_PLT_BO_Anim_Touch_AECompData = CreateSpriteFromAE(assetMap_CR.PLT_BO_Anim_Touch_AECompData, 0.0f);

            AnimatingAEComposition aePLT_BO_Anim_Wheel = pSprite_PLT_BO_Anim_Wheel_AECompData.GetAnimatingAEComp();
            aePLT_BO_Anim_Wheel.ReplaceLayerWithPhantomSprite(9, pSprite_PLT_BO_Anim_Cherry_AECompData, false);

            // Layers 1–8 are the wedge highlight layers that HighlightWedgeOnBonusWheel turns on
            // one at a time. They all start off, the same state DisableAllHighlightWedges leaves.
            aePLT_BO_Anim_Wheel.SetLayerDisabled(1, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(2, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(3, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(4, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(5, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(6, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(7, true);
            aePLT_BO_Anim_Wheel.SetLayerDisabled(8, true);

            pSprite_TRN_Anim_XX_AECompData = CreateSpriteFromAE(assetMap_CR.TRN_Anim_XX_AECompData, 0.0f);

            pSprite_WinAmountOnPayline = new PhantomSprite();
            // The win text starts empty and hidden. UpdateGame copies the payline renderer's fade
            // onto it every frame, and the draw width is capped at the width of layout rect 1.
            pSprite_WinAmountOnPayline.CreateFromText(string.Empty, assetMap_CR.pFont_Payline);
            pSprite_WinAmountOnPayline.SetFadeLevel(0.0f);
            pSprite_WinAmountOnPayline.SetScale(0.8f);
            pSprite_WinAmountOnPayline.SetDrawWithinWidth(assetMap_CR.cl_CR.GetRect(1).w);

            pSprite_CEL_Anim_Congrats_AECompData = CreateSpriteFromAE(assetMap_CR.CEL_Anim_Congrats_AECompData, 0.0f);
            pSprite_CEL_Anim_Congrats100_AECompData = CreateSpriteFromAE(assetMap_CR.CEL_Anim_Congrats100_AECompData, 0.0f);
            
            pSprite_CEL_Anim_Congrats_Text = new PhantomSprite();
            pSprite_CEL_Anim_Congrats_Text.CreateFromText(string.Empty, assetMap_CR.pFont_Congrats);
            pSprite_CEL_Anim_Congrats_Text.SetFadeLevel(0.0f);
            // Text positions come from layout midpoints: 10 for the congrats text, and 8, 9 and 7
            // for the level 1, 2 and 3 progressive texts.
            pSprite_CEL_Anim_Congrats_Text.SetMidPosition(assetMap_CR.cl_CR.GetMidPoint(10));

            pSprite_CEL_Anim_Lv1_AECompData = CreateSpriteFromAE(assetMap_CR.CEL_Anim_Lv1_AECompData, 0.0f);
            pSprite_CEL_Anim_Lv2_AECompData = CreateSpriteFromAE(assetMap_CR.CEL_Anim_Lv2_AECompData, 0.0f);
            pSprite_CEL_Anim_Lv3_AECompData = CreateSpriteFromAE(assetMap_CR.CEL_Anim_Lv3_AECompData, 0.0f);


            // Starts visible and is drawn on the reel-plate layer under the three progressive
            // amount texts.
            pSprite_TRN_Anim_Mystery_AECompData = CreateSpriteFromAE(assetMap_CR.TRN_Anim_Mystery_AECompData, 1.0f);

            pSprite_Progressive_Lv1_Text = new PhantomSprite();
            pSprite_Progressive_Lv1_Text.CreateFromText(string.Empty, assetMap_CR.pFont_Mystery);
            // The progressive texts stay visible in every mode. UpdateGame rewrites them every
            // frame.
            pSprite_Progressive_Lv1_Text.SetFadeLevel(1.0f);
            pSprite_Progressive_Lv1_Text.SetMidPosition(assetMap_CR.cl_CR.GetMidPoint(8));
            pSprite_Progressive_Lv1_Text.SetScale(0.8f);

            pSprite_Progressive_Lv2_Text = new PhantomSprite();
            pSprite_Progressive_Lv2_Text.CreateFromText(string.Empty, assetMap_CR.pFont_Mystery);
            pSprite_Progressive_Lv2_Text.SetFadeLevel(1.0f);
            pSprite_Progressive_Lv2_Text.SetMidPosition(assetMap_CR.cl_CR.GetMidPoint(9));
            pSprite_Progressive_Lv2_Text.SetScale(0.8f);

            pSprite_Progressive_Lv3_Text = new PhantomSprite();
            pSprite_Progressive_Lv3_Text.CreateFromText(string.Empty, assetMap_CR.pFont_Mystery);
            pSprite_Progressive_Lv3_Text.SetFadeLevel(1.0f);
            pSprite_Progressive_Lv3_Text.SetMidPosition(assetMap_CR.cl_CR.GetMidPoint(7));
            pSprite_Progressive_Lv3_Text.SetScale(0.8f);

            // Has to come after the cherry sprite is created, because the wheel attaches to it as
            // its control sprite.
            InitFSWheel();

        }

        /// <summary>
        /// Clones the composition, so every sprite animates on its own even when two sprites use
        /// the same asset. Each sprite is centred at (0.5, 0.5), and fade sets whether it starts
        /// hidden (0) or visible (1).
        /// </summary>
        private PhantomSprite CreateSpriteFromAE(AnimatingAEComposition ae, float fade)
        {
            PhantomSprite pSprite = new PhantomSprite();
            pSprite.CreateFromAnimatingAEComposition(ae.Clone());
            pSprite.SetMidPositionXY(0.5f, 0.5f);
            pSprite.SetFadeLevel(fade);

            return pSprite;
        }

        /// <summary>
        /// Builds eight 45° wedges, with wedge 0 centred on 0°. Start = 360 − 22.5 = 337.5, so
        /// wedge 0 spans 337.5→22.5 (wrapped), wedge 1 spans 22.5→67.5, and so on up to wedge 7 at
        /// 292.5→337.5. Wedge IDs are the loop index.
        /// </summary>
        protected virtual void InitFSWheel()
        {
            spinningCherry = new CherryRedHDWheel();
            spinningCherry.AttachControlSprite(pSprite_PLT_BO_Anim_Cherry_AECompData);

            spinningCherry.SetSpinStartedSound(assetMap_CR.pSample_RW_WheelSpin_01c);
            spinningCherry.SetSpinStoppedSound(assetMap_CR.pSample_RW_WheelStop_02);

            spinningCherry.SetControlVariables(50f, 50f, 7500f, 400f);

            int iNumbSegments = 8;
            float fRotSegment = 360f / iNumbSegments;
            float fStart, fEnd;

            int i;

            float fOffset = fRotSegment / 2;
            fStart = 360f - fOffset;
            for (i = 0; i < iNumbSegments; i++)
            {
                fEnd = GetWheelWedgeEnd(fStart, fRotSegment);
                spinningCherry.AddWedge(new HydraWheelWedge(fStart, fEnd, i, 0));
                fStart = fEnd;
            }
        }

        /// <summary>
        /// Wraps an end angle past 360 back into range. It subtracts 360 only once, which is enough
        /// while the width is under 360. Example: 337.5 + 45 = 382.5 becomes 22.5.
        /// </summary>
        private float GetWheelWedgeEnd(float fStart, float fWidth)
        {
            float fReturn = fStart + fWidth;
            if (fReturn >= 360f)
            {
                fReturn -= 360f;
            }

            return fReturn;
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // Two lists paired by position (18 entries each) that are handed to the celebration
            // manager together. An edit to one has to keep the other in step.
            int[] iFullCountupAmounts = { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 10000000 };
            float[] countupDurations = { 200f, 450f, 900f, 1200f, 1500f, 2400f, 2800f, 3500f, 4000f, 5400f, 6800f, 8000f, 13990f, 22000f, 28000f, 34000f, 39938f, 40057f };

            PhantomSample[] stereoEnd = { assetMap_CR.pSample_CreditRack_STEREO };
            PhantomSample[] sampleEnd = { assetMap_CR.pSample_CreditRack_End };

            // Has to stay a CherryRedHDCelebrations, because this method and InitProgressives cast
            // the manager to that type to reach its extra setters.
            pSlotCelebrationManager = new CherryRedHDCelebrations(this.ShowAsCash);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(iFullCountupAmounts, countupDurations);

            pSlotCelebrationManager.InitBaseSamples(stereoEnd, sampleEnd);
            // Only the first free-spin music slot gets a sample; the other two are null.
            pSlotCelebrationManager.InitFreeSpinSamples(assetMap_CR.pSample_freespinmusic1, null, null);

            (pSlotCelebrationManager as CherryRedHDCelebrations).SetBigWinAEComp(assetMap_CR.PLT_XX_BigWinner_AECompData);
        }

        public override void InitMathModel()
        {
            // The math loader is attached before InitMathVars. InitSymbolLists and InitReelSets
            // read pays and reel strips from this model, so it has to exist before they run.
            mathModel = new CherryRedHDMathModel();

            mathModel.SetMathLoader(assetMap_CR.ml_CR);
            mathModel.InitMathVars();
        }

        protected override void InitSymbolLists()
        {
            // Every symbol takes its width and height from layout rect 1, the same rect that
            // limits the payline win text.
            PhantomRect pSymbolRectInColumnFive = assetMap_CR.cl_CR.GetRect(1);

            int i;

            pSymbols_Main = new HydraSymbol[13];

            HydraSymbol pSymbol = null;
            // Symbol IDs equal their array index, so pAnim_MainSymbols needs at least 13 entries.
            for (i = 0; i < 13; i++)
            {
                pSymbol = new HydraSymbol(i, assetMap_CR.pAnim_MainSymbols[i], pSymbolRectInColumnFive.w, pSymbolRectInColumnFive.h);
                pSymbol.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                pSymbols_Main[i] = pSymbol;
            }

            // WILD
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Main[0].SetWildOnlyMultiplierBehavior(1, false);
            pSymbols_Main[0].SetPaylineMultiplierBehavior(2, false);
            pSymbols_Main[0].SetUsesMultiplierWithMaxPay(false);

            // BONUS
            pSymbols_Main[12].SetIsBonusSymbol(true);
            // The bonus symbol is a non-wild scatter. HandleReelLandedEvent counts ID 12 directly,
            // and SetWinningLinesForBonus finds it through IsBonusSymbol.
            pSymbols_Main[12].SetWildBehavior(false, false);
            pSymbols_Main[12].SetIsScatterSymbol(true);
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();

            // Set 0 holds the base-game reel strips and set 1 the free-spin strips. Each is
            // indexed by reel column.
            int[][] basePayReelProbs = (mathModel as CherryRedHDMathModel).GetReelProbsForSet(0);
            int[][] bonusReelProbs = (mathModel as CherryRedHDMathModel).GetReelProbsForSet(1);

            // Both reel sets share the same payline shapes and colours.
            pPaylineConfiguration = new CherryRedHDPaylineConfig();

            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), basePayReelProbs);
            InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfiguration.GetPaylineShapes(), pPaylineConfiguration.GetPaylineColors(), bonusReelProbs);
        }

        /// <summary>
        /// Builds one set of five 3-row reels. The layout rects are read in reverse: column 0 uses
        /// rect 6 and column 4 uses rect 2. The bet per line comes from m_iBetPerLine. Only set 0
        /// starts active and visible.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            bool isBaseGameSet = (iSetID == 0);

            HydraReelSet pReelSet = new HydraReelSet(true);
            // These delegates send landing, multiplier and per-line multiplier queries back to
            // this class, so both sets react to the free-spin state.
            pReelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            pReelSet.AttachPaylineUsesMultiplierForPayoutDelegate(PaylineUsesMultiplierForPayout);

            pReelSet.SetReelSetID(iSetID);
            pReelSet.SetBetPerLine(m_iBetPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);

            int iColumn;
            for (iColumn = 0; iColumn < 5; iColumn++)
            {
                PhantomRect pReelRect = assetMap_CR.cl_CR.GetRect(6 - iColumn);

                if (iColumn == 4)
                {
                    // Widens the last reel. It moves 3/1024 left and grows by 7.5/1024, so its
                    // right edge moves out by 4.5/1024.
                    pReelRect.x -= 3f / 1024f;
                    pReelRect.w += 7.5f / 1024f;
                }

                HydraSlotReel pReel = new HydraSlotReel(iColumn, symbols, reelProbs[iColumn], 3, pReelRect, true);
                pReel.SetUseDirectSymbolSizeOption(false);
                pReelSet.Add(pReel);
            }

            HydraPaylineRenderer pPaylineRenderer = new CherryRedHDPaylineRenderer(assetMap_HydraBase.paylineDrawable, assetMap_CR.pTexture_SYM_XX_Border, assetMap_CR.pTexture_SYM_XX_Borderflames);
            pPaylineRenderer.SetPaylineThickness(9);
            pReelSet.AttachPaylineRenderer(pPaylineRenderer);

            pReelSet.SetDoBroadcastLineInfo(true);

            pReelSet.SetIsActive(isBaseGameSet);
            pReelSet.SetIsVisible(isBaseGameSet);

            pReelSet.Init();

            // Other code finds sets by list position (At(0) is base, At(1) is free spins), so sets
            // have to be added in ID order.
            pListReelSets.Add(pReelSet);
        }
        
        /// <summary>
        /// Runs before each spin. It clears the bonus-symbol count and progressive wins so earlier
        /// spins don't carry over, and zeroes the bonus win that the wheel adds to.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            iNumbBonusSymbolLanded = 0;

            iProgWon = new long[3];

            m_i64BonusWinAmount = 0;
        }

        /// <summary>
        /// In free spins, wins use the multiplier that InitWheelBonus took from the wheel prize.
        /// The base game always uses 1.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (IsDoingFreeSpins)
            {
                return m_iFreeSpinMultiplier;
            }

            return 1;
        }

        /// <summary>
        /// In free spins, a line uses the multiplier unless every symbol on it is wild. Example:
        /// wild, wild, 5 gives true, and three wilds give false. An empty list also gives false.
        /// The base game never uses it.
        /// </summary>
        private bool PaylineUsesMultiplierForPayout(PhantomArrayList<HydraSymbol> pList_PaylineSymbols, int iPaylineIndex)
        {
            if (IsDoingFreeSpins)
            {
                bool bOnlyWilds = true;
                for (int i = 0; i < pList_PaylineSymbols.Size(); i++)
                {
                    bOnlyWilds = (bOnlyWilds && pList_PaylineSymbols.At(i).SymbolIsWild());
                }

                return !bOnlyWilds;
            }
            return false;
        }

        /// <summary>
        /// Reads the progressive prize list once, with all three cheats forced on, to learn each
        /// level's value, then turns the cheats off. The list fills the array from the end (first
        /// prize goes to index 2), so it must hold at most three prizes, or the index would go
        /// below 0.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            iProgressiveValues = new long[3];
            bool[] progCheat = { true, true, true };
            (mathModel as CherryRedHDMathModel).EnableProgCheat(progCheat);                                                              //enable all the prog cheats

            PhantomPrizeList<PhantomPrize> pProgMultList = (mathModel as CherryRedHDMathModel).GetProgressivePrizeList();
            int i = iProgressiveValues.Length - 1;
            while (pProgMultList.CheckNext() != null)
            {
                PhantomPrize pTempMultPrize = pProgMultList.GetNext();
                iProgressiveValues[i] = pTempMultPrize.iPrizeValue;
                i--;
            }
            progCheat[0] = false;
            progCheat[1] = false;
            progCheat[2] = false;
            (mathModel as CherryRedHDMathModel).EnableProgCheat(progCheat);

        }

        /// <summary>
        /// Reel stops for the free-spin cheat, laid out as [reel set][reel][0]: two sets of five
        /// reels each.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            int[][][] active = HydraUtil.CreateActiveReelStops(2, 5);
            active[0][0][0] = 15;
            active[0][1][0] = 15;
            active[0][2][0] = 15;
            active[0][3][0] = 15;
            active[0][4][0] = 20;
            active[1][0][0] = 15;
            active[1][1][0] = 15;
            active[1][2][0] = 15;
            active[1][3][0] = 15;
            active[1][4][0] = 20;

            pCheatWindow.ActivateFreeSpinCheat(active);

            // Each custom button's index is read straight after it is added, because
            // GetLastCustomButtonIndex only reports the most recent one.
            pCheatWindow.AddCustomCheat("Big Win", CheatBigWin, true);
            pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);

            pCheatWindow.AddCustomCheat("Wheel Stop", CheatWheelStop, true);
            wheelStopCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(wheelStopCheatButtonIndex, false);


            pCheatWindow.AddCustomCheat("Progressive 1", CheatProgressive1, true);
            progressive1CheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(progressive1CheatButtonIndex, false);

            pCheatWindow.AddCustomCheat("Progressive 2", CheatProgressive2, true);
            progressive2CheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(progressive2CheatButtonIndex, false);

            pCheatWindow.AddCustomCheat("Progressive 3", CheatProgressive3, true);
            progressive3CheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(progressive3CheatButtonIndex, false);
        }

        /// <summary>
        /// Cycles through −1, 0, 1 … 7 and back to −1. Example: pressing at 7 gives −1, and the
        /// label returns to plain "Wheel Stop". InitWheelBonus passes the value to the math model.
        /// </summary>
        private void CheatWheelStop(ButtonEvent e)
        {
            if (wheelStopCheat == 7)
            {
                wheelStopCheat = -1;
                pCheatWindow.SetCheatTextColor(wheelStopCheatButtonIndex, false);
                pCheatWindow.SetCheatText(wheelStopCheatButtonIndex, "Wheel Stop");
            }
            else
            {
                wheelStopCheat++;
                pCheatWindow.SetCheatTextColor(wheelStopCheatButtonIndex, true);
                pCheatWindow.SetCheatText(wheelStopCheatButtonIndex, "Wheel Stop " + wheelStopCheat.ToString());
            }
        }

        /// <summary>
        /// Takes effect on the next base-game spin, when AddPrePayBonusRoundsToQueue passes the
        /// flags to the math model.
        /// </summary>
        private void CheatProgressive1(ButtonEvent e)
        {
            progressive1CheatEnabled = !progressive1CheatEnabled;
            pCheatWindow.SetCheatTextColor(progressive1CheatButtonIndex, progressive1CheatEnabled);
        }

        private void CheatProgressive2(ButtonEvent e)
        {
            progressive2CheatEnabled = !progressive2CheatEnabled;
            pCheatWindow.SetCheatTextColor(progressive2CheatButtonIndex, progressive2CheatEnabled);
        }

        private void CheatProgressive3(ButtonEvent e)
        {
            progressive3CheatEnabled = !progressive3CheatEnabled;
            pCheatWindow.SetCheatTextColor(progressive3CheatButtonIndex, progressive3CheatEnabled);
        }

        /// <summary>
        /// Sets every reel of both sets to stop 18. Only the set for the current mode is moved and
        /// flagged for the cheat.
        /// </summary>
        private void CheatBigWin(ButtonEvent e)
        {
            int[][][] reelstops = new int[2][][];
            reelstops[0] = new int[5][];
            reelstops[1] = new int[5][];
            reelstops[0][0] = new int[1];
            reelstops[0][1] = new int[1];
            reelstops[0][2] = new int[1];
            reelstops[0][3] = new int[1];
            reelstops[0][4] = new int[1];
            reelstops[1][0] = new int[1];
            reelstops[1][1] = new int[1];
            reelstops[1][2] = new int[1];
            reelstops[1][3] = new int[1];
            reelstops[1][4] = new int[1];
            reelstops[0][0][0] = 18;
            reelstops[0][1][0] = 18;
            reelstops[0][2][0] = 18;
            reelstops[0][3][0] = 18;
            reelstops[0][4][0] = 18;
            reelstops[1][0][0] = 18;
            reelstops[1][1][0] = 18;
            reelstops[1][2][0] = 18;
            reelstops[1][3][0] = 18;
            reelstops[1][4][0] = 18;

            HydraReelSet reelset = GetAppropriateReelSet();
            for (int i = 0; i < 5; i++) reelset.GetReel(i).SetReelPosition(reelstops[GetAppropriateReelSetID()][i][0]);
            reelset.CheatAllReels(reelstops[GetAppropriateReelSetID()]);
            reelset.SetReelsToCheat();
        }

        /// <summary>
        /// Leaves one free spin, so the round ends after the next spin and
        /// AddPostPayBonusRoundsToQueue queues the trans-out.
        /// </summary>
        private void CheatKillFS(ButtonEvent e)
        {
            if (FreeSpinsRemain())
            {
                SetNumberOfFreeSpins(1);
            }
        }

        /// <summary>
        /// The wheel bonus is queued only when exactly three bonus symbols land in the base game.
        /// Then, on every base-game spin, each drawn progressive prize is matched by value to a
        /// level and paid as value × total bet. Example: value 50 with a total bet of 40 queues
        /// 2000 credits. A wheel and progressives can be queued on the same spin.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            if (iNumbBonusSymbolLanded == 3 && !IsDoingFreeSpins)
            {
                AddWheelBonusToQueue(theQueue);
            }
            if (!IsDoingFreeSpins)
            {
                bool[] progCheat = { progressive3CheatEnabled, progressive2CheatEnabled, progressive1CheatEnabled };
                (mathModel as CherryRedHDMathModel).EnableProgCheat(progCheat);

                PhantomPrizeList<PhantomPrize> pProgMultList = (mathModel as CherryRedHDMathModel).GetProgressivePrizeList();
                while (pProgMultList.CheckNext() != null)
                {
                    PhantomPrize pTempMultPrize = pProgMultList.GetNext();
                    // Matching is by value, so if two levels had the same value, only the lower
                    // index would ever match.
                    if (pTempMultPrize.iPrizeValue == iProgressiveValues[0])
                    {
                        iProgWon[0] = pTempMultPrize.iPrizeValue * GetTotalBetAmount(true);
                        AddProgressive1BonusToQueue(theQueue, GetTotalBetAmount(true) * pTempMultPrize.iPrizeValue);
                    }
                    else if (pTempMultPrize.iPrizeValue == iProgressiveValues[1])
                    {
                        iProgWon[1] = pTempMultPrize.iPrizeValue * GetTotalBetAmount(true);
                        AddProgressive2BonusToQueue(theQueue, GetTotalBetAmount(true) * pTempMultPrize.iPrizeValue);

                    }
                    else if (pTempMultPrize.iPrizeValue == iProgressiveValues[2])
                    {
                        iProgWon[2] = pTempMultPrize.iPrizeValue * GetTotalBetAmount(true);
                        AddProgressive3BonusToQueue(theQueue, GetTotalBetAmount(true) * pTempMultPrize.iPrizeValue);
                    }
                }
            }
        }

        /// <summary>
        /// Queues the trans-out bonus (ID 6) only after paying the last free spin.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (IsDoingFreeSpins && !FreeSpinsRemain())
            {
                AddTransOutBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// The bonus ID equals the progressive level index (0–2), which InitBonus and UpdateBonus
        /// use as the level. paylineIndex −2 marks a line with no payline, so HandleShowWinningLine
        /// clears the payline win text for it.
        /// </summary>
        private void AddProgressive1BonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
        {
            BonusInformation pBonus = new BonusInformation();
            pBonus.eTaskType = BonusRoundTasks.BONUS;
            pBonus.iUniqueID = 0;
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.fTimeToShowTriggered = 0;
            pBonus.fTimeToTransitionOutOf = 0;

            pBonus.line.winningLineType = WinningLineTypes.BONUS;
            pBonus.line.creditsWon = jackpotPrize;
            pBonus.line.paylineIndex = -2;
            pBonus.line.text = "LV 1 Mystery Progressive Pays " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, GetTotalBetAmount(true) >= 100, false, 1, true);

            AddBonusToQueue(pBonus, theQueue);
            GetAppropriateReelSet().AddWinningLine(pBonus.line.Clone());
        }

        private void AddProgressive2BonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
        {
            BonusInformation pBonus = new BonusInformation();
            pBonus.eTaskType = BonusRoundTasks.BONUS;
            pBonus.iUniqueID = 1;
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.fTimeToShowTriggered = 0;
            pBonus.fTimeToTransitionOutOf = 0;

            pBonus.line.winningLineType = WinningLineTypes.BONUS;
            pBonus.line.creditsWon = jackpotPrize;
            pBonus.line.paylineIndex = -2;
            pBonus.line.text = "LV 2 Mystery Progressive Pays " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, GetTotalBetAmount(true) >= 100, false, 1, true);

            AddBonusToQueue(pBonus, theQueue);
            GetAppropriateReelSet().AddWinningLine(pBonus.line.Clone());
        }

        private void AddProgressive3BonusToQueue(PhantomArrayList<BonusInformation> theQueue, long jackpotPrize)
        {
            BonusInformation pBonus = new BonusInformation();
            pBonus.eTaskType = BonusRoundTasks.BONUS;
            pBonus.iUniqueID = 2;
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.fTimeToShowTriggered = 0;
            pBonus.fTimeToTransitionOutOf = 0;

            pBonus.line.winningLineType = WinningLineTypes.BONUS;
            pBonus.line.creditsWon = jackpotPrize;
            pBonus.line.paylineIndex = -2;
            pBonus.line.text = "LV 3 Mystery Progressive Pays " + HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, GetTotalBetAmount(true) >= 100, false, 1, true);

            AddBonusToQueue(pBonus, theQueue);
            GetAppropriateReelSet().AddWinningLine(pBonus.line.Clone());
        }

        /// <summary>
        /// Wheel bonus, ID 5. The bonus symbols are collected now, but the line only reaches the
        /// reel set in UpdateWheelBonus, and only when stop 4 or 7 lands. creditsWon is not set
        /// here.
        /// </summary>
        private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = true;
            pBonus.bNeedToShowTriggeredText = false;
            pBonus.eTaskType = BonusRoundTasks.BONUS;
            pBonus.iUniqueID = 5;
            pBonus.fTimeToShowTriggered = 0;
            pBonus.fTimeToTransitionOutOf = 0;

            pBonus.line.winningLineType = WinningLineTypes.BONUS;

            SetWinningLinesForBonus(pBonus);

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Free-spin bonus, ID 3. UpdateWheelBonus calls it once for each consumed prize whose stop
        /// is neither 4 nor 7. Pushing it to the front of the queue makes it run before anything
        /// already queued, and its line is added to the reel set straight away.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, int freeSpinsAwarded)
        {
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = true;
            pBonus.bNeedToShowTriggeredText = true;
            pBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonus.iUniqueID = 3;
            pBonus.fTimeToShowTriggered = 0;
            pBonus.fTimeToTransitionOutOf = 0;

            pBonus.m_bUsePayoutTaskQueue = true;

            pBonus.iFreeSpinCount = freeSpinsAwarded;

            pBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            SetWinningLinesForBonus(pBonus);
            GetAppropriateReelSet().AddWinningLine(pBonus.line);

            AddBonusToFrontOfQueue(pBonus, theQueue);
        }

        /// <summary>
        /// Trans-out bonus, ID 6. It has no winning line; it only plays the end-of-free-spins
        /// sequence.
        /// </summary>
        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonus = new BonusInformation();
            pBonus.bHideHUDItems = false;
            pBonus.bNeedsToShowPaylineInfo = false;
            pBonus.bNeedToShowTriggeredText = false;
            pBonus.eTaskType = BonusRoundTasks.BONUS;
            pBonus.iUniqueID = 6;
            pBonus.fTimeToShowTriggered = 0;
            pBonus.fTimeToTransitionOutOf = 0;

            AddBonusToQueue(pBonus, theQueue);
        }

        /// <summary>
        /// The base transition out of free spins takes no time. Bonus 6 does the visual transition
        /// and calls CalibrateNormalSpins itself.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0f;
        }

        /// <summary>
        /// Routes by bonus ID: 5 is the wheel, 6 the trans-out, and 0–2 the progressive levels.
        /// Other IDs, such as free spins (3), do nothing here.
        /// </summary>
        public override void InitBonus()
        {
            if (GetCurrentBonusID() == 5)
            {
                InitWheelBonus();
            }
            else if (GetCurrentBonusID() == 6)
            {
                InitTransOut();
            }
            else if (GetCurrentBonusID() == 0)
            {
                InitProgressives(0);
            }
            else if (GetCurrentBonusID() == 1)
            {
                InitProgressives(1);
            }
            else if (GetCurrentBonusID() == 2)
            {
                InitProgressives(2);
            }
        }

        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (GetCurrentBonusID() == 5)
            {
                UpdateWheelBonus();
            }
            else if (GetCurrentBonusID() == 6)
            {
                UpdateTransOut();
            }
            else if (GetCurrentBonusID() == 0)
            {
                UpdateProgressives(0);
            }
            else if (GetCurrentBonusID() == 1)
            {
                UpdateProgressives(1);
            }
            else if (GetCurrentBonusID() == 2)
            {
                UpdateProgressives(2);
            }
        }

        /// <summary>
        /// Takes the base reels out of play and has the math model draw the wheel sequence, with
        /// the stop cheat applied. The returned prize credits iCredits × total bet (5 × 40 adds
        /// 200) and sets the free-spin multiplier and count. Unless insta-spins are on, the curtain
        /// plays now, the wheel fades in at the curtain's midpoint, and the touch prompt and the
        /// end of the timer wait come at its end.
        /// </summary>
        private void InitWheelBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            GetAppropriateReelSet().SetIsActive(false);

            (mathModel as CherryRedHDMathModel).ClearWheelSequence();
            (mathModel as CherryRedHDMathModel).EnableCheatWheelStop(wheelStopCheat);                       //enable the wheel stop cheat
            CherryRedWheelPrize pWheelPrize = (mathModel as CherryRedHDMathModel).SetWheelSequence();
            	    
            m_i64BonusWinAmount += pWheelPrize.iCredits * GetTotalBetAmount(true);
            m_iFreeSpinMultiplier = pWheelPrize.iMult;
            iNumFreeSpinsAwarded = pWheelPrize.iFreeGames;
            prizeSequence = (mathModel as CherryRedHDMathModel).GetWheelSequence();
            
            bWheelBonusWinningLineAlreadyAdded = false;
            bExitWheelWithoutFreeSpins = false;

            // Starts each wheel round from zero rotation, so SpinToWedgeID works from a known
            // angle.
            spinningCherry.ResetRotationToZero();

            if (!bInstaSpinsEnabled)
            {
                pSprite_TRN_Anim_XX_AECompData.QueuePlaySound(fTime, assetMap_CR.pSample_curtains);
                pSprite_TRN_Anim_XX_AECompData.QueueFade(fTime, 0.0f, 1.0f, 0f);
                pSprite_TRN_Anim_XX_AECompData.QueueStartAnimation(fTime);
            }

            float fAnimLength = pSprite_TRN_Anim_XX_AECompData.GetAnimatingComposition().GetAnimationDuration();
            float fMidPointOfAnimation = fAnimLength / 2f;

            if (!bInstaSpinsEnabled)
            {
                pSprite_PLT_BO_Anim_Wheel_AECompData.QueueFade(fTime + fMidPointOfAnimation, 0f, 1.0f, 0f);

                pSprite_PLT_BO_Anim_Touch_AECompData.QueueFade(fTime + fAnimLength, 0f, 1.0f, 0f);
                pSprite_PLT_BO_Anim_Touch_AECompData.QueueStartAnimation(fTime + fAnimLength);
            }

            m_eBonusSubstate = 0;

            if (!bInstaSpinsEnabled)
            {
                pSprite_Timer.QueueDummyAction(fTime + fAnimLength, 0.0f);
            }
        }

        /// <summary>
        /// Wheel state machine. In 0 it waits for the timer and a click (or insta-spins), takes the
        /// next prize and spins to its wedge. In 1 it highlights the passing wedge until the wheel
        /// stops. In 2 it plays the sparkle, then returns to 0 if prizes remain or otherwise starts
        /// the exit. In 3 it waits for the timer, clears highlights, re-enables the reels and calls
        /// CheckPayoutStatus.
        /// </summary>
        private void UpdateWheelBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_eBonusSubstate == 0 && pSprite_Timer.ActionsComplete())
            {
                bool bMouseClicked = PhantomUtil.IsMouseButtonDown();
                if (bMouseClicked || bInstaSpinsEnabled)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_CEL_BO_Wheel_Sparkle_AECompData.QueueFadeFromCurrent(fTime, 0f, 0f);
                        pSprite_CEL_BO_Wheel_Sparkle_AECompData.QueueStopAnimation(fTime);

                        pSprite_PLT_BO_Anim_Touch_AECompData.QueueFade(fTime, 1f, 0f, 0f);
                        pSprite_PLT_BO_Anim_Touch_AECompData.QueueStopAnimation(fTime);
                    }

                    if (prizeSequence.CheckNext() != null)
                    {
                        CherryRedWheelPrize pPrize = prizeSequence.GetNext();
                        // Stops 4 and 7 award no free spins here and only put the wheel's line on
                        // the reel set. Stop 4 also triggers the total-box ending. Every other
                        // stop queues a free-spin bonus.
                        if (pPrize.iStopSegment == 4 || pPrize.iStopSegment == 7)
                        {
                            if (pPrize.iStopSegment == 4)
                            {
                                bExitWheelWithoutFreeSpins = true;
                            }

                            if (!bWheelBonusWinningLineAlreadyAdded)
                            {
                                GetAppropriateReelSet().AddWinningLine(m_CurrentBonusStack.Last().line);
                                bWheelBonusWinningLineAlreadyAdded = true;
                            }
                        }
                        else
                        {
                            AddFreeSpinsBonusToQueue(m_BonusQueue, iNumFreeSpinsAwarded);
                        }

                        // Math segments and wheel wedges run in opposite directions (see
                        // MapMathWedgeWithCherryWedge).
                        int iWedgeID = MapMathWedgeWithCherryWedge(pPrize.iStopSegment);
                        spinningCherry.SpinToWedgeID(iWedgeID, true);
                    }

                    m_eBonusSubstate = 1;
                }
            }
            else if (m_eBonusSubstate == 1)
            {
                // With insta-spins the state moves to 2 at once, without waiting for the wheel to
                // stop.
                if (!spinningCherry.IsStopped() && !bInstaSpinsEnabled)
                {
                    HighlightWedgeOnBonusWheel(spinningCherry.GetCurrentWedgeID());
                }
                else
                {
                    m_eBonusSubstate = 2;
                }
            }
            else if (m_eBonusSubstate == 2)
            {
                if (!bInstaSpinsEnabled)
                {
                    SetMidPosOfSparkleOnCorrectWedge(spinningCherry.GetCurrentWedgeID());
                    pSprite_CEL_BO_Wheel_Sparkle_AECompData.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0f, 1f, 0f);
                    pSprite_CEL_BO_Wheel_Sparkle_AECompData.QueueStartAnimation(PhantomUtil.PhantomGetTimeMS());
                }

                // Anything queued next (touch prompt, timer, exit fades) starts after the sparkle
                // finishes.
                float fSparkleAnimLength = pSprite_CEL_BO_Wheel_Sparkle_AECompData.GetAnimatingComposition().GetAnimationDuration();
                fTime += fSparkleAnimLength;

                if (prizeSequence.CheckNext() != null)
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_PLT_BO_Anim_Touch_AECompData.QueueFade(fTime, 0f, 1.0f, 0f);
                        pSprite_PLT_BO_Anim_Touch_AECompData.QueueStartAnimation(fTime);
                    }

                    m_eBonusSubstate = 0;
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_Timer.QueueDummyAction(fTime, 0f);
                    }
                }
                else
                {
                    float fSparkleAnimMidPoint = 0f;
                    if (!bInstaSpinsEnabled)
                    {
                        if (bExitWheelWithoutFreeSpins)
                        {

                            pSprite_CEL_Anim_Congrats100_AECompData.QueuePlaySound(fTime, assetMap_CR.pSample_total_box);
                            pSprite_CEL_Anim_Congrats100_AECompData.QueueFade(fTime, 0f, 1.0f, 0f);

                            pSprite_CEL_Anim_Congrats_Text.QueueFade(fTime, 0.0f, 1.0f, 0f);
                            pSprite_CEL_Anim_Congrats_Text.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64BonusWinAmount, true, m_iBetPerLine >= 100, false, 1, true));

                            // Holds the total box for 3500 before the transition starts. The box
                            // fades out at the transition's midpoint.
                            fTime += 3500f;

                            pSprite_TRN_Anim_XX_AECompData.QueuePlaySound(fTime, assetMap_CR.pSample_trans_1);
                            pSprite_TRN_Anim_XX_AECompData.QueueFade(fTime, 0.0f, 1.0f, 0f);
                            pSprite_TRN_Anim_XX_AECompData.QueueStartAnimation(fTime);

                            float fAnimLength = pSprite_TRN_Anim_XX_AECompData.GetAnimatingComposition().GetAnimationDuration();
                            fSparkleAnimMidPoint = fAnimLength / 2f;
                            fTime += fSparkleAnimMidPoint;

                            pSprite_CEL_Anim_Congrats100_AECompData.QueueFade(fTime, 1.0f, 0f, 0f);

                            pSprite_CEL_Anim_Congrats_Text.QueueFade(fTime, 1.0f, 0f, 0f);
                        }

                        pSprite_PLT_BO_Anim_Wheel_AECompData.QueueFade(fTime, 1f, 0f, 100f);
                        pSprite_CEL_BO_Wheel_Sparkle_AECompData.QueueFade(fTime, 1f, 0f, 0f);
                        pSprite_CEL_BO_Wheel_Sparkle_AECompData.QueueStopAnimation(fTime);

                        // Without the total box, fSparkleAnimMidPoint stays 0 and the timer ends
                        // after the sparkle. With it, the timer ends at now + sparkle + 3500 + the
                        // full transition length.
                        pSprite_Timer.QueueDummyAction(fTime + fSparkleAnimMidPoint, 0f);
                    }
                    m_eBonusSubstate = 3;
                }
            }
            else if (m_eBonusSubstate == 3 && pSprite_Timer.ActionsComplete())
            {
                DisableAllHighlightWedges();
                GetAppropriateReelSet().SetIsActive(true);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Shows the free-spin total box with m_i64FreeSpinWinAmount, then leaves 3500 on the timer
        /// before UpdateTransOut starts the transition.
        /// </summary>
        private void InitTransOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            EndPaylineCycling();

            if (!bInstaSpinsEnabled)
            {
                pSprite_CEL_Anim_Congrats_AECompData.QueuePlaySound(fTime, assetMap_CR.pSample_total_box);
                pSprite_CEL_Anim_Congrats_AECompData.QueueFade(fTime, 0.0f, 1.0f, 0f);

                pSprite_CEL_Anim_Congrats_Text.QueueFade(fTime, 0.0f, 1.0f, 0f);
                pSprite_CEL_Anim_Congrats_Text.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100, false, 1, true));

                fTime += 3500;

                pSprite_Timer.QueueDummyAction(fTime, 0.0f);
            }

            m_eBonusSubstate = 10;
        }

        /// <summary>
        /// In 10 the transition starts and the code waits half its length. In 11, at the midpoint
        /// behind the curtain, it switches back to the base reels, fades out the free-spin plate
        /// and congrats, and waits another half. In 12 it calls CheckPayoutStatus.
        /// </summary>
        private void UpdateTransOut()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_eBonusSubstate == 10 && pSprite_Timer.ActionsComplete())
            {
                if (!bInstaSpinsEnabled)
                {
                    pSlotCelebrationManager.StopFreeSpinMusic(250);
                    pSprite_TRN_Anim_XX_AECompData.QueuePlaySound(fTime, assetMap_CR.pSample_trans_1);
                    pSprite_TRN_Anim_XX_AECompData.QueueFade(fTime, 0.0f, 1.0f, 0f);
                    pSprite_TRN_Anim_XX_AECompData.QueueStartAnimation(fTime);

                    float fAnimLength = pSprite_TRN_Anim_XX_AECompData.GetAnimatingComposition().GetAnimationDuration();
                    float fMidPointOfAnimation = fAnimLength / 2f;
                    pSprite_Timer.QueueDummyAction(fTime + fMidPointOfAnimation, 0.0f);
                }

                m_eBonusSubstate = 11;
            }
            else if (m_eBonusSubstate == 11 && pSprite_Timer.ActionsComplete())
            {
                CalibrateNormalSpins();

                if (!bInstaSpinsEnabled)
                {
                    pSprite_PLT_FS_AECompData.QueueFade(fTime, 1.0f, 0f, 0f);
                    spriteReelPlate.QueueFade(fTime, 0.0f, 1.0f, 0f);
                    pSprite_CEL_Anim_Congrats_AECompData.QueueFade(fTime, 1.0f, 0f, 0f);

                    pSprite_CEL_Anim_Congrats_Text.QueueFade(fTime, 1.0f, 0f, 0f);

                    float fAnimLength = pSprite_TRN_Anim_XX_AECompData.GetAnimatingComposition().GetAnimationDuration();
                    float fMidPointOfAnimation = fAnimLength / 2f;
                    pSprite_Timer.QueueDummyAction(fTime + fMidPointOfAnimation, 0.0f);
                }

                m_eBonusSubstate = 12;
            }
            // This is a plain if, so the state-12 check also runs in the same frame that state 11
            // is entered.
            if (m_eBonusSubstate == 12 && pSprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The award sound plays on the Lv1 sprite for every level. Only the matching level's
        /// animation fades in, and the timer holds substate 0 for 2000.
        /// </summary>
        private void InitProgressives(int progressiveLevel)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (!bInstaSpinsEnabled)
            {
                pSprite_CEL_Anim_Lv1_AECompData.QueuePlaySound(fTime, assetMap_CR.pSample_top_prog_award);

                (pSlotCelebrationManager as CherryRedHDCelebrations).SetNextCountupBeInstant(false);

                if (progressiveLevel == 0)
                {
                     
                    pSprite_CEL_Anim_Lv1_AECompData.QueueFadeFromCurrent(fTime, 1.0f, 0f);
                    pSprite_CEL_Anim_Lv1_AECompData.QueueStartAnimation(fTime);
                }
                else if (progressiveLevel == 1)
                {
                    pSprite_CEL_Anim_Lv2_AECompData.QueueFadeFromCurrent(fTime, 1.0f, 0f);
                    pSprite_CEL_Anim_Lv2_AECompData.QueueStartAnimation(fTime);
                }
                else if (progressiveLevel == 2)
                {
                    pSprite_CEL_Anim_Lv3_AECompData.QueueFadeFromCurrent(fTime, 1.0f, 0f);
                    pSprite_CEL_Anim_Lv3_AECompData.QueueStartAnimation(fTime);
                }

                pSprite_Timer.QueueDummyAction(fTime + 2000f, 0.0f);
            }

            m_eBonusSubstate = 0;
        }

        /// <summary>
        /// In 0, after the 2000 intro, it starts a 9000 auto-dismiss timer. In 1, a click or that
        /// timer clears the wait, fades out the sound (200) and the animation (100), and waits 100.
        /// In 2 it pays.
        /// </summary>
        private void UpdateProgressives(int progressiveLevel)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (m_eBonusSubstate == 0 && pSprite_Timer.ActionsComplete())
            {
                m_eBonusSubstate = 1;

                if (!bInstaSpinsEnabled)
                {
                    pSprite_Timer.QueueDummyAction(fTime + 9000f, 0);
                }
            }
            else if (m_eBonusSubstate == 1)
            {
                bool bMouseClicked = PhantomUtil.IsMouseButtonDown();
                if (bMouseClicked || pSprite_Timer.ActionsComplete())
                {
                    if (!bInstaSpinsEnabled)
                    {
                        pSprite_Timer.ClearActionsQueue();
                        pSprite_CEL_Anim_Lv1_AECompData.QueueFadeOutSound(fTime, 200f, assetMap_CR.pSample_top_prog_award, false);

                        if (progressiveLevel == 0)
                        {
                            pSprite_CEL_Anim_Lv1_AECompData.QueueFadeFromCurrent(fTime, 0f, 100f);
                            pSprite_CEL_Anim_Lv1_AECompData.QueueStopAnimation(fTime);
                        }
                        else if (progressiveLevel == 1)
                        {
                            pSprite_CEL_Anim_Lv2_AECompData.QueueFadeFromCurrent(fTime, 0f, 100f);
                            pSprite_CEL_Anim_Lv2_AECompData.QueueStopAnimation(fTime);
                        }
                        else if (progressiveLevel == 2)
                        {
                            pSprite_CEL_Anim_Lv3_AECompData.QueueFadeFromCurrent(fTime, 0f, 100f);
                            pSprite_CEL_Anim_Lv3_AECompData.QueueStopAnimation(fTime);
                        }

                        pSprite_Timer.QueueDummyAction(fTime + 100f, 0.0f);
                    }

                    m_eBonusSubstate = 2;
                }
            }
            else if (m_eBonusSubstate == 2 && pSprite_Timer.ActionsComplete())
            {
                // Replaces, rather than adds to, the bonus win with this level's amount. Example:
                // iProgWon[0] = 2000 pays 2000 for level 1.
                m_i64BonusWinAmount = iProgWon[progressiveLevel];
                CheckPayoutStatus();
            }

        }
        /// <summary>
        /// Free-spin music starts when free spins trigger. UpdateTransOut stops it with a 250 fade.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();

            pSlotCelebrationManager.StartFreeSpinMusic();
        }

        /// <summary>
        /// Swaps to reel set 1 with randomized reels and shows the free-spin plate instead of the
        /// base plate.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            HydraReelSet baseGameReels = pListReelSets.At(0);
            HydraReelSet FreeSpinReels = pListReelSets.At(1);

            baseGameReels.SetIsActive(false);
            baseGameReels.SetIsVisible(false);

            FreeSpinReels.RandomizeReels();
            FreeSpinReels.SetIsActive(true);
            FreeSpinReels.SetIsVisible(true);

            spriteReelPlate.SetFadeLevel(0f);
            pSprite_PLT_FS_AECompData.SetFadeLevel(1f);
        }

        /// <summary>
        /// Reverses CalibrateFreeSpins. It also ends payline cycling on the free-spin set, so its
        /// lines stop showing after the set is hidden.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            HydraReelSet baseGameReels = pListReelSets.At(0);
            HydraReelSet FreeSpinReels = pListReelSets.At(1);

            baseGameReels.SetIsActive(true);
            baseGameReels.SetIsVisible(true);

            FreeSpinReels.EndPaylineCycle();
            FreeSpinReels.SetIsActive(false);
            FreeSpinReels.SetIsVisible(false);

            spriteReelPlate.SetFadeLevel(1f);
            pSprite_PLT_FS_AECompData.SetFadeLevel(0f);
        }

        /// <summary>
        /// Adds the landed reel's bonus symbols to the spin count, then chains the next reel's
        /// stop. Example: bonus symbols on reels 0 and 1 give a count of 2 when reel 1 lands, so
        /// the reel-1 logo sound (which needs 1) does not play. If reel 2 lands with exactly two,
        /// reel 3 gets the slow anticipation stop. The last reel chains nothing.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            HydraReelSet pReelSet = GetReelSet(iSetID);
            iNumbBonusSymbolLanded += pReelSet.GetNumberOfSymbolsOnReel(iReelID, 12);

            if (!IsDoingFreeSpins)
            {
                // Each logo sound plays only when the count has risen by one on each of reels 1, 2
                // and 3 in turn. The count picks the sample, from index 0 to 2.
                if (iNumbBonusSymbolLanded == 1 && iReelID == 1 || (iNumbBonusSymbolLanded == 2 && iReelID == 2) || (iNumbBonusSymbolLanded == 3 && iReelID == 3))
                {
                    assetMap_CR.pSamples_logo[iNumbBonusSymbolLanded - 1].Play();
                }
            }

            if (iReelID == 2 && iNumbBonusSymbolLanded == 2 && !IsDoingFreeSpins)
            {
                if (!m_bDoingSkillStop)
                {
                    assetMap_CR.pSample_newWindup.Play();
                    StopStoryboardSample(100f);
                }
                pReelSet.StopReel(iReelID + 1, 4000f);                                                                 // 4 seconds to wind down
            }
            else if (iReelID < pReelSet.GetNumberOfReels() - 1)
            {
                pReelSet.StopReel(iReelID + 1, _REEL_STOP_TIME);
            }

            // stop sound that plays on each reel stop
            assetMap_CR.pSamples_rstop[iReelID].Play();

            // A skill stop cuts the anticipation windup short.
            if (m_bDoingSkillStop)
            {
                if (assetMap_CR.pSample_newWindup.IsPlaying())
                {
                    assetMap_CR.pSample_newWindup.Stop();
                }
            }
        }

        /// <summary>
        /// Puts the line's win amount at the first symbol on the line. Lines marked −2
        /// (progressives) clear the text. A line with no symbols and another index leaves the text
        /// as it was.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine pEventShowWinningLine = (e as SlotEventShowWinningLine);
            WinningLineInfo pWinningLineInfo = pEventShowWinningLine.winningLines.At(pEventShowWinningLine.currentShowingIndex);
            PhantomArrayList<HydraSymbol> pList_SymbolsInPayline = pWinningLineInfo.GetSymbolsInPayline();

            if (pList_SymbolsInPayline.Size() > 0 && pWinningLineInfo.paylineIndex != -2)
            {
                HydraSymbol pFirstSymbolInPayline = pList_SymbolsInPayline.At(0);
                PhantomPoint pFirstSymbolMidPosition = pFirstSymbolInPayline.GetMidPosition();

                pSprite_WinAmountOnPayline.SetMidPosition(pFirstSymbolMidPosition);
                pSprite_WinAmountOnPayline.SetText(HydraUtil.GetFormattedNumberStringFromPennies(pWinningLineInfo.creditsWon, true, m_iBetPerLine >= 100, false, 1, true));
            }
            else if (pWinningLineInfo.paylineIndex == -2)
            {
                pSprite_WinAmountOnPayline.SetText(string.Empty);
            }
        }
        
        public override void UpdateGame()
        {
            base.UpdateGame();

            pSprite_Timer.Update();
            spinningCherry.Update();
            pSprite_PLT_FS_AECompData.Update();
            pSprite_PLT_BO_Anim_Wheel_AECompData.Update();
            pSprite_CEL_BO_Wheel_Sparkle_AECompData.Update();
            pSprite_PLT_BO_Anim_Touch_AECompData.Update();
            pSprite_TRN_Anim_XX_AECompData.Update();
            pSprite_WinAmountOnPayline.Update();
            // The win text fades in and out with the payline renderer's controller sprite, so it
            // only shows while a payline is displayed.
            pSprite_WinAmountOnPayline.SetFadeLevel(GetAppropriateReelSet().GetPaylineRenderer().pSprite_Controller.GetFadeLevel());
            pSprite_CEL_Anim_Congrats_AECompData.Update();
            pSprite_CEL_Anim_Congrats100_AECompData.Update();
            pSprite_CEL_Anim_Congrats_Text.Update();
            pSprite_CEL_Anim_Lv1_AECompData.Update();
            pSprite_CEL_Anim_Lv2_AECompData.Update();
            pSprite_CEL_Anim_Lv3_AECompData.Update();
            pSprite_TRN_Anim_Mystery_AECompData.Update();

            // Each level's amount is its value × the current total bet, recomputed every frame so
            // bet changes show at once.
            pSprite_Progressive_Lv1_Text.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * iProgressiveValues[0], true, m_iBetPerLine >= 100, false, 1, true));
            pSprite_Progressive_Lv2_Text.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * iProgressiveValues[1], true, m_iBetPerLine >= 100, false, 1, true));
            pSprite_Progressive_Lv3_Text.SetText(HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * iProgressiveValues[2], true, m_iBetPerLine >= 100, false, 1, true));
            
            pSprite_Progressive_Lv1_Text.Update();
            pSprite_Progressive_Lv2_Text.Update();
            pSprite_Progressive_Lv3_Text.Update();
        }

        /// <summary>
        /// Bonus rounds draw through the normal game layers. The wheel and celebrations sit in the
        /// overlay and reel-plate layers.
        /// </summary>
        public override void RenderBonusRound()
        {
            RenderGameLayers();
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            pSprite_PLT_FS_AECompData.Draw();
            pSprite_TRN_Anim_Mystery_AECompData.Draw();
            pSprite_Progressive_Lv1_Text.Draw();
            pSprite_Progressive_Lv2_Text.Draw();
            pSprite_Progressive_Lv3_Text.Draw();
        }

        public override void RenderPaylineLayer()
        {
            base.RenderPaylineLayer();
            pSprite_WinAmountOnPayline.Draw();
        }

        /// <summary>
        /// Draw order sets the stacking. The transition covers the congrats box, and the level
        /// celebrations draw above everything.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            pSprite_PLT_BO_Anim_Wheel_AECompData.Draw();
            
            pSprite_CEL_BO_Wheel_Sparkle_AECompData.Draw();
            pSprite_PLT_BO_Anim_Touch_AECompData.Draw();
            pSprite_CEL_Anim_Congrats_AECompData.Draw();
            pSprite_CEL_Anim_Congrats100_AECompData.Draw();
            pSprite_CEL_Anim_Congrats_Text.Draw();
            pSprite_TRN_Anim_XX_AECompData.Draw();
            pSprite_CEL_Anim_Lv1_AECompData.Draw();
            pSprite_CEL_Anim_Lv2_AECompData.Draw();
            pSprite_CEL_Anim_Lv3_AECompData.Draw();
        }
        
        private HydraReelSet GetAppropriateReelSet()
        {
            return pListReelSets.At(GetAppropriateReelSetID());
        }

        /// <summary>
        /// Set 1 during free spins, otherwise set 0. This matches the order InitReelSets adds them.
        /// </summary>
        private int GetAppropriateReelSetID()
        {
            if (IsDoingFreeSpins)
            {
                return 1;
            }
            
            return 0;
        }

        /// <summary>
        /// Wedge = (8 − segment) mod 8, so the math order turns the other way round the wheel.
        /// Examples: 1→7, 4→4, 7→1. IDs outside 0–7 map to 0.
        /// </summary>
        private int MapMathWedgeWithCherryWedge(int mathWedgeID)
        {
            int wedgeID = 0;
            switch (mathWedgeID)
            {
                case 0:
                    wedgeID = 0;
                    break;
                case 1:
                    wedgeID = 7;
                    break;
                case 2:
                    wedgeID = 6;
                    break;
                case 3:
                    wedgeID = 5;
                    break;
                case 4:
                    wedgeID = 4;
                    break;
                case 5:
                    wedgeID = 3;
                    break;
                case 6:
                    wedgeID = 2;
                    break;
                case 7:
                    wedgeID = 1;
                    break;
            }
            return wedgeID;
        }

        /// <summary>
        /// Maps a wedge to its highlight layer (1–8) and turns all the others off first, so only
        /// one wedge glows. IDs outside 0–7 enable layer 0.
        /// </summary>
        private void HighlightWedgeOnBonusWheel(int wedgeID)
        {
            int iLayerOfWedge = 0;
            switch (wedgeID)
            {
                case 0:
                    iLayerOfWedge = 2;
                    break;
                case 1:
                    iLayerOfWedge = 4;
                    break;
                case 2:
                    iLayerOfWedge = 8;
                    break;
                case 3:
                    iLayerOfWedge = 3;
                    break;
                case 4:
                    iLayerOfWedge = 1;
                    break;
                case 5:
                    iLayerOfWedge = 6;
                    break;
                case 6:
                    iLayerOfWedge = 7;
                    break;
                case 7:
                    iLayerOfWedge = 5;
                    break;
            }
            DisableAllHighlightWedges();
            pSprite_PLT_BO_Anim_Wheel_AECompData.GetAnimatingAEComp().SetLayerDisabled(iLayerOfWedge, false);
        }

        private void DisableAllHighlightWedges()
        {
            for (int i = 1; i <= 8; i++)
            {
                pSprite_PLT_BO_Anim_Wheel_AECompData.GetAnimatingAEComp().SetLayerDisabled(i, true);
            }
        }

        /// <summary>
        /// Wedge w uses layout midpoint 18 − w. Example: wedge 3 uses 15. IDs outside 0–7 use
        /// midpoint 0.
        /// </summary>
        private void SetMidPosOfSparkleOnCorrectWedge(int wedgeID)
        {
            int iLayerOfMidPoint = 0;
            switch (wedgeID)
            {
                case 0:
                    iLayerOfMidPoint = 18;
                    break;
                case 1:
                    iLayerOfMidPoint = 17;
                    break;
                case 2:
                    iLayerOfMidPoint = 16;
                    break;
                case 3:
                    iLayerOfMidPoint = 15;
                    break;
                case 4:
                    iLayerOfMidPoint = 14;
                    break;
                case 5:
                    iLayerOfMidPoint = 13;
                    break;
                case 6:
                    iLayerOfMidPoint = 12;
                    break;
                case 7:
                    iLayerOfMidPoint = 11;
                    break;
            }
            pSprite_CEL_BO_Wheel_Sparkle_AECompData.SetMidPosition(assetMap_CR.cl_CR.GetMidPoint(iLayerOfMidPoint));
        }

        /// <summary>
        /// Always scans reel set 0, row by row, with 1-based rows (1 to the visible count). Every
        /// bonus symbol found is marked, and the last one becomes the winning symbol. Example:
        /// three bonus symbols give winningSymbolCount 3.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo)
        {
            PhantomArrayList<HydraSymbol> pSpecifSymbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymAtPosInReel = null;

            int iReelSetIndex = 0;
            int iReelID;
            int iVisibleRow;

            WinningLineInfo pWinningLine = pBonusInfo.line;

            for (iReelID = 0; iReelID < pListReelSets.At(iReelSetIndex).GetNumberOfReels(); iReelID++)
            {
                for (iVisibleRow = 1; iVisibleRow < pListReelSets.At(iReelSetIndex).GetNumberOfVisibleRowsForReel(iReelID) + 1; iVisibleRow++)
                {
                    pSymAtPosInReel = pListReelSets.At(iReelSetIndex).GetHydraSymbolImage(iReelID, iVisibleRow);
                    if (pSymAtPosInReel.IsBonusSymbol())
                    {
                        pWinningLine.AddSymbolOfInterest(iReelID, iVisibleRow);
                        pWinningLine.SetWinningHydraSymbol(pSymAtPosInReel);
                        pSpecifSymbolsInPayline.Add(pSymAtPosInReel);
                    }
                }
            }

            pWinningLine.winningSymbolCount = pSpecifSymbolsInPayline.Size();
            pWinningLine.SetSymbolsInPayline(pSpecifSymbolsInPayline);
            pWinningLine.payboxColor = new PhantomColor(0.980f, 0.000f, 0.482f, 1.000f);
        }
        /// <summary>
        /// Puts the bonus ahead of everything already queued, so it runs next.
        /// </summary>
        private void AddBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
        {
            pQueue.PushFront(bonusInfo);
        }
        #region Collectables Methods

        public override bool CollectablesEnabled()
		{
			return true;
		}

        /// <summary>
        /// Each set's required count is reels × rows of reel 0, which gives 5 × 3 = 15. Set 1
        /// passes 3 as its extra value, and every other set passes −1.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
		{
			base.SetupCollectablesInfo(collectableInfo);

            for (int i = 0; i < pListReelSets.Size(); i++)
			{
				int requiredCount = (pListReelSets[i].GetNumberOfReels() * pListReelSets[i].GetNumberOfVisibleRowsForReel(0));
                collectableInfo.SetReelSetInfo(i, requiredCount, (i == 1) ? 3 : -1);
			}
        }

        #endregion
    }
}

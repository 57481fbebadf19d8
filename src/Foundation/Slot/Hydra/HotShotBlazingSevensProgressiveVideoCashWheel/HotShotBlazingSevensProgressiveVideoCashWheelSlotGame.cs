/*
 * Runs a five-reel slot base game with five small three-reel games-in-game (GIGs) and a cash-wheel
 * bonus. As each main reel lands, HandleReelLandedEvent counts GIG trigger symbols (indexes 7–11)
 * and sevens (index 0), plays anticipation audio and sets the delay before the next reel stops.
 * With three or more GIG symbols, AddPrePayBonusRoundsToQueue queues pBonus_GIG, and a timer
 * starts PlayNextAvailableGIG. That method walks the main reels left to right through
 * iCurrentInspectedReel, opening, spinning and counting up one GIG per reel that holds a GIG
 * symbol. CheckEndingConditions then either starts the wheel state machine (stepped by
 * UpdateBonus) or totals everything in EndGIGBonus. The per-spin cursor, flags and usedGIGIds are
 * shared across these methods, and ResetSpinBasedVariables clears most of them.
 */
using System;
using System.Collections.Generic;
namespace RENNOTIA.Foundation.Slot.Hydra.HotShotBlazingSevensProgressiveVideoCashWheel
{
    /// <summary>
    /// These Unity IL2CPP options strip the generated null, array-bounds and divide-by-zero checks
    /// from this class's native code. Indexing such as pSprites_PayBoxs[i], lPayAmounts[i][j] or
    /// pAccums_Gig[iPrevGigPlayed] therefore depends on the arrays having the lengths the loops
    /// assume.
    /// </summary>
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class HotShotBlazingSevensProgressiveVideoCashWheelSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Stays null until InitAssetBundles runs, and almost every other Init override reads it,
        /// so that override has to come first.
        /// </summary>
        private HotShotBlazingSevensProgressiveCashWheelAssetMap _pAssetsMap;

        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            // The Dictionary indexer throws KeyNotFoundException if the loaded bundles lack this
            // entry, so the game cannot initialise without that bundle.
            _pAssetsMap = new HotShotBlazingSevensProgressiveCashWheelAssetMap(pLoadedBundles["HotShotBlazingSevensProgressiveVideoCashWheel.unity3d"], stageWidth, stageHeight);
        }
        /// <summary>
        /// Taken from the asset map in InitCoords, before base.InitCoords runs. CreateSymbolLists
        /// reads symbol sizes from its rects 6 and 23, and InitBaseGameCoords reads its rect 0.
        /// </summary>
        private CoordLoader _cl_HotShot;
        /// <summary>
        /// Built over the range 0 to the number of reel-spin samples. StartStoryboardMusic draws an
        /// index from it to choose which track plays for a spin.
        /// </summary>
        private HydraRandomWithoutRepeat _rowr_ReelSpin;
        /// <summary>
        /// Limits the bell sound to one play per spin; ResetSpinBasedVariables clears it, and so
        /// does bHasPlayedTopAwardOnce below.
        /// </summary>
        private bool bHasPlayedBellSoundOnce;
        private bool bHasPlayedTopAwardOnce;
        /// <summary>
        /// Running count of main-reel symbols with indexes 7–11 seen as reels land.
        /// AnyGIGSymbolsExist treats three or more as a GIG trigger, and PlayGIGAnticipationSound
        /// uses the value 2 or 3 to choose the stop delay.
        /// </summary>
        private int iNumberOfGigSymbolsLanded;
        /// <summary>
        /// Counts index-0 symbols. A reel after the first adds to it only when reel 0 already
        /// started the count. Example: one seven on reel 0 and one on reel 2 gives 2, but a seven
        /// on reel 1 with none on reel 0 stays 0.
        /// </summary>
        private int iNumberOfBlazingSevensLanded;
        /// <summary>
        /// Multipliers of the total bet shown on the five progressive meters. Example: with a total
        /// bet of 100 pennies, meter 3 displays 1000 × 100 = 100000 pennies.
        /// </summary>
        private long[] lProMeterDisplayMultipers;
        /// <summary>
        /// Both arrays hold 49 symbols built from the same tile maps. The main set is sized from
        /// coordinate rect 6 and the GIG set from rect 23.
        /// </summary>
        private HydraSymbol[] pSymbols_Main;
        private HydraSymbol[] pSymbols_GIG;
        /// <summary>
        /// The reel-spin track chosen in StartStoryboardMusic, kept so StopStoryboardMusic can fade
        /// out the same sample.
        /// </summary>
        private PhantomSample pSample_CurrentReelSpinMusic;
        /// <summary>
        /// Indexed by the position of a symbol within the winning line, not by reel.
        /// HandleShowWinningLine uses entry i for the i-th winning symbol.
        /// </summary>
        private PhantomSprite[] pSprites_BellAttach;
        private PhantomSprite[] pSprites_SymbolAHighligher;
        private PhantomSprite[] pSprites_ProMeters;
        private PhantomSprite[] pSprites_ProFontMeters;
        private PhantomSprite[] pSprites_PayBoxs;
        /// <summary>
        /// Sprites here and below are looked up once in InitPhantomSprites and then only have their
        /// fade, text and animation changed.
        /// </summary>
        private PhantomSprite pSprite_TopAwardFont;
        private PhantomSprite pSprite_TopAward;
        /// <summary>
        /// pSprite_Sound and pSprite_Sound2 are plain sprites that are never given art. They only
        /// serve as timelines for queued sound actions, so clearing their action queues cancels
        /// pending sounds.
        /// </summary>
        private PhantomSprite pSprite_Sound;
        private PhantomSprite pSprite_Sound2;
        private PhantomSprite pSprite_WinBurn;
        private PhantomSprite pSprite_PayChartBanner;
        /// <summary>
        /// The top-award sprites, drawn and updated in list order, so later entries render on top.
        /// </summary>
        private List<PhantomSprite> pList_TopAwardAnimtions;
        private PaylineConfigData[] pPaylineConfigDataArray;
        /// <summary>
        /// Has iUniqueID 0. InitBonus and UpdateBonus drive the wheel state machine only while
        /// GetCurrentBonusID() returns 0.
        /// </summary>
        private BonusInformation pBonus_Wheel;
        private HydraWheel pWheel_CashWheel;
        /// <summary>
        /// Index of the "Toggle Wheel Win" cheat button, captured right after the button is added
        /// so its text and colour can be changed later.
        /// </summary>
        private int ICheatWheelID;
        /// <summary>
        /// Set by ToggleWheelCheat. While it is true, AddWheelBonus keeps the pre-rolled iWheelStop
        /// and iPrize instead of drawing new ones, then clears the flag.
        /// </summary>
        private bool bWheelIsActive;
        /// <summary>
        /// Set when the wheel bonus is queued. After that, QueueplayBangupsAndCountups and
        /// CalculateAllGIGWinnings add iPrize to the GIG winnings.
        /// </summary>
        private bool bTriggeredWheel;
        /// <summary>
        /// Guards the final PlayGIGBangup so it runs once per spin, whether it comes from
        /// CheckEndingConditions or from the wheel's STATE_END.
        /// </summary>
        private bool bHaveAlreadyPlayedGigBangups;
        private PhantomSprite pSprite_Wheel;
        private PhantomSprite pSprite_BGWheel;
        private PhantomSprite pSprite_TransIn;
        private PhantomSprite pSprite_TransOut;
        private PhantomSprite pSprite_PressToStart;
        private PhantomSprite pSprite_Indicator;
        private PhantomSprite pSprite_TransInParticle;
        private PhantomSprite pSprite_TransOutParticle;
        private PhantomSprite pSprite_TallyFont;
        /// <summary>
        /// Wheel award in pennies: the math model's prize for iWheelStop multiplied by
        /// m_iBetPerLine.
        /// </summary>
        private long iPrize;
        /// <summary>
        /// Wedge ID given to SpinToWedgeID in PerformWheelSpin.
        /// </summary>
        private int iWheelStop;
        /// <summary>
        /// Delay in milliseconds before the next main reel is told to stop. HandleReelLandedEvent
        /// resets it to 150 on every landing.
        /// </summary>
        private float iReelSpinDuration = 150.0f;
        private StateManager pStateManager;
        private CreditAccumulator pAccum_Wheel;
        /// <summary>
        /// Each timer ID starts at -1 and is replaced by the handle HydraTime.InitializeTimer
        /// returns, which binds the ID to its callback.
        /// </summary>
        private int iTimer_AdvanceState = -1;
        private int iTimerID_AdvanceToNextGIGSymbol = -1;
        private int iTimerID_SpinGig = -1;
        private int iTimerID_TriggerWheel = -1;
        private int iTimerID_LastGigPayout = -1;
        private int iTimerID_BeginGigBonus = -1;
        /// <summary>
        /// Main-reel index (0–4) of the GIG now open, used to index the per-reel sprite arrays and
        /// pAccums_Gig; -1 means none this spin.
        /// </summary>
        private int iPrevGigPlayed = -1;
        /// <summary>
        /// GIG key (7–11) matching iPrevGigPlayed, used with gameInGameManager; -1 means none this
        /// spin.
        /// </summary>
        private int iTranslatedGigID = -1;
        /// <summary>
        /// Makes sure the wheel-stopped handling in UpdateBonus runs once per wheel spin;
        /// AddWheelBonus clears it.
        /// </summary>
        private bool bWheelHasStopped;
        /// <summary>
        /// State IDs for the wheel. InitWheel registers them in this numeric order, so each
        /// AdvanceState moves to the next ID.
        /// </summary>
        private const int STATE_INIT = 0;
        private const int STATE_TRANS_IN = 1;
        private const int STATE_CLICK_TO_CONTINUE = 2;
        private const int STATE_WHEEL_SPIN = 3;
        private const int STATE_TALLY = 4;
        private const int STATE_TRANS_OUT = 5;
        private const int STATE_END = 6;
        /// <summary>
        /// Has iUniqueID 1. It is queued before payout when three or more GIG symbols land, and it
        /// carries the GIG symbol line built by SetWinningLinesForGIG.
        /// </summary>
        private BonusInformation pBonus_GIG;

        //Gig
        private PhantomSprite[] pSprites_MiniPays;
        private PhantomSprite[] pSprites_ReelFrame;
        private PhantomSprite[] pSprites_Paylines;
        private PhantomSprite[] pSprites_WinFonts;
        private PhantomSprite[] pSprites_WinTally;
        private PhantomSprite[][] pSprites_MiniPayFonts;
        private PhantomSprite pSprite_CashWheel;
        private PhantomSprite pSprite_SoundGIG;
        /// <summary>
        /// Clip rect of each main reel, used to clip that reel's GIG payline sprite.
        /// </summary>
        private PhantomRect[] pRects_Reels;
        /// <summary>
        /// Clip area for the mini pay tables and GIG meters. In STATE_CLICK_TO_CONTINUE it is also
        /// the area a click must land in.
        /// </summary>
        private PhantomRect pRect_ReelFrame;

        /// <summary>
        /// Holds the five GIGs keyed 7–11. It activates, spins, draws and reports winnings for one
        /// GIG at a time by key.
        /// </summary>
        private GameInGameManager gameInGameManager;
        /// <summary>
        /// One accumulator per main reel 0–4, driving the win tally shown on that reel's GIG.
        /// </summary>
        private List<CreditAccumulator> pAccums_Gig;
        /// <summary>
        /// Cursor over main reels 0–5 for the GIG sequence. PlayNextAvailableGIG moves it past each
        /// reel it checks, and only EndGIGBonus sets it back to 0.
        /// </summary>
        private int iCurrentInspectedReel = 0;

        /// <summary>
        /// The count from the previous PlayGigLandingSounds call, so a scatter sound plays only
        /// when the count has just gone up.
        /// </summary>
        private int iNumberOfPreviousGIGSymbolLanded;
        /// <summary>
        /// Used by the GIG landing handlers. It counts how many GIG reels in a row, starting from
        /// reel 0, showed a qualifying symbol, and is reset when reel 0 lands.
        /// </summary>
        private int iProgressiveTracker;
        /// <summary>
        /// Per-GIG pay multipliers of the total bet. Row i, column j feeds
        /// pSprites_MiniPayFonts[i][j], so each font row must be no longer than the matching row
        /// here.
        /// </summary>
        private long[][] lPayAmounts;

        /// <summary>
        /// Makes only the first GIG of a spin play the intro jingle and add 500 ms to its intro.
        /// </summary>
        private bool bFirstGig = true;
        private bool bIsLastReel;
        private bool bWindUpHasBeenPlayed;
        private bool bGigTriggerSoundHasPlayed;
        /// <summary>
        /// When set with insta-spins on, UpdateTimers stops advancing HydraTime until
        /// UpdateSpinningReelsState clears the flag.
        /// </summary>
        private bool bHoldUntilSpinComplete;
        /// <summary>
        /// GIG keys opened this spin, in opening order. CalculateAllGIGWinnings sums them and
        /// DisableUsedGIGS revisits them before the list is cleared.
        /// </summary>
        private List<int> usedGIGIds = new List<int>();

        /// <summary>
        /// Empty; all setup happens in the Init overrides the base class calls.
        /// </summary>
        public HotShotBlazingSevensProgressiveVideoCashWheelSlotGame()
        {

        }

        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            // The button index must be read right after AddCustomCheat, because
            // GetLastCustomButtonIndex returns the most recently added button.
            pCheatWindow.AddCustomCheat("Toggle Wheel Win", ToggleWheelCheat, false);
            ICheatWheelID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(ICheatWheelID, false);
        }

        /// <summary>
        /// Pre-rolls a wheel result and shows it in the cheat window, and marks the cheat active so
        /// the next AddWheelBonus keeps this result. It re-rolls while the prize is negative.
        /// Example: a stop prize of 50 at m_iBetPerLine 20 gives iPrize 1000, shown as formatted
        /// pennies.
        /// </summary>
        private void ToggleWheelCheat(ButtonEvent e)
        {
            bWheelIsActive = true;

            do
            {
                iWheelStop = ((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)this.mathModel).GetNextWheelStop();
                iPrize = ((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)this.mathModel).GetPrizeForWheelStop(iWheelStop) * m_iBetPerLine;
                pCheatWindow.SetCheatText(ICheatWheelID, "Credits Won: " + HydraUtil.GetFormattedNumberStringFromPennies((long)iPrize, true, GetTotalBetAmount(true) >= 100, false, 1, true));
            }
            while (iPrize < 0);

            pCheatWindow.SetCheatTextColor(ICheatWheelID, bWheelIsActive);
        }

        /// <summary>
        /// Payline count is 30 here, but InitPaylineRenderer later sets it to 40 and copies that
        /// into m_iPaylinesBetCount.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            this.m_iBetPerLine = CONFIG_defaultBetPerLine;
            this.m_iNumberOfPaylines = 30;
            this.UseLegacyInterpreter = true;
        }

        /// <summary>
        /// The wheel accumulator and the five GIG accumulators wrap pSprite_TallyFont and
        /// pSprites_WinFonts[0..4], which InitPhantomSprites assigns. pSprites_WinFonts must hold
        /// at least five sprites.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            int iIndex;
            base.InitPostAssetVariables();
            // Five entries, one per progressive meter. RenderPaylineOverlayLayer indexes this by
            // meter sprite, so the meter arrays must not be longer.
            lProMeterDisplayMultipers = new long[5];
            lProMeterDisplayMultipers[0] = 10;
            lProMeterDisplayMultipers[1] = 50;
            lProMeterDisplayMultipers[2] = 100;
            lProMeterDisplayMultipers[3] = 1000;
            lProMeterDisplayMultipers[4] = 10000;
            InitFontBaseLines();
            InitGIG();
            InitWheel();
            pAccum_Wheel = new CreditAccumulator(pSprite_TallyFont);
            pAccum_Wheel.SetUsesAbbreviatedMoneyString(true);
            this.pAccums_Gig = new List<CreditAccumulator>();
            for (iIndex = 0; iIndex < 5; iIndex++)
            {
                this.pAccums_Gig.Add(new CreditAccumulator(pSprites_WinFonts[iIndex]));
                this.pAccums_Gig[iIndex].SetUsesAbbreviatedMoneyString(true);
            }
            pRects_Reels = new PhantomRect[5];
            for (iIndex = 0; iIndex < 5; iIndex++)
            {
                pRects_Reels[iIndex] = GetClipRectforReel(iIndex);
            }
            // The GIG area spans from reel 1's x to 5.5 reel widths to the right, using reel 5's y
            // and height. Example: if reel 1 is 0.1 wide, the frame is 0.55 wide.
            pRect_ReelFrame = new PhantomRect(pRects_Reels[0].x, pRects_Reels[4].y, pRects_Reels[0].w * 5.5f, pRects_Reels[4].h);
            _rowr_ReelSpin = new HydraRandomWithoutRepeat(0, _pAssetsMap.pSamples_ReelSpins.Length);
            // Two timers point at PlayNextAvailableGIG: one starts the GIG sequence after the last
            // main reel lands, the other moves on after each GIG's countup. The LastGigPayout
            // timer goes straight to EndGIGBonus.
            iTimerID_AdvanceToNextGIGSymbol = HydraTime.InitializeTimer(iTimerID_AdvanceToNextGIGSymbol, PlayNextAvailableGIG);
            iTimerID_LastGigPayout = HydraTime.InitializeTimer(iTimerID_LastGigPayout, EndGIGBonus);
            iTimerID_BeginGigBonus = HydraTime.InitializeTimer(iTimerID_BeginGigBonus, PlayNextAvailableGIG);
        }

        /// <summary>
        /// Builds the mini pay multipliers for GIGs 0–4. The rows have 6, 9, 8, 8 and 8 entries.
        /// Example: row 0, entry 0 is 10, so with a 50-penny total bet that font shows 500 pennies.
        /// </summary>
        private void InitFontBaseLines()
        {
            lPayAmounts = new long[5][];
            for (int iIndex = 0; iIndex < lPayAmounts.Length; iIndex++)
            {
                switch (iIndex)
                {
                    case 0:
                        {
                            lPayAmounts[iIndex] = new long[]
                        {// 5  ,4  ,3  ,2  ,1*, HS*
                            10, 5, 2, 4, 3, 1
                         };
                            break;
                        }
                    case 1:
                        {
                            lPayAmounts[iIndex] = new long[]
                       {//  5 , 4 , 3 , 2 , 1*, HS ,, 6 , 7 , 8
                            25, 15, 10, 5, 5, 4, 3, 2, 1
                       };
                            break;
                        }
                    case 2:
                        {
                            lPayAmounts[iIndex] = new long[]
                        { //  5 , 4 , 3 , 2 , 1*, HS ,, 6 , 7
                            25, 20, 15, 3, 10, 5, 2, 1
                        };
                            break;
                        }
                    case 3:
                        {
                            lPayAmounts[iIndex] = new long[]
                        { //  5 , 4 , 3 , 2 , 1*, HS ,, 6 , 7
                            20, 15, 10, 3, 5, 4, 2, 1
                        };
                            break;
                        }
                    case 4:
                        {
                            lPayAmounts[iIndex] = new long[]
                        { //  5 , 4 , 3 , 2 , 1*, HS ,, 9, 10
                            25, 15, 10, 5, 3, 2, 1, 1
                        };
                            break;
                        }
                    default:
                        break;
                }
            }
        }

        /// <summary>
        /// Zero show and transition times mean the GIG bonus adds no built-in delay.
        /// m_bUsePayoutTaskQueue routes it through the payout task queue.
        /// </summary>
        private void InitGIG()
        {
            pBonus_GIG = new BonusInformation();
            pBonus_GIG.fTimeToShowTriggered = 0;
            pBonus_GIG.fTimeToTransitionOutOf = 0;
            pBonus_GIG.iUniqueID = 1;
            pBonus_GIG.eTaskType = BonusRoundTasks.BONUS;
            pBonus_GIG.bNeedsToShowPaylineInfo = true;
            pBonus_GIG.m_bUsePayoutTaskQueue = true;
        }

        private void InitWheel()
        {
            pWheel_CashWheel = new HydraWheel();
            // The wheel's control values are passed through unchanged. The wheel plays the spin
            // loop while turning and the stop sample when it halts.
            pWheel_CashWheel.SetControlVariables(250.0f, 5500.0f, 5500.0f, 270.0f);
            pWheel_CashWheel.SetSpinStartedSound(_pAssetsMap.pSample_spinloop);
            pWheel_CashWheel.SetSpinStoppedSound(_pAssetsMap.pSample_RW_WheelStop_01);

            // Each of the 22 wedges is 350/22 ≈ 15.91° wide, laid out downward from 360°. Wedge 0
            // spans about 344.09–360° and wedge 21 about 10–25.91°, so together they cover
            // 10°–360°. A wedge's ID is its loop index i.
            int iNumberOfWedges = 22;
            float fWidth = 350.0f / (float)iNumberOfWedges;
            float a = 360.0f - fWidth;
            for (int i = 0; i < iNumberOfWedges; i++)
            {

                HydraWheelWedge pWedge = new HydraWheelWedge(a, a + fWidth, i, -1);
                pWheel_CashWheel.AddWedge(pWedge);
                a -= fWidth;
            }

            pSprite_Wheel = _pAssetsMap.GetWheel();
            pSprite_BGWheel = _pAssetsMap.GetWheelBGSprite();
            pSprite_TransIn = _pAssetsMap.GetWheelFeatureTransitions(true);
            pSprite_TransOut = _pAssetsMap.GetWheelFeatureTransitions(false);
            pSprite_PressToStart = _pAssetsMap.GetWheelPressToStart();
            pSprite_Indicator = _pAssetsMap.GetWheelIndicator();

            pWheel_CashWheel.AttachControlSprite(pSprite_Wheel);
            pWheel_CashWheel.SetInstaSpinsEnabled(this.bInstaSpinsEnabled);

            // iUniqueID 0 marks this as the wheel bonus for InitBonus and UpdateBonus.
            pBonus_Wheel = new BonusInformation();
            pBonus_Wheel.fTimeToShowTriggered = 0;
            pBonus_Wheel.fTimeToTransitionOutOf = 0;
            pBonus_Wheel.iUniqueID = 0;
            pBonus_Wheel.eTaskType = BonusRoundTasks.BONUS;
            pBonus_Wheel.bNeedsToShowPaylineInfo = true;

            pStateManager = new StateManager();
            // Registers each state with an optional action: PerformTransIn, PerformWheelSpin,
            // PerformTally and PerformTransOut. INIT, CLICK_TO_CONTINUE and END have no action;
            // UpdateBonus polls them instead.
            this.pStateManager.AddStateIDToStateType(0, STATE_INIT, null);
            this.pStateManager.AddStateIDToStateType(0, STATE_TRANS_IN, new System.Action(this.PerformTransIn));
            this.pStateManager.AddStateIDToStateType(0, STATE_CLICK_TO_CONTINUE, null);
            this.pStateManager.AddStateIDToStateType(0, STATE_WHEEL_SPIN, new System.Action(this.PerformWheelSpin));
            this.pStateManager.AddStateIDToStateType(0, STATE_TALLY, new System.Action(this.PerformTally));
            this.pStateManager.AddStateIDToStateType(0, STATE_TRANS_OUT, new System.Action(this.PerformTransOut));
            this.pStateManager.AddStateIDToStateType(0, STATE_END, null);
            // The order list decides where AdvanceState goes next: INIT, TRANS_IN,
            // CLICK_TO_CONTINUE, WHEEL_SPIN, TALLY, TRANS_OUT, END.
            this.pStateManager.AddStateToOrder(STATE_INIT);
            this.pStateManager.AddStateToOrder(STATE_TRANS_IN);
            this.pStateManager.AddStateToOrder(STATE_CLICK_TO_CONTINUE);
            this.pStateManager.AddStateToOrder(STATE_WHEEL_SPIN);
            this.pStateManager.AddStateToOrder(STATE_TALLY);
            this.pStateManager.AddStateToOrder(STATE_TRANS_OUT);
            this.pStateManager.AddStateToOrder(STATE_END);
            // The wheel waits in its first state, as after each wheel (InitBonus advances from it).
            this.pStateManager.ResetStateToFirst(false);
            // The AdvanceState timer is how the Perform methods hand off to the next state after
            // their animations. The TriggerWheel timer runs CheckPayoutStatus once the cash-wheel
            // hit sound has partly played.
            iTimer_AdvanceState = HydraTime.InitializeTimer(iTimer_AdvanceState, pStateManager.AdvanceState);
            iTimerID_SpinGig = HydraTime.InitializeTimer(iTimerID_SpinGig, SpinGIG);
            iTimerID_TriggerWheel = HydraTime.InitializeTimer(iTimerID_TriggerWheel, CheckPayoutStatus);
        }

        protected override void InitCoords()
        {
            // Set before base.InitCoords so any override the base call reaches can read
            // _cl_HotShot.
            _cl_HotShot = _pAssetsMap.pCoordLoader_HotShotBlazingSevensProgressiveCashWheel;
            base.InitCoords();
        }

        protected override void InitBaseGameCoords()
        {
            base.InitBaseGameCoords();
            // Swaps base-game coordinate 0 for this game's rect 0.
            pList_HydraBaseCoords.ReplaceAt(0, _cl_HotShot.GetRect(0));
        }

        public override void InitPaycharts()
        {
            // Paychart pages are added in the order the asset map returns them, with no opening
            // sound.
            PhantomSprite[] pPankImages = _pAssetsMap.GetHelpPages();
            m_pPaychartObject = new HydraPaychart();
            m_pPaychartObject.SetPaychartOpenSound(null);
            for (int i = 0; i < pPankImages.Length; i++)
            {
                m_pPaychartObject.AddPaychartPageSprite(pPankImages[i]);
            }
        }

        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            // Both sets come from the same tile maps; the flag changes only the size rect. Only
            // the main set gets the extra symbol animations.
            this.pSymbols_Main = this.CreateSymbolLists(_pAssetsMap.pAnimTileMap_MainStaticSymbols, true);
            this.pSymbols_GIG = this.CreateSymbolLists(_pAssetsMap.pAnimTileMap_MainStaticSymbols, false);
            this.SetupMainSymbolConditionals(this.pSymbols_Main);
        }

        /// <summary>
        /// Symbol 0 uses the Symbol A comp but takes its duration from the seven-highlight comp.
        /// HandleShowWinningLine later replaces symbol 4's comp with a bell comp whenever symbol 4
        /// is in a shown line.
        /// </summary>
        private void SetupMainSymbolConditionals(HydraSymbol[] pSymbols)
        {
            pSymbols[0].SetAECompAsSymbolAnimation(_pAssetsMap.pAEComp_SymbolAAECompData.Clone());
            pSymbols[0].SetAnimationDuration(_pAssetsMap.pAEComp_SevenHighlightAECompData.GetAnimationDuration());
            pSymbols[1].SetAECompAsSymbolAnimation(_pAssetsMap.pAEComp_SymbolBAECompData.Clone());
            pSymbols[4].SetAECompAsSymbolAnimation(_pAssetsMap.pAEComp_SymbolEAECompData.Clone());
        }

        /// <summary>
        /// pAnimTileMap needs at least 49 entries. Each symbol animates for one payline cycle (2700
        /// ms), and indexes 0–11, which include GIG symbols 7–11, get SetRenderBehavior(true,
        /// true).
        /// </summary>
        private HydraSymbol[] CreateSymbolLists(AnimatingTileMap[] pAnimTileMap, bool bIsMainSet)
        {
            int NumberOfSymbols = 49;

            int iIndex = bIsMainSet ? 6 : 23;
            float symbolWidth = _cl_HotShot.GetRect(iIndex).w;
            float symbolHeight = _cl_HotShot.GetRect(iIndex).h;

            HydraSymbol pSymbol_Temp = null;
            HydraSymbol[] pSymbols = new HydraSymbol[NumberOfSymbols];
            for (int i = 0; i < NumberOfSymbols; i++)
            {
                pSymbol_Temp = new HydraSymbol(i, pAnimTileMap[i], symbolWidth, symbolHeight);
                pSymbol_Temp.SetAnimationDuration(GetPaylineCycleInterval());
                if (i <= 11) pSymbol_Temp.SetRenderBehavior(true, true);
                pSymbols[i] = pSymbol_Temp;
            }
            return pSymbols;
        }

        public override void InitMathModel()
        {
            base.InitMathModel();

            // Replaces whatever the base set, so the casts to
            // HotShotBlazingSevensProgressiveVideoCashWheelMathModel in the other methods work
            // only once this has run.
            this.mathModel = new HotShotBlazingSevensProgressiveVideoCashWheelMathModel();
            this.mathModel.SetMathLoader(_pAssetsMap.pMathLoader_HotShotBlazingSevensProgressiveCashWheel);
            this.mathModel.InitMathVars();
            this.UsesPayoutEvaluator = true;
        }

        public override void InitInterpreterData()
        {
            // The frame sequence generator is built from mathModel, so this depends on
            // InitMathModel having already assigned it.
            HotShotBlazingSevensPRogressiveVideoCashWheelFrameSequenceGenerator pFrameSequenceGenerator = new HotShotBlazingSevensPRogressiveVideoCashWheelFrameSequenceGenerator((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)mathModel);
            this.Interpreter = new RENNOTIA.Foundation.Slot.Interpreter.ContractedSlotGameInterpreter(pFrameSequenceGenerator);
        }

        public override void InitPaylineRenderer()
        {
            base.InitPaylineRenderer();
            // Overrides the 30 set in InitPreAssetVariables. Reel sets created afterwards take 40
            // as their payline bet count.
            m_iNumberOfPaylines = 40;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
        }

        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            // Six configs whose index matches the reel set ID: 0 is the main game, 1–5 the GIGs.
            // InitReelSet reads pPaylineConfigDataArray[reelSetID], and the math model receives
            // them in the same order.
            pPaylineConfigDataArray = new PaylineConfigData[]
            {
                new PaylineConfigData(_pAssetsMap.GetTextAssetData("HotShotProgressivePaylineConfig_Base")),
                new PaylineConfigData(_pAssetsMap.GetTextAssetData("HotShotProgressivePaylineConfig_BlazingSevens")),
                new PaylineConfigData(_pAssetsMap.GetTextAssetData("HotShotProgressivePaylineConfig_DiamondLine")),
                new PaylineConfigData(_pAssetsMap.GetTextAssetData("HotShotProgressivePaylineConfig_DoubleJP")),
                new PaylineConfigData(_pAssetsMap.GetTextAssetData("HotShotProgressivePaylineConfig_TripleJP")),
                new PaylineConfigData(_pAssetsMap.GetTextAssetData("HotShotProgressivePaylineConfig_B7X")),
            };
            int iIndex = 0;
            for (iIndex = 0; iIndex < 6; iIndex++)
            {
                ((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)this.mathModel).AddPaylineConfig(pPaylineConfigDataArray[iIndex]);
            }
        }

        protected override void InitReelSets()
        {
            base.InitReelSets();
            // Set 0 has to be created first so its position in pListReelSets is 0.
            this.InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigDataArray[0].GetPaylineShapes(), pPaylineConfigDataArray[0].GetPaylineColors(), ((HydraPhantomMathModel)this.mathModel).GetReelProbsForSet(0));

            // GIG keys 7–11 map to reel sets 1–5. Each GIG gets PlayGIGBangup as its callback,
            // except key 11, which gets CheckEndingConditions. Key 8 uses the diamond-line landing
            // handler; the others share HandleGigReelLanded.
            Dictionary<int, NewGameInGame> NewGames = new Dictionary<int, NewGameInGame>();
            // Each InitGameInGameSet call appends a reel set, so these calls must stay in
            // ascending set order for pListReelSets.At(iSetID) to return the set just built.
            NewGames.Add(7, new NewGameInGame(InitGameInGameSet(1), mathModel, PlayGIGBangup, bInstaSpinsEnabled, 1000, HandleGigReelLanded));
            NewGames.Add(8, new NewGameInGame(InitGameInGameSet(2), mathModel, PlayGIGBangup, bInstaSpinsEnabled, 1000, HandleDiamondLineGigLanding));
            NewGames.Add(9, new NewGameInGame(InitGameInGameSet(3), mathModel, PlayGIGBangup, bInstaSpinsEnabled, 1000, HandleGigReelLanded));
            NewGames.Add(10, new NewGameInGame(InitGameInGameSet(4), mathModel, PlayGIGBangup, bInstaSpinsEnabled, 1000, HandleGigReelLanded));
            NewGames.Add(11, new NewGameInGame(InitGameInGameSet(5), mathModel, CheckEndingConditions, bInstaSpinsEnabled, 1000, HandleGigReelLanded));

            // Each GIG is centred on the middle row (row 1) of main reels 0–4.
            // PlayNextAvailableGIG later moves it onto the actual GIG symbol.
            NewGames[7].RepositionWithCenter(pListReelSets.At(0).GetSymbolMidPosition(0, 1));
            NewGames[8].RepositionWithCenter(pListReelSets.At(0).GetSymbolMidPosition(1, 1));
            NewGames[9].RepositionWithCenter(pListReelSets.At(0).GetSymbolMidPosition(2, 1));
            NewGames[10].RepositionWithCenter(pListReelSets.At(0).GetSymbolMidPosition(3, 1));
            NewGames[11].RepositionWithCenter(pListReelSets.At(0).GetSymbolMidPosition(4, 1));
            gameInGameManager = new GameInGameManager(NewGames);
        }

        /// <summary>
        /// Runs as each GIG reel lands. It checks the middle row (row 2) for symbols 12, 18, 27, 34
        /// or 41, counting only while every earlier reel matched. Example: reel 0 shows 18, so the
        /// tracker becomes 1; reel 1 shows 27, so it becomes 2, the wind-up plays and 2000 is
        /// returned; reel 2 shows 12, so it becomes 3, the trigger sound plays and its length is
        /// returned. Otherwise it returns -1.
        /// </summary>
        private float HandleGigReelLanded(HydraSlotReel obj)
        {
            float fReelSpinDuration = -1;
            int iSlotID = obj.GetSlotReelID();

            if (obj.GetSlotReelID() == 0)
            {
                // Reel 0 starts a new sequence, so a count left over from an earlier GIG cannot
                // carry into this one.
                iProgressiveTracker = 0;
            }

            // Rows 1 to Length-2 are the visible rows; the first and last slot symbols are
            // skipped.
            for (int i = 1; i < obj.slotSymbols.Length - 1; i++)
            {
                int iCurrentSymbolIndex = obj.slotSymbols[i].GetIndex();

                //HS 2 scat
                if (i == 2 && DoesGigSymbolIndexPlaySound(iCurrentSymbolIndex) && iProgressiveTracker == iSlotID)
                {
                    iProgressiveTracker++;
                    _pAssetsMap.pSamples_GIGAnt[iSlotID].Play();
                }

                if (iProgressiveTracker == 2 && iSlotID == 1)
                {
                    _pAssetsMap.pSample_Wind_up.Play();
                    fReelSpinDuration = 2000;
                }

                if (iProgressiveTracker == 3)
                {
                    // The trigger sound is chosen by iPrevGigPlayed, the main-reel index of the
                    // GIG now open, so pSamples_GIGTriggerSounds needs one entry per main reel.
                    _pAssetsMap.pSamples_GIGTriggerSounds[iPrevGigPlayed].Play();
                    iProgressiveTracker = 0;
                    fReelSpinDuration = _pAssetsMap.pSamples_GIGTriggerSounds[iPrevGigPlayed].GetSampleLength();
                }
            }

            return fReelSpinDuration;
        }

        /// <summary>
        /// Same as HandleGigReelLanded, except reel 1 counts when rows 1 and 3 both hold a
        /// qualifying symbol, whatever the tracker is. Reaching 3 plays the trigger sound and
        /// resets the tracker without changing the returned value.
        /// </summary>
        private float HandleDiamondLineGigLanding(HydraSlotReel obj)
        {
            float fReelSpinDuration = -1;
            int iSlotID = obj.GetSlotReelID();

            if (obj.GetSlotReelID() == 0)
            {
                iProgressiveTracker = 0;
            }

            for (int i = 1; i < obj.slotSymbols.Length - 1; i++)
            {
                int iCurrentSymbolIndex = obj.slotSymbols[i].GetIndex();

                if (iSlotID == 1 && i == 1 && DoesGigSymbolIndexPlaySound(iCurrentSymbolIndex) && DoesGigSymbolIndexPlaySound(obj.slotSymbols[3].GetIndex()))
                {
                    iProgressiveTracker++;
                    _pAssetsMap.pSamples_GIGAnt[iSlotID].Play();
                }
                //HS 2 scat
                else if (i == 2 && DoesGigSymbolIndexPlaySound(iCurrentSymbolIndex) && iProgressiveTracker == iSlotID && iSlotID != 1)
                {
                    iProgressiveTracker++;
                    _pAssetsMap.pSamples_GIGAnt[iSlotID].Play();
                }

                if (iProgressiveTracker == 2 && iSlotID == 1)
                {
                    _pAssetsMap.pSample_Wind_up.Play();
                    fReelSpinDuration = 2000;
                }

                if (iProgressiveTracker == 3)
                {
                    _pAssetsMap.pSamples_GIGTriggerSounds[iPrevGigPlayed].Play();
                    iProgressiveTracker = 0;
                }
            }

            return fReelSpinDuration;
        }

        /// <summary>
        /// The five symbol indexes that count toward the GIG anticipation sequence in the landing
        /// handlers.
        /// </summary>
        private bool DoesGigSymbolIndexPlaySound(int iSymbolIndex)
        {
            switch (iSymbolIndex)
            {
                case 12:
                case 18:
                case 27:
                case 34:
                case 41:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Builds GIG reel set iSetID and parks its reels at position 20. It returns the set from
        /// pListReelSets by that ID, which holds because sets are appended in ID order.
        /// </summary>
        private HydraReelSet InitGameInGameSet(int iSetID)
        {
            this.InitReelSet(iSetID, m_iBetPerLine, pSymbols_GIG, pPaylineConfigDataArray[iSetID].GetPaylineShapes(), pPaylineConfigDataArray[iSetID].GetPaylineColors(), ((HydraPhantomMathModel)this.mathModel).GetReelProbsForSet(iSetID));
            ResetGigSetsToStartPositions(iSetID);
            return pListReelSets.At(iSetID);
        }

        /// <summary>
        /// Resets every reel of one GIG set to strip position 20. ResetPayTables calls it again for
        /// each GIG set before a new GIG bonus.
        /// </summary>
        private void ResetGigSetsToStartPositions(int iSetID)
        {
            var iSet = pListReelSets.At(iSetID);
            for (int n = 0; n < iSet.GetNumberOfReels(); n++)
            {
                iSet.GetReel(n).SetReelPosition(20);
            }
        }

        /// <summary>
        /// The main set has 5 reels clipped by "Reel1"–"Reel5"; GIG sets have 3 reels clipped by
        /// "GigReel1"–"GigReel3". Both use 3 rows, so reelProbs needs one strip per reel. Only set
        /// 0 starts active, visible and broadcasting line info; GIGs are switched on through
        /// gameInGameManager.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);
            HydraReelSet pReelSet;
            HydraSlotReel pReel;
            int ReelID;

            bool IsMainReel = reelSetID == 0 ? true : false;
            pReelSet = new HydraReelSet(true);
            // Every set, GIGs included, reports landings to HandleReelLandedEvent, which tells
            // them apart by reelSetID.
            pReelSet.AttachHandleReelLandedEventDelegate(this.HandleReelLandedEvent);
            pReelSet.AttachGetMultiplierForPayoutDelegate(this.GetMultiplierForPayout);
            pReelSet.SetReelSetID(reelSetID);
            pReelSet.AttachPaylineShapes(paylines);
            pReelSet.AttachPaylineColors(paylineColors);
            pReelSet.SetBetPerLine(betPerLine);
            pReelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            pReelSet.SetUseConstantPaylineCycleRate(true);

            int iNumberOfReels = IsMainReel ? 5 : 3;
            int iNumberOfRows = IsMainReel ? 3 : 3;
            for (ReelID = 0; ReelID < iNumberOfReels; ReelID++)
            {
                var tempRect = IsMainReel ? GetClipRectforReel(ReelID).Clone() : GetGIGClipRectForReel(ReelID).Clone();
                pReel = new HydraSlotReel(ReelID, symbols, reelProbs[ReelID], iNumberOfRows, tempRect, true);
                if (IsMainReel)
                    pReel.SetReelStopSound(_pAssetsMap.GetReelStopSample());
                else
                {
                    // GIG reels draw symbols at their own size, do not bounce, spin at 0.25 of the
                    // standard speed and use the small stop sound.
                    pReel.SetUseDirectSymbolSizeOption(true);
                    pReel.SetBounceEnabled(false);
                    pReel.SetReelStopSound(_pAssetsMap.pSample_small_reelstop);
                    pReel.SetStandardReelSpinSpeed(0.25f);
                }
                pReelSet.Add(pReel);
            }

            pReelSet.SetIsActive(IsMainReel ? true : false);
            pReelSet.SetIsVisible(IsMainReel ? true : false);
            pReelSet.SetDoBroadcastLineInfo(IsMainReel ? true : false);
            pReelSet.Init();

            pReelSet.SetMathModel((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)this.mathModel);
            // Window info comes from the config with the same index as the set, so a set ID
            // outside 0–5 would read past the six configs.
            pReelSet.AttachWindowInformation(pPaylineConfigDataArray[reelSetID]);
            pReelSet.UsesPayoutEvaluator = true;
            pListReelSets.Add(pReelSet);
        }

        /// <summary>
        /// Only IDs 0–2 are used, since GIG sets have three reels; any other ID gets a 1×1 rect at
        /// the origin.
        /// </summary>
        private PhantomRect GetGIGClipRectForReel(int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return _pAssetsMap.pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect("GigReel1");
                case 1:
                    return _pAssetsMap.pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect("GigReel2");
                case 2:
                    return _pAssetsMap.pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect("GigReel3");
                default:
                    return new PhantomRect(0, 0, 1, 1);
            }
        }

        /// <summary>
        /// Zero-based reel ID to a one-based rect name. Example: reel 0 reads "Reel1".
        /// </summary>
        private PhantomRect GetClipRectforReel(int iReelID)
        {
            return _pAssetsMap.pCoordLoader_HotShotBlazingSevensProgressiveCashWheel.GetRect("Reel" + (iReelID + 1).ToString());
        }

        /// <summary>
        /// Fills the sprite fields the render and update overrides use every frame, so it must run
        /// before the first frame.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();
            spriteReelPlate = _pAssetsMap.GetReelPlate();
            pSprites_BellAttach = _pAssetsMap.GetBellSparkleForPayline();
            pSprites_ProMeters = _pAssetsMap.GetProMetersSprites();
            pSprites_ProFontMeters = _pAssetsMap.GetProMetersFontSprites();
            pSprites_PayBoxs = _pAssetsMap.GetPayBoxAnimationSprites();
            pSprites_SymbolAHighligher = _pAssetsMap.GetSymbolAHighlighterSprites();
            pSprite_TopAwardFont = _pAssetsMap.GetTopAwardMeterFontSprite();
            pSprite_TopAward = _pAssetsMap.GetTopAwardSprite();
            pList_TopAwardAnimtions = new List<PhantomSprite>();
            // The list order sets the draw order of the top-award pieces; pSprite_TopAward and
            // pSprite_TopAwardFont are also kept in their own fields so SetTopAwardWinAmount can
            // change them.
            pList_TopAwardAnimtions.Add(_pAssetsMap.GetTopAwardParticle());
            pList_TopAwardAnimtions.Add(pSprite_TopAward);
            pList_TopAwardAnimtions.Add(_pAssetsMap.GetTopAwardMeterSprite());
            pList_TopAwardAnimtions.Add(pSprite_TopAwardFont);
            pList_TopAwardAnimtions.Add(_pAssetsMap.GetTopAwardMeterExplosion());
            pList_TopAwardAnimtions.Add(_pAssetsMap.GetTopAwardFlamingSevensSprite());
            pSprite_TransInParticle = (_pAssetsMap.GetWheelOpenParticle(true));
            pSprite_TransOutParticle = (_pAssetsMap.GetWheelOpenParticle(false));
            pSprite_TallyFont = (_pAssetsMap.GetWheelTallyFont());


            // These three sprites carry no art. They exist to queue sound actions on their own
            // timelines.
            pSprite_Sound = new PhantomSprite();
            pSprite_Sound2 = new PhantomSprite();
            pSprite_SoundGIG = new PhantomSprite();
            pSprite_CashWheel = _pAssetsMap.GetWheelSymbolSprite();
            pSprites_MiniPayFonts = this._pAssetsMap.GetMiniPayFonts();
            pSprites_MiniPays = this._pAssetsMap.GetGigMiniPays();
            pSprites_ReelFrame = this._pAssetsMap.GetGIGOverlay();
            pSprite_WinBurn = this._pAssetsMap.GetProMeterParticle();
            pSprites_Paylines = _pAssetsMap.GetPaylineSprites();
            pSprites_WinTally = _pAssetsMap.GetGigWinMeter();
            pSprites_WinFonts = _pAssetsMap.pSprites_GigWinFonts;
            pSprite_PayChartBanner = _pAssetsMap.GetPayChartBanner();
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // Eighteen count-up durations in milliseconds, handed over with no win thresholds
            // (null). PerformTally and QueueplayBangupsAndCountups use a quarter of the value
            // GetCountupDurationForTally returns.
            float[] fCountupDurations = new float[]
            {
                300,    // 0  - 0
                450,    // 1  - 1 lines, less than 10
                900,    // 2  - 2 lines, less than 10
                1200,    // 3  - 4 lines, less than 10
                1500,    // 4  - 5 lines, less than 10
                2400,    // 5  - 1 lines 10+
                2800,    // 6  - 2 lines 10+
                3500,    // 7  - 2 lines dup 10+
                3700,    // 8  - 4 lines 10+
                5400,    // 9  - 5 lines 10+
                6800,    // 10 - 3 lines 100+
                9800,    // 11 - 4 lines 100+
                15500,    // 12 - 5 lines 100+
                22250,    // 13 - 6 lines 100+
                28000,    // 14 - 7 lines 100+
                34000,    // 15 - 8 lines 100+
                39500,    // 16 - 9 lines 100+
                40650,    // 17 - 10 lines 100+
            };
            // ShowAsCash is passed so the celebrations format amounts the way the base game does.
            this.pSlotCelebrationManager = new HotShotBlazingSevensProgressiveVideoCashWheelCelebrations(ShowAsCash);

            PhantomSample[] pRunUpSamples =
            {
                this._pAssetsMap.pSample_rollup,
            };

            PhantomSample[] pRunUpSnapSamples =
            {
                this._pAssetsMap.pSample_rollupSnap,
            };

            // One roll-up sample and one snap sample are registered for the base count-up.
            pSlotCelebrationManager.InitBaseSamples(pRunUpSamples, pRunUpSnapSamples);
            ((HydraSlotCelebrations)this.pSlotCelebrationManager).SetWinAmountsAndCountupDurations(null, fCountupDurations);
        }

        /// <summary>
        /// Runs for every reel landing in any set. It plays per-symbol audio and graphics, then
        /// stops the next reel after the delay PlayGIGAnticipationSound returns. Example: main reel
        /// 2 lands, so iCurrentReel is 3 and reel 3 is stopped after 150 or 1500 ms. The last reel
        /// of a set triggers no further stop.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            iReelSpinDuration = 150;

            int iTotalReels = reelSetID == 0 ? 5 : 3;
            int iCurrentReel = reelID + 1;
            // bIsLastReel is read by PlayGigLandingSounds, which runs during
            // PlaySymbolRelatedSoundsAndGraphics below, so it must be set first. Only the main
            // reels' last reel starts the GIGs; a GIG's own reels land here too.
            bIsLastReel = iCurrentReel == iTotalReels && reelSetID == 0;

            // The wind-up stops on a skill stop, or when the set's last reel lands while it is
            // still playing.
            if (m_bDoingSkillStop || (_pAssetsMap.pSample_Wind_up.IsPlaying() && iCurrentReel == iTotalReels))
            {
                _pAssetsMap.pSample_Wind_up.Stop();
            }


            PlaySymbolRelatedSoundsAndGraphics(reelSetID, reelID);
            iReelSpinDuration = PlayGIGAnticipationSound(reelSetID, reelID);
            if (iCurrentReel < iTotalReels)
                pListReelSets.At(reelSetID).StopReel(iCurrentReel, iReelSpinDuration);
        }

        /// <summary>
        /// Sets the next reel's delay from the running GIG symbol count; reelSetID is not read. Two
        /// or more GIG symbols before the last reel start the wind-up once and give 1500 ms. Once
        /// the count is exactly 3 after the wind-up, the trigger sound plays once and the delay
        /// drops back to 150.
        /// </summary>
        private float PlayGIGAnticipationSound(int reelSetID, int reelID)
        {
            if (iNumberOfGigSymbolsLanded == 3 && bWindUpHasBeenPlayed && !bGigTriggerSoundHasPlayed)
            {
                bGigTriggerSoundHasPlayed = true;
                _pAssetsMap.pSample_bonus_trigger_hot_shot.Play();
                return 150f;
            }
            else if (iNumberOfGigSymbolsLanded >= 2 && reelID + 1 != 5 && !bGigTriggerSoundHasPlayed)
            {
                if (!bWindUpHasBeenPlayed)
                {
                    bWindUpHasBeenPlayed = true;
                    _pAssetsMap.pSample_Wind_up.Play();
                }
                return 1500f;
            }

            return 150f;
        }

        /// <summary>
        /// Checks each visible row (1 to the visible row count). Sevens go into the seven count;
        /// any other symbol goes to PlayGigLandingSounds, so that runs once per non-seven symbol.
        /// The top-award check comes after the whole reel is counted.
        /// </summary>
        private void PlaySymbolRelatedSoundsAndGraphics(int reelSetID, int reelID)
        {
            HydraReelSet pReelSet = pListReelSets.At(reelSetID);
            int visibleRows = pReelSet.GetNumberOfVisibleRowsForReel(reelID);
            for (int i = 1; i < visibleRows + 1; i++)
            {
                HydraSymbol pImage = pReelSet.GetReel(reelID).GetReelSymbol(i);
                if (pImage.GetIndex() == 0)
                {
                    if (reelID >= 1 && iNumberOfBlazingSevensLanded > 0)
                    {
                        iNumberOfBlazingSevensLanded++;
                    }
                    else if (reelID == 0)
                    {
                        iNumberOfBlazingSevensLanded++;
                    }

                }
                else
                {
                    PlayGigLandingSounds(pImage.GetIndex());
                }
            }

            PlayBlazingSevensTopAwardGraphics(reelSetID, reelID);
        }

        private void PlayBlazingSevensTopAwardGraphics(int reelSetID, int reelID)
        {
            // Only after reel index 4, the fifth reel, and only with at least three counted
            // sevens.
            if (iNumberOfBlazingSevensLanded >= 3 && reelID == 4)
            {
                SetTopAwardWinAmount(reelSetID);
            }
        }

        /// <summary>
        /// Searches the dummy paylines for lines that begin with a seven and have at least three
        /// sevens among their winning symbols. Each such line sets the count sprite on layer 13 and
        /// the font to the largest count and credits found so far. Example: lines of 3 sevens for
        /// 500 and 4 sevens for 2000 leave the 4-symbol sprite showing 2000.
        /// </summary>
        private void SetTopAwardWinAmount(int reelSetID)
        {
            HydraReelSet pReelSet = pListReelSets.At(reelSetID);
            var AllWinningPaylines = pReelSet.GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

            PhantomArrayList<HydraSymbol> symbolList;
            WinningLineInfo pWinningPayline;
            HydraSymbol pSymbol_Temp;
            long lTotalWin = 0;
            int iTotalSymbolsLanded = 0;

            for (int i = 0; i < AllWinningPaylines.Size(); i++)
            {
                pWinningPayline = AllWinningPaylines.At(i);
                symbolList = pWinningPayline.GetSymbolsInPayline();

                int iSymbolCount = 0;
                for (int j = 0; j < pWinningPayline.winningSymbolCount; j++)
                {
                    pSymbol_Temp = symbolList.At(j);
                    if (symbolList.At(0).GetIndex() == 0 && pSymbol_Temp.GetIndex() == 0)
                    {
                        iSymbolCount++;
                    }

                    if (iSymbolCount >= 3 && lTotalWin < pWinningPayline.creditsWon)
                    {
                        lTotalWin = pWinningPayline.creditsWon;
                    }

                    if (iSymbolCount >= 3 && iTotalSymbolsLanded < iSymbolCount)
                    {
                        iTotalSymbolsLanded = iSymbolCount;
                    }
                }

                if (iSymbolCount >= 3)
                {
                    pSprite_TopAward.GetAEComp().ReplaceLayerWithPhantomSprite(13, _pAssetsMap.GetTopAwardNumberOfSymbolsSprites(iTotalSymbolsLanded), false);
                    pSprite_TopAwardFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lTotalWin, true, GetTotalBetAmount(true) >= 100, false, 1, true));
                }
            }
        }

        /// <summary>
        /// HydraTime freezes only when insta-spins are on and PlayGigLandingSounds has set the
        /// hold. In every other case timers advance each frame.
        /// </summary>
        protected override void UpdateTimers()
        {
            if (!bHoldUntilSpinComplete || !this.bInstaSpinsEnabled)
            {
                HydraTime.Update();
            }
        }

        public override void UpdateSpinningReelsState()
        {
            // Clears the hold every frame the reels are spinning, so a hold set while landing
            // lasts only until the next spinning-reels update.
            bHoldUntilSpinComplete = false;
            base.UpdateSpinningReelsState();
        }

        /// <summary>
        /// Called once per visible non-seven symbol. The count must rise and not equal 3 to play
        /// pSamples_GIGScat[count-1]; example: counts 1, 2 and 4 play entries 0, 1 and 3. On the
        /// last main reel with 3 or more, it stops the wind-up and schedules PlayNextAvailableGIG
        /// after the trigger or GIG sample length, or 50 ms with insta-spins.
        /// </summary>
        private void PlayGigLandingSounds(int iSymbolIndex)
        {
            if (IsGigSymbol(iSymbolIndex))
            {
                iNumberOfGigSymbolsLanded++;
            }

            // Subtracting 1 and checking for non-negative keeps a zero count from indexing
            // pSamples_GIGScat at -1.
            if (iNumberOfGigSymbolsLanded - 1 >= 0 && iNumberOfGigSymbolsLanded > iNumberOfPreviousGIGSymbolLanded && iNumberOfGigSymbolsLanded != 3)
            {
                _pAssetsMap.pSamples_GIGScat[iNumberOfGigSymbolsLanded - 1].Play();
            }

            if (iNumberOfGigSymbolsLanded >= 3 && bIsLastReel)
            {
                _pAssetsMap.pSample_Wind_up.Stop();
                if (_pAssetsMap.pSample_bonus_trigger_hot_shot.IsPlaying())
                {
                    //Wait until the sound is done
                    HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : _pAssetsMap.pSample_bonus_trigger_hot_shot.GetSampleLength(), false, iTimerID_BeginGigBonus);
                }
                else
                {
                    //Wait until sound is done.
                    HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : _pAssetsMap.pSamples_GIGAnt[0].GetSampleLength(), false, iTimerID_BeginGigBonus);
                }
                // Holds timers under insta-spins so the 50 ms begin timer cannot fire before the
                // reels finish spinning.
                bHoldUntilSpinComplete = true;
            }
            iNumberOfPreviousGIGSymbolLanded = iNumberOfGigSymbolsLanded;
        }

        /// <summary>
        /// Drawing order sets the layering. Bells and highlighters come first, then every mini pay
        /// table, GIG, frame, payline and tally except the open one. The open GIG is drawn last so
        /// it sits above the rest, followed by the cash-wheel symbol, pay boxes and top-award
        /// sprites.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            pSprite_SoundGIG.Update();

            for (int i = 0; i < pSprites_BellAttach.Length; i++)
            {
                if (!pSprites_BellAttach[i].ActionsComplete())
                {
                    pSprites_BellAttach[i].Draw();
                }
            }

            for (int i = 0; i < pSprites_SymbolAHighligher.Length; i++)
            {
                pSprites_SymbolAHighligher[i].Draw();
            }
            for (int i = 0; i < this.pSprites_MiniPays.Length; i++)
            {
                // Mini pay tables are clipped to pRect_ReelFrame so they stay inside the reel
                // area.
                DrawUtils.SetClipRect(pRect_ReelFrame);
                if (i != iPrevGigPlayed)
                    this.pSprites_MiniPays[i].Draw();
                DrawUtils.UnSetClipRect();
            }

            // GIG keys 7–11; the open GIG is skipped here and drawn later on top.
            for (int i = 7; i < 12; i++)
            {
                if (i != iTranslatedGigID)
                    gameInGameManager.DrawSpecificGameInGame(i);
            }

            // Looping by pay-box count while indexing the frame, payline, tally and reel-rect
            // arrays means all of them must be at least as long as pSprites_PayBoxs.
            for (int i = 0; i < this.pSprites_PayBoxs.Length; i++)
            {
                if (i != iPrevGigPlayed)
                {
                    this.pSprites_ReelFrame[i].Draw();
                    DrawUtils.SetClipRect(pRects_Reels[i]);
                    this.pSprites_Paylines[i].Draw();
                    DrawUtils.UnSetClipRect();
                    this.pSprites_WinTally[i].Draw();
                }
            }

            for (int i = 0; i < pSprites_MiniPayFonts.Length; i++)
            {
                for (int j = 0; j < pSprites_MiniPayFonts[i].Length; j++)
                {
                    // Mini pay text is rebuilt every frame from the multiplier table and the
                    // current total bet, so a bet change shows on the next frame. Example:
                    // multiplier 25 at a 40-penny total bet shows 1000 pennies.
                    pSprites_MiniPayFonts[i][j].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lPayAmounts[i][j] * GetTotalBetAmount(true), true, GetTotalBetAmount(true) >= 100, false, 1, true));
                    pSprites_MiniPayFonts[i][j].Update();
                }
            }

            // The open GIG's mini pay table, reels, frame, clipped payline and tally are drawn
            // last, so they cover the other GIGs' pieces.
            if (iPrevGigPlayed != -1)
            {
                DrawUtils.SetClipRect(pRect_ReelFrame);
                this.pSprites_MiniPays[iPrevGigPlayed].Draw();
                DrawUtils.UnSetClipRect();
                gameInGameManager.DrawSpecificGameInGame(iTranslatedGigID);
                this.pSprites_ReelFrame[iPrevGigPlayed].Draw();
                DrawUtils.SetClipRect(pRects_Reels[iPrevGigPlayed]);
                this.pSprites_Paylines[iPrevGigPlayed].Draw();
                DrawUtils.UnSetClipRect();
                this.pSprites_WinTally[iPrevGigPlayed].Draw();
            }
            pSprite_CashWheel.Draw();


            for (int i = 0; i < pSprites_PayBoxs.Length; i++)
            {
                if (!pSprites_PayBoxs[i].ActionsComplete())
                {
                    pSprites_PayBoxs[i].Draw();
                }
            }

            foreach (var item in pList_TopAwardAnimtions)
            {
                item.Draw();
            }
        }

        /// <summary>
        /// The loop runs over the meter font count and indexes pSprites_ProMeters, the asset map's
        /// GIG meters and the five multipliers, so none of those may be shorter. The wheel sprites
        /// come last, from background to tally font, so the wheel bonus covers the reels and
        /// meters.
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();

            for (int i = 0; i < pSprites_ProFontMeters.Length; i++)
            {
                pSprites_ProMeters[i].Draw();
                //Set Text for main
                pSprites_ProFontMeters[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lProMeterDisplayMultipers[i] * GetTotalBetAmount(true), true, this.GetTotalBetAmount(true) >= 100, false, 1, true));
                pSprites_ProFontMeters[i].Update();
                pSprites_ProFontMeters[i].Draw();

                DrawUtils.SetClipRect(pRect_ReelFrame);
                //Set Text for GIG
                _pAssetsMap.pSprites_ProMeters[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(lProMeterDisplayMultipers[i] * GetTotalBetAmount(true), true, this.GetTotalBetAmount(true) >= 100, false, 1, true));
                _pAssetsMap.pSprites_ProMeters[i].Update();
                _pAssetsMap.pSprites_ProMeters[i].Draw();
                DrawUtils.UnSetClipRect();
            }

            pSprite_PayChartBanner.Draw();
            this.pSprite_WinBurn.Draw();
            pSprite_TransOutParticle.Draw();

            pSprite_BGWheel.Draw();
            pWheel_CashWheel.Draw();
            pSprite_PressToStart.Draw();
            pSprite_Indicator.Draw();
            pSprite_TransInParticle.Draw();
            pSprite_TransIn.Draw();
            pSprite_TransOut.Draw();
            pSprite_TallyFont.Draw();
        }

        /// <summary>
        /// Steps the sound timelines, meters, mini pays and GIGs each frame. Each GIG tally's text
        /// is refreshed from its accumulator, so a count-up started by QueueplayBangupsAndCountups
        /// animates here.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            pSprite_Sound.Update();
            pSprite_Sound2.Update();

            for (int i = 0; i < pSprites_ProFontMeters.Length; i++)
            {
                this.pSprites_ProFontMeters[i].Update();
                this.pSprites_ProMeters[i].Update();
            }
            for (int i = 0; i < pSprites_MiniPays.Length; i++)
            {
                this.pSprites_MiniPays[i].Update();
            }

            pSprite_PayChartBanner.Update();
            gameInGameManager.Update();
            for (int i = 0; i < this.pSprites_PayBoxs.Length; i++)
            {
                this.pAccums_Gig[i].Update((SlotMachineDenominations)this.m_eCurrentDenomination, false, this.m_iBetPerLine);
                this.pSprites_WinTally[i].SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.pAccums_Gig[i].GetCurrentValue(), true, this.GetTotalBetAmount(true) >= 100, true, 1, true));
                this.pSprites_WinTally[i].Update();
                this.pSprites_ReelFrame[i].Update();
                this.pSprites_Paylines[i].Update();
            }
            pSprite_CashWheel.Update();
        }

        /// <summary>
        /// Sprites whose queued actions are done are not updated. The wheel, transitions and tally
        /// font update every frame whether visible or not.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            for (int i = 0; i < pSprites_BellAttach.Length; i++)
            {
                if (!pSprites_BellAttach[i].ActionsComplete())
                {
                    pSprites_BellAttach[i].Update();
                }
            }

            for (int i = 0; i < pSprites_SymbolAHighligher.Length; i++)
            {
                pSprites_SymbolAHighligher[i].Update();
            }

            for (int i = 0; i < pSprites_PayBoxs.Length; i++)
            {
                if (!pSprites_PayBoxs[i].ActionsComplete())
                {
                    pSprites_PayBoxs[i].Update();
                }
            }

            foreach (var item in pList_TopAwardAnimtions)
            {
                item.Update();
            }

            pSprite_BGWheel.Update();
            pWheel_CashWheel.Update();
            pSprite_TransIn.Update();
            pSprite_TransOut.Update();
            pSprite_TallyFont.Update();

            if (!pSprite_WinBurn.ActionsComplete())
                this.pSprite_WinBurn.Update();

            if (!pSprite_TransInParticle.ActionsComplete())
                this.pSprite_TransInParticle.Update();

            if (!pSprite_TransOutParticle.ActionsComplete())
                this.pSprite_TransOutParticle.Update();

            this.pSprite_PressToStart.Update();
            this.pSprite_Indicator.Update();
        }

        public override void HandleOpenPaycharts()
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
            // Opening the paychart hides the line and meter overlays and shows the paychart
            // banner. HandleReturnToGamePaychart reverses this.
            FadeOutSprites(true);
            base.HandleOpenPaycharts();
        }

        /// <summary>
        /// With bEntering true, the bells, highlighters, pay boxes and meters go to fade 0 and the
        /// banner to 1; false swaps the two levels.
        /// </summary>
        private void FadeOutSprites(bool bEntering)
        {
            float fFadeInLevel = bEntering ? 0 : 1;
            float fFadeOutLevel = bEntering ? 1 : 0;

            for (int i = 0; i < pSprites_BellAttach.Length; i++)
            {
                pSprites_BellAttach[i].SetFadeLevel(fFadeInLevel);
            }
            for (int i = 0; i < pSprites_SymbolAHighligher.Length; i++)
            {
                pSprites_SymbolAHighligher[i].SetFadeLevel(fFadeInLevel);
            }

            for (int i = 0; i < pSprites_PayBoxs.Length; i++)
            {
                pSprites_PayBoxs[i].SetFadeLevel(fFadeInLevel);
            }
            for (int i = 0; i < pSprites_ProFontMeters.Length; i++)
            {
                pSprites_ProFontMeters[i].SetFadeLevel(fFadeInLevel);
                pSprites_ProMeters[i].SetFadeLevel(fFadeInLevel);
            }
            pSprite_PayChartBanner.SetFadeLevel(fFadeOutLevel);
        }

        public override void HandleNextPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent e)
        {
            FadeOutSprites(false);
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // The track is picked from the no-repeat sequence; fFadeInTime is not used, and the
            // intro fades out over a fixed 500 ms.
            int iRandomStartIndex = _rowr_ReelSpin.GetNextIndex();
            this.pSample_CurrentReelSpinMusic = _pAssetsMap.pSamples_ReelSpins[iRandomStartIndex];
            pSample_CurrentReelSpinMusic.Play();
            FadeOutIntro(500);
        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            // The fade starts only if the chosen track is still playing; fFadeOutTime is not used.
            if (pSample_CurrentReelSpinMusic.IsPlaying())
            {
                pSample_CurrentReelSpinMusic.SetFadeOut(0.1f);
            }
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            // Decided by the running landing count, not by rescanning the reels. The pay tables
            // and GIG line are reset before the bonus is queued, so pBonus_GIG carries this spin's
            // line.
            if (AnyGIGSymbolsExist())
            {
                ResetPayTables();
                SetWinningLinesForGIG();
                theQueue.Add(pBonus_GIG);
            }
        }

        /// <summary>
        /// Undoes the reversed playback QueuePlayOutroOfPrev leaves on the mini pay tables, shows
        /// their first tile, and returns every GIG reel set (IDs 1 and up) to position 20.
        /// </summary>
        private void ResetPayTables()
        {
            for (int i = 0; i < pSprites_MiniPays.Length; i++)
            {
                if (pSprites_MiniPays[i].IsAnimationPlaybackFlipped())
                {
                    pSprites_MiniPays[i].FlipAnimationPlayback();
                }
                pSprites_MiniPays[i].SetCurrentTile(0);
                pSprites_MiniPays[i].Draw();
                pSprites_MiniPays[i].Update();
            }

            for (int i = 1; i < pListReelSets.Size(); i++)
            {
                ResetGigSetsToStartPositions(i);
            }
        }

        /// <summary>
        /// Gathers every visible GIG symbol (7–11) on the main reels into one SPECIFIC_SYMBOLS line
        /// and adds it to the main set's winning lines. Example: GIG symbols at reel 0 row 2, reel
        /// 2 row 1 and reel 4 row 3 give a 3-symbol line. The last one found becomes the line's
        /// winning symbol.
        /// </summary>
        private void SetWinningLinesForGIG()
        {
            HydraReelSet pReelSet = pListReelSets.At(0);
            WinningLineInfo pInfo = new WinningLineInfo();
            HydraSymbol pSymbol_Temp = null;
            PhantomArrayList<HydraSymbol> SymbolsInPayline = new PhantomArrayList<HydraSymbol>();

            pInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            for (int r = 0; r < pReelSet.GetNumberOfReels(); r++)
            {
                for (int i = 1; i < pReelSet.GetNumberOfVisibleRowsForReel(r) + 1; i++)
                {
                    pSymbol_Temp = pReelSet.GetHydraSymbolImage(r, i);
                    if (IsGigSymbol(pSymbol_Temp.GetIndex()))
                    {
                        pInfo.AddSymbolOfInterest(r, i);
                        pInfo.SetWinningHydraSymbol(pSymbol_Temp);
                        SymbolsInPayline.Add(pSymbol_Temp);
                    }
                }
            }

            pInfo.winningSymbolCount = SymbolsInPayline.Size();
            pInfo.SetSymbolsInPayline(SymbolsInPayline);
            pReelSet.AddWinningLine(pInfo);
            pBonus_GIG.line = pInfo;
        }

        private bool IsGigSymbol(int iSymbolIndex)
        {
            switch (iSymbolIndex)
            {
                case 7:
                case 8:
                case 9:
                case 10:
                case 11:
                    return true;

                default:
                    return false;
            }
        }

        /// <summary>
        /// Three is the trigger threshold. The counter is reset in ResetSpinBasedVariables, so it
        /// covers only the current spin.
        /// </summary>
        private bool AnyGIGSymbolsExist()
        {
            return iNumberOfGigSymbolsLanded >= 3;
        }

        /// <summary>
        /// Looks at rows 1–3 of main reel iReelID for any of the five GIG symbol indexes.
        /// </summary>
        private bool ReelContainsAGIGSymbol(int iReelID)
        {
            for (int i = 1; i <= 3; i++)
            {
                switch (pListReelSets.At(0).GetSymbolImageIndex(iReelID, i))
                {
                    case 7:
                    case 8:
                    case 9:
                    case 10:
                    case 11:
                        return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Reel 0–4 maps to GIG key 7–11; any other ID falls back to 7.
        /// </summary>
        private int TranslateReelToExpectedGIGSymbol(int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return 7;
                case 1:
                    return 8;
                case 2:
                    return 9;
                case 3:
                    return 10;
                case 4:
                    return 11;
                default:
                    return 7;
            }
        }

        /// <summary>
        /// Normally draws a fresh wheel stop and prize, with the prize in stop prize × bet per
        /// line. If the cheat pre-rolled a result, that result is kept and the cheat flag and
        /// button colour are switched off. Clearing bWheelHasStopped lets UpdateBonus detect the
        /// new spin's stop.
        /// </summary>
        private void AddWheelBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            this.bWheelHasStopped = false;
            bTriggeredWheel = true;
            if (!bWheelIsActive)
            {
                iPrize = 0;
                iWheelStop = ((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)this.mathModel).GetNextWheelStop();
                iPrize = ((HotShotBlazingSevensProgressiveVideoCashWheelMathModel)this.mathModel).GetPrizeForWheelStop(iWheelStop) * m_iBetPerLine;
            }
            else
            {
                bWheelIsActive = !bWheelIsActive;
                pCheatWindow.SetCheatTextColor(ICheatWheelID, bWheelIsActive);
            }
            base.AddBonusToQueue(pBonus_Wheel, theQueue);
        }

        public override PhantomSample GetIntroMusic()
        {
            return _pAssetsMap.GetIntroMusicSample();
        }

        /// <summary>
        /// Places pay box i on the line's i-th winning symbol. Bells (index 4) get a bell comp tied
        /// to bell sprite i, playing the bell sound once per spin. On a line made only of sevens,
        /// each seven gets a highlighter, and the first such line per spin starts the top-award
        /// sounds and sprites.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine pEvent = e as SlotEventShowWinningLine;
            WinningLineInfo pWinningLine = pEvent.winningLines.At(pEvent.currentShowingIndex);
            PhantomArrayList<HydraSymbol> pSymbolList = pWinningLine.GetSymbolsInPayline();
            int iTotalSymbolsWinning = pWinningLine.winningSymbolCount;
            ResetPaylineInfo();

            for (int i = 0; i < iTotalSymbolsWinning; i++)
            {
                this.pSprites_PayBoxs[i].SetMidPosition(pSymbolList.At(i).GetMidPosition());
                this.pSprites_PayBoxs[i].GetAEComp().GetLayer(0).GetReplacementSprite().GetPhantomParticleSystem().KillAll();
                pSprites_PayBoxs[i].SetFadeLevel(1);
                pSprites_PayBoxs[i].StartAnimation();

                if (pSymbolList.At(i).GetIndex() == 4)
                {
                    pSprites_BellAttach[i].StopAnimation();
                    pSprites_BellAttach[i].KillParticles();
                    pSprites_BellAttach[i].Update();
                    pSymbolList.At(i).ClearListOfAECompsAsSymbolsAnimations();
                    pSymbolList.At(i).SetAECompAsSymbolAnimation(_pAssetsMap.GetBellAEcomp(i, pSprites_BellAttach[i]));
                    pSymbolList.At(i).StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);

                    if (!bHasPlayedBellSoundOnce)
                    {
                        bHasPlayedBellSoundOnce = true;
                        _pAssetsMap.pSample_Bell.Play();
                    }
                }
                else if (pSymbolList.At(i).GetIndex() == 0 && AllSymbolsInPaylineAreSymbolA(pSymbolList, iTotalSymbolsWinning))
                {
                    pSprites_SymbolAHighligher[i].SetMidPosition(pSymbolList.At(i).GetMidPosition());
                    pSprites_SymbolAHighligher[i].SetFadeLevel(1);
                    pSprites_SymbolAHighligher[i].StartAnimation();
                    if (!bHasPlayedTopAwardOnce)
                    {
                        bHasPlayedTopAwardOnce = true;
                        pSprite_Sound.QueuePlaySound(HydraTime.Time, _pAssetsMap.GetTopAwardTriggerSound());
                        // The second top-award sound starts 600 ms before the trigger sound ends.
                        // Example: a 3000 ms trigger sound means the playing sound starts at Time
                        // + 2400.
                        pSprite_Sound2.QueuePlaySound(HydraTime.Time + _pAssetsMap.GetTopAwardTriggerSound().GetSampleLength() - 600, _pAssetsMap.GetTopAwardPlayingSound());
                        foreach (var sprite in pList_TopAwardAnimtions)
                        {
                            sprite.QueueFade(HydraTime.Time, sprite.GetFadeLevel(), 1, 500);
                            sprite.QueueStartAnimation(HydraTime.Time);
                            // Fade-outs are queued for after the top-award animation plus one
                            // second. The start level is read when the fade is queued, not when it
                            // runs.
                            sprite.QueueFade(HydraTime.Time + _pAssetsMap.pAEComp_TopAwardAECompData.GetAnimationDuration() + 1000, sprite.GetFadeLevel(), 0, 0);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// True only when there is at least one winning symbol and all of them are index 0. A count
        /// of zero returns false.
        /// </summary>
        private bool AllSymbolsInPaylineAreSymbolA(PhantomArrayList<HydraSymbol> symbolList, int iWinningSymbolCount)
        {
            bool bIsPaylineWinnings = false;
            for (int i = 0; i < iWinningSymbolCount; i++)
            {
                if (symbolList.At(i).GetIndex() == 0)
                {
                    bIsPaylineWinnings = true;
                }
                else
                {
                    return false;
                }
            }

            return bIsPaylineWinnings;
        }

        /// <summary>
        /// Loops by pay-box count but also resets the highlighters, so pSprites_SymbolAHighligher
        /// must be at least as long as pSprites_PayBoxs.
        /// </summary>
        private void ResetPaylineInfo()
        {
            for (int i = 0; i < pSprites_PayBoxs.Length; i++)
            {
                pSprites_PayBoxs[i].StopAnimation();
                pSprites_PayBoxs[i].ClearActionsQueue();
                pSprites_PayBoxs[i].SetFadeLevel(0);

                pSprites_SymbolAHighligher[i].ClearActionsQueue();
                this.pSprites_SymbolAHighligher[i].StopAnimation();
                pSprites_SymbolAHighligher[i].SetFadeLevel(0);
            }
        }

        /// <summary>
        /// Clears the per-spin counters, flags, sounds and sprite actions. DisableUsedGIGS reads
        /// usedGIGIds, so the Clear has to stay after it. iCurrentInspectedReel is not reset here;
        /// EndGIGBonus resets it.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            iNumberOfGigSymbolsLanded = 0;
            iPrevGigPlayed = -1;
            iTranslatedGigID = -1;
            iNumberOfBlazingSevensLanded = 0;
            iNumberOfPreviousGIGSymbolLanded = 0;
            _pAssetsMap.pSample_bonus_trigger_hot_shot.Stop();
            _pAssetsMap.pSample_Bell.Stop();
            pSprite_Sound.ClearActionsQueue();
            pSprite_Sound2.ClearActionsQueue();
            _pAssetsMap.GetTopAwardPlayingSound().Stop();
            _pAssetsMap.GetTopAwardTriggerSound().Stop();
            _pAssetsMap.pSample_outro.Stop();
            bIsLastReel = false;
            bWindUpHasBeenPlayed = false;
            bGigTriggerSoundHasPlayed = false;
            bHasPlayedBellSoundOnce = false;
            bHasPlayedTopAwardOnce = false;
            bTriggeredWheel = false;
            bHaveAlreadyPlayedGigBangups = false;
            bFirstGig = true;
            ClearActionsOnSprites();
            DisableUsedGIGS();
            pSlotCelebrationManager.ResetWinOffset();
            usedGIGIds.Clear();
        }

        /// <summary>
        /// Returns every overlay sprite to hidden and idle, and kills the bell particles, so
        /// nothing from the previous spin's lines or GIGs stays visible.
        /// </summary>
        private void ClearActionsOnSprites()
        {
            for (int i = 0; i < pSprites_PayBoxs.Length; i++)
            {
                pSprites_PayBoxs[i].StopAnimation();
                pSprites_PayBoxs[i].ClearActionsQueue();
                pSprites_PayBoxs[i].SetFadeLevel(0);
            }

            for (int i = 0; i < pSprites_SymbolAHighligher.Length; i++)
            {
                pSprites_SymbolAHighligher[i].StopAnimation();
                pSprites_SymbolAHighligher[i].ClearActionsQueue();
                pSprites_SymbolAHighligher[i].SetFadeLevel(0);
            }

            foreach (var item in pList_TopAwardAnimtions)
            {
                item.SetFadeLevel(0);
                item.ClearActionsQueue();
                item.StopAnimation();
            }

            foreach (var item in pSprites_BellAttach)
            {
                item.StopAnimation();
                item.KillParticles();
                item.Update();
            }

            for (int i = 0; i < pSprites_WinTally.Length; i++)
            {
                pSprites_WinTally[i].SetFadeLevel(0);
            }

            for (int i = 0; i < pSprites_ReelFrame.Length; i++)
            {
                pSprites_ReelFrame[i].SetFadeLevel(0);
            }

            for (int i = 0; i < pSprites_Paylines.Length; i++)
            {
                pSprites_Paylines[i].SetFadeLevel(0);
            }
        }

        public override void HandleSpinStarted(SlotEvent e)
        {
            _pAssetsMap.pSample_start.Play();
            base.HandleSpinStarted(e);
        }

        /// <summary>
        /// The same 2700 ms is used as each symbol's animation length in CreateSymbolLists.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return 2700;
        }
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            // Pay boxes from shown lines are cleared before the bet changes.
            for (int i = 0; i < pSprites_PayBoxs.Length; i++)
            {
                pSprites_PayBoxs[i].StopAnimation();
                pSprites_PayBoxs[i].ClearActionsQueue();
                pSprites_PayBoxs[i].SetFadeLevel(0);
            }

            base.SetBetPerLine(lNewBetPerLineAmount);
        }


        /// <summary>
        /// Only the wheel bonus (ID 0) acts here. It leaves STATE_INIT for STATE_TRANS_IN, whose
        /// registered action is PerformTransIn. The GIG bonus (ID 1) is driven by its timers
        /// instead.
        /// </summary>
        public override void InitBonus()
        {
            int iBonusType = GetCurrentBonusID();

            if (iBonusType == 0)
            {
                pStateManager.AdvanceState();
            }
        }

        /// <summary>
        /// Starting at iCurrentInspectedReel, finds the next main reel holding a GIG symbol, opens
        /// and introduces that GIG, and schedules SpinGIG. The cursor moves past the reel even when
        /// it plays. Example: GIG symbols on reels 0 and 2. The first call plays reel 0 (cursor 1),
        /// the next plays reel 2 (cursor 3), and the third finds nothing and goes to
        /// CheckEndingConditions at cursor 5.
        /// </summary>
        private void PlayNextAvailableGIG()
        {
            _pAssetsMap.pSample_Wind_up.Stop();

            float timeOffset = HydraTime.Time;
            bool bOk = true;
            bool bPlayedGig = false;

            //Ensure we really should be playing a GIG
            if (iCurrentInspectedReel >= 5)
            {
                bOk = false;
            }

            if (bOk)
            {
                //Find a GIG to play.
                do
                {
                    if (ReelContainsAGIGSymbol(iCurrentInspectedReel))
                    {
                        float firstGigOffset = 0;
                        float fHideTime = 0;
                        //Map reel to the GIG it'll be expecting.
                        var iTranslatedGIG = TranslateReelToExpectedGIGSymbol(iCurrentInspectedReel);
                        iTranslatedGigID = iTranslatedGIG;
                        //Grab a mid position to have the GIG render on top of.
                        var lMidpointForGIG = GetMidPointOfGIG(iCurrentInspectedReel, iTranslatedGIG);

                        if (bFirstGig)
                        {
                            bFirstGig = false;
                            _pAssetsMap.pSample_introj.Play();
                            firstGigOffset += 500;
                        }
                        usedGIGIds.Add(iTranslatedGIG);

                        pSprite_WinBurn.SetMidPosition(this.pSprites_ProFontMeters[iCurrentInspectedReel].GetMidPosition());
                        pSprites_ReelFrame[iCurrentInspectedReel].SetMidPosition(lMidpointForGIG);
                        pSprites_Paylines[iCurrentInspectedReel].SetMidPosition(lMidpointForGIG);
                        pSprites_WinTally[iCurrentInspectedReel].SetMidPosition(lMidpointForGIG);
                        gameInGameManager.RepositionGIGAroundCenter(iTranslatedGIG, new PhantomPoint(lMidpointForGIG.x, lMidpointForGIG.y - 0.021701388f));
                        gameInGameManager.ActivateGIG(true, iTranslatedGIG, 0);
                        firstGigOffset += QueueIntroForGIG(iTranslatedGIG, timeOffset + firstGigOffset, iCurrentInspectedReel);

                        // Under insta-spins SpinGIG fires after 50 ms; otherwise it waits until
                        // the jingle offset and the queued intro have finished.
                        HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : firstGigOffset + fHideTime, false, iTimerID_SpinGig);
                        bPlayedGig = true;
                        iPrevGigPlayed = iCurrentInspectedReel;
                    }
                    iCurrentInspectedReel++;
                }
                while (!bPlayedGig && iCurrentInspectedReel < 5);
            }


            if (!bOk || (iCurrentInspectedReel >= 5 && !bPlayedGig))//We reached the end of the reels, but we didn't play a single GIG in the process => Check rest of the things
            {
                CheckEndingConditions();
            }
        }

        /// <summary>
        /// Wind-up audio is stopped first. If the wheel was hit, the wheel bonus is queued and
        /// CheckPayoutStatus is scheduled. If the last GIG (key 11) is open without a wheel, it
        /// counts up once. Otherwise the loop fades, the outro plays and EndGIGBonus totals the
        /// winnings.
        /// </summary>
        private void CheckEndingConditions()
        {
            _pAssetsMap.pSample_Wind_up.Stop();
            if (DidWeTriggerTheWheel())//Yay
            {
                pSprite_Sound2.ClearActionsQueue();
                _pAssetsMap.pSample_loopj.Stop();
                _pAssetsMap.pSample_cash_wheel_hit.Play();
                AddWheelBonus(GetRelevantTaskQueue());
                // The payout check waits for a fifth of the cash-wheel hit sound, or 50 ms under
                // insta-spins.
                HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : _pAssetsMap.pSample_cash_wheel_hit.GetSampleLength() * 0.2f, false, iTimerID_TriggerWheel);
            }
            else if (!bTriggeredWheel && !bHaveAlreadyPlayedGigBangups && iTranslatedGigID == 11)//Victory POSSIBLE
            {
                bHaveAlreadyPlayedGigBangups = true;
                PlayGIGBangup();
            }
            else//Never even got to the last GIG
            {
                pSprite_Sound2.ClearActionsQueue();
                pSprite_Sound2.QueueFadeOutSound(HydraTime.Time, 150, _pAssetsMap.pSample_loopj, false);
                _pAssetsMap.pSample_outro.Play();
                EndGIGBonus();
            }
        }

        /// <summary>
        /// Checked only once every main reel has been inspected and before the final count-up. It
        /// looks in the open GIG's symbols for index 47 at inner index 2, skipping inner index 0.
        /// On a match, the cash-wheel sprite is shown just below that symbol and true is returned.
        /// </summary>
        private bool DidWeTriggerTheWheel()
        {
            if (iCurrentInspectedReel == 5 && !bHaveAlreadyPlayedGigBangups)
            {
                var tGigSymbols = gameInGameManager.GetSymbolsFromSpecificGameInGame(iTranslatedGigID);
                for (int iRow = 0; iRow < tGigSymbols.Length; iRow++)
                {
                    for (int iColumn = 1; iColumn < tGigSymbols[iRow].Length; iColumn++)
                    {
                        if (tGigSymbols[iRow][iColumn].GetIndex() == 47 && iColumn == 2) //Cash Wheel symbol in the middle position
                        {
                            pSprite_CashWheel.SetMidPosition(tGigSymbols[iRow][iColumn].GetMidPosition().x, tGigSymbols[iRow][iColumn].GetMidPosition().y + 0.073784724f);
                            pSprite_CashWheel.SetFadeLevel(1);
                            pSprite_CashWheel.StartAnimation();
                            return true;
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Reverses the mini pay animation and replays it, then hides it 250 ms after it ends. It
        /// returns the animation length plus 250. The reversed playback stays until ResetPayTables
        /// flips it back.
        /// </summary>
        private float QueuePlayOutroOfPrev(float fTime, int iPrevGigPlayed)
        {
            float fTotalDuration = fTime;
            pSprites_MiniPays[iPrevGigPlayed].FlipAnimationPlayback();
            pSprites_MiniPays[iPrevGigPlayed].QueueStartAnimation(fTime);
            fTime += pSprites_MiniPays[iPrevGigPlayed].GetAEComp().GetAnimationDuration() + 250;
            pSprites_MiniPays[iPrevGigPlayed].QueueFade(fTime, 1, 0, 0);
            return fTime - fTotalDuration;
        }

        /// <summary>
        /// Adds all GIG winnings plus any wheel prize to the bonus win and credits them at once. It
        /// then resets the reel cursor for the next spin, hides the GIG meters and mini pays, and
        /// checks payout status.
        /// </summary>
        private void EndGIGBonus()
        {

            long lTotalWin = CalculateAllGIGWinnings();
            m_i64BonusWinAmount += lTotalWin;
            pSlotCelebrationManager.ResetWinAmount();


            ((HotShotBlazingSevensProgressiveVideoCashWheelCelebrations)pSlotCelebrationManager).AddCreditsInstantly(lTotalWin);
            iCurrentInspectedReel = 0;
            FadeOutOverlaySprites();
            CheckPayoutStatus();
        }

        /// <summary>
        /// Passes each GIG opened this spin back to ActivateGIG before ResetSpinBasedVariables
        /// clears the list.
        /// </summary>
        private void DisableUsedGIGS()
        {
            foreach (int iID in usedGIGIds)
            {
                gameInGameManager.ActivateGIG(true, iID, 0);
            }
        }

        private void FadeOutOverlaySprites()
        {
            int iIndex = 0;
            for (iIndex = 0; iIndex < this._pAssetsMap.pSprites_ProMeters.Length; iIndex++)
            {
                this._pAssetsMap.pSprites_ProMeters[iIndex].SetFadeLevel(0);
            }

            foreach (var item in pSprites_MiniPays)
            {
                item.SetFadeLevel(0);
            }
        }

        private long CalculateAllGIGWinnings()
        {
            long TotalWin = 0;
            foreach (var iID in usedGIGIds)
            {
                TotalWin += gameInGameManager.GetWinningsFromSpecificGameInGame(iID) / m_iBetPerLine * this.GetTotalBetAmount(true);
            }
            TotalWin += bTriggeredWheel ? iPrize : 0;
            return TotalWin;
        }

        /// <summary>
        /// Queues a GIG's opening. The loop music starts 500 ms before the intro jingle ends, and
        /// the mini pay table animates with its sound. The win burn starts 250 ms later, then the
        /// payline animation, with a further 250 ms after it. Example: a 1000 ms mini pay and 800
        /// ms payline give 2300 ms returned.
        /// </summary>
        private float QueueIntroForGIG(int iTranslatedGIGID, float fTime, int iReelID)
        {
            float fTotalDuration = fTime;

            pSprite_Sound2.QueuePlaySound(fTime + _pAssetsMap.pSample_introj.GetSampleLength() - 500, _pAssetsMap.pSample_loopj, true);
            //Set Proname to fadein
            for (int i = 0; i < _pAssetsMap.pSprites_ProMeters.Length; i++)
            {
                _pAssetsMap.pSprites_ProMeters[i].SetFadeLevel(1);
            }

            // The intro sample is picked by the cursor field, which equals iReelID when
            // PlayNextAvailableGIG calls this.
            pSprite_Sound.QueuePlaySound(fTime, _pAssetsMap.pSamples_GIGIntro[iCurrentInspectedReel]);

            this.pSprites_ReelFrame[iReelID].SetFadeLevel(1);
            pSprites_MiniPays[iReelID].SetFadeLevel(1);

            pSprites_MiniPays[iReelID].QueuePlaySound(fTime, _pAssetsMap.pSample_paytable_up5);
            pSprites_MiniPays[iReelID].QueueStartAnimation(fTime);

            fTime += pSprites_MiniPays[iReelID].GetAEComp().GetAnimationDuration() + 250;

            this.pSprite_WinBurn.SetFadeLevel(1);
            pSprite_WinBurn.QueueStartAnimation(fTime);

            fTime += QueueTripleFade(iReelID, fTime) + 250;
            return fTime - fTotalDuration;
        }

        /// <summary>
        /// Starts the GIG's payline animation with a 100 ms fade-in and returns its full animation
        /// length.
        /// </summary>
        private float QueueTripleFade(int iGIGID, float fTime)
        {
            float fTotalDuration = fTime;

            pSprites_Paylines[iGIGID].QueueStartAnimation(fTime);
            pSprites_Paylines[iGIGID].QueueFade(fTime, pSprites_Paylines[iGIGID].GetFadeLevel(), 1, 100);
            fTime += pSprites_Paylines[iGIGID].GetAEComp().GetAnimationDuration();

            return fTime - fTotalDuration;
        }

        /// <summary>
        /// Returns the position of the first slot symbol on the reel equal to the GIG key, scanning
        /// from index 1 to the end. If none matches, it returns a default point.
        /// </summary>
        private PhantomPoint GetMidPointOfGIG(int iCurrentInspectedReel, int iTranslatedGIGID)
        {
            PhantomPoint lMidPoint = new PhantomPoint();
            var pReel = pListReelSets.At(0).GetReel(iCurrentInspectedReel);

            for (int i = 1; i < pReel.slotSymbols.Length; i++)
            {
                if (pReel.slotSymbols[i].GetIndex() == iTranslatedGIGID)
                {
                    return pReel.slotSymbols[i].GetMidPosition();
                }
            }
            return lMidPoint;
        }

        /// <summary>
        /// Half the transition length (fTime) paces every step. Example: a 2000 ms transition gives
        /// fTime 1000. The background and prompt fade in at +1000, the particle fades over 1000 ms,
        /// and the transition sprite and wait loop start at +2000. CLICK_TO_CONTINUE follows after
        /// 2000 ms.
        /// </summary>
        private void PerformTransIn()
        {
            float fTotalDuration = HydraTime.Time;
            float fTime = DoTranstion(fTotalDuration, pSprite_TransIn, pSprite_TransInParticle, true) * 0.5f;
            fTotalDuration += fTime;
            pSprite_CashWheel.SetFadeLevel(0);
            pSprite_BGWheel.QueueFade(fTotalDuration, pSprite_BGWheel.GetFadeLevel(), 1, 400);
            pSprite_PressToStart.QueueFade(fTotalDuration, pSprite_PressToStart.GetFadeLevel(), 1, 450);
            pSprite_PressToStart.QueueStartAnimation(fTotalDuration);
            pSprite_TransInParticle.QueueFade(fTotalDuration, 1, 0, fTime);
            fTotalDuration += fTime;
            pSprite_TransIn.QueueFade(fTotalDuration, pSprite_TransIn.GetFadeLevel(), 0, fTime + 1000);
            pSprite_Sound.QueuePlaySound(fTotalDuration, _pAssetsMap.pSample_wait_loop1, true);
            HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : fTime * 2, false, iTimer_AdvanceState);
        }

        /// <summary>
        /// Queues a transition: the particle fades in (250 ms entering, 1750 ms leaving) and
        /// animates. Entering rewinds the sprite to frame 1 and fades it in; leaving plays the
        /// transition sound 70 ms in. The sprite plays from its current frame to the end, and that
        /// length is returned.
        /// </summary>
        private float DoTranstion(float fTime, PhantomSprite pSprite, PhantomSprite pSprite_Particle, bool bEntering)
        {
            float fTotalDurationOfTransition = fTime;

            pSprite_Particle.QueueFade(fTime, pSprite_Particle.GetFadeLevel(), 1, bEntering ? 250 : 1750);
            pSprite_Particle.QueueStartAnimation(fTime);

            if (bEntering)
            {
                pSprite.GetAEComp().SetCurrentFrame(1);
                pSprite.QueueFade(fTime, pSprite.GetFadeLevel(), 1, 250);
                //Entering duration is just normal because the flip isn't even noticeable
            }
            else
            {
                pSprite_Sound.QueuePlaySound(fTime + 70, _pAssetsMap.pSample_Transition);
            }

            pSprite.GetAEComp().SetPlaybackInfo(pSprite.GetAEComp().GetCurrentFrame(), pSprite.GetAEComp().GetEndFrame(), pSprite.GetAEComp().GetFrameRate(), false, 0, 1, 0);
            pSprite.QueueStartAnimation(fTime);
            fTime += pSprite.GetAEComp().GetAnimationDuration();

            return fTime - fTotalDurationOfTransition;
        }

        /// <summary>
        /// Starts the indicator and spins the wheel onto wedge iWheelStop. UpdateBonus polls
        /// IsStopped to leave this state.
        /// </summary>
        private void PerformWheelSpin()
        {
            this.pSprite_Indicator.QueueStartAnimation(HydraTime.Time);
            pWheel_CashWheel.SpinToWedgeID(iWheelStop, true);
            _pAssetsMap.pSample_RW_WheelSpin_01d.Play();
        }

        /// <summary>
        /// Counts iPrize up over a quarter of the tally duration, swaps the wheel and indicator for
        /// the tally font, and shows tile 0 of the exit transition. AdvanceState is scheduled once
        /// the count-up ends; UpdateBonus may advance sooner if the accumulator finishes or is
        /// skipped.
        /// </summary>
        private void PerformTally()
        {
            float fTotalDuration = HydraTime.Time;
            float fTime = ((HotShotBlazingSevensProgressiveVideoCashWheelCelebrations)pSlotCelebrationManager).GetCountupDurationForTally(m_iBetPerLine, iPrize) * 0.25f;
            pAccum_Wheel.Reset();
            pAccum_Wheel.Add(iPrize, fTime, HydraTime.Time);
            _pAssetsMap.pSample_RW_Congratulations_loop.Loop();
            this.pSprite_Indicator.QueueFade(fTotalDuration, pSprite_Indicator.GetFadeLevel(), 0F, 0);
            this.pSprite_Wheel.QueueFade(fTotalDuration, pSprite_Wheel.GetFadeLevel(), 0, 0);
            this.pSprite_TallyFont.QueueFade(fTotalDuration, pSprite_TallyFont.GetFadeLevel(), 1, 0);
            this.pSprite_TransOut.SetCurrentTile(0);
            this.pSprite_TransOut.ClearActionsQueue();
            this.pSprite_TransOut.QueueFade(fTotalDuration, this.pSprite_TransOut.GetFadeLevel(), 1, 0);
            HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : fTime, false, iTimer_AdvanceState);
        }

        /// <summary>
        /// Plays the congratulations sound, then starts the fades and exit transition 100 ms before
        /// it ends. END follows 150 ms after the transition. Example: a 3000 ms sound and a 1500 ms
        /// transition give 2900 + 1500 + 150 = 4550 ms.
        /// </summary>
        private void PerformTransOut()
        {
            float fTotalDuration;
            fTotalDuration = 0.0f;
            float fTime = HydraTime.Time;

            pAccum_Wheel.Update((SlotMachineDenominations)m_eCurrentDenomination, false, m_iBetPerLine);
            _pAssetsMap.pSample_RW_Congratulations_loop.SetFadeOut(100);
            _pAssetsMap.pSample_RW_Congratulations.Play();
            fTotalDuration = _pAssetsMap.pSample_RW_Congratulations.GetSampleLength() - 100;
            this.pSprite_BGWheel.QueueFade(fTime + fTotalDuration, pSprite_BGWheel.GetFadeLevel(), 0, 550 + 1000);
            this.pSprite_TransOut.SetCurrentTile(1);
            this.pSprite_TransOut.Update();
            this.pSprite_TallyFont.QueueFade(fTime + fTotalDuration, pSprite_TallyFont.GetFadeLevel(), 0, 900);

            fTotalDuration += DoTranstion(fTime + fTotalDuration, this.pSprite_TransOut, pSprite_TransOutParticle, false);
            HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : fTotalDuration + 150, false, iTimer_AdvanceState);
        }

        /// <summary>
        /// Renders and updates every frame while a bonus runs, and steps the wheel states only for
        /// bonus 0. A click release inside the GIG area starts the spin. The first stopped frame
        /// holds 2 s before the tally. A click during the tally finishes the count-up. END runs the
        /// last GIG's count-up once and rewinds to STATE_INIT for the next wheel.
        /// </summary>
        public override void UpdateBonus()
        {
            RenderGameLayers();
            UpdateGameLayers();
            int iBonusType = GetCurrentBonusID();
            pSlotCelebrationManager.UpdateAccumulator();
            if (iBonusType == 0)
            {
                pStateManager.UpdateState();
                if (this.pStateManager.CurrentState == STATE_CLICK_TO_CONTINUE)
                {
                    if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                    {
                        // With insta-spins on, this proceeds at once without a click.
                        if (pRect_ReelFrame.Contains(PhantomUtil.GetCurrentMouseCoord()) || bInstaSpinsEnabled)
                        {
                            pSprite_Sound.QueueStopSound(HydraTime.Time, _pAssetsMap.pSample_wait_loop1);
                            pSprite_PressToStart.QueueFade(HydraTime.Time, pSprite_PressToStart.GetFadeLevel(), 0, 150);
                            pSprite_Wheel.QueueFade(HydraTime.Time, pSprite_Wheel.GetFadeLevel(), 1, 150);
                            pSprite_Indicator.QueueFade(HydraTime.Time, pSprite_Indicator.GetFadeLevel(), 1, 150);
                            pStateManager.AdvanceState();
                        }
                    }
                }
                else if (pStateManager.CurrentState == STATE_WHEEL_SPIN)
                {
                    if (pWheel_CashWheel.IsStopped() && !this.bWheelHasStopped)
                    {
                        this.bWheelHasStopped = true;
                        pSprite_Indicator.StopAnimation();
                        pSprite_Indicator.SetCurrentTile(1);
                        _pAssetsMap.pSample_RW_WheelSpin_01d.Stop();
                        HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : 2000, false, iTimer_AdvanceState);
                    }
                }
                else if (pStateManager.CurrentState == STATE_TALLY)
                {
                    if (PhantomUtil.IsMouseButtonDown())
                    {
                        pAccum_Wheel.AwardRemainingCredits();
                        this.pSprite_TransOut.SetCurrentTile(1);
                        this.pSprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(this.pAccum_Wheel.GetCurrentValue(), this.m_iBetPerLine >= 100, this.m_iBetPerLine >= 100, true, 1, true));
                        this.pSprite_TallyFont.Update();
                        // The pending advance timer is stopped before being restarted, so the
                        // skipped tally always holds 2 s, or 50 ms under insta-spins.
                        HydraTime.GetHydraTimerByID(iTimer_AdvanceState).StopTimer(false);
                        HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : 2000, false, iTimer_AdvanceState);
                    }
                    else
                    {
                        this.pAccum_Wheel.Update((SlotMachineDenominations)m_eCurrentDenomination, false, m_iBetPerLine);
                        if (!pAccum_Wheel.IsAdjusting())
                        {
                            pStateManager.AdvanceState();
                        }
                        else if (bInstaSpinsEnabled)
                        {
                            pStateManager.AdvanceState();
                        }
                    }
                }
                else if (pStateManager.CurrentState == STATE_END)
                {
                    if (!bHaveAlreadyPlayedGigBangups)
                    {
                        bHaveAlreadyPlayedGigBangups = true;
                        // The last GIG's count-up includes iPrize because bTriggeredWheel is set.
                        // With the cursor at 5 it then schedules EndGIGBonus.
                        PlayGIGBangup();
                        pStateManager.ResetStateToFirst(false);
                    }
                }
            }
        }

        /// <summary>
        /// The cursor already points past the GIG's reel, so it steps back one. Example: cursor 3
        /// means reel 2, which spins GIG key 9.
        /// </summary>
        private void SpinGIG()
        {
            int iNextReel = TranslateReelToExpectedGIGSymbol(iCurrentInspectedReel - 1);
            gameInGameManager.SpinSpecificGameInGame(iNextReel);
            _pAssetsMap.pSample_gig_reelspin.Play();
        }

        /// <summary>
        /// Queues the open GIG's count-up, then its mini pay outro. The next step waits for both,
        /// or 50 ms under insta-spins. After the wheel on the last reel, the next step is
        /// EndGIGBonus; otherwise it is PlayNextAvailableGIG, which ends the sequence once the
        /// cursor reaches 5.
        /// </summary>
        private void PlayGIGBangup()
        {
            float fTotalDuration = HydraTime.Time;
            float fBeginningOfConclusion = HydraTime.Time;

            _pAssetsMap.pSample_Wind_up.Stop();
            fTotalDuration += QueueplayBangupsAndCountups(fTotalDuration);
            fTotalDuration += QueuePlayOutroOfPrev(fTotalDuration, iPrevGigPlayed);

            if (bTriggeredWheel && iCurrentInspectedReel == 5)
            {
                HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : fTotalDuration - fBeginningOfConclusion, false, iTimerID_LastGigPayout);
            }
            else
            {
                HydraTime.StartTimer(bInstaSpinsEnabled ? 50 : fTotalDuration - fBeginningOfConclusion, false, iTimerID_AdvanceToNextGIGSymbol);
            }
        }

        /// <summary>
        /// The open GIG's win is scaled by bet per line and total bet as in
        /// CalculateAllGIGWinnings, plus iPrize once the wheel is triggered. It is always passed to
        /// the pre-pay count-up. Only a positive win starts that reel's tally, the roll-up sound
        /// and the closing hit, and the count-up time is returned; a zero win returns 0.
        /// </summary>
        private float QueueplayBangupsAndCountups(float fTime)
        {
            float fTotalDuration = fTime;
            long ilWin = this.gameInGameManager.GetWinningsFromSpecificGameInGame(iTranslatedGigID) / base.m_iBetPerLine;
            ilWin *= this.GetTotalBetAmount(true);

            ilWin += bTriggeredWheel ? iPrize : 0;
            float time = ((HotShotBlazingSevensProgressiveVideoCashWheelCelebrations)pSlotCelebrationManager).GetCountupDurationForTally(m_iBetPerLine, ilWin) * 0.25f;
            this.pSlotCelebrationManager.DoPrePayCountup(ilWin, time, fTime);
            if (ilWin > 0)
            {
                this.pAccums_Gig[iPrevGigPlayed].Reset();
                this.pAccums_Gig[iPrevGigPlayed].Add(ilWin, time, fTime);
                this.pSprites_WinTally[iPrevGigPlayed].QueueFade(fTime, 0, 1, 0);
                this.pSprite_Sound.QueueFadeInSound(fTime, 100, _pAssetsMap.pSample_rollup, true, 100);
                fTime += time;
                this.pSprite_Sound.QueueFadeOutSound(fTime, 100, _pAssetsMap.pSample_rollup, false);
                this.pSprite_Sound.QueuePlaySound(fTime, _pAssetsMap.pSample_pinball_hit);
            }
            return fTime - fTotalDuration;
        }

        /// <summary>
        /// Only reel set 0 is spun here; GIGs spin through
        /// gameInGameManager.SpinSpecificGameInGame. bFirst starts true, so the main set always
        /// uses fFirstReelSpinDuration.
        /// </summary>
        public override void SpinActiveReels()
        {
            bool bFirst = true;
            int iIndex = 0;

            pListReelSets[iIndex].m_bInstaSpinsEnabled = bInstaSpinsEnabled;
            if (pListReelSets[iIndex].GetIsActive())
            {
                if (bFirst)
                {
                    bFirst = false;
                    pListReelSets[iIndex].SpinAllReels(fFirstReelSpinDuration, mathModel);

                }
                else
                {
                    pListReelSets[iIndex].SpinAllReels(-1, mathModel);
                }
            }

            RecordSlotAnalyticsThisSpin();
        }

        public override bool CollectablesEnabled()
        {
            return true;       // Return true to enable collecatbles features
        }

        /// <summary>
        /// The main set gets its own collectables info. Every reel of GIG sets 1 through 5 gets the
        /// same filter value.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 15, -1);
            for (var reelSetIndex = 1; reelSetIndex < 6; reelSetIndex++)   // Interlock Games
            {
                var hydraSet = pListReelSets[reelSetIndex];
                for (int reelIndex = 0; reelIndex < hydraSet.GetNumberOfReels(); reelIndex++)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(reelSetIndex, reelIndex, 63);
                }
            }
        }

        /// <summary>
        /// Sums creditsWon over the main set's current winning lines, or returns 0 if that set is
        /// inactive. GIG and wheel winnings are not part of this sum; EndGIGBonus adds them to
        /// m_i64BonusWinAmount.
        /// </summary>
        public override long GetTotalWinAmount()
        {
            long totalWin = 0;

            if (pListReelSets[0].GetIsActive())
            {
                WinningLineInfo pWinningLine;
                var allWinningLines = pListReelSets[0].GetCurrentWinningLines();
                for (int i = 0; i < allWinningLines.Size(); i++)
                {
                    pWinningLine = allWinningLines[i];
                    totalWin += pWinningLine.creditsWon;
                }
            }

            return totalWin;
        }
    }
}

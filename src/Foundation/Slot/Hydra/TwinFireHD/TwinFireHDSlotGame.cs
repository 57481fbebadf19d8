/*
 * Runs a five-reel, three-row slot game with 25 paylines and five small secondary reel sets, and
 * drives its feature rounds through the host engine's bonus queue. The Init overrides load the
 * asset bundle, then build symbols, seven reel sets (0 base, 1 free spins, 2 to 6 one per mini
 * reel), banners and celebrations. HandleReelLandedEvent chains reel stops and counts special
 * symbols as each reel lands. AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue queue
 * bonuses by numeric id, and InitBonus and UpdateBonus dispatch on that id. The longer rounds are
 * state machines keyed on iTwinFireBonusState that move on only when the wait queued on
 * pSprite_DummyTimer has finished, while HydraTime timers with ids kept in iTimeIDs fire side
 * effects.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Hydra;
using RENNOTIA.Foundation.Slot.Interpreter;
using RENNOTIA.Foundation.Slot.MathModel;
using RENNOTIA.Foundation.Slot.TheGame;

using TwinFireHDAssetMap = RENNOTIA.Foundation.Slot.Hydra.TwinFireHD.TwinFireHDAssetMap;
using TwinFireHDCelebrations = RENNOTIA.Foundation.Slot.Hydra.TwinFireHD.TwinFireHDCelebrations;
using TwinFireHDFrameSequenceGenerator = RENNOTIA.Foundation.Slot.Hydra.TwinFireHD.TwinFireHDFrameSequenceGenerator;
using TwinFireHDMathModel = RENNOTIA.Foundation.Slot.Hydra.TwinFireHD.TwinFireHDMathModel;
using TwinFireHDMiniSlotReel = RENNOTIA.Foundation.Slot.Hydra.TwinFireHD.TwinFireHDMiniSlotReel;

using Il2CppSetOption = Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute;
using Option = Unity.IL2CPP.CompilerServices.Option;

using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD
{
    /// <summary>
    /// With IL2CPP array bounds, null and divide-by-zero checks turned off for this class, the
    /// index ranges noted below (mini reel 0 to 4, reel set 0 to 6, tower level 0 to 9) are not
    /// guarded by a managed exception at run time.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class TwinFireHDSlotGame : HydraReelSlotGame
    {
        ///
        /// ASSETS AND CONSTANTS
        ///

        private TwinFireHDAssetMap assetMap_TF;

        /*
         * Game Over graphics
         */
        private PhantomSprite pSprite_BG_Background;

        /// <summary>
        /// Free spin reel plate, created at fade 0 next to the base plate at fade 1;
        /// FadeToFreeSpinReelPlate and FadeBackToBaseReelPlate swap the two by fade level, and both
        /// are drawn every frame.
        /// </summary>
        private PhantomSprite pSprite_FS_Background;

        /*
         * Instant Win Game graphics
         */

        private PhantomSprite pSprite_GiG_BlackOut;

        /// <summary>
        /// Pay table shown next to the raised mini reel; AnimateGiGReelUp rebuilds it from that
        /// reel's composition on every raise and lower, so this instance is replaced each time.
        /// </summary>
        private PhantomSprite pSprite_GiG_Pays;

        /// <summary>
        /// Win bar whose layer 5 holds pSprite_GiG_WinFont; UpdateGameInGameReels places it on a
        /// per-reel rect and fades it in and out around the credit rollup.
        /// </summary>
        private PhantomSprite pSprite_GiG_WinBar;

        /// <summary>
        /// Font sprite written by pGiG_Accumulator, which counts a mini reel win up inside the win
        /// bar.
        /// </summary>
        private PhantomSprite pSprite_GiG_WinFont;

        /// <summary>
        /// Ladder of the jackpot tower; its composition is swapped for pAEComp_Ladder_Level[level +
        /// 1] at each climb.
        /// </summary>
        private PhantomSprite pSprite_Tower_Ladder;

        /// <summary>
        /// Composition with one prize font layer per tower level (layers 0 to 8), extra bottom
        /// layers 9 to 12 and particle layers 13 to 15; InitJackpotTower fills the font layers.
        /// </summary>
        private PhantomSprite pSprite_Tower_Ladder_Font;

        /*
         * Common Bonus graphics
         */
        private PhantomSprite pSprite_FS_Intro;

        /// <summary>
        /// Played first by InitFSTransIn; pSprite_FS_Intro takes over once this animation has run.
        /// </summary>
        private PhantomSprite pSprite_FreeGamesIntro;

        /// <summary>
        /// Intro played when the jackpot tower round, bonus 13, starts.
        /// </summary>
        private PhantomSprite pSprite_JackpotTowerIntro;

        /// <summary>
        /// Prompt shown while the two flames are offered, from tower state 15 until a flame is
        /// picked.
        /// </summary>
        private PhantomSprite pSprite_ChooseAFlame;

        /// <summary>
        /// Replaced by a fresh loop sprite in InitTouchToStart and by the out animation once the
        /// screen is touched.
        /// </summary>
        private PhantomSprite pSprite_TouchToStart;

        /// <summary>
        /// Loop plate of the tally round; PlayCongratsPlateLoop rebuilds it from
        /// pAEComp_Congrats_Loop after writing the win into layer 43.
        /// </summary>
        private PhantomSprite pSprite_Congrats;

        /// <summary>
        /// Intro plate of the tally round; PlayCongratsPlateIntro rebuilds it after writing the win
        /// into layer 48.
        /// </summary>
        private PhantomSprite pSprite_CongratsIn;

        /// <summary>
        /// Win amount font placed into layer 26 of pSprite_FS_Intro; InitFSTransIn sets its text.
        /// </summary>
        private PhantomSprite pSprite_Bonus_TallyFont;

        /// <summary>
        /// Shown by InitFSRetrigger for the longer of its own animation and the alarm bell sample.
        /// </summary>
        private PhantomSprite pSprite_Retrigger;

        /// <summary>
        /// Shown by bonus 19 when at least one payline has five winning symbols.
        /// </summary>
        private PhantomSprite pSprite_FiveOfAKind;

        /// <summary>
        /// Arrow flashed over the chosen flame when its prize moves the tower up at least one
        /// level.
        /// </summary>
        private PhantomSprite pSprite_Tower_UpArrowFlash;

        /// <summary>
        /// Counts a mini reel win up on pSprite_GiG_WinFont; reset as each mini reel is lowered.
        /// </summary>
        private CreditAccumulator pGiG_Accumulator;

        /// <summary>
        /// Number of pay amounts in each mini reel's pay table, indexed by mini reel 0 to 4. Each
        /// count equals the length of the matching pGiGReelsAwards array (7, 10, 9, 9, 9), and
        /// ReplaceGiGPayCreditLayers indexes both with the same counter.
        /// </summary>
        private int[] NUM_GIG_PAY_CREDIT_COUNT = {7, 10, 9, 9, 9};

        /// <summary>
        /// Nine tower prizes as multiples of total bet, one per level; font layer i shows total bet
        /// times entry i. AddJackpotTowerBonus uses the last entry, 1500, as the largest prize
        /// value it accepts from the math model.
        /// </summary>
        private int[] NUM_JACKPOT_TOWER_REWARD = {2, 3, 4, 5, 10, 37, 100, 375, 1500};

        /// <summary>
        /// Quick hit prizes in multiples of total bet, indexed by quick hit count minus 5: five
        /// symbols pay 10 times total bet and nine pay 1500 times.
        /// </summary>
        private int[] NUM_QH_SCATTER_REWARD = {10, 37, 100, 375, 1500};

        /// <summary>
        /// Multipliers for mini reel 0; InitPreAssetVariables stores this and the next four arrays
        /// in pGiGReelsAwards[0] to [4] in declaration order.
        /// </summary>
        private int[] NUM_TB7_REWARD = {1, 2, 3, 4, 5, 6, 10};

        private int[] NUM_DL_REWARD = {1, 2, 3, 4, 5, 5, 8, 12, 15, 37};

        private int[] NUM_DJTB7_REWARD = {1, 2, 3, 3, 5, 8, 12, 15, 100};

        private int[] NUM_TJDB7_REWARD = {1, 2, 3, 3, 4, 6, 10, 15, 375};

        /// <summary>
        /// Multipliers for mini reel 4; like every table here, its last entry is the one drawn in
        /// the top font and jackpot colour.
        /// </summary>
        private int[] NUM_7XB7_REWARD = {1, 1, 2, 3, 5, 10, 15, 20, 1500};

        /// <summary>
        /// Per mini reel multiplier tables; entry i times total bet is the amount drawn in pay
        /// table slot i of that reel.
        /// </summary>
        private int[][] pGiGReelsAwards = new int[5][];

        private int iNumberOfReels;
        private int iNumberOfMiniReels;
        private int iNumberOfRows;
        /// <summary>
        /// Step of the running bonus: 6 and 7 for touch to start, 9 to 12 for the mini reels, and
        /// 13 to 18 for the jackpot tower.
        /// </summary>
        private int iTwinFireBonusState;
        /// <summary>
        /// Mini reel (0 to 4) being played in bonus 8; -1 after each spin reset, which tells
        /// InitGameInGameReels to take the first reel holding its trigger symbol.
        /// </summary>
        private int iCurrentGiGReel;
        /// <summary>
        /// Tower level reached, from 0; state 16 stops climbing at level 9, and the win uses level
        /// minus 1 as the font layer and particle index.
        /// </summary>
        private int iTowerCurrentLevel;
        /// <summary>
        /// Moves left from the picked flame prize; state 16 counts it down once per level climbed.
        /// </summary>
        private int iTowerMoveCount;
        /// <summary>
        /// Set when the picked prize type is nonzero: the round then wins once the moves run out
        /// instead of offering another pick.
        /// </summary>
        private bool bShouldCollectAfterMove;
        /// <summary>
        /// Runs the ReelsetMover animations started by AnimateGiGReelUp; updated and pruned every
        /// frame in UpdateGameObjects.
        /// </summary>
        private ReelsetMoverList reelsetMoverList;
        /// <summary>
        /// While set, UpdateGameObjects calls ToggleGiGSymbolOverlay each time the dummy timer's
        /// wait ends.
        /// </summary>
        private bool bGiGReelSymbolBlinking;
        /// <summary>
        /// Toggles done in the current blink; the fourth ends it and resets this to 0.
        /// </summary>
        private int iGiGReelSymbolBlinkCounter;
        /// <summary>
        /// Milliseconds between blink toggles and between payline pulses.
        /// </summary>
        private float _BLINK_PAUSE = 200f;

        /// <summary>
        /// Middle of the screen in normalized coordinates; most sprites are created around it.
        /// </summary>
        private PhantomPoint _CENTER = new PhantomPoint(0.5f, 0.5f);

        /// <summary>
        /// Reel spin sample now playing, or null; StopReelSpinSample fades it over 500 ms and
        /// clears it.
        /// </summary>
        private PhantomSample pSample_ReelSpin;
        /// <summary>
        /// Index of the next base reel spin sample, advanced and wrapped on every spin outside the
        /// mini reel bonus.
        /// </summary>
        private int iReelsSpinIndex;
        /// <summary>
        /// Quick hit symbols counted over the reels landed so far this spin; 5 or more on the last
        /// reel sets up the quick hit celebration.
        /// </summary>
        private int iNumOfQHSymbols;
        /// <summary>
        /// Bonus symbols accepted so far by ShouldPlayBonusLandingSound; also picks the
        /// anticipation sample, so it stays within 0 to 2.
        /// </summary>
        private int iNumOfBonusSymbol;
        /// <summary>
        /// Reels whose mini reel symbol was accepted by ShouldPlayGIGSymbolLandingSound; at 2 the
        /// next main reel stops slower, and reaching 3 plays the trigger sounds.
        /// </summary>
        private int iNumOfGiGSymbol;
        /// <summary>
        /// Mini reel landings that showed the set's top symbol; reset when each mini reel starts in
        /// state 10, not in ResetSpinBasedVariables.
        /// </summary>
        private int iNumOfGiGHighestSymbol;
        /// <summary>
        /// Clip rect spanning all five main reels, used when drawing landing animations.
        /// </summary>
        private PhantomRect pRect_Reel;
        private HydraInfotext pInfoText_Base;
        private HydraInfotext pInfoText_FreeSpin;
        private HydraInfotext pInfoText_GiG;
        /// <summary>
        /// Jackpot tower win, kept so the tally plate can show it after the round ends.
        /// </summary>
        private long lJTBonusWinAmount;
        /// <summary>
        /// Mini reel that UseMiniGiGSymbols acts on; captured in state 12 because that timer
        /// callback runs after iCurrentGiGReel has moved on.
        /// </summary>
        private int iMiniGiGReelIndex;
        /// <summary>
        /// Seven paylines shared by the five mini reel sets, each giving one row per mini reel
        /// column.
        /// </summary>
        protected int[][] paylines_mini;
        /// <summary>
        /// One colour per mini payline, parallel to paylines_mini.
        /// </summary>
        protected PhantomColor[] paylineColors_mini;
        /// <summary>
        /// Flame, 0 or 1, that the player chose; drives which flame gets the picked reveal.
        /// </summary>
        private int iLadderPickemIndex;
        private bool bGigReelsCheated;

        /// <summary>
        /// Symbols for reel set 0, indexed by symbol id 0 to 52.
        /// </summary>
        public HydraSymbol[] pSymbols_Main = new HydraSymbol[53];
        /// <summary>
        /// Free spin symbols with the same ids, built from the free spin animations, for reel set
        /// 1.
        /// </summary>
        public HydraSymbol[] pSymbols_Free = new HydraSymbol[53];
        /// <summary>
        /// Symbols for mini reel set 2; sets 3 to 6 use pSymbols_MiniReel2 to pSymbols_MiniReel5,
        /// each with its own 53 instances.
        /// </summary>
        public HydraSymbol[] pSymbols_MiniReel1 = new HydraSymbol[53];
        public HydraSymbol[] pSymbols_MiniReel2 = new HydraSymbol[53];
        public HydraSymbol[] pSymbols_MiniReel3 = new HydraSymbol[53];
        public HydraSymbol[] pSymbols_MiniReel4 = new HydraSymbol[53];
        public HydraSymbol[] pSymbols_MiniReel5 = new HydraSymbol[53];
        /// <summary>
        /// Main reel symbol that triggered each mini reel, or null when that reel had none; its
        /// midpoint anchors the raise and lower animation.
        /// </summary>
        private HydraSymbol[] iGiGReel_Symbols = new HydraSymbol[5];
        /// <summary>
        /// Scale drivers for the mini reel sets; UpdateControlSprite copies their scale into
        /// rt_ControlSprites every frame.
        /// </summary>
        private PhantomSprite[] pControlSprites = new PhantomSprite[5];
        /// <summary>
        /// Not drawn; its queued dummy actions are the waits that every bonus step checks with
        /// ActionsComplete before moving on.
        /// </summary>
        private PhantomSprite pSprite_DummyTimer = new PhantomSprite();

        // Control sprites for gig reels
        private PhantomSprite[] pSprites_GiGReel_Top = new PhantomSprite[5];

        /// <summary>
        /// Bottom frames of the mini reels; layers from 9 onward show preset symbols until the reel
        /// spins.
        /// </summary>
        private PhantomSprite[] pSprites_GiGReel_Bot = new PhantomSprite[5];
        /// <summary>
        /// Logo per mini reel, animated once the reel has been raised.
        /// </summary>
        private PhantomSprite[] pSprites_GiGReel_Logo = new PhantomSprite[5];
        /// <summary>
        /// Payline highlight per mini reel, pulsed by StartGiGReelLogoAnimation.
        /// </summary>
        private PhantomSprite[] pSprites_GiGReel_Payline = new PhantomSprite[5];
        /// <summary>
        /// Rect ids the pay table moves from (Begin) and to (End) when a mini reel is raised;
        /// InitPostAssetVariables uses 18 and 17 for reels 0 to 2, and 26 and 25 for reels 3 and 4.
        /// </summary>
        private int[] iGiGPayCoords_Begin = new int[5];
        private int[] iGiGPayCoords_End = new int[5];

        // The number of preset symbols
        private int[] iGiGReel_Preset_Symbols_Count = {6, 8, 6, 6, 6};

        /// <summary>
        /// Rect id the mini reel frame moves to when raised: 21 for reels 0 to 2, 12 for reels 3
        /// and 4.
        /// </summary>
        private int[] iGiGReelCoords_End = new int[5];
        /// <summary>
        /// Number of tower levels, matching the nine entries of NUM_JACKPOT_TOWER_REWARD and the
        /// nine font layers.
        /// </summary>
        private int iMaxTowerLevel = 9;
        /// <summary>
        /// Render transforms given to mini reel sets 2 to 6, indexed by set id minus 2.
        /// </summary>
        private RenderTransform[] rt_ControlSprites = new RenderTransform[5];
        /// <summary>
        /// The two flame pick objects while a choice is open; cleared after each climb and at the
        /// win.
        /// </summary>
        private PhantomArrayList<HydraPickemObject> pickEm_Flames = new PhantomArrayList<HydraPickemObject>();
        /// <summary>
        /// Prize pairs drawn by the math model; each pick reads entry 0 (prizes[0] for the chosen
        /// flame, prizes[1] for the other), and RevealPickemPrize removes it so the next pick reads
        /// the next pair.
        /// </summary>
        private List<PhantomPickemPrizeList> pList_TowerPrizes = new List<PhantomPickemPrizeList>();
        /// <summary>
        /// Tower level index forced in AddJackpotTowerBonus, or -1 for none; CheatJackpotTowerLevel
        /// cycles it.
        /// </summary>
        private int iCheatJackpotTower = -1;
        /// <summary>
        /// Colours for the high prizes; the green channel falls from about 0.82 to 0 across entries
        /// 0 to 5.
        /// </summary>
        private PhantomColor[] pJackpotColors = new PhantomColor[6];

        /// <summary>
        /// Symbols hidden while their landing animation plays, parallel to pList_Landing_Sprites;
        /// drawing and updating happen only while the two lists have equal size.
        /// </summary>
        private PhantomArrayList<HydraSymbol> pList_Landing_Symbols = new PhantomArrayList<HydraSymbol>();

        private PhantomArrayList<PhantomSprite> pList_Landing_Sprites = new PhantomArrayList<PhantomSprite>();

        /// <summary>
        /// Slots for HydraTime timer ids, -1 until first used; each call passes its slot's current
        /// id to StartTimer and stores the returned one. Slots 3 and 8 are each used by two
        /// different rounds.
        /// </summary>
        private int[] iTimeIDs = new int[20];


        public TwinFireHDSlotGame()
            : base()
        {

        }

        public override PhantomSample GetIntroMusic()
        {
            return assetMap_TF.pSample_TF_GameIntro;
        }

        /// <summary>
        /// Needs the bundle keyed TwinFireHD.unity3d in pLoadedBundles; every later Init step reads
        /// its assets through assetMap_TF, so this has to run before them.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles,
                                              int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            // Asset Bundle 1, TwinFireHD.unity3d
            assetMap_TF = new TwinFireHDAssetMap(pLoadedBundles["TwinFireHD.unity3d"], stageWidth, stageHeight);
        }

        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            m_iBetPerLine = CONFIG_defaultBetPerLine;

            m_iFeatureBet = 25;

            // This game only has 25 lines
            m_iNumberOfPaylines = 25;

            // Always bet on all the lines
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            m_iBetPerLine = CONFIG_defaultBetPerLine;

            // This game supports collectables.

            iNumberOfReels = 5;

            iNumberOfMiniReels = 3;

            iNumberOfRows = 3;

            // One control sprite and render transform per mini reel; InitReelSet later gives
            // rt_ControlSprites[set − 2] to sets 2 to 6.
            for (int i = 0; i < rt_ControlSprites.Length; i++)
            {
                rt_ControlSprites[i] = new RenderTransform();
                pControlSprites[i] = new PhantomSprite();
            }

            // Mini reel i pays from pGiGReelsAwards[i]; the order has to match
            // NUM_GIG_PAY_CREDIT_COUNT.
            pGiGReelsAwards[0] = NUM_TB7_REWARD;
            pGiGReelsAwards[1] = NUM_DL_REWARD;
            pGiGReelsAwards[2] = NUM_DJTB7_REWARD;
            pGiGReelsAwards[3] = NUM_TJDB7_REWARD;
            pGiGReelsAwards[4] = NUM_7XB7_REWARD;

            // -1 marks a slot with no timer started yet.
            for (int j = 0; j < iTimeIDs.Length; j++)
            {
                iTimeIDs[j] = -1;
            }

            // NOTE: The new frame sequence algorithm cannot handle
            // our game's symbol stop adjustments, so we are
            // using the old algorithm until symbol stop adjustments
            // are removed
            UseLegacyInterpreter = true;
        }

        public override bool DoesScatterIncludeFeatureBet()
        {
            return true;
        }

        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            // Reels 0 to 2 and reels 3 to 4 sit on different layout rects; AnimateGiGReelUp moves
            // the pay table from Begin to End and the frame to iGiGReelCoords_End when raising a
            // reel, and back when lowering it.
            for (int i = 0; i < iGiGPayCoords_Begin.Length; i++)
            {
                if (i < 3)
                {
                    iGiGPayCoords_Begin[i] = 18;
                    iGiGPayCoords_End[i] = 17;
                    iGiGReelCoords_End[i] = 21;
                }
                else
                {
                    iGiGPayCoords_Begin[i] = 26;
                    iGiGPayCoords_End[i] = 25;
                    iGiGReelCoords_End[i] = 12;
                }
            }

            // Takes the insta spin setting as it stands at this point.
            reelsetMoverList = new ReelsetMoverList(bInstaSpinsEnabled);
        }

        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new TwinFireHDMathModel();
            mathModel.SetMathLoader(assetMap_TF.ml_TwinFire);
            // After the vars are set, seven payline configs are added, two main and five mini, one
            // for each of the seven reel sets built in InitReelSets.
            mathModel.InitMathVars();
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Main);

            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Main);

            // mini paylines
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Mini);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Mini);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Mini);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Mini);
            (mathModel as HydraPhantomMathModel).AddPaylineConfig(assetMap_TF.pPaylines_Mini);

            UsesPayoutEvaluator = true;
        }

        public override void InitInterpreterData()
        {
            // The generator reads the Twin Fire math model, so InitMathModel has to have run
            // before this.
            TwinFireHDFrameSequenceGenerator frameSequenceGenerator =
                new TwinFireHDFrameSequenceGenerator(mathModel as TwinFireHDMathModel);

            Interpreter = new ContractedSlotGameInterpreter(frameSequenceGenerator);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("TwinFireHD");
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();
            // Payglass area is rect 0 of the layout, and opening a paychart plays no sound.
            m_pPaychartObject.SetPayglassDrawRect(assetMap_TF.cl_TwinFire.GetRect(0));
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        /// <summary>
        /// Each of these four paychart handlers only plays the button click sample and does not
        /// call the base handler.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent e)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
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
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void InitInfotexts()
        {
            base.InitInfotexts();

            // Create Info text banners

            pInfoText_Base = new HydraInfotext(1, 3);
            pInfoText_FreeSpin = new HydraInfotext(1, 3);
            pInfoText_GiG = new HydraInfotext(1, 3);

            // Only the free spin banners check for updates on SPIN_STARTED; the other two keep
            // their default.
            pInfoText_FreeSpin.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

            // Base banner uses banner composition 0 and has no show or hide delegates, so it
            // switches without a fade.
            pInfoText_Base.AddInfotextSpriteAndTransitionDelegates(
                PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_InfoBanners[0].Clone(), _CENTER, 0f)
                , null
                , null);

            // Free spin banners 0, 1 and 2 fade in and out through ShowInfotext and HideInfotext.
            pInfoText_FreeSpin.AddInfotextSpriteAndTransitionDelegates(
                PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_InfoBanners[0].Clone(), _CENTER, 0f)
                , new HydraInfotext.TransitionDelegate(ShowInfotext)
                , new HydraInfotext.TransitionDelegate(HideInfotext));

            pInfoText_FreeSpin.AddInfotextSpriteAndTransitionDelegates(
                PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_InfoBanners[1].Clone(), _CENTER, 0f)
                , new HydraInfotext.TransitionDelegate(ShowInfotext)
                , new HydraInfotext.TransitionDelegate(HideInfotext));

            pInfoText_FreeSpin.AddInfotextSpriteAndTransitionDelegates(
                PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_InfoBanners[2].Clone(), _CENTER, 0f)
                , new HydraInfotext.TransitionDelegate(ShowInfotext)
                , new HydraInfotext.TransitionDelegate(HideInfotext));

            pInfoText_GiG.AddInfotextSpriteAndTransitionDelegates(
                PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_InfoBanners[2].Clone(), _CENTER, 0f)
                , null
                , null);

            // enable the info texts
            pInfoText_Base.SetEnabled(true);
            // Only the base banner starts enabled; InitGameInGameReels, EndGiGReelBonus,
            // TurnOffAllReelSets, UpdateTouchToStart and UpdateFSTransOut switch them later.
            pInfoText_FreeSpin.SetEnabled(false);
            pInfoText_GiG.SetEnabled(false);
        }

        /// <summary>
        /// Clears pending actions so the show does not queue behind a pending hide, then fades 0 to
        /// 1 over 500 ms; the returned 500 is the transition length handed back to the banner.
        /// </summary>
        private float ShowInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
        {
            float showDuration = 500;
            pSprite.ClearActionsQueue();
            pSprite.QueueFade(fStartTime, 0, 1, showDuration);

            // return total fade in time
            return showDuration;
        }

        /// <summary>
        /// Mirror of ShowInfotext: clears the queue and fades 1 to 0 over 500 ms.
        /// </summary>
        private float HideInfotext(PhantomSprite pSprite, float fStartTime, int iInfotextIndex)
        {
            float hideDuration = 500;
            pSprite.ClearActionsQueue();
            pSprite.QueueFade(fStartTime, 1, 0, hideDuration);

            // return total fade out time
            return hideDuration;
        }

        /// <summary>
        /// The base and free spin banners are unhooked here along with the base listeners; the mini
        /// reel banner is not.
        /// </summary>
        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();

            // Clear listeners for info texts
            pInfoText_Base.RemoveSlotEventListeners();
            pInfoText_FreeSpin.RemoveSlotEventListeners();
        }

        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            /*
             * Game Over graphics
             */

            // creates the main and free background sprites
            pSprite_BG_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_BG_Background, _CENTER, 1);

            // Base plate starts at fade 1 and free plate at fade 0; both animate from the start
            // and are swapped only by fade level.
            pSprite_FS_Background = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_FS_Background, _CENTER, 0);

            pSprite_BG_Background.StartAnimation();
            pSprite_FS_Background.StartAnimation();

            /*
             * Instant Win Reels
             */

            for (int i = 0; i < pSprites_GiGReel_Top.Length; i++)
            {
                // The top frame is built from one shared source for every reel, while bottom and
                // logo use per-reel sources indexed by i; all start at fade 0.
                pSprites_GiGReel_Top[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Top.Clone(), _CENTER, 0);

                pSprites_GiGReel_Bot[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Bot[i].Clone(), _CENTER, 0);

                pSprites_GiGReel_Logo[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Logo[i].Clone(), _CENTER, 0);

                // Mini reel 1 gets the diamond payline graphic and the others the single one.
                pSprites_GiGReel_Payline[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    (i == 1) ? assetMap_TF.pAEComp_GiG_Payline_Diamond.Clone() : assetMap_TF.pAEComp_GiG_Payline_Single.Clone(), _CENTER, 0);
            }

            pSprite_GiG_BlackOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_GiG_Blackout, _CENTER, 0);

            pSprite_GiG_Pays = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComps_GiGPays[0], _CENTER, 0);

            pSprite_GiG_WinBar = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_GiG_WinBar, _CENTER, 0);

            // Width comes from rect 28; the sprite is placed into layer 5 of the win bar just
            // below.
            pSprite_GiG_WinFont = PhantomSpriteFactory.CreateFontSprite(
                assetMap_TF.pFont_GiGCredit, _CENTER, 1, string.Empty, assetMap_TF.cl_TwinFire.GetRect(28).w);

            pSprite_GiG_WinBar.GetAEComp().ReplaceLayerWithPhantomSprite(5, pSprite_GiG_WinFont);

            pSprite_Tower_Ladder = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_Ladder_Level[0], _CENTER, 0);

            pSprite_Tower_Ladder_Font = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_Ladder_Font, _CENTER, 0);

            // The accumulator writes abbreviated money strings into the win font and starts from
            // zero.
            pGiG_Accumulator = new CreditAccumulator(pSprite_GiG_WinFont);
            pGiG_Accumulator.SetUsesAbbreviatedMoneyString(true);
            pGiG_Accumulator.Reset();

            pSprite_FS_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_FS_Intro, _CENTER, 0);

            pSprite_FreeGamesIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_FreeGamesIntro, _CENTER, 0);

            pSprite_TouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_TouchToStart_Loop, _CENTER, 0);

            pSprite_Congrats = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_Congrats_In, _CENTER, 0);

            pSprite_CongratsIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_Congrats_In, _CENTER, 0);

            pSprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_Retrigger, _CENTER, 0);

            pSprite_FiveOfAKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_FiveOfKind, _CENTER, 0);

            pSprite_Tower_UpArrowFlash = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_Tower_UpArrowFlash, _CENTER, 0);

            pSprite_JackpotTowerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_JackpotTowerIntro, _CENTER, 0);

            pSprite_ChooseAFlame = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_ChooseAFlame, _CENTER, 0);

            // Width comes from rect 58; the font goes into layer 26 of the free spin intro so that
            // intro shows the amount set in InitFSTransIn.
            pSprite_Bonus_TallyFont = PhantomSpriteFactory.CreateFontSprite(
                assetMap_TF.pFont_Tally, _CENTER, 0, string.Empty, assetMap_TF.cl_TwinFire.GetRect(58).w);

            pSprite_FS_Intro.GetAEComp().ReplaceLayerWithPhantomSprite(26, pSprite_Bonus_TallyFont);

            pJackpotColors[0] = new PhantomColor(0.9764706f, 0.8156863f, 0.18431373f, 1f);
            pJackpotColors[1] = new PhantomColor(0.9843137f, 0.5686275f, 0f, 1f);
            pJackpotColors[2] = new PhantomColor(0.98039216f, 0.38039216f, 0f, 1f);
            pJackpotColors[3] = new PhantomColor(0.98039216f, 0.26666668f, 0.07450981f, 1f);
            pJackpotColors[4] = new PhantomColor(1f, 0f, 0f, 1f);
            pJackpotColors[5] = new PhantomColor(0.9607843f, 0f, 0f, 1f);
        }

        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // Builds the celebration manager with rollup, big win and free spin samples, big win
            // tiers at 0, 25 and 50, a quick hit celebration and coin particles, then installs it
            // as pSlotCelebrationManager, which later code casts back to TwinFireHDCelebrations.
            TwinFireHDCelebrations theCelebMan = new TwinFireHDCelebrations(true);

            // Initialize Samples
            theCelebMan.InitBaseSamples(
                new PhantomSample[] {assetMap_TF.pSample_TF_BG_CreditRollup},
                new PhantomSample[] {assetMap_TF.pSample_TF_BG_CreditRollupSnap}
            );

            theCelebMan.SetBigWinSample(assetMap_TF.pSample_TF_BG_BigWin);

            theCelebMan.InitFreeSpinSamples(
                assetMap_TF.pSample_TF_FG_Loop, assetMap_TF.pSample_TF_FG_Credit_Sync,
                assetMap_TF.pSample_TF_FG_Credit_Stop);

            theCelebMan.SetFreeSpinMusicFadeInDuration(0);

            // Set big win thresholds
            theCelebMan.SetThreshold(0, 0);
            theCelebMan.SetThreshold(1, 25);
            theCelebMan.SetThreshold(2, 50);

            // Add celebrations
            theCelebMan.AddQHCelebration(assetMap_TF.pSample_Set4_AlarmBell);

            theCelebMan.AddBigWinGraphic(assetMap_TF.pAEComp_BigWin);
            theCelebMan.AddHugeWinGraphic(assetMap_TF.pAEComp_HugeWin);

            // Add celebration particles
            theCelebMan.AddMainParticleSystem(assetMap_TF.pParticle_CoinBurst, 1);
            theCelebMan.AddMainParticleSystem(assetMap_TF.pParticle_CoinBurst, 2);

            theCelebMan.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

            pSlotCelebrationManager = theCelebMan;
        }

        protected override void InitPaylineConfigData()
        {
            // Payline shapes and colours for reel sets 0 and 1 come from this text asset; the mini
            // reels use paylines_mini instead.
            pPaylineConfigData = new PaylineConfigData(
                assetMap_TF.GetTextAssetData("PaylineConfiguration_25_Lines_5x3_TwinFire"));
        }

        /// <summary>
        /// Does not call the base renderer setup; it only builds the seven mini paylines and their
        /// colours. Each entry gives the row on mini reel columns 0, 1 and 2: {3,3,3} runs straight
        /// across row 3 and {2,3,4} runs diagonally.
        /// </summary>
        public override void InitPaylineRenderer()
        {
            paylines_mini = new int[7][];
            paylines_mini[0] = new[] {3, 3, 3};
            paylines_mini[1] = new[] {2, 2, 2};
            paylines_mini[2] = new[] {4, 4, 4};
            paylines_mini[3] = new[] {2, 3, 4};
            paylines_mini[4] = new[] {4, 3, 2};
            paylines_mini[5] = new[] {2, 3, 2};
            paylines_mini[6] = new[] {4, 3, 4};

            paylineColors_mini = new PhantomColor[7];
            paylineColors_mini[0] = new PhantomColor(255f / 255f, 255f / 255f, 129f / 255f, 1f);
            paylineColors_mini[1] = new PhantomColor(255f / 255f, 195f / 255f, 88f / 255f, 1f);
            paylineColors_mini[2] = new PhantomColor(118f / 255f, 242f / 255f, 121f / 255f, 1f);
            paylineColors_mini[3] = new PhantomColor(118f / 255f, 242f / 255f, 121f / 255f, 1f);
            paylineColors_mini[4] = new PhantomColor(118f / 255f, 242f / 255f, 121f / 255f, 1f);
            paylineColors_mini[5] = new PhantomColor(118f / 255f, 242f / 255f, 121f / 255f, 1f);
            paylineColors_mini[6] = new PhantomColor(118f / 255f, 242f / 255f, 121f / 255f, 1f);
        }

        protected override void InitSymbolLists()
        {
            /*
             * Initial base game symbol locations
             */

            // Symbol load from asset bundle
            int i = 0;
            // Main and free symbols are sized to rect 7; mini reel symbols to rect 16.
            PhantomRect pMiniGiGReelRect = assetMap_TF.cl_TwinFire.GetNewRect(7);
            PhantomRect pRect_JackpotTower = assetMap_TF.cl_TwinFire.GetNewRect(16);

            // Clip rect from the left edge of rect 2 to the right edge of rect 6, at rect 2's top
            // and height. Example: rect 2 at x 0.1 and rect 6 from 0.7 wide 0.2 give a width of
            // 0.7 + 0.2 − 0.1 = 0.8.
            pRect_Reel = new PhantomRect(
                assetMap_TF.cl_TwinFire.GetRect(2).x,
                assetMap_TF.cl_TwinFire.GetRect(2).y,
                assetMap_TF.cl_TwinFire.GetRect(6).x + assetMap_TF.cl_TwinFire.GetRect(6).w - assetMap_TF.cl_TwinFire.GetRect(2).x,
                assetMap_TF.cl_TwinFire.GetRect(2).h
            );

            for (i = 0; i < 53; i++)
            {
                // Symbols 14, 15 and 16 are plain HydraSymbol; all others are HydraSymbolUnclipped
                // with an empty rect.
                var pSymbol = (i == 16 || i == 14 || i == 15)
                    ? new HydraSymbol(i, assetMap_TF.pAnims_BaseSymbols[i], pMiniGiGReelRect.w, pMiniGiGReelRect.h)
                    : new HydraSymbolUnclipped(i, assetMap_TF.pAnims_BaseSymbols[i], pMiniGiGReelRect.w, pMiniGiGReelRect.h, false, new PhantomRect());

                pSymbols_Main[i] = pSymbol;

                var pSymbol2 = (i == 16 || i == 14 || i == 15)
                    ? new HydraSymbol(i, assetMap_TF.pAnims_FreeSymbols[i], pMiniGiGReelRect.w, pMiniGiGReelRect.h)
                    : new HydraSymbolUnclipped(i, assetMap_TF.pAnims_FreeSymbols[i], pMiniGiGReelRect.w, pMiniGiGReelRect.h, false, new PhantomRect());

                pSymbols_Free[i] = pSymbol2;

                // scended reel for wild, scatter and jp tower
                if ((i < 9 || i > 13))
                {
                    // Ids 0 to 8 and 14 to 16 take their animation from pAEComp_Symbols when an
                    // entry exists; ids above 16 and null entries keep the animation from pAnims.
                    if (i < 17 && assetMap_TF.pAEComp_Symbols[i] != null)
                    {
                        pSymbols_Main[i].SetAECompAsSymbolAnimation(assetMap_TF.pAEComp_Symbols[i]);
                        pSymbols_Free[i].SetAECompAsSymbolAnimation(assetMap_TF.pAEComp_Symbols[i]);
                    }
                }

                if (i >= 9 && i <= 13)
                {
                    // Ids 9 to 13 map to mini reel compositions 0 to 4, so symbol 9 + r belongs to
                    // mini reel r throughout the class.
                    pSymbols_Main[i].SetAECompAsSymbolAnimation(assetMap_TF.pAEComps_MiniGiGReels[i - 9]);
                    pSymbols_Free[i].SetAECompAsSymbolAnimation(assetMap_TF.pAEComps_MiniGiGReels[i - 9]);
                }
            }

            // create mini reels
            for (i = 0; i < 53; i++)
            {
                // Each mini set gets its own 53 symbol objects, all built from the base
                // animations.
                var pSymbol = new HydraSymbol(i, assetMap_TF.pAnims_BaseSymbols[i], pRect_JackpotTower.w, pRect_JackpotTower.h);
                pSymbols_MiniReel1[i] = pSymbol;
            }

            for (i = 0; i < 53; i++)
            {
                var pSymbol = new HydraSymbol(i, assetMap_TF.pAnims_BaseSymbols[i], pRect_JackpotTower.w, pRect_JackpotTower.h);
                pSymbols_MiniReel2[i] = pSymbol;
            }

            for (i = 0; i < 53; i++)
            {
                var pSymbol = new HydraSymbol(i, assetMap_TF.pAnims_BaseSymbols[i], pRect_JackpotTower.w, pRect_JackpotTower.h);
                pSymbols_MiniReel3[i] = pSymbol;
            }

            for (i = 0; i < 53; i++)
            {
                var pSymbol = new HydraSymbol(i, assetMap_TF.pAnims_BaseSymbols[i], pRect_JackpotTower.w, pRect_JackpotTower.h);
                pSymbols_MiniReel4[i] = pSymbol;
            }

            for (i = 0; i < 53; i++)
            {
                var pSymbol = new HydraSymbol(i, assetMap_TF.pAnims_BaseSymbols[i], pRect_JackpotTower.w, pRect_JackpotTower.h);
                pSymbols_MiniReel5[i] = pSymbol;
            }

            // 0 is wild; 16 is a bonus symbol that does not act as wild; 14 is a bonus symbol; 8
            // is a scatter that does not act as wild. SetWinningLinesForFreeGamesBonus collects
            // symbols flagged as bonus, so 14 and 16 are the ones it shows.
            pSymbols_Main[0].SetWildBehavior(true, true);
            pSymbols_Free[0].SetWildBehavior(true, true);

            pSymbols_Main[16].SetWildBehavior(false, false);
            pSymbols_Main[16].SetIsBonusSymbol(true);
            pSymbols_Free[16].SetWildBehavior(false, false);
            pSymbols_Free[16].SetIsBonusSymbol(true);

            pSymbols_Main[14].SetIsBonusSymbol(true);
            pSymbols_Free[14].SetIsBonusSymbol(true);

            pSymbols_Main[8].SetIsScatterSymbol(true);
            pSymbols_Main[8].SetWildBehavior(false, false);
            pSymbols_Free[8].SetIsScatterSymbol(true);
            pSymbols_Free[8].SetWildBehavior(false, false);
        }

        /// <summary>
        /// For every visible row (1-based) of the current reel set, cancels running symbol actions,
        /// queues a fade back to full and makes the symbol visible, undoing hides from landing
        /// animations and payline blinks.
        /// </summary>
        private void ResetSymbolsToDraw()
        {
            HydraReelSet pReelSet = pListReelSets.At(GetAppropriateReelSetID());

            for (int x = 0; x < pReelSet.GetNumberOfReels(); x++)
            {
                //For reset fade effect
                for (int y = 1; y <= pReelSet.GetNumberOfVisibleRowsForReel(x); y++)
                {
                    //reset anim
                    pReelSet.GetHydraSymbolImage(x, y).EndAllActions();
                    pReelSet.GetHydraSymbolImage(x, y).AddHydraActionToQueue(
                        new HydraSymbolActionFadeSymbol(PhantomUtil.PhantomGetTimeMS(), 0, 1, 1, 0));
                    pReelSet.GetHydraSymbolImage(x, y).SetVisibility(true);
                }
            }
        }

        /// <summary>
        /// Clears per-spin counters and feature visuals before a spin. iNumOfGiGHighestSymbol is
        /// not cleared here but when each mini reel starts in bonus state 10.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            ResetSymbolsToDraw();

            (pSlotCelebrationManager as TwinFireHDCelebrations).StopQHWinnerAnimation();
            // -1 tells InitGameInGameReels to take the first reel that shows its mini reel symbol.
            iCurrentGiGReel = -1;
            iTowerCurrentLevel = 0;
            bShouldCollectAfterMove = false;
            iNumOfQHSymbols = 0;
            iNumOfBonusSymbol = 0;
            iNumOfGiGSymbol = 0;
            lJTBonusWinAmount = 0;

            pickEm_Flames.Clear();

            ResetBonusLandingAnim();
            ResetGiGReelAnim();
        }

        /// <summary>
        /// Unless insta spins are on, every visible main reel symbol whose id is 0, 2, 3, 8, 14, 15
        /// or 16 gets a fresh clone of its composition with its particle layer re-enabled and
        /// refilled, replacing whatever animation the win or landing left on it.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();

            // Remove all landing animations, re-set with symbol idle animations
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetID());

            if (!bInstaSpinsEnabled)
            {
                for (int iReelID = 0; iReelID < iNumberOfReels; iReelID++)
                {
                    HydraSlotReel pReel = reelSet.GetReel(iReelID);
                    for (int iRow = 1; iRow <= pReel.iVisibleRowCount; iRow++)
                    {
                        HydraSymbol symbol = pReel.GetReelSymbol(iRow);
                        AnimatingAEComposition aecomp;

                        // Wild refills two particle layers, 1 with sparkle and 5 with flame; ids 2
                        // and 3 use layer 9, 8 uses 19, 14 uses 18 and 15 uses 15, while 16 gets
                        // its composition with no particle change.
                        if (symbol.GetIndex() == 0)
                        {
                            // Just reset the wild symbol
                            aecomp = assetMap_TF.pAEComp_Symbols[0].Clone();

                            aecomp.SetLayerDisabled(5, false);
                            aecomp.SetLayerDisabled(1, false);

                            aecomp.ReplaceLayerWithPhantomSprite(1, 
                                PhantomSpriteFactory.CreateParticleSprite(assetMap_TF.pParticle_Sym_Wild_Sparkle.Clone(), _CENTER, 1, true, true));

                            aecomp.ReplaceLayerWithPhantomSprite(5, 
                                PhantomSpriteFactory.CreateParticleSprite(assetMap_TF.pParticle_Sym_Wild_Flame.Clone(), _CENTER, 1f, true, true));

                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                        else if (symbol.GetIndex() == 2)
                        {
                            aecomp = assetMap_TF.pAEComp_Symbols[2].Clone();
                            aecomp.SetLayerDisabled(9, false);

                            aecomp.ReplaceLayerWithPhantomSprite(9, PhantomSpriteFactory.CreateParticleSprite(
                                assetMap_TF.pParticle_Sym_B.Clone(), _CENTER, 1f, true, true));

                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                        else if (symbol.GetIndex() == 3)
                        {
                            aecomp = assetMap_TF.pAEComp_Symbols[3].Clone();
                            aecomp.SetLayerDisabled(9, false);

                            aecomp.ReplaceLayerWithPhantomSprite(9, PhantomSpriteFactory.CreateParticleSprite(
                                assetMap_TF.pParticle_Sym_C.Clone(), _CENTER, 1f, true, true));

                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                        else if (symbol.GetIndex() == 8)
                        {
                            aecomp = assetMap_TF.pAEComp_Symbols[8].Clone();
                            aecomp.SetLayerDisabled(19, false);

                            aecomp.ReplaceLayerWithPhantomSprite(19, PhantomSpriteFactory.CreateParticleSprite(
                                assetMap_TF.pParticle_Sym_QuickHit.Clone(), _CENTER, 1f, true, true));

                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                        else if (symbol.GetIndex() == 14)
                        {
                            aecomp = assetMap_TF.pAEComp_Symbols[14].Clone();
                            aecomp.SetLayerDisabled(18, false);

                            aecomp.ReplaceLayerWithPhantomSprite(18, PhantomSpriteFactory.CreateParticleSprite(
                                assetMap_TF.pParticle_Sym_FreeGames.Clone(), _CENTER, 1f, true, true));

                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                        else if (symbol.GetIndex() == 15)
                        {
                            aecomp = assetMap_TF.pAEComp_Symbols[15].Clone();
                            aecomp.SetLayerDisabled(15, false);

                            aecomp.ReplaceLayerWithPhantomSprite(15, PhantomSpriteFactory.CreateParticleSprite(
                                assetMap_TF.pParticle_Sym_FreeGames.Clone(), _CENTER, 1f, true, true));

                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                        else if (symbol.GetIndex() == 16)
                        {
                            aecomp = assetMap_TF.pAEComp_Symbols[16].Clone();
                            symbol.ClearListOfAECompsAsSymbolsAnimations();
                            symbol.SetAECompAsSymbolAnimation(aecomp);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Shows the stored trigger symbols again, fades and clears all four frame sprites per mini
        /// reel, rebuilds top, bottom and logo from their sources (undoing UseMiniGiGSymbols) and
        /// hides reel sets 2 to 6; the payline sprites are kept and only faded out.
        /// </summary>
        private void ResetGiGReelAnim()
        {
            bGiGReelSymbolBlinking = false;

            for (int i = 0; i < 5; i++)
            {
                if (iGiGReel_Symbols[i] != null)
                {
                    iGiGReel_Symbols[i].SetVisibility(true);
                }

                pSprites_GiGReel_Top[i].SetFadeLevel(0);
                pSprites_GiGReel_Bot[i].SetFadeLevel(0);
                pSprites_GiGReel_Logo[i].SetFadeLevel(0);
                pSprites_GiGReel_Payline[i].SetFadeLevel(0);

                pSprites_GiGReel_Top[i].ClearActionsQueue();
                pSprites_GiGReel_Bot[i].ClearActionsQueue();
                pSprites_GiGReel_Logo[i].ClearActionsQueue();
                pSprites_GiGReel_Payline[i].ClearActionsQueue();

                pSprites_GiGReel_Top[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Top.Clone(), _CENTER, 0);

                pSprites_GiGReel_Bot[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Bot[i].Clone(), _CENTER, 0);

                pSprites_GiGReel_Logo[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Logo[i].Clone(), _CENTER, 0);

                pListReelSets.At(2 + i).SetIsVisible(false);
            }
        }

        /// <summary>
        /// Makes the hidden landing symbols visible, then empties both lists together so they stay
        /// the same length.
        /// </summary>
        private void ResetBonusLandingAnim()
        {
            // Locally show symbols
            for (int i = 0; i < pList_Landing_Symbols.Size(); i++)
            {
                pList_Landing_Symbols.At(i).SetVisibility(true);
            }

            pList_Landing_Symbols.Clear();
            pList_Landing_Sprites.Clear();
        }

        /// <summary>
        /// InitReelSet appends each set to pListReelSets and later code looks sets up by position,
        /// so this call order gives the ids: 0 base, 1 free spins, 2 to 6 mini reels 0 to 4. Set 1
        /// uses the main symbols, not pSymbols_Free.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(),
                pPaylineConfigData.GetPaylineColors(), (mathModel as TwinFireHDMathModel).GetReelProbsForSet(0));

            InitReelSet(1, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(),
                pPaylineConfigData.GetPaylineColors(), (mathModel as TwinFireHDMathModel).GetReelProbsForSet(1));

            InitReelSet(2, m_iBetPerLine, pSymbols_MiniReel1, paylines_mini, paylineColors_mini,
                (mathModel as TwinFireHDMathModel).GetReelProbsForSet(2));

            InitReelSet(3, m_iBetPerLine, pSymbols_MiniReel2, paylines_mini, paylineColors_mini,
                (mathModel as TwinFireHDMathModel).GetReelProbsForSet(3));

            InitReelSet(4, m_iBetPerLine, pSymbols_MiniReel3, paylines_mini, paylineColors_mini,
                (mathModel as TwinFireHDMathModel).GetReelProbsForSet(4));

            InitReelSet(5, m_iBetPerLine, pSymbols_MiniReel4, paylines_mini, paylineColors_mini,
                (mathModel as TwinFireHDMathModel).GetReelProbsForSet(5));

            InitReelSet(6, m_iBetPerLine, pSymbols_MiniReel5, paylines_mini, paylineColors_mini,
                (mathModel as TwinFireHDMathModel).GetReelProbsForSet(6));
        }

        /// <summary>
        /// Reel count comes from reelProbs.Length. Sets 0 and 1 use three-row HydraSlotReels placed
        /// on rects 2 to 6; the mini sets use five-row TwinFireHDMiniSlotReels with an empty rect,
        /// scaled through rt_ControlSprites[set − 2] and moved into place by the ReelsetMover that
        /// AnimateGiGReelUp starts.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols,
                                            int[][] paylines, PhantomColor[] paylineColors,
                                            int[][] reelProbs)
        {
            HydraReelSet rs;
            int reelIndex = 0;
            int numReels = reelProbs.Length;
            bool active = (iSetID == 0);

            // Default Reelset
            rs = new HydraReelSet(true); // has boost and unboost functionality
            // Landing events from every set go to HandleReelLandedEvent, which tells the sets
            // apart by iSetID.
            rs.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            rs.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            rs.SetReelSetID(iSetID);
            rs.AttachPaylineShapes(paylines);
            rs.AttachPaylineColors(paylineColors);
            rs.SetBetPerLine(betPerLine);
            rs.SetPaylinesBetCount(m_iPaylinesBetCount);
            rs.SetShouldStopAnimationsWhenCyclingPaylines(true);

            if (iSetID == 0 || iSetID == 1)
            {
                for (reelIndex = 0; reelIndex < numReels; reelIndex++)
                {
                    var pSlotReel = new HydraSlotReel(reelIndex, symbols, reelProbs[reelIndex], iNumberOfRows,
                        GetRectForReel(iSetID, reelIndex), true);
                    pSlotReel.SetUseDirectSymbolSizeOption(true);
                    pSlotReel.SetRenderSymbolsOrder(false);
                    rs.Add(pSlotReel);
                }
            }
            else
            {
                for (reelIndex = 0; reelIndex < numReels; reelIndex++)
                {
                    var pMiniSlotReel = new TwinFireHDMiniSlotReel(reelIndex, symbols, reelProbs[reelIndex],
                        iNumberOfRows + 2, GetRectForReel(iSetID, reelIndex));
                    pMiniSlotReel.SetUseDirectSymbolSizeOption(true);
                    
                    var rt = new RenderTransform();
                    pMiniSlotReel.SetRenderTransformOnSymbols(rt);
                    pMiniSlotReel.SetClipRectTiedToGlobalScale(false);

                    rs.Add(pMiniSlotReel);
                }

                rs.SetRenderTransformForSymbols(rt_ControlSprites[iSetID - 2]);
            }

            rs.SetUseConstantPaylineCycleRate(false); // Use new payline cycle rates
            rs.AttachPaylineRenderer(GetPaylineRenderer());

            // Only set 0 starts active, visible and broadcasting line info; the others get the
            // encouragement message.
            rs.SetIsActive(active);
            rs.SetIsVisible(active);
            rs.SetDoBroadcastLineInfo(active);

            rs.SetMathModel(mathModel as HydraPhantomMathModel);

            if (!active)
            {
                rs.SetEncouragementMessage("Bonus Reels in Play!");
            }

            rs.Init();

            rs.UsesPayoutEvaluator = true;

            pListReelSets.Add(rs);
        }

        /// <summary>
        /// Advances each control sprite and copies its x, y and overall scale into that mini set's
        /// render transform, so a scale queued on pControlSprites[r] in AnimateGiGReelUp resizes
        /// the symbols of set r + 2 between 0.33 and 1 in step with the frame sprites.
        /// </summary>
        private void UpdateControlSprite()
        {
            for (int i = 0; i < 5; i++)
            {
                if (pControlSprites[i] != null)
                {
                    pControlSprites[i].Update();

                    rt_ControlSprites[i].xScale = pControlSprites[i].GetXScale();
                    rt_ControlSprites[i].yScale = pControlSprites[i].GetYScale();
                    rt_ControlSprites[i].globalScale = pControlSprites[i].GetScale();
                }
            }
        }

        private HydraPaylineRenderer GetPaylineRenderer()
        {
            var renderer = new HydraPaylineRenderer(null, null);
            return renderer;
        }

        /// <summary>
        /// Reel r of sets 0 and 1 sits on rect 2 + r, so reel 0 is rect 2 and reel 4 is rect 6;
        /// mini reels get an empty rect.
        /// </summary>
        private PhantomRect GetRectForReel(int iSetID, int iReelID)
        {
            if (iSetID == 0 || iSetID == 1)
            {
                return assetMap_TF.cl_TwinFire.GetRect(2 + iReelID);
            }
            else
            {
                return new PhantomRect(0, 0, 0, 0);
            }
        }

        /// <summary>
        /// Runs once per landed reel of any set. Several checks may each replace the sample to
        /// play, and the last that applies wins: reel stop, quick hit ding, bonus anticipation,
        /// mini reel symbol hit, then top symbol on a mini set; the chosen sample plays at the end.
        /// The handler also stops the next reel, so reels stop one after another.
        /// </summary>
        public override void HandleReelLandedEvent(int iSetID, int iReelID)
        {
            PhantomSample pSample = (GetCurrentBonusID() == 8)
                ? assetMap_TF.pSample_TF_HS_ReelStop
                : assetMap_TF.pSamples_TF_BG_ReelStop[iReelID];

            // While bonus 8 runs the mini sets have three reels; otherwise five are expected.
            int reelCount = (GetCurrentBonusID() == 8) ? iNumberOfMiniReels : iNumberOfReels;

            // On the last reel the spin sample and the second hit sample stop, and landing
            // animations are cleared after the quick hit landing length, or 5 ms under insta
            // spins.
            if (iReelID >= reelCount - 1)
            {
                StopReelSpinSample();

                if (assetMap_TF.pSamples_TF_BG_HS_Hit[1].IsPlaying())
                {
                    assetMap_TF.pSamples_TF_BG_HS_Hit[1].Stop();
                }

                // last reel landed

                float delay = (bInstaSpinsEnabled) ? 5f : assetMap_TF.pAEComp_Landing_QuickHit.GetAnimationDuration(-1, -1, -1);

                iTimeIDs[0] = HydraTime.StartTimer(delay, false, iTimeIDs[0], ResetBonusLandingAnim);
            }

            // The check also adds this reel's quick hit symbols to iNumOfQHSymbols, so it has to
            // run exactly once per landing.
            if (ShouldPlayQHLandingSound(iSetID, iReelID))
            {
                pSample = assetMap_TF.pSample_TF_QH_Ding;
                PlaySymbolHitAnimation(iSetID, iReelID, 8);
            }

            if (ShouldPlayBonusLandingSound(iSetID, iReelID))
            {
                // The anticipation sample uses the count before the increment: 0, 1, 2 for the
                // first three accepted reels. The three hit calls animate any 16, 14 or 15 on the
                // reel.
                pSample = assetMap_TF.pSamples_TF_BG_Ant[iNumOfBonusSymbol];

                PlaySymbolHitAnimation(iSetID, iReelID, 16);
                PlaySymbolHitAnimation(iSetID, iReelID, 14);
                PlaySymbolHitAnimation(iSetID, iReelID, 15);

                iNumOfBonusSymbol++;
            }

            if (ShouldPlayGIGSymbolLandingSound(iSetID, iReelID))
            {
                // Reel r's mini reel symbol is id 9 + r; the hit sample uses the count before the
                // increment.
                pSample = assetMap_TF.pSamples_TF_BG_HS_Hit[iNumOfGiGSymbol];
                PlaySymbolHitAnimation(iSetID, iReelID, (9 + iReelID));
                iNumOfGiGSymbol++;

                // ant trigger
                if (iNumOfGiGSymbol == 3)
                {
                    // The third accepted mini reel symbol triggers: free spin music stops, the
                    // trigger sample plays, the intro follows after 500 ms and the loop after 500
                    // ms plus the intro length (both 5 ms under insta spins).
                    if (IsDoingFreeSpins)
                    {
                        pSlotCelebrationManager.StopFreeSpinMusic(0);
                    }

                    assetMap_TF.pSample_TF_HS_BonusTrigger.Play();

                    iTimeIDs[1] = HydraTime.StartTimer(bInstaSpinsEnabled ? 5f : 500, false, iTimeIDs[1], assetMap_TF.pSample_TF_HS_Intro.Play);
                    iTimeIDs[2] = HydraTime.StartTimer(bInstaSpinsEnabled ? 5f : 500 + assetMap_TF.pSample_TF_HS_Intro.GetSampleLength(), false, iTimeIDs[2], 
                        assetMap_TF.pSample_TF_HS_Loop.Loop);
                }
            }

            // Only mini sets 2 to 6 take this branch; the third hit rings the alarm bell.
            if (iSetID > 1 && ShouldPlayGIGHighestSymbolLandingSound(iSetID, iReelID))
            {
                pSample = assetMap_TF.pSamples_gig_ant[iNumOfGiGHighestSymbol];
                iNumOfGiGHighestSymbol++;

                if (iNumOfGiGHighestSymbol == 3)
                {
                    assetMap_TF.pSample_Set4_AlarmBell.Play();
                }
            }

            // Stop the next reel, with a longer stop time once two GiG symbols have landed on the main reels
            if (iReelID < reelCount - 1)
            {
                // Each landing stops the next reel, after 100 ms normally or 700 ms on sets 0 and
                // 1 once two mini reel symbols have landed. Example: symbols on reels 0 and 1
                // bring the count to 2 as reel 1 lands, so reels 2, 3 and 4 each stop 700 ms after
                // the one before.
                float stopTime = (iNumOfGiGSymbol >= 2 && iSetID <= 1) ? 700.0f : 100.0f;
                pListReelSets.At(iSetID).StopReel(iReelID + 1, stopTime);
            }

            if (iReelID == reelCount - 1 && iNumOfQHSymbols >= 5)
            {
                (pSlotCelebrationManager as TwinFireHDCelebrations).SetPlayQHCelebration(true);

                // With 5 or more quick hits, index count − 5 picks the banner, prize rect 34 +
                // index, colour and NUM_QH_SCATTER_REWARD entry. Example: 6 symbols give index 1,
                // rect 35 and 37 times total bet in pJackpotColors[1].
                int qhIndex = iNumOfQHSymbols - 5;
                var qhRect = assetMap_TF.cl_TwinFire.GetRect(34 + qhIndex);
                var pSpriteCreditFont = PhantomSpriteFactory.CreateFontSprite(assetMap_TF.pFont_TowerTop,
                    qhRect.Center(), 0,
                    HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * NUM_QH_SCATTER_REWARD[qhIndex],
                        true, m_iBetPerLine >= 100), qhRect.w);

                pSpriteCreditFont.SetColor(pJackpotColors[qhIndex]);
                pSpriteCreditFont.SetFadeLevel(0);

                var pSprite_Banner = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_QHScatter_Banners[qhIndex], _CENTER, 0);

                var pSprite_Banner2 = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_WinnerBanner,
                    assetMap_TF.cl_TwinFire.GetRect(39).Center(), 0);

                (pSlotCelebrationManager as TwinFireHDCelebrations).SetQHBannerAndCredit(pSprite_Banner, pSpriteCreditFont, pSprite_Banner2);
            }

            pSample.Play();
        }

        /// <summary>
        /// Scans entries 1 to Length − 2 of the reel's symbol array, skipping the first and last.
        /// Each symbol with id iSymbolToCheck that has a landing animation is hidden and replaced
        /// by a landing sprite, which RenderSymbolOverlayLayer draws at the symbol's position until
        /// ResetBonusLandingAnim shows the symbol again.
        /// </summary>
        private void PlaySymbolHitAnimation(int iSetID, int iReelID, int iSymbolToCheck)
        {
            HydraSlotReel hydraReel = pListReelSets.At(iSetID).GetReel(iReelID);
            HydraSymbol[] symbols = hydraReel.slotSymbols;

            for (int i = 1; i < symbols.Length - 1; i++)
            {
                int index = symbols[i].GetIndex();

                if (DoesSymbolHaveHitAnimation(index))
                {
                    if (iSymbolToCheck == index)
                    {
                        HydraSymbol pSymbol = symbols[i];
                        pSymbol.SetVisibility(false);

                        var pSprite_Anim = new PhantomSprite();

                        if (index == 16) // Bonus
                        {
                            pSprite_Anim.CreateFromAnimatingAEComposition(assetMap_TF.pAEComp_Landing_Bonus.Clone());
                        }
                        else if (index == 14) // Freegames
                        {
                            pSprite_Anim.CreateFromAnimatingAEComposition(assetMap_TF.pAEComp_Landing_FreeGames.Clone());
                        }
                        else if (index == 15) // Jackpot tower
                        {
                            pSprite_Anim.CreateFromAnimatingAEComposition(assetMap_TF.pAEComp_Landing_JackpotTower.Clone());
                        }
                        else if (index == 8) // Quickhit
                        {
                            pSprite_Anim.CreateFromAnimatingAEComposition(assetMap_TF.pAEComp_Landing_QuickHit.Clone());
                        }
                        else if (index >= 9 && index <= 13)
                        {
                            // Payline GiG
                            pSprite_Anim.CreateFromAnimatingAEComposition(assetMap_TF.pAEComps_MiniGiGReels_Landing[index - 9].Clone());
                        }

                        pSprite_Anim.SetFadeLevel(1);
                        pSprite_Anim.StartAnimation();

                        pList_Landing_Symbols.Add(pSymbol);
                        pList_Landing_Sprites.Add(pSprite_Anim);
                    }
                }
            }
        }

        /// <summary>
        /// The accepted ids together are exactly 8 to 16.
        /// </summary>
        private bool DoesSymbolHaveHitAnimation(int index)
        {
            if (index == 16 // Bonus
                || index == 14 // Freegames
                || index == 15 // Jackpot tower
                || index == 8 // Quickhit
                || (index >= 9 && index <= 13)) // Payline GiG)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Each mini set has a target symbol id: 22, 28, 38, 45 and 52 for sets 2 to 6, and 0 for
        /// any other set. Row 3 must show it, except on reel 1 of set 3, where rows 2 and 4 must
        /// both show it. Reel 1 counts only after reel 0 did and reel 2 only after both did, so the
        /// count reaches 3 only when all three reels match.
        /// </summary>
        private bool ShouldPlayGIGHighestSymbolLandingSound(int iSetID, int iReelID)
        {
            int symbol = 0;

            if (iSetID == 2)
            {
                symbol = 22;
            }
            else if (iSetID == 3)
            {
                symbol = 28;
            }
            else if (iSetID == 4)
            {
                symbol = 38;
            }
            else if (iSetID == 5)
            {
                symbol = 45;
            }
            else if (iSetID == 6)
            {
                symbol = 52;
            }

            bool isReelTwoM3 = iSetID == 3 && iReelID == 1;
            int symbolRow = isReelTwoM3 ? 2 : 3;

            int symbol1 = pListReelSets.At(iSetID).GetReel(iReelID).GetSymbolImageIndex(symbolRow);

            int symbol2 = isReelTwoM3 
                ? pListReelSets.At(iSetID).GetReel(iReelID).GetSymbolImageIndex(4) 
                : symbol;

            if (symbol1 == symbol &&
                symbol2 == symbol)
            {
                if (iReelID == 1 && iNumOfGiGHighestSymbol < 1)
                {
                    return false;
                }

                if (iReelID == 2 && iNumOfGiGHighestSymbol < 2)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reel r counts when it shows symbol 9 + r. Reels 0 to 2 count on their own; reel 3 needs
        /// one earlier and reel 4 two earlier. Example: symbols on reels 2 and 4 only count reel 2,
        /// because reel 4 finds just one before it.
        /// </summary>
        private bool ShouldPlayGIGSymbolLandingSound(int iSetID, int iReelID)
        {
            int count = GetNumberOfSymbolsOnReel(iSetID, iReelID, 9 + iReelID);
            if (count > 0)
            {
                if (iReelID == 3 && iNumOfGiGSymbol < 1)
                {
                    return false;
                }

                if (iReelID == 4 && iNumOfGiGSymbol < 2)
                {
                    return false;
                }

                return true;
            }

            return false;
        }

        /// <summary>
        /// Reel 1 counts a 16 or 14; reel 2 counts one only if reel 1 did; reel 3 counts a 15 or 14
        /// only if both did. Reels 0 and 4 are not checked.
        /// </summary>
        private bool ShouldPlayBonusLandingSound(int iSetID, int iReelID)
        {
            if (iReelID == 1)
            {
                if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 16) > 0
                    || GetNumberOfSymbolsOnReel(iSetID, iReelID, 14) > 0)
                {
                    return true;
                }
            }

            if (iReelID == 2 && iNumOfBonusSymbol == 1)
            {
                if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 16) > 0
                    || GetNumberOfSymbolsOnReel(iSetID, iReelID, 14) > 0)
                {
                    return true;
                }
            }

            if (iReelID == 3 && iNumOfBonusSymbol == 2)
            {
                if (GetNumberOfSymbolsOnReel(iSetID, iReelID, 15) > 0
                    || GetNumberOfSymbolsOnReel(iSetID, iReelID, 14) > 0)
                {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Adds the reel's count to iNumOfQHSymbols before deciding. On reels before the fifth any
        /// quick hit qualifies; on the fifth, the spin total must also be 3 or more.
        /// </summary>
        private bool ShouldPlayQHLandingSound(int iSetID, int iReelID)
        {
            int count = GetNumberOfSymbolsOnReel(iSetID, iReelID, 8);
            iNumOfQHSymbols += count;

            if (iReelID < iNumberOfReels - 1)
            {
                if (count == 0)
                {
                    return false;
                }
            }
            else
            {
                if (count == 0 || iNumOfQHSymbols < 3)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Symbols 4, 5 and 7 are blinked with fades in HandleShowWinningLine instead of turning on
        /// their render behaviour.
        /// </summary>
        private bool DidWeRemoveTheAnimationForThisSymbol(int nSymbolId)
        {
            return (nSymbolId == 4 || nSymbolId == 5 || nSymbolId == 7);
        }

        /// <summary>
        /// Turns off render behaviour on the line shown before (the last line when the current
        /// index is 0, so the cycle wraps) and turns it on for the current line held in
        /// pPreviousWinningLineInfo. A current line holding a mini reel symbol starts the
        /// ToggleGiGSymbolOverlay blink and returns, leaving its remaining symbols untouched.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            SlotEventShowWinningLine showWinningLinesEvent = e as SlotEventShowWinningLine;

            WinningLineInfo pPreviousWinningLineInfo = showWinningLinesEvent.winningLines.At(showWinningLinesEvent.currentShowingIndex);
            WinningLineInfo pPreviousWinningLine;

            if (showWinningLinesEvent.currentShowingIndex == 0)
            {
                pPreviousWinningLine = showWinningLinesEvent.winningLines.Last();
            }
            else
            {
                pPreviousWinningLine = showWinningLinesEvent.winningLines.At(showWinningLinesEvent.currentShowingIndex - 1);
            }

            for (int i = 0; i < pPreviousWinningLine.winningSymbolCount; i++)
            {
                HydraSymbol pSymbol = pPreviousWinningLine.GetSymbolsInPayline()[i];
                pSymbol.SetRenderBehavior(false, false);
            }

            for (int i = 0; i < pPreviousWinningLineInfo.winningSymbolCount; i++)
            {
                HydraSymbol pSymbol = pPreviousWinningLineInfo.GetSymbolsInPayline()[i];

                if (IsMiniReelSymbol(pSymbol.GetIndex()))
                {
                    bGiGReelSymbolBlinking = true;
                    pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), (bInstaSpinsEnabled ? 1f : _BLINK_PAUSE));
                    return;
                }

                if (DidWeRemoveTheAnimationForThisSymbol(pSymbol.GetIndex()))
                {
                    float time = PhantomUtil.PhantomGetTimeMS();
                    // Blink timing keeps a 10% margin at each end and splits the rest into four
                    // steps. Example: a 2000 ms cycle gives fadeTime 200 and blinkTime (2000 −
                    // 400) / 4 = 400, so fades start at 0, 400, 800 and 1200 ms.
                    float fadeTime = GetPaylineCycleInterval() * 0.10f;
                    float blinkTime = (GetPaylineCycleInterval() - (fadeTime * 2.0f)) / 4.0f;
                    float fadefrom = 1.0f;
                    float fadeTo = 0.0f;

                    for (int iBlink = 0; iBlink < 4; iBlink++)
                    {
	                    HydraSymbolAction pAction;
                        pAction = new HydraSymbolActionFadeSymbol(time, 0, fadefrom, fadeTo, 0);

                        pSymbol.AddHydraActionToQueue(pAction);
                        time += blinkTime;

                        // Abs(x − 1) swaps 1 and 0, so the fades run 1 to 0, 0 to 1, 1 to 0, 0 to
                        // 1 and the symbol ends visible.
                        fadefrom = Mathf.Abs(fadefrom - 1.0f);
                        fadeTo = Mathf.Abs(fadeTo - 1.0f);
                    }
                }
                else
                {
                    pSymbol.SetRenderBehavior(true, true);
                }
            }
        }

        /// <summary>
        /// Turns off render behaviour on every symbol of the current set's winning lines before the
        /// base clears the lines.
        /// </summary>
        public override void ClearWinningLines()
        {
            PhantomArrayList<WinningLineInfo> winningLines = pListReelSets.At(GetAppropriateReelSetID()).GetCurrentWinningLines();

            for (int i = 0; i < winningLines.Size(); i++)
            {
                WinningLineInfo pWinningLine = winningLines.At(i);

                for (int x = 0; x < pWinningLine.winningSymbolCount; x++)
                {
                    HydraSymbol pSymbol = pWinningLine.GetSymbolsInPayline()[x];
                    pSymbol.SetRenderBehavior(false, false);
                }
            }

            base.ClearWinningLines();
        }

        /// <summary>
        /// Queues the next blink pause, then for each mini reel whose trigger symbol is hidden
        /// flips its reel set's visibility, setting its frames to fade 1 when the set turns visible
        /// and 0 when it turns hidden. The fourth toggle ends the blink; four flips leave each set
        /// as it started.
        /// </summary>
        private void ToggleGiGSymbolOverlay()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            pSprite_DummyTimer.QueueDummyAction(fCurrTime, bInstaSpinsEnabled ? 1f : _BLINK_PAUSE);

            for (int i = 0; i < 5; i++)
            {
                if (iGiGReel_Symbols[i] != null && !iGiGReel_Symbols[i].GetVisibility())
                {
                    bool isVisible = pListReelSets.At(2 + i).GetIsVisible();

                    float val = isVisible ? 0f : 1f;
                    pSprites_GiGReel_Top[i].SetFadeLevel(val);
                    pSprites_GiGReel_Bot[i].SetFadeLevel(val);
                    pSprites_GiGReel_Logo[i].SetFadeLevel(val);

                    pListReelSets.At(2 + i).SetIsVisible(!isVisible);
                }
            }

            if (++iGiGReelSymbolBlinkCounter == 4)
            {
                iGiGReelSymbolBlinkCounter = 0;
                bGiGReelSymbolBlinking = false;

                pSprite_DummyTimer.ClearActionsQueue();
            }
        }

        /// <summary>
        /// Mini reel bonus spins use the mini reel spin sample, base spins cycle the base samples,
        /// and free spins play none.
        /// </summary>
        public override void SpinActiveReels()
        {
            base.SpinActiveReels();

            StopReelSpinSample();

            if (GetCurrentBonusID() == 8) // The Game in game reel is being spun
            {
                pSample_ReelSpin = assetMap_TF.pSample_TF_HS_ReelSpin;
            }
            else
            {
                pSample_ReelSpin = (IsDoingFreeSpins)
                    ? null // We have a special music track for free games
                    : assetMap_TF.pSamples_TF_BG_Reelspin[iReelsSpinIndex];

                // The index wraps through the samples; with three it goes 0, 1, 2, 0. It also
                // advances during free spins.
                iReelsSpinIndex = ++iReelsSpinIndex % assetMap_TF.pSamples_TF_BG_Reelspin.Length;
            }

            if (pSample_ReelSpin != null) pSample_ReelSpin.Play();
        }

        private void StopReelSpinSample()
        {
            if (pSample_ReelSpin != null)
            {
                pSample_ReelSpin.SetFadeOut(500);
                pSample_ReelSpin = null;
            }
        }

        /// <summary>
        /// Queued before pays. Outside free spins, 16, 16, 14 on reels 1 to 3 queues transition in,
        /// touch to start and the free spins; otherwise 16, 16, 15 queues tower, tally and
        /// transition out. In free spins, three 14s queue a retrigger. Mini reels and five of a
        /// kind can then be added in any mode.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            if (!IsDoingFreeSpins)
            {
                if (ShouldTriggerFreeGames())
                {
                    AddTransInBonusToQueue(theQueue);
                    AddFreeGamesTouchToStartBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
                else if (ShouldTriggerJackpotTower())
                {
                    AddJackpotTowerBonus(theQueue);
                    AddTallyBonusToQueue(theQueue);
                    AddTransOutBonusToQueue(theQueue);
                }
            }
            else
            {
                if (ShouldFreeGamesRetrigger())
                {
                    AddRetriggerBonusToQueue(theQueue);
                }
            }

            if (ShouldTriggerGameInGameReels())
            {
                AddGameInGameReelsBonus(theQueue);
            }

            if (IsThereAtLeastOneFiveOfAKindPayline())
            {
                AddFiveOfAKindBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// When free spins reach zero and the last spin did not retrigger, the tally and transition
        /// out follow the pays.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                if (!ShouldFreeGamesRetrigger())
                {
                    AddTallyBonusToQueue(theQueue);
                    AddTransOutBonusToQueue(theQueue);
                }
            }
        }

        private bool IsThereAtLeastOneFiveOfAKindPayline()
        {
            return (GetNumberOfFiveOfAKindPaylines() > 0);
        }

        /// <summary>
        /// Counts dummy paylines with five winning symbols whose first symbol is not a scatter;
        /// zero bets are passed because only the symbol count is read here.
        /// </summary>
        private int GetNumberOfFiveOfAKindPaylines()
        {
            int numPaylines = 0;
            PhantomArrayList<WinningLineInfo> theList = pListReelSets
                .At(GetAppropriateReelSetID())
                .GetDummyPaylines(0, 0, IsDoingFreeSpins);

            for (int i = 0; i < theList.Size(); i++)
            {
                if (theList[i].winningSymbolCount == 5 && !theList[i].GetSymbolsInPayline().At(0).IsScatterSymbol())
                {
                    numPaylines++;
                }
            }

            return numPaylines;
        }

        /// <summary>
        /// Sums symbol 9 + r over reels r = 0 to 4; three or more trigger, wherever they sit.
        /// Example: symbols on reels 0, 2 and 4 give 3.
        /// </summary>
        private bool ShouldTriggerGameInGameReels()
        {
            int numBonusSymbols = 0;

            for (int i = 0; i < 5; i++)
            {
                numBonusSymbols += GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, 9 + i);

            } // for-loop

            return (numBonusSymbols >= 3) ? true : false;
        }

        /// <summary>
        /// Needs a 14 on each of reels 1, 2 and 3 of the current set.
        /// </summary>
        private bool ShouldFreeGamesRetrigger()
        {
            bool reel1IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 1, 14) > 0;
            bool reel2IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 2, 14) > 0;
            bool reel3IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 3, 14) > 0;

            return (reel1IsValid && reel2IsValid && reel3IsValid);
        }

        /// <summary>
        /// Reels 0 and 4 are not checked by this or the jackpot tower test.
        /// </summary>
        private bool ShouldTriggerFreeGames()
        {
            bool reel1IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 1, 16) > 0;
            bool reel2IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 2, 16) > 0;
            bool reel3IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 3, 14) > 0;

            return (reel1IsValid && reel2IsValid && reel3IsValid);
        }

        private bool ShouldTriggerJackpotTower()
        {
            bool reel1IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 1, 16) > 0;
            bool reel2IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 2, 16) > 0;
            bool reel3IsValid = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), 3, 15) > 0;

            return (reel1IsValid && reel2IsValid && reel3IsValid);
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 10 /* 10 seconds */;
        }

        protected int GetNumberOfFreeSpinsAwarded()
        {
            return 12;
        }

        protected int GetNumberOfRetriggerSpinsAwarded()
        {
            return 12;
        }

        /// <summary>
        /// Bonus 1, the free games transition in, rings the alarm bell as it triggers.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            if (GetCurrentBonusID() == 1) // free games trnasition in
            {
                assetMap_TF.pSample_Set4_AlarmBell.Play();
            }
        }

        /// <summary>
        /// Draws the flame prize pairs from the math model up front. With iCheatJackpotTower set,
        /// the inner loop redraws until GetValueForPrizePicked equals that level's reward; the
        /// outer loop redraws while the picked value exceeds the top reward, 1500.
        /// </summary>
        private void AddJackpotTowerBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 13; // <--- Jackpot tower bonus
            pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5 : 500 /* 500ms */;
            pBonusInfo.fTimeToTransitionOutOf = 1;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            do
            {
                do
                {
                    pList_TowerPrizes = (mathModel as TwinFireHDMathModel).GetPickemPicks();

                    // To cheat the jackpot tower, set a custom jackpot in
                    // iCheatJackpotTower before running the bonus round
                }
                while (iCheatJackpotTower != -1 && NUM_JACKPOT_TOWER_REWARD[iCheatJackpotTower] != (mathModel as TwinFireHDMathModel).GetValueForPrizePicked());
            }
            while (NUM_JACKPOT_TOWER_REWARD[NUM_JACKPOT_TOWER_REWARD.Length - 1] < (mathModel as TwinFireHDMathModel).GetValueForPrizePicked());

            // Shows symbols 15 and 16 as the line for this round.
            SetWinningLinesForBonusFeature(pBonusInfo, GetAppropriateReelSetID(), true);
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        private void AddGameInGameReelsBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();

            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = true;
            pBonusInfo.bNeedToShowTriggeredText = true;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 8; // <--- Game in Game
            pBonusInfo.fTimeToShowTriggered = bInstaSpinsEnabled ? 5 : 500 /* 500ms */;
            pBonusInfo.fTimeToTransitionOutOf = 1;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            // Shows mini reel symbols 9 to 13 as the line for this round.
            SetWinningLinesForBonusFeature(pBonusInfo, GetAppropriateReelSetID(), false);
            AddBonusToQueue(pBonusInfo, theQueue);
        }

        /// <summary>
        /// Bonus 1: free games transition in, handled by InitFSTransIn.
        /// </summary>
        private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusRound = new BonusInformation();

            pBonusRound.bHideHUDItems = false;
            pBonusRound.bNeedsToShowPaylineInfo = false;
            pBonusRound.bNeedToShowTriggeredText = true;
            pBonusRound.eTaskType = BonusRoundTasks.BONUS;
            pBonusRound.iUniqueID = 1;
            pBonusRound.fTimeToShowTriggered = bInstaSpinsEnabled ? 5 : 500; /* 500ms */
            pBonusRound.fTimeToTransitionOutOf = 1;
            pBonusRound.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(pBonusRound, theQueue);
        }

        /// <summary>
        /// Bonus 5: waits for a touch before free spins, handled by InitTouchToStart.
        /// </summary>
        private void AddFreeGamesTouchToStartBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusRound = new BonusInformation();
            pBonusRound.bHideHUDItems = false;
            pBonusRound.bNeedsToShowPaylineInfo = false;
            pBonusRound.bNeedToShowTriggeredText = false;
            pBonusRound.eTaskType = BonusRoundTasks.BONUS;
            pBonusRound.iUniqueID = 5;
            pBonusRound.fTimeToShowTriggered = 1;
            pBonusRound.fTimeToTransitionOutOf = 1;
            pBonusRound.m_bUsePayoutTaskQueue = false;

            AddBonusToQueue(pBonusRound, theQueue);
        }

        /// <summary>
        /// Bonus 0 with task type FREE_SPINS awards 12 spins, shows all bonus-flagged symbols (14
        /// and 16) as its line and uses the payout task queue.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusRound = new BonusInformation();

            pBonusRound.bHideHUDItems = false;
            pBonusRound.bNeedsToShowPaylineInfo = true;
            pBonusRound.bNeedToShowTriggeredText = true;
            pBonusRound.eTaskType = BonusRoundTasks.FREE_SPINS;
            pBonusRound.iUniqueID = 0;
            pBonusRound.fTimeToShowTriggered = 1;
            pBonusRound.fTimeToTransitionOutOf = 1;
            pBonusRound.m_bUsePayoutTaskQueue = true;

            pBonusRound.iFreeSpinCount = GetNumberOfFreeSpinsAwarded();

            SetWinningLinesForFreeGamesBonus(pBonusRound, GetAppropriateReelSetID());

            AddBonusToQueue(pBonusRound, theQueue);
        }

        /// <summary>
        /// Bonus 3; InitFSRetrigger adds the spins when it starts.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusRound = new BonusInformation();

            pBonusRound.bHideHUDItems = false;
            pBonusRound.bNeedsToShowPaylineInfo = false;
            pBonusRound.bNeedToShowTriggeredText = true;
            pBonusRound.eTaskType = BonusRoundTasks.BONUS;
            pBonusRound.iUniqueID = 3;
            pBonusRound.fTimeToShowTriggered = 1;
            pBonusRound.fTimeToTransitionOutOf = 1;
            pBonusRound.m_bUsePayoutTaskQueue = false;

            pBonusRound.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusRound, theQueue);
        }

        /// <summary>
        /// Bonus 4, the tally plate, triggered after 1000.
        /// </summary>
        private void AddTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTallyBonus = new BonusInformation();

            pTallyBonus.bHideHUDItems = false;
            pTallyBonus.bNeedsToShowPaylineInfo = false;
            pTallyBonus.bNeedToShowTriggeredText = false;
            pTallyBonus.eTaskType = BonusRoundTasks.BONUS;
            pTallyBonus.iUniqueID = 4;
            pTallyBonus.fTimeToShowTriggered = 1000;
            pTallyBonus.fTimeToTransitionOutOf = 1;
            pTallyBonus.m_bUsePayoutTaskQueue = false;

            pTallyBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pTallyBonus, theQueue);
        }

        /// <summary>
        /// Bonus 2 restores the base game in UpdateFSTransOut.
        /// </summary>
        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusRound = new BonusInformation();

            pBonusRound.bHideHUDItems = false;
            pBonusRound.bNeedsToShowPaylineInfo = false;
            pBonusRound.bNeedToShowTriggeredText = false;
            pBonusRound.eTaskType = BonusRoundTasks.BONUS;
            pBonusRound.iUniqueID = 2;
            pBonusRound.fTimeToShowTriggered = 1;
            pBonusRound.fTimeToTransitionOutOf = 1;
            pBonusRound.m_bUsePayoutTaskQueue = false;

            pBonusRound.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusRound, theQueue);
        }

        /// <summary>
        /// Bonus 19, run by InitFiveOfKind.
        /// </summary>
        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pBonusInfo = new BonusInformation();
            pBonusInfo.bHideHUDItems = false;
            pBonusInfo.bNeedsToShowPaylineInfo = false;
            pBonusInfo.bNeedToShowTriggeredText = false;
            pBonusInfo.eTaskType = BonusRoundTasks.BONUS;
            pBonusInfo.iUniqueID = 19;
            pBonusInfo.fTimeToShowTriggered = 1;
            pBonusInfo.fTimeToTransitionOutOf = 1;
            pBonusInfo.m_bUsePayoutTaskQueue = false;

            pBonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(pBonusInfo, theQueue);
        }

        private bool IsMiniReelSymbol(int iSymbolType)
        {
            if (iSymbolType == 9 || iSymbolType == 10 || iSymbolType == 11 ||
                iSymbolType == 12 || iSymbolType == 13)
            {
                return true;
            }

            return false;
        }

        private bool IsJackpotTowerSymbol(int iSymbolType)
        {
            if (iSymbolType == 16 || iSymbolType == 15)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Scans visible rows 1 to N of every reel and builds one SPECIFIC_SYMBOLS line from
        /// symbols 15 and 16 when bJackpotTower is set, or 9 to 13 otherwise. The line is added to
        /// the reel set only when the bonus shows payline info, but it always replaces
        /// pBonusInfo.line.
        /// </summary>
        private void SetWinningLinesForBonusFeature(BonusInformation pBonusInfo, int iSetID, bool bJackpotTower)
        {
            PhantomArrayList<HydraSymbol> pWinningSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            HydraReelSet pReelSet = pListReelSets.At(iSetID);

            var winningLineInfo = new WinningLineInfo();

            winningLineInfo.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (int i = 0; i < pReelSet.GetNumberOfReels(); i++)
            {
                for (int x = 1; x < pReelSet.GetNumberOfVisibleRowsForReel(i) + 1; x++)
                {
                    pSymbol = pReelSet.GetHydraSymbolImage(i, x);
                    bool shouldAdd = bJackpotTower ? IsJackpotTowerSymbol(pSymbol.GetIndex()) : IsMiniReelSymbol(pSymbol.GetIndex());

                    if (shouldAdd)
                    {
                        winningLineInfo.AddSymbolOfInterest(i, x);
                        winningLineInfo.SetWinningHydraSymbol(pSymbol);
                        pWinningSymbols.Add(pSymbol);
                    }
                }
            }

            winningLineInfo.winningSymbolCount = pWinningSymbols.Size();
            winningLineInfo.SetSymbolsInPayline(pWinningSymbols);
            winningLineInfo.SetUsesPayboxes(false);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pReelSet.AddWinningLine(winningLineInfo);
            }

            pBonusInfo.line = winningLineInfo;
        }

        /// <summary>
        /// Same scan, picking symbols flagged as bonus and leaving paybox use as it was.
        /// </summary>
        private void SetWinningLinesForFreeGamesBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            PhantomArrayList<HydraSymbol> winningSymbols = new PhantomArrayList<HydraSymbol>();
            HydraSymbol pSymbol = null;
            int setIDToUse = iSetIDToQuery;

            var winningLine = new WinningLineInfo();
            winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (int i = 0; i < pListReelSets.At(setIDToUse).GetNumberOfReels(); i++)
            {
                for (int x = 1; x < pListReelSets.At(setIDToUse).GetNumberOfVisibleRowsForReel(i) + 1; x++)
                {
                    pSymbol = pListReelSets.At(setIDToUse).GetHydraSymbolImage(i, x);

                    if (pSymbol.IsBonusSymbol())
                    {
                        winningLine.AddSymbolOfInterest(i, x);
                        winningLine.SetWinningHydraSymbol(pSymbol);
                        winningSymbols.Add(pSymbol);
                    }
                }
            }

            winningLine.winningSymbolCount = winningSymbols.Size();
            winningLine.SetSymbolsInPayline(winningSymbols);

            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets.At(setIDToUse).AddWinningLine(winningLine);
            }

            pBonusInfo.line = winningLine;
        }

        /// <summary>
        /// Dispatches on bonus id: 1 transition in, 3 retrigger, 2 transition out, 4 tally, 5 touch
        /// to start, 8 mini reels, 13 jackpot tower, 19 five of a kind. Id 0, the free spins, has
        /// no step here.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            // free games transition in
            if (GetCurrentBonusID() == 1)
            {
                InitFSTransIn();
            }
            else if (GetCurrentBonusID() == 3)
            {
                // free games retrigger
                InitFSRetrigger();
            }
            else if (GetCurrentBonusID() == 2)
            {
                // free games transition out
                InitFSTransOut();
            }
            else if (GetCurrentBonusID() == 4)
            {
                // free games tally bonus
                InitFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 5)
            {
                // free games touch to start
                InitTouchToStart();
            }
            else if (GetCurrentBonusID() == 8)
            {
                InitGameInGameReels();
            }
            else if (GetCurrentBonusID() == 13)
            {
                InitJackpotTower();
            }
            else if (GetCurrentBonusID() == 19)
            {
                InitFiveOfKind();
            }
        }

        /// <summary>
        /// Runs every frame for the current bonus; each round's Update calls CheckPayoutStatus when
        /// it is done.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            if (GetCurrentBonusID() == 1)
            {
                UpdateFSTransIn();
            }
            else if (GetCurrentBonusID() == 3)
            {
                UpdateFSRetrigger();
            }
            else if (GetCurrentBonusID() == 2)
            {
                UpdateFSTransOut();
            }
            else if (GetCurrentBonusID() == 4)
            {
                UpdateFSTallyBonus();
            }
            else if (GetCurrentBonusID() == 5)
            {
                UpdateTouchToStart();
            }
            else if (GetCurrentBonusID() == 8)
            {
                UpdateGameInGameReels();
            }
            else if (GetCurrentBonusID() == 13)
            {
                UpdateJackpotTower();
            }
            else if (GetCurrentBonusID() == 19)
            {
                UpdateFiveOfKind();
            }
        }

        /// <summary>
        /// Fades in at once, fades out after the animation length, and waits that long (1 ms under
        /// insta spins) before UpdateFiveOfKind finishes.
        /// </summary>
        private void InitFiveOfKind()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            float animDuration =
                pSprite_FiveOfAKind.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);

            assetMap_TF.pSample_QHR_5OAK.Play();
            pSprite_FiveOfAKind.QueueFade(fCurrTime, 0f, 1f, 1f);
            pSprite_FiveOfAKind.StartAnimation();
            pSprite_FiveOfAKind.QueueFade(fCurrTime + animDuration, 1f, 0f, 1f);

            // Wait to trigger update of bonus when animation is done
            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled ? 1f : animDuration));
        }

        private void UpdateFiveOfKind()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Layers 3 to 31 of each plate follow that plate's flag and layer 32 only on the free
        /// plate; sets 0 and 1 are made active, visible and broadcasting to match. Passing false,
        /// false hides both for full-screen rounds.
        /// </summary>
        private void ToggleMainAndFreeReelSetsAndFrames(bool bIsMainSetVisible, bool bIsFreeSetVisible)
        {
            for (int i = 3; i < 32; i++)
            {
                pSprite_BG_Background.GetAEComp().SetLayerDisabled(i, !bIsMainSetVisible);
                pSprite_FS_Background.GetAEComp().SetLayerDisabled(i, !bIsFreeSetVisible);
            }

            for (int i = 32; i < 33; i++)
            {
                pSprite_FS_Background.GetAEComp().SetLayerDisabled(i, !bIsFreeSetVisible);
            }

            pListReelSets.At(0).SetIsActive(bIsMainSetVisible);
            pListReelSets.At(0).SetIsVisible(bIsMainSetVisible);
            pListReelSets.At(0).SetDoBroadcastLineInfo(bIsMainSetVisible);

            pListReelSets.At(1).SetIsActive(bIsFreeSetVisible);
            pListReelSets.At(1).SetIsVisible(bIsFreeSetVisible);
            pListReelSets.At(1).SetDoBroadcastLineInfo(bIsFreeSetVisible);
        }

        /// <summary>
        /// Starts the transition sample with the loop 6500 ms later, plays the intro and hides the
        /// reel sets when it ends, then builds the ladder at level 0 and writes each level's prize,
        /// total bet times NUM_JACKPOT_TOWER_REWARD[i], into font layer i. Levels 0 to 3 use the
        /// bottom font and start with layers 9 to 12 disabled; levels 4 to 8 use the top font
        /// coloured pJackpotColors[i − 4].
        /// </summary>
        private void InitJackpotTower()
        {
            assetMap_TF.pSample_TF_JPTower_TransIn.Play();

            float delay = (bInstaSpinsEnabled) ? 5 : 6500 /* 6500ms */;
            iTimeIDs[17] = HydraTime.StartTimer(delay, false, iTimeIDs[17], assetMap_TF.pSample_TF_JPTower_Loop.Loop);

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            float animDuration = assetMap_TF.pAEComp_JackpotTowerIntro.GetAnimationDuration(-1, -1, -1);

            pSprite_JackpotTowerIntro.QueueFade(fCurrTime, 0, 1, 1);
            pSprite_JackpotTowerIntro.StartAnimation();
            pSprite_JackpotTowerIntro.QueueFade(fCurrTime + animDuration, 1, 0, 1);

            pSprite_Tower_Ladder.CreateFromAnimatingAEComposition(assetMap_TF.pAEComp_Ladder_Level[0]);
            pSprite_Tower_Ladder.StartAnimation();

            iTimeIDs[3] = HydraTime.StartTimer(
                (bInstaSpinsEnabled) ? 5 : animDuration, false, iTimeIDs[3], TurnOffAllReelSets);
            
            bShouldCollectAfterMove = false;
            iTwinFireBonusState = 14;
            iTowerMoveCount = 0;

            for (int i = 0; i < iMaxTowerLevel; i++)
            {
                string tempStr = HydraUtil.GetFormattedNumberStringFromPennies(
                    GetTotalBetAmount(true) * NUM_JACKPOT_TOWER_REWARD[i], true, m_iBetPerLine >= 100);

                PhantomSprite pSpriteFont;

                if (i < 4)
                {
                    // Level i font width comes from rect 57 − i, so level 0 uses rect 57 and level
                    // 8 uses rect 49.
                    pSpriteFont = PhantomSpriteFactory.CreateFontSprite(assetMap_TF.pFont_TowerBtm, _CENTER, 1, tempStr,
                        assetMap_TF.cl_TwinFire.GetRect(57 - i).w);
                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(9 + i, true);
                }
                else
                {
                    pSpriteFont = PhantomSpriteFactory.CreateFontSprite(assetMap_TF.pFont_TowerTop, _CENTER, 1, tempStr,
                        assetMap_TF.cl_TwinFire.GetRect(57 - i).w);

                    pSpriteFont.SetColor(pJackpotColors[i-4]);
                }

                pSprite_Tower_Ladder_Font.GetAEComp().ReplaceLayerWithPhantomSprite(i, pSpriteFont, false);
                pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(i, false);
            }

            // State 14 waits for the intro to finish.
            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animDuration);
        }

        /// <summary>
        /// Stepped when the dummy wait ends. 14 moves ladder and fonts in; 15 offers two flames and
        /// goes to 13 to wait for HandlePickemBonusSelected, which sets 16 (climb) or 17 (win). 16
        /// climbs one level per step until the moves run out, then offers another pick (15) or wins
        /// (17); 17 shows the win and sets the bonus amount; 18 clears the particle layers and ends
        /// the round.
        /// </summary>
        private void UpdateJackpotTower()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                float fCurrTime = PhantomUtil.PhantomGetTimeMS();
                float animTime = 1500 /* 1500ms */;
                float winnerTextAnimTime = assetMap_TF.pAEComp_WinnerBanner.GetAnimationDuration(-1, -1, -1);
                float delay = 500 /* 500ms */;

                if (iTwinFireBonusState == 14)
                {
                    // level 1 is for collect
                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(13, false);
                    // Fire particle layers 13 and 14 on, winner layer 15 off.
                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(14, false);
                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(15, true);

                    pSprite_Tower_Ladder_Font.SetMidPosition(_CENTER);
                    pSprite_Tower_Ladder_Font.QueueFade(fCurrTime, 0, 1, 1);
                    pSprite_Tower_Ladder_Font.QueueMove(fCurrTime, assetMap_TF.cl_TwinFire.GetNewRect(40).Center(), animTime);

                    pSprite_Tower_Ladder.SetMidPosition(_CENTER);
                    pSprite_Tower_Ladder.QueueFade(fCurrTime, 0, 1, 1);
                    pSprite_Tower_Ladder.QueueMove(fCurrTime, assetMap_TF.cl_TwinFire.GetNewRect(40).Center(), animTime);

                    iTwinFireBonusState = 15;
                    pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1f : animTime + delay);
                }
                else if (iTwinFireBonusState == 15)
                {
                    assetMap_TF.pSample_TF_JP_FlameReturn.Play();

                    pSprite_ChooseAFlame.SetFadeLevel(1);
                    pSprite_ChooseAFlame.StartAnimation();

                    // Create Flames
                    for (int i = 0; i < 2; i++)
                    {
                        // Flames sit on rects 59 and 60; flame i uses pAEComp_Ladder_Fireballs[i]
                        // as both overlay and reveal, with layers 4 and 0 off and 3 on until a
                        // pick.
                        HydraPickemObject pickem = new HydraPickemObject(assetMap_TF.cl_TwinFire.GetNewRect(59 + i), HandlePickemBonusSelected, 0, i);
                        pickem.InitializePickemObject();

                        assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(4, true);
                        assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(0, true);
                        assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(3, false);

                        pickem.AddOverlayAEComp(assetMap_TF.pAEComp_Ladder_Fireballs[i]);
                        pickem.AddRevealAEComp(assetMap_TF.pAEComp_Ladder_Fireballs[i]);

                        pickem.ActivateButtonVisually(fCurrTime);
                        pickem.SetButtonEnabled(true);

                        pickem.SetFadeInAndAnimateReveal(CustomFadeInAndRevealFunc);

                        pickEm_Flames.Add(pickem);
                    }

                    // State 13 has no branch here; the round waits for the pick callback.
                    iTwinFireBonusState = 13;

                    // choose a prize automatically
                    if (bInstaSpinsEnabled)
                    {
                        // Under insta spins flame 0 or 1 is picked at once; the int overload of
                        // Random.Range excludes its upper bound.
                        HandlePickemBonusSelected(Random.Range(0, 2), 0, 1f);
                    }
                }
                else if (iTwinFireBonusState == 16)
                {
                    // Proceed to the next level
                    assetMap_TF.pSample_TF_JP_LevelUp.Play();

                    // Ladder art and target rect use the level before the increment. Example: from
                    // level 2 it loads ladder 3 and moves to rect 42.
                    pSprite_Tower_Ladder.CreateFromAnimatingAEComposition(assetMap_TF.pAEComp_Ladder_Level[iTowerCurrentLevel + 1]);
                    pSprite_Tower_Ladder.StartAnimation();
                    pSprite_Tower_Ladder.QueueMove(fCurrTime, assetMap_TF.cl_TwinFire.GetNewRect(40 + iTowerCurrentLevel).Center(), animTime);

                    pSprite_Tower_Ladder_Font.StopAnimation();
                    pSprite_Tower_Ladder_Font.GetAEComp().ReplaceLayerWithPhantomSprite(
                        13, PhantomSpriteFactory.CreateParticleSprite(assetMap_TF.pParticles_LadderFireTop[iTowerCurrentLevel], default(PhantomPoint), 1, true, true));

                    pSprite_Tower_Ladder_Font.GetAEComp().ReplaceLayerWithPhantomSprite(
                        14, PhantomSpriteFactory.CreateParticleSprite(assetMap_TF.pParticles_LadderFireSide[iTowerCurrentLevel], default(PhantomPoint), 1, true, true));

                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(15, true);
                    pSprite_Tower_Ladder_Font.QueueMove(fCurrTime, assetMap_TF.cl_TwinFire.GetNewRect(40 + iTowerCurrentLevel).Center(), animTime);
                    pSprite_Tower_Ladder_Font.StartAnimation();

                    iTowerCurrentLevel++;

                    // reveal the next font
                    if (iTowerCurrentLevel < 6 && iTowerCurrentLevel > 1)
                    {
                        // Levels 2 to 5 enable bottom layers 9 to 12 in turn. Example: reaching
                        // level 2 enables layer 9.
                        pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(9 + (iTowerCurrentLevel - 2), false);
                    }

                    // Hide Up Arrow animation
                    pSprite_Tower_UpArrowFlash.SetFadeLevel(0);
                    pickEm_Flames.Clear();

                    // Example: a 2-move prize without collect from level 0 goes to level 1 with 1
                    // move left (stay in 16), then to level 2 with 0 left (back to 15 for another
                    // pick). Reaching level 9 forces 17 whatever moves remain.
                    if (iTowerCurrentLevel + 1 > iMaxTowerLevel)
                    {
                        iTwinFireBonusState = 17;
                    }
                    else if (--iTowerMoveCount <= 0)
                    {
                        iTwinFireBonusState = (bShouldCollectAfterMove) ? 17 : 15;
                    }
                    else
                    {
                        iTwinFireBonusState = 16;
                    }

                    pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animTime + delay);
                }
                else if (iTwinFireBonusState == 17)
                {
                    // Levels below 5 play the winner sample, higher ones the alarm bell.
                    if (iTowerCurrentLevel < 5)
                    {
                        assetMap_TF.pSample_TF_JP_Winner.Play();
                    }
                    else
                    {
                        // Play Alarm for higher jackpots
                        assetMap_TF.pSample_Set4_AlarmBell.Play();
                    }

                    pickEm_Flames.Clear();

                    // show winning font size
                    for (int i = 0; i < iMaxTowerLevel; i++)
                    {
                        // Only the won level's font layer, level − 1, stays enabled.
                        bool isAECompActive = (i == (iTowerCurrentLevel - 1)) ? false : true;
                        pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(i, isAECompActive);
                    }

                    // The winner banner replaces the level font after 500 ms, and the amount font
                    // returns once the banner animation ends.
                    iTimeIDs[4] = HydraTime.StartTimer(
                        (bInstaSpinsEnabled) ? 5 : delay, false, iTimeIDs[4], StartJackpotTowerWinnerAnimation);
                    iTimeIDs[5] = HydraTime.StartTimer(
                        (bInstaSpinsEnabled) ? 5 : delay + winnerTextAnimTime, false, iTimeIDs[5], EnableCreditFontAfterWinnerAnimation);

                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(15, false);
                    pSprite_Tower_Ladder_Font.GetAEComp().ReplaceLayerWithPhantomSprite(
                        15, PhantomSpriteFactory.CreateParticleSprite(assetMap_TF.pParticles_LadderFireWinner[iTowerCurrentLevel - 1], default(PhantomPoint), 1, true, true));

                    pSprite_Tower_Ladder_Font.StartAnimation();
                    pSprite_Tower_Ladder_Font.QueueFade(fCurrTime + delay + winnerTextAnimTime + animTime, 1, 0, 1);
                    pSprite_Tower_Ladder.QueueFade(fCurrTime + delay + winnerTextAnimTime + animTime, 1, 0, 1);
                    pSprite_Tower_Ladder.StopAnimation();

                    // Get the reward amount and put it in the win info:
                    m_i64BonusWinAmount = (mathModel as TwinFireHDMathModel).GetValueForPrizePicked() * GetTotalBetAmount(true);
                    // The win is the model's picked value times total bet, not read from the level
                    // shown; lJTBonusWinAmount keeps it for the tally plate.
                    lJTBonusWinAmount = m_i64BonusWinAmount;
                    iTwinFireBonusState = 18;

                    pSprite_DummyTimer.QueueDummyAction(fCurrTime + delay + winnerTextAnimTime, (bInstaSpinsEnabled) ? 1f : animTime + delay);
                }
                else if (iTwinFireBonusState == 18)
                {
                    // State 18 turns off the particle layers before handing back.
                    pSprite_Tower_Ladder_Font.StopAnimation();

                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(13, true);
                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(14, true);
                    pSprite_Tower_Ladder_Font.GetAEComp().SetLayerDisabled(15, true);

                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Puts the winner banner into the won level's font layer.
        /// </summary>
        private void StartJackpotTowerWinnerAnimation()
        {
            var pSprite_WinnerBanner = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_WinnerBanner, _CENTER, 1);

            pSprite_WinnerBanner.StartAnimation();
            pSprite_Tower_Ladder_Font.GetAEComp().ReplaceLayerWithPhantomSprite(iTowerCurrentLevel - 1, pSprite_WinnerBanner);
        }

        /// <summary>
        /// Redraws the won level's layer with the win amount, choosing the top font and colour for
        /// level index 4 and above as InitJackpotTower does.
        /// </summary>
        private void EnableCreditFontAfterWinnerAnimation()
        {
            PhantomSprite pTowerFont;
            int creditLayerIndex = iTowerCurrentLevel - 1;
            var pFont = (creditLayerIndex >= 4) ? assetMap_TF.pFont_TowerTop : assetMap_TF.pFont_TowerBtm;
            var credit = HydraUtil.GetFormattedNumberStringFromPennies(lJTBonusWinAmount, true, m_iBetPerLine >= 100);

            pTowerFont = PhantomSpriteFactory.CreateFontSprite(pFont, _CENTER, 1, 
                credit, assetMap_TF.cl_TwinFire.GetRect(57 - creditLayerIndex).w);

            if (creditLayerIndex >= 4)
            {
                pTowerFont.SetColor(pJackpotColors[creditLayerIndex-4]);
            }

            pSprite_Tower_Ladder_Font.GetAEComp().ReplaceLayerWithPhantomSprite(creditLayerIndex, pTowerFont, false);
        }

        /// <summary>
        /// The prize comes from pList_TowerPrizes[0].prizes[0] whichever flame was picked; iID only
        /// decides which flame shows the picked reveal. Zero moves goes straight to the win state.
        /// Both flames are disabled so a second touch has no effect, and the 4000 ms wait runs past
        /// the 1500 ms reveal timer.
        /// </summary>
        private void HandlePickemBonusSelected(int iID, int iValue, float fRevealDuration)
        {
            assetMap_TF.pSample_TF_JP_FlameTouch.Play();

            pSprite_ChooseAFlame.SetFadeLevel(0);
            pSprite_ChooseAFlame.StopAnimation();

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            PhantomPickemPrize tempPrize = pList_TowerPrizes[0].prizes[0];

            iLadderPickemIndex = iID;
            iTowerMoveCount = (int) tempPrize.iPrizeValue;
            iTwinFireBonusState = (iTowerMoveCount == 0) ? 17 : 16;
            bShouldCollectAfterMove = (tempPrize.iPrizeType == 0) ? false : true;

            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : 4000 /* 4000ms */);

            for (int i = 0; i < pickEm_Flames.Size(); i++)
            {
                HydraPickemObject tempPickem = pickEm_Flames.At(i);
                tempPickem.SetButtonEnabled(false);
            }

            PlayPickemRevealAnimation();
        }

        /// <summary>
        /// Shows the sprite at once and starts its animation; 1500 is the reveal length handed back
        /// to the pick object.
        /// </summary>
        private float CustomFadeInAndRevealFunc(float fStartTime, PhantomSprite pSprite)
        {
            pSprite.QueueFade(fStartTime, 0, 1, 0);
            pSprite.QueueStartAnimation(fStartTime);

            // 1500ms
            return 1500;
        }

        /// <summary>
        /// The chosen flame gets particles on layers 4 and 0 (red for flame 0, blue for flame 1)
        /// with layer 3 off; the other gets smoke on layer 4 with layers 0 and 3 off.
        /// RevealPickemPrize runs 1500 ms later.
        /// </summary>
        private void PlayPickemRevealAnimation()
        {
            for (int i = 0; i < pickEm_Flames.Size(); i++)
            {
                if (i == iLadderPickemIndex)
                {
                    // For the pickem that was selected ...

                    assetMap_TF.pAEComp_Ladder_Fireballs[i].ReplaceLayerWithPhantomSprite(
                        4, PhantomSpriteFactory.CreateParticleSprite((i == 0) ? assetMap_TF.pParticle_LadderBall_Red_A : assetMap_TF.pParticle_LadderBall_Blue_A,
                            default(PhantomPoint), 1, true, true));

                    assetMap_TF.pAEComp_Ladder_Fireballs[i].ReplaceLayerWithPhantomSprite(
                        0, PhantomSpriteFactory.CreateParticleSprite((i == 0) ? assetMap_TF.pParticle_LadderBall_Red_B : assetMap_TF.pParticle_LadderBall_Blue_B,
                            default(PhantomPoint), 1, true, true));

                    assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(4, false);
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(0, false);
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(3, true);
                }
                else
                {
                    // For the pickem that wasn't selected ...

                    assetMap_TF.pAEComp_Ladder_Fireballs[i].ReplaceLayerWithPhantomSprite(
                        4, PhantomSpriteFactory.CreateParticleSprite((i == 0) ? assetMap_TF.pParticle_LadderBall_Red_Smoke : assetMap_TF.pParticle_LadderBall_Blue_Smoke,
                            default(PhantomPoint), 1, true, true));

                    assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(4, false);
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(0, true);
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].SetLayerDisabled(3, true);
                }

                assetMap_TF.pAEComp_Ladder_Fireballs[i].StartAnimating();
            }

            // Reveal Prize logic is now in lists, so we just need to wait until fire animations are complete:
            iTimeIDs[19] = HydraTime.StartTimer(1500, false, iTimeIDs[19], RevealPickemPrize);
        }

        /// <summary>
        /// Takes prize pair 0 and removes it, so the next pick reads the following pair. Kills
        /// particles on layers 4, 0 and 3 of both flames, then gives the chosen flame its prize
        /// animation and the other the unpicked prize. The arrow flashes over the chosen flame only
        /// when the prize moves the tower.
        /// </summary>
        private void RevealPickemPrize()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            HydraPickemObject pPickem = null;

            PhantomPickemPrize unpickedPrize = pList_TowerPrizes[0].prizes[1];
            pList_TowerPrizes.RemoveAt(0);

            if (iTowerMoveCount > 0)
            {
                pSprite_Tower_UpArrowFlash.SetMidPosition(assetMap_TF.cl_TwinFire.GetMidPoint(59 + iLadderPickemIndex));
                pSprite_Tower_UpArrowFlash.QueueFade(fCurrTime, 0, 1, 1);
                pSprite_Tower_UpArrowFlash.StartAnimation();
            }

            for (int i = 0; i < pickEm_Flames.Size(); i++)
            {
                pPickem = pickEm_Flames.At(i);

                const int particleLayer = 4;
                const int particleLayer2 = 0;
                const int particleLayer3 = 3;

                // Kill Old Particles, if any
                if (assetMap_TF.pAEComp_Ladder_Fireballs[i].GetLayer(particleLayer).GetReplacementSprite() != null)
                {
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].GetLayer(particleLayer).GetReplacementSprite().KillParticles();
                }

                if (assetMap_TF.pAEComp_Ladder_Fireballs[i].GetLayer(particleLayer2).GetReplacementSprite() != null)
                {
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].GetLayer(particleLayer2).GetReplacementSprite().KillParticles();
                }

                if (assetMap_TF.pAEComp_Ladder_Fireballs[i].GetLayer(particleLayer3).GetReplacementSprite() != null)
                {
                    assetMap_TF.pAEComp_Ladder_Fireballs[i].GetLayer(particleLayer3).GetReplacementSprite().KillParticles();
                }

                if (i == iLadderPickemIndex)
                {
                    AnimatingAEComposition aecomp = GetTowerPrizeAEComp(iTowerMoveCount, bShouldCollectAfterMove).Clone();
                    // The cloned prize art has layer 17 disabled for an up-and-collect prize with
                    // moves, and layer 11 otherwise.
                    aecomp.SetLayerDisabled((bShouldCollectAfterMove && iTowerMoveCount > 0) ? 17 : 11, true);

                    pPickem.AddPrizeAnimation(aecomp);
                    pPickem.SetPrizeVisibility(1, 0);
                }
                else
                {
                    int numMoves = (int)unpickedPrize.iPrizeValue;
                    bool shouldCollect = (unpickedPrize.iPrizeType == 0) ? false : true;

                    pPickem.AddUnpickedAnimation(GetTowerPrizeAEComp(numMoves, shouldCollect));
                    pPickem.ShowUnpicked(fCurrTime);
                }
            }
        }

        /// <summary>
        /// Collect prizes index pAEComp_Tower_UpAndCollect by moves, so 0 is allowed; plain up
        /// prizes index pAEComp_Tower_Up by moves − 1 and need at least one move. Example: 3 moves
        /// without collect use Up[2].
        /// </summary>
        private AnimatingAEComposition GetTowerPrizeAEComp(int iMoves, bool bCollect)
        {
            AnimatingAEComposition pAECompPrize;

            if (bCollect)
            {
                pAECompPrize = assetMap_TF.pAEComp_Tower_UpAndCollect[iMoves];
            }
            else
            {
                pAECompPrize = assetMap_TF.pAEComp_Tower_Up[iMoves - 1];
            }

            return pAECompPrize;
        }

        /// <summary>
        /// Switches to the mini reel banner, rebuilds each bottom frame, records the trigger symbol
        /// of every reel r showing symbol 9 + r and takes the first such reel as iCurrentGiGReel.
        /// The main set stops being active and broadcasting but keeps rendering.
        /// </summary>
        private void InitGameInGameReels()
        {
            pInfoText_Base.SetEnabled(false);
            pInfoText_FreeSpin.SetEnabled(false);
            pInfoText_GiG.SetEnabled(true);

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            iTwinFireBonusState = 9;

            for (int i = 0; i < 5; i++)
            {
                pSprites_GiGReel_Bot[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_TF.pAEComp_GiGReel_Bot[i].Clone(), _CENTER, 0);

                int symbolRow = pListReelSets.At(GetAppropriateReelSetID()).GetSymbolRowOnReel(i, 9 + i);
                if (symbolRow != -1)
                {
                    if (iCurrentGiGReel == -1)
                    {
                        iCurrentGiGReel = i;
                    }

                    iGiGReel_Symbols[i] = pListReelSets.At(GetAppropriateReelSetID()).GetHydraSymbolImage(i, symbolRow);
                }
            }

            // Mute Base and Free reelsets, but still allow for rendering
            pListReelSets.At(GetAppropriateReelSetID()).SetIsActive(false);
            pListReelSets.At(GetAppropriateReelSetID()).SetDoBroadcastLineInfo(false);

            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : 100 /* 100ms */);
        }

        /// <summary>
        /// Stepped when the dummy wait ends: 9 raises the current mini reel, 10 activates and spins
        /// it, 11 pays its lines, 12 lowers it and moves to the next reel with a trigger symbol or
        /// ends the round. Each step queues the wait for the next.
        /// </summary>
        private void UpdateGameInGameReels()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                float fCurrTime = PhantomUtil.PhantomGetTimeMS();
                float animTime = 1000 /* 1000ms */;
                float creditFontSoundDuration = assetMap_TF.pSample_TF_HS_CreditRollupFixed.GetSampleLength();
                // After Winning line info shows, wait Duration + delay
                float delay = 200 /* 200ms */;

                // Move the Active GiG Reel up and start the logo animation
                if (iTwinFireBonusState == 9)
                {
                    AnimateGiGReelUp(iCurrentGiGReel, true, animTime);

                    // The trigger symbol hides 10 ms in, and the logo starts when the raise ends;
                    // the wait covers raise, delay and the logo length held in durrrr.
                    iTimeIDs[6] = HydraTime.StartTimer(10, false, iTimeIDs[6], HideSymbolsDuringGiGAnimations);
                    iTimeIDs[7] = HydraTime.StartTimer((bInstaSpinsEnabled) ? 5 : animTime, false, iTimeIDs[7], StartGiGReelLogoAnimation);
                    float durrrr = pSprites_GiGReel_Logo[iCurrentGiGReel].GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);

                    iTwinFireBonusState = 10;

                    pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animTime + delay + durrrr);
                }
                else if (iTwinFireBonusState == 10)
                {
                    // If play is paused between free spins, the state stays 10 and no wait is
                    // queued, so the next update runs this step again.
                    pListReelSets.At(2 + iCurrentGiGReel).SetIsActive(true);
                    pListReelSets.At(2 + iCurrentGiGReel).SetIsVisible(true);
                    pListReelSets.At(2 + iCurrentGiGReel).SetDoBroadcastLineInfo(true);

                    // hide the preset symbols
                    for (int x = 0; x < iGiGReel_Preset_Symbols_Count[iCurrentGiGReel]; x++)
                    {
                        // Bottom frame layers from 9 show the preset symbols; reel 1 has 8, so it
                        // hides layers 9 to 16.
                        pSprites_GiGReel_Bot[iCurrentGiGReel].GetAEComp().SetLayerDisabled(x + 9, true);
                    }

                    // reset highest symbol
                    iNumOfGiGHighestSymbol = 0;

                    // Spin and stop the GiG Reel
                    if (!IsPausedBetweenFreeSpins())
                    {
                        // A mini set marked as cheating gets its frame sequence adjusted first:
                        // the interrupt type is the set id, and the adjusted frames are
                        // interpreted before SpinActiveReels.
                        if (pListReelSets.At(2 + iCurrentGiGReel).GetIsCheating())
                        {
                            // get the cheat up before spin to force matching presets
                            InterruptData cheatData = new InterruptData();
                            cheatData.type = 2 + iCurrentGiGReel;

                            (Interpreter as ContractedSlotGameInterpreter).InitializeFrameSequenceModification(
                                cheatData, mathModel);

                            List<Frame> adjustedFrames = (Interpreter as ContractedSlotGameInterpreter).ModifyFrameSequenceForSpin(
                                cheatData, mathModel);

                            InterpreterSpinData spinData = null;
                            InterpretFrames(adjustedFrames, spinData);

                            (Interpreter as ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(
                                cheatData, mathModel);
                        }

                        SpinActiveReels();

                        iTwinFireBonusState = 11;
                        pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1f : 2000 /* 2000ms */);
                    }
                }
                else if (iTwinFireBonusState == 11)
                {
                    // Pays the mini set's lines and sums their credits scaled by total bet with
                    // feature over total bet without. Example: 40 credits with totals 50 and 25
                    // add 40 × 2 = 80.
                    int setToUse = 2 + iCurrentGiGReel;
                    HydraReelSet pReelSettt = pListReelSets.At(setToUse);

                    pReelSettt.DoPaylinePayouts();
                    PhantomArrayList<WinningLineInfo> pList_WinningLines = pReelSettt.GetDummyPaylines(
                        GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);

                    long currentBonusReelWin = 0;

                    foreach (WinningLineInfo line in pList_WinningLines)
                    {
                        // fix bug where winning credits are represented as denom bets, should be total bets along paylines
                        currentBonusReelWin += line.creditsWon * (GetTotalBetAmount(true) / GetTotalBetAmount(false));
                    }

                    // if a winning line occurs, animate
                    if (currentBonusReelWin > 0)
                    {
                        assetMap_TF.pSample_TF_HS_CreditRollupFixed.Play();

                        // the total amount to win for the round
                        m_i64BonusWinAmount += currentBonusReelWin;

                        // The counter runs for the rollup sample length minus 1500 ms; the win bar
                        // sits on rect 27 for reels 0 to 2 and rect 19 for reels 3 and 4, and
                        // fades out when the sample ends.
                        pGiG_Accumulator.Add(currentBonusReelWin, creditFontSoundDuration - 1500, fCurrTime);

                        int banner = (iCurrentGiGReel < 3) ? 27 : 19;

                        pSprite_GiG_WinBar.SetMidPosition(assetMap_TF.cl_TwinFire.GetNewRect(banner).Center());
                        pSprite_GiG_WinBar.QueueFade(fCurrTime, 0, 1, 1);
                        pSprite_GiG_WinBar.QueueFade(fCurrTime + creditFontSoundDuration, 1, 0, 1);

                        pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : creditFontSoundDuration);
                    }
                    else
                    {
                        pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : delay);
                    }

                    iTwinFireBonusState = 12;
                }
                else if (iTwinFireBonusState == 12)
                {
                    // Animate the GiG Reel Back Down                    
                    AnimateGiGReelUp(iCurrentGiGReel, false, animTime);
                    // Captured here because UseMiniGiGSymbols runs after iCurrentGiGReel has
                    // advanced.
                    iMiniGiGReelIndex = iCurrentGiGReel;

                    iTimeIDs[18] = HydraTime.StartTimer(
                        (bInstaSpinsEnabled) ? 5 : animTime + delay / 2.0f, false, iTimeIDs[18], UseMiniGiGSymbols);
                    pGiG_Accumulator.Reset();

                    // Prepare the next GiG Reel for Active Play
                    do
                    {
                        // Skips reels without a trigger symbol. Past reel 4 it stops the loop,
                        // plays the outro (or the lead in, followed by free spin music, during
                        // free spins), reactivates the main set and schedules EndGiGReelBonus
                        // after that sample.
                        iCurrentGiGReel++;

                        // Last GIG Reel Stopped
                        if (iCurrentGiGReel >= 5)
                        {
                            assetMap_TF.pSample_TF_HS_Loop.Stop();

                            if (!IsDoingFreeSpins)
                            {
                                assetMap_TF.pSample_TF_HS_Outro.Play();
                                animTime = assetMap_TF.pSample_TF_HS_Outro.GetSampleLength();
                            }
                            else
                            {
                                assetMap_TF.pSample_TF_FG_LeadIn.Play();
                                animTime = assetMap_TF.pSample_TF_FG_LeadIn.GetSampleLength();

                                iTimeIDs[8] = HydraTime.StartTimer(
                                    (bInstaSpinsEnabled) ? 5 : assetMap_TF.pSample_TF_FG_LeadIn.GetSampleLength(), false, iTimeIDs[8],
                                    pSlotCelebrationManager.StartFreeSpinMusic);
                            }

                            pListReelSets.At(GetAppropriateReelSetID()).SetIsActive(true);
                            pListReelSets.At(GetAppropriateReelSetID()).SetDoBroadcastLineInfo(true);

                            iTimeIDs[9] = HydraTime.StartTimer(
                                (bInstaSpinsEnabled) ? 5 : animTime, false, iTimeIDs[9], EndGiGReelBonus);
                            break;
                        }
                    }
                    while (pListReelSets.At(GetAppropriateReelSetID()).GetSymbolRowOnReel(iCurrentGiGReel, 9 + iCurrentGiGReel) == -1);

                    iTwinFireBonusState = 9;
                    pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animTime + delay);
                }
            }
        }

        /// <summary>
        /// Once a reel is back down, swaps its frames for small versions at the same spots: top
        /// becomes the mini reel composition with layers 0 to 6 off, bottom the mini bottom, and
        /// logo an empty sprite. Each old midpoint is read before its field is reassigned.
        /// </summary>
        private void UseMiniGiGSymbols()
        {
            pSprites_GiGReel_Top[iMiniGiGReelIndex].ClearActionsQueue();
            pSprites_GiGReel_Bot[iMiniGiGReelIndex].ClearActionsQueue();
            pSprites_GiGReel_Logo[iMiniGiGReelIndex].ClearActionsQueue();

            pSprites_GiGReel_Top[iMiniGiGReelIndex].SetScale(1f);
            pSprites_GiGReel_Bot[iMiniGiGReelIndex].SetScale(1f);
            pSprites_GiGReel_Logo[iMiniGiGReelIndex].SetScale(1);

            AnimatingAEComposition aecomp = assetMap_TF.pAEComps_MiniGiGReels[iMiniGiGReelIndex].Clone();
            for (int i = 0; i < 7; i++)
            {
                aecomp.SetLayerDisabled(i, true);
            }

            pSprites_GiGReel_Top[iMiniGiGReelIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecomp, pSprites_GiGReel_Top[iMiniGiGReelIndex].GetMidPosition(), 1);

            pSprites_GiGReel_Bot[iMiniGiGReelIndex] = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_GiGReel_Bot_Mini[iMiniGiGReelIndex], pSprites_GiGReel_Bot[iMiniGiGReelIndex].GetMidPosition(), 1);

            pSprites_GiGReel_Logo[iMiniGiGReelIndex] = new PhantomSprite();
        }

        /// <summary>
        /// Restores the base or free spin banner to match the mode and hands back.
        /// </summary>
        private void EndGiGReelBonus()
        {
            pInfoText_Base.SetEnabled(!IsDoingFreeSpins);
            pInfoText_FreeSpin.SetEnabled(IsDoingFreeSpins);
            pInfoText_GiG.SetEnabled(false);

            CheckPayoutStatus();
        }

        /// <summary>
        /// Hides the main reel symbol under the raised mini reel.
        /// </summary>
        private void HideSymbolsDuringGiGAnimations()
        {
            iGiGReel_Symbols[iCurrentGiGReel].SetVisibility(false);
        }

        /// <summary>
        /// Plays the reel's voice sample and logo, then queues six instant fades 200 ms apart
        /// flipping the payline sprite 1 to 0, 0 to 1 and so on, three pulses that end at 1.
        /// </summary>
        private void StartGiGReelLogoAnimation()
        {
            assetMap_TF.pSamples_TF_HS_Vox[iCurrentGiGReel].Play();
            pSprites_GiGReel_Logo[iCurrentGiGReel].StartAnimation();
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            
            bool change = true;
            for (int i = 0, pulses = 3 * 2; i < pulses; i++)
            {
                pSprites_GiGReel_Payline[iCurrentGiGReel].QueueFade(fCurrTime, change ? 1 : 0, change ? 0 : 1, 0);
                fCurrTime += _BLINK_PAUSE;

                change = !change;
            }
        }

        /**
         * @brief Main GiG Reels Animator
         * @param int The Reel ID to animate
         * @param bool If the Reel will animate up or down
         * @param float The duration of the animation
         *
         */

        private void AnimateGiGReelUp(int iReelID, bool isUp, float fDuration)
        {
            // Raising fades the blackout in, moves the pay table from its Begin rect to its End
            // rect, and grows and moves the frames from 0.33 at the trigger symbol to full size at
            // iGiGReelCoords_End; lowering runs each in reverse, plays a click and deactivates the
            // mini set. The ReelsetMover moves the three mini reels between rects 31 to 33 placed
            // around the trigger symbol and rects 22 to 24 (reels 0 to 2) or 13 to 15 (reels 3 and
            // 4).
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            
            float fScale = 0.33f;
            // The pay table fades in at the start when raising, and fades out only after the move
            // when lowering.
            var delay = isUp ? fCurrTime : fCurrTime + fDuration;

            var fade1 = isUp ? 0 : 1;
            var fade2 = isUp ? 1 : 0;

            pSprite_GiG_BlackOut.QueueFade(fCurrTime, fade1, fade2, fDuration);

            int begin_PaytableID = isUp ? iGiGPayCoords_Begin[iReelID] : iGiGPayCoords_End[iReelID];
            int end_PaytableID = isUp ? iGiGPayCoords_End[iReelID] : iGiGPayCoords_Begin[iReelID];

            pSprite_GiG_Pays = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComps_GiGPays[iReelID], assetMap_TF.cl_TwinFire.GetNewRect(begin_PaytableID).Center(), fade1);

            ReplaceGiGPayCreditLayers(pSprite_GiG_Pays.GetAEComp(), iReelID, true);
            pSprite_GiG_Pays.QueueFade(delay, fade1, fade2, 1);
            pSprite_GiG_Pays.QueueMove(fCurrTime, assetMap_TF.cl_TwinFire.GetNewRect(begin_PaytableID).Center(), assetMap_TF.cl_TwinFire.GetNewRect(end_PaytableID).Center(), fDuration);

            PhantomPoint beginPoint = (isUp) 
                                    ? iGiGReel_Symbols[iReelID].GetMidPosition() 
                                    : assetMap_TF.cl_TwinFire.GetNewRect(iGiGReelCoords_End[iReelID]).Center();

            PhantomPoint endPoint = isUp 
                                    ? assetMap_TF.cl_TwinFire.GetNewRect(iGiGReelCoords_End[iReelID]).Center() 
                                    : iGiGReel_Symbols[iReelID].GetMidPosition();

            var fromScale = isUp ? fScale : 1f;
            var toScale = isUp ? 1f : fScale;

            pSprites_GiGReel_Top[iReelID].QueueScale(fCurrTime, fromScale, toScale, fDuration);
            pSprites_GiGReel_Bot[iReelID].QueueScale(fCurrTime, fromScale, toScale, fDuration);
            pSprites_GiGReel_Logo[iReelID].QueueScale(fCurrTime, fromScale, toScale, fDuration);
            pSprites_GiGReel_Payline[iReelID].QueueScale(fCurrTime, fromScale, toScale, fDuration);

            pSprites_GiGReel_Top[iReelID].QueueMove(fCurrTime, beginPoint, endPoint, fDuration);
            pSprites_GiGReel_Bot[iReelID].QueueMove(fCurrTime, beginPoint, endPoint, fDuration);
            pSprites_GiGReel_Logo[iReelID].QueueMove(fCurrTime, beginPoint, endPoint, fDuration);
            pSprites_GiGReel_Payline[iReelID].QueueMove(fCurrTime, beginPoint, endPoint, fDuration);

            pSprites_GiGReel_Top[iReelID].QueueFade(fCurrTime, 1f, 1f);
            pSprites_GiGReel_Bot[iReelID].QueueFade(fCurrTime, 1f, 1f);
            pSprites_GiGReel_Logo[iReelID].QueueFade(fCurrTime, 1f, 1f);

            pSprites_GiGReel_Payline[iReelID].QueueFade(fCurrTime, isUp ? 1 : 0, fDuration);

            // Get the coordinates of the GiG Symbol
            List<PhantomRect> rect_1 = new List<PhantomRect>();
            List<PhantomRect> rect_2 = new List<PhantomRect>();
            int paytableID = (iReelID < 3) ? 22 : 13;

            for (int i = 0; i < 3; i++)
            {
                var pRect = assetMap_TF.cl_TwinFire.GetRect(paytableID + i);
                var pRect2 = assetMap_TF.cl_TwinFire.GetRect(31 + i);

                // Rects 31 to 33 are placed relative to the screen centre 0.5, so subtracting 0.5
                // and adding the symbol midpoint centres them on the symbol. Example: x 0.45 with
                // the symbol at 0.2 gives 0.15.
                pRect2.y = pRect2.y - 0.5f + iGiGReel_Symbols[iReelID].GetMidPosition().y;
                pRect2.x = pRect2.x - 0.5f + iGiGReel_Symbols[iReelID].GetMidPosition().x;

                if (isUp)
                {
                    rect_1.Add(pRect2);
                    rect_2.Add(pRect);
                }
                else
                {
                    rect_1.Add(pRect);
                    rect_2.Add(pRect2);
                }
            }

            var m = new ReelsetMover(pListReelSets.At(2 + iReelID), rect_1, rect_2);
            reelsetMoverList.AddMover(m);
            m.Start(PhantomUtil.PhantomGetTimeMS(), fDuration);

            if (isUp)
            {
                assetMap_TF.pSample_TF_HS_PaytableUp.Play();
            }
            else
            {
                assetMap_TF.pSample_TF_Click.Play();

                pListReelSets.At(2 + iReelID).SetIsActive(false);
                pListReelSets.At(2 + iReelID).SetDoBroadcastLineInfo(false);
            }

            // Scales the mini set's symbols in step with the frames through UpdateControlSprite.
            pControlSprites[iReelID].QueueScale(fCurrTime, fromScale, toScale, fDuration);
        }

        /// <summary>
        /// Writes NUM_GIG_PAY_CREDIT_COUNT[r] amounts into layers counting down from
        /// REPLACEMENT_BEGIN[r]. Example: reel 0 fills layers 40 down to 34 with total bet times 1,
        /// 2, 3, 4, 5, 6 and 10. The last slot uses the top font, rect 29 width and the last
        /// jackpot colour; with bShowActualPayout false the text is the multiplier times 50.
        /// </summary>
        private void ReplaceGiGPayCreditLayers(AnimatingAEComposition aecomp, int iReelID, bool bShowActualPayout)
        {
            int[] REPLACEMENT_BEGIN = {40, 40, 37, 37, 37};

            for (int i = 0; i < NUM_GIG_PAY_CREDIT_COUNT[iReelID]; i++)
            {
                bool isJackpotRewardSlot = i == (NUM_GIG_PAY_CREDIT_COUNT[iReelID] - 1);
                string str = HydraUtil.GetFormattedNumberStringFromPennies(GetTotalBetAmount(true) * pGiGReelsAwards[iReelID][i], true, m_iBetPerLine >= 100);
                string strToShow = (bShowActualPayout) ? str : (pGiGReelsAwards[iReelID][i] * 50).ToString();

                PhantomFont font = i == NUM_GIG_PAY_CREDIT_COUNT[iReelID] - 1 ? assetMap_TF.pFont_TowerTop : assetMap_TF.pFont_GiGHelp;
                PhantomSprite pSpriteFont = PhantomSpriteFactory.CreateFontSprite(font, _CENTER, 1, strToShow,
                    assetMap_TF.cl_TwinFire.GetRect(isJackpotRewardSlot ? 29 : 30).w);

                if (isJackpotRewardSlot)
                {
                    pSpriteFont.SetColor(pJackpotColors[pJackpotColors.Length-1]);
                }

                aecomp.ReplaceLayerWithPhantomSprite(REPLACEMENT_BEGIN[iReelID] - i, pSpriteFont);
            }
        }

        /// <summary>
        /// Plays the free games intro and hides the reel sets when it ends, then shows the free
        /// spin intro with the tally font for 3000 ms; the font shows 5 times total bet. Wait loop
        /// music starts at 6517 ms, and the bonus waits intro length plus 3000 ms. Example: a 4000
        /// ms intro ends the wait at 7000 ms.
        /// </summary>
        private void InitFSTransIn()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();

            float listSpinsDelayTimeBeforeWaitLoop = 6517 /* ms */;
            float animDuration = assetMap_TF.pAEComp_FreeGamesIntro.GetAnimationDuration(-1, -1, -1);
            float animDuration2 = 3000; /* 3000ms */

            float totalAnimDura = animDuration + animDuration2;

            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : totalAnimDura);
            assetMap_TF.pSample_TF_FG_TransIn.Play();
            iTimeIDs[10] = HydraTime.StartTimer((bInstaSpinsEnabled) ? 5 : listSpinsDelayTimeBeforeWaitLoop, false, iTimeIDs[10], PlayFreeSpinWaitLoopMusic);

            pSprite_FreeGamesIntro.QueueFade(fCurrTime, 0, 1, 1);
            pSprite_FreeGamesIntro.QueueStartAnimation(fCurrTime);

            fCurrTime += animDuration;

            pSprite_FreeGamesIntro.QueueFade(fCurrTime, 1, 0, 1);
            // fCurrTime has already been moved on, so this stop lands at twice the intro length
            // from the start.
            pSprite_FreeGamesIntro.QueueStopAnimation(fCurrTime + animDuration);

            iTimeIDs[3] = HydraTime.StartTimer((bInstaSpinsEnabled) ? 5 : animDuration, false, iTimeIDs[3], TurnOffAllReelSets);

            pSprite_FS_Intro.QueueFade(fCurrTime, 0, 1, 1);
            pSprite_FS_Intro.QueueStartAnimation(fCurrTime);
            pSprite_FS_Intro.QueueFade(fCurrTime + animDuration2, 1, 0, 1);

            pSprite_Bonus_TallyFont.QueueFade(fCurrTime, 0, 1, 1);
            pSprite_Bonus_TallyFont.SetMidPosition(_CENTER);
            pSprite_Bonus_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(5 * GetTotalBetAmount(true), true, m_iBetPerLine >= 100));
            pSprite_Bonus_TallyFont.QueueFade(fCurrTime + animDuration2, 1, 0, 1);
        }

        private void PlayFreeSpinWaitLoopMusic()
        {
            assetMap_TF.pSample_TF_FG_WaitLoop.Loop();
        }

        /// <summary>
        /// Disables all three banners and hides both main reel sets and their plate layers.
        /// </summary>
        private void TurnOffAllReelSets()
        {
            pInfoText_Base.SetEnabled(false);
            pInfoText_FreeSpin.SetEnabled(false);
            pInfoText_GiG.SetEnabled(false);

            ToggleMainAndFreeReelSetsAndFrames(false, false);
        }

        private void UpdateFSTransIn()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// State 6 waits for a touch.
        /// </summary>
        private void InitTouchToStart()
        {
            pSprite_TouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_TF.pAEComp_TouchToStart_Loop, _CENTER, 1);

            pSprite_TouchToStart.StartAnimation();
            iTwinFireBonusState = 6;
        }

        /// <summary>
        /// State 6 waits for a mouse button release (or moves on at once under insta spins), plays
        /// the out animation and starts free spin music after 1500 ms. State 7 waits for the out
        /// animation, stops the wait loop and its pending start timer in slot 10 in case the touch
        /// came before 6517 ms, switches to the free spin reels and banner, and hands back.
        /// </summary>
        private void UpdateTouchToStart()
        {
            if (iTwinFireBonusState == 6)
            {
                // Wait until user touches 
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    assetMap_TF.pSample_TF_FG_Touch.Play();

                    iTimeIDs[8] = HydraTime.StartTimer(
                        (bInstaSpinsEnabled) ? 5 : 1500, false, iTimeIDs[8], pSlotCelebrationManager.StartFreeSpinMusic);
                    pSprite_TouchToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_TouchToStart_Out, _CENTER, 1);

                    float fCurrTime = PhantomUtil.PhantomGetTimeMS();
                    float animDuration = pSprite_TouchToStart.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1);

                    pSprite_TouchToStart.StartAnimation();
                    pSprite_TouchToStart.QueueFade(fCurrTime + animDuration, 1, 0, 1);

                    pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animDuration);

                    iTwinFireBonusState = 7;
                }
            }
            // Kill the dummy timer that is waiting the idle loop of touch to start to cycle
            else if (iTwinFireBonusState == 7) // kill delay
            {
                if (pSprite_DummyTimer.ActionsComplete())
                {
                    assetMap_TF.pSample_TF_FG_WaitLoop.Stop();

                    HydraTime.StopTimer(iTimeIDs[10]);
                    ActivateFreeSpinReel();

                    pInfoText_Base.SetEnabled(false);
                    pInfoText_FreeSpin.SetEnabled(true);
                    pInfoText_GiG.SetEnabled(false);

                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Adds 12 spins at once, then shows the retrigger art for the longer of its animation and
        /// the alarm bell sample.
        /// </summary>
        private void InitFSRetrigger()
        {
            AdjustNumberOfFreeSpins(GetNumberOfRetriggerSpinsAwarded(), true);

            assetMap_TF.pSample_Set4_AlarmBell.Play();

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            float animDuration = UnityEngine.Mathf.Max(
                pSprite_Retrigger.GetAnimatingComposition().GetAnimationDuration(-1, -1, -1),
                assetMap_TF.pSample_Set4_AlarmBell.GetSampleLength());

            pSprite_Retrigger.QueueFade(fCurrTime, 0, 1, 1);
            pSprite_Retrigger.StartAnimation();
            pSprite_Retrigger.QueueFade(fCurrTime + animDuration, 1, 0, 1);

            // Create a dummy action for idle
            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animDuration);
        }

        private void UpdateFSRetrigger()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Timings: intro at 0, loop after a quarter of the intro composition length, outro 1630 ms
        /// after that, end 3830 ms later. Example: a 4000 ms intro gives 1000, 2630 and a total
        /// wait of 6460 ms. Free spins play their transition out; otherwise the tower loop stops
        /// and its transition out plays.
        /// </summary>
        private void InitFSTallyBonus()
        {
            float f_fadeOutTime = 0.25f;

            ResetGiGReelAnim();

            // Set free spin tally bonus fade in out effect
            (pSlotCelebrationManager as TwinFireHDCelebrations).StopQHWinnerAnimation();
            pSlotCelebrationManager.StopFreeSpinMusic(1000 / 2);

            if (IsDoingFreeSpins)
            {
                assetMap_TF.pSample_TF_FG_TransOut.Play();
            }
            else
            {
                assetMap_TF.pSample_TF_JPTower_Loop.Stop();
                assetMap_TF.pSample_TF_JPTower_TransOut.Play();
            }

            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            float animDuration = assetMap_TF.pAEComp_Congrats_In.GetAnimationDuration(-1, -1, -1) * f_fadeOutTime;
            float animDuration2 = 1630 /* 1630ms */;
            float animDuration3 = 3830 /* 3830ms */;

            iTimeIDs[11] = HydraTime.StartTimer(0, false, iTimeIDs[11], PlayCongratsPlateIntro);
            iTimeIDs[12] = HydraTime.StartTimer((bInstaSpinsEnabled) ? 5 : animDuration, false, iTimeIDs[12], PlayCongratsPlateLoop);
            iTimeIDs[13] = HydraTime.StartTimer((bInstaSpinsEnabled) ? 5 : animDuration + animDuration2, false, iTimeIDs[13], PlayCongratsPlateOutro);

            TurnOffAllReelSets();

            pSprite_CongratsIn.QueueFade(fCurrTime + animDuration + animDuration2 + animDuration3, 1, 0, 1);
            pSprite_Congrats.QueueFade(fCurrTime + animDuration + animDuration2 + animDuration3, 1, 0, 1);

            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled)
                ? 1 : animDuration + animDuration2 + animDuration3);
        }

        /// <summary>
        /// Writes the win into layer 48 of the intro composition before building the sprite from
        /// it.
        /// </summary>
        private void PlayCongratsPlateIntro()
        {
            ReplaceCongratulationLayerWithFont(assetMap_TF.pAEComp_Congrats_In, 48);

            pSprite_CongratsIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_Congrats_In, _CENTER, 1);
            pSprite_CongratsIn.StartAnimation();
        }

        private void PlayCongratsPlateLoop()
        {
            ReplaceCongratulationLayerWithFont(assetMap_TF.pAEComp_Congrats_Loop, 43);

            pSprite_Congrats = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_TF.pAEComp_Congrats_Loop, _CENTER, 0);
            pSprite_Congrats.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0, 1, 860 /* 860ms */);
            pSprite_Congrats.StartAnimation();
        }

        /// <summary>
        /// Hides the tally font and fades the loop out over 830 ms, starting 3000 ms from now.
        /// </summary>
        private void PlayCongratsPlateOutro()
        {
            pSprite_Bonus_TallyFont.SetFadeLevel(0);
            pSprite_Congrats.QueueFade(PhantomUtil.PhantomGetTimeMS() + 3000 /* 3000ms */, 1, 0, 830 /* 830ms */);
        }

        /// <summary>
        /// Free spins show m_i64FreeSpinWinAmount; otherwise the tower win is shown. Width comes
        /// from rect 58.
        /// </summary>
        private void ReplaceCongratulationLayerWithFont(AnimatingAEComposition aecomp, int layer)
        {
            long tempBonusWinAmount = (IsDoingFreeSpins) ? m_i64FreeSpinWinAmount : lJTBonusWinAmount;
            string tempStr = HydraUtil.GetFormattedNumberStringFromPennies(tempBonusWinAmount, true, m_iBetPerLine >= 100);

            PhantomSprite pSpriteFont = PhantomSpriteFactory.CreateFontSprite(assetMap_TF.pFont_Tally, _CENTER, 1, tempStr, assetMap_TF.cl_TwinFire.GetRect(58).w);
            aecomp.ReplaceLayerWithPhantomSprite(layer, pSpriteFont, false);
        }

        private void UpdateFSTallyBonus()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Waits 50 ms before UpdateFSTransOut restores the base game.
        /// </summary>
        private void InitFSTransOut()
        {
            float fCurrTime = PhantomUtil.PhantomGetTimeMS();
            float animDuration3 = 50 /* 50ms */;

            pSprite_DummyTimer.QueueDummyAction(fCurrTime, (bInstaSpinsEnabled) ? 1 : animDuration3);
        }

        /// <summary>
        /// Restores the base banner, then the base plate and set 0 through CalibrateNormalSpins,
        /// before handing back.
        /// </summary>
        private void UpdateFSTransOut()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                pInfoText_Base.SetEnabled(true);
                pInfoText_FreeSpin.SetEnabled(false);
                pInfoText_GiG.SetEnabled(false);

                CalibrateNormalSpins();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Sums matches on the reels before iReelID in the current set. Example: iReelID 3 sums
        /// reels 0, 1 and 2.
        /// </summary>
        private int GetNumberOfSymbolsOnReels(int iReelID, int symbolType)
        {
            // Cumulative logic for iterating the number of symbols over all reels up until iReelID, 
            // then the logic computes the symbols on our reel and calls GetNumberOfSymbolsOnReel

            int val = 0;

            for (int i = 0; i < iReelID; i++)
            {
                if (GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, symbolType) > 0)
                {
                    val += GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), i, symbolType);
                }
            }

            return val;
        }

        /// <summary>
        /// Set 1 during free spins, set 0 otherwise.
        /// </summary>
        private int GetAppropriateReelSetID()
        {
            return (IsDoingFreeSpins) ? 1 : 0;
        }

        /// <summary>
        /// Shows the base plate and set 0, hides set 1, then ends set 1's payline cycle.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            FadeBackToBaseReelPlate(1);
            ToggleMainAndFreeReelSetsAndFrames(true, false);

            // Reset reel set 1 with standard payline shapes
			pListReelSets.At(1).EndPaylineCycle();
        }

        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
        }

        /// <summary>
        /// Shows the free plate and set 1 with a random reel layout.
        /// </summary>
        private void ActivateFreeSpinReel()
        {
            FadeToFreeSpinReelPlate(1);
            ToggleMainAndFreeReelSetsAndFrames(false, true);
            pListReelSets.At(1).RandomizeReels();
        }

        /// <summary>
        /// Switches plates by setting fade levels directly.
        /// </summary>
        public override void FadeToFreeSpinReelPlate(float fDuration)
        {
            pSprite_BG_Background.SetFadeLevel(0);
            pSprite_FS_Background.SetFadeLevel(1);
        }

        public override void FadeBackToBaseReelPlate(float fDuration)
        {
            pSprite_BG_Background.SetFadeLevel(1);
            pSprite_FS_Background.SetFadeLevel(0);
        }

        /// <summary>
        /// Both plates are drawn; fade level decides which one shows.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            pSprite_BG_Background.Draw();
            pSprite_FS_Background.Draw();
        }

        /// <summary>
        /// Banners are hidden while paycharts are open. Only sets 0 and 1 draw here; the mini sets
        /// draw in RenderGameOverlay.
        /// </summary>
        public override void RenderSymbolsLayer()
        {
            if (m_eRenderState != RenderStates.SHOWING_PAYCHARTS)
            {
                pInfoText_Base.Draw();
                pInfoText_FreeSpin.Draw();
                pInfoText_GiG.Draw();
            }

            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (i == 0 || i == 1)
                {
                    pListReelSets.At(i).Render();
                }
            }
        }

        /// <summary>
        /// Draw order: blackout, then for each mini reel its bottom frame, reel set, top frame,
        /// logo and payline, then pay table, win bar, tower, flames and arrow, and last the
        /// full-screen bonus plates on top.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            /*
             * Instant Win render
             */
            pSprite_GiG_BlackOut.Draw();

            for (int i = 0; i < 5; i++)
            {
                pSprites_GiGReel_Bot[i].Draw();
                pListReelSets.At(2 + i).Render();
                pSprites_GiGReel_Top[i].Draw();
                pSprites_GiGReel_Logo[i].Draw();
                pSprites_GiGReel_Payline[i].Draw();
            }

            pSprite_GiG_Pays.Draw();
            pSprite_GiG_WinBar.Draw();
            pSprite_Tower_Ladder.Draw();
            pSprite_Tower_Ladder_Font.Draw();

            for (int i = 0; i < pickEm_Flames.Size(); i++)
            {
                pickEm_Flames.At(i).Draw();
            }

            pSprite_Tower_UpArrowFlash.Draw();

            /*
             * Commom bonus overlays
             */

            pSprite_FS_Intro.Draw();
            pSprite_FreeGamesIntro.Draw();
            pSprite_JackpotTowerIntro.Draw();
            pSprite_ChooseAFlame.Draw();
            pSprite_TouchToStart.Draw();
            pSprite_Congrats.Draw();
            pSprite_CongratsIn.Draw();
            pSprite_Bonus_TallyFont.Draw();
            pSprite_Retrigger.Draw();
            pSprite_FiveOfAKind.Draw();
        }

        /// <summary>
        /// Each landing sprite copies its symbol's render transform and midpoint and is clipped to
        /// pRect_Reel; nothing is drawn if the two lists differ in size.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            if (pList_Landing_Symbols.Size() == pList_Landing_Sprites.Size())
            {
                for (int i = 0; i < pList_Landing_Symbols.Size(); i++)
                {
                    pList_Landing_Sprites.At(i).SetRenderTransform(
                        pList_Landing_Symbols.At(i).GetRenderTransform());
                    pList_Landing_Sprites.At(i).SetMidPosition(pList_Landing_Symbols.At(i).GetMidPosition());
                    DrawUtils.SetClipRect(pRect_Reel);
                    pList_Landing_Sprites.At(i).Draw();
                    DrawUtils.UnSetClipRect();
                }
            }
        }

        /// <summary>
        /// Bonus rounds also draw all game layers.
        /// </summary>
        public override void RenderBonusRound()
        {
            base.RenderBonusRound();
            RenderGameLayers();
        }

        /// <summary>
        /// Control sprites update first, then the dummy timer that gates bonus steps, then the
        /// accumulator and banners.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();

            UpdateControlSprite();
            pSprite_DummyTimer.Update();
            pGiG_Accumulator.Update(SlotMachineDenominations.PENNY, false, m_iBetPerLine);

            pInfoText_Base.Update();
            pInfoText_FreeSpin.Update();
            pInfoText_GiG.Update();
        }

        /// <summary>
        /// Movers update and finished ones are removed every frame. The blink toggles on the first
        /// frame after each dummy wait ends.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();

            reelsetMoverList.Update();
            reelsetMoverList.RemoveFinishedMoves();
            pSprite_BG_Background.Update();
            pSprite_FS_Background.Update();

            /*
             * Instant Win Logic
             */
            pSprite_GiG_BlackOut.Update();

            for (int i = 0; i < 5; i++)
            {
                pSprites_GiGReel_Bot[i].Update();
                pSprites_GiGReel_Top[i].Update();
                pSprites_GiGReel_Logo[i].Update();
                pSprites_GiGReel_Payline[i].Update();
            }

            if (bGiGReelSymbolBlinking && pSprite_DummyTimer.ActionsComplete())
            {
                ToggleGiGSymbolOverlay();
            }

            pSprite_GiG_Pays.Update();
            pSprite_GiG_WinBar.Update();

            pSprite_Tower_Ladder.Update();
            pSprite_Tower_Ladder_Font.Update();

            for (int i = 0; i < pickEm_Flames.Size(); i++)
            {
                pickEm_Flames.At(i).Update();
            }

            pSprite_Tower_UpArrowFlash.Update();

            /*
             * Common bonus animations
             */

            pSprite_FS_Intro.Update();
            pSprite_FreeGamesIntro.Update();
            pSprite_JackpotTowerIntro.Update();
            pSprite_ChooseAFlame.Update();
            pSprite_TouchToStart.Update();
            pSprite_CongratsIn.Update();
            pSprite_Congrats.Update();
            pSprite_Bonus_TallyFont.Update();
            pSprite_Retrigger.Update();
            pSprite_FiveOfAKind.Update();

            if (pList_Landing_Symbols.Size() == pList_Landing_Sprites.Size())
            {
                for (int i = 0; i < pList_Landing_Symbols.Size(); i++)
                {
                    pList_Landing_Sprites.At(i).Update();
                }
            }
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// ReelFilterAdd is called for reel sets 2 to 6 with second argument 0 to 2 and value 63,
        /// and symbols 8 to 16 are filtered on sets 0 and 1.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 0);

            // Hijack all the mini GIG reels
            for (int i = 2; i < 7; ++i)
            {
                for (int j = 0; j < 3; ++j)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(i, j, 63);
                }
            }
			
			// Filter all bonus symbols
			for (int i = 8; i < 17; ++i)
			{
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(0, i);
				pSlotCollectablesManager.filterTableController.SymbolFilterAdd(1, i);
			}
        }

        /*
         * Cheat window
         */

        protected override void InitCheatWindow()
        {
            // Sizes seven simulation slots of five reels with one stop each; slot 0 gets stops
            // landing 16 on reels 1 and 2 and 14 on reel 3, the free games pattern, with reels 0
            // and 4 at stop 0.
            base.InitCheatWindow();

            int numDifferentSimulations = 7;

            // Create reel stops for just about every possible simulation
            int[][][] reelStopsForAllSimulations = new int[numDifferentSimulations][][];

            for (int simIndex = 0; simIndex < numDifferentSimulations; simIndex++)
            {
                reelStopsForAllSimulations[simIndex] = new int[iNumberOfReels][];

                for (int x = 0; x < iNumberOfReels; x++)
                {
                    reelStopsForAllSimulations[simIndex][x] = new int[1]; // only doing 1 reel spin per sim
                }
            }

            HydraReelSet pReelSet = pListReelSets.At(0);

            // Free Games
            // Setting reels for symbols
            reelStopsForAllSimulations[0][0][0] = 0;
            reelStopsForAllSimulations[0][1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(16);
            reelStopsForAllSimulations[0][2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(16);
            reelStopsForAllSimulations[0][3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(14);
            reelStopsForAllSimulations[0][4][0] = 0;

            pCheatWindow.ActivateFreeSpinCheat(reelStopsForAllSimulations);

            // Set custom cheat hooks
            pCheatWindow.AddCustomCheat("Kill Bankroll",
                CheatKillBankRoll, false /* don't kill window */);
            pCheatWindow.AddCustomCheat("Kill Freespins",
                KillFreeSpins, true /* kill window */);
            pCheatWindow.AddCustomCheat("Jackpot Tower Bonus",
                CheatJackpotTowerBonus, false /* don't kill window */);
            pCheatWindow.AddCustomCheat("Jackpot Tower Level: Off",
                CheatJackpotTowerLevel, false /* don't kill window */);
            pCheatWindow.AddCustomCheat("Trigger GiG Reels",
                CheatGiGReelsBonus, false /* don't kill window */);            
        }

        /// <summary>
        /// Cycles −1, 0 to 8, −1 and labels the second-to-last custom cheat button, the level
        /// button added above, "Off" or level 1 to 9.
        /// </summary>
        private void CheatJackpotTowerLevel(ButtonEvent e)
        {
            iCheatJackpotTower++;

            if (iCheatJackpotTower >= NUM_JACKPOT_TOWER_REWARD.Length)
            {
                iCheatJackpotTower = -1;
            }

            pCheatWindow.SetCheatText(pCheatWindow.GetNumberOfCustomCheatButtons() - 2,
                "Jackpot Tower Level: " + ((iCheatJackpotTower == -1) ? "Off" : (iCheatJackpotTower + 1).ToString()));
        }

        /// <summary>
        /// Forces reels 1 to 3 of set 0 onto 16, 16, 15, the jackpot tower pattern, with reels 0
        /// and 4 at stop 0.
        /// </summary>
        private void CheatJackpotTowerBonus(ButtonEvent e)
        {
            const int numberOfReelsToCheat = 5;

            int[][] reelsToCheat = new int[5][];

            for (int x = 0; x <  iNumberOfReels; ++x)
            {
                reelsToCheat[x] = new int[1]; // 1 reel spin per test
            }

            HydraReelSet pReelSetToCheat = pListReelSets.At(0);

            reelsToCheat[0][0] = 0;
            reelsToCheat[1][0] = pReelSetToCheat.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(16);
            reelsToCheat[2][0] = pReelSetToCheat.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(16);
            reelsToCheat[3][0] = pReelSetToCheat.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(15);
            reelsToCheat[4][0] = 0;

            for (int i = 0; i < numberOfReelsToCheat; i++)
            {
                pReelSetToCheat.GetReel(i).SetReelPosition(reelsToCheat[i][0]);
            }

            pListReelSets.At(0).CheatAllReels(reelsToCheat);
            pListReelSets.At(0).SetReelsToCheat();
        }

        /// <summary>
        /// Forces symbol 9 + r onto each reel r of set 0, enough to trigger the mini reels.
        /// </summary>
        private void CheatGiGReelsBonus(ButtonEvent e)
        {
            const int numberOfReelsToCheat = 5;

            int[][] reelsToCheat = new int[numberOfReelsToCheat][];

            for (int i = 0; i < iNumberOfReels; i++)
            {
                reelsToCheat[i] = new int[1]; // 1 reel spin per test
            }

            HydraReelSet pReelSet = pListReelSets.At(0);

            reelsToCheat[0][0] = pReelSet.GetReel(0).GetRandomReelStopForDesiredLandingSymbol(9);
            reelsToCheat[1][0] = pReelSet.GetReel(1).GetRandomReelStopForDesiredLandingSymbol(10);
            reelsToCheat[2][0] = pReelSet.GetReel(2).GetRandomReelStopForDesiredLandingSymbol(11);
            reelsToCheat[3][0] = pReelSet.GetReel(3).GetRandomReelStopForDesiredLandingSymbol(12);
            reelsToCheat[4][0] = pReelSet.GetReel(4).GetRandomReelStopForDesiredLandingSymbol(13);

            for (int i = 0; i < numberOfReelsToCheat; i++)
            {
                pReelSet.GetReel(i).SetReelPosition(reelsToCheat[i][0]);
            }

            pListReelSets.At(0).CheatAllReels(reelsToCheat);
            pListReelSets.At(0).SetReelsToCheat();
        }

        /// <summary>
        /// Leaves credits equal to one maximum total bet.
        /// </summary>
        private void CheatKillBankRoll(ButtonEvent e)
        {
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        /// <summary>
        /// Sets the free spins left to 1.
        /// </summary>
        private void KillFreeSpins(ButtonEvent e)
        {
            m_iNumberOfFreeSpins = 1;
        }
    }
}

/*
 * Runs a five-reel slot game: a base game, three free-spin modes picked by a wheel, a game-in-game
 * bonus played on fifteen three-reel sets, and locking and exploding wild effects. The init
 * overrides must run in the order the base class calls them. Each one reads the asset map, math
 * model or objects that an earlier step built, and it builds 19 reel sets: four normal sets and
 * fifteen game-in-game sets. As each reel stops, HandleReelLandedEvent counts bonus symbols and
 * full game-in-game stacks, shows anticipation and stops the next reel. The pre-pay and post-pay
 * queue methods then turn those counts into numbered bonuses. InitBonus and UpdateBonus dispatch
 * on the bonus ID, and each update waits on a timer sprite or a sub-bonus before calling
 * CheckPayoutStatus. Per-spin state such as counters, pay animations and hidden symbols is cleared
 * by the reset and cleanup overrides, while the selected free-spin mode and game mode carry over
 * until free spins end.
 */
using System;
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Interpreter;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
using Random = UnityEngine.Random;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HotShotRevolutionFireAndIceHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public partial class HotShotRevolutionFireAndIceHDSlotGame : HydraReelSlotGame
    {

        /// <summary>
        /// Fade levels for fully hidden (0) and fully shown (1), used throughout. _FLOAT1 is also
        /// passed as the scale of the Red 7 and Blue 7 particle layers.
        /// </summary>
        private const float _FLOAT0 = 0f;
        private const float _FLOAT1 = 1f;
        private const float _FLOAT_HALF = 0.5f;
        private const float _SYMBOL_FADE = 0.1F;

        //when the total win is 20x the bet.  game presentation changes to be more intense (explosions, etc)
        private const long _BIG_WIN_THRESHOLD = 20;
        private const float _REEL_DEBOUNCE_DURATION = 300f;

        /// <summary>
        /// Point (0.5, 0.5), set in InitPreAssetVariables and used as the mid point of most
        /// full-screen compositions and particle sprites.
        /// </summary>
        private PhantomPoint _CENTER;
        //Game in Game constants
        private const float _GIG_STOP_DELAY = 1000;
        /// <summary>
        /// Spin speed given to every reel of the game-in-game sets (IDs above 3) in InitReelSet.
        /// </summary>
        private const float _GIG_ROTATION_SPEED = 0.25f;
        //all of the symbols
        private HydraSymbol[] _hSymbols_Main;
        //within GIG there are different symbols for each row
        private HydraSymbol[][] _hSymbols_GIG;
        /// <summary>
        /// Scratch reference that PlayPayAnimation reuses for the symbol under the payline on each
        /// reel it visits.
        /// </summary>
        private HydraSymbol pSymbol;
        private HotShotRevolutionFireAndIceHDAssetMap _assetMap_HSRFireAndIce;
        /// <summary>
        /// Created in InitReelSets and given the celebration manager in InitPostAssetVariables. It
        /// runs the game-in-game bonus (ID 2) and owns the fifteen GIG reel sets through GIG_Reels.
        /// </summary>
        private HotShotRevolutionFireAndIceHDGIGBonus HSRFI_GIGBonus;
        /// <summary>
        /// Created in InitPostAssetVariables with the math model's wedge values; runs the wheel
        /// bonus (ID 1).
        /// </summary>
        private HotShotRevolutionFireAndIceHDWheelBonus HSRFI_Wheel_Bonus;

        #region Layer: Reel_Plate
        /// <summary>
        /// Has no art of its own. Its render transform is shared by the symbols of the four normal
        /// reel sets, so their fading follows this one sprite.
        /// </summary>
        private PhantomSprite pSprite_SymbolFadeControl;

        private PhantomSprite _pSprite_WheelBg;
        private PhantomSprite _pSprite_FiveOfAKind;
        private PhantomSprite _pSprite_FG_TransOut;
        
        /// <summary>
        /// Trans-in composition for the current free-spin mode, chosen from _pSprite_FG_TransIn by
        /// FadeInFreeSpinActiveLayer and faded out by UpdateFreeSpinsTransIn.
        /// </summary>
        private PhantomSprite _pSprite_Current_transIn;
        /// <summary>
        /// Three trans-in compositions, indexed by the free-spin mode minus one.
        /// </summary>
        private PhantomSprite[] _pSprite_FG_TransIn;

        //all of these sprites live in Layer: Reel_Plate
        private PhantomSprite _pSprite_IceSpikes;
        private PhantomSprite _pSprite_BaseIceSpikes;
        private PhantomSprite _pSprite_JPLogos;
        private PhantomSprite _pSprite_JP_BG_Tally;
        private PhantomSprite _pSprite_JP_FG_FIRE_Tally;
        private PhantomSprite _pSprite_JP_FG_ICE_Tally;
        private PhantomSprite _pSprite_JP_FG_FIREICE_Tally;
        private PhantomSprite _pSprite_BG_BKG;
        private PhantomSprite _pSprite_BG_Frame;
        private PhantomSprite _pSprite_FG_FIRE_BKG;
        private PhantomSprite _pSprite_FG_FIRE_Frame;
        private PhantomSprite _pSprite_FG_ICE_BKG;
        private PhantomSprite _pSprite_FG_ICE_Frame;
        private PhantomSprite _pSprite_FG_FIRE_ICE_BKG;
        private PhantomSprite _pSprite_FG_FIRE_ICE_Frame;
        private PhantomSprite _pSprite_Part_BG_Ambient;
        private PhantomSprite _pSprite_Part_Smoke;
        private PhantomSprite[] _pSprite_Part_FG_Ambient;
        /// <summary>
        /// Ambient particle layer now drawn and updated: the base ambience until
        /// FadeInFreeSpinActiveLayer swaps in the selected mode's ambience.
        /// </summary>
        private PhantomSprite _pSprite_Part_Current_Ambient;
        private PhantomSprite _pSprite_Anticipation;
        private PhantomSprite _pSprite_Part_Anticipation;
        #endregion

        #region Layer: Symbols
        private PhantomSprite _pSprite_PartPayline;
        private PhantomSprite _pSprite_Part_FiveOfKind;
        /// <summary>
        /// One prebuilt Red 7 and one Blue 7 pay animation per reel. PlayPayAnimation reuses the
        /// entry whose index is the reel it animates.
        /// </summary>
        private PhantomSprite[] _pSprite_Red7;
        private PhantomSprite[] _pSprite_Blue7;
        /// <summary>
        /// Pay animation sprites started for the line now shown. They are stopped and cleared
        /// before each new line and when payline cycling ends.
        /// </summary>
        private List<PhantomSprite> _pSpriteList_PaylineSymbols;
        /// <summary>
        /// Reel symbols faded out while a replacement pay animation plays in their place.
        /// ShowStaticSymbol and ResetSpinBasedVariables bring them back to full fade, and the reset
        /// also empties the list.
        /// </summary>
        private List<HydraSymbol> _hSymbol;
        private SlotSymbolPosition toSymbolpos;
        #endregion

        private PhantomSprite _pSprite_FG_TallyFont;
        private List<PhantomSprite> _pSprites_Explodind_Spark;
        private PhantomSprite[] _pSprite_Bonus_landing;
        /// <summary>
        /// Artless sprites used only as timers. Dummy actions are queued on them, and the bonus
        /// updates poll ActionsComplete to know when to move on.
        /// </summary>
        private PhantomSprite pSprite_DummyTimer;
        private PhantomSprite pSprite_ExplodingDummyTimer;
        private PhantomSprite pSprite_FiveOfAKindDummyTimer;
        /// <summary>
        /// Carries the queued bonus bell that plays after the third bonus landing thump.
        /// </summary>
        private PhantomSprite pSprite_SoundController;
        /// <summary>
        /// Progressive meter text sprites, one per meter. UpdateGameLogoAndInfoBanners refreshes
        /// their text each frame from the bet.
        /// </summary>
        public PhantomSprite[] pSprites_ProgFontMeters;
        private PhantomPoint[] pPoints_ProgMeter;
        /// <summary>
        /// One flame per reel, lit when that reel lands a full stack of its own GIG symbol.
        /// </summary>
        public PhantomSprite[] pSprites_FlameBehindLogos;
        /// <summary>
        /// Clip rect of reel set 0, captured at the end of InitReelSets and passed to the wheel
        /// bonus.
        /// </summary>
        private PhantomRect _pRect_ReelFrame;
        /// <summary>
        /// Count of bonus symbols (index 13) that landed on set 0 this spin in the base game.
        /// Exactly 3 queues the wheel and free spins; 2 by the time reel 2 lands starts
        /// anticipation on reel 3.
        /// </summary>
        private int _iNumOfBonusSymbolsLanded;
        /// <summary>
        /// Button indexes of the wheel and mystery-stack cheats, read right after each button is
        /// added so their label and color can be changed later.
        /// </summary>
        private int iCheatWheelButtonID;
        private int iCheatMSButtonID;
        private int _iNumOfFreeSpinsInitial;
        /// <summary>
        /// Index of the free-spin ambient loop now playing, kept so StopAmbientMusic stops that
        /// same loop.
        /// </summary>
        private int _currentAmbientIndex;
        private List<SlotSymbolPosition> _lockedWildSymbolPositions;
        /// <summary>
        /// Positions the exploding wilds act on this spin. InitExplodingWildBonus fills it;
        /// PreSpinCleanUp and ClearFreeSpinVars empty it.
        /// </summary>
        private List<SlotSymbolPosition> _ExplodingWildSymbolPositions;

        //all of the gameworld paylines across all the different reel-sets (normal, FS)
        private PaylineConfigData[] pPaylineConfigDataArray;
        /// <summary>
        /// Picks the index of the reel-spin track for each base spin, over the range 0 to the
        /// number of reel-spin samples.
        /// </summary>
        private RandomWithoutRepeat pStoryboardMusicSelector;
        /// <summary>
        /// Number of reels this spin whose visible rows held three of that reel's own GIG symbol. 2
        /// starts GIG anticipation and 3 or more triggers the game-in-game bonus.
        /// </summary>
        private int fullStackOfGigs;
        /// <summary>
        /// GIG symbols found on visible rows while reels land, handed to the game-in-game bonus in
        /// InitBonusGIG and cleared every spin.
        /// </summary>
        private List<HydraSymbol> hydraSymbols_GIGsymbols;
        private HydraSymbol[][] _symbols_Gig;
        private float fTextWidth_GigWinmeter;
        private float fTextWidth_GigPaychart;
        /// <summary>
        /// Duration of the payline combination composition, returned as the payline cycle interval.
        /// </summary>
        private float _fPaylineDur;
        //the reel Index of the Gig symbol is (in first reel) 8 + the Index of the Gig in the Gig array (i.e Shock is (first gig, 8 + 0). Red star is 2nd i.e (first gig, 8 + 1))
        private int[] iGIGSymbolList;
        private int[] iGIGIdList;
        /// <summary>
        /// Free-spin mode picked by the wheel as a wedge value. It is the reel set ID used during
        /// free spins, and minus one it indexes the three-entry mode arrays, so it is expected to
        /// be 1, 2 or 3.
        /// </summary>
        private int _iSelectedFreeSpin;
        /// <summary>
        /// 0 in the base game and equal to _iSelectedFreeSpin during free spins. It selects the
        /// reel set for locking and exploding wilds and which mode layers fade out.
        /// </summary>
        private int _iCurrentGameMode;
        /// <summary>
        /// Index of the base reel-spin track now playing, read by StopStoryboardMusic.
        /// </summary>
        private int iCurrentReelSpinTrack;

        //the values of each of the 5 Big Cash Diamonds (they are 10, 50, 100, 1000, 10000)
        private long[] lProgMeterMultipers;

        /// <summary>
        /// True while the five-of-a-kind composition plays. EndPaylineCycling ends it early if it
        /// is still set.
        /// </summary>
        private bool _isFiveOfAKindAnimationInProgress;
        private PhantomSprite _dummyTimerWheelTransOut;
        /// <summary>
        /// Set before pay when the free-spin set shows an exploding wild (index 14).
        /// InitExplodingWildBonus does nothing while it is false, and UpdateExplodingWildBonus
        /// clears it.
        /// </summary>
        private bool _hasExplodingWild;
        /// <summary>
        /// Set when a locking wild is created on the last reel. It queues the locking-wild bonus
        /// (ID 10) and is cleared when payline cycling ends.
        /// </summary>
        private bool _hasLockingWildOnLastReel;
        private HotShotRevolutionFireAndIceHDAssetPool _assetPool;
        private HotShotRevolutionFireAndIceHDWildHandler _wildHandler;
        /// <summary>
        /// Guards UpdateBonusWheel so the fade-out steps run only once while it waits for the fade
        /// timer to finish.
        /// </summary>
        private bool _isFadingOutWheel;

        #region Init Functions


        public HotShotRevolutionFireAndIceHDSlotGame()
        {
        }

        /// <summary>
        /// Sets the bet and line defaults and creates the timer and placeholder sprites before any
        /// asset is loaded. InitPhantomSprites replaces several of these placeholders with real
        /// compositions.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();

            m_iBetPerLine = CONFIG_defaultBetPerLine;
            // Thirty paylines, and all thirty are bet.
            m_iNumberOfPaylines = 30;
            m_iPaylinesBetCount = 30;
            m_iFeatureBet = _BIG_WIN_THRESHOLD;

            _iNumOfBonusSymbolsLanded = 0;
            // Wild position lists and GIG and bonus counters start empty so the first spin begins
            // clean.
            _lockedWildSymbolPositions = new List<SlotSymbolPosition>();
            _ExplodingWildSymbolPositions = new List<SlotSymbolPosition>();

            fullStackOfGigs = 0;
            _iCurrentGameMode = 0;

            _CENTER = new PhantomPoint(0.5f, 0.5f);
            _isFiveOfAKindAnimationInProgress = false;
            _hasExplodingWild = false;
            _hasLockingWildOnLastReel = false;

            pSprite_FiveOfAKindDummyTimer = new PhantomSprite();
            _pSprite_Anticipation = new PhantomSprite();
            _pSprite_Part_Anticipation = new PhantomSprite();
            pSprite_SymbolFadeControl = new PhantomSprite();
            pSprite_DummyTimer = new PhantomSprite();
            pSprite_ExplodingDummyTimer = new PhantomSprite();
            _pSprite_WheelBg = new PhantomSprite();
            _dummyTimerWheelTransOut = new PhantomSprite();

            // Shared pool instance; InitPostAssetVariables fills it once the asset map exists.
            _assetPool = HotShotRevolutionFireAndIceHDAssetPool.GetInstance();

            UseLegacyInterpreter = true;
        }

        /// <summary>
        /// Builds the asset map from the game's bundle and then the wild handler, which needs that
        /// map. Every later init step that reads _assetMap_HSRFireAndIce depends on this one
        /// running first.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            _assetMap_HSRFireAndIce = new HotShotRevolutionFireAndIceHDAssetMap(pLoadedBundles["HotShotRevolutionFireAndIceHD.unity3d"], stageWidth, stageHeight);
            _wildHandler = new HotShotRevolutionFireAndIceHDWildHandler(_assetMap_HSRFireAndIce, bInstaSpinsEnabled);
        }

        /// <summary>
        /// Creates the game's math model and hands it the math loader from the asset map, so
        /// InitAssetBundles must already have run. It then registers 19 payline configs, the same
        /// count as the reel sets built in InitReelSets.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();

            mathModel = new HotShotRevolutionFireAndIceHDMathModel();
            mathModel.SetMathLoader(_assetMap_HSRFireAndIce.mathLoader_Game);

            UsesPayoutEvaluator = true;

            mathModel.InitMathVars();

            for (int i = 0; i < 19; i++)
            {
                (mathModel as HydraPhantomMathModel).AddPaylineConfig(_assetMap_HSRFireAndIce.paylines[i]);
            }
        }

        /// <summary>
        /// The frame sequence generator wraps this math model, so InitMathModel must run first.
        /// UpdateBonusGIG also uses the contracted interpreter built here to rewrite bonus frame
        /// sequences when a GIG set is cheating.
        /// </summary>
        public override void InitInterpreterData()
        {
            HotShotRevolutionFireAndIceHDFrameSequenceGenerator frameSequenceGenerator = new HotShotRevolutionFireAndIceHDFrameSequenceGenerator(mathModel as HotShotRevolutionFireAndIceHDMathModel);
            Interpreter = new ContractedSlotGameInterpreter(frameSequenceGenerator);
        }

        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_HSRFireAndIce.pSample_Intro;
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Registers reel sets 0 to 3 with the collectables info, then adds a symbol filter for
        /// every symbol of every game-in-game set.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 0);
            collectableInfo.SetReelSetInfo(2, 15, 0);
            collectableInfo.SetReelSetInfo(3, 15, 0);
            // Sets 4 to 18 come in groups of three per GIG, so (i - 4) / 3 gives the GIG. Sets 4,
            // 5 and 6 give 0, and set 18 gives (18 - 4) / 3 = 4, the same mapping InitReelSets
            // uses.
            for (int i = 4; i != 19; i++)
            {
                int gigNumber = (i - 4) / 3;
                for (int j = 0; j < _assetMap_HSRFireAndIce.GigSymCountArray[gigNumber]; j++)
                {
                    pSlotCollectablesManager.filterTableController.SymbolFilterAdd(i, j);
                }
            }
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("HotShotRevolutionFireAndIceHD");
        }

        /// <summary>
        /// Creates the paychart and its three navigation buttons, each placed at the paychart
        /// coordinate with the same index: 0 previous, 1 return to game, 2 next.
        /// </summary>
        public override void InitPaycharts()
        {
            m_pPaychartObject = GetNewHydraPaychart();

            m_pPaychartObject.ActivateNavigationButton(0, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Previous, pList_HydraPaychartCoords[0], pList_HydraPaychartCoords[0].Center(), assetMap_HydraBase.pSample_helpPrevious);
            m_pPaychartObject.ActivateNavigationButton(1, assetMap_HydraBase.pTexture_PaychartNavigationButtons_ReturnToGame, pList_HydraPaychartCoords[1], pList_HydraPaychartCoords[1].Center(), assetMap_HydraBase.pSample_helpReturnToGame);
            m_pPaychartObject.ActivateNavigationButton(2, assetMap_HydraBase.pTexture_PaychartNavigationButtons_Next, pList_HydraPaychartCoords[2], pList_HydraPaychartCoords[2].Center(), assetMap_HydraBase.pSample_helpNext);

            m_pPaychartObject.SetPayglassDrawRect(_assetMap_HSRFireAndIce.coordLoader.GetRect(0));
        }

        /// <summary>
        /// Adds the cheat buttons. The free-spin cheat asks each of the five reels of set 0 for a
        /// stop where symbol 13 lands; only index 0 of the outer level of the stop array is filled.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            HydraReelSet pSet = pListReelSets.At(0);
            int[][][] pArray = HydraUtil.CreateActiveReelStops(2, 5);

            for (int i = 0; i < 5; i++)
            {
                pArray[0][i][0] = pSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(13);
            }

            pCheatWindow.ActivateFreeSpinCheat(pArray);

            pCheatWindow.AddCustomCheat("Kill Free Spins", HandleKillFreeSpinsCheat, true);
            pCheatWindow.AddCustomCheat("Set Stacks To GiG", CheatGiGSymbols, true);
            pCheatWindow.AddCustomCheat("Cheat Wheel", CheatWheel, true);
            // Read right after AddCustomCheat so the index belongs to the button just added; the
            // button starts with the inactive text color.
            iCheatWheelButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatWheelButtonID, false);

            pCheatWindow.AddCustomCheat("Cheat Mystery Stack", CheatMysteryStack, true);
            iCheatMSButtonID = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(iCheatMSButtonID, false);
        }

        /// <summary>
        /// Every spin puts the mystery-stack cheat button back to its idle label and color; this
        /// override leaves the math model's cheat value alone.
        /// </summary>
        public override void SetAllReelsToSpin()
        {
            base.SetAllReelsToSpin();
            pCheatWindow.SetCheatText(iCheatMSButtonID, "MS Cheating ");
            pCheatWindow.SetCheatTextColor(iCheatMSButtonID, false);
        }

        /// <summary>
        /// Looks up a random stop on the reel set of the current mode: the selected free-spin set
        /// during free spins, otherwise set 0.
        /// </summary>
        private int GetRandomReelStopForSymbol(int reel, int symbolID)
        {
            int reelStopIndex = pListReelSets.At(GetAppropriateReelSet()).GetReel(reel).GetRandomReelStopForDesiredLandingSymbol(symbolID);

            return reelStopIndex;
        }

        private void CheatGiGSymbols(ButtonEvent e)
        {
            ((HotShotRevolutionFireAndIceHDMathModel)mathModel).bCheatGiGStacks = true;
        }

        /// <summary>
        /// Sets the remaining free spins to 0 while reels spin and to 1 when idle.
        /// AddPostPayBonusRoundsToQueue queues the free-spin trans-out when the count is 0 during
        /// free spins.
        /// </summary>
        private void HandleKillFreeSpinsCheat(ButtonEvent e)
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
        /// Each press steps the mystery-stack cheat symbol up by one, and the label shows the
        /// value. Past 7 it wraps to -1 with the idle label and color, so presses from -1 run 0
        /// through 7 and then back to -1.
        /// </summary>
        private void CheatMysteryStack(ButtonEvent e)
        {
            ((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatMysteryStackSymbol++;
            pCheatWindow.SetCheatTextColor(iCheatMSButtonID, true);
            pCheatWindow.SetCheatText(iCheatMSButtonID, "MS Cheating " + ((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatMysteryStackSymbol);
            if (((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatMysteryStackSymbol > 7)
            {
                ((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatMysteryStackSymbol = -1;
                pCheatWindow.SetCheatText(iCheatMSButtonID, "MS Cheating");
                pCheatWindow.SetCheatTextColor(iCheatMSButtonID, false);
            }
        }

        /// <summary>
        /// Each press steps the wheel cheat value and shows it. Past 3 it wraps to 0 with the idle
        /// label, so presses from 0 run 1, 2, 3 and then back to 0.
        /// </summary>
        private void CheatWheel(ButtonEvent e)
        {
            ((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatWheelValue++;
            pCheatWindow.SetCheatTextColor(iCheatWheelButtonID, true);
            pCheatWindow.SetCheatText(iCheatWheelButtonID, "Wheel Cheating " + ((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatWheelValue);
            if (((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatWheelValue > 3)
            {
                ((HotShotRevolutionFireAndIceHDMathModel)mathModel).iCheatWheelValue = 0;
                pCheatWindow.SetCheatText(iCheatWheelButtonID, "Cheat Wheel");
                pCheatWindow.SetCheatTextColor(iCheatWheelButtonID, false);
            }
        }

        /// <summary>
        /// Builds every sprite once assets exist: base and per-mode backgrounds, frames and
        /// tallies, the trans-in and trans-out compositions, particles, progressive meters and
        /// flames, landing and anticipation effects, and the Red 7 and Blue 7 pay animations. The
        /// base background goes to spriteReelPlate. Sprites that start hidden get fade level 0, and
        /// the base ambience and smoke start playing at once.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            //Bonus layer
            _pSprite_IceSpikes = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_Spikes, _CENTER);
            _pSprite_BaseIceSpikes = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_BaseSpikes, _CENTER, 1f);
            //Base layer
            _pSprite_JPLogos = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_JPLogos, _CENTER, 1f);
            _pSprite_JP_BG_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_JP_BG_Tally, _CENTER, 1f);
            _pSprite_JP_FG_FIRE_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_JP_FG_Fire_Tally, _CENTER);
            _pSprite_JP_FG_ICE_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_JP_FG_Ice_Tally, _CENTER);
            _pSprite_JP_FG_FIREICE_Tally = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_JP_FG_FireandICe_Tally, _CENTER);
            spriteReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_BG_BKG, _CENTER, 1f);
            _pSprite_BG_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_BG_FRAME, _CENTER, 1f);
            _pSprite_FG_FIRE_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_BKG_FIRE, _CENTER);
            _pSprite_FG_FIRE_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_FRAME_FIRE, _CENTER);
            _pSprite_FG_ICE_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_BKG_ICE, _CENTER);
            _pSprite_FG_ICE_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_FRAME_ICE, _CENTER);
            _pSprite_FG_FIRE_ICE_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_BKG_FIRE_ICE, _CENTER); ;
            _pSprite_FG_FIRE_ICE_Frame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_FRAME_FIRE_ICE, _CENTER);
            _pSprite_FiveOfAKind = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FiveOfAKind, _CENTER);

            // Index order 0, 1, 2 matches free-spin modes 1, 2 and 3, since
            // FadeInFreeSpinActiveLayer reads entry _iSelectedFreeSpin - 1.
            _pSprite_FG_TransIn = new PhantomSprite[3];
            _pSprite_FG_TransIn[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_Fire_TransIn, _CENTER);
            _pSprite_FG_TransIn[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_Ice_TransIn, _CENTER);
            _pSprite_FG_TransIn[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_FireAndIce_TransIn, _CENTER);

            // Placeholder until FadeInFreeSpinActiveLayer selects the mode's trans-in.
            _pSprite_Current_transIn = _pSprite_FG_TransIn[0];
            _pSprite_FG_TransOut = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_FG_TransOut, _CENTER);
            _pSprite_Part_BG_Ambient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_BG_Ambient, _CENTER, 0F);
            _pSprite_Part_Smoke = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_Smoke, _CENTER, 0F);

            // Same mode order as _pSprite_FG_TransIn: fire, ice, then fire and ice.
            _pSprite_Part_FG_Ambient = new PhantomSprite[3];
            _pSprite_Part_FG_Ambient[0] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_FG_FIRE_Ambient, _CENTER, 0F);
            _pSprite_Part_FG_Ambient[1] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_FG_ICE_Ambient, _CENTER, 0F);
            _pSprite_Part_FG_Ambient[2] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_FG_FIRE_ICE_Ambient, _CENTER, 0F);

            _pSprite_Part_Current_Ambient = _pSprite_Part_BG_Ambient;

            _pSprite_FG_TallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_HSRFireAndIce.pFont_FS_TallyFont, _assetMap_HSRFireAndIce.coordLoader.GetMidPoint(23), 0F, string.Empty);

            //including normal reels and Bonus win
            int[] iJPLanding = new int[] { 8, 11, 12, 13, 14 };
            //join display
            int[] iJPStaticPos = new int[] { 29, 28, 27, 26, 25 };
            //BigCash Jackpot Multi_Meters  
            pSprites_ProgFontMeters = new PhantomSprite[5];
            pPoints_ProgMeter = new PhantomPoint[5];
            pSprites_FlameBehindLogos = new PhantomSprite[5];
            // Meter i places its text at coord iJPLanding[i] and its flame at coord
            // iJPStaticPos[i]; for example, meter 0 uses coords 8 and 29. Each flame gets its own
            // particle system clone, so each can start and stop on its own.
            for (int i = 0; i < 5; i++)
            {
                pPoints_ProgMeter[i] = _assetMap_HSRFireAndIce.coordLoader.GetMidPoint(iJPLanding[i]);
                pSprites_ProgFontMeters[i] =
                    PhantomSpriteFactory.CreateFontSprite(_assetMap_HSRFireAndIce.pFont_JackPot_TallyFont, pPoints_ProgMeter[i], 1f, string.Empty);
                // Text is kept within the width of coord rect 14.
                pSprites_ProgFontMeters[i].SetDrawWithinWidth(_assetMap_HSRFireAndIce.coordLoader.GetRect(14).w);
                pSprites_FlameBehindLogos[i] =
                    PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_MeterFire.Clone(), _assetMap_HSRFireAndIce.coordLoader.GetMidPoint(iJPStaticPos[i]), 0F);
            }

            //Exploding Wild Animation
            _pSprites_Explodind_Spark = new List<PhantomSprite>();

            //Landing Animation for the initial Bonus symbols
            _pSprite_Bonus_landing = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                // One clone per reel, so each landing animation can sit at its own symbol
                // position; all start hidden.
                _pSprite_Bonus_landing[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_SYM_Bonus_Landing, _CENTER, 0F).Clone();
                _pSprite_Bonus_landing[i].SetFadeLevel(0f);
            }

            //Set starting state for certain sprites
            _pSprite_Part_BG_Ambient.SetFadeLevel(1f);
            _pSprite_Part_BG_Ambient.StartAnimation();
            _pSprite_Part_Smoke.SetFadeLevel(1f);
            _pSprite_Part_Smoke.StartAnimation();
            // Replaces the placeholder made in InitPreAssetVariables. HandleReelLandedEvent moves
            // it onto the reel that anticipates.
            _pSprite_Anticipation = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_ReelAnticipation, new PhantomPoint(), 1.0f);
            _pSprite_Anticipation.SetFadeLevel(0f);
            _pSprite_Part_Anticipation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_Reel_Anticipation, new PhantomPoint(), 1.0f);
            _pSprite_Part_Anticipation.SetFadeLevel(0f);

            pSprite_SoundController = new PhantomSprite();
            _pSprite_WheelBg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HSRFireAndIce.pAEComp_Wheel_BG, _CENTER);
            _pSprite_Part_FiveOfKind = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HSRFireAndIce.pPart_5ofKind, _CENTER, 0F);

            _pSpriteList_PaylineSymbols = new List<PhantomSprite>();
            _hSymbol = new List<HydraSymbol>();
            CreateRedSevenAeComp();
            CreateBlueSevenAeComp();
        }

        /// <summary>
        /// Builds one Blue 7 pay animation per reel. Each takes a cloned composition, swaps its
        /// layer 0 for a sprite wrapping a cloned particle system, links that system back to the
        /// sprite with bKillOnStop set, and starts stopped until PlayPayAnimation starts the one
        /// for its reel.
        /// </summary>
        private void CreateBlueSevenAeComp()
        {
            int i = 0;
            AnimatingAEComposition aeComp = null;
            PhantomSprite layerSprite = null;

            _pSprite_Blue7 = new PhantomSprite[5];
            for (i = 0; i < 5; i++)
            {
                PhantomParticleSystem pSystem = _assetMap_HSRFireAndIce.pPart_Sym_Blue7.Clone();
                layerSprite = PhantomSpriteFactory.CreateParticleSprite(pSystem, _CENTER, _FLOAT1, false, false);
                aeComp = _assetMap_HSRFireAndIce.pAEComp_SYM_Blue7.Clone();
                aeComp.ReplaceLayerWithPhantomSprite(0, layerSprite);
                aeComp.SetAttachedLayersToAnimateSimultaneously();
                _pSprite_Blue7[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, _CENTER, 1f);
                _pSprite_Blue7[i].SetParticleSystem(pSystem);
                _pSprite_Blue7[i].GetParticleSystem().bKillOnStop = true;
                _pSprite_Blue7[i].StopAnimation();
            }
        }

        /// <summary>
        /// Same build as CreateBlueSevenAeComp, using the Red 7 particle system and composition.
        /// </summary>
        private void CreateRedSevenAeComp()
        {
            int i = 0;
            AnimatingAEComposition aeComp = null;
            PhantomSprite layerSprite = null;

            _pSprite_Red7 = new PhantomSprite[5];
            for (i = 0; i < 5; i++)
            {
                PhantomParticleSystem pSystem = _assetMap_HSRFireAndIce.pPart_Sym_Red7.Clone();
                layerSprite = PhantomSpriteFactory.CreateParticleSprite(pSystem, _CENTER, _FLOAT1, false, false);
                aeComp = _assetMap_HSRFireAndIce.pAEComp_SYM_Red7.Clone();
                aeComp.ReplaceLayerWithPhantomSprite(0, layerSprite);
                aeComp.SetAttachedLayersToAnimateSimultaneously();
                _pSprite_Red7[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, _CENTER, 1f);
                _pSprite_Red7[i].SetParticleSystem(pSystem);
                _pSprite_Red7[i].GetParticleSystem().bKillOnStop = true;
                _pSprite_Red7[i].StopAnimation();
            }
        }



        /// <summary>
        /// Creates the 16 base symbols sized to coord rect 6, marks symbols 0, 14 and 15 as wild,
        /// and attaches compositions to symbols 0, 1, 2, 3, 13 and 14. Each game-in-game gets its
        /// own symbol array sized by GigSymCountArray, with IDs counted from 0 within that GIG.
        /// </summary>
        protected override void InitSymbolLists()
        {
            PhantomRect symbolRect = _assetMap_HSRFireAndIce.coordLoader.GetRect(6);

            _hSymbols_Main = new HydraSymbol[16];
            _hSymbols_GIG = new HydraSymbol[5][];

            for (var index = 0; index < 16; index++)
            {
                var symbol = new HydraSymbol(index, _assetMap_HSRFireAndIce.pAnims_MainSymbols[index], symbolRect.w, symbolRect.h);
                _hSymbols_Main[index] = symbol;
            }

            //Wild Symbols
            _hSymbols_Main[0].SetWildBehavior(true, true);
            _hSymbols_Main[15].SetWildBehavior(true, true);
            _hSymbols_Main[14].SetWildBehavior(true, true);

            //Set Render behavior
            _hSymbols_Main[1].SetRenderBehavior(true, true);
            _hSymbols_Main[13].SetRenderBehavior(true, true);
            _hSymbols_Main[0].SetRenderBehavior(true, true);



            //Set Animations on symbols
            _hSymbols_Main[1].SetAECompAsSymbolAnimation(_assetMap_HSRFireAndIce.pAEComp_SYM_Purple7);
            _hSymbols_Main[2].SetAECompAsSymbolAnimation(_assetMap_HSRFireAndIce.pAEComp_SYM_Red7);
            _hSymbols_Main[3].SetAECompAsSymbolAnimation(_assetMap_HSRFireAndIce.pAEComp_SYM_Blue7);
            _hSymbols_Main[0].SetAECompAsSymbolAnimation(_assetMap_HSRFireAndIce.pAEComp_SYM_Wild);
            _hSymbols_Main[13].SetAECompAsSymbolAnimation(_assetMap_HSRFireAndIce.pAEComp_SYM_Bonus_Triggering);
            _hSymbols_Main[14].SetAECompAsSymbolAnimation(_assetMap_HSRFireAndIce.pAEComp_SYM_Exploding_Wild);

            //initialize GIG Arrays
            for (int i = 0; i < 5; i++)
            {
                _hSymbols_GIG[i] = new HydraSymbol[_assetMap_HSRFireAndIce.GigSymCountArray[i]];
                for (int j = 0; j < _assetMap_HSRFireAndIce.GigSymCountArray[i]; j++)
                {
                    _hSymbols_GIG[i][j] = new HydraSymbol(j, _assetMap_HSRFireAndIce.pAnims_GIGSymbols[i][j], symbolRect.w, symbolRect.h);
                }
            }

            // CheckForGigSymbolLanded indexes this by reel, so reel r looks for symbol 8 + r; for
            // example, reel 2 looks for symbol 10.
            iGIGSymbolList = new[] { 8, 9, 10, 11, 12 };
            iGIGIdList = new[] { 0, 1, 2, 3, 4 };
        }

        /// <summary>
        /// Relies on InitReelSets having run, since it needs HSRFI_GIGBonus and _pRect_ReelFrame
        /// from there. It sets the meter multipliers, builds the wheel bonus from the math model's
        /// wedge values, reads the payline cycle length and fills the asset pool.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            hydraSymbols_GIGsymbols = new List<HydraSymbol>();

            // we need the following to get the numbers displayed in the Progressive multi-meters //
            lProgMeterMultipers = new long[5];

            lProgMeterMultipers[0] = 10;
            lProgMeterMultipers[1] = 50;
            lProgMeterMultipers[2] = 100;
            lProgMeterMultipers[3] = 1000;
            lProgMeterMultipers[4] = 10000;

            // The cast yields null if the celebration manager is some other type; InitCelebrations
            // creates this game's own type.
            HSRFI_GIGBonus.SlotCelebrationManager = pSlotCelebrationManager as HotShotRevolutionFireAndIceHDSlotCelebrations;

            // Track indexes cover every reel-spin sample, from 0 up to the sample count.
            pStoryboardMusicSelector = new RandomWithoutRepeat(0, _assetMap_HSRFireAndIce.pSample_ReelSpin.Length);

            //Init Wheel Bonus
            HSRFI_Wheel_Bonus =
                new HotShotRevolutionFireAndIceHDWheelBonus(_assetMap_HSRFireAndIce.pAEComp_Wheel_Assets, _pRect_ReelFrame, GetWheelStrips(),
                    _assetMap_HSRFireAndIce.pSample_Wheel_SpinStart, _assetMap_HSRFireAndIce.pSample_Wheel_SpinStop, bInstaSpinsEnabled);
            _fPaylineDur = _assetMap_HSRFireAndIce.pAEComp_PayLineComb.GetAnimationDuration();
            _assetPool.InitPool(_assetMap_HSRFireAndIce);
        }

        #region Init Reels
        /// <summary>
        /// Builds reel sets 0 to 3 with the main symbols and turns set 0 on. Set 0 is the base set,
        /// and sets 1 to 3 are the ones the wheel can select for free spins. It then creates the
        /// GIG bonus and the fifteen GIG sets 4 to 18, in ID order.
        /// </summary>
        protected override void InitReelSets()
        {
            // Both GIG text widths come from coord rect 21 and are passed into the GIG bonus
            // constructor below.
            fTextWidth_GigWinmeter = _assetMap_HSRFireAndIce.coordLoader.GetRect(21).w;
            fTextWidth_GigPaychart = _assetMap_HSRFireAndIce.coordLoader.GetRect(21).w;
            base.InitReelSets();

            InitReelSet(0, m_iBetPerLine, _hSymbols_Main, pPaylineConfigDataArray[0].GetPaylineShapes(), pPaylineConfigDataArray[0].GetPaylineColors(),
                    ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetReelProbsForSet(0));
            InitReelSet(1, m_iBetPerLine, _hSymbols_Main, pPaylineConfigDataArray[1].GetPaylineShapes(), pPaylineConfigDataArray[1].GetPaylineColors(),
                    ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetReelProbsForSet(1));
            InitReelSet(2, m_iBetPerLine, _hSymbols_Main, pPaylineConfigDataArray[2].GetPaylineShapes(), pPaylineConfigDataArray[2].GetPaylineColors(),
                    ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetReelProbsForSet(2));
            InitReelSet(3, m_iBetPerLine, _hSymbols_Main, pPaylineConfigDataArray[3].GetPaylineShapes(), pPaylineConfigDataArray[3].GetPaylineColors(),
                    ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetReelProbsForSet(3));

            ToggleReelSet(0, true);

            HSRFI_GIGBonus = new HotShotRevolutionFireAndIceHDGIGBonus((HotShotRevolutionFireAndIceHDMathModel)mathModel, _assetMap_HSRFireAndIce.pAEComp_GIG_Frame,
                _assetMap_HSRFireAndIce.pAEComp_GIG_Logo, _assetMap_HSRFireAndIce.pAEComp_GIG_Pays, _assetMap_HSRFireAndIce.pAEComp_GIG_WinBox,
                _assetMap_HSRFireAndIce.pFont_GigWinMeter, _assetMap_HSRFireAndIce.pFont_GigPayChart, GetRectForAllReels(), _assetMap_HSRFireAndIce.pTexture_PayLine,
                _assetMap_HSRFireAndIce.pTexture_PayLineDiamond, _assetMap_HSRFireAndIce.pSample_GIG, _assetMap_HSRFireAndIce.pSample_GIG_VoiceOver,
                bInstaSpinsEnabled, fTextWidth_GigWinmeter, fTextWidth_GigPaychart, _assetMap_HSRFireAndIce.pPart_FireGIG,
                _assetMap_HSRFireAndIce.pTexture_GIG_StaticSymbols, assetMap_HydraBase.pTexture_whiteBox, _assetMap_HSRFireAndIce, this);

            // Three sets per game-in-game: sets 4 to 6 use GIG 0, 7 to 9 GIG 1, and so on to 16 to
            // 18 with GIG 4. HSRFI_GIGBonus must already exist because its spin-complete and
            // reel-landed handlers are passed in here.
            NewGameInGame[] temp = new NewGameInGame[15];
            int iTempCounter = 0;
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(4, 0), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(5, 0), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(6, 0), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(7, 1), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(8, 1), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(9, 1), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(10, 2), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(11, 2), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(12, 2), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(13, 3), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(14, 3), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(15, 3), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(16, 4), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(17, 4), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            temp[iTempCounter++] = new NewGameInGame(InitGameInGameSet(18, 4), mathModel, HSRFI_GIGBonus.SpinCompleteGIG, bInstaSpinsEnabled, _GIG_STOP_DELAY, HSRFI_GIGBonus.HandleGigReelLanded);
            HSRFI_GIGBonus.GIG_Reels = temp;
            HSRFI_GIGBonus.Rect_SymSize = _assetMap_HSRFireAndIce.coordLoader.GetRect(19);
            // Captured once set 0 exists; the wheel bonus built in InitPostAssetVariables reads
            // it.
            _pRect_ReelFrame = pListReelSets.At(0).GetClipRect();
        }

        /// <summary>
        /// Returns pListReelSets.At(iSetID) right after InitReelSet appends the new set. It finds
        /// that set only while sets are created in ascending ID order starting from 0.
        /// </summary>
        private HydraReelSet InitGameInGameSet(int iSetID, int gigID)
        {
            InitReelSet(iSetID, m_iBetPerLine, _hSymbols_GIG[gigID], pPaylineConfigDataArray[iSetID].GetPaylineShapes(),
                pPaylineConfigDataArray[iSetID].GetPaylineColors(), ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetReelProbsForSet(iSetID));
            return pListReelSets.At(iSetID);
        }

        /// <summary>
        /// Builds one reel set. IDs 0 to 3 are normal sets of five reels, with this game's payline
        /// renderer and symbol fading through pSprite_SymbolFadeControl. Higher IDs are GIG sets of
        /// three reels with a plain renderer, the GIG stop sound and _GIG_ROTATION_SPEED. Every set
        /// has three visible rows and no bounce, starts inactive and hidden, and routes landings to
        /// HandleReelLandedEvent.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            int reelIndex;

            var isNormalSet = iSetID <= 3;

            var reelCount = isNormalSet ? 5 : 3;
            var visibleRowCount = isNormalSet ? 3 : 3;

            var reelSet = new HydraReelSet(true);

            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            reelSet.SetReelSetID(iSetID);
            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);
            reelSet.SetBetPerLine(betPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.UsesPayoutEvaluator = true;
            reelSet.SetMathModel(mathModel);
            reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);

            reelSet.AttachPaylineRenderer(isNormalSet ? GetPaylineRendererFireAndIce() : new HydraPaylineRenderer(null, null));

            reelSet.SetIsActive(false);
            reelSet.SetIsVisible(false);
            reelSet.SetDoBroadcastLineInfo(true);

            for (reelIndex = 0; reelIndex < reelCount; ++reelIndex)
            {
                var reel = new HydraSlotReel(reelIndex, symbols, reelProbs[reelIndex], visibleRowCount,
                    isNormalSet ? GetRectForReel(reelIndex) : GetRectForReelGIG(reelIndex), true);

                if (isNormalSet) //Only change this for base reels
                {
                    // Only set 0 gets per-reel stop sounds here; sets 1 to 3 get none from this
                    // code.
                    if (iSetID == 0)
                    {
                        reel.SetReelStopSound(_assetMap_HSRFireAndIce.pSample_ReelStop[reelIndex]);
                    }
                }
                else
                {
                    reel.SetReelStopSound(_assetMap_HSRFireAndIce.pSample_GIGReelStop);
                    reel.SetStandardReelSpinSpeed(_GIG_ROTATION_SPEED);
                }
                reel.SetBounceEnabled(false);

                reelSet.Add(reel);
            }

            // The shared fade transform applies only to the normal sets; GIG sets fade on their
            // own.
            if (isNormalSet)
            {
                reelSet.SetRenderTransformForSymbols(pSprite_SymbolFadeControl.GetRenderTransform());
                reelSet.SetFadingControlledByRenderTransform();
            }

            reelSet.Init();
            reelSet.SetMathModel((HotShotRevolutionFireAndIceHDMathModel)mathModel);
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// The three GIG reels map to coord rects 16, 17 and 18. Any other index returns a
        /// default-constructed rect.
        /// </summary>
        private PhantomRect GetRectForReelGIG(int iReelID)
        {
            var rect = new PhantomRect();
            switch (iReelID)
            {
                case _INT0:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(16);
                    break;

                case _INT1:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(17);
                    break;

                case _INT2:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(18);
                    break;
            }

            return rect;
        }

        /// <summary>
        /// Builds this game's payline renderer with its paybox composition, particles, glow font
        /// and texture, sized by the width of reel 0.
        /// </summary>
        private HydraPaylineRenderer GetPaylineRendererFireAndIce()
        {
            HydraPaylineRenderer paylineRenderer = new HotShotRevolutionFireAndIceHDPaylineRenderer(null, assetMap_HydraBase.payboxDrawable);
            (paylineRenderer as HotShotRevolutionFireAndIceHDPaylineRenderer).SetPayboxAssets(_assetMap_HSRFireAndIce.pAEComp_PayLineComb, _assetMap_HSRFireAndIce.pPart_PayLine, _assetMap_HSRFireAndIce.pFont_WinGlow, _assetMap_HSRFireAndIce.pTexture_WinningGlow, GetRectForReel(0).w);
            return paylineRenderer;
        }

        public override float GetPaylineCycleInterval()
        {
            return _fPaylineDur;
        }

        #endregion

        /// <summary>
        /// Creates this game's celebration manager with the base and free-spin win sounds, the
        /// tally font and rect 10 for the win text, and the big-win composition and particles. The
        /// win amount starts fully faded out.
        /// </summary>
        public override void InitCelebrations()
        {
            //Celebration manager initialization
            pSlotCelebrationManager = new HotShotRevolutionFireAndIceHDSlotCelebrations(ShowAsCash);
            pSlotCelebrationManager.SetUsesCounterloop(true);
            pSlotCelebrationManager.SetCounterLoopAndStinger(_assetMap_HSRFireAndIce.pSample_Bangup, _assetMap_HSRFireAndIce.pSample_Stinger);
            pSlotCelebrationManager.InitFreeSpinSamples(_assetMap_HSRFireAndIce.pSample_FS_Loop, _assetMap_HSRFireAndIce.pSample_FS_Bangup, _assetMap_HSRFireAndIce.pSample_FS_Stinger);
            pSlotCelebrationManager.InitWinFonts(_assetMap_HSRFireAndIce.pFont_FS_TallyFont, null, _assetMap_HSRFireAndIce.coordLoader.GetRect(10), _assetMap_HSRFireAndIce.coordLoader.GetRect(10));

            pSlotCelebrationManager.SetThreshold(1, 20);
            (pSlotCelebrationManager as HotShotRevolutionFireAndIceHDSlotCelebrations).
                SetBigWinAssets(_assetMap_HSRFireAndIce.pAEComp_BigWin, _assetMap_HSRFireAndIce.pSample_FS_Bangup, _assetMap_HSRFireAndIce.pPart_BigWinner);

            pSlotCelebrationManager.SetWinAmountFadeLevel(0f);
        }

        /// <summary>
        /// Per-spin reset: clears the bonus and GIG counters and the collected GIG symbols, and
        /// hides the anticipation. Every symbol hidden by a pay animation is stopped and put back
        /// to full fade before the list is emptied.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();
            _iNumOfBonusSymbolsLanded = 0;
            hydraSymbols_GIGsymbols.Clear();
            fullStackOfGigs = 0;
            _pSprite_Anticipation.SetFadeLevel(0f);

            for (var index = 0; index < _hSymbol.Count; index++)
            {
                _hSymbol[index].pSprite_Controller.StopAnimation();
                _hSymbol[index].pSprite_Controller.ClearActionsQueue();
                _hSymbol[index].pSprite_Controller.SetFadeLevel(_FLOAT1);
            }
            _hSymbol.Clear();

        }

        #endregion

        #region Game Logic

        /// <summary>
        /// During the game-in-game bonus (ID 2), a mouse button release is passed to the GIG
        /// bonus's AwardRemainingCredits.
        /// </summary>
        public override void HandleBonusInput()
        {
            if (GetCurrentBonusID() == 2)
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    HSRFI_GIGBonus.AwardRemainingCredits();
                }
            }
        }

        /// <summary>
        /// Undoes CreateReelRect on the current mode's set: each reel gets back its own clip rect,
        /// and rows 0 and 4 are shown again.
        /// </summary>
        private void ResetReelRect()
        {
            for (int i = 0; i < 5; i++)
            {
                PhantomRect rect = GetRectForReel(i);
                GetReelSet(_iCurrentGameMode).GetReel(i).SetSecondaryClipRect(rect);
                GetReelSet(_iCurrentGameMode).GetReel(i).GetReelSymbol(0).SetVisibility(true);
                GetReelSet(_iCurrentGameMode).GetReel(i).GetReelSymbol(4).SetVisibility(true);
            }
        }

        /// <summary>
        /// Widens one reel's secondary clip so pay animations can spill past the reel;
        /// ResetReelRect undoes it. For example, a reel with y 200 and h 400 gets a clip at y 170
        /// with h 480, spanning the whole stage width.
        /// </summary>
        private void CreateReelRect(int iReelID, HydraSlotReel pReel)
        {
            PhantomRect baseRect = GetRectForReel(iReelID);
            PhantomRect reelRegionRect = new PhantomRect(
                 _FLOAT0, //center on the x axis (0.0)
                baseRect.y * 0.85f, //center on the y axis 
                2048f, //full stage
                baseRect.h * 1.2f);         //reelplate's height + 20%

            pReel.SetSecondaryClipRect(reelRegionRect);


        }

        /// <summary>
        /// Before each shown line, clears the previous line's widened clips and hidden symbols. It
        /// then shows the GIG win box only when the winning symbol is a GIG symbol (8 to 12) and
        /// plays the new line's animations.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);

            ResetReelRect();
            ShowStaticSymbol(true);

            var showWinningLine = e as SlotEventShowWinningLine;
            var winningLine = showWinningLine.winningLines.At(showWinningLine.currentShowingIndex);

            if (IsGIGSymbol(winningLine.GetWinningSymbol()))
                HSRFI_GIGBonus.ShowWinBox();
            else
            {
                HSRFI_GIGBonus.HideWinBox();
            }
            PlayPayAnimation(winningLine);
        }
        //CHEAT_INSTASPIN_RIGHT 
        /// <summary>
        /// Instant spin the reels by stopping the reels immediately and broadcast a reel landed event immediately too
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }

            // Every active set, base or GIG, is landed reel by reel in index order within the same
            // call, so landing logic runs without waiting for any reel animation.
            SpinActiveReels();

            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
                        pListReelSets[i].HandleReelLandedEvent(j);
                    }
                }
            }
            SetupPostSpinVariables();
        }
        //CHEAT_INSTASPIN_RIGHT_END
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            HydraReelSet set = GetReelSet(reelSetID);
            float fReelRate = 250F;

            CheckForGigSymbolLanded(reelSetID, reelID);

            // Now check for the two branching events (bonus game and free spins)

            CheckForBonusSymbol(reelID);

            CheckForWildSymbolLanded(reelSetID, reelID);

            // Example: bonus symbols on reels 1 and 2 make the count 2 when reel 2 lands, so reel
            // 3 stops after 2630 ms instead of 250 unless the anticipation sound is already
            // playing. This branch never runs during free spins.
            if (_iNumOfBonusSymbolsLanded == 2 && reelID == 2 && !IsDoingFreeSpins)
            {
                _pSprite_Anticipation.SetMidPosition(GetRectForReel(reelID + 1).Center());
                _pSprite_Anticipation.SetFadeLevel(1f);
                _pSprite_Anticipation.StartAnimation();
                _pSprite_Part_Anticipation.SetMidPosition(GetRectForReel(reelID + 1).Center());
                _pSprite_Part_Anticipation.SetFadeLevel(1f);
                _pSprite_Part_Anticipation.StartAnimation();
                fReelRate = PlayReelAnticpationSound(reelID + 1);
            }
            else if (reelID == 3 && _iNumOfBonusSymbolsLanded >= 2 && !bInstaSpinsEnabled)
            {
                _pSprite_Anticipation.QueueStopAnimation(iCurrentTime + 400);
                _pSprite_Anticipation.QueueFadeFromCurrent(iCurrentTime, _FLOAT0, 500F);
                _pSprite_Part_Anticipation.QueueStopAnimation(iCurrentTime + 500);
                _pSprite_Part_Anticipation.QueueFadeFromCurrent(iCurrentTime, _FLOAT0, 500F);
            }


            // reelID < 4 keeps reelID + 1 a valid reel. This check runs after the bonus one, so
            // when both match, its position and delay replace the bonus ones.
            if (fullStackOfGigs >= 2 && reelID < 4)
            {
                _pSprite_Anticipation.SetMidPosition(GetRectForReel(reelID + 1).Center());
                _pSprite_Anticipation.SetFadeLevel(1f);
                _pSprite_Anticipation.StartAnimation();
                _pSprite_Part_Anticipation.SetMidPosition(GetRectForReel(reelID + 1).Center());
                _pSprite_Part_Anticipation.SetFadeLevel(1f);
                _pSprite_Part_Anticipation.StartAnimation();
                fReelRate = PlayReelAnticpationSound(reelID + 1);
            }
            else if (reelID == 4 && !bInstaSpinsEnabled)
            {
                _pSprite_Anticipation.QueueStopAnimation(iCurrentTime + 500);
                _pSprite_Anticipation.QueueFadeFromCurrent(iCurrentTime, _FLOAT0, 500F);
                _pSprite_Part_Anticipation.QueueStopAnimation(iCurrentTime + 500);
                _pSprite_Part_Anticipation.QueueFadeFromCurrent(iCurrentTime, _FLOAT0, 500F);
            }

            // The last reel stops nothing further. Stopping each next reel from here is what
            // chains the stops.
            if (reelID < set.GetNumberOfReels() - 1)
            {
                set.StopReel(reelID + 1, fReelRate);
            }

            // The anticipation sample stops when reel 3 lands after bonus anticipation and always
            // when reel 4 lands.
            if (reelID == 3 && _iNumOfBonusSymbolsLanded >= 2)
            {
                _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Stop();
            }

            if (reelID == 4)
            {
                _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Stop();
            }

            // Locking wilds are checked last, on the reel set of the current mode.
            CheckForLockingSymbol(reelID);
        }

        private void CheckForWildSymbolLanded(int reelSetID, int reelID)
        {
            HydraReelSet set = GetReelSet(reelSetID);
            for (int i = _INT1; i <= 3; i++)
            {
                if (IsDoingFreeSpins && set.GetSymbolImageIndex(reelID, i) == 15)
                {
                }
                if (IsDoingFreeSpins && set.GetSymbolImageIndex(reelID, i) == 14)
                {
                }
            }
        }

        /// <summary>
        /// Active and visible are switched together, so a set is either fully in play or fully
        /// hidden.
        /// </summary>
        private void ToggleReelSet(int iSetID, bool isEnabled)
        {
            pListReelSets.At(iSetID).SetIsActive(isEnabled);
            pListReelSets.At(iSetID).SetIsVisible(isEnabled);

        }
        /// <summary>
        /// One payline config per reel set ID: entries 0 to 3 read the base config and 4 to 18 the
        /// GiG config, matching the 19 sets built in InitReelSets.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();

            pPaylineConfigDataArray = new[]
            {
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_Base")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_Base")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_Base")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_Base")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG")),
                new PaylineConfigData(_assetMap_HSRFireAndIce.GetTextAssetData("HotShotRevolutionPaylineConfig_GiG"))
            };
        }

        /// <summary>
        /// Maps each reel case to a coordinate-loader rect, with the rect constants running in the
        /// opposite order to the case constants, from _INT5 for the first case down to _INT1 for
        /// the last. Any other ID returns a default-constructed rect.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
        {
            var rect = new PhantomRect();
            switch (iReelID)
            {
                case _INT0:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(_INT5);
                    break;
                case _INT1:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(_INT4);
                    break;
                case _INT2:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(_INT3);
                    break;
                case _INT3:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(_INT2);
                    break;
                case _INT4:
                    rect = _assetMap_HSRFireAndIce.coordLoader.GetRect(_INT1);
                    break;
            }

            return rect;
        }

        /// <summary>
        /// Bounding box from the upper-left of the first reel to the lower-right of the last.
        /// Example: first reel at x 100, y 200 and last reel at x 800, y 200, w 150, h 450 give
        /// (100, 200, 850, 450).
        /// </summary>
        private PhantomRect GetRectForAllReels()
        {
            PhantomRect firstReel = GetRectForReel(0);
            PhantomRect lastReel = GetRectForReel(_INT4);

            PhantomPoint lowerRight = new PhantomPoint(lastReel.x + lastReel.w, lastReel.y + lastReel.h);
            PhantomPoint upperleft = new PhantomPoint(firstReel.x, firstReel.y);
            PhantomRect phantomRect = new PhantomRect(firstReel.x, firstReel.y, (lowerRight.x - upperleft.x), (lowerRight.y - upperleft.y));
            return phantomRect;
        }

        /// <summary>
        /// During free spins the reel set ID is the mode the wheel selected; otherwise it is base
        /// set 0.
        /// </summary>
        protected virtual int GetAppropriateReelSet()
        {
            if (IsDoingFreeSpins)
                return _iSelectedFreeSpin;

            return 0;
        }

        public override void TriggerFreeSpins()
        {
            base.TriggerFreeSpins();
        }

        /// <summary>
        /// When payline cycling ends, clears pay animations, restores hidden symbols and reel
        /// clips, stops the GIG blinking and any five-of-a-kind still playing, and clears the
        /// last-reel locking flag so the locking-wild bonus is not queued again.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            StopAndClearPayAnimations();

            ShowStaticSymbol(true);

            ResetReelRect();
            if (HSRFI_GIGBonus.IsBlinking)
            {
                HSRFI_GIGBonus.EndPulseFade(_FLOAT1);
            }
            if (_isFiveOfAKindAnimationInProgress)
            {
                KillFiveOfAKindAnimation();
            }

            _hasLockingWildOnLastReel = false;
        }

        /// <summary>
        /// Swaps the shown set from base to the selected mode. CalibrateFreeSpinsInternal does the
        /// same swap without the base class step, for the trans-in bonus.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();

            ToggleReelSet(0, false);
            ToggleReelSet(_iSelectedFreeSpin, true);

        }

        /// <summary>
        /// Back to the base game: mode 0, payline cycling ended on the free-spin set and set 0's
        /// renderer reset, so no line from free spins lingers. Then the sets swap back.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();

            _iCurrentGameMode = _INT0;
            pListReelSets.At(_iSelectedFreeSpin).EndPaylineCycle();
            pListReelSets.At(0).GetPaylineRenderer().Reset();
            ToggleReelSet(0, true);
            ToggleReelSet(_iSelectedFreeSpin, false);
        }

        /// <summary>
        /// Set swap only; UpdateFreeSpinsTransIn calls it when the trans-in timer ends.
        /// </summary>
        private void CalibrateFreeSpinsInternal()
        {
            ToggleReelSet(0, false);
            ToggleReelSet(_iSelectedFreeSpin, true);
        }

        /// <summary>
        /// Set swap only; UpdateFreeSpinsTransOut calls it when the trans-out timer ends.
        /// </summary>
        private void CalibrateNormalSpinsInternal()
        {
            ToggleReelSet(0, true);
            ToggleReelSet(_iSelectedFreeSpin, false);
        }

        /**
         * Called when a bonus is awarded
         */

        public override void InitBonus()
        {
            // Dispatches on the bonus ID: 2 GIG, 3 five of a kind (base game only), 7 big win, 4
            // free-spin trans-in, 5 trans-out, 1 wheel, 8 exploding wild (modes 1 and 3), and 10
            // locking wild (modes 2 and 3). UpdateBonus runs the matching update for the same IDs.
            base.InitBonus();


            if (GetCurrentBonusID() == 2)
            {

                InitBonusGIG();
            }
            else if (GetCurrentBonusID() == 3)
            {
                if (!IsDoingFreeSpins)
                {
                    InitBonusFiveOfAKind();
                }
            }
            else if (GetCurrentBonusID() == 7)
            {
                InitBonusBigWin();
            }
            else if (GetCurrentBonusID() == 4)
            {
                InitFreeSpinTransIn();
            }
            else if (GetCurrentBonusID() == 5)
            {
                InitFreeSpinTransOut();
            }
            else if (GetCurrentBonusID() == 1)
            {
                InitBonusWheel();
            }
            else if (GetCurrentBonusID() == 8)
            {
                // In other modes no exploding-wild setup happens, but UpdateBonus still runs
                // UpdateExplodingWildBonus for this ID.
                if (_iCurrentGameMode == 1 || _iCurrentGameMode == 3)
                {
                    InitExplodingWildBonus();
                }
            }
            else if (GetCurrentBonusID() == 10)
            {
                if (_iCurrentGameMode == 2 || _iCurrentGameMode == 3)
                {
                    InitTimeForLockingWild();
                }
            }
        }

        /// <summary>
        /// Updates the overlay of each active set that uses this game's payline renderer. GIG sets
        /// use the plain renderer, so the type test skips them.
        /// </summary>
        public override void UpdatePaylineOverlayLayer()
        {
            base.UpdatePaylineOverlayLayer();

            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() && pListReelSets[i].GetPaylineRenderer() is HotShotRevolutionFireAndIceHDPaylineRenderer)
                {
                    (pListReelSets[i].GetPaylineRenderer() as HotShotRevolutionFireAndIceHDPaylineRenderer).UpdatePaylineOverlay();
                }
            }
        }



        /**
         * Called after bonusing has begun. The normal game should be paused until complete (result won't be payed out until later).
         */

        public override void UpdateBonus()
        {
            // Game layers update on every bonus frame before the bonus's own update, which calls
            // CheckPayoutStatus when that bonus finishes.
            base.UpdateBonus();
            UpdateGameLayers();

            if (GetCurrentBonusID() == 2)
            {
                UpdateBonusGIG();
            }
            else if (GetCurrentBonusID() == 1)
            {
                UpdateBonusWheel();
            }
            else if (GetCurrentBonusID() == 3)
            {
                UpdateBonusFiveOfAKind();
            }
            else if (GetCurrentBonusID() == 4)
            {
                UpdateFreeSpinsTransIn();
            }
            else if (GetCurrentBonusID() == 5)
            {
                UpdateFreeSpinsTransOut();
            }
            else if (GetCurrentBonusID() == 7)
            {
                UpdateBonusBigWin();
            }
            else if (GetCurrentBonusID() == 8)
            {
                UpdateExplodingWildBonus();
            }
            else if (GetCurrentBonusID() == 10)
            {
                UpdateTimeForLockingWild();
            }

        }


        /// <summary>
        /// Hides anticipation left over from the landing and starts the wheel on the winning wedge.
        /// Finding that wedge also sets _iSelectedFreeSpin and randomizes that reel set. The wheel
        /// background fades from 0 to 0.75 over 2000 ms.
        /// </summary>
        private void InitBonusWheel()
        {
            _pSprite_Anticipation.SetFadeLevel(_FLOAT0);
            _pSprite_Part_Anticipation.SetFadeLevel(_FLOAT0);
            HSRFI_Wheel_Bonus.InitBonus(GetWinningWheelWedges());
            if (!bInstaSpinsEnabled)
            {
                _pSprite_WheelBg.QueueFade(PhantomUtil.PhantomGetTimeMS(), _FLOAT0, 0.75F, 2000F);
            }
        }

        /// <summary>
        /// Fades out the overlays and the current mode's background, frame, tally and spikes over
        /// 1500 ms, fades the smoke and base ice spikes back in for the base game, and stops the
        /// mode's ambience at the end of the fade.
        /// </summary>
        private void FadeOutFreeSpinActiveLayers()
        {
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                _pSprite_FG_TransOut.QueueFade(iCurrentTime, _FLOAT1, 0F, 1500F);
                _pSprite_Part_Current_Ambient.QueueStopAnimation(iCurrentTime + 1500);
                _pSprite_Part_Smoke.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                _pSprite_Part_Smoke.StartAnimation();
                _pSprite_FG_TallyFont.QueueFade(iCurrentTime, _FLOAT1, 0F, 1500F);
                _pSprite_BaseIceSpikes.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
            }
            switch (_iCurrentGameMode)
            {
                case _INT1:
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_FG_FIRE_BKG.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_FG_FIRE_Frame.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_JP_FG_FIRE_Tally.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                    }
                    break;

                case _INT2:
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_FG_ICE_BKG.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_FG_ICE_Frame.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_IceSpikes.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_JP_FG_ICE_Tally.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                    }
                    // The melt sound plays for mode 2 even when insta spins skip the fades.
                    _assetMap_HSRFireAndIce.pSample_FS_Melt.Play();
                    break;

                case _INT3:
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_FG_FIRE_ICE_BKG.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_FG_FIRE_ICE_Frame.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_IceSpikes.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                        _pSprite_JP_FG_FIREICE_Tally.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                    }
                    break;
            }
        }

        /// <summary>
        /// Picks the trans-in and ambience for the selected mode, so _iSelectedFreeSpin must be 1
        /// to 3; for example, mode 2 takes _pSprite_FG_TransIn[1]. Smoke fades in for modes 1 and 3
        /// and out for mode 2, and the base ice spikes fade out.
        /// </summary>
        private void FadeInFreeSpinActiveLayer()
        {
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            _pSprite_Current_transIn = _pSprite_FG_TransIn[_iSelectedFreeSpin - 1];
            if (!bInstaSpinsEnabled)
            {
                _pSprite_Current_transIn.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
            }
            _pSprite_Part_Current_Ambient = _pSprite_Part_FG_Ambient[_iSelectedFreeSpin - 1];
            if (!bInstaSpinsEnabled)
            {
                _pSprite_Part_Current_Ambient.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                _pSprite_Part_Current_Ambient.StartAnimation();

            }

            if (_iSelectedFreeSpin == 1 || _iSelectedFreeSpin == 3)
            {
                if (!bInstaSpinsEnabled)
                {
                    _pSprite_Part_Smoke.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                }
            }
            else
            {
                if (!bInstaSpinsEnabled)
                {
                    _pSprite_Part_Smoke.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
                }
            }
            if (!bInstaSpinsEnabled)
            {
                _pSprite_BaseIceSpikes.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, 1500F);
            }
        }

        /// <summary>
        /// Polls the wheel each frame. On the first finished frame it fades the wheel and its
        /// background, starts a 750 ms timer and begins the free-spin layer fade-in; it then waits
        /// for that timer before payout continues.
        /// </summary>
        private void UpdateBonusWheel()
        {
            _dummyTimerWheelTransOut.Update();
            if (HSRFI_Wheel_Bonus.IsFinished())
            {
                if (!_isFadingOutWheel)
                {
                    _isFadingOutWheel = true;
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_WheelBg.QueueFade(PhantomUtil.PhantomGetTimeMS(), 0.75F, 0F, 1500F);
                    }
                    HSRFI_Wheel_Bonus.FadeOutOnDone();
                    if (!bInstaSpinsEnabled)
                    {
                        //making sure the wheel fadeout is finished before fading the static symbol
                        _dummyTimerWheelTransOut.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 750);
                    }
                    // Free-spin layers start fading in while the wheel fades out, and the trans-in
                    // bonus later fades in the mode's background.
                    FadeInFreeSpinActiveLayer();
                }

                // In insta mode nothing is queued on this timer, so the wait covers only the 750
                // ms fade when it is not insta.
                if (_dummyTimerWheelTransOut.ActionsComplete())
                {
                    CheckPayoutStatus();
                    _isFadingOutWheel = false;
                }
            }
        }

        /// <summary>
        /// Starts the game-in-game with the GIG symbols gathered during landing and the total bet.
        /// It resets the current set's payline renderer first so no base line stays drawn.
        /// </summary>
        private void InitBonusGIG()
        {

            pListReelSets.At(GetAppropriateReelSet()).GetPaylineRenderer().Reset();
            HSRFI_GIGBonus.InitBonus(hydraSymbols_GIGsymbols, GetTotalBetAmount(true));
            GetReelSet(GetAppropriateReelSet()).SetIsActive(false);    //otherwise, the original symbols will flash onscreen
            _assetMap_HSRFireAndIce.pSample_Intro.Play();
            _assetMap_HSRFireAndIce.pSample_GIG[0].Play();
        }

        /// <summary>
        /// Keeps the GIG bonus informed of pauses between free spins. When the active GIG set is
        /// cheating, builds a modified frame sequence for interrupt type 4 + the active GIG, which
        /// is that GIG's reel set ID, and interprets it at once. On finish it hands the GIG total
        /// to the bonus win amount and restores the base set.
        /// </summary>
        private void UpdateBonusGIG()
        {
            HSRFI_GIGBonus.pausedBetweenSpin = IsPausedBetweenFreeSpins();
            if (!IsPausedBetweenFreeSpins() && pListReelSets.At(4 + HSRFI_GIGBonus.iCurrentActiveGIG).GetIsCheating())
            {
                InterruptData interruptData = new InterruptData();
                // Giving up on making bonue frame sequences dynamic, just selects number of next spins
                interruptData.type = 4 + HSRFI_GIGBonus.iCurrentActiveGIG;
                (Interpreter as ContractedSlotGameInterpreter).InitializeFrameSequenceModification(interruptData, mathModel);
                List<Frame> modifiedBonusFrameSequence = (Interpreter as ContractedSlotGameInterpreter).ModifyFrameSequenceForSpin(interruptData, mathModel);
                InterpreterSpinData tempInterpreterSpinData = null;
                InterpretFrames(modifiedBonusFrameSequence, tempInterpreterSpinData);
                (Interpreter as ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(interruptData, mathModel);
            }
            HSRFI_GIGBonus.UpdateBonus();
            if (HSRFI_GIGBonus.IsFinished())
            {
                // Read before DeInit so the GIG total is captured first.
                m_i64BonusWinAmount = HSRFI_GIGBonus.TotalWinAmount;
                HSRFI_GIGBonus.DeInit();
                HSRFI_GIGBonus.StartBlinking();
                // Reactivates the set that InitBonusGIG deactivated.
                GetReelSet(GetAppropriateReelSet()).SetIsActive(true);
                (Interpreter as ContractedSlotGameInterpreter).DeinitializeFrameSequenceModification(new InterruptData(), mathModel);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Starts the five-of-a-kind particles and composition. A 0 ms dummy action lets
        /// UpdateBonusFiveOfAKind move to payout without waiting, while the composition keeps
        /// running under pSprite_FiveOfAKindDummyTimer and EndPaylineCycling can cut it short.
        /// </summary>
        private void InitBonusFiveOfAKind()
        {
            float currentTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                _isFiveOfAKindAnimationInProgress = true;
                _pSprite_Part_FiveOfKind.SetFadeLevel(1f);
                _pSprite_Part_FiveOfKind.StartAnimation();
                _pSprite_FiveOfAKind.SetFadeLevel(1f);
                _pSprite_FiveOfAKind.StartAnimation();
                pSprite_DummyTimer.QueueDummyAction(currentTime, 0);
                // The hold is the longer of the payline cycle and the composition, plus 1000 ms.
                // Example: 1500 and 2000 ms give a fade starting 3000 ms from now and a stop 500
                // ms later.
                currentTime += GetPaylineCycleInterval() > _pSprite_FiveOfAKind.GetAEComp().GetAnimationDuration() ? GetPaylineCycleInterval() : _pSprite_FiveOfAKind.GetAEComp().GetAnimationDuration();
                currentTime += _GIG_STOP_DELAY;
                _pSprite_FiveOfAKind.QueueFadeFromCurrent(currentTime, 0f, 500);
                _pSprite_FiveOfAKind.QueueStopAnimation(currentTime + 500);
                pSprite_FiveOfAKindDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), currentTime + 500);
            }
        }

        /// <summary>
        /// Empties a sprite's queued actions and stops its animation, so nothing queued can restart
        /// it later.
        /// </summary>
        private void ClearAnimQueue(PhantomSprite sprite)
        {
            sprite.ClearActionsQueue();
            sprite.StopAnimation();
        }

        /// <summary>
        /// Stops the five-of-a-kind timer and composition and hides it, so a new line or spin
        /// starts without it.
        /// </summary>
        private void KillFiveOfAKindAnimation()
        {
            ClearAnimQueue(pSprite_FiveOfAKindDummyTimer);
            ClearAnimQueue(_pSprite_FiveOfAKind);
            _isFiveOfAKindAnimationInProgress = false;
            _pSprite_FiveOfAKind.SetFadeLevel(0f);
        }

        /// <summary>
        /// Payout continues as soon as the short timer ends; the flag is cleared separately when
        /// the longer animation timer ends.
        /// </summary>
        private void UpdateBonusFiveOfAKind()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
            if (pSprite_FiveOfAKindDummyTimer.ActionsComplete())
            {
                _isFiveOfAKindAnimationInProgress = false;
            }
        }

        /// <summary>
        /// Holds the big-win bonus for 200 ms before payout continues; insta spins queue nothing.
        /// </summary>
        private void InitBonusBigWin()
        {
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(iCurrentTime, 200F);
            }
        }

        private void UpdateBonusBigWin()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }


        /// <summary>
        /// Turns off base celebrations for free spins; PreSpinCleanUp turns them back on only in
        /// mode 0. It starts a 2500 ms timer and fades in the selected mode's background, frame,
        /// tally and, for the ice modes, the spikes.
        /// </summary>
        private void InitFreeSpinTransIn()
        {
            pSlotCelebrationManager.SetShowCelebrations(false);
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(iCurrentTime, 2500);
            }
            // From here the game mode equals the selected free-spin set, which locking and
            // exploding wilds use as their reel set.
            _iCurrentGameMode = _iSelectedFreeSpin;
            // The free games spin the reel set of the mode the wheel chose.
            ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GameState = _iSelectedFreeSpin;
            switch (_iCurrentGameMode)
            {
                case _INT1:
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_FG_FIRE_BKG.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_FG_FIRE_Frame.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_JP_FG_FIRE_Tally.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                    }
                    break;

                case _INT2:
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_FG_ICE_BKG.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_FG_ICE_Frame.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_IceSpikes.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_JP_FG_ICE_Tally.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                    }
                    break;

                case _INT3:
                    if (!bInstaSpinsEnabled)
                    {
                        _pSprite_FG_FIRE_ICE_BKG.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_FG_FIRE_ICE_Frame.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_IceSpikes.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                        _pSprite_JP_FG_FIREICE_Tally.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, 1500F);
                    }
                    break;
            }

        }

        /// <summary>
        /// When the 2500 ms timer ends, fades out the trans-in, starts the free-spin music and the
        /// mode's ambient loop (index mode - 1), and switches to the free-spin set.
        /// </summary>
        private void UpdateFreeSpinsTransIn()
        {
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (pSprite_DummyTimer.ActionsComplete())
            {
                if (!bInstaSpinsEnabled)
                {
                    _pSprite_Current_transIn.QueueFade(iCurrentTime, _FLOAT1, _FLOAT0, _GIG_STOP_DELAY);
                }
                pSlotCelebrationManager.SetFreeSpinsMusic(_assetMap_HSRFireAndIce.pSample_FS_Loop);
                pSlotCelebrationManager.StartFreeSpinMusic();
                StartAmbientMusic(_iSelectedFreeSpin - 1);
                CalibrateFreeSpinsInternal();
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Clears wild positions and ends payline display on the free-spin set, so no free-spin
        /// line or pay animation carries into the base game.
        /// </summary>
        private void ClearFreeSpinVars()
        {
            _lockedWildSymbolPositions.Clear();
            _ExplodingWildSymbolPositions.Clear();

            pListReelSets.At(_iSelectedFreeSpin).EndPaylineCycle();
            pListReelSets.At(_iSelectedFreeSpin).GetPaylineRenderer().Reset();
            StopAndClearPayAnimations();
        }

        /// <summary>
        /// Fades out free-spin music and stops it after 2000 ms, or at once with insta spins. It
        /// shows the total won over the trans-out overlay and clears free-spin state. The outro
        /// sound and a second dummy action are queued 3000 ms later, so the transition does not
        /// finish before then.
        /// </summary>
        private void InitFreeSpinTransOut()
        {
            pSlotCelebrationManager.FadeOutFreeSpinMusic(0f, 15);
            if (!bInstaSpinsEnabled)
            {
                HydraTime.StartTimer(2000f, false, -1, StopFreeSpinMusic);
            }
            else
            {
                StopFreeSpinMusic();
            }
            _assetMap_HSRFireAndIce.pSample_FS_TotalWon.Play();
            float iCurrentTime = PhantomUtil.PhantomGetTimeMS();
            if (!bInstaSpinsEnabled)
            {
                _pSprite_FG_TransOut.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, _GIG_STOP_DELAY);
                // The formatting flag is the total bet being 100 or more.
                _pSprite_FG_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, ((GetTotalBetAmount(true) >= 100)), false, 1, true));
                _pSprite_FG_TallyFont.QueueFade(iCurrentTime, _FLOAT0, _FLOAT1, _GIG_STOP_DELAY);
                pSprite_DummyTimer.QueueDummyAction(iCurrentTime, 2000);
            }
            ClearFreeSpinVars();
            if (!bInstaSpinsEnabled)
            {
                iCurrentTime += 3000f;
                _pSprite_FG_TransOut.QueuePlaySound(iCurrentTime, _assetMap_HSRFireAndIce.pSample_FS_Outro);
                pSprite_DummyTimer.QueueDummyAction(iCurrentTime, 0);
            }
        }

        /// <summary>
        /// When the timer ends, clears locking wilds and fades out the mode layers before returning
        /// to mode 0 and the base set. The mode must still be the free-spin one when
        /// FadeOutFreeSpinActiveLayers reads it.
        /// </summary>
        private void UpdateFreeSpinsTransOut()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                _wildHandler.ClearLockingWild();
                FadeOutFreeSpinActiveLayers();
                _iCurrentGameMode = 0;
                CalibrateNormalSpinsInternal();
                CheckPayoutStatus();
            }
        }

        private void StartFreeSpinMusic()
        {
            pSlotCelebrationManager.StartFreeSpinMusic();
        }
        private void StopFreeSpinMusic()
        {
            pSlotCelebrationManager.StopFreeSpinMusic(0f);
            StopAmbientMusic();
        }
        /// <summary>
        /// Stores the index so StopAmbientMusic later stops the same loop.
        /// </summary>
        private void StartAmbientMusic(int index)
        {
            _currentAmbientIndex = index;
            _assetMap_HSRFireAndIce.pSample_FS_Ambient_Loop[_currentAmbientIndex].Loop();
        }

        private void StopAmbientMusic()
        {
            _assetMap_HSRFireAndIce.pSample_FS_Ambient_Loop[_currentAmbientIndex].Stop();
        }

        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            // Queue order decides play order. The five-of-a-kind bonus is skipped when the spin
            // also brings a big win or three bonus symbols. Three bonus symbols in the base game
            // queue the wheel, the trans-in and free spins in that order, then the GIG bonus
            // follows if three stacks landed. During free spins, exploding and locking wild
            // bonuses are queued when present.
            base.AddPrePayBonusRoundsToQueue(theQueue);

            if (!IsDoingFreeSpins && IsThereAtLeastOneFiveOfAKindPayline() && _iNumOfBonusSymbolsLanded < 3 && !WillTriggerBigWin())
            {
                AddFiveOfAKindBonusToQueue(theQueue);
            }
            if (WillTriggerBigWin())
            {
                AddBigWinnerToQueue(theQueue);
            }
            if (_iNumOfBonusSymbolsLanded == 3 && !IsDoingFreeSpins)
            {
                AddWheelBonusToQueue(theQueue);
                AddTransInFreeSpinsToQueue(theQueue);
                AddFreeSpinsBonusToQueue(theQueue);
            }
            if (WillTriggerGameInGame())
            {
                AddGameInGameBonusToQueue(theQueue);
            }
            if (IsDoingFreeSpins)
            {
                // Exploding wilds are looked for on the selected free-spin set.
                List<HydraSymbol> explodingWildSymbols = GetSymbolsOnReelSet(_iSelectedFreeSpin, 14);
                _hasExplodingWild = (explodingWildSymbols.Count > 0);
                //we need this because the normal game is playing when this transition happens
                if (_hasExplodingWild)
                {
                    AddTransInExplodingWildToQueue(theQueue);
                }
            }
            if (IsDoingFreeSpins && _hasLockingWildOnLastReel)
            {
                AddTransInLockingWildToQueue(theQueue);
            }
        }

        /// <summary>
        /// Queues the free-spin trans-out after pay once no free spins remain.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0)
            {
                AddTransOutFreeSpinsToQueue(theQueue);
            }
        }

        /// <summary>
        /// The GIG bonus line collects every visible GIG symbol (8 to 12) on the current set.
        /// </summary>
        private void AddGameInGameBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            var bonus = CreateNewBonus(2);

            SetWinningLinesForBonus(bonus, GetAppropriateReelSet(), true);

            AddBonusToQueue(bonus, theQueue);
        }

        /// <summary>
        /// Builds a bonus entry for the given ID. Trigger and transition times are 5 with insta
        /// spins; otherwise they come from the helpers, which give 0 for every ID this code
        /// creates. It asks for payline info only when the game-in-game will trigger this spin, and
        /// it always uses the payout task queue.
        /// </summary>
        private BonusInformation CreateNewBonus(int bonusID)
        {
            var bonusInformation = new BonusInformation
            {
                eTaskType = BonusRoundTasks.BONUS,
                iUniqueID = bonusID,
                fTimeToShowTriggered = bInstaSpinsEnabled ? 5F : GetTimeToShowTriggeredForBonus(bonusID),
                fTimeToTransitionOutOf = bInstaSpinsEnabled ? 5F : GetTimeToTransitionOutOfForBonus(bonusID),
            };
            if (WillTriggerGameInGame())
            {
                bonusInformation.bNeedsToShowPaylineInfo = true;
            }
            else
            {
                bonusInformation.bNeedsToShowPaylineInfo = false;
            }
            bonusInformation.m_bUsePayoutTaskQueue = true;
            return bonusInformation;
        }

        /// <summary>
        /// Free-spin entry with ID 0. The initial spin count comes from the math model for the
        /// number of bonus symbols landed, and the trigger text shows for 1000 ms, or 5 with insta
        /// spins.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation freeSpinBonus = new BonusInformation
            {
                bHideHUDItems = false,
                bNeedsToShowPaylineInfo = false,
                bNeedToShowTriggeredText = true,
                eTaskType = BonusRoundTasks.FREE_SPINS,
                iUniqueID = 0,
                fTimeToShowTriggered = bInstaSpinsEnabled ? 5F : _GIG_STOP_DELAY,
                fTimeToTransitionOutOf = 0,
                m_bUsePayoutTaskQueue = true,
                iFreeSpinCount = ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetNumberOfInitialFreeSpins(_iNumOfBonusSymbolsLanded),
                line =
                {
                    winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS
                }
            };

            AddBonusToQueue(freeSpinBonus, theQueue);
        }

        /// <summary>
        /// The line pays the free-spin total plus iFreeSpinWinOffset and is typed as a bonus line.
        /// Every symbol 13 on set 0 is marked as its trigger, and the line is added to set 0.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo line)
        {
            line.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
            line.text = GetFreeSpinsPaidText(line.creditsWon);
            line.winningLineType = WinningLineTypes.BONUS;

            SetTriggerSymbolsOnPayline(0, line, 13);
            pListReelSets.At(0).AddWinningLine(line);
        }

        private void AddFiveOfAKindBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateNewBonus(3), theQueue);
        }

        private void AddBigWinnerToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateNewBonus(7), theQueue);
        }

        private void AddTransInFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateNewBonus(4), theQueue);
        }

        private void AddTransOutFreeSpinsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateNewBonus(5), theQueue);
        }

        private void AddWheelBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            var bonus = CreateNewBonus(1);

            SetWinningLinesForBonus(bonus, GetAppropriateReelSet(), false);

            AddBonusToQueue(bonus, theQueue);
        }

        private void AddTransInExplodingWildToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateNewBonus(8), theQueue);
        }

        private void AddTransInLockingWildToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            AddBonusToQueue(CreateNewBonus(10), theQueue);
        }

        /// <summary>
        /// Never true while the GIG bonus is active or during free spins. Otherwise it compares the
        /// precomputed total win against the big-win threshold.
        /// </summary>
        private bool WillTriggerBigWin()
        {
            if (HSRFI_GIGBonus.GetIsActive() || _iCurrentGameMode > 0)
                return false;

            return BigWinThresholdMet(GetDummyTotalWinAmount());
        }

        /// <summary>
        /// Example: a total bet of 150 needs a win of at least 150 × 20 = 3000.
        /// </summary>
        private bool BigWinThresholdMet(long winAmount)
        {
            return (winAmount >= GetTotalBetAmount(true) * _BIG_WIN_THRESHOLD);
        }

        /// <summary>
        /// Returns the first paying symbol that is not index 0 (a wild in InitSymbolLists), or 0
        /// when every paying symbol is 0.
        /// </summary>
        private int GetNextWinningSymbolInTheWinLine(WinningLineInfo lineInfo)
        {
            int i;
            var hydraSymbols = lineInfo.GetPayingSymbolsInPayline();
            for (i = 0; i < hydraSymbols.Count; i++)
            {
                if (hydraSymbols[i].GetIndex() != 0)
                {
                    return hydraSymbols[i].GetIndex();
                }
            }
            return 0;
        }


        /// <summary>
        /// Needs a five-symbol win where every symbol is the winning symbol or 0. A line led by 0
        /// uses the next non-zero paying symbol. Example: 0, 0, 2, 2, 2 resolves to symbol 2 and
        /// counts 5, so it is true; 0, 0, 0, 0, 0 resolves to 0 and also counts 5.
        /// </summary>
        private bool IsWinLineFiveOfAKind(WinningLineInfo winlineInfo)
        {
            int matchCount = 0;
            PhantomArrayList<HydraSymbol> hydraSymbols = winlineInfo.GetSymbolsInPayline();

            if(winlineInfo.winningSymbolCount == 5)
            {
                int winningSymbol = winlineInfo.GetWinningSymbol();
                winningSymbol = (winningSymbol == 0) ? GetNextWinningSymbolInTheWinLine(winlineInfo) : winningSymbol;
                for (var index = 0; index < hydraSymbols.Count; index++)
                {
                    if (hydraSymbols.At(index).GetIndex() == winningSymbol || hydraSymbols.At(index).GetIndex() == 0)
                    {
                        matchCount++;
                    }
                }
                return (matchCount == 5);
            }

            return false;
        }

        /// <summary>
        /// Scans the precomputed paylines of the current mode's set and stops at the first
        /// five-of-a-kind.
        /// </summary>
        private bool IsThereAtLeastOneFiveOfAKindPayline()
        {
            PhantomArrayList<WinningLineInfo> _pPaylines = pListReelSets.At(GetAppropriateReelSet()).GetDummyPaylines(0, 0, IsDoingFreeSpins);
            for (var i = 0; i < _pPaylines.Size(); i++)
            {
                if (IsWinLineFiveOfAKind(_pPaylines[i]))
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Re-enables celebrations only in the base game, since the trans-in turns them off for
        /// free spins. It resets the GIG bonus for the coming spin and clears exploding-wild state
        /// and sparks.
        /// </summary>
        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();

            if (_iCurrentGameMode == 0)
            {
                pSlotCelebrationManager.SetShowCelebrations(true);
            }

            HSRFI_GIGBonus.Reset(IsDoingFreeSpins);
            _pSprites_Explodind_Spark.Clear();
            _ExplodingWildSymbolPositions.Clear();
            _wildHandler.ClearExplodingWild();
        }

        /// <summary>
        /// Every symbol 15 on visible rows 1 to 3 of this reel in the current mode's set starts a
        /// locking wild. The handler then updates its locked wilds for the reel.
        /// </summary>
        private void CheckForLockingSymbol(int reelID)
        {
            HydraReelSet set = GetReelSet(_iCurrentGameMode);
            for (int i = _INT1; i <= 3; i++)
            {
                if (set.GetSymbolImageIndex(reelID, i) == 15)
                {
                    InitLockingWildBonus(reelID, i);
                }
            }
            _wildHandler.UpdateLockedWilds(set, reelID);
        }

        /// <summary>
        /// Counts symbol 13 on rows 1 to 3 of this reel in set 0, in the base game only. The
        /// landing effect plays only while the count equals the reel index. For example, bonus
        /// symbols on reels 1, 2 and 3 give counts 1, 2 and 3 and use landing sprites 0, 1 and 2; a
        /// bonus on reel 0 raises the count but matches no reel.
        /// </summary>
        private void CheckForBonusSymbol(int reelID)
        {
            HydraReelSet set = GetReelSet(0);
            for (int i = _INT1; i <= 3; i++)
            {
                if (set.GetSymbolImageIndex(reelID, i) == 13 && !IsDoingFreeSpins)
                {
                    _iNumOfBonusSymbolsLanded++;
                    if (!bInstaSpinsEnabled)
                    {
                        if (_iNumOfBonusSymbolsLanded == reelID)
                        {
                            _pSprite_Bonus_landing[reelID - 1].SetMidPosition(set.GetSymbolMidPosition(reelID, i));
                            _pSprite_Bonus_landing[reelID - 1].SetFadeLevel(1f);
                            if (!bInstaSpinsEnabled)
                            {
                                _pSprite_Bonus_landing[reelID - 1].StartAnimation();
                            }
                        }

                        // Because the count is at least 1 here, a match always means reel 1 or
                        // higher. The thump for reel r is sample r - 1, and the third one queues
                        // the bonus bell to play after that thump's length.
                        if (reelID > 0 && _iNumOfBonusSymbolsLanded == reelID)
                        {
                            _assetMap_HSRFireAndIce.pSample_ThumpBonusLanding[reelID - 1].Play();
                            if (reelID == 3)
                            {
                                pSprite_SoundController.QueuePlaySound(PhantomUtil.PhantomGetTimeMS() + _assetMap_HSRFireAndIce.pSample_ThumpBonusLanding[reelID - 1].GetSampleLength(), _assetMap_HSRFireAndIce.pSample_BonusBell);
                            }
                        }
                    }

                }
            }
        }

        /// <summary>
        /// Hides all five bonus landing effects once the spin is done.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            int i = 0;
            for (i = 0; i < 5; i++)
            {
                _pSprite_Bonus_landing[i].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Holds the locking-wild bonus for one ice wild animation length; UpdateTimeForLockingWild
        /// waits on it.
        /// </summary>
        private void InitTimeForLockingWild()
        {
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _assetMap_HSRFireAndIce.pAEComp_SYM_Ice_Wild.GetAnimationDuration());
            }
        }

        private void UpdateTimeForLockingWild()
        {
            if (pSprite_DummyTimer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Creates the locking-wild effect at the symbol's position. A successful creation on reel
        /// 4 sets the last-reel flag that queues bonus 10. Each call also queues an ice wild
        /// animation length on the shared dummy timer.
        /// </summary>
        private void InitLockingWildBonus(int reelId, int row)
        {
            HydraReelSet set = GetReelSet(_iCurrentGameMode);
            HydraSymbol wild = set.GetReel(reelId).GetReelSymbol(row);
            HotShotRevolutionFireAndIceHDLockingWild wildAeComp = _wildHandler.CreateLockingWild(wild, set.GetReel(reelId).GetSymbolMidPosition(row));
            if (wildAeComp != null && reelId == 4)
            {
                _hasLockingWildOnLastReel = true;
            }
            if (!bInstaSpinsEnabled)
            {
                pSprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), _assetMap_HSRFireAndIce.pAEComp_SYM_Ice_Wild.GetAnimationDuration());
            }
        }

        /// <summary>
        /// Runs only when an exploding wild was found before pay. Targets come from the math model,
        /// are marked dirty, and the wild handler returns the explosion duration that the exploding
        /// timer then waits on.
        /// </summary>
        private void InitExplodingWildBonus()
        {
            if (!_hasExplodingWild)
            {
                return;
            }
            int i;
            float fDuration = 0f;
            List<HydraSymbol> hydraSymbols = GetSymbolsOnReelSet(_iSelectedFreeSpin, 14);
            _ExplodingWildSymbolPositions = ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetExplodingWildLocations();
            // With fewer math positions than exploding symbols, and at least one locked wild, one
            // random locked-wild position is appended for each exploding symbol. Random.Range with
            // int bounds excludes the top, so rand is always a valid index. Example: 2 symbols, 1
            // math position and 3 locked wilds give 1 + 2 = 3 positions, which may repeat.
            if (_ExplodingWildSymbolPositions.Count < hydraSymbols.Count)
            {
                var lockedWildsList = _wildHandler.GetLockedWildsList();
                if (lockedWildsList != null && lockedWildsList.Count > 0)
                {
                    for (i = 0; i < hydraSymbols.Count; i++)
                    {
                        int rand = Random.Range(0, lockedWildsList.Count);
                        var position = lockedWildsList[rand].GetLockedPosition();
                        _ExplodingWildSymbolPositions.Add(position);
                    }
                }
            }
            // Each target symbol is marked dirty before the handler starts the explosion.
            for (i = 0; i < _ExplodingWildSymbolPositions.Count; i++)
            {
                SlotSymbolPosition position = _ExplodingWildSymbolPositions[i];
                GetReelSet(_iCurrentGameMode).GetReel(position.reel).GetReelSymbol(position.row).SetSymbolAsDirty();
            }
            fDuration = _wildHandler.InitExplodingWild(hydraSymbols, _ExplodingWildSymbolPositions, GetReelSet(_iCurrentGameMode));
            if (!bInstaSpinsEnabled)
            {
                pSprite_ExplodingDummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), fDuration);
            }
        }

        /// <summary>
        /// True when the symbol at the position on the current mode's set is wild.
        /// </summary>
        private bool HasMatchingPosition(SlotSymbolPosition position)
        {
            return GetReelSet(_iCurrentGameMode).GetReel(position.reel).GetReelSymbol(position.row).SymbolIsWild();
        }

        /// <summary>
        /// Drops exploding positions whose symbol is already wild. Indices are gathered from the
        /// back, so removing them in that order never shifts one still to be removed.
        /// </summary>
        private void RemoveDuplicatedEntries()
        {
            int i = 0;
            List<int> indicesList = new List<int>();
            for (i = _ExplodingWildSymbolPositions.Count - 1; i >= 0; i--)
            {
                if (HasMatchingPosition(_ExplodingWildSymbolPositions[i]))
                {
                    indicesList.Add(i);
                }
            }
            for (i = 0; i < indicesList.Count; i++)
            {
                _ExplodingWildSymbolPositions.RemoveAt(indicesList[i]);
            }
            indicesList.Clear();
        }

        /// <summary>
        /// When the explosion timer ends, the handler finishes on the current set, the flag clears
        /// so the next spin starts clean, and payout continues.
        /// </summary>
        private void UpdateExplodingWildBonus()
        {
            if (pSprite_ExplodingDummyTimer.ActionsComplete())
            {
                _wildHandler.EndExplodingWildBonus(GetReelSet(_iCurrentGameMode));
                _hasExplodingWild = false;
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Only bonus ID 0 waits 2000 ms before the trigger shows; every other ID gets 0, and insta
        /// spins get 0.
        /// </summary>
        private float GetTimeToShowTriggeredForBonus(int iBonusID)
        {
            var fTime = 0F;
            if(bInstaSpinsEnabled)
            {
                return 0F;
            }
            if (iBonusID == 0)
            {
                fTime = 2000F;
            }

            return fTime;
        }

        /// <summary>
        /// Every bonus leaves with no transition time.
        /// </summary>
        private float GetTimeToTransitionOutOfForBonus(int iBonusID)
        {
            var fTime = 0F;

            return fTime;
        }

        /// <summary>
        /// A reel whose set holds three of its own GIG symbol, 8 + reel index, counts as a full
        /// stack and lights that reel's flame for 1000 ms. Example: three symbol 10s on reel 2
        /// raise fullStackOfGigs. Every visible row holding that symbol adds its image to the list
        /// the GIG bonus receives, even without a full stack.
        /// </summary>
        private void CheckForGigSymbolLanded(int reelSetID, int reelID)
        {
            if (pListReelSets.At(reelSetID).GetNumberOfSymbolsOnReel(reelID, iGIGSymbolList[reelID]) == 3)
            {
                float time = PhantomUtil.PhantomGetTimeMS();
                pSprites_FlameBehindLogos[reelID].SetFadeLevel(1f);
                if (!bInstaSpinsEnabled)
                {
                    pSprites_FlameBehindLogos[reelID].QueueStartAnimation(time);
                    pSprites_FlameBehindLogos[reelID].QueueStopAnimation(time + _GIG_STOP_DELAY);
                }
                fullStackOfGigs++;
            }
            HydraSlotReel reel = pListReelSets.At(reelSetID).GetReel(reelID);
            for (int i = 1; i <= reel.GetNumberOfVisibleRows(); i++)
            {
                if (reel.GetHydraSymbolOnRow(i).GetIndex() == iGIGSymbolList[reelID])
                {
                    hydraSymbols_GIGsymbols.Add(pListReelSets.At(reelSetID).GetHydraSymbolImage(reelID, i));
                }
            }
        }

        /// <summary>
        /// Returns false for reel 3 with one GIG symbol so far and for reel 4 with at most two;
        /// every other pair returns true. For example, (3, 2) gives true and (4, 2) gives false.
        /// </summary>
        private bool ShouldPlayGIGLandingSound(int iReelID, int numOfGIGSymbolsSoFar)
        {
            if ((iReelID == 3 && numOfGIGSymbolsSoFar == 1) ||
                (iReelID == 4 && numOfGIGSymbolsSoFar <= 2))
            {

                return false;
            }
            return true;
        }

        /// <summary>
        /// Three or more full stacks trigger the game-in-game.
        /// </summary>
        private bool WillTriggerGameInGame()
        {
            return fullStackOfGigs >= 3;
        }
        private bool IsGIGSymbol(int symbolID)
        {
            return (symbolID == 8 || symbolID == 9 || symbolID == 10 || symbolID == 11 || symbolID == 12);
        }

        /// <summary>
        /// Function to setup the corresponding bonus reel set with the correct wins. Disables the currently active reel set(s).
        /// </summary>
        protected virtual void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery, bool bCheckforGIGsymbol = false)
        {
            // Scans every visible row of the queried set for GIG symbols (8 to 12) or bonus
            // symbols, depending on the flag. It builds one line from them with their positions,
            // indexes and count, and the last match becomes the line's winning symbol.
            var hydraSymbols = new PhantomArrayList<HydraSymbol>();

            HydraSymbol pCurrentSymbol = null;
            int j, k;
            var pNewLine = new WinningLineInfo();
            int iCurrentReelIndex;

            iCurrentReelIndex = iSetIDToQuery;

            pNewLine.winningLineType = pBonusInfo.line.winningLineType;
            for (j = 0; j < pListReelSets[iCurrentReelIndex].GetNumberOfReels(); j++)
            {
                for (k = 1; k < pListReelSets[iCurrentReelIndex].GetNumberOfVisibleRowsForReel(j) + 1; k++)
                {
                    pCurrentSymbol = pListReelSets[iCurrentReelIndex].GetHydraSymbolImage(j, k);

                    if (bCheckforGIGsymbol ? IsGIGSymbol(pCurrentSymbol.GetIndex()) : pCurrentSymbol.IsBonusSymbol())
                    {
                        pNewLine.AddSymbolOfInterest(j, k);
                        pNewLine.AddSlotSymbolPositionForWinningSymbol(new SlotSymbolPosition(j, k));
                        pNewLine.SetWinningHydraSymbol(pCurrentSymbol);
                        pNewLine.AddWinningSymbol(pCurrentSymbol.GetIndex());
                        hydraSymbols.Add(pCurrentSymbol);
                    }
                }
            }
            // The count is the number of matching symbols found, which can be 0.
            pNewLine.winningSymbolCount = hydraSymbols.Size();

            pNewLine.SetSymbolsInPayline(hydraSymbols);
            // The line goes onto the reel set only when the bonus asked for payline info, which
            // CreateNewBonus sets when the game-in-game will trigger.
            if (pBonusInfo.bNeedsToShowPaylineInfo)
            {
                pListReelSets[iCurrentReelIndex].AddWinningLine(pNewLine);
            }
            // The bonus keeps the line even when it is not added to the reel set.
            pBonusInfo.line = pNewLine;

        }
        #endregion


        #region Visuals

        public override void RenderBonusRound()
        {
            // Bonus frames draw the same game layers as normal play, so the reels stay visible
            // behind each bonus.
            base.RenderBonusRound();

            RenderGameLayers();
        }

        #region Layer: Updates
        public override void UpdateGameObjects()
        {
            // Sets 0 to 3 update every frame, whether active or not, while GIG sets update only
            // while active. The timer sprites ticked after them are the ones whose ActionsComplete
            // the bonus updates poll.
            for (var i = 0; i < pListReelSets.Size(); i++)
            {
                if (i >= 0 && i <= 3)
                {
                    pListReelSets[i].Update();
                }
                else if (pListReelSets[i].GetIsActive())
                {
                    pListReelSets[i].Update();
                }
            }
            _pSprite_Anticipation.Update();
            _pSprite_Part_Anticipation.Update();
            pSprite_SymbolFadeControl.Update();
            pSprite_DummyTimer.Update();
            pSprite_ExplodingDummyTimer.Update();
            pSprite_SoundController.Update();
        }

        public override void UpdateReelPlateLayer()
        {
            // Updates every mode's background, frame, tally and spike sprite each frame, not only
            // the current mode's, along with the flames, logos and current ambience.
            base.UpdateReelPlateLayer();
            _pSprite_BaseIceSpikes.Update();
            _pSprite_Part_BG_Ambient.Update();
            _pSprite_Part_Smoke.Update();
            _pSprite_JP_BG_Tally.Update();
            _pSprite_BG_Frame.Update();
            _pSprite_FG_FIRE_BKG.Update();
            _pSprite_JP_FG_FIRE_Tally.Update();
            _pSprite_FG_FIRE_Frame.Update();
            _pSprite_IceSpikes.Update();
            _pSprite_FG_ICE_BKG.Update();
            _pSprite_JP_FG_ICE_Tally.Update();
            _pSprite_FG_ICE_Frame.Update();
            _pSprite_IceSpikes.Update();
            _pSprite_FG_FIRE_ICE_BKG.Update();
            _pSprite_JP_FG_FIREICE_Tally.Update();
            _pSprite_FG_FIRE_ICE_Frame.Update();
            for (var i = 0; i < pSprites_FlameBehindLogos.Length; i++)
            {
                pSprites_FlameBehindLogos[i].Update();
            }
            _pSprite_JPLogos.Update();
            _pSprite_Part_Current_Ambient.Update();
        }

        /// <summary>
        /// Ticks the wheel bonus and the overlay sprites: trans-in and trans-out, tally, landing
        /// effects, wheel background, five of a kind and payline pay animations.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            var i = 0;
            base.UpdateGameOverlayLayer();
            HSRFI_Wheel_Bonus.UpdateWheelBonus();
            HSRFI_Wheel_Bonus.Update();
            HSRFI_Wheel_Bonus.UpdateWheel();
            _pSprite_FG_TransOut.Update();
            _pSprite_FG_TallyFont.Update();
            for (i = 0; i < 5; i++)
            {
                _pSprite_Bonus_landing[i].Update();
            }
            _pSprite_WheelBg.Update();
            _pSprite_FiveOfAKind.Update();
            _pSprite_Part_FiveOfKind.Update();
            for (i = 0; i < _pSpriteList_PaylineSymbols.Count; i++)
            {
                _pSpriteList_PaylineSymbols[i].Update();
            }
            _pSprite_Current_transIn.Update();
        }
        #endregion

        #region Layer: Rendering
        public override void RenderReelPlateLayer()
        {
            // Draws back to front: ambience and backgrounds, smoke and spikes, flames behind the
            // logos, then tallies and frames for each mode, logos and anticipation on top. Hidden
            // modes are drawn too and rely on their fade level.
            base.RenderReelPlateLayer();
             _pSprite_Part_BG_Ambient.Draw();
            _pSprite_FG_FIRE_BKG.Draw();
            _pSprite_FG_ICE_BKG.Draw();
            _pSprite_FG_FIRE_ICE_BKG.Draw();
            _pSprite_Part_Current_Ambient.Draw();
            _pSprite_Part_Smoke.Draw();
            _pSprite_BaseIceSpikes.Draw();
            for (var iSprite = 0; iSprite < pSprites_FlameBehindLogos.Length; iSprite++)
            {
                pSprites_FlameBehindLogos[iSprite].Draw();
            }
            _pSprite_JP_BG_Tally.Draw();
            _pSprite_BG_Frame.Draw();
            _pSprite_JP_FG_FIRE_Tally.Draw();
            _pSprite_FG_FIRE_Frame.Draw();
            _pSprite_IceSpikes.Draw();
            _pSprite_IceSpikes.Draw();
            _pSprite_JP_FG_ICE_Tally.Draw();
            _pSprite_FG_ICE_Frame.Draw();
            _pSprite_IceSpikes.Draw();
            _pSprite_JP_FG_FIREICE_Tally.Draw();
            _pSprite_FG_FIRE_ICE_Frame.Draw();
            _pSprite_JPLogos.Draw();
            _pSprite_Anticipation.Draw();
            _pSprite_Part_Anticipation.Draw();
        }

        /// <summary>
        /// Landing effects and the wheel background draw first. Five of a kind and the wheel are
        /// then clipped to the reel area, and the clip is removed before the full-screen
        /// transitions and tally draw.
        /// </summary>
        public override void RenderGameOverlay()
        {
            var i = 0;
            base.RenderGameOverlay();
            for (i = 0; i < 5; i++)
            {
                _pSprite_Bonus_landing[i].Draw();
            }
            _pSprite_WheelBg.Draw();

            DrawUtils.AddClipRect(GetRectForAllReels());
            _pSprite_FiveOfAKind.Draw();
            _pSprite_Part_FiveOfKind.Draw();
            HSRFI_Wheel_Bonus.DrawWheel();
            DrawUtils.RemoveLastClipRectAdded();

            _pSprite_Current_transIn.Draw();
            _pSprite_FG_TransOut.Draw();
            _pSprite_FG_TallyFont.Draw();
        }

        /// <summary>
        /// The GIG bonus and both wild effects update in the symbol overlay pass.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            HSRFI_GIGBonus.Update();
            _wildHandler.UpdateExplodingWild();
            _wildHandler.UpdateLockingWild();
        }
        public override void RenderSymbolsLayer()
        {
            // Renders the four normal sets, with inactive ones set invisible, before the GIG bonus
            // so the bonus draws on top of the reels.
            for (int i = 0; i <= 3; i++)
            {
                pListReelSets[i].Render();
            }
            HSRFI_GIGBonus.PreDraw();
            HSRFI_GIGBonus.Draw();




        }
        public override void RenderSymbolOverlayLayer()
        {
            // Pay animations draw above the symbols, followed by the growing, locking and
            // exploding wild effects in that order.
            base.RenderSymbolOverlayLayer();
            for (int i = 0; i < _pSpriteList_PaylineSymbols.Count; i++)
            {
                _pSpriteList_PaylineSymbols[i].Draw();
            }
            _wildHandler.DrawGrowingWild();
            _wildHandler.DrawLockingWild();
            _wildHandler.DrawExplodingWild();
        }

        /// <summary>
        /// Each meter shows its multiplier times the total bet; for example, a total bet of 300
        /// gives 3000 for the first meter and 3,000,000 for the last. The text is not refreshed
        /// while insta spins are on.
        /// </summary>
        public override void UpdateGameLogoAndInfoBanners()
        {
            for (int i = 0; i < pSprites_ProgFontMeters.Length; i++)
            {
                pSprites_ProgFontMeters[i].Update();
                if (!bInstaSpinsEnabled)
                {
                    pSprites_ProgFontMeters[i].SetText(
                       HydraUtil.GetFormattedNumberStringFromPennies(lProgMeterMultipers[i] * GetTotalBetAmount(true), true, ((m_iBetPerLine >= 100))
                            , false, 1, true));
                }
            }
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();
            for (int i = 0; i < pSprites_ProgFontMeters.Length; i++)
            {
                pSprites_ProgFontMeters[i].Draw();
            }

        }

        /// <summary>
        /// Draws overlays only for active sets that use this game's renderer, and draws none with
        /// insta spins.
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();
            if(bInstaSpinsEnabled)
            {
                return;
            }
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive() && pListReelSets[i].GetPaylineRenderer() is HotShotRevolutionFireAndIceHDPaylineRenderer)
                {
                    (pListReelSets[i].GetPaylineRenderer() as HotShotRevolutionFireAndIceHDPaylineRenderer).DrawPaylineOverlay();
                }
            }
        }


        /**
         * Called when the game is for sure in game and there is no bonus to show.
         */
        protected override void RenderGameLayers()
        {
            // Fixed back-to-front order: reel plate, win meters and banners, paylines, symbols and
            // their overlays, credit and dashboard text, overlays, celebrations, bet warning, then
            // the border.
            RenderReelPlateLayer();
            RenderCelebrationWinMeters();
            RenderGameLogoAndInfoBanners();
            RenderPaylineLayer();
            RenderPreSymbolLayer();
            RenderSymbolsLayer();
            RenderSymbolOverlayLayer();
            RenderPaylineOverlayLayer();
            RenderCreditAndBetInformation();
            RenderDashboardInformationText();
            RenderGameOverlay();
            RenderCelebrations();
            RenderChangeBetWarningInterface();
            RenderBorderLayer();
        }

        /// <summary>
        /// Builds a trigger line from every copy of the symbol on the given set, with the trigger
        /// paybox color, and records the symbol ID as the winning symbol.
        /// </summary>
        private void SetTriggerSymbolsOnPayline(int reelSetId, WinningLineInfo line, int symbolId)
        {
            PhantomArrayList<HydraSymbol> hydraSymbols = new PhantomArrayList<HydraSymbol>();
            List<HydraSymbol> retriggers = GetSymbolsOnReelSet(reelSetId, symbolId);
            line.payboxColor = new PhantomColor(0.98F, 0, 0.482F, 1);
            line.AddWinningSymbol(symbolId);
            for (int i = 0; i < retriggers.Count; i++)
            {
                HydraSymbol triggers = retriggers[i];
                line.AddSymbolOfInterest(triggers.SymbolPosition.reel, triggers.SymbolPosition.row);
                hydraSymbols.Add(triggers);
            }

            line.SetSymbolsInPayline(hydraSymbols);
            line.winningSymbolCount = hydraSymbols.Size();
        }

        /// <summary>
        /// Scans five reels and rows 1 to 3, so it suits only the five-reel normal sets.
        /// </summary>
        private List<HydraSymbol> GetSymbolsOnReelSet(int reelSetId, int symbolId)
        {
            List<HydraSymbol> retriggers = new List<HydraSymbol>();
            HydraReelSet triggerReels = GetReelSet(reelSetId);
            //All reels, that are visble show symbols then check to see if we a matched symbol  
            for (int i = 0; i < 5; i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    HydraSymbol symbol = triggerReels.GetHydraSymbolImage(i, j);
                    if (symbol.GetIndex() == symbolId)
                    {
                        retriggers.Add(symbol);
                    }
                }
            }
            return retriggers;
        }
        #endregion



        //Music
        public override void StartStoryboardMusic(float fFadeInTime)
        {
            // Reel-spin music plays only in the base game. Each spin takes the next track from the
            // selector and fades out the intro over 500 ms.
            if (!IsDoingFreeSpins)
            {
                iCurrentReelSpinTrack = pStoryboardMusicSelector.GetNextIndex();
                _assetMap_HSRFireAndIce.pSample_ReelSpin[iCurrentReelSpinTrack].Play();
                FadeOutIntro(500F);
            }

        }

        public override void StopStoryboardMusic(float fFadeOutTime)
        {
            // Fades the current track only if it exists and is still playing, so repeated stops do
            // nothing.
            if (!(_assetMap_HSRFireAndIce.pSample_ReelSpin[iCurrentReelSpinTrack] == null) && _assetMap_HSRFireAndIce.pSample_ReelSpin[iCurrentReelSpinTrack].IsPlaying())
            {
                _assetMap_HSRFireAndIce.pSample_ReelSpin[iCurrentReelSpinTrack].SetFadeOut(fFadeOutTime);
            }

        }

        #region Callbacks for buttons
        /// <summary>
        /// The paychart button handlers only play the click sound.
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
        #endregion

        #endregion
        #region Utility

        /// <summary>
        /// Starts the anticipation sample for reels 2, 3 or 4 if it is not already playing, and
        /// returns the next reel's stop delay: 2000 ms for reel 2 and 2630 for reels 3 and 4. Any
        /// other reel, a sample already playing, or insta spins give 250.
        /// </summary>
        private float PlayReelAnticpationSound(int reelID)
        {
            float fAnimationTimeDelay = 250;

            if (!bInstaSpinsEnabled)
            {
                switch (reelID)
                {
                    case _INT2:

                        if (!_assetMap_HSRFireAndIce.pSample_ReelAnticipate.IsPlaying())
                        {
                            _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Play();
                            fAnimationTimeDelay = 2000;
                        }
                        break;

                    case _INT3:

                        if (!_assetMap_HSRFireAndIce.pSample_ReelAnticipate.IsPlaying())
                        {
                            _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Play();
                            fAnimationTimeDelay = 2630;
                        }
                        break;

                    case _INT4:

                        if (!_assetMap_HSRFireAndIce.pSample_ReelAnticipate.IsPlaying())
                        {
                            _assetMap_HSRFireAndIce.pSample_ReelAnticipate.Play();
                            fAnimationTimeDelay = 2630;
                        }
                        break;
                }
            }
            return fAnimationTimeDelay;
        }

        /// <summary>
        /// Wedge values from the math model, one per wheel wedge.
        /// </summary>
        private int[] GetWheelStrips()
        {
            var wheelStrips = ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetWheelWedgeValues();
            return wheelStrips;
        }
        /// <summary>
        /// Converts the winning wedge index into its wedge value, which becomes _iSelectedFreeSpin,
        /// the free-spin mode and reel set. That set is randomized before it is shown, and the
        /// wedge index is returned for the wheel to land on.
        /// </summary>
        private int GetWinningWheelWedges()
        {
            ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetWinningWheelWedge();
            int iWedgeToShow = 0;
            iWedgeToShow = ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetWinningWheelWedge();
            _iSelectedFreeSpin = ((HotShotRevolutionFireAndIceHDMathModel)mathModel).GetWheelWedgeValues()[iWedgeToShow];
            pListReelSets[_iSelectedFreeSpin].RandomizeReels();
            return iWedgeToShow;
        }


        /// <summary>
        /// While the win amount is still counting up, stops the celebration and adds the rest to
        /// the free-spin total or to credits, and marks all paylines as shown. Payout continues at
        /// once only with insta spins or when nothing was counting.
        /// </summary>
        public override void AwardRemainingCredits()
        {
            if (pSlotCelebrationManager.IsWinAmountAdjusting())
            {
                pSlotCelebrationManager.StopCelebrations();
                long awardedAmount = pSlotCelebrationManager.AwardRemainingCredits();

                if (IsDoingFreeSpins)
                {
                    m_i64FreeSpinWinAmount += awardedAmount;
                }
                else
                {
                    m_iCredits += awardedAmount;
                }

                m_bShownAllWinningPaylines = true;
                if (bInstaSpinsEnabled)
                {
                    CheckPayoutStatus();
                }
            }
            else
            {
                CheckPayoutStatus();
            }
        }

        private bool WinningLineHasWild(WinningLineInfo winningLine)
        {
            return winningLine.ContainsAPayingWildSymbol();
        }

        /// <summary>
        /// Stops every pay animation started for the last line and empties the list so the same
        /// sprites can be reused.
        /// </summary>
        private void StopAndClearPayAnimations()
        {
            int i = 0;
            for (i = 0; i < _pSpriteList_PaylineSymbols.Count; i++)
            {
                _pSpriteList_PaylineSymbols[i].StopAnimation();
            }
            _pSpriteList_PaylineSymbols.Clear();
        }

        /// <summary>
        /// Stops the animation and queued fades of every symbol hidden by a pay animation. true
        /// shows them and false hides them, leaving the list intact.
        /// </summary>
        private void ShowStaticSymbol(bool bEnable)
        {
            for (int i = 0; i < _hSymbol.Count; i++)
            {
                _hSymbol[i].pSprite_Controller.StopAnimation();
                _hSymbol[i].pSprite_Controller.ClearActionsQueue();
                _hSymbol[i].pSprite_Controller.SetFadeLevel(bEnable ? _FLOAT1 : _FLOAT0);

            }

        }

        /// <summary>
        /// True when any paying symbol on the line has the given index.
        /// </summary>
        private bool WinningLineHasSymbol(int symbolIndex, WinningLineInfo lineInfo)
        {
            var hydraSymbols = lineInfo.GetPayingSymbolsInPayline();
            for (int i = 0; i < hydraSymbols.Count; i++)
            {
                if (hydraSymbols.At(i).GetIndex() == symbolIndex)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Clears the last line's pay animations, then sets up the new line unless insta spins are
        /// on. A normal line whose winning symbol type is _INT1, or that holds a paying wild,
        /// widens the clips of the winning reels. Lines with symbol 2, 3 or 15 swap in the Red 7 or
        /// Blue 7 animations or shine the locked wild. Bonus lines widen reels 1 to 3 that show
        /// symbol 13.
        /// </summary>
        private void PlayPayAnimation(WinningLineInfo winningLine)
        {
            int i = 0, j = 0, k = 0;
            HydraSlotReel reel;
            PhantomSprite pSprite = null;
            HydraReelSet set = pListReelSets.At(GetAppropriateReelSet());

            foreach (PhantomSprite sprite in _pSpriteList_PaylineSymbols)
            {
                sprite.StopAnimation();
            }
            _pSpriteList_PaylineSymbols.Clear();
            if (!bInstaSpinsEnabled)
            {
                switch (winningLine.winningLineType)
                {
                    case WinningLineTypes.NORMAL_PAYLINE:
                        if (winningLine.IsWinningSymbolType(_INT1) || WinningLineHasWild(winningLine))
                        {
                            for (i = 0; i < pListReelSets.Size(); i++)
                            {
                                set = GetReelSet(i);
                                if (set.GetIsActive())
                                {
                                    for (j = 0; j < winningLine.winningSymbolCount; j++)
                                    {

                                        reel = set.GetReel(j);
                                        k = pPaylineConfigDataArray[i].GetPaylineShapes()[winningLine.paylineIndex][j];
                                        // Rows 0 and 4 lie outside the visible rows 1 to 3 and are
                                        // hidden while the clip is widened; ResetReelRect shows
                                        // them again.
                                        reel.GetReelSymbol(_INT0).SetVisibility(false);
                                        reel.GetReelSymbol(_INT4).SetVisibility(false);
                                        CreateReelRect(j, reel);
                                    }
                                }
                            }
                        }
                       if (winningLine.winningLineType == WinningLineTypes.NORMAL_PAYLINE)
                        {
                            // Only the first winningSymbolCount reels are visited, and each uses
                            // the row that the payline shape gives for that reel on this set.
                            if (WinningLineHasSymbol(15, winningLine) || WinningLineHasSymbol(2, winningLine) || WinningLineHasSymbol(3, winningLine))
                            {
                                for (i = 0; i < pListReelSets.Size(); i++)
                                {
                                    set = GetReelSet(i);
                                    if (set.GetIsActive())
                                    {
                                        for (j = 0; j < winningLine.winningSymbolCount; j++)
                                        {
                                            reel = set.GetReel(j);
                                            k = pPaylineConfigDataArray[i].GetPaylineShapes()[winningLine.paylineIndex][j];
                                            pSymbol = reel.GetReelSymbol(k);
                                            if (pSymbol.GetIndex() == 3)
                                            {
                                            //kill animation so that it can be done again
                                            float time = PhantomUtil.PhantomGetTimeMS() + 100f;
                                                if (!bInstaSpinsEnabled)
                                                {
                                                    pSymbol.pSprite_Controller.QueueFade(time, 0f, 0f);
                                                }
                                                // The Blue 7 sprite for this reel replaces the
                                                // symbol, which fades to 0 in 100 ms and goes into
                                                // _hSymbol so ShowStaticSymbol can restore it.
                                                pSprite = _pSprite_Blue7[j];
                                                pSprite.SetMidPosition(pSymbol.GetMidPosition());
                                                pSprite.StartAnimation();
                                                _pSpriteList_PaylineSymbols.Add(pSprite);
                                                _hSymbol.Add(pSymbol);
                                            }
                                            if (pSymbol.GetIndex() == 2)
                                            {
                                            //kill animation so that it can be done again
                                            float time = PhantomUtil.PhantomGetTimeMS() + 100F;
                                                if (!bInstaSpinsEnabled)
                                                {
                                                    pSymbol.pSprite_Controller.QueueFade(time, _FLOAT0, _FLOAT0);
                                                }
                                                // Same swap as Blue 7, using this reel's Red 7
                                                // sprite.
                                                pSprite = _pSprite_Red7[j];
                                                pSprite.SetMidPosition(pSymbol.GetMidPosition());
                                                pSprite.StartAnimation();
                                                _pSpriteList_PaylineSymbols.Add(pSprite);
                                                _hSymbol.Add(pSymbol);
                                            }
                                            if (pSymbol.GetIndex() == 15)
                                            {
                                                //make locking wild symbols on the paylines shine
                                                HotShotRevolutionFireAndIceHDLockingWild lockingWild = _wildHandler.GetLockedWildAtPosition(pSymbol.SymbolPosition);
                                                if(lockingWild != null)
                                                {
                                                    lockingWild.PlayShineAnimation();
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                        break;

                    case WinningLineTypes.BONUS:
                        // Only the middle reels 1 to 3 are checked for symbol 13 on bonus lines.
                        for (i = 0; i < pListReelSets.Size(); i++)
                        {
                            set = GetReelSet(i);
                            if (set.GetIsActive())
                            {
                                for (j = 1; j < 4; j++)
                                {

                                    reel = set.GetReel(j);
                                    if (reel.GetSymbolCountOnReel(13) > 0)
                                    {
                                        reel.GetReelSymbol(_INT0).SetVisibility(false);
                                        reel.GetReelSymbol(_INT4).SetVisibility(false);
                                        CreateReelRect(j, reel);
                                    }
                                }
                            }
                        }
                        break;
                }

            }
        }
        #endregion
        #region Overrides
        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            // Passes the global cheating flag to the math model; this is skipped before the math
            // model exists.
            if (mathModel != null)
            {
                ((HotShotRevolutionFireAndIceHDMathModel)mathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;
            }
        }
        #endregion

    }
}

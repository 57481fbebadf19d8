/*
 * Runs a five-reel, three-row, 50-line slot with three reel sets: base, free games and a Ruby Link
 * bonus set. It overrides the base slot class's init, spin, landing, bonus and render hooks. The
 * init hooks depend on each other: the math model needs the game asset map, symbol lists need the
 * math model, reel sets need the symbol lists and reel rects, and border sprites read the current
 * reel set. On each spin, per-spin state is reset and SetupPostSpinVariables scans the landed
 * grid; then the reel-landed and bounce-finished callbacks chain the reel stops and play
 * anticipation and landing effects. Bonuses are queued by id (0 free spins, 1 transition in, 2
 * transition out, 3 retrigger, 4 Ruby Link) and run through InitBonus and UpdateBonus, and the
 * transitions form a small substate machine of enter and update delegates timed by sprites whose
 * queued actions act as timers.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;
using RENNOTIA.Foundation.Slot.Hydra.RubyLink;
using static RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty.RubyLinkNeptunesDynastyIds;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty
{
    /// <summary>Ruby Link Neptune's Dynasty</summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class RubyLinkNeptunesDynastySlotGame : OriginalIPSlotGame2015HD
    {
        /// <summary>
        /// Game-specific asset map holding the samples, tile maps, AE compositions and particles
        /// for this title, plus the math loader; created in InitAssetBundles, so every later init
        /// hook reads from it.
        /// </summary>
        private RubyLinkNeptunesDynastyAssetMap _assetMap_Game;
        /// <summary>
        /// Shared Ruby Link asset map; its Coords table supplies the rects and midpoints used here:
        /// midpoint 0 is the screen center, rect 0 the white box, 1 the paychart, 2–6 the reels, 7
        /// one symbol cell, 8 onward the bonus matrix, and 39–46 the jackpot labels.
        /// </summary>
        private RubyLinkAssetMap _assetMap_RubyLink;
        /// <summary>
        /// Game symbol lists indexed like the reel sets: [0] base, [1] free games with the doubling
        /// wild, and [2] built with the same settings as [0].
        /// </summary>
        private HydraSymbol[][] _symbols_Game;
        /// <summary>
        /// Symbols for the Ruby Link bonus reel set; ids SYM_11 to SYM_26 are the same objects as
        /// in _symbols_Game[0].
        /// </summary>
        private HydraSymbol[] _symbols_RubyLink;

        // Pre-load and cache
        private PhantomSprite _sprite_SoundHandler, _sprite_BonusDummyTimer;
        /// <summary>
        /// Base-game background, overlay and reel art; SwitchReelSet shows them for reel set 0 and
        /// hides them for any other set.
        /// </summary>
        private PhantomSprite _sprite_BaseBkg, _sprite_BaseBkgOverlay, _sprite_BaseReels;
        private PhantomSprite _sprite_BaseReelFrame;
        /// <summary>
        /// Base-game particle layers; InitGameIntro delays their start until the intro ends, and
        /// SwitchReelSet stops them while free games run.
        /// </summary>
        private PhantomSprite _sprite_BgBkgFishEFX, _sprite_BgBkgAmbient;

        // Cached known variables for sprite effects
        private PhantomSprite[][] _sprites_WildAnims, _sprites_FGWildAnims;
        /// <summary>
        /// Wild overlays started by PlayWildAnimations for the current win; only sprites in this
        /// list are updated and drawn, and EndPaylineCycling stops them and empties it.
        /// </summary>
        private List<PhantomSprite> _sprites_WildAnimsToPlay;
        /// <summary>
        /// Landing animations for Ruby Link feature symbols, indexed [reel][row] with the same row
        /// ids as the reel sets, four rows per reel.
        /// </summary>
        private PhantomSprite[][] _sprites_SymbolFeatAnims;
        /// <summary>
        /// Win overlays keyed by symbol id (SYM_1 to SYM_4 and SYM_10), each an array of five
        /// sprites indexed by reel.
        /// </summary>
        private Dictionary<int, PhantomSprite[]> _dict_BaseSymbolAnims;
        /// <summary>
        /// Front-fish particles for SYM_1 wins, indexed by position along the winning payline, not
        /// by reel.
        /// </summary>
        private PhantomSprite[] _sprites_SymAParticles;
        /// <summary>
        /// Symbols hidden while their win overlay plays; SetSymbolsInAPaylineVisible shows them
        /// again and empties the list.
        /// </summary>
        private List<HydraSymbol> _symbols_Payline;
        /// <summary>
        /// Feature symbols hidden under their landing animation; SetFeatureSymbolVisible shows and
        /// forgets them, either from the animation timer or at the next spin reset.
        /// </summary>
        private List<RubyLinkDecoratedHydraSymbol> _symbols_FeatureSymbolsThatLanded;

        // Intro
        private bool _bIsIntroClickedThrough, _bShouldUpdateIntro, _bPlayingIntro;
        /// <summary>
        /// Intro sprites; UpdateGameIntro releases and nulls them, and the null check on the banner
        /// sprite alone gates their update and draw.
        /// </summary>
        private PhantomSprite _sprite_IntroTimer, _sprite_IM_rubyLinkNeptunesDynasty, _sprite_IntroBKG, _sprite_IntroWave, _sprite_IntroBKGOverlay;
        /// <summary>
        /// Screen-center midpoint from coord 0; it is cached before any sprite is built because
        /// almost every full-screen sprite is placed with it.
        /// </summary>
        private PhantomPoint _point_ScreenCenter;

        /// <summary>
        /// One reel rect per reel, from coords 2–6; used to build each reel and to place the
        /// anticipation effect over the following reel.
        /// </summary>
        private PhantomRect[] _rects_Reels;

        // Free spins bonus
        private int _iCurrentReelSet;
        /// <summary>
        /// Bonus (SYM_10) tallies: reels that qualified for a landing sound this spin, qualifying
        /// reels already stopped, and bonus landing sounds played so far, which also indexes the
        /// escalating sample array.
        /// </summary>
        private int _iNumberOfBonusSymbolsLanded, _iNumberOfBonusSymbolsLandedSoFar, _iNumberOfBonusSymbolsTrigSoundsPlayedSoFar;
        /// <summary>
        /// Feature tallies: all feature symbols on the grid (the trigger count), reels that played
        /// a feature landing sound (the sample index), and feature symbols on qualifying reels
        /// already stopped.
        /// </summary>
        private int _iNumberOfFeatureSymbolsLanded, _iNumberOfReelsWithFeatureSymbolsSoFar, _iNumberOfFeatureSymbolsLandedSoFar;
        /// <summary>
        /// Feature symbols per reel this spin; GetDelayTimeToStopNextReel adds a reel's count to
        /// the running total when that reel lands.
        /// </summary>
        private int[] _ints_NumberOfFeatureSymbolsOnReel;
        /// <summary>
        /// Per-reel flags filled by SetupPostSpinVariables before any reel stops, then read as each
        /// reel lands to choose sounds, delays and overlays.
        /// </summary>
        private bool[] _bools_ShouldPlayBonusLandingSoundOnReel, _bools_ShouldPlayFeatureLandingSoundOnReel;
        /// <summary>
        /// During a Ruby Link respin, marks reels that already played a landing sound, so several
        /// symbols locking on one reel produce one sound.
        /// </summary>
        private bool[] _bools_HavePlayedFeatureLandingSoundOnReelThisSpin;

        // Variables to keep track for Ruby Link feature
        private List<HydraSymbol> _symbols_BonusSymbolsToBeTurnedOff;
        /// <summary>
        /// Highest jackpot rank landed per reel: 0 none, 1 mini, 2 minor, 3 major, as mapped by
        /// _dict_SymbolIdToJackpotId and voiced by PlayJackpotSymbolLandingSound.
        /// </summary>
        private int[] _ints_HighestJackpotSymbolLandedOnReel;
        /// <summary>
        /// Symbol id to jackpot rank; ids not in this map never raise a reel's rank, so they never
        /// trigger a jackpot landing sound.
        /// </summary>
        private Dictionary<int, int> _dict_SymbolIdToJackpotId;

        /// <summary>
        /// Index into the feature landing samples during a Ruby Link round; it advances once per
        /// reel that locks a symbol and returns to 0 when the bonus reaches its lock state.
        /// </summary>
        private int _iCurrentFeatureTrigSoundIndex;
        /// <summary>
        /// Set when a symbol locks during a Ruby Link respin; UpdateBonus uses it to reset the
        /// per-respin sound state exactly once on the next lock state.
        /// </summary>
        private bool _bReelsCurrentlySpinningDuringRubyLinkBonus;
        /// <summary>
        /// Per-reel minimum number of bonus reels already counted before this reel's bonus symbol
        /// counts and sounds; reel 4 needs two earlier ones.
        /// </summary>
        private Dictionary<int, int> _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound;
        /// <summary>
        /// Per-reel minimum running total of feature symbols for the feature landing sound; reels 3
        /// and 4 need 3 and 6.
        /// </summary>
        private Dictionary<int, int> _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound;
        /// <summary>
        /// Set by GetDelayTimeToStopNextReel when a reel should start anticipation, consumed by
        /// HandleBonusSymbolLanding, and cleared by ClearBonusSymbolOverlaysAndTurnSymbolsOn.
        /// </summary>
        private bool[] _bools_PlayAnticipationOnThisReel;

        /// <summary>
        /// Credit value shown on each credit feature symbol id, filled from GetCreditAwards the
        /// first time CreateSymbolList runs.
        /// </summary>
        private Dictionary<int, long> _dict_SymbolIDToValueOnSymbol;

        // Info text variables
        private PhantomSprite _sprite_InfotextBkg, _sprite_InfotextParticle, _sprite_JackpotGrandInfotextHeader, _sprite_JackpotMajorInfotextHeader, _sprite_JackpotMinorInfotextHeader, _sprite_JackpotMiniInfotextHeader, _sprite_JackpotGrandInfotextFont, _sprite_JackpotMajorInfotextFont, _sprite_JackpotMinorInfotextFont, _sprite_JackpotMiniInfotextFont;

        // Transitions
        private Dictionary<int, System.Action<float>> bonusEnterFuncs;
        /// <summary>
        /// Per-frame substate handlers called from UpdateMyBonuses, while bonusEnterFuncs run once
        /// on entry with the current time; keys 100–102 are the free-games intro and 200–202 the
        /// outro.
        /// </summary>
        private Dictionary<int, System.Action> bonusUpdateFuncs;
        /// <summary>
        /// Active transition substate; -1 means none, and UpdateMyBonuses then checks payout status
        /// instead of calling a handler.
        /// </summary>
        private int _iCurrentSubstate;

        /// <summary>
        /// Free-games art and the transition copies of both backgrounds, plus timer sprites whose
        /// queued dummy actions mark when the waves end and when base music should stop.
        /// </summary>
        private PhantomSprite _sprite_FreeGamesBkg, _sprite_FreeGamesBkgWaves, _sprite_FreeGamesBkgOverlay, _sprite_FreeGamesBkgAmbient, _sprite_FreeGamesReels, _sprite_FreeGamesWavesTimer, _sprite_BaseBkgForTransition, _sprite_FGBkgForTransition, _sprite_FGBkgOverlayForTransition, _sprite_StopBaseGameMusicTimer;
        /// <summary>
        /// Four anticipation particles used in turn within a spin, and five bonus landing overlays,
        /// one per reel.
        /// </summary>
        private PhantomSprite[] _sprites_Anticipation, _sprites_SymbolBonusLand;
        /// <summary>
        /// Intro, outro and retrigger compositions; _sprite_TallyFont is one sprite shared as a
        /// layer of both outro compositions.
        /// </summary>
        private PhantomSprite _sprite_FGIntroEnterAEComp, _sprite_FGIntroIdleAEComp, _sprite_FGIntroExitAEComp, _sprite_FGIntroExitParticle, _sprite_FGOutroEnterAEComp, _sprite_TallyFont, _sprite_FGOutroExitAEComp, _sprite_WhiteBox, _sprite_Retrigger;

        /// <summary>
        /// Next anticipation sprite to use; when the following reel lands, HandleBonusSymbolLanding
        /// stops the one just before this index.
        /// </summary>
        private int _iCurrentAnticipationIndex;
        /// <summary>
        /// Whether the base-music stop timer is armed, whether the waves loop is running, and
        /// whether a retrigger this spin holds back the free-games outro.
        /// </summary>
        private bool _bHaveQueuedDummyActionForStoppingBaseMusic, _bPlayingFreeGamesWaves, _bNeedToRetrigger;

        // Bonus
        private bool _hasRubyLinkFeatureTriggered, _bDidRubyLinkFeature, _bHasRubyLinkFeatureTriggeredInBase, _bHasRubyLinkFeatureTriggeredInFreeSpins;
        /// <summary>
        /// Ruby Link bonus object; it owns reel set 2 and is queued as bonus id 4.
        /// </summary>
        private RubyLinkBonus _bonus_RubyLink;
        /// <summary>
        /// Border sprites per reel, then per row ROW_1 to ROW_3; both kinds are shown under every
        /// landed feature symbol.
        /// </summary>
        private Dictionary<int, Dictionary<int, PhantomSprite>> _dict_RubyLinkBorderAEComp, _dict_RubyLinkBorderFrameStack;


        // Cheats
        private bool _bCheatGaffingRubyLink;
        /// <summary>
        /// Cheat button index whose text colour mirrors _bCheatGaffingRubyLink.
        /// </summary>
        private int _iCheatRubyLinkGaffingCheatId;
        /// <summary>
        /// Pickem button ids: entries before 2 are headers, and 15 and 17 are blank spacers; these
        /// are disabled and are skipped when a button id is turned into a symbol id.
        /// </summary>
        private const int CHEAT_FIRST_NON_HEADER_BUTTON_ID = 2;
        private const int CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID = 15;
        private const int CHEAT_SECOND_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID = 17;

        private bool _bIsCheatingFeatureSymbolType;
        /// <summary>
        /// Feature symbol id chosen in the pickem cheat, -1 when none;
        /// _bIsCheatingFeatureSymbolType records whether Set applied it to the math model.
        /// </summary>
        private int _iCHEATFeatureSymbolId;
        /// <summary>
        /// Pickem labels; each label's array index is the button id that
        /// SetFeatureSymbolTypeForNextSpin receives.
        /// </summary>
        private string[] _sCHEATFeatureSymbolTypes;

        // Keep track of available symbol position at spin
        private List<SlotSymbolPosition> _sspFeatureAvailablePositions = new List<SlotSymbolPosition>();

        /// <summary>The constructor</summary>
        public RubyLinkNeptunesDynastySlotGame() : base()
        {
            
        }

        /// <summary>Gets the intro music</summary>
        /// <returns>The music</returns>
        public override PhantomSample GetIntroMusic()
        {
            // Available only after InitAssetBundles; UpdateGameIntro fades this sample out when
            // the player clicks through the intro.
            return _assetMap_Game.sample_RLGameIntro;
        }

        /// <summary>Gets the storyboard music sample</summary>
        /// <returns>The sample</returns>
        public override PhantomSample GetStoryboardMusicSample()
        {
            return _assetMap_Game.sample_RLStoryboard;
        }

        /// <summary>Gets the storyboard ambient music sample</summary>
        /// <returns>The sample</returns>
        public override PhantomSample GetAmbientStoryboardMusicSample()
        {
            return _assetMap_Game.sample_RLStoryboardAmb;
        }

        /// <summary>Loads all asset bundles</summary>
        /// <param name="pLoadedBundles">The already loaded bundles</param>
        /// <param name="stageWidth">The stage width</param>
        /// <param name="stageHeight">The stage height</param>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            // The base bundles are set up first; both bundle keys must be present in
            // pLoadedBundles, since the dictionary indexer throws on a missing key.
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_Game = new RubyLinkNeptunesDynastyAssetMap(pLoadedBundles["RubyLinkNeptunesDynasty.unity3d"], stageWidth, stageHeight);
            _assetMap_RubyLink = new RubyLinkAssetMap(pLoadedBundles["RubyLink.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>Inits the math model</summary>
        public override void InitMathModel()
        {
            // Replaces the base model; every later cast to RubyLinkNeptunesDynastyMathModel relies
            // on this assignment, and the loader is attached before InitMathVars reads it.
            base.InitMathModel();
            mathModel = new RubyLinkNeptunesDynastyMathModel();
            mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);
            mathModel.InitMathVars();
        }

        /// <summary>Inits assets only</summary>
        public override void InitPreAssetVariables()
        {
            // Sets up counts, lookup tables and substate maps that the asset-based hooks use
            // later.
            base.InitPreAssetVariables();

            // All 50 paylines are bet; InitCelebrations scales its win thresholds from this count.
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = m_iNumberOfPaylines;

            // Reel set 0 (base) starts current; GetCurrentReelSet and the border placement in
            // InitPhantomSprites depend on this.
            _iCurrentReelSet = 0;

            _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound = new Dictionary<int, int>();
            // A reel's bonus symbol counts only when at least this many earlier reels already
            // counted; with bonus symbols on reels 0 and 4 only, reel 4 sees a count of 1, below
            // its 2, so it neither counts nor sounds.
            _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[0] = 0;
            _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[1] = 0;
            _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[2] = 0;
            _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[3] = 1;
            _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[4] = 2;

            _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound = new Dictionary<int, int>();
            // Compared with the running total of feature symbols including the current reel: two
            // on reel 0 and one on reel 3 give 3 at reel 3, which meets its threshold and plays
            // the sound.
            _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[0] = 0;
            _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[1] = 0;
            _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[2] = 0;
            _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[3] = 3;
            _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[4] = 6;

            _dict_BaseSymbolAnims = new Dictionary<int, PhantomSprite[]>();
            _dict_SymbolIDToValueOnSymbol = new Dictionary<int, long>();
            _symbols_Payline = new List<HydraSymbol>();
            _symbols_FeatureSymbolsThatLanded = new List<RubyLinkDecoratedHydraSymbol>();

            // Five entries, one per reel; all are reset for each spin in SetupPostSpinVariables.
            _bools_ShouldPlayBonusLandingSoundOnReel = new bool[5];
            _bools_ShouldPlayFeatureLandingSoundOnReel = new bool[5];
            _bools_HavePlayedFeatureLandingSoundOnReelThisSpin = new bool[5];
            _ints_HighestJackpotSymbolLandedOnReel = new int[5];

            _dict_SymbolIdToJackpotId = new Dictionary<int, int>();
            // Ranks 1, 2 and 3 select the mini, minor and major landing samples in
            // PlayJackpotSymbolLandingSound.
            _dict_SymbolIdToJackpotId[14] = 1;
            _dict_SymbolIdToJackpotId[13] = 2;
            _dict_SymbolIdToJackpotId[12] = 3;

            _bPlayingFreeGamesWaves = false;
            // -1: no transition substate is active yet.
            _iCurrentSubstate = -1;

            // SwitchToSubstate invokes these enter handlers: 100, 101 and 102 run the free-games
            // intro, 200, 201 and 202 the outro.
            bonusEnterFuncs = new Dictionary<int, System.Action<float>>();
            bonusEnterFuncs.Add(100, EnterFreeGamesTransInIntroSubstate);
            bonusEnterFuncs.Add(101, EnterFreeGamesTransInIdleSubstate);
            bonusEnterFuncs.Add(102, EnterFreeGamesTransInExitSubstate);

            bonusEnterFuncs.Add(200, EnterFreeGamesTransOutEnterSubstate);
            bonusEnterFuncs.Add(201, EnterFreeGamesTransOutIdleSubstate);
            bonusEnterFuncs.Add(202, EnterFreeGamesTransOutExitSubstate);

            bonusUpdateFuncs = new Dictionary<int, System.Action>();
            // UpdateMyBonuses indexes this map without a key check, so every substate that can be
            // current other than -1 needs an entry here.
            bonusUpdateFuncs.Add(100, UpdateFreeGamesTransInIntroSubstate);
            bonusUpdateFuncs.Add(101, UpdateFreeGamesTransInIdleSubstate);
            bonusUpdateFuncs.Add(102, UpdateFreeGamesTransInExitSubstate);

            bonusUpdateFuncs.Add(200, UpdateFreeGamesTransOutEnterSubstate);
            bonusUpdateFuncs.Add(201, UpdateFreeGamesTransOutIdleSubstate);
            bonusUpdateFuncs.Add(202, UpdateFreeGamesTransOutExitSubstate);

            _ints_NumberOfFeatureSymbolsOnReel = new int[5];
            _symbols_BonusSymbolsToBeTurnedOff = new List<HydraSymbol>();

            _bools_PlayAnticipationOnThisReel = new bool[5];
        }

        /// <summary>Inits assets and other classes</summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            // Queues the intro timeline as soon as the sprites exist; _bShouldUpdateIntro makes
            // UpdateGameObjects poll it until it ends or is clicked through.
            InitGameIntro();
            _bShouldUpdateIntro = true;
            _bIsIntroClickedThrough = false;
        }

        #region RubyLink event Handler
        /// <summary>On bounce finished event handler for ruby link</summary>
        private void HandleRubyLinkSubReel0OnBounceFinishedEvent(int rowId)
        {
            // Sub-reel bounce handlers for the bonus reel set (index 2); each passes rowId + 1 as
            // the row, so the lookup uses the same row keys as the border dictionaries.
            TurnOnRubyLinkBordersAndAnims(2, REEL_0, rowId + 1);
        }

        /// <summary>On bounce finished event handler for ruby link</summary>
        private void HandleRubyLinkSubReel1OnBounceFinishedEvent(int rowId)
        {
            TurnOnRubyLinkBordersAndAnims(2, REEL_1, rowId + 1);
        }

        /// <summary>On bounce finished event handler for ruby link</summary>
        private void HandleRubyLinkSubReel2OnBounceFinishedEvent(int rowId)
        {
            TurnOnRubyLinkBordersAndAnims(2, REEL_2, rowId + 1);
        }

        /// <summary>On bounce finished event handler for ruby link</summary>
        private void HandleRubyLinkSubReel3OnBounceFinishedEvent(int rowId)
        {
            TurnOnRubyLinkBordersAndAnims(2, REEL_3, rowId + 1);
        }

        /// <summary>On bounce finished event handler for ruby link</summary>
        private void HandleRubyLinkSubReel4OnBounceFinishedEvent(int rowId)
        {
            TurnOnRubyLinkBordersAndAnims(2, REEL_4, rowId + 1);
        }

        /// <summary>Set feature sound played to true on given reel. On every other reel, set it to false.</summary>
        private void SetFeatureSoundPlayedOnThisReel(int reelId)
        {
            // Only reelId ends up true; the flag of every other reel is cleared.
            for (int i = 0; i < 5; i++)
            {
                if (i == reelId)
                {
                    _bools_HavePlayedFeatureLandingSoundOnReelThisSpin[i] = true;
                }
                else
                {
                    _bools_HavePlayedFeatureLandingSoundOnReelThisSpin[i] = false;
                }
            }
        }
        #endregion

        /// <summary>
        /// Builds the three game symbol lists and then the Ruby Link list, which copies references
        /// out of _symbols_Game[0], so it has to come after the loop.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();

            _symbols_Game = new HydraSymbol[3][];
            for (int i = 0; i < _symbols_Game.Length; i++)
            {
                _symbols_Game[i] = CreateSymbolList(i);

                for (int j = 0; j < _symbols_Game[i].Length; j++)
                {
                    // Pays come from the math model by symbol index; rendering is switched off for
                    // every symbol, and then only the wild and the bonus get it back.
                    _symbols_Game[i][j].SetSymbolPay((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetHydraSymbolPays(j));
                    _symbols_Game[i][j].SetRenderBehavior(false, false);
                }

                // SYM_0 is the wild in every list.
                _symbols_Game[i][SYM_0].SetWildBehavior(true, true);
                _symbols_Game[i][SYM_0].SetRenderBehavior(true, true);

                // In list 1 (free games) the wild doubles wins, both as a wild-only multiplier and
                // as a payline multiplier of 2.
                if (i == 1)
                {
                    _symbols_Game[i][SYM_0].SetWildOnlyMultiplierBehavior(2, true);
                    _symbols_Game[i][SYM_0].SetPaylineMultiplierBehavior(2, true);
                }

                // SYM_10 is the scatter bonus and is never wild; AddPrePayBonusRoundsToQueue
                // triggers on three qualifying reels of it.
                _symbols_Game[i][SYM_10].SetWildBehavior(false, false);
                _symbols_Game[i][SYM_10].SetIsBonusSymbol(true);
                _symbols_Game[i][SYM_10].SetRenderBehavior(true, true);
                _symbols_Game[i][SYM_10].SetIsScatterSymbol(true);
            }

            // Runs after the loop because it reads SYM_11–SYM_26 from _symbols_Game[0].
            _symbols_RubyLink = CreateRubyLinkSymbolList();
        }

        /// <summary>
        /// Builds a 28-entry list: SYM_0–SYM_10 plain, SYM_11–SYM_14 jackpot symbols, twelve credit
        /// symbols from SYM_15 and a plain SYM_27, all sized to the cell in coord rect 7.
        /// </summary>
        public HydraSymbol[] CreateSymbolList(int iReelSetID)
        {
            HydraSymbol[] symbols = new HydraSymbol[28];
            PhantomRect rectTileMap = _assetMap_RubyLink.Coords.GetRect(7);

            for (int symIdx = 0; symIdx < 11; symIdx++)
            {
                HydraSymbol sym;
                // Only the free-games list draws its wild from the FG wild composition, with the
                // wild texture in layer 0; the other lists use the wild's tile map.
                if (symIdx == SYM_0 && iReelSetID == 1)
                {
                    sym = new HydraSymbol(symIdx, null, rectTileMap.w, rectTileMap.h);
                    AnimatingAEComposition symAECompWild = (_assetMap_Game._aeComp_FG_Sym_Wild_Pay_AECompData.Clone() as AnimatingAEComposition);
                    PhantomSprite pSpriteSymWild = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_SymWild);
                    symAECompWild.ReplaceLayerWithPhantomSprite(0, pSpriteSymWild);

                    sym.SetAECompAsSymbolAnimation(symAECompWild);
                    
                }
                else
                {
                    sym = new HydraSymbol(symIdx, _assetMap_Game._animTileMaps_Symbols[symIdx], rectTileMap.w, rectTileMap.h);
                }

                symbols[symIdx] = sym;
            }

            // Jackpot symbols carry a texture overlay and take the math model's jackpot amount as
            // their value.
            symbols[SYM_11] = new RubyLinkDecoratedHydraSymbol(null, new PhantomRect(), PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_GrandJackpotSymbolOverlay), new PhantomRect(), SYM_11, _assetMap_Game._animTileMaps_Symbols[SYM_11], rectTileMap.w, rectTileMap.h, (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetGrandJackpotWinAmount(), null, false);
            symbols[SYM_12] = new RubyLinkDecoratedHydraSymbol(null, new PhantomRect(), PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_MajorJackpotSymbolOverlay), new PhantomRect(), SYM_12, _assetMap_Game._animTileMaps_Symbols[SYM_12], rectTileMap.w, rectTileMap.h, (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMajorJackpotWinAmount(), null, false);
            symbols[SYM_13] = new RubyLinkDecoratedHydraSymbol(null, new PhantomRect(), PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_MinorJackpotSymbolOverlay), new PhantomRect(), SYM_13, _assetMap_Game._animTileMaps_Symbols[SYM_13], rectTileMap.w, rectTileMap.h, (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMinorJackpotWinAmount(), null, false);
            symbols[SYM_14] = new RubyLinkDecoratedHydraSymbol(null, new PhantomRect(), PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_MiniJackpotSymbolOverlay), new PhantomRect(), SYM_14, _assetMap_Game._animTileMaps_Symbols[SYM_14], rectTileMap.w, rectTileMap.h, (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMiniJackpotWinAmount(), null, false);

            // Credit awards are used in order, so creditAwards[0] goes to SYM_15 and
            // creditAwards[11] to the twelfth credit symbol; the array needs at least 12 entries.
            long[] creditAwards = (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetCreditAwards();
            int k = 0;

            for (int symIdx = SYM_15; symIdx < (SYM_15 + 12); symIdx++)
            {
                // Every credit symbol reuses the SYM_15 tile map and draws its value with the
                // feature font in a rect shifted one cell width left and two cell widths wide.
                RubyLinkDecoratedHydraSymbol rubyLinkFeatureSymbol = new RubyLinkDecoratedHydraSymbol(_assetMap_RubyLink._font_SymFeature, new PhantomRect(1 * -rectTileMap.w, 0, 2 * rectTileMap.w, 0), null, new PhantomRect(), symIdx, _assetMap_Game._animTileMaps_Symbols[SYM_15], rectTileMap.w, rectTileMap.h, creditAwards[k], null, false);
                symbols[symIdx] = rubyLinkFeatureSymbol;

                // InitSymbolLists calls this method once per list; the guard stops Dictionary.Add
                // from throwing on the second and third calls.
                if (!_dict_SymbolIDToValueOnSymbol.ContainsKey(symIdx))
                {
                    _dict_SymbolIDToValueOnSymbol.Add(symIdx, creditAwards[k]);
                }
                k++;
            }
            // SYM_27 is a plain symbol drawn with the SYM_15 tile map.
            symbols[SYM_27] = new HydraSymbol(SYM_27, _assetMap_Game._animTileMaps_Symbols[SYM_15], rectTileMap.w, rectTileMap.h);

            return symbols;
        }

        /// <summary>
        /// Ruby Link list: SYM_0–SYM_10 are wrapped as decorated symbols with value 0 and the
        /// coloured box texture, and the feature ids reuse the base list's objects.
        /// </summary>
        public HydraSymbol[] CreateRubyLinkSymbolList()
        {
            HydraSymbol[] symbols = new HydraSymbol[28];
            PhantomRect rectTileMap = _assetMap_RubyLink.Coords.GetRect(7);

            //init regular symbols
            for (int symIdx = SYM_0; symIdx < SYM_11; symIdx++)
            {
                RubyLinkDecoratedHydraSymbol rubyLinkSym = new RubyLinkDecoratedHydraSymbol(null, new PhantomRect(), null, new PhantomRect(), symIdx, _assetMap_Game._animTileMaps_Symbols[symIdx], rectTileMap.w, rectTileMap.h, 0, assetMap_HydraBase.pTexture_coloredBox, true);
                symbols[symIdx] = rubyLinkSym;
            }

            //init jackpot symbol
            for (int symIdx = SYM_11; symIdx < SYM_27; symIdx++)
            {
                // These entries are the same object references as _symbols_Game[0], so a
                // visibility change through one list shows through the other.
                symbols[symIdx] = _symbols_Game[0][symIdx];
            }
            symbols[SYM_27] = new HydraSymbol(SYM_27, _assetMap_Game._animTileMaps_Symbols[SYM_15], rectTileMap.w, rectTileMap.h);
            return symbols;
        }

        /// <summary>
        /// Reel sets are appended in index order, 0 base, 1 free games, then 2 Ruby Link, which
        /// matches the ids used by GetCurrentReelSet, SwitchReelSet and the sub-reel handlers.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            for (int hydraIdx = 0; hydraIdx < 2; hydraIdx++) //only 2 real reel sets, base and FG.
            {
                this.InitReelSet(hydraIdx, m_iBetPerLine, _symbols_Game[hydraIdx], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetReelProbsForSet(hydraIdx));
            }

            // _bonus_RubyLink is created here, so this has to run before the bonus builds reel set
            // 2 below.
            SetupRubyLinkBonus();

            this.pListReelSets.Add(_bonus_RubyLink.InitReelSet(2, _symbols_RubyLink, (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetReelProbsForSet(2), new PhantomSample[] { assetMap_OIPBase.pSample_ReelStop }));
        }

        /// <summary>
        /// Creates the Ruby Link bonus over a 5 by 3 display matrix, wires its sub-reel bounce
        /// callbacks and sets its queue flags and jackpot ids.
        /// </summary>
        private void SetupRubyLinkBonus()
        {
            // iHighestDisplayableRowID - This is the highest ID row that the bonus bank will display.
            int iHighestDisplayableRowID = 3;
            // The ruby link symbols are ids 11 - 26
            List<int> iRubyLinkSymbolsIds = new List<int>();
            for (int symIdx = SYM_11; symIdx < SYM_27; symIdx++)
            {
                iRubyLinkSymbolsIds.Add(symIdx);
            }
            // iCreditsFeatureMatrixRectIDStart - The RectID of the first feature matrix rect (Top left index, not highest ID,. Aka the smallest row & smallest col)
            int iCreditsFeatureMatrixRectIDStart = 8;

            // Matrix rect id = 8 + 3 × reel + row, so reel 0 uses 8, 9 and 10, and reel 4 row 2
            // uses 8 + 12 + 2 = 22.
            PhantomRect[][] rectCreditsFeatureMatrix = new PhantomRect[5][];
            for (int idx = 0; idx < 5; idx++)
            {
                rectCreditsFeatureMatrix[idx] = new PhantomRect[iHighestDisplayableRowID];
                for (int idy = 0; idy < iHighestDisplayableRowID; idy++)
                {
                    rectCreditsFeatureMatrix[idx][idy] = _assetMap_RubyLink.Coords.GetRect(iCreditsFeatureMatrixRectIDStart + (iHighestDisplayableRowID * idx) + idy);
                }
            }

            // Entry i handles the bounce-finished event of sub-reel i.
            HydraSlotReel.DelegateOnBounceFinished[] delegateDecoratedSymbol = new HydraSlotReel.DelegateOnBounceFinished[]
            {
                HandleRubyLinkSubReel0OnBounceFinishedEvent,
                HandleRubyLinkSubReel1OnBounceFinishedEvent,
                HandleRubyLinkSubReel2OnBounceFinishedEvent,
                HandleRubyLinkSubReel3OnBounceFinishedEvent,
                HandleRubyLinkSubReel4OnBounceFinishedEvent,
            };

            _bonus_RubyLink = new RubyLinkBonus(5, iHighestDisplayableRowID, this.ShowAsCash, 6, rectCreditsFeatureMatrix, iRubyLinkSymbolsIds, 3, _assetMap_RubyLink, mathModel as HydraPhantomMathModel, bInstaSpinsEnabled);

            _bonus_RubyLink.m_bUsePayoutTaskQueue = false;
            _bonus_RubyLink.bNeedToShowTriggeredText = false;
            _bonus_RubyLink.bNeedToShowFreeSpinsRemainText = false;
            _bonus_RubyLink.bNeedsToShowPaylineInfo = true;
            // Unique id 4 is the case that InitBonus and UpdateBonus switch on for this bonus.
            _bonus_RubyLink.iUniqueID = 4;
            _bonus_RubyLink.eTaskType = BonusRoundTasks.BONUS;
            _bonus_RubyLink.fTimeToShowTriggered = 0.0f;
            _bonus_RubyLink.fTimeToTransitionOutOf = 0.0f;
            _bonus_RubyLink.OnBounceFinishedEvents = delegateDecoratedSymbol;
            // Mini, minor and major symbol ids are registered here; the grand amount is set
            // separately from the math model.
            _bonus_RubyLink.SetMiniMinorMajorJackpotSymbolIDs(SYM_14, SYM_13, SYM_12);
            _bonus_RubyLink.GrandJackpotWinAmount = (this.mathModel as RubyLinkNeptunesDynastyMathModel).GetGrandJackpotWinAmount();
        }        

        /// <summary>
        /// Called once for the base set and once for the free-games set; builds a 5-reel set with
        /// three rows per reel and wires its landing, bounce and multiplier callbacks back into
        /// this class.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            base.InitReelSet(iSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);

            // Only reel set 0 starts active, visible and broadcasting line info; SwitchReelSet
            // changes all three together later.
            bool isBaseReel = (iSetID == 0);

            HydraReelSet hydraSet = new HydraReelSet(ShowAsCash);
            hydraSet.SetNumberOfReels(5);
            hydraSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            hydraSet.AttachOnBounceFinishedDelegate(OnBounceFinished);
            hydraSet.SetReelSetID(iSetID);
            hydraSet.SetBetPerLine(betPerLine);
            hydraSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            hydraSet.AttachPaylineShapes(paylines);
            hydraSet.AttachPaylineColors(paylineColors);
            hydraSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            // A new renderer is made on every call; each set keeps the one attached to it, and
            // paylineRenderer ends up holding the last one made.
            this.paylineRenderer = new HydraPaylineRendererHD(assetMap_HydraBase.paylineDrawable, assetMap_HydraBase.payboxDrawable);
            (this.paylineRenderer as HydraPaylineRendererHD).SetPaylineThickness(9);
            (this.paylineRenderer as HydraPaylineRendererHD).SetHighlighterThickness(9);
            hydraSet.AttachPaylineRenderer(this.paylineRenderer as HydraPaylineRendererHD);

            for (int i = 0; i < 5; i++)
            {
                // Reel rects come from InitCoords, so coords have to be set up before reel sets.
                HydraSlotReel reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, _rects_Reels[i], true);
                reel.SetBounceEnabled(true);
                reel.SetDoesReelWindUpBeforeSpinning(false);
                reel.SetReelStopSound(assetMap_OIPBase.pSample_ReelStop);
                hydraSet.Add(reel);
            }

            hydraSet.SetIsActive(isBaseReel);
            hydraSet.SetIsVisible(isBaseReel);
            hydraSet.SetDoBroadcastLineInfo(isBaseReel);
            hydraSet.UsesPayoutEvaluator = false; //this game does not use the payout evaluator.
            hydraSet.Init();

            this.pListReelSets.Add(hydraSet);
        }

        /// <summary>Loads the pay line configuration file</summary>
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();
            this.pPaylineConfigData = new PaylineConfigData(assetMap_HydraBase.GetTextAssetData("PaylineConfiguration_50_Lines_GPlusDeluxe_5x3"));
        }

        /// <summary>Inits slot game coords</summary>
        protected override void InitCoords()
        {
            base.InitCoords();

            _rects_Reels = new PhantomRect[5];
            for (int i = 0; i < 5; i++)
            {
                // Coords 2 through 6 become the five reel rects, indexed by reel id.
                _rects_Reels[i] = _assetMap_RubyLink.Coords.GetRect(2 + i);
            }
        }

        /// <summary>Inits new hydra paychart</summary>
        /// <returns>The paychart instance</returns>
        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        /// <summary>Inits the on demand paychart</summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();
            // The payglass draws inside coord rect 1.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_RubyLink.Coords.GetRect(1));
        }

        /// <summary>Handles when the paychart is open</summary>
        public override void HandleOpenPaycharts()
        {
            base.HandleOpenPaycharts();
            // Each paychart handler calls the base first and then plays the shared button sound.
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        /// <summary>Handles when the paychart is closed</summary>
        /// <param name="e">The data for the event</param>
        public override void HandleClosePaycharts(SlotEvent e)
        {
            base.HandleClosePaycharts(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        /// <summary>Handles when the next paychart page is opened</summary>
        /// <param name="e">The data for the event</param>
        public override void HandleNextPaychart(SlotEvent e)
        {
            base.HandleNextPaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        /// <summary>Handles when the previous paychart page is opened</summary>
        /// <param name="e">The data for the event</param>
        public override void HandlePreviousPaychart(SlotEvent e)
        {
            base.HandlePreviousPaychart(e);
            assetMap_OIPBase.pSample_ButtonPressed.Play();
        }

        /// <summary>Inits the celebrations</summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // The thresholds scale with the payline count; with 50 lines the 18 amounts are 0, 5,
            // 11, 24, 36, 49, 149, 249, 374, 499, 624, 749, 1249, 1749, 2124, 2499, 4999 and 6249.
            long iMaxNumberOfPonies = m_iNumberOfPaylines;
            int[] winAmounts = new int[] { 0, Mathf.FloorToInt((0.125f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((0.250f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((0.50f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((0.75f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((1f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((3 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((5 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((7.5f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((10 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((12.5f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((15 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((25 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((35 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((42.5f * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((50 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((100 * iMaxNumberOfPonies) - 1), Mathf.FloorToInt((125 * iMaxNumberOfPonies) - 1) };
            // Count-up durations pair with winAmounts by index; both arrays have 18 entries.
            float[] durations = new float[] { 500, 500, 1000, 1000, 1000, 3692.3f, 7384.5f, 14769, 18461.3f, 22153.5f, 25845.8f, 14769, 14769, 29538, 29538, 44307, 44307, 59076 };

            OriginalIPSlotCelebrationsSample samples_MicroCelebration = new OriginalIPSlotCelebrationsSample(this._assetMap_Game._samples_MicroPay);
            OriginalIPSlotCelebrationsSample samples_SmallCelebration = new OriginalIPSlotCelebrationsSample(this._assetMap_Game._samples_SmallPay);
            OriginalIPSlotCelebrationsSample samples_MediumCelebration = new OriginalIPSlotCelebrationsSample(this._assetMap_Game._samples_CounterLoop, this._assetMap_Game._samples_CounterLoopStinger, true);
            OriginalIPSlotCelebrationsSample samples_BigCelebration = new OriginalIPSlotCelebrationsSample(this._assetMap_Game._samples_SmallJack, this._assetMap_Game._samples_SmallJackStinger, true);
            OriginalIPSlotCelebrationsSample samples_VeryBigCelebration = new OriginalIPSlotCelebrationsSample(this._assetMap_Game._samples_LargeJack, this._assetMap_Game._samples_LargeJackStinger, true);

            OriginalIPSlotCelebrations2015HD tt = this.pSlotCelebrationManager as OriginalIPSlotCelebrations2015HD;
            tt.InitFreeSpinSamples(this._assetMap_Game.sample_RLBonusLoop, this._assetMap_Game.sample_RLBonusBangUp, this._assetMap_Game.sample_RLBonusBangUpStinger);
            tt.SetFreeSpinMusicFadeInDuration(0);
            // Large and huge reuse the medium sample set, epic reuses the mega set, and hyper
            // reuses the ultra set.
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_MICRO, samples_MicroCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_SMALL, samples_SmallCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_MEDIUM, samples_MediumCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_LARGE, samples_MediumCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_HUGE, samples_MediumCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_MEGA, samples_BigCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_EPIC, samples_BigCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_ULTRA, samples_VeryBigCelebration);
            tt.AddCelebrationSample(CelebrationLevels.CELEBRATION_HYPER, samples_VeryBigCelebration);
            tt.AddCelebrationVoiceSamples(assetMap_OIPBase.pSample_CelebrationVoice[4]);
            tt.SetWinAmountsAndCountupDurations(winAmounts, durations);
            tt.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);
            tt.SetWinMeterCelebrationsActive(false);
        }

        /// <summary>Handles collectables being enabled</summary>
        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>Handles setting up the collectables info</summary>
        /// <param name="collectableInfo">The collectable info</param>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            collectableInfo.SetReelSetInfo(0, 15, -1);
            collectableInfo.SetReelSetInfo(1, 15, 0);
            collectableInfo.SetReelSetInfo(2, 15, 4);

            // Adds all 15 cells (5 reels × 3 rows) of reel set 2 to the collectables filter table.
            for (int i = 0; i < 5; i++)
            {
                for (int j = 0; j < 3; j++)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, i, j);
                }
            }
        }

        /// <summary>Inits all phantom sprites</summary>
        public override void InitPhantomSprites()
        {
            // Builds every cached sprite; it reads the current reel set for border positions, so
            // reel sets must already exist.
            base.InitPhantomSprites();

            // The screen center is cached first because nearly every sprite below is placed with
            // it.
            _point_ScreenCenter = _assetMap_RubyLink.Coords.GetMidPoint(0);

            _sprite_SoundHandler = new PhantomSprite();
            _sprite_BonusDummyTimer = new PhantomSprite();
            _sprite_IntroTimer = new PhantomSprite();

            #region intro screen
            // Intro banner with its particle system placed into layer 6 and all attached layers
            // animating together.
            PhantomParticleSystem particle = _assetMap_Game._particle_IM_RubyLinkNeptunesDynasty;
            PhantomSprite spriteIntroParticles = PhantomSpriteFactory.CreateParticleSprite(particle, new PhantomPoint(), 1f, true, true);
            _sprite_IM_rubyLinkNeptunesDynasty = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_IM_RubyLinkNeptunesDynasty_AECompData, _point_ScreenCenter, LAYER_ALPHA_NONE);
            _sprite_IM_rubyLinkNeptunesDynasty.GetAEComp().ReplaceLayerWithPhantomSprite(6, spriteIntroParticles); //Banner design Intro particle.
            _sprite_IM_rubyLinkNeptunesDynasty.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // The intro backgrounds use clones of the free-games background and overlay
            // compositions rather than the asset map's own instances.
            _sprite_IntroBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game._aeComp_FG_Bkg_AECompData.Clone() as AnimatingAEComposition, _point_ScreenCenter, LAYER_ALPHA_NONE);
            _sprite_IntroWave = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_IM_Waves, _point_ScreenCenter, 1, true, true);
            _sprite_IntroBKGOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._assetMap_Game._aeComp_FG_BkgOverlay_AECompData.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);
            #endregion

            #region basegame screen
            // Base art is built straight from the asset map compositions, centred on the screen.
            _sprite_BaseBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Bkg_AECompData, GetScreenCenter());
            _sprite_BaseBkgOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_BkgOverlay_AECompData, GetScreenCenter());

            _sprite_BaseReels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Reels_AECompData, GetScreenCenter());
            _sprite_BaseReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_RubyLink._aeComp_ReelFrame_AECompData, GetScreenCenter());

            _sprite_BgBkgFishEFX = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Bkg_Fish, _point_ScreenCenter, 1, true, true);
            _sprite_BgBkgAmbient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Bkg_Ambient, _point_ScreenCenter, 1, true, true);
            #endregion

            #region Info text area
            // Jackpot meter background and particle; the particle starts at once and keeps running
            // for the whole game.
            _sprite_InfotextBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_Feat_Jackpot_AECompData, GetScreenCenter());
            _sprite_InfotextParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_JackpotMeter, GetScreenCenter(), 1, true, true);
            _sprite_InfotextParticle.StartAnimation();

            // Jackpot header sprites sit at midpoints 39–42 and are drawn at half scale.
            _sprite_JackpotGrandInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotGrandInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(39));
            _sprite_JackpotGrandInfotextHeader.SetScale(0.5f);

            _sprite_JackpotMajorInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotMajorInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(40));
            _sprite_JackpotMajorInfotextHeader.SetScale(0.5f);

            _sprite_JackpotMinorInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotMinorInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(41));
            _sprite_JackpotMinorInfotextHeader.SetScale(0.5f);

            _sprite_JackpotMiniInfotextHeader = PhantomSpriteFactory.CreateTextureSprite(_assetMap_RubyLink._texture_JackpotMiniInfotextHeader, _assetMap_RubyLink.Coords.GetMidPoint(42));
            _sprite_JackpotMiniInfotextHeader.SetScale(0.5f);

            PhantomRect rectJackpotGrandInfotextFont = _assetMap_RubyLink.Coords.GetRect(43);
            // Each label shows its jackpot amount times the bet per line, formatted from pennies;
            // SetBetPerLine repeats this so the labels follow bet changes.
            string strJackpotGrandText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetGrandJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotGrandInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotGrand, rectJackpotGrandInfotextFont.Center(), 1f, strJackpotGrandText, rectJackpotGrandInfotextFont.w);

            PhantomRect rectJackpotMajorInfotextFont = _assetMap_RubyLink.Coords.GetRect(44);
            string strJackpotMajorText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMajorJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotMajorInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotMajor, rectJackpotMajorInfotextFont.Center(), 1f, strJackpotMajorText, rectJackpotMajorInfotextFont.w);

            PhantomRect rectJackpotMinorInfotextFont = _assetMap_RubyLink.Coords.GetRect(45);
            string strJackpotMinorText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMinorJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotMinorInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotMinor, rectJackpotMinorInfotextFont.Center(), 1f, strJackpotMinorText, rectJackpotMinorInfotextFont.w);

            PhantomRect rectJackpotMiniInfotextFont = _assetMap_RubyLink.Coords.GetRect(46);
            string strJackpotMiniText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMiniJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotMiniInfotextFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_JackpotMini, rectJackpotMiniInfotextFont.Center(), 1f, strJackpotMiniText, rectJackpotMiniInfotextFont.w);

            #endregion

            #region FG Transitions
            // Timer used during the intro transition to stop the base music at the right moment;
            // the flag shows whether it is armed.
            _sprite_StopBaseGameMusicTimer = new PhantomSprite();
            _bHaveQueuedDummyActionForStoppingBaseMusic = false;

            _sprite_FreeGamesWavesTimer = new PhantomSprite();
            _sprite_FreeGamesBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);
            // The waves composition is taken from the asset map without cloning and gets a
            // particle in layer 4 before it is wrapped in a sprite.
            AnimatingAEComposition compFreeGamesBkgWaves = _assetMap_Game._aeComp_FG_Bkg_Waves_AECompData;
            compFreeGamesBkgWaves.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite spriteFreeGamesBkgWaves = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Bkg_Waves, new PhantomPoint(), 1, true, true);
            compFreeGamesBkgWaves.ReplaceLayerWithPhantomSprite(4, spriteFreeGamesBkgWaves);
            _sprite_FreeGamesBkgWaves = PhantomSpriteFactory.CreateAnimatingAECompSprite(compFreeGamesBkgWaves, GetScreenCenter(), LAYER_ALPHA_NONE);

            _sprite_FreeGamesBkgOverlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_BkgOverlay_AECompData.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);
            _sprite_FreeGamesBkgAmbient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Bkg_Ambient, GetScreenCenter(), 1, true, true);
            _sprite_FreeGamesReels = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Reels_AECompData, GetScreenCenter(), LAYER_ALPHA_NONE);
            
            // One bonus landing overlay per reel, each with its own cloned composition and a
            // cloned particle in layer 2.
            _sprites_SymbolBonusLand = new PhantomSprite[5];

            for (int i = 0; i < 5; i++)
            {
                AnimatingAEComposition compBonusSymbolLand = _assetMap_Game._aeComp_Sym_Bns_Land_AECompData.Clone() as AnimatingAEComposition;
                PhantomSprite spriteBonusSymbolLand = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bns_Land.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                compBonusSymbolLand.ReplaceLayerWithPhantomSprite(2, spriteBonusSymbolLand);
                compBonusSymbolLand.SetAttachedLayersToAnimateSimultaneously(true);
                _sprites_SymbolBonusLand[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(compBonusSymbolLand, new PhantomPoint(), LAYER_ALPHA_NONE);
            }

            // Four anticipation particles; GetDelayTimeToStopNextReel never flags REEL_4, so at
            // most one starts per reel other than that one.
            int iCount = 4;
            _sprites_Anticipation = new PhantomSprite[iCount];
            for (int i = 0; i < iCount; i++)
            {
                _sprites_Anticipation[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Anticipation.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
            }

            // Full-screen copies of the base and free-games backgrounds, drawn above the reels in
            // RenderGameOverlay during transitions.
            _sprite_BaseBkgForTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Bkg_AECompData.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);
            _sprite_FGBkgForTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);
            _sprite_FGBkgOverlayForTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_BkgOverlay_AECompData.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);

            // The intro-enter composition holds both backgrounds as layers 0 and 1 and a
            // transition particle in layer 3.
            AnimatingAEComposition compFGIntroEnter = _assetMap_Game._aeComp_FG_Intro_Enter_AECompData;
            compFGIntroEnter.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite spriteFGIntroEnterFGBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Bkg_AECompData.Clone() as AnimatingAEComposition, new PhantomPoint());
            compFGIntroEnter.ReplaceLayerWithPhantomSprite(0, spriteFGIntroEnterFGBkg); //FreeGames background needs to be inside the AECompFGIntro
            PhantomSprite spriteFGIntroEnterBaseBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Bkg_AECompData.Clone() as AnimatingAEComposition, new PhantomPoint());
            compFGIntroEnter.ReplaceLayerWithPhantomSprite(1, spriteFGIntroEnterBaseBkg); 
            PhantomSprite spriteFGTransitionEnter = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Transition, new PhantomPoint(), 1, true, true);
            compFGIntroEnter.ReplaceLayerWithPhantomSprite(3, spriteFGTransitionEnter);
            _sprite_FGIntroEnterAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(compFGIntroEnter, GetScreenCenter(), LAYER_ALPHA_NONE);

            // The idle composition loops until the player clicks in the idle substate.
            AnimatingAEComposition compFGIntroIdle = _assetMap_Game._aeComp_FG_Intro_Idle_AECompData;
            compFGIntroIdle.SetAttachedLayersToAnimateSimultaneously(true);
            compFGIntroIdle.SetLoopFlag(true);
            PhantomSprite spriteFGTransitionIdle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Idle, new PhantomPoint(), 1, true, true);
            compFGIntroIdle.ReplaceLayerWithPhantomSprite(4, spriteFGTransitionIdle);
            _sprite_FGIntroIdleAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(compFGIntroIdle, GetScreenCenter(), LAYER_ALPHA_NONE);

            _sprite_FGIntroExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_FG_Intro_Exit_AECompData, GetScreenCenter(), LAYER_ALPHA_NONE);
            _sprite_FGIntroExitParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_FG_Intro_Exit, GetScreenCenter(), 1, true, true);

            AnimatingAEComposition compFGOutroEnter = _assetMap_Game._aeComp_FG_Outro_Enter_AECompData;
            compFGOutroEnter.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite spriteFGOutroEnterParticle02 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_FG_Outro_Idle, new PhantomPoint(), 1, true, true);
            compFGOutroEnter.ReplaceLayerWithPhantomSprite(8, spriteFGOutroEnterParticle02);

            // The tally font is as wide as layer 11 of the outro-enter composition; the same
            // sprite also becomes layer 10 of the outro-exit composition, so one SetText updates
            // both.
            _sprite_TallyFont = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_Tally, new PhantomPoint(), 1f, string.Empty, compFGOutroEnter.GetLayer(11).GetWidth());
            compFGOutroEnter.ReplaceLayerWithPhantomSprite(11, _sprite_TallyFont);

            PhantomSprite spriteFGOutroEnterParticle01 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_FG_Outro_Enter, new PhantomPoint(), 1, true, true);
            compFGOutroEnter.ReplaceLayerWithPhantomSprite(15, spriteFGOutroEnterParticle01);

            _sprite_FGOutroEnterAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(compFGOutroEnter, GetScreenCenter(), LAYER_ALPHA_NONE);

            AnimatingAEComposition compFGOutroExit = _assetMap_Game._aeComp_FG_Outro_Exit_AECompData;
            compFGOutroExit.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite spriteFGOutroExitParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_FG_Outro_Exit, new PhantomPoint(), 1, true, true);
            compFGOutroExit.ReplaceLayerWithPhantomSprite(0, spriteFGOutroExitParticle);
            PhantomSprite spriteFGOutroExitParticle02 = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_FG_Outro_Idle, new PhantomPoint(), 1, true, true);
            compFGOutroExit.ReplaceLayerWithPhantomSprite(9, spriteFGOutroExitParticle02);
            compFGOutroExit.ReplaceLayerWithPhantomSprite(10, _sprite_TallyFont);
            _sprite_FGOutroExitAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(compFGOutroExit, GetScreenCenter(), LAYER_ALPHA_NONE);

            // The white box is scaled to coord rect 0: x scale is rect width over texture width
            // and likewise for y, so a 64-pixel texture and a 1920-wide rect give an x scale of
            // 30.
            _sprite_WhiteBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, GetScreenCenter(), LAYER_ALPHA_NONE);
            PhantomRect rectWhiteBox = _assetMap_RubyLink.Coords.GetRect(0);
            _sprite_WhiteBox.SetXScale(rectWhiteBox.w / _sprite_WhiteBox.GetPhantomTexture().GetWidth());
            _sprite_WhiteBox.SetYScale(rectWhiteBox.h / _sprite_WhiteBox.GetPhantomTexture().GetHeight());

            // Retrigger composition with its particle in layer 5.
            AnimatingAEComposition compRetrigger = _assetMap_Game._aeComp_Retrigger_AECompData;
            compRetrigger.SetAttachedLayersToAnimateSimultaneously(true);
            PhantomSprite spriteRetriggerParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Retrigger, new PhantomPoint(), 1, true, true);
            compRetrigger.ReplaceLayerWithPhantomSprite(5, spriteRetriggerParticle);
            _sprite_Retrigger = PhantomSpriteFactory.CreateAnimatingAECompSprite(compRetrigger, GetScreenCenter(), LAYER_ALPHA_NONE);
            #endregion

            #region Ruby Link
            _dict_RubyLinkBorderFrameStack = new Dictionary<int, Dictionary<int, PhantomSprite>>();
            _dict_RubyLinkBorderAEComp = new Dictionary<int, Dictionary<int, PhantomSprite>>();

            // Per-symbol overlays and feature landing animations are built before the border
            // sprites.
            SetUpParticleOverlayForSymbols();
            SetUpAecompOverlayForSymbols();
            SetupFeatSymbolAnims();
            
            // Border positions come from the current reel set, which is reel set 0 at this point,
            // and the same sprites are used for every reel set.
            HydraReelSet hydraSet = GetCurrentReelSet();
            for (int idx = REEL_0; idx < 5; idx++)
            {
                _dict_RubyLinkBorderAEComp[idx] = new Dictionary<int, PhantomSprite>();
                _dict_RubyLinkBorderFrameStack[idx] = new Dictionary<int, PhantomSprite>();
                for (int idy = ROW_1; idy <= ROW_3; idy++)
                {
                    PhantomPoint pointCenter = hydraSet.GetSymbolMidPosition(idx, idy);

                    _dict_RubyLinkBorderAEComp[idx][idy] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_RubyLink._aeComp_RubyLink_FeatureFrame_AECompData.Clone() as AnimatingAEComposition, pointCenter, LAYER_ALPHA_NONE);

                    // Ruby border built from a looping tile map, additive and scaled 4×, and kept
                    // hidden until a feature symbol lands in its cell.
                    PhantomSprite spriteBorder = new PhantomSprite();
                    spriteBorder.CreateFromAnimatingTileMap(_assetMap_RubyLink._animatingTileMap_RubyBorder);
                    spriteBorder.SetMidPosition(pointCenter);
                    spriteBorder.SetFadeLevel(LAYER_ALPHA_NONE);
                    spriteBorder.GetAnimatingComposition().SetLoopFlag(true); // Should loop
                    spriteBorder.SetAdditive(true);
                    spriteBorder.SetScale(4f); // Force bigger border
                    _dict_RubyLinkBorderFrameStack[idx][idy] = spriteBorder;
                }
            }
            #endregion

            CreateWildAnims();
        }

        /// <summary>Sets the bet per line</summary>
        /// <param name="lNewBetPerLineAmount">The new bet per line amount</param>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);

            // Recomputes all four jackpot labels for the new bet; for example a jackpot value of
            // 500 at a bet per line of 20 formats 10000 pennies.
            string strJackpotGrandText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetGrandJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotGrandInfotextFont.SetText(strJackpotGrandText);

            string strJackpotMajorText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMajorJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotMajorInfotextFont.SetText(strJackpotMajorText);

            string strJackpotMinorText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMinorJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotMinorInfotextFont.SetText(strJackpotMinorText);

            string strJackpotMiniText = HydraUtil.GetFormattedNumberStringFromPennies((this.mathModel as RubyLinkNeptunesDynastyMathModel).GetMiniJackpotWinAmount() * m_iBetPerLine, true, m_iBetPerLine >= 100L, false, 1, this.ShowAsCash);
            _sprite_JackpotMiniInfotextFont.SetText(strJackpotMiniText);
        }

        /// <summary>Sets up particle overlay for symbol</summary>
        private void SetUpParticleOverlayForSymbols()
        {
            // Five fish particles, indexed by position along a winning payline.
            _sprites_SymAParticles = new PhantomSprite[5];

            for (int i = 0; i < 5; i++)
            {
                PhantomSprite spriteSym = new PhantomSprite();
                spriteSym = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_A_FrontFish.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                _sprites_SymAParticles[i] = spriteSym;
            }
        }

        /// <summary>Sets up aecomp overlay for symbols</summary>
        private void SetUpAecompOverlayForSymbols()
        {
            // For SYM_1–SYM_4 and SYM_10, builds five hidden overlays each, indexed by reel, with
            // particles placed into composition layers: 1 for SYM_1, 0 for SYM_2–SYM_4, and 2 and
            // 12 for SYM_10.
            PhantomSprite[] spriteArray = new PhantomSprite[5];

            //-------------------------------Symbol a
            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i] = new PhantomSprite();
                PhantomSprite particleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_A_BackFish.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                spriteArray[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_A_Pay_AECompData.Clone() as AnimatingAEComposition);
                spriteArray[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, particleEffect);
                spriteArray[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                spriteArray[i].SetFadeLevel(LAYER_ALPHA_NONE);
            }
            _dict_BaseSymbolAnims.Add(SYM_1, spriteArray);

            //-------------------------------Symbol b
            spriteArray = new PhantomSprite[5];

            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i] = new PhantomSprite();
                PhantomSprite particleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_B.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                spriteArray[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_B_Pay_AECompData.Clone() as AnimatingAEComposition);
                spriteArray[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, particleEffect);
                spriteArray[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                spriteArray[i].SetFadeLevel(LAYER_ALPHA_NONE);
            }
            _dict_BaseSymbolAnims.Add(SYM_2, spriteArray);

            //-------------------------------Symbol c
            spriteArray = new PhantomSprite[5];

            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i] = new PhantomSprite();
                PhantomSprite particleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_C.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                spriteArray[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_C_Pay_AECompData.Clone() as AnimatingAEComposition);
                spriteArray[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, particleEffect);
                spriteArray[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                spriteArray[i].SetFadeLevel(LAYER_ALPHA_NONE);
            }
            _dict_BaseSymbolAnims.Add(SYM_3, spriteArray);

            //-------------------------------Symbol d
            spriteArray = new PhantomSprite[5];

            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i] = new PhantomSprite();
                PhantomSprite particleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_D.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                spriteArray[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_D_Pay_AECompData.Clone() as AnimatingAEComposition);
                spriteArray[i].GetAEComp().ReplaceLayerWithPhantomSprite(0, particleEffect);
                spriteArray[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                spriteArray[i].SetFadeLevel(LAYER_ALPHA_NONE);
            }
            _dict_BaseSymbolAnims.Add(SYM_4, spriteArray);

            //-------------------------------Bonus
            spriteArray = new PhantomSprite[5];
            for (int i = 0; i < spriteArray.Length; i++)
            {
                spriteArray[i] = new PhantomSprite();
                PhantomSprite particleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bns_Pay.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                spriteArray[i].CreateFromAnimatingComposition(_assetMap_Game._aeComp_Sym_Bns_Pay_AECompData.Clone() as AnimatingAEComposition);
                spriteArray[i].GetAEComp().ReplaceLayerWithPhantomSprite(2, particleEffect);

                particleEffect = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bns_Pay02.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                spriteArray[i].GetAEComp().ReplaceLayerWithPhantomSprite(12, particleEffect);
                spriteArray[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                spriteArray[i].SetFadeLevel(LAYER_ALPHA_NONE);
            }
            // The bonus overlay's particles sit in layers 2 and 12, which HandleShowWinningLine
            // kills before replaying it.
            _dict_BaseSymbolAnims.Add(SYM_10, spriteArray);
        }

        /// <summary>Sets up sprites for feature symbols</summary>
        private void SetupFeatSymbolAnims()
        {
            // One landing animation per reel and per row from ROW_0 to ROW_3, each with its own
            // cloned composition and particle in layer 6.
            _sprites_SymbolFeatAnims = new PhantomSprite[5][];

            for (int iReelID = 0; iReelID < 5; iReelID++)
            {
                _sprites_SymbolFeatAnims[iReelID] = new PhantomSprite[4];

                for (int row = ROW_0; row <= ROW_3; row++)
                {
                    PhantomSprite particleSym = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Sym_Feat_Land.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);
                    AnimatingAEComposition landingAECompSymFeat = _assetMap_Game._aeComp_Sym_Feat_Land_AECompData.Clone() as AnimatingAEComposition;
                    landingAECompSymFeat.ReplaceLayerWithPhantomSprite(6, particleSym);
                    landingAECompSymFeat.SetAttachedLayersToAnimateSimultaneously(true);

                    // Every layer starts disabled; TurnOnRubyLinkLandingAnimations enables them
                    // all and then disables those not needed for the symbol that landed.
                    foreach (var layer in landingAECompSymFeat.GetLayers())
                    {
                        layer.SetDisabled(true);
                    }

                    // Layer 21 becomes a half-scale font sprite whose text is set to a credit
                    // symbol's value.
                    PhantomSprite spriteTxt = PhantomSpriteFactory.CreateFontSprite(_assetMap_RubyLink._font_SymFeature, new PhantomPoint(), 1f, string.Empty, 1);
                    spriteTxt.SetScale(0.5f);
                    landingAECompSymFeat.ReplaceLayerWithPhantomSprite(21, spriteTxt);
                    PhantomSprite spriteFeatAnim = PhantomSpriteFactory.CreateAnimatingAECompSprite(landingAECompSymFeat, new PhantomPoint());
                    _sprites_SymbolFeatAnims[iReelID][row] = spriteFeatAnim;
                }
            }
        }

        /// <summary>Creates wild anims</summary>
        private void CreateWildAnims()
        {
            // For each reel, builds four base wild variants, [0] and [1] one cell tall, [2] two
            // cells and [3] three cells, and then four free-games versions that each wrap a base
            // variant.
            _sprites_WildAnims = new PhantomSprite[5][];
            _sprites_FGWildAnims = new PhantomSprite[5][];

            _sprites_WildAnimsToPlay = new List<PhantomSprite>();

            for (int reel = 0; reel < 5; reel++)
            {
                _sprites_WildAnims[reel] = new PhantomSprite[4];
                _sprites_FGWildAnims[reel] = new PhantomSprite[4];

                PhantomParticleSystem particleWild = _assetMap_Game._particle_ATTACH_Sym_Wild;

                AnimatingAEComposition aecompWild_One = (_assetMap_Game._aeComp_Sym_Wild_Pay_AECompData.Clone() as AnimatingAEComposition);
                AnimatingAEComposition aecompWild_Two = (_assetMap_Game._aeComp_Sym_Wild_Pay_AECompData.Clone() as AnimatingAEComposition);
                AnimatingAEComposition aecompWild_TwoWild = (_assetMap_Game._aeComp_Sym_2Wild_Pay_AECompData.Clone() as AnimatingAEComposition);
                AnimatingAEComposition aecompWild_ThreeWild = (_assetMap_Game._aeComp_Sym_3Wild_Pay_AECompData.Clone() as AnimatingAEComposition);
                // One particle sprite per reel goes into layer 7 of variant [0], and the other
                // variants get clones of it.
                PhantomSprite pSpriteParticle = PhantomSpriteFactory.CreateParticleSprite(particleWild.Clone() as PhantomParticleSystem, new PhantomPoint(), 1, true, true);

                aecompWild_One.ReplaceLayerWithPhantomSprite(7, pSpriteParticle);
                aecompWild_One.SetAttachedLayersToAnimateSimultaneously(true);
                aecompWild_One.SetLoopFlag(true, -1.0f);
                aecompWild_One.CreateRelativeClipRect(_assetMap_RubyLink.Coords.GetNewRect(7));

                aecompWild_Two.ReplaceLayerWithPhantomSprite(7, pSpriteParticle.Clone() as PhantomSprite);
                aecompWild_Two.SetAttachedLayersToAnimateSimultaneously(true);
                aecompWild_Two.SetLoopFlag(true, -1.0f);
                aecompWild_Two.CreateRelativeClipRect(_assetMap_RubyLink.Coords.GetNewRect(7));

                // Clip rects are one, two and three symbol cells tall, matching how many stacked
                // wilds each variant covers.
                PhantomRect maxWildClipRect = _assetMap_RubyLink.Coords.GetNewRect(7);
                maxWildClipRect.h *= 2;
                aecompWild_TwoWild.ReplaceLayerWithPhantomSprite(7, pSpriteParticle.Clone() as PhantomSprite);
                aecompWild_TwoWild.SetAttachedLayersToAnimateSimultaneously(true);
                aecompWild_TwoWild.SetLoopFlag(true, -1.0f);
                aecompWild_TwoWild.CreateRelativeClipRect(maxWildClipRect);

                PhantomRect maxWildClipRect2 = _assetMap_RubyLink.Coords.GetNewRect(7);
                maxWildClipRect2.h *= 3;
                aecompWild_ThreeWild.ReplaceLayerWithPhantomSprite(7, pSpriteParticle.Clone() as PhantomSprite);
                aecompWild_ThreeWild.SetAttachedLayersToAnimateSimultaneously(true);
                aecompWild_ThreeWild.SetLoopFlag(true, -1.0f);
                aecompWild_ThreeWild.CreateRelativeClipRect(maxWildClipRect2);

                _sprites_WildAnims[reel][0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecompWild_One, GetScreenCenter(), LAYER_ALPHA_NONE);
                _sprites_WildAnims[reel][1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecompWild_Two, GetScreenCenter(), LAYER_ALPHA_NONE);
                _sprites_WildAnims[reel][2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecompWild_TwoWild, GetScreenCenter(), LAYER_ALPHA_NONE);
                _sprites_WildAnims[reel][3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecompWild_ThreeWild, GetScreenCenter(), LAYER_ALPHA_NONE);

                PhantomParticleSystem particleFGWildPay = _assetMap_Game._particle_FG_Sym_Wild_Pay;
                PhantomSprite pSpriteFGParticle = PhantomSpriteFactory.CreateParticleSprite(particleFGWildPay.Clone() as PhantomParticleSystem, GetScreenCenter(), 1, true, true);

                // Free-games variants clone the FG wild composition, put a clone of the matching
                // base variant in layer 0 and the FG particle in layer 1; EndPaylineCycling kills
                // particles by these same layer indices.
                AnimatingAEComposition aecompFGWild = _assetMap_Game._aeComp_FG_Sym_Wild_Pay_AECompData;

                for (int iWildCount = 0; iWildCount < 4; iWildCount++)
                {
                    _sprites_FGWildAnims[reel][iWildCount] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aecompFGWild.Clone() as AnimatingAEComposition, GetScreenCenter(), LAYER_ALPHA_NONE);
                    _sprites_FGWildAnims[reel][iWildCount].GetAEComp().ReplaceLayerWithPhantomSprite(0, _sprites_WildAnims[reel][iWildCount].Clone() as PhantomSprite);
                    _sprites_FGWildAnims[reel][iWildCount].GetAEComp().ReplaceLayerWithPhantomSprite(1, pSpriteFGParticle.Clone() as PhantomSprite);
                    _sprites_FGWildAnims[reel][iWildCount].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                    _sprites_FGWildAnims[reel][iWildCount].GetAEComp().SetLoopFlag(true, -1.0f);
                }
            }
        }

        /// <summary>Instantly spins all the reels, checking for wins at the end</summary>
        /// <param name="bBroadcastSpinStarted">Whether or not to broadcast spin started event</param>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted)
            {
                // The flag passed with the spin-started event is true for free spins or for any
                // spin that was not paid for.
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(), GetMaxTotalBetAmount(), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            }
            // The spin result and the per-spin scan come first, so the landing callbacks below see
            // the flags set in SetupPostSpinVariables.
            SpinActiveReels();
            SetupPostSpinVariables();

            // Replays the normal landing path at once for each active set: sub-reels of stacked
            // reels land first, then the reel-landed and bounce-finished hooks run for each reel
            // in index order.
            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        HydraStackedSlotReel maybeStackedReel = pListReelSets[i].GetReel(j) as HydraStackedSlotReel;
                        if (maybeStackedReel != null)
                        {
                            for (int k = 0; k < maybeStackedReel.GetNumberOfStackedReels(); k++)
                            {
                                maybeStackedReel.GetSubReel(k).InstaSpinHandleReelLandedEvent(k);
                            }
                        }
                        else
                        {
                            pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
                        }

                        pListReelSets[i].HandleReelLandedEvent(j);
                        pListReelSets[i].OnBounceFinished(j);
                    }
                }
            }
        }

        /// <summary>Resets variables for each spin</summary>
        protected override void ResetSpinBasedVariables()
        {
            // Runs before each spin; also restores feature symbols from the last spin and clears
            // its borders and landing animations.
            base.ResetSpinBasedVariables();
            _iNumberOfBonusSymbolsLanded = 0;
            _iNumberOfBonusSymbolsLandedSoFar = 0;
            _iNumberOfBonusSymbolsTrigSoundsPlayedSoFar = 0;
            _iCurrentAnticipationIndex = 0;
            _iNumberOfFeatureSymbolsLanded = 0;
            _iNumberOfReelsWithFeatureSymbolsSoFar = 0;
            _iNumberOfFeatureSymbolsLandedSoFar = 0;

            _bNeedToRetrigger = false;
            // Free feature positions are rebuilt in SetupPostSpinVariables from the new grid.
            _sspFeatureAvailablePositions.Clear();

            this.SetFeatureSymbolVisible();
            ClearAllRubyLinkBorders();
            ClearAllFeatureSymbolAnimations();
            
            // A finished Ruby Link result stays on screen until the next spin in the same mode; a
            // base-game result lasts through free games and is cleared on the first base spin
            // after them.
            if (IsDoingFreeSpins && _bHasRubyLinkFeatureTriggeredInFreeSpins)
            {
                ClearRubyLinkBonus();
                _bHasRubyLinkFeatureTriggeredInFreeSpins = false;
            }
            else if (!IsDoingFreeSpins && _bHasRubyLinkFeatureTriggeredInBase)
            {
                ClearRubyLinkBonus();
                _bHasRubyLinkFeatureTriggeredInBase = false;
            }

        }

        /// <summary>Clears the ruby link bonus</summary>
        private void ClearRubyLinkBonus()
        {
            // Switches the bonus back to the reel set that triggered it and clears its win display
            // with a term of 300.
            _bonus_RubyLink.SwitchToTriggeringReelSet();
            float fTermAmount = 300.0f;
            _bonus_RubyLink.ClearWinAmount(PhantomUtil.PhantomGetTimeMS(), fTermAmount);
        }

        /// <summary>
        /// Stops every bonus landing overlay, clears the anticipation flags, and shows again the
        /// bonus symbols hidden while their overlays played.
        /// </summary>
        private void ClearBonusSymbolOverlaysAndTurnSymbolsOn()
        {
            for (int i = REEL_0; i < 5; i++)
            {
                _sprites_SymbolBonusLand[i].ClearActionsQueue();
                _sprites_SymbolBonusLand[i].SetFadeLevel(LAYER_ALPHA_NONE);
                _sprites_SymbolBonusLand[i].StopAnimation();

                _bools_PlayAnticipationOnThisReel[i] = false;
            }

            foreach (HydraSymbol s in _symbols_BonusSymbolsToBeTurnedOff)
            {
                s.SetVisibility(true);
            }

            _symbols_BonusSymbolsToBeTurnedOff.Clear();
        }

        /// <summary>
        /// Hides and stops both border sprites in every reel and row.
        /// </summary>
        private void ClearAllRubyLinkBorders()
        {
            for (int i = REEL_0; i < 5; i++)
            {
                for (int j = ROW_1; j <= ROW_3; j++) // Only rows 1 to 3 are used for RubyLink.
                {
                    _dict_RubyLinkBorderAEComp[i][j].SetFadeLevel(LAYER_ALPHA_NONE);
                    _dict_RubyLinkBorderAEComp[i][j].StopAnimation();
                    _dict_RubyLinkBorderFrameStack[i][j].SetFadeLevel(LAYER_ALPHA_NONE);
                    _dict_RubyLinkBorderFrameStack[i][j].StopAnimation();
                }
            }
        }

        /// <summary>
        /// Stops the feature landing animations in rows ROW_1–ROW_3 and drops their queued fades.
        /// </summary>
        private void ClearAllFeatureSymbolAnimations()
        {
            for (int i = REEL_0; i < 5; i++)
            {
                for (int j = ROW_1; j <= ROW_3; j++)
                {
                    _sprites_SymbolFeatAnims[i][j].ClearActionsQueue();
                    _sprites_SymbolFeatAnims[i][j].SetFadeLevel(LAYER_ALPHA_NONE);
                    _sprites_SymbolFeatAnims[i][j].StopAnimation();
                }
            }
        }

        /// <summary>Updates values after spin data has been parsed with new data</summary>
        public override void SetupPostSpinVariables()
        {
            // Scans the current reel set's landed grid once, before any reel is seen to stop,
            // filling the per-reel flags and counts that the landing callbacks read later.
            base.SetupPostSpinVariables();
            HydraReelSet currentReelSet = GetCurrentReelSet();

            ResetFeatureSymbolPerReelCount();

            for (int col = REEL_0; col < 5; col++)
            {
                _bools_ShouldPlayBonusLandingSoundOnReel[col] = false;
                _bools_ShouldPlayFeatureLandingSoundOnReel[col] = false;
                // For each reel, the sound flags start false and the jackpot rank starts at 0.
                _ints_HighestJackpotSymbolLandedOnReel[col] = 0;
                for (int row = ROW_1; row <= ROW_3; row++)
                {
                    HydraSymbol symbolOnReel = currentReelSet.GetHydraSymbolImage(col, row);
                    int iCurrentSymID = symbolOnReel.GetIndex();

                    // Cells without a feature symbol are the positions passed to the math model
                    // when Ruby Link starts.
                    if (iCurrentSymID < SYM_11)
                    {
                        _sspFeatureAvailablePositions.Add(new SlotSymbolPosition(col, row));
                    }

                    if (iCurrentSymID == SYM_10)
                    {
                        // A reel's bonus counts once: the flag blocks later rows, and it counts
                        // only if enough earlier reels already did; bonus symbols on reels 0, 1
                        // and 3 give counts 1, 2 and 3, since reel 3 needs only 1.
                        if (!_bools_ShouldPlayBonusLandingSoundOnReel[col] && _iNumberOfBonusSymbolsLanded >= _dict_ReelIdToNumberOfBonusSymbolsToPlayLandingSound[col])
                        {
                            _bools_ShouldPlayBonusLandingSoundOnReel[col] = true;
                            _iNumberOfBonusSymbolsLanded += 1;
                            // Only one bonus symbol per reel is counted, but the remaining rows
                            // of that reel are still scanned.
                        }
                    }
                    else if (iCurrentSymID >= SYM_11) //Ruby Link Feature Symbol.
                    {
                        // Every feature symbol counts toward the trigger total, while the sound
                        // flag compares that running total with this reel's threshold.
                        _iNumberOfFeatureSymbolsLanded++;
                        _ints_NumberOfFeatureSymbolsOnReel[col]++;
                        if (_iNumberOfFeatureSymbolsLanded >= _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[col])
                        {
                            _bools_ShouldPlayFeatureLandingSoundOnReel[col] = true;
                        }
                        UpdateHighestJackpotSymbolLandedOnReel(iCurrentSymID, col);
                    }
                }
            }
        }

        private void ResetFeatureSymbolPerReelCount()
        {
            for (int i = REEL_0; i < 5; i++)
            {
                _ints_NumberOfFeatureSymbolsOnReel[i] = 0;
            }
        }

        /// <summary>
        /// Raises a reel's rank only for mapped ids that outrank the stored value; a minor (2)
        /// followed by a mini (1) on one reel keeps 2.
        /// </summary>
        private void UpdateHighestJackpotSymbolLandedOnReel(int symbolID, int reelId)
        {
            if (_dict_SymbolIdToJackpotId.ContainsKey(symbolID) && _dict_SymbolIdToJackpotId[symbolID] > _ints_HighestJackpotSymbolLandedOnReel[reelId])
            {
                _ints_HighestJackpotSymbolLandedOnReel[reelId] = _dict_SymbolIdToJackpotId[symbolID];
            }
        }

        /// <summary>Handles the event for reel landing</summary>
        /// <param name="reelSetID">The reel set that the reel belongs to</param>
        /// <param name="reelID">The reel that has just finished it's landing</param>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            // Reels stop in a chain: each reel's landing stops the next reel after the computed
            // delay, and the last reel stops nothing.
            base.HandleReelLandedEvent(reelSetID, reelID);
            HydraReelSet reelSet = this.pListReelSets.At(reelSetID);
            bool bLastReel = reelID == REEL_4;

            // Called for every reel, the last included, because it also adds this reel to the
            // running landed tallies.
            float fDelay = this.GetDelayTimeToStopNextReel(reelID);

            if (!bLastReel)
            {
                reelSet.StopReel((reelID + 1), fDelay);
            }
        }

        /// <summary>Gets the delay time to stop the next reel</summary>
        /// <param name="iReelID">The reel to stop after</param>
        /// <returns>The delay to stop the next</returns>
        private float GetDelayTimeToStopNextReel(int iReelID)
        {
            // Adds this reel to the landed tallies, then picks the delay before the next reel
            // stops: 200 ms normally, or the anticipation sample length less a buffer once enough
            // bonus or feature symbols are in.
            float fDelay = 200f; //Needs to be appropriate time for fade of reel spinning sound.

            // A reel adds to the feature tally or to the bonus tally, never both; the feature
            // tally takes precedence and adds all of the reel's feature symbols.
            if (_bools_ShouldPlayFeatureLandingSoundOnReel[iReelID])
            {
                _iNumberOfFeatureSymbolsLandedSoFar += _ints_NumberOfFeatureSymbolsOnReel[iReelID];
            }
            else if (_bools_ShouldPlayBonusLandingSoundOnReel[iReelID])
            {
                _iNumberOfBonusSymbolsLandedSoFar += 1;
            }

            // Two bonus reels, or five feature symbols meeting this reel's threshold, start
            // anticipation; for example 2, 2 and 1 feature symbols on reels 0–2 make 5 at reel 2,
            // whose threshold is 0.
            if (_iNumberOfBonusSymbolsLandedSoFar >= 2 || 
                (_iNumberOfFeatureSymbolsLandedSoFar >= 5 && _iNumberOfFeatureSymbolsLandedSoFar >= _dict_ReelIdToNumberOfFeatureSymbolsToPlayLandingSound[iReelID])
            )
            {
                // No anticipation during a skill stop or after REEL_4.
                if (!m_bDoingSkillStop && iReelID != REEL_4)
                {
                    _bools_PlayAnticipationOnThisReel[iReelID] = true;
                    float fIntroLength = (_assetMap_RubyLink._sample_RLFeatureAnticipation.GetSampleLength() - 150.0f); //150.0f is a buffer.
                    fDelay = fIntroLength;
                }
            }

            return fDelay;
        }

        /// <summary>
        /// After each reel's bounce, plays that reel's landing effects and then shows borders and
        /// landing animations for the feature symbols on it.
        /// </summary>
        public override void OnBounceFinished(int iReelSetID, int iReelID)
        {
            base.OnBounceFinished(iReelSetID, iReelID);
            HydraReelSet reelSet = this.pListReelSets.At(iReelSetID);

            HandleBonusSymbolLanding(reelSet, iReelID);

            for (int rowID = ROW_1; rowID <= ROW_3; rowID++)
            {
                TurnOnRubyLinkBordersAndAnims(iReelSetID, iReelID, rowID);
            }
        }

        private void HandleBonusSymbolLanding(HydraReelSet reelSet, int iReelID)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // All five landing overlays come from the same composition data, so reel 0's length
            // stands for every reel.
            float fBonusSymbolLandLength = _sprites_SymbolBonusLand[0].GetAEComp().GetAnimationDuration(-1, -1, -1f);

            // Any anticipation sound from the previous reel fades out over 50 ms as this reel
            // lands.
            if (_assetMap_RubyLink._sample_RLFeatureAnticipation.IsPlaying())
            {
                float fSampleFadeOutTime = 50f;
                _sprite_SoundHandler.QueueFadeOutSound(fTime, fSampleFadeOutTime, _assetMap_RubyLink._sample_RLFeatureAnticipation);
            }

            
            // Stops the anticipation effect that was started for this reel when the previous reel
            // landed.
            if (_iCurrentAnticipationIndex > 0)
            {
                _sprites_Anticipation[_iCurrentAnticipationIndex - 1].StopAnimation();
            }

            if (_bools_ShouldPlayFeatureLandingSoundOnReel[iReelID])
            {
                // Feature landing samples escalate with each qualifying reel, and the index
                // advances after use.
                _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_FeatureLanding[_iNumberOfReelsWithFeatureSymbolsSoFar++]);

                // A jackpot symbol on the reel adds the sound for its rank at the same moment.
                if (_ints_HighestJackpotSymbolLandedOnReel[iReelID] > 0)
                {
                    PlayJackpotSymbolLandingSound(fTime, _ints_HighestJackpotSymbolLandedOnReel[iReelID]);
                }
            }
            else if (_bools_ShouldPlayBonusLandingSoundOnReel[iReelID])
            {
                // Finds the bonus symbol's row, plays the next escalating bonus sample, places the
                // SYM_10 win overlay and the landing overlay there, and hides the static symbol
                // until SetBonusSymbolsVisible runs after the overlay's length.
                int iBonusSymbolRowID = reelSet.GetReel(iReelID).GetSymbolRowOnReel(SYM_10);
                _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game._samples_BonusLanding[_iNumberOfBonusSymbolsTrigSoundsPlayedSoFar++]);
                PhantomSprite[] arrSpriteBonusSymbols = _dict_BaseSymbolAnims[SYM_10];
                arrSpriteBonusSymbols[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, iBonusSymbolRowID));
                _sprites_SymbolBonusLand[iReelID].SetMidPosition(reelSet.GetSymbolMidPosition(iReelID, iBonusSymbolRowID));
                _sprites_SymbolBonusLand[iReelID].SetFadeLevel(LAYER_FADE_FULL);
                _sprites_SymbolBonusLand[iReelID].StartAnimation();

                HydraSymbol bonusSymbol = reelSet.GetHydraSymbolImage(iReelID, iBonusSymbolRowID);
                bonusSymbol.SetVisibility(false);
                _symbols_BonusSymbolsToBeTurnedOff.Add(bonusSymbol);

                HydraTime.StartTimer(fBonusSymbolLandLength, false, -1, this.SetBonusSymbolsVisible);
            }

            // Anticipation flagged for this reel plays over the next reel's rect while that reel
            // keeps spinning.
            if (_bools_PlayAnticipationOnThisReel[iReelID] && !m_bDoingSkillStop && iReelID != REEL_4)
            {
                _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLFeatureAnticipation);

                _sprites_Anticipation[_iCurrentAnticipationIndex].SetMidPosition(_rects_Reels[iReelID + 1].Center());
                _sprites_Anticipation[_iCurrentAnticipationIndex].StartAnimation();
                _iCurrentAnticipationIndex += 1;

            }
        }

        /// <summary>
        /// Timer callback: shows the hidden bonus symbols but keeps them in the list, which
        /// ClearBonusSymbolOverlaysAndTurnSymbolsOn empties later.
        /// </summary>
        private void SetBonusSymbolsVisible()
        {
            foreach (HydraSymbol s in _symbols_BonusSymbolsToBeTurnedOff)
            {
                s.SetVisibility(true);
            }
        }

        /// <summary>
        /// Shows the borders again for every feature symbol still in the given reel set, for
        /// example after returning to the base set.
        /// </summary>
        private void TurnRubyLinkBoardsBackOn(int iReelSetID)
        {
            for (int reelIdx = REEL_0; reelIdx < 5; reelIdx++)
            {
                for (int rowID = ROW_1; rowID <= ROW_3; rowID++)
                {
                    TurnOnRubyLinkBordersAndAnims(iReelSetID, reelIdx, rowID);
                }
            }
        }

        /// <summary>
        /// Handles one cell: a feature symbol (SYM_11 or above) gets its borders and locks a
        /// sub-reel in the bonus; then, while IsFeatureComplete is false, the reel's jackpot rank
        /// is tracked for the landing sound.
        /// </summary>
        private void TurnOnRubyLinkBordersAndAnims(int iReelSetID, int iReelID, int rowID)
        {
            HydraReelSet reelSet = this.pListReelSets.At(iReelSetID);
            HydraSymbol symbol = reelSet.GetHydraSymbolImage(iReelID, rowID);
            int iId = symbol.GetIndex();
            if (iId >= SYM_11)
            {
                _dict_RubyLinkBorderAEComp[iReelID][rowID].SetFadeLevel(LAYER_FADE_FULL);
                _dict_RubyLinkBorderAEComp[iReelID][rowID].StartAnimation();
                _dict_RubyLinkBorderFrameStack[iReelID][rowID].SetFadeLevel(LAYER_FADE_FULL);
                _dict_RubyLinkBorderFrameStack[iReelID][rowID].StartAnimation();

                _bonus_RubyLink.IncrementSubReelLocked(); //This will check if the feature is already complete.

                // While the Ruby Link round is not complete, each newly locked symbol plays one
                // escalating landing sound per reel, resets the respin meter and plays its landing
                // animation.
                if (!_bonus_RubyLink.IsFeatureComplete())
                {
                    if (!_bReelsCurrentlySpinningDuringRubyLinkBonus)
                    {
                        _bReelsCurrentlySpinningDuringRubyLinkBonus = true;
                    }

                    if (!_bools_HavePlayedFeatureLandingSoundOnReelThisSpin[iReelID])
                    {
                        _assetMap_Game._samples_FeatureLanding[_iCurrentFeatureTrigSoundIndex++].Play();
                    }
                    _bools_HavePlayedFeatureLandingSoundOnReelThisSpin[iReelID] = true;
                    

                    _bonus_RubyLink.ResetRespinMeter();
                    TurnOnRubyLinkLandingAnimations(iReelID, rowID, symbol);
                }
                else if (_bools_ShouldPlayFeatureLandingSoundOnReel[iReelID])
                {
                    TurnOnRubyLinkLandingAnimations(iReelID, rowID, symbol);
                }
            }

            // The jackpot sound plays on the last entry of the reel's unlocked rows, using the
            // highest rank seen on that reel.
            if (!_bonus_RubyLink.IsFeatureComplete())
            {
                UpdateHighestJackpotSymbolLandedOnReel(iId, iReelID);

                List<int> rowIds = _bonus_RubyLink.GetUnlockedRowsOnReel(iReelID);
                if (rowID == rowIds[rowIds.Count - 1] && _ints_HighestJackpotSymbolLandedOnReel[iReelID] > 0)
                {
                    PlayJackpotSymbolLandingSound(PhantomUtil.PhantomGetTimeMS(), _ints_HighestJackpotSymbolLandedOnReel[iReelID]);
                }
            }
        }

        /// <summary>
        /// Shows a landing animation in place of the symbol: enables all layers, disables those for
        /// other symbol types, then fades in, plays for one animation length and fades out.
        /// </summary>
        private void TurnOnRubyLinkLandingAnimations(int iReelID, int rowID, HydraSymbol symbol)
        {
            TurnOnAllLayersOnFeatureSymbol(_sprites_SymbolFeatAnims[iReelID][rowID]);

            symbol.SetVisibility(false);
            _symbols_FeatureSymbolsThatLanded.Add(symbol as RubyLinkDecoratedHydraSymbol);

            // SYM_11 keeps layer 2, SYM_12 layer 3, SYM_13 layer 4 and SYM_14 layer 5; layer 21,
            // the value text, stays on only for credit symbols.
            if (symbol.GetIndex() == SYM_11)
            {
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(3, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(4, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(5, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(21, true);
            }
            if (symbol.GetIndex() == SYM_12)
            {
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(2, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(4, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(5, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(21, true);
            }
            if (symbol.GetIndex() == SYM_13)
            {
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(2, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(3, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(5, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(21, true);
            }
            if (symbol.GetIndex() == SYM_14)
            {
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(2, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(3, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(4, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(21, true);
            }
            if (symbol.GetIndex() > SYM_14)
            {
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(2, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(3, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(4, true);
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().SetLayerDisabled(5, true);

                // Credit symbols show their stored value from _dict_SymbolIDToValueOnSymbol as
                // plain text.
                string strFeatureSymbolValue = _dict_SymbolIDToValueOnSymbol[symbol.GetIndex()].ToString();
                _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().GetLayer(21).GetReplacementSprite().SetText(strFeatureSymbolValue);
            }

            // Every action is queued from the same start time, so the fade-out and stop come
            // exactly one animation length later, when the timer also shows the hidden symbols
            // again.
            float fAnimLength = _sprites_SymbolFeatAnims[iReelID][rowID].GetAEComp().GetAnimationDuration(-1, -1, -1f);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            _sprites_SymbolFeatAnims[iReelID][rowID].SetMidPosition(this.GetCurrentReelSet().GetSymbolMidPosition(iReelID, rowID));
            _sprites_SymbolFeatAnims[iReelID][rowID].QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprites_SymbolFeatAnims[iReelID][rowID].QueueStartAnimation(fTime);

            HydraTime.StartTimer(fAnimLength, false, -1, this.SetFeatureSymbolVisible);
            _sprites_SymbolFeatAnims[iReelID][rowID].QueueFade((fTime + fAnimLength), LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprites_SymbolFeatAnims[iReelID][rowID].QueueStopAnimation(fTime + fAnimLength);
        }

        /// <summary>
        /// Rank 1, 2 or 3 picks the mini, minor or major trigger sample; any other rank plays
        /// nothing.
        /// </summary>
        private void PlayJackpotSymbolLandingSound(float fTime, int jackpotId)
        {
            if (jackpotId == 1)
            {
                _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLMiniTrig);
            }
            else if (jackpotId == 2)
            {
                _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLMinorTrig);
            }
            else if (jackpotId == 3)
            {
                _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_RubyLink._sample_RLMajorTrig);
            }
        }

        /// <summary>
        /// Clears, stops and hides every per-symbol win overlay.
        /// </summary>
        private void StopBaseSymbolAnimations()
        {
            foreach (int i in _dict_BaseSymbolAnims.Keys)
            {
                foreach (PhantomSprite sprite in _dict_BaseSymbolAnims[i])
                {
                    sprite.ClearActionsQueue();
                    sprite.StopAnimation();
                    sprite.SetFadeLevel(LAYER_ALPHA_NONE);
                }
            }
        }

        /// <summary>
        /// For paying spins, shows wild win overlays, except for the first win after a Ruby Link
        /// round, which only clears the flag.
        /// </summary>
        protected override void HandleWinningSpin(long lWinAmount)
        {
            base.HandleWinningSpin(lWinAmount);
            if (lWinAmount > 0)
            {
                if (!_bDidRubyLinkFeature)
                {
                    int[] iReelTotals = new int[5];
                    FindWildPostions(iReelTotals);
                    PlayWildAnimations(iReelTotals);
                }
                else
                {
                    _bDidRubyLinkFeature = false;
                }
            }
        }

        private void FindWildPostions(int[] iReelTotals)
        {
            // Records which reel and row wild cells were already counted, so a wild cell that lies
            // on several lines adds to its reel's total only once.
            int[][] iPaylinesPerReel = new int[5][];
            for (int i = 0; i < 5; i++)
            {
                iPaylinesPerReel[i] = new int[3];
            }

            // Only sequential payline wins are inspected; j is the reel position along the line.
            PhantomArrayList<WinningLineInfo> pLines = GetCurrentReelSet().GetDummyPaylines(GetTotalBetAmount(), m_iBetPerLine, IsDoingFreeSpins);

            for (int i = 0; i < pLines.Size(); i++)
            {
                if (pLines.At(i).winningLineType == WinningLineTypes.SEQUENTIAL_SYMBOLS)
                {
                    PhantomArrayList<HydraSymbol> aeWinningSymbols = pLines.At(i).GetSymbolsInPayline();

                    for (int j = 0; j < pLines.At(i).winningSymbolCount; j++)
                    {
                        if (aeWinningSymbols.At(j).GetIndex() == SYM_0)
                        {
                            // Each wild row adds its row number squared, so the sum names the set
                            // of rows: 1, 4 and 9 are single rows, 5 is rows 1 and 2, 10 is rows 1
                            // and 3, 13 is rows 2 and 3, and 14 is all three.
                            if (iPaylinesPerReel[j][aeWinningSymbols.At(j).SymbolPosition.row - 1] == 0 && j < iReelTotals.Length)
                            {
                                iReelTotals[j] += aeWinningSymbols.At(j).SymbolPosition.row * aeWinningSymbols.At(j).SymbolPosition.row;
                            }

                            iPaylinesPerReel[j][aeWinningSymbols.At(j).SymbolPosition.row - 1] = aeWinningSymbols.At(j).SymbolPosition.row;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Turns each reel's total from FindWildPostions into overlays: 1, 4 and 9 use variant [0],
        /// 10 uses [0] and [1] on the two outer rows, 5 and 13 use the two-cell [2] centred between
        /// rows, and 14 uses the three-cell [3].
        /// </summary>
        private void PlayWildAnimations(int[] iReelTotals)
        {
            bool isPlayOneWildAnim = false;
            bool isPlayTwoWildAnim = false;
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite wildToPlayOne = null;
                PhantomSprite wildToPlayTwo = null;

                isPlayOneWildAnim = false;
                isPlayTwoWildAnim = false;
                if (iReelTotals[i] == 1)
                {
                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][0] : this._sprites_WildAnims[i][0];
                    wildToPlayOne.SetMidPosition(GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_1));
                    isPlayOneWildAnim = true;
                }
                else if (iReelTotals[i] == 4)
                {
                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][0] : this._sprites_WildAnims[i][0];
                    wildToPlayOne.SetMidPosition(GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_2));
                    isPlayOneWildAnim = true;
                }
                else if (iReelTotals[i] == 9)
                {
                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][0] : this._sprites_WildAnims[i][0];
                    wildToPlayOne.SetMidPosition(GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_3));
                    isPlayOneWildAnim = true;
                }
                else if (iReelTotals[i] == 10)
                {
                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][0] : this._sprites_WildAnims[i][0];
                    wildToPlayTwo = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][1] : this._sprites_WildAnims[i][1];

                    wildToPlayOne.SetMidPosition(GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_1));
                    wildToPlayTwo.SetMidPosition(GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_3));
                    isPlayOneWildAnim = true;
                    isPlayTwoWildAnim = true;
                }
                else if (iReelTotals[i] == 5)
                {
                    PhantomPoint wildMidPoint = GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_1);
                    // y is the mean of the two rows' midpoints, so the two-cell wild spans both
                    // cells.
                    wildMidPoint.y = (GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_1).y + GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_2).y) / 2;

                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][2] : this._sprites_WildAnims[i][2];
                    wildToPlayOne.SetMidPosition(wildMidPoint);
                    isPlayOneWildAnim = true;
                }
                else if (iReelTotals[i] == 13)
                {
                    PhantomPoint wildMidPoint = GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_1);
                    // Same centring for rows two and three.
                    wildMidPoint.y = (GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_2).y + GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_3).y) / 2;

                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][2] : this._sprites_WildAnims[i][2];
                    wildToPlayOne.SetMidPosition(wildMidPoint);
                    isPlayOneWildAnim = true;
                }
                else if (iReelTotals[i] == 14)
                {
                    wildToPlayOne = this.IsDoingFreeSpins ? this._sprites_FGWildAnims[i][3] : this._sprites_WildAnims[i][3];
                    wildToPlayOne.SetMidPosition(GetSymbolMidPosition(this.GetCurrentReelSet().GetReelSetID(), i, SYM_2));
                    isPlayOneWildAnim = true;
                }

                if (isPlayOneWildAnim)
                {
                    wildToPlayOne.SetFadeLevel(LAYER_FADE_FULL);
                    wildToPlayOne.StartAnimation();
                    _sprites_WildAnimsToPlay.Add(wildToPlayOne);

                    // The wild pay sound never overlaps itself and plays only from the medium
                    // celebration level upward.
                    if (!this._assetMap_Game.sample_RLWildSymbolPay.IsPlaying() && this.pSlotCelebrationManager.GetCurrentCelebrationLevel() >= CelebrationLevels.CELEBRATION_MEDIUM)
                    {
                        this._assetMap_Game.sample_RLWildSymbolPay.Play();
                    }
                }

                if (isPlayTwoWildAnim)
                {
                    wildToPlayTwo.SetFadeLevel(LAYER_FADE_FULL);
                    wildToPlayTwo.StartAnimation();
                    _sprites_WildAnimsToPlay.Add(wildToPlayTwo);
                }

            }
        }

        /// <summary>
        /// Ends the win presentation: stops wild overlays and kills their particles, stops symbol
        /// overlays and fish particles, and shows every symbol hidden for win or landing effects.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            
            foreach (PhantomSprite wild in _sprites_WildAnimsToPlay)
            {
                wild.StopAnimation();
                wild.SetFadeLevel(LAYER_ALPHA_NONE);
                if (this.IsDoingFreeSpins)
                {
                    wild.GetAEComp().GetLayer(1).GetReplacementSprite().KillParticles(); //this layer is the particle sprite for the freespins
                }
                else
                {
                    wild.GetAEComp().GetLayer(7).GetReplacementSprite().KillParticles(); //this layer is the particle sprite for the basegame
                }
            }
            _sprites_WildAnimsToPlay.Clear();

            StopBaseSymbolAnimations();

            foreach (PhantomSprite spriteFish in _sprites_SymAParticles)
            {
                spriteFish.KillParticles();
            }

            // Landed feature symbols are shown here but stay in the list until
            // SetFeatureSymbolVisible empties it.
            foreach (RubyLinkDecoratedHydraSymbol symeFeature in _symbols_FeatureSymbolsThatLanded)
            {
                symeFeature.SetVisibility(true);
            }

            SetSymbolsInAPaylineVisible();
            ClearBonusSymbolOverlaysAndTurnSymbolsOn();
        }

        /// <summary>Handles showing the winning lines</summary>
        /// <param name="e">The data for the event</param>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            // For the payline now shown, replaces each winning symbol that has an overlay with one
            // run of its animation and then restores the symbol.
            base.HandleShowWinningLine(e);
            SlotEventShowWinningLine dataShowWinningLine = e as SlotEventShowWinningLine;

            float fTime = PhantomUtil.PhantomGetTimeMS();

            WinningLineInfo aeWinningLine = dataShowWinningLine.winningLines.At(dataShowWinningLine.currentShowingIndex);
            // Skipped entirely when insta spins are on.
            if (!bInstaSpinsEnabled)
            {
                PhantomArrayList<HydraSymbol> aeWinningSymbols = aeWinningLine.GetSymbolsInPayline();


                for (int i = 0; i < aeWinningLine.winningSymbolCount; i++)
                {
                    HydraSymbol currentSymbol = aeWinningSymbols.At(i);
                    // SYM_1 also gets a fish particle at its position along the payline.
                    if (currentSymbol.GetIndex() == SYM_1)
                    {
                        _sprites_SymAParticles[i].SetMidPosition(currentSymbol.GetMidPosition());

                        _sprites_SymAParticles[i].QueueStartAnimation(fTime);
                    }

                    if (_dict_BaseSymbolAnims.ContainsKey(currentSymbol.GetIndex()))
                    {
                        PhantomSprite[] sprArray = _dict_BaseSymbolAnims[currentSymbol.GetIndex()];

                        int iReelID = i;
                        // Scatter wins list symbols out of reel order, so the overlay index comes
                        // from the symbol's own reel id, and leftover particles in layers 2 and 12
                        // are killed before the replay.
                        if (currentSymbol.IsScatterSymbol())
                        {
                            iReelID = currentSymbol.pSymbolInfo.iReelID;
                            sprArray[iReelID].GetAEComp().GetLayer(2).GetReplacementSprite().KillParticles();
                            sprArray[iReelID].GetAEComp().GetLayer(12).GetReplacementSprite().KillParticles();
                        }


                        currentSymbol.SetVisibility(false);
                        _symbols_Payline.Add(currentSymbol);
                        sprArray[iReelID].SetMidPosition(currentSymbol.GetMidPosition());
                        sprArray[iReelID].SetFadeLevel(LAYER_FADE_FULL);
                        sprArray[iReelID].StartAnimation();

                        float fAnimDuration = sprArray[iReelID].GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1);
                        sprArray[iReelID].QueueFade((fTime + fAnimDuration), LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);

                        // Each overlay starts a timer for its own length; the first timer to fire
                        // shows every symbol in the list and empties it.
                        HydraTime.StartTimer(fAnimDuration, false, -1, this.SetSymbolsInAPaylineVisible);
                    }
                }
            }
        }

        /// <summary>
        /// Shows every landed feature symbol and forgets them.
        /// </summary>
        private void SetFeatureSymbolVisible()
        {
            foreach (RubyLinkDecoratedHydraSymbol symFeature in _symbols_FeatureSymbolsThatLanded)
            {
                symFeature.SetVisibility(true);
            }

            _symbols_FeatureSymbolsThatLanded.Clear();
        }

        /// <summary>
        /// Shows the symbols hidden by payline overlays and empties the list; a second call finds
        /// the list empty and does nothing.
        /// </summary>
        private void SetSymbolsInAPaylineVisible()
        {
            foreach (HydraSymbol s in _symbols_Payline)
            {
                s.SetVisibility(true);
            }

            _symbols_Payline.Clear();
        }

        private void TurnOnAllLayersOnFeatureSymbol(PhantomSprite spriteFeat)
        {
            foreach (PhantomAfterEffectsLayer layer in spriteFeat.GetAEComp().GetLayers())
            {
                layer.SetDisabled(false);
            }
        }

        /// <summary>
        /// Before payout: records whether Ruby Link triggers from this spin's feature count, and
        /// queues free-spin bonuses for three or more qualifying bonus reels.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            _hasRubyLinkFeatureTriggered = _bonus_RubyLink.HasFeatureTriggered(_iNumberOfFeatureSymbolsLanded);

            // In free games this is a retrigger (id 3) that also holds back the outro; in the base
            // game the transition in (id 1) is queued ahead of the free spins (id 0).
            if (_iNumberOfBonusSymbolsLanded >= 3)
            {
                if (IsDoingFreeSpins)
                {
                    _bNeedToRetrigger = true;
                    AddRetriggerBonusToQueue(theQueue);
                }
                else
                {
                    AddTransInBonusToQueue(theQueue);
                    AddFreeSpinsBonusToQueue(theQueue);
                }
            }
        }

        /// <summary>
        /// Queues bonus id 1, which InitTransInBonus runs through substates 100–102, with no
        /// payout, text or payline info.
        /// </summary>
        private void AddTransInBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTransInBonus = new BonusInformation();
            pTransInBonus.m_bUsePayoutTaskQueue = false;
            pTransInBonus.bNeedToShowTriggeredText = false;
            pTransInBonus.bNeedToShowFreeSpinsRemainText = false;
            pTransInBonus.bNeedsToShowPaylineInfo = false;
            pTransInBonus.iUniqueID = 1;
            pTransInBonus.eTaskType = BonusRoundTasks.BONUS;
            pTransInBonus.fTimeToShowTriggered = 0.0f;
            pTransInBonus.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(pTransInBonus, theQueue);
        }

        /// <summary>
        /// Queues six free spins (id 0) whose SPECIFIC_SYMBOLS line holds every SYM_10 on the base
        /// reel set; that line is also added to the base set's winning lines.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            int iFreeSpinsToAdd = 6;
            BonusInformation pFreeSpinsBonus = new BonusInformation();
            pFreeSpinsBonus.m_bUsePayoutTaskQueue = true;
            pFreeSpinsBonus.bNeedToShowTriggeredText = true;
            pFreeSpinsBonus.bNeedToShowFreeSpinsRemainText = true;
            pFreeSpinsBonus.bNeedsToShowPaylineInfo = true;
            pFreeSpinsBonus.iUniqueID = 0;
            pFreeSpinsBonus.eTaskType = BonusRoundTasks.FREE_SPINS;
            pFreeSpinsBonus.fTimeToShowTriggered = 0.0f;
            pFreeSpinsBonus.fTimeToTransitionOutOf = 0.0f;
            pFreeSpinsBonus.iFreeSpinCount = iFreeSpinsToAdd;
            HydraReelSet baseReelset = this.pListReelSets.At(0);
            PhantomArrayList<HydraSymbol> symbols = new PhantomArrayList<HydraSymbol>();
            HydraReelSetIterator iterator = new HydraReelSetIterator(baseReelset, false); //Don't iterate through stacked reels.
            while (iterator.GetNext())
            {
                if (iterator.pSymbol.GetIndex() == SYM_10)
                {
                    symbols.Add(iterator.pSymbol);
                }
            }

            pFreeSpinsBonus.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            pFreeSpinsBonus.line.winningSymbolCount = symbols.Count;
            pFreeSpinsBonus.line.SetSymbolsInPayline(symbols);
            baseReelset.AddWinningLine(pFreeSpinsBonus.line);

            AddBonusToQueue(pFreeSpinsBonus, theQueue);
        }

        /// <summary>
        /// Queues bonus id 3; UpdateRetriggerBonus adds the extra spins once its animation ends.
        /// </summary>
        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pRetriggerBonus = new BonusInformation();
            pRetriggerBonus.m_bUsePayoutTaskQueue = false;
            pRetriggerBonus.bNeedToShowTriggeredText = false;
            pRetriggerBonus.bNeedToShowFreeSpinsRemainText = false;
            pRetriggerBonus.bNeedsToShowPaylineInfo = false;
            pRetriggerBonus.iUniqueID = 3;
            pRetriggerBonus.eTaskType = BonusRoundTasks.BONUS;
            pRetriggerBonus.fTimeToShowTriggered = 0.0f;
            pRetriggerBonus.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(pRetriggerBonus, theQueue);
        }

        /// <summary>
        /// Makes nextReelSetId current, disables the old set and enables the new one, and swaps the
        /// background art; leaving the base set also stops the base particles and randomises the
        /// new set's reels.
        /// </summary>
        private void SwitchReelSet(int nextReelSetId)
        {
            HydraReelSet currentReelSet = GetCurrentReelSet();
            HydraReelSet nextReelSet = this.pListReelSets.At(nextReelSetId);

            _iCurrentReelSet = nextReelSetId;

            SetReelsetEnabled(currentReelSet, false);
            SetReelsetEnabled(nextReelSet, true);

            if (nextReelSetId == 0)
            {
                _sprite_BaseBkg.SetFadeLevel(LAYER_FADE_FULL);
                _sprite_BaseBkgOverlay.SetFadeLevel(LAYER_FADE_FULL);
                _sprite_BaseReels.SetFadeLevel(LAYER_FADE_FULL);
                _sprite_BgBkgAmbient.SetFadeLevel(LAYER_FADE_FULL);
                _sprite_BgBkgFishEFX.SetFadeLevel(LAYER_FADE_FULL);

                _sprite_FreeGamesBkg.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_FreeGamesBkgWaves.ClearActionsQueue();
                _sprite_FreeGamesBkgWaves.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_FreeGamesBkgOverlay.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_FreeGamesReels.SetFadeLevel(LAYER_ALPHA_NONE);
            }
            else
            {
                _sprite_BaseBkg.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_BaseBkgOverlay.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_BaseReels.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_BgBkgAmbient.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_BgBkgFishEFX.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_BgBkgFishEFX.StopAnimation();
                _sprite_BgBkgAmbient.StopAnimation();

                _sprite_FreeGamesBkg.SetFadeLevel(LAYER_FADE_FULL);
                _sprite_FreeGamesBkgOverlay.SetFadeLevel(LAYER_FADE_FULL);
                _sprite_FreeGamesReels.SetFadeLevel(LAYER_FADE_FULL);

                nextReelSet.RandomizeReels();
            }
        }

        /// <summary>
        /// Schedules one wave animation after a random 500–3000 ms delay and sets the waves timer
        /// to expire when it ends; while waves are on, UpdateGameObjects then calls this again, so
        /// a 1200 delay and a 4000 animation re-arm after 5200.
        /// </summary>
        private void RandomizeWaveAnimation()
        {
            _bPlayingFreeGamesWaves = true;

            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fRandomDelayToPlay = UnityEngine.Random.Range(500f, 3000f);
            float fWaveAnimDuration = _sprite_FreeGamesBkgWaves.GetAEComp().GetAnimationDuration();

            _sprite_FreeGamesBkgWaves.QueueFade(fTime + fRandomDelayToPlay, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_FreeGamesBkgWaves.QueueStartAnimation(fTime + fRandomDelayToPlay);
            _sprite_FreeGamesWavesTimer.QueueDummyAction(fTime + fWaveAnimDuration + fRandomDelayToPlay);
        }

        /// <summary>
        /// Active, visible and line-info broadcast are switched together.
        /// </summary>
        private void SetReelsetEnabled(HydraReelSet pSet, bool bEnabled)
        {
            pSet.SetIsActive(bEnabled);
            pSet.SetIsVisible(bEnabled);
            pSet.SetDoBroadcastLineInfo(bEnabled);
        }

        /// <summary>
        /// After payout: queues the Ruby Link bonus (id 4) and its payout task if it triggered,
        /// recording which mode triggered it, then the outro (id 2) on the last free spin unless it
        /// retriggered.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);

            if (_hasRubyLinkFeatureTriggered)
            {
                if (IsDoingFreeSpins)
                {
                    _bHasRubyLinkFeatureTriggeredInFreeSpins = _hasRubyLinkFeatureTriggered;
                }
                else
                {
                    _bHasRubyLinkFeatureTriggeredInBase = _hasRubyLinkFeatureTriggered;
                }
                ResetHighJackpotSymbolLandedOnReels();
                AddBonusToQueue(_bonus_RubyLink, theQueue);
                AddPayoutBonusToQueue(theQueue);
            }

            if (IsDoingFreeSpins && m_iNumberOfFreeSpins == 0 && !_bNeedToRetrigger)
            {
                AddTransOutBonusToQueue(theQueue);

            }
        }

        /// <summary>
        /// Clears every reel's jackpot rank before a new Ruby Link round.
        /// </summary>
        private void ResetHighJackpotSymbolLandedOnReels()
        {
            for (int i = REEL_0; i < 5; i++)
            {
                _ints_HighestJackpotSymbolLandedOnReel[i] = 0;
            }
        }

        /// <summary>
        /// Queues bonus id 2, which runs through substates 200–202.
        /// </summary>
        private void AddTransOutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pTransOutBonus = new BonusInformation();
            pTransOutBonus.m_bUsePayoutTaskQueue = false;
            pTransOutBonus.bNeedToShowTriggeredText = false;
            pTransOutBonus.bNeedToShowFreeSpinsRemainText = false;
            pTransOutBonus.bNeedsToShowPaylineInfo = false;
            pTransOutBonus.iUniqueID = 2;
            pTransOutBonus.eTaskType = BonusRoundTasks.BONUS;
            pTransOutBonus.fTimeToShowTriggered = 0.0f;
            pTransOutBonus.fTimeToTransitionOutOf = 0.0f;
            AddBonusToQueue(pTransOutBonus, theQueue);
        }

        /// <summary>
        /// Payout task with all payout events off; it follows the Ruby Link bonus in the queue.
        /// </summary>
        private void AddPayoutBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation pPayoutBonus = new BonusInformation();
            pPayoutBonus.eTaskType = BonusRoundTasks.PAYOUT;
            pPayoutBonus.bAddPaylinePayoutsEvent = false;
            pPayoutBonus.bAddScatterPayoutsEvent = false;
            pPayoutBonus.bAddBonusOnlyPayoutEvent = false;
            AddBonusToQueue(pPayoutBonus, theQueue);
        }

        /// <summary>
        /// Returns zero, so the base class adds no time on leaving free spins; the outro substates
        /// here handle that transition.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 0f;
        }

        protected override float GetTransitionOutOfFreeSpinsFadeDuration()
        {
            return 0f;
        }

        /// <summary>
        /// Sets the substate and runs its enter handler with the current time; ids without an enter
        /// handler, such as -1, only set the state.
        /// </summary>
        private void SwitchToSubstate(int nStateToBecome)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            _iCurrentSubstate = nStateToBecome;

            if (bonusEnterFuncs.ContainsKey(_iCurrentSubstate))
            {
                bonusEnterFuncs[_iCurrentSubstate].Invoke(fTime);
            }
        }

        /// <summary>Inits queued bonus</summary>
        public override void InitBonus()
        {
            // Starts the queued bonus by id: 1 intro, 2 outro, 3 retrigger, 4 Ruby Link; any other
            // id gets only the base behaviour.
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case 1:
                    {
                        InitTransInBonus();
                        break;
                    }
                case 2:
                    {
                        InitTransOutBonus();
                        break;
                    }
                case 3:
                    {
                        InitRetriggerBonus();
                        break;
                    }
                case 4:
                    {
                        (mathModel as RubyLinkNeptunesDynastyMathModel).SetupReelSetsForRubyLinkFeature(_sspFeatureAvailablePositions);
                        // Before Ruby Link starts, the math model receives the free positions, win
                        // presentation ends, the bonus records the triggering set, and the mode's
                        // music gives way to the feature loop.
                        EndPaylineCycling();
                        _bDidRubyLinkFeature = true;
                        _bonus_RubyLink.TriggeringReelSet = GetCurrentReelSet();
                        ClearBonusSymbolOverlaysAndTurnSymbolsOn();

                        if (!IsDoingFreeSpins)
                        {
                            StopAmbientAndStoryboardMusic(100f);
                        }
                        else
                        {
                            pSlotCelebrationManager.StopFreeSpinMusic(100f);
                        }

                        _assetMap_Game.sample_RLFeatureLoop.Loop();
                        // Feature landing sounds restart from the first sample for the new round.
                        _iCurrentFeatureTrigSoundIndex = 0;

                        _bonus_RubyLink.InitBonus(m_iBetPerLine);
                        break;
                    }
                default:
                    {
                        break;
                    }
            }
        }

        /// <summary>Updates queued bonus</summary>
        public override void UpdateBonus()
        {
            // Per frame: retrigger waits for its animation, Ruby Link updates the bonus and ends
            // it once complete, and every other id runs the transition substates.
            base.UpdateBonus();

            switch (GetCurrentBonusID())
            {
                case 3:
                    {
                        UpdateRetriggerBonus();
                        break;
                    }
                case 4:
                    {
                        _bonus_RubyLink.UpdateBonusStates();
                        _bonus_RubyLink.UpdateGraphics();

                        // Once a respin has locked symbols and the bonus reaches its lock state,
                        // the per-respin sound state resets, so the next respin starts from the
                        // first sample.
                        if (_bReelsCurrentlySpinningDuringRubyLinkBonus && _bonus_RubyLink.CurrentState == _bonus_RubyLink._STATE_LOCK_SYMBOLS)
                        {
                            _bReelsCurrentlySpinningDuringRubyLinkBonus = false;
                            for (int i = 0; i < _bools_HavePlayedFeatureLandingSoundOnReelThisSpin.Length; i++)
                            {
                                _bools_HavePlayedFeatureLandingSoundOnReelThisSpin[i] = false;
                            }

                            _iCurrentFeatureTrigSoundIndex = 0;
                            ResetHighJackpotSymbolLandedOnReels();
                        }

                        // Completion is checked every frame; SetWinAmountAndEndBonus finishes the
                        // round.
                        if (_bonus_RubyLink.IsFeatureComplete())
                        {
                            SetWinAmountAndEndBonus();
                        }
                        break;
                    }
                default:
                    {
                        UpdateMyBonuses();
                        break;
                    }
            }
        }

        private void UpdateMyBonuses()
        {
            // bonusUpdateFuncs holds handlers only for 100–102 and 200–202, so a current substate
            // other than -1 has to be one of those.
            if (_iCurrentSubstate != -1)
            {
                bonusUpdateFuncs[_iCurrentSubstate].Invoke();
            }
            else
            {
                CheckPayoutStatus();
            }
        }

        /// <summary>Sets the total win amount and ends the bonus</summary>
        private void SetWinAmountAndEndBonus()
        {
            // The bonus win becomes this class's bonus win amount and its line's credits; in
            // insta-spin free games a bonus-ended event is broadcast here.
            m_i64BonusWinAmount = _bonus_RubyLink.WinAmount;
            _bonus_RubyLink.line.creditsWon = m_i64BonusWinAmount;

            if (bInstaSpinsEnabled)
            {
                if (IsDoingFreeSpins)
                {
                    SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64BonusWinAmount, m_eCurrentDenomination, bDreamWorld, false, 40));
                }
            }

            // The feature loop fades over 100 ms and the mode's own music resumes.
            _assetMap_Game.sample_RLFeatureLoop.SetFadeOut(100f);

            if (!IsDoingFreeSpins)
            {
                StartAmbientAndStoryboardMusic(100f);
            }
            else
            {
                pSlotCelebrationManager.StartFreeSpinMusic();
            }

            // The current set's winning lines are replaced by the Ruby Link line before the payout
            // status is checked.
            GetCurrentReelSet().ClearWinningLines();
            GetCurrentReelSet().AddWinningLine(_bonus_RubyLink.line);
            CheckPayoutStatus();
        }

        /// <summary>Inits the intro</summary>
        private void InitGameIntro()
        {
            // Queues the intro timeline from now: backgrounds and banner fade in, the backgrounds
            // fade out from 3233 ms over 1000, base particles start at 3983 ms, and the intro
            // timer ends at 6983 ms.
            float fTime = PhantomUtil.PhantomGetTimeMS();

            // Should disable input a little bit before game intro is done,
            // so that scripted sounds and events don't trigger while skipping
            SlotEventDispatcher.Broadcast(new SlotEventDisableInput());

            _sprite_IntroBKGOverlay.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, 0.0f);
            _sprite_IntroBKGOverlay.QueueStartAnimation(fTime);

            _sprite_IntroBKG.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, 0.0f);

            _sprite_IM_rubyLinkNeptunesDynasty.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL);
            _sprite_IM_rubyLinkNeptunesDynasty.QueueStartAnimation(fTime);

            _sprite_IntroWave.QueueStartAnimation(fTime);

            float fFadeOutDuration = 1000f;
            _sprite_IntroBKG.QueueFade((fTime + 3233), LAYER_FADE_FULL, LAYER_ALPHA_NONE, fFadeOutDuration);
            _sprite_IntroBKG.QueueStopAnimation(fTime + 3233);

            _sprite_IntroBKGOverlay.QueueFade((fTime + 3233), LAYER_FADE_FULL, LAYER_ALPHA_NONE, fFadeOutDuration);
            _sprite_IntroBKGOverlay.QueueStopAnimation(fTime + 3233);

            _sprite_BgBkgFishEFX.QueueStartAnimation(fTime + 3233 + fFadeOutDuration + 2750 - 3000);
            _sprite_BgBkgAmbient.QueueStartAnimation(fTime + 3233 + fFadeOutDuration + 2750 - 3000);

            _sprite_IntroTimer.QueueDummyAction(fTime + 3233 + fFadeOutDuration + 2750);
        }

        /// <summary>Updates the intro</summary>
        private void UpdateGameIntro()
        {
            // Reassigned every frame: true on a mouse-up or with insta spins on.
            _bIsIntroClickedThrough = PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled;

            // Ends on the timer or a click; a click starts the base particles at once, dropping
            // their delayed start, and fades the intro music.
            if (_sprite_IntroTimer.ActionsComplete() || _bIsIntroClickedThrough)
            {
                if (_bIsIntroClickedThrough)
                {
                    _sprite_BgBkgFishEFX.ClearActionsQueue();
                    _sprite_BgBkgFishEFX.StartAnimation();

                    _sprite_BgBkgAmbient.ClearActionsQueue();
                    _sprite_BgBkgAmbient.StartAnimation();

                    GetIntroMusic().SetFadeOut(150f);
                    _bIsIntroClickedThrough = false;
                }

                pSprite_SoundFadeInAmbientController.ClearActionsQueue();
                SlotEventDispatcher.Broadcast(new SlotEventEnableInput());

                // The intro sprites are released and nulled together, since the update and draw
                // paths check only the banner sprite for null.
                _sprite_IntroBKGOverlay.nullPointers();
                _sprite_IntroBKGOverlay = null;

                _sprite_IntroBKG.nullPointers();
                _sprite_IntroBKG = null;

                _sprite_IM_rubyLinkNeptunesDynasty.StopAnimation();
                _sprite_IM_rubyLinkNeptunesDynasty.nullPointers();
                _sprite_IM_rubyLinkNeptunesDynasty = null;

                _sprite_IntroWave.StopAnimation();
                _sprite_IntroWave.nullPointers();
                _sprite_IntroWave = null;

                _bShouldUpdateIntro = false;
            }
        }

        private void InitTransInBonus()
        {
            // Starts the free-games intro at substate 100.
            SwitchToSubstate(100);
        }

        private void EnterFreeGamesTransInIntroSubstate(float fTime)
        {
            // Delay D is 250 ms plus the bonus landing overlay length; the bonus win overlays take
            // over from the landing overlays at D.
            float fDelayToStartBonus = GetBonusStartingDelayWhenBonusSymbolsLand();
            HandleBonusSymbolAnimation(fDelayToStartBonus);

            float fBonusSampleLength = this._assetMap_Game.sample_RLBonus.GetSampleLength();
            // Timeline: the bonus sample and the base-music stop fall at D; after the bonus sample
            // length L the intro loop, enter sound and enter composition begin, and the dummy
            // timer ends when the composition does.
            _sprite_SoundHandler.QueuePlaySound(fTime + fDelayToStartBonus, _assetMap_Game.sample_RLBonus, false);

            _sprite_StopBaseGameMusicTimer.QueueDummyAction(fTime + fDelayToStartBonus);
            _bHaveQueuedDummyActionForStoppingBaseMusic = true;

            _sprite_SoundHandler.QueuePlaySound(fTime + fDelayToStartBonus + fBonusSampleLength, _assetMap_Game.sample_RLBonusIntro, true);
            _sprite_SoundHandler.QueuePlaySound(fTime + fDelayToStartBonus + fBonusSampleLength, _assetMap_Game.sample_RLFGEnter);


            // The waves flag is cleared when the intro composition starts.
            HydraTime.StartTimer(fDelayToStartBonus + fBonusSampleLength, false, -1, this.StopBkgWaves);

            _sprite_FGIntroEnterAEComp.QueueFade((fTime + fDelayToStartBonus + fBonusSampleLength), LAYER_ALPHA_NONE, LAYER_FADE_FULL, 0);
            _sprite_FGIntroEnterAEComp.QueueStartAnimation((fTime + fDelayToStartBonus + fBonusSampleLength));
            float fAnimDuration = _sprite_FGIntroEnterAEComp.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1);

            _sprite_BonusDummyTimer.QueueDummyAction(fTime + fDelayToStartBonus + fBonusSampleLength + fAnimDuration);
        }

        /// <summary>Stops the background waves</summary>
        private void StopBkgWaves()
        {
            _bPlayingFreeGamesWaves = false;
        }

        /// <summary>Handles the bonus symbol on the reels. Plays a queue</summary>
        /// <param name="delayToStartBonus">The delay</param>
        private void HandleBonusSymbolAnimation(float delayToStartBonus)
        {
            // At the delay, each reel that qualified for a bonus sound hands its landing overlay
            // over to the bonus win overlay.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            int i;

            PhantomSprite[] sprArraySymB_Bonus = _dict_BaseSymbolAnims[SYM_10];

            for (i = REEL_0; i < 5; i++)
            {
                if (_bools_ShouldPlayBonusLandingSoundOnReel[i])
                {
                    sprArraySymB_Bonus[i].QueueFade(fTime + delayToStartBonus, LAYER_ALPHA_NONE, LAYER_FADE_FULL, 0);
                    sprArraySymB_Bonus[i].QueueStartAnimation(fTime + delayToStartBonus);

                    _sprites_SymbolBonusLand[i].QueueFade(fTime + delayToStartBonus, LAYER_FADE_FULL, LAYER_ALPHA_NONE, 0);
                    _sprites_SymbolBonusLand[i].QueueStopAnimation(fTime + delayToStartBonus);
                }
            }
        }

        private void UpdateFreeGamesTransInIntroSubstate()
        {
            // Base music stops once when its timer expires, and the flag prevents repeats.
            if (_sprite_StopBaseGameMusicTimer.ActionsComplete() && _bHaveQueuedDummyActionForStoppingBaseMusic)
            {
                StopAmbientAndStoryboardMusic(100f);
                _bHaveQueuedDummyActionForStoppingBaseMusic = false;
            }

            // After the intro composition: clear borders and bonus overlays, show the free-games
            // transition background, switch to reel set 1 and go to idle.
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                ClearAllRubyLinkBorders();
                ClearBonusSymbolOverlaysAndTurnSymbolsOn();
                PhantomSprite[] sprArr_SymBns = null;
                sprArr_SymBns = _dict_BaseSymbolAnims[SYM_10];
                foreach (PhantomSprite sprite in sprArr_SymBns)
                {
                    sprite.SetFadeLevel(LAYER_ALPHA_NONE);
                    sprite.StopAnimation();
                }
                _sprite_FGBkgForTransition.SetFadeLevel(LAYER_FADE_FULL);

                SwitchReelSet(1);
                SwitchToSubstate(101);
            }
        }

        private void EnterFreeGamesTransInIdleSubstate(float fTime)
        {
            // Swaps the enter composition for the looping idle one; the dummy timer is queued at
            // the current time, so idle accepts input on its next check.
            _sprite_FGIntroEnterAEComp.QueueFade(fTime, LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprite_FGIntroEnterAEComp.QueueStopAnimation(fTime);

            _sprite_FGIntroIdleAEComp.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_FGIntroIdleAEComp.QueueStartAnimation(fTime);

            _sprite_BonusDummyTimer.QueueDummyAction(fTime);
        }

        private void UpdateFreeGamesTransInIdleSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                // Waits for a mouse-up, or advances at once with insta spins.
                if (PhantomUtil.IsMouseButtonUp()
                    || bInstaSpinsEnabled)
                {
                    SwitchToSubstate(102);
                }
            }
        }

        private void EnterFreeGamesTransInExitSubstate(float fTime)
        {
            // The intro loop fades out, free-spin music starts and the exit sound plays.
            float fFadeOutSampleTime = 100f;
            _sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeOutSampleTime, this._assetMap_Game.sample_RLBonusIntro, false);
            pSlotCelebrationManager.StartFreeSpinMusic();
            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_RLFGIntroExit);

            _sprite_FGIntroIdleAEComp.QueueFade(fTime, LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprite_FGIntroIdleAEComp.QueueStartAnimation(fTime);

            _sprite_FGIntroExitAEComp.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_FGIntroExitAEComp.QueueStartAnimation(fTime);

            _sprite_FGIntroExitParticle.QueueStartAnimation(fTime);

            // The free-games transition background fades out starting 1000 ms in and lasting 500
            // ms, uncovering the free-games reels.
            float fFadeDelay = 1000f;
            float fFadeDuration = 500f;
            _sprite_FGBkgForTransition.QueueFade(fTime + fFadeDelay, LAYER_FADE_FULL, LAYER_ALPHA_NONE, fFadeDuration);

            // When the exit composition ends it hides and stops, the ambient particles start, and
            // the timer completes.
            float fAnimDuration = _sprite_FGIntroExitAEComp.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1f);
            _sprite_FGIntroExitAEComp.QueueFade(fTime + fAnimDuration, LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprite_FGIntroExitAEComp.QueueStopAnimation(fTime + fAnimDuration);
            _sprite_FGIntroExitParticle.QueueStopAnimation(fTime + fAnimDuration);

            _sprite_FreeGamesBkgAmbient.QueueStartAnimation(fTime + fAnimDuration);

            _sprite_BonusDummyTimer.QueueDummyAction(fTime + fAnimDuration);
        }

        private void UpdateFreeGamesTransInExitSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                // Starts the random waves loop and leaves the substate machine.
                RandomizeWaveAnimation();
                SwitchToSubstate(-1);
            }
        }

        private void InitTransOutBonus()
        {
            EndPaylineCycling();
            ClearBonusSymbolOverlaysAndTurnSymbolsOn();
            // The shared tally font shows the free-spin win before the outro begins.
            _sprite_TallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, m_iBetPerLine >= 100L, false, 1, ShowAsCash));
            SwitchToSubstate(200);
        }

        private void EnterFreeGamesTransOutEnterSubstate(float fTime)
        {
            // Transition backgrounds fade in over 300 ms; at the 150 ms midpoint the outro sound
            // and composition start, and the white box appears 1650 ms later, at 1800 ms, ending
            // this substate.
            float fTransitionEnterAnimationFadeDuration = 300;
            float fTimeToStartSwappingVisuals = fTransitionEnterAnimationFadeDuration / 2;
            _sprite_FGBkgForTransition.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, fTransitionEnterAnimationFadeDuration);
            _sprite_FGBkgOverlayForTransition.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, fTransitionEnterAnimationFadeDuration);
            _sprite_FreeGamesBkgWaves.QueueStopAnimation(fTime + fTransitionEnterAnimationFadeDuration);
            _sprite_FreeGamesBkgAmbient.QueueStopAnimation(fTime + fTransitionEnterAnimationFadeDuration);
            _bPlayingFreeGamesWaves = false;

            // Free-spin music fades over 200 ms and the waves loop stops.
            pSlotCelebrationManager.StopFreeSpinMusic(200f);
            _sprite_SoundHandler.QueuePlaySound(fTime + fTimeToStartSwappingVisuals, _assetMap_Game.sample_RLBonusOutro);
            _sprite_FGOutroEnterAEComp.QueueFade(fTime + fTimeToStartSwappingVisuals, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_FGOutroEnterAEComp.QueueStartAnimation(fTime + fTimeToStartSwappingVisuals);

            float fWhiteboxFadeDuration = 1650f;
            _sprite_WhiteBox.QueueFade(fTime + fTimeToStartSwappingVisuals + fWhiteboxFadeDuration, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + fTimeToStartSwappingVisuals + fWhiteboxFadeDuration);
        }

        private void UpdateFreeGamesTransOutEnterSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                SwitchToSubstate(201);
            }
        }

        private void EnterFreeGamesTransOutIdleSubstate(float fTime)
        {
            // Under the white box: clear the free-games Ruby Link result, switch to the base set
            // and show its borders again.
            if (_bHasRubyLinkFeatureTriggeredInFreeSpins)
            {
                ClearRubyLinkBonus();
                _bHasRubyLinkFeatureTriggeredInFreeSpins = false;
            }

            SwitchReelSet(0);
            ClearAllRubyLinkBorders();
            TurnRubyLinkBoardsBackOn(0); // These borders would be on from last spin.

            // The idle wait lasts the outro-enter length minus 1650 ms; a 4000 ms composition
            // gives 2350 ms.
            float fOutroEnteranimLength = _sprite_FGOutroEnterAEComp.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1f);
            float fWhiteboxFadeDuration = 1650f;
            float fWhiteboxFadeDelta = fOutroEnteranimLength - fWhiteboxFadeDuration;
            float fNewFadeDuration = 500f;
            // The white box fades out over 500 ms while the base transition background takes the
            // place of the free-games ones.
            _sprite_WhiteBox.QueueFade(fTime, LAYER_FADE_FULL, LAYER_ALPHA_NONE, fNewFadeDuration);
            _sprite_FGBkgForTransition.QueueFade(fTime, LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprite_FGBkgOverlayForTransition.QueueFade(fTime, LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprite_BaseBkgForTransition.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + fWhiteboxFadeDelta);
        }

        private void UpdateFreeGamesTransOutIdleSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                if (PhantomUtil.IsMouseButtonUp() || bInstaSpinsEnabled)
                {
                    SwitchToSubstate(202);
                }
            }
        }

        private void EnterFreeGamesTransOutExitSubstate(float fTime)
        {
            // The outro sound fades out, the exit sound plays, and the enter composition gives way
            // to the exit composition.
            float fFadeOutSampleTime = 100f;
            _sprite_SoundHandler.QueueFadeOutSound(fTime, fFadeOutSampleTime, this._assetMap_Game.sample_RLBonusOutro, false);
            _sprite_SoundHandler.QueuePlaySound(fTime, _assetMap_Game.sample_RLFGOutroExit);
            _sprite_FGOutroEnterAEComp.QueueFade(fTime, LAYER_FADE_FULL, LAYER_ALPHA_NONE, LAYER_ALPHA_NONE);
            _sprite_FGOutroEnterAEComp.QueueStopAnimation(fTime);
            _sprite_FGOutroExitAEComp.QueueFade(fTime, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_FGOutroExitAEComp.QueueStartAnimation(fTime);

            float fAnimDuration = _sprite_FGOutroExitAEComp.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1f);
            float fNewFadeDuration = 300f;
            // The base transition background starts fading 300 ms before the exit composition ends
            // and finishes with it; base particles start when it ends.
            float fTimeToStopSwappingVisuals = fAnimDuration - fNewFadeDuration;

            _sprite_BaseBkgForTransition.QueueFade(fTime + fTimeToStopSwappingVisuals, LAYER_FADE_FULL, LAYER_ALPHA_NONE, fNewFadeDuration);
            _sprite_BgBkgFishEFX.QueueStartAnimation(fTime + fAnimDuration);
            _sprite_BgBkgAmbient.QueueStartAnimation(fTime + fAnimDuration);

            _sprite_BonusDummyTimer.QueueDummyAction(fTime + fAnimDuration);
        }

        private void UpdateFreeGamesTransOutExitSubstate()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                // The exit composition is hidden and base music resumes before leaving the
                // substates.
                _sprite_FGOutroExitAEComp.SetFadeLevel(LAYER_ALPHA_NONE);
                _sprite_FGOutroExitAEComp.StopAnimation();

                StartAmbientAndStoryboardMusic(100f);

                SwitchToSubstate(-1);
            }
        }

        private void InitRetriggerBonus()
        {
            // Retrigger plays its composition and sound after the same bonus-land delay the intro
            // uses; the timer ends with the composition.
            float fTime = PhantomUtil.PhantomGetTimeMS();
            float fDelayToStartBonus = GetBonusStartingDelayWhenBonusSymbolsLand();
            HandleBonusSymbolAnimation(fDelayToStartBonus);

            _sprite_Retrigger.QueueFade(fTime + fDelayToStartBonus, LAYER_ALPHA_NONE, LAYER_FADE_FULL, LAYER_ALPHA_NONE);
            _sprite_Retrigger.QueueStartAnimation(fTime + fDelayToStartBonus);
            _sprite_SoundHandler.QueuePlaySound(fTime + fDelayToStartBonus, _assetMap_Game.sample_RLRetrigger);

            float fAnimDuration = _sprite_Retrigger.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1f);
            _sprite_BonusDummyTimer.QueueDummyAction(fTime + fDelayToStartBonus + fAnimDuration);
        }

        private void UpdateRetriggerBonus()
        {
            if (_sprite_BonusDummyTimer.ActionsComplete())
            {
                // When the timer completes, six free spins are added and payout status is checked.
                int iFreeSpinsToAdd = 6;
                AdjustNumberOfFreeSpins(iFreeSpinsToAdd);
                CheckPayoutStatus();
            }
        }
        
        /// <summary>Updates all phantom sprites</summary>
        public override void UpdateGameObjects()
        {
            // Per frame, advances every sprite and timer, and the intro sprites only while they
            // exist.
            base.UpdateGameObjects();

            #region initial variables 
            _sprite_SoundHandler.Update();
            _sprite_BonusDummyTimer.Update();

            _sprite_BaseBkg.Update();
            _sprite_BaseBkgOverlay.Update();
            _sprite_BgBkgAmbient.Update();
            _sprite_BgBkgFishEFX.Update();
            _sprite_BaseReels.Update();
            _sprite_BaseReelFrame.Update();
            #endregion

            #region FG
            _sprite_FreeGamesBkg.Update();

            // The waves timer is checked before its own update in this frame.
            if (_bPlayingFreeGamesWaves && _sprite_FreeGamesWavesTimer.ActionsComplete())
            {
                RandomizeWaveAnimation();
            }
            _sprite_FreeGamesWavesTimer.Update();

            _sprite_FreeGamesBkgWaves.Update();
            _sprite_FreeGamesBkgOverlay.Update();
            _sprite_FreeGamesBkgAmbient.Update();
            _sprite_FreeGamesReels.Update();
            #endregion

            #region Infotext and tweaks on font size
            _sprite_InfotextBkg.Update();
            _sprite_InfotextParticle.Update();

            _sprite_JackpotGrandInfotextHeader.Update();
            _sprite_JackpotMajorInfotextHeader.Update();
            _sprite_JackpotMinorInfotextHeader.Update();
            _sprite_JackpotMiniInfotextHeader.Update();

            _sprite_JackpotGrandInfotextFont.Update();
            _sprite_JackpotMajorInfotextFont.Update();
            _sprite_JackpotMinorInfotextFont.Update();
            _sprite_JackpotMiniInfotextFont.Update();
            #endregion

            #region intro screen with animations
            // UpdateGameIntro nulls the intro sprites, so this check skips them from then on.
            if (_sprite_IM_rubyLinkNeptunesDynasty != null)
            {
                _sprite_IntroTimer.Update();
                _sprite_IM_rubyLinkNeptunesDynasty.Update();
                _sprite_IntroBKG.Update();
                _sprite_IntroWave.Update();
                _sprite_IntroBKGOverlay.Update();
            }
            if (_bShouldUpdateIntro)
            {
                UpdateGameIntro();
            }
            #endregion

            #region RubyLink
            foreach (int iReel in _dict_RubyLinkBorderAEComp.Keys)
            {
                foreach (int iRow in _dict_RubyLinkBorderAEComp[iReel].Keys)
                {
                    _dict_RubyLinkBorderAEComp[iReel][iRow].Update();
                }
            }

            foreach (int iReel in _dict_RubyLinkBorderFrameStack.Keys)
            {
                foreach (int iRow in _dict_RubyLinkBorderFrameStack[iReel].Keys)
                {
                    _dict_RubyLinkBorderFrameStack[iReel][iRow].Update();
                }
            }
            #endregion

            #region base symbol anims
            foreach (PhantomSprite spriteFish in _sprites_SymAParticles)
            {
                spriteFish.Update();
            }

            foreach (int iSym in _dict_BaseSymbolAnims.Keys)
            {
                foreach (PhantomSprite sprite in _dict_BaseSymbolAnims[iSym])
                {
                    sprite.Update();
                }
            }
            foreach (PhantomSprite spriteWild in _sprites_WildAnimsToPlay)
            {
                spriteWild.Update();
            }

            foreach (PhantomSprite[] sprArray in _sprites_SymbolFeatAnims)
            {
                foreach (PhantomSprite sprite in sprArray)
                {
                    sprite.Update();
                }
            }
            for (int i = 0; i < _sprites_SymbolBonusLand.Length; i++)
            {
                _sprites_SymbolBonusLand[i].Update();
            }

            foreach (PhantomSprite sprite in _sprites_Anticipation)
            {
                sprite.Update();
            }
            #endregion

            #region Transitions
            _sprite_StopBaseGameMusicTimer.Update();
            _sprite_BaseBkgForTransition.Update();
            _sprite_FGBkgForTransition.Update();
            _sprite_FGBkgOverlayForTransition.Update();
            _sprite_FGIntroEnterAEComp.Update();
            _sprite_FGIntroIdleAEComp.Update();
            _sprite_FGIntroExitAEComp.Update();
            _sprite_FGIntroExitParticle.Update();
            _sprite_Retrigger.Update();
            _sprite_FGOutroEnterAEComp.Update();
            _sprite_FGOutroExitAEComp.Update();
            _sprite_WhiteBox.Update();
            #endregion
        }

        /// <summary>
        /// Reel-plate layer in draw order: base art, free-games art, then every ruby border
        /// composition and frame.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            _sprite_BaseBkg.Draw();
            _sprite_BgBkgFishEFX.Draw();
            _sprite_BaseBkgOverlay.Draw();
            _sprite_BgBkgAmbient.Draw();
            _sprite_BaseReels.Draw();
            _sprite_FreeGamesBkg.Draw();
            _sprite_FreeGamesBkgWaves.Draw();
            _sprite_FreeGamesBkgOverlay.Draw();
            _sprite_FreeGamesBkgAmbient.Draw();
            _sprite_FreeGamesReels.Draw();

            foreach (int iReel in _dict_RubyLinkBorderAEComp.Keys)
            {
                foreach (int iRow in _dict_RubyLinkBorderAEComp[iReel].Keys)
                {
                    _dict_RubyLinkBorderAEComp[iReel][iRow].Draw();
                }
            }


            foreach (int iReel in _dict_RubyLinkBorderFrameStack.Keys)
            {
                foreach (int iRow in _dict_RubyLinkBorderFrameStack[iReel].Keys)
                {
                    _dict_RubyLinkBorderFrameStack[iReel][iRow].Draw();
                }
            }
        }

        /// <summary>
        /// Symbol overlay layer: reel frame, per-symbol win overlays, fish particles, wild
        /// overlays, bonus landing overlays and anticipation.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();
            _sprite_BaseReelFrame.Draw();

            foreach (int iSym in _dict_BaseSymbolAnims.Keys)
            {
                foreach (PhantomSprite sprite in _dict_BaseSymbolAnims[iSym])
                {
                    sprite.Draw();
                }
            }
            foreach (PhantomSprite sprite in _sprites_SymAParticles)
            {
                sprite.Draw();
            }
            foreach (PhantomSprite spriteWild in _sprites_WildAnimsToPlay)
            {
                spriteWild.Draw();
            }

            for (int i = 0; i < _sprites_SymbolBonusLand.Length; i++)
            {
                _sprites_SymbolBonusLand[i].Draw();
            }

            foreach (PhantomSprite sprite in _sprites_Anticipation)
            {
                sprite.Draw();
            }
        }

        /// <summary>
        /// Game overlay in draw order: jackpot meter, Ruby Link reels, feature landing animations,
        /// Ruby Link overlay, intro, then transition art with the white box drawn last, on top.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            _sprite_InfotextBkg.Draw();
            _sprite_InfotextParticle.Draw();

            _sprite_JackpotGrandInfotextHeader.Draw();
            _sprite_JackpotMajorInfotextHeader.Draw();
            _sprite_JackpotMinorInfotextHeader.Draw();
            _sprite_JackpotMiniInfotextHeader.Draw();

            _sprite_JackpotGrandInfotextFont.Draw();
            _sprite_JackpotMajorInfotextFont.Draw();
            _sprite_JackpotMinorInfotextFont.Draw();
            _sprite_JackpotMiniInfotextFont.Draw();

            // Feature landing animations are drawn between the bonus's reel-set layer and its
            // overlay layer.
            _bonus_RubyLink.RenderReelSetLayer();
            foreach (PhantomSprite[] sprArray in _sprites_SymbolFeatAnims)
            {
                foreach (PhantomSprite sprite in sprArray)
                {
                    sprite.Draw();
                }
            }
            


            _bonus_RubyLink.RenderGameOverlayLayer();

            if (_sprite_IM_rubyLinkNeptunesDynasty != null)
            {
                _sprite_IntroBKG.Draw();
                _sprite_IntroBKGOverlay.Draw();

                _sprite_IM_rubyLinkNeptunesDynasty.Draw();

                _sprite_IntroWave.Draw();
            }

            _sprite_BaseBkgForTransition.Draw();
            _sprite_FGBkgForTransition.Draw();

            _sprite_FGIntroEnterAEComp.Draw();
            _sprite_FGIntroIdleAEComp.Draw();
            _sprite_FGIntroExitAEComp.Draw();
            _sprite_FGIntroExitParticle.Draw();

            _sprite_Retrigger.Draw();
            _sprite_FGOutroEnterAEComp.Draw();
            _sprite_FGBkgOverlayForTransition.Draw();
            _sprite_FGOutroExitAEComp.Draw();
            _sprite_WhiteBox.Draw();
        }

        /// <summary>Inits the cheat window</summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            // Free-spin reel stops for the first and last free spin are registered before the
            // custom buttons.
            SetFreeSpinReelStops();

            // Custom cheat buttons; the empty ones call Nothing as spacers, and the gaffing
            // button's index is kept so its colour can follow the toggle.
            pCheatWindow.AddCustomCheat(
                string.Concat("Kill Free Spins"),
                new HydraPhantomButton.HandleButtonEvent(CheatKillFreeSpins));
            pCheatWindow.AddCustomCheat(
                string.Concat(string.Empty),
                new HydraPhantomButton.HandleButtonEvent(Nothing),
                false);
            pCheatWindow.AddCustomCheat(
                string.Concat("Gaff Ruby Link"),
                new HydraPhantomButton.HandleButtonEvent(GaffRubyLink));
            _iCheatRubyLinkGaffingCheatId = pCheatWindow.GetLastCustomButtonIndex();
            _bCheatGaffingRubyLink = false;
            pCheatWindow.SetCheatTextColor(_iCheatRubyLinkGaffingCheatId, _bCheatGaffingRubyLink);
            pCheatWindow.AddCustomCheat(
                string.Concat(string.Empty),
                new HydraPhantomButton.HandleButtonEvent(Nothing),
                false);
            pCheatWindow.AddCustomCheat(
                string.Concat("RL and Bonus"),
                new HydraPhantomButton.HandleButtonEvent(SetRubyLinkAndBonusSymbols),
                false);
            pCheatWindow.AddCustomCheat(
                string.Concat("Land All RL symbols"),
                new HydraPhantomButton.HandleButtonEvent(LandAllRubyLinkSymbols),
                false);

            InitPickemMenu();

        }

        /// <summary>Sets the free spin reel stops for cheating</summary>
        private void SetFreeSpinReelStops()
        {
            // Set the regular 5 reel stops
            int[][][] reelStops = new int[2][][];

            // First free spin
            reelStops[0] = new int[5][];
            // Two entries, for the first and the last free spin, each holding one reel-strip index
            // per reel.
            reelStops[0][0] = new int[1];
            reelStops[0][1] = new int[1];
            reelStops[0][2] = new int[1];
            reelStops[0][3] = new int[1];
            reelStops[0][4] = new int[1];
            reelStops[0][0][0] = 21;
            reelStops[0][1][0] = 133;
            reelStops[0][2][0] = 173;
            reelStops[0][3][0] = 192;
            reelStops[0][4][0] = 19;

            // Last free spin
            reelStops[1] = new int[5][];
            reelStops[1][0] = new int[1];
            reelStops[1][1] = new int[1];
            reelStops[1][2] = new int[1];
            reelStops[1][3] = new int[1];
            reelStops[1][4] = new int[1];
            reelStops[1][0][0] = 143;
            reelStops[1][1][0] = 140;
            reelStops[1][2][0] = 41;
            reelStops[1][3][0] = 166;
            reelStops[1][4][0] = 0;

            pCheatWindow.ActivateFreeSpinCheat(reelStops);
        }

        /// <summary>Cheat to trigger kill free spins</summary>
        /// <param name="buttonEvent">The cheat button</param>
        private void CheatKillFreeSpins(ButtonEvent buttonEvent)
        {
            // Leaves one free spin remaining.
            m_iNumberOfFreeSpins = 1;
        }

        /// <summary>
        /// No-op handler for spacer buttons.
        /// </summary>
        private void Nothing(ButtonEvent buttonEvent)
        {

        }

        /// <summary>Cheat to trigger gaffing ruby link</summary>
        /// <param name="buttonEvent">The cheat button</param>
        private void GaffRubyLink(ButtonEvent buttonEvent)
        {
            // Toggles gaffing in the bonus and shows the new state in the button colour.
            _bCheatGaffingRubyLink = !_bCheatGaffingRubyLink;
            _bonus_RubyLink.SetGaffingCheat(_bCheatGaffingRubyLink);
            pCheatWindow.SetCheatTextColor(_iCheatRubyLinkGaffingCheatId, _bCheatGaffingRubyLink);
        }

        /// <summary>Cheat to force ruby link and bonus symbols</summary>
        /// <param name="buttonEvent">The cheat button</param>
        private void SetRubyLinkAndBonusSymbols(ButtonEvent buttonEvent)
        {
            // Acts only when IsFeatureComplete is true; free games and base game use different
            // stops.
            if (_bonus_RubyLink.IsFeatureComplete())
            {
                HydraReelSet pSet = GetCurrentReelSet();

                if (this.IsDoingFreeSpins)
                {
                    CheatIndividualReel(pSet, REEL_0, 4);
                    CheatIndividualReel(pSet, REEL_1, 13);
                    CheatIndividualReel(pSet, REEL_2, 143);
                    CheatIndividualReel(pSet, REEL_3, 181);
                    CheatIndividualReel(pSet, REEL_4, 173);
                }
                else
                {
                    CheatIndividualReel(pSet, REEL_0, 21);
                    CheatIndividualReel(pSet, REEL_1, 61);
                    CheatIndividualReel(pSet, REEL_2, 143);
                    CheatIndividualReel(pSet, REEL_3, 192);
                    CheatIndividualReel(pSet, REEL_4, 19);
                }
            }
        }

        /// <summary>Cheat to land all ruby link symbols</summary>
        /// <param name="buttonEvent">The cheat button</param>
        private void LandAllRubyLinkSymbols(ButtonEvent buttonEvent)
        {
            if (_bonus_RubyLink.IsFeatureComplete()) //Cannot gaff ruby link if it is already triggered
            {
                HydraReelSet pSet = GetCurrentReelSet();

                CheatIndividualReel(pSet, REEL_0, 37);
                CheatIndividualReel(pSet, REEL_1, 61);
                CheatIndividualReel(pSet, REEL_2, 74);
                CheatIndividualReel(pSet, REEL_3, 39);
                CheatIndividualReel(pSet, REEL_4, 139);
            }
        }

        /// <summary>Sets up the final pickem window</summary>
        private void InitPickemMenu()
        {
            // A label's index is its button id: 0 and 1 are headers, 2–4 Major, Minor and Mini,
            // 5–14 credit values, and 15 and 17 blanks between 150, 100 and 50.
            _sCHEATFeatureSymbolTypes = new string[]
            {
                "Feature Symbol Types",
                string.Empty,
                "Major",
                "Minor",
                "Mini",
                "5000",
                "2500",
                "2000",
                "1500",
                "1000",
                "500",
                "400",
                "300",
                "200",
                "150",
                string.Empty,
                "100",
                string.Empty,
                "50"
            };

            _bIsCheatingFeatureSymbolType = false;
            _iCHEATFeatureSymbolId = -1;

            pCheatWindow.AddPickemCheatWindow();
            for (int i = 0; i < _sCHEATFeatureSymbolTypes.Length; i++)
            {
                pCheatWindow.AddPickemCheatButton(this._sCHEATFeatureSymbolTypes[i], new HydraPhantomButton.HandleButtonEvent(SetFeatureSymbolTypeForNextSpin), 0, false);
                // Headers and blanks are disabled and every other button is enabled.
                if (i < CHEAT_FIRST_NON_HEADER_BUTTON_ID 
                    || i == CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID
                    || i == CHEAT_SECOND_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
                {
                    pCheatWindow.SetPickemButtonActive(0, i, false);
                }
                else
                {
                    pCheatWindow.SetPickemButtonActive(0, i);
                }
            }

            // Set applies the chosen symbol to the math model; Clear turns the cheat off.
            pCheatWindow.AddPickemCheatButton("Set", new HydraPhantomButton.HandleButtonEvent(this.Set), -1, true);
            pCheatWindow.AddPickemCheatButton("Clear", new HydraPhantomButton.HandleButtonEvent(this.Clear), -1, true);
        }

        /// <summary>Sets the symbol id for the pickem menu</summary>
        /// <param name="e">The cheat button</param>
        private void SetFeatureSymbolTypeForNextSpin(ButtonEvent e)
        {
            // Hard coded offsets
            int iOffsetFromButtonEventIdToSymbolId = CHEAT_FIRST_NON_HEADER_BUTTON_ID;
            // Symbol id = button id − 2 + 12 − blanks passed; Major (2) gives 12, 150 (14) gives
            // 24, 100 (16) gives 25 and 50 (18) gives 26.
            int iStartSymbolIdOnSymbolList = 12;

            int iButtonEventId = e.eventID;
            int iBlankButtonOffset = 0;

            // Buttons after 15 skip one blank, and buttons from 17 on skip two.
            if (iButtonEventId > CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
            {
                if (iButtonEventId < CHEAT_SECOND_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID)
                {
                    iBlankButtonOffset = 1;
                }
                else
                {
                    iBlankButtonOffset = 2;
                }
            }

            _iCHEATFeatureSymbolId = iButtonEventId - iOffsetFromButtonEventIdToSymbolId + iStartSymbolIdOnSymbolList - iBlankButtonOffset;

            // Enables every choice again and disables the picked one to mark it.
            TurnOnAllFeatureSymbolButtons();
            pCheatWindow.SetPickemButtonActive(0, iButtonEventId, false);
        }

        private void TurnOnAllFeatureSymbolButtons()
        {
            for (int i = CHEAT_FIRST_NON_HEADER_BUTTON_ID; i < _sCHEATFeatureSymbolTypes.Length; i++)
            {
                pCheatWindow.SetPickemButtonActive(0, i);
            }
        }

        /// <summary>Sets the cheat based on current pickem selection</summary>
        /// <param name="e">The cheat button</param>
        protected override void Set(ButtonEvent e)
        {
            // Applies only when pickem window 0 is active and a symbol has been picked.
            int iCurrentActiveWindow = pCheatWindow.GetActiveWindow();

            if (iCurrentActiveWindow == 0)
            {
                if (_iCHEATFeatureSymbolId > -1)
                {
                    _bIsCheatingFeatureSymbolType = true;
                    (this.mathModel as RubyLinkNeptunesDynastyMathModel).SetCheatedFeatureSymbol(_bIsCheatingFeatureSymbolType, _iCHEATFeatureSymbolId);
                    TurnOnAllFeatureSymbolButtons();

                    pCheatWindow.HidePickemCheatMenu();
                }
            }
        }

        /// <summary>
        /// Turns the cheat off, passing the last id with it, then forgets the pick.
        /// </summary>
        private void Clear(ButtonEvent e)
        {
            int iCurrentActiveWindow = pCheatWindow.GetActiveWindow();

            if (iCurrentActiveWindow == 0)
            {
                _bIsCheatingFeatureSymbolType = false;
                (this.mathModel as RubyLinkNeptunesDynastyMathModel).SetCheatedFeatureSymbol(_bIsCheatingFeatureSymbolType, _iCHEATFeatureSymbolId);
                _iCHEATFeatureSymbolId = -1;
                TurnOnAllFeatureSymbolButtons();
            }
        }

        /// <summary>
        /// Moves iReel to the given strip index, keeps every other reel at its current position,
        /// then arms the cheat; an inactive set is left alone.
        /// </summary>
        private void CheatIndividualReel(HydraReelSet pSet, int iReel, int iReelStripIndex)
        {
            if (pSet.GetIsActive() == true)
            {
                for (int i = 0; i < pSet.GetNumberOfReels(); i++)
                {
                    int iReelPosToUseForCheat = (i == iReel) ? iReelStripIndex : pSet.GetReel(i).GetReelPosition();
                    pSet.GetReel(i).SetReelPosition(iReelPosToUseForCheat);
                    pSet.CheatReel(i, iReelPosToUseForCheat);
                }
                pSet.SetReelsToCheat();
            }
        }

        private PhantomPoint GetScreenCenter()
        {
            return _point_ScreenCenter;
        }

        /// <summary>
        /// _iCurrentReelSet indexes pListReelSets, whose order is set in InitReelSets.
        /// </summary>
        private HydraReelSet GetCurrentReelSet()
        {
            return this.pListReelSets.At(this._iCurrentReelSet);
        }

        /// <summary>
        /// Used by the free-games intro and the retrigger so bonus effects start after the landing
        /// overlay; a 1000 ms overlay gives 1250.
        /// </summary>
        private float GetBonusStartingDelayWhenBonusSymbolsLand()
        {
            float fBonusSymbolExtraDelay = 250; // Buffer time needed for bonus symbol landing anim to show properly.
            float fMaxAnimFrameTillBonusSymbHits = _sprites_SymbolBonusLand[0].GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1);
            return fBonusSymbolExtraDelay + fMaxAnimFrameTillBonusSymbHits;
        }

        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);

            // Copies the cheating config flag into the math model once a model exists.
            if (mathModel != null)
            {
                (this.mathModel as RubyLinkNeptunesDynastyMathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
            }
        }
    }
}

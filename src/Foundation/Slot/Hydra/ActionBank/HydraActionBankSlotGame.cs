/*
 * Runs an abstract five-reel slot game with free-game scatters, an action bank symbol, an
 * on-the-double symbol and a three-reel action bank reel set used for action bank free spins.
 * Reel-landed callbacks count those symbols, play hit and anticipation effects and set when the
 * next reel stops. AddPrePayBonusRoundsToQueue and AddPostPayBonusRoundsToQueue then queue bonus
 * rounds from the counts. InitBonus and UpdateBonus send each round by bonus ID to an Init/Update
 * pair, usually a substate machine in _iBaseBonusSubstate that moves on only after the dummy
 * actions queued on sprite_GameTimer finish, and that ends with CheckPayoutStatus.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.ActionBank
{
    /// <summary>
    /// Reel sets are addressed by fixed index throughout: 0 is the base set, 1 the free-spin set
    /// swapped in by UpdateFSTransIn, and 2 the three-reel action bank set that
    /// InitActionBankFeatureReels appends. GetAppropriateReelSetId, ToggleReelSet and every bonus
    /// round depend on that order.
    /// </summary>
    public abstract class HydraActionBankSlotGame : HydraReelSlotGame
    {
        // Variables that manage AB Bonuses
        private const int _NUM_FREE_SPINS = 10;
        /// <summary>
        /// Passed to SetFreeSpinMusicFadeInDuration, and also reused by UpdateHotZone as the fade
        /// of sprite_ActionBankSymbolHit when a hot zone covers the action bank symbol.
        /// </summary>
        private const float _FS_MUSIC_FADE_DURATION = 250f;
        private const float _FS_FONT_SCALE = 0.7f;
        private const float _JACKPOT_FONT_TALLY_SCALE = 2f;

        /// <summary>
        /// Values for _iHotZoneRenderMode. Mode 0 draws the hot-zone blocks in the pre-symbol
        /// layer, under the symbols. Mode 1 draws them in the symbol overlay layer after the
        /// anticipation sprites and before the pay bar and hit sprites. Mode 2 draws them after
        /// sprite_ActionBankSymbolHit. Only one mode is active at a time, so each frame draws the
        /// blocks once.
        /// </summary>
        private const int _HOTZONE_RENDER_PRESYMOBL_LAYER = 0;
        private const int _HOTZONE_RENDER_BEHIND_HIT_SYMBOL = 1;
        private const int _HOTZONE_RENDER_ABOVE_HIT_SYMBOL = 2;

        // Override Variables
        private float _fReelStopDuration = 100f;
        /// <summary>
        /// Fade length used by all four info-text transition delegates, both for the fade they
        /// queue and as their return value.
        /// </summary>
        private float _fInfoTextFadeDuration = 200f;
        /// <summary>
        /// Read in InitInfotexts and passed by value to each HydraInfotext constructor, so setting
        /// the property later does not reach banners already built.
        /// </summary>
        private int _iNumberOfClicksBeforeInfoChange = 3;
        /// <summary>
        /// Gap between a reel landing and the start of its hit effect or anticipation. Used by
        /// ShowBaseGameReelAnticipation, HandleActionBankSymbolHit and the action bank reel
        /// anticipation.
        /// </summary>
        private float _fReelDebounceDuration = 350f;
        /// <summary>
        /// Becomes the end-of-spin delay whenever a free-games symbol lands, whatever
        /// HandleFreeGamesBonusSymbolHit returns.
        /// </summary>
        private float _fFreeGameSymbolHitDelayEndOfSpinDuration = 500f;
        private const float _DEFAULT_REEL_STOP_DURATION = 100f;
        private const float _DEFAULT_TEXT_FADE_DURATION = 200f;
        private const float _DEFAULT_REEL_BOUNCE_DURATION = 350f;
        private const float _DEFAULT_FS_SYMBOL_HIT_DELAY_DURATION = 500f;
        private const int _DEFAULT_CLICKS_BEFORE_INFO_CHANGE = 3;
        private const int _DEFAULT_NUM_OF_PAYLINES = 30;
        private const int _DEFAULT_FEATURE_BET = 20;
        /// <summary>
        /// Used as the first reel's spin duration on every spin, as the
        /// transition-out-of-free-spins duration, and as the pick-one fade-out time after a credits
        /// prize.
        /// </summary>
        protected const float FIRST_REEL_STOP_DURATION = 500f;

        /// <summary>
        /// Bonus ID of the most recently queued free-spin round, or -1. AddFreeSpinsBonusToQueue
        /// sets it. It picks the trigger symbol and text of the free-spin win line and keeps
        /// _iCurrentABFeature alive through an action bank session. ResetFreeSpinSpecificVariables
        /// sets it back to -1.
        /// </summary>
        private int _iLastFreeSpinsId = -1;

        /// <summary>
        /// Set when an on-the-double symbol lands. In the base game it makes GetMultiplierForPayout
        /// return 2; during free spins it queues the on-the-double payout round instead. Cleared
        /// every spin and on the free-spin outro.
        /// </summary>
        private bool _bOnTheDoubleSymbolOnReel;

        /// <summary>
        /// Five colors in the order Mega, Maxi, Major, Minor, Mini. The winning jackpot prize
        /// indexes them directly, and the info banners use them reversed (4 - i). Null until
        /// InitPhantomSprites runs.
        /// </summary>
        private PhantomColor[] _colors_Jackpot;

        //! Basic game properties
        public float fReelStopDuration
        {
            get { return _fReelStopDuration; }
            set { _fReelStopDuration = value; }
        }

        public float fInfoTextFadeDuration
        {
            get { return _fInfoTextFadeDuration; }
            set { _fInfoTextFadeDuration = value; }
        }

        public int iNumberOfClicksBeforeInfoChange
        {
            get { return _iNumberOfClicksBeforeInfoChange; }
            set { _iNumberOfClicksBeforeInfoChange = value; }
        }

        protected float fReelDebounceDuration
        {
            get { return _fReelDebounceDuration; }
            set { _fReelDebounceDuration = value; }
        }

        protected float fFreeGameSymbolHitDelayEndOfSpinDuration
        {
            get { return _fFreeGameSymbolHitDelayEndOfSpinDuration; }
            set { _fFreeGameSymbolHitDelayEndOfSpinDuration = value; }
        }

        protected bool bOnTheDoubleSymbolOnReel
        {
            get { return _bOnTheDoubleSymbolOnReel; }
            set { _bOnTheDoubleSymbolOnReel = value; }
        }

        /// <summary>
        /// Read-only view of the jackpot colors. The same array reference is also handed to the
        /// jackpot media controller in InitAllOtherAssets.
        /// </summary>
        protected PhantomColor[] colors_Jackpot
        {
            get { return _colors_Jackpot; }
        }

        // Variables for Action Bank related symbols
        protected abstract int GetFreeGamesBonusSymbolId();
        /// <summary>
        /// Symbol ids tested on each landed reel. HandleReelLandedEvent checks free games first,
        /// then on-the-double, then action bank, so a reel showing more than one of them runs only
        /// the first matching handler.
        /// </summary>
        protected abstract int GetActionBankBonusSymbolId();
        protected abstract int GetOnTheDoubleSymbolId();
        protected abstract int GetHotZoneWildSymbolId();
        /// <summary>
        /// Ids used on the three-reel action bank set. InitActionBankFeatureReels uses both as
        /// indexes into symbols_ActionBank, so each must be below GetTotalSymbolCount().
        /// </summary>
        protected abstract int GetMiniGameActionBankSymbolId();
        protected abstract int GetMiniGameBlankSymbolId();

        /// <summary>
        /// Free-games symbols counted so far this spin, in an unbroken run starting at reel 1 (see
        /// HandleFreeGamesBonusSymbolHit). Three or more queue the free-spin trigger when the game
        /// is not already in free spins.
        /// </summary>
        private int _iFreeGamesBonusSymbolCount = 0;
        /// <summary>
        /// Mini action bank symbols landed on row 2 of reel set 2 this spin. Three queue the ladder
        /// payout, and the running count drives the anticipation in HandleABFSReelLandedEvent.
        /// </summary>
        private int _iABFSActinoBankSymbolCount = 0;

        /// <summary>
        /// Set by HandleActionBankSymbolHit. Tells AddPrePayBonusRoundsToQueue to draw a pick-one
        /// prize list and queue the pick-one round.
        /// </summary>
        private bool _bActionBankSymbolOnReel = false;

        // Symbols
        protected HydraSymbol[] symbols_Main;
        protected HydraSymbol[] symbols_Free;
        /// <summary>
        /// Symbols of reel set 2, sized by GetTotalSymbolCount(). Only index 0, the mini action
        /// bank id and the mini blank id are filled before the reel set is built.
        /// </summary>
        protected HydraSymbol[] symbols_ActionBank;

        // Assets and Coords
        protected HydraActionBankAssetMap assetMap_ActionBank;
        /// <summary>
        /// Three rects fetched in InitCoords. [0] positions the left base banners, [1] the right
        /// base banners, and [2] the jackpot value texts, whose width also bounds those texts.
        /// </summary>
        protected PhantomRect[] rects_ActionBankCoord;
        /// <summary>
        /// Midpoint fetched in InitCoords. It is the starting position of most overlay sprites and
        /// the origin of the hot-zone arrow's path.
        /// </summary>
        protected PhantomPoint point_ScreenCenter;

        // Info texts
        protected HydraInfotext infoText_BaseLeft;
        protected HydraInfotext infoText_BaseRight;
        protected HydraInfotext infoText_FSLeft;
        protected HydraInfotext infoText_FSRight;
        /// <summary>
        /// One jackpot value text per right banner. Text i is tinted with _colors_Jackpot[4 - i]
        /// and placed into layer 2 of right banner i.
        /// </summary>
        protected PhantomSprite[] sprites_JackpotInfoText;

        // Pick One
        private HydraPickemBonus _pickemBonus_PickOne;
        private IPickemBonusMediaController _mediaController_PickOne;     // Lets your screen have the pickem function that picks randomly from a set, the AB/FS/HZ features

        // Jackpot
        private HydraPickemBonus _pickemBonus_ABJackpot;
        /// <summary>
        /// Stored as the interface but cast to HydraActionBankJackpotMediaController in
        /// UpdatePickemJackpotBonus, to pass session info and to read iWinningPrize.
        /// </summary>
        private IPickemBonusMediaController _mediaController_ABJackpot;

        // Action Bank Free Spins
        private PhantomPickemPrizeList _prizes_CurrentPickOne;
        /// <summary>
        /// Counts the action bank session total into sprite_ABFS_FinalTally during
        /// UpdateABFSTransOut. UpdateGameObjects advances it every frame, and that outro's last
        /// step resets it.
        /// </summary>
        private CreditAccumulator _creditAccumulator_ABFSTally;

        // Transition
        protected PhantomSprite sprite_Transition;
        /// <summary>
        /// Particle shown over the base reels while the third free-games symbol is awaited.
        /// ShowBaseGameReelAnticipation fades it in, and it is stopped when the next reel lands.
        /// </summary>
        protected PhantomSprite sprite_BaseReelAnticipation;

        // special overlay that masks the edges of the action bank reel set
        protected PhantomSprite sprite_ABFS_JP_Frm;
        // another overlay to mask the edges of the action bank reel set.
        protected PhantomSprite sprite_ABFS_PayBar;
        // special anticipation for the action bank reel
        protected PhantomSprite sprite_ABFS_Reel_Anti;
        // special background that gets shown behind the action bank reel set
        protected PhantomSprite sprite_ABFS_Reels;
        // the sweep effects to bring in and out the fs remain count
        protected PhantomSprite sprite_ABFS_Winstack;
        // displays remaining fs when fs is not the last spin
        protected PhantomSprite sprite_ABFS_RemainSpinsText;
        // displays last free game when fs is the last spin
        protected PhantomSprite sprite_ABFS_LastFreeGame;
        // displays final fs tally
        protected PhantomSprite sprite_ABFS_TallyText;
        // displays each multiplier each at a time
        protected PhantomSprite sprite_ABFS_WinMultiplier;
        // shows the last one visible.
        protected PhantomSprite sprite_ABFS_Winstack_Multiplier;
        // showing the FS tally at the end
        protected PhantomSprite sprite_ABFS_FinalTally;

        // Hot Zones
        private HydraActionBankHotZonesLogic _hotZonesLogic;
        protected PhantomSprite sprite_HZ_Arrow;        // arrow that falls down before a shot

        // Celebrations
        protected PhantomSprite sprite_TRN_AB_FinalTally_Intro;
        protected PhantomSprite sprite_TRN_AB_FinalTally_Outro;
        protected PhantomSprite sprite_TRN_AB_Intro;        // asset that covers screen during the main effect of an ab feature
        protected PhantomSprite sprite_TRN_AB_Outro;
        protected PhantomSprite sprite_TRN_JP_WinnerTally_Intro;
        protected PhantomSprite sprite_TRN_JP_WinnerTally_Outro;
        protected PhantomSprite sprite_JackpotFinalTally;   // text for the winning jackpot tally

        protected PhantomSprite sprite_PreCog;

        // Particles and Special Animation Sprites
        protected PhantomSprite sprite_ActionBankSymbolTriggerParticle;     // particle shown when the action bank symbol gets triggered
        protected PhantomSprite sprite_ActionBankSymbolWildParticle;        // particle shown when the action bank symbol acts as a wild
        protected PhantomSprite sprite_ABFS_LadderWinParticle;              // particle shown when the player gets an AB multiplier
        protected PhantomSprite sprite_TRN_AB_IntroParticle;                // sparkle for the first screen
        // plays special animation when the reel hits action bank
        protected PhantomSprite sprite_ActionBankSymbolHit;         // hit for the action bank symbol
        protected PhantomSprite sprite_OnTheDoubleSymbolHit;        // hit for OTD symbol

        /// <summary>
        /// Plain sprite used as the bonus-round clock. Rounds queue dummy actions of a set length
        /// on it and move to the next substate only when ActionsComplete() turns true.
        /// HandleABFSReelLandedEvent also queues a sound fade on it.
        /// </summary>
        protected PhantomSprite sprite_GameTimer;
        protected List<PhantomSprite> sprites_FreeGameHitIntroOverlay;  // need a list for free game hits to show dimmer
        /// <summary>
        /// Cleared after a spin unless three or more free-games symbols landed. Always cleared when
        /// payline cycling ends.
        /// </summary>
        protected List<PhantomSprite> sprites_FreeGameHitOverlay;  // need a list for free game hits

        // Members
        private int _iBaseBonusSubstate = 0;            // to manage Action Bank game asset animation states
        /// <summary>
        /// Reset to 0 by InitFreeSpinsTriggered when an action bank session starts. InitABFSPayout
        /// raises it by one per payout and stops raising it at 5.
        /// </summary>
        private int _iCurrentABFSMultiplierIdx = 0;     // to change the placement of the masking window of the ab ladder in an fs session

        private bool _bDoingPreCogAnimation = false;        // Indicate whether we should skip skillstop
        private bool _bHasPreCogThisSpin = false;           // Indicates whether we should fade out the precog asset

        /// <summary>
        /// Starts in pre-symbol mode. InitHotZone raises it to above-hit, UpdateHotZone may lower
        /// it to behind-hit, and UpdateHotZone sets it back to pre-symbol once the wilds are
        /// placed.
        /// </summary>
        private int _iHotZoneRenderMode = _HOTZONE_RENDER_PRESYMOBL_LAYER; // layer to determine how to render hotzone visuals
        /// <summary>
        /// Pay table given to every hot-zone wild through SetSymbolPay. Allocated with five entries
        /// in InitPreAssetVariables.
        /// </summary>
        protected int[] _iHotZoneWildPay;

        // Cheats
        private int _iCurrentABFeature = -1;
        /// <summary>
        /// Cheat selections, where -1 means inactive. Each cheat button raises its value by one and
        /// wraps back to -1 after its last option; CheatRefreshButtons turns the value into a
        /// label.
        /// </summary>
        private int _iCheatActionBankFeatureIdx = -1;
        private int _iCheatJackpotPrizeType = -1;
        private int _iCheatPreCogMode = -1;
        /// <summary>
        /// Indexes of the three cycling cheat buttons. Each is captured with
        /// GetLastCustomButtonIndex right after its button is added, so its label can be rewritten
        /// later.
        /// </summary>
        private int _iCheatPickOneButtonId;
        private int _iCheatJackpotPrizeButtonId;
        private int _iCheatPreCogButtonId;

        #region Abstract Methods

        /// <summary>
        /// Length of symbols_ActionBank.
        /// </summary>
        protected abstract int GetTotalSymbolCount();
        /// <summary>
        /// One probability array per reel of reel set 2; the array count sets how many reels that
        /// set gets.
        /// </summary>
        protected abstract int[][] GetActionBankFeatureReelProbsFromMathModel();
        protected abstract PhantomPickemPrizeList GetActionBankSelectionPrizeListFromMathModel();
        /// <summary>
        /// Cells turned into wilds by the hot-zone round. Read once, in InitHotZone.
        /// </summary>
        protected abstract List<SlotSymbolPosition> GetHotZonePositionsFromMathModel();
        /// <summary>
        /// Prize list handed to the jackpot pick session in UpdatePickemJackpotBonus.
        /// </summary>
        protected abstract PhantomPickemPrizeList GetJackpotMatchPrizeListFromMathModel();

        #endregion

        #region Virtual Methods

        /// <summary>
        /// Before assets load, sets 30 paylines with all of them bet, a feature bet of 20, and the
        /// default bet per line.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = _DEFAULT_NUM_OF_PAYLINES;
            m_iFeatureBet = _DEFAULT_FEATURE_BET;
            m_iPaylinesBetCount = m_iNumberOfPaylines;
            m_iBetPerLine = SlotGame.CONFIG_defaultBetPerLine;

            _iHotZoneWildPay = new int[5];
        }

        /// <summary>
        /// Calls UpdateJackpotInfoValues, which writes into sprites_JackpotInfoText, so
        /// InitPhantomSprites must already have run.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            UpdateJackpotInfoValues();
        }

        /// <summary>
        /// Builds reel set 2 and the two pick-em sessions. The jackpot media controller receives
        /// _colors_Jackpot, so InitPhantomSprites has to run before this method.
        /// </summary>
        public override void InitAllOtherAssets()
        {
            base.InitAllOtherAssets();

            // Appends the action bank reel set to pListReelSets after the base call; the rest of
            // the class addresses it as index 2.
            InitActionBankFeatureReels();

            HydraPhantomButtonPalette palette;
            int i;

            // Init the buttons for the pick one
            palette = new HydraPhantomButtonPalette();
            int[] rectIds = { 50, 51, 52 }; // pick one starts off screen

            // Three pick buttons whose event ids 0 to 2 follow the order of rectIds.
            for (i = 0; i < 3; ++i)
            {
                PhantomRect buttonRect;
                HydraPhantomButton tempButton;

                buttonRect = assetMap_ActionBank.Coords.GetRect(rectIds[i]);
                tempButton = new HydraPhantomButton(buttonRect, buttonRect.Center(), null, null, null, null);
                tempButton.SetEventID(i);
                palette.AddButton(tempButton, false);
            }

            // The pick-one controller gets its credit awards through a delegate bound to the
            // virtual GetActionBankCreditAwardFromMathModel, so an override of that method
            // supplies the awards.
            _mediaController_PickOne = new HydraActionBankPickOneMediaController(
                assetMap_ActionBank, // Image src, particle src, samples etc
                new HydraActionBankPickOneMediaController.delegate_GetActionBankCreditReward(GetActionBankCreditAwardFromMathModel), // Delegate that will retrieve the credit award from the math model
                point_ScreenCenter); // Center of the reel set

            _pickemBonus_PickOne = new HydraPickemBonus(
                _mediaController_PickOne, // Media controller
                palette, // Buttons
                bInstaSpinsEnabled, // Eager User
                bInstaSpinsEnabled); // Dev Mode

            // Init the hotzone random logic
            _hotZonesLogic = new HydraActionBankHotZonesLogic(
                assetMap_ActionBank,    // asset map to fetch sprites and animations
                GetReelSet(0)   // reel set to access the symbol helper functions
                );

            // Second palette: fifteen jackpot pick buttons with event ids 0 to 14, in the same
            // order as rectIds_MatchPayout.
            palette = new HydraPhantomButtonPalette();
            int[] rectIds_MatchPayout = { 20, 21, 22, 23, 24, 25, 26, 27, 28, 29, 30, 31, 32, 33, 34 };

            for (i = 0; i < 15; ++i)
            {
                PhantomRect buttonRect;
                HydraPhantomButton tempButton;

                buttonRect = assetMap_ActionBank.Coords.GetRect(rectIds_MatchPayout[i]);
                tempButton = new HydraPhantomButton(buttonRect, buttonRect.Center(), null, null, null, null);
                tempButton.SetEventID(i);
                palette.AddButton(tempButton, false);
            }

            // _colors_Jackpot must already be assigned by InitPhantomSprites, or the controller
            // receives null.
            _mediaController_ABJackpot = new HydraActionBankJackpotMediaController(assetMap_ActionBank,
                                                                        _colors_Jackpot,
                                                                        point_ScreenCenter);
            _pickemBonus_ABJackpot = new HydraPickemBonus(_mediaController_ABJackpot,
                                                            palette,
                                                            bInstaSpinsEnabled,
                                                            bInstaSpinsEnabled);
        }

        /// <summary>
        /// Looks the bundle up with the dictionary indexer, so a missing HydraActionBank.unity3d
        /// entry throws KeyNotFoundException.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            assetMap_ActionBank = new HydraActionBankAssetMap(
                pLoadedBundles["HydraActionBank.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Replaces the base payline configuration with the 30-line table from the action bank
        /// asset map, so it needs assetMap_ActionBank from InitAssetBundles.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData(assetMap_ActionBank.GetTextAssetData("PaylineConfiguration_30_Lines_ActionBank"));
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();
            // Clears the paychart open sound; HandleShowPaycharts plays the button click instead.
            m_pPaychartObject.SetPaychartOpenSound(null);
        }

        /// <summary>
        /// Builds the base or free-spin reel set. Its landed, bounce-finished and payout-multiplier
        /// callbacks go to this class, and the set starts inactive and hidden until ToggleReelSet
        /// enables it.
        /// </summary>
        protected override void InitReelSet(int iSetID, long lBetPerLine, HydraSymbol[] symbols, int[][] iPaylines, PhantomColor[] colors_Payline, int[][] iReelProbs)
        {
            int iReelId;
            // One reel per probability array; GetRectForReel places only reels 0 to 4.
            int iNumReels = iReelProbs.Length;

            HydraActionBankReelSet actionReelSet = new HydraActionBankReelSet();
            actionReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleReelLandedEvent));
            actionReelSet.AttachOnBounceFinishedDelegate(new HydraReelSet.DelegateOnBounceFinished(OnBounceFinished));
            // Routes the reel set's payout multiplier to GetMultiplierForPayout, which doubles
            // base-game wins after an on-the-double landing.
            actionReelSet.AttachGetMultiplierForPayoutDelegate(new HydraReelSet.DelegateGetMultiplierForPayout(GetMultiplierForPayout));
            actionReelSet.SetReelSetID(iSetID);
            actionReelSet.AttachPaylineShapes(iPaylines);
            actionReelSet.AttachPaylineColors(colors_Payline);
            actionReelSet.SetBetPerLine(lBetPerLine);
            actionReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            actionReelSet.SetShouldStopAnimationsWhenCyclingPaylines(false);
            actionReelSet.SetUseConstantPaylineCycleRate(false);
            actionReelSet.iRenderLastReelID = 2;

            actionReelSet.AttachPaylineRenderer(new HydraPaylineRenderer());

            actionReelSet.SetIsActive(false);
            actionReelSet.SetIsVisible(false);
            // Line-info broadcast stays off until ToggleReelSet turns the set on.
            actionReelSet.SetDoBroadcastLineInfo(false);

            for (iReelId = 0; iReelId < iNumReels; ++iReelId)
            {
                HydraSlotReel reel = new HydraSlotReel(
                    iReelId,
                    symbols,
                    iReelProbs[iReelId],
                    3,
                    GetRectForReel(iSetID, iReelId),
                    true);

                reel.SetUseDirectSymbolSizeOption(true);
                actionReelSet.Add(reel);
            }

            // Called only after every reel has been added.
            actionReelSet.Init();

            // Appended in call order, so the order of the InitReelSet calls decides each reel
            // set's index.
            pListReelSets.Add(actionReelSet);
        }

        /// <summary>
        /// Fills rects_ActionBankCoord and point_ScreenCenter. InitInfotexts and InitPhantomSprites
        /// read both, so this method must run before them.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();
            rects_ActionBankCoord = new PhantomRect[3];

            rects_ActionBankCoord[0] = assetMap_ActionBank.Coords.GetRect(11);
            rects_ActionBankCoord[1] = assetMap_ActionBank.Coords.GetRect(10);
            rects_ActionBankCoord[2] = assetMap_ActionBank.Coords.GetRect(12);
            point_ScreenCenter = assetMap_ActionBank.Coords.GetMidPoint(0);
        }

        /// <summary>
        /// Builds the base left and right banners from the asset map's info comps, plus two
        /// free-spin banners that InitFSInfoText starts disabled. Uses sprites_JackpotInfoText and
        /// colors_Jackpot, so InitPhantomSprites must run first.
        /// </summary>
        public override void InitInfotexts()
        {
            infoText_BaseLeft = new HydraInfotext(1, _iNumberOfClicksBeforeInfoChange);
            // The base banners check for a change each time a spin starts.
            infoText_BaseLeft.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

            for (int i = 0; i < assetMap_ActionBank.aeComps_InfoBannerBaseLeft.Length; ++i)
            {
                PhantomSprite infoTextLeftSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_ActionBank.aeComps_InfoBannerBaseLeft[i],
                    rects_ActionBankCoord[0].Center());
                infoText_BaseLeft.AddInfotextSpriteAndTransitionDelegates(infoTextLeftSprite, InfoTextLeftTransIn, InfoTextLeftTransOut);
            }


            infoText_BaseRight = new HydraInfotext(1, _iNumberOfClicksBeforeInfoChange);
            infoText_BaseRight.SetUpdateCheckSlotEvent(SlotEventTypes.SPIN_STARTED);

            // Indexes sprites_JackpotInfoText[i] and colors_Jackpot[4 - i], so the asset map may
            // hold at most five right-banner comps. Example: banner 0 gets jackpot text 0 and
            // color 4, Mini.
            for (int i = 0; i < assetMap_ActionBank.aeComps_InfoBannerBaseRight.Length; i++)
            {
                PhantomSprite infoTextRightSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                    assetMap_ActionBank.aeComps_InfoBannerBaseRight[i],
                    rects_ActionBankCoord[1].Center());

                // Layer 2 of each right banner becomes the live jackpot value text, so
                // UpdateJackpotInfoValues and the WINNER! swap in HandleShowWinningLine show
                // through the banner.
                infoTextRightSprite.GetAEComp().ReplaceLayerWithPhantomSprite(2,
                                                                           sprites_JackpotInfoText[i],
                                                                           false);
                infoTextRightSprite.GetAEComp().SetColorForLayer(0, colors_Jackpot[4 - i]);
                infoText_BaseRight.AddInfotextSpriteAndTransitionDelegates(infoTextRightSprite, InfoTextRightTransIn,
                                                                           InfoTextRightTransOut);
            }

            infoText_FSLeft = new HydraInfotext(1, _iNumberOfClicksBeforeInfoChange);
            infoText_FSRight = new HydraInfotext(1, _iNumberOfClicksBeforeInfoChange);

            // The base implementation only disables both free-spin banners; UpdateFSTransIn
            // enables them later.
            InitFSInfoText(infoText_FSLeft, infoText_FSRight);
        }

        /// <summary>
        /// Sets up win celebrations: nine audio win levels paired by index with nine count-up
        /// durations, three thresholds, two looping particle systems and the base samples. The
        /// free-spin samples start empty; SetFreeSpinsSamples or SetActionBankFreeSpinsSamples
        /// fills them for each session.
        /// </summary>
        public override void InitCelebrations()
        {
            // this value has to be updated when symbol pays are updated
            int[] winAmountForAudio = { 0, 25, 41, 97, 161, 241, 520, 1250, 10000000 };

            // normal mode
            float[] iCountUpAmounts = { 1260f,
                                        2100f,
                                        3250f,
                                        5050f,
                                        10100f,
                                        26900f,
                                        33600f,
                                        80600f,
                                        161130f,
                                      };

            pSlotCelebrationManager = new HydraSlotCelebrations(ShowAsCash);
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(winAmountForAudio, iCountUpAmounts);
            // Thresholds 0 to 2 are set to 0, 10 and 25. Indexes 1 and 2 are used again for the
            // two particle systems, which loop with delays of 2000 and 2500.
            pSlotCelebrationManager.SetThreshold(0, 0f);
            pSlotCelebrationManager.SetThreshold(1, 10f);
            pSlotCelebrationManager.SetThreshold(2, 25f);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_ActionBank.particle_GlowCoins, 1);
            pSlotCelebrationManager.AddMainParticleSystem(assetMap_ActionBank.particle_GlowCoinsAndGems, 2);

            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000);
            pSlotCelebrationManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2500);
            pSlotCelebrationManager.SetPlayTrailingAudioForBangups(true);

            pSlotCelebrationManager.InitBaseSamples(assetMap_ActionBank.samples_Set3_BG_CR, null);
            pSlotCelebrationManager.InitFreeSpinSamples(null, null, null);
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(_FS_MUSIC_FADE_DURATION);
        }

        /// <summary>
        /// Creates every action bank sprite, mostly invisible AE comps or particles centered on
        /// point_ScreenCenter, and assigns the jackpot colors. Needs rects_ActionBankCoord and
        /// point_ScreenCenter from InitCoords.
        /// </summary>
        public override void InitPhantomSprites()
        {
            // create meters
            base.InitPhantomSprites();

            // Jackpot info text colors position: Mega, Maxi, Major, Minor, Mini
            _colors_Jackpot = new PhantomColor[5] {
                                                     new PhantomColor(1f, 0f, 0f, 1f), // Red
                                                     new PhantomColor(1f, 0.33333333f, 0f, 1f), // Orange
                                                     new PhantomColor(1f, 0.49019608f, 0f, 1f), // Orange - Yellow
                                                     new PhantomColor(1f, 0.68627450f, 0f, 1f), // Light Yellow
                                                     new PhantomColor(1f, 0.9019608f, 0f, 1f), // Yellow
                                                    };

            // The jackpot value texts start empty; UpdateJackpotInfoValues fills them.
            sprites_JackpotInfoText = new PhantomSprite[5];
            for (int i = 0; i < 5; ++i)
            {
                PhantomRect sizeRect = rects_ActionBankCoord[2];
                sprites_JackpotInfoText[i] = PhantomSpriteFactory.CreateFontSprite(
                    assetMap_ActionBank.font_Jackpot,
                    sizeRect.Center(), 1f,
                    string.Empty,  // initially no content
                    sizeRect.w);
                sprites_JackpotInfoText[i].SetColor(_colors_Jackpot[4 - i]);    // the info text in the database are in reverse
            }

            // This particle becomes layer 2 of the action bank hit comp and animates together with
            // it.
            PhantomSprite actionBankSymbolHitParticle = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_ActionBank.particle_SYM_ABank_Hit,
                    point_ScreenCenter,
                    1f, true, true);

            sprite_ActionBankSymbolHit = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_ActionBank.aeComp_SYM_ABank_Hit,
                    point_ScreenCenter);
            sprite_ActionBankSymbolHit.GetAEComp().ReplaceLayerWithPhantomSprite(2,
                                                                           actionBankSymbolHitParticle,
                                                                           false);
            sprite_ActionBankSymbolHit.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            sprite_ABFS_JP_Frm = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_ABFS_JP_Frm, point_ScreenCenter);
            sprite_ABFS_PayBar = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_ABFS_PayBar, point_ScreenCenter);
            sprite_ABFS_Reel_Anti = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_ABFS_Reel_Anti, point_ScreenCenter);

            PhantomSprite abfsReelAntiParticle = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_ActionBank.particle_ABFS_Reel_Anti, point_ScreenCenter, 1f, true, true);
            // Layer 11 of the reel anticipation comp is replaced by its particle, so both play
            // together.
            sprite_ABFS_Reel_Anti.GetAEComp().ReplaceLayerWithPhantomSprite(11,
                                                                           abfsReelAntiParticle,
                                                                           false);
            sprite_ABFS_Reel_Anti.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            sprite_ABFS_Reels = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_ABFS_Reels, point_ScreenCenter);
            sprite_ABFS_Winstack = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_ABFS_Winstack, point_ScreenCenter);
            sprite_ABFS_Winstack_Multiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeCOmp_ABFS_Winstack_Multiplier, point_ScreenCenter);

            // The remaining-spins text and the Last Free Game texture share midpoint 18;
            // DoPlayRepeatBet swaps one for the other on the last spin.
            sprite_ABFS_RemainSpinsText = PhantomSpriteFactory.CreateFontSprite(assetMap_ActionBank.font_ABTally,
                assetMap_ActionBank.Coords.GetMidPoint(18), 0f, string.Empty, assetMap_ActionBank.Coords.GetRect(18).w);
            sprite_ABFS_RemainSpinsText.SetScale(_FS_FONT_SCALE);
            sprite_ABFS_LastFreeGame = PhantomSpriteFactory.CreateTextureSprite(assetMap_ActionBank.texture_LastFreeGame, assetMap_ActionBank.Coords.GetMidPoint(18));

            sprite_ABFS_TallyText = PhantomSpriteFactory.CreateFontSprite(assetMap_ActionBank.font_ABTally,
                assetMap_ActionBank.Coords.GetMidPoint(19), 0f, string.Empty, assetMap_ActionBank.Coords.GetRect(19).w);
            sprite_ABFS_TallyText.SetScale(_FS_FONT_SCALE);

            // The final tally shares rect 53 with the jackpot final tally. The credit accumulator
            // created below writes into it.
            sprite_ABFS_FinalTally = PhantomSpriteFactory.CreateFontSprite(
                assetMap_ActionBank.font_ABTally,
                    assetMap_ActionBank.Coords.GetMidPoint(53),
                    0f, string.Empty, assetMap_ActionBank.Coords.GetRect(53).w);

            _creditAccumulator_ABFSTally = new CreditAccumulator(sprite_ABFS_FinalTally);
            // Money strings in the final tally are abbreviated.
            _creditAccumulator_ABFSTally.bAbbreviateMoneyString = true;

            sprite_HZ_Arrow = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_HZ_Arrow, point_ScreenCenter);

            // Empty placeholder until InitABFSPayout replaces it with the ladder comp for the
            // current multiplier step.
            sprite_ABFS_WinMultiplier = new PhantomSprite();

            sprite_TRN_AB_FinalTally_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_TRN_AB_FinalTally_Intro, point_ScreenCenter);
            sprite_TRN_AB_FinalTally_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_TRN_AB_FinalTally_Outro, point_ScreenCenter);
            sprite_TRN_AB_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_TRN_AB_Intro, point_ScreenCenter);
            sprite_TRN_AB_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_TRN_AB_Outro, point_ScreenCenter);
            sprite_TRN_JP_WinnerTally_Intro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_TRN_JP_WinnerTally_Intro, point_ScreenCenter);
            sprite_TRN_JP_WinnerTally_Outro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetMap_ActionBank.aeComp_TRN_JP_WinnerTally_Outro, point_ScreenCenter);

            sprite_JackpotFinalTally = PhantomSpriteFactory.CreateFontSprite(
                assetMap_ActionBank.font_Jackpot,
                    assetMap_ActionBank.Coords.GetMidPoint(53),
                    0f, string.Empty, assetMap_ActionBank.Coords.GetRect(53).w);
            sprite_JackpotFinalTally.SetScale(_JACKPOT_FONT_TALLY_SCALE);

            // The precog particle starts fully faded; SetupPostSpinVariables fades it in.
            sprite_PreCog = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_ActionBank.particle_ABFS_Pre_Cog, point_ScreenCenter, 0f, true, true);

            InitializeOnTheDoubleSymbolHitSprite();

            sprite_GameTimer = new PhantomSprite();
            sprites_FreeGameHitIntroOverlay = new List<PhantomSprite>();
            sprites_FreeGameHitOverlay = new List<PhantomSprite>();
            sprite_Transition = PhantomSpriteFactory.CreateParticleSprite(assetMap_ActionBank.particle_Transition_A, point_ScreenCenter, 0f, true, true);

            sprite_TRN_AB_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_ActionBank.particle_TRN_Sparkles, point_ScreenCenter, 0f, true, true);
            sprite_BaseReelAnticipation = PhantomSpriteFactory.CreateParticleSprite(assetMap_ActionBank.particle_BG_Reel_Anti, point_ScreenCenter, 0f, true, true);

            // Clone() is called separately for the trigger particle and the wild particle.
            // HandleShowWinningLine attaches one to single-symbol trigger lines and the other to
            // wild lines.
            sprite_ActionBankSymbolTriggerParticle = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_ActionBank.particle_SYM_ABank_Trigger.Clone(), point_ScreenCenter, 1f, true, true);
            sprite_ActionBankSymbolWildParticle = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_ActionBank.particle_SYM_ABank_Trigger.Clone(), point_ScreenCenter, 1f, true, true);
            sprite_ABFS_LadderWinParticle = PhantomSpriteFactory.CreateParticleSprite(
                assetMap_ActionBank.particle_ABFS_Bar_LadderWin, point_ScreenCenter, 1f, true, true);
        }

        /// <summary>
        /// Turns collectables on for this game.
        /// </summary>
        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            // Registers reel sets 0 and 1 with the collectables info and adds one reel filter to
            // each of the three reels of reel set 2.
            collectableInfo.SetReelSetInfo(0, 15, -1);

            //// free spins
            collectableInfo.SetReelSetInfo(1, 15, 41);
            for (int reelId = 0; reelId < 3; reelId++)
            {
                pSlotCollectablesManager.filterTableController.ReelFilterAdd(2, reelId, 63);
            }
        }

        /// <summary>
        /// Clears the per-spin symbol counts and flags. If the last spin ran the hot-zone feature,
        /// its block layer fades out here. The chosen pick-one feature is forgotten unless the last
        /// free-spin round queued was the action bank session, so feature 1 survives across that
        /// session's spins.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            _iFreeGamesBonusSymbolCount = 0;
            _iABFSActinoBankSymbolCount = 0;
            _bOnTheDoubleSymbolOnReel = false;
            _bActionBankSymbolOnReel = false;
            _bHasPreCogThisSpin = false;

            if (_iCurrentABFeature == 2)
            {
                _hotZonesLogic.FadeBlockLayer(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 0f);
            }
            if (_iLastFreeSpinsId != HydraActionBankEnum.BonusIDs.BONUS_ID_FS_START_AB)
            {
                _iCurrentABFeature = -1;
            }
        }

        /// <summary>
        /// Free-game hit overlays survive the end of the spin only when the count reached three.
        /// Intro overlays are always dropped.
        /// </summary>
        public override void HandleSpinEnded(SlotEvent slotEvent)
        {
            base.HandleSpinEnded(slotEvent);

            if (_iFreeGamesBonusSymbolCount < 3)
            {
                sprites_FreeGameHitOverlay.Clear();
            }

            sprites_FreeGameHitIntroOverlay.Clear();
        }

        /// <summary>
        /// Called as each reel of set 0 or 1 lands. Runs at most one symbol-hit handler for the
        /// reel, stops the next reel after the longer of the hit delay and fReelStopDuration, plays
        /// the reel-stop sample outside free spins, and pushes DelayEndOfSpin out when a handler
        /// asks for more time.
        /// </summary>
        public override void HandleReelLandedEvent(int iReelSetId, int iReelId)
        {
            HydraReelSet reelSet = GetReelSet(iReelSetId);

            // -1 means no request for either delay.
            float fDelayOverride = -1f;
            float fDelayEndOfSpin = -1f;

            // Reel 0 landing ends the precog hold, so skill stop is allowed again from here on.
            if (iReelId == 0 && _bDoingPreCogAnimation)
            {
                _bDoingPreCogAnimation = false;
            }

            // The precog effect ends when reel 2 lands.
            if (iReelId == 2 && _bHasPreCogThisSpin)
            {
                sprite_PreCog.StopAnimation();
            }

            // Any reel landing ends the base anticipation. HandleFreeGamesBonusSymbolHit below may
            // start it again for this reel.
            if (m_bDoingAnticipation)
            {
                HideBaseGameReelAnticipation();
                m_bDoingAnticipation = false;
            }

            // Handle special visual for bonus symbol on this reel.
            if (reelSet.GetNumberOfSymbolsOnReel(iReelId, GetFreeGamesBonusSymbolId()) > 0)
            {
                // A free-games hit can lengthen the next reel's stop. Its end-of-spin delay is
                // always the fixed free-game value, not the handler's return.
                fDelayOverride = HandleFreeGamesBonusSymbolHit(iReelSetId, iReelId);

                fDelayEndOfSpin = _fFreeGameSymbolHitDelayEndOfSpinDuration;
            }
            else if (reelSet.GetNumberOfSymbolsOnReel(iReelId, GetOnTheDoubleSymbolId()) > 0)
            {
                fDelayEndOfSpin = HandleOnTheDoubleSymbolHit(iReelSetId, iReelId);
            }
            else if (reelSet.GetNumberOfSymbolsOnReel(iReelId, GetActionBankBonusSymbolId()) > 0)
            {
                fDelayEndOfSpin = HandleActionBankSymbolHit(iReelSetId, iReelId);
            }

            // Stop next reel.
            if (iReelId < (reelSet.GetNumberOfReels() - 1))
            {
                // The normal case: stop the next reel at the standard durations.
                float stopReelDuration = fDelayOverride > fReelStopDuration ? fDelayOverride : fReelStopDuration;

                // Example: a hit returning 600 stops the next reel 600 after this one. No hit
                // (-1), or a shorter return, uses fReelStopDuration, which is 100 by default.
                reelSet.StopReel(iReelId + 1, stopReelDuration);
            }

            if (!IsDoingFreeSpins)
            {
                // Indexed by reel id, so samples_Set3_ReelStop needs one entry per reel.
                assetMap_ActionBank.samples_Set3_ReelStop[iReelId].Play();

                // Trigger premature loss, do not allow fsStart anticipation to play
                if (iReelId == 4 && (_iFreeGamesBonusSymbolCount > 0 && _iFreeGamesBonusSymbolCount < 3))
                {
                    // After reel 4, a count of 1 or 2 is final and short of three. The count is
                    // zeroed and the hit animations are hidden, and the end-of-spin delay becomes
                    // the longer of the current delay and the hide time.
                    _iFreeGamesBonusSymbolCount = 0;
                    float dummyFadingDelay = HideAllFreeGameBonusSymbolHitAnimations();
                    if (fDelayEndOfSpin == -1f || dummyFadingDelay > fDelayEndOfSpin)
                    {
                        fDelayEndOfSpin = dummyFadingDelay;
                    }
                }
            }

            if (fDelayEndOfSpin != -1f)
            {
                // Turns the relative delay into an absolute time on the same millisecond clock.
                DelayEndOfSpin = PhantomUtil.PhantomGetTimeMS() + fDelayEndOfSpin;
            }
        }

        /// <summary>
        /// Adjusts each winning line as it is shown. The colon is stripped from its text, action
        /// bank symbols get trigger or wild animations, and an on-the-double hit sprite that is
        /// still visible is hidden at once.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent slotEvent)
        {
            base.HandleShowWinningLine(slotEvent);
            int iIndex;

            // Only the line at currentShowingIndex is adjusted on each call.
            SlotEventShowWinningLine showWinningLineSlotEvent = (SlotEventShowWinningLine)slotEvent;
            WinningLineInfo currentWinningLine = showWinningLineSlotEvent.winningLines.At(showWinningLineSlotEvent.currentShowingIndex);

            // Removing the : because the winningLineInfo are all the same text object.
            currentWinningLine.text = currentWinningLine.text.Replace(":", string.Empty);
            // Walks the winning symbols stored for this line. For feature lines these are the
            // symbols set by SetTriggerSymbolsOnPayline.
            for (iIndex = 0; iIndex < currentWinningLine.winningSymbolCount; iIndex++)
            {
                HydraSymbol currentSymbol = currentWinningLine.GetSymbolsInPayline().At(iIndex);
                float dTime = PhantomUtil.PhantomGetTimeMS();

                // Set the symbols special animations
                if (currentSymbol.GetIndex() == GetActionBankBonusSymbolId())
                {
                    // A line with one winning symbol gets the trigger animation. On longer lines
                    // the action bank symbol acts as a wild and gets the wild animation.
                    if (currentWinningLine.winningSymbolCount == 1)
                    {
                        currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                        currentSymbol.SetAECompAsSymbolAnimation(assetMap_ActionBank.aeComp_SYM_ABank_Trigger);
                        currentSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().ReplaceLayerWithPhantomSprite(2,
                                                                           sprite_ActionBankSymbolTriggerParticle,
                                                                           false);
                        currentSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                        // When the jackpot feature was picked, the right banner currently on
                        // screen shows WINNER! for one payline cycle and then returns to its
                        // previous text.
                        if (_iCurrentABFeature == 0)
                        {
                            int iShownTextIndex = infoText_BaseRight.GetCurrentlyShownInfotextIndex();

                            string uswbText = sprites_JackpotInfoText[iShownTextIndex].GetText();
                            // Queued only when the sprite's earlier actions are done, so repeated
                            // showings don't stack. Example with a 2000 cycle starting at t:
                            // WINNER! at t, old text back at t+2000, sprite busy until t+3900.
                            if (sprites_JackpotInfoText[iShownTextIndex].ActionsComplete())
                            {
                                sprites_JackpotInfoText[iShownTextIndex].QueueChangeText(dTime, "WINNER!");
                                sprites_JackpotInfoText[iShownTextIndex].QueueChangeText(dTime + GetPaylineCycleInterval(), uswbText);
                                sprites_JackpotInfoText[iShownTextIndex].QueueDummyAction(dTime + GetPaylineCycleInterval(), GetPaylineCycleInterval() - _DEFAULT_REEL_STOP_DURATION);
                            }
                        }
                    }
                    else
                    {
                        if (_iCurrentABFeature == 2
                            && _hotZonesLogic.IsPositionOccupied(currentSymbol.SymbolPosition.reel, currentSymbol.SymbolPosition.row))
                        {
                            // WILDS are separately handled. Prevents flashing during this transition.
                        }
                        else
                        {
                            currentSymbol.ClearListOfAECompsAsSymbolsAnimations();
                            currentSymbol.SetAECompAsSymbolAnimation(assetMap_ActionBank.aeComp_SYM_ABank_Wild);
                            currentSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().ReplaceLayerWithPhantomSprite(2,
                                                                           sprite_ActionBankSymbolWildParticle,
                                                                           false);
                            currentSymbol.GetAECompSymbolAnimations().At(0).GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
                        }
                    }

                    if (showWinningLineSlotEvent.currentShowingIndex == 0)  // on the first play, otherwise it keep looping
                    {
                        currentSymbol.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
                    }
                }
                else if (currentSymbol.GetIndex() == GetOnTheDoubleSymbolId())
                {
                    // Hides the on-the-double hit sprite at once when a line containing that
                    // symbol is shown.
                    if (sprite_OnTheDoubleSymbolHit.GetFadeLevel() > 0f)
                    {
                        sprite_OnTheDoubleSymbolHit.QueueFade(dTime, 1f, 0f, 0f);
                    }
                }
            }
        }

        /// <summary>
        /// Starts the queued round that matches the current bonus ID. UpdateBonus then runs the
        /// matching Update method every frame until it calls CheckPayoutStatus.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case HydraActionBankEnum.BonusIDs.BONUS_ID_TRIGGER_FS:
                    {
                        // The scatter pay is added to iFreeSpinWinOffset, so the free-spin win
                        // line later reports it together with the session win.
                        iFreeSpinWinOffset += GetScatterBonusPay();
                        assetMap_ActionBank.sample_Set3_AlarmBell.Play();   // play free game started notification
                        SetFreeSpinsSamples();

                        // The dash text shows the whole accumulated offset, not only this
                        // trigger's pay.
                        string displayText = "Trigger Pays " + HydraUtil.GetFormattedNumberStringFromPennies(iFreeSpinWinOffset,
                            true, (m_iBetPerLine >= 100), false, 1, true);
                        SlotEventDispatcher.Broadcast(new SlotEventSetDashText(displayText));
                        InitFSTransIn();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_FS_OUTRO:
                    {
                        InitFSTransOut();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PICKONE:
                    {
                        InitPickOneBonus();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_FS_INTRO_AB:
                    {
                        SetActionBankFreeSpinsSamples();

                        InitABFSTransIn();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_FS_OUTRO_AB:
                    {
                        InitABFSTransOut();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_AB:
                    {
                        InitABFSPayout();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_OTD:
                    {
                        InitFSDoublePayout();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_HZ:
                    {
                        InitHotZone();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_JACKPOT:
                    {
                        InitPickemJackpotBonus();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_5_OAK:
                    {
                        InitFiveOfAKindEvaluationBonus();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_BIG_WIN:
                    {
                        InitBigWinEvaluationBonus();
                        break;
                    }
            }
        }

        /// <summary>
        /// Runs the active round, then calls UpdateGameLayers whatever the bonus ID.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            switch (GetCurrentBonusID())
            {
                case HydraActionBankEnum.BonusIDs.BONUS_ID_TRIGGER_FS:
                    {
                        UpdateFSTransIn();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_FS_OUTRO:
                    {
                        UpdateFSTransOut();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PICKONE:
                    {
                        UpdatePickOneBonus();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_FS_INTRO_AB:
                    {
                        UpdateABFSTransIn();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_FS_OUTRO_AB:
                    {
                        UpdateABFSTransOut();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_AB:
                    {
                        UpdateABFSPayout();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_OTD:
                    {
                        UpdateFSDoublePayout();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_HZ:
                    {
                        UpdateHotZone();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_JACKPOT:
                    {
                        UpdatePickemJackpotBonus();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_5_OAK:
                    {
                        UpdateFiveOfAKindEvaluationBonus();
                        break;
                    }
                case HydraActionBankEnum.BonusIDs.BONUS_ID_BIG_WIN:
                    {
                        UpdateBigWinEvaluationBonus();
                        break;
                    }
            }

            UpdateGameLayers();
        }

        /// <summary>
        /// Builds the rounds that come before the payout and appends them in this order: free-spin
        /// trigger and session, action bank ladder payout, pick-one and its follow-up feature,
        /// on-the-double payout, five-of-a-kind check, big-win check.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue)
        {
            base.AddPrePayBonusRoundsToQueue(bonusInformation_Queue);

            // Add bonus round to enter if doing trigger fs and there's AB scatter
            if (!IsDoingFreeSpins && _iFreeGamesBonusSymbolCount >= 3)
            {
                // In the base game, three or more free-game symbols in a run from reel 1 queue the
                // trigger transition and then a free-spin round. The math model derives that
                // round's spin count from the symbol count.
                AddFSTransInToQueue(bonusInformation_Queue, HydraActionBankEnum.BonusIDs.BONUS_ID_TRIGGER_FS);
                AddFreeSpinsBonusToQueue(bonusInformation_Queue, HydraActionBankEnum.BonusIDs.BONUS_ID_FS_START, mathModel.GetNumberOfInitialFreeSpins(_iFreeGamesBonusSymbolCount));
            }

            // Add bonus round to payout AB feature from the fs intro.
            if (_iABFSActinoBankSymbolCount >= 3)
            {
                // Three mini action bank symbols on reel set 2 queue the ladder payout.
                AddABFSPayoutToQueue(bonusInformation_Queue);
            }

            if (_bActionBankSymbolOnReel)
            {
                // bonus round providing a pick one screen
                _prizes_CurrentPickOne = GetActionBankSelectionPrizeListFromMathModel();

                AddPickOneBonusToQueue(bonusInformation_Queue);

                // I need to know what feature it is so I can add the extra bonus rounds such as FS, HZ, OTD, etc
                _iCurrentABFeature = _prizes_CurrentPickOne.CheckNext().iPrizeType;
                // The type of the prize that CheckNext returns from the drawn list decides the
                // follow-up round: 0 jackpot pick, 1 action bank free spins with _NUM_FREE_SPINS
                // spins, 2 hot zone, 3 credits paid directly by the pick-one round. The type is
                // kept in _iCurrentABFeature for the later rounds.
                switch (_iCurrentABFeature)
                {

                    case 0:
                        {
                            AddPickemJackpotBonusToQueue(bonusInformation_Queue);
                            break;
                        }
                    case 1:
                        {
                            AddFSTransInToQueue(bonusInformation_Queue, HydraActionBankEnum.BonusIDs.BONUS_ID_FS_INTRO_AB);

                            // Queuing this sets _iLastFreeSpinsId to the action bank start ID,
                            // which keeps _iCurrentABFeature at 1 through the session.
                            AddFreeSpinsBonusToQueue(bonusInformation_Queue,
                                                       HydraActionBankEnum.BonusIDs.BONUS_ID_FS_START_AB,
                                                       _NUM_FREE_SPINS);
                            break;
                        }
                    case 2:
                        {
                            AddHotZoneBonusToQueue(bonusInformation_Queue);
                            break;
                        }
                    case 3:
                        {
                            // No bonus animation for this one
                            break;
                        }
                }
            }

            // Add OTD Evaluation during free spins
            if (IsDoingFreeSpins && _bOnTheDoubleSymbolOnReel)
            {
                // During free spins, on-the-double pays through its own round. In the base game it
                // doubles through GetMultiplierForPayout instead.
                AddFSDoubleBonusToQueue(bonusInformation_Queue);
            }

            // Add 5oAK animation Evaluation during fs without AB freespins
            if (!IsDoingABFreeSpins())
            {
                AddFiveOfAKindBonusEvaluationToQueue(bonusInformation_Queue);
            }

            // Add Big Win Evaluation for standard spins
            if (!IsDoingFreeSpins)
            {
                AddBigWinBonusEvaluationToQueue(bonusInformation_Queue);
            }
        }

        /// <summary>
        /// After the last free spin, queues the matching outro: the action bank outro for an action
        /// bank session, the regular one otherwise.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> bonusInformation_Queue)
        {
            base.AddPostPayBonusRoundsToQueue(bonusInformation_Queue);

            if (IsDoingFreeSpins)
            {
                if (IsDoingABFreeSpins() && !FreeSpinsRemain())
                {
                    AddFSTransOutToQueue(bonusInformation_Queue, HydraActionBankEnum.BonusIDs.BONUS_ID_FS_OUTRO_AB);
                }
                else if (!FreeSpinsRemain())
                {
                    AddFSTransOutToQueue(bonusInformation_Queue, HydraActionBankEnum.BonusIDs.BONUS_ID_FS_OUTRO);
                }
            }
        }

        /// <summary>
        /// Returns FIRST_REEL_STOP_DURATION, which is 500.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return FIRST_REEL_STOP_DURATION;
        }

        /// <summary>
        /// Refreshes the jackpot value texts for the new bet, but skips this while mathModel is
        /// null.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);

            if (this.mathModel != null)
            {
                UpdateJackpotInfoValues();
            }
        }

        /// <summary>
        /// Base game: 2 when an on-the-double symbol landed this spin, otherwise 1. Always 1 in
        /// free spins, where the on-the-double win comes from UpdateFSDoublePayout.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            return IsDoingFreeSpins ? 1 : (_bOnTheDoubleSymbolOnReel ? 2 : 1);
        }

        /// <summary>
        /// The free-spin paid text uses the same Feature Pays wording as the action bank features.
        /// </summary>
        public override string GetFreeSpinsPaidText(long lCredits)
        {
            return GetActionBankFeaturesPaidText(lCredits);
        }

        public override void InitFreeSpinsTriggered()
        {
            base.InitFreeSpinsTriggered();

            // A new action bank session starts the multiplier ladder again at step 0.
            if (GetCurrentBonusID() == HydraActionBankEnum.BonusIDs.BONUS_ID_FS_START_AB)
            {
                _iCurrentABFSMultiplierIdx = 0;
            }
        }

        /// <summary>
        /// During action bank free spins, updates the remaining-spins display after the base call.
        /// When 0 spins remain, the number is swapped for the Last Free Game texture.
        /// </summary>
        public override void DoPlayRepeatBet()
        {
            base.DoPlayRepeatBet();

            if (IsDoingABFreeSpins())
            {
                // Swap to "Last Free Game"
                if (m_iNumberOfFreeSpins == 0)
                {
                    sprite_ABFS_RemainSpinsText.SetFadeLevel(0f);
                    sprite_ABFS_LastFreeGame.SetFadeLevel(1f);
                }
                else
                {
                    sprite_ABFS_RemainSpinsText.SetText(m_iNumberOfFreeSpins.ToString());
                }
            }
        }

        /// <summary>
        /// Adds the free-spin total line to reel set 0. Credits are the session win plus
        /// iFreeSpinWinOffset, which InitBonus raised by the trigger pay. The text and trigger
        /// symbols depend on which kind of session was queued last.
        /// </summary>
        protected override void AddFreeSpinWinInfoToRelevantPaylineList(WinningLineInfo winningLine)
        {
            // The Action Bank will use fs to propagate some features.
            winningLine.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset;
            winningLine.winningLineType = WinningLineTypes.BONUS;

            if (_iLastFreeSpinsId == HydraActionBankEnum.BonusIDs.BONUS_ID_FS_START_AB)
            {
                winningLine.text = GetActionBankFeaturesPaidText(winningLine.creditsWon);
                SetTriggerSymbolsOnPayline(0, winningLine, GetActionBankBonusSymbolId());
            }
            else
            {
                winningLine.text = GetFreeSpinsPaidText(winningLine.creditsWon);
                SetTriggerSymbolsOnPayline(0, winningLine, GetFreeGamesBonusSymbolId());
            }

            GetReelSet(0).AddWinningLine(winningLine);
        }

        /// <summary>
        /// Clears only _iLastFreeSpinsId, which ResetSpinBasedVariables checks before forgetting
        /// _iCurrentABFeature.
        /// </summary>
        public override void ResetFreeSpinSpecificVariables()
        {
            _iLastFreeSpinsId = -1;
        }

        /// <summary>
        /// Skill stop is refused while the precog holds the first reel, that is until reel 0 lands.
        /// </summary>
        public override bool OkayToDoSkillStop()
        {
            if (_bDoingPreCogAnimation)
            {
                return false;
            }

            return base.OkayToDoSkillStop();
        }

        /// <summary>
        /// Runs after the base post-spin setup. Sets the first reel's spin to 500. In regular free
        /// spins it shows the reel 3 anticipation. In the base game it may start the precog when
        /// the landing will show an action bank symbol on reel 2 or free-game symbols on reels 1 to
        /// 3.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();

            SetFirstReelSpinDuration(FIRST_REEL_STOP_DURATION);

            if (IsDoingFreeSpins)
            {
                if (!IsDoingABFreeSpins())
                {
                    ShowFreeSpinsReel3Anticipation();
                }
            }
            else if (GetActionBankSymbolPositionOnBaseReelSet().row != -1 || WillTriggerFreeGamesThisSpin())
            {
                // Checks whether we should do a precog
                if (ShouldDoPreCogThisSpin())
                {
                    float startTime = PhantomUtil.PhantomGetTimeMS();
                    // Reel 0 is told to stop after 2200, longer than the 500 set just above, while
                    // the precog particle fades in and covers the wait.
                    float totalDuration = 2200f;
                    _bDoingPreCogAnimation = true;
                    _bHasPreCogThisSpin = true;

                    // Jam the first reel stop, provide precog.
                    assetMap_ActionBank.sample_ABTB7_PreCog.Play();
                    sprite_PreCog.QueueFade(startTime, 0f, 1f);
                    sprite_PreCog.QueueStartAnimation(1f);
                    GetReelSet(0).GetReel(0).Stop(totalDuration);
                }
            }
        }

        /// <summary>
        /// When payline cycling ends, hides leftover hit effects. Outside action bank free spins it
        /// also stops every visible symbol animation on the active five-reel set and turns the
        /// action bank symbol's special clip rect back on.
        /// </summary>
        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();

            if (sprite_OnTheDoubleSymbolHit.GetFadeLevel() > 0f)
            {
                sprite_OnTheDoubleSymbolHit.SetFadeLevel(0f);
            }

            if (sprites_FreeGameHitIntroOverlay.Count > 0)
            {
                sprites_FreeGameHitIntroOverlay.Clear();
            }

            if (sprites_FreeGameHitOverlay.Count > 0)
            {
                sprites_FreeGameHitOverlay.Clear();
            }

            if (!IsDoingABFreeSpins())
            {
                int i;

                HydraReelSet mainReelSet = GetReelSet(GetAppropriateReelSetId());

                for (i = 0; i < 5; i++)
                {
                    HydraSlotReel reel = mainReelSet.GetReel(i);
                    // Rows are visited from 1 up to iVisibleRowCount.
                    for (int j = 1; j <= reel.iVisibleRowCount; j++)
                    {
                        reel.GetReelSymbol(j).StopAnimation();
                        HydraSymbol temp = reel.GetReelSymbol(j);
                        // Turning the clip rect on here pairs with
                        // DisableActionBankSymbolSpecialClipRect, which the feature rounds call
                        // once the symbol has served its purpose.
                        if (temp.GetIndex() == GetActionBankBonusSymbolId())
                        {
                            (temp as HydraActionBankSymbol).SetUseSpecialClipRect(true);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// No pause after the payout in free spins once all winning lines have been shown; 2000 in
        /// every other case.
        /// </summary>
        protected override float GetPostPayDelayTime()
        {
            return IsDoingFreeSpins && m_bShownAllWinningPaylines ? 0f : 2000f;
        }

        /// <summary>
        /// Opening the paycharts hides the base banners; HandleReturnToGamePaychart shows them
        /// again.
        /// </summary>
        public override void HandleShowPaycharts(SlotEvent slotEvent)
        {
            base.HandleShowPaycharts(slotEvent);

            assetMap_HydraBase.pSample_ButtonClick.Play();
            infoText_BaseLeft.SetEnabled(false);
            infoText_BaseRight.SetEnabled(false);
        }

        public override void HandleNextPaychart(SlotEvent slotEvent)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandlePreviousPaychart(SlotEvent slotEvent)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
        }

        public override void HandleReturnToGamePaychart(SlotEvent slotEvent)
        {
            assetMap_HydraBase.pSample_ButtonClick.Play();
            infoText_BaseLeft.SetEnabled(true);
            infoText_BaseRight.SetEnabled(true);
        }

        /// <summary>
        /// Advances the final-tally accumulator every frame. During action bank free spins it also
        /// copies the celebration manager's running value into the tally text.
        /// </summary>
        public override void UpdateGameObjects()
        {
            base.UpdateGameObjects();
            _creditAccumulator_ABFSTally.Update(SlotMachineDenominations.PENNY, false, m_iBetPerLine);
            sprite_GameTimer.Update();

            // Updates the free spins tally
            if (IsDoingABFreeSpins())
            {
                pSlotCelebrationManager.UpdateAccumulator();
                sprite_ABFS_TallyText.SetText(HydraUtil.GetFormattedNumberStringFromPennies(
                pSlotCelebrationManager.GetCurrentValue(), true, m_iBetPerLine >= 100, true, 1, true));
            }
        }

        public override void RenderBonusRound()
        {
            base.RenderBonusRound();

            // Render AB/FS SPECIFIC VISUALS
            RenderGameLayers();
        }

        /// <summary>
        /// The winstack, the jackpot frame and the reel backdrop update and draw in the reel plate
        /// layer, under the symbols.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();

            // Update AB masking and window that shows eithre "remaining spins" during AB free spins
            sprite_ABFS_Winstack.Update();
            sprite_ABFS_JP_Frm.Update();  // over the reel set
            sprite_ABFS_Reels.Update();
        }

        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            // Render AB masking and window that shows eithre "remaining spins" during AB free spins
            sprite_ABFS_Winstack.Draw();
            sprite_ABFS_JP_Frm.Draw();  // over the reel set
            sprite_ABFS_Reels.Draw();
        }

        /// <summary>
        /// All four banners update here. Which of them show depends on the SetEnabled calls made by
        /// the transition rounds.
        /// </summary>
        public override void UpdateGameLogoAndInfoBanners()
        {
            base.UpdateGameLogoAndInfoBanners();

            // Update the top and bottom info bars' texts
            infoText_BaseLeft.Update();
            infoText_BaseRight.Update();
            infoText_FSLeft.Update();
            infoText_FSRight.Update();

            // Update the AB multiplier dimmer; lies near the AB reel set.
            sprite_ABFS_Winstack_Multiplier.Update();
            sprite_ABFS_RemainSpinsText.Update();
            sprite_ABFS_LastFreeGame.Update();
            sprite_ABFS_TallyText.Update();
        }

        public override void RenderGameLogoAndInfoBanners()
        {
            base.RenderGameLogoAndInfoBanners();

            // Render the top and bottom info bars' texts
            infoText_BaseLeft.Draw();
            infoText_BaseRight.Draw();
            infoText_FSLeft.Draw();
            infoText_FSRight.Draw();

            sprite_ABFS_Winstack_Multiplier.Draw();
            sprite_ABFS_RemainSpinsText.Draw();
            sprite_ABFS_LastFreeGame.Draw();
            sprite_ABFS_TallyText.Draw();
        }

        /// <summary>
        /// Drawing in the pre-symbol layer is the resting mode outside the hot-zone drop.
        /// </summary>
        public override void UpdatePreSymbolLayer()
        {
            base.UpdatePreSymbolLayer();
            if (_iHotZoneRenderMode == _HOTZONE_RENDER_PRESYMOBL_LAYER)
            {
                _hotZonesLogic.UpdateBlockGraphcs();
            }
        }

        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();
            if (_iHotZoneRenderMode == _HOTZONE_RENDER_PRESYMOBL_LAYER)
            {
                // shows draws behind symbols, but below symbol overlay layer
                _hotZonesLogic.DrawBlockGraphics();
            }
        }

        /// <summary>
        /// Symbol overlay order: base and action bank reel anticipation, hot zones in mode 1, pay
        /// bar, free-game hit overlays, on-the-double and action bank hit sprites, then hot zones
        /// in mode 2.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();

            sprite_BaseReelAnticipation.Update();
            sprite_ABFS_Reel_Anti.Update();
            if (_iHotZoneRenderMode == _HOTZONE_RENDER_BEHIND_HIT_SYMBOL)
            {
                _hotZonesLogic.UpdateBlockGraphcs();
            }
            sprite_ABFS_PayBar.Update();


            int iIndex;
            for (iIndex = 0; iIndex < sprites_FreeGameHitIntroOverlay.Count; iIndex++)
            {
                sprites_FreeGameHitIntroOverlay[iIndex].Update();
            }

            for (iIndex = 0; iIndex < sprites_FreeGameHitOverlay.Count; iIndex++)
            {
                sprites_FreeGameHitOverlay[iIndex].Update();
            }

            sprite_OnTheDoubleSymbolHit.Update();
            sprite_ActionBankSymbolHit.Update();
            if (_iHotZoneRenderMode == _HOTZONE_RENDER_ABOVE_HIT_SYMBOL)
            {
                // shows above trigger symbol, but is below the feature initiator
                _hotZonesLogic.UpdateBlockGraphcs();
            }
        }

        /// <summary>
        /// Draw order mirrors UpdateSymbolOverlayLayer, so mode-1 hot zones sit below the hit
        /// sprites and mode-2 hot zones sit above them.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {
            base.RenderSymbolOverlayLayer();

            sprite_BaseReelAnticipation.Draw();
            sprite_ABFS_Reel_Anti.Draw();
            if (_iHotZoneRenderMode == _HOTZONE_RENDER_BEHIND_HIT_SYMBOL)
            {
                // shows draws above trigger symbol, but below the feature initiator
                _hotZonesLogic.DrawBlockGraphics();
            }
            sprite_ABFS_PayBar.Draw();

            int iIndex;
            for (iIndex = 0; iIndex < sprites_FreeGameHitIntroOverlay.Count; iIndex++)
            {
                sprites_FreeGameHitIntroOverlay[iIndex].Draw();
            }

            for (iIndex = 0; iIndex < sprites_FreeGameHitOverlay.Count; iIndex++)
            {
                sprites_FreeGameHitOverlay[iIndex].Draw();
            }

            sprite_OnTheDoubleSymbolHit.Draw();
            sprite_ActionBankSymbolHit.Draw();
            if (_iHotZoneRenderMode == _HOTZONE_RENDER_ABOVE_HIT_SYMBOL)
            {
                // shows above trigger symbol, but is below the feature initiator
                _hotZonesLogic.DrawBlockGraphics();
            }
        }

        /// <summary>
        /// Updates the pick-em sessions, the arrow, the ladder multiplier and all transition
        /// sprites. The transitions and tallies are drawn later, in RenderCelebrationsOverlayLayer
        /// rather than RenderGameOverlay.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();
            _pickemBonus_PickOne.Update();
            // this is the particle that falls before the hot zone drops really.
            sprite_HZ_Arrow.Update();
            sprite_ABFS_WinMultiplier.Update();
            _pickemBonus_ABJackpot.Update();
            sprite_PreCog.Update();


            // Celebrations
            sprite_TRN_AB_Intro.Update();
            sprite_TRN_AB_IntroParticle.Update();
            sprite_TRN_AB_Outro.Update();
            sprite_TRN_AB_FinalTally_Intro.Update();
            sprite_TRN_AB_FinalTally_Outro.Update();
            sprite_TRN_JP_WinnerTally_Intro.Update();
            sprite_TRN_JP_WinnerTally_Outro.Update();
            sprite_JackpotFinalTally.Update();
            sprite_ABFS_FinalTally.Update();
        }

        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            _pickemBonus_PickOne.Draw();

            // this is the particle that falls before the hot zone drops really.
            sprite_HZ_Arrow.Draw();
            sprite_ABFS_WinMultiplier.Draw();
            _pickemBonus_ABJackpot.Draw();
        }

        public override void RenderCelebrationsOverlayLayer()
        {

            // these should cover the gameoverlay as well.
            sprite_PreCog.Draw();
            sprite_TRN_AB_Intro.Draw();
            sprite_TRN_AB_IntroParticle.Draw();
            sprite_TRN_AB_Outro.Draw();
            sprite_TRN_AB_FinalTally_Intro.Draw();
            sprite_TRN_AB_FinalTally_Outro.Draw();
            sprite_TRN_JP_WinnerTally_Intro.Draw();
            sprite_TRN_JP_WinnerTally_Outro.Draw();
            sprite_JackpotFinalTally.Draw();
            sprite_ABFS_FinalTally.Draw();
        }

        #endregion

        #region Protected Methods

        /// <summary>
        /// Maps reel ids 0 to 4 to coordinate rects. iReelSetId is not read, so the base and
        /// free-spin sets share positions; any other reel id gets an empty PhantomRect.
        /// </summary>
        protected virtual PhantomRect GetRectForReel(int iReelSetId, int iReelId)
        {
            PhantomRect rect = new PhantomRect();

            switch (iReelId)
            {
                case 0:
                    rect = assetMap_ActionBank.Coords.GetRect(2);
                    break;
                case 1:
                    rect = assetMap_ActionBank.Coords.GetRect(3);
                    break;
                case 2:
                    rect = assetMap_ActionBank.Coords.GetRect(4);
                    break;
                case 3:
                    rect = assetMap_ActionBank.Coords.GetRect(7);
                    break;
                case 4:
                    rect = assetMap_ActionBank.Coords.GetRect(8);
                    break;
            }

            return rect;
        }

        /// <summary>
        /// The base version leaves both free-spin banners disabled.
        /// </summary>
        protected virtual void InitFSInfoText(HydraInfotext infoText_Left, HydraInfotext infoText_Right)
        {
            infoText_Left.SetEnabled(false);
            infoText_Right.SetEnabled(false);
        }

        protected virtual void HideAllBaseGameAssets()
        {
            infoText_BaseLeft.SetEnabled(false);
            infoText_BaseRight.SetEnabled(false);
        }

        protected virtual void ShowAllBaseGameAssets()
        {
            infoText_BaseLeft.SetEnabled(true);
            infoText_BaseRight.SetEnabled(true);
        }

        /// <summary>
        /// Queues the base anticipation to fade in and start one debounce from now, and returns 0
        /// so it adds nothing to the next reel's stop. Example: landing at t with the 350 debounce
        /// starts the fade at t+350.
        /// </summary>
        protected virtual float ShowBaseGameReelAnticipation(int iReelSetId, int iReelId)
        {
            float starttime = PhantomUtil.PhantomGetTimeMS() + fReelDebounceDuration;
            sprite_BaseReelAnticipation.QueueFade(starttime, 0, 1, 1f);
            sprite_BaseReelAnticipation.QueueStartAnimation(starttime);
            return 0f;
        }

        /// <summary>
        /// Clears queued actions first, so a fade-in still waiting on its debounce cannot start
        /// after the stop.
        /// </summary>
        protected virtual void HideBaseGameReelAnticipation()
        {
            float dTime = PhantomUtil.PhantomGetTimeMS();
            sprite_BaseReelAnticipation.ClearActionsQueue();
            sprite_BaseReelAnticipation.QueueStopAnimation(dTime);
        }

        /// <summary>
        /// Empty in this class. Called for regular free spins from SetupPostSpinVariables and
        /// CheatKillFS.
        /// </summary>
        protected virtual void ShowFreeSpinsReel3Anticipation()
        {
            // Preactivities when doing free spins on base reel set.
        }

        /// <summary>
        /// Hook that returns the extra stop delay for a free-game hit. Returns 0 here, so by
        /// default the next reel stops after fReelStopDuration.
        /// </summary>
        protected virtual float ShowFreeGameBonusSymbolHitAnimation(int iReelSetId, int iReelId, int iRowId)
        {
            return 0f;
        }

        /// <summary>
        /// Hook that returns how long hiding the free-game hit animations takes; 0 here.
        /// </summary>
        protected virtual float HideAllFreeGameBonusSymbolHitAnimations()
        {
            return 0f;
        }

        /// <summary>
        /// Hook that returns the end-of-spin delay for an on-the-double hit; 0 here.
        /// </summary>
        protected virtual float ShowOnTheDoubleSymbolHitAnimation(int iReelSetId, int iReelId, int iRowId)
        {
            return 0f;
        }

        /// <summary>
        /// Hook that returns how long UpdateFSDoublePayout waits before paying; 0 here.
        /// </summary>
        protected virtual float ShowFreeSpinsDoubleWinAnimation()
        {
            return 0f;
        }
        #endregion

        #region Private Methods
        #region Bonus rounds

        /// <summary>
        /// Empty hook; the free-spin trigger round does all its work in UpdateFSTransIn.
        /// </summary>
        protected virtual void InitFSTransIn()
        {
            // Set all necessary textures

        }

        /// <summary>
        /// Swaps the banners and the reel sets in a single frame, from base set 0 to free-spin set
        /// 1, and ends the round at once.
        /// </summary>
        protected virtual void UpdateFSTransIn()
        {
            infoText_BaseLeft.SetEnabled(false);
            infoText_BaseRight.SetEnabled(false);
            infoText_FSLeft.SetEnabled(true);
            infoText_FSRight.SetEnabled(true);
            ToggleReelSet(0, false);
            ToggleReelSet(1, true);
            CheckPayoutStatus();
        }

        // Revert from FS Transition
        protected virtual void InitFSTransOut()
        {
            // Set all necessary textures

        }

        /// <summary>
        /// Reverse of UpdateFSTransIn, back to reel set 0. Also clears the on-the-double flag.
        /// </summary>
        protected virtual void UpdateFSTransOut()
        {
            infoText_BaseLeft.SetEnabled(true);
            infoText_BaseRight.SetEnabled(true);
            infoText_FSLeft.SetEnabled(false);
            infoText_FSRight.SetEnabled(false);
            ToggleReelSet(0, true);
            ToggleReelSet(1, false);

            _bOnTheDoubleSymbolOnReel = false;
            CheckPayoutStatus();
        }


        protected virtual void InitFiveOfAKindBonus()
        {
            //no anticipation on and no special hit animation for 5oak
        }

        /// <summary>
        /// The five-of-a-kind and big-win rounds have no animation in this class: their Init hooks
        /// are empty and their Update hooks end the round at once.
        /// </summary>
        protected virtual void UpdateFiveOfAKindBonus()
        {
            CheckPayoutStatus();
        }

        protected virtual void InitBigWinBonus()
        {

        }

        protected virtual void UpdateBigWinBonus()
        {
            CheckPayoutStatus();
        }

        // Info texts Delegates
        protected virtual float InfoTextLeftTransIn(PhantomSprite sprite_InfoTextLeft, float fStartTime, int iIndex)
        {
            // Each delegate returns the length of the fade it queued, 200 by default.
            sprite_InfoTextLeft.QueueFade(fStartTime, 0f, 1f, _fInfoTextFadeDuration);
            return _fInfoTextFadeDuration;
        }

        protected virtual float InfoTextLeftTransOut(PhantomSprite sprite_InfoTextLeft, float fStartTime, int iIndex)
        {
            sprite_InfoTextLeft.QueueFade(fStartTime, 1f, 0f, _fInfoTextFadeDuration);
            // Fades out, then stops the comp's animation once the fade is over.
            sprite_InfoTextLeft.QueueStopAnimation(fStartTime + _fInfoTextFadeDuration);
            return _fInfoTextFadeDuration;
        }

        protected virtual float InfoTextRightTransIn(PhantomSprite sprite_InfoTextRight, float fStartTime, int iIndex)
        {
            sprite_InfoTextRight.QueueFade(fStartTime, 0f, 1f, _fInfoTextFadeDuration);
            return _fInfoTextFadeDuration;
        }

        protected virtual float InfoTextRightTransOut(PhantomSprite sprite_InfoTextRight, float fStartTime, int iIndex)
        {
            sprite_InfoTextRight.QueueFade(fStartTime, 1f, 0f, _fInfoTextFadeDuration);
            sprite_InfoTextRight.QueueStopAnimation(fStartTime + _fInfoTextFadeDuration);
            return _fInfoTextFadeDuration;
        }

        /// <summary>
        /// Called after asset init and on each bet change. Writes the same formatted value into all
        /// five jackpot texts.
        /// </summary>
        protected virtual void UpdateJackpotInfoValues()
        {
            for (int i = 0; i < 5; ++i)
            {
                sprites_JackpotInfoText[i].SetText(
                     HydraUtil.GetFormattedNumberStringFromPennies(1L,
                                                                    true,
                                                                    (m_iBetPerLine >= 100),
                                                                    false,
                                                                    1,
                                                                    true));
            }
        }

        // Function to set information in the mathmodel
        protected virtual PhantomSample GetActionBankSymbolHitSample()
        {
            return new PhantomSample();
        }

        protected virtual int GetActionBankCreditAwardFromMathModel(int iPickIdx)
        {
            return 1;
        }

        /// <summary>
        /// Called by the pick-one cheat with values -1 to 3; empty here.
        /// </summary>
        protected virtual void SetCheatActionBankFeatureToMathModel(int iCheatFeatureIdx)
        {

        }

        /// <summary>
        /// Called by the jackpot cheat with values -1 to 4; empty here.
        /// </summary>
        protected virtual void SetCheatJackpotPrizeTypeToMathModel(int iCheatJackpotPrizeType)
        {

        }

        /// <summary>
        /// UpdatePickemJackpotBonus multiplies this by m_iBetPerLine to get the jackpot credits.
        /// </summary>
        protected virtual int GetJackpotPrizeValueFromMathModel(int iJackpotId)
        {
            return 1;
        }

        /// <summary>
        /// UpdateABFSPayout multiplies this by the total bet. It receives the ladder step after
        /// InitABFSPayout has raised it, so the first payout asks for index 1.
        /// </summary>
        protected virtual int GetActionBankLadderPrizeFromMathModel(int iLadderIndex)
        {
            return 1;
        }

        /// <summary>
        /// Overridable. The default is an empty sprite, which UpdateSymbolOverlayLayer,
        /// EndPaylineCycling and HandleShowWinningLine still use.
        /// </summary>
        protected virtual void InitializeOnTheDoubleSymbolHitSprite()
        {
            sprite_OnTheDoubleSymbolHit = new PhantomSprite();
        }

        // Action Bank Free Spin
        protected virtual void InitABFSTransIn()
        {
            // Set all necessary textures
            float dTime = PhantomUtil.PhantomGetTimeMS();

            // The remaining count starts at _NUM_FREE_SPINS; DoPlayRepeatBet lowers the display
            // each spin.
            sprite_ABFS_RemainSpinsText.SetText(_NUM_FREE_SPINS.ToString());

            assetMap_ActionBank.sample_ABTB7_AB_TransIn.Play();

            sprite_TRN_AB_Intro.QueueFade(dTime, 0, 1);
            sprite_TRN_AB_Intro.QueueStartAnimation(dTime);
            sprite_TRN_AB_IntroParticle.QueueFade(dTime, 0, 1);
            sprite_TRN_AB_IntroParticle.QueueStartAnimation(dTime);

            // UpdateABFSTransIn waits for the 3000 dummy action queued next before it runs
            // substate 0.
            _iBaseBonusSubstate = 0;

            // accounting for the animation that's doing its delays.
            sprite_GameTimer.QueueDummyAction(dTime, 3000f);
        }

        /// <summary>
        /// Action bank free-spin intro in three steps, each gated by sprite_GameTimer. Step 0 fades
        /// out the pick-one screen, shows the action bank assets and swaps reel set 0 for 2 under
        /// the intro cover. Step 1 plays the outro and starts the free-spin music. Step 2 ends the
        /// round.
        /// </summary>
        protected virtual void UpdateABFSTransIn()
        {
            float dTime;
            if (sprite_GameTimer.ActionsComplete())
            {
                dTime = PhantomUtil.PhantomGetTimeMS();
                switch (_iBaseBonusSubstate)
                {
                    case 0:
                        {
                            (_mediaController_PickOne as HydraActionBankPickOneMediaController).FadeOutPickOneScreen(0f);
                            // The frame, backdrop, pay bar, winstack and both texts appear
                            // instantly under the cover.
                            FadeABFreeSpinsAssets(dTime, 0f, 1f, 0f);

                            // Shows the winstack multiplier with range 0 to 0. Each InitABFSPayout
                            // then moves its range one step of _NUM_FREE_SPINS.
                            sprite_ABFS_Winstack_Multiplier.QueueSetPlaybackInfo(dTime, 0, 0, 30);
                            sprite_ABFS_Winstack_Multiplier.QueueStartAnimation(dTime);
                            sprite_ABFS_Winstack_Multiplier.QueueFade(dTime, 0f, 1f);

                            HideAllBaseGameAssets();
                            // The base-game action bank hit sprite is hidden instantly under the
                            // cover.
                            sprite_ActionBankSymbolHit.QueueFade(dTime, 1, 0, 0);

                            ToggleReelSet(0, false);
                            // Reel set 2 becomes active and visible. Its line-info broadcast was
                            // already turned on in InitABFSReelSet and ToggleReelSet leaves it
                            // alone.
                            ToggleReelSet(2, true);

                            _iBaseBonusSubstate = 1;
                            sprite_GameTimer.QueueDummyAction(dTime, 1800f);
                            break;
                        }
                    case 1:
                        {
                            sprite_TRN_AB_Intro.QueueFade(dTime, 1, 0, 0);
                            sprite_TRN_AB_Intro.QueueStopAnimation(dTime);
                            sprite_TRN_AB_IntroParticle.QueueStopAnimation(dTime);

                            sprite_TRN_AB_Outro.QueueFade(dTime, 0, 1, 0);
                            sprite_TRN_AB_Outro.QueueStartAnimation(dTime);
                            float overlayAnimationDuration;
                            // The outro comp's own animation length decides when it stops and
                            // fades, so the timing follows the asset.
                            overlayAnimationDuration = sprite_TRN_AB_Outro.GetAEComp().GetAnimationDuration();
                            sprite_TRN_AB_Outro.QueueStopAnimation(dTime + overlayAnimationDuration);
                            sprite_TRN_AB_Outro.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            sprite_TRN_AB_IntroParticle.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);


                            // Free-spin music starts with the outro, using the samples set by
                            // SetActionBankFreeSpinsSamples.
                            pSlotCelebrationManager.StartFreeSpinMusic();

                            _iBaseBonusSubstate = 2;
                            // Step 2 runs after 200.
                            sprite_GameTimer.QueueDummyAction(dTime, _DEFAULT_TEXT_FADE_DURATION);
                            break;
                        }
                    case 2:
                        {
                            CheckPayoutStatus();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Starts the action bank outro cover and fades the music over 500, then queues 1000 before
        /// step 0. When the session won nothing, m_i64FreeSpinWinAmount is set to the total bet
        /// before the tally uses it.
        /// </summary>
        protected virtual void InitABFSTransOut()
        {
            float dTime;
            dTime = PhantomUtil.PhantomGetTimeMS();

            pSlotCelebrationManager.StopFreeSpinMusic(500f);

            assetMap_ActionBank.sample_ABTB7_AB_TransOut.Play();

            sprite_TRN_AB_Intro.QueueFade(dTime, 0, 1);
            sprite_TRN_AB_Intro.QueueStartAnimation(dTime);
            sprite_TRN_AB_IntroParticle.QueueFade(dTime, 0, 1);
            sprite_TRN_AB_IntroParticle.QueueStartAnimation(dTime);

            if (m_i64FreeSpinWinAmount == 0)
            {
                m_i64FreeSpinWinAmount = GetTotalBetAmount(true);
            }

            _iBaseBonusSubstate = 0;

            // extra bit to account for the counting effect to the money meter
            sprite_GameTimer.QueueDummyAction(dTime, 1000f);
        }

        /// <summary>
        /// Action bank outro in three timed steps. Step 0 counts the final tally and restores the
        /// base game under the cover, then waits 3000. Step 1 removes the cover and the tally with
        /// their outro animations. Step 2 resets the accumulator and ends the round.
        /// </summary>
        protected virtual void UpdateABFSTransOut()
        {
            float dTime;
            if (sprite_GameTimer.ActionsComplete())
            {
                dTime = PhantomUtil.PhantomGetTimeMS();
                switch (_iBaseBonusSubstate)
                {
                    case 0:
                        {
                            sprite_TRN_AB_FinalTally_Intro.QueueFade(dTime, 0, 1);
                            sprite_TRN_AB_FinalTally_Intro.QueueStartAnimation(dTime);

                            // The tally count starts 500 from now, at the same time as the tally
                            // text fades in.
                            _creditAccumulator_ABFSTally.Add(m_i64FreeSpinWinAmount, 1500, dTime + 500f);
                            sprite_ABFS_FinalTally.QueueFade(dTime + 500f, 0f, 1f);

                            // Reel set 0 comes back and reel set 2 is hidden while the tally cover
                            // is up.
                            ToggleReelSet(0, true);
                            ToggleReelSet(2, false);

                            FadeABFreeSpinsAssets(dTime, 1f, 0f, 0f);
                            sprite_ABFS_Winstack_Multiplier.QueueFade(dTime, 1f, 0f, 0f);

                            // Fades whichever of the remaining-spins text or the Last Free Game
                            // texture DoPlayRepeatBet left showing.
                            if (m_iNumberOfFreeSpins == 0)
                            {
                                sprite_ABFS_LastFreeGame.QueueFade(dTime, 1f, 0f, 0f);
                            }
                            else
                            {
                                sprite_ABFS_RemainSpinsText.QueueFade(dTime, 1f, 0f, 0f);
                            }

                            ShowAllBaseGameAssets();

                            // The action bank symbol on base reel 2 goes back to normal clipping
                            // now that the feature is over.
                            DisableActionBankSymbolSpecialClipRect();

                            _iBaseBonusSubstate = 1;
                            sprite_GameTimer.QueueDummyAction(dTime, 3000f);
                            break;
                        }
                    case 1:
                        {

                            sprite_TRN_AB_Intro.QueueFade(dTime, 1, 0, 0);
                            sprite_TRN_AB_Intro.QueueStopAnimation(dTime);
                            sprite_TRN_AB_IntroParticle.QueueFade(dTime, 1, 0);

                            sprite_TRN_AB_FinalTally_Intro.QueueFade(dTime, 1, 0, 0);
                            sprite_TRN_AB_FinalTally_Intro.QueueStopAnimation(dTime);

                            float overlayAnimationDuration;
                            sprite_TRN_AB_Outro.QueueFade(dTime, 0, 1, 0);
                            sprite_TRN_AB_Outro.QueueStartAnimation(dTime);
                            sprite_TRN_AB_FinalTally_Outro.QueueFade(dTime, 0f, 1f);
                            sprite_TRN_AB_FinalTally_Outro.QueueStartAnimation(dTime);
                            overlayAnimationDuration = sprite_TRN_AB_Outro.GetAEComp().GetAnimationDuration();
                            sprite_TRN_AB_Outro.QueueStopAnimation(dTime + overlayAnimationDuration);
                            sprite_TRN_AB_Outro.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            sprite_TRN_AB_IntroParticle.QueueFade(dTime + overlayAnimationDuration, 1, 0);
                            overlayAnimationDuration = sprite_TRN_AB_FinalTally_Outro.GetAEComp().GetAnimationDuration();
                            sprite_TRN_AB_FinalTally_Outro.QueueStopAnimation(dTime + overlayAnimationDuration);
                            sprite_TRN_AB_FinalTally_Outro.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            // The final tally fades out over 500 while the tally outro plays.
                            sprite_ABFS_FinalTally.QueueFade(dTime, 1, 0, 500f);

                            _iBaseBonusSubstate = 2;
                            sprite_GameTimer.QueueDummyAction(dTime, 500f);
                            break;
                        }
                    case 2:
                        {
                            // Runs only after the 500 wait queued in step 1, by which time the
                            // tally has faded out.
                            _creditAccumulator_ABFSTally.Reset();
                            CheckPayoutStatus();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Moves the multiplier ladder on one step and plays its comp. Example: with
        /// _iCurrentABFSMultiplierIdx at 2, the winstack plays range 20 to 30, the index becomes 3,
        /// ladder comp 2 is shown and multiplier sample 1 becomes the stinger. Once the index is 5
        /// it stays there, and ladder comp 4 repeats.
        /// </summary>
        protected virtual void InitABFSPayout()
        {
            float dTime = PhantomUtil.PhantomGetTimeMS();
            // Offset one line
            if (_iCurrentABFSMultiplierIdx < 5)
            {
                sprite_ABFS_Winstack_Multiplier.QueueSetPlaybackInfo(dTime + _DEFAULT_REEL_STOP_DURATION, _NUM_FREE_SPINS * _iCurrentABFSMultiplierIdx, _NUM_FREE_SPINS * (_iCurrentABFSMultiplierIdx + 1), 30);
                sprite_ABFS_Winstack_Multiplier.QueueStartAnimation(dTime + _DEFAULT_REEL_STOP_DURATION);
                _iCurrentABFSMultiplierIdx++;
            }

            // A new sprite is built for each payout from aeComps_ABFS_Ladder[index - 1]. The index
            // is at least 1 here, because the first call raises it from 0.
            sprite_ABFS_WinMultiplier = PhantomSpriteFactory.CreateAnimatingAECompSprite(
                assetMap_ActionBank.aeComps_ABFS_Ladder[_iCurrentABFSMultiplierIdx - 1],
                point_ScreenCenter, 1f);

            sprite_ABFS_WinMultiplier.GetAEComp().ReplaceLayerWithPhantomSprite(0,
                                                                           sprite_ABFS_LadderWinParticle,
                                                                           false);
            sprite_ABFS_WinMultiplier.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            sprite_ABFS_WinMultiplier.QueueStartAnimation(dTime);

            assetMap_ActionBank.sample_Set3_AlarmBell.Play();
            // The first step gets no multiplier stinger; later steps use
            // samples_AB_Multiplier[index - 2].
            if (_iCurrentABFSMultiplierIdx > 1)
            {
                pSlotCelebrationManager.SetFreeSpinStinger(assetMap_ActionBank.samples_AB_Multiplier[_iCurrentABFSMultiplierIdx - 2]);
            }

            float overlayAnimationDuration;
            overlayAnimationDuration = sprite_ABFS_WinMultiplier.GetAEComp().GetAnimationDuration();
            // The round waits for the ladder comp's whole animation.
            sprite_GameTimer.QueueDummyAction(dTime, overlayAnimationDuration);
        }

        /// <summary>
        /// Pays the total bet times the ladder prize for the current step, as one line on reel set
        /// 2 over the mini action bank symbols, then ends the round. Example: a total bet of 300
        /// and a ladder prize of 5 add a 1500 line.
        /// </summary>
        protected virtual void UpdateABFSPayout()
        {
            if (sprite_GameTimer.ActionsComplete())
            {
                HydraReelSet reelSet = GetReelSet(2);
                WinningLineInfo winningLine = new WinningLineInfo();
                winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                winningLine.paylineIndex = -1;   // no paylines are involved
                winningLine.creditsWon = GetTotalBetAmount(true) * GetActionBankLadderPrizeFromMathModel(_iCurrentABFSMultiplierIdx);
                winningLine.text = GetActionBankFeaturesPaidText(winningLine.creditsWon);
                SetTriggerSymbolsOnPayline(2, winningLine, GetMiniGameActionBankSymbolId());
                reelSet.AddWinningLine(winningLine);

                sprite_ABFS_WinMultiplier.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1f, 0f, 0f);

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Waits for the hook's double-win animation, 0 by default, before UpdateFSDoublePayout
        /// pays.
        /// </summary>
        protected virtual void InitFSDoublePayout()
        {
            // Check dummy win to see if paylines were added first, delays payout
            float delayTime = ShowFreeSpinsDoubleWinAnimation();

            sprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), delayTime);
        }

        /// <summary>
        /// Free-spin on-the-double payout. Credits are the session win plus iFreeSpinWinOffset plus
        /// the sum of this spin's dummy payline wins on reel set 1, shown as one line over the
        /// on-the-double symbols. Example: session 800, offset 0 and dummy lines of 120 and 30 give
        /// 950.
        /// </summary>
        protected virtual void UpdateFSDoublePayout()
        {
            if (sprite_GameTimer.ActionsComplete())
            {
                HydraReelSet baseReelSet = GetReelSet(1);
                PhantomArrayList<WinningLineInfo> dummyPaylines = baseReelSet.GetDummyPaylines(this.GetTotalBetAmount(true), m_iBetPerLine, true);
                WinningLineInfo winningLine = new WinningLineInfo();

                int iIter;
                long dummyPayLineWin = 0;
                for (iIter = 0; iIter < dummyPaylines.Size(); ++iIter)
                {
                    dummyPayLineWin += dummyPaylines.At(iIter).creditsWon;
                }

                winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                winningLine.paylineIndex = -1;   // no paylines are involved
                winningLine.creditsWon = m_i64FreeSpinWinAmount + iFreeSpinWinOffset + dummyPayLineWin;
                winningLine.text = GetActionBankFeaturesPaidText(winningLine.creditsWon);
                SetTriggerSymbolsOnPayline(1, winningLine, GetOnTheDoubleSymbolId());
                baseReelSet.AddWinningLine(winningLine);

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Starts the hot-zone round. The arrow appears one bar height above the screen center and
        /// slides to a fixed point over 1000, the hot zones are created from the math model and
        /// drawn above the hit symbol, and step 0 waits 2300.
        /// </summary>
        protected virtual void InitHotZone()
        {
            float dTime = PhantomUtil.PhantomGetTimeMS();
            float barHeight = assetMap_ActionBank.Coords.GetRect(0).h;    // roughly set to bar height.
            PhantomPoint barStartPosition = new PhantomPoint(point_ScreenCenter.x, point_ScreenCenter.y - barHeight);

            sprite_HZ_Arrow.SetMidPosition(barStartPosition);
            sprite_HZ_Arrow.QueueFade(dTime, 0f, 1f, 1f);

            barStartPosition.y = 0.043945312f; // this is a visible point on screen only.
            sprite_HZ_Arrow.QueueMoveFromCurrentPosition(dTime, barStartPosition, 1000f);
            _hotZonesLogic.CreateHotZones(GetHotZonePositionsFromMathModel());
            _iHotZoneRenderMode = _HOTZONE_RENDER_ABOVE_HIT_SYMBOL;

            assetMap_ActionBank.sample_ABTB7_AB_HotZoneDrop.Play();

            _iBaseBonusSubstate = 0;
            sprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 2300f);
        }

        /// <summary>
        /// Hot-zone steps, each gated by sprite_GameTimer. Step 0 fades out the pick-one screen and
        /// drops the blocks. Step 1 strips animations from the covered symbols and plays the wild
        /// hits. Step 2 pulls the arrow back up. Step 3 turns the covered symbols into paying wilds
        /// and ends the round.
        /// </summary>
        protected virtual void UpdateHotZone()
        {
            if (sprite_GameTimer.ActionsComplete())
            {
                float currentTime = PhantomUtil.PhantomGetTimeMS();
                switch (_iBaseBonusSubstate)
                {
                    case 0:
                        {
                            (_mediaController_PickOne as HydraActionBankPickOneMediaController).FadeOutPickOneScreen(_DEFAULT_REEL_STOP_DURATION);
                            // The wait before step 1 is the drop animation length that the
                            // hot-zone logic returns.
                            float animationDuration = _hotZonesLogic.TriggerDropAnimations(currentTime);

                            _iBaseBonusSubstate = 1;
                            sprite_GameTimer.QueueDummyAction(currentTime, animationDuration);
                            break;
                        }
                    case 1:
                        {
                            // we clear the special effect of action bank and since the action bank symbol may disappear.
                            // when we set it to dirty, we need to reset when the hz feature needs the symbol to stay
                            // hz occurs randomly with the action bank symbol
                            HydraReelSet reelSet = GetReelSet(0);
                            List<HydraActionBankHotZone> hotzones;
                            HydraSymbol tempSymbol;
                            SlotSymbolPosition tempSSP;

                            // Symbols under each block lose their AE animations and are marked
                            // dirty so they redraw.
                            hotzones = _hotZonesLogic.hotZones_Block;
                            for (int i = 0; i < hotzones.Count; i++)
                            {
                                tempSymbol = reelSet.GetReel(hotzones[i].iReelId).GetReelSymbol(hotzones[i].iRowId);
                                tempSymbol.ClearListOfAECompsAsSymbolsAnimations();
                                tempSymbol.SetSymbolAsDirty();
                            }

                            tempSSP = GetActionBankSymbolPositionOnBaseReelSet();
                            // If a block covers the action bank symbol, the hit sprite fades out.
                            // Otherwise the blocks drop to mode 1, so the uncovered hit sprite
                            // draws above them.
                            if (_hotZonesLogic.IsPositionOccupied(tempSSP.reel, tempSSP.row))
                            {
                                sprite_ActionBankSymbolHit.QueueFade(currentTime, 1f, 0f, _FS_MUSIC_FADE_DURATION);
                            }
                            else
                            {
                                _iHotZoneRenderMode = _HOTZONE_RENDER_BEHIND_HIT_SYMBOL;
                            }

                            _hotZonesLogic.TriggerWildHitAnimations(currentTime);
                            _iBaseBonusSubstate = 2;
                            // The wild hits get 1500 before the arrow leaves.
                            sprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1500);
                            break;
                        }
                    case 2:
                        {
                            float barHeight = assetMap_ActionBank.Coords.GetRect(0).h;
                            PhantomPoint barStartPosition = new PhantomPoint(point_ScreenCenter.x, point_ScreenCenter.y - barHeight);

                            sprite_HZ_Arrow.QueueMoveFromCurrentPosition(currentTime, barStartPosition, 1000f);
                            _iBaseBonusSubstate = 3;
                            sprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 1000f);
                            break;
                        }
                    case 3:
                        {
                            HydraReelSet reelSet = GetReelSet(0);
                            List<HydraActionBankHotZone> hotzones;
                            HydraSymbol tempSymbol;
                            SlotSymbolPosition tempSSP;

                            // Each covered cell becomes a wild with _iHotZoneWildPay and the
                            // hot-zone wild animation, and is marked dirty so the change shows
                            // before the payout.
                            hotzones = _hotZonesLogic.hotZones_Block;
                            for (int i = 0; i < hotzones.Count; i++)
                            {
                                tempSymbol = reelSet.GetReel(hotzones[i].iReelId).GetReelSymbol(hotzones[i].iRowId);
                                tempSymbol.SetAECompAsSymbolAnimation(assetMap_ActionBank.aeComp_SYM_HZ_Wild);
                                tempSymbol.SetSymbolPay(_iHotZoneWildPay);
                                tempSymbol.SetWildBehavior(true, true);
                                tempSymbol.SetRenderBehavior(false, true);
                                tempSymbol.SetSymbolAsDirty();
                            }

                            sprite_HZ_Arrow.QueueFade(currentTime, 1f, 0f, 0f);
                            // The wild layer is hidden, and the blocks go back to the pre-symbol
                            // layer under the new wilds.
                            _hotZonesLogic.FadeWildLayer(currentTime, 1f, 0f, 0f);
                            _iHotZoneRenderMode = _HOTZONE_RENDER_PRESYMOBL_LAYER;

                            tempSSP = GetActionBankSymbolPositionOnBaseReelSet();
                            // An uncovered action bank symbol is finished with here. A covered one
                            // keeps its special clip rect.
                            if (!_hotZonesLogic.IsPositionOccupied(tempSSP.reel, tempSSP.row))
                            {
                                sprite_ActionBankSymbolHit.QueueFade(currentTime, 1f, 0f, 0f);
                                DisableActionBankSymbolSpecialClipRect();
                            }
                            // update payout: feed any wins we gathered into the exe's win tracker
                            CheckPayoutStatus();
                            break;
                        }
                }
            }
        }


        /// <summary>
        /// Starts the jackpot round under the intro cover; step 0 runs after 3000.
        /// </summary>
        protected virtual void InitPickemJackpotBonus()
        {
            float dTime = PhantomUtil.PhantomGetTimeMS();

            assetMap_ActionBank.sample_ABTB7_AB_TransIn.Play();

            sprite_TRN_AB_Intro.QueueFade(dTime, 0, 1);
            sprite_TRN_AB_Intro.QueueStartAnimation(dTime);
            sprite_TRN_AB_IntroParticle.QueueFade(dTime, 0, 1);
            sprite_TRN_AB_IntroParticle.QueueStartAnimation(dTime);

            _iBaseBonusSubstate = 0;
            sprite_GameTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 3000);
        }

        /// <summary>
        /// Jackpot pick round. Step 0 hides the pick-one screen and the base game. Step 1 loads the
        /// prize list, resets the pick session and removes the cover. Step 2 runs picks until the
        /// session finishes. Step 3 shows the winning tally and restores the base game. Step 4
        /// plays the outros. Step 5 pays the prize on reel set 0.
        /// </summary>
        protected virtual void UpdatePickemJackpotBonus()
        {
            // During the picks, the session is updated every frame before the timer check.
            if (_iBaseBonusSubstate == 2)
            {
                _pickemBonus_ABJackpot.UpdateBonus();
            }

            if (sprite_GameTimer.ActionsComplete())
            {
                float dTime = PhantomUtil.PhantomGetTimeMS();

                switch (_iBaseBonusSubstate)
                {
                    case 0:
                        {
                            (_mediaController_PickOne as HydraActionBankPickOneMediaController).FadeOutPickOneScreen(0f);

                            HideAllBaseGameAssets();
                            sprite_ActionBankSymbolHit.QueueFade(dTime, 1, 0, 0);

                            ToggleReelSet(0, false);

                            _iBaseBonusSubstate = 1;
                            sprite_GameTimer.QueueDummyAction(dTime, 1800f);
                            break;
                        }
                    case 1:
                        {
                            (_mediaController_ABJackpot as HydraActionBankJackpotMediaController).SetSessionInfo(
                                GetJackpotMatchPrizeListFromMathModel(),
                                _DEFAULT_TEXT_FADE_DURATION,
                                800);
                            // Step 1 queues no timer action, so step 2 starts on a following frame
                            // as soon as the earlier wait has finished.
                            _pickemBonus_ABJackpot.ResetState();

                            sprite_TRN_AB_Intro.QueueFade(dTime, 1, 0, 0);
                            sprite_TRN_AB_Intro.QueueStopAnimation(dTime);
                            sprite_TRN_AB_IntroParticle.QueueStopAnimation(dTime);

                            sprite_TRN_AB_Outro.QueueFade(dTime, 0, 1, 0);
                            sprite_TRN_AB_Outro.QueueStartAnimation(dTime);
                            float overlayAnimationDuration;
                            overlayAnimationDuration = sprite_TRN_AB_Outro.GetAEComp().GetAnimationDuration();
                            sprite_TRN_AB_Outro.QueueStopAnimation(dTime + overlayAnimationDuration);
                            sprite_TRN_AB_Outro.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            sprite_TRN_AB_IntroParticle.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);

                            _iBaseBonusSubstate = 2;

                            break;
                        }
                    case 2:
                        {
                            _pickemBonus_ABJackpot.UpdateBonus();
                            // Step 2 ends only when the pick session reports finished; the cover
                            // then returns for 1000.
                            if (_pickemBonus_ABJackpot.IsFinished())
                            {
                                assetMap_ActionBank.sample_ABTB7_JP_TransOut.Play();

                                sprite_TRN_AB_Intro.QueueFade(dTime, 0, 1);
                                sprite_TRN_AB_Intro.QueueStartAnimation(dTime);
                                sprite_TRN_AB_IntroParticle.QueueFade(dTime, 0, 1);
                                sprite_TRN_AB_IntroParticle.QueueStartAnimation(dTime);

                                _iBaseBonusSubstate = 3;
                                sprite_GameTimer.QueueDummyAction(dTime, 1000.0f);
                            }
                            break;
                        }
                    case 3:
                        {
                            sprite_TRN_JP_WinnerTally_Intro.QueueFade(dTime, 0, 1);
                            sprite_TRN_JP_WinnerTally_Intro.QueueStartAnimation(dTime);

                            // we need to know which prize is selected. The way it's being handled in PhantomPickemPrizeList is inconsistent.
                            int iWinningPrize = (_mediaController_ABJackpot as HydraActionBankJackpotMediaController).iWinningPrize;
                            // Jackpot credits are the math-model value for the winning prize times
                            // the bet per line. Example: a value of 500 at 25 per line gives
                            // 12500, tinted with _colors_Jackpot[iWinningPrize].
                            long jackpotPrize = GetJackpotPrizeValueFromMathModel(iWinningPrize) * m_iBetPerLine;
                            string jackpotCreditsString =
                                HydraUtil.GetFormattedNumberStringFromPennies(jackpotPrize, true, m_iBetPerLine >= 100, false, 1, true);
                            sprite_JackpotFinalTally.SetText(jackpotCreditsString);
                            sprite_JackpotFinalTally.SetColor(
                                colors_Jackpot[iWinningPrize]);
                            sprite_JackpotFinalTally.SetFadeLevel(0.0f);
                            // The tally fades in over 500 after a 500 delay. The right banner is
                            // then set to frame 4 - iWinningPrize, the banner of the won jackpot
                            // in reversed order.
                            sprite_JackpotFinalTally.QueueFade(dTime + 500f, 0f, 1f, 500f);
                            (_mediaController_ABJackpot as HydraActionBankJackpotMediaController).HidePickemAssets(dTime);

                            // Show the right info banner right
                            infoText_BaseRight.SetToFrame(4 - iWinningPrize, false);

                            // show all base game assets
                            ShowAllBaseGameAssets();

                            // reset the symbol masking
                            DisableActionBankSymbolSpecialClipRect();

                            // activate the main game's reel set also
                            ToggleReelSet(0, true);

                            _iBaseBonusSubstate = 4;
                            // The winner tally stays up for 4000.
                            sprite_GameTimer.QueueDummyAction(dTime, 4000.0f);
                            break;
                        }
                    case 4:
                        {
                            // Step 4 removes both covers and fades the tally over 500. Each
                            // outro's stop time comes from its own comp's animation length.
                            sprite_TRN_AB_Intro.QueueFade(dTime, 1, 0, 0);
                            sprite_TRN_AB_Intro.QueueStopAnimation(dTime);
                            sprite_TRN_AB_IntroParticle.QueueStopAnimation(dTime);

                            sprite_TRN_JP_WinnerTally_Intro.QueueFade(dTime, 1, 0, 0);
                            sprite_TRN_JP_WinnerTally_Intro.QueueStopAnimation(dTime);

                            sprite_TRN_AB_Outro.QueueFade(dTime, 0, 1, 0);
                            sprite_TRN_AB_Outro.QueueStartAnimation(dTime);
                            sprite_TRN_JP_WinnerTally_Outro.QueueFade(dTime, 0f, 1f);
                            sprite_TRN_JP_WinnerTally_Outro.QueueStartAnimation(dTime);
                            float overlayAnimationDuration;
                            overlayAnimationDuration = sprite_TRN_AB_Outro.GetAEComp().GetAnimationDuration();
                            sprite_TRN_AB_Outro.QueueStopAnimation(dTime + overlayAnimationDuration);
                            sprite_TRN_AB_Outro.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            sprite_TRN_AB_IntroParticle.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            overlayAnimationDuration = sprite_TRN_JP_WinnerTally_Outro.GetAEComp().GetAnimationDuration();
                            sprite_TRN_JP_WinnerTally_Outro.QueueStopAnimation(dTime + overlayAnimationDuration);
                            sprite_TRN_JP_WinnerTally_Outro.QueueFade(dTime + overlayAnimationDuration, 1, 0, 0);
                            sprite_JackpotFinalTally.QueueFade(dTime, 1, 0, 500f);

                            _iBaseBonusSubstate = 5;
                            sprite_GameTimer.QueueDummyAction(dTime, 500f);
                            break;
                        }
                    case 5:
                        {
                            // feed the appropriate prize win information to the reelset
                            HydraReelSet reelSet = GetReelSet(0);
                            WinningLineInfo winningLine = new WinningLineInfo();
                            winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                            winningLine.paylineIndex = -1;   // no paylines are involved

                            // we need to know which prize is selected. The way it's being handled in PhantomPickemPrizeList is inconsistent.
                            int iWinningPrize = (_mediaController_ABJackpot as HydraActionBankJackpotMediaController).iWinningPrize;
                            // Computed from iWinningPrize the same way as in step 3, so the amount
                            // paid matches the tally shown.
                            long jackpotPrize = GetJackpotPrizeValueFromMathModel(iWinningPrize) * m_iBetPerLine;
                            winningLine.creditsWon = jackpotPrize;
                            winningLine.text = GetActionBankFeaturesPaidText(winningLine.creditsWon);
                            // The line is attached to the base action bank symbols that triggered
                            // the feature.
                            SetTriggerSymbolsOnPayline(0, winningLine, GetActionBankBonusSymbolId());
                            reelSet.AddWinningLine(winningLine);

                            // check payout - it will do a counting effect
                            CheckPayoutStatus();
                            break;
                        }
                }
            }
        }

        /// <summary>
        /// Regular free spins run with no music, counter or stinger samples.
        /// </summary>
        protected virtual void SetFreeSpinsSamples()
        {
            pSlotCelebrationManager.SetFreeSpinsMusic(null);
            pSlotCelebrationManager.SetFreeSpinsCounter(null);
            pSlotCelebrationManager.SetFreeSpinStinger(null);
        }

        /// <summary>
        /// Action bank sessions use their own loop, credit-sync counter and credit-stop stinger.
        /// InitABFSPayout later replaces the stinger at each multiplier step.
        /// </summary>
        protected virtual void SetActionBankFreeSpinsSamples()
        {
            pSlotCelebrationManager.SetFreeSpinsMusic(assetMap_ActionBank.sample_ABTB7_AB_Loop);
            pSlotCelebrationManager.SetFreeSpinsCounter(assetMap_ActionBank.sample_ABTB7_AB_Credit_Sync);
            pSlotCelebrationManager.SetFreeSpinStinger(assetMap_ActionBank.sample_ABTB7_AB_Credit_Stop);
        }

        #endregion

        /// <summary>
        /// Turns a reel set's activity and visibility on or off together. The line-info broadcast
        /// follows as well, except on reel set 2, whose broadcast stays as InitABFSReelSet left it.
        /// </summary>
        protected void ToggleReelSet(int iReelSetId, bool bIsEnabled)
        {
            pListReelSets.At(iReelSetId).SetIsActive(bIsEnabled);
            pListReelSets.At(iReelSetId).SetIsVisible(bIsEnabled);
            // The AB Free Spin Reelset Information is not handled here
            if (iReelSetId != 2)
            {
                pListReelSets.At(iReelSetId).SetDoBroadcastLineInfo(bIsEnabled);
            }
        }

        /// <summary>
        /// Free-spin set 1 while in free spins, base set 0 otherwise. Action bank set 2 is never
        /// returned.
        /// </summary>
        protected int GetAppropriateReelSetId()
        {
            return IsDoingFreeSpins ? 1 : 0;
        }

        /// <summary>
        /// True only during free spins whose current bonus ID is the action bank start ID.
        /// </summary>
        protected bool IsDoingABFreeSpins()
        {
            return (IsDoingFreeSpins && GetCurrentBonusID() == HydraActionBankEnum.BonusIDs.BONUS_ID_FS_START_AB);
        }

        /// <summary>
        /// Formats the credits as pennies after Feature Pays. The formatter's third flag is
        /// m_iBetPerLine &gt;= 100.
        /// </summary>
        protected virtual string GetActionBankFeaturesPaidText(long lCredits)
        {
            return "Feature Pays " + HydraUtil.GetFormattedNumberStringFromPennies(lCredits,
                true, (m_iBetPerLine >= 100), false, 1, true);
        }

        /// <summary>
        /// Turns a feature win into a line the reel set can cycle. Every iSymbolId found on the
        /// reel set becomes a symbol of interest and a payline symbol, and winningSymbolCount is
        /// set to how many were found. Reels without the symbol add nothing.
        /// </summary>
        protected void SetTriggerSymbolsOnPayline(int iReelSetId, WinningLineInfo winningLine, int iSymbolId)
        {
            PhantomArrayList<HydraSymbol> symbolsOfInterest = new PhantomArrayList<HydraSymbol>();
            List<HydraSymbol> triggerSymbols = GetSymbolsOnReelSet(iReelSetId, iSymbolId);

            winningLine.AddWinningSymbol(iSymbolId);
            // Paybox color for feature lines.
            winningLine.payboxColor = new PhantomColor(0.98f, 0f, 0.482f, 1f);
            for (int i = 0; i < triggerSymbols.Count; i++)
            {
                // Set these as winning positions so the lines can be cycled.
                HydraSymbol temp = triggerSymbols[i];
                winningLine.AddSymbolOfInterest(temp.SymbolPosition.reel, temp.SymbolPosition.row);

                // Add these symbols to the list of symbol for the action bank feature
                symbolsOfInterest.Add(temp);
            }

            // Set the symbols in the payline to the appropriate symbols to allow for payct to update while cycling
            winningLine.SetSymbolsInPayline(symbolsOfInterest);
            winningLine.winningSymbolCount = symbolsOfInterest.Size();
        }

        // Use only when necessary This doesn't consider scatter
        private List<HydraSymbol> GetSymbolsOnReelSet(int iReelSetId, int iSymbolId)
        {
            // Collects at most one matching symbol per reel. Reel set 2 looks only at row 2; other
            // sets take the row that GetSymbolRowOnReel reports, where -1 means none.
            List<HydraSymbol> symbols = new List<HydraSymbol>();
            HydraReelSet reelSet = GetReelSet(iReelSetId);
            for (int i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                HydraSymbol temp;

                if (iReelSetId == 2)
                {
                    // One reel set, just check the center rows
                    temp = reelSet.GetHydraSymbolImage(i, 2);
                    if (temp.GetIndex() == iSymbolId)
                    {
                        symbols.Add(temp);
                    }
                }
                else
                {
                    int symbolRowId = reelSet.GetReel(i).GetSymbolRowOnReel(iSymbolId);
                    if (symbolRowId != -1) // -1 if it doesn't exist
                    {
                        temp = reelSet.GetHydraSymbolImage(i, symbolRowId);
                        symbols.Add(temp);
                    }
                }
            }
            return symbols;
        }

        /// <summary>
        /// Looks only at reel 2 of the base set and returns (-1, -1) when the action bank symbol is
        /// not there, so callers test row against -1.
        /// </summary>
        protected SlotSymbolPosition GetActionBankSymbolPositionOnBaseReelSet()
        {
            SlotSymbolPosition temp = new SlotSymbolPosition(-1, -1);
            int rowOnReel = GetReelSet(0).GetReel(2).GetSymbolRowOnReel(GetActionBankBonusSymbolId());
            if (rowOnReel != -1)
            {
                temp.reel = 2;
                temp.row = rowOnReel;
            }
            return temp;
        }

        /// <summary>
        /// True only when free-game symbols are on reels 1, 2 and 3 of the base set; reels 0 and 4
        /// are not checked.
        /// </summary>
        protected bool WillTriggerFreeGamesThisSpin()
        {
            if (GetReelSet(0).GetReel(1).GetSymbolRowOnReel(GetFreeGamesBonusSymbolId()) == -1
                || GetReelSet(0).GetReel(2).GetSymbolRowOnReel(GetFreeGamesBonusSymbolId()) == -1
                || GetReelSet(0).GetReel(3).GetSymbolRowOnReel(GetFreeGamesBonusSymbolId()) == -1)
            {
                return false;
            }

            return true;
        }

        /// <summary>
        /// Adds free-spin rigging that lands free-game symbols on all five reels, the three cycling
        /// cheats and four one-shot cheats, then writes the current labels.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            HydraReelSet reelSet = GetReelSet(0);

            // Two riggings of five reels each, both aimed at the free-game symbol.
            int[][][] activeReelStops = HydraUtil.CreateActiveReelStops(2, 5);

            for (int i = 0; i < 5; i++)
            {
                activeReelStops[0][i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GetFreeGamesBonusSymbolId());
                // Secondary rigging
                activeReelStops[1][i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GetFreeGamesBonusSymbolId());
            }

            pCheatWindow.ActivateFreeSpinCheat(activeReelStops);
            pCheatWindow.AddCustomCheat("Pick One: Inactive", new HydraPhantomButton.HandleButtonEvent(CheatPickOneFeature), false);
            _iCheatPickOneButtonId = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Jackpot: Inactive", new HydraPhantomButton.HandleButtonEvent(CheatJackpotPrize), false);
            _iCheatJackpotPrizeButtonId = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("PreCog: Inactive", new HydraPhantomButton.HandleButtonEvent(CheatPreCogAnimation), false);
            _iCheatPreCogButtonId = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.AddCustomCheat("Find Action Bank", new HydraPhantomButton.HandleButtonEvent(CheatFindActionBankBonus), true);
            pCheatWindow.AddCustomCheat("Find Double", new HydraPhantomButton.HandleButtonEvent(CheatFindOnTheDouble), true);
            pCheatWindow.AddCustomCheat("Kill FS", new HydraPhantomButton.HandleButtonEvent(CheatKillFS), true);
            pCheatWindow.AddCustomCheat("Kill Bankroll", new HydraPhantomButton.HandleButtonEvent(CheatKillBankRoll), false);

            CheatRefreshButtons();
        }

        /// <summary>
        /// Cycles through -1, 0, 1, 2, 3 and back to -1, passing each value to the math-model hook.
        /// </summary>
        private void CheatPickOneFeature(ButtonEvent buttonEvent)
        {
            _iCheatActionBankFeatureIdx++;

            if (_iCheatActionBankFeatureIdx >= 4)
            {
                _iCheatActionBankFeatureIdx = -1;
            }
            SetCheatActionBankFeatureToMathModel(_iCheatActionBankFeatureIdx);
            CheatRefreshButtons();
        }

        /// <summary>
        /// Cycles from -1 through 4 and back to -1.
        /// </summary>
        private void CheatJackpotPrize(ButtonEvent buttonEvent)
        {
            _iCheatJackpotPrizeType++;

            if (_iCheatJackpotPrizeType >= 5)
            {
                _iCheatJackpotPrizeType = -1;
            }
            SetCheatJackpotPrizeTypeToMathModel(_iCheatJackpotPrizeType);
            CheatRefreshButtons();
        }

        /// <summary>
        /// Cycles -1, 0, 1. Only ShouldDoPreCogThisSpin reads it: 1 forces the precog and 0
        /// prevents it.
        /// </summary>
        private void CheatPreCogAnimation(ButtonEvent buttonEvent)
        {
            _iCheatPreCogMode++;

            if (_iCheatPreCogMode >= 2)
            {
                _iCheatPreCogMode = -1;
            }

            CheatRefreshButtons();
        }

        /// <summary>
        /// Rigs each of the five reels of the active set to a random stop that lands the action
        /// bank symbol, moves the reel there and arms the cheat.
        /// </summary>
        private void CheatFindActionBankBonus(ButtonEvent buttonEvent)
        {
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetId());

            int i;
            int[][] iReelStops = new int[5][];

            for (i = 0; i < 5; i++)
            {
                iReelStops[i] = new int[1];
                iReelStops[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GetActionBankBonusSymbolId());
                reelSet.GetReel(i).SetReelPosition(iReelStops[i][0]);
            }

            reelSet.CheatAllReels(iReelStops);
            reelSet.SetReelsToCheat();
        }

        /// <summary>
        /// Same rigging as CheatFindActionBankBonus, for the on-the-double symbol.
        /// </summary>
        private void CheatFindOnTheDouble(ButtonEvent buttonEvent)
        {
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetId());

            int i;
            int[][] iReelStops = new int[5][];

            for (i = 0; i < 5; i++)
            {
                iReelStops[i] = new int[1];
                iReelStops[i][0] = reelSet.GetReel(i).GetRandomReelStopForDesiredLandingSymbol(GetOnTheDoubleSymbolId());
                reelSet.GetReel(i).SetReelPosition(iReelStops[i][0]);
            }

            reelSet.CheatAllReels(iReelStops);
            reelSet.SetReelsToCheat();
        }

        /// <summary>
        /// During free spins, cuts the remaining count to 1 and refreshes the display that matches
        /// the kind of session.
        /// </summary>
        private void CheatKillFS(ButtonEvent buttonEvent)
        {
            if (IsDoingFreeSpins)
            {
                SetNumberOfFreeSpins(1);

                if (!IsDoingABFreeSpins())
                {
                    ShowFreeSpinsReel3Anticipation();
                }
                else
                {
                    sprite_ABFS_RemainSpinsText.SetText(m_iNumberOfFreeSpins.ToString());
                }

            }
        }

        private void CheatKillBankRoll(ButtonEvent buttonEvent)
        {
            // Sets the credits to the largest total bet.
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        /// <summary>
        /// Labels follow each cheat value: -1 shows Inactive, any other value shows the array entry
        /// at that index. Example: _iCheatJackpotPrizeType 2 shows Jackpot: Major.
        /// </summary>
        private void CheatRefreshButtons()
        {
            if (_iCheatActionBankFeatureIdx == -1)
            {
                pCheatWindow.SetCheatText(_iCheatPickOneButtonId, "Pick One: Inactive");
                pCheatWindow.SetCheatTextColor(_iCheatPickOneButtonId, false);
            }
            else
            {
                /// Add new features as they are added
                string[] cheatArray = { "jackpot", "free games", "hotzone", "credits" };
                pCheatWindow.SetCheatText(_iCheatPickOneButtonId, "Pick One: " + cheatArray[_iCheatActionBankFeatureIdx]);
                pCheatWindow.SetCheatTextColor(_iCheatPickOneButtonId, true);
            }

            if (_iCheatJackpotPrizeType == -1)
            {
                pCheatWindow.SetCheatText(_iCheatJackpotPrizeButtonId, "Jackpot: Inactive");
                pCheatWindow.SetCheatTextColor(_iCheatJackpotPrizeButtonId, false);
            }
            else
            {
                /// Add new features as they are added
                string[] cheatArray = { "Mega", "Maxi", "Major", "Minor", "Mini" };
                pCheatWindow.SetCheatText(_iCheatJackpotPrizeButtonId, "Jackpot: " + cheatArray[_iCheatJackpotPrizeType]);
                pCheatWindow.SetCheatTextColor(_iCheatJackpotPrizeButtonId, true);
            }

            if (_iCheatPreCogMode == -1)
            {
                pCheatWindow.SetCheatText(_iCheatPreCogButtonId, "PreCog: Inactive");
                pCheatWindow.SetCheatTextColor(_iCheatPreCogButtonId, false);
            }
            else
            {
                string[] cheatArray = { "false", "true" };

                pCheatWindow.SetCheatText(_iCheatPreCogButtonId, "PreCog: " + cheatArray[_iCheatPreCogMode]);
                pCheatWindow.SetCheatTextColor(_iCheatPreCogButtonId, true);
            }
        }

        /// <summary>
        /// Builds reel set 2's symbols, all sized to rect 17: slot 0 with an empty tile map, the
        /// mini action bank symbol with the 3R trigger comp and its particle, and the blank with
        /// its tile map. Then builds the reel set with no paylines.
        /// </summary>
        private void InitActionBankFeatureReels()
        {
            PhantomRect symbolRect = assetMap_ActionBank.Coords.GetRect(17);
            symbols_ActionBank = new HydraSymbol[GetTotalSymbolCount()];

            HydraSymbol tempSymbol = new HydraSymbolUnclipped(0,
                new AnimatingTileMap(), symbolRect.w, symbolRect.h, false);
            symbols_ActionBank[0] = tempSymbol;

            tempSymbol = new HydraSymbolUnclipped(
                GetMiniGameActionBankSymbolId(), new AnimatingTileMap(),
                symbolRect.w, symbolRect.h, false);

            // The trigger particle is placed into layer 2 of the 3R trigger comp before that comp
            // is attached to the symbol.
            assetMap_ActionBank.aeComp_SYM_ABank_3R_Trigger.ReplaceLayerWithPhantomSprite(2,
                   PhantomSpriteFactory.CreateParticleSprite(assetMap_ActionBank.particle_SYM_ABank_3R_Trigger, point_ScreenCenter, 1, true, true), true);

            tempSymbol.SetAECompAsSymbolAnimation(assetMap_ActionBank.aeComp_SYM_ABank_3R_Trigger);
            symbols_ActionBank[GetMiniGameActionBankSymbolId()] = tempSymbol;

            tempSymbol = new HydraSymbolUnclipped(
                GetMiniGameBlankSymbolId(), assetMap_ActionBank.tileMap_AB_Blank,
                symbolRect.w, symbolRect.h, false);
            symbols_ActionBank[GetMiniGameBlankSymbolId()] = tempSymbol;

            // Init the reel set
            InitABFSReelSet(2, m_iBetPerLine, symbols_ActionBank, new int[0][], null, GetActionBankFeatureReelProbsFromMathModel());
        }

        /// <summary>
        /// Like InitReelSet, but for the action bank reels: only the landed callback is attached,
        /// animations stop while lines cycle, and line-info broadcast starts on.
        /// </summary>
        private void InitABFSReelSet(int iSetId, long lBetPerLine, HydraSymbol[] symbols, int[][] iPaylines, PhantomColor[] colors_Payline, int[][] iReelProbs)
        {
            int iReelId;
            int iNumReels = iReelProbs.Length;

            HydraActionBankReelSet actionReelSet = new HydraActionBankReelSet();
            actionReelSet.AttachHandleReelLandedEventDelegate(new HydraReelSet.DelegateHandleReelLandedEvent(HandleABFSReelLandedEvent));
            actionReelSet.SetReelSetID(iSetId);
            actionReelSet.AttachPaylineShapes(iPaylines);
            actionReelSet.AttachPaylineColors(colors_Payline);
            actionReelSet.SetBetPerLine(lBetPerLine);
            actionReelSet.SetPaylinesBetCount(this.m_iPaylinesBetCount);
            actionReelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            actionReelSet.iRenderLastReelID = 1;

            actionReelSet.AttachPaylineRenderer(new HydraPaylineRenderer());

            actionReelSet.SetIsActive(false);
            actionReelSet.SetIsVisible(false);
            actionReelSet.SetDoBroadcastLineInfo(true);

            for (iReelId = 0; iReelId < iNumReels; ++iReelId)
            {
                HydraSlotReel reel = new HydraSlotReel(
                    iReelId,
                    symbols,
                    iReelProbs[iReelId],
                    3,
                    GetRectForActionBankReel(iReelId),
                    true);

                reel.SetUseDirectSymbolSizeOption(true);
                actionReelSet.Add(reel);
            }

            actionReelSet.Init();

            pListReelSets.Add(actionReelSet);
        }

        /// <summary>
        /// Landed callback for reel set 2. Counts mini action bank symbols on row 2, ends a running
        /// anticipation, and starts anticipation when the count plus the reels still to land equals
        /// three.
        /// </summary>
        private void HandleABFSReelLandedEvent(int iReelSetId, int iReelId)
        {
            HydraReelSet reelSet = GetReelSet(iReelSetId);
            // Starts as the standard reel gap, 100 by default; anticipation raises it to 3000.
            float iDelayOverride = _fReelStopDuration;

            float dTime = PhantomUtil.PhantomGetTimeMS();

            // Anticipation handling
            HydraSymbol tempSymbol = reelSet.GetHydraSymbolImage(iReelId, 2);
            // Only row 2 counts, the same row GetSymbolsOnReelSet reads when the payout line is
            // built.
            if (tempSymbol.GetIndex() == GetMiniGameActionBankSymbolId())
            {
                _iABFSActinoBankSymbolCount++;
            }

            // The landing after the anticipating reel ends the anticipation: the anticipation
            // sound fades out over 500 and the loop volume goes back to 100.
            if (m_bDoingAnticipation)
            {
                m_bDoingAnticipation = false;

                if (assetMap_ActionBank.samples_ABTB7_AB_Ant[1].IsPlaying())
                {
                    sprite_GameTimer.QueueFadeOutSound(
                         dTime, 500f, assetMap_ActionBank.samples_ABTB7_AB_Ant[1]);
                }

                // Clears queued actions so a fade-in still waiting on the debounce cannot start it
                // again.
                sprite_ABFS_Reel_Anti.ClearActionsQueue();
                sprite_ABFS_Reel_Anti.QueueFade(
                    dTime, 1f, 0f);
                sprite_ABFS_Reel_Anti.QueueStopAnimation(dTime);
                assetMap_ActionBank.sample_ABTB7_AB_Loop.SetVolume(100f);
            }

            // Example with 3 reels: reel 0 showing the symbol gives 2 + 1 = 3. Reel 1 with count 2
            // gives 1 + 2 = 3 and starts anticipation with a 3000 stop gap for reel 2. Reel 2 with
            // count 3 gives 0 + 3 = 3. Any miss keeps the sum below three from then on.
            if ((reelSet.GetNumberOfReels() - 1 - iReelId + _iABFSActinoBankSymbolCount) == 3)
            {
                assetMap_ActionBank.samples_ABTB7_AB_Ant[iReelId].Play();
                if (_iABFSActinoBankSymbolCount == 2)
                {
                    // The loop is turned down to 1 while anticipating.
                    assetMap_ActionBank.sample_ABTB7_AB_Loop.SetVolume(1f);
                    m_bDoingAnticipation = true;
                    sprite_ABFS_Reel_Anti.QueueFade(
                         dTime + _fReelDebounceDuration, 0, 1, 0);
                    sprite_ABFS_Reel_Anti.QueueStartAnimation(dTime + _fReelDebounceDuration);
                    iDelayOverride = 3000f;
                }
            }
            else
            {
                // Reels that can no longer complete three play the plain reel-stop sample.
                assetMap_ActionBank.samples_ABTB7_AB_ReelStop[iReelId].Play();
            }


            // Stop next reel.
            if (iReelId < (reelSet.GetNumberOfReels() - 1))
            {
                reelSet.StopReel(iReelId + 1, iDelayOverride);
            }
        }

        /// <summary>
        /// Rects for the three reels of set 2; any other id gets an empty PhantomRect.
        /// </summary>
        private PhantomRect GetRectForActionBankReel(int iReelId)
        {
            PhantomRect rect = new PhantomRect();

            switch (iReelId)
            {
                case 0:
                    rect = assetMap_ActionBank.Coords.GetRect(14);
                    break;
                case 1:
                    rect = assetMap_ActionBank.Coords.GetRect(15);
                    break;
                case 2:
                    rect = assetMap_ActionBank.Coords.GetRect(16);
                    break;
            }

            return rect;
        }

        /// <summary>
        /// Counts free-game symbols only in an unbroken run from reel 1: the count must equal
        /// reelId - 1. So reel 1 counts when none have been counted, reel 2 when one has, and so
        /// on; a symbol on reel 0 or after a gap is ignored. Example: symbols on reels 1, 2 and 4
        /// give a count of 2.
        /// </summary>
        private float HandleFreeGamesBonusSymbolHit(int iReelSetId, int iReelId)
        {
            HydraReelSet reelSet = GetReelSet(iReelSetId);
            HydraSymbol hydraSymbol;
            int iRowId = 0;
            float fDelayOverride = -1f;

            // Scans visible rows from 1. After one match the count no longer equals reelId - 1, so
            // a reel adds at most one.
            for (iRowId = 1; iRowId <= reelSet.GetNumberOfVisibleRowsForReel(iReelId); iRowId++)
            {
                hydraSymbol = reelSet.GetHydraSymbolImage(iReelId, iRowId);
                if (hydraSymbol.GetIndex() == GetFreeGamesBonusSymbolId() && _iFreeGamesBonusSymbolCount == (iReelId - 1))
                {
                    // Update count of free games bonus symbol on reel set
                    _iFreeGamesBonusSymbolCount++;

                    fDelayOverride = ShowFreeGameBonusSymbolHitAnimation(iReelSetId, iReelId, iRowId);

                    // Play anticipation sound and animation for base game reel sets
                    if (_iFreeGamesBonusSymbolCount == 2 && !_bHasPreCogThisSpin)
                    {
                        // The second symbol starts the base anticipation, unless a precog runs
                        // this spin.
                        m_bDoingAnticipation = true;
                        fDelayOverride += ShowBaseGameReelAnticipation(iReelSetId, iReelId);
                    }
                }
            }

            return fDelayOverride;
        }

        /// <summary>
        /// Shows the on-the-double hit on the first matching row, sets the on-the-double flag and
        /// returns the hook's end-of-spin delay; returns -1 when no row matches.
        /// </summary>
        private float HandleOnTheDoubleSymbolHit(int iReelSetId, int iReelId)
        {
            HydraReelSet reelSet = GetReelSet(iReelSetId);

            float fDelayEndOfSpin = -1f;
            int iRowId;

            iRowId = reelSet.GetSymbolRowOnReel(iReelId, GetOnTheDoubleSymbolId());
            if (iRowId != -1)
            {
                fDelayEndOfSpin = ShowOnTheDoubleSymbolHitAnimation(iReelSetId, iReelId, iRowId);

                _bOnTheDoubleSymbolOnReel = true;
            }

            return fDelayEndOfSpin;
        }

        /// <summary>
        /// After the debounce, plays the action bank hit and hides the symbol underneath until the
        /// hit particle's estimated duration has passed. Also flags the pick-one for this spin and
        /// returns particle duration plus debounce as the end-of-spin delay. Example: a 1200
        /// particle returns 1550 with the default 350 debounce.
        /// </summary>
        private float HandleActionBankSymbolHit(int iReelSetId, int iReelId)
        {
            HydraReelSet reelSet = GetReelSet(iReelSetId);

            float fDelayEndOfSpin = -1f;

            int iRowId = reelSet.GetSymbolRowOnReel(iReelId, GetActionBankBonusSymbolId());

            if (iRowId != -1)
            {
                float startTime = PhantomUtil.PhantomGetTimeMS();
                HydraSymbol tempSymbol = reelSet.GetHydraSymbolImage(iReelId, iRowId);

                GetActionBankSymbolHitSample().Play();

                startTime += _fReelDebounceDuration;
                fDelayEndOfSpin = assetMap_ActionBank.particle_SYM_ABank_Hit.GetEstimatedDuration();

                sprite_ActionBankSymbolHit.SetMidPosition(
                    reelSet.GetSymbolMidPosition(iReelId, iRowId));
                sprite_ActionBankSymbolHit.QueueFade(startTime, 0, 1);
                sprite_ActionBankSymbolHit.QueueStartAnimation(startTime);
                // The symbol is hidden instantly when the hit starts, then faded back in once the
                // particle's estimated duration has passed.
                tempSymbol.pSprite_Controller.QueueFade(startTime, 1f, 0f, 0);  // mask systems reset the symbol back
                tempSymbol.pSprite_Controller.QueueFade(startTime + fDelayEndOfSpin, 0f, 1f, 1f);   // replenish symbol

                fDelayEndOfSpin += _fReelDebounceDuration;   // delay for TRN_AB_

                _bActionBankSymbolOnReel = true;
            }

            return fDelayEndOfSpin;
        }
        #endregion
        #region Add to bonus i.e. Queue

        /// <summary>
        /// Queues a plain transition round with the given bonus ID; used for both the regular and
        /// the action bank intro.
        /// </summary>
        private void AddFSTransInToQueue(PhantomArrayList<BonusInformation> bonusInformations, int iBonusId)
        {
            // Add FS start transition Information
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = iBonusId;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        /// <summary>
        /// Queues a free-spin round with its spin count, payline info and triggered text, and
        /// records its ID in _iLastFreeSpinsId. Both the regular trigger and the action bank
        /// session go through here.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> bonusInformations,
                                          int iBonusId, int iNumFreeSpins)
        {
            // Add Freespins bonus followed by action bank feature
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = true;
            addInformation.bNeedToShowTriggeredText = true;
            addInformation.eTaskType = BonusRoundTasks.FREE_SPINS;
            addInformation.iUniqueID = iBonusId;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;
            addInformation.m_bUsePayoutTaskQueue = true;
            addInformation.iFreeSpinCount = iNumFreeSpins;
            addInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(addInformation, bonusInformations);

            _iLastFreeSpinsId = iBonusId;
        }

        /// <summary>
        /// Queues an outro round with the given ID, with the payout task queue turned off.
        /// </summary>
        private void AddFSTransOutToQueue(PhantomArrayList<BonusInformation> bonusInformations, int iBonusId)
        {
            // Add FS start transition Information
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = iBonusId;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;
            addInformation.m_bUsePayoutTaskQueue = false;
            addInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        /// <summary>
        /// The pick-one round; AddPrePayBonusRoundsToQueue draws its prize list just before queuing
        /// it.
        /// </summary>
        private void AddPickOneBonusToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_PICKONE;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        private void AddABFSPayoutToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_AB;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        private void AddFSDoubleBonusToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_OTD;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        private void AddHotZoneBonusToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_HZ;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        private void AddPickemJackpotBonusToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_PAY_FEATURE_JACKPOT;
            addInformation.fTimeToShowTriggered = 0f;
            addInformation.fTimeToTransitionOutOf = 0f;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        /// <summary>
        /// The five-of-a-kind and big-win checks are queued on every spin where they apply, and
        /// their Init methods decide whether anything plays. Both use 10 for the show and
        /// transition times.
        /// </summary>
        private void AddFiveOfAKindBonusEvaluationToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            // Add five of a kind evaluation
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_5_OAK;
            addInformation.fTimeToShowTriggered = 10f;
            addInformation.fTimeToTransitionOutOf = 10f;
            addInformation.m_bUsePayoutTaskQueue = false;
            addInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            AddBonusToQueue(addInformation, bonusInformations);
        }

        private void AddBigWinBonusEvaluationToQueue(PhantomArrayList<BonusInformation> bonusInformations)
        {
            // Add big win evaluation
            BonusInformation addInformation = new BonusInformation();
            addInformation.bHideHUDItems = false;
            addInformation.bNeedsToShowPaylineInfo = false;
            addInformation.bNeedToShowTriggeredText = false;
            addInformation.eTaskType = BonusRoundTasks.BONUS;
            addInformation.iUniqueID = HydraActionBankEnum.BonusIDs.BONUS_ID_BIG_WIN;
            addInformation.fTimeToShowTriggered = 10f;
            addInformation.fTimeToTransitionOutOf = 10f;
            addInformation.m_bUsePayoutTaskQueue = false;
            addInformation.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            AddBonusToQueue(addInformation, bonusInformations);
        }

        /// <summary>
        /// Third entry of the free-game symbol's pay array times the total bet. Example: an entry
        /// of 5 at a total bet of 300 pays 1500.
        /// </summary>
        private long GetScatterBonusPay()
        {
            return mathModel.GetHydraSymbolPays(GetFreeGamesBonusSymbolId())[2] * GetTotalBetAmount(true);
        }

        /// <summary>
        /// Hands the total bet, the bet per line and the drawn prize list to the pick-one
        /// controller, then resets the session.
        /// </summary>
        private void InitPickOneBonus()
        {
            (_mediaController_PickOne as HydraActionBankPickOneMediaController).SetSessionInfo(GetTotalBetAmount(true),
                                                                                    m_iBetPerLine,
                                                                                    _prizes_CurrentPickOne);
            _pickemBonus_PickOne.ResetState();


        }

        /// <summary>
        /// Runs the pick session until it finishes. Only the credits prize (3) pays here, as a line
        /// on the base action bank symbols with the controller's winning amount. The other prizes
        /// continue in their queued rounds, which fade out the pick-one screen themselves.
        /// </summary>
        private void UpdatePickOneBonus()
        {
            _pickemBonus_PickOne.UpdateBonus();

            if (_pickemBonus_PickOne.IsFinished())
            {
                // in this iteration, we just need to deal with the nofeature scenario. The others are handled elsewhere.
                if (_iCurrentABFeature == 3)
                    {

                        HydraReelSet reelSet = GetReelSet(0);
                        WinningLineInfo winningLine = new WinningLineInfo();
                        winningLine.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
                        winningLine.paylineIndex = -1;   // no paylines are involved
                        winningLine.creditsWon = (_mediaController_PickOne as HydraActionBankPickOneMediaController).lWinningAmount;
                        winningLine.text = GetActionBankFeaturesPaidText(winningLine.creditsWon);
                        SetTriggerSymbolsOnPayline(0, winningLine, GetActionBankBonusSymbolId());
                        reelSet.AddWinningLine(winningLine);

                        (_mediaController_PickOne as HydraActionBankPickOneMediaController).FadeOutPickOneScreen(FIRST_REEL_STOP_DURATION);
                        sprite_ActionBankSymbolHit.QueueFade(PhantomUtil.PhantomGetTimeMS(), 1, 0, 0);

                        DisableActionBankSymbolSpecialClipRect();
                    }


                // Every outcome ends the pick-one round once the session has finished.
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Substate 0 runs InitFiveOfAKindBonus when any dummy payline has five or more symbols.
        /// Substate 1 makes the update end the round at once.
        /// </summary>
        private void InitFiveOfAKindEvaluationBonus()
        {
            if (HasFiveOfAKind())
            {
                _iBaseBonusSubstate = 0;
                InitFiveOfAKindBonus();
            }
            else
            {
                _iBaseBonusSubstate = 1;
            }
        }

        private void UpdateFiveOfAKindEvaluationBonus()
        {
            if (_iBaseBonusSubstate == 1)
            {
                CheckPayoutStatus();
            }
            else
            {
                UpdateFiveOfAKindBonus();
            }
        }

        /// <summary>
        /// A big win needs the dummy win plus the total win to reach 25 times the total bet.
        /// Example: at a total bet of 300, a combined 7500 qualifies.
        /// </summary>
        private void InitBigWinEvaluationBonus()
        {
            long iDummyWin = GetDummyTotalWinAmount() + GetTotalWinAmount();
            float winNormed = iDummyWin / GetTotalBetAmount(true);
            if (winNormed >= 25f)
            {
                _iBaseBonusSubstate = 0;
                InitBigWinBonus();
            }
            else
            {
                _iBaseBonusSubstate = 1;
            }
        }

        private void UpdateBigWinEvaluationBonus()
        {
            if (_iBaseBonusSubstate == 1)
            {
                CheckPayoutStatus();
            }
            else
            {
                UpdateBigWinBonus();
            }
        }

        /// <summary>
        /// Fades the six action bank session sprites together; shows them at the intro and hides
        /// them at the outro.
        /// </summary>
        private void FadeABFreeSpinsAssets(float fTime, float fFadeFrom, float fFadeTo, float fDuration)
        {
            sprite_ABFS_JP_Frm.QueueFade(fTime, fFadeFrom, fFadeTo, fDuration);
            sprite_ABFS_Reels.QueueFade(fTime, fFadeFrom, fFadeTo, fDuration);
            sprite_ABFS_PayBar.QueueFade(fTime, fFadeFrom, fFadeTo, fDuration);
            sprite_ABFS_Winstack.QueueFade(fTime, fFadeFrom, fFadeTo, fDuration);
            sprite_ABFS_RemainSpinsText.QueueFade(fTime, fFadeFrom, fFadeTo, fDuration);
            sprite_ABFS_TallyText.QueueFade(fTime, fFadeFrom, fFadeTo, fDuration);
        }

        /// <summary>
        /// True when any dummy payline on the active set has more than four winning symbols; an
        /// empty list returns false.
        /// </summary>
        private bool HasFiveOfAKind()
        {
            HydraReelSet reelSet = GetReelSet(GetAppropriateReelSetId());

            // Calculate whether any paylines will appear and with how many symbols
            PhantomArrayList<WinningLineInfo> dummyPaylines = reelSet.GetDummyPaylines(this.GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            WinningLineInfo currentPaylineInfo;
            int iPaylineIndex = 0;

            if (dummyPaylines.Size() > 0)
            {
                for (iPaylineIndex = 0; iPaylineIndex < dummyPaylines.Size(); ++iPaylineIndex)
                {

                    currentPaylineInfo = dummyPaylines.At(iPaylineIndex);
                    if (currentPaylineInfo.winningSymbolCount > 4)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// With no cheat set, UnityEngine.Random.Range(0, 2) returns 0 or 1 because its int maximum
        /// is exclusive, so the precog plays on about half of the eligible spins. The cheat forces
        /// it on with 1 and off with 0.
        /// </summary>
        private bool ShouldDoPreCogThisSpin()
        {
            // Default should be that this would be set to -1 to randomize each time
            if (_iCheatPreCogMode == -1)
            {
                // Allow the precog half of the time
                return (UnityEngine.Random.Range(0, 2) >= 1);
            }
            else
            {
                return (_iCheatPreCogMode == 1) ? true : false;
            }
        }

        // clears the symbol clipping a masking area after the action bank symbol is dead
        private void DisableActionBankSymbolSpecialClipRect()
        {
            // Looks only at base reel 2, the same reel GetActionBankSymbolPositionOnBaseReelSet
            // checks, and marks the symbol dirty so the clip change redraws. Does nothing when the
            // symbol is not there.
            HydraReelSet reelSet = GetReelSet(0);
            int actionBankIndex = reelSet.GetSymbolRowOnReel(2, GetActionBankBonusSymbolId());
            if (actionBankIndex != -1)
            {
                HydraSymbol temp = reelSet.GetHydraSymbolImage(2, actionBankIndex);
                (temp as HydraActionBankSymbol).SetUseSpecialClipRect(false);
                temp.SetSymbolAsDirty();
            }
        }

        #endregion
    }
}

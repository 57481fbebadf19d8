/*
 * Runs a five-reel slot game with six reel sets. During the Init phases it builds symbols, reel
 * sets, sprites, celebration tables and bonus objects, then it responds to spin, reel-landing,
 * bounce and payout callbacks. In the base game, symbol 13 in row 5 of reel 2 can start an
 * equalizer or bad-wilds wild feature, and bonus symbols on reels 1 to 3 start a wheel. The wheel
 * prize leads to credits, a pickem, or one of two free-game modes: four black-or-white reel sets
 * switched on fixed spin numbers, or a boom box set whose multiplier and spin total grow.
 * ResetSpinBasedVariables and SetupPostSpinVariables run at every spin and advance shared state
 * such as _iCurrentReelSet and the per-spin feature flags, which the bonus-queue, update and
 * render methods then read. The cheat section at the end forces reel positions and wheel, pickem
 * and wild outcomes through the math model.
 */
using System;


using System.Collections.Generic;


using UnityEngine;

using Unity.IL2CPP.CompilerServices;



namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite

{
    /// <summary>
    /// Tells IL2CPP not to emit null, array-bounds or divide-by-zero checks for this class, so
    /// every reference and index used here must already be valid when the code runs.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]

    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]

    [Il2CppSetOption(Option.DivideByZeroChecks, false)]

    public class MichaelJacksonIconBlackOrWhiteSlotGame : HydraReelSlotGame

    {

        /// <summary>
        /// Asset map built in InitAssetBundles from the game bundle. It supplies all coordinates,
        /// sprites, comps, samples and the math loader, so every later Init step depends on it.
        /// OnDelayedCleanup clears it.
        /// </summary>
        MichaelJacksonIconBlackOrWhiteAssetMap _assetMap_Game;



        

        /// <summary>
        /// Symbols indexed as [reel set ID][symbol ID], filled by InitSymbolLists and passed to
        /// InitReelSet. Reel set IDs double as indexes into pListReelSets.
        /// </summary>
        HydraSymbol[][]           _symbols_Game;

        

        

        /// <summary>
        /// Normal-height rectangles of the five base reels, one per reel position. InitReelSet
        /// pairs each with the tall rect at the same index.
        /// </summary>
        List <PhantomRect> _rects_Reels;

        /// <summary>
        /// Tall counterparts of the base reel rects, used when SetUseTallReelRect(true) is applied
        /// by ExtendReelSet or the tall-reel cheat.
        /// </summary>
        List <PhantomRect> _rects_ReelsExt;

        /// <summary>
        /// Hit areas for dragging reels in cheat mode, reel 0 to 4. InitCoords also builds both
        /// dimming rectangles from these corners.
        /// </summary>
        List <PhantomRect> _rects_CheatReels;



        /// <summary>
        /// Screen centre returned by GetScreenCenter. It is set at the top of InitPhantomSprites
        /// before any sprite is placed there.
        /// </summary>
        PhantomPoint _point_CenterScreen;

        /// <summary>
        /// First prize of the wheel's prize list for the current spin. Its type selects the
        /// follow-up bonus, and its value feeds SetWheelWinAmount.
        /// </summary>
        PhantomPickemPrize                                              _prize_WheelPrize;



        /// <summary>
        /// Sprite used only for its action queue, to schedule sound plays and fades at given times.
        /// It must be updated each frame for queued sounds to fire.
        /// </summary>
        PhantomSprite                                                   _sprite_SoundHandler;

        /// <summary>
        /// Sprite whose queue holds a single 4000 ms dummy action. When that action completes,
        /// UpdateGameObjects fades the base music down.
        /// </summary>
        PhantomSprite                                                   _sprite_AmbientMusicTimer;



        /// <summary>
        /// True while the idle-music countdown is pending. UpdateGameObjects clears it after
        /// fading, so the fade runs once per countdown.
        /// </summary>
        bool                                                            _bDummyActionQueued;



        

        /// <summary>
        /// ID of the reel set now in play, also its index in pListReelSets. Only
        /// InitPreAssetVariables and SwitchReelSets assign it. Update, render, payout and bonus
        /// logic all branch on it.
        /// </summary>
        int                                                              _iCurrentReelSet;



        //Game Object for base Reel : doing this to have the same structure as landscape

        PhantomSprite                                                   _sprite_BaseReelFrame;

        /// <summary>
        /// Meter graphic. Its layer 4 is disabled while the base set is extended and enabled again
        /// by ResetReelSet.
        /// </summary>
        PhantomSprite                                                   _sprite_BaseMeter;

        /// <summary>
        /// Logo comp that loops in the base game through a start action followed by a dummy-action
        /// pause, re-queued in UpdateGameObjects.
        /// </summary>
        PhantomSprite                                                   _sprite_BaseLogo;

        /// <summary>
        /// Tall-layout frame, faded in by ExtendReelSet and out by ResetReelSet.
        /// </summary>
        PhantomSprite                                                   _sprite_BaseReelFrame_Ext;

        /// <summary>
        /// Colored-box backdrop sprite. Bonuses receive their own clones so each can fade a private
        /// copy.
        /// </summary>
        PhantomSprite                                                   _sprite_blackBKG;

        /// <summary>
        /// Normal base background comp. Its ambient particle sits in layer 4 and it animates only
        /// while shown.
        /// </summary>
        PhantomSprite                                                   _sprite_BaseBKG;

        /// <summary>
        /// Extended background shown during the equalizer layout. It starts stopped and at fade
        /// level 0.
        /// </summary>
        PhantomSprite                                                   _sprite_BaseBKG_Ext;

        //game object for base Reel over



        //GameMidBonus Stuff

        bool                                                            _bDoingMidSpinBonus;

        /// <summary>
        /// Bonus updated directly from UpdateGameObjects while _bDoingMidSpinBonus is set. In the
        /// shown code this is always the black-or-white wild placement bonus, started from
        /// ResetSpinBasedVariables during free spins.
        /// </summary>
        MichaelJacksonIconBlackOrWhiteBonus                             _currentBonus;



        /// <summary>
        /// Clip rectangle for symbol animations on the normal base layout. It is also the clip rect
        /// used for the bonus landing effects in RenderPreSymbolLayer.
        /// </summary>
        PhantomRect                                                     _rect_BaseSymbolAnimClipRect;

        /// <summary>
        /// Clip rect given to the payline renderer while the base set uses tall reels.
        /// </summary>
        PhantomRect                                                     _rect_BaseSymbolAnimClipRect_Ext;

        /// <summary>
        /// Clip rect given to the payline renderer when SwitchReelSets enters BLACK_OR_WHITE.
        /// </summary>
        PhantomRect                                                     _rect_BlackOrWhiteSymbolAnimClipRect;

        /// <summary>
        /// Clip rect given to the payline renderer when SwitchReelSets enters BOOM_BOX.
        /// </summary>
        PhantomRect                                                     _rect_BoomBoxSymbolAnimClipRect;



        /// <summary>
        /// Movie shown mid-spin before a wheel bonus. OkayToDoSkillStop refuses skill stops while
        /// its texture plays.
        /// </summary>
        PhantomSprite                                                   _sprite_PreCogMovie;

        /// <summary>
        /// Particle that accompanies the precog movie, started and faded at the same time.
        /// </summary>
        PhantomSprite                                                   _sprite_PreCogParticle;



        /// <summary>
        /// Set when the wheel lands on the jackpot stop. HandleShowWinningLine starts a pulse from
        /// it, and EndPaylineCycling clears it.
        /// </summary>
        bool                                                            _bBlinkJackpotText;

        /// <summary>
        /// Guards the jackpot pulse so later winning lines do not restart it.
        /// </summary>
        bool                                                            _bIsJackpotPulsing;

        /// <summary>
        /// Credit multiplier taken from the first pickem prize. It is reset to 1 every spin so
        /// plain wheel credits are not scaled.
        /// </summary>
        long                                                            _iPickemMultiplier;

        /// <summary>
        /// Jackpot amount text drawn on the meter. SetBetPerLine rebuilds it whenever the bet
        /// changes.
        /// </summary>
        PhantomSprite                                                   _sprite_Jackpot_Font;



        /// <summary>
        /// Countup durations per celebration context. They are read together with _dict_WinAmounts
        /// under the same key by UpdateCelebrationBangups.
        /// </summary>
        Dictionary<int, float[]>                                        _dict_CountupDurations;

        /// <summary>
        /// Win amounts per celebration context. GetTransOutSoundTypeFromWinAmount also reads the
        /// BOW entry as thresholds.
        /// </summary>
        Dictionary<int, int[]>                                          _dict_WinAmounts;



        /// <summary>
        /// Last computed wheel credit payout. It is zeroed at each base spin.
        /// </summary>
        long                                                            lWheelCreditWinAmount;

        /// <summary>
        /// True from the moment the trans-out bonus is queued until the next spin's reset. It
        /// changes payout, music and celebration handling for that final spin.
        /// </summary>
        bool                                                            bLeavingFreeSpins;

        /// <summary>
        /// Bonus winning line most recently built by AddWinningLinesForBonus. It is shared by the
        /// reel set and the bonus info it was given to.
        /// </summary>
        WinningLineInfo                                                 _line_BonusSymbols;



        /// <summary>
        /// True when reels 1, 2 and 3 all show a bonus symbol in the base game. It gates wheel
        /// queueing, wheel and trans-in updates, and drawing of the wheel-family bonuses.
        /// </summary>
        bool                                                            _bDoingWheelBonus;

        /// <summary>
        /// True once a pickem bonus is queued. It keeps the pickem sprites updating until the next
        /// spin clears it.
        /// </summary>
        bool                                                            _bDoingPickem;

        MichaelJacksonIconBlackOrWhiteWheelBonus                        _bonus_Wheel;

        /// <summary>
        /// Per reel 1 to 3, whether that reel showed a bonus symbol this spin. It is filled in
        /// order by SetupPostSpinVariables and read by the landing-effect and delay logic.
        /// </summary>
        Dictionary<int, bool>                                           _dict_ReelIDToShouldBonusSymAnimate;

        MichaelJacksonIconBlackOrWhiteFreeGameTransInBonus              _bonus_FreeGamesTransIn;

        MichaelJacksonIconBlackOrWhiteCreditBonus                       _bonus_CreditsTransIn;

        MichaelJacksonIconBlackOrWhitePickemBonus                       _bonus_PickemCredits;

        MichaelJacksonIconBlackOrWhiteFreeGameTransOutBonus             _bonus_FreeGamesTransOut;



        //Black or white reelset

        List<int>                                                       _ints_BlackOrWhiteSpinsToSwitchReelsets;

        /// <summary>
        /// Black-or-white reel set IDs in play order. The index below walks through them as free
        /// spins 4, 7 and 10 arrive.
        /// </summary>
        List<int>                                                       _ints_BlackOrWhiteReelsetIDsOrdered;

        /// <summary>
        /// Position in the ordered black-or-white list. It is reset to 0 on every base spin and
        /// advanced in ResetSpinBasedVariables.
        /// </summary>
        int                                                             _iCurrentBlackOrWhiteReelsetIndex;

        /// <summary>
        /// Normal reel rects shared by all four black-or-white reel sets.
        /// </summary>
        List<PhantomRect>                                               _rects_BlackOrWhiteReels;

        /// <summary>
        /// Tall reel rects shared by all four black-or-white reel sets.
        /// </summary>
        List<PhantomRect>                                               _rects_BlackOrWhiteReelsExt;

        /// <summary>
        /// True once the free-game win total has received its starting amount. HandleBOWPrizeType
        /// and HandleBoomBoxPrizeType clear it, so the amount is added exactly once per free game.
        /// </summary>
        bool                                                            _bFreeSpinWinAmountAdjusted;

        /// <summary>
        /// Black-or-white background. It is shown only when entering BLACK_OR_WHITE, updated and
        /// drawn only while a black-or-white set is current.
        /// </summary>
        PhantomSprite                                                   _sprite_BlackOrWhiteBKG;

        /// <summary>
        /// Frame comp for the black-or-white sets, drawn in RenderGameOverlay.
        /// </summary>
        PhantomSprite                                                   _sprite_BlackOrWhiteReelFrame;

        /// <summary>
        /// Overlay particle drawn above the black-or-white background.
        /// </summary>
        PhantomSprite                                                   _sprite_BlackOrWhiteBKGParticleOverlay;



        //Boom box reelset

        MichaelJacksonIconWhiteOrBlackBoomBoxAddFreeGamesBonus          _bonus_BoomBoxPlusOneFreeGame;

        /// <summary>
        /// Bonus that crossfades multiplier graphics between boom box spins. It calls back into
        /// SwitchToNextMultiplierGraphic.
        /// </summary>
        MichaelJacksonIconBlackOrWhiteBoomBoxSwitchMultiplierBonus      _bonus_BoomBoxSwitchMultiplier;

        /// <summary>
        /// Normal reel rects for the boom box set.
        /// </summary>
        List<PhantomRect>                                               _rects_BoomBoxReels;

        /// <summary>
        /// Tall reel rects for the boom box set.
        /// </summary>
        List<PhantomRect>                                               _rects_BoomBoxReelsExt;

        /// <summary>
        /// Boom box background, faded in and out by SwitchReelSets.
        /// </summary>
        PhantomSprite                                                   _sprite_BoomBoxBKG;

        /// <summary>
        /// Boom box reel frame drawn in the game overlay.
        /// </summary>
        PhantomSprite                                                   _sprite_BoomBoxReelFrame;

        /// <summary>
        /// Scrubber marker that starts at coordinate point 53 and moves one step along the bar per
        /// spin.
        /// </summary>
        PhantomSprite                                                   _sprite_BoomBoxScrubTexture;

        /// <summary>
        /// Progress bar texture drawn through _rect_BoomBoxScrubBarClipRect, so only the part
        /// within the clip width shows.
        /// </summary>
        PhantomSprite                                                   _sprite_BoomBoxScrubBarTexture;

        PhantomSprite                                                   _sprite_BoomBoxSpeakerParticle;

        PhantomSprite                                                   _sprite_BoomBoxSpeakerAEComp;

        PhantomSprite                                                   _sprite_BoomBoxDiscoParticle;

        /// <summary>
        /// Text showing the current total of boom box spins, including plus-one additions.
        /// </summary>
        PhantomSprite                                                   _sprite_BoomBoxTotalNumberOfSpinsText;

        /// <summary>
        /// Text showing the number of the boom box spin now playing.
        /// </summary>
        PhantomSprite                                                   _sprite_BoomBoxSpinCountText;

        /// <summary>
        /// Clip rect for the scrub bar. Its width is zeroed each base spin and grows by one scrub
        /// step per boom box spin after the first.
        /// </summary>
        PhantomRect                                                     _rect_BoomBoxScrubBarClipRect;

        /// <summary>
        /// Plus-one landing animations keyed by reel IDs 1 to 3, the reels checked for the plus-one
        /// symbol.
        /// </summary>
        Dictionary<int, PhantomSprite>                                  _dict_ReelIdToBoomBoxPlusOneAnim;

        /// <summary>
        /// True when a plus-one symbol landed this spin. It queues the plus-one bonus and delays
        /// the boom box trans-out.
        /// </summary>
        bool                                                            _bShouldDoPlusOneFreeSpinsBonus;

        /// <summary>
        /// Mid positions of this spin's plus-one symbols by reel ID. They are handed to the
        /// plus-one bonus and cleared at the next spin.
        /// </summary>
        Dictionary<int, PhantomPoint>                                   _points_LocationsOfPlusOneFreeGameSymbols;

        /// <summary>
        /// Boom box spins awarded so far. It starts at 10 and is raised by
        /// IncrementTotalBoomBoxFreeGameCount.
        /// </summary>
        int                                                             _iBoomBoxTotalNumberOfSpins;

        /// <summary>
        /// Projected total once this spin's plus-one symbols are counted. OnBounceFinished raises
        /// it and caps it at 25.
        /// </summary>
        int                                                             _iBoomBoxTotalNumberOfSpinsAfterThisSpin;

        /// <summary>
        /// Number of the current boom box spin. It is incremented at spin start and drives both the
        /// multiplier and the scrubber.
        /// </summary>
        int                                                             _iBoomBoxSpinCount;

        /// <summary>
        /// Horizontal distance the scrubber moves per spin: one 24th of the span between points 53
        /// and 52.
        /// </summary>
        float                                                           _fScrubXDistanceToMoveEachSpin;

        /// <summary>
        /// Index into the spin thresholds and multiplier graphics, from 0 to 3.
        /// </summary>
        int                                                             _iBoomBoxCurrentMultiplierIndex;

        /// <summary>
        /// Last boom box spin for each multiplier index: 5, 10, 15 and 25.
        /// </summary>
        int[]                                                           _ints_BoomBoxLastSpinAtMultiplierIndex;

        /// <summary>
        /// Multiplier graphics in index order. Only the current one is faded in.
        /// </summary>
        PhantomSprite[]                                                 _sprites_BoomBoxMultipliers;

        /// <summary>
        /// Set when the spin count reaches the current threshold. AddPostPayBonusRoundsToQueue
        /// consumes it by queueing the switch bonus.
        /// </summary>
        bool                                                            _bBoomBoxSwitchMultiplierNextSpin;

        /// <summary>
        /// True from the moment a multiplier switch is queued until a timer clears it. While set,
        /// skill stop is refused.
        /// </summary>
        bool                                                            _bBoomBoxDidSwitchMultiplier;



        //Wild features

        bool                                                            _bShouldAnticipateForWildFeature;

        /// <summary>
        /// Wild landing particle on the middle reel during wild features.
        /// </summary>
        PhantomSprite                                                   _sprite_WildLandingParticle;

        /// <summary>
        /// Area over reels 0 and 1 that is darkened during wild anticipation.
        /// </summary>
        PhantomRect                                                     _rect_LeftReelsDimmingRect;

        /// <summary>
        /// Area over reels 3 and 4 that is darkened during wild anticipation.
        /// </summary>
        PhantomRect                                                     _rect_RightReelsDimmingRect;

        PhantomSprite                                                   _sprite_LeftReelsDimmingBlackBox;

        PhantomSprite                                                   _sprite_RightReelsDimmingBlackBox;

        /// <summary>
        /// Particle played across the reels while the wild feature is being anticipated.
        /// </summary>
        PhantomSprite                                                   _sprite_WildFeatureAnticipation;

        /// <summary>
        /// True while wild anticipation runs. OnBounceFinished ends it when reel 2 settles.
        /// </summary>
        bool                                                            _bShouldPlayWildAnticipation;

        /// <summary>
        /// True for a base spin in which the math model chose the equalizer wild feature. It is
        /// cleared at the next spin's reset.
        /// </summary>
        bool                                                            _bDoingEqualizerThisSpin;

        /// <summary>
        /// Equalizer bonus. When it extends the base reel set, the tall layout holds until the next
        /// spin resets it.
        /// </summary>
        MichaelJacksonIconBlackOrWhiteEqualizerBonus                    _bonus_Equalizer;

        /// <summary>
        /// Burst played when an equalizer spin ends and the base layout is restored.
        /// </summary>
        PhantomSprite                                                   _sprite_EQBurstParticleForSwitchingToNormalReelSet;

        /// <summary>
        /// True for a base spin in which the math model chose the bad-wilds feature.
        /// </summary>
        bool                                                            _bDoingBadWildsThisSpin;

        MichaelJacksonIconBlackOrWhiteBadWildsBonus                     _bonus_BadWilds;



        //Cheats

        string[]                                                        _sWheelCheatText;

        /// <summary>
        /// Wheel stop chosen in the wheel cheat window, or -1 when none is chosen.
        /// </summary>
        int                                                             _iCheatWheelStop;

        /// <summary>
        /// Credit pickem bucket chosen in the cheat window, or -1 when none is chosen.
        /// </summary>
        int                                                             _iCheatPickemBucketID;

        /// <summary>
        /// First selectable button in each pickem cheat window. The two buttons before it are
        /// labels.
        /// </summary>
        int                                                             _iCheatPickemFirstActiveButtonID;

        /// <summary>
        /// Button index of the first of the three prize slots in the credit pickem cheat window.
        /// </summary>
        int                                                             _iCheatCreditPickemFirstPrizeButtonID;

        /// <summary>
        /// Button index of the reset button in the credit pickem cheat window.
        /// </summary>
        int                                                             _iCheatCreditPickemResetButtonID;

        /// <summary>
        /// Tall-reel cheat state. ResetSpinBasedVariables turns it back off at the next spin.
        /// </summary>
        bool                                                            _bCHEATShowingTallReels;

        int                                                             _iCHEATShowingTallReelsCheatButtonId;

        /// <summary>
        /// Force-pickem cheat state, passed to the math model when the pickem prize list is
        /// requested.
        /// </summary>
        bool                                                            _bCHEATForcePickem;

        int                                                             _iCHEATForcePickemCheatButtonId;

        string[]                                                        _sPickemCheatText;

        /// <summary>
        /// Prize list of the bucket chosen in the credit pickem cheat window.
        /// </summary>
        PhantomPrizeList<PhantomPrize>                                  _prizelist_CheatPickemPrizes;

        /// <summary>
        /// Working copy of the bucket's prizes, from which the clicked prize is removed while
        /// building the ordered list.
        /// </summary>
        PhantomPrizeList<PhantomPrize>                                  _prizelist_CopiedPickemPrizes;

        /// <summary>
        /// True once a prize slot has been clicked, so Set also forces the prize order.
        /// </summary>
        bool                                                            _bCheatCreditPickemPrizeSelected;

        string[]                                                        _strings_BadWildsCheatText;

        /// <summary>
        /// Bad-wild bin chosen in the cheat window, or -1 when none is chosen.
        /// </summary>
        int                                                             _iBadWildCheatBin;

        int                                                             _iBadWildWindowCheatID;

        int                                                             _iEQWindowCheatID;



        /// <summary>
        /// Mid-spin bonus that places wilds on black-or-white free spins 1, 4, 7 and 10.
        /// </summary>
        MichaelJacksonIconBlackOrWhiteBoWWildAdditionBonus              _bonus_BoWWildPlacement;



        /// <summary>
        /// Bonus landing comps, index i for reel i + 1. Layers of each comp hold the two effect
        /// sprites below.
        /// </summary>
        PhantomSprite[]                                                 _sprite_BonusSymLandingAecomp   = new PhantomSprite[3];

        PhantomSprite[]                                                 _sprite_BonusSymLandTopEFX      = new PhantomSprite[3];

        PhantomSprite[]                                                 _sprite_BonusSymLandEFX         = new PhantomSprite[3];

        /// <summary>
        /// Prize order forced by the credit pickem cheat: the clicked prize first, then two of the
        /// remaining ones.
        /// </summary>
        PhantomPrizeList<PhantomPrize>                                  _prizelist_CheatSortedPrizes    = new PhantomPrizeList<PhantomPrize>();



        /// <summary>
        /// Creates the two queue-only helper sprites that every audio and idle-music path uses, and
        /// sets neutral starting flags. InitPreAssetVariables later sets the rest of the spin
        /// state.
        /// </summary>
        public MichaelJacksonIconBlackOrWhiteSlotGame()

        {

            _sprite_SoundHandler                                    = new PhantomSprite();

            _sprite_AmbientMusicTimer                               = new PhantomSprite();



            _bDoingWheelBonus                                       = false;

            _bDoingPickem                   = false;



            _bDummyActionQueued                                     = false;

            _iPickemMultiplier                                      = 1;

        }



        /// <summary>
        /// Milliseconds from PhantomUtil. Every queued sprite action in this class is scheduled on
        /// this clock.
        /// </summary>
        private float CurrentTime

        {

            get { return PhantomUtil.PhantomGetTimeMS(); }

        }//end property CurrentTime



        public override void Awake()

        {

            base.Awake();

        }



        /// <summary>
        /// Builds the game's asset map from its own bundle. The dictionary lookup throws if that
        /// bundle key was not loaded, and every later Init step reads from _assetMap_Game.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)

        {

            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);

            _assetMap_Game = new MichaelJacksonIconBlackOrWhiteAssetMap(pLoadedBundles["MichaelJacksonIconBlackOrWhite.unity3d"], stageWidth, stageHeight);

        }//End InitAssetBundles(pDLL assetBundle, pAssetBundle gameAssetMap)



        /// <summary>
        /// Sets state that needs no assets: 30 paylines, a feature bet of 20, the default line bet,
        /// the base set as current, cleared bonus flags and the boom box multiplier thresholds.
        /// </summary>
        public override void InitPreAssetVariables()

        {

            base.InitPreAssetVariables();



            m_iNumberOfPaylines                                     = 30;

            m_iFeatureBet                                           = 20;

            // The bet count tracks the payline count. ExtendReelSet and ResetReelSet later move
            // both together between 70 and 30.
            m_iPaylinesBetCount                                     = m_iNumberOfPaylines;

            m_iBetPerLine       =   SlotGame.CONFIG_defaultBetPerLine;

            _iCurrentReelSet = (int)MJIconBWReelSetIds.BASE;



            _bDoingMidSpinBonus = false;



            _dict_ReelIDToShouldBonusSymAnimate = new Dictionary<int, bool>();

            // Seeds reels 1 to 3 with false, so the indexed reads in the landing methods always
            // find a key.
            ResetBonusSymAnimationDictionary();

            _bIsJackpotPulsing = false;

            _bBlinkJackpotText = false;

            // When the boom box spin count equals the entry at the current index, a multiplier
            // switch is flagged. Trace: index 0 holds 5, so spin 5 flags a switch and moves to
            // index 1, whose limit is 10; spin 10 then moves to index 2.
            _ints_BoomBoxLastSpinAtMultiplierIndex = new int[4];

            _ints_BoomBoxLastSpinAtMultiplierIndex[0] = 5;

            _ints_BoomBoxLastSpinAtMultiplierIndex[1] = 10;

            _ints_BoomBoxLastSpinAtMultiplierIndex[2] = 15;

            _ints_BoomBoxLastSpinAtMultiplierIndex[3] = 25;

            _points_LocationsOfPlusOneFreeGameSymbols = new Dictionary<int, PhantomPoint>();

            _bShouldDoPlusOneFreeSpinsBonus = false;

        }//End InitPreAssetVariables



        /// <summary>
        /// Loads every reel rectangle from coordinate IDs. A rect's position in its list is the
        /// reel index InitReelSet and HandleDraggingReels use, which is why some IDs are added out
        /// of numeric order.
        /// </summary>
        protected override void InitCoords()

        {

            base.InitCoords();



            //Init Reel rects

            _rects_Reels            =   new List<PhantomRect>();



            _rects_Reels.Add(       _assetMap_Game.Coords.GetRect(18));

            _rects_Reels.Add(       _assetMap_Game.Coords.GetRect(20));

            _rects_Reels.Add(       _assetMap_Game.Coords.GetRect(19));

            _rects_Reels.Add(       _assetMap_Game.Coords.GetRect(21));

            _rects_Reels.Add(       _assetMap_Game.Coords.GetRect(22));



            _rects_ReelsExt         =   new List<PhantomRect>();



            _rects_ReelsExt.Add(    _assetMap_Game.Coords.GetRect(28));

            _rects_ReelsExt.Add(    _assetMap_Game.Coords.GetRect(29));

            _rects_ReelsExt.Add(    _assetMap_Game.Coords.GetRect(30));

            _rects_ReelsExt.Add(    _assetMap_Game.Coords.GetRect(31));

            _rects_ReelsExt.Add(    _assetMap_Game.Coords.GetRect(32));



            // The cheat rects are read in reel order, so reel 1 uses ID 25 and reel 2 uses ID 24.
            _rects_CheatReels       =   new List<PhantomRect>();



            _rects_CheatReels.Add(_assetMap_Game.Coords.GetRect(23));

            _rects_CheatReels.Add(_assetMap_Game.Coords.GetRect(25));

            _rects_CheatReels.Add(_assetMap_Game.Coords.GetRect(24));

            _rects_CheatReels.Add(_assetMap_Game.Coords.GetRect(26));

            _rects_CheatReels.Add(_assetMap_Game.Coords.GetRect(27));



            //Init Coords for Black/white reelset

            //Init Reel rects

            _rects_BlackOrWhiteReels = new List<PhantomRect>();



            // One set of black-or-white rects serves all four black-or-white reel sets.
            _rects_BlackOrWhiteReels.Add(_assetMap_Game.Coords.GetRect(8));

            _rects_BlackOrWhiteReels.Add(_assetMap_Game.Coords.GetRect(9));

            _rects_BlackOrWhiteReels.Add(_assetMap_Game.Coords.GetRect(10));

            _rects_BlackOrWhiteReels.Add(_assetMap_Game.Coords.GetRect(11));

            _rects_BlackOrWhiteReels.Add(_assetMap_Game.Coords.GetRect(12));



            _rects_BlackOrWhiteReelsExt = new List<PhantomRect>();



            _rects_BlackOrWhiteReelsExt.Add(_assetMap_Game.Coords.GetRect(13));

            _rects_BlackOrWhiteReelsExt.Add(_assetMap_Game.Coords.GetRect(14));

            _rects_BlackOrWhiteReelsExt.Add(_assetMap_Game.Coords.GetRect(15));

            _rects_BlackOrWhiteReelsExt.Add(_assetMap_Game.Coords.GetRect(16));

            _rects_BlackOrWhiteReelsExt.Add(_assetMap_Game.Coords.GetRect(17));



            _rects_BoomBoxReels = new List<PhantomRect>();



            _rects_BoomBoxReels.Add(_assetMap_Game.Coords.GetRect(38));

            _rects_BoomBoxReels.Add(_assetMap_Game.Coords.GetRect(39));

            _rects_BoomBoxReels.Add(_assetMap_Game.Coords.GetRect(40));

            _rects_BoomBoxReels.Add(_assetMap_Game.Coords.GetRect(41));

            _rects_BoomBoxReels.Add(_assetMap_Game.Coords.GetRect(42));



            _rects_BoomBoxReelsExt = new List<PhantomRect>();



            _rects_BoomBoxReelsExt.Add(_assetMap_Game.Coords.GetRect(43));

            _rects_BoomBoxReelsExt.Add(_assetMap_Game.Coords.GetRect(44));

            _rects_BoomBoxReelsExt.Add(_assetMap_Game.Coords.GetRect(45));

            _rects_BoomBoxReelsExt.Add(_assetMap_Game.Coords.GetRect(46));

            _rects_BoomBoxReelsExt.Add(_assetMap_Game.Coords.GetRect(47));



            //Init Sym Anim clip rect

            _rect_BaseSymbolAnimClipRect                            = _assetMap_Game.Coords.GetRect(135);

            // These four clip rects are handed to the payline renderer according to the current
            // layout: normal base, tall base, black-or-white and boom box.
            _rect_BaseSymbolAnimClipRect_Ext = _assetMap_Game.Coords.GetRect(134);

            _rect_BlackOrWhiteSymbolAnimClipRect = _assetMap_Game.Coords.GetRect(131);

            _rect_BoomBoxSymbolAnimClipRect = _assetMap_Game.Coords.GetRect(133);

            // The left dimming rect runs from the upper-left of cheat reel 0 to the lower-right of
            // cheat reel 1. Example: corners (100, 50) and (500, 450) give a 400 by 400 rect at
            // (100, 50).
            PhantomPoint leftReelPoint1 = _rects_CheatReels[0].UpperLeft;

            PhantomPoint leftReelPoint2 = _rects_CheatReels[1].LowerRight;



            float w = leftReelPoint2.x - leftReelPoint1.x;

            float h = leftReelPoint2.y - leftReelPoint1.y;



            _rect_LeftReelsDimmingRect = new PhantomRect(leftReelPoint1.x, leftReelPoint1.y, w, h);



            // The right dimming rect spans reels 3 and 4 the same way, which leaves reel 2, the
            // wild-feature reel, undimmed. The locals keep their left-side names but now hold
            // right-side corners.
            leftReelPoint1 = _rects_CheatReels[3].UpperLeft;

            leftReelPoint2 = _rects_CheatReels[4].LowerRight;



            w = leftReelPoint2.x - leftReelPoint1.x;

            h = leftReelPoint2.y - leftReelPoint1.y;



            _rect_RightReelsDimmingRect = new PhantomRect(leftReelPoint1.x, leftReelPoint1.y, w, h);



            // Clip rect for the scrub bar. ResetSpinBasedVariables zeroes its width in the base
            // game and widens it per boom box spin.
            _rect_BoomBoxScrubBarClipRect = _assetMap_Game.Coords.GetRect(54);

        }//end protected override void InitCoords()



        /// <summary>
        /// Creates the game math model and loads it from the asset map's math loader. This needs
        /// InitAssetBundles first, and InitMathVars must follow SetMathLoader so it reads loaded
        /// data.
        /// </summary>
        public override void InitMathModel()

        {

            base.InitMathModel();



            mathModel                                               =   new MichaelJacksonIconBlackOrWhiteMathModel();

            mathModel.SetMathLoader(_assetMap_Game.mathLoader_Game);

            mathModel.InitMathVars();

        }// End InitMathModel()



        /// <summary>
        /// Creates every persistent sprite: base background, frame, meter, logo, the three
        /// bonus-landing sets, black-or-white and boom box visuals, plus-one animations, precog
        /// movie, jackpot text, dimming boxes and feature particles. Most alternate-mode sprites
        /// start at fade level 0 and are shown later by SwitchReelSets.
        /// </summary>
        public override void InitPhantomSprites()

        {

            base.InitPhantomSprites();



            // Must stay first. GetScreenCenter returns this point, and most sprites below are
            // placed with it.
            _point_CenterScreen = _assetMap_Game.Coords.GetMidPoint(2);



            _sprite_BaseBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Bkg_AECompData, GetScreenCenter(), 1.0f);

            // The ambient particle replaces layer 4 of the background comp, so it plays and draws
            // as part of that comp.
            PhantomSprite bkgOverlaySprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_BKG_Ambient, new PhantomPoint(), 1, true, true);

            _sprite_BaseBKG.GetAEComp().ReplaceLayerWithPhantomSprite(4, bkgOverlaySprite, false);

            _sprite_BaseBKG.StartAnimation();



            // The extended background starts hidden (fade 0). ExtendReelSet swaps it in for the
            // normal one.
            _sprite_BaseBKG_Ext = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Bkg_Ext_AECompData, GetScreenCenter(), 0.0f);



            bkgOverlaySprite = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_BKG_EXT_Ambient, new PhantomPoint(), 1, true, true);

            _sprite_BaseBKG_Ext.GetAEComp().ReplaceLayerWithPhantomSprite(3, bkgOverlaySprite, false);



            // One landing set per bonus reel: index i serves reel i + 1, matching the iReelId - 1
            // index in HandleBonusSymbolLanding. Assets are cloned so the three sets animate
            // independently.
            for(int i = 0; i < 3; i++)

            {

                _sprite_BonusSymLandTopEFX[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_Sym_Bonus_LandTop.Clone(), new PhantomPoint(), 1, true, true);



                _sprite_BonusSymLandEFX[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_ATTACH_Sym_Bonus_Land.Clone(), new PhantomPoint(), 1, true, true);



                _sprite_BonusSymLandingAecomp[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Sym_Bonus_Land_AECompData.Clone(), new PhantomPoint(), 0.0f);



                // The two particle sprites become layers 9 and 4 of the landing comp, so starting
                // the comp starts its particles. ClearBonusSymbolAnimation stops all three parts.
                _sprite_BonusSymLandingAecomp[i].GetAEComp().ReplaceLayerWithPhantomSprite(9, _sprite_BonusSymLandTopEFX[i], false);

                _sprite_BonusSymLandingAecomp[i].GetAEComp().ReplaceLayerWithPhantomSprite(4, _sprite_BonusSymLandEFX[i], false);

            }



            _sprite_BaseReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_ReelFrame_AECompData, GetScreenCenter(), 1.0f);



            _sprite_BaseReelFrame_Ext = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_ReelFrame_Ext_AECompData, GetScreenCenter(), 0);



            _sprite_BaseMeter   =   PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BG_Meter_AECompData, GetScreenCenter(), 1.0f);



            AnimatingAEComposition logoComp = _assetMap_Game._aeComp_BG_Logo_AECompData;

            PhantomSprite logoParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Logo, new PhantomPoint(), 1, true, true);

            // The logo particle is placed into layer 3 of the asset map's logo comp itself before
            // the sprite is built from it.
            logoComp.ReplaceLayerWithPhantomSprite(3, logoParticle, false);



            _sprite_BaseLogo    =   PhantomSpriteFactory.CreateAnimatingAECompSprite(logoComp, GetScreenCenter(), 1.0f);

            // The logo plays once, then a dummy action holds its queue for the comp's duration
            // plus 1000 ms. UpdateGameObjects re-queues the same pair whenever the queue empties
            // in the base game, so the logo loops with about a one-second pause.
            float currentTime                                       =   CurrentTime;

            _sprite_BaseLogo.QueueStartAnimation(currentTime);

            _sprite_BaseLogo.QueueDummyAction(currentTime + _sprite_BaseLogo.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f) + 1000.0f, 0.0f);



            //Init black or white reelset animations

            AnimatingAEComposition bwBackgroundComp = _assetMap_Game._aeComp_BW_Bkg_AECompData;

            PhantomSprite bwBgParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BW_Bkg_Clouds, new PhantomPoint(), 1, true, true);

            // The cloud particle becomes layer 3 of the black-or-white background comp.
            bwBackgroundComp.ReplaceLayerWithPhantomSprite(3, bwBgParticle, false);

            _sprite_BlackOrWhiteBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(bwBackgroundComp, GetScreenCenter(), 0.0f);

            // Starts hidden. SwitchReelSets shows it only when entering BLACK_OR_WHITE.
            _sprite_BlackOrWhiteReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BW_Wild_Enter_AECompData.Clone(), GetScreenCenter(), 0.0f);

            _sprite_BlackOrWhiteBKGParticleOverlay = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BW_Bkg_Overlay, GetScreenCenter(), 1.0f, true, true);



            //BoomBox Reelset animations

            _sprite_BoomBoxBKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Bkg_AECompData, GetScreenCenter(), 0);
            // The boom box frame starts faded out, like the background above it, until
            // SwitchReelSets enters BOOM_BOX.
            _sprite_BoomBoxReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_ReelFrame_AECompData, GetScreenCenter(), 0);
            // The scrubber starts at coordinate point 53. SwitchReelSets puts it back there when
            // returning to the base set.
            _sprite_BoomBoxScrubTexture = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BoomBoxScrubber, _assetMap_Game.Coords.GetMidPoint(53), 1.0f);
            PhantomPoint scrubFirstPos = _assetMap_Game.Coords.GetMidPoint(52);
            // Scrub step is the distance from start point 53 to end point 52 divided into 24
            // parts. The scrubber moves on every boom box spin except the first, so spin 25 makes
            // the 24th move and reaches point 52. Example: x values 200 and 680 give a step of 20.
            _fScrubXDistanceToMoveEachSpin = (scrubFirstPos.x - _assetMap_Game.Coords.GetMidPoint(53).x)/24.0f;
            _sprite_BoomBoxScrubBarTexture = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Game._texture_BoomBoxScrubBar, _assetMap_Game.Coords.GetMidPoint(55), 1.0f);
            _sprite_BoomBoxSpeakerParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_BkgSpeakers, GetScreenCenter(), 1.0f, true, true);
            _sprite_BoomBoxSpeakerAEComp = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Speaker_AECompData, GetScreenCenter(), 0.0f);
            _sprite_BoomBoxDiscoParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_BkgDisco, GetScreenCenter(), 1.0f, true, true);
            // Both counter texts start empty. HandleBoomBoxPrizeType fills them when boom box
            // spins are awarded.
            _sprite_BoomBoxTotalNumberOfSpinsText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_BB, _assetMap_Game.Coords.GetMidPoint(126), 0.0f, string.Empty, 1.0f);
            _sprite_BoomBoxSpinCountText = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_BB, _assetMap_Game.Coords.GetMidPoint(127), 0.0f, string.Empty, 1.0f);

            _dict_ReelIdToBoomBoxPlusOneAnim = new Dictionary<int, PhantomSprite>();



            // Keys 1 to 3 match the reels OnBounceFinished checks for the plus-one symbol. Each
            // comp and particle is cloned so several reels can show one at the same time.
            for(int i = 1; i <= 3; i++)

            {

                AnimatingAEComposition plusOneAni = _assetMap_Game._aeComp_BB_Sym_PlusOne_AECompData.Clone();

                PhantomSprite plusOneParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BB_Sym_PlusOne.Clone(), new PhantomPoint(), 1.0f, true, true);

                plusOneAni.ReplaceLayerWithPhantomSprite(0, plusOneParticle, false);



                _dict_ReelIdToBoomBoxPlusOneAnim[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(plusOneAni, new PhantomPoint(), 0);

            }



            //Precog sprite

            _sprite_PreCogMovie = PhantomSpriteFactory.CreateMovieSprite(SlotInfo.GameSpecificBundles[1],_assetMap_Game.Coords.GetMidPoint(113),0.0f,-1,-1,16,1);

            // The movie plays at twice its size. SetupPostSpinVariables shows it at fade 0.85
            // before a wheel bonus.
            float precogScale = 2.0f;

            _sprite_PreCogMovie.SetScale(precogScale);



            // The precog particle starts at fade 0 and is faded in together with the movie.
            _sprite_PreCogParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Precog_Movie, GetScreenCenter(), 0, true, true);



            //Jackpot font

            PhantomColor jackpotTextColor = new PhantomColor(1.0f, 0.0f, 0.0f, 1.0f);

            // The jackpot text is laid out within the width of rect 125 and centred on that rect.
            float jackpotSpriteWidth = _assetMap_Game.Coords.GetRect(125).w;

            _sprite_Jackpot_Font = PhantomSpriteFactory.CreateFontSprite(_assetMap_Game._font_Dot_Font, _assetMap_Game.Coords.GetMidPoint(125), 1, string.Empty, jackpotSpriteWidth);

            // Shows the math model's jackpot amount times the bet per line, formatted from
            // pennies. The two flags are chosen by comparing the line bet with the thresholds
            // A_BILLION and A_HUNDRED.
            _sprite_Jackpot_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies((mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWheelJackpotPrizeAmount() * m_iBetPerLine, m_iBetPerLine >= MJIconBWAssetEnums.A_BILLION, m_iBetPerLine >= MJIconBWAssetEnums.A_HUNDRED, false, 1, ShowAsCash));

            _sprite_Jackpot_Font.SetColor(jackpotTextColor);



            // The dot font is squashed to 49 percent height.
            float yscale = 0.49f;



            _sprite_Jackpot_Font.SetYScale(yscale);



            // Each dimming box is centred on its rect and scaled by 20. RenderSymbolOverlayLayer
            // clips it to that rect, so the oversize box fills exactly the two reels. It starts
            // invisible and fades to 0.4 during anticipation.
            _sprite_LeftReelsDimmingBlackBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _rect_LeftReelsDimmingRect.Center(), 0.0f);



            _sprite_LeftReelsDimmingBlackBox.SetScale((100.0f/5.0f));



            _sprite_RightReelsDimmingBlackBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, _rect_RightReelsDimmingRect.Center (), 0.0f);

            _sprite_RightReelsDimmingBlackBox.SetScale((100.0f/5.0f));



            _sprite_WildFeatureAnticipation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Reel_Anticipation, GetScreenCenter(), 1, true, true);



            // Positioned at reel 2, row 5 of the current set, the cell whose symbol starts the
            // wild feature. GetCurrentReelSet is called here, so the reel sets must already be
            // built.
            _sprite_WildLandingParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_BG_Wild_Trans_In_Symbol.Clone(), GetCurrentReelSet().GetSymbolMidPosition(2, 5),1.0f, false, true);



            // Burst at point 92, started when the spin after an equalizer begins and the base
            // layout is restored.
            _sprite_EQBurstParticleForSwitchingToNormalReelSet = PhantomSpriteFactory.CreateParticleSprite(_assetMap_Game._particle_PickEm_GoldBurst.Clone(), _assetMap_Game.Coords.GetMidPoint(92), 1.0f, true, true);



            // Graphics in threshold order, so index matches _iBoomBoxCurrentMultiplierIndex. All
            // start hidden; SwitchReelSets shows index 0 on entering boom box.
            _sprites_BoomBoxMultipliers = new PhantomSprite[4];

            _sprites_BoomBoxMultipliers[0] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Mulit_OneX_AECompData, GetScreenCenter(), 0);

            _sprites_BoomBoxMultipliers[1] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Mulit_TwoX_AECompData, GetScreenCenter(), 0);

            _sprites_BoomBoxMultipliers[2] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Mulit_ThreeX_AECompData, GetScreenCenter(), 0);

            _sprites_BoomBoxMultipliers[3] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_Game._aeComp_BB_Mulit_FiveX_AECompData, GetScreenCenter(), 0);

        }



        /// <summary>
        /// Applies the bet through the base class, then rebuilds the jackpot text, whose amount
        /// scales with m_iBetPerLine.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)

        {

            base.SetBetPerLine(lNewBetPerLineAmount);

            _sprite_Jackpot_Font.SetText(HydraUtil.GetFormattedNumberStringFromPennies((mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWheelJackpotPrizeAmount() * m_iBetPerLine, m_iBetPerLine >= MJIconBWAssetEnums.A_BILLION, m_iBetPerLine >= MJIconBWAssetEnums.A_HUNDRED, false, 1, ShowAsCash));

        }//End SetBetPerLine



        /// <summary>
        /// Line bet times a fixed 30 lines, divided by m_iLinesPerBet, plus the feature bet when
        /// requested. Example: line bet 10, lines per bet 1 and a feature bet of 200 give 300 + 200
        /// = 500. The 30 is a constant and does not follow m_iNumberOfPaylines. m_iLinesPerBet must
        /// be non-zero.
        /// </summary>
        public override long GetTotalBetAmount( bool includeFeatureBet = true )

        {

            long totalBet = 0;

            if (includeFeatureBet)

            {

                totalBet = GetTotalFeatureBet() + ((30L * m_iBetPerLine) / m_iLinesPerBet);

            }

            else

            {

                totalBet = (30L * m_iBetPerLine) / m_iLinesPerBet;

            }

            return totalBet;

        }//End GetTotalBetAmount( bool includeFeatureBet )



        /// <summary>
        /// Every reel set calls this through the delegate attached in InitReelSet. During boom box
        /// free spins the math model supplies the multiplier for the current spin count; everywhere
        /// else the base value is used.
        /// </summary>
        public override int GetMultiplierForPayout()

        {

            int multiplier = base.GetMultiplierForPayout();



            if(IsDoingFreeSpins && _iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

            {

                multiplier = (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetBoomBoxFGMultiplier(_iBoomBoxSpinCount);

            }



            return multiplier;

        }



        /// <summary>
        /// Builds the bonus objects that need reel sets and the celebration manager. Each bonus
        /// gets display flags, an ID and a task type, plus delegates back into this class so it can
        /// switch reel sets, set win amounts, restart music and toggle base visuals. It also fixes
        /// the black-or-white switching schedule.
        /// </summary>
        public override void InitPostAssetVariables()

        {

            base.InitPostAssetVariables();

            // Backdrop clones below are handed to bonuses so each fades its own copy.
            _sprite_blackBKG = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_coloredBox, GetScreenCenter(), 1.0f);



            // Additive white box sized to rect 2 for the equalizer. A second, non-additive box of
            // the same size goes to the wheel.
            PhantomSprite whiteBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, GetScreenCenter(), 0);



            PhantomRect paylineMatchAnimRect = _assetMap_Game.Coords.GetRect(2);

            whiteBox.SetDesiredDimensions(paylineMatchAnimRect.w, paylineMatchAnimRect.h);

            whiteBox.SetAdditive(true);


            PhantomSprite whiteBox2 = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, GetScreenCenter(), 0.0f);

            whiteBox2.SetDesiredDimensions(paylineMatchAnimRect.w, paylineMatchAnimRect.h);

            // The equalizer and bad-wilds bonuses operate on the BASE reel set, because the wild
            // features start only in the base game.
            _bonus_Equalizer = new MichaelJacksonIconBlackOrWhiteEqualizerBonus(_assetMap_Game, pListReelSets[(int)MJIconBWReelSetIds.BASE] as MichaelJacksonIconBlackOrWhiteReelSet, whiteBox);

            _bonus_Equalizer.bNeedToShowTriggeredText = false;

            _bonus_Equalizer.bNeedToShowFreeSpinsRemainText = false;

            _bonus_Equalizer.bNeedsToShowPaylineInfo = false;

            _bonus_Equalizer.iUniqueID = 100;

            _bonus_Equalizer.eTaskType = BonusRoundTasks.BONUS;

            _bonus_Equalizer.fTimeToShowTriggered = 0.0f;

            _bonus_Equalizer.fTimeToTransitionOutOf = 0.0f;



            // The equalizer calls ExtendReelSet to switch the base set to tall reels and 70 lines.
            // ResetSpinBasedVariables undoes this with ResetReelSet 400 ms into the next spin.
            _bonus_Equalizer.AttachExtendReelSet(ExtendReelSet);



            _bonus_BadWilds = new MichaelJacksonIconBlackOrWhiteBadWildsBonus(_assetMap_Game, pListReelSets[(int)MJIconBWReelSetIds.BASE] as MichaelJacksonIconBlackOrWhiteReelSet);

            _bonus_BadWilds.bNeedToShowTriggeredText = false;

            _bonus_BadWilds.bNeedToShowFreeSpinsRemainText = false;

            _bonus_BadWilds.bNeedsToShowPaylineInfo = false;

            _bonus_BadWilds.iUniqueID = 109;

            _bonus_BadWilds.eTaskType = BonusRoundTasks.BONUS;

            _bonus_BadWilds.fTimeToShowTriggered = 0.0f;

            _bonus_BadWilds.fTimeToTransitionOutOf = 0.0f;



            _bonus_Wheel = new MichaelJacksonIconBlackOrWhiteWheelBonus(_assetMap_Game, pListReelSets[(int)MJIconBWReelSetIds.BASE] as MichaelJacksonIconBlackOrWhiteReelSet, _sprite_blackBKG.Clone(),

                                                whiteBox2, bInstaSpinsEnabled);



            _bonus_Wheel.bNeedToShowTriggeredText = false;

            _bonus_Wheel.bNeedToShowFreeSpinsRemainText = false;

            _bonus_Wheel.bNeedsToShowPaylineInfo = false;

            _bonus_Wheel.iUniqueID = 103;

            _bonus_Wheel.eTaskType = BonusRoundTasks.BONUS;

            // The wheel waits the full bonus-landing animation length before showing, so the
            // landing effects started in HandleBonusSymbolLanding can finish.
            _bonus_Wheel.fTimeToShowTriggered = _assetMap_Game._aeComp_BG_Sym_Bonus_Land_AECompData.GetAnimationDuration(-1, -1, -1);

            _bonus_Wheel.fTimeToTransitionOutOf = 0.0f;

            // HandleBonusSymbolAnimation restores the bonus symbols hidden during landing.
            // TurnOffBaseAnimations hides the base frame, meter, logo and jackpot text while the
            // wheel shows.
            _bonus_Wheel.AttachBonusSymbolAnimationDelegate(HandleBonusSymbolAnimation);

            _bonus_Wheel.AttachTurnOffBaseAnimationDelegate(TurnOffBaseAnimations);



            _bonus_CreditsTransIn = new MichaelJacksonIconBlackOrWhiteCreditBonus(_assetMap_Game, _sprite_blackBKG.Clone());

            _bonus_CreditsTransIn.bNeedToShowTriggeredText = false;

            _bonus_CreditsTransIn.bNeedToShowFreeSpinsRemainText = false;

            _bonus_CreditsTransIn.bNeedsToShowPaylineInfo = true;

            _bonus_CreditsTransIn.iUniqueID = 105;

            _bonus_CreditsTransIn.eTaskType = BonusRoundTasks.BONUS;

            _bonus_CreditsTransIn.fTimeToShowTriggered = 0.0f;

            _bonus_CreditsTransIn.fTimeToTransitionOutOf = 0.0f;

            // The credit and pickem bonuses share three delegates: SetWheelWinAmount computes the
            // payout, TurnOnBaseAnimations restores base visuals, and the third restarts base
            // music and bangups.
            _bonus_CreditsTransIn.AttachSetWinAmountDelegate(SetWheelWinAmount);

            _bonus_CreditsTransIn.AttachTurnOnBaseAnimationDelegate(TurnOnBaseAnimations);

            _bonus_CreditsTransIn.AttachStartStoryboardMusicAndBangupsForBaseDelegate(StartStoryboardMusicAndBangupsAfterWheelCredits);



            _bonus_BoWWildPlacement = new MichaelJacksonIconBlackOrWhiteBoWWildAdditionBonus(_assetMap_Game);

            _bonus_BoWWildPlacement.bNeedToShowTriggeredText = false;

            _bonus_BoWWildPlacement.bNeedToShowFreeSpinsRemainText = false;

            _bonus_BoWWildPlacement.bNeedsToShowPaylineInfo = true;

            _bonus_BoWWildPlacement.iUniqueID = 107;

            _bonus_BoWWildPlacement.eTaskType = BonusRoundTasks.BONUS;

            _bonus_BoWWildPlacement.fTimeToShowTriggered = 0.0f;

            _bonus_BoWWildPlacement.fTimeToTransitionOutOf = 0.0f;



            _bonus_PickemCredits = new MichaelJacksonIconBlackOrWhitePickemBonus(_assetMap_Game, _sprite_blackBKG.Clone(), bInstaSpinsEnabled);



            _bonus_PickemCredits.bNeedToShowTriggeredText = false;

            _bonus_PickemCredits.bNeedToShowFreeSpinsRemainText = false;

            _bonus_PickemCredits.bNeedsToShowPaylineInfo = true;

            _bonus_PickemCredits.iUniqueID = 105;

            _bonus_PickemCredits.eTaskType = BonusRoundTasks.BONUS;

            _bonus_PickemCredits.fTimeToShowTriggered = 0.0f;

            _bonus_PickemCredits.fTimeToTransitionOutOf = 0.0f;

            _bonus_PickemCredits.AttachSetWinAmountDelegate(SetWheelWinAmount);

            _bonus_PickemCredits.AttachTurnOnBaseAnimationDelegate(TurnOnBaseAnimations);

            _bonus_PickemCredits.AttachStartStoryboardMusicAndBangupsForBaseDelegate(StartStoryboardMusicAndBangupsAfterWheelCredits);



            // The trans-in bonus calls SwitchReelSets to move into the free-game reel set chosen
            // by HandleBOWPrizeType or HandleBoomBoxPrizeType.
            _bonus_FreeGamesTransIn = new MichaelJacksonIconBlackOrWhiteFreeGameTransInBonus(_assetMap_Game, pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations);

            _bonus_FreeGamesTransIn.bNeedToShowTriggeredText = false;

            _bonus_FreeGamesTransIn.bNeedToShowFreeSpinsRemainText = false;

            _bonus_FreeGamesTransIn.bNeedsToShowPaylineInfo = false;

            _bonus_FreeGamesTransIn.iUniqueID = 104;

            _bonus_FreeGamesTransIn.eTaskType = BonusRoundTasks.BONUS;

            _bonus_FreeGamesTransIn.fTimeToShowTriggered = 0.0f;

            _bonus_FreeGamesTransIn.fTimeToTransitionOutOf = 0.0f;

            _bonus_FreeGamesTransIn.AttachSwitchReelSets(SwitchReelSets);



            _bonus_FreeGamesTransOut = new MichaelJacksonIconBlackOrWhiteFreeGameTransOutBonus(_assetMap_Game, _sprite_blackBKG.Clone());

            _bonus_FreeGamesTransOut.bNeedToShowTriggeredText = false;

            _bonus_FreeGamesTransOut.bNeedToShowFreeSpinsRemainText = false;

            _bonus_FreeGamesTransOut.bNeedsToShowPaylineInfo = false;

            _bonus_FreeGamesTransOut.iUniqueID = 106;

            _bonus_FreeGamesTransOut.eTaskType = BonusRoundTasks.BONUS;

            _bonus_FreeGamesTransOut.fTimeToShowTriggered = 0.0f;

            _bonus_FreeGamesTransOut.fTimeToTransitionOutOf = 0.0f;

            // The trans-out bonus switches back to the base set and reads the free-game total
            // through GetFreeSpinsWinAmountForTransOut.
            _bonus_FreeGamesTransOut.AttachSwitchReelSets(SwitchReelSets);

            _bonus_FreeGamesTransOut.AttachGetFreeSpinsWinAmount(GetFreeSpinsWinAmountForTransOut);

            // The trans-out bonus receives the same cash-display setting the game uses.
            _bonus_FreeGamesTransOut.ShowAsCash = ShowAsCash;



            _bonus_BoomBoxPlusOneFreeGame = new MichaelJacksonIconWhiteOrBlackBoomBoxAddFreeGamesBonus(_assetMap_Game);

            _bonus_BoomBoxPlusOneFreeGame.bNeedToShowTriggeredText = false;

            _bonus_BoomBoxPlusOneFreeGame.bNeedToShowFreeSpinsRemainText = false;

            _bonus_BoomBoxPlusOneFreeGame.bNeedsToShowPaylineInfo = false;

            _bonus_BoomBoxPlusOneFreeGame.iUniqueID = 108;

            _bonus_BoomBoxPlusOneFreeGame.eTaskType = BonusRoundTasks.BONUS;

            _bonus_BoomBoxPlusOneFreeGame.fTimeToShowTriggered = 0.0f;

            _bonus_BoomBoxPlusOneFreeGame.fTimeToTransitionOutOf = 0.0f;

            // The plus-one bonus adds the spins through IncrementTotalBoomBoxFreeGameCount and
            // fades each reel's plus-one animation.
            _bonus_BoomBoxPlusOneFreeGame.AttachIncrementTotalFreeGameCount(IncrementTotalBoomBoxFreeGameCount);

            _bonus_BoomBoxPlusOneFreeGame.AttachTurnOffLandingAnimation(TurnOffPlusOneLandingAnimation);



            _bonus_BoomBoxSwitchMultiplier = new MichaelJacksonIconBlackOrWhiteBoomBoxSwitchMultiplierBonus(_assetMap_Game, _sprite_blackBKG.Clone(), pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations);

            _bonus_BoomBoxSwitchMultiplier.bNeedToShowTriggeredText = false;

            _bonus_BoomBoxSwitchMultiplier.bNeedToShowFreeSpinsRemainText = false;

            _bonus_BoomBoxSwitchMultiplier.bNeedsToShowPaylineInfo = false;

            _bonus_BoomBoxSwitchMultiplier.iUniqueID = 110;

            _bonus_BoomBoxSwitchMultiplier.eTaskType = BonusRoundTasks.BONUS;

            _bonus_BoomBoxSwitchMultiplier.fTimeToShowTriggered = 0.0f;

            _bonus_BoomBoxSwitchMultiplier.fTimeToTransitionOutOf = 0.0f;

            // The switch bonus calls SwitchToNextMultiplierGraphic, which relies on the index
            // already having been advanced by ResetSpinBasedVariables.
            _bonus_BoomBoxSwitchMultiplier.AttachSwitchMultiplierGraphic(SwitchToNextMultiplierGraphic);



            (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).ClipRect = _rect_BaseSymbolAnimClipRect;



            // Free spin numbers that move black-or-white play to the next set. Trace: spin 4 moves
            // the index to 1 (BLACK_OR_WHITE_BLACKFEATURE), spin 7 to 2, and spin 10 to 3
            // (BLACK_OR_WHITE_NORMAL).
            _ints_BlackOrWhiteSpinsToSwitchReelsets = new List<int>();

            _ints_BlackOrWhiteSpinsToSwitchReelsets.Add(4);

            _ints_BlackOrWhiteSpinsToSwitchReelsets.Add(7);

            _ints_BlackOrWhiteSpinsToSwitchReelsets.Add(10);



            // Entry 0 is the set entered when free games start. The three later entries pair with
            // the three switch spins above.
            _ints_BlackOrWhiteReelsetIDsOrdered = new List<int>();

            _ints_BlackOrWhiteReelsetIDsOrdered.Add((int)MJIconBWReelSetIds.BLACK_OR_WHITE);

            _ints_BlackOrWhiteReelsetIDsOrdered.Add((int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE);

            _ints_BlackOrWhiteReelsetIDsOrdered.Add((int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE);

            _ints_BlackOrWhiteReelsetIDsOrdered.Add((int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL);

        }//End InitPostAssetVariables



        /// <summary>
        /// Called by the credit and pickem bonuses when they end: it restores the NORMAL bangup
        /// tables, loops the base reel-spin music, and restarts the bangups.
        /// </summary>
        private void StartStoryboardMusicAndBangupsAfterWheelCredits()

        {

            UpdateCelebrationBangups((int)CelebrationContexts.NORMAL);

            GetStoryboardMusicSample().Loop(0.0f);

            (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).StartBangups();

        }



        #region Handling Reel Set changes

        //BASE

        private void ExtendReelSet()

        {

            // Switches the base presentation to the tall layout: the logo, normal frame and normal
            // background are hidden, the extended ones are shown, and meter layer 4 is disabled.
            // Then every reel uses its tall rect, the set pays 70 lines, and the renderer clips to
            // the extended rect. ResetReelSet reverses each step.
            _sprite_BaseLogo.SetFadeLevel(0.0f);


            _sprite_BaseReelFrame.SetFadeLevel(0.0f);

            _sprite_BaseReelFrame_Ext.SetFadeLevel(1.0f);

            _sprite_BaseBKG.SetFadeLevel(0.0f);

            _sprite_BaseBKG.StopAnimation();

            _sprite_BaseBKG_Ext.SetFadeLevel(1.0f);

            _sprite_BaseBKG_Ext.StartAnimation();

            _sprite_BaseMeter.GetAEComp().SetLayerDisabled(4, true);



            // Acts on the current set, which is the base set whenever the equalizer runs.
            MichaelJacksonIconBlackOrWhiteReelSet currentReelset =   GetCurrentReelSet();

            for( int i = 0; i < 5; i++)

            {

                (currentReelset.GetReel(i) as MichaelJacksonIconBlackOrWhiteSlotReel).SetUseTallReelRect(true);

            }



            // The game's bet count and the reel set's count move together, so line evaluation
            // covers all 70 tall-layout lines.
            m_iNumberOfPaylines                                     = 70;

            m_iPaylinesBetCount                                     = m_iNumberOfPaylines;

            currentReelset.SetPaylinesBetCount(m_iPaylinesBetCount);

            (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).ClipRect = _rect_BaseSymbolAnimClipRect_Ext;

        }//End ExtendReelSet



        /// <summary>
        /// Exact inverse of ExtendReelSet. ResetSpinBasedVariables schedules it 400 ms into the
        /// spin after an equalizer or bad-wilds spin.
        /// </summary>
        private void ResetReelSet()

        {

            _sprite_BaseLogo.SetFadeLevel(1.0f);



            _sprite_BaseReelFrame.SetFadeLevel(1.0f);

            _sprite_BaseReelFrame_Ext.SetFadeLevel(0.0f);

            _sprite_BaseBKG.SetFadeLevel(1.0f);

            _sprite_BaseBKG.StartAnimation();

            _sprite_BaseBKG_Ext.SetFadeLevel(0.0f);

            _sprite_BaseBKG_Ext.StopAnimation();

            _sprite_BaseMeter.GetAEComp().SetLayerDisabled(4, false);



            MichaelJacksonIconBlackOrWhiteReelSet currentReelset =   GetCurrentReelSet();

            for( int i = 0; i < 5; i++)

            {

                (currentReelset.GetReel(i) as MichaelJacksonIconBlackOrWhiteSlotReel).SetUseTallReelRect(false);

            }



            // Back to 30 lines, the value InitPreAssetVariables starts with.
            m_iNumberOfPaylines                                     = 30;

            m_iPaylinesBetCount                                     = m_iNumberOfPaylines;

            currentReelset.SetPaylinesBetCount(m_iPaylinesBetCount);

            (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).ClipRect = _rect_BaseSymbolAnimClipRect;

        }//End ResetReelSet

        #endregion



        /// <summary>
        /// Builds one symbol array per reel set, sized by SYMBOL_COUNT_FOR_REEL_SET, and gives each
        /// symbol a size, animation comp, pays and render flags. It then marks wild and bonus
        /// symbols. InitReelSets passes these arrays to the reels, so it must run first.
        /// </summary>
        protected override void InitSymbolLists()

        {

            base.InitSymbolLists();



            _symbols_Game = new HydraSymbol[6][];

            int symbolIter;

            HydraSymbol symToSet;

            // Symbol size per set: base uses rect 5, the four black-or-white sets share rect 4,
            // boom box uses rect 6.
            PhantomRect[] symbolRects = new PhantomRect[6];

            //REELSET ID 0 IS Base

            symbolRects[(int)MJIconBWReelSetIds.BASE] = _assetMap_Game.Coords.GetRect(5);



            //REELSET ID 1 <-> 4 IS BLACK OR WHITE REELS

            symbolRects[(int)MJIconBWReelSetIds.BLACK_OR_WHITE] = _assetMap_Game.Coords.GetRect(4);

            symbolRects[(int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE] = _assetMap_Game.Coords.GetRect(4);

            symbolRects[(int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE] = _assetMap_Game.Coords.GetRect(4);

            symbolRects[(int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL] = _assetMap_Game.Coords.GetRect(4);



            //REELSET ID 5 IS BOOM BOX REELS

            symbolRects[(int)MJIconBWReelSetIds.BOOM_BOX] = _assetMap_Game.Coords.GetRect(6);



            // False only during the first pass (reel set 0). Particles are attached to the asset
            // map's shared comps, so attaching once avoids stacking duplicate layers.
            bool isFirstReelSet = false;



            for (int reelsetLoop = 0; reelsetLoop < 6; reelsetLoop++)

            {

                _symbols_Game[reelsetLoop] = new HydraSymbol[MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_COUNT_FOR_REEL_SET[reelsetLoop]];



                for (symbolIter = 0; symbolIter < MichaelJacksonIconBlackOrWhiteSlotEnums.SYMBOL_COUNT_FOR_REEL_SET[reelsetLoop]; symbolIter++)

                {

                    // Black-or-white sets use their own comps for symbols 1 to 6. Every other
                    // symbol, including black-or-white symbol 0, uses the base comp with the same
                    // index.
                    if(ShouldSetupBlackOrWhiteSymbols(reelsetLoop, symbolIter))

                    {

                        symToSet = new HydraSymbol(symbolIter, null,

                            symbolRects[reelsetLoop].w,

                            symbolRects[reelsetLoop].h);



                        symToSet.SetAECompAsSymbolAnimation(_assetMap_Game._aeComps_BlackOrWhiteSymbolAECompsForReels[symbolIter]);

                    }

                    else

                    {

                        symToSet = new HydraSymbol(symbolIter, null,

                            symbolRects[reelsetLoop].w,

                            symbolRects[reelsetLoop].h);



                        symToSet.SetAECompAsSymbolAnimation(_assetMap_Game._aeComps_BaseSymbolAECompsForReels[symbolIter]);

                    }



                    //Only setup symbol animations on the main reelstrip

                    if (!isFirstReelSet && _assetMap_Game._aeComps_BaseSymbolAEComps.ContainsKey(symbolIter))

                    {

                        // Attaches base-layout effects first, then the black-or-white-layout
                        // effects to that symbol's black-or-white comp if it has one.
                        SetupSymbolAttaches(_assetMap_Game._aeComps_BaseSymbolAEComps[symbolIter], symbolIter, (int)SymbolAttachingReelIDS.BASE);



                        if(_assetMap_Game._aeComps_BlackOrWhiteSymbolAEComps.ContainsKey(symbolIter))

                        {

                            SetupSymbolAttaches(_assetMap_Game._aeComps_BlackOrWhiteSymbolAEComps[symbolIter], symbolIter, (int)SymbolAttachingReelIDS.BLACKORWHITE);

                        }



                        // Only reel set 0's symbol objects get an explicit animation duration,
                        // taken from the base comp.
                        symToSet.SetAnimationDuration(_assetMap_Game._aeComps_BaseSymbolAEComps[symbolIter].GetAnimationDuration(-1,-1,-1.0f));

                    }



                    // Pays come from the math model by symbol index, so each set's symbol i shares
                    // symbol i's pay table.
                    symToSet.SetSymbolPay(mathModel.GetHydraSymbolPays(symbolIter));

                    symToSet.SetRenderBehavior(false, false);



                    _symbols_Game[reelsetLoop][symbolIter]   = symToSet;

                    _symbols_Game[reelsetLoop]                      = _symbols_Game[reelsetLoop];

                }



                // From now on the attachment block is skipped.
                isFirstReelSet = true;

            }//end iterating through all reelsets



            //Handle wild behaviors

            //REEL ID 0: Base

            _symbols_Game[(int)MJIconBWReelSetIds.BASE][(int)MJIconBWBaseReelsetSymbolIds.WILD].SetWildBehavior(true, true);

            // Base symbols 13 and 14 also act as wild. Symbol 13 is the one SetupPostSpinVariables
            // looks for on reel 2 to start the wild feature.
            _symbols_Game[(int)MJIconBWReelSetIds.BASE][13].SetWildBehavior(true, true);

            _symbols_Game[(int)MJIconBWReelSetIds.BASE][14].SetWildBehavior(true, true);

            // AddWinningLinesForBonus finds these symbols through IsBonusSymbol to build the bonus
            // line.
            _symbols_Game[(int)MJIconBWReelSetIds.BASE][(int)MJIconBWBaseReelsetSymbolIds.BONUS].SetIsBonusSymbol(true);

            //REEL ID 1 <-> 4: Black Or White

            _symbols_Game[(int)MJIconBWReelSetIds.BLACK_OR_WHITE][0].SetWildBehavior(true, true);



            // In each black-or-white set, symbol 0 is the wild.
            _symbols_Game[(int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE][0].SetWildBehavior(true, true);



            _symbols_Game[(int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE][0].SetWildBehavior(true, true);



            _symbols_Game[(int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL][0].SetWildBehavior(true, true);




            //REEL ID 5: Boom Box

            _symbols_Game[(int)MJIconBWReelSetIds.BOOM_BOX][0].SetWildBehavior(true, true);

            // Boom box symbol 12 is wild, and it is also the symbol OnBounceFinished counts for
            // extra spins.
            _symbols_Game[(int)MJIconBWReelSetIds.BOOM_BOX][12].SetWildBehavior(true, true);

        }//End InitSymbolLists



        /// <summary>
        /// True only for symbol IDs 1 to 6 in the four black-or-white sets. Example:
        /// (BLACK_OR_WHITE, 3) is true, while (BLACK_OR_WHITE, 0) and (BASE, 3) are false.
        /// </summary>
        private bool ShouldSetupBlackOrWhiteSymbols(int reelSetID, int symbolID)

        {

            //REEL ID 1 <-> 4 Black Or White

            if ((reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE ||

                reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

                reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE ||

                reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL) && symbolID <= 6 && symbolID > 0)

            {

                return true;

            }



            return false;

        }//End ShouldSetupBlackOrWhiteSymbols(int reelSetID, int symbolID)



        /// <summary>
        /// True for any of the four black-or-white reel set IDs.
        /// </summary>
        private bool IsBlackOrWhiteReelSetID(int reelSetID)

        {

            return (reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE ||

                    reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

                    reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE ||

                    reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL);

        }



        /// <summary>
        /// Attaches particle or comp sprites to layers of one symbol animation comp, chosen by
        /// symbol and by layout, because base and black-or-white comps hold the same effect on
        /// different layer numbers. Symbols with no case get nothing.
        /// </summary>
        private void SetupSymbolAttaches(AnimatingAEComposition aeCompToAttachTo, int symEnum, int reelSetID)

        {

            // All attached layers play along with the comp. Each attach helper sets this flag
            // again.
            aeCompToAttachTo.SetAttachedLayersToAnimateSimultaneously(true);



            switch(symEnum)

            {

                // Wild: a clipped wild comp goes in layer 0 and the wild particle in layer 8, for
                // either layout.
                case (int)MJIconBWBaseReelsetSymbolIds.WILD:

                    {

                        AttachAECompSpriteToLayer(aeCompToAttachTo, 0, _assetMap_Game._aeComp_BG_Sym_WildClipped_AECompData, true, false);

                        AttachParticleSpriteToLayer(aeCompToAttachTo, 8, _assetMap_Game._particle_BG_Sym_Wild, true,false,true,false);

                    }

                    break;

                // Symbol A uses layers 3 and 7 in the base comp and 4 and 8 in the black-or-white
                // comp.
                case (int)MJIconBWBaseReelsetSymbolIds.DEFAULT_A:

                    {

                        if (reelSetID == (int)SymbolAttachingReelIDS.BASE)

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 3, _assetMap_Game._particle_BG_Sym_A_Mid, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 7, _assetMap_Game._particle_BG_Sym_Front, true, false, true, false);

                        }

                        else if (IsBlackOrWhiteReelSetID(reelSetID))

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 4, _assetMap_Game._particle_BG_Sym_A_Mid, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 8, _assetMap_Game._particle_BG_Sym_Front, true, false, true, false);

                        }

                    }

                    break;

                // Symbol B uses layers 6 and 10 in both layouts.
                case (int)MJIconBWBaseReelsetSymbolIds.DEFAULT_B:

                    {

                        if(reelSetID == (int)SymbolAttachingReelIDS.BASE)

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 6, _assetMap_Game._particle_BG_Sym_B_Mid, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 10, _assetMap_Game._particle_BG_Sym_Front, true, false, true, false);

                        }

                        else if(IsBlackOrWhiteReelSetID(reelSetID))

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 6, _assetMap_Game._particle_BG_Sym_B_Mid, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 10, _assetMap_Game._particle_BG_Sym_Front, true, false, true, false);

                        }

                    }

                    break;

                // Symbol C uses layers 3 and 7 in the base comp and 2 and 6 in the black-or-white
                // comp.
                case (int)MJIconBWBaseReelsetSymbolIds.DEFAULT_C:

                    {

                        if (reelSetID == (int)SymbolAttachingReelIDS.BASE)

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 3, _assetMap_Game._particle_BG_Sym_C_Mid, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 7, _assetMap_Game._particle_BG_Sym_Front, true, false, true, false);

                        }

                        else if (IsBlackOrWhiteReelSetID(reelSetID))

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 2, _assetMap_Game._particle_BG_Sym_C_Mid, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 6, _assetMap_Game._particle_BG_Sym_Front, true, false, true, false);

                        }

                    }

                    break;

                // Symbols D, E and F each have their own base particles. In black-or-white comps
                // all three share one particle in layer 5.
                case (int)MJIconBWBaseReelsetSymbolIds.DEFAULT_D:

                    {

                        if(reelSetID == (int)SymbolAttachingReelIDS.BASE)

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 1, _assetMap_Game._particle_BG_Sym_D, true, false, true, false);

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 13, _assetMap_Game._particle_BG_Sym_D_AboveSparkles, true, false, true, false);

                        }

                        else if(IsBlackOrWhiteReelSetID(reelSetID))

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 5, _assetMap_Game._particle_BW_Sym_D_E_F, true, false, true, false);

                        }

                               

                    }

                    break;

                case (int)MJIconBWBaseReelsetSymbolIds.DEFAULT_E:

                    {

                        if(reelSetID == (int)SymbolAttachingReelIDS.BASE)

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 1, _assetMap_Game._particle_BG_Sym_E, true, false, true, false);

                        }

                        else if(IsBlackOrWhiteReelSetID(reelSetID))

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 5, _assetMap_Game._particle_BW_Sym_D_E_F, true, false, true, false);

                        }

                    }

                    break;

                case (int)MJIconBWBaseReelsetSymbolIds.DEFAULT_F:

                    {

                        if(reelSetID == (int)SymbolAttachingReelIDS.BASE)

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 1, _assetMap_Game._particle_BG_Sym_F, true, false, true, false);

                        }

                        else if(IsBlackOrWhiteReelSetID(reelSetID))

                        {

                            AttachParticleSpriteToLayer(aeCompToAttachTo, 5, _assetMap_Game._particle_BW_Sym_D_E_F, true, false, true, false);

                        }

                    }

                    break;

                // The bonus symbol gets the same two particles whichever layout is passed;
                // reelSetID is not checked.
                case (int)MJIconBWBaseReelsetSymbolIds.BONUS:

                    {

                        AttachParticleSpriteToLayer(aeCompToAttachTo, 16, _assetMap_Game._particle_Sym_Bonus_PayTop, true, false, true, false);

                        AttachParticleSpriteToLayer(aeCompToAttachTo, 9, _assetMap_Game._particle_ATTACH_Sym_Bonus_Pay, true, false, true, false);

                    }

                    break;

                // Symbols 12 and 13 are matched by number: 12 gets a particle in layer 1, and 13
                // gets the wild particle in layer 14.
                case 12:

                    {

                        AttachParticleSpriteToLayer(aeCompToAttachTo, 1, _assetMap_Game._particle_ATTACH_BB_Sym_Wild, true, false, true, false);

                    }

                    break;

                case 13:

                    {

                        AttachParticleSpriteToLayer(aeCompToAttachTo, 14, _assetMap_Game._particle_BG_Sym_Wild, true, false, true, false);

                    }

                    break;

            }

        }//End SetupSymbolAttaches



        /// <summary>
        /// Clones the particle system so each attachment owns its instance, wraps it in a sprite,
        /// and places it into the given layer. bCloneInsteadOfReplace is passed on to
        /// ReplaceLayerWithPhantomSprite.
        /// </summary>
        public void AttachParticleSpriteToLayer(AnimatingAEComposition aeComp_AttachTo, int iLayer, 

                                                PhantomParticleSystem particleToAttach, bool bLayersAnimateSimultaneously = true, 

                                                bool bActivateFullOffset = false, bool bCloneInsteadOfReplace = true, bool bLoops = false)

        {

            PhantomSprite particleSprite = PhantomSpriteFactory.CreateParticleSprite(particleToAttach.Clone(), new PhantomPoint(), 1.0f, bActivateFullOffset, true);
            aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, particleSprite, bCloneInsteadOfReplace);
            aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);

        }//End AttachParticleSpriteToLayer



        /// <summary>
        /// Same as the particle helper but for a whole comp, which is cloned so the shared asset is
        /// left untouched.
        /// </summary>
        public void AttachAECompSpriteToLayer(AnimatingAEComposition aeComp_AttachTo, int iLayer, 

                                              AnimatingAEComposition aeCompToAttach, bool bLayersAnimateSimultaneously = true, 

                                              bool bCloneInsteadOfReplace = false)

        {

            PhantomSprite aecompSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompToAttach.Clone(), new PhantomPoint(), 1.0f);
            aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, aecompSprite, bCloneInsteadOfReplace);
            aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);
        }//End AttachAECompSpriteToLayer



        /// <summary>
        /// Creates the shared payline renderer first, because InitReelSet attaches it to each set,
        /// then builds sets 0 to 5 with their symbols and strip probabilities. pListReelSets is
        /// indexed by reel set ID everywhere else, so the sets are appended in ID order.
        /// </summary>
        protected override void InitReelSets()

        {

            base.InitReelSets();



            CreatePaylineRenderer();



            for (int reelSet = 0; reelSet < 6; reelSet++)

            {

                InitReelSet(reelSet, m_iBetPerLine, _symbols_Game[reelSet], pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetReelProbsForSet(reelSet));

            }//End Iterate through Reel sets

        }//End protected override void InitReelSets()



        /// <summary>
        /// Creates the renderer once with both comp dictionaries so it can draw base and
        /// black-or-white symbol animations. Later calls return the same object.
        /// </summary>
        MichaelJacksonIconBlackOrWhitePaylineRenderer CreatePaylineRenderer()

        {

            if (paylineRenderer == null)

            {

                paylineRenderer = new MichaelJacksonIconBlackOrWhitePaylineRenderer(_assetMap_Game._aeComps_BaseSymbolAEComps,

                                                                                    _assetMap_Game._aeComps_BlackOrWhiteSymbolAEComps);



            }



            return paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer;

        }//End CreatePaylineRenderer



        /// <summary>
        /// Each winning line stays on screen 3000 ms before the next one is shown.
        /// </summary>
        public override float GetPaylineCycleInterval()

        {

            return 3000.0f;

        }



        /// <summary>
        /// Builds one five-reel set for an ID and wires the landing, bounce, multiplier and
        /// renderer callbacks into this class. Base reels use base rects and stop sounds,
        /// black-or-white IDs use the shared black-or-white rects, and any other ID uses boom box
        /// rects. Only BASE starts active, visible and broadcasting line info.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)

        {

            base.InitReelSet(reelSetID, betPerLine, symbols, paylines, paylineColors, reelProbs);



            int reelLoop;

            bool isActiveReelSet   = (reelSetID == (int)MJIconBWReelSetIds.BASE);



            //Set up reel set's general properties

            MichaelJacksonIconBlackOrWhiteReelSet reelSet     = new MichaelJacksonIconBlackOrWhiteReelSet(ShowAsCash);



            reelSet.SetNumberOfReels(5);

            // Landing and bounce callbacks come back here so this class can chain reel stops and
            // play landing effects.
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);

            reelSet.AttachOnBounceFinishedDelegate(OnBounceFinished);

            reelSet.SetReelSetID(reelSetID);

            reelSet.SetBetPerLine(betPerLine);

            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);

            reelSet.AttachPaylineShapes(paylines);

            reelSet.AttachPaylineColors(paylineColors);

            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);

            reelSet.AttachPaylineRenderer(paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer);



            //Set up reels

            for (reelLoop = 0; reelLoop < 5; reelLoop++)

            {

                MichaelJacksonIconBlackOrWhiteSlotReel newReel = null;



                if (reelSetID == (int)MJIconBWReelSetIds.BASE)

                {

                    // Each reel gets its normal and tall rect, and SetUseTallReelRect chooses
                    // between them. Only base reels get individual stop sounds.
                    newReel = new MichaelJacksonIconBlackOrWhiteSlotReel(reelLoop, symbols, reelProbs[reelLoop],

                                                3, 6, _rects_Reels[reelLoop],_rects_ReelsExt[reelLoop]);

                    newReel.SetReelStopSound(_assetMap_Game._samples_Reel_Stops[reelLoop]);



                }

                else if(reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE                        || reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

                        reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE           || reelSetID == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

                {

                    newReel = new MichaelJacksonIconBlackOrWhiteSlotReel(reelLoop, symbols, reelProbs[reelLoop],

                                                3, 6, _rects_BlackOrWhiteReels[reelLoop], _rects_BlackOrWhiteReelsExt[reelLoop]);

                }

                else

                {

                    newReel = new MichaelJacksonIconBlackOrWhiteSlotReel(reelLoop, symbols, reelProbs[reelLoop],

                                                3, 6, _rects_BoomBoxReels[reelLoop], _rects_BoomBoxReelsExt[reelLoop]);

                }



                // Reels bounce on landing, which is where OnBounceFinished hooks in, and they
                // start spinning without a wind-up.
                newReel.SetBounceEnabled(true);

                newReel.SetDoesReelWindUpBeforeSpinning(false);

                reelSet.Add(newReel);

            }//End Iterate through reel loop



            // SwitchReelSets later moves these three flags from set to set.
            reelSet.SetIsActive(isActiveReelSet);

            reelSet.SetIsVisible(isActiveReelSet);

            reelSet.SetDoBroadcastLineInfo(isActiveReelSet);

            reelSet.SetMathModel(mathModel as HydraPhantomMathModel);

            reelSet.UsesPayoutEvaluator = false;

            reelSet.Init();

            // Appended last, so a set's list index equals its ID only when sets are built in ID
            // order.
            pListReelSets.Add(reelSet);

        }



        protected override void InitPaylineConfigData()

        {

            base.InitPaylineConfigData();

            // Payline shapes and colours come from the game asset map, replacing whatever the base
            // class set.
            pPaylineConfigData = _assetMap_Game.pPaylines;

        }//End InitPaylineConfigData



        /// <summary>
        /// Fills the bangup tables and builds the celebration manager. _dict_WinAmounts and
        /// _dict_CountupDurations are keyed by celebration context and read in pairs by
        /// UpdateCelebrationBangups.
        /// </summary>
        public override void InitCelebrations()

        {

            base.InitCelebrations();



            // Both base arrays have 18 entries and pair by index; for example, threshold 65 pairs
            // with 2800 ms and 97 with 3500 ms.
            int[] winAmounts_Base = new int[]               {     0,    9,   17,   25,   33,  41,  65,  97,  129,  161,  201,  241,  281,  520, 800, 1250, 1500, 10000000};

            float[] durations_Base = new float[]            {     0.0f, 450, 900, 1200, 1500, 2400, 2800, 3500, 3700, 5400, 6800, 9800, 15500, 22250, 28000, 34000, 39500, 48000};



            _dict_CountupDurations = new Dictionary<int, float[]>();

            _dict_WinAmounts = new Dictionary<int, int[]>();



            _dict_CountupDurations.Add((int)CelebrationContexts.NORMAL, durations_Base);

            _dict_WinAmounts.Add((int)CelebrationContexts.NORMAL, winAmounts_Base);



            // Under the BOW key, the four floats are stored as countup durations and the four ints
            // 0, 499, 999 and 2499 as win amounts. GetTransOutSoundTypeFromWinAmount reads those
            // ints as its thresholds.
            float[] winAmounts_BWReelset = new float[] { 7144.0f, 15529.0f, 22728.0f, 31913.0f};

            int[] durations_BWReelset    = new int[] { 0, 499, 999, 2499};



            _dict_CountupDurations.Add((int)CelebrationContexts.BOW, winAmounts_BWReelset);

            _dict_WinAmounts.Add((int)CelebrationContexts.BOW, durations_BWReelset);



            // FIVE_PERCENT is the boom box context chosen by HandleBoomBoxPrizeType. Its tables
            // are stored the same way as the BOW ones.
            float[] winAmounts_Fg               = new float[]               {10390.0f, 16558.0f, 24350.0f, 38327.0f};

            int[] durations_Fg                  = new int[]               {     0, 499, 999, 2499};



            _dict_CountupDurations.Add((int)CelebrationContexts.FIVE_PERCENT, winAmounts_Fg);

            _dict_WinAmounts.Add((int)CelebrationContexts.FIVE_PERCENT, durations_Fg);



            // Bangups loop and fade out over 500 ms. The bet level may not move the bangup index.
            MichaelJacksonIconBlackOrWhiteSlotCelebrations celebManager = new MichaelJacksonIconBlackOrWhiteSlotCelebrations(_assetMap_Game, ShowAsCash);

            celebManager.SetBangupFadeOutDuration(500.0f);

            celebManager.SetDoesBangupLoop(true);

            celebManager.SetBetPerLine(m_iBetPerLine);

            celebManager.InitFreeSpinSamples(null, null, null);

            celebManager.SetAllowBangUpIndexToChangeBecauseOfBetLevel(false);

            // Celebration levels 0 to 4 start at 0, 10, 20, 30 and 50, in units defined by the
            // celebration manager.
            celebManager.SetThreshold(0, 0);

            celebManager.SetThreshold(1, 10);

            celebManager.SetThreshold(2, 20);

            celebManager.SetThreshold(3, 30);

            celebManager.SetThreshold(4, 50);



            // Levels 1 and 2 use the coin particle and levels 3 and 4 the gem particle, each
            // looping with a 2000 ms delay.
            celebManager.AddMainParticleSystem(_assetMap_Game._particle_MJ_BigWin_Coins, 1);

            celebManager.AddMainParticleSystem(_assetMap_Game._particle_MJ_BigWin_Coins, 2);

            celebManager.AddMainParticleSystem(_assetMap_Game._particle_MJ_BigWin_Gems, 3);

            celebManager.AddMainParticleSystem(_assetMap_Game._particle_MJ_BigWin_Gems, 4);



            celebManager.SetMainAreaParticleSystemToLoopWithDelay(1, true, 2000);

            celebManager.SetMainAreaParticleSystemToLoopWithDelay(2, true, 2000);

            celebManager.SetMainAreaParticleSystemToLoopWithDelay(3, true, 2000);

            celebManager.SetMainAreaParticleSystemToLoopWithDelay(4, true, 2000);



            // Assigned before UpdateCelebrationBangups, which reads pSlotCelebrationManager.
            pSlotCelebrationManager                                 = celebManager;

            UpdateCelebrationBangups((int)CelebrationContexts.NORMAL);



        }//End InitCelebrations



        /// <summary>
        /// Loads the bangup and stinger samples for a celebration context and the matching win and
        /// duration tables. NORMAL, EQUALIZER and BADWILD read key NORMAL or 0, BOW reads key BOW,
        /// and any other value gets the boom box samples and its own key. Callers may pass only
        /// contexts with tables stored in InitCelebrations, because a missing key makes the lookup
        /// throw.
        /// </summary>
        private void UpdateCelebrationBangups(int iRollupType)

        {

            int winTally;



            if(iRollupType == (int)CelebrationContexts.NORMAL)

            {

                (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).DoingRandomWildFeature = false;

                pSlotCelebrationManager.InitBaseSamples(_assetMap_Game._samples_BaseBangups, _assetMap_Game._samples_BaseStingers);



                winTally                                          =   (int)CelebrationContexts.NORMAL;

            }

            else if(iRollupType == (int)CelebrationContexts.EQUALIZER)

            {

                (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).DoingRandomWildFeature = true;

                // Both random-wild contexts flag the celebration manager and use table key 0.
                pSlotCelebrationManager.InitBaseSamples(_assetMap_Game._samples_BaseEqualizerBangups, _assetMap_Game._samples_BaseEqualizerStingers);



                winTally = 0;

            }

            else if(iRollupType == (int)CelebrationContexts.BADWILD)

            {

                (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).DoingRandomWildFeature = true;

                pSlotCelebrationManager.InitBaseSamples(_assetMap_Game._samples_BaseBadWildBangups, _assetMap_Game._samples_BaseBadWildStingers);



                winTally                                                    =   0;

            }

            else if(iRollupType == (int)CelebrationContexts.BOW )

            {

                // The BOW and boom box branches set the bangup fade-out to 0. The NORMAL branch
                // does not set it back to the 500 ms set in InitCelebrations.
                pSlotCelebrationManager.InitBaseSamples(_assetMap_Game._samples_BlackOrWhiteBangups, _assetMap_Game._samples_BlackOrWhiteStingers);

                pSlotCelebrationManager.SetBangupFadeOutDuration(0.0f);

                winTally = iRollupType;

            }

            else

            {

                pSlotCelebrationManager.InitBaseSamples(_assetMap_Game._samples_BoomBoxBangups, _assetMap_Game._samples_BoomBoxStingers);

                pSlotCelebrationManager.SetBangupFadeOutDuration(0.0f);

                winTally                                                =   iRollupType;

            }



            // Win amounts and countup durations are always taken from the same key.
            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(_dict_WinAmounts[winTally], _dict_CountupDurations[winTally]);

        }//End UpdateCelebrationBangups



        /// <summary>
        /// Supplies the free-game total, including the starting amount added in
        /// ResetSpinBasedVariables, to the trans-out bonus.
        /// </summary>
        private long GetFreeSpinsWinAmountForTransOut()

        {

            return m_i64FreeSpinWinAmount;

        }//End GetFreeSpinsWinAmountForTransOut



        /// <summary>
        /// Buckets a win into types 0 to 3 against the BOW win table 0, 499, 999, 2499: above 2499
        /// gives 3, above 999 gives 2, above 499 gives 1, and anything else gives 0. Example: 1000
        /// gives 2, while exactly 999 gives 1 because each test is strictly greater.
        /// </summary>
        private int GetTransOutSoundTypeFromWinAmount(long winAmount)

        {

            int transoutSoundType;



            if(winAmount > _dict_WinAmounts[(int)CelebrationContexts.BOW][3])

            {

                transoutSoundType = 3;

            }

            else if(winAmount > _dict_WinAmounts[(int)CelebrationContexts.BOW][2])

            {

                transoutSoundType = 2;

            }

            else if(winAmount > _dict_WinAmounts[(int)CelebrationContexts.BOW][1])

            {

                transoutSoundType = 1;

            }

            else

            {

                transoutSoundType = 0;

            }



            return transoutSoundType;

        }//End GetTransOutSoundTypeFromWinAmount



        #region slot event handling

        /// <summary>
        /// Registers HandlePayoutFinished for FINISHED_PAYOUT. RemoveSlotEventListeners removes the
        /// same handler, so the two stay paired.
        /// </summary>
        public override void AddSlotEventListeners()

        {

            base.AddSlotEventListeners();

            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandlePayoutFinished);

        }//End AddSlotEventListeners



        public override void RemoveSlotEventListeners()

        {

            base.RemoveSlotEventListeners();

            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.FINISHED_PAYOUT, HandlePayoutFinished);

        }//End RemoveSlotEventListeners

        #endregion



        #region Audio handling

        /// <summary>
        /// Outside free spins it cancels the idle-music countdown. If the reel-spin music is
        /// playing, it raises it to full over fFadeInTime; if not, it resets bangups to NORMAL,
        /// queues a fade-in and starts the bangups. The intro fades out in every case, free spins
        /// included.
        /// </summary>
        public override void StartStoryboardMusic(float fFadeInTime)

        {

            if (!IsDoingFreeSpins)

            {

                _bDummyActionQueued                                 = false;

                

                // Clearing the timer and its flag keeps UpdateGameObjects from fading the music
                // down right after it comes back.
                _sprite_AmbientMusicTimer.ClearActionsQueue();

                PhantomSample storyBoardMusic = GetStoryboardMusicSample();

                if (storyBoardMusic != null)

                {

                    // Dropping earlier queued sound actions keeps a pending fade from overriding
                    // this one.
                    _sprite_SoundHandler.ClearActionsQueue();

                    if (storyBoardMusic.IsPlaying())

                    {

                        // Fades from the current volume, so a half-faded track ramps up smoothly
                        // instead of restarting.
                        storyBoardMusic.SetFade(fFadeInTime, storyBoardMusic.GetVolume(), PhantomSample.SAMPLE_MAX_VOLUME);

                    }

                    else

                    {

                        UpdateCelebrationBangups((int)CelebrationContexts.NORMAL);

                        _sprite_SoundHandler.QueueFadeInSound(CurrentTime, fFadeInTime, storyBoardMusic, true);

                        (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).StartBangups();

                    }

                }

            }

            FadeOutIntro(fFadeInTime);

        }//End StartStoryboardMusic



        /// <summary>
        /// The reel-spin loop serves as base music. The landing and idle fades in this class act on
        /// this same sample.
        /// </summary>
        public override PhantomSample GetStoryboardMusicSample()

        {
            return _assetMap_Game._sample_MJ3_BG_ReelSpin;

        }



        public override PhantomSample GetIntroMusic()
        {

            return _assetMap_Game._sample_MJ3_Intro;

        }



        /// <summary>
        /// Does nothing and does not call the base. Base music is lowered by the idle fade and
        /// stopped by StopAllAmbientSounds.
        /// </summary>
        public override void StopStoryboardMusic(float fFadeOutTime)
        {

        }



        /// <summary>
        /// Besides the base sounds, stops the reel-spin loop and the celebration bangups.
        /// </summary>
        protected override void StopAllAmbientSounds()

        {

            base.StopAllAmbientSounds();

            _assetMap_Game._sample_MJ3_BG_ReelSpin.Stop();

            (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).StopBangups();

        }

        #endregion



        #region Reel operations



        /// <summary>
        /// Chains reel stops. When a reel lands, the landing handling returns a delay and the next
        /// reel is stopped after it. SetupPostSpinVariables stops reel 0, so this chain lands reels
        /// 1 to 4 in order.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)

        {

            base.HandleReelLandedEvent(reelSetID, reelID);

            int reelIdPlusOne               =    reelID+1;

            MichaelJacksonIconBlackOrWhiteReelSet currentReelSet    =   pListReelSets[reelSetID] as MichaelJacksonIconBlackOrWhiteReelSet;

            // With five reels, reel 4 gives 4 + 1 == 5 and ends the chain.
            bool   reelIdPlusOneAtEndOfReelsetArray = (reelIdPlusOne == currentReelSet.GetNumberOfReels());



            // 200 ms normally, or 1800 ms after reel 2 when two bonus symbols are in (see
            // HandleAnySymbolLanding).
            float timeToPositionReels       =   HandleAnySymbolLanding(currentReelSet, reelID);



            if(!reelIdPlusOneAtEndOfReelsetArray)

            {

                currentReelSet.StopReel(reelIdPlusOne, timeToPositionReels);

            }

        }



        /// <summary>
        /// Runs effects after a reel's bounce. In the base game it ends wild anticipation on reel
        /// 2, plays the wild landing on reels 2 and 4 during a wild feature, or plays bonus
        /// landings on reels 1 to 3. In boom box free spins it looks for symbol 12 on reels 1 to 3
        /// and books a plus-one spin.
        /// </summary>
        public override void OnBounceFinished(int iReelSetID, int iReelID)

        {

            float currentTime = PhantomUtil.PhantomGetTimeMS();

            if(!IsDoingFreeSpins)

            {

                // Anticipation started in SetupPostSpinVariables ends when reel 2 settles: the
                // wind-up sound fades, the dimming boxes fade from 0.4 back to 0 after 200 ms, and
                // the particle stops.
                if(_bShouldAnticipateForWildFeature && iReelID == 2)

                {

                    if(_assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle.IsPlaying())

                    {

                        _assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle.SetFadeOut(100);

                    }



                    _sprite_LeftReelsDimmingBlackBox.QueueFade(currentTime + 200.0f, 0.4f, 0.0f, 100);

                    _sprite_RightReelsDimmingBlackBox.QueueFade(currentTime + 200.0f, 0.4f, 0.0f, 100);

                    _sprite_WildFeatureAnticipation.QueueStopAnimation(currentTime);

                    _sprite_SoundHandler.QueueFadeOutSound(currentTime, 100.0f, _assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle, false);

                    _bShouldAnticipateForWildFeature = false;

                }



                // During a wild feature no bonus landings play. Reel 2 starts the wild landing and
                // reel 4 stops its particle.
                if(_bDoingEqualizerThisSpin || _bDoingBadWildsThisSpin)

                {

                    if(iReelID == 2)

                    {

                        PlayWildLandingOnMiddleReel(currentTime);

                    }

                    else if(iReelID == 4)

                    {

                        _sprite_WildLandingParticle.QueueStopAnimation(currentTime);

                    }

                }

                else

                {

                    // Each reel's bonus method plays only when that reel was flagged in
                    // SetupPostSpinVariables.
                    switch(iReelID)

                    {

                        case 1:

                            {

                                PlayBonusHitOnReelID1(currentTime);

                            }break;

                        case 2:

                            {

                                PlayBonusHitOnReelID2(currentTime);

                            }break;

                        case 3:

                            {

                                PlayBonusHitOnReelID3(currentTime);

                            }break;

                        default:break;

                    }

                }

            }

            else if (_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX && _iBoomBoxTotalNumberOfSpins <= 25 && iReelID >= 1 && iReelID <= 3)

            {

                // Plus-one symbols count only while at most 25 spins are awarded, and only on
                // reels 1 to 3, the reels with plus-one animations.
                MichaelJacksonIconBlackOrWhiteReelSet currentReelset = GetCurrentReelSet();



                // Row of symbol 12 among the three rendered rows, or -1 if it is not there.
                int symbolRow = GetSymbolRow(currentReelset, iReelID, 12);



                // Keeps the total at 25 or below. Trace: with 24 projected, a symbol on reel 1
                // raises it to 25, and a second on reel 2 in the same spin is ignored because 25 +
                // 1 > 25.
                if(symbolRow > -1 && _iBoomBoxTotalNumberOfSpinsAfterThisSpin+1 <= 25)

                {

                    _iBoomBoxTotalNumberOfSpinsAfterThisSpin++;

                    // This books the plus-one bonus in AddPrePayBonusRoundsToQueue. The spin
                    // itself is added when that bonus calls IncrementTotalBoomBoxFreeGameCount.
                    _bShouldDoPlusOneFreeSpinsBonus = true;



                    PhantomPoint symMidPosition = currentReelset.GetSymbolMidPosition(iReelID, symbolRow);

                    // Stored per reel for the plus-one bonus and cleared in
                    // ResetSpinBasedVariables.
                    _points_LocationsOfPlusOneFreeGameSymbols[iReelID] = symMidPosition;



                    _dict_ReelIdToBoomBoxPlusOneAnim[iReelID].SetMidPosition(symMidPosition);

                    _dict_ReelIdToBoomBoxPlusOneAnim[iReelID].SetFadeLevel(1.0f);

                    _dict_ReelIdToBoomBoxPlusOneAnim[iReelID].StartAnimation();



                    // Through spin 10 the landing sound comes from the first sound array, later
                    // from the second. Both are indexed by reel ID.
                    if(_iBoomBoxSpinCount <= 10)

                    {

                        _assetMap_Game._samples_PlusOneFreeGameLandingSoundsBillieJean[iReelID].Play();

                    }

                    else

                    {

                        _assetMap_Game._samples_PlusOneFreeGameLandingSoundsBeatIt[iReelID].Play();

                    }

                }

            }

        }//End OnBounceFinished(int iReelSetID, int iReelID)



        /// <summary>
        /// Plays reel 1's bonus landing when reel 1 was flagged.
        /// </summary>
        private void PlayBonusHitOnReelID1(float fTime)

        {

            int reelID = 1;

            MichaelJacksonIconBlackOrWhiteReelSet currentReelSet = GetCurrentReelSet();

            MichaelJacksonIconBlackOrWhiteSlotReel reel = currentReelSet.GetReel(reelID) as MichaelJacksonIconBlackOrWhiteSlotReel;

            bool shouldBonusSymAnimate = _dict_ReelIDToShouldBonusSymAnimate[reelID];



            if(shouldBonusSymAnimate)

            {

                HandleBonusSymbolLanding(fTime, reelID, currentReelSet, reel);

            }

        }



        /// <summary>
        /// When reel 2 also shows a bonus, the base music dips to minimum over 100 ms, leaving room
        /// for the trigger sounds.
        /// </summary>
        private void PlayBonusHitOnReelID2(float fTime)

        {

            int reelID = 2;

            MichaelJacksonIconBlackOrWhiteReelSet currentReelSet = GetCurrentReelSet();

            MichaelJacksonIconBlackOrWhiteSlotReel reel = currentReelSet.GetReel(reelID) as MichaelJacksonIconBlackOrWhiteSlotReel;

            bool shouldBonusSymAnimate = _dict_ReelIDToShouldBonusSymAnimate[reelID];



            if(shouldBonusSymAnimate)

            {

                HandleBonusSymbolLanding(fTime, reelID, currentReelSet, reel);



                _assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade(100.0f, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), PhantomSample.SAMPLE_MIN_VOLUME);

            }

        }



        /// <summary>
        /// Under a skill stop it first stops reel 2's trigger sound (index reelID - 2 = 1, the
        /// index HandleBonusSymbolLanding uses for reel 2). Without a bonus on reel 3, music
        /// returns to full over 100 ms, undoing reel 2's dip.
        /// </summary>
        private void PlayBonusHitOnReelID3(float fTime)

        {

            int reelID = 3;

            MichaelJacksonIconBlackOrWhiteReelSet currentReelSet = GetCurrentReelSet();

            MichaelJacksonIconBlackOrWhiteSlotReel reel = currentReelSet.GetReel(reelID) as MichaelJacksonIconBlackOrWhiteSlotReel;

            bool shouldBonusSymAnimate = _dict_ReelIDToShouldBonusSymAnimate[reelID];

            if(m_bDoingSkillStop)

            {
                _assetMap_Game._samples_Bonus_Triggers[reelID-2].Stop();
            }

            if(shouldBonusSymAnimate)

            {

                HandleBonusSymbolLanding(fTime, reelID, currentReelSet, reel);

            }

            else
            {

                _assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade(100.0f, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), PhantomSample.SAMPLE_MAX_VOLUME);
            }

        }



        /// <summary>
        /// Hides the landed bonus symbol and plays its reel's landing comp at the symbol's mid
        /// position, together with that reel's trigger sound; the comp for reel N is index N - 1.
        /// It is called only for flagged reels, so the row lookup finds a symbol.
        /// HandleBonusSymbolAnimation shows the symbol again.
        /// </summary>
        private void HandleBonusSymbolLanding(float fTime, int iReelId, MichaelJacksonIconBlackOrWhiteReelSet reelset, MichaelJacksonIconBlackOrWhiteSlotReel pReel)

        {

            int symbolRow = GetSymbolRow(reelset, iReelId, MJIconBWBaseReelsetSymbolIds.BONUS);

            HydraSymbol hydraSymToSetAnimOn = pReel.GetReelSymbol(symbolRow);

            PhantomPoint symMidPosition = hydraSymToSetAnimOn.GetMidPosition();

            hydraSymToSetAnimOn.SetVisibility(false);



            _sprite_BonusSymLandingAecomp[iReelId-1].SetMidPosition(symMidPosition);

            _sprite_BonusSymLandingAecomp[iReelId-1].QueueFade(fTime, 1.0f, 0.0f);

            _sprite_BonusSymLandingAecomp[iReelId-1].QueueStartAnimation(fTime);

            _assetMap_Game._samples_Bonus_Triggers[iReelId-1].Play();

        }



        /// <summary>
        /// Starts the middle-reel wild particle and hit sound, and dips base music under them.
        /// </summary>
        private void PlayWildLandingOnMiddleReel(float fTime)

        {

            _sprite_WildLandingParticle.QueueStartAnimation(fTime);

            _assetMap_Game._sample_MJ3_WildFeature_WildHit.Play();

            _assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade(100.0f, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), PhantomSample.SAMPLE_MIN_VOLUME);

        }



        /// <summary>
        /// -1 is the "not found" row from GetSymbolRow.
        /// </summary>
        private static bool IsRowIdValid( int iRow )

        {

            bool bResult = ( iRow != -1 );



            return bResult;

        }//End IsRowIdValid( int iRow )



        /// <summary>
        /// Delay before the next reel stops. It is 200 ms, or 1800 ms when reel 2 has landed in the
        /// base game with a bonus flagged and no wild feature or skill stop. Reels are flagged in
        /// order, so the longer wait before reel 3 happens only when reels 1 and 2 both show bonus
        /// symbols.
        /// </summary>
        private float HandleAnySymbolLanding(MichaelJacksonIconBlackOrWhiteReelSet reelSet, int iReelID)

        {

            float delay = 200;

            if(!IsDoingFreeSpins)

            {

                bool isReelIDIdxSymbol = (iReelID == 2);

                if(isReelIDIdxSymbol)

                {

                    if (!_bDoingEqualizerThisSpin && !_bDoingBadWildsThisSpin)

                    {
                        bool shouldBonusSymAnimate = _dict_ReelIDToShouldBonusSymAnimate[iReelID];

                        if (shouldBonusSymAnimate && !m_bDoingSkillStop)

                        {                        
                            delay = 1800;
                        }
                    }

                }

            }

            

            return delay;

        }//End HandleAnySymbolLanding



        /// <summary>
        /// Sets every row of a reel from one above its first rendered row through row 7 to WILD on
        /// the current set. On reel 2, row 5 is left unchanged.
        /// </summary>
        private void TurnAllSymbolsOnReelToWild(int reelID)

        {

            HydraReelSet currentReelset = GetCurrentReelSet();



            for (int symRow = currentReelset.GetReel(reelID).FirstRenderedRow - 1; symRow <= 7; symRow++)

            {

                if(reelID == 2)

                {

                    if(symRow == 5)

                    {

                        continue;

                    }

                }



                currentReelset.SetSymbolType(reelID, symRow, (int)MJIconBWBaseReelsetSymbolIds.WILD);

            }

        }//End TurnAllSymbolsOnReelToWild

        #endregion



        /// <summary>
        /// After payout in the base game: after a wild feature it fades that feature's loop and
        /// restarts base music 200 ms later; when leaving free spins it ends the trans-out statue
        /// animations; otherwise it restarts the 4000 ms idle countdown after which
        /// UpdateGameObjects fades the music down.
        /// </summary>
        private void HandlePayoutFinished( SlotEvent e )

        {

            if(!IsDoingFreeSpins)

            {

                if(_bDoingEqualizerThisSpin)

                {

                    HydraTime.StartTimer(200.0f, false, -1, StartBaseAmbientMusicAfterDelay);

                    _assetMap_Game._sample_MJ3_WildFeature_Loop.SetFadeOut(100);

                }

                else if (_bDoingBadWildsThisSpin)

                {

                    HydraTime.StartTimer(200.0f, false, -1, StartBaseAmbientMusicAfterDelay);

                    _assetMap_Game._sample_MJ3_Wild_Loop_Bad.SetFadeOut(100);

                }

                else if(bLeavingFreeSpins)

                {

                    _bonus_FreeGamesTransOut.EndStatueAnimations();

                }

                else

                {

                    // The flag is cleared first so no fade fires between clearing the queue and
                    // queuing the new action.
                    _bDummyActionQueued                                 = false;



                    _sprite_AmbientMusicTimer.ClearActionsQueue();

                    _sprite_AmbientMusicTimer.QueueDummyAction(CurrentTime + 4000.0f, 0.0f);

                    _bDummyActionQueued                                 = true;

                }



            }

        }// End HandlePayoutFinished( SlotEvent e )



        /// <summary>
        /// Brings base music back after a wild feature and starts the idle countdown again.
        /// </summary>
        private void StartBaseAmbientMusicAfterDelay()

        {

            StartStoryboardMusic(100.0f);

            _sprite_AmbientMusicTimer.QueueDummyAction(CurrentTime + 4000.0f, 0.0f);

            _bDummyActionQueued = true;

        }



        /// <summary>
        /// On a normal base win the music returns at once through a 100 ms fade. On the spin that
        /// leaves free spins, the celebrations are only told so.
        /// </summary>
        protected override void HandleWinningSpin( long lWinAmount )

        {

            base.HandleWinningSpin(lWinAmount);

            if ( !IsDoingFreeSpins && !_bDoingEqualizerThisSpin && !bLeavingFreeSpins && !_bDoingBadWildsThisSpin )

            {

                StartStoryboardMusic ( 100.0f );

            }

            else if ( bLeavingFreeSpins )

            {

                (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).LeavingFreeSpins = true;

            }

        } // End HandleWinningSpin( long lWinAmount )



        /// <summary>
        /// Losing spins follow the same music paths as HandlePayoutFinished, and after a wild
        /// feature they also stop that feature's first bangup sample.
        /// </summary>
        protected override void HandleLosingSpin()

        {

            base.HandleLosingSpin();


            if(!IsDoingFreeSpins)

            {

                if(_bDoingEqualizerThisSpin)

                {

                    HydraTime.StartTimer(200.0f, false, -1, StartBaseAmbientMusicAfterDelay);

                    _assetMap_Game._sample_MJ3_WildFeature_Loop.SetFadeOut(100.0f);

                    _assetMap_Game._samples_BaseEqualizerBangups[0].Stop();

                }


                else if (_bDoingBadWildsThisSpin)

                {

                    HydraTime.StartTimer(200.0f, false, -1, StartBaseAmbientMusicAfterDelay);

                    _assetMap_Game._sample_MJ3_Wild_Loop_Bad.SetFadeOut(100.0f);

                    _assetMap_Game._samples_BaseBadWildBangups[0].Stop();

                }

                else

                {

                    _bDummyActionQueued                                 = false;

                    _sprite_AmbientMusicTimer.ClearActionsQueue();

                    _sprite_AmbientMusicTimer.QueueDummyAction(CurrentTime + 4000.0f, 0.0f);

                    _bDummyActionQueued                                 = true;

                }

            }

        }//End HandleLosingSpin()



        /// <summary>
        /// Skips reel animation. It broadcasts spin start if asked, spins, sets post-spin state,
        /// then for each active set lands every reel and runs its bounce-finished step at once, in
        /// reel order.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)

        {

            //Broadcast SPIN_STARTED

            if (bBroadcastSpinStarted)

            {

                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines,

                                                                       m_iBetPerLine, m_iMaxBetPerLine,

                                                                       GetTotalBetAmount(true), GetMaxTotalBetAmount(true),

                                                                       IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(),

                                                                       m_iLinesPerBet));

            }



            // Post-spin state is set after spinning and before landing, the same order as an
            // animated spin.
            SpinActiveReels();





            //Get post-spin variable setup

            SetupPostSpinVariables();



            //Immediately Stop reels

            for (int reelSet = 0; reelSet < pListReelSets.Size(); reelSet++)

            {

                if (pListReelSets[reelSet].GetIsActive())

                {

                    for (int reel = 0; reel < pListReelSets[reelSet].GetNumberOfReels(); reel++)

                    {

                        pListReelSets[reelSet].GetReel(reel).InstaSpinHandleReelLandedEvent ( reel );

                        pListReelSets[reelSet].HandleReelLandedEvent(reel);

                        pListReelSets[reelSet].OnBounceFinished(reel);

                    }

                }

            }



        } // End InstaSpinReels



        /// <summary>
        /// Picks the reel under the pointer for cheat dragging; cheatReel ends as (reel set, reel),
        /// or (-1, -1) if nothing is hit. Hit testing uses _rects_CheatReels for every active set,
        /// and the break leaves only the reel loop.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)

        {

            bool bHavePickedReel = false;

            fCheatLastYPos = mousePos.y;

            this.cheatReel[0] = -1;

            this.cheatReel[1] = -1;



            for (int reelSetIter = 0; reelSetIter < pListReelSets.Size(); reelSetIter++)

            {

                if (pListReelSets[reelSetIter].GetIsActive())

                {

                    for (int reelIter = 0; reelIter < pListReelSets[reelSetIter].GetNumberOfReels(); reelIter++)

                    {

                        if (_rects_CheatReels[reelIter].Contains(mousePos))

                        {

                            this.cheatReel[0]   = reelSetIter;

                            this.cheatReel[1]   = reelIter;

                            bHavePickedReel     = true;

                            break;

                        }

                    }

                }

            }



            if (bHavePickedReel)

            {

                this.bIsCheatingReels = true;

                this.fCheatLastYPos = mousePos.y;

            }

        }//End HandleDraggingReels(PhantomPoint mousePos)



        /// <summary>
        /// Starts a 500 ms pulse of the jackpot text on the first winning line shown after a
        /// jackpot stop. _bIsJackpotPulsing keeps later lines from restarting it.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)

        {

            base.HandleShowWinningLine(e);

            if(_bBlinkJackpotText && !_bIsJackpotPulsing)

            {

                float duration                                          =   500.0f;

                _sprite_Jackpot_Font.SetPulseFade(PhantomUtil.PhantomGetTimeMS(), 1.0f, 0.0f, duration, duration, 0);

                _bIsJackpotPulsing                                      =   true;

            }

        }//End HandleShowWinningLine(SlotEvent e)



        public override bool CollectablesEnabled()

        {

            return true;

        }



        /// <summary>
        /// All six sets get 15. The third value is -1 for BASE, 101 for the black-or-white sets and
        /// 102 for boom box, the same IDs AddFreeSpinsToQueue gives the two free-game modes.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)

        {

            base.SetupCollectablesInfo(collectableInfo);



            collectableInfo.SetReelSetInfo((int)MJIconBWReelSetIds.BASE,              15, -1);

            collectableInfo.SetReelSetInfo((int)MJIconBWReelSetIds.BLACK_OR_WHITE,    15, 101);

            collectableInfo.SetReelSetInfo((int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE, 15, 101);

            collectableInfo.SetReelSetInfo((int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE,     15, 101);

            collectableInfo.SetReelSetInfo((int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL,     15, 101);



            collectableInfo.SetReelSetInfo((int)MJIconBWReelSetIds.BOOM_BOX, 15, 102);

        }//End SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)



        /// <summary>
        /// Adds row filters for rows 1 to 3 of reels 0 to 4 on every reel set.
        /// </summary>
        protected override void InitCollectables()

        {

            base.InitCollectables();



            for (int i = 0; i < 5; i++)

            {

                for (int iSym = 1; iSym < 4; iSym++)

                {

                    pSlotCollectablesManager.filterTableController.RowFilterAdd((int)MJIconBWReelSetIds.BASE,       i, iSym);

                    pSlotCollectablesManager.filterTableController.RowFilterAdd((int)MJIconBWReelSetIds.BLACK_OR_WHITE, i, iSym);

                    pSlotCollectablesManager.filterTableController.RowFilterAdd((int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE, i, iSym);

                    pSlotCollectablesManager.filterTableController.RowFilterAdd((int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE,           i, iSym);

                    pSlotCollectablesManager.filterTableController.RowFilterAdd((int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL,           i, iSym);

                    pSlotCollectablesManager.filterTableController.RowFilterAdd((int)MJIconBWReelSetIds.BOOM_BOX,     i, iSym);

                }

            }

        }//End InitCollectables



        /// <summary>
        /// Runs at spin start. It clears last spin's wheel, pickem, landing and trans-out state and
        /// turns off the tall-reel cheat. Then it either advances free-game state (black-or-white
        /// switching or boom box counting) or clears base-game feature leftovers. Last, it clears
        /// the bonus reel flags that SetupPostSpinVariables refills.
        /// </summary>
        protected override void ResetSpinBasedVariables()

        {

            base.ResetSpinBasedVariables();



            _bDoingWheelBonus                                       = false;

            _bDoingPickem                     = false;



            ClearBonusSymbolAnimation();



            // Reset every spin so a multiplier from one pickem never carries into the next credit
            // payout.
            _iPickemMultiplier                                      = 1;

            (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).CanDoBigWin = false;



            if(bLeavingFreeSpins)

            {

                // Trans-out sprites are cleared only on the spin right after leaving free games.
                _bonus_FreeGamesTransOut.ClearSprites();

            }



            bLeavingFreeSpins                                       = false;

            (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).LeavingFreeSpins = false;



            // Calls the toggle again to turn the cheat off, since the flag is true now; the button
            // event is only a placeholder.
            if(_bCHEATShowingTallReels)

            {

                ButtonEvent btnIgnore = new ButtonEvent();

                CheatShowTallReels(btnIgnore);

            }



            if(IsDoingFreeSpins)

            {

                if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE                        || 

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE        || 

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE        ||

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

                {

                    // The free-game total starts at total bet times the math model's initial pay
                    // multiplier, added once per free game. HandleBOWPrizeType put the same amount
                    // in iFreeSpinWinOffset, which is cleared now that the total holds it.
                    // Example: total bet 300 and multiplier 5 add 1500.
                    if(!_bFreeSpinWinAmountAdjusted)

                    {

                        m_i64FreeSpinWinAmount                      +=  GetTotalBetAmount() * (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetFGInitialPayMultiplier();

                        _bFreeSpinWinAmountAdjusted                 =   true;

                        ClearFreeSpinWinOffset();

                    }



                    // Spin number out of the 10 awarded. Trace: 9 remaining gives spin 1, which
                    // runs wild placement; 6 remaining gives spin 4, a reel-set switch.
                    int freeSpinIter                                =   (10 - m_iNumberOfFreeSpins);



                    _bonus_BoWWildPlacement.CurrentSpin             =   freeSpinIter;

                    // Spin 1 runs the wild placement bonus without changing reel set.
                    if(freeSpinIter == 1)

                    {

                        _bDoingMidSpinBonus                         =   true;

                        _currentBonus                               =   _bonus_BoWWildPlacement;

                        _currentBonus.InitBonus();

                    }

                    else if (_ints_BlackOrWhiteSpinsToSwitchReelsets.Contains(freeSpinIter))

                    {

                        // The index moves to 1, 2 and 3 on spins 4, 7 and 10 and picks the next
                        // set from the ordered list. Payline cycling ends first so no line from
                        // the old set stays on screen.
                        _iCurrentBlackOrWhiteReelsetIndex++;

                        EndPaylineCycling();

                        SwitchReelSets(_ints_BlackOrWhiteReelsetIDsOrdered[_iCurrentBlackOrWhiteReelsetIndex]);

                        _bDoingMidSpinBonus = true;

                        _currentBonus = _bonus_BoWWildPlacement;

                        _currentBonus.InitBonus();

                    }

                }//end if we are on a black or white reelset

                else

                {

                    if(!_bFreeSpinWinAmountAdjusted)

                    {

                        m_i64FreeSpinWinAmount                      +=  GetTotalBetAmount() * (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetFGInitialPayMultiplier();

                        _bFreeSpinWinAmountAdjusted                 =   true;

                        ClearFreeSpinWinOffset();

                    }



                    // Every spin after the first moves the scrubber one step and widens the bar
                    // clip by the same step. Trace: spin 2 makes the first move from point 53, and
                    // spin 25 the 24th.
                    if(_iBoomBoxSpinCount > 0)

                    {

                        PhantomPoint currentPosition                =   _sprite_BoomBoxScrubTexture.GetMidPosition();

                        PhantomPoint desiredPosition                =   new PhantomPoint(currentPosition.x + _fScrubXDistanceToMoveEachSpin, currentPosition.y);

                        _sprite_BoomBoxScrubTexture.QueueMove(CurrentTime, currentPosition, desiredPosition, 0.0f);

                        _rect_BoomBoxScrubBarClipRect.w             +=   _fScrubXDistanceToMoveEachSpin;

                    }





                    // The count becomes this spin's number, shown in the spin text.
                    _iBoomBoxSpinCount++;

                    _sprite_BoomBoxSpinCountText.SetText(_iBoomBoxSpinCount.ToString());



                    // Trace: spin 5 equals entry 0, so index 0 is recorded on the switch bonus,
                    // the switch is flagged for this spin's post-pay queue, and the index moves to
                    // 1. At index 3 (limit 25) the index stays at 3.
                    if(_ints_BoomBoxLastSpinAtMultiplierIndex[_iBoomBoxCurrentMultiplierIndex] == _iBoomBoxSpinCount)

                    {

                        _bonus_BoomBoxSwitchMultiplier.CurrentMultiplierIndex = _iBoomBoxCurrentMultiplierIndex;

                        _bBoomBoxSwitchMultiplierNextSpin = true;



                        if(_iBoomBoxCurrentMultiplierIndex+1 <= 3)

                        {

                            _iBoomBoxCurrentMultiplierIndex++;

                        }

                    }



                    // Plus-one positions and the pending flag start empty for the new spin.
                    // OnBounceFinished refills them.
                    _points_LocationsOfPlusOneFreeGameSymbols.Clear();

                    _bShouldDoPlusOneFreeSpinsBonus = false;

                }



            }

            else

            {

                // Base-game spins reset black-or-white progress, the wheel credit and the scrub
                // bar width, so the next free game starts fresh.
                _iCurrentBlackOrWhiteReelsetIndex = 0;

                lWheelCreditWinAmount                                   =   0L;

                _rect_BoomBoxScrubBarClipRect.w                          =   0.0f;



                // After an equalizer spin the burst plays and the base layout is restored 400 ms
                // later. Bad wilds restores the layout without the burst.
                if(_bDoingEqualizerThisSpin)

                {

                    _sprite_EQBurstParticleForSwitchingToNormalReelSet.StartAnimation();

                    HydraTime.StartTimer(400, false, -1, ResetReelSet);

                    _bDoingEqualizerThisSpin = false;

                }

                else if(_bDoingBadWildsThisSpin)

                {

                    HydraTime.StartTimer(400, false, -1, ResetReelSet);

                    _bDoingBadWildsThisSpin = false;

                }

                else

                {

                    // Fades out the first two celebration songs and stingers if they are still
                    // playing.
                    for (int i = 0; i < 2; i++)

                    {

                        if (_assetMap_Game._samples_Celebrations[i].IsPlaying())
                        {
                            _assetMap_Game._samples_Celebrations[i].SetFadeOut(100.0f);
                            
                        }

                        if (_assetMap_Game._samples_CelebrationStingers[i].IsPlaying())

                        {

                            _assetMap_Game._samples_CelebrationStingers[i].SetFadeOut(100.0f);

                        }

                    }



                }



            }



            ResetBonusSymAnimationDictionary();

            SetFirstReelSpinDuration(-1.0f);

        }//End ResetSpinBasedVariables



        /// <summary>
        /// Stops and hides all three landing comps and their particles.
        /// </summary>
        private void ClearBonusSymbolAnimation()

        {

            for(int i = 0; i < 3; i++)

            {

                _sprite_BonusSymLandingAecomp[i].StopAnimation();

                _sprite_BonusSymLandingAecomp[i].SetFadeLevel(0.0f);

                _sprite_BonusSymLandEFX[i].StopAnimation();

                _sprite_BonusSymLandTopEFX[i].StopAnimation();

            }

        }//End ClearBonusSymbolAnimation



        /// <summary>
        /// Adds one to the awarded boom box total, shows it, and adds one free spin.
        /// </summary>
        private void IncrementTotalBoomBoxFreeGameCount()

        {

            _iBoomBoxTotalNumberOfSpins++;

            _sprite_BoomBoxTotalNumberOfSpinsText.SetText(_iBoomBoxTotalNumberOfSpins.ToString());



            AdjustNumberOfFreeSpins(1, true);

        }//End IncrementTotalBoomBoxFreeGameCount



        /// <summary>
        /// Fades the reel's plus-one animation over 400 ms and stops it as the fade ends.
        /// </summary>
        private void TurnOffPlusOneLandingAnimation(int iReelID)

        {

            _dict_ReelIdToBoomBoxPlusOneAnim[iReelID].QueueFade(CurrentTime, 1.0f, 0.0f, 400);

            _dict_ReelIdToBoomBoxPlusOneAnim[iReelID].QueueStopAnimation(CurrentTime + 400);

        }//End TurnOffPlusOneLandingAnimation



        /// <summary>
        /// Crossfades over 200 ms from the previous multiplier graphic to the current one. It runs
        /// after ResetSpinBasedVariables has advanced the index, so index - 1 is the old graphic
        /// and the index must be at least 1.
        /// </summary>
        private void SwitchToNextMultiplierGraphic()

        {

            float currentTime = CurrentTime;

            _sprites_BoomBoxMultipliers[_iBoomBoxCurrentMultiplierIndex-1].QueueFade(currentTime, 1.0f, 0.0f, 200.0f);

            _sprites_BoomBoxMultipliers[_iBoomBoxCurrentMultiplierIndex].QueueFade(currentTime, 0.0f, 1.0f, 200.0f);

        }//End SwitchToNextMultiplierGraphic



        //Post-Spin Methods

        public override void SetupPostSpinVariables()

        {

            // Once the outcome is known, picks how long reel 0 waits before stopping and which
            // effects run. In free spins the wait follows black-or-white milestones or a boom box
            // multiplier switch. In the base game it sets up wild anticipation, wild features,
            // bonus flags and the precog movie. It ends by stopping reel 0, which starts the chain
            // in HandleReelLandedEvent.
            base.SetupPostSpinVariables();



            // Default wait before reel 0 stops.
            float stopFirstReelDelayTime = 500.0f;



            if(IsDoingFreeSpins)

            {

                if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE                || _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE        ||

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE   || _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

                {

                    int freeSpinIter                                =   (10 - m_iNumberOfFreeSpins);

                    if(freeSpinIter == 1)

                    {

                        // Spin 1 waits 7500 ms for wild placement; switch spins wait 14500 ms for
                        // the reel-set change plus wild placement.
                        stopFirstReelDelayTime = 7500.0f;

                    }

                    else if(_ints_BlackOrWhiteSpinsToSwitchReelsets.Contains(freeSpinIter))

                    {

                        stopFirstReelDelayTime = 14500.0f;

                    }

                }

                else if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

                {

                    // After a multiplier switch, reels wait 3500 ms. A timer of the same length
                    // clears the flag that blocks skill stop.
                    if(_bBoomBoxDidSwitchMultiplier)

                    {

                        stopFirstReelDelayTime = 3500.0f;

                        HydraTime.StartTimer(stopFirstReelDelayTime, false, -1, AllowSkillStopAfterMultiplierSwitch);

                    }

                }



                SetStopFirstReel(GetCurrentReelSet(), stopFirstReelDelayTime);

            }

            else

            {

                MichaelJacksonIconBlackOrWhiteReelSet currentReelSet = GetCurrentReelSet();



                // Row of symbol 13 on reel 2, or -1 if it is absent.
                int symbolRow                                     =   GetSymbolRow(currentReelSet, 2, 13);



                // Rows 4 to 6 allow anticipation with chance 7 in 10: Range(0, 10) returns 0 to 9
                // and only 3 to 9 pass. Anticipation can play with no feature following, since the
                // feature below needs row 5 exactly.
                if(symbolRow >= 4 && symbolRow <= 6)

                {

                    int chanceToAnticipate                                = 2;



                    if(UnityEngine.Random.Range(0, 10) > chanceToAnticipate)

                    {

                        _bShouldAnticipateForWildFeature                =   true;

                        float currentTime                               =   CurrentTime;

                        _sprite_LeftReelsDimmingBlackBox.QueueFade(currentTime, 0.0f, 0.4f, 100);

                        _sprite_RightReelsDimmingBlackBox.QueueFade(currentTime, 0.0f, 0.4f, 100);

                        _sprite_WildFeatureAnticipation.QueueStartAnimation(currentTime);

                        _sprite_SoundHandler.QueuePlaySound(currentTime, _assetMap_Game._sample_MJ3_BG_Wild_WindUp_Middle);

                        // Reel 0 waits 3500 ms so the anticipation effects can play first.
                        stopFirstReelDelayTime                          =   3500.0f;

                    }

                }



                // Only row 5 starts a wild feature. The math model picks which one and where the
                // wilds go.
                if(symbolRow == 5)

                {

                    int determineBWFeature                              =   (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).BlackOrWhiteFeature();

                    List<SlotSymbolPosition> wildPositions              =   (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetBlackOrWhiteWildPositions();



                    if(determineBWFeature == (int)WildFeatures.EQBAR)

                    {

                        _bDoingEqualizerThisSpin = true;

                        _bonus_Equalizer.WildLocations = wildPositions;

                        // Switching bangups here makes the feature's win count up with its own
                        // samples.
                        UpdateCelebrationBangups((int)CelebrationContexts.EQUALIZER);

                    }

                    else if(determineBWFeature == (int)WildFeatures.BADWILD)

                    {

                        _bDoingBadWildsThisSpin = true;

                        _bonus_BadWilds.SetBadWildSymbolPositions(wildPositions);

                        UpdateCelebrationBangups((int)CelebrationContexts.BADWILD);

                    }

                }

                else

                {

                    // Flags reels 1 to 3 in order while each shows a bonus symbol and stops at the
                    // first one without. Trace: bonus symbols on reels 1 and 3 only flag reel 1,
                    // so reel 3's landing does not play and no wheel starts.
                    UpdateCelebrationBangups((int)CelebrationContexts.NORMAL);

                    for(int reelID = 1;reelID <= 3; reelID++)

                    {

                        symbolRow                                   =   GetSymbolRow(currentReelSet, reelID, MJIconBWBaseReelsetSymbolIds.BONUS);

                        if(IsRowIdValid(symbolRow))

                        {

                            _dict_ReelIDToShouldBonusSymAnimate[reelID] = true;

                        }

                        else

                        {

                            break;

                        }

                    }



                    // A wheel starts only when reel 3 is flagged, that is, when all three reels
                    // show a bonus symbol.
                    _bDoingWheelBonus                           =   _dict_ReelIDToShouldBonusSymAnimate[3];



                    // With a wheel coming, the precog movie plays with chance 7 in 10 and reel 0
                    // waits 7000 ms. The movie fades from 0.85 to 0 starting 6100 ms from now over
                    // 2250 ms, ending at 8350 ms, the moment its stop is queued.
                    int chanceToPrecogMovie = 2;
                    if(_bDoingWheelBonus && UnityEngine.Random.Range(0, 10) > chanceToPrecogMovie)

                    {

                        float precogMidspinTime                 =   7000.0f;

                        float currentTime                       =   PhantomUtil.PhantomGetTimeMS();

                        float delayForMovieFadeOut              =   6100.0f + currentTime;

                        float duration                          =   2250.0f;

                        float delayForMovieFadeStop = 8350.0f + currentTime;



                        stopFirstReelDelayTime = precogMidspinTime;



                        _sprite_PreCogMovie.SetFadeLevel(0.85f);

                        _sprite_PreCogParticle.SetFadeLevel(1.0f);



                        _sprite_PreCogParticle.StartAnimation();

                        _sprite_PreCogMovie.StartAnimation();

                        _assetMap_Game._sample_MJ3_PreCog.Play();



                        _sprite_PreCogMovie.QueueFade(delayForMovieFadeOut, 0.85f, 0.0f, duration);

                        _sprite_PreCogMovie.QueueStopAnimation(delayForMovieFadeStop);

                    }

                }



                SetStopFirstReel(currentReelSet, stopFirstReelDelayTime);

            }

        }//End SetupPostSpinVariables



        /// <summary>
        /// Stopping reel 0 after the delay starts the stop chain for the remaining reels.
        /// </summary>
        void SetStopFirstReel( MichaelJacksonIconBlackOrWhiteReelSet mjReelSet, float fStopDelay )

        {

            mjReelSet.StopReel( 0, fStopDelay);

        }//End SetStopFirstReel



        /// <summary>
        /// Timer callback that lifts the skill-stop block after a multiplier switch.
        /// </summary>
        void AllowSkillStopAfterMultiplierSwitch()

        {

            _bBoomBoxDidSwitchMultiplier = false;

        }//End AllowSkillStopAfterMultiplierSwitch()



        /// <summary>
        /// Drops the asset map and sound-handler references before the base cleanup runs.
        /// </summary>
        protected override void OnDelayedCleanup()

        {

            _assetMap_Game = null;



            _sprite_SoundHandler = null;

            base.OnDelayedCleanup();

        }//End OnDelayedCleanup()



        /// <summary>
        /// Skill stop is refused during a mid-spin bonus, while the precog movie plays, and during
        /// the wait after a boom box multiplier switch. Otherwise the base rules decide.
        /// </summary>
        public override bool OkayToDoSkillStop()

        {

            bool okayToDoSkillStop;



            if (_bDoingMidSpinBonus || _sprite_PreCogMovie.GetMovieTexture().IsPlaying())

            {

                okayToDoSkillStop = false;

            }

            else if(_bBoomBoxDidSwitchMultiplier)

            {

                okayToDoSkillStop = false;

            }

            else

            {

                okayToDoSkillStop = base.OkayToDoSkillStop();

            }



            return okayToDoSkillStop;

        }//End OkayToDoSkillStop



        #region Paychart



        public override void InitPaycharts()

        {

            base.InitPaycharts();

            // Payglass area comes from rect 3, and opening the paychart plays the shared button
            // click.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_Game.Coords.GetRect(3));

            m_pPaychartObject.SetPaychartOpenSound(assetMap_HydraBase.pSample_ButtonClick);

        }//End InitPaycharts



        protected override HydraPaychart GetNewHydraPaychart()

        {

            return new HydraOnDemandPaychart( SlotInfo.PaychartFolderName );

        }



        /// <summary>
        /// Paychart navigation only plays the click sound here.
        /// </summary>
        public override void HandleNextPaychart(SlotEvent e)

        {

            assetMap_HydraBase.pSample_ButtonClick.Play();

        }//End HandleNextPaychart(SlotEvent e)



        public override void HandlePreviousPaychart(SlotEvent e)

        {

            assetMap_HydraBase.pSample_ButtonClick.Play();
        }//End HandlePreviousPaychart(SlotEvent e)



        public override void HandleReturnToGamePaychart(SlotEvent e)

        {

            assetMap_HydraBase.pSample_ButtonClick.Play();

        }//End HandleReturnToGamePaychart(SlotEvent e)

        #endregion



        #region Bonus Related

        /// <summary>
        /// Queues the bonuses that run before line pays. In the base game that is the equalizer or
        /// bad wilds if flagged, or else the wheel plus whatever its prize selects: pickem,
        /// credits, black-or-white free games or boom box free games. In boom box free spins it
        /// queues the plus-one bonus when a plus-one symbol landed.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList <BonusInformation> theQueue)

        {

            base.AddPrePayBonusRoundsToQueue(theQueue);

            if(!IsDoingFreeSpins)

            {

                if(_bDoingEqualizerThisSpin)

                {

                    AddBonusToQueue(_bonus_Equalizer, theQueue);

                }

                else if (_bDoingBadWildsThisSpin)

                {

                    AddBonusToQueue(_bonus_BadWilds, theQueue);

                }

                else if(_bDoingWheelBonus)

                {

                    // The wheel stop comes from the math model, and the first prize of that stop's
                    // list decides the follow-up.
                    int wheelStop                                       =   (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWheelPickID();

                    PhantomPickemPrizeList wheelPrizeList               =   (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWheelPrizeList(wheelStop);

                    _bonus_Wheel.iWheelStop                             =   wheelStop;

                    AddBonusToQueue(_bonus_Wheel, theQueue);



                    _prize_WheelPrize                                   =   wheelPrizeList.prizes[0];



                    if(_prize_WheelPrize.iPrizeType == (int)WheelStopIDs.PICKEM_STOP)

                    {

                        // The force-pickem cheat flag is passed to the math model. An empty list
                        // means no pickem this time, so the wheel pays credits instead.
                        PhantomPrizeList<PhantomPrize> pickemPrizes = (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetPickemPrizeList(_bCHEATForcePickem);



                        if(!pickemPrizes.IsEmpty())

                        {

                            _bDoingPickem = true;

                            // First pickem prize: 0 means boom box, 1 means black-or-white, and a
                            // value above 1 is a credit multiplier (the cheat labels use the same
                            // rule). Trace: 3 sets the multiplier to 3, so SetWheelWinAmount pays
                            // wheel value times line bet times 3; 0 counts as 1.
                            _iPickemMultiplier = pickemPrizes.prizes[0].iPrizeValue == 0? 1 : pickemPrizes.prizes[0].iPrizeValue;

                            _bonus_PickemCredits.PickemPrizes = pickemPrizes;

                            AddBonusToQueue(_bonus_PickemCredits, theQueue);

                            _bonus_PickemCredits.prizeValue = _prize_WheelPrize.iPrizeValue;

                            _bonus_PickemCredits.SetTallyInfo(ShowAsCash, m_iBetPerLine);

                            AddWinningLinesForBonus(_bonus_PickemCredits, pListReelSets[(int)MJIconBWReelSetIds.BASE] as MichaelJacksonIconBlackOrWhiteReelSet);



                            // Values 0 and 1 also queue the matching free game after the pickem.
                            if(pickemPrizes.prizes[0].iPrizeValue == 0)

                            {

                                HandleBoomBoxPrizeType(theQueue);

                            }

                            else if(pickemPrizes.prizes[0].iPrizeValue == 1)

                            {

                                HandleBOWPrizeType(theQueue);

                            }

                        }

                        else

                        {

                            AddBonusToQueue(_bonus_CreditsTransIn, theQueue);

                            // The text shows the wheel value times the line bet, formatted from
                            // pennies.
                            _bonus_CreditsTransIn.prizeValue = HydraUtil.GetFormattedNumberStringFromPennies(_prize_WheelPrize.iPrizeValue * m_iBetPerLine, m_iBetPerLine > MJIconBWAssetEnums.A_BILLION, m_iBetPerLine >= MJIconBWAssetEnums.A_HUNDRED, false, 1, ShowAsCash);

                            AddWinningLinesForBonus(_bonus_CreditsTransIn, pListReelSets[(int)MJIconBWReelSetIds.BASE] as MichaelJacksonIconBlackOrWhiteReelSet);

                        }

                    }

                    else if( _prize_WheelPrize.iPrizeType == (int)WheelStopIDs.WHEEL_JACKPOT_STOP)

                    {

                        AddBonusToQueue(_bonus_CreditsTransIn, theQueue);

                        _bonus_CreditsTransIn.prizeValue = HydraUtil.GetFormattedNumberStringFromPennies(_prize_WheelPrize.iPrizeValue * m_iBetPerLine, m_iBetPerLine > MJIconBWAssetEnums.A_BILLION, m_iBetPerLine >= MJIconBWAssetEnums.A_HUNDRED, false, 1, ShowAsCash);

                        AddWinningLinesForBonus(_bonus_CreditsTransIn, pListReelSets[(int)MJIconBWReelSetIds.BASE] as MichaelJacksonIconBlackOrWhiteReelSet);

                        // Makes HandleShowWinningLine pulse the jackpot text.
                        _bBlinkJackpotText                          =   true;

                    }

                    else if(_prize_WheelPrize.iPrizeType == (int)WheelStopIDs.BOW_STOP)

                    {

                        HandleBOWPrizeType(theQueue);

                    }

                    else if(_prize_WheelPrize.iPrizeType == (int)WheelStopIDs.MULTIPLIER_STOP)

                    {

                        HandleBoomBoxPrizeType(theQueue);

                    }

                }

            }

            else

            {

                // In free spins only the boom box set queues a bonus here.
                if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

                {

                    if(_bShouldDoPlusOneFreeSpinsBonus)

                    {

                        _bonus_BoomBoxPlusOneFreeGame.CurrentSpin                   =   _iBoomBoxSpinCount;

                        _bonus_BoomBoxPlusOneFreeGame.PlusOneFreeGameSymolMidPositions = _points_LocationsOfPlusOneFreeGameSymbols;

                        AddBonusToQueue(_bonus_BoomBoxPlusOneFreeGame, theQueue);

                    }

                }

            }

        }//End AddPrePayBonusRoundsToQueue(PhantomArrayList <BonusInformation> theQueue)



        /// <summary>
        /// Prepares black-or-white free games: sets the trans-in and trans-out types, re-arms the
        /// one-time win adjustment, stores the starting win offset, queues the trans-in, switches
        /// bangups to BOW and queues 10 free spins with ID 101. The trans-in bonus makes the
        /// reel-set switch.
        /// </summary>
        void HandleBOWPrizeType(PhantomArrayList <BonusInformation> theQueue)

        {

            _bonus_FreeGamesTransIn.FreeGamesType = (int)FreeGameTypes.BOW;

            _bonus_FreeGamesTransIn.SetRecordGraphicsBasedOnFreeGameType();

            _bonus_FreeGamesTransOut.FreeGamesType = (int)FreeGameTypes.BOW;

            _bFreeSpinWinAmountAdjusted = false;



            iFreeSpinWinOffset = GetTotalBetAmount() * (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetFGInitialPayMultiplier();

            AddBonusToQueue(_bonus_FreeGamesTransIn, theQueue);

            UpdateCelebrationBangups((int)CelebrationContexts.BOW);

            AddFreeSpinsToQueue(101, 10, theQueue);

        }//End HandleBOWPrizeType(PhantomArrayList <BonusInformation> theQueue)



        /// <summary>
        /// Prepares boom box free games the same way with ID 102, and also resets boom box
        /// counters: spin 0, total 10, multiplier index 0, texts showing 10 and 1, and no pending
        /// multiplier switch.
        /// </summary>
        void HandleBoomBoxPrizeType(PhantomArrayList <BonusInformation> theQueue)

        {

            _bonus_FreeGamesTransIn.FreeGamesType = (int)FreeGameTypes.FIVE_PERCENT_BB;

            _bonus_FreeGamesTransIn.SetRecordGraphicsBasedOnFreeGameType();

            _bonus_FreeGamesTransOut.FreeGamesType = (int)FreeGameTypes.FIVE_PERCENT_BB;

            _bFreeSpinWinAmountAdjusted = false;

            _bBoomBoxSwitchMultiplierNextSpin = false;



            iFreeSpinWinOffset = GetTotalBetAmount() * (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetFGInitialPayMultiplier();



            _iBoomBoxSpinCount = 0;

            _iBoomBoxTotalNumberOfSpins = 10;

            _iBoomBoxTotalNumberOfSpinsAfterThisSpin = _iBoomBoxTotalNumberOfSpins;



            _sprite_BoomBoxTotalNumberOfSpinsText.SetText(_iBoomBoxTotalNumberOfSpins.ToString());



            _sprite_BoomBoxSpinCountText.SetText("1");

            _iBoomBoxCurrentMultiplierIndex = 0;



            AddBonusToQueue(_bonus_FreeGamesTransIn, theQueue);

            UpdateCelebrationBangups((int)CelebrationContexts.FIVE_PERCENT);

            AddFreeSpinsToQueue(102, 10, theQueue);

        }//End HandleBoomBoxPrizeType(PhantomArrayList <BonusInformation> theQueue)



        /// <summary>
        /// Queues a free-spins task with the given count. Its bonus line is built from base set 0,
        /// where the triggering bonus symbols are.
        /// </summary>
        void AddFreeSpinsToQueue(int nBonusID, int nFreeSpinsCount, PhantomArrayList <BonusInformation> theQueue)

        {

            BonusInformation freespinsBonus                     =   new BonusInformation();

            freespinsBonus.bNeedToShowTriggeredText             =   false;

            freespinsBonus.bNeedToShowFreeSpinsRemainText       =   true;

            freespinsBonus.bNeedsToShowPaylineInfo              =   true;

            freespinsBonus.iUniqueID                            =   nBonusID;

            freespinsBonus.eTaskType                            =   BonusRoundTasks.FREE_SPINS;

            freespinsBonus.fTimeToShowTriggered                 =   0.0f;

            freespinsBonus.fTimeToTransitionOutOf               =   0.0f;

            freespinsBonus.iFreeSpinCount                       =   nFreeSpinsCount;



            AddWinningLinesForBonus(freespinsBonus, (pListReelSets[0] as MichaelJacksonIconBlackOrWhiteReelSet));



            AddBonusToQueue(freespinsBonus, theQueue);

        }//End AddFreeSpinsToQueue(int nBonusID, int nFreeSpinsCount, PhantomArrayList <BonusInformation> theQueue)



        /// <summary>
        /// Collects every bonus symbol in rows FirstActiveRow up to LastRenderedRow - 1 of each
        /// reel into one BONUS winning line, then adds it to the reel set and to the bonus info.
        /// With no bonus symbols the line is still added, with count 0.
        /// </summary>
        void AddWinningLinesForBonus(BonusInformation bonusInfo, MichaelJacksonIconBlackOrWhiteReelSet reelSet)

        {

            PhantomArrayList <HydraSymbol> winningBonusSyms     =   new PhantomArrayList <HydraSymbol>();

            HydraSymbol testSym;

            _line_BonusSymbols                                  =   new WinningLineInfo();



            _line_BonusSymbols.winningLineType                  =   WinningLineTypes.BONUS;



            for(int reelLoop = 0; reelLoop < reelSet.GetNumberOfReels(); reelLoop++)

            {

                int firstRenderedRow = 0;
                MichaelJacksonIconBlackOrWhiteSlotReel reel = reelSet.GetReel(reelLoop) as MichaelJacksonIconBlackOrWhiteSlotReel;
                for(firstRenderedRow = reel.FirstActiveRow; firstRenderedRow < (reel.LastRenderedRow); firstRenderedRow++)

                {

                    testSym     =   reelSet.GetHydraSymbolImage(reelLoop, firstRenderedRow);



                    if( testSym.IsBonusSymbol() )

                    {

                        _line_BonusSymbols.AddSymbolOfInterest(reelLoop, firstRenderedRow);

                        _line_BonusSymbols.SetWinningHydraSymbol ( testSym );

                        winningBonusSyms.Add(testSym);

                    }

                }



            }

            _line_BonusSymbols.winningSymbolCount               =     winningBonusSyms.Size();

            _line_BonusSymbols.SetSymbolsInPayline(winningBonusSyms);

            _line_BonusSymbols.iReelSet                         =     reelSet.GetReelSetID();



            reelSet.AddWinningLine(_line_BonusSymbols);



            bonusInfo.line              =    _line_BonusSymbols;



        }//End AddWinningLinesForBonus(BonusInformation bonusInfo, MichaelJacksonIconBlackOrWhiteReelSet reelSet)



        /// <summary>
        /// Queues bonuses that run after line pays, only during free games: the trans-out when a
        /// free game ends, or the boom box multiplier switch.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList <BonusInformation> theQueue)

        {

            base.AddPostPayBonusRoundsToQueue(theQueue);



            if(IsDoingFreeSpins)

            {

                if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE ||

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE ||

                   _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

                {

                    // Black-or-white free games end when no spins remain.
                    if(m_iNumberOfFreeSpins == 0)

                    {

                        AddTransOutBonusToQueue(theQueue);

                    }

                }

                else if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

                {

                    // Boom box ends when spins run out or spin 25 is done, but not while a
                    // plus-one is pending, since that adds a spin. Otherwise a flagged multiplier
                    // switch is queued and marked, which blocks skill stop for the next spin.
                    if(((m_iNumberOfFreeSpins == 0) ||(_iBoomBoxSpinCount == 25)) && !_bShouldDoPlusOneFreeSpinsBonus)

                    {

                        AddTransOutBonusToQueue(theQueue);

                    }

                    else if(_bBoomBoxSwitchMultiplierNextSpin)

                    {

                        _bBoomBoxDidSwitchMultiplier = true;

                        AddBonusToQueue(_bonus_BoomBoxSwitchMultiplier, theQueue);  

                        _bBoomBoxSwitchMultiplierNextSpin = false;

                    }

                }

                

            }



        }//End AddPostPayBonusRoundsToQueue(PhantomArrayList <BonusInformation> theQueue)



        /// <summary>
        /// Allows the big win, marks the leaving spin, and hands the trans-out bonus the line bet
        /// and the reel set it leaves from.
        /// </summary>
        void AddTransOutBonusToQueue(PhantomArrayList <BonusInformation> theQueue)

        {

            (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).CanDoBigWin = true;

            bLeavingFreeSpins = true;

            _bonus_FreeGamesTransOut.BetPerLine                 =   m_iBetPerLine;

            _bonus_FreeGamesTransOut.CurrentReelSet             =   GetCurrentReelSet();

            AddBonusToQueue(_bonus_FreeGamesTransOut, theQueue);

        }//End AddTransOutBonusToQueue(PhantomArrayList <BonusInformation> theQueue)





        /// <summary>
        /// Initialises the newest bonus on the stack after the base setup.
        /// </summary>
        public override void InitBonus()

        {

            base.InitBonus();

            (m_CurrentBonusStack.Last() as MichaelJacksonIconBlackOrWhiteBonus).InitBonus();

        }//End InitBonus



        /// <summary>
        /// Updates the newest bonus on the stack each frame and checks payout once it reports
        /// complete.
        /// </summary>
        public override void UpdateBonus()

        {

            base.UpdateBonus();



            MichaelJacksonIconBlackOrWhiteBonus currentBonus = m_CurrentBonusStack[m_CurrentBonusStack.Size() - 1] as MichaelJacksonIconBlackOrWhiteBonus;



            currentBonus.UpdateBonus();

            EndBonusIfComplete(currentBonus);



        }//End UpdateBonus



        /// <summary>
        /// A finished bonus hands control back through CheckPayoutStatus.
        /// </summary>
        void EndBonusIfComplete(MichaelJacksonIconBlackOrWhiteBonus bonus)

        {

            if(bonus.IsBonusComplete)

            {

                CheckPayoutStatus();

            }

        }//End EndBonusIfComplete(MichaelJacksonIconBlackOrWhiteBonus bonus)



        /// <summary>
        /// Stops the jackpot pulse at full opacity and clears both jackpot flags along with payline
        /// cycling.
        /// </summary>
        protected override void EndPaylineCycling()

        {

            base.EndPaylineCycling();

            if(_bBlinkJackpotText)

            {

                _bBlinkJackpotText = false;

                _bIsJackpotPulsing = false;

                _sprite_Jackpot_Font.EndPulseFade(1.0f);

            }

        }//End EndPaylineCycling

        #endregion



        #region credits to win animtion handling

        /// <summary>
        /// Outside free games, a bangup at index 3 or higher may end with a stinger.
        /// </summary>
        public override void AwardRemainingCredits()

        {

            base.AwardRemainingCredits();



            if (!IsDoingFreeSpins && (pSlotCelebrationManager as MichaelJacksonIconBlackOrWhiteSlotCelebrations).GetBangupSampleIndex() >= 3)

            {

                PlayBangupStingerIfNecessary();

            }

        }//End AwardRemainingCredits



        /// <summary>
        /// Finds the first celebration song that is playing. If it is still before its end mark
        /// (40582 ms for song 0, 44879 ms for song 1), it plays that song's stinger and fades the
        /// song out over 300 ms. It returns after the first playing song either way.
        /// </summary>
        void PlayBangupStingerIfNecessary()

        {

            float[] bangupEndTimes                              = new float[2];

            bangupEndTimes[0]                                   = 40582.0f;

            bangupEndTimes[1]                                   = 44879.0f;



            PhantomSample currentSongPlaying = null;



            for(int i = 0; i < _assetMap_Game._samples_Celebrations.Length; i++)

            {

                currentSongPlaying                              =   _assetMap_Game._samples_Celebrations[i];

                if(currentSongPlaying.IsPlaying())

                {

                    if(currentSongPlaying.GetCurrentPosMS() < bangupEndTimes[i])

                    {

                        if(_assetMap_Game._samples_CelebrationStingers[i] != null)

                        {

                            _assetMap_Game._samples_CelebrationStingers[i].Play();

                        }



                        _sprite_SoundHandler.QueueFadeOutSound(Time, 300.0f, currentSongPlaying, false);

                    }



                    return;

                }

            }

        }//End PlayBangupStingerIfNecessary



        /// <summary>
        /// Leaving free spins takes no extra transition time here; the trans-out bonus handles the
        /// exit.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()

        {

            return 0;

        }//End GetTransitionOutOfFreeSpinModeDuration

        #endregion



        #region Render / Update methods

        /// <summary>
        /// Advances sprites every frame. Mode-specific sprites update only while their reel set is
        /// current. It also drives the logo loop, the idle-music fade, the mid-spin bonus and the
        /// wheel and pickem updates.
        /// </summary>
        public override void UpdateGameObjects()

        {

            base.UpdateGameObjects();



            _sprite_SoundHandler.Update();



            _sprite_BaseReelFrame.Update();

            _sprite_BaseReelFrame_Ext.Update();



            for(int i = 0;i < 3; i++)

            {

                _sprite_BonusSymLandingAecomp[i].Update();

            }



            _sprite_BaseMeter.Update();

            _sprite_BaseLogo.Update();

            if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BASE)

            {

                // When the logo's start-and-pause queue empties, the pair is queued again, looping
                // the logo in the base game.
                if(_sprite_BaseLogo.ActionsComplete())

                {

                    _sprite_BaseLogo.QueueStartAnimation(CurrentTime);

                    _sprite_BaseLogo.QueueDummyAction(CurrentTime + _sprite_BaseLogo.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f) + 1000.0f, 0.0f);

                }

            }

            else if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE        ||

                    _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

                    _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE ||

                    _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

            {

                _sprite_BlackOrWhiteBKG.Update();

                _sprite_BlackOrWhiteReelFrame.Update();

                _sprite_BlackOrWhiteBKGParticleOverlay.Update();



                _bonus_BoWWildPlacement.UpdateGameObjectsOutsideOfBonus();

            }

            else if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

            {

                _bonus_BoomBoxSwitchMultiplier.UpdateBonusGameObjects();

                _sprite_BoomBoxBKG.Update();

                _sprite_BoomBoxReelFrame.Update();

                _sprite_BoomBoxScrubTexture.Update();

                _sprite_BoomBoxScrubBarTexture.Update();

                _sprite_BoomBoxSpeakerParticle.Update();

                _sprite_BoomBoxSpeakerAEComp.Update();

                _sprite_BoomBoxDiscoParticle.Update();



                _sprite_BoomBoxTotalNumberOfSpinsText.Update();

                _sprite_BoomBoxSpinCountText.Update();

                for(int i = 0; i < _sprites_BoomBoxMultipliers.Length; i++)

                {

                    _sprites_BoomBoxMultipliers[i].Update();

                }

                foreach(int reelID in _dict_ReelIdToBoomBoxPlusOneAnim.Keys)

                {

                    _dict_ReelIdToBoomBoxPlusOneAnim[reelID].Update();

                }

            }



            _sprite_AmbientMusicTimer.Update();

            // When the 4000 ms idle countdown ends in the base game, the reel-spin music fades to
            // minimum over 2000 ms, once per countdown.
            if(!IsDoingFreeSpins && _bDummyActionQueued && _sprite_AmbientMusicTimer.ActionsComplete())

            {

                _bDummyActionQueued                                 = false;

                _assetMap_Game._sample_MJ3_BG_ReelSpin.SetFade(2000.0f, _assetMap_Game._sample_MJ3_BG_ReelSpin.GetVolume(), PhantomSample.SAMPLE_MIN_VOLUME);

            }



            // A mid-spin bonus is updated here, not through the bonus stack. Clearing the flag
            // when it completes lets skill stop work again.
            if(_bDoingMidSpinBonus)

            {

                _currentBonus.UpdateBonus();



                if(_currentBonus.IsBonusComplete)

                {

                    _bDoingMidSpinBonus = false;

                }

            }



            if(_bDoingWheelBonus)

            {

                _bonus_Wheel.UpdateBonusGameObjects();

                _bonus_FreeGamesTransIn.UpdateBonusGameObjects();

            }



            if (_bDoingPickem)

            {

                _bonus_PickemCredits.UpdateBonusGameObjects();

            }



            

            _sprite_BaseBKG.Update();

            _sprite_BaseBKG_Ext.Update();

            _sprite_WildLandingParticle.Update();

            _sprite_EQBurstParticleForSwitchingToNormalReelSet.Update();

            _sprite_LeftReelsDimmingBlackBox.Update();

            _sprite_RightReelsDimmingBlackBox.Update();

            _sprite_WildFeatureAnticipation.Update();

            _sprite_PreCogMovie.Update();

            _sprite_PreCogParticle.Update();

            _sprite_Jackpot_Font.Update();
            // The trans-out bonus updates every frame so its sprites finish after the reel set has
            // changed.
            _bonus_FreeGamesTransOut.Update ();
        }//End UpdateGameObjects()



        /// <summary>
        /// Draws the reel plate layer: both base backgrounds, then the boom box background, scrub
        /// bar, multipliers and counters while boom box is current.
        /// </summary>
        public override void RenderReelPlateLayer()

        {

            base.RenderReelPlateLayer();



            _sprite_BaseBKG.Draw();

            _sprite_BaseBKG_Ext.Draw();



            if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

            {

                _sprite_BoomBoxBKG.Draw();

                // The bar shows only within the clip rect, whose width grows each boom box spin,
                // so the bar is revealed from the rect's left position.
                DrawUtils.SetClipRect(_rect_BoomBoxScrubBarClipRect);
                _sprite_BoomBoxScrubBarTexture.Draw();
                DrawUtils.UnSetClipRect();

                for(int i = 0; i < _sprites_BoomBoxMultipliers.Length; i++)
                {

                    _sprites_BoomBoxMultipliers[i].Draw();
                }



                _sprite_BoomBoxScrubTexture.Draw();

                _sprite_BoomBoxTotalNumberOfSpinsText.Draw();

                _sprite_BoomBoxSpinCountText.Draw();

            }

        }//End RenderReelPlateLayer()



        /// <summary>
        /// Draws under the symbols: meter, jackpot text, black-or-white background, and the bonus
        /// landing comps.
        /// </summary>
        public override void RenderPreSymbolLayer()

        {

            base.RenderPreSymbolLayer();



            _sprite_BaseMeter.Draw();



            _sprite_Jackpot_Font.Draw();





            if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE        ||

               _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

               _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE ||

               _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

            {

                _sprite_BlackOrWhiteBKG.Draw();

                _sprite_BlackOrWhiteBKGParticleOverlay.Draw();

            }



            // Rect 135 is the same area as the base symbol clip rect, so landing effects stay
            // inside the base reel window.
            PhantomRect bonusSymClipRect = _assetMap_Game.Coords.GetRect(135);

            DrawUtils.SetClipRect(bonusSymClipRect);

            for(int i = 0; i < 3; i++)

            {

                _sprite_BonusSymLandingAecomp[i].Draw();



            }

            DrawUtils.UnSetClipRect();



        }//End RenderPreSymbolLayer()



        /// <summary>
        /// Draws over the symbols: the dimming boxes clipped to reels 0 to 1 and 3 to 4,
        /// anticipation, both base frames and the wild landing particle.
        /// </summary>
        public override void RenderSymbolOverlayLayer()

        {

            base.RenderSymbolOverlayLayer();



            DrawUtils.SetClipRect(_rect_LeftReelsDimmingRect);

            _sprite_LeftReelsDimmingBlackBox.Draw();

            DrawUtils.UnSetClipRect();



            DrawUtils.SetClipRect(_rect_RightReelsDimmingRect);

            _sprite_RightReelsDimmingBlackBox.Draw();

            DrawUtils.UnSetClipRect();



            _sprite_WildFeatureAnticipation.Draw();



            _sprite_BaseReelFrame.Draw();

            _sprite_BaseReelFrame_Ext.Draw();

            _sprite_WildLandingParticle.Draw();



        }//End RenderSymbolOverlayLayer()



        /// <summary>
        /// Draws the top layer in order: mode frames and bonuses, the logo, wheel-family bonuses
        /// while a wheel runs, wild-feature bonuses, precog and burst, and finally the trans-out.
        /// Later draws cover earlier ones.
        /// </summary>
        public override void RenderGameOverlay()

        {

            base.RenderGameOverlay();



            if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE ||

               _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_BLACKFEATURE ||

               _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_WHITEFEATURE ||

               _iCurrentReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL)

            {

                _sprite_BlackOrWhiteReelFrame.Draw();

                _bonus_BoWWildPlacement.Draw();

            }

            else if(_iCurrentReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

            {

                _sprite_BoomBoxDiscoParticle.Draw();

                foreach(int reelID in _dict_ReelIdToBoomBoxPlusOneAnim.Keys)

                {

                    _dict_ReelIdToBoomBoxPlusOneAnim[reelID].Draw();

                }

                _bonus_BoomBoxSwitchMultiplier.RenderBlackBackground();

                _sprite_BoomBoxSpeakerAEComp.Draw();

                _sprite_BoomBoxSpeakerParticle.Draw();

                _sprite_BoomBoxReelFrame.Draw();

                _bonus_BoomBoxPlusOneFreeGame.Draw();

                _bonus_BoomBoxSwitchMultiplier.Draw();



            }

            _sprite_BaseLogo.Draw();

            if(_bDoingWheelBonus)

            {

                _bonus_Wheel.Draw();

                _bonus_CreditsTransIn.Draw();

                _bonus_PickemCredits.Draw();

                _bonus_FreeGamesTransIn.Draw();

            }



            if(_bDoingEqualizerThisSpin)

            {

                _bonus_Equalizer.Draw();

            }

            if (_bDoingBadWildsThisSpin)
            {
                _bonus_BadWilds.Draw();
            }
            _sprite_PreCogMovie.Draw();

            _sprite_PreCogParticle.Draw();

            _sprite_EQBurstParticleForSwitchingToNormalReelSet.Draw();

            _bonus_FreeGamesTransOut.Draw();

        }//End RenderGameOverlay()



        /// <summary>
        /// Draws the game layers under the bonus so bonuses appear over the reels.
        /// </summary>
        public override void RenderBonusRound()

        {

            base.RenderBonusRound();



            RenderGameLayers();

        }//End RenderBonusRound()

        #endregion



        #region Handlers for celebration bonus



        /// <summary>
        /// Shows the bonus symbols on reels 1 to 3 that HandleBonusSymbolLanding hid, then clears
        /// the landing effects. It relies on each of those reels showing a bonus symbol, which is
        /// true whenever a wheel was triggered.
        /// </summary>
        void HandleBonusSymbolAnimation()

        {

            MichaelJacksonIconBlackOrWhiteReelSet currentReelSet = GetCurrentReelSet();



            for(int x = 1; x <= 3; x++)

            {

                MichaelJacksonIconBlackOrWhiteSlotReel reel = currentReelSet.GetReel(x) as MichaelJacksonIconBlackOrWhiteSlotReel;

                int symbolRow = GetSymbolRow(currentReelSet, x, MJIconBWBaseReelsetSymbolIds.BONUS);



                HydraSymbol hydraSymToSetAnimOn = reel.GetReelSymbol(symbolRow);



                hydraSymToSetAnimOn.SetVisibility(true);



            }

            ClearBonusSymbolAnimation();

        }//End HandleBonusSymbolAnimation



        /// <summary>
        /// Credit payout is wheel value times line bet times the pickem multiplier, stored as the
        /// bonus win. Example: 200 x 5 x 1 = 1000.
        /// </summary>
        void SetWheelWinAmount()

        {

            lWheelCreditWinAmount           =   _prize_WheelPrize.iPrizeValue * m_iBetPerLine * _iPickemMultiplier;

            m_i64BonusWinAmount             =   lWheelCreditWinAmount;

        }//End SetWheelWinAmount

        #endregion



        #region Reel set switching



        /// <summary>
        /// Moves active, visible and line-broadcast state from the current set to nNextReelSet.
        /// Returning to BASE restores base visuals and hides all free-game visuals, putting the
        /// scrubber back at point 53. Any other target first gets random reel positions; only
        /// BLACK_OR_WHITE and BOOM_BOX change visuals, so later black-or-white switches keep the
        /// visuals already on.
        /// </summary>
        void SwitchReelSets(int nNextReelSet)

        {

            pListReelSets[_iCurrentReelSet].SetIsActive(false);

            pListReelSets[_iCurrentReelSet].SetIsVisible(false);

            pListReelSets[_iCurrentReelSet].SetDoBroadcastLineInfo(false);

            pListReelSets[nNextReelSet].SetIsActive(true);

            pListReelSets[nNextReelSet].SetIsVisible(true);

            pListReelSets[nNextReelSet].SetDoBroadcastLineInfo(true);

            if(nNextReelSet == (int)MJIconBWReelSetIds.BASE)

            {

                TurnOnBaseAnimations();



                _sprite_BlackOrWhiteBKG.SetFadeLevel(0.0f);

                _sprite_BlackOrWhiteBKG.StopAnimation();

                _sprite_BlackOrWhiteReelFrame.SetFadeLevel(0.0f);

                _sprite_BlackOrWhiteBKGParticleOverlay.StopAnimation();



                _sprite_BoomBoxBKG.SetFadeLevel(0.0f);

                _sprite_BoomBoxReelFrame.SetFadeLevel(0.0f);

                _sprite_BoomBoxScrubBarTexture.SetFadeLevel(0.0f);

                _sprite_BoomBoxScrubTexture.SetMidPosition(_assetMap_Game.Coords.GetMidPoint(53));

                _sprite_BoomBoxScrubTexture.SetFadeLevel(0.0f);

                _sprite_BoomBoxSpeakerAEComp.SetFadeLevel(0.0f);

                _sprite_BoomBoxSpeakerParticle.StopAnimation();

                _sprite_BoomBoxSpeakerParticle.KillParticles();

                _sprite_BoomBoxDiscoParticle.StopAnimation();

                _sprite_BoomBoxTotalNumberOfSpinsText.SetFadeLevel(0.0f);

                _sprite_BoomBoxSpinCountText.SetFadeLevel(0.0f);



                (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).ClipRect = _rect_BaseSymbolAnimClipRect;



            }

            else

            {

                pListReelSets[nNextReelSet].RandomizeReels();

                if(nNextReelSet == (int)MJIconBWReelSetIds.BLACK_OR_WHITE)

                {

                    _sprite_BlackOrWhiteBKG.SetFadeLevel(1.0f);

                    _sprite_BlackOrWhiteBKG.StartAnimation();

                    _sprite_BlackOrWhiteReelFrame.SetFadeLevel(1.0f);

                    _sprite_BlackOrWhiteBKGParticleOverlay.StartAnimation();                     

                    _bonus_BoWWildPlacement.CreateEnterSpriteEarly();

                    (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).ClipRect = _rect_BlackOrWhiteSymbolAnimClipRect;

                }

                else if(nNextReelSet == (int)MJIconBWReelSetIds.BOOM_BOX)

                {

                    _sprite_BoomBoxBKG.SetFadeLevel(1.0f);

                    _sprite_BoomBoxReelFrame.SetFadeLevel(1.0f);

                    _sprite_BoomBoxScrubBarTexture.SetFadeLevel(1.0f);

                    _sprite_BoomBoxScrubTexture.SetFadeLevel(1.0f);

                    _sprite_BoomBoxSpeakerAEComp.SetFadeLevel(1.0f);

                    _sprite_BoomBoxSpeakerAEComp.StartAnimation();

                    _sprite_BoomBoxSpeakerParticle.StartAnimation();

                    _sprite_BoomBoxDiscoParticle.StartAnimation();

                    _sprite_BoomBoxTotalNumberOfSpinsText.SetFadeLevel(1.0f);

                    _sprite_BoomBoxSpinCountText.SetFadeLevel(1.0f);

                    foreach(PhantomSprite mult in _sprites_BoomBoxMultipliers)

                    {

                        mult.SetFadeLevel(0.0f);

                    }

                    // Boom box always starts on the first multiplier graphic.
                    _sprites_BoomBoxMultipliers[0].SetFadeLevel(1.0f);

                    (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).ClipRect = _rect_BoomBoxSymbolAnimClipRect;

                }

            }

            // Assigned last, so GetCurrentReelSet still returns the old set inside this method.
            _iCurrentReelSet = nNextReelSet;

            (paylineRenderer as MichaelJacksonIconBlackOrWhitePaylineRenderer).CurrentReelSet = _iCurrentReelSet;

        }



        /// <summary>
        /// Shows base visuals and restarts the logo loop with the same start-and-pause pair used
        /// elsewhere.
        /// </summary>
        void TurnOnBaseAnimations()

        {

            _sprite_BaseBKG.SetFadeLevel(1.0f);

            _sprite_Jackpot_Font.SetFadeLevel(1.0f);

            _sprite_BaseReelFrame.SetFadeLevel(1.0f);

            _sprite_BaseMeter.SetFadeLevel(1.0f);



            float currentTime                   =   CurrentTime;

            _sprite_BaseLogo.SetFadeLevel(1.0f);

            _sprite_BaseLogo.QueueStartAnimation(currentTime);

            _sprite_BaseLogo.QueueDummyAction(currentTime + _sprite_BaseLogo.GetAnimatingAEComp().GetAnimationDuration(-1, -1, -1.0f) + 1000.0f, 0.0f);

        }//End TurnOnBaseAnimations



        /// <summary>
        /// Hides base visuals and stops the logo while the wheel and free games cover the screen.
        /// </summary>
        void TurnOffBaseAnimations()

        {

            _sprite_BaseBKG.SetFadeLevel(0.0f);

            _sprite_Jackpot_Font.SetFadeLevel(0.0f);

            _sprite_BaseReelFrame.SetFadeLevel(0.0f);

            _sprite_BaseMeter.SetFadeLevel(0.0f);



            _sprite_BaseLogo.SetFadeLevel(0.0f);

            _sprite_BaseLogo.StopAnimation();

        }//End TurnOffBaseAnimations

        #endregion



        #region Utility Methods

        /// <summary>
        /// Clears the bonus flags for reels 1 to 3.
        /// </summary>
        void ResetBonusSymAnimationDictionary()

        {

            for(int i = 1; i < 4; i++)

            {

                _dict_ReelIDToShouldBonusSymAnimate[i] = false;

            }

        }//End ResetBonusSymAnimationDictionary



        /// <summary>
        /// Scans the three rows from FirstRenderedRow and returns the last one showing iSymID, or
        /// -1. Example: first rendered row 4 and the symbol in rows 4 and 6 gives 6.
        /// </summary>
        int GetSymbolRow(MichaelJacksonIconBlackOrWhiteReelSet reelSet, int iReelID, int iSymID)

        {

            int firstRow = reelSet.GetReel(iReelID).FirstRenderedRow;



            int symRowLoop;

            int result = -1;

            for(symRowLoop = firstRow; symRowLoop < firstRow + 3;symRowLoop++)

            {

                if(reelSet.GetHydraSymbolImage(iReelID, symRowLoop).GetIndex() == iSymID)

                {

                    result = symRowLoop;

                }

            }

            return result;

        }//End GetSymbolRow(MichaelJacksonIconBlackOrWhiteReelSet reelSet, int iReelID, int iSymID)



        /// <summary>
        /// Current set by _iCurrentReelSet, which is also its list index.
        /// </summary>
        MichaelJacksonIconBlackOrWhiteReelSet GetCurrentReelSet()

        {

            return pListReelSets[_iCurrentReelSet] as MichaelJacksonIconBlackOrWhiteReelSet;

        }//End GetCurrentReelSet



        PhantomPoint GetScreenCenter()

        {

            return _point_CenterScreen;

        }

        #endregion



        #region Cheat Window



        /// <summary>
        /// Adds the custom cheat buttons and remembers the IDs of those whose text colour shows on
        /// or off state. It then registers free-spin trigger positions and builds the three pickem
        /// cheat windows.
        /// </summary>
        protected override void InitCheatWindow()

        {

            base.InitCheatWindow();



            _bCHEATShowingTallReels = false;



            pCheatWindow.AddCustomCheat("Kill Free Spins", CheatKillFreeSpins, true);

            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, true);

            pCheatWindow.AddCustomCheat("Big Win Coins", CheatBigWinCoins, true);

            pCheatWindow.AddCustomCheat("Big Win Gems", CheatBigWinGems, true);

            pCheatWindow.AddCustomCheat("Trigger Bad Wild", CheatBadWild, true);

            _iBadWildWindowCheatID = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, false);

            pCheatWindow.AddCustomCheat("Trigger EQ Wild", CheatEQWild, true);

            _iEQWindowCheatID = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, false);

            pCheatWindow.AddCustomCheat("Show Tall Reels", CheatShowTallReels, false);

            _iCHEATShowingTallReelsCheatButtonId = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.SetCheatTextColor(_iCHEATShowingTallReelsCheatButtonId, _bCHEATShowingTallReels);

            pCheatWindow.AddCustomCheat("Force Pickem", CheatForcePickem, false);

            _bCHEATForcePickem = false;

            _iCHEATForcePickemCheatButtonId = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.SetCheatTextColor(_iCHEATForcePickemCheatButtonId, _bCHEATForcePickem);


            GenerateFreeSpinsCheatingTrigger();

            InitPickemMenu();

        }//End protected override void InitCheatWindow()



        /// <summary>
        /// Builds three pickem windows: 0 for wheel stops, 1 for bad-wild bins and 2 for credit
        /// pickem. The first two buttons of each are inactive labels, so a button's eventID minus 2
        /// is the choice. Shared Prev, Next, Set and Clear buttons follow.
        /// </summary>
        void InitPickemMenu()

        {

            _iCheatPickemFirstActiveButtonID = 2;



            // Labels after the two heading entries, one per wheel stop: button 2 is stop 0, button
            // 3 is stop 1, and so on.
            _sWheelCheatText                = new string[] {    "Wheel Stops",           string.Empty,          "Jackpot",        "200",              "Boom Box",        

                                                                "1000",             "400",        "Boom Box",      "750",            "500", 

                                                                "Black Or White ",      "300"};

            _iCheatWheelStop                = -1;

            pCheatWindow.AddPickemCheatWindow();

            for(int i = 0; i < _sWheelCheatText.Length; i++)

            {

                pCheatWindow.AddPickemCheatButton(_sWheelCheatText[i], WheelPickem,  0, false);

                if(i < _iCheatPickemFirstActiveButtonID)

                {

                    pCheatWindow.SetPickemButtonActive(0, i, false);

                }

            }



            // Bins 0 to 18 sit at buttons 2 to 20.
            _strings_BadWildsCheatText = new string[]{ "Bad Wild",              string.Empty,   "0",          "1",            "2",            

                                                                                            "3",            "4",            "5",            "6",            "7",

                                                                                            "8",                 "9",      "10",            "11",           "12",

                                                                                            "13",           "14",           "15",           "16",           "17",

                                                                                            "18"};

            _iBadWildCheatBin                   =     -1;

            pCheatWindow.AddPickemCheatWindow();

            for(int i = 0; i < _strings_BadWildsCheatText.Length; i++)

            {

                pCheatWindow.AddPickemCheatButton(_strings_BadWildsCheatText[i], BadWildPickem,  1, false);

                if(i < _iCheatPickemFirstActiveButtonID)

                {

                    pCheatWindow.SetPickemButtonActive(1, i, false);

                }

            }



            _bCheatCreditPickemPrizeSelected                    =   false;

            _iCheatPickemBucketID                               =   -1;

            // Layout: buttons 2 to 11 choose buckets 0 to 9, buttons 12 to 14 are prize slots
            // labelled after a bucket is chosen, and button 15 resets.
            _sPickemCheatText                                   =   new string[]{ "Credit pickem",       "Select bucket",     "0",    "1",    "2",

                                                                                "3",            "4",        "5",        "6",        "7",

                                                                                "8",            "9",        string.Empty,        string.Empty,        string.Empty,

                                                                                "Reset"};



            _iCheatCreditPickemFirstPrizeButtonID               =   12;

            _iCheatCreditPickemResetButtonID                    =   15;

            

            pCheatWindow.AddPickemCheatWindow();

            for(int i = 0; i < _sPickemCheatText.Length; i++)

            {

                if(i < _iCheatCreditPickemFirstPrizeButtonID)

                {

                    pCheatWindow.AddPickemCheatButton(_sPickemCheatText[i], CreditPickemBucket, 2, false);

                    if(i < _iCheatPickemFirstActiveButtonID)

                    {

                        pCheatWindow.SetPickemButtonActive(2, i, false);

                    }

                }

                else if( i < _iCheatCreditPickemResetButtonID)

                {

                    pCheatWindow.AddPickemCheatButton(_sPickemCheatText[i], CreditPickemPrize, 2, false);

                    pCheatWindow.SetPickemButtonActive(2, i, false);

                }

                else

                {

                    pCheatWindow.AddPickemCheatButton(_sPickemCheatText[i], ResetPickem, 2, false);

                }

            }



            pCheatWindow.AddPickemCheatButton("Prev", Prev, -1, true);

            pCheatWindow.AddPickemCheatButton("Next", Next, -1, true);

            pCheatWindow.AddPickemCheatButton("Set", Set, -1, true);

            pCheatWindow.AddPickemCheatButton("Clear", Remove, -1, true);



        }//End InitPickemMenu



        /// <summary>
        /// Orders the chosen bucket's prizes with the clicked slot first and the other two after
        /// it, working on a clone so the bucket list is left intact. Trace: button 13 picks prize
        /// 1, giving prize 1, prize 0, prize 2. The bucket needs at least three prizes.
        /// </summary>
        void CreditPickemPrize(ButtonEvent e)

        {

            int bucketIdClicked = e.eventID;

            _prizelist_CopiedPickemPrizes = _prizelist_CheatPickemPrizes.Clone();

            int prizeIndexClicked = bucketIdClicked - _iCheatCreditPickemFirstPrizeButtonID;



            for(int id = _iCheatCreditPickemFirstPrizeButtonID; id < _iCheatCreditPickemResetButtonID; id ++)

            {

                pCheatWindow.SetPickemButtonActive(2, id, true);

            }

            pCheatWindow.SetPickemButtonActive(2, bucketIdClicked, false);



            _prizelist_CheatSortedPrizes.Clear();

            _prizelist_CheatSortedPrizes.Add(_prizelist_CopiedPickemPrizes.prizes[prizeIndexClicked]);

            _prizelist_CopiedPickemPrizes.prizes.RemoveAt(prizeIndexClicked);



            _prizelist_CheatSortedPrizes.Add(_prizelist_CopiedPickemPrizes.prizes[0]);

            _prizelist_CheatSortedPrizes.Add(_prizelist_CopiedPickemPrizes.prizes[1]);



            _bCheatCreditPickemPrizeSelected = true;

        }//End CreditPickemPrize(ButtonEvent e)



        /// <summary>
        /// Records bucket eventID - 2, loads its prizes from the math model and labels the slots: a
        /// value above 1 shows as a multiplier such as 3X, 1 as BOW, and anything else as BoomBox.
        /// Every button from 2 on is enabled, then the clicked bucket is disabled.
        /// </summary>
        void CreditPickemBucket(ButtonEvent e)

        {

            int bucketIdClicked = e.eventID;

            _iCheatPickemBucketID = bucketIdClicked - _iCheatPickemFirstActiveButtonID;



            for(int id = _iCheatPickemFirstActiveButtonID; id < _sPickemCheatText.Length; id ++)

            {

                pCheatWindow.SetPickemButtonActive(2, id, true);

            }



            _prizelist_CheatPickemPrizes = (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetPrizeListForBucket(_iCheatPickemBucketID);



            for(int prizeIndex = 0; prizeIndex < _prizelist_CheatPickemPrizes.prizes.Count; prizeIndex ++)

            {

                PhantomPrize prize = _prizelist_CheatPickemPrizes.prizes[prizeIndex];



                if(prize.iPrizeValue > 1)

                {

                    pCheatWindow.SetPickemButtonText(2, prizeIndex + _iCheatCreditPickemFirstPrizeButtonID, prize.iPrizeValue.ToString() + "X");

                }

                else if(prize.iPrizeValue == 1)

                {

                    pCheatWindow.SetPickemButtonText(2, prizeIndex + _iCheatCreditPickemFirstPrizeButtonID, "BOW");

                }

                else

                {

                    pCheatWindow.SetPickemButtonText(2, prizeIndex + _iCheatCreditPickemFirstPrizeButtonID, "BoomBox");

                }

            }

            pCheatWindow.SetPickemButtonActive(2, bucketIdClicked, false);

        }//End CreditPickemBucket



        /// <summary>
        /// Clears the chosen bucket and prize order in this class and in the math model, enables
        /// bucket buttons, and blanks and disables the prize slots.
        /// </summary>
        void ResetPickem(ButtonEvent e)

        {

            _bCheatCreditPickemPrizeSelected                        =   false;

            _iCheatPickemBucketID                                   =   -1;

            _prizelist_CheatSortedPrizes.Clear();



            (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetCheatedPrizeList(_bCheatCreditPickemPrizeSelected, _prizelist_CheatSortedPrizes);

            (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetCheatSecondChanceBucket(false, _iCheatPickemBucketID);



            for(int buttonID = _iCheatPickemFirstActiveButtonID; buttonID < _sPickemCheatText.Length; buttonID ++)

            {

                if(buttonID < _iCheatCreditPickemFirstPrizeButtonID)

                {

                    pCheatWindow.SetPickemButtonActive(2, buttonID, true);

                }

                else if(buttonID < _iCheatCreditPickemResetButtonID)

                {

                    pCheatWindow.SetPickemButtonActive(2, buttonID, false);

                    pCheatWindow.SetPickemButtonText(2, buttonID, string.Empty);

                }

            }



        }//End ResetPickem(ButtonEvent e)



        /// <summary>
        /// Records stop eventID - 2 and disables only the clicked button, so the choice is visible.
        /// </summary>
        void WheelPickem(ButtonEvent e)

        {

            int animPositionToCheat = e.eventID;

            _iCheatWheelStop = animPositionToCheat - _iCheatPickemFirstActiveButtonID;



            for(int i = _iCheatPickemFirstActiveButtonID; i < _sWheelCheatText.Length; i++)

            {

                pCheatWindow.SetPickemButtonActive(0, i, true);

            }

            pCheatWindow.SetPickemButtonActive(0, animPositionToCheat, false);



        }//End WheelPickem



        /// <summary>
        /// Records bin eventID - 2 and disables only the clicked button.
        /// </summary>
        void BadWildPickem(ButtonEvent e)

        {

            int badWildBin = e.eventID;

            _iBadWildCheatBin = badWildBin - 2;

            for(int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; i++)

            {

                pCheatWindow.SetPickemButtonActive(1, i, true);

            }

            pCheatWindow.SetPickemButtonActive(1, badWildBin, false);

        }//End BadWildPickem(ButtonEvent e)



        /// <summary>
        /// In the bad-wild window, turns off an active bad-wild cheat in the math model, resets
        /// both colours and re-enables every bin button.
        /// </summary>
        protected override void Remove(ButtonEvent e)

        {

            base.Remove(e);



            int activeWindow = pCheatWindow.GetActiveWindow();

            if (activeWindow == 1)

            {

                if ((mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWhichBlackOrWhiteCheatOn() == (int)WildFeatures.BADWILD)
                {

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackOrWhiteFeature(false, (int)WildFeatureConfig.NONE);

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackFeatureBin((int)WildFeatureConfig.NONE);

                    pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, false);

                    pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, false);

                }

                for (int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; i++)
                {



                    pCheatWindow.SetPickemButtonActive(1, i, true);

                }

            }

        }//End Remove(ButtonEvent e)



        /// <summary>
        /// Applies the choice of the active window: a wheel stop also starts the free-spin cheat
        /// flow, a credit pickem bucket and optional prize order go to the math model, and a
        /// bad-wild bin sets the feature and forces reel 2.
        /// </summary>
        protected override void Set(ButtonEvent e)

        {

            base.Set(e);



            int activeWindow = pCheatWindow.GetActiveWindow();

            if(activeWindow == 0)

            {

                // -1 means no stop has been chosen.
                if(_iCheatWheelStop > -1)

                {

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetWheelCheat(true, _iCheatWheelStop);



                    pCheatWindow.HidePickemCheatMenu();



                    for(int i = _iCheatPickemFirstActiveButtonID; i < _sWheelCheatText.Length; i++)

                    {

                        pCheatWindow.SetPickemButtonActive(0, i, true);

                    }

                    pCheatWindow.HandleStartFreeSpins(e);

                    _iCheatWheelStop = -1;



                }

            }

            else if(activeWindow == 2)

            {

                if(_iCheatPickemBucketID > -1)

                {

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetCheatSecondChanceBucket(true, _iCheatPickemBucketID);



                    for(int buttonID = _iCheatPickemFirstActiveButtonID; buttonID < _sPickemCheatText.Length; buttonID ++)

                    {

                        if(buttonID < _iCheatCreditPickemFirstPrizeButtonID)

                        {

                            pCheatWindow.SetPickemButtonActive(2, buttonID, true);

                        }

                        else if(buttonID < _iCheatCreditPickemResetButtonID)

                        {

                            pCheatWindow.SetPickemButtonActive(2, buttonID, false);

                            pCheatWindow.SetPickemButtonText(2, buttonID, string.Empty);

                        }

                    }

                    if(_bCheatCreditPickemPrizeSelected)

                    {

                        (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetCheatedPrizeList(_bCheatCreditPickemPrizeSelected, _prizelist_CheatSortedPrizes);

                    }



                    _bCheatCreditPickemPrizeSelected = false;

                    _iCheatPickemBucketID = -1;



                    // After a bucket is applied the cheat window returns to the wheel window.
                    MoveToPickemWindow((int)PickemWindows.FIRST_WINDOW);

                }

            }

            else if(activeWindow == 1)

            {

                // Valid bins are 0 to 18, matching the 19 bin buttons.
                if(_iBadWildCheatBin > -1 && _iBadWildCheatBin < 19)

                {

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackOrWhiteFeature(true, (int)WildFeatures.BADWILD);

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackFeatureBin(_iBadWildCheatBin);

                    MichaelJacksonIconBlackOrWhiteReelSet mjReelSet = GetCurrentReelSet();

                    // Reel 2 is forced to strip index 43, the same position the bad-wild and EQ
                    // toggles use.
                    CheatIndividualReel(mjReelSet, 43, 2);

                    pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, true);

                    pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, false);

                    pCheatWindow.HidePickemCheatMenu();



                    // After these two loops every bin button is enabled again.
                    for(int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; i++)

                    {

                        if(i != (_iBadWildCheatBin + _iCheatPickemFirstActiveButtonID))

                        {

                            pCheatWindow.SetPickemButtonActive(1, i, true);

                        }

                    }

                    for(int i = _iCheatPickemFirstActiveButtonID; i < _strings_BadWildsCheatText.Length; i++)

                    {

                        pCheatWindow.SetPickemButtonActive(1, i, true);

                    }

                    _iBadWildCheatBin = -1;

                }

            }

        }//End Set



        /// <summary>
        /// Builds one forced strip position per reel for each of the six sets and hands them to the
        /// cheat window's free-spin trigger. All four black-or-white sets use position 0 on every
        /// reel.
        /// </summary>
        void GenerateFreeSpinsCheatingTrigger()

        {

            int[][][] bigWinCheat                       =   new int[6][][];

            bigWinCheat[(int)MJIconBWReelSetIds.BASE]   =   new int[5][];

            bigWinCheat[(int)MJIconBWReelSetIds.BASE][0]  =   new int[1]; bigWinCheat[(int)MJIconBWReelSetIds.BASE][1]  =   new int[1]; bigWinCheat[(int)MJIconBWReelSetIds.BASE][2]  =   new int[1];bigWinCheat[(int)MJIconBWReelSetIds.BASE][3]  =   new int[1];bigWinCheat[(int)MJIconBWReelSetIds.BASE][4]  =   new int[1];

            bigWinCheat[(int)MJIconBWReelSetIds.BASE][0][0]  =   32;  bigWinCheat[(int)MJIconBWReelSetIds.BASE][1][0]  =   17;  bigWinCheat[(int)MJIconBWReelSetIds.BASE][2][0]  =   32;  bigWinCheat[(int)MJIconBWReelSetIds.BASE][3][0]  =   83;  bigWinCheat[(int)MJIconBWReelSetIds.BASE][4][0]  =   30;



            for(int i = (int)MJIconBWReelSetIds.BLACK_OR_WHITE; i <= (int)MJIconBWReelSetIds.BLACK_OR_WHITE_NORMAL; i++)

            {

                bigWinCheat[i]              =   new int[5][];

                bigWinCheat[i][0]           =   new int[1]; bigWinCheat[i][1]           =   new int[1]; bigWinCheat[i][2]           =   new int[1];bigWinCheat[i][3]           =   new int[1];bigWinCheat[i][4]           =   new int[1];

                bigWinCheat[i][0][0]        =   0;   bigWinCheat[i][1][0]                                  =   0;   bigWinCheat[i][2][0]                                  =   0;   bigWinCheat[i][3][0]                                  =   0;    bigWinCheat[i][4][0]                                  =   0;

            }

            bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX]        =   new int[5][];

            bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][0]     =   new int[1]; bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][1]     =   new int[1]; bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][2]     =   new int[1];bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][3]     =   new int[1];bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][4]     =   new int[1];

            bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][0][0]  =   26; bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][1][0]  =   33; bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][2][0]  =   48; bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][3][0]  =   22; bigWinCheat[(int)MJIconBWReelSetIds.BOOM_BOX][4][0]  =   19;


            pCheatWindow.ActivateFreeSpinCheat(bigWinCheat);

        }//End GenerateFreeSpinsCheatingTrigger



        /// <summary>
        /// One spin left, so the next free spin is the last.
        /// </summary>
        void CheatKillFreeSpins(ButtonEvent buttonEvent)

        {

            m_iNumberOfFreeSpins                                    =   1;

        }//End CheatKillFreeSpins



        /// <summary>
        /// Credits equal one maximum total bet.
        /// </summary>
        void CheatKillBankRoll(ButtonEvent buttonEvent)

        {

            m_iCredits                                              =   GetMaxTotalBetAmount();

        }//End CheatKillBankRoll



        /// <summary>
        /// Base game only: forces all five reels to fixed strip positions for a large win.
        /// </summary>
        void CheatBigWinCoins(ButtonEvent e)

        {

            MichaelJacksonIconBlackOrWhiteReelSet currentReelset        =   GetCurrentReelSet();

            if(!IsDoingFreeSpins)

            {

                CheatIndividualReel(currentReelset, 11, 0);

                CheatIndividualReel(currentReelset, 0, 1);

                CheatIndividualReel(currentReelset, 44, 2);

                CheatIndividualReel(currentReelset, 80, 3);

                CheatIndividualReel(currentReelset, 33, 4);

            }



        }//End CheatBigWinCoins



        void CheatBigWinGems(ButtonEvent e)

        {

            MichaelJacksonIconBlackOrWhiteReelSet currentReelset        =   GetCurrentReelSet();



            if(!IsDoingFreeSpins)

            {

                CheatIndividualReel(currentReelset, 46, 0);

                CheatIndividualReel(currentReelset, 53, 1);

                CheatIndividualReel(currentReelset, 37, 2);

                CheatIndividualReel(currentReelset, 73, 3);

                CheatIndividualReel(currentReelset, 20, 4);

            }

        }//End CheatBigWinGems



        /// <summary>
        /// Toggles the bad-wild cheat. Turning it on clears any bin, forces reel 2 to index 43 and
        /// asks the math model for bad wilds; turning it off clears the feature and both colours.
        /// </summary>
        void CheatBadWild(ButtonEvent e)

        {

            if (!IsDoingFreeSpins)

            {

                if((mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWhichBlackOrWhiteCheatOn() == (int)WildFeatures.BADWILD)

                {
                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackOrWhiteFeature(false, (int)WildFeatureConfig.NONE);

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackFeatureBin((int)WildFeatureConfig.NONE);

                    pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, false);

                    pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, false);

                }

                else

                {
                    pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, true);

                    pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, false);

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackFeatureBin((int)WildFeatureConfig.NONE);

                    MichaelJacksonIconBlackOrWhiteReelSet mjReelSet     =   GetCurrentReelSet();

                    CheatIndividualReel(mjReelSet, 43, 2);



                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackOrWhiteFeature(true, (int)WildFeatures.BADWILD);

                }

            }

        }//End CheatBadWild



        /// <summary>
        /// Toggles the equalizer cheat the same way, without touching the bad-wild bin.
        /// </summary>
        void CheatEQWild(ButtonEvent e)

        {

            if (!IsDoingFreeSpins)

            {

                if((mathModel as MichaelJacksonIconBlackOrWhiteMathModel).GetWhichBlackOrWhiteCheatOn() == (int)WildFeatures.EQBAR)

                {

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackOrWhiteFeature(false, (int)WildFeatureConfig.NONE);

                    pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, false);

                    pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, false);

                }

                else

                {

                    pCheatWindow.SetCheatTextColor(_iEQWindowCheatID, true);

                    pCheatWindow.SetCheatTextColor(_iBadWildWindowCheatID, false);

                    MichaelJacksonIconBlackOrWhiteReelSet mjReelSet     =   GetCurrentReelSet();

                    CheatIndividualReel(mjReelSet, 43, 2);

                    (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).SetBlackOrWhiteFeature(true, (int)WildFeatures.EQBAR);

                }

            }

        }//End CheatEQWild



        /// <summary>
        /// Base game only: flips tall reels on every reel of the current set and hides the logo
        /// while they are shown.
        /// </summary>
        void CheatShowTallReels(ButtonEvent e)

        {

            if (!IsDoingFreeSpins)

            {

                _bCHEATShowingTallReels = !_bCHEATShowingTallReels;

                pCheatWindow.SetCheatTextColor(_iCHEATShowingTallReelsCheatButtonId, _bCHEATShowingTallReels);

                MichaelJacksonIconBlackOrWhiteReelSet currentReelSet = GetCurrentReelSet();

                for (int i = 0; i < 5; i++)

                {

                    (currentReelSet.GetReel(i) as MichaelJacksonIconBlackOrWhiteSlotReel).SetUseTallReelRect(_bCHEATShowingTallReels);

                }



                float baseLogoOpacityLevel                              =   (_bCHEATShowingTallReels) ? 0.0f : 1.0f;

                _sprite_BaseLogo.SetFadeLevel(baseLogoOpacityLevel);

            }

        }//End CheatShowTallReels



        /// <summary>
        /// Only flips the flag and its colour; the flag takes effect when the pickem prize list is
        /// requested.
        /// </summary>
        void CheatForcePickem(ButtonEvent e)

        {

            _bCHEATForcePickem = !_bCHEATForcePickem;



            pCheatWindow.SetCheatTextColor(_iCHEATForcePickemCheatButtonId, _bCHEATForcePickem);

        }//End CheatForcePickem



        /// <summary>
        /// Forces one reel to a strip position and writes the current position back to the others,
        /// so earlier forced reels keep theirs. An inactive set is ignored.
        /// </summary>
        void CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)

        {

            if (pSet.GetIsActive())

            {

                for (int reelLoop = 0;reelLoop < pSet.GetNumberOfReels(); reelLoop ++)

                {

                    int reelPosition = iReel == reelLoop ? iReelStripIndex : pSet.GetReel(reelLoop).GetReelPosition();



                    pSet.GetReel(reelLoop).SetReelPosition(reelPosition);

                    pSet.CheatReel(reelLoop, reelPosition);

                }



                pSet.SetReelsToCheat();

            }

        }//End CheatIndividualReel(HydraReelSet pSet, int iReelStripIndex, int iReel)



        /// <summary>
        /// Counts the steps from the current window to the target, wrapping 2 back to 0, then
        /// advances that many. Example: from 2 to 0 is one step; if already there, it advances by
        /// 0.
        /// </summary>
        void MoveToPickemWindow(int windowId)

        {

            int currentWindow = pCheatWindow.GetActiveWindow();

            for(int i = 0; i < 3; i++)

            {

                if(currentWindow == windowId)

                {

                    pCheatWindow.AdvanceActiveWindow(i);

                    break;

                }

                else

                {

                    if(currentWindow == 2)

                    {

                        currentWindow = 0;

                    }

                    else

                    {

                        currentWindow++;

                    }

                }

            }

        }//End MoveToPickemWindow(int windowId)



        /// <summary>
        /// Copies the global cheat setting to the math model whenever cheating is toggled, once the
        /// model exists.
        /// </summary>
        public override void HandleToggleCheating(SlotEvent e)

        {

            base.HandleToggleCheating(e);

            if(this.mathModel != null)

            {

                (mathModel as MichaelJacksonIconBlackOrWhiteMathModel).IsCheatingEnabled = PhantomGame.CONFIG_IsCheatingEnabled;

            }

        }//End HandleToggleCheating

        #endregion

    }//End Class MichaelJacksonIconBlackOrWhiteSlotGame

}//End namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconBlackOrWhite

using UnityEngine;

using System.Collections.Generic;
using UnityEngine.UI;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
    using System;
    using Unity.IL2CPP.CompilerServices;
    using Collectables;
    using Reel;
    using TextureXColoringComposite;

    /// <summary>
    /// The three IL2CPP options switch off the null, array-bounds and divide-by-zero checks IL2CPP
    /// would otherwise emit for this class, so index arithmetic such as multiplier minus 3, count
    /// minus 1 or row minus 1 has to stay in range by itself.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkNightLifeValentineSlotGame : HydraReelSlotGame, IBonusController
    {

        #region Members

        #region Asset related stuff
        /// <summary>
        /// Built in InitAssetBundles from the first game-specific bundle; it supplies textures,
        /// samples, compositions, the coordinate loader and the math loader used throughout the
        /// class.
        /// </summary>
        LockItLinkNightLifeValentineAssetMap assetmap_LILNightLife;
        /// <summary>
        /// Copied from the asset map in InitCoords; every GetRect and GetMidPoint index below
        /// refers to this loader.
        /// </summary>
        CoordLoader coordLoader_LILNightLife;
        #endregion

        #region Game/Feature variables

        /// <summary>
        /// Each symbol array holds 16 symbols indexed by symbol ID, one array per reel set: Main
        /// for set 0, Free for set 1, LockItGuarantee for set 2 and LockIt for set 3.
        /// </summary>
        HydraSymbol[] pSymbols_Main;
        HydraSymbol[] pSymbols_LockIt;
        HydraSymbol[] pSymbols_LockItGuarantee;
        HydraSymbol[] pSymbols_Free;
        /// <summary>
        /// While this stays negative, MusicLayersUpdate returns right after updating the audio
        /// dummy.
        /// </summary>
        int iMusicLayerState = -1;

        /// <summary>
        /// Respin count for the heart feature. It starts at 3, is replaced by
        /// SetInitialNumberOfLockItSpin with a value clamped to 1 through 5, becomes the free-spin
        /// count of the ADD_TO_LOCKIT entry, and is the level the meter and the spin count are
        /// reset to whenever a new heart joins the main clump.
        /// </summary>
        int iNumInitialLockitSpin = 3;

        /// <summary>
        /// Reset to true each spin. PlayBonusLanding clears it the first time one of reels 1 to 3
        /// lands without symbol 10, and it stays false for the rest of that spin, so a trigger
        /// sound on a later reel needs every earlier checked reel to have shown the symbol.
        /// </summary>
        bool bonusLanded = true;

        /// <summary>
        /// Cycles -1, 11, 12, 13, 14, 15 and back to -1 each time the "Force Heart" cheat button is
        /// pressed, and is copied into the math model after each press.
        /// </summary>
        int iCurrentForcedJackpotHeartSymbol = -1;

        /// <summary>
        /// Screen centre in normalised coordinates, used as the anchor for full-screen
        /// compositions.
        /// </summary>
        PhantomPoint pointMid;
        /// <summary>
        /// Left at its default of 0f and used as the zero fade level, zero duration and zero time
        /// throughout.
        /// </summary>
        float FLOAT_ZERO;
        float FLOAT_ONE = 1f;

        /// <summary>
        /// Set when reel 4 lands on a spin that triggers the heart feature and the triggering row's
        /// heart on reel index 2 is symbol 12 (grand) or 13 (major). AddPrePayBonusRoundsToQueue
        /// queues the matching jackpot entry and KillJackpotLoops clears both flags.
        /// </summary>
        bool bDoingGrandJackpot;
        bool bDoingMajorJackpot;
        /// <summary>
        /// While true, UpdateGame advances the celebration accumulator every frame so the jackpot
        /// amount added by FinishOutJackpotDisplay counts up on the win meter.
        /// </summary>
        bool bUpdatingAccumulatorForJackpotBonus;
        /// <summary>
        /// Set by the timer callback SetOkayToShowWinMeter once the jackpot intro sample has had
        /// time to play; RenderCelebrations draws the win meter font only while it is true.
        /// </summary>
        bool bOkayToShowWinMeter;
        /// <summary>
        /// Used only with insta spins in the choice bonus: when true, free spins are picked and the
        /// flag turns false; when false, the heart feature is picked and the flag turns true, so
        /// automated picks alternate.
        /// </summary>
        bool _bChoiceSelector;
        /// <summary>
        /// Set when the heart feature is picked in the choice bonus and cleared when a new
        /// non-respin result is queued; with insta spins it makes the tally teardown broadcast a
        /// bonus-ended event.
        /// </summary>
        bool bDidChooseLockIt;

        #endregion

        #region Phantom Sprite management

        /// <summary>
        /// Invisible sprite used as a clock. Init and Update methods queue a dummy action at a
        /// future time and poll ActionsComplete to know when a phase has finished.
        /// </summary>
        PhantomSprite sprite_Timer;
        /// <summary>
        /// Timer handles returned by HydraTime.InitializeTimer in InitPostAssetVariables; the first
        /// fires KillJackpotLoops and the second fires SetOkayToShowWinMeter.
        /// </summary>
        int iJackpot_Timer = -1;
        int iOkayToShowWinMeterForJackpotCelebration_Timer = -1;
        /// <summary>
        /// Carries queued play, stop and fade-out sound actions at future times; it is updated from
        /// MusicLayersUpdate each frame, which is what makes those queued sounds happen.
        /// </summary>
        PhantomSprite pSprite_AudioDummy;
        /// <summary>
        /// Holds a dummy action until the heart landing animation ends; AreAnyReelsSpinning reports
        /// reels as still spinning while that action is pending and the spin triggers the heart
        /// feature.
        /// </summary>
        PhantomSprite pSprite_BonusHitAnimTimer;

        PhantomSprite pSprite_BGReelFrame;
        PhantomSprite pSprite_FSReelFrame;
        PhantomSprite sprite_ReelPlate;
        PhantomSprite sprite_ReelPlateFG;

        //Free Spin Specific
        PhantomSprite[] sprite_FSMultiplierLoop;
        /// <summary>
        /// Six intro and six loop compositions, one per multiplier texture, addressed by the payout
        /// multiplier minus 3 in HandleStartPayoutsEvent.
        /// </summary>
        PhantomSprite[] sprite_FSMultiplierIntro;
        PhantomSprite[] spriteMultiplier;
        PhantomSprite sprite_FSMultiplierParticle;

        //Choice Bonus Specific
        PhantomSprite sprite_Pickem;
        PhantomSprite sprite_PickemParticleLeft;
        PhantomSprite sprite_PickemParticleRight;
        PhantomSprite sprite_PickemBlackOverlayLeft;
        PhantomSprite sprite_PickemBlackOverlayRight;

        //Tally Bonus Specific
        PhantomSprite pSprite_SmallTally;
        PhantomSprite pSprite_SmallTallyFont;
        PhantomSprite pSprite_BigTallyLoop;
        PhantomSprite pSprite_BigTallyFont;
        PhantomSprite pSprite_SmallToBigTallyTrans;
        PhantomSprite pSprite_WinAllChain;

        //LockitLink Specific
        PhantomSprite sprite_LockItLinkMeterIntro;
        PhantomSprite sprite_LockItStaticMeter;

        PhantomSprite pSprite_LockItReelFrame;
        PhantomSprite pSprite_LockItReelSymBG;
        PhantomSprite pSprite_Bkg_Anims_LockIt;
        PhantomSprite pSprite_LockIt_BGTrans;
        PhantomSprite pSprite_LongLockIt_BGTrans;
        PhantomSprite pSprite_LockItReelPlate;

        /// <summary>
        /// Five games-remaining meter buttons; a remaining count of n is shown by button n - 1.
        /// </summary>
        PhantomSprite[] pSprite_GamesRemain_Buttons;
        /// <summary>
        /// Particle burst played over the button that is reset to the full respin count.
        /// </summary>
        PhantomSprite sprite_RespinMeterMaxSpinParticle;
        /// <summary>
        /// Credit text drawn over each LockIt cell, indexed [reel][sub-reel] where sub-reel is the
        /// visible row minus 1.
        /// </summary>
        PhantomSprite[][] heartCreditSprites;
        PhantomSprite pSprite_LockItTransin_IntroParticle;
        PhantomSprite pSprite_LockItTransin_OutroParticle;
        PhantomSprite pSprite_HeartOutlineFliesToMiniTally;

        //Jackpot Celebration
        PhantomSprite sprite_BannerFont;
        /// <summary>
        /// Per-reel copies of the gold heart animation created for jackpot hearts in the initial
        /// clump; entries are null until set and are nulled again by ClearHeartSprites.
        /// </summary>
        PhantomSprite[] pSprites_GoldHeartBannerInitial;

        PhantomSprite sprite_GrandBannerIntro;
        PhantomSprite sprite_MajorBannerIntro;
        PhantomSprite sprite_GrandBannerLoop;
        PhantomSprite sprite_MajorBannerLoop;
        PhantomSprite sprite_BigTallyFont;
        #endregion

        /// <summary>
        /// Respin count tracked for the meter; ResetRespinMeterToMax sets it back to
        /// INumInitialLockitSpin.
        /// </summary>
        int iCurrentNumOfLockItLinkRespins;
        /// <summary>
        /// Pulse animations placed behind hearts of the initial clump on the LockIt grid.
        /// </summary>
        List<PhantomSprite> pList_HeartBackground;
        /// <summary>
        /// Win-all particles placed on all fifteen cells when the LockIt grid is fully hearts at
        /// tally time.
        /// </summary>
        List<PhantomSprite> sprites_WinAllHearts;
        /// <summary>
        /// Flash animations played on hearts while their credit values are raised; rebuilt each
        /// time credits are updated.
        /// </summary>
        List<PhantomSprite> sprites_HeartFlashAnims;
        /// <summary>
        /// Trigger animations placed on the hearts of the initial clump when the feature triggers;
        /// cleared each spin and when free spins end.
        /// </summary>
        List<PhantomSprite> sprites_HeartTriggerAnim;
        /// <summary>
        /// Landing animations added when a LockIt sub-reel stops on a heart; cleared by
        /// ClearHeartSprites.
        /// </summary>
        List<PhantomSprite> list_HeartJoinAnimation;

        /// <summary>
        /// Hearts given a backdrop highlight during reel landings, kept so ResetSpinBasedVariables
        /// can clear those highlights on the next spin.
        /// </summary>
        List<LockItLinkDecoratedSymbol> lockItLinkDecoratedSymbols_BackdropAssigned;

        /// <summary>
        /// Symbol ID recorded per reel for non-regular hearts in the initial clump, or -1 after
        /// ClearHeartSprites; the tally adds a jackpot prize for each entry that is 12 to 15.
        /// </summary>
        int[] accumulatedJackpotTypes;

        /// <summary>
        /// Index of the meter button currently lit, so the next change can deactivate it first.
        /// </summary>
        int iPreviousGamesRemainButtonIndex;
        /// <summary>
        /// Tracks each button composition's playback direction, because FlipPlayback toggles it and
        /// must only be called when the direction really has to change.
        /// </summary>
        bool[] bSpinMeterAECompIsPlayingInTheActivateDirection;

        /// <summary>
        /// Choice bonus buttons; the heart feature button uses coordinate rect 31 and the free
        /// spins button rect 30, the same rects as the left and right pick particles.
        /// </summary>
        HydraPhantomButton button_Lockit;
        HydraPhantomButton button_FS;

        bool bFSMusicPlaying;

        /// <summary>
        /// Step counter shared by every bonus update method; each bonus uses its own range of
        /// values.
        /// </summary>
        int iBonusSubstate;
        /// <summary>
        /// Count of symbol 0 landed during the current spin, reset each spin and used as the index
        /// into the free-spin multiplier table.
        /// </summary>
        int iNumWildSymbolsLanded;

        /// <summary>
        /// Set when free-spin payouts start, so the next spin reset or return to normal spins stops
        /// the celebration sample and clears it again.
        /// </summary>
        bool bPauseFSMusic;

        /// <summary>
        /// One list per row (index row - 1) of the reel indices on which a heart landed in reel set
        /// 0 this spin; filled in landing order by ShouldPlayHeartHitAnimation.
        /// </summary>
        PhantomArrayList<int>[] pList_LandedHeartsPositions;

        /// <summary>
        /// Five by three credit array allocated in InitPreAssetVariables.
        /// </summary>
        long[][] lockitHeartSymbolCredits;


        /// <summary>
        /// Heart symbols of the current spin that render on the second layer; cleared when not in
        /// free spins and whenever the reels are dragged.
        /// </summary>
        PhantomArrayList<HydraSymbol> pList_SymbolsOnOverlayLayer_SecondLayer;
        /// <summary>
        /// True when the heart feature was chosen in the choice bonus; it makes the feature read
        /// its starting symbols from reel set 2 instead of reel set 0.
        /// </summary>
        bool bComingFromSelection;

        //Lockit
        AddToLockitBonus lockitBonus;
        /// <summary>
        /// Grid source that reads symbols 11 to 15 from a reel set; its LockitReelset is pointed at
        /// set 0, 2 or 3 depending on the phase.
        /// </summary>
        HydraReelsetLockitGridSource reelsetLockItSource;
        /// <summary>
        /// Grid that groups hearts into clumps of adjacent cells; its added and consolidated
        /// containers are copied out after each evaluation.
        /// </summary>
        LockitGrid grid;

        /// <summary>
        /// Copies of the grid's last added containers and of all consolidated containers; a
        /// container counts as the main clump when it has at least 3 cells.
        /// </summary>
        List<CellContainer> addedCellContainers;
        List<CellContainer> allCellContainers;

        /// <summary>
        /// Parallel lists from the grid's initial clump report: entry i moved from the old cell to
        /// the new cell when the hearts were clumped.
        /// </summary>
        List<Cell> pList_OldPositionsBeforeInitialClump;
        List<Cell> pList_NewPositionsAfterInitialClump;

        /// <summary>
        /// Rope border around locked hearts, shared with the feature visuals, which restart it when
        /// the clump grows.
        /// </summary>
        LockItLinkRopeAnimationHandler ropeAnimHandler;
        /// <summary>
        /// Visuals object driven by the lockit bonus; the concrete type is
        /// LockItLinkNightLifeValentineFeatureVisuals, which is cast to for heart, rope and
        /// selection calls.
        /// </summary>
        ILockitBonusVisuals lockitBonusVisuals;

        /// <summary>
        /// One flag per reel marking that the reel has already stopped the next reel during a
        /// LockIt respin.
        /// </summary>
        bool[] bReelCheckedAfterStopping;
        /// <summary>
        /// True while the feature is running its first, initial-clump pass; credit updates and
        /// meter changes behave differently in that pass.
        /// </summary>
        bool bDoingInitialClumping;
        /// <summary>
        /// Set when every LockIt sub-reel is locked; it ends the respins by setting the spin count
        /// to 0 and stops the count from being reset.
        /// </summary>
        bool bAllReelsLocked;

        /// <summary>
        /// True between InitLinkingBonus and the end of the tally; it gates drawing of the rope,
        /// pulse hearts, small tally and lockit sprites, and stops landings from recording overlay
        /// symbols.
        /// </summary>
        bool IsDoingLockItFeature;
        /// <summary>
        /// True once free spins have been calibrated, cleared on the first spin outside free spins;
        /// it selects the paid-amount text.
        /// </summary>
        bool IsComingFromFS;

        /// <summary>
        /// Start time and length of the big tally count-up, read every frame by CountupTallyFont.
        /// </summary>
        float tallyCountupStartTime;
        float tallyCountupDuration;

        /// <summary>
        /// Index of the "Force Heart" cheat button, captured right after it is added so its text
        /// and colour can be changed.
        /// </summary>
        int jackpotCheatButtonIndex;

        #endregion

        #region Constructor
        public LockItLinkNightLifeValentineSlotGame()
            : base()
        {
        }

        /// <summary>
        /// Sets up variables that do not need assets: 50 paylines all bet, the centre point, a five
        /// by three credit array, three per-row heart lists and several sprite lists.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = 50;

            pointMid = new PhantomPoint(0.5f, 0.5f);

            lockitHeartSymbolCredits = new long[5][];
            for (int i = 0; i < lockitHeartSymbolCredits.Length; i++)
            {
                lockitHeartSymbolCredits[i] = new long[3];
            }

            // Three lists, one per visible row, so a row can be looked up as row - 1.
            pList_LandedHeartsPositions = new PhantomArrayList<int>[3];
            for (int i = 0; i < pList_LandedHeartsPositions.Length; i++)
            {
                pList_LandedHeartsPositions[i] = new PhantomArrayList<int>();
            }

            // The base payline cycle rate comes from GetPaylineCycleInterval, 2000 ms.
            SetBasePaylineCycleRate(GetPaylineCycleInterval());
            pList_SymbolsOnOverlayLayer_SecondLayer = new PhantomArrayList<HydraSymbol>();

            sprites_WinAllHearts = new List<PhantomSprite>();
            sprites_HeartFlashAnims = new List<PhantomSprite>();
            sprites_HeartTriggerAnim = new List<PhantomSprite>();

            // Five entries, one per games-remaining button, all starting in the deactivated
            // direction.
            bSpinMeterAECompIsPlayingInTheActivateDirection = new bool[5];
        }
        /// <summary>
        /// The game asset map is built from the first bundle named in SlotInfo.GameSpecificBundles,
        /// so that bundle must be loaded under that key.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            assetmap_LILNightLife = new LockItLinkNightLifeValentineAssetMap(pLoadedBundles[SlotInfo.GameSpecificBundles[0]], stageWidth, stageHeight);
        }

        /// <summary>
        /// Depends on the asset map from InitAssetBundles; the loader it copies is used for every
        /// rect lookup below.
        /// </summary>
        protected override void InitCoords()
        {
            base.InitCoords();
            coordLoader_LILNightLife = assetmap_LILNightLife.coordLoader_LILNightLife;
        }

        /// <summary>
        /// Replaces the base math model with the game's model, attaches the game's math loader and
        /// only then calls InitMathVars, so the keys registered in the model's constructor can be
        /// read from that loader.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new LockItLinkNightLifeValentineMathModel();
            mathModel.SetMathLoader(this.assetmap_LILNightLife.mathLoader_LILNightLife);
            mathModel.InitMathVars();
        }

        #endregion

        #region Initialization

        /// <summary>
        /// Builds one rect from the top-left of reel 0 to the bottom-right of reel 4. Example: reel
        /// 0 at x 0.1, y 0.2 and reel 4 ending at x + w = 0.9, y + h = 0.8 gives (0.1, 0.2, 0.8,
        /// 0.6).
        /// </summary>
        private PhantomRect CalculateRectForAllReels()
        {
            int numberOfReels = 5;
            PhantomPoint min = new PhantomPoint(GetReelRect(0).x, GetReelRect(0).y);
            PhantomPoint max = new PhantomPoint(GetReelRect(numberOfReels - 1).x + GetReelRect(numberOfReels - 1).w, GetReelRect(numberOfReels - 1).y + GetReelRect(numberOfReels - 1).h);
            return new PhantomRect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        public override PhantomSample GetIntroMusic()
        {
            return assetmap_LILNightLife.samples_LILNL_GameIntro;
        }

        /// <summary>
        /// Respin count read and written by the feature; see the field it wraps.
        /// </summary>
        public int INumInitialLockitSpin
        {
            get
            {
                return iNumInitialLockitSpin;
            }

            set
            {
                this.iNumInitialLockitSpin = value;
            }
        }

        /// <summary>
        /// Builds the game's sprites from asset map compositions, textures, particles and fonts,
        /// placed by coordinate rects; most start at fade level 0 and are faded in by the bonus
        /// code.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            // Two particle sprites that are created here and then placed inside the pick
            // composition.
            PhantomSprite tempFSParticle = new PhantomSprite();
            PhantomSprite tempFSBkgParticle = new PhantomSprite();

            sprite_Timer = new PhantomSprite();
            pSprite_AudioDummy = new PhantomSprite();
            pSprite_BonusHitAnimTimer = new PhantomSprite();

            sprite_FSMultiplierIntro = new PhantomSprite[6];
            sprite_FSMultiplierLoop = new PhantomSprite[6];
            spriteMultiplier = new PhantomSprite[6];

            PhantomRect fullReelRect = CalculateRectForAllReels();

            pSprite_BlackBox.SetScale(FLOAT_ONE);
            // The dark overlay covers the full reel area, made slightly taller than the reels, and
            // is centred on it.
            pSprite_BlackBox.SetDesiredDimensions(fullReelRect.w, fullReelRect.h + 0.00868055556f);
            pSprite_BlackBox.SetMidPosition(fullReelRect.Center());

            for (int i = 0; i < spriteMultiplier.Length; i++)
            {
                // One multiplier texture sprite per entry; entry i is placed inside intro i and
                // loop i.
                spriteMultiplier[i] = PhantomSpriteFactory.CreateTextureSprite(assetmap_LILNightLife.texture_WildMultiplier[i], pointMid, FLOAT_ONE);
            }

            for (int i = 0; i < sprite_FSMultiplierIntro.Length; i++)
            {
                // Each intro gets its own clone of the composition with layer 2 replaced by a
                // clone of the multiplier sprite, while each loop's layer 4 receives the
                // multiplier sprite itself, so intro and loop of the same index never share one
                // sprite instance.
                sprite_FSMultiplierIntro[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_FSMultiplierIntro.Clone(), coordLoader_LILNightLife.GetMidPoint(47), FLOAT_ZERO);
                sprite_FSMultiplierIntro[i].GetAEComp().ReplaceLayerWithPhantomSprite(2, spriteMultiplier[i].Clone());
            }

            for (int i = 0; i < sprite_FSMultiplierLoop.Length; i++)
            {
                sprite_FSMultiplierLoop[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_FSMultiplierLoop.Clone(), coordLoader_LILNightLife.GetMidPoint(47), FLOAT_ZERO);
                sprite_FSMultiplierLoop[i].GetAEComp().ReplaceLayerWithPhantomSprite(4, spriteMultiplier[i]);
            }

            // Pick glows on the two choice buttons; they remove themselves when their particles
            // finish.
            sprite_PickemParticleLeft = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_PickEm_Glowe.Clone(), coordLoader_LILNightLife.GetMidPoint(31), 1f, canDraw: true, canKillSelfUponFinish: true);
            sprite_PickemParticleRight = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_PickEm_Glowe.Clone(), coordLoader_LILNightLife.GetMidPoint(30), 1f, canDraw: true, canKillSelfUponFinish: true);

            sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlate, pointMid, 1f);
            sprite_ReelPlateFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlateFG, pointMid, 1f);
            sprite_Pickem = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Pickem, pointMid, FLOAT_ZERO);
            // Particle systems are cloned from the asset map before being embedded, so the pick
            // composition does not share them with other sprites.
            tempFSParticle.CreateFromParticleSystem(assetmap_LILNightLife.particle_PickEm_SelectFeature.Clone());
            tempFSBkgParticle.CreateFromParticleSystem(assetmap_LILNightLife.particle_PickEm_SelectFeatureBkg.Clone());
            sprite_Pickem.GetAEComp().ReplaceLayerWithPhantomSprite(32, tempFSParticle);
            sprite_Pickem.GetAEComp().ReplaceLayerWithPhantomSprite(19, tempFSBkgParticle);

            // Dark boxes over the choice buttons, scaled up and hidden; the one over the option
            // not chosen is shown at 0.7.
            sprite_PickemBlackOverlayLeft = PhantomSpriteFactory.CreateTextureSprite(assetmap_LILNightLife.texture_coloredBox, coordLoader_LILNightLife.GetMidPoint(31), FLOAT_ZERO);
            sprite_PickemBlackOverlayLeft.SetScale(3.7f);
            sprite_PickemBlackOverlayLeft.SetFadeLevel(FLOAT_ZERO);

            sprite_PickemBlackOverlayRight = PhantomSpriteFactory.CreateTextureSprite(assetmap_LILNightLife.texture_coloredBox, coordLoader_LILNightLife.GetMidPoint(30), FLOAT_ZERO);
            sprite_PickemBlackOverlayRight.SetScale(3.7f);
            sprite_PickemBlackOverlayRight.SetFadeLevel(FLOAT_ZERO);

            sprite_FSMultiplierParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_Multiplier.Clone(), assetmap_LILNightLife.coordLoader_LILNightLife.GetMidPoint(47), FLOAT_ZERO, true, true);

            // The base reel frame starts visible and the free-spin frame hidden;
            // CalibrateFreeSpins and CalibrateNormalSpins swap them.
            pSprite_BGReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_BGReelFrame, pointMid, FLOAT_ONE);
            pSprite_FSReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_FSReelFrame, pointMid, FLOAT_ZERO);
            sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlate, pointMid, 1f);
            sprite_ReelPlateFG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_ReelPlateFG, pointMid, 1f);

            // Two sprites made from the same transition composition: one is the backdrop shown
            // during the feature, the other is the short transition handed to the feature visuals.
            pSprite_Bkg_Anims_LockIt = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_Transition_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockIt_BGTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_Transition_AECompData, pointMid, FLOAT_ZERO);
            // The long transition from the asset map is used by the feature visuals when a heart
            // has to move to another reel.
            pSprite_LongLockIt_BGTrans = assetmap_LILNightLife.GetLongTransitionIntoRespinAnimation();
            pSprite_LockItReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Backgrounds_LIBkg_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockItReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Backgrounds_LIReelFrame_AECompData, pointMid, FLOAT_ZERO);
            pSprite_LockItReelSymBG = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LISymBkg_AECompData, pointMid, FLOAT_ZERO);

            pSprite_GamesRemain_Buttons = new PhantomSprite[5];
            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                // Each meter button plays frames 0 to 9 at 30 frames per second without looping;
                // ActivateButton and DeactivateButton flip that playback to light or dim the
                // button.
                pSprite_GamesRemain_Buttons[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_GamesRemain_Buttons[i], GetGamesRemainingButtonMidpoint(i), FLOAT_ZERO);
                pSprite_GamesRemain_Buttons[i].GetAEComp().SetPlaybackInfo(0, 9, 30f, false, FLOAT_ZERO);
            }
            // Placed on button 4 here and moved onto the reset button by ResetRespinMeterToMax.
            sprite_RespinMeterMaxSpinParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_SpinMax, GetGamesRemainingButtonMidpoint(4), FLOAT_ZERO, true, true);

            // The meter intro is built for five buttons and later modified to show the actual
            // respin count in InitLinkingBonus.
            sprite_LockItLinkMeterIntro = assetmap_LILNightLife.GetLockItLinkMeterIntro(5);
            sprite_LockItStaticMeter = assetmap_LILNightLife.GetLockItLinkMeterStatic();

            heartCreditSprites = new PhantomSprite[5][];
            for (int i = 0; i < heartCreditSprites.Length; i++)
            {
                heartCreditSprites[i] = new PhantomSprite[3];
                for (int j = 0; j < heartCreditSprites[i].Length; j++)
                {
                    // Each credit font is centred on its sub-reel rect and limited to that rect's
                    // width, starting empty and hidden.
                    heartCreditSprites[i][j] = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_HeartFont, GetRectForStackedSubReel(i, j).Center(), FLOAT_ZERO, string.Empty, GetRectForStackedSubReel(i, j).w);
                }
            }

            pSprites_GoldHeartBannerInitial = new PhantomSprite[5];
            accumulatedJackpotTypes = new int[5];

            pList_HeartBackground = new List<PhantomSprite>();
            list_HeartJoinAnimation = new List<PhantomSprite>();

            // Capacity of 5 is only the starting size; the list grows if more symbols get
            // backdrops.
            lockItLinkDecoratedSymbols_BackdropAssigned = new List<LockItLinkDecoratedSymbol>(5);

            pSprite_SmallTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_SmallTally, pointMid, FLOAT_ZERO);
            // Small tally font at half scale; the running tally total is written into it.
            pSprite_SmallTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_Tally, coordLoader_LILNightLife.GetMidPoint(51), FLOAT_ZERO, string.Empty, coordLoader_LILNightLife.GetRect(51).w);
            pSprite_SmallTallyFont.SetScale(0.5f);
            pSprite_BigTallyLoop = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_TallyIdleLarge_AECompData, pointMid, FLOAT_ZERO);
            pSprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_Tally, coordLoader_LILNightLife.GetMidPoint(48), FLOAT_ZERO, string.Empty, coordLoader_LILNightLife.GetRect(48).w);
            pSprite_SmallToBigTallyTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_LI_TallyGrow_AECompData, pointMid, FLOAT_ZERO);

            // Both transition particles start at full fade and remove themselves when finished.
            pSprite_LockItTransin_IntroParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_LITransLong, pointMid, FLOAT_ONE, true, true);
            pSprite_LockItTransin_OutroParticle = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_LITrans, pointMid, FLOAT_ONE, true, true);


            //Jackpot Celebration Init
            sprite_GrandBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Banners_GrandIntro_AECompData, pointMid, FLOAT_ZERO);
            // Jackpot banner intros and loops; ShowJackpotIntro plays the grand or major pair.
            sprite_MajorBannerIntro = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Banners_MajorIntro_AECompData, pointMid, FLOAT_ZERO);
            sprite_GrandBannerLoop = assetmap_LILNightLife.GetGrandBannerLoopSprite();
            sprite_MajorBannerLoop = assetmap_LILNightLife.GetMajorBannerLoopSprite();
            sprite_BigTallyFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_BigWin,
                                                                        assetmap_LILNightLife.coordLoader_LILNightLife.GetMidPoint(49),
                                                                        FLOAT_ZERO, string.Empty,
                                                                        assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(49).w);
            // Banner font width and position are set from coordinate rect 50 after creation rather
            // than through the factory.
            sprite_BannerFont = PhantomSpriteFactory.CreateFontSprite(assetmap_LILNightLife.font_Banner, pointMid, FLOAT_ZERO, string.Empty, 1f);
            sprite_BannerFont.SetDrawWithinWidth(assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(50).w);
            sprite_BannerFont.SetMidPosition(assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(50).Center());

            // Heart outline that flies from a cell to the small tally; its colour is set per heart
            // by SetHeartFlyColor.
            pSprite_HeartOutlineFliesToMiniTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(assetmap_LILNightLife.aeComp_Sym_HeartFly_AECompData, pointMid, FLOAT_ZERO);
            pSprite_WinAllChain = PhantomSpriteFactory.CreateParticleSprite(assetmap_LILNightLife.particle_WinAllChain, pointMid, FLOAT_ZERO, true, true);

            // Hands the reel plate sprite to the base class field so the base reel plate code uses
            // it.
            spriteReelPlate = sprite_ReelPlate;
        }

        /// <summary>
        /// Maps button 0 to 4 onto coordinate rects 12 down to 8, so the rect is 12 - index; an
        /// index outside 0 to 4 reads rect 0.
        /// </summary>
        private PhantomPoint GetGamesRemainingButtonMidpoint(int index)
        {
            int iRect = 0;
            switch (index)
            {
                case 0:
                    iRect = 12;
                    break;
                case 1:
                    iRect = 11;
                    break;
                case 2:
                    iRect = 10;
                    break;
                case 3:
                    iRect = 9;
                    break;
                case 4:
                    iRect = 8;
                    break;
            }
            return coordLoader_LILNightLife.GetMidPoint(iRect);
        }


        /**
       * Basically leverages DecoratedSymbol to decorate the base presentation symbol.
       */
        protected override void InitSymbolLists()
        {
            // Builds 16 symbols for each of the four reel sets. Hearts get decorated symbols with
            // credit text and bet delegates so their displayed value follows the bet; other
            // symbols are plain and use static art, or an empty tile map when the static art is
            // missing.
            base.InitSymbolLists();

            // Empty animating tile map shared as the placeholder art for symbols that have no
            // static image.
            AnimatingTileMap animatingTileMap = new AnimatingTileMap(null, null, 0, 0, 0, 0.0f);
            // Every symbol in every set takes its size from coordinate rect 28.
            PhantomRect symbolNumberRect = coordLoader_LILNightLife.GetRect(28);

            pSymbols_Main = new HydraSymbol[16];
            pSymbols_LockIt = new HydraSymbol[16];
            pSymbols_LockItGuarantee = new HydraSymbol[16];
            pSymbols_Free = new HydraSymbol[16];
            HydraSymbol tempSymbol = null;

            //Main/ Free normal reelset symbol initialization
            for (int i = 0; i < 16; ++i)
            {
                // Symbol 11 is the regular heart: its underlay is drawn in the pre-symbol layer,
                // its text follows its credit value, and it has landing and heart background
                // animations.
                if (IsNormalHeartSymbol(i))
                {
                    tempSymbol = new LockItLinkDecoratedSymbol(assetmap_LILNightLife.font_HeartFont, new PhantomRect(-(symbolNumberRect.w / 2), 0, (symbolNumberRect.w), 0), null, new PhantomRect(), i, animatingTileMap, symbolNumberRect.w, symbolNumberRect.h, ShowAsCash);
                    (tempSymbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);

                    (tempSymbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = true;

                    (tempSymbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
                    (tempSymbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);

                    (tempSymbol as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(assetmap_LILNightLife.GetHeartBackgroundAEComp());
                    (tempSymbol as LockItLinkDecoratedSymbol).SetLandingAimationSprite(assetmap_LILNightLife.aeComp_SymHeartLanding);
                    (tempSymbol as LockItLinkDecoratedSymbol).SetAnimatingComposition(assetmap_LILNightLife.static_MainSymbols[i]);
                }
                else if (IsJackpotHeartSymbol(i))
                {
                    // Symbols 12 to 15 are the jackpot hearts; they use the gold heart composition
                    // as their symbol animation instead of credit text matching.
                    tempSymbol = new LockItLinkDecoratedSymbol(assetmap_LILNightLife.font_HeartFont, new PhantomRect(-(symbolNumberRect.w / 2), 0, (symbolNumberRect.w), 0), null, new PhantomRect(), i, animatingTileMap, symbolNumberRect.w, symbolNumberRect.h, ShowAsCash);
                    (tempSymbol as LockItLinkDecoratedSymbol).SetUnderlayDrawnInPresymbolLayer(true);
                    (tempSymbol as LockItLinkDecoratedSymbol).AddUnderlayAnimationSprite(assetmap_LILNightLife.GetHeartBackgroundAEComp());
                    (tempSymbol as LockItLinkDecoratedSymbol).SetLandingAimationSprite(assetmap_LILNightLife.aeComp_SymHeartLanding);
                    (tempSymbol as LockItLinkDecoratedSymbol).SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartBackgroundAEComp(i));
                }
                else
                {
                    // Symbols without static art fall back to the empty tile map;
                    // SetRenderBehavior(true, true) is applied to every plain symbol.
                    if (assetmap_LILNightLife.static_MainSymbols[i] != null)
                    {
                        tempSymbol = new HydraSymbol(i, assetmap_LILNightLife.static_MainSymbols[i], symbolNumberRect.w, symbolNumberRect.h);
                    }
                    else
                    {
                        tempSymbol = new HydraSymbol(i, animatingTileMap, symbolNumberRect.w, symbolNumberRect.h);
                    }
                    tempSymbol.SetRenderBehavior(true, true);
                }

                // Pays for each symbol come from the math model, so InitMathModel must have run
                // before this method.
                tempSymbol.SetSymbolPay((mathModel as LockItLinkNightLifeValentineMathModel).GetHydraSymbolPays(i));
                pSymbols_Main[i] = tempSymbol;
            }

            //Main symbol overrides
            pSymbols_Main[0].SetWildBehavior(true, true);
            // Symbol 0 is wild in the main set and carries a payline and wild-only multiplier of
            // 2.
            pSymbols_Main[0].SetPaylineMultiplierBehavior(2, false);
            pSymbols_Main[0].SetWildOnlyMultiplierBehavior(2, false);
            pSymbols_Main[0].SetRenderBehavior(true, true);
            pSymbols_Main[12].SetRenderBehavior(true, true);
            pSymbols_Main[13].SetRenderBehavior(true, true);
            pSymbols_Main[15].SetRenderBehavior(true, true);
            pSymbols_Main[14].SetRenderBehavior(true, true);
            pSymbols_Main[11].SetRenderBehavior(true, true);

            // Symbol 10 is the bonus and scatter symbol; three or more of it on reels 1 to 3 queue
            // the choice bonus, or a retrigger in free spins.
            pSymbols_Main[10].SetRenderBehavior(true, true);
            pSymbols_Main[10].SetIsBonusSymbol(true);
            pSymbols_Main[10].SetIsScatterSymbol(true);

            //Free symbol initialization
            for (int i = 0; i < 16; ++i)
            {
                // The free-spin set uses plain symbols only, so hearts there carry no credit text
                // or landing animation.
                if (assetmap_LILNightLife.static_MainSymbols[i] != null)
                {
                    tempSymbol = new HydraSymbol(i, assetmap_LILNightLife.static_MainSymbols[i], symbolNumberRect.w, symbolNumberRect.h);
                }
                else
                {
                    tempSymbol = new HydraSymbol(i, animatingTileMap, symbolNumberRect.w, symbolNumberRect.h);
                }
                tempSymbol.SetSymbolPay((mathModel as LockItLinkNightLifeValentineMathModel).GetHydraSymbolPays(i));
                pSymbols_Free[i] = tempSymbol;
            }

            //Free symbol overrides
            pSymbols_Free[0].SetWildBehavior(true, true);
            // Free-spin wild and bonus symbols keep their roles but the wild gets no multiplier
            // behaviour here.
            pSymbols_Free[0].SetRenderBehavior(true, true);
            pSymbols_Free[10].SetRenderBehavior(true, true);
            pSymbols_Free[10].SetIsBonusSymbol(true);
            pSymbols_Free[10].SetIsScatterSymbol(true);

            #region Main LockItLink Symbols Initialization
            // LockIt set: heart symbols are decorated but get no font and do not match text to
            // credit, since the feature shows credit values through heartCreditSprites instead.
            for (int i = 0; i < 16; ++i)
            {
                if (IsHeartBonusSymbol(i))
                {
                    tempSymbol = new LockItLinkDecoratedSymbol(null, new PhantomRect(), null, new PhantomRect(), i, assetmap_LILNightLife.static_LockItSymbols[i], symbolNumberRect.w, symbolNumberRect.h, true);
                    (tempSymbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = false;
                    (tempSymbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
                    (tempSymbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
                    tempSymbol.SetRenderBehavior(true, true);
                }
                else
                {
                    tempSymbol = new HydraSymbol(i, assetmap_LILNightLife.static_LockItSymbols[i], symbolNumberRect.w, symbolNumberRect.h);
                }
                pSymbols_LockIt[i] = tempSymbol;
            }

            // Jackpot hearts on the LockIt set use the jackpot version of the gold heart
            // composition.
            pSymbols_LockIt[15].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(15));
            pSymbols_LockIt[15].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(15));
            pSymbols_LockIt[14].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(14));
            pSymbols_LockIt[13].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(13));
            pSymbols_LockIt[12].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(12));

            #endregion

            #region LockItGuarantee Symbols Initialization
            // Guarantee set: hearts get the heart font and credit text, because this set is shown
            // to the player as a normal spin before the feature starts.
            for (int i = 0; i < 16; ++i)
            {
                if (IsHeartBonusSymbol(i))
                {
                    tempSymbol = new LockItLinkDecoratedSymbol(assetmap_LILNightLife.font_HeartFont, new PhantomRect(-(symbolNumberRect.w / 2), 0, (symbolNumberRect.w), 0), null, new PhantomRect(), i, assetmap_LILNightLife.static_LockItSymbols[i], symbolNumberRect.w, symbolNumberRect.h, ShowAsCash);
                    (tempSymbol as LockItLinkDecoratedSymbol).AutoMatchTextToCredit = true;
                    (tempSymbol as LockItLinkDecoratedSymbol).AttachGetTotalBetDelegate(GetTotalBetAmount);
                    (tempSymbol as LockItLinkDecoratedSymbol).AttachGetBetPerLineDelegate(GetCurrentBetPerLine);
                    tempSymbol.SetRenderBehavior(true, true);
                }
                else
                {
                    tempSymbol = new HydraSymbol(i, assetmap_LILNightLife.static_LockItSymbols[i], symbolNumberRect.w, symbolNumberRect.h);
                }
                pSymbols_LockItGuarantee[i] = tempSymbol;
            }

            pSymbols_LockItGuarantee[15].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(15));
            pSymbols_LockItGuarantee[14].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(14));
            pSymbols_LockItGuarantee[13].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(13));
            pSymbols_LockItGuarantee[12].SetAECompAsSymbolAnimation(assetmap_LILNightLife.GetGoldHeartJackpotVersion(12));
            #endregion
        }

        /// <summary>
        /// Payline shapes and colours come from the game's 50-line payline configuration text
        /// asset.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            pPaylineConfigData = new PaylineConfigData(assetmap_LILNightLife.GetTextAssetData("PaylineConfiguration_50_Lines_LockItLinkNightLife"));
        }

        /// <summary>
        /// Payline cycle interval in ms; the payline renderer uses 40 percent of it, 800 ms, as its
        /// own timing argument.
        /// </summary>
        public override float GetPaylineCycleInterval()
        {
            return 2000f;
        }


        /**
         * ReelSet 0 is normal ReelSet
         * ReelSet 1 is free spins ReelSet.
         * ReelSet 2 is LockGuarantee ReelSet.
         * ReelSet 3 is LockIt ReelSet
         **/
        protected override void InitReelSets()
        {
            // Reel probabilities come from the math model per set ID, and the sets must be added
            // in ID order because pListReelSets is later indexed by set ID.
            base.InitReelSets();

            //Setup reelsets.
            int[][] iReelProbsNormal = (mathModel as LockItLinkNightLifeValentineMathModel).GetReelProbsForSet(0);
            int[][] iReelProbsFree = (mathModel as LockItLinkNightLifeValentineMathModel).GetReelProbsForSet(1);
            int[][] iReelProbsLockGuarantee = (mathModel as LockItLinkNightLifeValentineMathModel).GetReelProbsForSet(2);
            int[][] iReelProbsLockIt = (mathModel as LockItLinkNightLifeValentineMathModel).GetReelProbsForSet(3);

            InitReelSet(0, m_iBetPerLine, pSymbols_Main, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelProbsNormal);
            InitReelSet(1, m_iBetPerLine, pSymbols_Free, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelProbsFree);
            InitReelSet(2, m_iBetPerLine, pSymbols_LockItGuarantee, pPaylineConfigData.GetPaylineShapes(), pPaylineConfigData.GetPaylineColors(), iReelProbsLockGuarantee);
            // The LockIt set is given no payline shapes or colours, so it never evaluates line
            // wins.
            InitReelSet(3, m_iBetPerLine, pSymbols_LockIt, new int[0][], new PhantomColor[0], iReelProbsLockIt);
        }

        /// <summary>
        /// Builds one reel set and appends it to pListReelSets. Only set 0 starts active and
        /// visible; the Calibrate methods switch the others on when needed.
        /// </summary>
        protected override void InitReelSet(int iSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            bool active = iSetID == 0;
            HydraReelSet reelSet;

            int i = 0;
            // Set 3 is five stacked reels, each owning three one-row sub-reels with their own
            // strips. Sub-reels do not bounce or wind up, and each reports landings to the handler
            // for its column.
            if (iSetID == 3) //LockIt ReelSet
            {
                reelSet = new HydraStackedReelsReelSet(ShowAsCash);
                int j = 0;

                reelSet.SetNumberOfReels(5);
                for (i = 0; i < 5; i++)
                {
                    HydraStackedSlotReel stackedSlotReel = new HydraStackedSlotReel(i, symbols, reelProbs[i], 3, GetRectForStackedReel(i));
                    stackedSlotReel.SetNumberOfStackedReels(3);
                    for (j = 0; j < 3; j++)
                    {
                        // Sub-reel strips are taken from reelProbs by GetSubReelIDFromPosition.
                        // Example: reel 2, sub-reel 1 reads strip 2 + 1 * 5 = 7, so the LockIt
                        // reel set needs fifteen strips.
                        HydraSlotReel reel = new HydraSlotReel(j, symbols, reelProbs[GetSubReelIDFromPosition(i, j)], 1, GetRectForStackedSubReel(i, j), true);
                        reel.AttachHandleReelLandedEventDelegate(GetHandlerFunctionForStackedReel(i));
                        reel.bBounceDisabled = true;
                        reel.SetDoesReelWindUpBeforeSpinning(false);
                        stackedSlotReel.AttachSlotReel(j, reel);
                    }
                    stackedSlotReel.SetMappingForAttachedReels();
                    reelSet.Add(stackedSlotReel);
                    (reelSet as HydraStackedReelsReelSet).SetReelIsStacked(i);
                }
                (reelSet as HydraStackedReelsReelSet).SetDelayBetweenStackedReels(FLOAT_ZERO);
                // Copies the insta-spin setting onto the stacked set, which HandleReelLandedEvent
                // checks before forcing sub-reel landings.
                reelSet.m_bInstaSpinsEnabled = bInstaSpinsEnabled;
            }
            else
            {
                reelSet = new HydraReelSet(ShowAsCash);
                //add some reels
                for (i = 0; i < 5; i++)
                {
                    HydraSlotReel reel;
                    // Free-spin reels are plain three-row reels.
                    if (iSetID == 1)
                    {
                        reel = new HydraSlotReel(i, symbols, reelProbs[i], 3, GetReelRect(i), true);
                    }
                    else
                    {
                        // Sets 0 and 2 use LockItLinkReel, which is told symbol 11 and given
                        // GetValueForNormalLockItSymbol to value regular hearts as they land.
                        reel = new LockItLinkReel(i, symbols, reelProbs[i], 3, GetReelRect(i), 11, GetValueForNormalLockItSymbol, true, 2);
                    }
                    // The secondary clip spans the full screen width but only the reel's own
                    // height.
                    reel.SetSecondaryClipRect(new PhantomRect(FLOAT_ZERO, GetReelRect(i).y, FLOAT_ONE, GetReelRect(i).h));
                    reelSet.Add(reel);
                }

                // Sets 0 and 1 get a scaling payline renderer with wild and scatter animations;
                // set 2 has no renderer although it has payline shapes.
                if (iSetID != 2)
                {
                    //Create the payline renderer and attach it to the reelset.
                    LockItLinkNightLifeValentineScalingPaylineRenderer newPaylineRenderer = new LockItLinkNightLifeValentineScalingPaylineRenderer(GetGlobalReelframeScale, null, 1.08f, GetPaylineCycleInterval() * 0.4f, GetReelFrameMinCenter(), null, null, null, new PhantomPoint(1.0f / 204.8f, 8.0f / 921.6f));
                    newPaylineRenderer.SetWildSymbolAnimation(assetmap_LILNightLife.aeComp_SymWild.Clone(), assetmap_LILNightLife.particle_Wild, assetmap_LILNightLife.particle_WildSwirl, 9, 10);
                    newPaylineRenderer.SetScatterSymbolAnimation(assetmap_LILNightLife.aeComp_SymScatter.Clone(), assetmap_LILNightLife.particle_Scatter, 5);
                    newPaylineRenderer.SetShouldAllClonedSymbolsAnimate(true);
                    newPaylineRenderer.SetPaylineCycleRate(GetPaylineCycleInterval());
                    // The renderer skips drawing symbols 11 to 15, so hearts keep their own
                    // decorated drawing while lines cycle.
                    newPaylineRenderer.AddSymbolIndexToIgnoreDrawing(11);
                    newPaylineRenderer.AddSymbolIndexToIgnoreDrawing(12);
                    newPaylineRenderer.AddSymbolIndexToIgnoreDrawing(13);
                    newPaylineRenderer.AddSymbolIndexToIgnoreDrawing(14);
                    newPaylineRenderer.AddSymbolIndexToIgnoreDrawing(15);
                    reelSet.AttachPaylineRenderer(newPaylineRenderer);
                }

            }

            // Guarantee and LockIt sets draw the dark overlay and LockIt frame right after their
            // first symbol layer, through RenderShadowLayer.
            if (iSetID == 2 || iSetID == 3)
            {
                reelSet.AttachRenderAfterFirstSymbolsLayerDelegate(RenderShadowLayer);
            }

            // Every set reports reel landings to HandleReelLandedEvent and asks
            // GetMultiplierForPayout for its line-win multiplier.
            reelSet.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);


            reelSet.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);


            reelSet.AttachPaylineShapes(paylines);
            reelSet.AttachPaylineColors(paylineColors);

            reelSet.SetReelSetID(iSetID);
            reelSet.SetBetPerLine(m_iBetPerLine);
            reelSet.SetPaylinesBetCount(m_iPaylinesBetCount);
            reelSet.SetIsActive(active);
            reelSet.SetIsVisible(active);

            reelSet.SetShouldStopAnimationsWhenCyclingPaylines(true);
            reelSet.SetDoBroadcastLineInfo(true);
            reelSet.Init();
            pListReelSets.Add(reelSet);
        }

        /// <summary>
        /// Value of a regular heart. The math model subtracts 11 from the symbol to get 0, clones
        /// the heart weight table at index set ID plus 1 on reel 2, removes weights 0 to 3, draws
        /// an ID and returns that entry of the heart prize values.
        /// </summary>
        private long GetValueForNormalLockItSymbol(int iReelSetID, int iSlotReelID)
        {
            return (mathModel as LockItLinkNightLifeValentineMathModel).GetValueForHeartSymbol(iReelSetID, iSlotReelID, 11);
        }
        /// <summary>
        /// Applies only while the current bonus ID is 1; the multiplier is the free-spin multiplier
        /// table entry at the number of symbol 0 landed this spin, and every other case pays times
        /// 1.
        /// </summary>
        public override int GetMultiplierForPayout()
        {
            if (GetCurrentBonusID() == 1) //Free Specific
            {
                return (mathModel as LockItLinkNightLifeValentineMathModel).GetFSMultiplier(iNumWildSymbolsLanded);
            }
            return 1;
        }

        /// <summary>
        /// Coordinate rect for one LockIt cell: the rect is 32 + reel * 3 + sub-reel. Example: reel
        /// 2, sub-reel 1 gives 39. A reel or sub-reel outside the handled values leaves the rect at
        /// -1.
        /// </summary>
        private PhantomRect GetRectForStackedSubReel(int iReelID, int iSubReelID)
        {
            int iRect = -1;
            switch (iSubReelID)
            {
                case 0:
                    switch (iReelID)
                    {
                        case 0:
                            iRect = 32;
                            break;
                        case 1:
                            iRect = 35;
                            break;
                        case 2:
                            iRect = 38;
                            break;
                        case 3:
                            iRect = 41;
                            break;
                        case 4:
                            iRect = 44;
                            break;
                    }
                    break;

                case 1:
                    switch (iReelID)
                    {
                        case 0:
                            iRect = 33;
                            break;
                        case 1:
                            iRect = 36;
                            break;
                        case 2:
                            iRect = 39;
                            break;
                        case 3:
                            iRect = 42;
                            break;
                        case 4:
                            iRect = 45;
                            break;
                    }
                    break;

                case 2:
                    switch (iReelID)
                    {
                        case 0:
                            iRect = 34;
                            break;
                        case 1:
                            iRect = 37;
                            break;
                        case 2:
                            iRect = 40;
                            break;
                        case 3:
                            iRect = 43;
                            break;
                        case 4:
                            iRect = 46;
                            break;
                    }
                    break;
            }
            return coordLoader_LILNightLife.GetRect(iRect);
        }

        /// <summary>
        /// Bounding rect of one stacked reel, from the top-left of sub-reel 0 to the bottom-right
        /// of sub-reel 2.
        /// </summary>
        private PhantomRect GetRectForStackedReel(int iReelID)
        {
            PhantomPoint min = new PhantomPoint(GetRectForStackedSubReel(iReelID, 0).x, GetRectForStackedSubReel(iReelID, 0).y);
            PhantomPoint max = new PhantomPoint(GetRectForStackedSubReel(iReelID, 2).x + GetRectForStackedSubReel(iReelID, 2).w, GetRectForStackedSubReel(iReelID, 2).y + GetRectForStackedSubReel(iReelID, 2).h);
            return new PhantomRect(min.x, min.y, max.x - min.x, max.y - min.y);
        }

        /// <summary>
        /// Spans reel 0's x to reel 4's right edge, then moves the rect down by its height and
        /// collapses it to zero height, so the returned centre is the middle of the reel area's
        /// bottom edge.
        /// </summary>
        private PhantomPoint GetReelFrameMinCenter()
        {
            PhantomRect reelRect = new PhantomRect(coordLoader_LILNightLife.GetRect(6).x, coordLoader_LILNightLife.GetRect(6).y, coordLoader_LILNightLife.GetRect(2).x + coordLoader_LILNightLife.GetRect(2).w - coordLoader_LILNightLife.GetRect(6).x, coordLoader_LILNightLife.GetRect(6).h);
            reelRect.y += reelRect.h;
            reelRect.h = FLOAT_ZERO;
            return reelRect.Center();
        }

        /// <summary>
        /// Passed to the payline renderer as its scale source; it always reports 1.
        /// </summary>
        private float GetGlobalReelframeScale()
        {
            return 1.0f;
        }

        /// <summary>
        /// Reel rects run right to left in the coordinate file: reel 0 uses rect 6 and reel 4 uses
        /// rect 2, so the rect is 6 - reelID.
        /// </summary>
        private PhantomRect GetReelRect(int reelID)
        {
            int iRect = 0;
            switch (reelID)
            {
                case 0:
                    iRect = 6;
                    break;
                case 1:
                    iRect = 5;
                    break;
                case 2:
                    iRect = 4;
                    break;
                case 3:
                    iRect = 3;
                    break;
                case 4:
                    iRect = 2;
                    break;
            }
            return coordLoader_LILNightLife.GetRect(iRect);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart(SlotInfo.PaychartFolderName);
        }

        /// <summary>
        /// Draws the paytable glass inside coordinate rect 1.
        /// </summary>
        public override void InitPaycharts()
        {
            base.InitPaycharts();

            PhantomRect glassRect = (coordLoader_LILNightLife.GetRect(1));
            m_pPaychartObject.SetPayglassDrawRect(glassRect);
        }

        /// <summary>
        /// The three paychart handlers play entry 1 of the base help samples.
        /// </summary>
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

        /// <summary>
        /// Replaces the base celebration manager with the game's celebrations object. The two
        /// arrays are paired by index, 16 entries each, giving a win-size threshold and its
        /// count-up length in ms.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();

            // win amounts
            int[] iArrayOfHalfPointMultipliers = new int[] { 0, 9, 17, 25, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500 };
            float[] fArrayOfCountupDurationsInMS = new float[] { 1055f, 1880f, 2340f, 3350f, 4320f, 6285f, 6820f, 7125f, 8350f, 9800f, 12920f, 14800f, 18260f, 19800f, 29800f, 44800f };

            PhantomRect coordRect = assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(48);

            // Created with the cash display flag, which the celebrations object uses when
            // formatting its win meter text.
            pSlotCelebrationManager = new LockItLinkNightLifeValentineCelebrations(ShowAsCash);

            pSlotCelebrationManager.SetWinAmountsAndCountupDurations(iArrayOfHalfPointMultipliers, fArrayOfCountupDurationsInMS);
            pSlotCelebrationManager.InitBaseSamples(assetmap_LILNightLife.samples_Bangups, null);
            pSlotCelebrationManager.SetThreshold(1, 20.0f);
            pSlotCelebrationManager.SetFreeSpinMusicFadeInDuration(0.0f);
            pSlotCelebrationManager.InitFreeSpinSamples(assetmap_LILNightLife.sample_FSLoop, null, null);
            // The coin particle is added at index 1, the same index PlayCoinSpray and
            // StopCoinSpray address in the celebrations class.
            pSlotCelebrationManager.AddMainParticleSystem(assetmap_LILNightLife.particle_Coins, 1);
            pSlotCelebrationManager.InitWinFonts(assetmap_LILNightLife.font_BigWin, assetmap_LILNightLife.font_BigWin, coordRect, coordRect);
            // The win amount starts hidden.
            pSlotCelebrationManager.SetWinAmountFadeLevel(FLOAT_ZERO);

            ((LockItLinkNightLifeValentineCelebrations)pSlotCelebrationManager).AddBigWinSamples(assetmap_LILNightLife.samples_hopperCoins, null);

            ((LockItLinkNightLifeValentineCelebrations)pSlotCelebrationManager).AddBigWinFrame(assetmap_LILNightLife.aeComp_Tally_AECompData, coordRect.Center());
        }

        /// <summary>
        /// Pick buttons share coordinate rects 31 and 30 with the pick glows and dark overlays.
        /// </summary>
        public override void InitButtons()
        {
            button_Lockit = new HydraPhantomButton(this.coordLoader_LILNightLife.GetRect(31), this.coordLoader_LILNightLife.GetMidPoint(31));
            button_FS = new HydraPhantomButton(this.coordLoader_LILNightLife.GetRect(30), this.coordLoader_LILNightLife.GetMidPoint(30));
        }
        #endregion

        #region Post Asset Init

        /// <summary>
        /// Builds the lockit objects, which need the reel sets, resets the per-reel stop flags and
        /// the clump position lists, and registers the two jackpot timers.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();

            InitLockitBonusObjects();
            bReelCheckedAfterStopping = new bool[5];
            for (int i = 0; i < bReelCheckedAfterStopping.Length; i++)
            {
                bReelCheckedAfterStopping[i] = false;
            }
            pList_OldPositionsBeforeInitialClump = new List<Cell>();
            pList_NewPositionsAfterInitialClump = new List<Cell>();

            // Each timer is given its callback now and started later by FinishOutJackpotDisplay.
            iJackpot_Timer = HydraTime.InitializeTimer(iJackpot_Timer, KillJackpotLoops);
            iOkayToShowWinMeterForJackpotCelebration_Timer = HydraTime.InitializeTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, SetOkayToShowWinMeter);

            for (int i = 0; i < 5; i++)
            {
                bSpinMeterAECompIsPlayingInTheActivateDirection[i] = false;
            }
        }

        /// <summary>
        /// After the base bet change, marks every heart on reel set 0's visible rows so each
        /// recomputes its displayed value for the new bet.
        /// </summary>
        public override void SetBetPerLine(long lNewBetPerLineAmount)
        {
            base.SetBetPerLine(lNewBetPerLineAmount);
            // The guard skips this while the reel sets are not built yet.
            if ((pListReelSets != null) && pListReelSets.Size() > 0)
            {
                HydraReelSet newSet = pListReelSets.At(0);
                for (int x = 0; x < 5; x++)
                {
                    for (int y = 1; y <= 3; y++)
                    {
                        HydraSymbol tempSymbol = newSet.GetHydraSymbolImage(x, y);
                        if (IsHeartBonusSymbol(tempSymbol.GetIndex()))
                        {
                            (tempSymbol as LockItLinkDecoratedSymbol).BetLevelChanged = true;
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Wires the heart feature: a grid source over symbols 11 to 15 on reel set 0, a grid with
        /// Manhattan adjacency and clumping that falls back to a container, the rope handler, the
        /// visuals, the AddToLockitBonus controller and its subscriber on spin end.
        /// </summary>
        private void InitLockitBonusObjects()
        {
            ICellAdjacencyTest cellAdjacencyTest = new ManhattanCellAdjacencyTest();

            HydraReelSet reelsetMain = pListReelSets.At(0);
            HydraReelSet reelsetLockIt = pListReelSets.At(3);
            HydraReelSet reelsetLockItGuarantee = pListReelSets.At(2);

            //Setup stuffs to prevent Lockit bonus on reel 3.
            CellContainer excludedCells = new CellContainer();
            // The fallback clumping behaviour is given every visible cell of reel index 2.
            for (int j = 1; j <= reelsetMain.GetNumberOfVisibleRowsForReel(2); j++)
            {
                excludedCells.AddCell(new Cell(2, j));
            }
            // Clumping first tries to grow the largest container and, through the fallback list,
            // then the container of excluded cells.
            IClumpingBehavior clumpingBehaviorWithFallback = new ClumpingBehaviorWithFallbacks(new ClumpTowardsLargestContainerBehavior());
            ((ClumpingBehaviorWithFallbacks)clumpingBehaviorWithFallback).AddFallbackMethod(new ClumpTowardsCellContainerBehavior(excludedCells));

            // Symbols 11 to 15 are every heart, regular and jackpot.
            int[] iSymbolsToConsider = new int[] { 11, 12, 13, 14, 15 };
            //Setup mandatory stuffs for Lockit.
            reelsetLockItSource = new HydraReelsetLockitGridSource(reelsetMain, iSymbolsToConsider, cellAdjacencyTest);
            grid = new LockitGrid(cellAdjacencyTest, clumpingBehaviorWithFallback);

            //Setup bonus Information
            BonusInformation lockitBonusInformation = new BonusInformation();
            // The bonus information carries the ADD_TO_LOCKIT_GUARANTEE ID, which InitBonus routes
            // to InitLinkingBonus and UpdateBonus to UpdateLinkingBonus.
            lockitBonusInformation.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT_GUARANTEE;
            lockitBonusInformation.fTimeToShowTriggered = FLOAT_ZERO;
            lockitBonusInformation.fTimeToTransitionOutOf = FLOAT_ZERO;


            // Five by three grid of LockIt cell rects handed to the rope handler so the rope
            // follows the sub-reels.
            PhantomRect[][] stackedReelRects = new PhantomRect[5][];

            for (int i = 0; i < stackedReelRects.Length; i++)
            {
                stackedReelRects[i] = new PhantomRect[3];
                for (int j = 0; j < stackedReelRects[i].Length; j++)
                {
                    stackedReelRects[i][j] = GetRectForStackedSubReel(i, j);
                }
            }

            ropeAnimHandler = new LockItLinkRopeAnimationHandler(assetmap_LILNightLife.pTexture_LockTopBot, assetmap_LILNightLife.pTexture_LockSides, assetmap_LILNightLife.pTexture_LockCorners, assetmap_LILNightLife.aeComp_RopeLock, 5, 3, stackedReelRects);
            // The rope pulls its border, lock and lock-all sounds through these delegates.
            ropeAnimHandler.AttachRopeSampleDelegates(GetBorderSample, GetLockSample, GetLockAllSample);

            // The visuals get the main, LockIt and guarantee sets, the short and long transitions
            // and the shared rope handler.
            lockitBonusVisuals = new LockItLinkNightLifeValentineFeatureVisuals(reelsetMain, reelsetLockIt, reelsetLockItGuarantee, assetmap_LILNightLife, pSprite_LockIt_BGTrans, pSprite_LongLockIt_BGTrans, assetmap_LILNightLife.GetTransitionIntoRespinAnimation(), ropeAnimHandler);

            lockitBonus = new AddToLockitBonus(this.reelsetLockItSource, this.grid, lockitBonusInformation, this, lockitBonusVisuals, 3);

            // The lockit bonus is notified on SPIN_ENDED through this subscriber.
            INotificationSubscriber lockitBonusSubscriber = new LockitBonusNotificationSubscriber(this.lockitBonus, SlotEventTypes.SPIN_ENDED);
            lockitBonus.Subscriber = lockitBonusSubscriber;

            allCellContainers = new List<CellContainer>();
            addedCellContainers = new List<CellContainer>();
        }
        /// <summary>
        /// Sound providers for the rope handler: border, single lock and all locked.
        /// </summary>
        private PhantomSample GetBorderSample()
        {
            return assetmap_LILNightLife.sample_FXBorder;
        }
        private PhantomSample GetLockSample()
        {
            return assetmap_LILNightLife.sample_FXLock;
        }
        private PhantomSample GetLockAllSample()
        {
            return assetmap_LILNightLife.sample_FXLock15;
        }

        /// <summary>
        /// Clears per-spin state before every spin: wild count, trigger sound flag, heart trigger
        /// sprites, per-row heart lists and heart backdrops.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            //Lockit Specific

            iNumWildSymbolsLanded = 0;
            bonusLanded = true;
            if (sprites_HeartTriggerAnim != null)
            {
                sprites_HeartTriggerAnim.Clear();
            }

            // Rows start empty each spin because ShouldPlayHeartHitAnimation appends to them as
            // reels land.
            for (int i = 0; i < pList_LandedHeartsPositions.Length; i++)
            {
                pList_LandedHeartsPositions[i].Clear();
            }
            // Backdrops are cleared before the list is emptied, so no heart keeps a highlight from
            // the previous spin.
            for (int i = 0; i < lockItLinkDecoratedSymbols_BackdropAssigned.Count; i++)
            {
                lockItLinkDecoratedSymbols_BackdropAssigned[i].ClearBackdropHighlight();
            }
            lockItLinkDecoratedSymbols_BackdropAssigned.Clear();

            // During respins the per-reel flags are cleared so CheckToStopNextReel can chain reel
            // stops again on this spin.
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT)
            {
                ResetReelCheckArray();
            }

            // In free spins the previous spin's multiplier intro fades over 200 ms, and the loop
            // and particle fade over 1000 ms before stopping.
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.FREE_SPINS)
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                float fadeTime = 1000f;
                for (int i = 0; i < sprite_FSMultiplierIntro.Length; i++)
                {
                    sprite_FSMultiplierIntro[i].ClearActionsQueue();
                    sprite_FSMultiplierIntro[i].QueueFadeFromCurrent(fTime, 0, 200);
                    sprite_FSMultiplierIntro[i].QueueStopAnimation(fTime);
                }
                for (int i = 0; i < sprite_FSMultiplierLoop.Length; i++)
                {
                    sprite_FSMultiplierLoop[i].ClearActionsQueue();
                    sprite_FSMultiplierLoop[i].QueueFadeFromCurrent(fTime, 0.0f, fadeTime);
                    sprite_FSMultiplierLoop[i].QueueStopAnimation(fTime + fadeTime);
                }
                sprite_FSMultiplierParticle.ClearActionsQueue();
                sprite_FSMultiplierParticle.QueueFadeFromCurrent(fTime, 0.0f, fadeTime);
                sprite_FSMultiplierParticle.QueueStopAnimation(fTime + fadeTime);

                // Stops the celebration sample queued for the multiplier payout, then clears the
                // flag so this happens once.
                if (bPauseFSMusic)
                {
                    pSprite_AudioDummy.QueueStopSound(fTime, ((LockItLinkNightLifeValentineCelebrations)pSlotCelebrationManager).GetCelebrationSampleAccessor());
                    bPauseFSMusic = false;
                }
            }
            // Outside free spins the free-spin text mode ends and the overlay symbol list is
            // emptied.
            if (!IsDoingFreeSpins)
            {
                IsComingFromFS = false;

                pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
            }
            this.assetmap_LILNightLife.ResetAntiLeakObjects();
        }

        /// <summary>
        /// During respins, each new spin steps the games-remaining meter to the current spin count
        /// and plays the spin-start sound.
        /// </summary>
        public override void SetupPostSpinVariables()
        {
            base.SetupPostSpinVariables();
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT)
            {
                ChangeGamesRemainButton(PhantomUtil.PhantomGetTimeMS());
                assetmap_LILNightLife.sample_FXSpinStart.Play();
            }
        }
        /// <summary>
        /// Spins instantly: optionally broadcasts spin start, spins, sets up post-spin state, then
        /// for every active set forces landed and bounce-finished handling on each reel in order,
        /// with reel set 0 also getting its insta-spin landing call first.
        /// </summary>
        public override void InstaSpinReels(bool bBroadcastSpinStarted)
        {
            if (bBroadcastSpinStarted == true)
                SlotEventDispatcher.Broadcast(new SlotEventSpinStarted(m_iPaylinesBetCount, m_iNumberOfPaylines, m_iBetPerLine, m_iMaxBetPerLine, GetTotalBetAmount(true), GetMaxTotalBetAmount(true), IsDoingFreeSpins || !PaidForSpin(), GetTotalFeatureBet(), m_iLinesPerBet));
            SpinActiveReels();
            SetupPostSpinVariables();

            for (int i = 0; i < pListReelSets.Size(); i++)
            {
                if (pListReelSets[i].GetIsActive())
                {
                    for (int j = 0; j < pListReelSets[i].GetNumberOfReels(); j++)
                    {
                        if (i == 0)
                        {
                            pListReelSets[i].GetReel(j).InstaSpinHandleReelLandedEvent(j);
                        }

                        pListReelSets[i].HandleReelLandedEvent(j);
                        pListReelSets[i].OnBounceFinished(j);
                    }
                }
            }
        }

        /// <summary>
        /// Dragging reels changes the visible symbols, so the recorded overlay symbols are dropped.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            base.HandleDraggingReels(mousePos);
            pList_SymbolsOnOverlayLayer_SecondLayer.Clear();
        }

        /// <summary>
        /// Dims the previously lit meter button at fTime, then lights the button for the remaining
        /// count 300 ms later. Example: 3 spins remaining lights button 2; with 0 remaining nothing
        /// is lit and the stored index becomes -1.
        /// </summary>
        private void ChangeGamesRemainButton(float fTime)
        {
            float fDuration = 100f;

            if (iPreviousGamesRemainButtonIndex >= 0)
            {
                DeactivateButton(iPreviousGamesRemainButtonIndex, fTime);
            }

            fTime += fDuration;

            if (m_iNumberOfFreeSpins > 0)
            {
                ActivateButton(m_iNumberOfFreeSpins - 1, fTime + 200f);
            }

            iPreviousGamesRemainButtonIndex = m_iNumberOfFreeSpins - 1;
        }
        /// <summary>
        /// Shows the full respin count at once: buttons below count - 1 are cleared and hidden, and
        /// button count - 1 is shown and started. Example: a count of 3 hides buttons 0 and 1 and
        /// shows button 2.
        /// </summary>
        private void ResetGamesRemainingToMax()
        {
            iPreviousGamesRemainButtonIndex = INumInitialLockitSpin - 1;
            for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
            {
                pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
                pSprite_GamesRemain_Buttons[i].SetFadeLevel(FLOAT_ZERO);
            }

            pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].SetFadeLevel(FLOAT_ONE);
            pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].StartAnimation();
        }

        /// <summary>
        /// Fades the static meter, the meter intro and all five buttons to 0 over fDuration,
        /// clearing each button's queue first.
        /// </summary>
        private void FadeOutGamesRemainButton(float fTime, float fDuration)
        {
            sprite_LockItStaticMeter.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fDuration);
            sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fDuration);
            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                pSprite_GamesRemain_Buttons[i].ClearActionsQueue();
                pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, fDuration);
            }
        }
        #endregion

        #region Update
        /// <summary>
        /// During respins, chains reel stops from left to right each frame.
        /// </summary>
        public override void UpdateSpinningReelsState()
        {
            base.UpdateSpinningReelsState();
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT)
            {
                CheckToStopNextReel();
            }
        }

        /// <summary>
        /// Keeps the spin unfinished while the heart landing timer is pending and the result
        /// triggers the heart feature, so bonus handling waits for the landing animation.
        /// </summary>
        protected override bool AreAnyReelsSpinning()
        {
            return base.AreAnyReelsSpinning() || (!pSprite_BonusHitAnimTimer.ActionsComplete() && ShouldDoLockIt());
        }

        /// <summary>
        /// Only with no bonus running: stops landing animations on every heart visible on the
        /// current reel set.
        /// </summary>
        public override void ClearOverlaysAndSetSymbolTypes()
        {
            if (GetCurrentBonusID() == -1)
            {
                for (int y = 1; y <= 3; y++)
                {
                    for (int x = 0; x < 5; x++)
                    {
                        HydraSymbol tempSymbol = GetAppropriateReelSet().GetHydraSymbolImage(x, y);
                        if (IsHeartBonusSymbol(tempSymbol.GetIndex()))
                        {
                            (tempSymbol as LockItLinkDecoratedSymbol).StopLandingAnimationSprite(PhantomUtil.PhantomGetTimeMS());
                        }
                    }
                }
            }
        }

        #region Lockit Specific Update

        /// <summary>
        /// Each reel that is done or locked stops the next reel's sub-reels once, and only if no
        /// locked reel so far this frame sits after a reel still spinning. Example: reel 0
        /// finishes, its flag is set and reel 1 is told to stop; a later frame sees reel 1 done and
        /// stops reel 2. Once the check fails it stays failed for the rest of that frame.
        /// </summary>
        private void CheckToStopNextReel()
        {
            HydraReelSet reelSet = GetAppropriateReelSet();

            int iReelChecker;
            bool bPreviousReelDoneSpinning = true;
            for (iReelChecker = 0; iReelChecker < reelSet.GetNumberOfReels(); iReelChecker++)
            {
                if (reelSet.IsReelDoneSpinning(iReelChecker) || reelSet.GetReel(iReelChecker).GetIsReelLocked())
                {
                    if (iReelChecker > 0 && reelSet.GetReel(iReelChecker).GetIsReelLocked() && !reelSet.IsReelDoneSpinning(iReelChecker - 1))
                    {
                        bPreviousReelDoneSpinning = false;
                    }
                    if (!bReelCheckedAfterStopping[iReelChecker] && bPreviousReelDoneSpinning)
                    {
                        bReelCheckedAfterStopping[iReelChecker] = true;
                        if (iReelChecker < reelSet.GetNumberOfReels() - 1)
                        {
                            StopSpinStreakStackedReels(iReelChecker + 1, false);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Stops every sub-reel of one stacked reel with a 75 ms slide; the skill-stop argument is
        /// not used.
        /// </summary>
        public void StopSpinStreakStackedReels(int iReelID, bool bDoSkillStop)
        {
            int iSubReelID;
            float fSlideDuration = 75f;

            HydraStackedReelsReelSet stackedReelSet = GetAppropriateReelSet() as HydraStackedReelsReelSet;
            for (iSubReelID = 0; iSubReelID < (stackedReelSet.GetReel(iReelID) as HydraStackedSlotReel).GetNumberOfStackedReels(); iSubReelID++)
            {
                stackedReelSet.StopStackedReel(iReelID, iSubReelID, fSlideDuration);
            }
        }

        private void ResetReelCheckArray()
        {
            for (int i = 0; i < bReelCheckedAfterStopping.Length; i++)
            {
                bReelCheckedAfterStopping[i] = false;
            }
        }

        /// <summary>
        /// Returns a per-column landing handler, since a sub-reel reports only its own index; a
        /// column outside 0 to 4 gets null.
        /// </summary>
        public HydraSlotReel.DelegateHandleReelLandedEvent GetHandlerFunctionForStackedReel(int iReelID)
        {
            HydraSlotReel.DelegateHandleReelLandedEvent HandlerFunctionForStackedReel = null;
            switch (iReelID)
            {
                case 0:
                    HandlerFunctionForStackedReel = HandleReelLandedEventForFirstReel;
                    break;
                case 1:
                    HandlerFunctionForStackedReel = HandleReelLandedEventForSecondReel;
                    break;
                case 2:
                    HandlerFunctionForStackedReel = HandleReelLandedEventForThirdReel;
                    break;
                case 3:
                    HandlerFunctionForStackedReel = HandleReelLandedEventForFourthReel;
                    break;
                case 4:
                    HandlerFunctionForStackedReel = HandleReelLandedEventForFifthReel;
                    break;
            }
            return HandlerFunctionForStackedReel;
        }

        /// <summary>
        /// The five wrappers add reel set 3 and the column to the sub-reel index.
        /// </summary>
        private void HandleReelLandedEventForFirstReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 0, iSubReelID);
        }
        private void HandleReelLandedEventForSecondReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 1, iSubReelID);
        }
        private void HandleReelLandedEventForThirdReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 2, iSubReelID);
        }
        private void HandleReelLandedEventForFourthReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 3, iSubReelID);
        }
        private void HandleReelLandedEventForFifthReel(int iSubReelID)
        {
            HandleReelLandedEventForStackedReels(3, 4, iSubReelID);
        }

        /// <summary>
        /// A sub-reel is one row tall, so position 1 is its only visible symbol. A heart there
        /// locks the sub-reel, plays the connect sound and adds a landing animation at that cell.
        /// </summary>
        private void HandleReelLandedEventForStackedReels(int iSetID, int iReelID, int iSubReelID)
        {
            HydraStackedSlotReel stackedReel = pListReelSets.At(iSetID).GetReel(iReelID) as HydraStackedSlotReel;
            HydraSlotReel subReel = stackedReel.GetSubReel(iSubReelID);
            if (IsHeartBonusSymbol(subReel.GetSymbolImageIndex(1)))
            {
                assetmap_LILNightLife.sample_FXConnect.Play();
                subReel.SetReelLocked(true);

                PhantomPoint position = subReel.GetSymbolMidPosition(1);
                PhantomSprite landingAnimationSprite = assetmap_LILNightLife.GetHeartLandAnimationForLockItFeature();
                landingAnimationSprite.SetMidPosition(position);
                landingAnimationSprite.QueueFadeFromCurrent(HydraTime.Time, FLOAT_ONE, FLOAT_ZERO);
                landingAnimationSprite.QueueStartAnimation(HydraTime.Time);
                list_HeartJoinAnimation.Add(landingAnimationSprite);
            }
        }

        /// <summary>
        /// Handles one reel landing: records overlay hearts, forces stacked landings with insta
        /// spins, plays heart hit animations and sounds, counts wilds, sets jackpot flags on the
        /// last reel and schedules the next reel's stop.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);

            HydraReelSet pTempReelset = pListReelSets.At(reelSetID);

            HydraSlotReel pTempReel = pTempReelset.GetReel(reelID);

            bool bLastReel = (reelID == 4);

            // Outside the feature, hearts landing on sets 0 or 1 that render on the second layer
            // are recorded; the symbol is read from reel set 0 even when the set landing is set 1.
            if (!IsDoingLockItFeature)
            {
                if (reelSetID == 0 || reelSetID == 1)
                {
                    for (int i = 1; i <= 3; i++)
                    {
                        if (GetSymbolImageIndex(reelSetID, reelID, i) == 12 || GetSymbolImageIndex(reelSetID, reelID, i) == 13 ||
                            GetSymbolImageIndex(reelSetID, reelID, i) == 14 || GetSymbolImageIndex(reelSetID, reelID, i) == 15 ||
                            GetSymbolImageIndex(reelSetID, reelID, i) == 11)
                        {
                            HydraSymbol tempHydraSymbol = pListReelSets.At(0).GetHydraSymbolImage(reelID, i);
                            if (tempHydraSymbol.DoesSymbolRenderOnSecondLayer())
                            {
                                pList_SymbolsOnOverlayLayer_SecondLayer.Add(tempHydraSymbol);
                            }
                        }
                    }
                }
            }

            // With insta spins the LockIt sub-reels do not report on their own, so each of the
            // three is told it has landed.
            if (bInstaSpinsEnabled && reelSetID == 3)
            {
                for (int i = 0; i < 3; i++)
                {
                    (pTempReel as HydraStackedSlotReel).GetSubReel(i).handleReelLandedEvent(i);
                }
            }

            // Runs when a heart lands on reel set 0 and its row now holds two or more hearts, on
            // any reel but the last.
            if (ShouldPlayHeartHitAnimation(reelSetID, reelID))
            {
                float fTimeAdjustment = 250f;
                float fTime = PhantomUtil.PhantomGetTimeMS() + fTimeAdjustment;
                HydraSymbol tempSymbol;


                int iTempRow = GetHeartSymbolRowOnReel(reelSetID, reelID);
                // When this is the second heart in the row, the first one starts its landing
                // animation too, so both play together. Example: hearts on reels 0 and 1 in row 2;
                // landing reel 1 also animates reel 0's heart.
                if (pList_LandedHeartsPositions[iTempRow - 1].Size() == 2)
                {
                    int prevTempReelID = pList_LandedHeartsPositions[iTempRow - 1].At(0);
                    tempSymbol = pTempReelset.GetHydraSymbolImage(prevTempReelID, iTempRow);
                    if (IsHeartBonusSymbol(tempSymbol.GetIndex()))
                    {
                        (tempSymbol as LockItLinkDecoratedSymbol).StartLandingAnimationSprite(fTime);
                    }
                }

                // The landed heart starts its landing animation and gets a background animation as
                // its backdrop, recorded for clearing on the next spin.
                tempSymbol = pTempReel.GetReelSymbol(iTempRow);
                if (IsHeartBonusSymbol(tempSymbol.GetIndex()))
                {
                    (tempSymbol as LockItLinkDecoratedSymbol).StartLandingAnimationSprite(fTime);

                    PhantomSprite heartBackgroundSprite = assetmap_LILNightLife.GetHeartLandingAnimationFromSymbolIndex(tempSymbol.GetIndex());

                    heartBackgroundSprite.SetMidPosition(GetReelSet(reelSetID).GetSymbolMidPosition(reelID, iTempRow));
                    heartBackgroundSprite.SetFadeLevel(FLOAT_ONE);
                    heartBackgroundSprite.QueueStartAnimation(fTime);

                    LockItLinkDecoratedSymbol linkDecoratedSymbol = GetReelSet(reelSetID).GetReel(reelID).GetReelSymbol(iTempRow) as LockItLinkDecoratedSymbol;
                    linkDecoratedSymbol.SetBackdropHighlight(heartBackgroundSprite);
                    lockItLinkDecoratedSymbols_BackdropAssigned.Add(linkDecoratedSymbol);
                }

                // Holds the spin open until the heart landing composition has played from fTime.
                pSprite_BonusHitAnimTimer.QueueDummyAction(fTime + assetmap_LILNightLife.aeComp_SymHeartLanding.GetAnimationDuration(-1, -1, -1), FLOAT_ONE);
            }
            // Symbol 0 counts feed the free-spin multiplier.
            iNumWildSymbolsLanded += pListReelSets.At(reelSetID).GetNumberOfSymbolsOnReel(reelID, 0);

            // The bonus trigger sound wins; the heart sound is tried only when it did not play,
            // and the plain reel stop sound only when neither played.
            if (!PlayBonusLanding(reelSetID, reelID) && !PlayBonusHeartLanding(reelSetID, reelID))
            {
                assetmap_LILNightLife.sample_ReelStop.Play();
            }

            // On the last reel of a triggering spin, the heart at reel index 2 in the triggering
            // row decides a jackpot: 12 sets grand and 13 sets major.
            if (reelID == 4 && ShouldDoLockIt())
            {
                for (int i = 1; i < 4; i++)
                {
                    if (RowIndexOfHeartOnReelTwo() == i)
                    {
                        if (this.GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == 12)
                        {
                            bDoingGrandJackpot = true;
                        }
                        else if (this.GetAppropriateReelSet().GetSymbolImageIndex(2, RowIndexOfHeartOnReelTwo()) == 13)
                        {
                            bDoingMajorJackpot = true;
                        }
                    }
                }
            }

            if (!bLastReel)
            {
                // The next reel stops 150 ms after this one, or 1150 ms when any row already holds
                // two hearts. An anticipation sample plays at index reelID - 1; two hearts in a
                // row need at least reels 0 and 1, so that index is never below 0.
                float iStopReelDelay = 150f;
                if (!m_bDoingSkillStop)
                {
                    for (int i = 0; i < 3; i++)
                    {
                        if (pList_LandedHeartsPositions[i].Size() >= 2)
                        {
                            iStopReelDelay += 1000;
                            this.assetmap_LILNightLife.samples_Anticipations[(reelID + 1 - 2)].Play();
                            break;
                        }
                    }
                }

                pTempReelset.StopReel(reelID + 1, iStopReelDelay);
            }
        }

        /// <summary>
        /// Returns true when a reel from 1 to 3 shows symbol 10 and every earlier reel from 1
        /// onward did too, playing that reel's trigger sample. Example: reel 1 has it and reel 2
        /// does not, so reel 3 plays nothing even if it has one. Reels 0 and 4 and skill stops
        /// return false.
        /// </summary>
        private bool PlayBonusLanding(int iReelSet, int iReel)
        {
            if (!m_bDoingSkillStop)
            {
                HydraReelSet pTempReelset = pListReelSets.At(iReelSet);
                int iNumBonus = 0;

                if (iReel >= 1 && iReel < 4)
                {
                    iNumBonus = pTempReelset.GetNumberOfSymbolsOnReel(iReel, 10);
                    if ((iNumBonus > 0) && bonusLanded)
                    {
                        bonusLanded = true;
                        assetmap_LILNightLife.samples_BonusTriggers[iReel - 1].Play();
                    }
                    else
                    {
                        bonusLanded = false;
                    }
                }
                else
                {
                    return false;
                }
            }
            else
            {
                return false;
            }
            return bonusLanded;
        }

        /// <summary>
        /// Plays a heart sound when the reel's heart row already has hearts and fewer than three
        /// reels so far missed that row. The sample index is the number of reels up to this one
        /// showing any heart, minus 1. Example: hearts on reels 0 and 1 in row 2 play index 1 at
        /// reel 1.
        /// </summary>
        private bool PlayBonusHeartLanding(int iReelSet, int iReel)
        {
            if (!m_bDoingSkillStop)
            {
                int iRow = GetHeartSymbolRowOnReel(iReelSet, iReel);
                if (iRow > -1)
                {
                    int iNumOfValue = pList_LandedHeartsPositions[iRow - 1].Size();
                    if (iNumOfValue > 0 && ((iReel + 1) - iNumOfValue) < 3)
                    {

                        int iIterator = 0;
                        for (int i = 0; i <= iReel; i++)
                        {
                            if (GetHeartSymbolRowOnReel(iReelSet, i) != -1)
                            {
                                iIterator++;
                            }
                        }


                        assetmap_LILNightLife.samples_BonusHeartTriggers[iIterator - 1].Play();
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Records the reel in its heart row's list for reel set 0 (the only place those lists
        /// grow) and returns true when that row now has two or more hearts and the reel is not the
        /// last.
        /// </summary>
        private bool ShouldPlayHeartHitAnimation(int iReelSet, int iReel)
        {
            bool bShouldPlayHeartHitAnim = false;
            if (iReelSet == 0 && iReel < 5)
            {
                int iRow = GetHeartSymbolRowOnReel(iReelSet, iReel);
                bool bHeartOnReel = !(iRow == -1);

                if (bHeartOnReel)
                {
                    pList_LandedHeartsPositions[iRow - 1].Add(iReel);
                    int temp = pList_LandedHeartsPositions[iRow - 1].Size();
                    bShouldPlayHeartHitAnim = temp >= 2 && !(iReel == 4);
                }
            }
            return bShouldPlayHeartHitAnim;
        }

        /// <summary>
        /// Scans symbols 11 to 15 in order and returns the row of the first one on the reel, 1 to
        /// 3, or -1; a reel with two hearts reports only one row.
        /// </summary>
        private int GetHeartSymbolRowOnReel(int iReelSet, int iReel)
        {
            HydraSlotReel reel = pListReelSets.At(iReelSet).GetReel(iReel);
            int iRow = -1;
            for (int i = 11; i <= 15; i++)
            {
                iRow = reel.GetSymbolRowOnReel(i);
                if (iRow != -1)
                {
                    break;
                }
            }
            return iRow;
        }
        #endregion

        #region Free Spin Specific Update
        /// <summary>
        /// Adds START_PAYOUTS handling to the base listeners; RemoveSlotEventListeners removes the
        /// same handler.
        /// </summary>
        public override void AddSlotEventListeners()
        {
            base.AddSlotEventListeners();
            SlotEventDispatcher.AddSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayoutsEvent);
        }

        public override void RemoveSlotEventListeners()
        {
            base.RemoveSlotEventListeners();
            SlotEventDispatcher.RemoveSlotEventListener(SlotEventTypes.START_PAYOUTS, HandleStartPayoutsEvent);
        }

        /// <summary>
        /// In free spins, shows the multiplier: the intro at index multiplier - 3 plays, then after
        /// its duration the loop and particle take over. Example: a multiplier of 3 uses index 0;
        /// with six entries the multiplier must fall between 3 and 8. Other bonuses ignore the
        /// event.
        /// </summary>
        public void HandleStartPayoutsEvent(SlotEvent se)
        {
            float time = PhantomUtil.PhantomGetTimeMS();
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.FREE_SPINS)
            {
                int iMultiplier = GetMultiplierForPayout();
                int index = iMultiplier - 3;
                if (!bPauseFSMusic)
                {
                    bPauseFSMusic = true;
                }

                sprite_FSMultiplierIntro[index].QueueFadeFromCurrent(time, FLOAT_ONE, FLOAT_ZERO);
                sprite_FSMultiplierIntro[index].QueueStartAnimation(time);
                assetmap_LILNightLife.samples_multiplier.Play();
                time += sprite_FSMultiplierIntro[index].GetAEComp().GetAnimationDuration(-1, -1, -1);
                sprite_FSMultiplierIntro[index].QueueFadeFromCurrent(time, FLOAT_ZERO, FLOAT_ZERO);
                sprite_FSMultiplierLoop[index].QueueFadeFromCurrent(time, FLOAT_ONE, FLOAT_ZERO);
                sprite_FSMultiplierLoop[index].QueueStartAnimation(time);
                sprite_FSMultiplierParticle.QueueFadeFromCurrent(time, FLOAT_ONE, FLOAT_ZERO);
                sprite_FSMultiplierParticle.QueueStartAnimation(time);
            }
        }

        /// <summary>
        /// Hides and stops every multiplier intro, loop and particle immediately.
        /// </summary>
        public override void ResetFreeSpinSpecificVariables()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            for (int i = 0; i < sprite_FSMultiplierIntro.Length; i++)
            {
                sprite_FSMultiplierIntro[i].ClearActionsQueue();
                sprite_FSMultiplierIntro[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                sprite_FSMultiplierIntro[i].QueueStopAnimation(fTime);
            }
            for (int i = 0; i < sprite_FSMultiplierLoop.Length; i++)
            {
                sprite_FSMultiplierLoop[i].ClearActionsQueue();
                sprite_FSMultiplierLoop[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                sprite_FSMultiplierLoop[i].QueueStopAnimation(fTime);
            }
            sprite_FSMultiplierParticle.ClearActionsQueue();
            sprite_FSMultiplierParticle.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
            sprite_FSMultiplierParticle.QueueStopAnimation(fTime);
        }
        #endregion
        #endregion

        #region BonusControl

        /// <summary>
        /// Builds the entries run before payout. Jackpot entries come first, then the queued respin
        /// state is refreshed from the grid; a new spin may add the choice, retrigger or heart
        /// trigger entries, and a respin adds a delay, a lockit update and, when hearts join the
        /// main clump, a credit update.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);

            bAllReelsLocked = false;
            if (bDoingMajorJackpot)
            {
                AddMajorJackpotBonusToQueue(theQueue);
            }
            if (bDoingGrandJackpot)
            {
                AddGrandJackpotBonusToQueue(theQueue);
            }

            // During respins, a full LockIt grid ends the feature by setting the spin count to 0.
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT && AreAllReelsLocked())
            {
                SetNumberOfFreeSpins(0);
                bAllReelsLocked = true;
            }

            // Copies the grid's added and consolidated containers so later grid changes do not
            // alter what this spin's entries show.
            CopyCellContainerList(grid.AddedCells, addedCellContainers);
            if (grid.ConsolidatedCurrentAndAddedCells != null)
            {
                CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
            }

            if (GetCurrentBonusID() != (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT)
            {
                HydraReelSet pReelSet = GetAppropriateReelSet();

                bDidChooseLockIt = false;

                // Symbol 10 is counted only on reels 1 to 3.
                int iNumSymbolsOnReels = pReelSet.GetNumberOfSymbolsOnReel(1, 10);
                iNumSymbolsOnReels += pReelSet.GetNumberOfSymbolsOnReel(2, 10);
                iNumSymbolsOnReels += pReelSet.GetNumberOfSymbolsOnReel(3, 10);

                if (iNumSymbolsOnReels >= 3)
                {
                    if (!IsDoingFreeSpins)
                    {
                        AddChooseBonusToQueue(theQueue);
                    }
                    else
                    {
                        AddRetriggerBonusToQueue(theQueue);
                    }
                }

                // Heart trigger sequence: reset the selection flag, size the respin meter, place
                // trigger hearts, queue the grid's lockit entry with a show time of the red heart
                // trigger length plus 750 ms, then the credit update and the respin entry.
                if (ShouldDoLockIt())
                {
                    bComingFromSelection = false;
                    ((LockItLinkNightLifeValentineFeatureVisuals)lockitBonusVisuals).ComingFromSelection = bComingFromSelection;

                    SetInitialNumberOfLockItSpin();

                    float fDelayAndFadeInTime = FLOAT_ZERO;
                    SetupAndFadeInHeartTriggerAnimations(fDelayAndFadeInTime);
                    lockitBonus.AddAddToLockitBonusToQueue(theQueue, false);
                    SetWinningLinesForBonus(theQueue.Last(), false);
                    theQueue.Last().fTimeToShowTriggered = assetmap_LILNightLife.aeComp_SymRedHeartTrigger.GetAnimationDuration(-1, -1, -1) + 750;
                    assetmap_LILNightLife.sample_BonusTriggered.Play();
                    AddLockItUpdateCreditsBonusToQueue(theQueue, false);
                    AddLockitBonusToQueue(theQueue, false, false);
                }
            }
            else
            {
                // Respins: a delay entry goes to the front, the grid's lockit entry follows with
                // no show time, and a heart joining the main clump resets the spin count, unless
                // every reel is locked, and queues a credit update.
                AddLockitDelayBonusToQueue(theQueue);
                lockitBonus.AddAddToLockitBonusToQueue(theQueue, false);
                theQueue.Last().fTimeToShowTriggered = FLOAT_ZERO;

                if (WasNewCellAddedToMainClump())
                {
                    if (!bAllReelsLocked) { SetNumberOfFreeSpins(INumInitialLockitSpin); }
                    AddLockItUpdateCreditsBonusToQueue(theQueue, false);
                }
            }
        }

        /// <summary>
        /// When the last respin is used up, the tally entry is queued after payouts.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT && !FreeSpinsRemain())
            {
                AddLockitTallyBonusToQueue(theQueue);
            }
        }

        /// <summary>
        /// True when any cell of any added container lies in a container of 3 or more cells.
        /// Example: adding a heart next to a two-heart group that became a three-heart clump
        /// returns true; a lone new heart returns false.
        /// </summary>
        private bool WasNewCellAddedToMainClump()
        {
            foreach (CellContainer newContainer in addedCellContainers)
            {
                foreach (CellContainer container in allCellContainers)
                {
                    if (container.CellCount >= 3)
                    {
                        foreach (Cell newCell in newContainer.Cells)
                        {
                            if (container.ContainsCell(newCell))
                            {
                                return true;
                            }
                        }
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// Outside free spins, true when any row of the current set holds three or more hearts
        /// anywhere across the five reels.
        /// </summary>
        private bool ShouldDoLockIt()
        {
            if (!IsDoingFreeSpins)
            {
                HydraReelSet reelSet = GetAppropriateReelSet();

                int j;
                for (int i = 1; i <= 3; i++)
                {
                    int iNumHearts = 0;
                    for (j = 0; j < 5; j++)
                    {
                        if (IsHeartBonusSymbol(reelSet.GetSymbolImageIndex(j, i)))
                        {
                            iNumHearts++;
                        }
                    }
                    if (iNumHearts >= 3)
                    {
                        return true;
                    }
                }
            }
            return false;
        }

        /// <summary>
        /// The respin count becomes the cell count of the first added container, or 0 if nothing
        /// joined the main clump, then is kept between 1 and the number of meter buttons; it also
        /// sets the size of the games-remaining meter.
        /// </summary>
        private void SetInitialNumberOfLockItSpin()
        {
            if (WasNewCellAddedToMainClump())
            {
                INumInitialLockitSpin = grid.AddedCells[0].CellCount;
            }
            else
            {
                INumInitialLockitSpin = 0;
            }
            INumInitialLockitSpin = Mathf.Clamp(INumInitialLockitSpin, 1, pSprite_GamesRemain_Buttons.Length);
        }

        /// <summary>
        /// Queues six free spins at the front of the queue, with the bonus symbols marked on the
        /// line and added to the current set.
        /// </summary>
        private void AddFreeSpinsBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.FREE_SPINS;
            bonusInfo.m_bUsePayoutTaskQueue = true;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            bonusInfo.iFreeSpinCount = 6;

            bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(bonusInfo, true);
            GetAppropriateReelSet().AddWinningLine(bonusInfo.line);

            AddBonusToFrontOfQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// The tally entry waits 2000 ms before its init runs.
        /// </summary>
        private void AddLockitTallyBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.LOCKIT_TALLY;
            bonusInfo.fTimeToShowTriggered = 2000f;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// The guarantee, trans-in and delay entries are pushed to the front so they run before
        /// anything already queued.
        /// </summary>
        private void AddLockItGuaranteeSpinBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.LOCKIT_GUARANTEE;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;

            AddBonusToFrontOfQueue(bonusInfo, theQueue);
        }

        private void AddLockitTransInFromGuaranteeBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.LOCKIT_TRANS_IN_GUARANTEE;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;

            AddBonusToFrontOfQueue(bonusInfo, theQueue);
        }

        private void AddLockitDelayBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.LOCKIT_DELAY;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;

            AddBonusToFrontOfQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Queues the respin rounds with INumInitialLockitSpin spins. Symbols are marked only when
        /// coming from the choice bonus, yet the line is added to reel set 0 either way.
        /// </summary>
        private void AddLockitBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue, bool bComingFromSelection)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = true;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.FREE_SPINS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT;
            bonusInfo.m_bUsePayoutTaskQueue = true;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            bonusInfo.iFreeSpinCount = INumInitialLockitSpin;

            bonusInfo.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            if (bComingFromSelection)
            {
                SetWinningLinesForBonus(bonusInfo, true);
            }
            GetReelSet(0).AddWinningLine(bonusInfo.line);

            if (bAddToFrontOfQueue)
            {
                AddBonusToFrontOfQueue(bonusInfo, theQueue);
            }
            else
            {
                AddBonusToQueue(bonusInfo, theQueue);
            }
        }

        /// <summary>
        /// Queues the credit update at the back by default, or at the front when asked.
        /// </summary>
        private void AddLockItUpdateCreditsBonusToQueue(PhantomArrayList<BonusInformation> theQueue, bool bAddToFrontOfQueue = false)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.LOCKIT_UPDATE_CREDITS;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            if (bAddToFrontOfQueue)
            {
                AddBonusToFrontOfQueue(bonusInfo, theQueue);
            }
            else
            {
                AddBonusToQueue(bonusInfo, theQueue);
            }
        }

        private void AddRetriggerBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.RETRIGGER;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(bonusInfo, theQueue);
        }

        private void AddChooseBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.bHideHUDItems = false;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.bNeedToShowTriggeredText = false;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.CHOOSER;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Items pushed here run before earlier ones, so several pushes in a row run in reverse
        /// order of the calls.
        /// </summary>
        private void AddBonusToFrontOfQueue(BonusInformation bonusInfo, PhantomArrayList<BonusInformation> pQueue)
        {
            pQueue.PushFront(bonusInfo);
        }

        /// <summary>
        /// Leaving free-spin mode takes no extra time.
        /// </summary>
        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return FLOAT_ZERO;
        }

        #region Bonus Session
        /// <summary>
        /// Left empty so the base trigger handling does not run for this game.
        /// </summary>
        public override void InitFreeSpinsTriggered()
        {
        }
        #endregion
        #region Warm Up
        /// <summary>
        /// Routes the current bonus ID to its Init method; grand shows banner 12 and major banner
        /// 13 with their music.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            int iCurBonusID = GetCurrentBonusID();
            if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.RETRIGGER)
            {
                InitRetrigger();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.CHOOSER)
            {
                InitChooseBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.JACKPOT_GRAND) //Grand
            {
                ShowJackpotIntro(this.sprite_GrandBannerIntro, sprite_GrandBannerLoop, assetmap_LILNightLife.samples_jackpot_grand_music, 12);
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.JACKPOT_MAJOR) //Major
            {
                ShowJackpotIntro(this.sprite_MajorBannerIntro, sprite_MajorBannerLoop, assetmap_LILNightLife.samples_jackpot_major_music, 13);
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT_GUARANTEE)
            {
                InitLinkingBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_TALLY)
            {
                InitLockItTallyBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_GUARANTEE)
            {
                InitLockItGuaranteeSpinBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_TRANS_IN_GUARANTEE)
            {
                InitLockItTransInFromGuanrateeBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_UPDATE_CREDITS)
            {
                InitLockItUpdateCreditBonus();

            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_DELAY)
            {
                InitLockItDelayBonus();
            }
        }

        /// <summary>
        /// Routes the current bonus ID to its Update method; a jackpot entry ends early when the
        /// mouse button is released, otherwise its timer calls KillJackpotLoops.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();

            int iCurBonusID = GetCurrentBonusID();

            if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.RETRIGGER)
            {
                UpdateRetrigger();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.CHOOSER)
            {
                UpdateChooseBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.JACKPOT_GRAND) //Grand
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    KillJackpotLoops();
                }
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.JACKPOT_MAJOR) //Major
            {
                if (PhantomUtil.IsMouseButtonUp())
                {
                    KillJackpotLoops();
                }
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT_GUARANTEE)
            {
                UpdateLinkingBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_TALLY)
            {
                UpdateLockItTallyBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_GUARANTEE)
            {
                UpdateLockItGuaranteeSpinBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_TRANS_IN_GUARANTEE)
            {
                UpdateLockItTransInFromGuanrateeBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_UPDATE_CREDITS)
            {
                UpdateLockItUpdateCreditBonus();
            }
            else if (iCurBonusID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_DELAY)
            {
                UpdateLockItDelayBonus();
            }
        }

        #region LockItDelay
        /// <summary>
        /// Waits 750 ms when respins continue and the grid is not full, otherwise finishes at once.
        /// </summary>
        private void InitLockItDelayBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bAllReelsLocked && FreeSpinsRemain())
            {
                fTime += 750;
            }
            sprite_Timer.QueueDummyAction(fTime, 0);
        }
        private void UpdateLockItDelayBonus()
        {
            if (sprite_Timer.ActionsComplete())
            {
                CheckPayoutStatus();
            }
        }
        #endregion

        /// <summary>
        /// Starts the respin feature music and marks the feature running. With an initial clump it
        /// sets up the pattern math, places clump hearts, plays the transition unless coming from
        /// the choice bonus, shows the meter and waits in substate 5; otherwise it goes straight to
        /// substate 6.
        /// </summary>
        private void InitLinkingBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();


            RespinFeatureMusicStart(fTime);

            IsDoingLockItFeature = true;

            ((LockItLinkNightLifeValentineFeatureVisuals)lockitBonusVisuals).ComingFromSelection = bComingFromSelection;
            bDoingInitialClumping = false;
            if (grid.InitialClumpReport != null)
            {
                bDoingInitialClumping = true;
                SetupMathForLockit(grid.MainClump.Cells);
                CreateHeartSpritesInTheInitialClump(grid.InitialClumpReport);

                // Without selection, plate, frame and symbol backdrop fade in at 1400 ms and the
                // timeline then moves past the transition composition's length.
                if (!bComingFromSelection)
                {
                    pSprite_LockItTransin_IntroParticle.QueueStartAnimation(fTime);

                    fTime += 500;
                    float fDuration = 900f;
                    pSprite_LockItReelPlate.QueueFadeFromCurrent(fTime + fDuration, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockItReelFrame.QueueFadeFromCurrent(fTime + fDuration, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockItReelSymBG.QueueFadeFromCurrent(fTime + fDuration, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockIt_BGTrans.QueuePlaySound(fTime, assetmap_LILNightLife.sample_LILFeatureIntro);
                    fTime += pSprite_LockIt_BGTrans.GetAEComp().GetAnimationDuration(-1, -1, -1);
                }

                // Meter intro, static meter and lit button all start at the same time; the intro
                // is set to full 900 ms later.
                assetmap_LILNightLife.ModifyGamesRemainMeter(sprite_LockItLinkMeterIntro, iNumInitialLockitSpin);
                sprite_LockItLinkMeterIntro.QueueStartAnimation(fTime);

                sprite_LockItStaticMeter.QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
                fTime += 900f;
                sprite_LockItLinkMeterIntro.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);

                // The meter has 5 buttons indexed by count - 1.
                iPreviousGamesRemainButtonIndex = INumInitialLockitSpin - 1;
                // Buttons below the lit one are hidden at the same time.
                for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
                {
                    pSprite_GamesRemain_Buttons[i].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                }
                ActivateButton(iPreviousGamesRemainButtonIndex, fTime);
                pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                pSprite_GamesRemain_Buttons[iPreviousGamesRemainButtonIndex].QueueStartAnimation(fTime);

                ((LockItLinkNightLifeValentineFeatureVisuals)lockitBonusVisuals).ReelsetMain = pListReelSets.At(bComingFromSelection ? 2 : 0);
                ((LockItLinkNightLifeValentineFeatureVisuals)lockitBonusVisuals).ReelsetLockItLink = this.GetReelSet(3);

                // Trigger hearts fade to 0 800 ms from now.
                FadeTriggerHeartAnimations(800, FLOAT_ZERO, FLOAT_ZERO);

                lockitBonus.InitAddToLockitBonus();
                // The timer ends 2000 ms before the meter time. Example: a transition of D ms from
                // now T puts the meter at T + 500 + D + 900 and the timer at T + D - 600.
                sprite_Timer.QueueDummyAction(fTime - 2000, FLOAT_ZERO);
                iBonusSubstate = 5;
            }
            else
            {
                lockitBonus.InitAddToLockitBonus();
                iBonusSubstate = 6;
            }
        }

        /// <summary>
        /// Lights a meter button at fTime, or now when fTime is 0. Playback is flipped only if it
        /// is not already in the light direction, then the button is shown and started.
        /// </summary>
        private void ActivateButton(int iButtonIndex, float fTime = 0)
        {
            if (fTime == 0)
            {
                fTime = HydraTime.Time;
            }

            if (!bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex])
            {
                pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
                bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = true;
            }

            pSprite_GamesRemain_Buttons[iButtonIndex].QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
        }

        /// <summary>
        /// Dims a meter button by flipping playback back when needed and replaying it; fTime of 0
        /// means now.
        /// </summary>
        private void DeactivateButton(int iButtonIndex, float fTime = 0)
        {
            if (fTime == 0)
            {
                fTime = HydraTime.Time;
            }

            if (bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex])
            {
                pSprite_GamesRemain_Buttons[iButtonIndex].GetAEComp().FlipPlayback();
                bSpinMeterAECompIsPlayingInTheActivateDirection[iButtonIndex] = false;
            }

            pSprite_GamesRemain_Buttons[iButtonIndex].QueueStartAnimation(fTime);
        }

        #region Lockit
        /// <summary>
        /// Substate 5 keeps the lockit bonus running, unless insta spins are on, until the timer
        /// ends; then it shows heart sprites, builds the LockIt grid, points the source at it and
        /// moves to substate 6, which only runs the lockit bonus.
        /// </summary>
        private void UpdateLinkingBonus()
        {
            if (iBonusSubstate == 5)//CreateSpritesForClump
            {
                if (!bInstaSpinsEnabled)
                {
                    lockitBonus.UpdateAddToLockitBonus();
                }
                if (sprite_Timer.ActionsComplete())
                {
                    FadeAllHeartSprites(FLOAT_ONE, FLOAT_ZERO);
                    CalibrateLockItReelset();
                    reelsetLockItSource.LockitReelset = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
                    iBonusSubstate = 6;
                }
            }
            else if (iBonusSubstate == 6)
            {
                lockitBonus.UpdateAddToLockitBonus();
            }


        }
        /// <summary>
        /// Updates the audio dummy every frame, which runs this class's queued sounds.
        /// </summary>
        private void MusicLayersUpdate()
        {
            pSprite_AudioDummy.Update();
            if (iMusicLayerState < 0)
            {
                return;
            }

            if (iMusicLayerState == 1)
            {
                int nCells = 0;
                foreach (CellContainer container in allCellContainers)
                {
                    if (container.CellCount >= 3)
                    {
                        nCells += container.CellCount;
                    }
                }
            }
        }



        /// <summary>
        /// Saves the clump move lists and places a pulse at each heart's new cell. Regular hearts
        /// copy their credit text into that cell's credit sprite; other hearts with animations get
        /// a clone of it, kept per reel when jackpot, and their symbol ID recorded per reel.
        /// </summary>
        private void CreateHeartSpritesInTheInitialClump(ClumpingReport initialClumpReport)
        {
            HydraReelSet mainReeslet = pListReelSets.At(bComingFromSelection ? 2 : 0);

            CopyCellList(initialClumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
            CopyCellList(initialClumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);

            PhantomSprite heartBackgroundSprite;
            HydraSymbol tempSymbol;
            for (int i = 0; i < initialClumpReport.OldPositions.Count; i++)
            {
                tempSymbol = mainReeslet.GetHydraSymbolImage(initialClumpReport.OldPositions[i].XIndex, initialClumpReport.OldPositions[i].YIndex);
                int iSymbolType = tempSymbol.GetIndex();

                // Cell rows are 1-based, so the sub-reel rect uses YIndex - 1.
                PhantomPoint position = GetRectForStackedSubReel(initialClumpReport.NewPositions[i].XIndex, initialClumpReport.NewPositions[i].YIndex - 1).Center();
                //Regular
                if (iSymbolType == 11)
                {
                    heartCreditSprites[initialClumpReport.NewPositions[i].XIndex][initialClumpReport.NewPositions[i].YIndex - 1].SetText((tempSymbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite().GetText());
                    heartBackgroundSprite = assetmap_LILNightLife.GetHeartPulseAnimationForLockItFeature(11, true);
                    heartBackgroundSprite.SetMidPosition(position);
                    heartBackgroundSprite.SetFadeLevel(FLOAT_ONE);
                    pList_HeartBackground.Add(heartBackgroundSprite);
                }
                else
                {
                    PhantomArrayList<PhantomSprite> aeCompSymbols = (tempSymbol as LockItLinkDecoratedSymbol).GetAECompSymbolAnimations();
                    if(aeCompSymbols.Size() > 0)
                    {
                        PhantomSprite symSprite = aeCompSymbols.At(0);
                        heartBackgroundSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(symSprite.GetAEComp().Clone(), position, FLOAT_ZERO);
                        if (IsJackpotHeartSymbol(tempSymbol.GetIndex()))
                        {
                            pSprites_GoldHeartBannerInitial[initialClumpReport.NewPositions[i].XIndex] = heartBackgroundSprite;
                        }
                        accumulatedJackpotTypes[initialClumpReport.NewPositions[i].XIndex] = iSymbolType;
                        heartBackgroundSprite = assetmap_LILNightLife.GetHeartPulseAnimationForLockItFeature(12, true);
                        heartBackgroundSprite.SetMidPosition(position);
                        heartBackgroundSprite.SetFadeLevel(FLOAT_ONE);
                        pList_HeartBackground.Add(heartBackgroundSprite);
                    }
                }
            }
        }

        /// <summary>
        /// Sets every heart background to the fade level at once, starting its animation at 1 and
        /// stopping it otherwise, and fades credit sprites of added cells and gold banners to it
        /// over fDuration.
        /// </summary>
        private void FadeAllHeartSprites(float fade, float fDuration)
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            foreach (PhantomSprite heartBackgroundSprite in pList_HeartBackground)
            {
                heartBackgroundSprite.SetFadeLevel(fade);
                if (fade == FLOAT_ONE)
                {
                    heartBackgroundSprite.StartAnimation();
                }
                else
                {
                    heartBackgroundSprite.StopAnimation();
                }
            }

            foreach (CellContainer cellContainer in addedCellContainers)
            {
                foreach (Cell cell in cellContainer.Cells)
                {
                    heartCreditSprites[cell.XIndex][cell.YIndex - 1].QueueFadeFromCurrent(fTime, fade, fDuration);
                }
            }

            foreach (PhantomSprite goldHeartSprite in pSprites_GoldHeartBannerInitial)
            {
                if (goldHeartSprite != null)
                {
                    goldHeartSprite.QueueFadeFromCurrent(fTime, fade, fDuration);
                }
            }
        }

        /// <summary>
        /// Empties the feature's heart sprites, blanks and hides every credit sprite, nulls the
        /// gold banners and resets every recorded jackpot type to -1.
        /// </summary>
        private void ClearHeartSprites()
        {
            pList_HeartBackground.Clear();

            list_HeartJoinAnimation.Clear();

            for (int i = 0; i < heartCreditSprites.Length; i++)
            {
                for (int j = 0; j < heartCreditSprites[i].Length; j++)
                {
                    heartCreditSprites[i][j].SetFadeLevel(FLOAT_ZERO);
                    heartCreditSprites[i][j].SetText("");
                    heartCreditSprites[i][j].SetScale(1.0f);
                }
            }
            for (int i = 0; i < pSprites_GoldHeartBannerInitial.Length; i++)
            {
                pSprites_GoldHeartBannerInitial[i] = null;
            }

            for (int i = 0; i < accumulatedJackpotTypes.Length; i++)
            {
                accumulatedJackpotTypes[i] = -1;
            }
        }

        /// <summary>
        /// Shows credit changes on LockIt hearts. In the initial pass each jackpot heart plays its
        /// banner and sounds, flies to the small tally and becomes worth 1 times the total bet.
        /// Later, each time new hearts join the main clump, every heart in a 3+ clump gains one
        /// times the bet.
        /// </summary>
        private void InitLockItUpdateCreditBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet lockitReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);

            {
                bool bHeartsAddedToClump = false;
                LockItLinkDecoratedSymbol linkDecoratedSymbol;

                if (bDoingInitialClumping)
                {
                    sprites_HeartFlashAnims.Clear();
                    foreach (CellContainer newContainer in addedCellContainers)
                    {
                        foreach (Cell newCell in newContainer.Cells)
                        {
                            linkDecoratedSymbol = lockitReelSet.GetHydraSymbolImage(newCell.XIndex, newCell.YIndex) as LockItLinkDecoratedSymbol;
                            if (IsJackpotHeartSymbol(linkDecoratedSymbol.GetIndex()))
                            {
                                if (pSprites_GoldHeartBannerInitial[0] != null)
                                {
                                    pSprites_GoldHeartBannerInitial[newCell.XIndex].QueueStartAnimation(fTime);
                                }

                                pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_gold_heart_appear, false);
                                pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_TallyWhoosh[UnityEngine.Random.Range(0, 4)]);
                                pSprite_AudioDummy.QueuePlaySound(fTime + 400f, assetmap_LILNightLife.samples_gold_heart_remove, false);
                                SetHeartFlyColor(linkDecoratedSymbol.GetIndex());
                                // Each fly moves the timeline by its 333 ms length.
                                fTime += MoveHeartOutlineToSmallTally(fTime, linkDecoratedSymbol.GetMidPosition(), coordLoader_LILNightLife.GetMidPoint(53));


                                // Displayed credit is base value times total bet. Example: base 1
                                // at a total bet of 50 shows 50.
                                linkDecoratedSymbol.BaseCreditValue = 1;
                                //has to happen so that textvalue isnt locked
                                PhantomSprite heartFlashSprite = assetmap_LILNightLife.GetHeartFlashForLockItFeature(12);
                                heartFlashSprite.SetMidPosition(GetRectForStackedSubReel(newCell.XIndex, newCell.YIndex - 1).Center());
                                heartFlashSprite.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                                heartFlashSprite.QueueStartAnimation(fTime);
                                sprites_HeartFlashAnims.Add(heartFlashSprite);

                                heartCreditSprites[newCell.XIndex][newCell.YIndex - 1].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                                heartCreditSprites[newCell.XIndex][newCell.YIndex - 1].QueueScale(fTime, FLOAT_ZERO, FLOAT_ONE, 100f);
                                heartCreditSprites[newCell.XIndex][newCell.YIndex - 1].QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                                // Jackpot hearts are 500 ms apart after their fly.
                                fTime += 500f;
                            }
                        }
                    }
                }
                else
                {
                    foreach (CellContainer newContainer in addedCellContainers)
                    {
                        foreach (CellContainer container in allCellContainers)
                        {
                            if (container.CellCount >= 3)
                            {
                                foreach (Cell newCell in newContainer.Cells)
                                {
                                    if (container.ContainsCell(newCell))
                                    {
                                        bHeartsAddedToClump = true;
                                        break;
                                    }
                                }
                            }
                            if (bHeartsAddedToClump) { break; }
                        }
                        if (bHeartsAddedToClump) { break; }
                    }

                    // Cells are visited row by row, each row left to right, and each heart in a 3+
                    // clump animates 350 ms after the previous one.
                    if (bHeartsAddedToClump)
                    {
                        // A full grid hides the meter right away.
                        if (bAllReelsLocked)
                        {
                            FadeOutGamesRemainButton(fTime, FLOAT_ZERO);
                        }

                        sprites_HeartFlashAnims.Clear();

                        for (int j = 1; j <= 3; j++)
                        {
                            for (int i = 0; i < lockitReelSet.GetNumberOfReels(); i++)
                            {
                                foreach (CellContainer container in allCellContainers)
                                {
                                    if (container.CellCount >= 3 && container.ContainsCell(new Cell(i, j)))
                                    {
                                        linkDecoratedSymbol = lockitReelSet.GetHydraSymbolImage(i, j) as LockItLinkDecoratedSymbol;

                                        // A grid made wholly of hearts skips this step; the tally
                                        // adds its own increments for that case.
                                        if (!AllHearts())
                                        {
                                            PhantomSprite heartFlashSprite = assetmap_LILNightLife.GetHeartFlashForLockItFeature(linkDecoratedSymbol.GetIndex());
                                            heartFlashSprite.SetMidPosition(GetRectForStackedSubReel(i, j - 1).Center());
                                            heartFlashSprite.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                                            heartFlashSprite.QueueStartAnimation(fTime);
                                            sprites_HeartFlashAnims.Add(heartFlashSprite);

                                            // Example: a clump of four hearts at 1, 2, 1 and 3
                                            // becomes 2, 3, 2 and 4, animated over 1400 ms.
                                            linkDecoratedSymbol.BaseCreditValue = linkDecoratedSymbol.BaseCreditValue + 1;
                                            heartCreditSprites[i][j - 1].QueueScale(fTime, FLOAT_ONE, FLOAT_ZERO, 100.0f);
                                            heartCreditSprites[i][j - 1].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                                            heartCreditSprites[i][j - 1].QueueChangeText(fTime + 100f, HydraUtil.GetFormattedNumberStringFromPennies(linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                                            heartCreditSprites[i][j - 1].QueueScale(fTime + 100, FLOAT_ZERO, FLOAT_ONE, 100.0f);
                                            heartCreditSprites[i][j - 1].QueuePlaySound(fTime + 100f, assetmap_LILNightLife.sample_FXCount);

                                            fTime += 350f;
                                        }
                                    }
                                }
                            }
                        }
                    }

                }
                // The timer ends when the last animation is due.
                sprite_Timer.QueueDummyAction(fTime, FLOAT_ZERO);
                iBonusSubstate = 14;
            }
        }
        /// <summary>
        /// Substate 14 waits for the animations or a mouse release, which snaps every credit sprite
        /// to its final text. It then updates the meter when respins continue, resets it to full
        /// when hearts joined, and waits 750 ms in substate 15 before finishing.
        /// </summary>
        private void UpdateLockItUpdateCreditBonus()
        {
            bool bLockItClumpFeatureSkipped = PhantomUtil.IsMouseButtonUp();
            if (iBonusSubstate == 14)
            {
                if (sprite_Timer.ActionsComplete() || bLockItClumpFeatureSkipped)
                {
                    if (bLockItClumpFeatureSkipped)
                    {
                        sprite_Timer.ClearActionsQueue();

                        foreach (PhantomSprite flashSprite in sprites_HeartFlashAnims)
                        {
                            flashSprite.ClearActionsQueue();
                            flashSprite.SetFadeLevel(FLOAT_ZERO);
                        }

                        HydraReelSet lockitReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
                        LockItLinkDecoratedSymbol linkDecoratedSymbol;

                        for (int j = 1; j <= 3; j++)
                        {
                            for (int i = 0; i < 5; i++)
                            {
                                foreach (CellContainer container in allCellContainers)
                                {
                                    if (container.CellCount >= 3 && container.ContainsCell(new Cell(i, j)))
                                    {
                                        linkDecoratedSymbol = lockitReelSet.GetHydraSymbolImage(i, j) as LockItLinkDecoratedSymbol;

                                        heartCreditSprites[i][j - 1].ClearActionsQueue();
                                        heartCreditSprites[i][j - 1].SetFadeLevel(FLOAT_ONE);
                                        heartCreditSprites[i][j - 1].SetScale(FLOAT_ONE);
                                        heartCreditSprites[i][j - 1].SetText(HydraUtil.GetFormattedNumberStringFromPennies(linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                                    }
                                }
                            }
                        }
                    }


                    // Outside the initial pass and with spins left, the meter steps normally, or
                    // after a skip jumps to the full count.
                    if (!bAllReelsLocked && !bDoingInitialClumping)
                    {
                        if (!bLockItClumpFeatureSkipped)
                        {
                            ChangeGamesRemainButton(PhantomUtil.PhantomGetTimeMS());
                        }
                        else
                        {
                            ResetGamesRemainingToMax();
                        }
                    }

                    // A new heart in the main clump dims the current respin button and resets the
                    // meter to full.
                    if (!bAllReelsLocked && !bDoingInitialClumping && WasNewCellAddedToMainClump())
                    {
                        if (iCurrentNumOfLockItLinkRespins > 0)
                        {
                            DeactivateButton(iCurrentNumOfLockItLinkRespins - 1);
                        }
                        ResetRespinMeterToMax();
                    }

                    sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750, 0);

                    iBonusSubstate = 15;
                }
            }
            else if (iBonusSubstate == 15)
            {
                if (sprite_Timer.ActionsComplete())
                {
                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Dims the lit button, then after 300 ms lights the button for the current respin count
        /// and stores its index.
        /// </summary>
        private void StepDownRespinMeterOnce(float fTime)
        {
            float fDuration = 100f;

            if (iPreviousGamesRemainButtonIndex >= 0)
            {
                DeactivateButton(iPreviousGamesRemainButtonIndex, fTime);
            }

            fTime += fDuration;

            if (iCurrentNumOfLockItLinkRespins > 0)
            {
                ActivateButton(iCurrentNumOfLockItLinkRespins - 1, fTime + 200f);
            }

            iPreviousGamesRemainButtonIndex = iCurrentNumOfLockItLinkRespins - 1;
        }

        /// <summary>
        /// Sets the respin count back to the initial count, plays the reset particle on that button
        /// with a sound and lights it.
        /// </summary>
        private void ResetRespinMeterToMax()
        {
            iPreviousGamesRemainButtonIndex = INumInitialLockitSpin - 1;
            for (int i = 0; i < iPreviousGamesRemainButtonIndex; i++)
            {
                DeactivateButton(iPreviousGamesRemainButtonIndex);
            }

            iCurrentNumOfLockItLinkRespins = INumInitialLockitSpin;
            sprite_RespinMeterMaxSpinParticle.SetMidPosition(pSprite_GamesRemain_Buttons[iCurrentNumOfLockItLinkRespins - 1].GetMidPosition());
            sprite_RespinMeterMaxSpinParticle.QueueFadeFromCurrent(HydraTime.Time, FLOAT_ONE, FLOAT_ZERO);
            sprite_RespinMeterMaxSpinParticle.QueueStartAnimation(HydraTime.Time);
            assetmap_LILNightLife.sample_FXSpinReset.Play();
            ActivateButton(iPreviousGamesRemainButtonIndex);
        }

        /// <summary>
        /// Switches to the guarantee set, points the grid source at it and spins, waiting in
        /// substate 6.
        /// </summary>
        private void InitLockItGuaranteeSpinBonus()
        {
            CalibrateLockItGuaranteeReelset();

            reelsetLockItSource.LockitReelset = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockItGuarantee);
            SpinActiveReels();
            iBonusSubstate = 6;
        }

        /// <summary>
        /// When the guarantee set stops, waits 500 ms, then evaluates it for hearts, refreshes the
        /// container copies and respin count, and pushes the feature entries to the front of the
        /// live bonus queue.
        /// </summary>
        private void UpdateLockItGuaranteeSpinBonus()
        {
            if (iBonusSubstate == 6 && (GetAppropriateReelSet() as HydraReelSet).AllReelsAreDoneSpinning())
            {
                float fTime = PhantomUtil.PhantomGetTimeMS();
                fTime += 500;
                sprite_Timer.QueueDummyAction(fTime, 0);
                iBonusSubstate = 8;
            }
            else if (iBonusSubstate == 8)
            {
                if (sprite_Timer.ActionsComplete())
                {

                    lockitBonus.CheckForAndAddNewLockitCells();

                    CopyCellContainerList(grid.AddedCells, addedCellContainers);
                    if (grid.ConsolidatedCurrentAndAddedCells != null)
                    {
                        CopyCellContainerList(grid.ConsolidatedCurrentAndAddedCells, allCellContainers);
                    }

                    SetInitialNumberOfLockItSpin();

                    // The first three are pushed to the front in reverse order, so they run as
                    // credit update, trans-in, then respins; the grid's own entry is added with
                    // its front flag set, and whichever entry ends up first gets no show time.
                    AddLockitBonusToQueue(m_BonusQueue, true, true);
                    AddLockitTransInFromGuaranteeBonusToQueue(m_BonusQueue);
                    AddLockItUpdateCreditsBonusToQueue(m_BonusQueue, true);
                    lockitBonus.AddAddToLockitBonusToQueue(m_BonusQueue, true);
                    m_BonusQueue.First().fTimeToShowTriggered = FLOAT_ZERO;
                    pSprite_SmallTally.SetFadeLevel(FLOAT_ONE);

                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Nothing to set up; all work happens in the update.
        /// </summary>
        private void InitLockItTransInFromGuanrateeBonus()
        {
        }

        /// <summary>
        /// Points the grid source back at the LockIt set and finishes.
        /// </summary>
        private void UpdateLockItTransInFromGuanrateeBonus()
        {
            reelsetLockItSource.LockitReelset = this.pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
            CheckPayoutStatus();
        }

        /// <summary>
        /// Turns clump cells into positions for the math model, which sums 2 to the power of reel +
        /// (row - 1) * 5 to pick a heart reel pattern. Example: cells on reels 1, 2 and 3 in row 2
        /// give 64 + 128 + 256 = 448; a sum matching no entry falls back to the first mapping.
        /// </summary>
        private void SetupMathForLockit(List<Cell> initialClump)
        {
            List<SlotSymbolPosition> pattern = new List<SlotSymbolPosition>();

            foreach (Cell cell in initialClump)
            {
                pattern.Add(new SlotSymbolPosition(cell.XIndex, cell.YIndex));
            }
            (mathModel as LockItLinkNightLifeValentineMathModel).SetCurrentPatternIndex(pattern);
            mathModel.ResetReelProbs(true);
        }

        /// <summary>
        /// True when all fifteen LockIt cells show hearts; one non-heart makes it false.
        /// </summary>
        private bool AllHearts()
        {
            HydraReelSet lockItReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
            bool bAllHearts = true;
            for (int i = 0; i < lockItReelSet.GetNumberOfReels(); i++)
            {
                for (int j = 1; j <= 3; j++)
                {
                    if (!IsHeartBonusSymbol(lockItReelSet.GetSymbolImageIndex(i, j)))
                    {
                        bAllHearts = false;
                        break;
                    }
                }
            }
            return bAllHearts;
        }
        /// <summary>
        /// Stops feature music. A grid wholly of hearts plays the win-all chain and raises every
        /// heart by 1 three times, one second apart, with sounds. The tally intro plays and the
        /// tally waits 1500 ms in substate 9.
        /// </summary>
        private void InitLockItTallyBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            HydraReelSet lockitReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);

            LockItLinkDecoratedSymbol linkDecoratedSymbol;
            bool bAllHearts = AllHearts();


            RespinFeatureMusicStop(fTime);

            if (bAllHearts)
            {
                pSprite_WinAllChain.QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
                pSprite_WinAllChain.QueueStartAnimation(fTime);
                fTime += 1000f;
                pSprite_WinAllChain.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 0; j < 3; j++)
                    {
                        var heart = assetmap_LILNightLife.GetWinAllParticleSprite();
                        heart.SetMidPosition(GetRectForStackedSubReel(i, j).Center());
                        heart.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                        heart.QueueStartAnimation(fTime);
                        sprites_WinAllHearts.Add(heart);
                    }
                }

                for (int i = 0; i < lockitReelSet.GetNumberOfReels(); i++)
                {
                    for (int j = 1; j <= 3; j++)
                    {
                        linkDecoratedSymbol = lockitReelSet.GetHydraSymbolImage(i, j) as LockItLinkDecoratedSymbol;

                        // Example: a heart at base 2 ends at 5, showing 3, 4 and 5 times the total
                        // bet in turn.
                        linkDecoratedSymbol.BaseCreditValue++;
                        heartCreditSprites[i][j - 1].QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                        heartCreditSprites[i][j - 1].QueueScale(fTime, FLOAT_ONE, FLOAT_ZERO, 100.0f);
                        heartCreditSprites[i][j - 1].QueueChangeText(fTime + 100, HydraUtil.GetFormattedNumberStringFromPennies(linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                        heartCreditSprites[i][j - 1].QueueScale(fTime + 100, FLOAT_ZERO, FLOAT_ONE, 100.0f);
                        pSprite_AudioDummy.QueuePlaySound(fTime + 100, assetmap_LILNightLife.sample_FXCount15A);

                        linkDecoratedSymbol.BaseCreditValue++;
                        heartCreditSprites[i][j - 1].QueueScale(fTime + 1000, FLOAT_ONE, FLOAT_ZERO, 100.0f);
                        heartCreditSprites[i][j - 1].QueueChangeText(fTime + 1100, HydraUtil.GetFormattedNumberStringFromPennies(linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                        heartCreditSprites[i][j - 1].QueueScale(fTime + 1100, FLOAT_ZERO, FLOAT_ONE, 100.0f);
                        pSprite_AudioDummy.QueuePlaySound(fTime + 1100, assetmap_LILNightLife.sample_FXCount15B);

                        linkDecoratedSymbol.BaseCreditValue++;
                        heartCreditSprites[i][j - 1].QueueScale(fTime + 2000, FLOAT_ONE, FLOAT_ZERO, 100.0f);
                        heartCreditSprites[i][j - 1].QueueChangeText(fTime + 2100, HydraUtil.GetFormattedNumberStringFromPennies(linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true), true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                        heartCreditSprites[i][j - 1].QueueScale(fTime + 2100, FLOAT_ZERO, FLOAT_ONE, 100.0f);
                        pSprite_AudioDummy.QueuePlaySound(fTime + 2100, assetmap_LILNightLife.sample_FXCount15C);
                    }
                }
                fTime += 2000.0f;
            }

            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.sample_TallyIntro);
            fTime += 1500;
            sprite_Timer.QueueDummyAction(fTime, 1.0f);
            iBonusSubstate = 9;
        }
        /// <summary>
        /// Counts the feature win: substate 9 flies each main-clump heart into the small tally and
        /// adds jackpot prizes, 10 moves to the big tally, 11 starts the payout count-up, 12 counts
        /// up, 13 tears the feature down.
        /// </summary>
        private void UpdateLockItTallyBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (iBonusSubstate == 9)
            {
                if (sprite_Timer.ActionsComplete())
                {
                    HydraReelSet lockitReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);

                    pSprite_SmallTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);

                    // Each counted heart plays the next tally count sample, so that list needs as
                    // many entries as clump cells, up to fifteen.
                    int nCells = 0;
                    for (int j = 1; j <= 3; j++)
                    {
                        for (int i = 0; i < lockitReelSet.GetNumberOfReels(); i++)
                        {
                            foreach (CellContainer container in allCellContainers)
                            {
                                if (container.CellCount >= 3 && container.ContainsCell(new Cell(i, j)))
                                {
                                    LockItLinkDecoratedSymbol linkDecoratedSymbol = lockitReelSet.GetHydraSymbolImage(i, j) as LockItLinkDecoratedSymbol;
                                    // Each heart adds base value times total bet to the feature
                                    // win. Example: bases 2 and 3 at a bet of 50 add 250.
                                    m_i64FreeSpinWinAmount += linkDecoratedSymbol.BaseCreditValue * GetTotalBetAmount(true);
                                    heartCreditSprites[i][j - 1].QueuePlaySound(fTime + 100, assetmap_LILNightLife.samples_TallyCount[nCells++]);

                                    heartCreditSprites[i][j - 1].QueuePlaySound(fTime + 100 + 75, assetmap_LILNightLife.samples_TallyWhoosh[UnityEngine.Random.Range(0, 4)]);
                                    heartCreditSprites[i][j - 1].QueueScale(fTime + 100, FLOAT_ONE, FLOAT_ZERO, 300.0f);
                                    SetHeartFlyColor(linkDecoratedSymbol.GetIndex());
                                    fTime += MoveHeartOutlineToSmallTally(fTime, linkDecoratedSymbol.GetMidPosition(), coordLoader_LILNightLife.GetMidPoint(53));
                                    pSprite_SmallTallyFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                                    heartCreditSprites[i][j - 1].QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                                    heartCreditSprites[i][j - 1].QueueChangeText(fTime, "");
                                    fTime += 500f;
                                    // Stops at the first matching container so a cell shared by
                                    // two containers is counted once. Each heart takes about 833
                                    // ms: its 333 ms fly plus 500 ms.
                                    break;
                                }
                            }
                        }
                    }

                    //show meter.
                    for (int i = 0; i < accumulatedJackpotTypes.Length; i++)
                    {
                        // Jackpot prize index is symbol ID minus 12. Example: symbol 13 adds prize
                        // entry 1 times the total bet.
                        if (IsJackpotHeartSymbol(accumulatedJackpotTypes[i]))
                        {
                            m_i64FreeSpinWinAmount += (mathModel as LockItLinkNightLifeValentineMathModel).GetValueForGoldLockItSymbol(accumulatedJackpotTypes[i]) * GetTotalBetAmount(true);
                            pSprite_SmallTallyFont.QueueChangeText(fTime, HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                            fTime += 500f;
                        }
                    }

                    sprite_Timer.QueueDummyAction(fTime, 1.0f);
                    iBonusSubstate = 10;
                }
            }

            else if (iBonusSubstate == 10)
            {
                // Substate 10 waits for the tally or a mouse release, which hides the remaining
                // fly and credit sprites and writes the final total. It then plays the outro,
                // moves from the small to the big tally and records the count-up start and length.
                bool bLockItTallySkipped = PhantomUtil.IsMouseButtonUp();
                if (sprite_Timer.ActionsComplete() || bLockItTallySkipped)
                {
                    if (bLockItTallySkipped)
                    {
                        HydraReelSet lockitReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
                        pSprite_HeartOutlineFliesToMiniTally.ClearActionsQueue();
                        pSprite_HeartOutlineFliesToMiniTally.SetFadeLevel(FLOAT_ZERO);
                        pSprite_SmallTallyFont.ClearActionsQueue();
                        pSprite_SmallTallyFont.SetFadeLevel(FLOAT_ONE);

                        for (int j = 1; j <= 3; j++)
                        {
                            for (int i = 0; i < lockitReelSet.GetNumberOfReels(); i++)
                            {
                                foreach (CellContainer container in allCellContainers)
                                {
                                    if (container.CellCount >= 3 && container.ContainsCell(new Cell(i, j)))
                                    {
                                        heartCreditSprites[i][j - 1].ClearActionsQueue();
                                        heartCreditSprites[i][j - 1].SetText("");
                                        heartCreditSprites[i][j - 1].SetScale(FLOAT_ZERO);
                                        heartCreditSprites[i][j - 1].SetFadeLevel(FLOAT_ZERO);
                                        break;
                                    }
                                }
                            }
                        }
                        pSprite_SmallTallyFont.ClearActionsQueue();
                        pSprite_SmallTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(m_i64FreeSpinWinAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
                        sprite_Timer.ClearActionsQueue();
                    }

                    RespinFeatureMusicStop(fTime);
                    pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.sample_TallyOutro);
                    pSprite_AudioDummy.QueueStopSound(fTime, assetmap_LILNightLife.sample_TallyDrumLoop);
                    fTime += 1500f;
                    pSprite_SmallTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                    pSprite_SmallTallyFont.QueueChangeText(fTime, "");

                    pSprite_SmallTally.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);

                    pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_SmallToBigTallyTrans.QueueStartAnimation(fTime);
                    fTime += (float)pSprite_SmallToBigTallyTrans.GetAEComp().GetAnimationDuration(-1, -1, -1);
                    pSprite_SmallToBigTallyTrans.QueueFadeFromCurrent(fTime, FLOAT_ZERO, FLOAT_ZERO);
                    pSprite_BigTallyLoop.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_BigTallyLoop.QueueStartAnimation(fTime);

                    pSprite_BigTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    tallyCountupStartTime = fTime;
                    // Count-up length comes from the celebrations object; with its instant flag
                    // set it returns 0 and clears the flag.
                    tallyCountupDuration = ((LockItLinkNightLifeValentineCelebrations)pSlotCelebrationManager).GetCountupDurationAccessor(m_i64FreeSpinWinAmount);
                    sprite_Timer.QueueDummyAction(fTime, 1.0f);
                    iBonusSubstate = 11;
                }
            }
            else if (iBonusSubstate == 11)
            {
                // When the big tally is up, starts the count-up timer, broadcasts the start of
                // payouts for the feature win and restarts heart pulses.
                if (sprite_Timer.ActionsComplete())
                {
                    sprite_Timer.QueueDummyAction(fTime + tallyCountupDuration, 1.0f);
                    SlotEventDispatcher.Broadcast(new SlotEventStartPayouts(m_i64FreeSpinWinAmount, GetTotalBetAmount(true), m_eCurrentDenomination, bDreamWorld, IsDoingFreeSpins, PaidForSpin()));
                    ((LockItLinkNightLifeValentineFeatureVisuals)lockitBonusVisuals).StartHeartPulseAnimations();
                    iBonusSubstate = 12;
                }
            }
            else if (iBonusSubstate == 12)
            {

                // Substate 12 counts up each frame; a mouse release or the timer's end sets the
                // final amount and stops celebrations.
                CountupTallyFont();

                bool bSkippingTallyFinal = PhantomUtil.IsMouseButtonUp();
                if (bSkippingTallyFinal || sprite_Timer.ActionsComplete())
                {
                    SetTallyFont(m_i64FreeSpinWinAmount);
                    pSlotCelebrationManager.StopCelebrations();
                    sprite_Timer.ClearActionsQueue();
                    sprite_Timer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS() + 750, 0);
                    iBonusSubstate = 13;
                }
            }
            else if (iBonusSubstate == 13)
            {
                // Substate 13 clears the feature's hearts, fades out tally, frame, plate, overlay
                // and backdrop over 1000 ms, shows the normal set in place of the LockIt set,
                // resets the rope and grid, ends the feature and finishes the entry.
                if (sprite_Timer.ActionsComplete())
                {
                    assetmap_LILNightLife.ResetAntiLeakObjectsForLockitFeature();
                    (lockitBonusVisuals as LockItLinkNightLifeValentineFeatureVisuals).ClearHeartAnimations();

                    float fTransitionDuration = 1000f;
                    pSprite_BigTallyLoop.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                    pSprite_BigTallyLoop.QueueStopAnimation(fTime);

                    pSprite_BigTallyFont.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                    pSprite_BigTallyFont.QueueChangeText(fTime, "");

                    foreach (PhantomSprite heart in sprites_WinAllHearts)
                    {
                        if (heart != null)
                        {
                            heart.QueueStopAnimation(fTime);
                            heart.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                        }
                    }

                    pSprite_BGReelFrame.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
                    pSprite_LockItReelFrame.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                    pSprite_LockItReelPlate.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                    pSprite_LockItReelSymBG.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                    pSprite_BlackBox.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);

                    pSprite_Bkg_Anims_LockIt.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);
                    pSprite_SmallTally.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTransitionDuration);

                    pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt).SetIsVisible(false);
                    pListReelSets.At((int)HYDRA_REEL_SET_IDS.Normal).SetIsVisible(true);

                    ropeAnimHandler.ResetRopeSprites();
                    lockitBonus.Reset();
                    IsDoingLockItFeature = false;

                    sprites_WinAllHearts.Clear();
                    FadeTriggerHeartAnimations(FLOAT_ZERO, FLOAT_ONE, fTransitionDuration);
                    FadeOutGamesRemainButton(fTime, fTransitionDuration);
                    FadeAllHeartSprites(FLOAT_ZERO, fTransitionDuration);

                    // With insta spins after choosing the feature in the choice bonus, the bonus
                    // end is broadcast here.
                    if (bDidChooseLockIt && bInstaSpinsEnabled)
                    {
                        SlotEventDispatcher.Broadcast(new SlotEventBonusEnded(m_i64FreeSpinWinAmount, m_eCurrentDenomination, bDreamWorld, false, 99));
                    }

                    ClearHeartSprites();

                    CheckPayoutStatus();
                }
            }
        }

        /// <summary>
        /// Shows the win times the elapsed fraction. Example: start 1000, length 4000, now 3000
        /// gives 0.5 and half the win. With a zero length, any time after the start gives an
        /// unbounded ratio, clamped to 1.
        /// </summary>
        private void CountupTallyFont()
        {
            float curtimeMS = PhantomUtil.PhantomGetTimeMS();

            float percent = (curtimeMS - tallyCountupStartTime) / tallyCountupDuration;

            if (percent > 1f)
                percent = 1f;
            else if (percent < 0f)
                percent = 0f;

            // The product is truncated toward zero when cast to long.
            long interpolatedValue = (long)((float)m_i64FreeSpinWinAmount * percent);

            SetTallyFont(interpolatedValue);
        }

        private void SetTallyFont(long value)
        {
            pSprite_BigTallyFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(value, true, (m_iBetPerLine >= 100), true, 1, ShowAsCash));
        }

        #endregion

        /// <summary>
        /// Rings the trigger bell, cycles dummy paylines for the current win, and counts up the win
        /// offset once the bell ends, with the celebration sample queued for that time; then waits
        /// in substate 0.
        /// </summary>
        private void InitChooseBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();
            bFSMusicPlaying = false;

            for (int i = 0; i < pList_LandedHeartsPositions.Length; i++)
            {
                pList_LandedHeartsPositions[i].Clear();
            }

            HydraReelSet reelSet = GetAppropriateReelSet();
            PhantomArrayList<WinningLineInfo> paylines = GetAppropriateReelSet().GetDummyPaylines(GetTotalBetAmount(true), m_iBetPerLine, IsDoingFreeSpins);
            assetmap_LILNightLife.sample_TriggerBell.Play();
            fTime += assetmap_LILNightLife.sample_TriggerBell.GetSampleLength();
            reelSet.ClearWinningLines();
            for (int i = 0; i < paylines.Size(); i++)
            {
                reelSet.AddWinningLine(paylines.At(i));
            }
            StartPaylineCycling(0);
            SetFreeSpinWinOffset();
            float iCountUpDuration = (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).GetCountupDurationAccessor(iFreeSpinWinOffset);
            pSprite_AudioDummy.QueuePlaySound(fTime, (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).GetCelebrationSampleAccessor());
            pSlotCelebrationManager.DoPrePayCountup(iFreeSpinWinOffset, iCountUpDuration, fTime);
            fTime += iCountUpDuration;
            sprite_Timer.QueueDummyAction(fTime, 1000.0f);
            iBonusSubstate = 0;
        }

        /// <summary>
        /// Substate 0 shows the win, 1 opens the pick screen, 2 waits for a choice, 3 fades the
        /// pick screen out and 4 finishes.
        /// </summary>
        private void UpdateChooseBonus()
        {
            float fTime = PhantomUtil.PhantomGetTimeMS();

            if (iBonusSubstate == 0)
            {
                // Paylines advance once per cycle interval until all have been shown.
                if (fTime - m_fPaylineChangedTimer > m_fPaylineCycleRate && !HasShownAllWinningPaylines())
                {
                    AdvanceWinningLines();
                    m_fPaylineChangedTimer = fTime;
                }

                pSlotCelebrationManager.UpdateAccumulator();
                // Finishes when the count-up and all paylines are done, or on a mouse release,
                // awarding what is left and stopping the sample.
                if ((sprite_Timer.ActionsComplete() && HasShownAllWinningPaylines()) || PhantomUtil.IsMouseButtonUp())
                {
                    pSlotCelebrationManager.AwardRemainingCredits();
                    GetAppropriateReelSet().ClearWinningLines();
                    ClearWinningLines();
                    sprite_Timer.ClearActionsQueue();
                    pSprite_AudioDummy.ClearActionsQueue();

                    pSprite_AudioDummy.QueueStopSound(fTime, (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).GetCelebrationSampleAccessor());

                    iBonusSubstate = 1;
                }
            }
            else if (iBonusSubstate == 1)
            {
                // Runs for one frame: fades the pick screen in over 500 ms and plays its intro.
                pSlotCelebrationManager.UpdateAccumulator();
                sprite_Pickem.QueueFadeFromCurrent(fTime, FLOAT_ONE, 500);
                sprite_Pickem.QueueStartAnimation(fTime);

                assetmap_LILNightLife.samples_feature_intro.Play();
                sprite_Timer.QueueDummyAction(fTime + 500.0f, 100);
                iBonusSubstate = 2;
            }
            else if (iBonusSubstate == 2)
            {
                if (sprite_Timer.ActionsComplete())
                {
                    if (!assetmap_LILNightLife.samples_feature_intro.IsPlaying())
                    {
                        pSlotCelebrationManager.StartFreeSpinMusic();
                        bFSMusicPlaying = true;
                    }
                    // Free spins: starts free-spin music if it is not playing, glows the right
                    // button, darkens the left, queues six free spins at the front and moves on
                    // after 1000 ms.
                    if (button_FS.WasClicked() ||
                        (bInstaSpinsEnabled && _bChoiceSelector))
                    {
                        assetmap_LILNightLife.samples_LILNL_BonusSelect.Play();
                        if (!bFSMusicPlaying)
                        {
                            if (assetmap_LILNightLife.samples_feature_intro.IsPlaying())
                            {
                                assetmap_LILNightLife.samples_feature_intro.Stop();
                            }
                            pSlotCelebrationManager.StartFreeSpinMusic();
                        }
                        sprite_PickemParticleRight.StartAnimation();
                        sprite_PickemParticleRight.SetFadeLevel(FLOAT_ONE);
                        sprite_PickemBlackOverlayLeft.StartAnimation();
                        sprite_PickemBlackOverlayLeft.SetFadeLevel(0.7f);
                        sprite_Timer.QueueDummyAction(fTime + 1000f, FLOAT_ZERO);
                        AddFreeSpinsBonusToQueue(m_BonusQueue);
                        iBonusSubstate = 3;
                        _bChoiceSelector = false;
                    }
                    else if (button_Lockit.WasClicked() ||
                              (bInstaSpinsEnabled && !_bChoiceSelector))
                    {
                        // Heart feature: stops intro and free-spin music, starts feature music
                        // after 1000 ms, glows the left button, darkens the right, marks the
                        // selection and queues the guarantee spin at the front.
                        assetmap_LILNightLife.samples_LILNL_BonusSelect.Play();
                        if (assetmap_LILNightLife.samples_feature_intro.IsPlaying() || bFSMusicPlaying)
                        {
                            assetmap_LILNightLife.samples_feature_intro.Stop();
                            pSlotCelebrationManager.StopFreeSpinMusic(FLOAT_ZERO);
                        }
                        RespinFeatureMusicStart(fTime + 1000f);
                        sprite_PickemParticleLeft.StartAnimation();
                        sprite_PickemParticleLeft.SetFadeLevel(FLOAT_ONE);
                        sprite_PickemBlackOverlayRight.StartAnimation();
                        sprite_PickemBlackOverlayRight.SetFadeLevel(0.7f);
                        sprite_Timer.QueueDummyAction(fTime + 1000f, FLOAT_ZERO);

                        bComingFromSelection = true;
                        AddLockItGuaranteeSpinBonusToQueue(m_BonusQueue);
                        iBonusSubstate = 3;
                        _bChoiceSelector = true;

                        bDidChooseLockIt = true;
                    }
                }
            }
            else if (iBonusSubstate == 3)
            {
                // Fades all pick visuals out over 500 ms and stops them.
                if (sprite_Timer.ActionsComplete())
                {
                    float fTimeToTransition = 500f;
                    sprite_PickemBlackOverlayLeft.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTimeToTransition);
                    sprite_PickemBlackOverlayRight.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTimeToTransition);
                    sprite_PickemParticleRight.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTimeToTransition);
                    sprite_PickemParticleRight.QueueStopAnimation(fTime + fTimeToTransition);
                    sprite_PickemParticleLeft.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTimeToTransition);
                    sprite_PickemParticleLeft.QueueStopAnimation(fTime + fTimeToTransition);
                    sprite_Pickem.QueueFadeFromCurrent(fTime, FLOAT_ZERO, fTimeToTransition);
                    sprite_Pickem.QueueStopAnimation(fTime + fTimeToTransition);

                    iBonusSubstate = 4;
                    sprite_Timer.QueueDummyAction(fTime, 0);
                }
            }
            else if (iBonusSubstate == 4)
            {
                if (sprite_Timer.ActionsComplete())
                {
                    CheckPayoutStatus();
                }
            }
        }

        private void InitRetrigger()
        {
            assetmap_LILNightLife.sample_TriggerBell.Play();
        }

        /// <summary>
        /// A retrigger adds six free spins and finishes at once.
        /// </summary>
        private void UpdateRetrigger()
        {
            AdjustNumberOfFreeSpins(6, true);
            CheckPayoutStatus();
        }
        #endregion
        #endregion

        #region Calibration
        /// <summary>
        /// On entering free spins, hides the normal set, shows the free-spin set with random reels
        /// and swaps the base frame for the free-spin frame.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.FREE_SPINS)
            {
                IsComingFromFS = true;
                HydraReelSet normalReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.Normal);
                HydraReelSet pAppReelSet = GetAppropriateReelSet();

                normalReelSet.SetIsActive(false);
                normalReelSet.SetIsVisible(false);
                pAppReelSet.SetIsActive(true);
                pAppReelSet.RandomizeReels();
                pAppReelSet.SetIsVisible(true);
                pSprite_BGReelFrame.SetFadeLevel(FLOAT_ZERO);
                pSprite_FSReelFrame.SetFadeLevel(FLOAT_ONE);
            }
        }

        /// <summary>
        /// Shows the guarantee set with random reels in place of the normal set, with the feature
        /// frame, plate, symbol backdrop, a 0.6 overlay and background.
        /// </summary>
        private void CalibrateLockItGuaranteeReelset()
        {
            HydraReelSet normalReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.Normal);
            HydraReelSet lockWarmupReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockItGuarantee);
            normalReelSet.SetIsActive(false);
            normalReelSet.SetIsVisible(false);
            lockWarmupReelSet.RandomizeReels();
            lockWarmupReelSet.SetIsActive(true);
            lockWarmupReelSet.SetIsVisible(true);
            pSprite_BGReelFrame.SetFadeLevel(FLOAT_ZERO);
            pSprite_LockItReelFrame.SetFadeLevel(FLOAT_ONE);
            pSprite_LockItReelPlate.SetFadeLevel(FLOAT_ONE);
            pSprite_LockItReelSymBG.SetFadeLevel(FLOAT_ONE);
            pSprite_BlackBox.SetFadeLevel(0.6f);
            pSprite_Bkg_Anims_LockIt.SetFadeLevel(FLOAT_ONE);
        }


        /// <summary>
        /// Builds the LockIt grid from the set that triggered the feature: set 2 after a selection,
        /// else set 0. After a selection every cell copies that set's symbols first. Each clump
        /// heart is moved to its new cell with its credit value, and that sub-reel is locked.
        /// </summary>
        private void CalibrateLockItReelset()
        {
            bool bIsFromSelectionBonus = bComingFromSelection;
            HydraReelSet normalReelSet = pListReelSets.At(bIsFromSelectionBonus ? (int)HYDRA_REEL_SET_IDS.LockItGuarantee : (int)HYDRA_REEL_SET_IDS.Normal);

            HydraReelSet lockItReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
            normalReelSet.SetIsActive(false);
            normalReelSet.SetIsVisible(false);
            lockItReelSet.RandomizeReels();
            lockItReelSet.SetIsActive(true);
            float fTime = PhantomUtil.PhantomGetTimeMS();
            if (!bIsFromSelectionBonus)
            {
                pSprite_BGReelFrame.SetFadeLevel(FLOAT_ZERO);
                pSprite_BlackBox.SetFadeLevel(0.6f);
                pSprite_Bkg_Anims_LockIt.SetFadeLevel(FLOAT_ONE);
                pSprite_SmallTally.SetFadeLevel(FLOAT_ONE);

                fTime += 500;
            }
            else
            {
                for (int i = 0; i < 5; i++)
                {
                    for (int j = 1; j <= 3; j++)
                    {
                        lockItReelSet.SetSymbolType(i, j, normalReelSet.GetSymbolImageIndex(i, j));
                    }
                }
            }
            lockItReelSet.SetIsVisible(true);

            for (int i = 0; i < pList_NewPositionsAfterInitialClump.Count; i++)
            {
                Cell newCell = pList_NewPositionsAfterInitialClump[i];

                LockItLinkDecoratedSymbol symbol = normalReelSet.GetHydraSymbolImage(pList_OldPositionsBeforeInitialClump[i].XIndex, pList_OldPositionsBeforeInitialClump[i].YIndex) as LockItLinkDecoratedSymbol;
                (lockItReelSet.GetReel(newCell.XIndex) as HydraStackedSlotReel).SetSymbolType(newCell.YIndex, symbol.GetIndex());
                ((lockItReelSet.GetReel(newCell.XIndex) as HydraStackedSlotReel).GetReelSymbol(newCell.YIndex) as LockItLinkDecoratedSymbol).BaseCreditValue = symbol.BaseCreditValue;
                (lockItReelSet.GetReel(newCell.XIndex) as HydraStackedSlotReel).SetStackedReelLocked(newCell.YIndex - 1, true);

            }
        }

        /// <summary>
        /// Back in normal spins, shows set 0 and hides the feature set; after the LockIt set its
        /// sub-reels are unlocked and the grid source points at set 0, otherwise the base frame
        /// returns and free-spin music stops over 250 ms.
        /// </summary>
        public override void CalibrateNormalSpins()
        {
            base.CalibrateNormalSpins();
            HydraReelSet mainReelset = pListReelSets.At((int)HYDRA_REEL_SET_IDS.Normal);

            // A last free-spin ID of 3 picks the LockIt set, any other picks the free-spin set.
            HydraReelSet featureReelset = pListReelSets.At(m_iLastFreeSpinsID == 3 ? (int)HYDRA_REEL_SET_IDS.LockIt : (int)HYDRA_REEL_SET_IDS.FreeSpins);

            mainReelset.SetIsActive(true);
            mainReelset.SetIsVisible(true);
            featureReelset.EndPaylineCycle();
            featureReelset.SetIsActive(false);
            featureReelset.SetIsVisible(false);

            if (m_iLastFreeSpinsID == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT)
            {
                reelsetLockItSource.LockitReelset = mainReelset;

                for (int i = 0; i < featureReelset.GetNumberOfReels(); i++)
                {
                    HydraStackedSlotReel stackedSlotReel = featureReelset.GetReel(i) as HydraStackedSlotReel;
                    for (int j = 0; j < 3; j++)
                    {
                        stackedSlotReel.SetStackedReelLocked(j, false);
                    }
                }
            }
            else
            {
                pSprite_BGReelFrame.SetFadeLevel(FLOAT_ONE);
                pSprite_FSReelFrame.SetFadeLevel(FLOAT_ZERO);
                pSlotCelebrationManager.StopFreeSpinMusic(250f);
            }

            if (bPauseFSMusic)
            {
                pSprite_AudioDummy.QueueStopSound(HydraTime.Time, (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).GetCelebrationSampleAccessor());
                bPauseFSMusic = false;
            }
        }

        /// <summary>
        /// Public hook that finishes the current bonus entry.
        /// </summary>
        public void EndBonus()
        {
            CheckPayoutStatus();
        }

        #endregion

        #region Game Update / Reel Plate / Payline / BonusRound
        /// <summary>
        /// Advances every game sprite each frame; the jackpot accumulator updates only while its
        /// flag is set.
        /// </summary>
        public override void UpdateGame()
        {
            base.UpdateGame();

            if (bUpdatingAccumulatorForJackpotBonus)
            {
                pSlotCelebrationManager.UpdateAccumulator();
            }
            sprite_Timer.Update();
            pSprite_BonusHitAnimTimer.Update();

            pSprite_BGReelFrame.Update();
            pSprite_FSReelFrame.Update();
            sprite_LockItStaticMeter.Update();
            pSprite_Bkg_Anims_LockIt.Update();
            button_Lockit.Update();
            button_FS.Update();
            lockitBonusVisuals.Update();
            pSprite_LockIt_BGTrans.Update();
            pSprite_LongLockIt_BGTrans.Update();
            pSprite_LockItReelPlate.Update();
            pSprite_LockItReelFrame.Update();
            pSprite_LockItReelSymBG.Update();


            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                pSprite_GamesRemain_Buttons[i].Update();
            }

            for (int i = 0; i < heartCreditSprites.Length; i++)
            {
                for (int j = 0; j < heartCreditSprites[i].Length; j++)
                {
                    heartCreditSprites[i][j].Update();
                }
            }

            foreach (PhantomSprite anim in list_HeartJoinAnimation)
            {
                anim.Update();
            }

            foreach (PhantomSprite heartBackgroundSprite in pList_HeartBackground)
            {
                heartBackgroundSprite.Update();
            }

            foreach (PhantomSprite flashSprite in sprites_HeartFlashAnims)
            {
                flashSprite.Update();
            }

            foreach (PhantomSprite goldHeartSprite in pSprites_GoldHeartBannerInitial)
            {
                if (goldHeartSprite != null)
                {
                    goldHeartSprite.Update();
                }
            }

            foreach (PhantomSprite flySprite in sprites_HeartTriggerAnim)
            {
                if (flySprite != null)
                {
                    flySprite.Update();
                }

            }
            sprite_Pickem.Update();
            sprite_PickemParticleRight.Update();
            sprite_PickemParticleLeft.Update();

            pSprite_SmallTally.Update();
            pSprite_BigTallyLoop.Update();
            pSprite_SmallToBigTallyTrans.Update();
            pSprite_SmallTallyFont.Update();
            pSprite_BigTallyFont.Update();
            pSprite_LockItTransin_IntroParticle.Update();
            pSprite_LockItTransin_OutroParticle.Update();
            pSprite_HeartOutlineFliesToMiniTally.Update();
            pSprite_BlackBox.Update();
            for (int i = 0; i < sprite_FSMultiplierLoop.Length; i++)
            {
                sprite_FSMultiplierIntro[i].Update();
                sprite_FSMultiplierLoop[i].Update();
                sprite_FSMultiplierParticle.Update();
            }

            // Runs the audio dummy after the sprites.
            MusicLayersUpdate();

            //Jackpot Celebration Update
            sprite_GrandBannerLoop.Update();
            sprite_GrandBannerIntro.Update();
            sprite_MajorBannerLoop.Update();
            sprite_MajorBannerIntro.Update();
            sprite_BannerFont.Update();
            sprite_BigTallyFont.Update();
            sprite_PickemBlackOverlayLeft.Update();
            sprite_PickemBlackOverlayRight.Update();
            pSprite_WinAllChain.Update();
            sprite_RespinMeterMaxSpinParticle.Update();

            foreach (PhantomSprite heart in sprites_WinAllHearts)
            {
                if (heart != null)
                {
                    heart.Update();
                }
            }
        }


        /// <summary>
        /// In free spins the foreground plate and free-spin frame update, otherwise the base plate
        /// does.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();

            if (IsDoingFreeSpins)
            {
                sprite_ReelPlateFG.Update();
                pSprite_FSReelFrame.Update();
            }
            else
            {
                sprite_ReelPlate.Update();
            }
        }

        /// <summary>
        /// Draw order sets layering: base frame first, the free-spin foreground and frame in free
        /// spins, then feature background, plate and symbol backdrop.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();

            pSprite_BGReelFrame.Draw();

            if (IsDoingFreeSpins)
            {
                sprite_ReelPlateFG.Draw();
                pSprite_FSReelFrame.Draw();
            }
            pSprite_Bkg_Anims_LockIt.Draw();

            pSprite_LockItReelPlate.Draw();
            pSprite_LockItReelSymBG.Draw();

        }
        #endregion

        #region Game Animation Render
        /// <summary>
        /// Outside the feature, draws heart underlays for symbol positions 0 to 3 of each reel of
        /// the set in use, clipped to that reel's rect.
        /// </summary>
        public override void RenderPreSymbolLayer()
        {
            base.RenderPreSymbolLayer();

            if (!IsDoingLockItFeature)
            {
                for (int reelID = 0; reelID < 5; reelID++)
                {
                    DrawUtils.SetClipRect(GetReelRect(reelID));
                    for (int subID = 0; subID < 4; subID++)
                    {
                        LockItLinkDecoratedSymbol linkDecoratedSymbol = (IsDoingFreeSpins ? GetReelSet(1) : GetReelSet(0)).GetReel(reelID).GetReelSymbol(subID) as LockItLinkDecoratedSymbol;
                        if (linkDecoratedSymbol != null)
                        {
                            linkDecoratedSymbol.RenderUnderlayLayer();
                        }
                    }
                    DrawUtils.UnSetClipRect();
                }
            }
        }

        /// <summary>
        /// Multiplier intros, loops and particle are drawn over the paylines.
        /// </summary>
        public override void RenderPaylineOverlayLayer()
        {
            base.RenderPaylineOverlayLayer();

            for (int i = 0; i < sprite_FSMultiplierLoop.Length; i++)
            {
                sprite_FSMultiplierIntro[i].Draw();
                sprite_FSMultiplierLoop[i].Draw();
                sprite_FSMultiplierParticle.Draw();
            }
        }

        /// <summary>
        /// Drawn by sets 2 and 3 after their first symbol layer: overlay, then LockIt frame.
        /// </summary>
        private void RenderShadowLayer()
        {
            pSprite_BlackBox.Draw();
            pSprite_LockItReelFrame.Draw();
        }

		/// <summary>
		/// Draws feature layers in order: heart backgrounds, landing animations, transitions, rope
		/// and pulses, credit text, flashes, banners, triggers, lockits, meter, tallies, pick
		/// screen, fly, jackpot banners, overlays and win-all effects.
		/// </summary>
		public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();
            (lockitBonusVisuals as LockItLinkNightLifeValentineFeatureVisuals).DrawHeartBackgrounds();
            foreach (PhantomSprite anim in list_HeartJoinAnimation)
            {
                anim.Draw();
            }

            pSprite_LockIt_BGTrans.Draw();
            pSprite_LongLockIt_BGTrans.Draw();
            pSprite_LockItTransin_IntroParticle.Draw();
            pSprite_LockItTransin_OutroParticle.Draw();
            if (IsDoingLockItFeature)
            {
                (lockitBonusVisuals as LockItLinkNightLifeValentineFeatureVisuals).DrawRope();
                (lockitBonusVisuals as LockItLinkNightLifeValentineFeatureVisuals).DrawHeartPulseAnimations();
                pSprite_SmallTally.Draw();
            }
            for (int i = 0; i < heartCreditSprites.Length; i++)
            {
                for (int j = 0; j < heartCreditSprites[i].Length; j++)
                {
                    heartCreditSprites[i][j].Draw();
                }
            }

            foreach (PhantomSprite flashSprite in sprites_HeartFlashAnims)
            {
                flashSprite.Draw();
            }

            foreach (PhantomSprite heartBannerSprite in pSprites_GoldHeartBannerInitial)
            {
                if (heartBannerSprite != null)
                {
                    heartBannerSprite.Draw();
                }
            }

            foreach (PhantomSprite flySprite in sprites_HeartTriggerAnim)
            {
                if (flySprite != null)
                {
                    flySprite.Draw();
                }
            }

            if (IsDoingLockItFeature)
            {
                lockitBonusVisuals.Draw();
            }

            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                pSprite_GamesRemain_Buttons[i].Draw();
            }

            sprite_LockItStaticMeter.Draw();

            for (int i = 0; i < pSprite_GamesRemain_Buttons.Length; i++)
            {
                pSprite_GamesRemain_Buttons[i].Draw();
            }

            pSprite_SmallTallyFont.Draw();
            pSprite_BigTallyLoop.Draw();
            pSprite_SmallToBigTallyTrans.Draw();

            pSprite_BigTallyFont.Draw();

            sprite_Pickem.Draw();
            sprite_PickemParticleRight.Draw();
            sprite_PickemParticleLeft.Draw();

            pSprite_HeartOutlineFliesToMiniTally.Draw();
            sprite_RespinMeterMaxSpinParticle.Draw();

            sprite_GrandBannerLoop.Draw();
            sprite_GrandBannerIntro.Draw();
            sprite_MajorBannerLoop.Draw();
            sprite_MajorBannerIntro.Draw();
            sprite_BannerFont.Draw();
            sprite_PickemBlackOverlayLeft.Draw();
            sprite_PickemBlackOverlayRight.Draw();
            pSprite_WinAllChain.Draw();

            foreach (PhantomSprite heart in sprites_WinAllHearts)
            {
                if (heart != null)
                {
                    heart.Draw();
                }
            }
        }

        /// <summary>
        /// Bonus rounds draw with the normal game layers.
        /// </summary>
        public override void RenderBonusRound()
        {
            RenderGameLayers();

        }
        #endregion

        #region Celebration
        /// <summary>
        /// The big tally font and win meter celebrations are drawn each frame; the win meter font
        /// only after the jackpot intro allows it.
        /// </summary>
        protected override void RenderCelebrations()
        {
            base.RenderCelebrations();

            sprite_BigTallyFont.Draw();

            pSlotCelebrationManager.DrawWinMeterCelebrations();

            if (bOkayToShowWinMeter)
            {
                (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).DrawWinMeterFont();
                (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).RenderWinMeterFontUnconditionally();

            }

        }

        #endregion

        #region Cheat

        /// <summary>
        /// Adds the free-spin cheat and custom cheats for bankroll, forced heart, landed heart and
        /// ending free spins.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();
            this.GenerateFreeSpinsCheat();
            pCheatWindow.AddCustomCheat("Kill Bankroll", CheatKillBankRoll, false);
            pCheatWindow.AddCustomCheat("Force Heart", CheatForceJackpotSymbol, true);
            jackpotCheatButtonIndex = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, false);
            pCheatWindow.AddCustomCheat("Land Heart", CheatLandHeart, true);
            pCheatWindow.AddCustomCheat("Kill FS", CheatKillFS, true);
            
        }

        /// <summary>
        /// Moves each reel of the current set to a random stop that lands symbol 11, then hands
        /// those stops to the set as cheat stops.
        /// </summary>
        private void CheatLandHeart(ButtonEvent e)
        {
            HydraReelSet set = GetAppropriateReelSet();
            int iCheatIndex = 0;
            int[][] CheatReelStops = new int[set.GetNumberOfReels()][];
            for (iCheatIndex = 0; iCheatIndex < set.GetNumberOfReels(); ++iCheatIndex)
            {
                CheatReelStops[iCheatIndex] = new int[1];
                CheatReelStops[iCheatIndex][0] = set.GetReel(iCheatIndex).GetRandomReelStopForDesiredLandingSymbol(11);
                set.GetReel(iCheatIndex).SetReelPosition(CheatReelStops[iCheatIndex][0]);
            }

            set.CheatAllReels(CheatReelStops);
            set.SetReelsToCheat();
        }

        /// <summary>
        /// Each press moves to the next heart in the cycle and relabels the button; the math model
        /// returns the forced value only when above 11, on reel 2 of sets 0 and 1.
        /// </summary>
        private void CheatForceJackpotSymbol(ButtonEvent e)
        {
            LockItLinkNightLifeValentineMathModel mathModel = this.mathModel as LockItLinkNightLifeValentineMathModel;
            switch (iCurrentForcedJackpotHeartSymbol)
            {
                case -1:
                    {
                        iCurrentForcedJackpotHeartSymbol = 11;
                        pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, true);
                        pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Regular");
                    }
                    break;
                case 11:
                    {
                        iCurrentForcedJackpotHeartSymbol = 12;
                        pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Grand");
                    }
                    break;
                case 12:
                    {
                        iCurrentForcedJackpotHeartSymbol = 13;
                        pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Major");
                    }
                    break;
                case 13:
                    {
                        iCurrentForcedJackpotHeartSymbol = 14;
                        pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Minor");
                    }
                    break;
                case 14:
                    {
                        iCurrentForcedJackpotHeartSymbol = 15;
                        pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Mini");
                    }
                    break;
                case 15:
                    {
                        iCurrentForcedJackpotHeartSymbol = -1;
                        pCheatWindow.SetCheatTextColor(jackpotCheatButtonIndex, false);
                        pCheatWindow.SetCheatText(jackpotCheatButtonIndex, "Force Heart");
                    }
                    break;
            }
            mathModel.CHEAT_iProgHeartToLand = iCurrentForcedJackpotHeartSymbol;
        }

        /// <summary>
        /// Leaves one free spin.
        /// </summary>
        private void CheatKillFS(ButtonEvent e)
        {
            SetNumberOfFreeSpins(1);
        }
        private void CheatKillBankRoll(ButtonEvent e)
        {
            // Just set current credits to max bet
            m_iCredits = GetMaxTotalBetAmount(true);
        }

        /// <summary>
        /// Builds one stop per reel for two reel sets and gives them to the free-spin cheat.
        /// </summary>
        private void GenerateFreeSpinsCheat()
        {
            int[][][] FSCheatReelStops = HydraUtil.CreateActiveReelStops(2, 5);
            FSCheatReelStops[0][0][0] = 36;
            FSCheatReelStops[0][1][0] = 13;
            FSCheatReelStops[0][2][0] = 68;
            FSCheatReelStops[0][3][0] = 27;
            FSCheatReelStops[0][4][0] = 10;

            FSCheatReelStops[1][0][0] = 11;
            FSCheatReelStops[1][1][0] = 2;
            FSCheatReelStops[1][2][0] = 6;
            FSCheatReelStops[1][3][0] = 5;
            FSCheatReelStops[1][4][0] = 8;

            this.pCheatWindow.ActivateFreeSpinCheat(FSCheatReelStops);
        }

        #endregion

        #region HELPER METHODS
        /// <summary>
        /// Maps the running bonus to its reel set: respins to LockIt, guarantee to the guarantee
        /// set, free spins to the free-spin set, anything else to the normal set.
        /// </summary>
        HydraReelSet GetAppropriateReelSet()
        {
            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT)
            {
                return pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt);
            }
            else if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_GUARANTEE)
            {
                return pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockItGuarantee);
            }
            else if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.FREE_SPINS)
            {
                return pListReelSets.At((int)HYDRA_REEL_SET_IDS.FreeSpins);
            }
            else
            {
                return pListReelSets.At((int)HYDRA_REEL_SET_IDS.Normal);
            }
        }

        /// <summary>
        /// Marks symbols on reel set 0. From the choice bonus, every symbol 10; otherwise, hearts
        /// in the first row that landed three or more. The symbol count and list are written into
        /// the line.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, bool isTriggeredFromChoiceBonus)
        {
            PhantomArrayList<HydraSymbol> symbolsInPayline = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            HydraReelSet reelSet = pListReelSets.At(0);

            int i;
            int j;
            WinningLineInfo line = pBonusInfo.line;


            int iLineToCheck = -1;
            if (!isTriggeredFromChoiceBonus)
            {
                for (int idx = 0; idx < pList_LandedHeartsPositions.Length; idx++)
                {
                    if (pList_LandedHeartsPositions[idx].Size() >= 3)
                    {
                        iLineToCheck = idx + 1;
                        break;
                    }
                }
            }


            for (i = 0; i < reelSet.GetNumberOfReels(); i++)
            {
                for (j = 1; j < (reelSet.GetNumberOfVisibleRowsForReel(i)) + 1; j++)
                {
                    symbol = reelSet.GetHydraSymbolImage(i, j);
                    // && binds tighter than ||, so each side is a separate case.
                    if (isTriggeredFromChoiceBonus && IsHeartSkullSkeletonBonusSymbol(symbol) ||
                        (!isTriggeredFromChoiceBonus && iLineToCheck == j && IsHeartBonusSymbol(symbol.GetIndex())))
                    {
                        line.AddSymbolOfInterest(i, j);
                        line.SetWinningHydraSymbol(symbol);
                        symbolsInPayline.Add(symbol);
                    }
                }
            }
            line.winningSymbolCount = symbolsInPayline.Size();

            line.SetSymbolsInPayline(symbolsInPayline);
        }
        /// <summary>
        /// True only for symbol 10.
        /// </summary>
        private bool IsHeartSkullSkeletonBonusSymbol(HydraSymbol symbol)
        {
            int symbolIndex = symbol.GetIndex();
            return (symbolIndex == 10);

        }

        /// <summary>
        /// Hearts are 11 to 15; 11 is the regular heart and 12 to 15 the jackpot hearts.
        /// </summary>
        private bool IsHeartBonusSymbol(int symbolIndex)
        {
            return (symbolIndex == 11 ||
                    symbolIndex == 12 ||
                    symbolIndex == 13 ||
                    symbolIndex == 14 ||
                    symbolIndex == 15);
        }
        private bool IsNormalHeartSymbol(int symbolIndex)
        {
            return (symbolIndex == 11);
        }
        private bool IsJackpotHeartSymbol(int symbolIndex)
        {
            return (symbolIndex == 12 ||
                    symbolIndex == 13 ||
                    symbolIndex == 14 ||
                    symbolIndex == 15);
        }


        /// <summary>
        /// Sub-reel strip index. Example: column 4, row 2 gives 14, the last of fifteen.
        /// </summary>
        private int GetSubReelIDFromPosition(int iColumn, int iRow)
        {
            return (iColumn + (iRow * 5));
        }

        /// <summary>
        /// Rebuilds the target from new Cell instances, so it shares no entries with the source.
        /// </summary>
        private void CopyCellList(List<Cell> from, List<Cell> to)
        {
            to.Clear();
            foreach (Cell cell in from)
            {
                to.Add(new Cell(cell.XIndex, cell.YIndex));
            }
        }

        /// <summary>
        /// Clones each container so later grid changes do not alter the copy.
        /// </summary>
        private void CopyCellContainerList(List<CellContainer> from, List<CellContainer> to)
        {
            to.Clear();
            foreach (CellContainer container in from)
            {
                to.Add(container.Clone());
            }
        }

        private long GetCurrentBetPerLine()
        {
            return m_iBetPerLine;
        }

        /// <summary>
        /// True only when all fifteen LockIt sub-reels are locked.
        /// </summary>
        private bool AreAllReelsLocked()
        {
            int i;
            int j;
            HydraStackedReelsReelSet lockItReelSet = pListReelSets.At((int)HYDRA_REEL_SET_IDS.LockIt) as HydraStackedReelsReelSet;
            for (i = 0; i < 5; i++)
            {
                HydraStackedSlotReel pStackedReel = lockItReelSet.GetReel(i) as HydraStackedSlotReel;
                for (j = 0; j < 3; j++)
                {
                    if (!pStackedReel.GetSubReel(j).GetIsReelLocked())
                    {
                        return false;
                    }
                }
            }
            return true;
        }

        /// <summary>
        /// Gold for jackpot hearts, blue otherwise.
        /// </summary>
        private void SetHeartFlyColor(int symbolIndex)
        {
            if (IsJackpotHeartSymbol(symbolIndex))
            {
                pSprite_HeartOutlineFliesToMiniTally.SetColor(assetmap_LILNightLife.color_GoldHeart);
            }
            else
            {
                pSprite_HeartOutlineFliesToMiniTally.SetColor(assetmap_LILNightLife.color_BlueHeart);
            }
        }

        /// <summary>
        /// Flies the outline from start to end over 333 ms, then hides it, returning that length
        /// for the caller's timeline.
        /// </summary>
        private float MoveHeartOutlineToSmallTally(float fTime, PhantomPoint start, PhantomPoint end)
        {
            float fTransitionDuration = 1000f / 3.0f;
            pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime, FLOAT_ONE, FLOAT_ZERO);
            pSprite_HeartOutlineFliesToMiniTally.QueueStartAnimation(fTime);
            pSprite_HeartOutlineFliesToMiniTally.QueueMove(fTime, start, end, fTransitionDuration);
            pSprite_HeartOutlineFliesToMiniTally.QueueFadeFromCurrent(fTime + fTransitionDuration, FLOAT_ZERO, FLOAT_ZERO);
            return fTransitionDuration;
        }

        /// <summary>
        /// Major and grand entries differ only in ID and in whether triggered text is shown.
        /// </summary>
        private void AddMajorJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.JACKPOT_MAJOR;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            bonusInfo.bNeedToShowTriggeredText = true;
            AddBonusToQueue(bonusInfo, theQueue);
        }

        private void AddGrandJackpotBonusToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation bonusInfo = new BonusInformation();
            bonusInfo.iUniqueID = (int)LockItLinkNightLifeValentineBonusType.JACKPOT_GRAND;
            bonusInfo.eTaskType = BonusRoundTasks.BONUS;
            bonusInfo.bNeedsToShowPaylineInfo = false;
            bonusInfo.fTimeToShowTriggered = FLOAT_ZERO;
            bonusInfo.fTimeToTransitionOutOf = FLOAT_ZERO;
            AddBonusToQueue(bonusInfo, theQueue);
        }

        /// <summary>
        /// Plays the jackpot intro sample, banner and bangup. Example: sample 4000 ms, intro 1500
        /// ms, bangup 3000 ms from T: coins and amount at T + 1500, loop at T + 3400, count-up from
        /// T + 4000 to T + 7000, KillJackpotLoops at T + 7500.
        /// </summary>
        private void ShowJackpotIntro(PhantomSprite sprite_Intro, PhantomSprite sprite_Loop, PhantomSample sample_Intro, int iSymbolID)
        {
            long lWinningAmount;
            float fDuration, fDelaySampleDuration;
            float fTime = HydraTime.Time;
            int iBonusCelebID = IsDoingFreeSpins?1:0;
            fDelaySampleDuration = sample_Intro.GetSampleLength();
            sample_Intro.Play();
            PhantomRect coordRect = assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(49);
            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).SetWinFontMidPositionDynamically(coordRect);
            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).SetPulseScaleOnWinFont(fTime, 0.9f, 1.1f, 0.9f * 1000f, FLOAT_ZERO);
            // Reel 3 keeps the prize lookup off the reel 2 table; 12 gives prize 0 and 13 prize 1,
            // times the total bet.
            lWinningAmount = (mathModel as LockItLinkNightLifeValentineMathModel).GetValueForHeartSymbol(IsDoingFreeSpins ? 1 : iBonusCelebID, 3, iSymbolID) * GetTotalBetAmount(true);
            fDuration = (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).PlayBangupManually(GetTotalBetAmount(true), lWinningAmount, fDelaySampleDuration);
            sprite_Intro.QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            sprite_Intro.QueueStartAnimation(fTime);
            fTime += sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1);

            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).PlayCoinSpray(fTime);
            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_hopperCoins, true);

            sprite_Intro.QueueFade(sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1) + fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);

            sprite_BannerFont.SetText(HydraUtil.GetFormattedNumberStringFromPennies(lWinningAmount, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash));
            sprite_BannerFont.QueueFade(fTime, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);

            sprite_Loop.QueueFade(fTime + 1900f, FLOAT_ZERO, FLOAT_ONE, FLOAT_ZERO);
            sprite_Loop.QueueStartAnimation(fTime + 1900f);
            fTime += fDelaySampleDuration - sprite_Intro.GetAEComp().GetAnimationDuration(-1, -1, -1);
            FinishOutJackpotDisplay(fTime, lWinningAmount, fDelaySampleDuration, fDuration);
        }

        /// <summary>
        /// Allows the win meter after the intro sample, adds the win to the accumulator over the
        /// bangup, then fires the jackpot timer and stops the coin spray 500 ms after the bangup.
        /// </summary>
        private void FinishOutJackpotDisplay(float fTime, long winAmount, float fDelaySampleDuration, float fBangupDuration)
        {
            bUpdatingAccumulatorForJackpotBonus = true;
            HydraTime.StartTimer(fDelaySampleDuration, false, iOkayToShowWinMeterForJackpotCelebration_Timer);
            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).HackAddToAccumulator(winAmount, fBangupDuration, fTime);
            fTime += fBangupDuration + 500f;
            HydraTime.StartTimer(fTime - HydraTime.Time, false, iJackpot_Timer);
            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).StopCoinSpray(fTime);
        }

        /// <summary>
        /// Ends a jackpot: stops music and coin sounds, fades the banners, awards remaining
        /// credits, stops celebrations and bangup, cancels both timers, clears the jackpot flags,
        /// finishes the entry and moves the win font back to rect 48.
        /// </summary>
        private void KillJackpotLoops()
        {
            float fTime = HydraTime.Time;
            assetmap_LILNightLife.samples_jackpot_grand_music.Stop();
            assetmap_LILNightLife.samples_jackpot_major_music.Stop();
            sprite_GrandBannerIntro.ClearActionsQueue();
            sprite_MajorBannerIntro.ClearActionsQueue();
            sprite_GrandBannerLoop.ClearActionsQueue();
            sprite_MajorBannerLoop.ClearActionsQueue();
            sprite_BannerFont.ClearActionsQueue();
            sprite_GrandBannerIntro.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_MajorBannerIntro.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_GrandBannerLoop.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_MajorBannerLoop.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);
            sprite_BannerFont.QueueFade(fTime, FLOAT_ONE, FLOAT_ZERO, FLOAT_ZERO);

            pSprite_AudioDummy.ClearActionsQueue();
            pSprite_AudioDummy.QueueStopSound(fTime, assetmap_LILNightLife.samples_hopperCoins);
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_major_music);
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_grand_music);

            pSlotCelebrationManager.AwardRemainingCredits();
            pSlotCelebrationManager.StopCelebrations();
            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).KillBangup();

            pSprite_AudioDummy.ClearActionsQueue();
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_major_music);
            pSprite_AudioDummy.QueueStopSound(HydraTime.Time, assetmap_LILNightLife.samples_jackpot_grand_music);

            HydraTime.StopTimer(iOkayToShowWinMeterForJackpotCelebration_Timer, false);
            HydraTime.StopTimer(iJackpot_Timer, false);
            bOkayToShowWinMeter = false;
            bUpdatingAccumulatorForJackpotBonus = false;
            bDoingGrandJackpot = false;
            bDoingMajorJackpot = false;
            CheckPayoutStatus();
            PhantomRect coordRect = assetmap_LILNightLife.coordLoader_LILNightLife.GetRect(48);
            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).SetWinFontMidPositionDynamically(coordRect);

            (pSlotCelebrationManager as LockItLinkNightLifeValentineCelebrations).EndPulseScaleOnWinFont();
        }

        /// <summary>
        /// Returns the first row, 1 to 3, that has three or more hearts including one on reel index
        /// 2, or -1.
        /// </summary>
        private int RowIndexOfHeartOnReelTwo()
        {
            bool bReel3IsHeart;
            for (int i = 1; i <= 3; i++)
            {
                int sumHearts = 0;
                bReel3IsHeart = false;
                for (int j = 0; j < 5; j++)
                {
                    if (IsHeartBonusSymbol(GetAppropriateReelSet().GetSymbolImageIndex(j, i)))
                    {
                        sumHearts++;
                        if (j == 2)
                        {
                            bReel3IsHeart = true;
                        }
                    }
                }
                if (sumHearts >= 3 && bReel3IsHeart)
                {
                    return i;
                }
            }
            return -1;
        }

        private void SetOkayToShowWinMeter()
        {
            bOkayToShowWinMeter = true;
        }

        /// <summary>
        /// True for the respin and guarantee bonus IDs.
        /// </summary>
        private bool IsLockItFeature(int iFeatureID)
        {
            if (iFeatureID == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT ||
                iFeatureID == (int)LockItLinkNightLifeValentineBonusType.LOCKIT_GUARANTEE)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// The feature music loops and is faded over 500 ms when stopped.
        /// </summary>
        private void RespinFeatureMusicStart(float fTime)
        {
            pSprite_AudioDummy.QueuePlaySound(fTime, assetmap_LILNightLife.samples_music_heart_to_heart_feature_loop, true);
        }

        private void RespinFeatureMusicStop(float fTime)
        {
            pSprite_AudioDummy.QueueFadeOutSound(fTime, 500f, assetmap_LILNightLife.samples_music_heart_to_heart_feature_loop);
        }

        /// <summary>
        /// Without cash display the amount is in credits; with cash it reads "Feature Paid" unless
        /// free spins paid it.
        /// </summary>
        public override string GetFreeSpinsPaidText(long credits)
        {
            if (!ShowAsCash)
            {
                return "Free Spins Paid: " + PhantomSlotUtil.GetCreditsString(credits, SlotMachineDenominations.PENNY, ShowAsCash, false, !CONFIG_usingCredits, m_iBetPerLine);
            }
            else
            {
                if(!IsComingFromFS)
                    return "Feature Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), true, 1, ShowAsCash);
                else
                    return "Free Spins Paid: " + HydraUtil.GetFormattedNumberStringFromPennies(credits, true, (m_iBetPerLine >= 100), false, 1, ShowAsCash);
            }
        }

        /// <summary>
        /// Places a trigger heart at each initial clump heart's original cell on the current set,
        /// shown from the given delay.
        /// </summary>
        private void SetupAndFadeInHeartTriggerAnimations(float fDelayFadeInTime)
        {
            float fCurTime = HydraTime.Time;
            int symbolIndex;
            ClumpingReport clumpReport = grid.InitialClumpReport;

            HydraReelSet reelSet;
            if (IsDoingFreeSpins)
            {
                reelSet = GetReelSet(1);
            }
            else
            {
                reelSet = GetReelSet(0);
            }

            if (clumpReport != null)
            {
                CopyCellList(clumpReport.NewPositions, pList_NewPositionsAfterInitialClump);
                CopyCellList(clumpReport.OldPositions, pList_OldPositionsBeforeInitialClump);
                for (int i = 0; i < clumpReport.OldPositions.Count; i++)
                {
                    HydraSymbol symbol = reelSet.GetHydraSymbolImage(clumpReport.OldPositions[i].XIndex, clumpReport.OldPositions[i].YIndex);
                    symbolIndex = symbol.GetIndex();

                    PhantomPoint position = GetRectForStackedSubReel(clumpReport.OldPositions[i].XIndex, clumpReport.OldPositions[i].YIndex - 1).Center();
                    PhantomSprite newHeartSprite = assetmap_LILNightLife.GetHeartTriggerAnimation(symbolIndex, (symbol as LockItLinkDecoratedSymbol).GetDecoratorFontSprite());
                    newHeartSprite.SetMidPosition(position);
                    // Fading from 1 to 1 shows the heart at full level at that time.
                    newHeartSprite.QueueFade(fCurTime + fDelayFadeInTime, FLOAT_ONE, FLOAT_ONE, FLOAT_ZERO);
                    sprites_HeartTriggerAnim.Add(newHeartSprite);
                }
            }
        }

        /// <summary>
        /// Starts every trigger heart after the given delay.
        /// </summary>
        private void PlayTriggerHeartAnimations(float fDelayFadeTime)
        {
            float fCurTime = HydraTime.Time;
            foreach (PhantomSprite flySprite in sprites_HeartTriggerAnim)
            {
                if (flySprite != null)
                {
                    flySprite.QueueStartAnimation(fCurTime + fDelayFadeTime);
                }
            }
        }
        /// <summary>
        /// Fades every trigger heart from its current level over the given time.
        /// </summary>
        private void FadeTriggerHeartAnimations(float fDelayFadeTime, float fEndFadeLevel, float fFadeDuration)
        {
            float fCurTime = HydraTime.Time;
            foreach (PhantomSprite flySprite in sprites_HeartTriggerAnim)
            {
                if (flySprite != null)
                {
                    flySprite.QueueFade(fCurTime + fDelayFadeTime, flySprite.GetFadeLevel(), fEndFadeLevel, fFadeDuration);
                }
            }
        }

        /// <summary>
        /// Leaving free spins drops the trigger hearts.
        /// </summary>
        public override void TransitionOutOfFreeSpins()
        {
            base.TransitionOutOfFreeSpins();
            if (sprites_HeartTriggerAnim != null)
            {
                sprites_HeartTriggerAnim.Clear();
            }
        }

        /// <summary>
        /// Trigger hearts start animating when the feature trigger is shown.
        /// </summary>
        public override void InitBonusTriggered()
        {
            base.InitBonusTriggered();

            if (GetCurrentBonusID() == (int)LockItLinkNightLifeValentineBonusType.ADD_TO_LOCKIT_GUARANTEE)
            {
                PlayTriggerHeartAnimations(FLOAT_ZERO);
            }
        }

        public override bool CollectablesEnabled()
        {
            return true;
        }

        /// <summary>
        /// Registers both base sets for collectables and adds all fifteen LockIt cells to the reel
        /// filter.
        /// </summary>
        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);
            int i;
            int j;
            int SCATTER_ID = 15;

            collectableInfo.SetReelSetInfo((int)HYDRA_REEL_SET_IDS.Normal, SCATTER_ID, -1);
            collectableInfo.SetReelSetInfo((int)HYDRA_REEL_SET_IDS.FreeSpins, SCATTER_ID, 1);


            for (i = 0; i < 5; i++)
            {
                for (j = 0; j < 3; j++)
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd((int)HYDRA_REEL_SET_IDS.LockIt, i, j);
                }
            }
        }
        #endregion
    }
}

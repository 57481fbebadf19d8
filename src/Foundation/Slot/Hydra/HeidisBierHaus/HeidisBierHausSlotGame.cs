namespace RENNOTIA.Foundation.Slot.Hydra.HeidisBierHaus
{
    using System;
    using System.Collections.Generic;
    using DG.Tweening;
    using RENNOTIA.Foundation.Common.Platform.Generation.Languages;
    using RENNOTIA.Foundation.Platform;
    using RENNOTIA.Foundation.Platform.Unity;
    using RENNOTIA.Logging;
    using UnityEngine;

    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class HeidisBierHausSlotGame : HydraReelSlotGame
    {
        /// <summary>
        /// Duration used with PhantomGetTimeMS stamps for reel-set moves, sprite fades, the base
        /// ambience fade-out and the StopAnticipation timers.
        /// </summary>
        public const float REELSET_MOVE_OUT_TIME = 500f;

        public const float REELSET_MOVE_X_OFFSET = 1f;

        public const float REELSET_MOVE_Y_OFFSET = 1f;

        #region "NEW"

        /// <summary>
        /// Created in InitAssetBundles from the game's bundle and read by nearly every other Init
        /// method, so it has to be set before InitMathModel, InitSymbolLists and InitPhantomSprites
        /// run.
        /// </summary>
        private HeidisBierHausAssetMap _assetMap_HBH;

        /// <summary>
        /// Thirty-two symbol prototypes, indexed by symbol ID, shared by both reel sets through
        /// InitReelSet.
        /// </summary>
        private HydraSymbol[] _symbols_Main;

        /// <summary>
        /// Texture sprite put into layer 15 of the wheel transition comp when the wheel's control
        /// sprite is taken back out of that layer, so the slot is not left holding the wheel.
        /// </summary>
        private PhantomSprite _sprite_DummyAttach;

        /// <summary>
        /// Rect 8 from the coordinate loader; its width and height size every symbol, and half its
        /// height shifts tall-symbol overlay animations onto the middle of a two-piece symbol.
        /// </summary>
        private PhantomRect _rect_Symbol;

        /// <summary>
        /// Standard spin speed for base reel set 0; SetReelSpinSpeed switches between this and the
        /// free-spin speed below when the game changes mode.
        /// </summary>
        private const float _fBaseReelspinSpeed = 0.0018f;

        private const float _fFreeReelspinSpeed = .002f;

        /// <summary>
        /// Shared by PlayReelStopSound and PlayLandingAnimation: each one resets it, rescans the
        /// reel and sets it again if the reel shows any symbol from 14 to 19. Neither scans a reel
        /// other than reel 0 unless it is already set, so the scans follow an unbroken run of such
        /// reels from the left.
        /// </summary>
        private bool _bIsLastReelHadHeidiSym;

        /// <summary>
        /// Count of tall-symbol pieces counted by PlayLandingAnimation across the reels that have
        /// landed this spin; reaching 4 allows anticipation to start even from reel 0 or 1.
        /// ResetSpinBasedVariables sets it back to zero.
        /// </summary>
        private int _iTotalHeidisLanded;

        /// <summary>
        /// Default first-reel spin time; HandleSpinStarted only plays a random idle Heidi animation
        /// when no feature has raised the spin time above it, and it is also reused as a fade
        /// length and as extra wait time in InitRetrigger.
        /// </summary>
        private float _fDefaultSpinValue = 500f;

        /// <summary>
        /// Length of the anticipation animation, read once in InitPhantomSprites;
        /// StartReelAnticipation passes it as the stop time of the next reel.
        /// </summary>
        private float _fAnticipationDuration;

        /// <summary>
        /// Set while the idle check is suspended (tap active, free spins, or base ambience
        /// stopped); the first idle-check frame after that restarts the idle clock from the current
        /// time.
        /// </summary>
        private bool _bIdleFeatureOn = false;

        /// <summary>
        /// Index of the reel set whose visible symbols RenderPaylineLayer redraws while a reel-set
        /// move is running; stays -1 until MoveReelSetOut or MoveReelSetBack sets it.
        /// </summary>
        private int _iMovingReelSet = -1;

        /// <summary>
        /// Time stamp the idle clock counts from; spin start, post-spin cleanup and the end of a
        /// suspended period all reset it.
        /// </summary>
        private float _flastClickTime;

        /// <summary>
        /// True while the base ambience is faded in and may still fade out after 12000 of idle
        /// time; PlayerIdleCheck clears it when it queues the fade-out, and HandleSpinStarted sets
        /// it again and queues a fade-in.
        /// </summary>
        private bool _bIslastclicked;

        #endregion

        #region "Sprites"

        private PhantomSprite _sprite_ReelPlate;

        private PhantomSprite _sprite_ReelFlask;

        private PhantomSprite _sprite_Anticipation;

        private PhantomSprite _particle_Anticipation;

        private PhantomSprite _sprite_Anticipation_Mask;

        private PhantomSprite[] _sprite_JP_Meters;

        private PhantomSprite[] _sprite_JPMeters_Particle;

        private PhantomSprite[] _sprite_Jackpot_Font;

        /// <summary>
        /// Multipliers applied to the bet per line for the four jackpot meters, filled in
        /// InitPostAssetVariables.
        /// </summary>
        private long[] _lProgMeterMultipers;

        // Features

        private HeidisBierHausCharacterAnimation _charAnimation;

        /// <summary>
        /// Extra free spins won on the wheel and still waiting to be added; see
        /// SetWheelExtraSpinCount and ApplyExtraSpinCount.
        /// </summary>
        private int _iExtraSpinCount;

        /// <summary>
        /// Free spins awarded by the last trigger, computed in FreeSpinConditionsMet; InitRetrigger
        /// adds it to the spins left, and the wheel bonus receives it in InitWheelBonus.
        /// </summary>
        private int _iFreeSpinCount;

        private PhantomSprite _sprite_FS_IntroScreen;

        private PhantomSprite _sprite_FS_IntroScreenText;

        private PhantomSprite _sprite_FS_OutroScreen;

        private PhantomSprite _particle_FSOutro;

        private PhantomSprite _particle_BaseAmbient;

        /// <summary>
        /// Set when a retrigger is queued this spin so AddPostPayBonusRoundsToQueue does not queue
        /// the free-spin outro while the spin count stands at zero; ResetSpinBasedVariables clears
        /// it.
        /// </summary>
        private bool _bRetriggerInit;

        /// <summary>
        /// True from wheel transition in until wheel transition out; while set,
        /// RenderSymbolOverlayLayer skips the overlay symbols and anticipation, and
        /// HandleDraggingReels ignores reel drags.
        /// </summary>
        private bool _bShowOverlaySymbols;

        private bool _bRenderPayline = true;

        /// <summary>
        /// True while a reel set is moving out or back; RenderPaylineLayer then redraws the moving
        /// set's symbols and the flask on top. OnMoveComplete and InitWheelBonus clear it.
        /// </summary>
        private bool _bRenderDummySymbols;

        /// <summary>
        /// Locked-wild feature; in free spins PostSpinCleanup calls SetLockedWild and
        /// HandleSpinStarted passes its locked positions to the Hans wild check.
        /// </summary>
        private HeidisBierHausLockedWild _lockedWild;

        /// <summary>
        /// Set by FreeSpinConditionsMet when any scanned reel shows symbol 14 or 15; it decides
        /// whether the three wheel stages are queued and changes the intro, retrigger and trans-in
        /// timelines.
        /// </summary>
        private bool _bHIEDIS_RED;

        private HeidisBierHausHansWild _hansWild;

        /// <summary>
        /// Highest reel ID whose landing stops the next reel in HandleReelLandedEvent; reel 5 has
        /// no next reel.
        /// </summary>
        private readonly int reel_Four = 4;

        // Wheel Of Fortune

        private HeidisBierHausWheelBonus _HBH_Wheel_Bonus;

        private PhantomRect _pRect_ReelFrame;

        private PhantomSprite _sprite_WheelTransIn;

        private PhantomSprite _sprite_WheelTransIn_BKG;

        private PhantomSprite _sprite_WheelPointer;

        private PhantomSprite _sprite_WheelAward;

        private PhantomSprite _sprite_WheelCelParticle;

        /// <summary>
        /// Cheat window button index of the "Cheat Wheel" button, used to relabel and recolour it.
        /// </summary>
        private int _iCheatWheelButtonID;

        /// <summary>
        /// Stop returned by the math model for the current wheel spin, stored by
        /// GetWinningWheelWedges.
        /// </summary>
        private int _iwinningWedges;

        /// <summary>
        /// Guards UpdateWheelBonus so its 750 fade-out wait is queued only once per wheel round.
        /// </summary>
        private bool _bIsFadingOutWheel;

        // Tap Reel

        private HeidisBierHausTapReel _tapReel;

        /// <summary>
        /// Per-reel flags copied at base-game spin start from the tap reel's auto-tap flags;
        /// overlay animations are not started on flagged reels.
        /// </summary>
        private bool[] _bIsTapReels;

        /// <summary>
        /// Fires TapEndSounds, which loops the base ambience again, after the tap duration chosen
        /// in HandleSpinStarted.
        /// </summary>
        private HydraTimer _tapReelTimer;

        /// <summary>
        /// False from spin start until PostSpinCleanup; it selects where the tap reel is drawn, by
        /// RenderBeerFillingLayers after the first symbols layer while false, and in
        /// RenderSymbolOverlayLayer while true, so each frame only one of the two draws it.
        /// </summary>
        private bool _bIsBeerFilled = false;

        /// <summary>
        /// Tap sound and timer lengths indexed by the number of auto-tap reels minus one; filled in
        /// InitAllLists.
        /// </summary>
        private float[] _fTapDurations;

        // Dummy Actions

        private PhantomSprite _sprite_DummyTimer;

        /// <summary>
        /// Empty sprite that carries the queued fade-in and fade-out of the base ambience sample;
        /// PlayerIdleCheck updates it each frame.
        /// </summary>
        private PhantomSprite _sprite_IdleCheckTimer;

        // Positions

        private PhantomPoint[][] _symPositions;
        
        /// <summary>
        /// Up to two base-game positions; PreSpinCleanUp sets the symbol at each non-null entry
        /// back to full fade before a spin.
        /// </summary>
        private SlotSymbolPosition[] _positions_Base_RedHeidiPositions;

        private SlotSymbolPosition[] _positions_Free_RedHeidiPositions;

        // Symbols Animations

        private List<PhantomSprite> _spriteList_OLSymbols;

        /// <summary>
        /// Landing-hit overlays started by PlayLandingAnimation, handled like the list above.
        /// </summary>
        private List<PhantomSprite> _spriteList_OLLandingSymbols;

        /// <summary>
        /// Pool of 24 overlay sprites for symbols 18 and 19; PlayFSTriggerAnimation picks slots by
        /// landing order, HandleShowWinningLine by position in the payline.
        /// </summary>
        private PhantomSprite[] _sprites_PurpleHeidies_symbol_OL;

        private PhantomSprite[] _sprites_GreenHeidies_symbol_OL;

        /// <summary>
        /// Symbols 14 and 15 have a single overlay and a single landing sprite, so a second such
        /// piece on the reels moves the same sprite rather than adding another.
        /// </summary>
        private PhantomSprite _sprites_RedHeidies_symbol_OL;

        private PhantomSprite[] _sprites_Hans_symbol_OL;

        /// <summary>
        /// Shine comp cloned into a layer of every Heidi overlay and landing sprite, so each of
        /// them owns a separate shine sprite.
        /// </summary>
        private PhantomSprite _sprites_Sym_Shine_AECompData;

        private PhantomSprite[] _sprites_PurpleHeidies_Landing_OL;

        private PhantomSprite[] _sprites_GreenHeidies_Landing_OL;

        private PhantomSprite _sprites_RedHeidies_Landing_OL;

        /// <summary>
        /// Symbols from 14 to 19 counted by PlayLandingAnimation this spin, in landing order;
        /// PlayFSTriggerAnimation replays their overlays from it.
        /// </summary>
        private List<HydraSymbol> _hSymbols_HeidiesLandedList;

        /// <summary>
        /// Next free slot in the pool for symbols 18 and 19; it also serves as a count of those
        /// pieces this spin.
        /// </summary>
        private int _iPinkHeidiesIndexer;

        /// <summary>
        /// Count of red pieces (14 and 15) landed this spin; PlayReelStopSound adds it to the
        /// current reel's red pieces to choose its stop sound.
        /// </summary>
        private int _iRedHeidiesIndexer;

        private int _iGreenHeidiesIndexer;

        // Paylines

        private PaylineConfigData[] _pPaylineConfigDataArray;

        //Cheats

        private int _iMystrySym;

        /// <summary>
        /// Cheat window button indices of the "Tap 0" to "Tap 5" buttons, used by the Tap handlers
        /// and ResetCheatButtons to recolour them.
        /// </summary>
        private int[] _bCheatText;

        // Tween Sprites

        private PhantomSprite[][] _followSprites;

        /// <summary>
        /// Fires OnMoveComplete when the move started by MoveReelSetBack has run its length.
        /// </summary>
        private HydraTimer _moveReelSetTimer;

        /// <summary>
        /// Fires DisableWheelWedges 3000 after InitWheelBonus starts it.
        /// </summary>
        private HydraTimer _WheelHydra;

        #endregion

        public HeidisBierHausSlotGame()
        {
        }

        public override void Awake()
        {
            base.Awake();
        }

        #region "Initialize Stuffs"

        /// <summary>
        /// Sets 50 paylines and the bet defaults, and allocates the arrays that InitPhantomSprites
        /// fills, so those arrays exist before any sprites are created.
        /// </summary>
        public override void InitPreAssetVariables()
        {
            base.InitPreAssetVariables();
            m_iNumberOfPaylines = 50;
            m_iPaylinesBetCount = 50;
            m_iFeatureBet = 25L;
            m_iBetPerLine = CONFIG_defaultBetPerLine;
            // Each overlay pool holds 24 sprites; the pool indexers and the payline positions used
            // to index them have to stay below 24.
            _sprites_PurpleHeidies_symbol_OL = new PhantomSprite[24];
            _sprites_GreenHeidies_symbol_OL = new PhantomSprite[24];
            _sprites_Hans_symbol_OL = new PhantomSprite[24];
            _sprites_PurpleHeidies_Landing_OL = new PhantomSprite[24];
            _sprites_GreenHeidies_Landing_OL = new PhantomSprite[24];
            _spriteList_OLSymbols = new List<PhantomSprite>();
            _spriteList_OLLandingSymbols = new List<PhantomSprite>();
            // Outer array only; InitPhantomSprites adds a 7-slot row per reel.
            _followSprites = new PhantomSprite[6][];
            _positions_Base_RedHeidiPositions = new SlotSymbolPosition[2];
            _positions_Free_RedHeidiPositions = new SlotSymbolPosition[2];
        }

        /// <summary>
        /// The wheel bonus receives the celebration particle, the jackpot meters and the Hans wild
        /// made in InitPhantomSprites and the reel frame from InitReelSets, so those have to run
        /// before this method for it to get objects rather than nulls.
        /// </summary>
        public override void InitPostAssetVariables()
        {
            base.InitPostAssetVariables();
            _HBH_Wheel_Bonus = new HeidisBierHausWheelBonus(_assetMap_HBH.aeComp_Wheel, _assetMap_HBH.aeComp_WheelPointer_Intro, _assetMap_HBH.aeComp_WheelAward, _assetMap_HBH.pFont_JackpotText[0], _sprite_WheelCelParticle, _pRect_ReelFrame, GetWheelStrips(), _assetMap_HBH, mathModel, _sprite_JP_Meters, _hansWild, bInstaSpinsEnabled);
            _HBH_Wheel_Bonus.SetCelebration(pSlotCelebrationManager as HeidisBierHausCelebration);
            // Meter i shows multiplier i times the bet per line; with a bet per line of 2, meter 0
            // shows 200000 and meter 3 shows 1600 in pennies.
            _lProgMeterMultipers = new long[4];
            _lProgMeterMultipers[0] = 100000;
            _lProgMeterMultipers[1] = 15000;
            _lProgMeterMultipers[2] = 3000;
            _lProgMeterMultipers[3] = 800;
            _bIsTapReels = new bool[6];
        }

        /// <summary>
        /// The dictionary lookup by bundle name throws KeyNotFoundException if the bundle was not
        /// loaded.
        /// </summary>
        public override void InitAssetBundles(Dictionary<string, PhantomAssetBundle> pLoadedBundles, int stageWidth, int stageHeight)
        {
            base.InitAssetBundles(pLoadedBundles, stageWidth, stageHeight);
            _assetMap_HBH = new HeidisBierHausAssetMap(pLoadedBundles["HeidisBierHaus.unity3d"], stageWidth, stageHeight);
        }

        /// <summary>
        /// Replaces the base math model with this game's model, loads it from the asset map and
        /// adds the same payline config twice, once for each reel set.
        /// </summary>
        public override void InitMathModel()
        {
            base.InitMathModel();
            mathModel = new HeidisBierHausMathModel();
            mathModel.SetMathLoader(_assetMap_HBH.mathLoader_HBH);
            mathModel.InitMathVars();
            for (var i = 0; i < 2; i++)
            {
                (mathModel as HydraPhantomMathModel).AddPaylineConfig(_assetMap_HBH.payline);
            }
        }

        /// <summary>
        /// Builds all 32 symbols, links the two pieces of each tall symbol and sets their pays; the
        /// pairs (0,1), (2,3), (14,15), (16,17) and (18,19) each name their partner.
        /// </summary>
        protected override void InitSymbolLists()
        {
            base.InitSymbolLists();
            _rect_Symbol = _assetMap_HBH.coordLoader_HBH.GetRect(8);
            _symbols_Main = new HydraSymbol[32];
            for (var i = 0; i < 32; i++)
            {
                var sym = new HeidisBierHausHydraSymbol(i, _assetMap_HBH.animTileMap_BaseSymbols[i], _rect_Symbol.w, _rect_Symbol.h);

                // In each pair the odd piece is also marked not adjustable, while the even piece
                // keeps the default.
                switch (sym.GetIndex())
                {
                    case 0:
                        sym.AddTallSymbolPiece((ushort)1);
                        break;
                    case 1:
                        sym.SetIsAdjustable(false);
                        sym.AddTallSymbolPiece((ushort)0);
                        break;
                    case 18:
                        sym.AddTallSymbolPiece(19);
                        break;
                    case 19:
                        sym.SetIsAdjustable(false);
                        sym.AddTallSymbolPiece((ushort)18);
                        break;
                    case 14:
                        sym.AddTallSymbolPiece((ushort)15);
                        break;
                    case 15:
                        sym.SetIsAdjustable(false);
                        sym.AddTallSymbolPiece((ushort)14);
                        break;
                    case 16:
                        sym.AddTallSymbolPiece((ushort)17);
                        break;
                    case 17:
                        sym.SetIsAdjustable(false);
                        sym.AddTallSymbolPiece((ushort)16);
                        break;
                    case 2:
                        sym.AddTallSymbolPiece((ushort)3);
                        break;
                    case 3:
                        sym.SetIsAdjustable(false);
                        sym.AddTallSymbolPiece((ushort)2);
                        break;
                    default:
                        break;
                }

                sym.SetSymbolPay(mathModel.GetHydraSymbolPays(i));
                // Symbols 0 and 1 are the wild pair, so every other symbol also takes symbol 0's
                // pay table as its wild-only pay.
                if (sym.GetIndex() > 1)
                {
                    sym.SetWildOnlySymbolPay(mathModel.GetHydraSymbolPays(0));
                }

                _symbols_Main[i] = sym;
            }

            // Gives the wild pair its wild behaviour and gives the three tall Heidi pairs, 14 to
            // 19, their own render behaviour.
            _symbols_Main[0].SetWildBehavior(true, true);
            _symbols_Main[1].SetWildBehavior(true, true);
            _symbols_Main[16].SetRenderBehavior(true, true);
            _symbols_Main[17].SetRenderBehavior(true, true);
            _symbols_Main[18].SetRenderBehavior(true, true);
            _symbols_Main[19].SetRenderBehavior(true, true);
            _symbols_Main[14].SetRenderBehavior(true, true);
            _symbols_Main[15].SetRenderBehavior(true, true);
        }

        /// <summary>
        /// The character animation is built first because the Hans wild and the tap reel both take
        /// it; the Hans wild is bound to reel set 1 and the other two features to the whole
        /// reel-set list, so InitReelSets must have run already.
        /// </summary>
        private void InitFeatures()
        {
            _charAnimation = new HeidisBierHausCharacterAnimation(_assetMap_HBH);
            _hansWild = new HeidisBierHausHansWild(_assetMap_HBH, mathModel as HeidisBierHausMathModel, GetReelSet(1), _charAnimation, _assetMap_HBH.font_HansRemaining);
            _lockedWild = new HeidisBierHausLockedWild(_assetMap_HBH, this.pListReelSets);
            _tapReel = new HeidisBierHausTapReel(_assetMap_HBH, mathModel as HeidisBierHausMathModel, this.pListReelSets, _charAnimation);
        }

        /// <summary>
        /// Creates every sprite the game draws and attaches feature sprites into comp layers, then
        /// builds the follow sprites from reel set 0's symbol positions and the three timers; the
        /// reel sets and the asset map must exist before this runs.
        /// </summary>
        public override void InitPhantomSprites()
        {
            base.InitPhantomSprites();

            InitAllLists();

            InitFeatures();

            _rect_Symbol = _assetMap_HBH.coordLoader_HBH.GetRect(8);

            _hSymbols_HeidiesLandedList = new List<HydraSymbol>();
            _sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_ReelPlate, HeidisBierHausSlotEnums.point_Center, 1f);
            _sprite_ReelFlask = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_ReelFlask, HeidisBierHausSlotEnums.point_Center, 1f);

            _sprite_DummyAttach = PhantomSpriteFactory.CreateTextureSprite(_assetMap_HBH.texture_Sym_RedHeidi_R1, HeidisBierHausSlotEnums.point_Center, 0f);
            _sprite_Anticipation = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Anticipation, HeidisBierHausSlotEnums.point_Center, 0f);
            _fAnticipationDuration = _assetMap_HBH.aeComp_Anticipation.GetAnimationDuration(-1, -1, -1f);
            _particle_Anticipation = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HBH.particle_Anticipation, HeidisBierHausSlotEnums.point_Center, 1f, true);
            // The anticipation particle plays as layer 10 of the anticipation comp, so it moves
            // and fades with that sprite.
            _sprite_Anticipation.GetAEComp().ReplaceLayerWithPhantomSprite(10, _particle_Anticipation);

            _sprite_Anticipation_Mask = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Anticipation_Mask, HeidisBierHausSlotEnums.point_Center, 0f);
            // Features
            _sprite_DummyTimer = new PhantomSprite();
            _sprite_IdleCheckTimer = new PhantomSprite();

            // Symbols
            _sprites_Sym_Shine_AECompData = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Shine_AECompData, HeidisBierHausSlotEnums.point_Center, 1f);
            // Fills the four pooled overlay arrays and the Hans pool to 24, one sprite per slot,
            // each Heidi sprite with its own shine clone.
            for (var i = 0; i < 24; i++)
            {
                _sprites_PurpleHeidies_symbol_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Bonus_Heidi_Purple_Anim, HeidisBierHausSlotEnums.point_Center, 0f);
                _sprites_GreenHeidies_symbol_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Bonus_Heidi_Green_Anim, HeidisBierHausSlotEnums.point_Center, 0f);

                _sprites_GreenHeidies_symbol_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite(16, _sprites_Sym_Shine_AECompData.Clone());
                _sprites_PurpleHeidies_symbol_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite(26, _sprites_Sym_Shine_AECompData.Clone());

                _sprites_GreenHeidies_Landing_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Bonus_Heidi_Green_Hit, HeidisBierHausSlotEnums.point_Center, 0f);
                _sprites_PurpleHeidies_Landing_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Bonus_Heidi_Purple_Hit, HeidisBierHausSlotEnums.point_Center, 0f);

                _sprites_GreenHeidies_Landing_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprites_Sym_Shine_AECompData.Clone());
                _sprites_PurpleHeidies_Landing_OL[i].GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprites_Sym_Shine_AECompData.Clone());

                _sprites_Hans_symbol_OL[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Hans, HeidisBierHausSlotEnums.point_Center, 0f);
            }

            _sprites_RedHeidies_symbol_OL = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Bonus_Heidi_Red_Anim, HeidisBierHausSlotEnums.point_Center, 0f);
            _sprites_RedHeidies_symbol_OL.GetAEComp().ReplaceLayerWithPhantomSprite(36, _sprites_Sym_Shine_AECompData.Clone());
            _sprites_RedHeidies_Landing_OL = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_Sym_Bonus_Heidi_Red_Hit, HeidisBierHausSlotEnums.point_Center, 0f);
            _sprites_RedHeidies_Landing_OL.GetAEComp().ReplaceLayerWithPhantomSprite(2, _sprites_Sym_Shine_AECompData.Clone());


            // FreeSpin Transitions
            _sprite_FS_IntroScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_FreeSpin_Intro, HeidisBierHausSlotEnums.point_Center, 0f);
            // The free-spin count text sits in layer 3 of the intro comp; FreeSpinConditionsMet
            // writes the count into it.
            _sprite_FS_IntroScreenText = PhantomSpriteFactory.CreateFontSprite(_assetMap_HBH.font_FSIntro, HeidisBierHausSlotEnums.point_Zero, 0f);
            _sprite_FS_IntroScreenText.SetScale(1f);
            _sprite_FS_IntroScreen.GetAEComp().ReplaceLayerWithPhantomSprite(3, _sprite_FS_IntroScreenText);
            // Layer 1 enabled and layer 2 disabled is the first-trigger look; InitRetrigger swaps
            // them for a retrigger and FreeGameClear swaps them back.
            _sprite_FS_IntroScreen.GetAEComp().SetLayerDisabled(1, false);
            _sprite_FS_IntroScreen.GetAEComp().SetLayerDisabled(2, true);
            _sprite_FS_OutroScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_FreeSpin_Outro, HeidisBierHausSlotEnums.point_Center, 0f);

            // Particles
            _particle_FSOutro = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HBH.particle_FSOutro, HeidisBierHausSlotEnums.point_Center, 1f, true);
            _particle_BaseAmbient = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HBH.particle_Ambient, HeidisBierHausSlotEnums.point_Center, 0f, true);
            // The outro particle plays as layer 4 of the outro comp; InitTransOutBonus later kills
            // its particles.
            _sprite_FS_OutroScreen.GetAEComp().ReplaceLayerWithPhantomSprite(4, _particle_FSOutro);
            _sprite_FS_OutroScreen.GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);

            // Wheel Transition

            _sprite_WheelTransIn = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_WheelTransIn.Clone(), HeidisBierHausSlotEnums.point_Center, 1f);
            _sprite_WheelTransIn_BKG = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_WheelTransInBKG.Clone(), HeidisBierHausSlotEnums.point_Center, 1f);
            _sprite_WheelPointer = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_WheelPointer_Intro.Clone(), HeidisBierHausSlotEnums.point_Center, 0f);
            _sprite_WheelAward = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_WheelAward.Clone(), HeidisBierHausSlotEnums.point_Center, 0f);
            _sprite_WheelCelParticle = PhantomSpriteFactory.CreateParticleSprite(assetMap_HydraBase.pParticle_CoinSpray, HeidisBierHausSlotEnums.point_Center, 0f, true);

            _sprite_Jackpot_Font = new PhantomSprite[4];
            _sprite_JP_Meters = new PhantomSprite[4];
            _sprite_JPMeters_Particle = new PhantomSprite[4];
            // Builds the four jackpot meters, each showing its own right-aligned font sprite in
            // comp layer 1; UpdateGameLogoAndInfoBanners rewrites the text each frame.
            for (var i = 0; i < _sprite_Jackpot_Font.Length; i++)
            {
                _sprite_Jackpot_Font[i] = PhantomSpriteFactory.CreateFontSprite(_assetMap_HBH.pFont_JackpotText[i], HeidisBierHausSlotEnums.point_Zero, 1f);
                _sprite_Jackpot_Font[i].SetScale(0.3f);
                _sprite_Jackpot_Font[i].SetRightAligned();
                _sprite_JPMeters_Particle[i] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_HBH.particle_FSOutro, HeidisBierHausSlotEnums.point_Center, 1f, true);
                _sprite_JP_Meters[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_HBH.aeComp_JackpotMeter[i], HeidisBierHausSlotEnums.point_Center, 1f);

                _sprite_JP_Meters[i].GetAEComp().ReplaceLayerWithPhantomSprite(1, _sprite_Jackpot_Font[i]);
                _sprite_JP_Meters[i].GetAEComp().SetAttachedLayersToAnimateSimultaneously(true);
            }

            // Sized and clear white box used only as the template for the follow sprites, so they
            // move symbols without being seen.
            var whitebox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox, default(PhantomPoint), 0f);
            whitebox.SetDesiredDimensions(0.0868055555555556f, 0.065104166666666663f);

            // For each reel of set 0 and each visible row 1 to 6, places a follow sprite at the
            // symbol's mid position and records that position as its rest point.
            _symPositions = new PhantomPoint[6][];
            for (var i = 0; i < 6; i++)
            {
                var reel =
                    pListReelSets.At(0).GetReel(i) as HeidisBierHausSlotReel;
                this._followSprites[i] = new PhantomSprite[7];
                _symPositions[i] = new PhantomPoint[7];
                for (int j = 1; j <= 6; ++j)
                {
                    var sym =
                        reel.GetReelSymbol(j) as HeidisBierHausHydraSymbol;

                    this._followSprites[i][j] = whitebox.Clone();
                    this._followSprites[i][j].SetMidPosition(sym.GetMidPosition());
                    _symPositions[i][j] = sym.GetMidPosition();
                    this._followSprites[i][j].SetFadeLevel(0.0f);
                }
            }

            // All three timers are updated in UpdateGameOverlayLayer, so their callbacks run from
            // that layer's update.
            this._moveReelSetTimer =
                new HydraTimer(OnMoveComplete);
            _tapReelTimer = new HydraTimer(TapEndSounds);
            _WheelHydra = new HydraTimer(DisableWheelWedges);
        }

        /// <summary>
        /// Sets the cheat-button index array and the tap durations, indexed by the number of
        /// auto-tap reels minus one; with three tap reels HandleSpinStarted uses 19538.
        /// </summary>
        private void InitAllLists()
        {
            _bCheatText = new int[6];

            _fTapDurations = new float[6];
            _fTapDurations[0] = 9508;
            _fTapDurations[1] = 15539;
            _fTapDurations[2] = 19538;
            _fTapDurations[3] = 23435;
            _fTapDurations[4] = 27550;
            _fTapDurations[5] = 31500;
        }

        /// <summary>
        /// Both reel sets read the same 50-line text asset, each into its own config object.
        /// </summary>
        protected override void InitPaylineConfigData()
        {
            base.InitPaylineConfigData();

            _pPaylineConfigDataArray = new[] { new PaylineConfigData(_assetMap_HBH.GetTextAssetData("PayConfigHeidisBierHaus50Lines")), new PaylineConfigData(_assetMap_HBH.GetTextAssetData("PayConfigHeidisBierHaus50Lines")) };
        }

        /// <summary>
        /// Reel sets are appended in ID order, so the list index equals the reel-set ID only
        /// because set 0 is created before set 1; set 0 then becomes active and visible, and its
        /// clip rect becomes the wheel's reel frame.
        /// </summary>
        protected override void InitReelSets()
        {
            base.InitReelSets();

            this.InitReelSet(0, m_iBetPerLine, _symbols_Main, _pPaylineConfigDataArray[0].GetPaylineShapes(), _pPaylineConfigDataArray[0].GetPaylineColors(), (mathModel as HeidisBierHausMathModel).GetReelProbsForSet(0));
            this.InitReelSet(1, m_iBetPerLine, _symbols_Main, _pPaylineConfigDataArray[1].GetPaylineShapes(), _pPaylineConfigDataArray[1].GetPaylineColors(), (mathModel as HeidisBierHausMathModel).GetReelProbsForSet(1));

            this.SetReelSetState(this.pListReelSets.At(0), true);

            _pRect_ReelFrame = pListReelSets.At(0).GetClipRect();
        }

        /// <summary>
        /// Builds one reel set of six reels with its landing, bounce, multiplier and beer-layer
        /// callbacks, starts it inactive and appends it to pListReelSets.
        /// </summary>
        protected override void InitReelSet(int reelSetID, long betPerLine, HydraSymbol[] symbols, int[][] paylines, PhantomColor[] paylineColors, int[][] reelProbs)
        {
            var set = new HeidisBierHausReelSet();

            set.AttachHandleReelLandedEventDelegate(HandleReelLandedEvent);
            set.AttachOnBounceFinishedDelegate(OnBounceFinished);

            set.AttachGetMultiplierForPayoutDelegate(GetMultiplierForPayout);
            set.AttachRenderAfterFirstSymbolsLayerDelegate(RenderBeerFillingLayers);

            set.AttachPaylineShapes(paylines);
            set.AttachPaylineColors(paylineColors);
            set.SetReelSetID(reelSetID);
            set.SetBetPerLine(betPerLine);
            set.SetPaylinesBetCount(m_iPaylinesBetCount);

            set.SetUseConstantPaylineCycleRate(false);

            for (var j = 0; j < 6; ++j)
            {
                var rect = GetRectForReel(j);

                // Each reel gets its own rect from GetRectForReel and its own probability strip
                // from reelProbs[j], starting at the base spin speed.
                var reel = new HeidisBierHausSlotReel(j, symbols, reelProbs[j], 6, rect, true);
                reel.SetStandardReelSpinSpeed(_fBaseReelspinSpeed);

                reel.SetBounceHeight(0.041666668f, 0.017361112f, 0.0069444445f);
                set.Add(reel);
            }

            set.AttachPaylineRenderer(GetPaylineRendererHeidisBierHaus());

            // Turns the set off, but the next line turns line-info broadcasting back on, so both
            // sets broadcast line info after init even while inactive.
            this.SetReelSetState(set, false);

            set.SetDoBroadcastLineInfo(true);

            set.Init();
            pListReelSets.Add(set);
        }

        /// <summary>
        /// Builds the game's own payline renderer on the base paybox drawable and gives it the
        /// custom payline comp and texture.
        /// </summary>
        private HydraPaylineRenderer GetPaylineRendererHeidisBierHaus()
        {
            HydraPaylineRenderer newPayline = new HeidisBierHausPaylineRenderer(null, assetMap_HydraBase.payboxDrawable);

            (newPayline as HeidisBierHausPaylineRenderer).SetPayboxAssets(_assetMap_HBH.aeComp_CustomPayline, _assetMap_HBH.texture_Payline);

            return newPayline;
        }

        /// <summary>
        /// Starts from the base answer and refuses a skill stop while a tap is active or a Hans
        /// wild is in play.
        /// </summary>
        public override bool OkayToDoSkillStop()
        {
            var parent = base.OkayToDoSkillStop();

            if (parent == true)
            {
                if (_tapReel.bIsTapActive == true)
                {
                    parent = false;
                }

                if (_hansWild.isHansWild() == true)
                {
                    parent = false;
                }
            }

            return parent;
        }
        
        /// <summary>
        /// After the base pays the lines, the celebration is told that skill stop is no longer
        /// allowed.
        /// </summary>
        protected override void DoPaylinePayouts()
        {
            base.DoPaylinePayouts();
            (pSlotCelebrationManager as HeidisBierHausCelebration).bCanSkillStop = false;
        }

        #endregion

        #region "Events"

        /// <summary>
        /// Works out the first reel's spin time, starting from 500, and lets any feature lengthen
        /// it but never shorten it.
        /// </summary>
        public override void HandleSpinStarted(SlotEvent e)
        {
            base.HandleSpinStarted(e);
            this._bRenderPayline = true;
            HeidisBierHausSlotEnums.bIsSkillStop = false;
            _bIsBeerFilled = false;
            _flastClickTime = PhantomUtil.PhantomGetTimeMS();

            {
                float flTotalTimeNeeded = this._fDefaultSpinValue;
                // In free spins a Hans wild and then either a reward tap or an auto tap can each
                // raise the time to the length their animation needs.
                if (IsDoingFreeSpin() == true)
                {
                    if (this._hansWild.CheckHansWild(this._lockedWild.bLockingWildPosArray) == true)
                    {
                        var flHansDuration = this._hansWild.HansSpinDuration();
                        if (flTotalTimeNeeded < flHansDuration)
                        {
                            flTotalTimeNeeded = flHansDuration;
                        }
                    }

                    if (_tapReel.isRewardTapReel() == true)
                    {
                        if (_tapReel.GetRewardTapReels() == true)
                        {
                            var flReelRewardTapDelay = _tapReel.GetRewardReelDelay(flTotalTimeNeeded);
                            if (flTotalTimeNeeded < flReelRewardTapDelay)
                            {
                                flTotalTimeNeeded = flReelRewardTapDelay;
                            }
                        }
                    }
                    else if (_tapReel.GetAutoTapReels(IsDoingFreeSpin()) == true)
                    {
                        var flAutoTapDelay = _tapReel.GetAutoReelDelay(flTotalTimeNeeded, IsDoingFreeSpin());
                        if (flTotalTimeNeeded < flAutoTapDelay)
                        {
                            flTotalTimeNeeded = flAutoTapDelay;
                        }
                    }
                }
                else
                {
                    // Base game: tap flags are cleared first so reels flagged on an earlier spin
                    // do not keep their flag.
                    for (var iReelA = 0; iReelA < 6; iReelA++)
                    {
                        this._bIsTapReels[iReelA] = false;
                    }

                    if (this._tapReel.GetAutoTapReels(IsDoingFreeSpin()))
                    {
                        // Starts at -1, so it ends as the number of tap reels minus one; with two
                        // tap reels it is 1.
                        var iCount = -1;
                        for (var iReelA = 0; iReelA < this._tapReel.bAutoTapReels.Length; iReelA++)
                        {
                            this._bIsTapReels[iReelA] = this._tapReel.bAutoTapReels[iReelA];
                            if (this._bIsTapReels[iReelA] == true)
                            {
                                iCount++;
                            }
                        }

                        var flfadetime = REELSET_MOVE_OUT_TIME;
                        _assetMap_HBH.sample_BaseGameAmbience.SetFadeOut(flfadetime);

                        // Plays the tap loop for that count, fades out the base ambience over 500
                        // and starts the tap timer; with two tap reels the timer runs 15539.
                        _assetMap_HBH.samples_TapLoop[iCount].Play();

                        var anticipationtiming = 2600f + 500f;

                        var flAutoTapDelay = _tapReel.GetAutoReelDelay(flTotalTimeNeeded, IsDoingFreeSpin());

                        _tapReelTimer.StartTimer(_fTapDurations[iCount], false);
                        // The first reel spins for the tap duration less 3100 when that is longer;
                        // for two tap reels 15539 - 3100 = 12439, which replaces 500.
                        flAutoTapDelay = _fTapDurations[iCount] - anticipationtiming;
                        if (flTotalTimeNeeded < flAutoTapDelay)
                        {
                            flTotalTimeNeeded = flAutoTapDelay;
                        }
                    }
                    else if (_bIslastclicked == false)
                    {
                        // When the ambience has faded for idleness, this arms it again and fades
                        // it back in over the first reel spin duration.
                        _bIslastclicked = true;
                        _sprite_IdleCheckTimer.QueueFadeInSound(PhantomUtil.PhantomGetTimeMS(), fFirstReelSpinDuration, _assetMap_HBH.sample_BaseGameAmbience, true, 100);
                    }
                }


                // An idle Heidi animation plays only when no feature changed the spin time.
                if (flTotalTimeNeeded == this._fDefaultSpinValue)
                {
                    this._charAnimation.SetRandomHeidisIdleAnimation();
                }
                SetFirstReelSpinDuration(flTotalTimeNeeded);
            }
        }

        /// <summary>
        /// Chooses the free-spin pair of positions in free spins or when asked for it, otherwise
        /// the base pair.
        /// </summary>
        private SlotSymbolPosition[] GetAppropriateRedHeidiPosition(bool isfreeSpin = false)
        {
            if (IsDoingFreeSpin() == true || isfreeSpin == true)
            {
                return _positions_Free_RedHeidiPositions;
            }
            return _positions_Base_RedHeidiPositions;
        }

        

        /// <summary>
        /// Landing overlays and anticipation start once the reel's bounce has finished.
        /// </summary>
        public override void OnBounceFinished(int iReelSetID, int iReelID)
        {
            base.OnBounceFinished(iReelSetID, iReelID);
            PlayLandingAnimation(iReelSetID, iReelID);
        }

        /// <summary>
        /// Plays the stop sound, then stops the next reel 180 after this one lands, which makes the
        /// reels stop one after another from reel 0 to reel 5.
        /// </summary>
        public override void HandleReelLandedEvent(int reelSetID, int reelID)
        {
            base.HandleReelLandedEvent(reelSetID, reelID);
            PlayReelStopSound(reelSetID, reelID);
            if (reelID <= this.reel_Four)
            {
                this.pListReelSets[reelSetID].GetReel(reelID + 1).Stop(180f);
            }
        }
        #endregion

        /// <summary>
        /// Turns activity, visibility and line-info broadcasting of one reel set on or off
        /// together.
        /// </summary>
        private void SetReelSetState(HydraReelSet pSet, bool state)
        {
            pSet.SetIsActive(state);
            pSet.SetIsVisible(state);
            pSet.SetDoBroadcastLineInfo(state);
        }

        /// <summary>
        /// Reel set 1 serves free spins and set 0 serves the base game.
        /// </summary>
        public int GetAppropriateReelSetID()
        {
            if (IsDoingFreeSpin() == true)
            {
                return 1;
            }
            return 0;
        }

        public HydraReelSet GetAppropriateReelSet()
        {
            return this.pListReelSets[GetAppropriateReelSetID()];
        }

     
        

        /// <summary>
        /// Reels 0 to 5 map to coordinate rects 2 to 7; any other ID gets a unit rect at the
        /// origin.
        /// </summary>
        private PhantomRect GetRectForReel(int iReelID)
        {
            switch (iReelID)
            {
                case 0:
                    return this._assetMap_HBH.coordLoader_HBH.GetNewRect(2);
                case 1:
                    return this._assetMap_HBH.coordLoader_HBH.GetNewRect(3);
                case 2:
                    return this._assetMap_HBH.coordLoader_HBH.GetNewRect(4);
                case 3:
                    return this._assetMap_HBH.coordLoader_HBH.GetNewRect(5);
                case 4:
                    return this._assetMap_HBH.coordLoader_HBH.GetNewRect(6);
                case 5:
                    return this._assetMap_HBH.coordLoader_HBH.GetNewRect(7);
                default:
                    return new PhantomRect(0, 0, 1, 1);
            }
        }


        #region "Render Methods"

        /// <summary>
        /// Builds a specific-symbols winning line listing one position per visible Heidi (symbols
        /// 14 to 19) and stores it in the bonus info; the line is added to the reel set only when
        /// the bonus shows payline info.
        /// </summary>
        private void SetWinningLinesForBonus(BonusInformation pBonusInfo, int iSetIDToQuery)
        {
            var pSymarraylist = new PhantomArrayList<HydraSymbol>();
            HydraSymbol symbol = null;
            var iCheckSetID = iSetIDToQuery;

            WinningLineInfo line = new WinningLineInfo();
            line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;

            for (int iReelA = 0; iReelA < this.pListReelSets[iCheckSetID].GetNumberOfReels(); iReelA++)
            {
                for (int iRowA = 1; iRowA < this.pListReelSets[iCheckSetID].GetNumberOfVisibleRowsForReel(iReelA) + 1; iRowA++)
                {
                    symbol = this.pListReelSets[iCheckSetID].GetHydraSymbolImage(iReelA, iRowA);
                    if (IsItHeidiSymbol(symbol.GetIndex()) == true)
                    {
                        // A top piece (14, 16 or 18) is recorded and the next row, which holds its
                        // bottom piece, is skipped; a bottom piece counts only in row 1, where its
                        // top piece lies above the window. For 18 in row 3 and 19 in row 4, only
                        // row 3 is recorded.
                        if (IsItTopHeidiSymbol(symbol.GetIndex()) == true)
                        {
                            line.AddSymbolOfInterest(iReelA, iRowA);
                            line.SetWinningHydraSymbol(symbol);
                            pSymarraylist.Add(symbol);
                            iRowA++;
                        }
                        else if (iRowA == 1)
                        {
                            line.AddSymbolOfInterest(iReelA, iRowA);
                            line.SetWinningHydraSymbol(symbol);
                            pSymarraylist.Add(symbol);
                        }
                    }
                }
            }

            // The count is one per recorded Heidi, not one per piece.
            line.winningSymbolCount = pSymarraylist.Size();

            line.SetSymbolsInPayline(pSymarraylist);

            line.payboxColor = new PhantomColor(0.992156862745098f, 0.549019607843137f, 0.0f, 1f);
            if (pBonusInfo.bNeedsToShowPaylineInfo == true)
            {
                this.pListReelSets[iCheckSetID].AddWinningLine((line));
            }

            pBonusInfo.line = line;
        }

        /// <summary>
        /// While a reel set is moving, its visible symbols and the flask are drawn here over the
        /// normal layers; the base payline layer is drawn only while paylines are enabled.
        /// </summary>
        public override void RenderPaylineLayer()
        {
            if (_bRenderDummySymbols == true)
            {
                var pSet = pListReelSets[_iMovingReelSet];
                for (var i = 0; i < 6; i++)
                {
                    for (int j = 1; j <= 6; ++j)
                    {
                        var pSym = pSet.GetReel(i).GetReelSymbol(j) as HydraSymbol;
                        pSym.Draw(pSym.GetRenderTransform());
                    }
                }

                _sprite_ReelFlask.Draw();
            }

            if (this._bRenderPayline == true)
            {
                base.RenderPaylineLayer();
            }
        }

        /// <summary>
        /// True for symbols 14 to 19, the three two-piece Heidi symbols.
        /// </summary>
        private bool IsItHeidiSymbol(int index)
        {
            if (index >= 14 && index <= 19)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// True only for the top piece of each Heidi pair.
        /// </summary>
        private bool IsItTopHeidiSymbol(int index)
        {
            if (index == 16 || index == 14 || index == 18)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// Restores full fade on any symbol stored at a red Heidi position for the current mode
        /// before the next spin.
        /// </summary>
        public override void PreSpinCleanUp()
        {
            base.PreSpinCleanUp();

            if (GetAppropriateRedHeidiPosition()[0] != null)
            {
                var pSymbol = GetAppropriateReelSet().GetHydraSymbolImage(GetAppropriateRedHeidiPosition()[0].reel, GetAppropriateRedHeidiPosition()[0].row);
                pSymbol.pSprite_Controller.SetFadeLevel(1f);
            }

            if (GetAppropriateRedHeidiPosition()[1] != null)
            {
                var pSymbol = GetAppropriateReelSet().GetHydraSymbolImage(GetAppropriateRedHeidiPosition()[1].reel, GetAppropriateRedHeidiPosition()[1].row);
                pSymbol.pSprite_Controller.SetFadeLevel(1f);
            }
        }

        /// <summary>
        /// Runs after the reels stop: switches the tap reel to the overlay layer, applies the Hans
        /// and locked wilds in free spins, stops the anticipation effect, sets up next spin's tap
        /// reels, restarts the idle clock and resets the cheat buttons.
        /// </summary>
        protected override void PostSpinCleanup()
        {
            base.PostSpinCleanup();
            _bIsBeerFilled = true;
            var loctimenow = PhantomUtil.PhantomGetTimeMS();
            if (IsDoingFreeSpin() == true)
            {
                _hansWild.ApplyHansWild();

                _lockedWild.SetLockedWild();
            }

            _assetMap_HBH.sample_Anticipation.Stop();
            _sprite_Anticipation.StopAnimation();
            _sprite_Anticipation.ClearActionsQueue();
            _sprite_Anticipation.SetFadeLevel(0f);

            _sprite_Anticipation_Mask.StopAnimation();
            _sprite_Anticipation_Mask.ClearActionsQueue();
            _sprite_Anticipation_Mask.SetFadeLevel(0f);

            _charAnimation.HeidiIdleAnimation();

            // Tap reels for the next spin are chosen here, after the stop, and HandleSpinStarted
            // reads them at the next spin start.
            _tapReel.SetTapReel(IsDoingFreeSpin());
            _tapReel.bIsTapActive = false;
            _flastClickTime = loctimenow;
            ResetCheatButtons();
        }

        /// <summary>
        /// On entry to free spins it adds any pending wheel extra spins, resets the tap reel for
        /// free play and switches set 1 to the free-spin speed.
        /// </summary>
        public override void CalibrateFreeSpins()
        {
            base.CalibrateFreeSpins();
            ApplyExtraSpinCount();
            _tapReel.MainSpinClear();
            _tapReel.InitializeTapReelReward();
            SetReelSpinSpeed(1);
        }

        /// <summary>
        /// Swaps to reel set 1 and starts the ambient particle effect.
        /// </summary>
        private void InternalCalibrateFreeSpins()
        {
            SetReelSetState(this.pListReelSets.At(0), false);
            SetReelSetState(this.pListReelSets.At(1), true);
            _particle_BaseAmbient.SetFadeLevel(1f);
            _particle_BaseAmbient.StartAnimation();
        }

        /// <summary>
        /// Swaps back to reel set 0 at base speed and stops and clears the ambient particles.
        /// </summary>
        private void InternalCalibrateNormalSpins()
        {
            SetReelSetState(this.pListReelSets.At(0), true);
            SetReelSetState(this.pListReelSets.At(1), false);

            SetReelSpinSpeed(0);

            _particle_BaseAmbient.SetFadeLevel(0f);
            _particle_BaseAmbient.KillParticles();
            _particle_BaseAmbient.StopAnimation();
        }

        /// <summary>
        /// Per-spin reset: clears the retrigger flag, tap state, free-spin state and symbol
        /// overlays, and zeroes the landed count; with insta spins all HydraTime timers are
        /// destroyed as well.
        /// </summary>
        protected override void ResetSpinBasedVariables()
        {
            base.ResetSpinBasedVariables();

            _bRetriggerInit = false;
            _tapReel.MainSpinClear();
            ResetFreeSpinBasedVariables();
            ClearSymbolAnimation();
            _iTotalHeidisLanded = 0;
            if (bInstaSpinsEnabled == true)
            {
                HydraTime.DestroyTimers();
            }
        }

        protected override void EndPaylineCycling()
        {
            base.EndPaylineCycling();
            ClearSymbolAnimation();
        }
        
        #endregion

        #region "Bonuses"

     

        /// <summary>
        /// FreeSpinConditionsMet is called before _bHIEDIS_RED is read because it sets that flag
        /// and the free-spin count. The base game queues intro, then the wheel stages when a red
        /// Heidi showed, then free games; free spins queue a retrigger and then the same wheel
        /// stages.
        /// </summary>
        protected override void AddPrePayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPrePayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpin() == true)
            {
                if (FreeSpinConditionsMet() == true)
                {
                    _bRetriggerInit = true;
                    _assetMap_HBH.sample_WheelBell.Play();
                    AddRetriggerToQueue(theQueue);
                    if (_bHIEDIS_RED == true)
                    {
                        AddWheelSpinTransIn(theQueue);
                        AddWheelSpinBonus(theQueue);
                        AddWheelSpinTransOut(theQueue);
                    }
                }
            }
            else
            {
                if (FreeSpinConditionsMet() == true)
                {
                    _assetMap_HBH.sample_WheelBell.Play();

                    AddTransIn(theQueue);
                    if (_bHIEDIS_RED == true)
                    {
                        AddWheelSpinTransIn(theQueue);
                        AddWheelSpinBonus(theQueue);
                        AddWheelSpinTransOut(theQueue);
                    }

                    AddFreeGamesToQueue(theQueue);
                }
            }
        }

        

        /// <summary>
        /// Queues the outro only on the last free spin when that spin did not retrigger.
        /// </summary>
        protected override void AddPostPayBonusRoundsToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            base.AddPostPayBonusRoundsToQueue(theQueue);
            if (IsDoingFreeSpin() == true && m_iNumberOfFreeSpins == 0 && _bRetriggerInit == false)
            {
                AddTransOutToQueue(theQueue);
            }
        }
      

        /// <summary>
        /// Starts the stage for the current bonus ID; 103, the free games, has no case and is left
        /// to the base class.
        /// </summary>
        public override void InitBonus()
        {
            base.InitBonus();

            switch (GetCurrentBonusID())
            {
                case 102:
                    InitTransInBonus();
                    break;
                case 106:
                    InitRetrigger();
                    break;
                case 108:
                    InitWheelTransInBonus();
                    break;
                case 107:
                    InitWheelBonus();
                    break;
                case 109:
                    InitWheelTransOutBonus();
                    break;
                case 104:
                    InitBonusGuarantee();
                    break;
                case 105:
                    InitTransOutBonus();
                    break;
            }
        }

        /// <summary>
        /// Game layers are drawn under the base bonus drawing.
        /// </summary>
        public override void RenderBonusRound()
        {
            RenderGameLayers();

            base.RenderBonusRound();
        }

        /// <summary>
        /// The dummy timer and the wheel are updated on every bonus frame whatever the stage, then
        /// the stage's own update runs, then the game layers.
        /// </summary>
        public override void UpdateBonus()
        {
            base.UpdateBonus();
            _sprite_DummyTimer.Update();
            _HBH_Wheel_Bonus.Update();
            _HBH_Wheel_Bonus.UpdateWheelBonus();
            switch (GetCurrentBonusID())
            {
                case 102:
                    UpdateTransInBonus();
                    break;
                case 106:
                    UpdateRetrigger();
                    break;
                case 108:
                    UpdateWheelTransInBonus();
                    break;
                case 107:
                    UpdateWheelBonus();
                    break;
                case 109:
                    UpdateWheelTransOutBonus();
                    break;
                case 104:
                    UpdateBonusGuarantee();
                    break;
                case 105:
                    UpdateTransOutBonus();
                    break;
            }

            this.UpdateGameLayers();
        }

        /// <summary>
        /// Queues the free-spin intro stage, 102, with no payline info and no payout task queue.
        /// </summary>
        private void AddTransIn(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = true;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 102;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = false;
            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Plays the trigger overlays and schedules the intro from the moment the red Heidi
        /// animation has played plus 700, with one of six intro sounds chosen at random.
        /// </summary>
        private void InitTransInBonus()
        {
            var iStampNow = PhantomUtil.PhantomGetTimeMS();
            this._bRenderPayline = false;
            PlayFSTriggerAnimation();
            const float flPaydisplayhide = 700f;
            const float flBefDelay = 1500f;

            const float flFSTrig = 2000f;

            iStampNow += _assetMap_HBH.aeComp_Sym_Bonus_Heidi_Red_Anim.GetAnimationDuration() + flPaydisplayhide;
            _assetMap_HBH.sample_BaseGameAmbience.Stop();
            _sprite_FS_IntroScreen.QueueFade(iStampNow, 0.0f, 1f, 0f);
            _sprite_FS_IntroScreenText.QueueFade(iStampNow, 0.0f, 1f, 0f);
            _sprite_FS_IntroScreen.QueueStartAnimation(iStampNow);
            var randomIntro = UnityEngine.Random.Range(0, 6);
            _sprite_FS_IntroScreen.QueuePlaySound(iStampNow, _assetMap_HBH.samples_FreeIntro[randomIntro]);

            // Without a red Heidi the intro fades out 2000 later as the beer-pour outro starts,
            // with 1500 more when the random intro was index 1; with a red Heidi only the 2000 is
            // added because the wheel comes next.
            if (_bHIEDIS_RED == false)
            {
                _sprite_FS_IntroScreen.QueuePlaySound(iStampNow, _assetMap_HBH.sample_FreeIntroLoop);
                iStampNow += flFSTrig;
                _sprite_FS_IntroScreen.QueueFade(iStampNow, 1f, 0.0f, 0f);
                _sprite_FS_IntroScreenText.QueueFade(iStampNow, 1f, 0.0f, 0f);
                _sprite_FS_OutroScreen.StopAnimation();
                _sprite_FS_OutroScreen.QueueFade(iStampNow, 0.0f, 1f, 0f);

                _sprite_FS_OutroScreen.QueueStartAnimation(iStampNow);

                _sprite_FS_OutroScreen.QueuePlaySound(iStampNow,_assetMap_HBH.sample_Beer_Pour_Transition);
                if (randomIntro == 1)
                {
                    iStampNow += flBefDelay;
                }
            }
            else
            {
                iStampNow += flFSTrig;
            }

            // The stage's end time: the dummy action starts at the computed stamp with length
            // 1500.
            this._sprite_DummyTimer.QueueDummyAction(iStampNow, flBefDelay);
        }

        /// <summary>
        /// At the end of the intro, a red-Heidi trigger only hides the intro because the wheel
        /// follows; otherwise free-spin music starts, the outro fades and play moves to reel set 1.
        /// </summary>
        private void UpdateTransInBonus()
        {
            float iNowStamp = PhantomUtil.PhantomGetTimeMS();
            if (this._sprite_DummyTimer.ActionsComplete() == true)
            {
                _tapReel.MainSpinClear();
                ClearSymbolAnimation();
                if (_bHIEDIS_RED == true)
                {
                    _sprite_FS_IntroScreen.SetFadeLevel(0f);
                    _sprite_FS_IntroScreenText.SetFadeLevel(0f);
                }
                else
                {
                    pSlotCelebrationManager.StartFreeSpinMusic();
                    _sprite_FS_OutroScreen.QueueFade(iNowStamp, 1f, 0f, REELSET_MOVE_OUT_TIME);
                    InternalCalibrateFreeSpins();
                }

                _lockedWild.DisplayLockedWildPosition(false);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Replays the trigger animation over each landed Heidi piece in landing order. Slots
        /// advance even for skipped pieces (unset position or a tap reel), so slot n in a pool is
        /// the n-th piece of that colour; fewer than 24 pieces per colour keeps the index in range.
        /// </summary>
        private void PlayFSTriggerAnimation()
        {
            var indexRedHeidies = 0;
            var indexPurpleHeidies = 0;
            float flTimeNow = PhantomUtil.PhantomGetTimeMS();
            _spriteList_OLSymbols.Clear();
            _spriteList_OLLandingSymbols.Clear();
            _iGreenHeidiesIndexer = 0;
            _iRedHeidiesIndexer = 0;
            _iPinkHeidiesIndexer = 0;

            for (indexRedHeidies = 0; indexRedHeidies < _hSymbols_HeidiesLandedList.Count; indexRedHeidies++)
            {
                indexPurpleHeidies = _hSymbols_HeidiesLandedList[indexRedHeidies].GetIndex();
                switch (indexPurpleHeidies)
                {
                    case 16:
                    case 17:
                        if (_hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.reel != -1 && _hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.row != -1 && !_bIsTapReels[_hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.reel])
                        {
                            _sprites_GreenHeidies_symbol_OL[_iGreenHeidiesIndexer].SetMidPosition(GetMidPointForTallSymbolAnim(_hSymbols_HeidiesLandedList[indexRedHeidies]));
                            _sprites_GreenHeidies_symbol_OL[_iGreenHeidiesIndexer].QueueFade(flTimeNow, 0f, 1f, 0f);
                            _sprites_GreenHeidies_symbol_OL[_iGreenHeidiesIndexer].QueueStartAnimation(flTimeNow);

                            _spriteList_OLSymbols.Add(_sprites_GreenHeidies_symbol_OL[_iGreenHeidiesIndexer]);
                        }

                        _iGreenHeidiesIndexer++;
                        break;
                    case 14:
                    case 15:
                        if (_hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.reel != -1 && _hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.row != -1 && !_bIsTapReels[_hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.reel])
                        {
                            _sprites_RedHeidies_symbol_OL.SetMidPosition(GetMidPointForTallSymbolAnim(_hSymbols_HeidiesLandedList[indexRedHeidies]));
                            _sprites_RedHeidies_symbol_OL.QueueFade(flTimeNow, 0f, 1f, 0f);
                            _sprites_RedHeidies_symbol_OL.QueueStartAnimation(flTimeNow);

                            _spriteList_OLSymbols.Add(_sprites_RedHeidies_symbol_OL);
                        }

                        _iRedHeidiesIndexer++;
                        break;
                    case 18:
                    case 19:
                        if (_hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.reel != -1 && _hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.row != -1 && !_bIsTapReels[_hSymbols_HeidiesLandedList[indexRedHeidies].SymbolPosition.reel])
                        {
                            _sprites_PurpleHeidies_symbol_OL[_iPinkHeidiesIndexer].SetMidPosition(GetMidPointForTallSymbolAnim(_hSymbols_HeidiesLandedList[indexRedHeidies]));
                            _sprites_PurpleHeidies_symbol_OL[_iPinkHeidiesIndexer].QueueFade(flTimeNow, 0f, 1f, 0f);
                            _sprites_PurpleHeidies_symbol_OL[_iPinkHeidiesIndexer].QueueStartAnimation(flTimeNow);

                            _spriteList_OLSymbols.Add(_sprites_PurpleHeidies_symbol_OL[_iPinkHeidiesIndexer]);
                        }

                        _iPinkHeidiesIndexer++;
                        break;
                    default:
                        break;
                }
            }
        }

        // WHEEL Transitions

        private void AddWheelSpinTransIn(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = true;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 108;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = false;

            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Hides overlays and paylines, starts the wheel transition and its background, starts the
        /// pointer 500 later, and moves the current mode's reel set out.
        /// </summary>
        private void InitWheelTransInBonus()
        {
            int i = 0;

            this._bShowOverlaySymbols = true;
            this._bRenderPayline = false;

            float TransitionTime = PhantomUtil.PhantomGetTimeMS();

            _sprite_WheelTransIn.SetFadeLevel(1.0f);
            _sprite_WheelTransIn.QueueStartAnimation(TransitionTime);

            _sprite_WheelTransIn_BKG.SetFadeLevel(1.0f);
            _sprite_WheelTransIn_BKG.QueueStartAnimation(TransitionTime);

            _sprite_WheelPointer.SetFadeLevel(1.0f);
            _sprite_WheelPointer.QueueStartAnimation(TransitionTime + REELSET_MOVE_OUT_TIME);
            _tapReel.FreeSpinClear();

            // Follow sprites are detached from the active set before MoveReelSetOut attaches them
            // again at their rest positions.
            if (IsDoingFreeSpins == false)
            {
                ResetFollowSprites(0, false);
                this.MoveReelSetOut(0);
            }
            else
            {
                ResetFollowSprites(1, false);
                this.MoveReelSetOut(1);
            }

            _charAnimation.MoveBGOut();

            _assetMap_HBH.sample_WheelIntro.Loop();

            var iRandomValue = UnityEngine.Random.Range(0, 4);
            _assetMap_HBH.samples_SpinVoices[iRandomValue].Play();

            for (i = 0; i < _spriteList_OLSymbols.Count; i++)
            {
                _spriteList_OLSymbols[i].SetFadeLevel(0.0f);
            }

            // Waits for the transition length plus the 500 move time.
            _sprite_DummyTimer.QueueDummyAction(TransitionTime, _sprite_WheelTransIn.GetAEComp().GetAnimationDuration() + REELSET_MOVE_OUT_TIME);
        }

        /// <summary>
        /// When the wait is over, queues a playback flip on the transition, background and pointer,
        /// then ends the stage.
        /// </summary>
        private void UpdateWheelTransInBonus()
        {
            float iNowStamp = PhantomUtil.PhantomGetTimeMS();

            if (this._sprite_DummyTimer.ActionsComplete() == true)
            {
                _tapReel.MainSpinClear();
                _sprite_WheelTransIn.QueueFlipAnimationPlayback(iNowStamp);
                _sprite_WheelTransIn_BKG.QueueFlipAnimationPlayback(iNowStamp);
                _sprite_WheelPointer.QueueFlipAnimationPlayback(iNowStamp + REELSET_MOVE_OUT_TIME);
                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// The wheel stage shows payline info and pays through the payout task queue.
        /// </summary>
        private void AddWheelSpinBonus(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 107;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = true;

            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Stops the reel-set redraw, schedules the wheel wedge layers to be disabled after 3000,
        /// and starts the wheel with its stop, strip values, bet per line and free-spin counts.
        /// </summary>
        private void InitWheelBonus()
        {
            this._bRenderDummySymbols = false;

            this._WheelHydra.StartTimer(3000f, false);

            float fNowStamp = PhantomUtil.PhantomGetTimeMS();

            _HBH_Wheel_Bonus.InitBonus(GetWinningWheelWedges(), GetWheelStrips(), m_iBetPerLine, _iFreeSpinCount, m_iNumberOfFreeSpins);

            _sprite_DummyTimer.QueueDummyAction(fNowStamp, 1000f);
        }

        /// <summary>
        /// Once the 1000 wait and the wheel have finished, queues a single 750 wait, then ends the
        /// stage and clears the guard for the next wheel.
        /// </summary>
        private void UpdateWheelBonus()
        {
            if (this._sprite_DummyTimer.ActionsComplete() == true && _HBH_Wheel_Bonus.IsFinished() == true)
            {
                if (this._bIsFadingOutWheel == false)
                {
                    this._bIsFadingOutWheel = true;
                    this._sprite_DummyTimer.QueueDummyAction(PhantomUtil.PhantomGetTimeMS(), 750f);
                }

                if (this._sprite_DummyTimer.ActionsComplete() == true)
                {
                    CheckPayoutStatus();
                    this._bIsFadingOutWheel = false;
                }
            }
        }

        /// <summary>
        /// Wheel transition-out stage, 109; unlike the wheel stage it leaves m_bUsePayoutTaskQueue
        /// at its default.
        /// </summary>
        private void AddWheelSpinTransOut(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 109;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;


            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Clears the wheel cheat index, shows the wheel in transition layer 15 fading over 500,
        /// and moves reel set 1 back in.
        /// </summary>
        private void InitWheelTransOutBonus()
        {
            int i;
            float TransitionTime = PhantomUtil.PhantomGetTimeMS();
            (mathModel as HeidisBierHausMathModel).CheatWheelIndex = -1;
            _sprite_WheelTransIn_BKG.QueueStartAnimation(TransitionTime);
            _sprite_WheelTransIn.QueueStartAnimation(TransitionTime);
            _sprite_WheelTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(15, _HBH_Wheel_Bonus._hWheel_Bonus.GetControlSprite());
            this._HBH_Wheel_Bonus._hWheel_Bonus.GetControlSprite().QueueFade(TransitionTime, 0.0f, REELSET_MOVE_OUT_TIME);
            _sprite_WheelPointer.QueueStartAnimation(TransitionTime);
            // From a base-game trigger, play switches to set 1 here and its follow sprites are
            // attached and rows 0 and 7 hidden, so set 1 comes back in place of set 0.
            if (IsDoingFreeSpins == false)
            {
                InternalCalibrateFreeSpins();
                ResetFollowSprites(1, true);
                SetInvisibleRowVisibility(1);
            }

            MoveReelSetBack();

            _sprite_DummyTimer.QueueDummyAction(TransitionTime, _sprite_WheelTransIn.GetAEComp().GetAnimationDuration() + REELSET_MOVE_OUT_TIME);
            // Turns wedge layers 2 to 13 back on after DisableWheelWedges turned them off.
            for (i = 2; i < 14; i++)
            {
                _sprite_WheelTransIn.GetAEComp().SetLayerDisabled(i, false);
            }
        }

        /// <summary>
        /// After the transition, hides the pointer, resets the wheel rotation, puts the placeholder
        /// back in layer 15, queues a playback flip 5000 later, restores overlays and paylines,
        /// resumes taps and free-spin music, and books the wheel's extra spins.
        /// </summary>
        private void UpdateWheelTransOutBonus()
        {
            float TransitionTime = PhantomUtil.PhantomGetTimeMS();

            if (this._sprite_DummyTimer.ActionsComplete() == true)
            {
                _sprite_WheelPointer.QueueFade(TransitionTime + REELSET_MOVE_OUT_TIME, 0f, 0f);
                _HBH_Wheel_Bonus._hWheel_Bonus.SetRotationToDegree(0f);
                _sprite_WheelTransIn.GetAEComp().ReplaceLayerWithPhantomSprite(15, _sprite_DummyAttach);
                _sprite_WheelTransIn.QueueFlipAnimationPlayback(TransitionTime + 5000f);
                _sprite_WheelTransIn_BKG.QueueFlipAnimationPlayback(TransitionTime + 5000f);
                _sprite_WheelPointer.QueueFlipAnimationPlayback(TransitionTime + 5000f);
                this._bShowOverlaySymbols = false;
                this._bRenderPayline = true;
                _sprite_WheelAward.SetFadeLevel(0f);
                _tapReel.SetTapsOnFreeGameResume();
                _assetMap_HBH.sample_FreeIntroLoop.SetFadeOut(this._fDefaultSpinValue);
                pSlotCelebrationManager.StartFreeSpinMusic();
                SetWheelExtraSpinCount();
                CheckPayoutStatus();
           }
        }

        /// <summary>
        /// Free-games stage, 103, with the spin count from FreeSpinConditionsMet and a winning line
        /// over the Heidis.
        /// </summary>
        private void AddFreeGamesToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = true;
            info.bNeedToShowTriggeredText = true;

            info.eTaskType = BonusRoundTasks.FREE_SPINS;

            info.iUniqueID = 103;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = true;


            info.iFreeSpinCount = this.GetTotalFreeSpinCount();
            info.line.winningLineType = WinningLineTypes.NORMAL_PAYLINE;
            SetWinningLinesForBonus(info, GetAppropriateReelSetID());

            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Retrigger stage, 106; its winning line is built for the active reel set and tagged with
        /// that set's ID.
        /// </summary>
        private void AddRetriggerToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = true;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 106;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = false;

            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            SetWinningLinesForBonus(info, GetAppropriateReelSetID());
            info.line.iReelSet = GetAppropriateReelSetID();
            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Adds the new trigger's spins to those left, switches the intro to its retrigger layer,
        /// plays one of four retrigger sounds and starts the intro after 1100; the stage lasts the
        /// intro length plus 500.
        /// </summary>
        private void InitRetrigger()
        {
            int iPreSpinFreespin = this._iFreeSpinCount;
            _sprite_FS_IntroScreen.GetAEComp().SetLayerDisabled(1, true);
            _sprite_FS_IntroScreen.GetAEComp().SetLayerDisabled(2, false);
            AdjustNumberOfFreeSpins(iPreSpinFreespin, true);
            var random = UnityEngine.Random.Range(0, 4);
            _assetMap_HBH.samples_RetriggerIntro[random].Play();
            const float flInnerDelay = 1100f;
            var flTimeStamp = PhantomUtil.PhantomGetTimeMS() + flInnerDelay;
            float fltrigprocesstime = _assetMap_HBH.aeComp_FreeSpin_Intro.GetAnimationDuration() + this._fDefaultSpinValue;
            _sprite_FS_IntroScreen.QueueFade(flTimeStamp, 0.0f, 1f, 0f);
            _sprite_FS_IntroScreenText.QueueFade(flTimeStamp, 0.0f, 1f, 0f);
            _sprite_FS_IntroScreen.QueueStartAnimation(flTimeStamp);
            // With a red Heidi the free-spin music stops because the wheel follows; otherwise the
            // free-game mix is faded instead.
            if (_bHIEDIS_RED == true)
            {
                var flfadetime = 50f;
                pSlotCelebrationManager.StopFreeSpinMusic(flfadetime);
            }
            else
            {
                 _assetMap_HBH.sample_FreeGameMix.SetFade(200, 100, 25);
            }

            _sprite_DummyTimer.QueueDummyAction(flTimeStamp, fltrigprocesstime);
        }

        /// <summary>
        /// At the end, shows locked wild positions for free play, hides the intro, restarts
        /// free-spin music unless the wheel follows, and ends the stage.
        /// </summary>
        private void UpdateRetrigger()
        {
            if (_sprite_DummyTimer.ActionsComplete() == true)
            {
                _lockedWild.DisplayLockedWildPosition(IsDoingFreeSpin());

                
                _sprite_FS_IntroScreen.SetFadeLevel(0f);
                _sprite_FS_IntroScreenText.SetFadeLevel(0f);
                if (_bHIEDIS_RED == false)
                {
                    pSlotCelebrationManager.StartFreeSpinMusic();
                }

                CheckPayoutStatus();
            }
        }

        /// <summary>
        /// Bonus-guarantee stage, 104, queued without triggered text or payline info.
        /// </summary>
        private void AddBonusGuarantee(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 104;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = false;

            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;          
            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// The stage only waits 2000 before ending.
        /// </summary>
        private void InitBonusGuarantee()
        {
            float TransitionTime = PhantomUtil.PhantomGetTimeMS();
            this._sprite_DummyTimer.QueueDummyAction(TransitionTime, 2000f);
        }

        private void UpdateBonusGuarantee()
        {
            if (this._sprite_DummyTimer.ActionsComplete() == true)
            {
                CheckPayoutStatus();
            }
        }

        private void AddTransOutToQueue(PhantomArrayList<BonusInformation> theQueue)
        {
            BonusInformation info = new BonusInformation();

            info.bHideHUDItems = false;
            info.bNeedsToShowPaylineInfo = false;
            info.bNeedToShowTriggeredText = false;

            info.eTaskType = BonusRoundTasks.BONUS;

            info.iUniqueID = 105;

            info.fTimeToShowTriggered = 0f;
            info.fTimeToTransitionOutOf = 0f;

            info.m_bUsePayoutTaskQueue = false;
            info.line.winningLineType = WinningLineTypes.SPECIFIC_SYMBOLS;
            this.AddBonusToQueue(info, theQueue);
        }

        /// <summary>
        /// Restarts the outro at full fade with the beer-pour sound, kills its particles and fades
        /// it out over 500 after 1500, and waits 1500.
        /// </summary>
        private void InitTransOutBonus()
        {
            float TransitionTime = PhantomUtil.PhantomGetTimeMS();
            this._bRenderPayline = false;
            const float flInnerDelay = 1500f;
            _sprite_FS_OutroScreen.StopAnimation();
            _sprite_FS_OutroScreen.SetFadeLevel(1f);
            _sprite_FS_OutroScreen.StartAnimation();
            _assetMap_HBH.sample_Beer_Pour_Transition.Play();
            _particle_FSOutro.QueueKillParticles(TransitionTime + flInnerDelay);
            _sprite_FS_OutroScreen.QueueFade(TransitionTime + flInnerDelay, 1.0f, 0.0f, REELSET_MOVE_OUT_TIME);
            _sprite_DummyTimer.QueueDummyAction(TransitionTime, flInnerDelay);
        }

        /// <summary>
        /// This stage updates and draws the outro itself as well as in the overlay layer.
        /// </summary>
        private void UpdateTransOutBonus()
        {
            _sprite_FS_OutroScreen.Update();
            _sprite_FS_OutroScreen.Draw();
            if ((_sprite_DummyTimer.ActionsComplete() == true))
            {
                // When nothing was booked as the free-spin win, the celebration's current value is
                // taken, then the accumulator is reset.
                if (m_i64FreeSpinWinAmount == 0L)
                {
                    m_i64FreeSpinWinAmount = (pSlotCelebrationManager as HeidisBierHausCelebration).GetCurrentValue();
                }
                (pSlotCelebrationManager as HeidisBierHausCelebration).ResetAccumulator();
                // Tops the free-spin win up to the guarantee, then returns to base music,
                // features, reel set 0 and speed, and randomizes set 1 for the next entry.
                if (IsBonusGuarantee() == true)
                {
                    ApplyBonusGuarantee();
                }
                BG_StartAmbientMusic();
                FreeGameClear();
                ResetFollowSprites(0, false);
                InternalCalibrateNormalSpins();
                pListReelSets[1].RandomizeReels();
                _bRenderPayline = true;
                CheckPayoutStatus();
            }
        }
      

        /// <summary>
        /// Checks whether a spin triggers free spins by counting whole Heidis on consecutive reels
        /// from reel 0; on success it also stores the free-spin count and writes it into the intro
        /// text.
        /// </summary>
        private bool FreeSpinConditionsMet()
        {
            int iTopSymCount = 0;
            int iHeidiesSymCount = 0;
            int iNumSymbolsInReel;
            int iHeidiesSymbolsInReel;
            int misc;
            _bHIEDIS_RED = false;
            var iReelSetID = GetAppropriateReelSetID();
            for (int iReelID = 0; iReelID < 6; iReelID++)
            {
                iNumSymbolsInReel = 0;
                iHeidiesSymbolsInReel = 0;

                // Adds up the purple and green pieces the reel-set query returns for this reel;
                // the red pieces from the next line are added below.
                iNumSymbolsInReel = GetNumberOfSymbolsOnReel(iReelSetID, iReelID, 18) + GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReelID, 19) + GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReelID, 16) + GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReelID, 17);
                iTopSymCount = GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReelID, 14) + GetNumberOfSymbolsOnReel(GetAppropriateReelSetID(), iReelID, 15);

                if (iTopSymCount > 0)
                {
                    _bHIEDIS_RED = true;
                }

                // A top piece in row 6 and a bottom piece in row 1 each add one count for the
                // partner lying outside rows 1 to 6, so halving the total gives whole Heidis.
                misc = GetSymbolImageIndex(iReelSetID, iReelID, 6);

                if (misc == 18 || misc == 14 || misc == 16)
                {
                    iNumSymbolsInReel++;
                }

                misc = GetSymbolImageIndex(iReelSetID, iReelID, 1);
                if (misc == 19 || misc == 15 || misc == 17)
                {
                    iNumSymbolsInReel++;
                }

                iNumSymbolsInReel += iTopSymCount;

                iHeidiesSymbolsInReel = iNumSymbolsInReel / 2;
                // The run ends at the first reel without a Heidi: fewer than 5 Heidis so far means
                // no trigger, otherwise scanning stops and the run found so far counts. With one
                // Heidi on each of reels 0 to 4 and none on reel 5, the total is 5.
                if (iHeidiesSymbolsInReel == 0 && iHeidiesSymCount < 5)
                {
                    return false;
                }

                if (iHeidiesSymbolsInReel == 0 && iHeidiesSymCount > 4)
                {
                    iHeidiesSymCount += iHeidiesSymbolsInReel;
                    break;
                }

                iHeidiesSymCount += iHeidiesSymbolsInReel;
            }

            _iFreeSpinCount = GetFreeSpinCount(iHeidiesSymCount);
            _sprite_FS_IntroScreenText.SetText(_iFreeSpinCount.ToString());
            return true;
        }

        /// <summary>
        /// Maps Heidis to free spins: 5 gives 5, each extra Heidi adds 5 (6 gives 10, 19 gives 75),
        /// 20 or more gives 100, and fewer than 5 gives 0.
        /// </summary>
        private int GetFreeSpinCount(int heidis)
        {
            var iFreespinmap = 0;

            if (heidis >= 20)
            {
                iFreespinmap = 100;
            }
            else if (heidis > 4)
            {
                var iBase = 5;
                var irephiesmap = (heidis - iBase) * 5;

                var imap = iBase + irephiesmap;
                iFreespinmap = imap;
            }

            return iFreespinmap;
        }

        protected override float GetTransitionOutOfFreeSpinModeDuration()
        {
            return 10f;
        }

        /// <summary>
        /// Raises the shared skill-stop flag so PlayLandingAnimation starts no anticipation for the
        /// rest of this spin; HandleSpinStarted clears it.
        /// </summary>
        public override void DoSkillStop()
        {
            base.DoSkillStop();
            HeidisBierHausSlotEnums.bIsSkillStop = true;
        }

        private int GetTotalFreeSpinCount()
        {
            return _iFreeSpinCount;
        }

        /// <summary>
        /// Takes the wheel's extra spins and clears the wheel's count, so the same spins cannot be
        /// added twice. Before free spins they also stay pending, because TriggerFreeSpins then
        /// sets the count afresh and CalibrateFreeSpins adds them; in free spins (a retrigger) no
        /// calibration follows, so nothing is left pending.
        /// </summary>
        private void SetWheelExtraSpinCount()
        {
            _iExtraSpinCount = this._HBH_Wheel_Bonus.iExtraspinval;
            AdjustNumberOfFreeSpins(_iExtraSpinCount, true);
            _HBH_Wheel_Bonus.iExtraspinval = 0;
            if (IsDoingFreeSpins == true)
            {
                _iExtraSpinCount = 0;
            }
        }

        /// <summary>
        /// Adds any wheel extra spins still pending and clears them so they are added only once.
        /// </summary>
        private void ApplyExtraSpinCount()
        {
            if (_iExtraSpinCount > 0)
            {
                AdjustNumberOfFreeSpins(_iExtraSpinCount, true);
                _iExtraSpinCount = 0;
            }
        }

        private int[] GetWheelStrips()
        {
            var iWheelvalues = (mathModel as HeidisBierHausMathModel).GetWheelValues();
            return iWheelvalues;
        }

        /// <summary>
        /// Asks the math model for the wheel stop and keeps it in _iwinningWedges.
        /// </summary>
        private int GetWinningWheelWedges()
        {
            _iwinningWedges = 0;
            _iwinningWedges = (mathModel as HeidisBierHausMathModel).GetWheelStop();

            return _iwinningWedges;
        }

        #endregion

       #region "Render Methods"

        /// <summary>
        /// Updates the character, clap celebration, reel plate and the three wheel transition
        /// sprites each frame.
        /// </summary>
        public override void UpdateReelPlateLayer()
        {
            base.UpdateReelPlateLayer();
            _charAnimation.Update();
            _charAnimation.UpdateClapCelebration();
            _sprite_ReelPlate.Update();
            _sprite_WheelTransIn.Update();
            _sprite_WheelTransIn_BKG.Update();
            _sprite_WheelPointer.Update();
        }

        /// <summary>
        /// Draw order from back to front: wheel background, ambient particles, wheel transition,
        /// character, clap celebration, reel plate.
        /// </summary>
        public override void RenderReelPlateLayer()
        {
            base.RenderReelPlateLayer();
            _sprite_WheelTransIn_BKG.Draw();
            _particle_BaseAmbient.Draw();
            _sprite_WheelTransIn.Draw();
            _charAnimation.Draw();
            _charAnimation.DrawClapCelebration();
            _sprite_ReelPlate.Draw();
         }

        public override void UpdateSymbolsLayer()
        {
            base.UpdateSymbolsLayer();
            _sprite_ReelFlask.Update();
            _tapReel.Update();
        }

        public override void RenderSymbolsLayer()
        {
            base.RenderSymbolsLayer();
            _sprite_ReelFlask.Draw();
        }

        /// <summary>
        /// Runs the idle check each frame, then updates overlays, the free-spin features (only in
        /// free spins), anticipation, transition screens and ambient particles.
        /// </summary>
        public override void UpdateSymbolOverlayLayer()
        {
            base.UpdateSymbolOverlayLayer();
            PlayerIdleCheck();
            _sprite_Anticipation_Mask.Update();
            for (var i = 0; i < _spriteList_OLSymbols.Count; i++)
            {
                _spriteList_OLSymbols[i].Update();
            }

            if (IsDoingFreeSpin() == true)
            {
                _lockedWild.Update();
                _hansWild.Update();
            }
            for (var i = 0; i < _spriteList_OLLandingSymbols.Count; i++)
            {
                _spriteList_OLLandingSymbols[i].Update();
            }
            
            _sprite_Anticipation.Update();
            
            _sprite_FS_IntroScreen.Update();
            _sprite_FS_IntroScreenText.Update();
            _sprite_FS_OutroScreen.Update();
            
            _particle_BaseAmbient.Update();
        }

        /// <summary>
        /// Unless the wheel is showing, draws the anticipation mask, the overlay lists clipped to
        /// the area of all reels, the wilds, the tap reel after the beer fill, and anticipation;
        /// the intro, wheel, jackpot meters and outro are drawn in either case.
        /// </summary>
        public override void RenderSymbolOverlayLayer()
        {

            base.RenderSymbolOverlayLayer();

            if (_bShowOverlaySymbols == false)
            {
                _sprite_Anticipation_Mask.Draw();
                DrawUtils.SetClipRect(GetRectForAllReels());
                for (var i = 0; i < _spriteList_OLSymbols.Count; i++)
                {
                    _spriteList_OLSymbols[i].Draw();
                }
                DrawUtils.UnSetClipRect();

                _hansWild.Draw();
                _lockedWild.Draw();

                DrawUtils.SetClipRect(GetRectForAllReels());
                for (var i = 0; i < _spriteList_OLLandingSymbols.Count; i++)
                {
                    _spriteList_OLLandingSymbols[i].Draw();
                }

                DrawUtils.UnSetClipRect();

                if (_bIsBeerFilled == true)
                {
                    _tapReel.Draw();
                }

                _sprite_Anticipation.Draw();
            }

            _sprite_FS_IntroScreen.Draw();
            _sprite_FS_IntroScreenText.Draw();
            
            //Wheel Render
            _HBH_Wheel_Bonus.Draw();
            
            //Draw Progressive Jackpots
            for (var i = 0; i < _sprite_JP_Meters.Length; i++)
            {
                _sprite_JP_Meters[i].Draw();
            }
            
            _HBH_Wheel_Bonus.DrawJackpot();

            _sprite_FS_OutroScreen.Draw();
        }

        /// <summary>
        /// Registered with each reel set as the after-first-symbols-layer callback, so while
        /// spinning the tap reel is drawn just above the first symbol layer.
        /// </summary>
        private void RenderBeerFillingLayers()
        {
            if (_bIsBeerFilled == false)
            {
                _tapReel.Draw();
            }
        }

        /// <summary>
        /// Rewrites each meter's text every frame as multiplier times bet per line, so bet changes
        /// show at once.
        /// </summary>
        public override void UpdateGameLogoAndInfoBanners()
        {
            base.UpdateGameLogoAndInfoBanners();
            for (int iMeterID = 0; iMeterID < _sprite_Jackpot_Font.Length; iMeterID++)
            {
                _sprite_Jackpot_Font[iMeterID].Update();

                _sprite_Jackpot_Font[iMeterID].SetText(HydraUtil.GetFormattedNumberStringFromPennies(_lProgMeterMultipers[iMeterID] * m_iBetPerLine, true, (m_iBetPerLine >= 100), false, 1, true));

                _sprite_JP_Meters[iMeterID].Update();
            }
        }

        /// <summary>
        /// Clears all free-game feature state and the wheel, and puts the intro back to its
        /// first-trigger layers.
        /// </summary>
        private void FreeGameClear()
        {
            _hansWild.FreeGameClear();
            _tapReel.FreeGameClear();

            _lockedWild.FreeGameClear();
            _HBH_Wheel_Bonus.WheelClear();
            _sprite_FS_IntroScreen.GetAEComp().SetLayerDisabled(1, false);
            _sprite_FS_IntroScreen.GetAEComp().SetLayerDisabled(2, true);
        }

        /// <summary>
        /// Runs only during free spins; the stored free-spin count is cleared once no spins remain.
        /// </summary>
        private void ResetFreeSpinBasedVariables()
        {
            if (IsDoingFreeSpins == false)
            {
                return;
            }
            _hansWild.FreeSpinClear();
            _tapReel.FreeSpinClear();

            if (m_iNumberOfFreeSpins == 0)
            {
                _iFreeSpinCount = 0;
            }
        }
        /// <summary>
        /// After 12000 with no spin in the base game, fades the base ambience out over 2000, once
        /// per idle period; while a tap, free spins or a stopped ambience suspends the check, the
        /// clock restarts when that ends.
        /// </summary>
        private void PlayerIdleCheck()
        {
            _sprite_IdleCheckTimer.Update();

            if (_tapReel.bIsTapActive == true || IsDoingFreeSpin() == true || (pSlotCelebrationManager as HeidisBierHausCelebration)._bIsBaseAmbienceStopped == true)
            {
                _bIdleFeatureOn = true;
                return;
            }


            float locnow = PhantomUtil.PhantomGetTimeMS();

            if (_bIdleFeatureOn == true)
            {
                _flastClickTime = locnow;
                _bIdleFeatureOn = false;
                _bIslastclicked = true;
            }

            var fDuration = locnow - _flastClickTime;

            var flIdleFadeDuration = 12000f;
            var flSoundIdleFadeDuration = 2000f;

            if (fDuration >= flIdleFadeDuration && _bIslastclicked == true)
            {
                _sprite_IdleCheckTimer.QueueFadeOutSound(locnow, flSoundIdleFadeDuration, _assetMap_HBH.sample_BaseGameAmbience, true);
                _bIslastclicked = false;
            }
        }

        #endregion

        #region "Collectables"

        /// <summary>
        /// Collectables stay on for this game.
        /// </summary>
        public override bool CollectablesEnabled()
        {
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            base.SetupCollectablesInfo(collectableInfo);

            // Reel set 1 is given 103, the ID of the free-games stage queued by
            // AddFreeGamesToQueue.
            collectableInfo.SetReelSetInfo(0, 36, -1);
            collectableInfo.SetReelSetInfo(1, 36, 103);
        }

        protected override HydraPaychart GetNewHydraPaychart()
        {
            return new HydraOnDemandPaychart("HeidisBierHaus");
        }

        public override void InitPaycharts()
        {
            base.InitPaycharts();

            // The pay glass is drawn in coordinate rect 0.
            m_pPaychartObject.SetPayglassDrawRect(_assetMap_HBH.coordLoader_HBH.GetRect(0));
        }

        #endregion

        #region "Paychart Events"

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

        #region "Handle Events"

        /// <summary>
        /// In the base game, plays overlays on the paying symbols of the line being shown: Heidis
        /// only on reels in an unbroken run of Heidi reels from the left, Hans pieces 2 and 3 on
        /// any reel; reels flagged for tapping get none.
        /// </summary>
        protected override void HandleShowWinningLine(SlotEvent e)
        {
            base.HandleShowWinningLine(e);
            ClearSymbolAnimation();
            int iReelA;
            int iRowA;
            HydraSymbol pSym;

            var pEvent = e as SlotEventShowWinningLine;
            var winInfo = pEvent.winningLines.At(pEvent.currentShowingIndex);
            // Reel 0 always counts as in the run; reel r counts when reel r-1 does and reel r
            // shows any symbol from 14 to 19 in rows 1 to 6.
            bool[] loclockinfo = new bool[6];
            loclockinfo[0] = true;
            loclockinfo[1] = false;
            loclockinfo[2] = false;
            loclockinfo[3] = false;
            loclockinfo[4] = false;
            loclockinfo[5] = false;
            for (iReelA = 1; iReelA < 6; iReelA++)
            {
                for (iRowA = 1; iRowA <= 6; iRowA++)
                {
                    var symbol = GetAppropriateReelSet().GetHydraSymbolImage(iReelA, iRowA);
                    if ((symbol.GetIndex() >= 14 && symbol.GetIndex() <= 19) && loclockinfo[iReelA - 1])
                    {
                        loclockinfo[iReelA] = true;
                    }
                }
            }
            if (IsDoingFreeSpin() == false)
            {
                // The loop index here is the symbol's position in the payline, so that position
                // picks the pool slot; 24 slots cover it.
                for (iReelA = 0; iReelA < winInfo.GetPayingSymbolsInPayline().Count; iReelA++)
                {
                    pSym = winInfo.GetPayingSymbolsInPayline().At(iReelA);

                    if (pSym.SymbolPosition.reel != -1 && pSym.SymbolPosition.row != -1)
                    {
                        if (!_bIsTapReels[pSym.SymbolPosition.reel] && loclockinfo[pSym.SymbolPosition.reel])
                        {
                            if (pSym.GetIndex() == 16 || pSym.GetIndex() == 17)
                            {
                                _sprites_GreenHeidies_symbol_OL[iReelA].SetMidPosition(GetMidPointForTallSymbolAnim(pSym));
                                _sprites_GreenHeidies_symbol_OL[iReelA].SetFadeLevel(1f);
                                _sprites_GreenHeidies_symbol_OL[iReelA].StartAnimation();

                                _spriteList_OLSymbols.Add(_sprites_GreenHeidies_symbol_OL[iReelA]);
                            }

                            if (pSym.GetIndex() == 14 || pSym.GetIndex() == 15)
                            {
                                _sprites_RedHeidies_symbol_OL.SetMidPosition(GetMidPointForTallSymbolAnim(pSym));
                                _sprites_RedHeidies_symbol_OL.SetFadeLevel(1f);
                                _sprites_RedHeidies_symbol_OL.StartAnimation();

                                _spriteList_OLSymbols.Add(_sprites_RedHeidies_symbol_OL);
                            }

                            if (pSym.GetIndex() == 18 || pSym.GetIndex() == 19)
                            {
                                _sprites_PurpleHeidies_symbol_OL[iReelA].SetMidPosition(GetMidPointForTallSymbolAnim(pSym));
                                _sprites_PurpleHeidies_symbol_OL[iReelA].SetFadeLevel(1f);
                                _sprites_PurpleHeidies_symbol_OL[iReelA].StartAnimation();

                                _spriteList_OLSymbols.Add(_sprites_PurpleHeidies_symbol_OL[iReelA]);
                            }
                        }

                        if (!_bIsTapReels[pSym.SymbolPosition.reel])
                        {
                            if (pSym.GetIndex() == 2 || pSym.GetIndex() == 3)
                            {
                                _sprites_Hans_symbol_OL[iReelA].SetMidPosition(GetMidPointForTallSymbolAnim(pSym));
                                _sprites_Hans_symbol_OL[iReelA].SetFadeLevel(1f);
                                _sprites_Hans_symbol_OL[iReelA].StartAnimation();

                                _spriteList_OLSymbols.Add(_sprites_Hans_symbol_OL[iReelA]);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Gives the overlay centre for a symbol using reel set 0's position for its reel and row:
        /// pieces 18, 14, 16 and 2 get +h/2 on y and pieces 19, 15, 17 and 3 get -h/2. A top piece
        /// at y and its partner at y + h thus give the same point.
        /// </summary>
        private PhantomPoint GetMidPointForTallSymbolAnim(HydraSymbol symbol)
        {
            PhantomPoint tPhantomPoint = new PhantomPoint();
            var index = symbol.GetIndex();
            tPhantomPoint = GetSymbolMidPosition(0, symbol.SymbolPosition.reel, symbol.SymbolPosition.row);

            if (index == 18 || index == 14 || index == 16 || index == 2)
            {
                tPhantomPoint.y = _rect_Symbol.h / 2 + tPhantomPoint.y;
                return tPhantomPoint;
            }

            if (index == 19 || index == 15 || index == 17 || index == 3)
            {
                tPhantomPoint.y = tPhantomPoint.y - _rect_Symbol.h / 2;
                return tPhantomPoint;
            }

            return tPhantomPoint;
        }

        /// <summary>
        /// Fades out and empties both overlay lists, empties the landed-symbol list and resets all
        /// three pool indexers, so the next spin fills pools from slot 0.
        /// </summary>
        private void ClearSymbolAnimation()
        {
            for (var i = 0; i < _spriteList_OLSymbols.Count; i++)
            {
                _spriteList_OLSymbols[i].SetFadeLevel(0f);
            }
            _spriteList_OLSymbols.Clear();

            for (var i = 0; i < _spriteList_OLLandingSymbols.Count; i++)
            {
                _spriteList_OLLandingSymbols[i].SetFadeLevel(0f);
            }

            _spriteList_OLLandingSymbols.Clear();
            _hSymbols_HeidiesLandedList.Clear();
            _iPinkHeidiesIndexer = 0;
            _iRedHeidiesIndexer = 0;
            _iGreenHeidiesIndexer = 0;
        }

        /// <summary>
        /// Chooses the reel's stop sound: a bonus-trigger sample while the run of Heidi reels from
        /// reel 0 continues, otherwise the plain stop. A top piece skips its bottom row so each
        /// Heidi counts once.
        /// </summary>
        private void PlayReelStopSound(int reelSetID, int reelID)
        {
            int iReelSymbolIndex;
            HydraReelSet hSet = this.pListReelSets[reelSetID];
            HydraSlotReel hReel = hSet.GetReel(reelID);
            HydraSymbol hrSymbol;
            // Starts from the red pieces already counted this spin, so a red piece on reel 3 or on
            // any earlier scanned reel makes reel 3 play sample 5 instead of sample 3.
            int iRedHeidiesCount = _iRedHeidiesIndexer;
            if (_bIsLastReelHadHeidiSym == true || reelID == 0)
            {
                _bIsLastReelHadHeidiSym = false;
                for (iReelSymbolIndex = 1; iReelSymbolIndex <= 6; iReelSymbolIndex++)
                {
                    hrSymbol = hReel.GetReelSymbol(iReelSymbolIndex);
                    switch (hrSymbol.GetIndex())
                    {
                        case 18: //Purple top
                            _bIsLastReelHadHeidiSym = true;
                            iReelSymbolIndex++;
                            break;
                        case 19: //Purple bottom
                            _bIsLastReelHadHeidiSym = true;
                            break;
                        case 16: //Green top
                            _bIsLastReelHadHeidiSym = true;
                            iReelSymbolIndex++;
                            break;
                        case 17: //Green Bottom
                            _bIsLastReelHadHeidiSym = true;
                            break;
                        case 14: //Red Top
                            iRedHeidiesCount++;
                            _bIsLastReelHadHeidiSym = true;
                            iReelSymbolIndex++;
                            break;
                        case 15: //Red Bottom
                            iRedHeidiesCount++;
                            _bIsLastReelHadHeidiSym = true;
                            break;
                        default:
                            break;
                    }
                }

                if (_bIsLastReelHadHeidiSym == true)
                {
                    if (reelID == 3 && iRedHeidiesCount > 0)
                    {
                        _assetMap_HBH.samples_BonusTrigger[5].Play();
                    }
                    else
                        _assetMap_HBH.samples_BonusTrigger[reelID].Play();
                }
                else
                    _assetMap_HBH.sample_ReelStop.Play();
            }
            else
                _assetMap_HBH.sample_ReelStop.Play();
        }

        /// <summary>
        /// Starts a landing-hit overlay for each Heidi piece on the reel, records the piece in the
        /// landed list and bumps the colour indexer and total; a top piece skips its bottom row.
        /// Scanning follows the same run-from-reel-0 rule as PlayReelStopSound.
        /// </summary>
        private void PlayLandingAnimation(int reelSetID, int reelID)
        {
            int iReelIndex;
            float loctimenow;
            PhantomSprite tSprite;
            HydraReelSet hSet = this.pListReelSets[reelSetID];
            HydraSlotReel hReel = hSet.GetReel(reelID);
            HydraSymbol hrSymbol;
            loctimenow = PhantomUtil.PhantomGetTimeMS();
            if (_bIsLastReelHadHeidiSym == true || reelID == 0)
            {
                _bIsLastReelHadHeidiSym = false;

                for (iReelIndex = 1; iReelIndex <= 6; iReelIndex++)
                {
                    hrSymbol = hReel.GetReelSymbol(iReelIndex);
                    switch (hrSymbol.GetIndex())
                    {
                        case 18: //Purple top
                            tSprite = _sprites_PurpleHeidies_Landing_OL[this._iPinkHeidiesIndexer];
                            tSprite.SetMidPosition(GetMidPointForTallSymbolAnim(hrSymbol));
                            tSprite.QueueFade(loctimenow, 0f, 1f, 0f);
                            tSprite.QueueStartAnimation(loctimenow);
                            _spriteList_OLLandingSymbols.Add(tSprite);

                            _iPinkHeidiesIndexer++;

                            _iTotalHeidisLanded++;
                            _bIsLastReelHadHeidiSym = true;
                            iReelIndex++;
                            _hSymbols_HeidiesLandedList.Add(hrSymbol);
                            break;
                        case 19: //Purple bottom
                           
                            tSprite = _sprites_PurpleHeidies_Landing_OL[this._iPinkHeidiesIndexer];
                            tSprite.SetMidPosition(GetMidPointForTallSymbolAnim(hrSymbol));
                            tSprite.QueueFade(loctimenow, 0f, 1f, 0f);
                            tSprite.QueueStartAnimation(loctimenow);
                            _spriteList_OLLandingSymbols.Add(tSprite);
                            _iPinkHeidiesIndexer++;
                            _iTotalHeidisLanded++;
                            _bIsLastReelHadHeidiSym = true;
                            _hSymbols_HeidiesLandedList.Add(hrSymbol);
                            break;
                        case 16: //Green top
                            tSprite = _sprites_GreenHeidies_Landing_OL[this._iGreenHeidiesIndexer];
                            tSprite.SetMidPosition(GetMidPointForTallSymbolAnim(hrSymbol));
                            tSprite.QueueFade(loctimenow, 0f, 1f, 0f);
                            tSprite.QueueStartAnimation(loctimenow);
                            _spriteList_OLLandingSymbols.Add(tSprite);
                            _iGreenHeidiesIndexer++;
                            _iTotalHeidisLanded++;
                            _bIsLastReelHadHeidiSym = true;
                            iReelIndex++;
                            _hSymbols_HeidiesLandedList.Add(hrSymbol);
                            break;
                        case 17: //Green Bottom
                            tSprite = _sprites_GreenHeidies_Landing_OL[this._iGreenHeidiesIndexer];
                            tSprite.SetMidPosition(GetMidPointForTallSymbolAnim(hrSymbol));
                            tSprite.QueueFade(loctimenow, 0f, 1f, 0f);
                            tSprite.QueueStartAnimation(loctimenow);
                            _spriteList_OLLandingSymbols.Add(tSprite);
                            _iGreenHeidiesIndexer++;
                            _iTotalHeidisLanded++;
                            _bIsLastReelHadHeidiSym = true;
                            _hSymbols_HeidiesLandedList.Add(hrSymbol);
                            break;
                        case 14: //Red Top
                            tSprite = _sprites_RedHeidies_Landing_OL;
                            tSprite.SetMidPosition(GetMidPointForTallSymbolAnim(hrSymbol));
                            tSprite.QueueFade(loctimenow, 0f, 1f, 0f);
                            tSprite.QueueStartAnimation(loctimenow);
                            _spriteList_OLLandingSymbols.Add(tSprite);
                            _iRedHeidiesIndexer++;
                            _iTotalHeidisLanded++;
                            _bIsLastReelHadHeidiSym = true;
                            iReelIndex++;
                            _hSymbols_HeidiesLandedList.Add(hrSymbol);
                            break;
                        case 15: //Red Bottom
                            tSprite = _sprites_RedHeidies_Landing_OL;

                            tSprite.SetMidPosition(GetMidPointForTallSymbolAnim(hrSymbol));
                            tSprite.QueueFade(loctimenow, 0f, 1f, 0f);
                            tSprite.QueueStartAnimation(loctimenow);
                            _spriteList_OLLandingSymbols.Add(tSprite);
                            _iRedHeidiesIndexer++;
                            _iTotalHeidisLanded++;
                            _bIsLastReelHadHeidiSym = true;
                            _hSymbols_HeidiesLandedList.Add(hrSymbol);
                            break;
                        default:
                            break;
                    }
                }

                // With a Heidi on this reel, anticipation starts from reel 2 on, or earlier once 4
                // pieces have landed, unless a skill stop was made; otherwise the effect is faded
                // after 500.
                if (_bIsLastReelHadHeidiSym == true)
                {
                    if (reelID >= 2 || _iTotalHeidisLanded >= 4)
                    {
                        if (HeidisBierHausSlotEnums.bIsSkillStop == false)
                        {
                            StartReelAnticipation(reelSetID, reelID);
                        }
                    }
                }
                else
                {
                    HydraTime.StartTimer(REELSET_MOVE_OUT_TIME, false, -1, StopAnticipation);
                }
            }
            else
            {
                HydraTime.StartTimer(REELSET_MOVE_OUT_TIME, false, -1, StopAnticipation);
            }
        }

        
        private bool IsDoingFreeSpin()
        {
            return IsDoingFreeSpins;
        }

        /// <summary>
        /// Builds one rect from reel 0's top-left corner to reel 5's bottom-right corner, used to
        /// clip overlay drawing.
        /// </summary>
        private PhantomRect GetRectForAllReels()
        {
            PhantomRect firstReelRect = GetRectForReel(0);
            PhantomRect lastReelRect = GetRectForReel(5);
            PhantomPoint end_Point = new PhantomPoint(lastReelRect.x + lastReelRect.w, lastReelRect.y + lastReelRect.h);
            PhantomPoint start_Point = new PhantomPoint(firstReelRect.x, firstReelRect.y);
            PhantomRect allReels = new PhantomRect(firstReelRect.x, firstReelRect.y, end_Point.x - start_Point.x, end_Point.y - start_Point.y);
            return allReels;
        }

        /// <summary>
        /// Set 1 gets the free-spin speed and any other set the base speed, on all six reels.
        /// </summary>
        private void SetReelSpinSpeed(int reelsetID)
        {
            for (var j = 0; j < 6; ++j)
            {
                var reel =
                    pListReelSets[reelsetID].GetHydraSlotReel(j);
                if (reelsetID == 1)
                {
                    reel.SetStandardReelSpinSpeed(_fFreeReelspinSpeed);
                }
                else
                {
                    reel.SetStandardReelSpinSpeed(_fBaseReelspinSpeed);
                }
            }
        }

        /// <summary>
        /// Reads and clears the wheel's jackpot flag, so a jackpot round never gets the guarantee;
        /// otherwise the guarantee applies when the free-spin win is below 250 times the bet per
        /// line.
        /// </summary>
        private bool IsBonusGuarantee()
        {
            var iPaylinebet = m_iBetPerLine;
            if (this._HBH_Wheel_Bonus.bIsJackpot == true)
            {
                this._HBH_Wheel_Bonus.bIsJackpot = false;
                return false;
            }

            if (m_i64FreeSpinWinAmount < iPaylinebet * 250)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// Sets the free-spin win to 250 times the bet per line; with a bet per line of 10, a win
        /// of 1800 becomes 2500.
        /// </summary>
        private void ApplyBonusGuarantee()
        {
            var iPaylinebet = m_iBetPerLine;
            var iBonusGuarantee = 250L;
            m_i64FreeSpinWinAmount = iPaylinebet * iBonusGuarantee;
        }

        /// <summary>
        /// For reels 0 to 4, fades the effect out, moves it to the next reel's centre 500 later,
        /// fades it in and plays it, and holds the next reel's stop for the anticipation length;
        /// after reel 5 it only fades the effect 500 later.
        /// </summary>
        private void StartReelAnticipation(int reelSetID, int reelID)
        {
            var timenow = PhantomUtil.PhantomGetTimeMS();
            if (reelID < 5)
            {
                _sprite_Anticipation.QueueFade(timenow, 0f, REELSET_MOVE_OUT_TIME);
                _sprite_Anticipation.QueueMove(timenow + 500f, GetRectForReel(reelID + 1).Center());
                _sprite_Anticipation.QueueFade(timenow + 500f, 1f, REELSET_MOVE_OUT_TIME);
                _sprite_Anticipation.QueueStartAnimation(timenow + 500f);
                _assetMap_HBH.sample_Anticipation.Play();
                pListReelSets[reelSetID].StopReel(reelID + 1, _fAnticipationDuration);
                _sprite_Anticipation_Mask.SetFadeLevel(1f);
            }
            else
            {
                HydraTime.StartTimer(500f, false, -1, StopAnticipation);
            }
        }

        /// <summary>
        /// Fades the effect and its mask out over 500, each only if it is showing.
        /// </summary>
        private void StopAnticipation()
        {
            var timenow = PhantomUtil.PhantomGetTimeMS();
            if (_sprite_Anticipation.GetFadeLevel() > 0)
                _sprite_Anticipation.QueueFade(timenow, 1f, 0f, 500f);
            if (_sprite_Anticipation_Mask.GetFadeLevel() > 0)
                _sprite_Anticipation_Mask.QueueFade(timenow, 1f, 0f, 500f);
        }

        #endregion

        #region Music
        public override PhantomSample GetIntroMusic()
        {
            return _assetMap_HBH.sample_BaseIntro;
        }

        /// <summary>
        /// Stops free-spin music with a 50 fade and loops the base ambience.
        /// </summary>
        private void BG_StartAmbientMusic()
        {
            var fradedux = 50f;
            pSlotCelebrationManager.StopFreeSpinMusic(fradedux);
            _assetMap_HBH.sample_BaseGameAmbience.Loop();
        }

        private void BG_StopAmbientMusic()
        {
            pSlotCelebrationManager.StartFreeSpinMusic();
            _assetMap_HBH.sample_BaseGameAmbience.Stop();
        }

        /// <summary>
        /// Timer callback: when the tap sequence ends, the base ambience loops again.
        /// </summary>
        private void TapEndSounds()
        {
            _assetMap_HBH.sample_BaseGameAmbience.Loop();
        }

        #endregion

        #region "Cheats & Debug"

        /// <summary>
        /// Adds the custom cheat buttons and records their button indices for relabelling, and
        /// loads the free-spin cheat with one stop per reel for each of the two reel sets, the same
        /// stops TriggerFS uses.
        /// </summary>
        protected override void InitCheatWindow()
        {
            base.InitCheatWindow();

            pCheatWindow.AddCustomCheat("Trigger FS", TriggerFS);
            pCheatWindow.AddCustomCheat("Kill Free Spins", Cheat_KillFreeSpins);
            pCheatWindow.AddCustomCheat("Trigger Wheel", TriggerWheel);
            pCheatWindow.AddCustomCheat("Mystry", MystrySymbol);
            pCheatWindow.AddCustomCheat("Cheat Wheel", CheatWheel);
            _iCheatWheelButtonID = pCheatWindow.GetLastCustomButtonIndex();

            pCheatWindow.SetCheatTextColor(_iCheatWheelButtonID, false);

            _iMystrySym = pCheatWindow.GetLastCustomButtonIndex();

            int[][][] asd = HydraUtil.CreateActiveReelStops(2, 6);
            asd[0][0][0] = 9;
            asd[0][1][0] = 91;
            asd[0][2][0] = 69;
            asd[0][3][0] = 94;
            asd[0][4][0] = 5;
            asd[0][5][0] = 3;


            asd[1][0][0] = 30;
            asd[1][1][0] = 2;
            asd[1][2][0] = 10;
            asd[1][3][0] = 29;
            asd[1][4][0] = 63;
            asd[1][5][0] = 3;


            pCheatWindow.ActivateFreeSpinCheat(asd);

            pCheatWindow.AddCustomCheat("Tap 0", Tap0);
            _bCheatText[0] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Tap 1", Tap1);
            _bCheatText[1] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Tap 2", Tap2);
            _bCheatText[2] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Tap 3", Tap3);
            _bCheatText[3] = pCheatWindow.GetLastCustomButtonIndex();

            // A blank button with no action sits between "Tap 3" and "Tap 4".
            pCheatWindow.AddCustomCheat(string.Empty, NoAction, false);
            pCheatWindow.AddCustomCheat("Tap 4", Tap4);
            _bCheatText[4] = pCheatWindow.GetLastCustomButtonIndex();
            pCheatWindow.AddCustomCheat("Tap 5", Tap5);
            _bCheatText[5] = pCheatWindow.GetLastCustomButtonIndex();
        }

        /// <summary>
        /// Puts the reels of set 0 at fixed stops, sets them to cheat and marks tap cheats on reels
        /// 0 to 2.
        /// </summary>
        private void Bug(ButtonEvent e)
        {
            int i;
            var locbug = new int[6][];
            locbug[0] = new int[1];
            locbug[1] = new int[1];
            locbug[2] = new int[1];
            locbug[3] = new int[1];
            locbug[4] = new int[1];
            locbug[5] = new int[1];
            var set = this.pListReelSets.At(0);
            locbug[0][0] = 1;
            locbug[1][0] = 31;
            locbug[2][0] = 90;
            locbug[3][0] = 12;
            locbug[4][0] = 41;
            locbug[5][0] = 27;
            for (i = 0; i < set.GetNumberOfReels(); ++i)
            {
                set.GetReel(i).SetReelPosition(locbug[i][0]);
            }
            this.pListReelSets.At(0).CheatAllReels(locbug);
            this.pListReelSets.At(0).SetReelsToCheat();

            _tapReel.bCheatReels[0] = true;
            _tapReel.bCheatReels[1] = true;
            _tapReel.bCheatReels[2] = true;
        }

        /// <summary>
        /// Puts the active reel set at fixed stops, one set of stops for free spins and another for
        /// the base game, and sets its reels to cheat for the next spin.
        /// </summary>
        private void TriggerFS(ButtonEvent e)
        {
            int i;
            var locbug = new int[6][];
            locbug[0] = new int[1];
            locbug[1] = new int[1];
            locbug[2] = new int[1];
            locbug[3] = new int[1];
            locbug[4] = new int[1];
            locbug[5] = new int[1];
            var set = GetAppropriateReelSet();
            if (IsDoingFreeSpin() == true)
            {
                locbug[0][0] = 30;
                locbug[1][0] = 2;
                locbug[2][0] = 10;
                locbug[3][0] = 29;
                locbug[4][0] = 63;
                locbug[5][0] = 3;
            }
            else
            {
                locbug[0][0] = 9;
                locbug[1][0] = 91;
                locbug[2][0] = 69;
                locbug[3][0] = 94;
                locbug[4][0] = 5;
                locbug[5][0] = 3;
            }


            for (i = 0; i < set.GetNumberOfReels(); ++i)
            {
                set.GetReel(i).SetReelPosition(locbug[i][0]);
            }
            GetAppropriateReelSet().CheatAllReels(locbug);
            GetAppropriateReelSet().SetReelsToCheat();
        }

        /// <summary>
        /// Same as TriggerFS with its own free-spin stops; the base stops differ from TriggerFS
        /// only on reel 3.
        /// </summary>
        private void TriggerWheel(ButtonEvent e)
        {
            int i;
            var locbug = new int[6][];
            locbug[0] = new int[1];
            locbug[1] = new int[1];
            locbug[2] = new int[1];
            locbug[3] = new int[1];
            locbug[4] = new int[1];
            locbug[5] = new int[1];
            var set = pListReelSets.At(GetAppropriateReelSetID());

            if (IsDoingFreeSpin() == true)
            {
                locbug[0][0] = 59;
                locbug[1][0] = 31;
                locbug[2][0] = 30;
                locbug[3][0] = 77;
                locbug[4][0] = 78;
                locbug[5][0] = 76;
            }
            else
            {
                locbug[0][0] = 9;
                locbug[1][0] = 91;
                locbug[2][0] = 69;
                locbug[3][0] = 92;
                locbug[4][0] = 5;
                locbug[5][0] = 3;
            }

            for (i = 0; i < set.GetNumberOfReels(); ++i)
            {
                set.GetReel(i).SetReelPosition(locbug[i][0]);
            }

            GetAppropriateReelSet().CheatAllReels(locbug);
            GetAppropriateReelSet().SetReelsToCheat();
        }

        /// <summary>
        /// Sets the free spins left to 0 while any reel is spinning, otherwise to 1.
        /// </summary>
        private void Cheat_KillFreeSpins(ButtonEvent e)
        {
            if (AreAnyReelsSpinning() == true)
            {
                SetNumberOfFreeSpins(0);
            }
            else
            {
                SetNumberOfFreeSpins(1);
            }
        }
       
        /// <summary>
        /// Steps the math model's reveal symbol through 0, 2, 4 to 13, 16 and 18, skipping 1, 3,
        /// 14, 15, 17 and 19; after 18 it returns to -1 and the button label is reset.
        /// </summary>
        private void MystrySymbol(ButtonEvent e)
        {
            int misc = 0;
            (mathModel as HeidisBierHausMathModel).CheatRevealSymbol++;
            misc = (mathModel as HeidisBierHausMathModel).CheatRevealSymbol;

            if (misc == 14)
            {
                (mathModel as HeidisBierHausMathModel).CheatRevealSymbol += 2;
                misc = (mathModel as HeidisBierHausMathModel).CheatRevealSymbol;
            }

            if (misc == 1 || misc == 3 || misc == 17 || misc == 19)
            {
                (mathModel as HeidisBierHausMathModel).CheatRevealSymbol++;
                misc = (mathModel as HeidisBierHausMathModel).CheatRevealSymbol;
            }

            if ((mathModel as HeidisBierHausMathModel).CheatRevealSymbol > 19)
            {
                (mathModel as HeidisBierHausMathModel).CheatRevealSymbol = -1;
                misc = (mathModel as HeidisBierHausMathModel).CheatRevealSymbol;
                this.pCheatWindow.SetCheatTextColor(_iMystrySym, false);
                this.pCheatWindow.SetCheatText(_iMystrySym, "Mystry");
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_iMystrySym, true);
                this.pCheatWindow.SetCheatText(_iMystrySym, "Mystry sym - " + misc);
            }
        }

        /// <summary>
        /// Called from PostSpinCleanup, so reveal-symbol, wheel and tap cheats each last one spin.
        /// </summary>
        private void ResetCheatButtons()
        {
            (mathModel as HeidisBierHausMathModel).CheatRevealSymbol = -1;
            this.pCheatWindow.SetCheatTextColor(_iMystrySym, false);
            this.pCheatWindow.SetCheatText(_iMystrySym, "Mystry");
            this.pCheatWindow.SetCheatText(_iCheatWheelButtonID, "Cheat Wheel");
            int i = 0;

            for (i = 0; i < this._bCheatText.Length; i++)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[i], false);
            }

            _tapReel.CheatClear();
        }

        public override void SetAllReelsToSpin()
        {
            base.SetAllReelsToSpin();
            this.pCheatWindow.SetCheatText(_iMystrySym, "Mystry");
            this.pCheatWindow.SetCheatText(_iCheatWheelButtonID, "Cheat Wheel");
            this.pCheatWindow.SetCheatTextColor(_iMystrySym, false);
        }

        /// <summary>
        /// Steps the wheel cheat index through 0 to 5; one more press returns it to -1 and resets
        /// the label. InitWheelTransOutBonus also resets it after each wheel.
        /// </summary>
        private void CheatWheel(ButtonEvent e)
        {
            (mathModel as HeidisBierHausMathModel).CheatWheelIndex++;
            this.pCheatWindow.SetCheatTextColor(_iCheatWheelButtonID, true);
            this.pCheatWindow.SetCheatText(_iCheatWheelButtonID, "Wheel Cheating " + (mathModel as HeidisBierHausMathModel).CheatWheelIndex);
            if ((mathModel as HeidisBierHausMathModel).CheatWheelIndex > 5)
            {
                (mathModel as HeidisBierHausMathModel).CheatWheelIndex = -1;
                this.pCheatWindow.SetCheatText(_iCheatWheelButtonID, "Cheat Wheel");
                this.pCheatWindow.SetCheatTextColor(_iCheatWheelButtonID, false);
            }
        }

        /// <summary>
        /// Toggles the tap cheat for reel 0 and colours its button to match; Tap1 to Tap5 do the
        /// same for their reels.
        /// </summary>
        private void Tap0(ButtonEvent e)
        {
            if (_tapReel.bCheatReels[0] == true)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[0], false);
                _tapReel.bCheatReels[0] = false;
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[0], true);
                _tapReel.bCheatReels[0] = true;
            }
        }

        private void Tap1(ButtonEvent e)
        {
            if (_tapReel.bCheatReels[1] == true)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[1], false);
                _tapReel.bCheatReels[1] = false;
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[1], true);
                _tapReel.bCheatReels[1] = true;
            }
        }

        private void Tap2(ButtonEvent e)
        {
            if (_tapReel.bCheatReels[2] == true)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[2], false);
                _tapReel.bCheatReels[2] = false;
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[2], true);
                _tapReel.bCheatReels[2] = true;
            }
        }

        private void Tap3(ButtonEvent e)
        {
            if (_tapReel.bCheatReels[3] == true)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[3], false);
                _tapReel.bCheatReels[3] = false;
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[3], true);
                _tapReel.bCheatReels[3] = true;
            }
        }

        private void Tap4(ButtonEvent e)
        {
            if (_tapReel.bCheatReels[4] == true)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[4], false);
                _tapReel.bCheatReels[4] = false;
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[4], true);
                _tapReel.bCheatReels[4] = true;
            }
        }

        private void Tap5(ButtonEvent e)
        {
            if (_tapReel.bCheatReels[5] == true)
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[5], false);
                _tapReel.bCheatReels[5] = false;
            }
            else
            {
                this.pCheatWindow.SetCheatTextColor(_bCheatText[5], true);
                _tapReel.bCheatReels[5] = true;
            }
        }

        private void NoAction(ButtonEvent e)
        {
            //doesnt do anything on purpose
        }

        #endregion

        #region "Update Function"

        /// <summary>
        /// Replaces the celebration manager with the game's own and sets its samples, its count-up
        /// table (18 win amounts lined up by index with 18 durations) and three thresholds.
        /// </summary>
        public override void InitCelebrations()
        {
            base.InitCelebrations();
            int[] laWinAmounts = { 0, 9, 17, 25, 33, 41, 65, 97, 129, 161, 201, 241, 281, 520, 800, 1250, 1500, 10000000 };
            float[] laCountupDurations = { 1139f, 1518f, 2120f, 2495f, 3253f, 4081f, 6037f, 7741f, 10838f, 12387f, 15096f, 17200f, 19751f, 28915f, 31619f, 42045f, 47345f, 51780f };

            this.pSlotCelebrationManager = new HeidisBierHausCelebration(this.ShowAsCash);
            this.pSlotCelebrationManager.InitBaseSamples(this._assetMap_HBH.samples_Bangups, this._assetMap_HBH.samples_Stingers);
            this.pSlotCelebrationManager.InitFreeSpinSamples(this._assetMap_HBH.sample_FreeGameMix, this._assetMap_HBH.sample_FreeBangups, this._assetMap_HBH.sample_FreeStingers);
            this.pSlotCelebrationManager.SetWinAmountsAndCountupDurations(laWinAmounts, laCountupDurations);
            this.pSlotCelebrationManager.SetThreshold(0, 0f);
            this.pSlotCelebrationManager.SetThreshold(1, 8);
            this.pSlotCelebrationManager.SetThreshold(2, 30);
            (this.pSlotCelebrationManager as HeidisBierHausCelebration).SetBigWinAssets(this._assetMap_HBH, _charAnimation, assetMap_HydraBase.pTexture_whiteBox);
        }

        #endregion

        /// <summary>
        /// Updates every follow sprite each frame, then the three timers, whose callbacks therefore
        /// run from here.
        /// </summary>
        public override void UpdateGameOverlayLayer()
        {
            base.UpdateGameOverlayLayer();

            for (int i = 0; i < 6; ++i)
            {
                for (int j = 1; j <= 6; ++j)
                {
                    this._followSprites[i][j].Update();
                }
            }

            this._moveReelSetTimer.Update();
            _tapReelTimer.Update();
            _WheelHydra.Update();
        }

        /// <summary>
        /// Follow sprites and the wheel pointer are drawn over all other layers.
        /// </summary>
        public override void RenderGameOverlay()
        {
            base.RenderGameOverlay();

            for (int i = 0; i < 6; ++i)
            {
                for (int j = 1; j <= 6; ++j)
                {
                    this._followSprites[i][j].Draw();
                }
            }

            _sprite_WheelPointer.Draw();
        }

        /// <summary>
        /// Tells each reel of set 0 to clear its follow sprites.
        /// </summary>
        private void ClearFollowSpritesOnAllReels()
        {
            for (int i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(0).GetReel(i) as HeidisBierHausSlotReel;
                reel.ClearFollowSprites();
            }
        }

        /// <summary>
        /// Hides the off-screen rows 0 and 7 of each reel in the given set so they are not seen
        /// while it moves.
        /// </summary>
        private void SetInvisibleRowVisibility(int pReelSet)
        {
            for (int i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(pReelSet).GetReel(i) as HeidisBierHausSlotReel;
                var symbolImageAbove = reel.GetReelSymbol(0) as HydraSymbol;
                var symbolImageBelow = reel.GetReelSymbol(7) as HydraSymbol;
                symbolImageAbove.pSprite_Controller.SetFadeLevel(0);
                symbolImageBelow.pSprite_Controller.SetFadeLevel(0);
            }
        }

        /// <summary>
        /// Detaches the follow sprites from rows 1 to 6 of the given set, or attaches the matching
        /// ones when add is true.
        /// </summary>
        private void ResetFollowSprites(int pReelSet, bool add)
        {
            for (int i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(pReelSet).GetReel(i) as HeidisBierHausSlotReel;

                for (int j = 1; j <= 6; ++j)
                {
                    var symbol =
                        reel.GetReelSymbol(j) as HeidisBierHausHydraSymbol;

                    if (!add)
                    {
                        symbol.SetFollowSprite(null);
                    }
                    else
                    {
                        symbol.SetFollowSprite(this._followSprites[i][j]);
                    }
                }
            }
        }

        /// <summary>
        /// Moves the given set, the reel plate and the flask by -1 on x and +1 on y over 500,
        /// carrying each visible symbol on its follow sprite; no timer is started, so everything
        /// stays out until MoveReelSetBack.
        /// </summary>
        private void MoveReelSetOut(int pReelSet)
        {
            this._bRenderDummySymbols = true;
            this._iMovingReelSet = pReelSet;
            int i = 0;
            int j = 0;
            // Stops the move timer so an earlier OnMoveComplete cannot fire and detach the follow
            // sprites during this move.
            this._moveReelSetTimer.StopTimer(false);

            var flTimeStamp = PhantomUtil.PhantomGetTimeMS();

            // For the Static Symbols
            for (i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(pReelSet).GetReel(i) as HeidisBierHausSlotReel;
                var symbolImageAbove = reel.GetReelSymbol(0) as HydraSymbol;
                var symbolImageBelow = reel.GetReelSymbol(7) as HydraSymbol;
                symbolImageAbove.pSprite_Controller.SetFadeLevel(0);
                symbolImageBelow.pSprite_Controller.SetFadeLevel(0);
            }

            for (i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(pReelSet).GetReel(i) as HeidisBierHausSlotReel;

                for (j = 1; j <= 6; ++j)
                {
                    var symbol =
                        reel.GetReelSymbol(j) as HeidisBierHausHydraSymbol;
                    // Follow sprites go back to their recorded rest positions first, so the move
                    // always starts from where the symbols rest.
                    _followSprites[i][j].SetMidPosition(_symPositions[i][j]);
                    symbol.SetFollowSprite(this._followSprites[i][j]);
                }
            }

            for (i = 0; i < 6; ++i)
            {
                for (j = 1; j <= 6; ++j)
                {
                    PhantomPoint point = this._followSprites[i][j].GetMidPosition();
                    point.x--;
                    point.y++;
                    this._followSprites[i][j].QueueMove(flTimeStamp, point, REELSET_MOVE_OUT_TIME);
                }
            }

            // Plate and flask are recentred before moving, so they move out by the same offset as
            // the symbols.
            _sprite_ReelPlate.SetMidPosition(HeidisBierHausSlotEnums.point_Center);
            _sprite_ReelFlask.SetMidPosition(HeidisBierHausSlotEnums.point_Center);
            _charAnimation.ResetBG();

            PhantomPoint mPoint = _sprite_ReelPlate.GetMidPosition();
            mPoint.x--;
            mPoint.y++;
            _sprite_ReelPlate.QueueMove(flTimeStamp, mPoint, REELSET_MOVE_OUT_TIME);

            mPoint = _sprite_ReelFlask.GetMidPosition();
            mPoint.x--;
            mPoint.y++;
            _sprite_ReelFlask.QueueMove(flTimeStamp, mPoint, REELSET_MOVE_OUT_TIME);
        }

        /// <summary>
        /// Reverses MoveReelSetOut by moving everything +1 on x and -1 on y from where it now is;
        /// the redraw always uses set 1, and the timer calls OnMoveComplete after 500.
        /// </summary>
        private void MoveReelSetBack()
        {
            this._bRenderDummySymbols = true;
            this._iMovingReelSet = 1;
            var flTimeStamp = PhantomUtil.PhantomGetTimeMS();
            int i = 0;
            int j = 0;

            for (i = 0; i < 6; ++i)
            {
                for (j = 1; j <= 6; ++j)
                {
                    PhantomPoint point = this._followSprites[i][j].GetMidPosition();
                    point.x++;
                    point.y--;
                    this._followSprites[i][j].QueueMove(flTimeStamp, point, REELSET_MOVE_OUT_TIME);
                }
            }

            PhantomPoint mPoint = _sprite_ReelPlate.GetMidPosition();
            mPoint.x++;
            mPoint.y--;
            _sprite_ReelPlate.QueueMove(flTimeStamp, mPoint, REELSET_MOVE_OUT_TIME);

            mPoint = _sprite_ReelFlask.GetMidPosition();
            mPoint.x++;
            mPoint.y--;
            _sprite_ReelFlask.QueueMove(flTimeStamp, mPoint, REELSET_MOVE_OUT_TIME);
            _charAnimation.MoveBGBack();

            this._moveReelSetTimer.StartTimer(REELSET_MOVE_OUT_TIME, false);
        }

        /// <summary>
        /// Ends the move on both sets: detaches follow sprites, shows rows 0 and 7 again and stops
        /// the redraw.
        /// </summary>
        private void OnMoveComplete()
        {
            this._bRenderDummySymbols = false;
            OnMoveReelSetComplete(0);
            OnMoveReelSetComplete(1);
        }

        private void OnMoveFSComplete()
        {
            OnMoveReelSetComplete(1);
        }

        /// <summary>
        /// Clears each follow sprite's queued actions before detaching it, so a move still queued
        /// does not keep running afterwards.
        /// </summary>
        private void OnMoveReelSetComplete(int pReelSet)
        {
            int i = 0;
            int j = 0;

            for (i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(pReelSet).GetReel(i) as HeidisBierHausSlotReel;

                for (j = 1; j <= 6; ++j)
                {
                    var symbol =
                        reel.GetReelSymbol(j) as HeidisBierHausHydraSymbol;

                    if (symbol.GetFollowSprite() != null)
                    {
                        (symbol.GetFollowSprite()).ClearActionsQueue();
                        symbol.SetFollowSprite(null);
                    }
                }
            }

            for (i = 0; i < 6; ++i)
            {
                var reel =
                    this.pListReelSets.At(pReelSet).GetReel(i) as HeidisBierHausSlotReel;
                var symbolImageAbove = reel.GetReelSymbol(0) as HydraSymbol;
                var symbolImageBelow = reel.GetReelSymbol(7) as HydraSymbol;
                symbolImageAbove.pSprite_Controller.SetFadeLevel(1);
                symbolImageBelow.pSprite_Controller.SetFadeLevel(1);
            }
        }

        /// <summary>
        /// Reel drags are ignored while the wheel is showing.
        /// </summary>
        protected override void HandleDraggingReels(PhantomPoint mousePos)
        {
            if (_bShowOverlaySymbols == true)
                return;

            base.HandleDraggingReels(mousePos);
        }

        /// <summary>
        /// Timer callback 3000 into the wheel; turns off wedge layers 2 to 13 of the transition
        /// comp.
        /// </summary>
        private void DisableWheelWedges()
        {
            var i = 0;
            for (i = 2; i < 14; i++)
            {
                _sprite_WheelTransIn.GetAEComp().SetLayerDisabled(i, true);
            }
        }

        /// <summary>
        /// Pays out the celebration count-up each frame: in free spins the free-spin win tracks the
        /// count minus the free-spin offset, in the base game credits grow by this frame's change,
        /// so a count going from 120 to 150 adds 30 credits.
        /// </summary>
        public override void UpdatePayingOutState()
                {
                    // Insta spins skip the count-up: all paylines count as shown and the state
                    // timer is zeroed.
                    if (bInstaSpinsEnabled == true)
                    {
                        m_bShownAllWinningPaylines = true;
                        m_fStateUpdateTimer = 0f;
                    }

                    var iTemp = pSlotCelebrationManager.GetCurrentValue();
                    if (bInstaSpinsEnabled == false)
                    {
                        pSlotCelebrationManager.UpdateAccumulator();

                        if (IsDoingFreeSpins == true)
                        {
                            m_i64FreeSpinWinAmount = (pSlotCelebrationManager.GetCurrentValue() - iFreeSpinWinOffset);
                        }
                        else
                        {
                            var delta = pSlotCelebrationManager.GetCurrentValue() - iTemp;
                            m_iCredits += delta;
                        }
                    }

                    // With insta spins a jackpot win is moved straight into the free-spin win, and
                    // the accumulator and jackpot flag are reset so it is added only once.
                    if (bInstaSpinsEnabled == true && (mathModel as HeidisBierHausMathModel).DidWinJackpots() == true)
                    {
                        m_i64FreeSpinWinAmount += pSlotCelebrationManager.GetCurrentValue();
                        (pSlotCelebrationManager as HeidisBierHausCelebration).ResetAccumulator();
                        (mathModel as HeidisBierHausMathModel)._JackpotAwarded = false;
                    }


                    if (pSlotCelebrationManager.IsWinAmountAdjusting() == false || bInstaSpinsEnabled == true)
                    {
                        // The finished-payout event is broadcast only once per payout and not for
                        // insta spins; the flag is set either way.
                        if (m_bBroadcastedFinishedPayout == false)
                        {
                            if (bInstaSpinsEnabled == false)
                            {
                                SlotEventDispatcher.Broadcast(
                                    new SlotEventFinishedPayout(
                                        -1,
                                        pSlotCelebrationManager.GetCurrentValue(),
                                        GetTotalBetAmount(true),
                                        m_eCurrentDenomination,
                                        bDreamWorld,
                                        IsDoingFreeSpins,
                                        PaidForSpin(),
                                        SlotMathSeedProvider.GetLastSeedUsed()));
                            }
                            m_bBroadcastedFinishedPayout = true;
                        }

                        if (m_bShownAllWinningPaylines == false)
                        {
                            m_fStateUpdateTimer = PhantomUtil.PhantomGetTimeMS();                          
                        }

                        // With insta spins the post-pay delay is zero, so the payout state can end
                        // on this frame.
                        if (m_bNeedToCheckPayoutStatus == true)
                        {
                            var postPayDelay = GetPostPayDelayTime();

                            if (bInstaSpinsEnabled == true)
                            {
                                postPayDelay = 0;
                            }
                            if (NeedToFinishPayoutState(postPayDelay) == true)
                            {
                                CheckPayoutStatus();
                            }
                        }
                    }
                }

        #region "QuickSpin"

        /// <summary>
        /// Passes the new cheating setting to the game's math model whenever the base toggles
        /// cheating.
        /// </summary>
        public override void HandleToggleCheating(SlotEvent e)
        {
            base.HandleToggleCheating(e);
            if (mathModel != null)
            {
                (mathModel as HeidisBierHausMathModel).IsCheatingEnabled = CONFIG_IsCheatingEnabled;
            }
        }

        #endregion
    }
}

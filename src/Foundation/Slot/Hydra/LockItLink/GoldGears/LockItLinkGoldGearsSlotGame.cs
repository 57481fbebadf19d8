/*
 * Declares the state of this slot game and builds its visuals: the sprites, per-reel animation
 * arrays and transition helpers are created from two asset maps. InitAssetBundles must run before
 * InitPhantomSprites, because sprite setup reads the Gold Gears asset map and hands the 2015 HD
 * map to the transition objects, and both maps are assigned only in InitAssetBundles. Each
 * override calls its base version first, so inherited assets and sprites exist before this game's
 * own are added. Collectables are switched on, and every reel and row of reel set 2 is added to
 * the collectables filter table.
 */
using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD;
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.GoldGears
{
    [Il2CppSetOption(Option.NullChecks , false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks , false)]
    [Il2CppSetOption(Option.DivideByZeroChecks , false)]
    public partial class LockItLinkGoldGearsSlotGame : OriginalIPSlotGame2015HD, IBonusController
    {

        private const int FINAL_FRAME_OF_SPIN_METER_NUMBERS = 0x9;

        /// <summary>
        /// Assigned in InitAssetBundles by an "as" cast of the base asset map, so it is null if
        /// that map is of another type; InitPhantomSprites passes it to both transition objects.
        /// </summary>
        private OriginalIP2015AssetMapHD _assetMap_OIP2015;

        /// <summary>
        /// Built in InitAssetBundles from the "LockItLinkGoldGears.unity3d" bundle and read
        /// throughout InitPhantomSprites, so it must be set before sprites are created.
        /// </summary>
        private LockItLinkGoldGearsAssetMap _assetMap_GoldGears;

        private HydraSymbol[] symbol_Main;

        private HydraSymbol[] symbol_LockIt;

        private HydraSymbol[] symbol_Free;

        /// <summary>
        /// Scratch reference reused in InitPhantomSprites for the intro, anticipation and per-reel
        /// jackpot compositions; it holds whichever composition was assigned last.
        /// </summary>
        private AnimatingAEComposition _aecomp;

        private PhantomSprite _sprite_BGBackground;

        private PhantomSprite _sprite_FGBackground;

        private PhantomSprite _sprite_WhiteBox;

        private PhantomSprite _sprite_BlackBox;

        private PhantomSprite _sprite_BG_Intro_Anim;

        private PhantomSprite _sprite_IntroAttachParticle;

        private PhantomSprite _sprite_BG_Intro_Movie_Timer;

        private PhantomSprite _sprite_BG_Ambient_Anim_Efx;

        private PhantomSprite _sprite_BG_Ambient_Anim;

        private PhantomSprite _sprite_BG_Overlay;

        private PhantomSprite _sprite_ReelFrame_Bkg;

        private PhantomSprite _sprite_ReelFrame;

        private PhantomSprite _sprite_Symbol_Bonus_Anticipation_Anim;

        private PhantomSprite _sprite_Symbol_Bonus_Anticipation_Anim_Efx;

        private PhantomSprite _sprite_Symbol_Bonus_Anticipation_Trail_Attach;

        private PhantomSprite _sprite_Symbol_Feature_Jackpot_Pay_Efx;

        private PhantomSprite _sprite_Symbol_Feature_Trans_Out_Door_Anim;

        private PhantomSprite _sprite_Symbol_Feature_Trans_Out_PopUp_Anim;

        private PhantomSprite _sprite_Symbol_Feature_Trans_Out_Outro_Efx;

        private PhantomSprite _sprite_Symbol_Feature_Trans_Out_Outro_Idle_Efx;

        private PhantomSprite _sprite_Symbol_Feature_Trans_Out_Outro_Exit_Efx;

        private PhantomSprite _sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim;

        private PhantomSprite _sprite_FG_Ambient_Anim;

        private PhantomSprite _sprite_FG_Ambient_Anim_Efx;

        private PhantomSprite _sprite_FG_Ambient_Elect_Anim_Efx;

        private PhantomSprite _sprite_FG_Overlay;

        private PhantomSprite _sprite_FG_ReelFrame_ReelBkg;

        private PhantomSprite _sprite_FG_ReelFrame;

        private PhantomSprite _sprite_Timer_For_LockItLinkFeatureOutroAnims;

        private PhantomSprite _sprite_Sounds;

        /// <summary>
        /// Created in InitPhantomSprites as a bare PhantomSprite with no texture or composition
        /// attached.
        /// </summary>
        private PhantomSprite _dummy_Sprite_Timer_For_Wild_Nudge;

        private PhantomSprite[] _sprite_Symbol_Bonus_Land_Anim;

        private PhantomSprite[] _sprite_Symbol_Bonus_Land_Anim_Efx;

        private PhantomSprite[] _sprite_Symbol_Bonus_Trigger_Anim;

        private PhantomSprite[] _sprite_Symbol_Bonus_Trigger_Anim_Efx;

        private PhantomSprite[] _sprite_Symbol_Feature_Wild1Down;

        private PhantomSprite[] _sprite_Symbol_Feature_Wild1Up;

        private PhantomSprite[] _sprite_Symbol_Feature_Wild2Down;

        private PhantomSprite[] _sprite_Symbol_Feature_Wild2Up;

        private PhantomSprite[] _sprite_Symbol_Feature_Jackpot_Pay_Anim;

        /// <summary>
        /// Indexed [reel][row], 5 reels by 4 entries; InitPhantomSprites fills only rows 1 to 3, so
        /// index 0 of each inner array stays null. The other [reel][row] arrays of this group are
        /// sized the same way.
        /// </summary>
        private PhantomSprite[][] _sprite_Symbol_A_Pay_Anim;

        private PhantomSprite[][] _sprite_Symbol_Wild_Pay_Anim;

        private PhantomSprite[][] _sprite_Symbol_Wild_Pay_Anim_Efx;

        private PhantomSprite[][] _sprite_Symbol_Bonus_Pay_Anim;

        private PhantomSprite[][] _sprite_Symbol_Bonus_Pay_Anim_Efx;

        private PhantomSprite[][] _sprite_Symbol_Feature_Pay_Anim;

        private PhantomPoint _point_WorldMid;

        private bool _bIsIntroMoviePlaying;

        private bool _bShouldDoBonusAnticipation;

        private bool _bDoingGrandJackpot;

        private bool _bDoingMajorJackpot;

        private bool _bDoingMinorJackpot;

        private bool _bDoingMiniJackpot;

        private int _iJackpotCheatButtonIndex;

        private int _iNumLandedFeatureSymbolsInLockItLinkFeature;

        private long _lTotalWinAmount;

        private float _fTimeForSpinMeterToWait;

        private BonusInformation _bonusInfo_FreeSpin;

        private BonusInformation _bonusInfo_FreeSpinBuzzer;

        private BonusInformation _bonusInfo_LockItLink_Anytime;

        private BonusInformation _bonusInfo_GrandJackpot;

        private BonusInformation _bonusInfo_MajorJackpot;

        private BonusInformation _bonusInfo_FreeSpinsTransInEnter;

        private BonusInformation _bonusInfo_FreeSpinsTransInExit;

        private BonusInformation _bonusInfo_FreeSpinsTransOutEnter;

        private BonusInformation _bonusInfo_FreeSpinsTransOutExit;

        private BonusInformation _bonusInfo_FreeSpinRetrigger;

        private LockItLinkGoldGearsTransIn _bonus_FreeSpinsTransIn;

        private LockItLinkGoldGearsTransOut _bonus_FreeSpinsTransOut;

        private LockItLinkGoldGearsRetrigger _bonus_FS_Retrigger;

        private bool[] _bReelCheckedAfterStopping;

        private bool[ , ] _bHasFeatureAnticipationAnimationBeenPlayed;

        private bool _bComingFromSelection;

        private bool _bDoingInitialCLumping;

        private bool _bAllReelsLocked;

        private bool _bCheatGaffLockItLinkSpin;

        private bool _bUpdatingAccumulatorForJackpotBonus;

        private bool _bPreventBankrollIncrement;

        private bool _bManuallyPlayingBangup;

        private bool _bIsDoingFeatureAnticipation;

        private AddToLockitBonus _add_To_Lock_It_Link_Bonus;

        private HydraReelsetLockitGridSource _reelset_Lock_It_Link_Source;

        private LockitGrid _lock_It_Link_Grid;

        private LockItLinkRopeAnimationHandler _rope_Animator_Handler;

        private ILockitBonusVisuals _lock_It_Link_Bonus_Visuals;

        private long _long_PreviousWinAmount;

        private int _iNumInitialLockItLinkSpins;

        private int _iCheatButtonIndex;

        public const int CHEAT_PICKEM_WINDOW_ID_FEATURE_SYMBOL_SELECTION = 0;

        private const int CHEAT_FIRST_NON_HEADER_BUTTON_ID = 0x2;

        private const int CHEAT_FIRST_FEATURE_SYMBOL_SELECTION_BLANK_BUTTON_ID = 0xF;

        private bool _bIsCheatingFeatureSymbolType = false;

        private int _iCHEATFeatureSymbolId;

        private int _iCHEATMultValue;

        private string[] _sCHEATFeatureSymbolTypes;

        private List<CellContainer> _addedCellContainers;

        private List<CellContainer> _allCellContainers;

        private List<PhantomSprite> _sprites_WinAllFeatureSymbols;

        private List<PhantomSprite> _sprite_FeatureSymbolFlashAnim;

        private List<PhantomSprite> _sprite_FeatureSymbolLandingPops;

        private List<Cell> _list_OldPositionsBeforeInitialClump;

        private List<Cell> _list_NewPositionsAfterIntialClump;

        private List<SlotSymbolPosition> _slotsymbolpositions_FeatureSymbols;

        /// <summary>
        /// Indexed [reel][row] as a 5 by 3 grid of font sprites, one per stacked sub-reel cell,
        /// paired cell for cell with _sprite_CreditValuesShadow.
        /// </summary>
        private PhantomSprite[][] _sprite_CreditValuesOnHearts;

        private PhantomSprite[][] _sprite_CreditValuesShadow;

        private PhantomSprite[] sprite_JackpotSymbolFeatureBannerInitial;

        private PhantomSprite sprite_LockItLinkSpinMeter;

        private PhantomSprite _sprite_DummyForBonuses;

        private PhantomSprite _sprite_SpinMeterHighlight;

        private PhantomSprite _sprite_SmallTally;

        private PhantomSprite _sprite_SmallTally_Font;

        private PhantomSprite _sprite_WinAllChain;

        private PhantomSprite _sprite_FeatureSymbolFliesToMiniTally;

        private PhantomSprite _sprite_LockIt_BGTrans;

        private PhantomSprite _sprite_LongLockIt_BGTrans;

        private PhantomSprite _sprite_DummyForAudio;

        private int _iTransitionIntroLickItSpinDelay;

        private int _iPreviousGameRemainButtonIndex;

        private int _iCurrentNumOfLockItLinkRespins;

        /// <summary>
        /// One flag per reel; the length 5 matches the five reels every per-reel loop in
        /// InitPhantomSprites walks.
        /// </summary>
        private bool[] _bReelWildID = new bool[5];

        /// <summary>
        /// Starts at -1, a value no 0-based array index can take.
        /// </summary>
        private int _iCurrentForcedJackpotHeartSymbol = -1;

        private int[] _iAccumulatedJackpotTypes;

        private int[] _iAccumulatedJackpotSymbolReels;

        private int[] _iNumberOfFeatureSymbolsLandedPerRow;

        private PhantomArrayList<int>[] list_LandedFeatureSymbolPositions;

        public PhantomArrayList<PhantomArrayList<WinningLineInfo>> _winninglines_FromGoingIntoFreeSpins;

        /// <summary>
        /// One entry per reel, so five in all.
        /// </summary>
        private bool[] _bSpinMeterAECompIsPlayingInTheActivateDirection = new bool[5];

        /// <summary>
        /// Both substates start at -1 rather than 0.
        /// </summary>
        private int _iMiniBonusSubstate = -1;

        private int _iMainBonusSubstate = -1;

        /// <summary>
        /// Holds 2 through 6, the same coordinate ids InitPhantomSprites computes as 2 + i_reel
        /// when placing the wild sprites: reel 0 gives 2 and reel 4 gives 6.
        /// </summary>
        private readonly int[] _iReelRectCoordIDs = new int[]
        {
            2,
            3,
            4,
            5,
            6
        };

        /// <summary>
        /// Ten values in ascending order, from 1 up to 100.
        /// </summary>
        private int[] _ints_Multipliers = new int[]
        {
            1,
            2,
            3,
            4,
            5,
            10,
            15,
            20,
            50,
            100
        };

        private int _iMultOffset = 18;

        public LockItLinkGoldGearsSlotGame() { }

        public override void InitAssetBundles(Dictionary<string , PhantomAssetBundle> pLoadedBundles , int stageWidth , int stageHeight)
        {
            // The base call comes first so assetMap_OIPBase is already set when it is cast below.
            base.InitAssetBundles(pLoadedBundles , stageWidth , stageHeight);
            // The dictionary indexer throws KeyNotFoundException if this bundle was not loaded, so
            // the game cannot start without it.
            _assetMap_GoldGears = new LockItLinkGoldGearsAssetMap(pLoadedBundles["LockItLinkGoldGears.unity3d"] , stageWidth , stageHeight);
            // An "as" cast yields null instead of throwing when the base map is some other type;
            // this null would then reach the transition constructors.
            _assetMap_OIP2015 = assetMap_OIPBase as OriginalIP2015AssetMapHD;
        }

        public override void InitPhantomSprites()
        {
            int i , j;
            // Base sprites are built first; later steps read assetMap_HydraBase and inherited
            // members such as bInstaSpinsEnabled.
            base.InitPhantomSprites();
            // Only the width of this rect is used, as the text width of every credit-value font
            // sprite in the grid loop below.
            PhantomRect textRect = _assetMap_GoldGears.coordLoader_GoldGears.GetRect(25);
            // These timer and holder sprites are bare PhantomSprite objects with no asset
            // attached.
            _dummy_Sprite_Timer_For_Wild_Nudge = new PhantomSprite();
            _sprite_DummyForBonuses = new PhantomSprite();
            _sprite_BG_Intro_Movie_Timer = new PhantomSprite();
            _sprite_WinAllChain = new PhantomSprite();
            _sprite_Sounds = new PhantomSprite();
            _sprite_Timer_For_LockItLinkFeatureOutroAnims = new PhantomSprite();
            _sprites_WinAllFeatureSymbols = new List<PhantomSprite>();
            // Created with the default point as its position.
            _sprite_FeatureSymbolFliesToMiniTally = PhantomSpriteFactory.CreateTextureSprite(_assetMap_GoldGears.pTexture_Sym_Feature_To_Tally , default(PhantomPoint) , 0f);
            // The centre of coordinate rect 0 is the anchor for the backgrounds, overlays, reel
            // frames and the retrigger object.
            _point_WorldMid = _assetMap_GoldGears.coordLoader_GoldGears.GetRect(0).Center();
            _sprite_BGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_BG_Bkg_AECompData , _point_WorldMid , 1f);
            _sprite_IntroAttachParticle = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_IntroMovie , _point_WorldMid , 1f , true , true);
            _aecomp = _assetMap_GoldGears._aeComp_IM_LockItLinkGoldGears_AECompData;
            // Layer 0xF of the intro composition is swapped for the particle sprite so the
            // particles play as part of the intro animation; this edits the asset map's
            // composition directly, with no Clone.
            _aecomp.ReplaceLayerWithPhantomSprite(0xF , _sprite_IntroAttachParticle , false);
            _aecomp.SetAttachedLayersToAnimateSimultaneously(true);
            _sprite_BG_Intro_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aecomp , _point_WorldMid , 1f);
            _sprite_BG_Ambient_Anim_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_BG_Bkg_Ambient , _point_WorldMid , 1f , true , true);
            // The ambient particle and ambient animation are started here, at setup, and are not
            // held back for any later event.
            _sprite_BG_Ambient_Anim_Efx.StartAnimation();
            _sprite_BG_Ambient_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_BG_Bkg_Ambient_AECompData , _point_WorldMid , 1f);
            _sprite_BG_Ambient_Anim.SetFadeLevel(1f);
            _sprite_BG_Ambient_Anim.StartAnimation();
            _sprite_BG_Overlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_BG_Overlay_AECompData , _point_WorldMid , 1f);
            _sprite_ReelFrame_Bkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_ReelFrame_ReelBkg_AECompData , _point_WorldMid , 1f);
            // The base-game and free-spin reel backgrounds share the same composition data and
            // differ only by the colour set on each sprite.
            _sprite_ReelFrame_Bkg.SetColor(new PhantomColor(0.7411765f , 0f , 0f , 1f));
            _sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_ReelFrame_AECompData , _point_WorldMid , 1f);
            _sprite_Symbol_Bonus_Anticipation_Anim_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Anticipation , default(PhantomPoint) , 1f , true , true);
            _sprite_Symbol_Bonus_Anticipation_Trail_Attach = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Anticipation_Trailing , _point_WorldMid , 1f , false , true);
            // The anticipation composition also comes straight from the asset map without Clone,
            // so the layer swaps below change that shared composition.
            _aecomp = _assetMap_GoldGears._aeComp_Anticipation_AECompData;
            _aecomp.SetAttachedLayersToAnimateSimultaneously(true);
            _aecomp.ReplaceLayerWithPhantomSprite(0 , _sprite_Symbol_Bonus_Anticipation_Trail_Attach , false);
            // Layer 1 gets a clone of the trailing particle sprite instead of the same instance
            // already attached to layer 0.
            _aecomp.ReplaceLayerWithPhantomSprite(1 , _sprite_Symbol_Bonus_Anticipation_Trail_Attach.Clone() , false);
            _aecomp.SetAttachedLayersToAnimateSimultaneously(true);
            // The composed anticipation sprite starts at the default point.
            _sprite_Symbol_Bonus_Anticipation_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aecomp , default(PhantomPoint) , 0f);
            _sprite_FGBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_FG_Bkg_AECompData , _point_WorldMid , 1f);
            _sprite_FG_Ambient_Anim_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FG_Ambient , _point_WorldMid , 1f , true , true);
            // Both free-spin particle effects start running as soon as they are created, like the
            // base-game ambient effects.
            _sprite_FG_Ambient_Anim_Efx.StartAnimation();
            _sprite_FG_Ambient_Elect_Anim_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FG_Ambient_Elect , _point_WorldMid , 1f , true , true);
            _sprite_FG_Ambient_Elect_Anim_Efx.StartAnimation();
            _sprite_FG_Ambient_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_FG_Bkg_Ambient_AECompData , _point_WorldMid , 1f);
            _sprite_FG_Ambient_Anim.SetFadeLevel(1f);
            _sprite_FG_Ambient_Anim.StartAnimation();
            _sprite_FG_Overlay = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_FG_Overlay_AECompData , _point_WorldMid , 1f);
            _sprite_FG_ReelFrame_ReelBkg = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_ReelFrame_ReelBkg_AECompData , _point_WorldMid , 1f);
            // Same reel background composition as the base-game sprite above, tinted with a
            // different colour.
            _sprite_FG_ReelFrame_ReelBkg.SetColor(new PhantomColor(0.5411765f , 0f , 0.7411765f , 1f));
            _sprite_FG_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_ReelFrame_AECompData , _point_WorldMid , 1f);
            // The spin meter graphics come ready-built from the asset map, which is called with
            // the argument 5.
            sprite_LockItLinkSpinMeter = _assetMap_GoldGears.GetLockItLinkSpinMeterGraphicsSetup(0x5);
            // Placed at GetRemainingSpinsCoords and drawn additively, so it brightens whatever
            // lies beneath instead of covering it.
            _sprite_SpinMeterHighlight = PhantomSpriteFactory.CreateTextureSprite(_assetMap_GoldGears.textureSpinMeterHighlight , GetRemainingSpinsCoords() , 0f);
            _sprite_SpinMeterHighlight.SetAdditive(true);
            // The small tally is scaled separately on each axis, by 0.5342 horizontally and 0.5985
            // vertically.
            _sprite_SmallTally = PhantomSpriteFactory.CreateTextureSprite(_assetMap_GoldGears.textureSmallTally , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0x26) , 0f);
            _sprite_SmallTally.SetXScale(0.5342f);
            _sprite_SmallTally.SetYScale(0.5985f);
            // The font sprite starts with empty text and takes its centre and its width from the
            // same coordinate rect, 0x27.
            _sprite_SmallTally_Font = PhantomSpriteFactory.CreateFontSprite(_assetMap_GoldGears.font_SmallTally , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0x27) , 0f , string.Empty , _assetMap_GoldGears.coordLoader_GoldGears.GetRect(0x27).w);
            // The retrigger object is built at the world midpoint and then given the Gold Gears
            // assets with InitAssets straight after construction.
            _bonus_FS_Retrigger = new LockItLinkGoldGearsRetrigger(_point_WorldMid);
            _bonus_FS_Retrigger.InitAssets(_assetMap_GoldGears);
            // The outro, idle and exit particles and the door and pop-up animations all centre on
            // coordinate 0.
            _sprite_Symbol_Feature_Trans_Out_Outro_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FG_Outro , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 1f , true , true);
            _sprite_Symbol_Feature_Trans_Out_Outro_Idle_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FG_Outro_Idle , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 1f , true , true);
            _sprite_Symbol_Feature_Trans_Out_Outro_Exit_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FG_Outro_Exit , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 1f , true , true);
            _sprite_Symbol_Feature_Trans_Out_Door_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_FG_Doors_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 0f);
            _sprite_Symbol_Feature_Trans_Out_PopUp_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_FG_Outro_PopUp_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 0f);
            _sprite_Symbol_Feature_Jackpot_Trans_In_Pop_Up_Anim = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_FG_Jackpot_Outro_PopUp_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 0f);
            // Per-reel arrays are allocated with five slots, one per reel; the loop further down
            // fills them.
            _sprite_Symbol_Bonus_Land_Anim = new PhantomSprite[5];
            _sprite_Symbol_Bonus_Land_Anim_Efx = new PhantomSprite[5];
            _sprite_Symbol_A_Pay_Anim = new PhantomSprite[5][];
            _sprite_Symbol_Feature_Pay_Anim = new PhantomSprite[5][];
            _sprite_Symbol_Wild_Pay_Anim = new PhantomSprite[5][];
            _sprite_Symbol_Wild_Pay_Anim_Efx = new PhantomSprite[5][];
            _sprite_Symbol_Bonus_Trigger_Anim = new PhantomSprite[5];
            _sprite_Symbol_Bonus_Trigger_Anim_Efx = new PhantomSprite[5];
            _sprite_Symbol_Bonus_Pay_Anim = new PhantomSprite[5][];
            _sprite_Symbol_Bonus_Pay_Anim_Efx = new PhantomSprite[5][];
            _sprite_Symbol_Feature_Wild1Down = new PhantomSprite[5];
            _sprite_Symbol_Feature_Wild1Up = new PhantomSprite[5];
            _sprite_Symbol_Feature_Wild2Down = new PhantomSprite[5];
            _sprite_Symbol_Feature_Wild2Up = new PhantomSprite[5];
            _sprite_Symbol_Feature_Jackpot_Pay_Anim = new PhantomSprite[5];
            // Both accumulated-jackpot arrays hold one int per reel, all 0 after allocation.
            _iAccumulatedJackpotTypes = new int[5];
            _iAccumulatedJackpotSymbolReels = new int[5];
            sprite_JackpotSymbolFeatureBannerInitial = new PhantomSprite[5];
            // Two particle sprites are built from the same feature-intro particle data, neither
            // cloned.
            _sprite_LockIt_BGTrans = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FeatureIntro , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 1f , true , true);
            _sprite_LongLockIt_BGTrans = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_FeatureIntro , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0) , 1f , true , true);
            // The white box uses the texture from the shared Hydra base asset map rather than the
            // Gold Gears map.
            _sprite_WhiteBox = PhantomSpriteFactory.CreateTextureSprite(assetMap_HydraBase.pTexture_whiteBox , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(7) , 0f);
            // Scaled by 100 from its texture size, as is the black box below.
            _sprite_WhiteBox.SetScale(100f);
            _sprite_BlackBox = PhantomSpriteFactory.CreateTextureSprite(_assetMap_GoldGears.pTexture_Black_Overlay , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(0x17) , 0.5f);
            _sprite_BlackBox.SetScale(100f);
            // The transition objects receive delegates bound to this instance, so they call back
            // into the game to reset symbol animations and check payout status. bInstaSpinsEnabled
            // is a bool passed by value, so they get only its value at this moment and do not see
            // later changes.
            _bonus_FreeSpinsTransIn = new LockItLinkGoldGearsTransIn(_assetMap_OIP2015 , _assetMap_GoldGears , new LockItLinkGoldGearsTransIn.ResetSymbolAnimationsDelegate(ResetSymbolAnimationsForTransitions) , new LockItLinkGoldGearsTransIn.CheckPayOutStatusDelegate(CheckPayoutStatus) , bInstaSpinsEnabled);
            // The outro transition also gets a callback that restarts the ambient and storyboard
            // music.
            _bonus_FreeSpinsTransOut = new LockItLinkGoldGearsTransOut(_assetMap_OIP2015 , _assetMap_GoldGears , new LockItLinkGoldGearsTransOut.ResetSymbolAnimationsDelegate(ResetSymbolAnimationsForTransitions) , new LockItLinkGoldGearsTransOut.CheckPayOutStatusDelegate(CheckPayoutStatus) , new LockItLinkGoldGearsTransOut.StartAmbientAndStoryboardMusicDelegate(StartAmbientAndStoryboardMusic) , bInstaSpinsEnabled);
            _sprite_CreditValuesOnHearts = new PhantomSprite[5][];
            _sprite_CreditValuesShadow = new PhantomSprite[5][];
            // Builds a 5 by 3 grid: for each reel i and row j, a font sprite with empty text and a
            // shadow texture sprite, both centred on GetRectForStackedSubReel(i, j).
            for ( i = 0 ; i < _sprite_CreditValuesOnHearts.Length ; i++ )
            {
                _sprite_CreditValuesOnHearts[i] = new PhantomSprite[3];
                _sprite_CreditValuesShadow[i] = new PhantomSprite[3];
                for ( j = 0 ; j < _sprite_CreditValuesOnHearts[i].Length ; j++ )
                {
                    // The width argument resolves to textRect.w: with a width of 120, the rect
                    // spans x -60 to 60 and its w is 120.
                    _sprite_CreditValuesOnHearts[i][j] = PhantomSpriteFactory.CreateFontSprite(_assetMap_GoldGears.font_Tally , GetRectForStackedSubReel(i , j).Center() , 0f , string.Empty , new PhantomRect(-textRect.w / 2f , 0f , textRect.w , 0f).w);
                    _sprite_CreditValuesShadow[i][j] = PhantomSpriteFactory.CreateTextureSprite(_assetMap_GoldGears.textureShadow , GetRectForStackedSubReel(i , j).Center() , 0f);
                }
            }
            // Creates every per-reel animation for reels 0 to 4; unlike the setup above, most
            // compositions and particles here are cloned per sprite, so each reel animates on its
            // own.
            for ( int i_reel = 0 ; i_reel < 5 ; i_reel++ )
            {
                _sprite_Symbol_Bonus_Land_Anim[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Bns_Land_AECompData.Clone() , default(PhantomPoint) , 0f);
                _sprite_Symbol_Bonus_Land_Anim_Efx[i_reel] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Sym_Bns_Land.Clone() , default(PhantomPoint) , 1f , true , true);
                _sprite_Symbol_A_Pay_Anim[i_reel] = new PhantomSprite[4];
                _sprite_Symbol_Feature_Pay_Anim[i_reel] = new PhantomSprite[4];
                _sprite_Symbol_Wild_Pay_Anim[i_reel] = new PhantomSprite[4];
                _sprite_Symbol_Wild_Pay_Anim_Efx[i_reel] = new PhantomSprite[4];
                _sprite_Symbol_Bonus_Pay_Anim[i_reel] = new PhantomSprite[4];
                _sprite_Symbol_Bonus_Pay_Anim_Efx[i_reel] = new PhantomSprite[4];
                // Rows are addressed 1 to 3, leaving index 0 of each four-slot inner array null.
                for ( j = 0x1 ; j <= 0x3 ; j++ )
                {
                    // The A and feature pay animations are placed on the symbol midpoint from
                    // GetAppropriateReelSet for this reel and row; the wild and bonus pay sprites
                    // start at the default point.
                    _sprite_Symbol_A_Pay_Anim[i_reel][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_A_Pay_AECompData.Clone() , GetAppropriateReelSet().GetSymbolMidPosition(i_reel , j) , 0f);
                    _sprite_Symbol_Feature_Pay_Anim[i_reel][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Feature_Pay_AECompData.Clone() , GetAppropriateReelSet().GetSymbolMidPosition(i_reel , j) , 0f);
                    _sprite_Symbol_Wild_Pay_Anim[i_reel][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Wild_Pay_AECompData.Clone() , default(PhantomPoint) , 0f);
                    _sprite_Symbol_Wild_Pay_Anim_Efx[i_reel][j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Sym_Wild_Pay.Clone() , default(PhantomPoint) , 1f , true , true);
                    _sprite_Symbol_Bonus_Pay_Anim[i_reel][j] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Bns_Pay_AECompData.Clone() , default(PhantomPoint) , 0f);
                    _sprite_Symbol_Bonus_Pay_Anim_Efx[i_reel][j] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Sym_Bns_Pay.Clone() , default(PhantomPoint) , 1f , true , true);
                }
                // The field is reassigned on each reel; after the loop it refers to reel 4's
                // particle sprite. Each reel's particle comes from
                // _particle_Sym_Feature_Pay[0][i_reel] and is not cloned.
                _sprite_Symbol_Feature_Jackpot_Pay_Efx = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Sym_Feature_Pay[0x0][i_reel] , default(PhantomPoint) , 1f , true , true);
                _aecomp = _assetMap_GoldGears._aeComp_Sym_Feature_Jackpot_Pay_AECompData.Clone();
                // Layer 4 of this reel's own cloned jackpot-pay composition receives the particle,
                // which then animates together with the other layers.
                _aecomp.ReplaceLayerWithPhantomSprite(0x4 , _sprite_Symbol_Feature_Jackpot_Pay_Efx , false);
                _aecomp.SetAttachedLayersToAnimateSimultaneously(true);
                _sprite_Symbol_Feature_Jackpot_Pay_Anim[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aecomp , default(PhantomPoint) , 0f);
                _sprite_Symbol_Bonus_Trigger_Anim[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Bns_Trigger_AECompData.Clone() , default(PhantomPoint) , 0f);
                _sprite_Symbol_Bonus_Trigger_Anim_Efx[i_reel] = PhantomSpriteFactory.CreateParticleSprite(_assetMap_GoldGears._particle_Sym_Bns_Pay.Clone() , default(PhantomPoint) , 1f , true , true);
                // The four wild sprites per reel use shared composition data without Clone and sit
                // at coordinate 2 + i_reel, so reel 0 uses coordinate 2 and reel 4 uses coordinate
                // 6.
                _sprite_Symbol_Feature_Wild1Down[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Feature_Wild1Down_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(2 + i_reel) , 0f);
                _sprite_Symbol_Feature_Wild1Up[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Feature_Wild1Up_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(2 + i_reel) , 0f);
                _sprite_Symbol_Feature_Wild2Down[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Feature_Wild2Down_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(2 + i_reel) , 0f);
                _sprite_Symbol_Feature_Wild2Up[i_reel] = PhantomSpriteFactory.CreateAnimatingAECompSprite(_assetMap_GoldGears._aeComp_Sym_Feature_Wild2Up_AECompData , _assetMap_GoldGears.coordLoader_GoldGears.GetMidPoint(2 + i_reel) , 0f);
            }
        }

        public override bool CollectablesEnabled()
        {
            // Always true, so collectables are enabled for this game in every case.
            return true;
        }

        protected override void SetupCollectablesInfo(CollectablesSlotInfo collectableInfo)
        {
            // The base setup runs first, then the reel-set info for reel sets 0, 1 and 2 is set.
            base.SetupCollectablesInfo(collectableInfo);
            collectableInfo.SetReelSetInfo(0 , 0xF , -0x1);
            collectableInfo.SetReelSetInfo(0x1 , 0xF , 0x0);
            collectableInfo.SetReelSetInfo(0x2 , 0xF , 0x3);
            // The reel count comes from reel set 2 itself, and rows 0 to 2 of each reel are added;
            // with 5 reels that is 15 ReelFilterAdd calls.
            for ( int i = 0 ; i < pListReelSets[0x2].GetNumberOfReels() ; i++ )
            {
                for ( int j = 0 ; j < 0x3 ; j++ )
                {
                    pSlotCollectablesManager.filterTableController.ReelFilterAdd(0x2 , i , j);
                }
            }
        }
    }
}

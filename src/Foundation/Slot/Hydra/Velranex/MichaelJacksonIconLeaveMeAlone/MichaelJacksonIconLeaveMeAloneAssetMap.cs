/*
 * Loads the animation compositions, particle systems, textures, fonts, sound samples, payline data
 * and math loader for one slot game by name from the asset bundle given to the constructor, and
 * keeps them in public fields for other game code to read. The constructor only forwards to
 * AssetMap, so every field declared here stays at its default until InitializeAssets runs. That
 * method runs the base initialization, reads coordinates, paylines and math, then fills single
 * fields and index-keyed arrays, lists and dictionaries, setting loop and kill flags on objects
 * after fetching them. Several collections use the index to pick a multiplier tier or variant, and
 * some slots are never assigned. CreatePhantomSamples turns a name tag and a count into a sample
 * array, and the class attributes switch off IL2CPP null, array-bounds and divide-by-zero checks
 * for its code.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.MichaelJacksonIconLeaveMeAlone;

[Il2CppSetOption(Option.DivideByZeroChecks, false)]
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public partial class MichaelJacksonIconLeaveMeAloneAssetMap : AssetMap
{
    /// <summary>
    /// Keyed by position in the base symbol name list built in InitializeAssets: 0 is BG_Sym_Wild,
    /// 1 to 10 are BG_Sym_A to BG_Sym_J, 11 is BG_Sym_Bonus_Pay, 12 BB_Sym_Wild, 13
    /// BG_Sym_Wild_Alt_Pay and 14 BG_Sym_Wild_Ext. Each value comes from its own
    /// GetAeComposition(...).Clone() call, not from the matching _aeComp_ field.
    /// </summary>
    public Dictionary<int, AnimatingAEComposition> _aeComps_BaseSymbolAEComps;

    /// <summary>
    /// Uses the same keys 0 to 14 as _aeComps_BaseSymbolAEComps, but each entry gets SetEndFrame(0)
    /// right after it is stored. The other dictionary's entries get no end-frame change in this
    /// class.
    /// </summary>
    public Dictionary<int, AnimatingAEComposition> _aeComps_BaseSymbolAECompsForReels;

    /// <summary>
    /// Holds keys 1, 2 and 3 for LMA_Sym_A, LMA_Sym_B and LMA_Sym_C. Key 0 is never added because
    /// its name slot is empty, so the Dictionary indexer throws KeyNotFoundException for key 0 and
    /// TryGetValue returns false.
    /// </summary>
    public Dictionary<int, AnimatingAEComposition> _aeComps_LeaveMeAloneSymbolAEComps;

    /// <summary>
    /// Same keys 1 to 3 as _aeComps_LeaveMeAloneSymbolAEComps, with SetEndFrame(0) applied to each
    /// entry after it is stored; key 0 is absent here too.
    /// </summary>
    public Dictionary<int, AnimatingAEComposition> _aeComps_LeaveMeAloneSymbolAECompsForReels;

    /// <summary>
    /// Two slots: index 0 is filled from _aeComp_LMA_WhooHoo_Dog_AECompData and index 1 from
    /// _aeComp_LMA_WhooHoo_Rocket_AECompData, each after its
    /// SetAttachedLayersToAnimateSimultaneously(true) call. _particles_LMAWhooHoo uses the same
    /// dog-then-rocket order.
    /// </summary>
    public AnimatingAEComposition[] _aeComps_LMAWhooHoo;

    public AnimatingAEComposition _aeComp_BB_Bkg_AECompData;

    public AnimatingAEComposition _aeComp_BB_Mulit_FiveX_AECompData;

    public AnimatingAEComposition _aeComp_BB_Mulit_OneX_AECompData;

    public AnimatingAEComposition _aeComp_BB_Mulit_ThreeX_AECompData;

    public AnimatingAEComposition _aeComp_BB_Mulit_TwoX_AECompData;

    public AnimatingAEComposition _aeComp_BB_Multiplier_AECompData;

    public AnimatingAEComposition _aeComp_BB_ReelFrame_AECompData;

    public AnimatingAEComposition _aeComp_BB_Sym_PlusOne_AECompData;

    public AnimatingAEComposition _aeComp_BB_Sym_Wild_AECompData;

    public AnimatingAEComposition _aeComp_BB_Speaker_AECompData;

    public AnimatingAEComposition _aeComp_BG_Bkg_AECompData;

    public AnimatingAEComposition _aeComp_BG_Bkg_Ext_AECompData;

    public AnimatingAEComposition _aeComp_BG_Logo_AECompData;

    public AnimatingAEComposition _aeComp_BG_Meter_AECompData;

    public AnimatingAEComposition _aeComp_BG_ReelFrame_AECompData;

    public AnimatingAEComposition _aeComp_BG_ReelFrame_Ext_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_A_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_Bonus_Land_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_Bonus_Pay_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_B_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_C_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_D_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_E_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_F_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_G_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_H_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_I_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_J_AECompData;

    /// <summary>
    /// Assigned twice in InitializeAssets. Only the second fetch gets the relative clip rect, and
    /// that second result is what this field holds once initialization ends.
    /// </summary>
    public AnimatingAEComposition _aeComp_BG_Sym_WildClipped_AECompData;

    /// <summary>
    /// Loaded as a single field, separately from the cloned BG_Sym_Wild entries stored under key 0
    /// of the two base-symbol dictionaries.
    /// </summary>
    public AnimatingAEComposition _aeComp_BG_Sym_Wild_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_Wild_Alt_Pay_AECompData;

    public AnimatingAEComposition _aeComp_BG_Sym_Wild_Ext_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_Enter_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_Enter_Bkg_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_Exit_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_Idle_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_Idle_Bkg_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_WinText_BigWin_AECompData;

    public AnimatingAEComposition _aeComp_Celebration_WinText_ColossalWin_AECompData;

    public AnimatingAEComposition _aeComp_LMA_ReelFrame_AECompData;

    public AnimatingAEComposition _aeComp_LMA_Sym_A_AECompData;

    public AnimatingAEComposition _aeComp_LMA_Sym_B_AECompData;

    public AnimatingAEComposition _aeComp_LMA_Sym_C_AECompData;

    public AnimatingAEComposition _aeComp_LMA_TopFrame_AECompData;

    public AnimatingAEComposition _aeComp_LMA_WhooHoo_Dog_AECompData;

    public AnimatingAEComposition _aeComp_LMA_WhooHoo_Rocket_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_ATTACH_Speaker_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_BB_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Bonus_Text_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Credit_Text_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_LMA_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Meter_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Meter_YouWon_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Record_AECompData;

    public AnimatingAEComposition _aecomp_PickEm_Record_Flips_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Record_Picks_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Trans_In_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_Center_Idle_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_Center_Text_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_Intro_EFX_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_Trans_FG_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_Win_Credit_AECompData;

    public AnimatingAEComposition _aeComp_PickEm_Wheel_Win_FG_AECompData;

    public AnimatingAEComposition _aeComp_Transition_Wipe_AECompData;

    /// <summary>
    /// Four slots indexed by multiplier tier: 1 is TwoX, 2 ThreeX and 3 FiveX, and slot 0 is never
    /// assigned. _particles_BoomBoxTrails, _particles_BoomBoxSpatters, _particles_BoomBoxImpacts
    /// and _samples_BoomBoxMultipliers use the same layout.
    /// </summary>
    public PhantomParticleSystem[] _particles_BoomBoxMulti;

    /// <summary>
    /// Slots 1 to 3 hold the TwoX, ThreeX and FiveX trail systems, each with bKillOnStop set to
    /// true as soon as it is stored; slot 0 is never assigned.
    /// </summary>
    public PhantomParticleSystem[] _particles_BoomBoxTrails;

    public PhantomParticleSystem[] _particles_BoomBoxSpatters;

    public PhantomParticleSystem[] _particles_BoomBoxImpacts;

    /// <summary>
    /// Slots 1 and 2 match the other BoomBox arrays (TwoX, ThreeX), but slot 0 holds a OneX exit
    /// and slot 3 is never assigned. For index 3 this array therefore gives its default value while
    /// the other BoomBox arrays give a FiveX entry.
    /// </summary>
    public PhantomParticleSystem[] _particles_BoomBoxMultiExit;

    /// <summary>
    /// Holds _particle_LMA_DogSparks at index 0 and _particle_LMA_WhooHoo_Rocket at index 1, added
    /// only after both fields are loaded. It is a List, while the matching composition and sample
    /// collections are arrays.
    /// </summary>
    public List<PhantomParticleSystem> _particles_LMAWhooHoo;

    public PhantomParticleSystem _particle_ATTACH_BB_Sym_Wild;

    public PhantomParticleSystem _particle_ATTACH_Celebration_EnterBehindStatue;

    public PhantomParticleSystem _particle_ATTACH_Celebration_EnterYellowTrail01;

    public PhantomParticleSystem _particle_ATTACH_Celebration_EnterYellowTrail02;

    public PhantomParticleSystem _particle_ATTACH_Celebration_EnterYellowTrail03;

    public PhantomParticleSystem _particle_ATTACH_PickEm_Trans_In01;

    public PhantomParticleSystem _particle_ATTACH_PickEm_Trans_In02;

    public PhantomParticleSystem _particle_ATTACH_Sym_Bonus_Land;

    public PhantomParticleSystem _particle_ATTACH_Sym_Bonus_Pay;

    public PhantomParticleSystem _particle_BB_BkgDisco;

    public PhantomParticleSystem _particle_BB_BkgSpeakers;

    public PhantomParticleSystem _particle_BB_Multi;

    public PhantomParticleSystem _particle_BB_Multi_Bubbles;

    public PhantomParticleSystem _particle_BB_Multi_FiveX;

    public PhantomParticleSystem _particle_BB_Multi_ThreeX;

    public PhantomParticleSystem _particle_BB_Multi_TwoX;

    public PhantomParticleSystem _particle_BB_Sym_PlusOne;

    public PhantomParticleSystem _particle_BB_Sym_PlusOne_Land;

    public PhantomParticleSystem _particle_BB_Sym_PlusOne_Trail;

    public PhantomParticleSystem _particle_BG_BKG_Ambient;

    public PhantomParticleSystem _particle_BG_BKG_EXT_Ambient;

    public PhantomParticleSystem _particle_BG_Burst;

    public PhantomParticleSystem _particle_BG_Logo;

    public PhantomParticleSystem _particle_BG_Precog_Movie;

    public PhantomParticleSystem _particle_BG_Reel_Anticipation;

    public PhantomParticleSystem _particle_BG_Sym_A_Mid;

    public PhantomParticleSystem _particle_BG_Sym_B_Mid;

    public PhantomParticleSystem _particle_BG_Sym_C_Mid;

    public PhantomParticleSystem _particle_BG_Sym_D;

    public PhantomParticleSystem _particle_BG_Sym_D_AboveSparkles;

    public PhantomParticleSystem _particle_BG_Sym_E;

    public PhantomParticleSystem _particle_BG_Sym_F;

    public PhantomParticleSystem _particle_BG_Sym_Front;

    public PhantomParticleSystem _particle_BG_Sym_Wild;

    public PhantomParticleSystem _particle_BG_Wild_Bad_2x2;

    public PhantomParticleSystem _particle_BG_Wild_Bad_2x3;

    public PhantomParticleSystem _particle_BG_Wild_Bad_2x4;

    public PhantomParticleSystem _particle_BG_Wild_Bad_3x2;

    public PhantomParticleSystem _particle_BG_Wild_Bad_3x3;

    public PhantomParticleSystem _particle_BG_Wild_EQ;

    public PhantomParticleSystem _particle_BG_Wild_EQ_Pink_Reveal;

    public PhantomParticleSystem _particle_BG_Wild_EQ_Red_Reveal;

    public PhantomParticleSystem _particle_BG_Wild_Trans_In_Symbol;

    public PhantomParticleSystem _particle_BG_Wild_Trans_In_Trail;

    public PhantomParticleSystem _particle_Celebration_EnterTop;

    public PhantomParticleSystem _particle_Celebration_Exit;

    public PhantomParticleSystem _particle_Celebration_Idle;

    public PhantomParticleSystem _particle_LMA_DogSparks;

    public PhantomParticleSystem _particle_LMA_Payline;

    public PhantomParticleSystem _particle_LMA_Sym_A_Bkg;

    public PhantomParticleSystem _particle_LMA_Sym_A_FrameEFX;

    public PhantomParticleSystem _particle_LMA_Sym_B;

    public PhantomParticleSystem _particle_LMA_Sym_C;

    public PhantomParticleSystem _particle_LMA_WhooHoo_Rocket;

    public PhantomParticleSystem _particle_Meter_Sparkle;

    public PhantomParticleSystem _particle_MJ_BigWin_Coins;

    public PhantomParticleSystem _particle_MJ_BigWin_Gems;

    public PhantomParticleSystem _particle_Pickem_Bonus_Text;

    public PhantomParticleSystem _particle_Pickem_Credit_Text;

    public PhantomParticleSystem _particle_PickEm_GoldBurst;

    public PhantomParticleSystem _particle_PickEm_PinkBurst_Mini;

    public PhantomParticleSystem _particle_PickEm_Record_Picks;

    public PhantomParticleSystem _particle_PickEm_Wheel_Trans_FG;

    public PhantomParticleSystem _particle_Sym_Bonus_LandTop;

    public PhantomParticleSystem _particle_Sym_Bonus_PayTop;

    public PhantomParticleSystem _particle_Transition_Wipe;

    public PhantomParticleSystem _particle_Wheel_Intro;

    public PhantomParticleSystem _particle_Wheel_Intro_Trail;

    public PhantomParticleSystem _particle_Wheel_Win_Trail;

    public PhantomParticleSystem _particle_Wheel_Win_Trail_FG;

    public PhantomParticleSystem _particle_Wheel_Win_Wedge_Credits;

    public PhantomParticleSystem _particle_Wheel_Win_Wedge_FG;

    /// <summary>
    /// Loaded with GetPhantomTextureFromJSON under a JSON entry name that often differs from the
    /// field name; this one uses Wheel_Pointer.
    /// </summary>
    public PhantomTexture _texture_WheelPointer;

    /// <summary>
    /// Loaded from LMA_Movie_Still. The Alpha field below loads LMA_Sym_Wild_Lock and
    /// _texture_LeaveMeAloneFullReelWild loads LMA_Sym_Wild, so the field names do not show which
    /// entry each holds.
    /// </summary>
    public PhantomTexture _texture_LeaveMeAloneMovieStill;

    public PhantomTexture _texture_LeaveMeAloneMovieStillAlpha;

    public PhantomTexture _texture_LeaveMeAloneFullReelWild;

    /// <summary>
    /// Loaded from the IMG_BeamofLight entry, and the last texture fetched in InitializeAssets even
    /// though it is declared here.
    /// </summary>
    public PhantomTexture _texture_LMALightsForGoldfish;

    public PhantomTexture _texture_BoomBoxScrubber;

    public PhantomTexture _texture_BoomBoxScrubBar;

    public PhantomTexture _texture_EqualizerTop;

    public PhantomTexture _texture_EqualizerBot;

    /// <summary>
    /// Each field loads the BadWild entry whose numbers follow the words in its name: ThreeCrossTwo
    /// loads BadWild_3x2, TwoCrossThree BadWild_2x3, ThreeCrossThree BadWild_3x3 and FourCrossTwo
    /// BadWild_4x2.
    /// </summary>
    public PhantomTexture _texture_BadWild_ThreeCrossTwo;

    public PhantomTexture _texture_BadWild_TwoCrossThree;

    public PhantomTexture _texture_BadWild_ThreeCrossThree;

    public PhantomTexture _texture_BadWild_FourCrossTwo;

    /// <summary>
    /// These are four separate fields loaded from PickEm_Mult_2x to PickEm_Mult_5x. Unlike the
    /// BoomBox particle and sample arrays, they include a 4X entry.
    /// </summary>
    public PhantomTexture _texture_Multiplier_2X;

    public PhantomTexture _texture_Multiplier_3X;

    public PhantomTexture _texture_Multiplier_4X;

    public PhantomTexture _texture_Multiplier_5X;

    public PhantomFont _font_Dot_Font;

    public PhantomFont _font_CreditsMeter;

    public PhantomFont _font_BB;

    /// <summary>
    /// Samples fetched as arrays either come from CreatePhantomSamples or are built by hand in
    /// InitializeAssets. Each index holds one numbered or named sample, as set out where the array
    /// is filled.
    /// </summary>
    public PhantomSample[] _samples_Reel_Stops;

    public PhantomSample[] _samples_BaseBangups;

    public PhantomSample[] _samples_BaseEqualizerBangups;

    public PhantomSample[] _samples_BaseBadWildBangups;

    public PhantomSample[] _samples_BaseStingers;

    public PhantomSample[] _samples_BaseEqualizerStingers;

    public PhantomSample[] _samples_BaseBadWildStingers;

    public PhantomSample[] _samples_Bonus_Triggers;

    public PhantomSample[] _samples_LMA_WhooHoos;

    /// <summary>
    /// Index 0 is MJ3_LMA_FG_BonusRack_Colossal and index 1 is MJ3_FG_BeatIt_BonusRack_High.
    /// _samples_CelebrationStingers uses the same order for the LMA and BeatIt snap-out samples.
    /// </summary>
    public PhantomSample[] _samples_Celebrations;

    public PhantomSample[] _samples_CelebrationStingers;

    /// <summary>
    /// Keys 1, 2 and 3 each hold a sample loaded from MJ3_Boombox_BeatIt_Plus1FG_Hita. Key 0 and
    /// keys above 3 are absent, so the indexer throws KeyNotFoundException for them.
    /// </summary>
    public Dictionary<int, PhantomSample> _samples_PlusOneFreeGameLandingSoundsBeatIt;

    /// <summary>
    /// Same key layout 1 to 3 as the BeatIt dictionary, each filled from
    /// MJ3_Boombox_BJ_Plus1FG_Hita.
    /// </summary>
    public Dictionary<int, PhantomSample> _samples_PlusOneFreeGameLandingSoundsBillieJean;

    public PhantomSample[] _samples_BoomBoxMultipliers;

    /// <summary>
    /// This array and the three single-entry LeaveMeAlone and BoomBox bangup and stinger arrays are
    /// not loaded on their own. They are filled from the celebration arrays: the LeaveMeAlone ones
    /// from index 0 and the BoomBox ones from index 1.
    /// </summary>
    public PhantomSample[] _samples_LeaveMeAloneBangups;

    public PhantomSample[] _samples_LeaveMeAloneStingers;

    public PhantomSample[] _samples_BoomBoxBangups;

    public PhantomSample[] _samples_BoomBoxStingers;

    public PhantomSample _sample_MJ3_BB_BeatIt_CreditStop;

    public PhantomSample _sample_MJ3_BB_BeatIt_CreditSync;

    public PhantomSample _sample_MJ3_BB_BeatIt_Loop;

    public PhantomSample _sample_MJ3_BB_BJ_CreditStop;

    public PhantomSample _sample_MJ3_BB_BJ_CreditSync;

    public PhantomSample _sample_MJ3_BB_BJ_Loop;

    public PhantomSample _sample_MJ3_BG_ReelSpin;

    public PhantomSample _sample_MJ3_BG_Wild_WindUp_Middle;

    public PhantomSample _sample_MJ3_BonusPick_CrowdLoop;

    public PhantomSample _sample_MJ3_BonusPick_Touch_BoomBox;

    public PhantomSample _sample_MJ3_BonusPick_Touch_BOW_LMA;

    public PhantomSample _sample_MJ3_Boombox_BeatIt_Plus1FG_Shoot1;

    public PhantomSample _sample_MJ3_Boombox_BeatIt_Transition;

    public PhantomSample _sample_MJ3_Boombox_BJ_Plus1FG_Shoot1;

    public PhantomSample _sample_MJ3_Boombox_Wheel_Hit;

    public PhantomSample _sample_MJ3_Intro;

    public PhantomSample _sample_MJ3_LMA_FG_CreditStop;

    public PhantomSample _sample_MJ3_LMA_FG_CreditSync;

    public PhantomSample _sample_MJ3_LMA_FG_Loop;

    public PhantomSample _sample_MJ3_LMA_WildLock;

    public PhantomSample _sample_MJ3_PickOutro_Muliplier;

    public PhantomSample _sample_MJ3_PreCog;

    public PhantomSample _sample_MJ3_Wheel_CreditAward;

    public PhantomSample _sample_MJ3_Wheel_CreditToBonusPick;

    public PhantomSample _sample_MJ3_Wheel_Hit_Credits;

    public PhantomSample _sample_MJ3_Wheel_Hit_LMA;

    public PhantomSample _sample_MJ3_Wheel_RiseLoop_01;

    public PhantomSample _sample_MJ3_Wheel_RiseLoop_02;

    public PhantomSample _sample_MJ3_Wheel_TouchToSpin;

    public PhantomSample _sample_MJ3_Wheel_TransIn;

    public PhantomSample _sample_MJ3_Wheel_WaitLoop;

    public PhantomSample _sample_MJ3_Wheel_WindUp;

    public PhantomSample _sample_MJ3_WildFeature_Loop;

    public PhantomSample _sample_MJ3_WildFeature_Reveal;

    public PhantomSample _sample_MJ3_WildFeature_TransIn;

    public PhantomSample _sample_MJ3_WildFeature_WildHit;

    public PhantomSample _sample_MJ3_Wild_Hit;

    public PhantomSample _sample_MJ3_Wild_Loop_Bad;

    /// <summary>
    /// Set from GetMathLoader() in InitializeAssets, right after the coordinate loader and
    /// paylines.
    /// </summary>
    public MathLoader mathLoader_Game;

    /// <summary>
    /// Built by the PaylineConfigData constructor from the MJ_Icon_Paylines text asset data.
    /// </summary>
    public PaylineConfigData pPaylines;

    /// <summary>
    /// Passes the bundle and stage size to AssetMap along with a fixed true as the last argument.
    /// No asset field is set here, so they all keep default values until InitializeAssets runs.
    /// </summary>
    public MichaelJacksonIconLeaveMeAloneAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
        : base(pBundle, stageWidth, stageHeight, true)
    {
    }

    /// <summary>
    /// Loads everything in a set order: base setup, coordinates, paylines and math, the symbol
    /// composition dictionaries, single compositions and their flags, particle systems and their
    /// arrays, textures, fonts and then samples. Each flag change, such as SetLoopFlag or
    /// bKillOnStop, comes after the fetch that fills that field, so it acts on the object the field
    /// holds at that moment.
    /// </summary>
    protected override void InitializeAssets()
    {
        // The base initialization runs before any lookup this class makes.
        base.InitializeAssets();
        // Stores the coords loader in the inherited assetMapCoordLoader before any other step of
        // this method, including the later Coords.GetRect call.
        assetMapCoordLoader = GetCoordLoader("coords");
        // The payline configuration is parsed once here from the named text asset and kept for the
        // life of the map.
        pPaylines = new PaylineConfigData(GetTextAssetData("MJ_Icon_Paylines"));
        mathLoader_Game = GetMathLoader();
        _aeComps_BaseSymbolAEComps = new Dictionary<int, AnimatingAEComposition>();
        _aeComps_BaseSymbolAECompsForReels = new Dictionary<int, AnimatingAEComposition>();
        // The position in this array becomes the dictionary key, so reordering or inserting a name
        // shifts the keys of both base-symbol dictionaries. For example, BG_Sym_Bonus_Pay sits at
        // position 11, so both of its clones are stored under key 11.
        string[] baseSymbolNames = new string[15]
        {
            "BG_Sym_Wild", "BG_Sym_A", "BG_Sym_B", "BG_Sym_C", "BG_Sym_D",
            "BG_Sym_E", "BG_Sym_F", "BG_Sym_G", "BG_Sym_H", "BG_Sym_I",
            "BG_Sym_J", "BG_Sym_Bonus_Pay", "BB_Sym_Wild", "BG_Sym_Wild_Alt_Pay", "BG_Sym_Wild_Ext"
        };
        // The bound is the literal 15, equal to the array length. A name added to the array also
        // needs this bound raised, or the new entry is never loaded.
        for (int i = 0; i < 15; i++)
        {
            // An empty name would be skipped and its key left absent. Every name in this list is
            // non-empty, so all fifteen keys get filled.
            if (baseSymbolNames[i] != string.Empty)
            {
                _aeComps_BaseSymbolAEComps[i] = GetAeComposition(baseSymbolNames[i] + "_AECompData").Clone();
                // A second GetAeComposition(...).Clone() call for the same name fills the reel
                // dictionary, so the end-frame change below is made on the result of this call and
                // not on the entry stored just above.
                _aeComps_BaseSymbolAECompsForReels[i] = GetAeComposition(baseSymbolNames[i] + "_AECompData").Clone();
                // Reaches the clone through the dictionary entry just written, so this must stay
                // after that assignment.
                _aeComps_BaseSymbolAECompsForReels[i].SetEndFrame(0);
            }
        }

        _aeComps_LeaveMeAloneSymbolAEComps = new Dictionary<int, AnimatingAEComposition>();
        _aeComps_LeaveMeAloneSymbolAECompsForReels = new Dictionary<int, AnimatingAEComposition>();
        // Index 0 is empty, so the loop below skips it and the three LMA symbols land on keys 1 to
        // 3. This loop is bounded by Length rather than a literal.
        string[] lmaSymbolNames = new string[4] { string.Empty, "LMA_Sym_A", "LMA_Sym_B", "LMA_Sym_C" };
        for (int i = 0; i < lmaSymbolNames.Length; i++)
        {
            // The same empty-name test as in the base loop, written as a negated equality; with
            // this array it skips only index 0.
            if (!(lmaSymbolNames[i] == string.Empty))
            {
                _aeComps_LeaveMeAloneSymbolAEComps[i] = GetAeComposition(lmaSymbolNames[i] + "_AECompData").Clone();
                _aeComps_LeaveMeAloneSymbolAECompsForReels[i] = GetAeComposition(lmaSymbolNames[i] + "_AECompData").Clone();
                _aeComps_LeaveMeAloneSymbolAECompsForReels[i].SetEndFrame(0);
            }
        }

        // The compositions below are fetched directly, with no Clone, by adding the _AECompData
        // suffix. Most of their flags are set after the whole block of fetches.
        _aeComp_BB_Bkg_AECompData = GetAeComposition("BB_Bkg_AECompData");
        _aeComp_BB_Mulit_FiveX_AECompData = GetAeComposition("BB_Mulit_FiveX_AECompData");
        _aeComp_BB_Mulit_OneX_AECompData = GetAeComposition("BB_Mulit_OneX_AECompData");
        _aeComp_BB_Mulit_ThreeX_AECompData = GetAeComposition("BB_Mulit_ThreeX_AECompData");
        _aeComp_BB_Mulit_TwoX_AECompData = GetAeComposition("BB_Mulit_TwoX_AECompData");
        _aeComp_BB_Multiplier_AECompData = GetAeComposition("BB_Multiplier_AECompData");
        _aeComp_BB_ReelFrame_AECompData = GetAeComposition("BB_ReelFrame_AECompData");
        _aeComp_BB_Sym_PlusOne_AECompData = GetAeComposition("BB_Sym_PlusOne_AECompData");
        _aeComp_BB_Sym_Wild_AECompData = GetAeComposition("BB_Sym_Wild_AECompData");
        _aeComp_BB_Speaker_AECompData = GetAeComposition("BB_Speaker_AECompData");
        _aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
        _aeComp_BG_Bkg_Ext_AECompData = GetAeComposition("BG_Bkg_Ext_AECompData");
        _aeComp_BG_Logo_AECompData = GetAeComposition("BG_Logo_AECompData");
        _aeComp_BG_Meter_AECompData = GetAeComposition("BG_Meter_AECompData");
        _aeComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");
        _aeComp_BG_ReelFrame_Ext_AECompData = GetAeComposition("BG_ReelFrame_Ext_AECompData");
        _aeComp_BG_Sym_A_AECompData = GetAeComposition("BG_Sym_A_AECompData");
        _aeComp_BG_Sym_Bonus_Land_AECompData = GetAeComposition("BG_Sym_Bonus_Land_AECompData");
        _aeComp_BG_Sym_Bonus_Pay_AECompData = GetAeComposition("BG_Sym_Bonus_Pay_AECompData");
        _aeComp_BG_Sym_B_AECompData = GetAeComposition("BG_Sym_B_AECompData");
        _aeComp_BG_Sym_C_AECompData = GetAeComposition("BG_Sym_C_AECompData");
        _aeComp_BG_Sym_D_AECompData = GetAeComposition("BG_Sym_D_AECompData");
        _aeComp_BG_Sym_E_AECompData = GetAeComposition("BG_Sym_E_AECompData");
        _aeComp_BG_Sym_F_AECompData = GetAeComposition("BG_Sym_F_AECompData");
        _aeComp_BG_Sym_G_AECompData = GetAeComposition("BG_Sym_G_AECompData");
        _aeComp_BG_Sym_H_AECompData = GetAeComposition("BG_Sym_H_AECompData");
        _aeComp_BG_Sym_I_AECompData = GetAeComposition("BG_Sym_I_AECompData");
        _aeComp_BG_Sym_J_AECompData = GetAeComposition("BG_Sym_J_AECompData");
        _aeComp_BG_Sym_WildClipped_AECompData = GetAeComposition("BG_Sym_WildClipped_AECompData");
        _aeComp_BG_Sym_Wild_AECompData = GetAeComposition("BG_Sym_Wild_AECompData");
        _aeComp_BG_Sym_Wild_Alt_Pay_AECompData = GetAeComposition("BG_Sym_Wild_Alt_Pay_AECompData");
        _aeComp_BG_Sym_Wild_Ext_AECompData = GetAeComposition("BG_Sym_Wild_Ext_AECompData");
        _aeComp_Celebration_Enter_AECompData = GetAeComposition("Celebration_Enter_AECompData");
        _aeComp_Celebration_Enter_Bkg_AECompData = GetAeComposition("Celebration_Enter_Bkg_AECompData");
        _aeComp_Celebration_Exit_AECompData = GetAeComposition("Celebration_Exit_AECompData");
        _aeComp_Celebration_Idle_AECompData = GetAeComposition("Celebration_Idle_AECompData");
        _aeComp_Celebration_Idle_Bkg_AECompData = GetAeComposition("Celebration_Idle_Bkg_AECompData");
        _aeComp_Celebration_WinText_BigWin_AECompData = GetAeComposition("Celebration_WinText_BigWin_AECompData");
        _aeComp_Celebration_WinText_ColossalWin_AECompData = GetAeComposition("Celebration_WinText_ColossalWin_AECompData");
        _aeComp_LMA_ReelFrame_AECompData = GetAeComposition("LMA_ReelFrame_AECompData");
        _aeComp_LMA_Sym_A_AECompData = GetAeComposition("LMA_Sym_A_AECompData");
        _aeComp_LMA_Sym_B_AECompData = GetAeComposition("LMA_Sym_B_AECompData");
        _aeComp_LMA_Sym_C_AECompData = GetAeComposition("LMA_Sym_C_AECompData");
        _aeComp_LMA_TopFrame_AECompData = GetAeComposition("LMA_TopFrame_AECompData");
        // The two-slot array is created first. Each WhooHoo composition is then fetched, given
        // simultaneous attached-layer animation and stored, Dog at 0 and Rocket at 1.
        _aeComps_LMAWhooHoo = new AnimatingAEComposition[2];
        _aeComp_LMA_WhooHoo_Dog_AECompData = GetAeComposition("LMA_WhooHoo_Dog_AECompData");
        _aeComp_LMA_WhooHoo_Dog_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComps_LMAWhooHoo[0] = _aeComp_LMA_WhooHoo_Dog_AECompData;
        _aeComp_LMA_WhooHoo_Rocket_AECompData = GetAeComposition("LMA_WhooHoo_Rocket_AECompData");
        _aeComp_LMA_WhooHoo_Rocket_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComps_LMAWhooHoo[1] = _aeComp_LMA_WhooHoo_Rocket_AECompData;
        _aeComp_PickEm_ATTACH_Speaker_AECompData = GetAeComposition("PickEm_ATTACH_Speaker_AECompData");
        _aeComp_PickEm_BB_AECompData = GetAeComposition("PickEm_BB_AECompData");
        _aeComp_PickEm_Bonus_Text_AECompData = GetAeComposition("PickEm_Bonus_Text_AECompData");
        _aeComp_PickEm_Credit_Text_AECompData = GetAeComposition("PickEm_Credit_Text_AECompData");
        _aeComp_PickEm_LMA_AECompData = GetAeComposition("PickEm_LMA_AECompData");
        _aeComp_PickEm_Meter_AECompData = GetAeComposition("PickEm_Meter_AECompData");
        _aeComp_PickEm_Meter_YouWon_AECompData = GetAeComposition("PickEm_Meter_YouWon_AECompData");
        _aeComp_PickEm_Record_AECompData = GetAeComposition("PickEm_Record_AECompData");
        _aecomp_PickEm_Record_Flips_AECompData = GetAeComposition("PickEm_Record_Flips_AECompData");
        _aeComp_PickEm_Record_Picks_AECompData = GetAeComposition("PickEm_Record_Picks_AECompData");
        _aeComp_PickEm_Trans_In_AECompData = GetAeComposition("PickEm_Trans_In_AECompData");
        _aeComp_PickEm_Wheel_AECompData = GetAeComposition("PickEm_Wheel_AECompData");
        _aeComp_PickEm_Wheel_Center_Idle_AECompData = GetAeComposition("PickEm_Wheel_Center_Idle_AECompData");
        _aeComp_PickEm_Wheel_Center_Text_AECompData = GetAeComposition("PickEm_Wheel_Center_Text_AECompData");
        _aeComp_PickEm_Wheel_Intro_EFX_AECompData = GetAeComposition("PickEm_Wheel_Intro_EFX_AECompData");
        _aeComp_PickEm_Wheel_Trans_FG_AECompData = GetAeComposition("PickEm_Wheel_Trans_FG_AECompData");
        _aeComp_PickEm_Wheel_Win_Credit_AECompData = GetAeComposition("PickEm_Wheel_Win_Credit_AECompData");
        _aeComp_PickEm_Wheel_Win_FG_AECompData = GetAeComposition("PickEm_Wheel_Win_FG_AECompData");
        _aeComp_Transition_Wipe_AECompData = GetAeComposition("Transition_Wipe_AECompData");
        // Per-composition settings begin here. Each call targets a field filled above, so none of
        // these lines can be moved ahead of the matching fetch.
        _aeComp_BB_Sym_PlusOne_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_BG_Logo_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_BG_Sym_Bonus_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        // The speaker, the two win-text compositions, the two wheel-center compositions and the
        // LMA top frame are the ones given SetLoopFlag(true, -1f) in this method.
        _aeComp_BB_Speaker_AECompData.SetLoopFlag(true, -1f);
        _aeComp_BG_Bkg_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_BG_Bkg_Ext_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_Celebration_WinText_BigWin_AECompData.SetLoopFlag(true, -1f);
        _aeComp_Celebration_WinText_ColossalWin_AECompData.SetLoopFlag(true, -1f);
        // BG_Sym_WildClipped is fetched again here, replacing the value set earlier. Only this
        // second result gets the relative clip rect built from Coords.GetRect(6).
        _aeComp_BG_Sym_WildClipped_AECompData = GetAeComposition("BG_Sym_WildClipped_AECompData");
        _aeComp_BG_Sym_WildClipped_AECompData.CreateRelativeClipRect(Coords.GetRect(6));
        _aeComp_Celebration_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        // Wheel_Center_Idle is the only composition that gets both the simultaneous-layers setting
        // and the loop flag; each of the others in this block gets one or the other.
        _aeComp_PickEm_Wheel_Center_Idle_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Wheel_Center_Idle_AECompData.SetLoopFlag(true, -1f);
        _aeComp_PickEm_Wheel_Center_Text_AECompData.SetLoopFlag(true, -1f);
        _aeComp_PickEm_Wheel_Intro_EFX_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Trans_In_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Wheel_Trans_FG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Wheel_Win_Credit_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Wheel_Win_FG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Meter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_PickEm_Record_Picks_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        _aeComp_LMA_TopFrame_AECompData.SetLoopFlag(true, -1f);
        // Particle systems are looked up by their bare names, without the _AECompData suffix used
        // for compositions.
        _particle_ATTACH_BB_Sym_Wild = GetParticleSystem("ATTACH_BB_Sym_Wild");
        _particle_ATTACH_Celebration_EnterBehindStatue = GetParticleSystem("ATTACH_Celebration_EnterBehindStatue");
        _particle_ATTACH_Celebration_EnterYellowTrail01 = GetParticleSystem("ATTACH_Celebration_EnterYellowTrail01");
        _particle_ATTACH_Celebration_EnterYellowTrail02 = GetParticleSystem("ATTACH_Celebration_EnterYellowTrail02");
        _particle_ATTACH_Celebration_EnterYellowTrail03 = GetParticleSystem("ATTACH_Celebration_EnterYellowTrail03");
        _particle_ATTACH_PickEm_Trans_In01 = GetParticleSystem("ATTACH_PickEm_Trans_In01");
        _particle_ATTACH_PickEm_Trans_In02 = GetParticleSystem("ATTACH_PickEm_Trans_In02");
        _particle_ATTACH_Sym_Bonus_Land = GetParticleSystem("ATTACH_Sym_Bonus_Land");
        _particle_ATTACH_Sym_Bonus_Pay = GetParticleSystem("ATTACH_Sym_Bonus_Pay");
        _particle_BB_BkgDisco = GetParticleSystem("BB_BkgDisco");
        _particle_BB_BkgSpeakers = GetParticleSystem("BB_BkgSpeakers");
        _particle_BB_Multi = GetParticleSystem("BB_Multi");
        _particle_BB_Multi_Bubbles = GetParticleSystem("BB_Multi_Bubbles");
        _particle_BB_Multi_FiveX = GetParticleSystem("BB_Multi_FiveX");
        _particle_BB_Multi_ThreeX = GetParticleSystem("BB_Multi_ThreeX");
        _particle_BB_Multi_TwoX = GetParticleSystem("BB_Multi_TwoX");
        _particle_BB_Sym_PlusOne = GetParticleSystem("BB_Sym_PlusOne");
        _particle_BB_Sym_PlusOne_Land = GetParticleSystem("BB_Sym_PlusOne_Land");
        _particle_BB_Sym_PlusOne_Trail = GetParticleSystem("BB_Sym_PlusOne_Trail");
        _particle_BG_BKG_Ambient = GetParticleSystem("BG_BKG_Ambient");
        _particle_BG_BKG_EXT_Ambient = GetParticleSystem("BG_BKG_EXT_Ambient");
        _particle_BG_Burst = GetParticleSystem("BG_Burst");
        _particle_BG_Logo = GetParticleSystem("BG_Logo");
        _particle_BG_Precog_Movie = GetParticleSystem("BG_Precog_Movie");
        _particle_BG_Reel_Anticipation = GetParticleSystem("BG_Reel_Anticipation");
        _particle_BG_Sym_A_Mid = GetParticleSystem("BG_Sym_A_Mid");
        _particle_BG_Sym_B_Mid = GetParticleSystem("BG_Sym_B_Mid");
        _particle_BG_Sym_C_Mid = GetParticleSystem("BG_Sym_C_Mid");
        _particle_BG_Sym_D = GetParticleSystem("BG_Sym_D");
        _particle_BG_Sym_D_AboveSparkles = GetParticleSystem("BG_Sym_D_AboveSparkles");
        _particle_BG_Sym_E = GetParticleSystem("BG_Sym_E");
        _particle_BG_Sym_F = GetParticleSystem("BG_Sym_F");
        _particle_BG_Sym_Front = GetParticleSystem("BG_Sym_Front");
        _particle_BG_Sym_Wild = GetParticleSystem("BG_Sym_Wild");
        _particle_BG_Wild_Bad_2x2 = GetParticleSystem("BG_Wild_Bad_2x2");
        _particle_BG_Wild_Bad_2x3 = GetParticleSystem("BG_Wild_Bad_2x3");
        _particle_BG_Wild_Bad_2x4 = GetParticleSystem("BG_Wild_Bad_2x4");
        _particle_BG_Wild_Bad_3x2 = GetParticleSystem("BG_Wild_Bad_3x2");
        _particle_BG_Wild_Bad_3x3 = GetParticleSystem("BG_Wild_Bad_3x3");
        _particle_BG_Wild_EQ = GetParticleSystem("BG_Wild_EQ");
        _particle_BG_Wild_EQ_Pink_Reveal = GetParticleSystem("BG_Wild_EQ_Pink_Reveal");
        _particle_BG_Wild_EQ_Red_Reveal = GetParticleSystem("BG_Wild_EQ_Red_Reveal");
        _particle_BG_Wild_Trans_In_Symbol = GetParticleSystem("BG_Wild_Trans_In_Symbol");
        _particle_BG_Wild_Trans_In_Trail = GetParticleSystem("BG_Wild_Trans_In_Trail");
        _particle_Celebration_EnterTop = GetParticleSystem("Celebration_EnterTop");
        _particle_Celebration_Exit = GetParticleSystem("Celebration_Exit");
        _particle_Celebration_Idle = GetParticleSystem("Celebration_Idle");
        _particle_LMA_DogSparks = GetParticleSystem("LMA_DogSparks");
        _particle_LMA_Payline = GetParticleSystem("LMA_Payline");
        _particle_LMA_Sym_A_Bkg = GetParticleSystem("LMA_Sym_A_Bkg");
        _particle_LMA_Sym_A_FrameEFX = GetParticleSystem("LMA_Sym_A_FrameEFX");
        _particle_LMA_Sym_B = GetParticleSystem("LMA_Sym_B");
        _particle_LMA_Sym_C = GetParticleSystem("LMA_Sym_C");
        _particle_LMA_WhooHoo_Rocket = GetParticleSystem("LMA_WhooHoo_Rocket");
        _particle_Meter_Sparkle = GetParticleSystem("Meter_Sparkle");
        _particle_MJ_BigWin_Coins = GetParticleSystem("MJ_BigWin_Coins");
        _particle_MJ_BigWin_Gems = GetParticleSystem("MJ_BigWin_Gems");
        _particle_Pickem_Bonus_Text = GetParticleSystem("Pickem_Bonus_Text");
        _particle_Pickem_Credit_Text = GetParticleSystem("Pickem_Credit_Text");
        _particle_PickEm_GoldBurst = GetParticleSystem("PickEm_GoldBurst");
        _particle_PickEm_PinkBurst_Mini = GetParticleSystem("PickEm_PinkBurst_Mini");
        _particle_PickEm_Record_Picks = GetParticleSystem("PickEm_Record_Picks");
        _particle_PickEm_Wheel_Trans_FG = GetParticleSystem("PickEm_Wheel_Trans_FG");
        _particle_Sym_Bonus_LandTop = GetParticleSystem("Sym_Bonus_LandTop");
        _particle_Sym_Bonus_PayTop = GetParticleSystem("Sym_Bonus_PayTop");
        _particle_Transition_Wipe = GetParticleSystem("Transition_Wipe");
        _particle_Wheel_Intro = GetParticleSystem("Wheel_Intro");
        _particle_Wheel_Intro_Trail = GetParticleSystem("Wheel_Intro_Trail");
        _particle_Wheel_Win_Trail = GetParticleSystem("Wheel_Win_Trail");
        _particle_Wheel_Win_Trail_FG = GetParticleSystem("Wheel_Win_Trail_FG");
        _particle_Wheel_Win_Wedge_Credits = GetParticleSystem("Wheel_Win_Wedge_Credits");
        _particle_Wheel_Win_Wedge_FG = GetParticleSystem("Wheel_Win_Wedge_FG");
        // Each of the four BoomBox arrays below has four slots and fills only slots 1 to 3, with
        // TwoX, ThreeX and FiveX. Their entries come from separate GetParticleSystem calls even
        // where a name was already fetched for a single field, as BB_Multi_TwoX was above.
        _particles_BoomBoxMulti = new PhantomParticleSystem[4];
        _particles_BoomBoxMulti[1] = GetParticleSystem("BB_Multi_TwoX");
        _particles_BoomBoxMulti[2] = GetParticleSystem("BB_Multi_ThreeX");
        _particles_BoomBoxMulti[3] = GetParticleSystem("BB_Multi_FiveX");
        _particles_BoomBoxTrails = new PhantomParticleSystem[4];
        _particles_BoomBoxTrails[1] = GetParticleSystem("BB_Multi_TwoX_Trail");
        // Each trail gets bKillOnStop right after it is stored and before the next slot is filled,
        // so all three trail slots end up with the flag set.
        _particles_BoomBoxTrails[1].bKillOnStop = true;
        _particles_BoomBoxTrails[2] = GetParticleSystem("BB_Multi_ThreeX_Trail");
        _particles_BoomBoxTrails[2].bKillOnStop = true;
        _particles_BoomBoxTrails[3] = GetParticleSystem("BB_Multi_FiveX_Trail");
        _particles_BoomBoxTrails[3].bKillOnStop = true;
        _particles_BoomBoxSpatters = new PhantomParticleSystem[4];
        _particles_BoomBoxSpatters[1] = GetParticleSystem("BB_Multi_TwoX_Spatter");
        _particles_BoomBoxSpatters[2] = GetParticleSystem("BB_Multi_ThreeX_Spatter");
        _particles_BoomBoxSpatters[3] = GetParticleSystem("BB_Multi_FiveX_Spatter");
        _particles_BoomBoxImpacts = new PhantomParticleSystem[4];
        _particles_BoomBoxImpacts[1] = GetParticleSystem("BB_Multi_TwoX_Impact");
        _particles_BoomBoxImpacts[2] = GetParticleSystem("BB_Multi_ThreeX_Impact");
        _particles_BoomBoxImpacts[3] = GetParticleSystem("BB_Multi_FiveX_Impact");
        // This array starts at slot 0 with a OneX exit and stops at slot 2 with ThreeX, so slot 3
        // is left unassigned, unlike the FiveX slot of the other BoomBox arrays.
        _particles_BoomBoxMultiExit = new PhantomParticleSystem[4];
        _particles_BoomBoxMultiExit[0] = GetParticleSystem("BB_Multi_OneX_Exit");
        _particles_BoomBoxMultiExit[1] = GetParticleSystem("BB_Multi_TwoX_Exit");
        _particles_BoomBoxMultiExit[2] = GetParticleSystem("BB_Multi_ThreeX_Exit");
        // Built from the two fields loaded above, so it must come after their GetParticleSystem
        // calls or it would hold the fields' default values.
        _particles_LMAWhooHoo = new List<PhantomParticleSystem>();
        _particles_LMAWhooHoo.Add(_particle_LMA_DogSparks);
        _particles_LMAWhooHoo.Add(_particle_LMA_WhooHoo_Rocket);
        // bKillOnStop is set only on the systems listed here and on the BoomBox trails. Every
        // other system keeps whatever value it had when GetParticleSystem returned it.
        _particle_ATTACH_Celebration_EnterBehindStatue.bKillOnStop = true;
        _particle_ATTACH_PickEm_Trans_In01.bKillOnStop = true;
        _particle_ATTACH_PickEm_Trans_In02.bKillOnStop = true;
        _particle_BG_BKG_EXT_Ambient.bKillOnStop = true;
        _particle_BG_Reel_Anticipation.bKillOnStop = true;
        _particle_Meter_Sparkle.bKillOnStop = true;
        _particle_BB_BkgDisco.bKillOnStop = true;
        _particle_Wheel_Win_Trail.bKillOnStop = true;
        _particle_Wheel_Win_Trail_FG.bKillOnStop = true;
        _particle_Wheel_Intro.bKillOnStop = true;
        _particle_Wheel_Intro_Trail.bKillOnStop = true;
        _particle_BG_Sym_D_AboveSparkles.bKillOnStop = true;
        _particle_BG_Sym_Front.bKillOnStop = true;
        _particle_BG_Wild_Trans_In_Trail.bKillOnStop = true;
        // Only these three systems, Celebration_Idle and the two Wheel_Win_Wedge systems, are set
        // to loop in this method.
        _particle_Celebration_Idle.SetLoopFlag(true);
        _particle_Wheel_Win_Wedge_Credits.SetLoopFlag(true);
        _particle_Wheel_Win_Wedge_FG.SetLoopFlag(true);
        _texture_WheelPointer = GetPhantomTextureFromJSON("Wheel_Pointer");
        _texture_LeaveMeAloneMovieStill = GetPhantomTextureFromJSON("LMA_Movie_Still");
        _texture_LeaveMeAloneMovieStillAlpha = GetPhantomTextureFromJSON("LMA_Sym_Wild_Lock");
        _texture_LeaveMeAloneFullReelWild = GetPhantomTextureFromJSON("LMA_Sym_Wild");
        _texture_BoomBoxScrubber = GetPhantomTextureFromJSON("BB_Scrub");
        _texture_BoomBoxScrubBar = GetPhantomTextureFromJSON("BB_ScrubBar");
        _texture_EqualizerTop = GetPhantomTextureFromJSON("BG_Wild_EQ_Top");
        _texture_EqualizerBot = GetPhantomTextureFromJSON("BG_Wild_EQ_Bot");
        _texture_BadWild_ThreeCrossTwo = GetPhantomTextureFromJSON("BadWild_3x2");
        _texture_BadWild_TwoCrossThree = GetPhantomTextureFromJSON("BadWild_2x3");
        _texture_BadWild_ThreeCrossThree = GetPhantomTextureFromJSON("BadWild_3x3");
        _texture_BadWild_FourCrossTwo = GetPhantomTextureFromJSON("BadWild_4x2");
        _texture_Multiplier_2X = GetPhantomTextureFromJSON("PickEm_Mult_2x");
        _texture_Multiplier_3X = GetPhantomTextureFromJSON("PickEm_Mult_3x");
        _texture_Multiplier_4X = GetPhantomTextureFromJSON("PickEm_Mult_4x");
        _texture_Multiplier_5X = GetPhantomTextureFromJSON("PickEm_Mult_5x");
        _texture_LMALightsForGoldfish = GetPhantomTextureFromJSON("IMG_BeamofLight");
        // All three fonts come from the Font1 asset and differ only in the prefix string passed
        // second: dot_font_, PickEm_Font_ and BB_Font_.
        _font_Dot_Font = GetPhantomFont("Font1", "dot_font_");
        _font_CreditsMeter = GetPhantomFont("Font1", "PickEm_Font_");
        _font_BB = GetPhantomFont("Font1", "BB_Font_");
        // Tagged calls build numbered names. Surround_ReelStop_ with count 5 loads
        // Surround_ReelStop_1 through Surround_ReelStop_5 into indices 0 to 4, and MJ3_BG_Ant with
        // count 3 loads MJ3_BG_Ant1 to MJ3_BG_Ant3.
        _samples_Reel_Stops = CreatePhantomSamples("Surround_ReelStop_", 5, doesSampleNameHaveTags: true);
        _samples_Bonus_Triggers = CreatePhantomSamples("MJ3_BG_Ant", 3, doesSampleNameHaveTags: true);
        // Each untagged call with count 1 gives a one-slot array whose only entry is the sample
        // named exactly by the tag, with no number appended.
        _samples_BaseBangups = CreatePhantomSamples("MJ3_BG_CreditSync", 1, doesSampleNameHaveTags: false);
        _samples_BaseEqualizerBangups = CreatePhantomSamples("MJ3_WildFeature_CreditSync", 1, doesSampleNameHaveTags: false);
        _samples_BaseBadWildBangups = CreatePhantomSamples("MJ3_Wild_Loop_Bad_CreditSync", 1, doesSampleNameHaveTags: false);
        _samples_BaseStingers = CreatePhantomSamples("MJ3_BG_CreditStop", 1, doesSampleNameHaveTags: false);
        _samples_BaseEqualizerStingers = CreatePhantomSamples("MJ3_WildFeature_CreditStop", 1, doesSampleNameHaveTags: false);
        _samples_BaseBadWildStingers = CreatePhantomSamples("MJ3_Bad_Snapout", 1, doesSampleNameHaveTags: false);
        // The remaining single samples are loaded one by one with GetPhantomSample(name, true),
        // and the field name repeats the asset name after the _sample_ prefix.
        _sample_MJ3_BB_BeatIt_CreditStop = GetPhantomSample("MJ3_BB_BeatIt_CreditStop", true);
        _sample_MJ3_BB_BeatIt_CreditSync = GetPhantomSample("MJ3_BB_BeatIt_CreditSync", true);
        _sample_MJ3_BB_BeatIt_Loop = GetPhantomSample("MJ3_BB_BeatIt_Loop", true);
        _sample_MJ3_BB_BJ_CreditStop = GetPhantomSample("MJ3_BB_BJ_CreditStop", true);
        _sample_MJ3_BB_BJ_CreditSync = GetPhantomSample("MJ3_BB_BJ_CreditSync", true);
        _sample_MJ3_BB_BJ_Loop = GetPhantomSample("MJ3_BB_BJ_Loop", true);
        _sample_MJ3_BG_ReelSpin = GetPhantomSample("MJ3_BG_ReelSpin", true);
        _sample_MJ3_BG_Wild_WindUp_Middle = GetPhantomSample("MJ3_BG_Wild_WindUp_Middle", true);
        _sample_MJ3_BonusPick_CrowdLoop = GetPhantomSample("MJ3_BonusPick_CrowdLoop", true);
        _sample_MJ3_BonusPick_Touch_BoomBox = GetPhantomSample("MJ3_BonusPick_Touch_BoomBox", true);
        _sample_MJ3_BonusPick_Touch_BOW_LMA = GetPhantomSample("MJ3_BonusPick_Touch_BOW_LMA", true);
        _sample_MJ3_Boombox_BeatIt_Plus1FG_Shoot1 = GetPhantomSample("MJ3_Boombox_BeatIt_Plus1FG_Shoot1", true);
        _sample_MJ3_Boombox_BeatIt_Transition = GetPhantomSample("MJ3_Boombox_BeatIt_Transition", true);
        _sample_MJ3_Boombox_BJ_Plus1FG_Shoot1 = GetPhantomSample("MJ3_Boombox_BJ_Plus1FG_Shoot1", true);
        _sample_MJ3_Boombox_Wheel_Hit = GetPhantomSample("MJ3_Boombox_Wheel_Hit", true);
        _sample_MJ3_Intro = GetPhantomSample("MJ3_Intro", true);
        _sample_MJ3_LMA_FG_CreditStop = GetPhantomSample("MJ3_LMA_FG_CreditStop", true);
        _sample_MJ3_LMA_FG_CreditSync = GetPhantomSample("MJ3_LMA_FG_CreditSync", true);
        _sample_MJ3_LMA_FG_Loop = GetPhantomSample("MJ3_LMA_FG_Loop", true);
        // Loaded in the middle of the LMA samples. Index 0 is MJ3_LMA_Rocket_Dog and index 1 is
        // MJ3_LMA_Rocket_Monkey_Far, the same 0/1 order as the WhooHoo compositions.
        _samples_LMA_WhooHoos = new PhantomSample[2];
        _samples_LMA_WhooHoos[0] = GetPhantomSample("MJ3_LMA_Rocket_Dog", true);
        _samples_LMA_WhooHoos[1] = GetPhantomSample("MJ3_LMA_Rocket_Monkey_Far", true);
        _sample_MJ3_LMA_WildLock = GetPhantomSample("MJ3_LMA_WildLock", true);
        _sample_MJ3_PickOutro_Muliplier = GetPhantomSample("MJ3_PickOutro_Muliplier", true);
        _sample_MJ3_PreCog = GetPhantomSample("MJ3_PreCog", true);
        _sample_MJ3_Wheel_CreditAward = GetPhantomSample("MJ3_Wheel_CreditAward", true);
        _sample_MJ3_Wheel_CreditToBonusPick = GetPhantomSample("MJ3_Wheel_CreditToBonusPick", true);
        _sample_MJ3_Wheel_Hit_Credits = GetPhantomSample("MJ3_Wheel_Hit_Credits", true);
        _sample_MJ3_Wheel_Hit_LMA = GetPhantomSample("MJ3_Wheel_Hit_LMA", true);
        _sample_MJ3_Wheel_RiseLoop_01 = GetPhantomSample("MJ3_Wheel_RiseLoop_01", true);
        _sample_MJ3_Wheel_RiseLoop_02 = GetPhantomSample("MJ3_Wheel_RiseLoop_02", true);
        _sample_MJ3_Wheel_TouchToSpin = GetPhantomSample("MJ3_Wheel_TouchToSpin", true);
        _sample_MJ3_Wheel_TransIn = GetPhantomSample("MJ3_Wheel_TransIn", true);
        _sample_MJ3_Wheel_WaitLoop = GetPhantomSample("MJ3_Wheel_WaitLoop", true);
        _sample_MJ3_Wheel_WindUp = GetPhantomSample("MJ3_Wheel_WindUp", true);
        _sample_MJ3_WildFeature_Loop = GetPhantomSample("MJ3_WildFeature_Loop", true);
        _sample_MJ3_WildFeature_Reveal = GetPhantomSample("MJ3_WildFeature_Reveal", true);
        _sample_MJ3_WildFeature_TransIn = GetPhantomSample("MJ3_WildFeature_TransIn", true);
        _sample_MJ3_WildFeature_WildHit = GetPhantomSample("MJ3_WildFeature_WildHit", true);
        _sample_MJ3_Wild_Hit = GetPhantomSample("MJ3_Wild_Hit", true);
        _sample_MJ3_Wild_Loop_Bad = GetPhantomSample("MJ3_Wild_Loop_Bad", true);
        // Both celebration arrays must be filled before the four single-entry arrays below, which
        // read their entries. Index 0 feeds the LeaveMeAlone arrays and index 1 feeds the BoomBox
        // arrays.
        _samples_Celebrations = new PhantomSample[2];
        _samples_Celebrations[0] = GetPhantomSample("MJ3_LMA_FG_BonusRack_Colossal", true);
        _samples_Celebrations[1] = GetPhantomSample("MJ3_FG_BeatIt_BonusRack_High", true);
        _samples_CelebrationStingers = new PhantomSample[2];
        _samples_CelebrationStingers[0] = GetPhantomSample("MJ3_LMA_FG_Outro_SnapOut", true);
        _samples_CelebrationStingers[1] = GetPhantomSample("MJ3_FG_BeatIt_Outro_SnapOut", true);
        _samples_LeaveMeAloneBangups = new PhantomSample[1];
        // Takes the value already in _samples_Celebrations[0] instead of loading the asset again;
        // the stinger, BoomBox bangup and BoomBox stinger arrays below follow the same pattern.
        _samples_LeaveMeAloneBangups[0] = _samples_Celebrations[0];
        _samples_LeaveMeAloneStingers = new PhantomSample[1];
        _samples_LeaveMeAloneStingers[0] = _samples_CelebrationStingers[0];
        _samples_BoomBoxBangups = new PhantomSample[1];
        _samples_BoomBoxBangups[0] = _samples_Celebrations[1];
        _samples_BoomBoxStingers = new PhantomSample[1];
        _samples_BoomBoxStingers[0] = _samples_CelebrationStingers[1];
        _samples_PlusOneFreeGameLandingSoundsBeatIt = new Dictionary<int, PhantomSample>();
        _samples_PlusOneFreeGameLandingSoundsBillieJean = new Dictionary<int, PhantomSample>();
        // Keys 1 to 3 each get their own GetPhantomSample call with the same name in both
        // dictionaries, so the three keys hold samples loaded under one name. Key 0 is never
        // added.
        for (int j = 1; j <= 3; j++)
        {
            _samples_PlusOneFreeGameLandingSoundsBeatIt[j] = GetPhantomSample("MJ3_Boombox_BeatIt_Plus1FG_Hita", true);
            _samples_PlusOneFreeGameLandingSoundsBillieJean[j] = GetPhantomSample("MJ3_Boombox_BJ_Plus1FG_Hita", true);
        }

        // Same slot layout as the BoomBox particle arrays: 1 is 2X, 2 is 3X, 3 is 5X, and slot 0
        // is never assigned. There is no 4X sample even though a 4X multiplier texture is loaded.
        _samples_BoomBoxMultipliers = new PhantomSample[4];
        _samples_BoomBoxMultipliers[1] = GetPhantomSample("MJ3_BB_Mulitplier_2X", true);
        _samples_BoomBoxMultipliers[2] = GetPhantomSample("MJ3_BB_Mulitplier_3X", true);
        _samples_BoomBoxMultipliers[3] = GetPhantomSample("MJ3_BB_Mulitplier_5X", true);
    }

    /// <summary>
    /// Returns an array of count slots. With doesSampleNameHaveTags true it loads tag + 1 through
    /// tag + count, and a count of 0 gives an empty array. With false it loads only tag itself into
    /// slot 0 and leaves any further slots unassigned, so that path needs count to be at least 1.
    /// </summary>
    private PhantomSample[] CreatePhantomSamples(string tag, int count, bool doesSampleNameHaveTags)
    {
        PhantomSample[] samples = new PhantomSample[count];
        int sampleIndex = 0;
        if (doesSampleNameHaveTags)
        {
            while (sampleIndex < count)
            {
                // The array index is read before ++sampleIndex runs, so slot 0 gets tag + "1", slot 1 gets
                // tag + "2", and so on. This one statement both stores the sample and advances the
                // loop.
                samples[sampleIndex] = GetPhantomSample(tag + (++sampleIndex), true);
            }
        }
        else
        {
            // Only slot 0 is written. Every untagged call in InitializeAssets passes count 1, so
            // each of those arrays is fully filled.
            samples[sampleIndex] = GetPhantomSample(tag, true);
        }

        return samples;
    }
}

/*
 * Loads assets by name from a bundle and keeps each in a public field for other code to read:
 * animations, sound samples, fonts, particle systems, textures, layout coordinates, math data and
 * a payline table. The constructor only forwards the bundle and stage size to the AssetMap base.
 * The fields are filled by the InitializeAssets override, which runs the base setup first and then
 * calls inherited lookup helpers one after another. Grouped assets go into arrays whose slot order
 * is fixed here, so any code that indexes them depends on that order. Some compositions are
 * configured right after lookup to loop or to animate their attached layers together.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel {
    using Unity.IL2CPP.CompilerServices;

    /// <summary>
    /// These options tell the Unity IL2CPP converter to leave null, array-bounds and divide-by-zero
    /// checks out of the native code it builds for this class. Each fixed array size below must
    /// therefore match the number of writes into it, and a lookup result is used as returned, with
    /// no check here.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class AlreVelAssetMap : AssetMap {
        /// <summary>
        /// Holds fourteen per-symbol compositions in load order: wild, then the Symbols_Sym_A_01 to
        /// D_01 compositions, E, F, G, H, I, then the BG bonus trigger, the pick trigger and the FG
        /// bonus trigger, with Sym_I requested again for the last slot. For example, index 0 is the
        /// wild and index 4 is the Sym_D entry, so any reader relies on this order.
        /// </summary>
        public AnimatingAEComposition[] pAEComp_SymbolAnims;
        /// <summary>
        /// Holds three multi-row compositions ordered one-, two- and three-tall by their asset
        /// names, so a symbol h rows tall sits at index h - 1. For example, the two-tall
        /// composition is read from index 1.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_TallSymbolAnims;
        /// <summary>
        /// Holds five stacked payline compositions. Slot 0 is left null and slots 1 to 4 hold SymA
        /// to SymD, so index 1 is SymA. Any reader has to cope with a null at index 0.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_StackedSymbolAnims;
        /// <summary>
        /// Landing counterparts of the stacked payline array, with the same five-slot layout: null
        /// at 0, then SymA to SymD at 1 to 4. One index therefore selects a matching landing and
        /// payline pair.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_StackedSymbolAnimsIntros;
        /// <summary>
        /// Holds four wild compositions. Slot 0 is the plain SYM_WILD composition and slots 1 to 3
        /// are the WILD02, WILD03 and WILD04 payline versions.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_StackedWildSymbolAnims;
        /// <summary>
        /// Landing versions that match the stacked wild array slot for slot. Slot 0 again holds the
        /// plain SYM_WILD composition, not a landing variant.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_StackedWildSymbolAnimsIntros;
        /// <summary>
        /// Single compositions, each fetched in InitializeAssets by the name that follows the
        /// pAEComp_ prefix. A few are then set to loop or to animate their attached layers
        /// together.
        /// </summary>
        public AnimatingAEComposition pAEComp_ATTACH_SYM_WildTrickster_Payline_AECompData;
        public AnimatingAEComposition pAEComp_ATTACH_SYM_WildTrickster_Landing_AECompData;
        public AnimatingAEComposition pAEComp_BG_Sym_Bonus_Land_AECompData;
        public AnimatingAEComposition pAEComp_BG_Sym_Bonus_Trigger_AECompData;
        public AnimatingAEComposition pAEComp_BigWin_AECompData;
        public AnimatingAEComposition pAEComp_Bkg_BG_AECompData;
        public AnimatingAEComposition pAEComp_BONUS_PressToSpin_AECompData;
        public AnimatingAEComposition pAEComp_BONUS_TricksterBkg_AECompData;
        public AnimatingAEComposition pAEComp_BONUS_TricksterIntro_AECompData;
        public AnimatingAEComposition pAEComp_BONUS_TricksterWild_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_Trickster_Bkg_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_Trickster_InfoText_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_Trickster_ReelBkg_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_Trickster_ReelLayout_AECompData;
        public AnimatingAEComposition pAEComp_BONUS_WheelofDeathIntro_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_WheelofDeath_Bkg_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_WheelofDeath_WheelBadges_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_WheelofDeath_Meter_FreeGames_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_WheelofDeath_Meter_Multiplier_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_WheelofDeath_ReelLayout_AECompData;
        public AnimatingAEComposition pAEComp_Bonus_WheelofDeath_Spinner_AECompData;
        public AnimatingAEComposition pAEComp_FG_Sym_Bonus_Land_AECompData;
        public AnimatingAEComposition pAEComp_FG_Sym_Bonus_Trigger_AECompData;
        public AnimatingAEComposition pAEComp_HugeWin_AECompData;
        public AnimatingAEComposition pAEComp_Paybox_AECompData;
        public AnimatingAEComposition pAEComp_PickEm_Box_Anim_AECompData;
        public AnimatingAEComposition pAEComp_PickEm_Box_Selected_Anim_AECompData;
        public AnimatingAEComposition pAEComp_PickEm_Box_Table_AECompData;
        public AnimatingAEComposition pAEComp_PickEm_Box_Table_In_AECompData;
        public AnimatingAEComposition pAEComp_PickEm_InfoText_Intro_AECompData;
        public AnimatingAEComposition pAEComp_ReelLayout_BG_AECompData;
        public AnimatingAEComposition pAEComp_ReelBkg_BG_AECompData;
        public AnimatingAEComposition pAEComp_SymA_Landing_AECompData;
        public AnimatingAEComposition pAEComp_SymA_Payline_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnims_Sym_E_AECompData;
        public AnimatingAEComposition pAEComp_SymbolAnims_Sym_F_AECompData;
        public AnimatingAEComposition pAEComp_Symbols_OneTall_AECompData;
        public AnimatingAEComposition pAEComp_Symbols_ThreeTall_AECompData;
        public AnimatingAEComposition pAEComp_Symbols_TwoTall_AECompData;
        public AnimatingAEComposition pAEComp_SymB_Landing_AECompData;
        public AnimatingAEComposition pAEComp_SymB_Payline_AECompData;
        public AnimatingAEComposition pAEComp_SymC_Landing_AECompData;
        public AnimatingAEComposition pAEComp_SymC_Payline_AECompData;
        public AnimatingAEComposition pAEComp_SymD_Landing_AECompData;
        public AnimatingAEComposition pAEComp_SymD_Payline_AECompData;
        public AnimatingAEComposition pAEComp_Sym_G_AECompData;
        public AnimatingAEComposition pAEComp_Sym_H_AECompData;
        public AnimatingAEComposition pAEComp_Sym_I_AECompData;
        public AnimatingAEComposition pAEComp_SYM_PICK_Land_AECompData;
        public AnimatingAEComposition pAEComp_SYM_PICK_Trigger_AECompData;
        public AnimatingAEComposition pAEComp_SYM_WILD_AECompData;
        public AnimatingAEComposition pAEComp_Tally_Tally_AECompData;
        public AnimatingAEComposition pAEComp_Transition_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Bonus_Overlay_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Overlay_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Tally_Colossal_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Tally_Grand_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Tally_Mini_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Tally_Magnifique_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_PressToSpin_Intro_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_PressToSpin_Loop_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Bonus_WheelStrip_All_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Bonus_Spin_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Badge_Bkg_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Colossal_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Grand_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Magnifique_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Mini_AECompData;
        public AnimatingAEComposition pAEComp_Wheel_Jackpot_Spin_AECompData;
        public AnimatingAEComposition pAEComp_Jackpot_Meter_Winner_AECompData;
        public AnimatingAEComposition pAEComp_PickEm_Shadow_AECompData;
        /// <summary>
        /// Sample arrays are indexed from 0. BG_Ant holds three samples, JPReelStop holds four
        /// ordered Mini, Grand, Colossal, Magnifique, and FG_Ant and BG_PFAnt hold three each.
        /// </summary>
        public PhantomSample[] pSamples_Kooza_BG_Ant;
        public PhantomSample[] pSamples_Kooza_JPReelStop;
        public PhantomSample[] pSamples_Kooza_FG_Ant;
        public PhantomSample[] pSamples_Kooza_BG_PFAnt;
        /// <summary>
        /// Single samples, each loaded by the name that follows the pSample_ prefix, with true as
        /// the second argument.
        /// </summary>
        public PhantomSample pSample_Kooza_BG_BigWin;
        public PhantomSample pSample_Kooza_BG_CR_Stop;
        public PhantomSample pSample_Kooza_BG_CR_Sync;
        public PhantomSample pSample_Kooza_BG_HugeWin;
        public PhantomSample pSample_Kooza_BG_Loop;
        public PhantomSample pSample_Kooza_BG_MS_Contortionists;
        public PhantomSample pSample_Kooza_BG_MS_SlamStack1;
        public PhantomSample pSample_Kooza_BG_MS_SymAppear;
        public PhantomSample pSample_Kooza_BG_WildExpand;
        public PhantomSample pSample_Kooza_FG_BigWin;
        public PhantomSample pSample_Kooza_FG_HugeWin;
        public PhantomSample pSample_Kooza_JPWheel_SpinUp1;
        public PhantomSample pSample_Kooza_JPWheel_Stop;
        public PhantomSample pSample_Kooza_JPWheel_TouchPopup;
        public PhantomSample pSample_Kooza_JPWheel_TransOut;
        public PhantomSample pSample_Kooza_JPWheel_TransOut_Tally;
        public PhantomSample pSample_Kooza_JPWheel_WaitLoop;
        public PhantomSample pSample_Kooza_Kite_TransOut;
        public PhantomSample pSample_Kooza_PF_Loop;
        public PhantomSample pSample_Kooza_PF_PickSound;
        public PhantomSample pSample_Kooza_PF_PickSound_Credits;
        public PhantomSample pSample_Kooza_PF_TransIn;
        public PhantomSample pSample_Kooza_PF_TransOut1;
        public PhantomSample pSample_Kooza_TFG_CR_Stop;
        public PhantomSample pSample_Kooza_TFG_CR_Sync;
        public PhantomSample pSample_Kooza_TFG_Loop;
        public PhantomSample pSample_Kooza_TFG_TransIn;
        public PhantomSample pSample_Kooza_TFG_TransOut;
        public PhantomSample pSample_Kooza_TFG_Upgrade_1_TrGlow;
        public PhantomSample pSample_Kooza_TFG_Upgrade_2_TrVanish;
        public PhantomSample pSample_Kooza_TFG_Upgrade_3_Trickster23;
        public PhantomSample pSample_Kooza_TFG_Upgrade_4_SymbolSelect;
        public PhantomSample pSample_Kooza_TFG_Upgrade_5_SymbolAppear;
        public PhantomSample pSample_Kooza_TFG_Upgrade_6_SymbolShatter_A;
        public PhantomSample pSample_Kooza_TFG_Upgrade_7_SymbolTransform;
        public PhantomSample pSample_Kooza_TFG_Upgrade_8_TrReappear;
        public PhantomSample pSample_Kooza_TFG_Upgrade_9_TextAppear;
        public PhantomSample pSample_Kooza_Wheel_Loop;
        public PhantomSample pSample_Kooza_Wheel_SpinUp1;
        public PhantomSample pSample_Kooza_Wheel_SpinUp2;
        public PhantomSample pSample_Kooza_Wheel_Touch;
        public PhantomSample pSample_Kooza_Wheel_TransIn;
        public PhantomSample pSample_Kooza_Wheel_TransOut;
        public PhantomSample pSample_Kooza_Wheel_WaitLoopA;
        public PhantomSample pSample_Kooza_WOFFG_Ant2_Windup;
        public PhantomSample pSample_Kooza_WOFFG_Ant3;
        public PhantomSample pSample_Kooza_WOFFG_Ant_Windup;
        public PhantomSample pSample_Kooza_WOFFG_CR_Stop1;
        public PhantomSample pSample_Kooza_WOFFG_CR_Sync;
        public PhantomSample pSample_Kooza_WOFFG_Retrig_RackDing;
        public PhantomSample pSample_Kooza_WOFFG_Retrig_TallyFX;
        public PhantomSample pSample_Kooza_WOFFG_Retrig_Wheel;
        public PhantomSample pSample_Kooza_WOFFG_TransIn;
        public PhantomSample pSample_Kooza_WOFFG_TransOut;
        /// <summary>
        /// The one single sample whose asset name lacks the prefix shared by the other samples.
        /// </summary>
        public PhantomSample pSample_AlarmBell;
        /// <summary>
        /// Holds five reel-stop samples. Slot i holds Set3_ReelStop_(i+1); for example, slot 2
        /// holds Set3_ReelStop_3.
        /// </summary>
        public PhantomSample[] pSamples_Reelstop;
        /// <summary>
        /// Seven fonts, all taken from the same Font1 source. The name prefix passed with Font1 is
        /// the only thing that tells them apart.
        /// </summary>
        public PhantomFont pFont_DeathFont;
        public PhantomFont pFont_ColorJackpotFont;
        public PhantomFont pFont_JackpotFont;
        public PhantomFont pFont_LargeJackpotFont;
        public PhantomFont pFont_LargeColorJackpotFont;
        public PhantomFont pFont_TallyFont;
        public PhantomFont pFont_PickemFont;
        /// <summary>
        /// Four wild particle systems laid out like the stacked wild composition arrays: SymWILD at
        /// 0, then SymWILD02 to SymWILD04 at 1 to 3. The same index therefore lines up a wild
        /// composition with its particles.
        /// </summary>
        public PhantomParticleSystem[] pParticles_SymWILD;
        /// <summary>
        /// Four landing particle systems in a fixed colour order: red at 0, blue at 1, green at 2
        /// and purple at 3.
        /// </summary>
        public PhantomParticleSystem[] pParticles_WheelofDeath_Land;
        /// <summary>
        /// Single particle systems, each looked up by the name that follows the pParticle_ prefix.
        /// </summary>
        public PhantomParticleSystem pParticle_ATTACH_BGBONUSTrigger;
        public PhantomParticleSystem pParticle_ATTACH_BONUS_PressToSpin_Back;
        public PhantomParticleSystem pParticle_ATTACH_BONUS_PressToSpin_Front;
        public PhantomParticleSystem pParticle_ATTACH_FGSymBonus;
        public PhantomParticleSystem pParticle_ATTACH_FGSymBonusLand;
        public PhantomParticleSystem pParticle_ATTACH_FGSymBonusTrigger;
        public PhantomParticleSystem pParticle_ATTACH_Transition;
        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_BONUS_TricksterFallingWild;
        public PhantomParticleSystem pParticle_BONUS_TricksterWild;
        public PhantomParticleSystem pParticle_BONUS_WheelofDeathIntro;
        public PhantomParticleSystem pParticle_HugeWin;
        public PhantomParticleSystem pParticle_Paybox_BlueTop;
        public PhantomParticleSystem pParticle_Paybox_PurpleBottom;
        public PhantomParticleSystem pParticle_Paybox_BlueSide;
        public PhantomParticleSystem pParticle_Paybox_PurpleSide;
        public PhantomParticleSystem pParticle_PICK_SelectEffect;
        public PhantomParticleSystem pParticle_ReelAnticipation;
        public PhantomParticleSystem pParticle_SymA;
        public PhantomParticleSystem pParticle_SymB;
        public PhantomParticleSystem pParticle_SymbolAnticipation;
        public PhantomParticleSystem pParticle_SymC;
        public PhantomParticleSystem pParticle_SymD;
        public PhantomParticleSystem pParticle_SymWILD;
        public PhantomParticleSystem pParticle_SymWILD02;
        public PhantomParticleSystem pParticle_SymWILD03;
        public PhantomParticleSystem pParticle_SymWILD04;
        public PhantomParticleSystem pParticle_TallyParticle;
        public PhantomParticleSystem pParticle_WheelofDeath_BadgeOrangeFire;
        public PhantomParticleSystem pParticle_WheelofDeath_FireTrail;
        public PhantomParticleSystem pParticle_WheelofDeath_FireTrail_Retrigger;
        public PhantomParticleSystem pParticle_WheelofDeath_FireBkg;
        public PhantomParticleSystem pParticle_WheelofDeath_Intro;
        public PhantomParticleSystem pParticle_WheelofDeath_MeterFire_Left;
        public PhantomParticleSystem pParticle_WheelofDeath_MeterFire_Right;
        public PhantomParticleSystem pParticle_WheelofDeath_MeterGlow_Left;
        public PhantomParticleSystem pParticle_WheelofDeath_MeterGlow_Right;
        public PhantomParticleSystem pParticle_WheelofDeath_ReelExplode;
        public PhantomParticleSystem pParticle_Wheel_JackpotBannerCelebration;
        public PhantomParticleSystem pParticle_Wheel_JackpotParticle;
        public PhantomParticleSystem pParticle_Wheel_PressToSpin_Back;
        public PhantomParticleSystem pParticle_Wheel_PressToSpin_Side;
        public PhantomParticleSystem pParticle_Wheel_JackpotParticle_Colossal;
        public PhantomParticleSystem pParticle_Wheel_JackpotParticle_Grand;
        public PhantomParticleSystem pParticle_Wheel_JackpotParticle_Magnifique;
        public PhantomParticleSystem pParticle_Wheel_JackpotParticle_Mini;
        /// <summary>
        /// Four meter particle systems in the order Mini, Grand, Colossal, Tres. The first three
        /// names appear in the same order as the jackpot stop samples.
        /// </summary>
        public PhantomParticleSystem[] pParticle_Meters;
        /// <summary>
        /// Fifteen bonus wheel badge textures, in load order. Wheel_Badge_Trick fills slots 2 and
        /// 11, Wheel_Badge_Death fills slots 5 and 14, and Wheel_Badge_Jackpot fills slot 8.
        /// Numbered badges 01 to 10 fill the remaining slots in rising order.
        /// </summary>
        public PhantomTexture[] textureBonusWheelBadges;
        /// <summary>
        /// Twelve jackpot wheel badge textures that repeat four images. Every odd slot holds badge
        /// 02, and the even slots 0, 2, 4, 6, 8 and 10 hold badges 03, 01, 03, 01, 04 and 01.
        /// </summary>
        public PhantomTexture[] textureJPWheelBadges;
        /// <summary>
        /// Single textures fetched through the JSON texture lookup, like the badge arrays above.
        /// </summary>
        public PhantomTexture pTexture_BG_Sym_BONUS_Unselected;
        public PhantomTexture pTexture_TricksterMainInfotext;
        public PhantomTexture pTexture_textureSymBackground;
        public PhantomTexture pTexture_textureInfoText1;
        public PhantomTexture pTexture_textureInfoText2;
        public PhantomTexture pTexture_WheelOfDeathInfotext;
        public PhantomTexture pTexture_WheelOfDeathMultiplier2x;
        public PhantomTexture pTexture_WheelOfDeathMultiplier3x;
        public PhantomTexture pTexture_WheelOfDeathMultiplier4x;
        /// <summary>
        /// Layout coordinates, loaded from the layout asset named in InitializeAssets.
        /// </summary>
        public CoordLoader pCoords;
        /// <summary>
        /// Math data returned by GetMathLoader, which is called with no asset name.
        /// </summary>
        public MathLoader pMaths;
        /// <summary>
        /// Payline table, constructed in InitializeAssets from the paylines text asset.
        /// </summary>
        public PaylineConfigData pPaylines;

        /// <summary>
        /// Forwards the bundle and the stage width and height to AssetMap, with a fixed true as the
        /// last argument. The body is empty, so none of the fields here are set by the constructor.
        /// </summary>
        public AlreVelAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {} // constructor

        /// <summary>
        /// Fills the fields through inherited getters in a set order: layout, math and paylines
        /// first, then compositions, samples, fonts, particle systems and textures. Arrays are
        /// allocated at fixed sizes and filled either through a running index counter or with
        /// literal indexes.
        /// </summary>
        protected override void InitializeAssets() {
            // The base setup runs before any lookup below, so whatever the base prepares is
            // already in place when these getters are called.
            base.InitializeAssets();
            // Coordinates come from a named layout asset, unlike the math loader on the next line,
            // which takes no name.
            pCoords = GetCoordLoader("Kooza_Layout");
            pMaths = GetMathLoader();
            // The payline table is built from raw text data. Its contents therefore depend on how
            // PaylineConfigData reads that text, not on anything else in this method.
            pPaylines = new PaylineConfigData(GetTextAssetData("Kooza_Paylines"));
            // Running counter for every index++ fill below. Its first value is overwritten at 297
            // before any use, and it is reset to 0 before each array that fills through it.
            int index = 0;
            // Each single composition is requested by exact name, and the field takes the name
            // with a pAEComp_ prefix. A string that does not match a bundle entry affects only
            // that one field.
            pAEComp_ATTACH_SYM_WildTrickster_Payline_AECompData = GetAeComposition("ATTACH_SYM_WildTrickster_Payline_AECompData");
            pAEComp_ATTACH_SYM_WildTrickster_Landing_AECompData = GetAeComposition("ATTACH_SYM_WildTrickster_Landing_AECompData");
            pAEComp_BG_Sym_Bonus_Land_AECompData = GetAeComposition("BG_Sym_Bonus_Land_AECompData");
            pAEComp_BG_Sym_Bonus_Trigger_AECompData = GetAeComposition("BG_Sym_Bonus_Trigger_AECompData");
            pAEComp_BigWin_AECompData = GetAeComposition("BigWin_AECompData");
            pAEComp_Bkg_BG_AECompData = GetAeComposition("Bkg_BG_AECompData");
            pAEComp_BONUS_PressToSpin_AECompData = GetAeComposition("BONUS_PressToSpin_AECompData");
            pAEComp_BONUS_TricksterBkg_AECompData = GetAeComposition("BONUS_TricksterBkg_AECompData");
            pAEComp_BONUS_TricksterIntro_AECompData = GetAeComposition("BONUS_TricksterIntro_AECompData");
            pAEComp_BONUS_TricksterWild_AECompData = GetAeComposition("BONUS_TricksterWild_AECompData");
            pAEComp_Bonus_Trickster_Bkg_AECompData = GetAeComposition("Bonus_Trickster_Bkg_AECompData");
            pAEComp_Bonus_Trickster_InfoText_AECompData = GetAeComposition("Bonus_Trickster_InfoText_AECompData");
            // The info-text composition is configured right after lookup, so its attached layers
            // animate together before any caller reads the field.
            pAEComp_Bonus_Trickster_InfoText_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Bonus_Trickster_ReelBkg_AECompData = GetAeComposition("Bonus_Trickster_ReelBkg_AECompData");
            pAEComp_Bonus_Trickster_ReelLayout_AECompData = GetAeComposition("Bonus_Trickster_ReelLayout_AECompData");
            pAEComp_BONUS_WheelofDeathIntro_AECompData = GetAeComposition("BONUS_WheelofDeathIntro_AECompData");
            pAEComp_Bonus_WheelofDeath_Bkg_AECompData = GetAeComposition("Bonus_WheelofDeath_Bkg_AECompData");
            pAEComp_Bonus_WheelofDeath_WheelBadges_AECompData = GetAeComposition("Bonus_WheelofDeath_WheelBadges_AECompData");
            // The wheel badge composition gets the same simultaneous-layer setting straight after
            // it is fetched.
            pAEComp_Bonus_WheelofDeath_WheelBadges_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Bonus_WheelofDeath_Meter_FreeGames_AECompData = GetAeComposition("Bonus_WheelofDeath_Meter_FreeGames_AECompData");
            pAEComp_Bonus_WheelofDeath_Meter_Multiplier_AECompData = GetAeComposition("Bonus_WheelofDeath_Meter_Multiplier_AECompData");
            pAEComp_Bonus_WheelofDeath_ReelLayout_AECompData = GetAeComposition("Bonus_WheelofDeath_ReelLayout_AECompData");
            pAEComp_Bonus_WheelofDeath_Spinner_AECompData = GetAeComposition("Bonus_WheelofDeath_Spinner_AECompData");
            pAEComp_FG_Sym_Bonus_Land_AECompData = GetAeComposition("FG_Sym_Bonus_Land_AECompData");
            // Only the land composition of the FG bonus symbol gets this setting. The trigger
            // composition fetched on the next line is left as returned.
            pAEComp_FG_Sym_Bonus_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_FG_Sym_Bonus_Trigger_AECompData = GetAeComposition("FG_Sym_Bonus_Trigger_AECompData");
            pAEComp_HugeWin_AECompData = GetAeComposition("HugeWin_AECompData");
            pAEComp_Paybox_AECompData = GetAeComposition("Paybox_AECompData");
            // The paybox composition animates its attached layers together and, on the next line,
            // is also flagged to loop.
            pAEComp_Paybox_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            // Flags the paybox to loop, passing -1 as the second argument, as the other looping
            // compositions here do.
            pAEComp_Paybox_AECompData.SetLoopFlag(true,-1);
            pAEComp_PickEm_Box_Anim_AECompData = GetAeComposition("PickEm_Box_Anim_AECompData");
            pAEComp_PickEm_Box_Selected_Anim_AECompData = GetAeComposition("PickEm_Box_Selected_Anim_AECompData");
            pAEComp_PickEm_Box_Table_AECompData = GetAeComposition("PickEm_Box_Table_AECompData");
            pAEComp_PickEm_Box_Table_In_AECompData = GetAeComposition("PickEm_Box_Table_In_AECompData");
            pAEComp_PickEm_InfoText_Intro_AECompData = GetAeComposition("PickEm_InfoText_Intro_AECompData");
            pAEComp_ReelLayout_BG_AECompData = GetAeComposition("ReelLayout_BG_AECompData");
            pAEComp_ReelBkg_BG_AECompData = GetAeComposition("ReelBkg_BG_AECompData");
            pAEComp_SymA_Landing_AECompData = GetAeComposition("SymA_Landing_AECompData");
            pAEComp_SymA_Payline_AECompData = GetAeComposition("SymA_Payline_AECompData");
            pAEComp_SymbolAnims_Sym_E_AECompData = GetAeComposition("SymbolAnims_Sym_E_AECompData");
            pAEComp_SymbolAnims_Sym_F_AECompData = GetAeComposition("SymbolAnims_Sym_F_AECompData");
            pAEComp_Symbols_OneTall_AECompData = GetAeComposition("Symbols_OneTall_AECompData");
            // Each of the three tall-symbol compositions gets the simultaneous-layer setting
            // through its own field. The tall array at 314 requests the same three names again.
            pAEComp_Symbols_OneTall_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Symbols_ThreeTall_AECompData = GetAeComposition("Symbols_ThreeTall_AECompData");
            pAEComp_Symbols_ThreeTall_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Symbols_TwoTall_AECompData = GetAeComposition("Symbols_TwoTall_AECompData");
            pAEComp_Symbols_TwoTall_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_SymB_Landing_AECompData = GetAeComposition("SymB_Landing_AECompData");
            pAEComp_SymB_Payline_AECompData = GetAeComposition("SymB_Payline_AECompData");
            pAEComp_SymC_Landing_AECompData = GetAeComposition("SymC_Landing_AECompData");
            pAEComp_SymC_Payline_AECompData = GetAeComposition("SymC_Payline_AECompData");
            pAEComp_SymD_Landing_AECompData = GetAeComposition("SymD_Landing_AECompData");
            pAEComp_SymD_Payline_AECompData = GetAeComposition("SymD_Payline_AECompData");
            pAEComp_Sym_G_AECompData = GetAeComposition("Sym_G_AECompData");
            pAEComp_Sym_H_AECompData = GetAeComposition("Sym_H_AECompData");
            pAEComp_Sym_I_AECompData = GetAeComposition("Sym_I_AECompData");
            pAEComp_SYM_PICK_Land_AECompData = GetAeComposition("SYM_PICK_Land_AECompData");
            pAEComp_SYM_PICK_Trigger_AECompData = GetAeComposition("SYM_PICK_Trigger_AECompData");
            pAEComp_SYM_WILD_AECompData = GetAeComposition("SYM_WILD_AECompData");
            // The plain wild gets the setting through this field. The later array slots that
            // request SYM_WILD_AECompData get no such call of their own.
            pAEComp_SYM_WILD_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            pAEComp_Tally_Tally_AECompData = GetAeComposition("Tally_Tally_AECompData");
            pAEComp_Transition_AECompData = GetAeComposition("Transition_AECompData");
            pAEComp_Wheel_Bonus_Overlay_AECompData = GetAeComposition("Wheel_Bonus_Overlay_AECompData");
            pAEComp_Wheel_Jackpot_Overlay_AECompData = GetAeComposition("Wheel_Jackpot_Overlay_AECompData");
            pAEComp_Wheel_Jackpot_Tally_Colossal_AECompData = GetAeComposition("Wheel_Jackpot_Tally_Colossal_AECompData");
            pAEComp_Wheel_Jackpot_Tally_Grand_AECompData = GetAeComposition("Wheel_Jackpot_Tally_Grand_AECompData");
            pAEComp_Wheel_Jackpot_Tally_Mini_AECompData = GetAeComposition("Wheel_Jackpot_Tally_Mini_AECompData");
            pAEComp_Wheel_Jackpot_Tally_Magnifique_AECompData = GetAeComposition("Wheel_Jackpot_Tally_Magnifique_AECompData");
            pAEComp_Wheel_PressToSpin_Intro_AECompData = GetAeComposition("Wheel_PressToSpin_Intro_AECompData");
            pAEComp_Wheel_PressToSpin_Loop_AECompData = GetAeComposition("Wheel_PressToSpin_Loop_AECompData");
            // Only the loop part of the wheel press-to-spin pair is flagged to loop; the intro
            // composition fetched just above is left as returned.
            pAEComp_Wheel_PressToSpin_Loop_AECompData.SetLoopFlag(true,-1);
            // Allocated with 14 slots to match the 14 index++ writes that follow. After the last
            // write, the counter stands at 14.
            pAEComp_SymbolAnims = new AnimatingAEComposition[14];
            // Reset so the first write lands in slot 0.
            index = 0;
            pAEComp_SymbolAnims[index++] = GetAeComposition("SYM_WILD_AECompData");
            // Slots 1 to 4 use the Symbols_Sym_A_01 to D_01 names. These differ from the SymA to
            // SymD landing and payline names used for the single fields and the stacked arrays.
            pAEComp_SymbolAnims[index++] = GetAeComposition("Symbols_Sym_A_01_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("Symbols_Sym_B_01_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("Symbols_Sym_C_01_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("Symbols_Sym_D_01_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("SymbolAnims_Sym_E_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("SymbolAnims_Sym_F_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("Sym_G_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("Sym_H_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("Sym_I_AECompData");
            // Slots 10 to 12 hold the trigger compositions for the BG bonus, the pick and the FG
            // bonus symbols. They reuse names already fetched for single fields above.
            pAEComp_SymbolAnims[index++] = GetAeComposition("BG_Sym_Bonus_Trigger_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("SYM_PICK_Trigger_AECompData");
            pAEComp_SymbolAnims[index++] = GetAeComposition("FG_Sym_Bonus_Trigger_AECompData");
            // The final slot, 13, requests Sym_I_AECompData, the same name as slot 9. This write
            // brings the counter to 14.
            pAEComp_SymbolAnims[index++] = GetAeComposition("Sym_I_AECompData");
            // The wheel spin and strip compositions are fetched between the symbol arrays and go
            // into no array.
            pAEComp_Wheel_Bonus_Spin_AECompData = GetAeComposition("Wheel_Bonus_Spin_AECompData");
            pAEComp_Wheel_Bonus_WheelStrip_All_AECompData = GetAeComposition("Wheel_Bonus_WheelStrip_All_AECompData");
            // Filled with literal indexes rather than the counter, so the counter's value has no
            // effect on this array.
            pAEComps_TallSymbolAnims = new AnimatingAEComposition[3];
            pAEComps_TallSymbolAnims[0] = GetAeComposition("Symbols_OneTall_AECompData");
            pAEComps_TallSymbolAnims[1] = GetAeComposition("Symbols_TwoTall_AECompData");
            pAEComps_TallSymbolAnims[2] = GetAeComposition("Symbols_ThreeTall_AECompData");
            pAEComps_StackedSymbolAnims = new AnimatingAEComposition[5];
            // Slot 0 is set to null explicitly, which keeps the five-slot layout visible. A new
            // array already holds null in every slot.
            pAEComps_StackedSymbolAnims[0] = null;
            pAEComps_StackedSymbolAnims[1] = GetAeComposition("SymA_Payline_AECompData");
            pAEComps_StackedSymbolAnims[2] = GetAeComposition("SymB_Payline_AECompData");
            pAEComps_StackedSymbolAnims[3] = GetAeComposition("SymC_Payline_AECompData");
            pAEComps_StackedSymbolAnims[4] = GetAeComposition("SymD_Payline_AECompData");
            // Same five-slot shape as the payline array, with null at 0, so one index selects both
            // the intro and the payline composition.
            pAEComps_StackedSymbolAnimsIntros = new AnimatingAEComposition[5];
            pAEComps_StackedSymbolAnimsIntros[0] = null;
            pAEComps_StackedSymbolAnimsIntros[1] = GetAeComposition("SymA_Landing_AECompData");
            pAEComps_StackedSymbolAnimsIntros[2] = GetAeComposition("SymB_Landing_AECompData");
            pAEComps_StackedSymbolAnimsIntros[3] = GetAeComposition("SymC_Landing_AECompData");
            pAEComps_StackedSymbolAnimsIntros[4] = GetAeComposition("SymD_Landing_AECompData");
            // Slot 0 reuses the plain wild composition. Slots 1 to 3 each get the
            // simultaneous-layer setting right after lookup; slot 0 gets no call here.
            pAEComps_StackedWildSymbolAnims = new AnimatingAEComposition[4];
            pAEComps_StackedWildSymbolAnims[0] = GetAeComposition("SYM_WILD_AECompData");
            pAEComps_StackedWildSymbolAnims[1] = GetAeComposition("SYM_WILD02_Payline_AECompData");
            pAEComps_StackedWildSymbolAnims[1].SetAttachedLayersToAnimateSimultaneously(true);
            pAEComps_StackedWildSymbolAnims[2] = GetAeComposition("SYM_WILD03_Payline_AECompData");
            pAEComps_StackedWildSymbolAnims[2].SetAttachedLayersToAnimateSimultaneously(true);
            pAEComps_StackedWildSymbolAnims[3] = GetAeComposition("SYM_WILD04_Payline_AECompData");
            pAEComps_StackedWildSymbolAnims[3].SetAttachedLayersToAnimateSimultaneously(true);
            // Mirrors the stacked wild array: the plain wild at 0, then the WILD02 to WILD04
            // landing compositions, each set to animate attached layers together.
            pAEComps_StackedWildSymbolAnimsIntros = new AnimatingAEComposition[4];
            pAEComps_StackedWildSymbolAnimsIntros[0] = GetAeComposition("SYM_WILD_AECompData");
            pAEComps_StackedWildSymbolAnimsIntros[1] = GetAeComposition("SYM_WILD02_Landing_AECompData");
            pAEComps_StackedWildSymbolAnimsIntros[1].SetAttachedLayersToAnimateSimultaneously(true);
            pAEComps_StackedWildSymbolAnimsIntros[2] = GetAeComposition("SYM_WILD03_Landing_AECompData");
            pAEComps_StackedWildSymbolAnimsIntros[2].SetAttachedLayersToAnimateSimultaneously(true);
            pAEComps_StackedWildSymbolAnimsIntros[3] = GetAeComposition("SYM_WILD04_Landing_AECompData");
            pAEComps_StackedWildSymbolAnimsIntros[3].SetAttachedLayersToAnimateSimultaneously(true);
            // Jackpot badge background and the four per-tier jackpot compositions. They are loaded
            // individually and are not collected into an array.
            pAEComp_Wheel_Jackpot_Badge_Bkg_AECompData = GetAeComposition("Wheel_Jackpot_Badge_Bkg_AECompData");
            pAEComp_Wheel_Jackpot_Colossal_AECompData = GetAeComposition("Wheel_Jackpot_Colossal_AECompData");
            pAEComp_Wheel_Jackpot_Grand_AECompData = GetAeComposition("Wheel_Jackpot_Grand_AECompData");
            pAEComp_Wheel_Jackpot_Magnifique_AECompData = GetAeComposition("Wheel_Jackpot_Magnifique_AECompData");
            pAEComp_Wheel_Jackpot_Mini_AECompData = GetAeComposition("Wheel_Jackpot_Mini_AECompData");
            pAEComp_Wheel_Jackpot_Spin_AECompData = GetAeComposition("Wheel_Jackpot_Spin_AECompData");
            pAEComp_Jackpot_Meter_Winner_AECompData = GetAeComposition("Jackpot_Meter_Winner_AECompData");
            // The winner meter composition loops like the paybox and the press-to-spin loop, again
            // with -1 as the second argument.
            pAEComp_Jackpot_Meter_Winner_AECompData.SetLoopFlag(true,-1);
            pAEComp_PickEm_Shadow_AECompData = GetAeComposition("PickEm_Shadow_AECompData");
            // Each sample array is allocated and the counter is reset to 0 before its first write.
            // The order of those two steps varies between arrays, but every reset comes before the
            // first write.
            pSamples_Kooza_BG_Ant = new PhantomSample[3];
            index = 0;
            // Every sample in this method is requested with true as the second argument, both in
            // the arrays and in the single fields.
            pSamples_Kooza_BG_Ant[index++] = GetPhantomSample("Kooza_BG_Ant1",true);
            pSamples_Kooza_BG_Ant[index++] = GetPhantomSample("Kooza_BG_Ant2",true);
            pSamples_Kooza_BG_Ant[index++] = GetPhantomSample("Kooza_BG_Ant3",true);
            index = 0;
            pSamples_Kooza_JPReelStop = new PhantomSample[4];
            // Jackpot stop sounds in the order Mini, Grand, Colossal, Magnifique. For example,
            // index 2 holds the Colossal stop.
            pSamples_Kooza_JPReelStop[index++] = GetPhantomSample("Kooza_JPWheel_Stop_Mini",true);
            pSamples_Kooza_JPReelStop[index++] = GetPhantomSample("Kooza_JPWheel_Stop_Grand",true);
            pSamples_Kooza_JPReelStop[index++] = GetPhantomSample("Kooza_JPWheel_Stop_Colossal",true);
            pSamples_Kooza_JPReelStop[index++] = GetPhantomSample("Kooza_JPWheel_Stop_Magnifique",true);
            pSamples_Kooza_FG_Ant = new PhantomSample[3];
            index = 0;
            // Slots 0 and 1 request the same Ant2_Windup name and slot 2 requests the Ant3 name.
            // Both names are loaded again into single fields at 420 and 421.
            pSamples_Kooza_FG_Ant[index++] = GetPhantomSample("Kooza_WOFFG_Ant2_Windup",true);
            pSamples_Kooza_FG_Ant[index++] = GetPhantomSample("Kooza_WOFFG_Ant2_Windup",true);
            pSamples_Kooza_FG_Ant[index++] = GetPhantomSample("Kooza_WOFFG_Ant3",true);
            index = 0;
            pSamples_Kooza_BG_PFAnt = new PhantomSample[3];
            pSamples_Kooza_BG_PFAnt[index++] = GetPhantomSample("Kooza_BG_PFAnt1",true);
            pSamples_Kooza_BG_PFAnt[index++] = GetPhantomSample("Kooza_BG_PFAnt2",true);
            pSamples_Kooza_BG_PFAnt[index++] = GetPhantomSample("Kooza_BG_PFAnt3",true);
            // Single samples are loaded in the same order as their field declarations, each by its
            // field's suffix.
            pSample_Kooza_BG_BigWin = GetPhantomSample("Kooza_BG_BigWin",true);
            pSample_Kooza_BG_CR_Stop = GetPhantomSample("Kooza_BG_CR_Stop",true);
            pSample_Kooza_BG_CR_Sync = GetPhantomSample("Kooza_BG_CR_Sync",true);
            pSample_Kooza_BG_HugeWin = GetPhantomSample("Kooza_BG_HugeWin",true);
            pSample_Kooza_BG_Loop = GetPhantomSample("Kooza_BG_Loop",true);
            pSample_Kooza_BG_MS_Contortionists = GetPhantomSample("Kooza_BG_MS_Contortionists",true);
            pSample_Kooza_BG_MS_SlamStack1 = GetPhantomSample("Kooza_BG_MS_SlamStack1",true);
            pSample_Kooza_BG_MS_SymAppear = GetPhantomSample("Kooza_BG_MS_SymAppear",true);
            pSample_Kooza_BG_WildExpand = GetPhantomSample("Kooza_BG_WildExpand",true);
            pSample_Kooza_FG_BigWin = GetPhantomSample("Kooza_FG_BigWin",true);
            pSample_Kooza_FG_HugeWin = GetPhantomSample("Kooza_FG_HugeWin",true);
            pSample_Kooza_JPWheel_SpinUp1 = GetPhantomSample("Kooza_JPWheel_SpinUp1",true);
            pSample_Kooza_JPWheel_Stop = GetPhantomSample("Kooza_JPWheel_Stop",true);
            pSample_Kooza_JPWheel_TouchPopup = GetPhantomSample("Kooza_JPWheel_TouchPopup",true);
            pSample_Kooza_JPWheel_TransOut = GetPhantomSample("Kooza_JPWheel_TransOut",true);
            pSample_Kooza_JPWheel_TransOut_Tally = GetPhantomSample("Kooza_JPWheel_TransOut_Tally",true);
            pSample_Kooza_JPWheel_WaitLoop = GetPhantomSample("Kooza_JPWheel_WaitLoop",true);
            pSample_Kooza_Kite_TransOut = GetPhantomSample("Kooza_Kite_TransOut",true);
            pSample_Kooza_PF_Loop = GetPhantomSample("Kooza_PF_Loop",true);
            pSample_Kooza_PF_PickSound = GetPhantomSample("Kooza_PF_PickSound",true);
            pSample_Kooza_PF_PickSound_Credits = GetPhantomSample("Kooza_PF_PickSound_Credits",true);
            pSample_Kooza_PF_TransIn = GetPhantomSample("Kooza_PF_TransIn",true);
            pSample_Kooza_PF_TransOut1 = GetPhantomSample("Kooza_PF_TransOut1",true);
            pSample_Kooza_TFG_CR_Stop = GetPhantomSample("Kooza_TFG_CR_Stop",true);
            pSample_Kooza_TFG_CR_Sync = GetPhantomSample("Kooza_TFG_CR_Sync",true);
            pSample_Kooza_TFG_Loop = GetPhantomSample("Kooza_TFG_Loop",true);
            pSample_Kooza_TFG_TransIn = GetPhantomSample("Kooza_TFG_TransIn",true);
            pSample_Kooza_TFG_TransOut = GetPhantomSample("Kooza_TFG_TransOut",true);
            // The nine Upgrade samples carry the numbers 1 to 9 in both the field name and the
            // asset name.
            pSample_Kooza_TFG_Upgrade_1_TrGlow = GetPhantomSample("Kooza_TFG_Upgrade_1_TrGlow",true);
            pSample_Kooza_TFG_Upgrade_2_TrVanish = GetPhantomSample("Kooza_TFG_Upgrade_2_TrVanish",true);
            pSample_Kooza_TFG_Upgrade_3_Trickster23 = GetPhantomSample("Kooza_TFG_Upgrade_3_Trickster23",true);
            pSample_Kooza_TFG_Upgrade_4_SymbolSelect = GetPhantomSample("Kooza_TFG_Upgrade_4_SymbolSelect",true);
            pSample_Kooza_TFG_Upgrade_5_SymbolAppear = GetPhantomSample("Kooza_TFG_Upgrade_5_SymbolAppear",true);
            pSample_Kooza_TFG_Upgrade_6_SymbolShatter_A = GetPhantomSample("Kooza_TFG_Upgrade_6_SymbolShatter_A",true);
            pSample_Kooza_TFG_Upgrade_7_SymbolTransform = GetPhantomSample("Kooza_TFG_Upgrade_7_SymbolTransform",true);
            pSample_Kooza_TFG_Upgrade_8_TrReappear = GetPhantomSample("Kooza_TFG_Upgrade_8_TrReappear",true);
            pSample_Kooza_TFG_Upgrade_9_TextAppear = GetPhantomSample("Kooza_TFG_Upgrade_9_TextAppear",true);
            pSample_Kooza_Wheel_Loop = GetPhantomSample("Kooza_Wheel_Loop",true);
            pSample_Kooza_Wheel_SpinUp1 = GetPhantomSample("Kooza_Wheel_SpinUp1",true);
            pSample_Kooza_Wheel_SpinUp2 = GetPhantomSample("Kooza_Wheel_SpinUp2",true);
            pSample_Kooza_Wheel_Touch = GetPhantomSample("Kooza_Wheel_Touch",true);
            pSample_Kooza_Wheel_TransIn = GetPhantomSample("Kooza_Wheel_TransIn",true);
            pSample_Kooza_Wheel_TransOut = GetPhantomSample("Kooza_Wheel_TransOut",true);
            pSample_Kooza_Wheel_WaitLoopA = GetPhantomSample("Kooza_Wheel_WaitLoopA",true);
            pSample_Kooza_WOFFG_Ant2_Windup = GetPhantomSample("Kooza_WOFFG_Ant2_Windup",true);
            pSample_Kooza_WOFFG_Ant3 = GetPhantomSample("Kooza_WOFFG_Ant3",true);
            pSample_Kooza_WOFFG_Ant_Windup = GetPhantomSample("Kooza_WOFFG_Ant_Windup",true);
            pSample_Kooza_WOFFG_CR_Stop1 = GetPhantomSample("Kooza_WOFFG_CR_Stop1",true);
            pSample_Kooza_WOFFG_CR_Sync = GetPhantomSample("Kooza_WOFFG_CR_Sync",true);
            pSample_Kooza_WOFFG_Retrig_RackDing = GetPhantomSample("Kooza_WOFFG_Retrig_RackDing",true);
            pSample_Kooza_WOFFG_Retrig_TallyFX = GetPhantomSample("Kooza_WOFFG_Retrig_TallyFX",true);
            pSample_Kooza_WOFFG_Retrig_Wheel = GetPhantomSample("Kooza_WOFFG_Retrig_Wheel",true);
            pSample_Kooza_WOFFG_TransIn = GetPhantomSample("Kooza_WOFFG_TransIn",true);
            pSample_Kooza_WOFFG_TransOut = GetPhantomSample("Kooza_WOFFG_TransOut",true);
            // This sample's name has no shared prefix, unlike every other sample loaded here.
            pSample_AlarmBell = GetPhantomSample("AlarmBell",true);
            // Five reel-stop writes follow, so slot 4 holds Set3_ReelStop_5 and the counter ends
            // at 5.
            pSamples_Reelstop = new PhantomSample[5];
            index = 0;
            pSamples_Reelstop[index++] = GetPhantomSample("Set3_ReelStop_1",true);
            pSamples_Reelstop[index++] = GetPhantomSample("Set3_ReelStop_2",true);
            pSamples_Reelstop[index++] = GetPhantomSample("Set3_ReelStop_3",true);
            pSamples_Reelstop[index++] = GetPhantomSample("Set3_ReelStop_4",true);
            pSamples_Reelstop[index++] = GetPhantomSample("Set3_ReelStop_5",true);
            // Every font is drawn from Font1. The second argument is the only difference between
            // the seven calls; for example, the tally font uses Tally_.
            pFont_DeathFont = GetPhantomFont("Font1", "Bonus_DeathFont_");
            pFont_ColorJackpotFont = GetPhantomFont("Font1", "COLORIZE_Jackpot_");
            pFont_JackpotFont = GetPhantomFont("Font1", "Jackpot_");
            pFont_LargeJackpotFont = GetPhantomFont("Font1", "Large_Jackpot_");
            pFont_LargeColorJackpotFont = GetPhantomFont("Font1", "COLORIZE_Large_Jackpot_");
            pFont_TallyFont = GetPhantomFont("Font1", "Tally_");
            pFont_PickemFont = GetPhantomFont("Font1", "PickEm_");
            // Wild particles in the same 0-to-3 order as the stacked wild compositions, so index 1
            // pairs SymWILD02 with the WILD02 composition.
            pParticles_SymWILD = new PhantomParticleSystem[4];
            index = 0;
            pParticles_SymWILD[index++] = GetParticleSystem("SymWILD");
            pParticles_SymWILD[index++] = GetParticleSystem("SymWILD02");
            pParticles_SymWILD[index++] = GetParticleSystem("SymWILD03");
            pParticles_SymWILD[index++] = GetParticleSystem("SymWILD04");
            // Single particle systems are fetched by name. The load order does not always follow
            // the field order; for example, FireBkg is loaded before FireTrail.
            pParticle_ATTACH_BGBONUSTrigger = GetParticleSystem("ATTACH_BGBONUSTrigger");
            pParticle_ATTACH_BONUS_PressToSpin_Back = GetParticleSystem("ATTACH_BONUS_PressToSpin_Back");
            pParticle_ATTACH_BONUS_PressToSpin_Front = GetParticleSystem("ATTACH_BONUS_PressToSpin_Front");
            pParticle_ATTACH_FGSymBonus = GetParticleSystem("ATTACH_FGSymBonus");
            pParticle_ATTACH_FGSymBonusLand = GetParticleSystem("ATTACH_FGSymBonusLand");
            pParticle_ATTACH_FGSymBonusTrigger = GetParticleSystem("ATTACH_FGSymBonusTrigger");
            pParticle_ATTACH_Transition = GetParticleSystem("ATTACH_Transition");
            pParticle_BigWin = GetParticleSystem("BigWin");
            pParticle_BONUS_TricksterFallingWild = GetParticleSystem("BONUS_TricksterFallingWild");
            pParticle_BONUS_TricksterWild = GetParticleSystem("BONUS_TricksterWild");
            pParticle_BONUS_WheelofDeathIntro = GetParticleSystem("BONUS_WheelofDeathIntro");
            pParticle_HugeWin = GetParticleSystem("HugeWin");
            pParticle_Paybox_BlueTop = GetParticleSystem("Paybox_BlueTop");
            pParticle_Paybox_PurpleBottom = GetParticleSystem("Paybox_PurpleBottom");
            pParticle_Paybox_BlueSide = GetParticleSystem("Paybox_BlueSide");
            pParticle_Paybox_PurpleSide = GetParticleSystem("Paybox_PurpleSide");
            pParticle_PICK_SelectEffect = GetParticleSystem("PICK_SelectEffect");
            pParticle_ReelAnticipation = GetParticleSystem("ReelAnticipation");
            pParticle_SymA = GetParticleSystem("SymA");
            pParticle_SymB = GetParticleSystem("SymB");
            pParticle_SymbolAnticipation = GetParticleSystem("SymbolAnticipation");
            pParticle_SymC = GetParticleSystem("SymC");
            pParticle_SymD = GetParticleSystem("SymD");
            pParticle_TallyParticle = GetParticleSystem("TallyParticle");
            pParticle_WheelofDeath_BadgeOrangeFire = GetParticleSystem("WheelofDeath_BadgeOrangeFire");
            pParticle_WheelofDeath_FireBkg = GetParticleSystem("WheelofDeath_FireBkg");
            pParticle_WheelofDeath_FireTrail = GetParticleSystem("WheelofDeath_FireTrail");
            pParticle_WheelofDeath_FireTrail_Retrigger = GetParticleSystem("WheelofDeath_FireTrail_Retrigger");
            pParticle_WheelofDeath_Intro = GetParticleSystem("WheelofDeath_Intro");
            // Filled with literal indexes in red, blue, green, purple order, independent of the
            // counter.
            pParticles_WheelofDeath_Land = new PhantomParticleSystem[4];
            pParticles_WheelofDeath_Land[0] = GetParticleSystem("WheelofDeath_Land_Red");
            pParticles_WheelofDeath_Land[1] = GetParticleSystem("WheelofDeath_Land_Blue");
            pParticles_WheelofDeath_Land[2] = GetParticleSystem("WheelofDeath_Land_Green");
            pParticles_WheelofDeath_Land[3] = GetParticleSystem("WheelofDeath_Land_Purple");
            pParticle_WheelofDeath_MeterFire_Left = GetParticleSystem("WheelofDeath_MeterFire_Left");
            pParticle_WheelofDeath_MeterFire_Right = GetParticleSystem("WheelofDeath_MeterFire_Right");
            pParticle_WheelofDeath_MeterGlow_Left = GetParticleSystem("WheelofDeath_MeterGlow_Left");
            pParticle_WheelofDeath_MeterGlow_Right = GetParticleSystem("WheelofDeath_MeterGlow_Right");
            pParticle_WheelofDeath_ReelExplode = GetParticleSystem("WheelofDeath_ReelExplode");
            pParticle_Wheel_JackpotBannerCelebration = GetParticleSystem("Wheel_JackpotBannerCelebration");
            pParticle_Wheel_JackpotParticle = GetParticleSystem("Wheel_JackpotParticle");
            pParticle_Wheel_PressToSpin_Back = GetParticleSystem("Wheel_PressToSpin_Back");
            pParticle_Wheel_PressToSpin_Side = GetParticleSystem("Wheel_PressToSpin_Side");
            pParticle_Wheel_JackpotParticle_Colossal = GetParticleSystem("Wheel_JackpotParticle_Colossal");
            pParticle_Wheel_JackpotParticle_Grand = GetParticleSystem("Wheel_JackpotParticle_Grand");
            pParticle_Wheel_JackpotParticle_Magnifique = GetParticleSystem("Wheel_JackpotParticle_Magnifique");
            pParticle_Wheel_JackpotParticle_Mini = GetParticleSystem("Wheel_JackpotParticle_Mini");
            // The counter is reset here and the meter particles fill slots 0 to 3 as Mini, Grand,
            // Colossal, Tres.
            pParticle_Meters = new PhantomParticleSystem[4];
            index = 0;
            pParticle_Meters[index++] = GetParticleSystem("Meter_Mini");
            pParticle_Meters[index++] = GetParticleSystem("Meter_Grand");
            pParticle_Meters[index++] = GetParticleSystem("Meter_Colossal");
            pParticle_Meters[index++] = GetParticleSystem("Meter_Tres");
            // Reset before the badge array is allocated, so the first badge lands in slot 0.
            index = 0;
            // Fifteen writes follow. Slots 2 and 11 both load Wheel_Badge_Trick, and slots 5 and
            // 14 both load Wheel_Badge_Death.
            textureBonusWheelBadges = new PhantomTexture[15];
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_01");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_02");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_Trick");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_03");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_04");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_Death");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_05");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_06");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_Jackpot");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_07");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_08");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_Trick");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_09");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_10");
            textureBonusWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Badge_Death");
            index = 0;
            // Twelve writes drawn from four images. Slot 8 is the only one that loads
            // Wheel_Jackpot_Badge_04.
            textureJPWheelBadges = new PhantomTexture[12];
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_03");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_02");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_01");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_02");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_03");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_02");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_01");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_02");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_04");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_02");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_01");
            textureJPWheelBadges[index++] = GetPhantomTextureFromJSON("Wheel_Jackpot_Badge_02");
            // The remaining single textures come from the same JSON texture lookup as the badge
            // arrays.
            pTexture_textureSymBackground = GetPhantomTextureFromJSON("Reel_Bkg");
            pTexture_textureInfoText1 = GetPhantomTextureFromJSON("Wheel_Jackpot_Info_01");
            pTexture_textureInfoText2 = GetPhantomTextureFromJSON("Wheel_Jackpot_Info_02");
            pTexture_WheelOfDeathInfotext = GetPhantomTextureFromJSON("WheelofDeath_InfoText_01");
            // Badge images 11, 12 and 13 go to the 2x, 3x and 4x multiplier fields, in that order.
            pTexture_WheelOfDeathMultiplier2x = GetPhantomTextureFromJSON("Bonus_Death_WheelBadge_11");
            pTexture_WheelOfDeathMultiplier3x = GetPhantomTextureFromJSON("Bonus_Death_WheelBadge_12");
            pTexture_WheelOfDeathMultiplier4x = GetPhantomTextureFromJSON("Bonus_Death_WheelBadge_13");
            pTexture_TricksterMainInfotext = GetPhantomTextureFromJSON("Trickster_InfoText_01");
            // The last lookup in the method. No array or counter depends on the order of these
            // final texture loads.
            pTexture_BG_Sym_BONUS_Unselected = GetPhantomTextureFromJSON("BG_Sym_BONUS_Unselected");
        } // InitializeAssets()
    } // AlreVelAssetMap
} // namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlreVel

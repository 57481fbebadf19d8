/*
 * Loads the art, animation, particle, font, sound and color assets for a slot game, keeps them in
 * fields, and builds ready-to-use sprites and compositions from them on request. InitializeAssets
 * fetches the compositions by name through the base map, then runs the helper loaders in a fixed
 * order, because later steps use the particles, fonts, textures and coordinate loader that earlier
 * steps fill. For the locked-heart feature it preallocates fixed-size sprite pools, each paired
 * with a counter that its getter advances on every hand-out. Two reset methods rewind those
 * counters and stop and hide the pooled sprites, so callers reset between rounds. The other
 * getters clone a base composition, swap particle, texture or font sprites into numbered layers,
 * and center the result on midpoint 7 of the coordinate loader.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLife
{
    /// <summary>
    /// Tells IL2CPP to leave out its generated null, array-bounds and divide-by-zero checks for the
    /// methods of this class.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class LockItLinkNightLifeAssetMap : AssetMap
    {
        // Coord / Math Loaders
        public CoordLoader              coordLoader_LILNightLife;
        /// <summary>
        /// Both loaders are set at the start of InitializeAssets. Nearly every sprite getter below
        /// centers its result on the coordinate loader's midpoint 7, so the coordinate loader must
        /// be loaded before any pool is built.
        /// </summary>
        public MathLoader               mathLoader_LILNightLife;

        // Fonts
        public PhantomFont              font_HeartFont;                         // Font for the hearts
        /// <summary>
        /// Loaded with the same font name and the same "Heart_" prefix as font_HeartFont.
        /// </summary>
        public PhantomFont              font_FGTallyFont;                       // Tally FG Font
        public PhantomFont              font_Banner;                            // Banner Font
        public PhantomFont              font_BigWin;                            // BigWin Font
        public PhantomFont              font_Tally;                             // Tally Font

        // Map Symbols
        public AnimatingTileMap[]       static_MainSymbols;
        /// <summary>
        /// Sixteen tile maps parallel to static_MainSymbols. The two sets load the same symbol
        /// names everywhere except index 11.
        /// </summary>
        public AnimatingTileMap[]       static_LockItSymbols;

        // Base Map Animating assets
        public AnimatingAEComposition   aeComp_BGReelFrame;
        public AnimatingAEComposition   aeComp_FSReelFrame;
        public AnimatingAEComposition   aeComp_ReelPlate;
        public AnimatingAEComposition   aeComp_ReelPlateFG;
        public AnimatingAEComposition   aeComp_SymScatter;
        public AnimatingAEComposition   aeComp_SymWild;
        public AnimatingAEComposition   aeComp_SymRedHeartTrigger;
        public AnimatingAEComposition   aeComp_SymRedHeartBg;
        public AnimatingAEComposition   aeComp_SymGoldHeartBg;
        public AnimatingAEComposition   aeComp_SymGoldHeartTrigger;
        public AnimatingAEComposition   aeComp_SymHeartLanding;

        public AnimatingAEComposition   aeComp_Pickem;
        public AnimatingAEComposition   aeComp_Banners_MajorIntro_AECompData;
        public AnimatingAEComposition   aeComp_Banners_MajorLoop_AECompData;
        public AnimatingAEComposition   aeComp_Banners_GrandIntro_AECompData;
        public AnimatingAEComposition   aeComp_Banners_GrandLoop_AECompData;
        public AnimatingAEComposition   aeComp_Tally_AECompData;
        public AnimatingAEComposition   aeComp_LI_Transition_AECompData;
        /// <summary>
        /// Five entries: index k holds the composition for count k+1. For example, index 0 holds
        /// "One" and index 4 holds "Five".
        /// </summary>
        public AnimatingAEComposition[] aeComp_GamesRemain_Buttons;

        public AnimatingAEComposition   aeComp_SmallTally;
        public AnimatingAEComposition   aeComp_LI_LongTransition_AECompData;
        
        // New Animation Assets
        public AnimatingAEComposition   aeComp_FS_StartIntro_AECompData;
        public AnimatingAEComposition   aeComp_FS_StartLoop_AECompData;
        /// <summary>
        /// GetLockItLinkMeterIntro picks one of these three intros from a count of 3, 4 or 5.
        /// </summary>
        public AnimatingAEComposition   aeComp_Spin_IntroFive_AECompData;
        public AnimatingAEComposition   aeComp_Spin_IntroFour_AECompData;
        public AnimatingAEComposition   aeComp_Spin_IntroThree_AECompData;
        /// <summary>
        /// All three static fields load the same composition name. GetLockItLinkMeterStatic builds
        /// from the Three field only.
        /// </summary>
        public AnimatingAEComposition   aeComp_Spin_StaticFive_AECompData;
        public AnimatingAEComposition   aeComp_Spin_StaticFour_AECompData;
        public AnimatingAEComposition   aeComp_Spin_StaticThree_AECompData;
        public AnimatingAEComposition   aeComp_LI_TallyStart_AECompData;
        public AnimatingAEComposition   aeComp_Sym_HeartPulse_AECompData;
        public AnimatingAEComposition   aeComp_Sym_HeartJoin_AECompData;
        public AnimatingAEComposition   aeComp_Sym_HeartFlash_AECompData;
        public AnimatingAEComposition   aeComp_Backgrounds_LIReelFrame_AECompData;
        public AnimatingAEComposition   aeComp_Backgrounds_LIBkg_AECompData;
        public AnimatingAEComposition   aeComp_LI_TallyGrow_AECompData;
        public AnimatingAEComposition   aeComp_LI_TallyIdleLarge_AECompData;
        public AnimatingAEComposition   aeComp_Sym_HeartFly_AECompData;
        /// <summary>
        /// These two load the same composition names as the FS_Start fields above. The
        /// simultaneous-animation and loop flags are set only on these two.
        /// </summary>
        public AnimatingAEComposition   aeComp_FSMultiplierIntro;
        public AnimatingAEComposition   aeComp_FSMultiplierLoop;
        public AnimatingAEComposition   aeComp_RopeLock;
        public AnimatingAEComposition   aeComp_LISymBkg_AECompData;


        // Base Particle Assets
        public PhantomParticleSystem    particle_Wild;
        public PhantomParticleSystem    particle_WildSwirl;
        public PhantomParticleSystem    particle_Scatter;
        public PhantomParticleSystem    particle_Coins;
        public PhantomParticleSystem    particle_PickEm_SelectFeature;
        public PhantomParticleSystem    particle_PickEm_SelectFeatureBkg;
        public PhantomParticleSystem    particle_PickEm_Glowe;
        public PhantomParticleSystem    particle_Banner;
        public PhantomParticleSystem    particle_LITrans;           // Small transition particle
        public PhantomParticleSystem    particle_LITransLong;       // Long transition particle
        public PhantomParticleSystem    particle_HeartLand;
        
        // New Particle Assets
        public PhantomParticleSystem    particle_WinAll;             // Particle used by "win all" sprite
        public PhantomParticleSystem    particle_Multiplier;
        public PhantomParticleSystem    particle_SpinMax;
        public PhantomParticleSystem    particle_SpinMeter;          // New Particles for the meters
        public PhantomParticleSystem    particle_WinAllChain;        // Other particles used for jackpot wins

        /// <summary>
        /// Filled only by CreatePoolOfHeartLandingParticles, which appends six clones of
        /// particle_HeartLand.
        /// </summary>
        System.Collections.Generic.List<PhantomParticleSystem> particles_HeartLand;

        // Textures for sprite status
        private PhantomTexture          texture_BannerGrand;
        /// <summary>
        /// These four banner textures feed GetGoldHeartBackgroundAEComp. The other jackpot methods
        /// fetch the same textures again by name instead.
        /// </summary>
        private PhantomTexture          texture_BannerMajor;
        private PhantomTexture          texture_BannerMinor;
        private PhantomTexture          texture_BannerMini;

        // Base textures
        public PhantomTexture           texture_coloredBox;

        // New Textures
        public PhantomTexture[] texture_WildMultiplier;
        /// <summary>
        /// Each of the 15 heart-symbol pool sprites is built from this texture. The ghost texture
        /// below backs the 15 background pool sprites.
        /// </summary>
        public PhantomTexture pTexture_HeartSymbol;
        public PhantomTexture pTexture_HeartSymbolGhost;
        /// <summary>
        /// The rope getters return these three lock textures unchanged.
        /// </summary>
        public PhantomTexture pTexture_LockCorners;
        public PhantomTexture pTexture_LockSides;
        public PhantomTexture pTexture_LockTopBot;


        /// <summary>
        /// Five entries loaded in InitTextures. GetLockItLinkMeterStatic places entry i into layer
        /// 2+i of the meter.
        /// </summary>
        public PhantomTexture[] pTexture_SpinMeter_DisabledNumbers;

        /// <summary>
        /// One shared sprite. Both meter getters rebuild and return this same instance, so a later
        /// call changes the sprite an earlier caller still holds.
        /// </summary>
        private PhantomSprite sprite_MeterIntro;

        /// <summary>
        /// Each pool array below has its own counter, which holds the index of the next entry its
        /// getter will hand out. The array sizes are set in InitAntiLeakObjectsForLockitFeature.
        /// </summary>
        private PhantomSprite[] sprite_HeartPulseAnimations_Gold;
        private int heartPulseAnimations_Gold_Counter;
        private PhantomSprite[] sprite_HeartPulseAnimations_Red;
        private int heartPulseAnimations_Red_Counter;
        private PhantomSprite[] sprite_FeatureTransition_Font;
        private int featureTransition_Font_Counter;
        /// <summary>
        /// Holds sprites that each wrap a separate clone of particle_WinAll.
        /// </summary>
        private PhantomSprite[] particles_WinAll;
        private int particles_WinAll_Counter;
        private PhantomSprite[] sprite_HeartSymbol;
        private int heartSymbol_Counter;
        private PhantomSprite[] sprite_HeartSymbol_Bkg;
        private int heartSymbol_Bkg_Counter;
        /// <summary>
        /// The two landing pools are rewound only by ResetAntiLeakObjects. All the other pools are
        /// rewound by ResetAntiLeakObjectsForLockitFeature.
        /// </summary>
        private PhantomSprite[] sprite_HeartLandingAnimation_Red;
        private int heartLandingAnimation_Red_Counter;
        private PhantomSprite[] sprite_HeartLandingAnimation_Gold;
        private int heartLandingAnimation_Gold_Counter;

        // Base sample files
        public PhantomSample            sample_ReelStop;
        public PhantomSample            sample_BonusTriggered;
        public PhantomSample            sample_TriggerBell;
        public PhantomSample            sample_FSLoop;
        public PhantomSample            sample_LILFeatureIntro;

        public PhantomSample            sample_FXBorder;
        public PhantomSample            sample_FXLock;
        public PhantomSample            sample_FXLock15;
        public PhantomSample            sample_FXConnect;
        public PhantomSample            sample_FXNoConnect;
        public PhantomSample            sample_FXCount;
        public PhantomSample            sample_FXSpinStart;
        public PhantomSample            sample_FXSpinReset;
        public PhantomSample            sample_FXCount15A;
        public PhantomSample            sample_FXCount15B;
        public PhantomSample            sample_FXCount15C;
        public PhantomSample            sample_TallyIntro;
        public PhantomSample            sample_TallyOutro;
        public PhantomSample            sample_TallyDrumLoop;

        /// <summary>
        /// The sizes of these sample arrays are fixed when they are filled in InitPhantomSamples.
        /// </summary>
        public PhantomSample[]          samples_BonusTriggers;
        public PhantomSample[]          samples_BonusHeartTriggers;
        public PhantomSample[]          samples_Bangups;
        public PhantomSample[]          samples_Anticipations;
        public PhantomSample[]          samples_TallyWhoosh;
        public PhantomSample[]          samples_TallyCount;

        // Sounds
        public PhantomSample samples_feature_intro;
        public PhantomSample samples_feature_trigger;
        public PhantomSample samples_big_heart_count_jackpot;
        public PhantomSample samples_gold_heart_appear;
        public PhantomSample samples_gold_heart_remove;
        public PhantomSample samples_heart_cluster;
        public PhantomSample samples_goldbar_move;
        public PhantomSample samples_hopperCoins;
        public PhantomSample samples_intro_music_heart_to_heart_feature_loop;
        public PhantomSample samples_jackpot_grand_music;
        public PhantomSample samples_jackpot_major_music;
        public PhantomSample samples_LILNL_BonusSelect;
        public PhantomSample samples_LILNL_GameIntro;
        public PhantomSample samples_multiplier;
        public PhantomSample samples_music_heart_to_heart_feature_loop;

        // Colors Processed from AE
        public PhantomColor color_BlueHeart;
        public PhantomColor color_RedHeart;
        public PhantomColor color_GoldHeart;

        public LockItLinkNightLifeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Fills every asset field. The composition lookups come first, and the helper calls at the
        /// end depend on them.
        /// </summary>
        protected override void InitializeAssets()
        {
            // The base map's setup runs before any lookup below, since every lookup goes through
            // the base map's getters.
            base.InitializeAssets();
            // Colors from AE
            color_BlueHeart = new PhantomColor(0.23529412f, 0.7372549f, 1, 1);
            color_RedHeart = new PhantomColor(0.99215686f, 0.25490198f, 0.7764706f, 1);
            color_GoldHeart = new PhantomColor(1, 0.7529412f, 0, 1);

            // Base Loaders
            coordLoader_LILNightLife = this.GetCoordLoader("LockitLink_Nightlife_Coord");
            mathLoader_LILNightLife = this.GetMathLoader();

            // Base Compositions
            aeComp_BGReelFrame = this.GetAeComposition("LockItLink_BGReelFrame_AECompData");
            aeComp_FSReelFrame = this.GetAeComposition("LockItLink_FGReelFrame_AECompData");
            aeComp_ReelPlate = this.GetAeComposition("Bkg_Anims_BGBkg_AECompData");
            aeComp_ReelPlateFG = this.GetAeComposition("Bkg_Anims_FGBkg_AECompData");
            aeComp_SymWild = this.GetAeComposition("Sym_Anims_Sym_Wild_AECompData");
            // The wild, scatter, pick-em and several later compositions are flagged so their
            // attached layers animate together rather than one after another.
            aeComp_SymWild.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_SymScatter = this.GetAeComposition("SYM_Scatter_AECompData");
            aeComp_SymScatter.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_SymRedHeartTrigger = this.GetAeComposition("Sym_RedHeartIntro_AECompData");
            aeComp_SymGoldHeartTrigger = this.GetAeComposition("Sym_GoldHeartIntro_AECompData");
            aeComp_SymRedHeartBg = this.GetAeComposition("Sym_HeartBkg_AECompData");
            aeComp_SymGoldHeartBg = this.GetAeComposition("Sym_SymHeartGoldStatic_AECompData");
            aeComp_SymHeartLanding = this.GetAeComposition("Sym_HeartLand_AECompData");

            aeComp_Pickem = this.GetAeComposition("PickEm_PickEm_AECompData");
            aeComp_Pickem.SetAttachedLayersToAnimateSimultaneously(true);
            // The pick-em composition is also set to loop.
            aeComp_Pickem.SetLoops(true);
            aeComp_Banners_GrandLoop_AECompData = this.GetAeComposition("Banners_GrandLoop_AECompData");
            aeComp_Banners_GrandIntro_AECompData = this.GetAeComposition("Banners_GrandIntro_AECompData");
            aeComp_Banners_MajorLoop_AECompData = this.GetAeComposition("Banners_MajorLoop_AECompData");
            aeComp_Banners_MajorIntro_AECompData = this.GetAeComposition("Banners_MajorIntro_AECompData");
            aeComp_Tally_AECompData = this.GetAeComposition("Tally_Tally_AECompData");
            aeComp_LI_Transition_AECompData = this.GetAeComposition("LI_Transition_AECompData");
            aeComp_LI_LongTransition_AECompData = this.GetAeComposition("LI_LongTransition_AECompData");

            // The overlay texture is loaded here, between the composition lookups, rather than in
            // InitTextures.
            texture_coloredBox = this.GetPhantomTextureFromJSON("PickFeature_Overlay");

            aeComp_FS_StartIntro_AECompData = this.GetAeComposition("FS_Multiplier_Intro_AECompData");
            aeComp_FS_StartLoop_AECompData = this.GetAeComposition("FS_Multiplier_Loop_AECompData");
            aeComp_LI_TallyStart_AECompData = this.GetAeComposition("LI_TallyStart_AECompData");
            aeComp_Sym_HeartPulse_AECompData = this.GetAeComposition("Sym_HeartPulse_AECompData");
            aeComp_Sym_HeartJoin_AECompData = this.GetAeComposition("Sym_HeartJoin_AECompData");
            aeComp_Sym_HeartFlash_AECompData = this.GetAeComposition("Sym_HeartFlash_AECompData");
            aeComp_Backgrounds_LIReelFrame_AECompData = this.GetAeComposition("Backgrounds_LIReelFrame_AECompData");
            aeComp_Backgrounds_LIBkg_AECompData = this.GetAeComposition("Backgrounds_LIBkg_AECompData");
            aeComp_LI_TallyGrow_AECompData = this.GetAeComposition("LI_TallyGrow_AECompData");
            aeComp_LI_TallyIdleLarge_AECompData = this.GetAeComposition("LI_TallyIdleLarge_AECompData");
            aeComp_Sym_HeartFly_AECompData = this.GetAeComposition("Sym_HeartFly_AECompData");
            aeComp_LISymBkg_AECompData = this.GetAeComposition("Backgrounds_LISymBkg_AECompData");


            // All three static meter fields come from the same composition name.
            aeComp_Spin_StaticFive_AECompData = this.GetAeComposition("Current_GamesRemain_Intro_AECompData");
            aeComp_Spin_StaticFour_AECompData = this.GetAeComposition("Current_GamesRemain_Intro_AECompData");
            aeComp_Spin_StaticThree_AECompData = this.GetAeComposition("Current_GamesRemain_Intro_AECompData");
            // Only the Three copy gets the simultaneous flag. That matters because
            // GetLockItLinkMeterStatic builds its sprite from this field.
            aeComp_Spin_StaticThree_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            aeComp_Spin_IntroThree_AECompData = this.GetAeComposition("Current_GamesRemain_Three_AECompData");
            aeComp_Spin_IntroFour_AECompData = this.GetAeComposition("Current_GamesRemain_Four_AECompData");
            aeComp_Spin_IntroFive_AECompData = this.GetAeComposition("Current_GamesRemain_Five_AECompData");




            // The array is sized 5 to match the five named counts loaded below.
            aeComp_GamesRemain_Buttons = new AnimatingAEComposition[5];
            aeComp_GamesRemain_Buttons[0] = this.GetAeComposition("Current_GamesRemain_One_AECompData");
            aeComp_GamesRemain_Buttons[1] = this.GetAeComposition("Current_GamesRemain_Two_AECompData");
            aeComp_GamesRemain_Buttons[2] = this.GetAeComposition("Current_GamesRemain_Three_AECompData");
            aeComp_GamesRemain_Buttons[3] = this.GetAeComposition("Current_GamesRemain_Four_AECompData");
            aeComp_GamesRemain_Buttons[4] = this.GetAeComposition("Current_GamesRemain_Five_AECompData");

            // These fields reuse the multiplier intro and loop names. The loop copy gets both the
            // simultaneous flag and the loop flag.
            aeComp_FSMultiplierIntro = this.GetAeComposition("FS_Multiplier_Intro_AECompData");
            aeComp_FSMultiplierIntro.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FSMultiplierLoop = this.GetAeComposition("FS_Multiplier_Loop_AECompData");
            aeComp_FSMultiplierLoop.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FSMultiplierLoop.SetLoopFlag(true);


            // The small idle tally is loaded without the this. qualifier, but it goes through the
            // same getter.
            aeComp_SmallTally = GetAeComposition("LI_TallyIdleSmall_AECompData");
            aeComp_RopeLock = this.GetAeComposition("LockIt_Feature_Lock_AECompData");

            // The order matters. Particles come before AttachParticles, which needs
            // particle_Banner, and before the pools, which clone particle_HeartLand and
            // particle_WinAll. Fonts and textures must also exist before the pools, which use
            // font_HeartFont and the heart textures, so the anti-leak pools are built last.
            InitPhantomParticles();
            InitSymbolTextures();
            InitFonts();
            InitTextures();
            AttachParticles();
            InitPhantomSamples();
            InitAntiLeakObjectsForLockitFeature();
        }

        /// <summary>
        /// Each font comes from the same font name "Font1" and is told apart only by its glyph
        /// prefix. The heart and FG tally fonts share the "Heart_" prefix.
        /// </summary>
        private void InitFonts()
        {
            // Hearts
            // bitmap font
            this.font_HeartFont = this.GetPhantomFont("Font1", "Heart_");

            // FG Tally Reel
            // bitmap font
            this.font_FGTallyFont = this.GetPhantomFont("Font1", "Heart_");

            // Banners
            // bitmap font
            this.font_Banner = this.GetPhantomFont("Font1", "Banner_");

            // Big Win
            // bitmap font
            this.font_BigWin = this.GetPhantomFont("Font1", "BigWin_");

            // Tally
            // bitmap font
            this.font_Tally = this.GetPhantomFont("Font1", "HeartTally_");
        }

        /// <summary>
        /// Loads every particle system by name. Two of them, the multiplier and the spin meter
        /// particles, are set to loop.
        /// </summary>
        private void InitPhantomParticles()
        {
            // Capacity 6 matches the six clones that CreatePoolOfHeartLandingParticles adds.
            this.particles_HeartLand = new System.Collections.Generic.List<PhantomParticleSystem>(6);

            // Wild Particle
            this.particle_Wild = this.GetParticleSystem("Wild_Particle");
            this.particle_WildSwirl = this.GetParticleSystem("WildSwirl_Particle");
            // Scatter Particle
            this.particle_Scatter = this.GetParticleSystem("SymbolScatter");
            // Coins Particle
            this.particle_Coins = this.GetParticleSystem("Coins");
            // Pick Em Particle Select
            this.particle_PickEm_SelectFeature = this.GetParticleSystem("PickEm_SelectFeature");
            // Pick Em Particle Select Background
            this.particle_PickEm_SelectFeatureBkg = this.GetParticleSystem("PickEm_BkgStars");
            // Pick Em Particle Bkg Glow
            this.particle_PickEm_Glowe = this.GetParticleSystem("PickEm_Glow");
            // Banner Particle
            this.particle_Banner = this.GetParticleSystem("Banner");
            // Transition Particle
            this.particle_LITransLong = this.GetParticleSystem("LITransLong");
            this.particle_LITrans = this.GetParticleSystem("LITrans");
            // Heart Landing Particle
            this.particle_HeartLand = this.GetParticleSystem("HeartLand");

            // Win All Particle
            this.particle_WinAll = this.GetParticleSystem("WinAll");
            // Multi Particle
            this.particle_Multiplier = this.GetParticleSystem("Multiplier");
            // The multiplier particle keeps looping once started.
            this.particle_Multiplier.SetLoopFlag(true);
            // SpinMax Particle
            this.particle_SpinMax = this.GetParticleSystem("SpinMax");
            // Spin Meter Particle
            this.particle_SpinMeter = this.GetParticleSystem("SpinMeter");
            // The spin meter particle loops as well. GetLockItLinkMeterStatic later drops it into
            // layer 7 of the meter.
            this.particle_SpinMeter.SetLoopFlag(true);
            // Win Chain Particle
            this.particle_WinAllChain = this.GetParticleSystem("WinAllChain");
        }

        /// <summary>
        /// Replaces layer 19 of both base banner loop compositions with a particle sprite. Each
        /// sprite wraps its own clone of the banner particle. The banner getters later clone these
        /// compositions and replace layer 19 again on the copy.
        /// </summary>
        private void AttachParticles()
        {
            // The Grand and Major loops each receive a separate Clone, so the two banners never
            // share one particle system.
            aeComp_Banners_GrandLoop_AECompData.ReplaceLayerWithPhantomSprite(19, PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), new PhantomPoint(), 1.0f, true, true));
            aeComp_Banners_MajorLoop_AECompData.ReplaceLayerWithPhantomSprite(19, PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), new PhantomPoint(), 1.0f, true, true));
            aeComp_Banners_GrandLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Banners_MajorLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
        }

        /// <summary>
        /// Loads the banner, heart, lock, multiplier and spin meter textures, and creates the empty
        /// meter sprite.
        /// </summary>
        private void InitTextures()
        {
            // Created empty here. The meter getters fill it from a composition each time they are
            // called.
            this.sprite_MeterIntro = new PhantomSprite();

            // Alloc Texture Arrays
            this.texture_WildMultiplier = new PhantomTexture[6];
            this.pTexture_SpinMeter_DisabledNumbers = new PhantomTexture[5];

            // Init local Variables
            string[] numbersArry = new string[] { "One", "Two", "Three", "Four", "Five" };

            // Textures for sprite status
            this.texture_BannerGrand = this.GetPhantomTextureFromJSON("SymBannerGrand");
            this.texture_BannerMajor = this.GetPhantomTextureFromJSON("SymBannerMajor");
            this.texture_BannerMinor = this.GetPhantomTextureFromJSON("SymBannerMinor");
            this.texture_BannerMini = this.GetPhantomTextureFromJSON("SymBannerMini");

            // Base Symbol Heart
            this.pTexture_HeartSymbol = this.GetPhantomTextureFromJSON("SymHeart");

            // Heart Symbol Background
            this.pTexture_HeartSymbolGhost = this.GetPhantomTextureFromJSON("LIHeartBkg");

            // Corners for locks
            this.pTexture_LockCorners = this.GetPhantomTextureFromJSON("TopRightCorner");

            // Sides for locks
            this.pTexture_LockSides = this.GetPhantomTextureFromJSON("LeftSide");

            // Top and Bot for locks
            this.pTexture_LockTopBot = this.GetPhantomTextureFromJSON("TopBot");

            // Wild Multipliers
            this.texture_WildMultiplier[0] = this.GetPhantomTextureFromJSON("3X");
            // Index k holds the texture named (k+3) followed by X. For example, index 1 holds "4X"
            // and index 5 holds "8X".
            this.texture_WildMultiplier[1] = this.GetPhantomTextureFromJSON("4X");
            this.texture_WildMultiplier[2] = this.GetPhantomTextureFromJSON("5X");
            this.texture_WildMultiplier[3] = this.GetPhantomTextureFromJSON("6X");
            this.texture_WildMultiplier[4] = this.GetPhantomTextureFromJSON("7X");
            this.texture_WildMultiplier[5] = this.GetPhantomTextureFromJSON("8X");

            // Builds each name from the count word. For example, i = 2 gives
            // "SpinMeterThreeSmall".
            for (int i = 0; i < numbersArry.Length; ++i)
            {
                this.pTexture_SpinMeter_DisabledNumbers[i] = this.GetPhantomTextureFromJSON("SpinMeter" + numbersArry[i] + "Small");
            }
        }

        /// <summary>
        /// Builds both 16-entry symbol tile-map sets. Each entry is a separate call, so no two
        /// slots share a tile map object.
        /// </summary>
        private void InitSymbolTextures()
        {
            // Index 0 is the wild, 1 to 9 are symbols A to I, 10 is the scatter, 11 is the heart,
            // and 12 to 15 are gold hearts.
            this.static_MainSymbols = new AnimatingTileMap[16];

            // Set the Symbols using the symbol names
            this.static_MainSymbols[0] = CreateAnimatingTileMapForSymbol("Sym_Wild");
            this.static_MainSymbols[1] = CreateAnimatingTileMapForSymbol("Sym_A");
            this.static_MainSymbols[2] = CreateAnimatingTileMapForSymbol("Sym_B");
            this.static_MainSymbols[3] = CreateAnimatingTileMapForSymbol("Sym_C");
            this.static_MainSymbols[4] = CreateAnimatingTileMapForSymbol("Sym_D");
            this.static_MainSymbols[5] = CreateAnimatingTileMapForSymbol("Sym_E");
            this.static_MainSymbols[6] = CreateAnimatingTileMapForSymbol("Sym_F");
            this.static_MainSymbols[7] = CreateAnimatingTileMapForSymbol("Sym_G");
            this.static_MainSymbols[8] = CreateAnimatingTileMapForSymbol("Sym_H");
            this.static_MainSymbols[9] = CreateAnimatingTileMapForSymbol("Sym_I");
            this.static_MainSymbols[10] = CreateAnimatingTileMapForSymbol("Sym_Scatter");
            // Slot 11 uses the base heart art. Slots 12 to 15 all load the same gold heart symbol,
            // each as its own tile map.
            this.static_MainSymbols[11] = CreateAnimatingTileMapForSymbol("SymHeart");
            this.static_MainSymbols[12] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            this.static_MainSymbols[13] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            this.static_MainSymbols[14] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            this.static_MainSymbols[15] = CreateAnimatingTileMapForSymbol("SymHeartGold");

            // The LockIt set follows the same index layout as the main set.
            this.static_LockItSymbols = new AnimatingTileMap[16];

            // Init LockItSymbols
            this.static_LockItSymbols[0] = CreateAnimatingTileMapForSymbol("Sym_Wild");
            this.static_LockItSymbols[1] = CreateAnimatingTileMapForSymbol("Sym_A");
            this.static_LockItSymbols[2] = CreateAnimatingTileMapForSymbol("Sym_B");
            this.static_LockItSymbols[3] = CreateAnimatingTileMapForSymbol("Sym_C");
            this.static_LockItSymbols[4] = CreateAnimatingTileMapForSymbol("Sym_D");
            this.static_LockItSymbols[5] = CreateAnimatingTileMapForSymbol("Sym_E");
            this.static_LockItSymbols[6] = CreateAnimatingTileMapForSymbol("Sym_F");
            this.static_LockItSymbols[7] = CreateAnimatingTileMapForSymbol("Sym_G");
            this.static_LockItSymbols[8] = CreateAnimatingTileMapForSymbol("Sym_H");
            this.static_LockItSymbols[9] = CreateAnimatingTileMapForSymbol("Sym_I");
            this.static_LockItSymbols[10] = CreateAnimatingTileMapForSymbol("Sym_Scatter");
            // This is the only slot that differs from the main set: it uses the LockIt heart art.
            this.static_LockItSymbols[11] = CreateAnimatingTileMapForSymbol("LISymHeart");
            this.static_LockItSymbols[12] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            this.static_LockItSymbols[13] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            this.static_LockItSymbols[14] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            this.static_LockItSymbols[15] = CreateAnimatingTileMapForSymbol("SymHeartGold");

        }

        /// <summary>
        /// Returns the shared composition field, not a clone. The loop flag it sets stays on that
        /// single instance, which every caller receives.
        /// </summary>
        public AnimatingAEComposition GetHeartBackgroundAEComp()
        {
            AnimatingAEComposition heartAnimation = this.aeComp_SymRedHeartBg;
            heartAnimation.SetLoopFlag(true);
            return heartAnimation;
        }

        /// <summary>
        /// Places a banner texture into layer 1 of the shared gold heart background. The id selects
        /// the banner: 12 Grand, 13 Major, 14 Minor, 15 Mini.
        /// </summary>
        public AnimatingAEComposition GetGoldHeartBackgroundAEComp(int iJackpotType)
        {
            // Any id outside 12 to 15 falls through the switch and leaves this empty sprite to be
            // placed in layer 1.
            PhantomSprite bannerSprite = new PhantomSprite();
            AnimatingAEComposition heartAnimation = aeComp_SymGoldHeartBg;

            switch (iJackpotType)
            {
                // BannerGrand
                case 12:
                    bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.texture_BannerGrand, new PhantomPoint(), 1.0f);
                    break;
                // BannerMajor
                case 13:
                    bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.texture_BannerMajor, new PhantomPoint(), 1.0f);
                    break;
                // BannerMinor
                case 14:
                    bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.texture_BannerMinor, new PhantomPoint(), 1.0f);
                    break;
                // BannerMini
                case 15:
                    bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.texture_BannerMini, new PhantomPoint(), 1.0f);
                    break;
            }
            // The composition is not cloned, so each call replaces layer 1 on the same instance
            // that earlier callers hold.
            heartAnimation.ReplaceLayerWithPhantomSprite(1, bannerSprite, false);
            heartAnimation.SetAttachedLayersToAnimateSimultaneously(true);
            return heartAnimation;
        }

        /// <summary>
        /// Fills both heart landing pools in two passes over one loop body. The index variable
        /// decides which pool and which tint the current pass writes to.
        /// </summary>
        private void CreateHeartLandingAnimations()
        {
            // Starts with the red heart id, so the first pass writes to the red pool.
            int index = LockItLinkNightLifeSlotEnums.SYMBOL_HEART;

            // Two passes: the first for the red pool, the second for the gold pool.
            for (int i = 0; i < 2; ++i)
            {
                // Both passes loop over the red array's length, so the gold pool must be at least
                // as long as the red one. Both currently hold 5.
                for (int j = 0; j < this.sprite_HeartLandingAnimation_Red.Length; ++j)
                {
                    PhantomSprite particle_sprite = new PhantomSprite();
                    // Each entry gets its own particle clone, so landings that play at the same
                    // time do not share one particle system.
                    particle_sprite = PhantomSpriteFactory.CreateParticleSprite(particle_HeartLand.Clone(), coordLoader_LILNightLife.GetMidPoint(7), 1.0f, true, true);

                    // Cloning keeps the shared landing composition untouched while layer 2 of the
                    // copy takes the particle sprite.
                    AnimatingAEComposition heartPulse = this.aeComp_SymHeartLanding.Clone();
                    
                    heartPulse.ReplaceLayerWithPhantomSprite(2, particle_sprite, false);

                    heartPulse.SetAttachedLayersToAnimateSimultaneously(true);

                    PhantomSprite fullHeartSprite = new PhantomSprite();
                    fullHeartSprite.CreateFromAnimatingAEComposition(heartPulse);
                    fullHeartSprite.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
                    // Pool sprites start hidden. GetHeartLandingAnimationFromSymbolIndex raises
                    // the fade to 1 when it hands one out.
                    fullHeartSprite.SetFadeLevel(0f);

                    // This check is true only on the first pass. After the first pass ends, index
                    // is switched to the grand id.
                    if (index == LockItLinkNightLifeSlotEnums.SYMBOL_HEART)
                    {
                        fullHeartSprite.SetColor(color_BlueHeart);
                        this.sprite_HeartLandingAnimation_Red[j] = fullHeartSprite;
                    }
                    else
                    {
                        fullHeartSprite.SetColor(color_GoldHeart);
                        this.sprite_HeartLandingAnimation_Gold[j] = fullHeartSprite;
                    }
                }

                // From here on, the loop body writes to the gold pool with the gold tint.
                index = LockItLinkNightLifeSlotEnums.SYMBOL_HEART_GRAND;
            }
        }

        /// <summary>
        /// Hands out the next unused landing sprite from the red pool for the red id, and from the
        /// gold pool for any other id. The counter only moves forward until ResetAntiLeakObjects.
        /// Past the pool size it logs an error, pauses the editor and returns an empty sprite.
        /// </summary>
        public PhantomSprite GetHeartLandingAnimationFromSymbolIndex(int iSymbolEnum)
        {
            // This is the value returned when a pool is exhausted. It is a new sprite that is
            // neither positioned nor faded in.
            PhantomSprite heartSprite = new PhantomSprite();

            if (iSymbolEnum == LockItLinkNightLifeSlotEnums.SYMBOL_HEART)
            {
                if (this.heartLandingAnimation_Red_Counter >= this.sprite_HeartLandingAnimation_Red.Length)
                {
                    PhantomLog.Error(string.Concat("heart symbol sprite array is out of range. : Array size: ", this.sprite_HeartLandingAnimation_Red.Length, " :: counter : ", this.heartLandingAnimation_Red_Counter));
                    UnityEngine.Debug.Break();
                    return heartSprite;
                }

                heartSprite = this.sprite_HeartLandingAnimation_Red[this.heartLandingAnimation_Red_Counter];
                ++this.heartLandingAnimation_Red_Counter;
            }
            else
            {
                if (this.heartLandingAnimation_Gold_Counter >= this.sprite_HeartLandingAnimation_Gold.Length)
                {
                    PhantomLog.Error(string.Concat("heart symbol sprite array is out of range. : Array size: ", this.sprite_HeartLandingAnimation_Gold.Length, " :: counter : ", this.heartLandingAnimation_Gold_Counter));
                    UnityEngine.Debug.Break();
                    return heartSprite;
                }

                heartSprite = this.sprite_HeartLandingAnimation_Gold[this.heartLandingAnimation_Gold_Counter];
                ++this.heartLandingAnimation_Gold_Counter;
            }

            // Every hand-out re-centers the sprite and makes it fully visible, because the reset
            // methods leave pool sprites at fade 0.
            heartSprite.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            heartSprite.SetFadeLevel(1f);

            return heartSprite;
        }

        /// <summary>
        /// Builds a new looping Grand banner sprite on every call from a clone of the base loop
        /// composition. The sprite is returned hidden at fade 0.
        /// </summary>
        public PhantomSprite GetGrandBannerLoopSprite()
        {
            PhantomSprite bannerLoopSprite = new PhantomSprite();
            PhantomSprite particle_sprite = new PhantomSprite();
            // A fresh particle clone per call keeps separate banner sprites from sharing one
            // particle system.
            particle_sprite = PhantomSpriteFactory.CreateParticleSprite(this.particle_Banner.Clone(), this.coordLoader_LILNightLife.GetMidPoint(7), 1.0f, true, true);

            AnimatingAEComposition bannerLoop = this.aeComp_Banners_GrandLoop_AECompData.Clone();
            bannerLoop.SetAttachedLayersToAnimateSimultaneously(true);
            bannerLoop.SetLoopFlag(true);
            // Layer 19 is replaced on the clone only, so the base composition keeps the particle
            // that AttachParticles gave it.
            bannerLoop.ReplaceLayerWithPhantomSprite(19, particle_sprite, false);
            bannerLoopSprite.CreateFromAnimatingAEComposition(bannerLoop);
            bannerLoopSprite.SetMidPosition(this.coordLoader_LILNightLife.GetMidPoint(7));
            bannerLoopSprite.SetFadeLevel(0f);
            return bannerLoopSprite;
        }

        /// <summary>
        /// Same steps as GetGrandBannerLoopSprite, built from the Major loop composition instead.
        /// </summary>
        public PhantomSprite GetMajorBannerLoopSprite()
        {
            PhantomSprite bannerLoopSprite = new PhantomSprite();
            PhantomSprite particle_sprite = new PhantomSprite();
            particle_sprite = PhantomSpriteFactory.CreateParticleSprite(this.particle_Banner.Clone(), this.coordLoader_LILNightLife.GetMidPoint(7), 1.0f, true, true);

            AnimatingAEComposition bannerLoop = this.aeComp_Banners_MajorLoop_AECompData.Clone();
            bannerLoop.SetAttachedLayersToAnimateSimultaneously(true);
            bannerLoop.SetLoopFlag(true);
            bannerLoop.ReplaceLayerWithPhantomSprite(19, particle_sprite, false);
            bannerLoopSprite.CreateFromAnimatingAEComposition(bannerLoop);
            bannerLoopSprite.SetMidPosition(this.coordLoader_LILNightLife.GetMidPoint(7));
            bannerLoopSprite.SetFadeLevel(0f);
            return bannerLoopSprite;
        }

        /// <summary>
        /// Wraps a single named tile map in an AnimatingTileMap. Every symbol gets the same fixed
        /// constructor arguments.
        /// </summary>
        private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
        {
            PhantomTileMap symbol = this.GetPhantomTileMap(new string[] { symbolName });
            return new AnimatingTileMap(symbol, null, 0, 0, 0, 16.0f, false, 0f, 0, 0);
        }

        /// <summary>
        /// Loads every sound by name. Several sample arrays are filled by loops that build numbered
        /// names starting at 1.
        /// </summary>
        private void InitPhantomSamples()
        {
            this.sample_ReelStop = this.GetPhantomSample("reel_stop");

            this.samples_BonusHeartTriggers = new PhantomSample[5];
            for (int i = 0; i < this.samples_BonusHeartTriggers.Length; ++i)
            {
                // i = 0 loads "fx_heart_trig_1" and i = 4 loads "fx_heart_trig_5".
                this.samples_BonusHeartTriggers[i] = this.GetPhantomSample("fx_heart_trig_" + (i + 1));
            }

            this.samples_Bangups = new PhantomSample[16];
            for (int i = 0; i < this.samples_Bangups.Length; ++i)
            {
                // Loads "win1" through "win16" into slots 0 to 15.
                this.samples_Bangups[i] = this.GetPhantomSample("win" + (i + 1));
            }

            this.samples_Anticipations = new PhantomSample[3];
            for (int i = 0; i < this.samples_Anticipations.Length; ++i)
            {
                // Loads "fx_hyperspin_1" through "fx_hyperspin_3".
                this.samples_Anticipations[i] = this.GetPhantomSample("fx_hyperspin_" + (i + 1));
            }

            this.sample_BonusTriggered = this.GetPhantomSample("fx_heart_trigger");
            this.sample_TriggerBell = this.GetPhantomSample("BellMedium1");
            this.sample_FSLoop = this.GetPhantomSample("feature_loop");
            this.sample_LILFeatureIntro = this.GetPhantomSample("fx_heart_feature_intro_burst_short");

            this.sample_FXBorder = this.GetPhantomSample("fx_draw_border");
            this.sample_FXLock = this.GetPhantomSample("fx_lock");
            this.sample_FXLock15 = this.GetPhantomSample("fx_lock_15_count");
            this.sample_FXConnect = this.GetPhantomSample("fx_heart_connect");
            this.sample_FXNoConnect = this.GetPhantomSample("fx_heart_no_connect");
            this.sample_FXCount = this.GetPhantomSample("fx_heart_count");
            this.sample_FXSpinStart = this.GetPhantomSample("fx_start_spin");
            this.sample_FXSpinReset = this.GetPhantomSample("fx_spins_reset");
            this.sample_FXCount15A = this.GetPhantomSample("fx_heart_count_15_A");
            this.sample_FXCount15B = this.GetPhantomSample("fx_heart_count_15_B");
            this.sample_FXCount15C = this.GetPhantomSample("fx_heart_count_15_C");
            this.sample_TallyIntro = this.GetPhantomSample("fx_tally_initiation");
            this.sample_TallyOutro = this.GetPhantomSample("fx_final_heart_to_top_box");

            this.samples_TallyWhoosh = new PhantomSample[4];
            // The bound i <= 3 gives four passes, matching the array size of 4: "..._whoosh_1"
            // through "..._whoosh_4".
            for (int i = 0; i <= 3; ++i)
            {
                this.samples_TallyWhoosh[i] = this.GetPhantomSample("fx_heart_to_top_box_whoosh_" + (i + 1));
            }

            this.samples_TallyCount = new PhantomSample[15];
            for (int i = 0; i < this.samples_TallyCount.Length; ++i)
            {
                // Loads fifteen count samples: slot 0 holds "fx_big_heart_count_1" and slot 14
                // holds "fx_big_heart_count_15".
                this.samples_TallyCount[i] = this.GetPhantomSample("fx_big_heart_count_" + (i + 1));
            }

            this.sample_TallyDrumLoop = this.GetPhantomSample("fx_heart_14_anticipation_reel_5");

            // Set the samples in NL
            this.samples_BonusTriggers = new PhantomSample[3];
            this.samples_BonusTriggers[0] = this.GetPhantomSample("fx_scatter_1");
            this.samples_BonusTriggers[1] = this.GetPhantomSample("fx_scatter_2");
            this.samples_BonusTriggers[2] = this.GetPhantomSample("fx_scatter_3");

            // Sounds
            this.samples_feature_intro = this.GetPhantomSample("feature_intro");
            this.samples_feature_trigger = this.GetPhantomSample("feature_trigger");
            this.samples_big_heart_count_jackpot = this.GetPhantomSample("fx_big_heart_count_jackpot");
            this.samples_gold_heart_appear = this.GetPhantomSample("fx_gold_heart_appear");
            this.samples_gold_heart_remove = this.GetPhantomSample("fx_gold_heart_remove");
            this.samples_heart_cluster = this.GetPhantomSample("fx_heart_cluster");
            this.samples_goldbar_move = this.GetPhantomSample("goldbar_move");
            this.samples_hopperCoins = this.GetPhantomSample("hopperCoins");
            this.samples_intro_music_heart_to_heart_feature_loop = this.GetPhantomSample("intro_music_heart_to_heart_feature_loop");
            this.samples_jackpot_grand_music = this.GetPhantomSample("jackpot_grand_music");
            this.samples_jackpot_major_music = this.GetPhantomSample("jackpot_major_music");
            this.samples_LILNL_BonusSelect = this.GetPhantomSample("LILNL_BonusSelect");
            this.samples_LILNL_GameIntro = this.GetPhantomSample("LILNL_GameIntro");
            this.samples_multiplier = this.GetPhantomSample("multiplier");
            this.samples_music_heart_to_heart_feature_loop = this.GetPhantomSample("music_heart_to_heart_feature_loop");
        }

        /// <summary>
        /// Returns a new clone of the gold heart background with a banner sprite in layer 1. The
        /// banner is chosen by the jackpot symbol id, and the texture is fetched again by name on
        /// each call.
        /// </summary>
        public AnimatingAEComposition GetGoldHeartJackpotVersion(int iSymbolEnum)
        {
            PhantomSprite bannerSprite = new PhantomSprite();

            switch (iSymbolEnum)
            {
                // BannerGrand
                case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_GRAND:
                    bannerSprite.CreateFromPhantomTexture(this.GetPhantomTextureFromJSON("SymBannerGrand"));
                    break;
                // BannerMajor
                case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_MAJOR:
                    bannerSprite.CreateFromPhantomTexture(this.GetPhantomTextureFromJSON("SymBannerMajor"));
                    break;
                // BannerMinor
                case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_MINOR:
                    bannerSprite.CreateFromPhantomTexture(this.GetPhantomTextureFromJSON("SymBannerMinor"));
                    break;
                // BannerMini 
                case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_MINI:
                    bannerSprite.CreateFromPhantomTexture(this.GetPhantomTextureFromJSON("SymBannerMini"));
                    break;
                // An id outside the four jackpot symbols only logs a debug message, and the empty
                // sprite still goes into layer 1.
                default:
                    PhantomLog.Debug("GetGoldHeartJackpotVersion Switch Broken");
                    break;
            }

            bannerSprite.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            bannerSprite.SetFadeLevel(1f);
            // Unlike GetGoldHeartBackgroundAEComp, this method works on a clone, so the shared
            // composition and earlier results are left unchanged.
            AnimatingAEComposition heartAnimation = this.aeComp_SymGoldHeartBg.Clone();
            heartAnimation.ReplaceLayerWithPhantomSprite(1, bannerSprite, false);
            return heartAnimation;
        }

        /// <summary>
        /// Appends six clones of particle_HeartLand, for i = 0 through 5. The list is never cleared
        /// here, so a second call would leave twelve entries.
        /// </summary>
        private void CreatePoolOfHeartLandingParticles()
        {
            for (int i = 0; i <= 5; ++i)
            {
                this.particles_HeartLand.Add(this.particle_HeartLand.Clone());
            }
        }

        /// <summary>
        /// Builds a new hidden sprite from a clone of the short transition composition, with the
        /// short transition particle placed in layer 129.
        /// </summary>
        public PhantomSprite GetTransitionIntoRespinAnimation()
        {
            PhantomSprite transitionSprite = new PhantomSprite();
            PhantomSprite particle_sprite = new PhantomSprite();
            AnimatingAEComposition transition = this.aeComp_LI_Transition_AECompData.Clone();

            particle_sprite.CreateFromParticleSystem(this.particle_LITrans);
            particle_sprite.SetFadeLevel(1f);
            transition.SetAttachedLayersToAnimateSimultaneously(true);
            // Layer 129 is where this composition carries its particle. The long transition uses
            // the same layer number.
            transition.ReplaceLayerWithPhantomSprite(129, particle_sprite, false);

            transitionSprite.CreateFromAnimatingAEComposition(transition);
            transitionSprite.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            // Returned hidden at fade 0. The caller fades it in when the transition should show.
            transitionSprite.SetFadeLevel(0f);

            return transitionSprite;
        }

        /// <summary>
        /// Same steps as GetTransitionIntoRespinAnimation, but built from the long composition and
        /// a clone of the long transition particle.
        /// </summary>
        public PhantomSprite GetLongTransitionIntoRespinAnimation()
        {
            PhantomSprite transitionSprite = new PhantomSprite();
            PhantomSprite particle_sprite = new PhantomSprite();
            AnimatingAEComposition transition = this.aeComp_LI_LongTransition_AECompData.Clone();

            particle_sprite.CreateFromParticleSystem(this.particle_LITransLong.Clone());
            particle_sprite.SetFadeLevel(1f);
            transition.SetAttachedLayersToAnimateSimultaneously(true);
            transition.ReplaceLayerWithPhantomSprite(129, particle_sprite, false);

            transitionSprite.CreateFromAnimatingAEComposition(transition);
            transitionSprite.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            transitionSprite.SetFadeLevel(0f);

            return transitionSprite;
        }


        /// <summary>
        /// The rope getters hand out the shared lock textures as they are: top and bottom for
        /// horizontal, sides for vertical, and corners.
        /// </summary>
        public PhantomTexture GetRopeHorizontalTexture()
        {
            return this.pTexture_LockTopBot;
        }

        public PhantomTexture GetRopeVerticalTexture()
        {
            return this.pTexture_LockSides;
        }

        public PhantomTexture GetRopeCornerTexture()
        {
            return this.pTexture_LockCorners;
        }

        /// <summary>
        /// A new clone on every call, so each lock animates on its own.
        /// </summary>
        public AnimatingAEComposition GetRopeLockAEComp()
        {
            AnimatingAEComposition ropeLockAEComp = this.aeComp_RopeLock.Clone();
            return ropeLockAEComp;
        }

        /// <summary>
        /// Rebuilds the shared meter sprite from the intro that matches the number of triggering
        /// hearts, 3, 4 or 5, and returns it hidden and centered.
        /// </summary>
        public PhantomSprite GetLockItLinkMeterIntro(int iNumberOfHeartsThatTriggered)
        {
            switch (iNumberOfHeartsThatTriggered)
            {
                case 3:
                    this.sprite_MeterIntro.CreateFromAnimatingAEComposition(this.aeComp_Spin_IntroThree_AECompData);
                    break;
                case 4:
                    this.sprite_MeterIntro.CreateFromAnimatingAEComposition(this.aeComp_Spin_IntroFour_AECompData);
                    break;
                case 5:
                    this.sprite_MeterIntro.CreateFromAnimatingAEComposition(this.aeComp_Spin_IntroFive_AECompData);
                    break;
                // Any other count only logs a debug message. The sprite keeps whatever composition
                // it held before and is still repositioned and hidden.
                default:
                    PhantomLog.Debug("GetLockItLinkMeterIntro Switch Broken");
                    break;
            }
            this.sprite_MeterIntro.SetMidPosition(this.coordLoader_LILNightLife.GetMidPoint(7));
            this.sprite_MeterIntro.SetFadeLevel(0f);

            return sprite_MeterIntro;
        }

        /// <summary>
        /// Rebuilds the shared meter sprite from the Three static composition. It fills layers 2 to
        /// 6 with the five disabled-number textures and layer 7 with the spin meter particle, then
        /// returns it hidden.
        /// </summary>
        public PhantomSprite GetLockItLinkMeterStatic()
        {
            this.sprite_MeterIntro.CreateFromAnimatingAEComposition(this.aeComp_Spin_StaticThree_AECompData);

            for (int i = 0; i < 5; ++i)
            {
                // Layer 2+i receives number i+1. For example, i = 0 puts "SpinMeterOneSmall" into
                // layer 2, and i = 4 puts "SpinMeterFiveSmall" into layer 6.
                this.sprite_MeterIntro.GetAEComp().ReplaceLayerWithPhantomSprite(2 + i, PhantomSpriteFactory.CreateTextureSprite(this.pTexture_SpinMeter_DisabledNumbers[i], new PhantomPoint(0.5f, 0.5f), 1));
            }
            // Unlike the other replacements, this one passes the shared particle_SpinMeter itself
            // rather than a clone, and it passes true as the final argument.
            this.sprite_MeterIntro.GetAEComp().ReplaceLayerWithPhantomSprite(7, PhantomSpriteFactory.CreateParticleSprite(this.particle_SpinMeter, new PhantomPoint(), 1, true, true), true);
            this.sprite_MeterIntro.SetMidPosition(this.coordLoader_LILNightLife.GetMidPoint(7));
            this.sprite_MeterIntro.SetFadeLevel(0f);

            return sprite_MeterIntro;
        }

        /// <summary>
        /// Toggles meter layers 2 to 6 so that only the first numberOfEnabledButtons are shown. For
        /// example, 3 leaves layers 2, 3 and 4 enabled and disables 5 and 6. With 0 or less all
        /// five are disabled, and with 5 or more none are.
        /// </summary>
        public PhantomSprite ModifyGamesRemainMeter(PhantomSprite pSprite, int numberOfEnabledButtons)
        {
            for (int i = 0; i < 5; ++i)
            {
                pSprite.GetAEComp().SetLayerDisabled(2 + i, i >= numberOfEnabledButtons);
            }

            return pSprite;
        }

        /// <summary>
        /// Allocates every feature pool, zeroes the counters, then fills each pool. The creators
        /// depend on the arrays sized here.
        /// </summary>
        private void InitAntiLeakObjectsForLockitFeature()
        {
            this.sprite_HeartPulseAnimations_Gold = new PhantomSprite[5];
            this.sprite_HeartPulseAnimations_Red = new PhantomSprite[15];
            this.sprite_FeatureTransition_Font = new PhantomSprite[5];
            this.particles_WinAll = new PhantomSprite[15];
            this.sprite_HeartSymbol_Bkg = new PhantomSprite[15];
            this.sprite_HeartSymbol = new PhantomSprite[15];

            // The landing pools hold 5 sprites each. CreateHeartLandingAnimations fills both using
            // the red array's length.
            this.sprite_HeartLandingAnimation_Red = new PhantomSprite[5];
            this.sprite_HeartLandingAnimation_Gold = new PhantomSprite[5];

            this.heartPulseAnimations_Gold_Counter = 0;
            this.heartPulseAnimations_Red_Counter = 0;
            this.featureTransition_Font_Counter = 0;
            this.particles_WinAll_Counter = 0;
            this.heartSymbol_Bkg_Counter = 0;
            this.heartSymbol_Counter = 0;
            this.heartLandingAnimation_Red_Counter = 0;
            this.heartLandingAnimation_Gold_Counter = 0;

            // All of these creators need the arrays above plus assets loaded earlier in
            // InitializeAssets: the particles, fonts, textures and the coordinate loader.
            CreateHeartLandingAnimations();
            CreateHeartSymbolSprite();
            CreatePoolOfWinAllParticles();
            CreateFeatureTransitionFont();
            CreateHeartSymbolBackgroundSprite();
            CreateHeartPulseAnimationForLockItFeature();
        }

        /// <summary>
        /// Rewinds only the two landing pools, stopping every sprite in them and fading it to 0 so
        /// the sprite can be handed out again.
        /// </summary>
        public void ResetAntiLeakObjects()
        {
            this.heartLandingAnimation_Red_Counter = 0;
            this.heartLandingAnimation_Gold_Counter = 0;

            for (int i = 0; i < this.sprite_HeartLandingAnimation_Red.Length; ++i)
            {
                this.sprite_HeartLandingAnimation_Red[i].StopAnimation();
                this.sprite_HeartLandingAnimation_Red[i].SetFadeLevel(0);
            }

            for (int i = 0; i < this.sprite_HeartLandingAnimation_Gold.Length; ++i)
            {
                this.sprite_HeartLandingAnimation_Gold[i].StopAnimation();
                this.sprite_HeartLandingAnimation_Gold[i].SetFadeLevel(0);
            }
        }

        /// <summary>
        /// Rewinds the pulse, font, win-all, heart symbol and heart background pools. Every entry
        /// is stopped and faded out. The landing pools are left to ResetAntiLeakObjects.
        /// </summary>
        public void ResetAntiLeakObjectsForLockitFeature()
        {
            // A single loop variable is reused across all the reset loops below.
            int initalCheckCounter = 0;

            this.heartPulseAnimations_Gold_Counter = 0;
            this.heartPulseAnimations_Red_Counter = 0;
            this.featureTransition_Font_Counter = 0;
            this.particles_WinAll_Counter = 0;
            this.heartSymbol_Bkg_Counter = 0;
            this.heartSymbol_Counter = 0;
			
            for (initalCheckCounter = 0; initalCheckCounter < this.sprite_HeartPulseAnimations_Gold.Length; ++initalCheckCounter)
            {
                this.sprite_HeartPulseAnimations_Gold[initalCheckCounter].StopAnimation();
                this.sprite_HeartPulseAnimations_Gold[initalCheckCounter].SetFadeLevel(0f);
            }

            for (initalCheckCounter = 0; initalCheckCounter < this.sprite_HeartPulseAnimations_Red.Length; ++initalCheckCounter)
            {
                this.sprite_HeartPulseAnimations_Red[initalCheckCounter].StopAnimation();
                this.sprite_HeartPulseAnimations_Red[initalCheckCounter].SetFadeLevel(0f);
            }

            for (initalCheckCounter = 0; initalCheckCounter < this.sprite_FeatureTransition_Font.Length; ++initalCheckCounter)
            {
                this.sprite_FeatureTransition_Font[initalCheckCounter].StopAnimation();
                this.sprite_FeatureTransition_Font[initalCheckCounter].SetFadeLevel(0f);
            }

            for (initalCheckCounter = 0; initalCheckCounter < this.particles_WinAll.Length; ++initalCheckCounter)
            {
                this.particles_WinAll[initalCheckCounter].StopAnimation();
                this.particles_WinAll[initalCheckCounter].SetFadeLevel(0f);
            }

            for (initalCheckCounter = 0; initalCheckCounter < this.sprite_HeartSymbol.Length; ++initalCheckCounter)
            {
                this.sprite_HeartSymbol_Bkg[initalCheckCounter].StopAnimation();
                this.sprite_HeartSymbol_Bkg[initalCheckCounter].SetFadeLevel(0f);
            }

            for (initalCheckCounter = 0; initalCheckCounter < this.sprite_HeartSymbol.Length; ++initalCheckCounter)
            {
                this.sprite_HeartSymbol[initalCheckCounter].StopAnimation();
                this.sprite_HeartSymbol[initalCheckCounter].SetFadeLevel(0f);
            }
        }

        /// <summary>
        /// Builds 15 static heart sprites from the heart symbol texture.
        /// </summary>
        private void CreateHeartSymbolSprite()
        {
            for (int i = 0; i < this.sprite_HeartSymbol.Length; ++i)
            {
                this.sprite_HeartSymbol[i] = new PhantomSprite();
                this.sprite_HeartSymbol[i].CreateFromPhantomTexture(this.pTexture_HeartSymbol);
            }
        }

        /// <summary>
        /// Hands out the next pooled heart symbol sprite and advances the counter. Sprites come
        /// back only after ResetAntiLeakObjectsForLockitFeature rewinds the counter.
        /// </summary>
        public PhantomSprite GetHeartSymbolSprite()
        {
            // When all 15 entries have been handed out, this logs the pool size and counter, then
            // pauses the Unity editor.
            if (this.heartSymbol_Counter >= this.sprite_HeartSymbol.Length)
            {
                PhantomLog.Error(string.Concat("heart symbol sprite array is out of range. : Array size: ", this.sprite_HeartSymbol.Length, " :: counter : ", this.heartSymbol_Counter));
                UnityEngine.Debug.Break();
            }

            PhantomSprite heartSprite = this.sprite_HeartSymbol[this.heartSymbol_Counter];
            ++this.heartSymbol_Counter;
            return heartSprite;
        }

        /// <summary>
        /// Builds 15 background sprites from the ghost heart texture, one for each heart symbol
        /// slot.
        /// </summary>
        private void CreateHeartSymbolBackgroundSprite()
        {
            for (int i = 0; i < this.sprite_HeartSymbol_Bkg.Length; ++i)
            {
                this.sprite_HeartSymbol_Bkg[i] = new PhantomSprite();
                this.sprite_HeartSymbol_Bkg[i].CreateFromPhantomTexture(this.pTexture_HeartSymbolGhost);
            }
        }

        /// <summary>
        /// Works like GetHeartSymbolSprite but draws from the background pool and its own counter.
        /// </summary>
        public PhantomSprite GetHeartSymbolBackgroundSprite()
        {
            if (this.heartSymbol_Bkg_Counter >= this.sprite_HeartSymbol_Bkg.Length)
            {
                PhantomLog.Error(string.Concat("heart symbol background sprite array is out of range. : Array size: ", this.sprite_HeartSymbol_Bkg.Length, " :: counter : ", this.heartSymbol_Bkg_Counter));
                UnityEngine.Debug.Break();
            }
            PhantomSprite heartSprite = this.sprite_HeartSymbol_Bkg[this.heartSymbol_Bkg_Counter];
            ++this.heartSymbol_Bkg_Counter;
            return heartSprite;
        }

        /// <summary>
        /// Each of the 15 win-all entries wraps its own particle clone, so the entries can play
        /// independently.
        /// </summary>
        private void CreatePoolOfWinAllParticles()
        {
            for (int i = 0; i < this.particles_WinAll.Length; ++i)
            {
                this.particles_WinAll[i] = new PhantomSprite();
                // The sprite created on the line above is replaced right away by the factory's
                // particle sprite.
                this.particles_WinAll[i] = PhantomSpriteFactory.CreateParticleSprite(this.particle_WinAll.Clone(), new PhantomPoint(0.5f, 0.5f), 0f, true, true);
            }
        }

        /// <summary>
        /// Hands out the next win-all particle sprite. This pool is rewound by
        /// ResetAntiLeakObjectsForLockitFeature.
        /// </summary>
        public PhantomSprite GetWinAllParticleSprite()
        {
            if (this.particles_WinAll_Counter >= this.particles_WinAll.Length)
            {
                PhantomLog.Error(string.Concat("Win all Particle array is out of range. : Array size: ", this.particles_WinAll.Length, " :: counter : ", this.particles_WinAll_Counter));
                UnityEngine.Debug.Break();
            }
            PhantomSprite particle = this.particles_WinAll[this.particles_WinAll_Counter];
            ++this.particles_WinAll_Counter;
            return particle;
        }

        /// <summary>
        /// Creates five text sprites in the heart font with empty text. Callers set the text after
        /// taking a sprite from the pool.
        /// </summary>
        private void CreateFeatureTransitionFont()
        {
            for (int i = 0; i < this.sprite_FeatureTransition_Font.Length; ++i)
            {
                this.sprite_FeatureTransition_Font[i] = new PhantomSprite();
                this.sprite_FeatureTransition_Font[i].CreateFromText(string.Empty, this.font_HeartFont);
            }
        }

        /// <summary>
        /// Hands out the next of the five font sprites. A sixth request in one round logs the
        /// counter and pauses the editor.
        /// </summary>
        public PhantomSprite GetFeatureTransitionFont()
        {
            if (this.featureTransition_Font_Counter >= this.sprite_FeatureTransition_Font.Length)
            {
                PhantomLog.Error(string.Concat("Feature Transition Font array for hearts is out of range. : Array size: ", this.sprite_FeatureTransition_Font.Length, " :: counter : ", this.featureTransition_Font_Counter));
                UnityEngine.Debug.Break();
            }
            PhantomSprite textSprite = this.sprite_FeatureTransition_Font[this.featureTransition_Font_Counter];
            ++this.featureTransition_Font_Counter;
            return textSprite;
        }

        /// <summary>
        /// Fills the 5 gold and 15 red pulse pools. Each entry is a clone of the pulse composition
        /// whose layers 0, 1 and 2 hold the heart texture and two copies of the inner texture.
        /// Calling it again replaces the entries without touching the counters.
        /// </summary>
        public void CreateHeartPulseAnimationForLockItFeature()
        {
            // Gold Heart
            for (int i = 0; i < this.sprite_HeartPulseAnimations_Gold.Length; ++i)
            {
                PhantomSprite insideLayerSpriteOne = new PhantomSprite();
                PhantomSprite goldHeartSprite = new PhantomSprite();
                PhantomSprite insideLayerSpriteTwo = new PhantomSprite();
                PhantomSprite middleLayerSprite = new PhantomSprite();

                // Layer 0 gets the gold heart, and layers 1 and 2 each get their own sprite from
                // the gold inner texture.
                goldHeartSprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("SymHeartGold"), this.coordLoader_LILNightLife.GetMidPoint(7));
                insideLayerSpriteOne = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("HeartInsideGold"), this.coordLoader_LILNightLife.GetMidPoint(7));
                insideLayerSpriteTwo = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("HeartInsideGold"), this.coordLoader_LILNightLife.GetMidPoint(7));

                AnimatingAEComposition heartPulse = this.aeComp_Sym_HeartPulse_AECompData.Clone();
                heartPulse.SetAttachedLayersToAnimateSimultaneously(true);
                // Layer 0 carries the heart itself, and layers 1 and 2 carry the inner pieces.
                heartPulse.ReplaceLayerWithPhantomSprite(0, goldHeartSprite, false);
                heartPulse.ReplaceLayerWithPhantomSprite(1, insideLayerSpriteOne, false);
                heartPulse.ReplaceLayerWithPhantomSprite(2, insideLayerSpriteTwo, false);


                middleLayerSprite.CreateFromAnimatingAEComposition(heartPulse);

                this.sprite_HeartPulseAnimations_Gold[i] = middleLayerSprite;
            }

            // Red Heart
            for (int i = 0; i < this.sprite_HeartPulseAnimations_Red.Length; ++i)
            {
                PhantomSprite insideLayerSpriteOne = new PhantomSprite();
                PhantomSprite goldHeartSprite = new PhantomSprite();
                PhantomSprite insideLayerSpriteTwo = new PhantomSprite();
                PhantomSprite middleLayerSprite = new PhantomSprite();

                // The red pass uses the base heart texture and the red inner texture in the same
                // three layers.
                goldHeartSprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("SymHeart"), this.coordLoader_LILNightLife.GetMidPoint(7));
                insideLayerSpriteOne = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("HeartInsideRed"), this.coordLoader_LILNightLife.GetMidPoint(7));
                insideLayerSpriteTwo = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("HeartInsideRed"), this.coordLoader_LILNightLife.GetMidPoint(7));

                AnimatingAEComposition heartPulse = this.aeComp_Sym_HeartPulse_AECompData.Clone();
                heartPulse.SetAttachedLayersToAnimateSimultaneously(true);
                heartPulse.ReplaceLayerWithPhantomSprite(0, goldHeartSprite, false);
                heartPulse.ReplaceLayerWithPhantomSprite(1, insideLayerSpriteOne, false);
                heartPulse.ReplaceLayerWithPhantomSprite(2, insideLayerSpriteTwo, false);


                middleLayerSprite.CreateFromAnimatingAEComposition(heartPulse);

                this.sprite_HeartPulseAnimations_Red[i] = middleLayerSprite;
            }
        }

        /// <summary>
        /// Takes the next pulse sprite from the red pool for the red heart id, or from the gold
        /// pool for any other id. The caller's loop choice is applied to the pooled composition
        /// before it is handed out.
        /// </summary>
        public PhantomSprite GetHeartPulseAnimationForLockItFeature(int iSymbolIndex, bool setLoops)
        {
            if (iSymbolIndex == LockItLinkNightLifeSlotEnums.SYMBOL_HEART)
            {
                if (this.heartPulseAnimations_Red_Counter >= this.sprite_HeartPulseAnimations_Red.Length)
                {
                    PhantomLog.Error(string.Concat("Heart pulse animation array for red hearts is out of range. : Array size: ", this.sprite_HeartPulseAnimations_Red.Length, " :: counter : ", this.heartPulseAnimations_Red_Counter));
                    UnityEngine.Debug.Break();
                }
                PhantomSprite particle = this.sprite_HeartPulseAnimations_Red[this.heartPulseAnimations_Red_Counter];
                // The loop setting is written on every hand-out, so a setting from an earlier
                // round does not carry over.
                particle.GetAEComp().SetLoops(setLoops);
                ++this.heartPulseAnimations_Red_Counter;
                return particle;
            }
            else
            {
                if (this.heartPulseAnimations_Gold_Counter >= this.sprite_HeartPulseAnimations_Gold.Length)
                {
                    PhantomLog.Error(string.Concat("Heart pulse animation array for gold hearts is out of range. : Array size: ", this.sprite_HeartPulseAnimations_Gold.Length, " :: counter : ", this.heartPulseAnimations_Gold_Counter));
                    UnityEngine.Debug.Break();
                }
                PhantomSprite particle = this.sprite_HeartPulseAnimations_Gold[this.heartPulseAnimations_Gold_Counter];
                particle.GetAEComp().SetLoops(setLoops);
                ++this.heartPulseAnimations_Gold_Counter;
                return particle;
            }
        }

        /// <summary>
        /// Builds a new hidden join animation from a clone of the join composition on every call.
        /// This sprite is not taken from a pool.
        /// </summary>
        public PhantomSprite GetHeartLandAnimationForLockItFeature()
        {
            PhantomSprite heartSprite = new PhantomSprite();
            AnimatingAEComposition heartAnimation = this.aeComp_Sym_HeartJoin_AECompData.Clone();
            heartSprite.CreateFromAnimatingAEComposition(heartAnimation);
            heartSprite.SetMidPosition(this.coordLoader_LILNightLife.GetMidPoint(7));
            heartSprite.SetFadeLevel(0f);
            return heartSprite;
        }

        /// <summary>
        /// Builds a new hidden flash sprite from a clone of the flash composition. The red heart id
        /// gets the red tint, and every other id gets the gold tint.
        /// </summary>
        public PhantomSprite GetHeartFlashForLockItFeature(int iSymbolIndex)
        {
            PhantomSprite heartSprite = new PhantomSprite();
            AnimatingAEComposition heartAnimation = this.aeComp_Sym_HeartFlash_AECompData.Clone();

            if (iSymbolIndex == LockItLinkNightLifeSlotEnums.SYMBOL_HEART)
            {
                // The tint is set on the sprite before the composition is attached to it.
                heartSprite.SetColor(color_RedHeart);
            }
            else
            {
                heartSprite.SetColor(color_GoldHeart);
            }

            heartSprite.CreateFromAnimatingAEComposition(heartAnimation);
            heartSprite.SetMidPosition(this.coordLoader_LILNightLife.GetMidPoint(7));
            heartSprite.SetFadeLevel(0f);
            return heartSprite;
        }

        /// <summary>
        /// Builds a visible trigger sprite. A red heart shows the caller's font sprite in layer 9,
        /// and a gold heart shows the matching jackpot banner in layer 2.
        /// </summary>
        public PhantomSprite GetHeartTriggerAnimation(int iSymbolIndex, PhantomSprite fontSprite)
        {
            PhantomSprite heartSprite = new PhantomSprite();
            PhantomSprite bannerSprite = new PhantomSprite();
            AnimatingAEComposition heartAnimation;

            // Red Heart Bonus
            if (iSymbolIndex == LockItLinkNightLifeSlotEnums.SYMBOL_HEART)
            {
                heartAnimation = this.aeComp_SymRedHeartTrigger.Clone();
                // The caller's font sprite is placed into the clone as given, and it is used only
                // on this red branch.
                heartAnimation.ReplaceLayerWithPhantomSprite(9, fontSprite, false);
            }
            // Gold Heart Bonus
            else
            {
                heartAnimation = this.aeComp_SymGoldHeartTrigger.Clone();
                // Picks the banner texture by jackpot id, fetching it by name and centering it on
                // midpoint 7.
                switch (iSymbolIndex)
                {
                    // BannerGrand
                    case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_GRAND:
                        bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("SymBannerGrand"), this.coordLoader_LILNightLife.GetMidPoint(7));
                        break;
                    // BannerMajor
                    case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_MAJOR:
                        bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("SymBannerMajor"), this.coordLoader_LILNightLife.GetMidPoint(7));
                        break;
                    // BannerMinor
                    case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_MINOR:
                        bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("SymBannerMinor"), this.coordLoader_LILNightLife.GetMidPoint(7));
                        break;
                    // BannerMini 
                    case LockItLinkNightLifeSlotEnums.SYMBOL_HEART_MINI:
                        bannerSprite = PhantomSpriteFactory.CreateTextureSprite(this.GetPhantomTextureFromJSON("SymBannerMini"), this.coordLoader_LILNightLife.GetMidPoint(7));
                        break;
                    // An unknown id only logs a debug message, and the empty banner sprite is
                    // placed into layer 2.
                    default:
                        PhantomLog.Debug("GetHeartTriggerAnimation Switch Broken");
                        break;
                }
                heartAnimation.ReplaceLayerWithPhantomSprite(2, bannerSprite, false);
            }

            // Both branches get the simultaneous flag, and the result is returned at full fade,
            // ready to show.
            heartAnimation.SetAttachedLayersToAnimateSimultaneously(true);
            heartSprite.CreateFromAnimatingAEComposition(heartAnimation);
            heartSprite.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            heartSprite.SetFadeLevel(1f);

            return heartSprite;
        }
    }
}

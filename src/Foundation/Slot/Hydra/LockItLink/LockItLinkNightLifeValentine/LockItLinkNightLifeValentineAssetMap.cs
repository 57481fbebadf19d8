/*
 * Loads the asset handles for the lock-it-link night life slot and builds sprites from them on
 * request: fonts, symbol tile maps, After Effects compositions, particle systems, textures,
 * samples and three colours. The InitializeAssets override fills the public and private fields in
 * a fixed order, because later steps read fields that earlier steps set. The fixed-size sprite
 * pools built last need the colours, the coordinate loader, the particles, the textures and the
 * heart font. Getter methods do one of three things: clone a stored composition on each call,
 * reuse one shared instance, or hand out the next entry of a pre-built pool by advancing a
 * counter. Pool counters only move forward until ResetAntiLeakObjects (landing pools) or
 * ResetAntiLeakObjectsForLockitFeature (the other pools) rewinds them and fades the pooled sprites
 * out. Symbol index 11 selects red-heart assets and other indices gold ones, matching the slot
 * layout of the symbol tile map arrays.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkNightLifeValentine
{
    /// <summary>
    /// These IL2CPP options stop the generated native code from checking for null, array bounds and
    /// division by zero in this class, so the code itself must keep every pool index in range.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkNightLifeValentineAssetMap : AssetMap
	{
	    /// <summary>
	    /// Source of screen positions; the sprites built below are placed at its GetMidPoint(7).
	    /// </summary>
	    public CoordLoader coordLoader_LILNightLife;
		/// <summary>
		/// Fetched through GetMathLoader with no name argument, unlike the coordinate loader, which
		/// is looked up by asset name.
		/// </summary>
		public MathLoader mathLoader_LILNightLife;
		
		/// <summary>
		/// font_HeartFont and font_FGTallyFont are loaded with identical arguments; font_HeartFont
		/// is also the font given to the pooled feature transition text sprites.
		/// </summary>
		public PhantomFont font_HeartFont;
		public PhantomFont font_FGTallyFont;
		public PhantomFont font_Banner;
		public PhantomFont font_BigWin;
		public PhantomFont font_Tally;
		
		/// <summary>
		/// Indices 0 to 10 hold Sym_Wild, Sym_A to Sym_I and Sym_Scatter, 11 holds SymHeart and 12
		/// to 15 hold SymHeartGold, which is why the heart getters treat index 11 as red and any
		/// other index as gold.
		/// </summary>
		public AnimatingTileMap[] static_MainSymbols; //array of static tilemaps with symbols dynamically added
		/// <summary>
		/// Matches static_MainSymbols slot for slot except index 11, which loads LISymHeart instead
		/// of SymHeart.
		/// </summary>
		public AnimatingTileMap[] static_LockItSymbols; //array of static tilemaps with symbols dynamically added

		public AnimatingAEComposition aeComp_BGReelFrame;
		public AnimatingAEComposition aeComp_FSReelFrame;
		public AnimatingAEComposition aeComp_ReelPlate;
		public AnimatingAEComposition aeComp_ReelPlateFG;
		public AnimatingAEComposition aeComp_SymScatter;
		public AnimatingAEComposition aeComp_SymWild;
		public AnimatingAEComposition aeComp_SymRedHeartTrigger;
		/// <summary>
		/// GetHeartBackgroundAEComp hands out this single instance rather than a clone, so every
		/// caller shares its state.
		/// </summary>
		public AnimatingAEComposition aeComp_SymRedHeartBg;
		/// <summary>
		/// GetGoldHeartBackgroundAEComp changes this shared instance in place, while
		/// GetGoldHeartJackpotVersion clones it first and leaves it unchanged.
		/// </summary>
		public AnimatingAEComposition aeComp_SymGoldHeartBg;
		public AnimatingAEComposition aeComp_SymGoldHeartTrigger;
		public AnimatingAEComposition aeComp_SymHeartLanding;
		public AnimatingAEComposition aeComp_Pickem;
		public AnimatingAEComposition aeComp_Banners_MajorIntro_AECompData;
		public AnimatingAEComposition aeComp_Banners_MajorLoop_AECompData;
		public AnimatingAEComposition aeComp_Banners_GrandIntro_AECompData;
		public AnimatingAEComposition aeComp_Banners_GrandLoop_AECompData;
		public AnimatingAEComposition aeComp_Tally_AECompData;
		public AnimatingAEComposition aeComp_LI_Transition_AECompData;
		/// <summary>
		/// Five entries; index i holds the composition whose name ends in the count i + 1, for
		/// example index 2 holds Current_GamesRemain_Three.
		/// </summary>
		public AnimatingAEComposition[] aeComp_GamesRemain_Buttons;
		public AnimatingAEComposition aeComp_SmallTally;
		public AnimatingAEComposition aeComp_LI_LongTransition_AECompData;
		public AnimatingAEComposition aeComp_FS_StartIntro_AECompData;
		public AnimatingAEComposition aeComp_FS_StartLoop_AECompData;
		/// <summary>
		/// The three intro compositions are chosen by GetLockItLinkMeterIntro from the trigger
		/// count 3, 4 or 5.
		/// </summary>
		public AnimatingAEComposition aeComp_Spin_IntroFive_AECompData;
		public AnimatingAEComposition aeComp_Spin_IntroFour_AECompData;
		public AnimatingAEComposition aeComp_Spin_IntroThree_AECompData;
		public AnimatingAEComposition aeComp_Spin_StaticFive_AECompData;
		public AnimatingAEComposition aeComp_Spin_StaticFour_AECompData;
		public AnimatingAEComposition aeComp_Spin_StaticThree_AECompData;
		public AnimatingAEComposition aeComp_LI_TallyStart_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartPulse_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartJoin_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartFlash_AECompData;
		public AnimatingAEComposition aeComp_Backgrounds_LIReelFrame_AECompData;
		public AnimatingAEComposition aeComp_Backgrounds_LIBkg_AECompData;
		public AnimatingAEComposition aeComp_LI_TallyGrow_AECompData;
		public AnimatingAEComposition aeComp_LI_TallyIdleLarge_AECompData;
        public AnimatingAEComposition aeComp_Sym_HeartFly_AECompData;
		public AnimatingAEComposition aeComp_FSMultiplierIntro;
		public AnimatingAEComposition aeComp_FSMultiplierLoop;
		public AnimatingAEComposition aeComp_RopeLock;
		public AnimatingAEComposition aeComp_LISymBkg_AECompData;
		
		public PhantomParticleSystem particle_Wild;
		public PhantomParticleSystem particle_WildSwirl;
		public PhantomParticleSystem particle_Scatter;
		public PhantomParticleSystem particle_Coins;
		public PhantomParticleSystem particle_PickEm_SelectFeature;
		public PhantomParticleSystem particle_PickEm_SelectFeatureBkg;
		public PhantomParticleSystem particle_PickEm_Glowe;
		public PhantomParticleSystem particle_Banner;
		public PhantomParticleSystem particle_LITrans;
		public PhantomParticleSystem particle_LITransLong;
        /// <summary>
        /// Filled by CreatePoolOfHeartLandingParticles with clones of particle_HeartLand; its
        /// capacity of 6 matches the six clones that method adds per call.
        /// </summary>
        private List<PhantomParticleSystem> particles_HeartLand;
        public PhantomParticleSystem particle_HeartLand;
		public PhantomParticleSystem particle_WinAll;
		public PhantomParticleSystem particle_Multiplier;
		public PhantomParticleSystem particle_SpinMax;
		public PhantomParticleSystem particle_SpinMeter;
		public PhantomParticleSystem particle_WinAllChain;
		
		/// <summary>
		/// The four banner textures stay private and are read by GetGoldHeartBackgroundAEComp to
		/// fill the gold heart banner layer.
		/// </summary>
		private PhantomTexture texture_BannerGrand;
		private PhantomTexture texture_BannerMajor;
		private PhantomTexture texture_BannerMinor;
		private PhantomTexture texture_BannerMini;
		public PhantomTexture texture_coloredBox;
		/// <summary>
		/// Index k holds the texture named "(k + 3)X", so "3X" is at 0 and "8X" is at 5; for
		/// example "5X" is at index 2.
		/// </summary>
		public PhantomTexture[] texture_WildMultiplier;
		public PhantomTexture pTexture_HeartSymbol;
		public PhantomTexture pTexture_HeartSymbolGhost;
        public PhantomTexture pTexture_LockCorners;
        public PhantomTexture pTexture_LockSides;
        public PhantomTexture pTexture_LockTopBot;
        /// <summary>
        /// Index i holds SpinMeter{One..Five}Small, and GetLockItLinkMeterStatic places it on meter
        /// layer ASPIN + i.
        /// </summary>
        public PhantomTexture[] pTexture_SpinMeter_DisabledNumbers;
        
        /// <summary>
        /// One sprite shared by GetLockItLinkMeterIntro and GetLockItLinkMeterStatic; each call
        /// rebuilds it, so a reference returned earlier shows whatever the latest call built.
        /// </summary>
        private PhantomSprite sprite_MeterIntro;
        /// <summary>
        /// Each array below is a fixed pool built once in InitAntiLeakObjectsForLockitFeature. Its
        /// paired counter is the index of the next entry to hand out. Getters advance the counter
        /// and the reset methods set it back to zero.
        /// </summary>
        private PhantomSprite[] sprite_HeartPulseAnimations_Gold;
        private int heartPulseAnimations_Gold_Counter;
        private PhantomSprite[] sprite_HeartPulseAnimations_Red;
        private int heartPulseAnimations_Red_Counter;
        private PhantomSprite[] sprite_FeatureTransition_Font;
        private int featureTransition_Font_Counter;
        private PhantomSprite[] particles_WinAll;
        private int particles_WinAll_Counter;
        private PhantomSprite[] sprite_HeartSymbol;
        private int heartSymbol_Counter;
        private PhantomSprite[] sprite_HeartSymbol_Bkg;
        private int heartSymbol_Bkg_Counter;
        private PhantomSprite[] sprite_HeartLandingAnimation_Red;
        private int heartLandingAnimation_Red_Counter;
        private PhantomSprite[] sprite_HeartLandingAnimation_Gold;
        private int heartLandingAnimation_Gold_Counter;

        public PhantomSample sample_ReelStop;
		public PhantomSample sample_BonusTriggered;
		public PhantomSample sample_TriggerBell;
		
		public PhantomSample sample_FSLoop;
		public PhantomSample sample_LILFeatureIntro;
		public PhantomSample sample_FXBorder;
        public PhantomSample sample_FXLock;
        public PhantomSample sample_FXLock15;
        public PhantomSample sample_FXConnect;
        public PhantomSample sample_FXNoConnect;
        public PhantomSample sample_FXCount;
        public PhantomSample sample_FXSpinStart;
        public PhantomSample sample_FXSpinReset;
        public PhantomSample sample_FXCount15A;
        public PhantomSample sample_FXCount15B;
        public PhantomSample sample_FXCount15C;
        public PhantomSample sample_TallyIntro;
        public PhantomSample sample_TallyOutro;
        public PhantomSample sample_TallyDrumLoop;
		/// <summary>
		/// The sample arrays are filled in InitPhantomSamples, mostly from numbered names where
		/// index i maps to suffix i + 1.
		/// </summary>
		public PhantomSample[] samples_BonusTriggers;
		public PhantomSample[] samples_BonusHeartTriggers;
		public PhantomSample[] samples_Bangups;
		public PhantomSample[] samples_Anticipations;
		public PhantomSample[] samples_TallyWhoosh;
		public PhantomSample[] samples_TallyCount;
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

        //local colors
        public PhantomColor color_BlueHeart;
        /// <summary>
        /// The three colours are RGBA components in the 0 to 1 range, each with full alpha,
        /// assigned in InitializeAssets.
        /// </summary>
        public PhantomColor color_RedHeart;
        public PhantomColor color_GoldHeart;

		/// <summary>
		/// The constructor only forwards to AssetMap; the fields are filled in the InitializeAssets
		/// override, not here.
		/// </summary>
		public LockItLinkNightLifeValentineAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
            
		}

		protected override void InitializeAssets()
		{
			// The base assets load first so that the lookups below can use them.
			base.InitializeAssets();

            //local colors
            color_BlueHeart = new PhantomColor(0.23529412f, 0.7372549f, 1f, 1f);
            // The colours are assigned before the pools are built at the end of this method,
            // because CreateHeartLandingAnimations tints pooled sprites with color_BlueHeart and
            // color_GoldHeart.
            color_RedHeart = new PhantomColor(0.99215686f, 0.25490198f, 0.7764706f, 1f);
            color_GoldHeart = new PhantomColor(1f, 0.7529412f, 0f, 1f);

			// The coordinate loader is looked up by name before any sprite is built, since the
			// pool builders call its GetMidPoint(7).
			coordLoader_LILNightLife = GetCoordLoader ("LockitLink_Nightlife_Coord");
			mathLoader_LILNightLife = GetMathLoader();
			aeComp_BGReelFrame = GetAeComposition("LockItLink_BGReelFrame_AECompData");
			aeComp_FSReelFrame = GetAeComposition("LockItLink_FGReelFrame_AECompData");
            aeComp_ReelPlate = GetAeComposition("Bkg_Anims_BGBkg_AECompData");
            aeComp_ReelPlateFG = GetAeComposition("Bkg_Anims_FGBkg_AECompData");
			aeComp_SymWild = GetAeComposition("Sym_Anims_Sym_Wild_AECompData");
			aeComp_SymWild.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_SymScatter = GetAeComposition("SYM_Scatter_AECompData");
            aeComp_SymScatter.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_SymRedHeartTrigger = GetAeComposition("Sym_RedHeartIntro_AECompData");
            aeComp_SymGoldHeartTrigger = GetAeComposition("Sym_GoldHeartIntro_AECompData");
            aeComp_SymRedHeartBg = GetAeComposition("Sym_HeartBkg_AECompData");
            aeComp_SymGoldHeartBg = GetAeComposition("Sym_SymHeartGoldStatic_AECompData");
            aeComp_SymHeartLanding = GetAeComposition("Sym_HeartLand_AECompData");
            aeComp_Pickem = GetAeComposition("PickEm_PickEm_AECompData");
            aeComp_Pickem.SetAttachedLayersToAnimateSimultaneously(true);
            // The pick-em composition is set to loop as well as animate its attached layers
            // together.
            aeComp_Pickem.SetLoops(true);
            aeComp_Banners_GrandLoop_AECompData = GetAeComposition("Banners_GrandLoop_AECompData");
            aeComp_Banners_GrandIntro_AECompData = GetAeComposition("Banners_GrandIntro_AECompData");
            aeComp_Banners_MajorLoop_AECompData = GetAeComposition("Banners_MajorLoop_AECompData");
            aeComp_Banners_MajorIntro_AECompData = GetAeComposition("Banners_MajorIntro_AECompData");
            aeComp_Tally_AECompData = GetAeComposition("Tally_Tally_AECompData");
            aeComp_LI_Transition_AECompData = GetAeComposition("LI_Transition_AECompData");
			aeComp_LI_LongTransition_AECompData = GetAeComposition("LI_LongTransition_AECompData");
			// The overlay texture is the only texture fetched in this block; the other textures
			// load in InitTextures.
			texture_coloredBox = GetPhantomTextureFromJSON("PickFeature_Overlay");
			aeComp_FS_StartIntro_AECompData = GetAeComposition("FS_Multiplier_Intro_AECompData");
			aeComp_FS_StartLoop_AECompData = GetAeComposition("FS_Multiplier_Loop_AECompData");
			aeComp_LI_TallyStart_AECompData = GetAeComposition("LI_TallyStart_AECompData");
            aeComp_Sym_HeartPulse_AECompData = GetAeComposition("Sym_HeartPulse_AECompData");
            aeComp_Sym_HeartJoin_AECompData = GetAeComposition("Sym_HeartJoin_AECompData");
            aeComp_Sym_HeartFlash_AECompData = GetAeComposition("Sym_HeartFlash_AECompData");
            aeComp_Backgrounds_LIReelFrame_AECompData = GetAeComposition("Backgrounds_LIReelFrame_AECompData");
            aeComp_Backgrounds_LIBkg_AECompData = GetAeComposition("Backgrounds_LIBkg_AECompData");
            aeComp_LI_TallyGrow_AECompData = GetAeComposition("LI_TallyGrow_AECompData");
            aeComp_LI_TallyIdleLarge_AECompData = GetAeComposition("LI_TallyIdleLarge_AECompData");
            aeComp_Sym_HeartFly_AECompData = GetAeComposition("Sym_HeartFly_AECompData");
			aeComp_LISymBkg_AECompData = GetAeComposition("Backgrounds_LISymBkg_AECompData");
			// The three static meter fields load the same composition name.
			aeComp_Spin_StaticFive_AECompData = GetAeComposition("Current_GamesRemain_Intro_AECompData");
			aeComp_Spin_StaticFour_AECompData = GetAeComposition("Current_GamesRemain_Intro_AECompData");
			aeComp_Spin_StaticThree_AECompData = GetAeComposition("Current_GamesRemain_Intro_AECompData");
			// StaticThree is the composition GetLockItLinkMeterStatic builds the shared meter
			// sprite from, so it gets simultaneous layer animation here.
			aeComp_Spin_StaticThree_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Spin_IntroThree_AECompData = GetAeComposition("Current_GamesRemain_Three_AECompData");
			aeComp_Spin_IntroFour_AECompData = GetAeComposition("Current_GamesRemain_Four_AECompData");
			aeComp_Spin_IntroFive_AECompData = GetAeComposition("Current_GamesRemain_Five_AECompData");
			// Filled in count order so that the index equals the count minus one, for example
			// index 4 holds Current_GamesRemain_Five.
			aeComp_GamesRemain_Buttons = new AnimatingAEComposition[5];
			aeComp_GamesRemain_Buttons[0] = GetAeComposition("Current_GamesRemain_One_AECompData");
			aeComp_GamesRemain_Buttons[1] = GetAeComposition("Current_GamesRemain_Two_AECompData");
			aeComp_GamesRemain_Buttons[2] = GetAeComposition("Current_GamesRemain_Three_AECompData");
			aeComp_GamesRemain_Buttons[3] = GetAeComposition("Current_GamesRemain_Four_AECompData");
			aeComp_GamesRemain_Buttons[4] = GetAeComposition("Current_GamesRemain_Five_AECompData");
			// These load the same composition names as aeComp_FS_StartIntro_AECompData and
			// aeComp_FS_StartLoop_AECompData above, and get their own flags set here.
			aeComp_FSMultiplierIntro = GetAeComposition("FS_Multiplier_Intro_AECompData");
			aeComp_FSMultiplierIntro.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_FSMultiplierLoop = GetAeComposition("FS_Multiplier_Loop_AECompData");
			aeComp_FSMultiplierLoop.SetAttachedLayersToAnimateSimultaneously(true);
			// The multiplier loop composition is flagged to loop, with the same -1.0f second
			// argument used wherever this file calls SetLoopFlag.
			aeComp_FSMultiplierLoop.SetLoopFlag(true, -1.0f);
			aeComp_SmallTally  = GetAeComposition("LI_TallyIdleSmall_AECompData");
			aeComp_RopeLock = GetAeComposition("LockIt_Feature_Lock_AECompData");
			
            //Initializing particle effects
			InitPhantomParticles();
			
			//Initializing evaluation symbols
            InitSymbolTextures(); //Loads symbol tileMaps            
			
			//Initializing fonts
			InitFonts();
			
			//Initializing textures
			InitTextures();
			
			//Attaching particles to aeComp.
			AttachParticles();
			
			//Initializing phantom sample objects
            InitPhantomSamples();

            // This runs last because the pools it builds read the colours,
            // coordLoader_LILNightLife, particle_HeartLand, particle_WinAll, the heart textures,
            // font_HeartFont and the heart compositions, all of which are assigned by the steps
            // above.
            InitAntiLeakObjectsForLockitFeature();
		}

		/// <summary>
		/// Every font comes from the same "Font1" asset with a different name prefix; the heart
		/// font and the FG tally font share the "Heart_" prefix.
		/// </summary>
		private void InitFonts()
		{
            font_HeartFont = GetPhantomFont("Font1", "Heart_");
            font_FGTallyFont = GetPhantomFont("Font1", "Heart_");
            font_Banner = GetPhantomFont("Font1", "Banner_");
            font_BigWin = GetPhantomFont("Font1", "BigWin_");
            font_Tally = GetPhantomFont("Font1", "HeartTally_");
		}

		private void InitPhantomParticles()
		{
            // The heart-land particle list is created empty here; the particles are added to it by
            // CreatePoolOfHeartLandingParticles.
            particles_HeartLand = new List<PhantomParticleSystem>(6);
            particle_Wild = GetParticleSystem("Wild_Particle");
			particle_WildSwirl = GetParticleSystem("WildSwirl_Particle");
			particle_Scatter = GetParticleSystem("SymbolScatter");
			particle_Coins = GetParticleSystem("Coins");
			particle_PickEm_SelectFeature = GetParticleSystem("PickEm_SelectFeature");
            particle_PickEm_SelectFeatureBkg = GetParticleSystem("PickEm_BkgStars");
            particle_PickEm_Glowe = GetParticleSystem("PickEm_Glow");
            particle_Banner = GetParticleSystem("Banner");
			particle_LITransLong = GetParticleSystem("LITransLong");
			particle_LITrans = GetParticleSystem("LITrans");
			particle_HeartLand = GetParticleSystem("HeartLand");
			particle_WinAll = GetParticleSystem("WinAll");
			particle_Multiplier = GetParticleSystem("Multiplier");
			// Multiplier and SpinMeter are the two particle systems set to loop;
			// GetLockItLinkMeterStatic places particle_SpinMeter itself, not a clone, into the
			// meter.
			particle_Multiplier.SetLoopFlag(true);
			particle_SpinMax = GetParticleSystem("SpinMax");
			particle_SpinMeter = GetParticleSystem("SpinMeter");
			particle_SpinMeter.SetLoopFlag(true);
            particle_WinAllChain = GetParticleSystem("WinAllChain");
		}

		/// <summary>
		/// Each banner loop composition gets its own clone of particle_Banner in its particle
		/// layer; this must run after the compositions and particles are loaded.
		/// </summary>
		private void AttachParticles()
		{
            aeComp_Banners_GrandLoop_AECompData.ReplaceLayerWithPhantomSprite((int)Banners_GrandLoop_AECompData_Layers.BannerParticles, PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), new PhantomPoint(), 1.0F, true, true), false);
            aeComp_Banners_MajorLoop_AECompData.ReplaceLayerWithPhantomSprite((int)Banners_GrandLoop_AECompData_Layers.BannerParticles, PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), new PhantomPoint(), 1.0F, true, true), false);
            aeComp_Banners_GrandLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Banners_MajorLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
		}

		/// <summary>
		/// Creates the shared meter sprite and both texture arrays, then loads each texture by its
		/// JSON name.
		/// </summary>
		private void InitTextures()
		{
			sprite_MeterIntro = new PhantomSprite();
            texture_WildMultiplier = new PhantomTexture[6];
            pTexture_SpinMeter_DisabledNumbers = new PhantomTexture[5];
            // The words build the spin meter texture names, so collection[i] must stay in step
            // with the loop bound of 5 and the array size of 5.
            string[] collection = new string[] { "One", "Two", "Three", "Four", "Five" };
            
            texture_BannerGrand = GetPhantomTextureFromJSON("SymBannerGrand");
			texture_BannerMajor = GetPhantomTextureFromJSON("SymBannerMajor");
			texture_BannerMinor = GetPhantomTextureFromJSON("SymBannerMinor");
			texture_BannerMini = GetPhantomTextureFromJSON("SymBannerMini");
            pTexture_HeartSymbol = GetPhantomTextureFromJSON("SymHeart");
            pTexture_HeartSymbolGhost = GetPhantomTextureFromJSON("LIHeartBkg");
            pTexture_LockCorners = GetPhantomTextureFromJSON("TopRightCorner");
            pTexture_LockSides = GetPhantomTextureFromJSON("LeftSide");
            pTexture_LockTopBot = GetPhantomTextureFromJSON("TopBot");


            // Slots are filled in ascending multiplier order, from "3X" to "8X".
            texture_WildMultiplier[0] = GetPhantomTextureFromJSON("3X");
            texture_WildMultiplier[1] = GetPhantomTextureFromJSON("4X");
            texture_WildMultiplier[2] = GetPhantomTextureFromJSON("5X");
            texture_WildMultiplier[3] = GetPhantomTextureFromJSON("6X");
            texture_WildMultiplier[4] = GetPhantomTextureFromJSON("7X");
            texture_WildMultiplier[5] = GetPhantomTextureFromJSON("8X");
            
            // For example, i = 0 loads "SpinMeterOneSmall" and i = 4 loads "SpinMeterFiveSmall".
            for ( int i = 0; i < 5; ++i)
            {
                pTexture_SpinMeter_DisabledNumbers[i] = GetPhantomTextureFromJSON("SpinMeter" + collection[i] + "Small");
            }
		}
		
		/// <summary>
		/// Builds both 16-slot symbol arrays, with a new AnimatingTileMap for every slot, including
		/// the slots that repeat a symbol name.
		/// </summary>
		private void InitSymbolTextures()
		{
			
			// The slot order defines the symbol index used across the class; index 11 is the red
			// heart and 12 to 15 are gold.
			static_MainSymbols = new AnimatingTileMap[16];
			
            static_MainSymbols[0] = CreateAnimatingTileMapForSymbol("Sym_Wild");
			
			static_MainSymbols[1] = CreateAnimatingTileMapForSymbol("Sym_A");
			
			static_MainSymbols[2] = CreateAnimatingTileMapForSymbol("Sym_B");
			
			static_MainSymbols[3] = CreateAnimatingTileMapForSymbol("Sym_C");
			
			static_MainSymbols[4] = CreateAnimatingTileMapForSymbol("Sym_D");
			
            static_MainSymbols[5] = CreateAnimatingTileMapForSymbol("Sym_E");
			
			static_MainSymbols[6] = CreateAnimatingTileMapForSymbol("Sym_F");
			
			static_MainSymbols[7] = CreateAnimatingTileMapForSymbol("Sym_G");
			
			static_MainSymbols[8] = CreateAnimatingTileMapForSymbol("Sym_H");
			
			static_MainSymbols[9] = CreateAnimatingTileMapForSymbol("Sym_I");
			
			static_MainSymbols[10] = CreateAnimatingTileMapForSymbol("Sym_Scatter");
			
			static_MainSymbols[11] = CreateAnimatingTileMapForSymbol("SymHeart");
			
			static_MainSymbols[12] = CreateAnimatingTileMapForSymbol("SymHeartGold");
			
            static_MainSymbols[13] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            
            static_MainSymbols[14] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            
            static_MainSymbols[15] = CreateAnimatingTileMapForSymbol("SymHeartGold");

            // The lock-it array keeps the same slot order so that one symbol index works in both
            // arrays.
            static_LockItSymbols = new AnimatingTileMap[16];
            static_LockItSymbols[0] = CreateAnimatingTileMapForSymbol("Sym_Wild");

            static_LockItSymbols[1] = CreateAnimatingTileMapForSymbol("Sym_A");

            static_LockItSymbols[2] = CreateAnimatingTileMapForSymbol("Sym_B");

            static_LockItSymbols[3] = CreateAnimatingTileMapForSymbol("Sym_C");

            static_LockItSymbols[4] = CreateAnimatingTileMapForSymbol("Sym_D");

            static_LockItSymbols[5] = CreateAnimatingTileMapForSymbol("Sym_E");

            static_LockItSymbols[6] = CreateAnimatingTileMapForSymbol("Sym_F");

            static_LockItSymbols[7] = CreateAnimatingTileMapForSymbol("Sym_G");

            static_LockItSymbols[8] = CreateAnimatingTileMapForSymbol("Sym_H");

            static_LockItSymbols[9] = CreateAnimatingTileMapForSymbol("Sym_I");

            static_LockItSymbols[10] = CreateAnimatingTileMapForSymbol("Sym_Scatter");            

            // This is the only slot that differs from static_MainSymbols.
            static_LockItSymbols[11] = CreateAnimatingTileMapForSymbol("LISymHeart");

            static_LockItSymbols[12] = CreateAnimatingTileMapForSymbol("SymHeartGold");

            static_LockItSymbols[13] = CreateAnimatingTileMapForSymbol("SymHeartGold");

            static_LockItSymbols[14] = CreateAnimatingTileMapForSymbol("SymHeartGold");

            static_LockItSymbols[15] = CreateAnimatingTileMapForSymbol("SymHeartGold");
        }

        /// <summary>
        /// Returns the shared composition, not a clone, and turns its loop flag on, so looping
        /// stays enabled for every holder of this instance.
        /// </summary>
        public AnimatingAEComposition GetHeartBackgroundAEComp()
		{
			AnimatingAEComposition animAeComp = aeComp_SymRedHeartBg;
			animAeComp.SetLoopFlag(true, -1.0f);
			return animAeComp;
		}

        /// <summary>
        /// iJackpotType is matched against LI_Jackpot_Type values, and the matching banner texture
        /// is put into the shared gold heart background composition.
        /// </summary>
        public AnimatingAEComposition GetGoldHeartBackgroundAEComp(int iJackpotType)
        {
            // Starts as an empty sprite, so a value that matches no case leaves an empty sprite in
            // the banner layer.
            PhantomSprite spriteToUse = new PhantomSprite();
            AnimatingAEComposition animAeComp = aeComp_SymGoldHeartBg;

            switch (iJackpotType)
            {
                case (int)LI_Jackpot_Type.LI_JACKPOT_GRAND:
                    spriteToUse = PhantomSpriteFactory.CreateTextureSprite(texture_BannerGrand, new PhantomPoint(), 1.0f);
                    break;
                case (int)LI_Jackpot_Type.LI_JACKPOT_MAJOR:
                    spriteToUse = PhantomSpriteFactory.CreateTextureSprite(texture_BannerMajor, new PhantomPoint(), 1.0f);
                    break;
                case (int)LI_Jackpot_Type.LI_JACKPOT_MINOR:
                    spriteToUse = PhantomSpriteFactory.CreateTextureSprite(texture_BannerMinor, new PhantomPoint(), 1.0f);
                    break;
                case (int)LI_Jackpot_Type.LI_JACKPOT_MINI:
                    spriteToUse = PhantomSpriteFactory.CreateTextureSprite(texture_BannerMini, new PhantomPoint(), 1.0f);
                    break;
            }

            // The layer is replaced on the shared instance, so every earlier returned reference
            // now shows the banner chosen by the latest call.
            animAeComp.ReplaceLayerWithPhantomSprite((int)SymHeartGoldStatic_AECompData_Layers.BannerParticles, spriteToUse, false);
            animAeComp.SetAttachedLayersToAnimateSimultaneously(true);

            return animAeComp;
        }

        /// <summary>
        /// Fills the red and gold landing pools with independent clones, each with its own particle
        /// system, so pooled sprites can play at the same time.
        /// </summary>
        private void CreateHeartLandingAnimations()
        {
            // The outer loop runs twice: the first pass builds symbol 11 (red pool) and the second
            // builds symbol 12 (gold pool).
            int symbolToCreate = 11;

            //dobleThreePackCheckCounter :: 0 == red, 1 == gold.
            for (int doubleThreePackCheckCounter = 0; doubleThreePackCheckCounter < 2; doubleThreePackCheckCounter++)
            {
                // Both landing arrays are sized 5 in InitAntiLeakObjectsForLockitFeature, so this
                // bound fills either pool.
                for (int i = 0; i < sprite_HeartLandingAnimation_Red.Length; i++)
                {
                    //particle
                    PhantomSprite spriteToUse = new PhantomSprite();

                    // Each pooled entry gets its own particle_HeartLand clone, so one entry's
                    // particles do not drive another's.
                    spriteToUse = PhantomSpriteFactory.CreateParticleSprite(particle_HeartLand.Clone(), coordLoader_LILNightLife.GetMidPoint(7), 1.0f, true, true);

                    // The landing composition is cloned per entry so that replacing the glow layer
                    // does not change aeComp_SymHeartLanding itself.
                    AnimatingAEComposition tempAeComp = aeComp_SymHeartLanding.Clone();
                    tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartLand_Layers.GlowParticles, spriteToUse, false);
                    tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);

                    PhantomSprite tempHeartLandingAnimation = new PhantomSprite();
                    tempHeartLandingAnimation.CreateFromAnimatingAEComposition(tempAeComp);
                    tempHeartLandingAnimation.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
                    // Built hidden at fade 0; GetHeartLandingAnimationFromSymbolIndex raises the
                    // fade to 1 when it hands the entry out.
                    tempHeartLandingAnimation.SetFadeLevel(0.0f);

                    // On the first pass, entries are tinted with color_BlueHeart and stored in the
                    // red pool.
                    if (symbolToCreate == 11)
                    {
                        tempHeartLandingAnimation.SetColor(color_BlueHeart);
                        sprite_HeartLandingAnimation_Red[i] = tempHeartLandingAnimation;
                    }
                    else
                    {
                        tempHeartLandingAnimation.SetColor(color_GoldHeart);
                        sprite_HeartLandingAnimation_Gold[i] = tempHeartLandingAnimation;
                    }
                }

                // Switches the second pass to symbol 12 so that its entries go to the gold pool
                // with color_GoldHeart.
                symbolToCreate = 12;
            }
        }

        /// <summary>
        /// Hands out the next pooled landing animation: index 11 draws from the red pool and any
        /// other value from the gold pool.
        /// </summary>
        public PhantomSprite GetHeartLandingAnimationFromSymbolIndex(int iSymbolEnum)
        {
            PhantomSprite heartLandingAnimation = new PhantomSprite();

            if (iSymbolEnum == 11)
            {
                // Each pool holds 5 entries, so a sixth request of one colour before
                // ResetAntiLeakObjects reaches this branch.
                if (heartLandingAnimation_Red_Counter >= sprite_HeartLandingAnimation_Red.Length)
                {
                    PhantomLog.Error("heart symbol sprite array is out of range. : Array size: " + sprite_HeartLandingAnimation_Red.Length + " :: counter : " + heartLandingAnimation_Red_Counter);
                    // Debug.Break only pauses the Unity editor, so an empty sprite is returned
                    // instead of reading past the pool.
                    Debug.Break();
                    // The returned sprite is new and empty, and the counter is not advanced.
                    return heartLandingAnimation;
                }

                // The entry is handed out by reference, so the caller and the pool share the same
                // sprite.
                heartLandingAnimation = sprite_HeartLandingAnimation_Red[heartLandingAnimation_Red_Counter];
                heartLandingAnimation_Red_Counter++;
            }

            else
            {
                if (heartLandingAnimation_Gold_Counter >= sprite_HeartLandingAnimation_Gold.Length)
                {
                    PhantomLog.Error("heart symbol sprite array is out of range. : Array size: " + sprite_HeartLandingAnimation_Gold.Length + " :: counter : " + heartLandingAnimation_Gold_Counter);
                    Debug.Break();
                    return heartLandingAnimation;
                }

                heartLandingAnimation = sprite_HeartLandingAnimation_Gold[heartLandingAnimation_Gold_Counter];
                heartLandingAnimation_Gold_Counter++;
            }


            // Recentres the entry and makes it visible; ResetAntiLeakObjects later stops it and
            // fades it back to 0.
            heartLandingAnimation.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            heartLandingAnimation.SetFadeLevel(1.0f);

            return heartLandingAnimation;
        }

        /// <summary>
        /// Builds a new looping grand banner sprite on each call; the result is not pooled.
        /// </summary>
        public PhantomSprite GetGrandBannerLoopSprite()
        {
            PhantomSprite tempTexture = new PhantomSprite();
            PhantomSprite spriteToUse = new PhantomSprite();

            spriteToUse = PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), coordLoader_LILNightLife.GetMidPoint(7), 1.0f, true, true);

            // The composition is cloned so that each returned banner loops and carries particles
            // independently of the stored composition.
            AnimatingAEComposition tempAeComp = aeComp_Banners_GrandLoop_AECompData.Clone();
            tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
            tempAeComp.SetLoopFlag(true, -1.0f);
            tempAeComp.ReplaceLayerWithPhantomSprite((int)Banners_GrandLoop_AECompData_Layers.BannerParticles, spriteToUse, false);
            tempTexture.CreateFromAnimatingAEComposition(tempAeComp);
            tempTexture.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            // Returned hidden at fade 0.
            tempTexture.SetFadeLevel(0.0f);
            return tempTexture;
        }

        /// <summary>
        /// Same steps as GetGrandBannerLoopSprite, but cloned from the major loop composition.
        /// </summary>
        public PhantomSprite GetMajorBannerLoopSprite()
        {
            PhantomSprite tempTexture = new PhantomSprite();
            PhantomSprite spriteToUse = new PhantomSprite();

            spriteToUse = PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), coordLoader_LILNightLife.GetMidPoint(7), 1.0f, true, true);

            AnimatingAEComposition tempAeComp = aeComp_Banners_MajorLoop_AECompData.Clone();
            tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
            tempAeComp.SetLoopFlag(true, -1.0f);
            tempAeComp.ReplaceLayerWithPhantomSprite((int)Banners_GrandLoop_AECompData_Layers.BannerParticles, spriteToUse, false);
            tempTexture.CreateFromAnimatingAEComposition(tempAeComp);
            tempTexture.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            tempTexture.SetFadeLevel(0.0f);
            return tempTexture;
        }

        /// <summary>
        /// Wraps one symbol name in a single-element array for GetPhantomTileMap and returns a new
        /// AnimatingTileMap around the result.
        /// </summary>
        private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
		{
			string[] strArrayForType = new string[1] { symbolName };
			PhantomTileMap pTileMap = GetPhantomTileMap(strArrayForType);
			return new AnimatingTileMap(pTileMap, null, 0, 0, 0, 16, false, 0.0F, 0, 0);
		}

        /// <summary>
        /// Loads each sample by name with the same second argument true, sizing each array to the
        /// count its loop fills.
        /// </summary>
        private void InitPhantomSamples()
		{
			sample_ReelStop = GetPhantomSample("reel_stop", true);
			samples_BonusHeartTriggers = new PhantomSample[5];
			
			// i = 0 to 4 loads fx_heart_trig_1 to fx_heart_trig_5.
			for(int i=0; i<5; i++)
				samples_BonusHeartTriggers[i] = GetPhantomSample("fx_heart_trig_" + (i+1), true);

			samples_Bangups = new PhantomSample[16];
			
			// i = 0 to 15 loads win1 to win16.
			for(int i=0; i<16; i++)
				samples_Bangups[i] = GetPhantomSample("win"+(i+1), true);

			samples_Anticipations = new PhantomSample[3];
			
			// i = 0 to 2 loads fx_hyperspin_1 to fx_hyperspin_3.
			for(int i=0; i<3; i++)
				samples_Anticipations[i] = GetPhantomSample("fx_hyperspin_"+(i+1), true);

			sample_BonusTriggered = GetPhantomSample("fx_heart_trigger", true);
			sample_TriggerBell = GetPhantomSample("BellMedium1", true);
			
			sample_FSLoop = GetPhantomSample("feature_loop", true);
			sample_LILFeatureIntro = GetPhantomSample("fx_heart_feature_intro_burst_short", true);
			sample_FXBorder = GetPhantomSample("fx_draw_border", true);
            sample_FXLock = GetPhantomSample("fx_lock", true);
            sample_FXLock15 = GetPhantomSample("fx_lock_15_count", true);
            sample_FXConnect = GetPhantomSample("fx_heart_connect", true);
            sample_FXNoConnect = GetPhantomSample("fx_heart_no_connect", true);
            sample_FXCount = GetPhantomSample("fx_heart_count", true);
            sample_FXSpinStart = GetPhantomSample("fx_start_spin", true);
            sample_FXSpinReset = GetPhantomSample("fx_spins_reset", true);
            sample_FXCount15A = GetPhantomSample("fx_heart_count_15_A", true);
            sample_FXCount15B = GetPhantomSample("fx_heart_count_15_B", true);
            sample_FXCount15C = GetPhantomSample("fx_heart_count_15_C", true);
            sample_TallyIntro = GetPhantomSample("fx_tally_initiation", true);
            sample_TallyOutro = GetPhantomSample("fx_final_heart_to_top_box", true);
			samples_TallyWhoosh = new PhantomSample[4];
			
			// i <= 3 runs four times, for i = 0 to 3, which matches the array size of 4 and loads
			// suffixes _1 to _4.
			for(int i = 0; i <= 3; i++)
				samples_TallyWhoosh[i] = GetPhantomSample("fx_heart_to_top_box_whoosh_" + (i+1), true);

			samples_TallyCount = new PhantomSample[15];
			
			// Fills 15 slots with fx_big_heart_count_1 to fx_big_heart_count_15.
			for(int i = 0; i < 15; i++)
				samples_TallyCount[i] = GetPhantomSample("fx_big_heart_count_" + (i+1), true);

			sample_TallyDrumLoop = GetPhantomSample("fx_heart_14_anticipation_reel_5", true);
			
			// The three scatter samples are assigned one by one rather than in a loop.
			samples_BonusTriggers = new PhantomSample[3];
			samples_BonusTriggers[0] = GetPhantomSample("fx_scatter_1", true);
			samples_BonusTriggers[1] = GetPhantomSample("fx_scatter_2", true);
			samples_BonusTriggers[2] = GetPhantomSample("fx_scatter_3", true);
			samples_feature_intro = GetPhantomSample("feature_intro", true);
			samples_feature_trigger = GetPhantomSample("feature_trigger", true);
			samples_big_heart_count_jackpot = GetPhantomSample("fx_big_heart_count_jackpot", true);
			samples_gold_heart_appear = GetPhantomSample("fx_gold_heart_appear", true);
			samples_gold_heart_remove = GetPhantomSample("fx_gold_heart_remove", true);
			samples_heart_cluster = GetPhantomSample("fx_heart_cluster", true);
			samples_goldbar_move = GetPhantomSample("goldbar_move", true);
			samples_hopperCoins = GetPhantomSample("hopperCoins", true);
			samples_intro_music_heart_to_heart_feature_loop = GetPhantomSample("intro_music_heart_to_heart_feature_loop", true);
			samples_jackpot_grand_music = GetPhantomSample("jackpot_grand_music", true);
			samples_jackpot_major_music = GetPhantomSample("jackpot_major_music", true);
			samples_LILNL_BonusSelect = GetPhantomSample("LILNL_BonusSelect", true);
			samples_LILNL_GameIntro = GetPhantomSample("LILNL_GameIntro", true);
			samples_multiplier = GetPhantomSample("multiplier", true);
			samples_music_heart_to_heart_feature_loop = GetPhantomSample("music_heart_to_heart_feature_loop", true);
		}
		
		/// <summary>
		/// Returns a new clone of the gold heart background with the jackpot banner in its banner
		/// layer; iSymbolEnum is matched against LI_Jackpot_Type values.
		/// </summary>
		public AnimatingAEComposition GetGoldHeartJackpotVersion(int iSymbolEnum) 
		{
            PhantomSprite SpriteToUse = new PhantomSprite();

            switch (iSymbolEnum)
			{
				case (int)LI_Jackpot_Type.LI_JACKPOT_MINI:
				  // The texture is fetched by name on each call instead of being read from the
				  // cached banner fields.
				  SpriteToUse.CreateFromPhantomTexture(GetPhantomTextureFromJSON("SymBannerMini"));
				  break;
				case (int)LI_Jackpot_Type.LI_JACKPOT_MINOR:
				  SpriteToUse.CreateFromPhantomTexture(GetPhantomTextureFromJSON("SymBannerMinor"));
				  break;
				case (int)LI_Jackpot_Type.LI_JACKPOT_MAJOR:
				  SpriteToUse.CreateFromPhantomTexture(GetPhantomTextureFromJSON("SymBannerMajor"));
				  break;
				case (int)LI_Jackpot_Type.LI_JACKPOT_GRAND:
				  SpriteToUse.CreateFromPhantomTexture(GetPhantomTextureFromJSON("SymBannerGrand"));
				  break;
				// An unmatched value is only logged at debug level, and the empty sprite still
				// goes into the layer.
				default:
				  PhantomLog.Debug("GetGoldHeartJackpotVersion Switch Broken");
				  break;
			}
            SpriteToUse.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            SpriteToUse.SetFadeLevel(1.0f);
			// The clone gives each caller its own composition, so aeComp_SymGoldHeartBg keeps its
			// original layer.
			AnimatingAEComposition tempAeComp = aeComp_SymGoldHeartBg.Clone();
            tempAeComp.ReplaceLayerWithPhantomSprite((int)SymHeartGoldStatic_AECompData_Layers.BannerParticles, SpriteToUse, false);

            return tempAeComp;

        }

        /// <summary>
        /// Appends six clones, for i = 0 to 5, to particles_HeartLand; the list is not cleared
        /// here, so each call grows it by six.
        /// </summary>
        private void CreatePoolOfHeartLandingParticles()
        {
            for (int i = 0; i <= 5; i++)
            {
                particles_HeartLand.Add(particle_HeartLand.Clone());
            }
        }
		
		/// <summary>
		/// Builds a new transition sprite on each call, with a particle sprite in the NINA_FILLER
		/// layer of a cloned transition composition.
		/// </summary>
		public PhantomSprite GetTransitionIntoRespinAnimation()
		{
			PhantomSprite tempTexture = new PhantomSprite();
			PhantomSprite spriteToUse = new PhantomSprite();
			AnimatingAEComposition tempAeComp = aeComp_LI_Transition_AECompData.Clone();
		
			// Uses particle_LITrans itself rather than a clone, so every sprite this method
			// returns shares one particle system.
			spriteToUse.CreateFromParticleSystem(particle_LITrans);
			spriteToUse.SetFadeLevel(1.0f);
			tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
			tempAeComp.ReplaceLayerWithPhantomSprite((int)LI_Transition_AECompData_Layers.NINA_FILLER, spriteToUse, false);
			tempTexture.CreateFromAnimatingAEComposition(tempAeComp);
			tempTexture.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
			// Returned hidden at fade 0, even though the inner particle sprite was set to 1.
			tempTexture.SetFadeLevel(0.0f);
		
			return tempTexture;
		}
		
		/// <summary>
		/// Same steps as GetTransitionIntoRespinAnimation, using the long transition composition
		/// and the LI_Transition layer enum.
		/// </summary>
		public PhantomSprite GetLongTransitionIntoRespinAnimation()
		{
			PhantomSprite tempTexture = new PhantomSprite();
			PhantomSprite spriteToUse = new PhantomSprite();
			AnimatingAEComposition tempAeComp = aeComp_LI_LongTransition_AECompData.Clone();
					
			// Unlike the short transition, each call clones the particle system.
			spriteToUse.CreateFromParticleSystem(particle_LITransLong.Clone());
			spriteToUse.SetFadeLevel(1.0f);
			tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
			tempAeComp.ReplaceLayerWithPhantomSprite((int)LI_Transition_AECompData_Layers.NINA_FILLER, spriteToUse, false);
			tempTexture.CreateFromAnimatingAEComposition(tempAeComp);
			tempTexture.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
			tempTexture.SetFadeLevel(0.0f);
		
			return tempTexture;
		}

        /// <summary>
        /// The three rope getters return the shared lock textures loaded in InitTextures; no copy
        /// is made.
        /// </summary>
        public PhantomTexture GetRopeHorizontalTexture()
        {
            return pTexture_LockTopBot;
        }

        public PhantomTexture GetRopeVerticalTexture()
        {
            return pTexture_LockSides;
        }

        public PhantomTexture GetRopeCornerTexture()
        {
            return pTexture_LockCorners;
        }

        /// <summary>
        /// Returns a new clone on each call so that rope locks can animate independently.
        /// </summary>
        public AnimatingAEComposition GetRopeLockAEComp()
        {
            AnimatingAEComposition animAeComp = aeComp_RopeLock.Clone();
            return animAeComp;
        }
        
		/// <summary>
		/// Rebuilds the shared sprite_MeterIntro from the intro composition for the trigger count
		/// and returns that same object.
		/// </summary>
		public PhantomSprite GetLockItLinkMeterIntro(int iNumberOfHeartsThatTriggered)
        {
            // Only 3, 4 and 5 are handled.
            switch (iNumberOfHeartsThatTriggered)
			{
				case 3:
					sprite_MeterIntro.CreateFromAnimatingAEComposition(aeComp_Spin_IntroThree_AECompData);
					break;
				case 4:
					sprite_MeterIntro.CreateFromAnimatingAEComposition(aeComp_Spin_IntroFour_AECompData);
					break;
				case 5:
					sprite_MeterIntro.CreateFromAnimatingAEComposition(aeComp_Spin_IntroFive_AECompData);
					break;
				// Any other count is logged at debug level, and the sprite keeps whatever
				// composition it held before.
				default:
					PhantomLog.Debug("GetLockItLinkMeterIntro Switch Broken");
					break;
			}
            // Recentred and hidden at fade 0 on every path, including the default one.
            sprite_MeterIntro.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            sprite_MeterIntro.SetFadeLevel(0.0f);
			return sprite_MeterIntro;
		}

		/// <summary>
		/// Rebuilds the shared sprite_MeterIntro as the static meter, which replaces any intro
		/// content from GetLockItLinkMeterIntro.
		/// </summary>
		public PhantomSprite GetLockItLinkMeterStatic()
        {
            sprite_MeterIntro.CreateFromAnimatingAEComposition(aeComp_Spin_StaticThree_AECompData);

            // Layers ASPIN to ASPIN + 4 are assumed to be consecutive; layer ASPIN + i receives
            // the disabled number texture i.
            for (int i = 0; i < 5; ++i)
                sprite_MeterIntro.GetAEComp().ReplaceLayerWithPhantomSprite((int)Current_GamesRemain_Intro_AECompData_Layers.ASPIN + i, PhantomSpriteFactory.CreateTextureSprite(pTexture_SpinMeter_DisabledNumbers[i], new PhantomPoint(0.5f, 0.5f), 1.0f), false);

            // Places particle_SpinMeter itself, which is set to loop in InitPhantomParticles; this
            // call passes true as its last argument, where the others pass false.
            sprite_MeterIntro.GetAEComp().ReplaceLayerWithPhantomSprite((int)Current_GamesRemain_Intro_AECompData_Layers.PARTICLES, PhantomSpriteFactory.CreateParticleSprite(particle_SpinMeter, new PhantomPoint(), 1.0f, true, true), true);

			sprite_MeterIntro.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
			sprite_MeterIntro.SetFadeLevel(0.0f);
            return sprite_MeterIntro;
		}

		/// <summary>
		/// Turns the five number layers on or off in place on pSprite's composition and returns the
		/// same sprite.
		/// </summary>
		public PhantomSprite ModifyGamesRemainMeter(PhantomSprite pSprite, int numberOfEnabledButtons)
		{
			for (int i = 0; i < 5; ++i)
				pSprite.GetAEComp().SetLayerDisabled((int)Current_GamesRemain_Intro_AECompData_Layers.ASPIN + i, i >= numberOfEnabledButtons);
			return pSprite;
		}

        #region Anti Leaks
        /// <summary>
        /// Allocates every pool, zeroes every counter, then fills the pools; it relies on the
        /// fonts, textures, particles, colours and compositions already being loaded.
        /// </summary>
        private void InitAntiLeakObjectsForLockitFeature()
        {
            // Pool sizes: 5 gold pulses, 15 red pulses, 5 transition texts, 15 win-all particles,
            // 15 heart backgrounds, 15 hearts and 5 landings of each colour.
            sprite_HeartPulseAnimations_Gold = new PhantomSprite[5];
            sprite_HeartPulseAnimations_Red = new PhantomSprite[15];
            sprite_FeatureTransition_Font = new PhantomSprite[5];
            particles_WinAll = new PhantomSprite[15];
            sprite_HeartSymbol_Bkg = new PhantomSprite[15];
            sprite_HeartSymbol = new PhantomSprite[15];
            sprite_HeartLandingAnimation_Red = new PhantomSprite[5];
            sprite_HeartLandingAnimation_Gold = new PhantomSprite[5];
            
            // Counters start at zero so that the first request gets entry 0.
            heartPulseAnimations_Gold_Counter = 0;
            heartPulseAnimations_Red_Counter = 0;
            featureTransition_Font_Counter = 0;
            particles_WinAll_Counter = 0;
            heartSymbol_Bkg_Counter = 0;
            heartSymbol_Counter = 0;
            heartLandingAnimation_Red_Counter = 0;
            heartLandingAnimation_Gold_Counter = 0;

            // The pool builders run after the arrays are allocated, because each one writes into
            // an array by index.
            CreateHeartLandingAnimations();
            CreateHeartSymbolSprite();
            CreatePoolOfWinAllParticles();
            CreateFeatureTransitionFont();
            CreateHeartSymbolBackgroundSprite();
            CreateHeartPulseAnimationForLockItFeature();
            
        }

        /// <summary>
        /// Rewinds only the two landing pools and hides their entries; the other pools are reset by
        /// ResetAntiLeakObjectsForLockitFeature.
        /// </summary>
        public void ResetAntiLeakObjects()
        {
            heartLandingAnimation_Red_Counter = 0;
            heartLandingAnimation_Gold_Counter = 0;
            for (int i = 0; i < sprite_HeartLandingAnimation_Red.Length; i++)
            {
                sprite_HeartLandingAnimation_Red[i].StopAnimation();
                sprite_HeartLandingAnimation_Red[i].SetFadeLevel(0.0f);
            }

            for (int i = 0; i < sprite_HeartLandingAnimation_Gold.Length; i++)
            {
                sprite_HeartLandingAnimation_Gold[i].StopAnimation();
                sprite_HeartLandingAnimation_Gold[i].SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Rewinds the six lock-it pools and stops and hides each entry, so that the next round
        /// reuses the same sprites from index 0.
        /// </summary>
        public void ResetAntiLeakObjectsForLockitFeature()
        {
            heartPulseAnimations_Gold_Counter = 0;
            heartPulseAnimations_Red_Counter = 0;
            featureTransition_Font_Counter = 0;
            particles_WinAll_Counter = 0;
            heartSymbol_Bkg_Counter = 0;
            heartSymbol_Counter = 0;

            for (int i = 0; i < sprite_HeartPulseAnimations_Gold.Length; i++)
            {
                sprite_HeartPulseAnimations_Gold[i].StopAnimation();
                sprite_HeartPulseAnimations_Gold[i].SetFadeLevel(0.0f);
            }

            for (int i = 0; i < sprite_HeartPulseAnimations_Red.Length; i++)
            {
                sprite_HeartPulseAnimations_Red[i].StopAnimation();
                sprite_HeartPulseAnimations_Red[i].SetFadeLevel(0.0f);
            }

            for (int i = 0; i < sprite_FeatureTransition_Font.Length; i++)
            {
                sprite_FeatureTransition_Font[i].StopAnimation();
                sprite_FeatureTransition_Font[i].SetFadeLevel(0.0f);
            }

            for (int i = 0; i < particles_WinAll.Length; i++)
            {
                particles_WinAll[i].StopAnimation();
                particles_WinAll[i].SetFadeLevel(0.0f);
            }

            // sprite_HeartSymbol and sprite_HeartSymbol_Bkg both hold 15 entries, so this bound
            // covers the background pool.
            for (int i = 0; i < sprite_HeartSymbol.Length; i++)
            {
                sprite_HeartSymbol_Bkg[i].StopAnimation();
                sprite_HeartSymbol_Bkg[i].SetFadeLevel(0.0f);
            }

            for (int i = 0; i < sprite_HeartSymbol.Length; i++)
            {
                sprite_HeartSymbol[i].StopAnimation();
                sprite_HeartSymbol[i].SetFadeLevel(0.0f);
            }
        }

        /// <summary>
        /// Gives each of the 15 pooled sprites its own PhantomSprite built from the shared heart
        /// texture.
        /// </summary>
        private void CreateHeartSymbolSprite()
        {
            for (int i = 0; i < sprite_HeartSymbol.Length; i++)
            {
                sprite_HeartSymbol[i] = new PhantomSprite();
                sprite_HeartSymbol[i].CreateFromPhantomTexture(pTexture_HeartSymbol);
            }
        }

        /// <summary>
        /// Returns the next pooled heart sprite by reference and advances the counter; at most 15
        /// can be handed out before ResetAntiLeakObjectsForLockitFeature.
        /// </summary>
        public PhantomSprite GetHeartSymbolSprite()
        {
            if (heartSymbol_Counter >= sprite_HeartSymbol.Length)
            {
                PhantomLog.Error("heart symbol sprite array is out of range. : Array size: " + sprite_HeartSymbol.Length + " :: counter : " + heartSymbol_Counter);
                Debug.Break();
            }

            PhantomSprite heartSymbol = sprite_HeartSymbol[heartSymbol_Counter];
            heartSymbol_Counter++;
            return heartSymbol;
        }

        /// <summary>
        /// Same pattern as CreateHeartSymbolSprite, using the ghost heart texture
        /// pTexture_HeartSymbolGhost.
        /// </summary>
        private void CreateHeartSymbolBackgroundSprite()
        {
            for (int i = 0; i < sprite_HeartSymbol_Bkg.Length; i++)
            {
                sprite_HeartSymbol_Bkg[i] = new PhantomSprite();
                sprite_HeartSymbol_Bkg[i].CreateFromPhantomTexture(pTexture_HeartSymbolGhost);
            }
        }

        /// <summary>
        /// Returns the next pooled heart background and advances its counter; 15 are available
        /// between resets.
        /// </summary>
        public PhantomSprite GetHeartSymbolBackgroundSprite()
        {
            if (heartSymbol_Bkg_Counter >= sprite_HeartSymbol_Bkg.Length)
            {
                PhantomLog.Error("heart symbol background sprite array is out of range. : Array size: " + sprite_HeartSymbol_Bkg.Length + " :: counter : " + heartSymbol_Bkg_Counter);
                Debug.Break();
            }

            PhantomSprite heartSymbolBackground = sprite_HeartSymbol_Bkg[heartSymbol_Bkg_Counter];
            heartSymbol_Bkg_Counter++;
            return heartSymbolBackground;
        }

        /// <summary>
        /// Fills the 15-entry pool with particle sprites, each wrapping its own clone of
        /// particle_WinAll.
        /// </summary>
        private void CreatePoolOfWinAllParticles()
        {
            for (int i = 0; i < particles_WinAll.Length; i++)
            {
                particles_WinAll[i] = new PhantomSprite();
                // The factory result replaces the sprite created on the line above.
                particles_WinAll[i] = PhantomSpriteFactory.CreateParticleSprite(particle_WinAll.Clone(), new PhantomPoint(0.5f, 0.5f), 0, true, true);
            }
        }

        /// <summary>
        /// Returns the next win-all particle sprite and advances its counter; 15 are available
        /// between resets.
        /// </summary>
        public PhantomSprite GetWinAllParticleSprite()
        {

            if (particles_WinAll_Counter >= particles_WinAll.Length)
            {
                PhantomLog.Error("Win all Particle array is out of range. : Array size: " + particles_WinAll.Length + " :: counter : " + particles_WinAll_Counter);
                Debug.Break();
            }

            PhantomSprite winAllParticle = particles_WinAll[particles_WinAll_Counter];
            particles_WinAll_Counter++;
            return winAllParticle;
        }

        /// <summary>
        /// Each pooled text sprite starts with empty text in font_HeartFont, which InitFonts must
        /// have loaded first.
        /// </summary>
        private void CreateFeatureTransitionFont()
        {
            for (int i = 0; i < sprite_FeatureTransition_Font.Length; i++)
            {
                sprite_FeatureTransition_Font[i] = new PhantomSprite();
                sprite_FeatureTransition_Font[i].CreateFromText(string.Empty, font_HeartFont);
            }
        }

        /// <summary>
        /// Returns the next pooled text sprite and advances its counter; only 5 are available
        /// between resets.
        /// </summary>
        public PhantomSprite GetFeatureTransitionFont()
        {

            if (featureTransition_Font_Counter >= sprite_FeatureTransition_Font.Length)
            {
                PhantomLog.Error("Feature Transition Font array for hearts is out of range. : Array size: " + sprite_FeatureTransition_Font.Length + " :: counter : " + featureTransition_Font_Counter);
                Debug.Break();
            }

            PhantomSprite transitionFont = sprite_FeatureTransition_Font[featureTransition_Font_Counter];
            featureTransition_Font_Counter++;
            return transitionFont;
        }

        /// <summary>
        /// Builds every pulse entry from its own clone of the pulse composition, with the symbol
        /// sprite and both inside-heart layers replaced by texture sprites: gold textures for the
        /// gold pool and red for the red pool.
        /// </summary>
        public void CreateHeartPulseAnimationForLockItFeature()
        {
            //For Gold Hearts
            for (int i = 0; i < sprite_HeartPulseAnimations_Gold.Length; i++)
            {
                PhantomSprite symbolSprite = new PhantomSprite();
                PhantomSprite insideHeartSprite1 = new PhantomSprite();
                PhantomSprite insideHeartSprite2 = new PhantomSprite();
                PhantomSprite tempPhantomSprite = new PhantomSprite();
                
                // Textures are fetched by name for each entry, and the two inside-heart layers get
                // separate sprites made from the same texture.
                symbolSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymHeartGold"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                insideHeartSprite1 = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("HeartInsideGold"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                insideHeartSprite2 = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("HeartInsideGold"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                AnimatingAEComposition tempAeComp = aeComp_Sym_HeartPulse_AECompData.Clone();
                tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartPulse_AECompData_Layers.SymbolSprite, symbolSprite, false);
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartPulse_AECompData_Layers.InsideHeartSprite1, insideHeartSprite1, false);
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartPulse_AECompData_Layers.InsideHeartSprite2, insideHeartSprite2, false);
                tempPhantomSprite.CreateFromAnimatingAEComposition(tempAeComp);
                sprite_HeartPulseAnimations_Gold[i] = tempPhantomSprite;
            }

            //For Red Hearts
            for (int i = 0; i < sprite_HeartPulseAnimations_Red.Length; i++)
            {
                PhantomSprite symbolSprite = new PhantomSprite();
                PhantomSprite insideHeartSprite1 = new PhantomSprite();
                PhantomSprite insideHeartSprite2 = new PhantomSprite();
                PhantomSprite tempPhantomSprite = new PhantomSprite();

                symbolSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymHeart"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                insideHeartSprite1 = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("HeartInsideRed"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                insideHeartSprite2 = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("HeartInsideRed"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                AnimatingAEComposition tempAeComp = aeComp_Sym_HeartPulse_AECompData.Clone();
                tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartPulse_AECompData_Layers.SymbolSprite, symbolSprite, false);
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartPulse_AECompData_Layers.InsideHeartSprite1, insideHeartSprite1, false);
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_HeartPulse_AECompData_Layers.InsideHeartSprite2, insideHeartSprite2, false);
                tempPhantomSprite.CreateFromAnimatingAEComposition(tempAeComp);
                sprite_HeartPulseAnimations_Red[i] = tempPhantomSprite;
            }
        }

        /// <summary>
        /// Index 11 draws from the 15-entry red pool and any other value from the 5-entry gold
        /// pool; the counters are rewound by ResetAntiLeakObjectsForLockitFeature.
        /// </summary>
        public PhantomSprite GetHeartPulseAnimationForLockItFeature(int iSymbolIndex, bool setLoops)
        {
            if (iSymbolIndex == 11)
            {
                if (heartPulseAnimations_Red_Counter >= sprite_HeartPulseAnimations_Red.Length)
                {
                    PhantomLog.Error("Heart pulse animation array for red hearts is out of range. : Array size: " + sprite_HeartPulseAnimations_Red.Length + " :: counter : " + heartPulseAnimations_Red_Counter);
                    Debug.Break();
                }

                var sprite = sprite_HeartPulseAnimations_Red[heartPulseAnimations_Red_Counter];
                // The loop setting is written to the pooled composition on each hand-out, so it
                // stays in effect on that entry until it is handed out again.
                sprite.GetAEComp().SetLoops(setLoops);
                heartPulseAnimations_Red_Counter++;
                return sprite;
            }
            else
            {
                if (heartPulseAnimations_Gold_Counter >= sprite_HeartPulseAnimations_Gold.Length)
                {
                    PhantomLog.Error("Heart pulse animation array for gold hearts is out of range. : Array size: " + sprite_HeartPulseAnimations_Gold.Length + " :: counter : " + heartPulseAnimations_Gold_Counter);
                    Debug.Break();
                }

                var sprite = sprite_HeartPulseAnimations_Gold[heartPulseAnimations_Gold_Counter];
                sprite.GetAEComp().SetLoops(setLoops);
                heartPulseAnimations_Gold_Counter++;
                return sprite;
            }
                
        }

        /// <summary>
        /// Builds a new, unpooled sprite from a clone of the heart join composition and returns it
        /// hidden at fade 0.
        /// </summary>
        public PhantomSprite GetHeartLandAnimationForLockItFeature()
        {
            PhantomSprite heartLandAnimation = new PhantomSprite();

            AnimatingAEComposition tempAeComp = aeComp_Sym_HeartJoin_AECompData.Clone();
            heartLandAnimation.CreateFromAnimatingAEComposition(tempAeComp); 
            heartLandAnimation.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            heartLandAnimation.SetFadeLevel(0.0f);
            return heartLandAnimation;
        }

        /// <summary>
        /// Builds a new sprite from a clone of the heart flash composition, tinted color_RedHeart
        /// for index 11 and color_GoldHeart otherwise, and returns it hidden.
        /// </summary>
        public PhantomSprite GetHeartFlashForLockItFeature(int iSymbolIndex)
        {
            PhantomSprite heartFlashAnimation = new PhantomSprite();

            AnimatingAEComposition tempAeComp = aeComp_Sym_HeartFlash_AECompData.Clone();
            if(iSymbolIndex == 11)
            {
                heartFlashAnimation.SetColor(color_RedHeart);
            }

            else
            {
                heartFlashAnimation.SetColor(color_GoldHeart);
            }

            heartFlashAnimation.CreateFromAnimatingAEComposition(tempAeComp);
            heartFlashAnimation.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            heartFlashAnimation.SetFadeLevel(0.0f);
            return heartFlashAnimation;
        }

        /// <summary>
        /// For index 11, the caller's font sprite fills the red intro's font layer; any other value
        /// is treated as a jackpot type and fills the gold intro's banner layer.
        /// </summary>
        public PhantomSprite GetHeartTriggerAnimation(int iSymbolIndex, PhantomSprite fontSprite)
        {
            PhantomSprite triggerAnimator = new PhantomSprite();
            PhantomSprite spriteHolder = new PhantomSprite();
            AnimatingAEComposition tempAeComp;
            if (iSymbolIndex == 11)
            {
                tempAeComp = aeComp_SymRedHeartTrigger.Clone();
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_RedHeartIntro_AECompData_Layers.FontSprite, fontSprite, false);
            }
            else
            {
                tempAeComp = aeComp_SymGoldHeartTrigger.Clone();
                // On this path iSymbolIndex is compared against LI_Jackpot_Type values rather than
                // symbol slots.
                switch (iSymbolIndex)
                {
                    case (int)LI_Jackpot_Type.LI_JACKPOT_MINI:
                        spriteHolder = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymBannerMini"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                        break;
                    case (int)LI_Jackpot_Type.LI_JACKPOT_MINOR:
                        spriteHolder = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymBannerMinor"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                        break;
                    case (int)LI_Jackpot_Type.LI_JACKPOT_MAJOR:
                        spriteHolder = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymBannerMajor"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                        break;
                    case (int)LI_Jackpot_Type.LI_JACKPOT_GRAND:
                        spriteHolder = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymBannerGrand"), coordLoader_LILNightLife.GetMidPoint(7), 1.0f);
                        break;

                    // An unmatched value is logged at debug level, and the empty spriteHolder is
                    // placed in the banner layer.
                    default:
                        PhantomLog.Debug("GetHeartTriggerAnimation Switch Broken");
                        break;
                }
                tempAeComp.ReplaceLayerWithPhantomSprite((int)Sym_GoldHeartIntro_AECompData_Layers.BannerParticles, spriteHolder, false);
                
            }
            tempAeComp.SetAttachedLayersToAnimateSimultaneously(true);
            triggerAnimator.CreateFromAnimatingAEComposition(tempAeComp);
            triggerAnimator.SetMidPosition(coordLoader_LILNightLife.GetMidPoint(7));
            // Returned at fade 1, so it is visible at once, unlike most other builders here, which
            // return sprites at fade 0.
            triggerAnimator.SetFadeLevel(1.0f);
            return triggerAnimator;
        }

        #endregion
    }
}

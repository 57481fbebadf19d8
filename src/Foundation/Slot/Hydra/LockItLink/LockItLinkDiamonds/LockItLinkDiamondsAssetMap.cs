/*
 * Loads and holds the art, particle, font, texture and sound assets for one slot game, and builds
 * ready-to-place sprites and compositions from them on request. The base class calls
 * InitializeAssets, which fills every field in dependency order: fonts and symbol tile maps first,
 * then compositions, particles, samples and textures, then the particle pools and finally the
 * coordinate and math loaders. The public getters come afterwards and read these fields. Most of
 * them clone a stored composition, swap particle or texture sprites into numbered layers, and
 * centre the result on coordLoader_Slot.GetMidPoint(0). A few instead change the stored
 * composition or a shared sprite in place, so repeated calls touch the same objects.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkDiamonds
{
	/// <summary>
	/// These IL2CPP options make the native build leave out null, array-bounds and divide-by-zero
	/// checks for this class. Indexes into the 18-slot tile map tables and the fixed-size sample
	/// arrays therefore have to stay within range.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkDiamondsAssetMap : AssetMap
	{

		//// AnimatingTileMap ////
		public AnimatingTileMap[] animTileMap_MainStaticSymbols;
		/// <summary>
		/// Lock-feature tile maps indexed by Symbols.SymbolEnum, like
		/// animTileMap_MainStaticSymbols. They use the LI-prefixed art for the letter and heart
		/// symbols and are built through CreateAnimatingTileMapForSymbol.
		/// </summary>
		public AnimatingTileMap[] animTileMap_LockItSymbols;

		//// AnimatingAEComposition ////
		public AnimatingAEComposition[] aeComps_HelpPages;
		/// <summary>
		/// Five compositions named Spin_One through Spin_Five, where index 0 is One. They are
		/// filled by a loop in InitializeAssets rather than one line per entry.
		/// </summary>
		public AnimatingAEComposition[] aeComps_SpinStreak_GamesRemaining;

		/// <summary>
		/// Source for GetLongTransitionIntoRespinAnimation, which clones it and puts the
		/// particle_LITransLong sprite into layer 129.
		/// </summary>
		public AnimatingAEComposition aeComp_LI_LongTransition_AECompData;
		// backgrounds
		public AnimatingAEComposition aeComp_Backgrounds_BGBkg_AECompData; 
		public AnimatingAEComposition aeComp_Backgrounds_FSBkg_AECompData;
		public AnimatingAEComposition aeComp_Backgrounds_LIBkg_AECompData;
		public AnimatingAEComposition aeComp_Backgrounds_LIReelFrame_AECompData;
		public AnimatingAEComposition aeComp_Backgrounds_ReelFrame_AECompData;
		public AnimatingAEComposition aeComp_FS_StartIntro_AECompData;
		public AnimatingAEComposition aeComp_FS_StartLoop_AECompData;
		public AnimatingAEComposition aeComp_FS_TransitionClipped_AECompData;
		public AnimatingAEComposition aeComp_FS_Transition_AECompData;

		// Help
		public AnimatingAEComposition aeComp_Help_Page01_AECompData;
		public AnimatingAEComposition aeComp_Help_Page02_AECompData;
		public AnimatingAEComposition aeComp_Help_Page03_AECompData;

		// Meter
		public AnimatingAEComposition aeComp_LI_TallyGrow_AECompData;
		public AnimatingAEComposition aeComp_LI_TallyIdleLarge_AECompData;
		public AnimatingAEComposition aeComp_LI_TallyIdleSmall_AECompData;
		public AnimatingAEComposition aeComp_LI_TallyStart_AECompData;
		public AnimatingAEComposition aeComp_LI_Transition_AECompData;
		public AnimatingAEComposition aeComp_Spin_Five_AECompData;
		public AnimatingAEComposition aeComp_Spin_IntroFive_AECompData;
		public AnimatingAEComposition aeComp_Spin_IntroFour_AECompData;
		public AnimatingAEComposition aeComp_Spin_IntroThree_AECompData;
		public AnimatingAEComposition aeComp_Spin_One_AECompData;
		public AnimatingAEComposition aeComp_Spin_StaticFive_AECompData;
		public AnimatingAEComposition aeComp_Spin_StaticFour_AECompData;
		public AnimatingAEComposition aeComp_Spin_StaticThree_AECompData;
		public AnimatingAEComposition aeComp_Spin_Four_AECompData;
		public AnimatingAEComposition aeComp_Spin_Three_AECompData;
		public AnimatingAEComposition aeComp_Spin_Two_AECompData;

		// Symbols
		public AnimatingAEComposition aeComp_Sym_GoldHeartFly_AECompData;
		public AnimatingAEComposition aeComp_Sym_GoldHeartIntro_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartBkg_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartFlash_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartFly_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartIntro_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartJoin_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartLand_AECompData;
		public AnimatingAEComposition aeComp_Sym_HeartPulse_AECompData;
		public AnimatingAEComposition aeComp_Sym_RedHeartIntro_AECompData;
		public AnimatingAEComposition aeComp_Sym_Scatter_AECompData;
		public AnimatingAEComposition aeComp_Sym_SymHeartGoldStatic_AECompData;
		public AnimatingAEComposition aeComp_Sym_Wild1Down_AECompData;
		public AnimatingAEComposition aeComp_Sym_Wild1Up_AECompData;
		public AnimatingAEComposition aeComp_Sym_Wild2Down_AECompData;
		public AnimatingAEComposition aeComp_Sym_Wild2Up_AECompData;
		public AnimatingAEComposition aeComp_Sym_WildStaticA_AECompData;
		public AnimatingAEComposition aeComp_Sym_WildStaticB_AECompData;
		public AnimatingAEComposition aeComp_Sym_WildStaticC_AECompData;
		public AnimatingAEComposition aeComp_Sym_Wild_AECompData;

		// Banners
		public AnimatingAEComposition aeComp_Banners_MajorIntro_AECompData;
		public AnimatingAEComposition aeComp_Banners_MajorLoop_AECompData;
		public AnimatingAEComposition aeComp_Banners_GrandIntro_AECompData;
		public AnimatingAEComposition aeComp_Banners_GrandLoop_AECompData;

		// Other
		public AnimatingAEComposition aeComp_Tally_AECompData;
		/// <summary>
		/// Rope lock composition loaded from "LockIt_Feature_Lock_AECompData". GetRopeLockAEComp
		/// hands out a clone on each call and never hands out this instance.
		/// </summary>
		public AnimatingAEComposition ae_RopeLock;

		//// PhantomTextures ////
		public PhantomTexture pTexture_LockCorners;
		public PhantomTexture pTexture_LockSides;
		public PhantomTexture pTexture_LockTopBot;
		public PhantomTexture pTexture_LockItHeartSymbolBackground;

		//// PhantomParticleSystems ////
		public PhantomParticleSystem particle_LITransLong;
		public PhantomParticleSystem particle_FSTrans;
		public PhantomParticleSystem particle_HeartLand;
		public PhantomParticleSystem particle_LITrans;
		public PhantomParticleSystem particle_SpinMax;
		public PhantomParticleSystem particle_SpinMeter;
		public PhantomParticleSystem particle_Start;
		public PhantomParticleSystem particle_StartFrameLoop;
		public PhantomParticleSystem particle_StartIntro;
		public PhantomParticleSystem particle_StartLoop;
		public PhantomParticleSystem particle_Wild;
		public PhantomParticleSystem particle_Coins;
		public PhantomParticleSystem particle_WinAll;
		public PhantomParticleSystem particle_Banner;
		public PhantomParticleSystem particle_WinAllChain;

		//// PhantomFonts ////
		public PhantomFont font_BigWin; 
		public PhantomFont font_Tally;
		public PhantomFont font_Heart;
		public PhantomFont font_Banner;

		//// CoordLoader & MathLoader ////
		public CoordLoader coordLoader_Slot;
		public MathLoader mathLoader_Slot;

		/// <summary>
		/// Shared sprite that GetLockItLinkMeterIntro and GetLockItLinkMeterStatic both rebuild and
		/// return. Every call hands back this same instance, so a sprite returned earlier changes
		/// when either method runs again.
		/// </summary>
		private PhantomSprite sprite_MeterIntro = new PhantomSprite();
		/// <summary>
		/// Three clones of the wild composition, filled in InitializeAssets and read by
		/// GetGoldIngotPayingAnimation. Valid indexes are 0 to 2.
		/// </summary>
		public List<AnimatingAEComposition> aeComps_GoldIngotPayingAnimations = new List<AnimatingAEComposition>();
		private PhantomColor color_HeartFly_RedHeart;
		private PhantomColor color_HeartFly_GoldHeart;

		//// Assets for Heart Landing ////
		private List<PhantomParticleSystem> particles_HeartLand = new List<PhantomParticleSystem>(6);
		public List<PhantomParticleSystem> particles_WinAll = new List<PhantomParticleSystem>(16);
		/// <summary>
		/// Tints assigned in InitializeAssets. Blue and gold are applied by
		/// GetHeartLandingAnimationFromSymbolIndex, and red and gold by
		/// GetHeartFlashForLockItFeature.
		/// </summary>
		public PhantomColor color_BlueHeart;
		public PhantomColor color_RedHeart;
		public PhantomColor color_GoldHeart;

		/// <summary>
		/// Each array index is the sample number minus one, so samples_win[9] holds "win10". The
		/// same names are also loaded into the matching single fields further down.
		/// </summary>
		public PhantomSample[]  samples_win = new PhantomSample[16];
		public PhantomSample[]  samples_fx_big_heart_count = new PhantomSample[15];
		public PhantomSample[]  samples_fx_heart_to_top_box_whoosh = new PhantomSample[4];
		public PhantomSample[]  samples_fx_heart_trigs = new PhantomSample[5];
		public PhantomSample[]  samples_fx_hyperspins = new PhantomSample[3];
		public PhantomSample[]  samples_fx_scatters = new PhantomSample[3];
		/// <summary>
		/// These initial PhantomSample objects are replaced by the GetPhantomSample results in
		/// InitializeAssets.
		/// </summary>
		public PhantomSample sample_BellMedium1 = new PhantomSample();
		public PhantomSample sample_feature_intro = new PhantomSample();
		public PhantomSample sample_feature_loop = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_1 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_10 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_11 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_12 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_13 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_14 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_15 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_2 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_3 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_4 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_5 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_6 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_7 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_8 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_9 = new PhantomSample();
		public PhantomSample sample_fx_big_heart_count_jackpot = new PhantomSample();
		public PhantomSample sample_fx_draw_border = new PhantomSample();
		public PhantomSample sample_fx_final_heart_to_top_box = new PhantomSample();
		public PhantomSample sample_fx_gold_heart_appear = new PhantomSample();
		public PhantomSample sample_fx_gold_heart_remove = new PhantomSample();
		public PhantomSample sample_fx_heart_14_anticipation_reel_5 = new PhantomSample();
		public PhantomSample sample_fx_heart_cluster = new PhantomSample();
		public PhantomSample sample_fx_heart_connect = new PhantomSample();
		public PhantomSample sample_fx_heart_count = new PhantomSample();
		public PhantomSample sample_fx_heart_count_15_A = new PhantomSample();
		public PhantomSample sample_fx_heart_count_15_B = new PhantomSample();
		public PhantomSample sample_fx_heart_count_15_C = new PhantomSample();
		public PhantomSample sample_fx_heart_feature_intro_burst_short = new PhantomSample();
		public PhantomSample sample_fx_heart_no_connect = new PhantomSample();
		public PhantomSample sample_fx_heart_to_top_box_whoosh_1 = new PhantomSample();
		public PhantomSample sample_fx_heart_to_top_box_whoosh_2 = new PhantomSample();
		public PhantomSample sample_fx_heart_to_top_box_whoosh_3 = new PhantomSample();
		public PhantomSample sample_fx_heart_to_top_box_whoosh_4 = new PhantomSample();
		public PhantomSample sample_fx_heart_trig_1 = new PhantomSample();
		public PhantomSample sample_fx_heart_trig_2 = new PhantomSample();
		public PhantomSample sample_fx_heart_trig_3 = new PhantomSample();
		public PhantomSample sample_fx_heart_trig_4 = new PhantomSample();
		public PhantomSample sample_fx_heart_trig_5 = new PhantomSample();
		public PhantomSample sample_fx_heart_trigger = new PhantomSample();
		public PhantomSample sample_fx_hyperspin_1 = new PhantomSample();
		public PhantomSample sample_fx_hyperspin_2 = new PhantomSample();
		public PhantomSample sample_fx_hyperspin_3 = new PhantomSample();
		public PhantomSample sample_fx_lock = new PhantomSample();
		public PhantomSample sample_fx_lock_15_count = new PhantomSample();
		public PhantomSample sample_fx_scatter_1 = new PhantomSample();
		public PhantomSample sample_fx_scatter_2 = new PhantomSample();
		public PhantomSample sample_fx_scatter_3 = new PhantomSample();
		public PhantomSample sample_fx_spins_reset = new PhantomSample();
		public PhantomSample sample_fx_start_spin = new PhantomSample();
		public PhantomSample sample_fx_tally_initiation = new PhantomSample();
		public PhantomSample sample_goldbar_move = new PhantomSample();
		public PhantomSample sample_hopperCoins = new PhantomSample();
		public PhantomSample sample_intro_music_heart_to_heart_feature_loop = new PhantomSample();
		public PhantomSample sample_jackpot_grand_music = new PhantomSample();
		public PhantomSample sample_jackpot_major_music = new PhantomSample();
		public PhantomSample sample_LLD_GameIntro = new PhantomSample();
		public PhantomSample sample_music_heart_to_heart_feature_loop = new PhantomSample();
		public PhantomSample sample_reel_stop = new PhantomSample();
		public PhantomSample sample_win1 = new PhantomSample();
		public PhantomSample sample_win10 = new PhantomSample();
		public PhantomSample sample_win11 = new PhantomSample();
		public PhantomSample sample_win12 = new PhantomSample();
		public PhantomSample sample_win13 = new PhantomSample();
		public PhantomSample sample_win14 = new PhantomSample();
		public PhantomSample sample_win15 = new PhantomSample();
		public PhantomSample sample_win16 = new PhantomSample();
		public PhantomSample sample_win2 = new PhantomSample();
		public PhantomSample sample_win3 = new PhantomSample();
		public PhantomSample sample_win4 = new PhantomSample();
		public PhantomSample sample_win5 = new PhantomSample();
		public PhantomSample sample_win6 = new PhantomSample();
		public PhantomSample sample_win7 = new PhantomSample();
		public PhantomSample sample_win8 = new PhantomSample();
		public PhantomSample sample_win9 = new PhantomSample();

		/// <summary>
		/// Stage size is passed straight to AssetMap together with a constant true. Assets are not
		/// loaded here but in InitializeAssets.
		/// </summary>
		public LockItLinkDiamondsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) { }

		/// <summary>
		/// Order matters in this method: compositions that are cloned or edited must be loaded
		/// before that happens. For example, the wild composition is loaded before the gold ingot
		/// clones, particle_Banner and the banner loops are loaded before layer 19 is replaced, and
		/// the particles are loaded before the pools are built.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Runs the AssetMap initialization first so that the base getters used below
			// (GetPhantomFont, GetPhantomTileMap, GetAeComposition and the rest) can work on the
			// bundle.
			base.InitializeAssets();

			//color things
            color_BlueHeart     = new PhantomColor(0.23529412f, 0.7372549f, 1.0f, 1.0f);
            // Channels are RGBA floats from 0 to 1. Blue above is (60, 188, 255)/255, red here is
            // (253, 65, 198)/255, and gold below is (255, 192, 0)/255, all fully opaque.
            color_RedHeart      = new PhantomColor(0.99215686f, 0.25490198f, 0.7764706f, 1.0f);
            color_GoldHeart     = new PhantomColor(1.0f, 0.7529412f, 0.0f, 1.0f);

            //Get the fonts
            font_BigWin = GetPhantomFont("Font1", "BigWin_");
            // font_BigWin, set just above, uses the same "Font1" source with the "BigWin_" prefix.
            font_Heart = GetPhantomFont("Font1", "Heart_");
            font_Tally = GetPhantomFont("Font1", "Tally_");
            font_Banner = GetPhantomFont("Font1", "Banner_");

            //Create the static sprites for the main base and the respin
            animTileMap_MainStaticSymbols = new AnimatingTileMap[18];

            // One-element name arrays, because GetPhantomTileMap takes an array of frame names.
            // Each static symbol is a single frame.
            string[] wildA_arr = { "SymWildA" };
            string[] wildB_arr = { "SymWildB" };
            string[] wildC_arr = { "SymWildC" };
            string[] letterA_arr = { "SymA" };
            string[] letterB_arr = { "SymB" };
            string[] letterC_arr = { "SymC" };
            string[] letterD_arr = { "SymD" };
            string[] letterE_arr = { "SymE" };
            string[] letterF_arr = { "SymF" };
            string[] letterG_arr = { "SymG" };
            string[] letterH_arr = { "SymH" };
            string[] letterI_arr = { "SymI" };
            string[] scatter_arr = { "SymScatter" };
            string[] heart_arr = { "SymHeart" };
            string[] heartGold_arr = { "SymHeartGold" };

            // Slots are addressed by casting the enum value, so the order of the lines doesn't
            // matter, only that each index is below 18. The constructor arguments are the same for
            // every entry.
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.WildA] = new AnimatingTileMap(GetPhantomTileMap(wildA_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.WildB] = new AnimatingTileMap(GetPhantomTileMap(wildB_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.WildC] = new AnimatingTileMap(GetPhantomTileMap(wildC_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.A] = new AnimatingTileMap(GetPhantomTileMap(letterA_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.B] = new AnimatingTileMap(GetPhantomTileMap(letterB_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.C] = new AnimatingTileMap(GetPhantomTileMap(letterC_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.D] = new AnimatingTileMap(GetPhantomTileMap(letterD_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.E] = new AnimatingTileMap(GetPhantomTileMap(letterE_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.F] = new AnimatingTileMap(GetPhantomTileMap(letterF_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.G] = new AnimatingTileMap(GetPhantomTileMap(letterG_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.H] = new AnimatingTileMap(GetPhantomTileMap(letterH_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.I] = new AnimatingTileMap(GetPhantomTileMap(letterI_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.Scatter] = new AnimatingTileMap(GetPhantomTileMap(scatter_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.Heart] = new AnimatingTileMap(GetPhantomTileMap(heart_arr), null, 0, 0, 0, 16.0f);

            //From here on, the symbols all use the gold heart frames
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.HeartGold] = new AnimatingTileMap(GetPhantomTileMap(heartGold_arr), null, 0, 0, 0, 16.0f);
            // Grand, Major and Minor get their own AnimatingTileMap objects, each built from the
            // same SymHeartGold frame array.
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.Grand] = new AnimatingTileMap(GetPhantomTileMap(heartGold_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.Major] = new AnimatingTileMap(GetPhantomTileMap(heartGold_arr), null, 0, 0, 0, 16.0f);
            animTileMap_MainStaticSymbols[(int)Symbols.SymbolEnum.Minor] = new AnimatingTileMap(GetPhantomTileMap(heartGold_arr), null, 0, 0, 0, 16.0f);

            animTileMap_LockItSymbols = new AnimatingTileMap[18];
            // Each call builds a new one-frame tile map through the helper, which passes four
            // extra constructor arguments that the main table leaves at the constructor's
            // defaults.
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.WildA] = CreateAnimatingTileMapForSymbol("SymWildA");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.WildB] = CreateAnimatingTileMapForSymbol("SymWildB");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.WildC] = CreateAnimatingTileMapForSymbol("SymWildC");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.A] = CreateAnimatingTileMapForSymbol("LISymA");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.B] = CreateAnimatingTileMapForSymbol("LISymB");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.C] = CreateAnimatingTileMapForSymbol("LISymC");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.D] = CreateAnimatingTileMapForSymbol("LISymD");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.E] = CreateAnimatingTileMapForSymbol("LISymE");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.F] = CreateAnimatingTileMapForSymbol("LISymF");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.G] = CreateAnimatingTileMapForSymbol("LISymG");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.H] = CreateAnimatingTileMapForSymbol("LISymH");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.I] = CreateAnimatingTileMapForSymbol("LISymI");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.Scatter] = CreateAnimatingTileMapForSymbol("SymScatter");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.Heart] = CreateAnimatingTileMapForSymbol("LISymHeart");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.HeartGold] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.Grand] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.Major] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            animTileMap_LockItSymbols[(int)Symbols.SymbolEnum.Minor] = CreateAnimatingTileMapForSymbol("SymHeartGold");

			//Create the AnimatingCompositions of AE Help pages that need to be played
			aeComps_HelpPages = new AnimatingAEComposition[]{
				GetAeComposition("Help_Page01_AECompData"),
				GetAeComposition("Help_Page02_AECompData"),
				GetAeComposition("Help_Page03_AECompData")
			};

            // The help page compositions just above are also loaded into the three single Help
            // fields further down through separate GetAeComposition calls.
            aeComp_LI_LongTransition_AECompData = GetAeComposition("LI_LongTransition_AECompData");
			// backgrounds
			aeComp_Backgrounds_BGBkg_AECompData = GetAeComposition("Backgrounds_BGBkg_AECompData");
			// Both reel frame compositions loaded here are only used as clone sources by
			// CreateReelFrameSprite, chosen by game mode.
			aeComp_Backgrounds_FSBkg_AECompData = GetAeComposition("Backgrounds_FSBkg_AECompData");
			aeComp_Backgrounds_LIBkg_AECompData = GetAeComposition("Backgrounds_LIBkg_AECompData");
			aeComp_Backgrounds_LIReelFrame_AECompData = GetAeComposition("Backgrounds_LIReelFrame_AECompData");
			aeComp_Backgrounds_ReelFrame_AECompData = GetAeComposition("Backgrounds_ReelFrame_AECompData");
			aeComp_FS_StartIntro_AECompData = GetAeComposition("FS_StartIntro_AECompData");
			aeComp_FS_StartLoop_AECompData = GetAeComposition("FS_StartLoop_AECompData");
			aeComp_FS_TransitionClipped_AECompData = GetAeComposition("FS_TransitionClipped_AECompData");
			aeComp_FS_Transition_AECompData = GetAeComposition("FS_Transition_AECompData");

			//Help
			aeComp_Help_Page01_AECompData = GetAeComposition("Help_Page01_AECompData");
			// Same three names as aeComps_HelpPages. Each is fetched again by its own call.
			aeComp_Help_Page02_AECompData = GetAeComposition("Help_Page02_AECompData");
			aeComp_Help_Page03_AECompData = GetAeComposition("Help_Page03_AECompData");

			//Meter
			aeComp_LI_TallyGrow_AECompData = GetAeComposition("LI_TallyGrow_AECompData");
			// The three intro and three static spin meter compositions loaded in this block feed
			// the shared sprite_MeterIntro in GetLockItLinkMeterIntro and
			// GetLockItLinkMeterStatic.
			aeComp_LI_TallyIdleLarge_AECompData = GetAeComposition("LI_TallyIdleLarge_AECompData");
			aeComp_LI_TallyIdleSmall_AECompData = GetAeComposition("LI_TallyIdleSmall_AECompData");
			aeComp_LI_TallyStart_AECompData = GetAeComposition("LI_TallyStart_AECompData");
			aeComp_LI_Transition_AECompData = GetAeComposition("LI_Transition_AECompData");
			aeComp_Spin_Five_AECompData = GetAeComposition("Spin_Five_AECompData");
			aeComp_Spin_IntroFive_AECompData = GetAeComposition("Spin_IntroFive_AECompData");
			aeComp_Spin_IntroFour_AECompData = GetAeComposition("Spin_IntroFour_AECompData");
			aeComp_Spin_IntroThree_AECompData = GetAeComposition("Spin_IntroThree_AECompData");
			aeComp_Spin_One_AECompData = GetAeComposition("Spin_One_AECompData");
			aeComp_Spin_StaticFive_AECompData = GetAeComposition("Spin_StaticFive_AECompData");
			aeComp_Spin_StaticFour_AECompData = GetAeComposition("Spin_StaticFour_AECompData");
			aeComp_Spin_StaticThree_AECompData = GetAeComposition("Spin_StaticThree_AECompData");
			aeComp_Spin_Four_AECompData = GetAeComposition("Spin_Four_AECompData");
			aeComp_Spin_Three_AECompData = GetAeComposition("Spin_Three_AECompData");
			aeComp_Spin_Two_AECompData = GetAeComposition("Spin_Two_AECompData");

			//Symbols
			aeComp_Sym_GoldHeartFly_AECompData = GetAeComposition("Sym_GoldHeartFly_AECompData");
			// Heart compositions loaded here serve as clone templates for the heart getters near
			// the end of the class. Apart from the wild composition, they are not changed in
			// place.
			aeComp_Sym_GoldHeartIntro_AECompData = GetAeComposition("Sym_GoldHeartIntro_AECompData");
			aeComp_Sym_HeartBkg_AECompData = GetAeComposition("Sym_HeartBkg_AECompData");
			aeComp_Sym_HeartFlash_AECompData = GetAeComposition("Sym_HeartFlash_AECompData");
			aeComp_Sym_HeartFly_AECompData = GetAeComposition("Sym_HeartFly_AECompData");
			aeComp_Sym_HeartIntro_AECompData = GetAeComposition("Sym_HeartIntro_AECompData");
			aeComp_Sym_HeartJoin_AECompData = GetAeComposition("Sym_HeartJoin_AECompData");
			aeComp_Sym_HeartLand_AECompData = GetAeComposition("Sym_HeartLand_AECompData");
			aeComp_Sym_HeartPulse_AECompData = GetAeComposition("Sym_HeartPulse_AECompData");
			aeComp_Sym_RedHeartIntro_AECompData = GetAeComposition("Sym_RedHeartIntro_AECompData");
			aeComp_Sym_Scatter_AECompData = GetAeComposition("Sym_Scatter_AECompData");
			aeComp_Sym_SymHeartGoldStatic_AECompData = GetAeComposition("Sym_SymHeartGoldStatic_AECompData");
			aeComp_Sym_Wild1Down_AECompData = GetAeComposition("Sym_Wild1Down_AECompData");
			aeComp_Sym_Wild1Up_AECompData = GetAeComposition("Sym_Wild1Up_AECompData");
			aeComp_Sym_Wild2Down_AECompData = GetAeComposition("Sym_Wild2Down_AECompData");
			aeComp_Sym_Wild2Up_AECompData = GetAeComposition("Sym_Wild2Up_AECompData");
			aeComp_Sym_WildStaticA_AECompData = GetAeComposition("Sym_WildStaticA_AECompData");
			aeComp_Sym_WildStaticB_AECompData = GetAeComposition("Sym_WildStaticB_AECompData");
			aeComp_Sym_WildStaticC_AECompData = GetAeComposition("Sym_WildStaticC_AECompData");
			aeComp_Sym_Wild_AECompData = GetAeComposition("Sym_Wild_AECompData");
            // Loaded under a Lock composition name, unlike the Sym_ names around it.
            ae_RopeLock = GetAeComposition("LockIt_Feature_Lock_AECompData");

            //Banners
            aeComp_Banners_GrandLoop_AECompData = GetAeComposition("Banners_GrandLoop_AECompData");
			// GrandLoop and MajorLoop get particle sprites in layer 19 later in this method, so
			// they must be loaded before particle_Banner is used.
			aeComp_Banners_GrandIntro_AECompData = GetAeComposition("Banners_GrandIntro_AECompData");
			aeComp_Banners_MajorLoop_AECompData = GetAeComposition("Banners_MajorLoop_AECompData");
			aeComp_Banners_MajorIntro_AECompData = GetAeComposition("Banners_MajorIntro_AECompData");

			//Other
			aeComp_Tally_AECompData = GetAeComposition("Tally_AECompData");

            // The array length of 5 drives the loop below and must stay within the range
            // GetNumberString can name (1 to 5).
            aeComps_SpinStreak_GamesRemaining = new AnimatingAEComposition[5];
            // For example, i = 2 calls GetNumberString(3), which returns "Three" and loads
            // "Spin_Three_AECompData". A number outside 1 to 5 would give "Spin__AECompData".
            for(int i=0; i<aeComps_SpinStreak_GamesRemaining.Length ; i++){
                aeComps_SpinStreak_GamesRemaining[i] = GetAeComposition("Spin_"+GetNumberString(i+1)+"_AECompData");
            }

			for(int i=0; i<3; i++){
				// Needs aeComp_Sym_WildAECompData, loaded above, to be non-null at this point.
				// Each pool entry is a separate Clone, so looping one doesn't touch the others.
				aeComps_GoldIngotPayingAnimations.Add(aeComp_Sym_Wild_AECompData.Clone());
			}

			//loadParticles
			particle_LITransLong = GetParticleSystem("LITransLong");
			// Particle systems are fetched by short names, and they must all exist before the
			// banner layer replacement and the pool builders below.
			particle_FSTrans = GetParticleSystem("FSTrans");
			particle_HeartLand = GetParticleSystem("HeartLand");
			particle_LITrans = GetParticleSystem("LITrans");
			particle_SpinMax = GetParticleSystem("SpinMax");
			particle_SpinMeter = GetParticleSystem("SpinMeter");
			particle_Start = GetParticleSystem("Start");
			particle_StartFrameLoop = GetParticleSystem("StartFrameLoop");
			particle_StartIntro = GetParticleSystem("StartIntro");
			particle_StartLoop = GetParticleSystem("StartLoop");
			particle_Wild = GetParticleSystem("Wild");
			particle_Coins = GetParticleSystem("Coins");
			particle_WinAll = GetParticleSystem("WinAll");
			particle_Banner = GetParticleSystem("Banner");
			particle_WinAllChain = GetParticleSystem("WinAllChain");

			//remember that only the grand and major banners have the sub particle system added to them
			aeComp_Banners_GrandLoop_AECompData.ReplaceLayerWithPhantomSprite(19, PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), default(PhantomPoint), 1, true, true), false);
			aeComp_Banners_MajorLoop_AECompData.ReplaceLayerWithPhantomSprite(19, PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), default(PhantomPoint), 1, true, true), false);
			// Makes the attached particle layer animate together with the composition.
			aeComp_Banners_GrandLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Banners_MajorLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			#region loadSamples
			// Every sample in this region is loaded with the flag true, and array entries are
			// filled in numeric order of the sample name.
			samples_win [0] = GetPhantomSample("win1", true);
			samples_win [1] = GetPhantomSample("win2", true);
			samples_win [2] = GetPhantomSample("win3", true);
			samples_win [3] = GetPhantomSample("win4", true);
			samples_win [4] = GetPhantomSample("win5", true);
			samples_win [5] = GetPhantomSample("win6", true);
			samples_win [6] = GetPhantomSample("win7", true);
			samples_win [7] = GetPhantomSample("win8", true);
			samples_win [8] = GetPhantomSample("win9", true);
			samples_win [9] = GetPhantomSample("win10", true);
			samples_win [10] = GetPhantomSample("win11", true);
			samples_win [11] = GetPhantomSample("win12", true);
			samples_win [12] = GetPhantomSample("win13", true);
			samples_win [13] = GetPhantomSample("win14", true);
			samples_win [14] = GetPhantomSample("win15", true);
			samples_win [15] = GetPhantomSample("win16", true);
			// Fifteen heart count samples, where index 14 holds "fx_big_heart_count_15". The
			// jackpot count sample is kept only as a single field.
			samples_fx_big_heart_count [0] = GetPhantomSample("fx_big_heart_count_1", true);
			samples_fx_big_heart_count [1] = GetPhantomSample("fx_big_heart_count_2", true);
			samples_fx_big_heart_count [2] = GetPhantomSample("fx_big_heart_count_3", true);
			samples_fx_big_heart_count [3] = GetPhantomSample("fx_big_heart_count_4", true);
			samples_fx_big_heart_count [4] = GetPhantomSample("fx_big_heart_count_5", true);
			samples_fx_big_heart_count [5] = GetPhantomSample("fx_big_heart_count_6", true);
			samples_fx_big_heart_count [6] = GetPhantomSample("fx_big_heart_count_7", true);
			samples_fx_big_heart_count [7] = GetPhantomSample("fx_big_heart_count_8", true);
			samples_fx_big_heart_count [8] = GetPhantomSample("fx_big_heart_count_9", true);
			samples_fx_big_heart_count [9] = GetPhantomSample("fx_big_heart_count_10", true);
			samples_fx_big_heart_count [10] = GetPhantomSample("fx_big_heart_count_11", true);
			samples_fx_big_heart_count [11] = GetPhantomSample("fx_big_heart_count_12", true);
			samples_fx_big_heart_count [12] = GetPhantomSample("fx_big_heart_count_13", true);
			samples_fx_big_heart_count [13] = GetPhantomSample("fx_big_heart_count_14", true);
			samples_fx_big_heart_count [14] = GetPhantomSample("fx_big_heart_count_15", true);
			// Index 0 to 3 maps to whoosh 1 to 4. The trig, hyperspin and scatter arrays below
			// follow the same rule of number minus one.
			samples_fx_heart_to_top_box_whoosh [0] = GetPhantomSample("fx_heart_to_top_box_whoosh_1", true);
			samples_fx_heart_to_top_box_whoosh [1] = GetPhantomSample("fx_heart_to_top_box_whoosh_2", true);
			samples_fx_heart_to_top_box_whoosh [2] = GetPhantomSample("fx_heart_to_top_box_whoosh_3", true);
			samples_fx_heart_to_top_box_whoosh [3] = GetPhantomSample("fx_heart_to_top_box_whoosh_4", true);
			samples_fx_heart_trigs [0] = GetPhantomSample("fx_heart_trig_1", true);
			samples_fx_heart_trigs [1] = GetPhantomSample("fx_heart_trig_2", true);
			samples_fx_heart_trigs [2] = GetPhantomSample("fx_heart_trig_3", true);
			samples_fx_heart_trigs [3] = GetPhantomSample("fx_heart_trig_4", true);
			samples_fx_heart_trigs [4] = GetPhantomSample("fx_heart_trig_5", true);
			samples_fx_hyperspins [0] = GetPhantomSample("fx_hyperspin_1", true);
			samples_fx_hyperspins [1] = GetPhantomSample("fx_hyperspin_2", true);
			samples_fx_hyperspins [2] = GetPhantomSample("fx_hyperspin_3", true);
			samples_fx_scatters [0] = GetPhantomSample("fx_scatter_1", true);
			samples_fx_scatters [1] = GetPhantomSample("fx_scatter_2", true);
			samples_fx_scatters [2] = GetPhantomSample("fx_scatter_3", true);
			// From here on, each sample gets its own field, including names already placed in the
			// arrays above, through a new GetPhantomSample call.
			sample_BellMedium1 = GetPhantomSample("BellMedium1", true);
			sample_feature_intro = GetPhantomSample("feature_intro", true);
			sample_feature_loop = GetPhantomSample("feature_loop", true);
			// The count fields are listed in name order (1, 10, 11, ... 2, 3 ...) rather than
			// numeric order. Each field matches its own name, so the order has no effect.
			sample_fx_big_heart_count_1 = GetPhantomSample("fx_big_heart_count_1", true);
			sample_fx_big_heart_count_10 = GetPhantomSample("fx_big_heart_count_10", true);
			sample_fx_big_heart_count_11 = GetPhantomSample("fx_big_heart_count_11", true);
			sample_fx_big_heart_count_12 = GetPhantomSample("fx_big_heart_count_12", true);
			sample_fx_big_heart_count_13 = GetPhantomSample("fx_big_heart_count_13", true);
			sample_fx_big_heart_count_14 = GetPhantomSample("fx_big_heart_count_14", true);
			sample_fx_big_heart_count_15 = GetPhantomSample("fx_big_heart_count_15", true);
			sample_fx_big_heart_count_2 = GetPhantomSample("fx_big_heart_count_2", true);
			sample_fx_big_heart_count_3 = GetPhantomSample("fx_big_heart_count_3", true);
			sample_fx_big_heart_count_4 = GetPhantomSample("fx_big_heart_count_4", true);
			sample_fx_big_heart_count_5 = GetPhantomSample("fx_big_heart_count_5", true);
			sample_fx_big_heart_count_6 = GetPhantomSample("fx_big_heart_count_6", true);
			sample_fx_big_heart_count_7 = GetPhantomSample("fx_big_heart_count_7", true);
			sample_fx_big_heart_count_8 = GetPhantomSample("fx_big_heart_count_8", true);
			sample_fx_big_heart_count_9 = GetPhantomSample("fx_big_heart_count_9", true);
			sample_fx_big_heart_count_jackpot = GetPhantomSample("fx_big_heart_count_jackpot", true);
			sample_fx_draw_border = GetPhantomSample("fx_draw_border", true);
			sample_fx_final_heart_to_top_box = GetPhantomSample("fx_final_heart_to_top_box", true);
			sample_fx_gold_heart_appear = GetPhantomSample("fx_gold_heart_appear", true);
			sample_fx_gold_heart_remove = GetPhantomSample("fx_gold_heart_remove", true);
			sample_fx_heart_14_anticipation_reel_5 = GetPhantomSample("fx_heart_14_anticipation_reel_5", true);
			sample_fx_heart_cluster = GetPhantomSample("fx_heart_cluster", true);
			sample_fx_heart_connect = GetPhantomSample("fx_heart_connect", true);
			sample_fx_heart_count = GetPhantomSample("fx_heart_count", true);
			sample_fx_heart_count_15_A = GetPhantomSample("fx_heart_count_15_A", true);
			sample_fx_heart_count_15_B = GetPhantomSample("fx_heart_count_15_B", true);
			sample_fx_heart_count_15_C = GetPhantomSample("fx_heart_count_15_C", true);
			sample_fx_heart_feature_intro_burst_short = GetPhantomSample("fx_heart_feature_intro_burst_short", true);
			sample_fx_heart_no_connect = GetPhantomSample("fx_heart_no_connect", true);
			sample_fx_heart_to_top_box_whoosh_1 = GetPhantomSample("fx_heart_to_top_box_whoosh_1", true);
			sample_fx_heart_to_top_box_whoosh_2 = GetPhantomSample("fx_heart_to_top_box_whoosh_2", true);
			sample_fx_heart_to_top_box_whoosh_3 = GetPhantomSample("fx_heart_to_top_box_whoosh_3", true);
			sample_fx_heart_to_top_box_whoosh_4 = GetPhantomSample("fx_heart_to_top_box_whoosh_4", true);
			sample_fx_heart_trig_1 = GetPhantomSample("fx_heart_trig_1", true);
			sample_fx_heart_trig_2 = GetPhantomSample("fx_heart_trig_2", true);
			sample_fx_heart_trig_3 = GetPhantomSample("fx_heart_trig_3", true);
			sample_fx_heart_trig_4 = GetPhantomSample("fx_heart_trig_4", true);
			sample_fx_heart_trig_5 = GetPhantomSample("fx_heart_trig_5", true);
			sample_fx_heart_trigger = GetPhantomSample("fx_heart_trigger", true);
			sample_fx_hyperspin_1 = GetPhantomSample("fx_hyperspin_1", true);
			sample_fx_hyperspin_2 = GetPhantomSample("fx_hyperspin_2", true);
			sample_fx_hyperspin_3 = GetPhantomSample("fx_hyperspin_3", true);
			sample_fx_lock = GetPhantomSample("fx_lock", true);
			sample_fx_lock_15_count = GetPhantomSample("fx_lock_15_count", true);
			sample_fx_scatter_1 = GetPhantomSample("fx_scatter_1", true);
			sample_fx_scatter_2 = GetPhantomSample("fx_scatter_2", true);
			sample_fx_scatter_3 = GetPhantomSample("fx_scatter_3", true);
			sample_fx_spins_reset = GetPhantomSample("fx_spins_reset", true);
			sample_fx_start_spin = GetPhantomSample("fx_start_spin", true);
			sample_fx_tally_initiation = GetPhantomSample("fx_tally_initiation", true);
			sample_goldbar_move = GetPhantomSample("goldbar_move", true);
			sample_hopperCoins = GetPhantomSample("hopperCoins", true);
			sample_intro_music_heart_to_heart_feature_loop = GetPhantomSample("intro_music_heart_to_heart_feature_loop", true);
			sample_jackpot_grand_music = GetPhantomSample("jackpot_grand_music", true);
			sample_jackpot_major_music = GetPhantomSample("jackpot_major_music", true);
			sample_LLD_GameIntro = GetPhantomSample("LLD_GameIntro", true);
			sample_music_heart_to_heart_feature_loop = GetPhantomSample("music_heart_to_heart_feature_loop", true);
			sample_reel_stop = GetPhantomSample("reel_stop", true);
			// The win fields repeat the names held in samples_win, in the same name-sorted order
			// as the count fields.
			sample_win1 = GetPhantomSample("win1", true);
			sample_win10 = GetPhantomSample("win10", true);
			sample_win11 = GetPhantomSample("win11", true);
			sample_win12 = GetPhantomSample("win12", true);
			sample_win13 = GetPhantomSample("win13", true);
			sample_win14 = GetPhantomSample("win14", true);
			sample_win15 = GetPhantomSample("win15", true);
			sample_win16 = GetPhantomSample("win16", true);
			sample_win2 = GetPhantomSample("win2", true);
			sample_win3 = GetPhantomSample("win3", true);
			sample_win4 = GetPhantomSample("win4", true);
			sample_win5 = GetPhantomSample("win5", true);
			sample_win6 = GetPhantomSample("win6", true);
			sample_win7 = GetPhantomSample("win7", true);
			sample_win8 = GetPhantomSample("win8", true);
			sample_win9 = GetPhantomSample("win9", true);
			#endregion

			//load phantom textures
			pTexture_LockCorners = GetPhantomTextureFromJSON("LockCorners");
			// Rope edge textures are loaded from JSON by name and returned unchanged by the rope
			// getters.
			pTexture_LockSides = GetPhantomTextureFromJSON("LockSides");
			pTexture_LockTopBot = GetPhantomTextureFromJSON("LockTopBot");
            // Loaded here, but the shown heart getters fetch their own textures by name through
            // GetPhantomTextureFromJSON instead.
            pTexture_LockItHeartSymbolBackground = GetPhantomTextureFromJSON("LIHeartBkg");

			// Called only after particle_HeartLand and particle_WinAll are loaded, since each pool
			// entry is a Clone of them.
			CreatePoolOfHeartLandingParticles();
			CreatePoolOfWinAllParticles();

			// The coordinate loader is named after the game. Its midpoint 0 is the anchor that
			// most getters below use for placement.
			coordLoader_Slot = GetCoordLoader("LockItLinkDiamondsUNITY");
			// The math loader takes no name argument.
			mathLoader_Slot = GetMathLoader();
        }

        /// <summary>
        /// Converts 1 to 5 into the English word used in spin composition names. Any other value
        /// leaves the result as string.Empty, which gives a malformed name such as
        /// "Spin__AECompData".
        /// </summary>
        private string GetNumberString(int i)
        {
            string strNumber = string.Empty;
            switch (i)
            {
                case 1: strNumber = "One";
                    break;
                case 2: strNumber = "Two";
                    break;
                case 3: strNumber = "Three";
                    break;
                case 4: strNumber = "Four";
                    break;
                case 5: strNumber = "Five";
                    break;
            }
            // Each case assigns once and breaks, so exactly one word or the empty string is
            // returned.
            return strNumber;
        }

        /// <summary>
        /// Wraps one frame name in an array, builds its tile map, and returns a new
        /// AnimatingTileMap. This is the path used for every entry of animTileMap_LockItSymbols.
        /// </summary>
        private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
        {
            string[] arr = { symbolName };
            PhantomTileMap tempTileMap = GetPhantomTileMap(arr);
            // Same first six arguments as the main table entries, plus false, 0.0f, 0 and 0.
            return new AnimatingTileMap(tempTileMap, null, 0, 0, 0, 16.0f, false, 0.0f, 0, 0);
        }


		/// <summary>
		/// Builds a new frame sprite on each call. True selects the base reel frame and false
		/// selects the LI reel frame.
		/// </summary>
		public PhantomSprite CreateReelFrameSprite(bool bIsBaseOrFreeGame) {
			PhantomSprite returnSprite = new PhantomSprite();

            if(bIsBaseOrFreeGame)
            {
                // Clones the stored composition, so each returned sprite animates independently of
                // the template and of other frames.
                returnSprite.CreateFromAnimatingAEComposition(aeComp_Backgrounds_ReelFrame_AECompData.Clone());
            }
            else
            {
                returnSprite.CreateFromAnimatingAEComposition(aeComp_Backgrounds_LIReelFrame_AECompData.Clone());
            }

			// Centred on coordinate midpoint 0 and returned fully faded in at level 1.0, unlike
			// most getters here, which return at level 0.
			returnSprite.SetMidPosition(coordLoader_Slot.GetMidPoint(0));
			returnSprite.SetFadeLevel(1.0f);

			return returnSprite;
		}

		/// <summary>
		/// Wraps a pooled wild composition in a new sprite. indexToRetrieve must be 0, 1 or 2
		/// because the list holds exactly three clones.
		/// </summary>
		public PhantomSprite GetGoldIngotPayingAnimation(int indexToRetrieve){

			// Takes the pooled clone itself, not a further clone. Asking twice for the same index
			// gives two sprites over one composition.
			AnimatingAEComposition tempComp = aeComps_GoldIngotPayingAnimations[indexToRetrieve];
			// Turns on looping with -1 on the pooled composition, so the setting remains for any
			// later call with the same index.
			tempComp.SetLoopFlag(true, -1);

			PhantomSprite returnSprite = new PhantomSprite();
			returnSprite.CreateFromAnimatingAEComposition(tempComp);
			returnSprite.SetMidPosition(coordLoader_Slot.GetMidPoint(0));
			// Returned at fade level 0, like the other overlay getters.
			returnSprite.SetFadeLevel(0.0f);

			return returnSprite;
		}

		/// <summary>
		/// Builds a clone of the static gold heart composition with a banner texture in layer 1,
		/// chosen by the symbol enum value passed in.
		/// </summary>
		public AnimatingAEComposition GetGoldHeartJackpotVersion(int iSymbolEnum) {
			PhantomSprite tempSprite = new PhantomSprite ();
			
			// Minor uses "SymBannerMini", Major "SymBannerMinor", Grand "SymBannerMajor" and
			// HeartGold "SymBannerGrand". GetHeartTriggerAnimation uses the same mapping.
			switch (iSymbolEnum){
			case (int)Symbols.SymbolEnum.Minor:
				tempSprite.CreateFromPhantomTexture (GetPhantomTextureFromJSON("SymBannerMini"));
				break;
			case (int)Symbols.SymbolEnum.Major:
				tempSprite.CreateFromPhantomTexture (GetPhantomTextureFromJSON("SymBannerMinor"));
				break;
			case (int)Symbols.SymbolEnum.Grand:
				tempSprite.CreateFromPhantomTexture (GetPhantomTextureFromJSON("SymBannerMajor"));
				break;
			case (int)Symbols.SymbolEnum.HeartGold:
				tempSprite.CreateFromPhantomTexture (GetPhantomTextureFromJSON("SymBannerGrand"));
				break;
			// For any other value it only logs, leaves tempSprite empty, and still places it into
			// layer 1 below.
			default:
				PhantomLog.Debug("GetGoldHeartJackpotVersion Switch Broken");
				break;
			}

			// Position and fade are set on the inner sprite before it goes into the layer.
			tempSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			tempSprite.SetFadeLevel (1.0f);

			// Cloned so the stored static gold heart keeps its own layer 1. The result is returned
			// as a composition, not wrapped in a sprite.
			AnimatingAEComposition tempComp = aeComp_Sym_SymHeartGoldStatic_AECompData.Clone ();
			tempComp.ReplaceLayerWithPhantomSprite (1, tempSprite, false);
			return tempComp;
		}

		/// <summary>
		/// Called once from InitializeAssets. Calling it again would add six more clones to the
		/// same list.
		/// </summary>
		private void CreatePoolOfHeartLandingParticles(){
			// The count of 6 matches the list capacity given where the field is declared.
			for (int i = 0; i < 6; i++) {
				particles_HeartLand.Add(particle_HeartLand.Clone());
			}
		}

		/// <summary>
		/// Adds sixteen WinAll clones, matching the declared capacity and the length of
		/// samples_win.
		/// </summary>
		private void CreatePoolOfWinAllParticles(){
			for (int i = 0; i < 16; i++) {
				particles_WinAll.Add(particle_WinAll.Clone());
			}
		}

		/// <summary>
		/// Returns a new heart landing sprite tinted by symbol. Heart gets color_BlueHeart, and any
		/// other value, including non-heart symbols, gets color_GoldHeart.
		/// </summary>
		public PhantomSprite GetHeartLandingAnimationFromSymbolIndex(int iSymbolEnum) {
			PhantomSprite returnSprite = new PhantomSprite();
			
			// Cloned per call so tinting and playback don't affect the stored landing composition.
			AnimatingAEComposition tempComp = aeComp_Sym_HeartLand_AECompData.Clone();
			tempComp.SetAttachedLayersToAnimateSimultaneously(true);

			returnSprite.CreateFromAnimatingAEComposition (tempComp);
			returnSprite.SetFadeLevel (1.0f);
			returnSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));

			// Only an exact match with Symbols.SymbolEnum.Heart picks blue. There is no default
			// branch, so there is no log here.
			if (iSymbolEnum == (int)Symbols.SymbolEnum.Heart) {
				returnSprite.SetColor (color_BlueHeart);
			} else {
				returnSprite.SetColor (color_GoldHeart);
			}

			return returnSprite;
		}

		/// <summary>
		/// Edits the stored clipped transition composition itself: each call puts a sprite of
		/// particle_FSTrans (not a clone) into layer 14, then builds a sprite from that same
		/// composition.
		/// </summary>
		public PhantomSprite CreateHeartTransitionClipped() {
			// Repeated calls replace layer 14 again on the same stored object rather than adding
			// another layer.
			aeComp_FS_TransitionClipped_AECompData.ReplaceLayerWithPhantomSprite(14, PhantomSpriteFactory.CreateParticleSprite(particle_FSTrans, default(PhantomPoint), 1, true, true), false);
			aeComp_FS_TransitionClipped_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
            // Placed at a default PhantomPoint through the factory, not at the coordinate loader
            // midpoint.
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FS_TransitionClipped_AECompData, new PhantomPoint(), 1);
		}

        /// <summary>
        /// Wraps the stored transition composition directly, with no clone and no particle layer,
        /// at a default PhantomPoint.
        /// </summary>
        public PhantomSprite CreateHeartTransition() {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FS_Transition_AECompData, new PhantomPoint(), 1);
        }

		/// <summary>
		/// Builds the short transition into the lock feature. A clone of the LI transition gets the
		/// LITrans particle system in layer 129, and the result is centred and returned at fade
		/// level 0.
		/// </summary>
		public PhantomSprite GetTransitionIntoRespinAnimation() {
			PhantomSprite returnSprite = new PhantomSprite();
			// Holds the particle sprite that takes the composition's layer slot.
			PhantomSprite comboIndexParticle = new PhantomSprite();
			
			// Works on a clone, so the stored transition is not altered by the layer swap below.
			AnimatingAEComposition tempComp = aeComp_LI_Transition_AECompData.Clone();
			
			// Built directly from the shared particle_LITrans without cloning it, unlike the
			// banner getters, which clone particle_Banner.
			comboIndexParticle.CreateFromParticleSystem (particle_LITrans);
			comboIndexParticle.SetFadeLevel (1.0f);
			
			// Set before the layer swap so that the particle layer animates along with the rest of
			// the composition.
			tempComp.SetAttachedLayersToAnimateSimultaneously(true);
			tempComp.ReplaceLayerWithPhantomSprite (129, comboIndexParticle, false); //special index for particle
			
			// Built from the clone after layer 129 is replaced.
			returnSprite.CreateFromAnimatingAEComposition (tempComp);
			returnSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			returnSprite.SetFadeLevel (0.0f);

			return returnSprite;
		}

		/// <summary>
		/// Same steps as GetTransitionIntoRespinAnimation, but with the long transition composition
		/// and particle_LITransLong, using the same layer index 129.
		/// </summary>
		public PhantomSprite GetLongTransitionIntoRespinAnimation() {
			PhantomSprite returnSprite = new PhantomSprite();
			PhantomSprite comboIndexParticle = new PhantomSprite();
			
			// Cloned per call, so the stored long transition keeps its original layer 129.
			AnimatingAEComposition tempComp = aeComp_LI_LongTransition_AECompData.Clone();
			
			comboIndexParticle.CreateFromParticleSystem (particle_LITransLong);
			comboIndexParticle.SetFadeLevel (1.0f);
			
			tempComp.SetAttachedLayersToAnimateSimultaneously(true);
			tempComp.ReplaceLayerWithPhantomSprite (129, comboIndexParticle, false); //special index for particle
			
			returnSprite.CreateFromAnimatingAEComposition (tempComp);
			returnSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			returnSprite.SetFadeLevel (0.0f);

			return returnSprite;
		}

		/// <summary>
		/// Edits the stored start intro composition in place: the StartIntro particle sprite goes
		/// into layer 16 on every call before the sprite is built.
		/// </summary>
		public PhantomSprite GetPressToStartIntroSprite() {
			// The particle system is passed as-is, with no Clone call.
			aeComp_FS_StartIntro_AECompData.ReplaceLayerWithPhantomSprite(16, PhantomSpriteFactory.CreateParticleSprite(particle_StartIntro, default(PhantomPoint), 1, true, true), false);
			aeComp_FS_StartIntro_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

            // Anchored at (0.5, 0.5) through the factory rather than at the coordinate midpoint,
            // and returned at fade level 0.
            PhantomSprite returnSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FS_StartIntro_AECompData, new PhantomPoint(0.5f, 0.5f), 1);
			returnSprite.SetFadeLevel(0.0f);

			return returnSprite;
		}
			
		/// <summary>
		/// Edits the stored start loop composition in place, with particle sprites in layers 8 and
		/// 1, then sets it to loop and wraps it in a sprite at (0.5, 0.5).
		/// </summary>
		public PhantomSprite GetPressToStartLoopSprite() {
			aeComp_FS_StartLoop_AECompData.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateParticleSprite(particle_StartLoop, default(PhantomPoint), 1, true, true), false);
			// Layer 1 gets the StartFrameLoop particles and layer 8, above, gets the StartLoop
			// particles. Both use the particle systems without cloning.
			aeComp_FS_StartLoop_AECompData.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(particle_StartFrameLoop, default(PhantomPoint), 1, true, true), false);
			aeComp_FS_StartLoop_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// Looping with -1 is set on the stored composition, so it stays in effect for every
			// later call.
			aeComp_FS_StartLoop_AECompData.SetLoopFlag(true, -1);

            PhantomSprite returnSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_FS_StartLoop_AECompData, new PhantomPoint(0.5f, 0.5f), 1);
			returnSprite.SetFadeLevel(0.0f);

			return returnSprite;
		}

		/// <summary>
		/// Each of the three rope getters returns the texture field loaded in InitializeAssets.
		/// They are null if called before initialization.
		/// </summary>
		public PhantomTexture GetRopeHorizontalTexture(){
			return pTexture_LockTopBot;
		}

		public PhantomTexture GetRopeVerticalTexture(){
			return pTexture_LockSides;
		}

		public PhantomTexture GetRopeCornerTexture(){
			return pTexture_LockCorners;
		}

		/// <summary>
		/// Clones the rope lock so each lock placed on the reels animates on its own.
		/// </summary>
		public AnimatingAEComposition GetRopeLockAEComp(){
			AnimatingAEComposition ropeLockAEComp = ae_RopeLock.Clone();
			return ropeLockAEComp;
		}

		/// <summary>
		/// Calls GetPhantomTextureFromJSON("SymHeart") on each call instead of using a stored
		/// field.
		/// </summary>
		public PhantomTexture GetHeartSymbolTexture(){
			PhantomTexture tempTexture = GetPhantomTextureFromJSON ("SymHeart");
			return tempTexture;
		}

		/// <summary>
		/// Reuses the shared sprite_MeterIntro. A trigger count of 3, 4 or 5 picks the matching
		/// intro composition, used directly without a clone.
		/// </summary>
		public PhantomSprite GetLockItLinkMeterIntro(int iNumberOfHeartsThatTriggered){
			// For example, 4 rebuilds the sprite from aeComp_Spin_IntroFour_AECompData.
			switch (iNumberOfHeartsThatTriggered) {
			case 3:
				sprite_MeterIntro.CreateFromAnimatingAEComposition (aeComp_Spin_IntroThree_AECompData);
				break;
			case 4:
				sprite_MeterIntro.CreateFromAnimatingAEComposition (aeComp_Spin_IntroFour_AECompData);
				break;
			case 5:
				sprite_MeterIntro.CreateFromAnimatingAEComposition (aeComp_Spin_IntroFive_AECompData);
				break;
			// Any other count only logs. The sprite then keeps whatever it was last built from,
			// and it is still repositioned and returned.
			default:
				PhantomLog.Debug("GetLockItLinkMeterIntro Switch Broken");
				break;
			}
			
			// Re-centred and set back to fade 0 on every call, whichever branch ran.
			sprite_MeterIntro.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			sprite_MeterIntro.SetFadeLevel (0.0f);
			
			// Returns the field itself, the same object that GetLockItLinkMeterStatic returns.
			return sprite_MeterIntro;
		}

		/// <summary>
		/// Static counterpart of GetLockItLinkMeterIntro: counts 3 to 5 map to the static
		/// compositions, but it rebuilds the same sprite_MeterIntro instance.
		/// </summary>
		public PhantomSprite GetLockItLinkMeterStatic(int iNumberOfHeartsThatTriggered){
			switch (iNumberOfHeartsThatTriggered) {
			case 3:
				sprite_MeterIntro.CreateFromAnimatingAEComposition (aeComp_Spin_StaticThree_AECompData);
				break;
			case 4:
				sprite_MeterIntro.CreateFromAnimatingAEComposition (aeComp_Spin_StaticFour_AECompData);
				break;
			case 5:
				sprite_MeterIntro.CreateFromAnimatingAEComposition (aeComp_Spin_StaticFive_AECompData);
				break;
			default:
				PhantomLog.Debug("GetLockItLinkMeterIntro Switch Broken");
				break;
			}
			
			sprite_MeterIntro.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			sprite_MeterIntro.SetFadeLevel (0.0f);
			
			// A sprite returned earlier by either meter getter is this same object, now rebuilt.
			return sprite_MeterIntro;
		}

		/// <summary>
		/// Returns a new sprite over the stored tally start composition with no clone, centred, at
		/// fade 0.
		/// </summary>
		public PhantomSprite GetLockItLinkSmallTally(){
			PhantomSprite smallTallySprite = new PhantomSprite ();
			// Every small tally sprite shares aeComp_LI_TallyStart_AECompData, so their playback
			// state is shared.
			smallTallySprite.CreateFromAnimatingAEComposition (aeComp_LI_TallyStart_AECompData);
			smallTallySprite.SetMidPosition(coordLoader_Slot.GetMidPoint(0));
			smallTallySprite.SetFadeLevel (0);
			return smallTallySprite;
		}

		/// <summary>
		/// Builds a looping heart pulse from a clone whose first three layers become texture
		/// sprites. Red art is used for Heart and gold art for any other index.
		/// </summary>
		public PhantomSprite GetHeartPulseAnimationForLockItFeature(int iSymbolIndex){
			PhantomSprite tempSprite = new PhantomSprite ();
			PhantomSprite outsideHeartSprite = new PhantomSprite ();
			PhantomSprite heartFrameSprite = new PhantomSprite ();
			PhantomSprite fakeLandSprite = new PhantomSprite ();

			// Heart uses "SymHeart" for the outline and "HeartInsideRed" for both inner sprites.
			// The else branch uses the gold names.
			if (iSymbolIndex == (int)Symbols.SymbolEnum.Heart) {
				outsideHeartSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("SymHeart"), coordLoader_Slot.GetMidPoint (0), 1);
				heartFrameSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("HeartInsideRed"), coordLoader_Slot.GetMidPoint (0), 1);
				fakeLandSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("HeartInsideRed"), coordLoader_Slot.GetMidPoint (0), 1);
			} else {
				outsideHeartSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("SymHeartGold"), coordLoader_Slot.GetMidPoint (0), 1);
				heartFrameSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("HeartInsideGold"), coordLoader_Slot.GetMidPoint (0), 1);
				fakeLandSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("HeartInsideGold"), coordLoader_Slot.GetMidPoint (0), 1);
			}

			// Cloned per call so the layer replacements below don't change the stored pulse
			// composition.
			AnimatingAEComposition tempComp = aeComp_Sym_HeartPulse_AECompData.Clone ();
			tempComp.SetAttachedLayersToAnimateSimultaneously (true);
			tempComp.SetLoops (true);
			// Layers 0, 1 and 2 receive the outline, frame and land sprites. The last two are
			// separate sprites made from the same texture name.
			tempComp.ReplaceLayerWithPhantomSprite (0, outsideHeartSprite, false);
			tempComp.ReplaceLayerWithPhantomSprite (1, heartFrameSprite, false);
			tempComp.ReplaceLayerWithPhantomSprite (2, fakeLandSprite, false);

			tempSprite.CreateFromAnimatingAEComposition (tempComp);
			return tempSprite;
		}

		public PhantomSprite GetHeartLandAnimationForLockItFeature(){
			PhantomSprite locKLink2heartLandingSprite = new PhantomSprite ();
			AnimatingAEComposition lockLink2heartLandingComp = aeComp_Sym_HeartJoin_AECompData.Clone ();
			locKLink2heartLandingSprite.CreateFromAnimatingAEComposition (lockLink2heartLandingComp);
			locKLink2heartLandingSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			locKLink2heartLandingSprite.SetFadeLevel (0);
			return locKLink2heartLandingSprite;
		}

		/// <summary>
		/// Returns a heart flash sprite over a new clone. Heart is tinted color_RedHeart and other
		/// values color_GoldHeart, and it is centred at fade 0.
		/// </summary>
		public PhantomSprite GetHeartFlashForLockItFeature(int iSymbolIndex){
			PhantomSprite heartFlashSprite = new PhantomSprite ();
			AnimatingAEComposition heartFlashComp = aeComp_Sym_HeartFlash_AECompData.Clone ();
			// The tint is set on the sprite before CreateFromAnimatingAEComposition runs.
			if (iSymbolIndex == (int)Symbols.SymbolEnum.Heart) {
				heartFlashSprite.SetColor (color_RedHeart);
			} else {
				heartFlashSprite.SetColor (color_GoldHeart);
			}
			// Built from the clone, so the stored flash composition is untouched.
			heartFlashSprite.CreateFromAnimatingAEComposition (heartFlashComp);
			heartFlashSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			heartFlashSprite.SetFadeLevel (0);
			return heartFlashSprite;
		}

		/// <summary>
		/// Hands out a looping clone of the heart background. The stored copy's loop flag stays as
		/// loaded.
		/// </summary>
		public AnimatingAEComposition GetHeartBackgroundAEComp(){
			AnimatingAEComposition overlayComp = aeComp_Sym_HeartBkg_AECompData.Clone();
			overlayComp.SetLoopFlag(true, -1);
			return overlayComp;
		}

		/// <summary>
		/// Builds a heart trigger intro. Heart uses the red intro with fontSprite placed in layer
		/// 9. Other values use the gold intro with a banner texture in layer 2, and fontSprite is
		/// ignored.
		/// </summary>
		public PhantomSprite GetHeartTriggerAnimation(int iSymbolIndex, PhantomSprite fontSprite){
			PhantomSprite anim = new PhantomSprite ();
			PhantomSprite imageSprite = new PhantomSprite ();
			AnimatingAEComposition tempComp;
			// Both branches clone their template, so the stored intro compositions keep their
			// layers.
			if (iSymbolIndex == (int)Symbols.SymbolEnum.Heart) {
				tempComp = aeComp_Sym_RedHeartIntro_AECompData.Clone ();
				tempComp.ReplaceLayerWithPhantomSprite (9, fontSprite, false);
			} else {
				tempComp = aeComp_Sym_GoldHeartIntro_AECompData.Clone();
				// The banner name mapping is the same as in GetGoldHeartJackpotVersion: Minor to
				// Mini, Major to Minor, Grand to Major and HeartGold to Grand.
				switch(iSymbolIndex){
				case (int)Symbols.SymbolEnum.Minor:
					imageSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("SymBannerMini"), coordLoader_Slot.GetMidPoint (0), 1);
					break;
				case (int)Symbols.SymbolEnum.Major:
					imageSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("SymBannerMinor"), coordLoader_Slot.GetMidPoint (0), 1);
					break;
				case (int)Symbols.SymbolEnum.Grand:
					imageSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("SymBannerMajor"), coordLoader_Slot.GetMidPoint (0), 1);
					break;
				case (int)Symbols.SymbolEnum.HeartGold:
					imageSprite = PhantomSpriteFactory.CreateTextureSprite (GetPhantomTextureFromJSON ("SymBannerGrand"), coordLoader_Slot.GetMidPoint (0), 1);
					break;
				// An unmatched value only logs. The blank imageSprite created at the top is then
				// placed into layer 2.
				default:
					PhantomLog.Debug("GetHeartTriggerAnimation Switch Broken");
					break;
				}
				// Each texture sprite was already centred on midpoint 0 by CreateTextureSprite.
				tempComp.ReplaceLayerWithPhantomSprite (2, imageSprite, false);
			}
			// Applies to whichever clone was chosen, so the replaced layer animates with it.
			tempComp.SetAttachedLayersToAnimateSimultaneously (true);
			anim.CreateFromAnimatingAEComposition (tempComp);
			anim.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			anim.SetFadeLevel (1.0f);
			return anim;
		}

		/// <summary>
		/// Returns a looping grand banner sprite. A clone of the stored loop gets a fresh banner
		/// particle clone in layer 19, and the sprite is centred at fade 0.
		/// </summary>
		public PhantomSprite GetGrandBannerLoopSprite(){
			PhantomSprite tempSprite = new PhantomSprite ();
			PhantomSprite comboIndexParticle = new PhantomSprite ();
			// Clones particle_Banner so each banner's particles run separately from the copy
			// placed in the stored composition at initialization.
			comboIndexParticle = PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), coordLoader_Slot.GetMidPoint(0), 1, true, true);
			// Cloning keeps the stored loop's own layer 19, set in InitializeAssets, unchanged.
			AnimatingAEComposition tempComp = aeComp_Banners_GrandLoop_AECompData.Clone ();
			tempComp.SetAttachedLayersToAnimateSimultaneously (true);
			tempComp.SetLoopFlag(true, -1);
			// Replaces the layer 19 that InitializeAssets had already filled, this time with a
			// particle sprite centred on midpoint 0 instead of the default point.
			tempComp.ReplaceLayerWithPhantomSprite (19, comboIndexParticle, false);
			tempSprite.CreateFromAnimatingAEComposition (tempComp);
			tempSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			tempSprite.SetFadeLevel (0);
			return tempSprite;
		}

		/// <summary>
		/// Same steps as GetGrandBannerLoopSprite, but for the major banner loop, with layer 19
		/// replaced by a new particle clone.
		/// </summary>
		public PhantomSprite GetMajorBannerLoopSprite(){
			PhantomSprite tempSprite = new PhantomSprite ();
			PhantomSprite comboIndexParticle = new PhantomSprite ();
			comboIndexParticle = PhantomSpriteFactory.CreateParticleSprite(particle_Banner.Clone(), coordLoader_Slot.GetMidPoint(0), 1, true, true);
			// Cloned so that looping and the layer swap stay on this copy only.
			AnimatingAEComposition tempComp = aeComp_Banners_MajorLoop_AECompData.Clone ();
			tempComp.SetAttachedLayersToAnimateSimultaneously (true);
			tempComp.SetLoopFlag(true, -1);
			tempComp.ReplaceLayerWithPhantomSprite (19, comboIndexParticle, false);
			tempSprite.CreateFromAnimatingAEComposition (tempComp);
			tempSprite.SetMidPosition (coordLoader_Slot.GetMidPoint (0));
			tempSprite.SetFadeLevel (0);
			return tempSprite;
		}
	}
}

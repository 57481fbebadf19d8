/*
 * Loads and holds the assets of one slot game: symbol tile maps, symbol textures, fonts, sound
 * samples, After Effects compositions, particle systems, payline data and screen coordinates. It
 * subclasses AssetMap and overrides InitializeAssets. That method runs the base setup, gets the
 * math and coordinate loaders, builds the payline configuration, then calls the private Setup
 * methods in a fixed sequence, each filling its own group of public fields from string keys. Those
 * public fields are the shared state, and GetRect reads the coordinate loader, so both only hold
 * assets after InitializeAssets has run. Several arrays have a fixed index layout, described where
 * they are declared or filled.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	/// <summary>
	/// IL2CPP null, array-bounds and divide-by-zero checks are switched off for this whole class,
	/// so an out-of-range index or a null member access here is not turned into a managed
	/// exception; keep array sizes, fixed indexes and loop limits matched.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastAssetMap : AssetMap
	{
		/// <summary>
		/// Document key passed to GetCoordLoader in InitializeAssets; GetRect reads from the loader
		/// it returns.
		/// </summary>
		private const string DOC_COORDS = "LockItLinkEurekaReelBlast_Coords";
		/// <summary>
		/// Frame rate used only by CreateAnimatingTileMapFromTextureString; SetUpSymbols passes 30
		/// directly.
		/// </summary>
		private const float STANDARD_FRAMERATE = 16;
		private const int LLERBBUNDLE_INDEX = 0;

		/// <summary>
		/// Stays null until InitializeAssets runs, so GetRect cannot be used before then.
		/// </summary>
		public CoordLoader coordLoader_LLERB = null;
		public MathLoader mathLoader_LLERB = null;
		
		private SlotGameInfo _slotGameInfo;
		
		/// <summary>
		/// Holds a single entry, built in InitializeAssets from one text asset.
		/// </summary>
		public PaylineConfigData[] paylineConfig;
		/// <summary>
		/// 57 tile maps, index for index with the first name table in SetUpSymbols: 0 is the wild,
		/// 1 to 9 the distinct symbols, 10 and 11 the two scatters, and 12 onward repeats of the
		/// lettered symbols.
		/// </summary>
		public AnimatingTileMap[] animTileMap_BaseSymbols;
		/// <summary>
		/// Same 57-slot layout as the base maps; only slots 1 to 9 differ, holding the "DSym_"
		/// variants.
		/// </summary>
		public AnimatingTileMap[] animTileMap_DynamiteSymbols;
		//-- SOUNDS

        //BG
        public PhantomSample sample_GameIntro = null;
        public PhantomSample sample_ReelStop = null;
        /// <summary>
        /// Eighteen win samples; SetupSounds shows how each index maps to its key.
        /// </summary>
        public PhantomSample[] samples_BangUps = null;
        //FG

        public PhantomSample sample_FreeSpinTrigger = null;
        public PhantomSample sample_FreeSpinIntro = null;
        public PhantomSample sample_FreeSpinLoop = null;
        /// <summary>
        /// Five scatter-landing samples, index 0 for "fx_scatter_1" up to index 4 for
        /// "fx_scatter_5".
        /// </summary>
        public PhantomSample[] samples_BonusLand = null;
        //DM
        public PhantomSample[] samples_DynamiteLand = null;
        public PhantomSample sample_DynamiteIntro = null;

        public PhantomSample sample_DynamiteTrigger = null;
        public PhantomSample sample_DynamiteTrigge_Intro = null;
        public PhantomSample sample_DynamiteTrigge_Loop = null;
        public PhantomSample sample_Dynamite_Transform = null;

        public PhantomSample sample_Dynamite_SpinInit = null;
        public PhantomSample[] samples_Dynamite_DynamiteLand=null;
        public PhantomSample sample_Dynamite_PreBlast = null;
        /// <summary>
        /// Ten slots, each loaded from the same key.
        /// </summary>
        public PhantomSample[] samples_Dynamite_1X1Blast = null;

        //WH
        public PhantomSample sample_SmallNougatSpin = null;//Small Nougat Spin/ Rolling sound/loop
        public PhantomSample sample_MediumlNougaSpin = null;
        public PhantomSample sample_LongNougatSpin = null;
        public PhantomSample sample_miniMinoorBonus = null;
        public PhantomSample sample_smallSpinCredit = null;
        public PhantomSample sample_mediumSpinCredit = null;
        public PhantomSample sample_longSpinCredit = null;
        public PhantomSample sample_mediumJackpot = null;

        public PhantomSample sample_longJackpot = null;
        public PhantomSample sample_GrandJackpot = null;


        //AECOMPS

        //Background and animations
        public AnimatingAEComposition aeComp_BG_ReelFrame;
        public AnimatingAEComposition aeComp_FG_ReelFrame;
        public AnimatingAEComposition aeComp_DG_ReelFrame;
        public AnimatingAEComposition aeComp_BG_Base;
        public AnimatingAEComposition aeComp_BG_FG;
        public AnimatingAEComposition aeComp_BG_DG;
        public AnimatingAEComposition aeComp_ReelBG;
        public AnimatingAEComposition aeComp_FS_BannerIntro;//BG1,3 static
        public AnimatingAEComposition aeComp_FS_BannerLoop;
        public AnimatingAEComposition aeComp_Jackpot_Meter;

		public PhantomFont font_Jackpot_Meter = null;

        //particles
        public PhantomParticleSystem particle_BigWinCelebration;

        //-- FREESPINS

        public AnimatingAEComposition aeComp_Banner_FreeGamesWon;
        public AnimatingAEComposition aeComp_Banner_DynamiteSpinsRemaining;
        public AnimatingAEComposition aeComp_Banner_FreeGamesRemaining;

		public PhantomFont font_FreeSpin_RemainingBanner = null;
		public PhantomFont font_DynamiteSpin_RemainingBanner = null;
		public PhantomFont font_FS_PressToStart = null;

		//Symbols
		public PhantomTexture texture_Symbol_Wild = null;
		public PhantomTexture texture_Symbol_ScatterA = null;
		public PhantomTexture texture_Symbol_ScatterB = null;
		public PhantomTexture texture_Symbol_MAN = null;
		public PhantomTexture texture_Symbol_DONKEY = null;
		public PhantomTexture texture_Symbol_CART = null;
		public PhantomTexture texture_Symbol_CAP = null;
		public PhantomTexture texture_Symbol_BUCKET = null;
		public PhantomTexture texture_Symbol_A = null;
		public PhantomTexture texture_Symbol_K = null;
		public PhantomTexture texture_Symbol_Q = null;
		public PhantomTexture texture_Symbol_J = null;
        public AnimatingAEComposition aeComp_Banner_GameLogoBranding;

        //--SYMBOL ANIMATIONS

        public AnimatingAEComposition aeComp_SymB_EurekaAnim;//Symbol "B" animation
        public AnimatingAEComposition aeComp_SymB_EurekaAnim_Overlay;//Symbol "B" animation
        public AnimatingAEComposition aeComp_SymWild_EurekaAnim;
        public PhantomParticleSystem particle_SBNugget;//Symbol Nugget Particles
        public PhantomParticleSystem particle_SBSparkle;//Symbol Sparkle Particles
        public PhantomParticleSystem particle_WildParticle;

        //--WHEEL AEComps

        public AnimatingAEComposition aeComp_Wheel_GoldNugget_3X5;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_3X4;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_3X3;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_3X2;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_3X1;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_2X5;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_2X4;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_2X3;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_2X2;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_2X1;
        public AnimatingAEComposition aeComp_Wheel_GoldNugget_1X1;
        public AnimatingAEComposition aeComp_Miner_Transition;


        //--WHEEL PARTICLE

        public PhantomParticleSystem particle_DynamicIntro;//Dynamic intro Mine cart particle

        //--Dynamite AECOMP
        public PhantomParticleSystem particle_FSIntro;//FG RemaingGAMES particle
        /// <summary>
        /// Ten compositions indexed by shape from the widest down: 0 is 3x5, 1 is 3x4 through 4 is
        /// 3x1, then 5 is 2x5 down to 9 is 2x1.
        /// </summary>
        public AnimatingAEComposition[] aeComps_Dynamite_Intro;
        /// <summary>
        /// Same ten-slot shape order as aeComps_Dynamite_Intro; every entry is set to loop in
        /// SetupAEComps.
        /// </summary>
        public AnimatingAEComposition[] aeComps_Dynamite_Loop;
        public AnimatingAEComposition[] aeComps_Dynamite_Transition;
        /// <summary>
        /// Eleven entries: the ten shapes in the aeComps_Dynamite_Intro order plus 1x1 at index 10.
        /// </summary>
        public AnimatingAEComposition[] aeComps_Dynamite_Blast;

        /// <summary>
        /// Blast particle systems exist only for the four 3-row shapes, 3x5 down to 3x2.
        /// </summary>
        public PhantomParticleSystem particle_Blast_3x5;
        public PhantomParticleSystem particle_Blast_3x4;
        public PhantomParticleSystem particle_Blast_3x3;
        public PhantomParticleSystem particle_Blast_3x2;
        public PhantomParticleSystem particle_WickSpark;
        public AnimatingAEComposition aeComp_PaylineAnim1x1;
        /// <summary>
        /// Set to loop in SetupAEComps; the 1x1 transition beside it is not.
        /// </summary>
        public AnimatingAEComposition aeComp_Dynamite_1x1_Loop;
		public AnimatingAEComposition aeComp_Dynamite_1x1_Transition;

        // Jackpot
		public AnimatingAEComposition aeComp_Banner_GrandTally;
		public AnimatingAEComposition aeComp_Banner_MajorTally;
		public PhantomFont font_Jackpot_TallyBanner = null;
		public PhantomParticleSystem particle_JackpotTally;//Jackpot

		//Wheel
		public PhantomFont font_Wheel_GoldNugget = null;

        //-- DIAMOND WHEEL BONUS
        public AnimatingAEComposition aeComp_Wheel_Diamond_2X2;
        public AnimatingAEComposition aeComp_Wheel_Diamond_2X3;
        public AnimatingAEComposition aeComp_Wheel_Diamond_2X4;
        public AnimatingAEComposition aeComp_Wheel_Diamond_2X5;
        public AnimatingAEComposition aeComp_Wheel_Diamond_3X2;
        public AnimatingAEComposition aeComp_Wheel_Diamond_3X3;
        public AnimatingAEComposition aeComp_Wheel_Diamond_3X4;
        public AnimatingAEComposition aeComp_Wheel_Diamond_3X5;
		/// <summary>
		/// Set to loop as soon as it is loaded in SetupAEComps.
		/// </summary>
		public AnimatingAEComposition aeCompBanner_PressPlay;

        public PhantomParticleSystem particle_DynamiteLanding; //LandingParticles

        /// <summary>
        /// Forwards the bundle and stage size to AssetMap together with a true flag; the body adds
        /// nothing, and the asset fields keep their defaults until InitializeAssets runs.
        /// </summary>
        public LockItLinkEurekaReelBlastAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight )
			: base( pBundle, stageWidth, stageHeight, true )
		{

		}

		/// <summary>
		/// Fills the asset fields: base initialization first, then the loaders and payline data,
		/// then the Setup helpers. None of the helpers reads a field set by another, so their order
		/// only changes the load sequence. Being a protected override, when it runs is decided by
		/// AssetMap.
		/// </summary>
		protected override void InitializeAssets()
		{
            // Runs first so that whatever the base class prepares is in place before the Get calls
            // below.
            base.InitializeAssets();

			mathLoader_LLERB = GetMathLoader();
			coordLoader_LLERB = GetCoordLoader( DOC_COORDS );
			
			paylineConfig = new PaylineConfigData[1];
			// The payline text asset key is fixed here, so a different payline set means a
			// different key.
			paylineConfig[0] = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_50_Lines_LockItLinkEurekaReelBlast"));

			SetUpSymbols();
			SetupTextures();
			SetupFonts();
			SetupSounds();
			SetupAEComps();
			SetupParticles();
		}

		/// <summary>
		/// Builds two parallel tile-map arrays from two name tables. Counting the table rows gives
		/// 10 + 2 + 5 + six rows of 6 + 4 = 57, which is also both array sizes and the loop bound;
		/// adding or removing a name without changing all three breaks the index match, and bounds
		/// checks are off in this class.
		/// </summary>
		private void SetUpSymbols()
		{
			string[] _4x6WildSymNames = new string[] {
				"Sym_Wild","Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F","Sym_G","Sym_H","Sym_I"
				,"Sym_ScatterA","Sym_ScatterB"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D" };

			// Identical to the table above except entries 1 to 9, which use "DSym_" names; index 0
			// and indexes 10 to 56 point at the same keys.
			string[] _4x6DynamiteSymNames = new string[] {
				"Sym_Wild","DSym_A","DSym_B","DSym_C","DSym_D","DSym_E","DSym_F","DSym_G","DSym_H","DSym_I"
				,"Sym_ScatterA","Sym_ScatterB"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D","Sym_E","Sym_F"
				,"Sym_A","Sym_B","Sym_C","Sym_D" };

			animTileMap_BaseSymbols = new AnimatingTileMap[57];
			animTileMap_DynamiteSymbols = new AnimatingTileMap[57];
			for( int i = 0; i < 57; i++ )
			{
				// Each map wraps one named tile map with a null second map, 0, 0, 0 and 30; the
				// helper further down instead passes the same map twice and a last-frame index.
				animTileMap_BaseSymbols[i] = new AnimatingTileMap( GetPhantomTileMap( new string[] { _4x6WildSymNames[i] }), null, 0,0,0 , 30);
				animTileMap_DynamiteSymbols[i] = new AnimatingTileMap( GetPhantomTileMap( new string[] { _4x6DynamiteSymNames[i] }), null, 0,0,0 , 30);
			}
		}

		/// <summary>
		/// Fields are bound to keys by letter, not by their own names: MAN to "Sym_A", DONKEY to
		/// "Sym_B", CART to "Sym_C", CAP to "Sym_D", BUCKET to "Sym_E", and texture_Symbol_A, K, Q
		/// and J to "Sym_F" through "Sym_I". Wild and the two scatters match their names.
		/// </summary>
		private void SetupTextures()
		{
			texture_Symbol_Wild = GetPhantomTextureFromJSON("Sym_Wild");
			texture_Symbol_ScatterA = GetPhantomTextureFromJSON("Sym_ScatterA");
			texture_Symbol_ScatterB = GetPhantomTextureFromJSON("Sym_ScatterB");
			texture_Symbol_MAN = GetPhantomTextureFromJSON("Sym_A");
			texture_Symbol_DONKEY = GetPhantomTextureFromJSON("Sym_B");
			texture_Symbol_CART = GetPhantomTextureFromJSON("Sym_C");
			texture_Symbol_CAP = GetPhantomTextureFromJSON("Sym_D");
			texture_Symbol_BUCKET = GetPhantomTextureFromJSON("Sym_E");
			texture_Symbol_A = GetPhantomTextureFromJSON("Sym_F");
			texture_Symbol_K = GetPhantomTextureFromJSON("Sym_G");
			texture_Symbol_Q = GetPhantomTextureFromJSON("Sym_H");
			texture_Symbol_J = GetPhantomTextureFromJSON("Sym_I");
		}


		/// <summary>
		/// All six fonts come from the same "Font1" asset and differ only by the prefix string
		/// passed second, so each field is tied to its prefix.
		/// </summary>
		private void SetupFonts()
		{
			font_Jackpot_Meter = GetPhantomFont( "Font1", "JM_");// FONT USED For Jackpot METER

			font_FreeSpin_RemainingBanner = GetPhantomFont( "Font1", "FGR_" );//FreeSpin
			font_DynamiteSpin_RemainingBanner = GetPhantomFont( "Font1", "FGW_" );// FG
			font_FS_PressToStart = GetPhantomFont( "Font1", "PST_");
			font_Jackpot_TallyBanner =GetPhantomFont( "Font1", "TB_");//Tally Screen for Jackpot
			font_Wheel_GoldNugget = GetPhantomFont( "Font1", "WT_"  );//Wheel Spin Award Font
		}

		/// <summary>
		/// Loads the sound samples, every one with the flag set to true; array sizes here must
		/// agree with the fixed indexes and loop bounds, since bounds checks are off.
		/// </summary>
		private void SetupSounds()
		{
			//BG
			sample_GameIntro = GetPhantomSample( "MajorJackpotMusic", true );
            sample_ReelStop = GetPhantomSample( "fx_reel_stop", true );
			int i =0;
            // Indexes 0 and 1 take the lettered keys; the loop below fills 2 to 17 with numbered
            // keys.
            samples_BangUps = new PhantomSample[18];
			samples_BangUps[0] = GetPhantomSample( "wina", true );
			samples_BangUps[1] = GetPhantomSample( "winb", true );
			for( i = 2 ; i < 18 ; i++ )
			{
				// The key number is one less than the index: i = 2 gives "win1", i = 10 gives
				// "win9", i = 17 gives "win16".
				samples_BangUps[i] = GetPhantomSample( "win"+(i-1), true );                
            }
            //FG
            samples_BonusLand = new PhantomSample[5];
            samples_BonusLand[0] = GetPhantomSample("fx_scatter_1", true);
            samples_BonusLand[1] = GetPhantomSample("fx_scatter_2", true);
            samples_BonusLand[2] = GetPhantomSample("fx_scatter_3", true);
            samples_BonusLand[3] = GetPhantomSample("fx_scatter_4", true);
            samples_BonusLand[4] = GetPhantomSample("fx_scatter_5", true);
            //DM
            samples_DynamiteLand = new PhantomSample[5];
            samples_DynamiteLand[0] = GetPhantomSample("fx_dynamite_scatter_1", true);
            samples_DynamiteLand[1] = GetPhantomSample("fx_dynamite_scatter_2", true);
            samples_DynamiteLand[2] = GetPhantomSample("fx_dynamite_scatter_3", true);
            samples_DynamiteLand[3] = GetPhantomSample("fx_dynamite_scatter_4", true);
            samples_DynamiteLand[4] = GetPhantomSample("fx_dynamite_scatter_5", true);

            sample_FreeSpinLoop = GetPhantomSample("fx_free_games_loop_music", true);
            sample_FreeSpinIntro = GetPhantomSample("fx_free_games_intro", true);
            sample_FreeSpinTrigger = GetPhantomSample("fx_feature_trigger", true);

            sample_DynamiteIntro = GetPhantomSample("fx_mine_cart_intro", true);
            sample_DynamiteTrigger = GetPhantomSample("fx_dynamite_trigger", true);
            sample_DynamiteTrigge_Intro = GetPhantomSample("fx_TNT_feature_intro_music", true);
            sample_DynamiteTrigge_Loop = GetPhantomSample("fx_TNT_feature_loop_music", true);
            sample_Dynamite_Transform = GetPhantomSample("fx_dynamite_transform", true);

            sample_Dynamite_SpinInit = GetPhantomSample("fx_dynamite_spin_initiate", true);

            // Same five keys as samples_DynamiteLand, loaded again into a separate array.
            samples_Dynamite_DynamiteLand= new PhantomSample[5];
            samples_Dynamite_DynamiteLand[0] = GetPhantomSample("fx_dynamite_scatter_1", true);
            samples_Dynamite_DynamiteLand[1] = GetPhantomSample("fx_dynamite_scatter_2", true);
            samples_Dynamite_DynamiteLand[2] = GetPhantomSample("fx_dynamite_scatter_3", true);
            samples_Dynamite_DynamiteLand[3] = GetPhantomSample("fx_dynamite_scatter_4", true);
            samples_Dynamite_DynamiteLand[4] = GetPhantomSample("fx_dynamite_scatter_5", true);

            sample_Dynamite_PreBlast = GetPhantomSample("fx_resolution_before_explosions", true);
            samples_Dynamite_1X1Blast = new PhantomSample[10];
            // Bounded by the array's own Length, so changing the size at the allocation above is
            // enough to change how many slots are filled.
            for (int loopCount = 0; loopCount < samples_Dynamite_1X1Blast.Length; loopCount++)
            {
                // Every slot uses the same key, each through its own GetPhantomSample call.
                samples_Dynamite_1X1Blast[loopCount] = GetPhantomSample("explosion_2_0_seconds", true);
            }

            //WH
            sample_SmallNougatSpin = GetPhantomSample("fx_nugget_spin_short", true);
            sample_MediumlNougaSpin = GetPhantomSample("fx_nugget_spin_medium", true);
            sample_LongNougatSpin = GetPhantomSample("fx_nugget_spin_long", true);
            sample_miniMinoorBonus = GetPhantomSample("fx_nugget_bonus_prize", true);
            sample_smallSpinCredit = GetPhantomSample("fx_nugget_short_credit_prize", true);
            sample_mediumSpinCredit = GetPhantomSample("fx_nugget_medium_credit_prize", true);
            sample_longSpinCredit = GetPhantomSample("fx_nugget_long_credit_prize", true);
            sample_mediumJackpot = GetPhantomSample("fx_nugget_medium_jackpot_prize", true);

            sample_longJackpot = GetPhantomSample("fx_nugget_long_jackpot_prize", true);
            sample_GrandJackpot = GetPhantomSample("GrandJackpotMusic", true);
        }

        /// <summary>
        /// Loads the After Effects compositions by key and marks the looping ones. SetLoops is
        /// called directly on the returned objects, so those keys have to resolve to a composition,
        /// with null checks off in this class.
        /// </summary>
        private void SetupAEComps()
		{
            //--BACKGROUND COMPS         
            aeComp_BG_ReelFrame = GetAeComposition("Reel_FrameBG_AECompData");
            aeComp_FG_ReelFrame= GetAeComposition("Reel_FrameFG_AECompData");
            aeComp_DG_ReelFrame = GetAeComposition("Reel_FrameDynamite_AECompData");

            aeComp_BG_Base = GetAeComposition("BG_Bkg_AECompData");
            aeComp_BG_FG = GetAeComposition("FG_Bkg_AECompData");
            aeComp_BG_DG = GetAeComposition("Dynamite_Bkg_AECompData");

            aeComp_ReelBG = GetAeComposition("Reel_Set_AECompData");//BASE, DYNAMITE ReelBG

            aeComp_FS_BannerIntro = GetAeComposition("FG_BannerIntro_AECompData");
            aeComp_FS_BannerLoop = GetAeComposition("FG_BannerLoop_AECompData");
            aeComp_Miner_Transition = GetAeComposition("Miner_Transition_AECompData");


            aeComp_Jackpot_Meter = GetAeComposition("Jackpot_Meter_AECompData");//Jackpot Meter

            //--WHEEL AECOMPS
            aeComp_Wheel_GoldNugget_3X5 = GetAeComposition("Wheel_GoldNugget_3X5_AECompData");
            aeComp_Wheel_GoldNugget_3X4 = GetAeComposition("Wheel_GoldNugget_3X4_AECompData");
            aeComp_Wheel_GoldNugget_3X3 = GetAeComposition("Wheel_GoldNugget_3X3_AECompData");
            aeComp_Wheel_GoldNugget_3X2 = GetAeComposition("Wheel_GoldNugget_3X2_AECompData");
            aeComp_Wheel_GoldNugget_3X1 = GetAeComposition("Wheel_GoldNugget_3X1_AECompData");
            aeComp_Wheel_GoldNugget_2X5 = GetAeComposition("Wheel_GoldNugget_2X5_AECompData");
            aeComp_Wheel_GoldNugget_2X4 = GetAeComposition("Wheel_GoldNugget_2X4_AECompData");
            aeComp_Wheel_GoldNugget_2X3 = GetAeComposition("Wheel_GoldNugget_2X3_AECompData");
            aeComp_Wheel_GoldNugget_2X2 = GetAeComposition("Wheel_GoldNugget_2X2_AECompData");
            aeComp_Wheel_GoldNugget_2X1 = GetAeComposition("Wheel_GoldNugget_2X1_AECompData");
            aeComp_Wheel_GoldNugget_1X1 = GetAeComposition("Wheel_GoldNugget_1X1_AECompData");

            //--FREE SPIN COMPS
            aeComp_Banner_DynamiteSpinsRemaining = GetAeComposition( "Banner_DynamiteSpinsRemaining_AECompData" );
            aeComp_Banner_FreeGamesRemaining = GetAeComposition( "Banner_FreeGamesRemaining_AECompData" );
            aeComp_Banner_FreeGamesWon = GetAeComposition( "Banner_FreeGamesWon_AECompData" );
            aeComp_Banner_GameLogoBranding = GetAeComposition("Banner_EurekaBranding_AECompData");

            //Dynamite AECOMP
            aeComps_Dynamite_Intro = new AnimatingAEComposition[10];
            aeComps_Dynamite_Intro[0] = GetAeComposition("Dynamite_Intro3x5_AECompData");
            aeComps_Dynamite_Intro[1] = GetAeComposition("Dynamite_Intro3x4_AECompData");
            aeComps_Dynamite_Intro[2] = GetAeComposition("Dynamite_Intro3x3_AECompData");
            aeComps_Dynamite_Intro[3] = GetAeComposition("Dynamite_Intro3x2_AECompData");
            aeComps_Dynamite_Intro[4] = GetAeComposition("Dynamite_Intro3x1_AECompData");
            aeComps_Dynamite_Intro[5] = GetAeComposition("Dynamite_Intro2x5_AECompData");
            aeComps_Dynamite_Intro[6] = GetAeComposition("Dynamite_Intro2x4_AECompData");
            aeComps_Dynamite_Intro[7] = GetAeComposition("Dynamite_Intro2x3_AECompData");
            aeComps_Dynamite_Intro[8] = GetAeComposition("Dynamite_Intro2x2_AECompData");
            aeComps_Dynamite_Intro[9] = GetAeComposition("Dynamite_Intro2x1_AECompData");

            aeComp_PaylineAnim1x1 = GetAeComposition("Dynamite_PaylineAnim1x1_AECompData");
            // Looping is set right after loading; compositions not given SetLoops here keep
            // whatever looping state GetAeComposition leaves them with.
            aeComp_PaylineAnim1x1.SetLoops(true);

            aeComp_Dynamite_1x1_Loop = GetAeComposition("Dynamite_Loop1x1_AECompData");
            aeComp_Dynamite_1x1_Loop.SetLoops(true);
            aeComp_Dynamite_1x1_Transition = GetAeComposition("Dynamite_Transition1x1_AECompData");

            aeComps_Dynamite_Loop = new AnimatingAEComposition[10];
            aeComps_Dynamite_Loop[0] = GetAeComposition("Dynamite_Loop3x5_AECompData");
            aeComps_Dynamite_Loop[1] = GetAeComposition("Dynamite_Loop3x4_AECompData");
            aeComps_Dynamite_Loop[2] = GetAeComposition("Dynamite_Loop3x3_AECompData");
            aeComps_Dynamite_Loop[3] = GetAeComposition("Dynamite_Loop3x2_AECompData");
            aeComps_Dynamite_Loop[4] = GetAeComposition("Dynamite_Loop3x1_AECompData");
            aeComps_Dynamite_Loop[5] = GetAeComposition("Dynamite_Loop2x5_AECompData");
            aeComps_Dynamite_Loop[6] = GetAeComposition("Dynamite_Loop2x4_AECompData");
            aeComps_Dynamite_Loop[7] = GetAeComposition("Dynamite_Loop2x3_AECompData");
            aeComps_Dynamite_Loop[8] = GetAeComposition("Dynamite_Loop2x2_AECompData");
            aeComps_Dynamite_Loop[9] = GetAeComposition("Dynamite_Loop2x1_AECompData");


            aeComps_Dynamite_Transition = new AnimatingAEComposition[10];
            aeComps_Dynamite_Transition[0] = GetAeComposition("Dynamite_Transition3x4_AECompData");
            aeComps_Dynamite_Transition[1] = GetAeComposition("Dynamite_Transition3x4_AECompData");
            aeComps_Dynamite_Transition[2] = GetAeComposition("Dynamite_Transition3x3_AECompData");
            aeComps_Dynamite_Transition[3] = GetAeComposition("Dynamite_Transition3x2_AECompData");
            aeComps_Dynamite_Transition[4] = GetAeComposition("Dynamite_Transition3x1_AECompData");
            aeComps_Dynamite_Transition[5] = GetAeComposition("Dynamite_Transition2x5_AECompData");
            aeComps_Dynamite_Transition[6] = GetAeComposition("Dynamite_Transition2x4_AECompData");
            aeComps_Dynamite_Transition[7] = GetAeComposition("Dynamite_Transition2x3_AECompData");
            aeComps_Dynamite_Transition[8] = GetAeComposition("Dynamite_Transition2x2_AECompData");
            aeComps_Dynamite_Transition[9] = GetAeComposition("Dynamite_Transition2x1_AECompData");

            // Runs after all ten loop slots are filled; only this array is set to repeat, not the
            // intro, transition or blast arrays.
            for ( int l = 0 ; l < aeComps_Dynamite_Loop.Length; l++)
            {
                aeComps_Dynamite_Loop[l].SetLoops(true);
            }

            //--Jackpot
            aeComp_Banner_GrandTally = GetAeComposition("Banner_GrandTally_AECompData");
            aeComp_Banner_MajorTally = GetAeComposition("Banner_MajorTally_AECompData");

            aeComp_SymB_EurekaAnim = GetAeComposition("SymAnim_ScatterBBase_AECompData");
            aeComp_SymB_EurekaAnim_Overlay = GetAeComposition("SymAnim_ScatterBOverlay_AECompData");

            // Eleven slots rather than ten: the ten shapes in the intro order plus 1x1 at index
            // 10.
            aeComps_Dynamite_Blast = new AnimatingAEComposition[11];

            aeComps_Dynamite_Blast[0] = GetAeComposition("Dynamite_Explosion3x5_AECompData");
            aeComps_Dynamite_Blast[1] = GetAeComposition("Dynamite_Explosion3x4_AECompData");
            aeComps_Dynamite_Blast[2] = GetAeComposition("Dynamite_Explosion3x3_AECompData");
            aeComps_Dynamite_Blast[3] = GetAeComposition("Dynamite_Explosion3x2_AECompData");
            aeComps_Dynamite_Blast[4] = GetAeComposition("Dynamite_Explosion3x1_AECompData");
            aeComps_Dynamite_Blast[5] = GetAeComposition("Dynamite_Explosion2x5_AECompData");
            aeComps_Dynamite_Blast[6] = GetAeComposition("Dynamite_Explosion2x4_AECompData");
            aeComps_Dynamite_Blast[7] = GetAeComposition("Dynamite_Explosion2x3_AECompData");
            aeComps_Dynamite_Blast[8] = GetAeComposition("Dynamite_Explosion2x2_AECompData");
            aeComps_Dynamite_Blast[9] = GetAeComposition("Dynamite_Explosion2x1_AECompData");
            aeComps_Dynamite_Blast[10] = GetAeComposition("Dynamite_Explosion1x1_AECompData");

            aeComp_SymWild_EurekaAnim = GetAeComposition("SymAnim_Wild_AECompData");

            aeComp_Wheel_Diamond_2X2 = GetAeComposition("Wheel_Diamond_2X2_AECompData");
            aeComp_Wheel_Diamond_2X3 = GetAeComposition("Wheel_Diamond_2X3_AECompData");
            aeComp_Wheel_Diamond_2X4 = GetAeComposition("Wheel_Diamond_2X4_AECompData");
            aeComp_Wheel_Diamond_2X5 = GetAeComposition("Wheel_Diamond_2X5_AECompData");
            aeComp_Wheel_Diamond_3X2 = GetAeComposition("Wheel_Diamond_3X2_AECompData");
            aeComp_Wheel_Diamond_3X3 = GetAeComposition("Wheel_Diamond_3X3_AECompData");
            aeComp_Wheel_Diamond_3X4 = GetAeComposition("Wheel_Diamond_3X4_AECompData");
            aeComp_Wheel_Diamond_3X5 = GetAeComposition("Wheel_Diamond_3X5_AECompData");

            aeCompBanner_PressPlay = GetAeComposition("Banner_PressPlay_AECompData");
            aeCompBanner_PressPlay.SetLoops(true);
              
        }

		/// <summary>
		/// Binds each particle field to a system key. Field names and keys do not always match, for
		/// example particle_DynamicIntro reads "MinerExplosion" and particle_WildParticle reads
		/// "GoldenNuggetParticles".
		/// </summary>
		private void SetupParticles()
		{
            particle_DynamicIntro = GetParticleSystem("MinerExplosion");
            particle_BigWinCelebration = GetParticleSystem("BigWinCoins");
            particle_FSIntro = GetParticleSystem("FG_Banner_Particle");
            particle_JackpotTally = GetParticleSystem("MajorTallySparkles");
            particle_Blast_3x5 = GetParticleSystem("DynamiteExplosion3x5");
            particle_Blast_3x4=GetParticleSystem("DynamiteExplosion3x4");
            particle_Blast_3x3=GetParticleSystem("DynamiteExplosion3x3");
            particle_Blast_3x2=GetParticleSystem("DynamiteExplosion3x2");
            particle_WickSpark = GetParticleSystem("WickSpark");
            particle_SBNugget = GetParticleSystem("SBNuggetParticles");
            particle_SBSparkle=GetParticleSystem("SBSparkleParticles");
            particle_DynamiteLanding = GetParticleSystem("LandingParticles");
            particle_WildParticle = GetParticleSystem("GoldenNuggetParticles");
        }


		/// <summary>
		/// Looks up a tile map from one texture name and wraps it, passing the same map twice, then
		/// 0, 0 and GetNumFrames() - 1, at STANDARD_FRAMERATE. For a map with 12 frames that last
		/// index argument is 11.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapFromTextureString( string str_Name )
		{
			string[] txtName = new string[] { str_Name };
			PhantomTileMap staticTileMap = GetPhantomTileMap( txtName );
			AnimatingTileMap newTileMap = new AnimatingTileMap( staticTileMap, staticTileMap, 0, 0, (staticTileMap.GetNumFrames() - 1), STANDARD_FRAMERATE );

			return newTileMap;
		}

		/// <summary>
		/// Looks up a rectangle by ID in the coordinate document loaded from DOC_COORDS.
		/// coordLoader_LLERB is null until InitializeAssets runs, and the result for an unknown ID
		/// is up to CoordLoader.
		/// </summary>
		public PhantomRect GetRect( int ID ) { return( coordLoader_LLERB.GetRect( ID ) ); }

	}
}

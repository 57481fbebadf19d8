/*
 * Loads the slot game's assets into public fields and drives its big-win celebration. The asset
 * map's InitializeAssets override runs the base setup, then fills fields with symbol tile maps,
 * coordinate, math and payline data, textures, AE compositions, sounds, particle systems and
 * fonts, each fetched by name through base-class getters. Several fields are parallel arrays whose
 * index positions must stay in step with each other. The celebration class layers a big-win
 * composition sprite and two particle sprites onto the base celebration flow. SetBigWinAssets must
 * run before any of its handle, stop, draw or update overrides, since each of them reads the
 * sprites it sets.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkChinaStreet
{
    using System;
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;

	/// <summary>
	/// These IL2CPP options remove the generated null, array-bound and divide-by-zero checks from
	/// this class's methods.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkChinaStreetAssetMap : AssetMap
    {
        /// <summary>
        /// Passes the stage size and a fixed true flag straight to AssetMap; no asset is fetched
        /// here, all loading is done in InitializeAssets.
        /// </summary>
        public UltimateFireLinkChinaStreetAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        public AnimatingTileMap animTileMap_Wild;
        /// <summary>
        /// Passed as the last argument of every AnimatingTileMap built in InitSymbols, so changing
        /// it affects all 29 base symbol tile maps at once.
        /// </summary>
        private const float _STANDARD_FPS = 16f;

        public PhantomTexture texture_InfoText_1;
        public PhantomTexture texture_InfoText_2;

        /// <summary>
        /// Holds 18 entries filled in InitTextures in a fixed order; see there for which texture
        /// sits at which index.
        /// </summary>
        public PhantomTexture[] textures_FLSymbol_Text;

        public PhantomTexture texture_FireBall_Blur;
        public PhantomTexture texture_FL_Complete_Text;
        public PhantomTexture texture_FL_Winner_Text;

        /// <summary>
        /// Front, back and fade arrays are parallel: the same index names the same card in all
        /// three (index 0 is the "20FG" card and index 5 the "Mystery" card).
        /// </summary>
        public PhantomTexture[] texture_Pic_Cards_Front;
        public PhantomTexture[] texture_Pic_Cards_Back;
        public PhantomTexture[] texture_Pic_Cards_Fade;

        /// <summary>
        /// Both arrays hold five entries; FGCount follows the order of the first five card indexes,
        /// and Multiplier index i holds "Multiplier_" followed by i + 1.
        /// </summary>
        public PhantomTexture[] texture_Mystery_FGCount;
        public PhantomTexture[] texture_Mystery_Multiplier;

        public AnimatingAEComposition aeComp_FireLink;
        public AnimatingAEComposition aeComp_Bkg;
		public AnimatingAEComposition aeComp_FreeGame_BG;
		public AnimatingAEComposition aeComp_Bonus_Sym;
        public AnimatingAEComposition aeComp_ReelFrame;
        public AnimatingAEComposition aeComp_FreeGame_ReelFrame;
        public AnimatingAEComposition aeComp_FreeGame_Title;
        public AnimatingAEComposition aeComp_FreeGame_Meter;
        public AnimatingAEComposition aeComp_FreeGame_Meter_Anim;
        public AnimatingAEComposition aeComp_FreeGame_Press_To_Start;
        public AnimatingAEComposition aeComp_FreeGame_You_Won;
        public AnimatingAEComposition aeComp_GameLogo_Base;
        public AnimatingAEComposition aeComp_Base_ChinaStreetLogo;

        public AnimatingAEComposition aeComp_BG_ExpandedReel;

		public AnimatingAEComposition aeComp_BigWin;
		/// <summary>
		/// Filled in InitAEComps as Mega, Major, Minor, Mini at indexes 0 to 3; this is not the
		/// order of the named textures at the end of textures_FLSymbol_Text.
		/// </summary>
		public AnimatingAEComposition[] aeComps_JackpotMeter;

        public AnimatingAEComposition aeComp_FireLink_ReelLock;
        public AnimatingAEComposition aeComp_FireLink_Meter;
        public AnimatingAEComposition aeComp_FireLink_Expanededreel;
        public AnimatingAEComposition aeComp_FireLink_Press_To_Start;
        public AnimatingAEComposition aeComp_FireLink_Fireball_Intro;
        public AnimatingAEComposition aeComp_FireLink_Tally_Border;
        public AnimatingAEComposition aeComp_FireLink_SpinsRemaining;
        public AnimatingAEComposition aeComp_FireLink_Landing;

        public AnimatingAEComposition aeComp_FreeGame_Pic_Intro;
        public AnimatingAEComposition aeComp_FreeGame_Pic_BG;
        public AnimatingAEComposition aeComp_FreeGame_Pic_Reveal;
        public AnimatingAEComposition aeComp_FreeGame_Pic_MysteryCard;

        public AnimatingAEComposition aeComp_FireLink_OrnaBorders;

		public AnimatingAEComposition aeComp_FreeGame_Pic_Lanthern;
		public AnimatingAEComposition aeComp_FreeGame_Pic_Multi_Count;
		
		/// <summary>
		/// Indexes 0 to 9 use the same symbol names, in the same order, as indexes 0 to 9 of
		/// animTileMaps_BaseSymbols.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Symbols;

        /// <summary>
        /// Always sized 29 by InitSymbols, one tile map per entry of its name list.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_BaseSymbols;

		public AnimatingAEComposition aecomp_BonusLanding;
		public AnimatingAEComposition aecomp_BonusTriggered;
        

        public MathLoader mathLoader_UFLOS;
        public CoordLoader coordLoader_UFLOS;
        public PaylineConfigData paylineConfigData;

        public PhantomFont font_Tally;
        public PhantomFont font_JackpotMeter;
        public PhantomFont font_FS_Count;
        public PhantomFont font_FS_Multiplier;

        public PhantomSample sample_Set3_ReelStop_3;
        public PhantomSample sample_UFOS_BG_Fireball_Ant1;
        public PhantomSample sample_UFOS_BG_Fireball_Ant2;
        public PhantomSample sample_UFOS_BG_Fireball_Ant3;
        public PhantomSample sample_UFOS_BG_Fireball_Ant4;
        public PhantomSample sample_UFOS_BG_Fireball_Ant5;
        public PhantomSample sample_UFOS_BG_Fireball_Got4;
        public PhantomSample sample_QHR_JP_Antic_1;
        public PhantomSample sample_QHR_JP_Antic_2;
        public PhantomSample sample_QHR_JP_Antic_3;
        public PhantomSample sample_2014ModernClassic_CR_1;
        public PhantomSample sample_2014ModernClassic_CR_2;
        public PhantomSample sample_2014ModernClassic_CR_3;
        public PhantomSample sample_2014ModernClassic_CR_4;
        public PhantomSample sample_2014ModernClassic_CR_5;
        public PhantomSample sample_UFOS_Intro;
        public PhantomSample sample_HAP_Unlock;
        public PhantomSample sample_HAP_FanFare;
        public PhantomSample sample_HAP_TransOut;
        /// <summary>
        /// Fireball, bonus and bang-up arrays are filled by counting loops in InitSounds, where
        /// index i holds the sample whose name ends in i + 1.
        /// </summary>
        public PhantomSample[] samples_Fireball_Sounds;
        public PhantomSample[] samples_Bonus_Sounds;
        public PhantomSample[] samples_BaseGame_BangUps;
        public PhantomSample sample_Set3_AlarmBell;
        public PhantomSample sample_FG_TransIN;
        public PhantomSample sample_FG_WaitLoop;
        public PhantomSample sample_FG_TransOUT;
        public PhantomSample sample_FG_ReTrigger;
        public PhantomSample sample_FG_FSLoop;
        public PhantomSample sample_FG_WildStack;
        public PhantomSample sample_FG_BANGUP;
        public PhantomSample sample_FG_STINGER;
        public PhantomSample sample_BIGWIN;
        public PhantomSample[] samples_FG_MultiReaveal;

        public PhantomParticleSystem particle_FG_TransIn;
        public PhantomParticleSystem particle_Sym_Box;
        public PhantomParticleSystem particle_Sym_FG_Trig;
        public PhantomParticleSystem particle_BigWin;
        public PhantomParticleSystem particle_FG_WildStack;

        public PhantomParticleSystem[] particles_FL_ExpReel;
        public PhantomParticleSystem particle_FL_Meter;
        public PhantomParticleSystem particle_FL_MeterBlast;
        public PhantomParticleSystem particle_FL_ReelLock_Explosion;
        public PhantomParticleSystem particle_FL_SpinRemaining;

        public PhantomParticleSystem particle_Pick_Introcard;
        public PhantomParticleSystem particle_Pick_Select;
        public PhantomParticleSystem particle_Pick_award;
        public PhantomParticleSystem particle_Pick_Mystery_Award;
        public PhantomParticleSystem particle_Pick_multiplier;

        public PhantomSample sample_HAP_Fireball_Ant_Locked;
        public PhantomSample sample_HAP_ResetSpins;
        public PhantomSample sample_HAP_Loop;
        public PhantomSample sample_HAP_TransIn;
        public PhantomSample sample_HAP_WaitLoop;
        /// <summary>
        /// Landing holds the Level1 A to D tally samples, RowLock holds LockRow1 to LockRow4 at
        /// indexes 0 to 3, and TallyL2 holds Level2 A and B.
        /// </summary>
        public PhantomSample[] samples_FireLink_Landing;
        public PhantomSample[] samples_FL_RowLock;
        public PhantomSample[] samples_FL_TallyL2;
        public PhantomSample sample_FL_TallyBell;
        public PhantomSample sample_FL_Tally_Outro;
        public PhantomSample sample_FL_Tally_JPBlast;

        public PhantomSample sample_FG_CardFlipTransition;
        public PhantomSample sample_FG_Touch;

        /// <summary>
        /// The base setup runs first and the Init helpers follow; none of these helpers reads a
        /// field another helper sets, so reordering them among themselves does not change what they
        /// load.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            InitSymbols();

            // The coordinate loader is looked up by name, while the math loader is fetched with no
            // argument.
            coordLoader_UFLOS = GetCoordLoader("UFLChinaStreet");

            mathLoader_UFLOS = GetMathLoader();

            // Builds the payline configuration from the raw data of the text asset with this name.
            paylineConfigData = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_50_Lines_ChinaStreet"));

            InitTextures();
            InitAEComps();
            InitSounds();
            InitParticles();

            SetupFonts();
        }

        /// <summary>
        /// All four fonts come from the same "Fonts1" source and differ only in the name prefix
        /// passed.
        /// </summary>
        private void SetupFonts()
        {
            font_Tally = GetPhantomFont("Fonts1", "FL_WinMeter_");
            font_JackpotMeter = GetPhantomFont("Fonts1", "JPFont_");
            font_FS_Count = GetPhantomFont("Fonts1", "FG_WinMeter_");
            font_FS_Multiplier = GetPhantomFont("Fonts1", "FG_Multiplier_");
        }

        private void InitTextures()
        {
            this.texture_InfoText_1 = GetPhantomTextureFromJSON("3-AWARDS-20-FREE-GAMES");
            this.texture_InfoText_2 = GetPhantomTextureFromJSON("4-AWARDS-FIRE-LINK-FEATURE");
            this.texture_FireBall_Blur = GetPhantomTextureFromJSON("FireBall_Blur");
            this.texture_FL_Complete_Text = GetPhantomTextureFromJSON("FeatureComplete");
            this.texture_FL_Winner_Text = GetPhantomTextureFromJSON("WinnerText");

            // Indexes 0 to 7 hold fl_multiplier_8 down to fl_multiplier_1, indexes 8 to 13 hold
            // fl_multiplier_14 down to fl_multiplier_9, and indexes 14 to 17 hold Major_T,
            // Minor_T, Mini_T and MAXI_T; for example index 3 gives "fl_multiplier_5" and index 9
            // gives "fl_multiplier_13".
            textures_FLSymbol_Text = new PhantomTexture[18];
            textures_FLSymbol_Text[0] = GetPhantomTextureFromJSON("fl_multiplier_8");
            textures_FLSymbol_Text[1] = GetPhantomTextureFromJSON("fl_multiplier_7");
            textures_FLSymbol_Text[2] = GetPhantomTextureFromJSON("fl_multiplier_6");
            textures_FLSymbol_Text[3] = GetPhantomTextureFromJSON("fl_multiplier_5");
            textures_FLSymbol_Text[4] = GetPhantomTextureFromJSON("fl_multiplier_4");
            textures_FLSymbol_Text[5] = GetPhantomTextureFromJSON("fl_multiplier_3");
            textures_FLSymbol_Text[6] = GetPhantomTextureFromJSON("fl_multiplier_2");
            textures_FLSymbol_Text[7] = GetPhantomTextureFromJSON("fl_multiplier_1");
            textures_FLSymbol_Text[8] = GetPhantomTextureFromJSON("fl_multiplier_14");
            textures_FLSymbol_Text[9] = GetPhantomTextureFromJSON("fl_multiplier_13");
            textures_FLSymbol_Text[10] = GetPhantomTextureFromJSON("fl_multiplier_12");
            textures_FLSymbol_Text[11] = GetPhantomTextureFromJSON("fl_multiplier_11");
            textures_FLSymbol_Text[12] = GetPhantomTextureFromJSON("fl_multiplier_10");
            textures_FLSymbol_Text[13] = GetPhantomTextureFromJSON("fl_multiplier_9");
            textures_FLSymbol_Text[14] = GetPhantomTextureFromJSON("Major_T");
            textures_FLSymbol_Text[15] = GetPhantomTextureFromJSON("Minor_T");
            textures_FLSymbol_Text[16] = GetPhantomTextureFromJSON("Mini_T");
            textures_FLSymbol_Text[17] = GetPhantomTextureFromJSON("MAXI_T");

            // Keep these six slots in the same order as the back and fade arrays below, because
            // one index selects a card across all three.
            texture_Pic_Cards_Front = new PhantomTexture[6];
            texture_Pic_Cards_Front[0] = GetPhantomTextureFromJSON("20FGFront");
            texture_Pic_Cards_Front[1] = GetPhantomTextureFromJSON("15FGFront");
            texture_Pic_Cards_Front[2] = GetPhantomTextureFromJSON("10FGFront");
            texture_Pic_Cards_Front[3] = GetPhantomTextureFromJSON("7FGFront");
            texture_Pic_Cards_Front[4] = GetPhantomTextureFromJSON("5FGFront");
            texture_Pic_Cards_Front[5] = GetPhantomTextureFromJSON("MysteryFGFront");

            texture_Pic_Cards_Back = new PhantomTexture[6];
            texture_Pic_Cards_Back[0] = GetPhantomTextureFromJSON("20FGBack");
            texture_Pic_Cards_Back[1] = GetPhantomTextureFromJSON("15FGBack");
            texture_Pic_Cards_Back[2] = GetPhantomTextureFromJSON("10FGBack");
            texture_Pic_Cards_Back[3] = GetPhantomTextureFromJSON("7FGBack");
            texture_Pic_Cards_Back[4] = GetPhantomTextureFromJSON("5FGBack");
            texture_Pic_Cards_Back[5] = GetPhantomTextureFromJSON("MysteryFGBack");

            // Same count order as the first five card slots: index 0 is "20FG" and index 4 is
            // "5FG".
            texture_Mystery_FGCount = new PhantomTexture[5];
            texture_Mystery_FGCount[0] = GetPhantomTextureFromJSON("20FG");
            texture_Mystery_FGCount[1] = GetPhantomTextureFromJSON("15FG");
            texture_Mystery_FGCount[2] = GetPhantomTextureFromJSON("10FG");
            texture_Mystery_FGCount[3] = GetPhantomTextureFromJSON("7FG");
            texture_Mystery_FGCount[4] = GetPhantomTextureFromJSON("5FG");

            // Index i loads "Multiplier_" plus i + 1, so index 0 is "Multiplier_1" and index 4 is
            // "Multiplier_5".
            texture_Mystery_Multiplier = new PhantomTexture[5];
            texture_Mystery_Multiplier[0] = GetPhantomTextureFromJSON("Multiplier_1");
            texture_Mystery_Multiplier[1] = GetPhantomTextureFromJSON("Multiplier_2");
            texture_Mystery_Multiplier[2] = GetPhantomTextureFromJSON("Multiplier_3");
            texture_Mystery_Multiplier[3] = GetPhantomTextureFromJSON("Multiplier_4");
            texture_Mystery_Multiplier[4] = GetPhantomTextureFromJSON("Multiplier_5");

            texture_Pic_Cards_Fade = new PhantomTexture[6];
            texture_Pic_Cards_Fade[0] = GetPhantomTextureFromJSON("20FGGrey");
            texture_Pic_Cards_Fade[1] = GetPhantomTextureFromJSON("15FGGrey");
            texture_Pic_Cards_Fade[2] = GetPhantomTextureFromJSON("10FGGrey");
            texture_Pic_Cards_Fade[3] = GetPhantomTextureFromJSON("7FGGrey");
            texture_Pic_Cards_Fade[4] = GetPhantomTextureFromJSON("5FGGrey");
            texture_Pic_Cards_Fade[5] = GetPhantomTextureFromJSON("MysteryFGGrey");
        }

        private void InitSymbols()
        {
            int iTile = 0;
            // Layout of the 29 names: index 0 is Sym_Wild, 1 to 9 are Sym_A to Sym_I, 10 to 27 are
            // 18 copies of ATTACH__Maxi (as many as textures_FLSymbol_Text has entries), and 28 is
            // Sym_Bonus; the array size, this list and the loop bound must all change together.
            String[] strSymList = new String[29]
              {
                "Sym_Wild",
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "Sym_D",
                "Sym_E",
                "Sym_F",
                "Sym_G",
                "Sym_H",
                "Sym_I",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "ATTACH__Maxi",
                "Sym_Bonus"
              };
            animTileMaps_BaseSymbols = new AnimatingTileMap[29];

            // Each name is wrapped in a one-element array for GetPhantomTileMap, so every index,
            // including each of the 18 repeated ATTACH__Maxi slots, gets its own AnimatingTileMap
            // built with null, three zeros and _STANDARD_FPS.
            for (iTile = 0; iTile < 29; iTile++)
            {
                animTileMaps_BaseSymbols[iTile] = new AnimatingTileMap(GetPhantomTileMap(new String[] { strSymList[iTile] }), null, 0, 0, 0, _STANDARD_FPS);
            }
        }

        private void InitAEComps()
        {
            aeComp_Bkg = GetAeComposition("BG_Bkg_AECompData");
            aeComp_ReelFrame = GetAeComposition("BG_Reel_AECompData");
            aeComp_FreeGame_BG = GetAeComposition("FG_Bkg_AECompData");
            aeComp_FreeGame_ReelFrame = GetAeComposition("FG_Reel_AECompData");
            // The title, press-to-start and you-won fields here, and
            // aeComp_FireLink_Press_To_Start further down, are all requested with the same
            // composition name; whether they receive one shared object or separate ones depends on
            // GetAeComposition.
            aeComp_FreeGame_Title = GetAeComposition("FireLink_PressToStart_AECompData");
            aeComp_FreeGame_Meter = GetAeComposition("FG_Meter_AECompData");
            aeComp_FreeGame_Meter_Anim = GetAeComposition("FG_Meter_Ani_AECompData");
            aeComp_FreeGame_Press_To_Start = GetAeComposition("FireLink_PressToStart_AECompData");
            aeComp_FreeGame_You_Won = GetAeComposition("FireLink_PressToStart_AECompData");
            aeComp_GameLogo_Base = GetAeComposition("BG_Title_AECompData");
            aeComp_Base_ChinaStreetLogo = GetAeComposition("BG_ChinaStreetLogo_AECompData");

            aeComp_BG_ExpandedReel = GetAeComposition("BG_ExpandedReel_AECompData");

            // Ten entries whose order matches the first ten names in InitSymbols, so a base symbol
            // index from 0 to 9 selects its composition here.
            aeComps_Symbols = new AnimatingAEComposition[10];
            aeComps_Symbols[0] = GetAeComposition("Sym_Wild_AECompData");
            aeComps_Symbols[1] = GetAeComposition("Sym_A_AECompData");
            aeComps_Symbols[2] = GetAeComposition("Sym_B_AECompData");
            aeComps_Symbols[3] = GetAeComposition("Sym_C_AECompData");
            aeComps_Symbols[4] = GetAeComposition("Sym_D_AECompData");
            aeComps_Symbols[5] = GetAeComposition("Sym_E_AECompData");
            aeComps_Symbols[6] = GetAeComposition("Sym_F_AECompData");
            aeComps_Symbols[7] = GetAeComposition("Sym_G_AECompData");
            aeComps_Symbols[8] = GetAeComposition("Sym_H_AECompData");
            aeComps_Symbols[9] = GetAeComposition("Sym_I_AECompData");

            aeComp_Bonus_Sym = GetAeComposition("Sym_Bonus_AECompData");

			aecomp_BonusLanding = GetAeComposition("Sym_BonusLanding_AECompData");
			aecomp_BonusTriggered = GetAeComposition("Sym_BonusTrigger_AECompData");

            // Order here is Mega, Major, Minor, Mini; code indexing this array must use that
            // order.
            aeComps_JackpotMeter = new AnimatingAEComposition[4];
            aeComps_JackpotMeter[0] = GetAeComposition("JpMeter_Mega_AECompData");
            aeComps_JackpotMeter[1] = GetAeComposition("JpMeter_Major_AECompData");
            aeComps_JackpotMeter[2] = GetAeComposition("JpMeter_Minor_AECompData");
            aeComps_JackpotMeter[3] = GetAeComposition("JpMeter_Mini_AECompData");

            aeComp_FireLink = GetAeComposition("Sym_FireLink_AECompData");
            // Turns looping on for the fire link symbol composition, passing -1.0f as the second
            // argument.
            aeComp_FireLink.SetLoopFlag(true, -1.0f);

            aeComp_FireLink_Meter = GetAeComposition("FireLink_WinMeter_AECompData");
            aeComp_FireLink_ReelLock = GetAeComposition("FireLink_ReelLock_AECompData");
            // Layers 4 and 5 of the reel-lock composition start disabled; code that needs them
            // shown has to enable them again.
            aeComp_FireLink_ReelLock.GetLayer(4).SetDisabled(true);
            aeComp_FireLink_ReelLock.GetLayer(5).SetDisabled(true);
            // The reel-lock and big-win compositions both have their attached layers set to
            // animate at the same time.
            aeComp_FireLink_ReelLock.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_FireLink_Press_To_Start = GetAeComposition("FireLink_PressToStart_AECompData");
            aeComp_FireLink_Expanededreel = GetAeComposition("FireLink_ExpandedReel_AECompData");
            aeComp_FireLink_Fireball_Intro = GetAeComposition("FireLinkIntro_FireballTransition_AECompData");
            // The fireball intro transition also loops, with -1 as the second argument like
            // aeComp_FireLink.
            aeComp_FireLink_Fireball_Intro.SetLoopFlag(true, -1);
            aeComp_FireLink_Tally_Border = GetAeComposition("FL_Fireborder_AECompData");
            aeComp_FireLink_SpinsRemaining = GetAeComposition("FireLink_SpinsRemaining_AECompData");

            aeComp_FireLink_Landing = GetAeComposition("FireLinkReelLock_Explosion_AECompData");
			
			aeComp_BigWin = GetAeComposition("Cel_BigWin_AECompData");
            aeComp_BigWin.SetAttachedLayersToAnimateSimultaneously(true);
			
            aeComp_FreeGame_Pic_Intro = GetAeComposition("FG_PickCardIntroParticles_AECompData");
            aeComp_FreeGame_Pic_BG = GetAeComposition("FG_PickCardIntroBG_AECompData");
            aeComp_FreeGame_Pic_Reveal = GetAeComposition("FG_PickCard_AECompData");
            aeComp_FreeGame_Pic_MysteryCard = GetAeComposition("FG_MysteryCard_AECompData");

            aeComp_FireLink_OrnaBorders = GetAeComposition("BG_borderDesign_AECompData");

			aeComp_FreeGame_Pic_Lanthern = GetAeComposition("FG_Multiplier_Idle_AECompData");
			aeComp_FreeGame_Pic_Multi_Count = GetAeComposition("FG_Multiplier_Particle_AECompData");
			// Only the lantern composition is set to loop; the multiplier particle composition
			// loaded just before it keeps its default.
			aeComp_FreeGame_Pic_Lanthern.SetLoops(true);
            
        }

        private void InitParticles()
        {
            particle_Sym_Box = GetParticleSystem("Steam");
            particle_Sym_FG_Trig = GetParticleSystem("FG_Trigger");

            // Five expanded-reel particle systems: two moving ones at indexes 0 and 1, then left,
            // right and top at 2, 3 and 4.
            particles_FL_ExpReel = new PhantomParticleSystem[5];
            particles_FL_ExpReel[0] = GetParticleSystem("ER_MovingParticle01");
            particles_FL_ExpReel[1] = GetParticleSystem("ER_MovingParticle02");
            particles_FL_ExpReel[2] = GetParticleSystem("ER_LeftParticles");
            particles_FL_ExpReel[3] = GetParticleSystem("ER_RightParticles");
            particles_FL_ExpReel[4] = GetParticleSystem("ER_TopParticles");

            particle_FL_Meter = GetParticleSystem("WinMeter");
            particle_FL_MeterBlast = GetParticleSystem("HitExplosion");
            particle_FL_ReelLock_Explosion = GetParticleSystem("glassExplosion");
            particle_FL_SpinRemaining = GetParticleSystem("SpinRemaing");

            particle_Pick_Introcard = GetParticleSystem("FGIntroParticles");
            particle_Pick_Select = GetParticleSystem("slidecardEFX");
            particle_Pick_award = GetParticleSystem("FG_Intro");
            particle_Pick_Mystery_Award = GetParticleSystem("FG_Intro2");
            particle_Pick_multiplier = GetParticleSystem("MultiplierParticle");
        }

        private void InitSounds()
        {
            // iCounter is shared by the three loops below; each for statement resets it to 1, so
            // their order does not matter.
            int iCounter = 0;
            sample_UFOS_Intro = GetPhantomSample("UFCS_Intro", true);
            sample_Set3_AlarmBell = GetPhantomSample("Set3_AlarmBell", true);
            sample_Set3_ReelStop_3 = GetPhantomSample("UFCS_HAP_Locked_ReelStop_03", true);

            sample_UFOS_BG_Fireball_Got4 = GetPhantomSample("UFCS_BG_Fireball_Got4", true);
            samples_Fireball_Sounds = new PhantomSample[5];
            // Allocated here but filled only near the end of this method at indexes 0 to 2.
            this.samples_FG_MultiReaveal = new PhantomSample[3];

            // Counts 1 to 5 and stores at iCounter - 1; for iCounter = 1 the name is
            // "UFCS_BG_Fireball_Ant1", stored at index 0.
            for (iCounter = 1; iCounter <= 5; ++iCounter)
            {
                samples_Fireball_Sounds[iCounter - 1] = GetPhantomSample("UFCS_BG_Fireball_Ant" + iCounter, true);
            }

            samples_Bonus_Sounds = new PhantomSample[3];

            for (iCounter = 1; iCounter <= 3; ++iCounter)
            {
                // Three samples "QHR_JP_Antic_1" to "QHR_JP_Antic_3" at indexes 0 to 2.
                samples_Bonus_Sounds[iCounter - 1] = GetPhantomSample("QHR_JP_Antic_" + iCounter, true);
            }

            samples_BaseGame_BangUps = new PhantomSample[5];

            for (iCounter = 1; iCounter <= 5; ++iCounter)
            {
                // Five samples "ModernClassic_CR_1" to "ModernClassic_CR_5" at indexes 0 to 4.
                samples_BaseGame_BangUps[iCounter - 1] = GetPhantomSample("ModernClassic_CR_" + iCounter, true);
            }

            sample_FG_TransIN = GetPhantomSample("UFCS_FG_TransIn", true);
            sample_FG_WaitLoop = GetPhantomSample("UFCS_FG_WaitLoop", true);
            sample_FG_FSLoop = GetPhantomSample("UFCS_FG_Loop", true);
            sample_FG_TransOUT = GetPhantomSample("UFCS_FG_TransOut", true);
            sample_FG_ReTrigger = GetPhantomSample("UFCS_FG_Retrigger", true);
            sample_FG_WildStack = GetPhantomSample("UFCS_FG_Wild", true);
            sample_FG_BANGUP = GetPhantomSample("UFCS_FG_CR_Sync", true);
            sample_FG_STINGER = GetPhantomSample("UFCS_FG_CR_Stop", true);
            sample_BIGWIN = GetPhantomSample("BigWin", true);
            sample_FG_CardFlipTransition = GetPhantomSample("UFCS_FG_CardFlipTransition",true);
            sample_FG_Touch = GetPhantomSample("UFCS_FG_Touch",true);

            // Low, Med and High reveal samples at indexes 0, 1 and 2.
            this.samples_FG_MultiReaveal[0] = GetPhantomSample("UFCS_FG_MultiReveal_Low",true);
            this.samples_FG_MultiReaveal[1] = GetPhantomSample("UFCS_FG_MultiReveal_Med",true);
            this.samples_FG_MultiReaveal[2] = GetPhantomSample("UFCS_FG_MultiReveal_High",true);
            sample_HAP_Fireball_Ant_Locked = GetPhantomSample("UFCS_HAP_Fireball_Ant_Locked", true);
            sample_HAP_ResetSpins = GetPhantomSample("UFCS_HAP_ResetSpins", true);
            sample_HAP_Loop = GetPhantomSample("UFCS_HAP_Loop", true);
            sample_HAP_TransIn = GetPhantomSample("UFCS_HAP_TransIn", true);
            sample_HAP_WaitLoop = GetPhantomSample("UFCS_HAP_WaitLoop", true);
            // Level1 tally samples A to D go to indexes 0 to 3.
            samples_FireLink_Landing = new PhantomSample[4];
            samples_FireLink_Landing[0] = GetPhantomSample("UFCS_HAP_FBTally_Level1_A", true);
            samples_FireLink_Landing[1] = GetPhantomSample("UFCS_HAP_FBTally_Level1_B", true);
            samples_FireLink_Landing[2] = GetPhantomSample("UFCS_HAP_FBTally_Level1_C", true);
            samples_FireLink_Landing[3] = GetPhantomSample("UFCS_HAP_FBTally_Level1_D", true);
            // LockRow1 to LockRow4 go to indexes 0 to 3, so row n is at n - 1.
            samples_FL_RowLock = new PhantomSample[4];
            samples_FL_RowLock[0] = GetPhantomSample("UFCS_HAP_TransIn_LockRow1", true);
            samples_FL_RowLock[1] = GetPhantomSample("UFCS_HAP_TransIn_LockRow2", true);
            samples_FL_RowLock[2] = GetPhantomSample("UFCS_HAP_TransIn_LockRow3", true);
            samples_FL_RowLock[3] = GetPhantomSample("UFCS_HAP_TransIn_LockRow4", true);

            // Two Level2 tally samples, A at index 0 and B at index 1.
            samples_FL_TallyL2 = new PhantomSample[2];
            samples_FL_TallyL2[0] = GetPhantomSample("UFCS_HAP_FBTally_Level2_A", true);
            samples_FL_TallyL2[1] = GetPhantomSample("UFCS_HAP_FBTally_Level2_B", true);

            sample_FL_TallyBell = GetPhantomSample("UFCS_HAP_FBTally_CashRegister", true);
            sample_FL_Tally_Outro = GetPhantomSample("UFCS_HAP_FBTally_TransOut", true);
            sample_FL_Tally_JPBlast = GetPhantomSample("UFCS_HAP_FBTally_Prog", true);

            sample_HAP_Unlock = GetPhantomSample("UFCS_HAP_Unlock", true);
            sample_HAP_FanFare = GetPhantomSample("UFCS_HAP_FBTally_Fanfare", true);
            sample_HAP_TransOut = GetPhantomSample("UFCS_HAP_TransOut", true);
        }
    }

	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class UltimateFireLinkChinaStreetCelebration : HydraSlotCelebrations
    {
        /// <summary>
        /// Passes the cash-display flag to HydraSlotCelebrations unchanged.
        /// </summary>
        public UltimateFireLinkChinaStreetCelebration(bool bShowingCash) : base(bShowingCash)
        {
        }

        /***
     * Get racking duration
     ***/
        public float GetRackingDuration(long betAmount, long winamount)
        {
            // Delegates entirely to the base count-up duration for the same bet and win amounts.
            return GetCountupDuration(betAmount, winamount);
        }

        /// <summary>
        /// Set only by SetBigWinAssets; the handle, stop, draw and update overrides below read them
        /// without checking for null.
        /// </summary>
        private PhantomSprite _sprite_BigWin;
        private PhantomSprite[] _sprite_BigWin_Particle;
        private PhantomSprite _sprite_particleBigWinAnim;

        /// <summary>
        /// Must be called before the celebration runs; particle_BigWin needs at least two entries,
        /// since only indexes 0 and 1 are copied and later code uses both.
        /// </summary>
        public void SetBigWinAssets(AnimatingAEComposition aeBigWin, PhantomSample sampleBigWin, PhantomSprite[] particle_BigWin)
        {
            _sprite_BigWin_Particle = new PhantomSprite[2];
            PhantomPoint pt = new PhantomPoint(0.5f, 0.5f);
            // Wraps the big-win composition in a sprite created with the point (0.5, 0.5) and
            // 0.0f.
            _sprite_BigWin = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeBigWin, pt, 0.0f);
            // Stores the caller's sprite references rather than creating new sprites.
            _sprite_BigWin_Particle[0] = particle_BigWin[0];
            _sprite_BigWin_Particle[1] = particle_BigWin[1];
        }

        protected override void HandleMainAreaCelebrations()
        {
            base.HandleMainAreaCelebrations();

            float currentTime = PhantomUtil.PhantomGetTimeMS();

            // Reads the level after the base handler has run; level 1 restarts particle sprite 0,
            // level 2 restarts sprite 1, and any other level changes neither.
            switch (iCurrentCelebrationLevel)
            {
                case 1:
                    {
                        // Clearing queued actions and restoring full fade before queuing the start
                        // means a replay does not inherit a fade or actions left from a previous
                        // run.
                        _sprite_BigWin_Particle[0].ClearActionsQueue();
                        _sprite_BigWin_Particle[0].SetFadeLevel(1.0f);
                        _sprite_BigWin_Particle[0].QueueStartAnimation(currentTime);
                        break;
                    }
                case 2:
                    {
                        _sprite_BigWin_Particle[1].ClearActionsQueue();
                        _sprite_BigWin_Particle[1].SetFadeLevel(1.0f);
                        _sprite_BigWin_Particle[1].QueueStartAnimation(currentTime);
                        break;
                    }
            }
        }

        public override void StopCelebrations()
        {
            base.StopCelebrations();

            float currentTime = PhantomUtil.PhantomGetTimeMS();
            // Queues a fade on the win amount control starting at the current time, whatever the
            // celebration level.
            pSprite_WinAmountControl.QueueFade(currentTime, 1.0f, 0.0f,0);

            // Only the particle sprite matching the current level is stopped; the other one is
            // left as it is.
            switch (iCurrentCelebrationLevel)
            {
                case 1:
                    {
                        _sprite_BigWin_Particle[0].ClearActionsQueue();
                        _sprite_BigWin_Particle[0].StopAnimation();
                        break;
                    }
                case 2:
                    {
                        _sprite_BigWin_Particle[1].ClearActionsQueue();
                        _sprite_BigWin_Particle[1].StopAnimation();
                        break;
                    }
            }

        }

        public override void DrawMainAreaCelebrations()
        {
            base.DrawMainAreaCelebrations();
            // The big-win sprite and both particle sprites are drawn every frame in this order,
            // whether or not their animation was started.
            this._sprite_BigWin.Draw();
            this._sprite_BigWin_Particle[0].Draw();
            this._sprite_BigWin_Particle[1].Draw();
        }

        protected override void UpdateMainAreaParticleSystems()
        {
            base.UpdateMainAreaParticleSystems();

            // Both particle sprites are updated every frame regardless of the level, the same as
            // in the draw override.
            this._sprite_BigWin.Update();
            this._sprite_BigWin_Particle[0].Update();
            this._sprite_BigWin_Particle[1].Update();
        }
    }
}

/*
 * Loads the art, sound, particle, font and payline assets of one slot game from an asset bundle
 * into public fields that other game code reads. InitializeAssets overrides the base step: it runs
 * the base initialization, sets the coordinate and math loaders, and then calls a chain of private
 * loaders. Each loader fills its fields through base-class name lookups such as GetAeComposition,
 * GetPhantomSample and GetPhantomTextureFromJSON. Arrays are filled by fixed index, so the
 * position of each entry decides what a caller gets back. Some loaders also configure looping or
 * attach a particle sprite to a composition right after loading.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.AccessibleGameText;
using RENNOTIA.AccessibleGameText.Hydra.Velranex.XCalibur;
using RENNOTIA.Foundation.Paytable;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FireballIIAfterburn
{
	/// <summary>
	/// These IL2CPP options remove divide-by-zero, null and array-bounds checks from the generated
	/// code of this class. An index past an array's end, or a call on a missing asset, is therefore
	/// not caught by those checks.
	/// </summary>
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class FireballIIAfterburnAssetMap : AssetMap
	{
        /// <summary>
        /// Assigned from GetMathForFireBallII during InitializeAssets, which returns the base
        /// GetMathLoader result as it is.
        /// </summary>
        public MathLoader mathLoader_FireBallIIAfterBurn;
        private SlotGameInfo _slotGameInfo;
        /// <summary>
        /// Eight base-game symbol tile maps, in the order of the name list in InitializeSymbols:
        /// wild at index 0, Sym_A to Sym_F at indices 1 to 6, and bonus at index 7.
        /// </summary>
        public AnimatingTileMap[] animTileMaps_BaseGameSymbols;
        /// <summary>
        /// One tile map per entry of the GIG name list, duplicates included. An index here matches
        /// a position in that list, not a distinct symbol.
        /// </summary>
        public AnimatingTileMap[] animTilemaps_GIGSymbols;

        /// <summary>
        /// These three arrays hold five entries each. Indices 0 to 4 hold the GIG reels numbered 1
        /// to 5 in the composition names.
        /// </summary>
        public AnimatingAEComposition[] aeComps_GigReelsBgs;
        public AnimatingAEComposition[] aeComps_GigPayCharts;
        public AnimatingAEComposition[] aeComps_GigStaticReels;

        public AnimatingAEComposition aeComp_BaseGameBkg;
        public AnimatingAEComposition aeComp_BaseGameReelFrame;
        public AnimatingAEComposition aeComp_FreeGameBkg;
        public AnimatingAEComposition aeComp_FreeGameReelFrame;

        public AnimatingAEComposition aeComp_CreditWheel;
        public AnimatingAEComposition aeComp_LogoCreditWheel;
        public AnimatingAEComposition aeComp_WheelPointer;
        public AnimatingAEComposition aeComp_Wheel_CRWedge;

        public AnimatingAEComposition aeComp_GIG_StraightPayline;
        public AnimatingAEComposition aeComp_GIG_DiamondPayline;
        public AnimatingAEComposition aeComp_GIG_RackingMeter;
        public AnimatingAEComposition aeComp_GigTopReelFrame;

        public AnimatingAEComposition aeComp_JackpotWheel;
        public AnimatingAEComposition aeComp_LogoJackpotWheel;
        public AnimatingAEComposition aeComp_Wheel_JackpotWedge;

        public AnimatingAEComposition aeComp_Wheel_FGLogo;
        public AnimatingAEComposition aeComp_Wheel_FG;
        public AnimatingAEComposition aeComp_Wheel_FGWedge;

        public AnimatingAEComposition aeComp_BG_meter;

        public AnimatingAEComposition aeComp_Wheel_FGBanner;
        public AnimatingAEComposition aeComp_Wheel_FGBanner_Multiplier;

        public AnimatingAEComposition aeComp_Red7_SymbolAnimation;
        public AnimatingAEComposition aeComp_Silver7_SymbolAnimation;
        public AnimatingAEComposition aeComp_Blue7_SymbolAnimation;
        public AnimatingAEComposition aeComp_Wild_SymbolAnimation;
        public AnimatingAEComposition aeComp_Bonus_SymbolAnimation;

        public AnimatingAEComposition aeComp_TotalBonusWin;
        public AnimatingAEComposition aeComp_Banner_Main;
        public AnimatingAEComposition aeComp_FGExitBanner;
        /// <summary>
        /// Eight tally banners: indices 0 to 4 hold GIG1 to GIG5, followed by CR, JP and FG. This
        /// order differs from the order of textures_PlanetsImages.
        /// </summary>
        public AnimatingAEComposition[] aeComps_FireBall_Tally_Banners;
        public AnimatingAEComposition aeComp_RetiggerParticle;

        //**SAMPLES**start**
        public PhantomSample[] samples_ReelSpin;
        /// <summary>
        /// Four bang-up samples, set at fixed indices in InitializeSounds. Reordering those lines
        /// changes which sample an index returns.
        /// </summary>
        public PhantomSample[] samples_BangUps;
        public PhantomSample[] samples_Stinger;
        /// <summary>
        /// Both thump arrays hold five samples, named with suffixes 1 to 5 at indices 0 to 4.
        /// </summary>
        public PhantomSample[] samples_thumpbs;
        public PhantomSample[] samples_thumpas;

        public PhantomSample sample_FB_Intro;
        public PhantomSample sample_reelstop;
        public PhantomSample sample_white_7;
        public PhantomSample sample_red_7;
        public PhantomSample sample_black_7;
        public PhantomSample sample_wild;
        public PhantomSample sample_fireball;
        public PhantomSample sample_wind_up;
        public PhantomSample sample_RW_WheelSpin3;
        public PhantomSample sample_RW_WheelStop_01;
        public PhantomSample sample_wheel_beep;
        public PhantomSample sample_fireball_bonusgames_rollup_loop;
        public PhantomSample sample_fireball_bonusgames_rollup_snap;
        public PhantomSample sample_wheel_stop_fanfare;
        public PhantomSample sample_bonus_trigger;
        public PhantomSample sample_fireball_bonus_loop1;
        public PhantomSample sample_fireballmove;
        public PhantomSample sample_explosion;
        public PhantomSample sample_total_sparkle;
        public PhantomSample sample_total_sparkleTwo;
        public PhantomSample sample_totalbox1;
        public PhantomSample sample_explosin_stop;
        public PhantomSample sample_wheelspin_2;
        public PhantomSample sample_freespin_loop1;
        public PhantomSample sample_freespin_rollup;
        public PhantomSample sample_freespin_snap;
        public PhantomSample sample_retrigger;
        /// <summary>
        /// Five intro samples, each set explicitly at indices 0 to 4, because their names follow no
        /// index pattern.
        /// </summary>
        public PhantomSample[] samples_GIG_IntroSounds;
        public PhantomSample sample_GIG_ReelSpin;
        public PhantomSample sample_GIG_Stop;
        /// <summary>
        /// Three landing samples, gig_ant1 to gig_ant3, at indices 0 to 2.
        /// </summary>
        public PhantomSample[] samples_GIG_JackpotSymbolsLanding;
        public PhantomSample sample_ProgressiveWinBell;
        public PhantomSample sample_GIG_Anticipation;
        //***SAMPLES**end**

        //**PARTICLES**start**
        public PhantomParticleSystem particle_FirePayline;
        public PhantomParticleSystem particle_SparklePayline;
        public PhantomParticleSystem particle_Anticipation;
        public PhantomParticleSystem particle_FireBallLanding;

        public PhantomParticleSystem particle_CRWedge;
        public PhantomParticleSystem particle_JPWedge;
        public PhantomParticleSystem particle_FireBallExplosion;
        public PhantomParticleSystem particle_FireBallExplosionTrigger;
        public PhantomParticleSystem particle_FGWedge;
        public PhantomParticleSystem particle_Red7_SymbolParticle;
        public PhantomParticleSystem particle_Blue7_SymbolParticle;
        public PhantomParticleSystem particle_CongratsBannner;
        public PhantomParticleSystem particle_Retrigger;
        //**PARTICLES**end**

        //**TEXTURES**start**
        public PhantomTexture[] textures_PlanetsImages;
        /// <summary>
        /// Sixteen textures. Index n holds the one numbered n + 1, so index 0 is _01 and index 15
        /// is _16.
        /// </summary>
        public PhantomTexture[] textures_CRWheel_FontWedge;
        /// <summary>
        /// Eight wedge slots loaded from five distinct texture names. Indices 5 to 7 repeat the
        /// names at 1 to 3.
        /// </summary>
        public PhantomTexture[] textures_JPWheel_Wedge;
        /// <summary>
        /// Eight textures whose index order is not sorted by the number in their asset names.
        /// </summary>
        public PhantomTexture[] textures_FGWheel_FontWedge;

        public PhantomTexture texture_LaunchingFireBallTexture;
        public PhantomTexture texture_SpinsCounterBg;
        public PhantomTexture texture_CRWheel_WedgePink;
        public PhantomTexture texture_CRWheel_WedgeYellow;
        public PhantomTexture texture_Fireball;
        public PhantomTexture texture_FGWheel_WedgeLightBlue;
        public PhantomTexture texture_FGWheel_WedgeDarkBlue;
        public PhantomTexture texture_Wheel_FG_Multiplier_TwoX;
        public PhantomTexture texture_Wheel_FG_Multiplier_ThreeX;
        public PhantomTexture texture_RetriggerBg;
        public PhantomTexture texture_Retrigger;
        public PhantomTexture texture_FiveOfAKind;
        public PhantomTexture texture_WheelPointerGlow;
        //**TEXTURES**end**

        //**FONTS**start**
        public PhantomFont font_TotalBonusWin;
        public PhantomFont font_FGBanner;
        public PhantomFont font_JackpotMeterText;
        public PhantomFont font_PaychartsPaysText;
        public PhantomFont font_CongratsBannerText;
        //**FONTS**end**

        //**PAYLINES**start**
        public PaylineConfigData paylinesConfigData_BaseGame;
        public PaylineConfigData paylineConfigData_GIG;
        //**PAYLINES**end**

        private const string str_MathFileName = "Fireball_II_96";
        /// <summary>
        /// Coordinate file name passed to GetCoordLoader at the start of InitializeAssets.
        /// </summary>
        private const string str_CoordFileName = "Fireball_II_Afterburn";
        /// <summary>
        /// This constant and the next name the text assets that InitializePaylineConfigData parses
        /// into the base and GIG payline configs.
        /// </summary>
        private const string str_BaseGamePaylineConfigName = "FireballIIAfterburnBasePaylineConfig"; 
        private const string str_GIGPaylineConfigName = "FireballIIAfterBurnGIGPaylineConfig";


        /// <summary>
        /// Passes the bundle, the stage size and a true flag straight to the base. The body loads
        /// nothing itself.
        /// </summary>
        public FireballIIAfterburnAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
		{
		}

        /// <summary>
        /// The base initialization runs first, then the coordinate and math loaders are set before
        /// the private loaders. Fields of one kind are spread over several loaders: fonts, for
        /// example, are set in five of them, and particles in four. Dropping or reordering one
        /// loader can therefore leave part of a group unset.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            // Stored in the base field assetMapCoordLoader before any of the private loaders below
            // run.
            assetMapCoordLoader = GetCoordLoader(str_CoordFileName);
            mathLoader_FireBallIIAfterBurn = GetMathForFireBallII();
            IntializeReelBkgAssets();
            InitializeSymbols();
            InitializeSounds();
            InitializeParticleAssets();
            InitializeGIGassets();
            InitializeWheelAssets();
            InitializePaylineConfigData();
            InitializeSymbolAnimations();
            InitializeBanners();
            InitializeFonts();
        }

        MathLoader GetMathForFireBallII()
        {
            return GetMathLoader();
        }

        private void IntializeReelBkgAssets()
        {
            aeComp_BaseGameBkg = GetAeComposition("BG_Bkg_AECompData");
            aeComp_BaseGameReelFrame = GetAeComposition("BG_Reelframe_AECompData");
            aeComp_FreeGameBkg = GetAeComposition("FG_Bkg_AECompData");
            aeComp_FreeGameReelFrame = GetAeComposition("FG_Reelframe_AECompData");
            aeComp_BG_meter = GetAeComposition("BG_Meter_AECompData");
            // This meter font loads here, together with the reel backgrounds, rather than in
            // InitializeFonts.
            font_JackpotMeterText = GetPhantomFont("Font1", "SpinsMeGIGBan_");

            textures_PlanetsImages = new PhantomTexture[8];
            string[] strPlanet =
            {
            "PlanetJPWheel","PlanetGIG5","PlanetGIG4","PlanetGIG3","PlanetGIG2","PlanetGIG1","PlanetFGWheel","PlanetCRWheel"
            };
            // The loop is bounded by the name list, so strPlanet and the array size of 8 must stay
            // equal in length. An overrun is not caught, because bounds checks are off.
            for (int i = 0; i < strPlanet.Length;i++ )
            {
                textures_PlanetsImages[i] = GetPhantomTextureFromJSON(strPlanet[i]);
            }
            texture_LaunchingFireBallTexture = GetPhantomTextureFromJSON("Launching-fireball");
            texture_Fireball = GetPhantomTextureFromJSON("Fireball");
        }
        void InitializeSymbols()
        {
            // The loop below is hard-coded to 8. That is both the length of this list and the size
            // of the array, so all three must change together.
            string[] SymbolsString = { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_Bonus" };
            animTileMaps_BaseGameSymbols = new AnimatingTileMap[8];
            int i = 0;
            for (i = 0; i < 8; i++)
            {
                animTileMaps_BaseGameSymbols[i] = CreateAnimatingTileMapFromTextureString(SymbolsString[i]);
            }
            // Names repeat here (Sym_blank, Sym_1Seven, Sym_3Seven and others). Each occurrence
            // still gets its own tile map, so the array keeps this exact order and length.
            string[] GIGJackpotSymbols = { "Sym_3Seven", "Sym_2Seven", "Sym_1Seven", "Sym_5Bar", "Sym_JP", "Sym_blank","Sym_1Seven",
                                             "Sym_blank", "Sym_Seven","Sym_blank" ,"Sym_3Bar" ,"Sym_2Bar", "Sym_1Bar", "Sym_blank", "Sym_blank", 
                                 "Sym_DJ","Sym_3Seven", "Sym_2Seven", "Sym_1Seven", "Sym_5Bar", "Sym_JP", "Sym_blank","Sym_TJ", "Sym_3Seven",
                    "Sym_2Seven", "Sym_1Seven", "Sym_5Bar", "Sym_JP", "Sym_blank","Sym_XSeven", "Sym_1Seven", "Sym_3Bar", "Sym_2Bar",
                     "Sym_1Bar", "Sym_cherry", "Sym_blank"};
            // Sized from the list, so adding or removing a name changes the array length and
            // shifts every later index.
            animTilemaps_GIGSymbols = new AnimatingTileMap[GIGJackpotSymbols.Length];
            for (i = 0; i < GIGJackpotSymbols.Length; i++) 
            {
                animTilemaps_GIGSymbols[i] = CreateAnimatingTileMapFromTextureString(GIGJackpotSymbols[i]);
            }

        }
        private AnimatingTileMap CreateAnimatingTileMapFromTextureString(string str_Name)
        {
            // GetPhantomTileMap takes an array of names, so the single name is wrapped in one.
            string[] str = { str_Name };
            PhantomTileMap _TileMap = GetPhantomTileMap(str);
            // The same tile map is passed twice, and frames run from 0 to the last frame. For
            // example, a tile map with 12 frames animates frames 0 to 11.
            AnimatingTileMap _newBaseGameAnimatingTileMap = new AnimatingTileMap(_TileMap, _TileMap, 0, 0, _TileMap.GetNumFrames() - 1, 16f);;
            return _newBaseGameAnimatingTileMap;
        }

        void InitializeSounds()
        {
            // Some field names differ from the asset names they load. For example, sample_red_7
            // reads red7 and sample_total_sparkleTwo reads total_sparkle2, so search by asset name
            // when renaming.
            sample_FB_Intro = GetPhantomSample("FB_Intro", true);
            sample_reelstop = GetPhantomSample("reelstop", true);
            sample_white_7 = GetPhantomSample("white_7", true);
            sample_red_7 = GetPhantomSample("red7", true);
            sample_black_7 = GetPhantomSample("black7", true);
            sample_wild = GetPhantomSample("wild", true);
            sample_fireball = GetPhantomSample("fireball", true);
            sample_wind_up = GetPhantomSample("wind_up", true);
            sample_RW_WheelSpin3 = GetPhantomSample("RW_WheelSpin3", true);
            sample_RW_WheelStop_01 = GetPhantomSample("RW_WheelStop_01", true);
            sample_wheel_beep = GetPhantomSample("wheel_beep", true);
            sample_fireball_bonusgames_rollup_loop = GetPhantomSample("fireball_bonusgames_rollup_loop", true);
            sample_fireball_bonusgames_rollup_snap = GetPhantomSample("fireball_bonusgames_rollup_snap", true);
            sample_wheel_stop_fanfare = GetPhantomSample("wheel_stop_fanfare", true);
            sample_bonus_trigger = GetPhantomSample("bonus_trigger110907c", true);
            sample_fireball_bonus_loop1 = GetPhantomSample("fireball_bonus_loop1", true);
            sample_fireballmove = GetPhantomSample("fireballmove", true);
            sample_explosion = GetPhantomSample("explosion", true);
            sample_total_sparkleTwo= GetPhantomSample("total_sparkle2", true);
            sample_total_sparkle = GetPhantomSample("total_sparkle", true);
            sample_totalbox1= GetPhantomSample("totalbox1",true);
            sample_explosin_stop = GetPhantomSample("explosin_stop", true);
            sample_wheelspin_2 = GetPhantomSample("wheelspin_2", true);
            sample_freespin_loop1 = GetPhantomSample("freespin_loop1", true);
            sample_freespin_rollup = GetPhantomSample("freespin_rollup", true);
            sample_freespin_snap = GetPhantomSample("freespin_snap", true);
            sample_retrigger = GetPhantomSample("retrigger", true);

			samples_ReelSpin = new PhantomSample[9];
			for (int i = 0; i < samples_ReelSpin.Length; i++)
			{
				// The name is built from the index: i = 0 loads rs1 and i = 8 loads rs9.
				samples_ReelSpin[i] = GetPhantomSample("rs" + (i + 1), true);
			}
			samples_BangUps = new PhantomSample[4];
			// Each bang-up has a hand-assigned index. The names follow no numeric pattern, so
			// these slots cannot be filled by a loop.
			samples_BangUps[0] = GetPhantomSample("one_5sec", true);
			samples_BangUps[1] = GetPhantomSample("four_9sec_loop", true);
			samples_BangUps[2] = GetPhantomSample("eight_6sec", true);
			samples_BangUps[3] = GetPhantomSample("twentytwosecrollup", true);
			samples_Stinger = new PhantomSample[1];
			samples_Stinger[0] = GetPhantomSample("snap", true);

            samples_thumpbs = new PhantomSample[5];
            for (int i = 0; i < samples_thumpbs.Length; i++)
            {
                // Same naming as the reel spins: i = 0 loads thumpb1 and i = 4 loads thumpb5. The
                // loop below does the same for thumpa.
                samples_thumpbs[i] = GetPhantomSample("thumpb"+(i + 1), true);
            }
            samples_thumpas = new PhantomSample[5];
            for (int i = 0; i < samples_thumpas.Length; i++)
            {
                samples_thumpas[i] = GetPhantomSample("thumpa" + (i + 1), true);
            }

            //GIG Samples
            samples_GIG_IntroSounds = new PhantomSample[5];
            samples_GIG_IntroSounds[0] = GetPhantomSample("B71", true);
            samples_GIG_IntroSounds[1] = GetPhantomSample("DL1", true);
            samples_GIG_IntroSounds[2] = GetPhantomSample("DJ1", true);
            samples_GIG_IntroSounds[3] = GetPhantomSample("TJ1", true);
            samples_GIG_IntroSounds[4] = GetPhantomSample("SevenX1", true);

            sample_GIG_ReelSpin =  GetPhantomSample("gig_reelspin", true);
            sample_GIG_Stop =  GetPhantomSample("gig_stop", true);

            samples_GIG_JackpotSymbolsLanding = new PhantomSample[3];
            // The loop counts from 1 so the name suffix matches the sample number, and it stores
            // at i - 1. For example, i = 3 loads gig_ant3 into index 2.
            for (int i = 1; i <= samples_GIG_JackpotSymbolsLanding.Length; i++)
            {
                samples_GIG_JackpotSymbolsLanding[i - 1]= GetPhantomSample("gig_ant"+i,true);
            }
            sample_ProgressiveWinBell = GetPhantomSample("progressive_winbell_1", true);
            sample_GIG_Anticipation = GetPhantomSample("gigwindup2sec", true);
        }

        void InitializeParticleAssets()
        {
            // Only six particle systems load here. The wedge, symbol, congrats and retrigger
            // particles are set by the wheel, symbol-animation and banner loaders.
            particle_FirePayline = GetParticleSystem("FirePayline");
            particle_SparklePayline = GetParticleSystem("SparklePayline");
            particle_Anticipation = GetParticleSystem("AnticipationSparkles");
            // This field reads the AnticipationFire system, not a name that matches the field.
            particle_FireBallLanding = GetParticleSystem("AnticipationFire");
            particle_FireBallExplosion = GetParticleSystem("FireBallExplosion");
            particle_FireBallExplosionTrigger = GetParticleSystem("FireBallExplosionTrigger");
        }
        void InitializeGIGassets()
        {
            int iCount;
            // iCount2 sets the reel count, which gives all three GIG arrays five entries.
            int iCount2 =5;
            aeComps_GigReelsBgs = new AnimatingAEComposition[iCount2];
            aeComps_GigPayCharts = new AnimatingAEComposition[iCount2];
            aeComps_GigStaticReels = new AnimatingAEComposition[iCount2];
            aeComp_GigTopReelFrame= GetAeComposition("GIG_ReelBG_AECompData");
            // iCount runs from 1 to 5 for the names and writes to iCount - 1. For example, iCount
            // = 3 loads GIG_Reel_3_AECompData, GIG_PayChart3_AECompData and
            // GIG_Reel_3Start_AECompData into index 2. Note that the three name patterns place the
            // number differently.
            for (iCount = 1; iCount < iCount2 + 1; iCount++)
            {
                aeComps_GigReelsBgs[iCount - 1] = GetAeComposition("GIG_Reel_"+iCount+"_AECompData");
                aeComps_GigPayCharts[iCount - 1] = GetAeComposition("GIG_PayChart" + iCount + "_AECompData");
                aeComps_GigStaticReels[iCount - 1] = GetAeComposition("GIG_Reel_" + iCount + "Start_AECompData");
            }
            aeComp_GIG_StraightPayline = GetAeComposition("GIG_Payline1_AECompData");
            aeComp_GIG_DiamondPayline = GetAeComposition("GIG_Payline2_AECompData");
            aeComp_GIG_RackingMeter = GetAeComposition("GIG_Meter_AECompData");
            texture_SpinsCounterBg = GetPhantomTextureFromJSON("BonusSpinsMeter");
            font_PaychartsPaysText = GetPhantomFont("Font1", "GIGWinMeter_");
        }
        void InitializeWheelAssets()
        {

            aeComp_CreditWheel = GetAeComposition("Wheel_CR_AECompData");
            aeComp_WheelPointer = GetAeComposition("Wheel_pointer_AECompData");
            aeComp_LogoCreditWheel = GetAeComposition("Wheel_CRLogo_AECompData");
            aeComp_Wheel_CRWedge = GetAeComposition("Wheel_CRWedge_AECompData");

            aeComp_JackpotWheel = GetAeComposition("Wheel_JP_AECompData");
            aeComp_LogoJackpotWheel = GetAeComposition("Wheel_JPLogo_AECompData");
            aeComp_Wheel_JackpotWedge = GetAeComposition("Wheel_JPWedge_AECompData");

            aeComp_Wheel_FGLogo = GetAeComposition("Wheel_FGLogo_AECompData");
            aeComp_Wheel_FG = GetAeComposition("Wheel_FG_AECompData");
            aeComp_Wheel_FGWedge = GetAeComposition("Wheel_FGWedge_AECompData");

            aeComp_Wheel_FGBanner= GetAeComposition("Wheel_FGBanner_AECompData");
            aeComp_Wheel_FGBanner_Multiplier = GetAeComposition("Wheel_FGBannerMlt_AECompData");

            particle_CRWedge = GetParticleSystem("CRWedge");
            particle_JPWedge = GetParticleSystem("JPWedge");
            particle_FGWedge = GetParticleSystem("FGWedge");

            texture_CRWheel_WedgePink = GetPhantomTextureFromJSON("CRWheel_WedgePink");
            texture_CRWheel_WedgeYellow = GetPhantomTextureFromJSON("CRWheel_WedgeYellow");

            //CR wheel wedge
            textures_CRWheel_FontWedge = new PhantomTexture[16];
            // Index n holds the texture numbered n + 1.
            textures_CRWheel_FontWedge[0] = GetPhantomTextureFromJSON("CRWheel_FontWedge_01");
            textures_CRWheel_FontWedge[1] = GetPhantomTextureFromJSON("CRWheel_FontWedge_02");
            textures_CRWheel_FontWedge[2] = GetPhantomTextureFromJSON("CRWheel_FontWedge_03");
            textures_CRWheel_FontWedge[3] = GetPhantomTextureFromJSON("CRWheel_FontWedge_04");
            textures_CRWheel_FontWedge[4] = GetPhantomTextureFromJSON("CRWheel_FontWedge_05");
            textures_CRWheel_FontWedge[5] = GetPhantomTextureFromJSON("CRWheel_FontWedge_06");
            textures_CRWheel_FontWedge[6] = GetPhantomTextureFromJSON("CRWheel_FontWedge_07");
            textures_CRWheel_FontWedge[7] = GetPhantomTextureFromJSON("CRWheel_FontWedge_08");
            textures_CRWheel_FontWedge[8] = GetPhantomTextureFromJSON("CRWheel_FontWedge_09");
            textures_CRWheel_FontWedge[9] = GetPhantomTextureFromJSON("CRWheel_FontWedge_10");
            textures_CRWheel_FontWedge[10] = GetPhantomTextureFromJSON("CRWheel_FontWedge_11");
            textures_CRWheel_FontWedge[11] = GetPhantomTextureFromJSON("CRWheel_FontWedge_12");
            textures_CRWheel_FontWedge[12] = GetPhantomTextureFromJSON("CRWheel_FontWedge_13");
            textures_CRWheel_FontWedge[13] = GetPhantomTextureFromJSON("CRWheel_FontWedge_14");
            textures_CRWheel_FontWedge[14] = GetPhantomTextureFromJSON("CRWheel_FontWedge_15");
            textures_CRWheel_FontWedge[15] = GetPhantomTextureFromJSON("CRWheel_FontWedge_16");


            //JP wheel wedges
            textures_JPWheel_Wedge = new PhantomTexture[8];
            // Indices 5, 6 and 7 repeat the names at 1, 2 and 3. Each is a separate lookup, so
            // every slot is filled even though only five textures are distinct.
            textures_JPWheel_Wedge[0] = GetPhantomTextureFromJSON("JPWheel_WedgeB7");
            textures_JPWheel_Wedge[1] = GetPhantomTextureFromJSON("JPWheel_WedgeDL");
            textures_JPWheel_Wedge[2] = GetPhantomTextureFromJSON("JPWheel_WedgeDJ");
            textures_JPWheel_Wedge[3] = GetPhantomTextureFromJSON("JPWheel_WedgeB");
            textures_JPWheel_Wedge[4] = GetPhantomTextureFromJSON("JPWheel_WedgeTJ");
            textures_JPWheel_Wedge[5] = GetPhantomTextureFromJSON("JPWheel_WedgeDL");
            textures_JPWheel_Wedge[6] = GetPhantomTextureFromJSON("JPWheel_WedgeDJ");
            textures_JPWheel_Wedge[7] = GetPhantomTextureFromJSON("JPWheel_WedgeB");

            //FG wheel Wedges
            texture_FGWheel_WedgeLightBlue = GetPhantomTextureFromJSON("FGWheel_WedgeCyan");
            // The light-blue field above reads the Cyan texture, and this dark-blue field reads
            // the Blue texture.
            texture_FGWheel_WedgeDarkBlue = GetPhantomTextureFromJSON("FGWheel_WedgeBlue");
            textures_FGWheel_FontWedge= new PhantomTexture[8];
            // By the number in each name, the slot order is 50, 7, 15, 12, 25, 10, 20, 5. The
            // index, not that number, decides which slot a texture fills.
            textures_FGWheel_FontWedge[0]= GetPhantomTextureFromJSON("FGWheel_CyanFont50");
            textures_FGWheel_FontWedge[1] = GetPhantomTextureFromJSON("FGWheel_CyanFont7");
            textures_FGWheel_FontWedge[2] = GetPhantomTextureFromJSON("FGWheel_CyanFont15");
            textures_FGWheel_FontWedge[3] = GetPhantomTextureFromJSON("FGWheel_CyanFont12");
            textures_FGWheel_FontWedge[4] = GetPhantomTextureFromJSON("FGWheel_CyanFont25");
            textures_FGWheel_FontWedge[5] = GetPhantomTextureFromJSON("FGWheel_CyanFont10");
            textures_FGWheel_FontWedge[6] = GetPhantomTextureFromJSON("FGWheel_CyanFont20");
            textures_FGWheel_FontWedge[7] = GetPhantomTextureFromJSON("FGWheel_CyanFont5");

            texture_Wheel_FG_Multiplier_TwoX = GetPhantomTextureFromJSON("FGWheel_2x");
            texture_Wheel_FG_Multiplier_ThreeX = GetPhantomTextureFromJSON("FGWheel_3x");
            texture_WheelPointerGlow = GetPhantomTextureFromJSON("PointerB");

            font_FGBanner = GetPhantomFont("Font1", "FGBanner_");

        }
        void InitializeFonts()
        {
            font_TotalBonusWin = GetPhantomFont("Font1", "TotalBonusWin_");
        }
        void InitializePaylineConfigData()
        {

            // Each config is built from the raw text asset named by a class constant. The base and
            // GIG configs are separate objects.
            paylinesConfigData_BaseGame = new PaylineConfigData(GetTextAssetData(str_BaseGamePaylineConfigName));
            paylineConfigData_GIG = new PaylineConfigData(GetTextAssetData(str_GIGPaylineConfigName));
        }
        void InitializeSymbolAnimations()
        {
            // Red7, Silver7 and Blue7 map to Sym_A, Sym_B and Sym_C, which are entries 1 to 3 of
            // the base symbol list.
            aeComp_Red7_SymbolAnimation = GetAeComposition("Sym_A_AECompData");
            aeComp_Silver7_SymbolAnimation = GetAeComposition("Sym_B_AECompData");
            aeComp_Blue7_SymbolAnimation = GetAeComposition("Sym_C_AECompData");
            aeComp_Bonus_SymbolAnimation = GetAeComposition("Sym_Bonus_AECompData");
            aeComp_Wild_SymbolAnimation = GetAeComposition("Sym_Wild_AECompData");

            // These calls assume that each lookup above found its composition. Looping is set
            // right after loading, before any other code receives the compositions.
            aeComp_Red7_SymbolAnimation.SetLoopFlag(true, -1);
            aeComp_Silver7_SymbolAnimation.SetLoopFlag(true, -1);
            aeComp_Blue7_SymbolAnimation.SetLoopFlag(true, -1);
            aeComp_Bonus_SymbolAnimation.SetLoopFlag(true, -1);
            aeComp_Wild_SymbolAnimation.SetLoopFlag(true, -1);

            // Only the Red7 and Blue7 animations get particle systems and simultaneous layer
            // animation. Silver7, Bonus and Wild get neither.
            particle_Red7_SymbolParticle = GetParticleSystem("SymA_Particle");
            particle_Blue7_SymbolParticle = GetParticleSystem("SymC_Particle");
            particle_Red7_SymbolParticle.SetLoopFlag(true);
            particle_Blue7_SymbolParticle.SetLoopFlag(true);
            aeComp_Red7_SymbolAnimation.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Blue7_SymbolAnimation.SetAttachedLayersToAnimateSimultaneously(true);
        }
        void InitializeBanners()
        {
            aeComp_TotalBonusWin = GetAeComposition("GIG_TotalBonusWin_AECompData");
            aeComp_FGExitBanner = GetAeComposition("Banner_FGexit_AECompData");
            aeComp_Banner_Main = GetAeComposition("Banner_Main_AECompData");
            aeComps_FireBall_Tally_Banners = new AnimatingAEComposition[8];
            aeComps_FireBall_Tally_Banners[0] = GetAeComposition("Banner_Meter_GIG1_AECompData");
            aeComps_FireBall_Tally_Banners[1] = GetAeComposition("Banner_Meter_GIG2_AECompData");
            aeComps_FireBall_Tally_Banners[2] = GetAeComposition("Banner_Meter_GIG3_AECompData");
            aeComps_FireBall_Tally_Banners[3] = GetAeComposition("Banner_Meter_GIG4_AECompData");
            aeComps_FireBall_Tally_Banners[4] = GetAeComposition("Banner_Meter_GIG5_AECompData");
            aeComps_FireBall_Tally_Banners[5] = GetAeComposition("Banner_Meter_CR_AECompData");
            aeComps_FireBall_Tally_Banners[6] = GetAeComposition("Banner_Meter_JP_AECompData");
            aeComps_FireBall_Tally_Banners[7] = GetAeComposition("Banner_Meter_FG_AECompData");
            font_CongratsBannerText = GetPhantomFont("Font1", "CongraMain_");
            particle_CongratsBannner = GetParticleSystem("CongratsBanner");

            // The retrigger particle must load first. It is wrapped in a sprite that replaces
            // layer 0 of the retrigger composition, which then animates its attached layers
            // together.
            particle_Retrigger = GetParticleSystem("RetriggerParticle");
            PhantomSprite pSprite = PhantomSpriteFactory.CreateParticleSprite(particle_Retrigger, new PhantomPoint(), 1, true, true);
            aeComp_RetiggerParticle = GetAeComposition("BG_Retrigger_AECompData");
            aeComp_RetiggerParticle.ReplaceLayerWithPhantomSprite(0, pSprite, false);
            aeComp_RetiggerParticle.SetAttachedLayersToAnimateSimultaneously(true);
            // texture_RetriggerBg reads Retrigger2 and texture_Retrigger reads Retrigger1, so the
            // numbers in the names do not follow the field order.
            texture_RetriggerBg = GetPhantomTextureFromJSON("Retrigger2");
            texture_Retrigger = GetPhantomTextureFromJSON("Retrigger1");
            texture_FiveOfAKind = GetPhantomTextureFromJSON("FiveOfAKind");
        }
    }
}

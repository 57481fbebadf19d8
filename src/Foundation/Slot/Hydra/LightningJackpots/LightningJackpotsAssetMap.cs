/*
 * Loads the game's math loader, coordinates, paylines, fonts, AE compositions, tile maps, particle
 * systems, sound samples and glow colours from the bundle in InitializeAssets, then offers Create
 * methods that turn those loaded fields into sprites. Most asset names are built by joining a
 * prefix, an entry of one of the private name tables and a suffix. Because of that, an entry's
 * position in a table decides which array index its asset lands at. Particle templates are cloned
 * into 5-by-3 grids so that each grid cell has its own instance. The Create methods read fields
 * filled by InitializeAssets plus positions from Coords, so they must be called after
 * InitializeAssets has run.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
using System.Linq;
using System;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class LightningJackpotsAssetMap : AssetMap
	{
//---Unique Variables--------------------------

		//Visibles
		public MathLoader mathLoader_Game;

		public AnimatingAEComposition aeComp_Background_AECompData;
		public AnimatingAEComposition aeComp_Background_LightningRods_AECompData;
		/// <summary>
		/// One help composition per entry of strings_GiGs, 15 in all, filled in InitializeAssets in
		/// table order.
		/// </summary>
		public AnimatingAEComposition[] aeComps_GiG_Help_Pages;
		public AnimatingAEComposition aeComp_GiG_HelpPage_AECompData;
		public AnimatingAEComposition aeComp_GiG_ReelFrame_AECompData;
		public AnimatingAEComposition aeComp_GiG_WinBox_AECompData;
        public AnimatingAEComposition aeComp_ReelFrame_AECompData;
        public AnimatingAEComposition aeComp_Symbol_SymWILD_AECompData;
        /// <summary>
        /// One composition per entry of strings_AnimatingSymbols, in the same order, each set to
        /// loop when loaded.
        /// </summary>
        public AnimatingAEComposition[] aeComps_Symbol_Animations;
		public AnimatingAEComposition aeComp_Transition_AECompData;
		public AnimatingAEComposition aeComp_WildTransfer_AECompData;
        public AnimatingAEComposition aeComp_SymWild_Intro_AECompData;
        public AnimatingAEComposition aeComp_SymWild_Loop_AECompData;
        public AnimatingAEComposition aeComp_SymWild_TextLoop_AECompData;
        public AnimatingAEComposition aeComp_SymWild_TextIntro_AECompData;
        public AnimatingAEComposition aeComp_GiG_ReelFrameGlow_AECompData;

		public AnimatingTileMap animTileMap_Blank;
		/// <summary>
		/// 25 tile maps indexed like strings_StaticSymbols: indices 0–9 hold the regular symbols
		/// and 10–24 hold the _Gig entries.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_StaticSymbols;
		/// <summary>
		/// Jagged array: the first index is a letter position in strings_GiGs, and the second runs
		/// up to that letter's entry in LightningJackpotsSlotEnums.INTS_GIG_SYMBOL_COUNTS.
		/// </summary>
		public AnimatingTileMap[][] animTileMaps_GigSymbols;

		public MechanicalReelLoader mechanicalReelLoader_Game = new MechanicalReelLoader(3, 22);

        /// <summary>
        /// 16 payline configs loaded in InitializeAssets; which index gets which layout is set
        /// there.
        /// </summary>
        public PaylineConfigData[] paylines;

        public PhantomFont font_ReelFrame;
		public PhantomFont font_WinBox;

		/// <summary>
		/// Each of these is a 5-by-3 grid of clones of the matching single template declared below.
		/// </summary>
		public PhantomParticleSystem[][] particles_WildChange;
		public PhantomParticleSystem[][] particles_Payline;
		public PhantomParticleSystem[][] particles_WebLightning;

		public PhantomParticleSystem particle_GIGDiamondPayline;
		public PhantomParticleSystem particle_GIGPayline;
		public PhantomParticleSystem particle_Payline;
		public PhantomParticleSystem particle_ReelLightning;
		public PhantomParticleSystem particle_WebLightning;
		public PhantomParticleSystem particle_WildChange;

		public PhantomSample sample_progressive_winbell_5;

		/// <summary>
		/// The array lengths set here decide how many numbered samples InitializeAssets loads; for
		/// example, length 15 for samples_GigBonusTrigs means hit1 to hit15.
		/// </summary>
		public PhantomSample[] samples_Bangups = new PhantomSample[5];
		public PhantomSample[] samples_Stingers = new PhantomSample[5];
		public PhantomSample[] samples_ReelSpin = new PhantomSample[6];
		public PhantomSample[] samples_GigBonusTrigs = new PhantomSample[15];
		public PhantomSample[] samples_GIG_Anticipations = new PhantomSample[3];
		public PhantomSample sample_ant3;
		public PhantomSample sample_ant5;
		public PhantomSample sample_bell_without_lightning;
		public PhantomSample sample_gig_background;
		public PhantomSample sample_gig_roll_up;
		public PhantomSample sample_gig_zaps_rotates;
		public PhantomSample sample_gigRSpin;
		public PhantomSample sample_gigrstop;
		public PhantomSample sample_gigwindup2sec;
		public PhantomSample sample_jar;
		public PhantomSample sample_key;
		public PhantomSample sample_kite;
		public PhantomSample sample_lbug;
		public PhantomSample sample_lightbulb;
		public PhantomSample sample_LJ_GameIntro;
		public PhantomSample sample_logo_blimp;
		public PhantomSample sample_move_sound;
		public PhantomSample sample_power_up_gig;
		public PhantomSample sample_reelstop;
		public PhantomSample sample_shut_down_sound_2;
		public PhantomSample sample_start;
		public PhantomSample sample_sw;
		public PhantomSample sample_tower;
		public PhantomSample sample_trans_out;
		public PhantomSample sample_win2;
		public PhantomSample sample_wind_up;
		public PhantomSample sample_zap_1;

		/// <summary>
		/// 15 letters used three ways: as the varying part of help-page names, as both the first
		/// and the last letter of GiG symbol tile names, and, through its length, as the size of
		/// animTileMaps_GigSymbols.
		/// </summary>
		private readonly string[] strings_GiGs = new string[]
		{
			"A",
			"B",
			"C",
			"D",
			"E",
			"F",
			"G",
			"H",
			"I",
			"J",
			"K",
			"L",
			"M",
			"N",
			"O",
		};

		private readonly string[] strings_StaticSymbols = new string[]
		{
			"Wild",
			"A",
			"B",
			"C",
			"D",
			"E",
			"F",
			"I",
			"G",
			"H",
			"_GigA",
			"_GigB",
			"_GigC",
			"_GigD",
			"_GigE",
			"_GigF",
			"_GigG",
			"_GigH",
			"_GigI",
			"_GigJ",
			"_GigK",
			"_GigL",
			"_GigM",
			"_GigN",
			"_GigO",
		};

		/// <summary>
		/// Same first ten entries, in the same order, as strings_StaticSymbols, so an index below
		/// 10 names the same symbol in both aeComps_Symbol_Animations and
		/// animTileMaps_StaticSymbols.
		/// </summary>
		private readonly string[] strings_AnimatingSymbols = new string[]
		{
			"Wild",
			"A",
			"B",
			"C",
			"D",
			"E",
			"F",
			"I",
			"G",
			"H",
		};

		private const string string_GiGHelpPrefix = "Help_Gig";
		private const string string_GiGHelpSuffix = "_AECompData";
		private const string string_StaticSymbolPrefix = "Sym";
		private const string string_StaticSymbolSuffix = "";
		private const string string_AnimatedSymbolPrefix = "Symbol_Sym";
		private const string string_AnimatedSymbolSuffix = "_AECompData";
		/// <summary>
		/// The prefix is passed together with a GiG letter, while the suffix constant is passed as
		/// the middle argument. The suffix therefore lands between two letters, e.g. GigA_SymB.
		/// </summary>
		private const string string_GiGSymbolPrefix = "Gig";
		private const string string_GiGSymbolSuffix = "_Sym";

		/// <summary>
		/// readonly only fixes which array this is; InitializeAssets still writes its three slots.
		/// </summary>
		public readonly PhantomColor[] colors_ReelFrameGlow = new PhantomColor[3];

//---Uique Methods------------------------------

	//Constructors
		public LightningJackpotsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {
		}

        /// <summary>
        /// Runs the base initialisation first, then looks up every asset by name. Order matters
        /// where one value feeds a later step: the name tables size the arrays, and each particle
        /// template is loaded before it is cloned into its grid.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

        //Initialize Constants (Visibles)
            mathLoader_Game = GetMathLoader();

            assetMapCoordLoader = GetCoordLoader("LightningJackpotsUNITY");

            // Index 0 gets the 5x3 40-line config, indices 2, 7 and 12 get the diamond config, and
            // every other index gets the three-reel config. The 16 slots cover reel set 0 plus the
            // sets 1–15 that the frame generator derives from symbols 10–24.
            paylines = new PaylineConfigData[16];
            paylines[0] = new PaylineConfigData(GetTextAssetData("LightningLines_Velranex_5x3_40_Lines_PaylineConfig"));
            paylines[1] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[2] = new PaylineConfigData(GetTextAssetData("LightningJackpotsDiamondPayline"));
            paylines[3] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[4] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[5] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[6] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[7] = new PaylineConfigData(GetTextAssetData("LightningJackpotsDiamondPayline"));
            paylines[8] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[9] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[10] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[11] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[12] = new PaylineConfigData(GetTextAssetData("LightningJackpotsDiamondPayline"));
            paylines[13] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[14] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));
            paylines[15] = new PaylineConfigData(GetTextAssetData("LightningJackpotsThreeReelPayline"));

            font_ReelFrame = GetPhantomFont("Font1", "ReelFrame_");
            font_WinBox = GetPhantomFont("Font1", "WinBox_");

			aeComp_Background_AECompData = GetAeComposition("Background_AECompData");
			aeComp_Background_LightningRods_AECompData = GetAeComposition("Background_LightningRods_AECompData");
			aeComp_GiG_HelpPage_AECompData = GetAeComposition("GiG_HelpPage_AECompData");
			aeComp_GiG_ReelFrame_AECompData = GetAeComposition("GiG_ReelFrame_AECompData");
			aeComp_GiG_WinBox_AECompData = GetAeComposition("GiG_WinBox_AECompData");
			aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
			aeComp_GiG_ReelFrameGlow_AECompData = GetAeComposition("GiG_ReelFrameGlow_AECompData");


            // The help-page count is written as 15, the length of strings_GiGs, and the
            // static-symbol count as 25, the length of strings_StaticSymbols; the loops below
            // index through those tables.
            aeComps_GiG_Help_Pages = new AnimatingAEComposition[15];
            animTileMaps_StaticSymbols = new AnimatingTileMap[25];
            aeComps_Symbol_Animations = new AnimatingAEComposition[(strings_AnimatingSymbols.Count())];

            // Builds names from Help_GigA_AECompData for i = 0 through Help_GigO_AECompData for i
            // = 14.
            for (int i = 0; i < 15; i++){
                aeComps_GiG_Help_Pages[i] = GetAeComposition(StringConstructorForSymbolsAndHelpPages(string_GiGHelpPrefix, strings_GiGs[i], string_GiGHelpSuffix));

            }

            // Each tile map is built from a one-name array, e.g. SymWild for index 0 and Sym_GigA
            // for index 10.
            for (int i = 0; i < strings_StaticSymbols.Count(); i++)
            {
                string[] sNames = {
                    StringConstructorForSymbolsAndHelpPages(string_StaticSymbolPrefix, strings_StaticSymbols[i], string_StaticSymbolSuffix)
                };
                

                animTileMaps_StaticSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(sNames));
            }

            for (int i = 0; i < strings_AnimatingSymbols.Count(); i++)
            {
                // For example, index 0 loads Symbol_SymWild_AECompData.
                aeComps_Symbol_Animations[i] = GetAeComposition(StringConstructorForSymbolsAndHelpPages(string_AnimatedSymbolPrefix,
                                                                                                        strings_AnimatingSymbols[i], 
                                                                                                        string_AnimatedSymbolSuffix));
                aeComps_Symbol_Animations[i].SetLoopFlag(true);
            }

            animTileMaps_GigSymbols = new AnimatingTileMap[strings_GiGs.Count()][];
            for (int i = 0; i < strings_GiGs.Count(); i++)
            {
                // The per-letter count comes from INTS_GIG_SYMBOL_COUNTS. Because j also indexes
                // strings_GiGs, no count may exceed 15.
                animTileMaps_GigSymbols[i] = new AnimatingTileMap[LightningJackpotsSlotEnums.INTS_GIG_SYMBOL_COUNTS[i]];

				for (int j = 0; j < LightningJackpotsSlotEnums.INTS_GIG_SYMBOL_COUNTS[i]; j++)
                {
					// Letters D (i = 3) and N (i = 13) take their tiles from the previous letter
					// once j passes 3. For i = 3 and j = 4 the name becomes GigC_SymE rather than
					// GigD_SymE, while j = 0 to 3 keep the GigD_ prefix.
					int iUseFirstNameIndex = i;
					if (iUseFirstNameIndex == 3 || iUseFirstNameIndex == 13){
						if (j > 3) {
						//Blank Texture, Blank Texture, Blank Texture, Blank Texture, Normal
							iUseFirstNameIndex--;
						}
					}

                    // The argument order gives Gig plus the row letter, then _Sym, then the column
                    // letter, so i = 0, j = 1 yields GigA_SymB.
                    string[] sNames = { 
                        StringConstructorForSymbolsAndHelpPages(string_GiGSymbolPrefix + strings_GiGs[iUseFirstNameIndex], 
																string_GiGSymbolSuffix, 
                                                                strings_GiGs[j])
                    };
                    animTileMaps_GigSymbols[i][j] = new AnimatingTileMap(GetPhantomTileMap(sNames));
                }
            }

            string[] sTileNames = {
                    "SymbolBlank"
            };
            // Shared blank tile, built from the single name SymbolBlank.
            animTileMap_Blank = new AnimatingTileMap(GetPhantomTileMap(sTileNames));
            aeComp_Symbol_SymWILD_AECompData = GetAeComposition("Symbol_SymWILD_AECompData");
            aeComp_Transition_AECompData = GetAeComposition("Transition_AECompData");
            aeComp_WildTransfer_AECompData = GetAeComposition("WildTransfer_AECompData");
            // Of the compositions loaded here, only wild transfer, wild loop and wild text loop
            // are set to loop; the wild intro, transition and text intro compositions are left as
            // loaded.
            aeComp_WildTransfer_AECompData.SetLoopFlag(true);
            aeComp_SymWild_Intro_AECompData = GetAeComposition("SymWild_Intro_AECompData");
            aeComp_SymWild_Loop_AECompData = GetAeComposition("SymWild_Loop_AECompData");
            aeComp_SymWild_Loop_AECompData.SetLoopFlag(true);
            aeComp_SymWild_TextLoop_AECompData = GetAeComposition("SymWild_TextLoop_AECompData");
            aeComp_SymWild_TextLoop_AECompData.SetLoopFlag(true);
            aeComp_SymWild_TextIntro_AECompData = GetAeComposition("SymWild_TextIntro_AECompData");

            // particle_WildChange, particle_Payline and particle_WebLightning serve as the
            // templates for the grids below, so they must be loaded before the cloning loops run.
            particle_GIGDiamondPayline = GetParticleSystem("GIGDiamondPayline");
            particle_GIGPayline = GetParticleSystem("GIGPayline");
            particle_Payline = GetParticleSystem("Payline");
            particle_ReelLightning = GetParticleSystem("ReelLightning");
            particle_WebLightning = GetParticleSystem("WebLightning");
            particle_WildChange = GetParticleSystem("WildChange");


            // Each grid gets 15 clones in 5 rows of 3. Wild change and payline clones are set to
            // loop; web lightning clones are not. All clones get full offset and the new clipping
            // style.
            particles_WildChange = new PhantomParticleSystem[5][];
            for (int i = 0; i < 5; i++){
                particles_WildChange[i] = new PhantomParticleSystem[3];
                for (int j = 0; j < 3; j++){
                    particles_WildChange[i][j] = particle_WildChange.Clone();
                    particles_WildChange[i][j].SetLoopFlag(true);
                    particles_WildChange[i][j].ActivateFullOffset(true);
                    particles_WildChange[i][j].ActivateNewStyleClipping();
                }
            }
            particles_Payline = new PhantomParticleSystem[5][];
            for (int i = 0; i < 5; i++){
                particles_Payline[i] = new PhantomParticleSystem[3];
                for (int j = 0; j < 3; j++){
                    particles_Payline[i][j] = particle_Payline.Clone();
                    particles_Payline[i][j].SetLoopFlag(true);
                    particles_Payline[i][j].ActivateFullOffset(true);
                    particles_Payline[i][j].ActivateNewStyleClipping();
                }
            }
            particles_WebLightning = new PhantomParticleSystem[5][];
            for (int i = 0; i < 5; i++){
                particles_WebLightning[i] = new PhantomParticleSystem[3];
                for (int j = 0; j < 3; j++){
                    particles_WebLightning[i][j] = particle_WebLightning.Clone();
                    particles_WebLightning[i][j].ActivateFullOffset(true);
                    particles_WebLightning[i][j].ActivateNewStyleClipping();
                }
            }

			// Numbered sample names start at 1, so index i loads r(i+1): samples_Bangups[0] is r1
			// and samples_Bangups[4] is r5.
			for (int i = 0; i < samples_Bangups.Length; i++) {
				samples_Bangups[i] = GetPhantomSample("r" + (i + 1), true);
			}

			// Same numbering with a _stinger suffix; for example, index 2 loads r3_stinger.
			for (int i = 0; i < samples_Stingers.Length; i++) {
				samples_Stingers[i] = GetPhantomSample("r" + (i + 1) + "_stinger", true);
			}

			// Loads rs1 to rs6 into indices 0 to 5.
			for (int i = 0; i < samples_ReelSpin.Length; i++) {
				samples_ReelSpin[i] = GetPhantomSample("rs" + (i + 1), true);
			}

			// Loads hit1 to hit15, which is 15 entries, the same count as strings_GiGs.
			for (int i = 0; i < samples_GigBonusTrigs.Length; i++) {
				samples_GigBonusTrigs[i] = GetPhantomSample("hit" + (i + 1), true);
			}

			// Loads gig_ant1 to gig_ant3.
			for (int i = 0; i < samples_GIG_Anticipations.Length; i++) {
				samples_GIG_Anticipations[i] = GetPhantomSample("gig_ant" + (i + 1), true);
			}

			sample_ant3 = GetPhantomSample("ant3", true);
			sample_ant5 = GetPhantomSample("ant5", true);
			sample_bell_without_lightning = GetPhantomSample("bell_without_lightning", true);
			sample_gig_background = GetPhantomSample("gig_background", true);
			sample_gig_roll_up = GetPhantomSample("gig_roll_up", true);
			sample_gig_zaps_rotates = GetPhantomSample("gig_zaps_rotates", true);
			sample_gigRSpin = GetPhantomSample("gigRSpin", true);
			sample_gigrstop = GetPhantomSample("gigrstop", true);
			sample_gigwindup2sec = GetPhantomSample("gigwindup2sec", true);
			sample_jar = GetPhantomSample("jar", true);
			sample_key = GetPhantomSample("key", true);
			sample_kite = GetPhantomSample("kite", true);
			sample_lbug = GetPhantomSample("lbug", true);
			sample_lightbulb = GetPhantomSample("lightbulb", true);
			sample_LJ_GameIntro = GetPhantomSample("LJ_GameIntro", true);
			sample_logo_blimp = GetPhantomSample("logo_blimp", true);
			sample_move_sound = GetPhantomSample("move_sound", true);
			sample_power_up_gig = GetPhantomSample("power_up_gig", true);
			sample_reelstop = GetPhantomSample("reelstop", true);
			sample_shut_down_sound_2 = GetPhantomSample("shut_down_sound_2", true);
			sample_start = GetPhantomSample("start", true);
			sample_sw = GetPhantomSample("sw", true);
			sample_tower = GetPhantomSample("tower", true);
			sample_trans_out = GetPhantomSample("trans_out", true);
			sample_win2 = GetPhantomSample("win2", true);
			sample_wind_up = GetPhantomSample("wind_up", true);
			sample_zap_1 = GetPhantomSample("zap_1", true);

			sample_progressive_winbell_5 = GetPhantomSample("progressive_winbell_5", true);

			colors_ReelFrameGlow[0] = new PhantomColor(0, .92156863f, 1, 1);
			colors_ReelFrameGlow[1] = new PhantomColor(1, 0.5882353f, 0, 1);
			colors_ReelFrameGlow[2] = new PhantomColor(0.92941177f, 0, 1, 1);
		}

		//Assets Creations
		public PhantomSprite CreateSpriteLightningRodsBackground() {
			// Each Create method reads a field set in InitializeAssets; before that has run the
			// field is still null. Most sprites are placed at the midpoint of coord entry 0.
			PhantomSprite asprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Background_LightningRods_AECompData, Coords.GetMidPoint(0), 1f);
			return asprite;
		}

		public PhantomSprite CreateSpriteReelFrame() {
			PhantomSprite asprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_ReelFrame_AECompData, Coords.GetMidPoint(0), 1f);
			return asprite;
		}

		/// <summary>
		/// Uses the same composition and coord entry as CreateSpriteTallyWinBox.
		/// </summary>
		public PhantomSprite CreateSpriteGIGWinBox(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_GiG_WinBox_AECompData, Coords.GetMidPoint(0), 0f);
			return asprite;
		}

		/// <summary>
		/// Starts with empty text at the midpoint of coord entry 39, and passes that entry's
		/// rectangle width as the last argument; CreateSpriteTallyWinBoxFont makes the same call.
		/// </summary>
		public PhantomSprite CreateSpriteGIGWinBoxFont(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateFontSprite(font_WinBox, 
				Coords.GetMidPoint(39), 
				0f,
				string.Empty,
				Coords.GetRect(39).w);

			return asprite;
		}
		/// <summary>
		/// Uses the same SymbolCreditBox texture as CreateSpriteMiniTallyCreditBox, but places it
		/// at coord entry 34 instead of entry 0.
		/// </summary>
		public PhantomSprite CreateSpriteSymbolCreditBox(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymbolCreditBox"), Coords.GetMidPoint(34), 0f);
			return asprite;
		}
		/// <summary>
		/// Wraps each of the 15 clones in particles_WildChange in its own sprite, keeping the clone
		/// grid's [i][j] indexing.
		/// </summary>
		public PhantomSprite[][] CreateSpritesWildChangeParticle(){
			PhantomSprite[][] asprite = new PhantomSprite[5][];
            for (int i = 0; i < 5; i++){
                asprite[i] = new PhantomSprite[3];
                for (int j = 0; j < 3; j++)
                    asprite[i][j] = PhantomSpriteFactory.CreateParticleSprite(particles_WildChange[i][j], Coords.GetMidPoint(0), 1, true, true);
            }
            return asprite;
		}
		/// <summary>
		/// Uses the web lightning template itself rather than one of its grid clones.
		/// </summary>
		public PhantomSprite CreateSpriteWebLightningParticle(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateParticleSprite(particle_WebLightning, Coords.GetMidPoint(0), 1, true, true);
            return asprite;
		}
		public PhantomSprite CreateSpriteGIGTransition(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Transition_AECompData, Coords.GetMidPoint(0), 1f);
			return asprite;
		}
		public PhantomSprite CreateSpriteGIGReelFrame(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_GiG_ReelFrame_AECompData, Coords.GetMidPoint(0), 1f);
			return asprite;
		}
		/// <summary>
		/// Keeps the same 5-by-3 shape and [j][k] indexing as particles_Payline.
		/// </summary>
		public PhantomSprite[][] CreateSpritesPaylineParticle(){
			PhantomSprite[][] aspriteGroup = new PhantomSprite[5][];
			for (int j = 0; j < 5; j++){
				aspriteGroup[j] = new PhantomSprite[3];
				for (int k = 0; k < 3; k++){
					aspriteGroup[j][k] = PhantomSpriteFactory.CreateParticleSprite(particles_Payline[j][k], Coords.GetMidPoint(0), 1, true, true);
				}
			}
			return aspriteGroup;
		}
		/// <summary>
		/// Keeps the same 5-by-3 shape and indexing as particles_WebLightning.
		/// </summary>
		public PhantomSprite[][] CreateSpritesWebLightning(){
			PhantomSprite[][] aspriteGroup = new PhantomSprite[5][];
			for (int p = 0; p < 5; p++){
				aspriteGroup[p] = new PhantomSprite[3];
				for (int q = 0; q < 3; q++){
					aspriteGroup[p][q] = PhantomSpriteFactory.CreateParticleSprite(particles_WebLightning[p][q], Coords.GetMidPoint(0), 1, true, true);
				}
			}
			return aspriteGroup;
		}

		public PhantomSprite CreateSpriteTallyWinBox(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_GiG_WinBox_AECompData, Coords.GetMidPoint(0), 0f);
			return asprite;
		}

		public PhantomSprite CreateSpriteMiniTallyCreditBox(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SymbolCreditBox"), Coords.GetMidPoint(0), 0f);
			return asprite;
		}

		public PhantomSprite CreateSpriteTallyWinBoxFont(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateFontSprite(font_WinBox, Coords.GetMidPoint(39), 0f, string.Empty, Coords.GetRect(39).w);
			return asprite;
		}

		/// <summary>
		/// Like the tally win box font, but at coord entry 40 and using that entry's width.
		/// </summary>
		public PhantomSprite CreateSpriteMiniTallyCreditBoxFont(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateFontSprite(font_WinBox, Coords.GetMidPoint(40), 0f, string.Empty, Coords.GetRect(40).w);
			return asprite;
		}

		/// <summary>
		/// Plain concatenation in argument order. The GiG symbol callers pass a letter last, so the
		/// middle argument is not always a symbol name.
		/// </summary>
		private string StringConstructorForSymbolsAndHelpPages(string sPrefix, string sVariable, string sSuffix)
		{
			return sPrefix + sVariable + sSuffix;
		}

		/// <summary>
		/// Builds 15 font sprites, one per coord entry from 17 to 31 (i = 14 uses 31). Each gets
		/// 80% of coord entry 40's width as its last argument, and the count matches strings_GiGs.
		/// </summary>
		public PhantomSprite[] CreateSpritesGigWinFonts(){
			PhantomSprite[] aspriteGroup = new PhantomSprite[15];
			for (int i = 0; i < aspriteGroup.Length; i++)
			{
				aspriteGroup[i] = PhantomSpriteFactory.CreateFontSprite(
					font_ReelFrame, 
					Coords.GetMidPoint(17 + i),
					1f,
					string.Empty,
					Coords.GetRect(40).w * 0.8f);
			}
			return aspriteGroup;
		}
		public PhantomSprite CreateSpriteForGIGLightning(){
			PhantomSprite asprite = PhantomSpriteFactory.CreateParticleSprite(particle_ReelLightning, new PhantomPoint(), 1, true, true);
			return asprite;
		}

	}
}

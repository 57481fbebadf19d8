/*
 * Loads the art, animations, fonts, particles and sounds that the DragonsFireHD slot uses, and
 * exposes each one as a public field for the rest of the game. The base AssetMap reaches this
 * through the InitializeAssets override. That method fetches the coordinate and math loaders, then
 * runs six private loaders, each of which fills one group of fields. Most loaders look up file
 * names in the three string tables by fixed index, so a table and the index arrays that point into
 * it must be edited together. Several arrays follow the same orange, green, purple order that
 * comes from the order of names in those tables.
 */
using System.Linq;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
    public class DragonsFireHDAssetMap : AssetMap
    {

        /// <summary>
        /// Name of the screen-coordinate data passed to GetCoordLoader at the start of
        /// InitializeAssets.
        /// </summary>
        const string COORDS_FILENAME = "DragonsFire_Coords_Unity_ScreenCoords";

        //Mathematical data
        public CoordLoader pCoords;
        public MathLoader pMaths;


        //Symbols
		public AnimatingTileMap[] pAnimTilemap_Symbols; //Symbols prefixed numerically

		public PhantomTexture pTexture_SymbolBaseShadow;
		public PhantomTexture pTexture_SymbolBaseOutline;
		public PhantomTexture pTexture_Winstack_Logo;
		public PhantomTexture pTexture_Winstack_Pays;

		public PhantomTexture pTexture_Winstack_CellsBackground;
		public PhantomTexture[] pTexture_SymbolMultipliers;

		public PhantomTexture pTexture_BonusTriggered;
		public PhantomTexture pTexture_TouchToStart;

		public PhantomTexture pTexture_WinstackOrangeDragon;
		public PhantomTexture pTexture_WinstackGreenDragon;
		public PhantomTexture pTexture_WinstackPurpleDragon;
		public PhantomTexture pTexture_WinstackCastle;

		//AE Compositions
		public AnimatingAEComposition ae_BGReelPlate;
		public AnimatingAEComposition ae_FSReelPlate;
		/// <summary>
		/// Four help screen compositions, taken from AE table entries 2 to 5 in order.
		/// </summary>
		public AnimatingAEComposition[] ae_HelpScreens;
		public AnimatingAEComposition ae_2x;
		public AnimatingAEComposition ae_3x;
		public AnimatingAEComposition ae_5x;
		public AnimatingAEComposition ae_10x;
		public AnimatingAEComposition ae_100x;

		/// <summary>
		/// Three looping compositions from AE table entries 12, 13 and 14, which by file name are
		/// orange, green and purple.
		/// </summary>
		public AnimatingAEComposition[] ae_DragonPictures;
		/// <summary>
		/// Five compositions from AE table entries 15 to 19, ordered x2, x3, x5, x10, x100 by file
		/// name.
		/// </summary>
		public AnimatingAEComposition[] ae_PicturePay_Multipliers;
		public AnimatingAEComposition ae_ReelAnticipation;
		public AnimatingAEComposition ae_TopBonus;
		public AnimatingAEComposition ae_TopBonus_NoScatter;
		public AnimatingAEComposition ae_TopBonusShine;
		/// <summary>
		/// Three compositions from AE table entries 24 to 26, in orange, green, purple order.
		/// </summary>
		public AnimatingAEComposition[] ae_DragonTransitions;
		public AnimatingAEComposition ae_TouchToStart;
		/// <summary>
		/// Filled from AE table entries 28, 30 and 29 in that order, so by file name slot 0 is the
		/// multiplier box, slot 1 the spins box and slot 2 the scatter box.
		/// </summary>
		public AnimatingAEComposition[] ae_BottomBonusBoxes;



		//Fonts

		public PhantomFont pSmallWinstackFont;
		public PhantomFont pPayTallyFont;

		//Particles
		public PhantomParticleSystem[] pParticle_DragonFlames;
		/// <summary>
		/// Four looping frame effects from particle table entries 3 to 6: three reels, four reels,
		/// and two five-reel variants.
		/// </summary>
		public PhantomParticleSystem[] pParticle_Frames;
		/// <summary>
		/// Four rows of three fireworks; row i, column j holds the particle file whose name ends in
		/// (i+1)x(j+1).
		/// </summary>
		public PhantomParticleSystem[][] pParticle_Fireworks;

		//Samples
		public PhantomSample pSample_Intro;
		public PhantomSample pSample_Anticipation;
		public PhantomSample pSample_ReelFive_Hit;
		public PhantomSample pSample_ReelFive_Multi;
		/// <summary>
		/// Each index pairs with the same index in pSample_Firework_Landed: this array takes the A
		/// variant of a pair and that one takes the matching B variant.
		/// </summary>
		public PhantomSample[] pSample_Firework;
		public PhantomSample[] pSample_Firework_Landed;
		public PhantomSample pSample_FreeSpin_Bangup;
		public PhantomSample pSample_FreeSpin_Stinger;
		public PhantomSample pSample_FreeSpin_WaitLoop;
		public PhantomSample pSample_FreeSpin_Loop;
		public PhantomSample pSample_FreeSpin_Outro;
		public PhantomSample pSample_Anticipation_Stop;
		public PhantomSample pSample_Flash_Transout;
		public PhantomSample pSample_ReelFive_Expanded;
		public PhantomSample pSample_BoxingBell;

		//Assetmap filenames

		string[] sAECompFilenames = new string[] { "DragonsFire_BG_AECompData", "FS_PLT_DragonsFire_AECompData", "Help_Pay_DragonsFire_00_AECompData", "Help_Pay_DragonsFire_01_AECompData", "Help_Pay_DragonsFire_02_AECompData", 
			"Help_Pay_DragonsFire_03_AECompData", null,
			"SYM_BG_2x_Multiply_AECompData", "SYM_BG_3x_Multiply_AECompData", "SYM_BG_5x_Multiply_AECompData", "SYM_BG_10x_Multiply_AECompData", "SYM_BG_100x_Multiply_AECompData", 
			"TRN_FS_Dragons_Fire_Orange_AECompData", "TRN_FS_Dragons_Fire_Green_AECompData", "TRN_FS_Dragons_Fire_Purple_AECompData", 
			"TRN_BNS_Multiplier_x2_AECompData", "TRN_BNS_Multiplier_x3_AECompData", "TRN_BNS_Multiplier_x5_AECompData", "TRN_BNS_Multiplier_x10_AECompData", "TRN_BNS_Multiplier_x100_AECompData", 
			"SYM_Fire_Anticipation_AECompData", "BNS_TRN_Top_Bonuses_AECompData", "BNS_RN_Top_Bonuses_Filler_AECompData", "BNS_TRN_Top_Bonuses_Shine_AECompData", "Swipe_Transition_OrangeDragon_AECompData", 
			"Swipe_Transition_GreenDragon_AECompData", "Swipe_Transition_PurpleDragon_AECompData", "BNS_Touch_To_Start_AECompData", 
			"BNS_TRN_Bottom_Bonuses_Multiplier_AECompData", "BNS_TRN_Bottom_Bonuses_Scatter_AECompData", "BNS_TRN_Bottom_Bonuses_Spins_AECompData" };


		/// <summary>
		/// Read only by LoadSamples, by fixed index, over 21 entries (0 to 20); entries 9 to 16
		/// form four A/B pairs.
		/// </summary>
		string[] sSampleFilenames = new string[] { "DRAGONS_FIRE_GAME_INTRO", "DRAGON_ANTICIPATION_1", "REEL_5_HIT", "REEL_5_MULT", 
			"BONUS_BANGUP_SPARKLE_LOOP", "BONUS_BANGUP_SPARKLE_STINGER", "DRAGONS_FIRE_FS_INTRO_LOOP2", "DRAGONS_FIRE_FS_TUNE", "DRAGONS_FIRE_OUTRO",
			"KITTEN_AWARD_1A", "KITTEN_AWARD_1B", "KITTEN_AWARD_2A", "KITTEN_AWARD_2B", "KITTEN_AWARD_3A", "KITTEN_AWARD_3B", "KITTEN_AWARD_4A", "KITTEN_AWARD_4B", 
			"DRAGON_ANTICIPATION_STOP_HIT", "CYMBAL_CRASH", "REEL_5_EXPANDED_PAY", "BoxingBell"};

		/// <summary>
		/// Read only by LoadParticles: entries 0 to 2 are flames, 3 to 6 frame effects, and 7 to 18
		/// the twelve fireworks laid out row by row.
		/// </summary>
		string[] sParticleFilenames = new string[] { "Jen_Rolling_Fire_Orange", "Jen_Rolling_Fire_Green", "Jen_Rolling_Fire_Purple",
			"DragonsFire_BNS_AllParticle_Frame_3Reels_Static", "DragonsFire_BNS_AllParticle_Frame_4reels_NoSparkles", "DragonsFire_BNS_AllParticle_Frame_5reels_NoSparkles", "DragonsFire_BNS_AllParticle_Frame_5reels",
			"DragonsFire_Fireworks_BNS_TRN_1x1", "DragonsFire_Fireworks_BNS_TRN_1x2", "DragonsFire_Fireworks_BNS_TRN_1x3", 
			"DragonsFire_Fireworks_BNS_TRN_2x1", "DragonsFire_Fireworks_BNS_TRN_2x2", "DragonsFire_Fireworks_BNS_TRN_2x3", 
			"DragonsFire_Fireworks_BNS_TRN_3x1", "DragonsFire_Fireworks_BNS_TRN_3x2", "DragonsFire_Fireworks_BNS_TRN_3x3", 
			"DragonsFire_Fireworks_BNS_TRN_4x1", "DragonsFire_Fireworks_BNS_TRN_4x2", "DragonsFire_Fireworks_BNS_TRN_4x3" };


        /*************************************************************************************
         * CONSTRUCTOR
         *************************************************************************************/

        #region constructor

        public DragonsFireHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        #endregion


        /*************************************************************************************
         * INITIALIZERS
         *************************************************************************************/

        #region inits

        //virtual function from the Asset Map
        protected override void InitializeAssets()
        {
            // The loaders below only read the name tables and write their own fields, so none of
            // them reads a field that another loader fills.
            pCoords = GetCoordLoader(COORDS_FILENAME);
            pMaths = GetMathLoader();

            LoadTextures();
            LoadAEComps();
            LoadSymbols();
            LoadSamples();
            LoadFonts();
            LoadParticles();
        }

        private void LoadTextures()
		{
			pTexture_SymbolBaseShadow = GetPhantomTextureFromJSON("SYM_Back_Shadow_Transparent");
			pTexture_SymbolBaseOutline = GetPhantomTextureFromJSON("SYM_Back_Border");
			pTexture_Winstack_Logo = GetPhantomTextureFromJSON("XX_Logo");
			pTexture_Winstack_Pays = GetPhantomTextureFromJSON("Winstack_Pays");

			pTexture_Winstack_CellsBackground = GetPhantomTextureFromJSON("BNS_Winstack_Bonus_Frame");
			pTexture_BonusTriggered = GetPhantomTextureFromJSON("Winstack_BonusTriggered_INF");
			pTexture_TouchToStart = GetPhantomTextureFromJSON("BNS_TouchToStart");
			// These three names are also the fourth dragon tiles that LoadSymbols loads, so the
			// same art is kept here as plain textures.
			pTexture_SymbolMultipliers = new PhantomTexture[3];
			pTexture_SymbolMultipliers[0] = GetPhantomTextureFromJSON("SYM_BG_OrangeDragon_4");
			pTexture_SymbolMultipliers[1] = GetPhantomTextureFromJSON("SYM_BG_GreenDragon_4");
			pTexture_SymbolMultipliers[2] = GetPhantomTextureFromJSON("SYM_BG_PurpleDragon_4");

			//Winstack
			pTexture_WinstackOrangeDragon = GetPhantomTextureFromJSON("Winstack_Orange_Dragon");
			pTexture_WinstackGreenDragon = GetPhantomTextureFromJSON("Winstack_Green_Dragon");
			pTexture_WinstackPurpleDragon = GetPhantomTextureFromJSON("Winstack_Purple_Dragon");
			pTexture_WinstackCastle = GetPhantomTextureFromJSON("Winstack_Castle");
		}

		private void LoadAEComps()
		{
			//AE compositions
			ae_BGReelPlate = GetAeComposition(sAECompFilenames[0]);
			ae_FSReelPlate = GetAeComposition(sAECompFilenames[1]);

			int i, data;

			//ugly index evaluation stuff, but helps minimize programmer error with data

			int[] helpscreensD = new int[] { 2, 3, 4, 5 };
			// Each index array maps an output slot to an AE table entry; here slots 0 to 3 read
			// entries 2 to 5.
			ae_HelpScreens = new AnimatingAEComposition[helpscreensD.Length];
			for (i = 0; i < helpscreensD.Length; ++i)
			{
				data = helpscreensD[i];
				ae_HelpScreens[i] = GetAeComposition(sAECompFilenames[data]);
			}

			ae_2x = GetAeComposition(sAECompFilenames[7]);
			ae_3x = GetAeComposition(sAECompFilenames[8]);
			ae_5x = GetAeComposition(sAECompFilenames[9]);
			ae_10x = GetAeComposition(sAECompFilenames[10]);
			ae_100x = GetAeComposition(sAECompFilenames[11]);

			// These three index arrays all feed the one loop below, so each must keep exactly
			// three entries.
			int[] portraitsD = new int[] { 12, 13, 14 };
			int[] transitionsD = new int[] { 24, 25, 26 };
			// The order is not ascending: slot 1 gets the Spins composition (entry 30) and slot 2
			// the Scatter composition (entry 29).
			int[] bottombonusboxesD = new int[] { 28, 30, 29 };
			ae_DragonPictures = new AnimatingAEComposition[3];
			ae_DragonTransitions = new AnimatingAEComposition[3];
			ae_BottomBonusBoxes = new AnimatingAEComposition[3];

			for (i = 0; i < 3; ++i)
			{
				data = portraitsD[i];
				ae_DragonPictures[i] = GetAeComposition(sAECompFilenames[data]);
				// Of the three groups filled in this loop, only the dragon pictures are set to
				// loop.
				ae_DragonPictures[i].SetLoopFlag(true);

				data = transitionsD[i];
				ae_DragonTransitions[i] = GetAeComposition(sAECompFilenames[data]);

				data = bottombonusboxesD[i];
				ae_BottomBonusBoxes[i] = GetAeComposition(sAECompFilenames[data]);
			}

			// Slots 0 to 4 get entries 15 to 19, the x2, x3, x5, x10 and x100 compositions.
			int[] multipliersD = new int[] { 15, 16, 17, 18, 19 };
			ae_PicturePay_Multipliers = new AnimatingAEComposition[5];
			for (i = 0; i < 5; ++i)
			{
				data = multipliersD[i];
				ae_PicturePay_Multipliers[i] = GetAeComposition(sAECompFilenames[data]);
			}

			ae_ReelAnticipation = GetAeComposition(sAECompFilenames[20]);
			// The anticipation composition loops, unlike the three top bonus compositions loaded
			// after it.
			ae_ReelAnticipation.SetLoopFlag(true);
			ae_TopBonus = GetAeComposition(sAECompFilenames[21]);
			ae_TopBonus_NoScatter = GetAeComposition(sAECompFilenames[22]);
			ae_TopBonusShine = GetAeComposition(sAECompFilenames[23]);

			// Entry 27 is loaded on its own because entries 28 to 30 were already taken by the
			// bottom bonus boxes.
			ae_TouchToStart = GetAeComposition(sAECompFilenames[27]);
		}


		private void LoadSymbols()
		{
			//Symbols

			//USES C# string ARRAY stuff
			string[] tempNames = new string[] { "SYM_BG_OrangeDragon_1", "SYM_BG_OrangeDragon_2", "SYM_BG_OrangeDragon_3", "SYM_BG_OrangeDragon_4", "SYM_BG_GreenDragon_1", "SYM_BG_GreenDragon_2", 
				"SYM_BG_GreenDragon_3", "SYM_BG_GreenDragon_4", "SYM_BG_PurpleDragon_1", "SYM_BG_PurpleDragon_2", "SYM_BG_PurpleDragon_3", "SYM_BG_PurpleDragon_4", "SYM_BG_Pink_Ring", "SYM_BG_SilverDragon", 
				"SYM_BG_Sword", "SYM_BG_TreasureChest", "SYM_BG_Blank", "SYM_BG_Castle_1", "SYM_BG_Castle_2", "SYM_BG_Castle_3", "SYM_BG_Castle_4", "SYM_BG_OrangeDragon_4", "SYM_BG_GreenDragon_4", "SYM_BG_PurpleDragon_4"};

			// The list has 24 names; positions 21 to 23 repeat the fourth orange, green and purple
			// tiles so those positions get tile maps of their own. DragonsFireHDMathModel returns
			// 21 plus the chosen multiplier dragon index as a replacement symbol ID.
			pAnimTilemap_Symbols = new AnimatingTileMap[tempNames.Length];
			// The bound is a literal 24, equal to the current length of tempNames, so adding or
			// removing a name means changing it as well.
			for (int i = 0; i < 24; i++)
			{
				if (tempNames[i] == string.Empty)
				{
					pAnimTilemap_Symbols[i] = null;
				}
				else
				{
					PhantomTileMap baseTileMap;
					// Each symbol becomes a single-frame tile map, which is then wrapped in an
					// AnimatingTileMap.
					string[] arrFrames = new string[] { tempNames[i] };
					baseTileMap = GetPhantomTileMap(arrFrames);

					pAnimTilemap_Symbols[i] = new AnimatingTileMap(baseTileMap);
				}
			}

		}


		private void LoadSamples()
		{
            // Entries 0 to 8 and 17 to 20 are read one by one here; the 9 to 16 block is left to
            // the loop at the end of this method.
            pSample_Intro = GetPhantomSample(sSampleFilenames[0]);
            pSample_Anticipation = GetPhantomSample(sSampleFilenames[1]);
            pSample_ReelFive_Hit = GetPhantomSample(sSampleFilenames[2]);
            pSample_ReelFive_Multi = GetPhantomSample(sSampleFilenames[3]);

            pSample_FreeSpin_Bangup = GetPhantomSample(sSampleFilenames[4]);
            pSample_FreeSpin_Stinger = GetPhantomSample(sSampleFilenames[5]);
            pSample_FreeSpin_WaitLoop = GetPhantomSample(sSampleFilenames[6]);
            pSample_FreeSpin_Loop = GetPhantomSample(sSampleFilenames[7]);
            pSample_FreeSpin_Outro = GetPhantomSample(sSampleFilenames[8]);
            pSample_Anticipation_Stop = GetPhantomSample(sSampleFilenames[17]);
            pSample_Flash_Transout = GetPhantomSample(sSampleFilenames[18]);
            pSample_ReelFive_Expanded = GetPhantomSample(sSampleFilenames[19]);
            pSample_BoxingBell = GetPhantomSample(sSampleFilenames[20]);

            int i;
			// The A sound of each pair sits at an odd index and goes to pSample_Firework; the B
			// sound at the next even index goes to pSample_Firework_Landed. For example, i = 2
			// reads entries 13 and 14.
			int[] fireworkD = new int[] { 9, 11, 13, 15 };
			int[] fireworklandD = new int[] { 10, 12, 14, 16 };
			pSample_Firework = new PhantomSample[4];
			pSample_Firework_Landed = new PhantomSample[4];
			for (i = 0; i < 4; i++)
			{
				pSample_Firework[i] = GetPhantomSample(sSampleFilenames[fireworkD[i]]);
				pSample_Firework_Landed[i] = GetPhantomSample(sSampleFilenames[fireworklandD[i]]);
			}
		}

		/// <summary>
		/// Both fonts use the same first argument, Fonts1, and differ only in their name prefix.
		/// </summary>
		private void LoadFonts()
		{
			//Fonts
			pSmallWinstackFont = GetPhantomFont("Fonts1", "SmallWinstack_");
			pPayTallyFont = GetPhantomFont("Fonts1", "PayTallyFont_");

		}

		private void LoadParticles()
		{
			//Particles
			pParticle_DragonFlames = new PhantomParticleSystem[3];
			// Flames 0 to 2 are orange, green and purple by file name; each gets
			// ActivateFullOffset(true), but unlike the frames they get no loop flag.
			pParticle_DragonFlames[0] = GetParticleSystem(sParticleFilenames[0]);
			pParticle_DragonFlames[0].ActivateFullOffset(true);
			pParticle_DragonFlames[1] = GetParticleSystem(sParticleFilenames[1]);
			pParticle_DragonFlames[1].ActivateFullOffset(true);
			pParticle_DragonFlames[2] = GetParticleSystem(sParticleFilenames[2]);
			pParticle_DragonFlames[2].ActivateFullOffset(true);


			int i;

			int[] dataFrames = new int[] { 3, 4, 5, 6 };
			// Slots 0 to 3 read entries 3 to 6 (static three-reel, four-reel, five-reel without
			// sparkles, and five-reel), and each is set to full offset and to loop.
			pParticle_Frames = new PhantomParticleSystem[4];
			for (i = 0; i < 4; ++i)
			{
				int data = dataFrames[i];
				pParticle_Frames[i] = GetParticleSystem(sParticleFilenames[data]);
				pParticle_Frames[i].ActivateFullOffset(true);
				pParticle_Frames[i].SetLoopFlag(true);
			}

			//ugly index evaluation stuff, but helps minimize programmer error with data
			int[] dataFireworks = new int[] { 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17, 18 };
			// Row i, column j reads dataFireworks[i * 3 + j], which equals 7 + i * 3 + j. For
			// example, i = 2 and j = 1 give index 7 and then entry 14, the 3x2 file. The fireworks
			// get neither a full offset nor a loop flag.
			pParticle_Fireworks = new PhantomParticleSystem[4][];
			for (i = 0; i < 4; ++i)
			{
				pParticle_Fireworks[i] = new PhantomParticleSystem[3];
				for (int j = 0; j < 3; ++j)
				{
					int index = i * 3 + j;
					int data = dataFireworks[index];
					pParticle_Fireworks[i][j] = GetParticleSystem(sParticleFilenames[data]);
				}
			}

		}

        #endregion

    }

}

/*
 * Loads and holds the textures, tile maps, After Effects compositions, particle systems, font,
 * sound samples and data loaders that the Havana Cubana HD slot draws and plays, and exposes them
 * as public fields for the rest of the game. The constructor only forwards the bundle and stage
 * size to AssetMap. The fields are filled in InitializeAssets, which requests each asset by a
 * string name through the base-class getters. The fixed-size arrays take their sizes from their
 * field initializers and are indexed by HydraReelSlotGame WP and SP values, so those enums and
 * these sizes must stay in step. Some results are combined after loading: the symbol tile maps
 * feed the animation tables, and the bangup array reuses the sample fields, so those steps depend
 * on the loads that come before them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	using Unity.IL2CPP.CompilerServices;
	using Foundation.Scripts.FastSpin;
	
	using UnityEngine;
	
	/// <summary>
	/// Phantom Asset Map
	/// </summary>
	[ Il2CppSetOption( Option.NullChecks, false ) ]
	[ Il2CppSetOption( Option.ArrayBoundsChecks, false ) ]
	[ Il2CppSetOption( Option.DivideByZeroChecks, false ) ]
	public partial class HavanaCubanaHDAssetMap:AssetMap
	{
		// Tile Texture IDs
		public PhantomTexture pTexture_ReelPlateDrawable;
		/// <summary>
		/// Holds the free-games reel plate; the base plate above is held in a separate field, so
		/// code that switches modes picks one field or the other instead of reloading.
		/// </summary>
		public PhantomTexture pTexture_FSReelPlateDrawable;
		public PhantomTexture pTexture_CompassBackground;

		public PhantomTexture pTexture_Help_Background;
		public PhantomTexture pTexture_Help_Features;
		public PhantomTexture pTexture_Help_Paylines;
		public PhantomTexture pTexture_Help_PaylinesText;
		public PhantomTexture pTexture_Help_Pays;
		
		/// <summary>
		/// Has 22 slots, filled in help-page order in InitializeAssets: slot 0 is the first page's
		/// symbol image, and the paragraph textures follow page by page. Readers must stay within
		/// indexes 0 to 21.
		/// </summary>
		public PhantomTexture[] pTextures_HelpPageParagraphs = new PhantomTexture[22];
		
		// Tile Map IDs
		public PhantomTileMap pTileMap_MainStaticSymbols;
		/// <summary>
		/// Built from a 14-name list that follows the main list position for position, so a
		/// symbol's tile index is the same in base and free games.
		/// </summary>
		public PhantomTileMap pTileMap_FreeStaticSymbols;
		/// <summary>
		/// Built from the two compass-change images, base first and free-games second; the
		/// animation table for free games selects between them.
		/// </summary>
		public PhantomTileMap pTileMap_CompassSymbol;
		public PhantomTileMap pTileMap_CompassArrow;
	
		public PhantomTileMap pTileMap_BonusSymbol;
		
		/// <summary>
		/// Each info-text map wraps a one-name list: InfoText1 and InfoText2 for these two, and
		/// InfoText3 and InfoText4 for the FS pair below.
		/// </summary>
		public PhantomTileMap pTileMap_InfoTexts_01;
		public PhantomTileMap pTileMap_InfoTexts_02;

		public PhantomTileMap pTileMap_InfoTextsFS_01;
		public PhantomTileMap pTileMap_InfoTextsFS_02;

		// Animating Tile Map IDs
		public AnimatingTileMap[] pAnims_Main;
		/// <summary>
		/// Both animation tables have 14 entries indexed by HydraReelSlotGame.SP values and are
		/// created in InitializeAssets after the static tile maps they reference.
		/// </summary>
		public AnimatingTileMap[] pAnims_Free;
		
		// AEComps
		public AnimatingAEComposition pAEC_Logo;
		/// <summary>
		/// Each composition is fetched by an "...AECompData" name; the FS_ group below repeats the
		/// wild and A to J symbols with free-games data.
		/// </summary>
		public AnimatingAEComposition pAEC_BigWin;
		public AnimatingAEComposition pAEC_Congas;
		public AnimatingAEComposition pAEC_FiveOfAKind;
		public AnimatingAEComposition pAEC_Highlight;
		public AnimatingAEComposition pAEC_Highlight_FS;
		public AnimatingAEComposition pAEC_SymbolWild;
		public AnimatingAEComposition pAEC_SymbolBonus;
		public AnimatingAEComposition pAEC_SymbolA_CigarBox;
		public AnimatingAEComposition pAEC_SymbolB_Rum;
		public AnimatingAEComposition pAEC_SymbolC_Mojito;
		public AnimatingAEComposition pAEC_SymbolD_Dominoes;
		public AnimatingAEComposition pAEC_SymbolE_Cigars;
		public AnimatingAEComposition pAEC_SymbolF_Maracas;
		public AnimatingAEComposition pAEC_SymbolG_Ace;
		public AnimatingAEComposition pAEC_SymbolH_King;
		public AnimatingAEComposition pAEC_SymbolI_Queen;
		public AnimatingAEComposition pAEC_SymbolJ_Jack;

		public AnimatingAEComposition pAEC_FS_SymbolWild;
		public AnimatingAEComposition pAEC_FS_SymbolA_CigarBox;
		public AnimatingAEComposition pAEC_FS_SymbolB_Rum;
		public AnimatingAEComposition pAEC_FS_SymbolC_Mojito;
		public AnimatingAEComposition pAEC_FS_SymbolD_Dominoes;
		public AnimatingAEComposition pAEC_FS_SymbolE_Cigars;
		public AnimatingAEComposition pAEC_FS_SymbolF_Maracas;
		public AnimatingAEComposition pAEC_FS_SymbolG_Ace;
		public AnimatingAEComposition pAEC_FS_SymbolH_King;
		public AnimatingAEComposition pAEC_FS_SymbolI_Queen;
		public AnimatingAEComposition pAEC_FS_SymbolJ_Jack;

		// Particle Systems
		public PhantomParticleSystem[] pParticleSystems_FullReelAnticipation = new PhantomParticleSystem[5];
		/// <summary>
		/// Eight slots indexed by HydraReelSlotGame.WP values A to H. The FS array below has the
		/// same layout, filled from the free-games textures.
		/// </summary>
		public PhantomParticleSystem[] pParticleSystems_PoofWilds = new PhantomParticleSystem[8];
		public PhantomParticleSystem[] pParticleSystems_FSPoofWilds = new PhantomParticleSystem[8];

		public PhantomParticleSystem pParticleSystem_BigWinBG;
		public PhantomParticleSystem pParticleSystem_FreeGamesIntroAndLoop;
		public PhantomParticleSystem pParticleSystem_AwardScreenIntroAndLoop;
		public PhantomParticleSystem pParticleSystem_FreeGamesOutro;
		public PhantomParticleSystem pParticleSystem_AwardScreenOutro;
		
		// Tally Font
		public PhantomFont pFont_TallyFont;
		
		/// <summary>
		/// Nine slots that refer to the ST1_BG_CR1 to CR9 sample fields in order. They are set at
		/// the end of InitializeAssets, after those fields are loaded.
		/// </summary>
		public PhantomSample[] pSamples_Bangups = new PhantomSample[9];

		// Samples:
        public PhantomSample pSample_Cuba_BigWin 			= new PhantomSample();
        /// <summary>
        /// Each sample field starts as a new, empty PhantomSample, so it is non-null before
        /// loading; InitializeAssets then replaces every one with the loaded sample.
        /// </summary>
        public PhantomSample pSample_Cuba_CoinBurst 		= new PhantomSample();
        public PhantomSample pSample_Cuba_CoinCashBurst 	= new PhantomSample();
        public PhantomSample pSample_Cuba_DWild_Change 		= new PhantomSample();
        public PhantomSample pSample_Cuba_DWild_Hit 		= new PhantomSample();
        public PhantomSample pSample_Cuba_DWild_Spin 		= new PhantomSample();
        public PhantomSample pSample_Cuba_FGAlarm_Fade2Sec  = new PhantomSample();
        public PhantomSample pSample_Cuba_FGButtonWait 		= new PhantomSample();
        public PhantomSample pSample_Cuba_FGMusicIntro_01 	= new PhantomSample();
        public PhantomSample pSample_Cuba_FGMusicLoop_01 	= new PhantomSample();
        public PhantomSample pSample_Cuba_FGMusicOutroMix_01= new PhantomSample();
        public PhantomSample pSample_Cuba_FiveOfKind 		= new PhantomSample();
        public PhantomSample pSample_Cuba_Precog_DWild 		= new PhantomSample();
        public PhantomSample pSample_HC_INTRO 				= new PhantomSample();
        public PhantomSample pSample_SJSFGRack 				= new PhantomSample();
        public PhantomSample pSample_SJSFGRackEnd 			= new PhantomSample();
        public PhantomSample pSample_ST_BG_ReelStop1_4 		= new PhantomSample();
        public PhantomSample pSample_ST_BG_ReelStop5 		= new PhantomSample();
        public PhantomSample pSample_ST1_BG_Ant2 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_Ant3 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR1 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR2 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR3 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR4 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR5 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR6 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR7 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR8 			= new PhantomSample();
        public PhantomSample pSample_ST1_BG_CR9 			= new PhantomSample();

		// Coordinate data loaders
		public CoordLoader pSlotCoords;
		/// <summary>
		/// Both loaders are assigned last in InitializeAssets: the coordinates come from a named
		/// coordinate set, and the maths come from the bundle's math loader.
		/// </summary>
		public MathLoader pMaths;

		/// <summary>
		/// Passes the bundle, the stage size and a fixed true flag to AssetMap and does no loading
		/// of its own; the asset fields stay unset, or hold their initializer values, until
		/// InitializeAssets runs.
		/// </summary>
		public HavanaCubanaHDAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true )
		{
		}

		/// <summary>
		/// Loads assets in dependency order: textures, compositions and particle systems first,
		/// then the tile maps and the animation tables that wrap them, then the samples and the
		/// bangup array that aliases them, and finally the coordinate and math loaders.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Load Textures
			
			// Stuff that doesn't change from orientation to orientation:
			pTexture_ReelPlateDrawable = GetPhantomTextureFromJSON("BaseReelPlate");
			pTexture_FSReelPlateDrawable = GetPhantomTextureFromJSON("FSReelPlate");
			pTexture_CompassBackground = GetPhantomTextureFromJSON("CompassSpin");

			// Help Screen
			pTexture_Help_Background = GetPhantomTextureFromJSON("HelpBackground");
			pTexture_Help_Features = GetPhantomTextureFromJSON("Features");
			pTexture_Help_Paylines = GetPhantomTextureFromJSON("Paylines");
			pTexture_Help_PaylinesText = GetPhantomTextureFromJSON("PaylinesText");
			pTexture_Help_Pays = GetPhantomTextureFromJSON("Pays");
			// Slots follow page, then paragraph order, so page 2 starts at slot 1, page 3 at slot
			// 5, page 4 at slot 10 and page 5 at slot 15.
			pTextures_HelpPageParagraphs[0] = GetPhantomTextureFromJSON("Page1Symbols");
			pTextures_HelpPageParagraphs[1] = GetPhantomTextureFromJSON("Page2Paragraph1");
			pTextures_HelpPageParagraphs[2] = GetPhantomTextureFromJSON("Page2Paragraph2");
			pTextures_HelpPageParagraphs[3] = GetPhantomTextureFromJSON("Page2Paragraph3");
			pTextures_HelpPageParagraphs[4] = GetPhantomTextureFromJSON("Page2Paragraph4");
			pTextures_HelpPageParagraphs[5] = GetPhantomTextureFromJSON("Page3Paragraph1");
			pTextures_HelpPageParagraphs[6] = GetPhantomTextureFromJSON("Page3Paragraph2");
			pTextures_HelpPageParagraphs[7] = GetPhantomTextureFromJSON("Page3Paragraph3");
			pTextures_HelpPageParagraphs[8] = GetPhantomTextureFromJSON("Page3Paragraph4");
			pTextures_HelpPageParagraphs[9] = GetPhantomTextureFromJSON("Page3Paragraph5");
			pTextures_HelpPageParagraphs[10] = GetPhantomTextureFromJSON("Page4Paragraph1");
			pTextures_HelpPageParagraphs[11] = GetPhantomTextureFromJSON("Page4Paragraph2");
			pTextures_HelpPageParagraphs[12] = GetPhantomTextureFromJSON("Page4Paragraph3");
			pTextures_HelpPageParagraphs[13] = GetPhantomTextureFromJSON("Page4Paragraph4");
			pTextures_HelpPageParagraphs[14] = GetPhantomTextureFromJSON("Page4Paragraph5");
			pTextures_HelpPageParagraphs[15] = GetPhantomTextureFromJSON("Page5Paragraph1");
			pTextures_HelpPageParagraphs[16] = GetPhantomTextureFromJSON("Page5Paragraph2");
			pTextures_HelpPageParagraphs[17] = GetPhantomTextureFromJSON("Page5Paragraph3");
			pTextures_HelpPageParagraphs[18] = GetPhantomTextureFromJSON("Page5Paragraph4");
			pTextures_HelpPageParagraphs[19] = GetPhantomTextureFromJSON("Page5Paragraph5");
			// Page 6 has a single paragraph, stored in the last slot of the 22-slot array.
			pTextures_HelpPageParagraphs[21] = GetPhantomTextureFromJSON("Page6Paragraph1");

			// Load Animated Images
			pAEC_Logo = GetAeComposition("LogoAECompData");
			// Every composition is requested by the name of its "AECompData" entry; a name that
			// does not match the bundle affects only the field it is assigned to.
			pAEC_BigWin = GetAeComposition("BigWinAECompData");
			pAEC_Congas = GetAeComposition("CongasAECompData");
			pAEC_FiveOfAKind = GetAeComposition("FiveOfAKindAECompData");
			pAEC_Highlight = GetAeComposition("SymbolHighlightAECompData");
			pAEC_Highlight_FS = GetAeComposition("FSSymbolHighlightAECompData");
			// The bonus symbol's composition is loaded from the "SymbolFreeGames" data, the same
			// image name that the bonus tile map below is built from.
			pAEC_SymbolBonus = GetAeComposition("SymbolFreeGamesAECompData");
			pAEC_SymbolWild = GetAeComposition("SymbolWildAECompData");
			// The wild is loaded in both base and free-games form here; the free-games versions of
			// symbols A to J follow after the base ones.
			pAEC_FS_SymbolWild = GetAeComposition("FSSymbolWildAECompData");
			pAEC_SymbolA_CigarBox = GetAeComposition("SymbolAAECompData");
			pAEC_SymbolB_Rum = GetAeComposition("SymbolBAECompData");
			pAEC_SymbolC_Mojito = GetAeComposition("SymbolCAECompData");
			pAEC_SymbolD_Dominoes = GetAeComposition("SymbolDAECompData");
			pAEC_SymbolE_Cigars = GetAeComposition("SymbolEAECompData");
			pAEC_SymbolF_Maracas = GetAeComposition("SymbolFAECompData");
			pAEC_SymbolG_Ace = GetAeComposition("SymbolGAECompData");
			pAEC_SymbolH_King = GetAeComposition("SymbolHAECompData");
			pAEC_SymbolI_Queen = GetAeComposition("SymbolIAECompData");
			pAEC_SymbolJ_Jack = GetAeComposition("SymbolJAECompData");
			pAEC_FS_SymbolA_CigarBox = GetAeComposition("FSSymbolAAECompData");
			pAEC_FS_SymbolB_Rum = GetAeComposition("FSSymbolBAECompData");
			pAEC_FS_SymbolC_Mojito = GetAeComposition("FSSymbolCAECompData");
			pAEC_FS_SymbolD_Dominoes = GetAeComposition("FSSymbolDAECompData");
			pAEC_FS_SymbolE_Cigars = GetAeComposition("FSSymbolEAECompData");
			pAEC_FS_SymbolF_Maracas = GetAeComposition("FSSymbolFAECompData");
			pAEC_FS_SymbolG_Ace = GetAeComposition("FSSymbolGAECompData");
			pAEC_FS_SymbolH_King = GetAeComposition("FSSymbolHAECompData");
			pAEC_FS_SymbolI_Queen = GetAeComposition("FSSymbolIAECompData");
			pAEC_FS_SymbolJ_Jack = GetAeComposition("FSSymbolJAECompData");

			//Load Particle Systems
			pParticleSystem_BigWinBG = GetParticleSystem("BigWinBackground");
			pParticleSystem_FreeGamesIntroAndLoop = GetParticleSystem("FreeGamesIntroAndLoop");
			pParticleSystem_FreeGamesOutro = GetParticleSystem("FreeGamesOutro");
			pParticleSystem_AwardScreenIntroAndLoop = GetParticleSystem("AwardScreenIntroAndLoop");
			pParticleSystem_AwardScreenOutro = GetParticleSystem("AwardScreenOutro");

			// One anticipation frame per reel. Clone is called on each fetched system, so each of
			// the five slots holds the result of its own Clone call instead of one shared
			// reference.
			for (int i = 0;i < 5;i++)
				pParticleSystems_FullReelAnticipation[i] = GetParticleSystem("HavanaCubanaAnticipationFrame").Clone();

			// Each poof goes into the slot given by its WP value, so the array index matches the
			// WP value that is cast when this array is read.
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.A] = GetParticleSystem("WildPoofA");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.B] = GetParticleSystem("WildPoofB");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.C] = GetParticleSystem("WildPoofC");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.D] = GetParticleSystem("WildPoofD");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.E] = GetParticleSystem("WildPoofE");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.F] = GetParticleSystem("WildPoofF");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.G] = GetParticleSystem("WildPoofG");
			pParticleSystems_PoofWilds[(int)HydraReelSlotGame.WP.H] = GetParticleSystem("WildPoofH");

			// Directional on FS is different texture.
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.A] = GetParticleSystem("FSWildPoofA");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.B] = GetParticleSystem("FSWildPoofB");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.C] = GetParticleSystem("FSWildPoofC");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.D] = GetParticleSystem("FSWildPoofD");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.E] = GetParticleSystem("FSWildPoofE");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.F] = GetParticleSystem("FSWildPoofF");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.G] = GetParticleSystem("FSWildPoofG");
			pParticleSystems_FSPoofWilds[(int)HydraReelSlotGame.WP.H] = GetParticleSystem("FSWildPoofH");

			// Activate full offset, and new Clipping style on the wild poofs.
			for (int i = 0;i < 8;i++)
			{
				// The loop visits indexes 0 to 7 of both arrays, so every one of those slots must
				// have been filled by the WP-indexed assignments above before these calls run.
				pParticleSystems_PoofWilds[i].ActivateFullOffset(true);
				pParticleSystems_PoofWilds[i].ActivateNewStyleClipping();
				pParticleSystems_FSPoofWilds[i].ActivateFullOffset(true);
				pParticleSystems_FSPoofWilds[i].ActivateNewStyleClipping();
			}

			// TileMaps used for drawing the symbols in the Reel Strip
			string[] str1 = new string[14] { "SymbolWild", "SymbolA", "SymbolB", "SymbolC", "SymbolD", "SymbolE", "SymbolF", "SymbolG", "SymbolH", "SymbolI", "SymbolJ", "CompassChange", "SymbolFreeGames", "SymbolWild" };
			// Keeps str1's order position for position. Slots 1 to 10 and the last slot use the FS
			// images; slot 0 stays the base wild, and slots 11 and 12 stay the compass-change and
			// free-games images in both lists.
			string[] str12 = new string[14] { "SymbolWild", "FSSymbolA", "FSSymbolB", "FSSymbolC", "FSSymbolD", "FSSymbolE", "FSSymbolF", "FSSymbolG", "FSSymbolH", "FSSymbolI", "FSSymbolJ", "CompassChange", "SymbolFreeGames", "FSSymbolWild" };
			string[] str2 = new string[1] { "SymbolFreeGames" };
			string[] str3 = new string[2] { "Arrow01", "Arrow02" };
			string[] str4 = new string[1] {"InfoText1"};
			string[] str5 = new string[1] {"InfoText2"};
			string[] str6 = new string[1] {"InfoText3"};
			string[] str7 = new string[1] {"InfoText4"};
			// Index 0 is the base compass-change image and index 1 the free-games one; the
			// animation tables select between them with their third argument.
			string[] str8 = new string[2] { "CompassChange", "FGCompassChange"};

			// These maps must be built before the animation tables below, because the WILD, BONUS
			// and compass entries take them as constructor arguments.
			pTileMap_MainStaticSymbols = GetPhantomTileMap(str1);
			pTileMap_FreeStaticSymbols = GetPhantomTileMap(str12);
			pTileMap_CompassSymbol = GetPhantomTileMap(str8);
			pTileMap_CompassArrow = GetPhantomTileMap(str3);
			pTileMap_BonusSymbol = GetPhantomTileMap(str2);

			pTileMap_InfoTexts_01 = GetPhantomTileMap(str4);
			pTileMap_InfoTexts_02 = GetPhantomTileMap(str5);

			pTileMap_InfoTextsFS_01 = GetPhantomTileMap(str6);
			pTileMap_InfoTextsFS_02 = GetPhantomTileMap(str7);

			// TileMaps for animations of symbols
			pAnims_Main = new AnimatingTileMap[14];
			// Symbols A to J pass no tile map and their own SP value as the third argument.
			pAnims_Main[(int)HydraReelSlotGame.SP.A] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.A, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.B] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.B, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.C] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.C, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.D] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.D, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.E] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.E, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.F] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.F, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.G] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.G, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.H] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.H, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.I] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.I, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.J] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.J, 0);
			// The wild entry uses the main static symbol map with its SP value as the third
			// argument; in the free table the free static map takes this role.
			pAnims_Main[(int)HydraReelSlotGame.SP.WILD] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, (int)HydraReelSlotGame.SP.WILD, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.BONUS] = new AnimatingTileMap(pTileMap_BonusSymbol, null, 0, 0);
			// Both compass entries in the main table share the compass tile map with 0 as the
			// third argument, which is the position of "CompassChange" in str8.
			pAnims_Main[(int)HydraReelSlotGame.SP.CHANGE_COMPASS] = new AnimatingTileMap(pTileMap_CompassSymbol, null, 0, 0);
			pAnims_Main[(int)HydraReelSlotGame.SP.CHANGE_COMPASS_FS] = new AnimatingTileMap(pTileMap_CompassSymbol, null, 0, 0);

			// Same 14-entry layout as pAnims_Main, so the same SP value reaches the matching entry
			// in either table.
			pAnims_Free = new AnimatingTileMap[14];
			pAnims_Free[(int)HydraReelSlotGame.SP.A] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.A, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.B] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.B, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.C] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.C, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.D] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.D, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.E] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.E, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.F] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.F, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.G] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.G, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.H] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.H, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.I] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.I, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.J] = new AnimatingTileMap(null, null, (int)HydraReelSlotGame.SP.J, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.WILD] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, (int)HydraReelSlotGame.SP.WILD, 0);
			pAnims_Free[(int)HydraReelSlotGame.SP.BONUS] = new AnimatingTileMap(pTileMap_BonusSymbol, null, 0, 0);
			// Passes 1 where the main table passes 0; position 1 of str8 is "FGCompassChange".
			pAnims_Free[(int)HydraReelSlotGame.SP.CHANGE_COMPASS] = new AnimatingTileMap(pTileMap_CompassSymbol, null, 1, 0);
			// Unlike the main table, this entry uses the free static symbol map with its own SP
			// value, not the compass map.
			pAnims_Free[(int)HydraReelSlotGame.SP.CHANGE_COMPASS_FS] = new AnimatingTileMap(pTileMap_FreeStaticSymbols, null, (int)HydraReelSlotGame.SP.CHANGE_COMPASS_FS, 0);
			
			// Load Tally Font
			pFont_TallyFont = GetPhantomFont("Fonts", "TallyFont_");
			
			// Samples:
            pSample_Cuba_BigWin = GetPhantomSample("Cuba_BigWin", true);
            pSample_Cuba_CoinBurst = GetPhantomSample("Cuba_CoinBurst", true);
            pSample_Cuba_CoinCashBurst = GetPhantomSample("Cuba_CoinCashBurst", true);
            pSample_Cuba_DWild_Change = GetPhantomSample("Cuba_DWild_Change", true);
            pSample_Cuba_DWild_Hit = GetPhantomSample("Cuba_DWild_Hit", true);
            pSample_Cuba_DWild_Spin = GetPhantomSample("Cuba_DWild_Spin", true);
            pSample_Cuba_FGAlarm_Fade2Sec = GetPhantomSample("Cuba_FGAlarm_Fade2Sec", true);
            pSample_Cuba_FGButtonWait = GetPhantomSample("Cuba_FGButtonWait", true);
            pSample_Cuba_FGMusicIntro_01 = GetPhantomSample("Cuba_FGMusicIntro_01", true);
            pSample_Cuba_FGMusicLoop_01 = GetPhantomSample("Cuba_FGMusicLoop_01", true);
            pSample_Cuba_FGMusicOutroMix_01 = GetPhantomSample("Cuba_FGMusicOutroMix_01", true);
            pSample_Cuba_FiveOfKind = GetPhantomSample("Cuba_FiveOfKind", true);
            pSample_Cuba_Precog_DWild = GetPhantomSample("Cuba_Precog_DWild", true);
            pSample_HC_INTRO = GetPhantomSample("HC_INTRO", true);
            pSample_SJSFGRack = GetPhantomSample("SJSFGRack", true);
            pSample_SJSFGRackEnd = GetPhantomSample("SJSFGRackEnd", true);
            pSample_ST_BG_ReelStop1_4 = GetPhantomSample("ST_BG_ReelStop1_4", true);
            pSample_ST_BG_ReelStop5 = GetPhantomSample("ST_BG_ReelStop5", true);
            pSample_ST1_BG_Ant2 = GetPhantomSample("ST1_BG_Ant2", true);
            pSample_ST1_BG_Ant3 = GetPhantomSample("ST1_BG_Ant3", true);
            pSample_ST1_BG_CR1 = GetPhantomSample("ST1_BG_CR1", true);
            pSample_ST1_BG_CR2 = GetPhantomSample("ST1_BG_CR2", true);
            pSample_ST1_BG_CR3 = GetPhantomSample("ST1_BG_CR3", true);
            pSample_ST1_BG_CR4 = GetPhantomSample("ST1_BG_CR4", true);
            pSample_ST1_BG_CR5 = GetPhantomSample("ST1_BG_CR5", true);
            pSample_ST1_BG_CR6 = GetPhantomSample("ST1_BG_CR6", true);
            pSample_ST1_BG_CR7 = GetPhantomSample("ST1_BG_CR7", true);
            pSample_ST1_BG_CR8 = GetPhantomSample("ST1_BG_CR8", true);
            pSample_ST1_BG_CR9 = GetPhantomSample("ST1_BG_CR9", true);
			
			// Bangup Samples
			pSamples_Bangups[0] = pSample_ST1_BG_CR1;
			pSamples_Bangups[1] = pSample_ST1_BG_CR2;
			pSamples_Bangups[2] = pSample_ST1_BG_CR3;
			pSamples_Bangups[3] = pSample_ST1_BG_CR4;
			pSamples_Bangups[4] = pSample_ST1_BG_CR5;
			pSamples_Bangups[5] = pSample_ST1_BG_CR6;
			pSamples_Bangups[6] = pSample_ST1_BG_CR7;
			pSamples_Bangups[7] = pSample_ST1_BG_CR8;
			pSamples_Bangups[8] = pSample_ST1_BG_CR9;
			
			// Load hydra coords.
			pSlotCoords = GetCoordLoader("HavanaCubanaHDMobileCoords");
			
			// Load maths data
			pMaths = GetMathLoader();
		}
	};
}

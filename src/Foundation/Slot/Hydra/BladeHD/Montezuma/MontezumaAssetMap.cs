/*
 * Loads every asset the Montezuma game reads from its bundle and keeps each one in a public field
 * for other game code to use. InitializeAssets runs the base setup first and then fills the fields
 * in a fixed sequence: coordinate and math loaders, fonts, textures, samples, symbol tile maps, AE
 * compositions and the flame particle system. Each asset is looked up by a string name in the
 * bundle, so a field's name need not match its asset's name. These reference fields stay null
 * until InitializeAssets has assigned them.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class MontezumaAssetMap : AssetMap
	{
		//Coord Loaders
		public CoordLoader cl_Montezuma;
		
		//Math Loaders
		public MathLoader ml_Montezuma;
		/// <summary>
		/// Twelve entries once InitSymbolTextures runs: indices 0 to 10 are the regular symbols in
		/// the order of its name list, and index 11 is the bonus disk symbol.
		/// </summary>
		public AnimatingTileMap[] pAnim_MainSymbols;
		/// <summary>
		/// Same layout as the main symbol array, built from the small versions of the same names,
		/// so one index selects the same symbol in both arrays.
		/// </summary>
		public AnimatingTileMap[] pAnim_MiniSymbols;

		//Normal Fonts
		public PhantomFont pFont_PayFont;
		public PhantomFont pFont_MiniPayFont;

		//TEXTURES (Small list)
		public PhantomTexture[] pTexture_PaychartPages;
		public PhantomTexture pTexture_PLT_Reel_L0_BottomBlocker;
		public PhantomTexture pTexture_FRM_Reel_L1_MainSymPlate_Body, pTexture_FRM_Reel_L1_MainSymPlate_Bottom, pTexture_FRM_Reel_L1_MainSymPlate_Top, pTexture_FRM_Reel_L1_MainSymPlate_Left, pTexture_FRM_Reel_L1_MainSymPlate_Right;
		
		public PhantomTexture pTexture_PLT_XX_Back_L0;
		public PhantomTexture pTexture_SYM_BG_DiskShadow;
		public PhantomTexture pTexture_SYM_BG_DefaultShadow;
		/// <summary>
		/// Three entries, in order: bonus, lines and scatter-pay tally text; the pays tally is kept
		/// in its own field instead of a fourth slot.
		/// </summary>
		public PhantomTexture[] pTexture_miniReelTextTextures;
		public PhantomTexture pTexture_Winstack_Pays;
		
		public PhantomTexture pTexture_Winstack_MiniReelFrame;
		public PhantomTexture pTexture_CEL_B0_Over_BonusGuarantee_Small;
		public PhantomTexture pTexture_INF_FS_Over_L0_Backdrop;
		
		public PhantomTexture pTexture_INF_FS_Over_L1_logo_winstack;
		public PhantomTexture pTexture_INF_FS_Over_L1_winstack_bonustriggered;
		public PhantomTexture pTexture_INF_FS_Over_L1_winstack_fsawarded;
		public PhantomTexture pTexture_INF_FS_Over_L1_winstack_touchstart_small;
		
		public PhantomTexture pTexture_INF_FS_Over_L1_Adding_Spins_At_Info;
		public PhantomTexture pTexture_INF_FS_Over_L1_More_FSpins_Info;
		public PhantomTexture pTexture_INF_FS_Over_L1_More_FSpin_Info;
		public PhantomTexture pTexture_INF_FS_Over_L1_Last_FS_Info;
		
		public PhantomTexture pTexture_INF_FS_Over_L3_MoreFreeSpins_Main;
		public PhantomTexture pTexture_INF_FS_Over_L3_MoreFreeSpins_Top;
		public PhantomTexture pTexture_INF_FS_Over_L3_MoreFreeSpins_Bottom;

		//Bonus Game, Sheen
		public PhantomTexture pTexture_CEL_BO_Over_L0_MultiplierWheel;
		
		public PhantomTexture[] pTexture_CEL_BO_Over_L1_NumbersSpinParts; // East, West, North, South
								
		//Samples
		public PhantomSample pSample_10xSFX, pSample_BigWheelSpin, pSample_BigWheelStop, pSample_MontezumaMusicEnding, pSample_MontezumaMusicIntro, pSample_MontezumaMusicIntroLoop, pSample_MontezumaMusicLoop, pSample_MontFireball, pSample_SmallWheelSpin, pSample_SmallWheelStop, pSample_BonusGuarantee;
		
		//ANIMATIING AE COMPS - Short list
		public AnimatingAEComposition ae_BigSpinningWheel, ae_SmallWheel_Sheen, ae_LittleSpinningWheel;
		public AnimatingAEComposition ae_TempleGlows;
		
		//PARTICLE SYSTEMS
		public PhantomParticleSystem pPart_FlameTransition;
		/// <summary>
		/// Passes the bundle and stage size on to AssetMap with a fixed true flag; the assets
		/// themselves are loaded in InitializeAssets.
		/// </summary>
		public MontezumaAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{

		}
		
		protected override void InitializeAssets()
		{
			// Runs before any Montezuma lookup, so everything loaded below comes after AssetMap's
			// own setup.
			base.InitializeAssets();

			// Load all the Load Coords
			cl_Montezuma = base.GetCoordLoader("Montezuma_Coords_Unity");
			
			// Load the math loaders
			ml_Montezuma = base.GetMathLoader();

			// Load all the phantom fonts
			InitPhantomFonts();
			
			// Load all the Phantom Textures
			InitPhantomTextures();
			
			// Init all the Samples
			InitPhantomSamples();
			
			// Init all the animating tile map textures
			InitSymbolTextures();
			
			
			// AE COMP ASSETS
			this.ae_BigSpinningWheel = GetAeComposition("BigSpinningWheelAECompData");
			this.ae_SmallWheel_Sheen = GetAeComposition("SmallWheel_SheenAECompData");
			this.ae_TempleGlows = GetAeComposition("TempleGlowsAECompData");
			this.ae_LittleSpinningWheel = GetAeComposition("LittleSpinningWheelAECompData");
            pPart_FlameTransition = base.GetParticleSystem("FlameTransition");		

		}
		
		/// <summary>
		/// Both fonts come from the same Fonts1 source and differ only in the name prefix passed
		/// with it.
		/// </summary>
		void InitPhantomFonts()
		{
			// FONTS
			pFont_PayFont = GetPhantomFont ("Fonts1", "PayFont_");
			pFont_MiniPayFont = GetPhantomFont ("Fonts1", "MiniPayFont_"); 
		}
		
		void InitPhantomTextures()
		{
			// Four pages held at indices 0 to 3; the asset names skip numbers, so a page's index
			// is its position here, not the number in its name.
			pTexture_PaychartPages = new PhantomTexture[4];
			pTexture_PaychartPages[0] = base.GetPhantomTextureFromJSON("PAY_PO_00");
			pTexture_PaychartPages[1] = base.GetPhantomTextureFromJSON("PAY_PO_03");
			pTexture_PaychartPages[2] = base.GetPhantomTextureFromJSON("PAY_PO_04");
			pTexture_PaychartPages[3] = base.GetPhantomTextureFromJSON("PAY_PO_06");
			
			pTexture_PLT_XX_Back_L0 = base.GetPhantomTextureFromJSON("PLT_XX_Back_L0");
			pTexture_PLT_Reel_L0_BottomBlocker = base.GetPhantomTextureFromJSON("PLT_Reel_L0_BottomBlocker");
			//Main reel
			pTexture_FRM_Reel_L1_MainSymPlate_Body= base.GetPhantomTextureFromJSON("FRM_Reel_L1_MainSymPlate_1_Pixel_Background_Sh");
			pTexture_FRM_Reel_L1_MainSymPlate_Bottom = base.GetPhantomTextureFromJSON("FRM_Reel_L1_MainSymPlate_Bottom");
			pTexture_FRM_Reel_L1_MainSymPlate_Top = base.GetPhantomTextureFromJSON("FRM_Reel_L1_MainSymPlate_Top");
			pTexture_FRM_Reel_L1_MainSymPlate_Left = base.GetPhantomTextureFromJSON("FRM_Reel_L1_MainSymPlate_LeftEdge");
			pTexture_FRM_Reel_L1_MainSymPlate_Right = base.GetPhantomTextureFromJSON("FRM_Reel_L1_MainSymPlate_RightEdge");
			
			//INFO BAR
			pTexture_INF_FS_Over_L0_Backdrop = GetPhantomTextureFromJSON("INF_FS_Over_L0_Backdrop");
			
			pTexture_INF_FS_Over_L1_logo_winstack = GetPhantomTextureFromJSON("INF_FS_Over_L1_logo_winstack");
			pTexture_INF_FS_Over_L1_winstack_bonustriggered = GetPhantomTextureFromJSON("INF_FS_Over_L1_winstack_bonustriggered");
			pTexture_INF_FS_Over_L1_winstack_fsawarded = GetPhantomTextureFromJSON("INF_FS_Over_L1_winstack_fsawarded");
			pTexture_INF_FS_Over_L1_winstack_touchstart_small = GetPhantomTextureFromJSON("INF_FS_Over_L1_winstack_touchstart_small");
			
			
			// Same kind of mismatch: the main panel field loads the asset whose name ends in
			// _Main_End.
			pTexture_INF_FS_Over_L3_MoreFreeSpins_Main = GetPhantomTextureFromJSON("INF_FS_Over_L3_MoreFreeSpins_Main_End");
			pTexture_INF_FS_Over_L3_MoreFreeSpins_Top = GetPhantomTextureFromJSON("INF_FS_Over_L3_MoreFreeSpins_Top");
			pTexture_INF_FS_Over_L3_MoreFreeSpins_Bottom = GetPhantomTextureFromJSON("INF_FS_Over_L3_MoreFreeSpins_Bottom");
			
			pTexture_INF_FS_Over_L1_Adding_Spins_At_Info = GetPhantomTextureFromJSON("INF_FS_Over_L1_Adding_Spins_At_Info");
			pTexture_INF_FS_Over_L1_More_FSpins_Info = GetPhantomTextureFromJSON("INF_FS_Over_L1_More_FSpins_Info");
			pTexture_INF_FS_Over_L1_More_FSpin_Info = GetPhantomTextureFromJSON("INF_FS_Over_L1_More_FSpin_Info");
			pTexture_INF_FS_Over_L1_Last_FS_Info = GetPhantomTextureFromJSON("INF_FS_Over_L1_Last_FS_Info");			
			
			
			
			pTexture_SYM_BG_DiskShadow = base.GetPhantomTextureFromJSON("SYM_BG_DiskShadow");
			pTexture_SYM_BG_DefaultShadow = base.GetPhantomTextureFromJSON("SYM_BG_DefaultShadow");
			
			
			// BONUS/SHEEN
			pTexture_CEL_BO_Over_L0_MultiplierWheel = base.GetPhantomTextureFromJSON("CEL_BO_Over_L0_MultiplierWheel");
			
			// Filled in the direction order given on the field, so any code indexing this array
			// depends on that order.
			pTexture_CEL_BO_Over_L1_NumbersSpinParts = new PhantomTexture[4];
			pTexture_CEL_BO_Over_L1_NumbersSpinParts[0] = base.GetPhantomTextureFromJSON("CEL_BO_Over_L1_NumbersSpin_E");
			pTexture_CEL_BO_Over_L1_NumbersSpinParts[1] = base.GetPhantomTextureFromJSON("CEL_BO_Over_L1_NumbersSpin_W");
			pTexture_CEL_BO_Over_L1_NumbersSpinParts[2] = base.GetPhantomTextureFromJSON("CEL_BO_Over_L1_NumbersSpin_N");
			pTexture_CEL_BO_Over_L1_NumbersSpinParts[3] = base.GetPhantomTextureFromJSON("CEL_BO_Over_L1_NumbersSpin_S");
			
			//MINI REEL STUFF!
			pTexture_miniReelTextTextures = new PhantomTexture[3];
			pTexture_miniReelTextTextures[0] = base.GetPhantomTextureFromJSON("INF_BG_Tally_BONUS!_small");
			pTexture_miniReelTextTextures[1] = base.GetPhantomTextureFromJSON("INF_BG_Tally_LINES_small");
			pTexture_miniReelTextTextures[2] = base.GetPhantomTextureFromJSON("INF_BG_Tally_SCATTERPAY_small");
			pTexture_Winstack_Pays = base.GetPhantomTextureFromJSON("INF_BG_Tally_PAYS_small");
			pTexture_Winstack_MiniReelFrame = base.GetPhantomTextureFromJSON("Winstack_MiniReel_Border");
			pTexture_CEL_B0_Over_BonusGuarantee_Small = base.GetPhantomTextureFromJSON("CEL_B0_Over_BonusGuarantee_Small");
		}
		
		void InitPhantomSamples()
		{
			pSample_10xSFX = GetPhantomSample("10xSFX", true);
			pSample_BigWheelSpin = GetPhantomSample("BigWheelSpin", true);
			pSample_BigWheelStop = GetPhantomSample("BigWheelStop", true);
			
			pSample_MontezumaMusicEnding = GetPhantomSample("MontezumaMusicEnding", true);
			pSample_MontezumaMusicIntro = GetPhantomSample("MontezumaMusicIntro", true);
			pSample_MontezumaMusicIntroLoop = GetPhantomSample("MontezumaMusicIntroLoop", true);
			pSample_MontezumaMusicLoop = GetPhantomSample("MontezumaMusicLoop", true);
			
			
			pSample_MontFireball = GetPhantomSample("MontFireball", true);
			
			
			pSample_SmallWheelSpin = GetPhantomSample("SmallWheelSpin", true);
			pSample_SmallWheelStop = GetPhantomSample("SmallWheelStop", true);
			
			// The bonus-guarantee sample is loaded from the asset named BoxingBell, so the field
			// name does not match the asset name.
			pSample_BonusGuarantee = GetPhantomSample("BoxingBell", true);
			
			
		}
		
		void InitSymbolTextures()
		{
			// The order of this list sets each symbol's index in the animation arrays below, and
			// the small list must keep the same order so main and mini entries match.
			string[] symbolTexture1 = {
				"SYM_BG_Pyramid",
				"SYM_BG_Chief",
				"SYM_BG_Pocahaunt",
				"SYM_BG_Eagle",
				"SYM_BG_Headress",
				"SYM_BG_Mask",
				"SYM_BG_Dragon",
				"SYM_BG_Ace",
				"SYM_BG_King",
				"SYM_BG_Queen",
				"SYM_BG_Jack",
			};
			string[] miniSymbolTexture = {
				"SYM_BG_Pyramid_small",
				"SYM_BG_Chief_small",
				"SYM_BG_Pocahaunt_small",
				"SYM_BG_Eagle_small",
				"SYM_BG_Headress_small",
				"SYM_BG_Mask_small",
				"SYM_BG_Dragon_small",
				"SYM_BG_Ace_small",
				"SYM_BG_King_small",
				"SYM_BG_Queen_small",
				"SYM_BG_Jack_small"
			};
			
			// The bonus disk gets its own one-name tile maps, apart from the regular symbol maps.
			string[] BonusSymbolTextures = {
				"SYM_BG_Disk"
			};
			
			string[] BonusMiniSymbolTextures = {
				"SYM_BG_Disk_small"
			};
			
			PhantomTileMap symTileMap1 = base.GetPhantomTileMap(symbolTexture1);
			PhantomTileMap miniTileMap = 	base.GetPhantomTileMap(miniSymbolTexture);
			PhantomTileMap BonusTileMap1 = base.GetPhantomTileMap(BonusSymbolTextures);
			PhantomTileMap BonusminiTileMap = 	base.GetPhantomTileMap(BonusMiniSymbolTextures);
			
			// Size 12 is the 11 regular symbols plus the bonus symbol; adding a symbol means
			// changing the array sizes, the loop bound and the bonus index together.
			pAnim_MainSymbols = new AnimatingTileMap[12];
			pAnim_MiniSymbols = new AnimatingTileMap[12];
			
			// Runs for i = 0 through 10, covering all 11 names, and passes i as the third argument
			// to both the main and the mini entry.
			for(byte i = 0; i <= 10; ++i)
			{
				pAnim_MainSymbols[i] = new AnimatingTileMap(symTileMap1, null, i, 0, 0, 16.0f, false, 0, 0, 0);
				pAnim_MiniSymbols[i] = new AnimatingTileMap(miniTileMap, null, i, 0, 0, 16.0f, false, 0, 0, 0);
			}
			//Bonus Symbol
			pAnim_MainSymbols[11] = new AnimatingTileMap(BonusTileMap1, null, 0, 0, 24, 10.0f, false, 0, 0, 0);
			// The mini bonus entry uses the same arguments as the regular entries, while the main
			// bonus entry above uses 24 and 10.0f in place of 0 and 16.0f; both pass 0 as the
			// third argument since their tile maps hold one name.
			pAnim_MiniSymbols[11] = new AnimatingTileMap(BonusminiTileMap, null, 0, 0, 0, 16.0f, false, 0, 0, 0);
		}
	}
}

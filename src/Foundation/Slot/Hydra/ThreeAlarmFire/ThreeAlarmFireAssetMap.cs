/*
 * Loads this game's assets from one bundle: coordinate and math JSON, the symbol dimmer texture,
 * mechanical seams and reel-stop overlays, help pages, reel plate and frame compositions, the
 * symbol tile map with one animating map per symbol, and the sound samples. InitializeAssets fills
 * the public fields, and ThreeAlarmFireSlotGame reads them directly. The seam list and overlay
 * arrays are read back from the MechanicalReelLoader after it has been configured.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ThreeAlarmFire {
	public class ThreeAlarmFireAssetMap : AssetMap {
		
		/// <summary>
		/// Both stay null until InitializeAssets runs; the slot game reads them while setting up
		/// coordinates and the math model.
		/// </summary>
		public CoordLoader cl_pCoords = null;
		public MathLoader ml_pMath = null;
		
		// Standard Textures
		public PhantomTexture pTexture_SymbolDimmer = null;
		public PhantomTileMap pTileMap_MainStaticSymbols = null;
		
		// Mechanical reel stuffs
		public PhantomArrayList<PhantomTexture> pList_SeamOptions = new PhantomArrayList<PhantomTexture>();
		
		public MechanicalReelLoader pMechanicalLoader = new MechanicalReelLoader(3,22);	// 3 reels, 22 MechReelFrames
		
		/// <summary>
		/// Indexed by symbol; entry i shows tile i of pTileMap_MainStaticSymbols.
		/// </summary>
		public AnimatingTileMap[] pAnimTileMap_Main = null;
		public AnimatingAEComposition[] ae_HelpPages = null;
		public AnimatingAEComposition ae_ReelPlate = null;
		public AnimatingAEComposition ae_ReelFrame = null;
		public AnimatingAEComposition[][][] ae_MechOverlays = new AnimatingAEComposition[3][][]; //3 Different reels, Each reels has 22 reelstrip possibilities. Each reelstrip possiblity has 2 overlays
		
		public PhantomSample[] pSamples_ReelSpin = null;
		public PhantomSample[] pSamples_CoinDrop = null;
		
		
		// Samples
		public PhantomSample pSample_Bangup_Loop_Slow = null;
		public PhantomSample pSample_MECH_SLOT_INTRO = null;
		public PhantomSample pSample_REEL_STOP_01 = null;
		public PhantomSample pSample_SmallPay = null;
		public PhantomSample pSample_Stinger = null;
		
		
		public ThreeAlarmFireAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {
		}

		protected override void InitializeAssets() {
			// The base class's assets are loaded before this game's own.
			base.InitializeAssets();
			
			//Grab JSON ASsets
			cl_pCoords = GetCoordLoader("ThreeAlarmFireHD_UNITY");
			ml_pMath = GetMathLoader();
			pTexture_SymbolDimmer = GetPhantomTextureFromJSON ("SymbolDimmer");
			
			
			// The loader method is passed as a delegate, so the mechanical loader fetches each
			// seam texture itself; the list is only read back after this call.
			pMechanicalLoader.SetListOfSeamOptions(GetPhantomTextureFromJSON, "Seam0", "", 8);
			pList_SeamOptions = pMechanicalLoader.GetListOfSeamsOptions();
			// Replaces the array allocated in the field initializer with the one the loader builds
			// from the matching compositions.
			ae_MechOverlays = pMechanicalLoader.GetMechOverlays(GetAeComposition, "Reel","_Reelstop");
			
			ae_HelpPages = new AnimatingAEComposition[2];
			ae_HelpPages[0] = GetAeComposition("HelpPage01_HelpPage01_AECompData");
			ae_HelpPages[1] = GetAeComposition("HelpPage02_HelpPage02_AECompData");
			
			ae_ReelPlate = GetAeComposition("Background_BaseGame_AECompData");
			ae_ReelFrame = GetAeComposition("Reelframe_Reelframe_AECompData");
			
			//Create the all symbol tilemaps for now
			pTileMap_MainStaticSymbols = GetPhantomTileMap(new string[]{"SymbolA", "SymbolB", "SymbolC", "SymbolD", "SymbolE", "SymbolF", "SymbolG", "SymbolH", "SymbolI", "SymbolJ", "SymbolBlank"});
			
			// Eleven maps, one per name in the tile map above, so frame index i lines up with
			// symbol index i.
			pAnimTileMap_Main = new AnimatingTileMap[11];
			for(int i = 0; i < 11; ++i) {
				pAnimTileMap_Main[i] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, i, 0, 0, 16f, false, 0f, 0, 0);
			}
			
			
			//Create our samples
			pSamples_ReelSpin = new PhantomSample[3];
			pSamples_CoinDrop = new PhantomSample[3];

			// Names take suffixes 1 to 3 from i + 1, so slot 0 holds the sample ending in 1.
			for(int i = 0; i<3; i++){
				pSamples_ReelSpin[i] = GetPhantomSample("ReelSpin" + (i+1).ToString(), true);
				pSamples_CoinDrop[i] = GetPhantomSample("RODtrigger" + (i+1).ToString(), true);
			}
			
			pSample_Bangup_Loop_Slow = GetPhantomSample("Bangup_Loop_Slow", true);
			pSample_MECH_SLOT_INTRO = GetPhantomSample("MECH_SLOT_INTRO", true);
			pSample_REEL_STOP_01 = GetPhantomSample("REEL_STOP_01", true);
			pSample_SmallPay = GetPhantomSample("SmallPay", true);
			pSample_Stinger = GetPhantomSample("Stinger1", true);
		}
	}
}

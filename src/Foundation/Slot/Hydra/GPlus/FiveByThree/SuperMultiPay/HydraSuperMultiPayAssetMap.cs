/*
 * Loads the Super Multi Pay game's textures, tile maps, a symbol anticipation animation, a rollup
 * font, sound samples and a screen coordinate loader into public fields, on top of what the base
 * map loads. InitializeAssets fills every field by asset name, and other classes then read the
 * fields directly, as HydraSuperMultiPaySlotCelebrations does with cl_SuperMultiPay. Until
 * InitializeAssets runs, the fields keep their initial values: null, arrays of nulls, or new
 * PhantomSample objects.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.SuperMultiPay
{
	/// <summary>
	/// A special asset map sub-class for Super Multi Pay, and initializes all the necessary asset items for use with it
	/// </summary>
	public class HydraSuperMultiPayAssetMap : AssetMap {
		/// <summary>
		/// Four slots. Slot 1 holds the same MenuMO texture as slot 2 only when
		/// HydraReelSlotGame.CONFIG_UsingMouseOvers is set, and is null otherwise, so code reading
		/// it must allow for null.
		/// </summary>
		public PhantomTexture[] pTextures_Menu = new PhantomTexture[4];
		public PhantomTexture pTexture_Dash;
		public PhantomTexture pTexture_FSRemaining;
		public PhantomTexture pTexture_LargeReelFrame;
		public PhantomTexture pTexture_SmallReelFrame;
		public PhantomTexture pTexture_CreditsWon;
		public PhantomTexture pTexture_SmallReelGlow;
		public PhantomTileMap pTileMap_BonusAwarded;
		public PhantomTileMap pTileMap_FreeSpinsAwarded;
		public PhantomTileMap pTileMap_SymbolAnticipation;
		public PhantomTileMap pTileMap_Transfer1High;
		public PhantomTileMap pTileMap_Transfer2High;
		public PhantomTileMap pTileMap_Transfer3High;
		public AnimatingTileMap pAnim_SymbolAnticipation;
		public PhantomFont pFont_Rollup;
		/// <summary>
		/// Nine entries each, filled so that index i holds the sample whose name ends in i + 1. For
		/// example, index 0 holds grp2_reelspin1 and index 8 holds grp2_reelspin9.
		/// </summary>
		public PhantomSample[] pSample_grp2_reelspin = new PhantomSample[9];
		public PhantomSample[] pSample_grp3_reelspin = new PhantomSample[9];
		/// <summary>
		/// These three start as new PhantomSample objects rather than null, and InitializeAssets
		/// replaces them with the samples it looks up.
		/// </summary>
		public PhantomSample pSample_REELSTOP_GRP_REELS = new PhantomSample();
		public PhantomSample pSample_SUPER_SYMBOL_TRANSFER = new PhantomSample();
		public PhantomSample pSample_SUPERWILD = new PhantomSample();
		/// <summary>
		/// HydraSuperMultiPaySlotCelebrations reads rectangles from this in its constructor, so
		/// this map must have run InitializeAssets before that object is built.
		/// </summary>
		public CoordLoader cl_SuperMultiPay;
		
		public HydraSuperMultiPayAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) :
		base(pBundle, stageWidth, stageHeight, true){
		}
		
		/// <summary>
		/// Initializes all the relevant assets, including fonts and sounds
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			
			pTextures_Menu[0] = GetPhantomTextureFromJSON("MenuButton");
			pTextures_Menu[1] = HydraReelSlotGame.CONFIG_UsingMouseOvers ? GetPhantomTextureFromJSON("MenuMO") : null;
			pTextures_Menu[2] = GetPhantomTextureFromJSON("MenuMO");
			pTextures_Menu[3] = GetPhantomTextureFromJSON("MenuGrey");
			pTexture_Dash = GetPhantomTextureFromJSON("Dash");
			pTexture_FSRemaining = GetPhantomTextureFromJSON("FSRemaining");
			pTexture_LargeReelFrame = GetPhantomTextureFromJSON("LargeReelFrame");
			pTexture_SmallReelFrame = GetPhantomTextureFromJSON("SmallReelFrame");
			pTexture_CreditsWon = GetPhantomTextureFromJSON("CreditsWon");
			pTexture_SmallReelGlow = GetPhantomTextureFromJSON("SmallReelGlow");
			pTileMap_BonusAwarded = GetPhantomTileMap("BonusAwarded_");
			pTileMap_FreeSpinsAwarded = GetPhantomTileMap("FreeSpinsAwarded_");
			pTileMap_SymbolAnticipation = GetPhantomTileMap("SymbolAnticipation_");
			pTileMap_Transfer1High = GetPhantomTileMap("Transfer1High_");
			pTileMap_Transfer2High = GetPhantomTileMap("Transfer2High_");
			pTileMap_Transfer3High = GetPhantomTileMap("Transfer3High_");
			// Must come after the SymbolAnticipation tile map lookup because it reads that map's
			// frame count: with 20 frames the animation spans frame 0 to frame 19. The same tile
			// map is passed as both of the first two arguments.
			pAnim_SymbolAnticipation = new AnimatingTileMap(pTileMap_SymbolAnticipation, pTileMap_SymbolAnticipation, 0, 0, 
				pTileMap_SymbolAnticipation.GetNumFrames() - 1, 16f);

			pFont_Rollup = GetPhantomFont("Font1","RollupFont_");

			pSample_grp2_reelspin[0] = GetPhantomSample("grp2_reelspin1", true);
			pSample_grp2_reelspin[1] = GetPhantomSample("grp2_reelspin2", true);
			pSample_grp2_reelspin[2] = GetPhantomSample("grp2_reelspin3", true);
			pSample_grp2_reelspin[3] = GetPhantomSample("grp2_reelspin4", true);
			pSample_grp2_reelspin[4] = GetPhantomSample("grp2_reelspin5", true);
			pSample_grp2_reelspin[5] = GetPhantomSample("grp2_reelspin6", true);
			pSample_grp2_reelspin[6] = GetPhantomSample("grp2_reelspin7", true);
			pSample_grp2_reelspin[7] = GetPhantomSample("grp2_reelspin8", true);
			pSample_grp2_reelspin[8] = GetPhantomSample("grp2_reelspin9", true);

			pSample_grp3_reelspin[0] = GetPhantomSample("grp3_reelspin1", true);
			pSample_grp3_reelspin[1] = GetPhantomSample("grp3_reelspin2", true);
			pSample_grp3_reelspin[2] = GetPhantomSample("grp3_reelspin3", true);
			pSample_grp3_reelspin[3] = GetPhantomSample("grp3_reelspin4", true);
			pSample_grp3_reelspin[4] = GetPhantomSample("grp3_reelspin5", true);
			pSample_grp3_reelspin[5] = GetPhantomSample("grp3_reelspin6", true);
			pSample_grp3_reelspin[6] = GetPhantomSample("grp3_reelspin7", true);
			pSample_grp3_reelspin[7] = GetPhantomSample("grp3_reelspin8", true);
			pSample_grp3_reelspin[8] = GetPhantomSample("grp3_reelspin9", true);

			pSample_REELSTOP_GRP_REELS = GetPhantomSample("REELSTOP_GRP_REELS", true);
			pSample_SUPER_SYMBOL_TRANSFER = GetPhantomSample("SUPER_SYMBOL_TRANSFER", true);
			pSample_SUPERWILD = GetPhantomSample("SUPERWILD", true);

            // The celebrations class fetches its big-win rectangles from this loader by index.
            cl_SuperMultiPay = GetCoordLoader("SuperMultiPayUnity_ScreenCoords");
		}
	}
}

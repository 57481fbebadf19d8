/*
 * Loads the G+ help-screen textures, coin spray, a set of fonts and the full-reel anticipation
 * animation from one bundle when InitializeAssets runs. Mouse-over textures are loaded only when
 * HydraReelSlotGame.CONFIG_UsingMouseOvers is set. The animation is built from the tile map loaded
 * just before it.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus
{
	public class HydraGPlusAssetMap : AssetMap 
	{
		//Help field
		public PhantomTexture pTexture_HelpInterface;
		/// <summary>
		/// Index 1 is loaded only with mouse-overs on, index 2 always gets the same mouse-over
		/// texture, index 3 the unclickable one, and index 0 is never set here.
		/// </summary>
		public PhantomTexture[] pTexture_HelpInterfaceNavigation_Previous 		= new PhantomTexture[4];
		public PhantomTexture[] pTexture_HelpInterfaceNavigation_ReturnToGame 	= new PhantomTexture[4];
		public PhantomTexture[] pTexture_HelpInterfaceNavigation_Next 			= new PhantomTexture[4];
		

		public PhantomParticleSystem pParticle_CoinSpray;
		
		public PhantomTileMap pTileMap_FullReelAnticipation;
		public PhantomTileMap pTileMap_Denoms;
			
		public AnimatingTileMap pAnim_FullReelAnticipation;
			
		public PhantomFont pFont_GPlus5x3WinMeterFont;
		public PhantomFont pFont_GPlus5x3FreeSpinsRemainingFont;
		
		public PhantomFont pFont_GPlus5x4WinMeterFont;
		public PhantomFont pFont_GPlus5x4BigWinMeterFont;
		public PhantomFont pFont_GPlus5x4AltFreeSpinsFont;
		public PhantomFont pFont_GPlus5x4BigWinPanelFont;
		
		public PhantomFont pFont_GPlusCreditsBetFont;
		public PhantomFont pFont_MessageFont;
		
		public HydraGPlusAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,stageWidth, stageHeight,true)
		{
		}
		protected override void InitializeAssets()
		{
			pTexture_HelpInterface				= this.GetPhantomTextureFromJSON("HelpInterface");
			if(HydraReelSlotGame.CONFIG_UsingMouseOvers)
				pTexture_HelpInterfaceNavigation_Previous[1] = this.GetPhantomTextureFromJSON("PrevMO");
			pTexture_HelpInterfaceNavigation_Previous[2] = this.GetPhantomTextureFromJSON("PrevMO");
			pTexture_HelpInterfaceNavigation_Previous[3] = this.GetPhantomTextureFromJSON("PrevUnclickable");
			if(HydraReelSlotGame.CONFIG_UsingMouseOvers)
				pTexture_HelpInterfaceNavigation_ReturnToGame[1] = this.GetPhantomTextureFromJSON("ReturnToGameMO");
			pTexture_HelpInterfaceNavigation_ReturnToGame[2] = this.GetPhantomTextureFromJSON("ReturnToGameMO");
			pTexture_HelpInterfaceNavigation_ReturnToGame[3] = this.GetPhantomTextureFromJSON("ReturnToGameUnclickable");
			if(HydraReelSlotGame.CONFIG_UsingMouseOvers)
				pTexture_HelpInterfaceNavigation_Next[1] = this.GetPhantomTextureFromJSON("NextMO");
			pTexture_HelpInterfaceNavigation_Next[2] = this.GetPhantomTextureFromJSON("NextMO");
			pTexture_HelpInterfaceNavigation_Next[3] = this.GetPhantomTextureFromJSON("NextUnclickable");
			
			pParticle_CoinSpray = GetParticleSystem("CoinSpray");
			
			// Every font comes from the same GPlusFonts source, told apart only by its name
			// prefix.
			pFont_GPlus5x3WinMeterFont				= GetPhantomFont("GPlusFonts","GPlus5x3WinMeterFont_");
			pFont_GPlus5x3FreeSpinsRemainingFont	= GetPhantomFont("GPlusFonts","GPlus5x3FreeSpinsRemainingFont_");
			
			pFont_GPlus5x4WinMeterFont				= GetPhantomFont("GPlusFonts","GPlus5x4WinMeterFont_");
			pFont_GPlus5x4BigWinMeterFont			= GetPhantomFont("GPlusFonts","GPlus5x4BigWinMeterFont_");
			pFont_GPlus5x4AltFreeSpinsFont			= GetPhantomFont("GPlusFonts","GPlus5x4AltFreeSpinsFont_");
			pFont_GPlus5x4BigWinPanelFont			= GetPhantomFont("GPlusFonts","GPlus5x4BigWinPanelFont_");
			
			pFont_GPlusCreditsBetFont				= GetPhantomFont("GPlusFonts","GPlusCreditsBetFont_");
			pFont_MessageFont						= GetPhantomFont("GPlusFonts","MessageFont_");
			int i;
			
			string[] sZodiacAnticipation = new string[15];
			
			// Two loops give 15 two-digit frame names: the first adds a leading zero for 01 to 09,
			// and the second covers 10 to 15 (i = 9 gives GPlusReelAnticipation_10).
			for(i = 0; i < 9; ++i)
			{
				sZodiacAnticipation[i] = "GPlusReelAnticipation_0" + (i + 1);
			}
			for(i = 9; i < 15; ++i)
			{
				sZodiacAnticipation[i] = "GPlusReelAnticipation_" + (i + 1);
			}
			
			pTileMap_FullReelAnticipation 			= GetPhantomTileMap(sZodiacAnticipation);
			
			// Built over the 15-frame tile map loaded just above, so it must stay after that line.
			pAnim_FullReelAnticipation 				= new AnimatingTileMap(pTileMap_FullReelAnticipation, 0, 14, 16f, true, 0f, 14);
		}
	}
}

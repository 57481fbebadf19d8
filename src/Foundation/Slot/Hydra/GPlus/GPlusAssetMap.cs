/*
 * Loads the shared G+ sounds, fonts, help-screen textures, coin spray and retrigger frames from
 * one bundle when InitializeAssets runs. The loops fill fixed-size arrays, so each array's length
 * has to cover the indices its loop writes.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus
{
	public class GPlusAssetMap : AssetMap 
	{
		/// <summary>
		/// 19 slots each: every bang-up is loaded, but stingers only at indices 3 to 18
		/// (GPLUSstinger4 to GPLUSstinger19), so indices 0 to 2 stay null.
		/// </summary>
		public PhantomSample[] pSample_BangUps 			= new PhantomSample[19];
		public PhantomSample[] pSample_Stingers 		= new PhantomSample[19];
		
		public PhantomSample[] pSamples_StoryboardMusic = new PhantomSample[9];
		
		public PhantomSample pSample_GPLUSBigWin;
		public PhantomSample pSample_GPLUSRB_BELLS3a;
		public PhantomSample pSample_GPLUSZBells;
		public PhantomSample pSample_GPLUSAnticipation;
		
		public PhantomSample pSample_GPLUSReelstop;
		
		public PhantomFont pFont_GPlusWinMeter;
		public PhantomFont pFont_MessageFont;


		public PhantomTexture pTexture_payChartNavigatorBackground;
		/// <summary>
		/// Four slots per button, but only indices 2 and 3 are loaded here; 0 and 1 stay null.
		/// </summary>
		public PhantomTexture[] pTexture_PaychartNavigationButton_Previous = new PhantomTexture[4];
		public PhantomTexture[] pTexture_PaychartNavigationButton_ReturnToGame = new PhantomTexture[4];
		public PhantomTexture[] pTexture_PaychartNavigationButton_Next = new PhantomTexture[4];


		public PhantomParticleSystem pParticle_CoinSpray;
		public PhantomTileMap pTileMap_Retrigger;
		
		public GPlusAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle,stageWidth, stageHeight,true)
		{
		}
		protected override void InitializeAssets()
		{
			// Fourteen frame names, built inside the 19-step loop while i is under 14 and padded
			// to two digits: i = 8 gives Retrigger_09 and i = 9 gives Retrigger_10.
			string[] sRetriggerSprites = new string[14];
				
			for(int i = 0; i < 19; ++i)
			{
				this.pSample_BangUps[i]			= this.GetPhantomSample("GPLUSbang" + (i+1),true);
				if(i >= 3)
					this.pSample_Stingers[i]	= this.GetPhantomSample("GPLUSstinger" + (i+1),true);

				if(i < 14)
					sRetriggerSprites[i] 		= "Retrigger_" + ((i +1) < 10 ? "0" + (i + 1) : (i + 1).ToString());
			}
			
			for(int i = 0; i < 9; ++i)
			{
				// Loads GPLUSreelspin1 to GPLUSreelspin9 into indices 0 to 8.
				pSamples_StoryboardMusic[i]		= this.GetPhantomSample("GPLUSreelspin" + (i + 1),true);
			}
			
			pTileMap_Retrigger					= this.GetPhantomTileMap(sRetriggerSprites);

			pSample_GPLUSBigWin					= this.GetPhantomSample("GPLUSbigwin",true);
			pSample_GPLUSRB_BELLS3a				= this.GetPhantomSample("GPLUSRB_BELLS3a",true);
			pSample_GPLUSZBells					= this.GetPhantomSample("GPLUSZBELL_03a2", true);
			pSample_GPLUSAnticipation			= this.GetPhantomSample("GPLUSanticipation",true);
			
			this.pSample_GPLUSReelstop			= this.GetPhantomSample("GPLUSreelstop",true);
			
			this.pFont_MessageFont				= this.GetPhantomFont("MessageFont", "MessageFont_");
			this.pFont_GPlusWinMeter			= this.GetPhantomFont("GPlusWinMeterFont","GPlusWinMeterFont_");

			pTexture_payChartNavigatorBackground	= this.GetPhantomTextureFromJSON("HelpInterface_HelpInterface");
			pTexture_PaychartNavigationButton_Previous[2] = this.GetPhantomTextureFromJSON("HelpInterface_PrevMO");
			pTexture_PaychartNavigationButton_Previous[3] = this.GetPhantomTextureFromJSON("HelpInterface_PrevUnclickable");

			pTexture_PaychartNavigationButton_ReturnToGame[2] = this.GetPhantomTextureFromJSON("HelpInterface_ReturnToGameMO");
			pTexture_PaychartNavigationButton_ReturnToGame[3] = this.GetPhantomTextureFromJSON("HelpInterface_ReturnToGameUnclickable");

			pTexture_PaychartNavigationButton_Next[2] = this.GetPhantomTextureFromJSON("HelpInterface_NextMO");
			pTexture_PaychartNavigationButton_Next[3] = this.GetPhantomTextureFromJSON("HelpInterface_NextUnclickable");

			pParticle_CoinSpray = GetParticleSystem("CoinSpray");
		}
	}
}

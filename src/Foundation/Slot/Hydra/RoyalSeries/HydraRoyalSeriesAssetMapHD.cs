/*
 * Loads the Royal Series HD game's textures, tile maps, fonts, layout coordinates, coin spray
 * particle system and sound samples into public fields that other game classes read. The
 * constructor only hands the bundle and stage size to AssetMap. The overridden InitializeAssets
 * then fills each field by asset name through the base class lookup helpers. Several groups sit in
 * fixed-size arrays whose slot order carries meaning: the progressive meter textures and fonts are
 * Grand, Major, Minor at 0, 1, 2, and the bangup and bonus symbol samples follow the numbering in
 * their asset names.
 */
using System.Collections;

using RENNOTIA.Foundation.Token;
using P31RestKit.REST.AmazonAWS;
using P31RestKit.SimpleJSON;
using RENNOTIA.Foundation.Core;
using Hashtable = System.Collections.Hashtable;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public class HydraRoyalSeriesAssetMapHD : AssetMap
	{
		/// <summary>
		/// Name of the layout coordinate set requested in InitializeAssets; the CoordLoader
		/// returned for it is kept in coordLoader.
		/// </summary>
		const string COORDS			= "RoyalSeriesHD_Unity";
		const string PARTICLE_COIN_SPRAY = "Coinspray";
		
		
		/// <summary>
		/// Slot 0 is Grand, 1 is Major and 2 is Minor, the same order as the PROGRESSIVE_GRAND,
		/// PROGRESSIVE_MAJOR and PROGRESSIVE_MINOR constants.
		/// </summary>
		public PhantomTexture[] pTextures_ProgressiveMeters = new PhantomTexture[3];
		
		public PhantomTexture pTexture_BonusPay;
		public PhantomTexture pTexture_BonusTriggered;
		public PhantomTexture pTexture_CreditsAwarded;
		public PhantomTexture pTexture_FreeSpinsAwarded;
		public PhantomTexture pTexture_RetriggerAwarded;
		public PhantomTexture pTexture_GrandProgressiveAwarded;
		public PhantomTexture pTexture_GrandProgressiveInfoBox;
		public PhantomTexture pTexture_InfoBox;
		public PhantomTexture pTexture_InitiatingSpinWin;
		public PhantomTexture pTexture_MajorProgressiveAwarded;
		public PhantomTexture pTexture_MajorProgressiveInfoBox;
		public PhantomTexture pTexture_MinorProgressiveAwarded;
		public PhantomTexture pTexture_MinorProgressiveInfoBox;
		public PhantomTexture pTexture_ScatterPay;
		public PhantomTexture pTexture_TouchToStart;
		public PhantomTexture pTexture_TriggerPay;
		public PhantomTexture pTexture_BlackInfoBox;
		public PhantomTexture pTexture_Win;
		public PhantomTexture pTexture_WinOnLine;
		public PhantomTexture pTexture_WhiteBox;
		
		/// <summary>
		/// Each tile map is built from three numbered frames in InitializeAssets.
		/// </summary>
		public PhantomTileMap pTileMap_FreeSpinsAwardedNumber;
		public PhantomTileMap pTileMap_AdditionalSpinsAwarded;
		
		/// <summary>
		/// Same Grand, Major, Minor slot order as pTextures_ProgressiveMeters.
		/// </summary>
		public PhantomFont[] pFonts_ProgressiveMeterFonts	= new PhantomFont[3];
		public PhantomFont pFont_MeterFont;
		public PhantomFont pFont_TallyFont;
		public PhantomFont pFont_WinLineFont;
		
		public CoordLoader coordLoader;
		
		public PhantomParticleSystem particle_CoinSpray;
		
		/// <summary>
		/// These initial instances are replaced by whatever GetPhantomSample returns in
		/// InitializeAssets. The array entries stay null until that method runs.
		/// </summary>
		public PhantomSample pSample_BIG_WIN_3B = new PhantomSample();
		/// <summary>
		/// Entries 0 to 4 hold the samples numbered 1 to 5 in their asset names.
		/// </summary>
		public PhantomSample[] pSamples_BONUS_SYMBOL_v3 = new PhantomSample[5];
		public PhantomSample pSample_BONUS_TRIGGERED = new PhantomSample();
		public PhantomSample pSample_COINDROP = new PhantomSample();
		/// <summary>
		/// Six entries. Entries 0 to 2 are the plain bangups and entries 3 to 5 are the NoButton
		/// variants.
		/// </summary>
		public PhantomSample[] pSamples_CORE_BANGUPS = new PhantomSample[6];
		public PhantomSample pSample_CORE_REELSTOP_V2 = new PhantomSample();
		
		/// <summary>
		/// Nothing is loaded here; every field below is assigned in InitializeAssets.
		/// </summary>
		public HydraRoyalSeriesAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
			
		}
	   
		protected override void InitializeAssets()
		{   
			pTextures_ProgressiveMeters[0] 			= GetPhantomTextureFromJSON("GrandProgressiveMeter");
			pTextures_ProgressiveMeters[1] 			= GetPhantomTextureFromJSON("MajorProgressiveMeter");
			pTextures_ProgressiveMeters[2] 			= GetPhantomTextureFromJSON("MinorProgressiveMeter");
			
			pTexture_BonusPay 						= GetPhantomTextureFromJSON("BonusPay");
			pTexture_BonusTriggered 				= GetPhantomTextureFromJSON("BonusTriggered");
			pTexture_CreditsAwarded                 = GetPhantomTextureFromJSON("CreditsAwarded");
			pTexture_FreeSpinsAwarded 				= GetPhantomTextureFromJSON("FreeSpinsAwarded");
			// The field name and the asset name differ: the retrigger texture is the asset named
			// AdditionalSpinsAwarded.
			pTexture_RetriggerAwarded 				= GetPhantomTextureFromJSON("AdditionalSpinsAwarded");
			pTexture_GrandProgressiveAwarded 		= GetPhantomTextureFromJSON("GrandProgressiveAwarded");
			pTexture_GrandProgressiveInfoBox 		= GetPhantomTextureFromJSON("GrandProgressiveInfoBox");
			pTexture_InfoBox 						= GetPhantomTextureFromJSON("InfoBox");
			pTexture_InitiatingSpinWin 				= GetPhantomTextureFromJSON("InitiatingSpinWin");
			pTexture_MajorProgressiveAwarded 		= GetPhantomTextureFromJSON("MajorProgressiveAwarded");
			pTexture_MajorProgressiveInfoBox 		= GetPhantomTextureFromJSON("MajorProgressiveInfoBox");
			pTexture_MinorProgressiveAwarded 		= GetPhantomTextureFromJSON("MinorProgressiveAwarded");
			pTexture_MinorProgressiveInfoBox 		= GetPhantomTextureFromJSON("MinorProgressiveInfoBox");
			pTexture_ScatterPay 					= GetPhantomTextureFromJSON("ScatterPay");
			pTexture_TouchToStart 					= GetPhantomTextureFromJSON("TouchToStart");
			pTexture_TriggerPay 					= GetPhantomTextureFromJSON("TriggerPay");
			pTexture_BlackInfoBox 					= GetPhantomTextureFromJSON("BlackInfoBox");
			pTexture_Win							= GetPhantomTextureFromJSON("Win");
			pTexture_WinOnLine						= GetPhantomTextureFromJSON("WinOnLine");
			pTexture_WhiteBox						= GetPhantomTextureFromJSON("WhiteBox");
					
		    // The frame names are passed in this order, so the tile map's frames follow the 01,
		    // 02, 03 numbering.
		    string[] fsAwardArray = new string[] {"FSAwarded_01", "FSAwarded_02", "FSAwarded_03"};
			pTileMap_FreeSpinsAwardedNumber = GetPhantomTileMap(fsAwardArray);
			
		    string[] addFsAwardArray = new string[] {"AdditionalSpinsAwarded_01", "AdditionalSpinsAwarded_02", "AdditionalSpinsAwarded_03"};
			pTileMap_AdditionalSpinsAwarded = GetPhantomTileMap(addFsAwardArray);
			
			// All progressive meter fonts come from the same Fonts1 source and are told apart only
			// by their glyph prefix.
			pFonts_ProgressiveMeterFonts[0] 		= GetPhantomFont("Fonts1", "GrandProgression_");
			pFonts_ProgressiveMeterFonts[1] 		= GetPhantomFont("Fonts1", "MajorProgression_");
			pFonts_ProgressiveMeterFonts[2] 		= GetPhantomFont("Fonts1", "MinorProgression_");
			
			pFont_MeterFont							= GetPhantomFont("Fonts1", "MeterFont_");
			pFont_TallyFont							= GetPhantomFont("Fonts1","TallyFont_");
			pFont_WinLineFont						= GetPhantomFont("Fonts1", "WinLine_");
			
			coordLoader 							= GetCoordLoader(COORDS);
			particle_CoinSpray 						= GetParticleSystem(PARTICLE_COIN_SPRAY);
			// Every sample in this method is requested with the same true flag.
			pSample_BIG_WIN_3B						= GetPhantomSample("BIG_WIN_3B", true);
			pSamples_BONUS_SYMBOL_v3[0] 			= GetPhantomSample("BONUS_SYMBOL_1v3", true);
			pSamples_BONUS_SYMBOL_v3[1] 			= GetPhantomSample("BONUS_SYMBOL_2v3", true);
			pSamples_BONUS_SYMBOL_v3[2] 			= GetPhantomSample("BONUS_SYMBOL_3v3", true);
			pSamples_BONUS_SYMBOL_v3[3] 			= GetPhantomSample("BONUS_SYMBOL_4v3", true);
			pSamples_BONUS_SYMBOL_v3[4] 			= GetPhantomSample("BONUS_SYMBOL_5v3", true);
			pSample_BONUS_TRIGGERED					= GetPhantomSample("BONUS_TRIGGERED", true);
			pSample_COINDROP						= GetPhantomSample("COINDROP", true);
			pSamples_CORE_BANGUPS[0] 				= GetPhantomSample("CORE_BANGUP_1b", true);
			pSamples_CORE_BANGUPS[1] 				= GetPhantomSample("CORE_BANGUP_2b", true);
			pSamples_CORE_BANGUPS[2] 				= GetPhantomSample("CORE_BANGUP_3b", true);
			// From here on, the fourth to sixth bangups use the NoButton asset variants.
			pSamples_CORE_BANGUPS[3] 				= GetPhantomSample("CORE_BANGUP_4bNoButton", true);
			pSamples_CORE_BANGUPS[4] 				= GetPhantomSample("CORE_BANGUP_5bNoButton", true);
			pSamples_CORE_BANGUPS[5] 				= GetPhantomSample("CORE_BANGUP_6bNoButton", true);
			pSample_CORE_REELSTOP_V2 				= GetPhantomSample("CORE_REELSTOP_V2", true);
		}
	}
}

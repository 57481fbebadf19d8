/*
 * Looks up every asset of the HD Reel Boost slots once, in InitializeAssets, and keeps them in
 * public fields that game code reads afterwards. The constructor only passes the bundle and stage
 * size on to AssetMap. The lookups run in a fixed order: the base set-up, the coordinate document,
 * then compositions, fonts, particles, samples, textures and tile maps, and last the reel-glow
 * grid. Numbered assets are named from 1 but stored from index 0, through the inline loops and
 * through GetNumberedSamples.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.ReelBoostHD
{
	/// <summary>
	/// Assets shared by the HD Reel Boost slots (bundle "HydraReelBoostHD.unity3d"): reel frame,
	/// heat meters and their sounds, six-of-a-kind compositions, reel anticipation glows, free-spin and
	/// retrigger art, pay details, big-win art, fonts, particles and celebration sounds.
	/// Every field stays null until InitializeAssets runs; asset names follow the field names
	/// without their type prefix.
	/// </summary>
	public class HydraReelBoostAssetMapHD : AssetMap
	{
		/// <summary>
		/// Passed to GetCoordLoader in InitializeAssets. The loader it returns is stored in both
		/// coordLoader_ReelBoost and assetMapCoordLoader.
		/// </summary>
		private const string _DOC_COORDS = "HydraReelBoostHD_Coords";

		/// <summary>
		/// After InitializeAssets this holds the same loader object as assetMapCoordLoader, so
		/// positions can be read through either field.
		/// </summary>
		public CoordLoader coordLoader_ReelBoost;

		/// <summary>
		/// Holds five compositions, with index i holding "6ofAKind(i+1)_AECompData". Index 0 is
		/// 6ofAKind1 and index 4 is 6ofAKind5.
		/// </summary>
		public AnimatingAEComposition[] aeComp_6ofAKinds;

		/// <summary>
		/// Anticipation glow per reel set (base, free) and reel (six reels); each entry is drawn by
		/// its own sprite.
		/// </summary>
		public PhantomParticleSystem[][] pSystem_ReelGlow;
		public PhantomFont pFont_CreditsWon;
		public PhantomFont pFont_FreeSpinsFont;
		public PhantomFont pFont_WhiteText;
		public PhantomParticleSystem pParticle_BigWinCoins;
		public PhantomParticleSystem pParticle_BigWinGems;
		public PhantomParticleSystem pParticle_BigWinStar;
		public PhantomParticleSystem pParticle_HeatMeterBase;
		public PhantomParticleSystem pParticle_HeatMeterFS;
		public PhantomSample pSample_6_OF_A_KIND;
		public PhantomSample pSample_ANTICIPATION;
		/// <summary>
		/// Holds eight samples, BangUp1 to BangUp8, at indices 0 to 7, filled by
		/// GetNumberedSamples.
		/// </summary>
		public PhantomSample[] pSample_BangUps;
		public PhantomSample pSample_HEATSHIELD_BLUE;
		public PhantomSample pSample_HEATSHIELD_GREEN;
		public PhantomSample pSample_HEATSHIELD_ORANGE;
		public PhantomSample pSample_HEATSHIELD_RED;
		public PhantomSample pSample_HEATSHIELD_YELLOW;
		public PhantomSample pSample_REVISEDBigWinwFX;
		public PhantomSample pSample_REVISEDMegaWinwFX;
		public PhantomSample pSample_REVISEDSuperWinwFX;
		public PhantomSample pSample_StartButton;
		/// <summary>
		/// Holds Stinger1 to Stinger8 at indices 0 to 7.
		/// </summary>
		public PhantomSample[] pSample_Stingers;
		/// <summary>
		/// Holds Exclamation1 to Exclamation4 at indices 0 to 3.
		/// </summary>
		public PhantomSample[] pSamples_Exclamations;
		public PhantomTexture pTexture_BWBorderWhiteRight;
		public PhantomTexture pTexture_BaseReelFrame;
		public PhantomTexture pTexture_BigWin;
		public PhantomTexture pTexture_BigWinBackground;
		public PhantomTexture pTexture_BigWinBoarder;
		public PhantomTexture pTexture_BigWinBoarderMeter;
		public PhantomTexture pTexture_CreditsWon;
		public PhantomTexture pTexture_FreeSpinText;
		public PhantomTexture pTexture_FreeSpinsAwarded;
		public PhantomTexture pTexture_FreeSpinsText;
		public PhantomTexture pTexture_LinesText;
		public PhantomTexture pTexture_MegaBigWin;
		public PhantomTexture pTexture_MoreSpins;
		public PhantomTexture pTexture_SuperBigWin;
		public PhantomTexture pTexture_TallyFrame;
		/// <summary>
		/// The touch-to-start textures have two-digit names, 01 to 03. The i + 1 naming of the
		/// numbered helpers would give TouchToStartButton1, so each is looked up by its full name.
		/// </summary>
		public PhantomTexture pTexture_TouchToStartButton01;
		public PhantomTexture pTexture_TouchToStartButton02;
		public PhantomTexture pTexture_TouchToStartButton03;
		public PhantomTileMap pTileMap_BigWinMeter;
		public PhantomTileMap pTileMap_HeatMeter;
		public PhantomTileMap pTileMap_PayDetailsGfx;

		/// <summary>
		/// Only forwards the bundle, the stage size and true for the base's last parameter to
		/// AssetMap. No asset is looked up here.
		/// </summary>
		public HydraReelBoostAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Each field is assigned from a single lookup. The only ordering that matters is that the
		/// coordinate loader is set right after the base set-up.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			coordLoader_ReelBoost = GetCoordLoader(_DOC_COORDS);
			// Replaces whatever the base set-up left in assetMapCoordLoader. That is why this
			// assignment follows base.InitializeAssets and does not come before it.
			assetMapCoordLoader = coordLoader_ReelBoost;

			// The array length decides how many compositions are loaded. With 5, the loop asks for
			// 6ofAKind1_AECompData up to 6ofAKind5_AECompData.
			aeComp_6ofAKinds = new AnimatingAEComposition[5];
			for (int i = 0; i < aeComp_6ofAKinds.Length; i++)
			{
				aeComp_6ofAKinds[i] = GetAeComposition("6ofAKind" + (i + 1) + "_AECompData");
			}
			pFont_CreditsWon = GetPhantomFont("Fonts", "CreditsWon_");
			pFont_FreeSpinsFont = GetPhantomFont("Fonts", "FreeSpinsFont_");
			pFont_WhiteText = GetPhantomFont("Fonts", "WhiteText_");
			pParticle_BigWinCoins = GetParticleSystem("BigWinCoins");
			pParticle_BigWinGems = GetParticleSystem("BigWinGems");
			pParticle_BigWinStar = GetParticleSystem("BigWinStar");
			pParticle_HeatMeterBase = GetParticleSystem("HeatMeterBase");
			pParticle_HeatMeterFS = GetParticleSystem("HeatMeterFS");
			pSample_6_OF_A_KIND = GetPhantomSample("6_OF_A_KIND", true);
			pSample_ANTICIPATION = GetPhantomSample("ANTICIPATION", true);
			// GetNumberedSamples("BangUp", 8) asks for BangUp1 to BangUp8. Changing the count
			// changes both the array length and the highest name asked for.
			pSample_BangUps = GetNumberedSamples("BangUp", 8);
			pSample_HEATSHIELD_BLUE = GetPhantomSample("HEATSHIELD_BLUE", true);
			pSample_HEATSHIELD_GREEN = GetPhantomSample("HEATSHIELD_GREEN", true);
			pSample_HEATSHIELD_ORANGE = GetPhantomSample("HEATSHIELD_ORANGE", true);
			pSample_HEATSHIELD_RED = GetPhantomSample("HEATSHIELD_RED", true);
			pSample_HEATSHIELD_YELLOW = GetPhantomSample("HEATSHIELD_YELLOW", true);
			pSample_REVISEDBigWinwFX = GetPhantomSample("REVISEDBigWinwFX", true);
			pSample_REVISEDMegaWinwFX = GetPhantomSample("REVISEDMegaWinwFX", true);
			pSample_REVISEDSuperWinwFX = GetPhantomSample("REVISEDSuperWinwFX", true);
			pSample_StartButton = GetPhantomSample("StartButton", true);
			pSample_Stingers = GetNumberedSamples("Stinger", 8);
			pSamples_Exclamations = GetNumberedSamples("Exclamation", 4);
			pTexture_BWBorderWhiteRight = GetPhantomTextureFromJSON("BWBorderWhiteRight");
			pTexture_BaseReelFrame = GetPhantomTextureFromJSON("BaseReelFrame");
			pTexture_BigWin = GetPhantomTextureFromJSON("BigWin");
			pTexture_BigWinBackground = GetPhantomTextureFromJSON("BigWinBackground");
			pTexture_BigWinBoarder = GetPhantomTextureFromJSON("BigWinBoarder");
			pTexture_BigWinBoarderMeter = GetPhantomTextureFromJSON("BigWinBoarderMeter");
			pTexture_CreditsWon = GetPhantomTextureFromJSON("CreditsWon");
			pTexture_FreeSpinText = GetPhantomTextureFromJSON("FreeSpinText");
			pTexture_FreeSpinsAwarded = GetPhantomTextureFromJSON("FreeSpinsAwarded");
			pTexture_FreeSpinsText = GetPhantomTextureFromJSON("FreeSpinsText");
			pTexture_LinesText = GetPhantomTextureFromJSON("LinesText");
			pTexture_MegaBigWin = GetPhantomTextureFromJSON("MegaBigWin");
			pTexture_MoreSpins = GetPhantomTextureFromJSON("MoreSpins");
			pTexture_SuperBigWin = GetPhantomTextureFromJSON("SuperBigWin");
			pTexture_TallyFrame = GetPhantomTextureFromJSON("TallyFrame");
			pTexture_TouchToStartButton01 = GetPhantomTextureFromJSON("TouchToStartButton01");
			pTexture_TouchToStartButton02 = GetPhantomTextureFromJSON("TouchToStartButton02");
			pTexture_TouchToStartButton03 = GetPhantomTextureFromJSON("TouchToStartButton03");
			pTileMap_BigWinMeter = GetPhantomTileMap("BigWinMeter");
			pTileMap_HeatMeter = GetPhantomTileMap("HeatMeter");
			pTileMap_PayDetailsGfx = GetPhantomTileMap("PayDetailsGfx");

			// Two rows of six: rows are reel sets and columns are reels. For example,
			// pSystem_ReelGlow[1][5] is the sixth reel of the second set.
			pSystem_ReelGlow = new PhantomParticleSystem[2][];
			for (int iSet = 0; iSet < pSystem_ReelGlow.Length; iSet++)
			{
				pSystem_ReelGlow[iSet] = new PhantomParticleSystem[6];
				for (int iReel = 0; iReel < pSystem_ReelGlow[iSet].Length; iReel++)
				{
					// Both rows use the same names, ReelGlow1 to ReelGlow6, so each reel gets two
					// separate particle systems from one asset name, one per row. iReel + 1 maps
					// column 0 to ReelGlow1.
					pSystem_ReelGlow[iSet][iReel] = CreateParticleSystem("ReelGlow" + (iReel + 1));
				}
			}
		}

		/// <summary>
		/// Numbered from 1 in the bundle, stored from index 0.
		/// </summary>
		private PhantomSample[] GetNumberedSamples(string sName, int iCount)
		{
			// The array length is iCount. With 0 the array is empty and no sample is asked for; a
			// negative count makes the array creation throw OverflowException.
			PhantomSample[] samples = new PhantomSample[iCount];
			for (int i = 0; i < samples.Length; i++)
			{
				// i + 1 becomes the name suffix without padding. For example, i = 2 with "Stinger"
				// asks for Stinger3.
				samples[i] = GetPhantomSample(sName + (i + 1), true);
			}
			return samples;
		}
	}
}

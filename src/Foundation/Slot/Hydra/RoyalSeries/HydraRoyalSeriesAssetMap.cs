/*
 * Loads the Royal Series art, fonts, screen coordinates and sound samples from an asset bundle
 * into public fields, so other code can read each asset through a field instead of a lookup key.
 * The constructor only passes the bundle and stage size on to AssetMap. The fields are filled in
 * the InitializeAssets override, which uses the base helpers GetPhantomTextureFromJSON,
 * GetPhantomTileMap, GetPhantomFont, GetCoordLoader and GetPhantomSample. A field read before
 * InitializeAssets has run holds null, or for a sample the blank PhantomSample made at its
 * declaration.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries
{
	public class HydraRoyalSeriesAssetMap : AssetMap
	{
		/// <summary>
		/// Built in InitializeAssets from the three FSAwarded_0n texture names, in that order.
		/// </summary>
		public PhantomTileMap pTileMap_FreeSpinsAwardedNumber;

		/// <summary>
		/// Four slots. Slot i, for i from 1 to 3, takes NextButton_0i, and slot 0 also takes
		/// NextButton_01, so slots 0 and 1 hold the same key. The previous and return-to-game
		/// arrays are filled the same way.
		/// </summary>
		public PhantomTexture[] pTextures_NextButton = new PhantomTexture[4];

		public PhantomTexture[] pTextures_PreviousButton = new PhantomTexture[4];

		public PhantomTexture[] pTextures_ReturnToGameButton = new PhantomTexture[4];

		/// <summary>
		/// All four slots load the one HelpButton key.
		/// </summary>
		public PhantomTexture[] pTextures_HelpButton = new PhantomTexture[4];

		public PhantomTexture pTexture_BonusPay;

		public PhantomTexture pTexture_BonusTriggered;

		public PhantomTexture pTexture_Cash;

		public PhantomTexture pTexture_Credits;

		public PhantomTexture pTexture_CreditsAwarded;

		public PhantomTexture pTexture_FreeSpinsAwarded;

		/// <summary>
		/// Loaded from the AdditionalSpinsAwarded key, which does not match the field name.
		/// </summary>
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

		public PhantomTexture pTexture_SpinsRemaining;

		public PhantomTexture pTexture_TotalBet;

		public PhantomTexture pTexture_TouchToStart;

		public PhantomTexture pTexture_TriggerPay;

		public PhantomTexture pTexture_WhiteInfoBox;

		public PhantomTexture pTexture_Win;

		public PhantomTexture pTexture_WinOnLine;

		/// <summary>
		/// Index 0 is grand, 1 is major and 2 is minor, going by the keys loaded into them. The
		/// progressive meter fonts below use the same order.
		/// </summary>
		public PhantomTexture[] pTextures_ProgressiveMeters = new PhantomTexture[3];

		public PhantomFont[] pFonts_ProgressiveMeterFonts = new PhantomFont[3];

		public PhantomFont pFont_MeterFont;

		public PhantomFont pFont_TallyFont;

		public PhantomFont pFont_WinLineFont;

		/// <summary>
		/// Screen coordinate table read from RoyalSeries_UnityScreenCoords.
		/// </summary>
		public CoordLoader cl_RoyalSeriesCoords;

		/// <summary>
		/// Each sample field starts as a blank PhantomSample and is replaced by the bundle's sample
		/// in InitializeAssets.
		/// </summary>
		public PhantomSample pSample_BIG_WIN_3B = new PhantomSample();

		/// <summary>
		/// Five bonus symbol samples, loaded in order from 1v3 to 5v3.
		/// </summary>
		public PhantomSample[] pSamples_BONUS_SYMBOL_v3 = new PhantomSample[5];

		public PhantomSample pSample_BONUS_TRIGGERED = new PhantomSample();

		public PhantomSample pSample_COINDROP = new PhantomSample();

		/// <summary>
		/// Six bangup samples in ascending order, 1b to 6b, where the last three are the NoButton
		/// variants. The celebration class keeps an array of the same length, indexed by bangup
		/// level minus one.
		/// </summary>
		public PhantomSample[] pSamples_CORE_BANGUPS = new PhantomSample[6];

		public PhantomSample pSample_CORE_REELSTOP_V2 = new PhantomSample();

		public HydraRoyalSeriesAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// Slot 0 of each button array is set before the loop. The loop then fills slots 1 to 3
			// by appending its counter to the key prefix.
			pTextures_NextButton[0] = GetPhantomTextureFromJSON("NextButton_01");
			pTextures_PreviousButton[0] = GetPhantomTextureFromJSON("PreviousButton_01");
			pTextures_ReturnToGameButton[0] = GetPhantomTextureFromJSON("ReturnToGameButton_01");
			pTextures_HelpButton[0] = GetPhantomTextureFromJSON("HelpButton");
			// Starting the counter at 1 keeps the keys at _01 to _03. The HelpButton line loads
			// the same key on every pass.
			for (int i = 1; i <= 3; i++)
			{
				pTextures_NextButton[i] = GetPhantomTextureFromJSON("NextButton_0" + i);
				pTextures_PreviousButton[i] = GetPhantomTextureFromJSON("PreviousButton_0" + i);
				pTextures_ReturnToGameButton[i] = GetPhantomTextureFromJSON("ReturnToGameButton_0" + i);
				pTextures_HelpButton[i] = GetPhantomTextureFromJSON("HelpButton");
			}
			// The tile map takes its frames in array order, so FSAwarded_01 comes first.
			string[] sFSAwardedNames = new string[3] { "FSAwarded_01", "FSAwarded_02", "FSAwarded_03" };
			pTextures_ProgressiveMeters[0] = GetPhantomTextureFromJSON("GrandProgressiveMeter");
			pTextures_ProgressiveMeters[1] = GetPhantomTextureFromJSON("MajorProgressiveMeter");
			pTextures_ProgressiveMeters[2] = GetPhantomTextureFromJSON("MinorProgressiveMeter");
			pTileMap_FreeSpinsAwardedNumber = GetPhantomTileMap(sFSAwardedNames);
			pTexture_BonusPay = GetPhantomTextureFromJSON("BonusPay");
			pTexture_BonusTriggered = GetPhantomTextureFromJSON("BonusTriggered");
			pTexture_Cash = GetPhantomTextureFromJSON("Cash");
			pTexture_Credits = GetPhantomTextureFromJSON("Credits");
			pTexture_CreditsAwarded = GetPhantomTextureFromJSON("CreditsAwarded");
			pTexture_FreeSpinsAwarded = GetPhantomTextureFromJSON("FreeSpinsAwarded");
			pTexture_RetriggerAwarded = GetPhantomTextureFromJSON("AdditionalSpinsAwarded");
			pTexture_GrandProgressiveAwarded = GetPhantomTextureFromJSON("GrandProgressiveAwarded");
			pTexture_GrandProgressiveInfoBox = GetPhantomTextureFromJSON("GrandProgressiveInfoBox");
			pTexture_InfoBox = GetPhantomTextureFromJSON("InfoBox");
			pTexture_InitiatingSpinWin = GetPhantomTextureFromJSON("InitiatingSpinWin");
			pTexture_MajorProgressiveAwarded = GetPhantomTextureFromJSON("MajorProgressiveAwarded");
			pTexture_MajorProgressiveInfoBox = GetPhantomTextureFromJSON("MajorProgressiveInfoBox");
			pTexture_MinorProgressiveAwarded = GetPhantomTextureFromJSON("MinorProgressiveAwarded");
			pTexture_MinorProgressiveInfoBox = GetPhantomTextureFromJSON("MinorProgressiveInfoBox");
			pTexture_ScatterPay = GetPhantomTextureFromJSON("ScatterPay");
			pTexture_SpinsRemaining = GetPhantomTextureFromJSON("SpinsRemaining");
			pTexture_TotalBet = GetPhantomTextureFromJSON("TotalBet");
			pTexture_TouchToStart = GetPhantomTextureFromJSON("TouchToStart");
			pTexture_TriggerPay = GetPhantomTextureFromJSON("TriggerPay");
			pTexture_WhiteInfoBox = GetPhantomTextureFromJSON("WhiteInfoBox");
			pTexture_Win = GetPhantomTextureFromJSON("Win");
			pTexture_WinOnLine = GetPhantomTextureFromJSON("WinOnLine");
			// All six fonts come from the Fonts1 source, and each is picked by a name prefix.
			pFonts_ProgressiveMeterFonts[0] = GetPhantomFont("Fonts1", "GrandProgression_");
			pFonts_ProgressiveMeterFonts[1] = GetPhantomFont("Fonts1", "MajorProgression_");
			pFonts_ProgressiveMeterFonts[2] = GetPhantomFont("Fonts1", "MinorProgression_");
			pFont_MeterFont = GetPhantomFont("Fonts1", "MeterFont_");
			pFont_TallyFont = GetPhantomFont("Fonts1", "TallyFont_");
			pFont_WinLineFont = GetPhantomFont("Fonts1", "WinLine_");
			cl_RoyalSeriesCoords = GetCoordLoader("RoyalSeries_UnityScreenCoords");
			// Every sample is requested with the same true flag.
			pSample_BIG_WIN_3B = GetPhantomSample("BIG_WIN_3B", true);
			pSamples_BONUS_SYMBOL_v3[0] = GetPhantomSample("BONUS_SYMBOL_1v3", true);
			pSamples_BONUS_SYMBOL_v3[1] = GetPhantomSample("BONUS_SYMBOL_2v3", true);
			pSamples_BONUS_SYMBOL_v3[2] = GetPhantomSample("BONUS_SYMBOL_3v3", true);
			pSamples_BONUS_SYMBOL_v3[3] = GetPhantomSample("BONUS_SYMBOL_4v3", true);
			pSamples_BONUS_SYMBOL_v3[4] = GetPhantomSample("BONUS_SYMBOL_5v3", true);
			pSample_BONUS_TRIGGERED = GetPhantomSample("BONUS_TRIGGERED", true);
			pSample_COINDROP = GetPhantomSample("COINDROP", true);
			pSamples_CORE_BANGUPS[0] = GetPhantomSample("CORE_BANGUP_1b", true);
			pSamples_CORE_BANGUPS[1] = GetPhantomSample("CORE_BANGUP_2b", true);
			pSamples_CORE_BANGUPS[2] = GetPhantomSample("CORE_BANGUP_3b", true);
			pSamples_CORE_BANGUPS[3] = GetPhantomSample("CORE_BANGUP_4bNoButton", true);
			pSamples_CORE_BANGUPS[4] = GetPhantomSample("CORE_BANGUP_5bNoButton", true);
			pSamples_CORE_BANGUPS[5] = GetPhantomSample("CORE_BANGUP_6bNoButton", true);
			pSample_CORE_REELSTOP_V2 = GetPhantomSample("CORE_REELSTOP_V2", true);
		}
	}
}

/*
 * Loads the textures, tile maps, fonts, particle systems and sounds that the double money burst
 * game draws or plays into public fields, which other code reads directly by field name. The
 * constructor only passes the bundle, the stage size and a true flag to the base AssetMap. The
 * fields are filled in InitializeAssets, so they hold null, and the arrays hold null entries,
 * until that override has run. Most textures are looked up through JSON descriptions at a fixed
 * 1280 by 720 stage. The transition textures and the red-ball tile map are sized as fractions of
 * that stage, computed from a 512 pixel width. Multi-frame assets are built from numbered name
 * lists that loops assemble.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.DoubleMoneyBurst
{
	/// <summary>
	/// Hydra double money burst asset map.
	/// </summary>
	public class HydraDoubleMoneyBurstAssetMap : AssetMap
	{
		/// <summary>
		/// The textures.
		/// </summary>
		public PhantomTexture
			pTexture_BigWin,
			pTexture_BurstLinesBottom,
			pTexture_BurstLinesTop,
			pTexture_BurstMeter,
			pTexture_ChangeDenom, 
			pTexture_CreditsMeter,
			pTexture_DarkenBurstLines,
			pTexture_LineMultiplierMeter,
			pTexture_Lines,
			pTexture_ReelFrame,
			pTexture_Retrigger,
			pTexture_SpinsLeftMeter,
			pTexture_TeethBottom,
			pTexture_TeethTop,
			pTexture_TotalBetMeter,
			pTexture_TotalBetMeterWide,
			pTexture_TransitionBackground,
			pTexture_Win;

		// Paychart Navigation BUTTONS
		public PhantomTexture[] pTexture_PaychartNavigationButtons_Previous = new PhantomTexture[4];
		/// <summary>
		/// Each navigation button array has four entries, filled in InitializeAssets from the names
		/// ending _01 to _04 in index order 0 to 3.
		/// </summary>
		public PhantomTexture[] pTexture_PaychartNavigationButtons_ReturnToGame = new PhantomTexture[4];
		public PhantomTexture[] pTexture_PaychartNavigationButtons_Next = new PhantomTexture[4];

		/// <summary>
		/// The transition textures.
		/// </summary>
		public PhantomTexture
			pTexture_GoldRing,
			pTexture_RedBall,
			pTexture_TransitionCreditsWon,
			pTexture_TransitionNE,
			pTexture_TransitionNW,
			pTexture_TransitionSE,
			pTexture_TransitionSW;

		/// <summary>
		/// The photo tile maps.
		/// </summary>
		public PhantomTileMap
			pTileMap_BurstNumber,
			pTileMap_RedBallOpens;

		/// <summary>
		/// The animating tile maps.
		/// </summary>
		public AnimatingTileMap
			animTileMap_BigWinTally,
			animTileMap_WhiteRectangle;

		/// <summary>
		/// The fonts.
		/// </summary>
		public PhantomFont
			pFont_BigWin,
            pFont_MessageBar,
            pFont_Message,
			pFont_Meter,
			pFont_Tally,
			pFont_Win,
			pFont_TransitionMessage;

		/// <summary>
		/// The particles.
		/// </summary>
		public PhantomParticleSystem
			pParticle_TransitionGold,
			pParticle_TransitionGold2;

		/// <summary>
		/// The sounds.
		/// </summary>
		public PhantomSample
			pSample_ChunkReelStop,
			pSample_ClassicBigWin,
			pSample_ReelStopGrpReels,
            pSample_MoneyBurstTransCloseV4,
            pSample_MoneyBurstTransitionOpen;

		/// <summary>
		/// jewelwin level sounds
		/// </summary>
		public PhantomSample[] pSample_BonusWinLine = new PhantomSample[16];
		#region Phantom_Asset_Map_Functions

		/// <summary>
		/// The stageWidth and stageHeight given here go only to the base constructor;
		/// InitializeAssets sizes its textures with its own local 1280 by 720 values instead.
		/// </summary>
		public HydraDoubleMoneyBurstAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) 
			: base( pBundle, stageWidth, stageHeight, true )
		{
		}

		protected override void InitializeAssets()
		{
			// The base class does its own loading before any of the game-specific lookups below.
			base.InitializeAssets();
			//Paychart Navigation BUTTONS
			int stageWidth = 1280;
			// These locals hide the constructor arguments, so every GetPhantomTextureFromJSON call
			// below receives 1280 by 720, and the transition sizes divide by these same two
			// numbers.
			int stageHeight = 720;

			//Preve Button
			pTexture_PaychartNavigationButtons_Previous[0] = GetPhantomTextureFromJSON("PreviousButton_01", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_Previous[1] = GetPhantomTextureFromJSON("PreviousButton_02", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_Previous[2] = GetPhantomTextureFromJSON("PreviousButton_03", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_Previous[3] = GetPhantomTextureFromJSON("PreviousButton_04", stageWidth, stageHeight);

			//ReturnToGame button
			pTexture_PaychartNavigationButtons_ReturnToGame[0] = GetPhantomTextureFromJSON("ReturnToGameButton_01", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_ReturnToGame[1] = GetPhantomTextureFromJSON("ReturnToGameButton_02", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_ReturnToGame[2] = GetPhantomTextureFromJSON("ReturnToGameButton_03", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_ReturnToGame[3] = GetPhantomTextureFromJSON("ReturnToGameButton_04", stageWidth, stageHeight);

			//Next Button
			pTexture_PaychartNavigationButtons_Next[0] = GetPhantomTextureFromJSON("NextButton_01", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_Next[1] = GetPhantomTextureFromJSON("NextButton_02", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_Next[2] = GetPhantomTextureFromJSON("NextButton_03", stageWidth, stageHeight);
			pTexture_PaychartNavigationButtons_Next[3] = GetPhantomTextureFromJSON("NextButton_04", stageWidth, stageHeight);
			
			// The textures.
			pTexture_BigWin = GetPhantomTextureFromJSON( "BigWin", stageWidth, stageHeight );
			pTexture_BurstLinesBottom = GetPhantomTextureFromJSON( "BurstLinesBottom", stageWidth, stageHeight );
			pTexture_BurstLinesTop = GetPhantomTextureFromJSON( "BurstLinesTop", stageWidth, stageHeight );
			pTexture_BurstMeter = GetPhantomTextureFromJSON( "BurstMeter", stageWidth, stageHeight );
			pTexture_ChangeDenom = GetPhantomTextureFromJSON( "ChangeDenom", stageWidth, stageHeight );
			pTexture_CreditsMeter = GetPhantomTextureFromJSON( "CreditsMeter", stageWidth, stageHeight );
			pTexture_DarkenBurstLines = GetPhantomTextureFromJSON( "DarkenBurstLines", stageWidth, stageHeight );
			pTexture_LineMultiplierMeter = GetPhantomTextureFromJSON( "LineMultiplierMeter", stageWidth, stageHeight );
			pTexture_Lines = GetPhantomTextureFromJSON( "Lines", stageWidth, stageHeight );
			pTexture_ReelFrame = GetPhantomTextureFromJSON( "ReelFrame", stageWidth, stageHeight );
			pTexture_Retrigger = GetPhantomTextureFromJSON( "Retrigger", stageWidth, stageHeight );
			pTexture_SpinsLeftMeter = GetPhantomTextureFromJSON( "SpinsLeftMeter", stageWidth, stageHeight );
			pTexture_TeethBottom = GetPhantomTextureFromJSON( "TeethBottom", stageWidth, stageHeight );
			pTexture_TeethTop = GetPhantomTextureFromJSON( "TeethTop", stageWidth, stageHeight );
			pTexture_TotalBetMeter = GetPhantomTextureFromJSON( "TotalBetMeter", stageWidth, stageHeight );
			pTexture_TotalBetMeterWide = GetPhantomTextureFromJSON( "TotalBetMeterWide", stageWidth, stageHeight );
			pTexture_TransitionBackground = GetPhantomTextureFromJSON( "TransitionBackground", stageWidth, stageHeight );
			pTexture_Win = GetPhantomTextureFromJSON( "Win", stageWidth, stageHeight );

			// One counter serves all three name-building loops, and each loop resets it in its own
			// initializer.
			int i;
			// The transition textures.
			float widthInPixels = 512.0f;
			// heightInPixels is used only as an argument to the red-ball tile map; every
			// transition texture below takes both of its fractions from widthInPixels.
			float heightInPixels = 1024.0f;
			// Sizes are fractions of the stage: 512 / 1280 = 0.4 across and 512 / 720 ≈ 0.711
			// down, and all seven transition textures use this same pair.
			pTexture_GoldRing = GetPhantomTexture( "GoldRing", widthInPixels/stageWidth, widthInPixels/stageHeight);
			pTexture_RedBall = GetPhantomTexture( "RedBall", widthInPixels / stageWidth, widthInPixels / stageHeight);
			pTexture_TransitionCreditsWon = GetPhantomTexture( "Transition_CreditsWon", widthInPixels / stageWidth, widthInPixels / stageHeight);
			pTexture_TransitionNE = GetPhantomTexture( "TransitionNE", widthInPixels / stageWidth, widthInPixels / stageHeight);
			pTexture_TransitionNW = GetPhantomTexture( "TransitionNW", widthInPixels / stageWidth, widthInPixels / stageHeight);
			pTexture_TransitionSE = GetPhantomTexture( "TransitionSE", widthInPixels / stageWidth, widthInPixels / stageHeight);
			pTexture_TransitionSW = GetPhantomTexture( "TransitionSW", widthInPixels / stageWidth, widthInPixels / stageHeight);
			// The photo tile maps.
			UnityEngine.Texture2D pTexture = GetTexture2D( "RedBallOpens" );
			// The red-ball tile map is built from one Texture2D with the same 0.4 by 0.711
			// fractional size as the transition textures, and takes heightInPixels (1024) and
			// widthInPixels (512) as its last two arguments.
			pTileMap_RedBallOpens = PhantomTileMap.CreateUniformMap( pTexture, widthInPixels / stageWidth, widthInPixels / stageHeight, 340, 257, 3, 2, 0, heightInPixels, widthInPixels );
			// There are eleven big-win tally frame names and five burst number names; any slot
			// that the loops below miss stays null.
			string[] pAnimTilemap = new string[11];
			string[] pPhantomTilemap = new string[5];

			// Here i + 1 runs from 1 to 9 and gets a literal leading zero, giving BigWinTally_01
			// through BigWinTally_09, because concatenation adds no padding itself.
			for( i = 0; i < 9; i++ )
			{
				pAnimTilemap[i] = "BigWinTally_0" + ( i + 1 );
			}

			// For i = 9 and 10 the numbers 10 and 11 already have two digits, so the names are
			// BigWinTally_10 and BigWinTally_11 with no added zero.
			for( i = 9; i < 11; i++ )
			{
				pAnimTilemap[i] = "BigWinTally_" + ( i + 1 );
			}
			for( i = 0; i < 5; i++ )
			{
				// This loop produces BurstNumber_01 through BurstNumber_05 for array slots 0 to 4.
				pPhantomTilemap[i] = "BurstNumber_0" + ( i + 1 );
			}
			pTileMap_BurstNumber = GetPhantomTileMap( pPhantomTilemap );
			// The animating tile maps.
			animTileMap_BigWinTally = new AnimatingTileMap( GetPhantomTileMap( pAnimTilemap ), 0, 10, 16f );
			string[] pRectangleTileMap = new string[2];
			pRectangleTileMap[0] = "TransparentRectangle";
			pRectangleTileMap[1] = "WhiteRectangle";
			// The two-name list puts TransparentRectangle at index 0 and WhiteRectangle at index
			// 1, matching the 0 and 1 passed to AnimatingTileMap.
			animTileMap_WhiteRectangle = new AnimatingTileMap( GetPhantomTileMap( pRectangleTileMap ), 0, 1, 8.0f );
			// The fonts.
			pFont_BigWin = GetPhantomFont( "Fonts1", "BigWinFont_" );
            pFont_MessageBar = GetPhantomFont("Fonts1", "MessageFont_");
            pFont_Message = GetPhantomFont("Fonts1", "MessageBarFont_");
            pFont_Meter = GetPhantomFont( "Fonts1", "MeterFont_" );
			pFont_Tally = GetPhantomFont( "Fonts1", "TallyFont_" );
			pFont_Win = GetPhantomFont( "Fonts1", "WinFont_" );
			pFont_TransitionMessage = GetPhantomFont( "Fonts1", "TranMessageFont_");

			// The particles.
			pParticle_TransitionGold = GetParticleSystem( "TransitionGold" );
			pParticle_TransitionGold2 = GetParticleSystem( "TransitionGold2" );
			// The sounds.
			pSample_BonusWinLine[0] = GetPhantomSample( "JW2_BONUS_WINLINE_5", true );
			pSample_BonusWinLine[1] = GetPhantomSample( "JW2_BONUS_WINLINE_7", true );
			pSample_BonusWinLine[2] = GetPhantomSample( "JW2_BONUS_WINLINE_8", true );
			pSample_BonusWinLine[3] = GetPhantomSample( "JW2_BONUS_WINLINE_6", true );
			pSample_BonusWinLine[4] = GetPhantomSample( "JW2_BONUS_WINLINE_9", true );
			pSample_BonusWinLine[5] = GetPhantomSample( "JW2_BONUS_WINLINE_11", true );
			pSample_BonusWinLine[6] = GetPhantomSample( "JW2_BONUS_WINLINE_12", true );
			pSample_BonusWinLine[7] = GetPhantomSample( "JW2_BONUS_WINLINE_10", true );
			pSample_BonusWinLine[8] = GetPhantomSample( "JW2_BONUS_WINLINE_13", true );
			pSample_BonusWinLine[9] = GetPhantomSample( "JW2_BONUS_WINLINE_15", true );
			pSample_BonusWinLine[10] = GetPhantomSample( "JW2_BONUS_WINLINE_16", true );
			pSample_BonusWinLine[11] = GetPhantomSample( "JW2_BONUS_WINLINE_14", true );
			pSample_BonusWinLine[12] = GetPhantomSample( "JW2_BONUS_WINLINE_1", true );
			pSample_BonusWinLine[13] = GetPhantomSample( "JW2_BONUS_WINLINE_3", true );
			pSample_BonusWinLine[14] = GetPhantomSample( "JW2_BONUS_WINLINE_4", true );
			pSample_BonusWinLine[15] = GetPhantomSample( "JW2_BONUS_WINLINE_2", true );
			pSample_ChunkReelStop = GetPhantomSample( "CHUNKREELSTOP", true );
			pSample_ClassicBigWin = GetPhantomSample( "CLASSIC_BIGWIN", true );
			pSample_ReelStopGrpReels = GetPhantomSample( "REELSTOP_GRP_REELS", true );
            pSample_MoneyBurstTransCloseV4 = GetPhantomSample("MONEYBURST_TRANS_CLOSE_v4", true);
            pSample_MoneyBurstTransitionOpen = GetPhantomSample("MONEYBURST_TRANSITION_OPEN", true);
        }

		#endregion

	}
}

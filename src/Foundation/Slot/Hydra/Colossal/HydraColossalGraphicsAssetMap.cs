/*
 * Fetches the shared graphics from the bundle into public fields in one pass of InitializeAssets.
 * The base setup runs first, then the coordinate document loads, then every tile-map animation,
 * font, particle system, texture and tile map in alphabetical order of field name. The help-screen
 * navigation buttons are the only grouped assets. GetNumberedTextures turns a name prefix and a
 * count into an array of textures whose suffixes count up from 1.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Colossal
{
	/// <summary>
	/// Graphics shared by the Colossal Reels slots: normal and colossal reel frames and anticipation,
	/// heat meter, big-win screen (title, meter, chase lights, searchlights, fireworks), help screen,
	/// fonts and celebration particles. The sounds are in HydraColossalSoundAssetMap.
	/// Every field stays null until InitializeAssets runs; asset names follow the field names
	/// without their type prefix.
	/// </summary>
	public class HydraColossalGraphicsAssetMap : AssetMap
	{
		/// <summary>
		/// Coordinate document name, read once in InitializeAssets.
		/// </summary>
		private const string _DOC_COORDS = "HydraColossal_Coords";

		/// <summary>
		/// Holds the same loader object as the inherited assetMapCoordLoader, because both are
		/// assigned together, so code may read either one.
		/// </summary>
		public CoordLoader coordLoader_HydraColossal;

		public AnimatingTileMap pAnimTileMap_BigWinMeter;
		public AnimatingTileMap pAnimTileMap_BonusHighlighter_Colossal_Full;
		public AnimatingTileMap pAnimTileMap_BonusHighlighter_Colossal_Half;
		public AnimatingTileMap pAnimTileMap_BonusHighlighter_Normal_Full;
		public AnimatingTileMap pAnimTileMap_BonusHighlighter_Normal_Half;
		public AnimatingTileMap pAnimTileMap_ChaseLights;
		public AnimatingTileMap pAnimTileMap_ColossalReel_Anticipation;
		public AnimatingTileMap pAnimTileMap_NormalReel_Anticipation;
		public AnimatingTileMap pAnimTileMap_TouchToStart;
		public PhantomFont pFont_MessageFont;
		public PhantomFont pFont_RetriggerFont;
		public PhantomFont pFont_TallyFont;
		public PhantomFont pFont_WinMeterFont;
		public PhantomParticleSystem pParticle_BigWin;
		public PhantomParticleSystem pParticle_Fireworks;
		public PhantomParticleSystem pParticle_MegaBigWin;
		public PhantomParticleSystem pParticle_SuperBigWin;
		public PhantomTexture pTexture_BigWinBackground;
		public PhantomTexture pTexture_ColossalReelFrame;
		public PhantomTexture pTexture_FreeSpinsWon;
		public PhantomTexture pTexture_HeatMeter;
		public PhantomTexture pTexture_HeatMeter_DashDisabled;
		public PhantomTexture pTexture_HelpInterface;
		/// <summary>
		/// Each of the three navigation arrays always holds four textures, with index 0 holding the
		/// asset whose name ends in _1 and index 3 the one ending in _4.
		/// </summary>
		public PhantomTexture[] pTexture_HelpInterfaceNavigation_Next;
		public PhantomTexture[] pTexture_HelpInterfaceNavigation_Previous;
		public PhantomTexture[] pTexture_HelpInterfaceNavigation_ReturnToGame;
		public PhantomTexture pTexture_NormalReelFrame;
		public PhantomTexture pTexture_RetriggerScreen;
		public PhantomTexture pTexture_SearchlightBase;
		public PhantomTexture pTexture_SearchlightBeam;
		public PhantomTileMap pTileMap_BigWinTitle;
		public PhantomTileMap pTileMap_ExclamationFX;
		public PhantomTileMap pTileMap_Exclamations;

		public HydraColossalGraphicsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// The base setup runs before anything is fetched here.
			base.InitializeAssets();

			coordLoader_HydraColossal = GetCoordLoader(_DOC_COORDS);
			// The base map's coordinate field gets the same loader object, so reads through
			// assetMapCoordLoader return these coordinates.
			assetMapCoordLoader = coordLoader_HydraColossal;

			pAnimTileMap_BigWinMeter = GetSymbolAnimTileMapFromString("BigWinMeter");
			pAnimTileMap_BonusHighlighter_Colossal_Full = GetSymbolAnimTileMapFromString("BonusHighlighter_Colossal_Full");
			pAnimTileMap_BonusHighlighter_Colossal_Half = GetSymbolAnimTileMapFromString("BonusHighlighter_Colossal_Half");
			pAnimTileMap_BonusHighlighter_Normal_Full = GetSymbolAnimTileMapFromString("BonusHighlighter_Normal_Full");
			pAnimTileMap_BonusHighlighter_Normal_Half = GetSymbolAnimTileMapFromString("BonusHighlighter_Normal_Half");
			pAnimTileMap_ChaseLights = GetSymbolAnimTileMapFromString("ChaseLights");
			pAnimTileMap_ColossalReel_Anticipation = GetSymbolAnimTileMapFromString("ColossalReel_Anticipation");
			pAnimTileMap_NormalReel_Anticipation = GetSymbolAnimTileMapFromString("NormalReel_Anticipation");
			pAnimTileMap_TouchToStart = GetSymbolAnimTileMapFromString("TouchToStart");
			// All four fonts come from the "Fonts" source; only the prefix passed as the second
			// argument differs.
			pFont_MessageFont = GetPhantomFont("Fonts", "MessageFont_");
			pFont_RetriggerFont = GetPhantomFont("Fonts", "RetriggerFont_");
			pFont_TallyFont = GetPhantomFont("Fonts", "TallyFont_");
			pFont_WinMeterFont = GetPhantomFont("Fonts", "WinMeterFont_");
			pParticle_BigWin = GetParticleSystem("BigWin");
			pParticle_Fireworks = GetParticleSystem("Fireworks");
			pParticle_MegaBigWin = GetParticleSystem("MegaBigWin");
			pParticle_SuperBigWin = GetParticleSystem("SuperBigWin");
			pTexture_BigWinBackground = GetPhantomTextureFromJSON("BigWinBackground");
			pTexture_ColossalReelFrame = GetPhantomTextureFromJSON("ColossalReelFrame");
			pTexture_FreeSpinsWon = GetPhantomTextureFromJSON("FreeSpinsWon");
			pTexture_HeatMeter = GetPhantomTextureFromJSON("HeatMeter");
			pTexture_HeatMeter_DashDisabled = GetPhantomTextureFromJSON("HeatMeter_DashDisabled");
			pTexture_HelpInterface = GetPhantomTextureFromJSON("HelpInterface");
			// Asks for HelpInterfaceNavigation_Next_1 through HelpInterfaceNavigation_Next_4; the
			// two lines below follow the same pattern with their own prefixes.
			pTexture_HelpInterfaceNavigation_Next = GetNumberedTextures("HelpInterfaceNavigation_Next_", 4);
			pTexture_HelpInterfaceNavigation_Previous = GetNumberedTextures("HelpInterfaceNavigation_Previous_", 4);
			pTexture_HelpInterfaceNavigation_ReturnToGame = GetNumberedTextures("HelpInterfaceNavigation_ReturnToGame_", 4);
			pTexture_NormalReelFrame = GetPhantomTextureFromJSON("NormalReelFrame");
			pTexture_RetriggerScreen = GetPhantomTextureFromJSON("RetriggerScreen");
			pTexture_SearchlightBase = GetPhantomTextureFromJSON("SearchlightBase");
			pTexture_SearchlightBeam = GetPhantomTextureFromJSON("SearchlightBeam");
			pTileMap_BigWinTitle = GetPhantomTileMap("BigWinTitle");
			pTileMap_ExclamationFX = GetPhantomTileMap("ExclamationFX");
			pTileMap_Exclamations = GetPhantomTileMap("Exclamations");
		}

		/// <summary>
		/// Builds an array of iCount textures named sName followed by 1, 2 and so on up to iCount.
		/// A count of 0 returns an empty array, and a negative count throws OverflowException when
		/// the array is created. Example: ("HelpInterfaceNavigation_Next_", 4) asks for names
		/// ending in _1, _2, _3 and _4, in that order, at indices 0 to 3.
		/// </summary>
		private PhantomTexture[] GetNumberedTextures(string sName, int iCount)
		{
			PhantomTexture[] textures = new PhantomTexture[iCount];
			// Bounded by the array length, which equals iCount.
			for (int i = 0; i < textures.Length; i++)
			{
				// The parentheses make i + 1 an integer sum before the string join. For i = 0 this
				// gives "…_1", whereas without them the result would read "…_01".
				textures[i] = GetPhantomTextureFromJSON(sName + (i + 1));
			}
			return textures;
		}
	}
}

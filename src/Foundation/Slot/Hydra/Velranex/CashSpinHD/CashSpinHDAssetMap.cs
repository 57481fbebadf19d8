/*
 * Loads the game's textures, tile maps, fonts, AE compositions, particle and sound assets from the
 * bundle and keeps them in public fields for the rest of the game to read. InitializeAssets does
 * the loading in one pass. It loads textures and help pages by name, then the symbol tile map and
 * its thirteen AnimatingTileMap wrappers, fonts, compositions and samples, and finally the
 * coordinate and math loaders. SetupPayCharts runs last because it reads rectangles from
 * coordLoader_CS. It fills two parallel lists so that each pay chart page's textures line up with
 * the rectangles they are placed in.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public partial class CashSpinHDAssetMap : AssetMap
{
	public PhantomTexture pTexture_AText;

	public PhantomTexture pTexture_BSReelPlate;

	public PhantomTexture pTexture_FSHeader;

	public PhantomTexture pTexture_FSReelFrame;

	public PhantomTexture pTexture_FSReelPlate;

	public PhantomTexture pTexture_Logo;

	public PhantomTexture pTexture_MoneyBagsBonusTitle;

	public PhantomTexture pTexture_PickABagBackground;

	public PhantomTexture pTexture_PickText;

	public PhantomTexture pTexture_PressSpinButtonText;

	public PhantomTexture pTexture_PrizeText;

	public PhantomTexture pTexture_ReelFrame;

	public PhantomTexture pTexture_TwoFortyThreeWaysToWinText;

	public PhantomTexture pTexture_USpinWheel;

	public PhantomTexture pTexture_WheelCenter;

	public PhantomTexture pTexture_WheelPointer;

	public PhantomTexture pTexture_WheelMeter;

	/// <summary>
	/// Allocated here with five slots, then allocated again with the same length in
	/// InitializeAssets just before the loop that fills it.
	/// </summary>
	public PhantomTexture[] pTextures_HelpPage = new PhantomTexture[5];

	public PhantomTexture[] pTextures_ReelplateBorders = new PhantomTexture[4];

	public PhantomTileMap pTileMap_MainStaticSymbols;

	public PhantomTileMap pTileMap_FreeStaticSymbols;

	public PhantomTileMap pTileMap_Anticipation;

	public PhantomTileMap pTileMap_BonusSymbolHitAnim;

	public PhantomTileMap pTileMap_MoneyBag;

	public PhantomTileMap pTileMap_MoneyBagSymbolAnim;

	public PhantomTileMap pTileMap_MoneyBagSymbolHitAnim;

	public PhantomTileMap pTileMap_USpinSymbolAnim;

	public PhantomTileMap pTileMap_WildSymbolAnim;

	/// <summary>
	/// Holds one AnimatingTileMap per tile of pTileMap_MainStaticSymbols. The array index equals
	/// the tile index passed to its constructor, 0 to 12.
	/// </summary>
	public AnimatingTileMap[] pAnims_Main;

	public PhantomFont pFont_MBBonusLoseFont;

	public PhantomFont pFont_MBBonusWinFont;

	public PhantomFont pFont_WheelMeter;

	public AnimatingAEComposition AEComp_Diamond;

	public AnimatingAEComposition AEComp_DollarSign;

	public AnimatingAEComposition AEComp_Emerald;

	public AnimatingAEComposition AEComp_MoneyBag;

	public AnimatingAEComposition AEComp_Ruby;

	public AnimatingAEComposition AEComp_SpinLight;

	public AnimatingAEComposition AEComp_USpin;

	public AnimatingAEComposition AEComp_USpinHit;

	public AnimatingAEComposition AEComp_Wild;

	public AnimatingAEComposition AEComp_WinLight;

	public PhantomParticleSystem pPart_AnticipatiionAnim;

	public PhantomParticleSystem pPart_MoneyBagHit;

	public PhantomSample pSample_CashSpinAlarm;

	public PhantomSample pSample_CromaticScale2;

	public PhantomSample pSample_FGIntro;

	public PhantomSample pSample_FGLoop;

	public PhantomSample pSample_FGOutro;

	public PhantomSample pSample_FGRack;

	public PhantomSample pSample_FGSnap;

	public PhantomSample pSample_FreeGames;

	public PhantomSample pSample_JackpotCelebration;

	public PhantomSample pSample_JPMajor;

	public PhantomSample pSample_JPMinor;

	public PhantomSample pSample_MBIntro;

	public PhantomSample pSample_MBOutro;

	public PhantomSample pSample_MBSnap;

	public PhantomSample pSample_MoneyBagBonus_01;

	public PhantomSample pSample_MoneyBagCoinLoop;

	public PhantomSample pSample_MoneyBagLoop;

	public PhantomSample pSample_ReelSpinStart;

	public PhantomSample pSample_ReelStop2;

	public PhantomSample pSample_Rollup;

	public PhantomSample pSample_RollupSnap;

	public PhantomSample pSample_SelectASymbol;

	public PhantomSample pSample_VOMoreFreeGames;

	public PhantomSample pSample_VOTouchAndSpinToWin;

	public PhantomSample pSample_WheelClickFast;

	public PhantomSample pSample_Winner;

	public PhantomSample pSample_WSIntro;

	public PhantomSample pSample_WSMotorDown2;

	public PhantomSample pSample_WSOutro;

	public PhantomSample pSample_WSRack;

	public PhantomSample pSample_WSWait;

	/// <summary>
	/// These sizes matter: the three-slot arrays are filled by one shared loop that runs i from 0
	/// to 2, and the one-slot rollup arrays are filled only at index 0, so shrinking any of them
	/// makes the loading step overrun.
	/// </summary>
	public PhantomSample[] pSamples_Anticipations = new PhantomSample[3];

	public PhantomSample[] pSamples_BSReelSpins = new PhantomSample[3];

	public PhantomSample[] pSamples_MoneyBagAnticipations = new PhantomSample[3];

	public PhantomSample[] pSamples_rollup = new PhantomSample[1];

	public PhantomSample[] pSamples_rollupSnap = new PhantomSample[1];

	/// <summary>
	/// Parallel to pList_PayChart_Rects. Entry p of each list is the same pay chart page, and item
	/// i of that page's texture array belongs to item i of its rect array.
	/// </summary>
	public PhantomArrayList<PhantomTexture[]> pList_PayChartTextures = new PhantomArrayList<PhantomTexture[]>();

	public PhantomArrayList<PhantomRect[]> pList_PayChart_Rects = new PhantomArrayList<PhantomRect[]>();

	public MathLoader mathLoader_CS;

	/// <summary>
	/// Must be assigned before SetupPayCharts runs, since every pay chart rect comes from its
	/// GetRect.
	/// </summary>
	public CoordLoader coordLoader_CS;

	/// <summary>
	/// Only forwards the bundle, stage size and the flag true to AssetMap; this constructor does no
	/// loading itself.
	/// </summary>
	public CashSpinHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
		: base(pBundle, stageWidth, stageHeight, true)
	{
	}

	protected override void InitializeAssets()
	{
		// Replaces the field-initialised array, so a second call starts from empty slots instead
		// of overwriting old ones in place.
		pTextures_HelpPage = new PhantomTexture[5];
		for (int i = 0; i < 5; i++)
		{
			// Builds names by concatenation: i = 0 gives "Page01" and i = 4 gives "Page05". The
			// pattern only yields two-digit names up to page 9.
			pTextures_HelpPage[i] = GetPhantomTextureFromJSON("Page0" + (i + 1));
		}
		pTexture_AText = GetPhantomTextureFromJSON("AText");
		pTexture_BSReelPlate = GetPhantomTextureFromJSON("BSBkg");
		pTexture_FSHeader = GetPhantomTextureFromJSON("TwoTimes");
		pTexture_FSReelFrame = GetPhantomTextureFromJSON("FSReelFrame");
		pTexture_FSReelPlate = GetPhantomTextureFromJSON("FSBkg");
		pTexture_Logo = GetPhantomTextureFromJSON("CSpinLogo");
		pTexture_MoneyBagsBonusTitle = GetPhantomTextureFromJSON("MBBonusHeadline");
		pTexture_PickABagBackground = GetPhantomTextureFromJSON("MBBonusBkg");
		pTexture_PickText = GetPhantomTextureFromJSON("PickText");
		pTexture_PressSpinButtonText = GetPhantomTextureFromJSON("SpinTheWheelText");
		pTexture_PrizeText = GetPhantomTextureFromJSON("PrizeText");
		pTexture_ReelFrame = GetPhantomTextureFromJSON("BSReelFrame");
		pTexture_TwoFortyThreeWaysToWinText = GetPhantomTextureFromJSON("WaysToWinText");
		pTexture_USpinWheel = GetPhantomTextureFromJSON("CSWheel");
		pTexture_WheelCenter = GetPhantomTextureFromJSON("WheelCenter");
		pTexture_WheelPointer = GetPhantomTextureFromJSON("pointer");
		pTexture_WheelMeter = GetPhantomTextureFromJSON("WheelMeter");
		pTileMap_MoneyBag = GetPhantomTileMap("MoneyBag_");
		// Thirteen names, matching the thirteen pAnims_Main entries below. Those entries pass tile
		// indices 0 to 12 into the map built from this array.
		string[] assetNames = new string[13]
		{
			"WildAnim", "DiamondSymbol", "RubySymbol", "EmeraldSymbol", "DollarSignSymbol", "AceSymbol", "KingSymbol", "QueenSymbol", "JackSymbol", "TenSymbol",
			"NineSymbol", "MoneyBag", "USpinSymbol"
		};
		pTileMap_MainStaticSymbols = GetPhantomTileMap(assetNames);
		pAnims_Main = new AnimatingTileMap[13];
		// Entries 0 to 4, 11 and 12 use the long constructor with false, 0f, 0, 0 written out.
		// Entries 5 to 10 use the shorter form and take whatever defaults that overload applies.
		pAnims_Main[1] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 1, 0, 0, 16f, false, 0f, 0, 0);
		pAnims_Main[2] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 2, 0, 0, 16f, false, 0f, 0, 0);
		pAnims_Main[3] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 3, 0, 0, 16f, false, 0f, 0, 0);
		// Like its neighbours, this entry is built from the main static tile map.
		pAnims_Main[4] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 4, 0, 0, 16f, false, 0f, 0, 0);
		pAnims_Main[5] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 5, 0, 0, 16f);
		pAnims_Main[6] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 6, 0, 0, 16f);
		pAnims_Main[7] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 7, 0, 0, 16f);
		pAnims_Main[8] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 8, 0, 0, 16f);
		pAnims_Main[9] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 9, 0, 0, 16f);
		pAnims_Main[10] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 10, 0, 0, 16f);
		// Although assigned after entry 10, slot 0 is filled too, so all thirteen slots hold an
		// instance once this block ends.
		pAnims_Main[0] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 0, 0, 0, 16f, false, 0f, 0, 0);
		pAnims_Main[11] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 11, 0, 0, 16f, false, 0f, 0, 0);
		pAnims_Main[12] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 12, 0, 0, 16f, false, 0f, 0, 0);
		// All three fonts come from the same "Fonts1" source and differ only in their name prefix.
		pFont_MBBonusLoseFont = GetPhantomFont("Fonts1", "MBBonusLoseFont_");
		pFont_MBBonusWinFont = GetPhantomFont("Fonts1", "MBBonusWinFont_");
		pFont_WheelMeter = GetPhantomFont("Fonts1", "WheelMeterFont_");
		AEComp_Diamond = GetAeComposition("DiamondAnimAECompData");
		AEComp_DollarSign = GetAeComposition("DollarSignSymbolAECompData");
		AEComp_Emerald = GetAeComposition("EmeraldAnimAECompData");
		AEComp_MoneyBag = GetAeComposition("MoneyBagAnimAECompData");
		// The money bag and USpin compositions are given identical relative clip rect values;
		// change both together to keep them matching.
		AEComp_MoneyBag.CreateRelativeClipRect(new PhantomRect(0f, 0f, 0.12915851f, 0.2013889f));
		AEComp_Ruby = GetAeComposition("RubyAnimAECompData");
		AEComp_SpinLight = GetAeComposition("SpinLightAnimAECompData");
		AEComp_USpin = GetAeComposition("USpinAnimAECompData");
		AEComp_USpin.CreateRelativeClipRect(new PhantomRect(0f, 0f, 0.12915851f, 0.2013889f));
		AEComp_USpinHit = GetAeComposition("USpinHitAnimAECompData");
		AEComp_Wild = GetAeComposition("WildAnimAECompData");
		AEComp_WinLight = GetAeComposition("WinLightAnimAECompData");
		// Requests names with a one-based suffix, so i = 0 asks for "Anticipation1",
		// "BS_ReelSpin_01" and "MoneyBagAnticipation1".
		for (int i = 0; i < 3; i++)
		{
			pSamples_Anticipations[i] = GetPhantomSample("Anticipation" + (i + 1), true);
			pSamples_BSReelSpins[i] = GetPhantomSample("BS_ReelSpin_0" + (i + 1), true);
			pSamples_MoneyBagAnticipations[i] = GetPhantomSample("MoneyBagAnticipation" + (i + 1), true);
		}
		// The same names are requested again below for pSample_Rollup and pSample_RollupSnap, so
		// the array slot and the single field are both loaded from "rollup" and "rollupSnap".
		pSamples_rollup[0] = GetPhantomSample("rollup", true);
		pSamples_rollupSnap[0] = GetPhantomSample("rollupSnap", true);
		pSample_CashSpinAlarm = GetPhantomSample("CashSpinAlarm", true);
		pSample_CromaticScale2 = GetPhantomSample("CromaticScale_2", true);
		pSample_FGIntro = GetPhantomSample("FGIntro", true);
		pSample_FGLoop = GetPhantomSample("FGLoop", true);
		pSample_FGOutro = GetPhantomSample("FGOutro", true);
		pSample_FGRack = GetPhantomSample("FGRack", true);
		pSample_FGSnap = GetPhantomSample("FGSnap", true);
		pSample_FreeGames = GetPhantomSample("FreeGames", true);
		pSample_JackpotCelebration = GetPhantomSample("jackpot-celebration", true);
		pSample_JPMajor = GetPhantomSample("JPMajor", true);
		pSample_JPMinor = GetPhantomSample("JPMinor", true);
		pSample_MBIntro = GetPhantomSample("MBIntro", true);
		pSample_MBOutro = GetPhantomSample("MBOutro", true);
		pSample_MBSnap = GetPhantomSample("MBSnap", true);
		pSample_MoneyBagBonus_01 = GetPhantomSample("MoneyBagBonus_01", true);
		pSample_MoneyBagCoinLoop = GetPhantomSample("MoneyBagCoinLoop", true);
		pSample_MoneyBagLoop = GetPhantomSample("MoneyBagLoop", true);
		pSample_ReelSpinStart = GetPhantomSample("reelspinStart", true);
		pSample_ReelStop2 = GetPhantomSample("ReelStop2", true);
		pSample_Rollup = GetPhantomSample("rollup", true);
		pSample_RollupSnap = GetPhantomSample("rollupSnap", true);
		pSample_SelectASymbol = GetPhantomSample("Select_a_symbol", true);
		pSample_VOMoreFreeGames = GetPhantomSample("VO_MoreFreeGames", true);
		pSample_VOTouchAndSpinToWin = GetPhantomSample("VO_TouchAndSpinToWin", true);
		pSample_WheelClickFast = GetPhantomSample("WheelClickFast", true);
		pSample_Winner = GetPhantomSample("Winner", true);
		pSample_WSIntro = GetPhantomSample("WSIntro", true);
		pSample_WSMotorDown2 = GetPhantomSample("WSMotorDown2", true);
		pSample_WSOutro = GetPhantomSample("WSOutro", true);
		pSample_WSRack = GetPhantomSample("WSRack", true);
		pSample_WSWait = GetPhantomSample("WSWait", true);
		// Loaded before the call to SetupPayCharts, which reads its rectangles by index.
		coordLoader_CS = GetCoordLoader("CashSpinHDUnityScreenCoords");
		mathLoader_CS = GetMathLoader();
		SetupPayCharts();
	}

	/// <summary>
	/// Builds five pay chart pages with 5, 5, 6, 4 and 3 items. Each page gets a texture array and
	/// a rect array of equal length, filled index by index, so each texture is paired with the rect
	/// fetched next to it. The rect IDs run out of order, so that pairing is kept item by item, not
	/// by sequence. The lists are appended to without being cleared, so each call adds five more
	/// pages.
	/// </summary>
	private void SetupPayCharts()
	{
		PhantomTexture[] pTextures_Page1 = new PhantomTexture[5];
		PhantomRect[] pRects_Page1 = new PhantomRect[5];
		pTextures_Page1[0] = GetPhantomTextureFromJSON("JackpotPays");
		pRects_Page1[0] = coordLoader_CS.GetRect(30);
		pTextures_Page1[1] = GetPhantomTextureFromJSON("LaunchesMBFeature");
		pRects_Page1[1] = coordLoader_CS.GetRect(33);
		pTextures_Page1[2] = GetPhantomTextureFromJSON("LaunchesUSpinFeature");
		pRects_Page1[2] = coordLoader_CS.GetRect(32);
		pTextures_Page1[3] = GetPhantomTextureFromJSON("Pays");
		pRects_Page1[3] = coordLoader_CS.GetRect(34);
		pTextures_Page1[4] = GetPhantomTextureFromJSON("WheelPays");
		pRects_Page1[4] = coordLoader_CS.GetRect(31);
		// Both lists are added to together so that page indexes in the two lists stay aligned.
		pList_PayChartTextures.Add(pTextures_Page1);
		pList_PayChart_Rects.Add(pRects_Page1);
		PhantomTexture[] pTextures_Page2 = new PhantomTexture[5];
		PhantomRect[] pRects_Page2 = new PhantomRect[5];
		pTextures_Page2[0] = GetPhantomTextureFromJSON("AllAllowedBetsText");
		pRects_Page2[0] = coordLoader_CS.GetRect(37);
		pTextures_Page2[1] = GetPhantomTextureFromJSON("AllPaysExcept");
		pRects_Page2[1] = coordLoader_CS.GetRect(38);
		pTextures_Page2[2] = GetPhantomTextureFromJSON("MalfunctionVoidsText");
		pRects_Page2[2] = coordLoader_CS.GetRect(36);
		pTextures_Page2[3] = GetPhantomTextureFromJSON("SpecialPaysHeadline");
		pRects_Page2[3] = coordLoader_CS.GetRect(39);
		pTextures_Page2[4] = GetPhantomTextureFromJSON("WildAppearsText");
		pRects_Page2[4] = coordLoader_CS.GetRect(35);
		pList_PayChartTextures.Add(pTextures_Page2);
		pList_PayChart_Rects.Add(pRects_Page2);
		PhantomTexture[] pTextures_Page3 = new PhantomTexture[6];
		PhantomRect[] pRects_Page3 = new PhantomRect[6];
		pTextures_Page3[0] = GetPhantomTextureFromJSON("IfTheWheelStopsText");
		pRects_Page3[0] = coordLoader_CS.GetRect(42);
		pTextures_Page3[1] = GetPhantomTextureFromJSON("TheMannerInWhichText");
		pRects_Page3[1] = coordLoader_CS.GetRect(41);
		pTextures_Page3[2] = GetPhantomTextureFromJSON("ThreeScatteredText");
		pRects_Page3[2] = coordLoader_CS.GetRect(43);
		pTextures_Page3[3] = GetPhantomTextureFromJSON("USpinAppearsText");
		pRects_Page3[3] = coordLoader_CS.GetRect(40);
		pTextures_Page3[4] = GetPhantomTextureFromJSON("USpinHeadline");
		pRects_Page3[4] = coordLoader_CS.GetRect(44);
		pTextures_Page3[5] = GetPhantomTextureFromJSON("TouchingAnywhere");
		pRects_Page3[5] = coordLoader_CS.GetRect(52);
		pList_PayChartTextures.Add(pTextures_Page3);
		pList_PayChart_Rects.Add(pRects_Page3);
		PhantomTexture[] pTextures_Page4 = new PhantomTexture[4];
		PhantomRect[] pRects_Page4 = new PhantomRect[4];
		pTextures_Page4[0] = GetPhantomTextureFromJSON("FreeGamesBonusFeature");
		pRects_Page4[0] = coordLoader_CS.GetRect(48);
		pTextures_Page4[1] = GetPhantomTextureFromJSON("MBAppears");
		pRects_Page4[1] = coordLoader_CS.GetRect(45);
		pTextures_Page4[2] = GetPhantomTextureFromJSON("MoneyBagBonusFeature1");
		pRects_Page4[2] = coordLoader_CS.GetRect(47);
		pTextures_Page4[3] = GetPhantomTextureFromJSON("MoneyBagBonusFeature2");
		pRects_Page4[3] = coordLoader_CS.GetRect(46);
		pList_PayChartTextures.Add(pTextures_Page4);
		pList_PayChart_Rects.Add(pRects_Page4);
		PhantomTexture[] pTextures_Page5 = new PhantomTexture[3];
		PhantomRect[] pRects_Page5 = new PhantomRect[3];
		pTextures_Page5[0] = GetPhantomTextureFromJSON("BetWaysWin");
		pRects_Page5[0] = coordLoader_CS.GetRect(50);
		pTextures_Page5[1] = GetPhantomTextureFromJSON("PayBoxDetails");
		pRects_Page5[1] = coordLoader_CS.GetRect(49);
		pTextures_Page5[2] = GetPhantomTextureFromJSON("PaylinesHeadline");
		pRects_Page5[2] = coordLoader_CS.GetRect(51);
		pList_PayChartTextures.Add(pTextures_Page5);
		pList_PayChart_Rects.Add(pRects_Page5);
	}
}
}

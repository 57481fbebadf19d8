/*
 * Builds every visual and audio resource a slot game's reels and pay table need, in one pass
 * through the InitializeAssets override. Name arrays go through GetPhantomTileMap to become tile
 * maps, and each tile map is wrapped in AnimatingTileMap entries indexed by symbol id. There are
 * four such sets: main, dark main, free spin and dark free spin. Multiplier compositions, cloned
 * particle pools and sound samples are loaded next. The coordinate loader is fetched before
 * SetupPayCharts, which pairs each pay table texture with a rectangle read from it and stores them
 * as parallel per-page lists.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.AwesomeReels.PrincessTales
{
	/// <summary>
	/// These IL2CPP options leave out generated array-bounds, divide-by-zero and null checks for
	/// this class, so the fixed array sizes below must stay in step with the indexes
	/// InitializeAssets writes.
	/// </summary>
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroCheck, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	public class PrincessTalesAssetMap : AssetMap
	{
		/// <summary>
		/// Assigned near the end of InitializeAssets and read by SetupPayCharts through GetRect, so
		/// it must be set before that call.
		/// </summary>
		public CoordLoader coordLoader;
		public MathLoader mathLoader;
		/// <summary>
		/// The base-spin and free-spin plates are both loaded from the same "LoneWolfBackground"
		/// texture name.
		/// </summary>
		public PhantomTexture pTexture_BSReelPlate;
		public PhantomTexture pTexture_FSReelPlate;
		public PhantomTexture pTexture_BlankMultiplierSymbol;

		/// <summary>
		/// Four entries: slot 0 comes from "A", and slots 1 to 3 come from "A2", "A3" and "A4",
		/// built by the loop in InitializeAssets.
		/// </summary>
		public PhantomTexture[] pTextures_ClumpSymbol = new PhantomTexture[4];
		/// <summary>
		/// Five multiplier number textures in the order 2x, 3x, 5x, 10x, 20x, matching the index
		/// order of pAEComp_MultiplyScaleEffect.
		/// </summary>
		public PhantomTexture[] pTextures_MultiplierNumber = new PhantomTexture[5];
		
		/// <summary>
		/// Each tile map is built from one name array; the third argument given to AnimatingTileMap
		/// later is a position in that array.
		/// </summary>
		public PhantomTileMap pTileMap_MainStaticSymbols;
		public PhantomTileMap pTileMap_MainWildSymbols;
		public PhantomTileMap pTileMap_MainBonusSymbols;
		public PhantomTileMap pTileMap_MainAwesomeSymbols;
		public PhantomTileMap pTileMap_MainDarkStaticSymbols;
		public PhantomTileMap pTileMap_MainDarkWildSymbols;
		public PhantomTileMap pTileMap_MainDarkBonusSymbols;
		public PhantomTileMap pTileMap_MainDarkAwesomeSymbols;
		public PhantomTileMap pTileMap_FreeSpinStaticSymbols;
		public PhantomTileMap pTileMap_FreeSpinDarkStaticSymbols;
		
		/// <summary>
		/// Each of the four arrays holds 20 entries indexed by symbol id: 0 is wild, 1 to 11 are
		/// static symbols, 12 is bonus, and 13 to 19 are the seven entries of the awesome map.
		/// </summary>
		public AnimatingTileMap[] pAnims_Main;
		public AnimatingTileMap[] pAnims_DarkMain;
		public AnimatingTileMap[] pAnims_Free;
		public AnimatingTileMap[] pAnims_DarkFree;
		/// <summary>
		/// One composition per multiplier, in the same 2x, 3x, 5x, 10x, 20x order as
		/// pTextures_MultiplierNumber.
		/// </summary>
		public AnimatingAEComposition[] pAEComp_MultiplyScaleEffect=new AnimatingAEComposition[5];

		/// <summary>
		/// Parallel lists: element i of each is pay chart page i, and texture j of a page is meant
		/// for rect j of the same page, so both lists must always grow together.
		/// </summary>
		public PhantomArrayList<PhantomTexture[]> pList_PayChartTextures = new PhantomArrayList<PhantomTexture[]>();
		public PhantomArrayList<PhantomRect[]> pList_PayChart_Rects = new PhantomArrayList<PhantomRect[]>();
		
		/// <summary>
		/// Pools of pre-cloned particle systems: 24 each for wolf and moon, and 6 each for the
		/// two-, three- and four-tall clump effects.
		/// </summary>
		public PhantomParticleSystem[] pPart_WolfAnim=new PhantomParticleSystem[24];
		public PhantomParticleSystem[] pPart_MoonAnim=new PhantomParticleSystem[24];
		public PhantomParticleSystem[] pPart_TwoTallClumpAnim=new PhantomParticleSystem[6];
		public PhantomParticleSystem[] pPart_ThreeTallClumpAnim=new PhantomParticleSystem[6];
		public PhantomParticleSystem[] pPart_FourTallClumpAnim=new PhantomParticleSystem[6];
		
		/// <summary>
		/// Four sound samples, all loaded at the end of InitializeAssets with the same true flag.
		/// </summary>
		public PhantomSample pSample_WolfFreeSpinIntro;
		public PhantomSample pSample_WolfFreeSpinLoop;
		public PhantomSample pSample_WolfFreeSpinOutro;
		public PhantomSample pSample_WolfIntro;

		/// <summary>
		/// Passes the bundle and stage size straight to the base AssetMap along with a fixed true
		/// argument; all asset loading happens in InitializeAssets, not here.
		/// </summary>
		public PrincessTalesAssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base (pBundle, stageWidth, stageHeight, true)
		{
		}
		
		/// <summary>
		/// Fills every field above in a fixed order. Tile maps are created before the animations
		/// that wrap them, and coordLoader is created before SetupPayCharts reads rectangles from
		/// it.
		/// </summary>
		protected override void InitializeAssets ()
		{
			pTexture_BSReelPlate = GetPhantomTextureFromJSON("LoneWolfBackground");
			pTexture_FSReelPlate = GetPhantomTextureFromJSON("LoneWolfBackground");
			pTexture_BlankMultiplierSymbol = GetPhantomTextureFromJSON("MultiplyReel");
			
			// Slot 0 uses the bare name, and the loop builds the rest from a+1. For example, a=1
			// gives "A2" and a=3 gives "A4".
			pTextures_ClumpSymbol[0]=GetPhantomTextureFromJSON("A");
			for(int a=1;a<4;a++)
			{
			pTextures_ClumpSymbol[a]=GetPhantomTextureFromJSON("A" + (a+1).ToString());
			}
			
			pTextures_MultiplierNumber[0]=GetPhantomTextureFromJSON("2x");
			pTextures_MultiplierNumber[1]=GetPhantomTextureFromJSON("3x");
			pTextures_MultiplierNumber[2]=GetPhantomTextureFromJSON("5x");
			pTextures_MultiplierNumber[3]=GetPhantomTextureFromJSON("10x");
			pTextures_MultiplierNumber[4]=GetPhantomTextureFromJSON("20x");
			
			// The 13 names repeat "A" at positions 0 and 1 and "K" at 11 and 12. Symbol ids 1 to
			// 11 pass their own id as the position, so id 1 pairs with "A", id 2 with "B", and id
			// 11 with "K". The dark and free-spin arrays keep the same 13-slot layout.
			string[] aStaticSymbols = new string[] { "A", "A", "B" ,"C", "D", "E", "F", "G", "H", "I", "J", "K", "K" };
			string[] aBonusSymbols = new string[] {"L" };
			string[] aWildSymbols = new string[] {"M" };
			// Seven names, reached by symbol ids 13 to 19 through positions 0 to 6. For example,
			// id 15 passes 2, which selects "3xSymbol".
			string[] aAwesomeSymbols = new string[] {"BurstSymbol","2xSymbol", "3xSymbol", "5xSymbol","10xSymbol","20xSymbol","respin"};
			
			// Same order and duplicates as aStaticSymbols, pointing at the "Black" variants under
			// DarkSymbols.
			string[] aDarkStaticSymbols = new string[] { "DarkSymbols/ABlack", "DarkSymbols/ABlack", "DarkSymbols/BBlack", "DarkSymbols/CBlack", "DarkSymbols/DBlack", "DarkSymbols/EBlack", "DarkSymbols/FBlack", "DarkSymbols/GBlack", "DarkSymbols/HBlack", "DarkSymbols/IBlack", "DarkSymbols/JBlack", "DarkSymbols/KBlack", "DarkSymbols/KBlack" };
			string[] aDarkBonusSymbols = new string[] {"LBlack" };
			string[] aDarkWildSymbols = new string[] {"MBlack" };
			// These names are identical to aAwesomeSymbols, but a separate dark awesome tile map
			// is still built from them.
			string[] aDarkAwesomeSymbols = new string[] { "BurstSymbol", "2xSymbol", "3xSymbol", "5xSymbol", "10xSymbol", "20xSymbol", "respin" };
			
			// The first two positions keep the main "A" name, and positions 2 to 12 switch to
			// FSSymbols paths.
			string[] aFSStaticSymbols = new string[] { "A", "A", "FSSymbols/BFS", "FSSymbols/CFS", "FSSymbols/DFS", "FSSymbols/EFS", "FSSymbols/FFS", "FSSymbols/GFS", "FSSymbols/HFS", "FSSymbols/IFS", "FSSymbols/JFS", "FSSymbols/KFS", "FSSymbols/KFS" };
			// Mirrors aFSStaticSymbols with dark paths; the first two positions reuse the main
			// dark "ABlack".
			string[] aFSDarkStaticSymbols = new string[] { "DarkSymbols/ABlack", "DarkSymbols/ABlack", "FSSymbols/DarkSymbols/BFSBlack", "FSSymbols/DarkSymbols/CFSBlack", "FSSymbols/DarkSymbols/DFSBlack", "FSSymbols/DarkSymbols/EFSBlack", "FSSymbols/DarkSymbols/FFSBlack", "FSSymbols/DarkSymbols/GFSBlack", "FSSymbols/DarkSymbols/HFSBlack", "FSSymbols/DarkSymbols/IFSBlack", "FSSymbols/DarkSymbols/JFSBlack", "FSSymbols/DarkSymbols/KFSBlack", "FSSymbols/DarkSymbols/KFSBlack" };

			// The main tile maps must exist before pAnims_Main is filled, because its entries are
			// constructed directly from them.
			pTileMap_MainStaticSymbols = GetPhantomTileMap(aStaticSymbols);
			pTileMap_MainWildSymbols = GetPhantomTileMap(aWildSymbols);
			pTileMap_MainBonusSymbols = GetPhantomTileMap(aBonusSymbols);
			pTileMap_MainAwesomeSymbols = GetPhantomTileMap(aAwesomeSymbols);

			// Every entry passes null and zeros for the second, fourth and fifth arguments and 16f
			// for the last. Only the tile map and the third argument differ between entries.
			pAnims_Main = new AnimatingTileMap[20];
			pAnims_Main[0] = new AnimatingTileMap(pTileMap_MainWildSymbols, null, 0, 0, 0, 16f);//0
			pAnims_Main[1] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 1, 0, 0, 16f);//1
			pAnims_Main[2] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 2, 0, 0, 16f);//2
			pAnims_Main[3] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 3, 0, 0, 16f);//3
			pAnims_Main[4] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 4, 0, 0, 16f);//4
			pAnims_Main[5] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 5, 0, 0, 16f);//5
			pAnims_Main[6] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 6, 0, 0, 16f);//6
			pAnims_Main[7] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 7, 0, 0, 16f);//7
			pAnims_Main[8] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 8, 0, 0, 16f);//8
			pAnims_Main[9] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 9, 0, 0, 16f);//9
			pAnims_Main[10] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 10, 0, 0, 16f);//10
			pAnims_Main[11] = new AnimatingTileMap(pTileMap_MainStaticSymbols, null, 11, 0, 0, 16f);//11
			// Id 12 uses position 0 of the one-entry bonus map, since that map holds only "L".
			pAnims_Main[12] = new AnimatingTileMap(pTileMap_MainBonusSymbols, null, 0, 0, 0, 16f);//12
			// Ids 13 to 19 map to awesome positions 0 to 6 in order, so id 19 passes 6, which
			// selects "respin".
			pAnims_Main[13] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 0, 0, 0, 16f);//13
			pAnims_Main[14] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 1, 0, 0, 16f);//14
			pAnims_Main[15] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 2, 0, 0, 16f);//15
			pAnims_Main[16] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 3, 0, 0, 16f);//16
			pAnims_Main[17] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 4, 0, 0, 16f);//17
			pAnims_Main[18] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 5, 0, 0, 16f);//18
			pAnims_Main[19] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 6, 0, 0, 16f);//19
			
			// Dark tile maps are built only after the main animations, and nothing in the main set
			// depends on them.
			pTileMap_MainDarkStaticSymbols = GetPhantomTileMap(aDarkStaticSymbols);
			pTileMap_MainDarkWildSymbols = GetPhantomTileMap(aDarkWildSymbols);
			pTileMap_MainDarkBonusSymbols = GetPhantomTileMap(aDarkBonusSymbols);
			pTileMap_MainDarkAwesomeSymbols = GetPhantomTileMap(aDarkAwesomeSymbols);
			
			// Same 20-entry id layout as pAnims_Main, built on the dark tile maps.
			pAnims_DarkMain = new AnimatingTileMap[20];
			pAnims_DarkMain[0] = new AnimatingTileMap(pTileMap_MainDarkWildSymbols, null, 0, 0, 0, 16f);//0
			pAnims_DarkMain[1] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 1, 0, 0, 16f);//1
			pAnims_DarkMain[2] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 2, 0, 0, 16f);//2
			pAnims_DarkMain[3] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 3, 0, 0, 16f);//3
			pAnims_DarkMain[4] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 4, 0, 0, 16f);//4
			pAnims_DarkMain[5] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 5, 0, 0, 16f);//5
			pAnims_DarkMain[6] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 6, 0, 0, 16f);//6
			pAnims_DarkMain[7] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 7, 0, 0, 16f);//7
			pAnims_DarkMain[8] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 8, 0, 0, 16f);//8
			pAnims_DarkMain[9] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 9, 0, 0, 16f);//9
			pAnims_DarkMain[10] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 10, 0, 0, 16f);//10
			pAnims_DarkMain[11] = new AnimatingTileMap(pTileMap_MainDarkStaticSymbols, null, 11, 0, 0, 16f);//11
			pAnims_DarkMain[12] = new AnimatingTileMap(pTileMap_MainDarkBonusSymbols, null, 0, 0, 0, 16f);//12
			
			pAnims_DarkMain[13] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 0, 0, 0, 16f);//13
			pAnims_DarkMain[14] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 1, 0, 0, 16f);//14
			pAnims_DarkMain[15] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 2, 0, 0, 16f);//15
			pAnims_DarkMain[16] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 3, 0, 0, 16f);//16
			pAnims_DarkMain[17] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 4, 0, 0, 16f);//17
			pAnims_DarkMain[18] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 5, 0, 0, 16f);//18
			pAnims_DarkMain[19] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 6, 0, 0, 16f);//19
			
			// Only the static symbols get a free-spin tile map; the wild, bonus and awesome maps
			// are shared with the main set.
			pTileMap_FreeSpinStaticSymbols = GetPhantomTileMap(aFSStaticSymbols);
			// Ids 1 to 11 read the free-spin static map. Id 0, id 12 and ids 13 to 19 reuse the
			// main wild, bonus and awesome maps, so the same tile map objects are shared with
			// pAnims_Main.
			pAnims_Free = new AnimatingTileMap[20];
			pAnims_Free[0] = new AnimatingTileMap(pTileMap_MainWildSymbols, null, 0, 0, 0, 16f);//0
			pAnims_Free[1] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 1, 0, 0, 16f);//1
			pAnims_Free[2] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 2, 0, 0, 16f);//2
			pAnims_Free[3] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 3, 0, 0, 16f);//3
			pAnims_Free[4] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 4, 0, 0, 16f);//4
			pAnims_Free[5] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 5, 0, 0, 16f);//5
			pAnims_Free[6] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 6, 0, 0, 16f);//6
			pAnims_Free[7] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 7, 0, 0, 16f);//7
			pAnims_Free[8] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 8, 0, 0, 16f);//8
			pAnims_Free[9] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 9, 0, 0, 16f);//9
			pAnims_Free[10] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 10, 0, 0, 16f);//10
			pAnims_Free[11] = new AnimatingTileMap(pTileMap_FreeSpinStaticSymbols, null, 11, 0, 0, 16f);//11
			pAnims_Free[12] = new AnimatingTileMap(pTileMap_MainBonusSymbols, null, 0, 0, 0, 16f);//12
			pAnims_Free[13] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 0, 0, 0, 16f);//13
			pAnims_Free[14] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 1, 0, 0, 16f);//14
			pAnims_Free[15] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 2, 0, 0, 16f);//15
			pAnims_Free[16] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 3, 0, 0, 16f);//16
			pAnims_Free[17] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 4, 0, 0, 16f);//17
			pAnims_Free[18] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 5, 0, 0, 16f);//18
			pAnims_Free[19] = new AnimatingTileMap(pTileMap_MainAwesomeSymbols, null, 6, 0, 0, 16f);//19
			
			// Built here, after pAnims_Free, because only pAnims_DarkFree below uses it.
			pTileMap_FreeSpinDarkStaticSymbols = GetPhantomTileMap(aFSDarkStaticSymbols);
			// Ids 1 to 11 read the free-spin dark static map. Wild, bonus and awesome entries
			// reuse the main dark maps shared with pAnims_DarkMain.
			pAnims_DarkFree = new AnimatingTileMap[20];
			pAnims_DarkFree[0] = new AnimatingTileMap(pTileMap_MainDarkWildSymbols, null, 0, 0, 0, 16f);//0
			pAnims_DarkFree[1] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 1, 0, 0, 16f);//1
			pAnims_DarkFree[2] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 2, 0, 0, 16f);//2
			pAnims_DarkFree[3] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 3, 0, 0, 16f);//3
			pAnims_DarkFree[4] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 4, 0, 0, 16f);//4
			pAnims_DarkFree[5] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 5, 0, 0, 16f);//5
			pAnims_DarkFree[6] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 6, 0, 0, 16f);//6
			pAnims_DarkFree[7] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 7, 0, 0, 16f);//7
			pAnims_DarkFree[8] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 8, 0, 0, 16f);//8
			pAnims_DarkFree[9] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 9, 0, 0, 16f);//9
			pAnims_DarkFree[10] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 10, 0, 0, 16f);//10
			pAnims_DarkFree[11] = new AnimatingTileMap(pTileMap_FreeSpinDarkStaticSymbols, null, 11, 0, 0, 16f);//11
			pAnims_DarkFree[12] = new AnimatingTileMap(pTileMap_MainDarkBonusSymbols, null, 0, 0, 0, 16f);//12
			pAnims_DarkFree[13] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 0, 0, 0, 16f);//13
			pAnims_DarkFree[14] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 1, 0, 0, 16f);//14
			pAnims_DarkFree[15] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 2, 0, 0, 16f);//15
			pAnims_DarkFree[16] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 3, 0, 0, 16f);//16
			pAnims_DarkFree[17] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 4, 0, 0, 16f);//17
			pAnims_DarkFree[18] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 5, 0, 0, 16f);//18
			pAnims_DarkFree[19] = new AnimatingTileMap(pTileMap_MainDarkAwesomeSymbols, null, 6, 0, 0, 16f);//19

			// Index i here pairs with pTextures_MultiplierNumber[i]. For example, index 3 is the
			// 10x composition and the "10x" texture.
			pAEComp_MultiplyScaleEffect[0]=GetAeComposition("MultiplierSymbol_2xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[1]=GetAeComposition("MultiplierSymbol_3xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[2]=GetAeComposition("MultiplierSymbol_5xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[3]=GetAeComposition("MultiplierSymbol_10xMultiplyReel_AECompData");
			pAEComp_MultiplyScaleEffect[4]=GetAeComposition("MultiplierSymbol_20xMultiplyReel_AECompData");

			// Each iteration clones the named system, so every one of the six slots per height is
			// its own instance. Each clone gets the full offset turned on and the new-style
			// clipping.
			for(int a=0;a<6;a++)
			{
			pPart_TwoTallClumpAnim[a]=GetParticleSystem("WildExpandingMysticalBayou2Symbol").Clone ();
			pPart_TwoTallClumpAnim[a].ActivateFullOffset(true);
			pPart_TwoTallClumpAnim[a].ActivateNewStyleClipping();
			
			pPart_ThreeTallClumpAnim[a]=GetParticleSystem("WildExpandingMysticalBayou3Symbol").Clone ();
			pPart_ThreeTallClumpAnim[a].ActivateFullOffset(true);
			pPart_ThreeTallClumpAnim[a].ActivateNewStyleClipping();
			
			pPart_FourTallClumpAnim[a]=GetParticleSystem("WildExpandingMysticalBayou4Symbol").Clone ();
			pPart_FourTallClumpAnim[a].ActivateFullOffset(true);
			pPart_FourTallClumpAnim[a].ActivateNewStyleClipping();
			}
			
			// Wolf and moon each get 24 separate clones with the full offset turned on; unlike the
			// clump effects, these are not switched to new-style clipping.
			for(int a=0;a<24;a++)
			{
			pPart_WolfAnim[a]=GetParticleSystem("Wolfanim").Clone ();
			pPart_WolfAnim[a].ActivateFullOffset(true);

			pPart_MoonAnim[a]=GetParticleSystem("MoonAnim").Clone ();
			pPart_MoonAnim[a].ActivateFullOffset(true);
			}

			// Loaded after the particle pools; nothing else in this method depends on them.
			pSample_WolfIntro = GetPhantomSample("Wolf_Intro", true);
			pSample_WolfFreeSpinIntro = GetPhantomSample("Wolf_Free_Spin_Intro", true);
			pSample_WolfFreeSpinLoop = GetPhantomSample("Wolf_Free_Spin_Loop", true);
			pSample_WolfFreeSpinOutro = GetPhantomSample("Wolf_Free_Spin_Outro", true);

			// Must come before SetupPayCharts below, which calls coordLoader.GetRect for every pay
			// chart piece.
			coordLoader = GetCoordLoader("LoneWolfUnityCoords");
			mathLoader = GetMathLoader();
			// Runs last, so coordLoader is already assigned when pay chart rects are read.
			SetupPayCharts();

		}

		/// <summary>
		/// Appends six pages to the two parallel lists, with piece counts 13, 11, 11, 7, 9 and 6.
		/// Every page starts with AllPagesPiece01 and AllPagesPiece02 at rects 2 and 3. A second
		/// call would append six more pages rather than replace them.
		/// </summary>
		void SetupPayCharts()
		{
			// Reused for each page: a new array is assigned before every page, so pages already
			// added to the lists are not overwritten.
			PhantomTexture[] textures;
			PhantomRect[] rects;

			textures = new PhantomTexture[13];
			rects = new PhantomRect[13];
			// The page's own pieces take rect ids in descending order. On this page, Piece01
			// through Piece11 map to rects 14 down to 4.
			textures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
			rects[0] = coordLoader.GetRect(2);
			textures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
			rects[1] = coordLoader.GetRect(3);
			textures[2] = GetPhantomTextureFromJSON("Page01Piece01");
			rects[2] = coordLoader.GetRect(14);
			textures[3] = GetPhantomTextureFromJSON("Page01Piece02");
			rects[3] = coordLoader.GetRect(13);
			textures[4] = GetPhantomTextureFromJSON("Page01Piece03");
			rects[4] = coordLoader.GetRect(12);
			textures[5] = GetPhantomTextureFromJSON("Page01Piece04");
			rects[5] = coordLoader.GetRect(11);
			textures[6] = GetPhantomTextureFromJSON("Page01Piece05");
			rects[6] = coordLoader.GetRect(10);
			textures[7] = GetPhantomTextureFromJSON("Page01Piece06");
			rects[7] = coordLoader.GetRect(9);
			textures[8] = GetPhantomTextureFromJSON("Page01Piece07");
			rects[8] = coordLoader.GetRect(8);
			textures[9] = GetPhantomTextureFromJSON("Page01Piece08");
			rects[9] = coordLoader.GetRect(7);
			textures[10] = GetPhantomTextureFromJSON("Page01Piece09");
			rects[10] = coordLoader.GetRect(6);
			textures[11] = GetPhantomTextureFromJSON("Page01Piece10");
			rects[11] = coordLoader.GetRect(5);
			textures[12] = GetPhantomTextureFromJSON("Page01Piece11");
			rects[12] = coordLoader.GetRect(4);
			
			// Both lists are appended together so that textures and rects for a page share the
			// same index.
			pList_PayChartTextures.Add(textures);
			pList_PayChart_Rects.Add(rects);

			// Page 2 reuses Page01Piece01 at rect 14 and Page01Piece10 and Piece11 at rects 5 and
			// 4. Only the middle six pieces come from Page02, at rects 20 down to 15.
			textures = new PhantomTexture[11];
			rects = new PhantomRect[11];
			textures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
			rects[0] = coordLoader.GetRect(2);
			textures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
			rects[1] = coordLoader.GetRect(3);
			textures[2] = GetPhantomTextureFromJSON("Page01Piece01");
			rects[2] = coordLoader.GetRect(14);
			textures[3] = GetPhantomTextureFromJSON("Page02Piece01");
			rects[3] = coordLoader.GetRect(20);
			textures[4] = GetPhantomTextureFromJSON("Page02Piece02");
			rects[4] = coordLoader.GetRect(19);
			textures[5] = GetPhantomTextureFromJSON("Page02Piece03");
			rects[5] = coordLoader.GetRect(18);
			textures[6] = GetPhantomTextureFromJSON("Page02Piece04");
			rects[6] = coordLoader.GetRect(17);
			textures[7] = GetPhantomTextureFromJSON("Page02Piece05");
			rects[7] = coordLoader.GetRect(16);
			textures[8] = GetPhantomTextureFromJSON("Page02Piece06");
			rects[8] = coordLoader.GetRect(15);
			textures[9] = GetPhantomTextureFromJSON("Page01Piece10");
			rects[9] = coordLoader.GetRect(5);
			textures[10] = GetPhantomTextureFromJSON("Page01Piece11");
			rects[10] = coordLoader.GetRect(4);
			
			pList_PayChartTextures.Add(textures);
			pList_PayChart_Rects.Add(rects);

			// Page 3's nine own pieces, Piece01 to Piece09, use rects 29 down to 21.
			textures = new PhantomTexture[11];
			rects = new PhantomRect[11];
			textures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
			rects[0] = coordLoader.GetRect(2);
			textures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
			rects[1] = coordLoader.GetRect(3);
			textures[2] = GetPhantomTextureFromJSON("Page03Piece01");
			rects[2] = coordLoader.GetRect(29);
			textures[3] = GetPhantomTextureFromJSON("Page03Piece02");
			rects[3] = coordLoader.GetRect(28);
			textures[4] = GetPhantomTextureFromJSON("Page03Piece03");
			rects[4] = coordLoader.GetRect(27);
			textures[5] = GetPhantomTextureFromJSON("Page03Piece04");
			rects[5] = coordLoader.GetRect(26);
			textures[6] = GetPhantomTextureFromJSON("Page03Piece05");
			rects[6] = coordLoader.GetRect(25);
			textures[7] = GetPhantomTextureFromJSON("Page03Piece06");
			rects[7] = coordLoader.GetRect(24);
			textures[8] = GetPhantomTextureFromJSON("Page03Piece07");
			rects[8] = coordLoader.GetRect(23);
			textures[9] = GetPhantomTextureFromJSON("Page03Piece08");
			rects[9] = coordLoader.GetRect(22);
			textures[10] = GetPhantomTextureFromJSON("Page03Piece09");
			rects[10] = coordLoader.GetRect(21);
			
			pList_PayChartTextures.Add(textures);
			pList_PayChart_Rects.Add(rects);

			// Page 4's five own pieces use rects 34 down to 30.
			textures = new PhantomTexture[7];
			rects = new PhantomRect[7];
			textures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
			rects[0] = coordLoader.GetRect(2);
			textures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
			rects[1] = coordLoader.GetRect(3);
			textures[2] = GetPhantomTextureFromJSON("Page04Piece01");
			rects[2] = coordLoader.GetRect(34);
			textures[3] = GetPhantomTextureFromJSON("Page04Piece02");
			rects[3] = coordLoader.GetRect(33);
			textures[4] = GetPhantomTextureFromJSON("Page04Piece03");
			rects[4] = coordLoader.GetRect(32);
			textures[5] = GetPhantomTextureFromJSON("Page04Piece04");
			rects[5] = coordLoader.GetRect(31);
			textures[6] = GetPhantomTextureFromJSON("Page04Piece05");
			rects[6] = coordLoader.GetRect(30);
			
			pList_PayChartTextures.Add(textures);
			pList_PayChart_Rects.Add(rects);

			// Page 5's seven own pieces use rects 41 down to 35.
			textures = new PhantomTexture[9];
			rects = new PhantomRect[9];
			textures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
			rects[0] = coordLoader.GetRect(2);
			textures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
			rects[1] = coordLoader.GetRect(3);
			textures[2] = GetPhantomTextureFromJSON("Page05Piece01");
			rects[2] = coordLoader.GetRect(41);
			textures[3] = GetPhantomTextureFromJSON("Page05Piece02");
			rects[3] = coordLoader.GetRect(40);
			textures[4] = GetPhantomTextureFromJSON("Page05Piece03");
			rects[4] = coordLoader.GetRect(39);
			textures[5] = GetPhantomTextureFromJSON("Page05Piece04");
			rects[5] = coordLoader.GetRect(38);
			textures[6] = GetPhantomTextureFromJSON("Page05Piece05");
			rects[6] = coordLoader.GetRect(37);
			textures[7] = GetPhantomTextureFromJSON("Page05Piece06");
			rects[7] = coordLoader.GetRect(36);
			textures[8] = GetPhantomTextureFromJSON("Page05Piece07");
			rects[8] = coordLoader.GetRect(35);
			
			pList_PayChartTextures.Add(textures);
			pList_PayChart_Rects.Add(rects);
			
			// Page 6's four own pieces use rects 45 down to 42, the highest rect ids read here.
			textures = new PhantomTexture[6];
			rects = new PhantomRect[6];
			textures[0] = GetPhantomTextureFromJSON("AllPagesPiece01");
			rects[0] = coordLoader.GetRect(2);
			textures[1] = GetPhantomTextureFromJSON("AllPagesPiece02");
			rects[1] = coordLoader.GetRect(3);
			textures[2] = GetPhantomTextureFromJSON("Page06Piece01");
			rects[2] = coordLoader.GetRect(45);
			textures[3] = GetPhantomTextureFromJSON("Page06Piece02");
			rects[3] = coordLoader.GetRect(44);
			textures[4] = GetPhantomTextureFromJSON("Page06Piece03");
			rects[4] = coordLoader.GetRect(43);
			textures[5] = GetPhantomTextureFromJSON("Page06Piece04");
			rects[5] = coordLoader.GetRect(42);
			
			// This last append leaves six entries in each list, indexed 0 to 5 in page order.
			pList_PayChartTextures.Add(textures);
			pList_PayChart_Rects.Add(rects);
		}
	}
}

/*
 * Loads one slot game's assets from an asset bundle into public fields that other code reads
 * afterwards: symbol tile maps, animated compositions, particle systems, textures, a font, audio
 * samples, and math and coordinate data. The constructor passes the bundle and stage size to the
 * AssetMap base. The InitializeAssets override fills most fields through base lookups such as
 * GetPhantomTileMap, GetAeComposition and GetPhantomSample. Order matters inside that override:
 * single-name symbol tile maps are built first, then two 56-slot AnimatingTileMap tables that
 * index into them, then the remaining assets. Arrays sized in their field initializers set the
 * bounds of the loops that fill them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Margaritaville
{
	using RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Base;
	using RENNOTIA.Phantom.Client.Audio;
	using RENNOTIA.Phantom.Client.Graphics;
	using UnityEngine;

	/// <summary>
	/// These IL2CPP options turn off the generated null, array-bounds and divide-by-zero checks for
	/// this class. In IL2CPP builds, every index used below must stay inside the array sizes set
	/// here, and each lookup result must be non-null before it is dereferenced.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class MargaritavilleAssetMap : AssetMap
	{
		/// <summary>
		/// Four help-page textures; this length bounds the loop that loads them with name suffixes
		/// 01 to 04.
		/// </summary>
		public PhantomTexture[] pTextures_HelpPage = new PhantomTexture[4];

		public PhantomTexture pTexture_HelpBKG;

		/// <summary>
		/// Each single texture here comes from one GetPhantomTextureFromJSON call with a fixed
		/// name, made after both animation tables are built.
		/// </summary>
		public PhantomTexture pTexture_ReelPlateDrawable;

		public PhantomTexture pTexture_FreeSpinReelPlateDrawable;

		public PhantomTexture pTexture_FreeSpinsLockedFrame;

		public PhantomTexture pTexture_ReelFrame;

		/// <summary>
		/// Six parallel arrays, each sized from a 12-name list, so index 0 is always the wild name
		/// and indexes 1 to 11 are the lettered symbols A to K in the same order.
		/// </summary>
		public PhantomTileMap[] pTileMap_MainStaticSymbols;

		public PhantomTileMap[] pTileMap_BigTopMainStaticSymbols;

		public PhantomTileMap[] pTileMap_BigBotMainStaticSymbols;

		public PhantomTileMap[] pTileMap_FreeStaticSymbols;

		public PhantomTileMap[] pTileMap_BigTopFreeStaticSymbols;

		public PhantomTileMap[] pTileMap_BigBotFreeStaticSymbols;

		/// <summary>
		/// Built from a one-element name list, so it wraps the single name "SuperWild01Symbol".
		/// </summary>
		public PhantomTileMap pTileMap_Parrot;

		/// <summary>
		/// Built from five copies of the same top jumbo A name, passed in one call.
		/// </summary>
		public PhantomTileMap pTileMap_InfoText;

		public PhantomTileMap pTileMap_BonusHit;

		/// <summary>
		/// Used by slots 54 and 55 of both animation tables; its frame count sets the last frame
		/// passed for slot 54.
		/// </summary>
		public PhantomTileMap pTileMap_BonusSymbol;

		/// <summary>
		/// Built from 31 copies of "SymWild"; its frame count sets the last frame passed for
		/// main-table slots 0 and 12.
		/// </summary>
		public PhantomTileMap pTileMap_WildSymbol;

		/// <summary>
		/// Six maps, one per name "SuperWild01Symbol" to "SuperWild06Symbol"; the same six objects
		/// fill slots 48 to 53 of both animation tables.
		/// </summary>
		public PhantomTileMap[] pTileMap_LargeParrotWild = new PhantomTileMap[6];

		public PhantomFont pFont_Tally;

		/// <summary>
		/// Each composition is fetched by name; the intro ENTER and EXIT compositions come in a 5
		/// and a 20 name variant.
		/// </summary>
		public AnimatingAEComposition ae_ParrotPay;

		public AnimatingAEComposition ae_FreeSpinsIntroEnter;

		public AnimatingAEComposition ae_FreeSpinsIntroEnterTwenty;

		public AnimatingAEComposition ae_FreeSpinsIntroExit;

		public AnimatingAEComposition ae_FreeSpinsIntroExitTwenty;

		public AnimatingAEComposition ae_FreeSpinsOutroEnter;

		public AnimatingAEComposition ae_FreeSpinsOutroExit;

		public AnimatingAEComposition ae_BonusTrigger;

		public AnimatingAEComposition ae_Retrigger;

		public AnimatingAEComposition ae_BGAmbiance;

		public AnimatingAEComposition ae_FGAmbiance;

		/// <summary>
		/// Five rows, each later allocated with seven entries, giving 35 Clone() results addressed
		/// as [row][column].
		/// </summary>
		public AnimatingAEComposition[][] ae_WildPay = new AnimatingAEComposition[5][];

		/// <summary>
		/// Six Clone() results of the same composition that ae_FGAmbiance holds directly from its
		/// lookup.
		/// </summary>
		public AnimatingAEComposition[] ae_FGAmbianceForTransitions = new AnimatingAEComposition[6];

		/// <summary>
		/// Every particle system here except the landing effect gets ActivateFullOffset(true) right
		/// after its lookup.
		/// </summary>
		public PhantomParticleSystem pPart_ParrotLand;

		public PhantomParticleSystem pPart_Birds;

		public PhantomParticleSystem pPart_Waves;

		public PhantomParticleSystem pPart_AnticipationSmallTop;

		public PhantomParticleSystem pPart_AnticipationSmallBot;

		public PhantomParticleSystem pPart_AnticipationLarge;

		/// <summary>
		/// Base-game and free-spin tables of 56 AnimatingTileMap slots each, indexed by the slot
		/// layout set up in InitializeAssets.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_Main;

		public AnimatingTileMap[] pAnimTilemap_Free;

		/// <summary>
		/// Each sample is fetched by GetPhantomSample with true as its second argument.
		/// </summary>
		public PhantomSample pSample_Anticipation;

		public PhantomSample pSample_BaseGameCounterLoop;

		public PhantomSample pSample_BaseGameStinger;

		public PhantomSample pSample_MVHelp;

		public PhantomSample pSample_MVHelpExit;

		public PhantomSample pSample_MVHelpNext;

		public PhantomSample pSample_MVHelpPrevious;

		/// <summary>
		/// Indexes 0 to 2 hold the names ending 1 to 3; the counter-loop and small-pay arrays
		/// follow the same pattern.
		/// </summary>
		public PhantomSample[] pSamples_BonusTrigger = new PhantomSample[3];

		public PhantomSample pSample_FreeSpinCounterLoop;

		/// <summary>
		/// One-slot array; only index 0 is filled.
		/// </summary>
		public PhantomSample[] pSample_FreeSpinStingers = new PhantomSample[1];

		public PhantomSample[] pSamples_CounterLoops = new PhantomSample[3];

		public PhantomSample[] pSamples_SmallPays = new PhantomSample[3];

		public PhantomSample pSample_FreeSpinLoop;

		public PhantomSample pSample_AmbienceLoop;

		public PhantomSample pSample_BKGAmbienceLoop;

		public PhantomSample pSample_Storyboard;

		public PhantomSample pSample_ParrotPay;

		public PhantomSample pSample_WaterSplash;

		public PhantomSample pSample_ReelStop;

		public PhantomSample pSample_MicroPay;

		public PhantomSample pSample_LargeJack;

		public PhantomSample pSample_LargeJackStinger;

		public PhantomSample pSample_SmallJack;

		public PhantomSample pSample_SmallJackStinger;

		public PhantomSample pSample_BonusIntro;

		public PhantomSample pSample_BonusOutro;

		public PhantomSample pSample_Intro;

		public PhantomSample pSample_BonusTriggered;

		public PhantomSample pSample_WavesFlow;

		/// <summary>
		/// The coordinate loader is fetched by name, while the math loader comes from a call that
		/// takes no name.
		/// </summary>
		public MathLoader math_Margaritaville;

		public CoordLoader coords_Margaritaville;

		/// <summary>
		/// Passes the bundle, the stage size and true to AssetMap; no assets are loaded in this
		/// constructor.
		/// </summary>
		public MargaritavilleAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Any step that dereferences a lookup result, such as GetNumFrames, Clone or
		/// ActivateFullOffset, depends on that lookup returning an object.
		/// </summary>
		protected override void InitializeAssets()
		{
			// One counter is reused by every while loop, and each loop resets it to 0 first;
			// without a reset, the next loop would start where the previous one stopped and skip
			// entries.
			int i;
			// Each of these lists becomes one multi-name tile map, so its length is the number of
			// names passed, not a count of distinct names.
			string[] infoTextNames = new string[5];
			string[] bonusNames = new string[1];
			string[] parrotNames = new string[1];
			string[] wildNames = new string[31];
			i = 0;
			// Fills all five slots with the same top jumbo A name.
			while (i < infoTextNames.Length)
			{
				infoTextNames[i] = "SymA01Jumbo";
				i++;
			}
			i = 0;
			while (i < bonusNames.Length)
			{
				bonusNames[i] = "SymBonus";
				i++;
			}
			i = 0;
			// With a length of one, only i = 0 runs, giving "SuperWild0" + "1" + "Symbol" =
			// "SuperWild01Symbol"; the else branch covers indexes 9 and up, which this length
			// never reaches.
			while (i < parrotNames.Length)
			{
				if (i < 9)
				{
					parrotNames[i] = "SuperWild0" + (i + 1).ToString() + "Symbol";
				}
				else
				{
					parrotNames[i] = "SuperWild_" + (i + 1).ToString();
				}
				i++;
			}
			i = 0;
			// Both branches store "SymWild", so all 31 entries are equal whichever branch runs.
			while (i < wildNames.Length)
			{
				if (i < 9)
				{
					wildNames[i] = "SymWild";
				}
				else
				{
					wildNames[i] = "SymWild";
				}
				i++;
			}
			// These four maps must exist before the animation tables, because slots 0, 12 and 54
			// call GetNumFrames on the wild and bonus maps.
			this.pTileMap_InfoText = this.GetPhantomTileMap(infoTextNames);
			this.pTileMap_BonusSymbol = this.GetPhantomTileMap(bonusNames);
			this.pTileMap_Parrot = this.GetPhantomTileMap(parrotNames);
			this.pTileMap_WildSymbol = this.GetPhantomTileMap(wildNames);
			// Index 0 is the wild and 1 to 11 are letters A to K; the two jumbo lists keep this
			// order with 01 or 02 suffixes, so one index names the same symbol in all three lists.
			string[] mainSymbolNames = new string[]
			{
				"SymWild",
				"SymA",
				"SymB",
				"SymC",
				"SymD",
				"SymE",
				"SymF",
				"SymG",
				"SymH",
				"SymI",
				"SymJ",
				"SymK"
			};
			string[] bigTopMainSymbolNames = new string[]
			{
				"SymWild01Jumbo",
				"SymA01Jumbo",
				"SymB01Jumbo",
				"SymC01Jumbo",
				"SymD01Jumbo",
				"SymE01Jumbo",
				"SymF01Jumbo",
				"SymG01Jumbo",
				"SymH01Jumbo",
				"SymI01Jumbo",
				"SymJ01Jumbo",
				"SymK01Jumbo"
			};
			string[] bigBotMainSymbolNames = new string[]
			{
				"SymWild02Jumbo",
				"SymA02Jumbo",
				"SymB02Jumbo",
				"SymC02Jumbo",
				"SymD02Jumbo",
				"SymE02Jumbo",
				"SymF02Jumbo",
				"SymG02Jumbo",
				"SymH02Jumbo",
				"SymI02Jumbo",
				"SymJ02Jumbo",
				"SymK02Jumbo"
			};
			i = 0;
			// For i from 0 to 5 the name is "SuperWild0" + (i + 1) + "Symbol", so i = 2 gives
			// "SuperWild03Symbol"; the leading 0 keeps two digits only while the array has at most
			// nine entries.
			while (i < this.pTileMap_LargeParrotWild.Length)
			{
				this.pTileMap_LargeParrotWild[i] = this.GetPhantomTileMap(new string[]
				{
					"SuperWild0" + (i + 1) + "Symbol"
				});
				i++;
			}
			// These are the same twelve names as the base-game list, but the free-spin arrays get
			// their own GetPhantomTileMap calls instead of sharing the base-game arrays.
			string[] freeSymbolNames = new string[]
			{
				"SymWild",
				"SymA",
				"SymB",
				"SymC",
				"SymD",
				"SymE",
				"SymF",
				"SymG",
				"SymH",
				"SymI",
				"SymJ",
				"SymK"
			};
			string[] bigTopFreeSymbolNames = new string[]
			{
				"SymWild01Jumbo",
				"SymA01Jumbo",
				"SymB01Jumbo",
				"SymC01Jumbo",
				"SymD01Jumbo",
				"SymE01Jumbo",
				"SymF01Jumbo",
				"SymG01Jumbo",
				"SymH01Jumbo",
				"SymI01Jumbo",
				"SymJ01Jumbo",
				"SymK01Jumbo"
			};
			string[] bigBotFreeSymbolNames = new string[]
			{
				"SymWild02Jumbo",
				"SymA02Jumbo",
				"SymB02Jumbo",
				"SymC02Jumbo",
				"SymD02Jumbo",
				"SymE02Jumbo",
				"SymF02Jumbo",
				"SymG02Jumbo",
				"SymH02Jumbo",
				"SymI02Jumbo",
				"SymJ02Jumbo",
				"SymK02Jumbo"
			};
			// Each static array takes its length from its name list and gets one single-name map
			// per entry; for i = 3 the call receives {"SymC"}.
			this.pTileMap_MainStaticSymbols = new PhantomTileMap[mainSymbolNames.Length];
			i = 0;
			while (i < this.pTileMap_MainStaticSymbols.Length)
			{
				this.pTileMap_MainStaticSymbols[i] = this.GetPhantomTileMap(new string[]
				{
					mainSymbolNames[i]
				});
				i++;
			}
			this.pTileMap_BigTopMainStaticSymbols = new PhantomTileMap[bigTopMainSymbolNames.Length];
			i = 0;
			while (i < this.pTileMap_BigTopMainStaticSymbols.Length)
			{
				this.pTileMap_BigTopMainStaticSymbols[i] = this.GetPhantomTileMap(new string[]
				{
					bigTopMainSymbolNames[i]
				});
				i++;
			}
			this.pTileMap_BigBotMainStaticSymbols = new PhantomTileMap[bigBotMainSymbolNames.Length];
			i = 0;
			while (i < this.pTileMap_BigBotMainStaticSymbols.Length)
			{
				this.pTileMap_BigBotMainStaticSymbols[i] = this.GetPhantomTileMap(new string[]
				{
					bigBotMainSymbolNames[i]
				});
				i++;
			}
			this.pTileMap_FreeStaticSymbols = new PhantomTileMap[freeSymbolNames.Length];
			i = 0;
			while (i < this.pTileMap_FreeStaticSymbols.Length)
			{
				this.pTileMap_FreeStaticSymbols[i] = this.GetPhantomTileMap(new string[]
				{
					freeSymbolNames[i]
				});
				i++;
			}
			// For i = 7 this stores the map for "SymH01Jumbo" at index 7.
			this.pTileMap_BigTopFreeStaticSymbols = new PhantomTileMap[bigTopFreeSymbolNames.Length];
			i = 0;
			while (i < this.pTileMap_BigTopFreeStaticSymbols.Length)
			{
				this.pTileMap_BigTopFreeStaticSymbols[i] = this.GetPhantomTileMap(new string[]
				{
					bigTopFreeSymbolNames[i]
				});
				i++;
			}
			this.pTileMap_BigBotFreeStaticSymbols = new PhantomTileMap[bigBotFreeSymbolNames.Length];
			i = 0;
			while (i < this.pTileMap_BigBotFreeStaticSymbols.Length)
			{
				this.pTileMap_BigBotFreeStaticSymbols[i] = this.GetPhantomTileMap(new string[]
				{
					bigBotFreeSymbolNames[i]
				});
				i++;
			}
			// Slot layout, the same in both tables: 0 and 12 wild, 1 to 11 and 13 to 23 letters A
			// to K twice, 24 to 35 top jumbo, 36 to 47 bottom jumbo, 48 to 53 large wilds, 54 and
			// 55 bonus. Slot 30 is 24 + 6, so it uses top jumbo index 6, "SymG01Jumbo".
			this.pAnimTilemap_Main = new AnimatingTileMap[56];
			// Plain slots pass null as the second map and 0 as the last frame, and every slot
			// shares the 16f value.
			this.pAnimTilemap_Main[1] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[2] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[3] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[4] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[5] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[6] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[7] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[8] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[9] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[10] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[11] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[11], null, 0, 0, 0, 16f);
			// Slot n here uses static index n − 12, so slot 17 uses index 5, "SymF"; each slot is
			// its own AnimatingTileMap over a shared static map.
			this.pAnimTilemap_Main[13] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[14] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[15] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[16] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[17] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[18] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[19] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[20] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[21] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[22] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[23] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[11], null, 0, 0, 0, 16f);
			// Slot 24 + i uses top jumbo index i, so slot 24 is the top half of the wild.
			this.pAnimTilemap_Main[24] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[0], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[25] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[26] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[27] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[28] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[29] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[30] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[31] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[32] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[33] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[34] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[35] = new AnimatingTileMap(this.pTileMap_BigTopMainStaticSymbols[11], null, 0, 0, 0, 16f);
			// Slot 36 + i uses bottom jumbo index i; slot 40 is 36 + 4, "SymE02Jumbo".
			this.pAnimTilemap_Main[36] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[0], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[37] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[38] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[39] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[40] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[41] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[42] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[43] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[44] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[45] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[46] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[47] = new AnimatingTileMap(this.pTileMap_BigBotMainStaticSymbols[11], null, 0, 0, 0, 16f);
			// The wild slots pair the static wild with the 31-name wild map and pass its last
			// frame index; if that map reports 31 frames, the argument is 30.
			this.pAnimTilemap_Main[0] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[0], this.pTileMap_WildSymbol, 0, 0, this.pTileMap_WildSymbol.GetNumFrames() - 1, 16f);
			this.pAnimTilemap_Main[12] = new AnimatingTileMap(this.pTileMap_MainStaticSymbols[0], this.pTileMap_WildSymbol, 0, 0, this.pTileMap_WildSymbol.GetNumFrames() - 1, 16f);
			// Slots 48 + i use large wild map i for i from 0 to 5.
			this.pAnimTilemap_Main[48] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[0], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[49] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[50] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[51] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[52] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Main[53] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[5], null, 0, 0, 0, 16f);
			// Slot 54 uses the bonus map as both maps, its last frame index and the longer
			// overload with false, 0f, 0, 0; slot 55 wraps the same map with null and 0.
			this.pAnimTilemap_Main[54] = new AnimatingTileMap(this.pTileMap_BonusSymbol, this.pTileMap_BonusSymbol, 0, 0, this.pTileMap_BonusSymbol.GetNumFrames() - 1, 16f, false, 0f, 0, 0);
			this.pAnimTilemap_Main[55] = new AnimatingTileMap(this.pTileMap_BonusSymbol, null, 0, 0, 0, 16f);
			// Built with the same layout as the base-game table, from the free-spin static arrays.
			this.pAnimTilemap_Free = new AnimatingTileMap[56];
			this.pAnimTilemap_Free[1] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[2] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[3] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[4] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[5] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[6] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[7] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[8] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[9] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[10] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[11] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[11], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[13] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[14] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[15] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[16] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[17] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[18] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[19] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[20] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[21] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[22] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[23] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[11], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[24] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[0], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[25] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[26] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[27] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[28] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[29] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[30] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[31] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[32] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[33] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[34] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[35] = new AnimatingTileMap(this.pTileMap_BigTopFreeStaticSymbols[11], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[36] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[0], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[37] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[38] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[39] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[40] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[41] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[42] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[6], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[43] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[7], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[44] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[8], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[45] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[9], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[46] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[10], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[47] = new AnimatingTileMap(this.pTileMap_BigBotFreeStaticSymbols[11], null, 0, 0, 0, 16f);
			// Unlike the base-game table, these wild slots pass the static wild as both maps with
			// last frame 0, so they take no frame range from the 31-name wild map.
			this.pAnimTilemap_Free[0] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[0], this.pTileMap_FreeStaticSymbols[0], 0, 0, 0, 16f);
			this.pAnimTilemap_Free[12] = new AnimatingTileMap(this.pTileMap_FreeStaticSymbols[0], this.pTileMap_FreeStaticSymbols[0], 0, 0, 0, 16f);
			// The large wild and bonus slots reuse the tile map objects used by the base-game
			// table while holding separate AnimatingTileMap objects.
			this.pAnimTilemap_Free[48] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[0], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[49] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[1], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[50] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[2], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[51] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[3], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[52] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[4], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[53] = new AnimatingTileMap(this.pTileMap_LargeParrotWild[5], null, 0, 0, 0, 16f);
			this.pAnimTilemap_Free[54] = new AnimatingTileMap(this.pTileMap_BonusSymbol, this.pTileMap_BonusSymbol, 0, 0, this.pTileMap_BonusSymbol.GetNumFrames() - 1, 16f, false, 0f, 0, 0);
			this.pAnimTilemap_Free[55] = new AnimatingTileMap(this.pTileMap_BonusSymbol, null, 0, 0, 0, 16f);
			this.pTexture_ReelPlateDrawable = this.GetPhantomTextureFromJSON("BGBGK");
			this.pTexture_FreeSpinReelPlateDrawable = this.GetPhantomTextureFromJSON("FBBKG");
			this.pTexture_HelpBKG = this.GetPhantomTextureFromJSON("MargBKG");
			this.pTexture_FreeSpinsLockedFrame = this.GetPhantomTextureFromJSON("FreeGameReelFrame");
			this.pTexture_ReelFrame = this.GetPhantomTextureFromJSON("MargReels");
			i = 0;
			// For i from 0 to 3 the suffix is "0" + (i + 1), giving names ending 01, 02, 03 and
			// 04.
			while (i < this.pTextures_HelpPage.Length)
			{
				this.pTextures_HelpPage[i] = this.GetPhantomTextureFromJSON("MargHelpScreen0" + (i + 1).ToString());
				i++;
			}
			this.math_Margaritaville = this.GetMathLoader();
			this.coords_Margaritaville = this.GetCoordLoader("MargCords");
			this.ae_ParrotPay = this.GetAeComposition("MargParrotPayAnim");
			this.ae_FreeSpinsIntroEnter = this.GetAeComposition("MargTransIntro5_ENTER");
			this.ae_FreeSpinsIntroEnterTwenty = this.GetAeComposition("MargTransIntro20_ENTER");
			this.ae_FreeSpinsIntroExit = this.GetAeComposition("MargTransIntro5_EXIT");
			this.ae_FreeSpinsIntroExitTwenty = this.GetAeComposition("MargTransIntro20_EXIT");
			this.ae_FreeSpinsOutroEnter = this.GetAeComposition("MargTransOutro_ENTER");
			this.ae_FreeSpinsOutroExit = this.GetAeComposition("MargTransOutro_EXIT");
			this.ae_BonusTrigger = this.GetAeComposition("SymBonusAnim");
			this.ae_Retrigger = this.GetAeComposition("MargRetrigger");
			this.ae_BGAmbiance = this.GetAeComposition("MargBGBKGAnim");
			this.ae_FGAmbiance = this.GetAeComposition("MargFGBKGAnim");
			i = 0;
			while (i < this.ae_FGAmbianceForTransitions.Length)
			{
				// The composition is looked up on every pass and Clone() is called on each result,
				// so the six slots hold six Clone() results rather than one shared reference.
				this.ae_FGAmbianceForTransitions[i] = this.GetAeComposition("MargFGBKGAnim").Clone();
				i++;
			}
			int j;
			int k;
			// The bound 5 matches the ae_WildPay length, and each row gets a new seven-entry array
			// before its inner loop fills it with 35 Clone() calls in all.
			for (j = 0; j < 5; j++)
			{
				this.ae_WildPay[j] = new AnimatingAEComposition[7];
				k = 0;
				while (k < 7)
				{
					this.ae_WildPay[j][k] = this.GetAeComposition("SymWildAnim").Clone();
					k++;
				}
			}
			// ActivateFullOffset(true) runs on each result right after its lookup, so each of
			// these lookups must return a system.
			this.pPart_Birds = this.GetParticleSystem("Birds");
			this.pPart_Birds.ActivateFullOffset(true);
			this.pPart_Waves = this.GetParticleSystem("Waves");
			this.pPart_Waves.ActivateFullOffset(true);
			this.pPart_ParrotLand = this.GetParticleSystem("MargDMBLandingEffect");
			// Both small anticipation systems take Clone() of the same named system, so top and
			// bottom are separate results, each given ActivateFullOffset.
			this.pPart_AnticipationSmallTop = this.GetParticleSystem("MargAnticipationEffect1Tall").Clone();
			this.pPart_AnticipationSmallTop.ActivateFullOffset(true);
			this.pPart_AnticipationSmallBot = this.GetParticleSystem("MargAnticipationEffect1Tall").Clone();
			this.pPart_AnticipationSmallBot.ActivateFullOffset(true);
			this.pPart_AnticipationLarge = this.GetParticleSystem("MargAnticipationEffect");
			this.pPart_AnticipationLarge.ActivateFullOffset(true);
			// The font lookup takes an empty second argument and the integer pair 2048, 1152.
			this.pFont_Tally = this.GetPhantomFont("MargGameFontsFINAL", string.Empty, 2048, 1152);
			this.pSample_Anticipation = this.GetPhantomSample("ANTICIPATION", true);
			this.pSample_BaseGameStinger = this.GetPhantomSample("MVStinger", true);
			// Array entries are assigned by explicit index, and each index must stay below the
			// length set in the field initializer.
			this.pSamples_BonusTrigger[0] = this.GetPhantomSample("mvbonustrig1", true);
			this.pSamples_BonusTrigger[1] = this.GetPhantomSample("mvbonustrig2", true);
			this.pSamples_BonusTrigger[2] = this.GetPhantomSample("mvbonustrig3", true);
			this.pSamples_CounterLoops[0] = this.GetPhantomSample("MVCounterLoop1", true);
			this.pSamples_CounterLoops[1] = this.GetPhantomSample("MVCounterLoop2", true);
			this.pSamples_CounterLoops[2] = this.GetPhantomSample("MVCounterLoop3", true);
			this.pSamples_SmallPays[0] = this.GetPhantomSample("MVSmallPay1", true);
			this.pSamples_SmallPays[1] = this.GetPhantomSample("MVSmallPay2", true);
			this.pSamples_SmallPays[2] = this.GetPhantomSample("MVSmallPay3", true);
			this.pSample_SmallJack = this.GetPhantomSample("MVSmallJackLoop", true);
			this.pSample_SmallJackStinger = this.GetPhantomSample("MVSmallJackStinger", true);
			this.pSample_LargeJack = this.GetPhantomSample("MVLargeJackLoop", true);
			this.pSample_LargeJackStinger = this.GetPhantomSample("MVLargeJackStinger", true);
			this.pSample_MicroPay = this.GetPhantomSample("MVMicroPay", true);
			this.pSample_MVHelp = this.GetPhantomSample("MVHelp", true);
			this.pSample_MVHelpExit = this.GetPhantomSample("MVHelpExit", true);
			// The help next and previous fields load the menu up and menu down sample names.
			this.pSample_MVHelpNext = this.GetPhantomSample("MVMenuUp", true);
			this.pSample_MVHelpPrevious = this.GetPhantomSample("MVMenuDown", true);
			this.pSample_FreeSpinCounterLoop = this.GetPhantomSample("MVBonusMusicCounter", true);
			this.pSample_FreeSpinStingers[0] = this.GetPhantomSample("MVBonusMusicCounterStinger", true);
			this.pSample_ReelStop = this.GetPhantomSample("CHUNKREELSTOP", true);
			this.pSample_BonusIntro = this.GetPhantomSample("MVBonusMusicIntro", true);
			this.pSample_BonusOutro = this.GetPhantomSample("MVBonusMusicOutro", true);
			this.pSample_Intro = this.GetPhantomSample("MVIntro", true);
			this.pSample_BonusTriggered = this.GetPhantomSample("MVBonusTriggered", true);
			this.pSample_BKGAmbienceLoop = this.GetPhantomSample("MVOceanAmb", true);
			this.pSample_WavesFlow = this.GetPhantomSample("MVOceanTransition", true);
			this.pSample_FreeSpinLoop = this.GetPhantomSample("MVBonusMusic", true);
			this.pSample_Storyboard = this.GetPhantomSample("MVStoryboard", true);
			this.pSample_AmbienceLoop = this.GetPhantomSample("MVStoryboardAmb", true);
			// Both fields load the same name as pSample_MicroPay, each through its own
			// GetPhantomSample call.
			this.pSample_ParrotPay = this.GetPhantomSample("MVMicroPay", true);
			this.pSample_WaterSplash = this.GetPhantomSample("MVMicroPay", true);
		}
	}
}

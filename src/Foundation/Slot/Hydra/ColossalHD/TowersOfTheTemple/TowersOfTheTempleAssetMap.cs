/*
 * Loads the assets for one slot game from a PhantomAssetBundle and arranges its symbol art into
 * two 58-slot tables indexed by symbol id, one for the base game and one for free spins.
 * InitializeAssets first fetches the math and coordinate loaders, then builds twelve tile maps
 * from ordered lists of frame names. It then loads compositions, textures, a font, payline data, a
 * particle system and sound samples, and finally binds each symbol id to one frame of one tile
 * map. The symbol tables read the tile maps, so that binding step has to run after the maps are
 * built.
 */
using System;
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.ColossalHD.TowersOfTheTemple
{
	[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class TowersOfTheTempleAssetMap : AssetMap
	{
		/// <summary>
		/// Indexed by symbol id, not by frame; InitSymbol creates 58 slots, and slots 19–22 and
		/// 50–57 are never assigned and stay null.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_BG_Symbols;

		/// <summary>
		/// Free-spin counterpart of pAnimTilemap_BG_Symbols with the identical id layout, built
		/// from the FS tile maps.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemap_FS_Symbols;

		public PhantomFont pFont_TallyFont;

		public PaylineConfigData paylineConfigData;

		public PhantomParticleSystem pParticle_WildTransfer;

		public PhantomSample pSample_Bonus_Trigger_1;

		public PhantomSample pSample_Bonus_Trigger_2;

		public PhantomSample pSample_Towers_of_the_Temple_Bonus_Open;

		public PhantomSample pSample_Towers_of_the_Temple_Intro;

		public PhantomSample pSample_Towers_of_the_Temple_Loop;

		public PhantomSample pSample_Towers_of_the_Temple_GameIntro;

		public PhantomSample pSample_Bonus_End_Transition;

		public PhantomSample pSample_Towers_of_the_Temple_Bangup_Loop;

		public PhantomSample pSample_Towers_of_the_Temple_Bangup_End;

		public PhantomSample pSample_Towers_of_the_Temple_NudgeWild;

		private const int NUMBER_OF_NON_ALPHA_SHEETS = 3;

		/// <summary>
		/// Equals the length of aeCompTextInfoTextNames, but InitVariables sizes pAEComp_InfoText
		/// from the names array, so changing this value alone changes nothing shown here.
		/// </summary>
		private const int NUMBER_OF_INFO_TEXT = 3;

		private const int NUMBER_OF_SAMPLES = 9;

		/// <summary>
		/// Same text as the literal that InitMathCoord passes to GetCoordLoader; editing one does
		/// not update the other.
		/// </summary>
		private const string TOTT_COORDS = "Coords";

		/// <summary>
		/// Same text as the literal used for the payline text asset in InitVariables; the two must
		/// be kept in step by hand.
		/// </summary>
		private const string TOTT_PAY_LINE = "TowersOfTheTemple_PaylineConfiguration_100_Colossal";

		public CoordLoader coordLoader_TOTT;

		public AnimatingAEComposition[] pAEComp_InfoText;

		/// <summary>
		/// Position sets the slot in pAEComp_InfoText: entry i is loaded from name i, so three
		/// names give slots 0–2.
		/// </summary>
		private string[] aeCompTextInfoTextNames = new String[]
		{
			"Infotext_BGInfotext_1_AECompData",
			"Infotext_BGInfotext_2_AECompData",
			"Infotext_BGInfotext_3_AECompData"
		};

		public AnimatingAEComposition pAEComp_BG_ReelPlate;

		public AnimatingAEComposition pAEComp_FS_ReelPlate;

		public AnimatingAEComposition pAEComp_FSInfoText;

		public AnimatingAEComposition pAEComp_FSTransIn;

		public AnimatingAEComposition pAEComp_FSTallyScreen;

		public AnimatingAEComposition pAEComp_FSTallyScreenBlack;

		public AnimatingAEComposition pAEComp_MainReelBonusSymbol;

		public AnimatingAEComposition pAEComp_ColossalReelBonusSymbol;

		public AnimatingAEComposition pAEComp_WildTransfer;

		public AnimatingAEComposition pAEComp_WildNudge;

		public MathLoader mathLoader_TOTT;

		/// <summary>
		/// Each tile map is built in InitializeSymbolList and read only by InitSymbol; BG and FS
		/// each have a normal map, a colossal map and four oversized maps (temple and bonus, for
		/// normal and colossal size).
		/// </summary>
		private PhantomTileMap pTileMap_BG_NormalSymbols;

		private PhantomTileMap pTileMap_BG_ColossalSymbols;

		private PhantomTileMap pTileMap_BG_NormalBonusOversizedSymbols;

		private PhantomTileMap pTileMap_BG_NormalTempleOversizedSymbols;

		private PhantomTileMap pTileMap_BG_ColossalTempleOversizedSymbols;

		private PhantomTileMap pTileMap_BG_ColossalBonusOversizedSymbols;

		private PhantomTileMap pTileMap_FS_NormalSymbols;

		private PhantomTileMap pTileMap_FS_ColossalSymbols;

		private PhantomTileMap pTileMap_FS_NormalBonusOversizedSymbols;

		private PhantomTileMap pTileMap_FS_NormalTempleOversizedSymbols;

		private PhantomTileMap pTileMap_FS_ColossalTempleOversizedSymbols;

		private PhantomTileMap pTileMap_FS_ColossalBonusOversizedSymbols;

		/// <summary>
		/// Fixed at two entries, which InitVariables fills at index 0 and 1.
		/// </summary>
		public PhantomTexture[] pTexture_Extra_Strips = new PhantomTexture[2];

		/// <summary>
		/// Adds no setup of its own; it only passes the bundle, the stage size and a true flag to
		/// the base constructor.
		/// </summary>
		public TowersOfTheTempleAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Order matters: InitSymbol reads the tile maps that InitializeSymbolList assigns, so
		/// swapping them would build every AnimatingTileMap over a null map.
		/// </summary>
		protected override void InitializeAssets()
		{
			this.InitMathCoord();
			this.InitializeSymbolList();
			this.InitVariables();
			this.InitSymbol();
		}

		private void InitMathCoord()
		{
			this.mathLoader_TOTT = base.GetMathLoader();
			// The loader name here matches TOTT_COORDS.
			this.coordLoader_TOTT = base.GetCoordLoader("Coords");
		}

		private void InitVariables()
		{
			this.pAEComp_BG_ReelPlate = base.GetAeComposition("Background_BGBkg_AECompData");
			this.pAEComp_FS_ReelPlate = base.GetAeComposition("Background_FSBkg_AECompData");
			this.pAEComp_FSInfoText = base.GetAeComposition("Infotext_FSInfotext_4_AECompData");
			this.pAEComp_FSTransIn = base.GetAeComposition("FS_Transitions_AECompData");
			this.pAEComp_FSTallyScreen = base.GetAeComposition("Tally_IntroAnim_AECompData");
			this.pAEComp_FSTallyScreenBlack = base.GetAeComposition("Tally_IntroBlackFade_AECompData");
			this.pAEComp_MainReelBonusSymbol = base.GetAeComposition("MainScatter_LandingAnim_AECompData");
			this.pAEComp_ColossalReelBonusSymbol = base.GetAeComposition("MiniScatter_LandingAnim_AECompData");
			this.pAEComp_WildTransfer = base.GetAeComposition("Wild_Transfer_Particle_ATTACH_AECompData");
			this.pAEComp_WildNudge = base.GetAeComposition("BGSymWild_Normal_AECompData");
			this.pTexture_Extra_Strips[0] = base.GetPhantomTextureFromJSON("Black_Reel");
			this.pTexture_Extra_Strips[1] = base.GetPhantomTextureFromJSON("BlackCol_Reel");
			this.pFont_TallyFont = base.GetPhantomFont("Fonts1", "TallyPay_");
			// Parses the payline configuration text asset into PaylineConfigData.
			this.paylineConfigData = new PaylineConfigData(base.GetTextAssetData("TowersOfTheTemple_PaylineConfiguration_100_Colossal"));
			// Sized from the names array, so adding a name adds a slot and the loop below loads it
			// without further change.
			this.pAEComp_InfoText = new AnimatingAEComposition[this.aeCompTextInfoTextNames.Length];
			for (int i = 0; i < this.pAEComp_InfoText.Length; i++)
			{
				this.pAEComp_InfoText[i] = base.GetAeComposition(this.aeCompTextInfoTextNames[i]);
			}
			this.pParticle_WildTransfer = base.GetParticleSystem("Wild_Transfer_Particle");
			// Every sample in this block is requested with the same true flag.
			this.pSample_Bonus_Trigger_1 = base.GetPhantomSample("BONUS_TRIG1", true);
			this.pSample_Bonus_Trigger_2 = base.GetPhantomSample("BONUS_TRIG2", true);
			this.pSample_Towers_of_the_Temple_Bonus_Open = base.GetPhantomSample("TowersOfTheTemple_BonusOpen", true);
			this.pSample_Towers_of_the_Temple_Intro = base.GetPhantomSample("Towers_of_the_Temple_Bonus_Intro", true);
			this.pSample_Towers_of_the_Temple_Loop = base.GetPhantomSample("Towers_of_the_Temple_Bonus_Loop", true);
			this.pSample_Towers_of_the_Temple_GameIntro = base.GetPhantomSample("Towers_of_the_Temple_Bonus_End", true);
			this.pSample_Bonus_End_Transition = base.GetPhantomSample("Towers_of_the_Temple_Bonus_End", true);
			this.pSample_Towers_of_the_Temple_Bangup_Loop = base.GetPhantomSample("Towers_of_the_Temple_Bonus_Bangups_Loop", true);
			this.pSample_Towers_of_the_Temple_Bangup_End = base.GetPhantomSample("Towers_of_the_Temple_Bonus_Bangups_End", true);
			this.pSample_Towers_of_the_Temple_NudgeWild = base.GetPhantomSample("TowersOfTheTemple_NudgeWild", true);
		}

		/// <summary>
		/// Each array's order is the frame order of its tile map, and InitSymbol assigns frames by
		/// position. Reordering, inserting or removing a name therefore shifts which symbol id
		/// shows which art.
		/// </summary>
		private void InitializeSymbolList()
		{
			// 15 frames: frames 0–1 go to ids 2–3, frames 2–13 to ids 5–16, and frame 14 (the
			// wild) to id 0.
			string[] bgNormalSymbols = 
			{
				"BGSymA1",
				"BGSymA2",
				"BGSymB",
				"BGSymB1",
				"BGSymB2",
				"BGSymB3",
				"BGSymC",
				"BGSymD",
				"BGSymE",
				"BGSymF",
				"BGSymG",
				"BGSymH",
				"BGSymI",
				"BGSymJ",
				"BGSymWild"
			};
			this.pTileMap_BG_NormalSymbols = this.GetPhantomTileMap(bgNormalSymbols);
			// Frame 0 goes to id 1 and frame 1 to id 4.
			string[] bgNormalTempleSymbols = 
			{
				"BGSymA",
				"BGSymA3"
			};
			this.pTileMap_BG_NormalTempleOversizedSymbols = this.GetPhantomTileMap(bgNormalTempleSymbols);
			// Frame 0 (SCATTER2) goes to id 17 and frame 1 to id 18.
			string[] bgNormalBonusSymbols = 
			{
				"BGSymSCATTER2",
				"BGSymSCATTER1"
			};
			this.pTileMap_BG_NormalBonusOversizedSymbols = this.GetPhantomTileMap(bgNormalBonusSymbols);
			// 23 frames: frames 0–5 fill ids 25–30, frames 6–21 fill ids 32–47, and frame 22 (the
			// wild) fills id 23.
			string[] bgColossalSymbols = 
			{
				"BGMiniSymA1",
				"BGMiniSymA2",
				"BGMiniSymA3",
				"BGMiniSymA4",
				"BGMiniSymA5",
				"BGMiniSymA6",
				"BGMiniSymB",
				"BGMiniSymB1",
				"BGMiniSymB2",
				"BGMiniSymB3",
				"BGMiniSymB4",
				"BGMiniSymB5",
				"BGMiniSymB6",
				"BGMiniSymB7",
				"BGMiniSymC",
				"BGMiniSymD",
				"BGMiniSymE",
				"BGMiniSymF",
				"BGMiniSymG",
				"BGMiniSymH",
				"BGMiniSymI",
				"BGMiniSymJ",
				"BGMiniSymWild"
			};
			this.pTileMap_BG_ColossalSymbols = this.GetPhantomTileMap(bgColossalSymbols);
			// Frame 0 goes to id 24 and frame 1 to id 31, the gaps left by the colossal ranges.
			string[] bgColossalTempleSymbols = 
			{
				"BGMiniSymA",
				"BGMiniSymA7"
			};
			this.pTileMap_BG_ColossalTempleOversizedSymbols = this.GetPhantomTileMap(bgColossalTempleSymbols);
			// Frame 0 goes to id 48 and frame 1 to id 49.
			string[] bgColossalBonusSymbols = 
			{
				"BGSymMiniSCATTER2",
				"BGSymMiniSCATTER1"
			};
			this.pTileMap_BG_ColossalBonusOversizedSymbols = this.GetPhantomTileMap(bgColossalBonusSymbols);
			// Same 15-slot layout as the base-game list; only E through J take FS names, and the
			// rest reuse base-game names.
			string[] fsNormalSymbols = 
			{
				"BGSymA1",
				"BGSymA2",
				"BGSymB",
				"BGSymB1",
				"BGSymB2",
				"BGSymB3",
				"BGSymC",
				"BGSymD",
				"FSSymE",
				"FSSymF",
				"FSSymG",
				"FSSymH",
				"FSSymI",
				"FSSymJ",
				"BGSymWild"
			};
			this.pTileMap_FS_NormalSymbols = this.GetPhantomTileMap(fsNormalSymbols);
			string[] fsNormalTempleSymbols = 
			{
				"FSSymA",
				"FSSymA3"
			};
			this.pTileMap_FS_NormalTempleOversizedSymbols = this.GetPhantomTileMap(fsNormalTempleSymbols);
			// Repeats the base-game scatter names, so ids 17 and 18 use the same frame names in
			// both tables.
			string[] fsNormalBonusSymbols = 
			{
				"BGSymSCATTER2",
				"BGSymSCATTER1"
			};
			this.pTileMap_FS_NormalBonusOversizedSymbols = this.GetPhantomTileMap(fsNormalBonusSymbols);
			// Same 23-slot layout as the base-game colossal list; only MiniSym E through J take FS
			// names.
			string[] fsColossalSymbols = 
			{
				"BGMiniSymA1",
				"BGMiniSymA2",
				"BGMiniSymA3",
				"BGMiniSymA4",
				"BGMiniSymA5",
				"BGMiniSymA6",
				"BGMiniSymB",
				"BGMiniSymB1",
				"BGMiniSymB2",
				"BGMiniSymB3",
				"BGMiniSymB4",
				"BGMiniSymB5",
				"BGMiniSymB6",
				"BGMiniSymB7",
				"BGMiniSymC",
				"BGMiniSymD",
				"FSMiniSymE",
				"FSMiniSymF",
				"FSMiniSymG",
				"FSMiniSymH",
				"FSMiniSymI",
				"FSMiniSymJ",
				"BGMiniSymWild"
			};
			this.pTileMap_FS_ColossalSymbols = this.GetPhantomTileMap(fsColossalSymbols);
			string[] fsColossalTempleSymbols = 
			{
				"FSMiniSymA",
				"FSMiniSymA7"
			};
			this.pTileMap_FS_ColossalTempleOversizedSymbols = this.GetPhantomTileMap(fsColossalTempleSymbols);
			string[] fsColossalBonusSymbols = 
			{
				"BGSymMiniSCATTER2",
				"BGSymMiniSCATTER1"
			};
			this.pTileMap_FS_ColossalBonusOversizedSymbols = this.GetPhantomTileMap(fsColossalBonusSymbols);
		}

		/// <summary>
		/// Binds symbol ids to tile-map frames with running counters. Each counter post-increments
		/// on every call in its group except the last, so the last call lands on the final frame.
		/// For the BG normal map, ids 2 and 3 take frames 0 and 1, ids 5–16 take frames 2–13, and
		/// id 0 takes frame 14. The math model treats the unassigned slots 19–22 and 50–57 as clump
		/// ids.
		/// </summary>
		private void InitSymbol()
		{
			this.pAnimTilemap_BG_Symbols = new AnimatingTileMap[58];
			int symbolId = 0;
			int normalIndex = 0;
			int oversizedIndex = 0;
			this.pAnimTilemap_BG_Symbols[2] = new AnimatingTileMap(this.pTileMap_BG_NormalSymbols, null, normalIndex++, 0, 0, 16f);
			this.pAnimTilemap_BG_Symbols[3] = new AnimatingTileMap(this.pTileMap_BG_NormalSymbols, null, normalIndex++, 0, 0, 16f);
			for (symbolId = 5; symbolId <= 16; symbolId++)
			{
				this.pAnimTilemap_BG_Symbols[symbolId] = new AnimatingTileMap(this.pTileMap_BG_NormalSymbols, null, normalIndex++, 0, 0, 16f);
			}
			// normalIndex is 14 after the loop and is not incremented, so id 0 gets the last
			// frame, the wild.
			this.pAnimTilemap_BG_Symbols[0] = new AnimatingTileMap(this.pTileMap_BG_NormalSymbols, null, normalIndex, 0, 0, 16f);
			this.pAnimTilemap_BG_Symbols[1] = new AnimatingTileMap(this.pTileMap_BG_NormalTempleOversizedSymbols, null, oversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_BG_Symbols[4] = new AnimatingTileMap(this.pTileMap_BG_NormalTempleOversizedSymbols, null, oversizedIndex, 0, 0, 16f);
			// Reset because the bonus symbols sit in a separate tile map whose frames start again
			// at 0.
			oversizedIndex = 0;
			this.pAnimTilemap_BG_Symbols[17] = new AnimatingTileMap(this.pTileMap_BG_NormalBonusOversizedSymbols, null, oversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_BG_Symbols[18] = new AnimatingTileMap(this.pTileMap_BG_NormalBonusOversizedSymbols, null, oversizedIndex, 0, 0, 16f);
			int colossalIndex = 0;
			int colossalOversizedIndex = 0;
			// Ids 25–30 and 32–47 share one counter, so frames run 0–5 and then 6–21 with no gap;
			// id 31 comes from the temple map instead.
			for (symbolId = 25; symbolId <= 30; symbolId++)
			{
				this.pAnimTilemap_BG_Symbols[symbolId] = new AnimatingTileMap(this.pTileMap_BG_ColossalSymbols, null, colossalIndex++, 0, 0, 16f);
			}
			for (symbolId = 32; symbolId <= 47; symbolId++)
			{
				this.pAnimTilemap_BG_Symbols[symbolId] = new AnimatingTileMap(this.pTileMap_BG_ColossalSymbols, null, colossalIndex++, 0, 0, 16f);
			}
			// The only entries that pass 7 in the fifth argument; every other entry passes 0.
			this.pAnimTilemap_BG_Symbols[23] = new AnimatingTileMap(this.pTileMap_BG_ColossalSymbols, null, colossalIndex, 0, 7, 16f);
			this.pAnimTilemap_BG_Symbols[24] = new AnimatingTileMap(this.pTileMap_BG_ColossalTempleOversizedSymbols, null, colossalOversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_BG_Symbols[31] = new AnimatingTileMap(this.pTileMap_BG_ColossalTempleOversizedSymbols, null, colossalOversizedIndex, 0, 0, 16f);
			colossalOversizedIndex = 0;
			this.pAnimTilemap_BG_Symbols[48] = new AnimatingTileMap(this.pTileMap_BG_ColossalBonusOversizedSymbols, null, colossalOversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_BG_Symbols[49] = new AnimatingTileMap(this.pTileMap_BG_ColossalBonusOversizedSymbols, null, colossalOversizedIndex, 0, 0, 16f);
			// Repeats the base-game layout exactly and switches only to the FS tile maps, so a
			// change to one table's id layout needs the same change in the other.
			this.pAnimTilemap_FS_Symbols = new AnimatingTileMap[58];
			symbolId = 0;
			normalIndex = 0;
			oversizedIndex = 0;
			this.pAnimTilemap_FS_Symbols[2] = new AnimatingTileMap(this.pTileMap_FS_NormalSymbols, null, normalIndex++, 0, 0, 16f);
			this.pAnimTilemap_FS_Symbols[3] = new AnimatingTileMap(this.pTileMap_FS_NormalSymbols, null, normalIndex++, 0, 0, 16f);
			for (symbolId = 5; symbolId <= 16; symbolId++)
			{
				this.pAnimTilemap_FS_Symbols[symbolId] = new AnimatingTileMap(this.pTileMap_FS_NormalSymbols, null, normalIndex++, 0, 0, 16f);
			}
			this.pAnimTilemap_FS_Symbols[0] = new AnimatingTileMap(this.pTileMap_FS_NormalSymbols, null, normalIndex, 0, 0, 16f);
			this.pAnimTilemap_FS_Symbols[1] = new AnimatingTileMap(this.pTileMap_FS_NormalTempleOversizedSymbols, null, oversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_FS_Symbols[4] = new AnimatingTileMap(this.pTileMap_FS_NormalTempleOversizedSymbols, null, oversizedIndex, 0, 0, 16f);
			oversizedIndex = 0;
			this.pAnimTilemap_FS_Symbols[17] = new AnimatingTileMap(this.pTileMap_FS_NormalBonusOversizedSymbols, null, oversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_FS_Symbols[18] = new AnimatingTileMap(this.pTileMap_FS_NormalBonusOversizedSymbols, null, oversizedIndex, 0, 0, 16f);
			colossalIndex = 0;
			colossalOversizedIndex = 0;
			for (symbolId = 25; symbolId <= 30; symbolId++)
			{
				this.pAnimTilemap_FS_Symbols[symbolId] = new AnimatingTileMap(this.pTileMap_FS_ColossalSymbols, null, colossalIndex++, 0, 0, 16f);
			}
			for (symbolId = 32; symbolId <= 47; symbolId++)
			{
				this.pAnimTilemap_FS_Symbols[symbolId] = new AnimatingTileMap(this.pTileMap_FS_ColossalSymbols, null, colossalIndex++, 0, 0, 16f);
			}
			this.pAnimTilemap_FS_Symbols[23] = new AnimatingTileMap(this.pTileMap_FS_ColossalSymbols, null, colossalIndex, 0, 7, 16f);
			this.pAnimTilemap_FS_Symbols[24] = new AnimatingTileMap(this.pTileMap_FS_ColossalTempleOversizedSymbols, null, colossalOversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_FS_Symbols[31] = new AnimatingTileMap(this.pTileMap_FS_ColossalTempleOversizedSymbols, null, colossalOversizedIndex, 0, 0, 16f);
			colossalOversizedIndex = 0;
			this.pAnimTilemap_FS_Symbols[48] = new AnimatingTileMap(this.pTileMap_FS_ColossalBonusOversizedSymbols, null, colossalOversizedIndex++, 0, 0, 16f);
			this.pAnimTilemap_FS_Symbols[49] = new AnimatingTileMap(this.pTileMap_FS_ColossalBonusOversizedSymbols, null, colossalOversizedIndex, 0, 0, 16f);
		}
	}
}

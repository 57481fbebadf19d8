/*
 * Loads the game's assets from its asset bundle and keeps them in public fields for other game
 * classes to read. These assets are the coordinate and math loaders, payline configurations,
 * symbol tile maps, AE compositions, textures, particle systems, fonts and sound samples.
 * InitializeAssets runs the base setup first and then five private loaders, and each loader fills
 * only its own fields. Many arrays are read by position, so the index layout set here is what
 * callers rely on: payline slots, symbol lists, paytable and static-symbol slots, and sound slots.
 * Reordering or resizing any of them changes what a caller receives for a given index.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BlazingDragons
{
	public class BlazingDragonsAssetMap : AssetMap
	{
		#region VARIABLES

		public const string BD_UNITY_BUNDLE = "BlazingDragons.unity3d";

		//-----------------------------------------> COORD <------------------------------------------//
		private const string BD_COORDS = "BlazingDragons_Coords";
		/// <summary>
		/// InitSounds loads these names in order into pSamples_Bangups. Its loop count is fixed at
		/// 18, so a shorter list would throw and any names past the eighteenth would be ignored.
		/// </summary>
		private string[] STR_BD_BANGUPS = new string[18]{ "wina", "winb", "win1", "win2", "win3", "win4", "win5", "win6", "win7", "win8", "win9", "win10", "win11", "win12", "win13", "win14", "win15", "win16" };
		/// <summary>
		/// InitSounds loads these names in order into pSamples_BonusTriggerdGIG, using a fixed
		/// count of 5.
		/// </summary>
		private string[] STR_BD_BONUS_TRIGGERED_GIG = new string[5] { "fx_scatter_1", "fx_scatter_2", "fx_scatter_3", "fx_scatter_4", "fx_scatter_5" };

		//-----------------------------------------> PAYLINE <------------------------------------------//
		public const string BD_PAYLINES = "PayConfigBlazingDragons50Lines";
		/// <summary>
		/// The 3-line config fills paylineConfigData slots 2 to 6, and the 5-line config below
		/// fills slots 7 to 11.
		/// </summary>
		public const string BD_GIG_3PAYLINES = "PayConfigBlazingDragons3Lines";
		public const string BD_GIG_5PAYLINES = "PayConfigBlazingDragons5Lines";

		// The number of frames per second for the animations.
		// Sets the TimeScale for all TileMap animations.
		private const float STANDARD_FRAMERATE = 16F;

		// Constants for the number of each set of image types per SpriteSheet.
		private const int NUMBER_OF_NON_ALPHA_SHEETS = 1;
		private const int NUMBER_OF_ALPHA_SHEETS = 2;

		#region MATH LOADER VARIABLES
		/// <summary>
		/// Filled by InitMathCoordPaylines: the coordinate loader comes from the BD_COORDS asset
		/// and the math loader from the base class's GetMathLoader.
		/// </summary>
		public MathLoader mathLoader_BD;
		public CoordLoader coordLoader_BD;
		public PaylineConfigData[] paylineConfigData;
		#endregion MATH LOADER VARIABLE

		#region UI SPRITE MAP VARIABLES

		#region SPIN FRAME VARIABLES

		#region ANIMATION AND TILEMAP DATA


		// Parallel arrays: one holds the AnimatingTileMap references to each of the
		// symbols, and the other holds references to the corresponding static
		// PhantomTileMap.
		public AnimatingTileMap[] pAnimTilemaps_Main;
		public AnimatingTileMap[] pAnimTilemaps_Free;
		/// <summary>
		/// Holds 51 entries, one per name in the GIG name list of InitializeSymbolList, at the same
		/// index as pTilemaps_GIGStaticSymbols.
		/// </summary>
		public AnimatingTileMap[] pAnimTilemaps_GIGSymbols;

		#region STATIC TILEMAPS

		public PhantomTileMap pTileMap_EmptyPayingSymbols;
		public PhantomTileMap[] pTilemaps_MainStaticSymbols;
		public PhantomTileMap[] pTilemaps_FreeStaticSymbols;
		public PhantomTileMap[] pTilemaps_GIGStaticSymbols;

		#endregion STATIC TILEMAPS

		#region AECOMPS

		public AnimatingAEComposition aeComp_ReelPlate;
		public AnimatingAEComposition aeComp_Reel;
		public AnimatingAEComposition aeComp_ReelFrame;
		public AnimatingAEComposition aeComp_ReelFrameOverlay;
		public AnimatingAEComposition aeComp_Wild;
		public AnimatingAEComposition aeComp_PayTable;
		public AnimatingAEComposition[] aeComp_PayTable_kind;
		public AnimatingAEComposition aeComp_GIGReel;
		public AnimatingAEComposition aeComp_GIGReelFrame;
		public AnimatingAEComposition aeComp_GIGDragonReel;
		public AnimatingAEComposition aeComp_GIGDragonReelFrame;
		public AnimatingAEComposition aeComp_GIGMiniMeter;

		#endregion AECOMPS

		#region PHANTOM PARTICLESYSTEMS

		public PhantomParticleSystem pParticle_SymWildSmoke;
		public PhantomParticleSystem pParticle_SymWildSun;
		public PhantomParticleSystem particle_Coins;
		public PhantomParticleSystem pParticle_PayTable;

		#endregion PHANTOM PARTICLESYSTEMS

		#region PHANTOM TEXTURES

		public PhantomTexture pTexture_BG_Gradient;
		public PhantomTexture pTexture_FS_Gradient;
		public PhantomTexture pTexture_MiniReel_Jackpot;
		public PhantomTexture pTexture_MiniReel_Dragon_Jackpot;
		public PhantomTexture pTexture_MiniReel_PressPlay;
		public PhantomTexture[] pTexture_MiniMeter_Dragon;
		public PhantomTexture[] pTexture_MiniMeter_DragonSmall;
		public PhantomTexture[] pTexture_GIG_Payline;
		public PhantomTexture[] pTexture_GIG_Static_symbols;
		public PhantomTexture pTexture_Freegame_Won;
		public PhantomTexture pTexture_FreeGame_Remaining;
		public PhantomTexture pTexture_FreeGame_Goodluck;
		public PhantomTexture pTexture_BlackOverlay;
		public PhantomTexture pTexture_GIG_Paytable_WindHighlighter;
		public PhantomTexture pTexture_GIG_Paytable_Highlighter;
		public PhantomTexture pTexture_GIG_Paytable_DragonHighlighter;
		public PhantomTexture pTexture_PressPlayFeature_Text;

		#endregion PHANTOM TEXTURES

		#region PHANTOM FONTS
		public AnimatingAEComposition aeComp_ProgressiveMeter;
		public PhantomFont pFont_Progressive;
		public PhantomFont pFont_Gig;
		public PhantomFont pFont_FSTally_Red;
		public PhantomFont pFont_FSTally_Green;
		public PhantomFont pFont_PressToPlay;

		public AnimatingAEComposition aeComp_FG_Meter_BGmete;
		public AnimatingAEComposition aeComp_FG_Meter_FSmeter;
		public PhantomParticleSystem particle_FG_Infotext;

		#endregion PHANTOM FONTS

		#region PHANTOM SAMPLES

		public PhantomSample pSample_GameIntro;
		public PhantomSample pSample_ReelStop;
		public PhantomSample[] pSamples_Bangups;
		public PhantomSample[] pSamples_BonusTriggerdGIG;
		public PhantomSample[] pSample_GIG;

		private const string STR_BD_INTRO = "BD_GameIntro";
		private const string STR_BD_REELSTOP = "fx_reel_stop";

		private const string SND_GIG_INTRO = "music_five_dragons_intro";
		private const string SND_GIG_LOOP = "music_five_dragons_loop";
		private const string SND_GIG_OUTRO = "music_five_dragons_outro";
		private const string SND_GIG_DRAGON_TRIGGER = "fx_dragon_trigger";
		private const string SND_GIG_PAY_TABLE_ENTER = "fx_pay_table_enter";
		private const string SND_GIG_FX_PAY_TABLE_EXIT = "fx_pay_table_exit";
		private const string SND_GIG_REELSTOP = "gig_reelstop";
		private const string SND_GIG_FX_FREE_GAMES_1 = "fx_free_games_1";
		private const string SND_GIG_FX_FREE_GAMES_2 = "fx_free_games_2";
		private const string SND_GIG_FX_FREE_GAMES_3 = "fx_free_games_3";
		private const string SND_GIG_FX_FEATURE_TRIGGER = "fx_feature_trigger";

		#endregion PHANTOM SAMPLES
		//=================================================================================================
		#endregion ANIMATION AND TILEMAP DATA

		#endregion SPIN FRAME VARIABLES


		#endregion UI SPRITE MAP VARIABLES

		#endregion VARIABLES

		#region MANAGEMENT

		public BlazingDragonsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{

		}

		#region INITIALIZERS

		/// <summary>
		/// None of the five loaders below reads a field that another one fills, so their order
		/// relative to each other does not matter. The base call runs before all of them.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			InitMathCoordPaylines();
			InitializeSymbolList();
			InitVariables();
			InitFont();
			InitSounds();
		}

		//-----------------------------------------> COORD <------------------------------------------//
		private void InitMathCoordPaylines()
		{
			coordLoader_BD = GetCoordLoader(BD_COORDS);
			mathLoader_BD = GetMathLoader();
			// Slots 0 and 1 hold the 50-line config, slots 2 to 6 the 3-line config and slots 7 to
			// 11 the 5-line config. These ranges are the reel-set numbers that SpinGenerator
			// produces: 0 for base, 1 for free, 2 plus the outer window index, and 7 plus that
			// index. Each slot gets its own PaylineConfigData from a separate GetTextAssetData
			// call, even where the asset name repeats.
			paylineConfigData = new PaylineConfigData[12];
			paylineConfigData[0] = new PaylineConfigData(GetTextAssetData(BD_PAYLINES));
			paylineConfigData[1] = new PaylineConfigData(GetTextAssetData(BD_PAYLINES));
			paylineConfigData[2] = new PaylineConfigData(GetTextAssetData(BD_GIG_3PAYLINES));
			paylineConfigData[3] = new PaylineConfigData(GetTextAssetData(BD_GIG_3PAYLINES));
			paylineConfigData[4] = new PaylineConfigData(GetTextAssetData(BD_GIG_3PAYLINES));
			paylineConfigData[5] = new PaylineConfigData(GetTextAssetData(BD_GIG_3PAYLINES));
			paylineConfigData[6] = new PaylineConfigData(GetTextAssetData(BD_GIG_3PAYLINES));
			paylineConfigData[7] = new PaylineConfigData(GetTextAssetData(BD_GIG_5PAYLINES));
			paylineConfigData[8] = new PaylineConfigData(GetTextAssetData(BD_GIG_5PAYLINES));
			paylineConfigData[9] = new PaylineConfigData(GetTextAssetData(BD_GIG_5PAYLINES));
			paylineConfigData[10] = new PaylineConfigData(GetTextAssetData(BD_GIG_5PAYLINES));
			paylineConfigData[11] = new PaylineConfigData(GetTextAssetData(BD_GIG_5PAYLINES));
		}
		//=================================================================================================

		private void InitializeSymbolList()
		{
			// The arrays are sized by hand (15, 15 and 51), while the loops below run to each name
			// list's length. A name added without resizing its array therefore throws
			// IndexOutOfRangeException during loading.
			pTilemaps_MainStaticSymbols = new PhantomTileMap[15];
			pTilemaps_FreeStaticSymbols = new PhantomTileMap[15];
			pTilemaps_GIGStaticSymbols = new PhantomTileMap[51];

			int i;
			string[] tileMapNameList = new string[15]{"TempleMain", "Horse", "Crane", "Fish", "Turtle", "Ace", "King", "Queen", "Jack", "WIND_Minireel", "EARTH_Minireel", "WATER_Minireel", "FIRE_Minireel", "GOLD_Minireel", "Dragon_minireel"};
			// Matches the main list except at positions 5 to 8, where the free set draws the wild
			// tile in place of the four card symbols.
			string[] tileMapNameList_Free = new string[15] { "TempleMain", "Horse", "Crane", "Fish", "Turtle", "wild", "wild", "wild", "wild", "WIND_Minireel", "EARTH_Minireel", "WATER_Minireel", "FIRE_Minireel", "GOLD_Minireel", "Dragon_minireel" };
			// Holds 51 names: 16 wild slots, then five groups led by dragon_e down to dragon_a
			// (five names in the first group, six in each of the rest), and finally dragons a to e
			// plus free_games.
			string[] tileMapNameList_GIGSymbols = new string[51] { "wild", "wild", "wild", "wild", "wild", "wild", "wild", "wild",
			//                                       8Feature

														"wild", "wild", "wild", "wild","wild", "wild", "wild", "wild",
		//                                     3Linefeature
														     "dragon_e", "ingot", "peach", "free_games", "wild",
														     "dragon_d", "ingot", "peach", "red_packet", "free_games", "wild",
														     "dragon_c", "ingot", "peach", "red_packet", "free_games", "wild",

														     "dragon_b", "ingot", "peach", "red_packet", "free_games", "wild",
														     "dragon_a", "ingot", "peach", "red_packet", "free_games", "wild",
														     "dragon_a", "dragon_b", "dragon_c", "dragon_d", "dragon_e", "free_games"
														};

			pAnimTilemaps_Main = new AnimatingTileMap[15];
			pAnimTilemaps_Free = new AnimatingTileMap[15];
			pAnimTilemaps_GIGSymbols = new AnimatingTileMap[51];
			// Each name yields one static tile map and an animating wrapper around it at
			// STANDARD_FRAMERATE. Index i of the static array and of the animating array therefore
			// always describe the same symbol.
			for(i = 0; i < tileMapNameList.Length; i++)
			{
				pTilemaps_MainStaticSymbols[i] = GetPhantomTileMap(new string[1]{tileMapNameList[i]});
				pAnimTilemaps_Main[i] = new AnimatingTileMap(pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, STANDARD_FRAMERATE);
			}
			for (i = 0; i < tileMapNameList_Free.Length; i++)
			{
				pTilemaps_FreeStaticSymbols[i] = GetPhantomTileMap(new string[1] { tileMapNameList_Free[i] });
				pAnimTilemaps_Free[i] = new AnimatingTileMap(pTilemaps_FreeStaticSymbols[i], null, 0, 0, 0, STANDARD_FRAMERATE);
			}
			for (i = 0; i < tileMapNameList_GIGSymbols.Length; i++)
			{
				pTilemaps_GIGStaticSymbols[i] = GetPhantomTileMap(new string[1] { tileMapNameList_GIGSymbols[i] });
				pAnimTilemaps_GIGSymbols[i] = new AnimatingTileMap(pTilemaps_GIGStaticSymbols[i], null, 0, 0, 0, STANDARD_FRAMERATE);
			}

		}
		//-----------------------------------------> Symbol List <------------------------------------------//
		private void InitVariables()
		{
			// Every composition, texture and particle system here is looked up by asset name. None
			// of these lookups depends on the tile maps or loaders set up earlier.
			aeComp_ReelPlate = GetAeComposition("BlazingDragons_Bkg_Optimized_BlazingDragons_Bkg_Optimized_AECompData");
			aeComp_Reel = GetAeComposition("BlazingDragons_ReelFrame_Reel_AECompData");
			aeComp_ReelFrame = GetAeComposition("BlazingDragons_ReelFrame_ReelFrame_AECompData");
			aeComp_ReelFrameOverlay = GetAeComposition("BlazingDragons_ReelFrame_ReelFrame_Corner_YellowDot_AECompData");
			aeComp_Wild = GetAeComposition("Temple_Sym_Animation_AECompData");
			// This is set once at load on the stored composition, so every later use of
			// aeComp_Wild plays its attached layers together. The same applies to the two meters
			// and the paytable below.
			aeComp_Wild.SetAttachedLayersToAnimateSimultaneously(true);

			aeComp_ProgressiveMeter = GetAeComposition("BlazingDragons_ProgressieveMeter__Final_AECompData");
			pTexture_BG_Gradient = GetPhantomTextureFromJSON("BlazingDragon_BG_BkgGradient");
			pTexture_FS_Gradient = GetPhantomTextureFromJSON("BlazingDragon_FG_BkgGradient");
			pTexture_BlackOverlay = GetPhantomTextureFromJSON("ReelFrame_Blackcoverup");
			pTexture_GIG_Paytable_WindHighlighter = GetPhantomTextureFromJSON("GIG_Paytable_WindHighlight");
			pTexture_GIG_Paytable_Highlighter = GetPhantomTextureFromJSON("GIG_Paytable_Highlight");
			pTexture_GIG_Paytable_DragonHighlighter = GetPhantomTextureFromJSON("GIG_Paytable_DragonHighlight");

			pParticle_SymWildSmoke = GetParticleSystem("SubstituteSym_Smoke_Particle");
			pParticle_SymWildSun = GetParticleSystem("SubstituteSym_Trailing_Particle");
			particle_Coins = GetParticleSystem("Coins");
			aeComp_FG_Meter_BGmete = GetAeComposition("FG_Meter_BGmeter_AECompData");
			aeComp_FG_Meter_BGmete.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_FG_Meter_FSmeter = GetAeComposition("FG_Meter_FSmeter_AECompData");
			aeComp_FG_Meter_FSmeter.SetAttachedLayersToAnimateSimultaneously(true);

			pTexture_Freegame_Won = GetPhantomTextureFromJSON("Freegame_Won");
			pTexture_FreeGame_Remaining = GetPhantomTextureFromJSON("FreeGame_Remaining");
			pTexture_FreeGame_Goodluck = GetPhantomTextureFromJSON("Goodluck");
			pTexture_PressPlayFeature_Text = GetPhantomTextureFromJSON("PressPlayFeature_Text");

			particle_FG_Infotext = GetParticleSystem("FSInfotext_Particle");

			aeComp_PayTable = GetAeComposition("GIG_Paytable_Animation_Animation_AECompData");
			aeComp_PayTable.SetAttachedLayersToAnimateSimultaneously(true);
			// Slots 0 to 4 are the five element paytable compositions, and slots 5 to 9 all
			// request the dragon composition. This gives the same ten-slot layout as
			// pTexture_GIG_Static_symbols further down.
			aeComp_PayTable_kind = new AnimatingAEComposition[10];
			aeComp_PayTable_kind[0] = GetAeComposition("GIG_Paytable_Animation_WIND_AECompData");
			aeComp_PayTable_kind[1] = GetAeComposition("GIG_Paytable_Animation_EARTH_AECompData");
			aeComp_PayTable_kind[2] = GetAeComposition("GIG_Paytable_Animation_WATER_AECompData");
			aeComp_PayTable_kind[3] = GetAeComposition("GIG_Paytable_Animation_FIRE_AECompData");
			aeComp_PayTable_kind[4] = GetAeComposition("GIG_Paytable_Animation_GOLD_AECompData");
			aeComp_PayTable_kind[5] = GetAeComposition("GIG_Paytable_Animation_DRAGON_AECompData");
			aeComp_PayTable_kind[6] = GetAeComposition("GIG_Paytable_Animation_DRAGON_AECompData");
			aeComp_PayTable_kind[7] = GetAeComposition("GIG_Paytable_Animation_DRAGON_AECompData");
			aeComp_PayTable_kind[8] = GetAeComposition("GIG_Paytable_Animation_DRAGON_AECompData");
			aeComp_PayTable_kind[9] = GetAeComposition("GIG_Paytable_Animation_DRAGON_AECompData");
			aeComp_GIGReel = GetAeComposition("GIG_ReelSet_Normal_Reel_AECompData");
			aeComp_GIGReelFrame = GetAeComposition("GIG_ReelSet_Normal_ReelFrame_AECompData");
			aeComp_GIGDragonReel = GetAeComposition("GIG_ReelSet_Dragon_Reel_AECompData");
			aeComp_GIGDragonReelFrame = GetAeComposition("GIG_ReelSet_Dragon_ReelFrame_AECompData");
			aeComp_GIGMiniMeter = GetAeComposition("MiniReel_Meter_MiniMeter_AECompData");
			pParticle_PayTable = GetParticleSystem("GIG_Paytable_Particle");

			pTexture_MiniReel_Jackpot = GetPhantomTextureFromJSON("MiniReel_Jackpot");
			pTexture_MiniReel_Dragon_Jackpot = GetPhantomTextureFromJSON("MiniReel_Dragon_Jackpot");
			pTexture_MiniReel_PressPlay = GetPhantomTextureFromJSON("MiniReel_PressPlay");

			// Ordered from dragon_e to dragon_a, with dragon_a repeated at index 5.
			// pTexture_MiniMeter_DragonSmall runs in the opposite order from dragon_a, so the same
			// index selects different dragons in the two arrays.
			pTexture_MiniMeter_Dragon =  new PhantomTexture[6];
			pTexture_MiniMeter_Dragon[0] = GetPhantomTextureFromJSON("dragon_e");
			pTexture_MiniMeter_Dragon[1] = GetPhantomTextureFromJSON("dragon_d");
			pTexture_MiniMeter_Dragon[2] = GetPhantomTextureFromJSON("dragon_c");
			pTexture_MiniMeter_Dragon[3] = GetPhantomTextureFromJSON("dragon_b");
			pTexture_MiniMeter_Dragon[4] = GetPhantomTextureFromJSON("dragon_a");
			pTexture_MiniMeter_Dragon[5] = GetPhantomTextureFromJSON("dragon_a");

			pTexture_MiniMeter_DragonSmall = new PhantomTexture[5];
			pTexture_MiniMeter_DragonSmall[0] = GetPhantomTextureFromJSON("dragon_a");
			pTexture_MiniMeter_DragonSmall[1] = GetPhantomTextureFromJSON("dragon_b");
			pTexture_MiniMeter_DragonSmall[2] = GetPhantomTextureFromJSON("dragon_c");
			pTexture_MiniMeter_DragonSmall[3] = GetPhantomTextureFromJSON("dragon_d");
			pTexture_MiniMeter_DragonSmall[4] = GetPhantomTextureFromJSON("dragon_e");

			// The indices are 0 to 2, but the images are line_1, line_4 and line_5, so an index
			// here is not a line number.
			pTexture_GIG_Payline = new PhantomTexture[3];
			pTexture_GIG_Payline[0] = GetPhantomTextureFromJSON("line_1");
			pTexture_GIG_Payline[1] = GetPhantomTextureFromJSON("line_4");
			pTexture_GIG_Payline[2] = GetPhantomTextureFromJSON("line_5");

			pTexture_GIG_Static_symbols = new PhantomTexture[10];
			pTexture_GIG_Static_symbols[0] = GetPhantomTextureFromJSON("WIND_Minireel");
			pTexture_GIG_Static_symbols[1] = GetPhantomTextureFromJSON("EARTH_Minireel");
			pTexture_GIG_Static_symbols[2] = GetPhantomTextureFromJSON("WATER_Minireel");
			pTexture_GIG_Static_symbols[3] = GetPhantomTextureFromJSON("FIRE_Minireel");
			pTexture_GIG_Static_symbols[4] = GetPhantomTextureFromJSON("GOLD_Minireel");
			pTexture_GIG_Static_symbols[5] = GetPhantomTextureFromJSON("Dragon_minireel");
			pTexture_GIG_Static_symbols[6] = GetPhantomTextureFromJSON("Dragon_minireel");
			pTexture_GIG_Static_symbols[7] = GetPhantomTextureFromJSON("Dragon_minireel");
			pTexture_GIG_Static_symbols[8] = GetPhantomTextureFromJSON("Dragon_minireel");
			pTexture_GIG_Static_symbols[9] = GetPhantomTextureFromJSON("Dragon_minireel");
		}

		/// <summary>
		/// All five fonts use the same first argument, "Font1", and differ only in the second,
		/// path-like argument.
		/// </summary>
		private void InitFont()
		{
			pFont_Progressive = GetPhantomFont("Font1", "PM_Font/PM_Font");
			pFont_Gig = GetPhantomFont("Font1", "GIG_Font/GIG_MiniReel_Font");
			pFont_FSTally_Red = GetPhantomFont("Font1", "FSTally_Red_Font/FSTally_Red_Font");
			pFont_FSTally_Green = GetPhantomFont("Font1", "FSTally_Green_Font/FSTally_Green_Font");
			pFont_PressToPlay = GetPhantomFont("Font1", "GameInfo_Font/GameInfo_Font");
		}

		private void InitSounds()
		{
			pSamples_Bangups = new PhantomSample[18];
			pSamples_BonusTriggerdGIG = new PhantomSample[5];

			pSample_GameIntro = GetPhantomSample(STR_BD_INTRO);
			pSample_ReelStop = GetPhantomSample(STR_BD_REELSTOP);
			int i;
			for(i=0;i<18;i++)
			{
				pSamples_Bangups[i]=GetPhantomSample(STR_BD_BANGUPS[i]);
			}
			for (i = 0; i < 5; i++)
			{
				pSamples_BonusTriggerdGIG[i] = GetPhantomSample(STR_BD_BONUS_TRIGGERED_GIG[i]);
			}

			// Slot order is fixed here: 0 intro, 1 loop, 2 outro, 3 dragon trigger, 4 and 5 pay
			// table enter and exit, 6 reel stop, 7 to 9 the three free-games effects, 10 feature
			// trigger. Callers that pick a sound by index depend on this order.
			pSample_GIG = new PhantomSample[11];
			pSample_GIG[0] = GetPhantomSample(SND_GIG_INTRO);
			pSample_GIG[1] = GetPhantomSample(SND_GIG_LOOP);
			pSample_GIG[2] = GetPhantomSample(SND_GIG_OUTRO);
			pSample_GIG[3] = GetPhantomSample(SND_GIG_DRAGON_TRIGGER);
			pSample_GIG[4] = GetPhantomSample(SND_GIG_PAY_TABLE_ENTER);
			pSample_GIG[5] = GetPhantomSample(SND_GIG_FX_PAY_TABLE_EXIT);
			pSample_GIG[6] = GetPhantomSample(SND_GIG_REELSTOP);
			pSample_GIG[7] = GetPhantomSample(SND_GIG_FX_FREE_GAMES_1);
			pSample_GIG[8] = GetPhantomSample(SND_GIG_FX_FREE_GAMES_2);
			pSample_GIG[9] = GetPhantomSample(SND_GIG_FX_FREE_GAMES_3);
			pSample_GIG[10] = GetPhantomSample(SND_GIG_FX_FEATURE_TRIGGER);

		}
		#endregion INITIALIZERS

		#endregion MANAGEMENT
	}
}

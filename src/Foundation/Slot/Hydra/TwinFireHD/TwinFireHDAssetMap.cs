/*
 * Loads the assets for a reel game and keeps them in public fields: coordinate and math loaders,
 * payline tables, particle systems, AE compositions, fonts, symbol tile maps and sound samples.
 * The overridden InitializeAssets runs the base initialization first. It then reads config data
 * and calls InitTextures, InitSymbols and InitSounds in that order. InitTextures loads particle
 * systems before compositions, because its prep section swaps composition layers for sprites built
 * from those particles. InitSymbols runs after InitTextures and rebuilds both symbol tile-map
 * arrays by the same rule, so its arrays are the ones that remain. Until InitializeAssets has run,
 * most fields hold null slots or freshly constructed PhantomSample objects.
 */
using UnityEngine;
using System.Runtime.CompilerServices;
using RENNOTIA.Localization;

namespace RENNOTIA.Foundation.Slot.Hydra.TwinFireHD
{
	/// <summary>
	/// These IL2CPP options turn off array bounds, divide-by-zero and null checks in the generated
	/// code for this class. In an IL2CPP build, an index past an array's declared size or a null
	/// field may therefore not raise a managed exception, so keep every loop bound in step with the
	/// array lengths declared below.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	public class TwinFireHDAssetMap : AssetMap
	{
		/// <summary>
		/// Frame rate passed to every AnimatingTileMap built for the base and free symbol arrays,
		/// in both symbol-loading loops.
		/// </summary>
		private const float _STANDARD_FRAMERATE = 16;

		/// <summary>
		/// Sizes the per-reel composition arrays and bounds the loop that fills them.
		/// pAEComp_Tower_UpAndCollect also uses it, one more than CONST_NUM_TOWER_AWARDS, because
		/// slot 0 holds the plain collect overlay and slots 1 to 4 hold the per-award collect
		/// comps.
		/// </summary>
		private const int CONST_NUM_GIG = 5;
		/// <summary>
		/// Number of ladder level comps; their names are numbered from zero, so the loop loads
		/// Ladder_Lvl0 to Ladder_Lvl9 rather than starting at 1.
		/// </summary>
		private const int CONST_NUM_LADDER_LEVELS = 10;
		/// <summary>
		/// Tower award count; the loop using it writes pAEComp_Tower_UpAndCollect at i+1, so that
		/// array must be at least this value plus one long.
		/// </summary>
		private const int CONST_NUM_TOWER_AWARDS = 4;
		/// <summary>
		/// Count for the three ladder-fire particle arrays, which are themselves sized with the
		/// literal 9, so change both together; asset names run lvl_1 to lvl_9 because the loop
		/// appends index plus one.
		/// </summary>
		private const int CONST_NUM_LADDERFIRE = 9;
		/// <summary>
		/// Banner count; names get index plus five, so the loop loads Info_Ladder_Lvl5 through
		/// Info_Ladder_Lvl9 into slots 0 to 4.
		/// </summary>
		private const int CONST_NUM_QH_SCATTER_BANNER = 5;

		/// <summary>
		/// The per-reel prefixes are joined with a one-based number and then CONST_STR_AE_POST, so
		/// reel index 0 loads "Reel_Pay_01_AECompData" for the pay comp.
		/// </summary>
		private const string CONST_STR_GIG_PAYS_PREFIX = "Reel_Pay_0";
		private const string CONST_STR_GIG_REELS_SYM_PREFIX = "Sym_Reel_0";
		private const string CONST_STR_GIG_REELS_SYM_LANDING_PREFIX = "Sym_Reel_Landing_0";
		
		/// <summary>
		/// With index 0 this gives "Reel_01_AECompData"; the logo prefix ends in an underscore with
		/// no zero, giving "Reel_Logo_1_AECompData".
		/// </summary>
		private const string CONST_STR_GIG_REELS_BOT_PREFIX = "Reel_0";
		private const string CONST_STR_GIG_REELS_LOGO_PREFIX = "Reel_Logo_";
		private const string CONST_STR_LADDER_LEVEL_PREFIX  = "Ladder_Lvl";
		/// <summary>
		/// Used twice per award: alone for pAEComp_Tower_Up and with CONST_STR_TOWER_COLLECT_SUFFIX
		/// for the collect variant, so award index 0 gives Overlay_Up1 and Overlay_Up1Collect
		/// before the AE suffix.
		/// </summary>
		private const string CONST_STR_TOWER_AWARD_PREFIX   = "Overlay_Up";
		private const string CONST_STR_QH_SCATTER_BANNER_PREFIX   = "Info_Ladder_Lvl";
		/// <summary>
		/// The ladder-fire prefixes take only the level number and no AE suffix, because they name
		/// particle systems, not compositions.
		/// </summary>
		private const string CONST_STR_LADDERFIRE_TOP_PREFIX = "LadderFireTop_lvl_";
		private const string CONST_STR_LADDERFIRE_SIDE_PREFIX = "LadderFireSides_lvl_";
		private const string CONST_STR_LADDERFIRE_WINNER_PREFIX = "LadderFiire_Winner_lvl_";
		private const string CONST_STR_TOWER_COLLECT_SUFFIX = "Collect";
		/// <summary>
		/// Appended to every composition asset name passed to GetAeComposition in this class.
		/// </summary>
		private const string CONST_STR_AE_POST = "_AECompData";

		/// <summary>
		/// RGBA tints applied through SetColorForLayer. The two background colors go to layers 0
		/// and 1 of both background comps, and the two symbol colors go to layer 0 of the special
		/// symbol comps and their anticipation comps.
		/// </summary>
		private PhantomColor _BG_REDCOLOR 		= new PhantomColor(1, 		0.20784314f, 	0.20784314f, 	1);
		private PhantomColor _BG_BLUECOLOR 		= new PhantomColor(0.16862746f, 0, 	0.91764706f,	1);
		private PhantomColor _SYMBOL_BLUE 		= new PhantomColor(0.047058824f,0.1764706f,0.6509804f,		1);
		private PhantomColor _SYMBOL_YELLOW 	= new PhantomColor(0.78431374f, 0, 		0, 				1);
		/// <summary>
		/// Anchor passed to every particle sprite that replaces a composition layer.
		/// </summary>
		private PhantomPoint _CENTER 			= new PhantomPoint(0.5f, 0.5f);
		
		//General
		public MathLoader 					ml_TwinFire;
		/// <summary>
		/// Set in InitializeAssets from the "TwinFireCoords" coordinate asset, while ml_TwinFire
		/// comes from GetMathLoader with no asset name.
		/// </summary>
		public CoordLoader					cl_TwinFire;
		/// <summary>
		/// Both payline tables are parsed in InitializeAssets from separate text assets, one for
		/// the main reels and one for the mini reels.
		/// </summary>
		public PaylineConfigData			pPaylines_Main;
		public PaylineConfigData			pPaylines_Mini;
		/// <summary>
		/// Indexed by symbol id 0 to 52 and replaced as a whole by InitSymbols; an entry is null
		/// when that id has its own composition in pAEComp_Symbols.
		/// </summary>
		public AnimatingTileMap[]			pAnims_BaseSymbols;
		public AnimatingTileMap[]			pAnims_FreeSymbols;
		public AnimatingTileMap[]			pAnims_MiniReel1_Symbols;
		public AnimatingTileMap[]			pAnims_MiniReel2_Symbols;
		public AnimatingTileMap[]			pAnims_MiniReel3_Symbols;
		public AnimatingTileMap[]			pAnims_MiniReel4_Symbols;
		public AnimatingTileMap[]			pAnims_MiniReel5_Symbols;

		//AEComps
		public AnimatingAEComposition		pAEComp_BG_Background;
		public AnimatingAEComposition		pAEComp_FS_Background;
		public AnimatingAEComposition		pAEComp_GiGReel_Top;
		public AnimatingAEComposition		pAEComp_GiGReel_Top_Mini;
		public AnimatingAEComposition		pAEComp_GiG_Blackout;
		public AnimatingAEComposition		pAEComp_GiG_WinBar;
		public AnimatingAEComposition		pAEComp_GiG_Payline_Single;
		public AnimatingAEComposition		pAEComp_GiG_Payline_Diamond;
		public AnimatingAEComposition		pAEComp_Ladder_Font;
		public AnimatingAEComposition		pAEComp_Tower_UpArrowFlash;
		public AnimatingAEComposition		pAEComp_FS_Intro;
		public AnimatingAEComposition		pAEComp_TouchToStart_Loop;
		public AnimatingAEComposition		pAEComp_TouchToStart_Out;
		public AnimatingAEComposition		pAEComp_Congrats_In;
		public AnimatingAEComposition		pAEComp_Congrats_Loop;
		public AnimatingAEComposition		pAEComp_Retrigger;
		public AnimatingAEComposition		pAEComp_FiveOfKind;
		public AnimatingAEComposition		pAEComp_BigWin;
		public AnimatingAEComposition		pAEComp_HugeWin;
		public AnimatingAEComposition		pAEComp_Landing_Bonus;
		public AnimatingAEComposition		pAEComp_Landing_FreeGames;
		public AnimatingAEComposition		pAEComp_Landing_JackpotTower;
		public AnimatingAEComposition		pAEComp_Landing_QuickHit;
		public AnimatingAEComposition		pAEComp_FreeGamesIntro;
		public AnimatingAEComposition		pAEComp_JackpotTowerIntro;
		public AnimatingAEComposition		pAEComp_ChooseAFlame;
		public AnimatingAEComposition		pAEComp_WinnerBanner;

		/// <summary>
		/// Three info banners loaded out of numeric order: slot 0 gets Info_03, slot 1 Info_01 and
		/// slot 2 Info_02.
		/// </summary>
		public AnimatingAEComposition[]		pAEComp_InfoBanners = new AnimatingAEComposition[3];
		public AnimatingAEComposition[] 	pAEComp_QHScatter_Banners = new AnimatingAEComposition[CONST_NUM_QH_SCATTER_BANNER];
		/// <summary>
		/// Indexed by the same symbol ids as the tile-map arrays. Only ids 0, 1, 2, 3, 6, 8, 14, 15
		/// and 16 receive a composition; all other slots stay null, and those ids get a tile map
		/// instead.
		/// </summary>
		public AnimatingAEComposition[]		pAEComp_Symbols				= new AnimatingAEComposition[17];
		public AnimatingAEComposition[]		pAEComp_GiGReel_Bot 		= new AnimatingAEComposition[CONST_NUM_GIG];
		/// <summary>
		/// Every slot is filled from the same "Sym_MiniReel_Back" asset name, through a separate
		/// GetAeComposition call per slot.
		/// </summary>
		public AnimatingAEComposition[]		pAEComp_GiGReel_Bot_Mini 	= new AnimatingAEComposition[CONST_NUM_GIG];
		public AnimatingAEComposition[]		pAEComp_GiGReel_Logo		= new AnimatingAEComposition[CONST_NUM_GIG];
		/// <summary>
		/// Sized with the literal 5 but filled by a loop bounded by CONST_NUM_GIG, so the two must
		/// stay equal.
		/// </summary>
		public AnimatingAEComposition[]		pAEComps_GiGPays			= new AnimatingAEComposition[5];
		public AnimatingAEComposition[]		pAEComp_Ladder_Level 		= new AnimatingAEComposition[CONST_NUM_LADDER_LEVELS];
		/// <summary>
		/// Slot 0 is the red right fireball and slot 1 the blue left one; the layer-replacement
		/// loop pairs them with the red and blue loop particles in that order.
		/// </summary>
		public AnimatingAEComposition[]		pAEComp_Ladder_Fireballs 	= new AnimatingAEComposition[2];
		public AnimatingAEComposition[]		pAEComp_Tower_Up 			= new AnimatingAEComposition[CONST_NUM_TOWER_AWARDS];
		public AnimatingAEComposition[]		pAEComp_Tower_UpAndCollect 	= new AnimatingAEComposition[CONST_NUM_GIG];
		public AnimatingAEComposition[]		pAEComps_MiniGiGReels		= new AnimatingAEComposition[CONST_NUM_GIG];
		public AnimatingAEComposition[]		pAEComps_MiniGiGReels_Landing = new AnimatingAEComposition[CONST_NUM_GIG];

		//Font
		public PhantomFont					pFont_GiGHelp;
		public PhantomFont					pFont_GiGCredit;
		public PhantomFont					pFont_Tally;
		public PhantomFont					pFont_TowerBtm;
		public PhantomFont					pFont_TowerTop;

		//Particle Systems
		public PhantomParticleSystem 		pParticle_BigHugeWin_FlameBall;
		public PhantomParticleSystem 		pParticle_FiveOfAKind;
		public PhantomParticleSystem 		pParticle_FiveOfAKind_FlameBallTrail;

		public PhantomParticleSystem 		pParticle_Congrats_In_BlueBall;
		public PhantomParticleSystem 		pParticle_Congrats_In_RedBall;
		public PhantomParticleSystem 		pParticle_Congrats_In;
		public PhantomParticleSystem 		pParticle_Congrats_Out;

		public PhantomParticleSystem 		pParticle_Bkg;
		public PhantomParticleSystem 		pParticle_Over_FreeGames;
		public PhantomParticleSystem 		pParticle_Over_JackpotTower;
		public PhantomParticleSystem 		pParticle_SunExplodeFreegames;
		public PhantomParticleSystem 		pParticle_SunExplode_JackpotTower;

		public PhantomParticleSystem 		pParticle_LadderBall_Blue_Loop;
		public PhantomParticleSystem 		pParticle_LadderBall_Blue_A;
		public PhantomParticleSystem 		pParticle_LadderBall_Blue_B;
		public PhantomParticleSystem 		pParticle_LadderBall_Blue_Smoke;
		public PhantomParticleSystem 		pParticle_LadderBall_Red_Loop;
		public PhantomParticleSystem 		pParticle_LadderBall_Red_A;
		public PhantomParticleSystem 		pParticle_LadderBall_Red_B;
		public PhantomParticleSystem 		pParticle_LadderBall_Red_Smoke;
		/// <summary>
		/// The only particle system in this class given a loop flag, set right after loading.
		/// </summary>
		public PhantomParticleSystem		pParticle_CoinBurst;

		public PhantomParticleSystem 		pParticle_Sym_B;
		public PhantomParticleSystem 		pParticle_Sym_C;
		public PhantomParticleSystem 		pParticle_Sym_D;
		public PhantomParticleSystem 		pParticle_Sym_E;
		public PhantomParticleSystem		pParticle_Sym_QuickHit;
		public PhantomParticleSystem		pParticle_Sym_FreeGames;
		public PhantomParticleSystem 		pParticle_Sym_Wild_Flame;
		public PhantomParticleSystem 		pParticle_Sym_Wild_Sparkle;

		public PhantomParticleSystem 		pParticle_GiG_FlamesLeft;
		public PhantomParticleSystem 		pParticle_GiG_FlamesRight;
		/// <summary>
		/// Sized with the literal 9 to match CONST_NUM_LADDERFIRE; slot n holds the level n+1
		/// asset.
		/// </summary>
		public PhantomParticleSystem[]		pParticles_LadderFireTop = new PhantomParticleSystem[9];
		public PhantomParticleSystem[]		pParticles_LadderFireSide = new PhantomParticleSystem[9];
		public PhantomParticleSystem[]		pParticles_LadderFireWinner = new PhantomParticleSystem[9];

		//Sound
		public PhantomSample[]				pSamples_gig_ant = new PhantomSample[3];
		public PhantomSample				pSample_Set4_AlarmBell					= new PhantomSample();
		public PhantomSample[]				pSamples_TF_BG_Ant = new PhantomSample[3];
		public PhantomSample				pSample_TF_BG_BigWin 					= new PhantomSample();
		public PhantomSample 				pSample_TF_BG_CreditRollup 				= new PhantomSample();
		public PhantomSample 				pSample_TF_BG_CreditRollupSnap 			= new PhantomSample();
		public PhantomSample[]				pSamples_TF_BG_HS_Hit = new PhantomSample[5];
		public PhantomSample[]				pSamples_TF_BG_HS_Windup = new PhantomSample[2];
		/// <summary>
		/// Six reel-spin samples but only five reel-stop samples; slot 5 here loads
		/// TF_BG_Reelspin6.
		/// </summary>
		public PhantomSample[]				pSamples_TF_BG_Reelspin = new PhantomSample[6];
		public PhantomSample[]				pSamples_TF_BG_ReelStop = new PhantomSample[5];
		public PhantomSample 				pSample_TF_Click 						= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_Credit_Stop 				= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_Credit_Sync 				= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_Loop 						= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_Touch 					= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_TransIn 					= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_TransOut 					= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_WaitLoop 					= new PhantomSample();
		public PhantomSample 				pSample_TF_GameIntro 					= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_BonusTrigger				= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_CreditRollupFixed 		= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_Intro						= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_Loop						= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_Outro 					= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_PaytableUp				= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_ReelSpin 					= new PhantomSample();
		public PhantomSample 				pSample_TF_HS_ReelStop 					= new PhantomSample();
		/// <summary>
		/// Five voice samples in a fixed slot order that InitSounds sets by index.
		/// </summary>
		public PhantomSample[]				pSamples_TF_HS_Vox = new PhantomSample[5];
		public PhantomSample 				pSample_TF_JP_FlameReturn 				= new PhantomSample();
		public PhantomSample 				pSample_TF_JP_FlameTouch 				= new PhantomSample();
		public PhantomSample 				pSample_TF_JP_LevelUp 					= new PhantomSample();
		public PhantomSample 				pSample_TF_JP_Winner 					= new PhantomSample();
		public PhantomSample 				pSample_TF_JPTower_Loop 				= new PhantomSample();
		public PhantomSample 				pSample_TF_JPTower_TransIn 				= new PhantomSample();
		public PhantomSample 				pSample_TF_JPTower_TransOut 			= new PhantomSample();
		public PhantomSample 				pSample_TF_ProgressiveClickBell 		= new PhantomSample();
		public PhantomSample 				pSample_TF_QH_Ding						= new PhantomSample();
		public PhantomSample 				pSample_TF_FG_LeadIn					= new PhantomSample();
		public PhantomSample				pSample_QHR_5OAK						= new PhantomSample();

		/// <summary>
		/// Forwards the bundle and stage size to AssetMap with a fixed true flag. The body is
		/// empty, so no asset is loaded until InitializeAssets runs.
		/// </summary>
		public TwinFireHDAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight ) : base( pBundle, stageWidth, stageHeight, true )
		{

		}

		/// <summary>
		/// Calls the base first, then loads config, then runs the three Init methods. InitSymbols
		/// has to follow InitTextures for its tile-map arrays to be the ones kept, since both build
		/// the same two arrays.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets ();
			//Config Data

			cl_TwinFire    		= GetCoordLoader ("TwinFireCoords");
			ml_TwinFire			= GetMathLoader();
			// Each payline table is parsed from the text asset data returned for the given name.
			pPaylines_Main      = new PaylineConfigData(GetTextAssetData ("PaylineConfiguration_25_Lines_5x3_TwinFire"));
			pPaylines_Mini      = new PaylineConfigData(GetTextAssetData ("PaylineConfiguration_1_Line_3x3_TwinFire")); 

			// Texture loading also builds the symbol tile-map arrays once; the next call builds
			// them again.
			InitTextures ();
			InitSymbols ();
			InitSounds ();
		}

		/// <summary>
		/// Loads every sample by asset name with the same true flag; array slot n always loads the
		/// name numbered n+1.
		/// </summary>
		void InitSounds()
		{
			//Gig
			pSamples_gig_ant[0]  							= GetPhantomSample("gig_ant1", true);
			pSamples_gig_ant[1]  							= GetPhantomSample("gig_ant2", true);
			pSamples_gig_ant[2]  							= GetPhantomSample("gig_ant3", true);
			pSample_Set4_AlarmBell							= GetPhantomSample("Set4_AlarmBell", true);

			//Twin FIre
			pSamples_TF_BG_Ant[0] 							= GetPhantomSample("TF_BG_Ant1", true);
			pSamples_TF_BG_Ant[1] 							= GetPhantomSample("TF_BG_Ant2", true);
			pSamples_TF_BG_Ant[2] 							= GetPhantomSample("TF_BG_Ant3", true);
			pSample_TF_BG_BigWin							= GetPhantomSample("TF_BG_BigWin", true);
			pSample_TF_BG_CreditRollup 						= GetPhantomSample("TF_BG_CreditRollup", true);
			pSample_TF_BG_CreditRollupSnap 					= GetPhantomSample("TF_BG_CreditRollupSnap", true);
			// Five hit samples fill slots 0 to 4 of an array sized 5; adding a sixth needs a
			// larger array.
			pSamples_TF_BG_HS_Hit[0] 	 					= GetPhantomSample("TF_BG_HS_Hit1", true);
			pSamples_TF_BG_HS_Hit[1] 	 					= GetPhantomSample("TF_BG_HS_Hit2", true);
			pSamples_TF_BG_HS_Hit[2] 	 					= GetPhantomSample("TF_BG_HS_Hit3", true);
			pSamples_TF_BG_HS_Hit[3] 	 					= GetPhantomSample("TF_BG_HS_Hit4", true);
			pSamples_TF_BG_HS_Hit[4] 	 					= GetPhantomSample("TF_BG_HS_Hit5", true);
			pSamples_TF_BG_HS_Windup[0]  					= GetPhantomSample("TF_BG_HS_Windup1", true);
			pSamples_TF_BG_HS_Windup[1]  					= GetPhantomSample("TF_BG_HS_Windup2", true);

			// Fills all six slots of the reel-spin array.
			pSamples_TF_BG_Reelspin[0] 						= GetPhantomSample("TF_BG_Reelspin1", true);
			pSamples_TF_BG_Reelspin[1] 						= GetPhantomSample("TF_BG_Reelspin2", true);
			pSamples_TF_BG_Reelspin[2] 						= GetPhantomSample("TF_BG_Reelspin3", true);
			pSamples_TF_BG_Reelspin[3] 						= GetPhantomSample("TF_BG_Reelspin4", true);
			pSamples_TF_BG_Reelspin[4] 						= GetPhantomSample("TF_BG_Reelspin5", true);
			pSamples_TF_BG_Reelspin[5] 						= GetPhantomSample("TF_BG_Reelspin6", true);

			// Fills all five slots of the reel-stop array.
			pSamples_TF_BG_ReelStop[0] 						= GetPhantomSample("TF_BG_ReelStop1", true);
			pSamples_TF_BG_ReelStop[1] 						= GetPhantomSample("TF_BG_ReelStop2", true);
			pSamples_TF_BG_ReelStop[2] 						= GetPhantomSample("TF_BG_ReelStop3", true);
			pSamples_TF_BG_ReelStop[3] 						= GetPhantomSample("TF_BG_ReelStop4", true);
			pSamples_TF_BG_ReelStop[4] 						= GetPhantomSample("TF_BG_ReelStop5", true);
			pSample_TF_Click 								= GetPhantomSample("TF_Click", true);
			pSample_TF_FG_Credit_Stop 						= GetPhantomSample("TF_FG_Credit_Stop", true);
			pSample_TF_FG_Credit_Sync 						= GetPhantomSample("TF_FG_Credit_Sync", true);
			pSample_TF_FG_Loop 								= GetPhantomSample("TF_FG_Loop", true);
			pSample_TF_FG_Touch 							= GetPhantomSample("TF_FG_Touch", true);
			pSample_TF_FG_TransIn 							= GetPhantomSample("TF_FG_TransIn", true);
			pSample_TF_FG_TransOut 							= GetPhantomSample("TF_FG_TransOut", true);
			pSample_TF_FG_WaitLoop 							= GetPhantomSample("TF_FG_WaitLoop", true);
			pSample_TF_GameIntro 							= GetPhantomSample("TF_GameIntro", true);
			pSample_TF_HS_BonusTrigger						= GetPhantomSample("TF_HS_BonusTrigger", true);
			pSample_TF_HS_CreditRollupFixed 				= GetPhantomSample("TF_HS_CreditRollupFixed", true);
			pSample_TF_HS_Intro								= GetPhantomSample("TF_HS_Intro", true);
			pSample_TF_HS_Loop								= GetPhantomSample("TF_HS_Loop", true);
			pSample_TF_HS_Outro 							= GetPhantomSample("TF_HS_Outro", true);
			pSample_TF_HS_PaytableUp						= GetPhantomSample("TF_HS_PaytableUp", true);
			pSample_TF_HS_ReelSpin 							= GetPhantomSample("TF_HS_ReelSpin", true);
			pSample_TF_HS_ReelStop 							= GetPhantomSample("TF_HS_ReelStop", true);
			// The slot order is fixed here: 0 Blazing7s, 1 DiamondLine, 2 DoubleJackpot, 3
			// TrippleJackpot, 4 7xPay.
			pSamples_TF_HS_Vox[0] 	 						= GetPhantomSample("TF_HS_Vox_Blazing7s", true);
			pSamples_TF_HS_Vox[1] 	 						= GetPhantomSample("TF_HS_Vox_DiamondLine", true);
			pSamples_TF_HS_Vox[2] 	 						= GetPhantomSample("TF_HS_Vox_DoubleJackpot", true);
			pSamples_TF_HS_Vox[3] 	 						= GetPhantomSample("TF_HS_Vox_TrippleJackpot", true);
			pSamples_TF_HS_Vox[4] 	 						= GetPhantomSample("TF_HS_Vox_7xPay", true);
			pSample_TF_JP_FlameReturn 						= GetPhantomSample("TF_JP_FlameReturn", true);
			pSample_TF_JP_FlameTouch 						= GetPhantomSample("TF_JP_FlameTouch", true);
			pSample_TF_JP_LevelUp 							= GetPhantomSample("TF_JP_LevelUp", true);
			pSample_TF_JP_Winner 							= GetPhantomSample("TF_JP_Winner", true);
			pSample_TF_JPTower_Loop 						= GetPhantomSample("TF_JPTower_Loop", true);
			pSample_TF_JPTower_TransIn 						= GetPhantomSample("TF_JPTower_TransIn", true);
			pSample_TF_JPTower_TransOut 					= GetPhantomSample("TF_JPTower_TransOut", true);
			pSample_TF_ProgressiveClickBell 				= GetPhantomSample("TF_ProgressiveClickBell", true);
			pSample_TF_QH_Ding								= GetPhantomSample("TF_QH_Ding", true);
			pSample_TF_FG_LeadIn 							= GetPhantomSample("TF_FG_LeadIn", true);

			//Quick Hit
			pSample_QHR_5OAK								= GetPhantomSample("QHR_5OAK", true);
		}

		/// <summary>
		/// Loads particle systems, AE comps, grouped comps, fonts and symbol tile maps, then
		/// prepares the comps. The particle fields must be filled before the prep section, because
		/// it clones them into layer sprites.
		/// </summary>
		void InitTextures()
		{
			//Particle Systems
			#region particleSystems
			pParticle_BigHugeWin_FlameBall 					= GetParticleSystem("Over_BigHugeWin_FlameBall");
			
			pParticle_FiveOfAKind 		    				= GetParticleSystem("Over_FiveOfAKind");
			pParticle_FiveOfAKind_FlameBallTrail 		    = GetParticleSystem("Over_FiveOfAKind_FlameBallTrail");

			pParticle_Congrats_In_BlueBall 					= GetParticleSystem("Congrats_In_BlueBall");
			
			pParticle_Congrats_In_RedBall 					= GetParticleSystem("Congrats_In_RedBall");
			pParticle_Congrats_In 							= GetParticleSystem("Congrats_In");
			pParticle_Congrats_Out 							= GetParticleSystem("Congrats_Out");
			
			pParticle_Bkg 									= GetParticleSystem("FgBgFire");
			pParticle_Over_FreeGames 						= GetParticleSystem("Over_FreeGames");
			pParticle_Over_JackpotTower 					= GetParticleSystem("Over_JackpotTower");
			pParticle_SunExplodeFreegames 					= GetParticleSystem("SunExplode_FreeGames");
			pParticle_SunExplode_JackpotTower 				= GetParticleSystem("SunExplode_JackpotTower");
			
			pParticle_LadderBall_Blue_Loop 					= GetParticleSystem("Over_FlameBallLoop_Blue");
			pParticle_LadderBall_Blue_A 					= GetParticleSystem("Over_FlameBallFlare_A_Blue");
			pParticle_LadderBall_Blue_B 					= GetParticleSystem("Over_FlameBallFlare_B_Blue");
			pParticle_LadderBall_Blue_Smoke 				= GetParticleSystem("Over_FlameBallSmoke_Blue");
			pParticle_LadderBall_Red_Loop 					= GetParticleSystem("Over_FlameBallLoop_Orange");
			pParticle_LadderBall_Red_A 						= GetParticleSystem("Over_FlameBallFlare_A_Orange");
			pParticle_LadderBall_Red_B 						= GetParticleSystem("Over_FlameBallFlare_B_Orange");
			pParticle_LadderBall_Red_Smoke 					= GetParticleSystem("Over_FlameBallSmoke_Orange");
			pParticle_CoinBurst  							= GetParticleSystem("CoinToss");
			// Set on the coin burst only, right after loading.
			pParticle_CoinBurst.SetLoopFlag					(true);
			
			pParticle_Sym_B 								= GetParticleSystem("Sym_B_Flames");
			pParticle_Sym_C 								= GetParticleSystem("Sym_C_Flames");
			pParticle_Sym_D 								= GetParticleSystem("Sym_D_Flames");
			pParticle_Sym_E 								= GetParticleSystem("Sym_E_Flames");
			pParticle_Sym_QuickHit 							= GetParticleSystem("Sym_QuickHit_Sparkles");
			pParticle_Sym_FreeGames 						= GetParticleSystem("Sym_FreeGames_Jackpot_Bonus_Sparkles");
			pParticle_Sym_Wild_Flame 						= GetParticleSystem("Sym_Wild_Flames");
			pParticle_Sym_Wild_Sparkle 						= GetParticleSystem("Sym_Wild_Sparkles");
			
			pParticle_GiG_FlamesLeft						= GetParticleSystem("Logo_FireLeft");
			pParticle_GiG_FlamesRight 						= GetParticleSystem("Logo_FireRight");
			// For each of nine levels, loads the top, side and winner flame systems; index 0 maps
			// to lvl_1 and index 8 to lvl_9.
			for (int blue = 0; blue < CONST_NUM_LADDERFIRE; blue++) {
				pParticles_LadderFireTop[blue] 				= GetParticleSystem(CONST_STR_LADDERFIRE_TOP_PREFIX + (blue+1));
				pParticles_LadderFireSide[blue] 			= GetParticleSystem(CONST_STR_LADDERFIRE_SIDE_PREFIX + (blue+1));
				pParticles_LadderFireWinner[blue] 			= GetParticleSystem(CONST_STR_LADDERFIRE_WINNER_PREFIX + (blue+1));  
			}
			#endregion
#region aeComps
			//AEComp
			pAEComp_BG_Background   	    				= GetAeComposition("BG_Bkg" + CONST_STR_AE_POST);
			// Layer 0 takes the red tint and layer 1 the blue; the free-games background below
			// gets the same pair on the same layers.
			pAEComp_BG_Background.SetColorForLayer			(0, _BG_REDCOLOR);
			pAEComp_BG_Background.SetColorForLayer			(1, _BG_BLUECOLOR);

			pAEComp_FS_Background 	    					= GetAeComposition("FG_Bkg" + CONST_STR_AE_POST);
			pAEComp_FS_Background.SetColorForLayer			(0, _BG_REDCOLOR);
			pAEComp_FS_Background.SetColorForLayer			(1, _BG_BLUECOLOR);
			
			pAEComp_GiGReel_Top 		    				= GetAeComposition("Reel_Top" + CONST_STR_AE_POST);
			pAEComp_GiGReel_Top_Mini 						= GetAeComposition("Reel_Top_Mini" + CONST_STR_AE_POST);
			pAEComp_GiG_Blackout		    				= GetAeComposition("Reel_Bkg_Blackout" + CONST_STR_AE_POST);
			pAEComp_GiG_WinBar		        				= GetAeComposition("Reel_WinBar" + CONST_STR_AE_POST);
			pAEComp_GiG_Payline_Single	    				= GetAeComposition("Reel_01_payline" + CONST_STR_AE_POST);
			pAEComp_GiG_Payline_Diamond     				= GetAeComposition("Reel_02_payline" + CONST_STR_AE_POST);
			pAEComp_Ladder_Font			    				= GetAeComposition("Ladder_FramesFonts" + CONST_STR_AE_POST);
			// Red right fireball goes to slot 0 and blue left to slot 1; the fireball loop in the
			// prep section relies on this order.
			pAEComp_Ladder_Fireballs [0]    				= GetAeComposition("Ladder_FireballRedRight" + CONST_STR_AE_POST);
			pAEComp_Ladder_Fireballs [1]    				= GetAeComposition("Ladder_FireballBlueLeft" + CONST_STR_AE_POST);
			pAEComp_FS_Intro			    				= GetAeComposition("Overlay_FGCredits" + CONST_STR_AE_POST);
			pAEComp_TouchToStart_Loop						= GetAeComposition("Overlay_PressToStartLoop" + CONST_STR_AE_POST);
			// Looping comps get SetLoopFlag(true, -1) right after loading. The same call is used
			// for the congrats loop, choose-a-flame, each ladder level and the up-arrow flash.
			pAEComp_TouchToStart_Loop.SetLoopFlag			(true, -1);
			pAEComp_TouchToStart_Out						= GetAeComposition("Overlay_PressToStartOut" + CONST_STR_AE_POST);
			pAEComp_Congrats_In			    				= GetAeComposition("Overlay_CongratulationsIn" + CONST_STR_AE_POST);
			pAEComp_Congrats_Loop		    				= GetAeComposition("Overlay_CongratulationsLoop" + CONST_STR_AE_POST);
			pAEComp_Congrats_Loop.SetLoopFlag               (true, -1);
			pAEComp_Retrigger				    			= GetAeComposition("Overlay_MoreFG" + CONST_STR_AE_POST);
			pAEComp_FiveOfKind 							    = GetAeComposition("Overlay_5Kind" + CONST_STR_AE_POST);
			pAEComp_BigWin					    			= GetAeComposition("Overlay_BigWin" + CONST_STR_AE_POST);
			pAEComp_HugeWin					    			= GetAeComposition("Overlay_HugeWin" + CONST_STR_AE_POST);
			// Symbol comps are stored at their symbol ids, not packed, so the array keeps gaps at
			// ids 4, 5, 7 and 9 to 13.
			pAEComp_Symbols [0]				    			= GetAeComposition("Sym_Wild" + CONST_STR_AE_POST);
			pAEComp_Symbols [1]				    			= GetAeComposition("Sym_A" + CONST_STR_AE_POST);
			pAEComp_Symbols [2]				    			= GetAeComposition("Sym_B" + CONST_STR_AE_POST);
			pAEComp_Symbols [3]			    	    			= GetAeComposition("Sym_C" + CONST_STR_AE_POST);
			pAEComp_Symbols [6]			    	    			= GetAeComposition("Sym_F" + CONST_STR_AE_POST);
			pAEComp_Symbols [8]				    			= GetAeComposition("Sym_QuickHit" + CONST_STR_AE_POST);
			pAEComp_Symbols [14]			    				= GetAeComposition("Sym_FreeGames" + CONST_STR_AE_POST);
			pAEComp_Symbols [15]			    				= GetAeComposition("Sym_JackpotTower" + CONST_STR_AE_POST);
			pAEComp_Symbols [16]			    				= GetAeComposition("Sym_Bonus" + CONST_STR_AE_POST);
			// Free games and jackpot tower take _SYMBOL_YELLOW on layer 0, and bonus takes
			// _SYMBOL_BLUE; the anticipation comps below repeat the same pairing.
			pAEComp_Symbols [14].SetColorForLayer			(0, _SYMBOL_YELLOW);
			pAEComp_Symbols [15].SetColorForLayer			(0, _SYMBOL_YELLOW);
			pAEComp_Symbols [16].SetColorForLayer			(0, _SYMBOL_BLUE);
			// Landing comps for the four special symbols, tinted right after loading to match
			// their symbol comps.
			pAEComp_Landing_Bonus							= GetAeComposition("Sym_Bonus_Anticipation" + CONST_STR_AE_POST);
			pAEComp_Landing_FreeGames						= GetAeComposition("Sym_FreeGames_Anticipation" + CONST_STR_AE_POST);
			pAEComp_Landing_JackpotTower					= GetAeComposition("Sym_JackpotTower_Anticipation" + CONST_STR_AE_POST);
			pAEComp_Landing_QuickHit						= GetAeComposition("Sym_QuickHit_Anticipation" + CONST_STR_AE_POST);
			pAEComp_Landing_FreeGames.SetColorForLayer		(0, _SYMBOL_YELLOW);
			pAEComp_Landing_JackpotTower.SetColorForLayer	(0, _SYMBOL_YELLOW);
			pAEComp_Landing_Bonus.SetColorForLayer			(0, _SYMBOL_BLUE);
			pAEComp_JackpotTowerIntro						= GetAeComposition("Overlay_JackpotTower" + CONST_STR_AE_POST);
			pAEComp_FreeGamesIntro							= GetAeComposition("Overlay_FreeGames_FullComp" + CONST_STR_AE_POST);
			pAEComp_ChooseAFlame				    		= GetAeComposition("Overlay_ChooseFlame" + CONST_STR_AE_POST);
			pAEComp_ChooseAFlame.SetLoopFlag                (true, -1);
			
			pAEComp_InfoBanners	[0]		    				= GetAeComposition("Info_03" + CONST_STR_AE_POST);
			pAEComp_InfoBanners	[1]		    				= GetAeComposition("Info_01" + CONST_STR_AE_POST);
			pAEComp_InfoBanners	[2]		    				= GetAeComposition("Info_02" + CONST_STR_AE_POST);
			pAEComp_WinnerBanner				    		= GetAeComposition("Overlay_Winner" + CONST_STR_AE_POST);
#endregion
			//Groupings
			#region groupings (_GiGReel,_Ladder_Level,_GiGReel_Logo,_GiG_Pays,_Tower_Up,_Landing, _InfoBanners, _Symbols)

			for (int i = 0; i < CONST_NUM_LADDER_LEVELS; i++) {
				// Level i loads Ladder_Lvl{i} with no offset, so level 0 is
				// Ladder_Lvl0_AECompData, and every level is set to loop.
				pAEComp_Ladder_Level[i]     				= GetAeComposition(CONST_STR_LADDER_LEVEL_PREFIX + i + CONST_STR_AE_POST);
				pAEComp_Ladder_Level[i].SetLoopFlag         (true, -1);
			}

			// One pass fills six per-reel arrays. With i=0 it loads Reel_Pay_01, Reel_01,
			// Reel_Logo_1, Sym_MiniReel_Back, Sym_Reel_01 and Sym_Reel_Landing_01, each with the
			// AE suffix.
			for (int i = 0; i < CONST_NUM_GIG; i++) {
				pAEComps_GiGPays[i]							= GetAeComposition(CONST_STR_GIG_PAYS_PREFIX + (i+1) + CONST_STR_AE_POST);
				pAEComp_GiGReel_Bot[i]			    		= GetAeComposition(CONST_STR_GIG_REELS_BOT_PREFIX + (i+1) + CONST_STR_AE_POST);
				pAEComp_GiGReel_Logo[i]         			= GetAeComposition(CONST_STR_GIG_REELS_LOGO_PREFIX + (i+1) + CONST_STR_AE_POST);
				pAEComp_GiGReel_Bot_Mini[i]		    		= GetAeComposition("Sym_MiniReel_Back" + CONST_STR_AE_POST);
				pAEComps_MiniGiGReels[i]		    		= GetAeComposition(CONST_STR_GIG_REELS_SYM_PREFIX + (i+1) + CONST_STR_AE_POST);
				pAEComps_MiniGiGReels_Landing[i]    		= GetAeComposition(CONST_STR_GIG_REELS_SYM_LANDING_PREFIX + (i+1) + CONST_STR_AE_POST);
			}

			// Writes collect comps at i+1 and leaves slot 0 for the plain collect overlay loaded
			// after this loop; i=3 loads Overlay_Up4Collect into slot 4.
			for (int i = 0; i < CONST_NUM_TOWER_AWARDS; i++) {
				pAEComp_Tower_Up[i] 			    		= GetAeComposition(CONST_STR_TOWER_AWARD_PREFIX + (i+1) + CONST_STR_AE_POST);
				pAEComp_Tower_UpAndCollect[i+1]     		= GetAeComposition(CONST_STR_TOWER_AWARD_PREFIX + (i+1) + CONST_STR_TOWER_COLLECT_SUFFIX + CONST_STR_AE_POST);
			}

			// i=0 loads Info_Ladder_Lvl5 and i=4 loads Info_Ladder_Lvl9, filling all five slots.
			for (int i = 0; i < CONST_NUM_QH_SCATTER_BANNER; i++) {
				pAEComp_QHScatter_Banners[i]		    	= GetAeComposition(CONST_STR_QH_SCATTER_BANNER_PREFIX + (i+5) + CONST_STR_AE_POST);			
			}

			// Fills slot 0, which the tower loop skips, completing all five entries.
			pAEComp_Tower_UpAndCollect[0]		    		= GetAeComposition("Overlay_Collect" + CONST_STR_AE_POST);
			pAEComp_Tower_UpArrowFlash	    				= GetAeComposition("Overlay_UpSelection" + CONST_STR_AE_POST);         
			pAEComp_Tower_UpArrowFlash.SetLoopFlag              (true, -1);

			//Fonts
			pFont_GiGHelp									= GetPhantomFont("Fonts1", "ReelCreditFont_");
			pFont_GiGCredit									= GetPhantomFont("Fonts1", "GiGfont_");
			pFont_Tally										= GetPhantomFont("Fonts1", "tallyFont_");
			pFont_TowerBtm									= GetPhantomFont("Fonts1", "LadderTallyBtm_");
			pFont_TowerTop									= GetPhantomFont("Fonts1", "LadderTally_");
#region symbols
			// First build of the symbol tile maps. InitSymbols runs after this method and replaces
			// both arrays with new ones built by the same rule.
			pAnims_BaseSymbols = new AnimatingTileMap[53];
			pAnims_FreeSymbols = new AnimatingTileMap[53];
			// Maps symbol id to tile-map asset name. Names repeat: miniReel_Sym_blank appears at
			// ids 17, 23, 29 to 32, 39 and 46, so different ids can load the same asset.
			string[] map = new string[53] {
				"Sym_Wild",
					"Sym_A",
					"Sym_B",
					"Sym_C",
					"Sym_D",
					"Sym_E",
					"Sym_F",
					"Sym_G",
					"Sym_QuickHit",
					"Sym_Reel_01",
					"Sym_Reel_02",
					"Sym_Reel_03",
					"Sym_Reel_04",
					"Sym_Reel_05",
					"Sym_FreeGames",
					"Sym_TowerJackpot",
					"Sym_Scatter_Bonus",
					"miniReel_Sym_blank",
					"miniReel_Sym_jackpotBar",
					"miniReel_Sym_5bar",
					"miniReel_Sym_1blz7",
					"miniReel_Sym_2blz7",
					"miniReel_Sym_3blz7",
					"miniReel_Sym_blank",
					"miniReel_Sym_1bar",
					"miniReel_Sym_2bar",
					"miniReel_Sym_3bar",
					"miniReel_Sym_red7",
					"miniReel_Sym_blz7_diamond",
					"miniReel_Sym_blank",
					"miniReel_Sym_blank",
					"miniReel_Sym_blank",
					"miniReel_Sym_blank",
					"miniReel_Sym_jackpotBar",
					"miniReel_Sym_5bar",
					"miniReel_Sym_1blz7",
					"miniReel_Sym_2blz7",
					"miniReel_Sym_3blz7",
					"miniReel_Sym_dblJackpot",
					"miniReel_Sym_blank",
					"miniReel_Sym_jackpotBar",
					"miniReel_Sym_5bar",
					"miniReel_Sym_1blz7",
					"miniReel_Sym_2blz7",
					"miniReel_Sym_3blz7",
				"miniReel_tripleJackpot_Sym_AA_trplJackpot",
					"miniReel_Sym_blank",
					"miniReel_Sym_cherry",
					"miniReel_Sym_1bar",
					"miniReel_Sym_2bar",
					"miniReel_Sym_3bar",
					"miniReel_Sym_blz7",
					"miniReel_Sym_7xPays"
			};
		
			// An id is left null only when it is not cut, lies outside 9 to 13 and is below 17. So
			// id 0 gets null, id 4 (cut) gets a tile map, id 10 gets one as a reel id, and id 20
			// gets one for being 17 or above.
			for (int i = 0; i < 53; i++) {
				if ( !DidWeCutTheAECompForThisSymbol(i) )
				{
					if ( i < 9 || i > 13 )
					{
						if ( i < 17 )
						{
							pAnims_BaseSymbols[i] = null;
							pAnims_FreeSymbols[i] = null;
							continue;
						}
					}
				}

				// The base and free arrays each get their own AnimatingTileMap, from separate
				// GetPhantomTileMap calls for the same name.
				pAnims_BaseSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(map[i]), null, 0, 0, 0, _STANDARD_FRAMERATE);
				pAnims_FreeSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(map[i]), null, 0, 0, 0, _STANDARD_FRAMERATE);
			}
#endregion

			//AEComp prep
			pAEComp_Congrats_In.SetAttachedLayersToAnimateSimultaneously			( true );
			// Layers 4, 3 and 0 become the blue ball, red ball and general congrats particles,
			// each built from its own Clone().
			pAEComp_Congrats_In.ReplaceLayerWithPhantomSprite						( 4, PhantomSpriteFactory.CreateParticleSprite( pParticle_Congrats_In_BlueBall.Clone()	,_CENTER,1,true,true) ) ;
			pAEComp_Congrats_In.ReplaceLayerWithPhantomSprite						( 3, PhantomSpriteFactory.CreateParticleSprite( pParticle_Congrats_In_RedBall.Clone()	,_CENTER,1,true,true) ) ;
			pAEComp_Congrats_In.ReplaceLayerWithPhantomSprite						( 0, PhantomSpriteFactory.CreateParticleSprite( pParticle_Congrats_In.Clone() 			,_CENTER,1,true,true) ) ;
			pAEComp_FiveOfKind.SetAttachedLayersToAnimateSimultaneously				( true );
			// Five of a kind replaces layers 11 and 13 and passes false as the fourth sprite
			// argument, where the other overlays here pass true.
			pAEComp_FiveOfKind.ReplaceLayerWithPhantomSprite						( 11, PhantomSpriteFactory.CreateParticleSprite( pParticle_FiveOfAKind.Clone() 			, _CENTER, 1, false, true ) );
			pAEComp_FiveOfKind.ReplaceLayerWithPhantomSprite						( 13, PhantomSpriteFactory.CreateParticleSprite( pParticle_FiveOfAKind_FlameBallTrail.Clone() , _CENTER, 1, false, true ) );
			pAEComp_BigWin.SetAttachedLayersToAnimateSimultaneously					( true );
			// Big win and huge win each take their own Clone() of the same flame-ball template for
			// layer 1.
			pAEComp_BigWin.ReplaceLayerWithPhantomSprite							( 1, PhantomSpriteFactory.CreateParticleSprite( pParticle_BigHugeWin_FlameBall.Clone(), _CENTER, 1, true, true));
			pAEComp_HugeWin.SetAttachedLayersToAnimateSimultaneously				( true );
			pAEComp_HugeWin.ReplaceLayerWithPhantomSprite							( 1, PhantomSpriteFactory.CreateParticleSprite( pParticle_BigHugeWin_FlameBall.Clone(), _CENTER, 1, true, true));
			pAEComp_Ladder_Font.SetAttachedLayersToAnimateSimultaneously			( true );
			// Both background comps loop, animate attached layers together and get a layer 2
			// sprite built from pParticle_Bkg itself, not a Clone(). Both sprites are therefore
			// given the same particle system reference.
			pAEComp_BG_Background.SetLoopFlag										( true, -1);
			pAEComp_BG_Background.SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_BG_Background.ReplaceLayerWithPhantomSprite						( 2, PhantomSpriteFactory.CreateParticleSprite( pParticle_Bkg, _CENTER, 1, true, true ));
			pAEComp_FS_Background.SetLoopFlag										( true, -1);
			pAEComp_FS_Background.SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_FS_Background.ReplaceLayerWithPhantomSprite						( 2, PhantomSpriteFactory.CreateParticleSprite( pParticle_Bkg, _CENTER, 1, true, true));
			pAEComp_JackpotTowerIntro.SetAttachedLayersToAnimateSimultaneously		( true );
			// The jackpot tower intro replaces layers 0 and 13; the free games intro below
			// replaces layers 0 and 2.
			pAEComp_JackpotTowerIntro.ReplaceLayerWithPhantomSprite					( 0, PhantomSpriteFactory.CreateParticleSprite( pParticle_Over_JackpotTower.Clone(), _CENTER, 1, true, true));
			pAEComp_JackpotTowerIntro.ReplaceLayerWithPhantomSprite					( 13, PhantomSpriteFactory.CreateParticleSprite( pParticle_SunExplode_JackpotTower.Clone(), _CENTER, 1, true, true));
			pAEComp_FreeGamesIntro.SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_FreeGamesIntro.ReplaceLayerWithPhantomSprite					( 0, PhantomSpriteFactory.CreateParticleSprite( pParticle_Over_FreeGames.Clone(), _CENTER, 1, true, true));
			pAEComp_FreeGamesIntro.ReplaceLayerWithPhantomSprite					( 2, PhantomSpriteFactory.CreateParticleSprite( pParticle_SunExplodeFreegames.Clone(), _CENTER, 1, true, true));

			// Slot 0 gets a red loop clone and slot 1 a blue one, both on layer 3, matching the
			// red-right and blue-left load order.
			for(int pAEComps = 0; pAEComps < 2; pAEComps++)
			{
				pAEComp_Ladder_Fireballs[pAEComps].SetAttachedLayersToAnimateSimultaneously ( true );
				pAEComp_Ladder_Fireballs[pAEComps].ReplaceLayerWithPhantomSprite( 3, PhantomSpriteFactory.CreateParticleSprite
                    (                                                                                                           
                        pAEComps == 0 ? pParticle_LadderBall_Red_Loop.Clone() : pParticle_LadderBall_Blue_Loop.Clone(), _CENTER, 1, true, true) );
			}

			// Turns off listed layers on symbol comps: wild 5 and 1, B and C layer 9, quick hit
			// 19, free games 14, jackpot tower 12 and bonus 13. Only ids 0, 2, 3 and 8 also
			// animate attached layers together.
			pAEComp_Symbols [0].SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_Symbols [0].SetLayerDisabled									( 5, true );
			pAEComp_Symbols [0].SetLayerDisabled									( 1, true );
			pAEComp_Symbols [2].SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_Symbols [2].SetLayerDisabled									( 9, true );
			pAEComp_Symbols [3].SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_Symbols [3].SetLayerDisabled									( 9, true );
			pAEComp_Symbols [8].SetAttachedLayersToAnimateSimultaneously			( true );
			pAEComp_Symbols [8].SetLayerDisabled									( 19, true );
			pAEComp_Symbols [14].SetLayerDisabled									( 14, true );
			pAEComp_Symbols [15].SetLayerDisabled									( 12, true );
			pAEComp_Symbols [16].SetLayerDisabled									( 13, true );

			// First layer index to replace on each logo comp: logos 0 to 3 start at layer 5, and
			// logo 4 starts at layer 4.
			int[] val 		= new int[5]; 
			val[0]			= 5;
			val[1]			= 5;
			val[2]			= 5;
			val[3]			= 5;
			val [4]			= 4;
			for(int pGiGs = 0; pGiGs < 5; pGiGs++)
			{
				// turn on all layers in group
				pAEComp_GiGReel_Logo[pGiGs].SetAttachedLayersToAnimateSimultaneously( true );
				// Flames 0 and 1 use the right template and 2 and 3 the left, each as its own
				// clone; logo 0 gets layers 5 to 8, and logo 4 gets layers 4 to 7.
				for( int flames = 0; flames < 4; flames++)
				{
					pAEComp_GiGReel_Logo[pGiGs].ReplaceLayerWithPhantomSprite( val[pGiGs] + flames, PhantomSpriteFactory.CreateParticleSprite
					                                          (flames < 2 ? pParticle_GiG_FlamesRight.Clone() : pParticle_GiG_FlamesLeft.Clone(), _CENTER, 1, true, true) );
				}
			}	
#endregion
		}
		
		//Helpers
		void InitSymbols()
		{
            // Repeats the id-to-asset map from InitTextures. The arrays built from this copy are
            // the ones left after initialization, so symbol name edits take effect here.
            string[] map = new string[53] {
                "Sym_Wild",
                "Sym_A",
                "Sym_B",
                "Sym_C",
                "Sym_D",
                "Sym_E",
                "Sym_F",
                "Sym_G",
                "Sym_QuickHit",
                "Sym_Reel_01",
                "Sym_Reel_02",
                "Sym_Reel_03",
                "Sym_Reel_04",
                "Sym_Reel_05",
                "Sym_FreeGames",
                "Sym_TowerJackpot",
                "Sym_Scatter_Bonus",
                "miniReel_Sym_blank",
                "miniReel_Sym_jackpotBar",
                "miniReel_Sym_5bar",
                "miniReel_Sym_1blz7",
                "miniReel_Sym_2blz7",
                "miniReel_Sym_3blz7",
                "miniReel_Sym_blank",
                "miniReel_Sym_1bar",
                "miniReel_Sym_2bar",
                "miniReel_Sym_3bar",
                "miniReel_Sym_red7",
                "miniReel_Sym_blz7_diamond",
                "miniReel_Sym_blank",
                "miniReel_Sym_blank",
                "miniReel_Sym_blank",
                "miniReel_Sym_blank",
                "miniReel_Sym_jackpotBar",
                "miniReel_Sym_5bar",
                "miniReel_Sym_1blz7",
                "miniReel_Sym_2blz7",
                "miniReel_Sym_3blz7",
                "miniReel_Sym_dblJackpot",
                "miniReel_Sym_blank",
                "miniReel_Sym_jackpotBar",
                "miniReel_Sym_5bar",
                "miniReel_Sym_1blz7",
                "miniReel_Sym_2blz7",
                "miniReel_Sym_3blz7",
            "miniReel_tripleJackpot_Sym_AA_trplJackpot",
                "miniReel_Sym_blank",
                "miniReel_Sym_cherry",
                "miniReel_Sym_1bar",
                "miniReel_Sym_2bar",
                "miniReel_Sym_3bar",
                "miniReel_Sym_blz7",
                "miniReel_Sym_7xPays"
            };

            // Allocates fresh arrays, replacing the ones InitTextures assigned earlier in
            // InitializeAssets.
            pAnims_BaseSymbols = new AnimatingTileMap[53];
            pAnims_FreeSymbols = new AnimatingTileMap[53];

            // Of the 53 ids, 0, 1, 2, 3, 6, 8, 14, 15 and 16 get null. The other 44 (4, 5, 7, 9 to
            // 13 and 17 to 52) get base and free tile maps.
            for (int i = 0; i < 53; i++) {
                if (!DidWeCutTheAECompForThisSymbol(i))
                {
                    if (i < 9 || i > 13)
                    {
                        if (i < 17)
                        {
                            pAnims_BaseSymbols[i] = null;
                            pAnims_FreeSymbols[i] = null;
                            continue;
                        }
                    }
                }

                pAnims_BaseSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(map[i]), null, 0, 0, 0, _STANDARD_FRAMERATE);
                pAnims_FreeSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(map[i]), null, 0, 0, 0, _STANDARD_FRAMERATE);
            }
        }

        /// <summary>
        /// True only for ids 4, 5 and 7. Those ids have no composition in pAEComp_Symbols, so both
        /// symbol loops give them tile maps even though they lie in the otherwise-null range.
        /// </summary>
        private bool DidWeCutTheAECompForThisSymbol(int nSymbol)
        {
            return (nSymbol == 4
                || nSymbol == 5
                || nSymbol == 7);
        }
	}
}

/*
 * Builds one slot game's presentation assets from a single asset bundle and exposes them as public
 * fields for the game code: coordinate and math loaders, textures, symbol tile maps, fonts, AE
 * compositions, particle systems and sounds. InitializeAssets calls the loaders in a fixed order.
 * The coordinate loader comes first because the composition helpers read clip rectangles from it.
 * Attached layers come last because they replace layers inside compositions built earlier. Many
 * arrays line up by index (symbol slot, jackpot tier, mini symbol), so their order has to match
 * wherever they are read together. GetRectForReel maps a reel set and reel to a rectangle from the
 * same coordinate file.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DoubleBlessings
{
	/// <summary>
	/// These attributes turn off IL2CPP's null, array-bounds and divide-by-zero checks for this
	/// class. Every hard-coded index and array length below must therefore stay in range by
	/// construction.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]

	public class DoubleBlessingsAssetMap : AssetMap
	{
		/// <summary>
		/// Name of the coordinate file that InitializeMathCoordPaylines passes to GetCoordLoader.
		/// The clip-rect helpers and GetRectForReel all read rectangles from the loader built from
		/// it.
		/// </summary>
		const string COORD_FILE_NAME = "DoubleBlessings_Coords";
		
		// MATH AND COORD LOADERS
		public MathLoader						mathLoader_Game;
		/// <summary>
		/// Set before any composition helper runs, because GetAeCompositionLoop,
		/// GetAeCompositionSetAttachedLayers and GetAeCompositionRelativeClipRect dereference it
		/// when a clip rect is requested.
		/// </summary>
		public CoordLoader						coordLoader_Game;
		
		// FONTS
		public PhantomFont						font_JackpotMeter_Grand;
		public PhantomFont						font_JackpotMeter_Common;

		// TILE MAPS
		public AnimatingTileMap[]				animTileMaps_BGSymbol;
		public AnimatingTileMap[]				animTileMaps_FGSymbol;

		// AE COMPS
		
		// BACKGROUND
		public AnimatingAEComposition			aeComp_Bkg_BG_Bkg;

		// FREE SPINS
		public AnimatingAEComposition			aeComp_Bkg_FG_Bkg;

		// COMMON LAYERS
		public AnimatingAEComposition			aeComp_BG_ReelFrame;
		public AnimatingAEComposition			aeComp_FG_ReelFrame;

		// JACKPOTS
		public AnimatingAEComposition			aeComp_Fu_Grand_Babies;
		public AnimatingAEComposition			aeComp_ExtraFreeSpin;
		public AnimatingAEComposition			aeComp_Fu_Major_Babies;
		public AnimatingAEComposition			aeComp_Logo;
		public AnimatingAEComposition			aeComp_WildLoop;
		public AnimatingAEComposition			aeComp_WildLanding;
		public AnimatingAEComposition		    aeComp_ScatterLoop;
		public AnimatingAEComposition			aeComp_Transition;
		public AnimatingAEComposition			aeComp_TransitionStar;

		// JACPOT METER
		public AnimatingAEComposition			aeComp_Jackpot_Meter_Grand;
		public AnimatingAEComposition			aeComp_Jackpot_Meter_Major;
		public AnimatingAEComposition			aeComp_Jackpot_Meter_Mini;
		public AnimatingAEComposition			aeComp_Jackpot_Meter_Minor;
		
		// POT ANIMATIONS
		public AnimatingAEComposition			aeComp_Bowl_IdleOpen;
		public AnimatingAEComposition			aeComp_Bowl_IdleClose;
		public AnimatingAEComposition			aeComp_Bowl_Star;
		public AnimatingAEComposition			aeComp_Bowl_Close;
		public AnimatingAEComposition			aeComp_Bowl_Burst;
		/// <summary>
		/// Two coin-blast variants, filled in InitializeAEComps: index 0 is the plain blast and
		/// index 1 is the 5x7 blast composition.
		/// </summary>
		public AnimatingAEComposition[]		aeComps_Bowl_BurstCoin;

		// FU BAT
		public AnimatingAEComposition			aeComp_FuBatBG;
		/// <summary>
		/// The four-entry arrays in this group, like the reveal particle arrays, are ordered by
		/// tier: 0 Grand, 1 Major, 2 Minor, 3 Mini.
		/// </summary>
		public AnimatingAEComposition[]		aeComps_FuBabyReveal;
		public AnimatingAEComposition			aeComp_FuBatCoinIdle;
		public AnimatingAEComposition[]		aeComps_CoinGlows;
		public AnimatingAEComposition[]		aeComps_CoinRingGlows;
		public AnimatingAEComposition			aeComp_FuBatInfoText;
		public AnimatingAEComposition			aeComp_ExtendedBG;
		public AnimatingAEComposition			aeComp_Extended;
		public AnimatingAEComposition			aeComp_MiniSymbolIdle;
		public AnimatingAEComposition			aeComp_MiniSymbolToMove;
		/// <summary>
		/// Five entries in the order Dragon, Fish, Lantern, Duck, Coin, matching the order of
		/// textures_Small_Mini_Sym.
		/// </summary>
		public AnimatingAEComposition[]		aeComps_MiniTrigger;
		public AnimatingAEComposition			aeComp_FuBatWinnerText;
		public AnimatingAEComposition			aeComp_AwardBG;
		public AnimatingAEComposition			aeComp_BigWinTrails;

		// TEXTURES OTHER
		public PhantomTexture					texture_FuBat;
		/// <summary>
		/// The three mini-symbol texture arrays each hold five entries. In the FG arrays, index i
		/// is the A to E variant in alphabetical order.
		/// </summary>
		public PhantomTexture[]				textures_FG_Mini_Sym;
		public PhantomTexture[]				textures_Small_Mini_Sym;
		public PhantomTexture[]				textures_FG_Mini_Sym_Round_BG;

		// TEXTURES BG SYMBOL
		public PhantomTexture[]				textures_BGemptySymbol;
		public PhantomTexture[]				textures_FGemptySymbol;
		
		// PARTICLES
		public PhantomParticleSystem			particle_Blast;
		public PhantomParticleSystem			particle_CoinSpray;
		public PhantomParticleSystem			particle_RedRebbin;
		/// <summary>
		/// Sized by GetArraySize(0, 3), which gives 4, and ordered Grand, Major, Minor, Mini like
		/// the reveal arrays.
		/// </summary>
		public PhantomParticleSystem[]			particles_JackpotMeter;
		public PhantomParticleSystem[]			particles_FuBabyRevealTrail;
		public PhantomParticleSystem[]			particles_FuBabyReveal;
		
		// SOUNDS
		public PhantomSample 					sample_IntroMusic;
		public PhantomSample 					sample_ReelStop;
		public PhantomSample					sample_Lid_closing;
		public PhantomSample 					sample_JackpotHit;
		public PhantomSample					sample_major_jackpot;
		public PhantomSample					sample_mini_jackpot;
		public PhantomSample					sample_minor_jackpot;
		public PhantomSample					sample_grand_jackpot;

		public PhantomSample					sample_FeatureTrigger;
		public PhantomSample					sample_CoinsFeature;
		public PhantomSample					sample_CoinSelect;
		public PhantomSample 					sample_BatFlying_ReelStop;
		public PhantomSample 					sample_coin_burst_Open;
		public PhantomSample 					sample_coin_burst_Stretch;
		public PhantomSample 					sample_Liquid_BigWinCoinsLoop;
		public PhantomSample 					sample_CoinsLoop;
		public PhantomSample					sample_DD_SparkleTransition;
		public PhantomSample					sample_fx_drum_w800;
		public PhantomSample					sample_music_feature_dancing_drum_loop;
		public PhantomSample					sample_DBLESSING_EXPWILD;
		public PhantomSample					sample_EXP_WILD_1st_PART;
		public PhantomSample					sample_EXP_WILD_2nd_PART;
		
		/// <summary>
		/// The four arrays below are filled by index in InitializeSounds: five entries each for the
		/// bat and gong arrays, and 18 for the bang-ups.
		/// </summary>
		public PhantomSample[]					samples_BatFlying;
		public PhantomSample[] 					samples_Bangups;
		public PhantomSample[] 					samples_BatFlyingGong;
		public PhantomSample[] 					samples_GongTrigs;

		/// <summary>
		/// Forwards the bundle and stage size to AssetMap. The asset fields stay unset until
		/// InitializeAssets runs.
		/// </summary>
		public DoubleBlessingsAssetMap( PhantomAssetBundle pBundle, int stageWidth, int stageHeight )
			 :	base ( pBundle, stageWidth, stageHeight, true )
		{
		}

		/// <summary>
		/// The base assets load first. Then the coordinate loader must exist before
		/// InitializeAEComps, because composition helpers call coordLoader_Game.GetNewRect for clip
		/// rects. InitializeAttachedLayers must run after InitializeAEComps and InitParticles-style
		/// lookups, because it changes layers of compositions that must already be assigned.
		/// Reordering these calls would leave a null field in use, and with null checks turned off
		/// that fault would not be caught early.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			InitializeMathCoordPaylines();
			InitializeTextures();
			InitializeSymbols();
			InitializeFonts();
			InitializeAEComps();
			InitParticles();
			InitializeSounds ();
			InitializeAttachedLayers();
		}
		
		/// <summary>
		/// The coordinate loader comes from the named coordinate file. The math loader needs no
		/// name.
		/// </summary>
		private void InitializeMathCoordPaylines()
		{
			coordLoader_Game = GetCoordLoader( COORD_FILE_NAME );
			mathLoader_Game = GetMathLoader();
		}
		
		/// <summary>
		/// Loads the standalone textures and the per-symbol backing textures. It only reads names
		/// through GetPhantomTextureFromJSON, so a missing name depends on how that lookup handles
		/// it.
		/// </summary>
		private void InitializeTextures ()
		{
			texture_FuBat = GetPhantomTextureFromJSON ("CEL_Fu_Bat");

			// Every array here has a fixed length: 5 for the mini-symbol sets and 28 for the
			// per-symbol backgrounds. The assignments below fill each slot exactly once.
			textures_FG_Mini_Sym = new PhantomTexture [5];
			textures_FG_Mini_Sym_Round_BG = new PhantomTexture[5];
			textures_Small_Mini_Sym = new PhantomTexture [5];
			// 28 matches both the length of the name tables below and the symbol slot count in
			// InitializeSymbols.
			textures_BGemptySymbol = new PhantomTexture[28];
			textures_FGemptySymbol = new PhantomTexture[28];

			textures_Small_Mini_Sym [0] = GetPhantomTextureFromJSON ("Mini_Dragon");
			textures_Small_Mini_Sym [1] = GetPhantomTextureFromJSON ("Mini_Fish");
			textures_Small_Mini_Sym [2] = GetPhantomTextureFromJSON ("Mini_Lantern");
			textures_Small_Mini_Sym [3] = GetPhantomTextureFromJSON ("Mini_Duck");
			textures_Small_Mini_Sym [4] = GetPhantomTextureFromJSON ("Mini_Coin");

			textures_FG_Mini_Sym [0] = GetPhantomTextureFromJSON ("FG_Mini_Icon_Sym_A");
			textures_FG_Mini_Sym [1] = GetPhantomTextureFromJSON ("FG_Mini_Icon_Sym_B");
			textures_FG_Mini_Sym [2] = GetPhantomTextureFromJSON ("FG_Mini_Icon_Sym_C");
			textures_FG_Mini_Sym [3] = GetPhantomTextureFromJSON ("FG_Mini_Icon_Sym_D");
			textures_FG_Mini_Sym [4] = GetPhantomTextureFromJSON ("FG_Mini_Icon_Sym_E");
			textures_FG_Mini_Sym_Round_BG[0] = GetPhantomTextureFromJSON ("FG_Mini_Sym_A_With_Round_BG");
			textures_FG_Mini_Sym_Round_BG[1] = GetPhantomTextureFromJSON ("FG_Mini_Sym_B_With_Round_BG");
			textures_FG_Mini_Sym_Round_BG[2] = GetPhantomTextureFromJSON ("FG_Mini_Sym_C_With_Round_BG");
			textures_FG_Mini_Sym_Round_BG[3] = GetPhantomTextureFromJSON ("FG_Mini_Sym_D_With_Round_BG");
			textures_FG_Mini_Sym_Round_BG[4] = GetPhantomTextureFromJSON ("FG_Mini_Sym_E_With_Round_BG");
			// One name per symbol slot, in the same order as symSwapCommon. Several slots share a
			// background: slots 0, 5 to 12 and 25 to 27 all use the common one, and slots 13 to 24
			// reuse the A to D backgrounds in runs of three.
			string[] string_JsonName_BG = new string[]
			{"BG_Sym_Bg_Commen","BG_Sym_A_Bg","BG_Sym_B_Bg","BG_Sym_C_BG","BG_Sym_D_Bg",
				"BG_Sym_Bg_Commen","BG_Sym_Bg_Commen","BG_Sym_Bg_Commen", "BG_Sym_Bg_Commen",
				"BG_Sym_Bg_Commen","BG_Sym_Bg_Commen","BG_Sym_Bg_Commen","BG_Sym_Bg_Commen",
				"BG_Sym_A_Bg", "BG_Sym_A_Bg", "BG_Sym_A_Bg", "BG_Sym_B_Bg",
				"BG_Sym_B_Bg", "BG_Sym_B_Bg","BG_Sym_C_BG","BG_Sym_C_BG",
				"BG_Sym_C_BG","BG_Sym_D_Bg","BG_Sym_D_Bg","BG_Sym_D_Bg",
				"BG_Sym_Bg_Commen","BG_Sym_Bg_Commen","BG_Sym_Bg_Commen"
			};
			// Free-spin counterpart with the same 28-slot layout. Slots 1 and 13 to 24 pull the
			// BG_ backgrounds instead of FG_ ones.
			string[] string_JsonName_FG = new string[]
			{"FG_Sym_BG_Commen","BG_Sym_A_Bg","FG_Sym_B_BG","FG_Sym_C_BG","FG_Sym_D_BG",
				"FG_Sym_BG_Commen","FG_Sym_BG_Commen","FG_Sym_BG_Commen", "FG_Sym_BG_Commen",
				"FG_Sym_BG_Commen","FG_Sym_BG_Commen","FG_Sym_BG_Commen","FG_Sym_BG_Commen",
				"BG_Sym_A_Bg","BG_Sym_A_Bg","BG_Sym_A_Bg","BG_Sym_B_Bg",
				"BG_Sym_B_Bg","BG_Sym_B_Bg","BG_Sym_C_BG","BG_Sym_C_BG",
				"BG_Sym_C_BG","BG_Sym_D_Bg","BG_Sym_D_Bg","BG_Sym_D_Bg",
				"FG_Sym_BG_Commen","FG_Sym_BG_Commen","FG_Sym_BG_Commen"
			};
			// The bound is hard-coded to 28. Both name tables and both target arrays must keep
			// exactly that length, or indexing runs past the end without a bounds check.
			for (int i = 0; i < 28; i++)
			{
				textures_BGemptySymbol [i] = GetPhantomTextureFromJSON (string_JsonName_BG[i]);
				textures_FGemptySymbol [i] = GetPhantomTextureFromJSON (string_JsonName_FG[i]);
			}
		}
		
		/// <summary>
		/// Builds one tile map and one animating tile map per symbol slot, for both the base reel
		/// set and the free-spin reel set. Both use the same slot numbering so a symbol id means
		/// the same position in either array.
		/// </summary>
		private void InitializeSymbols()
		{
			int i;

			// Index order here is the symbol id order. Wild is 0, BG symbols A to K are 1 to 11,
			// the scatter is 12, and the FG combination symbols FA to HE are 13 to 27.
			string[] symSwapCommon = new string[]
			{
				"Sym_Wild",
				"BG_Sym_A",
				"BG_Sym_B",
				"BG_Sym_C",
				"BG_Sym_D",
				"BG_Sym_E",
				"BG_Sym_F",
				"BG_Sym_G",
				"BG_Sym_H",
				"BG_Sym_I",
				"BG_Sym_J",
				"BG_Sym_K",
				"BG_Sym_Scatter",
				"FG_Sym_FA",
				"FG_Sym_GA",
				"FG_Sym_HA",
				"FG_Sym_FB",
				"FG_Sym_GB",
				"FG_Sym_HB",
				"FG_Sym_FC",
				"FG_Sym_GC",
				"FG_Sym_HC",
				"FG_Sym_FD",
				"FG_Sym_GD",
				"FG_Sym_HD",
				"FG_Sym_FE",
				"FG_Sym_GE",
				"FG_Sym_HE"
			};

			// Same 28-slot layout as symSwapCommon. Slots 6 to 8 list FG_Sym_FE, FG_Sym_GE and
			// FG_Sym_HE, the same names as slots 25 to 27.
			string[] symSwapFreeSpin = new string[]
			{
				"Sym_Wild",
				"BG_Sym_A", //this sym id is not used in the FS reel set, so using as place holder
				"FG_Sym_B",
				"FG_Sym_C",
				"FG_Sym_D",
				"FG_Sym_E",
				"FG_Sym_FE",
				"FG_Sym_GE",
				"FG_Sym_HE",
				"FG_Sym_I",
				"FG_Sym_J",
				"FG_Sym_K",
				"BG_Sym_Scatter",
				"FG_Sym_FA",
				"FG_Sym_GA",
				"FG_Sym_HA",
				"FG_Sym_FB",
				"FG_Sym_GB",
				"FG_Sym_HB",
				"FG_Sym_FC",
				"FG_Sym_GC",
				"FG_Sym_HC",
				"FG_Sym_FD",
				"FG_Sym_GD",
				"FG_Sym_HD",
				"FG_Sym_FE",
				"FG_Sym_GE",
				"FG_Sym_HE"
			};
			
			// Create our animating tilemaps
			PhantomTileMap[] pTileMaps_BG_Sym = new PhantomTileMap[28];
			animTileMaps_BGSymbol = new AnimatingTileMap[28];
			
			PhantomTileMap[] pTileMaps_FG_Sym = new PhantomTileMap[28];
			animTileMaps_FGSymbol = new AnimatingTileMap[28];

			// The loop length comes from symSwapCommon, but it also indexes symSwapFreeSpin and
			// the fixed 28-slot arrays. All four must keep the same length.
			for (i = 0; i < symSwapCommon.Length; i++)
			{
				pTileMaps_BG_Sym [i] = GetPhantomTileMap(new string[]{symSwapCommon[i]});
				// Each tile map is wrapped from a one-name array, so every slot holds a single
				// symbol image.
				animTileMaps_BGSymbol [i] = new AnimatingTileMap(pTileMaps_BG_Sym [i], null, 0, 0, 0, 0, false, 0, 0, 0);
				
				pTileMaps_FG_Sym [i] = GetPhantomTileMap(new string[]{symSwapFreeSpin[i]});
				animTileMaps_FGSymbol[i] = new AnimatingTileMap(pTileMaps_FG_Sym [i], null, 0, 0, 0, 0, false, 0, 0, 0);
			}
		}

		/// <summary>
		/// Fetches every composition by name and picks a helper by need. Plain GetAeComposition
		/// does no extra setup. GetAeCompositionLoop makes it repeat.
		/// GetAeCompositionSetAttachedLayers makes attached layers animate together, with an
		/// optional loop and clip rect.
		/// </summary>
		private void InitializeAEComps ()
		{
			// Positional arguments are clip rect off, rect id 0, loop off. For aeComp_Logo below,
			// the last true turns the loop on.
			aeComp_ExtraFreeSpin= GetAeCompositionSetAttachedLayers ("Additional_FreeSpin_AECompData", false, 0, false);
			aeComp_Bkg_BG_Bkg= GetAeComposition ("BG_Bkg_AECompData");
			aeComp_Bkg_FG_Bkg= GetAeComposition ("FG_Bkg_AECompData");
			aeComp_BG_ReelFrame= GetAeComposition ("BG_Reel_Frame_AECompData");
			aeComp_FG_ReelFrame= GetAeComposition ("FG_Reel_Frame_AECompData");

			aeComp_Fu_Grand_Babies= GetAeCompositionLoop ("Fu_Grand_Babies_AECompData");
			aeComp_Fu_Major_Babies= GetAeCompositionLoop ("Fu_Major_Babies_AECompData");
			aeComp_Logo = GetAeCompositionSetAttachedLayers ("Logo_Infotext_AECompData", false, 0, true);
			// Clip rect on with rect id 19, so this composition is clipped to that rectangle from
			// the coordinate file.
			aeComp_WildLoop = GetAeCompositionSetAttachedLayers ("Sym_Wild_LoopAnim_AECompData", true, 19, false);
			aeComp_WildLanding = GetAeComposition ("Sym_Wild_landing_AECompData");
			aeComp_Transition = GetAeCompositionSetAttachedLayers ("Transition_BG_AECompData");
			aeComp_TransitionStar = GetAeComposition ("Transition_Star_AECompData");
			aeComp_ScatterLoop = GetAeCompositionSetAttachedLayers ("Scatter_Sym_Ani_AECompData");

			aeComp_Jackpot_Meter_Minor = GetAeCompositionSetAttachedLayers ("Jackpot_Meter_Minor_AECompData");
			aeComp_Jackpot_Meter_Grand = GetAeCompositionSetAttachedLayers ("Jackpot_Meter_Grand_AECompData");
			aeComp_Jackpot_Meter_Major = GetAeCompositionSetAttachedLayers ("Jackpot_Meter_Major_AECompData");
			aeComp_Jackpot_Meter_Mini = GetAeCompositionSetAttachedLayers ("Jackpot_Meter_Mini_AECompData");

			aeComp_FuBatBG = GetAeComposition ("Transition_FUBat_BG_AECompData");
			// Two slots only. Any index above 1 would go out of range without a bounds check.
			aeComps_Bowl_BurstCoin= new AnimatingAEComposition[2];
			aeComps_Bowl_BurstCoin[0] = GetAeComposition ("Transition_FUBat_Coins_Blast_AECompData");
			aeComps_Bowl_BurstCoin[1] = GetAeComposition ("Transition_FUBat_Coins_Blast_5x7_AECompData");
			aeComp_Bowl_Burst = GetAeCompositionSetAttachedLayers ("Transition_FuBat_Topper_Blast_AECompData");
			aeComp_FuBatWinnerText = GetAeCompositionSetAttachedLayers ("FuBat_Winner_AECompData");
			aeComp_FuBatInfoText= GetAeComposition ("Transition_Infotext_AECompData");
			aeComp_ExtendedBG = GetAeComposition ("Mini_Sym_Bg_AECompData");
			aeComp_Extended= GetAeCompositionSetAttachedLayers ("Mini_Sym_AECompData");
			aeComp_Bowl_Close = GetAeComposition ("POT_Topper_Close_AECompData");
			aeComp_Bowl_IdleOpen = GetAeCompositionLoop ("POT_Topper_Open_Idle_AECompData");
			aeComp_Bowl_IdleClose = GetAeCompositionLoop ("POT_Topper_Close_Idle_AECompData");
			aeComp_Bowl_Star = GetAeComposition ("Pot_Hit_Star_AECompData");
			aeComp_FuBatCoinIdle = GetAeCompositionLoop ("FUBat_Coin_IdleAnim_AECompData");

			aeComp_AwardBG = GetAeCompositionLoop ("FUBat_Tally_JackpotAward_AECompData");

			// Tier order Grand, Major, Minor, Mini. The same order is used in aeComps_CoinGlows,
			// aeComps_CoinRingGlows and the reveal particle arrays, so one tier index selects
			// matching entries in all of them.
			aeComps_FuBabyReveal = new AnimatingAEComposition[4];
			aeComps_FuBabyReveal[0] = GetAeCompositionSetAttachedLayers ("FUBat_GrandBaby_RevealAnim_AECompData");
			aeComps_FuBabyReveal[1] = GetAeCompositionSetAttachedLayers ("FUBat_MajorBaby_RevealAnim_AECompData");
			aeComps_FuBabyReveal[2] = GetAeCompositionSetAttachedLayers ("FUBat_MinorBaby_RevealAnim_AECompData");
			aeComps_FuBabyReveal[3] = GetAeCompositionSetAttachedLayers ("FUBat_MiniBaby_RevealAnim_AECompData");
				
			// Second-match glows loop, as do the third-match ring glows below.
			aeComps_CoinGlows = new AnimatingAEComposition[4];
			aeComps_CoinGlows[0] = GetAeCompositionLoop ("FUBat_Grand_CoinTap_SecondMatch_AECompData");
			aeComps_CoinGlows[1] = GetAeCompositionLoop ("FUBat_Major_CoinTap_SecondMatch_AECompData");
			aeComps_CoinGlows[2] = GetAeCompositionLoop ("FUBat_Minor_CoinTap_SecondMatch_AECompData");
			aeComps_CoinGlows[3] = GetAeCompositionLoop ("FUBat_Mini_CoinTap_SecondMatch_AECompData");
			
			aeComps_CoinRingGlows = new AnimatingAEComposition[4];
			aeComps_CoinRingGlows[0] = GetAeCompositionLoop ("FUBat_Grand_CoinTap_ThirdMatch_AECompData");
			aeComps_CoinRingGlows[1] = GetAeCompositionLoop ("FUBat_Major_CoinTap_ThirdMatch_AECompData");
			aeComps_CoinRingGlows[2] = GetAeCompositionLoop ("FUBat_Minor_CoinTap_ThirdMatch_AECompData");
			aeComps_CoinRingGlows[3] = GetAeCompositionLoop ("FUBat_Mini_CoinTap_ThirdMatch_AECompData");
			
			aeComp_MiniSymbolIdle = GetAeCompositionLoop ("Mini_Idle_Loop_AECompData");
			aeComp_MiniSymbolToMove = GetAeCompositionSetAttachedLayers ("Mini_Move_AECompData");
			// Five trigger compositions in the same Dragon, Fish, Lantern, Duck, Coin order as
			// textures_Small_Mini_Sym. InitializeAttachedLayers walks this array by its length.
			aeComps_MiniTrigger = new AnimatingAEComposition[5];
			aeComps_MiniTrigger[0] = GetAeCompositionSetAttachedLayers ("Mini_Trigger_Dragon_AECompData");
			aeComps_MiniTrigger[1] = GetAeCompositionSetAttachedLayers ("Mini_Trigger_Fish_AECompData");
			aeComps_MiniTrigger[2] = GetAeCompositionSetAttachedLayers ("Mini_Trigger_Lantern_AECompData");
			aeComps_MiniTrigger[3] = GetAeCompositionSetAttachedLayers ("Mini_Trigger_Duck_AECompData");
			aeComps_MiniTrigger[4] = GetAeCompositionSetAttachedLayers ("Mini_Trigger_Coin_AECompData");

			aeComp_BigWinTrails = GetAeCompositionSetAttachedLayers ("BigWin_Trails_AECompData");
		}

		/// <summary>
		/// Both fonts come from the same "Fonts1" source and are told apart by the name prefix.
		/// </summary>
		private void InitializeFonts ()
		{
			font_JackpotMeter_Grand = GetPhantomFont ("Fonts1", "Grand_Meter_Base_Game_");
			font_JackpotMeter_Common= GetPhantomFont ("Fonts1", "common_Jactpot_Meter_");
		}
		
		/// <summary>
		/// Loads single samples, then fills the per-reel and bang-up arrays from the name tables.
		/// Every call passes true for the new-sound flag.
		/// </summary>
		private void InitializeSounds()
		{
			int i;

			string[] string_FlayingGongNames = new string[] 
			{
				"Bat_flying_gong_reel_1",
				"Bat_flying_gong_reel_2",
				"Bat_flying_gong_reel_3",
				"Bat_flying_gong_reel_4",
				"Bat_flying_gong_reel_5"
			};

			string[] string_GongNames = new string[] 
			{
				"gong_reel_1",
				"gong_reel_2",
				"gong_reel_3",
				"gong_reel_4",
				"gong_reel_5"
			};

			// 18 names, matching the 18-slot samples_Bangups array and its loop below.
			string[] string_Bangups = new string[]
			{
				"wina", "winb", "win1",
				"win2", "win3", "win4",
				"win5", "win6", "win7",
				"win8", "win9", "win10",
				"win11", "win12", "win13",
				"win14", "win15", "win16"
			};

			sample_IntroMusic = GetPhantomSample ("grand_jackpot", true);
			sample_ReelStop = GetPhantomSample ("fx_reel_stop", true);
			sample_Lid_closing = GetPhantomSample ("lid_closing", true);
			sample_JackpotHit = GetPhantomSample ("jackpot_hit", true);
			sample_major_jackpot = GetPhantomSample ("major_jackpot", true);
			sample_mini_jackpot = GetPhantomSample ("mini_jackpot", true);
			sample_minor_jackpot = GetPhantomSample ("minor_jackpot", true);
			sample_grand_jackpot = GetPhantomSample ("grand_jackpot", true);
			sample_FeatureTrigger = GetPhantomSample ("fx_feature_trigger", true);
			sample_CoinsFeature = GetPhantomSample ("coins_feature_sound", true);
			sample_CoinSelect = GetPhantomSample ("Coin_select", true);
			sample_BatFlying_ReelStop = GetPhantomSample ("Bat_flying_reel_stop", true);
			sample_coin_burst_Open = GetPhantomSample ("coin_burst_Open", true);
			sample_coin_burst_Stretch = GetPhantomSample ("coin_burst_Stretch",true);
			// Both loop samples are built through GetPhantomSampleLoop, which loads the sample and
			// then sets it to loop.
			sample_Liquid_BigWinCoinsLoop= GetPhantomSampleLoop ("Liquid_BigWinCoinsLoop",true);
			sample_CoinsLoop= GetPhantomSampleLoop ("Liquid_BigWinCoinsLoop",true);
			sample_DD_SparkleTransition = GetPhantomSample ("DD_SparkleTransition", true);
			sample_fx_drum_w800 = GetPhantomSample ("fx_drum_w800", true);
			sample_music_feature_dancing_drum_loop = GetPhantomSample ("music_feature_dancing_drum_loop", true);
			sample_DBLESSING_EXPWILD = GetPhantomSample ("DBLESSING_EXPWILD", true);
			sample_EXP_WILD_1st_PART = GetPhantomSample ("EXP_WILD_1st_PART", true);
			sample_EXP_WILD_2nd_PART = GetPhantomSample ("EXP_WILD_2nd_PART", true);

			// Five slots each, one per reel. The loop below fills index i of all three arrays in
			// the same pass, so string_GongNames and string_FlayingGongNames must have at least
			// five entries.
			samples_BatFlying = new PhantomSample[5];
			samples_BatFlyingGong = new PhantomSample[5];
			samples_GongTrigs = new PhantomSample[5];
			for (i = 0; i < 5; i++)
			{
				// Each of the five slots is filled by its own call with the same name.
				samples_BatFlying [i] = GetPhantomSample ("Bat_flying", true);
				samples_GongTrigs [i] = GetPhantomSample (string_GongNames [i],true);
				samples_BatFlyingGong [i] = GetPhantomSample (string_FlayingGongNames [i],true);
			}
			// The 18 here must match the length of string_Bangups.
			samples_Bangups = new PhantomSample[18];
			for (i = 0; i < 18; i++)
				samples_Bangups [i] = GetPhantomSample (string_Bangups [i],true);
		}

		/// <summary>
		/// Particle arrays follow the tier order Grand, Major, Minor, Mini. The jackpot-meter array
		/// takes its length from GetArraySize and its names from a four-entry table.
		/// </summary>
		private void InitParticles()
		{
			string[] string_JackpotMetersParticleName = new string[]{"Jackpot_GrandMeter_Gold","Jackpot_MajorMeter_Pink","Jackpot_MinorMeter_Blue","Jackpot_MiniMeter_Green"};
			particles_FuBabyRevealTrail = new PhantomParticleSystem[4];
			particles_FuBabyRevealTrail[0] = GetParticleSystem ("FUBabyRevealTrail_GrandPrize");
			particles_FuBabyRevealTrail[1] = GetParticleSystem ("FUBabyRevealTrail_MajorPrize");
			particles_FuBabyRevealTrail[2] = GetParticleSystem ("FUBabyRevealTrail_MinorPrize");
			particles_FuBabyRevealTrail[3] = GetParticleSystem ("FUBabyRevealTrail_MiniPrize");
			
			particles_FuBabyReveal = new PhantomParticleSystem[4];

			particles_FuBabyReveal[0] = GetParticleSystem ("FUBabyReveal_GrandPrize");
			particles_FuBabyReveal[1] = GetParticleSystem ("FUBabyReveal_MajorPrize");
			particles_FuBabyReveal[2] = GetParticleSystem ("FUBabyReveal_MinorPrize");
			particles_FuBabyReveal[3] = GetParticleSystem ("FUBabyReveal_MiniPrize");

			// GetArraySize(0, 3) counts 0, 1, 2 and 3 and gives 4. A larger upper bound would make
			// the loop below index past the four names.
			particles_JackpotMeter = new PhantomParticleSystem[GetArraySize (0, 3)];

			for (int i = 0; i < particles_JackpotMeter.Length; i++) 
			{
				particles_JackpotMeter [i] = GetParticleSystem (string_JackpotMetersParticleName [i]);
			}

			particle_CoinSpray = GetParticleSystem ("Coins_Celebration");
			particle_RedRebbin = GetParticleSystem ("Celebration");

			particle_Blast = GetParticleSystem ("BigWin_Particle");
		}

		/// <summary>
		/// Turns particle systems into sprites and puts them in place of specific numbered layers
		/// inside compositions created by InitializeAEComps. Each layer index must exist in that
		/// composition's data.
		/// </summary>
		private void InitializeAttachedLayers ()
		{
			PhantomSprite sprite_Logo;
			PhantomSprite sprite_BonusFreeSpinText;
			PhantomSprite sprite_SymWildCoinPay;
			PhantomSprite sprite_WildLoop;
			PhantomSprite sprite_ScatterLoop;
			PhantomSprite sprite_StarsOnTransitions;
			PhantomSprite sprite_FuBatTransition;
			PhantomSprite sprite_WinnerText;
			PhantomSprite aeComp_ExtendedReavel;
			PhantomSprite aeComp_MiniSymbolTrail;
			PhantomSprite aeComp_MiniSymbolIcon;
			PhantomSprite aeComp_MiniSymbolTriger;
			PhantomSprite BigWinTrail_Blue;
			PhantomSprite BigWinTrail_Orange;
			PhantomSprite BigWinTrail_Purple;
			PhantomSprite BigWinTrail_Green;
			PhantomSprite BigWinTrail_White;
			// Centre registration point (0.5, 0.5), used for every big-win trail sprite created
			// below.
			PhantomPoint pRegPoint = new PhantomPoint(0.5f, 0.5f);

			// TITLE IN MAIN REEL SET
			sprite_Logo = new PhantomSprite();
			sprite_Logo.CreateFromParticleSystem (GetParticleSystem ("Logo"));
			// Layer 2 of the logo composition is replaced by the particle sprite.
			aeComp_Logo.ReplaceLayerWithPhantomSprite (2, sprite_Logo, false);

			//FREESPIN IN MAIN REEL SET
			sprite_BonusFreeSpinText = new PhantomSprite();
			sprite_BonusFreeSpinText.CreateFromParticleSystem (GetParticleSystem ("Additional_FreeSpin"));
			aeComp_ExtraFreeSpin.ReplaceLayerWithPhantomSprite (4, sprite_BonusFreeSpinText, false);

			//WILD LANDING
			sprite_SymWildCoinPay = new PhantomSprite();
			sprite_SymWildCoinPay.CreateFromParticleSystem (GetParticleSystem ("Sym_Wild_FUBatCoinPay"));
			aeComp_WildLanding.ReplaceLayerWithPhantomSprite (2, sprite_SymWildCoinPay, true);

			//WILD LOOP IN SYMBOLS
			sprite_WildLoop = new PhantomSprite();
			sprite_WildLoop.CreateFromParticleSystem (GetParticleSystem ("Sym_Wild_Loop"));
			aeComp_WildLoop.ReplaceLayerWithPhantomSprite (14, sprite_WildLoop, true);

			//SCATTER WILD IN SYMBOLS
			sprite_ScatterLoop = new PhantomSprite();
			sprite_ScatterLoop.CreateFromParticleSystem (GetParticleSystem ("Scatter"));
			aeComp_ScatterLoop.ReplaceLayerWithPhantomSprite (8, sprite_ScatterLoop, true);

			//STARS IN TRANSITIONS
			sprite_StarsOnTransitions = new PhantomSprite();
			sprite_StarsOnTransitions.CreateFromParticleSystem (GetParticleSystem ("Transitions"));
			aeComp_Transition.ReplaceLayerWithPhantomSprite (25, sprite_StarsOnTransitions, false);

			//FU BAT TRANSITION
			sprite_FuBatTransition = new PhantomSprite();
			sprite_FuBatTransition.CreateFromParticleSystem (GetParticleSystem ("FUBat_Transition"));
			aeComp_Bowl_Burst.ReplaceLayerWithPhantomSprite (9, sprite_FuBatTransition, false);
			
			//WINNER TEXT
			sprite_WinnerText = new PhantomSprite();
			sprite_WinnerText.CreateFromParticleSystem (GetParticleSystem ("Winner_Text"));
			aeComp_FuBatWinnerText.ReplaceLayerWithPhantomSprite (1, sprite_WinnerText, true);
			
			//EXTRALUCKY FROM MINI TO PARENT IN EXTENDEDD REVEAL
			aeComp_ExtendedReavel = new PhantomSprite();
			aeComp_ExtendedReavel.CreateFromParticleSystem (GetParticleSystem ("Mini_Reval"));
			// The same particle sprite fills layers 1 and 3. Each layer receives its own Clone, so
			// the two layers do not share one sprite object.
			aeComp_Extended.ReplaceLayerWithPhantomSprite (1, aeComp_ExtendedReavel.Clone (), true);
			aeComp_Extended.ReplaceLayerWithPhantomSprite (3, aeComp_ExtendedReavel.Clone (), true);

			//EXTRALUCKY FROM MINI TO PARENT IN REVEAL MOVE
			aeComp_MiniSymbolTrail = new PhantomSprite();
			aeComp_MiniSymbolTrail.CreateFromParticleSystem (GetParticleSystem ("Mini_Trail"));
			aeComp_MiniSymbolToMove.ReplaceLayerWithPhantomSprite (0, aeComp_MiniSymbolTrail, true);

			//EXTRALUCKY IN EXTENDEDD REVEAL
			aeComp_MiniSymbolIcon = new PhantomSprite();
			aeComp_MiniSymbolIcon.CreateFromParticleSystem (GetParticleSystem ("Mini_Icon"));
			aeComp_Extended.ReplaceLayerWithPhantomSprite (5, aeComp_MiniSymbolIcon, true);
			
			//EXTRALUCKY FROM MINI TO PARENT IN TRIGGER
			for (int i = 0; i < aeComps_MiniTrigger.Length; i++)
			{
				aeComp_MiniSymbolTriger = new PhantomSprite();
				aeComp_MiniSymbolTriger.CreateFromParticleSystem (GetParticleSystem ("Mini_Triger"));
				aeComps_MiniTrigger [i].ReplaceLayerWithPhantomSprite (2, aeComp_MiniSymbolTriger, true);
			}

			//BIGWIN TRAIL
			BigWinTrail_Blue = PhantomSpriteFactory.CreateParticleSprite (GetParticleSystem ("ATTACH_BigWinTrail_Blue"), pRegPoint, 0.0f, false, true);
			BigWinTrail_Purple = PhantomSpriteFactory.CreateParticleSprite (GetParticleSystem ("ATTACH_BigWinTrail_Purple"), pRegPoint, 0.0f, false, true);
			BigWinTrail_Orange = PhantomSpriteFactory.CreateParticleSprite (GetParticleSystem ("ATTACH_BigWinTrail_Orange"), pRegPoint, 0.0f, false, true);
			BigWinTrail_Green = PhantomSpriteFactory.CreateParticleSprite (GetParticleSystem ("ATTACH_BigWinTrail_Green"), pRegPoint, 0.0f, false, true);
			BigWinTrail_White = PhantomSpriteFactory.CreateParticleSprite (GetParticleSystem ("ATTACH_BigWinTrail_White"), pRegPoint, 0.0f, false, true);

			// Ten layers, 0 to 9, are filled from five colours, each through its own Clone. Blue
			// goes in layers 0, 4 and 7. Purple goes in 1 and 9. Orange goes in 2 and 8. Green
			// goes in 3. White goes in 5 and 6.
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(0, BigWinTrail_Blue.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(1, BigWinTrail_Purple.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(2, BigWinTrail_Orange.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(3, BigWinTrail_Green.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(4, BigWinTrail_Blue.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(5, BigWinTrail_White.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(6, BigWinTrail_White.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(7, BigWinTrail_Blue.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(8, BigWinTrail_Orange.Clone(), false);
			aeComp_BigWinTrails.ReplaceLayerWithPhantomSprite(9, BigWinTrail_Purple.Clone(), false);

			// Only the local references are cleared here. The objects already handed to the
			// compositions are not changed by these assignments.
			sprite_Logo = null;
			sprite_BonusFreeSpinText = null;
			sprite_SymWildCoinPay = null;
			sprite_WildLoop = null;
			sprite_ScatterLoop = null;
			sprite_StarsOnTransitions = null;
			sprite_FuBatTransition = null;
			sprite_WinnerText = null;
			aeComp_ExtendedReavel = null;
			aeComp_MiniSymbolTrail = null;
			aeComp_MiniSymbolIcon = null;
			aeComp_MiniSymbolTriger = null;
			BigWinTrail_Blue = null;
			BigWinTrail_Orange = null;
			BigWinTrail_Purple = null;
			BigWinTrail_Green = null;
			BigWinTrail_White = null;
		}


		/// <summary>
		/// Counts the integers from minCount to maxCount inclusive. For example (0, 3) runs the
		/// loop for 0, 1, 2 and 3 and returns 4. If minCount is greater than maxCount, the loop
		/// never runs and the result is 0.
		/// </summary>
		private int GetArraySize (int minCount, int maxCount)
		{
			int temp;
			int count = 0;
			for (temp = minCount; temp <=maxCount ; temp++) 
			{
				count++;
			}
			return count;
		}

		//HELPER FUNCTIONS
		private AnimatingAEComposition GetAeCompositionLoop( string uniqueIdentifier, bool bRelativeClipRect = false, int iRectId = 0 )
		{
			// Plain lookup first, then looping is switched on. The optional clip rect is added
			// only when requested.
			AnimatingAEComposition aeComp = GetAeComposition( uniqueIdentifier );
			aeComp.SetLoops( true );

			// Needs coordLoader_Game to be set already. iRectId picks the rectangle passed to
			// GetNewRect.
			if( bRelativeClipRect )
			{
				aeComp.CreateRelativeClipRect( coordLoader_Game.GetNewRect( iRectId ) );
			}

			return aeComp;
		}

		/// <summary>
		/// Same lookup as GetAeCompositionLoop, but attached layers always animate together.
		/// Looping is off unless bIsLoopEnable is true, and the clip rect is added only when
		/// bRelativeClipRect is true.
		/// </summary>
		private AnimatingAEComposition GetAeCompositionSetAttachedLayers( string uniqueIdentifier, bool bRelativeClipRect = false, int iRectId = 0, bool bIsLoopEnable = false)
		{
			AnimatingAEComposition aeComp = GetAeComposition( uniqueIdentifier );
			aeComp.SetAttachedLayersToAnimateSimultaneously( true );
			if (bIsLoopEnable)
			{
			aeComp.SetLoops( true );
			}

			if( bRelativeClipRect )
			{
				aeComp.CreateRelativeClipRect( coordLoader_Game.GetNewRect( iRectId ) );
			}

			return aeComp;
		}

		/// <summary>
		/// Always adds a clip rect from rectangle iRectId and changes nothing else on the
		/// composition.
		/// </summary>
		private AnimatingAEComposition GetAeCompositionRelativeClipRect( string uniqueIdentifier, int iRectId = 0 )
		{
			AnimatingAEComposition aeComp = GetAeComposition( uniqueIdentifier );
			aeComp.CreateRelativeClipRect( coordLoader_Game.GetNewRect( iRectId ) );

			return aeComp;
		}

		/// <summary>
		/// Loads through GetPhantomSample with the same flag, then sets the sample to loop.
		/// </summary>
		private PhantomSample GetPhantomSampleLoop (string string_SoundName, bool bUseNewSoundFunctionality = true )
		{
			PhantomSample sample = GetPhantomSample( string_SoundName, bUseNewSoundFunctionality );
			sample.SetLoops( true );
			return sample;
		}

		/// <summary>
		/// Loads a particle system and sets its loop flag before returning it.
		/// </summary>
		private PhantomParticleSystem GetParticleSystemLoop ( string uniqueIdentifier )
		{
			PhantomParticleSystem particleSystem = GetParticleSystem( uniqueIdentifier );
			particleSystem.SetLoopFlag( true );

			return particleSystem;
		}

		/// <summary>
		/// Set id 0 reads rectangle 2 + iReelID, and every other set id reads 43 + iReelID. For
		/// example, reel 3 gives rectangle 5 for set 0 and 46 for set 1. The reel id is not
		/// range-checked here.
		/// </summary>
		public PhantomRect GetRectForReel( int iSetID, int iReelID )
		{
			if (iSetID == 0) 
			{
				return coordLoader_Game.GetRect (2 + iReelID);
			}
			else
			{
				return coordLoader_Game.GetRect (43 + iReelID);    
			}
		}
	}
}

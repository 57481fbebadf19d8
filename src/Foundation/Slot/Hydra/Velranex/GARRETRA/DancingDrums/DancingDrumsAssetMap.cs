/*
 * Loads the graphics, sounds and data a slot game screen uses from a PhantomAssetBundle into
 * public fields that other code reads. InitializeAssets runs the base setup first, then a fixed
 * sequence: coordinates and math, textures, symbol tile maps, fonts, animated compositions,
 * particles and sounds. Coordinates must load before compositions, because the composition helpers
 * that build relative clip rects read pCoordLoader. Private arrays of names drive loops that fill
 * asset arrays index for index, so a name's position fixes the slot its asset lands in.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.DancingDrums
{
	/// <summary>
	/// These IL2CPP options remove the generated null, array-bounds and divide-by-zero checks from
	/// this class's methods, so the loop limits below alone keep indexing within the name and asset
	/// arrays.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class DancingDrumsAssetMap : AssetMap
	{	
		/// <summary>
		/// Key for GetCoordLoader; the loader it yields also supplies rect 33, which the clip-rect
		/// helpers at the bottom read.
		/// </summary>
		private const string COORDS = "Dancing_Drums_Coords";

		/// <summary>
		/// Read in order by InitParticles, so pParticle_JackpotMeter runs grand, major, minor,
		/// mini, the reverse of the mini-to-grand order the FuBaby and coin glow arrays use; it
		/// needs at least GetArraySize(0,3) = 4 entries.
		/// </summary>
		private string[] STR_PaticleNames = {"Jackpot_GrandMeter_Gold",
											 "Jackpot_MajorMeter_Pink",
											 "Jackpot_MinorMeter_Blue",
											 "Jackpot_MiniMeter_Green"};

		/// <summary>
		/// InitializeSounds reads these by index with a loop fixed at 18, not Length, so the entry
		/// count and that literal must stay equal.
		/// </summary>
		private string[] STR_BangUpsNames = {"wina",
											"winb",
											"win1",
											"win2",
											"win3",
											"win4",
											"win5",
											"win6",
											"win7",
											"win8",
											"win9",
											"win10",
											"win11",
											"win12",
											"win13",
											"win14",
											"win15",
											"win16"
										};

		/// <summary>
		/// Read in the same five-step loop as STR_FT_Gong_Reel_Names, so entry i of each pairs with
		/// reel i and both arrays need at least five names.
		/// </summary>
		private string[] STR_FT_Bat_Flying_Gong_Reel_Names = {"Bat_flying_gong_reel_1", 
																"Bat_flying_gong_reel_2",
																"Bat_flying_gong_reel_3",
																"Bat_flying_gong_reel_4",
																"Bat_flying_gong_reel_5"};
		private string[] STR_FT_Gong_Reel_Names = {"gong_reel_1",
													 "gong_reel_2",
													 "gong_reel_3",
													 "gong_reel_4",
													 "gong_reel_5"};

		/// <summary>
		/// Each FS name array sizes its own texture array through Length, so adding a name here
		/// adds a texture slot with no other change.
		/// </summary>
		private string[] STR_FS_Number_Names = { "FS_Card_N3", "FS_Card_N5", "FS_Card_N10", "FS_Card_N15" };
		private string[] STR_FS_ReelSet_Names = { "FS_Card_3X5Reels", "FS_Card_4X5Reels", "FS_Card_5X5Reels", "FS_Card_6X5Reels" };
		private string[] STR_FS_Ways_Names = { "FS_Card_243Ways", "FS_Card_1024Ways", "FS_Card_3125Ways", "FS_Card_7776Ways" };
		
		//  Boiler Plate STAGE ONE ELEMENTS
		public MathLoader pMathLoader;
		/// <summary>
		/// Assigned first in InitializeAssets; GetAeCompositionLoop and
		/// GetAeCompositionSetAttachedLayers dereference it whenever they are asked for a clip
		/// rect.
		/// </summary>
		public CoordLoader pCoordLoader;
		public PhantomFont pFont_JM_Grand;
		public PhantomFont pFont_JM_Common;
		/// <summary>
		/// Thirteen entries whose index follows the symbol identifier order in InitializeSymbols:
		/// wild at 0, A to K at 1 to 11, scatter at 12.
		/// </summary>
		public AnimatingTileMap[] pAnimTileMaps_Main;
		/// <summary>
		/// One tile map built from all thirteen empty-paying names together, unlike the main
		/// symbols, which get one map each.
		/// </summary>
		public PhantomTileMap pTileMap_EmptyPayingSymbols;
		public AnimatingAEComposition pAeComp_Bkg_BG_Bkg;
		public AnimatingAEComposition pAeComp_Bkg_FG_Bkg;
		public AnimatingAEComposition pAeComp_Bkg_ReelFrame;
		public AnimatingAEComposition pAeComp_Fu_Grand_Babies;
		public AnimatingAEComposition pAeComp_Fu_Major_Babies;
		public AnimatingAEComposition pAeComp_WildLoop;
		public AnimatingAEComposition pAeComp_WildLanding;
		public AnimatingAEComposition pAeComp_ScatterLoop;
		public AnimatingAEComposition pAeComp_Transition;
		public AnimatingAEComposition pAeComp_TransitionStar;
		public AnimatingAEComposition pAeComp_Jackpot_Meter_Grand;
		public AnimatingAEComposition pAeComp_Jackpot_Meter_Major;
		public AnimatingAEComposition pAeComp_Jackpot_Meter_Mini;
		public AnimatingAEComposition pAeComp_Jackpot_Meter_Minor;
		public AnimatingAEComposition pAeComp_Bowl_IdleOpen;
		public AnimatingAEComposition pAeComp_Bowl_IdleClose;
		public AnimatingAEComposition pAeComp_Bowl_Star;
		public AnimatingAEComposition pAeComp_Bowl_Close;
		public AnimatingAEComposition pAeComp_Bowl_Burst;
		public AnimatingAEComposition pAeComp_FuBatBG;
		public AnimatingAEComposition pAeComp_FuBatCoinIdle;
		public AnimatingAEComposition pAeComp_FuBatInfoText;
		public AnimatingAEComposition pAeComp_FuBatWinnerText;
		public AnimatingAEComposition pAeComp_AwardBG;
		public AnimatingAEComposition pAeComp_CardIdle;
		public AnimatingAEComposition pAeComp_SelectFeatureText;
		public AnimatingAEComposition pAeComp_SelectCardGlow;
		public AnimatingAEComposition pAeComp_SelectCardShine;
		public AnimatingAEComposition pAeComp_SelectRandomCard;
		public AnimatingAEComposition pAeComp_BigWinTrails;
		public AnimatingAEComposition pAeComp_ExtraFreeSpin;
		/// <summary>
		/// Five slots in all; slots 0 and 1 load the same 5X3 blast data, and slots 2 to 4 load
		/// 4X5, 5x5 and 5x6.
		/// </summary>
		public AnimatingAEComposition[] pAeComp_Bowl_BurstCoin;
		/// <summary>
		/// Slots 0 to 3 hold the mini, minor, major and grand reveal compositions, the same order
		/// as the coin glow and reveal particle arrays.
		/// </summary>
		public AnimatingAEComposition[] pAeComp_FuBabyReveal;
		/// <summary>
		/// Looping compositions built from the SecondMatch data, in mini, minor, major, grand
		/// order.
		/// </summary>
		public AnimatingAEComposition[] pAeComp_CoinGlows;
		/// <summary>
		/// Looping compositions built from the ThirdMatch data, in the same mini-to-grand order as
		/// pAeComp_CoinGlows.
		/// </summary>
		public AnimatingAEComposition[] pAeComp_CoinRingGlows;

		public PhantomTexture pTexture_FuBat;
		/// <summary>
		/// Parallel to STR_FS_Number_Names: slot i holds the texture named at i.
		/// </summary>
		public PhantomTexture[] pTexture_FS_Number;
		public PhantomTexture[] pTexture_FS_ReelSet;
		public PhantomTexture[] pTexture_FS_Ways;

		public PhantomParticleSystem pParticle_PotBrust;
		public PhantomParticleSystem pParticle_WinnerText;
		public PhantomParticleSystem pParticle_RedRebbin;
		public PhantomParticleSystem pParticle_WildLoop;
		public PhantomParticleSystem pParticle_WildLoopLanding;
		public PhantomParticleSystem pParticle_Transition;
		public PhantomParticleSystem pParticle_ExtraFreeSpin;
		public PhantomParticleSystem pParticle_RandomSelection;
		public PhantomParticleSystem pParticle_ScatterOne;
		public PhantomParticleSystem pParticle_ScatterTwo;
		public PhantomParticleSystem pParticle_CoinSpray;
		public PhantomParticleSystem pParticle_Blast;
		public PhantomParticleSystem pParticle_Blue;
		public PhantomParticleSystem pParticle_Purple;
		public PhantomParticleSystem pParticle_Orange;
		public PhantomParticleSystem pParticle_Green;
		public PhantomParticleSystem pParticle_White;
		/// <summary>
		/// Sized by GetArraySize(0,3), giving four slots, and filled from STR_PaticleNames in
		/// grand-first order.
		/// </summary>
		public PhantomParticleSystem[] pParticle_JackpotMeter;
		public PhantomParticleSystem[] pParticle_FuBabyRevealTrail;
		public PhantomParticleSystem[] pParticle_FuBabyReveal;

		public PhantomSample psample_IntroMusic;
		public PhantomSample pSample_ReelStop;
		public PhantomSample pSample_Lid_closing;
		public PhantomSample pSample_JackpotHit;
		public PhantomSample pSample_major_jackpot;
		public PhantomSample pSample_mini_jackpot;
		public PhantomSample pSample_minor_jackpot;
		public PhantomSample pSample_grand_jackpot;
		public PhantomSample pSample_FeatureTrigger;
		public PhantomSample pSample_CoinsFeature;
		public PhantomSample pSample_CoinSelect;
		/// <summary>
		/// Five entries, each from its own GetPhantomSample call on the single name "Bat_flying".
		/// </summary>
		public PhantomSample[] pSample_BatFlying;
		public PhantomSample pSample_BatFlying_ReelStop;
		public PhantomSample pSample_coin_burst_Open;
		public PhantomSample pSample_coin_burst_Stretch;
		public PhantomSample pSample_Liquid_BigWinCoinsLoop;
		public PhantomSample pSample_DD_SparkleTransition;
		public PhantomSample pSample_fx_drum_w800;
		public PhantomSample pSample_music_feature_dancing_drum_loop;
		public PhantomSample pSample_fx_feature_select;
		public PhantomSample pSample_RandomizeNumberOfReels;
		public PhantomSample pSample_RandomizeNumberOfReelsSIX;
		/// <summary>
		/// Eighteen entries matching STR_BangUpsNames one for one.
		/// </summary>
		public PhantomSample[] pSamples_Bangups;
		public PhantomSample[] pSamples_BatFlyingGong;
		public PhantomSample[] pSamples_GongTrigs;
		/// <summary>
		/// Eight entries loaded from SODRandomize1 through SODRandomize8.
		/// </summary>
		public PhantomSample[] pSamples_SODRandomise;

		/// <summary>
		/// Only forwards the bundle and stage size to AssetMap; every field here stays unset until
		/// InitializeAssets runs.
		/// </summary>
		public DancingDrumsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
		: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// Base setup runs before any lookup here, since every Get call below goes through
			// AssetMap.
			base.InitializeAssets();
			
			// Must come before InitializeAEComps, because the wild loop composition asks for a
			// clip rect and that reads pCoordLoader.
			InitializeMathCoordPaylines();
			InitializeTextures();
			InitializeSymbols();
			InitializeFonts();
			InitializeAEComps();
			InitParticles();
			InitializeSounds();
		}

		private void InitializeMathCoordPaylines()
		{
			pCoordLoader  = GetCoordLoader(COORDS);
			pMathLoader   = GetMathLoader();
		}

		private void InitializeTextures()
		{
			pTexture_FuBat = GetPhantomTextureFromJSON("CEL_Fu_Bat");

			// Sized from the name array rather than a literal, so the loop cannot outrun the
			// names.
			pTexture_FS_Number = new PhantomTexture[STR_FS_Number_Names.Length];
			for(int i = 0; i < pTexture_FS_Number.Length; ++i)
			{
				pTexture_FS_Number[i] = GetPhantomTextureFromJSON(STR_FS_Number_Names[i]);
			}
			pTexture_FS_ReelSet = new PhantomTexture[STR_FS_ReelSet_Names.Length];
			for(int i = 0; i < pTexture_FS_ReelSet.Length; ++i)
			{
				pTexture_FS_ReelSet[i] = GetPhantomTextureFromJSON(STR_FS_ReelSet_Names[i]);
			}
			pTexture_FS_Ways = new PhantomTexture[STR_FS_Ways_Names.Length];
			for(int i = 0; i < pTexture_FS_Ways.Length; ++i)
			{
				pTexture_FS_Ways[i] = GetPhantomTextureFromJSON(STR_FS_Ways_Names[i]);
			}
		}

		private void InitializeSymbols()
		{
			// The position of each identifier becomes that symbol's index in pAnimTileMaps_Main.
			string[] arrSymbolIdentifiers =
			{
				 "BG_Sym_Wild",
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
				 "BG_Sym_Scatter"
			};
			// The literal 13 sizes both arrays while the loop runs to arrSymbolIdentifiers.Length,
			// so the count of identifiers must stay at 13 or below.
			PhantomTileMap[] arrTileMaps = new PhantomTileMap[13];
			pAnimTileMaps_Main = new AnimatingTileMap[13];
			for(int i = 0; i < arrSymbolIdentifiers.Length; i++)
			{
				// Each call receives a one-element array, so each main symbol gets a tile map of
				// its own.
				arrTileMaps[i] = GetPhantomTileMap(new string[] { arrSymbolIdentifiers[i] });
				pAnimTileMaps_Main[i] = new AnimatingTileMap(arrTileMaps[i], null, 0, 0, 0, 0.0f, false, 0.0f, 0, 0);
			}
			// Parallel to the symbol identifiers by position: A to D have their own backgrounds,
			// while wild, E to K and scatter all share BG_Sym_Bg.
			string[] arrEmptyPayingSymbolIdentifiers =
			{
				"BG_Sym_Bg",
				"BG_Sym_A_Bg",
				"BG_Sym_B_Bg",
				"BG_Sym_C_Bg",
				"BG_Sym_D_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg",
				"BG_Sym_Bg"
			};
			// All thirteen names, repeats included, go into one call, so a single tile map covers
			// every symbol position.
			pTileMap_EmptyPayingSymbols = GetPhantomTileMap(arrEmptyPayingSymbolIdentifiers);
		}

		private void InitializeAEComps()
		{
			// Three loaders are used below: GetAeComposition alone, GetAeCompositionLoop, which
			// also sets looping, and GetAeCompositionSetAttachedLayers, which also sets attached
			// layers to animate together.
			pAeComp_Bkg_BG_Bkg       			 = GetAeComposition("BG_BKG_AECompData");
			pAeComp_Bkg_FG_Bkg        			 = GetAeComposition("FG_Bkg_AECompData");  
			pAeComp_Bkg_ReelFrame     			 = GetAeComposition("BG_Reel_Frame_AECompData");       
			pAeComp_Fu_Grand_Babies   			 = GetAeCompositionLoop("Fu_Grand_Babies_AECompData");    
			pAeComp_Fu_Major_Babies        		 = GetAeCompositionLoop("Fu_Major_Babies_AECompData");         	

			// The only composition loaded with the clip-rect flag set, so it alone gets a relative
			// clip rect from coordinate rect 33.
			pAeComp_WildLoop                     = GetAeCompositionSetAttachedLayers("Sym_Wild_LoopAnim_DD_AECompData", true);    	
			pAeComp_WildLanding					 = GetAeComposition("Sym_Wild_DD_landing_AECompData");
			pAeComp_Transition					 = GetAeCompositionSetAttachedLayers("DD_Transitions_BG_AECompData");
			pAeComp_ExtraFreeSpin				 = GetAeCompositionSetAttachedLayers("DD_Extra_Free_Game_AECompData");
			pAeComp_TransitionStar				 = GetAeComposition("DD_Transition_Star_AECompData");
			pAeComp_ScatterLoop					 = GetAeCompositionSetAttachedLayers("Scatter_DD_AECompData");

			pAeComp_Jackpot_Meter_Minor 	 	 = GetAeCompositionSetAttachedLayers("Jackpot_Meter_Minor_AECompData");    	
			pAeComp_Jackpot_Meter_Grand 	 	 = GetAeCompositionSetAttachedLayers("Jackpot_Meter_Grand_AECompData");         	
			pAeComp_Jackpot_Meter_Major 	 	 = GetAeCompositionSetAttachedLayers("Jackpot_Meter_Major_AECompData");    	
			pAeComp_Jackpot_Meter_Mini 	 	 	 = GetAeCompositionSetAttachedLayers("Jackpot_Meter_Mini_AECompData"); 

			
			pAeComp_FuBatBG            			 = GetAeComposition("Transition_DD_FUBat_BG_AECompData");

			// Indexed 0 to 4; slot 0 and slot 1 share the 5X3 data, so the 4X5, 5x5 and 5x6
			// variants sit at 2, 3 and 4.
			pAeComp_Bowl_BurstCoin				 = new AnimatingAEComposition[5];
			
			pAeComp_Bowl_BurstCoin[0]	         = GetAeComposition("Transition_DD_FUBat_Coins_Blast_5X3_AECompData");
			pAeComp_Bowl_BurstCoin[1]	         = GetAeComposition("Transition_DD_FUBat_Coins_Blast_5X3_AECompData");
			pAeComp_Bowl_BurstCoin[2]	         = GetAeComposition("Transition_DD_FUBat_Coins_Blast_4X5_AECompData");
			pAeComp_Bowl_BurstCoin[3]	         = GetAeComposition("Transition_DD_FUBat_Coins_Blast_5x5_AECompData");
			pAeComp_Bowl_BurstCoin[4]	         = GetAeComposition("Transition_DD_FUBat_Coins_Blast_5x6_AECompData");

			pAeComp_Bowl_Burst	 				 = GetAeCompositionSetAttachedLayers("Transition_DD_FuBat_Topper_Blast_AECompData");
			pAeComp_FuBatWinnerText              = GetAeCompositionSetAttachedLayers("FuBat_Winner_AECompData");
			pAeComp_FuBatInfoText 				 = GetAeComposition("Transition_Infotext_AECompData");
			pAeComp_Bowl_Close       			 = GetAeComposition("POT_Topper_DD_Close_AECompData");         
			pAeComp_Bowl_IdleOpen     			 = GetAeCompositionLoop("POT_Topper_DD_Open_Idle_AECompData");     
			pAeComp_Bowl_IdleClose      		 = GetAeCompositionLoop("POT_Topper_DD_Close_Idle_AECompData");     
			pAeComp_Bowl_Star      				 = GetAeComposition("Pot_Hit_Star_AECompData");      
			pAeComp_FuBatCoinIdle				 = GetAeCompositionLoop("FUBat_DD_Coin_IdleAnim_AECompData");
			pAeComp_AwardBG						 = GetAeCompositionLoop("FUBat_Tally_DD_JackpotAward_AECompData");

			// Ordered mini, minor, major, grand, the same order used by pAeComp_CoinGlows,
			// pAeComp_CoinRingGlows and both FuBaby particle arrays.
			pAeComp_FuBabyReveal                 = new AnimatingAEComposition[4];
			pAeComp_FuBabyReveal[0]				 = GetAeCompositionSetAttachedLayers("FUBat_DD_MiniBaby_RevealAnim_AECompData");
			pAeComp_FuBabyReveal[1]				 = GetAeCompositionSetAttachedLayers("FUBat_DD_MinorBaby_RevealAnim_AECompData");
			pAeComp_FuBabyReveal[2]				 = GetAeCompositionSetAttachedLayers("FUBat_DD_MajorBaby_RevealAnim_AECompData");
			pAeComp_FuBabyReveal[3]				 = GetAeCompositionSetAttachedLayers("FUBat_DD_GrandBaby_RevealAnim_AECompData");
			
			pAeComp_CoinGlows                    = new AnimatingAEComposition[4];
			pAeComp_CoinGlows[0]				 = GetAeCompositionLoop("FUBat_DD_Mini_CoinTap_SecondMatch_AECompData");
			pAeComp_CoinGlows[1]				 = GetAeCompositionLoop("FUBat_DD_Minor_CoinTap_SecondMatch_AECompData");
			pAeComp_CoinGlows[2]				 = GetAeCompositionLoop("FUBat_DD_Major_CoinTap_SecondMatch_AECompData");
			pAeComp_CoinGlows[3]				 = GetAeCompositionLoop("FUBat_DD_Grand_CoinTap_SecondMatch_AECompData");
			
			pAeComp_CoinRingGlows                = new AnimatingAEComposition[4];
			pAeComp_CoinRingGlows[0]			 = GetAeCompositionLoop("FUBat_DD_Mini_CoinTap_ThirdMatch_AECompData");
			pAeComp_CoinRingGlows[1]			 = GetAeCompositionLoop("FUBat_DD_Minor_CoinTap_ThirdMatch_AECompData");
			pAeComp_CoinRingGlows[2]			 = GetAeCompositionLoop("FUBat_DD_Major_CoinTap_ThirdMatch_AECompData");
			pAeComp_CoinRingGlows[3]			 = GetAeCompositionLoop("FUBat_DD_Grand_CoinTap_ThirdMatch_AECompData");

			pAeComp_CardIdle		 			 = GetAeCompositionLoop("FG_DD_SelectAFeature_Card_AECompData");
			pAeComp_SelectFeatureText		 	 = GetAeCompositionLoop("FG_DD_SelectAFeature_Text_AECompData");
			pAeComp_SelectCardGlow		 		 = GetAeComposition("FG_DD_SelectAFeature_GlowAnim_AECompData");
			pAeComp_SelectCardShine		 		 = GetAeComposition("FG_MysteryPick_Yellow_Shine_AECompData");
			pAeComp_SelectRandomCard		 	 = GetAeCompositionSetAttachedLayers("FG_MysteryPick_Anim_AECompData");

			pAeComp_BigWinTrails				 = GetAeCompositionSetAttachedLayers("BigWin_Trails_AECompData");
		}

		private void InitializeFonts()
		{
			// Both fonts come from the same "Fonts1" source and differ only by the glyph name
			// prefix passed second.
			pFont_JM_Grand          = GetPhantomFont("Fonts1", "Grand_Meter_Base_Game_");
			pFont_JM_Common		    = GetPhantomFont("Fonts1", "common_Jactpot_Meter_");
		}

		private void InitializeSounds()
		{
			psample_IntroMusic				= GetPhantomSample("grand_jackpot"		 , true);
			pSample_ReelStop 				= GetPhantomSample("fx_reel_stop"		 , true);
			pSample_Lid_closing 			= GetPhantomSample("lid_closing"		 , true);
			pSample_JackpotHit				= GetPhantomSample("jackpot_hit"		 , true);
			pSample_major_jackpot			= GetPhantomSample("major_jackpot"		 , true);
			pSample_mini_jackpot			= GetPhantomSample("mini_jackpot"		 , true);
			pSample_minor_jackpot			= GetPhantomSample("minor_jackpot"		 , true);
			pSample_grand_jackpot		    = GetPhantomSample("grand_jackpot"		 , true);
			pSample_FeatureTrigger 		    = GetPhantomSample("fx_feature_trigger"	 , true);
			pSample_CoinsFeature			= GetPhantomSample("coins_feature_sound" , true);
			pSample_CoinSelect				= GetPhantomSample("Coin_select"		 , true);
			pSample_BatFlying_ReelStop		= GetPhantomSample("Bat_flying_reel_stop", true);
			pSample_coin_burst_Open			= GetPhantomSample("coin_burst_Open"	 , true);
			pSample_coin_burst_Stretch		= GetPhantomSample("coin_burst_Stretch"	 , true);
			// The only sample loaded through GetPhantomSampleLoop, so it alone is set to loop.
			pSample_Liquid_BigWinCoinsLoop	= GetPhantomSampleLoop("Liquid_BigWinCoinsLoop"	 , true);
			pSample_DD_SparkleTransition	= GetPhantomSample("DD_SparkleTransition" , true);
			pSample_fx_drum_w800			= GetPhantomSample("fx_drum_w800"  	     , true);
			pSample_music_feature_dancing_drum_loop = GetPhantomSample("music_feature_dancing_drum_loop"  	     , true);
			pSample_fx_feature_select				= GetPhantomSample("fx_feature_select"  	     , true);
			pSample_RandomizeNumberOfReels			= GetPhantomSample("RandomizeNumberOfReels"		 , true);
			pSample_RandomizeNumberOfReelsSIX		= GetPhantomSample("RandomizeNumberOfReelsSIX"	 , true);
			
			// Each of the five slots makes its own GetPhantomSample call with the same name, so
			// each slot holds the result of a separate load.
			pSample_BatFlying				= new PhantomSample[5];
			for (int i = 0; i < pSample_BatFlying.Length; i++)
			{
				pSample_BatFlying[i]			= GetPhantomSample("Bat_flying"		 , true);
			}
			pSamples_SODRandomise           = new PhantomSample[8];
			for (int i = 0; i < pSamples_SODRandomise.Length; i++)
			{
				// i + 1 shifts the suffix to start at 1: i = 0 loads "SODRandomize1" and i = 7
				// loads "SODRandomize8".
				pSamples_SODRandomise[i]		= GetPhantomSample("SODRandomize" + (i + 1), true);
			}
			pSamples_BatFlyingGong			= new PhantomSample[5];
			pSamples_GongTrigs				= new PhantomSample[5];
			// The literal 5 bounds both sample arrays and both reel name arrays, so all four must
			// keep at least five entries.
			for (int i = 0; i < 5; i++)
			{
				pSamples_GongTrigs[i] 		= GetPhantomSample(STR_FT_Gong_Reel_Names[i], true);
				pSamples_BatFlyingGong[i] 	= GetPhantomSample(STR_FT_Bat_Flying_Gong_Reel_Names[i], true);
			}
			pSamples_Bangups 				= new PhantomSample[18];
			// Fixed at 18 to match pSamples_Bangups and STR_BangUpsNames; this loop does not read
			// either array's Length.
			for (int i = 0; i < 18; i++) 
			{
				pSamples_Bangups[i] = GetPhantomSample(STR_BangUpsNames[i], true);
			}
		}

		private void InitParticles()
		{
			pParticle_FuBabyRevealTrail = new PhantomParticleSystem[4];
			pParticle_FuBabyRevealTrail[0] = GetParticleSystem("FUBabyRevealTrail_MiniPrize");
			pParticle_FuBabyRevealTrail[1] = GetParticleSystem("FUBabyRevealTrail_MinorPrize");
			pParticle_FuBabyRevealTrail[2] = GetParticleSystem("FUBabyRevealTrail_MajorPrize");
			pParticle_FuBabyRevealTrail[3] = GetParticleSystem("FUBabyRevealTrail_GrandPrize");

			pParticle_FuBabyReveal      = new PhantomParticleSystem[4];
			pParticle_FuBabyReveal[0] 	= GetParticleSystem("FUBabyReveal_MiniPrize");
			pParticle_FuBabyReveal[1]	= GetParticleSystem("FUBabyReveal_MinorPrize");
			pParticle_FuBabyReveal[2] 	= GetParticleSystem("FUBabyReveal_MajorPrize");
			pParticle_FuBabyReveal[3]	= GetParticleSystem("FUBabyReveal_GrandPrize");

			// GetArraySize(0,3) counts 0, 1, 2 and 3, giving four slots, one for each entry in
			// STR_PaticleNames.
			pParticle_JackpotMeter           = new PhantomParticleSystem[GetArraySize(0,3)];
			for (int i = 0; i < pParticle_JackpotMeter.Length; i++)
			{
				pParticle_JackpotMeter[i]           = GetParticleSystem(STR_PaticleNames[i]);
			}
			pParticle_CoinSpray          = GetParticleSystem("PART_Coins_Celebration");
			pParticle_RedRebbin          = GetParticleSystem("Celebration1");
			pParticle_PotBrust           = GetParticleSystem("FUBat_Transition");
			pParticle_WildLoop           = GetParticleSystem("Sym_Wild_Loop");
			pParticle_WildLoopLanding    = GetParticleSystem("Sym_Wild_FUBatCoinPay");
			pParticle_WinnerText         = GetParticleSystem("Winner_Text");
			pParticle_Transition     	 = GetParticleSystem("Transitions");
			pParticle_ExtraFreeSpin      = GetParticleSystem("Three_Extra_Free_Game");
			pParticle_RandomSelection    = GetParticleSystem("FS_Won_Stars");
			pParticle_ScatterOne         = GetParticleSystem("Scatter_Up");
			pParticle_ScatterTwo         = GetParticleSystem("Scatter_Down");
			pParticle_Blast 			 = GetParticleSystem("BigWin_Particle");
			pParticle_Blue		 		 = GetParticleSystem("ATTACH_BigWinTrail_Blue");
			pParticle_Purple		     = GetParticleSystem("ATTACH_BigWinTrail_Purple");
			pParticle_Orange        	 = GetParticleSystem("ATTACH_BigWinTrail_Orange");
			pParticle_Green				 = GetParticleSystem("ATTACH_BigWinTrail_Green");
			pParticle_White             = GetParticleSystem("ATTACH_BigWinTrail_White");
		}

		/// <summary>
		/// Counts the integers from minCount to maxCount inclusive, one per loop pass: (0,3) gives
		/// 4, (2,2) gives 1, and any maxCount below minCount gives 0.
		/// </summary>
		private int GetArraySize(int minCount,int maxCount)
		{
			int count = 0;
			for ( int i = minCount; i <= maxCount; i++)
			{
				count++;
			}
			return count;
		}

		/// <summary>
		/// Loads the composition, turns on looping, and only when bRelativeClipRect is true adds a
		/// clip rect from coordinate rect 33, which needs pCoordLoader already set.
		/// </summary>
		private AnimatingAEComposition GetAeCompositionLoop(string uniqueIdentifier, bool bRelativeClipRect = false)
		{
			AnimatingAEComposition returnMap= GetAeComposition(uniqueIdentifier);
			returnMap.SetLoops(true);
			if(bRelativeClipRect)
			{
				PhantomRect rect = pCoordLoader.GetNewRect(33);
				returnMap.CreateRelativeClipRect(rect);
			}
			
			return returnMap;
		}

		/// <summary>
		/// Same steps as GetAeCompositionLoop, except that it makes the attached layers animate
		/// together instead of turning on looping; the clip rect is still optional and uses rect
		/// 33.
		/// </summary>
		private AnimatingAEComposition GetAeCompositionSetAttachedLayers(string uniqueIdentifier, bool bRelativeClipRect = false)
		{
			AnimatingAEComposition returnMap= GetAeComposition(uniqueIdentifier);
			returnMap.SetAttachedLayersToAnimateSimultaneously(true);
			if(bRelativeClipRect)
			{
				PhantomRect rect = pCoordLoader.GetNewRect(33);
				returnMap.CreateRelativeClipRect(rect);
			}
			return returnMap;
		}

		/// <summary>
		/// Always adds a clip rect, reading coordinate rect 33 before it loads the composition, so
		/// pCoordLoader must be set before any call.
		/// </summary>
		private AnimatingAEComposition GetAeCompositionRelativeClipRect(string uniqueIdentifier)
		{
			PhantomRect relativeRect = pCoordLoader.GetNewRect(33);
			AnimatingAEComposition returnMap= GetAeComposition(uniqueIdentifier);
			returnMap.CreateRelativeClipRect(relativeRect);
			return returnMap;
		}

		/// <summary>
		/// Loads the sample through GetPhantomSample with the same flag, then turns on looping
		/// before returning it.
		/// </summary>
		private PhantomSample GetPhantomSampleLoop(string string_SoundName, bool bUseNewSoundFunctionality = true)
		{
			PhantomSample returnMap= new PhantomSample();
			returnMap = GetPhantomSample(string_SoundName, bUseNewSoundFunctionality);
			returnMap.SetLoops(true);
			return returnMap;
		}
	}
}

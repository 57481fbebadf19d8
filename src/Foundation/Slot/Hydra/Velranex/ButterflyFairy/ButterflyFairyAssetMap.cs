/*
 * Loads and holds the assets for the Butterfly Fairy slot game: symbol tile maps, AE compositions,
 * fonts, sound samples, particle systems, one texture, payline configuration and math data.
 * InitializeAssets overrides the base hook and runs the inherited setup first. It then sets the
 * coordinate loader, payline config and math loader, and calls the private setup methods in a
 * fixed sequence. Each setup method fills one group of public fields by asset name through the
 * inherited Get* helpers. Most per-symbol arrays have two entries, index 0 built from base-game
 * names and index 1 from FG names, and the symbol tile maps form a 2 by 13 grid built the same
 * way. The fields stay null until InitializeAssets has run, so callers should read them only after
 * that.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflyFairy
{
	/// <summary>
	/// Derives from AssetMap and fills both inherited loaders and its own fields through the base
	/// class's Get* helpers, keyed by asset names in the bundle.
	/// </summary>
	public class ButterflyFairyAssetMap : AssetMap
	{
		
		/// <summary>
		/// Math data read from the bundle by GetMathLoader in InitializeAssets; the property below
		/// exposes it read-only, so callers cannot replace it.
		/// </summary>
		private MathLoader _mathLoader_ButterflyFairy;
		
		public MathLoader MathLoader_ButterflyFairy { get { return _mathLoader_ButterflyFairy; } }
		
		/// <summary>
		/// Jagged grid built by SymbolSetup. The first index picks the symbol set, where row 0 uses
		/// BG_ names and row 1 uses FG_ names where a prefix applies. The second index is the
		/// symbol id from 0 to 12, matching _strings_Symbols cell for cell.
		/// </summary>
		private AnimatingTileMap[][] _animTileMaps_Symbols;
		
		public AnimatingTileMap[][] AnimTileMaps_Symbols { get { return _animTileMaps_Symbols; } }
		
		public AnimatingAEComposition aeComp_BaseGameReelFrame;
		public AnimatingAEComposition aeComp_FreeGameReelFrame;
		
		public AnimatingAEComposition aeComp_FreeGameIntroAnimation;
		public AnimatingAEComposition aeComp_FreeGameIntroPressToStartAnimation;
		public AnimatingAEComposition aeComp_FreeGameOutroAnimation;
		public AnimatingAEComposition aeComp_FreeGameRetriggerBanner;
		public AnimatingAEComposition aeComp_FreeGameRemaining;
		public AnimatingAEComposition aeComp_FreeGameGoodLuck;
		public AnimatingAEComposition aeComp_FreeGameFallingWild;
		public AnimatingAEComposition aeComp_FreeGameWildAdded;
		public AnimatingAEComposition aeComp_FreeGameFallingWildButterfly;
		
		
		public AnimatingAEComposition aeComp_TopScreenFrame;
		public AnimatingAEComposition aeComp_FreeGameTopBannerIntro;
		public AnimatingAEComposition aeComp_FreeGameTopBannerLoop;
		public AnimatingAEComposition aeComp_FreeGameTopBannerOutro;
		public AnimatingAEComposition aeComp_BaseGameTopBannerLoop;

		public AnimatingAEComposition aeComp_BigWinAnimation;

		/// <summary>
		/// Eleven compositions in the order of the names array in AeCompSetup: entries 0 to 5 are
		/// PicturePay_ assets and 6 to 10 are Lowpaying_ butterfly assets, all set to loop.
		/// </summary>
		public AnimatingAEComposition[] aeComps_PicturePayAnims;

		/// <summary>
		/// Each of these symbol arrays has two entries: index 0 loaded from the base-game asset
		/// name, index 1 from the FG variant.
		/// </summary>
		public AnimatingAEComposition[]  aeComps_OrangeFairySymbolAnimation;
		public AnimatingAEComposition[]  aeComps_YellowFairySymbolAnimation;
		public AnimatingAEComposition[]  aeComps_GreenFairySymbolAnimation;
		public AnimatingAEComposition[]  aeComps_BlueFairySymbolAnimation;
		public AnimatingAEComposition[]  aeComps_PurpleFairySymbolAnimation;
		public AnimatingAEComposition[]  aeComps_BonusSymbolAnimation;
		public AnimatingAEComposition[]  aeComps_WildSymbolAnimation;
		
		public PhantomFont font_FreeGameTallyFont;
		public PhantomFont font_FreeGameRemainingFont;
		public PhantomFont font_FreeGameBonusWinFont;
		public PhantomFont font_FreeGamePlayedCountFont;
		
		
		public PhantomSample sample_GameIntro;
		public PhantomSample sample_BangUp;
		public PhantomSample sample_BangUpStinger;
		public PhantomSample sample_FreeGameBackgroundMusic;
		public PhantomSample sample_FreeGameBangup;
		public PhantomSample sample_FreeGameStinger;
		
		
		/// <summary>
		/// If AssetMap declares members with these names, the new modifier hides them, so code
		/// reading through an AssetMap reference reaches the inherited ones, not the arrays this
		/// class fills.
		/// </summary>
		public new PhantomSample[] samples_ReelSpinMusic;
		public new PhantomSample[] samples_ReelStops;
		public PhantomSample[] samples_BonusSymbolLandingSound;
		
		
		public PhantomSample sample_PaylineCountUp;
		public PhantomSample sample_PicturePay_LowPaySym;
		public PhantomSample sample_PicturePay_LadySym;
		public PhantomSample sample_PicturePay_WildSym;
		
		
		public PhantomSample sample_FreeGameOutroBanner;
		public PhantomSample sample_FreeGame_IntroBell;
		public PhantomSample sample_FreeGame_PressToStartClick;
		public PhantomSample sample_FreeGame_FallingWild;

		public PhantomSample sample_BigWinBangUp;
		
		public PhantomParticleSystem particle_FreeGamePressToStart;
		public PhantomParticleSystem particle_FreeGameFallingWildAdded;
		public PhantomParticleSystem particle_FreeGameFallingWildBlueButterfly_L;
		public PhantomParticleSystem particle_FreeGameFallingWildBlueButterfly_R;
		public PhantomParticleSystem particle_FreeGameFallingWildPurpleButterfly_L;
		public PhantomParticleSystem particle_FreeGameFallingWildPurpleButterfly_R;
		public PhantomParticleSystem particle_FreeGameFallingWildYellowButterfly_L;
		public PhantomParticleSystem particle_FreeGameFallingWildYellowButterfly_R;
		public PhantomParticleSystem paticle_FreeGameFallingWildReelParticle;
		public PhantomParticleSystem particle_FreeGameFallingWildLandedParticle;
		
		
		public PhantomParticleSystem particle_PicturePayOrangeFairyParticle;
		public PhantomParticleSystem particle_PicturePayYellowFairyParticle;
		public PhantomParticleSystem particle_PicturePayGreenFairyParticle;
		public PhantomParticleSystem particle_PicturePayBlueFairyBackgroundParticle;
		public PhantomParticleSystem particle_PicturePayBlueFairyButterflyParticle;
		public PhantomParticleSystem particle_PicturePayPurpleFairyParticle;
		public PhantomParticleSystem particle_PicturePayWildLogoParticle;
		public PhantomParticleSystem particle_PicturePayWildLogoButterflyParticle;
		public PhantomParticleSystem particle_PicturePayLowPayingSymbolParticle;
		public PhantomParticleSystem particle_FreeGameTopBannerBonusWinParticle;

		public PhantomParticleSystem particle_BigWinButterflies;
		
		/// <summary>
		/// Per-symbol particle pairs filled in ParticleSetup: index 0 from the Sym_ name, index 1
		/// from the Sym_FG or FG variant.
		/// </summary>
		public PhantomParticleSystem[] particles_OrangeFairySymbolParticle;
		public PhantomParticleSystem[] particles_YellowFairySymbolParticle;
		public PhantomParticleSystem[] particles_GreenFairySymbolParticle;
		public PhantomParticleSystem[] particles_GreenFairySymbolBackgroundParticle;
		public PhantomParticleSystem[] particles_BlueFairySymbolParticle;
		public PhantomParticleSystem[] particles_PurpleFairySymbolParticle;
		public PhantomParticleSystem[] particles_BaseGameBonusSymbolFlowerParticle;
		public PhantomParticleSystem[] particles_BaseGameBonusSymbolButterflyParticle;
		
		public PhantomTexture texture_FreeGameIntroRewardedCount;
		
		/// <summary>
		/// Parsed in InitializeAssets from the text asset named ButterflyFairyPaylineConfig.
		/// </summary>
		public PaylineConfigData pcd_ButterflyFairyPaylineConfigData;

		/// <summary>
		/// Asset ids for the symbol tile maps, kept after SymbolSetup; same 2 by 13 shape as
		/// _animTileMaps_Symbols, so [i][j] here names the map at [i][j] there.
		/// </summary>
		private string[][] _strings_Symbols;
		
		/// <summary>
		/// Forwards the bundle and stage size to AssetMap together with a fixed true flag; all
		/// loading happens in InitializeAssets, not here.
		/// </summary>
		public ButterflyFairyAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		protected override void InitializeAssets()
		{
			// Runs the inherited setup before any of this map's own loads, so anything the base
			// prepares is ready for the Get* calls below.
			base.InitializeAssets();
			
			// Replaces the inherited coordinate loader with this game's coordinate data.
			assetMapCoordLoader = GetCoordLoader("ButterflyFairy_Coords");
			
			pcd_ButterflyFairyPaylineConfigData = new PaylineConfigData (GetTextAssetData("ButterflyFairyPaylineConfig"));
			
			_mathLoader_ButterflyFairy = GetMathLoader ();
			
			// Each of the following private methods is called only from here and fills its own
			// group of fields; none of them reads fields that another one fills.
			SymbolSetup ();
			
			AeCompSetup ();
			
			PhantomTextureSetup ();
			
			SoundAssetsSetup ();
			
			FontSetup ();
			
			ParticleSetup ();
		}
		
		private void SymbolSetup() {
			// Builds the ids row by row. Columns 0 and 12 and columns 1 to 5 hold the same names
			// in both rows, while columns 6 to 11 take the row's prefix. For example, row 1,
			// column 7 gives "FG_Sym_K" and row 0, column 10 gives "BG_Sym_10".
			_strings_Symbols = new string[2][];
			
			for (int i = 0; i < 2; i++) {
				
				_strings_Symbols [i] = new string[13];
				_strings_Symbols [i] [0] = "BG_Sym_Wild";
				_strings_Symbols [i] [12] = "FG_Sym_Wild";
				
				string pfix;
				
				if (i == 0) {
					pfix = "BG_Sym_";
				} else {
					pfix = "FG_Sym_";
				}
				
				_strings_Symbols [i] [1] = "BG_Sym_OrangeFairy";
				_strings_Symbols [i] [2] = "BG_Sym_YellowFairy";
				_strings_Symbols [i] [3] = "BG_Sym_GreenFairy";
				_strings_Symbols [i] [4] = "BG_Sym_BlueFairy";
				_strings_Symbols [i] [5] = "BG_Sym_PurpleFairy";
				_strings_Symbols [i] [6] = pfix + "A";
				_strings_Symbols [i] [7] = pfix + "K";
				_strings_Symbols [i] [8] = pfix + "Q";
				_strings_Symbols [i] [9] = pfix + "J";
				_strings_Symbols [i] [10] = pfix + "10";
				_strings_Symbols [i] [11] = pfix + "Bonus";
			}

			_animTileMaps_Symbols = new AnimatingTileMap[2][];
			
			for (int i = 0; i < 2; i++) {
				_animTileMaps_Symbols[i] = new AnimatingTileMap[13];
				
				for( int j = 0; j < 13; j++){
					
					// Each tile map receives a one-element id list taken from the matching
					// _strings_Symbols cell.
					string[] ids = new string[1] { _strings_Symbols [i][j] };
					
					PhantomTileMap tm;

					// Only row 1, columns 1 to 5, pass -1 as the fifth argument; every other cell
					// passes 1. For example, i=1, j=3 takes the first branch, while i=0, j=3 and
					// i=1, j=6 take the second.
					if (i == 1 && 1 <= j && j <= 5){
						tm = new PhantomTileMap (bundle.GetJsonData (), ids, viewWidth, viewHeight, -1, 1);
					}  else {
						tm = new PhantomTileMap (bundle.GetJsonData (), ids, viewWidth, viewHeight, 1, 1);
					}
					
					AnimatingTileMap atm = new AnimatingTileMap(tm, null, 0, 0, 0, 16f);
					
					_animTileMaps_Symbols[i][j] = atm;
				}
			}
		}
		
		private void AeCompSetup() {
			
			aeComp_BaseGameReelFrame = GetAeComposition ("ButterflyFairy_Basegame_ReelFrame_AECompData");
			aeComp_FreeGameReelFrame = GetAeComposition ("ButterflyFairy_Freegame_ReelFrame_AECompData");
			
			// Position matters: names[i] becomes the asset for aeComps_PicturePayAnims[i], and the
			// array length 11 matches the loop bound below.
			string[] names = new string[] { "Logoanimation", "OrangeFairy", "YellowFairy", "GreenFairy", "BlueFairy", "PurpleFairy", "ButterflyGreen", "ButterflyBlue", "ButterflyRed", "ButterflyGold", "ButterflyPurple" };

			aeComps_PicturePayAnims = new AnimatingAEComposition[11];
			
			for( int i = 0; i < 11; i++){
				// Indices 0 to 5 load PicturePay_ assets and 6 to 10 load Lowpaying_ ones. For
				// example, i=3 gives "PicturePay_GreenFairy_AECompData" and i=7 gives
				// "Lowpaying_ButterflyBlue_AECompData".
				if (i <= 5){
					aeComps_PicturePayAnims[i] = GetAeComposition( "PicturePay_" + names[i] + "_AECompData" );
				} else {
					aeComps_PicturePayAnims[i] = GetAeComposition( "Lowpaying_" + names[i] + "_AECompData" );
				}
				aeComps_PicturePayAnims[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_PicturePayAnims[i].SetLoopFlag(true);
			}			
			
			// Of the single compositions below, only press-to-start, the free-game top banner
			// loop, the base-game top banner and big win are set to loop; the rest keep whatever
			// loop flag GetAeComposition gives them.
			aeComp_FreeGameIntroAnimation = GetAeComposition ("FG_Introcongratsbanner_AECompData");
			aeComp_FreeGameIntroPressToStartAnimation = GetAeComposition ("FG_Presstostart_AECompData");
			aeComp_FreeGameIntroPressToStartAnimation.SetLoopFlag(true);
			
			aeComp_FreeGameIntroPressToStartAnimation.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_FreeGameOutroAnimation = GetAeComposition ("FG_Outrocongratsbanner_AECompData");
			
			aeComp_FreeGameRetriggerBanner = GetAeComposition ("FG_Retrrigerbanner_AECompData");	
			aeComp_FreeGameRemaining = GetAeComposition ("FG_Gameremaining_AECompData");
			
			aeComp_FreeGameGoodLuck = GetAeComposition ("FG_Goodluckbanner_AECompData");
			
			aeComp_FreeGameFallingWild = GetAeComposition ("FG_Fallingwild_AECompData");
			
			aeComp_FreeGameWildAdded = GetAeComposition ("FG_30wildbanner_AECompData");
			aeComp_FreeGameWildAdded.SetAttachedLayersToAnimateSimultaneously(true);
			
			aeComp_FreeGameFallingWildButterfly = GetAeComposition ("FG_Butterflywithfog_AECompData");
			aeComp_FreeGameFallingWildButterfly.SetAttachedLayersToAnimateSimultaneously(true);
			
			aeComp_TopScreenFrame = GetAeComposition ("Butterfly_Topscreenframe_AECompData");
			aeComp_FreeGameTopBannerIntro = GetAeComposition ("FG_TopBannerintro_AECompData");
			aeComp_FreeGameTopBannerIntro.SetAttachedLayersToAnimateSimultaneously(true);
			
			aeComp_FreeGameTopBannerLoop = GetAeComposition ("FG_TopBannerintroloop_AECompData");
			aeComp_FreeGameTopBannerLoop.SetLoopFlag(true);
			
			aeComp_FreeGameTopBannerOutro = GetAeComposition ("FG_TopBanneroutro_AECompData");
			
			aeComp_BaseGameTopBannerLoop = GetAeComposition ("BG_Topbanner_AECompData");
			aeComp_BaseGameTopBannerLoop.SetLoopFlag(true);
			aeComp_BaseGameTopBannerLoop.SetAttachedLayersToAnimateSimultaneously(true);

			aeComp_BigWinAnimation = GetAeComposition ("Feature_BigWin_AECompData");
			aeComp_BigWinAnimation.SetLoopFlag (true);
			aeComp_BigWinAnimation.SetAttachedLayersToAnimateSimultaneously (true);
			
			aeComps_OrangeFairySymbolAnimation = new AnimatingAEComposition[2];
			aeComps_YellowFairySymbolAnimation = new AnimatingAEComposition[2];
			aeComps_GreenFairySymbolAnimation = new AnimatingAEComposition[2];
			aeComps_BlueFairySymbolAnimation = new AnimatingAEComposition[2];
			aeComps_PurpleFairySymbolAnimation = new AnimatingAEComposition[2];
			aeComps_BonusSymbolAnimation = new AnimatingAEComposition[2];
			aeComps_WildSymbolAnimation = new AnimatingAEComposition[2];
			
			// Index 0 loads the plain or BG_ name and index 1 the FG variant. For example, i=1
			// loads "Sym_FGBlue_AECompData" into the blue slot.
			for( int i = 0; i < 2; i++){
				aeComps_OrangeFairySymbolAnimation[i] = i == 0 ? GetAeComposition ("Sym_Orange_AECompData") : GetAeComposition ("Sym_FGOrange_AECompData");
				aeComps_OrangeFairySymbolAnimation[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_YellowFairySymbolAnimation[i] = i == 0 ? GetAeComposition ("Sym_Yellow_AECompData") : GetAeComposition ("Sym_FGYellow_AECompData");
				aeComps_YellowFairySymbolAnimation[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_GreenFairySymbolAnimation[i] = i == 0 ? GetAeComposition ("Sym_Green_AECompData") : GetAeComposition ("Sym_FGGreen_AECompData");
				aeComps_GreenFairySymbolAnimation[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_BlueFairySymbolAnimation[i] = i == 0 ? GetAeComposition ("Sym_Blue_AECompData") : GetAeComposition ("Sym_FGBlue_AECompData");
				aeComps_BlueFairySymbolAnimation[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_PurpleFairySymbolAnimation[i] = i == 0 ? GetAeComposition ("Sym_Purple_AECompData") : GetAeComposition ("Sym_FGPurple_AECompData");
				aeComps_PurpleFairySymbolAnimation[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_BonusSymbolAnimation[i] = i == 0 ? GetAeComposition ("BG_Bonussym_AECompData") : GetAeComposition ("FG_Bonussym_AECompData");
				aeComps_BonusSymbolAnimation[i].SetAttachedLayersToAnimateSimultaneously(true);
				aeComps_WildSymbolAnimation[i] = i == 0 ? GetAeComposition ("BG_Symwild_AECompData") : GetAeComposition ("FG_Symwild_AECompData");
			}	
		}
		
		private void PhantomTextureSetup() {
			
			// The one texture this map loads, fetched by its JSON entry name.
			texture_FreeGameIntroRewardedCount = GetPhantomTextureFromJSON ("FG_IntroCongrats08");
			
		}
		
		private void SoundAssetsSetup() {
			
			// Every sample here is requested with true as the second argument. sample_GameIntro
			// and sample_FreeGameOutroBanner both request "bf_transition_out2"; whether they share
			// one object depends on GetPhantomSample.
			sample_GameIntro = GetPhantomSample ("bf_transition_out2", true);
			
			samples_ReelSpinMusic = new PhantomSample[3];
			for (int i = 0; i < 3; i++) {
				// Names are built from i+1, giving Set4_BG_ReelSpin1 to Set4_BG_ReelSpin3 for
				// indices 0 to 2.
				samples_ReelSpinMusic [i] = GetPhantomSample ("Set4_BG_ReelSpin" + (i + 1), true);
			}
			
			samples_ReelStops = new PhantomSample[5];
			for (int i = 0; i < 5; i++) {
				// Reel index 4 gets its own stop sound, "Set4_BG_ReelStop5"; indices 0 to 3 all
				// request "Set4_BG_ReelStop1_4".
				if (i == 4) {
					samples_ReelStops [i] = GetPhantomSample ("Set4_BG_ReelStop5", true);
				} else {
					samples_ReelStops [i] = GetPhantomSample ("Set4_BG_ReelStop1_4", true);
				}
			}
			
			sample_BangUp = GetPhantomSample ("bf_rack1", true);
			sample_BangUpStinger = GetPhantomSample ("bf_rack1_end", true);
			
			sample_FreeGameBackgroundMusic = GetPhantomSample ("bf_bonus_tune", true);
			// Requests the same names as sample_BangUp and sample_BangUpStinger, so the free-game
			// bang-up and stinger sound like their base-game counterparts.
			sample_FreeGameBangup = GetPhantomSample ("bf_rack1", true);
			sample_FreeGameStinger = GetPhantomSample ("bf_rack1_end", true);
			
			samples_BonusSymbolLandingSound = new PhantomSample[5];
			for (int i = 1; i < 4; i++) {
				samples_BonusSymbolLandingSound [i] = GetPhantomSample ("Set4_Ant" + i, true);
			}
			
			sample_PaylineCountUp = GetPhantomSample ("line5", true);
			sample_PicturePay_LowPaySym = GetPhantomSample ("bf_butterfly_sym", true);
			sample_PicturePay_LadySym = GetPhantomSample ("bf_girlsymbol_fx", true);
			sample_PicturePay_WildSym = GetPhantomSample ("bf_wild_sfx_1", true);
			
			sample_FreeGameOutroBanner = GetPhantomSample ("bf_transition_out2", true);
			sample_FreeGame_IntroBell = GetPhantomSample ("FGAwardedBell", true);
			sample_FreeGame_PressToStartClick = GetPhantomSample ("button_select", true);
			sample_FreeGame_FallingWild = GetPhantomSample ("bf_addawild", true);

			sample_BigWinBangUp = GetPhantomSample ("bf_rack2", true);
		}
		
		private void FontSetup() {
			
			// All four free-game tally fonts come from the same "Font1" source and differ only in
			// the glyph name prefix passed as the second argument.
			font_FreeGameTallyFont = GetPhantomFont ("Font1", "FG_CongratsoutroTally_");
			font_FreeGameRemainingFont = GetPhantomFont ("Font1", "FG_GameremainingTally_");
			font_FreeGameBonusWinFont = GetPhantomFont ("Font1", "FG_TopbannerbonuswinTally_");
			font_FreeGamePlayedCountFont = GetPhantomFont ("Font1", "FG_TopbannergameplayedTally_");
			
		}
		
		private void ParticleSetup() {
			
			particle_FreeGamePressToStart = GetParticleSystem ("PressToStart");
			
			particle_FreeGameFallingWildAdded = GetParticleSystem ("30Wilds");
			
			particle_FreeGameFallingWildBlueButterfly_L = GetParticleSystem ("BlueButterfly_L");
			particle_FreeGameFallingWildBlueButterfly_R = GetParticleSystem ("BlueButterfly_R");
			
			
			particle_FreeGameFallingWildPurpleButterfly_L = GetParticleSystem ("PurpleButterfly_L");
			particle_FreeGameFallingWildPurpleButterfly_R = GetParticleSystem ("PurpleButterfly_R");
			
			particle_FreeGameFallingWildYellowButterfly_L = GetParticleSystem ("YellowButterfly_L");
			particle_FreeGameFallingWildYellowButterfly_R = GetParticleSystem ("YellowButterfly_R");
			
			paticle_FreeGameFallingWildReelParticle = GetParticleSystem ("Reel1");
			
			particle_FreeGameFallingWildLandedParticle = GetParticleSystem ("FW_Transout");
			
			particle_PicturePayOrangeFairyParticle = GetParticleSystem ("OrangeFairy");
			particle_PicturePayYellowFairyParticle = GetParticleSystem ("YellowFairy");
			
			particle_PicturePayGreenFairyParticle = GetParticleSystem ("GreenFairy");
			particle_PicturePayBlueFairyBackgroundParticle = GetParticleSystem ("BlueFairy");
			particle_PicturePayBlueFairyButterflyParticle = GetParticleSystem ("BlueFairy_ButterflySparkles");
			
			particle_PicturePayPurpleFairyParticle = GetParticleSystem ("PurpleFairy");
			
			// Only the two wild-logo particle systems are set to loop in this method.
			particle_PicturePayWildLogoParticle = GetParticleSystem ("PP_WildLogo");
			particle_PicturePayWildLogoParticle.SetLoopFlag(true);
			
			particle_PicturePayWildLogoButterflyParticle = GetParticleSystem ("PP_WildLogoBKG");
			particle_PicturePayWildLogoButterflyParticle.SetLoopFlag(true);
			
			particle_PicturePayLowPayingSymbolParticle = GetParticleSystem ("LowPay");

			particle_FreeGameTopBannerBonusWinParticle = GetParticleSystem("FG_Topbannerbonuswin");

			particle_BigWinButterflies = GetParticleSystem ("BigWin");
			
			particles_OrangeFairySymbolParticle = new PhantomParticleSystem[2];
			particles_YellowFairySymbolParticle = new PhantomParticleSystem[2];
			particles_GreenFairySymbolParticle = new PhantomParticleSystem[2];
			particles_GreenFairySymbolBackgroundParticle = new PhantomParticleSystem[2];
			particles_BlueFairySymbolParticle = new PhantomParticleSystem[2];
			particles_PurpleFairySymbolParticle = new PhantomParticleSystem[2];
			particles_BaseGameBonusSymbolFlowerParticle = new PhantomParticleSystem[2];
			particles_BaseGameBonusSymbolButterflyParticle = new PhantomParticleSystem[2];
			
			// Index 0 takes the Sym_ name and index 1 the FG variant. For example, i=1 loads
			// "Sym_FGGreenFairyBkg" into the green background pair, and the bonus pairs use
			// Sym_BGBonus and Sym_FGBonus.
			for (int i = 0; i < 2; i++) {
				particles_OrangeFairySymbolParticle[i] = i == 0 ? GetParticleSystem ("Sym_OrangeFairy") : GetParticleSystem ("Sym_FGOrangeFairy");
				particles_YellowFairySymbolParticle[i] = i == 0 ? GetParticleSystem ("Sym_YellowFairy") : GetParticleSystem ("Sym_FGYellowFairy");
				particles_GreenFairySymbolParticle[i] = i == 0 ? GetParticleSystem ("Sym_GreenFairy") : GetParticleSystem ("Sym_FGGreenFairy");
				particles_GreenFairySymbolBackgroundParticle[i] = i == 0 ? GetParticleSystem ("Sym_GreenFairyBkg") : GetParticleSystem ("Sym_FGGreenFairyBkg");
				particles_BlueFairySymbolParticle[i] = i == 0 ? GetParticleSystem ("Sym_BlueFairy") : GetParticleSystem ("Sym_FGBlueFairy");
				particles_PurpleFairySymbolParticle[i] = i == 0 ? GetParticleSystem ("Sym_PurpleFairy") : GetParticleSystem ("Sym_FGPurpleFairy");
				particles_BaseGameBonusSymbolFlowerParticle[i] = i == 0 ? GetParticleSystem ("Sym_BGBonus") : GetParticleSystem ("Sym_FGBonus");
				particles_BaseGameBonusSymbolButterflyParticle[i] = i == 0 ? GetParticleSystem ("Sym_BGBonusfly") : GetParticleSystem ("Sym_FGBonusfly");
			}
		}
	}
}

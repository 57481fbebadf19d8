/*
 * Loads one game's assets out of a PhantomAssetBundle and keeps them in public fields for the rest
 * of the game code to read. These are symbol tile maps, After Effects compositions, textures,
 * fonts, sounds and particle systems, plus a coordinate loader and a math loader. InitializeAssets
 * runs the base setup first, then fetches the two loaders, then calls one private loader per asset
 * kind, and loads the fonts last. Some assets get playback settings such as looping or
 * simultaneous layer animation as they load, so code that uses them receives them already
 * configured. The asset fields stay null until InitializeAssets has run.
 */
using UnityEngine;
using Phantoms;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BeyondOlympusFireSurge
{
//////////////////////////////////////////////////////////////////////////////////////////////////
// BeyondOlympusFireSurgeAssetMap
/////////////////////////////////////////////////////////////////////////////////////////////////
	public class BeyondOlympusFireSurgeAssetMap : AssetMap
	{
		/// <summary>
		/// Set in InitializeAssets from the inherited GetMathLoader and exposed read-only through
		/// MathLoader_BOFS.
		/// </summary>
		private MathLoader _mathLoader_BOFS;

		/// <summary>
		/// LoadSounds reads these names by index 0 up to CELEBRATION_LEVEL.NUM_LEVELS - 1, and
		/// entry i becomes samples_BangupSounds[i], so "wina" is index 0 and "win16" is index 17.
		/// With 18 names, a NUM_LEVELS above 18 would throw IndexOutOfRangeException there.
		/// </summary>
		private string[] _strings_BangupSampleNames = {
			"wina", "winb", "win1", "win2", "win3", "win4", "win5", "win6", "win7", "win8", "win9", 
			"win10", "win11", "win12", "win13", "win14", "win15", "win16"
		};

		/// <summary>
		/// Jagged array indexed [row][symbol] with two rows of 11 entries each, built in
		/// LoadSymbols.
		/// </summary>
		AnimatingTileMap[][] _animTileMaps_Symbols;

		public AnimatingAEComposition aeComp_BGReelPlate;
		public AnimatingAEComposition aeComp_FGReelPlate;

		public AnimatingAEComposition aeComp_BGReelFrame;
		public AnimatingAEComposition aeComp_FGReelFrame;

		public AnimatingAEComposition aeComp_BGReelFrameBkg;
		public AnimatingAEComposition aeComp_FGReelFrameBkg;

		public AnimatingAEComposition aeComp_FreeSpinIntroAnim;
		public AnimatingAEComposition aeComp_FreeSpinIntroLoopAnim;

		public AnimatingAEComposition aeComp_PickemJackpotRevealAnim;
		public AnimatingAEComposition aeComp_PickemChainReactionAnim;
		public AnimatingAEComposition aeComp_PickemJackpotBannerAnim;

		public AnimatingAEComposition aeComp_PickemBG;

		public AnimatingAEComposition aeComp_ZeusSymAnim;
		public AnimatingAEComposition aeComp_ShieldSymAnim;
		public AnimatingAEComposition aeComp_HarpSymAnim;
		public AnimatingAEComposition aeComp_HeraSymAnim;
		public AnimatingAEComposition aeComp_PegasusSymAnim;
		public AnimatingAEComposition aeComp_ScatterSymAnim;

		public AnimatingAEComposition aeComp_FireballSymAnim;

		public PhantomTexture texture_JackpotMeterBKG;
		public PhantomTexture texture_JackpotMeterGrand;
		public PhantomTexture texture_JackpotMeterMajor;
		public PhantomTexture texture_JackpotMeterMini;
		public PhantomTexture texture_JackpotMeterMinor;
		public PhantomTexture texture_PressToStart;

		public PhantomTexture texture_PickemSelectImg;
		public PhantomTexture texture_PickemBallImg;
		public PhantomTexture texture_PickemSImg;

		public PhantomTexture texture_GrandRevealImg;
		public PhantomTexture texture_MajorRevealImg;
		public PhantomTexture texture_MinorRevealImg;
		public PhantomTexture texture_MiniRevealImg;
		public PhantomTexture texture_JackpotGreyRevealImg;
		public PhantomTexture texture_PrizeGreyRevealImg;
		public PhantomTexture texture_ChainReactionGreyRevealImg;
		public PhantomTexture texture_JP_Grand_Banner;
		public PhantomTexture texture_JP_Grand_Banner_White;
		public PhantomTexture texture_JP_Major_Banner;
		public PhantomTexture texture_JP_Major_Banner_White;
		public PhantomTexture texture_JP_Minor_Banner;
		public PhantomTexture texture_JP_Minor_Banner_White;
		public PhantomTexture texture_JP_Mini_Banner;
		public PhantomTexture texture_JP_Mini_Banner_White;
		/// <summary>
		/// Three digit images filled in LoadTexture; index 0 holds "PickmDigit1".
		/// </summary>
		public PhantomTexture[] textures_PickemCountImg;

		public PhantomTexture texture_FireSurgeLogo;
		public PhantomFont font_JackpotMeterFont;
		public PhantomFont font_PickemRevealFont;
		public PhantomFont font_PickemJackpotBannerFont;

		public PhantomSample sample_GameIntroSound;
		public PhantomSample sample_ReelStopSound;
		public PhantomSample sample_FreeGameLoopingSound;
		/// <summary>
		/// Sized to CELEBRATION_LEVEL.NUM_LEVELS in LoadSounds, with one sample per name in
		/// _strings_BangupSampleNames.
		/// </summary>
		public PhantomSample[] samples_BangupSounds;
		public PhantomSample sample_BigWinCoinLoopSound;

		/// <summary>
		/// Five samples, with index i loaded from the scatter name numbered i + 1.
		/// </summary>
		public PhantomSample[] samples_ScatterSymbolLandingSound;

		/// <summary>
		/// Five entries, each fetched by its own call under the same sample name.
		/// </summary>
		public PhantomSample[] samples_FireBallLandingSound;
		public PhantomSample sample_FreeSpinFeatureTriggerSound;
		public PhantomSample sample_FreeSpinBannerSound;
		public PhantomSample sample_FireBallMoveSound;
		public PhantomSample sample_FireSurgeTransitionSound;
		public PhantomSample sample_FireSurgeFeatureLoopingSound;
		public PhantomSample sample_FireSurgeFeatureTriggerSound;

		public PhantomSample sample_FireballSelectSound;
		public PhantomSample sample_FireSurgeRevealCreditSound;
		public PhantomSample sample_FireSurgeRevealJackpotSound;
		public PhantomSample sample_FireSurgeRevealChainReactionSound;
		public PhantomSample sample_FireSurgeJackpotTransformSound;
		public PhantomSample sample_FireSurgeJackpotGrandBannerSound;
		public PhantomSample sample_FireSurgeJackpotMajorBannerSound;
		public PhantomSample sample_FireSurgeJackpotMinorBannerSound;
		public PhantomSample sample_FireSurgeJackpotMiniBannerSound;

		public PhantomParticleSystem particle_BigWinCelebration;
		public PhantomParticleSystem particle_HarpSymParticle;
		public PhantomParticleSystem particle_FireballLanding;

		public PhantomParticleSystem particle_NormalTopParticle;
		public PhantomParticleSystem particle_PickemTriggerTopParticle;
		public PhantomParticleSystem particle_PickemIntroFireParticle;
		public PhantomParticleSystem particle_PickemPickRevealParticle;
		public PhantomParticleSystem particle_PickemPickGrandRevealParticle;
		public PhantomParticleSystem particle_PickemPickMajorRevealParticle;
		public PhantomParticleSystem particle_PickemPickMinorRevealParticle;
		public PhantomParticleSystem particle_PickemPickMiniRevealParticle;
		public PhantomParticleSystem particle_PickemPickFireSurgeRevealParticle;
		public PhantomParticleSystem particle_PickemPickJackpotRevealParticle;
		public PhantomParticleSystem particle_PickemPickJackpotBannerTransinParticle;
		public PhantomParticleSystem particle_PickemPickJackpotBannerLoopParticle;

		/////////////////////////////////////////////////////////////////////////////////////////////
		// Constructor
		/////////////////////////////////////////////////////////////////////////////////////////////
		public BeyondOlympusFireSurgeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/////////////////////////////////////////////////////////////////////////////////////////////
		// Properties
		/////////////////////////////////////////////////////////////////////////////////////////////
		public MathLoader MathLoader_BOFS { get { return _mathLoader_BOFS; } }
		/// <summary>
		/// Returns the array reference itself, so a caller that changes an entry changes what every
		/// other reader of this map sees.
		/// </summary>
		public AnimatingTileMap[][] AnimTileMaps_Symbols { get { return _animTileMaps_Symbols; } }

		/////////////////////////////////////////////////////////////////////////////////////////////
		// Asset loading
		/////////////////////////////////////////////////////////////////////////////////////////////
		protected override void InitializeAssets()
		{
			// Base setup comes first; every lookup below goes through inherited helpers.
			base.InitializeAssets();

			// The coordinate data for this game is looked up by name and stored in the inherited
			// assetMapCoordLoader field.
			assetMapCoordLoader = GetCoordLoader("BeyondOlympusFireSurge_Coords");
			_mathLoader_BOFS = GetMathLoader();

			// None of the five loaders reads a field that another one sets; each fills only its
			// own asset kind.
			LoadSymbols();
			LoadTexture();
			LoadAEComps();
			LoadSounds();
			LoadParticles();

			// All three fonts come from the same "Font1" source and differ only by the
			// prefix-style second argument.
			font_JackpotMeterFont = GetPhantomFont("Font1", "JackpotMeterTally_");
			font_PickemRevealFont = GetPhantomFont("Font1", "PickMRevealTally_");
			font_PickemJackpotBannerFont = GetPhantomFont("Font1", "PickMBannerTally_");
		}

		/// <summary>
		/// Builds a name table of two identical rows, then creates one AnimatingTileMap per name
		/// through CreateAnimatingTileMapFromTextureString.
		/// </summary>
		private void LoadSymbols()
		{
			int i = 0;
			int j = 0;

			// Both rows receive the same 11 names, so each symbol is loaded twice into separate
			// AnimatingTileMap objects, one per row.
			string[][] array = new string[2][];
			for (i = 0; i < array.Length; i++)
			{
				// Column order sets the symbol index: 0 is Sym_Wild, 1 to 9 are Sym_A to Sym_I,
				// and 10 is Sym_Scatter.
				array[i] = new string[11];
				array[i][0] = "Sym_Wild";
				array[i][1] = "Sym_A";
				array[i][2] = "Sym_B";
				array[i][3] = "Sym_C";
				array[i][4] = "Sym_D";
				array[i][5] = "Sym_E";
				array[i][6] = "Sym_F";
				array[i][7] = "Sym_G";
				array[i][8] = "Sym_H";
				array[i][9] = "Sym_I";
				array[i][10] = "Sym_Scatter";
			}

			_animTileMaps_Symbols = new AnimatingTileMap[2][];
			for (i = 0; i < _animTileMaps_Symbols.Length; i++)
			{
				// The inner size of 11 must match the name rows, because the j loop runs to
				// array[i].Length; a longer name row would overrun this array.
				_animTileMaps_Symbols[i] = new AnimatingTileMap[11];
				for (j = 0; j < array[i].Length; j++)
				{
					if (array[i][j] != null)
					{
						_animTileMaps_Symbols[i][j] = CreateAnimatingTileMapFromTextureString(array[i][j]);
					}
					else
					{
						_animTileMaps_Symbols[i][j] = null;
					}
				}
			}
		}

		/// <summary>
		/// The asset name, not the field name, decides the content: Zeus loads Sym_A, Hera Sym_B,
		/// Pegasus Sym_C, Shield Sym_D and Harp Sym_E.
		/// </summary>
		private void LoadAEComps()
		{
			aeComp_BGReelPlate = GetAeComposition("BG_Bkg_AECompData");
			aeComp_FGReelPlate = GetAeComposition("FG_Bkg_AECompData");

			aeComp_BGReelFrame = GetAeComposition("BG_ReelFrame_AECompData");
			aeComp_FGReelFrame = GetAeComposition("FG_ReelFrame_AECompData");

			aeComp_BGReelFrameBkg = GetAeComposition("BG_ReelBkg_AECompData");
			aeComp_FGReelFrameBkg = GetAeComposition("FG_ReelBkg_AECompData");

			aeComp_ZeusSymAnim = GetAeComposition("Sym_A_AECompData");
			aeComp_ShieldSymAnim = GetAeComposition("Sym_D_AECompData");

			aeComp_HarpSymAnim = GetAeComposition("Sym_E_AECompData");
			// This is applied right after the lookup, so every user of the field sees the harp
			// composition with its attached layers animating together.
			aeComp_HarpSymAnim.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_HeraSymAnim = GetAeComposition("Sym_B_AECompData");
			aeComp_PegasusSymAnim = GetAeComposition("Sym_C_AECompData");
			aeComp_ScatterSymAnim = GetAeComposition("Sym_Scatter_AECompData");

			aeComp_FreeSpinIntroAnim = GetAeComposition("FG_IntroBanner_AECompData");
			aeComp_FreeSpinIntroLoopAnim = GetAeComposition("FG_IntroBannerLoop_AECompData");

			// Only the loop version of the intro banner is set to loop; aeComp_FreeSpinIntroAnim
			// keeps its default.
			aeComp_FreeSpinIntroLoopAnim.SetLoopFlag(true, -1.0f);

			aeComp_PickemBG = GetAeComposition("Jackpot_BKG_AECompData");
			aeComp_PickemJackpotRevealAnim = GetAeComposition("PickM_Jackpot_AECompData");
			aeComp_PickemJackpotRevealAnim.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_PickemChainReactionAnim = GetAeComposition("PickM_Firesurge_AECompData");
			// The chain reaction composition both loops and animates its attached layers together,
			// while the jackpot reveal and banner compositions only get the layer setting.
			aeComp_PickemChainReactionAnim.SetLoopFlag(true, -1.0f);
			aeComp_PickemChainReactionAnim.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_PickemJackpotBannerAnim = GetAeComposition("Jackpot_Banner_AECompData");
			aeComp_PickemJackpotBannerAnim.SetAttachedLayersToAnimateSimultaneously(true);

			aeComp_FireballSymAnim = GetAeComposition("FireBall_Loop_AECompData");
			// The fireball composition is set to loop as soon as it is loaded.
			aeComp_FireballSymAnim.SetLoopFlag(true, -1.0f);
		}

		/// <summary>
		/// Every texture is looked up by its JSON entry name, and the field names don't always
		/// match those names.
		/// </summary>
		private void LoadTexture()
		{
			texture_JackpotMeterBKG = GetPhantomTextureFromJSON("JackpotMeterBKG");
			texture_JackpotMeterGrand = GetPhantomTextureFromJSON("Grand");
			texture_JackpotMeterMajor = GetPhantomTextureFromJSON("Major");
			texture_JackpotMeterMini = GetPhantomTextureFromJSON("Mini");
			texture_JackpotMeterMinor = GetPhantomTextureFromJSON("Minor");
			texture_PressToStart = GetPhantomTextureFromJSON("PressToStart");

			texture_PickemSelectImg = GetPhantomTextureFromJSON("PickmSelect");
			texture_PickemBallImg = GetPhantomTextureFromJSON("PickmFireball");
			texture_PickemSImg = GetPhantomTextureFromJSON("PickmS");

			texture_GrandRevealImg = GetPhantomTextureFromJSON("JP_Grand");
			texture_MajorRevealImg = GetPhantomTextureFromJSON("JP_Major");
			texture_MinorRevealImg = GetPhantomTextureFromJSON("JP_Minor");
			texture_MiniRevealImg = GetPhantomTextureFromJSON("JP_Mini");
			texture_JackpotGreyRevealImg = GetPhantomTextureFromJSON("JPReveal_Grey");
			texture_PrizeGreyRevealImg = GetPhantomTextureFromJSON("JP_CreditPrize_Grey");
			texture_ChainReactionGreyRevealImg = GetPhantomTextureFromJSON("JP_FireSurge_Grey");

			texture_JP_Grand_Banner = GetPhantomTextureFromJSON("JP_Grand_Banner");
			texture_JP_Grand_Banner_White = GetPhantomTextureFromJSON("JP_Grand_BannerWhite");
			texture_JP_Major_Banner = GetPhantomTextureFromJSON("JP_Major_Banner");
			texture_JP_Major_Banner_White = GetPhantomTextureFromJSON("JP_Major_BannerWhite");
			texture_JP_Minor_Banner = GetPhantomTextureFromJSON("JP_Minor_Banner");
			texture_JP_Minor_Banner_White = GetPhantomTextureFromJSON("JP_Minor_BannerWhite");
			texture_JP_Mini_Banner = GetPhantomTextureFromJSON("JP_Mini_Banner");
			texture_JP_Mini_Banner_White = GetPhantomTextureFromJSON("JP_Mini_BannerWhite");

			// The loop bound follows the array length, so resizing this array changes how many
			// digit names are requested.
			textures_PickemCountImg = new PhantomTexture[3];
			for (int i = 0; i < textures_PickemCountImg.Length; i++)
			{
				// Adding 1 makes the names one-based: i = 0 gives "PickmDigit1" and i = 2 gives
				// "PickmDigit3".
				string str_img_name = "PickmDigit" + (i + 1);
				textures_PickemCountImg[i] = GetPhantomTextureFromJSON(str_img_name);
			}

			texture_FireSurgeLogo = GetPhantomTextureFromJSON("FireSurgeLogo");
		}

		/// <summary>
		/// Every sample here is fetched with the same true flag passed to GetPhantomSample.
		/// </summary>
		private void LoadSounds()
		{
			// Uses the same sample name as sample_FireSurgeJackpotMinorBannerSound below.
			sample_GameIntroSound = GetPhantomSample("music_jackpot_minor", true);
			sample_ReelStopSound = GetPhantomSample("fx_reel_stop", true);
			sample_FreeGameLoopingSound = GetPhantomSample("beyond_olympus_free_games", true);

			// The array length and the loop bound both come from CELEBRATION_LEVEL.NUM_LEVELS, so
			// they stay in step; the name table limits this to 18.
			samples_BangupSounds = new PhantomSample[(int)BeyondOlympusFireSurgeGame.CELEBRATION_LEVEL.NUM_LEVELS];
			for (int i = 0; i < (int)BeyondOlympusFireSurgeGame.CELEBRATION_LEVEL.NUM_LEVELS; i++)
				samples_BangupSounds[i] = GetPhantomSample(_strings_BangupSampleNames[i], true);

			sample_BigWinCoinLoopSound = GetPhantomSample("Liquid_BigWinCoinsLoop", true);

			samples_ScatterSymbolLandingSound = new PhantomSample[5];
			// i = 0 gives "fx_scatter_1" and i = 4 gives "fx_scatter_5".
			for (int i = 0; i < 5; i++)
				samples_ScatterSymbolLandingSound[i] = GetPhantomSample("fx_scatter_" + (i + 1), true);

			samples_FireBallLandingSound = new PhantomSample[5];
			// All five entries use the one name "fx_fireball_land", each fetched by a separate
			// GetPhantomSample call.
			for (int i = 0; i < 5; i++)
				samples_FireBallLandingSound[i] = GetPhantomSample("fx_fireball_land", true);

			sample_FreeSpinFeatureTriggerSound = GetPhantomSample("fx_feature_trigger", true);
			sample_FreeSpinBannerSound = GetPhantomSample("fx_free_games", true);
			sample_FireBallMoveSound = GetPhantomSample("fx_fireball_move", true);
			sample_FireSurgeTransitionSound = GetPhantomSample("fx_transition", true);
			sample_FireSurgeFeatureLoopingSound = GetPhantomSample("music_fireball_feature_loop", true);
			sample_FireSurgeFeatureTriggerSound = GetPhantomSample("fx_fireball_feature_trigger", true);

			sample_FireballSelectSound = GetPhantomSample("fx_fireball_select",true);
			sample_FireSurgeRevealCreditSound = GetPhantomSample("fx_reveal_credit", true);
			sample_FireSurgeRevealJackpotSound = GetPhantomSample("fx_reveal_jackpot", true);
			sample_FireSurgeRevealChainReactionSound = GetPhantomSample("fx_reveal_chain_reaction", true);
			sample_FireSurgeJackpotTransformSound = GetPhantomSample("fx_jackpot_transform", true);
			sample_FireSurgeJackpotGrandBannerSound = GetPhantomSample("music_jackpot_grand", true);
			sample_FireSurgeJackpotMajorBannerSound = GetPhantomSample("music_jackpot_major", true);
			sample_FireSurgeJackpotMinorBannerSound = GetPhantomSample("music_jackpot_minor", true);
			sample_FireSurgeJackpotMiniBannerSound = GetPhantomSample("music_jackpot_mini", true);
		}

		/// <summary>
		/// Looping is turned on for the harp symbol system and the five reveal sparkle systems, and
		/// the others keep their default.
		/// </summary>
		private void LoadParticles()
		{
			particle_BigWinCelebration = GetParticleSystem("Coins");

			particle_HarpSymParticle = GetParticleSystem("Sym_E");
			particle_HarpSymParticle.SetLoopFlag(true);

			particle_FireballLanding = GetParticleSystem("Fireball_Landing");

			particle_NormalTopParticle = GetParticleSystem("TopBoxFireLoop");
			particle_PickemTriggerTopParticle = GetParticleSystem("TopBoxFirePreCog");
			particle_PickemIntroFireParticle = GetParticleSystem("PickMIntro");

			particle_PickemPickRevealParticle = GetParticleSystem("PickMReveal");

			particle_PickemPickGrandRevealParticle = GetParticleSystem("PickM_JP_Revealgrandsparkle");
			particle_PickemPickGrandRevealParticle.SetLoopFlag(true);

			particle_PickemPickMajorRevealParticle = GetParticleSystem("PickM_JP_Revealmajorsparkle");
			particle_PickemPickMajorRevealParticle.SetLoopFlag(true);

			particle_PickemPickMinorRevealParticle = GetParticleSystem("PickM_JP_Revealminorsparkle");
			particle_PickemPickMinorRevealParticle.SetLoopFlag(true);

			particle_PickemPickMiniRevealParticle = GetParticleSystem("PickM_JP_Revealminisparkle");
			particle_PickemPickMiniRevealParticle.SetLoopFlag(true);

			particle_PickemPickFireSurgeRevealParticle = GetParticleSystem("PickM_JP_Firesurgesparkle");
			particle_PickemPickFireSurgeRevealParticle.SetLoopFlag(true);

			// The jackpot reveal fire system is not set to loop, unlike the sparkle systems above
			// it.
			particle_PickemPickJackpotRevealParticle = GetParticleSystem("PickM_JP_Revealfire");

			particle_PickemPickJackpotBannerTransinParticle = GetParticleSystem("PickMBanner_Transinparticle");
			particle_PickemPickJackpotBannerLoopParticle = GetParticleSystem("PickMBanner_Loopparticle");
		}

		/// <summary>
		/// Wraps a single named tile map in an AnimatingTileMap, passing the name as a one-element
		/// array because GetPhantomTileMap takes a list of names.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMapFromTextureString(string str_Name)
		{
			string[] strings_TileMapNames = { str_Name };
			PhantomTileMap phantomTileMap = GetPhantomTileMap(strings_TileMapNames);
			// The same PhantomTileMap fills both tile map arguments, and GetNumFrames() - 1 is its
			// last frame index, so a 24-frame map passes 23.
			AnimatingTileMap stoppedAnimatingTileMap = new AnimatingTileMap(
				phantomTileMap,
				phantomTileMap,
				0,
				0,
				phantomTileMap.GetNumFrames() - 1,
				16.0f);

			return stoppedAnimatingTileMap;
		}
	}
}

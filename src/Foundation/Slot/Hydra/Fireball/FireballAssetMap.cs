/*
 * Loads and holds every asset for the Fireball game: symbol tile maps, After Effects compositions,
 * textures, particle systems, a font, audio samples, coordinates, math and payline configs.
 * InitializeAssets, which overrides the AssetMap hook, fills the fields, so the Create, Get and
 * GetAEComp methods are only meaningful after it has run. Create methods build a new sprite on
 * each call, mostly from a clone of a stored particle system or from a shared composition or
 * texture. Get methods return the same stored instance every time. Font sprites are tracked in a
 * list that NullFontSprites tears down.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball
{
	using Unity.IL2CPP.CompilerServices;
/// <summary>
/// These three options turn off IL2CPP's runtime divide-by-zero, array-bounds and null checks for
/// this class, so callers must pass valid indices, for example to the 5x5 sprite grid getters.
/// </summary>
[Il2CppSetOption(Option.DivideByZeroChecks , false)]
[Il2CppSetOption(Option.ArrayBoundsChecks , false)]
[Il2CppSetOption(Option.NullChecks , false)]

	public class FireballAssetMap : AssetMap
	{
		/// <summary>
		/// Compositions loaded once by InitializeAssets and shared by every sprite built from them;
		/// changes made through a getter or by CreateSpriteFirePayline affect all later users.
		/// </summary>
		private AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_BF_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_BF_TBF_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_Blaz7s_7XP_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_Blaz7s_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_Blaz7s_DJ_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_Blaz7s_DL_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_Blaz7s_TJ_AECompData;
		private AnimatingAEComposition _aeComp_GigLayout_MiniPays_FBF_AECompData;
		private AnimatingAEComposition _aeComp_ReelFrame_AECompData;
		private AnimatingAEComposition _aeComp_Sym_A_AECompData;
		private AnimatingAEComposition _aeComp_Sym_B_AECompData;
		private AnimatingAEComposition _aeComp_Sym_C_AECompData;
		private AnimatingAEComposition _aeComp_Sym_F_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Wild_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Payline_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_BlazingSevensTimesPay_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_BlazingSevens_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_BonusFrenzy_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_DiamondLine_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_DoubleJackpot_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_FireballFrenzy_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_TripleBonusFrenzy_AECompData;
		private AnimatingAEComposition _aeComp_GigReel_TripleJackpot_AECompData;

		/// <summary>
		/// Textures used by the texture-sprite factories below; each gig logo texture is placed at
		/// the same Coords midpoint index as its animating gig reel composition.
		/// </summary>
		private PhantomTexture _texture_FBF_Logo;
		private PhantomTexture _texture_BF_TBF_Logo;
		private PhantomTexture _texture_B7_DL_Logo;
		private PhantomTexture _texture_B7_Logo;
		private PhantomTexture _texture_B7_7XP_Logo;
		private PhantomTexture _texture_B7_TJP_Logo;
		private PhantomTexture _texture_B7_DJP_Logo;
		private PhantomTexture _texture_BF_Logo;
		private PhantomTexture _texture_BlueGlowMaskRect01;
		private PhantomTexture _texture_ThreeWheel_LBG_MaskRect01;
		private PhantomTexture _texture_FourWheel_PG_MaskRect01;
		private PhantomTexture _texture_FourWheel_LBG_MaskRect01;
		private PhantomTexture _texture_ThreeReelWhiteBkg;
		private PhantomTexture _texture_FourReelWhiteBkg;
		private PhantomTexture _texture_FourWheelUnder_01;
		private PhantomTexture _texture_FourWheelUnder_02;
		private PhantomTexture _texture_FourWheelUnder_03;

		/// <summary>
		/// Template particle systems; most Create methods pass a Clone() of these to the factory
		/// rather than the template itself.
		/// </summary>
		private PhantomParticleSystem _particle_FG_SparklesPayline;
		private PhantomParticleSystem _particle_BG_Sym_F;
		private PhantomParticleSystem _particle_BG_7FireFrontEFX;
		private PhantomParticleSystem _particle_BG_7FireRearEFX;
		private PhantomParticleSystem _particle_BG_FirePayline;
		private PhantomParticleSystem _particle_BG_FirePaylineChaser;
		private PhantomParticleSystem _particle_FG_FeatureTransition;
		private PhantomParticleSystem _particle_Gig_ShootingFireball_Emitter;
		private PhantomParticleSystem _particle_Gig_ShootingFireball_Projectile;
		private PhantomParticleSystem _particle_Gig_FireballExplosion;
		private PhantomParticleSystem _particle_Gig_PayTablesReveal;
		private PhantomParticleSystem _particle_PayTables_Fire;

		public PhantomFont font_GigWinFont;
		/// <summary>
		/// Indexed by symbol id 0..88, in step with strArray in InitializeAssets; slots that share
		/// a name hold the same AnimatingTileMap instance.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Symbols = new AnimatingTileMap[89];
		/// <summary>
		/// Three 5x5 grids, first index reel and second row, filled once in InitializeAssets with
		/// one particle sprite per cell and returned by the matching Get methods.
		/// </summary>
		private PhantomSprite[][] _sprites_spinningDollar = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_fieryForground = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_fieryBackground = new PhantomSprite[5][];

		/// <summary>
		/// Records each sprite made by CreateSpriteGigWinFont so NullFontSprites can release them;
		/// set to null by that method.
		/// </summary>
		private List<PhantomSprite> _sprites_FontsCreated = new List<PhantomSprite>();
		public PhantomSample sample_backgroundmusicfireball;
		public PhantomSample sample_bonus_trigger;

		/// <summary>
		/// The array lengths drive the loading loops, so resizing an array changes how many
		/// numbered samples are requested, e.g. length 9 loads rs1 through rs9.
		/// </summary>
		public PhantomSample[] samples_rs = new PhantomSample[9];
		public PhantomSample[] samples_fs = new PhantomSample[5];
		public PhantomSample[] samples_gig_ant = new PhantomSample[4];
		public PhantomSample[] samples_rsi = new PhantomSample[3];
		public PhantomSample[] samples_progressive_winbell_ = new PhantomSample[6];
		public PhantomSample[] samples_Bangups = new PhantomSample[1];
		public PhantomSample[] samples_Stingers = new PhantomSample[1];
		/// <summary>
		/// Both arrays must hold at least eight slots, because the loading loop uses a fixed count
		/// of 8 rather than Length.
		/// </summary>
		public PhantomSample[] samples_Explosion = new PhantomSample[8];
		public PhantomSample[] samples_FireballMove = new PhantomSample[8];

		public PhantomSample sample_bounce;
		public PhantomSample sample_electric_reveal;
		public PhantomSample sample_FB_GameIntro;
		public PhantomSample sample_gigwindup2sec;
		public PhantomSample sample_gig_reelspin_long;
		public PhantomSample sample_gig_stop;
		public PhantomSample sample_lightning;
		public PhantomSample sample_reelstop;
		public PhantomSample sample_transin;
		public PhantomSample sample_transout;
		public PhantomSample sample_wind_up;

		/// <summary>
		/// Assigned at the end of InitializeAssets together with the coordinate loader and the
		/// three payline configs.
		/// </summary>
		public MathLoader mathLoader_Game;
		public PaylineConfigData paylineConfigData_Game;
		public PaylineConfigData paylineConfigData_Mini_3x3;
		public PaylineConfigData paylineConfigData_Mini_4x3;

		/// <summary>
		/// Only forwards to AssetMap; asset loading happens in InitializeAssets, not here.
		/// </summary>
		public FireballAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Loads every field in a fixed order; the particle systems must be loaded before the 5x5
		/// sprite grids, because those cells are built from clones of them.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Runs the base setup first so the AssetMap lookups used below operate on an
			// initialized map.
			base.InitializeAssets();
			// Caches tile maps by name so that repeated names in strArray reuse one
			// AnimatingTileMap instead of loading a new one.
			System.Collections.Generic.Dictionary<string, AnimatingTileMap> animTileMaps = new System.Collections.Generic.Dictionary<string, AnimatingTileMap>();
			// Position is the symbol id: entry i becomes animTileMaps_Symbols[i], so entries must
			// not be reordered, inserted or removed without changing the 89-slot array and loop
			// bound to match.
			string[] strArray = new string[89]
			{
				string.Empty,
				"Sym_A",
				"Sym_B",
				"Sym_C",
				"Sym_D",
				"Sym_E",
				string.Empty,
				"Sym_G",
				"Sym_Scatter",
				string.Empty,
				"Sym_E_B7",
				"Sym_D_B7",
				"Sym_C_B7",
				"Sym_B_B7",
				"Sym_A_B7",
				string.Empty,
				"Sym_E_B7_7XP",
				"Sym_D_B7_7XP",
				"Sym_C_B7_7XP",
				"Sym_B_B7_DL",
				"Sym_C_B7",
				string.Empty,
				string.Empty,
				string.Empty,
				string.Empty,
				"Sym_E_B7",
				"Sym_D_B7",
				"Sym_C_B7",
				"Sym_B_B7",
				"Sym_A_B7",
				"Sym_A_B7_DJP",
				string.Empty,
				"Sym_E_B7",
				"Sym_D_B7",
				"Sym_C_B7",
				"Sym_B_B7",
				"Sym_A_B7",
				"Sym_A_B7_TJP",
				string.Empty,
				"Sym_F_B7_7XP",
				"Sym_E_B7_7XP",
				"Sym_D_B7_7XP",
				"Sym_C_B7_7XP",
				"Sym_C_B7",
				"Sym_A_B7_7XP",
				string.Empty,
				string.Empty,
				"Sym_3X",
				"Sym_2X",
				"Sym_Respin",
				"Sym_3Pay",
				"Sym_2Pay",
				"Sym_A_TBF",
				"Sym_A_B7",
				"Sym_B_B7",
				"Sym_C_B7",
				"Sym_F_TBF",
				"Sym_G_TBF",
				"Sym_E_TBF",
				string.Empty,
				string.Empty,
				"Sym_9X",
				"Sym_6X",
				"Sym_3X",
				"Sym_Respin",
				"Sym_30Pay",
				"Sym_5Pay",
				"Sym_A_TBF",
				"Sym_A_B7",
				"Sym_B_B7",
				"Sym_C_B7",
				"Sym_F_TBF",
				"Sym_G_TBF",
				"Sym_E_TBF",
				string.Empty,
				string.Empty,
				"Sym_10Times",
				"Sym_5Times",
				"Sym_3Times",
				"Sym_2Times",
				"Sym_10Pay",
				"Sym_Respin",
				"Sym_A_FBF",
				"Sym_B_FBF",
				"Sym_C_FBF",
				"Sym_D_FBF",
				"Sym_E_FBF",
				"Sym_F_FBF",
				"Sym_G_FBF"
			};
			// Trace: index 12 "Sym_C_B7" is new, so it is loaded and cached; index 20 "Sym_C_B7"
			// finds the key and reuses that instance. Index 0 "" creates one entry with a null
			// map, and every later "" reuses it.
			for (int index = 0; index < 89; index++)
			{
				if (animTileMaps.ContainsKey(strArray[index]))
				{
					this.animTileMaps_Symbols[index] = animTileMaps[strArray[index]];
				}
				else
				{
					// An empty name skips the lookup and yields a null tile map, so the slot still
					// holds an AnimatingTileMap but it wraps nothing.
					PhantomTileMap tileMap = strArray[index].Length == 0 ? (PhantomTileMap)null : GetPhantomTileMap(strArray[index]);
					// Only the first tile map is set; the second map and all numeric and flag
					// arguments are zero, null or false.
					this.animTileMaps_Symbols[index] = new AnimatingTileMap(tileMap, (PhantomTileMap)null, 0, 0, 0, 0.0f, false, 0.0f, 0, 0);
					// Add cannot see a duplicate key here, because this branch runs only when
					// ContainsKey returned false.
					animTileMaps.Add(strArray[index], this.animTileMaps_Symbols[index]);
				}
			}
			// The texture names match the field names.
			this._texture_FBF_Logo = GetPhantomTextureFromJSON("FBF_Logo");
			this._texture_BF_TBF_Logo = GetPhantomTextureFromJSON("BF_TBF_Logo");
			this._texture_B7_DL_Logo = GetPhantomTextureFromJSON("B7_DL_Logo");
			this._texture_B7_Logo = GetPhantomTextureFromJSON("B7_Logo");
			this._texture_B7_7XP_Logo = GetPhantomTextureFromJSON("B7_7XP_Logo");
			this._texture_B7_TJP_Logo = GetPhantomTextureFromJSON("B7_TJP_Logo");
			this._texture_B7_DJP_Logo = GetPhantomTextureFromJSON("B7_DJP_Logo");
			this._texture_BF_Logo = GetPhantomTextureFromJSON("BF_Logo");
			this._texture_BlueGlowMaskRect01 = GetPhantomTextureFromJSON("BlueGlowMaskRect01");
			this._texture_ThreeWheel_LBG_MaskRect01 = GetPhantomTextureFromJSON("ThreeWheel_LBG_MaskRect01");
			this._texture_FourWheel_PG_MaskRect01 = GetPhantomTextureFromJSON("FourWheel_PG_MaskRect01");
			this._texture_FourWheel_LBG_MaskRect01 = GetPhantomTextureFromJSON("FourWheel_LBG_MaskRect01");
			this._texture_FourReelWhiteBkg = GetPhantomTextureFromJSON("FourReelWhiteBkg");
			this._texture_ThreeReelWhiteBkg = GetPhantomTextureFromJSON("ThreeReelWhiteBkg");
			this._texture_FourWheelUnder_01 = GetPhantomTextureFromJSON("FourWheelUnder_01");
			this._texture_FourWheelUnder_02 = GetPhantomTextureFromJSON("FourWheelUnder_02");
			this._texture_FourWheelUnder_03 = GetPhantomTextureFromJSON("FourWheelUnder_03");
			// The first argument selects the font asset and the second is passed as a name prefix.
			this.font_GigWinFont = GetPhantomFont("Font1", "GigWinFont_");
			this._aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
			this._aeComp_GigLayout_Bkg_AECompData = GetAeComposition("GigLayout_Bkg_AECompData");
			this._aeComp_GigLayout_MiniPays_BF_AECompData = GetAeComposition("GigLayout_MiniPays_BF_AECompData");
			this._aeComp_GigLayout_MiniPays_BF_TBF_AECompData = GetAeComposition("GigLayout_MiniPays_BF_TBF_AECompData");
			this._aeComp_GigLayout_MiniPays_Blaz7s_7XP_AECompData = GetAeComposition("GigLayout_MiniPays_Blaz7s_7XP_AECompData");
			this._aeComp_GigLayout_MiniPays_Blaz7s_AECompData = GetAeComposition("GigLayout_MiniPays_Blaz7s_AECompData");
			this._aeComp_GigLayout_MiniPays_Blaz7s_DJ_AECompData = GetAeComposition("GigLayout_MiniPays_Blaz7s_DJ_AECompData");
			this._aeComp_GigLayout_MiniPays_Blaz7s_DL_AECompData = GetAeComposition("GigLayout_MiniPays_Blaz7s_DL_AECompData");
			this._aeComp_GigLayout_MiniPays_Blaz7s_TJ_AECompData = GetAeComposition("GigLayout_MiniPays_Blaz7s_TJ_AECompData");
			this._aeComp_GigLayout_MiniPays_FBF_AECompData = GetAeComposition("GigLayout_MiniPays_FBF_AECompData");
			this._aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
			this._aeComp_Sym_A_AECompData = GetAeComposition("Sym_A_AECompData");
			// Set on the A, B, C and F symbol compositions and on the payline composition, but not
			// on the Wild composition.
			this._aeComp_Sym_A_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_Sym_B_AECompData = GetAeComposition("Sym_B_AECompData");
			this._aeComp_Sym_B_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_Sym_C_AECompData = GetAeComposition("Sym_C_AECompData");
			this._aeComp_Sym_C_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_Sym_F_AECompData = GetAeComposition("Sym_F_AECompData");
			this._aeComp_Sym_F_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			this._aeComp_Sym_Payline_AECompData = GetAeComposition("Sym_Payline_AECompData");
			this._aeComp_Sym_Payline_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// Only the payline composition is set to loop.
			this._aeComp_Sym_Payline_AECompData.SetLoopFlag(true);
			this._aeComp_Sym_Wild_AECompData = GetAeComposition("Sym_Wild_AECompData");
			this._aeComp_GigReel_BlazingSevensTimesPay_AECompData = GetAeComposition("GigReel_BlazingSevensTimesPay_AECompData");
			this._aeComp_GigReel_BlazingSevens_AECompData = GetAeComposition("GigReel_BlazingSevens_AECompData");
			this._aeComp_GigReel_BonusFrenzy_AECompData = GetAeComposition("GigReel_BonusFrenzy_AECompData");
			this._aeComp_GigReel_DiamondLine_AECompData = GetAeComposition("GigReel_DiamondLine_AECompData");
			this._aeComp_GigReel_DoubleJackpot_AECompData = GetAeComposition("GigReel_DoubleJackpot_AECompData");
			this._aeComp_GigReel_FireballFrenzy_AECompData = GetAeComposition("GigReel_FireballFrenzy_AECompData");
			this._aeComp_GigReel_TripleBonusFrenzy_AECompData = GetAeComposition("GigReel_TripleBonusFrenzy_AECompData");
			this._aeComp_GigReel_TripleJackpot_AECompData = GetAeComposition("GigReel_TripleJackpot_AECompData");
			// These templates must exist before the grid loop below, which clones three of them.
			this._particle_BG_7FireFrontEFX = GetParticleSystem("BG_7FireFrontEFX");
			this._particle_BG_7FireRearEFX = GetParticleSystem("BG_7FireRearEFX");
			this._particle_BG_FirePayline = GetParticleSystem("BG_FirePayline");
			this._particle_BG_FirePaylineChaser = GetParticleSystem("BG_FirePaylineChaser");
			this._particle_BG_Sym_F = GetParticleSystem("BG_Sym_F");
			this._particle_FG_FeatureTransition = GetParticleSystem("FG_FeatureTransition");
			this._particle_FG_SparklesPayline = GetParticleSystem("FG_SparklesPayline");
			this._particle_Gig_FireballExplosion = GetParticleSystem("Gig_FireballExplosion");
			this._particle_Gig_PayTablesReveal = GetParticleSystem("Gig_PayTablesReveal");
			this._particle_Gig_ShootingFireball_Emitter = GetParticleSystem("Gig_ShootingFireball_Emitter");
			this._particle_Gig_ShootingFireball_Projectile = GetParticleSystem("Gig_ShootingFireball_Projectile");
			this._particle_PayTables_Fire = GetParticleSystem("PayTables_Fire");

			// Builds 5 x 5 = 25 cells in each of the three grids; every cell gets its own sprite
			// made from a separate clone.
			for (int i = 0; i < 5; ++i)
			{
				_sprites_spinningDollar[i] = new PhantomSprite[5];
				_sprites_fieryForground[i] = new PhantomSprite[5];
				_sprites_fieryBackground[i] = new PhantomSprite[5];
				for (int j = 0; j < 5; ++j)
				{
					_sprites_spinningDollar[i][j] = CreateSpriteSymbolFParticle();
					_sprites_fieryForground[i][j] = CreateSpriteSymbolSevenFrontParticle();
					_sprites_fieryBackground[i][j] = CreateSpriteSymbolSevenRearParticle();
				}
			}

			// Names carry a 1-based suffix while slots are 0-based: j = 1 stores "rs1" at index 0,
			// and j = 9 stores "rs9" at index 8.
			for (int j = 1; j <= samples_rs.Length; j++)
			{
				samples_rs[j - 1] = GetPhantomSample("rs" + j.ToString(), true);
			}
			for (int j = 1; j <= samples_fs.Length; j++)
			{
				samples_fs[j - 1] = GetPhantomSample("fs" + j.ToString(), true);
			}
			for (int j = 1; j <= samples_gig_ant.Length; j++)
			{
				samples_gig_ant[j - 1] = GetPhantomSample("gig_ant" + j.ToString(), true);
			}
			for (int j = 1; j <= samples_rsi.Length; j++)
			{
				samples_rsi[j - 1] = GetPhantomSample("rsi" + j.ToString(), true);
			}
			for (int j = 1; j <= samples_progressive_winbell_.Length; j++)
			{
				samples_progressive_winbell_[j - 1] = GetPhantomSample("progressive_winbell_" + j.ToString(), true);
			}
			// Each of the eight slots gets its own GetPhantomSample call with the same name,
			// "explosion" or "fireballmove".
			for (int k = 0; k < 8; k++)
			{
				samples_Explosion[k] = GetPhantomSample("explosion", true);
				samples_FireballMove[k] = GetPhantomSample("fireballmove", true);
			}
			// Single-slot arrays, filled directly.
			samples_Bangups[0] = GetPhantomSample("rollup", true);
			samples_Stingers[0] = GetPhantomSample("snap", true);
			sample_backgroundmusicfireball = GetPhantomSample("backgroundmusicfireball", true);
			sample_bonus_trigger = GetPhantomSample("bonus_trigger", true);
			sample_bounce = GetPhantomSample("bounce", true);
			sample_electric_reveal = GetPhantomSample("electric_reveal", true);
			sample_FB_GameIntro = GetPhantomSample("FB_GameIntro", true);
			sample_gigwindup2sec = GetPhantomSample("gigwindup2sec", true);
			sample_gig_reelspin_long = GetPhantomSample("gig_reelspin_long", true);
			sample_gig_stop = GetPhantomSample("gig_stop", true);
			sample_lightning = GetPhantomSample("lightning", true);
			sample_reelstop = GetPhantomSample("reelstop", true);
			sample_transin = GetPhantomSample("transin", true);
			sample_transout = GetPhantomSample("transout", true);
			sample_wind_up = GetPhantomSample("wind_up", true);

			// Loaded after the sprite grids; the Create methods that position sprites through
			// Coords are meant to be called after initialization.
			assetMapCoordLoader = GetCoordLoader("FireBallLayoutScreenCoords");
			mathLoader_Game = GetMathLoader();
			// One full-game payline config and two single-line configs, all parsed from text
			// assets by the PaylineConfigData constructor.
			paylineConfigData_Game = new PaylineConfigData(GetTextAssetData("FireballPaylineConfig"));
			paylineConfigData_Mini_3x3 = new PaylineConfigData(GetTextAssetData("FireballPaylineConfig_1_Line_3x3"));
			paylineConfigData_Mini_4x3 = new PaylineConfigData(GetTextAssetData("FireballPaylineConfig_1_Line_4x3"));
		}

		/// <summary>
		/// Releases the tracked font sprites; it leaves the list null, so CreateSpriteGigWinFont
		/// and a second call here must not follow it.
		/// </summary>
		public void NullFontSprites()
		{
			int i = 0;
			for (i = 0; i < _sprites_FontsCreated.Count; i++)
			{
				// Each sprite has nullPointers called before its slot is cleared, so this loop
				// needs every entry to be non-null.
				_sprites_FontsCreated[i].nullPointers();
				_sprites_FontsCreated[i] = null;
			}
			// The list is cleared and then dropped, so the map no longer keeps any font sprite
			// alive.
			_sprites_FontsCreated.Clear();
			_sprites_FontsCreated = null;
		}

		/// <summary>
		/// Creates an empty-text font sprite at the default point with both scale arguments set to
		/// 1 and records it for NullFontSprites.
		/// </summary>
		public PhantomSprite CreateSpriteGigWinFont()
		{
			PhantomSprite sprite = PhantomSpriteFactory.CreateFontSprite(font_GigWinFont, default(PhantomPoint), 1f, string.Empty, 1f);
			_sprites_FontsCreated.Add(sprite);
			return sprite;
		}

		/// <summary>
		/// The base and bonus backgrounds are placed at a point chosen by the caller instead of a
		/// Coords entry.
		/// </summary>
		public PhantomSprite CreateSpriteBaseBackground(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Bkg_AECompData, point_Mid);
		}

		public PhantomSprite CreateSpriteBonusBackground(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_Bkg_AECompData, point_Mid);
		}

		/// <summary>
		/// Unlike the backgrounds, the reel frame always uses Coords midpoint 1.
		/// </summary>
		public PhantomSprite CreateSpriteReelFrame()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_ReelFrame_AECompData, Coords.GetMidPoint(1));
		}

		/// <summary>
		/// Each gig has three factories: a logo texture and an animating reel composition that
		/// share one Coords midpoint (55 here), and a mini-pay composition at its own midpoint.
		/// </summary>
		public PhantomSprite CreateSpriteGigFireballFrenzyLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FBF_Logo, Coords.GetMidPoint(55));
		}

		public PhantomSprite CreateSpriteGigFireballFrenzyMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_FBF_AECompData, Coords.GetMidPoint(10));
		}

		public PhantomSprite CreateSpriteGigFireballFrenzy()
		{
			// The trailing 0 is passed only by the gig reel factories; the logo and mini-pay
			// factories omit it.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_FireballFrenzy_AECompData, Coords.GetMidPoint(55), 0);
		}

		public PhantomSprite CreateSpriteGigTripleBonusFrenzyLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_BF_TBF_Logo, Coords.GetMidPoint(49));
		}

		public PhantomSprite CreateSpriteGigTripleBonusFrenzyMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_BF_TBF_AECompData, Coords.GetMidPoint(9));
		}

		public PhantomSprite CreateSpriteGigTripleBonusFrenzy()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_TripleBonusFrenzy_AECompData, Coords.GetMidPoint(49), 0);
		}

		public PhantomSprite CreateSpriteGigDiamondLineLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_B7_DL_Logo, Coords.GetMidPoint(44));
		}

		public PhantomSprite CreateSpriteGigDiamondLineMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_Blaz7s_DL_AECompData, Coords.GetMidPoint(8));
		}

		public PhantomSprite CreateSpriteGigDiamondLine()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_DiamondLine_AECompData, Coords.GetMidPoint(44), 0);
		}

		public PhantomSprite CreateSpriteGigBlazingSevensLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_B7_Logo, Coords.GetMidPoint(39));
		}

		public PhantomSprite CreateSpriteGigBlazingSevensMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_Blaz7s_AECompData, Coords.GetMidPoint(7));
		}

		public PhantomSprite CreateSpriteGigBlazingSevens()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_BlazingSevens_AECompData, Coords.GetMidPoint(39), 0);
		}

		public PhantomSprite CreateSpriteGigSevenTimesPayLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_B7_7XP_Logo, Coords.GetMidPoint(34));
		}

		public PhantomSprite CreateSpriteGigSevenTimesPayMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_Blaz7s_7XP_AECompData, Coords.GetMidPoint(6));
		}

		public PhantomSprite CreateSpriteGigSevenTimesPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_BlazingSevensTimesPay_AECompData, Coords.GetMidPoint(34), 0);
		}

		public PhantomSprite CreateSpriteGigTripleJackpotLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_B7_TJP_Logo, Coords.GetMidPoint(29));
		}

		public PhantomSprite CreateSpriteGigTripleJackpotMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_Blaz7s_TJ_AECompData, Coords.GetMidPoint(5));
		}

		public PhantomSprite CreateSpriteGigTripleJackpot()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_TripleJackpot_AECompData, Coords.GetMidPoint(29), 0);
		}

		public PhantomSprite CreateSpriteGigDoubleJackpotLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_B7_DJP_Logo, Coords.GetMidPoint(24));
		}

		public PhantomSprite CreateSpriteGigDoubleJackpotMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_Blaz7s_DJ_AECompData, Coords.GetMidPoint(4));
		}

		public PhantomSprite CreateSpriteGigDoubleJackpot()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_DoubleJackpot_AECompData, Coords.GetMidPoint(24), 0);
		}

		public PhantomSprite CreateSpriteGigBonusFrenzyLogo()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_BF_Logo, Coords.GetMidPoint(18));
		}

		public PhantomSprite CreateSpriteGigBonusFrenzyMiniPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigLayout_MiniPays_BF_AECompData, Coords.GetMidPoint(3));
		}

		public PhantomSprite CreateSpriteGigBonusFrenzy()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_GigReel_BonusFrenzy_AECompData, Coords.GetMidPoint(18), 0);
		}

		/// <summary>
		/// The mask sprites are created with no position argument.
		/// </summary>
		public PhantomSprite CreateSpriteBlueGlowMaskRect()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_BlueGlowMaskRect01);
		}

		public PhantomSprite CreateSpriteThreeWheelLBGMaskRect()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_ThreeWheel_LBG_MaskRect01);
		}

		public PhantomSprite CreateSpriteFourWheelPGMaskRect()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FourWheel_PG_MaskRect01);
		}

		public PhantomSprite CreateSpriteFourWheelLBGMaskRect()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FourWheel_LBG_MaskRect01);
		}

		/// <summary>
		/// The white reel backgrounds take their position from the caller.
		/// </summary>
		public PhantomSprite CreateSpriteThreeReelWhiteBkg(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_ThreeReelWhiteBkg, point);
		}

		public PhantomSprite CreateSpriteFourReelWhiteBkg(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FourReelWhiteBkg, point);
		}

		/// <summary>
		/// Each under-wheel texture shares a midpoint with its gig: 57 sits beside the FBF logo at
		/// 55, 51 beside TBF at 49, 20 beside BF at 18.
		/// </summary>
		public PhantomSprite CreateSpriteFourWheelUnderFBF()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FourWheelUnder_01, Coords.GetMidPoint(57));
		}

		public PhantomSprite CreateSpriteFourWheelUnderTBF()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FourWheelUnder_02, Coords.GetMidPoint(51));
		}

		public PhantomSprite CreateSpriteFourWheelUnderBF()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_FourWheelUnder_03, Coords.GetMidPoint(20));
		}

		/// <summary>
		/// Passes the stored particle system directly, without Clone().
		/// </summary>
		public PhantomSprite CreateSpritePaylineSparkles()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_SparklesPayline);
		}

		/// <summary>
		/// Uses Clone() and the same extra arguments (default point, scale 1, false, true) as the
		/// pay-table projectile and payline chaser factories.
		/// </summary>
		public PhantomSprite CreateSpriteShootingFireballProjectile()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Gig_ShootingFireball_Projectile.Clone(), default(PhantomPoint), 1f, false, true);
		}

		public PhantomSprite CreateSpriteFireballExplosion()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Gig_FireballExplosion.Clone());
		}

		public PhantomSprite CreateSpriteGigPayTableProjectile()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Gig_PayTablesReveal.Clone(), default(PhantomPoint), 1f, false, true);
		}

		/// <summary>
		/// Returns the cell built in InitializeAssets, not a new sprite, so repeated calls for one
		/// reel and row share it; both indices must be 0..4.
		/// </summary>
		public PhantomSprite GetSpriteSymbolFParticle(int iReel, int iRow)
		{
			return _sprites_spinningDollar[iReel][iRow];
		}

		public PhantomSprite GetSpriteSymbolSevenFrontParticle(int iReel, int iRow)
		{
			return _sprites_fieryForground[iReel][iRow];
		}

		public PhantomSprite GetSpriteSymbolSevenRearParticle(int iReel, int iRow)
		{
			return _sprites_fieryBackground[iReel][iRow];
		}

		public PhantomSprite CreateSpriteFeatureTransitionParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_FeatureTransition.Clone());
		}

		public PhantomSprite CreateSpritePayTablesFireParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_PayTables_Fire.Clone());
		}

		public PhantomSprite CreateSpriteShootingFireballEmitterParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Gig_ShootingFireball_Emitter.Clone(), Coords.GetMidPoint(2));
		}

		/// <summary>
		/// Returns the shared composition itself, so changes made through it reach every sprite
		/// built from it.
		/// </summary>
		public AnimatingAEComposition GetAECompASymbol()
		{
			return _aeComp_Sym_A_AECompData;
		}

		public AnimatingAEComposition GetAECompBSymbol()
		{
			return _aeComp_Sym_B_AECompData;
		}

		public AnimatingAEComposition GetAECompCSymbol()
		{
			return _aeComp_Sym_C_AECompData;
		}

		public AnimatingAEComposition GetAECompFSymbol()
		{
			return _aeComp_Sym_F_AECompData;
		}

		public AnimatingAEComposition GetAECompWildSymbol()
		{
			return _aeComp_Sym_Wild_AECompData;
		}

		public AnimatingAEComposition GetAECompBaseBackground()
		{
			return _aeComp_BG_Bkg_AECompData;
		}

		/// <summary>
		/// Each call rebuilds layers 0 and 1 of the one shared payline composition with fresh
		/// particle sprites and then wraps that composition, so every call changes the same
		/// composition object.
		/// </summary>
		public PhantomSprite CreateSpriteFirePayline()
		{
			_aeComp_Sym_Payline_AECompData.ReplaceLayerWithPhantomSprite(0, CreateSpriteFirePaylineParticle(), false);
			_aeComp_Sym_Payline_AECompData.ReplaceLayerWithPhantomSprite(1, CreateSpriteFirePaylineChaserParticle(), false);

			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Payline_AECompData);
		}

		private PhantomSprite CreateSpriteFirePaylineParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_FirePayline.Clone());
		}

		private PhantomSprite CreateSpriteFirePaylineChaserParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_FirePaylineChaser.Clone(), default(PhantomPoint), 1f, false, true);
		}

		/// <summary>
		/// Called only by the grid loop in InitializeAssets, once per cell, like the two Seven
		/// particle factories below.
		/// </summary>
		private PhantomSprite CreateSpriteSymbolFParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Sym_F.Clone());
		}

		private PhantomSprite CreateSpriteSymbolSevenFrontParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_7FireFrontEFX.Clone());
		}

		private PhantomSprite CreateSpriteSymbolSevenRearParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_7FireRearEFX.Clone());
		}

	}
}

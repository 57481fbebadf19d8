/*
 * Loads and wires up the game's visual, audio and math assets in InitializeAssets, and then hands
 * out sprites and reel symbols built from them. InitializeAssets creates the sprite tracking
 * dictionary and the symbol tile-map array before anything else, because CreateSprite and
 * CreateSymbol read them. It then builds the math model from the math loader and two payline
 * configs. CreateSprite builds sprites by asset-type code and records each one under its asset
 * name, and AttachEFX and AttachSymbolEFX use it to make particle sprites that they plug into
 * numbered layers of animated compositions. Symbol data lives in 23-slot arrays indexed by symbol
 * number, which CreateSymbolList turns into HydraSymbol objects.
 */
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AcornPixie
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class AcornPixieAssetMap : AssetMap
	{
		/// <summary>
		/// Asset-type codes for CreateSprite's iAssetType. Its switch matches the literal values 0
		/// to 4, and any other value, including -1, makes it return null without tracking a sprite.
		/// </summary>
		public const int ASSET_AECOMP = 0;

		public const int ASSET_PARTICLE = 1;

		public const int ASSET_TEXTURE = 2;

		public const int ASSET_MOVIE = 3;

		public const int ASSET_FONT = 4;

		public const int ASSET_NONE = -1;

		/// <summary>
		/// Every sprite made by CreateSprite, grouped by the asset name it was built from. One name
		/// can map to many sprites, which are added in creation order.
		/// </summary>
		private Dictionary<string, List<PhantomSprite>> _sprites_TrackedSprites;

		/// <summary>
		/// Per-symbol compositions and sprites, indexed by the same 23 symbol numbers as the name
		/// tables in InitializeAssets. Slots without a name stay null.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Symbols;

		public PhantomSprite[] sprites_Symbols;

		/// <summary>
		/// One tile map per symbol number, read by CreateSymbol. InitializeAssets fills all 23
		/// slots.
		/// </summary>
		private AnimatingTileMap[] _animTileMaps_Symbols;

		/// <summary>
		/// Same text as the suffix the hiding GetAeComposition appends to composition names.
		/// </summary>
		private const string _string_AEComp = "_AECompData";

		public const string string_ReelFrame_BG = "BG_ReelFrame";

		public const string string_ReelFrame_FG = "FG_ReelFrame";

		public const string string_ReelFrame_Sym_FG = "FG_ReelFrame_Sym";

		public const string string_GlowBorder_FG = "FG_Glow_Border";

		public const string string_FG_Acorn_Travel = "FG_Acorn_Travel";

		public const string string_FG_Acorn_Slam = "FG_Acorn_Slam";

		public const string string_FG_Acorn_Reveal = "FG_Acorn_Reveal";

		public const string string_FG_Acorn_Exit = "FG_Acorn_Exit";

		public const string string_FG_Acorn_Exit_PixiesPink = "FG_Acorn_Exit_PixiesPink";

		public const string string_Tally_Idle = "Celebration_Tally_Idle";

		public const string string_FG_CountDown = "FG_CountDown";

		public const string string_Tally_Enter = "Celebration_Tally_Enter";

		public const string string_Tally_Exit = "Celebration_Tally_Exit";

		public const string string_Bonus_Idle = "Celebration_Bonus_Idle";

		public const string string_Bonus_Enter = "Celebration_Bonus_Enter";

		public const string string_Bonus_Exit = "Celebration_Bonus_Exit";

		public const string string_Bonus_Button_Enter = "Celebration_Bonus_StartButton_Enter";

		public const string string_Bonus_Button_Idle = "Celebration_Bonus_StartButton_Idle";

		public const string string_Bonus_Button_Exit = "Celebration_Bonus_StartButton_Exit";

		public const string string_BKG_BG = "BG_Bkg";

		public const string string_BKG_BG_Animation = "BG_Bkg_Animation";

		public const string string_BKG_BG_Topper = "BG_AcornTopper";

		public const string string_BG_Flower_Placement = "BG_Anticpation_Flower_Placement";

		public const string string_BG_Anitcipaiton_Flower = "BG_Anticpation_Flower";

		public const string string_BKG_FG = "FG_Bkg";

		public const string string_Payline_BG = "Payline_BG";

		public const string string_Payline_BG_Tall = "Payline_BG_Tall";

		public const string string_Payline_FG = "Payline_FG";

		private const string string_Sym_A = "BG_Sym_A";

		private const string string_Sym_B = "BG_Sym_B";

		private const string string_Sym_C = "BG_Sym_C";

		private const string string_Sym_D = "BG_Sym_D";

		public const string string_Sym_Bonus = "BG_Sym_Bonus";

		public const string string_FG_Wild = "FG_Sym_Wild";

		public const string string_BG_Wild = "BG_Sym_Wild";

		public const string string_Sym_ClusterWild = "BG_Sym_ClusterWild";

		public const string string_ClusterWild_Fall = "BG_ClusterWild_EFX_Fall";

		public const string string_ClusterWild_Land = "BG_ClusterWild_EFX_Land";

		public const string string_Sym_ClusterWild_Plaque = "BG_Sym_ClusterWild_Plaque";

		/// <summary>
		/// Filled in InitializeAssets. The three-element arrays hold numbered variants, for example
		/// ap_rack1 to ap_rack3.
		/// </summary>
		public PhantomSample[] samples_BG_ReelSpin;

		public PhantomSample[] samples_ap_rack;

		public PhantomSample[] samples_ap_rack_end;

		public PhantomSample[] samples_Anticipation;

		public PhantomSample[] samples_Wild_acorn_escape;

		public PhantomSample sample_ap_bonus_loop;

		public PhantomSample sample_ap_intro_freegames;

		public PhantomSample sample_ap_intro_loop;

		public PhantomSample sample_ap_leaves_teaser;

		public PhantomSample sample_ap_leaves_teaser_2;

		public PhantomSample sample_ap_transition_out;

		public PhantomSample sample_ap_wild_cluster;

		public PhantomSample sample_coin_trans;

		public PhantomSample sample_Set4_BG_ReelStop1_4;

		public PhantomSample sample_Set4_BG_ReelStop5;

		public PhantomSample sample_Wild_acorn_big_small;

		public PhantomSample sample_wind_up_9sec;

		public PhantomSample sample_ButtonClick;

		public PhantomSample sample_FG_Awarded;

		public MathLoader mathLoader_Game;

		public PaylineConfigData[] paylineConfigData_Game;

		/// <summary>
		/// Built and configured in InitializeAssets, which also passes it mathLoader_Game and both
		/// payline configs.
		/// </summary>
		public AcornPixieMathModel mathModel;

		public AcornPixieAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
			: base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Builds a sprite of the requested type, centres it on coordinate rect iMidPoint and
		/// records it under assetName. InitializeAssets must have created the tracking dictionary
		/// first. Types 0 and 1 are built from Clone() of the named composition or particle system.
		/// An unknown type returns null and records nothing.
		/// </summary>
		public PhantomSprite CreateSprite(string assetName, int iAssetType, int iMidPoint = -1, float fFadeLevel = 1f)
		{
			PhantomSprite phantomSprite = null;
			PhantomRect phantomRect = default(PhantomRect);
			// Only rect numbers 0 to 62 are looked up. The default of -1, or any out-of-range
			// number, keeps the default rect, so the sprite is placed at that rect's Center().
			if (iMidPoint >= 0 && iMidPoint < 63) phantomRect = Coords.GetRect(iMidPoint);
			switch (iAssetType)
			{
				case 0:
					// GetAeComposition here is this class's hiding version, so assetName is passed
					// without the _AECompData suffix.
					phantomSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(GetAeComposition(assetName).Clone(), phantomRect.Center(), fFadeLevel);
					break;
				case 1:
					phantomSprite = PhantomSpriteFactory.CreateParticleSprite(GetParticleSystem(assetName).Clone(), phantomRect.Center(), fFadeLevel, true);
					break;
				case 2:
					phantomSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(assetName), phantomRect.Center(), fFadeLevel);
					break;
				case 3:
					phantomSprite = PhantomSpriteFactory.CreateMovieSprite(assetName, phantomRect.Center(), fFadeLevel);
					break;
				case 4:
					// Fonts come from the font asset named Font1. The text is centre-aligned and
					// given the rect's width to draw within.
					phantomSprite = PhantomSpriteFactory.CreateFontSprite(GetPhantomFont("Font1", assetName), phantomRect.Center(), fFadeLevel);
					phantomSprite.SetCenterAligned();
					phantomSprite.SetDrawWithinWidth(phantomRect.w);
					break;
				default:
					return null;
			}

			// Repeated names are expected. A second sprite for the same name is appended to the
			// existing list, so, for example, the four flower sprites in InitializeAssets all land
			// in one list.
			if (!_sprites_TrackedSprites.ContainsKey(assetName))
				_sprites_TrackedSprites.Add(assetName, new List<PhantomSprite>());

			_sprites_TrackedSprites[assetName].Add(phantomSprite);

			return phantomSprite;
		}

		/// <summary>
		/// Order matters. The tracking dictionary and tile-map array exist before the first
		/// CreateSprite call, and the math model receives its loader, then both payline configs,
		/// before InitMathVars runs.
		/// </summary>
		protected override void InitializeAssets()
		{
			_sprites_TrackedSprites = new Dictionary<string, List<PhantomSprite>>();
			// 23 symbol slots: 0 BG wild, 1 to 4 BG A to D, 5 to 10 BG E to J, 11 bonus, 12 FG
			// wild, and 13 to 22 FG A to J, matching the tileMaps table below.
			_animTileMaps_Symbols = new AnimatingTileMap[23];
			assetMapCoordLoader = GetCoordLoader("Coords");

			mathLoader_Game = GetMathLoader();
			mathModel = new AcornPixieMathModel();
			mathModel.SetMathLoader(mathLoader_Game);

			// Slot 0 holds the base-game config and slot 1 the free-game config. They are added to
			// the model in that order.
			paylineConfigData_Game = new PaylineConfigData[2];
			paylineConfigData_Game[0] = new PaylineConfigData(GetTextAssetData("BaseConfig"));
			paylineConfigData_Game[1] = new PaylineConfigData(GetTextAssetData("FreeConfig"));
			mathModel.AddPaylineConfig(paylineConfigData_Game[0]);
			mathModel.AddPaylineConfig(paylineConfigData_Game[1]);
			mathModel.InitMathVars();

			aeComps_Symbols = new AnimatingAEComposition[23];
			sprites_Symbols = new PhantomSprite[23];

			// Only slot 11, the bonus symbol, gets a standalone cloned composition with its
			// effects attached. Every other slot stays null.
			string[] array_AECompNamesByIndex = new string[23]
			{
				null, null, null, null, null, null, null, null, null, null,
				null, string_Sym_Bonus, null, null, null, null, null, null, null, null,
				null, null, null
			};

			// Slots 0 to 4 and 12 get a type-0 sprite. CreateSprite clones the composition for
			// each one, and the symbol effects are then attached to that sprite's own composition.
			string[] array_SpriteNamesByIndex = new string[23]
			{
				string_BG_Wild, string_Sym_A, string_Sym_B, string_Sym_C, string_Sym_D, null, null, null, null, null,
				null, null, string_FG_Wild, null, null, null, null, null, null, null,
				null, null, null
			};

			for (int i = 0; i < 23; i++)
			{
				if (array_AECompNamesByIndex[i] != null && array_AECompNamesByIndex[i].Length > 0)
				{
					aeComps_Symbols[i] = GetAeComposition(array_AECompNamesByIndex[i]).Clone();
					AttachSymbolEFX(i, aeComps_Symbols[i]);
				}
				else
					aeComps_Symbols[i] = null;

				if (array_SpriteNamesByIndex[i] != null && array_SpriteNamesByIndex[i].Length > 0)
				{
					sprites_Symbols[i] = CreateSprite(array_SpriteNamesByIndex[i], 0);
					AttachSymbolEFX(i, sprites_Symbols[i].GetAEComp());
				}
				else
					sprites_Symbols[i] = null;
			}

			// These particle sprites are shared. The same back and mid objects fill layers 0 and
			// 12 of both the enter and idle compositions, so those two compositions hold one
			// particle instance each.
			PhantomSprite phantomBonusBackParticles = CreateSprite("Celebration_Bonus_BackParticles", 1);
			PhantomSprite phantomBonusMidParticles = CreateSprite("Celebration_Bonus_MidParticles", 1);
			PhantomSprite phantomBonusExitParitcles = CreateSprite("Celebration_Bonus_Exit_FrontParticles", 1);
			PhantomSprite phantomBonusButton = CreateSprite("Celebration_Bonus_StartButton", 1);

			PhantomSprite phantomTallyBackParticles = CreateSprite("Celebration_BackParticles", 1);
			PhantomSprite phantomTallyMidParticles = CreateSprite("Celebration_MidParticles", 1);
			PhantomSprite phantomTallyExitParitcles = CreateSprite("Celebration_Exit_FrontParticles", 1);

			// Each acorn composition gets a front and a back particle effect on two of its layers,
			// with the clone-instead-of-replace flag set.
			AnimatingAEComposition aecomp_AcornReveal = GetAeComposition(string_FG_Acorn_Reveal);
			AttachEFX(aecomp_AcornReveal, 5, "FG_Acorn_Reveal_Front", true, true);
			AttachEFX(aecomp_AcornReveal, 1, "FG_Acorn_Reveal_Back", true, true);

			AnimatingAEComposition aecomp_AcornTravel = GetAeComposition(string_FG_Acorn_Travel);
			aecomp_AcornTravel.SetLoopFlag(true);
			AttachEFX(aecomp_AcornTravel, 2, "FG_Acorn_Travel_Front", true, true);
			AttachEFX(aecomp_AcornTravel, 0, "FG_Acorn_Travel_Back", true, true);

			AnimatingAEComposition aecomp_AcornSlam = GetAeComposition(string_FG_Acorn_Slam);
			AttachEFX(aecomp_AcornSlam, 2, "FG_Acorn_Slam_Front", true, true);
			AttachEFX(aecomp_AcornSlam, 0, "FG_Acorn_Slam_Back", true, true);

			AnimatingAEComposition aecomp_BonusEnter = GetAeComposition(string_Bonus_Enter);
			aecomp_BonusEnter.ReplaceLayerWithPhantomSprite(0, phantomBonusBackParticles);
			aecomp_BonusEnter.ReplaceLayerWithPhantomSprite(12, phantomBonusMidParticles);
			// Unlike the symbol effects, this front-particle layer is not cloned, uses full offset
			// and has no kill-on-stop. The idle composition gets no front-particle layer.
			AttachEFX(aecomp_BonusEnter, 21, "Celebration_Bonus_FrontParticles", true, false, true, false);

			AnimatingAEComposition aecomp_BonusLoop = GetAeComposition(string_Bonus_Idle);
			aecomp_BonusLoop.SetLoopFlag(true);
			aecomp_BonusLoop.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_BonusLoop.ReplaceLayerWithPhantomSprite(0, phantomBonusBackParticles);
			aecomp_BonusLoop.ReplaceLayerWithPhantomSprite(12, phantomBonusMidParticles);

			AnimatingAEComposition aecomp_BonusEnd = GetAeComposition(string_Bonus_Exit);
			aecomp_BonusEnd.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_BonusEnd.ReplaceLayerWithPhantomSprite(18, phantomBonusExitParitcles);

			AnimatingAEComposition aecomp_TallyEnter = GetAeComposition(string_Tally_Enter);
			aecomp_TallyEnter.ReplaceLayerWithPhantomSprite(0, phantomTallyBackParticles);
			aecomp_TallyEnter.ReplaceLayerWithPhantomSprite(12, phantomTallyMidParticles);
			// The tally reuses the bonus front-particle asset name, but AttachEFX creates a new
			// sprite for it.
			AttachEFX(aecomp_TallyEnter, 17, "Celebration_Bonus_FrontParticles", true, false, true, false);

			AnimatingAEComposition aecomp_TallyIdle = GetAeComposition(string_Tally_Idle);
			aecomp_TallyIdle.SetLoopFlag(true);
			aecomp_TallyIdle.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_TallyIdle.ReplaceLayerWithPhantomSprite(0, phantomTallyBackParticles);
			aecomp_TallyIdle.ReplaceLayerWithPhantomSprite(12, phantomTallyMidParticles);

			AnimatingAEComposition aecomp_TallyEnd = GetAeComposition(string_Tally_Exit);
			aecomp_TallyEnd.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_TallyEnd.ReplaceLayerWithPhantomSprite(16, phantomTallyExitParitcles);

			// One button particle sprite fills layer 1 of the enter, idle and exit button
			// compositions.
			AnimatingAEComposition aecomp_BonusButton_Enter = GetAeComposition(string_Bonus_Button_Enter);
			aecomp_BonusButton_Enter.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_BonusButton_Enter.ReplaceLayerWithPhantomSprite(1, phantomBonusButton);

			AnimatingAEComposition aecomp_BonusButton_Loop = GetAeComposition(string_Bonus_Button_Idle);
			aecomp_BonusButton_Loop.SetLoopFlag(true);
			aecomp_BonusButton_Loop.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_BonusButton_Loop.ReplaceLayerWithPhantomSprite(1, phantomBonusButton);

			AnimatingAEComposition aecomp_BonusButton_End = GetAeComposition(string_Bonus_Button_Exit);
			aecomp_BonusButton_End.SetAttachedLayersToAnimateSimultaneously(true);
			aecomp_BonusButton_End.ReplaceLayerWithPhantomSprite(1, phantomBonusButton);

			AnimatingAEComposition aecomp_BgSymDecorate = GetAeComposition(string_BG_Flower_Placement);
			aecomp_BgSymDecorate.SetAttachedLayersToAnimateSimultaneously(true);
			// Layers 0 to 3 each get their own flower sprite, because CreateSprite runs once per
			// iteration. All four are tracked under one name.
			for (int i = 0; i < 4; i++)
			{
				aecomp_BgSymDecorate.ReplaceLayerWithPhantomSprite(i, CreateSprite(string_BG_Anitcipaiton_Flower, 0));
			}

			AnimatingAEComposition aecomp_BGWild = GetAeComposition(string_Sym_ClusterWild);
			aecomp_BGWild.SetLoopFlag(true);

			AnimatingAEComposition aecomp_BGWild_Plaque = GetAeComposition(string_Sym_ClusterWild_Plaque);
			aecomp_BGWild_Plaque.SetLoopFlag(true);
			aecomp_BGWild_Plaque.SetAttachedLayersToAnimateSimultaneously(true);
			// bFullOffset is false here, unlike the default used by the other attachments.
			AttachEFX(aecomp_BGWild_Plaque, 0, "Sym_ClusterWild_Plaque", true, true, false);

			// CreatePhantomSamples appends 1-based numbers, so this group loads Set4_Ant1,
			// Set4_Ant2 and Set4_Ant3.
			samples_ap_rack = CreatePhantomSamples("ap_rack", 3);
			samples_Anticipation = CreatePhantomSamples("Set4_Ant", 3);
			samples_BG_ReelSpin = CreatePhantomSamples("Set4_BG_ReelSpin", 3);

			// The end variants carry their number before _end, a form CreatePhantomSamples cannot
			// build, so they are listed by name.
			samples_ap_rack_end = new PhantomSample[3];
			samples_ap_rack_end[0] = GetPhantomSample("ap_rack1_end");
			samples_ap_rack_end[1] = GetPhantomSample("ap_rack2_end");
			samples_ap_rack_end[2] = GetPhantomSample("ap_rack3_end");

			sample_ap_bonus_loop = GetPhantomSample("ap_bonus_loop");
			sample_ap_intro_freegames = GetPhantomSample("ap_intro_freegames");
			sample_ap_intro_loop = GetPhantomSample("ap_intro_loop");
			sample_ap_leaves_teaser = GetPhantomSample("ap_leaves_teaser");
			sample_ap_leaves_teaser_2 = GetPhantomSample("ap_leaves_teaser_2");
			sample_ap_transition_out = GetPhantomSample("ap_transition_out");
			sample_ap_wild_cluster = GetPhantomSample("ap_wild_cluster");
			sample_coin_trans = GetPhantomSample("coin_trans");
			sample_Set4_BG_ReelStop1_4 = GetPhantomSample("Set4_BG_ReelStop1-4");
			sample_Set4_BG_ReelStop5 = GetPhantomSample("Set4_BG_ReelStop5");
			sample_Wild_acorn_big_small = GetPhantomSample("Wild_acorn_big_small");

			// All six slots are filled by looking up the same asset name.
			samples_Wild_acorn_escape = new PhantomSample[6];
			for (int i = 0; i < 6; i++)
				samples_Wild_acorn_escape[i] = GetPhantomSample("Wild_acorn_escape");

			sample_wind_up_9sec = GetPhantomSample("wind_up_9sec");
			sample_ButtonClick = GetPhantomSample("Button_Boit");
			sample_FG_Awarded = GetPhantomSample("FGAwardedBell");

			// Every slot has a name here, so all 23 tile maps are created. The index order matches
			// the symbol numbers that CreateSymbolList uses.
			string[] tileMaps = new string[23]
			{
				string_BG_Wild, string_Sym_A, string_Sym_B, string_Sym_C, string_Sym_D, "BG_Sym_E", "BG_Sym_F", "BG_Sym_G", "BG_Sym_H", "BG_Sym_I",
				"BG_Sym_J", string_Sym_Bonus, string_FG_Wild, "FG_Sym_A", "FG_Sym_B", "FG_Sym_C", "FG_Sym_D", "FG_Sym_E", "FG_Sym_F", "FG_Sym_G",
				"FG_Sym_H", "FG_Sym_I", "FG_Sym_J"
			};
			for (int i = 0; i < 23; i++)
			{
				if (tileMaps[i].Length > 0)
					_animTileMaps_Symbols[i] = CreateAnimatingTileMap(tileMaps[i]);
				else
					_animTileMaps_Symbols[i] = null;
			}
		}

		/// <summary>
		/// Hides the base lookup by adding the _AECompData suffix, so "BG_Sym_Bonus" is requested
		/// as "BG_Sym_Bonus_AECompData". Calls made through this class's type use this version.
		/// </summary>
		public new AnimatingAEComposition GetAeComposition(string uniqueIdentifier)
		{
			return base.GetAeComposition(uniqueIdentifier + "_AECompData");
		}

		/// <summary>
		/// Looks up count samples named tag plus a 1-based index. For tag ap_rack and count 3 that
		/// gives ap_rack1, ap_rack2 and ap_rack3.
		/// </summary>
		private PhantomSample[] CreatePhantomSamples(string tag, int count)
		{
			var result = new PhantomSample[count];
			for (var i = 0; i < count; ++i)
				result[i] = GetPhantomSample(tag + (i + 1).ToString());
			return result;
		}

		/// <summary>
		/// Wraps a one-name tile map lookup in an AnimatingTileMap, passing null as its second
		/// argument.
		/// </summary>
		private AnimatingTileMap CreateAnimatingTileMap(string baseAssetName)
		{
			return new AnimatingTileMap(GetPhantomTileMap(new string[1] { baseAssetName }), null);
		}

		/// <summary>
		/// Creates a looping particle sprite (type 1) named sAttachLayer and puts it into layer
		/// iLayer of the composition. The simultaneous-animation flag is set on the whole
		/// composition, so when several calls target one composition the last call's value stands.
		/// The clone flag is set on that one layer only. The calls in this class ignore the
		/// returned sprite.
		/// </summary>
		private PhantomSprite AttachEFX(AnimatingAEComposition aeComp_AttachTo, int iLayer, string sAttachLayer, bool bLayersAnimateSimultaneously = true, bool bCloneInsteadOfReplace = false, bool bFullOffset = true, bool bKillOnStop = false)
		{
			PhantomSprite pSprite = CreateSprite(sAttachLayer, 1);
			pSprite.GetParticleSystem().SetLoopFlag(true);
			pSprite.GetParticleSystem().ActivateFullOffset(bFullOffset);
			pSprite.GetParticleSystem().bKillOnStop = bKillOnStop;

			aeComp_AttachTo.ReplaceLayerWithPhantomSprite(iLayer, pSprite);
			aeComp_AttachTo.SetAttachedLayersToAnimateSimultaneously(bLayersAnimateSimultaneously);
			aeComp_AttachTo.GetLayer(iLayer).SetShouldCloneInsteadOfReplaceReplacementLayer(bCloneInsteadOfReplace);
			return pSprite;
		}

		/// <summary>
		/// Adds the particle effects for a symbol number. 11 gets mid and back layers and is set to
		/// loop, 0 and 12 get the wild effects, 1 to 4 get one effect on layer 1, and other numbers
		/// get nothing. Only the two FG wild effects have kill-on-stop set.
		/// </summary>
		public void AttachSymbolEFX(int iSymbolType, AnimatingAEComposition aeComp_AttachTo)
		{
			switch (iSymbolType)
			{
				case 11:
					AttachEFX(aeComp_AttachTo, 2, "BG_Sym_Bonus_Mid", true, true);
					AttachEFX(aeComp_AttachTo, 0, "BG_Sym_Bonus_Back", true, true);
					aeComp_AttachTo.SetLoopFlag(true);
					break;
				case 0:
					AttachEFX(aeComp_AttachTo, 10, "BG_Sym_Wild_BackPixies", true, true);
					break;
				case 12:
					AttachEFX(aeComp_AttachTo, 18, "FG_Sym_Wild_BluePixie", true, true, true, true);
					AttachEFX(aeComp_AttachTo, 17, "FG_Sym_Wild_SparklesPixie", true, true, false, true);
					break;
				case 1:
					AttachEFX(aeComp_AttachTo, 1, "ATTACH_EFX_BG_Sym_A", true, true);
					break;
				case 2:
					AttachEFX(aeComp_AttachTo, 1, "ATTACH_EFX_BG_Sym_B", true, true);
					break;
				case 3:
					AttachEFX(aeComp_AttachTo, 1, "ATTACH_EFX_BG_Sym_C", true, true);
					break;
				case 4:
					AttachEFX(aeComp_AttachTo, 1, "ATTACH_EFX_BG_Sym_D", true, true);
					break;
			}
		}

		/// <summary>
		/// Pairs a symbol number with its tile map from InitializeAssets, so the number has to be
		/// within 0 to 22.
		/// </summary>
		private HydraSymbol CreateSymbol(int iSymbolIndex, float fWidth, float fHeight)
		{
			return new HydraSymbol(iSymbolIndex, _animTileMaps_Symbols[iSymbolIndex], fWidth, fHeight);
		}

		public HydraSymbol[] CreateSymbolList()
		{
			HydraSymbol hydraSymbol;
			HydraSymbol[] result = new HydraSymbol[23];
			for (int i = 0; i < 23; i++)
			{
				// Symbols 0 to 11 take their size from rect 56 and symbols 12 to 22 from rect 33,
				// so the BG and FG sets can differ in size.
				PhantomRect rect = Coords.GetRect((i < 12) ? 56 : 33);

				hydraSymbol = CreateSymbol(i, rect.w, rect.h);
				// Only the bonus symbol, number 11, gets SetRenderBehavior(true, true). Every
				// symbol gets the same 2000 animation duration.
				if (i == 11) hydraSymbol.SetRenderBehavior(true, true);
				hydraSymbol.SetAnimationDuration(2000f);
				result[i] = hydraSymbol;
			}

			return result;
		}
	}
}

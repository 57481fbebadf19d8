/*
 * Loads every asset one slot-game scene needs from a Phantom asset bundle and builds the sprites
 * that draw them. InitializeAssets fetches fonts, AE compositions, textures, particle systems,
 * samples and tile maps by name. It then pre-creates per-reel and per-row symbol animation
 * sprites, train engines, and queue-based pools of cart and carried-symbol sprites. Callers reach
 * these through Create*, Get*, Return* and Set* methods. The shared sprite grids are advanced each
 * frame by UpdateSymbolAnimationsAndOverlays, drawn inside nested clip rects by
 * DrawSymbolAnimations, and reset by the Kill* methods. Pools hand out queued sprites first and
 * build new ones only when a queue is empty.
 */
using System.Collections.Generic;
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.MonopolyReelRailroads
{
	// 모폴리 리일 레일로드스 에셋맵
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public partial class MonopolyReelRailroadsAssetMap : AssetMap
	{
		/// <summary>
		/// Round-robin cursor for GetNextTrainCartFromPool. It steps 0,1,2,3,4 and then wraps to 0,
		/// picking which of the five cart queues serves the next request.
		/// </summary>
		private int _iCurrentPoolType;

		#region Fonts
		private PhantomFont _font_GameTally;
		#endregion

		#region AERairomps
		private AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_FG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_IM_MonopolyReelRailroads_AECompData;
		private AnimatingAEComposition _aeComp_FG_IntroEnter_AECompData;
		private AnimatingAEComposition _aeComp_FG_IntroExit_AECompData;
		private AnimatingAEComposition _aeComp_FG_OutroEnter_AECompData;
		private AnimatingAEComposition _aeComp_FG_OutroExit_AECompData;
		private AnimatingAEComposition _aeComp_FG_Retrigger_AECompData;
		private AnimatingAEComposition _aeComp_ReelFrame_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_Wild_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Feat_Sym_BonusWild_Land_AECompData;
		private AnimatingAEComposition _aeComp_Feat_Sym_BonusWild_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Feat_Train_Precog_Lever_AECompData;
		private AnimatingAEComposition _aeComp_FG_Bkg_Ground_AECompData;
		private AnimatingAEComposition _aeComp_FG_Bkg_Rail_AECompData;
		private AnimatingAEComposition _aeComp_FG_Bkg_Mountains_AECompData;
		private AnimatingAEComposition _aeComp_FG_Outro_Idle_AECompData;
		private AnimatingAEComposition _aeComp_FG_Sym_Wild_Locked_Land_AECompData;
		private AnimatingAEComposition _aeComp_FG_Sym_Wild_Locked_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Land_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Bonus_Pay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Special_Pay_AECompData;
		/// <summary>
		/// One engine composition per train, indexed 0..3 and loaded from
		/// "Feat_Train_1".."Feat_Train_4". Each becomes the single engine sprite for that index in
		/// CreateTrainSprites.
		/// </summary>
		private AnimatingAEComposition[] _aeComps_TrainEngines = new AnimatingAEComposition[4];
		/// <summary>
		/// Index 0 is the engine, 1 is cart B and 2 is cart A, as filled in InitializeAssets.
		/// CreateSpriteFGBKGTrainCarts passes these objects straight to the factory, with no Clone.
		/// </summary>
		private AnimatingAEComposition[] _aeComps_FG_Carts = new AnimatingAEComposition[3];
		#endregion

		#region Textures
		private PhantomTexture _texture_RailroadSigns;
		private PhantomTexture _texture_TrainDropOff;
		private PhantomTexture _texture_SymbolNonStickyWild;
		private PhantomTexture _texture_SymbolStickyWild;
		private PhantomTexture _texture_SymbolStickyWildStuck;
		private PhantomTexture _texture_SymbolBonusWild;
		private PhantomTexture _texture_Lever;
		private PhantomTexture _texture_SymbolSpecial;
		private PhantomTexture _texture_SymbolBonus;
		private PhantomTexture _texture_FGTree;

		/// <summary>
		/// Index 0 is never loaded, so only slots 1..3 hold textures (the 10, 15 and 20 intro
		/// numbers). The matching sprite slot 0 stays null as well.
		/// </summary>
		private PhantomTexture[] _textures_FreeSpinsValue = new PhantomTexture[4];
		/// <summary>
		/// All four slots are loaded, holding the retrigger numbers 5, 10, 15 and 20 at indices
		/// 0..3.
		/// </summary>
		private PhantomTexture[] _textures_RetriggerValue = new PhantomTexture[4];
		private PhantomTexture[] _textures_BkgClouds = new PhantomTexture[2];
		/// <summary>
		/// Cart textures for cart types 0..4, loaded from "Feat_Train_Cart2" through
		/// "Feat_Train_Cart6". The drop-off cart uses "Feat_Train_Cart1" through
		/// _texture_TrainDropOff instead.
		/// </summary>
		private PhantomTexture[] _textures_TrainCarts = new PhantomTexture[5];
		#endregion

		#region Particles

		private PhantomParticleSystem _particle_Anticipation;
		private PhantomParticleSystem _particle_BG_Bkg_Ambient;
		private PhantomParticleSystem _particle_BG_Sym_Wild_Pay;
		private PhantomParticleSystem _particle_Feat_Train_Precog_Lights;
		private PhantomParticleSystem _particle_Feat_Train_Steam;
		private PhantomParticleSystem _particle_Feat_Train_WildJump;
		private PhantomParticleSystem _particle_FG_Intro_Enter;
		private PhantomParticleSystem _particle_FG_Outro_Back;
		private PhantomParticleSystem _particle_FG_Outro_BKG;
		private PhantomParticleSystem _particle_FG_Outro_Front;
		private PhantomParticleSystem _particle_FG_Outro_Middle;
		private PhantomParticleSystem _particle_FG_Sym_Wild_Locked_Land_Flares;
		private PhantomParticleSystem _particle_FG_Sym_Wild_Locked_Pay_Flares;
		private PhantomParticleSystem _particle_IM_Smoke;
		private PhantomParticleSystem _particle_IM_Smoke2;
		private PhantomParticleSystem _particle_IM_TextShines;
		private PhantomParticleSystem _particle_IM_TrainShines;
		private PhantomParticleSystem _particle_Sym_Bonus_Land_Gears;
		private PhantomParticleSystem _particle_Sym_Bonus_Pay_Gears;
		private PhantomParticleSystem _particle_Sym_Bonus_Pay_Smoke;
		private PhantomParticleSystem _particle_Sym_Special_Pay;
		#endregion

		#region Samples

		public PhantomSample sample_MTAnticipation;
		public PhantomSample sample_MTBonusBangup;
		public PhantomSample sample_MTBonusBangupStinger;
		public PhantomSample sample_MTBonusIntro;
		public PhantomSample sample_MTBonusLoop;
		public PhantomSample sample_MTBonusOutro;
		public PhantomSample sample_MTBonusTriggered;
		public PhantomSample sample_MTIntro;
		public PhantomSample sample_MTLargeJack;
		public PhantomSample sample_MTLargeStinger;
		public PhantomSample sample_MTMicroPay;
		public PhantomSample sample_MTSymbolSteamWhistleLand;
		public PhantomSample sample_MTSmallJack;
		public PhantomSample sample_MTSmallStinger;
		public PhantomSample sample_MTStinger;
		public PhantomSample sample_MTStoryboard;
		public PhantomSample sample_MTStoryboardAmb;
		public PhantomSample sample_MTFeatureTrainChuggingLoop;
		public PhantomSample sample_MTFeatureTrainActivateSteam;
		public PhantomSample sample_MTFeaturePrecog;
		public PhantomSample sample_MTBonusOutroTransOut;
		public PhantomSample sample_MTBonusOutroTransIn;
		public PhantomSample sample_MTBonusIntroCrossingBellLoop;
		public PhantomSample sample_MTBonusOutroSteamEngineLoop;
		public PhantomSample sample_MTBonusIntroTransIn;
		public PhantomSample sample_MTBonusIntroTransOut;
		public PhantomSample sample_MTSymbolSteamWhistle;
		public PhantomSample sample_MTFeatureCrossingArmsMove;
		public PhantomSample sample_MTFeatureAnticipation;
		public PhantomSample sample_MTReelStop;
		public PhantomSample sample_MTFeatureSmallArmMoveDown;
		public PhantomSample sample_MTFeatureSmallArmMoveUp;
		public PhantomSample sample_MTAmazingWin;
		public PhantomSample sample_MTExcellentWin;
		public PhantomSample sample_MTGoodWin;
		public PhantomSample sample_MTIncredibleWin;

		/// <summary>
		/// Five slots, each filled by its own GetPhantomSample call with the same sample name, so
		/// each slot can be played separately.
		/// </summary>
		public PhantomSample[] samples_MTSymbolWildTieLock = new PhantomSample[5];
		public PhantomSample[] samples_MTFeatureTrains = new PhantomSample[4];
		public PhantomSample[] samples_SmallPays = new PhantomSample[3];
		public PhantomSample[] samples_CounterLoops = new PhantomSample[3];
		public PhantomSample[] samples_BonusTrigs = new PhantomSample[3];

		#endregion

		#region Sprites

		/// <summary>
		/// Records every tally-font sprite made by CreateSpriteTallyFont, so NullFontSprites can
		/// release them together later.
		/// </summary>
		private List<PhantomSprite> _sprites_FontsCreated = new List<PhantomSprite>();

		#region PayAnimations

		/// <summary>
		/// One sprite per reel (0..4). These are reused for whichever symbol on that reel is
		/// paying, and repositioned by the caller.
		/// </summary>
		private PhantomSprite[] _sprites_SymbolBGWildPayAEComps = new PhantomSprite[5];
		private PhantomSprite[] _sprites_SymbolBGWildPayParticles = new PhantomSprite[5];
		private PhantomSprite[] _sprites_SymbolFGWildLockedPayParticles = new PhantomSprite[5];
		private PhantomSprite[] _sprites_SymbolFGWildLockedPayAEComps = new PhantomSprite[5];

		/// <summary>
		/// Three slots, indexed 0..2 by the caller. Each is a reused bonus-symbol animation.
		/// </summary>
		private PhantomSprite[] _sprites_SymbolBonusOverlays = new PhantomSprite[3];
		private PhantomSprite[] _sprites_SymbolBonusPayAEComps = new PhantomSprite[3];
		private PhantomSprite[] _sprites_SymbolBonusLandAEComps = new PhantomSprite[3];
		#endregion

		#region Trains

		/// <summary>
		/// Engine i is built from _aeComps_TrainEngines[i], and steam i is attached to its layer 2
		/// on each GetSpriteTrainEngineAndAttachParticles call.
		/// </summary>
		private PhantomSprite[] _sprites_TrainEngines = new PhantomSprite[4];
		private PhantomSprite[] _sprites_TrainEnginesSteam = new PhantomSprite[4];
		#endregion

		#region FreeSpins
		/// <summary>
		/// Four cloud sprites drawn from two textures. Even indices use texture 0 and odd indices
		/// use texture 1, and indices 2 and 3 are flipped horizontally.
		/// </summary>
		private PhantomSprite[] _sprites_FGClouds = new PhantomSprite[4];
		private PhantomSprite[] _sprites_FreeSpinsValue = new PhantomSprite[4];
		private PhantomSprite[] _sprites_RetriggerValue = new PhantomSprite[4];
		#endregion

		#region Multi Dimensional Arrays
		/// <summary>
		/// Jagged [reel][row] grids with five reels. Each inner array is allocated in
		/// InitializeAssets, and only rows 1..4 get sprites, so rows 0 and any out-of-range row
		/// must not be passed to the getters or to
		/// SetMidPositionOnFGLockedWildLandAndBonusWildPayAnimations.
		/// </summary>
		private PhantomSprite[][] _sprites_SymbolFGWildLockedLandAEComps = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_SymbolFGWildLockedLandSpikeAEComps = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_SymbolFGWildLockedLandParticles = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_SymbolBonusWildOverlays = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_SymbolBonusWildPayAEComps = new PhantomSprite[5][];
		/// <summary>
		/// The only grid with six rows, 0..5, and every slot starts as an empty PhantomSprite. The
		/// pay-animation grid below has five rows with row 0 left null, and only rows 1..4 are ever
		/// updated or drawn.
		/// </summary>
		private PhantomSprite[][] _sprites_OversizedOverlays = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_OversizedPayAnimations = new PhantomSprite[5][];
		private PhantomSprite[][] _sprites_SymbolBonusWildLandAEComps = new PhantomSprite[5][];
		#endregion

		#region Pools
		/// <summary>
		/// Queues of reusable carried-symbol sprites, 40 of each kind at start-up. They grow only
		/// when a caller returns more sprites than it took.
		/// </summary>
		private Queue<PhantomSprite> _sprites_SymbolPoolNonStickyWild = new Queue<PhantomSprite>();
		private Queue<PhantomSprite> _sprites_SymbolPoolStickyWild = new Queue<PhantomSprite>();
		private Queue<PhantomSprite> _sprites_SymbolPoolStickyWildStuck = new Queue<PhantomSprite>();
		private Queue<PhantomSprite> _sprites_SymbolPoolBonusWild = new Queue<PhantomSprite>();
		/// <summary>
		/// Drop-off carts, tagged with iCartType 5. ReturnTrainCartToPool uses that tag to route
		/// them back here rather than into _poolItems_TrainCartsPool.
		/// </summary>
		private Queue<MonopolyReelRailroadsCartPoolItem> _poolItems_TrainDropOffPool = new Queue<MonopolyReelRailroadsCartPoolItem>();
		/// <summary>
		/// One queue per cart type 0..4. The queues are created in CreateTrainSprites, so this
		/// array holds nulls until InitializeAssets has run.
		/// </summary>
		private Queue<MonopolyReelRailroadsCartPoolItem>[] _poolItems_TrainCartsPool = new Queue<MonopolyReelRailroadsCartPoolItem>[5];
		#endregion

		private PhantomSprite _sprite_SymbolSpecialPayAEComp;
		private PhantomSprite _sprite_SymbolSpecialOverlay;
		#endregion

		/// <summary>
		/// Fifteen tile maps per game mode, indexed by symbol ID in the order of the name list in
		/// InitializeAssets. Index 0 is "BG_Sym_Wild", 13 is "FG_Sym_Wild_Locked" and 14 is
		/// "Sym_BonusWild", the same IDs the carried-symbol pool switches on.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_BaseSymbols = new AnimatingTileMap[15];
		public AnimatingTileMap[] animTileMaps_FreeSymbols = new AnimatingTileMap[15];

		public MathLoader _mathLoader;

		#region Rects

		/// <summary>
		/// Clip rects read from the coordinate table at the end of InitializeAssets. The reel plate
		/// is coordinate 38 with its width multiplied by six.
		/// </summary>
		private PhantomRect _rect_ReelPlate;
		private PhantomRect _rect_Oversized;
		private PhantomRect _rect_SymbolSize;
		private PhantomRect _rect_SymbolOversize;
		#endregion

		public MonopolyReelRailroadsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
			// Do nothing.
		}

		/// <summary>
		/// Runs the base setup first, then loads raw assets by name. The sprite builders that
		/// follow read those asset fields, so the loading blocks must stay ahead of the sprite
		/// creation calls.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			// Base and free-spin lists are identical, so both modes map each symbol index to the
			// same tile map name.
			string[] tileMapTypeNames = new string[] {"BG_Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F",
				"Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_Bonus", "Sym_Special", "FG_Sym_Wild_Locked", "Sym_BonusWild"};

			string[] freeSpinTileMaptypeNames = new string[] {"BG_Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F",
				"Sym_G", "Sym_H", "Sym_I", "Sym_J", "Sym_Bonus", "Sym_Special", "FG_Sym_Wild_Locked", "Sym_BonusWild"};

			// Each index gets two separate AnimatingTileMap wrappers, one per mode, both with a
			// null second argument.
			for (int i = 0; i < 15; i++)
			{
				PhantomTileMap basePhantomTileMap = GetPhantomTileMap(tileMapTypeNames[i]);
				this.animTileMaps_BaseSymbols[i] = new AnimatingTileMap(basePhantomTileMap, null);
				PhantomTileMap freePhantomTileMap = GetPhantomTileMap(freeSpinTileMaptypeNames[i]);
				this.animTileMaps_FreeSymbols[i] = new AnimatingTileMap(freePhantomTileMap, null);
			}

			#region Fonts
			_font_GameTally = GetPhantomFont("Font1", "TallyFont_");
			#endregion
			#region AERairomps
			_aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
			_aeComp_FG_Bkg_AECompData = GetAeComposition("FG_Bkg_AECompData");
			// The intro exit is a Clone of the intro enter composition with its playback flipped,
			// so no separate exit asset is loaded. The outro pair below is built the same way.
			_aeComp_FG_IntroEnter_AECompData = GetAeComposition("FG_Intro_AECompData");
			_aeComp_FG_IntroExit_AECompData = _aeComp_FG_IntroEnter_AECompData.Clone();
			_aeComp_FG_IntroExit_AECompData.FlipPlayback();

			_aeComp_FG_OutroEnter_AECompData = GetAeComposition("FG_Outro_Enter_AECompData");
			_aeComp_FG_OutroExit_AECompData = _aeComp_FG_OutroEnter_AECompData.Clone();
			_aeComp_FG_OutroExit_AECompData.FlipPlayback();

			_aeComp_FG_Retrigger_AECompData = GetAeComposition("FG_Retrigger_AECompData");
			_aeComp_IM_MonopolyReelRailroads_AECompData = GetAeComposition("IM_MonopolyReelRailroads_AECompData");
			_aeComp_ReelFrame_AECompData = GetAeComposition("ReelFrame_AECompData");
			_aeComp_BG_Sym_Wild_Pay_AECompData = GetAeComposition("BG_Sym_Wild_Pay_AECompData");
			_aeComp_Feat_Sym_BonusWild_Land_AECompData = GetAeComposition("Feat_Sym_BonusWild_Land_AECompData");
			_aeComp_Feat_Sym_BonusWild_Pay_AECompData = GetAeComposition("Feat_Sym_BonusWild_Pay_AECompData");

			// i runs 1..4 to match the asset names, and the array index is i-1. For example,
			// "Feat_Train_3_AECompData" lands in slot 2.
			for (int i = 1; i <= 4; i++)
			{
				_aeComps_TrainEngines[i-1] = GetAeComposition("Feat_Train_" + i + "_AECompData");
			}
			_aeComp_Feat_Train_Precog_Lever_AECompData = GetAeComposition("Feat_Train_Precog_Lever_AECompData");
			_aeComps_FG_Carts[0] = GetAeComposition("FG_Bkg_Train_AECompData");
			_aeComps_FG_Carts[1] = GetAeComposition("FG_Bkg_Cart_B_AECompData");
			_aeComps_FG_Carts[2] = GetAeComposition("FG_Bkg_Cart_A_AECompData");
			_aeComp_FG_Bkg_Ground_AECompData = GetAeComposition("FG_Bkg_Ground_AECompData");
			_aeComp_FG_Bkg_Rail_AECompData = GetAeComposition("FG_Bkg_Rail_AECompData");
			_aeComp_FG_Bkg_Mountains_AECompData = GetAeComposition("FG_Bkg_Mountains_AECompData");
			_aeComp_FG_Outro_Idle_AECompData = GetAeComposition("FG_Outro_Idle_AECompData");
			// Only the outro idle composition is set to loop. CreateSpriteBonusTransOutIdle later
			// adds particles to this same object.
			_aeComp_FG_Outro_Idle_AECompData.SetLoopFlag(true);
			_aeComp_FG_Sym_Wild_Locked_Land_AECompData = GetAeComposition("FG_Sym_Wild_Locked_Land_AECompData");
			_aeComp_FG_Sym_Wild_Locked_Pay_AECompData = GetAeComposition("FG_Sym_Wild_Locked_Pay_AECompData");
			_aeComp_Sym_Bonus_Land_AECompData = GetAeComposition("Sym_Bonus_Land_AECompData");
			_aeComp_Sym_Bonus_Pay_AECompData = GetAeComposition("Sym_Bonus_Pay_AECompData");
			_aeComp_Sym_Special_Pay_AECompData = GetAeComposition("Sym_Special_Pay_AECompData");
			#endregion

			#region Textures
			_texture_RailroadSigns = GetPhantomTextureFromJSON("ReelFrame_Signs");
			_texture_TrainDropOff = GetPhantomTextureFromJSON("Feat_Train_Cart1");
			_texture_SymbolNonStickyWild = GetPhantomTextureFromJSON("BG_Sym_Wild");
			_texture_SymbolStickyWild = GetPhantomTextureFromJSON("FG_Sym_Wild");
			// Loaded by a separate call under the same name as the sticky wild, so the stuck-wild
			// sprites have their own texture field.
			_texture_SymbolStickyWildStuck = GetPhantomTextureFromJSON("FG_Sym_Wild");
			_texture_SymbolBonusWild = GetPhantomTextureFromJSON("Sym_BonusWild");
			_texture_Lever = GetPhantomTextureFromJSON("ReelFrame_Sign_Lever");
			_texture_SymbolSpecial = GetPhantomTextureFromJSON("Sym_Special");
			_texture_SymbolBonus = GetPhantomTextureFromJSON("Sym_Bonus");
			_texture_FGTree = GetPhantomTextureFromJSON("FG_Bkg_Tree");
			// The number is (i + 1) * 5: i=0 gives 5, i=1 gives 10, i=2 gives 15 and i=3 gives 20.
			// Free-spin values skip i=0, so their smallest is "FG_Intro_Number10", while retrigger
			// values load all four.
			for (int i = 0; i < 4; i++)
			{
				if (i != 0)
				{
					_textures_FreeSpinsValue[i] = GetPhantomTextureFromJSON("FG_Intro_Number" + ((i + 1) * 5));
				}
				_textures_RetriggerValue[i] = GetPhantomTextureFromJSON("FG_Retrigger_Number" + ((i + 1) * 5));
			}

			for (int i = 0; i < 2; i++)
			{
				// i=0 loads "FG_Bkg_Clouds2" and i=1 loads "FG_Bkg_Clouds3".
				_textures_BkgClouds[i] = GetPhantomTextureFromJSON("FG_Bkg_Clouds" + (i + 2));
			}

			// The asset suffix is i+1 and the slot is i-1. For example, i=1 loads
			// "Feat_Train_Cart2" into slot 0, and i=5 loads "Feat_Train_Cart6" into slot 4.
			for (int i = 1; i <= 5; i++)
			{
				_textures_TrainCarts[i-1] = GetPhantomTextureFromJSON("Feat_Train_Cart" + (i+1).ToString());
			}
			#endregion

			#region Particles
			_particle_Anticipation = GetParticleSystem("Anticipation");
			_particle_BG_Bkg_Ambient = GetParticleSystem("BG_Bkg_Ambient");
			_particle_BG_Sym_Wild_Pay = GetParticleSystem("BG_Sym_Wild_Pay");
			_particle_Feat_Train_Precog_Lights = GetParticleSystem("Feat_Train_Precog_Lights");
			_particle_Feat_Train_Steam = GetParticleSystem("Feat_Train_Steam");
			_particle_Feat_Train_WildJump = GetParticleSystem("Feat_Train_WildJump");
			_particle_FG_Intro_Enter = GetParticleSystem("FG_Intro_Enter");
			_particle_FG_Outro_Back = GetParticleSystem("FG_Outro_Back");
			_particle_FG_Outro_BKG = GetParticleSystem("FG_Outro_BKG");
			_particle_FG_Outro_Front = GetParticleSystem("FG_Outro_Front");
			_particle_FG_Outro_Middle = GetParticleSystem("FG_Outro_Middle");
			_particle_FG_Sym_Wild_Locked_Land_Flares = GetParticleSystem("FG_Sym_Wild_Locked_Land_Flares");
			_particle_FG_Sym_Wild_Locked_Pay_Flares = GetParticleSystem("FG_Sym_Wild_Locked_Pay_Flares");
			_particle_IM_Smoke = GetParticleSystem("IM_Smoke");
			_particle_IM_Smoke2 = GetParticleSystem("IM_Smoke2");
			_particle_IM_TextShines = GetParticleSystem("IM_TextShines");
			_particle_IM_TrainShines = GetParticleSystem("IM_TrainShines");
			_particle_Sym_Bonus_Land_Gears = GetParticleSystem("Sym_Bonus_Land_Gears");
			_particle_Sym_Bonus_Pay_Gears = GetParticleSystem("Sym_Bonus_Pay_Gears");
			_particle_Sym_Bonus_Pay_Smoke = GetParticleSystem("Sym_Bonus_Pay_Smoke");
			_particle_Sym_Special_Pay = GetParticleSystem("Sym_Special_Pay");
			#endregion
			#region Samples

			sample_MTAnticipation = GetPhantomSample("MTAnticipation");
			sample_MTBonusBangup = GetPhantomSample("MTBonusBangup");
			sample_MTBonusBangupStinger = GetPhantomSample("MTBonusBangupStinger");
			sample_MTBonusIntro = GetPhantomSample("MTBonusIntro");
			sample_MTBonusLoop = GetPhantomSample("MTBonusLoop");
			sample_MTBonusOutro = GetPhantomSample("MTBonusOutro");
			sample_MTBonusTriggered = GetPhantomSample("MTBonusTriggered");
			sample_MTIntro = GetPhantomSample("MTIntro");
			sample_MTLargeJack = GetPhantomSample("MTLargeJack");
			sample_MTLargeStinger = GetPhantomSample("MTLargeStinger");
			sample_MTMicroPay = GetPhantomSample("MTMicroPay");
			sample_MTSymbolSteamWhistleLand = GetPhantomSample("MTSymbolSteamWhistleLand");
			sample_MTSmallJack = GetPhantomSample("MTSmallJack");
			sample_MTSmallStinger = GetPhantomSample("MTSmallStinger");
			sample_MTStinger = GetPhantomSample("MTStinger");
			sample_MTStoryboard = GetPhantomSample("MTStoryboard");
			sample_MTStoryboardAmb = GetPhantomSample("MTStoryboardAmb");
			sample_MTFeatureTrainChuggingLoop = GetPhantomSample("MTFeatureTrainChuggingLoop");
			sample_MTFeatureTrainActivateSteam = GetPhantomSample("MTFeatureTrainActivateSteam");
			sample_MTFeaturePrecog = GetPhantomSample("MTFeaturePrecog");
			sample_MTBonusOutroTransOut = GetPhantomSample("MTBonusOutroTransOut");
			sample_MTBonusOutroTransIn = GetPhantomSample("MTBonusOutroTransIn");
			sample_MTBonusIntroCrossingBellLoop = GetPhantomSample("MTBonusIntroCrossingBellLoop");
			sample_MTBonusOutroSteamEngineLoop = GetPhantomSample("MTBonusOutroSteamEngineLoop");
			sample_MTBonusIntroTransIn = GetPhantomSample("MTBonusIntroTransIn");
			sample_MTBonusIntroTransOut = GetPhantomSample("MTBonusIntroTransOut");
			sample_MTSymbolSteamWhistle = GetPhantomSample("MTSymbolSteamWhistle");
			sample_MTFeatureCrossingArmsMove = GetPhantomSample("MTFeatureCrossingArmsMove");
			sample_MTFeatureAnticipation = GetPhantomSample("MTFeatureAnticipation");
			sample_MTReelStop = GetPhantomSample("MTReelStop");
			sample_MTFeatureSmallArmMoveDown = GetPhantomSample("MTFeatureSmallArmMoveDown");
			sample_MTFeatureSmallArmMoveUp = GetPhantomSample("MTFeatureSmallArmMoveUp");
			sample_MTAmazingWin = GetPhantomSample("MTAmazingWin");
			sample_MTExcellentWin = GetPhantomSample("MTExcellentWin");
			sample_MTGoodWin = GetPhantomSample("MTGoodWin");
			sample_MTIncredibleWin = GetPhantomSample("MTIncredibleWin");

			for (int i = 0; i < 5; i++)
			{
				samples_MTSymbolWildTieLock[i] = GetPhantomSample("MTSymbolWildTieLock");
			}
			// The three numbered sample families below follow one pattern: name suffix 1..3 goes
			// to array slot 0..2. The train samples do the same with suffix 1..4.
			for (int i = 1; i <= 3; i++)
			{
				samples_SmallPays[i - 1] = GetPhantomSample("MTSmallPay" + i);
			}
			for (int i = 1; i <= 3; i++)
			{
				samples_CounterLoops[i - 1] = GetPhantomSample("MTCounterLoop" + i);
			}
			for (int i = 1; i <= 3; i++)
			{
				samples_BonusTrigs[i - 1] = GetPhantomSample("MTBonusTrig" + i);
			}
			for (int i = 1; i <= 4; i++)
			{
				samples_MTFeatureTrains[i - 1] = GetPhantomSample("MTFeatureTrain" + i);
			}
			#endregion

			// Assigned before the sprite builders and rect lookups below, which read positions
			// through Coords.
			assetMapCoordLoader = GetCoordLoader("MonopolyReelRailroadsCoords");
			_mathLoader = GetMathLoader();

			// Everything from here down creates sprites from the assets loaded above. The pay and
			// overlay sprites for reels and bonus slots are built once and reused for the whole
			// session.
			_sprite_SymbolSpecialPayAEComp = CreateSpriteSymbolSpecialPay();
			_sprite_SymbolSpecialOverlay = CreateSpriteSymbolSpecialOverlay();
			for (int i = 0; i < 5; i++)
			{
				_sprites_SymbolBGWildPayAEComps[i] = CreateSpriteSymbolBGWildPayAEComp();
				_sprites_SymbolBGWildPayParticles[i] = CreateSpriteSymbolBGWildPay();
				_sprites_SymbolFGWildLockedPayParticles[i] = CreateSpriteSymbolFGWildLockedPayParticles();
				_sprites_SymbolFGWildLockedPayAEComps[i] = CreateSpriteSymbolFGWildLockedPay();
			}

			for (int i = 0; i < 3; i++)
			{
				_sprites_SymbolBonusOverlays[i] = CreateSpriteSymbolBonusOverlay();
				_sprites_SymbolBonusPayAEComps[i] = CreateSpriteSymbolBonusPay();
				_sprites_SymbolBonusLandAEComps[i] = CreateSpriteSymbolBonusLand();
			}

			// For each of the five reels this allocates the inner row arrays. Every overlay slot
			// 0..5 gets a blank sprite, but the animation grids get real sprites only at rows
			// 1..4.
			for (int i = 0; i < 5; i++)
			{
				_sprites_SymbolFGWildLockedLandAEComps[i] = new PhantomSprite[5];
				_sprites_SymbolFGWildLockedLandSpikeAEComps[i] = new PhantomSprite[5];
				_sprites_SymbolFGWildLockedLandParticles[i] = new PhantomSprite[5];
				_sprites_SymbolBonusWildOverlays[i] = new PhantomSprite[5];
				_sprites_OversizedOverlays[i] = new PhantomSprite[6];
				_sprites_OversizedPayAnimations[i] = new PhantomSprite[5];
				_sprites_SymbolBonusWildLandAEComps[i] = new PhantomSprite[5];
				_sprites_SymbolBonusWildPayAEComps[i] = new PhantomSprite[5];
				for (int j = 0; j < 6; j++)
				{
					_sprites_OversizedOverlays[i][j] = new PhantomSprite();
					// Rows 1..4 are the only ones populated. The update, draw and kill loops use
					// the same 1..4 range, so a row outside it would reach a null slot.
					if (j >= 1 && j <= 4)
					{
						_sprites_SymbolFGWildLockedLandAEComps[i][j] = CreateSpriteSymbolFGWildLockedLand();
						// A second land sprite for the same cell, built from the same composition
						// with every layer except the spike layers disabled. DrawSymbolAnimations
						// clips it separately from the full land sprite.
						_sprites_SymbolFGWildLockedLandSpikeAEComps[i][j] = CreateSpriteSymbolFGWildLockedLand(bShouldDisableAllLayersExceptSpike: true);
						_sprites_SymbolFGWildLockedLandParticles[i][j] = CreateSpriteSymbolFGWildLockedLandParticles();
						_sprites_SymbolBonusWildOverlays[i][j] = CreateSpriteSymbolBonusWild();
						_sprites_OversizedPayAnimations[i][j] = new PhantomSprite();
						_sprites_SymbolBonusWildLandAEComps[i][j] = CreateSpriteSymbolBonusWildLand();
						_sprites_SymbolBonusWildPayAEComps[i][j] = CreateSpriteSymbolBonusWildPay();
					}
				}
			}

			for (int i = 0; i < 4; i++)
			{
				// i % 2 picks the texture and i > 1 sets the flip. So i=0 is texture 0 unflipped,
				// 1 is texture 1 unflipped, 2 is texture 0 flipped and 3 is texture 1 flipped.
				_sprites_FGClouds[i] = CreateSpriteFGBackgroundClouds(i % 2, i > 1);
			}

			for (int i = 0; i < 4; i++)
			{
				// Index 0 is skipped because its texture was never loaded, so
				// GetSpriteFreeSpinsValue(0) returns null.
				if (i != 0)
				{
					_sprites_FreeSpinsValue[i] = CreateSpriteFreeSpinValue(i);
				}
				_sprites_RetriggerValue[i] = CreateSpriteRetriggerValue(i);
			}

			// Builds the engines, the steam sprites and both cart pools. It must run after the
			// train compositions, cart textures and steam particle are loaded.
			CreateTrainSprites();

			CreateSymbolSpritePools();

			// The plate spans six widths of coordinate 38, so a 200-wide entry gives a 1200-wide
			// clip. Coordinate 39 is the symbol size, which DrawSymbolAnimations also fetches
			// directly.
			PhantomRect reelPlateRect = Coords.GetRect(38);
			_rect_ReelPlate = new PhantomRect(reelPlateRect.x, reelPlateRect.y, reelPlateRect.w * 6, reelPlateRect.h);
			_rect_SymbolSize = Coords.GetRect(39);
			_rect_SymbolOversize = Coords.GetRect(61);
			_rect_Oversized = Coords.GetRect(60);
		}

		/// <summary>
		/// Releases every tally-font sprite and then nulls the tracking list itself.
		/// CreateSpriteTallyFont adds to that list, so it must not be called after this.
		/// </summary>
		public void NullFontSprites()
		{
			int iSprite = 0;

			for (iSprite = 0; iSprite < _sprites_FontsCreated.Count; iSprite++)
			{
				// Each sprite's own references are cleared before its list slot is nulled, and the
				// list is emptied only after the loop ends.
				_sprites_FontsCreated[iSprite].nullPointers();
				_sprites_FontsCreated[iSprite] = null;
			}

			_sprites_FontsCreated.Clear();
			_sprites_FontsCreated = null;
		}

		/// <summary>
		/// Each call builds its lever from a Clone of the lever composition, so several levers can
		/// animate on their own. The flip mirrors the sprite for the opposite side.
		/// </summary>
		public PhantomSprite CreateReelFramePrecogLever(PhantomPoint point, bool bShouldFlip)
		{
			PhantomSprite leverSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_Feat_Train_Precog_Lever_AECompData.Clone(), point, 1.0f);
			leverSprite.SetHorizontalFlip(bShouldFlip);
			return leverSprite;
		}

		public PhantomSprite CreateSpriteFGBKGMountain(PhantomPoint point)
		{
			// Mountains and rails use a Clone per call, while the base and free-spin backgrounds,
			// ground and reel frame pass the stored composition itself.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_FG_Bkg_Mountains_AECompData.Clone(), point, 1.0f);
		}

		public PhantomSprite CreateSpriteFGBKGTree()
		{
			// Placed at coordinate 20 and doubled in scale, the same scale the cloud sprites use.
			PhantomSprite treeSprite = PhantomSpriteFactory.CreateTextureSprite(_texture_FGTree, Coords.GetMidPoint(20), 1.0f);
			treeSprite.SetScale(2.0f);
			return treeSprite;
		}

		public PhantomSprite CreateSpriteFGBKGTrainCarts(int iIndex, PhantomPoint point)
		{
			// iIndex must be 0..2: 0 is the engine, 1 is cart B and 2 is cart A.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComps_FG_Carts[iIndex], point, 1.0f);
		}

		public PhantomSprite CreateSpriteFGBKGRail(PhantomPoint point)
		{
			PhantomSprite sprAnimation = PhantomSpriteFactory.CreateAnimatingAECompSprite(this._aeComp_FG_Bkg_Rail_AECompData.Clone(), point, 1.0f);
			return sprAnimation;
		}

		public PhantomSprite CreateReelFramePreCogLightsSprite(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Feat_Train_Precog_Lights, point, 1.0f, true, true);
		}

		/// <summary>
		/// Created with empty text at the origin. The sprite is recorded so NullFontSprites can
		/// clear it later.
		/// </summary>
		public PhantomSprite CreateSpriteTallyFont()
		{
			PhantomSprite spr = PhantomSpriteFactory.CreateFontSprite(_font_GameTally, new PhantomPoint(), 1.0f, "");
			_sprites_FontsCreated.Add(spr);

			return spr;
		}

		public PhantomSprite CreateSpriteBaseBackground(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Bkg_AECompData, point_Mid, 1.0f);
		}

		public PhantomSprite CreateSpriteFreeSpinsBackground(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Bkg_AECompData, point_Mid, 1.0f);
		}

		public PhantomSprite CreateSpriteFreeSpinsBackgroundGround(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Bkg_Ground_AECompData, point_Mid, 1.0f);
		}

		public PhantomSprite CreateSpriteReelFrame(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_ReelFrame_AECompData, point, 1.0f);
		}

		/// <summary>
		/// Edits the stored intro composition in place. It swaps layers 0, 1, 10 and 11 for smoke,
		/// text-shine and train-shine particles, and sets attached layers to animate in step before
		/// wrapping it in a sprite. ClearIntroMovie nulls this field, so the intro must be created
		/// before that call.
		/// </summary>
		public PhantomSprite CreateSpriteIntro(PhantomPoint point)
		{
			AnimatingAEComposition introAEComp = _aeComp_IM_MonopolyReelRailroads_AECompData;
			introAEComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(_particle_IM_Smoke, new PhantomPoint(), 1.0f, true, true));
			introAEComp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(_particle_IM_Smoke2, new PhantomPoint(), 1.0f, true, true));
			introAEComp.ReplaceLayerWithPhantomSprite(10, PhantomSpriteFactory.CreateParticleSprite(_particle_IM_TextShines, new PhantomPoint(), 1.0f, true, true));
			introAEComp.ReplaceLayerWithPhantomSprite(11, PhantomSpriteFactory.CreateParticleSprite(_particle_IM_TrainShines, new PhantomPoint(), 1.0f, true, true));
			introAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(introAEComp, point, 1.0f);
		}

		/// <summary>
		/// Drops this map's reference to the intro composition. Any sprite already built from it
		/// still holds its own reference.
		/// </summary>
		public void ClearIntroMovie()
		{
			this._aeComp_IM_MonopolyReelRailroads_AECompData = null;
		}

		public PhantomSprite CreateSpriteAmbientAnimation(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Bkg_Ambient, point, 1.0f, true, true);
		}

		/**
		 * 주어진 인덱스에 따라 보너스 Pay AEComp 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolBonusPayAEComp(int iIndex)
		{
			return _sprites_SymbolBonusPayAEComps[iIndex];
		}

		/**
		 * 주어진 인덱스에 따라 보너스 오버레이 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolBonusOverlay(int iIndex)
		{
			return _sprites_SymbolBonusOverlays[iIndex];
		}

		/**
		 * 주어진 릴과 행에 따라 보너스 와일드 오버레이 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolBonusWildOverlay(int iReelID, int iRowID)
		{
			// iRowID must be 1..4, since only those rows hold sprites. The other [reel][row]
			// getters below have the same range.
			return _sprites_SymbolBonusWildOverlays[iReelID][iRowID];
		}

		/**
		 * 주어진 인덱스에 따라 보너스 Land AEComp 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolBonusLandAEComp(int iIndex)
		{
			return _sprites_SymbolBonusLandAEComps[iIndex];
		}

		/**
		 * 주어진 릴과 행에 따라 보너스 와일드 Pay AEComp 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolBonusWildPayAEComp(int iReel, int iRow)
		{
			return _sprites_SymbolBonusWildPayAEComps[iReel][iRow];
		}

		/**
		 * 주어진 릴과 행에 따라 보너스 와일드 Land AEComp 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolBonusWildLandAEComp(int iReel, int iRow)
		{
			return _sprites_SymbolBonusWildLandAEComps[iReel][iRow];
		}

		/**
		 * 주어진 인덱스를 사용하여 잠긴 와일드 파티클을 반환합니다.
		 */
		public PhantomSprite GetSpriteSymbolFGWildLockedPayParticle(int iIndex)
		{
			return _sprites_SymbolFGWildLockedPayParticles[iIndex];
		}

		/**
		 * 주어진 인덱스에 따라 FG Locked Wild Pay AEComp 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolFGWildLockedPayAEComps(int iIndex)
		{
			return _sprites_SymbolFGWildLockedPayAEComps[iIndex];
		}

		/**
		 * 주어진 인덱스에 따라 FG Locked 와일드 Land AEComp 스프라이트 반환
		 */
		public PhantomSprite GetSpriteSymbolFGWildLockedLandAEComp(int iReelID, int iRowID)
		{
			return _sprites_SymbolFGWildLockedLandAEComps[iReelID][iRowID];
		}

		/**
		 * 주어진 인덱스를 사용하여 잠긴 와일드 Land Particles 반환
		 */
		public PhantomSprite GetSpriteSymbolFGWildLockedLandParticles(int iReelID, int iRowID)
		{
			return _sprites_SymbolFGWildLockedLandParticles[iReelID][iRowID];
		}

		/**
		 * 주어진 인덱스를 사용하여 Locked 와일드 Land Spike AEComp 반환
		 */
		public PhantomSprite GetSpriteSymbolFGWildLockedLandSpikeAEComp(int iReelID, int iRowID)
		{
			return _sprites_SymbolFGWildLockedLandSpikeAEComps[iReelID][iRowID];
		}

		/**
		 * FG 잠금 와일드 Land, Spike, 파티클과 보너스 와일드 Pay, Land 애니메이션의 중앙 위치를 지정합니다.
		 */
		public void SetMidPositionOnFGLockedWildLandAndBonusWildPayAnimations(int iReelID, int iRowID, PhantomPoint point)
		{
			// Moves all five per-cell animations for the cell to the same centre in one call, so
			// land, spike, particles, bonus-wild pay and bonus-wild land stay aligned. Both
			// indices must address a populated cell, reel 0..4 and row 1..4.
			_sprites_SymbolFGWildLockedLandAEComps[iReelID][iRowID].SetMidPosition(point);
			_sprites_SymbolFGWildLockedLandSpikeAEComps[iReelID][iRowID].SetMidPosition(point);
			_sprites_SymbolFGWildLockedLandParticles[iReelID][iRowID].SetMidPosition(point);
			_sprites_SymbolBonusWildPayAEComps[iReelID][iRowID].SetMidPosition(point);
			_sprites_SymbolBonusWildLandAEComps[iReelID][iRowID].SetMidPosition(point);
		}

		/**
		 * 주어진 인덱스를 사용하여 일반 와일드 Pay 파티클을 반환합니다.
		 */
		public PhantomSprite GetSpriteSymbolBGWildPayParticle(int iIndex)
		{
			return _sprites_SymbolBGWildPayParticles[iIndex];
		}

		/**
		 * 주어진 인덱스를 사용하여 일반 와일드 Pay AEComp 스프라이트를 반환합니다.
		 */
		public PhantomSprite GetSpriteSymbolBGWildPayAEComp(int iIndex)
		{
			return _sprites_SymbolBGWildPayAEComps[iIndex];
		}

		/**
		 * 특수 Pay AEComp 스프라이트를 반환합니다.
		 */
		public PhantomSprite GetSpriteSymbolSpecialPayAEComp()
		{
			return _sprite_SymbolSpecialPayAEComp;
		}

		/**
		 * 특수 오버레이 스프라이트를 반환합니다.
		 */
		public PhantomSprite GetSpriteSymbolSpecialOverlay()
		{
			return _sprite_SymbolSpecialOverlay;
		}

		/**
		 * 주어진 인덱스를 사용하여 FG 클라우드 스프라이트를 반환합니다.
		 */
		public PhantomSprite GetSpriteFGClouds(int iIndex)
		{
			return _sprites_FGClouds[iIndex];
		}

		/**
		 * 주어진 인덱스를 사용하여 Free Spins 값 스프라이트를 반환합니다.
		 */
		public PhantomSprite GetSpriteFreeSpinsValue(int iIndex)
		{
			// Valid indices are 1..3 here, and 0..3 for GetSpriteRetriggerValue.
			return _sprites_FreeSpinsValue[iIndex];
		}

		/**
		 * 주어진 인덱스를 사용하여 재트리거(Retrigger) FG 값 스프라이트 반환
		 */
		public PhantomSprite GetSpriteRetriggerValue(int iIndex)
		{
			return _sprites_RetriggerValue[iIndex];
		}

		/**
		 * 철도 표지판 스프라이트를 생성합니다.
		 */
		public PhantomSprite CreateSpriteRailroadSigns(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_RailroadSigns, point, 1.0f);
		}

		/**
		 * 보너스 예상(Anticipation) 파티클 스프라이트를 생성합니다.
		 */
		public PhantomSprite CreateSpriteFreeSpinsBonusAnticipation()
		{
			// Clones the particle system on each call, so several anticipation effects can run at
			// once.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Anticipation.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		/**
		 * 보너스 Land 애니메이션을 소멸시킴
		 */
		public void KillBonusLandAnimations()
		{
			// Each bonus land sprite has its queued actions cleared before the animation stops.
			// Its fade level is then set to zero to hide it.
			for (int i = 0; i < 3; i++)
			{
				_sprites_SymbolBonusLandAEComps[i].ClearActionsQueue();
				_sprites_SymbolBonusLandAEComps[i].StopAnimation();
				_sprites_SymbolBonusLandAEComps[i].SetFadeLevel(0.0f);
			}

			for (int i = 0; i < 5; i++)
			{
				// Covers only rows 1..4, matching the cells that were populated.
				for (int j = 1; j <= 4; j++)
				{
					_sprites_SymbolBonusWildLandAEComps[i][j].ClearActionsQueue();
					_sprites_SymbolBonusWildLandAEComps[i][j].StopAnimation();
					_sprites_SymbolBonusWildLandAEComps[i][j].SetFadeLevel(0.0f);
				}
			}
		}

		/**
		 * Pay 애니메이션을 소멸시키기
		 */
		public void KillSymbolPayAnimations()
		{
			// The special-symbol overlay is not touched here, and neither are the land animations
			// or the oversized overlays. Particle sprites are killed, while AE sprites are stopped
			// and faded to zero.
			_sprite_SymbolSpecialPayAEComp.StopAnimation();
			_sprite_SymbolSpecialPayAEComp.SetFadeLevel(0.0f);
			for (int i = 0; i < 5; i++)
			{
				_sprites_SymbolBGWildPayAEComps[i].StopAnimation();
				_sprites_SymbolBGWildPayAEComps[i].SetFadeLevel(0.0f);
				_sprites_SymbolBGWildPayParticles[i].KillParticles();
				_sprites_SymbolFGWildLockedPayParticles[i].KillParticles();
				_sprites_SymbolFGWildLockedPayAEComps[i].StopAnimation();
				_sprites_SymbolFGWildLockedPayAEComps[i].SetFadeLevel(0.0f);
			}

			for (int i = 0; i < 3; i++)
			{
				_sprites_SymbolBonusPayAEComps[i].StopAnimation();
				_sprites_SymbolBonusPayAEComps[i].SetFadeLevel(0.0f);
			}

			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 4; j++)
				{
					_sprites_SymbolBonusWildPayAEComps[i][j].StopAnimation();
					_sprites_SymbolBonusWildPayAEComps[i][j].SetFadeLevel(0.0f);
				}
			}
		}

		/**
		 * 모든 스프라이트 상태를 업데이트 합니다.
		 */
		public void UpdateSymbolAnimationsAndOverlays()
		{
			// Must be called each frame for the pre-built symbol sprites to advance. It covers
			// every grid slot, including overlays that SetOversizedOverlayLocation has replaced.
			_sprite_SymbolSpecialOverlay.Update();
			_sprite_SymbolSpecialPayAEComp.Update();
			for (int i = 0; i < 5; i++)
			{
				_sprites_SymbolBGWildPayAEComps[i].Update();
				_sprites_SymbolBGWildPayParticles[i].Update();
				_sprites_SymbolFGWildLockedPayParticles[i].Update();
				_sprites_SymbolFGWildLockedPayAEComps[i].Update();
			}
			for (int i = 0; i < 3; i++)
			{
				_sprites_SymbolBonusPayAEComps[i].Update();
				_sprites_SymbolBonusOverlays[i].Update();
				_sprites_SymbolBonusLandAEComps[i].Update();
			}
			for (int i = 0; i < 5; i++)
			{
				// Overlays are updated for all six rows, and the row-indexed animations only for
				// rows 1..4.
				for (int j = 0; j < 6; j++)
				{
					_sprites_OversizedOverlays[i][j].Update();
					if (j >= 1 && j <= 4)
					{
						_sprites_SymbolBonusWildPayAEComps[i][j].Update();
						_sprites_SymbolFGWildLockedLandAEComps[i][j].Update();
						_sprites_SymbolFGWildLockedLandSpikeAEComps[i][j].Update();
						_sprites_SymbolFGWildLockedLandParticles[i][j].Update();
						_sprites_SymbolBonusWildOverlays[i][j].Update();
						_sprites_OversizedPayAnimations[i][j].Update();
						_sprites_SymbolBonusWildLandAEComps[i][j].Update();
					}
				}
			}
		}

		/**
		 * 모든 애니메이션 오버레이, Pay 및 Land 애니메이션을 그립니다.
		 */
		public void DrawSymbolAnimations()
		{
			// Draws in a fixed order. Each AddClipRect is matched by a RemoveLastClipRectAdded,
			// and the clip pushed before the second block stays active until the last line. Adding
			// or removing a draw call means keeping that pairing intact.
			for (int i = 0; i < 5; i++)
			{
				PhantomPoint pos = _sprites_SymbolBGWildPayAEComps[i].GetMidPosition();
				PhantomRect rect, windowRect = new PhantomRect();
				// Clips to a symbol-sized rect centred on the sprite's current position. For
				// example, with centre (300, 400) and a 150x120 symbol, the rect spans 225..375 by
				// 340..460.
				rect = windowRect.CreateRectFromCenterCoord(pos.x, pos.y, Coords.GetRect(39).w, Coords.GetRect(39).h);
				DrawUtils.AddClipRect(rect);
				_sprites_SymbolBGWildPayAEComps[i].Draw();
				DrawUtils.RemoveLastClipRectAdded();
				// The wild pay particles are drawn after the clip is popped, so they can extend
				// past the symbol's cell.
				_sprites_SymbolBGWildPayParticles[i].Draw();

				pos = _sprites_SymbolFGWildLockedPayAEComps[i].GetMidPosition();
				PhantomRect rectFGLockedWildPayAEComp;
				rectFGLockedWildPayAEComp = new PhantomRect();
				rect = rectFGLockedWildPayAEComp.CreateRectFromCenterCoord(pos.x, pos.y, _rect_SymbolSize.w, _rect_SymbolSize.h);
				// Both the locked-wild pay animation and its particles are drawn inside the same
				// symbol-sized clip.
				DrawUtils.AddClipRect(rect);
				_sprites_SymbolFGWildLockedPayAEComps[i].Draw();
				_sprites_SymbolFGWildLockedPayParticles[i].Draw();
				DrawUtils.RemoveLastClipRectAdded();
			}
			// Everything from here to the final line is clipped to the whole reel plate, with the
			// per-cell clips nested inside it.
			DrawUtils.AddClipRect(_rect_ReelPlate);
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 4; j++)
				{
					PhantomPoint pos = _sprites_SymbolFGWildLockedLandAEComps[i][j].GetMidPosition();
					PhantomRect rect, rectFGLockedWildLandBlowup = new PhantomRect();
					// The locked-wild land animation uses the larger oversize rect, so it can
					// spill past one symbol while staying within the reel plate.
					rect = rectFGLockedWildLandBlowup.CreateRectFromCenterCoord(pos.x, pos.y, _rect_SymbolOversize.w, _rect_SymbolOversize.h);
					DrawUtils.AddClipRect(rect);
					_sprites_SymbolFGWildLockedLandAEComps[i][j].Draw();
					DrawUtils.RemoveLastClipRectAdded();
				}
			}
			// Overlays are drawn for rows 0..5. Bonus-wild land and oversized pay animations are
			// drawn only for rows 1..4, where those grids hold sprites.
			for (int i = 0; i < 5; i++)
			{
				for (int j = 0; j < 6; j++)
				{
					_sprites_OversizedOverlays[i][j].Draw();
					if (j >= 1 && j <= 4)
					{
						_sprites_SymbolBonusWildLandAEComps[i][j].Draw();
						_sprites_OversizedPayAnimations[i][j].Draw();
					}
				}
			}
			for (int i = 0; i < 3; i++)
			{
				_sprites_SymbolBonusLandAEComps[i].Draw();
			}
			for (int i = 0; i < 5; i++)
			{
				for (int j = 1; j <= 4; j++)
				{
					PhantomPoint pos = _sprites_SymbolFGWildLockedLandSpikeAEComps[i][j].GetMidPosition();
					PhantomRect rect, rectFGLockedWildSpike = new PhantomRect();
					// The spike clip is centred one symbol height above the cell and sized by
					// coordinate 60. For example, a cell centred at y=400 with a 120-high symbol
					// gives a clip centred at y=280.
					rect = rectFGLockedWildSpike.CreateRectFromCenterCoord(pos.x, pos.y - _rect_SymbolSize.h, _rect_Oversized.w, _rect_Oversized.h);
					DrawUtils.AddClipRect(rect);
					_sprites_SymbolFGWildLockedLandSpikeAEComps[i][j].Draw();
					DrawUtils.RemoveLastClipRectAdded();
					// The land particles are drawn after the spike clip is popped, so only the
					// reel plate clip limits them.
					_sprites_SymbolFGWildLockedLandParticles[i][j].Draw();
				}
			}
			// Pops the reel plate clip pushed before the land loop.
			DrawUtils.RemoveLastClipRectAdded();
		}

		/// <summary>
		/// The transition and retrigger sprites below pass 0.0f as the third factory argument,
		/// while most background sprites pass 1.0f.
		/// </summary>
		public PhantomSprite CreateSpriteBonusTransInEnter(PhantomPoint point_Center)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_IntroEnter_AECompData, point_Center, 0.0f);
		}

		public PhantomSprite CreateSpriteBonusTransInExit(PhantomPoint point_Center)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_IntroExit_AECompData, point_Center, 0.0f);
		}

		public PhantomSprite CreateSpriteBonusTransOutEnter(PhantomPoint point_Center)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_OutroEnter_AECompData, point_Center, 0.0f);
		}

		public PhantomSprite CreateSpriteBonusTransOutIdle(PhantomPoint point_Center)
		{
			// Edits the stored looping outro composition in place. It swaps layers 12, 22, 25 and
			// 31 for the background, back, middle and front particle sprites before wrapping it in
			// a sprite.
			AnimatingAEComposition bkgAECompTransOut = _aeComp_FG_Outro_Idle_AECompData;
			bkgAECompTransOut.ReplaceLayerWithPhantomSprite(12, PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_BKG, new PhantomPoint(), 1.0f, true, true));
			bkgAECompTransOut.ReplaceLayerWithPhantomSprite(22, PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Back, new PhantomPoint(), 1.0f, true, true));
			bkgAECompTransOut.ReplaceLayerWithPhantomSprite(25, PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Middle, new PhantomPoint(), 1.0f, true, true));
			bkgAECompTransOut.ReplaceLayerWithPhantomSprite(31, PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Front, new PhantomPoint(), 1.0f, true, true));
			bkgAECompTransOut.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(bkgAECompTransOut, point_Center, 0.0f);
		}

		public PhantomSprite CreateSpriteBonusTransOutExit(PhantomPoint point_Center)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_OutroExit_AECompData, point_Center, 0.0f);
		}

		public PhantomSprite CreateSpriteFreeSpinsRetrigger(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Retrigger_AECompData, point, 0.0f);
		}

		/// <summary>
		/// Returns the one pre-built engine sprite for iRow (0..3), not a new one. Repeated calls
		/// reconfigure that same sprite, setting its flip and attaching the matching steam sprite
		/// to layer 2 of the engine's composition.
		/// </summary>
		public PhantomSprite GetSpriteTrainEngineAndAttachParticles(int iRow, bool bShouldFlip)
		{
			AnimatingAEComposition engineAndSteamAEComp = this._sprites_TrainEngines[iRow].GetAEComp();

			// The steam is mirrored by setting its XScale to -1 rather than calling
			// SetHorizontalFlip, so it faces the same way as the flipped engine.
			float xScaleForSteam = bShouldFlip ? -1 : 1;
			this._sprites_TrainEngines[iRow].SetHorizontalFlip(bShouldFlip);
			this._sprites_TrainEnginesSteam[iRow].XScale = xScaleForSteam;

			engineAndSteamAEComp.ReplaceLayerWithPhantomSprite(2, this._sprites_TrainEnginesSteam[iRow]);

			return this._sprites_TrainEngines[iRow];
		}

		/// <summary>
		/// Takes a queued drop-off cart if one is available. Otherwise it builds a new one tagged
		/// with type 5, so ReturnTrainCartToPool sends it to the drop-off queue.
		/// </summary>
		public MonopolyReelRailroadsCartPoolItem GetTrainCartHolderFromPool()
		{
			MonopolyReelRailroadsCartPoolItem trainCartPool;
			if (this._poolItems_TrainDropOffPool.Count > 0)
			{
				trainCartPool = this._poolItems_TrainDropOffPool.Dequeue();
			}
			else
			{
				trainCartPool = new MonopolyReelRailroadsCartPoolItem();
				trainCartPool.iCartType = 5;
				trainCartPool.sprite_TrainCart = CreateSpriteTrainDropOff();
			}

			return trainCartPool;
		}

		/// <summary>
		/// Hands out carts in type order 0,1,2,3,4,0,… no matter what was returned. If the current
		/// type's queue is empty, a new item of that type is built, so the cursor always advances.
		/// </summary>
		public MonopolyReelRailroadsCartPoolItem GetNextTrainCartFromPool()
		{
			MonopolyReelRailroadsCartPoolItem trainCartPool;

			if (this._poolItems_TrainCartsPool[_iCurrentPoolType].Count > 0)
			{
				trainCartPool = this._poolItems_TrainCartsPool[_iCurrentPoolType].Dequeue();
			}
			else
			{
				trainCartPool = new MonopolyReelRailroadsCartPoolItem();
				trainCartPool.iCartType = _iCurrentPoolType;
				trainCartPool.sprite_TrainCart = CreateSpriteTrainCarts(_iCurrentPoolType);
			}

			// The cursor wraps after type 4. For example, with the cursor at 4, this call serves
			// type 4 and the next call serves type 0.
			_iCurrentPoolType++;

			if (_iCurrentPoolType > 4)
			{
				_iCurrentPoolType = 0;
			}

			return trainCartPool;
		}

		/// <summary>
		/// Maps symbol IDs to pools: 0 is the non-sticky wild, 13 the sticky wild and 14 the bonus
		/// wild. An empty pool causes a fresh sprite to be built.
		/// </summary>
		public PhantomSprite GetCarriedSymbolFromPool(int iSymbolID)
		{
			PhantomSprite carryingSprite = null;
			switch (iSymbolID)
			{
				case 0:
					if (this._sprites_SymbolPoolNonStickyWild.Count > 0)
					{
						carryingSprite = this._sprites_SymbolPoolNonStickyWild.Dequeue();
					}
					else
					{
						carryingSprite = CreateSpriteSymbolNonStickyWild();
					}
					break;
				case 13:
					if (this._sprites_SymbolPoolStickyWild.Count > 0)
					{
						carryingSprite = this._sprites_SymbolPoolStickyWild.Dequeue();
					}
					else
					{
						carryingSprite = CreateSpriteSymbolStickyWild();
					}
					break;
				case 14:
					if (this._sprites_SymbolPoolBonusWild.Count > 0)
					{
						carryingSprite = this._sprites_SymbolPoolBonusWild.Dequeue();
					}
					else
					{
						carryingSprite = CreateSpriteSymbolBonusWild();
					}
					break;
			}

			// Any other symbol ID leaves carryingSprite null, and that null is returned.
			return carryingSprite;
		}

		/// <summary>
		/// Draws on a separate pool from GetCarriedSymbolFromPool, building a new stuck-wild sprite
		/// when the queue is empty.
		/// </summary>
		public PhantomSprite GetStickyWildStuckFromPool()
		{
			PhantomSprite carryingSprite = null;
			if (this._sprites_SymbolPoolStickyWildStuck.Count > 0)
			{
				carryingSprite = this._sprites_SymbolPoolStickyWildStuck.Dequeue();
			}
			else
			{
				carryingSprite = CreateSpriteSymbolStickyWildStuck();
			}

			return carryingSprite;
		}

		/// <summary>
		/// Enqueues the sprite as given, with no action-queue clearing and no type check.
		/// </summary>
		public void ReturnStickyWildStuckToPool(PhantomSprite sprite)
		{
			this._sprites_SymbolPoolStickyWildStuck.Enqueue(sprite);
		}

		/// <summary>
		/// Routing depends only on iCartType: 5 goes to the drop-off queue and 0..4 go to the
		/// matching cart queue.
		/// </summary>
		public void ReturnTrainCartToPool(MonopolyReelRailroadsCartPoolItem poolItem)
		{
			if (poolItem.iCartType == 5)
			{
				this._poolItems_TrainDropOffPool.Enqueue(poolItem);
			}
			else
			{
				this._poolItems_TrainCartsPool[poolItem.iCartType].Enqueue(poolItem);
			}
		}

		/// <summary>
		/// The sprite's queued actions are cleared before the switch. For an ID other than 0, 13 or
		/// 14 the sprite is cleared but not enqueued.
		/// </summary>
		public void ReturnCarriedSymbolToPool(PhantomSprite sprite, int iSymbolID)
		{
			sprite.ClearActionsQueue();
			switch (iSymbolID)
			{
				case 0:
					this._sprites_SymbolPoolNonStickyWild.Enqueue(sprite);
					break;
				case 13:
					this._sprites_SymbolPoolStickyWild.Enqueue(sprite);
					break;
				case 14:
					this._sprites_SymbolPoolBonusWild.Enqueue(sprite);
					break;
			}
		}

		public PhantomSprite CreateSpriteTransInIdleParticle(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Intro_Enter, point, 1.0f, true, true);
		}

		/// <summary>
		/// Clones the wild-jump particle system per call, so several transfers can overlap.
		/// </summary>
		public PhantomSprite CreateSpriteSymbolWildTransferParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Feat_Train_WildJump.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		/// <summary>
		/// Returns the longer of the wild-jump particle's estimated duration and the locked-wild
		/// land animation. For example, 0.8 and 1.5 gives 1.5.
		/// </summary>
		public float GetTransferParticleMaxDuration()
		{
			float retVal = _particle_Feat_Train_WildJump.GetEstimatedDuration();

			float aecompDur = _aeComp_FG_Sym_Wild_Locked_Land_AECompData.GetAnimationDuration(-1, -1, -1.0f);

			if (aecompDur > retVal)
			{
				retVal = aecompDur;
			}

			return retVal;
		}

		/// <summary>
		/// The AE duration is added and then subtracted, so the result works out to the gears
		/// particle's estimated duration. For example, 1.2 + (2.0 − 1.2) = 2.0.
		/// </summary>
		public float GetBonusLandAnimationDuration()
		{
			return _aeComp_Sym_Bonus_Land_AECompData.GetAnimationDuration(-1, -1, -1.0f) + (_particle_Sym_Bonus_Land_Gears.GetEstimatedDuration() - _aeComp_Sym_Bonus_Land_AECompData.GetAnimationDuration(-1, -1, -1.0f));
		}

		public float GetBonusWildLandAnimationDuration()
		{
			return _aeComp_Feat_Sym_BonusWild_Land_AECompData.GetAnimationDuration(-1, -1, -1.0f);
		}

		public float GetLockedWildLandAniamtionDuration()
		{
			return _aeComp_FG_Sym_Wild_Locked_Land_AECompData.GetAnimationDuration(-1, -1, -1.0f);
		}

		public PhantomSprite GetLeverSprite(PhantomPoint point)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_Lever, point, 1.0f);
		}

		/// <summary>
		/// Replaces the grid slot with the caller's sprite, which UpdateSymbolAnimationsAndOverlays
		/// and DrawSymbolAnimations then update and draw every frame. iRowID may be 0..5 here.
		/// </summary>
		public void SetOversizedOverlayLocation(PhantomSprite sprite, int iReelID, int iRowID)
		{
			this._sprites_OversizedOverlays[iReelID][iRowID] = sprite;
		}

		/// <summary>
		/// The pay grid has rows 0..4, but only rows 1..4 are updated and drawn, so a sprite stored
		/// at row 0 is never shown.
		/// </summary>
		public void SetOversizedPayLocation(PhantomSprite sprite, int iReelID, int iRowID)
		{
			this._sprites_OversizedPayAnimations[iReelID][iRowID] = sprite;
		}

		/// <summary>
		/// For free-spin values iIndex must be 1..3, because the slot 0 texture is never loaded.
		/// </summary>
		private PhantomSprite CreateSpriteFreeSpinValue(int iIndex)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_textures_FreeSpinsValue[iIndex], new PhantomPoint(), 1.0f);
		}

		private PhantomSprite CreateSpriteRetriggerValue(int iIndex)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_textures_RetriggerValue[iIndex], new PhantomPoint(), 1.0f);
		}

		/// <summary>
		/// Each call gets its own Clone of the composition with its own gears and smoke particles.
		/// Gears go on layer 2 and smoke on layer 12, set to animate with the composition.
		/// </summary>
		private PhantomSprite CreateSpriteSymbolBonusWildPay()
		{
			AnimatingAEComposition bonusWildPayAEComp = _aeComp_Feat_Sym_BonusWild_Pay_AECompData.Clone();
			bonusWildPayAEComp.ReplaceLayerWithPhantomSprite(2, CreateSpriteBonusPayGears());
			bonusWildPayAEComp.ReplaceLayerWithPhantomSprite(12, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Pay_Smoke.Clone(), new PhantomPoint(), 1.0f, true, true));
			bonusWildPayAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(bonusWildPayAEComp, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolBonusWildLand()
		{
			AnimatingAEComposition bonusWildLandAEComp = _aeComp_Feat_Sym_BonusWild_Land_AECompData.Clone();
			bonusWildLandAEComp.ReplaceLayerWithPhantomSprite(2, CreateSpriteBonusLandGears());
			bonusWildLandAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(bonusWildLandAEComp, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolBGWildPay()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Sym_Wild_Pay.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		private PhantomSprite CreateSpriteSymbolBGWildPayAEComp()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Sym_Wild_Pay_AECompData.Clone(), new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolFGWildLockedPayParticles()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Sym_Wild_Locked_Pay_Flares.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		private PhantomSprite CreateSpriteSymbolFGWildLockedPay()
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Sym_Wild_Locked_Pay_AECompData.Clone(), new PhantomPoint(), 0.0f);
		}

		/// <summary>
		/// The spike variant disables layers 0..20 except 6, 12, 13 and 14. For example, layer 5 is
		/// disabled and layer 13 stays on.
		/// </summary>
		private PhantomSprite CreateSpriteSymbolFGWildLockedLand(bool bShouldDisableAllLayersExceptSpike = false)
		{
			AnimatingAEComposition fgWildLockedLandAEComp = _aeComp_FG_Sym_Wild_Locked_Land_AECompData.Clone();
			if (bShouldDisableAllLayersExceptSpike)
			{
				for (int i = 0; i < 21; i++)
				{
					if (i != 6 && i != 12 && i != 13 && i != 14)
					{
						fgWildLockedLandAEComp.SetLayerDisabled(i, true);
					}
				}
			}
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(fgWildLockedLandAEComp, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolFGWildLockedLandParticles()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Sym_Wild_Locked_Land_Flares.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		/// <summary>
		/// The special-pay particles replace layer 16 of a cloned composition. This runs once, for
		/// the single special-pay sprite.
		/// </summary>
		private PhantomSprite CreateSpriteSymbolSpecialPay()
		{
			AnimatingAEComposition specialPayAEComp = _aeComp_Sym_Special_Pay_AECompData.Clone();
			specialPayAEComp.ReplaceLayerWithPhantomSprite(16, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Special_Pay.Clone(), new PhantomPoint(), 1.0f, true, true));
			specialPayAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(specialPayAEComp, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolSpecialOverlay()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_SymbolSpecial, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolBonusPay()
		{
			// Same layer-2 gear swap as the bonus-wild pay sprite, but the smoke goes on layer 10
			// instead of 12.
			AnimatingAEComposition bonusPayAEComp = _aeComp_Sym_Bonus_Pay_AECompData.Clone();
			bonusPayAEComp.ReplaceLayerWithPhantomSprite(2, CreateSpriteBonusPayGears());
			bonusPayAEComp.ReplaceLayerWithPhantomSprite(10, PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Pay_Smoke.Clone(), new PhantomPoint(), 1.0f, true, true));
			bonusPayAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(bonusPayAEComp, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolBonusOverlay()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_SymbolBonus, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteSymbolBonusLand()
		{
			AnimatingAEComposition bonusLandAEComp = _aeComp_Sym_Bonus_Land_AECompData.Clone();
			bonusLandAEComp.ReplaceLayerWithPhantomSprite(2, CreateSpriteBonusLandGears());
			bonusLandAEComp.SetAttachedLayersToAnimateSimultaneously(true);
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(bonusLandAEComp, new PhantomPoint(), 0.0f);
		}

		private PhantomSprite CreateSpriteBonusLandGears()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Land_Gears.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		private PhantomSprite CreateSpriteBonusPayGears()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Pay_Gears.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		private PhantomSprite CreateSpriteTrainDropOff()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_TrainDropOff, new PhantomPoint(), 1.0f);
		}

		/// <summary>
		/// Sets attached-layer animation on the stored engine composition itself and wraps it
		/// without a Clone, so each engine index gets exactly one sprite.
		/// </summary>
		private PhantomSprite CreateSpriteTrainEngine(int iIndex)
		{
			this._aeComps_TrainEngines[iIndex].SetAttachedLayersToAnimateSimultaneously(true);

			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComps_TrainEngines[iIndex], new PhantomPoint(), 1.0f);
		}

		private PhantomSprite CreateSpriteTrainEngineSteam()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Feat_Train_Steam.Clone(), new PhantomPoint(), 1.0f, true, true);
		}

		private PhantomSprite CreateSpriteTrainCarts(int iIndex)
		{
			return PhantomSpriteFactory.CreateTextureSprite(_textures_TrainCarts[iIndex], new PhantomPoint(), 1.0f);
		}

		private PhantomSprite CreateSpriteSymbolNonStickyWild()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_SymbolNonStickyWild, new PhantomPoint(), 1.0f);
		}

		private PhantomSprite CreateSpriteSymbolStickyWild()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_SymbolStickyWild, new PhantomPoint(), 1.0f);
		}

		private PhantomSprite CreateSpriteSymbolStickyWildStuck()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_SymbolStickyWildStuck, new PhantomPoint(), 1.0f);
		}

		private PhantomSprite CreateSpriteSymbolBonusWild()
		{
			return PhantomSpriteFactory.CreateTextureSprite(_texture_SymbolBonusWild, new PhantomPoint(), 1.0f);
		}

		/// <summary>
		/// Positioned at coordinate 18 and doubled in scale. iIndex must be 0 or 1, the two loaded
		/// cloud textures.
		/// </summary>
		private PhantomSprite CreateSpriteFGBackgroundClouds(int iIndex, bool bShouldFlip)
		{
			PhantomSprite sprBkgClouds = PhantomSpriteFactory.CreateTextureSprite(_textures_BkgClouds[iIndex], Coords.GetMidPoint(18), 1.0f);
			sprBkgClouds.SetScale(2.0f);
			sprBkgClouds.SetHorizontalFlip(bShouldFlip);
			return sprBkgClouds;
		}

		/// <summary>
		/// Fills each of the four symbol pools with 40 sprites up front, so early requests need not
		/// create sprites during play.
		/// </summary>
		private void CreateSymbolSpritePools()
		{
			for (int i = 0; i < 40; i++)
			{
				this._sprites_SymbolPoolNonStickyWild.Enqueue(CreateSpriteSymbolNonStickyWild());
				this._sprites_SymbolPoolStickyWild.Enqueue(CreateSpriteSymbolStickyWild());
				this._sprites_SymbolPoolBonusWild.Enqueue(CreateSpriteSymbolBonusWild());
				this._sprites_SymbolPoolStickyWildStuck.Enqueue(CreateSpriteSymbolStickyWildStuck());
			}
		}

		/// <summary>
		/// The steam for index i is created before engine i. The two are paired later by index in
		/// GetSpriteTrainEngineAndAttachParticles.
		/// </summary>
		private void CreateTrainSprites()
		{
			for (int i = 0; i < 4; i++)
			{
				this._sprites_TrainEnginesSteam[i] = CreateSpriteTrainEngineSteam();
				this._sprites_TrainEngines[i] = CreateSpriteTrainEngine(i);
			}

			for (int j = 0; j < 5; j++)
			{
				// Each of the five cart queues is allocated here and given five carts of its own
				// type. GetNextTrainCartFromPool relies on these queues existing.
				this._poolItems_TrainCartsPool[j] = new Queue<MonopolyReelRailroadsCartPoolItem>();
				for (int i = 0; i < 5; i++)
				{
					MonopolyReelRailroadsCartPoolItem cartPool = new MonopolyReelRailroadsCartPoolItem();
					cartPool.iCartType = j;
					cartPool.sprite_TrainCart = CreateSpriteTrainCarts(j);
					this._poolItems_TrainCartsPool[j].Enqueue(cartPool);
				}
			}

			// Twenty drop-off carts, each tagged type 5, are queued up front.
			for (int i = 0; i < 20; i++)
			{
				MonopolyReelRailroadsCartPoolItem cartPool = new MonopolyReelRailroadsCartPoolItem();
				cartPool.iCartType = 5;
				cartPool.sprite_TrainCart = CreateSpriteTrainDropOff();
				this._poolItems_TrainDropOffPool.Enqueue(cartPool);
			}
		}
	}
}

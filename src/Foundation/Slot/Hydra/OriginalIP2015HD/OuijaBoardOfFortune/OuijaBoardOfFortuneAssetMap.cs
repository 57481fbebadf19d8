/*
 * Loads and holds the assets one slot game draws from, and builds sprites and animation modules
 * from them. InitializeAssets looks up compositions, particle systems, sounds, fonts, coordinates,
 * math and payline data by name and fills the symbol arrays in one fixed symbol order. It then
 * puts particle sprites into chosen layers of several compositions, and it builds and registers
 * two change-bet warning modules. The public Create and Get methods later turn the stored assets
 * into new sprites, textures or modules. The change-bet methods share the warning sprite field,
 * which GetChangeBetWarningModule must set before the disable, mouseover and button-sound methods
 * use it.
 */
using System.Collections.Generic;
using RENNOTIA.Foundation.Slot.Modules;
using RENNOTIA.Foundation.Modules;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.OuijaBoardOfFortune
{
	/// <summary>
	/// These attributes turn off the null, array-bounds and divide-by-zero checks in IL2CPP builds
	/// of this class. Indexes used here must stay within the array sizes set in InitializeAssets,
	/// because an out-of-range or null access is not caught by those checks.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class OuijaBoardOfFortuneAssetMap : AssetMap
	{
		public MathLoader				mathLoader;
		public PaylineConfigData		paylineConfig;

		// base symbols
		public AnimatingTileMap[]		animTileMaps_BaseSymbols;
		/// <summary>
		/// Indexed in the order of symbolNameArray in InitializeAssets: 0 is Sym_Wild, 1 to 9 are
		/// Sym_A to Sym_I, and 10 is Sym_Bonus. animTileMaps_BaseSymbols uses the same order, but
		/// its slot 1 is never filled and stays null.
		/// </summary>
		public PhantomSprite[]			sprites_BaseStaticSymbols;

		// animatingAEComps
		private AnimatingAEComposition	_aeComp_BG_Bkg_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Bkg_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Board_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Intro_Enter_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Outro_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Outro_Enter_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Outro_Idle01_AECompData;
		private AnimatingAEComposition	_aeComp_FG_Outro_Idle02_AECompData;
		private AnimatingAEComposition	_aeComp_IM_Ouija_AECompData;
		private AnimatingAEComposition	_aeComp_Jackpot_PopUp_AECompData;
		private AnimatingAEComposition	_aeComp_Planchette_AECompData;
		private AnimatingAEComposition	_aeComp_ReelFrame_AECompData;
		/// <summary>
		/// This is the only composition field that is public. Outside code can therefore reach the
		/// composition that InitializeAssets gives a particle layer and sets to animate its
		/// attached layers together.
		/// </summary>
		public AnimatingAEComposition	aeComp_Sym_A_Pay_AECompData;
		private AnimatingAEComposition	_aeComp_Sym_Bonus_Land_AECompData;
		private AnimatingAEComposition	_aeComp_Sym_Bonus_Pay_AECompData;
		private AnimatingAEComposition	_aeComp_Sym_Wild_Pay01_AECompData;
		private AnimatingAEComposition	_aeComp_Sym_Wild_Pay02_AECompData;

		// particle systems
		private PhantomParticleSystem	_particle_Anticipation;
		private PhantomParticleSystem	_particle_ATTACH_FG_Outro_PawSmoke01;
		private PhantomParticleSystem	_particle_ATTACH_FG_Outro_PawSmoke02;
		private PhantomParticleSystem	_particle_ATTACH_Sym_Wild01;
		private PhantomParticleSystem	_particle_ATTACH_Sym_Wild02;
		private PhantomParticleSystem	_particle_ATTACH_Vortex;
		private PhantomParticleSystem	_particle_FG_Bkg_Ambient;
		private PhantomParticleSystem	_particle_FG_Intro_Exit;
		private PhantomParticleSystem	_particle_FG_Intro_Smoke;
		private PhantomParticleSystem	_particle_FG_Outro_Idle;
		/// <summary>
		/// These three systems, along with Planchette_Movement, feed layers 3, 4, 5 and 1 of the
		/// planchette composition during InitializeAssets.
		/// </summary>
		private PhantomParticleSystem	_particle_Planchette_Anticipation_01;
		private PhantomParticleSystem	_particle_Planchette_Anticipation_02;
		private PhantomParticleSystem	_particle_Planchette_Anticipation_03;
		private PhantomParticleSystem	_particle_Planchette_Movement;
		private PhantomParticleSystem	_particle_Planchette_SymLargeSmoke;
		private PhantomParticleSystem	_particle_Sym_A_Pay;
		private PhantomParticleSystem	_particle_Sym_Bonus_Pay;

		// sounds
		public PhantomSample			sample_OJ2Anticipation;
		public PhantomSample			sample_OJ2Bangup;
		public PhantomSample			sample_OJ2BangupStinger;
		public PhantomSample			sample_OJ2Bonus;
		public PhantomSample			sample_OJ2BonusIntro;
		public PhantomSample			sample_OJ2BonusLoop;
		public PhantomSample			sample_OJ2BonusOutro;
		public PhantomSample			sample_OJ2BonusTrig1;
		public PhantomSample			sample_OJ2BonusTrig2;
		public PhantomSample			sample_OJ2BonusTrig3;
		public PhantomSample			sample_OJ2ChangeBet;
		public PhantomSample			sample_OJ2CounterLoop1;
		public PhantomSample			sample_OJ2CounterLoop2;
		public PhantomSample			sample_OJ2CounterLoop3;
		public PhantomSample			sample_OJ2CounterStinger;
		public PhantomSample			sample_OJ2Feature1;
		public PhantomSample			sample_OJ2FG_Intro_Enter;
		public PhantomSample			sample_OJ2FG_Intro_Exit;
		public PhantomSample			sample_OJ2FG_JackPot_PopUp;
		public PhantomSample			sample_OJ2FG_Outro_Exit;
		public PhantomSample			sample_OJ2Intro;
		public PhantomSample			sample_OJ2LargeJack;
		public PhantomSample			sample_OJ2LargeStinger;
		public PhantomSample			sample_OJ2MicroPay;
		public PhantomSample			sample_OJ2Planchette_Anticipation1;
		public PhantomSample			sample_OJ2Planchette_Anticipation2;
		public PhantomSample			sample_OJ2Planchette_Anticipation3;
		public PhantomSample			sample_OJ2SmallJack;
		public PhantomSample			sample_OJ2SmallPay1;
		public PhantomSample			sample_OJ2SmallPay2;
		public PhantomSample			sample_OJ2SmallPay3;
		public PhantomSample			sample_OJ2SmallStinger;
		public PhantomSample			sample_OJ2Stinger;
		public PhantomSample			sample_OJ2Storyboard;
		public PhantomSample			sample_OJ2StoryboardAmb;
		public PhantomSample			sample_OJ2WildTransfer;
		/// <summary>
		/// Each of the three arrays holds the numbered variants in order, so index 0 is variant 1
		/// and index 2 is variant 3. Each is allocated with three slots in InitializeAssets.
		/// </summary>
		public PhantomSample[]			samples_OJ2SmallPays;
		public PhantomSample[]			samples_OJ2CounterLoops;
		public PhantomSample[]			samples_OJ2BonusTrigs;

		// fonts
		private PhantomFont				_font_TallyFont;
		/// <summary>
		/// Both fonts come from the same "Font1" asset and differ only in the prefix passed to
		/// GetPhantomFont.
		/// </summary>
		private PhantomFont				_font_JackpotFont;

		//Sprites
		private PhantomSprite			_sprite_ChangeBetIntro;
		private PhantomSprite			_sprite_ChangeBetIdle;

		/// <summary>
		/// Created in InitializeAssets before the change-bet modules are built.
		/// GetChangeBetWarningModule pushes layer 0 and places the warning sprite on it.
		/// </summary>
		public SpriteManager spriteManager;

		/// <summary>
		/// All loading happens in InitializeAssets. The constructor only forwards the bundle and
		/// stage size to AssetMap.
		/// </summary>
		public OuijaBoardOfFortuneAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) { }


		/// <summary>
		/// The order of steps matters here. Compositions and particle systems must be assigned
		/// before the layer replacements, because the private particle helpers read those fields.
		/// spriteManager and the popup composition must exist before the change-bet modules are
		/// built.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Base setup runs before any field of this class is filled.
			base.InitializeAssets();

			// Sized to hold exactly the three numbered variants assigned further down.
			samples_OJ2SmallPays = new PhantomSample[3];
			samples_OJ2CounterLoops = new PhantomSample[3];
			samples_OJ2BonusTrigs = new PhantomSample[3];

			spriteManager = new SpriteManager(0);

			// Eleven slots, matching the eleven names in symbolNameArray.
			animTileMaps_BaseSymbols = new AnimatingTileMap[11];
			//init AECompData first
			_aeComp_BG_Bkg_AECompData				= GetAeComposition("BG_Bkg_AECompData");
			_aeComp_FG_Bkg_AECompData				= GetAeComposition("FG_Bkg_AECompData");
			_aeComp_FG_Board_AECompData				= GetAeComposition("FG_Board_AECompData");
			_aeComp_FG_Intro_Enter_AECompData		= GetAeComposition("FG_Intro_Enter_AECompData");
			_aeComp_FG_Outro_AECompData				= GetAeComposition("FG_Outro_AECompData");
			_aeComp_FG_Outro_Enter_AECompData		= GetAeComposition("FG_Outro_Enter_AECompData");
			_aeComp_FG_Outro_Idle01_AECompData		= GetAeComposition("FG_Outro_Idle01_AECompData");
			_aeComp_FG_Outro_Idle02_AECompData		= GetAeComposition("FG_Outro_Idle02_AECompData");
			_aeComp_IM_Ouija_AECompData				= GetAeComposition("IM_Ouija_AECompData");
			_aeComp_Jackpot_PopUp_AECompData		= GetAeComposition("Jackpot_PopUp_AECompData");
			_aeComp_Planchette_AECompData			= GetAeComposition("Planchette_AECompData");
			_aeComp_ReelFrame_AECompData			= GetAeComposition("ReelFrame_AECompData");
			aeComp_Sym_A_Pay_AECompData				= GetAeComposition("Sym_A_Pay_AECompData");
			_aeComp_Sym_Bonus_Land_AECompData		= GetAeComposition("Sym_Bonus_Land_AECompData");
			_aeComp_Sym_Bonus_Pay_AECompData		= GetAeComposition("Sym_Bonus_Pay_AECompData");
			_aeComp_Sym_Wild_Pay01_AECompData		= GetAeComposition("Sym_Wild_Pay01_AECompData");
			_aeComp_Sym_Wild_Pay02_AECompData		= GetAeComposition("Sym_Wild_Pay02_AECompData");

			//now particle systems
			_particle_Anticipation					= GetParticleSystem("Anticipation");
			// Every particle field is read by a helper that builds a sprite. The layer
			// replacements below need these fields to be assigned at this point.
			_particle_ATTACH_FG_Outro_PawSmoke01	= GetParticleSystem("ATTACH_FG_Outro_PawSmoke01");
			_particle_ATTACH_FG_Outro_PawSmoke02	= GetParticleSystem("ATTACH_FG_Outro_PawSmoke02");
			_particle_ATTACH_Sym_Wild01				= GetParticleSystem("ATTACH_Sym_Wild01");
			_particle_ATTACH_Sym_Wild02				= GetParticleSystem("ATTACH_Sym_Wild02");
			_particle_ATTACH_Vortex					= GetParticleSystem("ATTACH_Vortex");
			_particle_FG_Bkg_Ambient				= GetParticleSystem("FG_Bkg_Ambient");
			_particle_FG_Intro_Exit					= GetParticleSystem("FG_Intro_Exit");
			_particle_FG_Intro_Smoke				= GetParticleSystem("FG_Intro_Smoke");
			_particle_FG_Outro_Idle					= GetParticleSystem("FG_Outro_Idle");
			_particle_Planchette_Anticipation_01	= GetParticleSystem("Planchette_Anticipation_01");
			_particle_Planchette_Anticipation_02	= GetParticleSystem("Planchette_Anticipation_02");
			_particle_Planchette_Anticipation_03	= GetParticleSystem("Planchette_Anticipation_03");
			_particle_Planchette_Movement			= GetParticleSystem("Planchette_Movement");
			_particle_Planchette_SymLargeSmoke		= GetParticleSystem("Planchette_SymLargeSmoke");
			_particle_Sym_A_Pay						= GetParticleSystem("Sym_A_Pay");
			_particle_Sym_Bonus_Pay					= GetParticleSystem("Sym_Bonus_Pay");


			//and now sounds
			sample_OJ2Anticipation				= GetPhantomSample("OJ2Anticipation", true);
			// Each sound is fetched by its exact asset name. A renamed asset must be renamed here
			// as well.
			sample_OJ2Bangup					= GetPhantomSample("OJ2Bangup", true);
			sample_OJ2BangupStinger				= GetPhantomSample("OJ2BangupStinger", true);
			sample_OJ2Bonus						= GetPhantomSample("OJ2Bonus", true);
			sample_OJ2BonusIntro				= GetPhantomSample("OJ2BonusIntro", true);
			sample_OJ2BonusLoop					= GetPhantomSample("OJ2BonusLoop", true);
			sample_OJ2BonusOutro				= GetPhantomSample("OJ2BonusOutro", true);
			sample_OJ2BonusTrig1				= GetPhantomSample("OJ2BonusTrig1", true);
			sample_OJ2BonusTrig2				= GetPhantomSample("OJ2BonusTrig2", true);
			sample_OJ2BonusTrig3				= GetPhantomSample("OJ2BonusTrig3", true);
			sample_OJ2ChangeBet					= GetPhantomSample("OJ2ChangeBet", true);
			sample_OJ2CounterLoop1				= GetPhantomSample("OJ2CounterLoop1", true);
			sample_OJ2CounterLoop2				= GetPhantomSample("OJ2CounterLoop2", true);
			sample_OJ2CounterLoop3				= GetPhantomSample("OJ2CounterLoop3", true);
			sample_OJ2CounterStinger			= GetPhantomSample("OJ2CounterStinger", true);
			sample_OJ2Feature1					= GetPhantomSample("OJ2Feature1", true);
			sample_OJ2FG_Intro_Enter			= GetPhantomSample("OJ2FG_Intro_Enter", true);
			sample_OJ2FG_Intro_Exit				= GetPhantomSample("OJ2FG_Intro_Exit", true);
			sample_OJ2FG_JackPot_PopUp			= GetPhantomSample("OJ2FG_JackPot_PopUp", true);
			sample_OJ2FG_Outro_Exit				= GetPhantomSample("OJ2FG_Outro_Exit", true);
			sample_OJ2Intro						= GetPhantomSample("OJ2Intro", true);
			sample_OJ2LargeJack					= GetPhantomSample("OJ2LargeJack", true);
			sample_OJ2LargeStinger				= GetPhantomSample("OJ2LargeStinger", true);
			sample_OJ2MicroPay					= GetPhantomSample("OJ2MicroPay", true);
			sample_OJ2Planchette_Anticipation1	= GetPhantomSample("OJ2Planchette_Anticipation1", true);
			sample_OJ2Planchette_Anticipation2	= GetPhantomSample("OJ2Planchette_Anticipation2", true);
			sample_OJ2Planchette_Anticipation3	= GetPhantomSample("OJ2Planchette_Anticipation3", true);
			sample_OJ2SmallJack					= GetPhantomSample("OJ2SmallJack", true);
			sample_OJ2SmallPay1					= GetPhantomSample("OJ2SmallPay1", true);
			sample_OJ2SmallPay2					= GetPhantomSample("OJ2SmallPay2", true);
			sample_OJ2SmallPay3					= GetPhantomSample("OJ2SmallPay3", true);
			sample_OJ2SmallStinger				= GetPhantomSample("OJ2SmallStinger", true);
			sample_OJ2Stinger					= GetPhantomSample("OJ2Stinger", true);
			sample_OJ2Storyboard				= GetPhantomSample("OJ2Storyboard", true);
			sample_OJ2StoryboardAmb				= GetPhantomSample("OJ2StoryboardAmb", true);
			sample_OJ2WildTransfer				= GetPhantomSample("OJ2WildTransfer", true);

			//we will bundle SOME sounds into simple arrays too
			samples_OJ2SmallPays[0]				= sample_OJ2SmallPay1;
			// The arrays hold the same objects as the single fields, so code can pick a variant by
			// index. For example, samples_OJ2CounterLoops[2] is sample_OJ2CounterLoop3.
			samples_OJ2SmallPays[1]				= sample_OJ2SmallPay2;
			samples_OJ2SmallPays[2]				= sample_OJ2SmallPay3;
			samples_OJ2CounterLoops[0]			= sample_OJ2CounterLoop1;
			samples_OJ2CounterLoops[1]			= sample_OJ2CounterLoop2;
			samples_OJ2CounterLoops[2]			= sample_OJ2CounterLoop3;
			samples_OJ2BonusTrigs[0]			= sample_OJ2BonusTrig1;
			samples_OJ2BonusTrigs[1]			= sample_OJ2BonusTrig2;
			samples_OJ2BonusTrigs[2]			= sample_OJ2BonusTrig3;

			//and coordinates, which is used to connect sprites to their positions in code
			assetMapCoordLoader					= GetCoordLoader("OuijaBoardOfFortuneCoords");

			//and math
			mathLoader							= GetMathLoader();
			// Parses the named text asset into the payline configuration the game uses.
			paylineConfig						= new PaylineConfigData(GetTextAssetData("PaylineConfiguration_40_Lines_5x4_LowHit"));

			//and fonts
			_font_TallyFont						= GetPhantomFont("Font1", "TallyFont_");
			// Same font asset as the tally font, with a different prefix.
			_font_JackpotFont					= GetPhantomFont("Font1", "JackpotFont_");

			//Load the base symbol animation
			var symbolNameArray = new[] { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_Bonus" };
			// When i is 1 (Sym_A) no tile map is loaded, so code that reads
			// animTileMaps_BaseSymbols must allow a null at index 1.
			for (var i = 0; i < symbolNameArray.Length; i++)
			{
				//Unicorn A doesn't have a symbol animation
				if (i != 1) animTileMaps_BaseSymbols[i] = GetSymbolAnimTileMapFromString(symbolNameArray[i]);
			}

			//Load the base symbols
			sprites_BaseStaticSymbols = new PhantomSprite[11];
			// Unlike the animation loop, this one fills all eleven slots, so Sym_A still has a
			// static sprite.
			for (var i = 0; i < symbolNameArray.Length; i++)
			{
				// Each sprite is built from the texture of the same name, at the origin, with 1.00
				// as the last argument.
				sprites_BaseStaticSymbols[i] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(symbolNameArray[i]), new PhantomPoint(), 1.00f);
			}

			//Planchette components
			_aeComp_Planchette_AECompData.ReplaceLayerWithPhantomSprite(1, CreateSpritePlanchetteMovementParticle());
			// Planchette layers 1, 3, 4 and 5 take the movement particle and the three
			// anticipation particles, in that order. These calls pass no third argument, unlike
			// the symbol and intro replacements below.
			_aeComp_Planchette_AECompData.ReplaceLayerWithPhantomSprite(3, CreateSpritePlanchettePrecogAnticipation1());
			_aeComp_Planchette_AECompData.ReplaceLayerWithPhantomSprite(4, CreateSpritePlanchettePrecogAnticipation3());
			_aeComp_Planchette_AECompData.ReplaceLayerWithPhantomSprite(5, CreateSpritePlanchettePrecogAnticipation4());

			////Unicorn A components
			aeComp_Sym_A_Pay_AECompData.ReplaceLayerWithPhantomSprite(2, CreateSpriteSymAPayParticle(), true);
			// This is set after the particle layer is placed, so the attached particle runs
			// together with the composition.
			aeComp_Sym_A_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//Bonus component
			_aeComp_Sym_Bonus_Pay_AECompData.ReplaceLayerWithPhantomSprite(1, CreateSpriteSymBonusPayParticle(), true);
			// The same pattern as Sym_A: first replace the layer, then set the attached layers to
			// animate together.
			_aeComp_Sym_Bonus_Pay_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//Wild components
			_aeComp_Sym_Wild_Pay01_AECompData.ReplaceLayerWithPhantomSprite(2, CreateSpriteSymWildPayParticle(), true);
			// Pay01 gets its wild particle in layer 2.
			_aeComp_Sym_Wild_Pay01_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// Pay02 gets a wild particle in layer 1, built by the same helper as Pay01 but as a
			// separate sprite.
			_aeComp_Sym_Wild_Pay02_AECompData.ReplaceLayerWithPhantomSprite(1, CreateSpriteSymWildPayParticle(), true);
			// Layer 4 of Pay02 takes the second wild particle system.
			_aeComp_Sym_Wild_Pay02_AECompData.ReplaceLayerWithPhantomSprite(4, CreateSpriteSymWildPayLoopParticle(), true);
			// This is set after both replacements, so both attached layers animate with the
			// composition.
			_aeComp_Sym_Wild_Pay02_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//Forest Transition (Enter)
			_aeComp_FG_Intro_Enter_AECompData.ReplaceLayerWithPhantomSprite(0, CreateSpriteFGTransEnterVortexParticle(), true);
			// The intro composition takes the vortex particle in layer 0 and the smoke particle in
			// layer 5.
			_aeComp_FG_Intro_Enter_AECompData.ReplaceLayerWithPhantomSprite(5, CreateSpriteFGTransEnterSmokeParticle(), true);
			// Set after both particle layers are attached.
			_aeComp_FG_Intro_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//Forest Transition (Outro)
			_aeComp_FG_Outro_Enter_AECompData.ReplaceLayerWithPhantomSprite(0, CreateSpriteFGTransEnterVortexParticle(), true);
			// The outro enter composition reuses the vortex helper for its layer 0. That helper
			// builds a new sprite on the same particle system.
			_aeComp_FG_Outro_Enter_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//Forest Transition (Idle1)
			_aeComp_FG_Outro_Idle01_AECompData.ReplaceLayerWithPhantomSprite(0, CreateSpriteFGTransOutIdle1Particle());
			// Layer 0 of idle 1 holds the first paw-smoke particle, and idle 2 below holds the
			// second.
			_aeComp_FG_Outro_Idle01_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			//Forest Transition (Idle2)
			_aeComp_FG_Outro_Idle02_AECompData.ReplaceLayerWithPhantomSprite(0, CreateSpriteFGTransOutIdle2Particle());
			// Same as idle 1, with the second paw-smoke system.
			_aeComp_FG_Outro_Idle02_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			// ChangeBet Warning Module
			GetChangeBetWarningModule();
			// This must run after GetChangeBetWarningModule, because its fade action targets the
			// warning sprite that method assigns.
			GetChangeBetWarningDisableModule();
		}

		///////////////////
		//Base BG Sprites//
		///////////////////
		public PhantomSprite CreateSpriteBGBackground(PhantomPoint point_Mid)
		{
			// The background and frame creators pass the stored composition directly, without
			// Clone.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Bkg_AECompData, point_Mid, 1f);
		}

		public PhantomSprite CreateSpriteBGReelFrame(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_ReelFrame_AECompData, point_Mid, 1f);
		}

		public PhantomSprite CreateSpriteIntroMovie(PhantomPoint point_Mid)
		{
			// Uses the stored intro composition at the given midpoint.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_IM_Ouija_AECompData, point_Mid, 1f);
		}

		public PhantomSprite CreateSpriteBGReelBackground1()
		{
			// The three reel backgrounds differ only in texture name and are placed at the origin.
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("BG_Reel1"), new PhantomPoint(), 1.00f);
		}

		public PhantomSprite CreateSpriteBGReelBackground2()
		{
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("BG_Reel2"), new PhantomPoint(), 1.00f);
		}

		public PhantomSprite CreateSpriteBGReelBackground3()
		{
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("BG_Reel3"), new PhantomPoint(), 1.00f);
		}

		
		///////////////////
		//Base REEL ANIMS//
		///////////////////

		//A Unicorn
		public PhantomSprite CreateSpriteSymAPay()
		{
			// The per-symbol creators pass Clone() of the stored composition, made after
			// InitializeAssets gave it its particle layer. They place the sprite at the origin
			// with 0 as the last argument.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp_Sym_A_Pay_AECompData.Clone(), new PhantomPoint(), 0f);
		}



		/// <summary>
		/// Used only in InitializeAssets, to fill layer 2 of the Sym_A pay composition.
		/// </summary>
		private PhantomSprite CreateSpriteSymAPayParticle()
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_A_Pay);
		}

		//Wild
		public PhantomSprite CreateSpriteSymWildPayEnter()
		{
			// Built from Clone of Pay01, the composition with the wild particle in layer 2.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Wild_Pay01_AECompData.Clone(), new PhantomPoint(), 0f);
		}

		private PhantomSprite CreateSpriteSymWildPayParticle()
		{
			// Each call creates a new particle sprite on the same stored system. InitializeAssets
			// uses it for both wild pay compositions.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_Sym_Wild01);
		}

		public PhantomSprite CreateSpriteSymWildPayLoop()
		{
			// Built from Clone of Pay02, which carries the particles in layers 1 and 4.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Wild_Pay02_AECompData.Clone(), new PhantomPoint(), 0f);
		}

		public PhantomSprite CreateSpriteSymWildPayLoopParticle()
		{
			// Feeds layer 4 of Pay02 during InitializeAssets.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_Sym_Wild02);
		}

		//Bonus
		public PhantomSprite CreateSpriteSymBonusLand()
		{
			// The landing animation has no particle layer attached, unlike the bonus pay
			// composition.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Land_AECompData.Clone(), new PhantomPoint(), 0f);
		}

		public PhantomSprite CreateSpriteSymBonusPay()
		{
			// Clone of the bonus pay composition, whose layer 1 holds the bonus pay particle.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Bonus_Pay_AECompData.Clone(), new PhantomPoint(), 0f);
		}

		private PhantomSprite CreateSpriteSymBonusPayParticle()
		{
			// Used only to fill layer 1 of the bonus pay composition.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Sym_Bonus_Pay);
		}


		///////////////////////
		//Base Ouija Gameplay//
		///////////////////////
		public PhantomTexture[] GetSymbolTexturesForPlanchetteBoard()
		{
			// Ten names, without Sym_Bonus, so the texture at index i matches base symbol index i
			// for 0 to 9.
			var symbolNameArray = new[] { "Sym_Wild", "Sym_A", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I" };
			// The array length follows the name list, so adding a name adds a slot.
			PhantomTexture[] returnTextureArray = new PhantomTexture[symbolNameArray.Length];

			for (int i = 0; i < symbolNameArray.Length; i++)
			{
				// A new texture lookup runs on every call. Nothing is cached between calls.
				returnTextureArray[i] = GetPhantomTextureFromJSON(symbolNameArray[i]);
			}
			return returnTextureArray;
		}

		/// <summary>
		/// Plays the planchette large-smoke particle at the given point.
		/// </summary>
		public PhantomSprite CreateSpriteLargeSymbolObscuringAnimation(PhantomPoint point_Mid)
		{
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Planchette_SymLargeSmoke, point_Mid);
		}

		public PhantomSprite CreateSpriteLargeSymbolPayFont(PhantomPoint point_Mid)
		{
			// The text starts as an empty string. The caller sets the amount shown later.
			return PhantomSpriteFactory.CreateFontSprite(_font_JackpotFont, point_Mid, 1.0f, string.Empty, 1f);
		}

		public PhantomSprite CreateSpriteWildOverlay()
		{
			// Uses Clone of the same Pay01 composition as CreateSpriteSymWildPayEnter, but with 1f
			// as the last argument.
			PhantomSprite returnSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Sym_Wild_Pay01_AECompData.Clone(), new PhantomPoint(), 1f);
			// Returned hidden, so the caller decides when the overlay appears.
			returnSprite.SetVisible(false);
			return returnSprite;
		}




		///////////////////////////
		//Planchette Precog Board//
		///////////////////////////
		public PhantomSprite CreateSpritePlanchettePrecogAnimation(PhantomPoint point_Mid)
		{
			// Passes the stored planchette composition, the one that received the four particle
			// layers in InitializeAssets. It is not cloned.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Planchette_AECompData, point_Mid, 1f);
		}

		private PhantomSprite CreateSpritePlanchettePrecogAnticipation1()
		{
			// Feeds layer 3 of the planchette composition.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Planchette_Anticipation_01);
		}

		private PhantomSprite CreateSpritePlanchettePrecogAnticipation3()
		{
			// Despite the "3" in the method name, this reads the _02 particle system and fills
			// layer 4.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Planchette_Anticipation_02);
		}

		private PhantomSprite CreateSpritePlanchettePrecogAnticipation4()
		{
			// Reads the _03 particle system and fills layer 5.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Planchette_Anticipation_03);
		}

		private PhantomSprite CreateSpritePlanchetteMovementParticle()
		{
			// Fills layer 1 of the planchette composition.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Planchette_Movement);
		}

		///////////////////////
		//Base Counter Sprite//
		///////////////////////
		public PhantomSprite[] CreateSpritesNumberGlows()
		{
			// Nine glow sprites, one for each texture from Bkg_Number1 to Bkg_Number9.
			var returnSpriteArray = new PhantomSprite[9];
			for (int i = 0; i < returnSpriteArray.Length; i++)
			{
				// Coordinate indexes start at 8. For example, i = 0 loads "Bkg_Number1" at
				// midpoint 8, and i = 8 loads "Bkg_Number9" at midpoint 16.
				returnSpriteArray[i] = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Bkg_Number" + (i + 1)), Coords.GetMidPoint(8 + i), 0);
				// Each glow is set to draw additively.
				returnSpriteArray[i].SetAdditive(true);
			}
			return returnSpriteArray;
		}

		////////////////
		//Forest BG FG//
		////////////////
		public PhantomSprite CreateSpriteFGBackground(PhantomPoint point_Mid)
		{
			// The stored free-game background composition, not cloned, with 0 as the last
			// argument.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Bkg_AECompData, point_Mid, 0f);
		}

		public PhantomSprite CreateSpriteFGAmbientParticle(PhantomPoint point_Mid)
		{
			// The ambient particle system is placed at the caller's point.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Bkg_Ambient, point_Mid);
		}

		public PhantomSprite CreateSpriteFGOuijaBoard(PhantomPoint point_Mid)
		{
			// Passes the stored board composition directly.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Board_AECompData, point_Mid, 0f);
		}


		//////////////////////
		//Base Forest REELS//
		////////////////////
		public PhantomSprite CreateSpriteFGReelBackground1()
		{
			// Same pattern as the base reel backgrounds, using the FG_Reel textures.
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("FG_Reel1"), new PhantomPoint(), 1.00f);
		}

		public PhantomSprite CreateSpriteFGReelBackground2()
		{
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("FG_Reel2"), new PhantomPoint(), 1.00f);
		}

		public PhantomSprite CreateSpriteFGReelBackground3()
		{
			return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("FG_Reel3"), new PhantomPoint(), 1.00f);
		}


		////////////////////////
		//Forest Transition IN//
		////////////////////////
		public PhantomSprite CreateSpriteFGTransInEnter(PhantomPoint point_Mid)
		{
			// The stored intro composition, already carrying the vortex and smoke particles from
			// InitializeAssets.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Intro_Enter_AECompData, point_Mid, 0f);
		}

		private PhantomSprite CreateSpriteFGTransEnterVortexParticle()
		{
			// Shared by the intro enter and outro enter compositions. Each call builds a new
			// sprite.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_Vortex);
		}

		private PhantomSprite CreateSpriteFGTransEnterSmokeParticle()
		{
			// Used only for layer 5 of the intro enter composition.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Intro_Smoke);
		}

		public PhantomSprite CreateSpriteFGTransExit(PhantomPoint point_Mid)
		{
			// Unlike most particle creators here, this one passes Clone of the stored system.
			// CreateSpriteChangeBetWarningExitParticle does the same with this system.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Intro_Exit.Clone(), point_Mid);
		}


		/////////////////////////
		//Forest Transition OUT//
		/////////////////////////
		public PhantomSprite CreateSpriteFGTransOutEnter(PhantomPoint point_Mid)
		{
			// The outro enter composition, whose layer 0 holds a vortex particle.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Enter_AECompData, point_Mid, 0f);
		}



		public PhantomSprite CreateSpriteTallyFont(PhantomPoint point_Mid)
		{
			// The tally text starts empty. The final argument is the width of coordinate rectangle
			// 42 from the loaded coordinates.
			return PhantomSpriteFactory.CreateFontSprite(_font_TallyFont, point_Mid, 0, string.Empty, Coords.GetRect(42).w);
		}

		//Idle 1
		public PhantomSprite CreateSpriteFGTransOutIdle1(PhantomPoint point_Mid)
		{
			// The stored idle 1 composition, with the first paw-smoke particle in layer 0.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Idle01_AECompData, point_Mid, 0f);
		}

		private PhantomSprite CreateSpriteFGTransOutIdle1Particle()
		{
			// Used only for layer 0 of the idle 1 composition.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_FG_Outro_PawSmoke01);
		}

		//Idle 2
		public PhantomSprite CreateSpriteFGTransOutIdle2(PhantomPoint point_Mid)
		{
			// The stored idle 2 composition, with the second paw-smoke particle in layer 0.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_Idle02_AECompData, point_Mid, 0f);
		}

		private PhantomSprite CreateSpriteFGTransOutIdle2Particle()
		{
			// Used only for layer 0 of the idle 2 composition.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_FG_Outro_PawSmoke02);
		}

		public PhantomSprite CreateSpriteFGTransOutIdleParticle(PhantomPoint point_Mid)
		{
			// The idle particle is placed directly at the given point rather than attached to a
			// composition layer.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Outro_Idle, point_Mid);
		}


		//Background
		public PhantomSprite CreateSpriteFGTransOutBackground(PhantomPoint point_Mid)
		{
			// The stored outro background composition, with no particle layers added.
			return PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_Outro_AECompData, point_Mid, 0f);
		}

		////////////////////////
		//Bonus Particle Anticipation//
		////////////////////////
		public PhantomSprite CreateSpriteBonusSymbolAnticipation(PhantomPoint point_Mid)
		{
			// The anticipation particle system is placed at the caller's point.
			return PhantomSpriteFactory.CreateParticleSprite(_particle_Anticipation, point_Mid);
		}

		////////////////////////
		//ChangeBetting Stuff //
		////////////////////////
		public void GetChangeBetWarningModule()
		{
			// Holds the two animation steps in the order they are added: first the intro, then the
			// scale sequence.
			var moduleList = new List<IModule>();


			//Intro
			_sprite_ChangeBetIntro =		CreateSpriteChangeBetWarning(Coords.GetMidPoint(0));
			// The duration is 0, so the fade from 0 to 1 completes at once.
			IQueuedAction fadeIn =			new FadeSpriteQueuedAction(_sprite_ChangeBetIntro, 0, 1, 0);
			// Durations pass through ConvertFramesToTime. Here 8 frames gives about 266.67, so the
			// sprite grows from scale 0 to 1.1 over that time.
			IQueuedAction scaleBigger =		new SpriteScaleAction(_sprite_ChangeBetIntro, 0, 1.1f, ConvertFramesToTime(8));
			// 3 frames gives about 100 to shrink from 1.1 to 0.95.
			IQueuedAction scaleSmaller =	new SpriteScaleAction(_sprite_ChangeBetIntro, 1.1f, 0.95f, ConvertFramesToTime(3));
			// 4 frames gives about 133.33 to settle from 0.95 to 1. The three steps total 15
			// frames, about 500.
			IQueuedAction scaleNormal =		new SpriteScaleAction(_sprite_ChangeBetIntro, 0.95f, 1, ConvertFramesToTime(4));
			// Runs for the full duration of the warning sprite's own composition animation.
			IQueuedAction startAnim =		new StartAnimationAction(_sprite_ChangeBetIntro, _sprite_ChangeBetIntro.GetAEComp().GetAnimationDuration());
			var intro =						new SimultaneousAction();
			var loop =						new ConsecutiveAction();
			// The warning sprite is put on layer 0 of spriteManager before the actions that drive
			// it are queued.
			spriteManager.PushLayer(0);
			spriteManager.PushNewSpriteToLayer(_sprite_ChangeBetIntro, 0);
			// The fade and the composition animation are grouped in one simultaneous action, with
			// different flags passed for each.
			intro.AddAction(fadeIn, false);
			intro.AddAction(startAnim, true);
			// Each scale step is queued with its own duration, so the overshoot, undershoot and
			// settle follow one another.
			loop.Enqueue(scaleBigger, scaleBigger.TimeInfo.Duration);
			loop.Enqueue(scaleSmaller, scaleSmaller.TimeInfo.Duration);
			loop.Enqueue(scaleNormal, scaleNormal.TimeInfo.Duration);
			// The intro module is added first and the scale module second. Each is wrapped with a
			// NullSequence as its second sequence.
			moduleList.Add(new PlayableAnimationModule(new PhantomSpriteSequence(intro, this), new NullSequence()));
			moduleList.Add(new PlayableAnimationModule(new PhantomSpriteSequence(loop, this), new NullSequence()));


			IModule animationModule = new ConsecutiveModule(moduleList);
			// Registered under this fixed key in modules_InAssetMap, so other code finds the
			// warning animation by name.
			modules_InAssetMap.Add("ChangeBetWarning", animationModule);

		}

		public void GetChangeBetWarningDisableModule()
		{
			// A list with one entry, wrapped in a SimultaneousModule below.
			var returnModule = new List<IModule>();

			// The fade from 1 to 0 takes 250, passed directly rather than through
			// ConvertFramesToTime. At that ratio it equals about 7.5 frames.
			IQueuedAction fadeOut = new FadeSpriteQueuedAction(_sprite_ChangeBetIntro, 1, 0, 250);
			var disable = new SimultaneousAction();
			spriteManager.PushLayer(0);

			// The fade is the only action in the group.
			disable.AddAction(fadeOut, false);
			returnModule.Add(new PlayableAnimationModule(new PhantomSpriteSequence(disable, this), new NullSequence()));

			IModule animationModule = new SimultaneousModule(returnModule);
			// Registered under its own key, next to "ChangeBetWarning".
			modules_InAssetMap.Add("ChangeBetWarningDisable", animationModule);
		}

		public IModule GetChangeBetOnMouseoverModule(PhantomSample sampleToPlay)
		{
			// The sound is played through the warning sprite, so GetChangeBetWarningModule must
			// have assigned it first. Each call returns a new module and does not register it.
			IQueuedAction playSound =		new PlaySoundViaSpriteAction(_sprite_ChangeBetIntro, sampleToPlay, 0);
			return new PlayableAnimationModule(new PhantomSpriteSequence(playSound, this), new NullSequence());
		}

		public IModule GetChangeBetButtonSampleModule(PhantomSample sampleToPlay)
		{
			// The body is the same as GetChangeBetOnMouseoverModule. It plays the given sample
			// through the warning sprite and returns a new, unregistered module.
			IQueuedAction playSound =		new PlaySoundViaSpriteAction(_sprite_ChangeBetIntro, sampleToPlay, 0);
			return new PlayableAnimationModule(new PhantomSpriteSequence(playSound, this), new NullSequence());
		}

		public PhantomSprite CreateSpriteChangeBetWarning(PhantomPoint point_Mid)
		{
			// The warning is drawn from the stored jackpot popup composition, not cloned, with 0
			// as the last argument.
			PhantomSprite returnval =	PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Jackpot_PopUp_AECompData, point_Mid, 0);
			return returnval;
		}

		public PhantomSprite CreateSpriteChangeBetWarningExitParticle(PhantomPoint point_Mid)
		{
			// Built from Clone of the intro exit particle system, like CreateSpriteFGTransExit.
			PhantomSprite returnSprite = PhantomSpriteFactory.CreateParticleSprite(_particle_FG_Intro_Exit.Clone(), point_Mid);
			return returnSprite;
		}


		private float ConvertFramesToTime(float frames)
		{
			// Multiplies the frame count by a fixed factor. For example, 3 frames gives 33.333332
			// × 3, about 100, and 15 frames gives about 500.
			return 33.333332f*frames;
		}
	}
}

/*
 * Loads one slot game's presentation assets from an asset bundle and wires them together: fonts,
 * particle systems, AE compositions, sounds, textures, movies and the sprites built from them. The
 * constructor stores the shared base asset map and runs InitializeAssets. That fills the fields in
 * a fixed order, because each later step reads objects that an earlier step stored. Compositions
 * are often cloned and have layers replaced by particle, font or texture sprites before being
 * wrapped in sprites. Afterwards the game reads the public fields directly, takes sprites from
 * fixed-size pools through the round-robin Get…Sprite methods, and attaches per-symbol animations
 * with SetupSymbolAnimations. ResetPickMovies rebuilds the four pick-bonus movie sprites, and
 * OnDispose releases the movie sprites.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex
{
	/// <summary>
	/// Under IL2CPP these options drop the generated null, array-bounds and divide-by-zero checks
	/// for every method of this class, so the index ranges and fill orders noted below are not
	/// backed by those checks in IL2CPP builds.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class EvraRexAssetMap : AssetMap
	{	
		#region Variables of Distilled Map Object

		/// <summary>
		/// Public, unlike most compositions here. It is built in InitAEComps with two particle
		/// attachments, and it is then the source of the BNS wild trigger clone. Replacing it later
		/// would not update that clone.
		/// </summary>
		public AnimatingAEComposition aeComp_BG_Sym_BNS_Trigger_AECompData;
		private AnimatingAEComposition _aeComp_BG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_BG_MYST_Wild_Pay_AECompData;
		private AnimatingAEComposition _aeComp_BG_Reelframe_AECompData;
		/// <summary>
		/// Gets a relative clip rectangle from Coords rect 38 in InitAEComps. The same composition
		/// object is set on both SYM_A and SYM_A2 symbols, with opposite vertical offsets.
		/// </summary>
		private AnimatingAEComposition _aeComp_BG_Sym_A_PayClipped_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_A_PayUnclipped_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_BNS_Land_AECompData;
		/// <summary>
		/// Not loaded from the bundle. It is a Clone of the BNS trigger composition taken after
		/// that composition's particle layers were replaced, so it carries those attachments plus a
		/// mystery wild layer.
		/// </summary>
		private AnimatingAEComposition _aeComp_BG_Sym_BNS_Wild_Trigger_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_B_Pay_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_Wild_Pay_AECompData;
		private AnimatingAEComposition _aeComp_BG_Tally_JP_AECompData;
		private AnimatingAEComposition _aeComp_BW_VAL_BNS_AECompData;
		private AnimatingAEComposition _aeComp_BW_VAL_Frame_AECompData;
		private AnimatingAEComposition _aeComp_FG_LFG_AECompData;
		private AnimatingAEComposition _aeComp_MG_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_MG_Sym_AECompData;
		private AnimatingAEComposition _aeComp_MW_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_MW_Sym_Land_AECompData;
		private AnimatingAEComposition _aeComp_MW_Sym_Pay_AECompData;
		private AnimatingAEComposition _aeComp_PB_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_PB_Frame_Overlay_AECompData;
		private AnimatingAEComposition _aeComp_PB_Meter_Award_AECompData;
		private AnimatingAEComposition _aeComp_Sym_LowPay_AECompData;
		private AnimatingAEComposition _aeComp_Sym_Watermark_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_Bkg_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_BNS_Layout_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_CW_Layout_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_PressToSpin_Idle_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_PressToSpin_Trigger_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_Respin_Layout_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_Respin_Tally_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_Transition_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_UniversalTally_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_JP_Trigger_AECompData;
		/// <summary>
		/// Not loaded from the bundle. It is a Clone of the JP trigger composition with layers 4
		/// through 11 disabled, and it is the source of the 20 pooled mystery-wild-scatter sprites.
		/// </summary>
		private AnimatingAEComposition _aeComp_BG_Sym_JP_Wild_Trigger_AECompData;
		private AnimatingAEComposition _aeComp_BG_Sym_JP_Land_AECompData;
		private AnimatingAEComposition _aeComp_Wheel_Glow_AECompData;
		/// <summary>
		/// Public CEL compositions. Each has one layer replaced by one of the public CEL particle
		/// systems, so InitParticles must have run before InitAEComps builds them.
		/// </summary>
		public AnimatingAEComposition _aeComp_CEL_EXC_AECompData;
		public AnimatingAEComposition _aeComp_CEL_FAN_AECompData;
		private PhantomParticleSystem _particle_ATTACH_BG_Sym_BNS_Trigger01;
		private PhantomParticleSystem _particle_ATTACH_BG_Sym_BNS_Trigger02;
		/// <summary>
		/// Used without cloning as layer 0 of the wheel transition composition. Its bKillOnStop
		/// flag is set on this very instance, which is the object passed to that layer sprite.
		/// </summary>
		private PhantomParticleSystem _particle_ATTACH_Wheel_Transition;
		private PhantomParticleSystem _particle_BG_BNS_Antic_Idle;
		private PhantomParticleSystem _particle_BG_BNS_Antic_Land;
		private PhantomParticleSystem _particle_BG_JP_Antic_Idle;
		private PhantomParticleSystem _particle_BG_JP_Antic_Land;
		private PhantomParticleSystem _particle_MG_Sym_Wild;
		private PhantomParticleSystem _particle_MG_Feat_Trigger;
		private PhantomParticleSystem _particle_BG_Sym_Wild_Pay;
		private PhantomParticleSystem _particle_BW_VAL_BNS;
		private PhantomParticleSystem _particle_BW_VAL_Frame;
		private PhantomParticleSystem _particle_CW_Transition;
		private PhantomParticleSystem _particle_MW_Helix;
		private PhantomParticleSystem _particle_MW_Movie_Intro;
		private PhantomParticleSystem _particle_MW_Reel_Full;
		private PhantomParticleSystem _particle_MW_Reel_One;
		private PhantomParticleSystem _particle_MW_Reel_Three;
		private PhantomParticleSystem _particle_MW_Reel_Two;
		private PhantomParticleSystem _particle_Payline;
		/// <summary>
		/// Public meter-award particle systems, loaded by name in InitParticles. Nothing in this
		/// class attaches them to a composition or sprite, so callers use them as they are.
		/// </summary>
		public PhantomParticleSystem particle_PB_Meter_Award_Blue;
		public PhantomParticleSystem particle_PB_Meter_Award_Green;
		public PhantomParticleSystem particle_PB_Meter_Award_Orange;
		public PhantomParticleSystem particle_PB_Meter_Award_Red;
		public PhantomParticleSystem particle_PB_Meter_Award_Purple;
		public PhantomParticleSystem particle_PB_Meter_Award_Collect;
		private PhantomParticleSystem _particle_Wheel_PressToSpin_Trigger;
		private PhantomParticleSystem _particle_Wheel_Transition_Trails;
		private PhantomParticleSystem _particle_JPSym_Land;
		private PhantomParticleSystem _particle_JPSym_Trigger;
		private PhantomParticleSystem _particle_BG_Tally_JP;
		private PhantomParticleSystem _particle_Respin_Glow;
		private PhantomParticleSystem _particle_FG_LFG;
		/// <summary>
		/// CoinSpray is set to loop and wrapped directly in sprite_Coins. FAN and EXC become layers
		/// of the matching CEL compositions.
		/// </summary>
		public PhantomParticleSystem particle_CEL_CoinSpray;
		public PhantomParticleSystem particle_CEL_FAN;
		public PhantomParticleSystem particle_CEL_EXC;
		private PhantomFont _font_JackpotTallyFont;
		private PhantomFont _font_MG_CounterFont;
		private PhantomFont _font_MG_SymFont;
		private PhantomFont _font_Wheel_Respin_Font;
		private PhantomFont _font_Wheel_TallyFont;
		private PhantomFont _font_Wheel_YW_TallyFont;
		public PhantomSprite sprite_ReelPlate;
		/// <summary>
		/// Created with five slots in InitPhantomSprites. Each slot gets its own Clone of the
		/// payline particle system, so the five can play independently.
		/// </summary>
		public PhantomSprite[] sprites_Payline;
		public PhantomSprite sprite_ReelFrame;
		public PhantomSprite sprite_QuickHitScatterJackpotTransition;
		public PhantomSprite sprite_PressToStartIdle;
		public PhantomSprite sprite_PressToStart;
		public PhantomSprite sprite_Transitions;
		public PhantomSprite sprite_TransitionTrail;
		public PhantomSprite sprite_PressToStartPoof;
		public PhantomSprite sprite_MeteorWild;
		public PhantomSprite sprite_MeteorWildHit;
		public PhantomSprite sprite_MeteorWildOverlay;
		public PhantomSprite sprite_MeteorWildsMovie;
		public PhantomSprite sprite_MeteorWildsMovieOverlay;
		public PhantomSprite sprite_MeteorWildReelPlate;
		public PhantomSprite sprite_MysteryWildsMovie;
		public PhantomSprite sprite_UniversalTally;
		public PhantomSprite sprite_UniversalTallyFont;
		public PhantomSprite sprite_MG_ReelPlate;
		public PhantomSprite sprite_MG_Meter;
		public PhantomSprite sprite_MG_Meter_Font;
		public PhantomSprite sprite_MG_Multiplier_Trail;
		public PhantomSprite[] sprites_MG_MoonSymbols;
		public PhantomSprite[] sprites_MG_Particle;
		public PhantomSprite sprite_MG_LastFreeGames;
		public PhantomSprite sprite_MG_MoonSymbolReveal;
		public PhantomSprite sprite_MG_MoonParticle;
		public PhantomSprite sprite_PickBonusFeatureBackground;
		public PhantomSprite sprite_PickBonusMovieCover;
		public PhantomSprite sprite_PickBonusLevelUp;
		public PhantomSprite sprite_PickBonusMeter;
		public PhantomSprite sprite_Val_ReelFrame;
		public PhantomSprite sprite_Val_ReelFrameParticle;
		public PhantomSprite sprite_Val_BonusAnimaitons;
		public PhantomSprite sprite_Val_Movie;
		public PhantomSprite sprite_BG_Anticipation;
		public PhantomSprite sprite_BG_AnticipationHit;
		public PhantomSprite sprite_Coins;
		public PhantomSprite sprite_Exc;
		public PhantomSprite sprite_Fan;
		public PhantomSprite sprite_PickemFont;
		public PhantomSprite sprite_WheelOne;
		public PhantomSprite sprite_WheelTwo;
		public PhantomSprite sprite_WheelThree;
		public PhantomSprite sprite_WheelBackground;
		public PhantomSprite sprite_Indicator;
		public PhantomSprite sprite_Indicator_Trigger;
		public PhantomSprite sprite_Wheel_ParticleTrans;
		public PhantomSprite sprite_RespinTally;
		public PhantomSprite sprite_RespinTally_Font;
		public PhantomSprite sprite_Wheel_Glow;
		public PhantomSprite sprite_WheelCenter;
		public PhantomSprite sprite_TallyScreen;
		public PhantomSprite sprite_RespinsGlow;
		public PhantomSprite sprite_Respin_Background;
		/// <summary>
		/// Fixed at five slots here. The fill loop in InitPhantomSprites also runs five times, so
		/// the array size and the loop bound must change together.
		/// </summary>
		public PhantomSprite[] sprites_QuickHitScatterJackpotAnticipation = new PhantomSprite[5];
		public PhantomSprite[] sprites_QuickHitScatterJackpotAnticipationHit = new PhantomSprite[5];
		/// <summary>
		/// The number passed to each List constructor is only a starting capacity; these lists stay
		/// empty until InitPhantomSprites adds 3, 3 and 12 sprites. Until then a call to the
		/// matching Get…LandingAnimationSprite would index an empty list.
		/// </summary>
		public List<PhantomSprite> sprites_WheelLandingAnimation = new List<PhantomSprite>(3);
		public List<PhantomSprite> sprites_MoonLandingAnimation = new List<PhantomSprite>(3);
		public List<PhantomSprite> sprites_QuickHitScatterJackpotLandingAnimation = new List<PhantomSprite>(12);
		/// <summary>
		/// Each array of five is filled in a loop bounded by its own Length, so resizing the array
		/// alone changes how many clones are made.
		/// </summary>
		public PhantomSprite[] sprites_MeteorWildHelix = new PhantomSprite[5];
		public PhantomSprite[] sprites_MeteorWildOverlayOneReel = new PhantomSprite[5];
		public PhantomSprite[] sprites_MeteorWildOverlayTwoReels = new PhantomSprite[5];
		public PhantomSprite[] sprites_MeteorWildOverlayThreeReels = new PhantomSprite[5];
		/// <summary>
		/// Four pools that InitPhantomSprites fills in the same loop, 20 sprites each. The Get
		/// methods rotate them, so a sprite is handed out again only after the other 19 in its pool
		/// have been.
		/// </summary>
		private List<PhantomSprite> _sprites_MysteryWild = new List<PhantomSprite>();
		private List<PhantomSprite> _sprites_MysteryWildScatter = new List<PhantomSprite>();
		private List<PhantomSprite> _sprites_MysteryWildWheel = new List<PhantomSprite>();
		private List<PhantomSprite> _sprites_MysteryWildWild = new List<PhantomSprite>();
		/// <summary>
		/// Four movie sprites, indexes 0 to 3, created by ResetPickMovies from four movie names.
		/// The array itself is kept; only its elements are replaced.
		/// </summary>
		public PhantomSprite[] sprites_PickMovie = new PhantomSprite[4];
		public PhantomSample sample_AlarmBell;
		public PhantomSample sample_AL_BG_Ant_01;
		public PhantomSample sample_AL_BG_Ant_02a;
		public PhantomSample sample_AL_BG_Ant_03;
		public PhantomSample sample_AL_BG_BigWin;
		public PhantomSample sample_AL_BG_CreditStop;
		public PhantomSample sample_AL_BG_CreditSync;
		public PhantomSample sample_AL_BG_HugeWin;
		public PhantomSample sample_AL_BG_Loop;
		public PhantomSample sample_AL_BG_LoopAmbient;
		public PhantomSample sample_AL_BG_MW_Trapeeze;
		public PhantomSample sample_AL_BG_QH_Ant;
		public PhantomSample sample_AL_BG_QH_Ant_Stack;
		public PhantomSample sample_AL_BG_QH_Event;
		public PhantomSample sample_AL_BG_QH_PS_Ant;
		public PhantomSample sample_AL_BG_QH_PS_Ant_Stack;
		public PhantomSample sample_AL_BG_WheelSave;
		public PhantomSample sample_AL_FG_BigWin;
		public PhantomSample sample_AL_FG_HugeWin;
		public PhantomSample sample_AL_MFG_Anim1;
		public PhantomSample sample_AL_MFG_CR_Stop;
		public PhantomSample sample_AL_MFG_CR_Sync;
		public PhantomSample sample_AL_MFG_LastFG;
		public PhantomSample sample_AL_MFG_Loop;
		/// <summary>
		/// Three slots filled in InitSounds from the samples named with suffixes _A, _B and _C, in
		/// that order.
		/// </summary>
		public PhantomSample[] samples_AL_MFG_MeteorHit = new PhantomSample[3];
		public PhantomSample sample_AL_MFG_TransOut;
		public PhantomSample sample_AL_MGFG_Ant_Moon;
		public PhantomSample sample_AL_MGFG_Award_Credits;
		public PhantomSample sample_AL_MGFG_Award_FG;
		public PhantomSample sample_AL_MGFG_Award_Mult;
		public PhantomSample sample_AL_MGFG_Award_Mult_Ding;
		public PhantomSample sample_AL_MGFG_CR_Stop;
		public PhantomSample sample_AL_MGFG_CR_Sync;
		public PhantomSample sample_AL_MGFG_LastFG;
		public PhantomSample sample_AL_MGFG_Loop;
		public PhantomSample sample_AL_MGFG_TransOut;
		public PhantomSample sample_AL_PF_CreditTally_Loop;
		public PhantomSample sample_AL_PF_CreditTally_Stop;
		public PhantomSample sample_AL_PF_Loop1;
		public PhantomSample sample_AL_PF_Loop2;
		public PhantomSample sample_AL_PF_Pick1;
		public PhantomSample sample_AL_PF_Pick_Collect;
		public PhantomSample sample_AL_PF_Pick_LevelUp;
		public PhantomSample sample_AL_PF_SlowMo_123;
		public PhantomSample sample_AL_PF_TransOut;
		public PhantomSample sample_AL_PF_ValueReveal;
		public PhantomSample sample_AL_Transition;
		public PhantomSample sample_AL_Wheel_Credits_Stop;
		public PhantomSample sample_AL_Wheel_Loop;
		public PhantomSample sample_AL_Wheel_Respin_CreditTally_Loop;
		public PhantomSample sample_AL_Wheel_Respin_CreditTally_Stop;
		public PhantomSample sample_AL_Wheel_Respin_Loop;
		public PhantomSample sample_AL_Wheel_Respin_Touch;
		public PhantomSample sample_AL_Wheel_Respin_WaitLoop;
		public PhantomSample sample_AL_Wheel_SpinUp;
		public PhantomSample sample_AL_Wheel_SpinUp_End;
		public PhantomSample sample_AL_Wheel_Stop_Bonus;
		public PhantomSample sample_AL_Wheel_Stop_Respin;
		public PhantomSample sample_AL_Wheel_Touch;
		public PhantomSample sample_AL_Wheel_TransIn;
		public PhantomSample sample_AL_Wheel_TransOut;
		public PhantomSample sample_AL_Wheel_WaitLoop;
		public PhantomSample sample_CDSA_Intro;
		public PhantomSample sample_Set3_ReelStop_4;
		public PhantomSample sample_Wheel_Credits_PurpleSmoke;
		public PhantomSample sample_Wheel_Respin_PurpleSmoke;
		/// <summary>
		/// Four colors built in InitPhantomSprites from 0–255 channel values through CreateColor.
		/// Index 0 is applied to the pick bonus background when it is created.
		/// </summary>
		public PhantomColor[] colors_PickemBGK = new PhantomColor[4];
		/// <summary>
		/// Sized to 25 in InitSymbols, one tile map per entry of that method's name table.
		/// </summary>
		public AnimatingTileMap[] animaTileMap_MainStaticSymbols;
		public MathLoader mathLoader;
		/// <summary>
		/// Must be assigned before InitializeAssets runs, because InitWheelSprites reads its
		/// white-box and colored-box textures.
		/// </summary>
		private HydraBaseAssetMap _assetMap_Base;
		#endregion
		
		/// <summary>
		/// Passes the bundle and fixed values to the AssetMap base, then loads everything at once.
		/// The object is fully populated when the constructor returns.
		/// </summary>
		public EvraRexAssetMap(PhantomAssetBundle pLoadedBundle,HydraBaseAssetMap assetMapBase) : base(pLoadedBundle, 2048, 1152, false)
		{
			// This assignment comes first because InitializeAssets eventually reaches
			// InitWheelSprites, which dereferences _assetMap_Base. If the order were swapped, that
			// method would read a null field.
			_assetMap_Base = assetMapBase;
			
			InitializeAssets();
		}
		
		/// <summary>
		/// Round-robin handout: the head of the pool is moved to the tail and returned. With the 20
		/// sprites filled at startup, call 1 returns sprite 0, call 20 returns sprite 19, and call
		/// 21 returns sprite 0 again. A returned sprite is therefore reused after 20 more calls.
		/// </summary>
		public PhantomSprite GetMysteryWildSprite()
		{
			// Indexing [0] on an empty List throws ArgumentOutOfRangeException, so this must not
			// be called before InitPhantomSprites fills the pool.
			PhantomSprite sprite = _sprites_MysteryWild[0];
			
			_sprites_MysteryWild.RemoveAt(0);
			_sprites_MysteryWild.Add(sprite);
			
			return sprite;
		}
		
		/// <summary>
		/// Same rotation as GetMysteryWildSprite, over the 20 wild-pay sprites.
		/// </summary>
		public PhantomSprite GetMysteryWildWildSprite()
		{
			PhantomSprite sprite = _sprites_MysteryWildWild[0];
			
			_sprites_MysteryWildWild.RemoveAt(0);
			_sprites_MysteryWildWild.Add(sprite);
			
			return sprite;
		}
		
		/// <summary>
		/// Same rotation over the 20 scatter sprites. Each of these has its last layer replaced
		/// with a mystery wild composition.
		/// </summary>
		public PhantomSprite GetMysteryWildScatterSprite()
		{
			PhantomSprite sprite = _sprites_MysteryWildScatter[0];
			
			_sprites_MysteryWildScatter.RemoveAt(0);
			_sprites_MysteryWildScatter.Add(sprite);
			
			return sprite;
		}
		
		/// <summary>
		/// Same rotation over the 20 sprites cloned from the BNS wild trigger composition.
		/// </summary>
		public PhantomSprite GetMysteryWildWheelSprite()
		{
			PhantomSprite sprite = _sprites_MysteryWildWheel[0];
			
			_sprites_MysteryWildWheel.RemoveAt(0);
			_sprites_MysteryWildWheel.Add(sprite);
			
			return sprite;
		}

		/// <summary>
		/// Runs the base setup first, then fills this class's fields. The Init steps are ordered by
		/// dependency and must stay in this sequence.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();

			mathLoader = GetMathLoader();
			// The coordinate loader is assigned before any of the Init steps below, which look up
			// rectangles and midpoints through Coords.
			assetMapCoordLoader = GetCoordLoader("EvraRexCoords");

			// Fonts and particles are loaded before the compositions because InitAEComps places
			// font and particle sprites into composition layers. Sprites are built last because
			// they wrap compositions, particles and fonts made by the earlier steps.
			InitSymbols();
			InitFonts();
			InitParticles();
			InitAEComps();
			InitSounds();
			InitPhantomSprites();
		}
		
		/// <summary>
		/// Builds the 25 static symbol tile maps from a name table. A non-empty name is looked up
		/// in the bundle; any other entry becomes a blank AnimatingTileMap with null tile maps.
		/// </summary>
		private void InitSymbols()
		{
			// Holds exactly 25 entries, six rows of four plus one. That count matches the array
			// size and loop bound below, so all three must be changed together.
			string[] emptyArray = {"","","","",
				"","","","",
				"","","","",
				"","","","",
				"","","","",
				"","","","",
				"",};

			animaTileMap_MainStaticSymbols = new AnimatingTileMap[25];
			
			// The loop indexes the name table directly. If the table had fewer than 25 entries,
			// emptyArray[i] would go past its end.
			for(int i = 0;i < 25;i++)
			{
				if(emptyArray[i] != ""){
					animaTileMap_MainStaticSymbols[i] = GetSymbolAnimTileMapFromStringArray(new string[]{emptyArray[i]});
				}
				else{
 					// The fallback entry is built with null tile maps, so no slot of the array is
 					// left null.
 					animaTileMap_MainStaticSymbols[i] = new AnimatingTileMap((PhantomTileMap)null,(PhantomTileMap)null,0,0,0,16.0f,false,0f,0,0);
				}
			}
		}

		/// <summary>
		/// Loads every composition and customises many of them: it adds clip rects, replaces layers
		/// with particle, font or composition sprites, sets loop flags and disables layers. Several
		/// compositions are clones of ones built earlier in this method, so the order of these
		/// statements matters.
		/// </summary>
		private void InitAEComps()
		{
			_aeComp_BG_Bkg_AECompData = GetAeComposition("BG_Bkg_AECompData");
			_aeComp_BG_MYST_Wild_Pay_AECompData = GetAeComposition("BG_MYST_Wild_Pay_AECompData");
			_aeComp_BG_Reelframe_AECompData = GetAeComposition("BG_Reelframe_AECompData");
			
			//Clip Comps
			_aeComp_BG_Sym_A_PayClipped_AECompData = GetAeComposition("BG_Sym_A_PayClipped_AECompData");
			// Clip rect comes from Coords rect 38, so the clipped variant draws only inside that
			// area. The unclipped variant below gets no such rect.
			_aeComp_BG_Sym_A_PayClipped_AECompData.CreateRelativeClipRect(Coords.GetRect(38));
			
			//Unclipped Comps
			_aeComp_BG_Sym_A_PayUnclipped_AECompData = GetAeComposition("BG_Sym_A_PayUnclipped_AECompData");
			_aeComp_BG_Sym_BNS_Land_AECompData = GetAeComposition("BG_Sym_BNS_Land_AECompData");
			aeComp_BG_Sym_BNS_Trigger_AECompData = GetAeComposition("BG_Sym_BNS_Trigger_AECompData");
			// Set before the layer replacements below, so the attached particle sprites animate
			// together with the composition.
			aeComp_BG_Sym_BNS_Trigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// Layers 6 and then 4 each get a sprite wrapping their own Clone() of a trigger
			// particle system, rather than the stored instance.
			aeComp_BG_Sym_BNS_Trigger_AECompData.ReplaceLayerWithPhantomSprite(6, PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_BG_Sym_BNS_Trigger01.Clone(), new PhantomPoint(), 1.0f, true, true), true);
			aeComp_BG_Sym_BNS_Trigger_AECompData.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_BG_Sym_BNS_Trigger02.Clone(), new PhantomPoint(), 1.0f, true, true), true);
			
			// The Clone is taken after layers 6 and 4 were replaced, so the wild variant starts
			// with the same particle attachments. It also depends on the MYST wild pay composition
			// loaded near the top of this method.
			_aeComp_BG_Sym_BNS_Wild_Trigger_AECompData = aeComp_BG_Sym_BNS_Trigger_AECompData.Clone();
 			// Layer 10 of the clone only is replaced with a mystery-wild-pay composition sprite.
 			// The base BNS trigger composition keeps its own layer 10.
 			_aeComp_BG_Sym_BNS_Wild_Trigger_AECompData.ReplaceLayerWithPhantomSprite(10, PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_MYST_Wild_Pay_AECompData.Clone(), new PhantomPoint(), 1.0f), true);
			
			_aeComp_BG_Sym_B_Pay_AECompData = GetAeComposition("BG_Sym_B_Pay_AECompData");
			_aeComp_BG_Sym_Wild_Pay_AECompData = GetAeComposition("BG_Sym_Wild_Pay_AECompData");
			_aeComp_BG_Tally_JP_AECompData = GetAeComposition("BG_Tally_JP_AECompData");
			// The font sprite's width is read from layer 2 before that layer is replaced, so the
			// tally text fits the width the layer had in the composition.
			_aeComp_BG_Tally_JP_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateFontSprite(_font_JackpotTallyFont, new PhantomPoint(), 1.0f, "", _aeComp_BG_Tally_JP_AECompData.GetLayer(2).GetDrawWidth()), false);
			// This particle system is passed without Clone, so this layer sprite wraps the same
			// instance stored in _particle_BG_Tally_JP.
			_aeComp_BG_Tally_JP_AECompData.ReplaceLayerWithPhantomSprite(3, PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Tally_JP, new PhantomPoint(), 1.0f, true, true), false);
			_aeComp_BG_Tally_JP_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			_aeComp_BW_VAL_BNS_AECompData = GetAeComposition("BW_VAL_BNS_AECompData");
			// Layer 0 becomes a particle sprite wrapping the stored instance, with no Clone.
			_aeComp_BW_VAL_BNS_AECompData.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(_particle_BW_VAL_BNS, new PhantomPoint(), 1.0f, true, true), true);
			_aeComp_BW_VAL_BNS_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			_aeComp_BW_VAL_Frame_AECompData = GetAeComposition("BW_VAL_Frame_AECompData");
			
			_aeComp_FG_LFG_AECompData = GetAeComposition("FG_LFG_AECompData");
			// Layer 11 becomes the last-free-games particle system, using the stored instance
			// without Clone.
			_aeComp_FG_LFG_AECompData.ReplaceLayerWithPhantomSprite(11, PhantomSpriteFactory.CreateParticleSprite(_particle_FG_LFG, new PhantomPoint(), 1.0f, true, true), false);
			_aeComp_FG_LFG_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			
			_aeComp_MG_Bkg_AECompData = GetAeComposition("MG_Bkg_AECompData");
			// Stored under the name MG_Sym but loaded from the MG_Sym_Pay entry of the bundle.
			_aeComp_MG_Sym_AECompData = GetAeComposition("MG_Sym_Pay_AECompData");
			_aeComp_MW_Bkg_AECompData = GetAeComposition("MW_Bkg_AECompData");
			_aeComp_MW_Sym_Land_AECompData = GetAeComposition("MW_Sym_Land_AECompData");
			_aeComp_MW_Sym_Pay_AECompData = GetAeComposition("MW_Sym_Pay_AECompData");
			
			_aeComp_PB_Bkg_AECompData = GetAeComposition("PB_Bkg_AECompData");
			_aeComp_PB_Frame_Overlay_AECompData = GetAeComposition("PB_Frame_Overlay_AECompData");
			_aeComp_PB_Meter_Award_AECompData = GetAeComposition("PB_Meter_Award_AECompData");
			_aeComp_Sym_LowPay_AECompData = GetAeComposition("Sym_LowPay_AECompData");
			_aeComp_Sym_Watermark_AECompData = GetAeComposition("Sym_Watermark_AECompData");
			_aeComp_Wheel_Bkg_AECompData = GetAeComposition("Wheel_Bkg_AECompData");
			_aeComp_Wheel_PressToSpin_Idle_AECompData = GetAeComposition("Wheel_PressToSpin_Idle_AECompData");
			// This composition is set to loop; the trigger composition loaded next is not.
			_aeComp_Wheel_PressToSpin_Idle_AECompData.SetLoopFlag(true, -1f);
			_aeComp_Wheel_PressToSpin_Trigger_AECompData = GetAeComposition("Wheel_PressToSpin_Trigger_AECompData");
			
			_aeComp_Wheel_Respin_Tally_AECompData = GetAeComposition("Wheel_Respin_Tally_AECompData");
			
			_aeComp_Wheel_UniversalTally_AECompData = GetAeComposition("Wheel_UniversalTally_AECompData");
			// Layers 8 and 9 become font sprites in two different tally fonts. Each font sprite
			// takes its width from the layer it replaces, read before the replacement.
			_aeComp_Wheel_UniversalTally_AECompData.ReplaceLayerWithPhantomSprite(8, PhantomSpriteFactory.CreateFontSprite(_font_Wheel_TallyFont,  new PhantomPoint(), 1.0f, "", _aeComp_Wheel_UniversalTally_AECompData.GetLayer(8).GetDrawWidth()), false);
			_aeComp_Wheel_UniversalTally_AECompData.ReplaceLayerWithPhantomSprite(9, PhantomSpriteFactory.CreateFontSprite(_font_Wheel_YW_TallyFont,  new PhantomPoint(), 1.0f, "", _aeComp_Wheel_UniversalTally_AECompData.GetLayer(9).GetDrawWidth()), false);
			
			_aeComp_Wheel_Transition_AECompData = GetAeComposition("Wheel_Transition_AECompData");
			_aeComp_Wheel_Transition_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// The transition particle system is attached without Clone. The next line's flag
			// therefore applies to the object that this layer plays.
			_aeComp_Wheel_Transition_AECompData.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateParticleSprite(_particle_ATTACH_Wheel_Transition, new PhantomPoint(), 1.0f, false, true), false);
			_particle_ATTACH_Wheel_Transition.bKillOnStop = true;
			
			_aeComp_BG_Sym_JP_Trigger_AECompData = GetAeComposition("BG_Sym_JP_Trigger_AECompData");
			_aeComp_BG_Sym_JP_Trigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// Layer 2 becomes a sprite wrapping the shared JPSym_Trigger particle instance.
			_aeComp_BG_Sym_JP_Trigger_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(_particle_JPSym_Trigger, new PhantomPoint(), 1.0f, true, true), true);
			
			// The Clone is taken after layer 2 was replaced. Layer 2 is then replaced again on the
			// clone with a sprite over the same particle instance, so both compositions drive one
			// particle system object.
			_aeComp_BG_Sym_JP_Wild_Trigger_AECompData = _aeComp_BG_Sym_JP_Trigger_AECompData.Clone();
			_aeComp_BG_Sym_JP_Wild_Trigger_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			_aeComp_BG_Sym_JP_Wild_Trigger_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(_particle_JPSym_Trigger, new PhantomPoint(), 1.0f, true, true), true);
			
			// Disables eight layers, indexes 4 to 11 inclusive, on the wild variant only. The
			// plain JP trigger composition keeps them enabled.
			for(int i = 4; i <= 11; i++){
				_aeComp_BG_Sym_JP_Wild_Trigger_AECompData.SetLayerDisabled(i, true);
			}

			_aeComp_BG_Sym_JP_Land_AECompData = GetAeComposition("BG_Sym_JP_Land_AECompData");
			_aeComp_BG_Sym_JP_Land_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
			// Layer 4 gets the stored JPSym_Land instance. The 12 landing sprites later clone this
			// whole composition.
			_aeComp_BG_Sym_JP_Land_AECompData.ReplaceLayerWithPhantomSprite(4, PhantomSpriteFactory.CreateParticleSprite(_particle_JPSym_Land, new PhantomPoint(), 1.0f, true, true), true);
			
			_aeComp_Wheel_Glow_AECompData = GetAeComposition("Wheel_Glow_AECompData");
			
			_aeComp_Wheel_CW_Layout_AECompData = GetAeComposition("Wheel_CW_Layout_AECompData");
			_aeComp_Wheel_BNS_Layout_AECompData = GetAeComposition("Wheel_BNS_Layout_AECompData");
			_aeComp_Wheel_Respin_Layout_AECompData = GetAeComposition("Wheel_Respin_Layout_AECompData");

			_aeComp_CEL_EXC_AECompData = GetAeComposition("CEL_EXC_AECompData");
			// Layer 1 becomes the public particle_CEL_EXC system, which InitParticles loads
			// earlier; the FAN composition below does the same with layer 2.
			_aeComp_CEL_EXC_AECompData.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateParticleSprite(particle_CEL_EXC, new PhantomPoint(), 1.0f, true, true), false);
			_aeComp_CEL_EXC_AECompData.SetAttachedLayersToAnimateSimultaneously(true);

			_aeComp_CEL_FAN_AECompData = GetAeComposition("CEL_FAN_AECompData");
			_aeComp_CEL_FAN_AECompData.ReplaceLayerWithPhantomSprite(2, PhantomSpriteFactory.CreateParticleSprite(particle_CEL_FAN, new PhantomPoint(), 1.0f, true, true), false);
			_aeComp_CEL_FAN_AECompData.SetAttachedLayersToAnimateSimultaneously(true);
		}

		/// <summary>
		/// All six fonts come from the same Font1 source, each selected by a name prefix.
		/// </summary>
		private void InitFonts()
		{
			_font_JackpotTallyFont = GetPhantomFont("Font1", "JackpotTallyFont_");
			_font_MG_CounterFont = GetPhantomFont("Font1", "MG_CounterFont_");
			_font_MG_SymFont = GetPhantomFont("Font1", "MG_SymFont_");
			_font_Wheel_Respin_Font = GetPhantomFont("Font1", "Wheel_Respin_Font_");
			_font_Wheel_TallyFont = GetPhantomFont("Font1", "Wheel_TallyFont_");
			_font_Wheel_YW_TallyFont = GetPhantomFont("Font1", "Wheel_YW_TallyFont_");
		}

		/// <summary>
		/// Loads every particle system by bundle name. Only the respin glow and the coin spray are
		/// switched to looping here.
		/// </summary>
		private void InitParticles()
		{
			_particle_ATTACH_BG_Sym_BNS_Trigger01 = GetParticleSystem("ATTACH_BG_Sym_BNS_Trigger01");
			_particle_ATTACH_BG_Sym_BNS_Trigger02 = GetParticleSystem("ATTACH_BG_Sym_BNS_Trigger02");
			_particle_ATTACH_Wheel_Transition = GetParticleSystem("ATTACH_Wheel_Transition");
			_particle_BG_BNS_Antic_Idle = GetParticleSystem("BG_BNS_Antic_Idle");
			_particle_BG_BNS_Antic_Land = GetParticleSystem("BG_BNS_Antic_Land");
			_particle_BG_JP_Antic_Idle = GetParticleSystem("BG_JP_Antic_Idle");
			_particle_BG_JP_Antic_Land = GetParticleSystem("BG_JP_Antic_Land");
			_particle_MG_Sym_Wild = GetParticleSystem("MG_Sym_Wild");
			_particle_MG_Feat_Trigger = GetParticleSystem("MG_Feat_Trigger");
			_particle_BG_Sym_Wild_Pay = GetParticleSystem("BG_Sym_Wild_Pay");
			_particle_BW_VAL_BNS = GetParticleSystem("BW_VAL_BNS");
			_particle_BW_VAL_Frame = GetParticleSystem("BW_VAL_Frame");
			_particle_MW_Helix = GetParticleSystem("MW_Helix");
			_particle_MW_Movie_Intro = GetParticleSystem("MW_Movie_Intro");
			_particle_MW_Reel_Full = GetParticleSystem("MW_Reel_Full");
			_particle_MW_Reel_One = GetParticleSystem("MW_Reel_One");
			_particle_MW_Reel_Three = GetParticleSystem("MW_Reel_Three");
			_particle_MW_Reel_Two = GetParticleSystem("MW_Reel_Two");
			_particle_Payline = GetParticleSystem("Payline");
			particle_PB_Meter_Award_Blue = GetParticleSystem("PB_Meter_Award_Blue");
			particle_PB_Meter_Award_Green = GetParticleSystem("PB_Meter_Award_Green");
			particle_PB_Meter_Award_Orange = GetParticleSystem("PB_Meter_Award_Orange");
			particle_PB_Meter_Award_Red = GetParticleSystem("PB_Meter_Award_Red");
			particle_PB_Meter_Award_Purple = GetParticleSystem("PB_Meter_Award_Purple");
			particle_PB_Meter_Award_Collect = GetParticleSystem("PB_Meter_Award_Collect");
			_particle_Wheel_PressToSpin_Trigger = GetParticleSystem("Wheel_PressToSpin_Trigger");
			_particle_Wheel_Transition_Trails = GetParticleSystem("Wheel_Transition_Trails");
			_particle_JPSym_Land = GetParticleSystem("JPSym_Land");
			_particle_JPSym_Trigger = GetParticleSystem("JPSym_Trigger");
			_particle_BG_Tally_JP = GetParticleSystem("BG_Tally_JP");
			_particle_Respin_Glow = GetParticleSystem("Respin_Glow");
			_particle_Respin_Glow.SetLoopFlag(true);

			// Coins Fan Exclamation
			particle_CEL_CoinSpray = GetParticleSystem("CEL_CoinSpray");
			particle_CEL_CoinSpray.SetLoopFlag(true);
			particle_CEL_EXC = GetParticleSystem("CEL_EXC");
			_particle_FG_LFG = GetParticleSystem("FG_LFG");
			particle_CEL_FAN = GetParticleSystem("CEL_FAN");
		}

		/// <summary>
		/// Loads every sound sample by name, each with the same boolean flag. The three meteor-hit
		/// samples go into a fixed three-slot array.
		/// </summary>
		private void InitSounds()
		{
			sample_AlarmBell = GetPhantomSample("AlarmBell", true);
			sample_AL_BG_Ant_01 = GetPhantomSample("AL_BG_Ant_01", true);
			sample_AL_BG_Ant_02a = GetPhantomSample("AL_BG_Ant_02a", true);
			sample_AL_BG_Ant_03 = GetPhantomSample("AL_BG_Ant_03", true);
			sample_AL_BG_BigWin = GetPhantomSample("AL_BG_BigWin", true);
			sample_AL_BG_CreditStop = GetPhantomSample("AL_BG_CreditStop", true);
			sample_AL_BG_CreditSync = GetPhantomSample("AL_BG_CreditSync", true);
			sample_AL_BG_HugeWin = GetPhantomSample("AL_BG_HugeWin", true);
			sample_AL_BG_Loop = GetPhantomSample("AL_BG_Loop", true);
			sample_AL_BG_LoopAmbient = GetPhantomSample("AL_BG_Loop", true);
			sample_AL_BG_MW_Trapeeze = GetPhantomSample("AL_BG_MW_Trapeeze", true);
			sample_AL_BG_QH_Ant = GetPhantomSample("AL_BG_QH_Ant", true);
			sample_AL_BG_QH_Ant_Stack = GetPhantomSample("AL_BG_QH_Ant_Stack", true);
			sample_AL_BG_QH_Event = GetPhantomSample("AL_BG_QH_Event", true);
			sample_AL_BG_QH_PS_Ant = GetPhantomSample("AL_BG_QH_PS_Ant", true);
			sample_AL_BG_QH_PS_Ant_Stack = GetPhantomSample("AL_BG_QH_PS_Ant_Stack", true);
			sample_AL_BG_WheelSave = GetPhantomSample("AL_BG_WheelSave", true);
			sample_AL_FG_BigWin = GetPhantomSample("AL_FG_BigWin", true);
			sample_AL_FG_HugeWin = GetPhantomSample("AL_FG_HugeWin", true);
			sample_AL_MFG_Anim1 = GetPhantomSample("AL_MFG_Anim1", true);
			sample_AL_MFG_CR_Stop = GetPhantomSample("AL_MFG_CR_Stop", true);
			sample_AL_MFG_CR_Sync = GetPhantomSample("AL_MFG_CR_Sync", true);
			sample_AL_MFG_LastFG = GetPhantomSample("AL_MFG_LastFG", true);
			sample_AL_MFG_Loop = GetPhantomSample("AL_MFG_Loop", true);
			// Indexes 0, 1 and 2 fill the three-slot array exactly. A fourth sample would need a
			// larger array.
			samples_AL_MFG_MeteorHit[0] = GetPhantomSample("AL_MFG_MeteorHit_A", true);
			samples_AL_MFG_MeteorHit[1] = GetPhantomSample("AL_MFG_MeteorHit_B", true);
			samples_AL_MFG_MeteorHit[2] = GetPhantomSample("AL_MFG_MeteorHit_C", true);
			sample_AL_MFG_TransOut = GetPhantomSample("AL_MFG_TransOut", true);
			sample_AL_MGFG_Ant_Moon = GetPhantomSample("AL_MGFG_Ant_Moon", true);
			sample_AL_MGFG_Award_Credits = GetPhantomSample("AL_MGFG_Award_Credits", true);
			sample_AL_MGFG_Award_FG = GetPhantomSample("AL_MGFG_Award_FG", true);
			sample_AL_MGFG_Award_Mult = GetPhantomSample("AL_MGFG_Award_Mult", true);
			sample_AL_MGFG_Award_Mult_Ding = GetPhantomSample("AL_MGFG_Award_Mult_Ding", true);
			sample_AL_MGFG_CR_Stop = GetPhantomSample("AL_MGFG_CR_Stop", true);
			sample_AL_MGFG_CR_Sync = GetPhantomSample("AL_MGFG_CR_Sync", true);
			sample_AL_MGFG_LastFG = GetPhantomSample("AL_MGFG_LastFG", true);
			sample_AL_MGFG_Loop = GetPhantomSample("AL_MGFG_Loop", true);
			sample_AL_MGFG_TransOut = GetPhantomSample("AL_MGFG_TransOut", true);
			sample_AL_PF_CreditTally_Loop = GetPhantomSample("AL_PF_CreditTally_Loop", true);
			sample_AL_PF_CreditTally_Stop = GetPhantomSample("AL_PF_CreditTally_Stop", true);
			sample_AL_PF_Loop1 = GetPhantomSample("AL_PF_Loop1", true);
			sample_AL_PF_Loop2 = GetPhantomSample("AL_PF_Loop2", true);
			sample_AL_PF_Pick1 = GetPhantomSample("AL_PF_Pick1", true);
			sample_AL_PF_Pick_Collect = GetPhantomSample("AL_PF_Pick_Collect", true);
			sample_AL_PF_Pick_LevelUp = GetPhantomSample("AL_PF_Pick_LevelUp", true);
			sample_AL_PF_SlowMo_123 = GetPhantomSample("AL_PF_SlowMo_123", true);
			sample_AL_PF_TransOut = GetPhantomSample("AL_PF_TransOut", true);
			sample_AL_PF_ValueReveal = GetPhantomSample("AL_PF_ValueReveal", true);
			sample_AL_Transition = GetPhantomSample("AL_Transition", true);
			sample_AL_Wheel_Credits_Stop = GetPhantomSample("AL_Wheel_Credits_Stop", true);
			sample_AL_Wheel_Loop = GetPhantomSample("AL_Wheel_Loop", true);
			sample_AL_Wheel_Respin_CreditTally_Loop = GetPhantomSample("AL_Wheel_Respin_CreditTally_Loop", true);
			sample_AL_Wheel_Respin_CreditTally_Stop = GetPhantomSample("AL_Wheel_Respin_CreditTally_Stop", true);
			sample_AL_Wheel_Respin_Loop = GetPhantomSample("AL_Wheel_Respin_Loop", true);
			sample_AL_Wheel_Respin_Touch = GetPhantomSample("AL_Wheel_Respin_Touch", true);
			sample_AL_Wheel_Respin_WaitLoop = GetPhantomSample("AL_Wheel_Respin_WaitLoop", true);
			sample_AL_Wheel_SpinUp = GetPhantomSample("AL_Wheel_SpinUp", true);
			sample_AL_Wheel_SpinUp_End = GetPhantomSample("AL_Wheel_SpinUp_End", true);
			sample_AL_Wheel_Stop_Bonus = GetPhantomSample("AL_Wheel_Stop_Bonus", true);
			sample_AL_Wheel_Stop_Respin = GetPhantomSample("AL_Wheel_Stop_Respin", true);
			sample_AL_Wheel_Touch = GetPhantomSample("AL_Wheel_Touch", true);
			sample_AL_Wheel_TransIn = GetPhantomSample("AL_Wheel_TransIn", true);
			sample_AL_Wheel_TransOut = GetPhantomSample("AL_Wheel_TransOut", true);
			sample_AL_Wheel_WaitLoop = GetPhantomSample("AL_Wheel_WaitLoop", true);
			sample_CDSA_Intro = GetPhantomSample("CDSA_Intro", true);
			sample_Set3_ReelStop_4 = GetPhantomSample("Set3_ReelStop_4", true);
			sample_Wheel_Credits_PurpleSmoke = GetPhantomSample("AL_Wheel_Credits_PurpleSmoke", true);
			sample_Wheel_Respin_PurpleSmoke = GetPhantomSample("AL_Wheel_Respin_PurpleSmoke", true);
		}

		/// <summary>
		/// Builds every display sprite from the assets loaded earlier: single sprites placed at
		/// Coords midpoints, fixed-size arrays and pools of per-slot clones, and movie sprites
		/// clipped to Coords rect 2. It then calls the wheel, Moon Goddess, pick bonus and Valkyrie
		/// setup steps.
		/// </summary>
		private void InitPhantomSprites()
		{
			// Centred on Coords rect 0 and driven by the looping coin-spray particle system.
			sprite_Coins =  PhantomSpriteFactory.CreateParticleSprite(particle_CEL_CoinSpray, Coords.GetRect(0).Center(), 1.0f, true, true);
			sprite_Fan = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_CEL_FAN_AECompData, Coords.GetMidPoint(2), 0f);
			sprite_Exc = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_CEL_EXC_AECompData, Coords.GetMidPoint(0), 0f);
			// The exclamation sprite is clipped to Coords rect 2, the same rect used for the movie
			// sprites below.
			sprite_Exc.AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(2)));
			sprite_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Bkg_AECompData, Coords.GetMidPoint(0), 1f);
			
			sprites_Payline = new PhantomSprite[5];
			// Each of the five payline sprites gets its own Clone of the payline particle system,
			// so their playback state is separate.
			for(int i = 0; i < sprites_Payline.Length; i++)
			{
				sprites_Payline[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_Payline.Clone(), new PhantomPoint(), 1.0f, true, true);	
			}
			
			sprite_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Reelframe_AECompData, Coords.GetMidPoint(0), 1f);
			
			// One pass fills slot i of both anticipation arrays, idle and hit, each from its own
			// particle Clone.
			for(int i = 0; i < 5; i++)
			{
				sprites_QuickHitScatterJackpotAnticipation[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_JP_Antic_Idle.Clone(), new PhantomPoint(), 1.0f, true, true);
				sprites_QuickHitScatterJackpotAnticipationHit[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_JP_Antic_Land.Clone(), new PhantomPoint(), 1.0f, true, true);
			}
			
			// Three wheel landing sprites and three moon landing sprites, then twelve scatter
			// landing sprites. Each wraps its own composition Clone and is handed out round-robin
			// by the matching getter.
			for(int i = 0; i < 3; i++)
			{
				sprites_WheelLandingAnimation.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Sym_BNS_Land_AECompData.Clone(), new PhantomPoint(), 1.0f));
			}
			
			for(int i = 0; i < 3; i++)
			{
				sprites_MoonLandingAnimation.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_MG_Sym_AECompData.Clone(), new PhantomPoint(), 1.0f));
			}
			
			for(int i = 0; i < 12; i++)
			{
				sprites_QuickHitScatterJackpotLandingAnimation.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Sym_JP_Land_AECompData.Clone(), new PhantomPoint(), 1.0f));
			}
			
			// Uses the tally composition itself, not a Clone, so its font and particle layers are
			// the ones wired in InitAEComps. It is clipped to Coords rect 2.
			sprite_QuickHitScatterJackpotTransition = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Tally_JP_AECompData, Coords.GetMidPoint(0), 0f);
			sprite_QuickHitScatterJackpotTransition.AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(2)));
			sprite_PressToStart = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_PressToSpin_Trigger_AECompData, Coords.GetMidPoint(0), 0);
			sprite_PressToStartIdle = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_PressToSpin_Idle_AECompData, Coords.GetMidPoint(0), 0);
			sprite_Transitions = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_Transition_AECompData, Coords.GetMidPoint(0), 0);
			sprite_TransitionTrail = PhantomSpriteFactory.CreateParticleSprite(_particle_Wheel_Transition_Trails, Coords.GetMidPoint(0), 0f, false, true);
			sprite_PressToStartPoof = PhantomSpriteFactory.CreateParticleSprite(_particle_Wheel_PressToSpin_Trigger, Coords.GetMidPoint(0), 0f, true, true);
			
			// Meteor wild pay and land sprites wrap Clones, leaving the stored compositions free
			// for SetupSymbolAnimations.
			sprite_MeteorWild = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_MW_Sym_Pay_AECompData.Clone(), new PhantomPoint(), 0.0f);
			sprite_MeteorWildHit = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_MW_Sym_Land_AECompData.Clone(), new PhantomPoint(), 0.0f);
			
			for(int i = 0; i < sprites_MeteorWildHelix.Length; i++)
			{
				sprites_MeteorWildHelix[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_MW_Helix.Clone(), new PhantomPoint(), 1.0f, true, true);
			}
			
			// Five Clones per array for the one-, two- and three-reel overlays. Every slot is
			// positioned at Coords midpoint 2.
			sprite_MeteorWildOverlay = PhantomSpriteFactory.CreateParticleSprite(_particle_MW_Reel_Full.Clone(), Coords.GetMidPoint(2), 1f, true, true);
			
			for(int i = 0; i < sprites_MeteorWildOverlayOneReel.Length; i++)
			{
				sprites_MeteorWildOverlayOneReel[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_MW_Reel_One.Clone(), Coords.GetMidPoint(2), 1f, true, true);
			}
			
			for(int i = 0; i < sprites_MeteorWildOverlayTwoReels.Length; i++)
			{
				sprites_MeteorWildOverlayTwoReels[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_MW_Reel_Two.Clone(), Coords.GetMidPoint(2), 1f, true, true);
			}
			
			for(int i = 0; i < sprites_MeteorWildOverlayThreeReels.Length; i++)
			{
				sprites_MeteorWildOverlayThreeReels[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_MW_Reel_Three.Clone(), Coords.GetMidPoint(2), 1f, true, true);
			}
			
			// Both movie sprites are clipped to Coords rect 2, so they draw only inside that area.
			sprite_MysteryWildsMovie = PhantomSpriteFactory.CreateMovieSprite("EvraRex_MystWild_Movie", Coords.GetMidPoint(2), 0f, -1, -1, 16f, 1);
			sprite_MysteryWildsMovie.AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(2)));
			
			sprite_MeteorWildsMovie = PhantomSpriteFactory.CreateMovieSprite("EvraRex_MW_Movie", Coords.GetMidPoint(2), 0f, -1, -1, 16f, 1);
			sprite_MeteorWildsMovie.AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(2)));
			
			sprite_MeteorWildsMovieOverlay = PhantomSpriteFactory.CreateParticleSprite(_particle_MW_Movie_Intro.Clone(), Coords.GetMidPoint(2), 1f, true, true);
			sprite_MeteorWildsMovieOverlay.AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(2)));
			
			// Twenty passes fill all four mystery wild pools in step, so each pool ends with 20
			// sprites and every one wraps its own composition Clone.
			for(int i = 0; i < 20; i++)
			{
				_sprites_MysteryWild.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_MYST_Wild_Pay_AECompData.Clone(), new PhantomPoint(), 0.0f));
 				_sprites_MysteryWildScatter.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Sym_JP_Wild_Trigger_AECompData.Clone(), new PhantomPoint(), 0.0f));
 				// Replaces the last layer of the scatter sprite just added. For a composition with
 				// 12 layers, GetLayers().Length - 1 is 11, so layer 11 becomes a mystery-wild-pay
 				// composition sprite.
 				_sprites_MysteryWildScatter[_sprites_MysteryWildScatter.Count - 1].GetAEComp().ReplaceLayerWithPhantomSprite(_sprites_MysteryWildScatter[_sprites_MysteryWildScatter.Count - 1].GetAEComp().GetLayers().Length - 1, PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_MYST_Wild_Pay_AECompData.Clone(), new PhantomPoint(), 1.0f), true);
				_sprites_MysteryWildWheel.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Sym_BNS_Wild_Trigger_AECompData.Clone(), new PhantomPoint(), 0.0f));
				_sprites_MysteryWildWild.Add(PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BG_Sym_Wild_Pay_AECompData.Clone(), new PhantomPoint(), 0.0f));
			}
			
			sprite_MeteorWildReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_MW_Bkg_AECompData, Coords.GetMidPoint(0), 1f);

			// Builds the wheel sprites, then the Moon Goddess sprites, before the pick bonus
			// sprites below.
			InitWheelSprites();
			InitMoonGoddessSprites();
			
			sprite_PickBonusFeatureBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_PB_Bkg_AECompData.Clone(), new PhantomPoint(), 1.0f);
			sprite_PickBonusFeatureBackground.SetMidPosition(Coords.GetMidPoint(0));
			// Channel values are on a 0–255 scale. CreateColor divides each by 255, so (0, 218,
			// 237) becomes about (0, 0.855, 0.929) with alpha 1.
			colors_PickemBGK[0] = CreateColor(0f, 218f, 237f);
			colors_PickemBGK[1] = CreateColor(159f, 0f, 230f);
			colors_PickemBGK[2] = CreateColor(224f, 114f, 0f);
			colors_PickemBGK[3] = CreateColor(233f, 0f, 106f);
			sprite_PickBonusFeatureBackground.SetColor(colors_PickemBGK[0]);
			sprite_PickBonusMeter = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_PB_Meter_Award_AECompData.Clone(), new PhantomPoint(), 1.0f);
			// Starts the meter at fade level 0.
			sprite_PickBonusMeter.SetFadeLevel(0);
			
			sprite_PickBonusMovieCover = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_PB_Frame_Overlay_AECompData.Clone(), new PhantomPoint(), 1.0f);
			sprite_PickBonusMovieCover.SetMidPosition(Coords.GetMidPoint(0));
			
			// Creates the first set of pick movies, using the same method that rebuilds them
			// later.
			ResetPickMovies();
			
			// Its width comes from Coords rect 21.
			sprite_PickemFont = PhantomSpriteFactory.CreateFontSprite(_font_Wheel_TallyFont,  new PhantomPoint(), 0, "", Coords.GetRect(21).w);
			InitValkyrieSprites();
		}
		
		/// <summary>
		/// Rebuilds the four pick-bonus movie sprites. Existing entries are released first, then
		/// new sprites are created at Coords midpoint 5, set to pause on their last frame and
		/// clipped to Coords rect 5. It can be called again after construction to replace the set.
		/// </summary>
		public void ResetPickMovies()
		{
 			for(int i = 0;i < sprites_PickMovie.Length;i++)
 			{
 				// The null check skips slots that were never filled, as on the first call from
 				// InitPhantomSprites.
 				if(sprites_PickMovie[i] != null)
 				{
 					sprites_PickMovie[i].nullPointers();
 					sprites_PickMovie[i] = null;
 				}
 			}
 			
 			// The four movies map to indexes 0 to 3, one per level, and fill the four-slot array
 			// exactly.
 			sprites_PickMovie[0] = PhantomSpriteFactory.CreateMovieSprite("EvraRex_PB_Lvl_One_Movie", Coords.GetMidPoint(5), 1.0f, -1, -1, 16f, 1);
 			sprites_PickMovie[1] = PhantomSpriteFactory.CreateMovieSprite("EvraRex_PB_Lvl_Two_Movie", Coords.GetMidPoint(5), 1.0f, -1, -1, 16f, 1);
 			sprites_PickMovie[2] = PhantomSpriteFactory.CreateMovieSprite("EvraRex_PB_Lvl_Three_Movie", Coords.GetMidPoint(5), 1.0f, -1, -1, 16f, 1);
 			sprites_PickMovie[3] = PhantomSpriteFactory.CreateMovieSprite("EvraRex_PB_Lvl_Four_Movie", Coords.GetMidPoint(5), 1.0f, -1, -1, 16f, 1);

 			// The second pass applies the pause-on-last-frame setting and the rect 5 clip only to
 			// slots that hold a sprite.
 			for(int i = 0;i < sprites_PickMovie.Length;i++)
 			{
 				if(sprites_PickMovie[i] != null)
 				{
 					sprites_PickMovie[i].ShouldMoviePauseOnLastFrame = true;
					sprites_PickMovie[i].AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(5)));
 				}
 			}
		}
		
		/// <summary>
		/// Builds the Valkyrie reel-frame, bonus and movie sprites and the two bonus anticipation
		/// particle sprites.
		/// </summary>
		private void InitValkyrieSprites()
		{
			sprite_Val_ReelFrame = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BW_VAL_Frame_AECompData, Coords.GetMidPoint(0), 0);
			sprite_Val_ReelFrameParticle = PhantomSpriteFactory.CreateParticleSprite(_particle_BW_VAL_Frame, Coords.GetMidPoint(0), 0f, true, true);
			sprite_Val_BonusAnimaitons = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_BW_VAL_BNS_AECompData, Coords.GetMidPoint(0), 0);
			sprite_Val_Movie = PhantomSpriteFactory.CreateMovieSprite("EvraRex_VAL_BNS_Movie", Coords.GetMidPoint(2), 0f, -1, -1, 32f, 1);
			// Clipped to Coords rect 2, like the other reel-area movies.
			sprite_Val_Movie.AddComponent(new GlobalClipRectPhantomSpriteComponent(Coords.GetRect(2)));
			
			// The idle and hit anticipation sprites each wrap their own particle Clone and sit at
			// Coords midpoint 42.
			sprite_BG_Anticipation = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_BNS_Antic_Idle.Clone(), Coords.GetMidPoint(42), 1f, true, true);
			sprite_BG_AnticipationHit = PhantomSpriteFactory.CreateParticleSprite(_particle_BG_BNS_Antic_Land.Clone(), Coords.GetMidPoint(42), 1f, true, true);
		}

		/// <summary>
		/// Builds the Moon Goddess reel plate, counter meter and font, multiplier trail,
		/// last-free-games sprite, symbol reveal and three particle sprites.
		/// </summary>
		private void InitMoonGoddessSprites()
		{
			sprite_MG_ReelPlate = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_MG_Bkg_AECompData, Coords.GetMidPoint(0), 1f);
			
			sprite_MG_Meter = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("MG_Counter"), Coords.GetMidPoint(27), 0f);
			// Placed at Coords midpoint 28, with its width taken from rect 28.
			sprite_MG_Meter_Font = PhantomSpriteFactory.CreateFontSprite(_font_MG_CounterFont, Coords.GetMidPoint(28), 0f, "", Coords.GetRect(28).w);
			sprite_MG_Multiplier_Trail = PhantomSpriteFactory.CreateParticleSprite(_particle_MG_Feat_Trigger.Clone(), new PhantomPoint(), 0.0f, false, true);
			
			sprite_MG_LastFreeGames = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_FG_LFG_AECompData, Coords.GetMidPoint(0), 0);
			
			sprite_MG_MoonParticle =  PhantomSpriteFactory.CreateParticleSprite(_particle_MG_Sym_Wild, new PhantomPoint(), 1, true, true);
			sprite_MG_MoonSymbolReveal = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_MG_Sym_AECompData.Clone(), new PhantomPoint(), 0);
			// Layers 14 and 15 of the reveal Clone become font sprites in the MG symbol font. Both
			// use the width of Coords rect 28.
			sprite_MG_MoonSymbolReveal.GetAEComp().ReplaceLayerWithPhantomSprite(14, PhantomSpriteFactory.CreateFontSprite(_font_MG_SymFont, new PhantomPoint(), 1, "", Coords.GetRect(28).w), true);
			sprite_MG_MoonSymbolReveal.GetAEComp().ReplaceLayerWithPhantomSprite(15, PhantomSpriteFactory.CreateFontSprite(_font_MG_SymFont, new PhantomPoint(), 1, "", Coords.GetRect(28).w), true);
			// Tints layer 0 with (168, 0, 255) on the 0–255 scale, about (0.659, 0, 1) after
			// CreateColor. GetMoonLandingAnimationSprite applies the same tint.
			sprite_MG_MoonSymbolReveal.GetAEComp().SetColorForLayer(0, CreateColor(168f, 0, 255f));

			sprites_MG_Particle = new PhantomSprite[3];
			// Three particle sprites, each wrapping its own Clone of the MG wild particle system.
			for(int i = 0; i < sprites_MG_Particle.Length; i++)
			{
				sprites_MG_Particle[i] = PhantomSpriteFactory.CreateParticleSprite(_particle_MG_Sym_Wild.Clone(), new PhantomPoint(), 0, true, true);
			}
		}

		/// <summary>
		/// Builds the three wheel layouts at Coords midpoint 36, plus the wheel background,
		/// pointer, glow, centre, tally and respin sprites. It reads two textures from the base
		/// asset map, which the constructor stores first.
		/// </summary>
		private void InitWheelSprites()
		{
			sprite_WheelOne = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_BNS_Layout_AECompData, Coords.GetMidPoint(36), 0);
			sprite_WheelTwo = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_CW_Layout_AECompData, Coords.GetMidPoint(36), 0);
			sprite_WheelThree = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_Respin_Layout_AECompData, Coords.GetMidPoint(36), 0);
			
			sprite_WheelBackground = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_Bkg_AECompData, Coords.GetMidPoint(0), 0f);
			
			sprite_Wheel_ParticleTrans = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Base.pTexture_whiteBox, Coords.GetRect(0).Center(), 0f);
			// The white-box texture is stretched to the full view width and height.
			sprite_Wheel_ParticleTrans.SetDesiredDimensions(viewWidth, viewHeight);
			
			// The trigger and idle pointer textures share Coords midpoint 37.
			sprite_Indicator_Trigger = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Wheel_Pointer_Trigger"), Coords.GetMidPoint(37), 0f);
			sprite_Indicator = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Wheel_Pointer_Idle"), Coords.GetMidPoint(37), 0f);
			
			sprite_RespinTally = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_Respin_Tally_AECompData, Coords.GetMidPoint(0), 0f);
			sprite_RespinTally_Font = PhantomSpriteFactory.CreateFontSprite(_font_Wheel_Respin_Font, Coords.GetMidPoint(35), 0f, "", Coords.GetRect(35).w);
			
			sprite_Wheel_Glow = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_Glow_AECompData, Coords.GetMidPoint(0), 0);
			
			sprite_WheelCenter = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Wheel_Center"), Coords.GetMidPoint(36), 0f);
			
			sprite_TallyScreen = PhantomSpriteFactory.CreateAnimatingAECompSprite(_aeComp_Wheel_UniversalTally_AECompData, Coords.GetMidPoint(0), 0f);
			
			sprite_Respin_Background = PhantomSpriteFactory.CreateTextureSprite(_assetMap_Base.pTexture_coloredBox, Coords.GetMidPoint(0), 0f);
			
			// Wraps the respin glow particle system, which InitParticles set to loop.
			sprite_RespinsGlow = PhantomSpriteFactory.CreateParticleSprite(_particle_Respin_Glow, Coords.GetMidPoint(0), 0f, true, true);
		}

		/// <summary>
		/// Attaches the animations for one symbol, chosen by its index. Indexes with no case get no
		/// change except the final dirty mark. Several cases reuse one shared composition object
		/// across every symbol of that index. The Moon wild, low-pay and Valkyrie paths build fresh
		/// Clones on each call.
		/// </summary>
		public void SetupSymbolAnimations(EvraRexUnclippedSymbol symbol)
		{
			// Coords rect 4's height sets the half-height offsets used by the A and B cases.
			PhantomRect rect = Coords.GetRect(4);
			
			switch (symbol.GetIndex())
			{

				case EvraRexStaticValues.SYM_WILD_IDX:
					
					symbol.SetAECompAsSymbolAnimation(_aeComp_BG_Sym_Wild_Pay_AECompData);
					symbol.AddOverlayAnimationSprite(PhantomSpriteFactory.CreateParticleSprite(_particle_BG_Sym_Wild_Pay.Clone(), new PhantomPoint(), 1, true, true));
					break;
				
				case EvraRexStaticValues.SYM_A_IDX:
					
						// A composition is set twice, clipped and unclipped, each shifted down by
						// half of rect 4's height. With a height of 200, the offset is (0, 100);
						// SYM_A2 below uses (0, -100).
						symbol.SetAECompAsSymbolAnimationWithOffset(_aeComp_BG_Sym_A_PayClipped_AECompData, new PhantomPoint(0, rect.h*0.5f));
						symbol.SetAECompAsSymbolAnimationWithOffset(_aeComp_BG_Sym_A_PayUnclipped_AECompData, new PhantomPoint(0, rect.h*0.5f));
						
					break;
				
				case EvraRexStaticValues.SYM_A2_IDX:
					
						symbol.SetAECompAsSymbolAnimationWithOffset(_aeComp_BG_Sym_A_PayClipped_AECompData, new PhantomPoint(0, rect.h*-0.5f));
						symbol.SetAECompAsSymbolAnimationWithOffset(_aeComp_BG_Sym_A_PayUnclipped_AECompData, new PhantomPoint(0, rect.h*-0.5f));
					break;
				
				case EvraRexStaticValues.SYM_B_IDX:
					
						// The B pay composition is shared by SYM_B and SYM_B2 with opposite
						// half-height offsets, the same pattern as the A pair.
						symbol.SetAECompAsSymbolAnimationWithOffset(_aeComp_BG_Sym_B_Pay_AECompData, new PhantomPoint(0, rect.h*0.5f));
				
					break;
				
				case EvraRexStaticValues.SYM_B2_IDX:

						symbol.SetAECompAsSymbolAnimationWithOffset(_aeComp_BG_Sym_B_Pay_AECompData, new PhantomPoint(0, rect.h*-0.5f));
					break;
				
				case EvraRexStaticValues.SYM_C_IDX:
				case EvraRexStaticValues.SYM_D_IDX:
				case EvraRexStaticValues.SYM_E_IDX:
				case EvraRexStaticValues.SYM_F_IDX:
				case EvraRexStaticValues.SYM_G_IDX:
				case EvraRexStaticValues.SYM_H_IDX:
				case EvraRexStaticValues.SYM_I_IDX:
				case EvraRexStaticValues.SYM_J_IDX:
					// Low-pay symbols get a fresh LowPay composition Clone through
					// SetupLowPayingSymbol, then a render-behaviour change.
					SetupLowPayingSymbol(symbol);
					symbol.SetRenderBehavior(false, false);
					break;
				
				case EvraRexStaticValues.SYM_C_BONUS_IDX:
				case EvraRexStaticValues.SYM_E_BONUS_IDX:
				case EvraRexStaticValues.SYM_G_BONUS_IDX:
				case EvraRexStaticValues.SYM_I_BONUS_IDX:
				case EvraRexStaticValues.SYM_J_BONUS_IDX:
					SetupLowPayingSymbol(symbol);
					symbol.SetRenderBehavior(false, false);
					// The bonus variants get the same low-pay setup and, in addition, a persistent
					// watermark overlay.
					SetupValkarieSymbol(symbol);
					break;
				
				case EvraRexStaticValues.SYM_JP_Trigger_IDX:
					
					// The list is cleared first, so the trigger composition set next is this
					// symbol's only composition animation. The three trigger cases below do the
					// same.
					symbol.ClearListOfAECompsAsSymbolsAnimations();
					symbol.SetAECompAsSymbolAnimation(_aeComp_BG_Sym_JP_Trigger_AECompData);
					break;
				
				case EvraRexStaticValues.SYM_JP_Wild_Trigger_IDX:
					
					symbol.ClearListOfAECompsAsSymbolsAnimations();
					symbol.SetAECompAsSymbolAnimation(_aeComp_BG_Sym_JP_Wild_Trigger_AECompData);
					break;
				
				case EvraRexStaticValues.SYM_BNS_Trigger_IDX:
					
					symbol.ClearListOfAECompsAsSymbolsAnimations();
					symbol.SetAECompAsSymbolAnimation(aeComp_BG_Sym_BNS_Trigger_AECompData);
					break;
				
				case EvraRexStaticValues.SYM_BNS_Trigger_Wild_IDX:
					
					symbol.ClearListOfAECompsAsSymbolsAnimations();
					symbol.SetAECompAsSymbolAnimation(_aeComp_BG_Sym_BNS_Wild_Trigger_AECompData);
					break;
				
				case EvraRexStaticValues.SYM_MoonWild_IDX:
					
					// Every call clones both compositions, so each Moon wild symbol owns its own
					// pair rather than sharing the stored ones.
					AnimatingAEComposition aeComp9 = _aeComp_MG_Sym_AECompData.Clone();
					AnimatingAEComposition aeComp10 = _aeComp_BG_MYST_Wild_Pay_AECompData.Clone();
					PhantomSprite sprite4 = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("MG_Sym_Wild"), new PhantomPoint(), 1);
					aeComp10.ReplaceLayerWithPhantomSprite(1, sprite4, false);
					// Layer 2 gets a Clone of the texture sprite, so layers 1 and 2 do not hold
					// the same sprite object.
					aeComp10.ReplaceLayerWithPhantomSprite(2, sprite4.Clone(), false);
					// Layer 0 of this symbol's composition is tinted with (42, 0, 255), about
					// (0.165, 0, 1) after CreateColor.
					aeComp9.SetColorForLayer(0, CreateColor(42f, 0, 255f));

					symbol.SetAECompAsSymbolAnimation(aeComp9);
					// The mystery-wild composition is added as a persistent overlay, separate from
					// the symbol animation set on the line above.
					symbol.AddOverlayPersistentAnimationSprite(PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp10, new PhantomPoint(), 1));
					symbol.SetSymbolAsDirty();
					break;
				
				case EvraRexStaticValues.SYM_MeteorWild_IDX:

					// The stored meteor wild pay composition is used directly, with no Clone.
					symbol.SetAECompAsSymbolAnimation(_aeComp_MW_Sym_Pay_AECompData);
					break;
			}
			
			// Runs for every index, including indexes that matched no case.
			symbol.SetSymbolAsDirty();
		}
		
		/// <summary>
		/// Rotates the 12 scatter landing sprites: the head is moved to the tail and returned, so a
		/// sprite comes round again after 12 calls. It throws if called before the list is filled.
		/// </summary>
		public PhantomSprite GetScatterLandingAnimationSprite()
		{
			PhantomSprite sprite = sprites_QuickHitScatterJackpotLandingAnimation[0];
			
			sprites_QuickHitScatterJackpotLandingAnimation.RemoveAt(0);
			sprites_QuickHitScatterJackpotLandingAnimation.Add(sprite);
			
			return sprite;
		}
		
		/// <summary>
		/// Same rotation over the 3 wheel landing sprites, so the fourth call returns the first
		/// sprite again.
		/// </summary>
		public PhantomSprite GetWheelLandingAnimationSprite()
		{
			PhantomSprite sprite = sprites_WheelLandingAnimation[0];
			
			sprites_WheelLandingAnimation.RemoveAt(0);
			sprites_WheelLandingAnimation.Add(sprite);
			
			return sprite;
		}
		
		/// <summary>
		/// Rotates the 3 moon landing sprites and restyles the returned one on every call. Layer 0
		/// is re-tinted and layers 2 to the last are disabled, so a reused sprite comes back in the
		/// same state.
		/// </summary>
		public PhantomSprite GetMoonLandingAnimationSprite()
		{
			PhantomSprite sprite = sprites_MoonLandingAnimation[0];
			
			sprites_MoonLandingAnimation.RemoveAt(0);
			sprites_MoonLandingAnimation.Add(sprite);

			AnimatingAEComposition comp = sprite.GetAEComp();
			comp.SetColorForLayer(0, CreateColor(168f, 0, 255f));
			// Starts at index 2, leaving layers 0 and 1 enabled. For a composition with 16 layers,
			// layers 2 to 15 are disabled.
			for(int i = 2; i < comp.GetLayers().Length; i++)
			{
				comp.SetLayerDisabled(i, true);
			}
			return sprite;
		}
		
		private void SetupValkarieSymbol (EvraRexUnclippedSymbol symbol)
		{
			AnimatingAEComposition aeComp = _aeComp_Sym_Watermark_AECompData.Clone();
			// The sprite is created from aeComp before that composition's layers are replaced in
			// the cases below.
			PhantomSprite sprite = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComp, new PhantomPoint(), 0);
			switch (symbol.GetIndex())
			{
				case EvraRexStaticValues.SYM_C_BONUS_IDX:
					// Layers 0 and 1 each get a separate texture sprite built from the same
					// texture name.
					aeComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_Mask"), new PhantomPoint(), 1), false);
					aeComp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_Mask"), new PhantomPoint(), 1), false);
					symbol.AddOverlayPersistentAnimationSprite(sprite);
					symbol.SetSymbolAsDirty();	
					break;
					
				case EvraRexStaticValues.SYM_E_BONUS_IDX:
					aeComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_RedFlower"), new PhantomPoint(), 1), false);
					aeComp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_RedFlower"), new PhantomPoint(), 1), false);
					symbol.AddOverlayPersistentAnimationSprite(sprite);
					symbol.SetSymbolAsDirty();
					break;
					
				case EvraRexStaticValues.SYM_G_BONUS_IDX:
					aeComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_Ace"), new PhantomPoint(), 1), false);
					aeComp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_Ace"), new PhantomPoint(), 1), false);
					symbol.AddOverlayPersistentAnimationSprite(sprite);
					symbol.SetSymbolAsDirty();
					break;
					
				case EvraRexStaticValues.SYM_I_BONUS_IDX:
					aeComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_King"), new PhantomPoint(), 1), false);
					aeComp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_King"), new PhantomPoint(), 1), false);
					symbol.AddOverlayPersistentAnimationSprite(sprite);
					symbol.SetSymbolAsDirty();
					break;
					
				case EvraRexStaticValues.SYM_J_BONUS_IDX:
					aeComp.ReplaceLayerWithPhantomSprite(0, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_Jack"), new PhantomPoint(), 1), false);
					aeComp.ReplaceLayerWithPhantomSprite(1, PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("Sym_Watermark_Jack"), new PhantomPoint(), 1), false);
					symbol.AddOverlayPersistentAnimationSprite(sprite);
					symbol.SetSymbolAsDirty();
					break;

				// Any other index gets the watermark Clone with its layers left as loaded.
				default:
					symbol.AddOverlayPersistentAnimationSprite(sprite);
					symbol.SetSymbolAsDirty();
					break;
			}
		}
		
		/// <summary>
		/// Gives a symbol its own LowPay composition Clone with layers 0 and 1 showing the symbol's
		/// texture. Layer 1 gets a Clone of that texture sprite, so the two layers do not share one
		/// sprite.
		/// </summary>
		private void SetupLowPayingSymbol(EvraRexUnclippedSymbol symbol)
		{
			AnimatingAEComposition aeComp = _aeComp_Sym_LowPay_AECompData.Clone();
			PhantomSprite sprite = PhantomSpriteFactory.CreateTextureSprite(GetTextureForLowPays(symbol.GetIndex()), new PhantomPoint(), 1);
			aeComp.ReplaceLayerWithPhantomSprite(0, sprite, true);
			aeComp.ReplaceLayerWithPhantomSprite(1, sprite.Clone(), true);
			symbol.SetAECompAsSymbolAnimation(aeComp);
		}
		
		/// <summary>
		/// Maps a symbol index to its base-game texture name; each bonus variant shares a texture
		/// with a plain symbol. Indexes with no case fall back to BG_Sym_A.
		/// </summary>
		private PhantomTexture GetTextureForLowPays (int iSymbolIndex)
		{
			switch (iSymbolIndex)
			{
				case EvraRexStaticValues.SYM_C_IDX:
				case EvraRexStaticValues.SYM_C_BONUS_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_C");
						
				case EvraRexStaticValues.SYM_D_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_D");
					
				case EvraRexStaticValues.SYM_E_IDX:
				case EvraRexStaticValues.SYM_E_BONUS_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_E");
					
				case EvraRexStaticValues.SYM_F_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_F");
					
				case EvraRexStaticValues.SYM_G_IDX:
				case EvraRexStaticValues.SYM_G_BONUS_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_G");
					
				case EvraRexStaticValues.SYM_H_IDX:
				case EvraRexStaticValues.SYM_I_BONUS_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_H");
					
				case EvraRexStaticValues.SYM_J_IDX:
				case EvraRexStaticValues.SYM_J_BONUS_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_J");
					
				case EvraRexStaticValues.SYM_I_IDX:
					return GetPhantomTextureFromJSON("BG_Sym_I");
					
				default:
					return GetPhantomTextureFromJSON("BG_Sym_A");
			}
		}

		/// <summary>
		/// Converts 0–255 channel values to the 0–1 range PhantomColor takes. Alpha defaults to
		/// 255, which is fully opaque. For example, (233, 0, 106) becomes about (0.914, 0, 0.416,
		/// 1).
		/// </summary>
		public PhantomColor CreateColor(float r, float g, float b, float a = 255f)
		{
			return new PhantomColor(r/255f, g/255f, b/255f, a/255f);
		}
		
		/// <summary>
		/// Releases the movie sprites: the Valkyrie movie, the four pick movies, the meteor wild
		/// movie and the mystery wild movie. Each is released with nullPointers and its reference
		/// is then cleared.
		/// </summary>
		public void OnDispose()
		{
			// The null checks on the single movie fields skip any that were already cleared, so a
			// repeated call leaves those fields alone.
			if (sprite_Val_Movie != null)
			{
				sprite_Val_Movie.nullPointers();
				sprite_Val_Movie = null;
			}
			
			// Walks every pick-movie slot, calling nullPointers on each element and then clearing
			// the slot.
			if (sprites_PickMovie != null)
			{				
				for(int i = 0;i < sprites_PickMovie.Length;i++)
				{
					sprites_PickMovie[i].nullPointers();
					sprites_PickMovie[i] = null;
				}		
			}
			
			if (sprite_MeteorWildsMovie != null)
			{
				sprite_MeteorWildsMovie.nullPointers();
				sprite_MeteorWildsMovie = null;
			}
			
			if (sprite_MysteryWildsMovie != null)
			{
				sprite_MysteryWildsMovie.nullPointers();
				sprite_MysteryWildsMovie = null;
			}
		}
	}
}

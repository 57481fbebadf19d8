/*
 * Loads the SmoothCriminal1 scene's data, textures, symbol tile maps, particle systems, After
 * Effects compositions, font and sound samples into fields in InitializeAssets, then builds
 * display sprites from them on request. Most public fields are read directly by game code. Private
 * compositions and particle systems are reached only through the Get…Sprite methods, which wrap
 * them (or clones of them) in new PhantomSprite objects. Every sprite those methods create is also
 * recorded in a private list, which UpdateSprites walks. The Get methods read fields that
 * InitializeAssets fills, so they must only be called after it has run.
 */
using UnityEngine;
using System;
using System.Collections.Generic;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SmoothCriminal1
{
	/// <summary>
	/// A <see cref="AssetMap"/> that loads and saves references to all the assets used by the SmoothCriminal1 Scenes
	/// </summary>
	public class SmoothCriminal1AssetMap : AssetMap
	{
		// MJ leans
		public PhantomTexture pTexture_LeanBKGL;
		/// <summary>
		/// The left and right fields of each pair are filled by separate load calls that use the
		/// same asset name, so one lean background name serves both sides.
		/// </summary>
		public PhantomTexture pTexture_LeanBKGR;
		public PhantomTexture pTexture_FSLeanBKGL;
		public PhantomTexture pTexture_FSLeanBKGR;

		// Bonus Symbol Trigger Animation //
		public PhantomTileMap pTilemap_SymbolAnim_BONUS;

		/// <summary>
		/// The animating tile maps for each of the symbols, main spins
		/// </summary>
		public AnimatingTileMap[] pAnimTilemaps_Main;

		/// <summary>
		/// The animating tile maps for each of the symbols, free spins
		/// </summary>
		public AnimatingTileMap[] pAnimTilemaps_Free;

		// --- BONUS SYMBOL PARTICLE EFFECT SPRITES ---
		private PhantomParticleSystem _pParticle_SymBonusParticles1;
		/// <summary>
		/// Both bonus particle systems are private and reach callers only as clones placed at
		/// layers 1 and 4 of the sprite array built for the bonus trigger animation.
		/// </summary>
		private PhantomParticleSystem _pParticle_SymBonusParticles2;
		// ------------------------------------------

		/// <summary>
		/// The standard font used when doing credit meter rollups and bet number displays
		/// </summary>
		public PhantomFont pFont_Tally;

		// All particle systems used in Scene
		public PhantomParticleSystem pPart_BaseALand;
		public PhantomParticleSystem pPart_BaseAmbientUnder;
		/// <summary>
		/// Loaded from the same "BaseAmbient" asset as the base game field, through a separate load
		/// call.
		/// </summary>
		public PhantomParticleSystem pPart_FreeAmbientUnder;
		public PhantomParticleSystem pPart_BaseAPay;

		public PhantomParticleSystem[] pParts_BaseBonusLand;

		// Bonus Symbol Particle references
		private PhantomParticleSystem[] _pParticles_BonusLand = new PhantomParticleSystem[5];

		/// <summary>
		/// Each L/R pair below loads its own named asset, and the two sides are set up with the
		/// same activation calls.
		/// </summary>
		public PhantomParticleSystem pPart_BaseSymALandL;
		public PhantomParticleSystem pPart_BaseSymALandR;
		public PhantomParticleSystem pPart_BaseSymAPayL;
		public PhantomParticleSystem pPart_BaseSymAPayR;
		public PhantomParticleSystem pPart_BaseSymATriggerL;
		public PhantomParticleSystem pPart_BaseSymATriggerR;
		public PhantomParticleSystem pPart_BaseWild1Appear;
		public PhantomParticleSystem pPart_BaseWild1Retrigger;
		public PhantomParticleSystem pPart_BaseWild1Pay;
		public PhantomParticleSystem pPart_BaseWildFullPay;
		public PhantomParticleSystem pPart_BaseWildFullTrigger;
		public PhantomParticleSystem pPart_BaseAnticipation;

		public PhantomParticleSystem pPart_FGAmbientPulse;
		public PhantomParticleSystem pPart_LeanAnticipation;
		/// <summary>
		/// Filled with a Clone of the same "BaseSymALand_LeanBuildup" system that the base lean
		/// field uses, so the free game gets its own instance.
		/// </summary>
		public PhantomParticleSystem pPart_FGLeanAnticipation;
		public PhantomParticleSystem pPart_FGOutroIn;
		public PhantomParticleSystem pPart_FGOutroOut;
		public PhantomParticleSystem pPart_IntroMovie;

		// All AnimatingAEs used in Scene
		public AnimatingAEComposition ae_LeanLeftIn;
		public AnimatingAEComposition ae_LeanLeftOut;
		public AnimatingAEComposition ae_LeanRightIn;
		public AnimatingAEComposition ae_LeanRightOut;
		public AnimatingAEComposition ae_FSLeanLeftIn;
		public AnimatingAEComposition ae_FSLeanLeftOut;
		public AnimatingAEComposition ae_FSLeanRightIn;
		public AnimatingAEComposition ae_FSLeanRightOut;

		public AnimatingAEComposition ae_FSIntroIn;
		public AnimatingAEComposition ae_FSIntroOut;
		public AnimatingAEComposition ae_FSOutroInFront;
		public AnimatingAEComposition ae_FSOutroInBack;
		public AnimatingAEComposition ae_FSOutroOutFront;
		public AnimatingAEComposition ae_FSOutroOutBack;
		public AnimatingAEComposition ae_WildAppear;
		public AnimatingAEComposition ae_FSWildAppear;
		public AnimatingAEComposition ae_Retrigger;
		public AnimatingAEComposition ae_FSRetrigger;

		/// <summary>
		/// Array for paychart payglasses and pagebuttons. Index 0 is the first one.
		/// </summary>
		private AnimatingAEComposition[] _aeComps_ReelFrames_PayglassPG = new AnimatingAEComposition[3];  // payglasses and buttons
		/// <summary>
		/// Binded reel frames (background condition)
		/// </summary>
		private AnimatingAEComposition _aeComp_ReelFrames_BGReelFrames;
		/// <summary>
		/// Binded reel frames (free game condition)
		/// </summary>
		private AnimatingAEComposition _aeComp_ReelFrames_FGReelFrames;
		/// <summary>
		/// Binded Reel plate
		/// </summary>
		private AnimatingAEComposition _aeComp_ReelPlate;
		/// <summary>
		/// Kept as a template: GetFourTallWildTriggerSprite clones it on each call, so every
		/// returned sprite has its own composition.
		/// </summary>
		private AnimatingAEComposition _aeComp_FourTallWildTrigger;

		// Bonus Symbol Trigger
		private AnimatingAEComposition _aeComp_BonusTriggerLayers;
		/// <summary>
		/// Layer templates cloned into slots 0, 2, 3 and 5 of the bonus trigger sprite array; slots
		/// 1 and 4 hold the particle clones.
		/// </summary>
		private AnimatingAEComposition _aeComp_SymBGBonusLyr1;
		private AnimatingAEComposition _aeComp_SymBGBonusLyr2;
		private AnimatingAEComposition _aeComp_SymBGBonusLyr3;
		private AnimatingAEComposition _aeComp_SymBGBonusLyr4;

		public AnimatingAEComposition aeComp_WildPayMain;			// Powerups
		public AnimatingAEComposition aeComp_WildPayFree;			// Powerups
		public AnimatingAEComposition aeComp_IntroMovie;

		public MathLoader mathLoader_SmoothCriminal1;
		/// <summary>
		/// Its rectangles position sprites: the rectangle at index 2 is used by both four-tall wild
		/// sprites, and rectangles 4, 2 and 0 are used by the bonus land particles.
		/// </summary>
		public CoordLoader coords_SmoothCriminal1;

		// All PhantomSamples used in the Scene
		public PhantomSample pSample_SCAnticipation1;
		public PhantomSample pSample_SCBonus;
		public PhantomSample pSample_SCBonusCounterLoop;
		public PhantomSample pSample_SCBonusCounterStinger;
		public PhantomSample pSample_SCBonusIntro;
		public PhantomSample pSample_SCBonusLoop;
		public PhantomSample pSample_SCBonusOutro;
		public PhantomSample pSample_SCCounterLoop1;
		public PhantomSample pSample_SCCounterLoop2;
		public PhantomSample pSample_SCCounterLoop3;
		/// <summary>
		/// Filled in InitializeAssets as index 0, 1, 2 → SCCounterLoop1, 2, 3, so a zero-based
		/// counter picks the matching loop.
		/// </summary>
		public PhantomSample[] pSamples_CounterLoops;  // map
		public PhantomSample pSample_SCIntro;
		public PhantomSample pSample_SCLargeJackLoop;
		public PhantomSample pSample_SCLargeJackStinger;
		public PhantomSample pSample_FullReelWild;
		public PhantomSample pSample_BonusWild;
		public PhantomSample pSample_SCLeanBack;
		public PhantomSample pSample_SCMichaelLand1;
		public PhantomSample pSample_SCMichaelLand2;
		public PhantomSample pSample_SCMichaelLand3;
		public PhantomSample pSample_SCMichaelLand4;
		public PhantomSample pSample_SCMichaelLand5;
		public PhantomSample pSample_SCTallMichaelLand1;
		public PhantomSample pSample_SCTallMichaelLand2;
		public PhantomSample pSample_SCTallMichaelLean1;
		public PhantomSample pSample_SCTallMichaelLean2;
		/// <summary>
		/// Index 0 to 4 maps to SCMJLanding1 to SCMJLanding5; an index of 5 or more throws.
		/// </summary>
		public PhantomSample[] pSamples_MichaelTrigs;  // map
		public PhantomSample[] pSamples_TallMichaelTrigs;  // map
		/// <summary>
		/// Index 0 holds the first three-tall land sample and index 1 the second.
		/// </summary>
		public PhantomSample[] pSamples_TallMichaelLands;  // map
		public PhantomSample pSample_SCMicroPay;
		public PhantomSample pSample_SCSmallJackLoop;
		public PhantomSample pSample_SCSmallJackStinger;
		public PhantomSample pSample_SCSmallPay1;
		public PhantomSample pSample_SCSmallPay2;
		public PhantomSample pSample_SCSmallPay3;
		/// <summary>
		/// Index 0 to 2 maps to SCSmallPay1 to SCSmallPay3.
		/// </summary>
		public PhantomSample[] pSamples_SmallPays;  // map
		public PhantomSample pSample_SCStinger;
		public PhantomSample pSample_SCStoryboard;
		public PhantomSample pSample_SCStoryboardAmb;
		public PhantomSample pSample_SCWilds;
		public PhantomSample pSample_SCWomanTrig1;
		public PhantomSample pSample_SCWomanTrig3;
		public PhantomSample pSample_SCWomanTrig5;
		/// <summary>
		/// Index 0, 1, 2 maps to SCWomanTrig1, SCWomanTrig3, SCWomanTrig5, so the array position is
		/// not the number in the asset name.
		/// </summary>
		public PhantomSample[] pSamples_BonusTrigs;  // map
		public PhantomSample pSample_IntroMovie;

		/// <summary>
		/// A 2 dimensional array for all of the particles used in the bonus pass animations.
		/// </summary>
		public PhantomParticleSystem[][] pPart_BaseBonusPass = new PhantomParticleSystem[5][];

		/// <summary>
		/// The bonus pass animations
		/// </summary>
		public AnimatingAEComposition[][] ae_BonusPassAnimFirst = new AnimatingAEComposition[5][];
		/// <summary>
		/// InitializeAssets fills only outer and inner indices 1 to 4 of both bonus pass arrays, so
		/// entry [0] and each inner [0] stay null and lookups must use 1-based indices.
		/// </summary>
		public AnimatingAEComposition[][] ae_BonusPassAnimSecond = new AnimatingAEComposition[5][];

		// The array of all the INDIVIDUAL symbols, index[0..17] mapping to main spins.
		public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[18];

		// The array of all the INDIVIDUAL symbols, index[0..17] mapping to free spins.
		public PhantomTileMap[] pTilemaps_FreeStaticSymbols = new PhantomTileMap[18];

		/// <summary>
		/// Each filled entry holds the sprite that was swapped into layer 0 of the matching bonus
		/// pass composition, at the same [i][j].
		/// </summary>
		public PhantomSprite[][] pSprites_BonusPassParticleFirst = new PhantomSprite[5][];  // 0-4 row, and then all 
		public PhantomSprite[][] pSprites_BonusPassParticleSecond = new PhantomSprite[5][]; // 0-4 row
		private List<PhantomSprite> _listOfSprites = new List<PhantomSprite>();

		/// <summary>
		/// The body is empty; except for the arrays sized in their declarations, every field is
		/// assigned in InitializeAssets.
		/// </summary>
		public SmoothCriminal1AssetMap (PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base (pBundle, stageWidth, stageHeight, true) {}

		/// <summary>
		/// Initializes the references to resources for the SC specific scene
		/// </summary>
		protected override void InitializeAssets ()
		{
			// Data //
			mathLoader_SmoothCriminal1 = GetMathLoader ();
			// Coordinates come from the "MJSC1_Coords" asset, and the sprite getters index its
			// rectangles.
			coords_SmoothCriminal1 = GetCoordLoader ("MJSC1_Coords");

			// Used for the leans (2 for each side)
			pTexture_LeanBKGL = GetPhantomTextureFromJSON ("MJLeanBackground");
			// Same asset name as the left texture; only the field differs.
			pTexture_LeanBKGR = GetPhantomTextureFromJSON ("MJLeanBackground");
			pTexture_FSLeanBKGL = GetPhantomTextureFromJSON ("MJLeanBackgroundFG");
			pTexture_FSLeanBKGR = GetPhantomTextureFromJSON ("MJLeanBackgroundFG");

			// This constant array holds our symbol names
			string[] symNames = new string[] 
				{
					"SymWild",
					"SymA3LTop",
					"SymA3LMid",
					"SymA3LBot",
					"SymA3RTop",
					"SymA3RMid",
					"SymA3RBot",
					"SymA",
					"SymB",
					"SymC",
					"SymD",
					"SymE",
					"SymF",
					"SymG",
					"SymH",
					"SymI",
					"SymJ",
					"SymBonus",
				};

			// base game, static symbols
			// Fill up array of tilemaps (for specific symbols)
			for (int i = 0; i < symNames.Length; i ++) {
				// Slot i takes the tile map named symNames[i]. For example, i = 4 gives
				// "SymA3RTop" and i = 17 gives "SymBonus". Slot 0 is the wild, 1–3 and 4–6 are the
				// left and right three-part A pieces, 7 is A, and 8–16 are B to J.
				pTilemaps_MainStaticSymbols[i] = GetPhantomTileMap (new string[] { symNames [i] });
			}

			// Set up the arrays that for the animating symbols, fill them all with at least the static
			// symbol right away. The per game code will activate the animations as necessary.
			pAnimTilemaps_Main = new AnimatingTileMap[18];
			// Every slot gets the same constructor arguments with its own static tile map, so each
			// symbol starts showing its static image.
			pAnimTilemaps_Main [0] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [0], null, 0, 0, 0, 16);  // wild, allowed to change anim
			// Index 7 is set out of numeric order, but the assignments together still cover all 18
			// slots, 0 to 17.
			pAnimTilemaps_Main [7] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [7], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [1] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [1], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [2] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [2], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [3] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [3], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [4] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [4], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [5] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [5], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [6] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [6], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [8] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [8], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [9] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [9], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [10] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [10], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [11] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [11], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [12] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [12], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [13] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [13], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [14] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [14], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [15] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [15], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [16] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [16], null, 0, 0, 0, 16);
			pAnimTilemaps_Main [17] = new AnimatingTileMap (pTilemaps_MainStaticSymbols [17], null, 0, 0, 0, 16);

			// fs game, static symbols
			// Fill up array of tilemaps (for specific symbols)
			string[] symNamesFree = new string[] 
				{
					"SymWildFG",
					"SymA3LFGTop",
					"SymA3LFGMid",
					"SymA3LFGBot",
					"SymA3RFGTop",
					"SymA3RFGMid",
					"SymA3RFGBot",
					"SymAFG",
					"SymBFG",
					"SymCFG",
					"SymDFG",
					"SymEFG",
					"SymFFG",
					"SymGFG",
					"SymHFG",
					"SymIFG",
					"SymJFG",
					"SymBonus",
				};
			// The bound is symNames.Length, so both name lists must stay the same length (18) or
			// symNamesFree will be over-read or left partly unused.
			for (int i = 0; i < symNames.Length; i ++) {
				// Names follow the base order with an FG suffix, except slot 17, which uses the
				// same "SymBonus" name as the base game.
				pTilemaps_FreeStaticSymbols[i] = GetPhantomTileMap (new string[] { symNamesFree [i] });
			}

			pAnimTilemaps_Free = new AnimatingTileMap[18];
			// Mirrors the base game setup above, using the free-spin static tile maps at the same
			// indices.
			pAnimTilemaps_Free [0] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [0], null, 0, 0, 0, 16);  // wild, allowed to change anim
			pAnimTilemaps_Free [7] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [7], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [1] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [1], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [2] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [2], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [3] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [3], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [4] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [4], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [5] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [5], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [6] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [6], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [8] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [8], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [9] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [9], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [10] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [10], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [11] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [11], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [12] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [12], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [13] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [13], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [14] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [14], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [15] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [15], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [16] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [16], null, 0, 0, 0, 16);
			pAnimTilemaps_Free [17] = new AnimatingTileMap (pTilemaps_FreeStaticSymbols [17], null, 0, 0, 0, 16);

			// Particles //
			pPart_BaseALand = GetParticleSystem ("BaseALand");
			// ActivateFullOffset(true) is applied right after loading, before any sprite is built
			// from the system.
			pPart_BaseALand.ActivateFullOffset(true);
			pPart_BaseAmbientUnder = GetParticleSystem ("BaseAmbient");
			// Separate call with the same "BaseAmbient" name as the base ambient field.
			pPart_FreeAmbientUnder = GetParticleSystem ("BaseAmbient");
			pPart_BaseAPay = GetParticleSystem ("BaseAPay");

			// Bonus Symbol Landing //
			_pParticles_BonusLand[0] = GetParticleSystem ("BaseBonusLand" + 1);
			// "BaseBonusLand" + 1 concatenates to "BaseBonusLand1". Slots 0, 2 and 4 get assets 1,
			// 2 and 3.
			_pParticles_BonusLand[0].ActivateFullOffset (true);
			// Slots 1 and 3 stay null. GetBaseBonusLandParticleSpritesArray tests for null and
			// leaves those sprites empty and unpositioned.
			_pParticles_BonusLand[1] = null;
			_pParticles_BonusLand[2] = GetParticleSystem ("BaseBonusLand" + 2);
			_pParticles_BonusLand[2].ActivateFullOffset (true);
			_pParticles_BonusLand[3] = null;
			_pParticles_BonusLand[4] = GetParticleSystem ("BaseBonusLand" + 3);
			_pParticles_BonusLand[4].ActivateFullOffset (true);

			// Bonus Symbol Triggers //
			_pParticle_SymBonusParticles1 = GetParticleSystem ("SymBonusParticles1");
			// Both are used only through clones inside
			// GetBonusSymbolTriggerAndPayAnimationSpriteArray.
			_pParticle_SymBonusParticles2 = GetParticleSystem ("SymBonusParticles2");

			// Pays and Trigs //
			pPart_BaseSymALandL = GetParticleSystem ("BaseSymALandL");
			pPart_BaseSymALandL.ActivateFullOffset(true);
			pPart_BaseSymALandR = GetParticleSystem ("BaseSymALandR");
			pPart_BaseSymALandR.ActivateFullOffset(true);
			pPart_BaseSymAPayL = GetParticleSystem ("BaseSymAPayL");
			// The pay systems get ActivateNewStyleClipping as well as full offset, whereas the
			// land systems above get only the offset.
			pPart_BaseSymAPayL.ActivateNewStyleClipping ();
			pPart_BaseSymAPayL.ActivateFullOffset (true);
			pPart_BaseSymAPayR = GetParticleSystem ("BaseSymAPayR");
			pPart_BaseSymAPayR.ActivateNewStyleClipping ();
			pPart_BaseSymAPayR.ActivateFullOffset (true);

			pPart_BaseSymATriggerL = GetParticleSystem ("BaseSymATriggerL");
			pPart_BaseSymATriggerR = GetParticleSystem ("BaseSymATriggerR");

			pPart_BaseWild1Appear = GetParticleSystem ("BaseWild1Appear");
			pPart_BaseWild1Appear.ActivateFullOffset (true);
			pPart_BaseWild1Retrigger = GetParticleSystem ("BaseWild1Retrigger");
			pPart_BaseWild1Retrigger.ActivateFullOffset (true);
			pPart_BaseWild1Pay = GetParticleSystem ("BaseWild1Pay");
			pPart_BaseWild1Pay.ActivateNewStyleClipping ();
			pPart_BaseWild1Pay.ActivateFullOffset (true);
			pPart_BaseWildFullPay = GetParticleSystem ("BaseWildFullPay");
			pPart_BaseWildFullTrigger = GetParticleSystem ("BaseWildFullTrigger");
			pPart_BaseWildFullTrigger.ActivateNewStyleClipping ();
			pPart_BaseWildFullTrigger.ActivateFullOffset (true);

			// Miscellaneous //
			pPart_BaseAnticipation = GetParticleSystem ("ReelAnticipation");
			pPart_BaseAnticipation.ActivateNewStyleClipping ();
			pPart_BaseAnticipation.ActivateFullOffset (true);

			pPart_FGAmbientPulse = GetParticleSystem ("FGAmbientPulse");
			pPart_LeanAnticipation = GetParticleSystem ("BaseSymALand_LeanBuildup");
			// A Clone of a fresh load of the lean buildup system, so the free game instance is
			// separate from pPart_LeanAnticipation.
			pPart_FGLeanAnticipation = (GetParticleSystem ("BaseSymALand_LeanBuildup")).Clone();
			pPart_FGOutroIn = GetParticleSystem ("TransIn");
			pPart_FGOutroOut = GetParticleSystem ("TransOut");	

			pPart_IntroMovie = GetParticleSystem ("IntroMovie");

			// AE's //
			ae_LeanLeftIn 		= GetAeComposition ("MJLean_MJLean_LeftIn_AECompData");
			// Asset names follow the pattern group, composition and "_AECompData". Base leans use
			// "MJLean_", and free-spin leans use "MJLean_FG".
			ae_LeanLeftOut 		= GetAeComposition ("MJLean_MJLean_LeftOut_AECompData");
			ae_LeanRightIn 		= GetAeComposition ("MJLean_MJLean_RightIn_AECompData");
			ae_LeanRightOut 	= GetAeComposition ("MJLean_MJLean_RightOut_AECompData");
			ae_FSLeanLeftIn 	= GetAeComposition ("MJLean_FGMJLean_LeftIn_AECompData");
			ae_FSLeanLeftOut 	= GetAeComposition ("MJLean_FGMJLean_LeftOut_AECompData");
			ae_FSLeanRightIn 	= GetAeComposition ("MJLean_FGMJLean_RightIn_AECompData");
			ae_FSLeanRightOut 	= GetAeComposition ("MJLean_FGMJLean_RightOut_AECompData");

			ae_FSIntroIn 		= GetAeComposition ("FreeSpinsTransition_FGIntroIn_AECompData");
			ae_FSIntroOut 		= GetAeComposition ("FreeSpinsTransition_FGIntroOut_AECompData");
			ae_FSOutroInFront 	= GetAeComposition ("FreeSpinsTransition_FGOutroInFront_AECompData");
			ae_FSOutroOutFront 	= GetAeComposition ("FreeSpinsTransition_FGOutroOutFront_AECompData");
			ae_FSOutroInBack 	= GetAeComposition ("FreeSpinsTransition_FGOutroInBack_AECompData");
			ae_FSOutroOutBack 	= GetAeComposition ("FreeSpinsTransition_FGOutroOutBack_AECompData");

			ae_WildAppear 		= GetAeComposition ("FeatureWildAppear_WildAppear_AECompData");
			ae_FSWildAppear 	= GetAeComposition ("FeatureWildAppear_WildAppearFG_AECompData");
			ae_Retrigger 		= GetAeComposition ("FeatureWildAppear_WildAppearRetrigger_AECompData");
			ae_FSRetrigger 		= GetAeComposition ("FeatureWildAppear_WildAppearRetriggerFG_AECompData");

			// Payglasses Bound
			_aeComps_ReelFrames_PayglassPG [0] = GetAeComposition ("ReelFrames_PayglassPG1_AECompData");
			// Array index n holds payglass page n+1, so GetPaychartSprite accepts page IDs 0 to 2.
			_aeComps_ReelFrames_PayglassPG [1] = GetAeComposition ("ReelFrames_PayglassPG2_AECompData");
			_aeComps_ReelFrames_PayglassPG [2] = GetAeComposition ("ReelFrames_PayglassPG3_AECompData");

			// Reel Frames Bounds
			_aeComp_ReelFrames_BGReelFrames = GetAeComposition ("ReelFrames_BGReelFrames_AECompData");
			_aeComp_ReelFrames_FGReelFrames = GetAeComposition ("ReelFrames_FGReelFrames_AECompData");
			// The reel plate composition is loaded from the base game background asset and reaches
			// callers only through GetReelPlateSprite.
			_aeComp_ReelPlate = GetAeComposition ("BkgCuts_BaseGameBkg_AECompData");

			// Wild Trigs //
			_aeComp_FourTallWildTrigger = GetAeComposition ("4TWild_BaseWildFullTrigger_AECompData");

			// Bonus Symbol Trigger //
			_aeComp_BonusTriggerLayers = GetAeComposition ("Bonus_BonusTriggerLayers_AECompData");
			// Four layer compositions, placed into the bonus trigger sprite array as slots 0, 2, 3
			// and 5.
			_aeComp_SymBGBonusLyr1 = GetAeComposition ("Bonus_SymBGBonusLyr1_AECompData");
			_aeComp_SymBGBonusLyr2 = GetAeComposition ("Bonus_SymBGBonusLyr2_AECompData");
			_aeComp_SymBGBonusLyr3 = GetAeComposition ("Bonus_SymBGBonusLyr3_AECompData");
			_aeComp_SymBGBonusLyr4 = GetAeComposition ("Bonus_SymBGBonusLyr4_AECompData");

			// Wilds
			aeComp_WildPayMain		= GetAeComposition ("FeatureWildAppear_WildPay_AECompData");
			aeComp_WildPayFree 		= GetAeComposition ("FeatureWildAppear_WildPayFG_AECompData");

			// The IntroMovie
			aeComp_IntroMovie = GetAeComposition ("IntroMovie_SmoothCriminal_AECompData");

			// Bonus Pass References //
			for (int i = 1; i < 5; i++) {
				// Indices 1 to 4 are filled in both dimensions, so 16 first and 16 second
				// animations are built. Each inner array has length 5, so inner [0] stays null.
				ae_BonusPassAnimFirst [i] = new AnimatingAEComposition[5];
				ae_BonusPassAnimSecond [i] = new AnimatingAEComposition[5];
				pPart_BaseBonusPass [i] = new PhantomParticleSystem[5];
				pSprites_BonusPassParticleFirst [i] = new PhantomSprite[5];
				pSprites_BonusPassParticleSecond [i] = new PhantomSprite[5];
				for (int j = 1; j < 5; j++) {
					// The name is built from both indices. For example, i = 2 and j = 3 gives
					// "Bonus_BonusPass2_3_AECompData".
					ae_BonusPassAnimFirst [i] [j] = GetAeComposition ("Bonus_BonusPass" + i + "_" + j + "_AECompData");

					// Replace base particles with bonus pass particles //
					pSprites_BonusPassParticleFirst [i] [j] = new PhantomSprite();
					// Each sprite wraps its own Clone of the "BaseBonusPass" particle system, so
					// no two bonus pass animations share one system.
					pSprites_BonusPassParticleFirst [i] [j].CreateFromParticleSystem(GetParticleSystem("BaseBonusPass").Clone());
					// Layer 0 of the loaded composition is replaced with that particle sprite.
					ae_BonusPassAnimFirst[i] [j].ReplaceLayerWithPhantomSprite(0, pSprites_BonusPassParticleFirst [i] [j], false);

					// Do the same for the 2nd type of animation //
					ae_BonusPassAnimSecond [i] [j] = (GetAeComposition ("Bonus_BonusPass" + i + "_" + j + "_AECompData")).Clone();
					// The second animation uses a Clone of the same composition asset, so
					// replacing its layer 0 does not touch the first animation, and it gets its
					// own particle clone.
					pSprites_BonusPassParticleSecond [i] [j] = new PhantomSprite();
					pSprites_BonusPassParticleSecond [i] [j].CreateFromParticleSystem (GetParticleSystem ("BaseBonusPass").Clone ());
					ae_BonusPassAnimSecond [i] [j].ReplaceLayerWithPhantomSprite (0, pSprites_BonusPassParticleSecond [i] [j], false);
				}
			}

			// Font for credit meter, bets, etc...
			pFont_Tally = GetPhantomFont ("CountupFont", "Countup");

			// Sounds //
			pSample_SCAnticipation1 = GetPhantomSample ("SCAnticipation1", true); 
			// Every sample is loaded with the same second argument, true.
			pSample_SCBonus = GetPhantomSample ("SCBonus", true);
			pSample_SCBonusCounterLoop = GetPhantomSample ("SCBonusCounterLoop", true);
			pSample_SCBonusCounterStinger = GetPhantomSample ("SCBonusCounterStinger", true);
			pSample_SCBonusIntro = GetPhantomSample ("SCBonusIntro", true);
			pSample_SCBonusLoop = GetPhantomSample ("SCBonusLoop", true);
			pSample_SCBonusOutro = GetPhantomSample ("SCBonusOutro", true);
			pSample_SCCounterLoop1 = GetPhantomSample ("SCCounterLoop1", true);
			pSample_SCCounterLoop2 = GetPhantomSample ("SCCounterLoop2", true);
			pSample_SCCounterLoop3 = GetPhantomSample ("SCCounterLoop3", true);
			// Built after the three loops are loaded, so the array holds the loaded samples rather
			// than nulls.
			pSamples_CounterLoops = new PhantomSample[] { pSample_SCCounterLoop1, pSample_SCCounterLoop2, pSample_SCCounterLoop3 };
			pSample_SCIntro = GetPhantomSample ("SCIntro", true);
			pSample_SCLargeJackLoop = GetPhantomSample ("SCLargeJackLoop", true);
			pSample_SCLargeJackStinger = GetPhantomSample ("SCLargeJackStinger", true);

			// MJ Leans
			pSample_SCLeanBack = GetPhantomSample ("SCLeanBack", true);

			// These field names differ from the asset names. For example, the full reel wild field
			// loads "SCBothTallMJsFRW" and the bonus wild field loads "SCThreeTallTriggersBonus".
			pSample_FullReelWild = GetPhantomSample ("SCBothTallMJsFRW", true);
			pSample_BonusWild = GetPhantomSample ("SCThreeTallTriggersBonus", true);
			pSample_SCMichaelLand1 = GetPhantomSample ("SCMJLanding1", true);
			pSample_SCMichaelLand2 = GetPhantomSample ("SCMJLanding2", true);
			pSample_SCMichaelLand3 = GetPhantomSample ("SCMJLanding3", true);
			pSample_SCMichaelLand4 = GetPhantomSample ("SCMJLanding4", true);
			pSample_SCMichaelLand5 = GetPhantomSample ("SCMJLanding5", true);

			pSample_SCTallMichaelLand1 = GetPhantomSample ("SCThreeTallLand1", true);
			pSample_SCTallMichaelLand2 = GetPhantomSample ("SCThreeTallLand2", true);

			pSample_SCTallMichaelLean1 = GetPhantomSample ("SCThreeTallLeanReel2", true);
			pSample_SCTallMichaelLean2 = GetPhantomSample ("SCThreeTallLeanReel4", true);

			// Landing trigs (Michael)
			pSamples_MichaelTrigs = new PhantomSample[] { pSample_SCMichaelLand1, pSample_SCMichaelLand2, pSample_SCMichaelLand3, pSample_SCMichaelLand4, pSample_SCMichaelLand5 };
			// Three tall lean trigs
			pSamples_TallMichaelTrigs = new PhantomSample[] { pSample_SCTallMichaelLean1, pSample_SCTallMichaelLean2 };
			// Three tall land trigs
			pSamples_TallMichaelLands = new PhantomSample[] { pSample_SCTallMichaelLand1, pSample_SCTallMichaelLand2 };


			// Sample arrays must be built only after their member samples are loaded, as the small
			// pays array below is.
			pSample_SCMicroPay = GetPhantomSample ("SCMicroPay", true);
			pSample_SCSmallJackLoop = GetPhantomSample ("SCSmallJackLoop", true);
			pSample_SCSmallJackStinger = GetPhantomSample ("SCSmallJackStinger", true);
			pSample_SCSmallPay1 = GetPhantomSample ("SCSmallPay1", true);
			pSample_SCSmallPay2 = GetPhantomSample ("SCSmallPay2", true);
			pSample_SCSmallPay3 = GetPhantomSample ("SCSmallPay3", true);
			pSamples_SmallPays = new PhantomSample[] { pSample_SCSmallPay1, pSample_SCSmallPay2, pSample_SCSmallPay3 };
			pSample_SCStinger = GetPhantomSample ("SCStinger", true);
			pSample_SCStoryboard = GetPhantomSample ("SCStoryboard", true);
			pSample_SCStoryboardAmb = GetPhantomSample ("SCStoryboardAmb", true);
			pSample_SCWilds = GetPhantomSample ("SCWilds", true);
			pSample_SCWomanTrig1 = GetPhantomSample ("SCWomanTrig1", true);
			pSample_SCWomanTrig3 = GetPhantomSample ("SCWomanTrig3", true);
			pSample_SCWomanTrig5 = GetPhantomSample ("SCWomanTrig5", true);
			// Built last among the maps, after all three woman trigger samples are assigned.
			pSamples_BonusTrigs = new PhantomSample[] { pSample_SCWomanTrig1, pSample_SCWomanTrig3, pSample_SCWomanTrig5 };
			pSample_IntroMovie = GetPhantomSample ("SCIntroMovie", true);

		}

		/// <summary>
		/// Wraps the stored payglass composition for page iPageID. Valid IDs are 0 to 2; any other
		/// value throws IndexOutOfRangeException. Unlike the four-tall getters, it passes the
		/// stored instance with no Clone, and each returned sprite is recorded for UpdateSprites.
		/// </summary>
		public PhantomSprite GetPaychartSprite(int iPageID)
		{
			PhantomSprite paychart = new PhantomSprite ();
			paychart.CreateFromAnimatingAEComposition (_aeComps_ReelFrames_PayglassPG [iPageID]);
			_listOfSprites.Add (paychart);
			return paychart;
		}

		/// <summary>
		/// Picks the free game or base game reel frame composition from the flag, centres the
		/// sprite with SetMidPositionXY(0.5f, 0.5f), and records it for UpdateSprites.
		/// </summary>
		public PhantomSprite GetReelFrameSprite(bool bIsFreeSpins)
		{
			PhantomSprite reelFrames = new PhantomSprite ();
			reelFrames.CreateFromAnimatingAEComposition (bIsFreeSpins ? _aeComp_ReelFrames_FGReelFrames : _aeComp_ReelFrames_BGReelFrames);
			reelFrames.SetMidPositionXY (0.5f, 0.5f);
			_listOfSprites.Add (reelFrames);
			return reelFrames;
		}

		/// <summary>
		/// Wraps the stored reel plate composition without cloning it and records the sprite for
		/// UpdateSprites.
		/// </summary>
		public PhantomSprite GetReelPlateSprite()
		{
			PhantomSprite reelPlate = new PhantomSprite ();
			reelPlate.CreateFromAnimatingAEComposition (_aeComp_ReelPlate); 
			_listOfSprites.Add (reelPlate);
			return reelPlate;
		}

		/// <summary>
		/// Clones the trigger composition for each call, so several triggers can play
		/// independently. Each sprite is centred on rectangle 2 of the coordinate loader.
		/// </summary>
		public PhantomSprite GetFourTallWildTriggerSprite ()
		{
			PhantomSprite fourTallTrigger = new PhantomSprite ();
			fourTallTrigger.CreateFromAnimatingAEComposition (_aeComp_FourTallWildTrigger.Clone());
			fourTallTrigger.SetMidPosition (coords_SmoothCriminal1.GetRect (2).Center ());
			_listOfSprites.Add (fourTallTrigger);
			return fourTallTrigger;
		}

		/// <summary>
		/// Wraps a Clone of the full-wild pay particle system, centres it on the same rectangle 2
		/// as the trigger sprite, and records it for UpdateSprites.
		/// </summary>
		public PhantomSprite GetFourTallWildPaySprite ()
		{
			PhantomSprite fourTallPays = new PhantomSprite ();
			fourTallPays.CreateFromParticleSystem (pPart_BaseWildFullPay.Clone ());
			fourTallPays.SetMidPosition (coords_SmoothCriminal1.GetRect (2).Center ());
			_listOfSprites.Add (fourTallPays);
			return fourTallPays;
		}
			
		/// <summary>
		/// Builds one sprite from a clone of the bonus trigger layer composition. Layers 0 to 5 of
		/// that clone get the six replacement sprites, in array order, and the layers are set to
		/// animate together. Only the outer sprite is added to the update list; the six replacement
		/// sprites are not added separately.
		/// </summary>
		public PhantomSprite GetBonusSymbolTriggerAndPayAnimationSprite()
		{
			PhantomSprite tempSprite = new PhantomSprite();
			PhantomSprite[] tempSpriteArray = GetBonusSymbolTriggerAndPayAnimationSpriteArray ();
			int i = 0;

			tempSprite.CreateFromAnimatingAEComposition(_aeComp_BonusTriggerLayers.Clone()); 
			tempSprite.GetAEComp ().SetAttachedLayersToAnimateSimultaneously (true);
			// tempSpriteArray always has 6 entries, so the composition must have layers 0 to 5 for
			// GetLayer(i) to find each one.
			for (i = 0; i < tempSpriteArray.Length; i++) {
				tempSprite.GetAEComp ().GetLayer(i).SetReplacementSprite(tempSpriteArray[i]);
			}

			_listOfSprites.Add(tempSprite);
			return tempSprite;
		}

		/// <summary>
		/// Returns 6 new sprites, each built from a fresh clone, so every call gives independent
		/// layers. Slots 0, 2, 3 and 5 come from the four layer compositions, and slots 1 and 4
		/// come from the two particle systems. These sprites are not added to the update list.
		/// </summary>
		private PhantomSprite[] GetBonusSymbolTriggerAndPayAnimationSpriteArray()
		{
			PhantomSprite[] tempSpriteArray = new PhantomSprite[6];
			int i = 0;

			for (i = 0; i < 6; i++) {
				tempSpriteArray [i] = new PhantomSprite ();
				// The case order in the switch does not matter, because i itself picks the slot.
				// For example, i = 4 builds from SymBonusParticles2.
				switch (i) {
				case 0:
					tempSpriteArray [i].CreateFromAnimatingAEComposition (_aeComp_SymBGBonusLyr1.Clone ());
					break;
				case 2:
					tempSpriteArray [i].CreateFromAnimatingAEComposition (_aeComp_SymBGBonusLyr2.Clone ());
					break;
				case 3:                                                                                    
					tempSpriteArray [i].CreateFromAnimatingAEComposition (_aeComp_SymBGBonusLyr3.Clone ());
					break;
				case 5:                                                                                    
					tempSpriteArray [i].CreateFromAnimatingAEComposition (_aeComp_SymBGBonusLyr4.Clone ());
					break;
				case 1:
					tempSpriteArray [i].CreateFromParticleSystem (_pParticle_SymBonusParticles1.Clone ());
					break;
				case 4:
					tempSpriteArray [i].CreateFromParticleSystem (_pParticle_SymBonusParticles2.Clone ());
					break;
				}
			}

			return tempSpriteArray;
		}

		/// <summary>
		/// Returns one sprite per bonus land slot (5 entries), creating and positioning a sprite
		/// only where a particle system was loaded. The stored systems are used directly, not
		/// cloned.
		/// </summary>
		public PhantomSprite[] GetBaseBonusLandParticleSpritesArray()
		{
			int i = 0;
			// Sized from the slot array, so the result always has 5 entries, nulls included.
			PhantomSprite[] tempSpriteArray = new PhantomSprite[_pParticles_BonusLand.Length];

			// See if our table got loaded with particles and is able to return what we need //
			for (i = 0; i < _pParticles_BonusLand.Length; i++) 
			{
				PhantomSprite phantomS = new PhantomSprite();

				// Slots 1 and 3 are null, so their sprites are left as bare, uninitialised
				// PhantomSprite objects rather than null references.
				if (_pParticles_BonusLand [i] != null) 
				{
					phantomS.CreateFromParticleSystem (_pParticles_BonusLand [i]);
					// Slots map to rectangles in reverse: i = 0 uses rectangle 4, i = 2 uses
					// rectangle 2, and i = 4 uses rectangle 0.
					phantomS.SetMidPosition (coords_SmoothCriminal1.GetRect (4 - i).Center ());
				}

				tempSpriteArray [i] = phantomS;
				// Every sprite, including the empty ones for null slots, is added to the update
				// list.
				_listOfSprites.Add (phantomS);
			}

			return tempSpriteArray;
		}

		/// <summary>
		/// Calls Update on every sprite created by the Get methods, in creation order. Sprites are
		/// never removed from the list, so each getter call adds one more per-frame update. Adding
		/// a sprite to the list while this loop runs would make the List enumerator throw.
		/// </summary>
		public void UpdateSprites()
		{
			foreach (PhantomSprite sprite in _listOfSprites) {
				sprite.Update ();
			}
		}
	}
}

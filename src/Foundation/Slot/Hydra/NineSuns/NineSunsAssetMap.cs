/*
 * Loads every asset the Nine Suns game uses from its asset bundle and stores each one in a public
 * field. InitializeAssets runs a fixed series of private loaders that fill these fields through
 * base-class getters keyed by asset name. The order of those loaders matters. The bonus-trigger
 * array is allocated before InitSounds fills it. Coord_Loader is set before InitVariables reads
 * rectangle 28 from it. Particle systems are loaded before they are wrapped in sprites and spliced
 * into composition layers.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.NineSuns
{	
	/// <summary>
	/// AssetMap subclass whose fields stay null or empty until the overridden InitializeAssets has
	/// run.
	/// </summary>
	public class NineSunsAssetMap : AssetMap 
	{
		// External data
		private const string COORDS_FILENAME = "NineSunsHD_Coords";
		/// <summary>
		/// Text asset whose raw contents are handed to the PaylineConfigData constructor.
		/// </summary>
		private const string PAYLINES_FILENAME = "PaylineConfiguration_20_Lines_5x3";
		/// <summary>
		/// Sizes Texture_Infotexts_BG and bounds the loop over sInfotexts, so it must not exceed
		/// that array's length of three.
		/// </summary>
		private const int INFO_TEXT_COUNT = 3;
		
		/// <summary>
		/// Assigned in InitMathCoordPaylines together with Coord_Loader and PaylineConfig.
		/// </summary>
		public MathLoader Math_Loader;
		public CoordLoader Coord_Loader;		
		public PaylineConfigData PaylineConfig;
		
		public PhantomFont pFont_CountUpFont;
		
		/// <summary>
		/// Each symbol array has 12 entries in the order of the name lists in InitializeSymbolList,
		/// so one index means the same symbol slot in base and free-spin sets: 8 is the scatter and
		/// 9 to 11 are the wilds.
		/// </summary>
		public PhantomTexture[] Texture_BG_Symbols;
		public PhantomTexture[] Texture_FS_Symbols;
		/// <summary>
		/// Entry i wraps its mode's shared tile map and selects tile i from it.
		/// </summary>
		public AnimatingTileMap[] AnimTilemap_BG_Symbols;
		public AnimatingTileMap[] AnimTilemap_FS_Symbols;
		public AnimatingAEComposition AEComp_BG_ReelPlate;
		public AnimatingAEComposition AEComp_ReelFrameBG;
		public AnimatingAEComposition AEComp_Anticipation;
		public AnimatingAEComposition AEComp_ReelFrameFS;
		public AnimatingAEComposition AEComp_Scatter_Landing;
		public AnimatingAEComposition AEComp_Scatter_Landing_Special;
		/// <summary>
		/// Several compositions below get extra setup in InitVariables (looping, clipping or layers
		/// replaced by particle sprites), beyond a plain lookup.
		/// </summary>
		public AnimatingAEComposition AEComp_Sun_Symbol;		
		
		public AnimatingAEComposition AEComp_Nine_Sun_Logo_Anim;
		public AnimatingAEComposition AEComp_Nine_Sun_Logo_Movement;
		
				
		//all pickem stuff
		public AnimatingAEComposition AEComp_PickEm_Static_Background;
		public AnimatingAEComposition AEComp_PickEm_Animated_Background;
		public AnimatingAEComposition AEComp_PickEm_Sun_Glow;
		public AnimatingAEComposition AEComp_Pickem_Sun_Wild;
		public AnimatingAEComposition AEComp_Archer_Anim_Aiming;
		public AnimatingAEComposition AEComp_Archer_Anim_Shooting_Straight;
		public AnimatingAEComposition AEComp_Archer_Anim_Shooting_Left;
		public AnimatingAEComposition AEComp_Archer_Anim_Shooting_Right;
		public AnimatingAEComposition AEComp_Nine_Sun_Bonus_Static;
		public AnimatingAEComposition AEComp_Pickem_Sun_Shoot;
		public AnimatingAEComposition AEComp_Pickem_Arrow_Transition;
		public AnimatingAEComposition AEComp_Pickem_Credits_WonBanner;
		public AnimatingAEComposition AEComp_Pickem_Credits_WonBanner_Face;
		public AnimatingAEComposition AEComp_Sun_JumpingGlow;
		public AnimatingAEComposition AEComp_PickEm_TransOut;
		public AnimatingAEComposition AEComp_BigWin;
		
		public AnimatingAEComposition AEComp_FSTouchToStart;
		public AnimatingAEComposition AEComp_PTS_GLOW_BonusAnim;
		public AnimatingAEComposition AECOMP_Pickem_Press_To_Sun;
		public AnimatingAEComposition AECOMP_Pickem_Press_To_Sun_Go;
		
		//sun celebration stuff
		public AnimatingAEComposition pAEComp_SunGlowIdeal;
		public AnimatingAEComposition AEComp_SunZoomingAnim;

		/// <summary>
		/// Layers 7 and 8 of these three wild compositions are replaced by particle sprites in
		/// InitVariables.
		/// </summary>
		public AnimatingAEComposition pAEComp_Sym_WildA;
		public AnimatingAEComposition pAEComp_Sym_WildC;
		public AnimatingAEComposition pAEComp_Sym_WildE;
		
		
		public AnimatingAEComposition AEComp_Pickem_Arrow_TScroll;
		public AnimatingAEComposition AEComp_ArrowTransition_Pickem_Arrow;
		
		public AnimatingAEComposition pAEComp_WildBracket_1;
		public AnimatingAEComposition pAEComp_WildBracket_2;
		public AnimatingAEComposition pAEComp_WildBracket_3;
		public AnimatingAEComposition pAecomp_FsTransOut;
		
		public PhantomParticleSystem Particle_Anticipation;
		public PhantomParticleSystem Particle_FiveOFKind;
		public PhantomParticleSystem Particle_Nine_Sun_Symbol_Smoke;
		public PhantomParticleSystem Particle_Nine_Sun_Symbol_Sparkle;
		public PhantomParticleSystem Particle_FS_Transition_Intro;
		public PhantomParticleSystem Particle_Pickem_SunShoot;
		public PhantomParticleSystem Particle_Pickem_MissionAccomplished;
		public PhantomParticleSystem Particle_Wild_Sym_Blast;
		public PhantomParticleSystem Particle_Wild_Sym_Sparkle;
		
		/// <summary>
		/// This and the arrays after it are allocated and filled in LoadTexture.
		/// </summary>
		public PhantomTexture[] Texture_Infotexts_BG;
		/// <summary>
		/// Three slots each, and every slot is filled by its own lookup of the same texture name.
		/// </summary>
		public PhantomTexture[] Texture_ChanceIndicator;
		public PhantomTexture[] Texture_ChanceUsed;
		/// <summary>
		/// Ten entries each, index-aligned with sPickedSymbols and sUnpickedSymbols, so repeated
		/// names give repeated textures at several indices.
		/// </summary>
		public PhantomTexture[] Texture_Pickem_Picked_Values;
		public PhantomTexture[] Texture_Pickem_Unpicked_Values;
		public PhantomTexture Texture_Pickem_TransOutFSAwarded;
		public PhantomTexture Texture_Pickem_TransOutWilds;

		public PhantomTexture Texture_FSBracket_Wild1;
		public PhantomTexture Texture_FSBracket_Wild2;
		public PhantomTexture Texture_FSBracket_Wild3;

		public PhantomTexture Texture_Arrows_Remaining;
		 
		


		//sounds
		public PhantomSample pSample_AllNineSunsRevealed;
		public PhantomSample sample_AmountAppear;
		public PhantomSample pSample_Anticipation;
		public PhantomSample pSample_ArrowFired;
		public PhantomSample pSample_BackgroundMusic;
		public PhantomSample pSample_BackgroundMusicRetro;
		public PhantomSample pSample_Bangup;
		public PhantomSample pSample_BangupEnd;
		public PhantomSample psample_BaseToArcherTransition;
		public PhantomSample psample_BaseToArcherTransition1;
		public PhantomSample pSample_BonusBangup;
		public PhantomSample pSample_BonusBangupEnd;
		/// <summary>
		/// Allocated with five slots in InitDeclareVariable and filled from BonusTrigger1 through
		/// BonusTrigger5 in InitSounds.
		/// </summary>
		public PhantomSample[] pSample_BonusTrigger;
		public PhantomSample pSample_bonustriggeredB;
		public PhantomSample pSample_BUTTON_BACK;
		public PhantomSample pSample_BUTTON_FORWARD;
		public PhantomSample pSample_CLASSIC_BIGWIN;
		public PhantomSample pSample_FiveOfAKind;
		public PhantomSample pSample_FreeToBaseTransition1;
		public PhantomSample pSample_FreeToBaseTransition2;
		public PhantomSample pSample_HELPEND;
		public PhantomSample pSample_IntroMusic;
		public PhantomSample pSample_MeterTally;
		public PhantomSample pSample_NSbangup;
		public PhantomSample pSample_NSbangup_Stinger;
		/// <summary>
		/// The free-spin bangup and stinger fields are loaded from the same asset names as their
		/// base-game counterparts.
		/// </summary>
		public PhantomSample pSample_NSbangup_FS;
		public PhantomSample pSample_NSbangup_Stinger_FS;
		public PhantomSample pSample_NS_Intro;
		public PhantomSample pSample_PAYTABLE;
		public PhantomSample pSample_RandomSunExplosion1;
		/// <summary>
		/// Allocated with 12 slots in InitSounds itself, not in InitDeclareVariable.
		/// </summary>
		public PhantomSample[] pSample_REELSPIN;
		public PhantomSample pSample_ReelStop;
		public PhantomSample pSample_SCREEN_BTN_HELP;		
		public PhantomSample pSample_sparkle;
		public PhantomSample pSample_SunExplosion;
		public PhantomSample pSample_Sunflare;
		public PhantomSample psample_TextAppear;
		public PhantomSample psample_TouchASun;
		public PhantomSample pSample_TouchSun;
		public PhantomSample pSample_WildSymbolLand;
		
		/// <summary>
		/// Read in order by LoadTexture into Texture_Infotexts_BG; it must hold at least
		/// INFO_TEXT_COUNT names.
		/// </summary>
		private string[] sInfotexts = {"9suns_logo",
									   "Infotext_1",
									   "Infotext_2"};
		
		/// <summary>
		/// Ten pick-em values with repeats: indices 0 to 3 share one name, 4 and 5 another, then 6
		/// to 9 are unique. Index i lines up with sUnpickedSymbols[i].
		/// </summary>
		private string[] sPickedSymbols = {"1FreeSpin_Sym",
			"1FreeSpin_Sym",
			"1FreeSpin_Sym",
			"1FreeSpin_Sym",
			"2FreeSpin_Sym",
			"2FreeSpin_Sym",
			"3FreeSpin_Sym",
			"Wild_Sym_A_Pic",
			"Wild_Sym_C_Pic",
			"Wild_Sym_E_Pic"};
		
		/// <summary>
		/// Unpicked counterparts, parallel entry for entry with sPickedSymbols; reordering one list
		/// without the other mismatches picked and unpicked art.
		/// </summary>
		private string[] sUnpickedSymbols = {"1FreeSpin_Sym_Unpicked",
			"1FreeSpin_Sym_Unpicked",
			"1FreeSpin_Sym_Unpicked",
			"1FreeSpin_Sym_Unpicked",
			"2FreeSpin_Sym_Unpicked",
			"2FreeSpin_Sym_Unpicked",
			"3FreeSpin_Sym_Unpicked",
			"Wild_Sym_A_Unpicked",
			"Wild_Sym_C_Unpicked",
			"Wild_Sym_E_Unpicked"};
		
		/// <summary>
		/// Set in InitFonts.
		/// </summary>
		public PhantomFont pFont_Pickem;
		
		/// <summary>
		/// Does no loading of its own; the bundle and stage size go straight to the base
		/// constructor.
		/// </summary>
		public NineSunsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight)
		{
		}
		
		/// <summary>
		/// The order is load-bearing: arrays are allocated, then data loaders are created, then
		/// symbols are loaded before compositions that read Coord_Loader. Textures, fonts and
		/// sounds come last. Moving InitSounds ahead of InitDeclareVariable would write into a null
		/// array.
		/// </summary>
		protected override void InitializeAssets()
		{
			InitDeclareVariable();
			InitMathCoordPaylines();
			InitializeSymbolList();
			
			InitVariables();
			LoadTexture();
			InitFonts();
			InitSounds();
		}
		
		/// <summary>
		/// Allocates the five-slot bonus trigger array that InitSounds fills at indices 0 to 4.
		/// </summary>
		private void InitDeclareVariable()
		{
			pSample_BonusTrigger = new PhantomSample[5];
		}
		
		/// <summary>
		/// Coord_Loader must be set here before InitVariables calls GetNewRect on it.
		/// </summary>
		private void InitMathCoordPaylines()
		{
			Coord_Loader = GetCoordLoader(COORDS_FILENAME);
			Math_Loader = GetMathLoader();
			PaylineConfig = new PaylineConfigData(GetTextAssetData(PAYLINES_FILENAME));
		}
		
		/// <summary>
		/// Builds two 12-name lists, base and free spins, and one tile map per list. It then loads
		/// a texture and an indexed animating tile map for every position.
		/// </summary>
		private void InitializeSymbolList()
		{
			// List order fixes symbol indices: 0 to 7 are A to H, 8 is the scatter, and 9 to 11
			// are wilds whose names are identical in both lists.
			string[] aBGSymbols = new string[12] {"BG_Sym_A", "BG_Sym_B", "BG_Sym_C", "BG_Sym_D", "BG_Sym_E", "BG_Sym_F", "BG_Sym_G", "BG_Sym_H", "BG_Sym_Scatter", "Wild_Sym_A", "Wild_Sym_C", "Wild_Sym_E"};
			string[] aFSSymbols = new string[12] {"FG_Sym_A", "FG_Sym_B", "FG_Sym_C", "FG_Sym_D", "FG_Sym_E", "FG_Sym_F", "FG_Sym_G", "FG_Sym_H", "FG_Sym_Scatter", "Wild_Sym_A", "Wild_Sym_C", "Wild_Sym_E"};
			PhantomTileMap pBGTileMap = GetPhantomTileMap(aBGSymbols);
			PhantomTileMap pFSTileMap = GetPhantomTileMap(aFSSymbols);
			
			Texture_BG_Symbols = new PhantomTexture[12];
			Texture_FS_Symbols = new PhantomTexture[12];
			
			// Both loops hard-code 12, which must match the array sizes above and the length of
			// both name lists.
			for (int i = 0; i < 12; i++)
			{
			    Texture_BG_Symbols[i] = GetPhantomTextureFromJSON(aBGSymbols[i]);
				Texture_FS_Symbols[i] = GetPhantomTextureFromJSON(aFSSymbols[i]);
			}
			
			AnimTilemap_BG_Symbols = new AnimatingTileMap[12];
			AnimTilemap_FS_Symbols = new AnimatingTileMap[12];
			
			for (int i = 0; i < 12; i++)
			{
				// Both modes use the same index, so AnimTilemap_BG_Symbols[8] selects
				// BG_Sym_Scatter and AnimTilemap_FS_Symbols[8] selects FG_Sym_Scatter.
				AnimTilemap_BG_Symbols[i] = new AnimatingTileMap(pBGTileMap, null, i);
				AnimTilemap_FS_Symbols[i] = new AnimatingTileMap(pFSTileMap, null, i);
			}
			
			// Loaded here with the symbols, before InitVariables, rather than in LoadTexture.
			Texture_Arrows_Remaining = 	GetPhantomTextureFromJSON("ArrowsRemainig");
		}		
		
		/// <summary>
		/// Loads the compositions, then the particle systems, then wraps particles in sprites that
		/// replace numbered layers of some compositions. The particle lookups must precede the
		/// sprite creation at the end.
		/// </summary>
		private void InitVariables()
		{						
			// Rectangle 28 from the coordinate set becomes the relative clip area of the logo
			// movement composition below.
			PhantomRect rect = Coord_Loader.GetNewRect(28);
			AEComp_ReelFrameBG = GetAeComposition("BG_Bkg_BGBkg_Reelframe_AECompData");
			AEComp_Scatter_Landing = GetAeComposition("9suns_symbol_Landing_AECompData");
			AEComp_Scatter_Landing_Special = GetAeComposition("9suns_symbol_Trigger_AECompData");
			AEComp_Scatter_Landing_Special.SetAttachedLayersToAnimateSimultaneously(true);
			AEComp_Sun_Symbol = GetAeComposition("BG_Sym_Sym_A_SunTrigger_Anim_AECompData");
			AEComp_Anticipation = GetAeComposition("Anticipation_BGFS_AECompData");
			AEComp_Nine_Sun_Logo_Anim = GetAeComposition("9sunslogo_Anim_AECompData");
			AEComp_Nine_Sun_Logo_Movement = GetAeComposition("9sunslogo_Movement_AECompData");
			AEComp_Nine_Sun_Logo_Movement.CreateRelativeClipRect(rect);
						
			AEComp_PickEm_Static_Background = GetAeComposition("Pick-Em_Bkg01_AECompData");
			AEComp_PickEm_Animated_Background = GetAeComposition("Pick-Em_Bkg02_AECompData");
			AEComp_PickEm_Sun_Glow = GetAeComposition("SymPickem_IdeaGlow_AECompData");
			// Only the idle glow, archer aiming, jumping glow and touch-to-start glow compositions
			// are set to loop in this method.
			AEComp_PickEm_Sun_Glow.SetLoops(true);
						
			AEComp_Archer_Anim_Aiming = GetAeComposition("Archer_Anim_Aiming_AECompData");
			AEComp_Archer_Anim_Aiming.SetLoops(true);
			AEComp_Archer_Anim_Shooting_Straight = GetAeComposition("Archer_Anim_Shooting_AECompData");
			AEComp_Archer_Anim_Shooting_Left = GetAeComposition("Archer_Anim_Shooting_Left_AECompData");
			AEComp_Archer_Anim_Shooting_Right = GetAeComposition("Archer_Anim_Shooting_right_AECompData");
			AEComp_Nine_Sun_Bonus_Static = GetAeComposition("Pickem_9suns_Bonus_Static_AECompData");
			
			
			AEComp_Pickem_Sun_Shoot = GetAeComposition("Pickem_Sun_Shoot_AECompData");
			AEComp_Pickem_Arrow_Transition = GetAeComposition("ArrowTransition_Pickem_Transition_AECompData");
			AEComp_Pickem_Arrow_Transition.SetAttachedLayersToAnimateSimultaneously(true);
			AEComp_Pickem_Credits_WonBanner = GetAeComposition("Pickem_Credits_WonBanner_AECompData");
			AEComp_Pickem_Credits_WonBanner_Face = GetAeComposition("Pickem_Credits_WonBanner_Face_AECompData");
			AEComp_Sun_JumpingGlow = GetAeComposition("Pickem_Sun_JumpingGlow_AECompData");
			AEComp_Sun_JumpingGlow.SetLoops(true);
			AEComp_PickEm_TransOut = GetAeComposition("ArrowTransition_Pickem_TransOutSlide_AECompData");
			
			AEComp_BigWin = GetAeComposition("INF_BigWin_AECompData");
			
			AEComp_FSTouchToStart = GetAeComposition("FS_PTS_BonusAnim_AECompData");
			AEComp_PTS_GLOW_BonusAnim = GetAeComposition("FS_PTS_GLOW_BonusAnim_AECompData");
			AEComp_PTS_GLOW_BonusAnim.SetLoops(true);
			AEComp_ReelFrameFS = GetAeComposition("FG_Bkg_FGBkg_Reelframe_AECompData");
			AECOMP_Pickem_Press_To_Sun = GetAeComposition("Pickem_PTS_Anim_AECompData");
			AECOMP_Pickem_Press_To_Sun_Go = GetAeComposition("Pickem_PTS_AnimGo_AECompData");
			
			pAEComp_Sym_WildA = GetAeComposition("Wild_Sym_SymA_Sun_Trigger_AECompData");
			pAEComp_Sym_WildC = GetAeComposition("Wild_Sym_SymC_Arch_Trigger_AECompData");
			pAEComp_Sym_WildE = GetAeComposition("Wild_Sym_SymE_Bow_Trigger_AECompData");
			
			pAEComp_WildBracket_1 = GetAeComposition("FG1_WildSym_Bracket1_AECompData");
			pAEComp_WildBracket_2 = GetAeComposition("FG2_WildSym_Bracket2_AECompData");
			pAEComp_WildBracket_3 = GetAeComposition("FG3_WildSym_Bracket3_AECompData");
			
			AEComp_SunZoomingAnim = GetAeComposition("Pickem_Sun_ZoomingAnim_AECompData");
			pAecomp_FsTransOut = GetAeComposition("FG_CreditWon_Banner_AECompData");
			AEComp_ArrowTransition_Pickem_Arrow = GetAeComposition("ArrowTransition_Pickem_Arrow_AECompData");
			AEComp_Pickem_Arrow_TScroll = GetAeComposition("ArrowTransition_Pickem_TScroll_AECompData"); 
			
			// These must be loaded before the CreateParticleSprite calls below, which take them as
			// input.
			Particle_Anticipation = GetParticleSystem("Anticipation");
			Particle_FiveOFKind = GetParticleSystem("5ofaKindAnim");
			Particle_Nine_Sun_Symbol_Smoke = GetParticleSystem("Scatter_Smoke");
			Particle_Nine_Sun_Symbol_Sparkle = GetParticleSystem("Scatter_sparkle");
			Particle_FS_Transition_Intro = GetParticleSystem("ATTACH_FSTransition_Intro");
			Particle_Pickem_SunShoot = GetParticleSystem("Pickem_SunShoot");
			Particle_Pickem_MissionAccomplished = GetParticleSystem("Pickem_Credits_WonBanner_Sparkle"); 
			Particle_Wild_Sym_Blast = GetParticleSystem("Wild_Sym_Blast");
			Particle_Wild_Sym_Sparkle = GetParticleSystem("Wild_Sym_Sparkle"); 
			
			// One blast sprite is built and each wild composition receives its own Clone of it at
			// layer 8, with the sparkle sprite at layer 7. The layer numbers must match each
			// composition's layout.
			PhantomSprite blastSprite = PhantomSpriteFactory.CreateParticleSprite(Particle_Wild_Sym_Blast, new PhantomPoint(), 1.0f, true, true);
			pAEComp_Sym_WildA.ReplaceLayerWithPhantomSprite(8, blastSprite.Clone(), true);
			pAEComp_Sym_WildC.ReplaceLayerWithPhantomSprite(8, blastSprite.Clone(), true);
			pAEComp_Sym_WildE.ReplaceLayerWithPhantomSprite(8, blastSprite.Clone(), true); 
			
			PhantomSprite sparkleSprite = PhantomSpriteFactory.CreateParticleSprite(Particle_Wild_Sym_Sparkle, new PhantomPoint(), 1.0f, true, true);
			pAEComp_Sym_WildA.ReplaceLayerWithPhantomSprite(7, sparkleSprite.Clone(), true);
			pAEComp_Sym_WildC.ReplaceLayerWithPhantomSprite(7, sparkleSprite.Clone(), true);
			pAEComp_Sym_WildE.ReplaceLayerWithPhantomSprite(7, sparkleSprite.Clone(), true);
			pAEComp_Sym_WildA.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_Sym_WildC.SetAttachedLayersToAnimateSimultaneously(true);
			pAEComp_Sym_WildE.SetAttachedLayersToAnimateSimultaneously(true);

			// The sparkle particle sprite replaces layer 15 of the credits-won banner.
			PhantomSprite missionAccomplishedSprite = PhantomSpriteFactory.CreateParticleSprite(Particle_Pickem_MissionAccomplished, new PhantomPoint(), 1.0f, true, true);
			AEComp_Pickem_Credits_WonBanner.ReplaceLayerWithPhantomSprite(15, missionAccomplishedSprite.Clone(), true);
			AEComp_Pickem_Credits_WonBanner.SetAttachedLayersToAnimateSimultaneously(true);
		}
		
		/// <summary>
		/// Looks up every sound sample by name; only BackgroundMusicRetro is marked looping here.
		/// </summary>
		private void InitSounds()
		{
			// One counter is shared by both loops, and each loop resets it.
			int i = 0;
			
			pSample_AllNineSunsRevealed = GetPhantomSample("AllNineSunsRevealed");
			sample_AmountAppear = GetPhantomSample("AmountAppear");
			pSample_Anticipation = GetPhantomSample("anticipation2");
			pSample_ArrowFired = GetPhantomSample("ArrowFired");
			pSample_BackgroundMusic = GetPhantomSample("BackgroundMusic");
			pSample_BackgroundMusicRetro = GetPhantomSample("BackgroundMusicRetro");
			pSample_BackgroundMusicRetro.SetLoops(true);
			pSample_Bangup = GetPhantomSample("Bangup");
			pSample_BangupEnd = GetPhantomSample("BangupEnd");
			psample_BaseToArcherTransition = GetPhantomSample("BaseToArcherTransition");
			psample_BaseToArcherTransition1 =  GetPhantomSample("BaseToArcherTransition1");
			pSample_BonusBangup = GetPhantomSample("BonusBangup");
			pSample_BonusBangupEnd = GetPhantomSample("BonusBangupEnd");

			// Runs i from 1 to 5 and writes slot i-1, so the names are BonusTrigger1 to
			// BonusTrigger5. It depends on the array allocated in InitDeclareVariable.
			for(i = 1; i <= 5; i++)
			{
				pSample_BonusTrigger[i-1] = GetPhantomSample("BonusTrigger" + i);
			}
			
			pSample_bonustriggeredB = GetPhantomSample("bonustriggeredB");
			pSample_BUTTON_BACK = GetPhantomSample("BUTTON_BACK");
			pSample_BUTTON_FORWARD = GetPhantomSample("BUTTON_FORWARD");
			pSample_CLASSIC_BIGWIN = GetPhantomSample("CLASSIC_BIGWIN");
			pSample_FiveOfAKind = GetPhantomSample("FiveOfAKind");
			pSample_FreeToBaseTransition1 = GetPhantomSample("FreeToBaseTransition1");
			pSample_FreeToBaseTransition2 = GetPhantomSample("FreeToBaseTransition2");
			pSample_HELPEND = GetPhantomSample("HELPEND");
			pSample_IntroMusic = GetPhantomSample("IntroMusic");
			pSample_MeterTally = GetPhantomSample("MeterTally");
			pSample_NSbangup = GetPhantomSample("NSbangup");
			pSample_NSbangup_Stinger = GetPhantomSample("NSbangup_Stinger");
			pSample_NSbangup_FS = GetPhantomSample("NSbangup");
			pSample_NSbangup_Stinger_FS = GetPhantomSample("NSbangup_Stinger");
			pSample_NS_Intro = GetPhantomSample("NS_Intro");
			pSample_PAYTABLE = GetPhantomSample("PAYTABLE");
			pSample_RandomSunExplosion1 = GetPhantomSample("RandomSunExplosion1");
			pSample_REELSPIN = new PhantomSample[12];
			
			// The bound comes from the array length, so the names are REELSPIN1 to REELSPIN12 in
			// slots 0 to 11.
			for(i = 1; i <= pSample_REELSPIN.Length; i++)
			{
				pSample_REELSPIN[i-1] = GetPhantomSample("REELSPIN" + i);
			}
			
			pSample_ReelStop = GetPhantomSample("ReelStop");
			pSample_SCREEN_BTN_HELP = GetPhantomSample("SCREEN_BTN_HELP");
			pSample_sparkle = GetPhantomSample("sparkle");
			pSample_SunExplosion = GetPhantomSample("SunExplosion");
			pSample_Sunflare = GetPhantomSample("Sunflare"); 
			pSample_TouchSun = GetPhantomSample("TouchSun");
			psample_TouchASun = GetPhantomSample("TouchASun");
			pSample_WildSymbolLand = GetPhantomSample("WildSymbolLand");
			psample_TextAppear = GetPhantomSample("TextAppear");
		}
		
		/// <summary>
		/// Allocates the info-text, arrow chance and pick-em texture arrays, then fills each one by
		/// name.
		/// </summary>
		private void LoadTexture()
		{
			Texture_Infotexts_BG 				= new PhantomTexture[INFO_TEXT_COUNT];
			Texture_ChanceIndicator 			= new PhantomTexture[3];
			Texture_ChanceUsed 					= new PhantomTexture[3];
			Texture_Pickem_Picked_Values		= new PhantomTexture[10];
			Texture_Pickem_Unpicked_Values		= new PhantomTexture[10];
			
			int i = 0;
		    // Reads sInfotexts[0] to sInfotexts[2], giving the logo and two info texts in that
		    // order.
		    for (i = 0; i < INFO_TEXT_COUNT; i++)
			{
			    Texture_Infotexts_BG[i] = GetPhantomTextureFromJSON(sInfotexts[i]);
			}
			
			// Fills picked and unpicked values at the same index so each pick-em slot has both
			// states.
			for (i = 0; i < 10; i++)
			{
			    Texture_Pickem_Picked_Values[i] = GetPhantomTextureFromJSON(sPickedSymbols[i]);
				Texture_Pickem_Unpicked_Values[i] = GetPhantomTextureFromJSON(sUnpickedSymbols[i]);
			}
				
			// Fills all three chance slots with the same available and used arrow textures.
			for (i = 0; i < 3; i++)
			{
			    Texture_ChanceIndicator[i] = GetPhantomTextureFromJSON("Arrow_Chance");
				Texture_ChanceUsed[i] = GetPhantomTextureFromJSON("Arrow_Chance_Used");
			}
			
			Texture_Pickem_TransOutFSAwarded = GetPhantomTextureFromJSON("FS_AwardedName_Texture");
			Texture_Pickem_TransOutWilds = GetPhantomTextureFromJSON("WildSymbolName_Texture"); 
			
			Texture_FSBracket_Wild1 = GetPhantomTextureFromJSON("Bracket_Wild1");
			Texture_FSBracket_Wild2 = GetPhantomTextureFromJSON("Bracket_Wild2");
			Texture_FSBracket_Wild3 = GetPhantomTextureFromJSON("Bracket_Wild3"); 
		}
		
		/// <summary>
		/// Both fonts come from the Fonts1 source and differ only by glyph name prefix.
		/// </summary>
		private void InitFonts()
		{
		    pFont_Pickem = GetPhantomFont("Fonts1", "Pickem_TallyFont_"); 
			pFont_CountUpFont = GetPhantomFont("Fonts1", "BigWinFont_");		
		}
	}
}

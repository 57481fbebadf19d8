/*
 * Loads every asset this slot game draws or plays from the asset bundle and keeps each one in a
 * public field: After Effects compositions, tile-mapped symbols, textures, fonts, sounds and
 * particle systems. InitializeAssets runs the base initialization, creates the math and coordinate
 * loaders, and then calls the six Setup methods. Only SetupAEComps reads the coordinate loader,
 * because it sets composition clip rects from rects fetched by numeric index, so the loader must
 * exist before it runs. Compositions and particles are looked up through private filename arrays
 * read by position, so reordering or inserting entries there changes which asset each field
 * receives. Symbol visuals sit in several 19-slot arrays that share the same index.
 */
using System.Collections.Generic;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD {
	/// <summary>
	/// Fields hold nothing useful, or only placeholder samples, until InitializeAssets and the
	/// Setup methods it calls have run.
	/// </summary>
	public class KronosFatherOfZeusHDAssetMap : AssetMap {
		
		//
		// Document share metadata
		//
		private const string _DOC_COORDS = "Kronos_Unity_ScreenCoords";
		
		//
		// Asset Components
		//
		public AnimatingAEComposition ae_PLT_Bkg_Frame;
		/// <summary>
		/// Each single-composition field here is assigned exactly once in SetupAEComps from one
		/// sAECompFilenames entry, and some get a clip rect, a disabled layer or a loop flag there.
		/// </summary>
		public AnimatingAEComposition ae_PLT_FG_Bkg_Frame;
		public AnimatingAEComposition ae_BonusHit;
		public AnimatingAEComposition ae_FreeSpinsAwarded;
		public AnimatingAEComposition ae_FreeSpinsAwardedZoom;
		public AnimatingAEComposition ae_BonusAnticipation;
		public AnimatingAEComposition ae_TRN_Intro_Enter;
		public AnimatingAEComposition ae_Lightning_FullScreen;
		public AnimatingAEComposition ae_FreeSpinsAwarded_ClickToStart;
		public AnimatingAEComposition ae_Kronos_Sym_A_4HighGrowLoop;
		public AnimatingAEComposition ae_BG_Sym_LightningTrigger;
		public AnimatingAEComposition ae_Bg_Sym_ProgTriggerBolt;
		public AnimatingAEComposition ae_FG_RespinMeter;
		public AnimatingAEComposition ae_BNS_Reel_Kronos;
		public AnimatingAEComposition ae_BNS_Kronos_FullScreen_Clouds;
		public AnimatingAEComposition ae_Bns_Reel_Bck;
		public AnimatingAEComposition ae_FG_FireBowls_AECompData;
		public AnimatingAEComposition ae_CEL_Attach_CoinSpin_AECompData;
		public AnimatingAEComposition ae_BNS_Reel_Lightning;
		public AnimatingAEComposition ae_TRN_Lightning_Respin_BnsReel;
		public AnimatingAEComposition ae_FG_Reel_Awarded_AECompData;
		public AnimatingAEComposition ae_Bkg_PLT_BG_Clouds;
		public AnimatingAEComposition ae_Bkg_PLT_GradientClouds;
		public AnimatingAEComposition ae_Bkg_PLT_Respin_Clouds;
		public AnimatingAEComposition ae_Bkg_PLT_BigWinClouds;
		public AnimatingAEComposition ae_Bg_Sym_Megaminormajor_JackpotOverlay;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_1;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_1_Overlay;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_2_1;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_2_2;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_3_1;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_3_2;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_3_3;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_4_1;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_4_2;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_4_3;
		public AnimatingAEComposition ae_Sym_Kronos_Winning_4_4;
		public AnimatingAEComposition ae_BG_SYM_Kronos_GROW_2;
		public AnimatingAEComposition ae_BG_SYM_Kronos_GROW_3;
		public AnimatingAEComposition ae_BG_SYM_Kronos_GROW_4;
		public AnimatingAEComposition ae_SYM_KronosIdle;
		public AnimatingAEComposition ae_SYM_KronosIdle_Overlay;
		public AnimatingAEComposition ae_SYM_KronosHit_00;
		public AnimatingAEComposition ae_SYM_KronosHit_01;
		public AnimatingAEComposition ae_SYM_KronosHit_02;
		public AnimatingAEComposition ae_BG_SYM_WildOverlay;
		public AnimatingAEComposition ae_Respin_Fullscreen_Lightning;
		public AnimatingAEComposition ae_BNS_Reel_LightningIntro;
		public AnimatingAEComposition ae_Respin_Fullscreen_LightningExit;
		
		//
		// Variable AEComposition Arrays
		//
		public AnimatingTileMap[] pAnims_MainSymbols;
		/// <summary>
		/// Same 19 slots as pAnims_MainSymbols and built from an identical name list, so main and
		/// free tile maps end up with the same symbols at the same indexes.
		/// </summary>
		public AnimatingTileMap[] pAnims_FreeSymbols;
		/// <summary>
		/// SetupAEComps fills slots 0, 9–11 and 13–18 and leaves 1–8 and 12 null, which are exactly
		/// the slots SetupSymbols fills in pAnims_MainSymbols; the two arrays cover all 19 indexes
		/// between them.
		/// </summary>
		public AnimatingAEComposition[] pAE_MainSymbols;
		public AnimatingAEComposition[] pAE_FreeSymbols;
		/// <summary>
		/// Five slots whose filenames run Mini, Minor, Major, Mega, Kronos for indexes 0 to 4,
		/// which is not the order those files appear in sAECompFilenames.
		/// </summary>
		public AnimatingAEComposition[] pAE_BonusSymbols;
		
		//
		// Texture Resources
		//
		public PhantomTexture pTexture_RespinLogo;
		public PhantomTexture pTexture_WintackCell;
		public PhantomTexture pTexture_WintackGridOverlay;
		public PhantomTexture pTexture_JackpotSpinsBG;
		public PhantomTexture pTexture_Dummy;
		/// <summary>
		/// Four entries, filled in SetupTextures in a fixed order that callers index by position.
		/// </summary>
		public PhantomTexture[] pTexture_InfoTexts;
		/// <summary>
		/// 19 entries; indexes 1–8 load shadows named after the same symbols that animMain puts at
		/// those indexes.
		/// </summary>
		public PhantomTexture[] pTexture_SymShadows;
		public PhantomTexture pTexture_KronosSymbol;
		
		//
		// Font Resources
		//
		public PhantomFont pFont_BigWinOverlay;
		public PhantomFont pFont_FG_Respin_Tally;
		public PhantomFont pFont_FreeGamesAwarded;
		public PhantomFont pFont_Winstack_Tally;
		public PhantomFont pFont_Jackpot_Tally;
		public PhantomFont pFont_White_Jackpot_Tally;
		public PhantomFont pFont_BigWin_Tally;
		
		//
		// Particle Resources
		//
		public PhantomParticleSystem pParticle_AnticipationSmokeLeft;
		public PhantomParticleSystem pParticle_AnticipationSmokeRight;
		public PhantomParticleSystem pParticle_AnticipationSparkles;
		public PhantomParticleSystem pParticle_BW_CloudsGradient;
		public PhantomParticleSystem pParticle_BW_FireFlames;
		public PhantomParticleSystem pParticle_BW_CoinSpray;
		public PhantomParticleSystem pParticle_BW_FireWorksTrail;
		public PhantomParticleSystem pParticle_FG_Reel_Coins;
		public PhantomParticleSystem pParticle_FG_Tally_Lightning;
		public PhantomParticleSystem pParticle_Lightning_1Reel;
		public PhantomParticleSystem pParticle_Lightning_4Reel;
		public PhantomParticleSystem pParticle_Sym_BonusTriggered_HIT_4Symbol;
		public PhantomParticleSystem pParticle_LightningHit_00;
		public PhantomParticleSystem pParticle_LightningHit_01;
		public PhantomParticleSystem pParticle_LightningHit_02;
		
		//
		// Variable Sample Arrays
		//
		public PhantomSample[] pSamples_BW_Words;
		
		//
		// Loaders
		//
		public CoordLoader coordLoader;
		public MathLoader mathLoader;
		
		//
		// Sample Resources
		//
		public PhantomSample pSample_ELECTRICITY_20_SEC = new PhantomSample();
		/// <summary>
		/// The new PhantomSample() initializers on these fields only last until SetupSounds
		/// replaces each one with a sample from GetPhantomSample.
		/// </summary>
		public PhantomSample pSample_ELECTRICITY_SHORTER = new PhantomSample();
		public PhantomSample pSample_en_US_Kronos = new PhantomSample();
		public PhantomSample pSample_FS_INTRO_RmnDnsty = new PhantomSample();
		public PhantomSample pSample_FS_MUSIC_EDIT_2_RmnDnsty = new PhantomSample();
		public PhantomSample pSample_Lightning1 = new PhantomSample();
		public PhantomSample pSample_Lightning2 = new PhantomSample();
		public PhantomSample pSample_PROG_WHEEL_AWARDv2 = new PhantomSample();
		public PhantomSample pSample_PROG_WHEEL_SPIN_EQ1 = new PhantomSample();
		public PhantomSample pSample_RESPIN_END_HHSR_FX = new PhantomSample();
		public PhantomSample pSample_RESPIN_LIGHTNING_FX = new PhantomSample();
		public PhantomSample pSample_RESPIN_LIGHTNING_LONG = new PhantomSample();
		public PhantomSample pSample_RESPIN_PROG_HIT = new PhantomSample();
		public PhantomSample pSample_RESPIN_ZEUS_HIT_1 = new PhantomSample();
		public PhantomSample pSample_LiquidAnticipationWW2 = new PhantomSample();
		public PhantomSample pSample_LiquidBigWinFlyby3B_3kDip = new PhantomSample();
		public PhantomSample pSample_LiquidTriggersV2_1 = new PhantomSample();
		/// <summary>
		/// Allocated here with 21 slots and written by literal index 0–20 in SetupSounds, so a
		/// smaller length would make that method throw IndexOutOfRangeException.
		/// </summary>
		public PhantomSample[] pSamples_LiquidBangUps = new PhantomSample[21];
		/// <summary>
		/// Same length as pSamples_LiquidBangUps; for indexes 14–20 each stinger name is the
		/// bang-up name at the same index plus "_Stinger", so the two arrays are meant to be read
		/// with one shared index.
		/// </summary>
		public PhantomSample[] pSamples_LiquidStingers = new PhantomSample[21];
		public PhantomSample pSample_BonusGuarantee = new PhantomSample();
		public PhantomSample pSample_WILD_ANIM_5 = new PhantomSample();
		public PhantomSample pSample_KSOZ_FireworkLoop = new PhantomSample();
		
		//
		// Filename Arrays
		//
		private string[] sAECompFilenames = {"BG_Sym_BonusTriggered_AECompData","BG_Sym_LightningTrigger_AECompData","BG_Sym_ProgTriggerBolt_AECompData","BG_Sym_Wild_AECompData","BNS_Kronos_FullScreen_Clouds_AECompData","BNS_Reel_Kronos_AECompData","CEL_Attach_CoinSpin_AECompData","FG_Anticipation_AECompData","FG_FireBowls_AECompData","FG_FreeSpinsAwarded_AECompData","FG_FreeSpinsAwarded_ClickToStart_AECompData","FG_Reel_Awarded_AECompData","FG_Reel_Kronos_AECompData","FG_Reel_Major_AECompData","FG_Reel_Mega_AECompData","FG_Reel_Mini_AECompData","FG_Reel_Minor_AECompData","FG_RespinMeter_AECompData","FG_Sym_megaminormajor_AECompData","Lightning_FullScreen_AECompData","PLT_Bkg_Frame_AECompData","PLT_FG_Bkg_Frame_AECompData","TRN_Intro_Enter_AECompData","Bns_Reel_Bck_AECompData","BNS_Reel_Lightning_AECompData","TRN_Lightning_Respin_BnsReel_AECompData","Kronos_Sym_A_4High_4_LOOP_AECompData","Bkg_PLT_BG_Clouds_AECompData","Bkg_PLT_GradientClouds_AECompData","Bkg_PLT_Respin_Clouds_AECompData","BG_Sym_MegaMinorMajor_Jackpotoverlay_AECompData","SYM_Kronos_Winning_1_AECompData","SYM_Kronos_Winning_2_1_AECompData","SYM_Kronos_Winning_2_2_AECompData","SYM_Kronos_Winning_3_1_AECompData","SYM_Kronos_Winning_3_2_AECompData","SYM_Kronos_Winning_3_3_AECompData","SYM_Kronos_Winning_4_1_AECompData","SYM_Kronos_Winning_4_2_AECompData","SYM_Kronos_Winning_4_3_AECompData","SYM_Kronos_Winning_4_4_AECompData","SYM_Kronos_Winning_1_Overlay_AECompData","BG_SYM_Kronos_GROW_2_AECompData","BG_SYM_Kronos_GROW_3_AECompData","BG_SYM_Kronos_GROW_4_AECompData","SYM_KronosIdle_AECompData","SYM_KronosIdle_Overlay_AECompData","SYM_KronosHit_00_AECompData","SYM_KronosHit_01_AECompData","SYM_KronosHit_02_AECompData","BG_Sym_WildOverlay_AECompData","FG_FreeSpinsAwardedZoom_AECompData","Respin_Fullscreen_Lightning_AECompData","BNS_Reel_LightningIntro_AECompData","Respin_Fullscreen_LightningExit_AECompData","Bkg_PLT_BigWinClouds_AECompData","BG_Sym_BonusTriggered_HIT_AECompData"};
		
		/// <summary>
		/// Read by position in SetupParticles, for example index 5 "SYM_Fire_Particle_Kronos"
		/// becomes pParticle_BW_FireFlames, so the order of entries is part of the mapping.
		/// </summary>
		private string[] sParticleFilenames = {"Anticipation_Smoke_Left","Anticipation_Smoke_Right","Anticipation_Sparkles","FG_Reel_Coins","Clouds_Gradient","SYM_Fire_Particle_Kronos","Attach_CoinSpin",null,"FireworksTrail","FG_Tally_Lightning","Lightning_1Reel","Lightning_4Reel","Sym_BonusTriggered_HIT_4Symbol","LightningHit_00","LightningHit_01","LightningHit_02"};
		
		//
		// Sound Arrays
		//
		public string[] sBigWin_Words = {"Amazing","Astounding","Awesome","Beautiful","Excellent","Exceptional","Exquisite","Extraordinary","Fabulous","Fantastic","Impressive","Improbable","Inconceivable","Incredible","Magnificent","Monumental","Outstanding","Phenomenal","Prodigious","Remarkable","Ridiculous","Scintillating","Spectacular","Stunning","Stupendous","Superb","Superior","Terrific","Unbelievable","Unimaginable"};
		
		/// <summary>
		/// Forwards the bundle and stage size to AssetMap with a fixed true flag; no assets are
		/// loaded in the constructor itself.
		/// </summary>
		public KronosFatherOfZeusHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {
		}
		
		/// <summary>
		/// Base initialization runs first so the base getters used by every Setup method are ready,
		/// then the loaders are created, then the resource groups are filled.
		/// </summary>
		protected override void InitializeAssets() {
			//
			// Intialize Base Class
			//
			base.InitializeAssets();
			
			//
			// Loaders
			//
			mathLoader = GetMathLoader();
			// Must come before SetupAEComps, which calls coordLoader.GetRect many times; if the
			// order changed, those calls would hit a null loader.
			coordLoader = GetCoordLoader(_DOC_COORDS);
			
			//
			// Setup resource groups
			//
			SetupAEComps();
			SetupTextures();
			SetupSymbols();
			SetupFonts();
			SetupSounds();
			SetupParticles();
		}
		
		/// <summary>
		/// Builds tile-map animations for the symbol slots that have a name and leaves the other
		/// slots null. For example, index 1 "BG_Sym_J" gets a tile map, while index 0 and 9–11 stay
		/// null because their entry is string.Empty.
		/// </summary>
		private void SetupSymbols() {
			//
			// SymbolMap Textures
			//
			
			string[] animMain = new string[] {string.Empty,"BG_Sym_J","BG_Sym_Q","BG_Sym_K","BG_Sym_A","BG_Sym_Bracelet","BG_Sym_Throne","BG_Sym_Lion","BG_Sym_Pegasus",string.Empty,string.Empty,string.Empty,"BG_Sym_Dummy",string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
			// Identical to animMain, so free-game tile maps match the main ones slot for slot;
			// change both lists together if symbols change.
			string[] animFree = new string[] {string.Empty,"BG_Sym_J","BG_Sym_Q","BG_Sym_K","BG_Sym_A","BG_Sym_Bracelet","BG_Sym_Throne","BG_Sym_Lion","BG_Sym_Pegasus",string.Empty,string.Empty,string.Empty,"BG_Sym_Dummy",string.Empty,string.Empty,string.Empty,string.Empty,string.Empty,string.Empty};
			
			//
			// Main
			//
			pAnims_MainSymbols = new AnimatingTileMap[19];
			pAnims_FreeSymbols = new AnimatingTileMap[19];
			
			// The bound 19 is hard-coded, so both name lists and both arrays must keep at least 19
			// entries or this loop throws.
			for(int i = 0; i < 19; i++) {
				PhantomTileMap pTileMap;
				string[] names;
				// An empty name means the slot has no tile map; those slots are filled with
				// compositions in SetupAEComps.
				if(animMain[i] == string.Empty) {
					pAnims_MainSymbols[i] = null;
				}
				else {
					// GetPhantomTileMap takes an array of names, and each symbol here passes a
					// one-element array.
					names = new string[] {animMain[i]};
					pTileMap = GetPhantomTileMap(names);
					// Every tile map is wrapped with the same constant constructor arguments, so
					// main symbols differ only in the tile map they wrap.
					pAnims_MainSymbols[i] = new AnimatingTileMap(pTileMap, null, 0, 0, 0, 0f, false, 0f, 0, 0);
				}
				
				if(animFree[i] == string.Empty) {
					pAnims_FreeSymbols[i] = null;
				}
				else {
					// The names variable is reassigned rather than reused, so the free map is
					// fetched separately even when its name equals the main one.
					names = new string[] {animFree[i]};
					pTileMap = GetPhantomTileMap(names);
					pAnims_FreeSymbols[i] = new AnimatingTileMap(pTileMap, null, 0, 0, 0, 0f, false, 0f, 0, 0);
				}
			}
		}
		
		/// <summary>
		/// Loads single textures by name through GetPhantomTextureFromJSON, then the info-text and
		/// per-symbol shadow arrays.
		/// </summary>
		private void SetupTextures() {
			//
			// Texture resources
			//
			
			pTexture_RespinLogo = GetPhantomTextureFromJSON("BG_LightningRespin_INF_Trigger");
			pTexture_WintackCell = GetPhantomTextureFromJSON("Winstack_00");
			pTexture_WintackGridOverlay = GetPhantomTextureFromJSON("Winstack_Tally_Grid");
			pTexture_JackpotSpinsBG = GetPhantomTextureFromJSON("BNS_Reel_Spins_Meter");
			pTexture_Dummy = GetPhantomTextureFromJSON("Dummy");
			pTexture_KronosSymbol = GetPhantomTextureFromJSON("BG_Sym_Kronos_Static");
			
			//
			// Text Texture List
			//
			
			pTexture_InfoTexts = new PhantomTexture[4];
			// Positions 0–3 are fixed here, so code that shows info texts depends on this order.
			pTexture_InfoTexts[0] = GetPhantomTextureFromJSON("Kronos_Winstack_Logo");
			pTexture_InfoTexts[1] = GetPhantomTextureFromJSON("BG_Info_FillReelWithLightningTrigger");
			pTexture_InfoTexts[2] = GetPhantomTextureFromJSON("BG_Info_3OrMoreTriggerBonus");
			pTexture_InfoTexts[3] = GetPhantomTextureFromJSON("BG_Info_WinAProgressive");
			
			//
			// Shadow Textures
			//
			string[] symShadow = new string[] {"BG_Sym_Shadow","BG_Sym_J_Shadow","BG_Sym_Q_Shadow","BG_Sym_K_Shadow","BG_Sym_A_Shadow","BG_Sym_Bracelet_Shadow","BG_Sym_Throne_Shadow","BG_Sym_Lion_Shadow","BG_Sym_Pegasus_Shadow","BG_Sym_Shadow","BG_Sym_BonusTrigger_Shadow","BG_Sym_Dummy","BG_Sym_Dummy","BG_Sym_Dummy","BG_Sym_Dummy","BG_Sym_Dummy","BG_Sym_Dummy","BG_Sym_Dummy","BG_Sym_Dummy"};
			// The loop bound is this array's length, so symShadow must have at least 19 names; it
			// has exactly 19. Indexes 0 and 9 use the plain shadow, 10 the bonus-trigger shadow,
			// and 11–18 all load "BG_Sym_Dummy".
			pTexture_SymShadows = new PhantomTexture[19];
			for(int i = 0; i < pTexture_SymShadows.Length; i++) {
				pTexture_SymShadows[i] = GetPhantomTextureFromJSON(symShadow[i]);
			}
		}
		
		/// <summary>
		/// Every font is requested with the same first argument "Fonts1" and its own second
		/// argument ending in an underscore.
		/// </summary>
		private void SetupFonts() {
			//
			// Font resources
			//
			
			pFont_BigWinOverlay = GetPhantomFont("Fonts1", "BigWinOverlay_");
			pFont_FG_Respin_Tally = GetPhantomFont("Fonts1", "FG_Respin_Tally_");
			pFont_FreeGamesAwarded = GetPhantomFont("Fonts1", "FreeGamesAwarded_");
			pFont_Winstack_Tally = GetPhantomFont("Fonts1", "Winstack_Tally_");
			pFont_Jackpot_Tally = GetPhantomFont("Fonts1", "Jackpot_Tally_");
			pFont_White_Jackpot_Tally = GetPhantomFont("Fonts1", "White_Jackpot_Tally_");
			pFont_BigWin_Tally = GetPhantomFont("Fonts1", "Big_Win_Countup_");
		}
		
		/// <summary>
		/// Loads compositions by filename index. Clip rects are set from coordLoader, looping is
		/// turned on for selected ones, and the 19-slot main and free symbol arrays and the bonus
		/// array are filled.
		/// </summary>
		private void SetupAEComps() {
			//
			// Load all the clone references first
			//
			
			//SYM_Kronos_Winning_1
			ae_Sym_Kronos_Winning_1 = GetAeComposition(sAECompFilenames[31]);
			// Rect 23 is also given to the other Winning compositions, to slot 13 in both symbol
			// arrays and to ae_SYM_KronosIdle.
			ae_Sym_Kronos_Winning_1.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_1_Overlay
			ae_Sym_Kronos_Winning_1_Overlay = GetAeComposition(sAECompFilenames[41]);
			// The overlay uses rect 14, like ae_BonusHit, ae_SYM_KronosIdle_Overlay and slot 10 of
			// both symbol arrays.
			ae_Sym_Kronos_Winning_1_Overlay.CreateRelativeClipRect(coordLoader.GetRect(14));
			
			//SYM_Kronos_Winning_2_1
			ae_Sym_Kronos_Winning_2_1 = GetAeComposition(sAECompFilenames[32]);
			ae_Sym_Kronos_Winning_2_1.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_2_2
			ae_Sym_Kronos_Winning_2_2 = GetAeComposition(sAECompFilenames[33]);
			ae_Sym_Kronos_Winning_2_2.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_3_1
			ae_Sym_Kronos_Winning_3_1 = GetAeComposition(sAECompFilenames[34]);
			ae_Sym_Kronos_Winning_3_1.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_3_2
			ae_Sym_Kronos_Winning_3_2 = GetAeComposition(sAECompFilenames[35]);
			ae_Sym_Kronos_Winning_3_2.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_3_3
			ae_Sym_Kronos_Winning_3_3 = GetAeComposition(sAECompFilenames[36]);
			ae_Sym_Kronos_Winning_3_3.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_4_1
			ae_Sym_Kronos_Winning_4_1 = GetAeComposition(sAECompFilenames[37]);
			ae_Sym_Kronos_Winning_4_1.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_4_2
			ae_Sym_Kronos_Winning_4_2 = GetAeComposition(sAECompFilenames[38]);
			ae_Sym_Kronos_Winning_4_2.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_4_3
			ae_Sym_Kronos_Winning_4_3 = GetAeComposition(sAECompFilenames[39]);
			ae_Sym_Kronos_Winning_4_3.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			//SYM_Kronos_Winning_4_4
			ae_Sym_Kronos_Winning_4_4 = GetAeComposition(sAECompFilenames[40]);
			ae_Sym_Kronos_Winning_4_4.CreateRelativeClipRect(coordLoader.GetRect(23));
			
			
			//
			// Listing of var AE comps starts here
			//
			
			//pAE_MainSymbols
			pAE_MainSymbols = new AnimatingAEComposition[19];
			// Slot 0 uses the composition at index 3, "BG_Sym_Wild_AECompData", clipped to rect
			// 22, which no other composition uses.
			pAE_MainSymbols[0] = GetAeComposition(sAECompFilenames[3]);
			pAE_MainSymbols[0].CreateRelativeClipRect(coordLoader.GetRect(22));
			// Slot 10 uses index 0, "BG_Sym_BonusTriggered_AECompData", clipped to rect 14.
			pAE_MainSymbols[10] = GetAeComposition(sAECompFilenames[0]);
			pAE_MainSymbols[10].CreateRelativeClipRect(coordLoader.GetRect(14));
			// Slot 11 loads index 1, the same filename ae_BG_Sym_LightningTrigger loads later
			// through a separate GetAeComposition call; neither gets a clip rect.
			pAE_MainSymbols[11] = GetAeComposition(sAECompFilenames[1]);
			// Slots 9 and 14–17 all receive the ae_Sym_Kronos_Winning_1 field, which is why it is
			// loaded and clipped before this array is built.
			pAE_MainSymbols[9] = ae_Sym_Kronos_Winning_1;
			// Built with Clone() on the composition for index 45, the same file that
			// ae_SYM_KronosIdle loads later without Clone.
			pAE_MainSymbols[13] = GetAeComposition(sAECompFilenames[45]).Clone();
			pAE_MainSymbols[13].CreateRelativeClipRect(coordLoader.GetRect(23));
			pAE_MainSymbols[14] = ae_Sym_Kronos_Winning_1;
			pAE_MainSymbols[15] = ae_Sym_Kronos_Winning_1;
			pAE_MainSymbols[16] = ae_Sym_Kronos_Winning_1;
			pAE_MainSymbols[17] = ae_Sym_Kronos_Winning_1;
			// Slot 18 uses index 18, "FG_Sym_megaminormajor_AECompData", with no clip rect.
			pAE_MainSymbols[18] = GetAeComposition(sAECompFilenames[18]);
			
			//pAE_FreeSymbols
			pAE_FreeSymbols = new AnimatingAEComposition[19];
			// The free array repeats the main array's assignments slot for slot, with its own
			// GetAeComposition calls and its own Clone for slot 13.
			pAE_FreeSymbols[0] = GetAeComposition(sAECompFilenames[3]);
			pAE_FreeSymbols[0].CreateRelativeClipRect(coordLoader.GetRect(22));
			pAE_FreeSymbols[10] = GetAeComposition(sAECompFilenames[0]);
			pAE_FreeSymbols[10].CreateRelativeClipRect(coordLoader.GetRect(14));
			pAE_FreeSymbols[11] = GetAeComposition(sAECompFilenames[1]);
			pAE_FreeSymbols[9] = ae_Sym_Kronos_Winning_1;
			pAE_FreeSymbols[13] = GetAeComposition(sAECompFilenames[45]).Clone();
			pAE_FreeSymbols[13].CreateRelativeClipRect(coordLoader.GetRect(23));
			pAE_FreeSymbols[14] = ae_Sym_Kronos_Winning_1;
			pAE_FreeSymbols[15] = ae_Sym_Kronos_Winning_1;
			pAE_FreeSymbols[16] = ae_Sym_Kronos_Winning_1;
			pAE_FreeSymbols[17] = ae_Sym_Kronos_Winning_1;
			pAE_FreeSymbols[18] = GetAeComposition(sAECompFilenames[18]);
			
			//pAE_BonusSymbols
			pAE_BonusSymbols = new AnimatingAEComposition[5];
			// The index pairs are filename 16 to slot 1, 15 to 0, 13 to 2, 14 to 3 and 12 to 4, so
			// slot order follows the names Mini, Minor, Major, Mega, Kronos rather than filename
			// order.
			pAE_BonusSymbols[1] = GetAeComposition(sAECompFilenames[16]);
			pAE_BonusSymbols[0] = GetAeComposition(sAECompFilenames[15]);
			pAE_BonusSymbols[2] = GetAeComposition(sAECompFilenames[13]);
			pAE_BonusSymbols[3] = GetAeComposition(sAECompFilenames[14]);
			pAE_BonusSymbols[4] = GetAeComposition(sAECompFilenames[12]);
			
			//ae_PLT_Bkg_Frame
			ae_PLT_Bkg_Frame = GetAeComposition(sAECompFilenames[20]);
			// One layer, index 22, is disabled on the base-game frame composition; the free-game
			// frame below disables layer 29 instead.
			ae_PLT_Bkg_Frame.SetLayerDisabled(22, true);
			
			//ae_PLT_FG_Bkg_Frame
			ae_PLT_FG_Bkg_Frame = GetAeComposition(sAECompFilenames[21]);
			ae_PLT_FG_Bkg_Frame.SetLayerDisabled(29, true);
			
			//ae_BonusHit
			ae_BonusHit = GetAeComposition(sAECompFilenames[56]);
			// Loaded from the last filename entry, index 56, and clipped to rect 14.
			ae_BonusHit.CreateRelativeClipRect(coordLoader.GetRect(14));
			
			//ae_FreeSpinsAwarded
			ae_FreeSpinsAwarded = GetAeComposition(sAECompFilenames[9]);
			
			//ae_FreeSpinsAwardedZoom
			ae_FreeSpinsAwardedZoom = GetAeComposition(sAECompFilenames[51]);
			
			//ae_BonusAnticipation
			ae_BonusAnticipation = GetAeComposition(sAECompFilenames[7]);
			
			//ae_TRN_Intro_Enter
			ae_TRN_Intro_Enter = GetAeComposition(sAECompFilenames[22]);
			
			//ae_Lightning_FullScreen
			ae_Lightning_FullScreen = GetAeComposition(sAECompFilenames[19]);
			
			//ae_FreeSpinsAwarded_ClickToStart
			ae_FreeSpinsAwarded_ClickToStart = GetAeComposition(sAECompFilenames[10]);
			// SetLoopFlag(true, -1) is called only on this one and on the respin meter, bonus reel
			// Kronos, full-screen clouds, bonus reel lightning, Kronos idle and its overlay, the A
			// 4-high grow loop and the coin spin. The rest keep the loop state GetAeComposition
			// gives them.
			ae_FreeSpinsAwarded_ClickToStart.SetLoopFlag(true, -1);
			
			//ae_FG_RespinMeter
			ae_FG_RespinMeter = GetAeComposition(sAECompFilenames[17]);
			ae_FG_RespinMeter.SetLoopFlag(true, -1);
			
			//ae_BNS_Reel_Kronos
			ae_BNS_Reel_Kronos = GetAeComposition(sAECompFilenames[5]);
			ae_BNS_Reel_Kronos.SetLoopFlag(true, -1);
			
			//ae_BNS_Kronos_FullScreen_Clouds
			ae_BNS_Kronos_FullScreen_Clouds = GetAeComposition(sAECompFilenames[4]);
			ae_BNS_Kronos_FullScreen_Clouds.SetLoopFlag(true, -1);
			
			//ae_Bns_Reel_Bck
			ae_Bns_Reel_Bck = GetAeComposition(sAECompFilenames[23]);
			
			//ae_BNS_Reel_Lightning
			ae_BNS_Reel_Lightning = GetAeComposition(sAECompFilenames[24]);
			ae_BNS_Reel_Lightning.SetLoopFlag(true, -1);
			
			//ae_BNS_Reel_LightningIntro
			ae_BNS_Reel_LightningIntro = GetAeComposition(sAECompFilenames[53]);
			
			//ae_TRN_Lightning_Respin_BnsReel
			ae_TRN_Lightning_Respin_BnsReel = GetAeComposition(sAECompFilenames[25]);
			
			//ae_Respin_Fullscreen_LightningExit
			ae_Respin_Fullscreen_LightningExit = GetAeComposition(sAECompFilenames[54]);
			
			//ae_Bkg_PLT_BG_Clouds
			ae_Bkg_PLT_BG_Clouds = GetAeComposition(sAECompFilenames[27]);
			
			//ae_Bkg_PLT_GradientClouds
			ae_Bkg_PLT_GradientClouds = GetAeComposition(sAECompFilenames[28]);
			
			//ae_Bkg_PLT_Respin_Clouds
			ae_Bkg_PLT_Respin_Clouds = GetAeComposition(sAECompFilenames[29]);
			
			//ae_Bkg_PLT_BigWinClouds
			ae_Bkg_PLT_BigWinClouds = GetAeComposition(sAECompFilenames[55]);
			
			//ae_Bg_Sym_Megaminormajor_JackpotOverlay
			ae_Bg_Sym_Megaminormajor_JackpotOverlay = GetAeComposition(sAECompFilenames[30]);
			
			//ae_SYM_KronosIdle
			ae_SYM_KronosIdle = GetAeComposition(sAECompFilenames[45]);
			// Index 45 is also the source that slot 13 of both symbol arrays cloned above; this
			// field holds the directly returned composition.
			ae_SYM_KronosIdle.CreateRelativeClipRect(coordLoader.GetRect(23));
			ae_SYM_KronosIdle.SetLoopFlag(true, -1);
			
			//ae_SYM_KronosIdle_Overlay
			ae_SYM_KronosIdle_Overlay = GetAeComposition(sAECompFilenames[46]);
			// The idle overlay is clipped to rect 14 and looped, the same settings as its base
			// composition apart from the rect.
			ae_SYM_KronosIdle_Overlay.CreateRelativeClipRect(coordLoader.GetRect(14));
			ae_SYM_KronosIdle_Overlay.SetLoopFlag(true, -1);
			
			//Symbol hit slow downs
			PhantomRect symHitGridCol = coordLoader.GetRect(20);
			// Rect 20 is fetched once into symHitGridCol and applied to all three hit
			// compositions, so they share the same clip bounds.
			ae_SYM_KronosHit_00 = GetAeComposition(sAECompFilenames[47]);
			ae_SYM_KronosHit_00.CreateRelativeClipRect(symHitGridCol);
			ae_SYM_KronosHit_01 = GetAeComposition(sAECompFilenames[48]);
			ae_SYM_KronosHit_01.CreateRelativeClipRect(symHitGridCol);
			ae_SYM_KronosHit_02 = GetAeComposition(sAECompFilenames[49]);
			ae_SYM_KronosHit_02.CreateRelativeClipRect(symHitGridCol);
			
			//ae_BG_SYM_WildOverlay
			ae_BG_SYM_WildOverlay = GetAeComposition(sAECompFilenames[50]);
			
			//ae_Respin_Fullscreen_Lightning
			ae_Respin_Fullscreen_Lightning = GetAeComposition(sAECompFilenames[52]);
			
			//ae_Kronos_Sym_A_4HighGrowLoop
			ae_Kronos_Sym_A_4HighGrowLoop = GetAeComposition(sAECompFilenames[26]);
			ae_Kronos_Sym_A_4HighGrowLoop.SetLoopFlag(true, -1);
			// Rect 15 is used only by this composition.
			ae_Kronos_Sym_A_4HighGrowLoop.CreateRelativeClipRect(coordLoader.GetRect(15));
			
			//ae_BG_Sym_LightningTrigger
			ae_BG_Sym_LightningTrigger = GetAeComposition(sAECompFilenames[1]);
			
			//ae_Bg_Sym_ProgTriggerBolt
			ae_Bg_Sym_ProgTriggerBolt = GetAeComposition(sAECompFilenames[2]);
			
			//ae_FG_FireBowls_AECompData
			ae_FG_FireBowls_AECompData = GetAeComposition(sAECompFilenames[8]);
			
			//ae_CEL_Attach_CoinSpin_AECompData
			ae_CEL_Attach_CoinSpin_AECompData = GetAeComposition(sAECompFilenames[6]);
			// The coin-spin composition is set to loop, while the particle system in
			// SetupParticles that reads "Attach_CoinSpin" is not.
			ae_CEL_Attach_CoinSpin_AECompData.SetLoopFlag(true, -1);
			
			//ae_FG_Reel_Awarded_AECompData
			ae_FG_Reel_Awarded_AECompData = GetAeComposition(sAECompFilenames[11]);
			
			//ae_BG_SYM_Kronos_GROW
			ae_BG_SYM_Kronos_GROW_2 = GetAeComposition(sAECompFilenames[42]);
			// The three grow compositions get neither a clip rect nor a loop flag.
			ae_BG_SYM_Kronos_GROW_3 = GetAeComposition(sAECompFilenames[43]);
			ae_BG_SYM_Kronos_GROW_4 = GetAeComposition(sAECompFilenames[44]);
		}
		
		/// <summary>
		/// Fields are read from sParticleFilenames by index, not in array order; for example, index
		/// 3 "FG_Reel_Coins" is loaded after the fireworks trail at index 8.
		/// </summary>
		private void SetupParticles() {
			//
			// Particle assets
			//
			
			pParticle_AnticipationSmokeLeft = GetParticleSystem(sParticleFilenames[0]);
			pParticle_AnticipationSmokeRight = GetParticleSystem(sParticleFilenames[1]);
			pParticle_AnticipationSparkles = GetParticleSystem(sParticleFilenames[2]);
			
			//Clouds Gradient
			pParticle_BW_CloudsGradient = GetParticleSystem(sParticleFilenames[4]);
			
			//Fire Flames
			pParticle_BW_FireFlames = GetParticleSystem(sParticleFilenames[5]);
			// Fire flames and the fireworks trail are the only particle systems switched to
			// looping here.
			pParticle_BW_FireFlames.SetLoopFlag(true);
			
			//Coin Spray
			pParticle_BW_CoinSpray = GetParticleSystem(sParticleFilenames[6]);
			
			//Fireworks Trail
			pParticle_BW_FireWorksTrail = GetParticleSystem(sParticleFilenames[8]);
			pParticle_BW_FireWorksTrail.SetLoopFlag(true);
			
			// Indexes 9–15 map in order to the tally lightning, the 1-reel and 4-reel lightning,
			// the 4-symbol bonus hit and the three lightning hits.
			pParticle_FG_Reel_Coins = GetParticleSystem(sParticleFilenames[3]);
			pParticle_FG_Tally_Lightning = GetParticleSystem(sParticleFilenames[9]);
			pParticle_Lightning_1Reel = GetParticleSystem(sParticleFilenames[10]);
			pParticle_Lightning_4Reel = GetParticleSystem(sParticleFilenames[11]);
			pParticle_Sym_BonusTriggered_HIT_4Symbol = GetParticleSystem(sParticleFilenames[12]);
			pParticle_LightningHit_00 = GetParticleSystem(sParticleFilenames[13]);
			pParticle_LightningHit_01 = GetParticleSystem(sParticleFilenames[14]);
			pParticle_LightningHit_02 = GetParticleSystem(sParticleFilenames[15]);
		}
		
		/// <summary>
		/// Loads the spoken big-win words, the named effect and music samples, and the 21-entry
		/// bang-up and stinger arrays. Every GetPhantomSample call passes true as its second
		/// argument.
		/// </summary>
		private void SetupSounds() {
			//
			// Sample list for BW_Words
			//
			pSamples_BW_Words = new PhantomSample[sBigWin_Words.Length];
			for(int i = 0; i < pSamples_BW_Words.Length; i++) {
				// Each word is prefixed with "en_US_", so "Amazing" loads "en_US_Amazing"; the
				// array length follows sBigWin_Words, which has 30 entries at load time.
				pSamples_BW_Words[i] = GetPhantomSample("en_US_" + sBigWin_Words[i], true);
			}
			
			//
			// Sound assets
			//
			
			pSample_ELECTRICITY_20_SEC = GetPhantomSample("ELECTRICITY_20_SEC", true);
			// Each sample name passed here matches its field name after the pSample_ prefix.
			pSample_ELECTRICITY_SHORTER = GetPhantomSample("ELECTRICITY_SHORTER", true);
			pSample_en_US_Kronos = GetPhantomSample("en_US_Kronos", true);
			pSample_FS_INTRO_RmnDnsty = GetPhantomSample("FS_INTRO_RmnDnsty", true);
			pSample_FS_MUSIC_EDIT_2_RmnDnsty = GetPhantomSample("FS_MUSIC_EDIT_2_RmnDnsty", true);
			pSample_Lightning1 = GetPhantomSample("Lightning1", true);
			pSample_Lightning2 = GetPhantomSample("Lightning2", true);
			pSample_PROG_WHEEL_AWARDv2 = GetPhantomSample("PROG_WHEEL_AWARDv2", true);
			pSample_PROG_WHEEL_SPIN_EQ1 = GetPhantomSample("PROG_WHEEL_SPIN_EQ1", true);
			pSample_RESPIN_END_HHSR_FX = GetPhantomSample("RESPIN_END_HHSR_FX", true);
			pSample_RESPIN_LIGHTNING_FX = GetPhantomSample("RESPIN_LIGHTNING_FX", true);
			pSample_RESPIN_LIGHTNING_LONG = GetPhantomSample("RESPIN_LIGHTNING_LONG", true);
			pSample_RESPIN_PROG_HIT = GetPhantomSample("RESPIN_PROG_HIT", true);
			pSample_RESPIN_ZEUS_HIT_1 = GetPhantomSample("RESPIN_ZEUS_HIT_1", true);
			pSample_WILD_ANIM_5 = GetPhantomSample("WILD_ANIM_5", true);
			pSample_KSOZ_FireworkLoop = GetPhantomSample("KSOZ_FireworkLoop", true);
			
			// Liquid Sounds
			pSample_LiquidAnticipationWW2 = GetPhantomSample("LiquidAnticipationWW2", true);
			// Unlike the fields above, these sample names do not match their field names exactly,
			// for example "liquidtriggersV2B_1" for pSample_LiquidTriggersV2_1.
			pSample_LiquidBigWinFlyby3B_3kDip = GetPhantomSample("Liquid_BigWinFlyby3B_3kDip", true);
			pSample_LiquidTriggersV2_1 = GetPhantomSample("liquidtriggersV2B_1", true);
			
			// Liquid Bang Ups
			pSamples_LiquidBangUps[0] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
			pSamples_LiquidBangUps[1] = GetPhantomSample("G_LiquidBangup2_Rev1", true);
			pSamples_LiquidBangUps[2] = GetPhantomSample("G_LiquidBangup3", true);
			pSamples_LiquidBangUps[3] = GetPhantomSample("G_LiquidBangup4", true);
			pSamples_LiquidBangUps[4] = GetPhantomSample("G_LiquidBangup5", true);
			pSamples_LiquidBangUps[5] = GetPhantomSample("G_LiquidBangup6", true);
			pSamples_LiquidBangUps[6] = GetPhantomSample("G_LiquidBangup7", true);
			pSamples_LiquidBangUps[7] = GetPhantomSample("G_LiquidBangup8", true);
			pSamples_LiquidBangUps[8] = GetPhantomSample("G_LiquidBangup9", true);
			pSamples_LiquidBangUps[9] = GetPhantomSample("G_LiquidBangup10", true);
			pSamples_LiquidBangUps[10] = GetPhantomSample("G_LiquidBangup11", true);
			pSamples_LiquidBangUps[11] = GetPhantomSample("G_LiquidBangup12", true);
			pSamples_LiquidBangUps[12] = GetPhantomSample("G_LiquidBangup13Shortened", true);
			pSamples_LiquidBangUps[13] = GetPhantomSample("G_LiquidBangup14Shortened", true);
			pSamples_LiquidBangUps[14] = GetPhantomSample("Liquid_25_30X_Rev2NoVO", true);
			pSamples_LiquidBangUps[15] = GetPhantomSample("Liquid_30_40X_Rev3NoVO", true);
			pSamples_LiquidBangUps[16] = GetPhantomSample("Liquid_40_50x_Rev2NoVO", true);
			pSamples_LiquidBangUps[17] = GetPhantomSample("Liquid_50_75x_Rev2NoVO", true);
			pSamples_LiquidBangUps[18] = GetPhantomSample("Liquid_75_100x_Rev2NoVO", true);
			pSamples_LiquidBangUps[19] = GetPhantomSample("Liquid_100_200x_Rev2NoVO", true);
			pSamples_LiquidBangUps[20] = GetPhantomSample("Liquid_200x_Rev2NoVO", true);
			
			// Liquid Stingers
			pSamples_LiquidStingers[0] = null;
			pSamples_LiquidStingers[1] = null;
			// Slots 2–13 each request "HostBangEnd" in a separate call; whether those calls return
			// one shared sample depends on GetPhantomSample.
			pSamples_LiquidStingers[2] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[3] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[4] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[5] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[6] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[7] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[8] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[9] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[10] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[11] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[12] = GetPhantomSample("HostBangEnd", true);
			pSamples_LiquidStingers[13] = GetPhantomSample("HostBangEnd", true);
			// Slots 14–20 load the stinger that pairs with the bang-up at the same index in
			// pSamples_LiquidBangUps.
			pSamples_LiquidStingers[14] = GetPhantomSample("Liquid_25_30X_Rev2NoVO_Stinger", true);
			pSamples_LiquidStingers[15] = GetPhantomSample("Liquid_30_40X_Rev3NoVO_Stinger", true);
			pSamples_LiquidStingers[16] = GetPhantomSample("Liquid_40_50x_Rev2NoVO_Stinger", true);
			pSamples_LiquidStingers[17] = GetPhantomSample("Liquid_50_75x_Rev2NoVO_Stinger", true);
			pSamples_LiquidStingers[18] = GetPhantomSample("Liquid_75_100x_Rev2NoVO_Stinger", true);
			pSamples_LiquidStingers[19] = GetPhantomSample("Liquid_100_200x_Rev2NoVO_Stinger", true);
			pSamples_LiquidStingers[20] = GetPhantomSample("Liquid_200x_Rev2NoVO_Stinger", true);
			
			// The bonus-guarantee sample is loaded from the sample named "BoxingBell", so its
			// field name does not match the name it is looked up by.
			pSample_BonusGuarantee = GetPhantomSample("BoxingBell", true);
		}
	}
}

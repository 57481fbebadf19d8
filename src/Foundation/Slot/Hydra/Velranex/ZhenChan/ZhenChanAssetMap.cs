/*
 * Looks up the fonts, textures, animated compositions, particle systems, reel symbol tile maps and
 * sound samples that the ZhenChan game screens use, and keeps them in public fields for other code
 * to read. The constructor only forwards the bundle and stage size to AssetMap. The fields are
 * filled by the overridden InitializeAssets, which runs the base version, gets the math and
 * coordinate loaders, then calls six Setup methods in turn. Each Setup method fetches assets by
 * name through inherited Get helpers. The fixed-size arrays are filled by cloning one loaded asset
 * or by loading the same name several times.
 */
using Unity.IL2CPP.CompilerServices;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan {

	/// <summary>
	/// Under IL2CPP these three options drop the null, array-bounds and divide-by-zero checks for
	/// this class's methods. An index past the arrays sized below, or a call on a null asset, is
	/// therefore not turned into a managed exception. Keep every loop bound tied to the allocated
	/// length.
	/// </summary>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivisionByZeroChecks, false)]
	public class ZhenChanAssetMap : AssetMap {

		/// <summary>
		/// Name of the coordinate document passed to GetCoordLoader in InitializeAssets.
		/// </summary>
		private const string _DOC_COORDS = "ZhenChanCoords";
		/// <summary>
		/// Passed as the last constructor argument to each static-symbol AnimatingTileMap in
		/// SetupSymbols, so all twenty symbols share the same value.
		/// </summary>
		private const float _STANDARD_FRAMERATE = 16f;

		/* ----------------------------- *
		 *			Loaders				 *
		 * ----------------------------- */
		public CoordLoader coordLoader_Zhenchan;
		/// <summary>
		/// Both loaders are assigned in InitializeAssets before any Setup method runs: the math
		/// loader from GetMathLoader, and the coordinate loader from the document named by
		/// _DOC_COORDS.
		/// </summary>
		public MathLoader mathLoader_Zhenchan;

		/* ----------------------------- *
		 *			Image Assets		 *
		 * ----------------------------- */

		public AnimatingTileMap[] animTileMap_StaticSymbols;

		/* AE's */
		//BACKGROUND ANIMATION COMPS
		public AnimatingAEComposition aeComp_ReelFrame_Base;
		public AnimatingAEComposition aeComp_ReelFrame_FG;
		public AnimatingAEComposition aeComp_BG_Base;
		public AnimatingAEComposition aeComp_BG_FG;
		public AnimatingAEComposition aeComp_JackPotMeter_Maxi;
		public AnimatingAEComposition aeComp_JackPotMeter_Major;
		public AnimatingAEComposition aeComp_JackPotMeter_Mini;
		public AnimatingAEComposition aeComp_JackPotMeter_Minor;

		//SYMBOLS ANIMATION COMPS
		public AnimatingAEComposition aeComp_SymAnim_ModReveal;
		public PhantomParticleSystem particle_JpAward_R;
		public PhantomParticleSystem particle_JpAward_L;

		public AnimatingAEComposition aeComp_Reel_Strip;
		public AnimatingAEComposition aeComp_SymAnim_SymbolWild;
		public AnimatingAEComposition aeComp_SymAnim_SymbolA;
		public AnimatingAEComposition aeComp_SymAnim_SymbolB;
		public AnimatingAEComposition aeComp_SymAnim_SymbolC;
		public AnimatingAEComposition aeComp_SymAnim_SymbolD;
		public AnimatingAEComposition aeComp_SymAnim_SymbolE;
		public AnimatingAEComposition aeComp_SymAnim_SymbolF;
		public AnimatingAEComposition aeComp_SymAnim_SymbolG;
		public AnimatingAEComposition aeComp_SymAnim_SymbolH;
		public AnimatingAEComposition aeComp_SymAnim_SymbolI;
		public AnimatingAEComposition aeComp_SymAnim_SymbolJ;
		public AnimatingAEComposition aeComp_SymAnim_SymbolFGBonus;
		public AnimatingAEComposition aeComp_SymAnim_SymbolFGShake;
		public AnimatingAEComposition aeComp_SymAnim_SymbolFGWild;

		/// <summary>
		/// This is the only asset field with an initializer, so it is non-null from construction.
		/// SetupSounds later replaces it with the sample loaded under the name RPMusic.
		/// </summary>
		public PhantomSample sample_RPMusic = new PhantomSample();

		public PhantomParticleSystem particle_Sym_Glitch;
		public PhantomParticleSystem particle_Sym_FishBoy;
		public PhantomParticleSystem particle_Sym_Wild;
		public PhantomParticleSystem particle_Sym_Dragon;
		public PhantomParticleSystem particle_Sym_ExpWild;

		public AnimatingAEComposition aeComp_FG_Played;
		public AnimatingAEComposition aeComp_FG_Remaining;

		//FREE GAME ANIMATION COMPS
		public AnimatingAEComposition aeComp_FreeGames_Intro;
		public AnimatingAEComposition aeComp_FreeGames_Outro;
		public AnimatingAEComposition aeComp_FreeGames_CreditsIntro;
		public AnimatingAEComposition aeComp_FreeGames_CreditsOutro;
		public AnimatingAEComposition aeComp_FreeGames_ButtonLoop;
		public AnimatingAEComposition aeComp_FreeGames_SYM_Retrigger;
		public AnimatingAEComposition aeComp_FreeGames_RetriggerMain;
		public AnimatingAEComposition aeComp_SymAnim_SymbolWild_Landing;
		
		//FG FROG ANIMATION COMPS
		public AnimatingAEComposition aeComp_Frog_CoinSpit;
		public AnimatingAEComposition aeComp_Frog_Coins;
		public AnimatingAEComposition aeComp_Ambient;

		//FROG
		public AnimatingAEComposition aeComp_Base_FrogStatic;
		public AnimatingAEComposition aeComp_FS_FrogStatic;

		//PARTICLES
		public PhantomParticleSystem particle_ButtonExplosion;
		public PhantomParticleSystem particle_ButtonExplosion_1;
		public PhantomParticleSystem particle_YellowSparks;
		public PhantomParticleSystem particle_WhiteSparks;
		public PhantomParticleSystem particle_GreenExplosion;
		public PhantomParticleSystem particle_RedTrail;
		public PhantomParticleSystem particle_CreditExplosion;
		public PhantomParticleSystem particle_CreditDrop;
		public PhantomParticleSystem particle_Retrigger;
		public PhantomParticleSystem particle_RetriggerBkg_A;
		public PhantomParticleSystem particle_RetriggerBkg_B;
		public PhantomParticleSystem particle_RetriggerMain;
		public PhantomParticleSystem particle_RetriggerMainBkg_A;
		public PhantomParticleSystem particle_RetriggerMainBkg_B;

		/// <summary>
		/// Holds three textures at indexes 0 to 2, filled in SetupTextures from the
		/// FreeGamesAwardedFont entries ending 49, 50 and 51.
		/// </summary>
		public PhantomTexture[] texture_FSCount;
		public PhantomParticleSystem particle_MysteryReel;

		//FONT
		public PhantomFont font_CreditMeter;
		public PhantomFont font_PickWin;
		public PhantomFont font_RedPacket;
		public PhantomFont font_FSAward;
		public PhantomFont font_FSCount;

		//PICK GAME ANIMATION COMPS
		public AnimatingAEComposition aeComp_Pick_TransIn;
		public AnimatingAEComposition aeComp_Pick_TransOut;
		public AnimatingAEComposition aeComp_Pick_SingleCord;
		public AnimatingAEComposition aeComp_Pick_StaticCord;
		public AnimatingAEComposition aeComp_Pick_ScoreBoard;
		public AnimatingAEComposition aeComp_Pick_CheckMarkMajor;
		public AnimatingAEComposition aeComp_Pick_CheckMarkMaxi;
		public AnimatingAEComposition aeComp_Pick_CheckMarkMini;
		public AnimatingAEComposition aeComp_Pick_CheckMarkMinor;
		public AnimatingAEComposition aeComp_Pick_MajorAward;
		public AnimatingAEComposition aeComp_Pick_MaxiAward;
		public AnimatingAEComposition aeComp_Pick_MiniAward;
		public AnimatingAEComposition aeComp_Pick_MinorAward;
		public AnimatingAEComposition aeComp_Pick_WinnerTallyIn;
		public AnimatingAEComposition aeComp_Pick_WinnerTallyOut;
		public AnimatingAEComposition aeComp_Pick_CoinShine;
		public AnimatingAEComposition aeComp_JpAward;


		//PICK GAME ANIMATIONS
		public PhantomParticleSystem particle_Pick_BtnClick;
		public PhantomParticleSystem particle_Pick_WinnerTally;
		public PhantomParticleSystem particle_Pick_ScoreboardEFX;
		public PhantomParticleSystem particle_Pick_IntroTop;
		public PhantomParticleSystem particle_Pick_IntroBottom;
		public PhantomParticleSystem particle_Pick_Outro;

		//REEL STRIP ANIMATIONS
		public AnimatingAEComposition aeComp_SymAnim_ExpandingWild;

		//ZHENCHAN BG ANIMATIONS
		public AnimatingAEComposition aeComp_Frog_CoinSwallow;
		public AnimatingAEComposition aeComp_CoinAppear;

		//ZHENCHAN BG PARTICLES
		public PhantomParticleSystem particle_CoinSwallowing;
		public PhantomParticleSystem particle_CoinSpit;

		//BIG WIN 
		public AnimatingAEComposition[] aeComps_BigWinCords;
		public AnimatingAEComposition aeComp_BigWin_Awarded;
		public AnimatingAEComposition aeComp_BigWin_SingleCord;

		/// <summary>
		/// Holds clones of particle_BWFirework made in SetupParticles. How many there are depends
		/// only on the array size chosen there.
		/// </summary>
		public PhantomParticleSystem[] particles_BWFireWorks;
		public PhantomParticleSystem particle_BWFirework;
		public PhantomParticleSystem particle_BigWinExplosion;
		
		//RED ENVELOPE GAME ANIMATION COMPS
		public AnimatingAEComposition aeComp_RedEnvelope_DragonSymbolStartLeft;
		public AnimatingAEComposition aeComp_RedEnvelope_DragonSymbolStartRight;
		public AnimatingAEComposition aeComp_RedEnvelope_RedPacketIntro;
		public AnimatingAEComposition aeComp_RedEnvelope_RedPacketOut;
		public AnimatingAEComposition aeComp_RedEnvelope_RedPacketWait;
		public AnimatingAEComposition aeComp_RedEnvelope_DragonSymbolStartRight_JACK;
		public AnimatingAEComposition aeComp_RedEnvelope_DragonSymbolStartRight_TEN;
		public AnimatingAEComposition aeComp_RedEnvelope_DragonSymbolStartLeft_NINE;
		public AnimatingAEComposition aeComp_RedEnvelope_DragonSymbolStartRight_NINE;

		public PhantomParticleSystem particle_RedEnv_Intro;
		public PhantomParticleSystem particle_RedEnv_Outro;

		public AnimatingAEComposition aeComp_FuBabies;
		public PhantomParticleSystem particle_BoytrailBlast;
		public PhantomParticleSystem particle_BoytrailStart;
		public PhantomParticleSystem particle_Endtrail;
		public PhantomParticleSystem particle_GirltrailBlast;
		public PhantomParticleSystem particle_GirltrailStart;
		public PhantomParticleSystem particle_Swipe_Particle;
		public PhantomParticleSystem particle_FogParticles;
		public AnimatingAEComposition aeComp_FuBabies_Static;

		/* ----------------------------- *
		 *			Sound Assets		 *
		 * ----------------------------- */
		//SOUND
		public PhantomSample[] samples_BangUps;
		public PhantomSample sample_ZNCN_GameIntro;
		public PhantomSample sample_ZNCN_Reelstop;
		public PhantomSample sample_ZNCN_BG_MStackReveal;
		public PhantomSample sample_ZNCN_BigWin;
		public PhantomSample sample_ZNCN_BG_Gong;
		public PhantomSample sample_ZNCN_BG_Precog;
		public PhantomSample sample_ZNCN_BG_Reel1Anticipation;
		public PhantomSample sample_ZNCN_BG_Reel5Anticipation;
		public PhantomSample sample_ZNCN_RPAlarm;
		public PhantomSample sample_ZNCN_FG_Loop;
		public PhantomSample sample_ZNCN_FG_TransIn;
		public PhantomSample sample_ZNCN_FG_WaitLoop;
		public PhantomSample sample_ZNCN_FG_TransToFG;
		public PhantomSample sample_ZNCN_FG_CreditSync;
		public PhantomSample sample_ZNCN_FG_CreditStop;
		/// <summary>
		/// The Gong and Ding arrays are filled together by one loop in SetupSounds. Every slot
		/// loads the same sample name again, three per array.
		/// </summary>
		public PhantomSample[] samples_ZNCN_FG_SFX_RetriggerGong;
		public PhantomSample[] samples_ZNCN_FG_SFX_RetriggerDing;
		public PhantomSample sample_ZNCN_FG_SFX_Retrigger_rack;
		public PhantomSample sample_ZNCN_FG_TransOut;
		public PhantomSample sample_ZNCN_FG_Frog_MagicCoinVomit;
		public PhantomSample sample_ZNCN_FG_Frog_BigMagicCoinVomit;
		public PhantomSample sample_ZNCN_BG_CoinSwallow;
		public PhantomSample sample_ZNCN_Frog_Miss;
		public PhantomSample sample_ZNCN_PF_TransIn;
		public PhantomSample sample_ZNCN_PF_TransOut;
		public PhantomSample sample_ZNCN_Pick_Loop; 
		public PhantomSample sample_ZNCN_PF_SFX_PickMajor;
		public PhantomSample sample_ZNCN_PF_SFX_PickMini;
		public PhantomSample sample_ZNCN_PF_SFX_PickMinor;
		public PhantomSample sample_ZNCN_PF_SFX_PickMaxi;
		public PhantomSample sample_ZNCN_PF_Picked3;

		/* ----------------------------- *
		 *			Constructor			 *
		 * ----------------------------- */
		public ZhenChanAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) {
		}


		/* ----------------------------- *
		 *			Initialization		 *
		 * ----------------------------- */
		protected override void InitializeAssets() {
			// Runs the AssetMap setup before anything here. GetMathLoader, GetCoordLoader and the
			// other Get helpers called below are not defined in this class, so they come from the
			// base.
			base.InitializeAssets();

			//loaders
			mathLoader_Zhenchan = GetMathLoader();
			// The coordinate loader reads the document named by _DOC_COORDS. Both loaders are set
			// before the Setup calls, although none of those calls reads them.
			coordLoader_Zhenchan = GetCoordLoader(_DOC_COORDS);

			// Each Setup method writes its own group of fields and none reads what another stores.
			// Nothing in this class depends on the order of these six calls.
			SetupFonts();
			SetupTextures();
			SetupAEComps();
			SetupParticles();
			SetupSymbols();
			SetupSounds();
		}
			
		/// <summary>
		/// Uses two font sources: Font1 yields three fonts and Font2 yields two. Each font is
		/// picked out by a name prefix that ends in an underscore.
		/// </summary>
		private void SetupFonts() {
			//Font1 - "CreditMeterFont", "PickWinFont", "RedPacketFont",
			font_CreditMeter = GetPhantomFont("Font1", "CreditMeterFont_");
			font_PickWin = GetPhantomFont("Font1", "PickWinFont_");
			font_RedPacket = GetPhantomFont("Font1", "RedPacketFont_");

			//Font2 ("FreeSpinIntro", "FG_Count")
			font_FSAward = GetPhantomFont("Font2", "FreeSpinIntro_");
			font_FSCount = GetPhantomFont("Font2", "FG_Count_");
		}

		private void SetupTextures() {
			// The size 3 matches the three assignments that follow. Growing it needs a matching
			// GetPhantomTextureFromJSON call for each new index, since nothing loops over the
			// length.
			texture_FSCount = new PhantomTexture[3];
			texture_FSCount[0] = GetPhantomTextureFromJSON("FreeGamesAwardedFont_49");
			texture_FSCount[1] = GetPhantomTextureFromJSON("FreeGamesAwardedFont_50");
			texture_FSCount[2] = GetPhantomTextureFromJSON("FreeGamesAwardedFont_51");
		}

		/// <summary>
		/// Loads the compositions by data name, and some get extra settings right after loading.
		/// SetLoopFlag(true, -1f) is applied to the two frog idle, coin shine, jackpot winner and
		/// button loop compositions. SetAttachedLayersToAnimateSimultaneously(true) is applied to
		/// the two pick cords, the red packet intro and the FuBabies transition.
		/// </summary>
		private void SetupAEComps() {
			aeComp_ReelFrame_Base = GetAeComposition("BG_ReelFrame_AECompData");
			aeComp_ReelFrame_FG = GetAeComposition("FG_ReelFrame_AECompData");

			aeComp_BG_Base = GetAeComposition("BG_Bkg_AECompData");
			aeComp_BG_FG = GetAeComposition("FG_FG_AECompData");

			aeComp_Base_FrogStatic = GetAeComposition("BG_FrogIdeal_AECompData");
			// The setting is applied to the object fetched on the line above, so the fetch must
			// come first. The same holds for each later SetLoopFlag and
			// SetAttachedLayersToAnimateSimultaneously call.
			aeComp_Base_FrogStatic.SetLoopFlag(true, -1f);
			aeComp_FS_FrogStatic = GetAeComposition("FG_FrogIdeal_AECompData");
			aeComp_FS_FrogStatic.SetLoopFlag(true, -1f);

			aeComp_Reel_Strip = GetAeComposition("strip_ReelFrame_AECompData");

			aeComp_Pick_TransIn = GetAeComposition("Pick_TransIn_AECompData");
			aeComp_Pick_TransOut = GetAeComposition("Pick_TransOut_AECompData");
			aeComp_Pick_SingleCord = GetAeComposition("Pick_SingleCord_AECompData");
			aeComp_Pick_SingleCord.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Pick_StaticCord = GetAeComposition("Pick_StaticCord_AECompData");
			aeComp_Pick_StaticCord.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_Pick_ScoreBoard = GetAeComposition("Pick_ScoreBoard_AECompData");
			aeComp_Pick_CheckMarkMajor = GetAeComposition("Pick_CheckMarkMajor_AECompData");
			aeComp_Pick_CheckMarkMaxi = GetAeComposition("Pick_CheckMarkMaxi_AECompData");
			aeComp_Pick_CheckMarkMini = GetAeComposition("Pick_CheckMarkMini_AECompData");
			aeComp_Pick_CheckMarkMinor = GetAeComposition("Pick_CheckMarkMinor_AECompData");
			aeComp_Pick_MajorAward = GetAeComposition("Pick_MajorAward_AECompData");
			aeComp_Pick_MaxiAward = GetAeComposition("Pick_MaxiAward_AECompData");
			aeComp_Pick_MiniAward = GetAeComposition("Pick_MiniAward_AECompData");
			aeComp_Pick_MinorAward = GetAeComposition("Pick_MinorAward_AECompData");
			aeComp_Pick_WinnerTallyIn = GetAeComposition("Pick_WinnerTallyIn_AECompData");
			aeComp_Pick_WinnerTallyOut = GetAeComposition("Pick_WinnerTallyOut_AECompData");
			aeComp_Pick_CoinShine = GetAeComposition("Pick_Stars_Glitter_AECompData");
			aeComp_Pick_CoinShine.SetLoopFlag(true, -1f);

			aeComp_JpAward = GetAeComposition("Pick_JackPot_Winner_AECompData");
 			aeComp_JpAward.SetLoopFlag(true, -1f);

  			aeComp_SymAnim_ModReveal = GetAeComposition("SymAnim_Symbol_Reveal_AECompData");
  			aeComp_SymAnim_ExpandingWild = GetAeComposition("SymAnim_Sym_ExpWild_AECompData");
			aeComp_Frog_CoinSwallow = GetAeComposition("BG_FrogCoinSwallow_AECompData");
			aeComp_CoinAppear = GetAeComposition("SymAnim_Expanding_CoinRe_AECompData");

			aeComp_BigWin_Awarded = GetAeComposition("BigWin_Awarded_AECompData");
			aeComp_BigWin_SingleCord = GetAeComposition("BigWin_SingleCord_AECompData");

			// Cloning needs aeComp_BigWin_SingleCord, which is loaded two lines above. Each slot
			// gets its own Clone() result rather than a shared reference. Nothing loops over the
			// length, so the literal 3 must match the three assignments.
			aeComps_BigWinCords = new AnimatingAEComposition[3];
			aeComps_BigWinCords[0] = aeComp_BigWin_SingleCord.Clone();
			aeComps_BigWinCords[1] = aeComp_BigWin_SingleCord.Clone();
			aeComps_BigWinCords[2] = aeComp_BigWin_SingleCord.Clone();

			aeComp_RedEnvelope_DragonSymbolStartLeft = GetAeComposition("RedEnvelope_DragonSymbolStartLeft_AECompData");
			aeComp_RedEnvelope_DragonSymbolStartRight = GetAeComposition("RedEnvelope_DragonSymbolStartRight_AECompData");
			aeComp_RedEnvelope_RedPacketIntro = GetAeComposition("RedEnvelope_RedPacketIntro_AECompData");
			aeComp_RedEnvelope_RedPacketIntro.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_RedEnvelope_RedPacketOut = GetAeComposition("RedEnvelope_RedPacketOut_AECompData");
			aeComp_RedEnvelope_RedPacketWait = GetAeComposition("RedEnvelope_RedPacketWait_AECompData");

  			aeComp_FreeGames_Intro = GetAeComposition("FreeGames_Intro_AECompData");
			aeComp_FreeGames_Outro = GetAeComposition("FreeGames_Outro_AECompData");
			aeComp_FreeGames_CreditsIntro = GetAeComposition("FreeGames_CreditsIntro_AECompData");
			aeComp_FreeGames_CreditsOutro = GetAeComposition("FreeGames_CreditsOutro_AECompData");
			aeComp_FreeGames_ButtonLoop = GetAeComposition("FreeGames_ButtonLoop_AECompData");
			aeComp_FreeGames_ButtonLoop.SetLoopFlag(true, -1f);

			aeComp_FreeGames_SYM_Retrigger = GetAeComposition("Retrigger_SYM_Retrigger_AECompData");
			aeComp_FreeGames_RetriggerMain = GetAeComposition("Retrigger_SYM_RetriggerMain_AECompData");
			aeComp_SymAnim_SymbolWild_Landing = GetAeComposition("SymAnim_BG_Sym_WildLanding_AECompData");

			//FG FROG
			aeComp_Frog_CoinSpit = GetAeComposition("FG_FrogCoinSpiting_AECompData");
			aeComp_Frog_Coins = GetAeComposition("FG_FrogCoinFall_AECompData");
			aeComp_Ambient = GetAeComposition("FreeGame_Frog_Ambient_AECompData");

			//STRIP ANIMS
			//BASE GAME SYMBOLS
			aeComp_SymAnim_SymbolWild = GetAeComposition("SymAnim_BG_Sym_Wild_AECompData");
			aeComp_SymAnim_SymbolA = GetAeComposition("SymAnim_Symbol_A_AECompData");
			aeComp_SymAnim_SymbolB = GetAeComposition("SymAnim_Symbol_B_AECompData");
			aeComp_SymAnim_SymbolC = GetAeComposition("SymAnim_Symbol_C_AECompData");
			aeComp_SymAnim_SymbolD = GetAeComposition("SymAnim_Symbol_D_AECompData");
			aeComp_SymAnim_SymbolE = GetAeComposition("SymAnim_Symbol_E_AECompData");
			aeComp_SymAnim_SymbolF = GetAeComposition("SymAnim_Symbol_F_AECompData");
			aeComp_SymAnim_SymbolG = GetAeComposition("SymAnim_Symbol_G_AECompData");
			aeComp_SymAnim_SymbolH = GetAeComposition("SymAnim_Symbol_H_AECompData");
			aeComp_SymAnim_SymbolI = GetAeComposition("SymAnim_Symbol_I_AECompData");
			aeComp_SymAnim_SymbolJ = GetAeComposition("SymAnim_Symbol_J_AECompData");

			//RED ENVELOPE GAME SYMBOLS
			aeComp_RedEnvelope_DragonSymbolStartRight_JACK = GetAeComposition("RedEnvelope_DragonRight_Jack_AECompData");
			aeComp_RedEnvelope_DragonSymbolStartRight_TEN = GetAeComposition("RedEnvelope_DragonRight_Ten_AECompData");
			aeComp_RedEnvelope_DragonSymbolStartLeft_NINE = GetAeComposition("RedEnvelope_DragonLeft_Nine_AECompData");
			aeComp_RedEnvelope_DragonSymbolStartRight_NINE = GetAeComposition("RedEnvelope_DragonRight_Nine_AECompData");

			//FREE GAME SYMBOLS
			aeComp_SymAnim_SymbolFGBonus = GetAeComposition("SymAnim_SymbolFGBonus_AECompData");
			aeComp_SymAnim_SymbolFGWild = GetAeComposition("SymAnim_SymbolFGWild_AECompData");
			aeComp_SymAnim_SymbolFGShake = GetAeComposition("SymAnim_SymbolFGShake_AECompData");

			aeComp_FG_Played = GetAeComposition("FG_Played_AECompData");
			aeComp_FG_Remaining = GetAeComposition("FG_Remaining_AECompData");

			aeComp_FuBabies = GetAeComposition("FuBabies_Transition_AECompData");
			aeComp_FuBabies.SetAttachedLayersToAnimateSimultaneously(true);
			aeComp_FuBabies_Static = GetAeComposition("FuBabies_Ideal_AECompData");

			aeComp_JackPotMeter_Maxi = GetAeComposition("BG_JP_Maxi_AECompData");
			aeComp_JackPotMeter_Major = GetAeComposition("BG_JP_Major_AECompData");
			aeComp_JackPotMeter_Mini = GetAeComposition("BG_JP_Mini_AECompData");
			aeComp_JackPotMeter_Minor = GetAeComposition("BG_JP_Minor_AECompData");
		}

		/// <summary>
		/// Fetches particle systems by name, and some fields request the same name.
		/// Credits_introExplosion serves the green and credit explosions, ButtonExplosion serves
		/// both button fields, and Girl_Boy_trailStart serves the boy and girl trail starts.
		/// Whether such pairs share state depends on what GetParticleSystem returns for a repeated
		/// name.
		/// </summary>
		private void SetupParticles() {
			particle_Sym_Glitch = GetParticleSystem("SYM_Particle");
			particle_Sym_FishBoy = GetParticleSystem("Fishboy_Bubbles");
			particle_Sym_Wild = GetParticleSystem("Wild_Particle");
			particle_Sym_Dragon = GetParticleSystem("Dragon_Particle");
			particle_Sym_ExpWild = GetParticleSystem("ExpandingWild_EFX");

			particle_YellowSparks = GetParticleSystem("YellowSparks");
			particle_WhiteSparks = GetParticleSystem("WhiteSparks");

			particle_GreenExplosion = GetParticleSystem("Credits_introExplosion");
			particle_RedTrail = GetParticleSystem("RedTrail");
			particle_ButtonExplosion = GetParticleSystem("ButtonExplosion");
			particle_ButtonExplosion_1 = GetParticleSystem("ButtonExplosion");

			particle_CreditExplosion = GetParticleSystem("Credits_introExplosion");
			// Only the credit explosion is set to loop here, even though particle_GreenExplosion
			// is fetched under the same name.
			particle_CreditExplosion.SetLoopFlag(true);
			particle_CreditDrop = GetParticleSystem("Credits_intro_drop");

			particle_MysteryReel = GetParticleSystem("Reel_Particle");

			particle_BigWinExplosion = GetParticleSystem("BigWinExplosion");
			particle_BWFirework = GetParticleSystem("BWFirework");
			particles_BWFireWorks = new PhantomParticleSystem[3];
			// The loop follows the array's Length, so changing the size on the line above is
			// enough to change how many clones of particle_BWFirework are made.
			for (int i = 0; i < particles_BWFireWorks.Length; ++i) {
				particles_BWFireWorks[i] = particle_BWFirework.Clone();
			}

			particle_RedEnv_Intro = GetParticleSystem("EnvelopeintroEFX");
			particle_RedEnv_Outro = GetParticleSystem("EnvolopeoutroEFX");

			particle_Retrigger = GetParticleSystem("Retrigger");
			particle_RetriggerBkg_A = GetParticleSystem("RetriggerBkg_A");
			particle_RetriggerBkg_B = GetParticleSystem("RetriggerBkg_B");
			particle_RetriggerMain = GetParticleSystem("RetriggerMain");
			particle_RetriggerMainBkg_A = GetParticleSystem("RetriggerMainBkg_A");
			particle_RetriggerMainBkg_B = GetParticleSystem("RetriggerMainBkg_B");

			particle_CoinSpit = GetParticleSystem("coinspit");

			particle_BoytrailStart = GetParticleSystem("Girl_Boy_trailStart");
			particle_Endtrail = GetParticleSystem("Endtrail");
			particle_GirltrailStart = GetParticleSystem("Girl_Boy_trailStart");
			particle_Swipe_Particle = GetParticleSystem("Swipe_Particle");
			particle_FogParticles = GetParticleSystem("Fog_Particle");

			particle_Pick_BtnClick = GetParticleSystem("Pick_AwardEFX");
			particle_Pick_WinnerTally = GetParticleSystem("WinnerTally");
			particle_Pick_ScoreboardEFX = GetParticleSystem("Pick_ScoreboardEFX");
			particle_Pick_IntroTop = GetParticleSystem("Pick_Intro_Top");
			particle_Pick_IntroBottom = GetParticleSystem("Pick_Intro");
			particle_Pick_Outro = GetParticleSystem("Pick_Outro");

			particle_JpAward_R = GetParticleSystem("Jackpot_WinnerEFX");
			particle_JpAward_L = GetParticleSystem("Jackpot_WinnerEFX2");

			particle_CoinSwallowing = GetParticleSystem("CoinswallowEFX");
		}

		/// <summary>
		/// Returns a new array on each call holding 41 names, whose trailing comments give their
		/// indexes 0 to 40. Entries 2 to 10 are the nine names SetupSounds builds for
		/// samples_BangUps, and index 28 is the name loaded into sample_RPMusic.
		/// </summary>
		private string[] GetSoundFileNames() {
			string[] soundFileNames = {
				"ZNCN_GameIntro", //0
				"Set3_BG_ReelStop1_4", //1
				"Asian_BG_CR1",//2
				"Asian_BG_CR2",//3
				"Asian_BG_CR3",//4
				"Asian_BG_CR4",//5
				"Asian_BG_CR5",//6
				"Asian_BG_CR6",//7
				"Asian_BG_CR7",//8
				"Asian_BG_CR8",//9
				"Asian_BG_CR9",//10
				"ZNCN_BG_MStackReveal",//11
				"ZNCN_BG_BigWin",//12
				"ZNCN_BG_Gong", //13
				"ZNCN_BG_Precog", //14
				"Reel1Anticipation",//15
				"Reel5Anticipation",//16
				"ZNCN_FG_Loop", //17
				"RPAlarm", //18
				"ZNCN_FG_TransIn", //19
				"ZNCN_FG_WaitLoop", //20
				"ZNCN_FG_TransToFG",//21
				"ZNCN_FG_CreditSync",//22
				"ZNCN_FG_CreditStop", //23
				"ZNCN_FG_SFX_RetriggerGong",//24
				"ZNCN_FG_SFX_Retrigger_rack",//25
				"ZNCN_FG_SFX_RetriggerDing",//26
				"ZNCN_FG_TransOut", //27
				"RPMusic",//28
				"ZNCN_FG_Frog_MagicCoinVomit",//29
				"ZNCN_FG_Frog_BigMagicCoinVomit",//30
				"ZNCN_BG_CoinSwallow",//31
				"ZNCN_Frog_Miss",//32
				"ZNCN_PF_TransIn",//33
				"ZNCN_PF_TransOut",//34
				"ZNCN_Pick_Loop",//35
				"ZNCN_PF_SFX_PickMajor",//36
				"ZNCN_PF_SFX_PickMini",//37
				"ZNCN_PF_SFX_PickMinor",//38
				"ZNCN_PF_SFX_PickMaxi",//39
				"ZNCN_PF_Picked3",//40
			};
			// Because the array is built inside the method, a caller that changes the returned
			// array does not affect later calls.
			return soundFileNames;
		}

		/// <summary>
		/// Loads each sample by file name, passing true as the second argument every time. Each
		/// array is sized first and then filled in a loop.
		/// </summary>
		private void SetupSounds() {
			sample_ZNCN_GameIntro = GetPhantomSample("ZNCN_GameIntro", true);
			sample_ZNCN_Reelstop = GetPhantomSample("Set3_BG_ReelStop1_4", true);

			samples_BangUps = new PhantomSample[9];
			for (int i = 0; i < samples_BangUps.Length; i++) {
				// Builds the name from i+1: i = 0 gives Asian_BG_CR1 and i = 8 gives Asian_BG_CR9.
				// The array length 9 is therefore tied to the nine numbered files.
				samples_BangUps[i] = GetPhantomSample("Asian_BG_CR"+(i+1), true);
			}

			sample_ZNCN_BG_MStackReveal = GetPhantomSample("ZNCN_BG_MStackReveal", true);
			sample_ZNCN_BigWin = GetPhantomSample("ZNCN_BG_BigWin", true);
			sample_ZNCN_BG_Gong = GetPhantomSample("ZNCN_BG_Gong", true);
			sample_ZNCN_BG_Precog = GetPhantomSample("ZNCN_BG_Precog", true);
			sample_ZNCN_BG_Reel1Anticipation = GetPhantomSample("Reel1Anticipation", true);
			sample_ZNCN_BG_Reel5Anticipation = GetPhantomSample("Reel5Anticipation", true);
			sample_ZNCN_RPAlarm = GetPhantomSample("RPAlarm", true);
			sample_ZNCN_FG_Loop = GetPhantomSample("ZNCN_FG_Loop", true);
			sample_ZNCN_FG_TransIn = GetPhantomSample("ZNCN_FG_TransIn", true);
			sample_ZNCN_FG_WaitLoop = GetPhantomSample("ZNCN_FG_WaitLoop", true);
			sample_ZNCN_FG_TransToFG = GetPhantomSample("ZNCN_FG_TransToFG", true);
			sample_ZNCN_FG_CreditSync = GetPhantomSample("ZNCN_FG_CreditSync", true);
			sample_ZNCN_FG_CreditStop = GetPhantomSample("ZNCN_FG_CreditStop", true);
			sample_ZNCN_FG_TransOut = GetPhantomSample("ZNCN_FG_TransOut", true);
			samples_ZNCN_FG_SFX_RetriggerGong = new PhantomSample[3];
			samples_ZNCN_FG_SFX_RetriggerDing = new PhantomSample[3];
			// The bound comes from the Gong array alone, so the Ding array must be at least as
			// long or the second assignment runs past its end. Both are 3, and each slot loads the
			// same name again.
			for (int i = 0; i < samples_ZNCN_FG_SFX_RetriggerGong.Length; i++) {
				samples_ZNCN_FG_SFX_RetriggerGong[i] = GetPhantomSample("ZNCN_FG_SFX_RetriggerGong", true);
				samples_ZNCN_FG_SFX_RetriggerDing[i] = GetPhantomSample("ZNCN_FG_SFX_RetriggerDing", true);
			}
			sample_ZNCN_FG_SFX_Retrigger_rack = GetPhantomSample("ZNCN_FG_SFX_Retrigger_rack", true);
			// Replaces the PhantomSample created by this field's initializer.
			sample_RPMusic = GetPhantomSample("RPMusic", true);
			sample_ZNCN_FG_Frog_MagicCoinVomit = GetPhantomSample("ZNCN_FG_Frog_MagicCoinVomit", true);
			sample_ZNCN_FG_Frog_BigMagicCoinVomit = GetPhantomSample("ZNCN_FG_Frog_BigMagicCoinVomit", true);
			sample_ZNCN_BG_CoinSwallow = GetPhantomSample("ZNCN_BG_CoinSwallow", true);
			sample_ZNCN_Frog_Miss = GetPhantomSample("ZNCN_Frog_Miss", true);
			sample_ZNCN_PF_TransIn = GetPhantomSample("ZNCN_PF_TransIn", true);
			sample_ZNCN_PF_TransOut = GetPhantomSample("ZNCN_PF_TransOut", true);
			sample_ZNCN_Pick_Loop = GetPhantomSample("ZNCN_Pick_Loop", true);
			sample_ZNCN_PF_SFX_PickMajor = GetPhantomSample("ZNCN_PF_SFX_PickMajor", true);
			sample_ZNCN_PF_SFX_PickMini = GetPhantomSample("ZNCN_PF_SFX_PickMini", true);
			sample_ZNCN_PF_SFX_PickMinor = GetPhantomSample("ZNCN_PF_SFX_PickMinor", true);
			sample_ZNCN_PF_SFX_PickMaxi = GetPhantomSample("ZNCN_PF_SFX_PickMaxi", true);
			sample_ZNCN_PF_Picked3 = GetPhantomSample("ZNCN_PF_Picked3", true);
		}

		private void SetupSymbols() {
			// Maps each symbol index 0 to 19 to one image name. Index 0 is BG_Sym_Wild, 4 to 7 are
			// Symbol_A to Symbol_D, 18 is Symbol_Reveal and 19 is BG_Sym_Bonus; the other indexes
			// use Symbol_Blank.
			string[] imageFileNames = new string[] { 
				"BG_Sym_Wild",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_A",
				"Symbol_B",
				"Symbol_C",
				"Symbol_D",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Blank",
				"Symbol_Reveal",
				"BG_Sym_Bonus",
			};
			// The array size and the loop bound are both the literal 20 rather than
			// imageFileNames.Length. Both must stay equal to the number of names listed above.
			animTileMap_StaticSymbols = new AnimatingTileMap[20];
			for (int i = 0; i < 20; ++i) {
				// Each tile map wraps a single-image PhantomTileMap for index i, with
				// default(PhantomTileMap) as the second argument, three zeros and
				// _STANDARD_FRAMERATE. For example, i = 4 builds from Symbol_A and i = 1 builds
				// from Symbol_Blank.
				animTileMap_StaticSymbols[i] = new AnimatingTileMap(GetPhantomTileMap(new string[] { imageFileNames[i] }), default(PhantomTileMap), 0, 0, 0, _STANDARD_FRAMERATE);
			}
		}

	}//Class			
}//Namespace      

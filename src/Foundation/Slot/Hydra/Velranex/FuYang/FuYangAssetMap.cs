/*
 * Loads the FuYang game's resources by name through the AssetMap base lookups and keeps them in
 * public fields. These include coordinates, math, payline config, symbol art, fonts, AE
 * compositions, sounds and particle systems. InitializeAssets runs the base initialization first,
 * then fills the coordinate loader, math loader and payline config. After that it calls the
 * symbol, texture, font, composition, sound and particle loaders, in that order. Several arrays
 * are indexed in fixed orders that other code can depend on, such as the 15 symbol slots, the four
 * jackpot banners and the three block pay sizes. Three private methods return fixed name lists
 * holding the same names the composition, particle and sound loaders fetch.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.FuYang
{
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class FuYangAssetMap : AssetMap
	{
		/// <summary>
		/// Set from the "FuYang_Coords" coordinate asset during InitializeAssets; no other code
		/// shown here assigns it.
		/// </summary>
		public CoordLoader coordLoader_FuYang;

		public MathLoader math_FuYang;

		/// <summary>
		/// Parsed from the text of the "FuYangPaylineConfig" asset; each InitializeAssets call
		/// builds a new instance.
		/// </summary>
		public PaylineConfigData paylineConfigData;

		/// <summary>
		/// Holds one texture per symbol slot, 15 in all, indexed exactly like animTileMaps_Main.
		/// Slot 0 is Sym_Wild, slot 1 Sym_A and slot 14 Sym_Bonus. Slots 2 and 3, 4 and 5, up to 12
		/// and 13 each load the same name twice, Sym_B through Sym_G.
		/// </summary>
		public PhantomTexture[] textures_Symbols;

		public AnimatingAEComposition aeComp_BG_BKG;

		public AnimatingAEComposition aeComp_BG_Reel;

		public AnimatingAEComposition aeComp_FG_BKG;

		public AnimatingAEComposition aeComp_FG_Reel;

		public AnimatingAEComposition aeComp_BG_JackpotMeters;

		public AnimatingAEComposition aeComp_FG_BlockPayReel;

		public PhantomParticleSystem particle_Winner;

		public PhantomParticleSystem particle_PickEm_Idle_Glow1;

		public PhantomParticleSystem particle_PickEm_Idle_Glow2;

		public PhantomParticleSystem particle_PickEm_LotusOpen;

		public PhantomParticleSystem particle_PickEm_InfoText;

		public PhantomParticleSystem particle_PickSym;

		public PhantomParticleSystem particle_PickText;

		public PhantomParticleSystem particle_PickIntro;

		public PhantomParticleSystem particle_BigWin;

		public PhantomParticleSystem particle_8FreeGame;

		public PhantomParticleSystem particle_TallyCeleb;

		public PhantomParticleSystem particle_TallyCelebText;

		public PhantomParticleSystem particle_5OfAKindParticles;

		public PhantomParticleSystem particle_BonusSym;

		public PhantomParticleSystem particle_WildSym;

		/// <summary>
		/// Four banner particle systems in the order Grand, Major, Minor, Mini, the same index
		/// order as aeComps_JackpotBanner.
		/// </summary>
		public PhantomParticleSystem[] particles_JackpotBanner;

		/// <summary>
		/// Holds one animated tile map per symbol slot, built from the same 15-name list as
		/// textures_Symbols. Index i in both arrays therefore always names the same symbol.
		/// </summary>
		public AnimatingTileMap[] animTileMaps_Main;

		/// <summary>
		/// Holds the six Sym_PickemB to Sym_PickemG compositions, with B at index 0.
		/// aeComps_WaterSym keeps the matching static versions at the same indices.
		/// </summary>
		public AnimatingAEComposition[] aeComps_Sym_WaterAnim;

		/// <summary>
		/// Holds the static Sym_Pickem*static compositions, in the same B-to-G order as
		/// aeComps_Sym_WaterAnim.
		/// </summary>
		public AnimatingAEComposition[] aeComps_WaterSym;

		public AnimatingAEComposition aeComp_FG_Intro;

		public AnimatingAEComposition aeComp_BG_Logo;

		public AnimatingAEComposition aeComp_BG_Jackpots;

		public AnimatingAEComposition aeComp_FG_Meter;

		public AnimatingAEComposition aeComp_FG_MeterGlow;

		public AnimatingAEComposition aeComp_FG_IntroBanner;

		public AnimatingAEComposition aeComp_FG_OutroBanner;

		public AnimatingAEComposition aeComp_Sym_Anim_Wild;

		public AnimatingAEComposition aeComp_Sym_Anim_Bonus;

		public AnimatingAEComposition aeComp_Sym_Anim_BonusTrigger;

		public AnimatingAEComposition aeComp_Sym_Anim_Jackpot;

		public AnimatingAEComposition aeComp_FG_FOAK;

		public AnimatingAEComposition aeComp_FG_BigWin;

		public AnimatingAEComposition aeComp_FG_Press;

		public AnimatingAEComposition aeComp_FG_PressLoop;

		public AnimatingAEComposition aeComp_BG_Winner;

		public AnimatingAEComposition aeComp_PickEmIntro;

		public AnimatingAEComposition aeComp_BG_PickEmIntroText;

		/// <summary>
		/// Index 0 is Grand, 1 Major, 2 Minor and 3 Mini, matching particles_JackpotBanner.
		/// </summary>
		public AnimatingAEComposition[] aeComps_JackpotBanner;

		/// <summary>
		/// Index n holds the 3 x (n + 3) block: 0 is 3x3, 1 is 3x4 and 2 is 3x5.
		/// FuYangMathModel.GetBlockPayWin accepts the same 0 to 2 index and reads the value key
		/// "BlockPays_" + (n + 3).
		/// </summary>
		public AnimatingAEComposition[] aeComps_BlockPay;

		public PhantomFont font_Jackpot;

		public PhantomFont font_FreeGame;

		public PhantomFont font_BlockPay;

		public PhantomSample sample_FY_Intro;

		public PhantomSample sample_Set3_ReelStop_3;

		public PhantomSample sample_BigWin;

		public PhantomSample sample_HF_5ofAKind;

		public PhantomSample sample_Set3_AlarmBell;

		public PhantomSample sample_SndFGIntro;

		public PhantomSample sample_FiveR_PressSpin;

		public PhantomSample sample_FG_Loop;

		public PhantomSample sample_HF_CreditRackSync;

		public PhantomSample sample_HF_CreditRackStop;

		public PhantomSample sample_FY_FG_Block_Burst_In;

		public PhantomSample sample_FY_FG_Block_CreditsReveal;

		public PhantomSample sample_FY_FG_Block_Burst_Out;

		public PhantomSample sample_FY_FG_Slide_Short;

		public PhantomSample sample_SndFGOutro;

		public PhantomSample sample_sndPickIntro;

		public PhantomSample sample_HF_FG_Pick_Loop;

		public PhantomSample sample_FL_PF_Loop;

		public PhantomSample sample_FX_reveal;

		public PhantomSample sample_FL_PF_Match3;

		public PhantomSample sample_FL_PF_TransOut;

		/// <summary>
		/// Holds ModernClassic_CR_1 to ModernClassic_CR_5 at indices 0 to 4.
		/// </summary>
		public PhantomSample[] samples_BaseGame_BangUps;

		/// <summary>
		/// Holds ST1_BG_Ant1 to ST1_BG_Ant3 at indices 0 to 2.
		/// </summary>
		public PhantomSample[] samples_Bonus_Sounds;

		/// <summary>
		/// Holds QHR_JP_Antic_1 to QHR_JP_Antic_3 at indices 0 to 2.
		/// </summary>
		public PhantomSample[] samples_Pickem_Sounds;

		public AnimatingAEComposition aeComp_PickEm_BG;

		public AnimatingAEComposition aeComp_PickEm_Lotus_Idle;

		public AnimatingAEComposition aeComp_PickEm_Lotus_Reveal;

		/// <summary>
		/// Reveal compositions for the four jackpots, each loaded from its own BG_*Reveal data
		/// name.
		/// </summary>
		public AnimatingAEComposition aeComp_Grand;

		public AnimatingAEComposition aeComp_Major;

		public AnimatingAEComposition aeComp_Minor;

		public AnimatingAEComposition aeComp_Mini;

		/// <summary>
		/// Anticipation glows for the four jackpots; InitAEComps switches each one to looping right
		/// after loading it.
		/// </summary>
		public AnimatingAEComposition aeComp_Grand_Glow;

		public AnimatingAEComposition aeComp_Major_Glow;

		public AnimatingAEComposition aeComp_Minor_Glow;

		public AnimatingAEComposition aeComp_Mini_Glow;

		/// <summary>
		/// Passes the bundle and stage size to AssetMap along with a fixed true flag. The
		/// constructor does no work of its own, and the fields are filled in InitializeAssets.
		/// </summary>
		public FuYangAssetMap(PhantomAssetBundle pLoadedBundles, int stageWidth, int stageHeight)
			: base(pLoadedBundles, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Base initialization runs before any lookup made here. The loaders and payline config are
		/// then filled before the symbol, font, composition, sound and particle assets.
		/// </summary>
		protected override void InitializeAssets()
		{
			base.InitializeAssets();
			coordLoader_FuYang = GetCoordLoader("FuYang_Coords");
			math_FuYang = GetMathLoader();
			paylineConfigData = new PaylineConfigData(GetTextAssetData("FuYangPaylineConfig"));
			InitSymbols();
			InitTextures();
			SetupFonts();
			InitAEComps();
			InitSounds();
			InitParticles();
		}

		/// <summary>
		/// All three fonts come from the same "Fonts1" source and differ only in the second
		/// argument passed.
		/// </summary>
		private void SetupFonts()
		{
			font_Jackpot = GetPhantomFont("Fonts1", "JP_");
			font_FreeGame = GetPhantomFont("Fonts1", "TALLY");
			font_BlockPay = GetPhantomFont("Fonts1", "BlockPay_");
		}

		/// <summary>
		/// Wraps each slot's single named tile map in a new AnimatingTileMap. Duplicate names in
		/// the list still produce separate wrapper objects.
		/// </summary>
		private void InitSymbols()
		{
			// This 15-entry slot order is repeated in InitTextures. The count 15 also appears in
			// the array size and loop bound, so adding a symbol means changing all of these
			// together.
			string[] symbolNames = new string[15]
			{
				"Sym_Wild", "Sym_A", "Sym_B", "Sym_B", "Sym_C", "Sym_C", "Sym_D", "Sym_D", "Sym_E", "Sym_E",
				"Sym_F", "Sym_F", "Sym_G", "Sym_G", "Sym_Bonus"
			};
			animTileMaps_Main = new AnimatingTileMap[15];
			for (int i = 0; i < 15; i++)
			{
				animTileMaps_Main[i] = new AnimatingTileMap(GetPhantomTileMap(new string[1] { symbolNames[i] }), null, 0, 0, 0, 30f);
			}
		}

		/// <summary>
		/// Uses the same name list as InitSymbols, so textures_Symbols[i] and animTileMaps_Main[i]
		/// always come from the same symbol name.
		/// </summary>
		private void InitTextures()
		{
			string[] symbolNames = new string[15]
			{
				"Sym_Wild", "Sym_A", "Sym_B", "Sym_B", "Sym_C", "Sym_C", "Sym_D", "Sym_D", "Sym_E", "Sym_E",
				"Sym_F", "Sym_F", "Sym_G", "Sym_G", "Sym_Bonus"
			};
			textures_Symbols = new PhantomTexture[15];
			int i = 0;
			while (i < 15)
			{
				textures_Symbols[i] = GetPhantomTextureFromJSON(symbolNames[i]);
				i++;
			}
		}

		/// <summary>
		/// Loads each composition by its data name into the single fields and the indexed arrays.
		/// Array order is set only by these assignments; for example, aeComps_BlockPay[1] is the
		/// 3x4 block.
		/// </summary>
		private void InitAEComps()
		{
			aeComp_BG_BKG = GetAeComposition("BG_BKG_AECompData");
			aeComp_BG_Reel = GetAeComposition("BG_ReelFrame_AECompData");
			aeComp_FG_BKG = GetAeComposition("FG_BKG_AECompData");
			aeComp_FG_Reel = GetAeComposition("FG_ReelFrame_AECompData");
			aeComp_FG_BlockPayReel = GetAeComposition("FG_BlockPayReel_AECompData");
			aeComp_BG_BKG = GetAeComposition("BG_BKG_AECompData");
			aeComp_BG_Reel = GetAeComposition("BG_ReelFrame_AECompData");
			aeComp_FG_BKG = GetAeComposition("FG_BKG_AECompData");
			aeComp_FG_Reel = GetAeComposition("FG_ReelFrame_AECompData");
			aeComp_BG_Logo = GetAeComposition("BG_Logo_AECompData");
			aeComp_BG_Jackpots = GetAeComposition("BG_Jackpots_AECompData");
			aeComp_Sym_Anim_Wild = GetAeComposition("Sym_Wild_AECompData");
			aeComp_Sym_Anim_Bonus = GetAeComposition("Sym_Bonus_AECompData");
			aeComp_Sym_Anim_BonusTrigger = GetAeComposition("Sym_Bonus_Landing_AECompData");
			aeComp_Sym_Anim_Jackpot = GetAeComposition("Sym_Pickembonus_AECompData");
			aeComp_FG_Meter = GetAeComposition("FG_Meter_AECompData");
			aeComp_FG_MeterGlow = GetAeComposition("FG_MeterGlow_AECompData");
			aeComp_FG_IntroBanner = GetAeComposition("FG_IntroBanner_AECompData");
			aeComp_FG_Intro = GetAeComposition("FG_Intro_AECompData");
			aeComp_FG_OutroBanner = GetAeComposition("FG_OutroBanner_AECompData");
			aeComp_PickEm_BG = GetAeComposition("BG_PickEmBG_AECompData");
			aeComp_PickEm_Lotus_Idle = GetAeComposition("BG_PickEmLotusIdle_AECompData");
			aeComp_PickEm_Lotus_Reveal = GetAeComposition("BG_PickEmLotusOpen_AECompData");
			aeComp_FG_FOAK = GetAeComposition("BG_5OfAKind_AECompData");
			aeComp_FG_BigWin = GetAeComposition("BG_BigWin_AECompData");
			aeComp_FG_Press = GetAeComposition("FG_PressToStart_AECompData");
			aeComp_FG_PressLoop = GetAeComposition("FG_PressToStartLoop_AECompData");
			aeComp_BG_Winner = GetAeComposition("BG_Winner_AECompData");
			aeComp_BG_PickEmIntroText = GetAeComposition("BG_PickEmBGTextIntro_AECompData");
			aeComp_Grand = GetAeComposition("BG_GrandReveal_AECompData");
			aeComp_Major = GetAeComposition("BG_MajorReveal_AECompData");
			aeComp_Minor = GetAeComposition("BG_MinorReveal_AECompData");
			aeComp_Mini = GetAeComposition("BG_MiniReveal_AECompData");
			// The B-to-G order used here matches aeComps_Sym_WaterAnim below, so index k names the
			// same pick symbol in both arrays.
			aeComps_WaterSym = new AnimatingAEComposition[6];
			aeComps_WaterSym[0] = GetAeComposition("Sym_PickemBstatic_AECompData");
			aeComps_WaterSym[1] = GetAeComposition("Sym_PickemCstatic_AECompData");
			aeComps_WaterSym[2] = GetAeComposition("Sym_PickemDstatic_AECompData");
			aeComps_WaterSym[3] = GetAeComposition("Sym_PickemEstatic_AECompData");
			aeComps_WaterSym[4] = GetAeComposition("Sym_PickemFstatic_AECompData");
			aeComps_WaterSym[5] = GetAeComposition("Sym_PickemGstatic_AECompData");
			aeComps_Sym_WaterAnim = new AnimatingAEComposition[6];
			aeComps_Sym_WaterAnim[0] = GetAeComposition("Sym_PickemB_AECompData");
			aeComps_Sym_WaterAnim[1] = GetAeComposition("Sym_PickemC_AECompData");
			aeComps_Sym_WaterAnim[2] = GetAeComposition("Sym_PickemD_AECompData");
			aeComps_Sym_WaterAnim[3] = GetAeComposition("Sym_PickemE_AECompData");
			aeComps_Sym_WaterAnim[4] = GetAeComposition("Sym_PickemF_AECompData");
			aeComps_Sym_WaterAnim[5] = GetAeComposition("Sym_PickemG_AECompData");
			aeComp_PickEmIntro = GetAeComposition("BG_PickEmIntro_AECompData");
			// Index order is Grand, Major, Minor, Mini, the same as particles_JackpotBanner in
			// InitParticles.
			aeComps_JackpotBanner = new AnimatingAEComposition[4];
			aeComps_JackpotBanner[0] = GetAeComposition("BG_GrandJackpotBanner_AECompData");
			aeComps_JackpotBanner[1] = GetAeComposition("BG_MajorJackpotBanner_AECompData");
			aeComps_JackpotBanner[2] = GetAeComposition("BG_MinorJackpotBanner_AECompData");
			aeComps_JackpotBanner[3] = GetAeComposition("BG_MiniJackpotBanner_AECompData");
			aeComp_Grand_Glow = GetAeComposition("BG_GrandAnticipation_AECompData");
			// Each glow is set to loop as soon as it is loaded, so it is already configured for
			// looping when first played.
			aeComp_Grand_Glow.SetLoopFlag(true, -1f);
			aeComp_Major_Glow = GetAeComposition("BG_MajorAnticipation_AECompData");
			aeComp_Major_Glow.SetLoopFlag(true, -1f);
			aeComp_Minor_Glow = GetAeComposition("BG_MinorAnticipation_AECompData");
			aeComp_Minor_Glow.SetLoopFlag(true, -1f);
			aeComp_Mini_Glow = GetAeComposition("BG_MiniAnticipation_AECompData");
			aeComp_Mini_Glow.SetLoopFlag(true, -1f);
			// Index n is the 3 x (n + 3) block, matching the BlockPays_3 to BlockPays_5 value keys
			// in FuYangMathModel.
			aeComps_BlockPay = new AnimatingAEComposition[3];
			aeComps_BlockPay[0] = GetAeComposition("FG_BlockPay3x3_AECompData");
			aeComps_BlockPay[1] = GetAeComposition("FG_BlockPay3x4_AECompData");
			aeComps_BlockPay[2] = GetAeComposition("FG_BlockPay3x5_AECompData");
		}

		/// <summary>
		/// Builds a new array on each call holding the 53 composition data names that InitAEComps
		/// loads, listed in a different order from the load calls.
		/// </summary>
		private string[] GetAECompFileNames()
		{
			string[] fileNames = new string[53]
			{
				"BG_BKG_AECompData", "BG_ReelFrame_AECompData", "FG_BKG_AECompData", "FG_ReelFrame_AECompData", "FG_Meter_AECompData", "FG_MeterGlow_AECompData", "FG_BlockPayReel_AECompData", "BG_Logo_AECompData", "BG_Jackpots_AECompData", "Sym_Wild_AECompData",
				"Sym_Bonus_Landing_AECompData", "Sym_Bonus_AECompData", "Sym_Pickembonus_AECompData", "FG_IntroBanner_AECompData", "FG_OutroBanner_AECompData", "BG_5OfAKind_AECompData", "BG_BigWin_AECompData", "FG_Intro_AECompData", "FG_PressToStart_AECompData", "FG_PressToStartLoop_AECompData",
				"BG_Winner_AECompData", "BG_PickEmBGTextIntro_AECompData", "Sym_PickemBstatic_AECompData", "Sym_PickemCstatic_AECompData", "Sym_PickemDstatic_AECompData", "Sym_PickemEstatic_AECompData", "Sym_PickemFstatic_AECompData", "Sym_PickemGstatic_AECompData", "BG_PickEmIntro_AECompData", "BG_PickEmLotusIdle_AECompData",
				"BG_PickEmLotusOpen_AECompData", "BG_PickEmBG_AECompData", "BG_GrandReveal_AECompData", "BG_MajorReveal_AECompData", "BG_MinorReveal_AECompData", "BG_MiniReveal_AECompData", "BG_GrandJackpotBanner_AECompData", "BG_MajorJackpotBanner_AECompData", "BG_MinorJackpotBanner_AECompData", "BG_MiniJackpotBanner_AECompData",
				"BG_MiniAnticipation_AECompData", "BG_MinorAnticipation_AECompData", "BG_MajorAnticipation_AECompData", "BG_GrandAnticipation_AECompData", "Sym_PickemB_AECompData", "Sym_PickemC_AECompData", "Sym_PickemD_AECompData", "Sym_PickemE_AECompData", "Sym_PickemF_AECompData", "Sym_PickemG_AECompData",
				"FG_BlockPay3x3_AECompData", "FG_BlockPay3x4_AECompData", "FG_BlockPay3x5_AECompData"
			};
			return fileNames;
		}

		/// <summary>
		/// Loads the particle systems by name. Only the two lotus idle glows are set to loop here;
		/// the others are left with whatever loop setting they load with.
		/// </summary>
		private void InitParticles()
		{
			particle_Winner = GetParticleSystem("WinnerTextParticle");
			particle_PickEm_Idle_Glow1 = GetParticleSystem("LotusIdleGlow01");
			particle_PickEm_Idle_Glow1.SetLoopFlag(true);
			particle_PickEm_Idle_Glow2 = GetParticleSystem("LotusIdleGlow02");
			particle_PickEm_Idle_Glow2.SetLoopFlag(true);
			particle_PickEm_LotusOpen = GetParticleSystem("LotusOpenParticle");
			particle_PickEm_InfoText = GetParticleSystem("Pickemtext");
			particle_PickIntro = GetParticleSystem("PickemIntro");
			particle_PickSym = GetParticleSystem("Sparkle_Burst");
			particle_8FreeGame = GetParticleSystem("IntroBannerParticles");
			particle_BigWin = GetParticleSystem("BWExplosion");
			particle_TallyCeleb = GetParticleSystem("FGOutroCongratulationsParticle");
			particle_TallyCelebText = GetParticleSystem("OutroBannerParticle");
			// Index order is Grand, Major, Minor, Mini, matching aeComps_JackpotBanner.
			particles_JackpotBanner = new PhantomParticleSystem[4];
			particles_JackpotBanner[0] = GetParticleSystem("GrandJackpotBannerParticle");
			particles_JackpotBanner[1] = GetParticleSystem("MajorJackpotBannerParticle");
			particles_JackpotBanner[2] = GetParticleSystem("MinorJackpotBannerParticle");
			particles_JackpotBanner[3] = GetParticleSystem("MiniJackpotBannerParticle");
			particle_5OfAKindParticles = GetParticleSystem("5OfAKindParticles");
			particle_BonusSym = GetParticleSystem("FireExplosion");
			particle_WildSym = GetParticleSystem("VaseBlast");
		}

		/// <summary>
		/// Builds a new array of the 18 particle names that InitParticles loads, in its own order.
		/// </summary>
		private string[] GetParticleFileNames()
		{
			string[] fileNames = new string[18]
			{
				"WinnerTextParticle", "LotusIdleGlow01", "LotusIdleGlow02", "LotusOpenParticle", "GrandJackpotBannerParticle", "MajorJackpotBannerParticle", "MinorJackpotBannerParticle", "MiniJackpotBannerParticle", "PickemIntro", "Sparkle_Burst",
				"Pickemtext", "IntroBannerParticles", "BWExplosion", "OutroBannerParticle", "FGOutroCongratulationsParticle", "VaseBlast", "FireExplosion", "5OfAKindParticles"
			};
			return fileNames;
		}

		/// <summary>
		/// Loads the named samples and fills three numbered arrays. Their names come from a 1-based
		/// counter: for example, i = 1 gives "ModernClassic_CR_1" stored at index 0, and i = 5
		/// gives "ModernClassic_CR_5" at index 4.
		/// </summary>
		private void InitSounds()
		{
			// One counter serves all three loops, and each loop resets it to 1 before use.
			int i = 0;
			// The bonus and pick arrays are created up front, before the points further down where
			// they are filled.
			samples_Bonus_Sounds = new PhantomSample[3];
			samples_Pickem_Sounds = new PhantomSample[3];
			sample_FY_Intro = GetPhantomSample("FY_Intro", true);
			sample_Set3_ReelStop_3 = GetPhantomSample("Set3_ReelStop_3", true);
			sample_BigWin = GetPhantomSample("BigWin", true);
			sample_HF_5ofAKind = GetPhantomSample("HF_5ofAKind", true);
			samples_BaseGame_BangUps = new PhantomSample[5];
			for (i = 1; i <= 5; i++)
			{
				samples_BaseGame_BangUps[i - 1] = GetPhantomSample("ModernClassic_CR_" + i, true);
			}
			for (i = 1; i <= 3; i++)
			{
				samples_Bonus_Sounds[i - 1] = GetPhantomSample("ST1_BG_Ant" + i, true);
			}
			sample_Set3_AlarmBell = GetPhantomSample("Set3_AlarmBell", true);
			sample_SndFGIntro = GetPhantomSample("SndFGIntro", true);
			sample_FiveR_PressSpin = GetPhantomSample("FiveR_PressSpin", true);
			sample_FG_Loop = GetPhantomSample("FG_Loop", true);
			sample_HF_CreditRackSync = GetPhantomSample("HF_CreditRackSync", true);
			sample_HF_CreditRackStop = GetPhantomSample("HF_CreditRackStop", true);
			sample_FY_FG_Block_Burst_In = GetPhantomSample("FY_FG_Block_Burst_In", true);
			sample_FY_FG_Block_CreditsReveal = GetPhantomSample("FY_FG_Block_CreditsReveal", true);
			sample_FY_FG_Block_Burst_Out = GetPhantomSample("FY_FG_Block_Burst_Out", true);
			sample_FY_FG_Slide_Short = GetPhantomSample("FY_FG_Slide_Short", true);
			sample_SndFGOutro = GetPhantomSample("SndFGOutro", true);
			for (i = 1; i <= 3; i++)
			{
				samples_Pickem_Sounds[i - 1] = GetPhantomSample("QHR_JP_Antic_" + i, true);
			}
			sample_sndPickIntro = GetPhantomSample("sndPickIntro", true);
			sample_HF_FG_Pick_Loop = GetPhantomSample("HF_FG_Pick_Loop", true);
			sample_FL_PF_Loop = GetPhantomSample("FL_PF_Loop", true);
			sample_FX_reveal = GetPhantomSample("fx_reveal", true);
			sample_FL_PF_Match3 = GetPhantomSample("FL_PF_Match3", true);
			sample_FL_PF_TransOut = GetPhantomSample("FL_PF_TransOut", true);
		}

		/// <summary>
		/// Builds a new array of the 32 sample names that InitSounds loads, with HF_5ofAKind listed
		/// last rather than in its load position.
		/// </summary>
		private string[] GetSoundFileNames()
		{
			string[] fileNames = new string[32]
			{
				"FY_Intro", "Set3_ReelStop_3", "BigWin", "ModernClassic_CR_1", "ModernClassic_CR_2", "ModernClassic_CR_3", "ModernClassic_CR_4", "ModernClassic_CR_5", "ST1_BG_Ant1", "ST1_BG_Ant2",
				"ST1_BG_Ant3", "Set3_AlarmBell", "SndFGIntro", "FiveR_PressSpin", "FG_Loop", "HF_CreditRackSync", "HF_CreditRackStop", "FY_FG_Block_Burst_In", "FY_FG_Block_CreditsReveal", "FY_FG_Block_Burst_Out",
				"FY_FG_Slide_Short", "SndFGOutro", "QHR_JP_Antic_1", "QHR_JP_Antic_2", "QHR_JP_Antic_3", "sndPickIntro", "HF_FG_Pick_Loop", "FL_PF_Loop", "fx_reveal", "FL_PF_Match3",
				"FL_PF_TransOut", "HF_5ofAKind"
			};
			return fileNames;
		}
	}
}

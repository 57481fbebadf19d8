/*
 * Loads and holds every asset a jade-themed slot game needs, split into a base-game ("Main") set
 * and a free-spin ("Free") set. The constructor only passes its arguments to AssetMap; all loading
 * happens in InitializeAssets, which pulls coordinates, math data, the payline table, fonts, After
 * Effects compositions, particle systems, sound samples and symbol tile maps from the bundle by
 * name, and stores fixed attach-layer indices. The per-symbol arrays are parallel and hold 12
 * entries: the same index in the composition, particle, attach-layer, tile-map and symbol-name
 * arrays refers to the same symbol. Apart from the two name arrays, every field stays null or zero
 * until InitializeAssets has run.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.PreciousJade
{
	/// <summary>
	/// Under IL2CPP these three attributes remove the generated divide-by-zero, null and
	/// array-bounds checks from this class's code. Every index written here must therefore stay
	/// inside the sizes allocated in InitializeAssets, because an overrun is not reported.
	/// </summary>
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class PreciousJadeAssetMap : AssetMap
	{
		/// <summary>
		/// InitSymbolTileMaps fills this from symbolNames_main, one animated tile map per symbol in
		/// name order.
		/// </summary>
		public AnimatingTileMap[] pSymbolsTileMap_Main;

		public AnimatingTileMap[] pSymbolsTileMap_Free;

		/// <summary>
		/// Symbol compositions in the order of symbolNames_main. Indices 7 to 10 (Ace, King, Queen,
		/// Jack) all load the same royals composition name, and 11 is the scatter.
		/// </summary>
		public AnimatingAEComposition[] ae_SymbolsMain;

		public AnimatingAEComposition[] ae_SymbolsFree;

		public AnimatingAEComposition ae_ReelFrameMain;

		public AnimatingAEComposition ae_ReelFrameFree;

		public AnimatingAEComposition ae_ReelBkgMain;

		public AnimatingAEComposition ae_ReelBkgFree;

		public AnimatingAEComposition ae_PaylineFont;

		public AnimatingAEComposition ae_BigWinIntro;

		public AnimatingAEComposition ae_BigWinShine;

		public AnimatingAEComposition ae_BigWinOutro;

		public AnimatingAEComposition ae_BigWinButterfly;

		public AnimatingAEComposition ae_BigWinParticles;

		public AnimatingAEComposition ae_Anticipation;

		public AnimatingAEComposition ae_PickOneDoorAnimation;

		public AnimatingAEComposition ae_PickOneAwardAnim;

		public AnimatingAEComposition ae_PickOneJwelBoxDoorOpen;

		public AnimatingAEComposition ae_PickOneJwelBoxFadeIn;

		public AnimatingAEComposition ae_FGWin;

		public AnimatingAEComposition ae_FGCredit;

		public AnimatingAEComposition ae_FGCreditShine;

		public AnimatingAEComposition ae_FGCreditGreenRays;

		/// <summary>
		/// Symbol particle systems in symbol order. Several indices load the same particle name:
		/// yellow and purple alternate across symbols 1 to 6, and the royal particle covers 7 to
		/// 10.
		/// </summary>
		public PhantomParticleSystem[] particle_SymbolsMain;

		public PhantomParticleSystem[] particle_SymbolsFree;

		public PhantomParticleSystem particle_BigWin;

		public PhantomParticleSystem particle_Anticipation;

		public PhantomParticleSystem particle_PicOneIntroButterfly;

		public PhantomParticleSystem particle_PicOneParticle;

		public PhantomParticleSystem particle_FGWinParticle;

		public PhantomParticleSystem particle_PickOneOutroAnim;

		public PhantomParticleSystem particle_BigWinRedParticle;

		public PhantomParticleSystem particle_BigWinBlueParticle;

		/// <summary>
		/// For each symbol, the attach-layer index used with particle_SymbolsMain at the same
		/// position. For example, index 0 (dragon wild) is 12 and index 1 (knocker) is 15.
		/// </summary>
		public int[] particle_AttachLayerMain;

		/// <summary>
		/// Free-spin counterpart of particle_AttachLayerMain. The values differ at several indices;
		/// for example, index 11 (scatter) is 11 here and 4 in the main set.
		/// </summary>
		public int[] particle_AttachLayerFree;

		/// <summary>
		/// Set to 4 in InitializeAssets, which is the same value as attachLayerRoyalSymbolsMain.
		/// </summary>
		public int attachLayerRoyalSymbolsFree;

		public int attachLayerRoyalSymbolsMain;

		/// <summary>
		/// The remaining attachLayer* integers are fixed layer indices assigned in
		/// InitializeAssets. Equal values, such as 8 for both the big-win intro font and the fourth
		/// jewel box, do not conflict when they belong to different compositions.
		/// </summary>
		public int attachLayerPaylineTallyFont;

		public int attachLayerBigWinIntroFont;

		public int attachLayerBigWinIntroParticle;

		public int attachLayerBigWinIntroShine;

		public int attachLayerBigWinRedParticle;

		public int attachLayerBigWinBlueParticle;

		public int attachLayerPicOneJweleBox01;

		public int attachLayerPicOneJweleBox02;

		public int attachLayerPicOneJweleBox03;

		public int attachLayerPicOneJweleBox04;

		public int attachLayerPicOneJwelBoxTallFont;

		public int attachLayerPicOneJwelBoxFadeIn;

		public int attachLayerPicOneParticles;

		public int attachLayerFGwinFont;

		public int attachLayerFGwinParticle;

		public int attachLayerFGCredit;

		public int attachLayerFGCreditFont;

		public int attachLayerFGCreditParticle;

		public CoordLoader coordLoader;

		public MathLoader mathLoader;

		public PaylineConfigData payLineConfigData;

		public PhantomFont pCommonFont;

		public PhantomFont pPaylineFont;

		public PhantomFont pCreditsFont;

		public PhantomSample pSample_Game_Intro;

		public PhantomSample pSample_Reel_Spin;

		public PhantomSample pSample_BigWin_Start;

		public PhantomSample pSample_BigWin_Bangup;

		public PhantomSample pSample_BigWin_Snap;

		/// <summary>
		/// Has six slots, but only indices 1 to 5 are filled (rstop1 to rstop5), so a 1-based reel
		/// number indexes it directly. Index 0 stays null.
		/// </summary>
		public PhantomSample[] pSample_reelStop;

		public PhantomSample pSample_Rollup_Short;

		public PhantomSample pSample_Rollup_Medium;

		public PhantomSample pSample_Rollup_Long;

		/// <summary>
		/// Three rollup samples at indices 0 to 2, in the order short, medium, long.
		/// </summary>
		public PhantomSample[] pSample_BaseGame_BangUps;

		/// <summary>
		/// All three slots load the same "rollup_snap" sample name.
		/// </summary>
		public PhantomSample[] pSample_BaseGame_Stingers;

		public PhantomSample[] pSample_Top;

		public PhantomSample pSample_Tree;

		public PhantomSample pSample_Coins;

		public PhantomSample pSample_Anticipation;

		public PhantomSample pSample_ButterFlyTrasnIn;

		public PhantomSample pSample_BonusLanding;

		public PhantomSample pSample_Bell;

		public PhantomSample pSample_pickemDoorOpen;

		public PhantomSample pSample_picOneTitleAnim;

		public PhantomSample pSample_picOneMusicLoop;

		public PhantomSample pSample_picOneJwelBox;

		public PhantomSample pSample_picOneFsAwardTillCountup;

		public PhantomSample pSample_picOneJwelBoxClose;

		public PhantomSample pSample_picOneDoorClose;

		public PhantomSample pSample_picOneTransOutFlowers;

		public PhantomSample pSample_FreeSpinsRollupLoop;

		public PhantomSample pSample_FreeSpinsrollupSnap;

		public PhantomSample pSample_FreeSpinsCongrats;

		public PhantomSample pSample_FreeSpinsReTrigger;

		public PhantomSample pSample_FreeSpinsBangUps;

		public PhantomSample pSample_FreeSpinsStinger;

		/// <summary>
		/// Set by a field initializer, so these names exist before InitializeAssets runs. The order
		/// sets the symbol index for every parallel array. The list must stay at 12 names or fewer,
		/// because InitSymbolTileMaps writes one slot per name into a 12-slot array.
		/// </summary>
		public string[] symbolNames_main = new string[]
		{
			"BG_Sym_Dragon_Wild",
			"BG_Sym_knocker",
			"BG_Sym_Tree",
			"BG_Sym_Coins",
			"BG_Sym_Fan",
			"BG_Sym_WhiteFlower",
			"BG_Sym_ColorFlower",
			"BG_Sym_Ace",
			"Bg_Sym_King",
			"BG_Sym_Queen",
			"BG_Sym_Jack",
			"BG_Sym_Butterfly_Scatterpay"
		};

		/// <summary>
		/// Free-spin names in the same symbol order. Index 3 reuses the base-game coin tile name,
		/// so both modes draw the same coin tile.
		/// </summary>
		public string[] symbolNames_free = new string[]
		{
			"FS_Sym_Dragon_Wild",
			"FS_Sym_knocker",
			"FS_Sym_Tree",
			"BG_Sym_Coins",
			"FS_Sym_Fan",
			"FS_Sym_WhiteFlower",
			"FS_Sym_ColorFlower",
			"FS_Sym_Ace",
			"FS_Sym_King",
			"FS_Sym_Queen",
			"FS_Sym_Jack",
			"FS_Sym_Butterfly_Scatterpay"
		};

		/// <summary>
		/// Only forwards the bundle and stage size, together with a fixed true flag, to AssetMap.
		/// No asset is fetched here.
		/// </summary>
		public PreciousJadeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{
		}

		/// <summary>
		/// Fills every asset field by name lookup. Names that are allocated first and referenced
		/// later must keep their order: each array is created before its slots are written, and
		/// pSample_FreeSpinsStinger is assigned from a sample loaded earlier.
		/// </summary>
		protected override void InitializeAssets()
		{
			// Runs the base asset setup before any of the lookups below.
			base.InitializeAssets();
			this.coordLoader = this.GetCoordLoader("PreciousJadeCoords");
			this.mathLoader = this.GetMathLoader();
			// Parses the payline layout from a named text asset. The name points to a 50-line, 5x4
			// configuration.
			this.payLineConfigData = new PaylineConfigData(base.GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
			// All three tally fonts come from the same "Font1" source and are selected by a
			// different glyph prefix each.
			this.pCommonFont = this.GetPhantomFont("Font1", "TallyFont_");
			this.pPaylineFont = this.GetPhantomFont("Font1", "Tally_Small_Font_");
			this.pCreditsFont = this.GetPhantomFont("Font1", "Tally_Medium_Font_");
			this.ae_PickOneDoorAnimation = this.GetAeComposition("PickOneDoor_v01_PickonedoorAnimation_Intro_AECompData");
			this.ae_PickOneAwardAnim = this.GetAeComposition("Preciousjade_PickOne_Animation_Comp01_AECompData");
			this.ae_PickOneJwelBoxDoorOpen = this.GetAeComposition("PickOneDoor_v01_JewelryBoxDoor_Intro_AECompData");
			this.ae_PickOneJwelBoxFadeIn = this.GetAeComposition("PickOneDoor_v01_JewelryBoxFadeIn_AECompData");
			this.ae_FGWin = this.GetAeComposition("Preciousjade_FS_Win_Comp01_AECompData");
			this.ae_FGCredit = this.GetAeComposition("Preciousjade_FS_Credits_Comp01_AECompData");
			this.ae_Anticipation = this.GetAeComposition("Anticipation_AECompData");
			this.ae_FGCreditGreenRays = this.GetAeComposition("Preciousjade_FS_Credits_GreenRays_AECompData");
			// The green-rays and shine compositions of the free-spin credit screen are switched to
			// looping immediately after they are loaded.
			this.ae_FGCreditGreenRays.SetLoopFlag(true, -1f);
			this.ae_FGCreditShine = this.GetAeComposition("Preciousjade_FS_Credits_Shine_Glow_AECompData");
			this.ae_FGCreditShine.SetLoopFlag(true, -1f);
			this.ae_BigWinIntro = this.GetAeComposition("BigWin_Text_BigWinner_Intro_AECompData");
			this.ae_BigWinShine = this.GetAeComposition("BigWin_Text_BigWin_Shine_AECompData");
			this.ae_BigWinOutro = this.GetAeComposition("BigWin_Text_BigWinner_Outro_AECompData");
			this.ae_BigWinParticles = this.GetAeComposition("BigWin_Butterfly_animation_BigWin_AECompData");
			this.particle_Anticipation = this.GetParticleSystem("Anticipation");
			this.particle_PicOneIntroButterfly = this.GetParticleSystem("FG_TransIn");
			this.particle_PicOneParticle = this.GetParticleSystem("PickOneParticle");
			this.particle_PickOneOutroAnim = this.GetParticleSystem("PickOne_Outro");
			this.particle_FGWinParticle = this.GetParticleSystem("FSWinParticle");
			this.particle_BigWin = this.GetParticleSystem("BigwinParticle");
			this.particle_BigWinRedParticle = this.GetParticleSystem("BigwinButterfly_RedParticle");
			this.particle_BigWinBlueParticle = this.GetParticleSystem("BigwinButterfly_BlueParticle");
			// Fixed layer indices, read later together with the big-win, pick-one and free-spin
			// compositions they belong to.
			this.attachLayerBigWinIntroFont = 8;
			this.attachLayerBigWinIntroParticle = 9;
			this.attachLayerBigWinIntroShine = 13;
			this.attachLayerBigWinBlueParticle = 0;
			this.attachLayerBigWinRedParticle = 1;
			this.attachLayerPicOneJweleBox01 = 5;
			this.attachLayerPicOneJweleBox02 = 6;
			this.attachLayerPicOneJweleBox03 = 7;
			this.attachLayerPicOneJweleBox04 = 8;
			this.attachLayerPicOneJwelBoxTallFont = 4;
			this.attachLayerPicOneJwelBoxFadeIn = 1;
			this.attachLayerFGCreditFont = 7;
			this.attachLayerFGCreditParticle = 8;
			this.attachLayerFGwinFont = 9;
			this.attachLayerFGwinParticle = 10;
			this.attachLayerPicOneParticles = 8;
			this.ae_PaylineFont = this.GetAeComposition("Payline_Tally_Animation_Comp01_AECompData");
			this.attachLayerPaylineTallyFont = 1;
			// Each of the 12 slots is written once, in symbol order. Because bounds checks are
			// off, the array size must match the highest index written.
			this.ae_SymbolsMain = new AnimatingAEComposition[12];
			this.ae_SymbolsMain[0] = this.GetAeComposition("BG_Sym_Dragon_Wild_Animation_Comp01_AECompData");
			this.ae_SymbolsMain[1] = this.GetAeComposition("BG_Sym_knocker_Animation_Comp01_AECompData");
			this.ae_SymbolsMain[2] = this.GetAeComposition("BG_Sym_Tree_Animation_Comp01_AECompData");
			this.ae_SymbolsMain[3] = this.GetAeComposition("BG_Sym_Coins_Animation_Comp01_AECompData");
			this.ae_SymbolsMain[4] = this.GetAeComposition("BG_Sym_Fan_Animation_Comp01_AECompData");
			this.ae_SymbolsMain[5] = this.GetAeComposition("BG_Sym_Flowers_Animation_White_Flower_AECompData");
			this.ae_SymbolsMain[6] = this.GetAeComposition("BG_Sym_Flowers_Animation_Colour_Flower_AECompData");
			this.ae_SymbolsMain[7] = this.GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsMain[8] = this.GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsMain[9] = this.GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsMain[10] = this.GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsMain[11] = this.GetAeComposition("BG_Sym_Butterfly_Scatterpay_Animation01_Comp01_AECompData");
			// Frame and background compositions for the base-game reels. The free-spin pair is
			// loaded a few lines further on.
			this.ae_ReelFrameMain = this.GetAeComposition("PreciousJade_ReelFrame_BG_AECompData");
			this.ae_ReelBkgMain = this.GetAeComposition("Preciousjade_Bkg_BG_Bkg_Optimized_AECompData");
			// Free-spin symbol compositions in the same order. The names switch to FG_/FS_
			// prefixes, and indices 7 to 10 again share one royals composition.
			this.ae_SymbolsFree = new AnimatingAEComposition[12];
			this.ae_SymbolsFree[0] = this.GetAeComposition("FG_Sym_Dragon_Wild_Animation_Comp01_AECompData");
			this.ae_SymbolsFree[1] = this.GetAeComposition("FG_Sym_knocker_Animation_Comp01_AECompData");
			this.ae_SymbolsFree[2] = this.GetAeComposition("FG_Sym_Tree_Animation_Comp01_AECompData");
			this.ae_SymbolsFree[3] = this.GetAeComposition("FG_Sym_Coins_Animation_Comp01_AECompData");
			this.ae_SymbolsFree[4] = this.GetAeComposition("FG_Sym_Fan_Animation_Comp01_AECompData");
			this.ae_SymbolsFree[5] = this.GetAeComposition("FS_Sym_Flowers_Animation_FSWhite_Flower_AECompData");
			this.ae_SymbolsFree[6] = this.GetAeComposition("FS_Sym_Flowers_Animation_Colour_Flower_AECompData");
			this.ae_SymbolsFree[7] = this.GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsFree[8] = this.GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsFree[9] = this.GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsFree[10] = this.GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
			this.ae_SymbolsFree[11] = this.GetAeComposition("FG_Sym_Butterfly_Scatterpay_Animation_Comp01_AECompData");
			this.ae_ReelFrameFree = this.GetAeComposition("PreciousJade_ReelFrame_FG_AECompData");
			this.ae_ReelBkgFree = this.GetAeComposition("Preciousjade_Bkg_FG_Bkg_Optimized_AECompData");
			// Base-game symbol particles. The slots repeat particle names rather than loading a
			// distinct effect for each symbol.
			this.particle_SymbolsMain = new PhantomParticleSystem[12];
			this.particle_SymbolsMain[0] = this.GetParticleSystem("BG_Sym_Dragon_Particle");
			this.particle_SymbolsMain[1] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			this.particle_SymbolsMain[2] = this.GetParticleSystem("BG_Sym_Purple_Particle");
			this.particle_SymbolsMain[3] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			this.particle_SymbolsMain[4] = this.GetParticleSystem("BG_Sym_Purple_Particle");
			this.particle_SymbolsMain[5] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			this.particle_SymbolsMain[6] = this.GetParticleSystem("BG_Sym_Purple_Particle");
			this.particle_SymbolsMain[7] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsMain[8] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsMain[9] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsMain[10] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsMain[11] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			// Layer index for each symbol, paired by position with particle_SymbolsMain. For
			// example, index 11 (scatter) pairs the yellow particle with layer 4.
			this.particle_AttachLayerMain = new int[12];
			this.particle_AttachLayerMain[0] = 12;
			this.particle_AttachLayerMain[1] = 15;
			this.particle_AttachLayerMain[2] = 8;
			this.particle_AttachLayerMain[3] = 4;
			this.particle_AttachLayerMain[4] = 3;
			this.particle_AttachLayerMain[5] = 6;
			this.particle_AttachLayerMain[6] = 6;
			this.particle_AttachLayerMain[7] = 3;
			this.particle_AttachLayerMain[8] = 3;
			this.particle_AttachLayerMain[9] = 3;
			this.particle_AttachLayerMain[10] = 3;
			this.particle_AttachLayerMain[11] = 4;
			this.attachLayerRoyalSymbolsMain = 4;
			// The free-spin particles reuse the BG_ particle names for indices 0 to 10. Only index
			// 11 differs and uses the butterfly particle.
			this.particle_SymbolsFree = new PhantomParticleSystem[12];
			this.particle_SymbolsFree[0] = this.GetParticleSystem("BG_Sym_Dragon_Particle");
			this.particle_SymbolsFree[1] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			this.particle_SymbolsFree[2] = this.GetParticleSystem("BG_Sym_Purple_Particle");
			this.particle_SymbolsFree[3] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			this.particle_SymbolsFree[4] = this.GetParticleSystem("BG_Sym_Purple_Particle");
			this.particle_SymbolsFree[5] = this.GetParticleSystem("BG_Sym_Yellow_Particle");
			this.particle_SymbolsFree[6] = this.GetParticleSystem("BG_Sym_Purple_Particle");
			this.particle_SymbolsFree[7] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsFree[8] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsFree[9] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsFree[10] = this.GetParticleSystem("BG_Sym_Royal_Particle");
			this.particle_SymbolsFree[11] = this.GetParticleSystem("BG_Sym_Butterfly_Particle");
			this.particle_AttachLayerFree = new int[12];
			this.particle_AttachLayerFree[0] = 12;
			this.particle_AttachLayerFree[1] = 16;
			this.particle_AttachLayerFree[2] = 3;
			this.particle_AttachLayerFree[3] = 5;
			this.particle_AttachLayerFree[4] = 5;
			this.particle_AttachLayerFree[5] = 5;
			this.particle_AttachLayerFree[6] = 6;
			this.particle_AttachLayerFree[7] = 3;
			this.particle_AttachLayerFree[8] = 3;
			this.particle_AttachLayerFree[9] = 3;
			this.particle_AttachLayerFree[10] = 3;
			this.particle_AttachLayerFree[11] = 11;
			this.attachLayerRoyalSymbolsFree = 4;
			// The array must exist before the call, because InitSymbolTileMaps fills slots but
			// never allocates the array.
			this.pSymbolsTileMap_Main = new AnimatingTileMap[12];
			this.InitSymbolTileMaps(this.pSymbolsTileMap_Main, this.symbolNames_main);
			this.pSymbolsTileMap_Free = new AnimatingTileMap[12];
			this.InitSymbolTileMaps(this.pSymbolsTileMap_Free, this.symbolNames_free);
			this.pSample_Game_Intro = base.GetPhantomSample("PJIntroSound", true);
			this.pSample_Reel_Spin = base.GetPhantomSample("mio_nho_edit_loop1", true);
			this.pSample_BigWin_Start = base.GetPhantomSample("big_winner", true);
			this.pSample_BigWin_Bangup = base.GetPhantomSample("big_winner_rollup", true);
			this.pSample_BigWin_Snap = base.GetPhantomSample("big_winner_snap", true);
			// These four arrays are allocated together and filled by the two loops below.
			this.pSample_reelStop = new PhantomSample[6];
			this.pSample_Top = new PhantomSample[6];
			this.pSample_BaseGame_BangUps = new PhantomSample[3];
			this.pSample_BaseGame_Stingers = new PhantomSample[3];
			// Runs for i = 1 to 5 inclusive, building the names "rstop1" to "rstop5" and "top1" to
			// "top5". Slot 0 of both six-slot arrays is left unset.
			for (int i = 1; i <= 5; i++)
			{
				this.pSample_reelStop[i] = base.GetPhantomSample("rstop" + i, true);
				this.pSample_Top[i] = base.GetPhantomSample("top" + i, true);
			}
			this.pSample_BaseGame_BangUps[0] = base.GetPhantomSample("rollup_short", true);
			this.pSample_BaseGame_BangUps[1] = base.GetPhantomSample("rollup_medium", true);
			this.pSample_BaseGame_BangUps[2] = base.GetPhantomSample("rollup_long", true);
			// Fills slots 0, 1 and 2 with the same sample name, one stinger for each bang-up
			// length.
			for (int i = 0; i < 3; i++)
			{
				this.pSample_BaseGame_Stingers[i] = base.GetPhantomSample("rollup_snap", true);
			}
			this.pSample_Tree = base.GetPhantomSample("Tree", true);
			this.pSample_Coins = base.GetPhantomSample("Coins", true);
			this.pSample_Anticipation = base.GetPhantomSample("windup", true);
			this.pSample_BonusLanding = base.GetPhantomSample("pick_hit1b", true);
			this.pSample_Bell = base.GetPhantomSample("bell", true);
			this.pSample_ButterFlyTrasnIn = base.GetPhantomSample("butterfly_transition", true);
			this.pSample_pickemDoorOpen = base.GetPhantomSample("door_open", true);
			this.pSample_picOneTitleAnim = base.GetPhantomSample("freespin_intro", true);
			this.pSample_picOneMusicLoop = base.GetPhantomSample("freespin_music", true);
			this.pSample_picOneJwelBox = base.GetPhantomSample("pickem", true);
			this.pSample_picOneFsAwardTillCountup = base.GetPhantomSample("freespin_countup", true);
			this.pSample_picOneJwelBoxClose = base.GetPhantomSample("pick_door_close", true);
			this.pSample_picOneDoorClose = base.GetPhantomSample("door_close", true);
			this.pSample_picOneTransOutFlowers = base.GetPhantomSample("flowers", true);
			// The rollup loop and FreeSpinsBangUps (below) both load the name "fs_rollup_loop".
			this.pSample_FreeSpinsRollupLoop = base.GetPhantomSample("fs_rollup_loop", true);
			this.pSample_FreeSpinsrollupSnap = base.GetPhantomSample("fs_rollup_snap", true);
			this.pSample_FreeSpinsCongrats = base.GetPhantomSample("congrats", true);
			this.pSample_FreeSpinsReTrigger = base.GetPhantomSample("fs_retrigger", true);
			this.pSample_FreeSpinsBangUps = base.GetPhantomSample("fs_rollup_loop", true);
			// This is not a separate load: the stinger holds the same reference as
			// pSample_FreeSpinsrollupSnap, so it needs that earlier assignment.
			this.pSample_FreeSpinsStinger = this.pSample_FreeSpinsrollupSnap;
		}

		/// <summary>
		/// For each name at index i, fetches a tile map holding only that one name and wraps it in
		/// an AnimatingTileMap with fixed constructor arguments, storing it at tileMap[i]. The
		/// caller owns the array and must size it to at least symbolNames.Length. An empty name
		/// list leaves the array untouched.
		/// </summary>
		private void InitSymbolTileMaps(AnimatingTileMap[] tileMap, string[] symbolNames)
		{
			for (int i = 0; i < symbolNames.Length; i++)
			{
				// GetPhantomTileMap takes an array of names, so each symbol name is passed as a
				// one-element array to get one tile map per symbol.
				PhantomTileMap tileMap2 = base.GetPhantomTileMap(new string[]
				{
					symbolNames[i]
				});
				tileMap[i] = new AnimatingTileMap(tileMap2, null, 0, 0, 0, 16f);
			}
		}
	}
}

/*
 * Loads and holds the assets one slot game uses: symbol tile maps, animated compositions, particle
 * systems, fonts, coordinate and math data, a payline configuration and sound samples, each
 * fetched by asset name through helpers such as GetAeComposition and GetPhantomSample. The
 * constructor's own body sets nothing, and InitializeAssets fills the fields in one pass after
 * calling the base implementation. The per-symbol arrays each have twelve slots and line up by
 * index: slot i of the name lists, tile maps, symbol compositions, symbol particles and particle
 * layer arrays all describe the same symbol, with separate main and free sets. The plain integer
 * layer fields are fixed numbers set next to the compositions and particles they are named after.
 * The IL2CPP attributes turn off generated null, divide-by-zero and array-bounds checks for this
 * class, so any index used with these arrays must stay within each array's size.
 */
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DiamondsOfTheSea
{
	/// <summary>
	/// Defines the DiamondsOfTheSeaAssetMap class, which is used to create and organize assets
	/// in the Diamonds Of The Sea slot game.
	/// </summary>
	/// <remarks>
	/// <para> This class derives from <see cref="AssetMap"/>. This class is used to by the game to hold all
	/// it's assets in a single generated set in a convenient wrapper.</para>
	/// </remarks>
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class DiamondsOfTheSeaAssetMap : AssetMap
	{
		// Tiled symbol animations. For main and free
		public AnimatingTileMap[] pSymbolsTileMap_Main;
       
		/// <summary>
		/// Names of the main-set symbol tile maps in symbol index order 0 to 11. InitSymbolTileMaps
		/// fetches one tile map per entry, so the order here decides which tile map lands in each
		/// slot of pSymbolsTileMap_Main, and the list must not be longer than the twelve slots that
		/// array is created with.
		/// </summary>
		public string[] symbolNames_main = new string[] { "BG_Sym_Dragon_Wild",           //Index number 0
													 "BG_Sym_knocker",                    //Index number 1
													 "BG_Sym_Tree",                       //Index number 2
													 "BG_Sym_Coins",                      //Index number 3											 
													 "BG_Sym_Fan",                        //Index number 4
													 "BG_Sym_WhiteFlower",                //Index number 5
													 "BG_Sym_ColorFlower",                //Index number 6
													 "BG_Sym_Ace",                        //Index number 7
													 "Bg_Sym_King",                       //Index number 8
													  "BG_Sym_Queen",                     //Index number 9
													  "BG_Sym_Jack",                      //Index number 10
													  "BG_Sym_Butterfly_Scatterpay" };   //Index number 11

		/// <summary>
		/// Free-set counterpart of pSymbolsTileMap_Main, filled entry by entry from
		/// symbolNames_free. The free names follow the same index order as the main ones, so index
		/// 0 is the dragon wild and index 11 is the butterfly scatter in both sets.
		/// </summary>
		public AnimatingTileMap[] pSymbolsTileMap_Free;
		public string[] symbolNames_free = new string[] { "FS_Sym_Dragon_Wild",           //Index number 0
													 "FS_Sym_knocker",                    //Index number 1
													 "FS_Sym_Tree",                       //Index number 2
													 "BG_Sym_Coins",                      //Index number 3	
													 "FS_Sym_Fan",                        //Index number 4
													 "FS_Sym_WhiteFlower",                //Index number 5
													 "FS_Sym_ColorFlower",                //Index number 6
													 "FS_Sym_Ace",                        //Index number 7
													 "FS_Sym_King",                       //Index number 8
													  "FS_Sym_Queen",                     //Index number 9
													  "FS_Sym_Jack",                      //Index number 10
													  "FS_Sym_Butterfly_Scatterpay" };    //Index number 11

		/// <summary>
		/// Per-symbol compositions, twelve per set, created in InitializeAssets in the same index
		/// order as the symbol name lists. Within each set, indices 7 to 10 are all loaded from one
		/// shared royal composition name.
		/// </summary>
		public AnimatingAEComposition[] ae_SymbolsMain;
		public AnimatingAEComposition[] ae_SymbolsFree;

		//BG
		public AnimatingAEComposition ae_ReelFrameMain;
		public AnimatingAEComposition ae_ReelFrameFree;

		public AnimatingAEComposition ae_ReelBkgMain;
		public AnimatingAEComposition ae_ReelBkgFree;
		//PAYLINE
		public AnimatingAEComposition ae_PaylineFont;
		//BIG WIN
		public AnimatingAEComposition ae_BigWinIntro;
        public AnimatingAEComposition ae_BigWinShine;
        public AnimatingAEComposition ae_BigWinOutro;
        public AnimatingAEComposition ae_BigWinButterfly;
        public AnimatingAEComposition ae_BigWinParticles;
        // ANTICIPATION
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
        /// Per-symbol particle systems, paired by index with the symbol compositions and with
        /// particle_AttachLayerMain or particle_AttachLayerFree. Several indices load the same
        /// particle name; in the main set, indices 1, 3, 5 and 11 all use the yellow particle.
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
        /// Layer numbers paired by index with particle_SymbolsMain and particle_SymbolsFree, so the
        /// particle for symbol i goes with particle_AttachLayerMain[i] or
        /// particle_AttachLayerFree[i]. For example, symbol 1 has layer 15 in the main set and 16
        /// in the free set, while indices 7 to 10 have 3 in both.
        /// </summary>
        public int[] particle_AttachLayerMain;
        public int[] particle_AttachLayerFree;
        /// <summary>
        /// Single layer values for the royal symbols. InitializeAssets sets both to 4, apart from
        /// the per-index particle layers, which are 3 for the same indices.
        /// </summary>
        public int attachLayerRoyalSymbolsFree;
        public int attachLayerRoyalSymbolsMain;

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

        // coordinate / geometry data
        public CoordLoader coordLoader;

        // math data
        public MathLoader mathLoader;
        public PaylineConfigData payLineConfigData;

        public PhantomFont pCommonFont;      // base menu, banner, disc number etc
        public PhantomFont pPaylineFont;     // payline font
        public PhantomFont pCreditsFont;     // credits font

        // Sounds Generic Base/Free
        public PhantomSample pSample_Game_Intro;
        public PhantomSample pSample_Reel_Spin;

        // Sounds BigWin
        public PhantomSample pSample_BigWin_Start;
        public PhantomSample pSample_BigWin_Bangup;
        public PhantomSample pSample_BigWin_Snap;

        // Base Game
        public PhantomSample[] pSample_reelStop;
        public PhantomSample pSample_Rollup_Short;
        public PhantomSample pSample_Rollup_Medium;
        public PhantomSample pSample_Rollup_Long;
        /// <summary>
        /// Three base-game rollup sounds at indices 0 to 2, loaded as short, medium and long. The
        /// stinger array beside it has the same three slots, each loaded from one shared sample
        /// name.
        /// </summary>
        public PhantomSample[] pSample_BaseGame_BangUps;
        public PhantomSample[] pSample_BaseGame_Stingers;
        /// <summary>
        /// Each of these two arrays has six slots, but only elements 1 to 5 are filled, to match
        /// the sample names rstop1 to rstop5 and top1 to top5. Element 0 stays null, so lookups use
        /// the numbers 1 to 5.
        /// </summary>
        public PhantomSample[] pSample_Top;
        public PhantomSample pSample_Tree;
        public PhantomSample pSample_Coins;
        public PhantomSample pSample_Anticipation;
        public PhantomSample pSample_ButterFlyTrasnIn;
        public PhantomSample pSample_BonusLanding;
        public PhantomSample pSample_Bell;
        public PhantomSample pSample_pickemDoorOpen;

        // sounds FreeGames Pick 'em bonus
        public PhantomSample pSample_picOneTitleAnim;
        public PhantomSample pSample_picOneMusicLoop;
        public PhantomSample pSample_picOneJwelBox;
        public PhantomSample pSample_picOneFsAwardTillCountup;
        public PhantomSample pSample_picOneJwelBoxClose;
        public PhantomSample pSample_picOneDoorClose;
        public PhantomSample pSample_picOneTransOutFlowers;

        // sounds FreeGames
        public PhantomSample pSample_FreeSpinsRollupLoop;
        public PhantomSample pSample_FreeSpinsrollupSnap;
        public PhantomSample pSample_FreeSpinsCongrats;
        public PhantomSample pSample_FreeSpinsReTrigger;
        public PhantomSample pSample_FreeSpinsBangUps;
        public PhantomSample pSample_FreeSpinsStinger;


        /// <summary>
        /// Forwards the bundle, the stage size and a fixed true flag to AssetMap. The body is
        /// empty, so this class's fields keep their initial values until InitializeAssets runs.
        /// </summary>
        public DiamondsOfTheSeaAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {

        }

        /// <summary>
        /// The base initialization runs first. Then come, in order: the loaders, fonts,
        /// compositions and particles outside the symbol sets, fixed layers, the per-symbol arrays
        /// for both sets, tile maps, and finally sounds. Every lookup is by a literal asset name,
        /// so renaming an asset in the bundle needs the same rename here.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            // coords
            coordLoader = GetCoordLoader("PreciousJadeCoords");
            // math
            mathLoader = GetMathLoader();
            // The payline layout is built from the text data of one named asset, whose name
            // describes 50 lines on a 5x4 grid.
            payLineConfigData = new PaylineConfigData(GetTextAssetData("PaylineConfiguration_50_Lines_5x4"));
            // fonts
            pCommonFont = GetPhantomFont("Font1", "TallyFont_");
            pPaylineFont = GetPhantomFont("Font1", "Tally_Small_Font_");
            pCreditsFont = GetPhantomFont("Font1", "Tally_Medium_Font_");


            ae_PickOneDoorAnimation = GetAeComposition("PickOneDoor_v01_PickonedoorAnimation_Intro_AECompData");
            ae_PickOneAwardAnim = GetAeComposition("PreciousJade_PickOne_Animation_Comp01_AECompData");
            ae_PickOneJwelBoxDoorOpen = GetAeComposition("PickOneDoor_v01_JewelryBoxDoor_Intro_AECompData");
            ae_PickOneJwelBoxFadeIn = GetAeComposition("PickOneDoor_v01_JewelryBoxFadeIn_AECompData");
            ae_FGWin = GetAeComposition("PreciousJade_FS_Win_Comp01_AECompData");
            ae_FGCredit = GetAeComposition("PreciousJade_FS_Credits_Comp01_AECompData");
            ae_Anticipation = GetAeComposition("Anticipation_AECompData");
            ae_FGCreditGreenRays = GetAeComposition("PreciousJade_FS_Credits_GreenRays_AECompData");

            // SetLoopFlag is called on the object just returned, so each fetch must come before
            // its loop call. The green rays and the shine are the only compositions put into a
            // loop here.
            ae_FGCreditGreenRays.SetLoopFlag(true, -1f);
            ae_FGCreditShine = GetAeComposition("PreciousJade_FS_Credits_Shine_Glow_AECompData");
            ae_FGCreditShine.SetLoopFlag(true, -1f);
            ae_BigWinIntro = GetAeComposition("BigWin_Text_BigWinner_Intro_AECompData");
            ae_BigWinShine = GetAeComposition("BigWin_Text_BigWin_Shine_AECompData");
            ae_BigWinOutro = GetAeComposition("BigWin_Text_BigWinner_Outro_AECompData");
            ae_BigWinParticles = GetAeComposition("BigWin_Butterfly_animation_BigWin_AECompData");

            particle_Anticipation = GetParticleSystem("Anticipation");
            particle_PicOneIntroButterfly = GetParticleSystem("FG_TransIn");
            particle_PicOneParticle = GetParticleSystem("PickOneParticle");
            particle_PickOneOutroAnim = GetParticleSystem("PickOne_Outro");
            particle_FGWinParticle = GetParticleSystem("FSWinParticle");
            particle_BigWin = GetParticleSystem("BigwinParticle");
            particle_BigWinRedParticle = GetParticleSystem("BigwinButterfly_RedParticle");
            particle_BigWinBlueParticle = GetParticleSystem("BigwinButterfly_BlueParticle");

            //AttachLayer
            attachLayerBigWinIntroFont = 8;
            // Fixed layer numbers for the big-win, pick-one and free-game effects. Values repeat
            // across unrelated fields (8 appears four times), so each number only has meaning
            // together with the composition or particle it is named after.
            attachLayerBigWinIntroParticle = 9;
            attachLayerBigWinIntroShine = 13;
            attachLayerBigWinBlueParticle = 0;
            attachLayerBigWinRedParticle = 1;
            attachLayerPicOneJweleBox01 = 5;
            attachLayerPicOneJweleBox02 = 6;
            attachLayerPicOneJweleBox03 = 7;
            attachLayerPicOneJweleBox04 = 8;
            attachLayerPicOneJwelBoxTallFont = 4;
            attachLayerPicOneJwelBoxFadeIn = 1;
            attachLayerFGCreditFont = 7;
            attachLayerFGCreditParticle = 8;
            attachLayerFGwinFont = 9;
            attachLayerFGwinParticle = 10;
            attachLayerPicOneParticles = 8;
            ae_PaylineFont = GetAeComposition("Payline_Tally_Animation_Comp01_AECompData");
            attachLayerPaylineTallyFont = 1;
            // Main-set compositions in the same index order as symbolNames_main. The length of 12
            // equals the name list's length, which keeps every per-symbol array aligned.
            ae_SymbolsMain = new AnimatingAEComposition[12];
            ae_SymbolsMain[0] = GetAeComposition("BG_Sym_Dragon_Wild_Animation_Comp01_AECompData");
            ae_SymbolsMain[1] = GetAeComposition("BG_Sym_knocker_Animation_Comp01_AECompData");
            ae_SymbolsMain[2] = GetAeComposition("BG_Sym_Tree_Animation_Comp01_AECompData");
            ae_SymbolsMain[3] = GetAeComposition("BG_Sym_Coins_Animation_Comp01_AECompData");
            ae_SymbolsMain[4] = GetAeComposition("BG_Sym_Fan_Animation_Comp01_AECompData");
            ae_SymbolsMain[5] = GetAeComposition("BG_Sym_Flowers_Animation_White_Flower_AECompData");
            ae_SymbolsMain[6] = GetAeComposition("BG_Sym_Flowers_Animation_Colour_Flower_AECompData");
            // Indices 7 to 10 make four separate GetAeComposition calls for the same royal
            // composition name, one per slot.
            ae_SymbolsMain[7] = GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsMain[8] = GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsMain[9] = GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsMain[10] = GetAeComposition("BG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsMain[11] = GetAeComposition("BG_Sym_Butterfly_Scatterpay_Animation01_Comp01_AECompData");
            ae_ReelFrameMain = GetAeComposition("PreciousJade_ReelFrame_BG_AECompData");
            ae_ReelBkgMain = GetAeComposition("PreciousJade_Bkg_BG_Bkg_Optimized_AECompData");

            // The free-set compositions repeat the main indices using free-set asset names. The
            // free reel frame and background are loaded right after them.
            ae_SymbolsFree = new AnimatingAEComposition[12];
            ae_SymbolsFree[0] = GetAeComposition("FG_Sym_Dragon_Wild_Animation_Comp01_AECompData");
            ae_SymbolsFree[1] = GetAeComposition("FG_Sym_knocker_Animation_Comp01_AECompData");
            ae_SymbolsFree[2] = GetAeComposition("FG_Sym_Tree_Animation_Comp01_AECompData");
            ae_SymbolsFree[3] = GetAeComposition("FG_Sym_Coins_Animation_Comp01_AECompData");
            ae_SymbolsFree[4] = GetAeComposition("FG_Sym_Fan_Animation_Comp01_AECompData");
            ae_SymbolsFree[5] = GetAeComposition("FS_Sym_Flowers_Animation_FSWhite_Flower_AECompData");
            ae_SymbolsFree[6] = GetAeComposition("FS_Sym_Flowers_Animation_Colour_Flower_AECompData");
            ae_SymbolsFree[7] = GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsFree[8] = GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsFree[9] = GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsFree[10] = GetAeComposition("FG_Sym_Royals_Animation_BG_Sym_Royals_AECompData");
            ae_SymbolsFree[11] = GetAeComposition("FG_Sym_Butterfly_Scatterpay_Animation_Comp01_AECompData");
            ae_ReelFrameFree = GetAeComposition("PreciousJade_ReelFrame_FG_AECompData");
            ae_ReelBkgFree = GetAeComposition("PreciousJade_Bkg_FG_Bkg_Optimized_AECompData");
            // The main and free particle arrays are filled index by index. The free set reuses the
            // main-set particle names for indices 0 to 10 and differs only at index 11, which uses
            // the butterfly particle instead of the yellow one.
            particle_SymbolsMain = new PhantomParticleSystem[12];
            particle_SymbolsMain[0] = GetParticleSystem("BG_Sym_Dragon_Particle");
            particle_SymbolsMain[1] = GetParticleSystem("BG_Sym_Yellow_Particle");
            particle_SymbolsMain[2] = GetParticleSystem("BG_Sym_Purple_Particle");
            particle_SymbolsMain[3] = GetParticleSystem("BG_Sym_Yellow_Particle");
            particle_SymbolsMain[4] = GetParticleSystem("BG_Sym_Purple_Particle");
            particle_SymbolsMain[5] = GetParticleSystem("BG_Sym_Yellow_Particle");
            particle_SymbolsMain[6] = GetParticleSystem("BG_Sym_Purple_Particle");
            particle_SymbolsMain[7] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsMain[8] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsMain[9] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsMain[10] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsMain[11] = GetParticleSystem("BG_Sym_Yellow_Particle");
            // Layer per symbol particle, at the same index as particle_SymbolsMain. The two sets
            // differ at some indices: index 2 is 8 here but 3 in the free set, and index 11 is 4
            // here but 11 there.
            particle_AttachLayerMain = new int[12];
            particle_AttachLayerMain[0] = 12;
            particle_AttachLayerMain[1] = 15;
            particle_AttachLayerMain[2] = 8;
            particle_AttachLayerMain[3] = 4;
            particle_AttachLayerMain[4] = 3;
            particle_AttachLayerMain[5] = 6;
            particle_AttachLayerMain[6] = 6;
            particle_AttachLayerMain[7] = 3;
            particle_AttachLayerMain[8] = 3;
            particle_AttachLayerMain[9] = 3;
            particle_AttachLayerMain[10] = 3;
            particle_AttachLayerMain[11] = 4;
            attachLayerRoyalSymbolsMain = 4;
            particle_SymbolsFree = new PhantomParticleSystem[12];
            particle_SymbolsFree[0] = GetParticleSystem("BG_Sym_Dragon_Particle");
            particle_SymbolsFree[1] = GetParticleSystem("BG_Sym_Yellow_Particle");
            particle_SymbolsFree[2] = GetParticleSystem("BG_Sym_Purple_Particle");
            particle_SymbolsFree[3] = GetParticleSystem("BG_Sym_Yellow_Particle");
            particle_SymbolsFree[4] = GetParticleSystem("BG_Sym_Purple_Particle");
            particle_SymbolsFree[5] = GetParticleSystem("BG_Sym_Yellow_Particle");
            particle_SymbolsFree[6] = GetParticleSystem("BG_Sym_Purple_Particle");
            particle_SymbolsFree[7] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsFree[8] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsFree[9] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsFree[10] = GetParticleSystem("BG_Sym_Royal_Particle");
            particle_SymbolsFree[11] = GetParticleSystem("BG_Sym_Butterfly_Particle");
            particle_AttachLayerFree = new int[12];
            particle_AttachLayerFree[0] = 12;
            particle_AttachLayerFree[1] = 16;
            particle_AttachLayerFree[2] = 3;
            particle_AttachLayerFree[3] = 5;
            particle_AttachLayerFree[4] = 5;
            particle_AttachLayerFree[5] = 5;
            particle_AttachLayerFree[6] = 6;
            particle_AttachLayerFree[7] = 3;
            particle_AttachLayerFree[8] = 3;
            particle_AttachLayerFree[9] = 3;
            particle_AttachLayerFree[10] = 3;
            particle_AttachLayerFree[11] = 11;
            attachLayerRoyalSymbolsFree = 4;
            // Each tile map array is created with 12 slots before InitSymbolTileMaps fills it.
            // That method writes into the array it is given and does not create one.
            pSymbolsTileMap_Main = new AnimatingTileMap[12];
            InitSymbolTileMaps(pSymbolsTileMap_Main, symbolNames_main);
            pSymbolsTileMap_Free = new AnimatingTileMap[12];
            InitSymbolTileMaps(pSymbolsTileMap_Free, symbolNames_free);

            // sounds
            pSample_Game_Intro = GetPhantomSample("PJIntroSound", true);
            pSample_Reel_Spin = GetPhantomSample("mio_nho_edit_loop1", true);
            pSample_BigWin_Start = GetPhantomSample("big_winner", true);
            pSample_BigWin_Bangup = GetPhantomSample("big_winner_rollup", true);
            pSample_BigWin_Snap = GetPhantomSample("big_winner_snap", true);
            // The arrays are sized before the loops below fill them. The reel-stop and top arrays
            // get six slots for five samples because the loop counts from 1.
            pSample_reelStop = new PhantomSample[6];
            pSample_Top = new PhantomSample[6];
            pSample_BaseGame_BangUps = new PhantomSample[3];
            pSample_BaseGame_Stingers = new PhantomSample[3];
            // Runs i = 1 to 5, putting rstop1 to rstop5 and top1 to top5 at the same index, so
            // element 0 of both arrays is never assigned.
            for (int i = 1; i <= 5; i++)
            {
                pSample_reelStop[i] = GetPhantomSample("rstop" + i, true);
                pSample_Top[i] = GetPhantomSample("top" + i, true);
            }
            pSample_BaseGame_BangUps[0] = GetPhantomSample("rollup_short", true);
            pSample_BaseGame_BangUps[1] = GetPhantomSample("rollup_medium", true);
            pSample_BaseGame_BangUps[2] = GetPhantomSample("rollup_long", true);
            // Each of the three stinger slots gets its own GetPhantomSample call for the same
            // sample name. This gives one stinger entry for each of the three bang-up entries
            // above.
            for (int i = 0; i < 3; i++)
            {
                pSample_BaseGame_Stingers[i] = GetPhantomSample("rollup_snap", true);
            }
            pSample_Tree = GetPhantomSample("Tree", true);
            pSample_Coins = GetPhantomSample("Coins", true);
            pSample_Anticipation = GetPhantomSample("windup", true);
            pSample_BonusLanding = GetPhantomSample("pick_hit1b", true);
            pSample_Bell = GetPhantomSample("bell", true);
            pSample_ButterFlyTrasnIn = GetPhantomSample("butterfly_transition", true);
            pSample_pickemDoorOpen = GetPhantomSample("door_open", true);
            pSample_picOneTitleAnim = GetPhantomSample("freespin_intro", true);
            pSample_picOneMusicLoop = GetPhantomSample("freespin_music", true);
            pSample_picOneJwelBox = GetPhantomSample("pickem", true);
            pSample_picOneFsAwardTillCountup = GetPhantomSample("freespin_countup", true);
            pSample_picOneJwelBoxClose = GetPhantomSample("pick_door_close", true);
            pSample_picOneDoorClose = GetPhantomSample("door_close", true);
            pSample_picOneTransOutFlowers = GetPhantomSample("flowers", true);
            pSample_FreeSpinsRollupLoop = GetPhantomSample("fs_rollup_loop", true);
            pSample_FreeSpinsrollupSnap = GetPhantomSample("fs_rollup_snap", true);
            pSample_FreeSpinsCongrats = GetPhantomSample("congrats", true);
            pSample_FreeSpinsReTrigger = GetPhantomSample("fs_retrigger", true);
            // Uses the same sample name as pSample_FreeSpinsRollupLoop, but through a separate
            // GetPhantomSample call.
            pSample_FreeSpinsBangUps = GetPhantomSample("fs_rollup_loop", true);
            // Takes the reference already held in pSample_FreeSpinsrollupSnap rather than doing a
            // new lookup, so both fields point to one object.
            pSample_FreeSpinsStinger = pSample_FreeSpinsrollupSnap;
        }

        /// <summary>
        /// For each name, fetches a tile map for that single name, wraps it in an AnimatingTileMap
        /// and stores it at the same index. The loop runs to symbolNames.Length, so the array
        /// passed in must be at least that long; both name lists and both arrays have 12 entries,
        /// so every slot is filled. An empty name list leaves the array unchanged.
        /// </summary>
        private void InitSymbolTileMaps(AnimatingTileMap[] tileMap, string[] symbolNames)
        {
            for (int i = 0; i < symbolNames.Length; i++)
            {
                PhantomTileMap sourceTileMap = GetPhantomTileMap(new string[] { symbolNames[i] });
                // The null and numeric arguments are the same for every symbol, so the tile maps
                // in a set differ only in their source tile map.
                tileMap[i] = new AnimatingTileMap(sourceTileMap, null, 0, 0, 0, 16f);
            }
        }
    }
}

/*
 * Loads the art, animation, particle, sound, font and layout data for one slot game out of an
 * asset bundle and exposes each item as a public field for game code to read. InitializeAssets
 * runs the load in a fixed order. It loads base assets first, then the symbol and framestack tile
 * maps, then the coordinate, payline and math documents, then textures, compositions, particles,
 * sounds and fonts. Last come the respin orb pools, which clone templates loaded in the earlier
 * steps. The two pools are fixed-size lists handed out round-robin by an index, so a caller that
 * asks for more items than a pool holds gets the oldest ones back. Helper methods map a reel-set,
 * reel and row to an integer rectangle coordinate for the respin layouts.
 */
using System.Collections.Generic;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
    /// <summary>
    /// In IL2CPP builds these three attributes remove null, array-bounds and divide-by-zero checks
    /// from this class's generated code. An out-of-range index into the plain arrays here is
    /// therefore not caught, and callers must keep indexes in range themselves. This covers
    /// fScaleValues, the rectCoords tables and the fixed-size asset arrays.
    /// </summary>
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class KronosUnleashedAssetMap : AssetMap
    {
        /// <summary>
        /// Indexed by the first dimension of _animTilemaps_Respin. InitSymbols applies entry j to
        /// both axes of every respin symbol in row j. This array therefore needs at least as many
        /// entries as that outer array, which has five; the factors shrink from 1.0 to 0.74 down
        /// the rows.
        /// </summary>
        public float[] fScaleValues = { 1.0f, 0.94f, 0.86f, 0.80f, 0.74f };  // These aren't scale values, these are scale factors

        // DATA3
        public MathLoader mathLoader_KronosUnleashed;

        /// <summary>
        /// Single textures filled by name in InitTextures; each field stays null until that method
        /// has assigned it.
        /// </summary>
        public PhantomTexture _texture_BG_Bkg;
        public PhantomTexture _texture_FG_Bkg;
        public PhantomTexture _texture_FG_BkgOverlay;
        public PhantomTexture _texture_VerticalEdge;
        public PhantomTexture _texture_HorizontalEdge;
        public PhantomTexture _texture_Respin_Bkg;
        public PhantomTexture _texture_Respin_InfoText;
        public PhantomTexture _texture_Respin_Counter;
        public PhantomTexture _texture_1TallGoldKronos;
        public PhantomTexture _texture_1TallRedKronos;
        public PhantomTexture _texture_1TallPurpleKronos;
        public PhantomTexture _texture_JackpotBlank;
        public PhantomTexture _texture_JackpotWheel_Counter;
        /// <summary>
        /// Fixed-size arrays filled slot by slot in InitTextures: five info texts, three pop-up
        /// numbers, five win-stack frames, and a five-entry dots array whose slots line up with the
        /// win-stack frames.
        /// </summary>
        public PhantomTexture[] _textures_InfoTexts;
        public PhantomTexture[] _textures_PopUpNumbers;
        public PhantomTexture[] _textures_WinStack;
        public PhantomTexture[] _textures_WinStackDots;



        /// <summary>
        /// Compositions fetched by asset name in InitAEComps. That method sets the loop flag on
        /// some of them; the rest keep the looping state the loader gives them.
        /// </summary>
        public AnimatingAEComposition _aeComp_BG_Kronos_Idle_AECompData;
        public AnimatingAEComposition _aeComp_BG_Reels_Arrows_AECompData;
        public AnimatingAEComposition _aeComp_BigWin_Trails_AECompData;
        public AnimatingAEComposition _aeComp_CEL_Intro_AECompData;
        public AnimatingAEComposition _aeComp_CEL_Loop_AECompData;
        public AnimatingAEComposition _aeComp_FG_Number_AECompData;
        public AnimatingAEComposition _aeComp_FG_PopUp_AECompData;
        public AnimatingAEComposition _aeComp_FG_PressToStart_AECompData;
        public AnimatingAEComposition _aeComp_Jackpot_Layout_AECompData;
        public AnimatingAEComposition _aeComp_Jackpot_Tally_AECompData;
        public AnimatingAEComposition _aeComp_Jackpot_WheelWedge_AECompData;
        public AnimatingAEComposition _aeComp_ReelFrame_10_Tall_AECompData;
        public AnimatingAEComposition _aeComp_ReelFrame_11_Tall_AECompData;
        public AnimatingAEComposition _aeComp_ReelFrame_12_Tall_AECompData;
        public AnimatingAEComposition _aeComp_ReelFrame_8_Tall_AECompData;
        public AnimatingAEComposition _aeComp_ReelFrame_9_Tall_AECompData;
        public AnimatingAEComposition _aeComp_Respins_Sym_PU_Orb_AECompData;
        public AnimatingAEComposition _aeComp_Respins_Sym_PU_Orb_Land_AECompData;
        public AnimatingAEComposition _aeComp_Respin_Kronos_Idle_AECompData;
        public AnimatingAEComposition _aeComp_Respin_Kronos_Trigger_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Cycle_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Select_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Select_Lightning_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Text_Expand_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Text_Extend_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Text_Jackpot_AECompData;
        public AnimatingAEComposition _aeComp_Respin_PU_Text_Pays_AECompData;
        public AnimatingAEComposition _aeComp_Respin_Sym_A_Land_AECompData;
        /// <summary>
        /// Indexed [color][i]. Color 0 is gold, 1 red and 2 purple, in the order of the names array
        /// in InitAEComps. Each color holds 12 looping compositions whose asset suffix is i + 1,
        /// from _01 to _12.
        /// </summary>
        public AnimatingAEComposition[][] aeComps_TallKronos;
        /// <summary>
        /// One attach composition (looping) and one expand composition (not looped) per color, in
        /// the same gold, red, purple order as aeComps_TallKronos.
        /// </summary>
        public AnimatingAEComposition[] aeComps_KronosAttach;
        public AnimatingAEComposition[] aeComps_KronosExpand;
        public AnimatingAEComposition _aeComp_Sym_Bonus_Land_AECompData;
        public AnimatingAEComposition _aeComp_Sym_Bonus_Pay_AECompData;
        public AnimatingAEComposition _aeComp_Sym_Wild_AECompData;
        public AnimatingAEComposition _aeComp_Trans_To_FG_AECompData;
        public AnimatingAEComposition _aeComp_Trans_To_Respins_AECompData;

        /// <summary>
        /// Particle systems loaded by name in InitParticles, where only FG_Kronos and TallyLoop get
        /// the loop flag.
        /// </summary>
        public PhantomParticleSystem _particle_Anticipation;
        public PhantomParticleSystem _particle_ATTACH_BigWinTrail_Blue;
        public PhantomParticleSystem _particle_ATTACH_BigWinTrail_Green;
        public PhantomParticleSystem _particle_ATTACH_BigWinTrail_Orange;
        public PhantomParticleSystem _particle_ATTACH_BigWinTrail_Purple;
        public PhantomParticleSystem _particle_ATTACH_BigWinTrail_White;
        public PhantomParticleSystem _particle_BG_Sym_Bonus;
        public PhantomParticleSystem _particle_BG_Sym_Wild_Front;
        public PhantomParticleSystem _particle_BG_Sym_Wild_Mid;
        public PhantomParticleSystem _particle_BigWinSideSpark;
        public PhantomParticleSystem _particle_BigWin_CoinSpray;
        public PhantomParticleSystem _particle_BigWin_FontLightning;
        public PhantomParticleSystem _particle_BigWin_Particle;
        public PhantomParticleSystem _particle_CEL_BigWinBkgOverlay;
        public PhantomParticleSystem _particle_FG_Award_Edge_Horizontal;
        public PhantomParticleSystem _particle_FG_Award_Edge_Vertical;
        public PhantomParticleSystem _particle_FG_Award_Idle;
        public PhantomParticleSystem _particle_FG_Award_Pop;
        public PhantomParticleSystem _particle_FG_Kronos;
        public PhantomParticleSystem _particle_FG_PressToStart;
        public PhantomParticleSystem _particle_Jackpot_ReelExplode;
        public PhantomParticleSystem _particle_Jackpot_ReelFire;
        public PhantomParticleSystem _particle_Respins_Sym_PU_Orb_Land;
        public PhantomParticleSystem _particle_Respin_Bkg_Ambient;
        public PhantomParticleSystem _particle_Respin_Kronos_Idle;
        public PhantomParticleSystem _particle_Respin_Kronos_Trigger;
        public PhantomParticleSystem _particle_Respin_PU_Select;
        public PhantomParticleSystem _particle_Respin_PU_Text_Expand;
        public PhantomParticleSystem _particle_Respin_PU_Text_Extend;
        public PhantomParticleSystem _particle_Respin_PU_Text_Jackpot;
        public PhantomParticleSystem _particle_Respin_PU_Text_Pays;
        public PhantomParticleSystem _particle_Respin_ReelFrame_10Tall;
        public PhantomParticleSystem _particle_Respin_ReelFrame_11Tall;
        public PhantomParticleSystem _particle_Respin_ReelFrame_12Tall;
        public PhantomParticleSystem _particle_Respin_ReelFrame_8Tall;
        public PhantomParticleSystem _particle_Respin_ReelFrame_9Tall;
        public PhantomParticleSystem _particle_Respin_Sym_A_Land_Static;
        public PhantomParticleSystem _particle_Respin_Sym_A_Land_Trail;
        /// <summary>
        /// Template for the orb particle pool. SetupParticlePoolFor_RespinSymPUOrb clones it, so it
        /// has to be loaded before FillPoolsWithAssets runs.
        /// </summary>
        public PhantomParticleSystem _particle_Respin_Sym_PU_Orb;
        public PhantomParticleSystem _particle_Respin_Sym_Spawn_EFX;
        public PhantomParticleSystem _particle_TallyLoop;
        public PhantomParticleSystem _particle_Trans_to_FG;
        public PhantomParticleSystem _particle_Trans_to_Jackpot;
        public PhantomParticleSystem _particle_Trans_to_Respins;

        /// <summary>
        /// Sound samples loaded in InitSounds, each with GetPhantomSample(name, true).
        /// </summary>
        public PhantomSample sample_BellMedium1;
        public PhantomSample sample_BIGWIN_FANFARE;
        public PhantomSample sample_BIGWIN_SFX_KRONOS;
        public PhantomSample sample_ELECTRICITY_20_SEC;
        public PhantomSample sample_ELECTRICITY_SHORTER;
        public PhantomSample sample_EXTRA_BET_POWERUP_ON_lyr2;
        public PhantomSample sample_FIREBALL_SHORTER;
        public PhantomSample sample_FREESPIN_FIREBOX_FLASH;
        public PhantomSample sample_FREESPIN_FIREBOX_OUTLINE;
        public PhantomSample sample_FREESPIN_INTRO_TALLY_BED;
        public PhantomSample sample_FS_KRONOS_TRANS;
        public PhantomSample sample_Lightning2;
        public PhantomSample sample_LiquidAnticipationWW2;
        public PhantomSample sample_Liquid_BigWinCoinsLoop;
        public PhantomSample sample_Liquid_BigWinElectricityMono;
        public PhantomSample sample_Liquid_BigWinFlyby3B_3kDip;
        public PhantomSample sample_MUSIC_FREESPIN_INTRO;
        public PhantomSample sample_MUSIC_FREESPIN_KRONOS;
        public PhantomSample sample_NUDGE_ARROW_APPEAR;
        public PhantomSample sample_NUDGE_FOR_RESPIN;
        public PhantomSample sample_POWERUP_ARRAY_EXPAND;
        public PhantomSample sample_POWERUP_ARRAY_SYMBOL_AWARD;
        public PhantomSample sample_POWERUP_EXTRAROW_5_HIT_FILL;
        public PhantomSample sample_POWERUP_EXTRAROW_GROW_IMPACT;
        public PhantomSample sample_POWERUP_LAND_END;
        public PhantomSample sample_POWERUP_TITLE;
        public PhantomSample sample_POWERUP_UPGRADE_COLOR_SWAP;
        public PhantomSample sample_PROG_1_FANFARE;
        public PhantomSample sample_PROG_2_FANFARE;
        public PhantomSample sample_PROG_WHEEL_1_STOP;
        public PhantomSample sample_PROG_WHEEL_AWARDv2;
        public PhantomSample sample_PROG_WHEEL_SPIN_EQ1;
        public PhantomSample sample_ReelStopBB3v2;
        public PhantomSample sample_RESPIN_AWARDED_ZEUS_GROW;
        public PhantomSample sample_RESPIN_END_HHSR_FX;
        public PhantomSample sample_RESPIN_LIGHTNING_FX;
        public PhantomSample sample_RESPIN_MUSIC;
        public PhantomSample sample_RESPIN_MUSIC_FINAL_SPIN;
        public PhantomSample sample_RESPIN_POWERUP_LAND;
        public PhantomSample sample_RESPIN_POWERUP_REEL_TEXT;
        public PhantomSample sample_RESPIN_POWERUP_SYMBOL_SPIN;
        public PhantomSample sample_RESPIN_PROG_HIT;
        public PhantomSample sample_RESPIN_ZEUS_HIT_1;
        public PhantomSample sample_spch_kronos;
        public PhantomSample sample_spch_thepowerofkronos;
        public PhantomSample sample_ZEUS_BANGUP;
        public PhantomSample sample_ZEUS_BANGUP_END;
        public PhantomSample sample_ZEUS_THROW_EFX_LIGHTNING;
        /// <summary>
        /// samples_BangUps and samples_Stingers are both 21 long and share indexes. Slots 14–20
        /// pair each Liquid bang-up with its _Stinger file. Stinger slots 2–13 all load
        /// G_LiquidBangup1_Rev1, and stinger slots 0 and 1 stay null, so a caller has to check for
        /// null before playing a stinger at those indexes.
        /// </summary>
        public PhantomSample[] samples_BangUps;
        public PhantomSample[] samples_Stingers;
        public PhantomSample[] samples_ReelSpinMusic;
        public PhantomSample[] sample_liquidtriggers;
        public PhantomSample[] samples_FS_SPIN_TALLY_VO;

        /// <summary>
        /// Digit fonts, each built in InitFonts from the Fonts1 folder and a name prefix.
        /// </summary>
        public PhantomFont _font_PopUpFont;
        public PhantomFont font_BigWinOverlay;
        public PhantomFont font_RespinTallyFont;
        public PhantomFont font_White_Jackpot_Tally;
        public PhantomFont font_JP_White;
        public PhantomFont font_Gold_Font;

        /// <summary>
        /// Both framestack objects wrap the one tile map built from twelve names in
        /// InitFramestacks; the _Loop object differs only by its loop flag.
        /// </summary>
        public AnimatingTileMap _animTilemap_Framestack;
        public AnimatingTileMap _animTilemap_Framestack_Loop;
        /// <summary>
        /// _animTilemaps_Main has 13 entries in the order of strArray in InitSymbols.
        /// _animTilemaps_Respin is [scale row 0–4][symbol 0–4]. _animTilemaps_Jackpot has 10 slots,
        /// of which only 0–4 are loaded; 5–9 stay null.
        /// </summary>
        public AnimatingTileMap[] _animTilemaps_Main;
        public AnimatingTileMap[][] _animTilemaps_Respin;
        public AnimatingTileMap[] _animTilemaps_Jackpot;

        /// <summary>
        /// Thirty words in alphabetical order. The array is public and mutable, so any code holding
        /// the asset map can change its contents.
        /// </summary>
        public string[] string_BigWinWords = { "Amazing", "Astounding", "Awesome", "Beautiful", "Excellent", "Exceptional", "Exquisite", "Extraordinary", "Fabulous", "Fantastic", "Impressive", "Improbable", "Inconceivable",
            "Incredible", "Magnificent", "Monumental", "Outstanding", "Phenomenal", "Prodigious", "Remarkable", "Ridiculous", "Scintillating", "Spectacular", "Stunning", "Stupendous", "Superb", "Superior", "Terrific", "Unbelievable", "Unimaginable"};


        /* RENNOTIA: Added for Kronos Respin Powerup*/
        public PaylineConfigData _paylineConfigData;

        /// <summary>
        /// Orb particle pool: the list of clones, the index of the next clone to hand out, and the
        /// size the list was built with. The index stays between 0 and size and wraps to 0 once it
        /// reaches size.
        /// </summary>
        private List<PhantomParticleSystem> _particlePool_Respin_Sym_PU_Orb;
        private int _iPoolIterator_Respin_Sym_PU_Orb;
        private int _iPoolSize_For_Respin_Sym_PU_Orb;
        /// <summary>
        /// Land composition pool using the same round-robin scheme. Each entry carries one particle
        /// from the orb pool above on its layer 1.
        /// </summary>
        private List<AnimatingAEComposition> _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData;
        private int _iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData;
        private int _iPoolSize_For_Respins_Sym_PU_Orb_Land_AECompData;


        #region Lifecycle

        /// <summary>
        /// Forwards the bundle and stage size to AssetMap with the last base argument set to true;
        /// the constructor body itself adds nothing.
        /// </summary>
        public KronosUnleashedAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Each step depends on what earlier steps loaded. FillPoolsWithAssets clones
        /// _particle_Respin_Sym_PU_Orb from InitParticles and
        /// _aeComp_Respins_Sym_PU_Orb_Land_AECompData from InitAEComps. It therefore has to stay
        /// after both; moved earlier, it would try to clone templates that are still null.
        /// </summary>
        protected override void InitializeAssets()
        {
            // Base assets load before any of this class's own lookups.
            base.InitializeAssets();

            // Init Symbols;
            InitSymbols();

            // Init Framestacks
            InitFramestacks();

            // Init Docs (Coord, Math).
            InitDocs();

            // In the shown code none of these five loaders reads a field set by another, so their
            // order among themselves does not matter; only the pool fill below depends on them.
            InitTextures();
            InitAEComps();
            InitParticles();
            InitSounds();
            InitFonts();

            // Builds both 70-entry respin orb pools from the templates loaded just above.
            FillPoolsWithAssets();
        }


        #region RENNOTIA - Init Section
        /// <summary>
        /// Builds three tile-map tables from name lookups: the base-game symbols, a 5 x 5 grid of
        /// scaled respin symbols, and ten jackpot wedge slots. Every lookup writes one name into
        /// the shared one-element strFilter and passes that array to GetPhantomTileMap.
        /// </summary>
        private void InitSymbols()
        {
            // Init Symbols.
            _animTilemaps_Main = new AnimatingTileMap[13]; // 13 unique symbols.

            // The order here fixes each symbol's index in _animTilemaps_Main: 0 is Sym_Wild, 1 is
            // Sym_A_Gold_01_Tall, and 10–12 are the three bonus symbols. The list must not grow
            // past the 13 slots allocated above, because the loop indexes by i.
            string[] strArray = { "Sym_Wild", "Sym_A_Gold_01_Tall", "Sym_B", "Sym_C", "Sym_D", "Sym_E", "Sym_F", "Sym_G", "Sym_H", "Sym_I", "Sym_Bns_01", "Sym_Bns_02", "Sym_Bns_03" };
            // One-element filter reused for every lookup in this method; its single slot is
            // overwritten before each GetPhantomTileMap call.
            string[] strFilter = { null };

            _animTilemaps_Main[0] = null; // Spinner is blank.
            for (int i = 0; i < strArray.Length; i++)
            {
                strFilter[0] = strArray[i];
                // Looks up the tile map for the one name currently in strFilter.
                PhantomTileMap phantomTileMap = GetPhantomTileMap(strFilter);
                // Passes the same tile map as both the non-animating and the animating source,
                // starting at frame 0.
                _animTilemaps_Main[i] = new AnimatingTileMap(phantomTileMap /*NonAnimatingTilemap*/, phantomTileMap, 0, 0, 0 /*FrameNumber*/, 16f);
            }


            /******* Respin Symbols And Powerups *******/

            // Set the max size. First index is the scale, second is the symbol type.
            _animTilemaps_Respin = new AnimatingTileMap[5][];

            // Respin Reels have a Max of 10, we set 11 and 12 here just in case we need it in the future.
            // Two tall would make it a respin reel of 11, three tall would make it a respin reel of 12 for example.
            string[] strSymbols = { "Respin_Sym_Blank", "Sym_A_Gold_01_Tall", "Sym_A_Red_01_Tall", "Sym_A_Purple_01_Tall", "Respin_Sym_PU" };

            // Outer index j picks the scale factor fScaleValues[j], and inner index i follows
            // strSymbols. So [j][0] is the blank, [j][1] to [j][3] are the gold, red and purple
            // Kronos, and [j][4] is the power-up. For example, [2][3] is the purple Kronos scaled
            // by 0.86.
            for (int j = 0; j < _animTilemaps_Respin.Length; j++)
            {
                // Each scale row gets its own inner array sized to the five respin symbol names.
                _animTilemaps_Respin[j] = new AnimatingTileMap[strSymbols.Length];
                for (int i = 0; i < strSymbols.Length; i++)
                {
                    strFilter[0] = strSymbols[i];
                    PhantomTileMap phantomTileMap = GetPhantomTileMap(strFilter);
                    // Applies the same factor to x and y, so the symbol shrinks without changing
                    // its proportions; row 0 stays at full size 1.0.
                    phantomTileMap.SetScale(fScaleValues[j], fScaleValues[j]);
                    _animTilemaps_Respin[j][i] = new AnimatingTileMap(phantomTileMap /*NonAnimatingTilemap*/, phantomTileMap, 0, 0, 0 /*FrameNumber*/, 16f);
                }
            }

            /************************************/

            /******* Jackpot Wheel Wedges *******/

            _animTilemaps_Jackpot = new AnimatingTileMap[10];

            string[] strSymbolsJackpotWedge = { "JP_WheelWedge_Kronos", "JP_WheelWedge_Mega", "MP_WheelWedge_Major", "JP_WheelWedge_Minor", "JP_WheelWedge_MIni", "JP_WheelWedge_Blank", "JP_WheelWedge_Blank", "JP_WheelWedge_Blank", "JP_WheelWedge_Blank", "JP_WheelWedge_Blank" };  // First five for now are real, the rest are temporarily blank.

            // Slots 0–4 get wedge tile maps in name order. Slots 5–9 are set to null, so the blank
            // names at the end of the array are never looked up, and any caller reading those
            // slots has to handle null.
            for (int i = 0; i < _animTilemaps_Jackpot.Length; i++)
            {
                if (i >= 0 && i <= 4)
                {
                    strFilter[0] = strSymbolsJackpotWedge[i];
                    PhantomTileMap phantomTileMap = GetPhantomTileMap(strFilter);
                    _animTilemaps_Jackpot[i] = new AnimatingTileMap(phantomTileMap /*NonAnimatingTilemap*/, phantomTileMap, 0, 0, 0 /*FrameNumber*/, 16f);
                }
                else
                {
                    _animTilemaps_Jackpot[i] = null;
                }
            }
        }

        // We're instantiating only one set of animTilemaps, and reusing them everywhere. If you need to start an animation with the framestack at a specific frame number, you can pass SetFrameNumber to it to start the frame accordingly.
        private void InitFramestacks()
        {
            // Init 12 Framestacks
            string[] framestackStrings = new string[12];
            // Counts from 1 to 12 so that the names are 1-based; each name is stored at slot i -
            // 1.
            for (int i = 1; i <= framestackStrings.Length; i++)
            {
                // Zero-pads single digits: i = 7 gives Trans_FireSpireFramestack_07, while i = 12
                // gives Trans_FireSpireFramestack_12.
                framestackStrings[i - 1] = "Trans_FireSpireFramestack_" + (i < 10 ? "0" + i.ToString() : i.ToString());
            }

            // Unlike InitSymbols, passes the whole twelve-name array in as one filter, giving a
            // single tile map that both framestack objects share.
            PhantomTileMap phantomTileMap = GetPhantomTileMap(framestackStrings);
            // Starts on the last frame, GetNumFrames() - 1: for a map of N frames, that is frame N
            // - 1.
            _animTilemap_Framestack = new AnimatingTileMap(phantomTileMap, phantomTileMap, 0, 0, phantomTileMap.GetNumFrames() - 1 /*FrameNumber*/, 16f);
            // Same tile map and start frame as the line above, with the loop flag set as well.
            _animTilemap_Framestack_Loop = new AnimatingTileMap(phantomTileMap, phantomTileMap, 0, 0, phantomTileMap.GetNumFrames() - 1 /*FrameNumber*/, 16f, true /*shouldLoop*/);
        }

        /// <summary>
        /// Loads the three text documents that the rest of the game reads.
        /// </summary>
        private void InitDocs()
        {
            // Sets the inherited assetMapCoordLoader from the coordinate document.
            assetMapCoordLoader = GetCoordLoader("KronosUnleashed_UNITY");
            // Parses the payline configuration text asset into _paylineConfigData.
            _paylineConfigData = new PaylineConfigData(GetTextAssetData("KronosUnleashed_PaylineConfiguration"));
            mathLoader_KronosUnleashed = GetMathLoader();
        }

        /// <summary>
        /// Fills the single textures and the fixed-size texture arrays by name. Array slots are
        /// assigned in a fixed order, and callers pick textures by those index positions.
        /// </summary>
        private void InitTextures()
        {
            // RETAINED FROM BG ASSETMAP
            _texture_BG_Bkg = GetPhantomTextureFromJSON("BG_Bkg");
            _texture_FG_Bkg = GetPhantomTextureFromJSON("FG_Bkg");
            _texture_FG_BkgOverlay = GetPhantomTextureFromJSON("FG_BkgOverlay");
            _texture_VerticalEdge = GetPhantomTextureFromJSON("FG_Boxing_VerticalEdge");
            _texture_HorizontalEdge = GetPhantomTextureFromJSON("FG_Boxing_HorizontalEdge");
            _texture_Respin_Bkg = GetPhantomTextureFromJSON("Respin_Bkg");
            _texture_Respin_InfoText = GetPhantomTextureFromJSON("Respin_InfoText");
            _texture_Respin_Counter = GetPhantomTextureFromJSON("Respin_Counter");
            _texture_1TallGoldKronos = GetPhantomTextureFromJSON("Sym_A_Gold_01_Tall");
            _texture_1TallRedKronos = GetPhantomTextureFromJSON("Sym_A_Red_01_Tall");
            _texture_1TallPurpleKronos = GetPhantomTextureFromJSON("Sym_A_Purple_01_Tall");
            _texture_JackpotBlank = GetPhantomTextureFromJSON("Respin_Sym_PU_Jackpot_Blank");
            _texture_JackpotWheel_Counter = GetPhantomTextureFromJSON("JackpotWheel_Counter");
            // Index order: 0 bonus trigger, 1 free spins, 2 lightning respin, 3 logo, 4 power-up.
            _textures_InfoTexts = new PhantomTexture[5];
            _textures_InfoTexts[0] = GetPhantomTextureFromJSON("BG_InfoText_BonusTrigger");
            _textures_InfoTexts[1] = GetPhantomTextureFromJSON("BG_InfoText_FreeSpins");
            _textures_InfoTexts[2] = GetPhantomTextureFromJSON("BG_InfoText_LightningRespin");
            _textures_InfoTexts[3] = GetPhantomTextureFromJSON("BG_InfoText_Logo");
            _textures_InfoTexts[4] = GetPhantomTextureFromJSON("BG_InfoText_PowerUp");

            // The slot index is not the number in the asset name: slot 2 holds Leaf_5.
            _textures_PopUpNumbers = new PhantomTexture[3];
            _textures_PopUpNumbers[0] = GetPhantomTextureFromJSON("FG_Award_Leaf_1");
            _textures_PopUpNumbers[1] = GetPhantomTextureFromJSON("FG_Award_Leaf_2");
            _textures_PopUpNumbers[2] = GetPhantomTextureFromJSON("FG_Award_Leaf_5");

            // Five win-stack backgrounds from 8x5 to 12x5. idx++ fills slots 0 to 4 in the order
            // the calls are written, so reordering the calls renumbers the slots.
            _textures_WinStack = new PhantomTexture[5];
            int idx = 0;
            // 720
            _textures_WinStack[idx++] = GetPhantomTextureFromJSON("Winstack_8x5");

            // 1080
            _textures_WinStack[idx++] = GetPhantomTextureFromJSON("Winstack_9x5");

            // 1800
            _textures_WinStack[idx++] = GetPhantomTextureFromJSON("Winstack_10x5");

            // 2520
            _textures_WinStack[idx++] = GetPhantomTextureFromJSON("Winstack_11x5");

            // 3240
            _textures_WinStack[idx++] = GetPhantomTextureFromJSON("Winstack_12x5");

            // Symbol overlays parallel _textures_WinStack: the same index gives the same grid size
            // in both arrays, for example slot 2 is 10x5 in each. idx restarts at 0 so the two
            // arrays line up.
            _textures_WinStackDots = new PhantomTexture[5];
            idx = 0;

            // 720 Symbols -------------------------------------------------------
            _textures_WinStackDots[idx++] = GetPhantomTextureFromJSON("Winstack_8x5_Sym");

            // 1080 Symbols -------------------------------------------------------
            _textures_WinStackDots[idx++] = GetPhantomTextureFromJSON("Winstack_9x5_Sym");

            // 1800 Symbols -------------------------------------------------------
            _textures_WinStackDots[idx++] = GetPhantomTextureFromJSON("Winstack_10x5_Sym");

            // 2520 Symbols -------------------------------------------------------
            _textures_WinStackDots[idx++] = GetPhantomTextureFromJSON("Winstack_11x5_Sym");

            // 3240 Symbols -------------------------------------------------------
            _textures_WinStackDots[idx++] = GetPhantomTextureFromJSON("Winstack_12x5_Sym");


        }

        /// <summary>
        /// Loads each composition by asset name, marks the repeating ones with SetLoopFlag(true,
        /// -1.0f), and builds the per-color Kronos tables.
        /// </summary>
        private void InitAEComps()
        {
            // BG_Kronos_Idle 
            _aeComp_BG_Kronos_Idle_AECompData = GetAeComposition("BG_Kronos_Idle_AECompData");
            // The idle composition loops; compositions left without this call below are not put
            // into looping mode here.
            _aeComp_BG_Kronos_Idle_AECompData.SetLoopFlag(true, -1.0f);

            // BG_Reels_Arrows 
            _aeComp_BG_Reels_Arrows_AECompData = GetAeComposition("BG_Reels_Arrows_AECompData");

            // BigWin_Trails 
            _aeComp_BigWin_Trails_AECompData = GetAeComposition("BigWin_Trails_AECompData");
            _aeComp_BigWin_Trails_AECompData.SetLoopFlag(true, -1.0f);

            // CEL_Intro 
            _aeComp_CEL_Intro_AECompData = GetAeComposition("CEL_Intro_AECompData");

            // CEL_Loop 
            _aeComp_CEL_Loop_AECompData = GetAeComposition("CEL_Loop_AECompData");
            _aeComp_CEL_Loop_AECompData.SetLoopFlag(true, -1.0f);

            // FG_Number 
            _aeComp_FG_Number_AECompData = GetAeComposition("FG_Number_AECompData");

            // FG_PopUp 
            _aeComp_FG_PopUp_AECompData = GetAeComposition("FG_PopUp_AECompData");

            // FG_PressToStart 
            _aeComp_FG_PressToStart_AECompData = GetAeComposition("FG_PressToStart_AECompData");
            _aeComp_FG_PressToStart_AECompData.SetLoopFlag(true, -1.0f);

            // Jackpot_Layout 
            _aeComp_Jackpot_Layout_AECompData = GetAeComposition("Jackpot_Layout_AECompData");

            // Jackpot_Tally 
            _aeComp_Jackpot_Tally_AECompData = GetAeComposition("Jackpot_Tally_AECompData");

            // Jackpot_WheelWedge 
            _aeComp_Jackpot_WheelWedge_AECompData = GetAeComposition("Jackpot_WheelWedge_AECompData");

            // ReelFrame_10_Tall 
            _aeComp_ReelFrame_10_Tall_AECompData = GetAeComposition("ReelFrame_10_Tall_AECompData");

            // ReelFrame_11_Tall 
            _aeComp_ReelFrame_11_Tall_AECompData = GetAeComposition("ReelFrame_11_Tall_AECompData");

            // ReelFrame_12_Tall 
            _aeComp_ReelFrame_12_Tall_AECompData = GetAeComposition("ReelFrame_12_Tall_AECompData");

            // ReelFrame_8_Tall 
            _aeComp_ReelFrame_8_Tall_AECompData = GetAeComposition("ReelFrame_8_Tall_AECompData");

            // ReelFrame_9_Tall 
            _aeComp_ReelFrame_9_Tall_AECompData = GetAeComposition("ReelFrame_9_Tall_AECompData");

            // Respins_Sym_PU_Orb 
            _aeComp_Respins_Sym_PU_Orb_AECompData = GetAeComposition("Respins_Sym_PU_Orb_AECompData");
            // The orb composition loops, while its Land counterpart loaded next does not; the Land
            // one is the template the land pool clones.
            _aeComp_Respins_Sym_PU_Orb_AECompData.SetLoopFlag(true, -1.0f);

            // Respins_Sym_PU_Orb_Land 
            _aeComp_Respins_Sym_PU_Orb_Land_AECompData = GetAeComposition("Respins_Sym_PU_Orb_Land_AECompData");

            // Respin_Kronos_Idle 
            _aeComp_Respin_Kronos_Idle_AECompData = GetAeComposition("Respin_Kronos_Idle_AECompData");
            _aeComp_Respin_Kronos_Idle_AECompData.SetLoopFlag(true, -1.0f);

            // Respin_Kronos_Trigger 
            _aeComp_Respin_Kronos_Trigger_AECompData = GetAeComposition("Respin_Kronos_Trigger_AECompData");

            // Respin_PU_Cycle 
            _aeComp_Respin_PU_Cycle_AECompData = GetAeComposition("Respin_PU_Cycle_AECompData");
            _aeComp_Respin_PU_Cycle_AECompData.SetLoopFlag(true, -1.0f);

            // Respin_PU_Select 
            _aeComp_Respin_PU_Select_AECompData = GetAeComposition("Respin_PU_Select_AECompData");

            // Respin_PU_Select_Lightning 
            _aeComp_Respin_PU_Select_Lightning_AECompData = GetAeComposition("Respin_PU_Select_Lightning_AECompData");

            // Respin_PU_Text_Expand 
            _aeComp_Respin_PU_Text_Expand_AECompData = GetAeComposition("Respin_PU_Text_Expand_AECompData");

            // Respin_PU_Text_Extend 
            _aeComp_Respin_PU_Text_Extend_AECompData = GetAeComposition("Respin_PU_Text_Extend_AECompData");

            // Respin_PU_Text_Jackpot 
            _aeComp_Respin_PU_Text_Jackpot_AECompData = GetAeComposition("Respin_PU_Text_Jackpot_AECompData");

            // Respin_PU_Text_Pays 
            _aeComp_Respin_PU_Text_Pays_AECompData = GetAeComposition("Respin_PU_Text_Pays_AECompData");

            // Respin_Sym_A_Land 
            _aeComp_Respin_Sym_A_Land_AECompData = GetAeComposition("Respin_Sym_A_Land_AECompData");

            // Kronos tall versions
            string[] names = new string[3] { "Gold", "Red", "Purple" };
            // All three tables use j as the color index into names, so index 1 means red in each
            // of them.
            aeComps_TallKronos = new AnimatingAEComposition[3][];
            aeComps_KronosAttach = new AnimatingAEComposition[3];
            aeComps_KronosExpand = new AnimatingAEComposition[3];
            for (int j = 0; j < 3; j++)
            {
                // Each color gets 12 tall compositions, matching the inner loop bound below.
                aeComps_TallKronos[j] = new AnimatingAEComposition[12];
                // Attach compositions are set to loop; the expand compositions loaded after them
                // are not.
                aeComps_KronosAttach[j] = GetAeComposition("Sym_A_" + names[j] + "_ATTACH_Kronos_AECompData");
                aeComps_KronosAttach[j].SetLoopFlag(true, -1.0f);
                aeComps_KronosExpand[j] = GetAeComposition("Sym_A_" + names[j] + "_Expand_AECompData");
                for (int i = 0; i < 12; i++)
                {
                    // Builds a two-digit suffix from the 0-based i: i = 0 gives _01, i = 8 gives
                    // _09, i = 9 gives _10, and i = 11 gives _12.
                    string index = i < 9 ? "_0" + (i + 1) : "_" + (i + 1);
                    // For example, j = 2 and i = 4 load Sym_A_Purple_05_AECompData.
                    aeComps_TallKronos[j][i] = GetAeComposition("Sym_A_" + names[j] + index + "_AECompData");
                    // Every tall Kronos composition loops.
                    aeComps_TallKronos[j][i].SetLoopFlag(true, -1.0f);
                }
            }

            // Sym_Bonus_Land 
            _aeComp_Sym_Bonus_Land_AECompData = GetAeComposition("Sym_Bonus_Land_AECompData");

            // Sym_Bonus_Pay 
            _aeComp_Sym_Bonus_Pay_AECompData = GetAeComposition("Sym_Bonus_Pay_AECompData");
            _aeComp_Sym_Bonus_Pay_AECompData.SetLoopFlag(true, -1.0f);

            // Sym_Wild 
            _aeComp_Sym_Wild_AECompData = GetAeComposition("Sym_Wild_AECompData");
            _aeComp_Sym_Wild_AECompData.SetLoopFlag(true, -1.0f);

            // Trans_To_FG 
            _aeComp_Trans_To_FG_AECompData = GetAeComposition("Trans_To_FG_AECompData");

            // Trans_To_Respins 
            _aeComp_Trans_To_Respins_AECompData = GetAeComposition("Trans_To_Respins_AECompData");
        }

        /// <summary>
        /// Loads each particle system by asset name into its field; this method sets the loop flag
        /// on only two of them.
        /// </summary>
        private void InitParticles()
        {
            // Anticipation 
            _particle_Anticipation = GetParticleSystem("Anticipation");

            // ATTACH_BigWinTrail_Blue 
            _particle_ATTACH_BigWinTrail_Blue = GetParticleSystem("ATTACH_BigWinTrail_Blue");

            // ATTACH_BigWinTrail_Green 
            _particle_ATTACH_BigWinTrail_Green = GetParticleSystem("ATTACH_BigWinTrail_Green");

            // ATTACH_BigWinTrail_Orange 
            _particle_ATTACH_BigWinTrail_Orange = GetParticleSystem("ATTACH_BigWinTrail_Orange");

            // ATTACH_BigWinTrail_Purple 
            _particle_ATTACH_BigWinTrail_Purple = GetParticleSystem("ATTACH_BigWinTrail_Purple");

            // ATTACH_BigWinTrail_White 
            _particle_ATTACH_BigWinTrail_White = GetParticleSystem("ATTACH_BigWinTrail_White");

            // BG_Sym_Bonus 
            _particle_BG_Sym_Bonus = GetParticleSystem("BG_Sym_Bonus");

            // BG_Sym_Wild_Front 
            _particle_BG_Sym_Wild_Front = GetParticleSystem("BG_Sym_Wild_Front");

            // BG_Sym_Wild_Mid 	
            _particle_BG_Sym_Wild_Mid = GetParticleSystem("BG_Sym_Wild_Mid");

            // BigWinSideSpark 
            _particle_BigWinSideSpark = GetParticleSystem("BigWinSideSpark");

            // BigWin_CoinSpray 
            _particle_BigWin_CoinSpray = GetParticleSystem("BigWin_CoinSpray");

            // BigWin_FontLightning 
            _particle_BigWin_FontLightning = GetParticleSystem("BigWin_FontLightning");

            // BigWin_Particle 
            _particle_BigWin_Particle = GetParticleSystem("BigWin_Particle");

            // CEL_BigWin_BkgOverlay
            _particle_CEL_BigWinBkgOverlay = GetParticleSystem("CEL_BigWinBkgOverlay");

            // Award_Edge_Horizontal
            _particle_FG_Award_Edge_Horizontal = GetParticleSystem("FG_Award_Edge_Horizontal");

            // Award_Edge_Vertical
            _particle_FG_Award_Edge_Vertical = GetParticleSystem("FG_Award_Edge_Vertical");

            // FG_Award_Idle 
            _particle_FG_Award_Idle = GetParticleSystem("FG_Award_Idle");

            // FG_Award_Pop 
            _particle_FG_Award_Pop = GetParticleSystem("FG_Award_Pop");

            // FG_Kronos 
            _particle_FG_Kronos = GetParticleSystem("FG_Kronos");
            // FG_Kronos is one of the two particle systems set to loop here; TallyLoop is the
            // other.
            _particle_FG_Kronos.SetLoopFlag(true);

            // FG_PressToStart 
            _particle_FG_PressToStart = GetParticleSystem("FG_PressToStart");

            // Jackpot_ReelExplode 
            _particle_Jackpot_ReelExplode = GetParticleSystem("Jackpot_ReelExplode");

            // Jackpot_ReelFire
            _particle_Jackpot_ReelFire = GetParticleSystem("Jackpot_ReelFire");

            // Respins_Sym_PU_Orb_Land
            _particle_Respins_Sym_PU_Orb_Land = GetParticleSystem("Respins_Sym_PU_Orb_Land");

            // Respin_Bkg_Ambient  
            _particle_Respin_Bkg_Ambient = GetParticleSystem("Respin_Bkg_Ambient");

            // Respin_Kronos_Idle  
            _particle_Respin_Kronos_Idle = GetParticleSystem("Respin_Kronos_Idle");

            // Respin_Kronos_Trigger 
            _particle_Respin_Kronos_Trigger = GetParticleSystem("Respin_Kronos_Trigger");

            // Respin_PU_Select  
            _particle_Respin_PU_Select = GetParticleSystem("Respin_PU_Select");

            // Respin_PU_Text_Expand 
            _particle_Respin_PU_Text_Expand = GetParticleSystem("Respin_PU_Text_Expand");

            // Respin_PU_Text_Extend 
            _particle_Respin_PU_Text_Extend = GetParticleSystem("Respin_PU_Text_Extend");

            // Respin_PU_Text_Jackpot 
            _particle_Respin_PU_Text_Jackpot = GetParticleSystem("Respin_PU_Text_Jackpot");

            // Respin_PU_Text_Pays 
            _particle_Respin_PU_Text_Pays = GetParticleSystem("Respin_PU_Text_Pays");

            // Respin_ReelFrame_10Tall 
            _particle_Respin_ReelFrame_10Tall = GetParticleSystem("Respin_ReelFrame_10Tall");

            // Respin_ReelFrame_11Tall 
            _particle_Respin_ReelFrame_11Tall = GetParticleSystem("Respin_ReelFrame_11Tall");

            // Respin_ReelFrame_12Tall 
            _particle_Respin_ReelFrame_12Tall = GetParticleSystem("Respin_ReelFrame_12Tall");

            // Respin_ReelFrame_8Tall 
            _particle_Respin_ReelFrame_8Tall = GetParticleSystem("Respin_ReelFrame_8Tall");

            // Respin_ReelFrame_9Tall 
            _particle_Respin_ReelFrame_9Tall = GetParticleSystem("Respin_ReelFrame_9Tall");

            // Respin_Sym_A_Land_Static 
            _particle_Respin_Sym_A_Land_Static = GetParticleSystem("Respin_Sym_A_Land_Static");

            // Respin_Sym_A_Land_Trail  
            _particle_Respin_Sym_A_Land_Trail = GetParticleSystem("Respin_Sym_A_Land_Trail");

            // Respin_Sym_PU_Orb  
            _particle_Respin_Sym_PU_Orb = GetParticleSystem("Respin_Sym_PU_Orb");

            // Respin_Sym_Spawn_EFX 
            _particle_Respin_Sym_Spawn_EFX = GetParticleSystem("Respin_Sym_Spawn_EFX");

            // TallyLoop  
            _particle_TallyLoop = GetParticleSystem("TallyLoop");
            _particle_TallyLoop.SetLoopFlag(true);

            // Trans_to_FG 
            _particle_Trans_to_FG = GetParticleSystem("Trans_to_FG");

            // Trans_to_Jackpot 
            _particle_Trans_to_Jackpot = GetParticleSystem("Trans_to_Jackpot");

            // Trans_to_Respins 
            _particle_Trans_to_Respins = GetParticleSystem("Trans_to_Respins");
        }

        /// <summary>
        /// Loads samples by name, always with true as the second argument. The numbered families
        /// are built in loops, and the bang-up and stinger tables are filled by hand.
        /// </summary>
        private void InitSounds()
        {
            // BellMedium1 
            sample_BellMedium1 = GetPhantomSample("BellMedium1", true);

            // BIGWIN_FANFARE 
            sample_BIGWIN_FANFARE = GetPhantomSample("BIGWIN_FANFARE", true);

            // BIGWIN_SFX_KRONOS 
            sample_BIGWIN_SFX_KRONOS = GetPhantomSample("BIGWIN_SFX_KRONOS", true);

            // ELECTRICITY_20_SEC 
            sample_ELECTRICITY_20_SEC = GetPhantomSample("ELECTRICITY_20_SEC", true);

            // ELECTRICITY_SHORTER 
            sample_ELECTRICITY_SHORTER = GetPhantomSample("ELECTRICITY_SHORTER", true);

            // EXTRA_BET_POWERUP_ON_lyr2 
            sample_EXTRA_BET_POWERUP_ON_lyr2 = GetPhantomSample("EXTRA_BET_POWERUP_ON_lyr2", true);

            // FIREBALL_SHORTER 
            sample_FIREBALL_SHORTER = GetPhantomSample("FIREBALL_SHORTER", true);

            // FREESPIN_FIREBOX_FLASH 
            sample_FREESPIN_FIREBOX_FLASH = GetPhantomSample("FREESPIN_FIREBOX_FLASH", true);

            // FREESPIN_FIREBOX_OUTLINE 
            sample_FREESPIN_FIREBOX_OUTLINE = GetPhantomSample("FREESPIN_FIREBOX_OUTLINE", true);

            // FREESPIN_INTRO_TALLY_BED 
            sample_FREESPIN_INTRO_TALLY_BED = GetPhantomSample("FREESPIN_INTRO_TALLY_BED", true);

            // FS_KRONOS_TRANS 
            sample_FS_KRONOS_TRANS = GetPhantomSample("FS_KRONOS_TRANS", true);

            // FS_SPIN_TALLY_VO 
            samples_FS_SPIN_TALLY_VO = new PhantomSample[2];
            for (int i = 0; i < 2; i++)
            {
                // i + 1 makes the names 1-based: FS_SPIN_TALLY_1 and FS_SPIN_TALLY_2.
                samples_FS_SPIN_TALLY_VO[i] = GetPhantomSample("FS_SPIN_TALLY_" + (i + 1), true);
            }

            // Lightning2  
            sample_Lightning2 = GetPhantomSample("Lightning2", true);

            // LiquidAnticipationWW2  
            sample_LiquidAnticipationWW2 = GetPhantomSample("LiquidAnticipationWW2", true);
            // LiquidTrigger 	
            sample_liquidtriggers = new PhantomSample[5];
            for (int i = 0; i < 5; i++)
            {
                // Produces liquidtriggersV2_1 to liquidtriggersV2_5 with no zero padding, unlike
                // the framestack names.
                sample_liquidtriggers[i] = GetPhantomSample("liquidtriggersV2_" + (i + 1), true);
            }

            // Liquid_BigWinCoinsLoop  
            sample_Liquid_BigWinCoinsLoop = GetPhantomSample("Liquid_BigWinCoinsLoop", true);

            // Liquid_BigWinElectricityMono  
            sample_Liquid_BigWinElectricityMono = GetPhantomSample("Liquid_BigWinElectricityMono", true);

            // Liquid_BigWinFlyby3B_3kDip  
            sample_Liquid_BigWinFlyby3B_3kDip = GetPhantomSample("Liquid_BigWinFlyby3B_3kDip", true);

            // LiqUId_ReelSpin
            samples_ReelSpinMusic = new PhantomSample[9];
            for (int i = 0; i < 9; i++)
            {
                // Nine reel-spin tracks, LiqUId_ReelSpin1 to LiqUId_ReelSpin9, go into slots 0 to
                // 8. The prefix is used exactly as written, including its mixed case.
                samples_ReelSpinMusic[i] = GetPhantomSample("LiqUId_ReelSpin" + (i + 1), true);
            }

            // MUSIC_FREESPIN_INTRO  
            sample_MUSIC_FREESPIN_INTRO = GetPhantomSample("MUSIC_FREESPIN_INTRO", true);

            // MUSIC_FREESPIN_KRONOS  
            sample_MUSIC_FREESPIN_KRONOS = GetPhantomSample("MUSIC_FREESPIN_KRONOS", true);

            // NUDGE_ARROW_APPEAR  
            sample_NUDGE_ARROW_APPEAR = GetPhantomSample("NUDGE_ARROW_APPEAR", true);

            // NUDGE_FOR_RESPIN 	
            sample_NUDGE_FOR_RESPIN = GetPhantomSample("NUDGE_FOR_RESPIN", true);

            // POWERUP_ARRAY_EXPAND  
            sample_POWERUP_ARRAY_EXPAND = GetPhantomSample("POWERUP_ARRAY_EXPAND", true);

            // POWERUP_ARRAY_SYMBOL_AWARD  
            sample_POWERUP_ARRAY_SYMBOL_AWARD = GetPhantomSample("POWERUP_ARRAY_SYMBOL_AWARD", true);

            // POWERUP_EXTRAROW_5_HIT_FILL 	
            sample_POWERUP_EXTRAROW_5_HIT_FILL = GetPhantomSample("POWERUP_EXTRAROW_5_HIT_FILL", true);

            // POWERUP_EXTRAROW_GROW_IMPACT 	 
            sample_POWERUP_EXTRAROW_GROW_IMPACT = GetPhantomSample("POWERUP_EXTRAROW_GROW_IMPACT", true);

            // POWERUP_LAND_END 	 
            sample_POWERUP_LAND_END = GetPhantomSample("POWERUP_LAND_END", true);

            // POWERUP_TITLE 
            sample_POWERUP_TITLE = GetPhantomSample("POWERUP_TITLE", true);

            // POWERUP_UPGRADE_COLOR_SWAP 	 
            sample_POWERUP_UPGRADE_COLOR_SWAP = GetPhantomSample("POWERUP_UPGRADE_COLOR_SWAP", true);

            // PROG_1_FANFARE 
            sample_PROG_1_FANFARE = GetPhantomSample("PROG_1_FANFARE", true);

            // PROG_2_FANFARE 
            sample_PROG_2_FANFARE = GetPhantomSample("PROG_2_FANFARE", true);

            // PROG_WHEEL_1_STOP 
            sample_PROG_WHEEL_1_STOP = GetPhantomSample("PROG_WHEEL_1_STOP", true);

            // PROG_WHEEL_AWARDv2 
            sample_PROG_WHEEL_AWARDv2 = GetPhantomSample("PROG_WHEEL_AWARDv2", true);

            // PROG_WHEEL_SPIN_EQ1 
            sample_PROG_WHEEL_SPIN_EQ1 = GetPhantomSample("PROG_WHEEL_SPIN_EQ1", true);

            // ReelStopBB3v2 
            sample_ReelStopBB3v2 = GetPhantomSample("ReelStopBB3v2", true);

            // RESPIN_AWARDED_ZEUS_GROW 
            sample_RESPIN_AWARDED_ZEUS_GROW = GetPhantomSample("RESPIN_AWARDED_ZEUS_GROW", true);

            // RESPIN_END_HHSR_FX	 
            sample_RESPIN_END_HHSR_FX = GetPhantomSample("RESPIN_END_HHSR_FX", true);

            // RESPIN_LIGHTNING_FX 
            sample_RESPIN_LIGHTNING_FX = GetPhantomSample("RESPIN_LIGHTNING_FX", true);

            // RESPIN_MUSIC 
            sample_RESPIN_MUSIC = GetPhantomSample("RESPIN_MUSIC", true);

            // RESPIN_MUSIC_FINAL_SPIN 
            sample_RESPIN_MUSIC_FINAL_SPIN = GetPhantomSample("RESPIN_MUSIC_FINAL_SPIN", true);

            // RESPIN_POWERUP_LAND 
            sample_RESPIN_POWERUP_LAND = GetPhantomSample("RESPIN_POWERUP_LAND", true);

            // RESPIN_POWERUP_REEL_TEXT 
            sample_RESPIN_POWERUP_REEL_TEXT = GetPhantomSample("RESPIN_POWERUP_REEL_TEXT", true);

            // RESPIN_POWERUP_SYMBOL_SPIN 
            sample_RESPIN_POWERUP_SYMBOL_SPIN = GetPhantomSample("RESPIN_POWERUP_SYMBOL_SPIN", true);

            // RESPIN_PROG_HIT 
            sample_RESPIN_PROG_HIT = GetPhantomSample("RESPIN_PROG_HIT", true);

            // RESPIN_ZEUS_HIT_1 	 
            sample_RESPIN_ZEUS_HIT_1 = GetPhantomSample("RESPIN_ZEUS_HIT_1", true);

            // spch_kronos 
            sample_spch_kronos = GetPhantomSample("spch_kronos", true);

            // spch_thepowerofkronos 
            sample_spch_thepowerofkronos = GetPhantomSample("spch_thepowerofkronos", true);

            // ZEUS_BANGUP 	 
            sample_ZEUS_BANGUP = GetPhantomSample("ZEUS_BANGUP", true);

            // ZEUS_BANGUP_END
            sample_ZEUS_BANGUP_END = GetPhantomSample("ZEUS_BANGUP_END", true);

            // ZEUS_THROW_EFX_LIGHTNING	 
            sample_ZEUS_THROW_EFX_LIGHTNING = GetPhantomSample("ZEUS_THROW_EFX_LIGHTNING", true);

            // Bangups
            samples_BangUps = new PhantomSample[21];
            // Callers index by this slot order: slots 0–13 hold the G_LiquidBangup files, and
            // slots 14–20 hold the Liquid_..._NoVO files, whose names match the stingers at the
            // same slots.
            samples_BangUps[0] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_BangUps[1] = GetPhantomSample("G_LiquidBangup2_Rev1", true);
            samples_BangUps[2] = GetPhantomSample("G_LiquidBangup3", true);
            samples_BangUps[3] = GetPhantomSample("G_LiquidBangup4", true);
            samples_BangUps[4] = GetPhantomSample("G_LiquidBangup5", true);
            samples_BangUps[5] = GetPhantomSample("G_LiquidBangup6", true);
            samples_BangUps[6] = GetPhantomSample("G_LiquidBangup7", true);
            samples_BangUps[7] = GetPhantomSample("G_LiquidBangup8", true);
            samples_BangUps[8] = GetPhantomSample("G_LiquidBangup9", true);
            samples_BangUps[9] = GetPhantomSample("G_LiquidBangup10", true);
            samples_BangUps[10] = GetPhantomSample("G_LiquidBangup11", true);
            samples_BangUps[11] = GetPhantomSample("G_LiquidBangup12", true);
            samples_BangUps[12] = GetPhantomSample("G_LiquidBangup13Shortened", true);
            samples_BangUps[13] = GetPhantomSample("G_LiquidBangup14Shortened", true);
            samples_BangUps[14] = GetPhantomSample("Liquid_25_30X_Rev2NoVO", true);
            samples_BangUps[15] = GetPhantomSample("Liquid_30_40X_Rev3NoVO", true);
            samples_BangUps[16] = GetPhantomSample("Liquid_40_50x_Rev2NoVO", true);
            samples_BangUps[17] = GetPhantomSample("Liquid_50_75x_Rev2NoVO", true);
            samples_BangUps[18] = GetPhantomSample("Liquid_75_100x_Rev2NoVO", true);
            samples_BangUps[19] = GetPhantomSample("Liquid_100_200x_Rev2NoVO", true);
            samples_BangUps[20] = GetPhantomSample("Liquid_200x_Rev2NoVO", true);

            samples_Stingers = new PhantomSample[21];
            // Slots 2 to 13 all request the same sample name; slots 0 and 1 of this array are
            // never assigned and stay null.
            samples_Stingers[2] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[3] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[4] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[5] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[6] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[7] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[8] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[9] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[10] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[11] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[12] = GetPhantomSample("G_LiquidBangup1_Rev1", true);
            samples_Stingers[13] = GetPhantomSample("G_LiquidBangup1_Rev1", true);

            // From slot 14 on, each stinger is the _Stinger variant of the bang-up at the same
            // index in samples_BangUps.
            samples_Stingers[14] = GetPhantomSample("Liquid_25_30X_Rev2NoVO_Stinger", true);
            samples_Stingers[15] = GetPhantomSample("Liquid_30_40X_Rev3NoVO_Stinger", true);
            samples_Stingers[16] = GetPhantomSample("Liquid_40_50x_Rev2NoVO_Stinger", true);
            samples_Stingers[17] = GetPhantomSample("Liquid_50_75x_Rev2NoVO_Stinger", true);
            samples_Stingers[18] = GetPhantomSample("Liquid_75_100x_Rev2NoVO_Stinger", true);
            samples_Stingers[19] = GetPhantomSample("Liquid_100_200x_Rev2NoVO_Stinger", true);
            samples_Stingers[20] = GetPhantomSample("Liquid_200x_Rev2NoVO_Stinger", true);
        }

        /// <summary>
        /// Builds six digit fonts from the Fonts1 folder, each chosen by a name prefix. Unlike the
        /// other Init methods it is public; InitializeAssets calls it right after InitSounds.
        /// </summary>
        public void InitFonts()
        {
            // PopUp Contine /Fonts1/FG_Font_0 through /FG_Font_9
            _font_PopUpFont = GetPhantomFont("Fonts1", "FG_Font_");

            // BigWin Overlay /Fonts1/BigWinOverlay_0 through /BigWinOverlay_9 
            font_BigWinOverlay = GetPhantomFont("Fonts1", "BigWinOverlay_");

            // Respin Tally Font /Fonts1/Respin_TallyFont_0 through /Respin_TallyFont_9
            font_RespinTallyFont = GetPhantomFont("Fonts1", "Respin_TallyFont_");

            // Jackpot Tally Font /Fonts1/White_Jackpot_Tally_0 through /White_Jackpot_Tally_9
            font_White_Jackpot_Tally = GetPhantomFont("Fonts1", "White_Jackpot_Tally_");

            // Jackpot JP Win /Fonts1/JP_White_0 through /JP_White_9
            font_JP_White = GetPhantomFont("Fonts1", "JP_White_");

            // Gold Tally Font /Fonts1/Gold_Font_0 through /Gold_Font_9
            font_Gold_Font = GetPhantomFont("Fonts1", "Gold_Font_");
        }
        #endregion
        #region RENNOTIA - Symbol Helper Funcs
        /// <summary>
        /// Maps a reel-set index, a reel and a row to a rectangle coordinate number. Sets 0, 1 and
        /// 2 all use the eight-tall table, and sets 3 to 6 step through the nine- to twelve-tall
        /// tables. Any other set logs a notice and returns -23, so callers have to treat that value
        /// as a miss rather than a coordinate.
        /// </summary>
        public int GetSubReelRectCoordFromReelAndRow(int iSet, int iReel, int iRow)
        {
            switch (iSet)
            {
                // Cases 0, 1 and 2 all route to the same eight-tall table, so they give identical
                // results for the same reel and row.
                case 0:
                    return GetSubReelRectCoordsForEightTall(iReel, iRow);
                case 1:
                    return GetSubReelRectCoordsForEightTall(iReel, iRow);
                case 2:
                    return GetSubReelRectCoordsForEightTall(iReel, iRow);
                case 3:
                    return GetSubReelRectCoordsForNineTall(iReel, iRow);
                case 4:
                    return GetSubReelRectCoordsForTenTall(iReel, iRow);
                case 5:
                    return GetSubReelRectCoordsForElevenTall(iReel, iRow);
                case 6:
                    return GetSubReelRectCoordsForTwelveTall(iReel, iRow);
                // Reached when iSet is below 0 or above 6.
                default:
                    PhantomLog.Debug("**** NOTICE **** Something Bad Has happened inside GetSubReelRectCoordFromReelAndRow()");
                    return -23;
            }
        }

        /// <summary>
        /// The eight-tall base for each reel is 26 plus 12 per reel, and the row is subtracted, so
        /// rows count down from the base. For example, reel 3, row 2 gives 62 - 2 = 60. iReel must
        /// be 0–4.
        /// </summary>
        private int GetSubReelRectCoordsForEightTall(int iReel, int iRow)
        {
            int[] rectCoords = new int[5] { 26, 38, 50, 62, 74 };
            // With bases 12 apart, rows 0–11 keep neighbouring reels from overlapping. Row 12 on
            // reel 1 would give 38 - 12 = 26, the same value as reel 0, row 0.
            int iRectCoord = rectCoords[iReel] - iRow;

            return iRectCoord;
        }

        /// <summary>
        /// Same scheme with every base 60 higher than eight-tall: reel 2, row 3 gives 110 - 3 =
        /// 107.
        /// </summary>
        private int GetSubReelRectCoordsForNineTall(int iReel, int iRow)
        {
            int[] rectCoords = new int[5] { 86, 98, 110, 122, 134 };
            int iRectCoord = rectCoords[iReel] - iRow;

            return iRectCoord;
        }

        /// <summary>
        /// Ten-tall bases continue the run 12 after nine-tall's last base of 134: reel 0, row 5
        /// gives 146 - 5 = 141.
        /// </summary>
        private int GetSubReelRectCoordsForTenTall(int iReel, int iRow)
        {
            int[] rectCoords = new int[5] { 146, 158, 170, 182, 194 };
            int iRectCoord = rectCoords[iReel] - iRow;

            return iRectCoord;
        }

        /// <summary>
        /// Eleven-tall bases start at 206: reel 4, row 0 gives 254.
        /// </summary>
        private int GetSubReelRectCoordsForElevenTall(int iReel, int iRow)
        {
            int[] rectCoords = new int[5] { 206, 218, 230, 242, 254 };
            int iRectCoord = rectCoords[iReel] - iRow;

            return iRectCoord;
        }

        /// <summary>
        /// Twelve-tall bases start at 266, 12 after eleven-tall's last base: reel 1, row 11 gives
        /// 278 - 11 = 267.
        /// </summary>
        private int GetSubReelRectCoordsForTwelveTall(int iReel, int iRow)
        {
            int[] rectCoords = new int[5] { 266, 278, 290, 302, 314 };
            int iRectCoord = rectCoords[iReel] - iRow;

            return iRectCoord;
        }
        #endregion
        #region Pooling Code for Kronos Powerup RESPINS
        /// <summary>
        /// Builds both pools at the size set here. The particle pool has to be built first, because
        /// the composition pool takes its particles from it through
        /// GetNextPooledParticleFor_RespinSymPUOrb.
        /// </summary>
        public void FillPoolsWithAssets()
        {
            int iRespinPowerupMaxExtendedReelRowSize = 70; // This only has to change if your max reel height changes in the respins domain!
            SetupParticlePoolFor_RespinSymPUOrb(iRespinPowerupMaxExtendedReelRowSize);

            // After this call the particle index has advanced once per composition entry, to 70,
            // so the next particle request wraps to index 0.
            SetupAECompPoolFor_RespinsSymPUOrbLand(iRespinPowerupMaxExtendedReelRowSize);
        }
        #region Particle Pooling
        /// <summary>
        /// Replaces the list with iPoolSize clones of _particle_Respin_Sym_PU_Orb. The hand-out
        /// index is not reset, so if it is below the new size, handing out continues from that
        /// position.
        /// </summary>
        public void SetupParticlePoolFor_RespinSymPUOrb(int iPoolSize)
        {
            // Recorded before filling the list; GetNextPooledParticleFor_RespinSymPUOrb compares
            // its index against this value to decide when to wrap.
            _iPoolSize_For_Respin_Sym_PU_Orb = iPoolSize;
            _particlePool_Respin_Sym_PU_Orb = new List<PhantomParticleSystem>();
            for (int i = 0; i < _iPoolSize_For_Respin_Sym_PU_Orb; i++)
            {

                // Requires the orb template from InitParticles to be loaded already.
                _particlePool_Respin_Sym_PU_Orb.Add(_particle_Respin_Sym_PU_Orb.Clone());

            }
        }


        /// <summary>
        /// Run this method Just before the RespinsSymPUOrb gets run, saves memory allocations.
        /// </summary>
        /// <param name="iPoolSize"></param>
        public void SetupAECompPoolFor_RespinsSymPUOrbLand(int iPoolSize)
        {
            // The size is stored first because the hand-out method below wraps against it.
            _iPoolSize_For_Respins_Sym_PU_Orb_Land_AECompData = iPoolSize;
            _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData = new List<AnimatingAEComposition>();
            for (int i = 0; i < _iPoolSize_For_Respins_Sym_PU_Orb_Land_AECompData; i++)
            {
                // Takes the next particle from the orb pool in round-robin order. With equal pool
                // sizes and a fresh index, composition i gets particle i.
                PhantomSprite phantomParticleSprite =
                    PhantomSpriteFactory.CreateParticleSprite(
                        GetNextPooledParticleFor_RespinSymPUOrb(), default(PhantomPoint));
                // Each entry starts from a Clone of the land composition template loaded in
                // InitAEComps.
                AnimatingAEComposition animatingAECompData = _aeComp_Respins_Sym_PU_Orb_Land_AECompData.Clone();
                // Layer 1 receives the particle sprite. KillPooledGraphicsFor_RespinsSymPUOrbLand
                // reaches the particle through this same layer index, so the two methods have to
                // change together.
                animatingAECompData.ReplaceLayerWithPhantomSprite(1, phantomParticleSprite, false);
                animatingAECompData.SetAttachedLayersToAnimateSimultaneously(true);
                _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData.Add(animatingAECompData);
            }
        }

        /// <summary>
        /// Round-robin hand-out: returns the clone at the index and advances the index; once the
        /// index has reached the pool size, it first wraps to 0. With a size of 70, calls 1–70
        /// return indexes 0–69 and call 71 returns index 0 again. The pool must have been set up
        /// with at least one entry first. The particles handed out here are the same objects
        /// already attached to the land composition pool.
        /// </summary>
        public PhantomParticleSystem GetNextPooledParticleFor_RespinSymPUOrb()
        {
            PhantomParticleSystem phantomParticle;
            if (_iPoolIterator_Respin_Sym_PU_Orb < _iPoolSize_For_Respin_Sym_PU_Orb)
            {
                phantomParticle = _particlePool_Respin_Sym_PU_Orb[_iPoolIterator_Respin_Sym_PU_Orb];
                _iPoolIterator_Respin_Sym_PU_Orb++;
            }
            else
            {
                // Wrap-around hands out the oldest slot again, even if an earlier caller is still
                // using it.
                _iPoolIterator_Respin_Sym_PU_Orb = 0;
                phantomParticle = _particlePool_Respin_Sym_PU_Orb[_iPoolIterator_Respin_Sym_PU_Orb];
                _iPoolIterator_Respin_Sym_PU_Orb++;
            }
            return phantomParticle;
        }

        /// <summary>
        /// Same round-robin as the particle pool, over the land composition pool. With 70 entries,
        /// call 71 returns entry 0 again, which still carries particle 0 on its layer 1.
        /// </summary>
        public AnimatingAEComposition GetNextPooledAECompFor_RespinsSymPUOrbLand()
        {
            AnimatingAEComposition animatingAECompData;
            if (_iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData < _iPoolSize_For_Respins_Sym_PU_Orb_Land_AECompData)
            {
                animatingAECompData = _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData[_iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData];
                _iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData++;
            }
            else
            {
                // Wraps to the first entry once every pooled composition has been handed out since
                // the last wrap.
                _iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData = 0;
                animatingAECompData = _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData[_iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData];
                _iPoolIterator_Respins_Sym_PU_Orb_Land_AECompData++;
            }
            return animatingAECompData;
        }

        /// <summary>
        /// Resets every pooled land composition by moving it to frame 2000 and killing the
        /// particles of the sprite placed on its layer 1 at setup. The loop bound is the particle
        /// pool's size, so it relies on both pools having the same size, which FillPoolsWithAssets
        /// gives them. Neither hand-out index is changed.
        /// </summary>
        public void KillPooledGraphicsFor_RespinsSymPUOrbLand()
        {
            for (int i = 0; i < _iPoolSize_For_Respin_Sym_PU_Orb; i++)
            {
                _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData[i].SetCurrentFrame(2000);
                // GetReplacementSprite returns the particle sprite put on layer 1 by
                // SetupAECompPoolFor_RespinsSymPUOrbLand, so KillParticles acts on the pooled orb
                // particle that sprite wraps.
                _aeCompPool_Respins_Sym_PU_Orb_Land_AECompData[i].GetLayer(1).GetReplacementSprite().KillParticles();
            }
        }
        #endregion
        #endregion
        #endregion
    }
}

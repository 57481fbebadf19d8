/*
 * Loads and assembles the images, animations, particles, fonts and sounds of a slot game into
 * fields that other code reads, plus methods that build pools of ready-made symbol animation
 * sprites. InitializeAssets runs the Initialize steps in a fixed order: coordinate and math
 * loaders first, then the shared anchor point, symbol tile maps and symbol compositions, reel
 * frames and plates, sounds, fonts, banners and last the big-win effect. Symbol arrays share one
 * index scheme in base and free game: 0 is the wild, 1 to 10 are symbols A to J, and 11 is the
 * last entry, named FG for tile maps and Scatter for compositions. The public Get...Animations
 * methods clone a symbol composition five times and swap chosen layers for particle sprites. They
 * read compositions, particle systems and the anchor point, so they work only after
 * InitializeAssets has filled them.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.BonsaiGarden
{
    /// <summary>
    /// IL2CPP leaves out its generated null, array-bounds and divide-by-zero checks for this class,
    /// so the fixed array sizes used below (12 symbols, 5 pooled sprites, 2 A-symbol particles)
    /// must match every index the code writes or reads.
    /// </summary>
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class BonsaiGardenAssetMap : AssetMap
    {
		#region Public Fields
        
        /// <summary>
        /// Filled in InitializeAssets from GetMathLoader, right after the coordinate loader is set.
        /// </summary>
        public MathLoader mathLoader_CosmicPiggy;

        // Symbol Animating Tile Maps

        public AnimatingTileMap[] animTileMaps_BaseGameSymbols;
        public AnimatingTileMap[] animTileMaps_FreeGameSymbols;
        
        // Symbol AE Compositions

        public AnimatingAEComposition aeComp_WildReelFrame;
        public AnimatingAEComposition aeComp_BG_Bkg;
        public AnimatingAEComposition aeComp_ReelFrame;
        /// <summary>
        /// Twelve entries each: 0 is the wild, 1 to 5 are symbols A to E loaded from their own
        /// compositions, 6 to 10 are royal symbols F to J assembled by GetRoyalSymbolAnimations,
        /// and 11 is the scatter.
        /// </summary>
        public AnimatingAEComposition[] aeComps_BGSymbolAnimations;
        public AnimatingAEComposition[] aeComps_FGSymbolAnimations;

        public AnimatingAEComposition aeComp_BonusTriggeredBanner;
        /// <summary>
        /// Two banners loaded in InitializeOtherAssets: index 0 from the AddSpin composition, index
        /// 1 from the AddSpins composition.
        /// </summary>
        public AnimatingAEComposition[] aeComps_RetriggerBanner;
        public AnimatingAEComposition aeComp_TallyBanner;
        public AnimatingAEComposition aeComp_FS_IntroScreen;
        public AnimatingAEComposition aeComp_BigWin; 
        public AnimatingAEComposition aeComp_ReelFrameBkgBaseGame;
        public AnimatingAEComposition aeComp_ReelFrameBkgFreeGame;
                
        /// <summary>
        /// One wild particle system serves both the base-game and the free-game wild pools.
        /// </summary>
        private PhantomParticleSystem _particle_WildSymbolAnimationParticle;
        /// <summary>
        /// Index 0 is the SymA_BG system, placed on layer 4 of the A symbol compositions; index 1
        /// is SymA_Trail, placed on layer 6.
        /// </summary>
        private PhantomParticleSystem [] _particles_ASymbolAnimationPartilce; //Is a array of 2 particles
        private PhantomParticleSystem _particle_BigWin;
        private PhantomParticleSystem _particle_CSymbolAnimationPartilce;
              
        /// <summary>
        /// Each of these six pool fields is null until its Get...Animations method runs, and is
        /// replaced by a new five-element array on every call.
        /// </summary>
        private PhantomSprite[] _sprites_WildSymbolAnimations; //Holds 5 so players can have mutiple wild symbols on screen
        private PhantomSprite[] _sprites_SymbolAAnimations; //Holds 5 so symbol A can be on screen multiple times
        private PhantomSprite[] _sprites_SymbolCAnimations; //Holds 5 so symbol C can be on screen multiple times
        private PhantomSprite[] _sprites_FGWildSymbolAnimations; //Holds 5 so players can have mutiple wild symbols on screen
        private PhantomSprite[] _sprites_FGSymbolAAnimations; //Holds 5 so symbol A can be on screen multiple times
        private PhantomSprite[] _sprites_FGSymbolCAnimations; //Holds 5 so symbol C can be on screen multiple times        
        
		// Fonts

        public PhantomFont _font_OverlaysFont;
        public PhantomFont _font_PaylineWinsFont;

        private PhantomPoint _point_midPoint; //In this asset map its used as the anchor point for layered particles
        
        // Sounds

        public PhantomSample sample_BUS;
        public PhantomSample sample_CAT_PAW;
        public PhantomSample sample_CONGRATULATIONS;
        public PhantomSample sample_CP_GAMEINTRO;
        public PhantomSample sample_CREDIT_RACK;
        public PhantomSample sample_FREESPIN_INTRO;
        public PhantomSample sample_FREESPIN_MUSIC;
        public PhantomSample sample_FREESPIN_OUTRO;
        public PhantomSample sample_FS_RETRIGGER;
        public PhantomSample sample_FS_ROLLUP_LOOP;
        public PhantomSample sample_FS_ROLLUP_SNAP;
        public PhantomSample sample_GLASSES;
        /// <summary>
        /// The private samples are reachable from outside only through samples_ReelSpin,
        /// samples_Bangups and samples_Stingers, which InitializeSounds fills with them.
        /// </summary>
        private PhantomSample sample_LARGE_CREDIT;
        public PhantomSample sample_LAVALAMP;
        public PhantomSample sample_LOUEY_CAT;
        public PhantomSample sample_LOVE_SYMBOL;
        private PhantomSample sample_MEDIUM_CREDIT;
        private PhantomSample sample_RS1;
        private PhantomSample sample_RS2;
        private PhantomSample sample_RS3;
        private PhantomSample sample_RS4;
        private PhantomSample sample_RS5;
        private PhantomSample sample_RS6;
        private PhantomSample sample_RS7;
        private PhantomSample sample_RS8;
        private PhantomSample sample_RS9;
        public PhantomSample sample_RSTOP2;
        public PhantomSample sample_SCATTER;
        private PhantomSample sample_SMALL_CREDIT;
        private PhantomSample sample_SNAP;
        private PhantomSample sample_TOP_CREDIT;
        public PhantomSample sample_TOP1;
        public PhantomSample sample_TOP2;
        public PhantomSample sample_TOP3;
        public PhantomSample sample_TOP4;
        public PhantomSample sample_TOP5;
        public PhantomSample sample_WILD;
        public PhantomSample sample_WIND_UP2;
        public PhantomSample sample_wintune_with_fireworks;
        /// <summary>
        /// All four collections are built at the end of InitializeSounds from the single samples
        /// above, so they are empty or null before then.
        /// </summary>
        public PhantomSample[] samples_Bangups;
        public PhantomSample[] samples_Stingers;
        public PhantomSample[] samples_SymbolAnimations;
        /// <summary>
        /// Unlike the other sample groups this is a PhantomArrayList rather than a fixed array,
        /// holding the nine reel-spin sounds.
        /// </summary>
        public PhantomArrayList<PhantomSample> samples_ReelSpin;

		#endregion
		
		
		#region Public Methods

		/// <summary>
		/// Passes the bundle and stage size straight to AssetMap with a fixed true flag; all asset
		/// loading happens later in InitializeAssets.
		/// </summary>
		public BonsaiGardenAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
		:base(pBundle, stageWidth, stageHeight, true)
		{
		}
		
		#endregion

		
		#region Protected Methods

		protected override void InitializeAssets()
		{			
			// The coordinate loader is set before any other asset is fetched.
			assetMapCoordLoader = GetCoordLoader("CosmicPiggy_Coords");
            
			mathLoader_CosmicPiggy = GetMathLoader();
            
            // This point is the anchor for every sprite created in this class, including the royal
            // symbol sprites built during InitializeSymbolAnimations and the big-win particle
            // sprite, so it must exist before those steps run.
            _point_midPoint = new PhantomPoint(0.5f, 0.5f);

            // InitializeSymbolAnimations fills the particle systems and compositions that the
            // Get...Animations pools later read, and InitializeBigWinParticles runs last but needs
            // only the anchor point set above.
            InitializeSymbols();
            InitializeSymbolAnimations();            
            IntializeReelFrames();
            IntializeReelPlates();
            InitializeWildStackReel();
            InitializeSounds();
            InitializeFonts();
            InitializeOtherAssets();
            InitializeBigWinParticles();
        }

        private void InitializeSymbols()
        {
            // Position in this list is the symbol ID: 0 wild, 1 to 10 A to J, 11 FG. The free-game
            // list keeps the same order so both tile-map arrays line up.
            string[] baseGameJSONStrings = new string[] {
                "BGSym_Wild",
                "BGSym_A",
			    "BGSym_B",
			    "BGSym_C",
			    "BGSym_D",
			    "BGSym_E",
                "BGSym_F",
			    "BGSym_G",
			    "BGSym_H",
			    "BGSym_I",
                "BGSym_J",
			    "BGSym_FG"
		    };

            string[] freeGameJSONStrings = new string[] {
                "FGSym_Wild",
                "FGSym_A",
			    "FGSym_B",
			    "FGSym_C",
			    "FGSym_D",
			    "FGSym_E",
                "FGSym_F",
			    "FGSym_G",
			    "FGSym_H",
			    "FGSym_I",
                "FGSym_J",
			    "FGSym_FG"
		    };

            animTileMaps_BaseGameSymbols = new AnimatingTileMap[12];
            animTileMaps_FreeGameSymbols = new AnimatingTileMap[12];

            // The bound 12 is fixed rather than taken from the name lists, so adding a symbol
            // means changing both lists, both array sizes and this bound together.
            for (int i = 0; i < 12; i++)
            {
                // For example, i = 3 loads "BGSym_C" into base slot 3 and "FGSym_C" into free slot
                // 3.
                animTileMaps_BaseGameSymbols[i] = CreateAnimatingTileMapFromTextureString(baseGameJSONStrings[i]);
                animTileMaps_FreeGameSymbols[i] = CreateAnimatingTileMapFromTextureString(freeGameJSONStrings[i]);
            }
        }

        private void InitializeSymbolAnimations()
        {
            aeComps_BGSymbolAnimations = new AnimatingAEComposition[12];
            aeComps_FGSymbolAnimations = new AnimatingAEComposition[12];
            // Entries 0 to 5 and 11 each load a composition named after the symbol, and base and
            // free-game entries are fetched separately.
            aeComps_BGSymbolAnimations[0] = GetAeComposition("BGSym_Wild_AECompData");
            aeComps_BGSymbolAnimations[1] = GetAeComposition("BGSym_A_AECompData");
            aeComps_BGSymbolAnimations[2] = GetAeComposition("BGSym_B_AECompData");
            aeComps_BGSymbolAnimations[3] = GetAeComposition("BGSym_C_AECompData");
            aeComps_BGSymbolAnimations[4] = GetAeComposition("BGSym_D_AECompData");
            aeComps_BGSymbolAnimations[5] = GetAeComposition("BGSym_E_AECompData");
            // The royal IDs 6 to 10 all start from one template composition, which
            // GetRoyalSymbolAnimations clones on each call before filling in that ID's letter.
            aeComps_BGSymbolAnimations[6] = GetRoyalSymbolAnimations(6);
            aeComps_BGSymbolAnimations[7] = GetRoyalSymbolAnimations(7);
            aeComps_BGSymbolAnimations[8] = GetRoyalSymbolAnimations(8);
            aeComps_BGSymbolAnimations[9] = GetRoyalSymbolAnimations(9);
            aeComps_BGSymbolAnimations[10] = GetRoyalSymbolAnimations(10);
            aeComps_BGSymbolAnimations[11] = GetAeComposition("BGSym_Scatter_AECompData");

            aeComps_FGSymbolAnimations[0] = GetAeComposition("FGSym_Wild_AECompData");
            aeComps_FGSymbolAnimations[1] = GetAeComposition("FGSym_A_AECompData");
            aeComps_FGSymbolAnimations[2] = GetAeComposition("FGSym_B_AECompData");
            aeComps_FGSymbolAnimations[3] = GetAeComposition("FGSym_C_AECompData");
            aeComps_FGSymbolAnimations[4] = GetAeComposition("FGSym_D_AECompData");
            aeComps_FGSymbolAnimations[5] = GetAeComposition("FGSym_E_AECompData");
            // Passing true selects the free-game letter and background textures, e.g. ID 7 uses
            // FG_G and FG_SymBkg.
            aeComps_FGSymbolAnimations[6] = GetRoyalSymbolAnimations(6, true);
            aeComps_FGSymbolAnimations[7] = GetRoyalSymbolAnimations(7, true);
            aeComps_FGSymbolAnimations[8] = GetRoyalSymbolAnimations(8, true);
            aeComps_FGSymbolAnimations[9] = GetRoyalSymbolAnimations(9, true);
            aeComps_FGSymbolAnimations[10] = GetRoyalSymbolAnimations(10, true);
            aeComps_FGSymbolAnimations[11] = GetAeComposition("FGSym_Scatter_AECompData");

            // These particle systems are only stored here. The Get...Animations methods wrap them
            // in particle sprites and place those on composition layers; the C smoke system feeds
            // both C pools.
            _particle_WildSymbolAnimationParticle = GetParticleSystem("Wild");
            _particles_ASymbolAnimationPartilce = new PhantomParticleSystem[2];
            _particles_ASymbolAnimationPartilce[0] = GetParticleSystem("SymA_BG"); 
            _particles_ASymbolAnimationPartilce[1] = GetParticleSystem("SymA_Trail"); 
            _particle_CSymbolAnimationPartilce = GetParticleSystem("Sym_C_Smoke");
        }

        private void InitializeBigWinParticles()
        {
            _particle_BigWin = GetParticleSystem("BigWinner");
            // Looping is switched on before the particle sprite is made. That sprite then replaces
            // layer 1 of the big-win composition, and the attached layers are set to animate
            // together.
            _particle_BigWin.SetLoops(true);
            PhantomSprite _BigWinSprite = PhantomSpriteFactory.CreateParticleSprite(_particle_BigWin, _point_midPoint, 1, false, true);
            aeComp_BigWin = GetAeComposition("CosmicPiggy_BigWinner_AECompData");  
            aeComp_BigWin.ReplaceLayerWithPhantomSprite(1, _BigWinSprite, false);
            aeComp_BigWin.SetAttachedLayersToAnimateSimultaneously(true);
        }

        AnimatingTileMap CreateAnimatingTileMapFromTextureString(string str_Name)
        {
            // GetPhantomTileMap takes an array of names, so the single name is wrapped in a
            // one-element array.
            string[] jsonStrings = new string[] { str_Name };

            PhantomTileMap _PhantomTileMap = GetPhantomTileMap(jsonStrings);
            // Frames run from 0 to the last frame index, e.g. a 24-frame tile map animates frames
            // 0 to 23. The same tile map is passed as both of the first two arguments.
            AnimatingTileMap _AnimTileMap = new AnimatingTileMap(_PhantomTileMap, _PhantomTileMap, 0, 0, _PhantomTileMap.GetNumFrames() - 1, 16);///< 16 is the hardcoded animation speed

            return _AnimTileMap;
        }

        void InitializeSounds()
        {
            // Every sample is fetched with the same true flag. The strings are the asset keys, so
            // renaming an asset means changing the string here.
            sample_BUS = GetPhantomSample("bus", true);
            sample_CAT_PAW = GetPhantomSample("cat_paw", true);
            sample_CONGRATULATIONS = GetPhantomSample("congratulations", true);
            sample_CP_GAMEINTRO = GetPhantomSample("CP_GameIntro", true);
            sample_CREDIT_RACK = GetPhantomSample("credit_rack_2500_ms", true);
            sample_FREESPIN_INTRO = GetPhantomSample("freespin_intro", true);
            sample_FREESPIN_MUSIC = GetPhantomSample("freespin_music", true);
            sample_FREESPIN_OUTRO = GetPhantomSample("freespin_outro", true);
            sample_FS_RETRIGGER = GetPhantomSample("fs_retrigger", true);
            sample_FS_ROLLUP_LOOP = GetPhantomSample("fs_rollup_loop", true);
            sample_FS_ROLLUP_SNAP = GetPhantomSample("fs_rollup_snap", true);
            sample_GLASSES = GetPhantomSample("glasses", true);
            sample_LARGE_CREDIT = GetPhantomSample("large_credit_5_sec", true);
            sample_LAVALAMP = GetPhantomSample("lavalamp", true);
            sample_LOUEY_CAT = GetPhantomSample("louey_cat", true);
            sample_LOVE_SYMBOL = GetPhantomSample("love_symbol", true);
            sample_MEDIUM_CREDIT = GetPhantomSample("medium_credit_2_sec", true);
            sample_RS1 = GetPhantomSample("rs1", true);
            sample_RS2 = GetPhantomSample("rs2", true);
            sample_RS3 = GetPhantomSample("rs3", true);
            sample_RS4 = GetPhantomSample("rs4", true);
            sample_RS5 = GetPhantomSample("rs5", true);
            sample_RS6 = GetPhantomSample("rs6", true);
            sample_RS7 = GetPhantomSample("rs7", true);
            sample_RS8 = GetPhantomSample("rs8", true);
            sample_RS9 = GetPhantomSample("rs9", true);
            sample_RSTOP2 = GetPhantomSample("rstop2", true);
            sample_SCATTER = GetPhantomSample("scatter", true);
            sample_SMALL_CREDIT = GetPhantomSample("small_credit_1_sec", true);
            sample_SNAP = GetPhantomSample("snap", true);
            sample_TOP_CREDIT = GetPhantomSample("top_credit_10_sec", true);
            sample_TOP1 = GetPhantomSample("top1", true);
            sample_TOP2 = GetPhantomSample("top2", true);
            sample_TOP3 = GetPhantomSample("top3", true);
            sample_TOP4 = GetPhantomSample("top4", true);
            sample_TOP5 = GetPhantomSample("top5", true);
            sample_WILD = GetPhantomSample("Wild", true);
            sample_WIND_UP2 = GetPhantomSample("wind_up2", true);
            sample_wintune_with_fireworks = GetPhantomSample("wintune_with_fireworks", true);

            // Reel-spin sounds are added in order, so list index n holds rs(n+1): index 0 is rs1
            // and index 8 is rs9.
            samples_ReelSpin = new PhantomArrayList<PhantomSample>();
            samples_ReelSpin.Add(sample_RS1);
            samples_ReelSpin.Add(sample_RS2);
            samples_ReelSpin.Add(sample_RS3);
            samples_ReelSpin.Add(sample_RS4);
            samples_ReelSpin.Add(sample_RS5);
            samples_ReelSpin.Add(sample_RS6);
            samples_ReelSpin.Add(sample_RS7);
            samples_ReelSpin.Add(sample_RS8);
            samples_ReelSpin.Add(sample_RS9);

            // Credit sounds go in rising length as their asset names state: index 0 the 1-second
            // clip, 1 the 2-second, 2 the 5-second and 3 the 10-second clip.
            samples_Bangups = new PhantomSample[4];
            samples_Bangups[0] = sample_SMALL_CREDIT;
            samples_Bangups[1] = sample_MEDIUM_CREDIT;
            samples_Bangups[2] = sample_LARGE_CREDIT;
            samples_Bangups[3] = sample_TOP_CREDIT;

            samples_Stingers = new PhantomSample[1];
            samples_Stingers[0] = sample_SNAP;

            // Eight symbol sounds with the wild first and the scatter last; reordering these
            // assignments changes which sound each index returns.
            samples_SymbolAnimations = new PhantomSample[8];
            samples_SymbolAnimations[0] = sample_WILD;
            samples_SymbolAnimations[1] = sample_LOVE_SYMBOL;
            samples_SymbolAnimations[2] = sample_CAT_PAW;
            samples_SymbolAnimations[3] = sample_BUS;
            samples_SymbolAnimations[4] = sample_LAVALAMP;
            samples_SymbolAnimations[5] = sample_LOUEY_CAT;
            samples_SymbolAnimations[6] = sample_GLASSES;
            samples_SymbolAnimations[7] = sample_SCATTER;
        }

        private void IntializeReelFrames()
        {
            // A single reel frame composition with no loop flag set, unlike the wild reel frame.
            aeComp_ReelFrame = GetAeComposition("CosmicPiggy_ReelFrame_AECompData");
        }

        private void IntializeReelPlates()
        {
            // Base-game and free-game reel backgrounds are separate compositions, loaded together
            // with the main background.
            aeComp_ReelFrameBkgBaseGame = GetAeComposition("CosmicPiggy_BG_ReelBkg_AECompData");
            aeComp_ReelFrameBkgFreeGame = GetAeComposition("CosmicPiggy_FG_ReelBkg_AECompData");
            aeComp_BG_Bkg = GetAeComposition("CosmicPiggy_Bkg_AECompData");
        }

        private void InitializeWildStackReel()
        {
            aeComp_WildReelFrame = GetAeComposition("CosmicPiggy_WildReel_AECompData");
            // Looping is set once here at load time, not each time the frame is shown.
            aeComp_WildReelFrame.SetLoops(true);
        }

        private void InitializeFonts()
        {
            // Both fonts come from the same Font1 source and differ only in the second argument:
            // FS_Tally_ for the overlays font and WinPay_ for payline wins.
            _font_OverlaysFont = GetPhantomFont("Font1", "FS_Tally_");
            _font_PaylineWinsFont = GetPhantomFont("Font1", "WinPay_");
        }

        private void InitializeOtherAssets()
        {
            aeComps_RetriggerBanner = new AnimatingAEComposition[2];
            aeComps_RetriggerBanner[0] = GetAeComposition("FS_Retrigger_AddSpin_AECompData");
            aeComps_RetriggerBanner[1] = GetAeComposition("FS_Retrigger_AddSpins_AECompData");
            // The tally banner is loaded from the FS_Outro composition and the intro screen from
            // FS_Transition, so field names and asset names differ here.
            aeComp_BonusTriggeredBanner = GetAeComposition("FS_TriggerBanner_AECompData");
            aeComp_TallyBanner = GetAeComposition("FS_Outro_AECompData");
            aeComp_FS_IntroScreen = GetAeComposition("FS_Transition_AECompData");
        }

        //Instead of looking up and creating new sprites every spin, the sprites will be created once and stored
        //Then if a player gets mutiple wild symbols they can be pulled up and played
        //Makes a busy symbol inexpensive too
        public PhantomSprite[] GetWildSymbolAnimations()
        {
            // The flag is set on the shared template before the five clones are taken. Each call
            // builds a new array with five new clones and overwrites the field, so repeated calls
            // do not reuse earlier sprites.
            aeComps_BGSymbolAnimations[0].SetAttachedLayersToAnimateSimultaneously(true);
            _sprites_WildSymbolAnimations = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                // Every pass makes a fresh particle sprite from the shared wild particle system.
                // Each of layers 10 down to 7 gets its own Clone() of that sprite rather than the
                // same object.
                PhantomSprite _PhantomParticleSprite = PhantomSpriteFactory.CreateParticleSprite(_particle_WildSymbolAnimationParticle, _point_midPoint, 0, false, true);
                _sprites_WildSymbolAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_BGSymbolAnimations[0].Clone(), _point_midPoint, 0);
                _sprites_WildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(10, _PhantomParticleSprite.Clone(), false);
                _sprites_WildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(9, _PhantomParticleSprite.Clone(), false);
                _sprites_WildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(8, _PhantomParticleSprite.Clone(), false);
                _sprites_WildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(7, _PhantomParticleSprite.Clone(), false);          
            }
            return _sprites_WildSymbolAnimations;
        }

        //Instead of looking up and creating new sprites every spin, the sprites will be created once and stored
        //Then if a player gets mutiple wild symbols they can be pulled up and played
        //Makes a busy symbol inexpensive too
        public PhantomSprite[] GetFGWildSymbolAnimations()
        {
            // Built the same way as the base-game wild pool, but cloned from free-game composition
            // 0 while using the same wild particle system.
            aeComps_FGSymbolAnimations[0].SetAttachedLayersToAnimateSimultaneously(true);
            _sprites_FGWildSymbolAnimations = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite _PhantomParticleSprite = PhantomSpriteFactory.CreateParticleSprite(_particle_WildSymbolAnimationParticle, _point_midPoint, 0, false, true);
                _sprites_FGWildSymbolAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_FGSymbolAnimations[0].Clone(), _point_midPoint, 0);
                _sprites_FGWildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(10, _PhantomParticleSprite.Clone(), false);
                _sprites_FGWildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(9, _PhantomParticleSprite.Clone(), false);
                _sprites_FGWildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(8, _PhantomParticleSprite.Clone(), false);
                _sprites_FGWildSymbolAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(7, _PhantomParticleSprite.Clone(), false);
            }
            return _sprites_FGWildSymbolAnimations;
        }

        //Instead of looking up and creating new sprites every spin, the sprites will be created once and stored
        //Then if a player gets mutiple sypmbol As they can be pulled up and played
        //Makes A symbol inexpensive too
        public PhantomSprite[] GetSymbolAAnimations()
        {
            // Index 1 is symbol A. Layer 4 takes the background particles, made with the fourth
            // argument true, and layer 6 takes the trail particles, made with it false.
            aeComps_BGSymbolAnimations[1].SetAttachedLayersToAnimateSimultaneously(true);
            _sprites_SymbolAAnimations = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite _BGParticles = PhantomSpriteFactory.CreateParticleSprite(_particles_ASymbolAnimationPartilce[0], _point_midPoint, 0, true, true);
                _sprites_SymbolAAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_BGSymbolAnimations[1].Clone(), _point_midPoint, 0);
                _sprites_SymbolAAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(4, _BGParticles.Clone(), false);

                // The variable is reused for the trail sprite after the background sprite's clone
                // is already placed on layer 4.
                _BGParticles = PhantomSpriteFactory.CreateParticleSprite(_particles_ASymbolAnimationPartilce[1], _point_midPoint, 0, false, true);
                _sprites_SymbolAAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(6, _BGParticles.Clone(), false);                
            }
            return _sprites_SymbolAAnimations;
        }

        //Instead of looking up and creating new sprites every spin, the sprites will be created once and stored
        //Then if a player gets mutiple sypmbol As they can be pulled up and played
        //Makes A symbol inexpensive too
        public PhantomSprite[] GetFGSymbolAAnimations()
        {
            // The free-game A pool is built like the base-game one from free-game composition 1,
            // sharing both A particle systems with it.
            aeComps_FGSymbolAnimations[1].SetAttachedLayersToAnimateSimultaneously(true);
            _sprites_FGSymbolAAnimations = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite _BGParticles = PhantomSpriteFactory.CreateParticleSprite(_particles_ASymbolAnimationPartilce[0], _point_midPoint, 0, true, true);
                _sprites_FGSymbolAAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_FGSymbolAnimations[1].Clone(), _point_midPoint, 0);
                _sprites_FGSymbolAAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(4, _BGParticles.Clone(), false);

                _BGParticles = PhantomSpriteFactory.CreateParticleSprite(_particles_ASymbolAnimationPartilce[1], _point_midPoint, 0, false, true);
                _sprites_FGSymbolAAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(6, _BGParticles.Clone(), false);
            }
            return _sprites_FGSymbolAAnimations;
        }


        /// <summary>
        /// Clones the shared Sym_Royal template, puts the letter texture on layer 1 and the symbol
        /// background on layer 0, and for IDs other than 6 also puts the letter on layer 2.
        /// </summary>
        public AnimatingAEComposition GetRoyalSymbolAnimations(int SymbolID, bool IsFreeGame = false)
        {
            AnimatingAEComposition _RoyalSymbolAEComposition = GetAeComposition("Sym_Royal_AECompData").Clone();
            string _Letter = string.Empty;
            string _Symbkg = "BG_SymBkg";


            // IDs 6 to 10 map to letters F to J.
            switch (SymbolID)
            {
                case 6: _Letter = "F"; break;
                case 7: _Letter = "G"; break;
                case 8: _Letter = "H"; break;
                case 9: _Letter = "I"; break;
                case 10: _Letter = "J"; break;
                default: _Letter = string.Empty; break;
            }

            // In the free game the letter gets a prefix and the background is swapped. For
            // example, ID 8 becomes FG_H with FG_SymBkg, while the base game gives H with
            // BG_SymBkg.
            if (IsFreeGame)
            {
                _Letter = "FG_" + _Letter;
                _Symbkg = "FG_SymBkg";
            }

            PhantomSprite _LetterSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(_Letter), _point_midPoint, 1);
            PhantomSprite _SymbkgSprite = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON(_Symbkg), _point_midPoint, 1);
            // Both texture sprites are placed with the last argument true, whereas the pooled
            // particle sprites pass false.
            _RoyalSymbolAEComposition.ReplaceLayerWithPhantomSprite(1, _LetterSprite, true);
            _RoyalSymbolAEComposition.ReplaceLayerWithPhantomSprite(0, _SymbkgSprite, true);            

            // ID 6 (letter F) leaves layer 2 of the template as it is; every other ID puts the
            // same letter sprite object on layer 2 as on layer 1.
            if(SymbolID != 6)
            {
                _RoyalSymbolAEComposition.ReplaceLayerWithPhantomSprite(2, _LetterSprite, true);
            }
            
            return _RoyalSymbolAEComposition;
        }

        //Instead of looking up and creating new sprites every spin, the sprites will be created once and stored
        //Then if a player gets mutiple sypmbol Cs they can be pulled up and played
        //Makes A symbol inexpensive too
        public PhantomSprite[] GetSymbolCAnimations()
        {
            // Index 3 is symbol C, and the base-game pool puts the smoke particles on layer 6.
            aeComps_BGSymbolAnimations[3].SetAttachedLayersToAnimateSimultaneously(true);
            _sprites_SymbolCAnimations = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite _BGParticles = PhantomSpriteFactory.CreateParticleSprite(_particle_CSymbolAnimationPartilce, _point_midPoint, 0, false, true);
                _sprites_SymbolCAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_BGSymbolAnimations[3].Clone(), _point_midPoint, 0);
                _sprites_SymbolCAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(6, _BGParticles.Clone(), false);
            }
            return _sprites_SymbolCAnimations;
        }

        //Instead of looking up and creating new sprites every spin, the sprites will be created once and stored
        //Then if a player gets mutiple sypmbol Cs they can be pulled up and played
        //Makes A symbol inexpensive too
        public PhantomSprite[] GetFGSymbolCAnimations()
        {
            // The free-game C composition takes the smoke on layer 5 rather than 6, so the layer
            // numbers of the two pools are set separately.
            aeComps_FGSymbolAnimations[3].SetAttachedLayersToAnimateSimultaneously(true);
            _sprites_FGSymbolCAnimations = new PhantomSprite[5];
            for (int i = 0; i < 5; i++)
            {
                PhantomSprite _BGParticles = PhantomSpriteFactory.CreateParticleSprite(_particle_CSymbolAnimationPartilce, _point_midPoint, 0, false, true);
                _sprites_FGSymbolCAnimations[i] = PhantomSpriteFactory.CreateAnimatingAECompSprite(aeComps_FGSymbolAnimations[3].Clone(), _point_midPoint, 0);
                _sprites_FGSymbolCAnimations[i].GetAEComp().ReplaceLayerWithPhantomSprite(5, _BGParticles.Clone(), false);
            }
            return _sprites_FGSymbolCAnimations;
        }

		#endregion
	}
}

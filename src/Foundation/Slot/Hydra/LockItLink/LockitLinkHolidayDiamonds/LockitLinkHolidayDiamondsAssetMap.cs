/*
 * Loads and holds the graphics, particles, fonts, colors and sounds for a slot game with base,
 * free game and Lock It heart features, and builds sprites and compositions from them that are
 * ready to show. InitializeAssets, an override of the AssetMap hook, looks each asset up by its
 * string key into the fields, builds the symbol tile maps and the clone pools, and assigns
 * coordLoader_Slot last. The Get and Create methods are called after that. Many of them clone a
 * stored composition, swap particle or texture sprites into numbered layers, center the result on
 * coordLoader_Slot.GetMidPoint(0) and set a starting fade level. Others change the stored
 * compositions or the shared sprite_MeterIntro in place, so their results share state from one
 * call to the next.
 */
using System;

using System.Collections.Generic;

using SimpleJSON;
using LitJson;

using DG.Tweening;
using DG.Tweening.Plugins.Options;
//
// LockitLinkHolidayDiamondsAssetMap.cs
//

// 1. Set up the Asset Map.
// 2. Prepare most of these assets to be used in agile functions.
// 3. Most other functions do nothing different from native Phantom functions.

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockitLinkHolidayDiamonds 
{
    using X64;

    /// <summary>
    /// Public asset fields stay null until InitializeAssets assigns them. The sample fields and the
    /// lists are the exception: they hold objects from their initializers, and InitializeAssets
    /// then replaces or fills those objects. Nearly every builder method reads coordLoader_Slot, so
    /// InitializeAssets must finish before any of them is called.
    /// </summary>
    public class LockitLinkHolidayDiamondsAssetMap : AssetMap
    {
        // Tilemaps
        public AnimatingTileMap[]           animTileMap_MainStaticSymbols;                  // 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17
        public AnimatingTileMap[]           animTileMap_LockItSymbols;                      // 0, 1, 2, 3, 4, 5, 6, 7, 8, 9, 10, 11, 12, 13, 14, 15, 16, 17

        // Animating Compositions
        public AnimatingAEComposition[]     aeComps_SpinStreak_GamesRemaining;
        public AnimatingAEComposition       aeComp_LI_LongTransition_AECompData;
        public AnimatingAEComposition       aeComp_Backgrounds_BGBkg_AECompData;
        public AnimatingAEComposition       aeComp_Backgrounds_FSBkg_AECompData;
        public AnimatingAEComposition       aeComp_Backgrounds_LIBkg_AECompData;
        public AnimatingAEComposition       aeComp_Backgrounds_LIReelFrame_AECompData;
        public AnimatingAEComposition       aeComp_Backgrounds_ReelFrame_AECompData;
        public AnimatingAEComposition       aeComp_FS_StartIntro_AECompData;
        public AnimatingAEComposition       aeComp_FS_StartLoop_AECompData;
        public AnimatingAEComposition       aeComp_FS_TransitionClipped_AECompData;
        public AnimatingAEComposition       aeComp_FS_Transition_AECompData;
        public AnimatingAEComposition       aeComp_LI_TallyGrow_AECompData;
        public AnimatingAEComposition       aeComp_LI_TallyIdleLarge_AECompData;
        public AnimatingAEComposition       aeComp_LI_TallyIdleSmall_AECompData;
        public AnimatingAEComposition       aeComp_LI_TallyStart_AECompData;
        public AnimatingAEComposition       aeComp_LI_Transition_AECompData;
        public AnimatingAEComposition       aeComp_Spin_Five_AECompData;
        public AnimatingAEComposition       aeComp_Spin_IntroFive_AECompData;
        public AnimatingAEComposition       aeComp_Spin_IntroFour_AECompData;
        public AnimatingAEComposition       aeComp_Spin_IntroThree_AECompData;
        public AnimatingAEComposition       aeComp_Spin_One_AECompData;
        public AnimatingAEComposition       aeComp_Spin_StaticFive_AECompData;
        public AnimatingAEComposition       aeComp_Spin_StaticFour_AECompData;
        public AnimatingAEComposition       aeComp_Spin_StaticThree_AECompData;
        public AnimatingAEComposition       aeComp_Spin_Four_AECompData;
        public AnimatingAEComposition       aeComp_Spin_Three_AECompData;
        public AnimatingAEComposition       aeComp_Spin_Two_AECompData;
        public AnimatingAEComposition       aeComp_Sym_GoldHeartFly_AECompData;
        public AnimatingAEComposition       aeComp_Sym_GoldHeartIntro_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartBkg_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartFlash_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartFly_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartIntro_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartJoin_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartLand_AECompData;
        public AnimatingAEComposition       aeComp_Sym_HeartPulse_AECompData;
        public AnimatingAEComposition       aeComp_Sym_RedHeartIntro_AECompData;
        public AnimatingAEComposition       aeComp_Sym_Scatter_AECompData;
        public AnimatingAEComposition       aeComp_Sym_SymHeartGoldStatic_AECompData;
        public AnimatingAEComposition       aeComp_Sym_Wild1Down_AECompData;
        public AnimatingAEComposition       aeComp_Sym_Wild1Up_AECompData;
        public AnimatingAEComposition       aeComp_Sym_Wild2Down_AECompData;
        public AnimatingAEComposition       aeComp_Sym_Wild2Up_AECompData;
        public AnimatingAEComposition       aeComp_Sym_WildStaticA_AECompData;
        public AnimatingAEComposition       aeComp_Sym_WildStaticB_AECompData;
        public AnimatingAEComposition       aeComp_Sym_WildStaticC_AECompData;
        public AnimatingAEComposition       aeComp_Sym_Wild_AECompData;
        public AnimatingAEComposition       aeComp_Banners_MajorIntro_AECompData;
        public AnimatingAEComposition       aeComp_Banners_MajorLoop_AECompData;
        public AnimatingAEComposition       aeComp_Banners_GrandIntro_AECompData;
        public AnimatingAEComposition       aeComp_Banners_GrandLoop_AECompData;
        public AnimatingAEComposition       aeComp_Tally_AECompData;
        /// <summary>
        /// Loaded from the key LockIt_Feature_Lock_AECompData, so this is the only single
        /// composition field whose name does not follow its key. GetRopeLockAEComp hands out clones
        /// of it and never gives out the template itself.
        /// </summary>
        public AnimatingAEComposition       ae_RopeLock;
        
        // Phantom Textures
        public PhantomTexture               pTexture_LockCorners;
        /// <summary>
        /// The three lock textures are returned as the same objects by the rope getters: LockTopBot
        /// for horizontal pieces, LockSides for vertical pieces and LockCorners for corners.
        /// </summary>
        public PhantomTexture               pTexture_LockSides;
        public PhantomTexture               pTexture_LockTopBot;
        public PhantomTexture               pTexture_LockItHeartSymbolBackground;  

        // Phantom ParticleSystems
        public PhantomParticleSystem        particle_LITransLong;
        /// <summary>
        /// These are particle templates, each looked up once in InitializeAssets. The sprite
        /// builders wrap FSTrans, LITrans, LITransLong, StartIntro, StartLoop and StartFrameLoop
        /// directly. Banner is cloned on each use, and HeartLand and WinAll are cloned into the
        /// fixed pools declared further down.
        /// </summary>
        public PhantomParticleSystem        particle_FSTrans;
        public PhantomParticleSystem        particle_HeartLand;
        public PhantomParticleSystem        particle_LITrans;
        public PhantomParticleSystem        particle_SpinMax;
        public PhantomParticleSystem        particle_SpinMeter;        
        public PhantomParticleSystem        particle_Start;        
        public PhantomParticleSystem        particle_StartFrameLoop;        
        public PhantomParticleSystem        particle_StartIntro;    
        public PhantomParticleSystem        particle_StartLoop;        
        public PhantomParticleSystem        particle_Wild; 
        public PhantomParticleSystem        particle_Coins;        
        public PhantomParticleSystem        particle_WinAll;  
        public PhantomParticleSystem        particle_Banner; 
        public PhantomParticleSystem        particle_WinAllChain;  

        // PhantomFonts
        public PhantomFont                  font_BigWin;                    // font_BigWin.fontTexture
        public PhantomFont                  font_Tally;                     // font_Tally.fontTexture
        public PhantomFont                  font_Heart;                     // font_Heart.fontTexture
        public PhantomFont                  font_Banner;                    // font_Banner.fontTexture

        /////////////////
        // Private Globals
        
        SlotGameInfo                        _slotGameInfo;

        // Colors
        private PhantomColor                color_HeartFly_RedHeart;
        private PhantomColor                color_HeartFly_GoldHeart;
        /// <summary>
        /// InitializeAssets sets these to fixed components in the 0 to 1 range. For symbol id 13,
        /// blue tints the landing sprites and red tints the heart flashes. For any other id, gold
        /// is used in both places.
        /// </summary>
        public PhantomColor                 color_BlueHeart;
        public PhantomColor                 color_RedHeart;
        public PhantomColor                 color_GoldHeart;
        
        /// <summary>
        /// GetLockItLinkMeterIntro and GetLockItLinkMeterStatic both rebuild and return this one
        /// instance. A sprite a caller got from an earlier call is therefore the same object that
        /// the next call rebuilds and moves.
        /// </summary>
        PhantomSprite                       sprite_MeterIntro = new PhantomSprite(); // We created this PhantomSprite so we can re-use it over and over, since the animating composition is the same.

        ///////////////////
        // Agile Exceptions (putting agile objects into a list instead of individual global variab.es)

        public List<AnimatingAEComposition> aeComps_GoldIngotPayingAnimations          = new List<AnimatingAEComposition>();
        /// <summary>
        /// The pool size comes from the capacity of 6 given here. CreatePoolOfHeartLandingParticles
        /// loops while its index is below Capacity, so the list ends up with six clones of
        /// particle_HeartLand.
        /// </summary>
        private List<PhantomParticleSystem> particles_HeartLand                        = new List<PhantomParticleSystem>( 6 );
        /// <summary>
        /// The capacity of 16 sets the pool size in the same way: CreatePoolOfWinAllParticles fills
        /// this list with sixteen clones of particle_WinAll.
        /// </summary>
        public  List<PhantomParticleSystem> particles_WinAll                           = new List<PhantomParticleSystem>( 16 );

        /// <summary>
        /// Slot k of each sample array holds the sample whose name ends in k + 1. For example,
        /// samples_win[0] is win1 and samples_win[15] is win16. Each array's length equals the
        /// number of names loaded into it, so adding a name needs both a longer array and a new
        /// assignment in InitializeAssets.
        /// </summary>
        public PhantomSample[]              samples_win                                = new PhantomSample[ 16 ];
        public PhantomSample[]              samples_fx_big_heart_count                 = new PhantomSample[ 15 ];
        public PhantomSample[]              samples_fx_heart_to_top_box_whoosh         = new PhantomSample[ 4 ];
        public PhantomSample[]              samples_fx_heart_trigs                     = new PhantomSample[ 5 ];
        public PhantomSample[]              samples_fx_hyperspins                      = new PhantomSample[ 3 ];
        public PhantomSample[]              samples_fx_scatters                        = new PhantomSample[ 3 ];

        /// <summary>
        /// Each single sample starts as an empty PhantomSample from its initializer and is replaced
        /// in InitializeAssets. Many of them use the same names as the array entries above, but
        /// each one is fetched by its own GetPhantomSample call.
        /// </summary>
        public PhantomSample                sample_BellMedium1                          = new PhantomSample();
        public PhantomSample                sample_feature_intro                        = new PhantomSample();
        public PhantomSample                sample_feature_loop                         = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_1                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_10                = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_11                = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_12                = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_13                = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_14                = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_15                = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_2                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_3                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_4                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_5                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_6                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_7                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_8                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_9                 = new PhantomSample();
        public PhantomSample                sample_fx_big_heart_count_jackpot           = new PhantomSample();
        public PhantomSample                sample_fx_draw_border                       = new PhantomSample();
        public PhantomSample                sample_fx_final_heart_to_top_box            = new PhantomSample();
        public PhantomSample                sample_fx_gold_heart_appear                 = new PhantomSample();
        public PhantomSample                sample_fx_gold_heart_remove                 = new PhantomSample();
        public PhantomSample                sample_fx_heart_14_anticipation_reel_5      = new PhantomSample();
        public PhantomSample                sample_fx_heart_cluster                     = new PhantomSample();
        public PhantomSample                sample_fx_heart_connect                     = new PhantomSample();
        public PhantomSample                sample_fx_heart_count                       = new PhantomSample();
        public PhantomSample                sample_fx_heart_count_15_A                  = new PhantomSample();
        public PhantomSample                sample_fx_heart_count_15_B                  = new PhantomSample();
        public PhantomSample                sample_fx_heart_count_15_C                  = new PhantomSample();
        public PhantomSample                sample_fx_heart_feature_intro_burst_short   = new PhantomSample();
        public PhantomSample                sample_fx_heart_no_connect                  = new PhantomSample();
        public PhantomSample                sample_fx_heart_to_top_box_whoosh_1         = new PhantomSample();
        public PhantomSample                sample_fx_heart_to_top_box_whoosh_2         = new PhantomSample();
        public PhantomSample                sample_fx_heart_to_top_box_whoosh_3         = new PhantomSample();
        public PhantomSample                sample_fx_heart_to_top_box_whoosh_4         = new PhantomSample();
        public PhantomSample                sample_fx_heart_trig_1                      = new PhantomSample();
        public PhantomSample                sample_fx_heart_trig_2                      = new PhantomSample();
        public PhantomSample                sample_fx_heart_trig_3                      = new PhantomSample();
        public PhantomSample                sample_fx_heart_trig_4                      = new PhantomSample();
        public PhantomSample                sample_fx_heart_trig_5                      = new PhantomSample();
        public PhantomSample                sample_fx_heart_trigger                     = new PhantomSample();
        public PhantomSample                sample_fx_hyperspin_1                       = new PhantomSample();
        public PhantomSample                sample_fx_hyperspin_2                       = new PhantomSample();
        public PhantomSample                sample_fx_hyperspin_3                       = new PhantomSample();
        public PhantomSample                sample_fx_lock                              = new PhantomSample();
        public PhantomSample                sample_fx_lock_15_count                     = new PhantomSample();
        public PhantomSample                sample_fx_scatter_1                         = new PhantomSample();
        public PhantomSample                sample_fx_scatter_2                         = new PhantomSample();
        public PhantomSample                sample_fx_scatter_3                         = new PhantomSample();
        public PhantomSample                sample_fx_spins_reset                       = new PhantomSample();
        public PhantomSample                sample_fx_start_spin                        = new PhantomSample();
        public PhantomSample                sample_fx_tally_initiation                  = new PhantomSample();
        public PhantomSample                sample_goldbar_move                         = new PhantomSample();
        public PhantomSample                sample_hopperCoins                          = new PhantomSample();
        public PhantomSample                sample_intro_music_heart_to_heart_feature_loop  = new PhantomSample();
        public PhantomSample                sample_jackpot_grand_music                  = new PhantomSample();
        public PhantomSample                sample_jackpot_major_music                  = new PhantomSample();
        public PhantomSample                sample_LLD_GameIntro                        = new PhantomSample();
        public PhantomSample                sample_music_heart_to_heart_feature_loop    = new PhantomSample();
        public PhantomSample                sample_reel_stop                            = new PhantomSample();
        public PhantomSample                sample_win1                                 = new PhantomSample();
        public PhantomSample                sample_win10                                = new PhantomSample();
        public PhantomSample                sample_win11                                = new PhantomSample();
        public PhantomSample                sample_win12                                = new PhantomSample();
        public PhantomSample                sample_win13                                = new PhantomSample();
        public PhantomSample                sample_win14                                = new PhantomSample();
        public PhantomSample                sample_win15                                = new PhantomSample();
        public PhantomSample                sample_win16                                = new PhantomSample();
        public PhantomSample                sample_win2                                 = new PhantomSample();
        public PhantomSample                sample_win3                                 = new PhantomSample();
        public PhantomSample                sample_win4                                 = new PhantomSample();
        public PhantomSample                sample_win5                                 = new PhantomSample();
        public PhantomSample                sample_win6                                 = new PhantomSample();
        public PhantomSample                sample_win7                                 = new PhantomSample();
        public PhantomSample                sample_win8                                 = new PhantomSample();
        public PhantomSample                sample_win9                                 = new PhantomSample();
        /// <summary>
        /// Assigned at the very end of InitializeAssets. Most builders below place their result at
        /// coordLoader_Slot.GetMidPoint(0), so calling them before InitializeAssets finishes would
        /// dereference a null loader.
        /// </summary>
        public CoordLoader                  coordLoader_Slot;
        /// <summary>
        /// GetMathLoader is called with no key, unlike GetCoordLoader, which takes the key
        /// LockItLinkDiamondsUNITY.
        /// </summary>
        public MathLoader                   mathLoader_Slot;

        // AssetMap
        public LockitLinkHolidayDiamondsAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
        : base(pBundle, stageWidth, stageHeight, true)
        {
            // We made the property above true, because of our use of string keys in some cases.
        }

        // InitializeAssets
        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            
            // Non-AE colors
            color_BlueHeart = new PhantomColor( 0.23529412f, 0.7372549f, 1.0f, 1.0f );
            // The second and third colors are set next to the blue one. Each is made from four
            // floats in the 0 to 1 range, and nothing in this class changes them afterwards.
            color_RedHeart  = new PhantomColor( 0.99215686f, 0.25490198f, 0.7764706f, 1.0f );
            color_GoldHeart = new PhantomColor( 1.0f, 0.7529412f, 0.0f, 1.0f );

            // Phantom Fonts
            font_BigWin = GetPhantomFont( "Font1", "BigWin_" );
            // All four fonts come from the Font1 resource and differ only in the second argument
            // passed to GetPhantomFont.
            font_Heart  = GetPhantomFont( "Font1", "Heart_" );
            font_Tally  = GetPhantomFont( "Font1", "Tally_" );
            font_Banner = GetPhantomFont( "Font1", "Banner_" );

            // IMPORTANT -- animTileMap_MainStaticSymbols MUST go in the order of the sprites.
            animTileMap_MainStaticSymbols = new AnimatingTileMap[ 18 ];
            // The array index is the symbol id that the other methods take. Id 13 is SymHeart, and
            // ids 14 to 17 all show SymHeartGold; these match the four banner cases in
            // GetGoldHeartJackpotVersion and GetHeartTriggerAnimation. The array must keep 18
            // entries, one for each id from 0 to 17.
            string[] array_animTileMap_MainStaticSymbols_0  = new string[] { "SymWildA" };
            string[] array_animTileMap_MainStaticSymbols_1  = new string[] { "SymWildB" };
            string[] array_animTileMap_MainStaticSymbols_2  = new string[] { "SymWildC" };
            string[] array_animTileMap_MainStaticSymbols_3  = new string[] { "SymA" };
            string[] array_animTileMap_MainStaticSymbols_4  = new string[] { "SymB" };
            string[] array_animTileMap_MainStaticSymbols_5  = new string[] { "SymC" };
            string[] array_animTileMap_MainStaticSymbols_6  = new string[] { "SymD" };
            string[] array_animTileMap_MainStaticSymbols_7  = new string[] { "SymE" };
            string[] array_animTileMap_MainStaticSymbols_8  = new string[] { "SymF" };
            string[] array_animTileMap_MainStaticSymbols_9  = new string[] { "SymG" };
            string[] array_animTileMap_MainStaticSymbols_10 = new string[] { "SymH" };
            string[] array_animTileMap_MainStaticSymbols_11 = new string[] { "SymI" };
            string[] array_animTileMap_MainStaticSymbols_12 = new string[] { "SymScatter" };
            string[] array_animTileMap_MainStaticSymbols_13 = new string[] { "SymHeart" };
            string[] array_animTileMap_MainStaticSymbols_14 = new string[] { "SymHeartGold" };
            string[] array_animTileMap_MainStaticSymbols_15 = new string[] { "SymHeartGold" };
            string[] array_animTileMap_MainStaticSymbols_16 = new string[] { "SymHeartGold" };
            string[] array_animTileMap_MainStaticSymbols_17 = new string[] { "SymHeartGold" };
            
            // Each entry wraps a one-key tile map, the same two steps that
            // CreateAnimatingTileMapForSymbol performs for the Lock It array. Entries 14 to 17 are
            // separate AnimatingTileMap objects even though they use the same key.
            animTileMap_MainStaticSymbols[ 0 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_0 ) );
            animTileMap_MainStaticSymbols[ 1 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_1 ) );
            animTileMap_MainStaticSymbols[ 2 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_2 ) );
            animTileMap_MainStaticSymbols[ 3 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_3 ) );
            animTileMap_MainStaticSymbols[ 4 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_4 ) );
            animTileMap_MainStaticSymbols[ 5 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_5 ) );
            animTileMap_MainStaticSymbols[ 6 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_6 ) );
            animTileMap_MainStaticSymbols[ 7 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_7 ) );
            animTileMap_MainStaticSymbols[ 8 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_8 ) );
            animTileMap_MainStaticSymbols[ 9 ]  = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_9 ) );
            animTileMap_MainStaticSymbols[ 10 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_10 ) );
            animTileMap_MainStaticSymbols[ 11 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_11 ) );
            animTileMap_MainStaticSymbols[ 12 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_12 ) );
            animTileMap_MainStaticSymbols[ 13 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_13 ) );
            animTileMap_MainStaticSymbols[ 14 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_14 ) );
            animTileMap_MainStaticSymbols[ 15 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_15 ) );
            animTileMap_MainStaticSymbols[ 16 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_16 ) );
            animTileMap_MainStaticSymbols[ 17 ] = new AnimatingTileMap( GetPhantomTileMap( array_animTileMap_MainStaticSymbols_17 ) );
            
            // IMPORTANT -- animTileMap_LockItSymbols MUST go in the order of the sprites. LISym and Sym counts add up to 18, don't worry that the first 13 don't have an LI.
            animTileMap_LockItSymbols = new AnimatingTileMap[ 18 ];
            // Uses the same 18 ids as animTileMap_MainStaticSymbols. Ids 3 to 11 and 13 use LISym
            // keys, while ids 0 to 2, 12 and 14 to 17 reuse the base keys. For example, id 5 draws
            // SymC in the base map and LISymC here.
            animTileMap_LockItSymbols[ 0 ]  = CreateAnimatingTileMapForSymbol("SymWildA");
            animTileMap_LockItSymbols[ 1 ]  = CreateAnimatingTileMapForSymbol("SymWildB");
            animTileMap_LockItSymbols[ 2 ]  = CreateAnimatingTileMapForSymbol("SymWildC");
            animTileMap_LockItSymbols[ 3 ]  = CreateAnimatingTileMapForSymbol("LISymA");
            animTileMap_LockItSymbols[ 4 ]  = CreateAnimatingTileMapForSymbol("LISymB");
            animTileMap_LockItSymbols[ 5 ]  = CreateAnimatingTileMapForSymbol("LISymC");
            animTileMap_LockItSymbols[ 6 ]  = CreateAnimatingTileMapForSymbol("LISymD");
            animTileMap_LockItSymbols[ 7 ]  = CreateAnimatingTileMapForSymbol("LISymE");
            animTileMap_LockItSymbols[ 8 ]  = CreateAnimatingTileMapForSymbol("LISymF");
            animTileMap_LockItSymbols[ 9 ]  = CreateAnimatingTileMapForSymbol("LISymG");
            animTileMap_LockItSymbols[ 10 ] = CreateAnimatingTileMapForSymbol("LISymH");
            animTileMap_LockItSymbols[ 11 ] = CreateAnimatingTileMapForSymbol("LISymI");
            animTileMap_LockItSymbols[ 12 ] = CreateAnimatingTileMapForSymbol("SymScatter");
            animTileMap_LockItSymbols[ 13 ] = CreateAnimatingTileMapForSymbol("LISymHeart");
            animTileMap_LockItSymbols[ 14 ] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            animTileMap_LockItSymbols[ 15 ] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            animTileMap_LockItSymbols[ 16 ] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            animTileMap_LockItSymbols[ 17 ] = CreateAnimatingTileMapForSymbol("SymHeartGold");
            
            // AnimatingAEComposition
            aeComp_LI_LongTransition_AECompData               = GetAeComposition( "LI_LongTransition_AECompData" );
            // Each composition is looked up by its field name with the aeComp_ prefix removed. The
            // later methods either clone these templates or change them in place, so keys changed
            // here affect every builder that uses them.
            aeComp_Backgrounds_BGBkg_AECompData               = GetAeComposition( "Backgrounds_BGBkg_AECompData" );
            aeComp_Backgrounds_FSBkg_AECompData               = GetAeComposition( "Backgrounds_FSBkg_AECompData" );
            aeComp_Backgrounds_LIBkg_AECompData               = GetAeComposition( "Backgrounds_LIBkg_AECompData" );
            aeComp_Backgrounds_LIReelFrame_AECompData         = GetAeComposition( "Backgrounds_LIReelFrame_AECompData" );
            aeComp_Backgrounds_ReelFrame_AECompData           = GetAeComposition( "Backgrounds_ReelFrame_AECompData" );
            aeComp_FS_StartIntro_AECompData                   = GetAeComposition( "FS_StartIntro_AECompData" );
            aeComp_FS_StartLoop_AECompData                    = GetAeComposition( "FS_StartLoop_AECompData" );
            aeComp_FS_TransitionClipped_AECompData            = GetAeComposition( "FS_TransitionClipped_AECompData" );
            aeComp_FS_Transition_AECompData                   = GetAeComposition( "FS_Transition_AECompData" );
            aeComp_LI_TallyGrow_AECompData                    = GetAeComposition( "LI_TallyGrow_AECompData" );
            aeComp_LI_TallyIdleLarge_AECompData               = GetAeComposition( "LI_TallyIdleLarge_AECompData" );
            aeComp_LI_TallyIdleSmall_AECompData               = GetAeComposition( "LI_TallyIdleSmall_AECompData" );
            aeComp_LI_TallyStart_AECompData                   = GetAeComposition( "LI_TallyStart_AECompData" );
            aeComp_LI_Transition_AECompData                   = GetAeComposition( "LI_Transition_AECompData" );
            aeComp_Spin_Five_AECompData                       = GetAeComposition( "Spin_Five_AECompData" );
            aeComp_Spin_IntroFive_AECompData                  = GetAeComposition( "Spin_IntroFive_AECompData" );
            aeComp_Spin_IntroFour_AECompData                  = GetAeComposition( "Spin_IntroFour_AECompData" );
            aeComp_Spin_IntroThree_AECompData                 = GetAeComposition( "Spin_IntroThree_AECompData" );
            aeComp_Spin_One_AECompData                        = GetAeComposition( "Spin_One_AECompData" );
            aeComp_Spin_StaticFive_AECompData                 = GetAeComposition( "Spin_StaticFive_AECompData" );
            aeComp_Spin_StaticFour_AECompData                 = GetAeComposition( "Spin_StaticFour_AECompData" );
            aeComp_Spin_StaticThree_AECompData                = GetAeComposition( "Spin_StaticThree_AECompData" );
            aeComp_Spin_Four_AECompData                       = GetAeComposition( "Spin_Four_AECompData" );
            aeComp_Spin_Three_AECompData                      = GetAeComposition( "Spin_Three_AECompData" );
            aeComp_Spin_Two_AECompData                        = GetAeComposition( "Spin_Two_AECompData" );
            aeComp_Sym_GoldHeartFly_AECompData                = GetAeComposition( "Sym_GoldHeartFly_AECompData" );
            aeComp_Sym_GoldHeartIntro_AECompData              = GetAeComposition( "Sym_GoldHeartIntro_AECompData" );
            aeComp_Sym_HeartBkg_AECompData                    = GetAeComposition( "Sym_HeartBkg_AECompData" );
            aeComp_Sym_HeartFlash_AECompData                  = GetAeComposition( "Sym_HeartFlash_AECompData" );
            aeComp_Sym_HeartFly_AECompData                    = GetAeComposition( "Sym_HeartFly_AECompData" );
            aeComp_Sym_HeartIntro_AECompData                  = GetAeComposition( "Sym_HeartIntro_AECompData" );
            aeComp_Sym_HeartJoin_AECompData                   = GetAeComposition( "Sym_HeartJoin_AECompData" );
            aeComp_Sym_HeartLand_AECompData                   = GetAeComposition( "Sym_HeartLand_AECompData" );
            aeComp_Sym_HeartPulse_AECompData                  = GetAeComposition( "Sym_HeartPulse_AECompData" );
            aeComp_Sym_RedHeartIntro_AECompData               = GetAeComposition( "Sym_RedHeartIntro_AECompData" );
            aeComp_Sym_Scatter_AECompData                     = GetAeComposition( "Sym_Scatter_AECompData" );
            aeComp_Sym_SymHeartGoldStatic_AECompData          = GetAeComposition( "Sym_SymHeartGoldStatic_AECompData" );
            aeComp_Sym_Wild1Down_AECompData                   = GetAeComposition( "Sym_Wild1Down_AECompData" );
            aeComp_Sym_Wild1Up_AECompData                     = GetAeComposition( "Sym_Wild1Up_AECompData" );
            aeComp_Sym_Wild2Down_AECompData                   = GetAeComposition( "Sym_Wild2Down_AECompData" );
            aeComp_Sym_Wild2Up_AECompData                     = GetAeComposition( "Sym_Wild2Up_AECompData" );
            aeComp_Sym_WildStaticA_AECompData                 = GetAeComposition( "Sym_WildStaticA_AECompData" );
            aeComp_Sym_WildStaticB_AECompData                 = GetAeComposition( "Sym_WildStaticB_AECompData" );
            aeComp_Sym_WildStaticC_AECompData                 = GetAeComposition( "Sym_WildStaticC_AECompData" );
            aeComp_Sym_Wild_AECompData                        = GetAeComposition( "Sym_Wild_AECompData" );
            ae_RopeLock                                       = GetAeComposition( "LockIt_Feature_Lock_AECompData" );
            aeComp_Banners_GrandLoop_AECompData               = GetAeComposition( "Banners_GrandLoop_AECompData" );
            aeComp_Banners_GrandIntro_AECompData              = GetAeComposition( "Banners_GrandIntro_AECompData" );
            aeComp_Banners_MajorLoop_AECompData               = GetAeComposition( "Banners_MajorLoop_AECompData" );
            aeComp_Banners_MajorIntro_AECompData              = GetAeComposition( "Banners_MajorIntro_AECompData" );
            aeComp_Tally_AECompData                           = GetAeComposition( "Tally_AECompData" );
            
            // The loop runs i from 0 to 4 and asks GetNumberString for i + 1, so i = 2 builds the
            // key Spin_Three_AECompData. A length above 5 would request a key with an empty word
            // in the middle, because GetNumberString maps only 1 to 5.
            aeComps_SpinStreak_GamesRemaining = new AnimatingAEComposition[ 5 ];
            for ( int i = 0; i < aeComps_SpinStreak_GamesRemaining.Length; i++ )
            {
                aeComps_SpinStreak_GamesRemaining[ i ] = GetAeComposition( "Spin_" + GetNumberString( i + 1 ) + "_AECompData" );
            }
            
            // This loop must stay after aeComp_Sym_Wild_AECompData is assigned, because each of
            // its three passes clones that field. A null field here would throw a
            // NullReferenceException on Clone.
            for ( int jLoop = 0; jLoop < 3; jLoop++ )
            {
                AnimatingAEComposition aeComp_Sym_Wild_AECompData_New = aeComp_Sym_Wild_AECompData.Clone();
                aeComps_GoldIngotPayingAnimations.Add( aeComp_Sym_Wild_AECompData_New );
            }
            
            // Particle Systems
            particle_LITransLong                      = GetParticleSystem( "LITransLong" );
            particle_FSTrans                          = GetParticleSystem( "FSTrans" );
            particle_HeartLand                        = GetParticleSystem( "HeartLand" );
            particle_LITrans                          = GetParticleSystem( "LITrans" );
            particle_SpinMax                          = GetParticleSystem( "SpinMax" );
            particle_SpinMeter                        = GetParticleSystem( "SpinMeter" );
            particle_Start                            = GetParticleSystem( "Start" );
            particle_StartFrameLoop                   = GetParticleSystem( "StartFrameLoop" );
            particle_StartIntro                       = GetParticleSystem( "StartIntro" );
            particle_StartLoop                        = GetParticleSystem( "StartLoop" );
            particle_Wild                             = GetParticleSystem( "Wild" );
            particle_Coins                            = GetParticleSystem( "Coins" );
            particle_WinAll                           = GetParticleSystem( "WinAll" );
            particle_Banner                           = GetParticleSystem( "Banner" );
            particle_WinAllChain                      = GetParticleSystem( "WinAllChain" );

            // We are replacing this layer index on the animating composition for the banner loop, it's index 19 and named particle_Banner
            PhantomSprite particle_BannerSprite;
            // Each banner loop template gets its own particle sprite, built from a separate clone
            // of particle_Banner at a default PhantomPoint. These changes land on the stored
            // templates, so the clones taken later in GetGrandBannerLoopSprite and
            // GetMajorBannerLoopSprite start from them before their own layer 19 replacement.
            particle_BannerSprite = PhantomSpriteFactory.CreateParticleSprite( particle_Banner.Clone(), new PhantomPoint(), 1, true, true );
            aeComp_Banners_GrandLoop_AECompData.ReplaceLayerWithPhantomSprite( 19, particle_BannerSprite, false ); // Must force show
            particle_BannerSprite = PhantomSpriteFactory.CreateParticleSprite( particle_Banner.Clone(), new PhantomPoint(), 1, true, true );
            aeComp_Banners_MajorLoop_AECompData.ReplaceLayerWithPhantomSprite( 19, particle_BannerSprite, false ); // Must force show
            
            // This is set on the two stored templates; the banner loop getters set it again on
            // their clones.
            aeComp_Banners_GrandLoop_AECompData.SetAttachedLayersToAnimateSimultaneously( true );
            aeComp_Banners_MajorLoop_AECompData.SetAttachedLayersToAnimateSimultaneously( true );

            // Samples
            samples_win[ 0 ]                                        = GetPhantomSample( "win1", true );
            samples_win[ 1 ]                                        = GetPhantomSample( "win2", true );
            samples_win[ 2 ]                                        = GetPhantomSample( "win3", true );
            samples_win[ 3 ]                                        = GetPhantomSample( "win4", true );
            samples_win[ 4 ]                                        = GetPhantomSample( "win5", true );
            samples_win[ 5 ]                                        = GetPhantomSample( "win6", true );
            samples_win[ 6 ]                                        = GetPhantomSample( "win7", true );
            samples_win[ 7 ]                                        = GetPhantomSample( "win8", true );
            samples_win[ 8 ]                                        = GetPhantomSample( "win9", true );
            samples_win[ 9 ]                                        = GetPhantomSample( "win10", true );
            samples_win[ 10 ]                                       = GetPhantomSample( "win11", true );
            samples_win[ 11 ]                                       = GetPhantomSample( "win12", true );
            samples_win[ 12 ]                                       = GetPhantomSample( "win13", true );
            samples_win[ 13 ]                                       = GetPhantomSample( "win14", true );
            samples_win[ 14 ]                                       = GetPhantomSample( "win15", true );
            samples_win[ 15 ]                                       = GetPhantomSample( "win16", true );
            samples_fx_big_heart_count[ 0 ]                         = GetPhantomSample( "fx_big_heart_count_1", true );
            samples_fx_big_heart_count[ 1 ]                         = GetPhantomSample( "fx_big_heart_count_2", true );
            samples_fx_big_heart_count[ 2 ]                         = GetPhantomSample( "fx_big_heart_count_3", true );
            samples_fx_big_heart_count[ 3 ]                         = GetPhantomSample( "fx_big_heart_count_4", true );
            samples_fx_big_heart_count[ 4 ]                         = GetPhantomSample( "fx_big_heart_count_5", true );
            samples_fx_big_heart_count[ 5 ]                         = GetPhantomSample( "fx_big_heart_count_6", true );
            samples_fx_big_heart_count[ 6 ]                         = GetPhantomSample( "fx_big_heart_count_7", true );
            samples_fx_big_heart_count[ 7 ]                         = GetPhantomSample( "fx_big_heart_count_8", true );
            samples_fx_big_heart_count[ 8 ]                         = GetPhantomSample( "fx_big_heart_count_9", true );
            samples_fx_big_heart_count[ 9 ]                         = GetPhantomSample( "fx_big_heart_count_10", true );
            samples_fx_big_heart_count[ 10 ]                        = GetPhantomSample( "fx_big_heart_count_11", true );
            samples_fx_big_heart_count[ 11 ]                        = GetPhantomSample( "fx_big_heart_count_12", true );
            samples_fx_big_heart_count[ 12 ]                        = GetPhantomSample( "fx_big_heart_count_13", true );
            samples_fx_big_heart_count[ 13 ]                        = GetPhantomSample( "fx_big_heart_count_14", true );
            samples_fx_big_heart_count[ 14 ]                        = GetPhantomSample( "fx_big_heart_count_15", true );
            samples_fx_heart_to_top_box_whoosh[ 0 ]                 = GetPhantomSample( "fx_heart_to_top_box_whoosh_1", true );
            samples_fx_heart_to_top_box_whoosh[ 1 ]                 = GetPhantomSample( "fx_heart_to_top_box_whoosh_2", true );
            samples_fx_heart_to_top_box_whoosh[ 2 ]                 = GetPhantomSample( "fx_heart_to_top_box_whoosh_3", true );
            samples_fx_heart_to_top_box_whoosh[ 3 ]                 = GetPhantomSample( "fx_heart_to_top_box_whoosh_4", true );
            samples_fx_heart_trigs[ 0 ]                             = GetPhantomSample( "fx_heart_trig_1", true );
            samples_fx_heart_trigs[ 1 ]                             = GetPhantomSample( "fx_heart_trig_2", true );
            samples_fx_heart_trigs[ 2 ]                             = GetPhantomSample( "fx_heart_trig_3", true );
            samples_fx_heart_trigs[ 3 ]                             = GetPhantomSample( "fx_heart_trig_4", true );
            samples_fx_heart_trigs[ 4 ]                             = GetPhantomSample( "fx_heart_trig_5", true );
            samples_fx_hyperspins[ 0 ]                              = GetPhantomSample( "fx_hyperspin_1", true );
            samples_fx_hyperspins[ 1 ]                              = GetPhantomSample( "fx_hyperspin_2", true );
            samples_fx_hyperspins[ 2 ]                              = GetPhantomSample( "fx_hyperspin_3", true );
            samples_fx_scatters[ 0 ]                                = GetPhantomSample( "fx_scatter_1", true );
            samples_fx_scatters[ 1 ]                                = GetPhantomSample( "fx_scatter_2", true );
            samples_fx_scatters[ 2 ]                                = GetPhantomSample( "fx_scatter_3", true );

            // These single fields are filled by their own calls even where a name repeats an array
            // entry. For example, fx_scatter_1 is fetched once into samples_fx_scatters[0] and
            // again into sample_fx_scatter_1.
            sample_BellMedium1                          = GetPhantomSample( "BellMedium1", true );
            sample_feature_intro                        = GetPhantomSample( "feature_intro", true );
            sample_feature_loop                         = GetPhantomSample( "feature_loop", true );
            sample_fx_big_heart_count_1                 = GetPhantomSample( "fx_big_heart_count_1", true );
            sample_fx_big_heart_count_10                = GetPhantomSample( "fx_big_heart_count_10", true );
            sample_fx_big_heart_count_11                = GetPhantomSample( "fx_big_heart_count_11", true );
            sample_fx_big_heart_count_12                = GetPhantomSample( "fx_big_heart_count_12", true );
            sample_fx_big_heart_count_13                = GetPhantomSample( "fx_big_heart_count_13", true );
            sample_fx_big_heart_count_14                = GetPhantomSample( "fx_big_heart_count_14", true );
            sample_fx_big_heart_count_15                = GetPhantomSample( "fx_big_heart_count_15", true );
            sample_fx_big_heart_count_2                 = GetPhantomSample( "fx_big_heart_count_2", true );
            sample_fx_big_heart_count_3                 = GetPhantomSample( "fx_big_heart_count_3", true );
            sample_fx_big_heart_count_4                 = GetPhantomSample( "fx_big_heart_count_4", true );
            sample_fx_big_heart_count_5                 = GetPhantomSample( "fx_big_heart_count_5", true );
            sample_fx_big_heart_count_6                 = GetPhantomSample( "fx_big_heart_count_6", true );
            sample_fx_big_heart_count_7                 = GetPhantomSample( "fx_big_heart_count_7", true );
            sample_fx_big_heart_count_8                 = GetPhantomSample( "fx_big_heart_count_8", true );
            sample_fx_big_heart_count_9                 = GetPhantomSample( "fx_big_heart_count_9", true );
            sample_fx_big_heart_count_jackpot           = GetPhantomSample( "fx_big_heart_count_jackpot", true );
            sample_fx_draw_border                       = GetPhantomSample( "fx_draw_border", true );
            sample_fx_final_heart_to_top_box            = GetPhantomSample( "fx_final_heart_to_top_box", true );
            sample_fx_gold_heart_appear                 = GetPhantomSample( "fx_gold_heart_appear", true );
            sample_fx_gold_heart_remove                 = GetPhantomSample( "fx_gold_heart_remove", true );
            sample_fx_heart_14_anticipation_reel_5      = GetPhantomSample( "fx_heart_14_anticipation_reel_5", true );
            sample_fx_heart_cluster                     = GetPhantomSample( "fx_heart_cluster", true );
            sample_fx_heart_connect                     = GetPhantomSample( "fx_heart_connect", true );
            sample_fx_heart_count                       = GetPhantomSample( "fx_heart_count", true );
            sample_fx_heart_count_15_A                  = GetPhantomSample( "fx_heart_count_15_A", true );
            sample_fx_heart_count_15_B                  = GetPhantomSample( "fx_heart_count_15_B", true );
            sample_fx_heart_count_15_C                  = GetPhantomSample( "fx_heart_count_15_C", true );
            sample_fx_heart_feature_intro_burst_short   = GetPhantomSample( "fx_heart_feature_intro_burst_short", true );
            sample_fx_heart_no_connect                  = GetPhantomSample( "fx_heart_no_connect", true );
            sample_fx_heart_to_top_box_whoosh_1         = GetPhantomSample( "fx_heart_to_top_box_whoosh_1", true );
            sample_fx_heart_to_top_box_whoosh_2         = GetPhantomSample( "fx_heart_to_top_box_whoosh_2", true );
            sample_fx_heart_to_top_box_whoosh_3         = GetPhantomSample( "fx_heart_to_top_box_whoosh_3", true );
            sample_fx_heart_to_top_box_whoosh_4         = GetPhantomSample( "fx_heart_to_top_box_whoosh_4", true );
            sample_fx_heart_trig_1                      = GetPhantomSample( "fx_heart_trig_1", true );
            sample_fx_heart_trig_2                      = GetPhantomSample( "fx_heart_trig_2", true );
            sample_fx_heart_trig_3                      = GetPhantomSample( "fx_heart_trig_3", true );
            sample_fx_heart_trig_4                      = GetPhantomSample( "fx_heart_trig_4", true );
            sample_fx_heart_trig_5                      = GetPhantomSample( "fx_heart_trig_5", true );
            sample_fx_heart_trigger                     = GetPhantomSample( "fx_heart_trigger", true );
            sample_fx_hyperspin_1                       = GetPhantomSample( "fx_hyperspin_1", true );
            sample_fx_hyperspin_2                       = GetPhantomSample( "fx_hyperspin_2", true );
            sample_fx_hyperspin_3                       = GetPhantomSample( "fx_hyperspin_3", true );
            sample_fx_lock                              = GetPhantomSample( "fx_lock", true );
            sample_fx_lock_15_count                     = GetPhantomSample( "fx_lock_15_count", true );
            sample_fx_scatter_1                         = GetPhantomSample( "fx_scatter_1", true );
            sample_fx_scatter_2                         = GetPhantomSample( "fx_scatter_2", true );
            sample_fx_scatter_3                         = GetPhantomSample( "fx_scatter_3", true );
            sample_fx_spins_reset                       = GetPhantomSample( "fx_spins_reset", true );
            sample_fx_start_spin                        = GetPhantomSample( "fx_start_spin", true );
            sample_fx_tally_initiation                  = GetPhantomSample( "fx_tally_initiation", true );
            sample_goldbar_move                         = GetPhantomSample( "goldbar_move", true );
            sample_hopperCoins                          = GetPhantomSample( "hopperCoins", true );
            sample_intro_music_heart_to_heart_feature_loop  = GetPhantomSample( "intro_music_heart_to_heart_feature_loop", true );
            sample_jackpot_grand_music                  = GetPhantomSample( "jackpot_grand_music", true );
            sample_jackpot_major_music                  = GetPhantomSample( "jackpot_major_music", true );
            sample_LLD_GameIntro                        = GetPhantomSample( "LLD_GameIntro", true );
            sample_music_heart_to_heart_feature_loop    = GetPhantomSample( "music_heart_to_heart_feature_loop", true );
            sample_reel_stop                            = GetPhantomSample( "reel_stop", true );
            sample_win1                                 = GetPhantomSample( "win1", true );
            sample_win10                                = GetPhantomSample( "win10", true );
            sample_win11                                = GetPhantomSample( "win11", true );
            sample_win12                                = GetPhantomSample( "win12", true );
            sample_win13                                = GetPhantomSample( "win13", true );
            sample_win14                                = GetPhantomSample( "win14", true );
            sample_win15                                = GetPhantomSample( "win15", true );
            sample_win16                                = GetPhantomSample( "win16", true );
            sample_win2                                 = GetPhantomSample( "win2", true );
            sample_win3                                 = GetPhantomSample( "win3", true );
            sample_win4                                 = GetPhantomSample( "win4", true );
            sample_win5                                 = GetPhantomSample( "win5", true );
            sample_win6                                 = GetPhantomSample( "win6", true );
            sample_win7                                 = GetPhantomSample( "win7", true );
            sample_win8                                 = GetPhantomSample( "win8", true );
            sample_win9                                 = GetPhantomSample( "win9", true );
            // These four textures are loaded once here. The three lock textures are then returned
            // as the same objects on every call to GetRopeHorizontalTexture,
            // GetRopeVerticalTexture and GetRopeCornerTexture.
            pTexture_LockCorners                        = GetPhantomTextureFromJSON( "LockCorners" );
            pTexture_LockSides                          = GetPhantomTextureFromJSON( "LockSides" );
            pTexture_LockTopBot                         = GetPhantomTextureFromJSON( "LockTopBot" );
            pTexture_LockItHeartSymbolBackground        = GetPhantomTextureFromJSON( "LIHeartBkg" );
            
            // Initialize before we set filter for agile color usage.
            CreatePoolOfHeartLandingParticles();
            CreatePoolOfWinAllParticles();

            // Coords and Math
            coordLoader_Slot        = GetCoordLoader( "LockItLinkDiamondsUNITY" );
            mathLoader_Slot         = GetMathLoader();
        }
                
        /// <summary>
        /// Maps 1 to 5 to the words One to Five, which are used to build composition keys. Any
        /// other value, such as 0 or 6, falls through the switch and returns string.Empty, which
        /// would turn the key into Spin__AECompData.
        /// </summary>
        String GetNumberString(int i)
        {
            string Result = string.Empty;

            switch(i)
            {
                case 1: Result = "One"; break;
                case 2: Result = "Two"; break;
                case 3: Result = "Three"; break;
                case 4: Result = "Four"; break;
                case 5: Result = "Five"; break;
            }

            return Result;
        }

        /// <summary>
        /// Puts the one symbol name in a single-element key array, fetches its tile map and wraps
        /// that map in a new AnimatingTileMap. Each call therefore yields a separate object, even
        /// for a repeated name such as SymHeartGold.
        /// </summary>
        private AnimatingTileMap CreateAnimatingTileMapForSymbol(string symbolName)
        {
            string[] symbolKeys = new string[1]{symbolName};
            PhantomTileMap symbolMap = GetPhantomTileMap(symbolKeys);
            AnimatingTileMap animSymbol = new AnimatingTileMap(symbolMap);
            return animSymbol;
        }

        ///////////////////////////////////////////////////////////////////////////////////
        // Function:  new PhantomSprite() CreateReelFrameSprite()  
        ///////////////////////////////////////////////////////////////////////////////////
        public PhantomSprite CreateReelFrameSprite( bool bIsBaseOrFreeGame )
        {
            // Passing true picks the base reel frame and false picks the Lock It reel frame.
            // Either template is cloned, so each call gets its own composition, centered at
            // GetMidPoint(0) with a fade level of 1.0.
            PhantomSprite reelFrameSprite = new PhantomSprite();
            if (bIsBaseOrFreeGame)
            {
                reelFrameSprite.CreateFromAnimatingComposition( aeComp_Backgrounds_ReelFrame_AECompData.Clone() );
            }
            else
            {
                reelFrameSprite.CreateFromAnimatingComposition( aeComp_Backgrounds_LIReelFrame_AECompData.Clone() );
            }
            reelFrameSprite.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            reelFrameSprite.SetFadeLevel( 1.0f );

            return reelFrameSprite;
        }

        public PhantomSprite GetGoldIngotPayingAnimation( int indexToRetrieve )
        {
            // Reads the pooled clone instead of cloning again, so the same index always returns a
            // sprite over the same composition. Only indexes 0 to 2 exist; any other value,
            // including a negative one, makes the List indexer throw ArgumentOutOfRangeException.
            AnimatingAEComposition aeComp_animated = aeComps_GoldIngotPayingAnimations[ indexToRetrieve ];
            // The loop flag is set on the pooled composition itself and stays set for any later
            // call with the same index.
            aeComp_animated.SetLoopFlag( true, -1 );

            PhantomSprite goldIngotPayingAnimation = new PhantomSprite();
            goldIngotPayingAnimation.CreateFromAnimatingComposition( aeComp_animated );
            goldIngotPayingAnimation.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            // Starts at a fade level of 0.0, unlike the reel frame, which starts at 1.0.
            goldIngotPayingAnimation.SetFadeLevel( 0.0f );

            return goldIngotPayingAnimation;
        }

        public AnimatingAEComposition GetGoldHeartJackpotVersion( int iSymbolEnum )
        {
            PhantomSprite banner = new PhantomSprite();
            // Ids 14 to 17 pick the Grand, Major, Minor and Mini banner textures in that order;
            // for example, 16 gives SymBannerMinor. Any other id logs a debug line and leaves
            // banner as the new, empty PhantomSprite, which is still positioned and put into layer
            // 1.
            switch(iSymbolEnum)
            {
                case 17: banner.CreateFromPhantomTexture( GetPhantomTextureFromJSON(  "SymBannerMini" ) ); break;
                case 16: banner.CreateFromPhantomTexture( GetPhantomTextureFromJSON(  "SymBannerMinor" ) ); break;
                case 15: banner.CreateFromPhantomTexture( GetPhantomTextureFromJSON(  "SymBannerMajor" ) ); break;
                case 14: banner.CreateFromPhantomTexture( GetPhantomTextureFromJSON(  "SymBannerGrand" ) ); break;
                default:
                    PhantomLog.Debug("GetGoldHeartJackpotVersion Switch Broken");
                break;
            }
            banner.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            banner.SetFadeLevel( 1.0f );

            // Works on a clone of the gold heart static template, so each call gets its own
            // composition with its own banner in layer 1. The method returns the composition
            // itself and does not wrap it in a sprite.
            AnimatingAEComposition aeComp_goldHeartJackpotVersion = aeComp_Sym_SymHeartGoldStatic_AECompData.Clone();
            aeComp_goldHeartJackpotVersion.ReplaceLayerWithPhantomSprite(1, banner, false);
            return aeComp_goldHeartJackpotVersion;
        }

        private void CreatePoolOfHeartLandingParticles()
        {
            // The loop runs while the index is below the capacity of 6 set in the field
            // initializer. Add does not grow a list's capacity until it is full, so exactly six
            // clones are made. A list built without a capacity argument would report Capacity 0
            // and get no clones.
            for ( int iLoop = 0; iLoop < particles_HeartLand.Capacity; iLoop++ )
            {
                particles_HeartLand.Add( particle_HeartLand.Clone() );
            }
        }

        private void CreatePoolOfWinAllParticles()
        {
            // Works the same way as the heart landing pool, but with a capacity of 16, which
            // yields sixteen clones of particle_WinAll.
            for ( int iLoop = 0; iLoop < particles_WinAll.Capacity; iLoop++ )
            {
                particles_WinAll.Add( particle_WinAll.Clone() );
            }
        }

        public PhantomSprite GetHeartLandingAnimationFromSymbolIndex( int iSymbolEnum )
        {
            // Each call clones the HeartLand template and makes its attached layers animate
            // together before wrapping it in a new sprite at a fade level of 1.0.
            PhantomSprite heartLanding                   = new PhantomSprite();
            
            AnimatingAEComposition aeComp_heartLanding = aeComp_Sym_HeartLand_AECompData.Clone();
            aeComp_heartLanding.SetAttachedLayersToAnimateSimultaneously( true );
            heartLanding.CreateFromAnimatingComposition( aeComp_heartLanding );
            heartLanding.SetFadeLevel( 1.0f );
            heartLanding.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );

            // Id 13, the SymHeart symbol in both tile maps, is tinted with color_BlueHeart, and
            // every other id gets color_GoldHeart. The tint is applied after
            // CreateFromAnimatingComposition and after positioning.
            if ( iSymbolEnum == 13 )
            {
                heartLanding.SetColor( color_BlueHeart ); 
            }
            else
            {
                heartLanding.SetColor( color_GoldHeart );
            }
			
            return heartLanding;
        }
		
		public PhantomSprite CreateHeartTransitionClipped()
		{
            // Works on the stored aeComp_FS_TransitionClipped_AECompData and not on a clone. Each
            // call therefore replaces layer 14 of that one template with a new sprite built
            // directly on particle_FSTrans, and then passes the template itself to
            // CreateAnimatingAECompSprite.
            PhantomSprite particle_FSTransSprite = PhantomSpriteFactory.CreateParticleSprite( particle_FSTrans, new PhantomPoint(), 1, true, true );
            aeComp_FS_TransitionClipped_AECompData.ReplaceLayerWithPhantomSprite( 14, particle_FSTransSprite, false );
            aeComp_FS_TransitionClipped_AECompData.SetAttachedLayersToAnimateSimultaneously( true );           
            PhantomSprite sprite_FSTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_FS_TransitionClipped_AECompData, new PhantomPoint(), 1 );			   
			return sprite_FSTrans;
		}
		
		public PhantomSprite CreateHeartTransition()
		{           			   
			// Passes the stored transition template to the factory as it is, without cloning or
			// changing it, together with a default PhantomPoint and 1.0f.
			PhantomSprite sprite_FSTrans = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_FS_Transition_AECompData, new PhantomPoint(), 1.0f );			   
			return sprite_FSTrans;
		}

        public PhantomSprite GetTransitionIntoRespinAnimation()
        {
            // Clones the Lock It transition template and puts into layer 129 a sprite built
            // straight from particle_LITrans at a fade level of 1.0; the outer sprite starts at
            // 0.0. The particle template is not cloned, so the sprites from repeated calls are all
            // built on that one particle system.
            PhantomSprite transitionIntoRespinAnimation = new PhantomSprite();
            PhantomSprite sprite_LITrans                = new PhantomSprite();

            AnimatingAEComposition aeComp_transitionIntoRespin = aeComp_LI_Transition_AECompData.Clone();
            sprite_LITrans.CreateFromParticleSystem( particle_LITrans );
            sprite_LITrans.SetFadeLevel( 1.0f );
            aeComp_transitionIntoRespin.SetAttachedLayersToAnimateSimultaneously( true );
            aeComp_transitionIntoRespin.ReplaceLayerWithPhantomSprite( 129, sprite_LITrans, false );
            transitionIntoRespinAnimation.CreateFromAnimatingComposition( aeComp_transitionIntoRespin );
            transitionIntoRespinAnimation.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            transitionIntoRespinAnimation.SetFadeLevel( 0.0f );

            return transitionIntoRespinAnimation;
        }

        public PhantomSprite GetLongTransitionIntoRespinAnimation()
        {
            // Builds the same way as GetTransitionIntoRespinAnimation, but uses the long
            // transition composition and particle_LITransLong, with the same layer index 129.
            PhantomSprite longTransitionIntoRespinAnimation = new PhantomSprite();
            PhantomSprite sprite_LITransLong                = new PhantomSprite();

            AnimatingAEComposition aeComp_longTransition = aeComp_LI_LongTransition_AECompData.Clone();
            sprite_LITransLong.CreateFromParticleSystem( particle_LITransLong );
            sprite_LITransLong.SetFadeLevel( 1.0f );
            aeComp_longTransition.SetAttachedLayersToAnimateSimultaneously( true );
            aeComp_longTransition.ReplaceLayerWithPhantomSprite( 129, sprite_LITransLong, false );
            longTransitionIntoRespinAnimation.CreateFromAnimatingComposition( aeComp_longTransition );
            longTransitionIntoRespinAnimation.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            longTransitionIntoRespinAnimation.SetFadeLevel( 0.0f );

            return longTransitionIntoRespinAnimation;
        }

        public PhantomSprite GetPressToStartIntroSprite() // AECompData
        {
            // Changes the stored start intro template in place: each call puts a new sprite over
            // particle_StartIntro into layer 16. The returned sprite is created at position 0.5,
            // 0.5 and then set to a fade level of 0.
            PhantomSprite starting = PhantomSpriteFactory.CreateParticleSprite( particle_StartIntro, new PhantomPoint(), 1, true, true );
            aeComp_FS_StartIntro_AECompData.ReplaceLayerWithPhantomSprite( 16, starting, false );
            aeComp_FS_StartIntro_AECompData.SetAttachedLayersToAnimateSimultaneously( true );
            PhantomSprite pressToStartIntroSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_FS_StartIntro_AECompData, new PhantomPoint(0.5f, 0.5f), 1 );
            pressToStartIntroSprite.SetFadeLevel(0);
            return pressToStartIntroSprite;
        }

        public PhantomSprite GetPressToStartLoopSprite() // AECompData
        {
            // Also changes the stored template in place. Layer 8 is filled from particle_StartLoop
            // and layer 1 from particle_StartFrameLoop, and then the template's own loop flag is
            // set. These settings remain on the template after the call returns.
            PhantomSprite particle_StartLoopSprite = PhantomSpriteFactory.CreateParticleSprite( particle_StartLoop, new PhantomPoint(), 1, true, true );
            aeComp_FS_StartLoop_AECompData.ReplaceLayerWithPhantomSprite( 8, particle_StartLoopSprite, false );
            PhantomSprite particle_StartFrameLoopSprite = PhantomSpriteFactory.CreateParticleSprite( particle_StartFrameLoop, new PhantomPoint(), 1, true, true );
            aeComp_FS_StartLoop_AECompData.ReplaceLayerWithPhantomSprite( 1, particle_StartFrameLoopSprite, false );
            aeComp_FS_StartLoop_AECompData.SetAttachedLayersToAnimateSimultaneously( true );

            aeComp_FS_StartLoop_AECompData.SetLoopFlag( true, -1f );
            PhantomSprite pressToStartLoopSprite = PhantomSpriteFactory.CreateAnimatingAECompSprite( aeComp_FS_StartLoop_AECompData, new PhantomPoint(0.5f, 0.5f), 1 );
            pressToStartLoopSprite.SetFadeLevel(0);
            return pressToStartLoopSprite;
        }

        ///////////////////
        // Rope

        public PhantomTexture GetRopeHorizontalTexture()
        {
            // The three rope getters return the shared texture fields as they are, with no new
            // lookup and no copy, so every caller gets the same three texture objects.
            return pTexture_LockTopBot;
        }

        public PhantomTexture GetRopeVerticalTexture()
        {
            return pTexture_LockSides;
        }

        public PhantomTexture GetRopeCornerTexture()
        {
            return pTexture_LockCorners;
        }

        public AnimatingAEComposition GetRopeLockAEComp()
        {
            // Returns a new clone on each call, so callers work with the returned composition and
            // not with ae_RopeLock itself.
            AnimatingAEComposition aeComp_RopeLock = ae_RopeLock.Clone();
            return aeComp_RopeLock;
        }

        ///////////////////
        // Lock It

        public PhantomTexture GetHeartSymbolTexture()
        {
            // Looks the SymHeart texture up on every call instead of keeping it in a field. It is
            // the same key used for the id 13 background in
            // GetHeartPulseAnimationForLockItFeature.
            PhantomTexture heartSymbolTexture = GetPhantomTextureFromJSON( "SymHeart" );
            return heartSymbolTexture;
        }
        
        /////////////////////////////////////////////

        public PhantomSprite GetLockItLinkMeterIntro( int iNumberOfHeartsThatTriggered ) // AECompData
        {
            // A count of 3, 4 or 5 picks an intro composition; for example, 4 rebuilds
            // sprite_MeterIntro from aeComp_Spin_IntroFour_AECompData. Any other count logs a
            // debug line and leaves the sprite with whatever composition the last call gave it.
            // The compositions are used without cloning.
            switch( iNumberOfHeartsThatTriggered )
            {
                case 3: sprite_MeterIntro.CreateFromAnimatingComposition( aeComp_Spin_IntroThree_AECompData ); break;
                case 4: sprite_MeterIntro.CreateFromAnimatingComposition( aeComp_Spin_IntroFour_AECompData ); break;
                case 5: sprite_MeterIntro.CreateFromAnimatingComposition( aeComp_Spin_IntroFive_AECompData ); break;
                default:
                    PhantomLog.Debug("GetLockItLinkMeterIntro Switch Broken");
                break;
            }
            sprite_MeterIntro.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            sprite_MeterIntro.SetFadeLevel( 0.0f );

            return sprite_MeterIntro;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetLockItLinkMeterStatic( int iNumberOfHeartsThatTriggered ) // AECompData
        {
            // Uses the Static compositions for counts 3 to 5 but writes into the same
            // sprite_MeterIntro as the intro method. Any other count logs a debug line and keeps
            // the previous composition.
            switch( iNumberOfHeartsThatTriggered )
            {
                case 3: sprite_MeterIntro.CreateFromAnimatingComposition( aeComp_Spin_StaticThree_AECompData ); break;
                case 4: sprite_MeterIntro.CreateFromAnimatingComposition( aeComp_Spin_StaticFour_AECompData ); break;
                case 5: sprite_MeterIntro.CreateFromAnimatingComposition( aeComp_Spin_StaticFive_AECompData ); break;
                default:
                    PhantomLog.Debug("GetLockItLinkMeterIntro Switch Broken");
                break;
            }
            sprite_MeterIntro.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            sprite_MeterIntro.SetFadeLevel( 0.0f );

            return sprite_MeterIntro;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetLockItLinkSmallTally() // AECompData
        {
            // Creates a new sprite on each call, but over the stored TallyStart template without
            // cloning it. The sprite is centered and set to a fade level of 0.
            PhantomSprite tally_grow = new PhantomSprite();
            tally_grow.CreateFromAnimatingComposition( aeComp_LI_TallyStart_AECompData );
            tally_grow.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            tally_grow.SetFadeLevel( 0.0f );

            return tally_grow;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetHeartPulseAnimationForLockItFeature( int iSymbolIndex )
        {
            // Id 13 uses the SymHeart background and HeartInsideRed for both inner layers; any
            // other id uses SymHeartGold and HeartInsideGold. The pulse and symbol sprites come
            // from the same texture name but are separate sprites, so each replaced layer gets its
            // own.
            PhantomSprite heart_background = new PhantomSprite();
            PhantomSprite heart_pulse      = new PhantomSprite();
            PhantomSprite heart_symbol     = new PhantomSprite();
            PhantomSprite heartPulseOutAni = new PhantomSprite();

            if ( iSymbolIndex == 13 ) // Red
            {
                heart_background    = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "SymHeart" ), coordLoader_Slot.GetMidPoint( 0 ), 1 );
                heart_pulse         = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "HeartInsideRed" ), coordLoader_Slot.GetMidPoint( 0 ), 1 );
                heart_symbol        = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "HeartInsideRed" ), coordLoader_Slot.GetMidPoint( 0 ), 1 );
            }
            else
            {
                heart_background = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "SymHeartGold" ), coordLoader_Slot.GetMidPoint( 0 ), 1 );
                heart_pulse      = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "HeartInsideGold" ), coordLoader_Slot.GetMidPoint( 0 ), 1 );
                heart_symbol     = PhantomSpriteFactory.CreateTextureSprite( GetPhantomTextureFromJSON( "HeartInsideGold" ), coordLoader_Slot.GetMidPoint( 0 ), 1 );
            }

            // Works on a clone and makes it loop with SetLoops(true), not with the SetLoopFlag
            // call the other methods use. Layers 0, 1 and 2 are then filled with the background,
            // pulse and symbol sprites.
            AnimatingAEComposition heart_PulseOutAE = aeComp_Sym_HeartPulse_AECompData.Clone();
            heart_PulseOutAE.SetAttachedLayersToAnimateSimultaneously( true );
            heart_PulseOutAE.SetLoops( true );

            // Use "if"s to replace AE heart pulse out animation with correct colored heart texture. 
            heart_PulseOutAE.ReplaceLayerWithPhantomSprite( 0, heart_background, false );
            heart_PulseOutAE.ReplaceLayerWithPhantomSprite( 1, heart_pulse, false );
            heart_PulseOutAE.ReplaceLayerWithPhantomSprite( 2, heart_symbol, false );

            // Create PhantomSprite to be retrieved.
            heartPulseOutAni.CreateFromAnimatingComposition( heart_PulseOutAE );
            // Unlike most builders here, the result gets no SetMidPosition or SetFadeLevel call;
            // instead, each of the three inner sprites was placed at GetMidPoint(0) when it was
            // created.
            return heartPulseOutAni;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetHeartLandAnimationForLockItFeature()  // aeComp_Sym_HeartJoin_AECompData
        {
            // Clones the HeartJoin composition. GetHeartLandingAnimationFromSymbolIndex is the
            // method that uses the HeartLand one. The result is centered and starts at a fade
            // level of 0.
            PhantomSprite heart_LandAni = new PhantomSprite();

            AnimatingAEComposition heart_LandAE = aeComp_Sym_HeartJoin_AECompData.Clone();
            heart_LandAni.CreateFromAnimatingComposition( heart_LandAE );
            heart_LandAni.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            heart_LandAni.SetFadeLevel( 0.0f );
            return heart_LandAni;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetHeartFlashForLockItFeature( int iSymbolIndex )
        {
            PhantomSprite heart_MajorFlash = new PhantomSprite();

            // Id 13 gets color_RedHeart and every other id gets color_GoldHeart. For id 13 this is
            // red, unlike the blue that GetHeartLandingAnimationFromSymbolIndex uses for the same
            // id.
            AnimatingAEComposition heart_MajorFlashAE = aeComp_Sym_HeartFlash_AECompData.Clone();


            if ( iSymbolIndex == 13 )
            {
                heart_MajorFlash.SetColor( color_RedHeart );
            }
            else
            {
                heart_MajorFlash.SetColor( color_GoldHeart );
            }

            heart_MajorFlash.CreateFromAnimatingComposition( heart_MajorFlashAE );
            heart_MajorFlash.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            heart_MajorFlash.SetFadeLevel( 0.0f );
            return heart_MajorFlash;
        }

        /////////////////////////////////////////////

        public AnimatingAEComposition GetHeartBackgroundAEComp()
        {
            // Returns a looping clone of the heart background template and leaves it to the caller
            // to wrap it in a sprite.
            AnimatingAEComposition heart_BackgroundAE = aeComp_Sym_HeartBkg_AECompData.Clone();
            heart_BackgroundAE.SetLoopFlag( true, -1 );
            return heart_BackgroundAE;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetHeartTriggerAnimation( int iSymbolIndex, PhantomSprite fontSprite )
        {
            PhantomSprite heartTriggerAnimationSprite = new PhantomSprite(); // This is our new sprite of the animation and images, not agile in function, since we pass in a PhantomSprite.

            PhantomSprite sprite_bannerGoldHeart = new PhantomSprite(); // Very specific to  Banners

            // Id 13 clones the red heart intro and puts the passed fontSprite into layer 9. Other
            // ids clone the gold heart intro and put a banner texture sprite into layer 2 instead,
            // so fontSprite is not used for them. The banners follow the same order as
            // GetGoldHeartJackpotVersion: 14 Grand, 15 Major, 16 Minor, 17 Mini.
            AnimatingAEComposition heartTrigger_AECompData;
            if ( iSymbolIndex == 13 )
            {
                heartTrigger_AECompData = aeComp_Sym_RedHeartIntro_AECompData.Clone();
                heartTrigger_AECompData.ReplaceLayerWithPhantomSprite( 9, fontSprite, false );
            }
            else
            {
                heartTrigger_AECompData = aeComp_Sym_GoldHeartIntro_AECompData.Clone();
                switch(iSymbolIndex)
                {
                    case 17: sprite_bannerGoldHeart = PhantomSpriteFactory.CreateTextureSprite(  GetPhantomTextureFromJSON( "SymBannerMini" ), coordLoader_Slot.GetMidPoint( 0 ), 1 ); break;
                    case 16: sprite_bannerGoldHeart = PhantomSpriteFactory.CreateTextureSprite(  GetPhantomTextureFromJSON( "SymBannerMinor" ), coordLoader_Slot.GetMidPoint( 0 ), 1 ); break;
                    case 15: sprite_bannerGoldHeart = PhantomSpriteFactory.CreateTextureSprite(  GetPhantomTextureFromJSON( "SymBannerMajor" ), coordLoader_Slot.GetMidPoint( 0 ), 1 ); break;
                    case 14: sprite_bannerGoldHeart = PhantomSpriteFactory.CreateTextureSprite(  GetPhantomTextureFromJSON( "SymBannerGrand" ), coordLoader_Slot.GetMidPoint( 0 ), 1 ); break;
                    // Any other non-13 id logs a debug line, and the empty sprite_bannerGoldHeart
                    // created at the top of the method still goes into layer 2.
                    default:
                        PhantomLog.Debug("GetHeartTriggerAnimation Switch Broken");
                    break;
                }
                heartTrigger_AECompData.ReplaceLayerWithPhantomSprite( 2, sprite_bannerGoldHeart, false );
            }
            heartTrigger_AECompData.SetAttachedLayersToAnimateSimultaneously( true );

            heartTriggerAnimationSprite.CreateFromAnimatingComposition( heartTrigger_AECompData );
            heartTriggerAnimationSprite.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            heartTriggerAnimationSprite.SetFadeLevel( 1.0f );

            return heartTriggerAnimationSprite;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetGrandBannerLoopSprite()
        {
            PhantomSprite grandBannerLoopSprite = new PhantomSprite();

            PhantomSprite sprite_particleEmitter;
            // Clones the Grand loop template, which InitializeAssets already gave a layer 19
            // particle sprite, and replaces layer 19 again with a sprite over a new
            // particle_Banner clone, this time placed at GetMidPoint(0). The loop flag is set on
            // the clone only.
            sprite_particleEmitter = PhantomSpriteFactory.CreateParticleSprite( particle_Banner.Clone(), coordLoader_Slot.GetMidPoint( 0 ), 1.0f, true, true );
            AnimatingAEComposition grandBannerLoopAECompData = aeComp_Banners_GrandLoop_AECompData.Clone();
            grandBannerLoopAECompData.SetAttachedLayersToAnimateSimultaneously( true );
            grandBannerLoopAECompData.SetLoopFlag( true, -1f );
            grandBannerLoopAECompData.ReplaceLayerWithPhantomSprite( 19, sprite_particleEmitter, false );
            
            grandBannerLoopSprite.CreateFromAnimatingComposition( grandBannerLoopAECompData );
            grandBannerLoopSprite.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            grandBannerLoopSprite.SetFadeLevel( 0.0f );
            return grandBannerLoopSprite;
        }

        /////////////////////////////////////////////

        public PhantomSprite GetMajorBannerLoopSprite()
        {
            PhantomSprite majorBannerLoopSprite = new PhantomSprite();

            PhantomSprite sprite_particleEmitter;
            // Follows the same steps as GetGrandBannerLoopSprite, applied to the Major loop
            // template; the two methods differ only in which composition they clone.
            sprite_particleEmitter = PhantomSpriteFactory.CreateParticleSprite( particle_Banner.Clone(), coordLoader_Slot.GetMidPoint( 0 ), 1.0f, true, true );
            AnimatingAEComposition majorBannerLoopAECompData = aeComp_Banners_MajorLoop_AECompData.Clone();
            majorBannerLoopAECompData.SetAttachedLayersToAnimateSimultaneously( true );
            majorBannerLoopAECompData.SetLoopFlag( true, -1f );
            majorBannerLoopAECompData.ReplaceLayerWithPhantomSprite( 19, sprite_particleEmitter, false );

            majorBannerLoopSprite.CreateFromAnimatingComposition( majorBannerLoopAECompData );
            majorBannerLoopSprite.SetMidPosition( coordLoader_Slot.GetMidPoint( 0 ) );
            majorBannerLoopSprite.SetFadeLevel( 0.0f );
            return majorBannerLoopSprite;
        }
    }
}

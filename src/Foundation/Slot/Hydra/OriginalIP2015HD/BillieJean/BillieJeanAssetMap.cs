/*
 * Holds every asset handle the Billie Jean slot uses and fills each one by name from the asset
 * bundle inside InitializeAssets. The constructor only forwards the bundle and stage size to
 * AssetMap. The override first lets the base class load its own assets. It then builds symbol tile
 * maps and their animations for the main and free games, followed by After Effects compositions,
 * particle systems, sound samples, the coordinate and math loaders, and the font. Single handles
 * and array slots stay null until that override has run. Several array sizes match counts in
 * BillieJeanSlotEnums.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.BillieJean
{
    public class BillieJeanAssetMap : AssetMap
    {
        //////////////////
        // TILE MAPS

        // Main Game Symbols
        public PhantomTileMap[] pTileMaps_Main	= new PhantomTileMap[12];
        /// <summary>
        /// Like the main-game array above, this is indexed by the SYMBOL_ constants, so slot 0 is
        /// the wild and slot 10 the bonus; both arrays have SYMBOL_COUNT (12) entries.
        /// </summary>
        public PhantomTileMap[] pTileMaps_Free	= new PhantomTileMap[12];

        /// <summary>
        /// One animation per symbol, built from the tile map in the same slot, so these can only be
        /// filled after the matching tile map array.
        /// </summary>
        public AnimatingTileMap[] pAnims_Main	= new AnimatingTileMap[12];
        public AnimatingTileMap[] pAnims_Free	= new AnimatingTileMap[12];

        //////////////////
        // COORD SYSTEM

        public CoordLoader pCoordLoader;
        public MathLoader pMathLoader;

        //////////////////
        // AE COMPS


        // Base BG
        public AnimatingAEComposition pAEComp_BG_Bkg12CutUp_AECompData;
        /// <summary>
        /// Loaded from BG_Feature1 to BG_Feature5, so index n holds feature n+1.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_BG_Features	= new AnimatingAEComposition[5];
        /// <summary>
        /// Filled in reverse name order: index 1 gets CoinBounce3 and index 3 gets CoinBounce1.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_CoinBounces	= new AnimatingAEComposition[4];

        // Main Game Reels
        public AnimatingAEComposition pAEComp_BG_ReelFrame_AECompData;

        // Free Game Reels
        public AnimatingAEComposition pAEComp_FG_ReelFrame_AECompData;

        public AnimatingAEComposition pAEComp_IntroMovie_Animation_AECompData;

        // Shared
        public AnimatingAEComposition pAEComp_BGSymC_Pay;
        public AnimatingAEComposition pAEComp_FGSymC_Pay;

        /// <summary>
        /// Index 0 holds Help1 and index 1 holds Help2.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_Paytables	= new AnimatingAEComposition[2];

        /// <summary>
        /// The outer index picks one of three intro variants, the same as TYPES_OF_TRANSITIONS.
        /// Each inner array is allocated in InitializeAssets and holds ENTER at 0 and EXIT at 1,
        /// matching TRANSITION_PART_1 and TRANSITION_PART_2.
        /// </summary>
        public AnimatingAEComposition[][] pAEComps_TransIntro	= new AnimatingAEComposition[3][];
        /// <summary>
        /// A single outro, with no variants: ENTER at index 0 and EXIT at index 1.
        /// </summary>
        public AnimatingAEComposition[] pAEComps_TransOutro	= new AnimatingAEComposition[2];

        public AnimatingAEComposition pAEComp_FG_TransBKG_Loop_AECompData;

        // Wild comps
        public AnimatingAEComposition pAEComp_BGSymWILD_Pay;
        public AnimatingAEComposition pAEComp_CoinSpin_AECompData;

        ////////////////////
        // PARTICLES

        // Sidewalk
        public PhantomParticleSystem pParticle_BGAmbient;
        public PhantomParticleSystem pParticle_EnergyBurst;

        public PhantomParticleSystem pParticle_TransInFX;
        public PhantomParticleSystem pParticle_TransOutFX;

        public PhantomParticleSystem pParticle_SymA_PayAnim;
        public PhantomParticleSystem pParticle_SymB_PayAnim;

        public PhantomParticleSystem pParticle_IntroMovie_Animation;

        /// <summary>
        /// Index n holds the level n+1 effect, for both the land and the trigger arrays.
        /// </summary>
        public PhantomParticleSystem[] pParticles_BONUS_Lands	= new PhantomParticleSystem[5];
        public PhantomParticleSystem[] pParticles_BONUS_Pays	= new PhantomParticleSystem[5];

        // MJ
        public PhantomParticleSystem pParticle_MJParticle;

        // BONUS
        public PhantomParticleSystem pParticle_AnticipationEffect;

        // BONUS WILDS
        public PhantomParticleSystem pParticle_SymWILD_Appear;

        ////////////////////
        // SOUNDS

        // MUSIC
        public PhantomSample pSample_BJBonusIntro;
        public PhantomSample pSample_BJBonusLoop;
        public PhantomSample pSample_BJBonusLoopBangup;
        public PhantomSample pSample_BJBonusLoopStinger;
        public PhantomSample pSample_BJBonusOutro;
        public PhantomSample pSample_BJBonusTrigAnticipation;
        public PhantomSample pSample_BJBonusTriggered;

        public PhantomSample pSample_BJFeatureAnticipation;
        public PhantomSample pSample_BJFeatureRiff;

        public PhantomSample pSample_BJIntro;

        public PhantomSample pSample_BJLargeJackLoop;
        public PhantomSample pSample_BJLargeJackStinger;

        public PhantomSample pSample_BJPaysMicroPay;

        public PhantomSample pSample_FGCreateWilds;

        public PhantomSample pSample_BJSmallJackLoop;
        public PhantomSample pSample_BJSmallJackStinger;

        public PhantomSample pSample_BJStinger;
        public PhantomSample pSample_BJStoryboard;
        public PhantomSample pSample_BJStoryboardAmb;

        // SFX
        public PhantomSample pSample_BJReelStop;

        public PhantomSample pSample_BJCoinDropJackpot;

        /// <summary>
        /// Five trigger samples, BJBonusTrig1 to BJBonusTrig5 at indices 0 to 4.
        /// </summary>
        public PhantomSample[] pSamples_BJBonusTrigs	= new PhantomSample[5];
        public PhantomSample[] pSamples_BJCounterLoops	= new PhantomSample[4];

        /// <summary>
        /// Sized to CREATE_WILDS_SOUND_COUNT (5).
        /// </summary>
        public PhantomSample[] pSamples_CreateWilds	= new PhantomSample[5];

        public PhantomSample[] pSamples_BJPaysSmallPays	= new PhantomSample[3];

        public PhantomSample[] pSamples_BJCoinAppear	= new PhantomSample[5];
        /// <summary>
        /// Both coin arrays hold five samples, matching COIN_APPEAR_SOUND_COUNT and
        /// COIN_DROP_SOUND_COUNT.
        /// </summary>
        public PhantomSample[] pSamples_BJCoinDrop		= new PhantomSample[5];

        //////////////////
        // FONTS

        public PhantomFont pFont_GameFont;

        //////////////////
        // CTOR

        public BillieJeanAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight):base(pBundle, stageWidth, stageHeight, true)
        {

        }

        /////////////////
        // ASSET INIT

        protected override void InitializeAssets()
        {
            // Initialize Foundation Assets
            base.InitializeAssets();

            /////////////////////
            // TileMaps
            // MAIN GAME
            string[] a_strMain = new string[12] { "BGSymWild", "BGSymA", "BGSymB", "BGSymC", "BGSymD", "BGSymE", "BGSymF", "BGSymG", "BGSymH", "BGSymI", "BGSymBonus", "BGSymBonus" };

            // a_strMain is ordered like the SYMBOL_ constants: entry 0 is the wild and 10 the
            // bonus. Entry 11 (SYMBOL_BONUS_WILD) repeats the BGSymBonus name, so both slots load
            // a tile map under the same name.
            int i = 0;
            string[] a_strName;
            for (i=0; i < pTileMaps_Main.Length; i++)
            {
                // GetPhantomTileMap takes an array of names, so each symbol passes a one-element
                // array holding its own name.
                a_strName = new string[1] { a_strMain[i] };
                pTileMaps_Main[i] = GetPhantomTileMap(a_strName);
            }

            // This must run after the tile map loop, because each animation reads
            // pTileMaps_Main[i], which would still be null before it. The same map is passed
            // twice, and the frame argument is GetNumFrames() - 1, so a 24-frame map gives 23.
            for (i = 0; i < BillieJeanSlotEnums.SYMBOL_COUNT; i++)
            {
                pAnims_Main[i] = new AnimatingTileMap(pTileMaps_Main[i], pTileMaps_Main[i], 0, 0, pTileMaps_Main[i].GetNumFrames() - 1, 16.0f);
            }

            // FREE GAME
            string[] a_strFree = new string[12] { "BGSymWild", "FGSymA", "FGSymB", "FGSymC", "FGSymD", "FGSymE", "FGSymF", "FGSymG", "FGSymH", "FGSymI", "BGSymBonus", "BGSymBonus" };

            i = 0;
            for (i = 0; i < pTileMaps_Free.Length; i++)
            {
                a_strName = new string[1] { a_strFree[i] };
                pTileMaps_Free[i] = GetPhantomTileMap(a_strName);
            }

            // The same build as the main-game animations, and it likewise depends on the free tile
            // maps loaded just above.
            for (i = 0; i < BillieJeanSlotEnums.SYMBOL_COUNT; i++)
            {
                pAnims_Free[i] = new AnimatingTileMap(pTileMaps_Free[i], pTileMaps_Free[i], 0, 0, pTileMaps_Free[i].GetNumFrames() - 1, 16.0f);
            }



            //////////////////////////
            // AE COMPS


            pAEComp_BG_Bkg12CutUp_AECompData = GetAeComposition("BG_BkgCutUp_AECompData");
            pAEComps_BG_Features[0] = GetAeComposition("BG_Feature1_AECompData");
            pAEComps_BG_Features[1] = GetAeComposition("BG_Feature2_AECompData");
            pAEComps_BG_Features[2] = GetAeComposition("BG_Feature3_AECompData");
            pAEComps_BG_Features[3] = GetAeComposition("BG_Feature4_AECompData");
            pAEComps_BG_Features[4] = GetAeComposition("BG_Feature5_AECompData");
            // Index n gets CoinBounce(4-n), e.g. index 2 gets CoinBounce2.
            pAEComps_CoinBounces[1] = GetAeComposition("CoinBounce3_AECompData");
            pAEComps_CoinBounces[2] = GetAeComposition("CoinBounce2_AECompData");
            pAEComps_CoinBounces[3] = GetAeComposition("CoinBounce1_AECompData");
            pAEComp_BG_ReelFrame_AECompData = GetAeComposition("BG_ReelFrame_AECompData");//Main Game Reel Frame
            pAEComp_FG_ReelFrame_AECompData = GetAeComposition("FG_ReelFrame_AECompData");//Bonus Game Reel Frame

            // The looping flag is set right after the load. The same SetLoopFlag(true, -1.0f) call
            // is made for the transition background loop and the wild pay comp.
            pAEComp_FG_ReelFrame_AECompData.SetLoopFlag(true, -1.0f);

            pAEComp_IntroMovie_Animation_AECompData = GetAeComposition("IntroMovie_Animation_AECompData");

            pAEComp_BGSymC_Pay = GetAeComposition("BG_SymCPay_AECompData");
            pAEComp_FGSymC_Pay = GetAeComposition("FG_SymCPay_AECompData");


            pAEComps_Paytables[0] = GetAeComposition("Help1_AECompData");
            pAEComps_Paytables[1] = GetAeComposition("Help2_AECompData");

            // The outer array starts with three null entries, so each inner two-element array has
            // to be created before its ENTER and EXIT slots are assigned.
            pAEComps_TransIntro[0] = new AnimatingAEComposition[2];
            pAEComps_TransIntro[0][0] = GetAeComposition("FG_Intro1_ENTER_AECompData");
            pAEComps_TransIntro[0][1] = GetAeComposition("FG_Intro1_EXIT_AECompData");

            pAEComps_TransIntro[1] = new AnimatingAEComposition[2];
            pAEComps_TransIntro[1][0] = GetAeComposition("FG_Intro2_ENTER_AECompData");
            pAEComps_TransIntro[1][1] = GetAeComposition("FG_Intro2_EXIT_AECompData");

            pAEComps_TransIntro[2] = new AnimatingAEComposition[2];
            pAEComps_TransIntro[2][0] = GetAeComposition("FG_Intro3_ENTER_AECompData");
            pAEComps_TransIntro[2][1] = GetAeComposition("FG_Intro3_EXIT_AECompData");

            pAEComps_TransOutro[0] = GetAeComposition("FG_Outro_ENTER_AECompData");

            pAEComps_TransOutro[1] = GetAeComposition("FG_Outro_EXIT_AECompData");

            pAEComp_FG_TransBKG_Loop_AECompData = GetAeComposition("FG_TransBKG_Loop_AECompData");
            pAEComp_FG_TransBKG_Loop_AECompData.SetLoopFlag(true, -1.0f);

            pAEComp_BGSymWILD_Pay = GetAeComposition("BG_WildPay_AECompData");
            pAEComp_BGSymWILD_Pay.SetLoopFlag(true, -1.0f);

            pAEComp_CoinSpin_AECompData = GetAeComposition("CoinSpin_AECompData");

            //////////////////////////
            // PARTICLES

            pParticle_IntroMovie_Animation = GetParticleSystem("IntroMovie_Animation");


            /////////
            // SIDEWALK

            pParticle_BGAmbient = GetParticleSystem("BG_Ambient");
            pParticle_EnergyBurst = GetParticleSystem("EnergyBurst");
            pParticle_TransInFX = GetParticleSystem("TransInFX");
            pParticle_TransOutFX = GetParticleSystem("TransOutFX");
            pParticle_SymA_PayAnim = GetParticleSystem("SymA_PayAnim");
            pParticle_SymB_PayAnim = GetParticleSystem("SymB_PayAnim");


            /////////
            // BONUS DING

            pParticles_BONUS_Lands[0] = GetParticleSystem("BG_SymBonus_Land_Lvl1");
            // The index is one less than the level in the name, e.g. index 2 holds
            // BG_SymBonus_Land_Lvl3. The trigger array below follows the same mapping.
            pParticles_BONUS_Lands[1] = GetParticleSystem("BG_SymBonus_Land_Lvl2");
            pParticles_BONUS_Lands[2] = GetParticleSystem("BG_SymBonus_Land_Lvl3");
            pParticles_BONUS_Lands[3] = GetParticleSystem("BG_SymBonus_Land_Lvl4");
            pParticles_BONUS_Lands[4] = GetParticleSystem("BG_SymBonus_Land_Lvl5");

            pParticles_BONUS_Pays[0] = GetParticleSystem("BG_SymBonus_Trig_Lvl1");
            pParticles_BONUS_Pays[1] = GetParticleSystem("BG_SymBonus_Trig_Lvl2");
            pParticles_BONUS_Pays[2] = GetParticleSystem("BG_SymBonus_Trig_Lvl3");
            pParticles_BONUS_Pays[3] = GetParticleSystem("BG_SymBonus_Trig_Lvl4");
            pParticles_BONUS_Pays[4] = GetParticleSystem("BG_SymBonus_Trig_Lvl5");


            /////////
            // MJ

            pParticle_MJParticle = GetParticleSystem("MJParticle");


            /////////
            // BONUS
            pParticle_AnticipationEffect = GetParticleSystem("Anticipation");

            ///////
            // BONUS WILDS

            pParticle_SymWILD_Appear = GetParticleSystem("SymWILD_Appear");

            //////////////////////////
            // SOUNDS

            pSamples_CreateWilds[0] = GetPhantomSample("BJCreateWild1", true);
            // The names end in 1 to 5 and go to indices 0 to 4.
            pSamples_CreateWilds[1] = GetPhantomSample("BJCreateWild2", true);
            pSamples_CreateWilds[2] = GetPhantomSample("BJCreateWild3", true);
            pSamples_CreateWilds[3] = GetPhantomSample("BJCreateWild4", true);
            pSamples_CreateWilds[4] = GetPhantomSample("BJCreateWild5", true);

            // A single free-spins sample, separate from the five-entry create-wild array above.
            pSample_FGCreateWilds = GetPhantomSample("BJFreeSpinsCreateWilds", true);

            pSample_BJBonusIntro = GetPhantomSample("BJBonusIntro", true);
            pSample_BJBonusLoop = GetPhantomSample("BJBonusLoop", true);
            pSample_BJBonusLoopBangup = GetPhantomSample("BJBonusLoopBangup", true);
            pSample_BJBonusLoopStinger = GetPhantomSample("BJBonusLoopStinger", true);
            pSample_BJBonusOutro = GetPhantomSample("BJBonusOutro", true);
            // Trigger samples 1 to 5 go to indices 0 to 4.
            pSamples_BJBonusTrigs[0] = GetPhantomSample("BJBonusTrig1", true);
            pSamples_BJBonusTrigs[1] = GetPhantomSample("BJBonusTrig2", true);
            pSamples_BJBonusTrigs[2] = GetPhantomSample("BJBonusTrig3", true);
            pSamples_BJBonusTrigs[3] = GetPhantomSample("BJBonusTrig4", true);
            pSamples_BJBonusTrigs[4] = GetPhantomSample("BJBonusTrig5", true);
            pSample_BJBonusTrigAnticipation = GetPhantomSample("BJBonusTrigAnticipation", true);
            pSample_BJBonusTriggered = GetPhantomSample("BJBonusTriggered", true);

            // Four counter loops, at indices 0 to 3.
            pSamples_BJCounterLoops[0] = GetPhantomSample("BJCounterLoop1", true);
            pSamples_BJCounterLoops[1] = GetPhantomSample("BJCounterLoop2", true);
            pSamples_BJCounterLoops[2] = GetPhantomSample("BJCounterLoop3", true);
            pSamples_BJCounterLoops[3] = GetPhantomSample("BJCounterLoop4", true);

            pSample_BJFeatureAnticipation = GetPhantomSample("BJFeatureAnticipation", true);
            pSample_BJFeatureRiff = GetPhantomSample("BJFeatureRiff", true);

            pSample_BJIntro = GetPhantomSample("BJIntro", true);

            pSample_BJLargeJackLoop = GetPhantomSample("BJLargeJackLoop", true);
            pSample_BJLargeJackStinger = GetPhantomSample("BJLargeJackStinger", true);

            pSample_BJPaysMicroPay = GetPhantomSample("BJPaysMicroPay", true);

            // Three small-pay samples, at indices 0 to 2.
            pSamples_BJPaysSmallPays[0] = GetPhantomSample("BJPaysSmallPay1", true);
            pSamples_BJPaysSmallPays[1] = GetPhantomSample("BJPaysSmallPay2", true);
            pSamples_BJPaysSmallPays[2] = GetPhantomSample("BJPaysSmallPay3", true);

            pSample_BJSmallJackLoop = GetPhantomSample("BJSmallJackLoop", true);
            pSample_BJSmallJackStinger = GetPhantomSample("BJSmallJackStinger", true);

            pSample_BJStinger = GetPhantomSample("BJStinger", true);
            pSample_BJStoryboard = GetPhantomSample("BJStoryboard", true);
            pSample_BJStoryboardAmb = GetPhantomSample("BJStoryboardAmb", true);

            pSample_BJReelStop = GetPhantomSample("BJReelStop", true);

            pSample_BJCoinDropJackpot = GetPhantomSample("BJCoinDropJackpot", true);

            // Appear and drop samples each fill all five slots, with the name number one above the
            // index.
            pSamples_BJCoinAppear[0] = GetPhantomSample("BJCoinAppear1", true);
            pSamples_BJCoinAppear[1] = GetPhantomSample("BJCoinAppear2", true);
            pSamples_BJCoinAppear[2] = GetPhantomSample("BJCoinAppear3", true);
            pSamples_BJCoinAppear[3] = GetPhantomSample("BJCoinAppear4", true);
            pSamples_BJCoinAppear[4] = GetPhantomSample("BJCoinAppear5", true);

            pSamples_BJCoinDrop[0] = GetPhantomSample("BJCoinDrop1", true);
            pSamples_BJCoinDrop[1] = GetPhantomSample("BJCoinDrop2", true);
            pSamples_BJCoinDrop[2] = GetPhantomSample("BJCoinDrop3", true);
            pSamples_BJCoinDrop[3] = GetPhantomSample("BJCoinDrop4", true);
            pSamples_BJCoinDrop[4] = GetPhantomSample("BJCoinDrop5", true);


            /////////////////
            // COORD LOADER

            pCoordLoader = GetCoordLoader("BillieJeanCoords");
            // The coordinate loader is fetched by name, while the math loader call takes no name.
            pMathLoader = GetMathLoader();

            pFont_GameFont = GetPhantomFont("BillieJeanGameFontsFINAL1", "GameFont_");
        }
    }
}

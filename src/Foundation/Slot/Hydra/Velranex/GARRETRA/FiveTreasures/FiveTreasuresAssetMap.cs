/*
 * Loads and holds the asset references the Five Treasures slot screens use: sound samples, tile
 * maps, animated compositions, particle systems, textures and fonts, each looked up by name
 * through the base AssetMap. The public fields start out null or as fixed-size arrays of empty
 * slots, and InitializeAssets fills them in a set order: the base loader first, then coordinates
 * and math data, compositions, tile maps, particles, the tint texture, the sounds through
 * InitSounds, and finally the fonts. Other code reads these fields, so they only hold assets once
 * InitializeAssets has run. Most tier-indexed arrays share one order, Mini, Minor, Major, Grand,
 * while the two-by-two jackpot arrays use a grid layout instead.
 */
using RENNOTIA.Interface;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.FiveTreasures
{
    /// <summary>
    /// These Unity IL2CPP options turn off the generated array bounds, null and divide-by-zero
    /// checks for this class. An out-of-range index or a null access here therefore does not raise
    /// the usual managed exception, so every index used below must stay inside its array's length.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FiveTreasuresAssetMap : AssetMap
    {
        #region STR
        /// <summary>
        /// Sound names passed to GetPhantomSample in InitSounds. Nothing else in this class reads
        /// them.
        /// </summary>
        private const string STR_FT_FS_SYMBOL_SELECTION = "selection";
        private const string STR_FT_REEL_STOP = "reel_stop";
        private const string STR_FT_POT_LID_CLOSE = "lid_closing_long";
        private const string STR_FT_JACKPOT_HIT = "jackpot_hit";
        private const string STR_FT_GRAND_JACKPOT = "grand_jackpot";
        private const string STR_FT_MAJOR_JACKPOT = "major_jackpot";
        private const string STR_FT_MINI_JACKPOT = "mini_jackpot";
        private const string STR_FT_MINOR_JACKPOT = "minor_jackpot";
        private const string STR_FT_FEATURE_WAIT = "feature_wait";
        private const string STR_FT_FEATURE_TRIGGER = "feature_trigger";
        private const string STR_FT_COINS_FEATURE = "coins_feature_sound";
        private const string STR_FT_COIN_SELECT = "Coin_select";
        private const string STR_FT_COIN_BURST = "coin_burst";
        private const string STR_FT_BAT_FLYING_REEL_STOP = "Bat_flying_reel_stop";
        private const string STR_FT_BAT_FLYING = "Bat_flying";
        /// <summary>
        /// Per-reel name lists, read by index 0 to 4 in InitSounds, so each must keep at least five
        /// entries. Unlike the names above, these are instance arrays rather than constants.
        /// </summary>
        private string[] STR_FT_BAT_FLAYING_GONG_REEL = { "Bat_flying_gong_reel_1", "Bat_flying_gong_reel_2", "Bat_flying_gong_reel_3", "Bat_flying_gong_reel_4", "Bat_flying_gong_reel_5" };
        private string[] STR_FT_GONG_REEL = { "gong_reel_1", "gong_reel_2", "gong_reel_3", "gong_reel_4", "gong_reel_5" };
        /// <summary>
        /// Eighteen bang-up names: two lettered ones, then win1 to win16. InitSounds copies them by
        /// position, so pSamples_Bangups[0] loads "wina" and pSamples_Bangups[2] loads "win1".
        /// </summary>
        private string[] STR_FT_BANGUPS = { "wina", "winb", "win1", "win2", "win3", "win4", "win5", "win6", "win7", "win8", "win9", "win10", "win11", "win12", "win13", "win14", "win15", "win16" };
        #endregion

        #region Samples
        /// <summary>
        /// Each sample field stays null until InitSounds assigns it.
        /// </summary>
        public PhantomSample pSample_FS_Selection;
        public PhantomSample pSample_ReelStop;
        public PhantomSample pSample_Lid_closing_long;
        public PhantomSample pSample_JackpotHit;
        public PhantomSample pSample_major_jackpot;
        public PhantomSample pSample_mini_jackpot;
        public PhantomSample pSample_minor_jackpot;
        public PhantomSample pSample_grand_jackpot;
        public PhantomSample pSample_FeatureWait;
        public PhantomSample pSample_FeatureTrigger;
        public PhantomSample pSample_CoinsFeature;
        public PhantomSample pSample_CoinSelect;
        public PhantomSample pSample_CoinBrust;
        public PhantomSample pSample_BatFlying;
        public PhantomSample pSample_BatFlying_ReelStop;
        /// <summary>
        /// These array lengths, 18, 5 and 5, match the loop counts in InitSounds that fill them.
        /// </summary>
        public PhantomSample[] pSamples_Bangups = new PhantomSample[18];
        public PhantomSample[] pSamples_BatFlyingGong = new PhantomSample[5];
        public PhantomSample[] pSamples_GongTrigs = new PhantomSample[5];
        #endregion

        /// <summary>
        /// Both loaders are assigned at the start of InitializeAssets, right after the base call.
        /// </summary>
        public MathLoader pMathLoader_FiveTreasures;
        public CoordLoader pCoordLoader_FiveTreasures;

        /// <summary>
        /// Thirteen slots, one per name in the main-game symbol list built in InitializeAssets.
        /// </summary>
        public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[13];
        public PhantomTexture pTextures_JackpotAwardBlack_Tint;

        /// <summary>
        /// Created in InitializeAssets with one entry per main-game symbol name. Each entry wraps
        /// the matching static tile map.
        /// </summary>
        public AnimatingTileMap[] pAnimTilemaps_Main;
        public AnimatingTileMap[] pAnimTilemaps_Free;
        /// <summary>
        /// A single tile map built from a thirteen-name list, not one map per name.
        /// </summary>
        public PhantomTileMap pTileMap_EmptyPayingSymbols;

        #region Anim Composition
        public AnimatingAEComposition aeComp_ReelPlate;
        public AnimatingAEComposition aeComp_ReelFrame;
        public AnimatingAEComposition aeComp_Symbol_WildFuBat_CoinPay;
        public AnimatingAEComposition aeComp_Symbol_WildLoop;
        public AnimatingAEComposition aeComp_Symbol_Scatter;
        public AnimatingAEComposition aeComp_PotFrame;
        public AnimatingAEComposition aeComp_PotClose;
        public AnimatingAEComposition aeComp_Pot_IdleOpen;
        public AnimatingAEComposition aeComp_Pot_IdleClose;
        public AnimatingAEComposition aeComp_FGTally;
        public AnimatingAEComposition aeComp_aeComp_FGTallyLoop;
        /// <summary>
        /// Created as four-slot arrays inside InitializeAssets and null before that.
        /// </summary>
        public AnimatingAEComposition[] aeComp_FuBatJackpotAward;
        public AnimatingAEComposition aeComp_FuBatIntro;
        public AnimatingAEComposition aeComp_FuBatCoinIdle;
        /// <summary>
        /// Nine slots. Slot i holds the composition whose name ends in Anim0 followed by i+1, so
        /// slot 0 is Anim01 and slot 8 is Anim09.
        /// </summary>
        public AnimatingAEComposition[] aeComp_FuBat = new AnimatingAEComposition[9];
        /// <summary>
        /// Two-by-two grid of meters: [0,0] Grand, [1,0] Major, [0,1] Minor, [1,1] Mini. The
        /// particle grid below uses the same layout.
        /// </summary>
        public AnimatingAEComposition[,] aeComps_Progressive_JackPot = new AnimatingAEComposition[2, 2];
        public AnimatingAEComposition aeComp_FG_Selection;
        public AnimatingAEComposition aeComp_FG_SelectionGlowAnim;
        public AnimatingAEComposition aeComp_FUBat_Infotext;
        public AnimatingAEComposition[] ae_CoinGlows;
        public AnimatingAEComposition[] ae_CoinRingGlows;
        public AnimatingAEComposition[] aeComp_FuBatFuBabyReveal;
        public AnimatingAEComposition aeComp_FG_Tally_Complete_anim;
        #endregion

        #region particle
        /// <summary>
        /// Fifteen slots, each holding a Clone() result of one named particle system.
        /// </summary>
        public PhantomParticleSystem[] pParticle_SymWild_FuBatCoin = new PhantomParticleSystem[15];
        public PhantomParticleSystem[,] pParticle_Progressive_JackPot = new PhantomParticleSystem[2, 2];
        public PhantomParticleSystem[] pParticle_SymScatter_loop = new PhantomParticleSystem[15];
        public PhantomParticleSystem[] pParticle_FuBabyReveal;
        public PhantomParticleSystem[] pParticle_FuBabyRevealTrail;
        public PhantomParticleSystem pParticle_SymWild_loop;
        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_Free_Games_Explosion;
        public PhantomParticleSystem pParticle_PotBrust_Explosion;
        #endregion

        public PhantomTexture[] pTextures_PotCoinLevel;
        public PhantomFont pFont_Progressive;
        public PhantomFont pFont_TallyAward;

        /// <summary>
        /// Only forwards the bundle and stage size to AssetMap. No assets are loaded here.
        /// </summary>
        public FiveTreasuresAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true) { }

        protected override void InitializeAssets()
        {
            // The base class runs its own loading first, before any lookup below.
            base.InitializeAssets();

            // The coordinate loader is found by name, while the math loader is fetched without
            // one.
            pCoordLoader_FiveTreasures = GetCoordLoader("5Tressures_Coords");
            pMathLoader_FiveTreasures = GetMathLoader();

            aeComp_ReelPlate = GetAeComposition("Background_BGBkg_FGBkg_AECompData");
            aeComp_ReelFrame = GetAeComposition("Reelframe_BaseGame_FreeGame_AECompData");
            // The wild and scatter compositions animate their attached layers together. The
            // scatter one is also set to loop.
            aeComp_Symbol_WildFuBat_CoinPay = GetAeComposition("Sym_Wild_FUBat_CoinPay_AECompData"); aeComp_Symbol_WildFuBat_CoinPay.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_WildLoop = GetAeComposition("Sym_Wild_LoopAnim_AECompData"); aeComp_Symbol_WildLoop.SetAttachedLayersToAnimateSimultaneously(true);
            aeComp_Symbol_Scatter = GetAeComposition("Sym_Scatter_PayAnim_AECompData"); aeComp_Symbol_Scatter.SetAttachedLayersToAnimateSimultaneously(true); aeComp_Symbol_Scatter.SetLoopFlag(true);
            aeComp_PotFrame = GetAeComposition("POT_Topper_BaseFrame_AECompData");
            aeComp_PotClose = GetAeComposition("POT_Topper_Close_Anim_AECompData");
            aeComp_Pot_IdleClose = GetAeComposition("POT_Topper_IdleClose_Anim_AECompData");
            // The IdleClose loop flag is set here, after both idle compositions have been loaded,
            // so both pot idle animations loop.
            aeComp_Pot_IdleOpen = GetAeComposition("POT_Topper_IdleOpen_Anim_AECompData"); aeComp_Pot_IdleOpen.SetLoopFlag(true); aeComp_Pot_IdleClose.SetLoopFlag(true);
            aeComp_FUBat_Infotext = GetAeComposition("FUBat_Infotext_AECompData"); aeComp_FUBat_Infotext.SetLoopFlag(true);

            // Tier order for this and the other four-slot arrays is 0 Mini, 1 Minor, 2 Major, 3
            // Grand. All four award compositions loop.
            aeComp_FuBatJackpotAward = new AnimatingAEComposition[4];
            aeComp_FuBatJackpotAward[0] = GetAeComposition("FUBat_Tally_JackpotAwardMini_AECompData"); aeComp_FuBatJackpotAward[0].SetLoopFlag(true);
            aeComp_FuBatJackpotAward[1] = GetAeComposition("FUBat_Tally_JackpotAwardMinor_AECompData"); aeComp_FuBatJackpotAward[1].SetLoopFlag(true);
            aeComp_FuBatJackpotAward[2] = GetAeComposition("FUBat_Tally_JackpotAwardMajor_AECompData"); aeComp_FuBatJackpotAward[2].SetLoopFlag(true);
            aeComp_FuBatJackpotAward[3] = GetAeComposition("FUBat_Tally_JackpotAwardGrand_AECompData"); aeComp_FuBatJackpotAward[3].SetLoopFlag(true);

            aeComp_FuBatIntro = GetAeComposition("Transition_FUBat_Intro_AECompData");
            aeComp_FuBatCoinIdle = GetAeComposition("FUBat_Coin_IdleAnim_AECompData"); aeComp_FuBatCoinIdle.SetLoopFlag(true);

            #region setting progressive jackpot meter
            // Column 0 holds Grand and Major, column 1 holds Minor and Mini, matching the particle
            // grid filled later.
            aeComps_Progressive_JackPot[0, 0] = GetAeComposition("Jackpot_Meter_Grand_AECompData");
            aeComps_Progressive_JackPot[1, 0] = GetAeComposition("Jackpot_Meter_Major_AECompData");
            aeComps_Progressive_JackPot[0, 1] = GetAeComposition("Jackpot_Meter_Minor_AECompData");
            aeComps_Progressive_JackPot[1, 1] = GetAeComposition("Jackpot_Meter_Mini_AECompData");
            #endregion

            // Same tier order as the award array, but these reveal compositions get no loop flag
            // here.
            aeComp_FuBatFuBabyReveal = new AnimatingAEComposition[4];
            aeComp_FuBatFuBabyReveal[0] = GetAeComposition("FUBat_MiniBaby_RevealAnim_AECompData");
            aeComp_FuBatFuBabyReveal[1] = GetAeComposition("FUBat_MinorBaby_RevealAnim_AECompData");
            aeComp_FuBatFuBabyReveal[2] = GetAeComposition("FUBat_MajorBaby_RevealAnim_AECompData");
            aeComp_FuBatFuBabyReveal[3] = GetAeComposition("FUBat_GrandBaby_RevealAnim_AECompData");

            #region FuBat Glow Animations
            // ae_CoinGlows holds the second-match glow and ae_CoinRingGlows the third-match glow,
            // both in tier order and all looping. For example, ae_CoinGlows[2] is the Major
            // second-match animation.
            ae_CoinGlows = new AnimatingAEComposition[4];
            ae_CoinGlows[0] = GetAeComposition("FUBat_Mini_CoinTap_SecondMatch_AECompData"); ae_CoinGlows[0].SetLoopFlag(true);
            ae_CoinGlows[1] = GetAeComposition("FUBat_Minor_CoinTap_SecondMatch_AECompData"); ae_CoinGlows[1].SetLoopFlag(true);
            ae_CoinGlows[2] = GetAeComposition("FUBat_Major_CoinTap_SecondMatch_AECompData"); ae_CoinGlows[2].SetLoopFlag(true);
            ae_CoinGlows[3] = GetAeComposition("FUBat_Grand_CoinTap_SecondMatch_AECompData"); ae_CoinGlows[3].SetLoopFlag(true);
            ae_CoinRingGlows = new AnimatingAEComposition[4];
            ae_CoinRingGlows[0] = GetAeComposition("FUBat_Mini_CoinTap_ThirdMatch_AECompData"); ae_CoinRingGlows[0].SetLoopFlag(true);
            ae_CoinRingGlows[1] = GetAeComposition("FUBat_Minor_CoinTap_ThirdMatch_AECompData"); ae_CoinRingGlows[1].SetLoopFlag(true);
            ae_CoinRingGlows[2] = GetAeComposition("FUBat_Major_CoinTap_ThirdMatch_AECompData"); ae_CoinRingGlows[2].SetLoopFlag(true);
            ae_CoinRingGlows[3] = GetAeComposition("FUBat_Grand_CoinTap_ThirdMatch_AECompData"); ae_CoinRingGlows[3].SetLoopFlag(true);
            #endregion

            aeComp_FuBat[0] = GetAeComposition("Wild_BatTransfer_FUBat_Anim01_AECompData");
            aeComp_FuBat[1] = GetAeComposition("Wild_BatTransfer_FUBat_Anim02_AECompData");
            aeComp_FuBat[2] = GetAeComposition("Wild_BatTransfer_FUBat_Anim03_AECompData");
            aeComp_FuBat[3] = GetAeComposition("Wild_BatTransfer_FUBat_Anim04_AECompData");
            aeComp_FuBat[4] = GetAeComposition("Wild_BatTransfer_FUBat_Anim05_AECompData");
            aeComp_FuBat[5] = GetAeComposition("Wild_BatTransfer_FUBat_Anim06_AECompData");
            aeComp_FuBat[6] = GetAeComposition("Wild_BatTransfer_FUBat_Anim07_AECompData");
            aeComp_FuBat[7] = GetAeComposition("Wild_BatTransfer_FUBat_Anim08_AECompData");
            aeComp_FuBat[8] = GetAeComposition("Wild_BatTransfer_FUBat_Anim09_AECompData");

            aeComp_FG_Selection = GetAeComposition("FG_SelectAFeature_AECompData");
            aeComp_FG_SelectionGlowAnim = GetAeComposition("FG_SelectAFeature_GlowAnim_AECompData");
            // Only the selection composition is set to loop. The glow and tally-complete
            // compositions keep whatever loop setting they were loaded with.
            aeComp_FG_Selection.SetLoopFlag(true);
            aeComp_FG_Tally_Complete_anim = GetAeComposition("FG_Tally_Complete_Anim_AECompData");

            // Thirteen symbol names: index 0 is the wild, 1 to 11 are A to K, and 12 is the
            // scatter.
            string[] mainGameSymbolTileMap = new string[] { "BG_Sym_Wild", "BG_Sym_A", "BG_Sym_B", "BG_Sym_C", "BG_Sym_D", "BG_Sym_E", "BG_Sym_F", "BG_Sym_G", "BG_Sym_H", "BG_Sym_I", "BG_Sym_J", "BG_Sym_K", "BG_Sym_Scatter" };

            pAnimTilemaps_Main = new AnimatingTileMap[mainGameSymbolTileMap.Length];

            // Each pass writes to both pTilemaps_MainStaticSymbols and pAnimTilemaps_Main at the
            // same index. The first array has a fixed length of 13, so this list must not grow
            // past 13 names.
            for (int i = 0; i < mainGameSymbolTileMap.Length; i++)
            {
                // Each static tile map is built from a one-name array, so every symbol gets its
                // own map.
                pTilemaps_MainStaticSymbols[i] = GetPhantomTileMap(new string[] { mainGameSymbolTileMap[i] });

                pAnimTilemaps_Main[i] = new AnimatingTileMap(pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, 16f);
            }

            // Also thirteen entries. Entries 1 to 4 are background variants named after symbols A
            // to D, and every other entry repeats Reel_Bkg01.
            string[] gameEmptySymbolTileMap = new string[] { "Reel_Bkg01", "BG_Sym_A_Bkg", "BG_Sym_B_Bkg", "BG_Sym_C_Bkg", "BG_Sym_D_Bkg", "Reel_Bkg01", "Reel_Bkg01", "Reel_Bkg01", "Reel_Bkg01", "Reel_Bkg01", "Reel_Bkg01", "Reel_Bkg01", "Reel_Bkg01" };
            pTileMap_EmptyPayingSymbols = GetPhantomTileMap(gameEmptySymbolTileMap);

            #region particle
            // Clone() is called on the looked-up system once per slot, so each of the fifteen
            // slots holds its own result instead of one shared reference.
            for (int i = 0; i < 15; i++)
            {
                pParticle_SymWild_FuBatCoin[i] = GetParticleSystem("Sym_Wild_FUBatCoinPay").Clone();
            }

            for (int i = 0; i < 13; i++)
            {
                // The scatter loop particles are cloned the same way, and the loop flag is set on
                // each clone.
                pParticle_SymScatter_loop[i] = GetParticleSystem("Sym_Scatter_Loop").Clone();
                pParticle_SymScatter_loop[i].SetLoopFlag(true);
            }

            // Prize reveal systems and their trail systems follow the same Mini to Grand tier
            // order as the compositions.
            pParticle_FuBabyReveal = new PhantomParticleSystem[4];
            pParticle_FuBabyReveal[0] = GetParticleSystem("FUBabyReveal_MiniPrize");
            pParticle_FuBabyReveal[1] = GetParticleSystem("FUBabyReveal_MinorPrize");
            pParticle_FuBabyReveal[2] = GetParticleSystem("FUBabyReveal_MajorPrize");
            pParticle_FuBabyReveal[3] = GetParticleSystem("FUBabyReveal_GrandPrize");

            pParticle_FuBabyRevealTrail = new PhantomParticleSystem[4];
            pParticle_FuBabyRevealTrail[0] = GetParticleSystem("FUBabyRevealTrail_MiniPrize");
            pParticle_FuBabyRevealTrail[1] = GetParticleSystem("FUBabyRevealTrail_MinorPrize");
            pParticle_FuBabyRevealTrail[2] = GetParticleSystem("FUBabyRevealTrail_MajorPrize");
            pParticle_FuBabyRevealTrail[3] = GetParticleSystem("FUBabyRevealTrail_GrandPrize");

            // These single systems are stored exactly as GetParticleSystem returns them, with no
            // Clone().
            pParticle_SymWild_loop = GetParticleSystem("Sym_Wild_Loop");
            pParticle_BigWin = GetParticleSystem("PART_Coins_Celebration");
            pParticle_Free_Games_Explosion = GetParticleSystem("PART_Free_Games_Explosion");
            pParticle_PotBrust_Explosion = GetParticleSystem("FUBat_Transition");
            // Same grid as aeComps_Progressive_JackPot: [0,0] Grand, [1,0] Major, [0,1] Minor,
            // [1,1] Mini.
            pParticle_Progressive_JackPot[0, 0] = GetParticleSystem("Jackpot_GrandMeter_Gold");
            pParticle_Progressive_JackPot[1, 0] = GetParticleSystem("Jackpot_MajorMeter_Pink");
            pParticle_Progressive_JackPot[0, 1] = GetParticleSystem("Jackpot_MinorMeter_Blue");
            pParticle_Progressive_JackPot[1, 1] = GetParticleSystem("Jackpot_MiniMeter_Green");
            #endregion

            pTextures_JackpotAwardBlack_Tint = GetPhantomTextureFromJSON("FUBat_Fadout_Texture");

            // Sounds load after all visual assets and before the fonts.
            InitSounds();

            // Both fonts come from the same "Fonts1" source and differ only in their name prefix.
            pFont_Progressive = GetPhantomFont("Fonts1", "JackMeterTallyFont_");
            pFont_TallyAward = GetPhantomFont("Fonts1", "FUBat_JackpotAward_TallyFont_");
        }


        /// <summary>
        /// Called only from InitializeAssets in this class. Each sample is looked up by one of the
        /// name constants above.
        /// </summary>
        private void InitSounds()
        {
            pSample_BatFlying = GetPhantomSample(STR_FT_BAT_FLYING, true);
            pSample_CoinBrust = GetPhantomSample(STR_FT_COIN_BURST, true);
            pSample_CoinSelect = GetPhantomSample(STR_FT_COIN_SELECT, true);
            pSample_CoinsFeature = GetPhantomSample(STR_FT_COINS_FEATURE, true);
            pSample_FeatureTrigger = GetPhantomSample(STR_FT_FEATURE_TRIGGER, true);
            pSample_FeatureWait = GetPhantomSample(STR_FT_FEATURE_WAIT, true);
            pSample_FS_Selection = GetPhantomSample(STR_FT_FS_SYMBOL_SELECTION, true);
            pSample_grand_jackpot = GetPhantomSample(STR_FT_GRAND_JACKPOT, true);
            pSample_JackpotHit = GetPhantomSample(STR_FT_JACKPOT_HIT, true);
            pSample_Lid_closing_long = GetPhantomSample(STR_FT_POT_LID_CLOSE, true);
            pSample_major_jackpot = GetPhantomSample(STR_FT_MAJOR_JACKPOT, true);
            pSample_minor_jackpot = GetPhantomSample(STR_FT_MINOR_JACKPOT, true);
            pSample_ReelStop = GetPhantomSample(STR_FT_REEL_STOP, true);
            pSample_BatFlying_ReelStop = GetPhantomSample(STR_FT_BAT_FLYING_REEL_STOP, true);
            pSample_mini_jackpot = GetPhantomSample(STR_FT_MINI_JACKPOT, true);


            // Five passes fill both gong arrays at the same index from the matching name arrays.
            // For example, i = 0 loads "gong_reel_1" and "Bat_flying_gong_reel_1".
            for (int i = 0; i < 5; i++)
            {
                pSamples_GongTrigs[i] = GetPhantomSample(STR_FT_GONG_REEL[i], true);
                pSamples_BatFlyingGong[i] = GetPhantomSample(STR_FT_BAT_FLAYING_GONG_REEL[i], true);
            }

            // The count of 18 equals the length of both STR_FT_BANGUPS and pSamples_Bangups, so
            // the two arrays must change together.
            for (int i = 0; i < 18; i++)
            {
                pSamples_Bangups[i] = GetPhantomSample(STR_FT_BANGUPS[i], true);
            }
        }
    }
}

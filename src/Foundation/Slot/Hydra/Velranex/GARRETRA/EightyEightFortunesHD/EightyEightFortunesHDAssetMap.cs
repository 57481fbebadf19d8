/*
 * Loads everything a game screen needs from an asset bundle into public fields: a coordinate set,
 * math tables, AE compositions, symbol tile maps, sound samples, fonts and particle systems.
 * InitializeAssets fetches the coordinates and math tables first, then runs one loader per asset
 * kind. Each loader reads file names from a private string table by fixed position, so the order
 * of entries in sAECompFilenames and sSampleFilenames is part of the contract. The loaders also
 * gather related assets into arrays so callers can choose one by index. Until InitializeAssets has
 * run, these fields hold null or empty PhantomSample objects.
 */
using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD{
/// <summary>
/// With these IL2CPP options the class is built without runtime null, array-bounds and
/// divide-by-zero checks, so every table index used below has to be in range.
/// </summary>
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
public class EightyEightFortunesHDAssetMap : AssetMap
{
    //Coordinates
    public CoordLoader pCoords;

    //Path tables
    public MathLoader pMaths;

    //*****************
    //* TILE MAPS
    //*****************
    public PhantomTileMap pTileMap_EmptyPayingSymbols;

    /// <summary>
    /// Indexed by symbol number 0 to 12. Slot 0 stays null because its name in LoadSymbols is
    /// empty, so callers must skip it.
    /// </summary>
    public AnimatingTileMap[] pAnimTilemap_Main;

    //*****************
    //* ANIMATIONS
    //*****************
    private string[] sAECompFilenames = new string[]{"PLT_XX_Background_AECompData",
                                        "PLT_B0_Background_AECompData",
                                        "SYM_XX_Wild_Anim_AECompData",
                                        "SYM_XX_Gong_Anim_AECompData",
                                        "CEL_B0_Coin_Flip_Mini_AECompData",
                                        "CEL_B0_Coin_Flip_Minor_AECompData",
                                        "CEL_B0_Coin_Flip_Major_AECompData",
                                        "CEL_B0_Coin_Flip_Grand_AECompData",
                                        "CEL_B0_Coin_Flip_Pulse_Mini_AECompData",
                                        "CEL_B0_Coin_Flip_Pulse_Minor_AECompData",
                                        "CEL_B0_Coin_Flip_Pulse_Major_AECompData",
                                        "CEL_B0_Coin_Flip_Pulse_Grand_AECompData",
                                        "CEL_B0_Coin_Select_AECompData",
                                        "CEL_B0_Free_Games_Anim_AECompData",
                                        "CEL_B0_Free_Games_Fade_Anim_AECompData",
                                        "CEL_B0_Free_Games_Intro_Anim_AECompData",
                                        "CEL_BG_Idle_Pot_Anim_AECompData",
                                        "CEL_BG_Pot_Explosion_AECompData",
                                        "PLT_Mini_Prize_Reveal_AECompData",
                                        "PLT_Minor_Prize_Reveal_AECompData",
                                        "PLT_Major_Prize_Reveal_AECompData",
                                        "PLT_Grand_Prize_Reveal_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_00_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_01_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_02_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_03_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_04_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_05_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_06_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_07_AECompData",
                                        "CEL_XX_Fu_Bat_Anim_08_AECompData",
                                        "JackpotMeter_SetA_AECompData",
                                        "JackpotMeter_SetB_AECompData"
                                    };

    /// <summary>
    /// LoadAEComps assigns each composition from sAECompFilenames by position. The two plates come
    /// from entries 0 and 1, and the wild and gong overlay from entries 2 and 3.
    /// </summary>
    public AnimatingAEComposition ae_BGReelPlate;
    public AnimatingAEComposition ae_FSReelPlate;
    public AnimatingAEComposition ae_SymbolWild;
    public AnimatingAEComposition ae_SymbolGongOverlay;
    /// <summary>
    /// Holds four compositions from entries 4 to 7, which are not set to loop. ae_CoinPulses
    /// (entries 8 to 11) and ae_PrizeReveals (entries 18 to 21) use the same Mini, Minor, Major,
    /// Grand file order and are set to loop.
    /// </summary>
    public AnimatingAEComposition[] ae_CoinPrizes;
    public AnimatingAEComposition[] ae_CoinPulses;
    public AnimatingAEComposition ae_CoinSelect;
    public AnimatingAEComposition ae_FreeGamesLoop;
    /// <summary>
    /// Loaded from entry 14 of the table; unlike entry 13 just before it, this one is not set to
    /// loop.
    /// </summary>
    public AnimatingAEComposition ae_FreeGamesBackground;
    public AnimatingAEComposition ae_FreeGamesIntro;
    public AnimatingAEComposition ae_PotIdle;
    public AnimatingAEComposition ae_PotExplosion;
    public AnimatingAEComposition[] ae_PrizeReveals;
    /// <summary>
    /// Holds nine compositions whose slot order differs from their order in the table; LoadAEComps
    /// shows the mapping.
    /// </summary>
    public AnimatingAEComposition[] ae_FuBatAnims;
    /// <summary>
    /// Comes from entry 31; its partner below comes from entry 32, the last in the table. Neither
    /// is set to loop.
    /// </summary>
    public AnimatingAEComposition ae_JackpotMeter_SetA;
    public AnimatingAEComposition ae_JackpotMeter_SetB;

    //*****************
    //* FONTS
    //*****************
    public PhantomFont pFont_PrizeFont;
    /// <summary>
    /// Both fonts come from the same "Fonts1" source and are told apart by name prefix.
    /// </summary>
    public PhantomFont pFont_JackpotFont;

    //*****************
    //* Particle FX
    //*****************
    public PhantomParticleSystem pParticle_BigWin;
    /// <summary>
    /// Both particle systems are fetched by name in LoadParticleFX.
    /// </summary>
    public PhantomParticleSystem pParticle_FreeGames;

    //*****************
    //* SAMPLES
    //*****************
    public PhantomSample pSample_88F_SLOT_INTRO = new PhantomSample();
    /// <summary>
    /// Each sample field starts as a new, empty PhantomSample and is replaced in LoadSamples, so
    /// before loading it is not null but holds nothing from the bundle.
    /// </summary>
    public PhantomSample pSample_alarm = new PhantomSample();
    public PhantomSample pSample_allup = new PhantomSample();
    public PhantomSample pSample_Bat_flying = new PhantomSample();
    public PhantomSample pSample_Bat_flying_gong_reel_1 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_gong_reel_2 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_gong_reel_3 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_gong_reel_4 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_gong_reel_5 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_reel_stop = new PhantomSample();
    /// <summary>
    /// reel_stop2 to reel_stop4 are loaded from the same file name as pSample_Bat_flying_reel_stop,
    /// each through its own GetPhantomSample call.
    /// </summary>
    public PhantomSample pSample_Bat_flying_reel_stop2 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_reel_stop3 = new PhantomSample();
    public PhantomSample pSample_Bat_flying_reel_stop4 = new PhantomSample();
    public PhantomSample pSample_coin_burst = new PhantomSample();
    public PhantomSample pSample_Coin_select = new PhantomSample();
    public PhantomSample pSample_coins_feature_sound = new PhantomSample();
    public PhantomSample pSample_countdown = new PhantomSample();
    public PhantomSample pSample_feature_trigger = new PhantomSample();
    public PhantomSample pSample_feature_wait = new PhantomSample();
    public PhantomSample pSample_gong_reel_1 = new PhantomSample();
    public PhantomSample pSample_gong_reel_2 = new PhantomSample();
    public PhantomSample pSample_gong_reel_3 = new PhantomSample();
    public PhantomSample pSample_gong_reel_4 = new PhantomSample();
    public PhantomSample pSample_gong_reel_5 = new PhantomSample();
    public PhantomSample pSample_grand_jackpot = new PhantomSample();
    public PhantomSample pSample_jackpot_hit = new PhantomSample();
    public PhantomSample pSample_lid_closing_long = new PhantomSample();
    public PhantomSample pSample_major_jackpot = new PhantomSample();
    public PhantomSample pSample_mini_jackpot = new PhantomSample();
    public PhantomSample pSample_minor_jackpot = new PhantomSample();
    public PhantomSample pSample_reel_stop = new PhantomSample();
    public PhantomSample pSample_ServiceButton_Click = new PhantomSample();
    /// <summary>
    /// The win fields and their file names follow string order (win1, win10 to win16, then win2 to
    /// win9), which is why their table indexes are not in numeric order.
    /// </summary>
    public PhantomSample pSample_win1 = new PhantomSample();
    public PhantomSample pSample_win10 = new PhantomSample();
    public PhantomSample pSample_win11 = new PhantomSample();
    public PhantomSample pSample_win12 = new PhantomSample();
    public PhantomSample pSample_win13 = new PhantomSample();
    public PhantomSample pSample_win14 = new PhantomSample();
    public PhantomSample pSample_win15 = new PhantomSample();
    public PhantomSample pSample_win16 = new PhantomSample();
    public PhantomSample pSample_win2 = new PhantomSample();
    public PhantomSample pSample_win3 = new PhantomSample();
    public PhantomSample pSample_win4 = new PhantomSample();
    public PhantomSample pSample_win5 = new PhantomSample();
    public PhantomSample pSample_win6 = new PhantomSample();
    public PhantomSample pSample_win7 = new PhantomSample();
    public PhantomSample pSample_win8 = new PhantomSample();
    public PhantomSample pSample_win9 = new PhantomSample();

    /// <summary>
    /// The array is allocated at construction with every slot null, and LoadSamples fills it. It
    /// holds win1 to win15 in numeric order.
    /// </summary>
    public PhantomSample[] pSamples_Bangups = new PhantomSample[15];
    /// <summary>
    /// These three five-slot arrays are filled in reel_1 to reel_5 order, as the sample names give
    /// it.
    /// </summary>
    public PhantomSample[] pSamples_GongBatFlyTrigs = new PhantomSample[5];
    public PhantomSample[] pSamples_GongTrigs = new PhantomSample[5];
    public PhantomSample[] pSamples_BatReelStop = new PhantomSample[5];

    /// <summary>
    /// LoadSamples reads these 45 names by position. Index 9 feeds four fields, and the win entries
    /// occupy indexes 29 to 44.
    /// </summary>
    private string[] sSampleFilenames = new string[]{"88F_SLOT_INTRO",
                                        "alarm",
                                        "allup",
                                        "Bat_flying",
                                        "Bat_flying_gong_reel_1",
                                        "Bat_flying_gong_reel_2",
                                        "Bat_flying_gong_reel_3",
                                        "Bat_flying_gong_reel_4",
                                        "Bat_flying_gong_reel_5",
                                        "Bat_flying_reel_stop",
                                        "coin_burst",
                                        "Coin_select",
                                        "coins_feature_sound",
                                        "countdown",
                                        "feature_trigger",
                                        "feature_wait",
                                        "gong_reel_1",
                                        "gong_reel_2",
                                        "gong_reel_3",
                                        "gong_reel_4",
                                        "gong_reel_5",
                                        "grand_jackpot",
                                        "jackpot_hit",
                                        "lid_closing_long",
                                        "major_jackpot",
                                        "mini_jackpot",
                                        "minor_jackpot",
                                        "reel_stop",
                                        "ServiceButton_Click",
                                        "win1",
                                        "win10",
                                        "win11",
                                        "win12",
                                        "win13",
                                        "win14",
                                        "win15",
                                        "win16",
                                        "win2",
                                        "win3",
                                        "win4",
                                        "win5",
                                        "win6",
                                        "win7",
                                        "win8",
                                        "win9"
                                    };

    /// <summary>
    /// Passes the bundle, the stage size and a true flag to AssetMap. Nothing is loaded here;
    /// loading happens in InitializeAssets.
    /// </summary>
    public EightyEightFortunesHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
        : base(pBundle, stageWidth, stageHeight, true)
    {

    }

    /// <summary>
    /// Fetches the named coordinate set and the math tables before calling the loaders; each loader
    /// writes only its own fields.
    /// </summary>
    protected override void InitializeAssets()
    {
        pCoords = GetCoordLoader("88_Fortunes_UNITY");
        pMaths = GetMathLoader();

        this.LoadAEComps();
        this.LoadSymbols();
        this.LoadSamples();
        this.LoadFonts();
        this.LoadParticleFX();
    }

    /// <summary>
    /// Reads sAECompFilenames by fixed index, so inserting or reordering an entry in that table
    /// shifts every asset loaded from a later position.
    /// </summary>
    private void LoadAEComps()
    {
        ae_BGReelPlate = GetAeComposition(sAECompFilenames[0]);
        ae_FSReelPlate = GetAeComposition(sAECompFilenames[1]);
        ae_SymbolWild = GetAeComposition(sAECompFilenames[2]);
        // SetLoopFlag(true, -1) is applied only to the wild, gong overlay, pulse, prize reveal,
        // coin select, free-games loop and pot idle compositions. The rest keep whatever looping
        // GetAeComposition gives them.
        ae_SymbolWild.SetLoopFlag(true, -1);
        ae_SymbolGongOverlay = GetAeComposition(sAECompFilenames[3]);
        ae_SymbolGongOverlay.SetLoopFlag(true, -1);

        // The coin prizes, pulses and prize reveals all follow the Mini, Minor, Major, Grand file
        // order, so index n means the same prize tier in all three arrays.
        ae_CoinPrizes = new AnimatingAEComposition[4];
        ae_CoinPrizes[0] = GetAeComposition(sAECompFilenames[4]);
        ae_CoinPrizes[1] = GetAeComposition(sAECompFilenames[5]);
        ae_CoinPrizes[2] = GetAeComposition(sAECompFilenames[6]);
        ae_CoinPrizes[3] = GetAeComposition(sAECompFilenames[7]);
        ae_CoinPulses = new AnimatingAEComposition[4];
        ae_CoinPulses[0] = GetAeComposition(sAECompFilenames[8]);
        ae_CoinPulses[0].SetLoopFlag(true, -1);
        ae_CoinPulses[1] = GetAeComposition(sAECompFilenames[9]);
        ae_CoinPulses[1].SetLoopFlag(true, -1);
        ae_CoinPulses[2] = GetAeComposition(sAECompFilenames[10]);
        ae_CoinPulses[2].SetLoopFlag(true, -1);
        ae_CoinPulses[3] = GetAeComposition(sAECompFilenames[11]);
        ae_CoinPulses[3].SetLoopFlag(true, -1);

        ae_PrizeReveals = new AnimatingAEComposition[4];
        ae_PrizeReveals[0] = GetAeComposition(sAECompFilenames[18]);
        ae_PrizeReveals[0].SetLoopFlag(true, -1);
        ae_PrizeReveals[1] = GetAeComposition(sAECompFilenames[19]);
        ae_PrizeReveals[1].SetLoopFlag(true, -1);
        ae_PrizeReveals[2] = GetAeComposition(sAECompFilenames[20]);
        ae_PrizeReveals[2].SetLoopFlag(true, -1);
        ae_PrizeReveals[3] = GetAeComposition(sAECompFilenames[21]);
        ae_PrizeReveals[3].SetLoopFlag(true, -1);

        // Slot 3a+b holds file number 3b+a, which transposes a 3-by-3 grid. For example, slot 1
        // gets Anim_03 (entry 25), slot 3 gets Anim_01 (entry 23) and slot 5 gets Anim_07 (entry
        // 29), while slots 0, 4 and 8 keep files 00, 04 and 08.
        ae_FuBatAnims = new AnimatingAEComposition[9];
        ae_FuBatAnims[0] = GetAeComposition(sAECompFilenames[22]);
        ae_FuBatAnims[1] = GetAeComposition(sAECompFilenames[25]);
        ae_FuBatAnims[2] = GetAeComposition(sAECompFilenames[28]);
        ae_FuBatAnims[3] = GetAeComposition(sAECompFilenames[23]);
        ae_FuBatAnims[4] = GetAeComposition(sAECompFilenames[26]);
        ae_FuBatAnims[5] = GetAeComposition(sAECompFilenames[29]);
        ae_FuBatAnims[6] = GetAeComposition(sAECompFilenames[24]);
        ae_FuBatAnims[7] = GetAeComposition(sAECompFilenames[27]);
        ae_FuBatAnims[8] = GetAeComposition(sAECompFilenames[30]);

        // The remaining single compositions are loaded after the arrays, out of table order, but
        // each still comes from its own fixed index.
        ae_CoinSelect = GetAeComposition(sAECompFilenames[12]);
        ae_CoinSelect.SetLoopFlag(true, -1);
        ae_FreeGamesLoop = GetAeComposition(sAECompFilenames[13]);
        ae_FreeGamesLoop.SetLoopFlag(true, -1);
        ae_FreeGamesBackground = GetAeComposition(sAECompFilenames[14]);
        ae_FreeGamesIntro = GetAeComposition(sAECompFilenames[15]);
        ae_PotIdle = GetAeComposition(sAECompFilenames[16]);
        ae_PotIdle.SetLoopFlag(true, -1);
        ae_PotExplosion = GetAeComposition(sAECompFilenames[17]);
        ae_JackpotMeter_SetA = GetAeComposition(sAECompFilenames[31]);
        ae_JackpotMeter_SetB = GetAeComposition(sAECompFilenames[32]);
    }

    /// <summary>
    /// Builds one animated tile map per symbol number, plus a single tile map holding the symbol
    /// backgrounds.
    /// </summary>
    private void LoadSymbols()
    {
        String[] sSymNames;
        // A name's position is its symbol number; entry 0 is empty, so symbol 0 gets no tile map.
        sSymNames = new String[] { "",
                                    "SYM_XX_Phoenix",
                                    "SYM_XX_Gold_Boat",
                                    "SYM_XX_Turtle",
                                    "SYM_XX_Gold_Ingot",
                                    "SYM_XX_Coin",
                                    "SYM_XX_Ace",
                                    "SYM_XX_King",
                                    "SYM_XX_Queen",
                                    "SYM_XX_Jack",
                                    "SYM_XX_Ten",
                                    "SYM_XX_Nine",
                                    "SYM_XX_Gong"
                                  };

        // The literal 13 matches the length of both name arrays, so adding a symbol means changing
        // both arrays and this count.
        pAnimTilemap_Main = new AnimatingTileMap[13];
        for (int i = 0; i < 13; ++i)
        {
            // An empty name produces a null slot instead of a load attempt.
            if (sSymNames[i] == "")
            {
                pAnimTilemap_Main[i] = null;
            }
            else
            {
                PhantomTileMap symmap;
                // Each symbol is loaded as its own one-name tile map before being wrapped in an
                // AnimatingTileMap.
                string[] filename_array = new string[] { sSymNames[i] };
                symmap = GetPhantomTileMap(filename_array);
                pAnimTilemap_Main[i] = new AnimatingTileMap(symmap, null, 0, 0, 0, 0f, false, 0f, 0, 0);  //Null -- no combined layer, they do not want landing animation
            }
        }

        String[] sSymbolBackgroundNames;
        // Runs parallel to sSymNames. Entries 1 to 4 and 12 have their own backgrounds, while
        // entries 0 and 5 to 11 reuse the basic background name.
        sSymbolBackgroundNames = new String[]  {
            "SYM_XX_Basic_Background",
            "SYM_XX_Phoenix_Background",
            "SYM_XX_Gold_Boat_Background",
            "SYM_XX_Turtle_Background",
            "SYM_XX_Gold_Ingot_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Basic_Background",
            "SYM_XX_Gong_Background"
        };

        // All 13 background names go into one tile map rather than one map per symbol.
        pTileMap_EmptyPayingSymbols = GetPhantomTileMap(sSymbolBackgroundNames);
    }

    /// <summary>
    /// Loads each sample by its sSampleFilenames index, then fills the four lookup arrays from
    /// those fields. The array fills must come after the loads, or the arrays would hold the
    /// earlier empty objects.
    /// </summary>
    private void LoadSamples()
    {
        pSample_88F_SLOT_INTRO = GetPhantomSample(sSampleFilenames[0], true);
        pSample_alarm = GetPhantomSample(sSampleFilenames[1], true);
        pSample_allup = GetPhantomSample(sSampleFilenames[2], true);
        pSample_Bat_flying = GetPhantomSample(sSampleFilenames[3], true);
        pSample_Bat_flying_gong_reel_1 = GetPhantomSample(sSampleFilenames[4], true);
        pSample_Bat_flying_gong_reel_2 = GetPhantomSample(sSampleFilenames[5], true);
        pSample_Bat_flying_gong_reel_3 = GetPhantomSample(sSampleFilenames[6], true);
        pSample_Bat_flying_gong_reel_4 = GetPhantomSample(sSampleFilenames[7], true);
        pSample_Bat_flying_gong_reel_5 = GetPhantomSample(sSampleFilenames[8], true);
        pSample_Bat_flying_reel_stop = GetPhantomSample(sSampleFilenames[9], true);
        // Loads entry 9 three more times, giving four bat reel-stop fields from the same file
        // name.
        pSample_Bat_flying_reel_stop2 = GetPhantomSample(sSampleFilenames[9], true);
        pSample_Bat_flying_reel_stop3 = GetPhantomSample(sSampleFilenames[9], true);
        pSample_Bat_flying_reel_stop4 = GetPhantomSample(sSampleFilenames[9], true);
        pSample_coin_burst = GetPhantomSample(sSampleFilenames[10], true);
        pSample_Coin_select = GetPhantomSample(sSampleFilenames[11], true);
        pSample_coins_feature_sound = GetPhantomSample(sSampleFilenames[12], true);
        pSample_countdown = GetPhantomSample(sSampleFilenames[13], true);
        pSample_feature_trigger = GetPhantomSample(sSampleFilenames[14], true);
        pSample_feature_wait = GetPhantomSample(sSampleFilenames[15], true);
        pSample_gong_reel_1 = GetPhantomSample(sSampleFilenames[16], true);
        pSample_gong_reel_2 = GetPhantomSample(sSampleFilenames[17], true);
        pSample_gong_reel_3 = GetPhantomSample(sSampleFilenames[18], true);
        pSample_gong_reel_4 = GetPhantomSample(sSampleFilenames[19], true);
        pSample_gong_reel_5 = GetPhantomSample(sSampleFilenames[20], true);
        pSample_grand_jackpot = GetPhantomSample(sSampleFilenames[21], true);
        pSample_jackpot_hit = GetPhantomSample(sSampleFilenames[22], true);
        pSample_lid_closing_long = GetPhantomSample(sSampleFilenames[23], true);
        pSample_major_jackpot = GetPhantomSample(sSampleFilenames[24], true);
        pSample_mini_jackpot = GetPhantomSample(sSampleFilenames[25], true);
        pSample_minor_jackpot = GetPhantomSample(sSampleFilenames[26], true);
        pSample_reel_stop = GetPhantomSample(sSampleFilenames[27], true);
        pSample_ServiceButton_Click = GetPhantomSample(sSampleFilenames[28], true);
        pSample_win1 = GetPhantomSample(sSampleFilenames[29], true);
        pSample_win10 = GetPhantomSample(sSampleFilenames[30], true);
        pSample_win11 = GetPhantomSample(sSampleFilenames[31], true);
        pSample_win12 = GetPhantomSample(sSampleFilenames[32], true);
        pSample_win13 = GetPhantomSample(sSampleFilenames[33], true);
        pSample_win14 = GetPhantomSample(sSampleFilenames[34], true);
        pSample_win15 = GetPhantomSample(sSampleFilenames[35], true);
        pSample_win16 = GetPhantomSample(sSampleFilenames[36], true);
        pSample_win2 = GetPhantomSample(sSampleFilenames[37], true);
        pSample_win3 = GetPhantomSample(sSampleFilenames[38], true);
        pSample_win4 = GetPhantomSample(sSampleFilenames[39], true);
        pSample_win5 = GetPhantomSample(sSampleFilenames[40], true);
        pSample_win6 = GetPhantomSample(sSampleFilenames[41], true);
        pSample_win7 = GetPhantomSample(sSampleFilenames[42], true);
        pSample_win8 = GetPhantomSample(sSampleFilenames[43], true);
        pSample_win9 = GetPhantomSample(sSampleFilenames[44], true);
        // Slot n holds sample win(n+1), so slot 9 is win10 even though win10 sits at table index
        // 30. pSample_win16 is not placed in this array.
        pSamples_Bangups[0] = pSample_win1;
        pSamples_Bangups[1] = pSample_win2;
        pSamples_Bangups[2] = pSample_win3;
        pSamples_Bangups[3] = pSample_win4;
        pSamples_Bangups[4] = pSample_win5;
        pSamples_Bangups[5] = pSample_win6;
        pSamples_Bangups[6] = pSample_win7;
        pSamples_Bangups[7] = pSample_win8;
        pSamples_Bangups[8] = pSample_win9;
        pSamples_Bangups[9] = pSample_win10;
        pSamples_Bangups[10] = pSample_win11;
        pSamples_Bangups[11] = pSample_win12;
        pSamples_Bangups[12] = pSample_win13;
        pSamples_Bangups[13] = pSample_win14;
        pSamples_Bangups[14] = pSample_win15;
        // Slot n holds the gong_reel_(n+1) sample.
        pSamples_GongTrigs[0] = pSample_gong_reel_1;
        pSamples_GongTrigs[1] = pSample_gong_reel_2;
        pSamples_GongTrigs[2] = pSample_gong_reel_3;
        pSamples_GongTrigs[3] = pSample_gong_reel_4;
        pSamples_GongTrigs[4] = pSample_gong_reel_5;
        // Four separate bat reel-stop fields fill slots 0 to 3. Slot 4 reuses
        // pSample_Bat_flying_reel_stop, so slots 0 and 4 refer to the same sample object.
        pSamples_BatReelStop[0] = pSample_Bat_flying_reel_stop;
        pSamples_BatReelStop[1] = pSample_Bat_flying_reel_stop2;
        pSamples_BatReelStop[2] = pSample_Bat_flying_reel_stop3;
        pSamples_BatReelStop[3] = pSample_Bat_flying_reel_stop4;
        pSamples_BatReelStop[4] = pSample_Bat_flying_reel_stop;
        // Slot n holds the Bat_flying_gong_reel_(n+1) sample.
        pSamples_GongBatFlyTrigs[0] = pSample_Bat_flying_gong_reel_1;
        pSamples_GongBatFlyTrigs[1] = pSample_Bat_flying_gong_reel_2;
        pSamples_GongBatFlyTrigs[2] = pSample_Bat_flying_gong_reel_3;
        pSamples_GongBatFlyTrigs[3] = pSample_Bat_flying_gong_reel_4;
        pSamples_GongBatFlyTrigs[4] = pSample_Bat_flying_gong_reel_5;
    }

    private void LoadParticleFX()
    {
        // Each particle system is fetched by a bundle name that differs from its field name.
        pParticle_FreeGames = GetParticleSystem("PART_Free_Games_Explosion");
        pParticle_BigWin = GetParticleSystem("PART_Coins");
    }

    private void LoadFonts()
    {
        // Both calls use the "Fonts1" source and pick a font by its name prefix.
        this.pFont_PrizeFont = GetPhantomFont("Fonts1", "Prize_Font_");
        this.pFont_JackpotFont = GetPhantomFont("Fonts1", "JackpotFont_");
    }
}
}

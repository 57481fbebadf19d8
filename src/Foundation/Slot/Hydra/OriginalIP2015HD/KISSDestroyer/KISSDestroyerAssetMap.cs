/*
 * Looks up by name every tilemap, font, particle system, animation composition and sound sample
 * the game uses, and stores each one in a public field for game code to read. All loading happens
 * in the InitializeAssets override; the constructor only forwards the bundle and stage size to
 * AssetMap. Besides single fields, it builds indexed groups: symbol tilemaps with their animating
 * wrappers, badges, paycharts, multiplier overlays and sound variants. The array literals fix the
 * order of each group, so callers index them by position.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
using System;

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class KISSDestroyerAssetMap : AssetMap
{
    /// <summary>
    /// Holds 29 tilemaps, one per entry of the name list in InitializeAssets. Entries 25 to 28 load
    /// the same names as entries 3, 7, 11 and 15 (SymWILD4, SymA4, SymB4, SymC4) as separate
    /// lookups.
    /// </summary>
    public PhantomTileMap[] pTilemaps_MainStaticSymbols = new PhantomTileMap[29];
    public PhantomTileMap pTilemap_SymbolAnim_BONUS;

    /// <summary>
    /// Parallel to pTilemaps_MainStaticSymbols: slot i wraps the static tilemap in slot i, so both
    /// arrays share one index layout.
    /// </summary>
    public AnimatingTileMap[] pAnimTilemaps_Main;

    /// <summary>
    /// Both fonts come from the KISS_GameFonts1 set; pFont_Intro reads the face named Font_Meter,
    /// and pFont_Tally reads Font_BonusWin.
    /// </summary>
    public PhantomFont pFont_Tally;
    public PhantomFont pFont_Intro;

    /// <summary>
    /// Each particle system is looked up under its field name without the pPart_ prefix.
    /// </summary>
    public PhantomParticleSystem pPart_Anticipate;
    public PhantomParticleSystem pPart_BaseGame_Ambient;
    public PhantomParticleSystem pPart_BG_Reels_FrontParticles;
    public PhantomParticleSystem pPart_BG_Reels_RearParticles;
    public PhantomParticleSystem pPart_BonusTrigger;
    public PhantomParticleSystem pPart_BonusWin;
    public PhantomParticleSystem pPart_FG_TransIntro_Enter_Front;
    public PhantomParticleSystem pPart_FG_TransIntro_Enter_RearFire;
    public PhantomParticleSystem pPart_FG_TransIntro_Exit;
    public PhantomParticleSystem pPart_FG_TransOutro_Enter_Front;
    public PhantomParticleSystem pPart_FG_TransOutro_Enter_RearFire;
    public PhantomParticleSystem pPart_FG_TransOutro_Exit;
    public PhantomParticleSystem pPart_FreeGame_Ambient;
    public PhantomParticleSystem pPart_Pay_SymA;
    public PhantomParticleSystem pPart_Pay_SymB;
    public PhantomParticleSystem pPart_Pay_SymC;
    public PhantomParticleSystem pPart_Pay_SymWild;
    public PhantomParticleSystem pPart_Pay_SymBonus;
    public PhantomParticleSystem pPart_Reel_Transition;
    public PhantomParticleSystem pPart_TallyMeter_Add;
    public PhantomParticleSystem pPart_TallyMeter_Win;
    public PhantomParticleSystem pPart_Transition_Ambient;
    /// <summary>
    /// The 100x and 10x multiplier effects each have a one-shot system and an ambient system,
    /// loaded as separate assets.
    /// </summary>
    public PhantomParticleSystem pPart_100xMult_Anim;
    public PhantomParticleSystem pPart_10xMult_Anim;
    public PhantomParticleSystem pPart_100xMult_AmbientAnim;
    public PhantomParticleSystem pPart_10xMult_AmbientAnim;

    /// <summary>
    /// Each composition loads the asset named as its field without the ae_ prefix, except
    /// ae_GenericIntro_Animation_AECompData, which loads IntroMovie_AECompData.
    /// </summary>
    public AnimatingAEComposition ae_BG_BKG_AECompData;
    public AnimatingAEComposition ae_BG_Reels_AECompData;
    public AnimatingAEComposition ae_FG_BKG_AECompData;
    public AnimatingAEComposition ae_FG_Reels_AECompData;
    public AnimatingAEComposition ae_FG_TransIntroENTER_AECompData;
    public AnimatingAEComposition ae_FG_TransIntroEXIT_AECompData;
    public AnimatingAEComposition ae_FG_TransOutroENTER_AECompData;
    public AnimatingAEComposition ae_FG_TransOutroEXIT_AECompData;
    public AnimatingAEComposition ae_GenericIntro_Animation_AECompData;
    public AnimatingAEComposition ae_Help1_AECompData;
    public AnimatingAEComposition ae_Help2_AECompData;
    public AnimatingAEComposition ae_Help3_AECompData;
    public AnimatingAEComposition ae_Help4_AECompData;
    public AnimatingAEComposition ae_Overlay_Mult100_AECompData;
    public AnimatingAEComposition ae_Overlay_Mult10_AECompData;
    public AnimatingAEComposition ae_Overlay_Mult2_AECompData;
    public AnimatingAEComposition ae_Overlay_Mult3_AECompData;
    public AnimatingAEComposition ae_Overlay_Mult5_AECompData;
    public AnimatingAEComposition ae_SymA_BonusLand_AECompData;
    public AnimatingAEComposition ae_SymBonus_BonusLand_AECompData;
    public AnimatingAEComposition ae_SymB_BonusLand_AECompData;
    public AnimatingAEComposition ae_SymC_BonusLand_AECompData;
    public AnimatingAEComposition ae_SymWILD_BonusLand_AECompData;
    public AnimatingAEComposition ae_SymA_Pay_AECompData;
    public AnimatingAEComposition ae_SymBonus_Pay_AECompData;
    public AnimatingAEComposition ae_SymB_Pay_AECompData;
    public AnimatingAEComposition ae_SymC_Pay_AECompData;
    public AnimatingAEComposition ae_SymWild_Pay_AECompData;
    public AnimatingAEComposition ae_TallyMeter_Down_AECompData;
    public AnimatingAEComposition ae_TallyMeter_Up_AECompData;
    public AnimatingAEComposition ae_Badge1_Anim_AECompData;
    public AnimatingAEComposition ae_Badge2_Anim_AECompData;
    public AnimatingAEComposition ae_Badge3_Anim_AECompData;
    public AnimatingAEComposition ae_Badge4_Anim_AECompData;
    /// <summary>
    /// Badge1 to Badge4 in order, so index 0 is Badge1.
    /// </summary>
    public AnimatingAEComposition[] ae_Badges;
    /// <summary>
    /// Built from the four help compositions, with Help1 at index 0.
    /// </summary>
    public AnimatingAEComposition[] ae_Paycharts;
    /// <summary>
    /// Ordered 2x, 3x, 5x, 10x, 100x, which differs from the order in which the single overlay
    /// fields are declared and loaded.
    /// </summary>
    public AnimatingAEComposition[] ae_Mults;

    /// <summary>
    /// Both are set at the start of InitializeAssets. The math loader comes from the base class
    /// with no name, and the coordinates come from the asset named KISS_Coords.
    /// </summary>
    public MathLoader mathLoader_KISSDestroyer;
    public CoordLoader coords_KISSDestroyer;

    /// <summary>
    /// Each sample field loads the asset named as the field without the pSample_ prefix.
    /// </summary>
    public PhantomSample pSample_OKAnticipation;
    public PhantomSample pSample_OKBonus;
    public PhantomSample pSample_OKBonusCounterLoop;
    public PhantomSample pSample_OKBonusCounterStinger;
    public PhantomSample pSample_OKBonusDoorsClose;
    public PhantomSample pSample_OKBonusDoorsOpen;
    public PhantomSample pSample_OKBonusMusicIntro;
    public PhantomSample pSample_OKBonusMusicOutro;
    public PhantomSample pSample_OKBonusMusicLoop;
    public PhantomSample pSample_OKBonusTrig1;
    public PhantomSample pSample_OKBonusTrig2;
    public PhantomSample pSample_OKBonusTrig3;
    public PhantomSample pSample_OKBonusTrig4;
    public PhantomSample pSample_OKBonusTrig5;
    public PhantomSample pSample_OKCounterLoop1;
    public PhantomSample pSample_OKCounterLoop2;
    public PhantomSample pSample_OKCounterLoop3;
    public PhantomSample pSample_OKDing1;
    public PhantomSample pSample_OKDing2;
    public PhantomSample pSample_OKDing3;
    public PhantomSample pSample_OKDing4;
    public PhantomSample pSample_OKDing5;
    public PhantomSample pSample_OKDing6;
    public PhantomSample pSample_OKDing7;
    public PhantomSample pSample_OKFlameSwoosh1;
    public PhantomSample pSample_OKFlameSwoosh2;
    public PhantomSample pSample_OKFlameSwoosh3;
    public PhantomSample pSample_OKIntro;
    public PhantomSample pSample_OKLargeJackLoop;
    public PhantomSample pSample_OKLargeJackStinger;
    public PhantomSample pSample_OKMicroPay;
    public PhantomSample pSample_OKMult10x;
    public PhantomSample pSample_OKMult100x;
    public PhantomSample pSample_OKReelFiveMult;
    public PhantomSample pSample_OKReelFiveTrig;
    public PhantomSample pSample_OKReelStop;
    public PhantomSample pSample_OKSmallJackLoop;
    public PhantomSample pSample_OKSmallJackStinger;
    public PhantomSample pSample_OKSmallPay1;
    public PhantomSample pSample_OKSmallPay2;
    public PhantomSample pSample_OKSmallPay3;
    public PhantomSample pSample_OKStinger;
    public PhantomSample pSample_OKStoryboard;
    public PhantomSample pSample_OKStoryboardAmb;

    /// <summary>
    /// Sound variant groups filled at the end of InitializeAssets: three flame swooshes, seven
    /// dings, five bonus triggers, three counter loops and three small pays, each with variant 1 at
    /// index 0.
    /// </summary>
    public PhantomSample[] pSamples_FlameSwoosh;
    public PhantomSample[] pSamples_Dings;
    public PhantomSample[] pSamples_BonusTrigs;
    public PhantomSample[] pSamples_CounterLoops;
    public PhantomSample[] pSamples_SmallPays;

    /// <summary>
    /// Passes the bundle and stage size straight to AssetMap with a fixed true flag; no asset is
    /// loaded here.
    /// </summary>
    public KISSDestroyerAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true) { }

    protected override void InitializeAssets()
    {
        mathLoader_KISSDestroyer = GetMathLoader();
        coords_KISSDestroyer = GetCoordLoader("KISS_Coords");

        // Main static related stuff
        String[] pTilemaps_MainStrings = new String[]
        {
            "SymWILD1","SymWILD2","SymWILD3","SymWILD4",            //  0-3
            "SymA1","SymA2","SymA3","SymA4",                        //  4-7
            "SymB1","SymB2","SymB3","SymB4",                        //  8-11
            "SymC1","SymC2","SymC3","SymC4",                        // 12-15
            "SymD","SymE","SymF","SymG",                            // 16-19
            "ATTACH_TallyFont",                                     // 20
            "SymBonus1","SymBonus2","SymBonus3","SymBonus4",        // 21-24
            "SymWILD4","SymA4","SymB4","SymC4",                     // 25-28
            
        };

        // The loop runs over the name list, not the array. A longer list would overrun the 29
        // slots, and a shorter one would leave trailing null slots that the next loop would still
        // wrap.
        for (int i = 0; i < pTilemaps_MainStrings.Length; ++i)
        {
            pTilemaps_MainStaticSymbols[i] = GetPhantomTileMap(pTilemaps_MainStrings[i]);
        }

        // The size is fixed at 29 apart from the name list, so both must change together.
        pAnimTilemaps_Main = new AnimatingTileMap[29];
        for (int i = 0; i < pAnimTilemaps_Main.Length; ++i)
        {
            // Each wrapper is built around the static tilemap at the same index. This includes
            // index 20, the tally font attachment, which is wrapped just like the symbols.
            pAnimTilemaps_Main[i] = new AnimatingTileMap(pTilemaps_MainStaticSymbols[i], null, 0, 0, 0, 16);
        }

        // The particle lookups are independent of one another, so their order here has no effect.
        pPart_Anticipate = GetParticleSystem("Anticipate");
        pPart_BaseGame_Ambient = GetParticleSystem("BaseGame_Ambient");
        pPart_BG_Reels_FrontParticles = GetParticleSystem("BG_Reels_FrontParticles");
        pPart_BG_Reels_RearParticles = GetParticleSystem("BG_Reels_RearParticles");
        pPart_BonusTrigger = GetParticleSystem("BonusTrigger");
        pPart_BonusWin = GetParticleSystem("BonusWin");
        pPart_FG_TransIntro_Enter_Front = GetParticleSystem("FG_TransIntro_Enter_Front");
        pPart_FG_TransIntro_Enter_RearFire = GetParticleSystem("FG_TransIntro_Enter_RearFire");
        pPart_FG_TransIntro_Exit = GetParticleSystem("FG_TransIntro_Exit");
        pPart_FG_TransOutro_Enter_Front = GetParticleSystem("FG_TransOutro_Enter_Front");
        pPart_FG_TransOutro_Enter_RearFire = GetParticleSystem("FG_TransOutro_Enter_RearFire");
        pPart_FG_TransOutro_Exit = GetParticleSystem("FG_TransOutro_Exit");
        pPart_FreeGame_Ambient = GetParticleSystem("FreeGame_Ambient");
        pPart_Pay_SymA = GetParticleSystem("Pay_SymA");
        pPart_Pay_SymB = GetParticleSystem("Pay_SymB");
        pPart_Pay_SymC = GetParticleSystem("Pay_SymC");
        pPart_Pay_SymWild = GetParticleSystem("Pay_SymWild");
        pPart_Pay_SymBonus = GetParticleSystem("Pay_SymBonus");
        pPart_Reel_Transition = GetParticleSystem("Reel_Transition");
        pPart_TallyMeter_Add = GetParticleSystem("TallyMeter_Add");
        pPart_TallyMeter_Win = GetParticleSystem("TallyMeter_Win");
        pPart_Transition_Ambient = GetParticleSystem("Transition_Ambient");
        pPart_100xMult_Anim = GetParticleSystem("100xMult_Anim");
        pPart_10xMult_Anim = GetParticleSystem("10xMult_Anim");
        pPart_100xMult_AmbientAnim = GetParticleSystem("100xMult_AmbientAnim");
        pPart_10xMult_AmbientAnim = GetParticleSystem("10xMult_AmbientAnim");

        // Every composition lookup must finish before the three grouped arrays below are built,
        // because those arrays take the references the fields hold at that moment.
        ae_BG_BKG_AECompData = GetAeComposition("BG_BKG_AECompData");
        ae_BG_Reels_AECompData = GetAeComposition("BG_Reels_AECompData");
        ae_FG_BKG_AECompData = GetAeComposition("FG_BKG_AECompData");
        ae_FG_Reels_AECompData = GetAeComposition("FG_Reels_AECompData");
        ae_FG_TransIntroENTER_AECompData = GetAeComposition("FG_TransIntroENTER_AECompData");
        ae_FG_TransIntroEXIT_AECompData = GetAeComposition("FG_TransIntroEXIT_AECompData");
        ae_FG_TransOutroENTER_AECompData = GetAeComposition("FG_TransOutroENTER_AECompData");
        ae_FG_TransOutroEXIT_AECompData = GetAeComposition("FG_TransOutroEXIT_AECompData");
        // The field keeps the GenericIntro name while the bundle asset is IntroMovie_AECompData,
        // so renaming either side means keeping this pairing by hand.
        ae_GenericIntro_Animation_AECompData = GetAeComposition("IntroMovie_AECompData");
        ae_Help1_AECompData = GetAeComposition("Help1_AECompData");
        ae_Help2_AECompData = GetAeComposition("Help2_AECompData");
        ae_Help3_AECompData = GetAeComposition("Help3_AECompData");
        ae_Help4_AECompData = GetAeComposition("Help4_AECompData");
        ae_Overlay_Mult100_AECompData = GetAeComposition("Overlay_Mult100_AECompData");
        ae_Overlay_Mult10_AECompData = GetAeComposition("Overlay_Mult10_AECompData");
        ae_Overlay_Mult2_AECompData = GetAeComposition("Overlay_Mult2_AECompData");
        ae_Overlay_Mult3_AECompData = GetAeComposition("Overlay_Mult3_AECompData");
        ae_Overlay_Mult5_AECompData = GetAeComposition("Overlay_Mult5_AECompData");
        ae_SymA_BonusLand_AECompData = GetAeComposition("SymA_BonusLand_AECompData");
        ae_SymBonus_BonusLand_AECompData = GetAeComposition("SymBonus_BonusLand_AECompData");
        ae_SymB_BonusLand_AECompData = GetAeComposition("SymB_BonusLand_AECompData");
        ae_SymC_BonusLand_AECompData = GetAeComposition("SymC_BonusLand_AECompData");
        ae_SymWILD_BonusLand_AECompData = GetAeComposition("SymWILD_BonusLand_AECompData");
        ae_SymA_Pay_AECompData = GetAeComposition("SymA_Pay_AECompData");
        ae_SymBonus_Pay_AECompData = GetAeComposition("SymBonus_Pay_AECompData");
        ae_SymB_Pay_AECompData = GetAeComposition("SymB_Pay_AECompData");
        ae_SymC_Pay_AECompData = GetAeComposition("SymC_Pay_AECompData");
        ae_SymWild_Pay_AECompData = GetAeComposition("SymWild_Pay_AECompData");
        ae_TallyMeter_Down_AECompData = GetAeComposition("TallyMeter_Down_AECompData");
        ae_TallyMeter_Up_AECompData = GetAeComposition("TallyMeter_Up_AECompData");
        ae_Badge1_Anim_AECompData = GetAeComposition("Badge1_Anim_AECompData");
        ae_Badge2_Anim_AECompData = GetAeComposition("Badge2_Anim_AECompData");
        ae_Badge3_Anim_AECompData = GetAeComposition("Badge3_Anim_AECompData");
        ae_Badge4_Anim_AECompData = GetAeComposition("Badge4_Anim_AECompData");
        // Arrays built with new[] take the current field references, so reassigning a single field
        // later does not change these groups.
        ae_Badges = new[] { ae_Badge1_Anim_AECompData, ae_Badge2_Anim_AECompData, ae_Badge3_Anim_AECompData, ae_Badge4_Anim_AECompData };
        ae_Paycharts = new[] { ae_Help1_AECompData, ae_Help2_AECompData, ae_Help3_AECompData, ae_Help4_AECompData };
        // Index 0 is the 2x overlay and index 4 is the 100x overlay; no entry exists for a 1x
        // multiplier.
        ae_Mults = new[] { ae_Overlay_Mult2_AECompData, ae_Overlay_Mult3_AECompData, ae_Overlay_Mult5_AECompData, ae_Overlay_Mult10_AECompData, ae_Overlay_Mult100_AECompData };

        pFont_Tally = GetPhantomFont("KISS_GameFonts1", "Font_BonusWin");
        pFont_Intro = GetPhantomFont("KISS_GameFonts1", "Font_Meter");

        // Every sample passes true as its second argument.
        pSample_OKAnticipation = GetPhantomSample("OKAnticipation", true);
        pSample_OKBonus = GetPhantomSample("OKBonus", true);
        pSample_OKBonusCounterLoop = GetPhantomSample("OKBonusCounterLoop", true);
        pSample_OKBonusCounterStinger = GetPhantomSample("OKBonusCounterStinger", true);
        pSample_OKBonusDoorsClose = GetPhantomSample("OKBonusDoorsClose", true);
        pSample_OKBonusDoorsOpen = GetPhantomSample("OKBonusDoorsOpen", true);
        pSample_OKBonusMusicIntro = GetPhantomSample("OKBonusMusicIntro", true);
        pSample_OKBonusMusicOutro = GetPhantomSample("OKBonusMusicOutro", true);
        pSample_OKBonusMusicLoop = GetPhantomSample("OKBonusMusicLoop", true);
        pSample_OKBonusTrig1 = GetPhantomSample("OKBonusTrig1", true);
        pSample_OKBonusTrig2 = GetPhantomSample("OKBonusTrig2", true);
        pSample_OKBonusTrig3 = GetPhantomSample("OKBonusTrig3", true);
        pSample_OKBonusTrig4 = GetPhantomSample("OKBonusTrig4", true);
        pSample_OKBonusTrig5 = GetPhantomSample("OKBonusTrig5", true);
        pSample_OKCounterLoop1 = GetPhantomSample("OKCounterLoop1", true);
        pSample_OKCounterLoop2 = GetPhantomSample("OKCounterLoop2", true);
        pSample_OKCounterLoop3 = GetPhantomSample("OKCounterLoop3", true);
        pSample_OKDing1 = GetPhantomSample("OKDing1", true);
        pSample_OKDing2 = GetPhantomSample("OKDing2", true);
        pSample_OKDing3 = GetPhantomSample("OKDing3", true);
        pSample_OKDing4 = GetPhantomSample("OKDing4", true);
        pSample_OKDing5 = GetPhantomSample("OKDing5", true);
        pSample_OKDing6 = GetPhantomSample("OKDing6", true);
        pSample_OKDing7 = GetPhantomSample("OKDing7", true);
        pSample_OKFlameSwoosh1 = GetPhantomSample("OKFlameSwoosh1", true);
        pSample_OKFlameSwoosh2 = GetPhantomSample("OKFlameSwoosh2", true);
        pSample_OKFlameSwoosh3 = GetPhantomSample("OKFlameSwoosh3", true);
        pSample_OKIntro = GetPhantomSample("OKIntro", true);
        pSample_OKLargeJackLoop = GetPhantomSample("OKLargeJackLoop", true);
        pSample_OKLargeJackStinger = GetPhantomSample("OKLargeJackStinger", true);
        pSample_OKMicroPay = GetPhantomSample("OKMicroPay", true);
        pSample_OKReelFiveMult = GetPhantomSample("OKReelFiveMult", true);
        pSample_OKReelFiveTrig = GetPhantomSample("OKReelFiveTrig", true);
        pSample_OKReelStop = GetPhantomSample("OKReelStop", true);
        pSample_OKSmallJackLoop = GetPhantomSample("OKSmallJackLoop", true);
        pSample_OKSmallJackStinger = GetPhantomSample("OKSmallJackStinger", true);
        pSample_OKSmallPay1 = GetPhantomSample("OKSmallPay1", true);
        pSample_OKSmallPay2 = GetPhantomSample("OKSmallPay2", true);
        pSample_OKSmallPay3 = GetPhantomSample("OKSmallPay3", true);
        pSample_OKStinger = GetPhantomSample("OKStinger", true);
        pSample_OKStoryboard = GetPhantomSample("OKStoryboard", true);
        pSample_OKStoryboardAmb = GetPhantomSample("OKStoryboardAmb", true);
        // The two multiplier samples are loaded after the rest, which works because each lookup is
        // independent; neither one belongs to any grouped array.
        pSample_OKMult100x = GetPhantomSample("OKMult100x", true);
        pSample_OKMult10x = GetPhantomSample("OKMult10x", true);

        // Grouping happens only after every member sample is loaded; built earlier, these arrays
        // would hold null references. For example, pSamples_Dings[6] is OKDing7 and
        // pSamples_BonusTrigs[0] is OKBonusTrig1.
        pSamples_BonusTrigs = new[] { pSample_OKBonusTrig1, pSample_OKBonusTrig2, pSample_OKBonusTrig3, pSample_OKBonusTrig4, pSample_OKBonusTrig5 };
        pSamples_CounterLoops = new[] { pSample_OKCounterLoop1, pSample_OKCounterLoop2, pSample_OKCounterLoop3 };
        pSamples_SmallPays = new[] { pSample_OKSmallPay1, pSample_OKSmallPay2, pSample_OKSmallPay3 };
        pSamples_Dings = new[] { pSample_OKDing1, pSample_OKDing2, pSample_OKDing3, pSample_OKDing4, pSample_OKDing5, pSample_OKDing6, pSample_OKDing7 };
        pSamples_FlameSwoosh = new[] { pSample_OKFlameSwoosh1, pSample_OKFlameSwoosh2, pSample_OKFlameSwoosh3 };
    }
}
}

/*
 * Loads the Dragons Over Nanjing HD assets from the asset bundle into public fields for other
 * classes to read. These are After Effects compositions, textures and tile maps, grey and mini
 * symbol tile maps, sound samples, a font, and the math and coordinate loaders. InitializeAssets
 * runs the base initialization first and then the setup methods in a fixed order. Several arrays
 * are filled by position, so the order of each name list decides which slot an asset lands in. The
 * hard-coded sizes, loop bounds and index ranges must stay in step with those lists.
 */
using UnityEngine;
using com.norravia.slotelements;
using RENNOTIA.CasinoLib;
using Unity.IL2CPP.CompilerServices;
using RENNOTIA.CasinoLib.Localization;
using RENNOTIA.CasinoLib.Events;
using com.norravia.debugging;
using ThirdParty.SimpleJSON;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsOverNanjingHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class DragonsOverNanjingHDAssetMap : AssetMap
    {
        /// <summary>
        /// The coordinate document name that SetupLoaders hands to GetCoordLoader.
        /// </summary>
        const string _DOC_COORDS = "DON_Coords";
        /// <summary>
        /// The frame at which each composition at indices 37 to 42 is split in SetupAEComps.
        /// SetupAEComps also hard-codes 29 as the last frame of the first part, so changing this
        /// constant alone leaves a gap or an overlap between the two parts.
        /// </summary>
        const int _FRAME_TO_SPLIT_DRAGON_IN_ANIM = 30;
        /// <summary>
        /// SetupAEComps loads these by position and reads exactly 84 of them, which is the current
        /// length. Indices 37 to 42 are the six FLYIN names, which get split. Indices 43 to 48 are
        /// the six looping colours and 68 is DRAGONS_WildDragon; these are set to loop. Inserting
        /// or removing a name before any of them shifts that mapping. Each dragon block keeps the
        /// same colour order: red, blue, green, purple, aqua, gold.
        /// </summary>
        public string[] aeComptTextFileNames = new string[] {
			"SYM_BG_Drgn1_AECompData",
			"SYM_BG_Drgn2_AECompData",
			"SYM_BG_Temp1_AECompData",
			"SYM_BG_Temp2_AECompData",
			"SYM_BG_Temp3_AECompData",
			"SYM_BG_Temp4_AECompData",
			"SYM_BG_Lady_AECompData",
			"SYM_BG_Lion_AECompData",
			"SYM_BG_Fish_AECompData",
			"SYM_BG_Lantern_AECompData",
			"SYM_BG_Mred_AECompData",
			"SYM_BG_MBlue_AECompData",
			"SYM_BG_A_AECompData",
			"SYM_BG_K_AECompData",
			"SYM_BG_Q_AECompData",
			"SYM_XX_Bonus_AECompData",
			"PLT_Reel_BGReel_AECompData",
			"PLT_Reel_FSReel_AECompData",
			"PLT_Reel_GreyReel_AECompData",
			"PLT_XX_AECompData",
			"PLT_ALL_PAY1_AECompData",
			"PLT_ALL_PAY2_AECompData",
			"PLT_ALL_PAY3_AECompData",
			"PLT_ALL_PAY4_AECompData",
			"PLT_ALL_PAY5_AECompData",
			"PLT_ALL_PAY6_AECompData",
			"SYM_XX_BonusAnim_AECompData",
			"PLT_XX_Lv1_AECompData",
			"PLT_XX_Lv2_AECompData",
			"PLT_XX_Lv2_1_AECompData",
			"PLT_XX_Lv3_AECompData",
			"PLT_XX_Lv3_1_AECompData",
			"PLT_XX_Lv3_2_AECompData",
			"PLT_XX_Lv4_AECompData",
			"PLT_XX_Lv4_1_AECompData",
			"PLT_XX_Lv4_2_AECompData",
			"PLT_XX_Lv4_3_AECompData",
            //HIT ANIMS
			"DRAGONS_ALL_REDFLYIN_AECompData",
			"DRAGONS_ALL_BLUFLYIN_AECompData",
			"DRAGONS_ALL_GRNFLYIN_AECompData",
			"DRAGONS_ALL_PRPFLYIN_AECompData",
			"DRAGONS_ALL_AQUFLYIN_AECompData",
			"DRAGONS_ALL_GLDFLYIN_AECompData",
            // END
            //LOOPING ANIMS
			"DRAGONS_ALL_RED_AECompData",
			"DRAGONS_ALL_BLUE_AECompData",
			"DRAGONS_ALL_GREEN_AECompData",
			"DRAGONS_ALL_PURPLE_AECompData",
			"DRAGONS_ALL_AQUA_AECompData",
			"DRAGONS_ALL_GOLD_AECompData",
            //END
            //FLYING OUT DRAGONS
			"DRAGONS_ALL_REDFLYOUT_AECompData",
			"DRAGONS_ALL_BLUFLYOUT_AECompData",
			"DRAGONS_ALL_GRNFLYOUT_AECompData",
			"DRAGONS_ALL_PRPFLYOUT_AECompData",
			"DRAGONS_ALL_AQUFLYOUT_AECompData",
			"DRAGONS_ALL_GLDFLYOUT_AECompData",
			"PLT_BLKOUT_AECompData",
			"CEL_AddSpin_AECompData",
			"CEL_Prog10_AECompData",
			"CEL_Prog9_AECompData",
			"CEL_Prog8_AECompData",
			"CEL_Prog7_AECompData",
			"CEL_Prog6_AECompData",
			"CEL_Prog5_AECompData",
			"CEL_Prog4_AECompData",
			"CEL_Prog3_AECompData",
			"CEL_Prog2_AECompData",
			"CEL_Prog1_AECompData",
			"PLT_BonusDragFrame_AECompData",
			"DRAGONS_WildDragon_AECompData",
			"DRAGONS_WildDragonFlyout_AECompData",
			"DRAGONS_ALL_GlowFlyin_AECompData",
			"DRAGONS_ALL_GlowHover_AECompData",
			"DRAGONS_ALL_GlowFlyout_AECompData",
			"TRN_All_AECompData",
			"WS_DRGAWRD_Lv4_3_AECompData",
			"WS_DRGAWRD_Lv4_2_AECompData",
			"WS_DRGAWRD_Lv4_1_AECompData",
			"WS_DRGAWRD_Lv4_AECompData",
			"WS_DRGAWRD_Lv3_2_AECompData",
			"WS_DRGAWRD_Lv3_1_AECompData",
			"WS_DRGAWRD_Lv3_AECompData",
			"WS_DRGAWRD_Lv2_1_AECompData",
			"WS_DRGAWRD_Lv2_AECompData",
			"WS_DRGAWRD_Lv1_AECompData"
        };

        #region fields

        public PhantomTexture pTexture_WS_MiniReelFrame;
        public PhantomTexture pTexture_WS_INF_Text_Pays;
        public PhantomTexture pTexture_WS_SYM_Shadow;
        public PhantomTexture pTexture_WS_INF_Text_BonusTriggerd;
        public PhantomTexture pTexture_WS_INF_Text_FreeSpinsAwarded;
        public PhantomTexture pTexture_WS_INF_Text_Touch2Start;
        public PhantomTexture pTexture_GrayScale_WildDrg_Background;
        /// <summary>
        /// Six glow textures in the same colour order as the dragon composition blocks, from index
        /// 0 red to index 5 gold.
        /// </summary>
        public PhantomTexture[] pTexture_SYM_Overlay_Dragonglows;

        public PhantomTileMap pTilemap_WS_miniReelTextTextures;

        public PhantomFont pFont_ProgressiveRed;
        /// <summary>
        /// Holds 21 entries. Entries 0 to 19 are one-tile maps built from the grey name list in
        /// SetupSymbols. Entry 20 is built with no tile map.
        /// </summary>
        public AnimatingTileMap[] pAnim_Grey_Static_Symbols;
        /// <summary>
        /// Holds 16 one-tile maps, one for each mini symbol name, in list order.
        /// </summary>
        public AnimatingTileMap[] pAnim_WS_MiniSymbols;
        /// <summary>
        /// Holds all 84 compositions in name-list order. Entries 37 to 42 are left with the second
        /// part of their split as their playback range.
        /// </summary>
        public AnimatingAEComposition[] aeCompAnimations;
        /// <summary>
        /// Entry k is a clone of aeCompAnimations[37 + k] taken with the second part of the split,
        /// from frame 30 to the last frame.
        /// </summary>
        public AnimatingAEComposition[] aeComp_Dragon_FlyIn;
        /// <summary>
        /// Entry k is a clone of aeCompAnimations[37 + k] taken with frames 0 to 29 of the split.
        /// </summary>
        public AnimatingAEComposition[] aeComp_Dragon_HitAnim;



        public PhantomSample pSample_Intro;
        public PhantomSample[] pSample_Bonus_Trigs;   //BONUS GAME START
        public PhantomSample[] pSample_Drg_Hits;      //DRAGON HITS DURING BONS
        public PhantomSample pSample_Drg_Fly_In_Out;
        public PhantomSample pSample_DrgBoost_ReSpin_Loop;
        public PhantomSample pSample_DrgBoost_Loop_Lvl2;
        public PhantomSample[] pSample_ReSpinDragon_Hits;
        public PhantomSample pSample_Cymbal_Crash;
        public PhantomSample pSample_DrgBoost_ReSpinLvl3;
        public PhantomSample pSample_DrgBoost_ReSpin_No_Hit;
        public PhantomSample pSample_DrgBoost_ReSpin_Hit_All;
        public PhantomSample pSample_Higher_Progressive_Award_SoundEffect;
        public PhantomSample pSample_Progressive_Award_Top;
        public PhantomSample pSample_Progressive_Award_High;
        public PhantomSample pSample_Progressive_Award_Med;
        public PhantomSample pSample_Higher_Progressive_Fireworks;
        public PhantomSample pSample_Higher_Progressive_Whistle;
        public PhantomSample pSample_Press_TouchToStart;
        public PhantomSample pSample_FS_Music;
        public PhantomSample[] pSample_FS_Bonus_Trigs;
        public PhantomSample pSample_FS_Bangup;
        public PhantomSample pSample_FS_Stinger;
        public PhantomSample pSample_BonusTRANSOut;


        #endregion
        public CoordLoader coordLoader;
        public MathLoader mathLoader;

        public DragonsOverNanjingHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// The base initialization runs before any of the setup methods load assets through the
        /// inherited Get methods.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            SetupAEComps();
            SetupTextures();
            SetupSymbols();
            SetupSounds();
            SetupLoaders();
            SetupFonts();
        }

        void SetupTextures()
        {
            pTexture_WS_INF_Text_BonusTriggerd = GetPhantomTextureFromJSON("PLT_BONUSTRIGws");
            pTexture_WS_INF_Text_FreeSpinsAwarded = GetPhantomTextureFromJSON("PLT_FREESPIN_TRIGGEREDws");
            pTexture_WS_INF_Text_Touch2Start = GetPhantomTextureFromJSON("PLT_TOUCHTOSTARTws");
            pTexture_WS_MiniReelFrame = GetPhantomTextureFromJSON("PaylineBoxTexture");
            pTexture_WS_INF_Text_Pays = GetPhantomTextureFromJSON("PLT_PAYS_textws");
            pTexture_WS_SYM_Shadow = GetPhantomTextureFromJSON("SYM_XX_ShadowBox");
            pTexture_GrayScale_WildDrg_Background = GetPhantomTextureFromJSON("SYM_XX_BonusDrag_Back");
            
            // The three textures are combined into one tile map, in the listed order.
            pTilemap_WS_miniReelTextTextures = GetPhantomTileMap(new string[] {"PLT_BONUS_textws","PLT_LINEws","SCATTERPAYws"});

            pTexture_SYM_Overlay_Dragonglows = new PhantomTexture[6];
            pTexture_SYM_Overlay_Dragonglows[0]     = GetPhantomTextureFromJSON("SYM_XX_Dragonglow_Red");
            pTexture_SYM_Overlay_Dragonglows[1]     = GetPhantomTextureFromJSON("SYM_XX_Dragonglow_Blue");
            pTexture_SYM_Overlay_Dragonglows[2]     = GetPhantomTextureFromJSON("SYM_XX_Dragonglow_Green");
            pTexture_SYM_Overlay_Dragonglows[3]     = GetPhantomTextureFromJSON("SYM_XX_Dragonglow_Purple");
            pTexture_SYM_Overlay_Dragonglows[4]     = GetPhantomTextureFromJSON("SYM_XX_Dragonglow_Aqua");
            pTexture_SYM_Overlay_Dragonglows[5]     = GetPhantomTextureFromJSON("SYM_XX_Dragonglow_Gold");
        }

        void SetupSymbols()
        {
            // Holds 20 names. The last four are dragon outlines, marked red, blue, green and
            // purple in their comments.
            string[] greyScaleNames = new string[] {
                "SYM_XX_Dragon1_Gry",
                "SYM_XX_Dragon2_Gry",
                "SYM_XX_Temple1_Gry",
                "SYM_XX_Temple2_Gry",
                "SYM_XX_Temple3_Gry",
                "SYM_XX_Temple4_Gry",
                "SYM_XX_Lady_Gry",
                "SYM_XX_Lion_Gry",
                "SYM_XX_Fish_Gry",
                "SYM_XX_Lantern_Gry",
                "SYM_XX_MajongRed_Gry",
                "SYM_XX_MajongBlue_Gry",
                "SYM_XX_A_Gry",
                "SYM_XX_K_Gry",
                "SYM_XX_Q_Gry",
                "SYM_XX_Bonus_Grey",
                "SYM_XX_DrgnOutline1",//RED
                "SYM_XX_DrgnOutline2",//BLUE
                "SYM_XX_DrgnOutline3",//GREEN
                "SYM_XX_DrgnOutline4" //PURPLE
            }; 
            pAnim_Grey_Static_Symbols = new AnimatingTileMap[21];
            // The loop stops one short of the array length, so it reads exactly the 20 grey names
            // and leaves index 20 for the entry built after it with no tile map. The array size
            // must stay one more than the name count; a name added without growing the array is
            // never loaded.
            for (int i = 0; i < pAnim_Grey_Static_Symbols.Length-1; i++)
            {
                string[] temp = new string[] { greyScaleNames[i] };
                PhantomTileMap tempMap = GetPhantomTileMap(temp);
                pAnim_Grey_Static_Symbols[i] = new AnimatingTileMap(tempMap, null, 0, 0, 0, 30f);
            }
            //this is the wild dragon
            pAnim_Grey_Static_Symbols[pAnim_Grey_Static_Symbols.Length - 1] = new AnimatingTileMap(null, null, 1, 0, 0, 30);
            //MINI SYMBOLS
            string[] miniSymbolNames = new string[] { "SYM_XX_MiniDragon1",
                "SYM_XX_MiniDragon2",
                "SYM_XX_MiniTemple1",
                "SYM_XX_MiniTemple2",
                "SYM_XX_MiniTemple3",
                "SYM_XX_MiniTemple4",
                "SYM_XX_MiniLady",
                "SYM_XX_MiniLion",
                "SYM_XX_MiniFish",
                "SYM_XX_MiniLantern",
                "SYM_XX_MiniMajongRed",
                "SYM_XX_MiniMajongBlue",
                "SYM_XX_MiniA",
                "SYM_XX_MiniK",
                "SYM_XX_MiniQ",
                "SYM_XX_MiniBonus"};
            // The size matches the 16 entries of miniSymbolNames, and the loop reads one name for
            // each slot.
            pAnim_WS_MiniSymbols = new AnimatingTileMap[16];
            for (int i = 0; i < pAnim_WS_MiniSymbols.Length; i++)
            {
                string[] temp = new string[] { miniSymbolNames[i] };
                PhantomTileMap tempMap = GetPhantomTileMap(temp);
                pAnim_WS_MiniSymbols[i] = new AnimatingTileMap(tempMap, null, 0, 0, 0, 30f);
            }


        }
        void SetupSounds()
        {

            // Uses the same sample name as pSample_BonusTRANSOut, which is loaded at the end of
            // this method.
            pSample_Intro = GetPhantomSample("BONUS_TRANS_OUT", true);
            pSample_Bonus_Trigs = new PhantomSample[3];
            pSample_Bonus_Trigs[0] = GetPhantomSample("BONUS_TRIG_1", true);
            pSample_Bonus_Trigs[1] = GetPhantomSample("BONUS_TRIG_2", true);
            pSample_Bonus_Trigs[2] = GetPhantomSample("BONUS_TRIG_3", true);
            pSample_Drg_Hits = new PhantomSample[3];
            pSample_Drg_Hits[0] = GetPhantomSample("DRAGON_HIT_1", true);
            pSample_Drg_Hits[1] = GetPhantomSample("DRAGON_HIT_2", true);
            pSample_Drg_Hits[2] = GetPhantomSample("DRAGON_HIT_3", true);
            pSample_Drg_Fly_In_Out = GetPhantomSample("DRAGON_FLIES_TO_BOTTOM_SCREEN", true);
            pSample_DrgBoost_ReSpin_Loop = GetPhantomSample("RESPIN_v3_MainLoop", true);
            pSample_DrgBoost_Loop_Lvl2 = GetPhantomSample("RESPIN_v3_LEVEL_2", true);
            // Four respin hit samples, indices 0 to 3 in name order. The bonus trigger, dragon hit
            // and free-spin trigger arrays hold three samples each.
            pSample_ReSpinDragon_Hits = new PhantomSample[4];
            pSample_ReSpinDragon_Hits[0] = GetPhantomSample("RESPIN_DRAGON_HIT_1", true);
            pSample_ReSpinDragon_Hits[1] = GetPhantomSample("RESPIN_DRAGON_HIT_2", true);
            pSample_ReSpinDragon_Hits[2] = GetPhantomSample("RESPIN_DRAGON_HIT_3", true);
            pSample_ReSpinDragon_Hits[3] = GetPhantomSample("RESPIN_DRAGON_HIT_4", true);
            pSample_Cymbal_Crash = GetPhantomSample("CYMBAL_CRASH", true);
            pSample_DrgBoost_ReSpinLvl3 = GetPhantomSample("RESPIN_LEVEL_3", true);
            pSample_DrgBoost_ReSpin_No_Hit = GetPhantomSample("RESPIN_ENDS_NO_HIT", true);
            pSample_DrgBoost_ReSpin_Hit_All = GetPhantomSample("RESPIN_DRAGON_HIT_4_OD", true);
            pSample_Higher_Progressive_Award_SoundEffect = GetPhantomSample("SAP_AWARD_DRAGON_SFX", true);
            pSample_Progressive_Award_Top = GetPhantomSample("SAP_AWARD_MUSIC_TOP", true);
            pSample_Progressive_Award_High = GetPhantomSample("SAP_AWARD_MUSIC_HI", true); 
            pSample_Progressive_Award_Med= GetPhantomSample("SAP_AWARD_MUSIC_MED", true); 
            pSample_Higher_Progressive_Fireworks = GetPhantomSample("HP_Fireworks_composite", true);
            pSample_Higher_Progressive_Whistle = GetPhantomSample("SAP_FIREWORKS_WHISTLE", true);
            pSample_Press_TouchToStart = GetPhantomSample("Cym_Roll_Brighter3", true);

            pSample_FS_Music = GetPhantomSample("FS_MUSIC_v2", true);
            pSample_FS_Bonus_Trigs = new PhantomSample[3];
            pSample_FS_Bonus_Trigs[0] = GetPhantomSample("FS_BONUS_TRIG_1", true);
            pSample_FS_Bonus_Trigs[1] = GetPhantomSample("FS_BONUS_TRIG_2", true);
            pSample_FS_Bonus_Trigs[2] = GetPhantomSample("FS_BONUS_TRIG_3", true);
            pSample_FS_Bangup = GetPhantomSample("FS_BANGUP", true);
            pSample_FS_Stinger = GetPhantomSample("FS_STINGER", true); 
            pSample_BonusTRANSOut = GetPhantomSample("BONUS_TRANS_OUT", true); 
        }
        void SetupLoaders()
        {
            mathLoader = GetMathLoader();
            // The coordinate loader is built from the DON_Coords document name.
            coordLoader = GetCoordLoader(_DOC_COORDS);
        }

        void SetupFonts()
        {
            pFont_ProgressiveRed = GetPhantomFont("Fonts1", "TallyBig");
        }

        void SetupAEComps()
        {
            // These sizes must match the name list (84) and the split range 37 to 42 (6).
            aeCompAnimations = new AnimatingAEComposition[84];
            aeComp_Dragon_HitAnim = new AnimatingAEComposition[6];
            aeComp_Dragon_FlyIn = new AnimatingAEComposition[6];
            // The bound is the literal 84, not aeComptTextFileNames.Length, so the two have to be
            // kept equal by hand.
            for (int i = 0; i < 84; i++)
            {
                aeCompAnimations[i] = GetAeComposition(aeComptTextFileNames[i]);
                //HARD CODING THE LOOPING ANIMATIONS
                if ((i >= 43 && i <= 48)|| i==68)
                {
                    // This branch covers the six looping colour compositions and the wild dragon
                    // at index 68. These two ranges are set to loop and never split, because the
                    // branches are exclusive.
                    aeCompAnimations[i].SetLoopFlag(true, -1);
                }
                //SPLITTING UP THE HIT ANIMATIONS
                else if (i >= 37 && i <= 42)
                {
                    // The first part plays frames 0 to 29, the frame just before
                    // _FRAME_TO_SPLIT_DRAGON_IN_ANIM.
                    aeCompAnimations[i].SetPlaybackInfo(0, 29, 30, false, 0, 0, 0);
                    // The clone is taken while the first-part range is set. It has to come before
                    // the next SetPlaybackInfo call, which changes the original.
                    aeComp_Dragon_HitAnim[i - 37] = aeCompAnimations[i].Clone();
                    // The second part runs from the split frame to the last frame of layer 0, and
                    // the split frame is also passed as the last argument. For a 60-frame layer,
                    // this part plays frames 30 to 59 and the first part played 0 to 29.
                    aeCompAnimations[i].SetPlaybackInfo(_FRAME_TO_SPLIT_DRAGON_IN_ANIM, aeCompAnimations[i].GetLayer(0).GetFrameCount() - 1, 30, false, 0, 0, _FRAME_TO_SPLIT_DRAGON_IN_ANIM);
                    // The original entry in aeCompAnimations keeps this second-part range after
                    // the clone is taken.
                    aeComp_Dragon_FlyIn[i-37] = aeCompAnimations[i].Clone();
                }

            
            
            }
        }



    }
}

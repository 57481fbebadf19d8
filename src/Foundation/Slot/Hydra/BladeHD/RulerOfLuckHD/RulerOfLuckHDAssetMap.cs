/*
 * Builds and holds the art, font, animation and sound handles for a six-reel game, and serves the
 * winstack panel pieces through IAnywayPayWinstackAssets. InitializeAssets runs the base setup,
 * creates the math and coordinate loaders, then fills the animation, texture, symbol, font and
 * sound fields in turn. Array positions line up with index constants in RulerOfLuckHDSlotEnums, so
 * the name lists here and the constants there have to change together. The winstack getters read
 * coordLoader, the fonts and aeCompAnimations, so they depend on InitializeAssets having run; most
 * build new sprites on each call, while GetWaysRects refills one shared array.
 */
using UnityEngine;
using UnityEngine.UI;

using P31.DOTweening;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.RulerOfLuckHD
{
    public class RulerOfLuckHDAssetMap : AssetMap, IAnywayPayWinstackAssets
    {
        /// <summary>
        /// Key passed to GetCoordLoader in SetupLoaders; every COORDS_* index used below is looked
        /// up in what that loader returns.
        /// </summary>
        private const string _DOC_COORDS = "RulerOfLuckHDcoords";

        #region Shared & Game Textures
        public PhantomTexture pTexture_Shadow;
        #endregion

        #region Info History Bar Textures
        public PhantomTexture pTexture_FeatureTriggered;
        public PhantomTexture pTexture_FreeGamesAwarded;
        public PhantomTexture pTexture_TouchToStart;
        public PhantomTexture pTexture_InfoText_Logo;
        public PhantomTexture pTexture_InfoText_WildSub;
        public PhantomTexture pTexture_InfoText_3OrMore;
        public PhantomTexture pTexture_InfoText_Pays;
        public PhantomTexture pTexture_BonusGuarantee_Small;
        #endregion

        public PhantomTileMap pTileMap_InfoBase;
        /// <summary>
        /// One AnimatingTileMap per SYMBOL_* id, filled by SetupSymbols from a single tile map, so
        /// element i shows frame i of that map.
        /// </summary>
        public AnimatingTileMap[] pAnim_BGAndFS_Symbols;
        /// <summary>
        /// Eight entries, one per FEATURE_SYMBOL_* id; only Major and Minor get their own frames,
        /// the other six share the blank frame.
        /// </summary>
        public AnimatingTileMap[] pAnim_FC_Symbols;
        /// <summary>
        /// Filled by SetupAEComps; element i holds the composition loaded from
        /// aeComptTextFileNames[i], so the AECOMP_* constants index it directly.
        /// </summary>
        public AnimatingAEComposition[] aeCompAnimations;

        /// <summary>
        /// Loaded by SetupFonts; the winstack getters build their text sprites from these, so the
        /// getters need SetupFonts to have run first.
        /// </summary>
        public PhantomFont pFont_LargeWinstackFont;
        public PhantomFont pFont_SmallWinstackFont;
        public PhantomFont pFont_Tally;
        public PhantomFont pFont_FSAwarded;
        #region Music
        // music tracks
        public PhantomSample pSample_Intro;
        public PhantomSample pSample_FreeSpin_Intro;
        public PhantomSample pSample_FreeSpin_Outro;
        public PhantomSample pSample_FreeSpin_Loop;
        #endregion

        #region SFX
        public PhantomSample pSample_RulerSYM_Anim; //ruler sym ani when hitting trigger

        public PhantomSample pSample_FC_Explision;
        public PhantomSample pSample_FC_Laser;
        public PhantomSample pSample_FC_Wheel_Appears;
        public PhantomSample pSample_FC_Wheel_Spinning;
        public PhantomSample pSample_FC_Wheel_Landed;
        public PhantomSample pSample_FC_Credits_Awarded;
        public PhantomSample pSample_FC_Progressive_Hit;
        public PhantomSample pSample_BonusGuarantee;
        /// <summary>
        /// Both arrays are sized to NUM_REELS (6) in SetupSounds, and each slot is filled by its
        /// own GetPhantomSample call on one shared sample name.
        /// </summary>
        public PhantomSample[] pSample_Reval_FSWild;
        public PhantomSample[] pSample_ReelStops;
        #endregion

        /// <summary>
        /// Set in SetupLoaders and null before that; all COORDS_* lookups in the winstack getters
        /// go through it.
        /// </summary>
        public CoordLoader coordLoader;
        public MathLoader mathLoader;
        /// <summary>
        /// Thirty names in the same order as the AECOMP_* constants: Bkg_AECompData is
        /// AECOMP_Background = 0 and FC_Bonus_AwardedGlow_AECompData is AECOMP_FC_AwardedGlow = 29.
        /// SetupAEComps reads the first AECOMP_COUNT entries, so a constant added without a
        /// matching name here throws IndexOutOfRangeException.
        /// </summary>
        public string[] aeComptTextFileNames = {"Bkg_AECompData",
                                                "Frm_Reel_AECompData",
                                                "Frm_Winstack_AECompData",
                                                "Help_01_AECompData",
                                                "Help_02_AECompData",
                                                "Help_03_AECompData",
                                                "Help_04_AECompData",
                                                "Help_05_AECompData",
                                                "Help_06_AECompData",
                                                "Sym_BONUS_Trigger_AECompData",
                                                "Sym_A_Trigger_AECompData",
                                                "Sym_WILD_Hit_AECompData",
                                                "Sym_Wild_Trigger_x2_AECompData",
                                                "Sym_Wild_Trigger_x3_AECompData",
                                                "FC_Sym_BONUS_Trigger_FC_AECompData",
                                                "FG_Transition_White_In_Out_AECompData",
                                                "Sym_BONUS_Hit_AECompData",
                                                "Info_FSawarded_AECompData",
                                                "FC_Transition_Darken_AECompData",
                                                "FC_Bonus_Bkg_Intro_AECompData",
                                                "FC_Bonus_Bkg_Awarded_AECompData",
                                                "FC_Bonus_Reel_Intro_AECompData",
                                                "FC_Bonus_Reel_Static_AECompData",
                                                "FC_Bonus_Reel_Outro_AECompData",
                                                "FC_Bonus_MajorAwarded_AECompData",
                                                "FC_Bonus_MinorAwarded_AECompData",
                                                "FC_Bonus_CreditsAwarded_AECompData",
                                                "FC_Sym_Blank_AECompData",
                                                "FC_Sym_GlowStreak_AECompData",
                                                "FC_Bonus_AwardedGlow_AECompData"};

        /// <summary>
        /// Six-slot array reused by GetWaysRects; each call overwrites it and returns this same
        /// instance, so a caller holding an earlier result sees later refills.
        /// </summary>
        public PhantomRect[] pRectArray = new PhantomRect[6];

        //ctor
        public RulerOfLuckHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
		{ }

        #region overrides of super
        /// <summary>
        /// The Setup steps do not read one another's fields, so their order matters only for what
        /// the winstack getters read afterwards: coordLoader, the fonts and aeCompAnimations.
        /// </summary>
        protected override void InitializeAssets()
        {
            base.InitializeAssets();
            SetupLoaders();
            SetupAEComps();
            SetupTextures();
            SetupSymbols();
            SetupFonts();
            SetupSounds();
        }

        private void SetupLoaders()
        {
            mathLoader = GetMathLoader();
            coordLoader = GetCoordLoader(_DOC_COORDS);
        }

        private void SetupAEComps()
        {
            aeCompAnimations = new AnimatingAEComposition[RulerOfLuckHDSlotEnums.AECOMP_COUNT];
            // Runs AECOMP_COUNT (30) times, so the name list must hold at least that many entries.
            for (int i = 0; i < RulerOfLuckHDSlotEnums.AECOMP_COUNT; i++)
            {
                aeCompAnimations[i] = GetAeComposition(aeComptTextFileNames[i]);
            }
        }

        private void SetupTextures()
        {
            pTexture_Shadow = GetPhantomTextureFromJSON("Sym_Shadow");
            pTexture_FeatureTriggered = GetPhantomTextureFromJSON("Info_Winstack_Triggered");
            pTexture_FreeGamesAwarded = GetPhantomTextureFromJSON("Info_Winstack_FreeGame");
            pTexture_TouchToStart = GetPhantomTextureFromJSON("Info_Winstack_touch_to_start");
            pTexture_InfoText_Logo = GetPhantomTextureFromJSON("Info_Winstack_Logo");
            pTexture_InfoText_WildSub = GetPhantomTextureFromJSON("Info_Winstack_WildSubstitute");
            pTexture_InfoText_3OrMore = GetPhantomTextureFromJSON("Info_Winstack_3OrMoreTrigger");
            pTexture_InfoText_Pays = GetPhantomTextureFromJSON("Info_Winstack_Pays2xOr3x");
            pTexture_BonusGuarantee_Small = GetPhantomTextureFromJSON("Info_Winstack_BonusG");
        }

        /// <summary>
        /// Builds two tile maps and wraps frames in AnimatingTileMaps whose three index arguments
        /// all equal one frame position, with 30f matching STANDARD_FRAMERATE.
        /// </summary>
        private void SetupSymbols()
        {
            // create a single PhantomSprite with the entire tilemap
            string[] strBS_SymbolFiles = {
           "Sym_WILD_01",
           "Sym_A",                "Sym_B",                "Sym_C",
           "Sym_D",                "Sym_E",                "Sym_F",
           "Sym_G",                "Sym_H",                "Sym_I",
           "Sym_J",                "Sym_K",
           "Sym_BONUS_01",
           "Sym_BONUS_02"
        };

            // List order sets the frame indices: Sym_WILD_01 is 0 (SYMBOL_WILD), Sym_A to Sym_K
            // are 1 to 11, Sym_BONUS_01 is 12 (SYMBOL_BONUS) and Sym_BONUS_02 is 13
            // (SYMBOL_FC_BONUS). The loop asks for frames 0 to SYMBOL_COUNT - 1, so the 14 names
            // and SYMBOL_COUNT must agree.
            PhantomTileMap pSym_PTileMap = GetPhantomTileMap(strBS_SymbolFiles);
            pAnim_BGAndFS_Symbols = new AnimatingTileMap[RulerOfLuckHDSlotEnums.SYMBOL_COUNT];
            for (int i = 0; i < RulerOfLuckHDSlotEnums.SYMBOL_COUNT; i++)
            {
                pAnim_BGAndFS_Symbols[i] = new AnimatingTileMap(pSym_PTileMap, null, i, i, i, 30f);
            }

            string[] strFC_SymbolFiles = {
                "FC_Sym_Major",
                "FC_Sym_Minor",
                "FC_Sym_Blank"
            };

           
            // Only three frames exist for eight FEATURE_SYMBOL_* ids, so the loop below maps ids
            // onto frames.
            PhantomTileMap pSym_FC_PTileMap = GetPhantomTileMap(strFC_SymbolFiles);
            pAnim_FC_Symbols = new AnimatingTileMap[RulerOfLuckHDSlotEnums.FEATURE_SYMBOL_COUNT];
            for (int i = 0; i < RulerOfLuckHDSlotEnums.FEATURE_SYMBOL_COUNT; i++)
            {
                // Major (0) and Minor (1) take frames 0 and 1; ids 2 to 7 take frame
                // strFC_SymbolFiles.Length - 1 = 2, FC_Sym_Blank. Example: FEATURE_SYMBOL_10X = 4
                // fails this test and shows frame 2. The shared frame is the last name in the
                // list, so adding a name after FC_Sym_Blank moves it.
                if (i == RulerOfLuckHDSlotEnums.FEATURE_SYMBOL_MAJOR || i == RulerOfLuckHDSlotEnums.FEATURE_SYMBOL_MINOR)
                {
                    pAnim_FC_Symbols[i] = new AnimatingTileMap(pSym_FC_PTileMap, null, i, i, i, 30f);
                }
                else
                {
                    pAnim_FC_Symbols[i] = new AnimatingTileMap(pSym_FC_PTileMap, null, strFC_SymbolFiles.Length - 1, strFC_SymbolFiles.Length - 1, strFC_SymbolFiles.Length - 1, 30f);
                }
               
            }
        }


        private void SetupFonts()
        {
            pFont_LargeWinstackFont = GetPhantomFont("Fonts1", "WinstackFontLargeBG_");
            pFont_SmallWinstackFont = GetPhantomFont("Fonts1", "WinstackSmallFontBG_");
            pFont_Tally = GetPhantomFont("Fonts1", "FCTallyFont_");
            pFont_FSAwarded = GetPhantomFont("Fonts1", "WinstackTallyFont_");

        }

        private void SetupSounds()
        {
            pSample_Intro = GetPhantomSample("FRULER_MUSIC_INTRO", true);
            pSample_RulerSYM_Anim = GetPhantomSample("REELSYM_ANIM", true);
            pSample_FreeSpin_Intro = GetPhantomSample("FRULER_MUSIC_INTRO", true);
            pSample_FreeSpin_Outro = GetPhantomSample("FRULER_MUSIC_END", true);
            pSample_FC_Explision = GetPhantomSample("S_Explosion", true);
            pSample_FC_Laser = GetPhantomSample("LASER1", true);
            pSample_FC_Wheel_Appears = GetPhantomSample("WHEEL_APPEARS", true);
            pSample_FC_Wheel_Spinning = GetPhantomSample("WHEEL_SPINS_EDIT", true);
            pSample_FC_Credits_Awarded = GetPhantomSample("CREDITS_AWARDEDv3", true);
            pSample_FC_Progressive_Hit = GetPhantomSample("GPlus2ProgressiveHit", true);
            pSample_FC_Wheel_Landed = GetPhantomSample("WHEEL_LANDS_C", true);

            // One reel-stop sample slot per reel, NUM_REELS = 6 in all.
            pSample_ReelStops = new PhantomSample[(int)RulerOfLuckHDSlotEnums.NUM_REELS];
            for (int i = 0; i < pSample_ReelStops.Length; i++)
            {
                pSample_ReelStops[i] = GetPhantomSample("ReelStopBB3v2", true);
            }
            // Same length as pSample_ReelStops because both are sized by NUM_REELS; the loop bound
            // below reads pSample_ReelStops.Length and relies on that equality.
            pSample_Reval_FSWild = new PhantomSample[(int)RulerOfLuckHDSlotEnums.NUM_REELS];
            for (int i = 0; i < pSample_ReelStops.Length; i++)
            {
                pSample_Reval_FSWild[i] = GetPhantomSample("FRULER_MULT", true);
            }
            pSample_BonusGuarantee = GetPhantomSample("BoxingBell", true);

            pSample_FreeSpin_Loop = GetPhantomSample("BONUS_MUSIC", true);
        }
        #endregion

        #region IAnywayPayWinstackAssets Implementation
        /// <summary>
        /// Returns a new default PhantomSprite; nothing here sets its content or position.
        /// </summary>
        public PhantomSprite GetWinstackLogo()
        {
            return new PhantomSprite();
        }

        /// <summary>
        /// Wraps the AECOMP_WinstackFrame composition, Frm_Winstack_AECompData, in a new sprite;
        /// aeCompAnimations must already be filled.
        /// </summary>
        public PhantomSprite GetWinstackPanel()
        {
            return PhantomSpriteFactory.CreateAnimatingAECompSprite(aeCompAnimations[RulerOfLuckHDSlotEnums.AECOMP_WinstackFrame],
                                                                    new PhantomPoint(0.5f, 0.5f),
                                                                    1f);
        }
        /// <summary>
        /// Looks up the BG_WIN_MiniReelFrame texture on each call instead of keeping it in a field,
        /// and places it at the midpoint of the MiniReelFrame rect.
        /// </summary>
        public PhantomSprite GetWinstackCellBackground()
        {
            return PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("BG_WIN_MiniReelFrame"),
                                                            coordLoader.GetMidPoint(RulerOfLuckHDSlotEnums.COORDS_Coord_MiniReelFrame),
                                                            0);
        }

        /// <summary>
        /// Small-font sprite with the fixed text PAYS at the Info_Winstack_Pays midpoint.
        /// </summary>
        public PhantomSprite GetWinstackPaysGraphic()
        {
            return PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont,
                                                         coordLoader.GetMidPoint(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Pays),
                                                         1f,
                                                         "PAYS",
                                                         1);
        }

        /// <summary>
        /// Large-font sprite at the PaysTally midpoint that starts with the text $15.23; its last
        /// argument is the width of the same PaysTally rect.
        /// </summary>
        public PhantomSprite GetWinstackPaysFont()
        {
            return PhantomSpriteFactory.CreateFontSprite(pFont_LargeWinstackFont,
                                                         coordLoader.GetMidPoint(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_PaysTally),
                                                         1f,
                                                         "$15.23",
                                                         coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_PaysTally).w);
        }

        public PhantomSprite GetWinstackLineIndexFont()
        {
            return new PhantomSprite();
        }

        /// <summary>
        /// Three sprites at the same MiniReel_Text point, one per label: element 0 is ANYWAY PAY, 1
        /// is SCATTER, 2 is FEATURE.
        /// </summary>
        public PhantomSprite[] GetWinstackLineType()
        {
            PhantomSprite[] pReturnArray = new PhantomSprite[3];
            string[] strLineGraphics = new string[] { "ANYWAY PAY", "SCATTER", "FEATURE" };
            for(int i=0; i<strLineGraphics.Length; i++)
            {
                pReturnArray[i] = PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont,
                                                                        coordLoader.GetMidPoint(RulerOfLuckHDSlotEnums.COORDS_Coord_MiniReel_Text),
                                                                        0,
                                                                        strLineGraphics[i],
                                                                        coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_MiniReel_Text).w);
                // Each label is scaled to 70% height after creation, while its width argument
                // still comes from the MiniReel_Text rect.
                pReturnArray[i].SetYScale(0.7f);
            }
            return pReturnArray;
        }

        /// <summary>
        /// Six sprites with no content, one per reel; iCoords pairs sprite i with
        /// Winstack_MiniSYM(i+1), indices 39 to 44.
        /// </summary>
        public PhantomSprite[] GetWinstackMiniSymbols()
        {
            PhantomSprite[] pReturnSprites = new PhantomSprite[6];
            int[] iCoords = {RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM1,
                             RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM2,
                             RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM3,
                             RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM4,
                             RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM5,
                             RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM6};
            for (int i=0; i<pReturnSprites.Length; i++)
            {
                pReturnSprites[i] = new PhantomSprite();
                pReturnSprites[i].SetMidPosition(coordLoader.GetMidPoint(iCoords[i]));
            }
            return pReturnSprites;
        }

        /// <summary>
        /// Builds a 6 by 4 grid with one column per mini reel; each cell gets a background sprite
        /// and a symbol holder, both made from BG_WIN_MiniReelSym at the same point.
        /// </summary>
        public WinstackGridCell[][] GetWinstackCells()
        {
            PhantomTexture pTexture = GetPhantomTextureFromJSON("BG_WIN_MiniReelSym");
            WinstackGridCell[][] pWinstackCells = new WinstackGridCell[6][];
            PhantomSprite pBackgroundSprite;
            PhantomSprite pSymbolHolder;
            // Coordinate indices form one block starting at MiniReel1_SYM1 (12). After each column
            // the index advances by j, which is 4 when the inner loop ends. Trace: column 0 uses
            // 12 to 15, column 1 uses 16 to 19, and column 5 uses 32 to 35, MiniReel6_SYM1 to
            // SYM4.
            int iCurrentCoordsIndex = RulerOfLuckHDSlotEnums.COORDS_Coord_MiniReel1_SYM1;
            for (int i = 0; i < pWinstackCells.Length; i++)
            {
                pWinstackCells[i] = new WinstackGridCell[4];
                int j;
                for (j = 0; j < pWinstackCells[i].Length; j++)
                {
                    pBackgroundSprite = PhantomSpriteFactory.CreateTextureSprite(pTexture,
                                                                                 coordLoader.GetMidPoint(iCurrentCoordsIndex + j),
                                                                                 1);
                    pSymbolHolder = PhantomSpriteFactory.CreateTextureSprite(pTexture,
                                                                                 coordLoader.GetMidPoint(iCurrentCoordsIndex + j),
                                                                                 1);
                    pWinstackCells[i][j] = new WinstackGridCell(pBackgroundSprite, pSymbolHolder);
                }
                iCurrentCoordsIndex += j;
            }
            return pWinstackCells;
        }

        public PhantomRect[] GetWaysRects()
        {
            // Five Way coordinates fill six slots: slots 0 and 1 both read Way1, and slots 2 to 5
            // read Way2 to Way5.
            pRectArray[0] = coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Way1);
            pRectArray[1] = coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Way1);
            pRectArray[2] = coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Way2);
            pRectArray[3] = coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Way3);
            pRectArray[4] = coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Way4);
            pRectArray[5] = coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Info_Winstack_Way5);
            return pRectArray;
        }

        /// <summary>
        /// Starts with empty text at a default PhantomPoint; nothing here sets its position.
        /// </summary>
        public PhantomSprite GetWaysTextSprite()
        {
            return PhantomSpriteFactory.CreateFontSprite(pFont_SmallWinstackFont,
                                                         new PhantomPoint(),
                                                         1,
                                                         string.Empty,
                                                         1); ;
        }

        /// <summary>
        /// Rect of the first mini symbol slot, Winstack_MiniSYM1 (39), the same coordinate whose
        /// midpoint GetWinstackMiniSymbols gives sprite 0.
        /// </summary>
        public PhantomRect GetWinstackMiniSymbolOriginRect()
        {
            return coordLoader.GetRect(RulerOfLuckHDSlotEnums.COORDS_Coord_Winstack_MiniSYM1);
        }
        #endregion
    }
}

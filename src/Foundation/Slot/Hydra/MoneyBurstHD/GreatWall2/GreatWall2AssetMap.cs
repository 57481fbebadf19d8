/*
 * Loads and holds the GreatWall2 asset handles that other game classes read: sounds, background
 * and infotext textures, paychart page pieces, the free-spin trigger tile map, per-symbol tile-map
 * animations and AE compositions. Everything is fetched inside InitializeAssets. It runs the base
 * setup, then the coordinate and math loaders, then InitSounds, the textures, InitPaychartTextures
 * and InitSymbolTextures, in that order. The public fields stay null until that method has run, so
 * readers such as GreatWall2InfoTextManager.InitAssets need it to have finished. Each field is
 * filled from a string handle, so renaming an asset means changing the string here.
 */
using UnityEngine;
using System;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD.GreatWall2
{
    /// <summary>
    /// Great wall2 asset map.
    /// Used to store all the assets
    /// </summary>
    ///
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GreatWall2AssetMap : AssetMap
    {
        /// <summary>
        /// Filled by GetMathLoader() during InitializeAssets; null before that.
        /// </summary>
        public MathLoader mathLoader;
        /// <summary>
        /// Loaded from the "GreatWall2_Coords" data. GreatWall2InfoTextManager reads midpoints and
        /// rects from it by the COORDS_ ids in GreatWall2SlotEnums, so those ids index this data.
        /// </summary>
        public CoordLoader coordLoader;

        //SOUND
        public PhantomSample pSample_Intro_Music;
        public PhantomSample pSample_Ambience_Music;
        public PhantomSample pSample_Bonus_Music;
        public PhantomSample pSample_Basegame_Bangup;
        public PhantomSample pSample_Bonus_Bangup_End;
        public PhantomSample pSample_Tang_3rd_Trigger_Rampup_Loop;
        public PhantomSample pSample_Tang_Trigger;
        /// <summary>
        /// Five trigger samples, indices 0 to 4, each filled by its own assignment in InitSounds.
        /// </summary>
        public PhantomSample[] pSample_TriggerCaribbean;

        //TEXTURES

        #region SPRITES_LEFTOVER
        public PhantomTexture pTexture_PLT_BG_Back;
        public PhantomTexture pTexture_PLT_FS_Back;

        /// <summary>
        /// Loaded from the shared INF_XX_ handles, as are the four INF_BG_ fields below.
        /// </summary>
        public PhantomTexture pTexture_INF_FS_Over_AllPays;
        public PhantomTexture pTexture_INF_FS_Over_AllPaysBonusReels;
        public PhantomTexture pTexture_INF_FS_Over_BonusReels;

        public PhantomTexture pTexture_INF_BG_Over_3Scattered;
        public PhantomTexture pTexture_INF_BG_Over_PaylinesForCredits;
        public PhantomTexture pTexture_INF_BG_Over_GreatWallLogo;
        public PhantomTexture pTexture_INF_BG_Over_MatchingSymbols;

        /// <summary>
        /// One background shared by every paychart page, loaded from the HelpScreenBackground
        /// handle.
        /// </summary>
        public PhantomTexture pTexture_PAY_BackgroundAllPages;
        /// <summary>
        /// pTextures_PAY_P0 through P6 hold the pieces of help pages 1 to 7, so each array suffix
        /// is one less than the page number in its handles. P0 is HelpScreenPage01 with 16 pieces,
        /// P1 to P5 have 4 pieces each, and P6 has 3.
        /// </summary>
        public PhantomTexture[] pTextures_PAY_P0;
        public PhantomTexture[] pTextures_PAY_P1;
        public PhantomTexture[] pTextures_PAY_P2;
        public PhantomTexture[] pTextures_PAY_P3;
        public PhantomTexture[] pTextures_PAY_P4;
        public PhantomTexture[] pTextures_PAY_P5;
        public PhantomTexture[] pTextures_PAY_P6;

        /// <summary> single SDK tile map with all free spin reel trigger frames </summary>
        public PhantomTileMap pTileMap_TRN_XX_FreeSpins;

        #endregion

        #region ANIMATIONS

        #region ANIMATIONS_INFOTEXT
        /// <summary>
        /// GreatWall2InfoTextManager wraps this composition for the roll-out and wraps a reversed
        /// clone for the roll-in. It gets no loop flag here.
        /// </summary>
        public AnimatingAEComposition ae_INF_XX_Over_ScrollRollout;
        #endregion

        #region ANIMATIONS_CELEBRATION
        /// <summary>
        /// The three retrigger celebrations are loaded at the end of InitSymbolTextures, with no
        /// loop flag.
        /// </summary>
        public AnimatingAEComposition ae_CEL_FS_Retrigger_5;
        public AnimatingAEComposition ae_CEL_FS_Retrigger_15;
        public AnimatingAEComposition ae_CEL_FS_Retrigger_25;
        #endregion

        #region ANIMATIONS_SYMBOLS
        /// <summary>
        /// Animations for symbols shown during win celebrations that are meant to be displayed atop or in place of
        /// static tilemap based symbols on each reel strip.
        /// </summary>
        /// <remarks>
        /// At the time of game assembly, the size of these arrays is intended to be:<br/>
        ///     array[ SYMBOL_COUNT ].<br/>
        /// Some symbols may have null entries for certain animations indicating that no such animation exists for them.<br/>
        /// </remarks>
        public AnimatingTileMap[] pAnims_BaseSymbols;

        /// <summary>
        /// Animations for symbols shown during win celebrations that are meant to be displayed atop or in place of
        /// static tilemap based symbols on each reel strip.
        /// </summary>
        /// <remarks>
        /// At the time of game assembly, the size of these arrays is intended to be:<br/>
        ///     array[ SYMBOL_COUNT ].<br/>
        /// Some symbols may have null entries for certain animations indicating that no such animation exists for them.<br/>
        /// </remarks>
        public AnimatingTileMap[] pAnims_FreeSymbols;

        /// <summary> symbol Man animation that plays a loop musician movement </summary>
        public AnimatingAEComposition ae_SYM_XX_Man_Anim;

        /// <summary> symbol Woman animation that plays a loop musician movement </summary>
        public AnimatingAEComposition ae_SYM_XX_Woman_Anim;

        /// <summary> symbol Bonus animation that plays a loop musician movement </summary>
        public AnimatingAEComposition ae_SYM_XX_Bonus_Anim;

        /// <summary> symbol wild clip animation that plays a loop </summary>
        public AnimatingAEComposition ae_SYM_XX_Wild_Anim;
        /// <summary> symbol wild overlay logo that plays a loop </summary>
        public AnimatingAEComposition ae_SYM_XX_Wild_AnimOverlay;

        #endregion
        #endregion

        //CONSTRUCTOR
        public GreatWall2AssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {

        }



        protected override void InitializeAssets()
        {
            // The base setup runs before any lookup in this class, and all of those lookups go
            // through inherited getters.
            base.InitializeAssets();

            this.coordLoader = this.GetCoordLoader("GreatWall2_Coords");
            this.mathLoader = this.GetMathLoader();

            this.InitSounds();

            // SPRITES------------
            #region SPRITES

            //BACKGROUND
            this.pTexture_PLT_BG_Back = GetPhantomTextureFromJSON("PLT_BG_Back");
            this.pTexture_PLT_FS_Back = GetPhantomTextureFromJSON("PLT_FS_Back");

            //INFOTEXTS
            this.pTexture_INF_FS_Over_AllPays = this.GetPhantomTextureFromJSON("INF_XX_Over_AllPays");
            this.pTexture_INF_FS_Over_AllPaysBonusReels = this.GetPhantomTextureFromJSON("INF_XX_Over_AllPaysBonusReels");
            this.pTexture_INF_FS_Over_BonusReels = this.GetPhantomTextureFromJSON("INF_XX_Over_BonusReels");

            this.pTexture_INF_BG_Over_3Scattered = GetPhantomTextureFromJSON("INF_XX_Over_3Scattered");
            this.pTexture_INF_BG_Over_PaylinesForCredits = GetPhantomTextureFromJSON("INF_XX_Over_PaylinesForCredits");
            this.pTexture_INF_BG_Over_GreatWallLogo = GetPhantomTextureFromJSON("INF_XX_Over_GreatWallLogo");
            this.pTexture_INF_BG_Over_MatchingSymbols = GetPhantomTextureFromJSON("INF_XX_Over_MatchingSymbols");

            // The three free-spin trigger frames go into one tile map built from these handles in
            // this order (5, 15, 25). This is the same order as COORDS_TRN_XX_FreeSpins5 to 25,
            // ids 50 to 52.
            String[] pszTrnHandleNames = new String[]{ "TRN_XX_FreeSpins5",
                                                       "TRN_XX_FreeSpins15",
                                                       "TRN_XX_FreeSpins25"
                                                     };

            this.pTileMap_TRN_XX_FreeSpins = this.GetPhantomTileMap( pszTrnHandleNames );

            this.InitPaychartTextures();
            #endregion
            // SPRITES------------

            //ANIMATIONS---------
            #region ANIMATIONS

            this.InitSymbolTextures();

            #endregion
            //ANIMATIONS---------
        }



        /// <summary>
        /// Loads each music, bang-up and trigger sample by handle, passing true as the second
        /// argument to every call. It fills the five-slot trigger array by explicit index.
        /// </summary>
        private void InitSounds()
        {
            //soundloads

            this.pSample_Intro_Music = this.GetPhantomSample("GW2_SLOT_INTRO", true);
            this.pSample_Ambience_Music = this.GetPhantomSample("GW2_AMBIENCE_MUSIC_042611", true);
            this.pSample_Bonus_Music = this.GetPhantomSample("GW2_BONUS_MUSIC_042611", true);
            this.pSample_Basegame_Bangup = this.GetPhantomSample("GW2_BASEGAME_BANGUP LOOP", true);
            this.pSample_Bonus_Bangup_End = this.GetPhantomSample("GW2_BONUS_BANGUP_END_020311", true);

            this.pSample_Tang_3rd_Trigger_Rampup_Loop = this.GetPhantomSample("TANG_3RD_TRIGGER_RAMPUP_LOOP", true);
            this.pSample_Tang_Trigger = this.GetPhantomSample("TANG_TRIGGER", true);

            // Sized to exactly the five handles below, so a new trigger sample needs both a larger
            // size and its own assignment.
            this.pSample_TriggerCaribbean = new PhantomSample[5];

            this.pSample_TriggerCaribbean[0] = this.GetPhantomSample("TriggerCaribbean1", true);
            this.pSample_TriggerCaribbean[1] = this.GetPhantomSample("TriggerCaribbean2", true);
            this.pSample_TriggerCaribbean[2] = this.GetPhantomSample("TriggerCaribbean3 copy", true);
            this.pSample_TriggerCaribbean[3] = this.GetPhantomSample("TriggerCaribbean4", true);
            this.pSample_TriggerCaribbean[4] = this.GetPhantomSample("TriggerCaribbean5", true);

        }



        /// <summary>
        /// Each call passes a piece count and a page number that starts at 1. The counts 16, 4, 4,
        /// 4, 4, 4, 3 equal the HelpScreenPage pieces listed in GreatWall2SlotEnums at coordinate
        /// ids 11 to 49.
        /// </summary>
        private void InitPaychartTextures()
        {
            this.pTexture_PAY_BackgroundAllPages = GetPhantomTextureFromJSON("HelpScreenBackground");

            this.pTextures_PAY_P0 = this.CreatePaychartTextureArray(16, 1);
            this.pTextures_PAY_P1 = this.CreatePaychartTextureArray( 4, 2);
            this.pTextures_PAY_P2 = this.CreatePaychartTextureArray( 4, 3);
            this.pTextures_PAY_P3 = this.CreatePaychartTextureArray( 4, 4);
            this.pTextures_PAY_P4 = this.CreatePaychartTextureArray( 4, 5);
            this.pTextures_PAY_P5 = this.CreatePaychartTextureArray( 4, 6);
            this.pTextures_PAY_P6 = this.CreatePaychartTextureArray( 3, 7);
        }



        /// <summary>
        /// Builds an array of iArrayLength textures named HelpScreenPage0{page}Piece{nn}, where nn
        /// is the piece number, starting at 1 and padded to two digits. For page 7 and length 3 it
        /// fetches HelpScreenPage07Piece01, Piece02 and Piece03. The literal 0 before the page
        /// number yields the two-digit page form only for pages 1 to 9. A length of 0 returns an
        /// empty array.
        /// </summary>
        private PhantomTexture[] CreatePaychartTextureArray( int iArrayLength, int iPage )
        {
            int i = 0;
            PhantomTexture[] pTextures = new PhantomTexture[iArrayLength];

            for ( i = 0; i < pTextures.Length; i++ )
            {
                // ToString("D2") turns 1 into "01" and 16 into "16". The concatenation writes
                // iPage as its decimal text.
                pTextures[i] = this.GetPhantomTextureFromJSON("HelpScreenPage0" + iPage + "Piece" + (i + 1).ToString("D2"));
            }

            return pTextures;
        }


        /// <summary>
        /// Besides the per-symbol tile-map animations, this loads the looping symbol compositions,
        /// the infotext scroll composition and the three retrigger celebrations.
        /// </summary>
        private void InitSymbolTextures()
        {
            int i;

            // Thirteen handles in the order of the SYMBOL_ ids in GreatWall2SlotEnums, with Wild
            // at 0 through Bonus at 12. Position i in this list is the symbol the loop below pairs
            // with id i.
            String[] pszSymbolHandleNames = new String[]{ "SYM_XX_Wild",
                                                          "SYM_XX_Man",
                                                          "SYM_XX_Woman",
                                                          "SYM_BG_YinYang",
                                                          "SYM_BG_Vase",
                                                          "SYM_BG_Gong",
                                                          "SYM_BG_Fan",
                                                          "SYM_BG_Bow",
                                                          "SYM_BG_Spade",
                                                          "SYM_BG_Heart",
                                                          "SYM_BG_Club",
                                                          "SYM_BG_Diamond",
                                                          "SYM_XX_Bonus"
                                                        };

            // Same order and length as the base list. Wild, Man, Woman and Bonus reuse the shared
            // XX handles; the other nine symbols use FS variants.
            String[] pszFSSymbolHandleNames = new String[]{ "SYM_XX_Wild",
                                                          "SYM_XX_Man",
                                                          "SYM_XX_Woman",
                                                          "SYM_FS_YinYang",
                                                          "SYM_FS_Vase",
                                                          "SYM_FS_Gong",
                                                          "SYM_FS_Fan",
                                                          "SYM_FS_Bow",
                                                          "SYM_FS_Spade",
                                                          "SYM_FS_Heart",
                                                          "SYM_FS_Club",
                                                          "SYM_FS_Diamond",
                                                          "SYM_XX_Bonus"
                                                        };

            // Two tile maps, one per list, so base and free-spin symbols share ids but come from
            // different maps.
            PhantomTileMap pSymbol = this.GetPhantomTileMap( pszSymbolHandleNames );
            PhantomTileMap pSymbolFree = this.GetPhantomTileMap( pszFSSymbolHandleNames );

            // Both arrays are sized by SYMBOL_COUNT (13), which equals the 13 handles in each
            // list.
            this.pAnims_BaseSymbols = new AnimatingTileMap[ GreatWall2SlotEnums.SYMBOL_COUNT ];
            this.pAnims_FreeSymbols = new AnimatingTileMap[ GreatWall2SlotEnums.SYMBOL_COUNT ];
            for ( i = 0; i < GreatWall2SlotEnums.SYMBOL_COUNT; ++i )
            {
                // Each entry wraps its tile map with symbol id i and the same remaining arguments,
                // so all 13 slots in both arrays are filled here.
                this.pAnims_BaseSymbols[i] = new AnimatingTileMap( pSymbol,     null, i, 0, 0, 16.0f, false, 0.0f, 0, 0 );
                this.pAnims_FreeSymbols[i] = new AnimatingTileMap( pSymbolFree, null, i, 0, 0, 16.0f, false, 0.0f, 0, 0 );
            }


            // The Man, Woman, Bonus, Wild clip and Wild overlay compositions are each set to loop
            // with SetLoopFlag(true, -1.0f) right after loading.
            this.ae_SYM_XX_Man_Anim = this.GetAeComposition("SYM_XX_Man_AnimAECompData");
            this.ae_SYM_XX_Man_Anim.SetLoopFlag(true, -1.0f);

            this.ae_SYM_XX_Woman_Anim = this.GetAeComposition("SYM_XX_Woman_AnimAECompData");
            this.ae_SYM_XX_Woman_Anim.SetLoopFlag(true, -1.0f);

            this.ae_SYM_XX_Bonus_Anim = this.GetAeComposition("SYM_XX_Bonus_AnimAECompData");
            this.ae_SYM_XX_Bonus_Anim.SetLoopFlag(true, -1.0f);

            this.ae_SYM_XX_Wild_Anim = GetAeComposition("SYM_XX_Wild_Anim_ClipRectAECompData");
            this.ae_SYM_XX_Wild_Anim.SetLoopFlag(true, -1.0f);
            this.ae_SYM_XX_Wild_AnimOverlay = GetAeComposition("SYM_XX_Wild_Anim_OverlayAECompData");
            this.ae_SYM_XX_Wild_AnimOverlay.SetLoopFlag(true, -1.0f);

            this.ae_INF_XX_Over_ScrollRollout = this.GetAeComposition("INF_XX_Over_ScrollRolloutAECompData");

            // Retrigger celebrations for the 5, 15 and 25 cases, also loaded with no loop flag.
            this.ae_CEL_FS_Retrigger_5 = GetAeComposition("CEL_FS_Retrigger_5_AnimAECompData");
            this.ae_CEL_FS_Retrigger_15 = GetAeComposition("CEL_FS_Retrigger_15_AnimAECompData");
            this.ae_CEL_FS_Retrigger_25 = GetAeComposition("CEL_FS_Retrigger_25_AnimAECompData");
        }
    }

}

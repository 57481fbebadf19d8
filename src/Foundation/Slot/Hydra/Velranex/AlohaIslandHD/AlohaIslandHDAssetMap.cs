/*
 * Loads every asset a slot game's screens draw or play, through lookups inherited from AssetMap,
 * and keeps each one in a public field for other code to read. The constructor only passes the
 * bundle and stage size to the base class; nothing is loaded until InitializeAssets runs, which
 * calls the base version first and then fills the fields by asset name. The order inside
 * InitializeAssets matters in places: the coordinate loader comes before the wild sheen clip rect
 * that reads it, and the symbol tile map comes before the twelve animated tiles built on it.
 * Fields that start as fresh PhantomSample objects are replaced by loaded samples once
 * initialization finishes.
 */
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.AlohaIslandHD
{
    /// <summary>
    /// Under IL2CPP these attributes turn off array bounds, divide-by-zero and null checks for this
    /// class. So an index past the twelve entries of pAnimTilemap_Main or the thirteen of
    /// pSamples_ReelsSpin is not caught by those checks. Neither is a field read before
    /// InitializeAssets has filled it.
    /// </summary>
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    public class AlohaIslandHDAssetMap : AssetMap
    {
        /// <summary>
        /// Holds an empty placeholder until InitializeAssets replaces it with the sample loaded as
        /// "trans_in".
        /// </summary>
        public PhantomSample pSample_IntroMusic = new PhantomSample();
        public CoordLoader pCoords;
        public MathLoader pMaths;

        public PhantomTexture pTexture_ReelPlateDrawable;
        /// <summary>
        /// Three pay chart pages: index 0 holds PAY_P1, 1 holds PAY_P2 and 2 holds PAY_P3.
        /// </summary>
        public PhantomTexture[] pTextures_PayCharts;
        /// <summary>
        /// Twelve animated tiles; entry i is built on symbol tile i of pTileMap_Symbols, so its
        /// indices follow the order of aSymbolTextureNames.
        /// </summary>
        public AnimatingTileMap[] pAnimTilemap_Main;
        /// <summary>
        /// Tile order is the order of aSymbolTextureNames, with the wild at index 0 and the
        /// landscape at index 11.
        /// </summary>
        public PhantomTileMap pTileMap_Symbols;
        public PhantomTileMap pTileMap_Wild;
        public PhantomTexture pTexture_ReelHighlight;
        
        public PhantomSample pSample_Paychart = new PhantomSample();

        public PhantomTexture pTexture_BaseReelFrame;
        public PhantomTexture pTexture_CornerFern_01_TL;
        public PhantomTexture pTexture_CornerFern_02_TR;
        public PhantomTexture pTexture_CornerFern_03_TL;
        public PhantomTexture pTexture_CornerFern_04_TR;
        public PhantomTexture pTexture_CornerFlower_01_BL;
        public PhantomTexture pTexture_CornerFlower_02_BR;
        public PhantomTexture pTexture_CornerFlower_03_BL;
        public PhantomTexture pTexture_CornerFlower_04_BR;

        public PhantomTexture pTexture_FRM_BG_Back_Bottom_L3;
        public PhantomTexture pTexture_FRM_BG_Back_Left_L3;
        public PhantomTexture pTexture_FRM_BG_Back_Right_L3;
        public PhantomTexture pTexture_FRM_BG_Back_Top_L3;

        /// <summary>
        /// Each pay page has four textures with suffixes 00 to 03, loaded under the matching
        /// PAY_Pn_0x names.
        /// </summary>
        public PhantomTexture pTexture_PAY_P1_00;
        public PhantomTexture pTexture_PAY_P1_01;
        public PhantomTexture pTexture_PAY_P1_02;
        public PhantomTexture pTexture_PAY_P1_03;

        public PhantomTexture pTexture_PAY_P2_00;
        public PhantomTexture pTexture_PAY_P2_01;
        public PhantomTexture pTexture_PAY_P2_02;
        public PhantomTexture pTexture_PAY_P2_03;

        public PhantomTexture pTexture_PAY_P3_00;
        public PhantomTexture pTexture_PAY_P3_01;
        public PhantomTexture pTexture_PAY_P3_02;
        public PhantomTexture pTexture_PAY_P3_03;

        public PhantomFont pFont_TallyNumberFont;
        public PhantomFont pFont_PayNumberFont;

        public AnimatingAEComposition aeComp_WildReelEverySpin;
        public AnimatingAEComposition aeComp_FlowerPulse;
        public AnimatingAEComposition aeComp_WildSheen;
        public AnimatingAEComposition aeComp_BigWin_Payout_In;
        public AnimatingAEComposition aeComp_BigWin_Payout_Out;

        public PhantomParticleSystem pParticle_BigWin_Fireworks;
        public PhantomParticleSystem pParticle_SuperSparkles;

        /// <summary>
        /// Thirteen reel spin samples; the array length must match the loop bound that fills it.
        /// </summary>
        public PhantomSample[] pSamples_ReelsSpin = new PhantomSample[13];
        public PhantomSample pSample_ReelStop_Normal = new PhantomSample();
        /// <summary>
        /// Five entries, each set by its own GetPhantomSample("wild") call in InitializeAssets.
        /// </summary>
        public PhantomSample[] pSample_ReelStop_SingleWild = new PhantomSample[5];
        public PhantomSample pSample_ReelStop_AllWild = new PhantomSample();
        public PhantomSample pSample_Celebration_Small = new PhantomSample();
        public PhantomSample pSample_Celebration_Medium = new PhantomSample();
        public PhantomSample pSample_Celebration_Large = new PhantomSample();
        public PhantomSample pSample_Celebration_Top = new PhantomSample();
        public PhantomSample pSample_Celebration_Fireworks = new PhantomSample();
        public PhantomSample pSample_Celebration_Trailing = new PhantomSample();

        /// <summary>
        /// The base receives the bundle, the stage size and a true flag; no asset lookups happen
        /// here.
        /// </summary>
        public AlohaIslandHDAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {

        }

        protected override void InitializeAssets()
        {
            // Base initialization runs before any lookup in this class, so the base class's setup
            // is complete when the named assets are fetched.
            base.InitializeAssets();

            //The Particle System
            pParticle_BigWin_Fireworks = GetParticleSystem("BigWin_Fireworks");
            pParticle_SuperSparkles = GetParticleSystem("SuperSparkles");

            //___ PHANTOM OBJECTS____ //

            pCoords = GetCoordLoader("AlohaIsland_Coords");
            pMaths = GetMathLoader();

            pTexture_ReelPlateDrawable = GetPhantomTextureFromJSON("PLT_XX_Back_L0_Background");

            pTextures_PayCharts = new PhantomTexture[3];
            pTextures_PayCharts[0] = GetPhantomTextureFromJSON("PAY_P1");
            pTextures_PayCharts[1] = GetPhantomTextureFromJSON("PAY_P2");
            pTextures_PayCharts[2] = GetPhantomTextureFromJSON("PAY_P3");

            // The trailing numbers are tile indices: the position of a name here becomes its tile
            // index and the symbol index passed to pAnimTilemap_Main. Adding a name needs a
            // matching new AnimatingTileMap entry, or the new tile has no animated counterpart.
            string[] aSymbolTextureNames = new string[] { "SYM_XX_Wild", //0
                                                                "SYM_XX_Bird", //1
                                                                "SYM_XX_Boat", //2
                                                                "SYM_XX_Fish", //3
                                                                "SYM_XX_Fish2", //4
                                                                "SYM_XX_Shell", //5
                                                                "SYM_XX_Conch", //6
                                                                "SYM_XX_A", //7
                                                                "SYM_XX_King", //8
                                                                "SYM_XX_Queen", //9
                                                                "SYM_XX_Jack", //10
                                                                "SYM_XX_Landscape" }; //11
            pTileMap_Symbols = GetPhantomTileMap(aSymbolTextureNames);
            aeComp_WildSheen = GetAeComposition("SYM_XX_WildSheen");
            // Clips the sheen to rectangle 42 from the coordinate set loaded into pCoords,
            // relative to the composition.
            aeComp_WildSheen.CreateRelativeClipRect(pCoords.GetRect(42));


            // The third constructor argument equals the array index, so pAnimTilemap_Main[7]
            // animates tile 7 ("SYM_XX_A"); the other arguments are the same for all twelve
            // entries.
            pAnimTilemap_Main = new AnimatingTileMap[12];
            pAnimTilemap_Main[0] = new AnimatingTileMap(pTileMap_Symbols,null, 0, 0, 0);
            pAnimTilemap_Main[1] = new AnimatingTileMap(pTileMap_Symbols, null, 1, 0, 0);
            pAnimTilemap_Main[2] = new AnimatingTileMap(pTileMap_Symbols, null, 2, 0, 0);
            pAnimTilemap_Main[3] = new AnimatingTileMap(pTileMap_Symbols, null, 3, 0, 0);
            pAnimTilemap_Main[4] = new AnimatingTileMap(pTileMap_Symbols, null, 4, 0, 0);
            pAnimTilemap_Main[5] = new AnimatingTileMap(pTileMap_Symbols, null, 5, 0, 0);
            pAnimTilemap_Main[6] = new AnimatingTileMap(pTileMap_Symbols, null, 6, 0, 0);
            pAnimTilemap_Main[7] = new AnimatingTileMap(pTileMap_Symbols, null, 7, 0, 0);
            pAnimTilemap_Main[8] = new AnimatingTileMap(pTileMap_Symbols, null, 8, 0, 0);
            pAnimTilemap_Main[9] = new AnimatingTileMap(pTileMap_Symbols, null, 9, 0, 0);
            pAnimTilemap_Main[10] = new AnimatingTileMap(pTileMap_Symbols, null, 10, 0, 0);
            pAnimTilemap_Main[11] = new AnimatingTileMap(pTileMap_Symbols, null, 11, 0, 0);

            pTexture_ReelHighlight = GetPhantomTextureFromJSON("FRM_BG_Brdr_L4_BlueFrame_01");

            pTexture_BaseReelFrame = GetPhantomTextureFromJSON("PLT_BG_Back_L2");
            pTexture_CornerFern_01_TL = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFern_RP_01_TL_Edge");
            pTexture_CornerFern_02_TR = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFern_RP_02_FH_TR_Edge");
            pTexture_CornerFern_03_TL = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFern_RP_03_TL_Edge");
            pTexture_CornerFern_04_TR = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFern_RP_04_FH_TR_Edge");
            pTexture_CornerFlower_01_BL = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFlower_RP_01_BL_Edge");
            pTexture_CornerFlower_02_BR = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFlower_RP_02_FH_BR_Edge");
            pTexture_CornerFlower_03_BL = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFlower_RP_03_BL_Edge");
            pTexture_CornerFlower_04_BR = GetPhantomTextureFromJSON("PLT_BG_Back_L1_CornerFlower_RP_04_FH_BR_Edge");

            pTexture_FRM_BG_Back_Bottom_L3 = GetPhantomTextureFromJSON("FRM_BG_Back_Bottom_L3");
            pTexture_FRM_BG_Back_Left_L3 = GetPhantomTextureFromJSON("FRM_BG_Back_Left_L3");
            pTexture_FRM_BG_Back_Right_L3 = GetPhantomTextureFromJSON("FRM_BG_Back_Right_L3");
            pTexture_FRM_BG_Back_Top_L3 = GetPhantomTextureFromJSON("FRM_BG_Back_Top_L3");

            pTexture_PAY_P1_00 = GetPhantomTextureFromJSON("PAY_P1_00");
            pTexture_PAY_P1_01 = GetPhantomTextureFromJSON("PAY_P1_01");
            pTexture_PAY_P1_02 = GetPhantomTextureFromJSON("PAY_P1_02");
            pTexture_PAY_P1_03 = GetPhantomTextureFromJSON("PAY_P1_03");

            pTexture_PAY_P2_00 = GetPhantomTextureFromJSON("PAY_P2_00");
            pTexture_PAY_P2_01 = GetPhantomTextureFromJSON("PAY_P2_01");
            pTexture_PAY_P2_02 = GetPhantomTextureFromJSON("PAY_P2_02");
            pTexture_PAY_P2_03 = GetPhantomTextureFromJSON("PAY_P2_03");

            pTexture_PAY_P3_00 = GetPhantomTextureFromJSON("PAY_P3_00");
            pTexture_PAY_P3_01 = GetPhantomTextureFromJSON("PAY_P3_01");
            pTexture_PAY_P3_02 = GetPhantomTextureFromJSON("PAY_P3_02");
            pTexture_PAY_P3_03 = GetPhantomTextureFromJSON("PAY_P3_03");


            // Both fonts come from the same "Font1" source and differ only in the prefix passed
            // with it, "TallyFont_" here and "PayFont_" below.
            pFont_TallyNumberFont = GetPhantomFont("Font1", "TallyFont_");
            pFont_PayNumberFont = GetPhantomFont("Font1", "PayFont_");

            #region //___ AfterEffects Objects ___//
            aeComp_WildReelEverySpin = GetAeComposition("INF_XX_WildReel_EverySpin");
            aeComp_FlowerPulse = GetAeComposition("LIN_XX_Anim_FlowerPulse");
            // Only the flower pulse composition gets the loop flag in this method; the others keep
            // whatever their default is.
            aeComp_FlowerPulse.SetLoopFlag(true);

            aeComp_BigWin_Payout_In = GetAeComposition("CEL_B1_Anim_BigWinPayout_In");
            aeComp_BigWin_Payout_Out = GetAeComposition("CEL_B1_Anim_BigWinPayout_Out");
            #endregion
            #region ___ Sound Objects___//

            pSample_IntroMusic = GetPhantomSample("trans_in");
            pSample_Paychart = GetPhantomSample("PaysNavigate");

            for (int i = 0; i < 13; i++)
            {
                // Names are one-based while the array is zero-based: i = 0 loads "rs1" into slot 0
                // and i = 12 loads "rs13" into slot 12.
                pSamples_ReelsSpin[i] = GetPhantomSample("rs" + (i + 1).ToString());
            }

            pSample_ReelStop_Normal = GetPhantomSample("rstop2");
            // The bound of 5 matches the length of pSample_ReelStop_SingleWild; a larger bound
            // would write past the array.
            for (int i = 0; i < 5; i++)
            {
                pSample_ReelStop_SingleWild[i] = GetPhantomSample("wild");
            }
            pSample_ReelStop_AllWild = GetPhantomSample("top5");

            // Four celebration tiers, small, medium, large and top, each loaded from its own named
            // sample; fireworks and trailing samples follow.
            pSample_Celebration_Small = GetPhantomSample("small_credit_1_sec");
            pSample_Celebration_Medium = GetPhantomSample("medium_credit_2_sec");
            pSample_Celebration_Large = GetPhantomSample("large_credit_5_sec");
            pSample_Celebration_Top = GetPhantomSample("top_credit_10_sec");
            pSample_Celebration_Fireworks = GetPhantomSample("wintune_with_fireworks");
            pSample_Celebration_Trailing = GetPhantomSample("snap");
            #endregion

        }
    }
}

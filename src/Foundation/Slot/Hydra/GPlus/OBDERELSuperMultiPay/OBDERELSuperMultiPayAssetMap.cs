/*
 * Loads and holds the images, animations, font and sounds for one slot game variant.
 * InitializeAssets builds lists of numbered frame names, loads two nine-entry sample arrays by
 * looping over numbered names, then loads textures, tile maps and the rollup font through the
 * AssetMap getters and stores each result in a public field that other code reads. Several tile
 * maps are wrapped in AnimatingTileMap objects for playback. The touch-to-start animation wraps
 * the plain tile map loaded just before it, so that load has to come first.
 */
using UnityEngine;

using RENNOTIA.Foundation.Slot;
namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay
{
    /// <summary>
    /// Asset map for OBDEREL Super Multi Pay.
    /// </summary>
    public class OBDERELSuperMultiPayAssetMap : AssetMap
    {
        /// <summary>
        /// Every field below holds null until InitializeAssets assigns it; that method sets each
        /// one.
        /// </summary>
        public AnimatingTileMap pAnim_ReelAnticipation;
        public AnimatingTileMap pAnim_SymbolAnticipation;
        public AnimatingTileMap pAnimTileMap_RollupSparkle;
        public AnimatingTileMap pAnimTileMap_TouchToStart;

        public PhantomTexture pTexture_SMPPaylineColors100;

        // combine payline overlay assets into one audio file
        public PhantomSample SMPReelStop_Grp_Reels;

        /// <summary>
        /// Loaded by name from a JSON description, as are the two reel frames and the glow, unlike
        /// the textures that take an explicit rect.
        /// </summary>
        public PhantomTexture pTexture_BigWin;
        public PhantomTexture pTexture_LargeReelFrame;
        public PhantomTexture pTexture_SmallReelFrame;
        public PhantomTexture pTexture_SmallReelGlow;

        public PhantomTexture pTexture_BlackBox;

        /// <summary>
        /// The one-, two- and three-row overlays are each built in InitializeAssets from seventeen
        /// numbered names in the matching Transfer list.
        /// </summary>
        public PhantomTileMap pTileMap_TransferOverlayOneRow;
        public PhantomTileMap pTileMap_TransferOverlayTwoRows;
        public PhantomTileMap pTileMap_TransferOverlayThreeRows;
        public PhantomTileMap pTileMap_TouchToStart;

        public PhantomFont pFont_RollupNumbers;

        public PhantomTileMap pTileMap_BonusAwarded;

        /// <summary>
        /// Nine entries each. InitializeAssets fills index i with the sample whose name ends in i +
        /// 1, so the loops depend on this size of 9.
        /// </summary>
        public PhantomSample[] pSamples_SMP_Grp2 = new PhantomSample[9];
        public PhantomSample[] pSamples_SMP_Grp3 = new PhantomSample[9];

        #region Constructors

        /// <summary>
        /// Forwards the bundle and stage size to AssetMap with true as the fourth argument; the
        /// class adds no construction logic of its own.
        /// </summary>
        public OBDERELSuperMultiPayAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) :
            base(pBundle, stageWidth, stageHeight, true)
        { }

        #endregion

        /// <summary>
        /// Each name list is handed whole to GetPhantomTileMap, which returns one tile map for the
        /// whole sequence. Samples are loaded before the visual assets.
        /// </summary>
        protected override void InitializeAssets()
        {
            // building asset names for sequenced assets 
            string[] sBonusAwarded = new string[]
            {
                "BonusAwarded_00", "BonusAwarded_01","BonusAwarded_02","BonusAwarded_03"
            };

            string[] sFreeSpinsAwarded = new string[]
            {
                "FreeSpinsAwarded_01", "FreeSpinsAwarded_02", "FreeSpinsAwarded_03", "FreeSpinsAwarded_04"
            };

            string[] sReelAnticipation = new string[]
            {
                "ReelAnticipation_01", "ReelAnticipation_02", "ReelAnticipation_03",
                "ReelAnticipation_04", "ReelAnticipation_05", "ReelAnticipation_06",
                "ReelAnticipation_07"
            };

            string[] sSymbolAnticipation = new string[]
            {
                "SymbolAnticipation_01", "SymbolAnticipation_02", "SymbolAnticipation_03",
                "SymbolAnticipation_04", "SymbolAnticipation_05", "SymbolAnticipation_06",
                "SymbolAnticipation_07"

            };

            string[] sTouchToStart = new string[]
            {
                // 1-9
                "TouchToStart_01", "TouchToStart_02", "TouchToStart_03",
                "TouchToStart_04", "TouchToStart_05", "TouchToStart_06",
                "TouchToStart_07", "TouchToStart_08", "TouchToStart_09",
                
                // 10-32
                "TouchToStart_10", "TouchToStart_11", "TouchToStart_12",
                "TouchToStart_13", "TouchToStart_14", "TouchToStart_15",
                "TouchToStart_16", "TouchToStart_17", "TouchToStart_18",
                "TouchToStart_19", "TouchToStart_20", "TouchToStart_21",
                "TouchToStart_22", "TouchToStart_23", "TouchToStart_24",
                "TouchToStart_25", "TouchToStart_26", "TouchToStart_27",
                "TouchToStart_28", "TouchToStart_29", "TouchToStart_30",
                "TouchToStart_31", "TouchToStart_32"
            };

            string[] sTransfer1 = new string[]
            {
                // 1-9
                "Transfer1High_01", "Transfer1High_02", "Transfer1High_03",
                "Transfer1High_04", "Transfer1High_05", "Transfer1High_06",
                "Transfer1High_07", "Transfer1High_08", "Transfer1High_09",

                // 10-17
                "Transfer1High_10", "Transfer1High_11", "Transfer1High_12",
                "Transfer1High_13", "Transfer1High_14", "Transfer1High_15",
                "Transfer1High_16", "Transfer1High_17"
            };

            string[] sTransfer2 = new string[]
            {
                // 1-9
                "Transfer2High_01", "Transfer2High_02", "Transfer2High_03",
                "Transfer2High_04", "Transfer2High_05", "Transfer2High_06",
                "Transfer2High_07", "Transfer2High_08", "Transfer2High_09",

                // 10-17
                "Transfer2High_10", "Transfer2High_11", "Transfer2High_12",
                "Transfer2High_13", "Transfer2High_14", "Transfer2High_15",
                "Transfer2High_16", "Transfer2High_17"
            };

            string[] sTransfer3 = new string[]
            {
                // 1-9
                "Transfer3High_01", "Transfer3High_02", "Transfer3High_03",
                "Transfer3High_04", "Transfer3High_05", "Transfer3High_06",
                "Transfer3High_07", "Transfer3High_08", "Transfer3High_09",

                // 10-17
                "Transfer3High_10", "Transfer3High_11", "Transfer3High_12",
                "Transfer3High_13", "Transfer3High_14", "Transfer3High_15",
                "Transfer3High_16", "Transfer3High_17"
            };

            string[] sWinEffect = new string[]
            {    // 1-9
                "WinEffect_01", "WinEffect_02","WinEffect_03","WinEffect_04","WinEffect_05","WinEffect_06","WinEffect_07",
                "WinEffect_08","WinEffect_09",

                // 10-22
                "WinEffect_10", "WinEffect_11", "WinEffect_12",
                "WinEffect_13", "WinEffect_14", "WinEffect_15",
                "WinEffect_16", "WinEffect_17", "WinEffect_18",
                "WinEffect_19", "WinEffect_20", "WinEffect_21",
                "WinEffect_22"
            };

            /////////////////////////////////////////////////
            // Create samples.
            /////////////////////////////////////////////////

            // BEST STOP

            for (int i = 0; i < 9; ++i)
            {
                // The suffix is i + 1, so index 0 holds reelspin1 and index 8 holds reelspin9.
                string sampleName = "SMPgrp2_reelspin" + (i + 1);
                pSamples_SMP_Grp2[i] = GetPhantomSample(sampleName, true);
            }

            // SECOND BEST STOP

            for (int i = 0; i < 9; ++i)
            {
                string sampleName = "SMPgrp3_reelspin" + (i + 1);
                pSamples_SMP_Grp3[i] = GetPhantomSample(sampleName, true);
            }

            // TIMEOUT REEL STOP

            SMPReelStop_Grp_Reels = GetPhantomSample("SMPREELSTOP_GRP_REELS", true);

            /////////////////////////////////////////////////
            // Create assets.
            /////////////////////////////////////////////////

            // RollupSparkle
            string[] sRollupSparkle = new string[]
            {
                "WinEffect_01", "WinEffect_02", "WinEffect_03", "WinEffect_04", "WinEffect_05", "WinEffect_06", "WinEffect_07", "WinEffect_08", "WinEffect_09", 
                "WinEffect_10", "WinEffect_11", "WinEffect_12", "WinEffect_13", "WinEffect_14", "WinEffect_15", "WinEffect_16", "WinEffect_17", "WinEffect_18", 
                "WinEffect_19", "WinEffect_20", "WinEffect_21", "WinEffect_22"
            };

            // Takes 1.0, 1.0 and a unit rect from (0, 0) to (1, 1), the same arguments the black
            // box texture uses.
            pTexture_SMPPaylineColors100 = GetPhantomTexture("SMP_PaylineColors_100", 1.0f, 1.0f, new PhantomRect(0, 0, 1.0f, 1.0f));

            // The 0 and 6 are the first and last indices of the seven reel anticipation names; the
            // symbol anticipation on the next line follows the same pattern.
            pAnim_ReelAnticipation = new AnimatingTileMap(GetPhantomTileMap(sReelAnticipation), 0, 6, 16.0f, true);
            pAnim_SymbolAnticipation = new AnimatingTileMap(GetPhantomTileMap(sSymbolAnticipation), 0, 6, 16.0f, true);
            // The 0 and 21 span all 22 sparkle names. This call also passes three trailing values,
            // 0, 21 and 7, which the anticipation wraps leave out.
            pAnimTileMap_RollupSparkle = new AnimatingTileMap(GetPhantomTileMap(sRollupSparkle), 0, 21, 12.0f, true, 0, 21, 7);

            pTileMap_BonusAwarded = GetPhantomTileMap(sBonusAwarded);

            pTexture_BigWin = GetPhantomTextureFromJSON("Bigwin");

            // Builds the font from the RollupNumbers asset, with RollupFont_ as the second
            // argument.
            pFont_RollupNumbers = GetPhantomFont("RollupNumbers", "RollupFont_");

            pTexture_BlackBox = GetPhantomTexture("blackBox", 1.0f, 1.0f, new PhantomRect(0, 0, 1.0f, 1.0f));

            pTexture_LargeReelFrame = GetPhantomTextureFromJSON("LargeReelFrame");
            pTexture_SmallReelFrame = GetPhantomTextureFromJSON("SmallReelFrame");
            pTexture_SmallReelGlow = GetPhantomTextureFromJSON("SmallReelGlow");

            // Each overlay takes its 17 names from the list with the same row count.
            pTileMap_TransferOverlayOneRow = GetPhantomTileMap(sTransfer1);
            pTileMap_TransferOverlayTwoRows = GetPhantomTileMap(sTransfer2);
            pTileMap_TransferOverlayThreeRows = GetPhantomTileMap(sTransfer3);

            // Has to be assigned before the next line, because that line wraps this same tile map
            // object rather than loading a new one.
            pTileMap_TouchToStart = GetPhantomTileMap(sTouchToStart);

            // The tile map holds all 32 touch-to-start names. Here 0 and 23 are passed as the
            // range, followed by 250, 23 and 0 as trailing values.
            pAnimTileMap_TouchToStart = new AnimatingTileMap(pTileMap_TouchToStart, 0, 23, 16.0f, true, 250f, 23, 0);
        }
    }  //end wmssupermultipayassetmap
}   // namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.OBDERELSuperMultiPay

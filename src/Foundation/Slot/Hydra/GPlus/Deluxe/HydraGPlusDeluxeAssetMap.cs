/*
 * Loads the shared G Plus Deluxe art into public fields: five textures, eight tile maps built from
 * generated name arrays, nine animations over those tile maps, four particle systems, four fonts
 * and one coordinate loader. All loading happens in the InitializeAssets override. The constructor
 * only forwards the bundle and stage size to AssetMap. Until that override has run, every field
 * keeps its default null.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
    public class HydraGPlusDeluxeAssetMap : AssetMap
    {
        #region Public Phantom Assets Access Variables
        public PhantomTexture pTexture_SearchlightBase;
        public PhantomTexture pTexture_MoreSpinsFX;
        public PhantomTexture pTexture_AnticipationHit;
        public PhantomTexture pTexture_SearchlightBeam;
        public PhantomTexture pTexture_BigWinBackground;

        public PhantomTileMap pTileMap_AnticipationLoop;
        public PhantomTileMap pTileMap_ExclamationFX;
        public PhantomTileMap pTileMap_GoldBox;
        public PhantomTileMap pTileMap_BigWinMeter;
        public PhantomTileMap pTileMap_BigWinTitle;
        public PhantomTileMap pTileMap_BigWinChaseLights;
        public PhantomTileMap pTileMap_Exclamations;
        public PhantomTileMap pTileMap_SymbolTracer;

        public AnimatingTileMap pAnim_AnticipationLoop;
        public AnimatingTileMap pAnim_GoldBox;
        public AnimatingTileMap pAnim_SymbolTracer;
        public AnimatingTileMap pAnim_BigWinChaseLightsBigWin;
        public AnimatingTileMap pAnim_BigWinMeterBigWin;
        public AnimatingTileMap pAnim_BigWinChaseLightsSuperWin;
        public AnimatingTileMap pAnim_BigWinMeterSuperWin;
        public AnimatingTileMap pAnim_BigWinChaseLightsMegaWin;
        public AnimatingTileMap pAnim_BigWinMeterMegaWin;

        public PhantomFont pFont_GPlusDeluxeCreditsBetFont;
        public PhantomFont pFont_GPlusDeluxeMessageFont;
        public PhantomFont pFont_GPlusDeluxeTallyFont;
        public PhantomFont pFont_GPlusDeluxeWinMeterFont;

        public PhantomParticleSystem pParticle_BigWin;
        public PhantomParticleSystem pParticle_SuperBigWin;
        public PhantomParticleSystem pParticle_MegaBigWin;
        public PhantomParticleSystem pParticle_Fireworks;

        public CoordLoader cl_GPlusDeluxeCoords;
        #endregion

        #region Major Methods
        /// <summary>
        /// Passes the caller's stage width and height through unchanged, unlike the brand maps,
        /// which derive the size from an isHD flag.
        /// </summary>
        public HydraGPlusDeluxeAssetMap(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        /// <summary>
        /// Fills the fields in a fixed order: textures, then name arrays, then tile maps from those
        /// arrays, then animations over those tile maps. Each tile map therefore exists before an
        /// animation is built on it.
        /// </summary>
        protected override void InitializeAssets()
        {
            pTexture_SearchlightBase = GetPhantomTextureFromJSON("SearchlightBase");
            pTexture_MoreSpinsFX = GetPhantomTextureFromJSON("MoreSpinsFX");
            pTexture_AnticipationHit = GetPhantomTextureFromJSON("AnticipationHit");
            pTexture_SearchlightBeam = GetPhantomTextureFromJSON("SearchlightBeam");
            pTexture_BigWinBackground = GetPhantomTextureFromJSON("BigWinBackground");

            int i;
            // Each array's length sets how many names, and so how many tile-map entries, are
            // generated. The animation arguments below are derived from Length, so resizing an
            // array also changes them.
            string[] strAnticipationLoop = new string[24];
            string[] strExclamationFX = new string[10];
            string[] strGoldBox = new string[7];
            string[] strBigWinMeter = new string[3];
            string[] strBigWinTitle = new string[3];
            string[] strBigWinChaseLights = new string[3];
            string[] strExclamations = new string[11];
            string[] strSymbolTracer = new string[10];

            for (i = 0; i < strAnticipationLoop.Length; i++)
            {
                // Names count from 1 and are zero-padded below 10. For example, i = 0 gives
                // AnticipationLoop_01, i = 8 gives AnticipationLoop_09, i = 9 gives
                // AnticipationLoop_10, and the last slot, i = 23, gives AnticipationLoop_24.
                if (i < 9)
                {
                    strAnticipationLoop[i] = "AnticipationLoop_0" + (i + 1);
                }
                else
                {
                    strAnticipationLoop[i] = "AnticipationLoop_" + (i + 1);
                }
            }

            for (i = 0; i < strExclamationFX.Length; i++)
            {
                // With 10 slots, only the last one, i = 9, takes the unpadded branch, giving
                // ExclamationFX_10. SymbolTracer below works the same way.
                if (i < 9)
                {
                    strExclamationFX[i] = "ExclamationFX_0" + (i + 1);
                }
                else
                {
                    strExclamationFX[i] = "ExclamationFX_" + (i + 1);
                }
            }

            for (i = 0; i < strGoldBox.Length; i++)
            {
                // GoldBox, BigWinMeter, BigWinTitle and BigWinChaseLights names have no padding,
                // so this loop yields GoldBox_1 to GoldBox_7 rather than GoldBox_01.
                strGoldBox[i] = "GoldBox_" + (i + 1);
            }

            for (i = 0; i < strBigWinMeter.Length; i++)
            {
                strBigWinMeter[i] = "BigWinMeter_" + (i + 1);
            }

            for (i = 0; i < strBigWinTitle.Length; i++)
            {
                strBigWinTitle[i] = "BigWinTitle_" + (i + 1);
            }

            for (i = 0; i < strBigWinChaseLights.Length; i++)
            {
                strBigWinChaseLights[i] = "BigWinChaseLights_" + (i + 1);
            }

            for (i = 0; i < strExclamations.Length; i++)
            {

                // Exclamations has 11 slots, so the padded branch yields Exclamations_01 to
                // Exclamations_09 and the else branch yields Exclamations_10 and Exclamations_11.
                if (i < 9)
                {
                    strExclamations[i] = "Exclamations_0" + (i + 1);
                }
                else
                {
                    strExclamations[i] = "Exclamations_" + (i + 1);
                }
            }

            for (i = 0; i < strSymbolTracer.Length; i++)
            {
                if (i < 9)
                {
                    strSymbolTracer[i] = "SymbolTracer_0" + (i + 1);
                }
                else
                {
                    strSymbolTracer[i] = "SymbolTracer_" + (i + 1);
                }

            }

            // Read in the tile maps
            pTileMap_AnticipationLoop = GetPhantomTileMap(strAnticipationLoop);
            pTileMap_ExclamationFX = GetPhantomTileMap(strExclamationFX);
            pTileMap_GoldBox = GetPhantomTileMap(strGoldBox);
            pTileMap_BigWinMeter = GetPhantomTileMap(strBigWinMeter);
            pTileMap_BigWinTitle = GetPhantomTileMap(strBigWinTitle);
            pTileMap_BigWinChaseLights = GetPhantomTileMap(strBigWinChaseLights);
            pTileMap_Exclamations = GetPhantomTileMap(strExclamations);
            pTileMap_SymbolTracer = GetPhantomTileMap(strSymbolTracer);

            // Now set up all the animations
            pAnim_AnticipationLoop = new AnimatingTileMap(pTileMap_AnticipationLoop, 0, strAnticipationLoop.Length - 1, 16, true, 0.0f, strAnticipationLoop.Length - 1, 0);
            // Each animation passes Length - 1 of its own name array as both its third and seventh
            // argument. GoldBox has 7 names, so it passes 6 in both places.
            pAnim_GoldBox = new AnimatingTileMap(pTileMap_GoldBox, 0, strGoldBox.Length - 1, 10, true, 0.0f, strGoldBox.Length - 1, 0);
            pAnim_SymbolTracer = new AnimatingTileMap(pTileMap_SymbolTracer, 0, strSymbolTracer.Length - 1, 10, true, 0.0f, strSymbolTracer.Length - 1, 0);
            // The three chase-light animations share one tile map, and so do the three meter
            // animations. The BigWin, SuperWin and MegaWin variants differ only in the fourth
            // argument: 6, 10 or 16.
            pAnim_BigWinChaseLightsBigWin = new AnimatingTileMap(pTileMap_BigWinChaseLights, 0, strBigWinChaseLights.Length - 1, 6f, true, 0.0f, strBigWinChaseLights.Length - 1, 0);
            pAnim_BigWinMeterBigWin = new AnimatingTileMap(pTileMap_BigWinMeter, 0, strBigWinMeter.Length - 1, 6f, true, 0.0f, strBigWinMeter.Length - 1, 0);
            pAnim_BigWinChaseLightsSuperWin = new AnimatingTileMap(pTileMap_BigWinChaseLights, 0, strBigWinChaseLights.Length - 1, 10f, true, 0.0f, strBigWinChaseLights.Length - 1, 0);
            pAnim_BigWinMeterSuperWin = new AnimatingTileMap(pTileMap_BigWinMeter, 0, strBigWinMeter.Length - 1, 10f, true, 0.0f, strBigWinMeter.Length - 1, 0);
            pAnim_BigWinChaseLightsMegaWin = new AnimatingTileMap(pTileMap_BigWinChaseLights, 0, strBigWinChaseLights.Length - 1, 16, true, 0.0f, strBigWinChaseLights.Length - 1, 0);
            pAnim_BigWinMeterMegaWin = new AnimatingTileMap(pTileMap_BigWinMeter, 0, strBigWinMeter.Length - 1, 16.0f, true, 0.0f, strBigWinMeter.Length - 1, 0);


            // The big, super and mega fields take the 1Sparkles, 2Coins and 3Gems systems in that
            // order. The HD map loads its sparkles under a different name.
            pParticle_BigWin = GetParticleSystem("1Sparkles");
            pParticle_SuperBigWin = GetParticleSystem("2Coins");
            pParticle_MegaBigWin = GetParticleSystem("3Gems");
            pParticle_Fireworks = GetParticleSystem("Unity_GPlus_Fireworks");

            // All four fonts come from the GPlusDeluxeCommonFonts group and are told apart only by
            // the second string, each of which ends in an underscore.
            pFont_GPlusDeluxeCreditsBetFont = GetPhantomFont("GPlusDeluxeCommonFonts", "CreditsBetFont_");
            pFont_GPlusDeluxeMessageFont = GetPhantomFont("GPlusDeluxeCommonFonts", "MessageFont_");
            pFont_GPlusDeluxeTallyFont = GetPhantomFont("GPlusDeluxeCommonFonts", "TallyFont_");
            pFont_GPlusDeluxeWinMeterFont = GetPhantomFont("GPlusDeluxeCommonFonts", "WinMeterFont_");
            // The coordinate loader is loaded last, and no earlier step in this method reads it.
            cl_GPlusDeluxeCoords = GetCoordLoader("GPlusDeluxe_UNITY");
        }
        #endregion
    }
}

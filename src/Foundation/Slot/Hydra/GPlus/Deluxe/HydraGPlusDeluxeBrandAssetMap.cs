/*
 * Loads the branded G Plus Deluxe art and sounds into public fields: four button texture arrays,
 * several overlay textures, an animated start button, two fonts, and the bonus-trigger,
 * anticipation and bell samples. The stage size given to AssetMap is chosen from the isHD flag.
 * All loading happens in the InitializeAssets override, which, unlike the other three maps here,
 * does not call the base InitializeAssets first.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
    public class HydraGPlusDeluxeBrandAssetMap : AssetMap
    {
        #region Public Phantom Assets Access Variables
        /// <summary>
        /// Each button array has four slots. Slot 1, and slot 3 for every button but help, can be
        /// left null, so readers of these arrays must allow for null entries.
        /// </summary>
        public PhantomTexture[] pTextures_NextButton = new PhantomTexture[4];
        public PhantomTexture[] pTextures_ReturnButton = new PhantomTexture[4];
        public PhantomTexture[] pTextures_PreviousButton = new PhantomTexture[4];
        public PhantomTexture[] pTextures_HelpButton = new PhantomTexture[4];
        public PhantomTexture pTexture_Dash;
        public PhantomTexture pTexture_DashFS;
        public PhantomTexture pTexture_ReelFrame;
        public PhantomTexture pTexture_FreeSpinsAwarded;
        public PhantomTexture pTexture_MoreSpinsAwarded;
        public PhantomTexture pTexture_TallyPanel;

        public PhantomTileMap pTileMap_StartButton;
        public PhantomSample[] pSamples_BonusTrigger = new PhantomSample[5];
        public PhantomSample pSample_Anticipation;
        public PhantomSample pSample_Bell;

        public AnimatingTileMap pAnim_StartButton;
        public PhantomFont pFont_GPlusDeluxeBigWinFont;
        public PhantomFont pFont_GPlusDeluxeRetriggerFont;
        #endregion

        #region Major Methods
        /// <summary>
        /// isHD true gives a 2048 by 1152 stage, and false gives 1280 by 720. Both sizes have the
        /// same 16:9 proportions.
        /// </summary>
        public HydraGPlusDeluxeBrandAssetMap(PhantomAssetBundle pLoadedBundle, bool isHD) : base(pLoadedBundle, isHD ? 2048 : 1280, isHD ? 1152 : 720, true)
        {
        }

        protected override void InitializeAssets()
        {
            pTexture_Dash = GetPhantomTextureFromJSON("Dash");
            pTexture_DashFS = GetPhantomTextureFromJSON("DashFS");

            // Button Textures
            pTextures_ReturnButton[0] = GetPhantomTextureFromJSON("ReturnButton_01");
            // Slot 1 is loaded only when HydraReelSlotGame.CONFIG_UsingMouseOvers is true and is
            // null otherwise, so the flag must be set before this method runs to have any effect.
            pTextures_ReturnButton[1] = (HydraReelSlotGame.CONFIG_UsingMouseOvers) ? GetPhantomTextureFromJSON("ReturnButton_02") : null;
            pTextures_ReturnButton[2] = GetPhantomTextureFromJSON("ReturnButton_03");
            // Return, Previous and Next keep slot 3 null. Only the help button loads a fourth
            // image, HelpButton_04.
            pTextures_ReturnButton[3] = null;
            pTextures_PreviousButton[0] = GetPhantomTextureFromJSON("PreviousButton_01");
            pTextures_PreviousButton[1] = (HydraReelSlotGame.CONFIG_UsingMouseOvers) ? GetPhantomTextureFromJSON("PreviousButton_02") : null;
            pTextures_PreviousButton[2] = GetPhantomTextureFromJSON("PreviousButton_03");
            pTextures_PreviousButton[3] = null;
            pTextures_NextButton[0] = GetPhantomTextureFromJSON("NextButton_01");
            pTextures_NextButton[1] = (HydraReelSlotGame.CONFIG_UsingMouseOvers) ? GetPhantomTextureFromJSON("NextButton_02") : null;
            pTextures_NextButton[2] = GetPhantomTextureFromJSON("NextButton_03");
            pTextures_NextButton[3] = null;
            pTextures_HelpButton[0] = GetPhantomTextureFromJSON("HelpButton_01");
            pTextures_HelpButton[1] = (HydraReelSlotGame.CONFIG_UsingMouseOvers) ? GetPhantomTextureFromJSON("HelpButton_02") : null;
            pTextures_HelpButton[2] = GetPhantomTextureFromJSON("HelpButton_03");
            pTextures_HelpButton[3] = GetPhantomTextureFromJSON("HelpButton_04");

            // Texture Overlays
            pTexture_FreeSpinsAwarded = GetPhantomTextureFromJSON("FreeSpinsAwarded");
            pTexture_ReelFrame = GetPhantomTextureFromJSON("Reelframe");
            pTexture_TallyPanel = GetPhantomTextureFromJSON("TallyPanel");
            pTexture_MoreSpinsAwarded = GetPhantomTextureFromJSON("MoreSpinsAwarded");

            int i;
            string[] strStartButton = new string[3];
            for (i = 0; i < strStartButton.Length; i++)
            {
                // Builds StartButton_1 to StartButton_3 without zero padding.
                strStartButton[i] = "StartButton_" + (i + 1);
            }
            pTileMap_StartButton = GetPhantomTileMap(strStartButton);
            // The integer arguments here are literals rather than values derived from
            // strStartButton.Length, so resizing that array does not change them.
            pAnim_StartButton = new AnimatingTileMap(pTileMap_StartButton, pTileMap_StartButton, 0, 0, 1, 1f, true, 0f, 1, 0);

            pFont_GPlusDeluxeBigWinFont = GetPhantomFont("GPlusDeluxeFonts", "BigWinFont_");
            pFont_GPlusDeluxeRetriggerFont = GetPhantomFont("GPlusDeluxeFonts", "RetriggerFont_");

            for (i = 0; i < pSamples_BonusTrigger.Length; i++)
            {
                // Loads BONUS_TRIGGER_1 to BONUS_TRIGGER_5, one per slot of the five-element
                // array, each with the flag true.
                pSamples_BonusTrigger[i] = GetPhantomSample("BONUS_TRIGGER_" + (i + 1), true);
            }

            pSample_Anticipation = GetPhantomSample("Anticipation", true);
            pSample_Bell = GetPhantomSample("Bell", true);
        }
        #endregion
    }
}

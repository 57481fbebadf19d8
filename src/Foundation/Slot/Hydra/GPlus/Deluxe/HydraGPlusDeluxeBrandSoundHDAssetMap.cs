/*
 * Loads only the branded G Plus Deluxe sounds: five bonus-trigger samples, an anticipation sample
 * and a bell, using the same names and flag as the brand asset map. Its InitializeAssets runs the
 * base version before loading, and its stage size comes from the isHD flag.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.Deluxe
{
    public class HydraGPlusDeluxeBrandSoundHDAssetMap : AssetMap
    {
        #region Public Phantom Assets Access Variables
        public PhantomSample[] pSamples_BonusTrigger = new PhantomSample[5];
        public PhantomSample pSample_Anticipation;
        public PhantomSample pSample_Bell;
        #endregion

        #region Major Methods
        public HydraGPlusDeluxeBrandSoundHDAssetMap(PhantomAssetBundle pLoadedBundle, bool isHD) : base(pLoadedBundle, isHD ? 2048 : 1280, isHD ? 1152 : 720, true)
        {
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            for (int i = 0; i < pSamples_BonusTrigger.Length; i++)
            {
                pSamples_BonusTrigger[i] = GetPhantomSample("BONUS_TRIGGER_" + (i + 1), true);
            }

            pSample_Anticipation = GetPhantomSample("Anticipation", true);
            pSample_Bell = GetPhantomSample("Bell", true);
        }
        #endregion
    }
}

/*
 * Loads the G+ 5x4 HD game's textures, animated compositions, particle systems, fonts, sounds, a
 * tile map and a coordinate table from an asset bundle, and exposes each as a public field. The
 * constructor only forwards the bundle and stage size to AssetMap. InitializeAssets fills the
 * fields: it runs the base setup first, then resolves each asset by its lookup name through the
 * inherited getters. Until it has run, every field is null and the anticipation-frame array holds
 * five null slots.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlusHD.FiveByFourHD
{
    public class HydraGPlusFiveByFourAssetMapHD : AssetMap
    {
        public PhantomTexture pTexture_Bigwin;
        public PhantomTexture pTexture_Eight;
        public PhantomTexture pTexture_Fifty;
        public PhantomTexture pTexture_Five;
        public PhantomTexture pTexture_FreeSpins;
        public PhantomTexture pTexture_MegaBigWin;
        public PhantomTexture pTexture_ReelFrame;
        public PhantomTexture pTexture_Retrigger;
        public PhantomTexture pTexture_SuperBigWin;
        public PhantomTexture pTexture_Ten;
        public PhantomTexture pTexture_TouchToStartG5x4;
        public PhantomTexture pTexture_TouchToStartG5x4Glow;
        public PhantomTexture pTexture_Twenty;
        public PhantomTexture pTexture_WinsDoubled;
        public PhantomTexture pTexture_Awarded;
        public PhantomTileMap pTileMap_FiveOfAKindNumbers;
        public AnimatingAEComposition pAEComp_BigWinG5x4AECompData;
        public AnimatingAEComposition pAEComp_MegaBigWinG5x4AECompData;
        public AnimatingAEComposition pAEComp_SuperBigWinG5x4AECompData;
        public AnimatingAEComposition pAEComp_TouchToStartG5x4AECompData;
        public PhantomParticleSystem pParticleSystem_5ofaKindAnim;
        public PhantomParticleSystem pParticleSystem_5ofAKindsAnim;
        /// <summary>
        /// The array has five slots, and InitializeAssets writes indices 0 to 4 unconditionally.
        /// Its length must therefore stay at least 5.
        /// </summary>
        public PhantomParticleSystem[] pParticleSystem_GPlus5x4AnticipationFrame = new PhantomParticleSystem[5];
        public PhantomParticleSystem pParticleSystem_CoinColoredGemSpray_GPlus;
        public PhantomParticleSystem pParticleSystem_CoinDiamondSpray_GPlus;
        public PhantomParticleSystem pParticleSystem_CoinSpray_GPlus;
        public PhantomParticleSystem pParticleSystem_CreditsWonBar;
        public PhantomFont pFont_GPlus5x4BigWinPanelFont;
        public PhantomFont pFont_GPlus5x4FSAwarded;
        public PhantomSample pSample_Anticipation1;
        public PhantomSample pSample_Anticipation2;
        public PhantomSample pSample_Anticipation3;
        public PhantomSample pSample_Anticipation4;
        public PhantomSample pSample_GPlusMechSuperBigWin;
        public PhantomSample pSample_MEGA_BIG_WIN;
        public PhantomSample pSample_Trigger1;
        public PhantomSample pSample_Trigger2;
        public PhantomSample pSample_Trigger3;
        public PhantomSample pSample_Trigger4;
        public PhantomSample pSample_Trigger5;
        public CoordLoader pCoordLoader_HydraGPlusFiveByFourAssetMapHD;
        public MathLoader pMathLoader_HydraGPlusFiveByFourAssetMapHD;

        /// <summary>
        /// The trailing true is passed to AssetMap unchanged, and its effect is defined there.
        /// </summary>
        public HydraGPlusFiveByFourAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight) : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            // The base setup runs before any lookup below, so whatever AssetMap prepares is in
            // place when the inherited getters are called.
            base.InitializeAssets();
            this.pTexture_Bigwin = base.GetPhantomTextureFromJSON("Bigwin");
            this.pTexture_FreeSpins = base.GetPhantomTextureFromJSON("FreeSpins");
            this.pTexture_MegaBigWin = base.GetPhantomTextureFromJSON("MegaBigWin");
            this.pTexture_ReelFrame = base.GetPhantomTextureFromJSON("ReelFrame");
            this.pTexture_Retrigger = base.GetPhantomTextureFromJSON("Retrigger");
            this.pTexture_SuperBigWin = base.GetPhantomTextureFromJSON("SuperBigWin");
            // Lookup names must match the bundle entries exactly, including the "+" characters. C#
            // identifiers cannot contain "+", which is why the field names drop it.
            this.pTexture_TouchToStartG5x4 = base.GetPhantomTextureFromJSON("TouchToStartG+5x4");
            this.pTexture_TouchToStartG5x4Glow = base.GetPhantomTextureFromJSON("TouchToStartG+5x4Glow");
            this.pTexture_WinsDoubled = base.GetPhantomTextureFromJSON("WinsDoubled");
            this.pTexture_Awarded = base.GetPhantomTextureFromJSON("Awarded");
            this.pAEComp_BigWinG5x4AECompData = base.GetAeComposition("BigWinG+5x4AECompData");
            this.pAEComp_MegaBigWinG5x4AECompData = base.GetAeComposition("MegaBigWinG+5x4AECompData");
            this.pAEComp_SuperBigWinG5x4AECompData = base.GetAeComposition("SuperBigWinG+5x4AECompData");
            this.pAEComp_TouchToStartG5x4AECompData = base.GetAeComposition("TouchToStartG+5x4AECompData");
            this.pParticleSystem_5ofaKindAnim = base.GetParticleSystem("5ofaKindAnim");
            // The lookup key "5ofaKindsAnim", not the field name, decides which asset loads.
            // Renaming the field does not change what is fetched.
            this.pParticleSystem_5ofAKindsAnim = base.GetParticleSystem("5ofaKindsAnim");
            this.pTileMap_FiveOfAKindNumbers = base.GetPhantomTileMap("FOAK_");
            // Each of the five entries gets its own Clone of the same particle system rather than
            // a shared reference. This lets the entries be positioned and played independently.
            this.pParticleSystem_GPlus5x4AnticipationFrame[0] = this.GetParticleSystem("GPlus5x4AnticipationFrame").Clone();
            this.pParticleSystem_GPlus5x4AnticipationFrame[1] = this.GetParticleSystem("GPlus5x4AnticipationFrame").Clone();
            this.pParticleSystem_GPlus5x4AnticipationFrame[2] = this.GetParticleSystem("GPlus5x4AnticipationFrame").Clone();
            this.pParticleSystem_GPlus5x4AnticipationFrame[3] = this.GetParticleSystem("GPlus5x4AnticipationFrame").Clone();
            this.pParticleSystem_GPlus5x4AnticipationFrame[4] = this.GetParticleSystem("GPlus5x4AnticipationFrame").Clone();
            this.pParticleSystem_CoinColoredGemSpray_GPlus = base.GetParticleSystem("CoinColoredGemSpray_GPlus");
            this.pParticleSystem_CoinDiamondSpray_GPlus = base.GetParticleSystem("CoinDiamondSpray_GPlus");
            this.pParticleSystem_CoinSpray_GPlus = base.GetParticleSystem("CoinSpray_GPlus");
            this.pParticleSystem_CreditsWonBar = base.GetParticleSystem("CreditsWonBar");
            // Both fonts are looked up under "Fonts1" and differ only in the second name passed.
            this.pFont_GPlus5x4BigWinPanelFont = base.GetPhantomFont("Fonts1", "GPlus5x4BigWinPanelFont_");
            this.pFont_GPlus5x4FSAwarded = base.GetPhantomFont("Fonts1", "FSAwardedFont_");
            // All eleven samples in this map are fetched with the same true flag, so they are
            // loaded the same way.
            this.pSample_Anticipation1 = base.GetPhantomSample("Anticipation1", true);
            this.pSample_Anticipation2 = base.GetPhantomSample("Anticipation2", true);
            this.pSample_Anticipation3 = base.GetPhantomSample("Anticipation3", true);
            this.pSample_Anticipation4 = base.GetPhantomSample("Anticipation4", true);
            this.pSample_GPlusMechSuperBigWin = base.GetPhantomSample("GPlusMechSuperBigWin", true);
            this.pSample_MEGA_BIG_WIN = base.GetPhantomSample("MEGA_BIG_WIN", true);
            this.pSample_Trigger1 = base.GetPhantomSample("Trigger1", true);
            this.pSample_Trigger2 = base.GetPhantomSample("Trigger2", true);
            this.pSample_Trigger3 = base.GetPhantomSample("Trigger3", true);
            this.pSample_Trigger4 = base.GetPhantomSample("Trigger4", true);
            this.pSample_Trigger5 = base.GetPhantomSample("Trigger5", true);
            // The coordinate table is fetched by name like the other assets, and it is the last
            // asset loaded here.
            this.pCoordLoader_HydraGPlusFiveByFourAssetMapHD = base.GetCoordLoader("G+5x4Coords");
        }
    }
}

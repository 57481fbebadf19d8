/*
 * Loads the HD wrap-around game's assets from one asset bundle into public fields that the game
 * and its payline renderer read after construction. The base class drives loading through
 * InitializeAssets. That method runs the base loading first, then fills the coordinate loader, the
 * AE compositions, the textures, the logo tile map and the anticipation sound, in that order.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.GPlus.FiveByThree.WrapAround
{
    public class HydraWrapAroundAssetMapHD : AssetMap
    {
        public PhantomTexture pTexture_ReelOuterStrokeOverlay;
        public PhantomTexture pTexture_ReelInnerColorOverlay;
        public PhantomTexture pTexture_WinBoxOuter;
        public PhantomTexture pTexture_WinBoxInner;
        public PhantomTexture pTexture_BigWinPanel;
        public PhantomTexture pTexture_Retrigger;

        // for five of a kind
        public PhantomTexture pTexture_FiveOfAKind;

        public PhantomTexture pTexture_ReelFrame;
        public AnimatingAEComposition aeComp_ReelFrame;
        public AnimatingAEComposition aeComp_ReelColorFlash;
        public AnimatingAEComposition aeComp_ReelOuterStrokeOverlay;
        public AnimatingAEComposition aeComp_Anticipation;
        public AnimatingAEComposition aeComp_Retrigger;
        public PhantomTileMap pTileMap_WrapAroundLogoAnim;
        public PhantomSample pSample_Anticipation;

        /** Phantom coordinates **/
        public CoordLoader cl_HydraWrapAroundHD;

        public HydraWrapAroundAssetMapHD(PhantomAssetBundle pBundle, int stageWidth, int stageHeight)
            : base(pBundle, stageWidth, stageHeight, true)
        {
        }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            InitializeCoordLoader();

            InitializeAEComp();

            InitializeTexture();

            InitializeTileMap();

            InitializeSounds();
            
        }

        private void InitializeAEComp()
        {
            aeComp_ReelFrame = GetAeComposition("Reel_Frame_AECompData");
            aeComp_ReelOuterStrokeOverlay = GetAeComposition("Reel_OuterStrokeOverlay_AECompData");
            aeComp_ReelColorFlash = GetAeComposition("Reel_ColorFlash_AECompData");
            aeComp_Anticipation = GetAeComposition("ReelFrame_Anticipation_Anim_AECompData");
            // Only the anticipation composition gets the loop flag, so it keeps animating while a
            // reel is held for anticipation; the game stops each reel's clone of it with a queued
            // stop action.
            aeComp_Anticipation.SetLoopFlag(true, -1);
            aeComp_Retrigger = GetAeComposition("Retrigger_GlowAnim_AECompData");
        }

        private void InitializeCoordLoader()
        {
            cl_HydraWrapAroundHD = GetCoordLoader("HydraWrapAroundHD");
        }

        private void InitializeTexture()
        {
            pTexture_WinBoxOuter = GetPhantomTextureFromJSON("WinBoxOuter");

            pTexture_WinBoxInner = GetPhantomTextureFromJSON("WinBoxInner");

            pTexture_ReelInnerColorOverlay = GetPhantomTextureFromJSON("ReelInnerColorOverlay");
        }

        private void InitializeTileMap()
        {
            // The logo tile map is built from 46 frame names generated from the WAP_Frame_ prefix.
            // The game replays it from tile 0 to its last tile at the start of spins.
            pTileMap_WrapAroundLogoAnim = GetPhantomTileMap(AssetMapHelper.CreateStringArrayForAsset("WAP_Frame_", 46));
        }

        private void InitializeSounds()
        {
            // The game derives how long an anticipated reel is held from this sample's duration,
            // so a longer sample means a longer hold.
            pSample_Anticipation = GetPhantomSample("Anticipation", true);
        }
    }
}

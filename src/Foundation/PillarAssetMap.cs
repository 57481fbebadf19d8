/*
 * Places the left and right side art from the atlas at midpoints in the "PillarCoords" set, scales
 * both by 1.125 and exposes them through Pillars as a StaticPillars. The base constructor runs
 * InitializeAssets, so Pillars and Coords are set once construction returns.
 */
using UnityEngine;

namespace RENNOTIA.Foundation
{
    public class PillarAssetMap : AssetMap
    {
        /// <summary>
        /// Coordinate index 1 is the left pillar and index 0 the right.
        /// </summary>
        private const int COORD_PILLAR_LEFT = 1;
        private const int COORD_PILLAR_RIGHT = 0;
        private const float SCREEN_SCALE = 1.125f;

        public PillarAssetMap(PhantomAssetBundle b, int stageWidth = 2048, int stageHeight = 1152)
            : base(b, stageWidth, stageHeight) { }
        public ExtendedPillars Pillars { get; private set; }

        protected override void InitializeAssets()
        {
            base.InitializeAssets();

            assetMapCoordLoader = GetCoordLoader("PillarCoords");

            PhantomSprite leftPillar = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SideArtLeft"), Coords.GetMidPoint(COORD_PILLAR_LEFT), 1.0f);
            leftPillar.SetScale(SCREEN_SCALE);

            PhantomSprite rightPillar = PhantomSpriteFactory.CreateTextureSprite(GetPhantomTextureFromJSON("SideArtRight"), Coords.GetMidPoint(COORD_PILLAR_RIGHT), 1.0f);
            rightPillar.SetScale(SCREEN_SCALE);

            // The same left and right x midpoints are passed for both pairs of position arguments.
            Pillars = new StaticPillars(leftPillar, rightPillar,
                Coords.GetMidPoint(COORD_PILLAR_LEFT).x, Coords.GetMidPoint(COORD_PILLAR_RIGHT).x,
                Coords.GetMidPoint(COORD_PILLAR_LEFT).x, Coords.GetMidPoint(COORD_PILLAR_RIGHT).x);
        }
    }
}

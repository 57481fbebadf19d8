/*
 * Configures the three-reel Seven Times Pay mini game by overriding the shared in-game base class
 * hooks with fixed asset-map coordinate IDs, sprite factories, layer numbers and a winbell sample.
 * Beyond the reel rect ID array it keeps no state, so each call looks its result up in assetMap
 * afresh.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public class FireballGameInGameSevenTimesPay : FireballGameInGameThreeReeler
        {
            /// <summary>
            /// Coordinate IDs returned by GetRectCoords. The same array instance is handed out each
            /// time, so changes to it affect this game's layout.
            /// </summary>
            private int[] _iSevenTimesPayReelRectCoordIDs = new int[] { 38, 37, 36 };

            public FireballGameInGameSevenTimesPay(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override PhantomPoint GetLogoMidPoint()
            {
                // Coordinate 34 is also Triple Jackpot's projectile end, and this game's
                // projectile end, 29, is Triple Jackpot's logo midpoint.
                return assetMap.Coords.GetMidPoint(34);
            }

            public override PhantomPoint GetPayTableProjectileEnd()
            {
                return assetMap.Coords.GetMidPoint(29);
            }

            public override PhantomPoint GetPayTableProjectileStart()
            {
                // The projectile starts on the right edge of rect 36, the last entry of the reel
                // rect IDs, at that rect's vertical centre.
                PhantomRect rectFireballMapData0 = assetMap.Coords.GetRect(36);
                return new PhantomPoint(rectFireballMapData0.LowerRight.x, rectFireballMapData0.Center().y);
            }

            public override PhantomRect GetPayTableRect()
            {
                return assetMap.Coords.GetRect(6);
            }

            public override PhantomPoint GetPayTableTransitionStart()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                // Starts at the horizontal centre of the y + h edge. A rect at x 100, y 20 with w
                // 60 and h 40 gives (130, 60), and GetPayTableTransitionEnd gives (130, 20).
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y + rectFireballMapData0.h);
            }

            public override PhantomPoint GetPayTableTransitionEnd()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y);
            }


            public override string GetName()
            {
                return "Seven Times Pay";
            }

            protected override int[] GetRectCoords()
            {
                return _iSevenTimesPayReelRectCoordIDs;
            }

            protected override PhantomSprite CreateSpriteReel()
            {
                return assetMap.CreateSpriteGigSevenTimesPay();
            }

            protected override PhantomSprite CreateSpriteGlow()
            {
                // Shares the blue glow mask with Triple Jackpot, while Double Jackpot uses the
                // three-wheel mask.
                return assetMap.CreateSpriteBlueGlowMaskRect();
            }

            protected override PhantomSprite CreateSpriteLogo()
            {
                return assetMap.CreateSpriteGigSevenTimesPayLogo();
            }

            protected override PhantomSprite CreateSpritePayTable()
            {
                return assetMap.CreateSpriteGigSevenTimesPayMiniPay();
            }

            protected override PhantomSprite CreateSpriteReelBackground()
            {
                // The background is centred on coordinate 35 rather than on a reel rect.
                return assetMap.CreateSpriteThreeReelWhiteBkg(assetMap.Coords.GetMidPoint(35));
            }

            protected override int GetGlowAttachLayer()
            {
                // Glow 2, paylines 3, win meter 5 and font 6 match the other mini game classes
                // here.
                return 2;
            }

            protected override int GetPaylineLayer()
            {
                return 3;
            }

            protected override int GetWinMeterLayer()
            {
                return 5;
            }

            protected override int GetHighestPayingSymbol(int iReelID)
            {
                // Returns 44 for every iReelID, so each reel shares one value.
                return 44;
            }

            protected override int GetFontAttachLayer()
            {
                return 6;
            }

            protected override PhantomSample GetJackpotSample()
            {
                return assetMap.samples_progressive_winbell_[5];
            }
        }
    }
}

/*
 * Configures the four-reel Fireball Frenzy mini game. It supplies the coordinate IDs, sprites,
 * layer numbers and winbell sample that the shared in-game base asks for. It also supplies the
 * under sprite that FireballGameInGameFourReeler creates once and then updates, fades, resets and
 * draws. Apart from the reel rect ID array it holds no state of its own.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public class FireballGameInGameFireballFrenzy : FireballGameInGameFourReeler
        {
            /// <summary>
            /// Four coordinate IDs, one for each of the 4 reels that GetReelCount reports in the
            /// base class. GetRectCoords returns this same array instance on every call.
            /// </summary>
            private int[] _iFireballFrenzyReelRectCoordIDs = new int[] { 60, 59, 58, 57 };

            public FireballGameInGameFireballFrenzy(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override PhantomPoint GetLogoMidPoint()
            {
                // Coordinate 55 here is the point that Triple Bonus Frenzy uses as its projectile
                // end, and this game's projectile end, 49, is that game's logo midpoint.
                return assetMap.Coords.GetMidPoint(55);
            }

            public override PhantomPoint GetPayTableProjectileEnd()
            {
                return assetMap.Coords.GetMidPoint(49);
            }

            public override PhantomPoint GetPayTableProjectileStart()
            {
                // The projectile starts on the right edge of rect 57, the last reel rect ID, at
                // its vertical centre. Triple Bonus Frenzy instead starts from the left edge of
                // its first reel rect.
                PhantomRect rectFireballMapData0 = assetMap.Coords.GetRect(57);
                return new PhantomPoint(rectFireballMapData0.LowerRight.x, rectFireballMapData0.Center().y);
            }

            public override PhantomRect GetPayTableRect()
            {
                return assetMap.Coords.GetRect(10);
            }

            public override PhantomPoint GetPayTableTransitionStart()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                // Runs in the opposite direction to the three-reel games, starting on the y edge
                // and ending on y + h. A rect at x 100, y 20 with w 60 and h 40 gives a start of
                // (130, 20) and an end of (130, 60).
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y);
            }

            public override PhantomPoint GetPayTableTransitionEnd()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y + rectFireballMapData0.h);
            }

            public override string GetName()
            {
                return "Fireball Frenzy";
            }

            protected override int[] GetRectCoords()
            {
                return _iFireballFrenzyReelRectCoordIDs;
            }

            protected override PhantomSprite CreateSpriteReel()
            {
                return assetMap.CreateSpriteGigFireballFrenzy();
            }

            protected override PhantomSprite CreateSpriteGlow()
            {
                return assetMap.CreateSpriteFourWheelLBGMaskRect();
            }

            protected override PhantomSprite CreateSpriteLogo()
            {
                return assetMap.CreateSpriteGigFireballFrenzyLogo();
            }

            protected override PhantomSprite CreateSpritePayTable()
            {
                return assetMap.CreateSpriteGigFireballFrenzyMiniPay();
            }

            protected override PhantomSprite CreateSpriteReelBackground()
            {
                return assetMap.CreateSpriteFourReelWhiteBkg(assetMap.Coords.GetMidPoint(56));
            }

            protected override int GetGlowAttachLayer()
            {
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
                int iReturn = 82;

                // GetReelCount is 4 here, so reel 3 gets 76 and reels 0 to 2 get 82. Any other
                // iReelID, including an out-of-range one, also gets 82.
                if (iReelID == GetReelCount() - 1)
                {
                    iReturn = 76;
                }
                return iReturn;
            }

            protected override int GetFontAttachLayer()
            {
                return 6;
            }

            protected override PhantomSample GetJackpotSample()
            {
                // Shares winbell entry 5 with Seven Times Pay and Triple Jackpot.
                return assetMap.samples_progressive_winbell_[5];
            }

            protected override PhantomSprite GetFourWheelUnderSprite()
            {
                // Called once from FireballGameInGameFourReeler.InitPhantomSprites after the base
                // sprites exist. The sprite is kept in that class's private field.
                return assetMap.CreateSpriteFourWheelUnderFBF();
            }
        }
    }
}

/*
 * Configures the three-reel Double Jackpot mini game by overriding the shared in-game base class
 * hooks with fixed asset-map coordinate IDs, sprite factories, layer numbers and a progressive
 * winbell sample. The base class drives these calls. Apart from the reel rect ID array the class
 * keeps no state, so each getter looks its answer up in assetMap again.
 */
using System;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public class FireballGameInGameDoubleJackpot : FireballGameInGameThreeReeler
        {
            /// <summary>
            /// Coordinate IDs passed to the base class through GetRectCoords. The same array
            /// instance is returned on every call, so changing its contents changes this game's
            /// reel layout.
            /// </summary>
            private int[] _iDoubleJackpotReelRectCoordIDs = new int[] { 28, 27, 26 };

            public FireballGameInGameDoubleJackpot(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override PhantomPoint GetLogoMidPoint()
            {
                return assetMap.Coords.GetMidPoint(24);
            }

            public override PhantomPoint GetPayTableProjectileEnd()
            {
                return assetMap.Coords.GetMidPoint(18);
            }

            public override PhantomPoint GetPayTableProjectileStart()
            {
                // The projectile starts on the right edge of rect 26, the last entry in the reel
                // rect IDs, at that rect's vertical centre.
                PhantomRect rectFireballMapData0 = assetMap.Coords.GetRect(26);
                return new PhantomPoint(rectFireballMapData0.LowerRight.x, rectFireballMapData0.Center().y);
            }

            public override PhantomRect GetPayTableRect()
            {
                return assetMap.Coords.GetRect(4);
            }

            public override PhantomPoint GetPayTableTransitionStart()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                // Takes the horizontal centre of the pay table rect on its y + h edge. A rect at x
                // 100, y 20 with w 60 and h 40 gives (130, 60), and GetPayTableTransitionEnd gives
                // (130, 20), which is the reverse of the four-reel games.
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y + rectFireballMapData0.h);
            }

            public override PhantomPoint GetPayTableTransitionEnd()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y);
            }

            public override string GetName()
            {
                return "Double Jackpot";
            }

            protected override int[] GetRectCoords()
            {
                return _iDoubleJackpotReelRectCoordIDs;
            }

            protected override PhantomSprite CreateSpriteReel()
            {
                return assetMap.CreateSpriteGigDoubleJackpot();
            }

            protected override PhantomSprite CreateSpriteGlow()
            {
                return assetMap.CreateSpriteThreeWheelLBGMaskRect();
            }

            protected override PhantomSprite CreateSpriteLogo()
            {
                return assetMap.CreateSpriteGigDoubleJackpotLogo();
            }

            protected override PhantomSprite CreateSpritePayTable()
            {
                return assetMap.CreateSpriteGigDoubleJackpotMiniPay();
            }

            protected override PhantomSprite CreateSpriteReelBackground()
            {
                // The white reel background is placed at the midpoint of coordinate 25, not at one
                // of the reel rects.
                return assetMap.CreateSpriteThreeReelWhiteBkg(assetMap.Coords.GetMidPoint(25));
            }

            protected override int GetGlowAttachLayer()
            {
                // Glow 2, paylines 3, win meter 5 and font 6 are the same values that the other
                // five mini game classes here return.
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
                // Returns 30 for any iReelID, unlike the four-reel games, which give their last
                // reel a different value.
                return 30;
            }

            protected override int GetFontAttachLayer()
            {
                return 6;
            }

            protected override PhantomSample GetJackpotSample()
            {
                // Uses entry 3 of the winbell sample array, while Seven Times Pay and Triple
                // Jackpot use entry 5.
                return assetMap.samples_progressive_winbell_[3];
            }
        }
    }
}

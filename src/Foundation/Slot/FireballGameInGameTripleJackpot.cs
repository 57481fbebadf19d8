/*
 * Configures the three-reel Triple Jackpot mini game by overriding the shared in-game base class
 * hooks with fixed coordinate IDs, sprite factories, layer numbers and a winbell sample. Apart
 * from the reel rect ID array it keeps no state, and every getter reads assetMap again.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public class FireballGameInGameTripleJackpot : FireballGameInGameThreeReeler
        {
            /// <summary>
            /// Coordinate IDs handed to the base class through GetRectCoords. The same array
            /// instance is returned every time.
            /// </summary>
            private int[] _iTripleJackpotReelRectCoordIDs = new int[] { 33, 32, 31 };

            public FireballGameInGameTripleJackpot(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override PhantomPoint GetLogoMidPoint()
            {
                // Mirrors Seven Times Pay: the logo uses that game's projectile end, 29, and the
                // projectile ends at that game's logo point, 34.
                return assetMap.Coords.GetMidPoint(29);
            }

            public override PhantomPoint GetPayTableProjectileEnd()
            {
                return assetMap.Coords.GetMidPoint(34);
            }

            public override PhantomPoint GetPayTableProjectileStart()
            {
                PhantomRect rectFireballMapData0 = assetMap.Coords.GetRect(33);
                // Starts on the left edge of rect 33, the first reel rect ID, at its vertical
                // centre, whereas Double Jackpot and Seven Times Pay use the right edge of their
                // last reel rect.
                return new PhantomPoint(rectFireballMapData0.LowerLeft.x, rectFireballMapData0.Center().y);
            }

            public override PhantomRect GetPayTableRect()
            {
                return assetMap.Coords.GetRect(5);
            }

            public override PhantomPoint GetPayTableTransitionStart()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                // Starts at the horizontal centre of the y + h edge and ends on the y edge. A rect
                // at x 100, y 20 with w 60 and h 40 gives (130, 60) and then (130, 20).
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y + rectFireballMapData0.h);
            }

            public override PhantomPoint GetPayTableTransitionEnd()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y);
            }

            public override string GetName()
            {
                return "Triple Jackpot";
            }

            protected override int[] GetRectCoords()
            {
                return _iTripleJackpotReelRectCoordIDs;
            }

            protected override PhantomSprite CreateSpriteReel()
            {
                return assetMap.CreateSpriteGigTripleJackpot();
            }

            protected override PhantomSprite CreateSpriteGlow()
            {
                return assetMap.CreateSpriteBlueGlowMaskRect();
            }

            protected override PhantomSprite CreateSpriteLogo()
            {
                return assetMap.CreateSpriteGigTripleJackpotLogo();
            }

            protected override PhantomSprite CreateSpritePayTable()
            {
                return assetMap.CreateSpriteGigTripleJackpotMiniPay();
            }

            protected override PhantomSprite CreateSpriteReelBackground()
            {
                // The three-reel white background is centred on coordinate 30.
                return assetMap.CreateSpriteThreeReelWhiteBkg(assetMap.Coords.GetMidPoint(30));
            }

            protected override int GetGlowAttachLayer()
            {
                // The same layer numbers as the other mini game classes: glow 2, paylines 3, win
                // meter 5 and font 6.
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
                // 37 is returned for every reel, whatever iReelID is.
                return 37;
            }

            protected override int GetFontAttachLayer()
            {
                return 6;
            }

            protected override PhantomSample GetJackpotSample()
            {
                // Winbell entry 5, shared with Seven Times Pay and Fireball Frenzy.
                return assetMap.samples_progressive_winbell_[5];
            }
        }
    }
}

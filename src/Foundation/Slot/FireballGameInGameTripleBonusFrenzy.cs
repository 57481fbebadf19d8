/*
 * Configures the four-reel Triple Bonus Frenzy mini game for FireballGameInGameFourReeler and the
 * shared in-game base. It supplies coordinate IDs, sprites, layer numbers, a winbell sample and
 * its own under sprite. The four-reel base creates that under sprite once and then updates, fades,
 * resets and draws it. The only per-instance state is the reel rect ID array.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot
{
    namespace Hydra.Fireball
    {
        public class FireballGameInGameTripleBonusFrenzy : FireballGameInGameFourReeler
        {
            /// <summary>
            /// One coordinate ID per reel, matching the 4 reels the base reports. GetRectCoords
            /// returns this instance itself, not a copy.
            /// </summary>
            private int[] _iTripleBonusFrenzyReelRectCoordIDs = new int[] { 54, 53, 52, 51 };

            public FireballGameInGameTripleBonusFrenzy(FireballAssetMap assetMap, PaylineConfigData paylineConfigData, bool bShowAsCash = true)
                : base(assetMap, paylineConfigData, bShowAsCash)
            {

            }

            public override PhantomPoint GetLogoMidPoint()
            {
                // Mirrors Fireball Frenzy: the logo sits at that game's projectile end, 49, and
                // the projectile ends at that game's logo point, 55.
                return assetMap.Coords.GetMidPoint(49);
            }

            public override PhantomPoint GetPayTableProjectileEnd()
            {
                return assetMap.Coords.GetMidPoint(55);
            }

            public override PhantomPoint GetPayTableProjectileStart()
            {
                // Unlike Fireball Frenzy, the projectile starts on the left edge of rect 54, the
                // first reel rect ID, at its vertical centre.
                PhantomRect rectFireballMapData0 = assetMap.Coords.GetRect(54);
                return new PhantomPoint(rectFireballMapData0.LowerLeft.x, rectFireballMapData0.Center().y);
            }

            public override PhantomRect GetPayTableRect()
            {
                return assetMap.Coords.GetRect(9);
            }

            public override PhantomPoint GetPayTableTransitionStart()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                // Goes from the y edge to the y + h edge at the horizontal centre. A rect at x
                // 100, y 20 with w 60 and h 40 gives a start of (130, 20) and an end of (130, 60).
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y);
            }

            public override PhantomPoint GetPayTableTransitionEnd()
            {
                PhantomRect rectFireballMapData0 = GetPayTableRect();
                return new PhantomPoint(rectFireballMapData0.x + rectFireballMapData0.w / 2, rectFireballMapData0.y + rectFireballMapData0.h);
            }

            public override string GetName()
            {
                return "Triple Bonus Frenzy";
            }

            protected override int[] GetRectCoords()
            {
                return _iTripleBonusFrenzyReelRectCoordIDs;
            }

            protected override PhantomSprite CreateSpriteReel()
            {
                return assetMap.CreateSpriteGigTripleBonusFrenzy();
            }

            protected override PhantomSprite CreateSpriteGlow()
            {
                // The glow mask here differs from the one Fireball Frenzy uses.
                return assetMap.CreateSpriteFourWheelPGMaskRect();
            }

            protected override PhantomSprite CreateSpriteLogo()
            {
                return assetMap.CreateSpriteGigTripleBonusFrenzyLogo();
            }

            protected override PhantomSprite CreateSpritePayTable()
            {
                return assetMap.CreateSpriteGigTripleBonusFrenzyMiniPay();
            }

            protected override PhantomSprite CreateSpriteReelBackground()
            {
                // The four-reel background is centred on coordinate 50.
                return assetMap.CreateSpriteFourReelWhiteBkg(assetMap.Coords.GetMidPoint(50));
            }

            protected override int GetGlowAttachLayer()
            {
                // Layer numbers 2, 3, 5 and 6 match every other mini game class here.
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
                int iReturn = 67;

                // With 4 reels, only reel 3 gets 61. Reels 0 to 2, and any out-of-range iReelID,
                // get 67.
                if (iReelID == GetReelCount() - 1)
                {
                    iReturn = 61;
                }
                return iReturn;
            }

            protected override int GetFontAttachLayer()
            {
                return 6;
            }

            protected override PhantomSample GetJackpotSample()
            {
                // Entry 4 of the winbell array is used by no other game class here.
                return assetMap.samples_progressive_winbell_[4];
            }

            protected override PhantomSprite GetFourWheelUnderSprite()
            {
                // The under sprite is requested once by the base class during InitPhantomSprites
                // and stored there.
                return assetMap.CreateSpriteFourWheelUnderTBF();
            }
        }
    }
}

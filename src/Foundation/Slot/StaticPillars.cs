namespace RENNOTIA.Foundation
{
    /// <summary>
    /// Two still pillar sprites, left and right of the slot. Each pillar has an x position for the
    /// widest screen and one for the narrowest; the position follows the screen's aspect between them.
    /// </summary>
    public class StaticPillars : ExtendedPillars
    {
        private const float WIDEST_ASPECT = 16f / 9f;
        private const float NARROWEST_ASPECT = 4f / 3f;

        private readonly PhantomSprite pSprite_Left;
        private readonly PhantomSprite pSprite_Right;
        private readonly float fLeftXWide;
        private readonly float fRightXWide;
        private readonly float fLeftXNarrow;
        private readonly float fRightXNarrow;

        public StaticPillars(PhantomSprite leftPillar, PhantomSprite rightPillar, float fLeftXWide, float fRightXWide, float fLeftXNarrow, float fRightXNarrow)
        {
            pSprite_Left = leftPillar;
            pSprite_Right = rightPillar;
            this.fLeftXWide = fLeftXWide;
            this.fRightXWide = fRightXWide;
            this.fLeftXNarrow = fLeftXNarrow;
            this.fRightXNarrow = fRightXNarrow;
        }

        public override void Draw()
        {
            float fAspect = UnityEngine.Screen.height > 0 ? (float)UnityEngine.Screen.width / UnityEngine.Screen.height : WIDEST_ASPECT;
            float t = (fAspect - NARROWEST_ASPECT) / (WIDEST_ASPECT - NARROWEST_ASPECT);
            t = t < 0f ? 0f : (t > 1f ? 1f : t);
            Place(pSprite_Left, fLeftXNarrow + (fLeftXWide - fLeftXNarrow) * t);
            Place(pSprite_Right, fRightXNarrow + (fRightXWide - fRightXNarrow) * t);
        }

        private static void Place(PhantomSprite sprite, float fX)
        {
            if (sprite == null)
            {
                return;
            }
            sprite.SetMidPosition(fX, sprite.GetMidPosition().y);
            sprite.Draw();
        }
    }
}

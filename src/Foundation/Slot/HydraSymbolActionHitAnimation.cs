/*
 * Temporarily swaps a symbol's animation for a hit animation. When fired, it saves a clone of the
 * current composition, then installs and starts the hit animation. When ended, it stops the hit
 * animation and puts the saved composition back.
 */
namespace RENNOTIA.Foundation.Slot
{
    public class HydraSymbolActionHitAnimation : HydraSymbolAction
    {
        AnimatingComposition pAnim_SavedSymbolAnimation;
        AnimatingComposition pAnim_HitAnim;

        public HydraSymbolActionHitAnimation(float fStartTime, float fDuration, AnimatingTileMap pAnim_Hit)
            : base(fStartTime, fDuration)
        {
            pAnim_HitAnim = pAnim_Hit;
        }
        public HydraSymbolActionHitAnimation(float fStartTime, float fDuration, AnimatingAEComposition pAnim_Hit)
            : base(fStartTime, fDuration)
        {
            pAnim_HitAnim = pAnim_Hit;
        }
        protected override void FireAction(HydraSymbol pParent)
        {
            AnimatingComposition pAnimatingComp = pParent.GetAnimatingComposition();
            // Only AE compositions and tile maps are cloned; for any other type the saved field
            // keeps its previous value (null the first time), and EndAction restores that value.
            if (pAnimatingComp is AnimatingAEComposition)
            {
                pAnim_SavedSymbolAnimation = (pAnimatingComp as AnimatingAEComposition).Clone();
            }
            else
            {
                if (pAnimatingComp is AnimatingTileMap)
                {
                    pAnim_SavedSymbolAnimation = (pAnimatingComp as AnimatingTileMap).Clone();
                }
            }

            pParent.SetAnimatingComposition(pAnim_HitAnim);
            // Started as a normal payline animation, whatever line type triggered the action.
            pParent.StartAnimation(WinningLineTypes.NORMAL_PAYLINE);
        }

        protected override void UpdateAction(HydraSymbol pParent)
        {
        }

        protected override void EndAction(HydraSymbol pParent)
        {
            pParent.StopAnimation();
            // The stop comes before the swap back, so it is the hit animation that gets stopped.
            pParent.SetAnimatingComposition(pAnim_SavedSymbolAnimation);
        }
    }
}

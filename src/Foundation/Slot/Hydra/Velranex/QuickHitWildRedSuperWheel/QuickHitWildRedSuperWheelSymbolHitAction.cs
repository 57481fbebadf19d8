/*
 * Swaps a symbol's animation to a hit composition for a timed span. On fire it clears the symbol's
 * compositions, installs the hit one and starts it. On end it stops the animation and puts the
 * original composition back.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitWildRedSuperWheel
{
  public class QuickHitWildRedSuperWheelSymbolHitAction : HydraSymbolAction
  {
    private AnimatingAEComposition _aeComp_Hit;
    private AnimatingAEComposition _aeComp_Original;

    public QuickHitWildRedSuperWheelSymbolHitAction(
      float fStartTime,
      float fDuration,
      AnimatingAEComposition aeComp_Hit,
      AnimatingAEComposition aeComp_Original)
      : base(fStartTime, fDuration)
    {
      this._aeComp_Hit = aeComp_Hit;
      this._aeComp_Original = aeComp_Original;
    }

    protected override void FireAction(HydraSymbol pParent)
    {
      pParent.ClearListOfAECompsAsSymbolsAnimations();
      pParent.SetAECompAsSymbolAnimation(this._aeComp_Hit);
      pParent.StartAnimation(WinningLineTypes.NORMAL_PAYLINE, false);
    }

    protected override void UpdateAction(HydraSymbol pParent)
    {
    }

    protected override void EndAction(HydraSymbol pParent)
    {
      pParent.StopAnimation();
      // Clearing before re-adding leaves the original as the only composition, not stacked after
      // the hit one.
      pParent.ClearListOfAECompsAsSymbolsAnimations();
      pParent.SetAECompAsSymbolAnimation(this._aeComp_Original);
    }
  }
}

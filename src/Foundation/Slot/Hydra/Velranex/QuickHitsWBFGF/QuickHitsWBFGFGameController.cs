/*
 * Builds the controller for this slot game on the shared slot controller. After the base Awake
 * runs, it sets every aspect-ratio help subregion to an empty rectangle and turns on the two
 * HydraReelSlotGame settings, so the dashboard controls the paycharts and the game is drawn behind
 * them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWBFGF
{
  [RequireComponent(typeof(QuickHitsWBFGFSlotGame))]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
  [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
  public class QuickHitsWBFGFGameController : SGSlotGameController<QuickHitsWBFGFSlotGame>
  {
    protected override void Awake()
    {
      // The base Awake runs first, so these values overwrite anything it set.
      base.Awake();
      // All five aspect ratios get a zero-sized rectangle, so no help subregion is defined for any
      // of them.
      AspectHelpSubregionRect.Aspect16by9 = new Rect(0, 0, 0, 0);
      AspectHelpSubregionRect.Aspect16by10 = new Rect(0, 0, 0, 0);
      AspectHelpSubregionRect.Aspect3by2 = new Rect(0, 0, 0, 0);
      AspectHelpSubregionRect.Aspect4by3 = new Rect(0, 0, 0, 0);
      AspectHelpSubregionRect.Aspect5by4 = new Rect(0, 0, 0, 0);

      HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
      HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }// end Awake
  }// end QuickHitsWBFGFGameController
}// end namespace

/*
 * Unity controller bound to the required slot game component; its Awake runs the base setup and
 * then sets three static HydraReelSlotGame configuration values.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.FrozenInfernoHD
{
    [RequireComponent(typeof(FrozenInfernoHDSlotGame))]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class FrozenInfernoHDGameController : SGSlotGameController<FrozenInfernoHDSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // These are static fields set through the class, so the values are shared by all
            // HydraReelSlotGame users rather than held per instance.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_GraphicsMode = 2;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

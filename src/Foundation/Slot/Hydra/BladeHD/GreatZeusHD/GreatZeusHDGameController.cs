/*
 * Controller for the Great Zeus slot game: it requires a GreatZeusHDSlotGame on the same object
 * and, on Awake, switches three static settings for the dashboard and paycharts.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.GreatZeusHD
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [RequireComponent(typeof(GreatZeusHDSlotGame))]
    public class GreatZeusHDGameController : SGSlotGameController<GreatZeusHDSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // These are set after base.Awake, so anything base.Awake reads still sees the earlier
            // values.
            HydraBladeSlotGameHD.CONFIG_UseInGameDashboard = false;
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

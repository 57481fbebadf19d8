/*
 * Sets up the Montezuma game controller; after the base Awake it turns on the help subregion and
 * two static HydraReelSlotGame paychart settings, which as static fields apply beyond this
 * instance.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.Montezuma
{
    [RequireComponent(typeof(MontezumaSlotGame))]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class MontezumaGameController : SGSlotGameController<MontezumaSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            this.UseHelpSubregionRect = true;
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

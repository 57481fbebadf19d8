/*
 * Sets up the controller for the DeviliciousSlotGame component it requires: once base wake-up has
 * run, it turns on two HydraReelSlotGame settings for paycharts.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.Devilicious
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [RequireComponent(typeof(DeviliciousSlotGame))]

    public class DeviliciousGameController : SGSlotGameController<DeviliciousSlotGame>
    {
        public DeviliciousGameController() : base()
        {    
        }

        protected override void Awake() 
        {
            base.Awake();
            // These flags are reached through the type name, so they apply to every
            // HydraReelSlotGame rather than to this instance only.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

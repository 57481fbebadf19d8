/*
 * Sets up the slot game controller for PandaBearSlotGame. On Awake it runs the base setup, then
 * turns on two static HydraReelSlotGame paychart options.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.RoyalSeries.PandaBear
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PandaBearGameController : SGSlotGameController<PandaBearSlotGame>
    {
        public PandaBearGameController()
        {
        }

        protected override void Awake()
        {
            // The base Awake runs first, so the flags below are set after it.
            base.Awake();

            // These are static fields, so the settings apply to every HydraReelSlotGame, not only
            // this instance.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true; 
        }
    }
}

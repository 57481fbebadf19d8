/*
 * Unity component that drives AsianZodiacSlotGame; RequireComponent makes Unity add that component
 * alongside it. Awake runs the base setup, then switches on two static HydraReelSlotGame paychart
 * settings.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.AsianZodiac
{
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]

    [RequireComponent(typeof(AsianZodiacSlotGame))]
    public class AsianZodiacGameController : SGSlotGameController<AsianZodiacSlotGame>
    {
        // Constructor
        public AsianZodiacGameController()
        {
        }

        // Initialize
        protected override void Awake()
        {
            base.Awake();

            // These are static fields, so they apply to HydraReelSlotGame as a whole, not just
            // this instance.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

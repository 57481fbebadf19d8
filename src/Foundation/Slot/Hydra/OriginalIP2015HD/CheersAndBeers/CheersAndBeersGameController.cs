/*
 * Requires a CheersAndBeersSlotGame on the same GameObject and, once the base Awake finishes,
 * turns on two static HydraReelSlotGame paychart options.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.CheersAndBeers
{
    [RequireComponent(typeof(CheersAndBeersSlotGame))]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    public class CheersAndBeersGameController : SGSlotGameController<CheersAndBeersSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // Both flags are static and set after base.Awake returns, so base.Awake sees their
            // earlier values, and the settings apply to every HydraReelSlotGame.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

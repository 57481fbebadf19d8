/*
 * Unity controller for the slot. RequireComponent adds JadeMonkeyHDSlotGame beside it, and Awake
 * then switches on two static HydraReelSlotGame paychart settings, which apply to every user of
 * that type.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.JadeMonkeyHD
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivisionByZeroChecks, false), RequireComponent(typeof(JadeMonkeyHDSlotGame))]
    public class JadeMonkeyHDGameController : SGSlotGameController<JadeMonkeyHDSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

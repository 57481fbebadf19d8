/*
 * Sets up the game's controller. The RequireComponent attribute makes Unity pair it with a
 * KISSDestroyerSlotGame component. After the base Awake runs, it turns on two static
 * HydraReelSlotGame flags, so the dashboard drives the paycharts and the game keeps rendering
 * behind them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.KISSDestroyer
{
using UnityEngine;

[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
[RequireComponent(typeof(KISSDestroyerSlotGame))]
public class KISSDestroyerGameController : SGSlotGameController<KISSDestroyerSlotGame>
{
    protected override void Awake()
    {
        base.Awake();
        HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
    }
}
}

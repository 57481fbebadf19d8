/*
 * Unity controller bound to the MargaritavilleSlotGame component it requires; its Awake runs the
 * base setup first, then turns on a HydraReelSlotGame flag for dashboard paychart control.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.DoubleMoneyBurst.Margaritaville
{
    [UnityEngine.RequireComponent(typeof(MargaritavilleSlotGame))]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
    [Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
    public class MargaritavilleGameController : SGSlotGameController<MargaritavilleSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            // Set through the type name, so the flag is static and applies to every
            // HydraReelSlotGame in the process, not just this one.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
        }
    }
}

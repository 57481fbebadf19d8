/*
 * Unity controller for the DuanWu slot game. RequireComponent makes Unity require a DuanWuSlotGame
 * on the same GameObject, and Awake switches on two HydraReelSlotGame settings so the dashboard
 * controls the paycharts and the game still renders behind them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.DuanWu {
    using UnityEngine;
    using Unity.IL2CPP.CompilerServices;
    
    
    #line 1 "C:\\UnityBuilds\\unity-slot-2182-17-master2\\Project_Scripts\\Original_Game\\DuanWu\\DuanWuGameController.cs"
[RequireComponent(typeof(DuanWuSlotGame))]
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]

    #line default
    #line hidden
    public class DuanWuGameController : SGSlotGameController<DuanWuSlotGame> {
        
        protected override void Awake() {
            base.Awake();
            // These fields are static, so they affect every HydraReelSlotGame. They are set only
            // after base.Awake has run.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

/*
 * Unity controller for the QuickHitVolcano slot game, requiring that game component on the same
 * object and setting reel-game options in Awake after the base setup.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using Wellezo.Core.Platform;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitVolcano
{
    [RequireComponent(typeof(QuickHitVolcanoSlotGame))]

    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class QuickHitVolcanoGameController : SGSlotGameController<QuickHitVolcanoSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            // These are static fields on HydraReelSlotGame, so the values apply process-wide
            // rather than to this instance alone.
            HydraReelSlotGame.CONFIG_UsingInGameDashboard = false;
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;

        }

    }
}

/*
 * Slot-game controller for ClueConfidentialSlotGame, which Unity adds alongside it if missing; its
 * Awake runs the base Awake, then turns on two static HydraReelSlotGame paychart configuration
 * flags.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.ClueConfidential
{
	[RequireComponent(typeof(ClueConfidentialSlotGame))]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    public class ClueConfidentialGameController : SGSlotGameController<ClueConfidentialSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

/*
 * Binds the generic slot controller to JewelOfTheDragonSlotGame, which Unity requires on the same
 * GameObject, and turns on two static paychart settings during Awake.
 */
using RENNOTIA.Foundation.Core.Phantom;
using RENNOTIA.Foundation.Slot.Hydra.Coordination.WheelOfFortune;
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.JewelOfTheDragon
{
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [RequireComponent(typeof(JewelOfTheDragonSlotGame))]
    public class JewelOfTheDragonGameController : SGSlotGameController<JewelOfTheDragonSlotGame>
    {
        protected override void Awake()
        {
            base.Awake();
            // Both settings are static on HydraReelSlotGame and are set after base.Awake has run.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

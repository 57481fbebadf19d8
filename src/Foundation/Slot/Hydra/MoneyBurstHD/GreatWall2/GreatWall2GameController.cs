using UnityEngine;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.MoneyBurstHD.GreatWall2
{
    /// <summary>
    /// Great wall2 game controller.
    /// Used for calling the game for a slot game
    /// </summary>
    [RequireComponent(typeof(GreatWall2SlotGame))]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class GreatWall2GameController : SGSlotGameController<GreatWall2SlotGame>
    {
        protected override void Awake()
        {
            base.Awake();

            // These flags are static on HydraReelSlotGame, so they take effect for every game once
            // this controller wakes.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

/*
 * Game controller for PeekaBooPixieHD. It requires a PeekaBooPixieHDSlotGame on the same
 * GameObject and adds two paychart settings to the base start-up.
 */
using UnityEngine;
using RENNOTIA.Foundation.Slot.Hydra;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.PeekaBooPixieHD
{
    [RequireComponent(typeof(PeekaBooPixieHDSlotGame))]
    [Il2CppSetOption(Option.NullChecks, false)]
    [Il2CppSetOption(Option.ArrayBoundsChecks, false)]
    [Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PeekaBooPixieHDGameController : SGSlotGameController<PeekaBooPixieHDSlotGame>
    {
        
        protected override void Awake()
        {
            base.Awake();
            // These are static flags on HydraReelSlotGame, set only after base.Awake has finished.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

/*
 * After the base Awake, switches on two static HydraReelSlotGame settings that concern paycharts.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.VoodooQueen
{
    using Unity.IL2CPP.CompilerServices;
    using UnityEngine;

    [RequireComponent(typeof(VoodooQueenSlotGame)), Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class VoodooQueenGameController : SGSlotGameController<VoodooQueenSlotGame>
    {
        public VoodooQueenGameController()
        {
        }

        protected override void Awake()
        {
            base.Awake();
            // These are static flags, so they apply to every HydraReelSlotGame, not just this
            // controller's game.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

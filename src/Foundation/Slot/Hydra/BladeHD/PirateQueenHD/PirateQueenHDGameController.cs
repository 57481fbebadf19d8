/*
 * Ties PirateQueenHDSlotGame to the shared slot controller; after the base Awake it sets two
 * static HydraReelSlotGame flags, so the dashboard controls paycharts and the game renders behind
 * them.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.PirateQueenHD {
    using Unity.IL2CPP.CompilerServices;

    [Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false)]
    public class PirateQueenHDGameController : SGSlotGameController<PirateQueenHDSlotGame> {
        protected override void Awake() {
            base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
        }
    }
}

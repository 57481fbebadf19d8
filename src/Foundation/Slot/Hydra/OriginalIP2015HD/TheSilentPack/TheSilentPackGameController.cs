/*
 * Binds the generic slot controller to TheSilentPackSlotGame and, on Awake, sets three static
 * HydraReelSlotGame options: paycharts controlled from the dashboard, the game rendered behind
 * paycharts, and graphics mode 2.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.TheSilentPack {
    /// <summary>
    /// Unity requires a TheSilentPackSlotGame on the same GameObject and adds one if it is missing
    /// when this component is added.
    /// </summary>
    [RequireComponent(typeof(TheSilentPackSlotGame))]
    public class TheSilentPackGameController : SGSlotGameController<TheSilentPackSlotGame> {
        /*===============================================================================================
          CONSTRUCTOR
        ---------------------------------------------------------------------------------------------*/

        public TheSilentPackGameController() : base() {
        }

        /*===============================================================================================
          METHODS - OVER-RIDDEN
        ---------------------------------------------------------------------------------------------*/

        protected override void Awake() {
            base.Awake();
            // These are static fields, so they apply to every HydraReelSlotGame, and they are set
            // only after base.Awake returns.
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
            HydraReelSlotGame.CONFIG_GraphicsMode = 2;
        }
    }
}

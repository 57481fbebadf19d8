using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.SmoothCriminal1 {

	/**
	 * The controller for this game.
	 * All game controllers must be in a namespace, unique to the game.
	 * Must derive from SGSlotGameController<T>
	 * Must set T to be the class name of the SGSlotGame script for the game
	 */
	[RequireComponent(typeof(SmoothCriminal1SlotGame))]
	public class SmoothCriminal1GameController : SGSlotGameController<SmoothCriminal1SlotGame> {
		//--------------------------------------------------------------
		// Public Methods
		//--------------------------------------------------------------

		/**
		 * Standard Unity Awake function.
		 */
		protected override void Awake() {
			// Both flags are static on HydraReelSlotGame, so setting them here affects every game
			// sharing that class; they are set after base.Awake so this game's values are the last
			// written.
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
  } // end class SmoothCriminal1GameController
} // end namespace

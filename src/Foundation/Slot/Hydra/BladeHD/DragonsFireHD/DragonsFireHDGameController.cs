/*
 * Runs the DragonsFireHD slot game through the generic slot controller; after base setup in Awake,
 * it turns on two static HydraReelSlotGame paychart flags.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.DragonsFireHD
{
    public class DragonsFireHDGameController : SGSlotGameController<DragonsFireHDSlotGame>
    {

        /*************************************************************************************
         * INITIALIZERS
         *************************************************************************************/

		#region init

		protected override void Awake()
		{
			base.Awake();

			// The flags are static, so they are set on the shared HydraReelSlotGame type and not
			// on this controller.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

		#endregion

	}

}

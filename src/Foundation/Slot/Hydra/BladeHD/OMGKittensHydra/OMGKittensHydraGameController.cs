/*
 * Game controller for OMGKittensHydraSlotGame; its Awake runs the base setup, then turns on two
 * static HydraReelSlotGame paychart options shared by every game instance.
 */
using Sg.Slot.V3.Unity;
using Sg.Core.Versus;

using UnityEngine;
using Sg.Core.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.OMGKittensHydra
{
	public class OMGKittensHydraGameController : SGSlotGameController<OMGKittensHydraSlotGame> 
	{
	
		protected override void Awake()
		{
			base.Awake();

			// CONFIG OPTIONS ************************************************

			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;

			// END CONFIG OPTIONS ***********************************
		}
	}
}

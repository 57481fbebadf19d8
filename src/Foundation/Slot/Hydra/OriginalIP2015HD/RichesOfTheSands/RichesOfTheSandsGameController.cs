/*
 * Unity component that needs RichesOfTheSandsSlotGame on its object. After the base Awake, it sets
 * static HydraReelSlotGame options: dashboard paycharts, game rendered behind paycharts, graphics
 * mode 2.
 */
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RichesOfTheSands
{
	[RequireComponent(typeof(RichesOfTheSandsSlotGame))]
	public class RichesOfTheSandsGameController : SGSlotGameController<RichesOfTheSandsSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			// NOTE: These properties can also be changed at runtime.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_GraphicsMode = 2;
		}
	}
}

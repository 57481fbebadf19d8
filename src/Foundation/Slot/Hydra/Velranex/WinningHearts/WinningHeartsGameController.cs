/*
 * At startup, after the base controller's Awake, sets the help-subregion rect for each of five
 * screen aspect ratios to an all-zero Rect and switches on two static HydraReelSlotGame paychart
 * settings, the dashboard controls and rendering the game behind paycharts.
 */
using UnityEngine;
using UnityEngine.UI;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.WinningHearts
{
    [RequireComponent(typeof(WinningHeartsSlotGame))]
    public class WinningHeartsGameController : SGSlotGameController<WinningHeartsSlotGame>
    {

		
		protected override void Awake()
        {
			base.Awake();
			
			// init aspects rects
			AspectHelpSubregionRect.Aspect16by9 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect16by10 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect3by2 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect4by3 = new Rect(0f, 0f, 0f, 0f);
			AspectHelpSubregionRect.Aspect5by4 = new Rect(0f, 0f, 0f, 0f);
			
			// These static flags are set on the shared class, not on this instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
    }
}

using RENNOTIA.Foundation.Slot.Hydra;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.MermaidsDream
{
	/// <summary>
	/// Mermaids dream slot game controller.
	/// </summary>
	public class MermaidsDreamGameController : SGSlotGameController<MermaidsDreamSlotGame>
	{
		protected override void Awake ()
		{
			base.Awake ();
			
			// These static flags are set after base.Awake. Because they are static, they apply to
			// every HydraReelSlotGame in the process.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}

    } // class
} // namespace

/*
 * After the base Awake, sets two static HydraReelSlotGame flags so the dashboard controls the
 * paycharts and the game still renders behind them.
 */
using Debug = SGDebug.SGDebug;

using App.Common.Slots;
using App.Common.Slots.HydraReels;
using RENNOTIA.Interfaces.SmartLobby;

namespace RENNOTIA.Foundation.Slot.Hydra.BladeHD.KronosFatherOfZeusHD
{
	public class KronosFatherOfZeusHDGameController : SGSlotGameController<KronosFatherOfZeusHDSlotGame>
	{
		protected override void Awake ()
		{
			base.Awake ();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

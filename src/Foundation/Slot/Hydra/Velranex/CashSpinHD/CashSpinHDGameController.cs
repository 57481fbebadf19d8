/*
 * Runs the base Awake first, then sets two static HydraReelSlotGame configuration flags that
 * govern pay chart control and rendering behind pay charts.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.CashSpinHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public class CashSpinHDGameController : SGSlotGameController<CashSpinHDSlotGame>
{
	protected override void Awake()
	{
		base.Awake();
		HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
	}
}
}

/*
 * Starts the controller for this slot game: after the base Awake runs, it enables
 * dashboard-controlled paycharts and keeps the game rendered behind them.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ButterflySwordHD
{
	[Il2CppSetOption(Option.NullChecks, false), Il2CppSetOption(Option.DivideByZeroChecks, false), Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class ButterflySwordHDGameController : SGSlotGameController<ButterflySwordHDSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

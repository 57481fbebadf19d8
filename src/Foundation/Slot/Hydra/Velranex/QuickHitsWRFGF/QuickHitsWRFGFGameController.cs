/*
 * Binds the generic slot controller to its required slot game component. After base Awake runs, it
 * sets two static paychart flags on HydraReelSlotGame, which are shared by the class rather than
 * set per instance.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.QuickHitsWRFGF
{
	using UnityEngine;
        using Unity.IL2CPP.CompilerServices;

	[RequireComponent(typeof(QuickHitsWRFGFSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class QuickHitsWRFGFGameController : SGSlotGameController<QuickHitsWRFGFSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
            HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
            HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

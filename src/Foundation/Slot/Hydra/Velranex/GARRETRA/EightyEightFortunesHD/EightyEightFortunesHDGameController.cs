/*
 * Sets up the controller for this slot game. After the base class wakes up, it turns on two shared
 * HydraReelSlotGame settings: the dashboard controls the paycharts, and the game renders behind
 * them.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.EightyEightFortunesHD
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class EightyEightFortunesHDGameController : SGSlotGameController<EightyEightFortunesHDSlotGame>
	{
		protected override void Awake()
		{
			// Base setup runs first, so any values it leaves in these two flags are overwritten.
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

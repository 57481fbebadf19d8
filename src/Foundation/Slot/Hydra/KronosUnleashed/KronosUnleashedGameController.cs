/*
 * Sets up the slot game controller: base setup runs first, then two static HydraReelSlotGame flags
 * for paychart controls and rendering behind paycharts are turned on.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;
using System.Runtime.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.KronosUnleashed
{
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[RequireComponent(typeof(KronosUnleashedSlotGame))]
	public class KronosUnleashedGameController : SGSlotGameController<KronosUnleashedSlotGame>
	{
		protected override void Awake()
		{
			// The flags are static, so they affect HydraReelSlotGame as a whole.
			base.Awake();

			// KronosUnleashed Specific Settings
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

/*
 * On Awake, runs the base setup first, then sets two static HydraReelSlotGame flags for dashboard
 * paychart controls and rendering the game behind paycharts.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.GARRETRA.JackpotVaultFineDiamonds
{
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	public class JackpotVaultFineDiamondsGameController : SGSlotGameController<JackpotVaultFineDiamondsSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

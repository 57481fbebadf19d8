/*
 * Unity controller for the slot game component, which it requires on the same GameObject. After
 * the base Awake, it turns on two static HydraReelSlotGame settings. With them, the dashboard
 * controls paycharts and the game is rendered behind them.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LockItLink.LockItLinkEurekaReelBlast
{
	[RequireComponent(typeof(LockItLinkEurekaReelBlastSlotGame))]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	public class LockItLinkEurekaReelBlastGameController : SGSlotGameController<LockItLinkEurekaReelBlastSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

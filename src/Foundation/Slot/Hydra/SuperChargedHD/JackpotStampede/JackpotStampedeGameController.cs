/*
 * Game controller for this slot game: after the base Awake, it sets two static HydraReelSlotGame
 * flags so the dashboard controls paycharts and the game keeps rendering behind them.
 */
using UnityEngine;
using Unity.IL2CPP.CompilerServices;


namespace RENNOTIA.Foundation.Slot.Hydra.SuperChargedHD.JackpotStampede
{
	[RequireComponent(typeof(JackpotStampedeSlotGame))]
	[Il2CppSetOption (Option.NullChecks, false)]
	[Il2CppSetOption (Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption (Option.DivideByZeroChecks, false)]
	public class JackpotStampedeGameController : SGSlotGameController<JackpotStampedeSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

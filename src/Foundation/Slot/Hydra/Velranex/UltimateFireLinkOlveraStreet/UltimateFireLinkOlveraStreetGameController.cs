/*
 * Slot game controller for UltimateFireLinkOlveraStreetSlotGame. RequireComponent makes Unity add
 * that component to the same object. On Awake, the controller runs the base setup and then turns
 * on two static HydraReelSlotGame paychart options.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.UltimateFireLinkOlveraStreet
{
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
[UnityEngine.RequireComponent(typeof(UltimateFireLinkOlveraStreetSlotGame))]
public class UltimateFireLinkOlveraStreetGameController : SGSlotGameController<UltimateFireLinkOlveraStreetSlotGame>
{
	protected override void Awake()
	{
		base.Awake();
		
		// These two flags are static. They are set after base.Awake, and they apply to every
		// reader of HydraReelSlotGame, not just to this game.
		HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
	}
}
}

/*
 * Unity controller for the Havana Cubana HD slot. RequireComponent makes Unity add a
 * HavanaCubanaHDSlotGame to the same GameObject, and Awake runs the base setup before turning on
 * two paychart settings.
 */
namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.HavanaCubanaHD
{
	using Unity.IL2CPP.CompilerServices;
	using Foundation.Scripts.FastSpin;
	
	using UnityEngine;
	
	[RequireComponent( typeof( HavanaCubanaHDSlotGame ) )]
	[ Il2CppSetOption( Option.NullChecks, false ) ]
	[ Il2CppSetOption( Option.ArrayBoundsChecks, false ) ]
	[ Il2CppSetOption( Option.DivideByZeroChecks, false ) ]
	public class HavanaCubanaHDGameController:SGSlotGameController<HavanaCubanaHDSlotGame>
	{
		protected override void Awake()
		{
			base.Awake();
			// Both flags are static, so they apply to HydraReelSlotGame as a whole, not just to
			// this instance.
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		}
	}
}

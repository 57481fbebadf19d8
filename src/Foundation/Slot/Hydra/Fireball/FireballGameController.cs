/*
 * Unity component for the Fireball slot game that requires a FireballSlotGame on the same object
 * and, on Awake, switches on the dashboard paychart control and the rendering of the game behind
 * paycharts.
 */
using RENNOTIA.Foundation.Slot;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Fireball {

[RequireComponent(typeof(FireballSlotGame))]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
public class FireballGameController : SGSlotGameController<FireballSlotGame>
{
	#region Interface.
	#region Construction.
	public FireballGameController() : base()
	{
		
	}
	#endregion

	#region Engine Callbacks.
	protected override void Awake()
	{
		base.Awake();

		// These are static settings, set after base.Awake, so they apply beyond this one instance.
		HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
	}
	#endregion
	#endregion
}//End Class.

}//End Namespace.

/*
 * Unity controller for the slot game, which RequireComponent keeps on the same GameObject. Awake
 * runs the base setup, then sets two static paychart flags on HydraReelSlotGame that apply across
 * all its games.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.LightningJackpots{

[RequireComponent(typeof(LightningJackpotsSlotGame))]
[Il2CppSetOption(Option.DivideByZeroChecks, false)]
[Il2CppSetOption(Option.NullChecks, false)]
[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
public class LightningJackpotsGameController : SGSlotGameController<LightningJackpotsSlotGame>
{
	public LightningJackpotsGameController () : base()
	{
	}

	protected override void Awake(){
		base.Awake ();
		HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
		HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
	}

}
}

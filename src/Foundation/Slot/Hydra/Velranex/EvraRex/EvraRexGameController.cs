/*
 * Unity controller for the EvraRex game that needs an EvraRexSlotGame on the same object; after
 * base setup it sets two static Hydra flags shared by every HydraReelSlotGame.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.EvraRex {
	[RequireComponent( typeof( EvraRexSlotGame ) )]
	[Il2CppSetOption( Option.DivideByZeroChecks, false )]
	[Il2CppSetOption( Option.NullChecks, false )]
	[Il2CppSetOption( Option.ArrayBoundsChecks, false )]
	public class EvraRexGameController : SGSlotGameController<EvraRexSlotGame> {
		protected override void Awake() {
			base.Awake();

			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

/*
 * Sets up the ZhenChan game object. Unity requires a ZhenChanSlotGame component beside it. Awake
 * then sets HydraReelSlotGame options after base setup: paycharts are dashboard-controlled,
 * graphics use Phantom3D, and the game renders behind the paycharts.
 */
using Unity.IL2CPP.CompilerServices;

namespace RENNOTIA.Foundation.Slot.Hydra.Velranex.ZhenChan
{
	[UnityEngine.RequireComponent(typeof(ZhenChanSlotGame))]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.ArrayBoundsChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOptionAttribute(Option.DivideByZeroChecks, false)]
	public class ZhenChanGameController : SGSlotGameController<ZhenChanSlotGame> {
		public ZhenChanGameController() {
		}
		protected override void Awake() {
			base.Awake();
			// These are static settings, so they affect every HydraReelSlotGame, not only this
			// one.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_GraphicsMode = HydraReelSlotEnums.HydraReelSlotGraphics.HydraReelSlotGraphics_Phantom3D;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

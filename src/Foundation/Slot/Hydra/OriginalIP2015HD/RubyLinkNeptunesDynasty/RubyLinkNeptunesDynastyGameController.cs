/*
 * Controls RubyLinkNeptunesDynastySlotGame, which Unity requires on the same GameObject, and on
 * Awake switches on two static HydraReelSlotGame paychart settings.
 */
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkNeptunesDynasty
{
	[RequireComponent(typeof(RubyLinkNeptunesDynastySlotGame))]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.DivideByZeroChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.NullChecks, false)]
	[Unity.IL2CPP.CompilerServices.Il2CppSetOption(Unity.IL2CPP.CompilerServices.Option.ArrayBoundsChecks, false)]
	public class RubyLinkNeptunesDynastyGameController : SGSlotGameController<RubyLinkNeptunesDynastySlotGame>
	{

		protected override void Awake ()
		{
			base.Awake ();

			// These flags are set after base.Awake and are static, so they apply to
			// HydraReelSlotGame as a whole and not just to this instance.
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}

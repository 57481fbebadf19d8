/*
 * Controller for the slot game component that RequireComponent makes Unity attach alongside it;
 * after the base Awake it sets two static HydraReelSlotGame paychart flags to true, which every
 * reader of those statics sees.
 */
using Unity.IL2CPP.CompilerServices;
using UnityEngine;

namespace RENNOTIA.Foundation.Slot.Hydra.OriginalIP2015HD.RubyLinkCleopatrasEmpire
{
	[RequireComponent(typeof(RubyLinkCleopatrasEmpireSlotGame))]
	[Il2CppSetOption(Option.NullChecks, false)]
	[Il2CppSetOption(Option.ArrayBoundsChecks, false)]
	[Il2CppSetOption(Option.DivideByZeroChecks, false)]
	public class RubyLinkCleopatrasEmpireGameController : SGSlotGameController<RubyLinkCleopatrasEmpireSlotGame>
	{
		public RubyLinkCleopatrasEmpireGameController()
		{
		}

		protected override void Awake()
		{
			base.Awake();
			HydraReelSlotGame.CONFIG_DashboardControlsPaycharts = true;
			HydraReelSlotGame.CONFIG_ShouldRenderGameBehindPaycharts = true;
		}
	}
}
